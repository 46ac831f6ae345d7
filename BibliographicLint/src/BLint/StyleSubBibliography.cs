/*
 * Checks one bracketed section of a filing document open in Word against the item layouts allowed
 * for its heading. A caller builds the section from its heading, which makes SetBlList load the
 * candidate layouts, then feeds paragraphs to SetBlParagraph one at a time until it returns false.
 * Every headed paragraph makes GetItemList score all candidate layouts against the paragraphs
 * gathered so far, and items marked as parents open scoring-only nested sections along the way.
 * When the section closes with marking on, GetItemsAndDup binds paragraphs to items, then
 * CheckItemList, CheckItemsDetail and CheckMandatory write comments, colours and online lookup
 * results. Counters and application numbers pass down into nested sections when they are built and
 * back up when they close.
 */
using Microsoft.Office.Interop.Word;
using System;

using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.VisualBasic;

using BibliographicLint.BLint;
using BibliographicLint.WrapJpoApi;

namespace BibliographicLint.BLint
{
    /// <summary>
    /// One section of a filing document, headed by a bracketed heading such as 【特許出願人】. It collects
    /// the section's paragraphs and picks the best-fitting layout of expected items. When m_isMark
    /// is set, it writes comments and colours into the Word document and runs the online checks. A
    /// section nests another when one of its items opens a section of its own.
    /// </summary>
    class StyleSubBibliography : IDisposable
    {
        /// <summary>
        /// Document name. SetBlList compares it with fixed names to choose the applicant layouts,
        /// and CheckItemsDetail and CheckApplicantByCd use it to pick or skip online checks. Only
        /// the constructors that take a parent set it.
        /// </summary>
        public string m_書類名 { get; set; }
        /// <summary>
        /// Full-width heading of the section. SetBlList sets it to empty for a heading it does not
        /// recognise, and an empty value then matches none of the cases or heading patterns tested
        /// in CheckItemsDetail.
        /// </summary>
        public string m_主項目 { get; set; }
        public string m_項目 { get; set; }
        /// <summary>
        /// Running counters for numbered paragraphs, formulas, chemical formulas and tables. They
        /// are passed down to nested sections and back up when those sections close.
        /// </summary>
        public int m_段落番号 { get; set; }
        public int m_数番号 { get; set; }
        public int m_化番号 { get; set; }
        public int m_表番号 { get; set; }
        /// <summary>
        /// Category of the section, taken from the parent's current item and compared by IsCategory
        /// while layouts are scored.
        /// </summary>
        public string m_法域 { get; set; }
        /// <summary>
        /// Numbers found in this section or inherited from the parent. Non-empty values from a
        /// closed nested section replace them.
        /// </summary>
        public string m_出願番号 { get; set; }
        public string m_国際出願番号 { get; set; }
        /// <summary>
        /// Set by CheckItemsDetail from the text of a bound 【出願の区分】 item, and copied up to the
        /// parent when this section closes.
        /// </summary>
        public string m_出願の区分 { get; set; }
        /// <summary>
        /// Set in CheckItemsDetail from the range text of a registration-number item. It is passed
        /// up to the parent, as the application numbers are.
        /// </summary>
        public string m_登録番号 { get; set; }
        /// <summary>
        /// Score of the layout last chosen by GetItemList, read by a parent that is scoring this
        /// section as a nested one.
        /// </summary>
        public int m_myScore { get; set; }
        /// <summary>
        /// Layout currently in use. SetBlList leaves it on the last alternative it built.
        /// SetBlParagraph replaces it with whatever GetItemList returns, and that can be null when
        /// no layout fits.
        /// </summary>
        List<BlItem> blItemList = new List<BlItem>();
        /// <summary>
        /// Alternative layouts for the heading; index 0 of each is the heading item.
        /// </summary>
        List<List<BlItem>> blItemList2 = new List<List<BlItem>>();
        /// <summary>
        /// When false, the section only scores layouts and writes nothing into the document.
        /// </summary>
        public bool m_isMark { get; set; }
        /// <summary>
        /// Paragraphs gathered for the section; index 0 is its heading.
        /// </summary>
        List<BlParagraph> m_blParagraphs = new List<BlParagraph>();
        public int m_level { get; set; }

        /// <summary>
        /// Builds a section with no parent. m_書類名 stays null, so the applicant headings fall to the
        /// default layouts in SetBlList.
        /// </summary>
        public StyleSubBibliography(string a主項目, int a段落番号 = 0, int a数番号 = 0, int a化番号 = 0, int a表番号 = 0)
        {
            // Converts to full width so that half-width headings such as 【0001】 become 【０００１】 and
            // match the full-width case labels in SetBlList.
            a主項目 = Strings.StrConv(a主項目, VbStrConv.Wide, 0);

            // The converted heading is both stored and passed to SetBlList, so the case labels and
            // the later comparisons in CheckItemsDetail all see the full-width form.
            m_主項目 = a主項目;
            m_段落番号 = a段落番号;
            m_数番号 = a数番号;
            m_化番号 = a化番号;
            m_表番号 = a表番号;
            // A section built without a parent always writes into the document when it closes.
            m_isMark = true;
            m_法域 = "";
            // Numbers start empty. SetBlParagraph tests Length > 0 before taking a nested
            // section's values, so an empty string here means that no number has been found yet.
            m_出願番号 = "";
            m_国際出願番号 = "";
            m_出願の区分 = "";
            m_登録番号 = "";
            // Stays 0 until GetItemList picks a layout with a usable score.
            m_myScore = 0;
            m_level = 1;
            // SetBlList runs last because the numbered items it builds copy the four counters
            // assigned above. Calling it earlier would seed them with 0.
            SetBlList(a主項目);
        }
        /// <summary>
        /// Section nested under a StyleBibliography. m_書類名 has to be set before SetBlList runs,
        /// because SetBlList chooses the applicant layouts by document name.
        /// </summary>
        public StyleSubBibliography(string a主項目, StyleBibliography parent, bool aIsMark)
        {
            // Back link to the owning bibliography. Everything else this section needs from the
            // parent is copied into its own fields right away.
            parentStyleBibliography = parent;
            a主項目 = Strings.StrConv(a主項目, VbStrConv.Wide, 0);

            m_書類名 = parent.m_書類名;
            m_主項目 = a主項目;
            // The counters are ints, so they are copied by value. Changes made here do not alter
            // the parent's fields until some code copies them back.
            m_段落番号 = parent.m_段落番号;
            m_数番号 = parent.m_数番号;
            m_化番号 = parent.m_化番号;
            m_表番号 = parent.m_表番号;
            m_isMark = aIsMark;
            // The category comes from the parent's current item, for example an application number
            // item with 特許. It is empty when the parent has no current item.
            if (parent.blItem != null)
            {
                m_法域 = parent.blItem.m_法域;
            }
            else
            {
                m_法域 = "";
            }
            // Inheriting the numbers lets the applicant and agent checks in CheckItemsDetail look
            // up the application the parent already found, through m_出願番号.
            m_出願番号 = parent.m_出願番号;
            m_国際出願番号 = parent.m_国際出願番号;
            m_出願の区分 = parent.m_出願の区分;
            m_登録番号 = parent.m_登録番号;
            m_myScore = 0;
            m_level = 1;
            // Runs after m_書類名, the counters and the category are in place, since the layouts it
            // builds read them.
            SetBlList(a主項目);
        }
        public StyleBibliography parentStyleBibliography;

        /// <summary>
        /// Section nested inside another section, one level deeper. It starts from the parent's
        /// counters, so numbering inside it continues from there.
        /// </summary>
        public StyleSubBibliography(string a主項目, StyleSubBibliography parent, bool a_isMark)
        {
            // Back link to the enclosing section. GetItemList also uses this constructor, passing
            // the scoring section itself as the parent of a scoring-only section.
            parentStyleSubBibliography = parent;
            a主項目 = Strings.StrConv(a主項目, VbStrConv.Wide, 0);

            // The document name is copied unchanged at every level, so a deeply nested applicant
            // section still sees the top document's name.
            m_書類名 = parent.m_書類名;
            m_主項目 = a主項目;
            m_段落番号 = parent.m_段落番号;
            m_数番号 = parent.m_数番号;
            m_化番号 = parent.m_化番号;
            m_表番号 = parent.m_表番号;
            m_isMark = a_isMark;
            // When called from SetBlParagraph, parent.blItem has just been set to the parent item
            // that matched the heading, so that item's category is the one passed down.
            if (parent.blItem != null)
            {
                m_法域 = parent.blItem.m_法域;
            }
            else
            {
                m_法域 = "";
            }
            m_出願番号 = parent.m_出願番号;
            m_国際出願番号 = parent.m_国際出願番号;
            m_出願の区分 = parent.m_出願の区分;
            m_登録番号 = parent.m_登録番号;
            // Score starts at 0. GetItemList overwrites it only when some layout is not
            // disqualified, so a section whose layouts all fail keeps its last value and reports
            // that to a scoring parent.
            m_myScore = 0;
            // Depth is 1 below a StyleBibliography and one more for each level of nesting.
            m_level = parent.m_level + 1;
            SetBlList(a主項目);
        }

        /// <summary>
        /// Back link to the enclosing section; only the nesting constructor sets it.
        /// </summary>
        public StyleSubBibliography parentStyleSubBibliography;

        /// <summary>
        /// The nested section currently receiving paragraphs, or null.
        /// </summary>
        public StyleSubBibliography subBibliography;
        /// <summary>
        /// Current item. SetBlList points it at the heading item, SetBlParagraph at the item
        /// matched by heading, and CheckItem at the last item marked. The nesting constructors read
        /// its category from a parent.
        /// </summary>
        public BlItem blItem;
        /// <summary>
        /// Item of the last headed paragraph marked by CheckItemList.
        /// </summary>
        BlItem blItemLast = null;

