using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Tools.Word;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Runs the API stand-in on a free loopback port and points a temporary settings file at it,
    /// so the user's own JpoApi.json is left alone.
    /// </summary>
    public sealed class ApiFixture : IDisposable
    {
        public readonly int Port = FreePort();
        public readonly string SettingsFile = Path.Combine(Path.GetTempPath(), "JpoApi-tests-" + Guid.NewGuid().ToString("N") + ".json");
        private readonly JpoApiServer.ApiServer m_server;

        public ApiFixture()
        {
            m_server = new JpoApiServer.ApiServer(Port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json"));
            m_server.Start();
            JpoApi.Account.FilePath = SettingsFile;
            SaveAccount("applint", "secret");
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>Saves the account and forgets the last sign-in, as a new Word session would.</summary>
        public void SaveAccount(string id, string password, int port = 0)
        {
            new JpoApi.Account { Address = "http://127.0.0.1:" + (port == 0 ? Port : port), Id = id, Password = password }.Save();
            JpoApi.JpoApiBase.LastToken = "";
        }

        public void Dispose()
        {
            m_server.Dispose();
            File.Delete(SettingsFile);
        }
    }

    [CollectionDefinition("api")]
    public class ApiCollection : ICollectionFixture<ApiFixture>
    {
    }

    /// <summary>
    /// Word with one document and the add-in loaded through the stand-in host, as a user starts it.
    /// </summary>
    public sealed class Session
    {
        public readonly Word.Document Document;
        public readonly ApplicationFactory Factory = new ApplicationFactory();
        private readonly RibbonBase[] m_ribbons;

        public Session(string text, bool trackRevisions = false)
        {
            Word.Application application = new Word.Application();
            Document = WordHost.Program.Load(application, text);
            Document.TrackRevisions = trackRevisions;
            m_ribbons = WordHost.Program.Start(Factory, application);
        }

        /// <summary>
        /// Clicks the ribbon button; every message box it opens is answered with its button, as a
        /// user would. Returns the messages shown.
        /// </summary>
        public List<string> Click(string label)
        {
            return Dialogs.Answer(() => m_ribbons.Select(r => r.FindButton(label)).First(b => b != null).PerformClick());
        }

        public string[] Paragraphs => Document.Paragraphs.Select(p => p.Range.Text.TrimEnd('\r')).ToArray();

        public string Print() => WordHost.Program.Print(Document);

        /// <summary>The shading of the first place where the text stands.</summary>
        public Word.WdColor ShadingOf(string text)
        {
            int start = Document.Range().Text.IndexOf(text);
            return Document.Range(start, start + text.Length).Shading.BackgroundPatternColor;
        }

        /// <summary>The messages of the comments anchored on text.</summary>
        public string[] CommentsOn(string text) => Document.Comments.Where(c => c.Scope.Text == text).Select(c => c.Text).ToArray();
    }

    public static class Dialogs
    {
        public static List<string> Answer(Action action)
        {
            List<string> shown = new List<string>();
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name != "ProgressForm").ToList())
                    {
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        shown.Add(text != null ? (string)text.GetValue(form) : form.Text);
                        form.Controls.OfType<Button>().First().PerformClick();
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }
    }
}
