// Stand-in for Microsoft Word's object model, written for this project from the calls the add-in
// makes. It is not Microsoft's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// A document held as one string ("\r" ends every paragraph, U+000B is a manual line break) and,
    /// per UTF-16 position, the character's shading attributes. Positions are UTF-16 offsets.
    /// </summary>
    public class Document
    {
        /// <summary>Word's wdUndefined: the value read back over characters that differ.</summary>
        internal const int Undefined = 9999999;

        // Each character has six attribute slots: texture, foreground and background of the font
        // shading (from FontShading), then the same three of the range shading (from RangeShading).
        internal const int FontShading = 0;
        internal const int RangeShading = 3;
        private static readonly int[] DefaultAttributes =
        {
            (int)WdTextureIndex.wdTextureNone, (int)WdColor.wdColorAutomatic, (int)WdColor.wdColorAutomatic,
            (int)WdTextureIndex.wdTextureNone, (int)WdColor.wdColorAutomatic, (int)WdColor.wdColorAutomatic,
        };

        private readonly List<int[]> attributes = new List<int[]>();
        internal readonly List<Comment> CommentList = new List<Comment>();

        public Document(Application application, string text)
        {
            Application = application ?? throw new ArgumentNullException(nameof(application));
            Text = text ?? "";
            if (!Text.EndsWith("\r", StringComparison.Ordinal))
            {
                Text += "\r";
            }
            for (int i = 0; i < Text.Length; i++)
            {
                attributes.Add((int[])DefaultAttributes.Clone());
            }
            application.ActiveDocument = this;
        }

        public bool TrackRevisions { get; set; }

        public Application Application { get; }

        public Characters Characters => Range().Characters;

        public Comments Comments => new Comments(this);

        public Paragraphs Paragraphs => new Paragraphs(this);

        internal string Text { get; private set; }

        /// <summary>
        /// Start and End may be boxed int or long; null means the start or the end of the text.
        /// Values outside the text are clamped to it.
        /// </summary>
        public Range Range(object Start = null, object End = null)
        {
            int start = Start == null ? 0 : Convert.ToInt32(Start);
            int end = End == null ? Text.Length : Convert.ToInt32(End);
            return new Range(this, start, end);
        }

        public void DeleteAllComments() => CommentList.Clear();

        internal int GetAttribute(int position, int slot)
            => position >= 0 && position < attributes.Count ? attributes[position][slot] : DefaultAttributes[slot];

        internal void SetAttribute(int position, int slot, int value) => attributes[position][slot] = value;

        /// <summary>The paragraphs as they are now: each range runs to and includes its "\r".</summary>
        internal List<Paragraph> ListParagraphs()
        {
            List<Paragraph> paragraphs = new List<Paragraph>();
            int start = 0;
            while (start < Text.Length)
            {
                int mark = Text.IndexOf('\r', start);
                int end = mark < 0 ? Text.Length : mark + 1;
                paragraphs.Add(new Paragraph(new Range(this, start, end)));
                start = end;
            }
            return paragraphs;
        }

        /// <summary>
        /// Replaces length characters at position. The new characters take the attributes of the
        /// first replaced one; comment anchors and the selection move with the text.
        /// </summary>
        internal void Replace(int position, int length, string replacement)
        {
            int[] first = position < attributes.Count ? attributes[position] : DefaultAttributes;
            Text = Text.Substring(0, position) + replacement + Text.Substring(position + length);
            attributes.RemoveRange(position, length);
            attributes.InsertRange(position, replacement.Select(c => (int[])first.Clone()));
            foreach (Comment comment in CommentList)
            {
                comment.Scope.Move(position, length, replacement.Length);
            }
            if (Application.ActiveDocument == this)
            {
                Application.Selection.Move(position, length, replacement.Length);
            }
        }

        /// <summary>
        /// Where a position ends up after length characters at position became newLength ones.
        /// </summary>
        internal static int Shift(int value, int position, int length, int newLength)
        {
            if (value <= position)
            {
                return value;
            }
            if (value >= position + length)
            {
                return value + newLength - length;
            }
            return position + Math.Min(value - position, newLength);
        }
    }
}
