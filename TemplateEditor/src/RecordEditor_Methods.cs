using System;
using System.Text;

namespace TemplateEditor
{
	/// <summary>
	/// This class provides all the public methods for the RecordEditor class
	/// </summary>
	public partial class RecordEditor
	{
		/// <summary>
		/// Re-assign TabIndex order for all edit controls.  Because these controls are dynamically created,
		/// the default TabIndex order might be a bit out of whack.
		/// </summary>
		internal void ReorderVarPanel()
		{
			// Each row takes five consecutive tab stops in column order. For example, row 2 gets
			// 10 through 14.
			int nOrder = 0;
			for (int i = 0; i < FieldCount; i++)
			{
				ModMarcBox modIndicatorEdit = (ModMarcBox)m_ModIndicatorArray[i];
				MarcTextBox dataTagEdit = (MarcTextBox)m_MarcTagArray[i];
				MarcTextBox dataIndicator1Edit = (MarcTextBox)m_Indicator1Array[i];
				MarcTextBox dataIndicator2Edit = (MarcTextBox)m_Indicator2Array[i];
				MarcTextBox dataTextEdit = (MarcTextBox)m_MarcTextArray[i];

				modIndicatorEdit.TabIndex = nOrder++;
				dataTagEdit.TabIndex = nOrder++;
				dataIndicator1Edit.TabIndex = nOrder++;
				dataIndicator2Edit.TabIndex = nOrder++;
				dataTextEdit.TabIndex = nOrder++;
			}
		}

