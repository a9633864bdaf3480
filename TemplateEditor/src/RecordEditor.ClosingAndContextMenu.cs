/*
 * Handles the editor form's close request. Depending on the edit state, it either closes quietly
 * or prompts the user to save locally, save online, discard, unlock or cancel, then reports the
 * choice to the subscriber through FireClosingEvent. GetSaveLocation maps the record category to a
 * save target, and GetSavePrompt turns that target into prompt text plus a default local-or-online
 * flag. OnClosing then picks between a plain message box and SaveLocalOrOnlinePromptDlg, and may
 * finish with RemoveRecord to tear the form down. The context menu popup relabels and enables its
 * items from the active field's state, its click handlers call editor operations or raise
 * m_ContextMenuEvent, and ConvertCJKCharactersToMarc8 replaces characters flagged by
 * Utility.ValidateUnicodeString using a Unihan table loaded once from disk.
 */
namespace TemplateEditor
{
    using MacroEventLib;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Windows.Forms;
    using UtilityLib;
    using Connex;

    public partial class RecordEditor : System.Windows.Forms.Form
    {
/// <summary>
/// Closing handler that reduces every path to one FireClosingEvent call (or none) plus the e.Cancel
/// outcome. The b* locals carry the decision. bLastChance starts true and is cleared once a
/// modified record has been prompted; it is set back to true only by Cancel (plain box) or Abort
/// (local/online dialog), and this routes the record-locked check and the final close at the end.
/// RemoveRecord runs last only when m_bClearMemoryOnClose is set and bClose is still true.
/// </summary>
private void OnClosing(object sender, CancelEventArgs e)
		{
			DialogResult result = DialogResult.No;
            bool bCancel = false;
            bool bClose = true;
            bool bSave = true;
            bool bSaveLocal = false;
            bool bUnlock = false;
            bool bForceFireEvent = false;
            bool bLastChance = true;

            // Cleared on every entry, so the check near the end can only see a value set while
            // this call runs.
            m_bCancelClose = false;
            // Fast path: with nothing edited, a form that does not free its memory on close (or a
            // read-only one) closes at once without prompting, unlocking or calling RemoveRecord.
            // An unmodified form that does clear memory falls through to the locked-record check
            // below.
            if (Modified == false)
            {
                if (m_bClearMemoryOnClose == false || m_bReadOnlyEditor == true)
                {
                    e.Cancel = false;

                    m_FixedEditArray.RemoveCombo();
                    m_nCurrentComboField = -1;
                    FireClosingEvent(false, false, false, false);
                    return;
                }
            }


            // Once m_bFinalActionPerformed is set, no save prompt is shown and flow goes straight
            // to the last-chance block with result still No.
            if (Modified == true && m_bFinalActionPerformed == false)
            {
                // With m_bDisplayMessages off, result stays No, so the else-branch below closes
                // without saving.
                if (m_bDisplayMessages == true)
                {
                    RecordSaveTarget eSaveLocation = RecordSaveTarget.NotSet;
                    MessageBoxButtons mbb = MessageBoxButtons.YesNoCancel;
                    string sBoxTitle = GetSystemString("sysAppName");
                    string sBoxText = "";

                    // A record locked for merge, or one that cannot be saved, only offers to throw
                    // away the edits. Yes/No here means "lose edits?" and is re-mapped further
                    // down.
                    if (LockedForMerge == true)
                    {
                        sBoxText = m_MessageStringManager.GetString("sysLockedForMergeLoseEditsPrompt", m_CI);
                        mbb = MessageBoxButtons.YesNo;
                    }
                    else if (m_bCanBeSaved == false)
                    {
                        sBoxText = m_MessageStringManager.GetString("sysLoseEditsPrompt", m_CI);
                        mbb = MessageBoxButtons.YesNo;
                    }
                    else
                    {
                        // GetSavePrompt also sets bSaveLocal by ref from the target. For example,
                        // LocalBibSF gives true and OnlineBibSF gives false; the AskUser targets
                        // get their final value from the dialog below.
                        eSaveLocation = GetSaveLocation();     // "Where would you like to save this record?" prompt and options
                        sBoxText = GetSavePrompt(eSaveLocation, m_bSessionTimedOut, ref bSaveLocal);     // "Do you want to save this record now?" prompt and options
                    }

                    // A timed-out session overrides the prompt chosen above. A saveable record is
                    // offered a local save with a Yes/No timeout prompt. Otherwise the earlier
                    // lose-edits text is shown with OK only, and OK is turned into No so the edits
                    // are discarded. bForceFireEvent stays false, so the result is handled by the
                    // plain-box branch.
                    if (m_bSessionTimedOut == true)
                    {
                        if (m_bCanBeSaved == true)
                        {
                            bSaveLocal = true;
                            mbb = MessageBoxButtons.YesNo;
                            sBoxText = GetMessageString("sysSaveFileTimeoutPrompt");
                        }
                        else
                        {
                            mbb = MessageBoxButtons.OK;
                        }

                        if (sBoxText != null)
                        {
                            // {0} in the resource text is filled with the window caption.
                            sBoxText = String.Format(sBoxText, this.Text);
                            result = MessageBox.Show(this, sBoxText, sBoxTitle, mbb);

							if (result == DialogResult.OK && m_bCanBeSaved == false)
							{
								result = DialogResult.No;
							}
						}
                    }
                    else
                    {
                        switch (eSaveLocation)
                        {
                            // The AskUser targets come only from categories opened while logged
                            // on, where the user picks local or online storage in a dedicated
                            // dialog.
                            case RecordSaveTarget.AskUserBibSF:
                            case RecordSaveTarget.AskUserAuthSF:
                            case RecordSaveTarget.AskUserBibCD:
                            case RecordSaveTarget.AskUserAuthCD:
                                // display a special save prompt form
                                SaveLocalOrOnlinePromptDlg saveLocalDlg = 
                                    new SaveLocalOrOnlinePromptDlg();
                                saveLocalDlg.LabelText = sBoxText;

                                result = saveLocalDlg.ShowDialog(this);

                                // Routes the result to the forced branch, where Yes and No both
                                // mean save, locally or online, rather than save or discard.
                                bForceFireEvent = true;
                                if (result == DialogResult.Yes)
                                {
                                    bSaveLocal = true;
                                }
                                else
                                {
                                    bSaveLocal = false;
                                }
                                break;
                            default:
                                // Preset so that an empty prompt text, or a target with no prompt,
                                // closes without saving instead of leaving a stale result.
                                result = DialogResult.No;
                                if (sBoxText != null && sBoxText != "")
								{
                                    result = MessageBox.Show(this, sBoxText, sBoxTitle, mbb);

                                    // Inverts the lose-edits answer: Yes (lose them) becomes No,
                                    // meaning close without saving, and No (keep them) becomes
                                    // Cancel, meaning keep the form open.
                                    if (LockedForMerge == true || m_bCanBeSaved == false)
                                    {
                                        if (result == DialogResult.No)
                                        {
                                            result = DialogResult.Cancel;
                                        }
                                        else if (result == DialogResult.Yes)
                                        {
                                            result = DialogResult.No;
                                        }
                                    }
                                }
                                bForceFireEvent = false;
                                break;
                        }
                    }
                }

                // From here bLastChance returns to true only on Cancel or Abort, so a normal Yes
                // or No skips the locked-record prompt.
                bLastChance = false;

                // Results from SaveLocalOrOnlinePromptDlg: Yes saves locally, No saves online
                // (bSave stays true), Abort falls through to the last-chance block, which closes
                // without saving unless the record is locked, and Cancel keeps the form open.
                if (bForceFireEvent == true)
                {
                    if (result == DialogResult.Yes)
                    {
                        bClose = true;
                        bCancel = false;
                        bUnlock = false;
                        bSave = true;
                        bSaveLocal = true;

                        m_FixedEditArray.RemoveCombo();
                        m_nCurrentComboField = -1;
                        FireClosingEvent(bCancel, bUnlock, bSave, bSaveLocal);
                    }
                    else if (result == DialogResult.No)
                    {
                        bClose = true;
                        bCancel = false;
                        bUnlock = false;
                        bSave = true;
                        bSaveLocal = false;

                        m_FixedEditArray.RemoveCombo();
                        m_nCurrentComboField = -1;
                        FireClosingEvent(bCancel, bUnlock, bSave, bSaveLocal);
                    }
                    else if (result == DialogResult.Abort)
                    {
                        bLastChance = true;
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        // bLastChance stays false here, so the last-chance block is skipped and
                        // bClose = false prevents RemoveRecord.
                        e.Cancel = true;
                        bClose = false;
                        bCancel = true;
                        bUnlock = false;
                        bSave = false;
                        bSaveLocal = false;
                        FireClosingEvent(bCancel, bUnlock, bSave, bSaveLocal);
                    }
                }
                else
                {
                    // Plain-box results: Yes saves using the bSaveLocal chosen by GetSavePrompt or
                    // the timeout branch, No closes without saving, and Cancel defers to the
                    // last-chance block, which cancels the close.
                    if (result == DialogResult.Yes)
                    {
                        e.Cancel = false;
                        bClose = true;
                        bCancel = false;
                        bUnlock = false;
                        bSave = true;

                        m_FixedEditArray.RemoveCombo();
                        m_nCurrentComboField = -1;
                        FireClosingEvent(bCancel, bUnlock, bSave, bSaveLocal);
                    }
                    else if (result == DialogResult.No)
                    {
                        e.Cancel = false;
                        bClose = true;
                        bCancel = false;
                        bUnlock = false;
                        bSave = false;

                        m_FixedEditArray.RemoveCombo();
                        m_nCurrentComboField = -1;
                        FireClosingEvent(bCancel, bUnlock, bSave, bSaveLocal);
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        bLastChance = true;
                    }
                }
            }

            // Skipped entirely when m_bCancelClose was set during this call; the close is then
            // cancelled at the bottom.
            if (m_bCancelClose == false)
            {
                if (bLastChance == true)
                {
                    // A record still locked (and not locked for merge, nor in the save-file-number
                    // mode) asks whether to release the lock: OK closes with unlock, Cancel keeps
                    // the form open. With messages turned off, the earlier result is reused, so a
                    // prior Cancel still cancels and anything else closes without unlocking.
                    if (m_bLockedStatus == true && m_bShowSaveFileNumber == false && m_bLockedForMergeStatus == false)
                    {
                        string sBoxTitle = m_MessageStringManager.GetString("sysAppName", m_CI);
                        string sBoxText = m_MessageStringManager.GetString("sysRecordLockedMsg", m_CI);

                        if (m_bDisplayMessages == true)
                        {
                            result = MessageBox.Show(this, sBoxText, sBoxTitle, MessageBoxButtons.OKCancel);
                        }

                        if (result == DialogResult.Cancel)
                        {
                            e.Cancel = true;
                            bClose = false;
                            FireClosingEvent(true, false, false, false);
                        }
                        else if (result == DialogResult.OK)
                        {
                            bUnlock = true;
                            bClose = true;

                            // removed changes made to combo to save to the FixedEditArray.
                            m_FixedEditArray.RemoveCombo();
                            m_nCurrentComboField = -1;
                            FireClosingEvent(false, bUnlock, false, false);
                        }
                        else
                        {
                            bUnlock = false;
                            bClose = true;

                            // removed changes made to combo to save to the FixedEditArray.
                            m_FixedEditArray.RemoveCombo();
                            m_nCurrentComboField = -1;
                            FireClosingEvent(false, bUnlock, false, false);
                        }
                    }
                    else if (result == DialogResult.Cancel)
                    {               
                        e.Cancel = true;
                        bClose = false;

                        FireClosingEvent(true, false, false, false);
                    }
                    else
                    {
                        // Every other result closes without saving or unlocking; this includes the
                        // unmodified path and Abort from the local/online dialog.
                        bClose = true;

                        // removed changes made to combo to save to the FixedEditArray.
                        m_FixedEditArray.RemoveCombo();
                        m_nCurrentComboField = -1;
                        FireClosingEvent(false, false, false, false);
                    }
                }
                // bClose defaults to true and is cleared only on the cancel branches, so the form
                // is torn down exactly when it is really closing.
                if (m_bClearMemoryOnClose == true)
                {
                    if (bClose == true)
                    {
                        RemoveRecord();
                    }
                }
            }
            else
            {
                e.Cancel = true;
            }

            // The flag is consumed by FireClosingEvent as RecordClosing, so a value set before
            // this close affects only this close.
            m_bJustRecordClosing = false;
		}

