namespace BibliographicLint
{
    /// <summary>
    /// デザイナーが生成する部分: ホスト (Word と VSTO ランタイム) から Application を受け取り、
    /// 作業ウィンドウの集合とリボンを作成します。
    /// </summary>
    public sealed partial class ThisAddIn : Microsoft.Office.Tools.AddInBase
    {
        internal Microsoft.Office.Tools.CustomTaskPaneCollection CustomTaskPanes;
        internal Microsoft.Office.Interop.Word.Application Application;

        public ThisAddIn(global::Microsoft.Office.Tools.Word.ApplicationFactory factory, global::System.IServiceProvider serviceProvider)
            : base(factory, serviceProvider, "AddIn", "ThisAddIn")
        {
            Globals.Factory = factory;
        }

        public override void Initialize()
        {
            base.Initialize();
            this.Application = this.GetHostItem<Microsoft.Office.Interop.Word.Application>(typeof(Microsoft.Office.Interop.Word.Application), "Application");
            Globals.ThisAddIn = this;
            this.CustomTaskPanes = Globals.Factory.CreateCustomTaskPaneCollection();
        }

        public override void FinishInitialization()
        {
            this.InternalStartup();
            this.OnStartup();
        }

        protected override Microsoft.Office.Tools.Ribbon.RibbonBase[] CreateRibbonObjects()
        {
            return new Microsoft.Office.Tools.Ribbon.RibbonBase[] { new BLRibbon() };
        }
    }

    internal sealed partial class Globals
    {
        private Globals()
        {
        }

        private static ThisRibbonCollection _ThisRibbonCollection;

        internal static ThisAddIn ThisAddIn { get; set; }

        internal static global::Microsoft.Office.Tools.Word.ApplicationFactory Factory { get; set; }

        internal static ThisRibbonCollection Ribbons
        {
            get
            {
                if (_ThisRibbonCollection == null)
                {
                    _ThisRibbonCollection = new ThisRibbonCollection(Factory.GetRibbonFactory());
                }
                return _ThisRibbonCollection;
            }
        }
    }

    internal sealed partial class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonCollectionBase
    {
        internal ThisRibbonCollection(Microsoft.Office.Tools.Ribbon.RibbonFactory factory)
            : base(factory)
        {
        }
    }
}
