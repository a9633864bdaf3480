/*
 * Extends the record editor form with its public state properties and with routines that add
 * transliterated copies of vernacular-script fields. Most members read or write private fields
 * shared with other parts of the partial class, and a few setters also act on controls, such as
 * hiding constant-data rows or refreshing the record icon. Both transliteration routines walk the
 * parallel tag, indicator and text arrays by row index and queue the formatted text of qualifying
 * fields. They transliterate each queued string, insert the result as a new row, optionally link
 * it and then reapply the reading order. Reading-order helpers inspect field scripts and set each
 * text box's RightToLeft, and the remaining methods find the active or focused control and pass
 * edits or mode changes to it.
 */
using System;
using System.Drawing;
using System.Data;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using Microsoft.Win32;


using NetSpell.SpellChecker;
using NetSpell.SpellChecker.Dictionary;

using KeymapsLib;
using UtilityLib;

#pragma warning disable CA2211
#pragma warning disable CA1416
#pragma warning disable CA1303, CA1305
#pragma warning disable CA1834

namespace TemplateEditor
{
    public partial class RecordEditor : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs on each Application.Idle while this handler is attached, so field links are
        /// repainted whenever the message queue empties; Dispose removes the handler.
        /// </summary>
        private void OnIdle(Object sender,
            System.EventArgs e)
        {
            PaintFieldLinks();
        }

        #region "Class Public Interface"


        /// <summary>
        /// Property to report on the status of the characters in the Editor.  The Editor continually checks the
        /// characters as they are entered, and if any character is not within range, the Saving and Sending
        /// to VELTARIX is disabled.
        /// </summary>
        ///
        public bool CharactersValidated
        {
            get { return m_bCharactersValidated; }
        }

        /// <summary>
        /// Set the color for items that have been converted from Unicode to MARC8 or vice versa in the
        /// editor.
        /// </summary>
        ///
        public System.Drawing.Color Marc8ConversionColor
        {
            set { m_clrMarc8ConversionColor = value; }
        }

        protected override void Dispose(bool disposing)
        {
            // Application.Idle is a static event, so without this removal the application would
            // keep a reference to the disposed form and keep calling OnIdle on it.
            Application.Idle -= new EventHandler(OnIdle);

            // Designer components are released only on an explicit Dispose, not on a call with
            // disposing false.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // Drops the form's reference to the institution-code table supplied through
            // InstitionCodeHashTable; the table's contents are not cleared here.
            m_InstHT = null;

            // This must be done here instead of with the rest of the locally created class cleanup at the bottom of RecordEditor::OnClosing(CancelEventArgs e) because, in some cases, this method is never called (Close() button) depending upon the Close procedure (SessionTimedOut, CloseReplaceRecord)
            Utility.TranslatorDispose();
            
            base.Dispose(disposing);
        }

        public Utility.PinRecordCategory RecordTypeCategory
        {
            set { m_RecordTypeCategory = value; }
        }

        public string ExePath
        {
            get { return m_sExePath; }
            set { m_sExePath = value; }
        }

        public string AppDataPath
        {
            get { return m_sAppDataPath; }
            set { m_sAppDataPath = value; }
        }

        public Hashtable InstitionCodeHashTable
        {
            get { return m_InstHT; }
            set { m_InstHT = value; }
        }

        public bool CancelClose
        {
            get { return m_bCancelClose; }
            set { m_bCancelClose = value; }
        }

        public string ListHelpID
        {
            get { return m_ListHelpID; }
            set { m_ListHelpID = value; }
        }

        /// <summary>
        /// Property to set/get weather fields should be changed or not
        /// </summary>
        public bool IgnorFieldChange
        {
            get { return m_bIgnorFieldChange; }
            set { m_bIgnorFieldChange = value; }
        }

        public bool ComboSelectorInUse
        {
            set
            {
                // Only the change from true to false is detected; setting false when the flag is
                // already false, or setting true, leaves bChange false, so RemoveCombo runs once
                // each time the selector is released.
                bool bChange = false;

                if (false == value)
                {
                    if (m_bComboSelectorInUse)
                    {
                        bChange = true;
                    }
                }

                m_bComboSelectorInUse = value;

                // Notify the FixedEdit class if this EventHandler is not used
                if ((true == bChange)
                && (m_FixedEditArray != null))
                {
                    // Runs after the new value is stored, and only when a fixed-field edit array
                    // exists.
                    m_FixedEditArray.RemoveCombo();
                }
            }
            get { return m_bComboSelectorInUse; }
        }

        /// <summary>
        /// SetReadingOrder also writes this field, and both transliteration routines pass it back
        /// into SetReadingOrder after each insert.
        /// </summary>
        public bool RightToLeftReading
        {
            get { return m_bRightToLeftReading; }
            set { m_bRightToLeftReading = value; }
        }


        public int NextVarFieldAdded
        {
            get { return m_nNextVarFieldAdded; }
            set { m_nNextVarFieldAdded = value; }
        }

        public bool FinalActionPerformed
        {
            get { return m_bFinalActionPerformed; }
            set { m_bFinalActionPerformed = value; }
        }

        public bool CanActiveBeControlled
        {
            get { return m_CanActiveBeControlled; }
            set { m_CanActiveBeControlled = value; }
        }

        public bool CanActiveBeUncontrolled
        {
            get { return m_CanActiveBeUncontrolled; }
            set { m_CanActiveBeUncontrolled = value; }
        }

        public bool LoggedOn
        {
            get { return m_bLoggedOn; }
            set { m_bLoggedOn = value; }
        }

        public bool LongTermLock
        {
            get { return m_bLongTermLock; }
            set { m_bLongTermLock = value; }
        }

        /// <summary>
        /// Reveal/Hide the attachment symbol in the upper corner of the template editor.
        /// </summary>
        /// <param name="bShow"></param>
        /// <param name="bShowAsUploaded"></param>
        public void ShowAttachedSymbol(bool bShow, bool bShowAsUploaded)
        {
            try
            {
                // A null symbol control is ignored, and any exception from the image or visibility
                // calls goes to ProcessException under the sysShowAttachedSymbol key instead of
                // propagating.
                if (null != this.attachedSymbol)
                {
                    if (bShow == false)
                    {
                        this.attachedSymbol.HideSymbol();
                    }
                    else
                    {
                        // The uploaded flag only chooses which embedded image resource is loaded;
                        // it has no effect when bShow is false.
                        if (bShowAsUploaded == true)
                        {
                            this.attachedSymbol.SetImage("TemplateEditor.attach_uploaded.gif");
                        }
                        else
                        {
                            this.attachedSymbol.SetImage("TemplateEditor.attach_sm.gif");
                        }

                        this.attachedSymbol.ShowSymbol();
                    }
                }
            }
            catch (Exception e)
            {
                ProcessException(e, "sysShowAttachedSymbol");
            }

        }