		/// <summary>
		/// This method replaces the current selection.  If there is no selection then
		/// the text is inserted at the current location specified by the ActiveVarCol 
		/// and CurrentVarField each of which specify the cursor passed into the function.
		/// </summary>
		/// <param name="sReplace">The string to be inserted awith replace method</param>
		/// <returns>Returns true if the replace was performed and false on failure</returns>
		public bool ReplaceSelectedVar(string sReplace)
		{
			ModMarcBox modIndicatorEdit;
			MarcTextBox dataTagEdit;
			MarcTextBox dataIndicator1Edit;
			MarcTextBox dataIndicator2Edit;
			MarcTextBox dataTextEdit;

			int i = 0;

			//Defauts for highlighted text
			int nFirstItem = m_cnHIGHEST_EDIT_INDEX;
			int nLastItem = -1;

			//Defaults for cursor text
			int nCaretStart = 0;
			bool bReplaced = true;
			bool bCaretLineFound = false;
			int nCrCount = 0;
			bool bNewField = false;

			int maxLength = m_nMaxLength;

			if (m_bReadOnlyEditor)
				return false;
			MarcTextBox txtBox = this.GetActiveItem(this.CurrentVarField);
			// A single character skips newline normalisation, the new-field check and newline
			// stripping for linked fields.
			if (sReplace != null && sReplace.Length > 1)
			{
				if (sReplace.IndexOf("\r") != -1)
				{
					sReplace = sReplace.Replace("\r\n", "\n");
					sReplace = sReplace.Replace("\r", "\n");
				}

				// This is the way we "know" that a new field was added
				// since we aren't calling the insert menu item it doesn't move the cursor 
				// to allow data entry so move it here
				if (sReplace.StartsWith("\n"))
				{
					// Always add new lines to the end of the field so moving to
					// front and then taking the focus away then back caused the new field to not be added 
					txtBox = this.MoveToFieldEnd();
					if (txtBox == null)
					{
						txtBox = this.GetActiveItem(this.CurrentVarField);
					}
					bNewField = true;
				}
				// Don't allow linked fields from adding carriage returns otherwise
				// anything that added a new line would break the link.
				MarcTextBox tagBox = this.GetArrayItem(this.CurrentVarField, RecordEditor.MarcColumn.Tag);
				// A line break inside a linked field would split it across rows and break the
				// link, so newlines are removed.
				if (tagBox != null && tagBox.LinkID >= VALID_LINKED_FIELD)
				{
					// Linked fields don't allow carriage returns
					sReplace = sReplace.Replace("\n", "");
				}
			}
			// Change events stay off for the whole bulk edit and are turned back on at the end on
			// every path, including failure. A read-only editor returns before this point.
			this.ChangeEvent = false;

			//Check for out-of-bounds of variable field arrays.
			if (!this.IsValidArrays || (txtBox == null))
			{
				bReplaced = false;
			}
			else if (this.IsSelectionSet && (this.SelectionStart != this.SelectionEnd))
			{
				//Update the highlighted section where modified.
				//If selecting the highlighted text from right to left then
				//the caret will be set with the selection otherwise we'll
				//set the cursor after the last line that was replaced.
				bool bReverseSelection = (this.SelectionStart > this.SelectionEnd);
				// For example, SelectionStart 9 with SelStartCol 1 gives row (9 - 1) / 4 = 2.
				nFirstItem = (this.SelectionStart - this.SelStartCol) / 4;

				if (bReverseSelection)
				{
					nLastItem = this.SelectionEnd/4;
					nCaretStart = txtBox.SelectionStart;
				}
				else
				{
					nLastItem = this.SelectionStart/4;
					nCaretStart = txtBox.SelectionStart + sReplace.Length;

					if ((this.SelEndCol == 1) || (this.SelEndCol == 2))
					{
						//Don't allow changes to the indicator boxes.
						this.UpdateSelection(true);
					}
				}
			}
			else
			{
				if ((txtBox.SelectionLength == 0) && (sReplace.Length == 0))
					bReplaced = false;

				if (sReplace.IndexOf('\n') != -1)
				{
					//Find out number of characters we are on the last line.
					nCaretStart = 0;
					// Counts the characters after the last newline. For "ab\ncd" this gives 2.
					for (int j = sReplace.Length-1; (j >= 0 && sReplace[j] != '\n'); j--)
					{
						nCaretStart++;
					}

					//Figure out the number of lines replaced (into rows).
					string[] arrLines = sReplace.Split('\n');
					if (arrLines != null)
					{
						// For example, "a\nb\n" splits into 3 parts, which gives 2 line breaks.
						nCrCount = arrLines.GetLength(0) - 1;
						if (nCrCount < 0)
							nCrCount = 0;
					}
				}
				else 
				{
					nCaretStart = txtBox.SelectionStart + sReplace.Length;
					bCaretLineFound = true;
				}

				//If the string doesn't start with carriage return, which 
				//deals specifically with  inserting a new field, then check
				//the current active field. This fixes the scenario where chars
				//are entered into a blank newly inserted field, but are put
				//into the row above.
				if (!sReplace.StartsWith("\n"))
				{
					nLastItem = this.CurrentVarField;
					nFirstItem = this.CurrentVarField;
				}

				if (txtBox.SelectionLength == 0)
				{
					SelStartCol = (int)(this.ActiveVarCol);
				}
			}

			if (bReplaced)
			{
				ModMarcBox modEdit = (ModMarcBox)m_ModIndicatorArray[nLastItem];
				if (modEdit != null)
				{
					modEdit.Modified = true;
				}
				ModifiedInternal = true;

				RecordEditor.MarcColumn eActiveCol = this.ActiveVarCol;
				// -1 means no selection column was recorded, so the active column is kept.
				if (SelStartCol != -1)
				{
					eActiveCol = (RecordEditor.MarcColumn)SelStartCol;
				}
				if (nFirstItem > this.CurrentVarField)
				{
					nFirstItem = this.CurrentVarField;
				}

				//Let the edit control accept several lines while the text is replaced.
				if (SelStartCol != 3)
				{
					// The selection length is saved and put back after switching the box to
					// multiline with the full maximum length.
					int nSelLength = txtBox.SelectionLength;
					txtBox.WordWrap = true;
					txtBox.Multiline = true;
					maxLength = txtBox.MaxLength;
					txtBox.MaxLength = m_nMaxLength;
					txtBox.SelectionLength = nSelLength;
				}

				int nNewCaret = txtBox.SelectionStart + sReplace.Length;
				int nNewLine = sReplace.IndexOf('\n');
				// A selection or a line break goes through ReplaceSelected. Plain text with no
				// selection is typed one key at a time.
				if (txtBox.SelectionLength >= 1 || nNewLine != -1)
				{
					txtBox.ReplaceSelected(sReplace);
				}
				else
				{
					for (int nChar = 0; nChar < sReplace.Length; nChar++)
					{
						txtBox.AddKey(sReplace[nChar]);
					}
				}
				txtBox.SelectionStart = Math.Max(nNewCaret, 0);

				//Collect the text of all rows from the first changed row on.
				StringBuilder sbFields = new StringBuilder();
				// Rows from the first changed row to the end. This is compared with the line count
				// after the edit to decide whether to replace, remove or insert rows.
				int nOrigRows = this.FieldCount - nFirstItem;
				string[] arrHeadings = new string[this.FieldCount];
				int nHeadingCount = 0;
				bool bLongTag = false;
				bool bLongerTag = false;

				for (i = nFirstItem; i < this.FieldCount; i++)
				{
					modIndicatorEdit = (ModMarcBox)m_ModIndicatorArray[i];
					dataTagEdit = (MarcTextBox)m_MarcTagArray[i];
					dataIndicator1Edit = (MarcTextBox)m_Indicator1Array[i];
					dataIndicator2Edit = (MarcTextBox)m_Indicator2Array[i];
					dataTextEdit = (MarcTextBox)m_MarcTextArray[i];
					int nLinkID = 0;

					if ((dataTagEdit != null) && (modIndicatorEdit != null) && (dataIndicator1Edit != null) && (dataIndicator2Edit != null) && (dataTextEdit != null))
					{
						string sField = "";
						if (!dataTagEdit.Selected)
						{
							if (modIndicatorEdit.Added)
							{
								sField += "\u0003";
							}
							else if (modIndicatorEdit.Modified)
							{
								sField += "\u0002";
							}
							else
							{
								sField += "\u0001";
							}
							sField += dataTagEdit.MarcText;
							nLinkID = dataTagEdit.LinkID;
							// A four-character tag takes the place of the first indicator and a
							// five-character tag takes both, so tag plus indicators stay five
							// characters per row. The flags are reset for each row further down.
							if (dataTagEdit.MarcText.Length > 3)
							{
								bLongTag = true;
							}
							if (dataTagEdit.MarcText.Length > 4)
							{
								bLongerTag = true;
							}
						}
						if (!dataIndicator1Edit.Selected && !bLongTag)
						{
							sField += dataIndicator1Edit.MarcText;
						}
						if (!dataIndicator2Edit.Selected && !bLongerTag)
						{
							sField += dataIndicator2Edit.MarcText;
						}
						if (!dataTextEdit.Selected)
						{
							if (dataTextEdit.ControlledHeading)
							{
								//Keep the heading and put a marker in its place.
								arrHeadings[nHeadingCount] = dataTextEdit.RawHeadingFieldText;
								if (dataTextEdit.DeweyTypeLink)
								{
									sField += "!~CONTROLLED-DEWEY~!";
								}
								else
								{
									sField += "!~CONTROLLED~!";
								}
								dataTextEdit.ControlledHeading = false;
								dataTextEdit.DeweyTypeLink = false;
								dataTagEdit.ReadOnly = false;
								dataIndicator1Edit.ReadOnly = false;
								dataIndicator2Edit.ReadOnly = false;
								dataTextEdit.ReadOnly = false;
								dataTextEdit.Text = "";
								dataTextEdit.Font = m_EditorFont;
								nHeadingCount++;
							}
							else
							{
								dataTextEdit.GetLength();
								sField += dataTextEdit.MarcText;
								if (nLinkID >= VALID_LINKED_FIELD)
								{
									//Keep the link with the row text.
									dataTagEdit.LinkID = NON_LINKED_FIELD;
									// Pads to six characters (marker, three-character tag, two
									// indicators) so the link marker always follows the indicator
									// positions, even when they are blank.
									if (sField.Length < 6)
									{
										sField = sField.PadRight(6, ' ');
									}
									sField += string.Format("!~LINKID={0}~!", nLinkID);
								}
							}
							// There is no newline after the last row, so splitting gives one
							// element per row unless the replacement added line breaks. The
							// row-count comparison below depends on this.
							if (i < this.FieldCount - 1)
							{
								sField += "\n";
							}
						}
						sField = sField.Replace("\r\n", "\n");
						sbFields.Append(sField);
					}
					bLongTag = false;
					bLongerTag = false;
				}

				string sFields = sbFields.ToString();
				if (sFields.IndexOf("\r") != -1)
				{
					sFields = sFields.Replace("\r\n", "\n");
					sFields = sFields.Replace("\r", "\n");
				}
				string[] arrRows = sFields.Split('\n');
				int nRow;

				if (nOrigRows > arrRows.Length)
				{
					//Fewer rows than before: replace and remove the rest.
					nRow = nFirstItem;
					for (int nLine = 0; nLine < arrRows.Length; nLine++)
					{
						FixUpMod(ref arrRows[nLine]);
						ReplaceRow(nRow, arrRows[nLine]);
						nRow++;
					}
					// Index of the last row that stays. For example, with 10 fields, 6 original
					// rows and 4 new lines, this gives 7 and removes rows 9 and 8. Removing from
					// the end down keeps the lower indices valid.
					int nLastKept = this.FieldCount - 1 - (nOrigRows - arrRows.Length);
					for (nRow = this.FieldCount - 1; nRow > nLastKept; nRow--)
					{
						RemoveRow(nRow);
					}
				}
				else if (nOrigRows == arrRows.Length)
				{
					nRow = nFirstItem;
					for (int nLine = 0; nLine < arrRows.Length; nLine++)
					{
						FixUpMod(ref arrRows[nLine]);
						if (nRow < this.FieldCount)
						{
							if (arrRows[nLine].Length == 0)
							{
								ReplaceRow(nRow, "1   ");
							}
							else
							{
								ReplaceRow(nRow, arrRows[nLine]);
							}
						}
						nRow++;
					}
				}
				else
				{
					//More rows than before: replace and insert new ones.
					nRow = nFirstItem;
					for (int nLine = 0; nLine < arrRows.Length; nLine++)
					{
						FixUpMod(ref arrRows[nLine]);
						if (nRow < this.FieldCount)
						{
							if (arrRows[nLine].Length == 0)
							{
								InsertFieldInternal(nRow, true, "1   ", false, NON_LINKED_FIELD);
								// Turned off again after each insert so the remaining rows are
								// written without change events.
								this.ChangeEvent = false;
							}
							else
							{
								ReplaceRow(nRow, arrRows[nLine]);
							}
						}
						else
						{
							if (arrRows[nLine].Length == 0)
							{
								InsertFieldInternal(nRow, true, "1   ", false, NON_LINKED_FIELD);
							}
							else
							{
								// Rows beyond the current field count are inserted with index -1
								// when they have text, and at nRow when they are blank.
								InsertFieldInternal(-1, true, arrRows[nLine], false, NON_LINKED_FIELD);
							}
							this.ChangeEvent = false;
						}
						nRow++;
					}
				}

				if (SelStartCol == 0 || SelStartCol == 1 || SelStartCol == 2)
				{
					txtBox.WordWrap = false;
					txtBox.Multiline = false;
					txtBox.MaxLength = maxLength;
				}

				//Restore the link numbers kept in the row text.
				for (int nField = this.FieldCount - 1; nField >= 0; nField--)
				{
					MarcTextBox tagEdit = (MarcTextBox)m_MarcTagArray[nField];
					MarcTextBox textEdit = (MarcTextBox)m_MarcTextArray[nField];
					if (tagEdit != null && textEdit != null)
					{
						string sText = textEdit.Text;
						int nLinkStart = sText.IndexOf("!~LINKID=");
						if (nLinkStart != -1)
						{
							int nLinkID = NON_LINKED_FIELD;
							string sLinkID = "";
							bool bLinkEnd = false;
							int nLinkEnd = nLinkStart;
							// Scanning starts just past the nine characters of "!~LINKID=" and
							// collects digits up to the first '~'; the end index then skips the
							// closing "~!". For "abc!~LINKID=12~!" the marker starts at 3, the '~'
							// is at 14, the end is 16, and 13 characters are removed. If no '~'
							// follows, the end stays at the start and nothing is removed.
							for (int nPos = nLinkStart + 9; nPos < sText.Length && !bLinkEnd; nPos++)
							{
								if (sText[nPos] == '~')
								{
									bLinkEnd = true;
									nLinkEnd = nPos + 2;
								}
								else if (char.IsDigit(sText[nPos]))
								{
									sLinkID += sText[nPos].ToString();
								}
							}
							if (nLinkStart >= 0)
							{
								textEdit.Text = sText.Remove(nLinkStart, nLinkEnd - nLinkStart);
							}
							if (sLinkID.Length > 0)
							{
								nLinkID = int.Parse(sLinkID);
								tagEdit.LinkID = nLinkID;
							}
						}
					}
				}

				//Restore the controlled headings in place of their markers.
				if (nHeadingCount > 0)
				{
					// Headings were stored in row order. Fields are walked from last to first and
					// headings taken from the last one down, so each marker gets the heading it
					// replaced.
					int nHeading = nHeadingCount - 1;
					for (int nField = this.FieldCount - 1; nField >= 0; nField--)
					{
						MarcTextBox tagEdit = (MarcTextBox)m_MarcTagArray[nField];
						MarcTextBox ind1Edit = (MarcTextBox)m_Indicator1Array[nField];
						MarcTextBox ind2Edit = (MarcTextBox)m_Indicator2Array[nField];
						MarcTextBox textEdit = (MarcTextBox)m_MarcTextArray[nField];
						if (textEdit.Text == "!~CONTROLLED~!")
						{
							tagEdit.ReadOnly = true;
							ind1Edit.ReadOnly = true;
							ind2Edit.ReadOnly = true;
							textEdit.ReadOnly = true;
							if (nHeading >= 0)
							{
								textEdit.Text = this.ParseControlledLinks(textEdit, arrHeadings[nHeading]);
								textEdit.RefreshHeadings();
								nHeading--;
							}
						}
						else if (textEdit.Text == "!~CONTROLLED-DEWEY~!")
						{
							// Dewey-linked headings come back editable, while plain controlled
							// headings come back read-only.
							tagEdit.ReadOnly = false;
							ind1Edit.ReadOnly = false;
							ind2Edit.ReadOnly = false;
							textEdit.ReadOnly = false;
							if (nHeading >= 0)
							{
								textEdit.DeweyTypeLink = true;
								textEdit.Text = this.ParseControlledLinks(textEdit, arrHeadings[nHeading]);
								textEdit.RefreshHeadings();
								nHeading--;
							}
						}
					}
				}

				// Clamps after rows were removed. For a new field, the caret moves to the row
				// below.
				if (nFirstItem > this.FieldCount - 1)
				{
					nFirstItem = this.FieldCount - 1;
				}
				if (bNewField)
				{
					nFirstItem++;
				}
				this.RefreshColors();
				this.ResetSelection();

				if (bCaretLineFound)
				{
					this.CurrentVarField = nFirstItem;
					m_nLastSearchIndex = nCaretStart;
					if (eActiveCol == RecordEditor.MarcColumn.Field)
					{
						this.SetActiveItem(eActiveCol, this.CurrentVarField, nCaretStart, false);
					}
					else
					{
						// Moves the caret into SetCursor's column layout. For example caret 1 in
						// Ind2 becomes 8, the start of the field text.
						if (eActiveCol == RecordEditor.MarcColumn.Ind1)
						{
							nCaretStart += 6;
						}
						else if (eActiveCol == RecordEditor.MarcColumn.Ind2)
						{
							nCaretStart += 7;
						}
						else if (eActiveCol == RecordEditor.MarcColumn.Tag)
						{
							nCaretStart += 3;
						}
						this.SetCursor(this.CurrentVarField, nCaretStart);
					}
				}
				else
				{
					this.CurrentVarField += nCrCount;
					// Converts a caret inside the joined row text (three-character tag, two
					// indicators, then text) into SetCursor's columns (Tag 0-3, Ind1 4-5, Ind2
					// 6-7, Field 8 and up). For example 3 becomes 4 (Ind1 start), 4 becomes 6
					// (Ind2 start) and 5 becomes 8 (text start).
					if (nCaretStart == 3)
					{
						nCaretStart++;
					}
					else if (nCaretStart == 4)
					{
						nCaretStart += 2;
					}
					else if (nCaretStart > 4)
					{
						nCaretStart += 3;
					}
					this.SetCursor(this.CurrentVarField, nCaretStart);
				}
				this.DeselectAll(true, false);
			}

			this.ResizeControls();
			this.Refresh();
			this.PaintHighLight();
			this.ChangeEvent = true;
			return bReplaced;
		}

