/*
 * Checks the bibliographic headings of a document one paragraph at a time. SetBlParagraph sorts
 * incoming paragraphs into a main buffer, opened by 【書類名】, and a second buffer for a document
 * nested under 【補正の内容】 and similar headings. When a buffer closes, GetItemList scores the
 * candidate item lists and keeps the best one. CheckItemList then runs each paragraph through
 * CheckItem, which marks headings and contents with coloured comments, and CheckMandatory reports
 * required items that were never seen. Parent items pass the following paragraphs to a
 * StyleSubBibliography until it declines one. The numbers it collected then flow back into this
 * object.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Linq;
using BibliographicLint.WrapJpoApi;
using Microsoft.Office.Interop.Word;
namespace BibliographicLint.BLint {

	/// <summary>
	/// 文書の書誌事項のスタイルクラス
	///
	/// </summary>
	internal partial class StyleBibliography : IDisposable{

		// ここに1文章の切れ目を教える
		public bool SetBlParagraph(BlParagraph blParagraph) {

			// A null paragraph ends the input. The nested buffer is flushed before the main one,
			// and each gets a trailing null so CheckItem and any open sub-bibliography see the
			// end. False tells the caller everything was processed.
			if (blParagraph == null) {							//	ここに1文章の切れ目を教える
				if (m_blParagraphs2.Count > 0) {				//	【手数料補正】
					m_blParagraphs2.Add(blParagraph);
					// The first paragraph of each buffer is a 【書類名】 paragraph, and its 記載 goes to
					// SetBlList before a list is chosen. The list must be chosen before
					// CheckItemList, because CheckItem matches against blItemList.
					SetBlList(m_blParagraphs2[0].記載);
					blItemList = GetItemList(m_blParagraphs2);
					CheckItemList(m_blParagraphs2);
					CheckMandatory();	//	 必須項目のチェック
					m_blParagraphs2.Clear();
					this.subBibliography = null;
				}
				if(m_blParagraphs.Count > 0){
					m_blParagraphs.Add(blParagraph);
					SetBlList(m_blParagraphs[0].記載);		//	対象はm_blParagraphs1
					blItemList = GetItemList(m_blParagraphs);	//	 blParagraph1のリストを調べる
					CheckItemList(m_blParagraphs);				//	 文章単位のチェック
					CheckMandatory();							//	 必須項目のチェック
					m_blParagraphs.Clear();
					this.subBibliography = null;
				}
				return false;			//	処理されたので、項目がなくなったというメッセージとして使います
			}

			// Until a 【書類名】 arrives, paragraphs are dropped; that heading opens the main buffer.
			if (m_blParagraphs.Count == 0) {						//	初めの段落待ち状態
				if (blParagraph.CheckItem("【書類名】")) {
					 m_blParagraphs.Clear ();
					m_blParagraphs.Add(blParagraph);
					}
			} else if (LastItem(m_blParagraphs) == "【返還請求対象書類】") {	//	【返還請求対象書類】対応
				if (m_blParagraphs2.Count == 0) {
					m_blParagraphs.Add(blParagraph);
				}
			} else if (LastItem(m_blParagraphs) == "【補正の内容】" 
			           || LastItem(m_blParagraphs) == "【補完の内容】" 
			           || LastItem(m_blParagraphs) == "【訂正の内容】" 
			           || LastItem(m_blParagraphs) == "【意匠の説明】") {		//	【補正の内容】対応
				// Under these four headings, paragraphs stay in the main buffer. A 【書類名】 there is
				// stored in both buffers and opens the nested one. LastItem then returns that
				// 【書類名】, so later lines are routed by the branches below.
				if (m_blParagraphs2.Count == 0 ) {
					m_blParagraphs.Add(blParagraph);
					if (blParagraph.CheckItem("【書類名】")) { 
						m_blParagraphs2.Clear();
						m_blParagraphs2.Add(blParagraph);
					}
				}
			} else if(blParagraph.CheckItem("【手数料補正】")						//	【手数料補正】対応
			          || blParagraph.CheckItem("【手数料の表示】") 	//	【手数料の表示】対応
			          || blParagraph.CheckItem("【その他】")				//	【その他】対応
			          || blParagraph.CheckItem("【手続補正([０-９0-9]+)】")	//	【手続補正1】対応
			         || blParagraph.CheckItem("【訂正の理由等】")				//	【訂正の理由等】
			         || blParagraph.CheckItem("【誤訳訂正([０-９0-9]+)】")	//	【誤訳訂正3】
			         || blParagraph.CheckItem("【意匠([０-９0-9]+)】")		//	【意匠1】
			         ) {
				// These headings close a nested document: it is checked and cleared first, then
				// the heading itself joins the main buffer.
				if (m_blParagraphs2.Count > 0 ) {
					SetBlList(m_blParagraphs2[0].記載);		//	対象はm_blParagraphs2
					blItemList = GetItemList(m_blParagraphs2);	//	 blParagraph2のリストを調べる
					CheckItemList(m_blParagraphs2);				//	 文章単位のチェック
					CheckMandatory();							//	 必須項目のチェック
					m_blParagraphs2.Clear();
					this.subBibliography = null;
				}
				m_blParagraphs.Add(blParagraph);
			} else if (blParagraph.CheckItem("【書類名】")) {
				// Ends the document as the null terminator does: a nested document still in the
				// second buffer is checked first, then the main buffer, before it is reused for the
				// new 【書類名】.
				SetBlParagraph(null);									//	文章終了を合図する
				m_blParagraphs.Add(blParagraph);						//	 文章バッファに格納する
			} else if(m_blParagraphs2.Count > 0 ) {
				// While a nested document is open, plain paragraphs go only to it. Otherwise they
				// go to the main buffer if one is open.
				m_blParagraphs2.Add(blParagraph);
			} else if(m_blParagraphs.Count > 0 ) {
				m_blParagraphs.Add(blParagraph);
			}
			return true;
		}
		//	文章ブロックごとのリストを返す項目リストを作成する
		//	選択は、参照リストと比較して、項目と必須項目の組み合わせの数で決める
		private List<BlItem> GetItemList(List<BlParagraph> aBlParagraphs) {

			// Each candidate list gets a score n, and the first list with the highest score wins.
			// Example: scores 4, 7, 7 return the list at index 1. With no candidates the result is
			// null.
			int n;
			List<int> scoreList = new List<int>();
			StyleSubBibliography subBib = null;
			if (blItemList2.Count == 0) return null;
			//	参照リストと同じ項目リストを取得する
			foreach (List<BlItem> list in this.blItemList2) {			//	blItemList2はメンバ変数

				n = 0;
			subBib = null;

				foreach (BlParagraph bl in aBlParagraphs) {					//	aBlParagraphsは文章ブロック【・・・】の中に含まれるもの
					// An open scoring sub-bibliography consumes paragraphs. The paragraph it
					// declines ends it and adds its m_myScore, and that paragraph is then also
					// scored against this list.
					if (subBib != null) {
						if (subBib.SetBlParagraph (bl)) {
							continue;	
						} else {
							n += subBib.m_myScore;
							subBib.Dispose ();
							subBib = null;
						}
					}
				if (bl == null) 	{
					continue;
						}
				if (bl.項目領域 != null) {
						// Per heading: +1 when the list knows it, or -1 when m_法域 is set and
						// differs. A content pattern then adds or subtracts one, so a known
						// heading with matching content scores 2, and a foreign-法域 heading with
						// bad content scores -2. Unknown headings score 0.
						int n2 = 0;
					BlItem bi = bl.CheckItem(list);			//	項目
						if (bi != null) {							//	項目がブロックに存在する
						n2 = 1;
						if (this.m_法域.Length > 0 && this.m_法域 != bi.m_法域) {
							n2 = -1;
							}
						if (bi.パターン.Length > 0) {
							if (bl.CheckContent(bi)) {							//	項目領域がパターンマッチしていれば
								n2++;
							} else {
								n2--;
							}
						}
						// A parent item opens a StyleSubBibliography in scoring mode (false) for
						// the paragraphs that follow. It is discarded when it has no 主項目.
						if (bi.親項目) {
							subBib = new StyleSubBibliography (bl.項目, this, false);
							if (subBib.m_主項目.Length > 0) {
								subBib.m_法域 = bi.m_法域;
							subBib.SetBlParagraph(bl);
							} else {
								subBib.Dispose();
								subBib = null;
							}
						}
					}
					n += n2;
				}
					}
				// A sub-bibliography still open after the last paragraph is finished with null,
				// and its score is added.
				if (subBib != null) {
					subBib.SetBlParagraph (null);
					n += subBib.m_myScore;
					subBib.Dispose ();
					subBib = null;
				}										//	項目がブロックに存在しなければ

				// Each mandatory item adds 1 when some paragraph carries it and subtracts 1
				// otherwise, so lists whose required items are absent lose ground.
				foreach (BlItem bi in list) {									//	参照リストに必須項目が存在する
					int n2 = 0;
					if (bi.必須) {
						n2 = -1;
						foreach (BlParagraph bl in aBlParagraphs) {				//	aBlParagraphsは文章ブロック【・・・】の中に含まれるもの
							if(bl == null) continue;
							if (bl.CheckItem (bi)) {								//	項目領域がパターンマッチしていれば
								n2 = 1;
								break;
							}
						}
						n += n2;
					}										//	項目がブロックに存在しなければ
				}
				scoreList.Add (n);
			}

			int m = 0;
			for (m = 0; m < scoreList.Count; m++) {
				if (scoreList [m] == scoreList.Max ()) {
					break;
				}
			}
			return blItemList2[m];
		}
		
		//	最後の日本語の項目を返す
		public string LastItem(List<BlParagraph> aBlParagraphs) {
			string result = "";
			// Walks backwards, skipping nulls and paragraphs without a heading. Returns an empty
			// string when none has one.
			for (int n = aBlParagraphs.Count - 1; n >= 0; n--) {
				if (aBlParagraphs [n] != null && aBlParagraphs [n].項目 != null && aBlParagraphs [n].項目.Length > 0) {
					result = aBlParagraphs [n].項目;
					break;
				}
			}
			return result;
		}
		//	個々の文章を処理する
		public void CheckItemList(List<BlParagraph> aBlParagraphs) {

			// Numbering counters restart for each buffer. The buffers passed in end with a null,
			// which lets CheckItem close an open sub-bibliography.
			m_段落番号 = 0;
			m_数番号 = 0;
			m_化番号 = 0;
			m_表番号 = 0;
			foreach (BlParagraph bl in aBlParagraphs) {
				CheckItem (bl);
			}
		}
		//	文章を処理して、文章が完結したときにコメントを表示する
		//	blParagraphはnull終了を想定しているので、最後にnullを与えること
		public bool CheckItem(BlParagraph blParagraph) {

			bool res = true;

			if (this.blItemLast != null) {
				// A heading marked 段落必須 requires the next paragraph to carry a four-digit number
				// such as 【0001】. The flag is cleared after that one paragraph either way.
				if (this.blItemLast.段落必須) {
					if (blParagraph != null ) {
						if (blParagraph.CheckItem("【([０-９0-9]{4})】") == false) {
							blParagraph.AddComment(blParagraph.全領域, ":ここには段落番号の記載が必要です。", Microsoft.Office.Interop.Word.WdColor.wdColorRed);
						}
					}
				}
				this.blItemLast.段落必須 = false;

					if (this.subBibliography != null) {						//	O 出願番号、O 特許番号、O 発送番号
						// While the sub-bibliography accepts paragraphs, they are checked there
						// and its counters are copied back, so numbering continues after it.
						if (this.subBibliography.SetBlParagraph (blParagraph)) {
							this.m_段落番号 = this.subBibliography.m_段落番号;
							this.m_数番号 = this.subBibliography.m_数番号;
							this.m_化番号 = this.subBibliography.m_化番号;
							this.m_表番号 = this.subBibliography.m_表番号;	
							return true;
						} else  {
						// When it declines, each number it found replaces ours only if non-empty,
						// and it is disposed. The declined paragraph is then checked below as an
						// ordinary one.
						if (this.subBibliography.m_出願番号.Length > 0 ) {
							this.m_出願番号 = this.subBibliography.m_出願番号;
							}
						if (this.subBibliography.m_国際出願番号.Length > 0 ) {
							this.m_国際出願番号 = this.subBibliography.m_国際出願番号;
						}
						if (this.subBibliography.m_出願の区分.Length > 0 ) {
							this.m_出願の区分 = this.subBibliography.m_出願の区分;
						}
						if (this.subBibliography.m_登録番号.Length > 0 ) {
							this.m_登録番号 = this.subBibliography.m_登録番号;
						}
						}

					this.m_段落番号 = this.subBibliography.m_段落番号;
					this.m_数番号 = this.subBibliography.m_数番号;
					this.m_化番号 = this.subBibliography.m_化番号;
					this.m_表番号 = this.subBibliography.m_表番号;
					this.subBibliography.Dispose();
					this.subBibliography = null;
				}
			}
			// The null terminator only serves to close the sub-bibliography.
			if (blParagraph == null) return res;											//	書誌事項のブロックを対象にしているのでここでおしまい

			if (blParagraph.全体不正文字.Length > 0) {
				blParagraph.AddComment(blParagraph.全体不正文字領域, ":不正な文字コードが使われています。", WdColor.wdColorRed);
			}

			if ( blParagraph.項目領域 != null) {
				m_項目 = blParagraph.項目;
				// Binds the matching list entry to this paragraph. A repeated heading that is not
				// 重複可 then finds no free entry and is reported as undefined.
				this.blItem =GetItemAndDup(blParagraph);
				if (this.blItem != null) {
					this.blItem.m_blparagraph = blParagraph;
					if (this.blItem.CompareAndRefreshItemNumber()) {	//	連番だったら
						blParagraph.AddColor(blParagraph.項目領域, WdColor.wdColorLightGreen);
					} else {
						blParagraph.AddComment(blParagraph.項目領域, this.blItem.項目名 + "が連番になっていません", WdColor.wdColorRed);
					}
					if (blParagraph.記載領域 != null) {
						if (blParagraph.CheckContent(this.blItem) == false) {
							blParagraph.AddComment(blParagraph.記載領域, this.blItem.ガイド, WdColor.wdColorRed);
						}
					}
					CheckItemDetail(this.blItem);
					if (this.blItem.親項目) {
						// A parent item passes its following paragraphs to a checking
						// sub-bibliography (true), starting with this heading itself.
						this.subBibliography = new StyleSubBibliography(blParagraph.項目, this,true);
						if (this.subBibliography.m_主項目.Length > 0) {
							this.subBibliography.SetBlParagraph(blParagraph);	//	 文章行ごとに処理したいので、これを用意した
						}else {
							subBibliography.Dispose ();
							subBibliography = null;
						}
					}
					this.blItemLast = this.blItem;
				} else {
					blParagraph.AddComment(blParagraph.項目領域, "未定義の項目です", WdColor.wdColorRed);
				}
			} else {
				// A line without a heading continues the last heading and is checked against that
				// item's パターン2.
				if (blItemLast != null) {
					if (blItemLast.パターン2.Length > 0) {
						if (blItemLast.IsContent2(blParagraph.全領域) == false) {
							blParagraph.AddComment(blParagraph.全領域, blItemLast.ガイド, WdColor.wdColorRed);
						}
					}
				}
			}
			return true;
		}

		private void CheckItemDetail(BlItem blItem) {
			switch(blItem.項目) {
				// Stores the application number for later 【発送番号】 checks and reports whether
				// AppProgress found the case.
				case "【出願番号】":
					if (blItem != null) {
						if (blItem.記載領域 != null) {
							m_出願番号 = blItem.記載領域.Text;
							using (AppProgress app = new AppProgress(m_出願番号)) {
								if (app != null) {
									if (app.m_tj != null && app.m_tj.m_error == app.m_tj.e_NONE) {
										blItem.m_blparagraph.AddComment(blItem.記載領域,"OK 出願済み案件", WdColor.wdColorLightTurquoise);
									}else {
										blItem.m_blparagraph.AddComment(blItem.記載領域,"?? 出願されていないか未公開です。", WdColor.wdColorRed);
									}
								}
								return;
							}
						}
					}
					break;
				case "【特許番号】":
					if (blItem != null) {
						if (blItem.記載領域 != null) {
							m_登録番号 = blItem.記載領域.Text;
							using (CaseNumberReference app = new CaseNumberReference(m_登録番号)) {
								if (app != null) {
									if (app.m_tj != null && app.m_tj.m_error == app.m_tj.e_NONE) {
										blItem.m_blparagraph.AddComment(blItem.記載領域,"OK 登録案件", WdColor.wdColorLightTurquoise);
										// The year, a hyphen and the six-digit serial: "2020012345"
										// gives "特願2020-012345". This becomes the number the later
										// 【発送番号】 lookup uses.
										m_出願番号 = "特願" + app.m_tj.m_data.applicationNumber.Substring(0, 4) + "-" + app.m_tj.m_data.applicationNumber.Substring(4);
									}else {
										blItem.m_blparagraph.AddComment(blItem.記載領域,"?? 登録されていません。", WdColor.wdColorRed);
									}
								}
								return;
							}
						}
					}
					break;
				case "【発送番号】":
					if (blItem != null) {
						if (blItem.記載領域 != null) {
							// Uses m_出願番号 from an earlier 【出願番号】, 【特許番号】 or closed
							// sub-bibliography. When the lookup fails, no comment is added;
							// otherwise a mismatch shows the number AppProgress expects.
							using (AppProgress app = new AppProgress(m_出願番号)) {
								if (app != null) {
									if (app.m_tj != null && app.m_tj.m_error == app.m_tj.e_NONE) {
										if (app.isOAdocumentNumber(blItem.記載)) {		//	アプリケーションの発送番号は最新のもの
											blItem.m_blparagraph.AddComment(blItem.記載領域,"OK " + app.OAdocument(blItem.記載), WdColor.wdColorLightTurquoise);
										}else {
											blItem.m_blparagraph.AddComment(blItem.記載領域,"NG 発送番号は" + app.OAdocumentNumber(), WdColor.wdColorRed);
										}
									}
								}
							}
						}
					}
					break;
			}
			return;
		}
		//	必須項目が欠けている場合に示す
		public void CheckMandatory() {

			string astr = "";
			if (blItemList == null) return;
			if (blItemList.Count > 0) {

				// Starts at index 1, so the list's first item is never reported. Each 必須 entry
				// whose 項目領域 is still null adds one line.
				for (int n = 1; n < blItemList.Count; n++) {
					if (blItemList[n].項目領域 == null) {
						if (blItemList [n].必須 ) {
							astr += blItemList[n].項目名 + "が欠落しています\r\n";
						}
					}
				}
				if (astr.Length > 0) {
					// The message goes through the main buffer's first paragraph, at the first
					// item's range, even while the nested buffer is being checked.
					m_blParagraphs[0].AddComment(blItemList[0].項目領域, astr, WdColor.wdColorRed);
				}
			}
		}

		//	項目が一致する項目を返す
		//	2020/05/08 書誌事項が対象になっている
		private BlItem GetItemAndDup(BlParagraph blParagraph) {
			if (blItemList == null) return null;
			// Searches from the end for an entry not yet tied to a paragraph and ties it. For a
			// 重複可 entry, an optional copy numbered by GetNumber is inserted right after it.
			// Because the search runs backwards, the next occurrence of that heading binds the
			// copy, which inserts another.
			for (int n = blItemList.Count - 1; n >= 0; n--) {	//	逆順にサーチする
				if (blItemList[n].IsItem(blParagraph.項目) && (blItemList[n].m_blparagraph == null)) {
				blItemList[n].m_blparagraph = blParagraph;											//　参照リストの本人に対象文章への参照を入れる
					if (blItemList[n].重複可) {															//　重複可ならば
					BlItem bi = blItemList[n].ShallowCopy();											//　シャローコピー 元の文章参照を消さないといけないので用意した
						bi.m_blparagraph = null;														//　影響を与えない原則からハズしています
						bi.必須 = false;
						bi.項目番号 = blItemList[n].GetNumber();										//　重複文章の連番が存在する場合は採用する
						blItemList.Insert(n + 1, bi);
					}
				return blItemList[n];
				}
			}

		return null;
		}

		private BlItem GetItem(string a項目) {
			// Unlike GetItemAndDup, returns the last matching entry whether or not it is already
			// bound.
			for (int n = blItemList.Count - 1; n >= 0; n--) {	//	逆順にサーチする
				if (blItemList[n].IsItem(a項目)) {
					return blItemList[n];
				}
			}
			return null;
		}

		private bool CheckItem(string a項目, string aパターン) {	//	パターン一致関数
			// Builds a compiled Regex on every call. An unanchored pattern may match anywhere in
			// the text.
			Regex regular = new Regex(aパターン, RegexOptions.Compiled);
			Match result = regular.Match(a項目);
			return result.Success;
		}

		// Visual Basic はこのコードを追加して、正しく実装できるようにしました。
		protected virtual void Dispose(bool disposing) {
			// Only records disposal; nothing is released here.
			if (!disposedValue) {
				disposedValue = true;
			}
		}
		#region IDisposable Support
		public void Dispose() {
			// このコードを変更しないでください。クリーンアップ コードを上の Dispose(disposing As Boolean) に記述します。
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}
}