        public void ShowWCDeltaSymbol()
        {
            try
            {
                // Only the image is swapped; this method does not call ShowSymbol, so the control
                // keeps whatever visibility it already has.
                if (null != this.deletedMergedSymbol1)
                {
                    this.deletedMergedSymbol1.SetImage("TemplateEditor.delta_sm.gif");
                }
            }
            catch (Exception e)
            {
                ProcessException(e, "sysShowDeletedMergedSymbol");
            }
        }

        public void HideWCDeltaSymbol()
        {
            try
            {
                if (null != this.deletedMergedSymbol1)
                {
                    this.deletedMergedSymbol1.HideSymbol();
                }
            }
            catch (Exception e)
            {
                // Uses the same message key as ShowWCDeltaSymbol, so errors from showing and from
                // hiding are reported under the same key.
                ProcessException(e, "sysShowDeletedMergedSymbol");
            }
        }

        #endregion


        #region "Object Private Interface"

        internal int CurrentComboField
        {
            get { return m_nCurrentComboField; }
            set { m_nCurrentComboField = value; }
        }

        internal bool ComboUpDnArrow
        {
            get { return m_bComboUpDnArrow; }
            set { m_bComboUpDnArrow = value; }
        }


        public bool InsertFromCitedRecordTag
        {
            get
            {
                // Returns false whenever a fixed or constant field is active or the user is not
                // logged on, so only a variable field in a logged-on session can qualify.
                bool bResult = false;

                if ((!m_FixedEditArray.ActiveArray)
                && (!m_ConstEditArray.ActiveArray)
                && (m_bLoggedOn))
                {
                    // Every tag in this list starts with 7 or 8, so the first-character test below
                    // only skips searches that could never match; for example 245 fails at once,
                    // while 773 is found on the seventh comparison.
                    string[] asRecordLinkTags = new string[] { "760", "762", "765", "767", "770", "772", "773", "774", "775", "776", "777", "780", "785", "786", "787", "800", "810", "811", "830" };
                    string sTag = "";

                    // Variable Field Tag
                    MarcTextBox MarcTextBox = (MarcTextBox)m_MarcTagArray.Item(m_nCurrentVarField);
                    if (MarcTextBox != null)
                    {
                        sTag = MarcTextBox.MarcText;
                    }

                    if ((sTag.Length > 0)
                    && (('7' == sTag[0])
                    || ('8' == sTag[0])))
                    {
                        // The loop stops as soon as a match sets bResult, so later entries are not
                        // examined.
                        for (int nTagSearch = 0;
                            ((nTagSearch < asRecordLinkTags.GetLength(0)) && (false == bResult));
                            nTagSearch++)
                        {
                            if (asRecordLinkTags[nTagSearch] == sTag)
                            {
                                bResult = true;
                            }
                        }
                    }
                }

                return bResult;
            }
        }

        public bool ShowExpiresDays
        {
            get { return m_bShowExpiresDays; }
            set
            {
                // When the arrays are not valid the new value is discarded entirely, and the
                // getter keeps returning the old flag.
                if (IsValidArrays)
                {
                    m_bShowExpiresDays = value;

                    // Row 5 of the constant label array and row 5 of the constant edit array are
                    // shown or hidden together; each one is skipped on its own if null.
                    Label ConstLabel = (Label)m_ConstLabelArray.Item(5);
                    if (ConstLabel != null)
                    {
                        if (m_bShowExpiresDays == false)
                        {
                            ConstLabel.Hide();
                        }
                        else
                        {
                            ConstLabel.Show();
                        }
                    }

                    MarcTextBox EditBox = (MarcTextBox)m_ConstEditArray.Item(5);
                    if (EditBox != null)
                    {
                        if (m_bShowExpiresDays == false)
                        {
                            EditBox.Hide();
                        }
                        else
                        {
                            EditBox.Show();
                        }
                    }

                }
            }

        }

        public int RecordDBType
        {
            get { return m_nRecordDBType; }
            set { m_nRecordDBType = value; }
        }

        public bool SearchMode
        {
            get { return m_bInSearchMode; }
        }

        public void InitSearchPrevious()
        {
            // m_nLastSearchIndex becomes the index just past the current selection; for example, a
            // selection starting at 10 with length 4 stores 14. Nothing is stored when no edit
            // control is active.
            TextBoxBase activeControl = (TextBoxBase)GetActiveEditControl();
            if (activeControl != null)
            {
                m_nLastSearchIndex = (activeControl.SelectionStart + activeControl.SelectionLength);
            }
        }

        public bool RecordPinned
        {
            get { return m_bRecordPinned; }
            set
            {
                // The field is stored before SetRecordIcon runs, so the icon reflects the new pin
                // state.
                m_bRecordPinned = value;
                SetRecordIcon();
            }
        }

        public int ActivationZOrder
        {
            get { return m_nActivationZOrder; }
        }

        /// <summary>
        /// A plain counter with no upper bound; ResetZOrder sets it back to zero.
        /// </summary>
        public void IncrementZOrder()
        {
            m_nActivationZOrder++;
        }

        public void ResetZOrder()
        {
            m_nActivationZOrder = 0;
        }

        #endregion 


