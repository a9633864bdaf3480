/*
 * Serves the record editor form. It turns the focused field into a help link, exposes editor state
 * flags and read-only switching, puts heading fields under control and releases them, inserts or
 * overwrites fields by tag order, and moves the cursor between rows and cells. Each variable field
 * is one row spread across parallel arrays: tag, indicator 1, indicator 2, text and a modification
 * marker. All of them are indexed by CurrentVarField, so an edit reads the same index from each
 * array. Most edits turn ChangeEvent off before writing and back on afterwards. They then set
 * ModifiedInternal and the row's marker and refresh sizes, colours or highlight. Navigation
 * helpers also forward events to m_MacroDispatcher when one is attached.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Text.RegularExpressions;
using DataLib;
using UtilityLib;

namespace TemplateEditor
{
    #region Class RecordEditor

    /// <summary>
    ///  This class is used to show the MARC information for
    /// the loaded record.
    /// </summary>
    public partial class RecordEditor : Form
    {
        #region Members

        /// <summary>
        /// This property obtains the help link for a variable field.
        /// </summary>
        public string VariableFieldHelpLink
        {
            // The link is chosen in three branches. Name and subject authority records get a
            // per-tag page when the tag is valid for authorities, and an index page otherwise.
            // Valid bibliographic tags get a setting chosen by tag. Any other tag gets the
            // bibliographic index page.
            get
            {
                string sVarHelpLink = "";
                // The tag is read once into sTag; in the general bibliographic branch the helpers
                // below may rewrite it before it is formatted into the link.
                string sTag = ActiveFieldTag;
                TagFieldHelp oFieldHelp = new TagFieldHelp();
                if (m_RecordMediaType == UtilityLib.Utility.RecordMediaType.NameAuthority ||
                    m_RecordMediaType == UtilityLib.Utility.RecordMediaType.SubjectAuthority)
                {
                    if (oFieldHelp.IsValidAuthTag(sTag))
                    {
                        int tag = Convert.ToInt32(sTag);
                        // The authority page is the configured path with the tag and ".html"
                        // appended, so tag 100 gives the path followed by "100.html".
                        sVarHelpLink = m_HelpProfileSettings.GetSetting("FieldHelpLinks", "VariableAuthFieldHelpPath");
                        sVarHelpLink += sTag + ".html";
                    }
                    else
                    {
                        sVarHelpLink = m_HelpProfileSettings.GetSetting("FieldHelpLinks", "VariableAuthFieldHelpPathIndex");
                    }
                }
                else if (oFieldHelp.IsValidBibTag(sTag))
                {
                    // Tags 006 and 007 each have their own setting, which is returned as stored
                    // without any placeholder formatting.
                    if (sTag == "006")
                    {
                        sVarHelpLink = m_HelpProfileSettings.GetSetting("FieldHelpLinks", "VariableBibFieldHelpPath006");
                    }
                    else if (sTag == "007")
                    {
                        sVarHelpLink = m_HelpProfileSettings.GetSetting("FieldHelpLinks", "VariableBibFieldHelpPath007");
                    }
                    else if (sTag == "887")
                    {
                        // Tag 887 skips the 8xx/9xx helpers and is formatted directly: placeholder
                        // {0} receives the first character and {1} the whole tag, here '8' and
                        // "887".
                        sVarHelpLink = m_HelpProfileSettings.GetSetting("FieldHelpLinks", "VariableBibFieldHelpPath");
                        sVarHelpLink = string.Format(sVarHelpLink, sTag[0], sTag);
                    }
                    else
                    {
                        sVarHelpLink = m_HelpProfileSettings.GetSetting("FieldHelpLinks", "VariableBibFieldHelpPath");
                        // Get8xx and Get9xx take the tag by reference, so the value formatted into
                        // the link below is whatever they leave in sTag.
                        oFieldHelp.Get8xx(ref sTag);
                        oFieldHelp.Get9xx(ref sTag);
                        sVarHelpLink = string.Format(sVarHelpLink, sTag[0], sTag);
                    }
                }
                else
                {
                    // Tags that fail the bibliographic validity check fall back to the index page
                    // instead of a per-tag link.
                    sVarHelpLink = m_HelpProfileSettings.GetSetting("FieldHelpLinks", "VariableBibFieldHelpIndex");
                }
                return sVarHelpLink;
            }
        }

        /// <summary>
        /// This method obtains the fixed field help link.
        /// </summary>
        public string GetFixedFieldHelpLink()
        {
            string sHelpLink = "";
            // An empty string is returned when the fixed area is not active. If
            // GetLabelForFieldIndex returns null, that null is returned unchanged rather than an
            // empty string.
            if (FixedActive)
            {
                sHelpLink = GetLabelForFieldIndex(CurrentFixField);
                if (sHelpLink != null)
                {
                    sHelpLink = GetFixedFieldHelpLink(sHelpLink);
                }
            }
            return sHelpLink;
        }
        /// <summary>
        /// This method obtains the fixed field help link for the provided label.
        /// </summary>
        public string GetFixedFieldHelpLink(string sLabel)
        {
            string sHelpLink = "";
            // Authority records use one fixed-field path for every label, so sLabel is not read in
            // this branch.
            if (RecordType == Utility.RecordMediaType.NameAuthority ||
                RecordType == Utility.RecordMediaType.SubjectAuthority)
            {
                sHelpLink = m_HelpProfileSettings.GetSetting("FieldHelpLinks", "AuthorithyFixedFieldHelpPath");
            }
            else
            {
                sHelpLink = m_HelpProfileSettings.GetSetting("FieldHelpLinks", "FixedFieldHelpPath");
                // The label is lowercased before it fills placeholder {0}, and two labels are
                // renamed. For example, "Rec stat" becomes "rec", "S/L" becomes "succ" and "Type"
                // becomes "type".
                string sNewLabel = sLabel.ToLower();
                if (sNewLabel == "rec stat")
                {
                    sNewLabel = "rec";
                }
                else if (sNewLabel == "s/l")
                {
                    sNewLabel = "succ";
                }
                sHelpLink = string.Format(sHelpLink, sNewLabel);
            }
            return sHelpLink;
        }

        /// <summary>
        /// This property is used to determine if the record can be saved.
        /// </summary>
        public bool CanBeSaved
        {
            get { return m_bCanBeSaved; }
            set { m_bCanBeSaved = value; }
        }
        /// <summary>
        /// This property controls if the 599 internal editor lines are displayed/shown.
        /// </summary>
        public bool ShowAllLines
        {
            get { return m_bShowAllLines; }
            set
            {
                // The view is resized and repainted only when the value actually changes, so
                // assigning the current value again does no layout work.
                bool bRefreshView = m_bShowAllLines != value;

                m_bShowAllLines = value;
                if (bRefreshView)
                {
                    ResizeControls();
                    Refresh();
                }
            }
        }
        /// <summary>
        /// This method/property is used to determine if the shift key is pressed down.
        /// </summary>
        internal bool ShiftKey
        {
            get { return m_bShiftKeyDown; }
        }
        /// <summary>
        /// This method/property is used to determine if the editor window is active.
        /// </summary>
        public bool EditorActive
        {
            get { return m_bEditorWndActive; }
        }
        /// <summary>
        /// This property is used to obtain the Fixed Editor's current mode.
        /// </summary>
        public FixedEditorViewTypes FixedEditorMode
        {
            get { return m_eFixedEditorMode; }
            set { m_eFixedEditorMode = value; }
        }
        /// <summary>
        /// This method is used to check if the active field, the field that has
        /// focus, is controlled by the authorities.
        /// </summary>
        public bool IsActiveControlled()
        {
            // Returns false when the arrays are not valid or no text box exists at
            // CurrentVarField. Only the text column's ControlledHeading flag is consulted; the tag
            // and indicator boxes are not.
            bool bIsActiveControlled = false;
            if (IsValidArrays)
            {
                MarcTextBox oTextField = (MarcTextBox)m_MarcTextArray.Item(CurrentVarField);
                if (oTextField != null)
                {
                    if (oTextField.ControlledHeading == true)
                    {
                        bIsActiveControlled = true;
                    }
                }
            }
            return bIsActiveControlled;
        }
        /// <summary>
        /// This method sets the Authority History Time Stamp display.
        /// </summary>
        public void SetAuthHistoryTimeStamp(string sTimeStamp)
        {
            // The display is written only for a bibliographic-class editor whose media type is a
            // name or subject authority and whose constant edit array exists. In every other case
            // the call does nothing.
            if (m_RecordClassType == Utility.RecordClassType.eBibClass)
            {
                if (m_RecordMediaType == Utility.RecordMediaType.NameAuthority ||
                    m_RecordMediaType == Utility.RecordMediaType.SubjectAuthority)
                {
                    if (m_ConstEditArray != null)
                    {
                        // Slot 1 of the constant edit and label arrays holds this display.
                        // HoldingsDisplay writes the same box and the same m_sConstDisplay2 field,
                        // so whichever runs last wins.
                        MarcTextBox oDisplayTxt = (MarcTextBox)m_ConstEditArray.Item(1);
                        Label oDisplayLbl = (Label)m_ConstLabelArray.Item(1);

                        if (oDisplayTxt != null)
                        {
                            // A non-empty stamp is stored, displayed and has its label shown. An
                            // empty stamp leaves the text box and m_sConstDisplay2 unchanged and
                            // only blanks the label text.
                            if (sTimeStamp.Length > 0)
                            {
                                m_sConstDisplay2 = sTimeStamp;
                                oDisplayTxt.Text = m_sConstDisplay2;
                                if (oDisplayLbl != null)
                                {
                                    oDisplayLbl.Show();
                                }
                            }
                            else if (oDisplayLbl != null)
                            {
                                oDisplayLbl.Text = "";
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// This propery gets and sets the Has Glimir Info flag.
        /// </summary>
        public bool HasGlimirInfo
        {
            get { return false; }
            set { m_bHasGlimirInfo = value; }
        }
        /// <summary>
        /// This property is used to get and set the Glimir Holdings display.
        /// </summary>
        public string GlimirHoldingsDisplay
        {
            get { return m_sGlimirDisplay; }
            set
            {
                if (m_RecordClassType == Utility.RecordClassType.eBibClass)
                {
                    if (m_ConstEditArray != null)
                    {
                        // Slot 4 of the constant edit array shows this value. The field is stored
                        // only when that box exists, so for other record classes the getter keeps
                        // returning the earlier value.
                        MarcTextBox oDisplayTxt = (MarcTextBox)m_ConstEditArray.Item(4);

                        if (oDisplayTxt != null)
                        {
                            m_sGlimirDisplay = value;
                            oDisplayTxt.Text = m_sGlimirDisplay;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// This property is used to get and set the {Authority History or Holdings] Time Stamp display.
        /// </summary>
        public string HoldingsDisplay
        {
            get { return m_sConstDisplay2; }
            set
            {
                if (m_RecordClassType == Utility.RecordClassType.eBibClass)
                {
                    if (m_ConstEditArray != null)
                    {
                        // Unlike SetAuthHistoryTimeStamp, this setter writes an empty value
                        // through to slot 1 and does not touch the label.
                        MarcTextBox oDisplayTxt = (MarcTextBox)m_ConstEditArray.Item(1);

                        if (oDisplayTxt != null)
                        {
                            m_sConstDisplay2 = value;
                            oDisplayTxt.Text = m_sConstDisplay2;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The editor can be set to read-only.
        /// </summary>
        public bool ReadOnly
        {
            get { return m_bReadOnlyEditor; }
            set
            {
                // The flag is stored first, then SetReadOnly applies it to every edit box and
                // repaints.
                m_bReadOnlyEditor = value;
                SetReadOnly(m_bReadOnlyEditor);
            }
        }

        /// <summary>
        /// Applies the read-only state to every fixed-field box and to every box in the tag,
        /// indicator and text arrays, skipping null slots. The modification-marker array is left
        /// alone. The record type combo is then enabled only when the editor is editable, and
        /// colours and layout are repainted to follow the new state.
        /// </summary>
        private void SetReadOnly(bool bReadOnly)
        {
            MarcTextBox oMarcArrayTextEdit = null;
            int nArrayCount = 0;

            nArrayCount = 0;
            while (nArrayCount < m_FixedEditArray.Count)
            {
                // Fixed boxes are fetched through GetFixedArrayEdit, while the variable columns
                // below are cast straight from their arrays.
                oMarcArrayTextEdit = GetFixedArrayEdit(nArrayCount);
                if (oMarcArrayTextEdit != null)
                {
                    SetFieldReadOnly(oMarcArrayTextEdit, bReadOnly);
                }
                nArrayCount++;
            }
            nArrayCount = 0;
            while (nArrayCount < m_MarcTagArray.Count)
            {
                oMarcArrayTextEdit = (MarcTextBox)m_MarcTagArray.Item(nArrayCount);
                if (oMarcArrayTextEdit != null)
                {
                    SetFieldReadOnly(oMarcArrayTextEdit, bReadOnly);
                }
                nArrayCount++;
            }
            nArrayCount = 0;
            while (nArrayCount < m_Indicator1Array.Count)
            {
                oMarcArrayTextEdit = (MarcTextBox)m_Indicator1Array.Item(nArrayCount);
                if (oMarcArrayTextEdit != null)
                {
                    SetFieldReadOnly(oMarcArrayTextEdit, bReadOnly);
                }
                nArrayCount++;
            }
            nArrayCount = 0;
            while (nArrayCount < m_Indicator2Array.Count)
            {
                oMarcArrayTextEdit = (MarcTextBox)m_Indicator2Array.Item(nArrayCount);
                if (oMarcArrayTextEdit != null)
                {
                    SetFieldReadOnly(oMarcArrayTextEdit, bReadOnly);
                }
                nArrayCount++;
            }
            nArrayCount = 0;
            while (nArrayCount < m_MarcTextArray.Count)
            {
                oMarcArrayTextEdit = (MarcTextBox)m_MarcTextArray.Item(nArrayCount);
                if (oMarcArrayTextEdit != null)
                {
                    SetFieldReadOnly(oMarcArrayTextEdit, bReadOnly);
                }
                nArrayCount++;
            }
            if (bReadOnly == true)
            {
                m_RecordTypeCombo.Enabled = false;
            }
            else
            {
                m_RecordTypeCombo.Enabled = true;
            }
            RefreshColors();
            Refresh();
        }
        /// <summary>
        /// This method is used to set the Insert mode for the provided
        /// text control.
        /// </summary>
        private void SetInsertMode(MarcTextBox textBox, bool bInsert)
        {
            // The InsertMode assignment is wrapped between FireInsertKeyEventIgnore(true) and
            // FireInsertKeyEventIgnore(false), so whatever that flag gates is off only for this
            // one change. A null box skips both calls.
            if (textBox != null)
            {
                FireInsertKeyEventIgnore(true);
                textBox.InsertMode = bInsert;
                FireInsertKeyEventIgnore(false);
            }
        }
        /// <summary>
        /// This method is used to fire the Insert toggle key event
        /// to the dispatcher.
        /// </summary>
        internal void SendInsertToggleEvent(bool bInsert)
        {
            // This and the two key-event senders below only forward to the macro dispatcher, and
            // do nothing when no dispatcher is attached.
            if (m_MacroDispatcher != null)
            {
                m_MacroDispatcher.SendInsertToggleModeEvent(bInsert);
            }
        }
        /// <summary>
        ///  This method is used to send the backspace key event.
        /// </summary>
        internal void SendBackSpaceKeyEvent()
        {
            if (m_MacroDispatcher != null)
            {
                m_MacroDispatcher.SendBackSpaceKeyEvent();
            }
        }
        /// <summary>
        /// This method is used to send the delete key event.
        /// </summary>
        internal void SendDeleteKeyEvent()
        {
            if (m_MacroDispatcher != null)
            {
                m_MacroDispatcher.SendDeleteKeyEvent();
            }
        }
        /// <summary>
        /// This method is used to control the active field with the
        /// provided text from an authorities application.
        /// </summary>
        public void ControlActiveField(string sNewText)
        {
            // Try to resize all the fields and set the color.
            if (IsValidArrays)
            {
                // Need to check the arabic compatibility control characters.
                sNewText = Utility.ConvertArabicCompatibilityChars(sNewText);
                // The four visible columns of the current row are fetched from the parallel arrays
                // by CurrentVarField. Nothing is written unless all four exist.
                MarcTextBox oMarcTagArrayTextField = (MarcTextBox)m_MarcTagArray.Item(CurrentVarField);
                MarcTextBox oMarcIndicator1TextField = (MarcTextBox)m_Indicator1Array.Item(CurrentVarField);
                MarcTextBox oMarcIndicator2TextField = (MarcTextBox)m_Indicator2Array.Item(CurrentVarField);
                MarcTextBox oTextField = (MarcTextBox)m_MarcTextArray.Item(CurrentVarField);

                if ((oTextField != null) && (oMarcTagArrayTextField != null) && (oMarcIndicator1TextField != null) && (oMarcIndicator2TextField != null))
                {
                    // ChangeEvent stays off while the row is rewritten and is turned back on only
                    // after colours and sizes are refreshed.
                    ChangeEvent = false;
                    oTextField.ClearHeadingList();
                    // Only text containing a tab is applied. Text without one leaves the row's
                    // values unchanged but still clears the heading list and refreshes colours and
                    // sizes.
                    if (sNewText.IndexOf('\t') != -1)
                    {
                        // The slicing expects one leading character, a three-character tag, two
                        // indicators, then the field text from position 6. For example, a tab
                        // followed by "24510abc" yields tag 245, indicators 1 and 0, and text
                        // "abc".
                        oMarcTagArrayTextField.Text = sNewText.Substring(1, 3);
                        oMarcTagArrayTextField.ReadOnly = true;
                        oMarcIndicator1TextField.Text = sNewText.Substring(4, 1);
                        oMarcIndicator1TextField.ReadOnly = true;
                        oMarcIndicator2TextField.Text = sNewText.Substring(5, 1);
                        oMarcIndicator2TextField.ReadOnly = true;
                        // After slicing, the text portion goes through the Arabic compatibility
                        // conversion, and ParseControlledLinks turns it into the text the box
                        // displays.
                        sNewText = Utility.ConvertArabicCompatibilityChars(sNewText.Substring(6));
                        oTextField.Text = ParseControlledLinks(oTextField, sNewText);
                        oTextField.RefreshHeadings();
                        // All four boxes are left read-only. UncontrolActiveField and
                        // UncontrolAllFields reverse this by clearing ControlledHeading and
                        // ReadOnly.
                        oTextField.ReadOnly = true;
                    }
                    RefreshColors();
                    ResizeControls();
                    ChangeEvent = true;
                }
            }
        }
        /// <summary>
        /// This method is used to uncontrol the active field.
        /// </summary>
        public bool UncontrolActiveField()
        {
            // Returns true only when the current row's text box is a controlled heading and all
            // four column boxes exist. Otherwise nothing changes and false is returned.
            bool bHadControlLink = false;
            ModMarcBox oModTrackerTextField;
            MarcTextBox oMarcTagArrayTextField;
            MarcTextBox oMarcIndicator1TextField;
            MarcTextBox oMarcIndicator2TextField;
            MarcTextBox oTextField;

            oModTrackerTextField = (ModMarcBox)m_ModIndicatorArray.Item(CurrentVarField);
            oMarcTagArrayTextField = (MarcTextBox)m_MarcTagArray.Item(CurrentVarField);
            oMarcIndicator1TextField = (MarcTextBox)m_Indicator1Array.Item(CurrentVarField);
            oMarcIndicator2TextField = (MarcTextBox)m_Indicator2Array.Item(CurrentVarField);
            oTextField = (MarcTextBox)m_MarcTextArray.Item(CurrentVarField);

            if ((oTextField != null) && (oMarcTagArrayTextField != null) && (oMarcIndicator1TextField != null) && (oMarcIndicator2TextField != null) && oTextField.ControlledHeading == true)
            {
                bHadControlLink = true;
                ChangeEvent = false;
                oTextField.ControlledHeading = false;
                oMarcTagArrayTextField.ReadOnly = false;
                oMarcIndicator1TextField.ReadOnly = false;
                oMarcIndicator2TextField.ReadOnly = false;
                oTextField.ReadOnly = false;
                // The text is saved, cleared and restored around the font change, so the same
                // content is set again under m_EditorFont.
                string sData = oTextField.Text;
                oTextField.Text = "";
                oTextField.Font = m_EditorFont;
                oTextField.Text = sData;
                RefreshColors();
                oTextField.Refresh();
                // Both the record-level modified flag and the row's own marker are set, since
                // releasing control counts as an edit of that row.
                ModifiedInternal = true;
                oModTrackerTextField.Modified = true;
                if (m_MacroDispatcher != null)
                {
                    // The dispatcher receives one uncontrol event for the field that was released.
                    m_MacroDispatcher.SendUncontrolActiveFieldEvent();
                }
                ChangeEvent = true;
            }
            return bHadControlLink;
        }
        /// <summary>
        /// This method is used to determine if the record has controlled
        /// fields.
        /// </summary>
        public bool HasControlledField()
        {
            // The loop stops at the first text box with ControlledHeading set. Null slots are
            // skipped, and a record with no fields returns false.
            bool bHasControlledField = false;
            MarcTextBox oTextField = null;
            for (int nIndex = 0; nIndex < FieldCount && bHasControlledField == false; nIndex++)
            {
                oTextField = (MarcTextBox)m_MarcTextArray.Item(nIndex);
                if (oTextField != null)
                {
                    bHasControlledField = oTextField.ControlledHeading;
                }
            }
            return bHasControlledField;
        }
        /// <summary>
        /// This method is used to uncontrol all the controlled fields.
        /// </summary>
        public void UncontrolAllFields()
        {
            MarcTextBox oMarcTagArrayTextField;
            MarcTextBox oMarcIndicator1TextField;
            MarcTextBox oMarcIndicator2TextField;
            MarcTextBox oTextField;
            ModMarcBox oModTrackerTextField;
            int nStartField = 0;
            int nMarcCol = 0;
            int nStartOffset = 0;
            int nEndOffset = 0;
            bool bValidLabel = false;

            bValidLabel = GetActiveField(out nMarcCol, out nStartOffset, out nEndOffset);
            nStartField = 0;
            // Walks every row and applies the same release steps as UncontrolActiveField to each
            // controlled one. So ChangeEvent is toggled, the row is marked modified, and one
            // dispatcher event is sent per controlled row.
            while (nStartField < FieldCount)
            {
                oModTrackerTextField = (ModMarcBox)m_ModIndicatorArray.Item(nStartField);
                oMarcTagArrayTextField = (MarcTextBox)m_MarcTagArray.Item(nStartField);
                oMarcIndicator1TextField = (MarcTextBox)m_Indicator1Array.Item(nStartField);
                oMarcIndicator2TextField = (MarcTextBox)m_Indicator2Array.Item(nStartField);
                oTextField = (MarcTextBox)m_MarcTextArray.Item(nStartField);
                if ((oTextField != null) && (oMarcTagArrayTextField != null) && (oMarcIndicator1TextField != null) && (oMarcIndicator2TextField != null) && oTextField.ControlledHeading == true)
                {
                    ChangeEvent = false;
                    oTextField.ControlledHeading = false;
                    oMarcTagArrayTextField.ReadOnly = false;
                    oMarcIndicator1TextField.ReadOnly = false;
                    oMarcIndicator2TextField.ReadOnly = false;
                    oTextField.ReadOnly = false;
                    string sData = oTextField.Text;
                    oTextField.Text = "";
                    oTextField.Font = m_EditorFont;
                    oTextField.Text = sData;
                    RefreshColors();
                    oTextField.Refresh();
                    ModifiedInternal = true;
                    oModTrackerTextField.Modified = true;

                    if (m_MacroDispatcher != null)
                    {
                        m_MacroDispatcher.SendUncontrolActiveFieldEvent();
                    }
                    ChangeEvent = true;
                }
                nStartField++;
            }
        }
        /// <summary>
        /// This method is used to set the current edit area directly.
        /// </summary>
        public void NavigateUp()
        {
            // Delegates to the three-argument overload, starting from CurrentField with both flags
            // false.
            int nNextVarField = CurrentField;

            NavigateUp(nNextVarField, false, false);
        }
        /// <summary>
        /// This method is used to set the current edit area directly.
        /// </summary>
        public void NavigateDown()
        {
            // Mirrors NavigateUp, delegating downward from CurrentField with both flags false.
            int nNextVarField = CurrentField;

            NavigateDown(nNextVarField, false, false);
        }
        /// <summary>
        /// This method is used to set the current edit area directly.
        /// </summary>
        public void NavigateRight()
        {
            MarcTextBox oTextbox = GetActiveControl();
            if (oTextbox != null)
            {
                // Boxes whose MaxLength exceeds 8 have their selection collapsed and the
                // select-after-navigate flag cleared before the move. Shorter boxes keep their
                // selection when KeyRight runs.
                if (oTextbox.MaxLength > 8)
                {
                    oTextbox.SelectionLength = 0;
                    m_bSelectAllAfterNaigate = false;
                }
                oTextbox.KeyRight();
            }
        }
        /// <summary>
        ///   This method is used to set the current edit area directly.
        /// </summary>
        public void NavigateLeft()
        {
            MarcTextBox oTextbox = GetActiveControl();
            if (oTextbox != null)
            {
                // Unlike NavigateRight, the box is focused before the selection is collapsed and
                // the caret moved.
                oTextbox.Focus();
                if (oTextbox.MaxLength > 8)
                {
                    oTextbox.SelectionLength = 0;
                    m_bSelectAllAfterNaigate = false;
                }
                oTextbox.KeyLeft();
            }
        }

        /// <summary>
        /// This method is used to set the current edit area directly.
        /// </summary>
        public void TabKey(bool bForward)
        {
            Control oControl;
            // Tabbing acts only in the variable-field area; when the fixed or constant area is
            // active nothing moves.
            if ((FixedActive == false) && (ConstActive == false))
            {
                oControl = GetNextControl(ActiveControl, bForward);
                // A ModMarcBox marker is stepped over once more, so focus lands on the following
                // column. Controls are matched by type name, and only one marker in a row is
                // skipped.
                if (oControl.GetType().Name == "ModMarcBox")
                {
                    oControl = GetNextControl(oControl, bForward);
                }
                oControl.Focus();
            }
        }
        /// <summary>
        /// This method is used to insert a field into the edit area.
        /// </summary>
        public bool InsertField(string sField, int nSeqNumber, bool bReadOnly)
        {
            // Inserts a new field placed by tag and occurrence. sField carries the tag at
            // positions 1 to 3. Returns false when the editor is read-only or sField is shorter
            // than 4 characters.
            bool bFieldAdded = false;
            if (m_bReadOnlyEditor)
            {
                return bFieldAdded;
            }
            if (sField.Length >= 4)
            {
                string sFieldCompare = "";
                string sFieldCompareNext = "";
                int nSeqNumberCount = 0;
                int nInsertAtThisIndex = 0;
                int nFoundExactIndex = 0;
                int nCloserIndex = 0;
                bool bFoundExact = false;
                bool bFoundClosest = false;
                MarcTextBox oMarcTagArrayTextField;
                MarcTextBox oMarcTagArrayTextFieldNext;

                DeselectAll(false, true);
                sFieldCompare = sField.Substring(1, 3);
                // The first pass counts rows whose tag equals the new tag. bFoundClosest records
                // any match and nCloserIndex the latest one, and the match numbered nSeqNumber
                // (from zero) ends the loop as exact. For example, with tags 100, 245, 650, 650,
                // new tag 650 and nSeqNumber 1, row 2 counts as 0 and row 3 as 1, so the exact
                // index is 3.
                for (int nIndex = 0; nIndex < FieldCount && bFoundExact == false; nIndex++)
                {
                    if (((MarcTextBox)m_MarcTagArray.Item(nIndex)).Text == sFieldCompare)
                    {
                        bFoundClosest = true;
                        nCloserIndex = nIndex;
                        if (nSeqNumberCount >= nSeqNumber)
                        {
                            nFoundExactIndex = nIndex;
                            bFoundExact = true;
                        }
                        nSeqNumberCount++;
                    }
                }
                // The second pass runs only when no row carries the tag. sFieldCompareNext holds
                // the tag of the row before nCompareIndex (empty on the first step), and the
                // search stops where the new tag sorts after it and before the following row's
                // tag.
                if (bFoundExact == false && bFoundClosest == false)
                {
                    for (int nCompareIndex = 0; nCompareIndex < (FieldCount - 1) && bFoundExact == false; nCompareIndex++)
                    {
                        oMarcTagArrayTextField = (MarcTextBox)m_MarcTagArray.Item(nCompareIndex);
                        oMarcTagArrayTextFieldNext = (MarcTextBox)m_MarcTagArray.Item(nCompareIndex + 1);
                        if (string.Compare(sFieldCompare, sFieldCompareNext) > 0 && string.Compare(sFieldCompare, oMarcTagArrayTextFieldNext.Text) < 0)
                        {
                            nFoundExactIndex = nCompareIndex;
                            nCloserIndex = nCompareIndex;
                            bFoundExact = true;
                        }
                        sFieldCompareNext = oMarcTagArrayTextField.Text;
                    }
                }
                // An exact occurrence inserts before that row. Fewer occurrences than requested
                // inserts after the last match, so tags 100, 245, 650 with new 650 and nSeqNumber
                // 5 give index 3, after. No match at all gives -1. A position-only hit inserts
                // before row 0, or after the found row.
                bool bInsertAfter = false;
                if (bFoundExact == true && bFoundClosest == true)
                {
                    nFoundExactIndex = nCloserIndex;
                    bInsertAfter = false;
                }
                else if (bFoundExact == false && bFoundClosest == true)
                {
                    nFoundExactIndex = nCloserIndex + 1;
                    bInsertAfter = true;
                }
                else if (bFoundExact == false && bFoundClosest == false)
                {
                    nFoundExactIndex = -1;
                    bInsertAfter = true;
                }
                else if (bFoundExact == true && bFoundClosest == false)
                {
                    if (nCloserIndex == 0)
                    {
                        bInsertAfter = false;
                        nFoundExactIndex = 0;
                    }
                    else
                    {
                        bInsertAfter = true;
                        nFoundExactIndex = nCloserIndex + 1;
                    }
                }
                nInsertAtThisIndex = nFoundExactIndex;
                InsertFieldInternal(nInsertAtThisIndex, bInsertAfter, sField, bReadOnly, NON_LINKED_FIELD);
                ModifiedInternal = true;
                // An index of -1 means the field was placed at the end, so the cursor moves to the
                // last row. Otherwise it moves to the computed index, on the Tag column with caret
                // 0.
                if (nInsertAtThisIndex == -1)
                {
                    CurrentVarField = FieldCount - 1;
                }
                else
                {
                    CurrentVarField = nInsertAtThisIndex;
                }
                SetActiveItem(MarcColumn.Tag, CurrentVarField, 0, false);
                ResizeControls();
                PaintHighLight();
                bFieldAdded = true;
            }
            return bFieldAdded;
        }
        /// <summary>
        /// This method is used to set the current text field at the cursor
        /// to the provided data.
        /// </summary>
        public bool SetCurrentFieldText(string sField, bool bReadOnly)
        {
            bool bFieldAdded = false;
            if (m_bReadOnlyEditor)
            {
                return bFieldAdded;
            }
            // Requires CurrentVarField above 0 and below FieldCount, so row 0 is never overwritten
            // here. Returns false in that case, when read-only, or when sField is shorter than 4
            // characters.
            if (IsValidArrays && CurrentVarField > 0 && CurrentVarField < FieldCount && sField.Length >= 4)
            {
                DeselectAll(false, true);
                ChangeEvent = false;
                MarcTextBox oMarcTagArrayTextField = (MarcTextBox)m_MarcTagArray.Item(CurrentVarField);
                MarcTextBox oMarcIndicator1TextField = (MarcTextBox)m_Indicator1Array.Item(CurrentVarField);
                MarcTextBox oMarcIndicator2TextField = (MarcTextBox)m_Indicator2Array.Item(CurrentVarField);
                MarcTextBox oTextField = (MarcTextBox)m_MarcTextArray.Item(CurrentVarField);

                // The slicing matches ControlActiveField without the tab check. For example,
                // "x24510abc" writes tag 245, indicators 1 and 0, and text "abc" after the Arabic
                // compatibility conversion.
                oMarcTagArrayTextField.Text = sField.Substring(1, 3);
                oMarcIndicator1TextField.Text = sField.Substring(4, 1);
                oMarcIndicator2TextField.Text = sField.Substring(5, 1);
                oTextField.Text = Utility.ConvertArabicCompatibilityChars(sField.Substring(6));

                ModifiedInternal = true;
                ModMarcBox oModTrackerTextField = (ModMarcBox)m_ModIndicatorArray.Item(CurrentVarField);
                if (oModTrackerTextField != null)
                {
                    oModTrackerTextField.Modified = true;
                }
                ResizeControls();
                PaintHighLight();
                ChangeEvent = true;
                bFieldAdded = true;
            }
            return bFieldAdded;
        }
        /// <summary>
        /// This method is used to set the field/text at the specified index with the field.
        /// </summary>
        public void SetFieldText(int nIndex, string sTag, string sInd1, string sInd2, string sText)
        {
            // Row 0 and indices at or beyond FieldCount are ignored. A null argument leaves that
            // column untouched, so passing null for tag and text changes only the indicators.
            if (nIndex > 0 && nIndex < FieldCount && IsValidArrays == true)
            {
                bool bModified = false;
                ChangeEvent = false;
                MarcTextBox oMarcTagArrayTextField = (MarcTextBox)m_MarcTagArray.Item(nIndex);
                if ((oMarcTagArrayTextField != null) && (sTag != null))
                {
                    oMarcTagArrayTextField.Text = sTag;
                    bModified = true;
                }
                MarcTextBox oMarcIndicator1TextField = (MarcTextBox)m_Indicator1Array.Item(nIndex);
                if ((oMarcIndicator1TextField != null) && (sInd1 != null))
                {
                    oMarcIndicator1TextField.Text = sInd1;
                    bModified = true;
                }
                MarcTextBox oMarcIndicator2TextField = (MarcTextBox)m_Indicator2Array.Item(nIndex);
                if ((oMarcIndicator2TextField != null) && (sInd2 != null))
                {
                    oMarcIndicator2TextField.Text = sInd2;
                    bModified = true;
                }
                MarcTextBox oTextField = (MarcTextBox)m_MarcTextArray.Item(nIndex);
                if ((oTextField != null) && (sText != null))
                {
                    // For right-to-left boxes, direction codes are first removed and then
                    // reapplied through SetRTLFieldText before the text is assigned.
                    if (oTextField.RightToLeft == RightToLeft.Yes)
                    {
                        sText = Utility.RemoveDirectionCodes(sText);
                        sText = Utility.SetRTLFieldText(sText);
                    }
                    oTextField.Text = sText;
                    bModified = true;
                }
                // The modified flags are set only when at least one column was actually written.
                if (bModified == true)
                {
                    ModifiedInternal = true;
                    ModMarcBox oModTrackerTextField = (ModMarcBox)m_ModIndicatorArray.Item(nIndex);
                    if (oModTrackerTextField != null)
                    {
                        oModTrackerTextField.Modified = true;
                    }
                }
                ChangeEvent = true;
            }
        }
        /// <summary>
        /// This method is used to set the current text field at the cursor
        /// to the provided data.
        /// </summary>
        public bool SetFieldText(string sField, int nSeqNumber, bool bReadOnly)
        {
            // Overwrites the nSeqNumber-th field whose tag matches, or inserts a new one at a
            // tag-ordered position when there is no such occurrence. The tag is used as a regular
            // expression, so a '.' acts as a wildcard and also switches off the ordering test in
            // the second pass.
            bool bFieldAdded = false;
            if (m_bReadOnlyEditor)
            {
                return bFieldAdded;
            }
            if (sField.Length >= 4)
            {
                string sFieldCompare = "";
                string sFieldCompareNext = "";
                int nSeqNumberCount = 0;
                int nInsertAtThisIndex = 0;
                int nFoundExactIndex = 0;
                int nCloserIndex = 0;
                bool bFoundExact = false;
                bool bFoundClosest = false;
                MarcTextBox oMarcTagArrayTextField;
                MarcTextBox oMarcTagArrayTextFieldNext;

                DeselectAll(false, true);
                ChangeEvent = false;
                sFieldCompare = sField.Substring(1, 3);
                Regex oParse;
                bool blanktag = false;
                if (sFieldCompare.IndexOf(".") != -1)
                {
                    blanktag = true;
                }

                string tag = null;
                //search for matching tags first
                oParse = new Regex(sFieldCompare);
                for (int nIndex = 0; nIndex < FieldCount && bFoundExact == false; nIndex++)
                {
                    oMarcTagArrayTextField = (MarcTextBox)m_MarcTagArray.Item(nIndex);
                    oMarcTagArrayTextFieldNext = (MarcTextBox)m_MarcTagArray.Item(nIndex + 1);

                    tag = oMarcTagArrayTextField.Text;

                    if (oParse.IsMatch(tag))
                    {
                        bFoundClosest = true;
                        nCloserIndex = nIndex;
                        if (nSeqNumberCount >= nSeqNumber)
                        {
                            nFoundExactIndex = nIndex;
                            bFoundExact = true;
                        }
                        nSeqNumberCount++;
                    }
                }

                //if not found by tag, try to find proper insert point
                for (int nIndex = 0; nIndex < FieldCount && bFoundExact == false && bFoundClosest == false; nIndex++)
                {
                    tag = "";
                    sFieldCompareNext = "";
                    oMarcTagArrayTextField = (MarcTextBox)m_MarcTagArray.Item(nIndex);
                    oMarcTagArrayTextFieldNext = (MarcTextBox)m_MarcTagArray.Item(nIndex + 1);

                    if (oMarcTagArrayTextField != null)
                    {
                        tag = oMarcTagArrayTextField.Text;
                    }
                    if (oMarcTagArrayTextFieldNext != null)
                    {
                        sFieldCompareNext = oMarcTagArrayTextFieldNext.Text;
                    }

                    if (oParse.IsMatch(tag))
                    {
                        bFoundClosest = true;
                        nCloserIndex = nIndex;
                        if (nSeqNumberCount >= nSeqNumber)
                        {
                            nFoundExactIndex = nIndex;
                            bFoundExact = true;
                        }
                        nSeqNumberCount++;
                    }
                    else if (blanktag == false)
                    {
                        // A row with no following row decides nothing. The loop then ends without
                        // a position, and the placement below falls into the -1 end case.
                        if (oMarcTagArrayTextFieldNext == null)
                        {
                            bFoundExact = false;
                        }
                        else if (string.Compare(sFieldCompare, tag) < 0) // then insert before this field
                        {
                            // nCloserIndex -1 is the marker that the placement step below turns
                            // into an insert before row 0.
                            nFoundExactIndex = 0;
                            nCloserIndex = -1;
                            bFoundExact = true;
                        }
                        else if (string.Compare(sFieldCompare, tag) > 0 && string.Compare(sFieldCompare, sFieldCompareNext) <= 0)
                        {
                            // The new tag sorts after this row and at or before the next one, so
                            // the field goes after this row. For example, new tag 300 between rows
                            // 245 and 500 is inserted after the 245 row.
                            nFoundExactIndex = nIndex;
                            nCloserIndex = nIndex;
                            bFoundExact = true;
                        }
                    }
                }

                // sFieldCompare now holds the tag text of the last row examined. When the first
                // pass matched exactly, that is the matched row's tag, and it is written back when
                // the row is overwritten.
                sFieldCompare = tag;
                bool bInsertAfter = false;
                // Too few matches: insert after the last matching row. No match and no position:
                // -1 for the end. A position only: before row 0 or after the bracketing row. An
                // exact match: overwrite below instead of inserting.
                if (bFoundExact == false && bFoundClosest == true)
                {
                    nFoundExactIndex = nCloserIndex + 1;
                    bInsertAfter = true;
                    InsertFieldInternal(nFoundExactIndex, bInsertAfter, sField, bReadOnly, RETAIN_LINKED_FIELD);
                }
                else if (bFoundExact == false && bFoundClosest == false)
                {
                    nFoundExactIndex = -1;
                    bInsertAfter = true;
                    InsertFieldInternal(nFoundExactIndex, bInsertAfter, sField, bReadOnly, RETAIN_LINKED_FIELD);
                }
                else if (bFoundExact == true && bFoundClosest == false)
                {
                    if (nCloserIndex == -1)
                    {
                        bInsertAfter = false;
                        nFoundExactIndex = 0;
                    }
                    else
                    {
                        bInsertAfter = true;
                        nFoundExactIndex = nCloserIndex + 1;
                    }
                    InsertFieldInternal(nFoundExactIndex, bInsertAfter, sField, bReadOnly, RETAIN_LINKED_FIELD);
                }
                else if (bFoundExact == true)
                {
                    if (bFoundClosest == true)
                    {
                        // The exact row is overwritten in place. Its tag keeps the matched text,
                        // and the indicators and text come from positions 4, 5 and 6 onward of
                        // sField.
                        oMarcTagArrayTextField = (MarcTextBox)m_MarcTagArray.Item(nFoundExactIndex);
                        MarcTextBox oMarcIndicator1TextField = (MarcTextBox)m_Indicator1Array.Item(nFoundExactIndex);
                        MarcTextBox oMarcIndicator2TextField = (MarcTextBox)m_Indicator2Array.Item(nFoundExactIndex);
                        MarcTextBox oTextField = (MarcTextBox)m_MarcTextArray.Item(nFoundExactIndex);

                        oMarcTagArrayTextField.Text = sFieldCompare;
                        oMarcIndicator1TextField.Text = sField.Substring(4, 1);
                        oMarcIndicator2TextField.Text = sField.Substring(5, 1);
                        oTextField.Text = Utility.ConvertArabicCompatibilityChars(sField.Substring(6));

                        ModifiedInternal = true;

                        ModMarcBox oTrackerTextField = (ModMarcBox)m_ModIndicatorArray.Item(nFoundExactIndex);
                        if (oTrackerTextField != null)
                        {
                            oTrackerTextField.Modified = true;
                        }
                    }
                }
                // The cursor moves to nFoundExactIndex on the Tag column, then layout and
                // highlight are refreshed and ChangeEvent is restored.
                CurrentVarField = nFoundExactIndex;
                SetActiveItem(MarcColumn.Tag, CurrentVarField, 0, false);
                ResizeControls();
                PaintHighLight();
                ChangeEvent = true;
                bFieldAdded = true;
            }
            return bFieldAdded;
        }

        /// <summary>
        /// This method is used to insert a new field into the database.
        /// </summary>
        public void InsertField(bool bAfter, string sField, bool bReadOnly)
        {
            if (m_bReadOnlyEditor)
            {
                return;
            }
            // Maps the current row and direction to the index InsertFieldInternal expects. After
            // the last row becomes -1, after any other row becomes the next index, and before
            // keeps the current index. With 5 rows and row 2 current, bAfter gives 3; on row 4 it
            // gives -1.
            int nNextVarField = CurrentVarField;
            if (nNextVarField == FieldCount - 1)
            {
                if (bAfter)
                {
                    nNextVarField = -1;     // insert at this index.
                }
                else
                {
                    // do not use -1. This will cause the new tag to be 
                    // added to the end of the record.
                }
            }
            else
            {
                if (bAfter)
                {
                    nNextVarField++;
                }
            }
            InsertFieldInternal(nNextVarField, bAfter, sField, bReadOnly, NON_LINKED_FIELD);
            // The cursor goes to the new field's text column, which is the last row in the -1
            // case.
            if (nNextVarField == -1)
            {
                SetActiveItem(MarcColumn.Field, FieldCount - 1, 0, false);
            }
            else
            {
                SetActiveItem(MarcColumn.Field, nNextVarField, 0, false);
            }
        }
        /// <summary>
        /// This method is used to insert a new field into the database.
        /// </summary>
        public void InsertField(int nIdx, bool bAfter, string sField, bool bReadOnly)
        {
            if (m_bReadOnlyEditor)
            {
                return;
            }
            // Unlike the other overloads, this one uses the caller's index as given and does not
            // move the cursor. It only marks the record modified and refreshes layout and
            // highlight.
            ModifiedInternal = true;
            InsertFieldInternal(nIdx, bAfter, sField, bReadOnly, NON_LINKED_FIELD);
            ResizeControls();
            PaintHighLight();
        }
        /// <summary>
        /// This method is used to get the current field, the field that has focus.
        /// </summary>
        public bool GetActiveField(out int nRow, out int nCol, out int nOffset)
        {
            bool bValidLabel = false;
            nRow = -1;
            nCol = -1;
            nOffset = -1;
            // All outputs stay -1 and false is returned when the arrays are invalid or no column
            // array is active. Columns are checked in the order tag, indicator 1, indicator 2,
            // text, and nOffset is the caret position in the box found.
            if (IsValidArrays)
            {
                MarcTextBox oVariableTextBox = null;
                if (m_MarcTagArray.ActiveArray)
                {
                    nCol = (int)MarcColumn.Tag;
                    oVariableTextBox = (MarcTextBox)m_MarcTagArray.Item(CurrentVarField);
                }
                else if (m_Indicator1Array.ActiveArray)
                {
                    nCol = (int)MarcColumn.Ind1;
                    oVariableTextBox = (MarcTextBox)m_Indicator1Array.Item(CurrentVarField);
                }
                else if (m_Indicator2Array.ActiveArray)
                {
                    nCol = (int)MarcColumn.Ind2;
                    oVariableTextBox = (MarcTextBox)m_Indicator2Array.Item(CurrentVarField);
                }
                else if (m_MarcTextArray.ActiveArray)
                {
                    nCol = (int)MarcColumn.Field;
                    oVariableTextBox = (MarcTextBox)m_MarcTextArray.Item(CurrentVarField);
                }
                if (oVariableTextBox != null)
                {
                    nRow = CurrentVarField;
                    bValidLabel = true;
                    nOffset = oVariableTextBox.SelectionStart;
                }
            }
            return bValidLabel;
        }
        /// <summary>
        /// This method is used to get the current field, the field that has focus.
        /// </summary>
        public bool GetActiveFixedField(out string sLabel, out int nStartOffset, out int nEndOffset)
        {
            bool bValidLabel = false;
            sLabel = "";
            nStartOffset = -1;
            nEndOffset = -1;
            if (IsValidArrays)
            {
                MarcTextBox oFixedTextBox = null;
                // Only the fixed area reports anything. The label text is read even when its edit
                // box is missing, but the result is true only when the box exists.
                if (FixedActive == true)
                {
                    oFixedTextBox = GetFixedArrayEdit(m_nCurrentFixField);
                    Label oFixedLabel = (Label)m_FixedLabelArray.Item(m_nCurrentFixField);
                    if (oFixedLabel != null)
                    {
                        sLabel = oFixedLabel.Text;
                    }
                    if (oFixedTextBox != null)
                    {
                        bValidLabel = true;
                        nStartOffset = oFixedTextBox.SelectionStart;
                        // nEndOffset is the last selected character, inclusive: start 3 with
                        // length 2 gives 4, and no selection gives start minus 1.
                        nEndOffset = oFixedTextBox.SelectionStart + oFixedTextBox.SelectionLength - 1;
                    }
                }
            }
            return bValidLabel;
        }
        /// <summary>
        /// This method is used to navigate to the start of the record.
        /// </summary>
        public void MoveToHome()
        {
            // Moves to row 0 on the Tag column with the caret at 0, then notifies the dispatcher.
            CurrentVarField = 0;
            SetActiveItem(MarcColumn.Tag, CurrentVarField, 0, false);
            if (m_MacroDispatcher != null)
            {
                m_MacroDispatcher.SendNavigateDocumentHomeEvent();
            }
        }
        /// <summary>
        /// This method is used to navigate to the end of the file.
        /// </summary>
        public void MoveToEnd()
        {
            CurrentVarField = FieldCount - 1;
            // Caret index -1 tells SetActiveItem to place the caret after the last character of
            // the last row's text column.
            SetActiveItem(MarcColumn.Field, CurrentVarField, -1, false);
            if (m_MacroDispatcher != null)
            {
                m_MacroDispatcher.SendNavigateDocumentEndEvent();
            }
        }
        /// <summary>
        /// This method is used to set the end cursor of the cell/text area.
        /// </summary>
        public void MoveToCellEnd()
        {
            MarcTextBox oVariableTextBox = null;

            // The box is chosen by area in the order constant, fixed, variable, each area passing
            // its own current index to GetActiveItem. The dispatcher is notified even when no box
            // is found.
            if (ConstActive == true)
            {
                oVariableTextBox = GetActiveItem(CurrentConstField);
            }
            else if (FixedActive == true)
            {
                oVariableTextBox = GetActiveItem(CurrentFixField);
            }
            else
            {
                oVariableTextBox = GetActiveItem(CurrentVarField);
            }
            if (oVariableTextBox != null)
            {
                oVariableTextBox.SelectionStart = oVariableTextBox.GetLength();
            }
            if (m_MacroDispatcher != null)
            {
                m_MacroDispatcher.SendNavigateCellEndEvent();
            }
        }
        /// <summary>
        /// This method is used to set the end cursor of the field area.
        /// </summary>
        public MarcTextBox MoveToFieldEnd()
        {
            MarcTextBox oMarcArrayTextEdit = null;

            // Acts only in the variable area. Returns the text box the caret moved to, or null
            // when the fixed or constant area is active or the box is missing.
            if ((ConstActive == false) && (FixedActive == false))
            {
                oMarcArrayTextEdit = GetArrayItem(CurrentVarField, MarcColumn.Field);
                if (oMarcArrayTextEdit != null)
                {
                    oMarcArrayTextEdit.Focus();
                    oMarcArrayTextEdit.SelectionStart = oMarcArrayTextEdit.GetLength();
                }
            }
            return oMarcArrayTextEdit;
        }
        /// <summary>
        /// This method is used to get a combined index that can be used
        /// from other areas as a replacement for the row and column value.
        /// </summary>
        public int GetActiveIndex()
        {
            // Packs row and column as row times 4 plus the column value, so row 3 with column
            // value 2 gives 14. Dividing and taking the remainder by 4 recovers both only while
            // the column value is below 4.
            return (CurrentVarField * 4) + (int)ActiveVarCol;
        }
        /// <summary>
        /// This method is used to set the cursor to the start of the cell.
        /// </summary>
        public void MoveToCellHome()
        {
            MarcTextBox oVariableTextBox = null;

            // Mirrors MoveToCellEnd, choosing the box the same way but putting the caret at 0
            // before notifying the dispatcher.
            if (ConstActive == true)
            {
                oVariableTextBox = GetActiveItem(CurrentConstField);
            }
            else if (FixedActive == true)
            {
                oVariableTextBox = GetActiveItem(CurrentFixField);
            }
            else
            {
                oVariableTextBox = GetActiveItem(CurrentVarField);
            }
            if (oVariableTextBox != null)
            {
                oVariableTextBox.SelectionStart = 0;
            }
            if (m_MacroDispatcher != null)
            {
                m_MacroDispatcher.SendNavigateCellHomeEvent();
            }
        }
        /// <summary>
        /// This method is used to get the row location of the cursor.
        /// </summary>
        public int GetActiveRow()
        {
            return CurrentVarField;
        }
        /// <summary>
        /// This method is used to set the active Row, or CurrentVarField.
        /// </summary>
        public void SetActiveRow(int nRow)
        {
            // Changes only the row index; unlike SetActiveItem, it moves no focus and sets no
            // caret.
            CurrentVarField = nRow;
        }

        /// <summary>
        /// This method is used to set the current active item to the
        /// passed values.
        /// </summary>
        public bool SetActiveItem(MarcColumn eMarcCol, int nIndex, int nSetCaretIdx, bool bSelect)
        {
            bool bItemFound = false;
            // The search-found row, start and zero length are recorded before the range check, so
            // they change even when nIndex is out of range and false is returned.
            m_nSearchFoundRow = nIndex;
            m_nSearchFoundStart = nSetCaretIdx;
            m_nSearchFoundLen = 0;
            if (nIndex < FieldCount && nIndex >= 0)
            {
                MarcTextBox oMarcArrayTextEdit = GetArrayItem(nIndex, eMarcCol);
                if (oMarcArrayTextEdit != null)
                {
                    oMarcArrayTextEdit.Focus();
                    // Caret index -1 places the caret at the end. With bSelect it instead selects
                    // the whole text and clears the box's Selected flag. Other negative values are
                    // clamped to 0.
                    if (nSetCaretIdx == -1)
                    {
                        if (bSelect == true)
                        {
                            oMarcArrayTextEdit.Select(0, oMarcArrayTextEdit.GetLength());
                            oMarcArrayTextEdit.Selected = false;
                        }
                        else
                        {
                            oMarcArrayTextEdit.Select(oMarcArrayTextEdit.GetLength(), 0);
                        }
                    }
                    else
                    {
                        if (nSetCaretIdx < 0)
                        {
                            nSetCaretIdx = 0;
                        }
                        oMarcArrayTextEdit.SelectionStart = nSetCaretIdx;
                        // With an explicit caret index and bSelect, SelectAll replaces the caret
                        // position just set.
                        if (bSelect == true)
                        {
                            oMarcArrayTextEdit.SelectAll();
                        }
                        else
                        {
                            oMarcArrayTextEdit.SelectionLength = 0;
                        }
                    }
                    // CurrentVarField follows the new position only when the box was found and
                    // focused.
                    CurrentVarField = nIndex;
                    bItemFound = true;
                }
            }
            return bItemFound;
        }
        /// <summary>
        /// This method is used to get the locked information.
        /// </summary>
        public string GetLockedStatusDisplay()
        {
            // Returns the text of constant slot 2 only while m_bLockedStatus is set. Otherwise, or
            // when the array or box is missing, it returns an empty string.
            string sLastTrans = "";
            if (m_ConstEditArray != null)
            {
                MarcTextBox oDisplayTxt = (MarcTextBox)m_ConstEditArray.Item(2);

                if (oDisplayTxt != null)
                {
                    if (m_bLockedStatus)
                    {
                        sLastTrans = oDisplayTxt.Text;
                    }
                }
            }
            return sLastTrans;
        }
        /// <summary>
        /// This property is used to get or set the LockedForMerge.
        /// </summary>
        public bool LockedForMerge
        {
            get { return m_bLockedForMergeStatus; }
            set
            {
                // Setting true also sets LockedStatusDisplay to true. Setting false leaves
                // LockedStatusDisplay as it was.
                m_bLockedForMergeStatus = value;
                if (m_bLockedForMergeStatus == true)
                {
                    LockedStatusDisplay = m_bLockedForMergeStatus;
                }
            }
        }
        #endregion
    }
    #endregion
}
