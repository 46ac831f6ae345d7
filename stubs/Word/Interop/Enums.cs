// Stand-in for Microsoft Word's object model, written for this project from the calls the add-in
// makes. It is not Microsoft's code; only the values the add-in uses are declared.
namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// Colours as Word numbers them (0x00BBGGRR). 9999999, Word's "undefined", is what a mixed
    /// range reads back.
    /// </summary>
    public enum WdColor : int
    {
        wdColorAutomatic = -16777216,
        wdColorRed = 255,
        wdColorLightGreen = 13434828,
        wdColorLightTurquoise = 16777164,
        wdColorLightYellow = 10092543,
    }

    public enum WdTextureIndex
    {
        wdTextureNone = 0,
    }

    public enum WdReplace
    {
        wdReplaceAll = 2,
    }
}