        /// <summary>
        ///     This method can be called explicitedly instead of waiting for the code called from 
        ///     the Dispose() method (the OnClosed() method).  The code executed here frees up 
        ///     resources that will not be missed by any other parts of the system.
        /// </summary>
        public void RemoveRecord()
        {
            //clean the assigned events first so that we will stop responding to Window internal messages
            m_ForwardKeyEvent = null;
            // Listeners are dropped before the controls are removed, so later key, macro or
            // closing traffic has no receiver.
            m_FireMacroEvent = null;
            m_FireLinkEvent = null;
            m_FireInsertKeyEvent = null;
            m_WindowActivationEvent = null;
            m_RecordTypeChangeEventReceiver = null;
            m_FireClosingEvent = null;
            m_ContextMenuEvent = null;
            m_DigitalContentEvent = null;
            m_MacroDispatcher = null;

            // Each array empties itself with RemoveAll(true). Only the five MARC field arrays are
            // set to null afterwards; the fixed and constant label and edit arrays keep their
            // emptied objects.
            if (m_ModIndicatorArray != null)
            {
                m_ModIndicatorArray.RemoveAll(true);
            }
            if (m_MarcTagArray != null)
            {
              m_MarcTagArray.RemoveAll(true);
            }
            if (m_Indicator1Array != null)
            {
                m_Indicator1Array.RemoveAll(true);
            }
            if (m_Indicator2Array != null)
            {
              m_Indicator2Array.RemoveAll(true);
            }
            if (m_MarcTextArray != null)
            {
                m_MarcTextArray.RemoveAll(true);
            }
            if (m_FixedLabelArray != null)
            {
                m_FixedLabelArray.RemoveAll(true);
            }
            if (m_FixedEditArray != null)
            {
                m_FixedEditArray.RemoveAll(true);
            }
            if (m_ConstLabelArray != null)
            {
                m_ConstLabelArray.RemoveAll(true);
            }
            if (m_ConstEditArray != null)
            {
                m_ConstEditArray.RemoveAll(true);
            }

            m_ModIndicatorArray = null;
            m_MarcTagArray = null;
            m_Indicator1Array = null;
            m_Indicator2Array = null;
            m_MarcTextArray = null;

            // reset the counter
            FieldCount = 0;

            // Removing a newly built delegate works because delegate equality compares target and
            // method. Unhooking Closing means OnClosing is not entered again for this form.
            this.KeyDown -= new KeyEventHandler(this.OnKeyDown);

            this.Closing -= new CancelEventHandler(this.OnClosing);
            this.SizeChanged -= new EventHandler(this.TemplateEditor_SizeChanged);
            this.Load -= new EventHandler(this.RecordEditor_Load); 

            this.HelpRequested -= new HelpEventHandler(OnHelpRequested);
			this.KeyUp -= new KeyEventHandler(OnKeyUp);
			this.Paint -= new PaintEventHandler(TemplateEditor_Paint);

			// m_CI and m_MessageStringManager become null, so GetMessageString and GetSystemString
			// return "" from now on.
			m_Keymap = null;
			m_InstHT = null;
			m_UnihanHT = null;
			m_CI = null;

			m_MacroDispatcher = null;
			m_ForwardKeyEvent = null;
			m_FireMacroEvent = null;
			m_FireLinkEvent = null;
			m_FireInsertKeyEvent = null;
			m_WindowActivationEvent = null;
			m_RecordTypeChangeEventReceiver = null;
			m_FireClosingEvent = null;
			m_ContextMenuEvent = null;
			m_DigitalContentEvent = null;
			m_EditorFont = null;
			m_LinkFont = null;
			m_keyConvert = null;
            m_MessageStringManager = null;

			this.Hide();

            // Requests an immediate collection once the references above have been released.
            GC.Collect();
        }

