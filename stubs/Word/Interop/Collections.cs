// Stand-in for Microsoft Word's object model, written for this project from the calls the add-in
// makes. It is not Microsoft's code.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>The paragraphs, derived from the text when asked; enumeration works on a snapshot.</summary>
    public class Paragraphs : IEnumerable<Paragraph>
    {
        private readonly Document document;

        internal Paragraphs(Document document)
        {
            this.document = document;
        }

        public int Count => document.ListParagraphs().Count;

        public IEnumerator<Paragraph> GetEnumerator() => document.ListParagraphs().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Paragraph
    {
        internal Paragraph(Range range)
        {
            Range = range;
        }

        /// <summary>The paragraph's text including its trailing "\r".</summary>
        public Range Range { get; }
    }

    /// <summary>The document's comments, in the order of their anchors in the text.</summary>
    public class Comments : IEnumerable<Comment>
    {
        private readonly Document document;

        internal Comments(Document document)
        {
            this.document = document;
        }

        public int Count => document.CommentList.Count;

        public Comment Add(Range Range, object Text = null)
        {
            Comment comment = new Comment(new Range(document, Range.Start, Range.End), Text == null ? "" : Text.ToString());
            document.CommentList.Add(comment);
            return comment;
        }

        public IEnumerator<Comment> GetEnumerator()
            => document.CommentList.OrderBy(c => c.Scope.Start).ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Comment
    {
        internal Comment(Range scope, string text)
        {
            Scope = scope;
            Text = text;
        }

        public string Author { get; set; } = "";

        /// <summary>The text the comment is anchored on; it moves with edits of the document.</summary>
        public Range Scope { get; }

        /// <summary>The comment's message.</summary>
        public string Text { get; }
    }
}
