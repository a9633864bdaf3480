/*
 * Loads, trims and edits the rows of a record editor form, and switches the form between record
 * types. Each variable field is one row spread across five parallel control arrays (mod indicator,
 * tag, indicator 1, indicator 2, content) that share an index, so every method reads or removes
 * all five at the same position. AddVarField overwrites existing rows in order by advancing the
 * m_nNextVarFieldAdded cursor, appends once the cursor passes FieldCount, and RemoveExtraFields
 * then drops leftover rows. Fixed fields use one numbering in which indexes 0 to 5 address
 * constant-panel edits and higher indexes, minus 6, address rows of CurrentRecordArrayType, the
 * table that SetRecordType chooses.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TemplateEditor
{
	public partial class RecordEditor : System.Windows.Forms.Form
	{
		//=================================================================
		public void AddVarField(string sNewField, bool bReadOnly)
		{
			// The text is converted with UTF8ToUnicode, and the converted copy is what gets
			// inserted.
			string uContentString = null;
			UtilityLib.Utility.UTF8ToUnicode(sNewField, ref uContentString);

			// Index -1 with bAfter true is passed to InsertFieldInternal. MacroRecorderPause stays
			// set only for the duration of the insert.
			MacroRecorderPause = true;
			InsertFieldInternal(-1, true, uContentString, bReadOnly, NON_LINKED_FIELD);
			MacroRecorderPause = false;
		}

		//=================================================================
		public void AddVarField(string sNewField, bool bReadOnly, bool bDeweyLink)
		{
			string uContentString = null;
			UtilityLib.Utility.UTF8ToUnicode(sNewField, ref uContentString);

			ModMarcBox modBox = null;
			MarcTextBox tagMarcText = null;
			MarcTextBox ind1MarcText = null;
			MarcTextBox ind2MarcText = null;
			MarcTextBox contentMarcText = null;
			string tagString = "";
			char cModString;
			int nPos;
			int nCount;
			int nTotalFields;

			// MacroRecorderPause and ChangeEvent are switched for the whole method and reset at
			// the end on every path. ChangeEvent is set back to true rather than to its earlier
			// value.
			MacroRecorderPause = true;
			ChangeEvent = false; 
			// A string needs one flag character plus a three-character tag before it can be
			// parsed, so anything shorter inserts an empty row instead.
			if (sNewField.Length < 4)
			{
				InsertFieldInternal(-1, true, "", bReadOnly, bDeweyLink, NON_LINKED_FIELD);
			}
			else
			{
				nCount = 0;
				nTotalFields = FieldCount;
				// m_nNextVarFieldAdded is a cursor into the existing rows. While it points at a
				// row, that row is rewritten in place rather than a new one being added. Because
				// the cursor is incremented at the end on every path, successive calls fill rows
				// 0, 1, 2 and so on, then start appending.
				nCount = m_nNextVarFieldAdded;
				if (nCount >= 0 && nCount < nTotalFields)
				{
					modBox = (ModMarcBox)m_ModIndicatorArray.Item(nCount);
					tagMarcText = (MarcTextBox)m_MarcTagArray.Item(nCount);
					ind1MarcText = (MarcTextBox)m_Indicator1Array.Item(nCount);
					ind2MarcText = (MarcTextBox)m_Indicator2Array.Item(nCount);
					contentMarcText = (MarcTextBox)m_MarcTextArray.Item(nCount);

					// If any of the five controls at the cursor is null, the row is left
					// untouched, but the cursor still advances.
					if (modBox != null && tagMarcText != null && ind1MarcText != null && ind2MarcText != null && contentMarcText != null)
					{
						// Layout of sNewField: char 0 is the mod flag, chars 1 to 3 the tag, char
						// 4 indicator 1, char 5 indicator 2, and content from char 6. For example,
						// "124510Title" gives flag '1' (Modified), tag "245", indicators "1" and
						// "0", and content "Title".
						cModString = sNewField[0];
						// A '2' sets Added, a '1' sets Modified, and any other character clears
						// Modified.
						if (cModString == '2')
						{
							modBox.Added = true;
						}
						else if (cModString == '1')
						{
							modBox.Modified = true;
						}
						else
						{
							modBox.Modified = false;
						}

						nPos = 1;
						tagString = sNewField.Substring(nPos, 3).Trim();
						// Tooltips are set only for non-authority record types. Tags 040 and 951
						// get a tooltip carrying the tag, and every other tag has its tooltip
						// cleared. Authority rows keep whatever tooltip they had.
						if (m_RecordMediaType != UtilityLib.Utility.RecordMediaType.NameAuthority
							&& m_RecordMediaType != UtilityLib.Utility.RecordMediaType.SubjectAuthority)
						{
							if (tagString == "040" || tagString == "951")
							{
								contentMarcText.ToolTipTag = tagString;
								contentMarcText.ToolTipEnable = true;
							}
							else
							{
								contentMarcText.ToolTipTag = "";
								contentMarcText.ToolTipEnable = false;
							}
						}

						// The tag is upper-cased after the tooltip check, so "ldr" is still
						// treated as LDR here. For LDR and 008, the tag and indicators are always
						// locked whatever bReadOnly says.
						tagString = tagString.ToUpper();
						if (tagString == "LDR" || tagString == "008")
						{
							SetFieldReadOnly(tagMarcText, true);
							SetFieldReadOnly(ind1MarcText, true);
							SetFieldReadOnly(ind2MarcText, true);
						}
						else
						{
							SetFieldReadOnly(tagMarcText, bReadOnly);
							SetFieldReadOnly(ind1MarcText, bReadOnly);
							SetFieldReadOnly(ind2MarcText, bReadOnly);
						}
                        tagMarcText.Text = tagString;

						nPos = nPos + 3;
						// If the string ends before an indicator position, the indicator becomes
						// empty. A text box is written only when its value differs, which avoids
						// redundant Text updates.
						tagString = nPos < sNewField.Length ? sNewField.Substring(nPos, 1).Trim() : "";
						if (tagString != ind1MarcText.Text)
						{
							ind1MarcText.Text = tagString;
						}

						nPos++;
						tagString = nPos < sNewField.Length ? sNewField.Substring(nPos, 1).Trim() : "";
						if (tagString != ind2MarcText.Text)
						{
							ind2MarcText.Text = tagString;
						}

						nPos++;
                        // Content is cut at position 6 of the converted string (uContentString),
                        // not of sNewField. Arabic compatibility characters are then converted
                        // before the text is compared or displayed.
                        string sArabicFieldText = UtilityLib.Utility.ConvertArabicCompatibilityChars(nPos < uContentString.Length ? uContentString.Substring(nPos) : "");
						// A tab in the content marks a controlled heading. Only when it differs
						// from the stored raw heading text, the heading list is rebuilt through
						// ParseControlledLinks and the row is locked. ReadOnly is set directly
						// here, so unlike SetFieldReadOnly the colours are not changed.
						if (sArabicFieldText.IndexOf('\t') != -1)
						{
							if (sArabicFieldText != contentMarcText.RawHeadingFieldText)
							{
								contentMarcText.ClearHeadingList();
								contentMarcText.DeweyTypeLink = bDeweyLink;
								contentMarcText.Text = ParseControlledLinks(contentMarcText, sArabicFieldText);
								contentMarcText.RefreshHeadings();
								tagMarcText.ReadOnly = true;
								ind1MarcText.ReadOnly = true;
								ind2MarcText.ReadOnly = true;
								contentMarcText.ReadOnly = true;
							}
						}
						else 
						{
							// Plain content is written only when it changes. The row's read-only
							// state and colours then follow bReadOnly.
							if (contentMarcText.Text != sArabicFieldText)
							{
								contentMarcText.Text = sArabicFieldText;
								SetFieldReadOnly(tagMarcText, bReadOnly);
								SetFieldReadOnly(ind1MarcText, bReadOnly);
								SetFieldReadOnly(ind2MarcText, bReadOnly);
								SetFieldReadOnly(contentMarcText, bReadOnly);
								// A non-empty RawHeadingFieldText means the row last held a
								// controlled heading. Its heading state is cleared: the text is
								// blanked, the editor font is applied, the text is put back, the
								// raw text and Dewey link are reset, ControlledHeading is cleared,
								// and the colours are repainted.
								if (contentMarcText.RawHeadingFieldText.Length > 0)
								{
									string tempText = contentMarcText.Text;
									contentMarcText.Text = "";
									contentMarcText.Font = m_EditorFont;
									contentMarcText.Text = tempText;
									contentMarcText.RawHeadingFieldText = "";
									contentMarcText.DeweyTypeLink = false;
									contentMarcText.RefreshHeadings();
									contentMarcText.ControlledHeading = false;
									RefreshColors();
									contentMarcText.Refresh();
								}

							}
						}
					} // m edit boxes found
				}
				else
				{
					// The cursor is past the last existing row, so the field is appended as a new
					// row.
					InsertFieldInternal(-1, true, uContentString, bReadOnly, bDeweyLink, NON_LINKED_FIELD);
				}
			}

			m_nNextVarFieldAdded++;
			ChangeEvent = true;
			MacroRecorderPause = false;
		} // end AddVarField

		//=================================================================
		private void SetFieldReadOnly(MarcTextBox textBox, bool bReadOnly)
		{
			// The colours depend on the record type before the read-only flag. Authority records
			// always get the authority colours whether read-only or not. Other records get the
			// window background when read-only and the editable background otherwise, with the
			// same text colour in both cases.
			textBox.ReadOnly = bReadOnly;

			if (m_RecordMediaType == UtilityLib.Utility.RecordMediaType.NameAuthority
				|| m_RecordMediaType == UtilityLib.Utility.RecordMediaType.SubjectAuthority)
			{
				textBox.BackColor = m_clrAuthBackground;
				textBox.ForeColor = m_clrAuthText;
			}
			else
			{
				if (bReadOnly)
				{
					textBox.BackColor = m_clrBibWindow;
					textBox.ForeColor = m_clrBibText;
				}
				else
				{
					textBox.BackColor = m_clrBibBackground;
					textBox.ForeColor = m_clrBibText;
				}
			}
		} // end SetFieldReadOnly

		//=================================================================
		public bool RemoveExtraFields(int nExpectedCount)
		{
			bool bReturn = false;
			int nIdx = 0;
			int nNewFieldCount = 0;
			ModMarcBox modBox = null;
			MarcTextBox tagMarcText = null;
			MarcTextBox ind1MarcText = null;
			MarcTextBox ind2MarcText = null;
			MarcTextBox contentMarcText = null;

			// This returns false and changes nothing when the arrays are invalid or the editor has
			// no rows.
			if (IsValidArrays && FieldCount > 0)
			{
				if (FixedEditorMode == FixedEditorViewTypes.eViewHide)
				{
					// In eViewHide mode, four more rows are kept than the caller asked for.
					nExpectedCount += 4;
				}
				nNewFieldCount = FieldCount;

				// The loop walks from the last row down to nExpectedCount, so removing a row never
				// shifts the indexes still to be visited. For example, with FieldCount 10 and
				// nExpectedCount 6, rows 9 to 6 go, FieldCount becomes 6, and CurrentVarField is
				// clamped to 5. If nExpectedCount is at least FieldCount, nothing is removed.
				for (nIdx = FieldCount - 1; nIdx >= nExpectedCount; nIdx--)
				{
					modBox = (ModMarcBox)m_ModIndicatorArray.Item(nIdx);
					tagMarcText = (MarcTextBox)m_MarcTagArray.Item(nIdx);
					ind1MarcText = (MarcTextBox)m_Indicator1Array.Item(nIdx);
					ind2MarcText = (MarcTextBox)m_Indicator2Array.Item(nIdx);
					contentMarcText = (MarcTextBox)m_MarcTextArray.Item(nIdx);

					// A row with any null control is skipped and stays counted in nNewFieldCount.
					if (tagMarcText != null && modBox != null && ind1MarcText != null && ind2MarcText != null
						&& contentMarcText != null)
					{
						bReturn = true;
						m_ModIndicatorArray.Remove(nIdx);
						m_MarcTagArray.Remove(nIdx);
						m_Indicator1Array.Remove(nIdx);
						m_Indicator2Array.Remove(nIdx);
						m_MarcTextArray.Remove(nIdx);
						nNewFieldCount--;
					} // m edit boxes found
				} // for all fields
				FieldCount = nNewFieldCount;
				// CurrentVarField is clamped so that it never points past the last row. If every
				// row was removed, it becomes -1.
				if (CurrentVarField > FieldCount - 1)
				{
					CurrentVarField = FieldCount - 1;
				}

				// Controls are resized only when at least one row was actually removed.
				if (bReturn)
				{
					ResizeControls();
				}
			}

			return bReturn;
		} // end RemoveExtraFields

		//=================================================================
		public void RefreshHeadings()
		{
			int nIdx = 0;
			MarcTextBox contentMarcText = null;

			if (IsValidArrays && FieldCount > 0)
			{
				// ChangeEvent is off while each content box rebuilds its headings, then set to
				// true.
				ChangeEvent = false;
				for (nIdx = 0; nIdx < FieldCount; nIdx++)
				{
					contentMarcText = (MarcTextBox)m_MarcTextArray.Item(nIdx);
					if (contentMarcText != null)
					{
						contentMarcText.RefreshHeadings();
					}
				}
				ChangeEvent = true;
			}
		} // end RefreshHeadings

		//=================================================================
		public void AddHeadingsField(int nIdx)
		{
		}

		//=================================================================
		public bool SetFixedField(string sFixedLabel, string sContent)
		{
			bool bReturn = false;
			int nArrayIdx = 0;
			int nFixedIdx = 0;

			if (IsValidArrays)
			{
				// Pass one matches the label against the constant-panel labels case-insensitively
				// and writes the paired edit. The loop stops at the first match.
				for (nArrayIdx = 0; nArrayIdx < m_ConstLabelArray.Count && !bReturn; nArrayIdx++)
				{
					System.Windows.Forms.Label lbl;
					lbl = (System.Windows.Forms.Label)m_ConstLabelArray.Item(nArrayIdx);
					if (lbl != null)
					{
						if (string.Compare(lbl.Text, sFixedLabel, true) == 0)
						{
							MarcTextBox textBox = (MarcTextBox)m_ConstEditArray.Item(nArrayIdx);
							if (textBox != null)
							{
								bReturn = true;
								textBox.Text = sContent;
							}
						}
					}
				}
				// Pass two looks the label up in the current record table. A match is written
				// through the index overload, which takes the +6 numbering. FixedFieldsModified is
				// raised only if that write changed some text, but a match alone makes the method
				// return true.
				nFixedIdx = -1;
				if (GetFixedFieldIndexByLabel(sFixedLabel, ref nFixedIdx, true))
				{
					if (SetFixedField(nFixedIdx, sContent))
					{
						FixedFieldsModified = true;
					}
					bReturn = true;
				}
			}
			
			return bReturn;
		} // end SetFixedField()

		//=================================================================
		private bool GetFixedFieldIndexByLabel(string sFixedLabel, ref int nRetIdx, bool bCountConstFields)
		{
			bool bReturn = false;
			string sCode = "";
			string sLabel = "";
			nRetIdx = -1;
			int nIdx;

			// Column 0 of each table row holds a resource code that is translated with
			// m_SystemStringManager and m_CI. The result is compared with the label
			// case-insensitively, and the first matching row wins.
			for (nIdx = 0; nIdx < CurrentRecordArrayType.GetLength(0) && !bReturn; nIdx++)
			{
				sCode = CurrentRecordArrayType[nIdx, 0];
				if (sCode != null && sCode.Length > 0)
				{
					sLabel = m_SystemStringManager.GetString(sCode, m_CI);
				}
				if (sLabel != null && string.Compare(sLabel, sFixedLabel, true) == 0)
				{
					nRetIdx = nIdx;
					// Adding 6 moves the index into the shared numbering, where 0 to 5 are the
					// constant edits. For example, table row 3 becomes 9. With no match, nRetIdx
					// stays -1.
					if (bCountConstFields)
					{
						nRetIdx = nRetIdx + 6;
					}
					bReturn = true;
				}
			}

			return bReturn;
		} // end GetFixedFieldIndexByLabel

		//=================================================================
		public bool SetFixedField(int nFixedTypeIdx, string sContent)
		{
			// The caller's ChangeEvent state is saved here and restored at the end, so this method
			// can be called from code that has already switched events off.
			bool bEventIgnorState = ChangeEvent;
			bool bChanged = false;
			int nArrayIdx = 0;
			ChangeEvent = false;

			if (IsValidArrays)
			{
				// If the combo selector is open, it is hidden while the guard flags are raised, so
				// hiding it is not handled as a user change.
				if (m_bComboSelectorInUse)
				{
					m_bSettingComboSelector = true; 
					m_bIgnorFieldChange = true;
					FixedFieldSelect.Hide();
					m_bSettingComboSelector = false;
					m_bIgnorFieldChange = false;
				}
				if (nFixedTypeIdx < 6)
				{
					MarcTextBox textBox = (MarcTextBox)m_ConstEditArray.Item(nFixedTypeIdx);
					if (textBox != null)
					{
						if (nFixedTypeIdx == 0)
						{
							if (m_RecordMediaType == UtilityLib.Utility.RecordMediaType.NameAuthority 
								|| m_RecordMediaType == UtilityLib.Utility.RecordMediaType.SubjectAuthority)
							{
								// For authority records, leading zeros are stripped from constant
								// edit 0. For example, "00012" becomes "12".
								sContent = sContent.TrimStart(new char[] {'0'} );
							}
						}
						if (textBox.Text != sContent)
						{
							textBox.Text = sContent;
							bChanged = true;
						}
					}
				}
				else
				{
					// Indexes of 6 and above address table rows: nArrayType is the row in
					// CurrentRecordArrayType, and it must be below the table length.
					int nArrayType = nFixedTypeIdx - 6;
					MarcTextBox textBox = GetFixedArrayEdit(nArrayType);
					int nArrayLen = CurrentRecordArrayType.GetLength(0);

					if (textBox != null && nArrayType < nArrayLen)
					{
						int nGroupID = 0;
						try
						{
							// The grouped-field column gives the row's group ID. If it fails to
							// parse, the exception goes to ProcessException, the ID stays 0, and
							// the row is handled as a single field.
							nGroupID = int.Parse(CurrentRecordArrayType[nArrayType, m_cnGROUPED_FIELDS_INDEX]);
						}
						catch (Exception excep)
						{
							ProcessException(excep, "sysSetFixedField");
						}

						// A group ID of 1 or more means the value is spread across consecutive
						// rows that share that ID. Each row receives one character of sContent, a
						// space becomes empty, and rows past the end of sContent are blanked. For
						// example, three rows in group 2 given "a b" get "a", "" and "b".
						if (nGroupID >= 1)
						{
							nArrayIdx = 0;
							int nNextIDs = nGroupID;
							// loop thru all the INDIVIDUAL elements that form the ARRAY
							while (nNextIDs == nGroupID && (nArrayType + nArrayIdx) < nArrayLen)
							{
								if (nGroupID >= 1)
								{
									textBox = GetFixedArrayEdit(nArrayType + nArrayIdx);
									if (textBox != null)
									{
										if (nArrayIdx < sContent.Length)
										{
											string tempText = "";
											tempText += sContent[nArrayIdx];

											if (tempText == " ")
											{
												tempText = "";
											}

											textBox.Text = tempText;
											// In the grouped case, bChanged is set for every row
											// written, even if its text was already the same.
											bChanged = true;
										}
										else
										{
											textBox.Text = "";
											bChanged = true;
										}
									}
								}
								nArrayIdx++;
								try
								{
									nNextIDs = int.Parse(CurrentRecordArrayType[nArrayType + nArrayIdx, m_cnGROUPED_FIELDS_INDEX]);
								}
								catch (Exception excep)
								{
									ProcessException(excep, "sysSetFixedField");
								}
							}
						}
						else
						{
							// For a single field, the comparison uses the incoming text before a
							// lone space is turned into empty text.
							if (textBox.Text != sContent)
							{
								if (sContent == " ")
								{
									sContent = "";
								}
								textBox.Text = sContent;
								bChanged = true;
							}
						}
					}
				}
			}

			ChangeEvent = bEventIgnorState;
			return bChanged;
		} // end SetFixedField

		//=================================================================
		public UtilityLib.Utility.RecordMediaType GetRecordType()
		{
			return m_RecordMediaType;
		} // end GetRecordType

		//=================================================================
		public bool SetRecordType(UtilityLib.Utility.RecordClassType eClassType, UtilityLib.Utility.RecordMediaType eNewType)
		{
			bool bRetVal = false;

			// When the same type was already set through the bibliographic path, the method only
			// shows FixedPanel and skips re-layout.
			if (m_RecordMediaType == eNewType && m_bRecordTypeSet)
			{
				FixedPanel.Show();
				return true;
			}

			if (eClassType == UtilityLib.Utility.RecordClassType.eBibClass)
			{
				m_bRecordTypeSet = true;
				m_RecordClassType = UtilityLib.Utility.RecordClassType.eBibClass;
				// The bibliographic constant panel with three rows is the default, and the two
				// authority cases replace it with the authority panel and two rows.
				CurrentConstArrayType = m_aBibConstPanel;
				m_nMaxConstPanelRows = 3;

				switch (eNewType)
				{
					case UtilityLib.Utility.RecordMediaType.Books:
					// The default label shares the Books branch, so any media type without its own
					// case gets the Books table and still succeeds.
					default:
                        CurrentRecordArrayType = m_aBooksFixedId;
						bRetVal = true;
						break;
					case UtilityLib.Utility.RecordMediaType.Serials:
						CurrentRecordArrayType = m_aSerialFixedId;
						bRetVal = true;
						break;
					case UtilityLib.Utility.RecordMediaType.VisualMaterials:
						CurrentRecordArrayType = m_aVisualMaterialFixedId;
						bRetVal = true; 
						break;
					case UtilityLib.Utility.RecordMediaType.Maps:
						CurrentRecordArrayType = m_aMapFixedId;
						bRetVal = true;
						break;
					case UtilityLib.Utility.RecordMediaType.SoundRecordings:
						CurrentRecordArrayType = m_aSoundFixedId;
						bRetVal = true;
						break;
					case UtilityLib.Utility.RecordMediaType.Scores:
						CurrentRecordArrayType = m_aScoreFixedId;
						bRetVal = true;
						break;
					case UtilityLib.Utility.RecordMediaType.ComputerFiles:
						CurrentRecordArrayType = m_aComputerFileFixedId;
						bRetVal = true;
						break; 
					case UtilityLib.Utility.RecordMediaType.MixedMaterials:
						CurrentRecordArrayType = m_aMixedFixedId;
						bRetVal = true; 
						break; 
					case UtilityLib.Utility.RecordMediaType.NameAuthority:
						CurrentRecordArrayType = m_aAuthorityFixedId;
						CurrentConstArrayType = m_aAuthConstPanel;
						m_nMaxConstPanelRows = 2;
						bRetVal = true; 
						break;
					case UtilityLib.Utility.RecordMediaType.SubjectAuthority:
						CurrentConstArrayType = m_aAuthConstPanel;
						CurrentRecordArrayType = m_aAuthorityFixedId;
						m_nMaxConstPanelRows = 2;
						bRetVal = true;
						break;
				} // end switch new record type
			}
			else if (eClassType == UtilityLib.Utility.RecordClassType.eDDFrameClass)
			{
				// The DD frame class uses its own panel and table. It does not set
				// m_bRecordTypeSet or change m_nMaxConstPanelRows, so the early return above never
				// applies to it.
				m_RecordClassType = UtilityLib.Utility.RecordClassType.eDDFrameClass;
				CurrentConstArrayType = m_aDDCConstPanel;
				CurrentRecordArrayType = m_aDCCFixedId;
				bRetVal = true;
			}

			// Any other class returns false and leaves the media type, the tables and the layout
			// unchanged.
			if (bRetVal)
			{
				m_RecordMediaType = eNewType;
				if (m_RecordMediaType == UtilityLib.Utility.RecordMediaType.NameAuthority 
					|| m_RecordMediaType == UtilityLib.Utility.RecordMediaType.SubjectAuthority
					|| m_RecordClassType == UtilityLib.Utility.RecordClassType.eDDFrameClass)
				{
					// Authority and DD frame records have no type combo. For other types, the
					// combo is shown and its selection is set with m_bIgnorTypeChange raised, so
					// the change is not treated as a user choice.
					m_RecordTypeCombo.Hide();
				}
				else
				{
					if (!m_RecordTypeCombo.Visible)
					{
						m_RecordTypeCombo.Show();
					}
					m_bIgnorTypeChange = true;
					SelectRecordTypeComboIndex(eNewType);
					m_bIgnorTypeChange = false;
				}

				SetRecordIcon();
				LayoutFixedFields();
			}

			return bRetVal;
		} // end SetRecordType

		//=================================================================
		private void SelectRecordTypeComboIndex(UtilityLib.Utility.RecordMediaType eType)
		{
			int nIdx = 0;
			string sCode = "sysBooksLabel";

			// This does nothing unless the combo exists and holds at least seven items.
			if (m_RecordTypeCombo != null && m_RecordTypeCombo.Items.Count >= 7)
			{
				// Each type maps to a resource code. Types without a case keep the Books code.
				switch (eType)
				{
					case UtilityLib.Utility.RecordMediaType.Books:
						sCode = "sysBooksLabel";
						break;
					case UtilityLib.Utility.RecordMediaType.ComputerFiles:
						sCode = "sysComputerFilesLabel";
						break;
					case UtilityLib.Utility.RecordMediaType.Serials:
						sCode = "sysSerialsLabel";
						break;
					case UtilityLib.Utility.RecordMediaType.Maps:
						sCode = "sysMapsLabel";
						break;
					case UtilityLib.Utility.RecordMediaType.MixedMaterials:
						sCode = "sysMixedMaterialsLabel";
						break;
					case UtilityLib.Utility.RecordMediaType.Scores:
						sCode = "sysScoresLabel";
						break;
					case UtilityLib.Utility.RecordMediaType.SoundRecordings:
						sCode = "sysSoundRecordingsLabel";
						break;
					case UtilityLib.Utility.RecordMediaType.VisualMaterials:
						sCode = "sysVisualMaterialsLabel";
						break;
				} // end type switch
				// The localized label is matched against each combo item's text. If no item
				// matches, the selection is left as it was. The loop does not break, so if several
				// items match, the last one is selected.
				string sComboText = GetMessageString(sCode);

				if (sComboText != null)
				{
					int nCount = m_RecordTypeCombo.Items.Count;
					string sCurr = "";
					for (nIdx = 0; nIdx < nCount; nIdx++)
					{
						sCurr = m_RecordTypeCombo.Items[nIdx].ToString();
						if (sComboText == sCurr)
						{
							m_RecordTypeCombo.SelectedIndex = nIdx;
							m_sSelectedRecordType = (string)m_RecordTypeCombo.SelectedItem;
						}
					}
				}
			} // end found combo
		} // end SelectRecordTypeComboIndex

		//=================================================================
		private UtilityLib.Utility.RecordMediaType GetRecordTypeEnum(int nComboIndex)
		{
			// An out-of-range index or an unmatched item returns the value -1 cast to
			// RecordMediaType.
			UtilityLib.Utility.RecordMediaType eType = (UtilityLib.Utility.RecordMediaType)(-1);
			string sCode = "";

			if (nComboIndex >= 0 && m_RecordTypeCombo != null && nComboIndex < m_RecordTypeCombo.Items.Count)
			{
				string sCurr = m_RecordTypeCombo.Items[nComboIndex].ToString();
				// This reverses SelectRecordTypeComboIndex by walking the enum values from Books
				// to VisualMaterials in order and comparing each localized label with the item's
				// text. The walk stops at the first match.
				for(UtilityLib.Utility.RecordMediaType nType = UtilityLib.Utility.RecordMediaType.Books; nType <= UtilityLib.Utility.RecordMediaType.VisualMaterials && (int)eType == -1; nType++)
				{
					switch (nType)
					{
						case UtilityLib.Utility.RecordMediaType.Books:
							sCode = "sysBooksLabel";
							break;
						case UtilityLib.Utility.RecordMediaType.ComputerFiles:
							sCode = "sysComputerFilesLabel";
							break;
						case UtilityLib.Utility.RecordMediaType.Serials:
							sCode = "sysSerialsLabel";
							break;
						case UtilityLib.Utility.RecordMediaType.Maps:
							sCode = "sysMapsLabel";
							break;
						case UtilityLib.Utility.RecordMediaType.MixedMaterials:
							sCode = "sysMixedMaterialsLabel";
							break;
						case UtilityLib.Utility.RecordMediaType.Scores:
							sCode = "sysScoresLabel";
							break;
						case UtilityLib.Utility.RecordMediaType.SoundRecordings:
							sCode = "sysSoundRecordingsLabel";
							break;
						case UtilityLib.Utility.RecordMediaType.VisualMaterials:
							sCode = "sysVisualMaterialsLabel";
							break;
					} // end type switch
					string sComboText = GetMessageString(sCode);

					if (sCurr == sComboText)
					{
						eType = nType;
					}
				}
			}

			return eType;
		} // end GetRecordTypeEnum

		//=================================================================
		public void ClearFixedFields()
		{
			int nLen = CurrentConstArrayType.Length/FixedArrayWidth;
			int nIdx = 0;
			MarcTextBox textBox;

			if (m_ConstEditArray != null)
			{
				// This blanks every constant edit and then every fixed-field edit fetched through
				// GetFixedArrayEdit. The fixed edits are cleared only when the constant array also
				// exists.
				for (nIdx = 0; nIdx < m_ConstEditArray.Count; nIdx++)
				{
					textBox = (MarcTextBox)m_ConstEditArray.Item(nIdx);
					if (textBox != null)
					{
						textBox.Text = "";
					}
				}

				if (m_FixedEditArray != null)
				{
					nLen = CurrentRecordArrayType.Length / FixedArrayWidth;

					for (nIdx = 0; nIdx < m_FixedEditArray.Count; nIdx++)
					{
						textBox = GetFixedArrayEdit(nIdx);
						if (textBox != null)
						{
							textBox.Text = "";
						}
					}
				}
			} // end array pointer exists
		} // end ClearFixedFields()

		//=================================================================
		public void Reformat()
		{
			// The layout is rebuilt in this order: colours, sizes, positions, then the spell
			// checker's replace list and the reading order are reset.
			RefreshColors();
			ResizeControls();
			PositionControls();
			if (m_SpellChecker != null)
				m_SpellChecker.ResetReplaceList();
			SetReadingOrder(m_bRightToLeftReading, false);
		} // end Reformat()

		//=================================================================
		private void ReorderLinkingIDs(int nStart, int nNextID)
		{
			MarcTextBox tempText = null;
			MarcTextBox tempNextText = null;

			int nFixedID = nNextID;
			// Tag boxes are visited two at a time from nStart, and each pair whose rows are both
			// linked counts as one link. If a pair's ID is above the next expected number, both
			// rows are renumbered down to it. For example, pairs with IDs 3,3 and 5,5 starting
			// from nNextID 1 become 1,1 and 2,2. Lower IDs are left as they are.
			for (int nCurrIdx = nStart; nCurrIdx < FieldCount - 1;  nCurrIdx += 2)
			{
				tempText = (MarcTextBox)m_MarcTagArray.Item(nCurrIdx);
				tempNextText = (MarcTextBox)m_MarcTagArray.Item(nCurrIdx + 1);
				if (tempText != null && tempNextText != null
					&& tempText.LinkID != NON_LINKED_FIELD 
					&& tempNextText.LinkID != NON_LINKED_FIELD)
				{
					if (tempText.LinkID > nFixedID)
					{
						tempText.LinkID = nFixedID;
						tempNextText.LinkID = nFixedID;
					}
					// The expected number advances only for pairs that are linked.
					nFixedID++;
				}
			} // for all fields 2 at a time

		} // end ReorderLinkingIDs

		//=================================================================
		public void RefreshLayout()
		{
			ResizeControls();
			PositionControls();
		}

		//=================================================================
		public void HidePanels()
		{

			// Only ScrollFieldsPanel is hidden or shown. These calls do nothing when it is null.
			if (ScrollFieldsPanel != null)
			{
				ScrollFieldsPanel.Hide();
			}
		}

		//=================================================================
		public void ShowPanels()
		{
			if (ScrollFieldsPanel != null)
			{
				ScrollFieldsPanel.Show();
			}
		}

		//=================================================================
		public void CopyActiveField()
		{
			ModMarcBox modBox;
			MarcTextBox tagMarcText;
			MarcTextBox ind1MarcText;
			MarcTextBox ind2MarcText;
			MarcTextBox contentMarcText;
			bool bDeweyLink = false;
			string sNewField = "";
			string sPrefix = "";

			modBox = (ModMarcBox)m_ModIndicatorArray.Item(CurrentVarField);
			tagMarcText = (MarcTextBox)m_MarcTagArray.Item(CurrentVarField);
			ind1MarcText = (MarcTextBox)m_Indicator1Array.Item(CurrentVarField);
			ind2MarcText = (MarcTextBox)m_Indicator2Array.Item(CurrentVarField);
			contentMarcText = (MarcTextBox)m_MarcTextArray.Item(CurrentVarField);
			if (tagMarcText != null && modBox != null && ind1MarcText != null && ind2MarcText != null && contentMarcText != null)
			{
				// The copy is always flagged "1" (Modified).
				sPrefix = "1";
				bDeweyLink = contentMarcText.DeweyTypeLink;

				// For a controlled heading, the raw heading text is copied, except when the row is
				// a modified Dewey link, where the displayed MarcText is copied instead.
				if (contentMarcText.ControlledHeading)
				{
					if (contentMarcText.DeweyTypeLink && modBox.Modified)
					{
						sNewField = string.Format(m_cMOD_FIELD_FORMAT,
							sPrefix,
							tagMarcText.MarcText,
							ind1MarcText.MarcText,
							ind2MarcText.MarcText,
							contentMarcText.MarcText);
					}
					else
					{
						sNewField = string.Format(m_cMOD_FIELD_FORMAT,
							sPrefix,
							tagMarcText.MarcText,
							ind1MarcText.MarcText,
							ind2MarcText.MarcText,
							contentMarcText.RawHeadingFieldText);
					}
				}
				else
				{
					sNewField = string.Format(m_cMOD_FIELD_FORMAT,
						sPrefix,
						tagMarcText.MarcText,
						ind1MarcText.MarcText,
						ind2MarcText.MarcText,
						contentMarcText.MarcText);
				}

			}

			// The copy goes directly below the active row and becomes the active row. If any
			// control was null, an empty field is inserted.
			CurrentVarField = CurrentVarField + 1;
			InsertFieldInternal(CurrentVarField, true, sNewField, false, bDeweyLink, NON_LINKED_FIELD);
			ResizeControls();
			// Focus moves to the new row's tag column with its text selected, and the record is
			// marked modified.
			SetActiveItem(RecordEditor.MarcColumn.Tag,CurrentVarField,-1, false);
            MarcTextBox tempText = GetActiveItem(CurrentVarField);
            if (tempText != null)
            {
                tempText.SelectAll();
            }
			ModifiedInternal = true;
		} // end CopyActiveField

		//=================================================================
		public void InsertNewField(bool bAfter)
		{
			// A read-only editor ignores inserts.
			if (m_bReadOnlyEditor)
			{
				return;
			}

			DeselectAll(false, true);
			int nNewIdx = CurrentVarField;
			ChangeEvent = false;
			// An insert never splits a linked pair. Inserting after a row that is linked to the
			// row below skips past the partner: for example, with rows 4 and 5 linked, the insert
			// goes at 6. Inserting before a row that is linked to the row above moves up one.
			if (bAfter == true)
			{
				if (IsFieldLinkedBelow(nNewIdx))
				{
					nNewIdx += 2;
				}
				else
				{
					nNewIdx++;
				}
			}
			else if (IsFieldLinkedAbove(nNewIdx))
			{
				nNewIdx--;
			}
			// Link markers are cleared and repainted before the insert.
			ClearFieldLinks();
			PaintFieldLinks();
			CurrentVarField = nNewIdx;
			InsertFieldInternal(nNewIdx, bAfter, "", false, NON_LINKED_FIELD);
			ResizeControls();
			ChangeEvent = true;
			SetActiveItem(RecordEditor.MarcColumn.Tag, nNewIdx, -1, false);
			SetModified();
            PaintHighLight();
        } // end InsertNewField

		//=================================================================
		public void SetFont(string sFaceName, int nFontSize)
		{
			m_nFontSize = nFontSize;
			// The regular and underlined fonts share the face and size, so plain and link text
			// line up.
			m_EditorFont = new Font(sFaceName, m_nFontSize, FontStyle.Regular, 
				GraphicsUnit.Point, ((byte)(0)));
			m_LinkFont = new Font(sFaceName, m_nFontSize, FontStyle.Underline, 
				GraphicsUnit.Point, ((byte)(0)));

			// A throwaway RichTextBox supplies the Graphics object used for measuring and is
			// disposed at the end.
			RichTextBox testControl = new RichTextBox();
			testControl.Font = m_EditorFont;
			testControl.WordWrap = true;
			testControl.Multiline = true;
			testControl.AutoSize = true;
			testControl.Width = 1000;
			testControl.Text = "W";
			Graphics graphics = testControl.CreateGraphics();
			SizeF size = graphics.MeasureString(testControl.Text, m_EditorFont);
			// The widths are the measured string width divided by its length, truncated to int.
			// "W" gives the widest character, CharacterWidthSample the average character, and
			// m_csAVE_NUMBER_WIDTH_SAMPLE the average digit.
			m_nMaxCharWidth = (int)(size.Width / testControl.Text.Length);

			testControl.Text = UtilityLib.Utility.CharacterWidthSample;
			size = graphics.MeasureString(testControl.Text, m_EditorFont);
			m_nAvgCharWidth = (int)(size.Width / testControl.Text.Length);

			testControl.Text = m_csAVE_NUMBER_WIDTH_SAMPLE;
			size = graphics.MeasureString(testControl.Text, m_EditorFont);
			m_nAvgNumWidth = (int)(size.Width / testControl.Text.Length);

			m_fDisplayDPI = graphics.DpiX;

			graphics.Dispose();
			int tempHeight = Convert.ToInt32(m_EditorFont.Height);

			testControl.Height = tempHeight;
			// CellHeight is the height of the last measured string (the digit sample) plus 25
			// percent. For example, 16 becomes 20.
			float tempFloat = (size.Height * 0.25f);
			float fullHeight = ((float)size.Height) + tempFloat;

			CellHeight = (int)fullHeight;

			testControl.Dispose();

		} // end SetFont()

		//=================================================================
		public bool DeselectAll(bool bIgnoreCurrent, bool bUnselectWithinFields)
		{
			MarcTextBox tagMarcText;
			MarcTextBox ind1MarcText;
			MarcTextBox ind2MarcText;
			MarcTextBox contentMarcText;
			MarcTextBox currText;
			int nIdx = 0;
			bool bRetVal = true;
			if (IsValidArrays)
			{
				// The caller's ChangeEvent state is saved and restored at the end.
				bool bSaveState = ChangeEvent;
				ChangeEvent = false;
				ResetSelection();
				
				// Selections inside the constant and fixed edits are collapsed only when
				// bUnselectWithinFields is true.
				for (nIdx = 0; nIdx < m_ConstEditArray.Count; nIdx++)
				{
					contentMarcText = (MarcTextBox)m_ConstEditArray.Item(nIdx);
					if (contentMarcText != null && bUnselectWithinFields)
					{
						contentMarcText.SelectionLength = 0;
					}
				}

				for (nIdx = 0;  nIdx < m_FixedEditArray.Count; nIdx++)
				{
					object controlObject = m_FixedEditArray.Item(nIdx);
					// The fixed array can hold other control types, so only MarcTextBox items are
					// touched.
					if (controlObject != null && controlObject.GetType().Name == "MarcTextBox")
					{
						contentMarcText = (MarcTextBox)controlObject;
						if (contentMarcText != null && bUnselectWithinFields)
						{
							contentMarcText.SelectionLength = 0;
						}
					}
				}

				// Variable rows are processed only when there is an active item. Every row loses
				// its Selected flag.
				currText = GetActiveItem(CurrentVarField);
				if (currText != null)
				{
					for (nIdx = 0; nIdx < FieldCount; nIdx++)
					{
						tagMarcText = (MarcTextBox)m_MarcTagArray.Item(nIdx);
						ind1MarcText = (MarcTextBox)m_Indicator1Array.Item(nIdx);
						ind2MarcText = (MarcTextBox)m_Indicator2Array.Item(nIdx);
						contentMarcText = (MarcTextBox)m_MarcTextArray.Item(nIdx);
						if (tagMarcText != null && ind1MarcText != null && ind2MarcText != null
							&& contentMarcText != null)
						{
							bRetVal = true;
							tagMarcText.Selected = false;
							ind1MarcText.Selected = false;
							ind2MarcText.Selected = false;
							contentMarcText.Selected = false;
							if (bUnselectWithinFields)
							{
								// Because && binds tighter than ||, a row's own selection is
								// collapsed unless it holds the active box and bIgnoreCurrent is
								// true.
								if (tagMarcText != currText && ind1MarcText != currText 
									&& ind2MarcText != currText && contentMarcText != currText 
									|| !bIgnoreCurrent)
								{
									// After a rightward selection, the caret is first moved to the
									// end of the selection, so collapsing leaves it where the user
									// stopped. Otherwise the caret stays at the selection start.
									if (m_bSelectingRight)
									{
										tagMarcText.SelectionStart = tagMarcText.SelectionStart + tagMarcText.SelectionLength;
										ind1MarcText.SelectionStart = ind1MarcText.SelectionStart + ind1MarcText.SelectionLength;
										ind2MarcText.SelectionStart = ind2MarcText.SelectionStart + ind2MarcText.SelectionLength;
										contentMarcText.SelectionStart = contentMarcText.SelectionStart + contentMarcText.SelectionLength;

										tagMarcText.SelectionLength = 0;
										ind1MarcText.SelectionLength = 0;
										ind2MarcText.SelectionLength = 0;
										contentMarcText.SelectionLength = 0;
									}
									else
									{
										tagMarcText.SelectionLength = 0;
										ind1MarcText.SelectionLength = 0;
										ind2MarcText.SelectionLength = 0;
										contentMarcText.SelectionLength = 0;
									}
								}
							}
						} // m edit boxes found
					} // for all fields
				}

				// The selection anchor column is reset to the active column, and the
				// rightward-selection flag is cleared.
				SelStartCol = (int)ActiveVarCol;
				m_bSelectingRight = false;
                PaintHighLight();
                ChangeEvent = bSaveState;
			}
			return(bRetVal);
		} // end DeselectAll()

		//=================================================================
		public bool DeleteSelected()
		{
			// Deleting is a replace with empty text, so it follows the same rules and return value
			// as ReplaceSelected.
			return ReplaceSelected("");
		}//end DeleteSelected

		//=================================================================
		public void SetControlledHeading(int nIdx)
		{
			ModMarcBox modBox = (ModMarcBox)m_ModIndicatorArray.Item(nIdx);
			MarcTextBox tagMarcText = (MarcTextBox)m_MarcTagArray.Item(nIdx);
			MarcTextBox ind1MarcText = (MarcTextBox)m_Indicator1Array.Item(nIdx);
			MarcTextBox ind2MarcText = (MarcTextBox)m_Indicator2Array.Item(nIdx);
			MarcTextBox contentMarcText = (MarcTextBox)m_MarcTextArray.Item(nIdx);

			if (tagMarcText != null && modBox != null && ind1MarcText != null && ind2MarcText != null
				&& contentMarcText != null)
			{
				// The whole row is locked. Each box takes the panel's background colour only if
				// its array has UseReadOnlyColor set.
				tagMarcText.ReadOnly = true;
				ind1MarcText.ReadOnly = true;
				ind2MarcText.ReadOnly = true;
				contentMarcText.ReadOnly = true;
				if (m_MarcTagArray.UseReadOnlyColor)
				{
					tagMarcText.BackColor = ScrollFieldsPanel.BackColor;
				}
				if (m_Indicator1Array.UseReadOnlyColor)
				{
					ind1MarcText.BackColor = ScrollFieldsPanel.BackColor;
				}
				if (m_Indicator2Array.UseReadOnlyColor)
				{
					ind2MarcText.BackColor = ScrollFieldsPanel.BackColor;
				}
				if (m_MarcTextArray.UseReadOnlyColor)
				{
					contentMarcText.BackColor = ScrollFieldsPanel.BackColor;
					// ControlledHeading is set only inside the content array's UseReadOnlyColor
					// branch.
					contentMarcText.ControlledHeading = true;
				}
			} // all fields found
		} // end SetControlledHeading
	}
}