        /// <summary>
        /// Adds a transliterated copy of each qualifying vernacular field without any user
        /// selection, and returns true if at least one row was inserted. Only bibliographic,
        /// non-authority records qualify, and the record language must be ara with bAllowArabic or
        /// per with bAllowPersian. Any 066 field anywhere in the record stops the whole run.
        /// sFieldsToDo lists the first tag characters to consider.
        /// </summary>
        public bool AutoTransliterateFields(bool bAllowArabic, bool bAllowPersian, string sFieldsToDo)
        {
            bool bTransliterationDone = false;

            // Variables used to build up the field name and its content
            StringCollection scTransliterationSF = new StringCollection();
            int nRecordFldCount = 0;
            MarcTextBox Tag, IndOne, IndTwo, FieldText;
            bool bFound066 = false;
            TransliterationType eType = TransliterationType.None;

            if ((IsValidArrays)
             && (m_RecordClassType == Utility.RecordClassType.eBibClass)
             && (m_RecordMediaType != Utility.RecordMediaType.NameAuthority)
             && (m_RecordMediaType != Utility.RecordMediaType.SubjectAuthority))
            {
                string sRecordLanguageCode = "";
                // With the fixed editor hidden, the language code is read directly from the first
                // 008 instance as the three characters starting at index 41; otherwise
                // GetRecordLanguageCode supplies it.
                if (this.FixedEditorMode == FixedEditorViewTypes.eViewHide)
                {
                    string sField008Data = GetFieldInstance("008", 1);
                    if (sField008Data != null)
                    {
                        sRecordLanguageCode = sField008Data.Substring(41,3);
                    }
                }
                else
                {
                    sRecordLanguageCode = GetRecordLanguageCode();
                }

                if (sRecordLanguageCode != null)
                {
                    // Any other code, or a language whose allow flag is false, leaves eType at
                    // None, which skips the field scan entirely.
                    if ((sRecordLanguageCode == "ara")
                    && (bAllowArabic != false))
                    {
                        eType = TransliterationType.Arabic;
                    }
                    else if (sRecordLanguageCode == "per")
                    {
                        if (bAllowPersian != false)
                        {
                            eType = TransliterationType.Persian;
                        }
                    }
                }

                // See if there is an 066 field, if so do not transliterate
                for (nRecordFldCount = 0;
                    ((nRecordFldCount < FieldCount) && (false == bFound066));
                    nRecordFldCount++)
                {
                    Tag = (MarcTextBox)m_MarcTagArray.Item(nRecordFldCount);
                    if ((Tag != null)
                    && ((Tag.Text == "066")))
                    {
                        bFound066 = true;
                    }
                }
                if ((eType != TransliterationType.None)
                && (false == bFound066))
                {
                    string sFullFieldName = "";

                    // Build up the list of fields to transliterate
                    int[] anFieldIndex = new int[(FieldCount)];

                    for (nRecordFldCount = 0;
                        nRecordFldCount < FieldCount;
                        nRecordFldCount++)
                    {
                        Tag = (MarcTextBox)m_MarcTagArray.Item(nRecordFldCount);
                        IndOne = (MarcTextBox)m_Indicator1Array.Item(nRecordFldCount);
                        IndTwo = (MarcTextBox)m_Indicator2Array.Item(nRecordFldCount);
                        FieldText = (MarcTextBox)m_MarcTextArray.Item(nRecordFldCount);

                        // A row qualifies only when all four of its boxes exist and
                        // IsVernacularTag accepts its tag; with sFieldsToDo set to 12, a 245 row
                        // qualifies and a 500 row does not.
                        if ((Tag != null)
                         && (IndOne != null)
                         && (IndTwo != null)
                         && (FieldText != null)
                         && (IsVernacularTag(Tag.Text, sFieldsToDo)))
                        {
                            sFullFieldName = string.Format(m_cSHORT_FIELD_FORMAT,
                                    Tag.MarcText,
                                    IndOne.MarcText,
                                    IndTwo.MarcText,
                                    FieldText.Text);
                            // Rows already linked above or below are skipped, so a field that is
                            // already linked does not get a second copy.
                            if ((false == IsFieldLinkedBelow(nRecordFldCount))
                             && (false == IsFieldLinkedAbove(nRecordFldCount)))
                            {
                                anFieldIndex[(scTransliterationSF.Count)] = (nRecordFldCount);
                                scTransliterationSF.Add(sFullFieldName);
                            }
                        }
                    }
                    if (scTransliterationSF.Count > 0)
                    {
                        // Each insert shifts every later field down by one, so nOffset adds the
                        // number of rows already inserted. For example, fields queued at 3 and 7
                        // are inserted at 3 and then at 7 + 1 = 8; if nothing went in for 3, at 7.
                        int nOffset = 0;
                        string sTransliteratedString = "";
                        for (int nArraySearch = 0; nArraySearch < scTransliterationSF.Count; nArraySearch++)
                        {
                            sFullFieldName = scTransliterationSF[nArraySearch];
                            if (sFullFieldName != null)
                            {
                                try
                                {
                                    // The formatted field goes through UnicodeToALAFont first, and
                                    // that converted text is what the transliterator receives.
                                    string sUnicodeToALA = Utility.UnicodeToALAFont(sFullFieldName, true);
                                    sFullFieldName = "";
                                    string sTransliterationInput = sUnicodeToALA;

                                    // m_bEnableLocalTranliterationDLLDebugOnly switches to the
                                    // local TransliterateText and TransliteratePersianText calls,
                                    // which here are chosen by the allow flags rather than by
                                    // eType; otherwise m_ArabicTransliterater is called with
                                    // eType's integer value.
                                    if (m_bEnableLocalTranliterationDLLDebugOnly)
                                    {
                                        System.Text.StringBuilder sbOutput = new StringBuilder(9999);
                                        if (bAllowArabic)
                                        {
                                            TransliterateText(sbOutput, sTransliterationInput);
                                            sTransliteratedString = sbOutput.ToString();
                                        }
                                        if (bAllowPersian)
                                        {
                                            TransliteratePersianText(sbOutput, sTransliterationInput);
                                            sTransliteratedString = sbOutput.ToString();
                                        }
                                        sbOutput = null;
                                    }
                                    else
                                    {
                                        sTransliteratedString = m_ArabicTransliterater.TransliterateArabic(
                                                                                          sTransliterationInput,
                                                                                          (int)eType,
                                                                                          true);
                                    }

                                    sUnicodeToALA = "";
                                    // Rebuilds the output one character at a time, replacing each
                                    // character with code 223 by ǂ and copying all other
                                    // characters unchanged.
                                    for (int nCharCount = 0; nCharCount < sTransliteratedString.Length; nCharCount++)
                                    {
                                        if (sTransliteratedString[nCharCount] == (char)223)
                                        {
                                            sUnicodeToALA += "ǂ";
                                        }
                                        else
                                        {
                                            sUnicodeToALA += sTransliteratedString[nCharCount].ToString();
                                        }
                                    }

                                    // Output shorter than three characters is dropped: no row is
                                    // inserted for that field, and nOffset stays unchanged.
                                    if ((sUnicodeToALA != null)
                                     && (sUnicodeToALA.Length >= 3))
                                    {
                                        // For a result that begins with 245 and has something
                                        // other than 0 at index 4, that one character is replaced
                                        // with 2, so the length stays the same; a 0 at index 4 is
                                        // left as it is.
                                        if (((sUnicodeToALA.Substring(0, 3)) == "245")
                                         && (sUnicodeToALA.Substring(4, 1) != "0"))
                                        {
                                            sUnicodeToALA = sUnicodeToALA.Remove(4, 1);
                                            sUnicodeToALA = sUnicodeToALA.Insert(4, "2");
                                        }

                                        // The inserted text is the converted result with 2 in
                                        // front; TransliterateFields puts 1 in front instead.
                                        string sRomanTag = "2";
                                        sRomanTag += sUnicodeToALA;

                                        // The new row goes in at the source row's original index
                                        // plus nOffset. It then becomes the current variable
                                        // field, is activated on its tag column and linked with
                                        // LinkFields(true), and the reading order is reapplied to
                                        // all fields.
                                        InsertFieldInternal(anFieldIndex[nArraySearch] + nOffset,
                                                            false,
                                                            sRomanTag,
                                                            false,
                                                            NON_LINKED_FIELD);
                                        CurrentVarField = anFieldIndex[nArraySearch] + nOffset;
                                        nOffset++;
                                        SetActiveItem(MarcColumn.Tag, CurrentVarField, 0, false);
                                        LinkFields(true);
                                        SetReadingOrder(m_bRightToLeftReading);

                                        bTransliterationDone = true;
                                    }
                                }
                                catch (Exception e)
                                {
                                    // A failure on one field is reported here and the loop moves
                                    // on to the next queued field, so rows inserted earlier stay
                                    // in place.
                                    ProcessException(e, "sysAutoTransliterateArabicFields");
                                }
                            }
                        }
                    }
                }

            }

            // After an automatic run ModifiedInternal is set to false, whereas the user-driven
            // TransliterateFields sets it to true; layout and highlighting are refreshed only when
            // something was inserted.
            if (bTransliterationDone)
            {
                this.ModifiedInternal = false;
                ResizeControls();
                PaintHighLight();
            }
            return bTransliterationDone;
        }