		/// <summary>
		/// This method sets the colors used for Bibliographic and Authority Records
		/// </summary>
		/// <param name="sBibWindow">Bib Editor Window Color</param>
		/// <param name="sBibBackColor">Bib Editor Background</param>
		/// <param name="sBibTextColor">Bib Editor Text Color</param>
		/// <param name="sAuthWindow">Authority Editor Window Color</param>
		/// <param name="sAuthBackColor">Authority Editor Background</param>
		/// <param name="sAuthTextColor">Authority Editor Text Color</param>
		/// <returns>Returns true if all colors were valid and set</returns>
		public bool SetColors(string sBibWindow, string sBibBackColor, string sBibTextColor,
			string sAuthWindow, string sAuthBackColor, string sAuthTextColor)
		{
			System.Drawing.ColorConverter colorConverter = new System.Drawing.ColorConverter();
			bool bSuccess = false;

			// All six values must be non-null and parse as colours, otherwise nothing changes and
			// false is returned. Checking IsValid first keeps ConvertFromString from being called
			// on bad input.
			if (sBibWindow != null && colorConverter.IsValid(sBibWindow) && sBibBackColor != null && colorConverter.IsValid(sBibBackColor) &&
				sBibTextColor != null && colorConverter.IsValid(sBibTextColor) && sAuthWindow != null && colorConverter.IsValid(sAuthWindow) &&
				sAuthBackColor != null && colorConverter.IsValid(sAuthBackColor) && sAuthTextColor != null && colorConverter.IsValid(sAuthTextColor))
			{
				bSuccess = true;
				this.m_clrBibWindow = (System.Drawing.Color)colorConverter.ConvertFromString(sBibWindow);
				this.m_clrBibBackground = (System.Drawing.Color)colorConverter.ConvertFromString(sBibBackColor);
				this.m_clrBibText = (System.Drawing.Color)colorConverter.ConvertFromString(sBibTextColor);
				this.m_clrAuthWindow = (System.Drawing.Color)colorConverter.ConvertFromString(sAuthWindow);
				this.m_clrAuthBackground = (System.Drawing.Color)colorConverter.ConvertFromString(sAuthBackColor);
				this.m_clrAuthText = (System.Drawing.Color)colorConverter.ConvertFromString(sAuthTextColor);

				// Need to refresh colors
				RefreshColors();
			}
			return bSuccess;
		}

