/*
 * Runs the 書誌事項チェック command on sample texts through Session and checks the comments and shading it
 * leaves. Each check makes its own Session from the text. Each test calls Check once or more and
 * then compares the comments on a given piece of text with exact expected strings. The API account
 * is saved before every test, because xUnit builds a new class instance for each one. The expected
 * results depend on the data the lookups answer with.
 */
using System;
using System.IO;
using Microsoft.Office.Interop.Word;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit runs test classes that share a collection one after another, never in parallel.
    /// </summary>
    [Collection("api")]
    public class CheckTests
    {
        /// <summary>
        /// These fragments are joined into documents below. 出願人 holds an applicant number starting
        /// with ０, and 代理人 holds an agent number starting with １.
        /// </summary>
        private const string 事件 = "【事件の表示】\n【出願番号】特願２０２０－０１２３４５\n";
        private const string 出願人 = "【特許出願人】\n【識別番号】０００００１２３４\n【氏名又は名称】株式会社テスト工業\n";
        private const string 代理人 = "【代理人】\n【識別番号】１０００１２３４５\n【弁理士】\n【氏名又は名称】特許　太郎\n";
        private const string 意見書 = "【書類名】意見書\n【提出日】令和３年６月１日\n【あて先】特許庁審査官　殿\n";

        public CheckTests(ApiFixture api)
        {
            api.SaveAccount("applint", "secret");
        }

        /// <summary>Runs 書誌事項チェック; its progress dialog closes by itself and nothing else opens.</summary>
        private static Session Check(string text)
        {
            Session session = new Session(text);
            Assert.Empty(session.Click("書誌事項チェック"));
            return session;
        }

        [Fact]
        public void CheckMarksEveryDocumentOfTheSampleFile()
        {
            // sample.txt is read from the test binary's folder.
            string sample = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.txt"));
            Session session = Check(sample);

            Assert.Contains("検査の結果はコメントで示す。", session.Paragraphs);
            Assert.Equal(WdColor.wdColorLightGreen, session.ShadingOf("【書類名】"));
            Assert.Equal(new[] { "英数ハイフン１０文字以内で記載してください。" }, session.CommentsOn("ＰＡ２０２０－００１－ＸＹＺ"));
            // Contains is used because this one comment lists several missing items, each ending
            // in \r\n.
            Assert.Contains("【発明の効果】が欠落しています\r\n", session.CommentsOn("【書類名】"));
            Assert.Equal(new[] { ":段落番号が連番になっていません。" }, session.CommentsOn("【０００３】"));
            Assert.Equal(new[] { ":不正な文字コードが使われています。" }, session.CommentsOn("①"));
            Assert.Equal(new[] { "未定義の項目です" }, session.CommentsOn("【発明の特徴】"));
            Assert.Equal(new[] { "OK 出願済み案件" }, session.CommentsOn("特願２０２０－０１２３４５"));
            Assert.Equal(new[] { "?? 出願されていないか未公開です。" }, session.CommentsOn("特願２０９９－０９９９９９"));
            Assert.Equal(new[] { "OK 拒絶理由通知書,20210601" }, session.CommentsOn("１２３４５６"));
            Assert.Equal(new[] { "OK 特願２０２０－０１２３４５の代理人は [100012345,特許太郎]".Replace("OK", "NG") }, session.CommentsOn("特許　次郎"));
            Assert.Equal(new[] { "NG 株式会社テスト工業の識別番号は000001234", "OK 特願２０２０－０１２３４５の出願人" }, session.CommentsOn("株式会社テスト工業"));

            // Removing the only ① must remove exactly one comment: if the first run left N
            // comments, the second must leave N − 1.
            Session fixedOne = Check(sample.Replace("①", ""));
            Assert.Empty(fixedOne.CommentsOn("①"));
            Assert.Equal(session.Document.Comments.Count - 1, fixedOne.Document.Comments.Count);
        }

        [Fact]
        public void TheBestFittingLayoutOfADocumentIsChosen()
        {
            // 【正面図】 and 【背面図】 fit a layout of named views and draw no comment. 【図１】 followed by
            // 【図３】 is flagged as not consecutive.
            Session views = Check("【書類名】図面\n【正面図】\n【背面図】\n");
            Session figures = Check("【書類名】図面\n【図１】\n【図３】\n");

            Assert.Equal(0, views.Document.Comments.Count);
            Assert.Equal(new[] { "図面番号が連番になっていません" }, figures.CommentsOn("【図３】"));
        }

        [Fact]
        public void ParagraphNumbersRunOnAcrossSections()
        {
            // Numbers ０００１ and ０００２ under different headings count as one run, so ０００４ after ０００２
            // is flagged. The text 手段 without a paragraph number is flagged too.
            Session session = Check("【書類名】明細書\n【発明の名称】装置\n【技術分野】\n【０００１】技術\n【背景技術】\n【０００２】背景\n"
                + "【発明の概要】\n【発明が解決しようとする課題】\n【０００４】課題\n【課題を解決するための手段】\n手段\n");

            Assert.Empty(session.CommentsOn("【０００２】"));
            Assert.Equal(new[] { ":段落番号が連番になっていません。" }, session.CommentsOn("【０００４】"));
            Assert.Equal(new[] { ":ここには段落番号の記載が必要です。" }, session.CommentsOn("手段"));
        }

        [Fact]
        public void AMissingMandatoryItemIsReportedOnTheDocumentName()
        {
            Session session = Check("【書類名】特許願\n【整理番号】Ｐ１\n【発明者】\n【住所又は居所】東京都\n【氏名】発明　一郎\n" + 出願人 + "【提出物件の目録】\n【物件名】明細書　１\n");

            // Both missing items appear in one comment, in the order 【あて先】 then 【手数料の表示】.
            Assert.Equal(new[] { "【あて先】が欠落しています\r\n【手数料の表示】が欠落しています\r\n" }, session.CommentsOn("【書類名】"));
        }

        [Fact]
        public void TheFeeItemsReadInsideTheRegistrationNumberAreNotMissingAtTopLevel()
        {
            // 【納付金額】 appears both at the top and inside the fee section of each document. The test
            // expects no comment containing 欠落 at all.
            Session session = Check("【書類名】特許料納付書\n【提出日】令和８年１２月１日\n【あて先】特許庁長官殿\n【特許番号】特許第７０１２３４５号\n"
                + "【請求項の数】５\n【納付年分】第４年分\n【納付金額】４２６００\n【特許権者】\n【氏名又は名称】株式会社テスト工業\n"
                + "【特許料の表示】\n【予納台帳番号】９８７６５４\n【納付金額】４２６００\n"
                + "【書類名】実用新案登録料納付書\n【提出日】令和８年１２月１日\n【あて先】特許庁長官殿\n【実用新案登録番号】実用新案登録第６０００００１号\n"
                + "【請求項の数】３\n【納付年分】第４年分\n【納付金額】１２０００\n【実用新案権者】\n【氏名又は名称】株式会社テスト工業\n"
                + "【登録料の表示】\n【予納台帳番号】９８７６５４\n【納付金額】１２０００\n");

            Assert.DoesNotContain(session.Document.Comments, c => c.Text.Contains("欠落"));
            Assert.Equal(new[] { "OK 登録案件" }, session.CommentsOn("特許第７０１２３４５号"));
        }

        [Fact]
        public void ACharacterOutsideJisX0208IsMarkedWhereItStands()
        {
            // ① and 髙 are expected to be marked, while 高 and the fullwidth Ａ are expected to pass.
            Session session = Check("【書類名】要約書\n【要約】\n【課題】①の工程\n髙い精度\n【解決手段】高いＡＢＣ\n【選択図】なし\n");

            Assert.Equal(new[] { ":不正な文字コードが使われています。" }, session.CommentsOn("①"));
            Assert.Equal(new[] { ":不正な文字コードが使われています。" }, session.CommentsOn("髙"));
            Assert.Empty(session.CommentsOn("高"));
            Assert.Empty(session.CommentsOn("Ａ"));
        }

        [Fact]
        public void ADocumentInsideAnAmendmentIsCheckedOnItsOwnAndTheNextDocumentAfterIt()
        {
            // The claims inside 【補正の内容】 are shaded light turquoise and checked on their own, so
            // 【請求項３】 after 【請求項１】 is flagged. The 意見書 that follows is checked against its own
            // application number.
            Session session = Check("【書類名】手続補正書\n【提出日】令和３年５月１０日\n【あて先】特許庁長官殿\n" + 事件 + "【補正をする者】\n【識別番号】０００００１２３４\n【氏名又は名称】株式会社テスト工業\n"
                + "【手続補正１】\n【補正対象書類名】特許請求の範囲\n【補正対象項目名】全文\n【補正方法】変更\n【補正の内容】\n【書類名】特許請求の範囲\n【請求項１】装置。\n【請求項３】方法。\n"
                + 意見書 + "【事件の表示】\n【出願番号】特願２０２１－０００７７７\n【意見の内容】\n意見\n");

            Assert.Equal(new[] { "請求項番号が連番になっていません" }, session.CommentsOn("【請求項３】"));
            Assert.Equal(WdColor.wdColorLightTurquoise, session.ShadingOf("【書類名】特許請求の範囲"));
            Assert.Equal(new[] { "OK 出願済み案件" }, session.CommentsOn("特願２０２１－０００７７７"));
            Assert.Equal(new[] { "【特許出願人】が欠落しています\r\n【発送番号】が欠落しています\r\n" }, session.CommentsOn("【書類名】"));
        }

        [Fact]
        public void TheDispatchNumberMustBeAnOfficeActionOfTheCase()
        {
            // Dispatch number ６５４３２１ is accepted together with its notice and date. １１１１１１ is
            // rejected, and the comment names 123456 instead.
            Session session = Check(意見書 + 事件 + 出願人 + "【発送番号】６５４３２１\n【意見の内容】\n意見\n"
                + 意見書 + 事件 + 出願人 + "【発送番号】１１１１１１\n【意見の内容】\n意見\n");

            Assert.Equal(new[] { "OK 拒絶理由通知書,20210901" }, session.CommentsOn("６５４３２１"));
            Assert.Equal(new[] { "NG 発送番号は123456" }, session.CommentsOn("１１１１１１"));
        }

        [Fact]
        public void AnApplicationNumberOrDivisionWithNoTextDoesNotStopTheCheck()
        {
            // An empty 【出願番号】 and an empty 【出願の区分】 must not stop the check: both applicant numbers
            // after them still get an OK comment.
            Session session = Check(意見書 + "【事件の表示】\n【出願番号】\n" + 出願人
                + 意見書 + "【事件の表示】\n【国際出願番号】ＰＣＴ／ＪＰ２０２０／０１２３４５\n【出願の区分】\n" + 出願人);

            Assert.Equal(new[] { "OK 株式会社テスト工業の識別番号", "OK 株式会社テスト工業の識別番号" }, session.CommentsOn("０００００１２３４"));
        }

        [Fact]
        public void ApplicantsAndAgentsAreCheckedAgainstTheCaseThenByNumberAndName()
        {
            // Applicant number ０００００５６７８ does not match the case, so the comment gives the case's
            // number 000001234. The phone number is expected to draw the comment "03-1234-5678".
            Session onCase = Check(意見書 + 事件 + "【特許出願人】\n【識別番号】０００００５６７８\n【氏名又は名称】株式会社テスト工業\n"
                + 代理人 + "【電話番号】０３－１１１１－２２２２\n【発送番号】１２３４５６\n【意見の内容】\n意見\n");
            Assert.Equal(new[] { "NG 特願２０２０－０１２３４５の出願人の識別番号は [000001234,株式会社テスト工業]" }, onCase.CommentsOn("０００００５６７８"));
            Assert.Equal(new[] { "OK 特願２０２０－０１２３４５の出願人" }, onCase.CommentsOn("株式会社テスト工業"));
            Assert.Equal(new[] { "OK 特願２０２０－０１２３４５の代理人" }, onCase.CommentsOn("特許　太郎"));
            Assert.Equal(new[] { "03-1234-5678" }, onCase.CommentsOn("０３－１１１１－２２２２"));

            // With no case to check against, each number and name is looked up on its own. Agent
            // number １１００００１２３ starts with 1, and 【代表者】 is shaded light yellow.
            Session byNumber = Check("【書類名】特許願\n【整理番号】Ｐ１\n【あて先】特許庁長官殿\n【発明者】\n【住所又は居所】東京都\n【氏名】発明　一郎\n"
                + "【特許出願人】\n【識別番号】０００００１２３４\n【氏名又は名称】株式会社サンプル化学\n【代理人】\n【識別番号】１１００００１２３\n【氏名又は名称】特許業務法人テスト国際特許事務所\n【代表者】特許 太郎\n"
                + "【手数料の表示】\n【予納台帳番号】１２３４５６\n【納付金額】１４０００\n【提出物件の目録】\n【物件名】明細書　１\n");
            Assert.Equal(new[] { "NG 識別番号０００００１２３４は株式会社テスト工業" }, byNumber.CommentsOn("０００００１２３４"));
            Assert.Equal(new[] { "NG 株式会社サンプル化学の識別番号は000005678" }, byNumber.CommentsOn("株式会社サンプル化学"));
            Assert.Equal(new[] { "OK 特許業務法人テスト国際特許事務所の識別番号" }, byNumber.CommentsOn("１１００００１２３"));
            Assert.Equal(WdColor.wdColorLightYellow, byNumber.ShadingOf("特許 太郎"));
        }
    }
}