        /// <summary>
        /// Returns true when the tag's first character appears anywhere in sFieldChoice, and the
        /// other two characters are ignored; a null or too-short tag or a null choice gives false,
        /// and an empty choice matches nothing.
        /// </summary>
        bool IsVernacularTag(string sTag, string sFieldChoice)
        {
            bool bVernacularTag = false;

            if ((sTag != null)
             && (sTag.Length >= 3)
             && (sFieldChoice != null)
             && (sFieldChoice.IndexOf(sTag[0]) != -1))
            {
                bVernacularTag = true;
            }

            return bVernacularTag;
        }

        /// <summary>
        /// Both wrappers only fix the transliteration type; bLinkFields is passed through
        /// unchanged.
        /// </summary>
        public bool TransliteratePersianFields( bool bLinkFields )
        {
            return TransliterateFields(TransliterationType.Persian, bLinkFields);
        }

        public bool TransliterateArabicFields( bool bLinkFields )
        {
            return TransliterateFields(TransliterationType.Arabic, bLinkFields );
        }

        /// <summary>
        /// Transliterates the selected fields, or else the current variable field, for the given
        /// type and inserts each result as a new row. Returns true if any row was inserted or any
        /// link was removed. Nothing runs while a constant or fixed field is active.
        /// </summary>
        public bool TransliterateFields( TransliterationType eType, bool bLinkFields)
        {
            bool bTransliterationDone = false;

            if ((IsValidArrays)
             && (!ConstActive)
             && (!FixedActive))
            {

                // Variables used to build up the field name and its content
                string sFullFieldName = "";
                MarcTextBox Tag, IndOne, IndTwo, FieldText;

                int nRecordFldCount = 0;
                int nUnicodeLow = 0;
                int nUnicodeHigh = 0;

                // Set the unicode ranges to check based on the language that was selected
                if ((eType==TransliterationType.Arabic)
                 || (eType==TransliterationType.Persian))
                {
                    nUnicodeLow = 0x600;
                    nUnicodeHigh = 0x6FF;
                }

                // Build up the list of fields to transliterate
                StringCollection scTransliterationSF = new StringCollection();
                int[] anFieldIndex = new int[(FieldCount)];

                for (nRecordFldCount = 0;
                    nRecordFldCount < FieldCount;
                    nRecordFldCount++)
                {
                    Tag = (MarcTextBox)m_MarcTagArray.Item(nRecordFldCount);
                    IndOne = (MarcTextBox)m_Indicator1Array.Item(nRecordFldCount);
                    IndTwo = (MarcTextBox)m_Indicator2Array.Item(nRecordFldCount);
                    FieldText = (MarcTextBox)m_MarcTextArray.Item(nRecordFldCount);

                    // A row is picked when any of its four boxes is selected or has a non-empty
                    // selection, or when it is the current variable field; with nothing selected,
                    // only the current row is processed.
                    if ((Tag != null)
                     && (IndOne != null)
                     && (IndTwo != null)
                     && (FieldText != null)
                     && ((true == Tag.Selected)
                        || (Tag.SelectionLength > 0)
                        || (true == IndOne.Selected)
                        || (IndOne.SelectionLength > 0)
                        || (true == IndTwo.Selected)
                        || (IndTwo.SelectionLength > 0)
                        || (true == FieldText.Selected)
                        || (FieldText.SelectionLength > 0)
                        || (nRecordFldCount == CurrentVarField)))
                    {
                        sFullFieldName = string.Format(m_cSHORT_FIELD_FORMAT,
                                Tag.MarcText,
                                IndOne.MarcText,
                                IndTwo.MarcText,
                                FieldText.Text);

                        bool bTransliterateField = true;

                        // The scan does not stop at the first in-range character, so the link
                        // check below can run once for each such character; repeat runs only write
                        // NON_LINKED_FIELD to the same two tags again.
                        for (int nCharCount = 0; nCharCount < sFullFieldName.Length; nCharCount++)
                        {
                            // A field that already holds Arabic script is not transliterated
                            if ((sFullFieldName[nCharCount] >= nUnicodeLow)
                             && (sFullFieldName[nCharCount] <= nUnicodeHigh))
                            {
                                bTransliterateField = false;

                                // A vernacular row linked to the row below is unlinked only when
                                // both rows have the same tag text and LinkID; this counts as a
                                // change even though no row is inserted for it.
                                if (IsFieldLinkedBelow(nRecordFldCount))
                                {
                                    MarcTextBox EndingTag = (MarcTextBox)m_MarcTagArray.Item(nRecordFldCount);
                                    MarcTextBox StartingTag = (MarcTextBox)m_MarcTagArray.Item(nRecordFldCount + 1);

                                    if ((EndingTag != null)
                                    && (StartingTag != null)
                                    && EndingTag.Text == StartingTag.Text
                                    && EndingTag.LinkID == StartingTag.LinkID)
                                    {
                                        EndingTag.LinkID = NON_LINKED_FIELD;
                                        StartingTag.LinkID = NON_LINKED_FIELD;
                                        bTransliterationDone = true;
                                    }
                                }
                            }
                        }

                        if (bTransliterateField)
                        {
                            // A linked row that still needs transliteration has UnlinkFields
                            // called before it is queued.
                            if (IsFieldLinkedBelow(nRecordFldCount)
                            || (IsFieldLinkedAbove(nRecordFldCount)))
                            {
                                UnlinkFields();
                            }

                            anFieldIndex[(scTransliterationSF.Count)] = nRecordFldCount;
                            scTransliterationSF.Add(sFullFieldName);
                        }
                    }
                }
                if (scTransliterationSF.Count > 0)
                {
                    int nOffset = 0;
                    string sTransliteratedString = "";
                    for (int nArraySearch = 0; nArraySearch < scTransliterationSF.Count; nArraySearch++)
                    {
                        sFullFieldName = scTransliterationSF[nArraySearch];
                        if (sFullFieldName != null)
                        {
                            try
                            {
                                string sUnicodeToALA = Utility.UnicodeToALAFont(sFullFieldName, true);
                                sFullFieldName = "";
                                string sTransliterationInput = sUnicodeToALA;
                                // On the local debug path the call is chosen by eType here, so
                                // only one of the two local routines runs.
                                if (m_bEnableLocalTranliterationDLLDebugOnly)
                                {
                                    System.Text.StringBuilder sbOutput = new StringBuilder(9999);
                                    if (eType == TransliterationType.Arabic)
                                    {
                                        TransliterateText(sbOutput, sTransliterationInput);
                                        sTransliteratedString = sbOutput.ToString();
                                    }
                                    if ( eType == TransliterationType.Persian )
                                    {
                                        TransliteratePersianText(sbOutput, sTransliterationInput);
                                        sTransliteratedString = sbOutput.ToString();
                                    }
                                    sbOutput = null;
                                }
                                else
                                {
                                    sTransliteratedString = m_ArabicTransliterater.TransliterateArabic(
                                        sTransliterationInput,
                                        (int)eType,
                                        true);
                                }

                                sUnicodeToALA = "";
                                for (int nCharCount = 0; nCharCount < sTransliteratedString.Length; nCharCount++)
                                {
                                    if (sTransliteratedString[nCharCount] == (char)223)
                                    {
                                        sUnicodeToALA += "ǂ";
                                    }
                                    else
                                    {
                                        sUnicodeToALA += sTransliteratedString[nCharCount].ToString();
                                    }
                                }

                                if ((sUnicodeToALA != null)
                                 && (sUnicodeToALA.Length >= 3))
                                {
                                    if (((sUnicodeToALA.Substring(0, 3)) == "245")
                                     && (sUnicodeToALA.Substring(4, 1) != "0"))
                                    {
                                        sUnicodeToALA = sUnicodeToALA.Remove(4, 1);
                                        sUnicodeToALA = sUnicodeToALA.Insert(4, "2");
                                    }

                                    // The 1 placed in front here, versus 2 in
                                    // AutoTransliterateFields, is the only difference in the
                                    // inserted text between the two routines.
                                    string sRomanTag = "1";
                                    sRomanTag += sUnicodeToALA;
                                    // Inserting shifts every later field by one; nOffset makes up
                                    // for the rows already inserted earlier in this loop, and
                                    // grows only once a row is in.
                                    InsertFieldInternal( anFieldIndex[nArraySearch] + nOffset, 
                                                        false,
                                                        sRomanTag, 
                                                        false, 
                                                        NON_LINKED_FIELD);
                                    CurrentVarField = anFieldIndex[nArraySearch] + nOffset;
                                    nOffset++;
                                    SetActiveItem(MarcColumn.Tag, CurrentVarField, 0, false);
                                    // Linking is optional here and uses LinkFields(false), whereas
                                    // the automatic routine always calls LinkFields(true).
                                    if (bLinkFields)
                                    {
                                        LinkFields(false);
                                    }
                                    SetReadingOrder(m_bRightToLeftReading);

                                    bTransliterationDone = true;
                                }
                            }
                            catch (Exception e)
                            {
                                ProcessException(e, "sysTransliterateArabicFields");
                            }
                        }
                    }
                }
            }

            if (bTransliterationDone)
            {
                this.ModifiedInternal = true;
                ResizeControls();
                PaintHighLight();
            }

            return bTransliterationDone;
        }