        /// <summary>
        /// Maps a save target to a message key and sets bSaveLocal to the default storage for that
        /// target. A timeout always uses the timeout prompt with local storage. NotSet and unlisted
        /// targets leave the key empty and bSaveLocal true. The returned text has the window
        /// caption put in for {0}, and it is never null because GetMessageString returns "" when
        /// nothing is found.
        /// </summary>
        private string GetSavePrompt(RecordSaveTarget eSaveTarget, bool bTimeout, ref bool bSaveLocal)
        {
            string sMessageString = "";
            string retStr = "";

            bSaveLocal = true;

            if (bTimeout == true)
            {
                sMessageString = "sysSaveFileTimeoutPrompt";
                bSaveLocal = true;
            }
            else
            {
                switch (eSaveTarget)
                {
                    case RecordSaveTarget.LocalBibSF:
                    case RecordSaveTarget.LocalAuthSF:
                    case RecordSaveTarget.LocalBibMCS:
                    case RecordSaveTarget.LocalBibZENDATRA:
                        sMessageString = "sysSaveLocalSaveFilePrompt";
                        bSaveLocal = true;
                        break;
                    case RecordSaveTarget.OnlineBibSF:
                    case RecordSaveTarget.OnlineAuthSF: 
                    case RecordSaveTarget.OnlineBibHPBSF: 
                        sMessageString = "sysSaveOnlineSaveFilePrompt";
                        bSaveLocal = false;
                        break;
                    case RecordSaveTarget.LocalBibCD:
                    case RecordSaveTarget.LocalAuthCD:
                        sMessageString = "sysSaveLocalCDPrompt";
                        bSaveLocal = true;
                        break;
                    case RecordSaveTarget.OnlineBibCD:
                    case RecordSaveTarget.OnlineAuthCD:
                        sMessageString = "sysSaveOnlineCDPrompt";
                        bSaveLocal = false;
                        break;
                    // Both AskUser groups report false here; OnClosing replaces it with the answer
                    // from SaveLocalOrOnlinePromptDlg.
                    case RecordSaveTarget.AskUserBibSF:
                    case RecordSaveTarget.AskUserAuthSF:
                        sMessageString = "sysSaveSaveFileChoocePrompt";
                        bSaveLocal = false;
                        break;
                    case RecordSaveTarget.AskUserBibCD:
                    case RecordSaveTarget.AskUserAuthCD:
                        sMessageString = "sysSaveCDChoocePrompt";
                        bSaveLocal = false;
                        break;
                    default:
                        break;
                }
            }

            retStr = GetMessageString(sMessageString);
            if(retStr != null)
            {
                // A malformed placeholder in the resource text is swallowed, and the text is
                // returned unformatted.
                try
                {
                    retStr = String.Format(retStr, this.Text);
                }
                catch
                {
                }
            }

            return retStr;
        }