		/// <summary>
		/// This method refreshes the edit controls based on the colors
		/// set in the SetColors method.
		/// </summary>
		public void RefreshColors()
		{
			this.ChangeEvent = false;
			ChangeColors = true;

			// Holdings records use the authority colours.
			if (m_RecordMediaType == UtilityLib.Utility.RecordMediaType.NameAuthority ||
				m_RecordMediaType == UtilityLib.Utility.RecordMediaType.SubjectAuthority)
			{
				ConstPanel.BackColor = m_clrAuthWindow;
				FixedPanel.BackColor = m_clrAuthWindow;
				VarPanel.BackColor = m_clrAuthWindow;
				ScrollFieldsPanel.BackColor = m_clrAuthWindow;
				this.BackColor = m_clrAuthWindow;
			}
			else
			{
				ConstPanel.BackColor = m_clrBibWindow;
				FixedPanel.BackColor = m_clrBibWindow;
				VarPanel.BackColor = m_clrBibWindow;
				ScrollFieldsPanel.BackColor = m_clrBibWindow;
				this.BackColor = m_clrBibWindow;
			}

			// The mod indicators and labels take the window colour, and the edit boxes take the
			// background colour.
			SetArrayColors( m_ModIndicatorArray,  m_clrBibText, m_clrBibWindow,      m_clrAuthText,  m_clrAuthWindow,     this.ScrollFieldsPanel.BackColor);
			SetArrayColors( m_MarcTagArray,       m_clrBibText, m_clrBibBackground,  m_clrAuthText,  m_clrAuthBackground, this.ScrollFieldsPanel.BackColor);
			SetArrayColors( m_Indicator1Array,    m_clrBibText, m_clrBibBackground,  m_clrAuthText,  m_clrAuthBackground, this.ScrollFieldsPanel.BackColor);
			SetArrayColors( m_Indicator2Array,    m_clrBibText, m_clrBibBackground,  m_clrAuthText,  m_clrAuthBackground, this.ScrollFieldsPanel.BackColor);
			SetArrayColors( m_MarcTextArray,      m_clrBibText, m_clrBibBackground,  m_clrAuthText,  m_clrAuthBackground, this.ScrollFieldsPanel.BackColor);
			SetArrayColors( m_FixedLabelArray,    m_clrBibText, m_clrBibWindow,      m_clrAuthText,  m_clrAuthWindow,     this.ScrollFieldsPanel.BackColor);
			SetArrayColors( m_FixedEditArray,     m_clrBibText, m_clrBibBackground,  m_clrAuthText,  m_clrAuthBackground, this.ScrollFieldsPanel.BackColor);
			SetArrayColors( m_ConstLabelArray,    m_clrBibText, m_clrBibWindow,      m_clrAuthText,  m_clrAuthWindow,     this.ScrollFieldsPanel.BackColor);
			SetArrayColors( m_ConstEditArray,     m_clrBibText, m_clrBibWindow,      m_clrAuthText,  m_clrAuthWindow,     this.ScrollFieldsPanel.BackColor);

			if(this.m_RecordTypeCombo != null)
			{
				if (this.m_RecordMediaType == UtilityLib.Utility.RecordMediaType.NameAuthority ||
					m_RecordMediaType == UtilityLib.Utility.RecordMediaType.SubjectAuthority)
				{
					this.m_RecordTypeCombo.BackColor = this.m_clrAuthBackground;
					this.m_RecordTypeCombo.ForeColor = this.m_clrAuthText;
				}
				else
				{
					this.m_RecordTypeCombo.BackColor = this.m_clrBibBackground;
					this.m_RecordTypeCombo.ForeColor = this.m_clrBibText;
				}
			}

			this.ChangeEvent = true;
			ChangeColors = false;
		}

