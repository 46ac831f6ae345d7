/*
 * Handles the Word ribbon's load event and its three buttons, all acting on the active document.
 * Loading replaces the name and version fields with the executing assembly's, and the check button
 * passes them to Auth before anything else. When Auth succeeds, the check cleans markers, comments
 * and vertical tabs, then runs the bibliographic check through a second PatDocument. Each document
 * step runs only while revision tracking is off.
 */
using System;
using System.Windows.Forms;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;
using System.Reflection;

namespace BibliographicLint
{
    public partial class BLRibbon
    {
        /// <summary>
        /// Defaults used only until BLRibbon_Load overwrites them from assembly metadata.
        /// </summary>
        private string m_version = "1.1.0.0";
        string m_appName = "Blint";

        private void BLRibbon_Load(object sender, RibbonUIEventArgs e)
        {
            m_version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            m_appName = Assembly.GetExecutingAssembly().GetName().Name;
        }

        private void buttonBLint_Click(object sender, RibbonControlEventArgs e)
        {

            Auth auth = new Auth();

            if (auth.DoAuth(m_appName, m_version) == true)
            {
                // Cleanup completes and its PatDocument is disposed before a second one is created
                // for the check.
                using (BibliographicLint.BLint.PatDocument r = new BibliographicLint.BLint.PatDocument(Globals.ThisAddIn.Application.ActiveDocument))
                {
                    // With tracking on, both cleanup and check are skipped without any message.
                    if (r.TrackRevisions == false)
                    {
                        r.eraseMarker();
                        r.deleteComment();
                        r.垂直タブを改行に();
                    }
                }

                using (BibliographicLint.BLint.PatDocument r = new BibliographicLint.BLint.PatDocument(Globals.ThisAddIn.Application.ActiveDocument))
                {
                    if (r.TrackRevisions == false)
                    {
                        r.DoBibliographicCheck();
                    }
                }
            }
            else
            {
                // Auth's error text comes first, followed by the fixed failure notice.
                MessageBox.Show(auth.m_errorMessage + "AppLintのユーザ認証に失敗しました");
            }
            auth.Dispose();
        }

        private void buttonAccount_Click(object sender, RibbonControlEventArgs e)
        {
            // Does nothing if the add-in has not created the pane.
            if (Globals.ThisAddIn.taskPaneAC != null)
            {
                Globals.ThisAddIn.taskPaneAC.Visible = !Globals.ThisAddIn.taskPaneAC.Visible;
            }
        }

        private void buttonErase_Click(object sender, RibbonControlEventArgs e)
        {
            // Same cleanup that precedes the check, without running the check.
            BibliographicLint.BLint.PatDocument r = new BibliographicLint.BLint.PatDocument(Globals.ThisAddIn.Application.ActiveDocument);
            if (r.TrackRevisions == false)
            {
                r.eraseMarker();
                r.deleteComment();
                r.垂直タブを改行に();
            }
            r.Dispose();
        }
    }
}
