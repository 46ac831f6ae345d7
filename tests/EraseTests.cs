/*
 * Drives the erase button on a small marked document and checks both outcomes. With revision
 * tracking off, it removes shading, font shading and comments and turns manual line breaks into
 * paragraphs. With tracking on, it only returns a message asking to turn tracking off and leaves
 * the document unchanged.
 */
using Microsoft.Office.Interop.Word;
using Xunit;

namespace Tests
{
    [Collection("api")]
    public class EraseTests
    {
        private const string Text = "【書類名】特許願\n【整理番号】ＰＡ－１\u000Bつづき\n";

        /// <summary>
        /// Shades the first five characters in both range shading and font shading and attaches a
        /// comment, so erase has three kinds of marking to remove.
        /// </summary>
        private static Session Marked(bool trackRevisions)
        {
            Session session = new Session(Text, trackRevisions);
            Range range = session.Document.Range(0, 5);
            range.Shading.BackgroundPatternColor = WdColor.wdColorLightGreen;
            range.Font.Shading.BackgroundPatternColor = WdColor.wdColorRed;
            session.Document.Comments.Add(range, "前回のコメント");
            return session;
        }

        [Fact]
        public void EraseClearsShadingAndCommentsAndSplitsManualLineBreaks()
        {
            Session session = Marked(false);

            // An empty result means the click produced no message.
            Assert.Empty(session.Click("消去"));

            Assert.Equal(new[] { "【書類名】特許願", "【整理番号】ＰＡ－１", "つづき" }, session.Paragraphs);
            Assert.Equal(0, session.Document.Comments.Count);
            Range all = session.Document.Range();
            Assert.Equal(WdColor.wdColorAutomatic, all.Shading.BackgroundPatternColor);
            Assert.Equal(WdColor.wdColorAutomatic, all.Font.Shading.BackgroundPatternColor);
        }

        [Fact]
        public void EraseWhileTrackingRevisionsAsksToTurnItOffAndChangesNothing()
        {
            Session session = Marked(true);
            string before = session.Print();

            Assert.Equal(new[] { "変更履歴の記録をオフしてくたさい" }, session.Click("消去"));

            Assert.Equal(before, session.Print());
            // The vertical tab is still a manual break here, so the three lines remain two
            // paragraphs.
            Assert.Equal(2, session.Paragraphs.Length);
        }
    }
}