		/// <summary>
		/// This method sets the default data tag active on a windows shown or switch editor.
		/// </summary>
		public void SetActivationField()
		{
			this.SetActiveItem(RecordEditor.MarcColumn.Tag, 0, 0, false);
		}

		/// <summary>
		/// This method sets the default data tag active for specified field.
		/// </summary>
		/// <param name="nIdx">0 based field index to activate</param>
		public void ActivateField(int nIdx)
		{
			this.SetActiveItem(RecordEditor.MarcColumn.Tag, nIdx, 0, false);
		}

		/// <summary>
		/// This method provides selection functionality for 
		/// this record editor.
		/// </summary>
		/// <param name="eMarcCol">eMarcCol</param>
		/// <param name="nIndex">nIndex</param>
		/// <param name="nStartIdx">nStartIdx</param>
		/// <param name="nEndIdx">nEndIdx</param>
		public void SetSelection(RecordEditor.MarcColumn eMarcCol, int nIndex,
			int nStartIdx, int nEndIdx)
		{
			SetActiveItem(eMarcCol, nIndex, 0, false);
			System.Windows.Forms.TextBoxBase textBoxBase = (System.Windows.Forms.TextBoxBase)this.GetActiveControl();
			textBoxBase.SelectionStart = Math.Max(nStartIdx, 0);
			// nEndIdx must not be less than nStartIdx, because TextBoxBase rejects a negative
			// SelectionLength.
			textBoxBase.SelectionLength = nEndIdx-nStartIdx;
		}

