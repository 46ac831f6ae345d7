// Stand-in for the VSTO runtime types an add-in builds on, written for this project from the
// calls the add-in and the host make. It is not Microsoft's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Tools
{
    public class CustomTaskPane
    {
        internal CustomTaskPane(UserControl control, string title)
        {
            Control = control;
            Title = title;
        }

        public bool Visible { get; set; }

        public UserControl Control { get; }

        public string Title { get; }
    }

    public class CustomTaskPaneCollection : IEnumerable<CustomTaskPane>
    {
        private readonly List<CustomTaskPane> panes = new List<CustomTaskPane>();

        /// <summary>Adds a pane showing the control; new panes are hidden.</summary>
        public CustomTaskPane Add(UserControl control, string title)
        {
            CustomTaskPane pane = new CustomTaskPane(control, title);
            panes.Add(pane);
            return pane;
        }

        public IEnumerator<CustomTaskPane> GetEnumerator() => panes.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>
    /// The base of an add-in. The host constructs the add-in, calls Initialize, loads the
    /// ribbons from CreateRibbons, then calls FinishInitialization.
    /// </summary>
    public abstract class AddInBase
    {
        private readonly IServiceProvider serviceProvider;

        protected AddInBase(Microsoft.Office.Tools.Word.ApplicationFactory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            this.serviceProvider = serviceProvider;
        }

        public event EventHandler Startup;

        public virtual void Initialize() { }

        public virtual void FinishInitialization() { }

        public RibbonBase[] CreateRibbons() => CreateRibbonObjects();

        protected virtual void OnStartup() => Startup?.Invoke(this, EventArgs.Empty);

        protected virtual RibbonBase[] CreateRibbonObjects() => new RibbonBase[0];

        /// <summary>The host's object of that type, from the service provider.</summary>
        protected T GetHostItem<T>(Type type, string cookie) => (T)serviceProvider.GetService(type);
    }
}

namespace Microsoft.Office.Tools.Word
{
    /// <summary>
    /// Makes the runtime's objects for the add-in: the one ribbon factory and task pane collections.
    /// </summary>
    public class ApplicationFactory
    {
        private readonly RibbonFactory ribbonFactory = new RibbonFactory();

        public IList<CustomTaskPaneCollection> TaskPaneCollections { get; } = new List<CustomTaskPaneCollection>();

        public RibbonFactory GetRibbonFactory() => ribbonFactory;

        public CustomTaskPaneCollection CreateCustomTaskPaneCollection()
        {
            CustomTaskPaneCollection collection = new CustomTaskPaneCollection();
            TaskPaneCollections.Add(collection);
            return collection;
        }
    }
}
