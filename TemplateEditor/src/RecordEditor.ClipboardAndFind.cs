/*
 * Gives a record editor form its text input, clipboard copy, cut and paste, selection mapping,
 * find and replace, word editing and pane switching. Each variable field is shown as four cells
 * (tag, first indicator, second indicator, data) kept in parallel arrays indexed by row, and
 * editor selection positions pack a row and a cell as row * 4 + column. The replace methods share
 * the m_nSearchReplacements counter, and the find methods share the m_nSearchFound* fields and
 * m_nLastSearchIndex. Compound operations pause the macro recorder while they edit through other
 * public methods, then send their own single event to m_MacroDispatcher.
 */
using System;
using System.Text;
using System.Windows.Forms;
using MacroEventLib;
using UtilityLib;
using KeymapsLib;
using NetSpell.SpellChecker.Dictionary;

namespace TemplateEditor
{
	public partial class RecordEditor : Form
	{
		#region "PUBLIC EVENTS"
		/// <summary>
		/// Types sNewData one character at a time through AddKey into the active fixed or variable
		/// cell, and returns false when the constant pane is active. The fixed branch returns true
		/// only if at least one character was added, while the variable branch returns true even
		/// for an empty string. m_bUnhandledKeystroke is raised around each key only while a macro
		/// is recording, and is cleared after every key.
		/// </summary>
		public bool InsertText(string sNewData)
		{
			bool bReturn = false;
			if (IsValidArrays)
			{
				MarcTextBox oEdit = null;
				if (!ConstActive)
				{
					oEdit = GetActiveControl();
					oEdit.SelectionFont = m_EditorFont;
					if (FixedActive)
					{
						for (int i = 0; i < sNewData.Length; i++)
						{
							if (MacroRecording)
							{
								m_bUnhandledKeystroke = true;
							}
							oEdit.AddKey(sNewData[i]);
							m_bUnhandledKeystroke = false;
							bReturn = true;
						}
					}
					else if (oEdit != null)
					{
						// Layout is suspended for the whole string and the controls are resized
						// once at the end, instead of after every character.
						SuspendLayout();
						m_bLayoutSupended = true;
						for (int i = 0; i < sNewData.Length; i++)
						{
							if (MacroRecording)
							{
								m_bUnhandledKeystroke = true;
							}
							// A cell limited to one character is cleared before each key, so
							// pasting "ab" into it leaves "b".
							if (oEdit.TextLimit == 1)
							{
								oEdit.Text = "";
							}
							oEdit.AddKey(sNewData[i]);
							m_bUnhandledKeystroke = false;
						}
						m_bLayoutSupended = false;
						ResumeLayout();
						ResizeControls();
						bReturn = true;
					}
				}
			}
			return bReturn;
		}
		public bool SetInsertion(int nFieldCnt, int nOffset)
		{
			return false;
		}
		public bool CopyControlNumber()
		{
			bool bReturn = false;
			if (IsValidArrays)
			{
				// Element 0 of the constant array is the box whose trimmed text is copied. The
				// method returns true whenever that box exists, even when it is empty and the
				// clipboard is left untouched.
				MarcTextBox oCntrlEdit = (MarcTextBox)m_ConstEditArray[0];
				if (oCntrlEdit != null)
				{
					if (oCntrlEdit.GetLength() > 0)
					{
						string sNewCblip = oCntrlEdit.Text.Trim();
						DataObject oDataObj = new DataObject();
						oDataObj.SetData(DataFormats.UnicodeText, true, sNewCblip);
						Clipboard.SetDataObject(oDataObj);
						if (m_MacroDispatcher != null)
						{
							m_MacroDispatcher.SendCopyControlNumberEvent();
						}
					}
					bReturn = true;
				}
			}
			return bReturn;
		}
        public bool CanCopyControlNumber()
        {
            bool bReturn = false;
            if (IsValidArrays)
            {
                MarcTextBox oCntrlEdit = (MarcTextBox)m_ConstEditArray[0];
                if (oCntrlEdit != null)
                {
                    // Unlike CopyControlNumber, this also requires the box to be visible.
                    if(oCntrlEdit.Visible==true && oCntrlEdit.GetLength() > 0)
                        bReturn = true;
                }
                    
            }
            return bReturn;
        }
		/// <summary>
		/// GetSlectedRange: gets the start and ending field and offset
		/// for the current selection in the editor.  If editor is in  
		/// subfield mode an selection has not been made ot a line feed 
		/// char is selected the nStartFld == nEndFld and 
		/// nStartOffset == nEndOffset.
		/// </summary>
		/// <param name="nStart">OUT: Start Variable Field or line</param>
		/// <param name="nStartOffset">OUT: Start Offset in var field</param>
		/// <param name="nEnd">OUT: End Variable Field or line </param>
		/// <param name="nEndOffset">OUT: End offset in var field</param>
		/// <returns>Returns true if this request is valid</returns>
		public bool GetSelectedRange(out int nStart, out int nStartOffset, out int nEnd, out int nEndOffset)
		{
			bool bReturn = false;
			nStart = -1;
			nStartOffset = -1;
			nEnd = -1;
			nEndOffset = -1;
			int nStartVarCol = 0;
			int nEndVarCol = 0;
			// Only the variable pane yields a range, and the fixed and constant panes return false
			// with all outputs left at -1. Each cell's offset within a flattened field is 0 for
			// the tag, 3 for the first indicator, 4 for the second and 5 for the data.
			if (!FixedActive && !ConstActive)
			{
				bReturn = true;
				if (SelectionStart != SelectionEnd)
				{
					if (SelectionStart < SelectionEnd)
					{
						// Forward selection: SelectionStart 9 gives row 2 and column 1, so the
						// range starts at offset 0 plus 3, the first indicator of field 2.
						nStart = SelectionStart / 4;
						nStartVarCol = SelectionStart % 4;
						nEnd = SelectionEnd / 4;
						nEndVarCol = SelectionEnd % 4;
						nStartOffset = 0;
						if (nStartVarCol == 1)
						{
							nStartOffset += 3;
						}
						else if (nStartVarCol == 2)
						{
							nStartOffset += 4;
						}
						else if (nStartVarCol == 3)
						{
							nStartOffset += 5;
						}
						else if (nStartVarCol > 3)
						{
							nStartOffset += 6;
						}
						MarcTextBox oEnd = GetSelectionEndControl();
						if (oEnd != null)
						{
							// The end offset is inclusive, which is why it takes the end control's
							// selection start plus length minus one.
							nEndOffset = oEnd.SelectionStart + oEnd.SelectionLength - 1;
							if (nEndVarCol == 1)
							{
								nEndOffset += 3;
							}
							else if (nEndVarCol == 2)
							{
								nEndOffset += 4;
							}
							else if (nEndVarCol == 3)
							{
								nEndOffset += 5;
							}
							else if (nEndVarCol > 3)
							{
								nEndOffset += 6;
							}
						}
					}
					else
					{
						// Backward selection: the roles swap, so SelectionEnd supplies the start
						// row and SelectionStart the end row, and the end offset is the full text
						// length of the cell under SelectionStart.
						nEnd = SelectionStart / 4;
						nEndVarCol = SelectionStart % 4;
						nStart = SelectionEnd / 4;
						nStartVarCol = SelectionEnd % 4;
						MarcTextBox oStart = GetSelectionEndControl();
						if (oStart != null)
						{
							nStartOffset = oStart.SelectionStart;
							if (nStartVarCol == 1)
							{
								nStartOffset += 3;
							}
							else if (nStartVarCol == 2)
							{
								nStartOffset += 4;
							}
							else if (nStartVarCol == 3)
							{
								nStartOffset += 5;
							}
							else if (nStartVarCol > 3)
							{
								nStartOffset += 6;
							}
						}
						oStart = GetSelectionStartControl();
						if (oStart != null)
						{
							nEndOffset = oStart.Text.Length;
							if (nEndVarCol == 1)
							{
								nEndOffset += 3;
							}
							else if (nEndVarCol == 2)
							{
								nEndOffset += 4;
							}
							else if (nEndVarCol == 3)
							{
								nEndOffset += 5;
							}
							else if (nEndVarCol > 3)
							{
								nEndOffset += 6;
							}
						}
					}
				}
				else
				{
					// With no multi-cell selection the range lies inside the current field. For a
					// caret with no selected text the inclusive end offset comes out one less than
					// the start offset.
					MarcTextBox oTempEdit = GetActiveControl();
					if (oTempEdit != null)
					{
						nStartOffset = oTempEdit.SelectionStart;
						nEndOffset = oTempEdit.SelectionStart + oTempEdit.SelectionLength - 1;
					}
					nStart = CurrentVarField;
					nEnd = CurrentVarField;
					if (ActiveVarCol == MarcColumn.Ind1)
					{
						nStartOffset += 3;
						nEndOffset += 3;
					}
					else if (ActiveVarCol == MarcColumn.Ind2)
					{
						nStartOffset += 4;
						nEndOffset += 4;
					}
					else if (ActiveVarCol > MarcColumn.Ind2)
					{
						nStartOffset += 5;
						nEndOffset += 5;
					}
				}
			}
			return bReturn;
		}
		public string GetSelectedText()
		{
			string sReturn = "";
			if (IsValidArrays)
			{
				int i = 0;
				// ChangeEvent stays false while cells are read and is set true again only after
				// the buffer is built.
				ChangeEvent = false;
				System.Text.StringBuilder sbBuff = new System.Text.StringBuilder(1024);
				sbBuff.Length = 0;
				if (ConstActive)
				{
					MarcTextBox oEntry = GetActiveItem((int)CurrentConstField);
					if (oEntry != null)
					{
						sbBuff.Append(oEntry.SelectedText);
					}
				}
				else if (FixedActive)
				{
					MarcTextBox oEntry = GetActiveItem((int)CurrentFixField);
					if (oEntry != null)
					{
						sbBuff.Append(oEntry.SelectedText);
					}
				}
				else
				{
					// Rows are joined in array order. A fully selected cell gives its MarcText,
					// and a partly selected cell gives only its selected part.
					for (i = 0; i < FieldCount; i++)
					{
						MarcTextBox oTag = (MarcTextBox)m_MarcTagArray[i];
						MarcTextBox oInd1 = (MarcTextBox)m_Indicator1Array[i];
						MarcTextBox oInd2 = (MarcTextBox)m_Indicator2Array[i];
						MarcTextBox oText = (MarcTextBox)m_MarcTextArray[i];
						if (oTag != null && oInd1 != null && oInd2 != null && oText != null)
						{
							if (oTag.Selected)
							{
								sbBuff.Append(oTag.MarcText);
							}
							else
							{
								sbBuff.Append(oTag.SelectedText);
							}
							if (oInd1.Selected)
							{
								sbBuff.Append(oInd1.MarcText);
							}
							else
							{
								sbBuff.Append(oInd1.SelectedText);
							}
							if (oInd2.Selected)
							{
								sbBuff.Append(oInd2.MarcText);
							}
							else
							{
								sbBuff.Append(oInd2.SelectedText);
							}
							if (oText.Selected)
							{
								// Only a fully selected, non-empty data cell ends with CRLF, so a
								// multi-row copy comes out one field per line, while a partial
								// data selection adds no line break.
								if (oText.GetLength() > 0)
								{
									sbBuff.Append(oText.Text);
									sbBuff.Append("\r\n");
								}
							}
							else if (oText.SelectedText.Length > 0)
							{
								sbBuff.Append(oText.SelectedText);
							}
						}
					}
				}
				ChangeEvent = true;
				sReturn = sbBuff.ToString();
			}
			return sReturn;
		}
		#region ... CLIPBOARD COPY METHODS
		public void ClipboardCopy()
		{
			if (EditorActive)
			{
				ChangeEvent = false;
				// The clipboard is written only when the selection is non-empty, but the copy
				// event is sent to the macro dispatcher either way.
				string sNewCblip = GetSelectedText();
				if (sNewCblip.Length > 0)
				{
					DataObject oDataObj = new DataObject();
					oDataObj.SetData(DataFormats.UnicodeText, true, sNewCblip);
					Clipboard.SetDataObject(oDataObj);
				}
                if (m_MacroDispatcher != null)
                {
                    m_MacroDispatcher.SendClipboardCopyEvent();
                }
				ChangeEvent = true;
				MarcTextBox oEdit = GetActiveItem(CurrentVarField);
			}
		}

