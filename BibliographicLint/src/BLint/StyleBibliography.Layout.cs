/*
 * For one document name, builds the reference layouts that a document's headings are checked
 * against. Each layout is an ordered list of BlItem headings, in the order the form sets, with a
 * pattern for the text after each heading and flags for optional, nested (親項目), repeatable (重複可)
 * and paragraph-numbered (段落必須) items. SetBlList is called with the 【書類名】 value and first throws
 * away the previous document's layouts, so the results describe only the current document. Some
 * names get two layouts for alternative shapes of the same form. The fields below hold the running
 * counters and numbers that the checking code reads.
 */
using System.Collections.Generic;
namespace BibliographicLint.BLint {

	internal partial class StyleBibliography {

		List<BlParagraph> m_blParagraphs = new List<BlParagraph>();		//	【書類名】から次の【書類名】までの文章バッファ
		List<BlParagraph> m_blParagraphs2 = new List<BlParagraph>();	//	【補正の内容】などに入れ子になった文章のバッファ
		/// <summary>
		/// After SetBlList this holds the layout that was built last. For a name with two layouts,
		/// that is the second one.
		/// </summary>
		List<BlItem> blItemList = new List<BlItem>();					//	選ばれた項目リスト
		// Alternative layouts for the current document name; index 0 of each is the 【書類名】 item.
		List<List<BlItem>> blItemList2 = new List<List<BlItem>>();
		/// <summary>
		/// This is the item currently being matched. SetBlList points it at the 【書類名】 item of
		/// blItemList, or leaves an empty placeholder when the name is unknown.
		/// </summary>
		public BlItem blItem;
		/// <summary>
		/// SetBlList resets this to null, so no item from the previous document counts as the last
		/// one matched.
		/// </summary>
		BlItem blItemLast = null;
		/// <summary>
		/// Starts as null, and nothing in SetBlList assigns it.
		/// </summary>
		StyleSubBibliography subBibliography = null;
		public string m_書類名 { get; set; }
		string m_項目 = "";
		string m_法域 = "";
		/// <summary>
		/// Like the 数, 化 and 表 counters below, this is set to 0 only by the constructor. SetBlList
		/// does not reset it.
		/// </summary>
		public int m_段落番号 { get; set; }
		public int m_数番号 { get; set; }
		public int m_化番号 { get; set; }
		public int m_表番号 { get; set; }
		public string m_出願番号 { get; set; }
		public string m_国際出願番号 { get; set; }
		public string m_出願の区分 { get; set; }
		public string m_登録番号 { get; set; }
		private bool disposedValue = false;

		/// <summary>
		/// Every string starts empty and every counter at 0, so a reader gets empty values rather
		/// than null before any document is processed.
		/// </summary>
		public StyleBibliography() {
			m_書類名 = "";
			m_段落番号 = 0;
			m_数番号 = 0;
			m_化番号 = 0;
			m_表番号 = 0;
			m_出願番号 = "";
			m_国際出願番号 = "";
			m_出願の区分 = "";
			m_登録番号 = "";
		}

