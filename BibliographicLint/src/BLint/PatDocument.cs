/*
 * Runs a lint pass over a Word document. It splits each paragraph into a 【…】 heading and the text
 * after it, and records the first character outside an accepted JIS X 0208 subset. PatDocument
 * drives the run: DoBibliographicCheck opens a ProgressForm whose background handler builds a
 * BlParagraph for each Word paragraph, passes it to one StyleBibliography, and passes null once
 * the loop ends. BlParagraph works out heading, body and whole-text strings with matching Word
 * ranges, asks a CheckJIS instance for the first rejected character, and can shade a range or
 * attach a Word comment to it. BlItem holds one rule (a heading regex, body regexes and flags) and
 * reads heading and body text live through the BlParagraph linked to it, which also lets it check
 * that numbered headings run in sequence. PatDocument also clears shading, turns manual line
 * breaks into paragraph marks and deletes comments, and the first two of these do nothing while
 * revision tracking is on.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Text;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools.Word;
using Microsoft.VisualBasic;
using Word = Microsoft.Office.Interop.Word;


namespace BibliographicLint.BLint
{
    /// <summary>
    /// Built once for each Word paragraph, with all parsing done in the constructor, so the public
    /// strings and ranges are a snapshot of the text at construction time; a null range stands for
    /// an empty part or one that could not be located in the paragraph.
    /// </summary>
    internal class BlParagraph : IDisposable
    {
        private bool disposedValue;
        private Microsoft.Office.Interop.Word.Paragraph wParagraph;
        private Microsoft.Office.Interop.Word.Document wDocument;
        /// <summary>
        /// Heading including its 【】 brackets, for example 【請求項1】; empty when the paragraph has no 【
        /// or when no heading matches.
        /// </summary>
        public string 項目;
        public Microsoft.Office.Interop.Word.Range 項目領域;
        /// <summary>
        /// Text after the heading and its separating blanks; when 【 occurs but no heading matches,
        /// it holds the whole trimmed paragraph instead.
        /// </summary>
        public string 記載;
        public Microsoft.Office.Interop.Word.Range 記載領域;
        /// <summary>
        /// Whole paragraph text trimmed of the ctrlstr characters at both ends; every constructor
        /// path sets it.
        /// </summary>
        public string 全体;
        public Microsoft.Office.Interop.Word.Range 全領域;
        /// <summary>
        /// First character rejected by CheckJIS, or empty when every character passes; its range is
        /// null in that case.
        /// </summary>
        public string 全体不正文字;
        public Microsoft.Office.Interop.Word.Range 全体不正文字領域;

        /// <summary>
        /// One checker per paragraph. Its m_errorTarget and m_errorPos are read right after
        /// IsJISX0208 returns false, so no other check may run on it in between.
        /// </summary>
        CheckJIS checkJIS = new CheckJIS();

        /// <summary>
        /// 明細書段落クラス
        /// </summary>
        /// <param name="aDocument">Wordドキュメント</param>
        /// <param name="aParagraph">Wordパラグラフ</param>
        public BlParagraph(Microsoft.Office.Interop.Word.Document aDocument, Microsoft.Office.Interop.Word.Paragraph aParagraph)
        {
            wParagraph = aParagraph;
            wDocument = aDocument;

            // Characters stripped from both ends of the paragraph text, including the trailing
            // paragraph mark '\r' that Range.Text carries.
            char[] ctrlstr = { '\r', '\t', '\a' };
            // Offsets found in the trimmed text are moved past what was trimmed from its start.
            int lead = wParagraph.Range.Text.Length - wParagraph.Range.Text.TrimStart(ctrlstr).Length;

            //JIS文字属性のクリア
            this.全体不正文字 = "";
            this.全体不正文字領域 = null;

            //段落記載及び段落種類を抽出
            if (wParagraph.Range.Text.IndexOf("【") < 0)
            {
                //記載なし
                this.項目 = "";
                this.項目領域 = null;
                this.記載 = "";
                this.記載領域 = null;
                this.全体 = wParagraph.Range.Text.Trim(ctrlstr);
                // The two-argument SetText2Rng searches for the trimmed text itself, so no offset
                // is passed; an all-blank paragraph gives an empty string and a null range.
                this.全領域 = this.SetText2Rng(wParagraph.Range, this.全体);
                //JIS文字属性の抽出
                if (this.checkJIS.IsJISX0208(this.全体) == false)
                {
                    this.全体不正文字 = this.checkJIS.m_errorTarget;
                    // m_errorPos indexes the trimmed text. Example: text "\tXY\r" with Y rejected
                    // gives lead 1 and m_errorPos 1, so the range starts at Characters[3], which
                    // is Y.
                    this.全体不正文字領域 = this.SetText2Rng(wParagraph.Range, lead + checkJIS.m_errorPos, this.全体不正文字);
                }
            }
            else
            {
                //記載あり
                Regex regex = new Regex("(?<item>【\\S+】)[\u3000 \\t\u00A0]*(?<contents>(?:\\S[\\S\\s]*|))", RegexOptions.Compiled);
                string data = wParagraph.Range.Text.Trim(ctrlstr);
                // The match is not anchored. For "注【図1】 説明" the heading is 【図1】 at index 1, the
                // body is 説明, and the leading 注 belongs to neither.
                Match match = regex.Match(data);
                if (match.Success)
                {
                    this.項目 = match.Groups["item"].Value;
                    //Range.Text：テキストで見るBug対処
                    //※明細書の項目と本文の間がタブ記号でないと選択範囲がずれる。
                    StringInfo subItem = new System.Globalization.StringInfo(data.Substring(0, match.Groups["item"].Index));
                    // Example: text "\t【請求項1】\tabc\r" gives lead 1 and no elements before the
                    // heading, so the heading range runs from Characters[2] to Characters[7].
                    this.項目領域 = this.SetText2Rng(wParagraph.Range, lead + subItem.LengthInTextElements, this.項目);

                    this.記載 = match.Groups["contents"].Value;
                    //Range.Text：テキストで見るBug対処
                    StringInfo subCont = new System.Globalization.StringInfo(data.Substring(0, match.Groups["contents"].Index));
                    // Same example: the body starts at index 7 of the trimmed text, so lead 1
                    // makes idx 8 and the range covers Characters[9] to Characters[11], which hold
                    // abc.
                    this.記載領域 = this.SetText2Rng(wParagraph.Range, lead + subCont.LengthInTextElements, this.記載);
                }
                else
                {
                    // Reached when 【 is present but no heading fits, for example "【】" or "【 】",
                    // where nothing non-blank sits between the brackets.
                    this.項目 = "";
                    this.項目領域 = null;
                    this.記載 = wParagraph.Range.Text.Trim(ctrlstr);
                    this.記載領域 = this.SetText2Rng(wParagraph.Range, this.記載);
                }
                this.全体 = wParagraph.Range.Text.Trim(ctrlstr);
                this.全領域 = this.SetText2Rng(wParagraph.Range, this.全体);
                //JIS文字属性の抽出
                if (this.checkJIS.IsJISX0208(this.全体) == false)
                {
                    this.全体不正文字 = this.checkJIS.m_errorTarget;
                    this.全体不正文字領域 = this.SetText2Rng(wParagraph.Range, lead + checkJIS.m_errorPos, this.全体不正文字);
                }
            }
        }

        /// <summary>
        /// Treats the argument as a regex tested against this paragraph's heading. An invalid
        /// pattern throws ArgumentException, and an empty pattern matches any heading, even an
        /// empty one.
        /// </summary>
        public bool CheckItem(string a項目)
        {
            Regex regex = new Regex(a項目, RegexOptions.Compiled);
            Match match = regex.Match(this.項目);
            return match.Success;
        }

        /// <summary>
        /// Same test with the rule's heading pattern; exceptions from an invalid pattern reach the
        /// caller.
        /// </summary>
        public bool CheckItem(BlItem aBlItem)
        {
            Regex regex = new Regex(aBlItem.項目パターン, RegexOptions.Compiled);
            Match match = regex.Match(this.項目);
            return match.Success;
        }

        /// <summary>
        /// Returns the first rule in list order whose heading pattern matches, so more specific
        /// patterns must come earlier. Returns null when none matches, when the list is null, or
        /// when a pattern met before a match is invalid, because the exception ends the whole
        /// search.
        /// </summary>
        public BlItem CheckItem(List<BlItem> wblItemList)
        {
            try
            {
                //書式リストの項目を順に実行
                for (int i = 0; i < wblItemList.Count; i++)
                {
                    if (this.CheckItem(wblItemList[i]))
                    {
                        return wblItemList[i];
                    }
                }
                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 記載チェック
        /// </summary>
        /// <param name="aBlItem"></param>
        /// <returns></returns>
        public bool CheckContent(BlItem aBlItem)
        {
            // Tests the rule's body pattern against 記載. An empty パターン accepts any body, and an
            // invalid one throws to the caller.
            Regex regex = new Regex(aBlItem.パターン, RegexOptions.Compiled);
            Match match = regex.Match(this.記載);
            return match.Success;
        }

        /// <summary>
        /// Resets character and paragraph shading over the whole paragraph to automatic, undoing
        /// AddColor and AddComment shading; comments stay in place.
        /// </summary>
        public void erase()
        {
            this.wParagraph.Range.Font.Shading.BackgroundPatternColor = WdColor.wdColorAutomatic;
            this.wParagraph.Range.Shading.ForegroundPatternColor = WdColor.wdColorAutomatic;
            this.wParagraph.Range.Shading.BackgroundPatternColor = WdColor.wdColorAutomatic;
        }

        /// <summary>
        /// Shades the range with a plain background of wdColor and adds a Word comment whose author
        /// is this assembly's name. A null range, which SetText2Rng returns for a missing part, is
        /// skipped without error.
        /// </summary>
        public void AddComment(global::Microsoft.Office.Interop.Word.Range range, string msg, WdColor wdColor)
        {
            if (range != null)
            {
                range.Shading.Texture = WdTextureIndex.wdTextureNone;
                range.Shading.ForegroundPatternColor = WdColor.wdColorAutomatic;
                range.Shading.BackgroundPatternColor = wdColor;
                wDocument.Comments.Add(range, msg).Author = Assembly.GetExecutingAssembly().GetName().Name;
            }
        }

        /// <summary>
        /// Same shading as AddComment, without a comment.
        /// </summary>
        public void AddColor(global::Microsoft.Office.Interop.Word.Range range, WdColor wdColor)
        {
            if (range != null)
            {
                range.Shading.Texture = WdTextureIndex.wdTextureNone;
                range.Shading.ForegroundPatternColor = WdColor.wdColorAutomatic;
                range.Shading.BackgroundPatternColor = wdColor;
            }
        }

        //文字列Rangeに文字列strのRangeを設定する（先頭idx文字目から）
        private global::Microsoft.Office.Interop.Word.Range SetText2Rng(Microsoft.Office.Interop.Word.Range rng, int idx, string str)
        {
            // Maps a string that starts idx text elements into rng.Text onto a document range.
            // Characters is 1-based, so the first character is Characters[idx + 1] and the last is
            // Characters[idx + length]; idx 1 and "【図1】" give Characters[2] to Characters[5]. An
            // empty string, an absent string, or an index past the end (the COM call throws) all
            // give null.
            global::Microsoft.Office.Interop.Word.Range trng;
            try
            {
                //文字列Rangeに文字列strのRangeを設定する（先頭idx文字目から）
                StringInfo wStr = new System.Globalization.StringInfo(str);
                if (wStr.LengthInTextElements == 0)
                {
                    trng = null;
                }
                else
                {
                    // Only checks that str occurs somewhere in rng; it does not check that it sits
                    // at idx.
                    if (rng.Text.Contains(str) == false) //含まれていない→終了
                    {
                        trng = null;
                    }
                    else
                    {
                        long s = rng.Characters[idx + 1].Start; //先頭のポジション取得
                        long e = rng.Characters[idx + wStr.LengthInTextElements].End; //終了のポジション取得
                        trng = wDocument.Range(s, e);
                    }
                }
                return trng;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Finds the first occurrence of str and turns its UTF-16 offset into a count of text
        /// elements before indexing Characters. Example: rng.Text "\t【図1】\r" and str "【図1】" give
        /// IndexOf 1, one element before it, and Characters[2] to Characters[5]. If the same text
        /// occurs earlier in the range, that earlier one is returned.
        /// </summary>
        private global::Microsoft.Office.Interop.Word.Range SetText2Rng(Microsoft.Office.Interop.Word.Range rng, string str)
        {
            global::Microsoft.Office.Interop.Word.Range trng;
            try
            {
                StringInfo wStr = new System.Globalization.StringInfo(str);
                if (wStr.LengthInTextElements == 0)
                {
                    trng = null;
                }
                else
                {
                    if (rng.Text.Contains(str) == false) //含まれていない→終了
                    {
                        trng = null;
                    }
                    else
                    {
                        int idx = rng.Text.IndexOf(str); //全文字内での該当文字列の開始位置
                        StringInfo subStr = new System.Globalization.StringInfo(rng.Text.Substring(0, idx));
                        //Range.Text：テキストで見るBug対処
                        long s = rng.Characters[subStr.LengthInTextElements + 1].Start; //先頭のポジション取得
                        long e = rng.Characters[subStr.LengthInTextElements + wStr.LengthInTextElements].End; //終了のポジション取得
                        trng = wDocument.Range(s, e);
                    }
                }
                return trng;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Only marks the instance disposed; no Word object is released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// One format rule. It also serves as the result of a match, with m_blparagraph linking it to
    /// the matched paragraph so that heading and body text are read through that link.
    /// </summary>
    internal class BlItem : IDisposable
    {
        /// <summary>
        /// Regex that a heading must match; the constructors that take it also copy it into 項目名.
        /// </summary>
        public string 項目パターン { get; set; }
        public string 項目名 { get; set; }
        /// <summary>
        /// Read live from the linked heading range, so it shows the current document text; empty
        /// while nothing is linked or the heading range is null.
        /// </summary>
        public string 項目
        {
            get
            {
                if (this.項目領域 != null)
                {
                    return this.項目領域.Text;
                }
                else
                {
                    return "";
                }
            }
        }
        public string パターン { get;set; }
        /// <summary>
        /// Second body regex, used only by IsContent2; empty by default, which matches any text.
        /// </summary>
        public string パターン2 { get; set; }
        /// <summary>
        /// Read live from the linked body range; "" rather than null when nothing is linked.
        /// </summary>
        public string 記載
        {
            get
            {
                if (this.記載領域 != null)
                {
                    return this.記載領域.Text;
                }
                else
                {
                    return "";
                }
            }
        }
        public string 記載2
        {
            get
            {
                return this.記載.Replace(" ", "").Replace("　", "");
            }
        }
        public string ガイド { get; set; }
        public bool 必須 { get; set; }
        public bool 重複可 { get; set; }
        public bool 段落必須 { get; set; }
        /// <summary>
        /// Last heading number accepted by CompareAndRefreshItemNumber, which compares the next
        /// heading with it; it starts at 0, so a first heading numbered 1 passes.
        /// </summary>
        public int 項目番号 { get; set; }

        /// <summary>
        /// Null while unlinked; otherwise the linked paragraph's heading range, which may itself be
        /// null.
        /// </summary>
        public Microsoft.Office.Interop.Word.Range 項目領域 
        {
            get {
                if (this.m_blparagraph == null)
                {
                    return null;
                }
                else
                {
                    return this.m_blparagraph.項目領域;
                }
            }
        }
        public Microsoft.Office.Interop.Word.Range 記載領域
        {
            get
            {
                if (this.m_blparagraph == null)
                {
                    return null;
                }
                else
                {
                    return this.m_blparagraph.記載領域;
                }
            }
        }

        private bool disposedValue;

        /// <summary>
        /// Set by callers after a match and cleared by Clear; every text and range property above
        /// reads through it.
        /// </summary>
        public BlParagraph m_blparagraph;
        public bool 親項目 { get; set; }
        public string 項目エラー { get; set; }
        public string 記載エラー { get; set; }
        /// <summary>
        /// Matched by IsCategory against a regex supplied by the caller.
        /// </summary>
        public string m_法域 { get; set; }

        /// <summary>
        /// Leaves all strings empty, all flags false and m_blparagraph null until a caller links a
        /// paragraph.
        /// </summary>
        public BlItem()
        {
            this.項目パターン = "";
            this.項目名 = "";
            this.パターン = "";
            this.パターン2 = "";
            this.ガイド = "";
            this.項目エラー = "";
            this.記載エラー = "";

            this.必須 = false;
            this.重複可 = false;
            this.段落必須 = false;

            this.項目番号 = 0;

            this.m_法域 = "";
        }

        /// <summary>
        /// Chains with an empty body pattern and 必須 set to true.
        /// </summary>
        public BlItem(string a項目パターン) : this(a項目パターン, "", true)
        {
        }

        public BlItem(string a項目パターン, string aパターン) : this(a項目パターン, aパターン, true)
        {
        }

        /// <summary>
        /// Same as the three-argument form with an empty body pattern, except that 必須 comes from
        /// the argument.
        /// </summary>
        public BlItem(string a項目パターン, bool a必須)
        {
            this.項目パターン = a項目パターン;
            this.項目名 = this.項目パターン;
            this.パターン = "";
            this.パターン2 = "";
            this.ガイド = "";
            this.項目エラー = "";
            this.記載エラー = "";

            this.必須 = a必須;
            this.重複可 = false;
            this.段落必須 = false;

            this.項目番号 = 0;

            this.m_法域 = "";
        }

        public BlItem(string a項目パターン, string aパターン, bool a必須)
        {
            this.項目パターン = a項目パターン;
            this.項目名 = this.項目パターン;
            this.パターン = aパターン;
            this.パターン2 = "";
            this.ガイド = "";
            this.項目エラー = "";
            this.記載エラー = "";

            this.必須 = a必須;
            this.重複可 = false;
            this.段落必須 = false;

            this.項目番号 = 0;

            this.m_法域 = "";
        }

        /// <summary>
        /// 項目パターンとの格子判定
        /// </summary>
        /// <returns></returns>
        public bool IsItem(string a項目)
        {
            // An invalid pattern gives false here instead of throwing, unlike the parameterless
            // overload.
            try
            {
                Regex regex = new Regex(this.項目パターン, RegexOptions.Compiled);
                Match match = regex.Match(a項目);
                return match.Success;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 項目パターンとの格子判定
        /// </summary>
        /// <returns></returns>
        public bool IsItem(Microsoft.Office.Interop.Word.Range a項目領域)
        {
            // Matches the range's current Text; a null range or an invalid pattern gives false.
            bool b = false;
            try
            {
                if (a項目領域 != null)
                {
                    Regex regex = new Regex(this.項目パターン, RegexOptions.Compiled);
                    Match match = regex.Match(a項目領域.Text);
                    b = match.Success;
                }
                return b;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 項目パターンとの格子判定
        /// </summary>
        /// <returns></returns>
        public bool IsItem()
        {
            // Uses the linked heading range. No link or no heading gives false, and an invalid
            // pattern throws to the caller.
            bool b = false;
            if (this.項目領域 != null)
            {
                Regex regex = new Regex(this.項目パターン, RegexOptions.Compiled);
                Match match = regex.Match(this.項目領域.Text);
                b = match.Success;
            }
            return b;
        }

        /// <summary>
        /// 記載パターンとの格子判定
        /// </summary>
        /// <returns></returns>
        public bool IsContent(Microsoft.Office.Interop.Word.Range a記載領域)
        {
            // A null range gives false; an invalid パターン throws to the caller.
            bool b = false;
            if (a記載領域 != null)
            {
                Regex regex = new Regex(this.パターン, RegexOptions.Compiled);
                Match match = regex.Match(a記載領域.Text);
                b = match.Success;
            }
            return b;
        }

        /// <summary>
        /// 記載パターンとの格子判定
        /// </summary>
        /// <returns></returns>
        public bool IsContent()
        {
            // 記載 never returns null, so the pattern always runs; with no link it is matched
            // against "", which an empty パターン accepts.
            bool b = false;
            if (this.記載 != null)
            {
                Regex regex = new Regex(this.パターン, RegexOptions.Compiled);
                Match match = regex.Match(this.記載);
                b = match.Success;
            }
            return b;
        }

        /// <summary>
        /// 記載パターン2との格子判定
        /// </summary>
        /// <returns></returns>
        public bool IsContent2(Microsoft.Office.Interop.Word.Range a記載領域)
        {
            // Same as IsContent(Range) but with パターン2.
            bool b = false;
            if (a記載領域 != null)
            {
                Regex regex = new Regex(this.パターン2, RegexOptions.Compiled);
                Match match = regex.Match(a記載領域.Text);
                b = match.Success;
            }
            return b;
        }

        /// <summary>
        /// 記載パターン2との格子判定
        /// </summary>
        /// <returns></returns>
        public bool IsContent2()
        {
            // Same as IsContent() but with パターン2.
            bool b = false;
            if (this.記載 != null)
            {
                Regex regex = new Regex(this.パターン2, RegexOptions.Compiled);
                Match match = regex.Match(this.記載);
                b = match.Success;
            }
            return b;
        }

        /// <summary>
        /// An empty argument accepts every category. Otherwise the argument is a regex and must
        /// match m_法域, so an item whose m_法域 is still "" passes only patterns that match an empty
        /// string.
        /// </summary>
        public bool IsCategory(string a法域)
        {
            bool b = true;
            if (a法域 != "")
            {
                Regex regex = new Regex(a法域, RegexOptions.Compiled);
                Match match = regex.Match(this.m_法域);
                b = match.Success;
            }
            return b;
        }

        /// <summary>
        /// Resets patterns, link, error texts and category; 項目パターン, 項目名, the flags and 項目番号 keep
        /// their values.
        /// </summary>
        public void Clear()
        {
            this.パターン = "";
            this.パターン2 = "";
            this.m_blparagraph = null;
            this.項目エラー = "";
            this.記載エラー = "";
            this.m_法域 = "";
        }

        //------------------------------------------------------------
        //　クローン作成
        //------------------------------------------------------------
        public BlItem ShallowCopy()
        {
            // MemberwiseClone copies field by field, so the copy shares the same BlParagraph and
            // Word ranges as the original.
            return (BlItem)this.MemberwiseClone();
        }

        public int GetNumber()
        {
            // Returns the first run of half- or full-width digits in the linked heading, narrowed
            // by StrConv and parsed. For example "【請求項１２】" gives "１２", then "12", then 12. No
            // link, no digits or a number too large for int all give 0.
            int n = 0;
            try
            {
                if (this.m_blparagraph.項目領域 != null)
                {
                    Regex regex = new Regex(@"([０-９0-9]+)", RegexOptions.Compiled);
                    Match match = regex.Match(this.m_blparagraph.項目領域.Text);
                    if (match.Success)
                    {
                        if (match.Value.Length >= 0)
                        {
                            n = int.Parse(Strings.StrConv(match.Value, VbStrConv.Narrow, 0));
                        }
                    }
                }
                return n;
            }
            catch (Exception)
            {
                return n;
            }
        }

        public bool CompareAndRefreshItemNumber()
        {
            // The result starts true, so paths that neither branch handles, including no heading
            // and exceptions, report the number as in sequence.
            bool b = true;
            int p = 0;

            try
            {
                if (this.項目領域 != null)
                {
                    //「請求項2A」⇒正規表現パターン：「請求項([０-９0-9]+)([Ａ-Ｚａ-ｚA-Za-z]?)」
                    if (this.項目パターン.Contains(@"([０-９0-9]+)([Ａ-Ｚａ-ｚA-Za-z]?)"))
                    {
                        Regex regex = new Regex(項目パターン, RegexOptions.Compiled);
                        Match match = regex.Match(this.項目領域.Text);
                        if (match.Success)
                        {
                            p = int.Parse(Strings.StrConv(match.Groups[1].Value , VbStrConv.Narrow, 0));
                            // Groups.Count includes group 0, so a pattern with exactly the digit
                            // and letter groups gives 3. A pattern with further groups takes
                            // neither branch and leaves 項目番号 unchanged.
                            if (match.Groups.Count == 3)
                            {
                                // Accepts the same number again for a lettered variant or the next
                                // number. With 項目番号 2, "【請求項２Ａ】" passes and "【請求項４】" fails, and
                                // 項目番号 becomes 4 either way, so later headings are checked against
                                // the new value.
                                if (p == this.項目番号 || (p == 1 + this.項目番号))
                                {
                                    b = true;
                                }
                                else
                                {
                                    b = false;
                                }
                                this.項目番号 = p;
                            }
                            else if (match.Groups.Count == 2)
                            {
                                if (p == 1 + this.項目番号)
                                {
                                    b = true;
                                }
                                else
                                {
                                    b = false;
                                }
                                this.項目番号 = p;
                            }
                        }
                    }
                    //「図[０-９0-9]」
                    else if (this.項目パターン.Contains(@"[０-９0-9]"))
                    {
                        Regex regex = new Regex(項目パターン, RegexOptions.Compiled);
                        Match match = regex.Match(this.項目領域.Text);
                        if (match.Success)
                        {
                            // Needs at least one capture group, and only group 1 is read. It must
                            // be exactly one more than the stored number: with 項目番号 3, 図4 passes
                            // and 図6 fails, and both store the new number.
                            if (match.Groups.Count >= 2)
                            {
                                p = int.Parse(Strings.StrConv(match.Groups[1].Value, VbStrConv.Narrow, 0));
                                if (p == 1 + this.項目番号 )
                                {
                                    b = true;
                                }
                                else
                                {
                                    b = false;
                                }
                                this.項目番号 = p;
                            }
                        }
                    }
                }
                return b;
            }
            catch (Exception)
            {
                // A parse failure, for example a group 1 that holds no digits, lands here with the
                // result still true and 項目番号 unchanged.
                return b;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }

    //全角ASCII文字・半角カタカナの判定
    internal class CheckJIS : IDisposable
    {
        private bool disposedValue;
        /// <summary>
        /// State of the last string check: m_target is the string checked, and m_errorTarget and
        /// m_errorPos are the first rejected character and its UTF-16 index, or empty and -1 when
        /// all passed.
        /// </summary>
        public int m_errorPos { get; set; }
        public string m_target { get; set; }
        public string m_errorTarget { get; set; }

        //コンストラクタ
        public CheckJIS()
        {
            this.m_target = "";
            this.m_errorTarget = "";
            this.m_errorPos = -1;
        }
        /// <summary>
        /// One encoder shared by every instance; it is used only to turn a single character into
        /// bytes.
        /// </summary>
        private static readonly Encoding encodingISO2022 = System.Text.Encoding.GetEncoding("iso-2022-jp");

        /// <summary>
        /// JIS X 0208以外のマルチバイトを検出
        /// </summary>
        /// <returns>true:マルチバイト文字なし false:JIS X 0208以外のマルチバイト あり</returns>
        public bool IsJISX0208(string target)
        {
            this.m_target = target;
            this.m_errorTarget = "";
            this.m_errorPos = -1;

            // Walks UTF-16 code units one at a time and stops at the first rejection, so at most
            // one character is reported; an empty string returns true.
            for (int i = 0; i < target.Length; i++)
            {
                string wTarget = target.Substring(i, 1);
                if (this.IsASCII(wTarget) == false) //ASCII文字でない場合
                {
                    // A character that ISO-2022-JP writes as two JIS X 0208 bytes comes out as
                    // eight: a three-byte escape into the set, the two code bytes, and a
                    // three-byte escape back.
                    byte[] targetBytes = encodingISO2022.GetBytes(wTarget);

                    //全角のASCII文字
                    if (targetBytes.Length == 1)
                    {
                        this.m_errorPos = i;
                        this.m_errorTarget = wTarget;
                        return false;
                    }

                    //JIS X 0208文字判定
                    if (IsJISX0208(targetBytes) == false)
                    {
                        this.m_errorPos = i;
                        this.m_errorTarget = wTarget;
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// ASCII文字判定
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        private bool IsASCII(string target)
        {
            // Code units up to 0x7E, control characters included, and the no-break space count as
            // ASCII and are never encoded; an empty string returns false.
            if (target.Length <= 0)
            {
                return false;
            }
            int wNo = target[0];

            //0xA0：ノーブレークスペース
            if (wNo <= 0x7E || wNo == 0xA0)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// JIS X 0208判定
        /// </summary>
        /// <param name="targetBytes"></param>
        /// <returns></returns>
        private bool IsJISX0208(byte[] targetBytes)
        {
            // Any other length means the character did not encode as one two-byte JIS X 0208 code,
            // so it is rejected.
            if (targetBytes.Length != 8)
            {
                return false;
            }

            //ISO-2022-JP
            //文字開始(0x1B,0x24,0x42) + 2バイト + 文字終了(0x1B,0x28,0x42)
            int kuten = targetBytes[3] - 0x20; //区点分割
            int tenten = targetBytes[4] - 0x20;
            // Rows 1 to 8 accept only the listed cell ranges. Any other row goes to default, which
            // accepts rows 0x10 to 0x54 within their own cell limits, so rows 9 to 0x0F and rows
            // above 0x54 are rejected.
            switch (kuten)
            {
                case 1:
                    if (1 <= tenten && tenten <= 94)
                    {
                        return true;
                    }
                    break;
                case 2:
                    if (1 <= tenten && tenten <= 0xE)
                    {
                        return true;
                    }
                    if (0x1A <= tenten && tenten <= 0x21)
                    {
                        return true;
                    }
                    if (0x2A <= tenten && tenten <= 0x30)
                    {
                        return true;
                    }
                    if (0x3C <= tenten && tenten <= 0x4A)
                    {
                        return true;
                    }
                    if (0x52 <= tenten && tenten <= 0x59)
                    {
                        return true;
                    }
                    break;
                case 3:
                    if (0x10 <= tenten && tenten <= 0x19)
                    {
                        return true;
                    }
                    else if (0x21 <= tenten && tenten <= 0x3A)
                    {
                        return true;
                    }
                    else if (0x41 <= tenten && tenten <= 0x5A)
                    {
                        return true;
                    }
                    break;
                case 4:
                    if (1 <= tenten && tenten <= 0x53)
                    {
                        return true;
                    }
                    break;
                case 5:
                    if (1 <= tenten && tenten <= 0x56)
                    {
                        return true;
                    }
                    break;
                case 6:
                    if (1 <= tenten && tenten <= 0x18)
                    {
                        return true;
                    }
                    if (0x21 <= tenten && tenten <= 0x38)
                    {
                        return true;
                    }
                    break;
                case 7:
                    if (1 <= tenten && tenten <= 0x21)
                    {
                        return true;
                    }
                    if (0x31 <= tenten && tenten <= 0x51)
                    {
                        return true;
                    }
                    break;
                case 8:
                    if (1 <= tenten && tenten <= 0x20)
                    {
                        return true;
                    }
                    break;
                default:
                    // Continuing the example, row 0x10 with cell 1 falls in this range and is
                    // accepted.
                    if (0x10 <= kuten && kuten <= 0x2E)
                    {
                        if (1 <= tenten && tenten <= 0x5E)
                        {
                            return true;
                        }
                    }
                    else if (kuten == 0x2F)
                    {
                        if (1 <= tenten && tenten <= 0x33)
                        {
                            return true;
                        }
                    }
                    else if (0x30 <= kuten && kuten <= 0x53)
                    {
                        if (1 <= tenten && tenten <= 0x5E)
                        {
                            return true;
                        }
                    }
                    else if (kuten == 0x54)
                    {
                        if (1 <= tenten && tenten <= 6)
                        {
                            return true;
                        }
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// Only marks the instance disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }

    internal class PatDocument : IDisposable
    {
        private Microsoft.Office.Interop.Word.Document wDocument;
        /// <summary>
        /// Whole-document range set by eraseMarker; null after it runs on a document with no
        /// characters.
        /// </summary>
        public Microsoft.Office.Interop.Word.Range m_rangeAll { get; set; }
        private bool disposedValue;
        List<StyleBibliography> m_docList = new List<StyleBibliography>();

        public bool TrackRevisions { get; set; }

        public PatDocument(Microsoft.Office.Interop.Word.Document aDocument)
        {
            // The tracking flag is recorded for callers; eraseMarker and 垂直タブを改行に also
            // return at once while tracking is on.
            this.TrackRevisions = aDocument.TrackRevisions;
            this.wDocument = aDocument;
            // The document has already been stored, so the object is still built when tracking is
            // on and the message is only a warning.
            if (aDocument.TrackRevisions)
            {
                MessageBox.Show("変更履歴の記録をオフしてくたさい");
                return;
            }
        }

        public void eraseMarker()
        {
            if (this.wDocument.TrackRevisions)
            {
                return;
            }
            if (this.wDocument.Characters.Count > 0)
            {
                // The range ends at the end of the last character, so the final paragraph mark is
                // included.
                this.m_rangeAll = this.wDocument.Range(0, this.wDocument.Characters[this.wDocument.Characters.Count].End);
                this.m_rangeAll.Font.Shading.BackgroundPatternColor = WdColor.wdColorAutomatic;
                this.m_rangeAll.Shading.ForegroundPatternColor = WdColor.wdColorAutomatic;
                this.m_rangeAll.Shading.BackgroundPatternColor = WdColor.wdColorAutomatic;
            }
            else
            {
                this.m_rangeAll = null;
            }
        }

        public void 垂直タブを改行に()
        {
            if (this.wDocument.TrackRevisions)
            {
                return;
            }
            //アクティブウインドウの記録保存
            int wActiveFrm_s = this.wDocument.Application.Selection.Start;
            int wActiveFrm_e = this.wDocument.Application.Selection.End;
            //先頭から選択
            this.wDocument.Application.Selection.WholeStory();

            //>>>> 垂直タブを改行に >>>>>
            Microsoft.Office.Interop.Word.Find wFind = this.wDocument.Application.Selection.Find;
            wFind.ClearFormatting();
            wFind.Text = "^l";
            wFind.Replacement.ClearFormatting();
            wFind.Replacement.Text = "^p";
            wFind.MatchFuzzy = false;
            wFind.Forward = true;
            wFind.Execute(FindText: "^l", ReplaceWith: "^p", Replace: WdReplace.wdReplaceAll);

            //元のSelectionに戻す
            this.wDocument.Application.Selection.End = wActiveFrm_e;
            this.wDocument.Application.Selection.Start = wActiveFrm_s;
        }

        /// <summary>
        /// Removes every comment in the document, not only those added through AddComment.
        /// </summary>
        public void deleteComment()
        {
            if (this.wDocument.Comments.Count>0)
            {
                this.wDocument.DeleteAllComments();
            }
        }

        /// <summary>
        /// Runs the paragraph check on the ProgressForm's worker and maps the dialog result: Cancel
        /// and Abort show a message and return false, OK returns true, and any other result also
        /// returns true. On Abort, the message comes from the exception the form keeps in Error.
        /// </summary>
        public bool DoBibliographicCheck()
        {
            bool r = true;

            ProgressForm wprogressForm = new ProgressForm("書誌事項Lint", new DoWorkEventHandler(this.ProgressDialog_Support_DoBibliographicCheck), 16);
            DialogResult dlgResult = wprogressForm.ShowDialog();

            if (dlgResult == DialogResult.Cancel)
            {
                MessageBox.Show("キャンセルされました");
                r = false;
            }
            else if (dlgResult == DialogResult.Abort)
            {
                //作業の例外エラーでダイアログが閉じた場合
                Exception oriError = wprogressForm.Error;
                MessageBox.Show("エラー: " + oriError.Message);
                r = false;
            }
            else if (dlgResult == DialogResult.OK)
            {
                r = true;
            }
            wprogressForm.Dispose();
            return r;
        }

        private void ProgressDialog_Support_DoBibliographicCheck(object sender, DoWorkEventArgs e)
        {
            // Runs on the BackgroundWorker, so reporting and cancellation go through this sender.
            BackgroundWorker wRefresh = (BackgroundWorker)sender;

            string strProgress = "";

            int iTime1 = Environment.TickCount;

            int icount = 0;

            StyleBibliography s = new StyleBibliography();

            // 段落を回す
            foreach (Microsoft.Office.Interop.Word.Paragraph wPara in this.wDocument.Paragraphs)
            {
                // A new BlParagraph is parsed for every paragraph, empty ones included, and handed
                // to the same StyleBibliography, so that object receives the paragraphs in
                // document order.
                BlParagraph bp = new BlParagraph(wDocument, wPara);

                    // 段落ごとのチェック（一段落の処理ここから）
                    s.SetBlParagraph(bp);

                    //項目があれば、項目名に更新
                    if (bp.項目.Length > 0)
                    {
                        strProgress = bp.項目;
                    }

                    icount++;

                // キャンセルチェック
                if (wRefresh.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // 200msecおき 進捗表示
                System.Threading.Thread.Sleep(5);
                // The 5 ms pause on every paragraph adds to the run time; progress is reported
                // only when more than 200 ms have passed since the last report.
                int iTime = Environment.TickCount;
                if ((iTime - iTime1) > 200)
                {
                    // Integer percentage of paragraphs done; 37 of 150 gives 3700 / 150 = 24.
                    int ipercent = icount * 100 / this.wDocument.Paragraphs.Count;
                    wRefresh.ReportProgress(ipercent, strProgress);
                    iTime1 = iTime;
                }
            }

            // 段落チェックのインスタンスを終了させる
            s.SetBlParagraph(null);

            e.Result = 0;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                this.disposedValue = true;
            }
        }

        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを 'Dispose(bool disposing)' メソッドに記述します
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}