        public void ClipboardCopyALAText()
        {
            if (EditorActive)
            {
                ChangeEvent = false;
                string sNewCblip = GetSelectedText();
                if (sNewCblip.Length > 0)
                {
                    DataObject oDataObj = new DataObject();
                    // Puts the text on the clipboard as plain DataFormats.Text after
                    // Utility.UnicodeToALAFont converts it, and sends no macro event.
                    sNewCblip = Utility.UnicodeToALAFont(sNewCblip, true);
                    oDataObj.SetData(DataFormats.Text, true, sNewCblip);
                    Clipboard.SetDataObject(oDataObj);
                }
                ChangeEvent = true;
                MarcTextBox oEdit = GetActiveItem(CurrentVarField);
            }
        }
		public void ClipboardCopyField()
		{
			// Clears any selection first, then copies the whole current field as tag, indicators
			// and data joined with no separators or line break.
			DeselectAll(false, true);
			if (IsValidArrays && !FixedActive && !ConstActive)
			{
				ChangeEvent = false;
				System.Text.StringBuilder sbBuff = new System.Text.StringBuilder(1024);
				sbBuff.Length = 0;
				MarcTextBox oTag = (MarcTextBox)m_MarcTagArray[CurrentVarField];
				MarcTextBox oInd1 = (MarcTextBox)m_Indicator1Array[CurrentVarField];
				MarcTextBox oInd2 = (MarcTextBox)m_Indicator2Array[CurrentVarField];
				MarcTextBox oText = (MarcTextBox)m_MarcTextArray[CurrentVarField];
				if (oTag != null && oInd1 != null && oInd2 != null && oText != null)
				{
					sbBuff.Append(oTag.MarcText);
					sbBuff.Append(oInd1.MarcText);
					sbBuff.Append(oInd2.MarcText);
					sbBuff.Append(oText.Text);
				}
				if (sbBuff.Length > 0)
				{
					DataObject oDataObj = new DataObject();
					oDataObj.SetData(DataFormats.UnicodeText, true, sbBuff.ToString());
					Clipboard.SetDataObject(oDataObj);
				}
				if (m_MacroDispatcher != null)
				{
					m_MacroDispatcher.SendCopyFieldEvent();
				}
				ChangeEvent = true;
			}
		}
		#endregion
		#region ... KEYMAP METHODS
		public void SetKeymap(Keymaps keyMap)
		{
			m_Keymap = keyMap;
		}
		#endregion
		#region ... EDITOR MAPPING METHODS
		/// <summary>
		/// Returns null whenever the fixed or constant pane is active, and every find and replace
		/// method that uses it then does nothing.
		/// </summary>
		public MarcTextBoxBase GetActiveEditControl()
		{
			MarcTextBoxBase oReturn = null;
			if (!ConstActive && !FixedActive)
			{
				oReturn = GetActiveItem(CurrentVarField);
			}
			return oReturn;
		}
		public MarcTextBox GetActiveControl()
		{
			MarcTextBox oReturn = null;
			if (IsValidArrays)
			{
				// The fixed array is checked before the constant array, and the variable pane is
				// the fallback.
				if (m_FixedEditArray.ActiveArray)
				{
					oReturn = GetFixedArrayEdit(m_nCurrentFixField);
				}
				else if (m_ConstEditArray.ActiveArray)
				{
					oReturn = (MarcTextBox)m_ConstEditArray[m_nCurrentConstField];
				}
				else
				{
					oReturn = GetActiveItem(CurrentVarField);
				}
			}
			return oReturn;
		}
		public MarcTextBox GetActiveFieldTextControl()
		{
			MarcTextBox oEdit = null;
			if (IsValidArrays && m_MarcTextArray.ActiveArray)
			{
				oEdit = (MarcTextBox)m_MarcTextArray[CurrentVarField];
			}
			return oEdit;
		}
		public MarcTextBox GetSelectionStartControl()
		{
			MarcTextBox oReturn = null;
			if (IsSelectionSet)
			{
				// The row is SelectionStart / 4, so 13 maps to row 3. The cell is taken from
				// whichever column array is active, not from the column part of the position.
				int nRow = (SelectionStart) / 4;
				if (IsValidArrays)
				{
					if (m_MarcTagArray.ActiveArray)
					{
						oReturn = (MarcTextBox)m_MarcTagArray[nRow];

					}
					else if (m_Indicator1Array.ActiveArray)
					{
						oReturn = (MarcTextBox)m_Indicator1Array[nRow];
					}
					else if (m_Indicator2Array.ActiveArray)
					{
						oReturn = (MarcTextBox)m_Indicator2Array[nRow];
					}
					else if (m_MarcTextArray.ActiveArray)
					{
						oReturn = (MarcTextBox)m_MarcTextArray[nRow];
					}
				}
			}
			else
			{
				// With no selection set, this falls back to the active control of whichever pane
				// is active.
				oReturn = GetActiveControl();
			}
			return oReturn;
		}
		public MarcTextBox GetSelectionEndControl()
		{
			MarcTextBox oReturn = null;
			if (IsSelectionSet)
			{
				// Mirrors GetSelectionStartControl but uses SelectionEnd. Both methods return null
				// when the arrays are invalid or no column array is active.
				int nRow = (SelectionEnd) / 4;
				if (IsValidArrays)
				{
					if (m_MarcTagArray.ActiveArray)
					{
						oReturn = (MarcTextBox)m_MarcTagArray[nRow];

					}
					else if (m_Indicator1Array.ActiveArray)
					{
						oReturn = (MarcTextBox)m_Indicator1Array[nRow];
					}
					else if (m_Indicator2Array.ActiveArray)
					{
						oReturn = (MarcTextBox)m_Indicator2Array[nRow];
					}
					else if (m_MarcTextArray.ActiveArray)
					{
						oReturn = (MarcTextBox)m_MarcTextArray[nRow];
					}
				}
			}
			else
			{
				oReturn = GetActiveControl();
			}
			return oReturn;
		}
		public MarcTextBox GetVarControl(MarcColumn eCol, int nIdx)
		{
			MarcTextBox oReturn = null;
			if (IsValidArrays)
			{
				// Any MarcColumn value other than the four cell columns returns null.
				switch (eCol)
				{
					case MarcColumn.Tag:
						oReturn = (MarcTextBox)m_MarcTagArray[nIdx];
						break;
					case MarcColumn.Ind1:
						oReturn = (MarcTextBox)m_Indicator1Array[nIdx];
						break;
					case MarcColumn.Ind2:
						oReturn = (MarcTextBox)m_Indicator2Array[nIdx];
						break;
					case MarcColumn.Field:
						oReturn = (MarcTextBox)m_MarcTextArray[nIdx];
						break;
				}
			}
			return oReturn;
		}
		#endregion
		#region ... HELP SETTINGS QUERRIES
		public void SetMarcHelpLinks(string sProfilePath)
		{
			// Replaces any earlier help profile with a new one built from sProfilePath.
			m_HelpProfileSettings = new ProfileSettings(sProfilePath);
		}
		#endregion
		#region ... FIND/REPAPLCACE QUERIES
		public int FindReplaceAll(string sFind, string sReplace, RichTextBoxFinds eFindSpec)
		{
			bool bRet = false;
			// The count is reset here and raised by each ReplaceSelectedField call, so the return
			// value is the number of replacements made in this call.
			m_nSearchReplacements = 0;
			// Pause the recorder while any internal editing is done
			if (MacroRecording)
			{
				MacroRecorderPause = true;
			}
			// A reverse search starts from the end of the record and a forward search starts from
			// the top, so the whole record is covered whatever the caret position.
			if ((eFindSpec & RichTextBoxFinds.Reverse) == RichTextBoxFinds.Reverse)
			{
				MoveToEnd();
			}
			else
			{
				MoveToHome();
			}
			// Seach only within the selected text;
			bRet = SearchSelectedText(sFind, eFindSpec);
			if (bRet)
			{
				ReplaceSelectedField(sReplace, eFindSpec, false);
			}
			// Now continue to search through the record
			bRet = FindNext(sFind, eFindSpec);
			// Stops at the first failed FindNext. Each replacement moves the caret past the new
			// text, so replaced text is not found again by a forward search.
			while (bRet)
			{
				if (bRet)
				{
					ReplaceSelectedField(sReplace, eFindSpec, false);
				}
				bRet = FindNext(sFind, eFindSpec);
			}
			// Unpause the recorder after any internal editing is done
			MacroRecorderPause = false;
			if (m_MacroDispatcher != null)
			{
				m_MacroDispatcher.SendFindReplaceAllTextEvent(sFind, eFindSpec, sReplace);
			}
			return m_nSearchReplacements;
		}
		public bool FindReplace(string sNext, RichTextBoxFinds eFinds, string sReplace)
		{
			bool bRet = false;

			// Pause the recorder while any internal editing is done
			if (MacroRecording)
			{
				MacroRecorderPause = true;
			}
			if (GetActiveEditControl() != null)
			{
				// If the current selection is already a match, it is replaced first and the
				// next match is then selected. Otherwise the call only moves to the next match.
				bRet = SearchSelectedText(sNext, eFinds) && GetActiveEditControl().SelectionLength == sNext.Length;
				if (bRet)
				{
					bRet = ReplaceSelectedField(sReplace, eFinds, false);
					if (bRet)
					{
						bRet = FindNext(sNext, eFinds);
					}
				}
				else
				{
					bRet = FindNext(sNext, eFinds);
				}
			}

			// Unpause the recorder after any internal editing is done
			MacroRecorderPause = false;
			if (m_MacroDispatcher != null)
			{
				m_MacroDispatcher.SendFindReplaceTextEvent(sNext, eFinds, sReplace);
			}
			return bRet;
		}
		public bool FindReplaceNoNext(string sNext, RichTextBoxFinds eFinds, string sReplace)
		{
			bool bRet = false;
			// Unlike FindReplace, this moves to the next match first, then replaces it and leaves
			// the new text selected. It neither pauses the recorder nor sends its own macro event.
			bRet = FindNext(sNext, eFinds);
			if (bRet && GetActiveEditControl() != null)
			{
				bRet = SearchSelectedText(sNext, eFinds);
				if (bRet)
				{
					bRet = ReplaceSelectedField(sReplace, eFinds, true);
				}
			}
			return bRet;
		}