		//	書類名ごとに参照リスト（項目リストの候補）を作成する
		//	順序は様式の順。親項目はStyleSubBibliography.SetBlListに入れ子の項目リストがあるもの
		public void SetBlList(string 書類名) {
			// An era date: one or more kanji for the era, then year, month and day of one or two
			// full- or half-width digits each. Spaces, ideographic spaces, tabs or no-break spaces
			// may stand between the parts. A three-digit year, or a date with hyphens, fails.
			const string 和暦 = "^([亜-熙]+)[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}年[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}月[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}日$";
			// A reference number of 1 to 10 characters, each a full- or half-width Latin letter,
			// digit or hyphen. ＡＢ－１２３ (6 characters) passes; an 11-character value, or one that
			// contains a space, fails.
			const string 整理番号 = "^[Ａ-Ｚａ-ｚ０-９－A-Za-z0-9-]{1,10}$";

			// Trimming lets a name with stray ASCII, ideographic or no-break spaces or tabs around
			// it still reach its case. Inner spaces are kept, so 特許 願 goes to default.
			m_書類名 = 書類名.Trim(' ', '\u3000', '\t', '\u00A0');
			// The placeholder keeps blItem from pointing at an item of the previous document when
			// the name matches no case.
			blItem = new BlItem("", "", false);
			blItemLast = null;
			// Both lists are new on every call, so layouts and items from the earlier document,
			// and any state stored on them while checking, do not carry into this one.
			blItemList = new List<BlItem>();
			blItemList2 = new List<List<BlItem>>();
			switch (m_書類名) {
				case "特許願":
					blItemList = new List<BlItem>();

					// Every layout opens with a 【書類名】 item whose pattern is the exact name,
					// anchored by ^ and $, so extra text after the name fails.
					blItem = new BlItem("【書類名】", "^特許願$");
					blItem.ガイド = "特許願と記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【整理番号】", 整理番号);
					blItem.ガイド = "英数ハイフン１０文字以内で記載してください。";
					blItemList.Add(blItem);

					// 【提出日】 takes false only in 特許願 and 意匠登録願. Every other form here builds it
					// without false.
					blItem = new BlItem("【提出日】", 和暦, false);
					blItem.ガイド = "和暦で記載してください。";
					blItemList.Add(blItem);

					// Accepts 特許庁長官殿, with or without one ideographic space before 殿. A half-width
					// space there fails.
					blItem = new BlItem("【あて先】", "^特許庁長官[\u3000]?殿$");
					blItem.ガイド = "特許庁長官殿と記載してください。";
					blItemList.Add(blItem);

					// [\S\s]+ matches any character, line breaks included, so the only check is
					// that some text follows the heading.
					blItem = new BlItem("【特記事項】", @"^[\S\s]+$", false);
					blItemList.Add(blItem);

					blItem = new BlItem("【原出願の表示】", "", false);
					blItem.親項目 = true;
					blItemList.Add(blItem);

					// For example Ｇ０６Ｆ　１７／３０: section, class, subclass, main group / subgroup.
					blItem = new BlItem("【国際特許分類】", "^[Ａ-ＨA-H][０-９0-9]{2}[Ａ-ＺA-Z][\u3000 \\t\\u00A0]*[０-９0-9]{1,4}[/／][０-９0-9]{2,6}$", false);
					blItem.ガイド = "国際特許分類の形式が不正です。";
					// 重複可 lets the heading appear more than once, so an application may give
					// several classifications.
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【発明者】");
					blItem.親項目 = true;
					// A repeatable parent item, so an application that lists several inventors
					// passes with one 【発明者】 block for each.
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【特許出願人】");
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【代理人】", "", false);
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【選任した代理人】", "", false);
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【パリ条約による優先権等の主張】", "", false);
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【先の出願に基づく優先権主張】", "", false);
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【手数料の表示】");
					blItem.親項目 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【提出物件の目録】");
					blItem.親項目 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【その他】", @"^[\S\s]+$", false);
					// 【その他】 gets the any-text pattern twice, once through the constructor and once
					// as パターン2, so both ask only for non-empty text.
					blItem.パターン2 = @"^[\S\s]+$";
					blItemList.Add(blItem);

					// 特許願 has a single layout, so blItemList2 holds one entry.
					blItemList2.Add(blItemList);
					break;
				// The sections are parent items: their numbered paragraphs 【０００１】 are checked in the
				// nested section, which starts from m_段落番号 and hands it back, so numbering runs on
				// across sections. 段落必須 asks for a paragraph number right after the heading.
				case "明細書":
					blItemList = new List<BlItem>();

					blItem = new BlItem("【書類名】", "^明細書$");
					blItem.ガイド = "明細書と記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【発明の名称】", @"^[\S\s]+$");
					blItem.ガイド = "発明の名称を記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【技術分野】");
					blItem.親項目 = true;
					blItem.段落必須 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【背景技術】");
					blItem.親項目 = true;
					blItem.段落必須 = true;
					blItemList.Add(blItem);

					// 【先行技術文献】 and 【発明の概要】 set neither 親項目 nor 段落必須. In this layout the sections
					// listed after them are the ones that take numbered paragraphs.
					blItem = new BlItem("【先行技術文献】", false);
					blItemList.Add(blItem);