        /// <summary>
        /// Hides the five parallel controls of one field row at index nIdnHide: the modification
        /// indicator, tag, two indicators and text. Pass bReformat false to change several rows and
        /// then call ResizeControls once.
        /// </summary>
        private void HideField(int nIdnHide, bool bReformat)
        {
            if (IsValidArrays == true)
            {
                ModMarcBox modBox = 
                    (ModMarcBox) m_ModIndicatorArray[nIdnHide];

                MarcTextBox tagBox = 
                    (MarcTextBox) m_MarcTagArray[nIdnHide];

                MarcTextBox ind1Box = 
                    (MarcTextBox) m_Indicator1Array[nIdnHide];

                MarcTextBox ind2Box = 
                    (MarcTextBox) m_Indicator2Array[nIdnHide];

                MarcTextBox dataBox = 
                    (MarcTextBox) m_MarcTextArray[nIdnHide];

                // modBox is excluded from this check, so only the four text boxes decide whether
                // the row is touched.
                if (tagBox != null && 
                    ind1Box != null &&
                    ind2Box != null &&
                    dataBox != null)
                {
                    modBox.Hide();
                    tagBox.Hide();
                    ind1Box.Hide();
                    ind2Box.Hide();
                    dataBox.Hide();

                    if (bReformat == true)
                    {
                        ResizeControls();
                    }
                }
            }
        }

        /// <summary>
        /// Counterpart of HideField: shows the same five controls of row nIdnHide and re-lays the
        /// form when bReformat is true.
        /// </summary>
        private void ShowField(int nIdnHide, bool bReformat)
        {
            if (IsValidArrays == true)
            {
                ModMarcBox modBox = 
                    (ModMarcBox) m_ModIndicatorArray[nIdnHide];

                MarcTextBox tagBox = 
                    (MarcTextBox) m_MarcTagArray[nIdnHide];

                MarcTextBox ind1Box = 
                    (MarcTextBox) m_Indicator1Array[nIdnHide];

                MarcTextBox ind2Box = 
                    (MarcTextBox) m_Indicator2Array[nIdnHide];

                MarcTextBox dataBox = 
                    (MarcTextBox) m_MarcTextArray[nIdnHide];

                if (tagBox != null && 
                    ind1Box != null &&
                    ind2Box != null &&
                    dataBox != null)
                {
                    modBox.Show();
                    tagBox.Show();
                    ind1Box.Show();
                    ind2Box.Show();
                    dataBox.Show();

                    if (bReformat == true)
                    {
                        ResizeControls();
                    }
                }
            }
        }