		public bool FindNext(string sFind, RichTextBoxFinds eFindSpec)
		{
			bool bRet = false;
			// The found fields are cleared first, so they stay -1 when no match is found.
			m_nSearchFoundRow = -1;
			m_nSearchFoundStart = -1;
			m_nSearchFoundLen = -1;
			if ((eFindSpec & RichTextBoxFinds.Reverse) == RichTextBoxFinds.Reverse)
			{
				bRet = FindPreviousText(sFind, eFindSpec);
			}
			else
			{
				bRet = FindNextText(sFind, eFindSpec);
			}
			return bRet;
		}
		#endregion
		#region ... INPUT METHODS
		public void NextSubField(bool bSearchBack)
		{
			if (bSearchBack)
			{
				PreviousSubField();
			}
			else
			{
				NextSubField();
			}
		}
		public void DeleteCurrentWord()
		{
			// Runs in the variable and constant panes, but always edits the current variable
			// field's cell.
			if (!FixedActive)
			{
				MarcTextBox oBox = GetActiveItem(CurrentVarField);
				bool bIncludeSpaces = false;
				if (oBox != null)
				{
					int nCnt = 0;
					int nStart = oBox.SelectionStart;
					string sText = oBox.Text;
					bool bFound = false;
					// Walks back from the caret until the character before it is a stop char, or
					// the start of the text is reached.
					while (bFound == false && nStart < sText.Length && nStart > 0)
					{
						if (IsStopChar(sText[nStart - 1]))
						{
							bFound = true;
						}
						else
						{
							nStart--;
						}
					}
					oBox.SelectionStart = Math.Max(nStart, 0);
					bFound = false;
					// Counts forward to the next stop char. With stop chars at 3 and 7 and the
					// caret at 5, the start becomes 4 and nCnt 3, and if index 7 is a space nCnt
					// becomes 4 so the space is deleted too.
					while (bFound == false && nStart < sText.Length)
					{
						if (IsStopChar(sText[nStart]))
						{
							if(sText[nStart] == 0x20)
								bIncludeSpaces = true;
							bFound = true;
						}
						else
						{
							nCnt++;
							nStart++;
						}
					}
					if (nCnt > 0)
					{
						int nSelStart = oBox.SelectionStart;
                        if (bIncludeSpaces)
                            nCnt++;
						// The caret is put back at the start of the deleted word, since assigning
						// Text resets the selection.
						oBox.Text = oBox.Text.Remove(oBox.SelectionStart, nCnt);
						oBox.SelectionStart = Math.Max(nSelStart, 0);
					}
					// The macro event is sent whenever the cell exists, even when no characters
					// were deleted.
					if (m_MacroDispatcher != null)
					{
						m_MacroDispatcher.SendDeleteCurrentWordEvent();
					}
				}
			}
		}
		public void SelectCurrentWord()
		{
			if (!FixedActive)
			{
				MarcTextBox oBox = GetActiveItem(CurrentVarField);
				if (oBox != null)
				{
					int nCnt = 0;
					int nStart = oBox.SelectionStart;
					string sText = oBox.Text;
					bool bFound = false;
					while (bFound == false && nStart < sText.Length && nStart > 0)
					{
						if (IsStopChar(sText[nStart - 1]))
						{
							bFound = true;
						}
						else
						{
							nStart--;
						}
					}
					oBox.SelectionStart = Math.Max(nStart, 0);

					bFound = false;
					// Uses the same scan as DeleteCurrentWord, but a trailing space is never added
					// to the selection.
					while (bFound == false && nStart < sText.Length)
					{
						if (IsStopChar(sText[nStart]))
						{
							bFound = true;
						}
						else
						{
							nCnt++;
							nStart++;
						}
					}

					oBox.SelectionLength = nCnt;
				}
			}
		}
		public void DeleteToEndOfCell()
		{
			if (FixedActive)
			{
				// Fixed field index 0 is excluded by the > 0 test, and nothing happens for it.
				if (m_FixedEditArray != null && CurrentFixField > 0 && CurrentFixField < m_FixedEditArray.Count)
				{
					MarcTextBox oFix = GetFixedArrayEdit(CurrentFixField);
					if (oFix != null)
					{
						// Removes everything from the caret to the end of the cell and leaves the
						// caret at the new end.
						int nCnt = oFix.Text.Length - oFix.SelectionStart;
						oFix.Text = oFix.Text.Remove(oFix.SelectionStart, nCnt);
						oFix.SelectionStart = oFix.Text.Length;
						if (m_MacroDispatcher != null)
						{
							m_MacroDispatcher.SendDeleteToEndOFCellEvent();
						}
					}
				}
			}
			else
			{
				MarcTextBox oBox = GetActiveItem(CurrentVarField);
				if (oBox != null)
				{
					int nCnt = oBox.Text.Length - oBox.SelectionStart;
					oBox.Text = oBox.Text.Remove(oBox.SelectionStart, nCnt);
					oBox.SelectionStart = oBox.Text.Length;
					if (m_MacroDispatcher != null)
					{
						m_MacroDispatcher.SendDeleteToEndOFCellEvent();
					}
				}
			}
		}
		#endregion
		#region ... EDITOR NAVIGATION METHODS
		public void ActivateNextPane()
		{
			// With the fixed pane at the bottom, Next cycles variable, fixed, constant and back to
			// variable, and with it at the top it cycles variable, constant, fixed. In any other
			// mode it only toggles between the constant and variable panes.
			if (FixedEditorMode == FixedEditorViewTypes.eViewBottom)
			{
				if (ConstActive)
				{
					ActivateVarPane();
				}
				else if (FixedActive)
				{
					ActivateConstPane();
				}
				else
				{
					ActivateFixedPane();
				}
			}
			else if (FixedEditorMode == FixedEditorViewTypes.eViewTop)
			{
				if (ConstActive)
				{
					ActivateFixedPane();
				}
				else if (FixedActive)
				{
					ActivateVarPane();
				}
				else
				{
					ActivateConstPane();
				}
			}
			else
			{
				if (ConstActive)
				{
					ActivateVarPane();
				}
				else
				{
					ActivateConstPane();
				}
			}
			PaintHighLight();
		}
		public void ActivatePrevPane()
		{
			// Each branch is the reverse of the matching cycle in ActivateNextPane, so Prev undoes
			// Next.
			if (FixedEditorMode == FixedEditorViewTypes.eViewBottom)
			{
				if (ConstActive)
				{
					ActivateFixedPane();
				}
				else if (FixedActive)
				{
					ActivateVarPane();
				}
				else
				{
					ActivateConstPane();
				}
			}
			else if (FixedEditorMode == FixedEditorViewTypes.eViewTop)
			{
				if (ConstActive)
				{
					ActivateVarPane();
				}
				else if (FixedActive)
				{
					ActivateConstPane();
				}
				else
				{
					ActivateFixedPane();
				}
			}
			else
			{
				if (ConstActive)
				{
					ActivateVarPane();
				}
				else
				{
					ActivateConstPane();
				}
			}
			PaintHighLight();
		}
		#endregion
		#region ... EDIT METHODS

