/*
 * Turns free text into the zero-padded number a JpoApi lookup needs. It strips spaces, narrows
 * full-width characters and tests six patterns in a fixed order; the first match picks the branch.
 * Registration numbers first resolve to an application number through a case-number reference. A
 * successful lookup's JSON reply is deserialized into the nested C* classes and kept in m_result
 * and m_data, with the lookup's error code in m_error. The other public methods only read m_data:
 * they list or match applicant and attorney entries by the first character of their code, or
 * search fixed slots of bibliographyInformation for document numbers.
 */
using System;
using Newtonsoft.Json;
using Microsoft.VisualBasic;
using System.Text.RegularExpressions;

namespace BibliographicLint.WrapJpoApi
{
    /// <summary>
    /// Looks up one case from free text holding a patent, design or trademark application number,
    /// or a registration number, and exposes its progress data. Callers check m_error against
    /// e_NONE first; every accessor returns "" or false when it is not e_NONE or m_data is null.
    /// </summary>
    public class AppProgress : IDisposable
    {
        /// <summary>
        /// Written only by the constructor. It takes the error code of each JpoApi object as that
        /// object is consulted, so the last one consulted wins, unless the catch replaces it with
        /// e_CONTENT.
        /// </summary>
        public int m_error;
        /// <summary>
        /// The error codes are readonly instance fields, not constants, and the nonzero ones are
        /// distinct powers of two. The code here only assigns and compares them one at a time.
        /// </summary>
        public readonly int e_NONE = 0;
        public readonly int e_NETWORK = 1;
        public readonly int e_SERVER = 2;
        public readonly int e_TIMEOVER = 4;
        public readonly int e_CONTENT = 8;
        public readonly int e_ZIPFILE = 16;
        public readonly int e_CACHE = 32;
        public readonly int e_ACCOUNT = 64;

        /// <summary>
        /// Shape of one entry of a documentList array in the JSON reply. Newtonsoft fills the
        /// properties by key name, and every value, page counts included, is kept as text. The
        /// document searches below read documentNumber, documentDescription and legalDate.
        /// </summary>
        public class CDocumentList
        {
            public string legalDate { get; set; }
            public string irirFlg { get; set; }
            public string availabilityFlag { get; set; }
            public string documentCode { get; set; }
            public string documentDescription { get; set; }
            public string documentNumber { get; set; }
            public string versionNumber { get; set; }
            public string documentSeparator { get; set; }
            public string numberOfPages { get; set; }
            public string sizeOfDocument { get; set; }
        }

        /// <summary>
        /// One bibliographyInformation element. The document searches below read only the elements
        /// at index 0, 3 and 7, and never look at numberType or number.
        /// </summary>
        public class CBibliographyInformation
        {
            public string numberType { get; set; }
            public string number { get; set; }
            public CDocumentList[] documentList { get; set; }
        }

        public class CDivisionalApplicationInformation
        {
            public string applicationNumber { get; set; }
            public string publicationNumber { get; set; }
            public string ADPublicationNumber { get; set; }
            public string nationalPublicationNumber { get; set; }
            public string ADNationalPublicationNumber { get; set; }
            public string publicationDate { get; set; }
            public string registrationNumber { get; set; }
            public string internationalApplicationNumber { get; set; }
            public string internationalPublicationNumber { get; set; }
            public string erasureIdentifier { get; set; }
            public string expireDate { get; set; }
            public string disappearanceDate { get; set; }
            public string divisionalGeneration { get; set; }
        }

        public class CParentApplicationInformation
        {
            public string parentApplicationNumber { get; set; }
        }

        public class CPriorityRightInformation
        {
            public string parisPriorityApplicationNumber { get; set; }
            public string parisPriorityDate { get; set; }
            public string parisPriorityCountryCd { get; set; }
        }

        /// <summary>
        /// One applicant or attorney entry. In every lookup below, the first character of
        /// applicantAttorneyCd decides the role: '1' and '2' are treated as attorneys, and '0' and
        /// '3' to '9' as applicants.
        /// </summary>
        public class CApplicantAttorney
        {
            public string applicantAttorneyCd { get; set; }
            public string repeatNumber { get; set; }
            public string name { get; set; }
            public string applicantAttorneyClass { get; set; }
        }