        /// <summary>
        /// Chooses where a modified record of the current m_RecordTypeCategory would be saved.
        /// Categories that allow either store return an AskUser target only while m_bLoggedOn is
        /// true and fall back to the local target otherwise. For example, UTemplateGroup gives
        /// AskUserBibCD when logged on and LocalBibCD when not. LiteRecord and any unlisted
        /// category return NotSet, which yields no save prompt text.
        /// </summary>
        private RecordSaveTarget GetSaveLocation()
        {
            RecordSaveTarget eSaveLocation = RecordSaveTarget.NotSet;

            switch (m_RecordTypeCategory)
            {
                case Utility.PinRecordCategory.LocalMarcBibHoldingsRecord:
                case Utility.PinRecordCategory.LocalMarcBibBlankHoldingsRecord:
                case Utility.PinRecordCategory.LocalMarcBibBothHoldingsRecord:
                    eSaveLocation = RecordSaveTarget.LocalBibZENDATRA;
                    break;
                case Utility.PinRecordCategory.RTFLocalMarcBibHoldingsRecord:
                case Utility.PinRecordCategory.RTFLocalMarcBibBlankHoldingsRecord:
                    eSaveLocation = RecordSaveTarget.OnlineBibHPBSF;
                    break;
                case Utility.PinRecordCategory.LocalMarcBibRecordCAT:
                case Utility.PinRecordCategory.LocalMarcBibBlankRecord:
                    eSaveLocation = RecordSaveTarget.LocalBibMCS;
                    break;
                case Utility.PinRecordCategory.LocalMarcBibRecord:
                    eSaveLocation = RecordSaveTarget.LocalBibSF;
                    break;
                case Utility.PinRecordCategory.RTFLocalMarcBibRecord:
                case Utility.PinRecordCategory.RTFLocalMarcBibBlankRecord:
                    eSaveLocation = RecordSaveTarget.OnlineBibSF;
                    break;
                case Utility.PinRecordCategory.CommandLine:
                case Utility.PinRecordCategory.CommandLineNonKeystrokeCoded:
                    if (m_bLoggedOn == true)
                    {
                        eSaveLocation = RecordSaveTarget.AskUserBibSF;
                    }
                    else
                    {
                        eSaveLocation = RecordSaveTarget.LocalBibSF;
                    }
                    break;
                case Utility.PinRecordCategory.LoadTable:
                    eSaveLocation = RecordSaveTarget.LocalBibCD;
                    break;
                case Utility.PinRecordCategory.RTFLoadTable:
                    eSaveLocation = RecordSaveTarget.OnlineBibCD;
                    break;
                case Utility.PinRecordCategory.UTemplateGroup:
                    if (m_bLoggedOn == true)
                    {
                        eSaveLocation = RecordSaveTarget.AskUserBibCD;
                    }
                    else
                    {
                        eSaveLocation = RecordSaveTarget.LocalBibCD;
                    }
                    break;
                case Utility.PinRecordCategory.LocalMarcAuthRecord:
                    eSaveLocation = RecordSaveTarget.LocalAuthSF;
                    break;
                case Utility.PinRecordCategory.RTFLocalMarcAuthRecord:
                case Utility.PinRecordCategory.GMD:
                    eSaveLocation = RecordSaveTarget.OnlineAuthSF;
                    break;
                case Utility.PinRecordCategory.AuthCS:
                    if (m_bLoggedOn == true)
                    {
                        eSaveLocation = RecordSaveTarget.AskUserAuthSF;
                    }
                    else
                    {
                        eSaveLocation = RecordSaveTarget.LocalAuthSF;
                    }
                    break;
                case Utility.PinRecordCategory.LocalMarcAuthBlankRecord:
                    if (m_bLoggedOn == true)
                    {
                        eSaveLocation = RecordSaveTarget.AskUserAuthSF;
                    }
                    else
                    {
                        eSaveLocation = RecordSaveTarget.LocalAuthSF;
                    }
                    break;
                case Utility.PinRecordCategory.AuthLoadTable:
                    eSaveLocation = RecordSaveTarget.LocalAuthCD;
                    break;
                case Utility.PinRecordCategory.RTFAuthLoadTable:
                    eSaveLocation = RecordSaveTarget.OnlineAuthCD;
                    break;
                case Utility.PinRecordCategory.UAuthGroup:
                    if (m_bLoggedOn == true)
                    {
                        eSaveLocation = RecordSaveTarget.AskUserAuthCD;
                    }
                    else
                    {
                        eSaveLocation = RecordSaveTarget.LocalAuthCD;
                    }
                    break;
                case Utility.PinRecordCategory.LiteRecord:
                    eSaveLocation = RecordSaveTarget.NotSet;
                    break;
            }

            return eSaveLocation;
        }

        /// <summary>
        ///     This method packages all events into the one place.
        /// </summary>
        /// <param name="bCancel">Signal user event</param>
        /// <param name="bUnlock">Signal user event</param>
        /// <param name="bSave">Signal user event</param>
        /// <param name="bSaveLocal">Signal user event</param>
		private void FireClosingEvent(bool bCancel, bool bUnlock, bool bSave, bool bSaveLocal)
        {
            // Nothing is built or sent when no one is subscribed; the combo removal inside is
            // skipped too, but every caller in OnClosing already removes it first.
            if (m_FireClosingEvent != null)
            {                
                // Window state, size and location are copied into the args so the receiver can
                // record the form's geometry.
                Size sz = new Size(Size.Width, Size.Height);
                Point pt = new Point(Location.X, Location.Y);

                ClosingEventArgs ce = new ClosingEventArgs(WindowState, sz, pt, bUnlock);
                
                ce.CloseCanceled = bCancel;
                ce.SaveRecord = bSave;
                ce.SaveLocal = bSaveLocal;
                // Unsaved internal changes always mark the record as closing; otherwise the flag
                // set before the close is passed through.
                if (ModifiedInternal == false)
                {
                    ce.RecordClosing = m_bJustRecordClosing;
                }
                else
                {
                    ce.RecordClosing = true;
                }

                // On any non-cancelled close, recorded keys are sent to the macro dispatcher
                // before the record-closing notice, which carries whether a save was chosen.
                if (m_MacroDispatcher != null && bCancel == false)
                {
                    m_MacroDispatcher.SendRecordedKeys();
                    m_MacroDispatcher.SendRecordClosingEvent(bSave);
                }

                m_FixedEditArray.RemoveCombo();
                m_nCurrentComboField = -1;

                // The args are passed by ref, so the receiver may replace the instance it gets.
                m_FireClosingEvent(this, ref ce) ;
            }
        }

		// debug indication for mouse moving event
		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			// Every mouse move over the form resets the cursor to the text I-beam.
			this.Cursor = System.Windows.Forms.Cursors.IBeam;
		}