		#region ... CLIPBOARD METHODS
		public void ClipboardPaste()
		{
			ClipboardPaste(false);
		}
		public void ClipboardPaste(bool bStripCRLF)
		{
			try
			{
				if (EditorActive)
				{
					System.Windows.Forms.IDataObject OldString = Clipboard.GetDataObject();
					// The paste event is sent before the recorder pauses, so the pasted text is
					// recorded as one paste and not as the edits ReplaceSelected makes.
					if (m_MacroDispatcher != null)
					{
						m_MacroDispatcher.SendClipboardPasteEvent();
					}
					if (MacroRecording)
					{
						MacroRecorderPause = true;
					}
					// Unicode text is preferred over plain text when the clipboard holds both
					// formats.
					if (OldString.GetDataPresent(DataFormats.UnicodeText))
					{
						string sPaste = OldString.GetData(DataFormats.UnicodeText).ToString();
						if (sPaste.Length > 0)
						{
							// Strip mode turns "a\r\nb" into "a b". Tabs become spaces only in the
							// Unicode branch.
							if (bStripCRLF)
							{
								sPaste = sPaste.Replace("\n", " ");
								sPaste = sPaste.Replace("\r", "");
								sPaste = sPaste.Replace("\t", " ");
							}
							else
							{
								CleanUpCRLF(ref sPaste);
							}
							ReplaceSelected(sPaste);
						}
					}
					else if (OldString.GetDataPresent(DataFormats.Text))
					{
						string sPaste = OldString.GetData(DataFormats.Text).ToString();
						if (sPaste.Length > 0)
						{
							if (bStripCRLF)
							{
								sPaste = sPaste.Replace("\n", " ");
								sPaste = sPaste.Replace("\r", "");
							}
							else
							{
								CleanUpCRLF(ref sPaste);
							}
							ReplaceSelected(sPaste);
						}
					}
					if (MacroRecording)
					{
						MacroRecorderPause = false;
					}
				}
			}
			catch (Exception eX)
			{
				// Any failure, including a clipboard with no data object, goes to ProcessException
				// under the name sysClipboardPaste.
				ProcessException(eX, "sysClipboardPaste");
			}
		}
		public void ClipboardCut()
		{
			if (EditorActive)
			{
				if (MacroRecording)
				{
					MacroRecorderPause = true;
				}
				// The recorder is paused around the copy, then one cut event is sent, and
				// DeleteSelected removes the text last.
				ClipboardCopy();
				MacroRecorderPause = false;
				if (m_MacroDispatcher != null)
				{
					m_MacroDispatcher.SendClipboardCutEvent();
				}
				DeleteSelected();
			}
		}
		public void ClipboardCut(int nStartRow, int nStartColumn, int nEndRow, int nEndColumn)
		{
			if (EditorActive)
			{
				// Selects the given rows and cells, cuts them, then clears the selection.
				SetSelectedText(nStartRow, nStartColumn, nEndRow, nEndColumn);
				ClipboardCut();
				DeselectAll(false, true);
			}
		}
		// nStartColumn is 0 for Tag, 1 for Ind1, 2 for Ind2, and 3 for data area
		public void ClipboardPaste(int nStartRow, int nStartColumn)
		{
			if (EditorActive)
			{
				// A zero-length selection at the given cell marks where the paste goes.
				SetSelectedText(nStartRow, nStartColumn, nStartRow, nStartColumn);
				ClipboardPaste();
				DeselectAll(false, true);
			}
		}
		#endregion