					blItem = new BlItem("【特許文献】", false);
					blItem.親項目 = true;
					blItem.段落必須 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【非特許文献】", false);
					blItem.親項目 = true;
					blItem.段落必須 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【発明の概要】");
					blItemList.Add(blItem);

					blItem = new BlItem("【発明が解決しようとする課題】");
					blItem.親項目 = true;
					blItem.段落必須 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【課題を解決するための手段】");
					blItem.親項目 = true;
					blItem.段落必須 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【発明の効果】");
					blItem.親項目 = true;
					blItem.段落必須 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【図面の簡単な説明】");
					blItem.親項目 = true;
					blItem.段落必須 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【発明を実施するための形態】");
					blItem.親項目 = true;
					blItem.段落必須 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【実施例】", false);
					blItem.親項目 = true;
					blItem.段落必須 = true;
					blItemList.Add(blItem);

					// The capture group takes the number, so 【実施例１２】 yields １２. 項目名 and 項目番号 = 0
					// are set on this new item, as for the numbered claim, drawing, amendment,
					// completion, correction and design headings.
					blItem = new BlItem("【実施例([０-９0-9]+)】", false);
					blItem.項目名 = "実施例番号";
					blItem.項目番号 = 0;
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItem.段落必須 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【産業上の利用可能性】", false);
					blItem.親項目 = true;
					blItem.段落必須 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【符号の説明】", false);
					blItem.親項目 = true;
					blItem.段落必須 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【受託番号】", false);
					blItem.親項目 = true;
					blItem.段落必須 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【配列表フリーテキスト】", false);
					blItem.親項目 = true;
					blItem.段落必須 = true;
					blItemList.Add(blItem);

					blItemList2.Add(blItemList);
					break;
				// A claims document is only its 【書類名】 item plus one repeatable parent that covers
				// every claim.
				case "特許請求の範囲":
					blItemList = new List<BlItem>();

					blItem = new BlItem("【書類名】", "^特許請求の範囲$");
					blItem.ガイド = "特許請求の範囲と記載してください。";
					blItemList.Add(blItem);

					// 【請求項１】, 【請求項２】 ... in sequence; the nested section checks the claim text.
					blItem = new BlItem("【請求項([０-９0-9]+)】");
					blItem.項目名 = "請求項番号";
					blItem.項目番号 = 0;
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItemList2.Add(blItemList);
					break;
				case "要約書":
					blItemList = new List<BlItem>();

					blItem = new BlItem("【書類名】", "^要約書$");
					blItem.ガイド = "要約書と記載してください。";
					blItemList.Add(blItem);

					// 【要約】 takes no pattern, while 【課題】 and 【解決手段】 after it must each have text.
					blItem = new BlItem("【要約】");
					blItemList.Add(blItem);