		/// <summary>
		/// Runs on each popup. It first reloads every label through GetMessageString so the text
		/// follows the current m_CI culture, then enables each item from the current field and
		/// selection. Items for missing resource keys get empty text.
		/// </summary>
		private void contextMenu1_Popup(object sender, EventArgs e)
		{
            ContextUndo.Text = GetMessageString("sysContextUndo");
            ContextCut.Text = GetMessageString("sysContextCut");
            ContextCopy.Text = GetMessageString("sysContextCopy");
            ContextPaste.Text = GetMessageString("sysContextPaste");
            ContextPasteUnformatted.Text = GetMessageString("sysContextPasteUnformatted");
			ContextDelete.Text = GetMessageString("sysContextDelete");
            ContextCopyField.Text = GetMessageString("sysContextCopyField");
			ContextCopyControl.Text = GetMessageString("sysContextCopyControlNumber");
			ContextControlSingle.Text = GetMessageString("sysContextControlSingleHeading");
			ContextUncontrol.Text = GetMessageString("sysContextUncontrolSingle");
			Transliterate.Text = GetMessageString("sysContextTransliterate");
			LinkFieldsMenu.Text = GetMessageString("sysContextLinkFields");
			UnlinkFieldsMenu.Text = GetMessageString("sysContextUnlinkFields");
			ContextFieldHelp.Text = GetMessageString("sysContextMARCFieldHelp");
			ContextRDAToolkit.Text = GetMessageString("sysContextRDAToolkit");
			TransliterateArabic.Text = GetMessageString("sysContextArabic");
			TransliteratePersian.Text = GetMessageString("sysContextPersian");
			ContextRightToLeft.Text = GetMessageString("sysRightToLeftReading");
			InstCitedRecMenu.Text = GetMessageString("sysInsertFromCitedRecord");
			EditWithGuidedEntry.Text = GetMessageString("sysEditWithGuidedEntry");
			ContextInsertLTR.Text = GetMessageString("sysLRMMenuText");
			ContextInsertRTL.Text = GetMessageString("sysRLMMenuText");
			ContextInsertLRE.Text = GetMessageString("sysLREMenuText");
			ContextInsertRLE.Text = GetMessageString("sysRLEMenuText");
			ContextInsertLRO.Text = GetMessageString("sysLROMenuText");
			ContextInsertRLO.Text = GetMessageString("sysRLOMenuText");
			ContextInsertPDF.Text = GetMessageString("sysPDFMenuText");
			ContextInsertControlChars.Text = GetMessageString("sysContextMenuInsertControlChars");

            // Forces left-to-right layout for the menu itself whatever the form's setting.
            this.contextMenu1.RightToLeft = RightToLeft.No;

			// We are sending a context menu event back to PRLibrary and evantuelly back to CatME program manager
			// in order for footnotes to be inserted into a RTL record.
			if (m_ContextMenuEvent != null)
			{
				// Activation is raised before the enable states are computed, so the receiver acts
				// before any item is chosen.
				ContextMenuArgs cmArgs = new ContextMenuArgs();
				cmArgs.EventType = ContextMenuArgs.ContextMenuEventType.Activation;
				m_ContextMenuEvent(this, cmArgs);
				cmArgs = null;
			}

			// The RTL toggle is available only for fields that permit it; otherwise it is shown
			// unchecked and disabled.
			if (this.CanFieldUseRightToLeftReadingOrder())
			{
				ContextRightToLeft.Enabled = true;
				if (this.CheckActiveFieldRightToLeft() == true)
				{
					ContextRightToLeft.Checked = true;
				}
				else
				{
					ContextRightToLeft.Checked = false;
				}
			}
			else
			{
				ContextRightToLeft.Checked = false;
				ContextRightToLeft.Enabled = false;
			}

			if (this.CheckForSelectedText() == true)
			{
				ContextCopy.Enabled = true;
			}
			else
			{
				ContextCopy.Enabled = false;
			}

			if (this.CanCut() == true)
			{
				ContextCut.Enabled = true;
			}
			else
			{
				ContextCut.Enabled = false;
			}

			if (this.CanPaste() == true)
			{
				ContextPaste.Enabled = true;
                ContextPasteUnformatted.Enabled = true;
			}
			else
			{
				ContextPaste.Enabled = false;
                ContextPasteUnformatted.Enabled = false;
			}

			if (this.CanUndo() == true)
			{
				ContextUndo.Enabled = true;
			}
			else
			{
				ContextUndo.Enabled = false;
			}

			// Delete Field and Copy Field need neither the fixed nor the constant edit array to be
			// active, because both act on a variable field.
			if (m_FixedEditArray.ActiveArray == false && m_ConstEditArray.ActiveArray == false && this.CanDeleteCurrentField() == true)
			{
				ContextDelete.Enabled = true;
			}
			else
			{
				ContextDelete.Enabled = false;
			}

			if (this.CanCopyControlNumber() == true)
			{
				ContextCopyControl.Enabled = true;
			}
			else
			{
				ContextCopyControl.Enabled = false;
			}

			if (m_FixedEditArray.ActiveArray == false && m_ConstEditArray.ActiveArray == false)
			{
				ContextCopyField.Enabled = true;
			}
			else
			{
				ContextCopyField.Enabled = false;
			}

			EditWithGuidedEntry.Enabled = this.CanUseEditWithGuidedEntry();

            if (this.CanActiveBeControlled == true)
			{
				ContextControlSingle.Enabled = true;
			}
			else
			{
				ContextControlSingle.Enabled = false;
			}

			if (this.CanActiveBeUncontrolled == true)
			{
				ContextUncontrol.Enabled = true;
			}
			else
			{
				ContextUncontrol.Enabled = false;
			}


			if (this.CanLinkFields() == true)
			{
				LinkFieldsMenu.Enabled = true;
			}
			else
			{
				LinkFieldsMenu.Enabled = false;
			}

			if (this.CanUnlinkFields() == true)
			{
				UnlinkFieldsMenu.Enabled = true;
			}
			else
			{
				UnlinkFieldsMenu.Enabled = false;
			}

			// Major version below 5 disables transliteration, as does a read-only editor.
			if (System.Environment.OSVersion.Version.Major < 5 || m_bReadOnlyEditor == true)
			{
				Transliterate.Enabled = false;
			}
			else
			{
				Transliterate.Enabled = true;
			}

			MarcTextBox tb = this.GetActiveFieldTextControl();
			if(tb != null)
			{
				// Inserting directional control characters needs an active text control and
				// right-to-left reading turned on.
				if(this.RightToLeftReading == true)
				{
					ContextInsertControlChars.Enabled = true;
				}
				else
				{
					ContextInsertControlChars.Enabled = false;
				}
			}
			else
			{
				ContextInsertControlChars.Enabled = false;
			}

			InstCitedRecMenu.Enabled = InsertFromCitedRecordTag;
		}