        public void SetActiveFieldReadingOrder(bool bRTL)
        {
            // If Item yields no box for CurrentField nothing changes; otherwise the whole form is
            // refreshed so the field is redrawn.
            MarcTextBox RichTextBox = (MarcTextBox)m_MarcTextArray.Item(CurrentField);
            if (RichTextBox != null)
            {
                if (bRTL)
                {
                    RichTextBox.RightToLeft = RightToLeft.Yes;
                }
                else
                {
                    RichTextBox.RightToLeft = RightToLeft.No;
                }
                this.Refresh();
            }
        }

        public bool CanFieldUseRightToLeftReadingOrder()
        {
            bool bRightToLeftReadingOrder = false;
            MarcTextBox RichTextBox = (MarcTextBox)m_MarcTextArray.Item(CurrentField);
            // Decides from the field's content, through the scripts found in its text, rather than
            // from the box's current RightToLeft setting, which CheckActiveFieldRightToLeft
            // reports.
            if ((RichTextBox != null)
            && (Utility.DisplayRightToLeft(Utility.GetScripts(RichTextBox.Text, true)) == true))
            {
                bRightToLeftReadingOrder = true;
            }
            return bRightToLeftReadingOrder;
        }

        public void SetReadingOrder(bool bRight)
        {
            // The one-argument form always overrides, so it reapplies the order to every field
            // even after the first call.
            SetReadingOrder(bRight, true);
        }