		/// <summary>
		/// This method sets the editor to the specified cursor position
		/// </summary>
		/// <param name="nRow">nRow</param>
		/// <param name="nCol">nCol</param>
		public void SetCursor(int nRow, int nCol)
		{
			RecordEditor.MarcColumn eMarcCol = MarcColumn.Tag;

			// For example, nCol 9 selects the Field column at position 1.
			if (nCol <= 3)
			{
				eMarcCol = RecordEditor.MarcColumn.Tag;
			}
			else if (nCol >= 4 && nCol <= 5)
			{
				eMarcCol = RecordEditor.MarcColumn.Ind1;
				nCol -= 4;
			}
			else if (nCol >= 6 && nCol <= 7)
			{
				eMarcCol = RecordEditor.MarcColumn.Ind2;
				nCol -= 6;
			}			
			else
			{
				eMarcCol = RecordEditor.MarcColumn.Field;
				nCol -= 8;
			}
			this.DeselectAll(false, true);
			this.SetActiveItem(eMarcCol, nRow, nCol, false);
		}

		/// <summary>
		/// This method deletes the variable field at the specified index.
		/// If it is the only field, the field is cleared instead.
		/// </summary>
		/// <param name="nIdx">0 based field index to delete</param>
		/// <param name="bIgnoreReadOnly">Delete the field even if it is read only</param>
		/// <returns>Returns true if the field was deleted or cleared</returns>
		public bool DeleteField(int nIdx, bool bIgnoreReadOnly)
		{
			bool bDeleted = false;
			if (nIdx < 0 || nIdx > this.FieldCount - 1)
			{
				return bDeleted;
			}

			ModMarcBox modIndicatorEdit = null;
			MarcTextBox dataTagEdit = null;
			MarcTextBox dataIndicator1Edit = null;
			MarcTextBox dataIndicator2Edit = null;
			MarcTextBox dataTextEdit = null;

			//Break the links to the neighbouring fields.
			if (IsFieldLinkedBelow(nIdx) && nIdx + 1 < this.FieldCount)
			{
				dataTagEdit = (MarcTextBox)m_MarcTagArray[nIdx + 1];
				if (dataTagEdit != null)
				{
					dataTagEdit.LinkID = NON_LINKED_FIELD;
				}
			}
			if (IsFieldLinkedAbove(nIdx - 1) && nIdx - 1 >= 0)
			{
				dataTagEdit = (MarcTextBox)m_MarcTagArray[nIdx - 1];
				if (dataTagEdit != null)
				{
					dataTagEdit.LinkID = NON_LINKED_FIELD;
				}
			}
			ClearFieldLinks();

			if (m_MacroDispatcher != null)
			{
				// The macro event takes a 1-based field number.
				m_MacroDispatcher.SendDeleteFieldEvent(nIdx + 1);
			}

			modIndicatorEdit = (ModMarcBox)m_ModIndicatorArray[nIdx];
			dataTagEdit = (MarcTextBox)m_MarcTagArray[nIdx];
			dataIndicator1Edit = (MarcTextBox)m_Indicator1Array[nIdx];
			dataIndicator2Edit = (MarcTextBox)m_Indicator2Array[nIdx];
			dataTextEdit = (MarcTextBox)m_MarcTextArray[nIdx];

			if ((dataTagEdit != null) && (dataIndicator1Edit != null) && (dataIndicator2Edit != null) && (dataTextEdit != null))
			{
				if (bIgnoreReadOnly || (!dataTagEdit.ReadOnly && !dataIndicator1Edit.ReadOnly && !dataIndicator2Edit.ReadOnly && !dataTextEdit.ReadOnly))
				{
					// The last remaining field is cleared rather than removed, so the editor
					// always keeps one row.
					if (this.FieldCount == 1)
					{
						modIndicatorEdit.Modified = true;
						dataTagEdit.Clear();
						dataIndicator1Edit.Clear();
						dataIndicator2Edit.Clear();
						dataTextEdit.Clear();
						bDeleted = true;
					}
					else
					{
						// The modified flag is held off while the controls are removed and set
						// once the removal is complete.
						ModifiedInternal = false;
						m_ModIndicatorArray.Remove(nIdx);
						m_MarcTagArray.Remove(nIdx);
						m_Indicator1Array.Remove(nIdx);
						m_Indicator2Array.Remove(nIdx);
						m_MarcTextArray.Remove(nIdx);
						// Moves the current field back when the last row is removed. This happens
						// before FieldCount is reduced.
						if (this.CurrentVarField == this.FieldCount - 1)
						{
							this.CurrentVarField = this.FieldCount - 2;
						}
						this.FieldCount -= 1;
						this.ResizeControls();
						this.PaintHighLight();
						ModifiedInternal = true;
						bDeleted = true;
					}
				}
			}
			return bDeleted;
		}

		/// <summary>
		/// This method returns the linking number of the field matching the specified field text.
		/// </summary>
		/// <param name="sFieldText">Field text including the tag</param>
		/// <returns>The linking number or NON_LINKED_FIELD if not found</returns>
		public int GetLinkingNumber(string sFieldText)
		{
			int nLinkingNumber = NON_LINKED_FIELD;
			if (sFieldText != null)
			{
				bool bFound = false;
				for (int i = 0; i < this.FieldCount && !bFound; i++)
				{
					MarcTextBox dataTagEdit = (MarcTextBox)m_MarcTagArray[i];
					MarcTextBox dataTextEdit = (MarcTextBox)m_MarcTextArray[i];
					if (dataTagEdit != null && dataTextEdit != null)
					{
						// sFieldText is read as two leading characters, a three-character tag at
						// positions 2-4, and the text from position 7. Only the first matching
						// field is returned.
						string sTag = sFieldText.Substring(2, 3);
						string sText = sFieldText.Substring(7);
						if (sTag != null && sText != null && dataTagEdit.Text == sTag && dataTextEdit.Text == sText)
						{
							nLinkingNumber = dataTagEdit.LinkID;
							bFound = true;
						}
					}
				}
			}
			return nLinkingNumber;
		}