					blItem = new BlItem("【課題】", @"^[\S\s]+$");
					blItem.ガイド = "課題を記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【解決手段】", @"^[\S\s]+$");
					blItem.ガイド = "解決手段を記載してください。";
					blItem.親項目 = true;
					blItemList.Add(blItem);

					// Accepts 図 with digits and at most one letter, or なし. 図３ and 図１２Ａ pass; 図
					// alone and 図１ＡＢ fail.
					blItem = new BlItem("【選択図】", "^(図[０-９0-9]+[Ａ-Ｚａ-ｚA-Za-z]?|なし)$");
					blItem.ガイド = "図番号又はなしと記載してください。";
					blItemList.Add(blItem);

					blItemList2.Add(blItemList);
					break;
				case "図面":
					//	特許の図面 【図１】、【図１Ａ】
					blItemList = new List<BlItem>();

					blItem = new BlItem("【書類名】", "^図面$");
					blItem.ガイド = "図面と記載してください。";
					blItemList.Add(blItem);

					// Two captures, number and optional letter: 【図１】 gives １ and empty, 【図２Ｂ】
					// gives ２ and Ｂ.
					blItem = new BlItem("【図([０-９0-9]+)([Ａ-Ｚａ-ｚA-Za-z]?)】");
					blItem.項目名 = "図面番号";
					blItem.項目番号 = 0;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					// The patent layout is stored before blItemList is replaced. blItemList2 ends
					// with patent first and design second, and blItemList holds the design layout.
					blItemList2.Add(blItemList);
					//	意匠の図面 【正面図】、【平面図】、【Ａ－Ａ線断面図】
					blItemList = new List<BlItem>();

					blItem = new BlItem("【書類名】", "^図面$");
					blItem.ガイド = "図面と記載してください。";
					blItemList.Add(blItem);

					// Any bracketed heading that ends in 図. 【正面図】 matches, but 【図１】 does not,
					// because １ rather than 図 comes before 】. So each drawing style fits only its
					// own layout.
					blItem = new BlItem("【[^【】]*図】");
					blItem.項目名 = "図";
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItemList2.Add(blItemList);
					break;
				case "手続補正書":
					blItemList = new List<BlItem>();

					blItem = new BlItem("【書類名】", "^手続補正書$");
					blItem.ガイド = "手続補正書と記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【整理番号】", 整理番号, false);
					blItem.ガイド = "英数ハイフン１０文字以内で記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【提出日】", 和暦);
					blItem.ガイド = "和暦で記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【あて先】", "^特許庁長官[\u3000]?殿$");
					blItem.ガイド = "特許庁長官殿と記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【事件の表示】");
					blItem.親項目 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【補正をする者】");
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【代理人】", "", false);
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					// Digits only, full- or half-width. The number is optional here but required
					// in 意見書.
					blItem = new BlItem("【発送番号】", "^[０-９0-9]+$", false);
					blItem.ガイド = "発送番号は数字で記載してください。";
					blItemList.Add(blItem);

					// Numbered amendments 【手続補正１】, 【手続補正２】 and so on, each a repeatable parent.
					blItem = new BlItem("【手続補正([０-９0-9]+)】");
					blItem.項目名 = "手続補正番号";
					blItem.項目番号 = 0;
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【手数料補正】", "", false);
					blItem.親項目 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【その他】", @"^[\S\s]+$", false);
					blItem.パターン2 = @"^[\S\s]+$";
					blItemList.Add(blItem);

					blItem = new BlItem("【提出物件の目録】", "", false);
					blItem.親項目 = true;
					blItemList.Add(blItem);

					blItemList2.Add(blItemList);
					break;
				case "意見書":
					blItemList = new List<BlItem>();

					blItem = new BlItem("【書類名】", "^意見書$");
					blItem.ガイド = "意見書と記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【整理番号】", 整理番号, false);
					blItem.ガイド = "英数ハイフン１０文字以内で記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【提出日】", 和暦);
					blItem.ガイド = "和暦で記載してください。";
					blItemList.Add(blItem);

					// Unlike the other forms, the addressee is an examiner. Any text, even none,
					// may stand between 審査官 and 殿.
					blItem = new BlItem("【あて先】", @"^特許庁審査官[\S\s]*殿$");
					blItem.ガイド = "特許庁審査官殿と記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【事件の表示】");
					blItem.親項目 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【特許出願人】");
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【代理人】", "", false);
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【発送番号】", "^[０-９0-9]+$");
					blItem.ガイド = "発送番号は数字で記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【意見の内容】");
					// 【意見の内容】 gets no pattern from the constructor, but パターン2 requires text.
					blItem.パターン2 = @"^[\S\s]+$";
					blItemList.Add(blItem);

					blItem = new BlItem("【証拠方法】", "", false);
					blItem.パターン2 = @"^[\S\s]+$";
					blItemList.Add(blItem);

					blItem = new BlItem("【提出物件の目録】", "", false);
					blItem.親項目 = true;
					blItemList.Add(blItem);

					blItemList2.Add(blItemList);
					break;
				case "手続補完書":
					blItemList = new List<BlItem>();

					blItem = new BlItem("【書類名】", "^手続補完書$");
					blItem.ガイド = "手続補完書と記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【整理番号】", 整理番号, false);
					blItem.ガイド = "英数ハイフン１０文字以内で記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【提出日】", 和暦);
					blItem.ガイド = "和暦で記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【あて先】", "^特許庁長官[\u3000]?殿$");
					blItem.ガイド = "特許庁長官殿と記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【事件の表示】");
					blItem.親項目 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【手続をした者】");
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【代理人】", "", false);
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【発送番号】", "^[０-９0-9]+$", false);
					blItem.ガイド = "発送番号は数字で記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【手続補完([０-９0-9]+)】");
					blItem.項目名 = "手続補完番号";
					blItem.項目番号 = 0;
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【その他】", @"^[\S\s]+$", false);
					blItem.パターン2 = @"^[\S\s]+$";
					blItemList.Add(blItem);

					blItem = new BlItem("【提出物件の目録】", "", false);
					blItem.親項目 = true;
					blItemList.Add(blItem);

					blItemList2.Add(blItemList);
					break;
				case "誤訳訂正書":
					blItemList = new List<BlItem>();

					blItem = new BlItem("【書類名】", "^誤訳訂正書$");
					blItem.ガイド = "誤訳訂正書と記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【整理番号】", 整理番号, false);
					blItem.ガイド = "英数ハイフン１０文字以内で記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【提出日】", 和暦);
					blItem.ガイド = "和暦で記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【あて先】", "^特許庁長官[\u3000]?殿$");
					blItem.ガイド = "特許庁長官殿と記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【事件の表示】");
					blItem.親項目 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【補正をする者】");
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【代理人】", "", false);
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【発送番号】", "^[０-９0-9]+$", false);
					blItem.ガイド = "発送番号は数字で記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【誤訳訂正([０-９0-9]+)】");
					blItem.項目名 = "誤訳訂正番号";
					blItem.項目番号 = 0;
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【訂正の理由等】");
					blItem.パターン2 = @"^[\S\s]+$";
					blItemList.Add(blItem);

					blItem = new BlItem("【手数料の表示】");
					blItem.親項目 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【提出物件の目録】", "", false);
					blItem.親項目 = true;
					blItemList.Add(blItem);

					blItemList2.Add(blItemList);
					break;
				case "出願審査請求書":
				case "出願審査請求書（他人）":
					blItemList = new List<BlItem>();

					// The pattern is built from the trimmed name. The full-width parentheses in
					// （他人） are not regex metacharacters, so the name matches itself literally.
					blItem = new BlItem("【書類名】", "^" + m_書類名 + "$");
					blItem.ガイド = m_書類名 + "と記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【整理番号】", 整理番号, false);
					blItem.ガイド = "英数ハイフン１０文字以内で記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【提出日】", 和暦);
					blItem.ガイド = "和暦で記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【あて先】", "^特許庁長官[\u3000]?殿$");
					blItem.ガイド = "特許庁長官殿と記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【出願の表示】");
					blItem.親項目 = true;
					blItemList.Add(blItem);

					// Digits only, full- or half-width. Required in this form.
					blItem = new BlItem("【請求項の数】", "^[０-９0-9]+$");
					blItem.ガイド = "請求項の数は数字で記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【請求人】");
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【代理人】", "", false);
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【手数料の表示】");
					blItem.親項目 = true;
					blItemList.Add(blItem);

					blItemList2.Add(blItemList);
					break;
				case "刊行物等提出書":
					blItemList = new List<BlItem>();

					blItem = new BlItem("【書類名】", "^刊行物等提出書$");
					blItem.ガイド = "刊行物等提出書と記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【整理番号】", 整理番号, false);
					blItem.ガイド = "英数ハイフン１０文字以内で記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【提出日】", 和暦);
					blItem.ガイド = "和暦で記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【あて先】", "^特許庁長官[\u3000]?殿$");
					blItem.ガイド = "特許庁長官殿と記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【事件の表示】");
					blItem.親項目 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【提出者】");
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【代理人】", "", false);
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【提出する刊行物等】");
					blItem.パターン2 = @"^[\S\s]+$";
					blItemList.Add(blItem);

					blItem = new BlItem("【提出の理由】");
					blItem.パターン2 = @"^[\S\s]+$";
					blItemList.Add(blItem);

					blItem = new BlItem("【提出物件の目録】", "", false);
					blItem.親項目 = true;
					blItemList.Add(blItem);

					blItemList2.Add(blItemList);
					break;
				// Two shapes: payment by application number before registration (設定), and payment
				// by patent number for later years. The score picks the one whose number is given.
				case "特許料納付書":
				case "特許料納付書（設定補充）":
				case "特許料納付書（補充）":
				case "特許料納付書（設定併合）":
					//	出願番号
					blItemList = new List<BlItem>();

					// As for the examination request, the header must repeat whichever of the four
					// names was given.
					blItem = new BlItem("【書類名】", "^" + m_書類名 + "$");
					blItem.ガイド = m_書類名 + "と記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【整理番号】", 整理番号, false);
					blItem.ガイド = "英数ハイフン１０文字以内で記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【提出日】", 和暦);
					blItem.ガイド = "和暦で記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【あて先】", "^特許庁長官[\u3000]?殿$");
					blItem.ガイド = "特許庁長官殿と記載してください。";
					blItemList.Add(blItem);

					// 特願, four digits, a full- or half-width hyphen, up to five spaces, then one
					// to six digits. 特願１２３４－５６ passes; 特願１２３－５６ fails on the three-digit first
					// part.
					blItem = new BlItem("【出願番号】", "^(特願)[０-９0-9]{4}[－-][\u3000 \\t\\u00A0]{0,5}[０-９0-9]{1,6}$");
					blItem.ガイド = "出願番号の形式が不正です。";
					blItemList.Add(blItem);

					blItem = new BlItem("【請求項の数】", "^[０-９0-9]+$");
					blItem.ガイド = "請求項の数は数字で記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【特許出願人】");
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【代理人】", "", false);
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【納付者】", "", false);
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【納付年分】", @"^[\S\s]+$");
					blItemList.Add(blItem);

					blItem = new BlItem("【特許料の表示】");
					blItem.親項目 = true;
					blItemList.Add(blItem);

					// The application-number layout is stored here. The next lines replace
					// blItemList with the patent-number shape.
					blItemList2.Add(blItemList);
					//	特許番号
					blItemList = new List<BlItem>();

					blItem = new BlItem("【書類名】", "^" + m_書類名 + "$");
					blItem.ガイド = m_書類名 + "と記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【整理番号】", 整理番号, false);
					blItem.ガイド = "英数ハイフン１０文字以内で記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【提出日】", 和暦);
					blItem.ガイド = "和暦で記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【あて先】", "^特許庁長官[\u3000]?殿$");
					blItem.ガイド = "特許庁長官殿と記載してください。";
					blItemList.Add(blItem);

					// Requires 特許第, digits and 号: 特許第１２３号 passes, and a bare number fails. The
					// item is also a parent.
					blItem = new BlItem("【特許番号】", "^特許第[０-９0-9]+号$");
					blItem.ガイド = "特許番号の形式が不正です。";
					blItem.親項目 = true;
					blItemList.Add(blItem);

					// 【請求項の数】 and 【納付年分】 are optional here: right after 【特許番号】 they are read inside that nested section.
					blItem = new BlItem("【請求項の数】", "^[０-９0-9]+$", false);
					blItem.ガイド = "請求項の数は数字で記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【特許権者】");
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【代理人】", "", false);
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【納付者】", "", false);
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【納付年分】", @"^[\S\s]+$", false);
					blItemList.Add(blItem);

					blItem = new BlItem("【特許料の表示】");
					blItem.親項目 = true;
					blItemList.Add(blItem);

					blItemList2.Add(blItemList);
					break;
				case "実用新案登録料納付書":
				case "実用新案登録料納付書（補充）":
					blItemList = new List<BlItem>();

					blItem = new BlItem("【書類名】", "^" + m_書類名 + "$");
					blItem.ガイド = m_書類名 + "と記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【整理番号】", 整理番号, false);
					blItem.ガイド = "英数ハイフン１０文字以内で記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【提出日】", 和暦);
					blItem.ガイド = "和暦で記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【あて先】", "^特許庁長官[\u3000]?殿$");
					blItem.ガイド = "特許庁長官殿と記載してください。";
					blItemList.Add(blItem);

					// Same shape as the patent number: 実用新案登録第１２号 passes, and a bare number fails.
					blItem = new BlItem("【実用新案登録番号】", "^実用新案登録第[０-９0-9]+号$");
					blItem.ガイド = "実用新案登録番号の形式が不正です。";
					blItem.親項目 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【請求項の数】", "^[０-９0-9]+$", false);
					blItem.ガイド = "請求項の数は数字で記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【実用新案権者】");
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【代理人】", "", false);
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【納付者】", "", false);
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【納付年分】", @"^[\S\s]+$", false);
					blItemList.Add(blItem);

					blItem = new BlItem("【登録料の表示】");
					blItem.親項目 = true;
					blItemList.Add(blItem);

					blItemList2.Add(blItemList);
					break;
				// The 【書類名】 and 【提出日】 of the refunded document are read inside 【返還請求対象書類】.
				case "既納手数料返還請求書":
					blItemList = new List<BlItem>();

					blItem = new BlItem("【書類名】", "^既納手数料返還請求書$");
					blItem.ガイド = "既納手数料返還請求書と記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【整理番号】", 整理番号, false);
					blItem.ガイド = "英数ハイフン１０文字以内で記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【提出日】", 和暦);
					blItem.ガイド = "和暦で記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【あて先】", "^特許庁長官[\u3000]?殿$");
					blItem.ガイド = "特許庁長官殿と記載してください。";
					blItemList.Add(blItem);

					// In this form 【事件の表示】 is optional, unlike the other requests that carry it.
					blItem = new BlItem("【事件の表示】", "", false);
					blItem.親項目 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【返還請求人】");
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【代理人】", "", false);
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					// A required parent, not repeatable, so exactly one refunded document is
					// expected.
					blItem = new BlItem("【返還請求対象書類】");
					blItem.親項目 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【返還金振込先】", "", false);
					blItem.親項目 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【返還の表示】", "", false);
					blItem.親項目 = true;
					blItemList.Add(blItem);

					blItemList2.Add(blItemList);
					break;
				// One design, or several in 【意匠１】, 【意匠２】 ... blocks that hold the article, the
				// creators and the list of articles. One layout for both: the top-level score would
				// count those blocks' items for a one-design layout, so it could not tell the shapes
				// apart. The items of a single design are therefore optional here.
				case "意匠登録願":
					blItemList = new List<BlItem>();

					blItem = new BlItem("【書類名】", "^意匠登録願$");
					blItem.ガイド = "意匠登録願と記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【整理番号】", 整理番号, false);
					blItem.ガイド = "英数ハイフン１０文字以内で記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【提出日】", 和暦, false);
					blItem.ガイド = "和暦で記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【あて先】", "^特許庁長官[\u3000]?殿$");
					blItem.ガイド = "特許庁長官殿と記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【本意匠の表示】", "", false);
					blItem.親項目 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【意匠に係る物品】", @"^[\S\s]+$", false);
					blItem.ガイド = "意匠に係る物品の名称を記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【意匠の創作をした者】", "", false);
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【意匠登録出願人】");
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【代理人】", "", false);
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【手数料の表示】");
					blItem.親項目 = true;
					blItemList.Add(blItem);

					// Optional numbered design blocks, so a single-design filing without any 【意匠１】
					// still fits this layout.
					blItem = new BlItem("【意匠([０-９0-9]+)】", false);
					blItem.項目名 = "意匠番号";
					blItem.項目番号 = 0;
					blItem.親項目 = true;
					blItem.重複可 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【提出物件の目録】", "", false);
					blItem.親項目 = true;
					blItemList.Add(blItem);

					blItem = new BlItem("【意匠に係る物品の説明】", @"^[\S\s]+$", false);
					blItem.ガイド = "意匠に係る物品の説明を記載してください。";
					blItemList.Add(blItem);

					blItem = new BlItem("【意匠の説明】", @"^[\S\s]+$", false);
					blItem.ガイド = "意匠の説明を記載してください。";
					blItemList.Add(blItem);

					blItemList2.Add(blItemList);
					break;
				default:
					// Unknown document name: no layouts, so GetItemList returns null.
					break;
			}
			// For a name with two layouts, this picks the second layout's 【書類名】 item. Both have
			// the same pattern and guide, so the header check is unchanged. For an unknown name
			// the list is empty and blItem stays the placeholder.
			if (blItemList.Count > 0) {
				blItem = blItemList[0];
			}
		}
	}
}