        /// <summary>
        /// Rebuilds the alternative layouts for heading a主項目. Each alternative lists the heading
        /// item at index 0, followed by the items expected under it in order. GetItemList picks one
        /// by score. Numbered items are seeded with the current counters, so they must be up to
        /// date before this runs.
        /// </summary>
        public void SetBlList(string a主項目)
        {
            // Placeholder so that blItem is not null when no layout is built; nested sections then
            // inherit an empty category.
            blItem = new BlItem("", "", false);
            blItemLast = null;
            // Both lists are replaced rather than cleared, so calling SetBlList again discards the
            // earlier layouts together with any bindings and inserted copies they held.
            blItemList = new List<BlItem>();
            blItemList2 = new List<List<BlItem>>();
            // The heading must equal a case label exactly, full-width brackets and digits
            // included. Numbered headings such as 【請求項３】 fall to the default branch and are
            // matched there by pattern.
            switch (a主項目)
            {
                // Ten alternatives for the same heading, told apart by which items appear and by
                // the category on each number item. The first one, the patent application, is the
                // default while only the heading has been seen.
                case "【事件の表示】":
                    //特願
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    // Matches, for example, 特願２０２０－１２３４５ or 特願2020- 12345. The form is a
                    // four-digit year, a full- or half-width hyphen, up to five spaces, tabs or
                    // no-break spaces, then one to six digits.
                    blItem = new BlItem("【出願番号】", "^(特願)[０-９0-9]{4}[－-][\u3000 \\t\\u00A0]{0,5}[０-９0-9]{1,6}$");
                    // This guide text becomes the red comment that CheckItem writes on the content
                    // range when the item's IsContent check fails.
                    blItem.ガイド = "出願番号の形式が不正です。";
                    // IsCategory compares this category during scoring, and CheckItemsDetail
                    // compares it with its list to decide whether this application number is
                    // looked up online.
                    blItem.m_法域 = "特許";
                    blItemList.Add(blItem);
                    // Each alternative is stored as soon as it is complete, and the variable then
                    // points at a fresh list, so later steps here never change the stored one.
                    blItemList2.Add(blItemList);
                    //国際出願
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    // Matches, for example, PCT/JP2020/012345 in full or half width: two letters,
                    // four digits, a slash, six digits.
                    blItem = new BlItem("【国際出願番号】", "^(PCT|ＰＣＴ)[/／][Ａ-ＺA-Z]{2}[０-９0-9]{4}[/／][０-９0-9]{6}$");
                    blItem.m_法域 = "PCT";
                    blItem.ガイド = "国際出願番号の形式が不正です。";
                    // A non-empty パターン2 makes CheckItemList test the body paragraphs that follow
                    // this item with IsContent2. This pattern accepts any non-empty text.
                    blItem.パターン2 = @"^[\S\s]+$";
                    blItemList.Add(blItem);

                    // Only the exact values 特許 or 実用新案 are accepted here; 【出願の表示】 expects 実用新案登録
                    // instead.
                    blItem = new BlItem("【出願の区分】", "^(特許|実用新案)$");
                    blItem.ガイド = "出願の区分が不正です。";
                    blItemList.Add(blItem);
                    blItemList2.Add(blItemList);
                    //【審判番号】
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    // Trial number: 不服, four digits, a hyphen, up to five blanks, then one to six
                    // digits, for example 不服２０２１－１２３４.
                    blItem = new BlItem("【審判番号】", "^不服[０-９0-9]{4}[－-][\u3000 \\t\\u00A0]{0,5}[０-９0-9]{1,6}$");
                    // A category distinct from the plain 特許 layout lets IsCategory reject one of
                    // the two for a given m_法域. 特許（審判） is also on the list that CheckItemsDetail
                    // looks up online.
                    blItem.m_法域 = "特許（審判）";
                    blItem.ガイド = "審判番号の形式が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【出願番号】", "^(特願)[０-９0-9]{4}[－-][\u3000 \\t\\u00A0]{0,5}[０-９0-9]{1,6}$");
                    blItem.m_法域 = "特許（審判）";
                    blItem.ガイド = "出願番号の形式が不正です。";
                    blItemList.Add(blItem);
                    blItemList2.Add(blItemList);
                    //【審判請求日】
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    // Japanese-era date: a run of kanji in the 亜–熙 range as the era name, then a
                    // one- or two-digit year, month and day, for example 令和５年１月２日. A Western year
                    // such as ２０２３年１月２日 fails because it has no era name.
                    blItem = new BlItem("【審判請求日】", "^([亜-熙]+)[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}年[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}月[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}日$");
                    blItem.m_法域 = "特許（審判）";
                    blItem.ガイド = "和暦で記載してください。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【出願番号】", "^(特願)[０-９0-9]{4}[－-][\u3000 \\t\\u00A0]{0,5}[０-９0-9]{1,6}$");
                    blItem.m_法域 = "特許（審判）";
                    blItem.ガイド = "出願番号の形式が不正です。";
                    blItemList.Add(blItem);
                    blItemList2.Add(blItemList);
                    //意匠
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    // Design numbers start with 意願 instead of 特願; apart from that the pattern is
                    // the same as the patent one.
                    blItem = new BlItem("【出願番号】", "^(意願)[０-９0-9]{4}[－-][\u3000 \\t\\u00A0]{0,5}[０-９0-9]{1,6}$");
                    blItem.ガイド = "出願番号の形式が不正です。";
                    blItem.m_法域 = "意匠";
                    blItemList.Add(blItem);
                    blItemList2.Add(blItemList);
                    //【審判番号】
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【審判番号】", "^不服[０-９0-9]{4}[－-][\u3000 \\t\\u00A0]{0,5}[０-９0-9]{1,6}$");
                    // 意匠（審判） is on CheckItemsDetail's online lookup list, as is the plain 意匠
                    // category.
                    blItem.m_法域 = "意匠（審判）";
                    blItem.ガイド = "審判番号の形式が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【出願番号】", "^(意願)[０-９0-9]{4}[－-][\u3000 \\t\\u00A0]{0,5}[０-９0-9]{1,6}$");
                    blItem.m_法域 = "意匠（審判）";
                    blItem.ガイド = "出願番号の形式が不正です。";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    //【審判請求日】
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【審判請求日】", "^([亜-熙]+)[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}年[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}月[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}日$");
                    blItem.m_法域 = "意匠（審判）";
                    blItem.ガイド = "和暦で記載してください。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【出願番号】", "^(意願)[０-９0-9]{4}[－-][\u3000 \\t\\u00A0]{0,5}[０-９0-9]{1,6}$");
                    blItem.m_法域 = "意匠（審判）";
                    blItem.ガイド = "出願番号の形式が不正です。";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    //実用新案
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【出願番号】", "^(実願)[０-９0-9]{4}[－-][\u3000 \\t\\u00A0]{0,5}[０-９0-9]{1,6}$");
                    // Utility-model categories are not on CheckItemsDetail's lookup list, so an
                    // application number bound in this alternative gets no online result comment.
                    blItem.m_法域 = "実用新案";
                    blItem.ガイド = "出願番号の形式が不正です。";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    //【審判番号】
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【審判番号】", "^不服[０-９0-9]{4}[－-][\u3000 \\t\\u00A0]{0,5}[０-９0-9]{1,6}$");
                    blItem.m_法域 = "実用新案（審判）";
                    blItem.ガイド = "審判番号の形式が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【出願番号】", "^(実願)[０-９0-9]{4}[－-][\u3000 \\t\\u00A0]{0,5}[０-９0-9]{1,6}$");
                    blItem.m_法域 = "実用新案（審判）";
                    blItem.ガイド = "出願番号の形式が不正です。";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    //実用新案
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【審判請求日】", "^([亜-熙]+)[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}年[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}月[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}日$");
                    blItem.m_法域 = "実用新案（審判）";
                    blItem.ガイド = "和暦で記載してください。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【出願番号】", "^(実願)[０-９0-9]{4}[－-][\u3000 \\t\\u00A0]{0,5}[０-９0-9]{1,6}$");
                    blItem.m_法域 = "実用新案（審判）";
                    blItem.ガイド = "出願番号の形式が不正です。";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    break;
                // Two alternatives. The first has the application number followed by a fixed trial
                // type. The second has a trial number followed by the application number.
                case "【審判事件の表示】":
                    //特願
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【出願番号】", "^(特願)[０-９0-9]{4}[－-][\u3000 \\t\\u00A0]{0,5}[０-９0-9]{1,6}$");
                    blItem.m_法域 = "特許（審判）";
                    blItem.ガイド = "出願番号の形式が不正です。";
                    blItemList.Add(blItem);

                    // The trial type must read exactly 拒絶査定不服審判事件.
                    blItem = new BlItem("【審判の種別】", "^拒絶査定不服審判事件$");
                    blItem.ガイド = "拒絶査定不服審判事件と記載してください。";
                    blItemList.Add(blItem);
                    blItemList2.Add(blItemList);
                    //【審判番号】
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【審判番号】", "^(不服)[０-９0-9]{4}[－-][\u3000 \\t\\u00A0]{0,5}[０-９0-9]{1,6}$");
                    blItem.ガイド = "拒絶査定不服審判事件と記載してください。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【出願番号】", "^(特願)[０-９0-9]{4}[－-][\u3000 \\t\\u00A0]{0,5}[０-９0-9]{1,6}$");
                    blItem.m_法域 = "特許（審判）";
                    blItem.ガイド = "出願番号の形式が不正です。";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    break;
                // Three alternatives, told apart by their number item: a 特願 number, a 実願 number,
                // or an international number with its division.
                case "【出願の表示】":
                    //特許
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【出願番号】", "^(特願)[０-９0-9]{4}[－-][\u3000 \\t\\u00A0]{0,5}[０-９0-9]{1,6}$");
                    blItem.m_法域 = "特許";
                    blItem.ガイド = "出願番号の形式が不正です。";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    //実用新案
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【出願番号】", "^(実願)[０-９0-9]{4}[－-][\u3000 \\t\\u00A0]{0,5}[０-９0-9]{1,6}$");
                    blItem.m_法域 = "実用新案";
                    blItem.ガイド = "出願番号の形式が不正です。";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    //国際出願
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【国際出願番号】", "^(PCT|ＰＣＴ)[/／][Ａ-ＺA-Z]{2}[０-９0-9]{4}[/／][０-９0-9]{6}$");
                    blItem.m_法域 = "PCT";
                    blItem.ガイド = "国際出願番号の形式が不正です。";
                    blItem.パターン2 = @"^[\S\s]+$";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【出願の区分】", "^(特許|実用新案登録)$");
                    blItem.ガイド = "出願の区分が不正です。";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    break;
                // Four alternatives. The last two are both design applications: one carries a
                // filing date and the other an amendment-submission date.
                case "【原出願の表示】":
                    //特許
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    // Also accepts the written form, for example 平成３０年特許願第１２３４５号.
                    blItem = new BlItem("【出願番号】", "^((特願)[０-９0-9]{4}[－-][\u3000 \\t\\u00A0]{0,5}[０-９0-9]{1,6}|平成[０-９0-9]+年(特許|実用新案登録|意匠登録|商標登録)願第[０-９0-9]+号)$");//特願２０１８－４３３１９８
                    blItem.m_法域 = "特許";
                    blItem.ガイド = "出願番号の形式が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【出願日】", "^([亜-熙]+)[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}年[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}月[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}日$");
                    blItem.ガイド = "和暦で記載してください。";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    //実用新案
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    // The written alternative accepts any of the four application kinds, whatever
                    // kind this layout is for, but only under the 平成 era. A written form under
                    // another era fails.
                    blItem = new BlItem("【出願番号】", "^((実願)[０-９0-9]{4}[－-][\u3000 \\t\\u00A0]{0,5}[０-９0-9]{1,6}|平成[０-９0-9]+年(特許|実用新案登録|意匠登録|商標登録)願第[０-９0-9]+号)$");
                    blItem.m_法域 = "実用新案";
                    blItem.ガイド = "出願番号の形式が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【出願日】", "^([亜-熙]+)[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}年[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}月[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}日$");
                    blItem.ガイド = "和暦で記載してください。";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    //意匠
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【出願番号】", "^((意願)[０-９0-9]{4}[－-][\u3000 \\t\\u00A0]{0,5}[０-９0-9]{1,6}|平成[０-９0-9]+年(特許|実用新案登録|意匠登録|商標登録)願第[０-９0-9]+号)$");
                    blItem.m_法域 = "意匠";
                    blItem.ガイド = "出願番号の形式が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【出願日】", "^([亜-熙]+)[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}年[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}月[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}日$");
                    blItem.ガイド = "和暦で記載してください。";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    //意匠
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【出願番号】", "^((意願)[０-９0-9]{4}[－-][\u3000 \\t\\u00A0]{0,5}[０-９0-9]{1,6}|平成[０-９0-9]+年(特許|実用新案登録|意匠登録|商標登録)願第[０-９0-9]+号)$");
                    blItem.m_法域 = "意匠";
                    blItem.ガイド = "出願番号の形式が不正です。";
                    blItemList.Add(blItem);

                    // 【手続補正書提出日】 in place of 【出願日】 is what separates this design alternative from
                    // the previous one when layouts are scored.
                    blItem = new BlItem("【手続補正書提出日】", "^([亜-熙]+)[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}年[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}月[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}日$");
                    blItem.ガイド = "和暦で記載してください。";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    break;
                // Two alternatives, patent or utility model, each with a number in the 特願 or 実願
                // form and an era date.
                case "【先の出願の表示】":
                    //特許
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【出願番号】", "^(特願)[０-９0-9]{4}[－-][\u3000 \\t\\u00A0]{0,5}[０-９0-9]{1,6}$");
                    blItem.m_法域 = "特許";
                    blItem.ガイド = "出願番号の形式が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【出願日】", "^([亜-熙]+)[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}年[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}月[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}日$");
                    blItem.ガイド = "和暦で記載してください。";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    //実用新案
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【出願番号】", "^(実願)[０-９0-9]{4}[－-][\u3000 \\t\\u00A0]{0,5}[０-９0-9]{1,6}$");
                    blItem.m_法域 = "実用新案";
                    blItem.ガイド = "出願番号の形式が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【出願日】", "^([亜-熙]+)[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}年[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}月[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}日$");
                    blItem.ガイド = "和暦で記載してください。";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    break;
                // A single layout with four items in a fixed order: registration number,
                // registration date, application number and application date.
                case "【基礎とした実用新案登録及びその実用新案登録出願の表示】":
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItemList.Add(blItem);

                    // For example, 実用新案登録第１２３４５６７号.
                    blItem = new BlItem("【実用新案登録番号】", "^実用新案登録第([０-９0-9]+)号$");
                    blItem.ガイド = "実用新案登録番号の形式が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【登録日】", "^([亜-熙]+)[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}年[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}月[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}日$");
                    blItem.ガイド = "和暦で記載してください。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【出願番号】", "^(実願)[０-９0-9]{4}[－-][\u3000 \\t\\u00A0]{0,5}[０-９0-9]{1,6}$");
                    blItem.m_法域 = "実用新案";
                    blItem.ガイド = "出願番号の形式が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【出願日】", "^([亜-熙]+)[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}年[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}月[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}日$");
                    blItem.ガイド = "和暦で記載してください。";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    break;
                // The heading item carries the registration-number pattern itself. The amendment
                // layouts give the same pattern to a child item, and there it is scored like any
                // other item.
                case "【特許番号】":
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目, "^特許登録第[０-９0-9]+号$");
                    blItem.m_法域 = "特許";
                    blItemList.Add(blItem);

                    // Digits only, full or half width, for example ５ or 12.
                    blItem = new BlItem("【請求項の数】", @"^([０-９0-9]+)$");
                    blItemList.Add(blItem);

                    // [\S\s]+ matches one or more characters of any kind, line breaks included, so
                    // this pattern only requires that some text follows the heading.
                    blItem = new BlItem("【納付年分】", @"^[\S\s]+$");
                    blItemList.Add(blItem);

                    // Digits only; separators fail, so ３，４００ is rejected while ３４００ passes.
                    blItem = new BlItem("【納付金額】", @"^([０-９0-9]+)$");
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    break;
                case "【実用新案登録番号】":
                    blItemList = new List<BlItem>();

                    // Same four items as 【特許番号】, with a utility-model registration pattern and
                    // category.
                    blItem = new BlItem(a主項目, "^実用新案登録第[０-９0-9]+号$");
                    blItem.m_法域 = "実用新案";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【請求項の数】", @"^([０-９0-9]+)$");
                    blItemList.Add(blItem);

                    blItem = new BlItem("【納付年分】", @"^[\S\s]+$");
                    blItemList.Add(blItem);

                    blItem = new BlItem("【納付金額】", @"^([０-９0-9]+)$");
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    break;

                // A single layout: the heading with an empty content pattern, then an address and
                // a name that must each hold some text.
                case "【発明者】":
                case "【考案者】":
                case "【意匠の創作をした者】":

                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目, "");
                    blItemList.Add(blItem);

                    blItem = new BlItem("【住所又は居所】", @"^[\S\s]+$");
                    blItemList.Add(blItem);

                    blItem = new BlItem("【氏名】", @"^[\S\s]+$");
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    break;
                case "【特許出願人】":
                case "【意匠登録出願人】":
                case "【実用新案権者】":
                case "【特許権者】":
                case "【実用新案登録出願人】":
                    // Payment documents use a shorter layout without 持分, 識別番号 or address. Every
                    // other document name, including null, gets the two default layouts.
                    switch (m_書類名)
                    {
                        case "特許料納付書":
                        case "特許料納付書（設定補充）":
                        case "特許料納付書（補充）":
                        case "実用新案登録料納付書":
                        case "実用新案登録料納付書（補充）":
                            blItemList = new List<BlItem>();

                            blItem = new BlItem(a主項目);
                            blItem.ガイド = "";
                            blItemList.Add(blItem);

                            // The payment layout begins with the name and has no 【識別番号】 item, so
                            // the identification-number checks in CheckItemsDetail find no number
                            // in these documents.
                            blItem = new BlItem("【氏名又は名称】", @"^[\S\s]+$");
                            blItemList.Add(blItem);

                            blItem = new BlItem("【氏名又は名称原語表記】", @"^[\S\s]+$", false);
                            blItemList.Add(blItem);

                            blItem = new BlItem("【国籍】", @"^[\S\s]+$", false);
                            blItemList.Add(blItem);

                            blItem = new BlItem("【代表者】", @"^[\S\s]+$", false);
                            blItemList.Add(blItem);

                            blItem = new BlItem("【連絡先】", @"^[\S\s]+$", false);
                            blItemList.Add(blItem);

                            // Full- or half-width digits, hyphens, dashes and full-width
                            // parentheses. （０３）１２３４－５６７８ passes; a number containing spaces or
                            // half-width parentheses fails.
                            blItem = new BlItem("【電話番号】", "^[０-９－―－（）0-9-]+$", false);
                            blItem.ガイド = "電話番号が不正です。";
                            blItemList.Add(blItem);

                            blItem = new BlItem("【ファクシミリ番号】", "^[０-９－―－（）0-9-]+$", false);
                            blItem.ガイド = "ファクシミリ番号が不正です。";
                            blItemList.Add(blItem);

                            blItemList2.Add(blItemList);
                            break;
                        default:
                            blItemList = new List<BlItem>();

                            blItem = new BlItem(a主項目);
                            blItem.ガイド = "";
                            blItemList.Add(blItem);

                            // A share is written as a fraction such as １／２.
                            blItem = new BlItem("【持分】", @"^[０-９0-9]+[/／][０-９0-9]+$", false);
                            blItem.ガイド = "持ち分は分数として記載してください。";
                            blItemList.Add(blItem);

                            // Exactly nine digits. Unlike the list for 【出願人】 and the other roles
                            // below, 省略 is not accepted here.
                            blItem = new BlItem("【識別番号】", "^[０-９0-9]{9}$");
                            blItem.ガイド = "識別番号は数字９桁で記載してください。";
                            blItemList.Add(blItem);

                            blItem = new BlItem("【住所又は居所】", @"^[\S\s]+$", false);
                            blItemList.Add(blItem);

                            blItem = new BlItem("【氏名又は名称】", @"^[\S\s]+$");
                            blItemList.Add(blItem);

                            blItem = new BlItem("【氏名又は名称原語表記】", @"^[\S\s]+$", false);
                            blItemList.Add(blItem);

                            blItem = new BlItem("【国籍】", @"^[\S\s]+$", false);
                            blItemList.Add(blItem);

                            blItem = new BlItem("【代表者】", @"^[\S\s]+$", false);
                            blItemList.Add(blItem);

                            blItem = new BlItem("【連絡先】", @"^[\S\s]+$", false);
                            blItemList.Add(blItem);

                            blItem = new BlItem("【電話番号】", "^[０-９－―－（）0-9-]+$", false);
                            blItem.ガイド = "電話番号が不正です。";
                            blItemList.Add(blItem);

                            blItem = new BlItem("【ファクシミリ番号】", "^[０-９－―－（）0-9-]+$", false);
                            blItem.ガイド = "ファクシミリ番号が不正です。";
                            blItemList.Add(blItem);

                            blItemList2.Add(blItemList);

                            // Same items as the layout above, except that 【識別番号】 is passed false
                            // and 【住所又は居所】 is not. Scoring can therefore pick whichever layout
                            // fits the entry.
                            blItemList = new List<BlItem>();

                            blItem = new BlItem(a主項目);
                            blItem.ガイド = "";
                            blItemList.Add(blItem);

                            blItem = new BlItem("【持分】", @"^[０-９0-9]+[/／][０-９0-9]+$", false);
                            blItem.ガイド = "持ち分は分数として記載してください。";
                            blItemList.Add(blItem);

                            blItem = new BlItem("【識別番号】", "^[０-９0-9]{9}$", false);
                            blItem.ガイド = "識別番号は数字９桁で記載してください。";
                            blItemList.Add(blItem);

                            blItem = new BlItem("【住所又は居所】", @"^[\S\s]+$");
                            blItemList.Add(blItem);

                            blItem = new BlItem("【氏名又は名称】", @"^[\S\s]+$");
                            blItemList.Add(blItem);

                            blItem = new BlItem("【氏名又は名称原語表記】", @"^[\S\s]+$", false);
                            blItemList.Add(blItem);

                            blItem = new BlItem("【国籍】", @"^[\S\s]+$", false);
                            blItemList.Add(blItem);

                            blItem = new BlItem("【代表者】", @"^[\S\s]+$", false);
                            blItemList.Add(blItem);

                            blItem = new BlItem("【連絡先】", @"^[\S\s]+$", false);
                            blItemList.Add(blItem);

                            blItem = new BlItem("【電話番号】", "^[０-９－―－（）0-9-]+$", false);
                            blItem.ガイド = "電話番号が不正です。";
                            blItemList.Add(blItem);

                            blItem = new BlItem("【ファクシミリ番号】", "^[０-９－―－（）0-9-]+$", false);
                            blItem.ガイド = "ファクシミリ番号が不正です。";
                            blItemList.Add(blItem);

                            blItemList2.Add(blItemList);
                            break;
                    }

                    break;
                case "【審判請求人】":
                case "【返還請求人】":
                case "【補正をする者】":
                case "【上申をする者】":
                case "【弁明をする者】":
                case "【手続をした者】":
                case "【補足をする者】":
                case "【出願人】":
                case "【請求人】":
                case "【譲渡人】":
                case "【提出者】":
                case "【届出者】":
                case "【承継人】":
                case "【納付者】":

                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【持分】", @"^[０-９0-9]+[/／][０-９0-9]+$", false);
                    blItem.ガイド = "持ち分は分数として記載してください。";
                    blItemList.Add(blItem);

                    // Nine digits, or the word 省略.
                    blItem = new BlItem("【識別番号】", "^([０-９0-9]{9}|省略)$");
                    blItem.ガイド = "識別番号は数字９桁で記載してください。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【住所又は居所】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItem = new BlItem("【氏名又は名称】", @"^[\S\s]+$");
                    blItemList.Add(blItem);

                    blItem = new BlItem("【氏名又は名称原語表記】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItem = new BlItem("【国籍】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItem = new BlItem("【代表者】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItem = new BlItem("【連絡先】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItem = new BlItem("【電話番号】", "^[０-９－―－（）0-9-]+$", false);
                    blItem.ガイド = "電話番号が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【ファクシミリ番号】", "^[０-９－―－（）0-9-]+$", false);
                    blItem.ガイド = "ファクシミリ番号が不正です。";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);

                    // The second layout reverses the first as in the applicant pair: 【識別番号】 is
                    // passed false and 【住所又は居所】 is not, so an entry without an identification
                    // number can still score well.
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【持分】", @"^[０-９0-9]+[/／][０-９0-9]+$", false);
                    blItem.ガイド = "持ち分は分数として記載してください。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【識別番号】", "^([０-９0-9]{9}|省略)$", false);
                    blItem.ガイド = "識別番号は数字９桁で記載してください。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【住所又は居所】", @"^[\S\s]+$");
                    blItemList.Add(blItem);

                    blItem = new BlItem("【氏名又は名称】", @"^[\S\s]+$");
                    blItemList.Add(blItem);

                    blItem = new BlItem("【氏名又は名称原語表記】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItem = new BlItem("【国籍】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItem = new BlItem("【代表者】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItem = new BlItem("【連絡先】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItem = new BlItem("【電話番号】", "^[０-９－―－（）0-9-]+$", false);
                    blItem.ガイド = "電話番号が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【ファクシミリ番号】", "^[０-９－―－（）0-9-]+$", false);
                    blItem.ガイド = "ファクシミリ番号が不正です。";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    break;
                case "【選任した代理人】":
                case "【辞任した代理人】":
                case "【承継人代理人】":
                case "【譲渡人代理人】":
                case "【選任した復代理人】":
                case "【受任した復代理人】":
                case "【辞任した復代理人】":
                case "【代理人】":
                case "【代理権の消滅した代理人】":
                case "【代理権を変更した代理人】":
                case "【援用を制限した代理人】":
                case "【代理権の消滅した復代理人】":
                case "【代理権を変更した復代理人】":

                    // Six layouts: plain, after a 【弁理士】 line, and after a 【弁護士】 line. Each comes
                    // in two forms that differ in whether 【識別番号】 is passed false.
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    // Agent numbers must be exactly nine digits; unlike the applicant roles, 省略 is
                    // not accepted.
                    blItem = new BlItem("【識別番号】", "^[０-９0-9]{9}$");
                    blItem.ガイド = "識別番号は数字９桁で記載してください。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【氏名又は名称】", @"^[\S\s]+$");
                    blItemList.Add(blItem);

                    // In the agent layouts the name comes before the address, the reverse of the
                    // applicant layouts.
                    blItem = new BlItem("【住所又は居所】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItem = new BlItem("【代表者】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItem = new BlItem("【電話番号】", "^[０-９－―－（）0-9-]+$", false);
                    blItem.ガイド = "電話番号が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【ファクシミリ番号】", "^[０-９－―－（）0-9-]+$", false);
                    blItem.ガイド = "ファクシミリ番号が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【連絡先】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);

                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【識別番号】", "^[０-９0-9]{9}$", false);
                    blItem.ガイド = "識別番号は数字９桁で記載してください。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【氏名又は名称】", @"^[\S\s]+$");
                    blItemList.Add(blItem);

                    blItem = new BlItem("【住所又は居所】", @"^[\S\s]+$");
                    blItemList.Add(blItem);

                    blItem = new BlItem("【代表者】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItem = new BlItem("【電話番号】", "^[０-９－―－（）0-9-]+$", false);
                    blItem.ガイド = "電話番号が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【ファクシミリ番号】", "^[０-９－―－（）0-9-]+$", false);
                    blItem.ガイド = "ファクシミリ番号が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【連絡先】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);

                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【識別番号】", "^[０-９0-9]{9}$");
                    blItem.ガイド = "識別番号は数字９桁で記載してください。";
                    blItemList.Add(blItem);

                    // A bare 【弁理士】 line between the number and the name. This layout has no 【代表者】
                    // item, unlike the plain one.
                    blItem = new BlItem("【弁理士】");
                    blItemList.Add(blItem);

                    blItem = new BlItem("【氏名又は名称】", @"^[\S\s]+$");
                    blItemList.Add(blItem);

                    blItem = new BlItem("【住所又は居所】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItem = new BlItem("【電話番号】", "^[０-９－―－（）0-9-]+$", false);
                    blItem.ガイド = "電話番号が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【ファクシミリ番号】", "^[０-９－―－（）0-9-]+$", false);
                    blItem.ガイド = "ファクシミリ番号が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【連絡先】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);

                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【識別番号】", "^[０-９0-9]{9}$", false);
                    blItem.ガイド = "識別番号は数字９桁で記載してください。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【弁理士】");
                    blItemList.Add(blItem);

                    blItem = new BlItem("【氏名又は名称】", @"^[\S\s]+$");
                    blItemList.Add(blItem);

                    blItem = new BlItem("【住所又は居所】", @"^[\S\s]+$");
                    blItemList.Add(blItem);

                    blItem = new BlItem("【電話番号】", "^[０-９－―－（）0-9-]+$", false);
                    blItem.ガイド = "電話番号が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【ファクシミリ番号】", "^[０-９－―－（）0-9-]+$", false);
                    blItem.ガイド = "ファクシミリ番号が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【連絡先】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);

                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【識別番号】", "^[０-９0-9]{9}$");
                    blItem.ガイド = "識別番号は数字９桁で記載してください。";
                    blItemList.Add(blItem);

                    // Same as the 【弁理士】 pair, with 【弁護士】 in its place.
                    blItem = new BlItem("【弁護士】");
                    blItemList.Add(blItem);

                    blItem = new BlItem("【氏名又は名称】", @"^[\S\s]+$");
                    blItemList.Add(blItem);

                    blItem = new BlItem("【住所又は居所】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItem = new BlItem("【電話番号】", "^[０-９－―－（）0-9-]+$", false);
                    blItem.ガイド = "電話番号が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【ファクシミリ番号】", "^[０-９－―－（）0-9-]+$", false);
                    blItem.ガイド = "ファクシミリ番号が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【連絡先】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);

                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【識別番号】", "^[０-９0-9]{9}$", false);
                    blItem.ガイド = "識別番号は数字９桁で記載してください。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【弁護士】");
                    blItemList.Add(blItem);

                    blItem = new BlItem("【氏名又は名称】", @"^[\S\s]+$");
                    blItemList.Add(blItem);

                    // Unlike the 【弁理士】 pair, both 【弁護士】 layouts pass false for 【住所又は居所】; the two
                    // differ only in 【識別番号】.
                    blItem = new BlItem("【住所又は居所】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItem = new BlItem("【電話番号】", "^[０-９－―－（）0-9-]+$", false);
                    blItem.ガイド = "電話番号が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【ファクシミリ番号】", "^[０-９－―－（）0-9-]+$", false);
                    blItem.ガイド = "ファクシミリ番号が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【連絡先】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    break;
                // The only agent role with 【代理関係の特記事項】, and only in its plain layout.
                case "【受任した代理人】":
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    // All three layouts for this role give 【識別番号】 without false, so there is no
                    // variant in which it is passed false.
                    blItem = new BlItem("【識別番号】", "^[０-９0-9]{9}$");
                    blItem.ガイド = "識別番号は数字９桁で記載してください。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【氏名又は名称】", @"^[\S\s]+$");
                    blItemList.Add(blItem);

                    blItem = new BlItem("【住所又は居所】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItem = new BlItem("【代表者】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItem = new BlItem("【代理関係の特記事項】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItem = new BlItem("【電話番号】", "^[０-９－―－（）0-9-]+$", false);
                    blItem.ガイド = "電話番号が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【ファクシミリ番号】", "^[０-９－―－（）0-9-]+$", false);
                    blItem.ガイド = "ファクシミリ番号が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【連絡先】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);

                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【識別番号】", "^[０-９0-9]{9}$");
                    blItem.ガイド = "識別番号は数字９桁で記載してください。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【弁理士】");
                    blItemList.Add(blItem);

                    blItem = new BlItem("【氏名又は名称】", @"^[\S\s]+$");
                    blItemList.Add(blItem);

                    blItem = new BlItem("【住所又は居所】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItem = new BlItem("【電話番号】", "^[０-９－―－（）0-9-]+$", false);
                    blItem.ガイド = "電話番号が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【ファクシミリ番号】", "^[０-９－―－（）0-9-]+$", false);
                    blItem.ガイド = "ファクシミリ番号が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【連絡先】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);

                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【識別番号】", "^[０-９0-9]{9}$");
                    blItem.ガイド = "識別番号は数字９桁で記載してください。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【弁護士】");
                    blItemList.Add(blItem);

                    blItem = new BlItem("【氏名又は名称】", @"^[\S\s]+$");
                    blItemList.Add(blItem);

                    blItem = new BlItem("【住所又は居所】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItem = new BlItem("【電話番号】", "^[０-９－―－（）0-9-]+$", false);
                    blItem.ガイド = "電話番号が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【ファクシミリ番号】", "^[０-９－―－（）0-9-]+$", false);
                    blItem.ガイド = "ファクシミリ番号が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【連絡先】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    break;
                // Every item here sets パターン2, so continuation paragraphs under any of them are
                // checked as well.
                case "【変更の内容】":
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItem.パターン2 = @"^[\S\s]+$";
                    blItemList.Add(blItem);

                    // Items follow the form's order: what is changed, the old content (passed
                    // false), then the new content.
                    blItem = new BlItem("【変更に係る事項】", @"^[\S\s]+$");
                    blItem.パターン2 = @"^[\S\s]+$";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【変更前の内容】", @"^[\S\s]+$", false);
                    blItem.パターン2 = @"^[\S\s]+$";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【変更後の内容】", @"^[\S\s]+$");
                    blItem.パターン2 = @"^[\S\s]+$";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    break;
                // Dates here must be 和暦, while 【パリ条約による優先権等の主張】 requires the Western form. The
                // number is free text, not a 特願 pattern.
                case "【最初の出願の表示】":
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    // Country or region name, any text.
                    blItem = new BlItem("【国・地域名】", @"^[\S\s]+$");
                    blItemList.Add(blItem);

                    blItem = new BlItem("【出願日】", "^([亜-熙]+)[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}年[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}月[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}日$");
                    blItem.ガイド = "和暦で記載してください。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【出願番号】", @"^[\S\s]+$");
                    blItemList.Add(blItem);

                    blItem = new BlItem("【出願の区分】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItem = new BlItem("【アクセスコード】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItem = new BlItem("【優先権証明書提供国（機関）】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    break;
                case "【パリ条約による優先権等の主張】":
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【国・地域名】", @"^[\S\s]+$");
                    blItemList.Add(blItem);

                    // Western-calendar date, for example ２０２２年３月４日.
                    blItem = new BlItem("【出願日】", "^[０-９0-9]+年[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}月[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}日$");
                    blItem.ガイド = "西暦で記載してください。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【出願番号】", @"^[\S\s]+$");
                    blItemList.Add(blItem);

                    blItem = new BlItem("【出願の区分】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItem = new BlItem("【アクセスコード】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItem = new BlItem("【優先権証明書提供国（機関）】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    break;
                // Three layouts: ledger or transfer number with an amount, a payment number, or
                // designated advance payment with an amount.
                case "【手数料補正】":
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【補正対象書類名】", "^[\\S\\s]+$", false);
                    blItemList.Add(blItem);

                    // Ledger number, digits only, for example １２３４５６.
                    blItem = new BlItem("【予納台帳番号】", "^[０-９0-9]+$", false);
                    blItem.ガイド = "予納台帳番号が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【振替番号】", "^[０-９0-9]+$", false);
                    blItem.ガイド = "振替番号が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【納付金額】", "^[０-９0-9]+$", false);
                    blItem.ガイド = "納付金額は数字で記載してください。";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);

                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【補正対象書類名】", "^[\\S\\s]+$", false);
                    blItemList.Add(blItem);

                    // Four groups of four digits joined by hyphens, for example
                    // １２３４－５６７８－９０１２－３４５６.
                    blItem = new BlItem("【納付番号】", "^([０-９0-9]{4}[－-]){3}[０-９0-9]{4}$");
                    blItem.ガイド = "納付番号が不正です。";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);

                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【補正対象書類名】", "^[\\S\\s]+$", false);
                    blItemList.Add(blItem);

                    // A bare 【指定立替納付】 heading marks the third alternative; the amount follows as
                    // its own item.
                    blItem = new BlItem("【指定立替納付】");
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【納付金額】", "^[０-９0-9]+$");
                    blItem.ガイド = "納付金額が不正です。";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    break;
                // Five alternatives, one per payment method; ties go to the ledger layout listed
                // first.
                case "【手数料の表示】":
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【予納台帳番号】", "^[０-９0-9]+$", false);
                    blItem.ガイド = "予納台帳番号が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【納付金額】", "^[０-９0-9]+$", false);
                    blItem.ガイド = "納付金額は数字で記載してください。";
                    blItemList.Add(blItem);
                    blItemList2.Add(blItemList);

                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    // Any run of digits and hyphens; looser than the payment number in 【手数料補正】.
                    blItem = new BlItem("【納付番号】", "^[０-９0-9－-]+$", false);
                    blItem.ガイド = "納付番号が不正です。";
                    blItemList.Add(blItem);
                    blItemList2.Add(blItemList);

                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【振替番号】", "^[０-９0-9]+$", false);
                    blItem.ガイド = "振替番号が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【納付金額】", "^[０-９0-9]+$", false);
                    blItem.ガイド = "納付金額が不正です。";
                    blItemList.Add(blItem);
                    blItemList2.Add(blItemList);

                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【指定立替納付】", "", false);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【納付金額】", "^[０-９0-9]+$", false);
                    blItem.ガイド = "納付金額が不正です。";
                    blItemList.Add(blItem);
                    blItemList2.Add(blItemList);

                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    // Payment slip number, digits only. This alternative has no amount item.
                    blItem = new BlItem("【納付書番号】", "^[０-９0-9]+$", false);
                    blItem.ガイド = "納付書番号が不正です。";
                    blItemList.Add(blItem);
                    blItemList2.Add(blItemList);
                    break;
                // Six alternatives, as for 【手数料の表示】 but with 【補充金額】 variants added.
                case "【特許料の表示】":
                case "【登録料の表示】":
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【予納台帳番号】", "^[０-９0-9]+$", false);
                    blItem.ガイド = "予納台帳番号が不正です。";
                    blItemList.Add(blItem);

                    // For the ledger and designated-advance methods there are separate
                    // alternatives with 【補充金額】 and with 【納付金額】, so either amount heading can be
                    // scored as a match.
                    blItem = new BlItem("【補充金額】", "^[０-９0-9]+$", false);
                    blItem.ガイド = "補充金額は数字で記載してください。";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);

                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【予納台帳番号】", "^[０-９0-9]+$", false);
                    blItem.ガイド = "予納台帳番号が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【納付金額】", "^[０-９0-9]+$", false);
                    blItem.ガイド = "納付金額は数字で記載してください。";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);

                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【納付番号】", "^[０-９0-9－-]+$", false);
                    blItem.ガイド = "納付番号が不正です。";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);

                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【振替番号】", "^[０-９0-9]+$", false);
                    blItem.ガイド = "振替番号が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【納付金額】", "^[０-９0-9]+$", false);
                    blItem.ガイド = "納付金額が不正です。";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);

                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【指定立替納付】", "", false);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【補充金額】", "^[０-９0-9]+$", false);
                    blItem.ガイド = "補充金額が不正です。";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);

                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【指定立替納付】", "", false);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【納付金額】", "^[０-９0-9]+$", false);
                    blItem.ガイド = "納付金額が不正です。";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);

                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【納付書番号】", "^[０-９0-9]+$", false);
                    blItem.ガイド = "納付書番号が不正です。";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);

                    break;
                // The first alternative includes 【物件名】 lines. The second has none, for a list made
                // only of power-of-attorney numbers or references.
                case "【提出物件の目録】":
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【物件名】", @"^[\S]+[\s]+([０-９0-9]+)$");
                    // Repeatable, so each of several 【物件名】 lines can bind an item of its own.
                    blItem.重複可 = true;
                    blItemList.Add(blItem);

                    blItem = new BlItem("【包括委任状番号】", "^[０-９0-9]+$", false);
                    blItemList.Add(blItem);

                    blItem = new BlItem("【援用の表示】", @"^[\S\s]+$", false);
                    blItem.重複可 = true;
                    blItemList.Add(blItem);

                    blItem = new BlItem("【提出物件の特記事項】", @"^[\S\s]+$", false);
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);

                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【包括委任状番号】", "^[０-９0-9]+$", false);
                    blItemList.Add(blItem);

                    blItem = new BlItem("【援用の表示】", @"^[\S\s]+$", false);
                    blItem.重複可 = true;
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);

                    break;

                // A single layout: the name of the document to be refunded and its submission date
                // in 和暦.
                case "【返還請求対象書類】":

                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItemList.Add(blItem);

                    blItem = new BlItem("【書類名】", @"^[\S\s]+$");
                    blItemList.Add(blItem);

                    blItem = new BlItem("【提出日】", "^([亜-熙]+)[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}年[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}月[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}日$");
                    blItem.ガイド = "和暦で記載してください。";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    break;

                // Every bank detail must hold text, and each also checks its continuation lines
                // through パターン2.
                case "【返還金振込先】":
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItemList.Add(blItem);

                    blItem = new BlItem("【金融機関名】", @"^[\S\s]+$");
                    blItem.パターン2 = @"^[\S\s]+$";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【口座種別】", @"^[\S\s]+$");
                    blItem.パターン2 = @"^[\S\s]+$";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【口座番号】", @"^[\S\s]+$");
                    blItem.パターン2 = @"^[\S\s]+$";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【フリガナ】", @"^[\S\s]+$");
                    blItem.パターン2 = @"^[\S\s]+$";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【口座名義人】", @"^[\S\s]+$");
                    blItem.パターン2 = @"^[\S\s]+$";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    break;
                // Ledger number and added amount, both digits only.
                case "【返還の表示】":
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItemList.Add(blItem);

                    blItem = new BlItem("【予納台帳番号】", "^[０-９0-9]+$");
                    blItemList.Add(blItem);

                    blItem = new BlItem("【加算金額】", "^[０-９0-9]+$");
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    break;
                case "【先の出願に基づく優先権主張】":
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    // Accepts either a patent or a utility-model number, with no category set.
                    // This heading is not among CheckItemsDetail's cases, so the number is not
                    // looked up online.
                    blItem = new BlItem("【出願番号】", "^(特願|実願)[０-９0-9]{4}[－-][\u3000 \\t\\u00A0]{0,5}[０-９0-9]{1,6}$");
                    blItem.ガイド = "出願番号の形式が不正です。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【出願日】", "^([亜-熙]+)[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}年[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}月[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}日$");
                    blItem.ガイド = "和暦で記載してください。";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    break;
                // Description sections. Each may hold repeated numbered paragraphs, formulas,
                // chemical formulas and tables, seeded with the running counters so numbering
                // continues from earlier sections.
                case "【発明の効果】":
                case "【考案の効果】":
                case "【受託番号】":
                case "【技術分野】":
                case "【背景技術】":
                case "【実施例】":
                case "【配列表】":
                case "【産業上の利用可能性】":
                case "【配列表フリーテキスト】":
                case "【課題を解決するための手段】":
                case "【発明を実施するための形態】":
                case "【考案を実施するための形態】":
                case "【発明が解決しようとする課題】":
                case "【考案が解決しようとする課題】":
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.段落必須 = true;
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    // Heading of a numbered paragraph, for example 【０００１】, with exactly four
                    // digits.
                    blItem = new BlItem("【([０-９0-9]{4})】");
                    blItem.項目名 = "段落番号";
                    // Starting value for the sequence test that CheckItem runs through
                    // CompareAndRefreshItemNumber.
                    blItem.項目番号 = m_段落番号;
                    blItem.重複可 = true;
                    blItem.パターン2 = @"^[\S\s]+$";
                    blItemList.Add(blItem);

                    // Formula, chemical-formula and table headings are passed false and take any
                    // number of digits, for example 【数１２】, unlike the four-digit paragraph
                    // headings.
                    blItem = new BlItem("【数([０-９0-9]+)】", "", false);
                    blItem.項目名 = "数式番号";
                    blItem.項目番号 = m_数番号;
                    blItem.重複可 = true;
                    blItem.パターン2 = @"^[\S\s]+$";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【化([０-９0-9]+)】", "", false);
                    blItem.項目名 = "化学式番号";
                    blItem.項目番号 = m_化番号;
                    blItem.重複可 = true;
                    blItem.パターン2 = @"^[\S\s]+$";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【表([０-９0-9]+)】", "", false);
                    blItem.項目名 = "表番号";
                    blItem.項目番号 = m_表番号;
                    blItem.重複可 = true;
                    blItem.パターン2 = @"^[\S\s]+$";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    break;
                // No paragraph-number item here. The heading itself has パターン2, so the text on
                // following lines is checked against it.
                case "【解決手段】":
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.段落必須 = true;
                    blItem.ガイド = "";
                    blItem.パターン2 = @"^[\S\s]+$";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【数([０-９0-9]+)】", "", false);
                    blItem.項目名 = "数式番号";
                    blItem.項目番号 = m_数番号;
                    blItem.重複可 = true;
                    blItem.パターン2 = @"^[\S\s]+$";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【化([０-９0-9]+)】", "", false);
                    blItem.項目名 = "化学式番号";
                    blItem.項目番号 = m_化番号;
                    blItem.重複可 = true;
                    blItem.パターン2 = @"^[\S\s]+$";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【表([０-９0-9]+)】", "", false);
                    blItem.項目名 = "表番号";
                    blItem.項目番号 = m_表番号;
                    blItem.重複可 = true;
                    blItem.パターン2 = @"^[\S\s]+$";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    break;
                // Only repeated paragraph-number headings follow this heading.
                case "【符号の説明】":
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.段落必須 = true;
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【([０-９0-9]{4})】");
                    blItem.項目名 = "段落番号";
                    blItem.項目番号 = m_段落番号;
                    blItem.重複可 = true;
                    blItem.パターン2 = @"^[\S\s]+$";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    break;
                case "【特許文献】":
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.段落必須 = true;
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    // Unlike in the description sections, this paragraph-number item is not
                    // repeatable. Only the first 【ｎｎｎｎ】 here binds; a second one finds no free
                    // item and gets no colour or comment.
                    blItem = new BlItem("【([０-９0-9]{4})】");
                    blItem.項目名 = "段落番号";
                    blItem.項目番号 = m_段落番号;
                    blItemList.Add(blItem);

                    // Citations numbered 【特許文献１】, 【特許文献２】 and so on, after one paragraph-number
                    // heading.
                    blItem = new BlItem("【特許文献([０-９0-9]+)】", @"^[\S\s]+$");
                    blItem.項目名 = "特許文献番号";
                    blItem.重複可 = true;
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    break;
                case "【非特許文献】":
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.段落必須 = true;
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【([０-９0-9]{4})】");
                    blItem.項目名 = "段落番号";
                    blItem.項目番号 = m_段落番号;
                    blItemList.Add(blItem);

                    blItem = new BlItem("【非特許文献([０-９0-9]+)】", @"^[\S\s]+$");
                    blItem.項目名 = "非特許文献番号";
                    blItem.重複可 = true;
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    break;
                case "【図面の簡単な説明】":
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.段落必須 = true;
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【([０-９0-9]{4})】");
                    blItem.項目名 = "段落番号";
                    blItem.項目番号 = m_段落番号;
                    blItemList.Add(blItem);

                    // For example 【図１】, or 【図１Ａ】 with an optional one-letter suffix.
                    blItem = new BlItem("【図([０-９0-9]+)([Ａ-Ｚａ-ｚA-Za-z]?)】", @"^[\S\s]+$");
                    blItem.項目名 = "図面番号";
                    blItem.重複可 = true;
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    break;
                case "【添付物件】":
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    // Both items are repeatable, so pairs of name and content lines may recur.
                    blItem = new BlItem("【物件名】", @"^[\S\s]+$");
                    blItem.重複可 = true;
                    blItemList.Add(blItem);

                    blItem = new BlItem("【内容】", @"^[\S\s]+$");
                    blItem.重複可 = true;
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    break;
                case "【提出した優先権証明書】":
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【国・地域名】", @"^[\S\s]+$");
                    blItemList.Add(blItem);

                    blItem = new BlItem("【出願日】", "^[０-９0-9]+年[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}月[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}日$");
                    blItem.ガイド = "西暦で記載してください。";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【出願番号】", @"^[\S\s]+$");
                    blItemList.Add(blItem);

                    blItem = new BlItem("【優先権証明書に係る付与】", @"^[\S\s]+$");
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    break;
                case "【本意匠の表示】":
                    blItemList = new List<BlItem>();

                    blItem = new BlItem(a主項目);
                    blItem.ガイド = "";
                    blItemList.Add(blItem);

                    blItem = new BlItem("【出願日】", "^([亜-熙]+)[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}年[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}月[\u3000 \\t\\u00A0]*[０-９0-9]{1,2}日提出の意匠登録願(（複数）|) ");
                    blItem.ガイド = "西暦で記載してください。";

                    blItemList.Add(blItem);

                    // Up to ten letters, digits or hyphens, in full or half width.
                    blItem = new BlItem("【整理番号】", "^[Ａ-Ｚａ-ｚ０-９－A-Za-z0-9-]{1,10}$", false);
                    blItem.ガイド = "英数ハイフン１０文字以内で記載してください。";
                    blItemList.Add(blItem);

                    blItemList2.Add(blItemList);
                    break;
                default:
                    // Numbered headings are matched by pattern because they cannot be case labels.
                    // Amendment blocks have two layouts. One is 削除 with no content. The other is
                    // 追加 or 変更 followed by 【補正の内容】 and any of the listed items, most of which open
                    // a nested section.
                    if (CheckItem(a主項目, "【手続補正([０-９0-9]+)】"))
                    {
                        blItemList = new List<BlItem>();
                        // The amendment heading is index 0 in both alternatives; they differ only
                        // in the 【補正方法】 content and in what follows it.
                        blItem = new BlItem(a主項目);
                        blItem.項目名 = "手続補正番号";
                        blItem.ガイド = "";
                        blItemList.Add(blItem);

                        blItem = new BlItem("【補正対象書類名】", @"^[\S\s]+$");
                        blItem.ガイド = "";
                        blItemList.Add(blItem);

                        blItem = new BlItem("【補正対象項目名】", @"^[\S\s]+$");
                        blItem.ガイド = "";
                        blItemList.Add(blItem);

                        // The deletion layout accepts only 削除; the add/change layout below accepts
                        // only 追加 or 変更.
                        blItem = new BlItem("【補正方法】", @"^削除$");
                        blItem.ガイド = "追加・変更・削除の何れかを記載してください。";
                        blItemList.Add(blItem);

                        blItemList2.Add(blItemList);

                        blItemList = new List<BlItem>();
                        blItem = new BlItem(a主項目);
                        blItem.ガイド = "";
                        blItemList.Add(blItem);

                        blItem = new BlItem("【補正対象書類名】", @"^[\S\s]+$");
                        blItem.ガイド = "";
                        blItemList.Add(blItem);

                        blItem = new BlItem("【補正対象項目名】", @"^[\S\s]+$");
                        blItem.ガイド = "";
                        blItemList.Add(blItem);

                        blItem = new BlItem("【補正方法】", @"^(追加|変更)$");
                        blItem.ガイド = "追加・変更の何れかを記載してください。";
                        blItemList.Add(blItem);

                        // A bare 【補正の内容】 heading. CheckItemsDetail checks the paragraph right
                        // after it against the amendment target.
                        blItem = new BlItem("【補正の内容】");
                        blItemList.Add(blItem);

                        // A parent item here, so the amended paragraph body is checked as a nested
                        // section of its own.
                        blItem = new BlItem("【[０-９0-9]{4}】", "", false);
                        blItem.項目名 = "段落番号";
                        blItem.親項目 = true;
                        blItem.パターン2 = @"^[\S\s]+$";
                        blItemList.Add(blItem);

                        blItem = new BlItem("【請求項[０-９0-9]+】", "", false);
                        blItem.項目名 = "請求項番号";
                        blItem.親項目 = true;
                        blItem.パターン2 = @"^[\S\s]+$";
                        blItemList.Add(blItem);

                        // Figure headings are not parent items, so a replaced figure stays in this
                        // section without a nested check. The pattern takes headings such as 【図１Ａ】
                        // or 【図１－２】.
                        blItem = new BlItem("【図[０-９0-9Ａ-Ｚａ-ｚA-Za-z－-]+】", "", false);
                        blItem.項目名 = "図面番号";
                        blItemList.Add(blItem);

                        // Person and agent headings open nested sections and may repeat. Each
                        // nested section builds its layouts from the matching case of this switch.
                        blItem = new BlItem("【発明者】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【考案者】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【出願人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【特許出願人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【上申をする者】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【請求人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【譲渡人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【提出者】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【届出者】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【弁明をする者】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【承継人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【手続をした者】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【補足をする者】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【返還請求人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【特許権者】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【実用新案登録出願人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【実用新案権者】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【代理人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【承継人代理人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【譲渡人代理人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【選任した代理人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【辞任した代理人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【代理権の消滅した代理人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【代理権を変更した代理人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【援用を制限した代理人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【選任した復代理人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【受任した復代理人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【辞任した復代理人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【代理権の消滅した復代理人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【代理権を変更した復代理人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        // Case, application and fee headings open nested sections but are not
                        // repeatable, so only the first of each binds an item here.
                        blItem = new BlItem("【事件の表示】", "", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【審判事件の表示】", "", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【出願の表示】", "", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【原出願の表示】", "", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【先の出願の表示】", "", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【基礎とした実用新案登録及びその実用新案登録出願の表示】", "", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        // Here the registration number is the content pattern of a child item, so
                        // scoring tests it. Being a parent item, it also opens a nested 【特許番号】
                        // section.
                        blItem = new BlItem("【特許番号】", "^特許登録第[０-９0-9]+号$", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【実用新案登録番号】", "^実用新案登録第[０-９0-9]+号$", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【変更の内容】", "", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【最初の出願の表示】", "", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【パリ条約による優先権等の主張】", "", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【特許料の表示】", "", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【登録料の表示】", "", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【提出物件の目録】", "", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【返還請求対象書類】", "", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【返還金振込先】", "", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【返還の表示】", "", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【先の出願に基づく優先権主張】", "", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        // 【書類名】 and 【発明の名称】 serve when a whole document is replaced;
                        // CheckItemsDetail compares the 【書類名】 text with the amendment target.
                        blItem = new BlItem("【書類名】", @"^[\S\s]+$", false);
                        blItemList.Add(blItem);

                        blItem = new BlItem("【発明の名称】", @"^[\S\s]+$", false);
                        blItemList.Add(blItem);

                        blItem = new BlItem("【請求の理由】", @"^[\S\s]+$", false);
                        blItem.パターン2 = @"^[\S\s]+$";
                        blItemList.Add(blItem);

                        blItemList2.Add(blItemList);
                    }
                    else if (CheckItem(a主項目, "【手続補完([０-９0-9]+)】"))
                    {
                        // Supplement block: the heading plus free-form 【補完の内容】.
                        blItemList = new List<BlItem>();
                        blItem = new BlItem(a主項目);
                        blItem.項目名 = "手続補正番号";
                        blItem.ガイド = "";
                        blItemList.Add(blItem);

                        blItem = new BlItem("【補完の内容】", "", false);
                        blItem.パターン2 = @"^[\S\s]+$";
                        blItemList.Add(blItem);

                        blItemList2.Add(blItemList);
                    }
                    else if (CheckItem(a主項目, "【誤訳訂正([０-９0-9]+)】"))
                    {
                        // Translation correction, with the same shape as the amendment block but
                        // using 訂正 items.
                        blItemList = new List<BlItem>();
                        blItem = new BlItem(a主項目);
                        blItem.項目名 = "誤訳訂正番号";
                        blItem.ガイド = "";
                        blItemList.Add(blItem);

                        blItem = new BlItem("【訂正対象書類名】", @"^[\S\s]+$");
                        blItem.ガイド = "";
                        blItemList.Add(blItem);

                        blItem = new BlItem("【訂正対象項目名】", @"^[\S\s]+$");
                        blItem.ガイド = "";
                        blItemList.Add(blItem);

                        // As in the amendment block, the deletion layout and the add/change layout
                        // are told apart by the content of this item.
                        blItem = new BlItem("【訂正方法】", @"^削除$");
                        blItem.ガイド = "追加・変更・削除の何れかを記載してください。";
                        blItemList.Add(blItem);

                        blItemList2.Add(blItemList);

                        blItemList = new List<BlItem>();
                        blItem = new BlItem(a主項目);
                        blItem.ガイド = "";
                        blItemList.Add(blItem);

                        blItem = new BlItem("【訂正対象書類名】", @"^[\S\s]+$");
                        blItem.ガイド = "";
                        blItemList.Add(blItem);

                        blItem = new BlItem("【訂正対象項目名】", @"^[\S\s]+$");
                        blItem.ガイド = "";
                        blItemList.Add(blItem);

                        blItem = new BlItem("【訂正方法】", @"^(追加|変更)$");
                        blItem.ガイド = "追加・変更の何れかを記載してください。";
                        blItemList.Add(blItem);

                        // CheckItemsDetail reads the paragraph right after this heading for the 訂正
                        // consistency check.
                        blItem = new BlItem("【訂正の内容】");
                        blItemList.Add(blItem);

                        blItem = new BlItem("【[０-９0-9]{4}】", "", false);
                        blItem.項目名 = "段落番号";
                        blItem.親項目 = true;
                        blItem.パターン2 = @"^[\S\s]+$";
                        blItemList.Add(blItem);

                        blItem = new BlItem("【請求項[０-９0-9]+】", "", false);
                        blItem.項目名 = "請求項番号";
                        blItem.親項目 = true;
                        blItem.パターン2 = @"^[\S\s]+$";
                        blItemList.Add(blItem);

                        blItem = new BlItem("【図[０-９0-9Ａ-Ｚａ-ｚA-Za-z－-]+】", "", false);
                        blItem.項目名 = "図面番号";
                        blItemList.Add(blItem);

                        blItem = new BlItem("【発明者】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【考案者】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【出願人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【特許出願人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【上申をする者】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【請求人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【譲渡人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【提出者】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【届出者】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【弁明をする者】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【承継人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【手続をした者】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【補足をする者】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【返還請求人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【特許権者】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【実用新案登録出願人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【実用新案権者】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【代理人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【承継人代理人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【譲渡人代理人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【選任した代理人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【辞任した代理人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【代理権の消滅した代理人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【代理権を変更した代理人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【援用を制限した代理人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【選任した復代理人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【受任した復代理人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【辞任した復代理人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【代理権の消滅した復代理人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【代理権を変更した復代理人】", "", false);
                        blItem.親項目 = true;
                        blItem.重複可 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【事件の表示】", "", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【審判事件の表示】", "", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【出願の表示】", "", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【原出願の表示】", "", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【先の出願の表示】", "", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【基礎とした実用新案登録及びその実用新案登録出願の表示】", "", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【特許番号】", "^特許登録第[０-９0-9]+号$", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【実用新案登録番号】", "^実用新案登録第[０-９0-9]+号$", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【変更の内容】", "", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【最初の出願の表示】", "", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【パリ条約による優先権等の主張】", "", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【特許料の表示】", "", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【登録料の表示】", "", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【提出物件の目録】", "", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【返還請求対象書類】", "", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【返還金振込先】", "", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【返還の表示】", "", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【先の出願に基づく優先権主張】", "", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【書類名】", @"^[\S\s]+$", false);
                        blItemList.Add(blItem);

                        blItem = new BlItem("【発明の名称】", @"^[\S\s]+$", false);
                        blItemList.Add(blItem);

                        blItem = new BlItem("【請求の理由】", @"^[\S\s]+$", false);
                        blItem.パターン2 = @"^[\S\s]+$";
                        blItemList.Add(blItem);
                        blItemList2.Add(blItemList);
                    }
                    else if (CheckItem(a主項目, "【実施例([０-９0-9]+)】"))
                    {
                        // Numbered examples are laid out like the description sections.
                        blItemList = new List<BlItem>();

                        blItem.項目名 = "実施例番号";
                        blItem = new BlItem(a主項目);
                        blItem.ガイド = "";
                        blItemList.Add(blItem);

                        blItem = new BlItem("【([０-９0-9]{4})】");
                        blItem.項目名 = "段落番号";
                        blItem.項目番号 = m_段落番号;
                        blItem.重複可 = true;
                        blItem.パターン2 = @"^[\S\s]+$";
                        blItemList.Add(blItem);

                        blItem = new BlItem("【数([０-９0-9]+)】", "", false);
                        blItem.項目名 = "数式番号";
                        blItem.項目番号 = m_数番号;
                        blItem.重複可 = true;
                        blItem.パターン2 = @"^[\S\s]+$";
                        blItemList.Add(blItem);

                        blItem = new BlItem("【化([０-９0-9]+)】", "", false);
                        blItem.項目名 = "化学式番号";
                        blItem.項目番号 = m_化番号;
                        blItem.重複可 = true;
                        blItem.パターン2 = @"^[\S\s]+$";
                        blItemList.Add(blItem);

                        blItem = new BlItem("【表([０-９0-9]+)】", "", false);
                        blItem.項目名 = "表番号";
                        blItem.項目番号 = m_表番号;
                        blItem.重複可 = true;
                        blItem.パターン2 = @"^[\S\s]+$";
                        blItemList.Add(blItem);

                        blItemList2.Add(blItemList);
                    }
                    else if (CheckItem(a主項目, "【意匠([０-９0-9]+)】"))
                    {
                        // One design in a multi-design application, for example 【意匠１】.
                        blItemList = new List<BlItem>();

                        blItem = new BlItem(a主項目);
                        blItem.ガイド = "";
                        blItemList.Add(blItem);

                        blItem = new BlItem("【整理番号】", "^[Ａ-Ｚａ-ｚ０-９－A-Za-z0-9-]{1,10}$", false);
                        blItem.ガイド = "英数ハイフン１０文字以内で記載してください。";
                        blItemList.Add(blItem);

                        // Opens a nested section that uses the 【本意匠の表示】 layouts built above.
                        blItem = new BlItem("【本意匠の表示】", "", false);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【意匠に係る物品】", @"^[\S\s]+$");
                        blItem.ガイド = "意匠に係る物品の名称を記載してください。";
                        blItemList.Add(blItem);

                        // Creators may repeat, and each opens a nested section built from the
                        // 【意匠の創作をした者】 case.
                        blItem = new BlItem("【意匠の創作をした者】", "", true);
                        blItem.重複可 = true;
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【提出物件の目録】", "", true);
                        blItem.親項目 = true;
                        blItemList.Add(blItem);

                        blItem = new BlItem("【意匠に係る物品の説明】", @"^[\S\s]+$", false);
                        blItem.ガイド = "意匠に係る物品の説明を記載してください。";
                        blItemList.Add(blItem);

                        blItem = new BlItem("【意匠の説明】", @"^[\S\s]+$", false);
                        blItem.ガイド = "意匠の説明を記載してください。";
                        blItemList.Add(blItem);

                        blItem = new BlItem("【書類名】", @"^[\S\s]+$", false);
                        blItemList.Add(blItem);

                        blItemList2.Add(blItemList);
                    }
                    else if (CheckItem(a主項目, "【請求項([０-９0-9]+)】"))
                    {
                        // A claim, for example 【請求項１】. Its text may carry formulas, chemical
                        // formulas and tables.
                        blItemList = new List<BlItem>();

                        blItem.項目名 = "請求項番号";
                        blItem = new BlItem(a主項目);
                        blItem.ガイド = "";
                        // The claim heading has パターン2, so claim text on the following lines is
                        // tested against it.
                        blItem.パターン2 = @"^[\S\s]+$";
                        blItemList.Add(blItem);

                        blItem = new BlItem("【数([０-９0-9]+)】", "", false);
                        blItem.項目名 = "数式番号";
                        blItem.項目番号 = m_数番号;
                        blItem.重複可 = true;
                        blItem.パターン2 = @"^[\S\s]+$";
                        blItemList.Add(blItem);

                        blItem = new BlItem("【化([０-９0-9]+)】", "", false);
                        blItem.項目名 = "化学式番号";
                        blItem.項目番号 = m_化番号;
                        blItem.重複可 = true;
                        blItem.パターン2 = @"^[\S\s]+$";
                        blItemList.Add(blItem);

                        blItem = new BlItem("【表([０-９0-9]+)】", "", false);
                        blItem.項目名 = "表番号";
                        blItem.項目番号 = m_表番号;
                        blItem.重複可 = true;
                        blItem.パターン2 = @"^[\S\s]+$";
                        blItemList.Add(blItem);

                        blItemList2.Add(blItemList);
                    }
                    else if (CheckItem(a主項目, "【([０-９0-9]{4})】"))
                    {
                        // A bare paragraph heading, for example 【０００１】. It is reached, for
                        // instance, when such a heading under 【補正の内容】 opens a nested section.
                        blItemList = new List<BlItem>();

                        blItem = new BlItem(a主項目);
                        blItem.項目名 = "段落番号";
                        blItem.ガイド = "";
                        blItem.パターン2 = @"^[\S\s]+$";
                        blItemList.Add(blItem);

                        blItem = new BlItem("【数([０-９0-9]+)】", "", false);
                        blItem.項目名 = "数式番号";
                        blItem.項目番号 = m_数番号;
                        blItem.重複可 = true;
                        blItem.パターン2 = @"^[\S\s]+$";
                        blItemList.Add(blItem);

                        blItem = new BlItem("【化([０-９0-9]+)】", "", false);
                        blItem.項目名 = "化学式番号";
                        blItem.項目番号 = m_化番号;
                        blItem.重複可 = true;
                        blItem.パターン2 = @"^[\S\s]+$";
                        blItemList.Add(blItem);

                        blItem = new BlItem("【表([０-９0-9]+)】", "", false);
                        blItem.項目名 = "表番号";
                        blItem.項目番号 = m_表番号;
                        blItem.重複可 = true;
                        blItem.パターン2 = @"^[\S\s]+$";
                        blItemList.Add(blItem);

                        blItemList2.Add(blItemList);
                    }
                    else
                    {
                        // Unknown heading: no layouts are built. The section keeps its heading and
                        // any body text, and ends at the next headed paragraph.
                        m_主項目 = "";
                    }
                    break;
            }
            // blItemList is the last layout built here; blItem becomes its heading item until a
            // paragraph is matched.
            if (blItemList.Count > 0)
            {
                blItem = blItemList[0];
            }
        }

        /// <summary>
        /// Feeds one paragraph into this section. Returns true when the paragraph belongs here,
        /// including to an open nested section. False means the section has ended, the paragraph
        /// was not kept, and the caller must hand it to whatever comes next. Passing null closes
        /// the section. When m_isMark is set, all document comments for the section are written
        /// once, just before false is returned.
        /// </summary>
        public bool SetBlParagraph(BlParagraph blParagraph)
        {
            // An open nested section gets first claim on the paragraph. The Count > 0 test skips
            // this on the first call, when no heading has been stored yet.
            if (m_blParagraphs.Count > 0 && subBibliography != null)
            {
                if (subBibliography.SetBlParagraph(blParagraph))
                {
                    // Counters advanced inside the nested section are copied back after every
                    // accepted paragraph, so this level and later sections continue from the same
                    // numbers.
                    m_段落番号 = subBibliography.m_段落番号;
                    m_数番号 = subBibliography.m_数番号;
                    m_化番号 = subBibliography.m_化番号;
                    m_表番号 = subBibliography.m_表番号;
                    return true;
                }
                else
                {
                    // The nested section rejected the paragraph and has finished. Application and
                    // registration numbers it found are taken over only when non-empty, so a value
                    // already held here is never cleared by an empty one. The paragraph then falls
                    // through to be matched at this level.
                    if (subBibliography.m_出願番号.Length > 0)
                    {
                        m_出願番号 = subBibliography.m_出願番号;
                    }
                    if (subBibliography.m_国際出願番号.Length > 0)
                    {
                        m_国際出願番号 = subBibliography.m_国際出願番号;
                    }
                    if (subBibliography.m_出願の区分.Length > 0)
                    {
                        m_出願の区分 = subBibliography.m_出願の区分;
                    }
                    if (subBibliography.m_登録番号.Length > 0)
                    {
                        m_登録番号 = subBibliography.m_登録番号;
                    }
                    m_段落番号 = subBibliography.m_段落番号;
                    m_数番号 = subBibliography.m_数番号;
                    m_化番号 = subBibliography.m_化番号;
                    m_表番号 = subBibliography.m_表番号;

                    // The nested section is dropped before this level matches the paragraph, so
                    // the same paragraph can open a fresh nested section just below.
                    subBibliography.Dispose();
                    subBibliography = null;
                }
            }

            if (blParagraph != null)
            {
                // The paragraph is stored before matching so that GetItemList scores it together
                // with the earlier ones.
                m_blParagraphs.Add(blParagraph);
                // A paragraph without a heading is body text of the current item and is accepted
                // without re-scoring.
                if (blParagraph.項目領域 == null)
                {
                    return true;
                }
                // The first paragraph is the section's own heading.
                if (m_blParagraphs.Count == 1)
                {
                    return true;
                }

                // The layout is re-chosen on every headed paragraph, so the choice can change as
                // more of the section is seen.
                blItemList = GetItemList();
                if (blItemList != null)
                {
                    // This GetItem matches by heading only, searching from the end of the list.
                    // Binding paragraphs to items happens later, in GetItemsAndDup.
                    blItem = GetItem(blParagraph);
                    if (blItem != null)
                    {
                        if (blItem.親項目)
                        {
                            // The same paragraph stays in this section's list and also becomes the
                            // heading of the new nested section. The nested section inherits the
                            // counters, the numbers, and the category of the item just found.
                            subBibliography = new StyleSubBibliography(blParagraph.項目, this, m_isMark);
                            // The return value is not needed: the first paragraph given to an
                            // empty section is always accepted, with or without a heading.
                            subBibliography.SetBlParagraph(blParagraph);
                        }
                        // A second occurrence of a non-repeatable item is also accepted here,
                        // because GetItem ignores bindings. When the section is marked, it finds
                        // no unbound item and gets no colour or comment.
                        return true;
                    }
                }
                // No item of the chosen layout matches this heading, so the paragraph belongs to
                // whatever follows. It is removed and the layout is re-chosen from the remaining
                // paragraphs before marking. A null result returns false without marking and
                // without clearing m_blParagraphs.
                m_blParagraphs.Remove(blParagraph);
                blItemList = GetItemList();
                if (blItemList == null)
                {
                    return false;
                }
            }
            else
            {
                // Closing call with null: the final layout is chosen from what has been gathered.
                blItemList = GetItemList();
                if (blItemList == null)
                {
                    return false;
                }
            }

            // Marking runs once per section, after the final layout is chosen. GetItemsAndDup has
            // to run first because the three checks after it read the bindings it makes.
            if (m_isMark)
            {
                //指定文節のコメントを作成することを防ぐため、順序に意味を持たせる必要がある。
                GetItemsAndDup();
                CheckItemList();
                CheckItemsDetail();
                CheckMandatory();
            }

            // Releases any nested section still open, then empties the list so the instance holds
            // no paragraphs after returning false.
            if (subBibliography != null)
            {
                subBibliography.Dispose();
                subBibliography = null;
            }
            // After clearing, a further call on this instance starts as a new section: the next
            // paragraph is stored as its heading, while the layouts and their bindings remain.
            m_blParagraphs.Clear();
            return false;
        }

        /// <summary>
        /// Chooses the best-fitting layout for the paragraphs gathered so far. Returns a list held
        /// inside blItemList2 itself, or null when nothing fits.
        /// </summary>
        private List<BlItem> GetItemList()
        {
            // One score per alternative, in blItemList2 order, so an index into this list selects
            // the matching layout.
            List<int> scoreList = new List<int>();
            StyleSubBibliography subBibo = null;
            // A heading that SetBlList did not recognise has no alternatives at all.
            if (blItemList2.Count == 0)
            {
                return null;
            }
            // With only the heading collected there is nothing to score, so the first alternative
            // serves as the default.
            if (m_blParagraphs.Count <= 1)
            {
                return blItemList2[0];
            }

            // Each alternative layout in blItemList2 is scored against the gathered paragraphs.
            // Index 0 is skipped because that paragraph is the section heading. A paragraph whose
            // heading matches an item earns 2. It gains 1 more if the item has a content pattern
            // and the paragraph satisfies it, or loses 1 if it does not. A heading that matches no
            // item disqualifies the layout with int.MinValue. Paragraphs without a heading add
            // nothing.
            foreach (List<BlItem> blItemList in blItemList2)
            {
                int score = 0;

                // subBibo is reset for each layout, so a nested section opened while scoring one
                // layout never receives paragraphs meant for the next.
                subBibo = null;
                for (int i = 1; i < m_blParagraphs.Count; i++)
                {
                    BlParagraph blParagraph = m_blParagraphs[i];
                    // While a nested section is open, following paragraphs go to it first. They
                    // are scored at this level only after it rejects one. At that point its own
                    // best score is added and it is discarded.
                    if (subBibo != null)
                    {
                        if (subBibo.SetBlParagraph(blParagraph))
                        {
                            continue;
                        }
                        score += subBibo.m_myScore;
                        subBibo.Dispose();
                        subBibo = null;
                    }

                    if (blParagraph != null && blParagraph.項目領域 != null)
                    {
                        // Base score for a paragraph that has a heading; a matching item raises it
                        // to 2 below.
                        int addScore = 1;
                        // blItemList here is the foreach variable, which hides the field of the
                        // same name. The paragraph is therefore matched against the alternative
                        // being scored, not against the layout in use.
                        BlItem item1 = blParagraph.CheckItem(blItemList);
                        if (item1 != null)
                        {
                            addScore++; //項目パターンが一致する。

                            // If IsCategory rejects the section's m_法域, the paragraph drops to -1
                            // before the content test. It then ends at -1, or at 0 or -2 when
                            // content is tested, instead of 2, 3 or 1.
                            if (!item1.IsCategory(m_法域))
                            {
                                addScore = -1;
                            }
                            if (item1.パターン.Length > 0)
                            {
                                if (blParagraph.CheckContent(item1))
                                {
                                    addScore++; //項目全体のパターンが一致する。
                                }
                                else
                                {
                                    addScore--; //項目全体のパターンが一致しない。
                                }
                            }
                            // A parent item opens a scoring-only nested section (isMark false), so
                            // nothing is written into the document while layouts are compared. The
                            // paragraph is passed to that section as its own heading.
                            if (item1.親項目)
                            {
                                subBibo = new StyleSubBibliography(blParagraph.項目, this, false);
                                // The scoring section takes its category from this section's
                                // blItem field, not from item1. Its return value is not needed,
                                // since a first paragraph is always accepted.
                                subBibo.SetBlParagraph(blParagraph);
                            }
                        }
                        else
                        {
                            // int.MinValue marks the layout as unusable. The break stops further
                            // additions, so the sentinel is never pushed past the lower bound of
                            // int.
                            score = int.MinValue;
                            break;//状態パターンが一致しない。
                        }
                        score += addScore;

                    }
                }
                // A nested section still open after the last paragraph is closed with null so that
                // it computes its own score. That score is added only to a layout that is still
                // usable.
                if (subBibo != null)
                {
                    // Because the nested section was built with isMark false, this close only
                    // rescores and clears it; nothing is written into the document.
                    subBibo.SetBlParagraph(null);
                    if (score != int.MinValue)
                    {
                        score += subBibo.m_myScore;
                    }

                    subBibo.Dispose();
                    subBibo = null;
                }
                // Mandatory items then adjust the score: +1 for each mandatory item from index 1
                // that some gathered paragraph matches, and -1 for each that none does. Worked
                // example: a layout with two mandatory items, both present with valid content,
                // scores 3 + 3 + 1 + 1 = 8. The same layout with only one of them present and its
                // content failing scores (2 - 1) + 1 - 1 = 1.
                if (score != int.MinValue)
                {
                    for (int i = 1; i < blItemList.Count; i++)
                    {
                        if (blItemList[i].必須)
                        {
                            int addScore = -1;
                            // Every gathered paragraph except the heading is tested, whether or
                            // not it is bound, so the same paragraph can satisfy one mandatory
                            // item in each alternative.
                            for (int j = 1; j < m_blParagraphs.Count; j++)
                            {
                                if (m_blParagraphs[j].CheckItem(blItemList[i]))
                                {
                                    addScore = 1;
                                    break;//必須項目あり。
                                }
                            }
                            score += addScore;
                        }
                    }
                }

                scoreList.Add(score);
            }
            // If every layout is disqualified, no layout fits; callers treat null as the end of
            // the section.
            if (scoreList.Max() == int.MinValue)
            {
                return null;
            }
            // Example: scores [5, int.MinValue, 5] pass the disqualification test, the loop stops
            // at index 0, m_myScore becomes 5 and the first alternative is returned.
            int index = 0;
            // The first layout with the top score wins, so on a tie the earlier alternative in
            // blItemList2 is chosen. Reordering alternatives in SetBlList therefore changes which
            // one wins ties. m_myScore keeps the winning score for a parent that is scoring this
            // section as a nested one.
            for (; index < scoreList.Count; index++)
                if (scoreList[index] == scoreList.Max())
                {
                    m_myScore = scoreList[index];
                    break;
                }
            return blItemList2[index];
        }

        /// <summary>
        /// Binds every gathered paragraph to an item of the chosen layout. CheckItemList,
        /// CheckItemsDetail and CheckMandatory all depend on these bindings.
        /// </summary>
        private void GetItemsAndDup()
        {
            // Binding follows document order: the heading binds index 0 first, and earlier
            // paragraphs take free items before later ones.
            foreach (BlParagraph blParagraph in m_blParagraphs)
            {
                if (blParagraph != null)
                {
                    GetItemAndDup(blParagraph);
                }
            }
        }

        /// <summary>
        /// Binds the paragraph to the last still-unbound item whose heading matches, searching from
        /// the end. The items changed here belong to the list held in blItemList2, so bindings and
        /// inserted copies stay there.
        /// </summary>
        private BlItem GetItemAndDup(BlParagraph blParagraph)
        {
            int index;
            if (blItemList == null)
            {
                return null;
            }
            // Index 0 is included here, so the heading paragraph binds the section's own item. The
            // checking loops below start at 1.
            for (index = blItemList.Count - 1; index >= 0; index--)
            {
                // IsItem compares the paragraph's heading with the item's heading. Requiring an
                // unbound item keeps each item to at most one paragraph.
                if (blItemList[index].IsItem(blParagraph.項目) && blItemList[index].m_blparagraph == null)
                {
                    blItemList[index].m_blparagraph = blParagraph;
                    if (blItemList[index].重複可)
                    {
                        // For a repeatable item, an unbound copy with 必須 false is inserted right
                        // after it. The copy carries 項目番号 from GetNumber() of the bound item.
                        // Because the search runs from the end, the next occurrence binds that
                        // copy. Example: 【０００１】 binds item i and its copy goes to i + 1. 【０００２】
                        // then finds the copy first and adds another at i + 2.
                        BlItem blItemTmp = blItemList[index].ShallowCopy();
                        blItemTmp.m_blparagraph = null;
                        blItemTmp.必須 = false;
                        blItemTmp.項目番号 = blItemList[index].GetNumber();
                        blItemList.Insert(index + 1, blItemTmp);
                    }
                    return blItemList[index];
                }
            }
            // A paragraph whose heading matches only items already bound, and not repeatable,
            // stays unbound, so CheckItem later finds nothing to mark for it.
            return null;
        }

        /// <summary>
        /// Writes comments and colours for each gathered paragraph in order. blItemLast tracks the
        /// item most recently matched, so a body paragraph without a heading is judged against the
        /// item above it.
        /// </summary>
        private void CheckItemList()
        {
            blItemLast = null;
            // Starts at 0, so the heading paragraph is also checked for bad characters. CheckItem
            // then passes over it, because it searches only from index 1.
            for (int i = 0; i < m_blParagraphs.Count; i++)
            {
                BlParagraph blParagraph = m_blParagraphs[i];
                if (blParagraph != null)
                {
                    // When 全体不正文字 is non-empty, the flagged range gets a red comment whether or
                    // not the paragraph matched an item.
                    if (blParagraph.全体不正文字.Length > 0)
                    {
                        //不正な文字コードが使われています。（書面交換支援）
                        blParagraph.AddComment(blParagraph.全体不正文字領域, ":不正な文字コードが使われています。", Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                    }

                    if (blItemLast != null && blParagraph.項目領域 == null)
                    {
                        // Only items that set パターン2 check their continuation paragraphs. With an
                        // empty パターン2, any body text is accepted.
                        if (blItemLast.パターン2.Length != 0 && !blItemLast.IsContent2(blParagraph.全領域))
                        {
                            blParagraph.AddComment(blParagraph.全領域, blItem.ガイド, Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                        }
                    }
                    else
                    {
                        CheckItem(blParagraph);
                    }
                }
            }
        }

        /// <summary>
        /// Marks one headed paragraph. It finds the item bound to it by GetItemsAndDup, checks the
        /// item's numbering, heading and content, and makes it the current item. Index 0, the
        /// section heading, is not checked here.
        /// </summary>
        private void CheckItem(BlParagraph blParagraph)
        {
            if (blParagraph == null)
            {
                return;
            }
            // The search from the end looks for the item bound to this exact paragraph. Each
            // repeatable copy is bound to a different paragraph, so the right copy is found.
            for (int i = blItemList.Count - 1; i >= 1; i--)
            {
                BlItem item = blItemList[i];
                if ((item.IsItem(blParagraph.項目)) && (item.m_blparagraph == blParagraph))
                {
                    item.m_blparagraph = blParagraph;//段落が初めて項目に合致した場合
                    blItemLast = item;
                    // A break in sequence reported by CompareAndRefreshItemNumber is appended to
                    // 項目エラー, so it appears in the same comment as any other heading error on that
                    // item.
                    if (!item.CompareAndRefreshItemNumber())
                    {
                        item.項目エラー += ":" + item.項目名 + "が連番になっていません。";
                    }
                    // The counters follow the last numbered paragraph, formula, chemical formula
                    // and table marked. SetBlParagraph hands them to the parent when this section
                    // closes, so numbering continues across sections. The case labels are compared
                    // as exact strings and must stay identical to the heading strings given to
                    // BlItem in SetBlList.
                    switch (item.項目パターン)
                    {
                        case "【([０-９0-9]{4})】":
                            m_段落番号 = item.項目番号;
                            break;
                        case "【数([０-９0-9]+)】":
                            m_数番号 = item.項目番号;
                            break;
                        case "【化([０-９0-9]+)】":
                            m_化番号 = item.項目番号;
                            break;
                        case "【表([０-９0-9]+)】":
                            m_表番号 = item.項目番号;
                            break;
                    }

                    // A heading with errors gets a red comment; a clean heading is only coloured
                    // light green.
                    if (item.項目エラー.Length > 0)
                    {
                        item.m_blparagraph.AddComment(item.項目領域, item.項目エラー, Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                    }
                    else
                    {
                        item.m_blparagraph.AddColor(item.項目領域, Microsoft.Office.Interop.Word.WdColor.wdColorLightGreen);
                    }

                    // Only a non-null content range is tested, so an item with no text after its
                    // heading gets no content comment here.
                    if (item.記載領域 != null && !item.IsContent())
                    {
                        item.m_blparagraph.AddComment(item.記載領域, item.ガイド, Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                    }

                    // blItem ends as the item of the last paragraph marked.
                    blItem = item;
                    return;
                }
            }
        }

        /// <summary>
        /// Cross-checks between items and online lookups. It runs after CheckItemList, so its
        /// comments and colours are added after the per-item ones.
        /// </summary>
        private void CheckItemsDetail()
        {
            BlParagraph blPara;
            BlItem blItem1;
            BlItem blItem2;

            // For an amendment block, the paragraph right after 【補正の内容】 must agree with the
            // amendment target. If the target item is 全文 or 全図, that paragraph must be a 【書類名】
            // paragraph whose text equals 補正対象書類名. Otherwise its heading must be the target item
            // name in brackets; for example, 補正対象項目名 請求項１ requires 【請求項１】 next. Nothing is checked
            // when either target item or its text range is missing.
            if (CheckItem(m_主項目, "【手続補正([０-９0-9]+)】"))
            {
                // The paragraph after 【補正の内容】 is taken by its position in the gathered list,
                // whatever item it bound to.
                blPara = GetNextParagraphs("【補正の内容】");
                if (blPara != null)
                {
                    // The string overload of GetItem returns only bound items, so these are null
                    // when the entries are missing from the section.
                    blItem1 = GetItem("【補正対象書類名】");
                    blItem2 = GetItem("【補正対象項目名】");
                    if (blItem1 != null && blItem1.記載領域 != null)
                    {
                        if (blItem2 != null && blItem2.記載領域 != null)
                        {
                            if (blItem2.記載 == "全文" || blItem2.記載 == "全図")
                            {
                                if (blPara.項目 != "【書類名】")
                                {
                                    blPara.AddComment(blPara.記載領域, "項目は書類名としてください。", Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                                }
                                else
                                {
                                    blPara.AddColor(blPara.項目領域, Microsoft.Office.Interop.Word.WdColor.wdColorLightTurquoise);
                                }
                                // Compared against the paragraph's text, not its heading.
                                if (blItem1.記載 != blPara.記載)
                                {
                                    blPara.AddComment(blPara.記載領域, "補正の内容の冒頭が補正対象書類名と相違します。", Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                                }
                                else
                                {
                                    blItem1.m_blparagraph.AddColor(blItem1.記載領域, Microsoft.Office.Interop.Word.WdColor.wdColorLightTurquoise);
                                    blItem2.m_blparagraph.AddColor(blItem2.記載領域, Microsoft.Office.Interop.Word.WdColor.wdColorLightTurquoise);
                                    blPara.AddColor(blPara.記載領域, Microsoft.Office.Interop.Word.WdColor.wdColorLightTurquoise);
                                }
                            }
                            else if ("【" + blItem2.記載 + "】" != blPara.項目)
                            {
                                // The bracketed target item name differs from the heading of the
                                // next paragraph.
                                blPara.AddComment(blPara.記載領域, "補正の内容の冒頭が補正対象書類名と相違します", Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                            }
                            else
                            {
                                blItem2.m_blparagraph.AddColor(blItem2.記載領域, Microsoft.Office.Interop.Word.WdColor.wdColorLightTurquoise);
                                blPara.AddColor(blPara.項目領域, Microsoft.Office.Interop.Word.WdColor.wdColorLightTurquoise);
                            }
                        }
                    }
                }
            }

            // Same rule for translation corrections, with the 訂正 items in place of the 補正 ones.
            if (CheckItem(m_主項目, "【誤訳訂正([０-９0-9]+)】"))
            {
                blPara = GetNextParagraphs("【訂正の内容】");
                if (blPara != null)
                {
                    blItem1 = GetItem("【訂正対象書類名】");
                    blItem2 = GetItem("【訂正対象項目名】");
                    if (blItem1 != null && blItem1.記載領域 != null)
                    {
                        if (blItem2 != null && blItem2.記載領域 != null)
                        {
                            if (blItem2.記載 == "全文" || blItem2.記載 == "全図")
                            {
                                if (blPara.項目 != "【書類名】")
                                {
                                    blPara.AddComment(blPara.記載領域, "項目は書類名としてください。", Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                                }
                                else
                                {
                                    blPara.AddColor(blPara.項目領域, Microsoft.Office.Interop.Word.WdColor.wdColorLightTurquoise);
                                }
                                if (blItem1.記載 != blPara.記載)
                                {
                                    blPara.AddComment(blPara.記載領域, "訂正の内容の冒頭が訂正対象書類名と相違します。", Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                                }
                                else
                                {
                                    blItem1.m_blparagraph.AddColor(blItem1.記載領域, Microsoft.Office.Interop.Word.WdColor.wdColorLightTurquoise);
                                    blItem2.m_blparagraph.AddColor(blItem2.記載領域, Microsoft.Office.Interop.Word.WdColor.wdColorLightTurquoise);
                                    blPara.AddColor(blPara.記載領域, Microsoft.Office.Interop.Word.WdColor.wdColorLightTurquoise);
                                }
                            }
                            else if ("【" + blItem2.記載 + "】" != blPara.項目)
                            {
                                blPara.AddComment(blPara.記載領域, "訂正の内容の冒頭が訂正対象書類名と相違します", Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                            }
                            else
                            {
                                blItem2.m_blparagraph.AddColor(blItem2.記載領域, Microsoft.Office.Interop.Word.WdColor.wdColorLightTurquoise);
                                blPara.AddColor(blPara.項目領域, Microsoft.Office.Interop.Word.WdColor.wdColorLightTurquoise);
                            }
                        }
                    }
                }
            }

            switch (m_主項目)
            {
                case "【事件の番号】":
                case "【事件の表示】":
                case "【出願の表示】":
                case "【審判事件の表示】":
                    // This is the last bound 【出願番号】 item; in the alternatives that carry a trial
                    // number or date it is still the application number.
                    BlItem blItem = GetItem("【出願番号】");
                    if (blItem != null)
                    {
                        // Only numbers whose category is empty or one of those listed are looked
                        // up online. Utility-model entries (実用新案, 実用新案（審判）) are never looked up.
                        if (blItem.m_法域 == "" ||
                            blItem.m_法域 == "特許" ||
                            blItem.m_法域 == "特許（審判）" ||
                            blItem.m_法域 == "意匠" ||
                            blItem.m_法域 == "意匠（審判）" ||
                            blItem.m_法域 == "商標" ||
                            blItem.m_法域 == "商標（審判）")
                        {
                            // Stored here and carried up by SetBlParagraph, so applicant and agent
                            // sections created afterwards can check their entries against this
                            // application.
                            m_出願番号 = blItem.記載;
                            // One lookup per section. CheckApplicantByNumber and
                            // CheckAttorneyByNumber make lookups of their own with the same number
                            // later.
                            using (AppProgress appProgress = new AppProgress(m_出願番号))
                            {
                                // e_NONE means the application was found. Every other result,
                                // content error or not, gets the same red comment.
                                if (appProgress != null && appProgress.m_error == appProgress.e_NONE)
                                {
                                    blItem.m_blparagraph.AddComment(blItem.記載領域, "OK 出願済み案件", Microsoft.Office.Interop.Word.WdColor.wdColorLightTurquoise);
                                }
                                else if (appProgress.m_error == appProgress.e_CONTENT)
                                {
                                    blItem.m_blparagraph.AddComment(blItem.記載領域, "?? 出願されていないか未公開です。", Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                                }
                                else
                                {
                                    blItem.m_blparagraph.AddComment(blItem.記載領域, "?? 出願されていないか未公開です。", Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                                }
                            }
                        }
                    }

                    // Set only when a 【出願の区分】 item was bound.
                    BlItem blItemDivision = GetItem("【出願の区分】");
                    if (blItemDivision != null)
                    {
                        m_出願の区分 = blItemDivision.記載;
                    }

                    break;
                case "【特許番号】":
                    BlItem blItem3 = GetItem("【特許番号】");
                    if (blItem3 != null)
                    {
                        // The number is read from the Word range text and passed up to the parent
                        // in the same way as the application numbers.
                        m_登録番号 = blItem3.記載領域.Text;
                    }
                    break;
                case "【実用新案登録番号】":
                    BlItem blItem4 = GetItem("【実用新案登録番号】");
                    if (blItem4 != null)
                    {
                        m_登録番号 = blItem4.記載領域.Text;
                    }
                    break;
                // Successors are checked by identification number only, never against the
                // application.
                case "【承継人】":
                    CheckApplicantByCd();
                    break;
                case "【特許出願人】":
                case "【審判請求人】":
                case "【返還請求人】":
                case "【特許権者】":
                case "【出願人】":
                case "【請求人】":
                case "【譲渡人】":
                case "【提出者】":
                case "【届出者】":
                case "【納付者】":
                case "【補正をする者】":
                case "【上申をする者】":
                case "【弁明をする者】":
                case "【手続をした者】":
                case "【補足をする者】":
                case "【実用新案権者】":
                case "【実用新案登録出願人】":

                    // Both entries are fetched before the special cases, so the 省略 test can read
                    // them.
                    BlItem bi = GetItem("【識別番号】");
                    BlItem bi2 = GetItem("【氏名又は名称】");

                    // A 提出者 in 刊行物等提出書 may give both the number and the name as 省略; in that case
                    // no lookup is made.
                    if (m_書類名 == "刊行物等提出書" && m_主項目 == "【提出者】" && bi != null && bi.記載2 == "省略" && bi2 != null && bi2.記載2 == "省略")
                    {
                        break;
                    }
                    // For this document the entry is checked by identification number only.
                    if (m_書類名 == "出願審査請求書（他人）")
                    {
                        CheckApplicantByCd();
                        break;
                    }
                    // The check against the application comes first. Only if that lookup does not
                    // succeed is the entry checked by identification number alone.
                    if (!CheckApplicantByNumber())
                    {
                        CheckApplicantByCd();
                        break;
                    }
                    break;
                // These agent roles are checked by identification number only. The roles below are
                // checked against the application first.
                case "【選任した代理人】":
                case "【受任した代理人】":
                case "【選任した復代理人】":
                case "【受任した復代理人】":
                case "【承継人代理人】":
                    CheckAttorneyByCd();
                    break;
                case "【辞任した代理人】":
                case "【辞任した復代理人】":
                case "【代理人】":
                case "【譲渡人代理人】":
                case "【代理権を変更した代理人】":
                case "【代理権の消滅した代理人】":
                case "【援用を制限した代理人】":
                case "【代理権の消滅した復代理人】":
                case "【代理権を変更した復代理人】":
                    if (!CheckAttorneyByNumber())
                    {
                        // The number-only check runs only when the application lookup did not
                        // succeed.
                        CheckAttorneyByCd();
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns true when the application in m_出願番号 was found, whether or not the entries match
        /// it. False lets the caller fall back to CheckApplicantByCd. The number and the name are
        /// each marked OK or NG, and NG lists the applicants on file.
        /// </summary>
        private bool CheckApplicantByNumber()
        {
            // Bound items found by searching from the end. Each check below runs only for an item
            // that has a content range.
            BlItem blItem1 = GetItem("【識別番号】");
            BlItem blItem2 = GetItem("【氏名又は名称】");

            // The application number was found in this section or inherited from an enclosing one.
            using (AppProgress appProgress = new AppProgress(m_出願番号))
            {
                if (appProgress != null && appProgress.m_error == appProgress.e_NONE)
                {
                    if (blItem1 != null && blItem1.記載領域 != null)
                    {
                        // A non-empty result from ApplicantCd counts as a match. On a mismatch,
                        // the NG comment lists the applicants returned by applicantList.
                        if (appProgress.ApplicantCd(blItem1.記載).Length > 0)
                        {
                            blItem1.m_blparagraph.AddComment(blItem1.記載領域, "OK " + m_出願番号 + "の出願人の識別番号", Microsoft.Office.Interop.Word.WdColor.wdColorLightTurquoise);
                        }
                        else
                        {
                            blItem1.m_blparagraph.AddComment(blItem1.記載領域, "NG " + m_出願番号 + "の出願人の識別番号は " + appProgress.applicantList(), Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                        }
                    }

                    if (blItem2 != null && blItem2.記載領域 != null)
                    {
                        if (appProgress.Applicant(blItem2.記載).Length > 0)
                        {
                            blItem2.m_blparagraph.AddComment(blItem2.記載領域, "OK " + m_出願番号 + "の出願人", Microsoft.Office.Interop.Word.WdColor.wdColorLightTurquoise);
                        }
                        else
                        {
                            blItem2.m_blparagraph.AddComment(blItem2.記載領域, "NG " + m_出願番号 + "の出願人は " + appProgress.applicantList(), Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                        }
                    }

                    return true;
                }
            }
            // Reached when the lookup reports anything other than e_NONE.
            return false;
        }

        /// <summary>
        /// Looks up the identification number and checks the written name against it. Then, unless
        /// the name range is already shaded light yellow or light turquoise, it looks the name up
        /// and reports the numbers registered for it.
        /// </summary>
        private void CheckApplicantByCd()
        {
            BlItem blItem1 = GetItem("【識別番号】");
            BlItem blItem2 = GetItem("【氏名又は名称】");
            // The number check needs both entries, because it compares the written name with the
            // record for the written number.
            if (blItem1 != null && blItem1.記載領域 != null && blItem2 != null && blItem2.記載領域 != null)
            {
                using (ApplicantCd applicantCd = new ApplicantCd(blItem1.記載))
                {
                    if (applicantCd != null && applicantCd.m_tj != null)
                    {
                        if (applicantCd.m_tj.m_error == applicantCd.m_tj.e_NONE)
                        {
                            if (applicantCd.Applicant(blItem2.記載2))
                            {
                                // The light yellow shading on the name records the confirmation,
                                // and the reverse lookup below tests for exactly that colour.
                                blItem1.m_blparagraph.AddComment(blItem1.記載領域, "OK " + blItem2.記載2 + "の識別番号", Microsoft.Office.Interop.Word.WdColor.wdColorLightYellow);
                                blItem2.m_blparagraph.AddColor(blItem2.記載領域, Microsoft.Office.Interop.Word.WdColor.wdColorLightYellow);
                            }
                            else
                            {
                                blItem1.m_blparagraph.AddComment(blItem1.記載領域, "NG 識別番号" + blItem1.記載 + "は" + applicantCd.m_name2, Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                            }
                        }
                        else if (applicantCd.m_tj.m_error == applicantCd.m_tj.e_CONTENT)
                        {
                            // Status code 203 from the service is shown in a message box instead
                            // of as a document comment. Other content errors are written next to
                            // the number.
                            if (applicantCd.m_tj.m_result.statusCode == "203")
                            {
                                MessageBox.Show(applicantCd.m_tj.m_result.errorMessage);
                            }
                            else
                            {
                                blItem1.m_blparagraph.AddComment(blItem1.記載領域, applicantCd.m_tj.m_result.errorMessage, Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                            }
                        }
                    }
                    else
                    {
                        // A lookup without m_tj is reported on the number itself.
                        blItem1.m_blparagraph.AddComment(blItem1.記載領域, "NG 代理人の識別番号が誤って記載されています。", Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                    }
                }
            }
            // The name's shading serves as the record that an earlier step confirmed it, so the
            // reverse lookup by name runs only for names left unconfirmed.
            if (blItem2 != null && blItem2.記載領域 != null && blItem2.記載領域.Shading.BackgroundPatternColor != Microsoft.Office.Interop.Word.WdColor.wdColorLightYellow && blItem2.記載領域.Shading.BackgroundPatternColor != Microsoft.Office.Interop.Word.WdColor.wdColorLightTurquoise)
            {
                // Fee payment documents skip the reverse lookup by name.
                if (m_書類名 == "特許料納付書" || m_書類名 == "特許料納付書（設定補充）" || m_書類名 == "特許料納付書（補充）" || m_書類名 == "特許料納付書（設定併合）" || m_書類名 == "実用新案登録料納付書" || m_書類名 == "実用新案登録料納付書（補充）")
                {
                }
                else
                {
                    // The reverse lookup uses Attorney for applicants as well, reading its list of
                    // applicant numbers rather than agent numbers.
                    using (Attorney attorney = new Attorney(blItem2.記載))
                    {
                        if (attorney != null)
                        {
                            if (attorney.m_tj != null)
                            {
                                if (attorney.m_tj.m_error == attorney.m_tj.e_NONE)
                                {
                                    // Reaching this point means the name was not confirmed above.
                                    // Even a name that has registered numbers is reported NG, and
                                    // those numbers are listed.
                                    if (attorney.m_applicantCdList.Count() > 0)
                                    {
                                        blItem2.m_blparagraph.AddComment(blItem2.記載領域, "NG " + blItem2.記載 + "の識別番号は" + attorney.m_applicantCds, Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                                        return;
                                    }
                                    else
                                    {
                                        blItem2.m_blparagraph.AddComment(blItem2.記載領域, "NG 氏名又は名称に対応する識別番号がありません。", Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                                        return;
                                    }
                                }
                                else if (attorney.m_tj.m_error == attorney.m_tj.e_CONTENT)
                                {
                                    if (attorney.m_tj.m_result.statusCode == "203")
                                    {
                                        MessageBox.Show(attorney.m_tj.m_result.errorMessage);
                                    }
                                    else
                                    {
                                        blItem2.m_blparagraph.AddComment(blItem2.記載領域, attorney.m_tj.m_result.errorMessage, Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like CheckApplicantByNumber but for agents. It also compares the representative,
        /// telephone and fax entries with the record for the given identification number. Returns
        /// true only when the application lookup succeeded.
        /// </summary>
        private bool CheckAttorneyByNumber()
        {
            BlItem blItem1 = GetItem("【識別番号】");
            BlItem blItem2 = GetItem("【氏名又は名称】");
            using (AppProgress appProgress = new AppProgress(m_出願番号))
            {
                if (appProgress != null && appProgress.m_error == appProgress.e_NONE)
                {
                    if (blItem1 != null && blItem1.記載領域 != null)
                    {
                        // A non-empty result from AttorneyCd counts as a match for the written
                        // number among the agents on file.
                        if (appProgress.AttorneyCd(blItem1.記載).Length > 0)
                        {
                            blItem1.m_blparagraph.AddComment(blItem1.記載領域, "OK " + m_出願番号 + "の代理人の識別番号", Microsoft.Office.Interop.Word.WdColor.wdColorLightTurquoise);
                        }
                        else
                        {
                            blItem1.m_blparagraph.AddComment(blItem1.記載領域, "NG " + m_出願番号 + "の代理人の識別番号は " + appProgress.attorneyList(), Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                        }
                    }
                    if (blItem2 != null && blItem2.記載領域 != null)
                    {
                        if (appProgress.Attorney(blItem2.記載).Length > 0)
                        {
                            blItem2.m_blparagraph.AddComment(blItem2.記載領域, "OK " + m_出願番号 + "の代理人", Microsoft.Office.Interop.Word.WdColor.wdColorLightTurquoise);
                        }
                        else
                        {
                            blItem2.m_blparagraph.AddComment(blItem2.記載領域, "NG " + m_出願番号 + "の代理人は " + appProgress.attorneyList(), Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                        }
                    }
                    // These three comparisons run only after the application lookup succeeded;
                    // CheckAttorneyByCd runs the same comparisons in the other case.
                    BlItem blItem3 = GetItem("【代表者】");
                    BlItem blItem4 = GetItem("【電話番号】");
                    BlItem blItem5 = GetItem("【ファクシミリ番号】");
                    // Each of the three comparisons makes its own AttorneyCd lookup. A registered
                    // value that differs becomes the comment text. An empty registered value skips
                    // the comparison.
                    if (blItem3 != null && blItem3.記載領域 != null && blItem1 != null)
                    {
                        using (AttorneyCd attorneyCd = new AttorneyCd(blItem1.記載))
                        {
                            if (attorneyCd != null)
                            {
                                string representative = attorneyCd.m_representative;
                                if (representative.Length > 0)
                                {
                                    if (blItem3.記載 != representative)
                                    {
                                        blItem3.m_blparagraph.AddComment(blItem3.記載領域, representative, Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                                    }
                                    else
                                    {
                                        blItem3.m_blparagraph.AddColor(blItem3.記載領域, Microsoft.Office.Interop.Word.WdColor.wdColorLightYellow);
                                    }
                                }
                            }
                        }
                    }

                    if (blItem4 != null && blItem4.記載領域 != null && blItem1 != null)
                    {
                        using (AttorneyCd attorneyCd = new AttorneyCd(blItem1.記載))
                        {
                            if (attorneyCd != null)
                            {
                                string phone = attorneyCd.m_phone;
                                if (phone.Length > 0)
                                {
                                    // Plain string equality. A registered ０３－１２３４－５６７８ and a
                                    // written （０３）１２３４－５６７８ differ, so the registered value
                                    // becomes the red comment.
                                    if (blItem4.記載 != phone)
                                    {
                                        blItem4.m_blparagraph.AddComment(blItem4.記載領域, phone, Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                                    }
                                    else
                                    {
                                        blItem4.m_blparagraph.AddColor(blItem4.記載領域, Microsoft.Office.Interop.Word.WdColor.wdColorLightYellow);
                                    }
                                }
                            }
                        }
                    }

                    if (blItem5 != null && blItem5.記載領域 != null && blItem1 != null)
                    {
                        using (AttorneyCd attorneyCd = new AttorneyCd(blItem1.記載))
                        {
                            if (attorneyCd != null)
                            {
                                string fax = attorneyCd.m_fax;
                                if (fax.Length > 0)
                                {
                                    if (blItem5.記載 != fax)
                                    {
                                        blItem5.m_blparagraph.AddComment(blItem5.記載領域, fax, Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                                    }
                                    else
                                    {
                                        blItem5.m_blparagraph.AddColor(blItem5.記載領域, Microsoft.Office.Interop.Word.WdColor.wdColorLightYellow);
                                    }
                                }
                            }
                        }
                    }

                    return true;
                }
                else
                {
                    // An account error and every other failure both return false, so the caller
                    // falls back to CheckAttorneyByCd in either case.
                    if (appProgress.m_error == appProgress.e_ACCOUNT)
                    {
                        return false;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Checks an agent by identification number alone. It compares the number against the name,
        /// runs a reverse lookup by name when the name is not yet confirmed, then checks the
        /// representative, telephone and fax as CheckAttorneyByNumber does.
        /// </summary>
        private void CheckAttorneyByCd()
        {
            BlItem blItem1 = GetItem("【識別番号】");
            BlItem blItem2 = GetItem("【氏名又は名称】");
            BlItem blItem3 = GetItem("【代表者】");
            BlItem blItem4 = GetItem("【電話番号】");
            BlItem blItem5 = GetItem("【ファクシミリ番号】");
            // The written name is compared with the record for the written number. A match shades
            // the name light yellow, and that shading stops the reverse lookup below.
            if (blItem1 != null && blItem1.記載領域 != null && blItem2 != null && blItem2.記載領域 != null)
            {
                using (AttorneyCd attorneyCd = new AttorneyCd(blItem1.記載))
                {
                    if (attorneyCd != null && attorneyCd.m_tj != null)
                    {
                        if (attorneyCd.m_tj.m_error == attorneyCd.m_tj.e_NONE)
                        {
                            if (attorneyCd.Attorney(blItem2.記載2))
                            {
                                blItem1.m_blparagraph.AddComment(blItem1.記載領域, "OK " + blItem2.記載2 + "の識別番号", Microsoft.Office.Interop.Word.WdColor.wdColorLightYellow);
                                blItem2.m_blparagraph.AddColor(blItem2.記載領域, Microsoft.Office.Interop.Word.WdColor.wdColorLightYellow);
                            }
                            else
                            {
                                blItem1.m_blparagraph.AddComment(blItem1.記載領域, "NG 識別番号" + blItem1.記載 + "は" + attorneyCd.m_name2, Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                            }
                        }
                        else if (attorneyCd.m_tj.m_error == attorneyCd.m_tj.e_CONTENT)
                        {
                            if (attorneyCd.m_tj.m_result.statusCode == "203")
                            {
                                MessageBox.Show(attorneyCd.m_tj.m_result.errorMessage);
                            }
                            else
                            {
                                blItem1.m_blparagraph.AddComment(blItem1.記載領域, attorneyCd.m_tj.m_result.errorMessage, Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                            }
                        }
                    }
                    else
                    {
                        // Reached when the lookup object has no m_tj; the comment says that the
                        // number is not an agent's.
                        blItem1.m_blparagraph.AddComment(blItem1.記載領域, "NG 代理人の識別番号ではありません。", Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                    }
                }
            }
            // Unlike CheckApplicantByCd, no document name skips this reverse lookup.
            if (blItem2 != null && blItem2.記載領域 != null && blItem2.記載領域.Shading.BackgroundPatternColor != Microsoft.Office.Interop.Word.WdColor.wdColorLightYellow && blItem2.記載領域.Shading.BackgroundPatternColor != Microsoft.Office.Interop.Word.WdColor.wdColorLightTurquoise)
            {
                using (Attorney attorney = new Attorney(blItem2.記載))
                {
                    if (attorney != null)
                    {
                        if (attorney.m_tj != null)
                        {
                            if (attorney.m_tj.m_error == attorney.m_tj.e_NONE)
                            {
                                // Any numbers registered for the name are listed, since reaching
                                // this point means the number check did not confirm the name.
                                if (attorney.m_attorneyCdList.Count() > 0)
                                {
                                    blItem2.m_blparagraph.AddComment(blItem2.記載領域, "NG " + blItem2.記載 + "の識別番号は" + attorney.m_attorneyCds, Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                                }
                                else
                                {
                                    blItem2.m_blparagraph.AddComment(blItem2.記載領域, "NG 対応する識別番号がありません。", Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                                }
                            }
                            else if (attorney.m_tj.m_error == attorney.m_tj.e_CONTENT)
                            {
                                if (attorney.m_tj.m_result.statusCode == "203")
                                {
                                    MessageBox.Show(attorney.m_tj.m_result.errorMessage);
                                }
                                else
                                {
                                    blItem2.m_blparagraph.AddComment(blItem2.記載領域, attorney.m_tj.m_result.errorMessage, Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                                }
                            }
                        }
                    }
                }
            }
            // These three comparisons run whatever the number check found, each with a fresh
            // AttorneyCd lookup.
            if (blItem3 != null && blItem3.記載領域 != null && blItem1 != null)
            {
                using (AttorneyCd attorneyCd = new AttorneyCd(blItem1.記載))
                {
                    if (attorneyCd != null)
                    {
                        string representative = attorneyCd.m_representative;
                        if (representative.Length > 0)
                        {
                            if (blItem3.記載 != representative)
                            {
                                blItem3.m_blparagraph.AddComment(blItem3.記載領域, representative, Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                            }
                            else
                            {
                                blItem3.m_blparagraph.AddColor(blItem3.記載領域, Microsoft.Office.Interop.Word.WdColor.wdColorLightYellow);
                            }
                        }
                    }
                }
            }

            if (blItem4 != null && blItem4.記載領域 != null && blItem1 != null)
            {
                using (AttorneyCd attorneyCd = new AttorneyCd(blItem1.記載))
                {
                    if (attorneyCd != null)
                    {
                        string phone = attorneyCd.m_phone;
                        if (phone.Length > 0)
                        {
                            if (blItem4.記載 != phone)
                            {
                                blItem4.m_blparagraph.AddComment(blItem4.記載領域, phone, Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                            }
                            else
                            {
                                blItem4.m_blparagraph.AddColor(blItem4.記載領域, Microsoft.Office.Interop.Word.WdColor.wdColorLightYellow);
                            }
                        }
                    }
                }
            }

            if (blItem5 != null && blItem5.記載領域 != null && blItem1 != null)
            {
                using (AttorneyCd attorneyCd = new AttorneyCd(blItem1.記載))
                {
                    if (attorneyCd != null)
                    {
                        string fax = attorneyCd.m_fax;
                        if (fax.Length > 0)
                        {
                            if (blItem5.記載 != fax)
                            {
                                blItem5.m_blparagraph.AddComment(blItem5.記載領域, fax, Microsoft.Office.Interop.Word.WdColor.wdColorRed);
                            }
                            else
                            {
                                blItem5.m_blparagraph.AddColor(blItem5.記載領域, Microsoft.Office.Interop.Word.WdColor.wdColorLightYellow);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gathers every mandatory item from index 1 that has no heading range into one comment on
        /// the section heading, one line per 項目名. Copies inserted for repeatable items have 必須
        /// false and are never reported.
        /// </summary>
        private void CheckMandatory()
        {
            string strMsg = "";
            if (blItemList == null)
            {
                return;
            }
            // Example: if both 【住所又は居所】 and 【氏名又は名称】 are mandatory and neither is present, the
            // comment has two lines, each a 項目名 followed by が欠落しています。
            for (int i = 1; i < blItemList.Count; i++)
            {
                if (blItemList[i].項目領域 == null && blItemList[i].必須)
                {
                    strMsg += blItemList[i].項目名 + "が欠落しています。\r\n";
                }
            }
            if (strMsg.Length > 0)
            {
                // The comment goes on the heading item's range, which exists only because
                // GetItemsAndDup bound the heading paragraph to index 0 before this runs.
                m_blParagraphs[0].AddComment(blItemList[0].項目領域, strMsg, Microsoft.Office.Interop.Word.WdColor.wdColorRed);
            }
        }

        /// <summary>
        /// Returns the last item whose heading matches, ignoring bindings. Index 0 is excluded, so
        /// the section heading never matches itself.
        /// </summary>
        private BlItem GetItem(BlParagraph blParagraph)
        {
            if (blItemList == null)
            {
                return null;
            }
            for (int i = blItemList.Count - 1; i > 0; i--)
            {
                if (blItemList[i].IsItem(blParagraph.項目))
                {
                    return blItemList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Finds a bound item by the exact heading string given to BlItem, for example "【出願番号】".
        /// Unbound items and index 0 are skipped. Searching from the end returns the latest copy of
        /// a repeated item.
        /// </summary>
        private BlItem GetItem(string a項目)
        {
            for (int i = blItemList.Count - 1; i > 0; i--)
            {
                if (blItemList[i].m_blparagraph != null && blItemList[i].項目パターン == a項目)
                {
                    return blItemList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first gathered paragraph whose heading text equals a項目 exactly, brackets
        /// included, or null when there is none.
        /// </summary>
        private BlParagraph GetParagraphs(string a項目)
        {
            if (m_blParagraphs.Count == 0)
            {
                return null;
            }
            for (int i = 0; i < m_blParagraphs.Count; i++)
            {
                if (m_blParagraphs[i].項目領域 != null && m_blParagraphs[i].項目領域.Text == a項目)
                {
                    return m_blParagraphs[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the paragraph right after the first one whose heading text equals a項目 exactly,
        /// brackets included. Returns null when that heading is absent or is the last paragraph.
        /// </summary>
        private BlParagraph GetNextParagraphs(string a項目)
        {
            if (m_blParagraphs.Count == 0)
            {
                return null;
            }
            for (int i = 0; i < m_blParagraphs.Count; i++)
            {
                if (m_blParagraphs[i].項目領域 != null && m_blParagraphs[i].項目領域.Text == a項目)
                {
                    if (i + 1 < m_blParagraphs.Count)
                    {
                        return m_blParagraphs[i + 1];
                    }
                    else
                    {
                        // The search stops at the first match even when that paragraph is last, so
                        // a later paragraph with the same heading is never tried.
                        break;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The match is a search, not anchored, so the pattern may match anywhere in a項目. For
        /// example, 【手続補正１】 matches 【手続補正([０-９0-9]+)】.
        /// </summary>
        private bool CheckItem(string a項目, string aパターン)
        {
            Regex r = new System.Text.RegularExpressions.Regex(aパターン, RegexOptions.Compiled);
            return r.Match(a項目).Success;
        }

        #region IDisposable Support
        private bool disposedValue = false; // 重複する呼び出しを検出するには

        /// <summary>
        /// Only records that disposal happened; nothing else is released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
