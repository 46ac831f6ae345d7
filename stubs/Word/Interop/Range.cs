// Stand-in for Microsoft Word's object model, written for this project from the calls the add-in
// makes. It is not Microsoft's code.
using System;
using System.Globalization;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>A span [Start, End) of a document's text, in UTF-16 positions.</summary>
    public class Range
    {
        internal Range(Document document, int start, int end)
        {
            Document = document;
            Start = Math.Max(0, Math.Min(start, document.Text.Length));
            End = Math.Max(Start, Math.Min(end, document.Text.Length));
        }

        public int Start { get; private set; }

        public int End { get; private set; }

        public string Text
        {
            get
            {
                int start = Math.Min(Start, Document.Text.Length);
                return Document.Text.Substring(start, Math.Min(End, Document.Text.Length) - start);
            }
        }

        public Characters Characters => new Characters(this);

        public Font Font => new Font(this);

        public Shading Shading => new Shading(this, Document.RangeShading);

        internal Document Document { get; }

        /// <summary>Follows an edit of the text, for ranges that Word keeps live (comment anchors).</summary>
        internal void Move(int position, int length, int newLength)
        {
            Start = Document.Shift(Start, position, length, newLength);
            End = Document.Shift(End, position, length, newLength);
        }
    }

    /// <summary>
    /// The characters of a range as Word counts them: text elements, so a surrogate pair is one
    /// character spanning two positions. Indexed from 1.
    /// </summary>
    public class Characters
    {
        private readonly Range range;
        private readonly int length;
        private readonly int[] starts;

        internal Characters(Range range)
        {
            string text = range.Text;
            this.range = range;
            length = text.Length;
            starts = length == 0 ? new int[0] : StringInfo.ParseCombiningCharacters(text);
        }

        public int Count => starts.Length;

        public Range this[int index]
        {
            get
            {
                if (index < 1 || index > starts.Length)
                {
                    throw new ArgumentOutOfRangeException(nameof(index), "The requested member of the collection does not exist.");
                }
                int end = index < starts.Length ? starts[index] : length;
                return new Range(range.Document, range.Start + starts[index - 1], range.Start + end);
            }
        }
    }

    public class Font
    {
        private readonly Range range;

        internal Font(Range range)
        {
            this.range = range;
        }

        public Shading Shading => new Shading(range, Document.FontShading);
    }

    /// <summary>
    /// Shading of a range's characters: setting writes every character; getting gives the common
    /// value, or 9999999 (wdUndefined) when the characters differ.
    /// </summary>
    public class Shading
    {
        private readonly Range range;
        private readonly int slot;

        internal Shading(Range range, int slot)
        {
            this.range = range;
            this.slot = slot;
        }

        public WdTextureIndex Texture
        {
            get => (WdTextureIndex)Get(slot);
            set => Set(slot, (int)value);
        }

        public WdColor ForegroundPatternColor
        {
            get => (WdColor)Get(slot + 1);
            set => Set(slot + 1, (int)value);
        }

        public WdColor BackgroundPatternColor
        {
            get => (WdColor)Get(slot + 2);
            set => Set(slot + 2, (int)value);
        }

        private int Get(int attribute)
        {
            Document document = range.Document;
            int value = document.GetAttribute(range.Start, attribute);
            int end = Math.Min(range.End, document.Text.Length);
            for (int i = range.Start + 1; i < end; i++)
            {
                if (document.GetAttribute(i, attribute) != value)
                {
                    return Document.Undefined;
                }
            }
            return value;
        }

        private void Set(int attribute, int value)
        {
            int end = Math.Min(range.End, range.Document.Text.Length);
            for (int i = range.Start; i < end; i++)
            {
                range.Document.SetAttribute(i, attribute, value);
            }
        }
    }
}