		/// <summary>
		/// Shows the exception with the localized text for sMsgStr, or with sMsgStr itself when no
		/// resource text exists for it. Example: an unknown key "xyz" is displayed as "xyz".
		/// </summary>
		internal void ProcessException(Exception ex, string sMsgStr)
		{
			string sBoxTitle = GetSystemString("sysAppName");
			string sBoxText = GetMessageString(sMsgStr);

			if (string.IsNullOrEmpty(sBoxText))
			{
				sBoxText = sMsgStr;
			}

			if (sBoxTitle != null && sBoxText != null)
			{
				Utility.DisplayExceptionMsg(ex, this, sBoxTitle, sBoxText);
			}
		}

		/// <summary>
		/// Looks up sSrc in the message resources for m_CI. It returns "" instead of null when the
		/// manager or culture is unset (as after RemoveRecord) or the key is missing, so callers
		/// can format the result without a null check.
		/// </summary>
		public string GetMessageString(string sSrc)
		{
            string retStr = "";

            if (m_MessageStringManager != null && m_CI != null)
            {
                string sRetStr = m_MessageStringManager.GetString(sSrc, m_CI);
                if (sRetStr != null)
                {
                    retStr = sRetStr;
                }
            }

            return retStr;
		}

        /// <summary>
        /// Same contract as GetMessageString, but reads from m_SystemStringManager.
        /// </summary>
        public string GetSystemString(string sSrc)
		{
            string retStr = "";

            if (m_SystemStringManager != null && m_CI != null)
            {
                string sRetStr = m_SystemStringManager.GetString(sSrc, m_CI);
                if (sRetStr != null)
                {
                    retStr = sRetStr;
                }
            }

            return retStr;
		}

        private void OnContextUndo(object sender, EventArgs e)
        {
            UndoEditor();
        }

        private void OnContextCut(object sender, EventArgs e)
		{
			ClipboardCut();
        }

        private void OnContextCopy(object sender, EventArgs e)
        {
            ClipboardCopy();
        }

        private void OnContextPaste(object sender, EventArgs e)
		{
			ClipboardPaste();
        }

        private void OnContextPasteUnformatted(object sender, EventArgs e)
        {
            // true selects the unformatted paste variant.
            ClipboardPaste(true);
        }

        private void OnContextDeleteField(object sender, EventArgs e)
		{
			DeleteCurrentField();
		}

		private void OnContextCopyControlNumber(object sender, EventArgs e)
		{
			CopyControlNumber();
		}

		private void OnContextControlSingle(object sender, EventArgs e)
		{
			// Controlling a heading is not done here; the editor only raises ControlSingleClicked
			// for the m_ContextMenuEvent receiver, and nothing happens without one.
			ContextMenuArgs cmArgs = new ContextMenuArgs();
			cmArgs.EventType = ContextMenuArgs.ContextMenuEventType.ControlSingleClicked;
			if (m_ContextMenuEvent != null)
				m_ContextMenuEvent(this, cmArgs);
			cmArgs = null;
		}

		private void OnContextFieldHelp(object sender, EventArgs e)
		{
			// Field help is likewise delegated to the receiver through a MarcFieldHelpClicked
			// event.
			ContextMenuArgs cmArgs = new ContextMenuArgs();
			cmArgs.EventType = ContextMenuArgs.ContextMenuEventType.MarcFieldHelpClicked;
			if (m_ContextMenuEvent != null)
				m_ContextMenuEvent(this, cmArgs);
			cmArgs = null;
		}

		private void OnContextRDAToolkit(object sender, EventArgs e)
		{
			// Delegated to the receiver as RDAToolkitClicked.
			ContextMenuArgs cmArgs = new ContextMenuArgs();
			cmArgs.EventType = ContextMenuArgs.ContextMenuEventType.RDAToolkitClicked;
			if (m_ContextMenuEvent != null)
				m_ContextMenuEvent(this, cmArgs);
			cmArgs = null;
		}

		private void OnContextCopyField(object sender, EventArgs e)
		{
			ClipboardCopyField();
		}

		private void OnUncontrolHeading(object sender, EventArgs e)
		{
			// Delegated to the receiver as UncontrolSingleClicked.
			ContextMenuArgs cmArgs = new ContextMenuArgs();
			cmArgs.EventType = ContextMenuArgs.ContextMenuEventType.UncontrolSingleClicked;
			if (m_ContextMenuEvent != null)
				m_ContextMenuEvent(this, cmArgs);
			cmArgs = null;
		}