		public bool ReplaceSelectedField(string sReplace, RichTextBoxFinds eFindSpec, bool bKeepSelected)
		{
			bool bRet = false;
			// Works only in the variable pane, and only on a non-empty selection.
			MarcTextBox oEdit = (MarcTextBox)GetActiveEditControl();
			if (oEdit != null && oEdit.SelectionLength > 0)
			{
				bRet = true;
				int nStart = 0;
				int nSelLen = 0;
				if ((eFindSpec & RichTextBoxFinds.Reverse) == RichTextBoxFinds.Reverse)
				{
					nStart = oEdit.SelectionStart;
					oEdit.ReplaceSelected(sReplace);
					// In a reverse search the caret goes back to the start of the new text, so the
					// next backward search looks only before it.
					oEdit.SelectionStart = nStart;
				}
				else
				{
					nStart = oEdit.SelectionStart;
					// This equals sReplace.Length: replacing a 3-character match with "abcde"
					// gives 3 + (5 - 3) = 5.
					nSelLen = oEdit.SelectionLength + (sReplace.Length - oEdit.SelectionLength);
					oEdit.ReplaceSelected(sReplace);
					if (bKeepSelected)
					{
						oEdit.SelectionStart = nStart;
						oEdit.SelectionLength = nSelLen;
					}
					else
					{
						oEdit.SelectionStart = nStart + nSelLen;
						oEdit.SelectionLength = 0;
					}
				}
				// A counter left at -1 is treated as zero before it is incremented.
				if (m_nSearchReplacements == -1)
				{
					m_nSearchReplacements = 0;
				}
				m_nSearchReplacements++;
			}
			return bRet;
		}
		public bool ReplaceSelected(string sReplace)
		{
			bool bRet = false;
			if (!FixedActive)
			{
				if (!m_bInterControlDel)
				{
					// m_bInterControlDel skips exactly one variable replace, because it is cleared
					// right after being checked.
					bRet = ReplaceSelectedVar(sReplace);
				}
				m_bInterControlDel = false;
			}
			else
			{
				//Replace Fix routine
				MarcTextBox oEdit = GetFixedArrayEdit(CurrentFixField);
				if (oEdit != null)
				{
					bRet = true;
					oEdit.ReplaceSelected(sReplace);
				}
			}
			// Only count this replacement once
			if (bRet)
			{
				if (m_nSearchReplacements == -1)
				{
					m_nSearchReplacements = 0;
				}
				m_nSearchReplacements++;
			}
			return bRet;
		}
		#endregion
		#endregion
		#region "PRIVATE METHODS"

