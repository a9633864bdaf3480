using System;
using System.Globalization;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Data;
using System.Text;
using UtilityLib;
using MacroEventLib;
using System.Collections.Generic;

namespace TemplateEditor
{
	/// <summary>
	/// The RecordEditor class is used to perform editing of a bibliographic or an
	/// authority record.  It handles both MARC fixed fields and variable length MARC fields.
	///
	/// A field is defined as a tag(field code), indicator 1, indicator 2, and text.
	/// </summary>
	public partial class RecordEditor : System.Windows.Forms.Form
	{
		/// <summary>
		/// Sets or gets whether background color appearance of a field should be changed,
		/// according to whether or not the field is locked or not.
		/// </summary>
		public bool LockedStatusDisplay
		{
			set
			{
				m_bLockedStatus = value;
                if (m_ConstEditArray != null)
                {
                    MarcTextBox MarcText = (MarcTextBox)m_ConstEditArray[2];
                    if (MarcText != null)
                    {
                        // Once an authority status has been set, the shared status box at index 2
                        // keeps that text and the locked state no longer writes to it.
                        if (!m_bAuthStatusSet)
                        {
                            if (m_bLockedStatus)
                            {
                                string sText = GetMessageString("sysLocked"); // Locked
                                MarcText.Text = sText;
                            }
                            else
                            {
                                MarcText.Text = "";
                            }
                        }
                    }
                }
            }
		}

		/// <summary>
		/// Sets the authority status display on the RecordEditor to indicate that the record is in distribution. Only valid if the RecordEditor is displaying an authority record.
		/// </summary>
		public void SetAuthorityInDistributionMessage()
		{
			string sMsg = GetMessageString("sysInDistribution");
			this.SetAuthorityStatusDisplay(sMsg);
		}
		
		/// <summary>
		/// Sets the authority status display on the RecordEditor to indicate that the record is deleted.  Only valid if the RecordEditor is displaying an authority record.
		/// </summary>
		public void SetAuthorityDeletedMessage()
		{
			string sMsg = GetMessageString("sysDeletedRecord");
			this.SetAuthorityStatusDisplay(sMsg);
		}
		
		/// <summary>
		/// Sets the text for the authority status display.  Only valid if the RecordEditor is displaying an authority record.
		/// </summary>
		/// <param name="sText"></param>
		public void SetAuthorityStatusDisplay( string sText )
		{
            if (m_ConstEditArray != null)
            {
                if (this.m_RecordClassType == Utility.RecordClassType.eBibClass)
                {
					// Only local holding bibliographic records show this status. For any other
					// record the call does nothing and the locked display stays active.
					if ((this.m_RecordMediaType == Utility.RecordMediaType.NameAuthority) ||
						(this.m_RecordMediaType == Utility.RecordMediaType.SubjectAuthority))
                    {
                        MarcTextBox MarcText = (MarcTextBox)m_ConstEditArray[2];
                        if (MarcText != null)
                        {
                            // Nothing here clears this flag, so later locked-state changes stop
                            // writing to the status box.
                            m_bAuthStatusSet = true;
                            MarcText.Text = sText;
                        }
                    }
                }
            }
		}
		