        /// <summary>
        /// The data object inside result. A key absent from the reply leaves its property null
        /// rather than empty.
        /// </summary>
        public class CData
        {
            public string applicationNumber { get; set; }
            public CApplicantAttorney[] applicantAttorney { get; set; }
            public string filingDate { get; set; }
            public string publicationDate { get; set; }
            public string registrationNumber { get; set; }
            public string registrationDate { get; set; }
            public string erasureIdentifier { get; set; }
            public string expireDate { get; set; }
            public string disappearanceDate { get; set; }
            public CPriorityRightInformation[] priorityRightInformation { get; set; }
            public CParentApplicationInformation parentApplicationInformation { get; set; }
            public CBibliographyInformation[] bibliographyInformation { get; set; }
        }
        /// <summary>
        /// Payload under the result key. statusCode, errorMessage and remainAccessCount are stored
        /// in m_result but not examined here, so success is judged only by the JpoApi object's
        /// m_error.
        /// </summary>
        public class CResult
        {
            public string statusCode { get; set; }
            public string errorMessage { get; set; }
            public string remainAccessCount { get; set; }
            public CData data { get; set; }
        }
        /// <summary>
        /// Private wrapper matching the reply's outermost object. It serves only as the
        /// deserialization target before result is copied into m_result.
        /// </summary>
        private class CAppProgress
        {
            public CResult result { get; set; }
        }

        /// <summary>
        /// Stays null unless some lookup reported e_NONE and its reply carried a result object. A
        /// registration branch whose reference gives an empty application number leaves it null
        /// while m_error is e_NONE, which is why the accessors test both.
        /// </summary>
        public CData m_data { get; set; }
        public CResult m_result { get; set; }
        /// <summary>
        /// Most of these objects are created in using blocks, so the properties can keep references
        /// to objects already disposed. The reply is copied into m_result and m_data before each
        /// block ends.
        /// </summary>
        public JpoApi.AppProgress m_tj { get; set; }
        public JpoApi.DesignAppProgress m_dtj { get; set; }
        public JpoApi.TrademarkAppProgress m_ttj { get; set; }
        public JpoApi.CaseNumberReference m_tjcnr { get; set; }
        public JpoApi.DesignCaseNumberReference m_dtjcnr { get; set; }
        public JpoApi.TrademarkCaseNumberReference m_ttjcnr { get; set; }
        bool disposedValue;