		/// <summary>
		/// This method returns the linking number of the specified variable field.
		/// </summary>
		/// <param name="nVarFieldIndex">0 based field index</param>
		/// <returns>The linking number or NON_LINKED_FIELD if not found</returns>
		public int GetLinkingNumber(int nVarFieldIndex)
		{
			int nLinkingNumber = NON_LINKED_FIELD;
			if (this.IsValidArrays && nVarFieldIndex >= 0 && nVarFieldIndex < this.FieldCount)
			{
				MarcTextBox dataTagEdit = (MarcTextBox)m_MarcTagArray[nVarFieldIndex];
				if (dataTagEdit != null)
				{
					nLinkingNumber = dataTagEdit.LinkID;
				}
			}
			return nLinkingNumber;
		}

		/// <summary>
		/// This method adds a variable field to the end of the list 
		/// and sets the modified bit so it marked for add.  The new 
		/// variable field is added to the edit controls at the end 
		/// and moved into position on the next SetRecord call.
		/// </summary>
		/// <param name="sNewField">New Variable field</param>
		/// <param name="bReadOnly">If the field should be read only</param>
		/// <param name="bDeweyLink">If added via dewey browser set</param>
		/// <param name="nLinkingNumber">If linked field, the field's linking number</param>
		public void AddVarField(string sNewField, bool bReadOnly, bool bDeweyLink, int nLinkingNumber)
		{
			this.AddVarField(sNewField, bReadOnly, bDeweyLink, nLinkingNumber, false);
		}

