/*
 * Gives typed access to the loaded BLRibbon instance through GetRibbon.
 */
using Microsoft.Office.Tools.Ribbon;

namespace BibliographicLint
{
    partial class ThisRibbonCollection
    {
        internal BLRibbon BLRibbon
        {
            get { return this.GetRibbon<BLRibbon>(); }
        }
    }
}
