namespace BibliographicLint
{
    partial class BLRibbon : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public BLRibbon()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tab1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group1;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonBLint;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonAccount;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonErase;

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.tab1 = this.Factory.CreateRibbonTab();
            this.group1 = this.Factory.CreateRibbonGroup();
            this.buttonBLint = this.Factory.CreateRibbonButton();
            this.buttonAccount = this.Factory.CreateRibbonButton();
            this.buttonErase = this.Factory.CreateRibbonButton();
            this.tab1.SuspendLayout();
            this.group1.SuspendLayout();
            this.SuspendLayout();
            //
            // tab1
            //
            this.tab1.ControlId.ControlIdType = Microsoft.Office.Tools.Ribbon.RibbonControlIdType.Office;
            this.tab1.Groups.Add(this.group1);
            this.tab1.Label = "AppLint";
            this.tab1.Name = "tab1";
            //
            // group1
            //
            this.group1.Items.Add(this.buttonBLint);
            this.group1.Items.Add(this.buttonAccount);
            this.group1.Items.Add(this.buttonErase);
            this.group1.Label = "Lint";
            this.group1.Name = "group1";
            //
            // buttonBLint
            //
            this.buttonBLint.Label = "書誌事項チェック";
            this.buttonBLint.Name = "buttonBLint";
            this.buttonBLint.OfficeImageId = "CheckNames";
            this.buttonBLint.ShowImage = true;
            this.buttonBLint.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonBLint_Click);
            //
            // buttonAccount
            //
            this.buttonAccount.Label = "設定";
            this.buttonAccount.Name = "buttonAccount";
            this.buttonAccount.OfficeImageId = "AccountSettings";
            this.buttonAccount.ShowImage = true;
            this.buttonAccount.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonAccount_Click);
            //
            // buttonErase
            //
            this.buttonErase.Image = global::BibliographicLint.Properties.Resources.eraserA;
            this.buttonErase.Label = "消去";
            this.buttonErase.Name = "buttonErase";
            this.buttonErase.ShowImage = true;
            this.buttonErase.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonErase_Click);
            //
            // BLRibbon
            //
            this.Name = "BLRibbon";
            this.RibbonType = "Microsoft.Word.Document";
            this.Tabs.Add(this.tab1);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.BLRibbon_Load);
            this.tab1.ResumeLayout(false);
            this.tab1.PerformLayout();
            this.group1.ResumeLayout(false);
            this.group1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