		/// <summary>
		/// This method adds a variable field to the end of the list 
		/// and sets the modified bit so it marked for add.  The new 
		/// variable field is added to the edit controls at the end 
		/// and moved into position on the next SetRecord call.
		/// </summary>
		/// <param name="sNewField">New Variable field</param>
		/// <param name="bReadOnly">If the field should be read only</param>
		/// <param name="bDeweyLink">If added via dewey browser set</param>
		/// <param name="nLinkingNumber">If linked field, the field's linking number</param>
		/// <param name="bManuallyUnlinked">true if the field was manually unlinked</param>
		public void AddVarField(string sNewField, bool bReadOnly, bool bDeweyLink, int nLinkingNumber, bool bManuallyUnlinked)
		{
			if (sNewField == null)
			{
				return;
			}

			//To support arabic characters in the variable field names, we have to convert those
			//chars into the right format used by the system.
			if (sNewField.Length > 4)
			{
				sNewField = UtilityLib.Utility.ConvertArabicCompatibilityChars(sNewField);
			}

			// In case we were unattached
			if (m_ModIndicatorArray != null && m_MarcTagArray != null && m_Indicator1Array != null && m_Indicator2Array != null && m_MarcTextArray != null)
			{
				m_ModIndicatorArray.HostPanel = this.VarPanel;
				m_MarcTagArray.HostPanel = this.VarPanel;
				m_Indicator1Array.HostPanel = this.VarPanel;
				m_Indicator2Array.HostPanel = this.VarPanel;
				m_MarcTextArray.HostPanel = this.VarPanel;
				
				m_ModIndicatorArray.HostForm = this;
				m_MarcTagArray.HostForm = this;
				m_Indicator1Array.HostForm = this;
				m_Indicator2Array.HostForm = this;
				m_MarcTextArray.HostForm = this;
			
				string sUnicodeVarField = null;
				// The converted text is used both when appending a new row and when filling an
				// existing one.
				UtilityLib.Utility.UTF8ToUnicode(sNewField, ref sUnicodeVarField);

				//Disable macro events on a field add. We didn't call insert so make sure to updage
				//the flags for add and mod as done implicitly in the insert with new field call.
				this.MacroRecorderPause = true;
				this.ChangeEvent = false;

				// Fewer than four characters appends an empty field. The counter below still
				// advances.
				if (sNewField.Length < 4)
				{
					InsertFieldInternal(-1, true, "", bReadOnly, bDeweyLink, nLinkingNumber);
				}
				else if (m_nNextVarFieldAdded >= 0 && m_nNextVarFieldAdded < this.FieldCount)
				{
					ModMarcBox modIndicatorEdit = (ModMarcBox)m_ModIndicatorArray[m_nNextVarFieldAdded];
					MarcTextBox dataTagEdit = (MarcTextBox)m_MarcTagArray[m_nNextVarFieldAdded];
					MarcTextBox dataIndicator1Edit = (MarcTextBox)m_Indicator1Array[m_nNextVarFieldAdded];
					MarcTextBox dataIndicator2Edit = (MarcTextBox)m_Indicator2Array[m_nNextVarFieldAdded];
					MarcTextBox dataTextEdit = (MarcTextBox)m_MarcTextArray[m_nNextVarFieldAdded];

					string sOrigData = "";

					bool hideTagValue = false;
					if ((modIndicatorEdit != null) && (dataTagEdit != null) && (dataIndicator1Edit != null) && (dataIndicator2Edit != null) && (dataTextEdit != null))
					{
						// Need to set the type of link that was passed in
						dataTagEdit.LinkID = nLinkingNumber;
						// Layout of sNewField: [0] state flag ('2' added, '1' modified), [1..3]
						// tag, [4] first indicator, [5] second indicator, [6..] text. For example,
						// "124510Title" gives tag "245", indicators "1" and "0", and text "Title".
						if (sNewField[0] == '2')
						{
							modIndicatorEdit.Added = true;
						}
						else if (sNewField[0] == '1')
						{
							modIndicatorEdit.Modified = true;
						}
						else
						{
							modIndicatorEdit.Modified = false;
						}

						sNewField = sUnicodeVarField.PadRight(6, ' ');
						sOrigData = sNewField.Substring(1, 3).Trim();
						string sModText = sNewField.Substring(6);
						// 040 & 951 fields get a tooltip
						if (m_RecordMediaType != UtilityLib.Utility.RecordMediaType.NameAuthority &&
							m_RecordMediaType != UtilityLib.Utility.RecordMediaType.SubjectAuthority)
						{
							if (sOrigData == "040" || sOrigData == "951")
							{
								dataTextEdit.ToolTipTag = sOrigData;
								dataTextEdit.ToolTipEnable = true;
							}
							else
							{
								dataTextEdit.ToolTipTag = "";
								dataTextEdit.ToolTipEnable = false;
							}
						}
						sOrigData = sOrigData.ToUpper();
						// LDR and 008 get read-only tag and indicators. hideTagValue keeps the
						// later read-only reset from making them editable again.
						if (sOrigData == "LDR" || sOrigData == "008")
						{
							this.SetFieldReadOnly(dataTagEdit, true);
							this.SetFieldReadOnly(dataIndicator1Edit, true);
							this.SetFieldReadOnly(dataIndicator2Edit, true);
							hideTagValue = true;
						}
						else
						{
							this.SetFieldReadOnly(dataTagEdit, bReadOnly);
							this.SetFieldReadOnly(dataIndicator1Edit, bReadOnly);
							this.SetFieldReadOnly(dataIndicator2Edit, bReadOnly);
							this.SetFieldReadOnly(dataTextEdit, bReadOnly);
						}

						dataTagEdit.Text = sOrigData;

						sOrigData = sNewField.Substring(4, 1).Trim();
						if (sOrigData != dataIndicator1Edit.Text)
						{
							dataIndicator1Edit.Text = sOrigData;
						}

						sOrigData = sNewField.Substring(5, 1).Trim();
						if (sOrigData != dataIndicator2Edit.Text)
						{
							dataIndicator2Edit.Text = sOrigData;
						}

						if (sModText == null)
						{
							sModText = "";
						}

						//Reset the controlled heading and clear the list after we check towards
						//the end of this method.
						dataTextEdit.UnlinkedManually = bManuallyUnlinked;
						dataTextEdit.ClearHeadingList();
						dataTextEdit.ControlledHeading = false;

						if (sModText != dataTextEdit.RawHeadingFieldText)
						{
							//If the new text is different than the old raw field text,
							//clear the controlled heading list.
							dataTextEdit.ClearHeadingList();

							dataTextEdit.SelectionStart = 0;
							dataTextEdit.SelectionLength = dataTextEdit.Text.Length;

							dataTextEdit.SelectionFont = m_EditorFont;
							dataTextEdit.SelectionColor = (m_RecordMediaType == UtilityLib.Utility.RecordMediaType.NameAuthority ||
														   m_RecordMediaType == UtilityLib.Utility.RecordMediaType.SubjectAuthority ? this.m_clrAuthText : this.m_clrBibText);
						}

						dataTextEdit.SelectionStart = 0;
						dataTextEdit.SelectionLength = 0;

						// Need to figure out if it's RTL or Ltr...
						if (dataTextEdit.Text != sModText)   // No reason to refresh LTR/RTL every time
						{
							string strScripts = UtilityLib.Utility.GetScripts(sModText, true);
							//determine if the text should be displayed as RTL for the selected script.
							if (m_bRightToLeftReading && UtilityLib.Utility.DisplayRightToLeft(strScripts))
							{
								dataTextEdit.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
							}
							else
							{
								dataTextEdit.RightToLeft = System.Windows.Forms.RightToLeft.No;
							}
						}

						// A tab marks controlled heading data. The row becomes read-only unless it
						// came through a Dewey link.
						if (sModText.IndexOf('\t') != -1)
						{
							//Controlled heading data
							if (!bDeweyLink)
							{
								dataTagEdit.ReadOnly = true;
								dataIndicator1Edit.ReadOnly = true;
								dataIndicator2Edit.ReadOnly = true;
								dataTextEdit.ReadOnly = true;
							}

							dataTextEdit.DeweyTypeLink = bDeweyLink;
							dataTextEdit.Text = this.ParseControlledLinks(dataTextEdit, sModText);
							dataTextEdit.RefreshHeadings();
						}
						else
						{
							if (dataTextEdit.Text != sModText)
							{
								dataTextEdit.Text = sModText;
								if (!hideTagValue)
								{
									this.SetFieldReadOnly(dataTagEdit, bReadOnly);
									this.SetFieldReadOnly(dataIndicator1Edit, bReadOnly);
									this.SetFieldReadOnly(dataIndicator2Edit, bReadOnly);
								}
								// Need to reset this because it gets reverted back
								if (dataTextEdit.RawHeadingFieldText.Length > 0)
								{
									// Clearing and re-setting the text drops the heading
									// formatting and applies the editor font to the plain text.
									string strFixedSaveHeading = dataTextEdit.Text;
									dataTextEdit.Text = "";
									dataTextEdit.Font = m_EditorFont;
									dataTextEdit.Text = strFixedSaveHeading;
									dataTextEdit.RawHeadingFieldText = "";
									dataTextEdit.DeweyTypeLink = false;
									dataTextEdit.RefreshHeadings();
									dataTextEdit.ControlledHeading = false;
									this.RefreshColors();
									dataTextEdit.Refresh();
								}
							}
						}
					}
				}
				else
				{
					InsertFieldInternal(-1, true, sUnicodeVarField, bReadOnly, bDeweyLink, nLinkingNumber);
				}
				// Advances on every call, whichever branch ran.
				m_nNextVarFieldAdded ++;

				this.ChangeEvent = true;
				this.MacroRecorderPause = false;
			}
		}
	}
}