        public void SetReadingOrder(bool bRight, bool bOverrideInitFlag)
        {
            m_bRightToLeftReading = bRight;
            // ChangeEvent is false while field text is rewritten and is set back to true
            // afterwards, so the loop's Text assignments happen with it off.
            ChangeEvent = false;

            // Without the override, only the first call rewrites fields. Storing the direction,
            // resetting ChangeEvent, refreshing headings and setting m_bInitialRTLSet happen on
            // every call.
            if (m_bInitialRTLSet == false || bOverrideInitFlag == true)
            {
                for (int nRecordFldCount = 0; nRecordFldCount < m_MarcTextArray.Count; nRecordFldCount++)
                {
                    MarcTextBox RichTextBox = (MarcTextBox)m_MarcTextArray.Item(nRecordFldCount);
                    if (RichTextBox != null)
                    {
                        RichTextBox.LanguageOption = RichTextBoxLanguageOptions.UIFonts;
                        // Direction codes are stripped first and the text is always written back,
                        // so every box loses its existing codes; only right-to-left script in
                        // right-to-left mode gets them added again through SetRTLFieldText.
                        string sField = Utility.RemoveDirectionCodes(RichTextBox.Text);
                        if (Utility.DisplayRightToLeft(Utility.GetScripts(sField, true)) == true)
                        {
                            if (true == bRight)
                            {
                                RichTextBox.RightToLeft = RightToLeft.Yes;
                                sField = Utility.SetRTLFieldText(sField);
                            }
                            else
                            {
                                RichTextBox.RightToLeft = RightToLeft.No;
                            }

                        }
                        else
                        {
                            RichTextBox.RightToLeft = RightToLeft.No;
                        }
                        RichTextBox.Text = sField;
                    }
                }
            }
            ChangeEvent = true;
            RefreshHeadings();
            m_bInitialRTLSet = true;
        }

        public bool CanRecordUseRightToLeftReadingOrder()
        {
            bool bRightToLeftReadingOrder = false;
            // Stops at the first field whose scripts display right to left; a record with no text
            // boxes returns false.
            for (int nRecordFldCount = 0; nRecordFldCount < m_MarcTextArray.Count && (false == bRightToLeftReadingOrder); nRecordFldCount++)
            {
                MarcTextBox RichTextBox = (MarcTextBox)m_MarcTextArray.Item(nRecordFldCount);
                if ((RichTextBox != null)
                && (Utility.DisplayRightToLeft(Utility.GetScripts(RichTextBox.Text, true))) == true)
                {
                    bRightToLeftReadingOrder = true;
                }
            }
            return bRightToLeftReadingOrder;
        }

        // Guided entry is available when the active field is 006, 541 or 583
        public bool CanUseEditWithGuidedEntry()
        {
            bool bResult = false;

            // Read-only editors, non-bibliographic records and authority media types never offer
            // guided entry, whatever the field.
            if ((!m_bReadOnlyEditor)
            && (IsValidArrays)
            && (m_RecordClassType == Utility.RecordClassType.eBibClass)
            && (m_RecordMediaType != Utility.RecordMediaType.NameAuthority)
            && (m_RecordMediaType != Utility.RecordMediaType.SubjectAuthority))
            {

                // Test to see if the Current Variable field is one that is supported
                MarcTextBox FieldTag = (MarcTextBox)m_MarcTagArray.Item(CurrentField);
                if (FieldTag != null)
                {
                    if ((FieldTag.Text == "006")
                    || (FieldTag.Text == "541")
                    || (FieldTag.Text == "583"))
                    {
                        bResult = true;
                    }
                }
            }

            return bResult;
        }

        public bool CheckActiveFieldRightToLeft()
        {
            bool bRTL = false;
            MarcTextBox RichTextBox = (MarcTextBox)m_MarcTextArray.Item(CurrentField);
            if (RichTextBox != null)
            {
                // Reports the box's current setting, not whether its text contains right-to-left
                // script.
                bRTL = RichTextBox.RightToLeft == RightToLeft.Yes;
            }

            return bRTL;
        }

        /// <summary>
        /// The parameter named m_bClearMemoryOnClose hides the field of the same name, so the
        /// assignment below names the field through this; the close handlers then see it set.
        /// </summary>
        public void Close(bool m_bClearMemoryOnClose, bool bDisplayMessages, bool bSessionTimedOut)
        {
            this.m_bClearMemoryOnClose = true;
            // m_bDisplayMessages is forced back to true once base.Close returns, so the caller's
            // choice applies only during this close, while m_bSessionTimedOut keeps the value
            // passed in.
            m_bDisplayMessages = bDisplayMessages;
            m_bSessionTimedOut = bSessionTimedOut;

            base.Close();

            m_bDisplayMessages = true;

        }

        private Control GetFixedFocusedControl()
        {
            Control ActiveControl = null;
            bool bFoundFocus = false;
            // Checks only the direct children of FixedPanel and returns the first focused one, or
            // null; a focused control nested deeper is not found.
            for (int nControlCount = 0;
                nControlCount < this.FixedPanel.Controls.Count
                && false == bFoundFocus;
                 nControlCount++)
            {
                Control TestControl = this.FixedPanel.Controls[nControlCount];
                if ((TestControl != null) && (TestControl.Focused))
                {
                    bFoundFocus = true;
                    ActiveControl = TestControl;
                }
            }
            return ActiveControl;
        }

        public int GetFocusIndex()
        {
            int nFocusIndex = -1;

            ModMarcBox ModMarkBox;
            MarcTextBox Tag, IndOne, IndTwo, FieldText;
            // Returns the first row whose tag, either indicator or text box has focus, or -1 when
            // there is none; a row missing any of its four boxes is passed over.
            for (int nFieldCountIndex = 0; nFieldCountIndex < FieldCount && -1 == nFocusIndex; nFieldCountIndex++)
            {
                ModMarkBox = (ModMarcBox)m_ModIndicatorArray.Item(nFieldCountIndex);

                Tag = (MarcTextBox)m_MarcTagArray.Item(nFieldCountIndex);
                IndOne = (MarcTextBox)m_Indicator1Array.Item(nFieldCountIndex);
                IndTwo = (MarcTextBox)m_Indicator2Array.Item(nFieldCountIndex);
                FieldText = (MarcTextBox)m_MarcTextArray.Item(nFieldCountIndex);

                if ((Tag != null) && (IndOne != null) && (IndTwo != null) && (FieldText != null))
                {
                    if (Tag.Focused || IndOne.Focused || IndTwo.Focused || FieldText.Focused)
                    {
                        nFocusIndex = nFieldCountIndex;
                    }
                }
            }

            return nFocusIndex;
        }


        public void SetActiveControlCaretPoistion(int nCaret)
        {
            // Does nothing when no control is active.
            MarcTextBox Active = GetActiveControl();
            if (null != Active)
            {
                Active.SelectionStart = nCaret;
            }
        }

        public HeadingList GetActiveHeadingsList()
        {
            HeadingList list = null;
            int row = GetActiveRow();
            // Rows outside the range return null.
            if (row >= 0 && row < FieldCount)
            {
                MarcTextBox tb = (MarcTextBox)m_MarcTextArray.Item(row);
                if (null != tb)
                {
                    list = tb.GetHeadingList();
                }
            }
            return list;
        }

