/*
 * Registers a startup handler that creates one account task pane, hidden at first, and keeps it in
 * a field.
 */
using System;
using Microsoft.Office.Tools;

namespace BibliographicLint
{
    public partial class ThisAddIn
    {
        /// <summary>
        /// アカウント設定の作業ウィンドウ。[設定] ボタンで表示と非表示を切り替えます。
        /// </summary>
        internal CustomTaskPane taskPaneAC;

        private void ThisAddIn_Startup(object sender, System.EventArgs e)
        {
            // Runs once per startup; the second argument is the title shown on the pane.
            taskPaneAC = this.CustomTaskPanes.Add(new AccountControl(), "AppLint アカウント");
            taskPaneAC.Visible = false;
        }

        #region VSTO で生成されたコード

        /// <summary>
        /// デザイナーのサポートに必要なメソッドです。
        /// このメソッドの内容をコード エディターで変更しないでください。
        /// </summary>
        private void InternalStartup()
        {
            // Without this subscription the pane is never created and taskPaneAC stays null.
            this.Startup += new System.EventHandler(ThisAddIn_Startup);
        }

        #endregion
    }
}