        /// <summary>
        /// Does all the work, so the object is complete once the constructor returns and nothing is
        /// fetched later. A null stNumber makes the first Replace throw, and the catch turns that
        /// into e_CONTENT.
        /// </summary>
        public AppProgress(string stNumber)
        {
            try
            {
                // Starts as e_NETWORK, so text matching no pattern never reads as success.
                m_error = e_NETWORK;
                // Clears every JpoApi reference so that only the branch that runs leaves one set.
                m_tj = null;
                m_dtj = null;
                m_ttj = null;
                m_tjcnr = null;
                m_dtjcnr = null;
                m_ttjcnr = null;
                // Spaces and tabs go before matching, so '特願 1234 - 567' reads the same as
                // '特願1234-567'.
                stNumber = stNumber.Replace("\u00A0", "");      /* no-break space */
                stNumber = stNumber.Replace("\u3000", "");      /* ideographic space */
                stNumber = stNumber.Replace(" ", "");           /* halfwidth space */
                stNumber = stNumber.Replace("\t", "");          /* horizontal tab */
                // StrConv with Narrow turns full-width characters into half-width ones, so
                // full-width digits such as '１２３４' become '1234' and can match [0-9].
                stNumber = Strings.StrConv(stNumber, VbStrConv.Narrow);
                // The year part is exactly four digits and the serial one to six. Match finds the
                // first occurrence anywhere in the text, so surrounding words do no harm.
                Regex regex = new Regex(@"特願([0-9]{4})[－-][　 \t\u00A0]{0,5}([0-9]{1,6})", RegexOptions.Compiled);
                Match match = regex.Match(stNumber);
                if (match.Success == true && match.Groups.Count >= 2)
                {
                    // Left-pads the serial to six digits and prefixes the year. For '特願1234-567'
                    // the padded serial is '00000567', whose last six characters '000567' give
                    // '1234000567'.
                    string num = "00000" + match.Groups[2].Value;
                    num = match.Groups[1].Value + num.Substring(num.Length - 6);
                    using (m_tj = new JpoApi.AppProgress(num, ""))
                    {
                        if (m_tj != null)
                        {
                            // Copied before the success test, so a failed lookup leaves its own
                            // code in m_error rather than the initial e_NETWORK.
                            m_error = m_tj.m_error;
                            if (m_tj.m_error == m_tj.e_NONE)
                            {
                                // m_result takes whatever result holds, null included. m_data is
                                // read from it only when it is not null.
                                CAppProgress cAppProgress
                                    = JsonConvert.DeserializeObject<CAppProgress>(m_tj.m_response);
                                m_result = cAppProgress.result;
                                if (cAppProgress.result != null)
                                {
                                    m_data = cAppProgress.result.data;
                                }
                            }
                        }
                    }
                    // Returns whatever the lookup's outcome, so a failed application lookup never
                    // falls through to the later patterns.
                    return;
                }
                // Same steps as the first branch, using the DesignAppProgress lookup. It is
                // reached only when the first pattern found nothing.
                regex = new Regex(@"意願([0-9]{4})[－-][　 \t\u00A0]{0,5}([0-9]{1,6})", RegexOptions.Compiled);
                match = regex.Match(stNumber);
                if (match.Success == true && match.Groups.Count >= 2)
                {
                    string num = "00000" + match.Groups[2].Value;
                    num = match.Groups[1].Value + num.Substring(num.Length - 6);
                    using (m_dtj = new JpoApi.DesignAppProgress(num, ""))
                    {
                        if (m_dtj != null)
                        {
                            m_error = m_dtj.m_error;
                            if (m_dtj.m_error == m_dtj.e_NONE)
                            {
                                CAppProgress cAppProgress
                                    = JsonConvert.DeserializeObject<CAppProgress>(m_dtj.m_response);
                                m_result = cAppProgress.result;
                                if (cAppProgress.result != null)
                                {
                                    m_data = cAppProgress.result.data;
                                }
                            }
                        }
                    }
                    return;
                }
                // Same steps again with the TrademarkAppProgress lookup.
                regex = new Regex(@"商願([0-9]{4})[－-][　 \t\u00A0]{0,5}([0-9]{1,6})", RegexOptions.Compiled);
                match = regex.Match(stNumber);
                if (match.Success == true && match.Groups.Count >= 2)
                {
                    string num = "00000" + match.Groups[2].Value;
                    num = match.Groups[1].Value + num.Substring(num.Length - 6);
                    using (m_ttj = new JpoApi.TrademarkAppProgress(num, ""))
                    {
                        if (m_ttj != null)
                        {
                            m_error = m_ttj.m_error;
                            if (m_ttj.m_error == m_ttj.e_NONE)
                            {
                                CAppProgress cAppProgress
                                    = JsonConvert.DeserializeObject<CAppProgress>(m_ttj.m_response);
                                m_result = cAppProgress.result;
                                if (cAppProgress.result != null)
                                {
                                    m_data = cAppProgress.result.data;
                                }
                            }
                        }
                    }
                    return;
                }
                // Registration numbers have no year part, and the digits are padded or cut to
                // exactly seven characters.
                regex = new Regex(@"特許第([0-9]+)号", RegexOptions.Compiled);
                match = regex.Match(stNumber);
                if (match.Success == true && match.Groups.Count >= 1)
                {
                    // '特許第123号' gives '000000123' and keeps '0000123'. A number longer than seven
                    // digits keeps only its last seven, so '12345678' becomes '2345678'.
                    string num = "000000" + match.Groups[1].Value;
                    num = num.Substring(num.Length - 7);
                    // Two lookups in sequence: the reference maps the registration number to an
                    // application number, which is then passed unchanged to the progress lookup.
                    using (m_tjcnr = new JpoApi.CaseNumberReference("registration", num, ""))
                    {
                        if (m_tjcnr != null)
                        {
                            m_error = m_tjcnr.m_error;
                            // An empty application number skips the second lookup. m_error then
                            // stays e_NONE from the reference while m_data stays null.
                            if (m_tjcnr.m_error == m_tjcnr.e_NONE && m_tjcnr.m_data.applicationNumber.Length > 0)
                            {
                                // m_error is overwritten with this lookup's code, so the
                                // reference's success alone never counts once this lookup runs.
                                m_tj = new JpoApi.AppProgress(m_tjcnr.m_data.applicationNumber, "");
                                m_error = m_tj.m_error;
                                if (m_tj.m_error == m_tj.e_NONE)
                                {
                                    CAppProgress cAppProgress = JsonConvert.DeserializeObject<CAppProgress>(m_tj.m_response);
                                    m_result = cAppProgress.result;
                                    if (cAppProgress.result != null)
                                    {
                                        m_data = cAppProgress.result.data;
                                    }
                                }
                            }
                        }
                    }
                    return;
                }
                // Same two-step path as the patent registration branch, with the design reference
                // and DesignAppProgress.
                regex = new Regex(@"意匠登録第([0-9]+)号", RegexOptions.Compiled);
                match = regex.Match(stNumber);
                if (match.Success == true && match.Groups.Count >= 1)
                {
                    string num = "000000" + match.Groups[1].Value;
                    num = num.Substring(num.Length - 7);
                    using (m_dtjcnr = new JpoApi.DesignCaseNumberReference("registration", num, ""))
                    {
                        if (m_dtjcnr != null)
                        {
                            m_error = m_dtjcnr.m_error;
                            if (m_dtjcnr.m_error == m_dtjcnr.e_NONE && m_dtjcnr.m_data.applicationNumber.Length > 0)
                            {
                                using (m_dtj = new JpoApi.DesignAppProgress(m_dtjcnr.m_data.applicationNumber, ""))
                                {
                                    m_error = m_dtj.m_error;
                                    if (m_dtj.m_error == m_dtj.e_NONE)
                                    {
                                        CAppProgress cAppProgress = JsonConvert.DeserializeObject<CAppProgress>(m_dtj.m_response);
                                        m_result = cAppProgress.result;
                                        if (cAppProgress.result != null)
                                        {
                                            m_data = cAppProgress.result.data;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    return;
                }
                // Same two-step path with the trademark classes. As the last pattern it needs no
                // return, since the constructor ends after it anyway.
                regex = new Regex(@"商標登録第([0-9]+)号", RegexOptions.Compiled);
                match = regex.Match(stNumber);
                if (match.Success == true && match.Groups.Count >= 1)
                {
                    string num = "000000" + match.Groups[1].Value;
                    num = num.Substring(num.Length - 7);
                    using (m_ttjcnr
                        = new JpoApi.TrademarkCaseNumberReference("registration", num, ""))
                    {
                        if (m_ttjcnr != null)
                        {
                            m_error = m_ttjcnr.m_error;
                            if (m_ttjcnr.m_error == m_ttjcnr.e_NONE
                                && m_ttjcnr.m_data.applicationNumber.Length > 0)
                            {
                                using (m_ttj
                                    = new JpoApi.TrademarkAppProgress(
                                        m_ttjcnr.m_data.applicationNumber, ""))
                                {
                                    m_error = m_ttj.m_error;
                                    if (m_ttj.m_error == m_ttj.e_NONE)
                                    {
                                        CAppProgress cAppProgress = JsonConvert.DeserializeObject<CAppProgress>(m_ttj.m_response);
                                        m_result = cAppProgress.result;
                                        if (cAppProgress.result != null)
                                        {
                                            m_data = cAppProgress.result.data;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // A reply that could not be read is no success, even after a successful lookup.
                m_error = e_CONTENT;
            }
        }
        /// <summary>
        /// Concatenates '[code,name]' for each entry whose code starts with '1' or '2', in array
        /// order with no separator. Half-width and ideographic spaces are removed from names, so
        /// code '1234' with name 'Ab Cd' adds '[1234,AbCd]'. With no such entries the result is an
        /// empty string.
        /// </summary>
        public string attorneyList()
        {
            string info = "";
            if (m_error == e_NONE && m_data != null)
            {
                for (int i = 0; i < m_data.applicantAttorney.Length; i++)
                {
                    // Only '1' and '2' add anything. Every other first character, '0' and '3' to
                    // '9' included, leaves info unchanged.
                    switch (m_data.applicantAttorney[i].applicantAttorneyCd.Substring(0, 1))
                    {
                        case "0":
                            break;
                        case "1":
                        case "2":
                            info += "[" + m_data.applicantAttorney[i].applicantAttorneyCd + ","
                                + m_data.applicantAttorney[i].name.Replace(" ", "").Replace("　", "") + "]";
                            break;
                        case "3":
                            break;
                        case "4":
                            break;
                        case "5":
                            break;
                        case "6":
                            break;
                        case "7":
                            break;
                        case "8":
                            break;
                        case "9":
                            break;
                    }
                }
                return info;
            }
            return "";
        }
        /// <summary>
        /// Counterpart of attorneyList: entries whose code starts with '0' or '3' to '9' are
        /// appended in the same '[code,name]' form.
        /// </summary>
        public string applicantList()
        {
            string info = "";
            if (m_error == e_NONE && m_data != null)
            {
                for (int i = 0; i < m_data.applicantAttorney.Length; i++)
                {
                    // Here the cases work the other way round. break leads to the append after the
                    // switch, while continue skips the entry; that covers '1', '2' and, through
                    // default, any non-digit first character.
                    switch (m_data.applicantAttorney[i].applicantAttorneyCd.Substring(0, 1))
                    {
                        case "0":
                            break;
                        case "1":
                            continue;
                        case "2":
                            continue;
                        case "3":
                            break;
                        case "4":
                            break;
                        case "5":
                            break;
                        case "6":
                            break;
                        case "7":
                            break;
                        case "8":
                            break;
                        case "9":
                            break;
                        default:
                            continue;
                    }
                    info += "[" + m_data.applicantAttorney[i].applicantAttorneyCd + ","
                        + m_data.applicantAttorney[i].name.Replace(" ", "").Replace("　", "") + "]";
                }
                return info;
            }
            return "";
        }

        /// <summary>
        /// Returns the space-stripped name of the first attorney entry whose code equals the
        /// argument exactly. The argument is only narrowed, not stripped, so a code typed with
        /// spaces finds nothing and gives ''.
        /// </summary>
        public string AttorneyCd(string attorneyCd)
        {
            if (m_error == e_NONE && m_data != null)
            {
                attorneyCd = Strings.StrConv(attorneyCd, VbStrConv.Narrow);
                for (int i = 0; i < m_data.applicantAttorney.Length; i++)
                {
                    switch (m_data.applicantAttorney[i].applicantAttorneyCd.Substring(0, 1))
                    {
                        case "0":
                            break;
                        case "1":
                        case "2":
                            if (m_data.applicantAttorney[i].applicantAttorneyCd == attorneyCd)
                                return m_data.applicantAttorney[i].name.Replace(" ", "").Replace("　", ""); 
                            break;
                        case "3":
                            break;
                        case "4":
                            break;
                        case "5":
                            break;
                        case "6":
                            break;
                        case "7":
                            break;
                        case "8":
                            break;
                        case "9":
                            break;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Reverse of AttorneyCd. Spaces are stripped from both the argument and each name, so 'Ab
        /// Cd' matches a stored 'AbCd', and the code of the first matching attorney entry is
        /// returned.
        /// </summary>
        public string Attorney(string attorney)
        {
            if (m_error == e_NONE && m_data != null)
            {
                attorney = attorney.Replace(" ", "").Replace("　", ""); 
                for (int i = 0; i < m_data.applicantAttorney.Length; i++)
                {
                    switch (m_data.applicantAttorney[i].applicantAttorneyCd.Substring(0, 1))
                    {
                        case "0":
                            break;
                        case "1":
                        case "2":
                            if (m_data.applicantAttorney[i].name.Replace(" ", "").Replace("　", "") == attorney)
                                return m_data.applicantAttorney[i].applicantAttorneyCd;
                            break;
                        case "3":
                            break;
                        case "4":
                            break;
                        case "5":
                            break;
                        case "6":
                            break;
                        case "7":
                            break;
                        case "8":
                            break;
                        case "9":
                            break;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Same as AttorneyCd but over applicant entries, whose codes start with '0' or '3' to '9'.
        /// A code with any other first character never matches.
        /// </summary>
        public string ApplicantCd(string applicantCd)
        {
            if (m_error == e_NONE && m_data != null)
            {
                applicantCd = Strings.StrConv(applicantCd, VbStrConv.Narrow);
                for (int i = 0; i < m_data.applicantAttorney.Length; i++)
                {
                    switch (m_data.applicantAttorney[i].applicantAttorneyCd.Substring(0, 1))
                    {
                        case "0":
                        case "3":
                        case "4":
                        case "5":
                        case "6":
                        case "7":
                        case "8":
                        case "9":
                            if (m_data.applicantAttorney[i].applicantAttorneyCd == applicantCd)
                                return m_data.applicantAttorney[i].name.Replace(" ", "").Replace("　", ""); 
                            break;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Same as Attorney but over applicant entries. It returns the code of the first name that
        /// matches after space stripping.
        /// </summary>
        public string Applicant(string applicant)
        {
            if (m_error == e_NONE && m_data != null)
            {
                applicant = applicant.Replace(" ", "").Replace("　", ""); 
                for (int i = 0; i < m_data.applicantAttorney.Length; i++)
                {
                    switch (m_data.applicantAttorney[i].applicantAttorneyCd.Substring(0, 1))
                    {
                        case "0":
                        case "3":
                        case "4":
                        case "5":
                        case "6":
                        case "7":
                        case "8":
                        case "9":
                            if (m_data.applicantAttorney[i].name.Replace(" ", "").Replace("　", "") == applicant)
                                return m_data.applicantAttorney[i].applicantAttorneyCd;
                            break;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Searches the documentList of bibliographyInformation elements 0, 3 and 7, in that order
        /// and each from its last entry back, for a documentNumber whose last six characters equal
        /// the narrowed argument. Only a six-character argument can match: with 'X0001234567',
        /// '234567' matches but '1234567' does not.
        /// </summary>
        public bool isOAdocumentNumber(string documentNumber)
        {
            if (m_error == e_NONE && m_data != null)
            {
                documentNumber = Strings.StrConv(documentNumber, VbStrConv.Narrow);
                // Each slot is guarded by the array length first, so a shorter array just skips
                // the slots it lacks. A length of 5, for example, searches slots 0 and 3 only.
                if (m_data.bibliographyInformation.Length > 0
                    && m_data.bibliographyInformation[0].documentList.Length > 0)
                {
                    for (int l = m_data.bibliographyInformation[0].documentList.Length - 1; l >= 0; l--)
                    {
                        string rn = m_data.bibliographyInformation[0].documentList[l].documentNumber;
                        if (rn.Substring(rn.Length - 6) == documentNumber)
                            return true;
                    }
                }
                if (m_data.bibliographyInformation.Length >= 4
                    && m_data.bibliographyInformation[3].documentList.Length > 0)
                {
                    for (int l = m_data.bibliographyInformation[3].documentList.Length - 1; l >= 0; l--)
                    {
                        string rn = m_data.bibliographyInformation[3].documentList[l].documentNumber;
                        if (rn.Substring(rn.Length - 6) == documentNumber)
                            return true;
                    }
                }
                if (m_data.bibliographyInformation.Length >= 8
                    && m_data.bibliographyInformation[7].documentList.Length > 0)
                {
                    for (int l = m_data.bibliographyInformation[7].documentList.Length - 1; l >= 0; l--)
                    {
                        string rn = m_data.bibliographyInformation[7].documentList[l].documentNumber;
                        if (rn.Substring(rn.Length - 6) == documentNumber)
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Same search and order as isOAdocumentNumber, but returns the matching entry's
        /// documentDescription and legalDate joined by a comma, such as 'D,L'. Because each list is
        /// scanned backwards, its last matching entry is the one returned, and no match gives ''.
        /// </summary>
        public string OAdocument(string documentNumber)
        {
            if (m_error == e_NONE && m_data != null)
            {
                documentNumber = Strings.StrConv(documentNumber, VbStrConv.Narrow);
                if (m_data.bibliographyInformation.Length > 0
                    && m_data.bibliographyInformation[0].documentList.Length > 0)
                {
                    for (int l = m_data.bibliographyInformation[0].documentList.Length - 1; l >= 0; l--)
                    {
                        string rn = m_data.bibliographyInformation[0].documentList[l].documentNumber;
                        if (rn.Substring(rn.Length - 6) == documentNumber)
                            return m_data.bibliographyInformation[0].documentList[l].documentDescription + ","
                                + m_data.bibliographyInformation[0].documentList[l].legalDate;
                    }
                }
                if (m_data.bibliographyInformation.Length >= 4
                    && m_data.bibliographyInformation[3].documentList.Length > 0)
                {
                    for (int l = m_data.bibliographyInformation[3].documentList.Length - 1; l >= 0; l--)
                    {
                        string rn = m_data.bibliographyInformation[3].documentList[l].documentNumber;
                        if (rn.Substring(rn.Length - 6) == documentNumber)
                            return m_data.bibliographyInformation[3].documentList[l].documentDescription + ","
                                + m_data.bibliographyInformation[3].documentList[l].legalDate;
                    }
                }
                if (m_data.bibliographyInformation.Length >= 8
                    && m_data.bibliographyInformation[7].documentList.Length > 0)
                {
                    for (int l = m_data.bibliographyInformation[7].documentList.Length - 1; l >= 0; l--)
                    {
                        string rn = m_data.bibliographyInformation[7].documentList[l].documentNumber;
                        if (rn.Substring(rn.Length - 6) == documentNumber)
                            return m_data.bibliographyInformation[7].documentList[l].documentDescription + ","
                                + m_data.bibliographyInformation[7].documentList[l].legalDate;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Returns the last six characters of the documentNumber of the last entry whose
        /// description is '拒絶理由通知書'. Slots 3 and 7 are tried first; slot 0 comes last and also
        /// accepts '拒絶査定'. With this order a match in slot 3 wins over any in slot 0.
        /// </summary>
        public string OAdocumentNumber()
        {
            if (m_error == e_NONE && m_data != null)
            {
                if (m_data.bibliographyInformation.Length >= 4
                    && m_data.bibliographyInformation[3].documentList.Length > 0)
                {
                    for (int l = m_data.bibliographyInformation[3].documentList.Length - 1; l >= 0; l--)
                    {
                        // The comparison is exact, so a description with extra spaces or other
                        // text never matches.
                        if (m_data.bibliographyInformation[3].documentList[l].documentDescription == "拒絶理由通知書")
                        {
                            string rn = m_data.bibliographyInformation[3].documentList[l].documentNumber;
                            return rn.Substring(rn.Length - 6);
                        }
                    }
                }
                if (m_data.bibliographyInformation.Length >= 8
                    && m_data.bibliographyInformation[7].documentList.Length > 0)
                {
                    for (int l = m_data.bibliographyInformation[7].documentList.Length - 1; l >= 0; l--)
                    {
                        if (m_data.bibliographyInformation[7].documentList[l].documentDescription == "拒絶理由通知書")
                        {
                            string rn = m_data.bibliographyInformation[7].documentList[l].documentNumber;
                            return rn.Substring(rn.Length - 6);
                        }
                    }
                }
                if (m_data.bibliographyInformation.Length > 0
                    && m_data.bibliographyInformation[0].documentList.Length > 0)
                {
                    for (int l = m_data.bibliographyInformation[0].documentList.Length - 1; l >= 0; l--)
                    {
                        if (m_data.bibliographyInformation[0].documentList[l].documentDescription == "拒絶理由通知書"
                            || m_data.bibliographyInformation[0].documentList[l].documentDescription == "拒絶査定")
                        {
                            string rn = m_data.bibliographyInformation[0].documentList[l].documentNumber;
                            return rn.Substring(rn.Length - 6);
                        }
                    }
                }
            }
            return "";
        }
        /// <summary>
        /// Holds no resource of its own, so disposing only sets disposedValue and a second call
        /// does nothing more. The JpoApi properties are left as they are.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
