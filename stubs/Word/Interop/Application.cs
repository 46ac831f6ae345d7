// Stand-in for Microsoft Word's object model, written for this project from the calls the add-in
// makes. It is not Microsoft's code.
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Word
{
    public class Application
    {
        private Document activeDocument;

        public Application()
        {
            Selection = new Selection(this);
        }

        /// <summary>Setting it puts the selection at the start of that document.</summary>
        public Document ActiveDocument
        {
            get => activeDocument;
            set
            {
                activeDocument = value;
                Selection.Start = 0;
                Selection.End = 0;
            }
        }

        public Selection Selection { get; }
    }

    /// <summary>The selection [Start, End) in the active document.</summary>
    public class Selection
    {
        private readonly Application application;
        private int start;
        private int end;

        internal Selection(Application application)
        {
            this.application = application;
            Find = new Find(this);
        }

        /// <summary>Setting Start past End moves End with it, as Word does.</summary>
        public int Start
        {
            get => start;
            set
            {
                start = Clamp(value);
                end = Math.Max(start, end);
            }
        }

        /// <summary>Setting End before Start moves Start with it, as Word does.</summary>
        public int End
        {
            get => end;
            set
            {
                end = Clamp(value);
                start = Math.Min(start, end);
            }
        }

        public Find Find { get; }

        internal Document Document => application.ActiveDocument;

        public void WholeStory()
        {
            start = 0;
            end = Document == null ? 0 : Document.Text.Length;
        }

        internal void Move(int position, int length, int newLength)
        {
            start = Document.Shift(start, position, length, newLength);
            end = Document.Shift(end, position, length, newLength);
        }

        private int Clamp(int value) => Math.Max(0, Math.Min(value, Document == null ? 0 : Document.Text.Length));
    }

    /// <summary>Find and replace over the selection. Matching is exact (case-sensitive).</summary>
    public class Find
    {
        private readonly Selection selection;

        internal Find(Selection selection)
        {
            this.selection = selection;
        }

        public string Text { get; set; } = "";

        public Replacement Replacement { get; } = new Replacement();

        public bool MatchFuzzy { get; set; }

        public bool Forward { get; set; } = true;

        public void ClearFormatting() { }

        /// <summary>
        /// Replaces every occurrence of FindText (or Text) inside the selection with ReplaceWith (or
        /// Replacement.Text), as wdReplaceAll does. Returns whether anything was found.
        /// </summary>
        public bool Execute(object FindText = null, object ReplaceWith = null, object Replace = null)
        {
            Document document = selection.Document;
            string find = Decode(FindText == null ? Text : FindText.ToString());
            string replacement = Decode(ReplaceWith == null ? Replacement.Text : ReplaceWith.ToString());
            if (document == null || find.Length == 0)
            {
                return false;
            }
            List<int> found = new List<int>();
            int at = document.Text.IndexOf(find, selection.Start, StringComparison.Ordinal);
            while (at >= 0 && at + find.Length <= selection.End)
            {
                found.Add(at);
                at = document.Text.IndexOf(find, at + find.Length, StringComparison.Ordinal);
            }
            // From the last occurrence back, so the earlier positions stay valid.
            for (int i = found.Count - 1; i >= 0; i--)
            {
                document.Replace(found[i], find.Length, replacement);
            }
            return found.Count > 0;
        }

        /// <summary>Word's special codes ^p (paragraph mark) and ^l (manual line break).</summary>
        private static string Decode(string text) => (text ?? "").Replace("^p", "\r").Replace("^l", "\u000B");
    }

    public class Replacement
    {
        public string Text { get; set; } = "";

        public void ClearFormatting() { }
    }
}
