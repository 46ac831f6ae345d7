/*
 * Runs the JPO API client against the test server. It covers signing in with the saved account,
 * the add-in's check and settings buttons, every lookup class with a known and an unknown number,
 * and mapping OneDrive and SharePoint links to synced folders. SaveAccount changes the account
 * that every later call reads, so each test sets the account it needs before building a client.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BibliographicLint;
using JpoApi;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Sharing this xUnit collection with the other API test classes keeps them from running in
    /// parallel, since they all rewrite the same saved account.
    /// </summary>
    [Collection("api")]
    public class JpoApiTests
    {
        private readonly ApiFixture m_api;

        public JpoApiTests(ApiFixture api)
        {
            m_api = api;
            // xUnit builds a new instance for each test, so this restores the good account that an
            // earlier test may have left wrong or empty.
            m_api.SaveAccount("applint", "secret");
        }

        [Fact]
        public void DoAuthSignsInWithTheSavedAccountOrSaysWhyNot()
        {
            using (Auth auth = new Auth())
            {
                Assert.True(auth.DoAuth("BibliographicLint", "1.1.0.0"));
            }
            // Each tuple is id, password, port and expected error message; with FreePort's port
            // the credentials are right, but the result must be a connection failure.
            var refusals = new[]
            {
                Tuple.Create("applint", "wrong", 0, "IDまたはパスワードが違います。"),
                Tuple.Create("", "", 0, "アカウントが保存されていません。"),
                Tuple.Create("applint", "secret", ApiFixture.FreePort(), "APIサーバに接続できません。"),
            };
            foreach (var refusal in refusals)
            {
                m_api.SaveAccount(refusal.Item1, refusal.Item2, refusal.Item3);
                using (Auth auth = new Auth())
                {
                    Assert.False(auth.DoAuth("BibliographicLint", "1.1.0.0"));
                    Assert.Equal(refusal.Item4, auth.m_errorMessage);
                }
            }
        }

        [Fact]
        public void CheckWithARefusedSignInSaysSoAndLeavesTheDocumentAsItWas()
        {
            m_api.SaveAccount("applint", "wrong");
            Session session = new Session("【書類名】特許願\n【整理番号】ａ\u000Bｂ\n");
            string before = session.Print();

            // The sign-in error and the check's own failure text arrive as one message, and
            // comparing the printed document shows nothing was written.
            Assert.Equal(new[] { "IDまたはパスワードが違います。AppLintのユーザ認証に失敗しました" }, session.Click("書誌事項チェック"));

            Assert.Equal(before, session.Print());
        }

        [Fact]
        public void SettingsShowsAndHidesThePaneWhichSavesTheAccount()
        {
            m_api.SaveAccount("", "");
            Session session = new Session("【書類名】特許願\n");
            // The session must create exactly one task pane across all collections, and it starts
            // hidden.
            Microsoft.Office.Tools.CustomTaskPane pane = session.Factory.TaskPaneCollections.SelectMany(c => c).Single();
            Assert.False(pane.Visible);

            session.Click("設定");
            Assert.True(pane.Visible);
            // The first box takes the id and the second the password; the pane's only button saves
            // them.
            TextBox[] boxes = pane.Control.Controls.OfType<TextBox>().ToArray();
            boxes[0].Text = "applint";
            boxes[1].Text = "secret";
            pane.Control.Controls.OfType<Button>().Single().PerformClick();
            session.Click("設定");
            Assert.False(pane.Visible);

            Account saved = Account.Load();
            // The saved address still points at the fixture's port, so only id and password came
            // from the boxes.
            Assert.Equal(new[] { "applint", "secret", "http://127.0.0.1:" + m_api.Port }, new[] { saved.Id, saved.Password, saved.Address });
            // A fresh session fills its pane from the saved account, so the values outlive the
            // pane that wrote them.
            Control next = new Session("【書類名】特許願\n").Factory.TaskPaneCollections.SelectMany(c => c).Single().Control;
            Assert.Equal(new[] { "applint", "secret" }, next.Controls.OfType<TextBox>().Select(t => t.Text));
        }

        /// <summary>
        /// Each row pairs a constructor with a number the server knows and a string its raw
        /// response must contain; the empty second argument is the token.
        /// </summary>
        public static IEnumerable<object[]> Lookups()
        {
            yield return Lookup(n => new JpoApi.AppProgress(n, ""), "2020012345", "拒絶理由通知書");
            yield return Lookup(n => new DesignAppProgress(n, ""), "2022001111", "1700001");
            yield return Lookup(n => new TrademarkAppProgress(n, ""), "2023002222", "6500001");
            yield return Lookup(n => new JpoApi.CaseNumberReference("registration", n, ""), "7012345", "2020012345");
            yield return Lookup(n => new DesignCaseNumberReference("registration", n, ""), "1700001", "2022001111");
            yield return Lookup(n => new TrademarkCaseNumberReference("registration", n, ""), "6500001", "2023002222");
            yield return Lookup(n => new JpoApi.PctNationalPhaseApplicationNumber("application", n, ""), "JP2020012345", "2021500123");
            yield return Lookup(n => new ApplicantAttorneyCd(n, ""), "100012345", "03-1234-5678");
            yield return Lookup(n => new ApplicantAttorney(n, ""), "特許 太郎", "100012345");
        }

        private static object[] Lookup(Func<string, JpoApiBase> lookup, string known, string expected)
        {
            return new object[] { lookup, known, expected };
        }

        [Theory]
        [MemberData(nameof(Lookups))]
        public void EachLookupFindsWhatTheServerHoldsAndReportsWhatItDoesNot(Func<string, JpoApiBase> lookup, string known, string expected)
        {
            using (JpoApiBase found = lookup(known))
            {
                Assert.Equal(found.e_NONE, found.m_error);
                Assert.Equal("100", found.m_result.statusCode);
                Assert.Contains(expected, found.m_response);
            }
            // The same constructor given an unknown number must give e_CONTENT with status 107
            // rather than a network or account error.
            using (JpoApiBase missing = lookup("0000000099"))
            {
                Assert.Equal(missing.e_CONTENT, missing.m_error);
                Assert.Equal("107", missing.m_result.statusCode);
            }
        }

        [Fact]
        public void ARefusedTokenOrSignInIsAnAccountError()
        {
            // A token the server refuses is an account error, and with an empty token a refused
            // sign-in with the saved account is the same e_ACCOUNT.
            using (JpoApi.AppProgress lookup = new JpoApi.AppProgress("2020012345", "not-a-token"))
            {
                Assert.Equal(lookup.e_ACCOUNT, lookup.m_error);
            }
            m_api.SaveAccount("applint", "wrong");
            using (JpoApi.AppProgress lookup = new JpoApi.AppProgress("2020012345", ""))
            {
                Assert.Equal(lookup.e_ACCOUNT, lookup.m_error);
            }
        }

        [Fact]
        public void WithoutAServerEveryCallIsANetworkError()
        {
            m_api.SaveAccount("applint", "secret", ApiFixture.FreePort());
            using (AccessToken token = new AccessToken("Tests"))
            using (ApplicantAttorneyCd lookup = new ApplicantAttorneyCd("100012345", ""))
            {
                // Both fetching a token and a lookup that needs one report e_NETWORK when the
                // saved port has no server.
                Assert.Equal(new[] { token.e_NETWORK, lookup.e_NETWORK }, new[] { token.m_error, lookup.m_error });
            }
        }

        [Fact]
        public void ToLocalPathMapsOneDriveAndSharePointLinksToTheirSyncedFolders()
        {
            string personal = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            string work = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            string accounts = @"SOFTWARE\Microsoft\OneDrive\Accounts";
            // A random suffix keeps these keys apart from any existing account keys under the same
            // path; the finally block deletes them and both folders.
            string name = "Tests" + Guid.NewGuid().ToString("N");
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(accounts + @"\" + name + "Personal"))
                {
                    key.SetValue("CID", "abc123def");
                    key.SetValue("UserFolder", personal);
                }
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(accounts + @"\" + name + "Business"))
                {
                    key.SetValue("SPOResourceId", "contoso-my.sharepoint.com");
                    key.SetValue("UserFolder", work);
                }

                // The personal link is matched by CID regardless of case (ABC123DEF against
                // abc123def), and the rest of the path is percent-decoded and appended to
                // UserFolder.
                Assert.Equal(Path.Combine(personal, "出願", "a b.docx"),
                    OneDrivePathConverter.ToLocalPath("https://d.docs.live.net/ABC123DEF/%E5%87%BA%E9%A1%98/a%20b.docx"));
                // The business link is matched by host against SPOResourceId, and the
                // personal/u/Documents prefix is dropped before the remainder is appended.
                Assert.Equal(Path.Combine(work, "出願", "b.docx"),
                    OneDrivePathConverter.ToLocalPath("https://contoso-my.sharepoint.com/personal/u/Documents/%E5%87%BA%E9%A1%98/b.docx"));
                string local = Path.Combine(personal, "c d.docx");
                File.WriteAllText(local, "");
                // A local path with %20 for its space maps to the existing file it names.
                Assert.Equal(local, OneDrivePathConverter.ToLocalPath(local.Replace(" ", "%20")));
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(accounts + @"\" + name + "Personal", false);
                Registry.CurrentUser.DeleteSubKeyTree(accounts + @"\" + name + "Business", false);
                Directory.Delete(personal, true);
                Directory.Delete(work, true);
            }
        }
    }
}
