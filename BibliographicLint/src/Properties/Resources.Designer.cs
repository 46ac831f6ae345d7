namespace BibliographicLint.Properties
{
    /// <summary>
    /// リボンの画像リソース。元の画像がないため、eraserA は空白の代用画像です。
    /// </summary>
    internal class Resources
    {
        internal static System.Drawing.Bitmap eraserA
        {
            get { return new System.Drawing.Bitmap(32, 32); }
        }
    }
}