        /// <summary>
        /// Returns null unless the active row is in range and its text box is a controlled heading;
        /// nLinkIndex is passed to GetLinkText unchanged.
        /// </summary>
        public string GetActiveControlledHeadingLink(int nLinkIndex)
        {
            int row = GetActiveRow();
            string sLinkText = null;
            if (row >= 0 && row < FieldCount)
            {
                MarcTextBox tb = (MarcTextBox)m_MarcTextArray.Item(row);
                if (null != tb && tb.ControlledHeading == true)
                {
                    sLinkText = tb.GetLinkText(nLinkIndex);
                }
            }
            return sLinkText;
        }

        // This method forces a "Insert" or "Overtype" mode to a variable or fixed field
        public void SetInsertMode(bool bInsert)
        {
            // Only the first of the four variable-field column arrays that reports ActiveArray is
            // used, and CurrentVarField must lie within that array's count; with a fixed or
            // constant field active, none applies and nothing happens.
            MarcTextBox Active = null;

            if (m_MarcTagArray.ActiveArray )
            {
                if (CurrentVarField >= 0 && CurrentVarField < m_MarcTagArray.Count)
                {
                    Active = (MarcTextBox)m_MarcTagArray.Item(CurrentVarField);
                }
            }
            else if (m_Indicator1Array.ActiveArray )
            {
                if (CurrentVarField >= 0 && CurrentVarField < m_Indicator1Array.Count)
                {
                    Active = (MarcTextBox)m_Indicator1Array.Item(CurrentVarField);
                }
            }
            else if (m_Indicator2Array.ActiveArray )
            {
                if (CurrentVarField >= 0 && CurrentVarField < m_Indicator2Array.Count)
                {
                    Active = (MarcTextBox)m_Indicator2Array.Item(CurrentVarField);
                }
            }
            else if (m_MarcTextArray.ActiveArray )
            {
                if (CurrentVarField >= 0 && CurrentVarField < m_MarcTextArray.Count)
                {
                    Active = (MarcTextBox)m_MarcTextArray.Item(CurrentVarField);
                }
            }

            if (Active != null)
            {
                // When the mode already matches nothing fires; otherwise
                // FireInsertKeyEventIgnore(false) is called before the change and
                // FireInsertKeyEventBroadcast after it.
                if (Active.InsertMode != bInsert)
                {
                    FireInsertKeyEventIgnore(false);
                    Active.InsertMode = bInsert;
                    FireInsertKeyEventBroadcast();
                }
            }
        }

        public void HideVELTARIXField(bool bHide)
        {
            // Element 0 of the constant label array and of the constant edit array are shown or
            // hidden together; a null element is skipped on its own.
            LinkLabel Link = (LinkLabel)m_ConstLabelArray.Item(0);
            if (Link != null)
            {
                if (bHide == true)
                {
                    Link.Hide();
                }
                else
                {
                    Link.Show();
                }
            }
            MarcTextBox MarcText = (MarcTextBox)m_ConstEditArray.Item(0);
            if (MarcText != null)
            {
                if (bHide == true)
                {
                    MarcText.Hide();
                }
                else
                {
                    MarcText.Show();
                }
            }
        }

        /// <summary>
        /// This hides/shows the replace date.  It is coded here to handle any language
        /// that is used.
        /// </summary>
        /// <param name="bHide">True to hide the field</param>
        public bool HideReplaceDateField(bool bHide)
        {
            bool bFound = false;
            // Without m_CI nothing is searched and false is returned.
            if (null != m_CI)
            {
                string sReplaced = GetSystemString("sysReplaced");
                bool bFoundReplaced = false;
                for (int nFieldSearch = 0;
                    nFieldSearch < m_FixedLabelArray.Count
                    && false == bFoundReplaced;
                    nFieldSearch++)
                {
                    Label FixedLabel = (Label)m_FixedLabelArray.Item(nFieldSearch);
                    // The label text is compared case-insensitively with the localized sysReplaced
                    // string, so the field is found in any interface language; the search stops at
                    // the first match.
                    if (null != FixedLabel && String.Compare(FixedLabel.Text, sReplaced, true) == 0)
                    {
                        // bFound is true once the label matches, even if GetFixedArrayEdit returns
                        // null and nothing is hidden.
                        bFound = bFoundReplaced = true;
                        MarcTextBox FixedEdit = GetFixedArrayEdit(nFieldSearch);
                        if (null != FixedEdit)
                        {
                            if (bHide)
                            {
                                FixedLabel.Hide();
                                FixedEdit.Hide();
                            }
                            else
                            {
                                FixedLabel.Show();
                                FixedEdit.Show();
                            }
                        }
                    }
                }
            }
            return bFound;
        }

        // This is meant for Naming a control for a name person
        // This does not display the Link Strings as the Naming Control does for subject headings
        public void SetConstantDataName( string sName )
        {
            LinkLabel Link = (LinkLabel)m_ConstLabelArray.Item(0);

            if (Link != null)
            {
                // The label gets the localized sysName text with no underline, and Links.Clear
                // removes its link areas, so it displays as plain text while still being a
                // LinkLabel.
                string sLabel = GetSystemString("sysName");
                Link.Text = sLabel;
                Link.LinkBehavior = LinkBehavior.NeverUnderline;

                // Name and subject authority records use the authority text color; all others use
                // the bibliographic color.
                if ((m_RecordMediaType == Utility.RecordMediaType.NameAuthority)
                    ||
                    (m_RecordMediaType == Utility.RecordMediaType.SubjectAuthority))
                {
                    Link.LinkColor = m_clrAuthText;
                }
                else
                {
                    Link.LinkColor = m_clrBibText;
                }
                Link.Links.Clear();
            }
            MarcTextBox MarcText = (MarcTextBox)m_ConstEditArray.Item(0);
            if (MarcText != null)
            {
                // The name is written directly into the first constant edit box.
                MarcText.Text = sName;
            }
        }

        /// <summary>
        /// Property: InsertMode
        /// </summary>
        /// 
        public bool InsertMode
        {
            // This flag is separate from the per-box InsertMode that SetInsertMode changes.
            get { return m_bInsertMode; }
            set { m_bInsertMode = value; }
        }

        /// <summary>
        /// MinimumShowLines - min number of control fields to render.
        /// </summary>
        public int MinimumShowLines
        {
            get { return m_nMinimumShowLines; }
            set
            {
                // Clamped to the range 4 through m_cn_MAX_SHOW_LINES: 2 becomes 4, and any value
                // above the maximum becomes the maximum; the upper check runs last, so it wins if
                // the maximum is below 4.
                m_nMinimumShowLines = value;
                if (m_nMinimumShowLines < 4)
                {
                    m_nMinimumShowLines = 4;
                }
                if (m_nMinimumShowLines > m_cn_MAX_SHOW_LINES)
                {
                    m_nMinimumShowLines = m_cn_MAX_SHOW_LINES;
                }
            }
        }

