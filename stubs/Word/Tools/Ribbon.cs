// Stand-in for the VSTO ribbon types, written for this project from the calls the add-in's ribbon
// designer code makes. It is not Microsoft's code.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Microsoft.Office.Tools.Ribbon
{
    public enum RibbonControlIdType
    {
        Custom,
        Office,
    }

    public class RibbonControlId
    {
        public RibbonControlIdType ControlIdType { get; set; }
    }

    public class RibbonControlEventArgs : EventArgs
    {
    }

    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);

    public class RibbonUIEventArgs : EventArgs
    {
    }

    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

    /// <summary>Makes the ribbon parts and keeps the ribbons made with it.</summary>
    public class RibbonFactory
    {
        public IList<RibbonBase> Ribbons { get; } = new List<RibbonBase>();

        public RibbonTab CreateRibbonTab() => new RibbonTab();

        public RibbonGroup CreateRibbonGroup() => new RibbonGroup();

        public RibbonButton CreateRibbonButton() => new RibbonButton();
    }

    /// <summary>What tabs, groups and controls share. Layout calls do nothing here.</summary>
    public abstract class RibbonComponent
    {
        public string Name { get; set; }

        public string Label { get; set; }

        public RibbonControlId ControlId { get; } = new RibbonControlId();

        public void SuspendLayout() { }

        public void ResumeLayout(bool performLayout) { }

        public void PerformLayout() { }
    }

    public class RibbonTab : RibbonComponent
    {
        public IList<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public class RibbonGroup : RibbonComponent
    {
        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public abstract class RibbonControl : RibbonComponent
    {
    }

    public class RibbonButton : RibbonControl
    {
        public event RibbonControlEventHandler Click;

        public string OfficeImageId { get; set; }

        public bool ShowImage { get; set; }

        public System.Drawing.Image Image { get; set; }

        /// <summary>Raises Click with this button as the sender, as Word does on a user's click.</summary>
        public void PerformClick() => Click?.Invoke(this, new RibbonControlEventArgs());
    }

    /// <summary>A ribbon; it registers itself with the factory it is made with.</summary>
    public abstract class RibbonBase : Component
    {
        protected RibbonBase(RibbonFactory factory)
        {
            Factory = factory ?? throw new ArgumentNullException(nameof(factory));
            factory.Ribbons.Add(this);
        }

        public event RibbonUIEventHandler Load;

        public RibbonFactory Factory { get; }

        public string Name { get; set; }

        public string RibbonType { get; set; }

        public IList<RibbonTab> Tabs { get; } = new List<RibbonTab>();

        public void SuspendLayout() { }

        public void ResumeLayout(bool performLayout) { }

        public void PerformLayout() { }

        /// <summary>Raises Load, as Word does when it loads the ribbon.</summary>
        public void PerformLoad() => Load?.Invoke(this, new RibbonUIEventArgs());

        /// <summary>The first button with this label in any tab and group, or null.</summary>
        public RibbonButton FindButton(string label)
            => Tabs.SelectMany(t => t.Groups).SelectMany(g => g.Items).OfType<RibbonButton>().FirstOrDefault(b => b.Label == label);
    }

    public abstract class RibbonCollectionBase
    {
        private readonly RibbonFactory factory;

        protected RibbonCollectionBase(RibbonFactory factory)
        {
            this.factory = factory ?? throw new ArgumentNullException(nameof(factory));
        }

        /// <summary>The factory's ribbon of type T, or null.</summary>
        protected T GetRibbon<T>() where T : RibbonBase => factory.Ribbons.OfType<T>().FirstOrDefault();
    }
}
