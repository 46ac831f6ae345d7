// Stand-in for Microsoft Word and the VSTO runtime, written for this project: the short host
// example that loads a document into the Word stand-in, loads the add-in as the VSTO runtime
// does, clicks ribbon buttons by their labels and prints the document with its shading and comments.
using System;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Tools.Word;

namespace WordHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            Console.OutputEncoding = new UTF8Encoding(false);
            bool trackRevisions = args.Length > 0 && args[0] == "--track-revisions";
            string[] rest = args.Skip(trackRevisions ? 1 : 0).ToArray();
            if (rest.Length == 0)
            {
                Console.Error.WriteLine("usage: mono WordHost.exe [--track-revisions] DOCUMENT LABEL...");
                return 2;
            }
            Application application = new Application();
            Document document = Load(application, File.ReadAllText(rest[0], Encoding.UTF8));
            document.TrackRevisions = trackRevisions;

            ApplicationFactory factory = new ApplicationFactory();
            RibbonBase[] ribbons = Start(factory, application);
            foreach (string label in rest.Skip(1))
            {
                RibbonButton button = ribbons.Select(r => r.FindButton(label)).FirstOrDefault(b => b != null);
                if (button == null)
                {
                    Console.Error.WriteLine("no ribbon button labelled " + label);
                    return 2;
                }
                button.PerformClick();
            }
            foreach (var pane in factory.TaskPaneCollections.SelectMany(c => c).Where(p => p.Visible))
            {
                // Word shows a visible task pane beside the document until the user closes it.
                using (var form = new System.Windows.Forms.Form())
                {
                    form.Text = pane.Title;
                    form.ClientSize = new System.Drawing.Size(280, 140);
                    pane.Control.Dock = System.Windows.Forms.DockStyle.Fill;
                    form.Controls.Add(pane.Control);
                    System.Windows.Forms.Application.Run(form);
                }
            }
            Console.Write(Print(document));
            return 0;
        }

        /// <summary>
        /// One line of the UTF-8 text is one paragraph; U+000B inside a line stays a manual line break.
        /// </summary>
        public static Document Load(Application application, string text)
        {
            string body = text.Replace("\r\n", "\n").TrimEnd('\n').Replace('\n', '\r');
            return new Document(application, body);
        }

        /// <summary>
        /// Loads the add-in as the VSTO runtime does and returns its ribbons.
        /// </summary>
        public static RibbonBase[] Start(ApplicationFactory factory, Application application)
        {
            ServiceContainer services = new ServiceContainer();
            services.AddService(typeof(Application), application);
            BibliographicLint.ThisAddIn addIn = new BibliographicLint.ThisAddIn(factory, services);
            addIn.Initialize();
            RibbonBase[] ribbons = addIn.CreateRibbons();
            foreach (RibbonBase ribbon in ribbons)
            {
                ribbon.PerformLoad();
            }
            addIn.FinishInitialization();
            return ribbons;
        }

        /// <summary>
        /// Each paragraph, its shaded runs with their colour names, and the comments anchored in it.
        /// </summary>
        public static string Print(Document document)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Paragraph paragraph in document.Paragraphs)
            {
                Range range = paragraph.Range;
                sb.AppendLine(range.Text.TrimEnd('\r').Replace("\u000B", "^l"));
                int runStart = -1;
                WdColor runColor = WdColor.wdColorAutomatic;
                for (int i = 1; i <= range.Characters.Count + 1; i++)
                {
                    WdColor color = i <= range.Characters.Count ? range.Characters[i].Shading.BackgroundPatternColor : WdColor.wdColorAutomatic;
                    if (runStart >= 0 && color != runColor)
                    {
                        sb.AppendLine("  shaded " + runColor + ": " + document.Range(runStart, range.Characters[i - 1].End).Text);
                        runStart = -1;
                    }
                    if (runStart < 0 && color != WdColor.wdColorAutomatic)
                    {
                        runStart = range.Characters[i].Start;
                        runColor = color;
                    }
                }
                foreach (Comment comment in document.Comments.Where(c => c.Scope.Start >= range.Start && c.Scope.Start < range.End))
                {
                    sb.AppendLine("  comment on \"" + comment.Scope.Text + "\": " + comment.Text.TrimEnd('\r', '\n').Replace("\r\n", " / ") + " (" + comment.Author + ")");
                }
            }
            return sb.ToString();
        }
    }
}