		/// <summary>
		/// Gets the text for the authority status display. 
		/// </summary>
		/// <returns>Returns the text for the authority status display or null.</returns>
		public string GetAuthorityStatusDisplay()
		{
			// Null means the display does not apply to this record, while an empty string means it
			// applies but is blank.
			string result = null;

			if (m_ConstEditArray != null)
			{
				if (this.m_RecordClassType == Utility.RecordClassType.eBibClass)
				{
					if ((this.m_RecordMediaType == Utility.RecordMediaType.NameAuthority) ||
						(this.m_RecordMediaType == Utility.RecordMediaType.SubjectAuthority))
					{
						MarcTextBox MarcText = (MarcTextBox)m_ConstEditArray[2];
						if (MarcText != null)
						{
							result = MarcText.Text;
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Sets the text for the OkToSave/Expires display and the save file number.
		/// </summary>
		/// <param name="sSaveFileNumber">The save file number to be displayed.</param>
		/// <param name="sExpiresDate">The expires date to be displayed.</param>
		public void SetSaveFileNumberDisplay(string sSaveFileNumber, string sExpiresDate)
		{
			if (m_ConstEditArray != null)
			{
				if (sSaveFileNumber != null)
				{
					if (Utility.IsNumeric(sSaveFileNumber))
					{
						int nSaveFileNumber = int.Parse(sSaveFileNumber);
						// A null, non-numeric or non-positive number leaves the display exactly as
						// it was; it does not hide it.
						if (nSaveFileNumber > 0)
						{
							// Now show the save file number and the expires date
							m_bShowSaveFileNumber = true;

							Label ExpiresDaysLabel = null;
							MarcTextBox ExpiresDaysText = null;

							// The expiry label and box (index 5) are shown only when expiry days
							// are enabled. The number (index 3) is shown in both cases.
							if (m_bShowExpiresDays)
							{
								ExpiresDaysLabel = (Label)m_ConstLabelArray[5];
								if (ExpiresDaysLabel != null)
								{
									ExpiresDaysLabel.Show();
								}

								ExpiresDaysText = (MarcTextBox)m_ConstEditArray[5];

								if (ExpiresDaysText != null)
								{
									ExpiresDaysText.Show();
									ExpiresDaysText.Text = sExpiresDate;
								}
							}

							Label SaveFileNumberLabel = null;
							MarcTextBox SaveFileNumberText = null;

							SaveFileNumberLabel = (Label)m_ConstLabelArray[3];
							if (SaveFileNumberLabel != null)
							{
								SaveFileNumberLabel.Show();
							}

							SaveFileNumberText = (MarcTextBox)m_ConstEditArray[3];

							if (SaveFileNumberText != null)
							{
								// The number box is made writable only long enough to set its
								// text, then left read-only.
								SaveFileNumberText.ReadOnly = false;
								SaveFileNumberText.Text = sSaveFileNumber;
								SaveFileNumberText.ReadOnly = true;
								SaveFileNumberText.Show();
								SaveFileNumberText.BorderStyle = BorderStyle.None;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Hides the OKtoSave/Expires display.
		/// </summary>
		public void HideSaveFileNumberDisplay()
		{
			if (m_ConstEditArray != null)
			{
				MarcTextBox EditBox = null;
				Label SaveFileNumberLabel = null;

				// Both the expiry (index 5) and save-file number (index 3) displays are hidden and
				// cleared together.
				m_bShowSaveFileNumber = false;

				SaveFileNumberLabel = (Label)m_ConstLabelArray[5];
				if (SaveFileNumberLabel != null)
				{
					SaveFileNumberLabel.Hide();
				}

				EditBox = (MarcTextBox)m_ConstEditArray[5];

				if (EditBox != null)
				{
					EditBox.Hide();
					EditBox.Text = "";
				}

				SaveFileNumberLabel = (Label)m_ConstLabelArray[3];
				if (SaveFileNumberLabel != null)
				{
					SaveFileNumberLabel.Hide();
				}

				EditBox = (MarcTextBox)m_ConstEditArray[3];

				if (EditBox != null)
				{
					EditBox.ReadOnly = false;
					EditBox.Text = "";
					EditBox.Hide();
					EditBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
				}
				else
				{
					EditBox.Text = "";
				}
			}

			// Reformat runs after hiding so the layout no longer reserves space for the hidden
			// displays.
			this.Reformat();
		}

		/// <summary>
		/// Shows a display on the RecordEditor that indicates a record is already is submitted for distribition checkin to a list of libraries.
		/// </summary>
		/// <param name="bShow">Sets whether the display is shown or not.</param>
		/// <param name="sInstList">Sets the text of the list of library instances.</param>
		/// <param name="bReformat">Sets whether a reformat of the display is made immediately after the display is hidden or not.</param>
		public void SetSubmittedDisplay(bool bShow, string sInstList, bool bReformat)
		{
			if (m_ConstEditArray != null)
			{
				// The submitted label is index 6 in the const label array
				Label SubmittedLabel = (Label)m_ConstLabelArray[6];
				if (SubmittedLabel != null)
				{
					if (bShow)
					{
						SubmittedLabel.Show();
						m_bShowSubmittedDisplay = true;
					}
					else
					{
						SubmittedLabel.Hide();
						// The flag follows the label's visibility and is changed only when the
						// label exists.
						m_bShowSubmittedDisplay = false;
					}
				}

				// The submitted list string is index 6 in the const edit array
				MarcTextBox SubmittedText = (MarcTextBox)m_ConstEditArray[6];
				if (SubmittedText != null)
				{
					if (bShow)
					{
						SubmittedText.ReadOnly = false;							
						SubmittedText.Text = sInstList;
						SubmittedText.ReadOnly = true;

						SubmittedText.Show();
						SubmittedText.BorderStyle = System.Windows.Forms.BorderStyle.None;
					}
					else
					{
						SubmittedText.ReadOnly = false;
						SubmittedText.Text = "";
						SubmittedText.Hide();
						SubmittedText.BorderStyle = BorderStyle.None;
					}

				}

                // bReformat lets a caller make several display changes and reformat once.
                if (bReformat)
                {
                    Reformat();
                }
            }
        }

		/// <summary>
		/// Gets the text message of the Save-File overwrite figures.
		/// </summary>
		/// <returns>A string that is the text message of the Save-File slot that was already assigned.</returns>
		public string GetSaveFileSlotDisplay()
		{
			string sResultMessage = "";
			string sMessage = "";
			string sNumber = "";

			Label MessageLabel = (Label)m_ConstLabelArray[3];
			if (MessageLabel != null)
			{
				sMessage = MessageLabel.Text;
			}

			MarcTextBox NumberEditBox = (MarcTextBox)m_ConstEditArray[3];
			if (NumberEditBox != null)
			{
				sNumber = NumberEditBox.Text;
			}

			// The result is empty unless the label is visible. Otherwise it is the label text, a
			// space and the number.
			if (MessageLabel.Visible == true)
			{
				sResultMessage = sMessage + " " + sNumber;
			}

			return sResultMessage;
		}

		/// <summary>
		/// Gets the Save-File expiration date text.
		/// </summary>
		/// <returns>A string that is the text message of the expiration date.</returns>
		public string GetSaveFileExpiresDisplay()
		{
			string sResultMessage = "";
			string sMessage = "";
			string sDate = "";
			Label MessageLabel = (Label)m_ConstLabelArray[5];
			if (MessageLabel != null)
			{
				sMessage = MessageLabel.Text;
			}

			MarcTextBox DateEditBox = (MarcTextBox)m_ConstEditArray[5];
			if (DateEditBox != null)
			{
				sDate = DateEditBox.Text;
			}

			// The result is empty unless the expiry label is visible.
			if (MessageLabel.Visible == true)
			{
				sResultMessage = sMessage + " " + sDate;
			}

			return sResultMessage;
		}

		/// <summary>
		/// Sets whether the current record has been modified (dirty) or not.
		/// </summary>
		public bool Modified
		{
            get
            {
                return m_bModified;
            }
			set
			{
                bool bCurrentStatus = m_bModified;
                m_bModified = value;
                // Window activation listeners are notified only when the value actually changes.
                if (value != bCurrentStatus)
                {
                    FireWindowActivation(true, false);
                }
			}
		}

        internal bool ModifiedInternal
        {
            get
            {
                return m_bModified;
            }
            set
            {
                bool bCurrentStatus = m_bModified;
                m_bModified = value;
                // Any change marked through here clears the final-action flag, even when the
                // record was already modified.
                if (m_bModified)
                {
                    m_bFinalActionPerformed = false;
                }
                if (value != bCurrentStatus)
                {
                    FireWindowActivation(true, false);
                }
            }
        }

        /// <summary>
        /// Sets the modified indicators (red bars) for every varible field in the RecordEditor to off.
        /// </summary>
        public void SetModifiedIndicatorsOff()
        {
            // Only the per-field indicators are cleared. The overall modified flag and the
            // fixed-field indicator are left alone.
            if (m_ModIndicatorArray != null)
            {
                for (int I = 0; I < m_ModIndicatorArray.Count; I++)
                {
                    ModMarcBox ModBox = (ModMarcBox)m_ModIndicatorArray[I];
                    if (ModBox != null)
                    {
                        ModBox.Modified = false;
                    }
                }
            }
        }

		/// <summary>
		/// Sets whether the fixed fields have been modifed or not.
		/// </summary>
		public bool FixedFieldsModified
		{
			get
			{
				bool bModified = false;
				if (m_FixFieldModIndicator != null)
				{
					bModified = m_FixFieldModIndicator.Modified;
				}
				return bModified;
			}
			set
			{
				// With no fixed-field indicator this setter does nothing, including leaving the
				// overall modified flag alone.
				if (m_FixFieldModIndicator != null)
				{
					m_FixFieldModIndicator.Modified = value;
                    // Clearing the fixed-field flag also clears the overall modified flag, even if
                    // variable fields are still modified.
                    ModifiedInternal = value;
				}
			}
		}

        /// <summary>
        /// Gets or sets whether the RecordEditor is recording a macro.
        /// </summary>
        public bool MacroRecording
        {
            get
            {
                return m_bMacroRecording;
            }
            set
            {
                // Recorded keys are sent only when recording changes from on to off. The flag is
                // already off when they are sent.
                bool bStopMacroNow = (m_bMacroRecording && !(value));
                m_bMacroRecording = value;

                if (bStopMacroNow)
                {
                    if (m_MacroDispatcher != null)
                    {
                        m_MacroDispatcher.SendRecordedKeys();
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the RecordEditor is in macro pause mode.  In this mode, the keys
        /// pressed will be dispatched and the macro engine will record those keys.
        /// </summary>
        public bool MacroRecorderPause
        {
            get
            {
                return m_bMacroRecorderPause;
            }
            set
            {
                m_bMacroRecorderPause = value;
            }
        }

        /// <summary>
        /// Returns whether the current focused control has selected text or not.
        /// </summary>
        public bool SelectedText
        {
            get
            {
                bool bSelectedText = CheckForSelectedText();
                return bSelectedText;
            }
        }

        /// <summary>
        /// Returns whether the RecordEditor can perform paste at this time or not.  This is depended on
        /// whether there is text on the clipboard and if the text box under the cursor is in an editable
        /// state (ReadOnly = false).
        /// </summary>
        public bool CanPaste()
        {
            bool bCanPaste = false;
            MarcTextBox ActiveBox = GetActiveControl();
            // Paste needs an active box, text on the clipboard and a box that is not read-only.
            if (ActiveBox != null)
            {
                if (CheckForClipboardText() == true)
                {
                    if (ActiveBox.ReadOnly == false)
                    {
                        bCanPaste = true;
                    }
                }
            }
            return bCanPaste;
        }

        /// <summary>
        /// Returns whether the RecordEditor can perform cut operation at this time or not.
        /// </summary>
        public bool CanCut()
        {
            bool bCanCut = false;
            MarcTextBox ActiveBox = GetActiveControl();
            if (ActiveBox != null)
            {
                if (CheckForSelectedText() == true)
                {
                    if (ActiveBox.ReadOnly == false)
                    {
                        bCanCut = true;
                    }
                }
            }
            return bCanCut;
        }

        /// <summary>
        /// Sets or gets the total number of replacements when doing a
        /// search and replace through the SearchReplacements class.
        /// </summary>
        public int SearchReplacementCount
        {
            get
            {
                return m_nSearchReplacements;
            }
            set
            {
                m_nSearchReplacements = value;
            }
        }

        /// <summary>
        /// Adds the event receiver object that will be notified whether a macro has to be fired for a key sequences
        /// that the RecordEditor sees.
        /// </summary>
        /// <param name="fr">The object that will receive the events.</param>
        public void AddMacroEvent(MacroEventReceiver fr)
        {
            m_FireMacroEvent = fr;
        }

        /// <summary>
        /// Adds the event receiver object that will be notified whether a key sequences that the RecordEdtior receives
        ///  (that is not for editing or a macro) should be forwarded to the main application.
        /// </summary>
        /// <param name="fr">The object that will receive the events.</param>
        public void AddForwardKeyEvent(ForwardKeyEvent fr)
        {
            m_ForwardKeyEvent = fr;
        }

        /// <summary>
        /// Adds the event receiver object that will be notified when a linking field was modified.
        /// </summary>
        /// <param name="linkEvent">The object that will receive the events.</param>
        public void AddLinkEvent(LinkEventReceiver linkEvent)
        {
            m_FireLinkEvent = linkEvent;
        }

        /// <summary>
        /// Adds the event receiver object that will be notified when an insert key was pressed in the RecordEditor.
        /// </summary>
        /// <param name="insertKeyEvent">The object that will receive the events.</param>
        public void AddInsertKeyEvent(InsertKeyEventReceiver insertKeyEvent)
        {
            m_FireInsertKeyEvent = insertKeyEvent;
        }

        /// <summary>
        /// Adds the event receiver object that will be notified when the RecordEditor activates or inactivates.
        /// </summary>
        /// <param name="windowActivationEvent">The object that will receive the events.</param>
        public void AddWindowActivationEvent(WindowActivationEventReceiver windowActivationEvent)
        {
            m_WindowActivationEvent = windowActivationEvent;
        }

        /// <summary>
        /// Adds the event receiver object that will be notified to show a context menu on the main form.
        /// </summary>
        /// <param name="contextMenuEvent">The object that will receive the events.</param>
        public void AddWContextMenuEvent(ContextMenuEventReceiver contextMenuEvent)
        {
            m_ContextMenuEvent = contextMenuEvent;
        }

        /// <summary>
        /// Adds the event receiver object that will be notified when content is clicked on in the record editor.
        /// </summary>
        /// <param name="digitalContentEvent">The object that will receive the events.</param>
        public void AddDigitalContentEvent(DigitalContentEventReceiver digitalContentEvent)
        {
            m_DigitalContentEvent = digitalContentEvent;
        }

        /// <summary>
        /// Adds the event receiver object that will be notified when the record type(bibliographic or authority) changes.
        /// </summary>
        /// <param name="recordTypeChangeEventReceiver">The object that will receive the events.</param>
        public void AddRecordTypeChangeEvent(RecordTypeChangeEventReceiver recordTypeChangeEventReceiver)
        {
            m_RecordTypeChangeEventReceiver = recordTypeChangeEventReceiver;
        }

        /// <summary>
        /// Adds the event receiver object that will be notified when the RecordEditor window is closing.
        /// </summary>
        /// <param name="closingEvent">The object that will receive the events.</param>
        public void AddWindowClosingEvent(WindowClosingEventReceiver closingEvent)
        {
            m_FireClosingEvent = closingEvent;
        }
        /// <summary>
        /// Sets the CultureInfo used by the RecordEditor.
        /// </summary>
        public void SetEditorCulture(CultureInfo ci)
        {
            m_CI = null;
            m_CI = ci;
        }

        /// <summary>
		/// Gets whether there is a memory of a last editor action (Undo).
		///</summary>
        public bool CanUndo()
        {
            bool bCanUndo = false;
            MarcTextBox EditBox = null;

            // While the fixed fields are active, the current fixed field is checked instead of the
            // current variable field.
            if (m_FixedEditArray.ActiveArray)
            {
                EditBox = GetFixedArrayEdit(m_nCurrentFixField);
                if (EditBox != null)
                {
                    bCanUndo = EditBox.CanUndo;
                }
            }
            else
            {
                EditBox = GetActiveItem(CurrentVarField);
                if (EditBox != null)
                {
                    if (EditBox != null)
                    {
                        bCanUndo = EditBox.CanUndo;
                    }
                }
            }

            return bCanUndo;
        }

        /// <summary>
		/// Undoes the last edit in the active fixed field or in the active variable field.
		///</summary>
        public void UndoEditor()
        {
            MarcTextBox EditBox = null;

            if (m_FixedEditArray.ActiveArray)
            {
                EditBox = GetFixedArrayEdit(m_nCurrentFixField);
                if (EditBox != null)
                {
                    // Change events are off during the undo so restoring text is not handled as a
                    // new edit.
                    ChangeEvent = false;
                    EditBox.Undo();
                    ChangeEvent = true;
                }
            }
            else
            {
                EditBox = GetActiveItem(CurrentVarField);

                if (EditBox != null)
                {
                    if (EditBox.CanUndo)
                    {
                        ChangeEvent = false;
                        EditBox.Undo();
                        ChangeEvent = true;
                    }
                }
            }
            // Controls are resized because the undo can change the text length.
            ResizeControls();
        }

		/// <summary>
		/// Determines whether the active variable field (field with red carat) is ready to
		/// be moved up.
		///
		/// Note that variable fields might not be able to be moved up because a fixed field
		/// is currently active, as well as whether there is room to move up that is not
		/// the fixed fields
		/// </summary>
		/// <returns></returns>
        public bool CanMoveUp
        {
            get
            {
                bool bResult = false;

                // Moving needs a variable field to be active. The first row cannot move up and the
                // last row cannot move down.
                if (!(m_FixedEditArray.ActiveArray) && !(m_ConstEditArray.ActiveArray))
                {
                    if (m_nCurrentVarField > 0)
                    {
                        bResult = true;
                    }
                }
                return bResult;
            }
        }

        /// <summary>
        /// Determines whether the active variable field (field with red indicator) is ready to
        /// be moved down.
        ///
        /// Note that variable fields might not be able to be moved down because a fixed field
        /// is currently active, as well as whether there is room to move down that is not
        /// the fixed fields
        /// </summary>
        /// <returns></returns>
        public bool CanMoveDown
        {
            get
            {
                bool bResult = false;

                if (!(m_FixedEditArray.ActiveArray) && !(m_ConstEditArray.ActiveArray))
                {
                    if (m_nCurrentVarField < (FieldCount - 1))
                    {
                        bResult = true;
                    }
                }
                return bResult;
            }
        }

        /// <summary>
		/// Clears the information on a record and prepares the
		/// editor to receive new data.
		/// </summary>
        public void ClearRecord()
        {
            ClearRecord(false);
        }

        /// <summary>
        /// Clears the information on a record and prepares the
        /// editor to receive new data.
        /// </summary>
        /// <param name="bRemoveFields">Set to true if variable fields and fixed fields should also be removed .</param>
        public void ClearRecord(bool bRemoveFields)
        {
            // Without bRemoveFields, only the change-event flag is toggled and the record is left
            // as it is.
            ChangeEvent = false;
            if (bRemoveFields)
            {
                VarSelectPanel.Hide();
                FixSelectPanel.Hide();

                if (IsValidArrays)
                {
                    // Controls are cleared from the arrays before the references are dropped.
                    m_ModIndicatorArray.ClearAll();
                    m_MarcTagArray.ClearAll();
                    m_Indicator1Array.ClearAll();
                    m_Indicator2Array.ClearAll();
                    m_MarcTextArray.ClearAll();
                }
                // FieldCount 0 and a current field of -1 mark an empty editor.
                FieldCount = 0;
                CurrentVarField = -1;
                // Clearing the fixed-field flag also clears the overall modified flag. It is
                // cleared again below after the fixed fields are emptied.
                FixedFieldsModified = false;

                ClearFixedFields();

                ModifiedInternal = false;

                m_ModIndicatorArray = null;
                m_MarcTagArray = null;
                m_Indicator1Array = null;
                m_Indicator2Array = null;
                m_MarcTextArray = null;

                System.GC.Collect();
            }

            ChangeEvent = true;
        }

        /// <summary>
		/// Aids in managing the current field indexes when a field is deleted.
		///
		/// Ensures that the current field remains valid, such as when a field was
		/// deleted above the current field.
		///
		/// </summary>
		/// <param name="nFieldDeleted"></param>
        public void AdjustCurrentField(int nFieldDeleted)
        {
            // Only a deletion above the current field shifts it up one, never below 0. Deleting
            // the current field or one below it leaves the index unchanged.
            if (nFieldDeleted < CurrentVarField)
            {
                CurrentVarField--;
                if (CurrentVarField < 0)
                {
                    CurrentVarField = 0;
                }
            }
        }

        /// <summary>
		/// Goes through the current record and deletes variable fields that
		/// have nothing on them, leaving only one empty field.
		///
		/// The current field index may be adjusted when appropriate.
		/// </summary>
        public void DeleteUnusedFields(bool bDeleteUnmodifiedToo)
        {
            ModMarcBox ModIndicator = null;
            MarcTextBox MarcText1 = null;
            MarcTextBox MarcText2 = null;
            MarcTextBox MarcText3 = null;
            MarcTextBox MarcText4 = null;

            int nI = 0;
            int nFieldsDeleted = 0;

            nI = FieldCount - 1;
            // Rows are walked from the bottom up so removing a row never shifts the index of a row
            // not yet visited.
            while (nI >= 0)
            {
                MarcText1 = (MarcTextBox)m_MarcTagArray[nI];
                MarcText4 = (MarcTextBox)m_MarcTextArray[nI];
                ModIndicator = (ModMarcBox)m_ModIndicatorArray[nI];

                if (MarcText4 != null && MarcText1 != null && ModIndicator != null)
                {
                    // A record that starts with a single field is never changed here, even if that
                    // field is empty.
                    if (FieldCount > 1)
                    {
                        string sText = MarcText4.Text;
                        if (sText != null)
                        {
                            sText = sText.Trim();
                            // A field goes if its text is blank after trimming. When
                            // bDeleteUnmodifiedToo is true, a field with an unmodified indicator
                            // goes as well, even if it has text.
                            if ((sText.Length == 0) || ((!ModIndicator.Modified) && (bDeleteUnmodifiedToo != false)))
                            {
                                // FieldCount is only reduced after the loop, so the deletions so
                                // far are subtracted here. This keeps at least one field: with
                                // three empty fields, rows 2 and 1 are removed and row 0 is
                                // cleared instead.
                                int nRemainingFields = FieldCount - nFieldsDeleted;
                                if (nRemainingFields > 1 )
                                {
                                    nFieldsDeleted++;
                                    m_ModIndicatorArray.Remove(nI);
                                    m_MarcTagArray.Remove(nI);
                                    m_Indicator1Array.Remove(nI);
                                    m_Indicator2Array.Remove(nI);
                                    m_MarcTextArray.Remove(nI);
                                }
                                else
                                {
                                    // Change events are off while the last field is cleared so the
                                    // clearing is not handled as a user edit.
                                    ChangeEvent = false;
                                    MarcText1 = (MarcTextBox)m_MarcTagArray[nI];
                                    MarcText2 = (MarcTextBox)m_Indicator1Array[nI];
                                    MarcText3 = (MarcTextBox)m_Indicator2Array[nI];
                                    MarcText4 = (MarcTextBox)m_MarcTextArray[nI];

                                    if (MarcText4 != null && MarcText1 != null && MarcText2 != null && MarcText3 != null)
                                    {
                                        MarcText4.Clear();
                                        MarcText1.Clear();
                                        MarcText2.Clear();
                                        MarcText3.Clear();
                                    }
                                    ChangeEvent = true;
                                }
                            }
                        }
                    }
                }
                nI--;
            }
            // Removing rows shifts their indexes, so the current field is set again below from the
            // focused row, or from row 0 if no row has focus.
            FieldCount = FieldCount - nFieldsDeleted;

            if (m_bComboActive)
            {
                SetActiveItem(RecordEditor.MarcColumn.Tag, 0, 0, false);
            }
            else
            {
                int nRow = GetFocusIndex();
                if (nRow != -1)
                {
                    CurrentVarField = nRow;
                }
                else
                {
                    CurrentVarField = 0;
                }
            }
            ResizeControls();
            PaintHighLight();
        }

        /// <summary>
        /// Allows a Variable field instance to be deleted in the record editor.  The
        /// instance is based on a Tag and an instance.
        /// such as if the call GetTagInstance("200",1) is made the first occurence of 200 tag
        /// is deleted, and so on.
        /// </summary>
        /// <param name="sTag">Tag to delete field on.</param>
        /// <param name="nInstance">Instance of tag to delete.</param>
        /// <returns>True if the instance was deleted, false otherwise.</returns>
        public bool DeleteFieldInstance(string sTag, int nInstance)
        {
            bool bDeleted = false;
            // The instance is 1-based. False is returned when that instance does not exist.
            int nIndex = GetTagInstance(sTag, nInstance);
            if (nIndex != -1)
            {
                bDeleted = DeleteField(nIndex, false);
            }
            return bDeleted;
        }

        /// <summary>
        /// Allows a Variable field instance to be selected for editing in the record editor.  The
        /// instance is based on a Tag and an instance.
        /// such as if the call GetTagInstance("200",1) is made the first occurence of 200 tag
        /// is selected, and so on. The field is scrolled into view in the editor.
        /// </summary>
        /// <param name="sTag">Tag to select.</param>
        /// <param name="nInstance">Instance of tag to select.</param>
        /// <returns>True if the instance was found and selected, false otherwise.</returns>
        public bool SelectFieldInstance(string sTag, int nInstance)
        {
            bool bSelected = false;
            int nIndex = GetTagInstance(sTag, nInstance);
            if (nIndex != -1)
            {
                // The found field is activated and scrolled into view.
                ActivateField(nIndex);
                bSelected = true;
            }
            return bSelected;
        }

        /// <summary>
        /// Allows the data for a Variable field instance to be retreived from the record editor.  The
        /// instance is based on a Tag and an instance such as if the call GetTagInstance("200",1) is made
        /// the data field of the first occurence of 200 tag is returned, and so on.
        /// </summary>
        /// <param name="sTag">Tag to find data on.</param>
        /// <param name="nInstance">Instance of tag to find data for.</param>
        /// <returns>String with data on success, empty string otherwise.</returns>
        public string GetFieldInstance(string sTag, int nInstance)
        {
            string result = "";

            int nIndex = GetTagInstance(sTag, nInstance);
            if (nIndex != -1)
            {
                result = GetFieldText(nIndex);
            }
            return result;
        }

        /// <summary>
		/// Allows a Variable field instance to be found in the record editor.  The
		/// instance is based on a Tag and an instance.
		/// such as if the call GetTagInstance("200",1) is made the first occurence of 200 tag
		/// is found, and so on.
		/// </summary>
		/// <param name="sTag">Tag to search for.</param>
		/// <param name="nInstance">Instance of tag to search for.</param>
		/// <returns>Index found if the instance was found, -1 otherwise.</returns>
        public int GetTagInstance(string sTag, int nInstance)
        {
            MarcTextBox TagEdit = null;
            int nTagInstCount = 0;
            int nTagReturnIdx = -1;

            for (int I = 0; I < FieldCount; I++)
            {
                TagEdit = (MarcTextBox)m_MarcTagArray[I];
                if (TagEdit != null)
                {
                    // Tags are compared exactly, with case and spaces mattering.
                    if (TagEdit.Text == sTag)
                    {
                        nTagInstCount++;
                        // nInstance is 1-based. The index is recorded only when the count equals
                        // it, so an instance of 0, a negative one or one beyond the count returns
                        // -1.
                        if (nInstance == nTagInstCount)
                        {
                            nTagReturnIdx = I;
                        }
                    }
                }
            }
            return nTagReturnIdx;
        }

        /// <summary>
		/// Returns a variable field string for a field in the current record editor based on an index.
		/// </summary>
		/// <param name="nIdx">An index to a variable field in the record editor</param>
		/// <returns>A string containing the specificed field data, with the format as designated by the MOD_FIELD_FORMAT constant.</returns>
		public string GetFieldText(int nIdx)
		{
			string sVarField = ""; //Initialize;
			// An index outside 0 to FieldCount-1 gives an empty string.
			if (nIdx < 0 || nIdx > FieldCount - 1)
			{
				return sVarField;
			}


			ModMarcBox ModIndicator;
			MarcTextBox Marc1, Marc2, Marc3, Marc4;
			string sModIndicator=""; //Set to blank to suppress compile warning

			ModIndicator = (ModMarcBox) m_ModIndicatorArray[nIdx];
			Marc1 = (MarcTextBox) m_MarcTagArray[nIdx];
			Marc2 = (MarcTextBox) m_Indicator1Array[nIdx];
			Marc3 = (MarcTextBox) m_Indicator2Array[nIdx];
			Marc4 = (MarcTextBox) m_MarcTextArray[nIdx];


			if (Marc1 != null && Marc2 != null && Marc3 != null && Marc4 != null && ModIndicator != null)
			{
				if (ModIndicator.Added)
				{
					sModIndicator = "2";
				}
				else if (ModIndicator.Modified)
				{
					sModIndicator = "1";
				}
				else
				{
					sModIndicator = "0";
				}
				sVarField = String.Format(m_cMOD_FIELD_FORMAT , sModIndicator, Marc1.MarcText,
					Marc2.MarcText, Marc3.MarcText, Marc4.Text);

			}

			return sVarField;
		}
		
		/// <summary>
		///  Returns an array of bools showing whether the corresponding full field is read only (true) or not (false).
		/// </summary>
		/// <param name="abFlags">An array of bools which will contain the read only flags on return.</param>
		public void GetReadOnlyVarFieldStatuses(ref bool[] abFlags)
		{
			int I = 0;

			if (abFlags != null)
			{
				// The array must already be FieldCount long, or it is left untouched. Entries for
				// rows with missing controls keep their previous value.
				if (abFlags.GetLength(0) == this.FieldCount)
				{
					for (I = 0; I < this.FieldCount; I++)
					{
						ModMarcBox ModIndicator = (ModMarcBox)this.m_ModIndicatorArray[I];
						MarcTextBox Marc1 = (MarcTextBox)this.m_MarcTagArray[I];
						MarcTextBox Marc2 = (MarcTextBox)this.m_Indicator1Array[I];
						MarcTextBox Marc3 = (MarcTextBox)this.m_Indicator2Array[I];
						MarcTextBox Marc4 = (MarcTextBox)this.m_MarcTextArray[I];

						if (Marc1 != null && Marc2 != null && Marc3 != null && Marc4 != null && ModIndicator != null)
						{
							// A field counts as read-only only when all four of its boxes are
							// read-only.
							if (Marc1.ReadOnly && Marc2.ReadOnly && Marc3.ReadOnly && Marc4.ReadOnly)
							{
								abFlags.SetValue(true, I);
							}
							else
							{
								abFlags.SetValue(false, I);
							}
						}

					} // End for ( I = 0; I < this.FieldCount; I++ ) 

				} // End if ( abFlags.GetLength(0) == this.FieldCount )

			} // End if abFlags

		}

		/// <summary>
		/// Returns an array of strings that represent variable fields in the record editor, without linking numbers.
		/// </summary>
		/// <returns>A StringCollection containing the specified field data.</returns>
		public StringCollection GetVarFields()
		{
			return GetVarFields(false);
		}

		/// <summary>
		/// Returns an array of strings that represent variable fields in the record editor.
		/// </summary>
		/// <param name="bAppendLinkingNumber">Set is true if a linking number should be appended to the string for the record.
		/// The linking number will be in a string format if appended as:!~~L=##~~! where ## is the actual linking number.</param>
		/// <returns>A StringCollection containing the specified field data, with the format as designated by the FIELD_FORMAT constant.</returns>
		public StringCollection GetVarFields(bool bAppendLinkingNumber)
		{
			ModMarcBox ModIndicator;

			int I = 0;

			StringCollection InFields = new StringCollection();

			string sInField = "";

			StringBuilder sbInField = new StringBuilder();

			//Ensure that distribution info is not saved with blank text strings in variable length fields.
			this.RememeberCurrentPosition();

			//Save variable fields to string collection
			for (I = 0; I < this.FieldCount; I++)
			{
				ModIndicator = (ModMarcBox)this.m_ModIndicatorArray[I];
				MarcTextBox Marc1 = (MarcTextBox)this.m_MarcTagArray[I];
				MarcTextBox Marc2 = (MarcTextBox)this.m_Indicator1Array[I];
				MarcTextBox Marc3 = (MarcTextBox)this.m_Indicator2Array[I];
				MarcTextBox Marc4 = (MarcTextBox)this.m_MarcTextArray[I];

				if (Marc1 != null && ModIndicator != null && Marc2 != null && Marc3 != null && Marc4 != null)
				{
					sInField = "";
					// The first prefix character is 2 for an added field, 1 for a modified one and
					// 0 otherwise. Added wins over modified, and the second character is 1 only
					// for a Dewey-type link.
					if (ModIndicator.Added)
					{
						sInField += "2";
					}
					else if (ModIndicator.Modified)
					{
						sInField += "1";
					}
					else
					{
						sInField += "0";
					}

					if (Marc4.DeweyTypeLink)
					{
						sInField += "1";
					}
					else
					{
						sInField += "0";
					}

					string sMarcText = Marc1.MarcText.Trim();
					// Tags are padded to three characters with '∎' so every entry has a
					// fixed-width tag; for example "24" becomes "24∎". Longer tags are not
					// shortened.
					sMarcText = sMarcText.PadRight(3, '∎');

					string sText = Marc4.MarcText;
					sText = Utility.RemoveDirectionCodes(sText);
					sText = Utility.CheckURLStrings(sText);
					if ( bAppendLinkingNumber )
					{
						sText += String.Format( "!~~L={0}~~!", Marc1.LinkID );
					}

					// A controlled heading normally writes its raw heading text. That text skips
					// the direction-code removal, the URL check and any linking-number suffix.
					// Only a modified Dewey-type link writes the edited text instead.
					if (Marc4.ControlledHeading)
					{
						if (Marc4.DeweyTypeLink && ModIndicator.Modified)
						{
							sbInField.Append(String.Format(m_cFIELD_FORMAT, sInField, sMarcText, Marc2.MarcText,Marc3.MarcText, sText));
						}
						else
						{
							sbInField.Append(String.Format(m_cFIELD_FORMAT, sInField, sMarcText, Marc2.MarcText,Marc3.MarcText, Marc4.RawHeadingFieldText));
						}
					}
					else
					{
						sbInField.Append(String.Format(m_cFIELD_FORMAT, sInField, sMarcText, Marc2.MarcText, Marc3.MarcText, sText));
					}
				}

				// A string is added for every row, even an empty one when a row's controls are
				// missing, so collection index N always matches field index N.
				string sData = sbInField.ToString();

				InFields.Add(sData);

				// The builder is emptied after each row so text from one field never carries into
				// the next.
				sbInField.Remove(0, sbInField.Length);
			}

			return InFields;
		}

		/// <summary>
		/// Reset remembered position in Distibution (GRI) coding section.
		/// </summary>
		public void ResetRememeberedPosition()
		{
			m_sRememberedFieldText = "";
			m_sRememberedField = -1;
			m_sRememberedPosition = -1;
		}

		/// <summary>
		/// Remember position in Distibution (GRI) coding section.
		/// </summary>
		public void RememeberCurrentPosition()
		{
			MarcTextBox Marc1, Marc2, Marc3, Marc4;

			bool bFound = false;


			m_sRememberedFieldText = "";
			// The loop stops at the first row holding the focus. The last matching check in that
			// row decides which box is remembered.
			for (int I=0; I < this.FieldCount && !bFound; I++)
			{
				Marc1 = (MarcTextBox) m_MarcTagArray[I];
				Marc2 = (MarcTextBox) m_Indicator1Array[I];
				Marc3 = (MarcTextBox) m_Indicator2Array[I];
				Marc4 = (MarcTextBox) m_MarcTextArray[I];

				if (Marc1 != null && Marc2 != null && Marc3 != null && Marc4 != null)
				{
					if (Marc1.Focused)
					{
						m_sRememberedFieldText = Marc1.Text + Marc2.Text + Marc3.Text + Marc4.Text;
						m_sRememberedField = 0;
						m_sRememberedPosition = Marc1.SelectionStart;
						bFound = true;
					}
					if (Marc2.Focused)
					{
						m_sRememberedFieldText = Marc1.Text + Marc2.Text + Marc3.Text + Marc4.Text;
						m_sRememberedField = 1;
						m_sRememberedPosition = Marc2.SelectionStart;
						bFound = true;
					}
					if (Marc3.Focused)
					{
						m_sRememberedFieldText = Marc1.Text + Marc2.Text + Marc3.Text + Marc4.Text;
						m_sRememberedField = 2;
						m_sRememberedPosition = Marc3.SelectionStart;
						bFound = true;
					}
					if (Marc4.Focused)
					{
						m_sRememberedFieldText = Marc1.Text + Marc2.Text + Marc3.Text + Marc4.Text;
						m_sRememberedField = 3;
						m_sRememberedPosition = Marc4.SelectionStart;
						bFound = true;
					}
				}
			}
		}

		/// <summary>
		/// Put focus back at same spot in distribution field (GRI) data as was remembered before a record save.
		/// </summary>
		public void RestoreRememberedPosition()
		{
			MarcTextBox Marc1, Marc2, Marc3, Marc4;

			if (m_sRememberedFieldText != null)
			{
				bool bFound = false;
				string sConcatFields = "";

				for (int I=0; I < this.FieldCount && !bFound; I++)
				{
					Marc1 = (MarcTextBox) m_MarcTagArray[I];
					Marc2 = (MarcTextBox) m_Indicator1Array[I];
					Marc3 = (MarcTextBox) m_Indicator2Array[I];
					Marc4 = (MarcTextBox) m_MarcTextArray[I];

					if (Marc1 != null && Marc2 != null && Marc3 != null && Marc4 != null)
					{
						sConcatFields = Marc1.Text+Marc2.Text+Marc3.Text+Marc4.Text;
	
						// Rows are matched on tag, both indicators and text joined without
						// separators. With duplicate fields the first identical row gets the
						// caret.
						if (m_sRememberedFieldText == sConcatFields)
						{
							bFound = true;

							// After ResetRememeberedPosition the remembered box is -1, so none of
							// these branches runs even if a row matches.
							if (m_sRememberedField == 0)
							{
								Marc1.Focus();
								Marc1.SelectionStart = m_sRememberedPosition;
							}
							if (m_sRememberedField == 1)
							{
								Marc2.Focus();
								Marc2.SelectionStart = m_sRememberedPosition;
							}
							if (m_sRememberedField == 2)
							{
								Marc3.Focus();
								Marc3.SelectionStart = m_sRememberedPosition;
							}
							if (m_sRememberedField == 3)
							{
								Marc4.Focus();
								Marc4.SelectionStart = m_sRememberedPosition;
							}
						}
					}
				}

				//Hide the variable field selection panel if it was shown.
				if (bFound)
				{
					// Sending the panel to the back keeps it out of view without hiding it.
					VarSelectPanel.SendToBack();
				}
			}
		}

		
		/// <summary>
		/// Returns a fixed field from the currently open record editor. 
		/// </summary>
		/// <param name="sFixedLabel">The label of the fixed field to retreive.</param>
		/// <returns>The string value of the fixed field or an empty string if the label was not found.</returns>
        public string GetFixedField(string sFixedLabel)
        {
            string sFixedFieldText = "";

            if (IsValidArrays)
            {
                int I = 0;
                bool bFound = false;
                MarcTextBox EditBox = null;

                for (I = 0; I < m_ConstLabelArray.Count && !bFound; I++)
                {
                    Label Label = (Label)m_ConstLabelArray[I];
                    if (Label != null)
                    {
                        // Labels are compared without regard to case.
                        if (string.Compare(Label.Text, sFixedLabel, true) == 0)
                        {
                            EditBox = (MarcTextBox)m_ConstEditArray[I];

                            if (EditBox != null)
                            {
                                bFound = true;
                                sFixedFieldText = EditBox.Text;
                                // Text that fills the box's maximum length keeps its spaces.
                                // Shorter text is trimmed.
                                if (sFixedFieldText.Length < EditBox.MaxLength)
                                {
                                    sFixedFieldText = sFixedFieldText.Trim();
                                }
                            }
                        }
                    }
                }

                //Then try the fixed fields in the m_FixedEditArray object...
                int nI = -1;
                // A match among the dynamic fixed fields replaces any value found among the
                // constant boxes.
                if (GetFixedFieldIndexByLabel(sFixedLabel, ref nI, true))
                {
                    sFixedFieldText = GetFixedField(nI);
                    bFound = true;
                }
            }
            return sFixedFieldText;
        }

        private string GetLabelForFieldIndex(int nI)
        {
            string sFieldName = "";
            string sResult = "";

            sFieldName = CurrentRecordArrayType[nI, 0];

			if (sFieldName != null)
			{
				sResult = m_SystemStringManager.GetString(sFieldName, m_CI);
				if (sResult == null)
				{
					// With no string resource for this entry, the label is taken from the nearest
					// earlier entry that has a non-empty one.
					bool bSearchFound = false;
					while (bSearchFound == false && nI >= 0)
					{
						nI--;

						sFieldName = CurrentRecordArrayType[nI, 0];
						if (sFieldName != null)
						{
							sResult = m_SystemStringManager.GetString(sFieldName, m_CI);
							if (sResult != null && sResult.Length > 0)
							{
								bSearchFound = true;
							}
						}
					}
				}
			}
            // A label resource of "," is shown as "Dates".
            if (sResult == ",")
            {
                sResult = "Dates";
            }
            return sResult;
        }

        /// <summary>
        /// Selects the indicated area in the editor.  SelectRow and SelectIndex are 1-based.
        /// Normally, SelectRow refers to the 1-based line within the Editor form, while
        /// SelectIndex refers to 0 only if the calling operation is acting on fixed fields.
        /// Otherwise SelectIndex is a nonzero value referring to a character line.
        /// </summary>
        public int SetSelectedText(int nStartRow, int nStartIdx, int nEndRow, int nEndIdx)
        {
            // Convert to 0-based indexes...
            nStartRow--;
            nStartIdx--;
            nEndRow--;
            nEndIdx--;

            int nResult = 0;

            DeselectAll(false, true);

            int nStartNdx = 0;
            int nEndNdx = 0;

            int nNewEndIdx = nEndIdx;
            int nNewStartIdx = nStartIdx;

            if (nStartRow == nEndRow)
            {
                // On a single row, the row is made current and highlighted before the selection is
                // applied.
                SetActiveItem((MarcColumn)nEndNdx, nEndRow, 0, true);
                PaintHighLight();
            }

            // An end before the start collapses onto the start row. If the end column is also
            // before the start, the end becomes the start.
            if (nEndRow <= nStartRow) // Make end same as start
            {
                if (nEndIdx < nStartIdx)
                {
                    nEndIdx = nStartIdx;
                    nNewEndIdx = nStartIdx;
                }

                nEndRow = nStartRow;
            }

            // Column mapping after the shift to 0-based: offsets 0-2 are the tag, 3 is indicator
            // 1, 4 is indicator 2, and 5 on is the text. For example, 1-based index 8 becomes 7,
            // which is text character 2.
            if (nStartIdx <= 2) // Indicator 0
            {
                nStartNdx = 0;
                nNewStartIdx = nStartIdx;
            }
            else if (nStartIdx == 3) // Indicator 1
            {
                nStartNdx = 1;
                nNewStartIdx = 0;
            }
            else if (nStartIdx == 4) // Indicator 2
            {
                nStartNdx = 2;
                nNewStartIdx = 0;
            }
            else // index > 4.  Data were in collum index == 3.
            {
                nNewStartIdx = nStartIdx - 5;
                nStartNdx = 3;
            }

            if (nEndIdx <= 2) // Indicator 0
            {
                nEndNdx = 0;
                nNewEndIdx = nEndIdx;
            }
            else if (nEndIdx == 3) // Indicator 1
            {
                nEndNdx = 1;
                // An indicator is one character, so an end in either indicator box ends after its
                // single character.
                nNewEndIdx = 1;
            }
            else if (nEndIdx == 4) // Indicator 2
            {
                nEndNdx = 2;
                nNewEndIdx = 1;
            }
            else
            {
                nEndNdx = 3;
                nNewEndIdx = nEndIdx - 5;
            }

            // Selection cells are numbered four per row, so row 2 in the text column (3) gives
            // 2*4+3 = 11.
            SelectionStart = (nStartRow * 4) + nStartNdx;
            SelectionEnd = (nEndRow * 4) + nEndNdx;

            // When the selection spans more than one cell, it starts at the beginning of the end
            // cell.
            if (SelectionStart != SelectionEnd)
            {
                nNewStartIdx = 0;
            }

            ChangeEvent = false;

            SetSelection((MarcColumn)nEndNdx, nEndRow, nNewStartIdx, (nNewEndIdx + 1));

            if ((nEndNdx == 1) || (nEndNdx == 2))
            {
                UpdateSelection(true);
            }
            else
            {
                UpdateSelection(false);
            }

            if (nStartRow != nEndRow)
            {
                VarSelectPanel.Hide();
            }

            ChangeEvent = true;

            return nResult;
        }

		/// <summary>
		/// Returns the value of a fixed field from the currently open record editor. 
		/// </summary>
		/// <param name="nFixedIdx">The index of the fixed field to return.</param>
		/// <returns>The string value of the fixed field or an empty string if the index was not valid.</returns>
		public string GetFixedField(int nFixedIdx)
		{
			string sFixedFieldText = "";

            if (IsValidArrays)
            {
				m_FixedEditArray.RemoveCombo();

				//First retrieve an non-dynamically allocated fixed fields...
				if (nFixedIdx < 6)
				{
					MarcTextBox EditBox = (MarcTextBox) m_ConstEditArray[nFixedIdx];
					if ( EditBox != null )
					{
						sFixedFieldText = EditBox.Text;
					}
				}
				else // We are in the dynamically allocated fixed fields... we must use GetFixedArrayEdit to access the control...
				{
					int nArrayIndex = nFixedIdx - 6;
					MarcTextBox EditBox = GetFixedArrayEdit(nArrayIndex);
					if (EditBox != null)
					{
						int nGroupedFields = 0;
						sFixedFieldText = "";

						try
						{
							nGroupedFields = int.Parse(CurrentRecordArrayType[nArrayIndex, m_cnGROUPED_FIELDS_INDEX]);
						}
						catch (Exception e)
						{
							// If the group value does not parse, nGroupedFields stays 0 and only
							// the single box's text is returned.
							ProcessException(e, "sysGetFixedField");
						}

						// Consecutive entries with the same group value are joined into one value.
						// For example, entries 4 and 5 with group value 2 followed by entry 6 with
						// 0 give the text of 4 then 5.
						if (nGroupedFields >= 1)
						{
							int nSubField = 0;
							int I = nGroupedFields;
							while (I == nGroupedFields)
							{
								if (nGroupedFields >= 1)
								{
									EditBox = GetFixedArrayEdit(nArrayIndex+nSubField);
									sFixedFieldText += EditBox.Text;
								}
								nSubField++;
								I = int.Parse(CurrentRecordArrayType[nArrayIndex+nSubField,m_cnGROUPED_FIELDS_INDEX]);
							}

						}
						else
						{
							sFixedFieldText = EditBox.Text;
						}
					}

				} // End else
			
			}

			return sFixedFieldText;

		}
	}
}