		private void OnContextConvertIncompatibleCJKCharacters(object sender, EventArgs e)
		{
            // Converted characters are highlighted in the configured conversion color.
            ConvertCJKCharactersToMarc8(m_clrMarc8ConversionColor);
        }

        /// <summary>
        /// Normalizes line breaks to \n and strips leading and trailing ones. Example:
        /// "\r\nab\r\ncd\r\n" becomes "\nab\ncd\n" and then "ab\ncd". Inner breaks are kept.
        /// </summary>
        private void CleanUpCRLF(ref string sStr)
        {
            sStr = sStr.Replace("\r\n", "\n");
            sStr = sStr.Trim('\n');
        }

        /// <summary>
        /// For every field text box, replaces each character that Utility.ValidateUnicodeString
        /// reports with the character mapped to it in the Unihan table, then highlights the
        /// replaced positions in highLightClr. The table is loaded on the first call only.
        /// Selection is cleared before and after, and each box's caret is restored, so the pass
        /// leaves the user's position where it was.
        /// </summary>
        public void ConvertCJKCharactersToMarc8(System.Drawing.Color highLightClr)
        {
            MarcTextBox tb = null;
            int i = 0;

            // Turned off for the whole pass and turned back on at the end.
            this.ChangeEvent = false;

            DeselectAll(false, true);
            bool bModified = false;

            // Lazy load: the Hashtable is read from a binary-serialized file next to the
            // executable, whose name comes from the system resources.
            if (m_UnihanHT == null)
            {
                m_UnihanHT = new Hashtable();

                string sPath = m_sExePath + "/" + GetSystemString("sysUnihanFileName");
                try
                {
                    if (sPath != null)
                    {
                        using (Stream stream = File.Open(sPath, FileMode.Open, FileAccess.Read))
                        {
                            BinaryFormatter formatter = new BinaryFormatter();
                            m_UnihanHT = (Hashtable)formatter.Deserialize(stream);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Reset to null on any failure, so the conversion is skipped now and the load
                    // is tried again on the next call.
                    m_UnihanHT = null;

                    string sBoxText = GetMessageString("sysCantFindUnihanfile");
                    sBoxText = String.Format(sBoxText, sPath);
                    string sBoxTitle = GetSystemString("sysAppName");
                    if (sBoxText != null && sBoxTitle != null)
                    {
                        Utility.DisplayExceptionMsg(ex, this, sBoxTitle, sBoxText);
                    }
                }
            }

            // The loop walks the first FieldCount text boxes; positions outside the current text
            // are ignored.
            if (m_UnihanHT != null)
            {
                int nCaretPos = 0;
                for (i = 0; i < FieldCount; ++i)
                {
                    tb = (MarcTextBox)m_MarcTextArray[i];
                    if (tb != null)
                    {
                        nCaretPos = tb.SelectionStart;
                        int[] nInvalidChars = Utility.ValidateUnicodeString(tb.Text);
                        if (nInvalidChars != null && nInvalidChars.GetLength(0) > 0)
                        {
                            for (int c = 0; c < nInvalidChars.GetLength(0); ++c)
                            {
                                if (nInvalidChars[c] >= 0 && nInvalidChars[c] < tb.Text.Length)
                                {
                                    string sText = tb.Text.Substring(nInvalidChars[c], 1);
                                    uint utfCode = sText[0];
                                    // The lookup key is the UTF-16 code unit as four uppercase hex
                                    // digits; for example, code unit 0x4e00 gives the key "4E00".
                                    sText = String.Format("{0:x4}", utfCode).ToUpper();
                                    if (sText != null)
                                    {
                                        string sHex = (string)m_UnihanHT[sText];

                                        if (sHex != null)
                                        {
                                            string sReplaceString = "";
                                            // The table value is parsed as hex and cast to a
                                            // single char; for example, "3400" becomes the
                                            // character U+3400.
                                            sReplaceString += (char)(int.Parse(sHex, System.Globalization.NumberStyles.HexNumber));

                                            // One character is selected and one character is
                                            // supplied, so the remaining reported offsets still
                                            // point at the same characters.
                                            tb.SetSelection(nInvalidChars[c], 1);
                                            tb.ReplaceSelected(sReplaceString);
                                            bModified = true;
                                            // Set only when at least one character was replaced.
                                            m_bCharactersValidated = true;
                                        }
                                        else
                                        {
                                            // set it an invalid offset so that we don't need to do it again.
                                            nInvalidChars[c] = -1;
                                        }
                                    }
                                }
                            }

                            // Only offsets that were replaced stay non-negative. Unmapped ones
                            // were set to -1 above, so the highlight marks converted characters,
                            // not ones still invalid.
                            if (nInvalidChars != null)
                            {
                                int c = 0;

                                // The whole text is reset to the normal bibliographic color first,
                                // so highlights from an earlier pass do not remain.
                                tb.SelectAll();
                                ((RichTextBox)tb).SelectionColor = m_clrBibText;

                                for (c = 0; c < nInvalidChars.GetLength(0); ++c)
                                {
                                    if (nInvalidChars[c] >= 0)
                                    {
                                        tb.SetSelection(nInvalidChars[c], 1);
                                        ((RichTextBox)tb).SelectionColor = highLightClr;
                                    }
                                }
                            }
                        }

                        // Restores the caret saved before the edits, with no selection.
                        tb.SelectionStart = nCaretPos;
                        tb.SelectionLength = 0;
                    }
                }
            }

            // The record is marked modified only if something was replaced; a pass with no matches
            // leaves the flag as it was.
            if (bModified)
            {
                Modified = true;
            }

            DeselectAll(false, true);
            this.ChangeEvent = true;
        }
    }
}