		#region ... EDIT FIELD SEARCH METHODS
		public bool FindPreviousText(string sFind, RichTextBoxFinds eFindSpec)
		{
			// Any time that the find is conducted, activate the editor control 
			// containing the matching case, or the cursor will not move off the preceeding 
			// editor on the method return.
			int nRow = GetActiveIndex(); // The array index of the field being searched
			int nActiveCol = 0; //Tag=0, Ind1=1, Ind2=2, MarcText=3
			bool bRetn = false; // Return value - indicates whether a match was found
			MarcTextBox oEdit = null;
			int nStart = 0;
			bool bStepUp = false;
			// nRow comes from GetActiveIndex, and the value GetFieldFromIndex writes back into
			// nActiveCol is what becomes CurrentVarField and m_nSearchFoundRow.
			oEdit = GetFieldFromIndex(nRow, ref nActiveCol);
			// If the cell already holds a selection and no earlier position is remembered, the
			// search steps to the previous row and starts from its end. Row 0 is searched again,
			// because there is no row before it.
			if (oEdit != null && oEdit.SelectionLength > 0 && m_nLastSearchIndex <= 0)
			{
				bStepUp = true;
				nRow--;
				if (nRow < 0) // This will occur if the row was 0, in which case we want to search there anyway
				{
					nRow = 0;
					bStepUp = false;
				}
				oEdit = GetFieldFromIndex(nRow, ref nActiveCol);
			}
			if (oEdit != null)
			{
				if (bStepUp)
				{
					nStart = oEdit.GetLength();
				}
				else if (oEdit.SelectionLength > 0)
				{
					nStart = m_nLastSearchIndex; // Mark off that we have already searched to m_nLastSearchIndex 
				}
				else
				{
					nStart = oEdit.SelectionStart;
				}
				while (!bRetn && oEdit != null && nRow >= 0)
				{
					// Searches only the range from 0 to nStart, so each match lies before the
					// previous one.
					if (oEdit.Find(sFind, 0, nStart, eFindSpec) != -1)
					{
						bRetn = true;
						oEdit.SearchMode = true;
						// m_bInSearchMode is true only while Focus runs.
						m_bInSearchMode = true;
						oEdit.Focus();
						m_bInSearchMode = false;
						CurrentVarField = nActiveCol;
						PaintHighLight();
						m_nLastSearchIndex = oEdit.SelectionStart - 1; // When we query for this as the nStart and oEdit.SelectionLength<0, 
						// we start after the found selection ... the -1 is there so we can
						// the same field twice until we reach the beginning of the field.
						m_nSearchFoundRow = nActiveCol;
						m_nSearchFoundStart = oEdit.SelectionStart;
						m_nSearchFoundLen = oEdit.SelectionLength;
					}
					else
					{
						// On a miss the search moves to the previous row and starts from its end,
						// until row 0 has been searched.
						nRow--;
						if (nRow >= 0)
						{
							oEdit = GetFieldFromIndex(nRow, ref nActiveCol);
							if (oEdit != null)
							{
								// Start searching from the end of this field --- searching backwards by decrementing nRow.
								nStart = oEdit.GetLength();
							}
						}
					}
				}
			}
			return bRetn;
		}
		public bool FindNextText(string sFind, RichTextBoxFinds eFindSpec)
		{
			// Any time that the find is conducted, activate the editor control 
			// containing the matching case, or the cursor will not move off the preceeding 
			// editor on the method return.
			int nRow = GetActiveIndex(); // The array index of the field being searched
			int nActiveCol = 0; //Tag=0, Ind1=1, Ind2=2, MarcText=3
			bool bRetn = false; // Return value - indicates whether a match was found
			MarcTextBox oEdit = null;
			int nStart = 0;
			// The find event is sent before searching, so it is recorded even when nothing is
			// found.
			if (m_MacroDispatcher != null)
			{
				m_MacroDispatcher.SendFindNextTextEvent(sFind, eFindSpec);
			}
			oEdit = GetFieldFromIndex(nRow, ref nActiveCol);
			if (oEdit != null)
			{
                nStart = oEdit.SelectionStart;
                // A caret at or past the end of the cell makes the search begin at offset 0 of the
                // next row.
                if (nStart >= oEdit.GetLength())
                {
                    nStart = 0;
                    nRow++;
                }
                else if (oEdit.SelectionLength > 0)
                {
                    // Move the caret past the previous match so that the search continues after it
                    oEdit.SelectionStart = oEdit.SelectionStart + oEdit.SelectionLength;
                    oEdit.SelectionLength = 0;
                    nStart = oEdit.SelectionStart;
                    if (nStart >= oEdit.TextLength)
                    {
                        nStart = 0;
                        nRow++;
                    }
                }
        
				// Each pass reads row nRow and searches from nStart, then moves to offset 0 of the
				// next row. The loop ends at a match or when GetFieldFromIndex returns null, and
				// only the first row is searched from the caret.
				while (!bRetn && oEdit != null)
				{
					oEdit = GetFieldFromIndex(nRow, ref nActiveCol);
					if (oEdit != null && oEdit.Find(sFind, nStart, eFindSpec) != -1)
					{
						bRetn = true;
						oEdit.SearchMode = true;
						m_bInSearchMode = true;
						oEdit.Focus();
						m_bInSearchMode = false;
						CurrentVarField = nActiveCol;
						PaintHighLight();
						nStart = oEdit.SelectionStart + sFind.Length + 1; // Start the next search after the found selection
						m_nSearchFoundRow = nActiveCol;
						m_nSearchFoundStart = oEdit.SelectionStart;
						m_nSearchFoundLen = oEdit.SelectionLength;
					}
					nRow++;
					nStart = 0;
				}
			}
			return bRetn;
		}
		/// <summary>
		/// Searches selected text in RichTextBox control or in Field
		/// </summary>
		/// <param name="sFind">Text to find</param>
		/// <param name="eFindSpec">Find option</param>
		/// <returns></returns>
		public bool SearchSelectedText(string sFind, RichTextBoxFinds eFindSpec)
		{
			// Copies the selected text into a temporary RichTextBox and searches that, so only the
			// selection is searched. The selection and caret in the editor do not move.
			TextBoxBase oTextBoxBase = GetActiveEditControl();
			bool bRet = false;
			if (oTextBoxBase != null)
			{
				string sTextToSearch = oTextBoxBase.SelectedText;
				RichTextBox oRichTextBox = new RichTextBox();
				oRichTextBox.Text = sTextToSearch;
				if (oRichTextBox.Find(sFind, 0, eFindSpec) != -1)
				{
					bRet = true;
				}
			}
			return bRet;
		}
		#endregion
		#endregion
	}
}
