/*
 * Exercises the wrappers that read patent, design, trademark and PCT numbers as typed in a
 * document and resolve them through the JPO lookups on the test server. Each wrapper's constructor
 * does its lookup, so the account reset in the constructor below must come first. Results are then
 * read from public fields and accessor methods.
 */
using System.Linq;
using BibliographicLint.WrapJpoApi;
using Xunit;

namespace Tests
{
    [Collection("api")]
    public class WrapJpoApiTests
    {
        public WrapJpoApiTests(ApiFixture api)
        {
            api.SaveAccount("applint", "secret");
        }

        [Fact]
        public void AppProgressReadsTheCaseFromFreeText()
        {
            // Full-width digits, the dash and a space after the prefix are accepted; lists come
            // back as bracketed code,name pairs.
            using (AppProgress app = new AppProgress("特願 ２０２０－０１２３４５"))
            {
                Assert.Equal(app.e_NONE, app.m_error);
                Assert.Equal("[000001234,株式会社テスト工業]", app.applicantList());
                Assert.Equal("[100012345,特許太郎]", app.attorneyList());
                Assert.Equal("株式会社テスト工業", app.ApplicantCd("０００００１２３４"));
                // Lookups work in both directions and ignore spaces in names; a code belonging to
                // one of the case's agents gives ApplicantCd an empty string.
                Assert.Equal("000001234", app.Applicant("株式会社 テスト工業"));
                Assert.Equal("特許太郎", app.AttorneyCd("１０００１２３４５"));
                Assert.Equal("100012345", app.Attorney("特許 太郎"));
                Assert.Equal("", app.ApplicantCd("１０００１２３４５"));
            }
        }

        /// <summary>
        /// Applications are normalized to the year plus a six-digit serial, so 2023-2222 becomes
        /// 2023002222; registration numbers are followed back to their application.
        /// </summary>
        [Theory]
        [InlineData("意願２０２２－００１１１１", "2022001111")]
        [InlineData("商願2023-2222", "2023002222")]
        [InlineData("特許第７０１２３４５号", "2020012345")]
        [InlineData("意匠登録第1700001号", "2022001111")]
        [InlineData("商標登録 第６５００００１号", "2023002222")]
        public void AppProgressFollowsEachKindOfNumberToItsCase(string number, string applicationNumber)
        {
            using (AppProgress app = new AppProgress(number))
            {
                Assert.Equal(app.e_NONE, app.m_error);
                Assert.Equal(applicationNumber, app.m_data.applicationNumber);
            }
        }

        [Fact]
        public void AnUnknownNumberIsAContentErrorAndItsAccessorsAreEmpty()
        {
            using (AppProgress app = new AppProgress("特願２０９９－９９９９９９"))
            using (CaseNumberReference reference = new CaseNumberReference("特許第９９９９９９９号"))
            using (PctNationalPhaseApplicationNumber pct = new PctNationalPhaseApplicationNumber("application", "PCT/JP2099/999999"))
            {
                // Unknown numbers of every kind give e_CONTENT, yet the reference leaves
                // applicationNumber null while the PCT lookup leaves it empty.
                Assert.Equal(new[] { app.e_CONTENT, reference.m_tj.e_CONTENT, pct.e_CONTENT }, new[] { app.m_error, reference.m_tj.m_error, pct.m_error });
                // Accessors on a failed case return empty text or false instead of throwing.
                Assert.Equal("", app.applicantList() + app.OAdocumentNumber());
                Assert.False(app.isOAdocumentNumber("123456"));
                Assert.Null(reference.applicationNumber);
                Assert.Equal("", pct.applicationNumber);
            }
        }