        public void DeleteKey()
        {
            // Passes the key to the active box; with none active the key is ignored.
            MarcTextBox Active = GetActiveControl();
            if (Active != null)
            {
                Active.DeleteKey();
            }
        }

        public void Backspace()
        {
            MarcTextBox Active = GetActiveControl();
            if (Active != null)
            {
                Active.BackSpace();
            }
        }



        /// <summary>
        /// Method: ContainsControllableField()
        /// </summary>
        /// <returns>true if this editor has at least 1 field which can be modified</returns>
        public bool ContainsControllableField(string[] asCtrlTags)
        {
            bool bResult = false;

            if (IsValidArrays)
            {
                // Stops at the first row whose tag-and-indicator key matches asCtrlTags; rows
                // linked to the row below are skipped.
                for (int nCountField = 0;
                     ((nCountField < FieldCount) && (false == bResult));
                     nCountField++)
                {
                    // This check does not depend on the row, so with a fixed or constant field
                    // active every iteration is skipped and the result is false.
                    if ((!m_FixedEditArray.ActiveArray)
                    && (!m_ConstEditArray.ActiveArray))
                    {
                        MarcTextBox Tag = (MarcTextBox)m_MarcTagArray.Item(nCountField);
                        MarcTextBox Ind1 = (MarcTextBox)m_Indicator1Array.Item(nCountField);
                        MarcTextBox Ind2 = (MarcTextBox)m_Indicator2Array.Item(nCountField);

                        if (!IsFieldLinkedBelow(nCountField)
                        && (Tag != null)
                        && (Ind1 != null)
                        && (Ind2 != null))
                        {
                            // Builds the key as tag, hyphen, first indicator, hyphen, second
                            // indicator, for example 650- -0, which puts the indicators at
                            // positions 4 and 6 for FieldTagControlledHeadingsTest.
                            string sFieldTag = Tag.MarcText + "-" + Ind1.MarcText + "-" + Ind2.MarcText;
                            bResult = FieldTagControlledHeadingsTest(asCtrlTags, sFieldTag);
                        }
                    }
                }

            }

            return bResult;
        }

        /// <summary>
        /// Method: FieldTagControlledHeadingsTest(string sTag)
        /// </summary>
        /// <param name="sTag">field to test</param>
        /// <returns>true if this field can use Controlled headings</returns>
        bool FieldTagControlledHeadingsTest(string[] asCtrlTags, string sTag)
        {
            bool bResult = false;

            // Check Against List of Tags that can be controlled
            bool bTag = false;
            bool bI1 = false;
            bool bI2 = false;

            // Each pattern must follow the same layout and have at least seven characters. The
            // first three characters must match exactly, and positions 4 and 6 match either the
            // same character or an uppercase X; for example 650-X-0 accepts 650- -0 and 650-1-0
            // but not 650- -7. The loop stops at the first matching pattern.
            for (int nCount = 0; nCount < asCtrlTags.GetLength(0) && (false == bResult); nCount++)
            {
                bTag = (String.Compare(asCtrlTags[nCount], 0, sTag, 0, 3) == 0);
                bI1 = (String.Compare(asCtrlTags[nCount], 4, sTag, 4, 1) == 0 || asCtrlTags[nCount][4] == 'X');
                bI2 = (String.Compare(asCtrlTags[nCount], 6, sTag, 6, 1) == 0 || asCtrlTags[nCount][6] == 'X');

                if (bTag && bI1 && bI2)
                {
                    bResult = true;
                }
            }

            return bResult;
        }

        public bool ActiveIsControllableField(string[] asCtrlTags)
        {
            bool bResult = false;

            // Applies the same test as ContainsControllableField, but only to m_nCurrentVarField;
            // a row linked to the one below never qualifies.
            if (IsValidArrays
            && !m_FixedEditArray.ActiveArray
            && !m_ConstEditArray.ActiveArray)
            {
                MarcTextBox Tag = (MarcTextBox)m_MarcTagArray.Item(m_nCurrentVarField);
                MarcTextBox Ind1 = (MarcTextBox)m_Indicator1Array.Item(m_nCurrentVarField);
                MarcTextBox Ind2 = (MarcTextBox)m_Indicator2Array.Item(m_nCurrentVarField);

                if (!IsFieldLinkedBelow(m_nCurrentVarField)
                && (Tag != null)
                && (Ind1 != null)
                && (Ind2 != null))
                {
                    string sFieldTag = Tag.MarcText + "-" + Ind1.MarcText + "-" + Ind2.MarcText;
                    bResult = FieldTagControlledHeadingsTest(asCtrlTags, sFieldTag);
                }
            }

            return bResult;
        }

        /// <summary>
        /// Property: ActiveFieldTag
        /// </summary>
        /// <returns>tag of the active field, fixed or var</returns>
        public string ActiveFieldTag
        {
            get
            {
                string sTag = null;

                // In the fixed area the tag comes from GetLabelForFieldIndex; in the constant area
                // only element 0 yields one, its link label text; otherwise the variable field's
                // tag MarcText is used.
                if (m_FixedEditArray.ActiveArray)
                {
                    sTag = GetLabelForFieldIndex(CurrentFixField);
                }
                else if (m_ConstEditArray.ActiveArray)
                {
                    if (m_nCurrentConstField == 0)
                    {
                        LinkLabel Link = (LinkLabel)m_ConstLabelArray.Item(m_nCurrentConstField);
                        if (Link != null)
                        {
                            sTag = Link.Text;
                        }
                    }
                }
                else
                {

                    MarcTextBox FieldTag = (MarcTextBox)m_MarcTagArray.Item(m_nCurrentVarField);
                    if (FieldTag != null)
                    {
                        sTag = FieldTag.MarcText;
                    }
                }

                // Get rid of Spaces

                string sCleanTag = "";
                // Spaces and slashes are removed, and a null tag becomes an empty string rather
                // than null; for example ab c/d becomes abcd.
                for (int nSpace = 0; null != sTag && nSpace < sTag.Length; nSpace++)
                {
                    if (sTag[nSpace] != ' ' && sTag[nSpace] != '/')
                    {
                        sCleanTag += sTag[nSpace];
                    }
                }

                sTag = sCleanTag;

                // After cleaning, the exact text Subdivtp is replaced with the localized
                // sysLinkTextSubsubdivtp string.
                if (sTag == "Subdivtp")
                {
                    sTag = GetSystemString("sysLinkTextSubsubdivtp");
                }

                return sTag;
            }
        }
    }
}