        [Fact]
        public void AnOfficeActionIsFoundInEntriesThreeAndSevenAndTheLatestNoticeIsEntryThree()
        {
            using (AppProgress app = new AppProgress("特願2020-12345"))
            {
                // Document numbers may be typed in full-width digits; OAdocument joins the
                // document's name and date with a comma.
                Assert.True(app.isOAdocumentNumber("６５４３２１"));
                Assert.Equal("拒絶理由通知書,20210601", app.OAdocument("123456"));
                Assert.False(app.isOAdocumentNumber("111111"));
                Assert.Equal("123456", app.OAdocumentNumber());
            }
        }

        [Theory]
        [InlineData("特許第７０１２３４５号")]
        [InlineData("特願２０２０－１２３４５")]
        [InlineData("特開2021-123456")]
        public void CaseNumberReferenceResolvesRegistrationApplicationAndPublication(string number)
        {
            using (CaseNumberReference reference = new CaseNumberReference(number))
            {
                // Whichever of the three numbers is given, all three are filled in for the same
                // case.
                Assert.Equal(new[] { "2020012345", "2021123456", "7012345" },
                    new[] { reference.applicationNumber, reference.publicationNumber, reference.registrationNumber });
            }
        }

        [Fact]
        public void PctNationalPhaseApplicationNumberFindsTheNationalApplication()
        {
            using (PctNationalPhaseApplicationNumber pct = new PctNationalPhaseApplicationNumber("application", "ＰＣＴ／ＪＰ２０２０／０１２３４５"))
            {
                Assert.Equal(pct.e_NONE, pct.m_error);
                Assert.Equal("2021500123", pct.applicationNumber);
            }
        }

        [Fact]
        public void TheFirstDigitSplitsApplicantsFromAgents()
        {
            // A code starting with 1 is an agent and one starting with 0 an applicant; a code of
            // the wrong kind leaves m_tj null, while a name lookup files its code under the
            // matching list.
            using (ApplicantCd agentAsApplicant = new ApplicantCd("１０００１２３４５"))
            using (AttorneyCd applicantAsAgent = new AttorneyCd("０００００１２３４"))
            using (Attorney byAgentName = new Attorney("特許 太郎"))
            using (Attorney byApplicantName = new Attorney("株式会社テスト工業"))
            {
                Assert.Null(agentAsApplicant.m_tj);
                Assert.Null(applicantAsAgent.m_tj);
                Assert.Equal("", applicantAsAgent.m_phone);
                Assert.Equal(new[] { "100012345" }, byAgentName.m_attorneyCdList);
                Assert.Empty(byAgentName.m_applicantCdList);
                Assert.Equal(new[] { "000001234" }, byApplicantName.m_applicantCdList);
                Assert.Equal("000001234", byApplicantName.m_applicantCds);
            }
        }

        [Fact]
        public void ANameThatDiffersOnlyBySpacesIsTheRegisteredOne()
        {
            using (ApplicantCd applicant = new ApplicantCd("０００００１２３４"))
            using (AttorneyCd agent = new AttorneyCd(" 100012345 "))
            {
                // Half-width and full-width spaces are ignored when names are compared, but a
                // shorter name does not match, and the agent code may carry surrounding spaces.
                Assert.True(applicant.Applicant("株式会社　テスト 工業"));
                Assert.False(applicant.Applicant("株式会社テスト"));
                Assert.True(agent.Attorney("特許太郎"));
                Assert.False(agent.Attorney("特許次郎"));
                Assert.Equal(new[] { "", "03-1234-5678", "03-1234-5679" }, new[] { agent.m_representative, agent.m_phone, agent.m_fax });
            }
        }

        [Fact]
        public void AnUnknownAgentNumberCarriesTheServersMessage()
        {
            using (AttorneyCd agent = new AttorneyCd("１９９９９９９９９"))
            {
                // An unknown agent-style code still makes the inner lookup, which carries
                // e_CONTENT and status 107 while m_name2 stays empty.
                Assert.Equal(agent.m_tj.e_CONTENT, agent.m_tj.m_error);
                Assert.Equal("107", agent.m_tj.m_result.statusCode);
                Assert.Equal("", agent.m_name2);
            }
        }
    }
}
