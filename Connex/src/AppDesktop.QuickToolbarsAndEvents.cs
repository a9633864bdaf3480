/*
 * Runs the desktop form's quick toolbars and the events raised by its record windows. The CJK
 * entry bar turns an input code into candidate characters and inserts the one picked at the caret
 * of the active record editor. The quick-search bar inserts button text into its query box at a
 * remembered position. The text-string and user-tool split buttons are rebuilt from stored strings
 * and tool slots, with shortcut text taken from keymaps and menus. Development service URLs flow
 * from the profile into options, then into the web links profile and the remoting manager. The
 * handlers from OnLabelSaveSettingsHandler down each catch exceptions and show them in a message
 * box so none escape the event.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Text;
using System.Runtime;
using System.Windows;
using System.Resources;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Management;
using System.Windows.Forms;

using DataLib;
using OptionsLib;
using UtilityLib;
using MacroEventLib;
using KeymapsLib;
using CatRecordLib;
using Remoting;
using Z3950SearchLib;


namespace Connex
{
    internal partial class AppDesktop : Form
    {

        /// <summary>
        /// Entering, typing, clicking, editing and picking from the code combo all go to
        /// SetCJKEntryInsertionPoint, so the remembered insertion point follows every way the user
        /// can move within the box.
        /// </summary>
        private void CJKInputCombo_Enter(object sender, EventArgs e)
        {
            SetCJKEntryInsertionPoint(sender, e);
        }
        private void CJKInputCombo_KeyUp(object sender, KeyEventArgs e)
        {
            SetCJKEntryInsertionPoint(sender, e);
        }
        private void CJKInputCombo_Click(object sender, EventArgs e)
        {
            SetCJKEntryInsertionPoint(sender, e);
        }
        private void CJKInputCombo_TextChanged(object sender, EventArgs e)
        {
            SetCJKEntryInsertionPoint(sender, e);
        }
        private void CJKInputCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetCJKEntryInsertionPoint(sender, e);
        }
        /// <summary>
        /// Key handler for the code box; the insertion point is refreshed first, so it is current
        /// even when the key is Enter and a search starts.
        /// </summary>
        private void CJKInputCode_KeyDown(object sender, KeyEventArgs e)
        {
            SetCJKEntryInsertionPoint(sender, e);

            // Enter key from input code textbox launches search
            if (e.KeyCode == Keys.Enter)
            {
                // Marking Enter as handled stops the default key processing. The search runs on
                // the upper-cased text of the code box (Mono's sender is the inner combo control).
                e.Handled = true;
                LaunchCJKEntrySearch(CJKInputCombo.Text.ToUpper(m_ci));
            }
        }
        /// <summary>
        /// Click handler for each candidate button built by LaunchCJKEntrySearch. The character to
        /// insert is the last character of the button text, so for a button labelled "7 X" the
        /// inserted character is X. If there is no record manager, active record, editor or active
        /// editor control, the click does nothing.
        /// </summary>
        private void CJKInputCodeClick(object sender, EventArgs e)
        {
            // For a ToolStripItem sender, ToString returns its Text when that text is not empty.
            String sChAndIndex = sender.ToString();
            string sResultsIn_Char = m_MessageResourceMgr.GetString("CJKEntryBarResults", m_ci);

            // An empty text, or text equal to the "CJKEntryBarResults" resource string, carries no
            // candidate, so nothing is inserted.
            if (sChAndIndex.Length == 0 || sChAndIndex == sResultsIn_Char)
                return;

            char ch = sChAndIndex[sChAndIndex.Length - 1];
            if (m_RecordManager != null)
            {
                CatRecord activeRecord = m_RecordManager.GetActiveRecord();
                if (activeRecord != null)
                {
                    if (activeRecord.editor != null)
                    {
                        MarcTextBoxBase marcTextBox = activeRecord.GetEditorActiveControl();
                        if (marcTextBox != null)
                        {
                            // The caret position is clamped to 0..Text.Length before inserting;
                            // with a 10-character field and SelectionStart 12, the character goes
                            // in at 10.
                            int nInsertPoint = marcTextBox.SelectionStart;
                            if (nInsertPoint < 0)
                            {
                                nInsertPoint = 0;
                            }
                            else if (nInsertPoint > marcTextBox.Text.Length)
                            {
                                nInsertPoint = marcTextBox.Text.Length;
                            }
                            marcTextBox.InsertChar(nInsertPoint, ch, 0);
                            // The caret moves to just after the inserted character, so repeated
                            // picks type one after another.
                            nInsertPoint += 1;
                            activeRecord.SetEditorCaretPoistion(nInsertPoint);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the characters for an input code and loads them into ResultsSplitButton. Null
        /// or empty input does nothing. If the lookup returns no characters, the earlier results
        /// and button text stay as they were. Input is upper-cased here, so callers that pass raw
        /// text, such as CJKEntrySearchButton_Click, get the same lookup as the Enter-key path.
        /// </summary>
        internal void LaunchCJKEntrySearch(string sIn)
        {  // CJK launch  main
            if (sIn != null && sIn != "")
            {
                // 9999 is only the initial capacity; the builder still grows if GetCharacters
                // appends more.
                StringBuilder sbCharacters = new StringBuilder(9999);
                GetCharacters(sbCharacters, sIn.ToUpper(m_ci));

                if (sbCharacters.Length > 0)
                {
                    // The result string is kept in m_sCJKEntryResultChars; its first character
                    // becomes the split button's face text.
                    m_sCJKEntryResultChars = sbCharacters.ToString();
                    ResultsSplitButton.DropDownItems.Clear();
                    ResultsSplitButton.Text = m_sCJKEntryResultChars[0].ToString();
                    // The button text just changed size, so the strip is resized to its preferred
                    // width.
                    CJKEntryToolStrip.Width = CJKEntryToolStrip.PreferredSize.Width; // as in CJKEntryInputMethod_Click

                    char ch;
                    ToolStripButton menuItem;  
                    // With a single candidate the drop-down is left empty, since the old items
                    // were cleared above and the face already shows that character.
                    if (m_sCJKEntryResultChars.Length <= 1)
                    {
                        return;
                    }
                    
                    for (int i = 0; i < m_sCJKEntryResultChars.Length; i++)
                    {
                        ch = m_sCJKEntryResultChars[i];
                        // Each item is labelled with its index, a space, then the character;
                        // CJKInputCodeClick relies on the character being last.
                        menuItem = new ToolStripButton(i.ToString() + " " + ch.ToString());
                        menuItem.Click += new EventHandler(CJKInputCodeClick);
                        // A separator goes before every item whose index is a positive multiple of
                        // m_nNumCulturesSupported; if that value were 10, 25 candidates would be
                        // split before items 10 and 20.
                        if ((i > 0) && (i % m_nNumCulturesSupported == 0))
                        {
                            ResultsSplitButton.DropDownItems.Add(new ToolStripSeparator());
                        }
                        ResultsSplitButton.DropDownItems.Add(menuItem);
                    }
                }
            }
        }


        /// <summary>
        /// Sets the input-method button's face to the chosen item's text and checks the matching
        /// one of the five input-method items, clearing the other four. If the text matches none of
        /// them, the check marks are left unchanged.
        /// </summary>
        private void CJKEntryInputMethod_Click(object sender, EventArgs e)
        {  // Check drop-down menu items, update InputMethodDropButton text
            InputMethodDropButton.Text = sender.ToString();
            CJKEntryToolStrip.Width = CJKEntryToolStrip.PreferredSize.Width; // Mono: a ToolStripPanel keeps the strip's width when an item changes size
            if (InputMethodDropButton.Text == tsangChienTCToolStripMenuItem.Text)
            {
                tsangChienTCToolStripMenuItem.Checked = true;
                wadeGilesWGToolStripMenuItem.Checked = false;
                pinyinPYToolStripMenuItem.Checked = false;
                modifiedHepburnHPToolStripMenuItem.Checked = false;
                mcCuneReischauerMRToolStripMenuItem.Checked = false;
            }
            else if (InputMethodDropButton.Text == wadeGilesWGToolStripMenuItem.Text)
            {
                tsangChienTCToolStripMenuItem.Checked = false;
                wadeGilesWGToolStripMenuItem.Checked = true;
                pinyinPYToolStripMenuItem.Checked = false;
                modifiedHepburnHPToolStripMenuItem.Checked = false;
                mcCuneReischauerMRToolStripMenuItem.Checked = false;
            }
            else if (InputMethodDropButton.Text == pinyinPYToolStripMenuItem.Text)
            {
                tsangChienTCToolStripMenuItem.Checked = false;
                wadeGilesWGToolStripMenuItem.Checked = false;
                pinyinPYToolStripMenuItem.Checked = true;
                modifiedHepburnHPToolStripMenuItem.Checked = false;
                mcCuneReischauerMRToolStripMenuItem.Checked = false;
            }
            else if (InputMethodDropButton.Text == modifiedHepburnHPToolStripMenuItem.Text)
            {
                tsangChienTCToolStripMenuItem.Checked = false;
                wadeGilesWGToolStripMenuItem.Checked = false;
                pinyinPYToolStripMenuItem.Checked = false;
                modifiedHepburnHPToolStripMenuItem.Checked = true;
                mcCuneReischauerMRToolStripMenuItem.Checked = false;
            }
            else if (InputMethodDropButton.Text == mcCuneReischauerMRToolStripMenuItem.Text)
            {
                tsangChienTCToolStripMenuItem.Checked = false;
                wadeGilesWGToolStripMenuItem.Checked = false;
                pinyinPYToolStripMenuItem.Checked = false;
                modifiedHepburnHPToolStripMenuItem.Checked = false;
                mcCuneReischauerMRToolStripMenuItem.Checked = true;
            }
        }
        /// <summary>
        /// Button-driven search; an empty code box is ignored, and LaunchCJKEntrySearch does the
        /// upper-casing.
        /// </summary>
        private void CJKEntrySearchButton_Click(object sender, EventArgs e) // main search button click
        {
            if (CJKInputCombo.Text != "")
                LaunchCJKEntrySearch(CJKInputCombo.Text);
        }


        /// <summary>
        /// Inserts the clicked button's text into the quick-search query box at the position saved
        /// by SetWCQuickSearchInsertionPoint. The saved point is clamped to 0..Text.Length first,
        /// since the box text may have shrunk since it was saved. The caret and the saved point
        /// then move one position past the insertion point; with "abcdef", point 3 and "x", the box
        /// becomes "abcxdef" with the caret at 4.
        /// </summary>
        private void WCQuickSearchALASplitButtonClick(object sender, EventArgs e)
        {
            // ValidateInputInsertionPoint
            int nNewInsertPoint = Math.Min(m_nWCQuickSearchInsertionPoint, tsWCSearchQueryBox.Text.Length);
            nNewInsertPoint = Math.Max(nNewInsertPoint, 0);

            string s = ((ToolStripButton)sender).Text;

            tsWCSearchQueryBox.Text = tsWCSearchQueryBox.Text.Insert(nNewInsertPoint, s);
            // Focus is given back to the query box before setting the selection, so the caret
            // shows there after the button click.
            tsWCSearchQueryBox.Focus();
            tsWCSearchQueryBox.SelectionStart = nNewInsertPoint + 1;
            tsWCSearchQueryBox.SelectionLength = 0;
            m_nWCQuickSearchInsertionPoint = nNewInsertPoint + 1;
        }
        /// <summary>
        /// Saves the caret position of the query combo; the sender must be a ToolStripComboBox or
        /// the cast throws.
        /// </summary>
        private void SetWCQuickSearchInsertionPoint(object sender, EventArgs e)
        {
            m_nWCQuickSearchInsertionPoint = ((ToolStripComboBox)sender).SelectionStart;
        }


        /// <summary>
        /// Rebuilds the text-strings drop-down: a Manage item, a separator, then one item per
        /// stored string in sorted label order. Each item keeps its string in ToolTipText, and
        /// QTTextStringsClick applies the string from there, so the tooltip holds the data and is
        /// not only a hint. Every item uses the record font at the button's size.
        /// </summary>
        private void LoadQTTextStringsSplitButton()
        {
            QTTextStringsSplitButton.DropDownItems.Clear();

            Font BtnFont = new Font(m_Options.RecFontName, QTTextStringsSplitButton.Font.Size);

            string sManage = m_MessageResourceMgr.GetString("Manage", m_ci);
            string sManageTT = m_MessageResourceMgr.GetString("ManageYourTextStrings", m_ci);

            ToolStripMenuItem item = new ToolStripMenuItem(sManage);
            item.Click += new EventHandler(QTTextStringsManageClick);
            item.Font = BtnFont;
            item.ToolTipText = sManageTT;
            QTTextStringsSplitButton.DropDownItems.Add(item);
            QTTextStringsSplitButton.DropDownItems.Add(new ToolStripSeparator());

            
            // A null table from TextStringsDlg.GetAllStrings leaves only the Manage item and
            // separator.
            Hashtable htStrings = TextStringsDlg.GetAllStrings(m_sTextStringsPath);
            if (htStrings != null)
            {
                IDictionaryEnumerator ide = htStrings.GetEnumerator();
                string sText = "";
                StringCollection sc = new StringCollection();

                List<string> keys = new List<string>();
                while (ide.MoveNext())
                {
                    keys.Add((string)ide.Key);
                }
                // The labels are copied out and sorted because a Hashtable enumerates in no fixed
                // order.
                keys.Sort();


                foreach (string sLabel in keys)
                {
                    if (htStrings.Contains(sLabel))
                    {
                        sText = (string)htStrings[sLabel];

                        item = new ToolStripMenuItem(sLabel);
                        item.Click += new EventHandler(QTTextStringsClick);
                        item.Font = BtnFont;
                        item.ToolTipText = sText;
                        item.ShowShortcutKeys = true;
                        // Only the first key mapping found for the "Text" label is shown as the
                        // shortcut; the collection is cleared after use because the same instance
                        // is passed for every label.
                        m_Keymaps.DefKeymap.FindMapping("Text", sLabel, ref sc);
                        if (sc != null && sc.Count > 0)
                        {
                            item.ShortcutKeyDisplayString = sc[0];
                            sc.Clear();
                        }
                        QTTextStringsSplitButton.DropDownItems.Add(item);
                    }
                }
                keys = null;
                htStrings = null;
            }
        }
        /// <summary>
        /// Applies the string kept in the clicked item's ToolTipText by
        /// LoadQTTextStringsSplitButton.
        /// </summary>
        private void QTTextStringsClick(object sender, EventArgs e)
        {
            ApplyTextString(((ToolStripMenuItem)sender).ToolTipText);
        }



        /// <summary>
        /// Rebuilds the user-tools drop-down: a Manage item, a separator, then one item per
        /// non-null slot in m_UserTools. Shortcut text and images are copied from the matching
        /// main-menu items in m_htMenus, so the drop-down shows the same keys and icons as the
        /// Tools menu.
        /// </summary>
        private void LoadQTUserToolsSplitButton()
        {
            QTUserToolsSplitButton.DropDownItems.Clear();

            Font BtnFont = new Font(m_Options.RecFontName, QTUserToolsSplitButton.Font.Size);

            string sKey = null;
            string sManage = m_MessageResourceMgr.GetString("Manage", m_ci);
            string sManageTT = m_MessageResourceMgr.GetString("ManageYourUserTools", m_ci);

            ToolStripMenuItem item = new ToolStripMenuItem(sManage);
            item.Click += new EventHandler(QTUserToolsManageClick);
            item.Font = BtnFont;
            item.ToolTipText = sManageTT;
            item.ImageScaling = ToolStripItemImageScaling.None;

            // Handle Manage item
            sKey = "ToolsUserToolsAssignMenu";
            // If the assign-tools menu is not in m_htMenus, the Manage item is added without a
            // shortcut or image.
            if (m_htMenus.Contains(sKey))
            {
                item.ShortcutKeyDisplayString = ((MenuProperties)m_htMenus[sKey]).m_menuItem.ShortcutKeyDisplayString;
                item.Image = ((MenuProperties)m_htMenus[sKey]).m_menuItem.Image;
            }
            QTUserToolsSplitButton.DropDownItems.Add(item);
            QTUserToolsSplitButton.DropDownItems.Add(new ToolStripSeparator());


            if (m_UserTools != null)
            {
                UserToolDefinition ut = null;
                for (int i = 0; i < m_UserTools.Length; i++)
                {
                    ut = m_UserTools[i];
                    if (ut != null)
                    {
                        // Items are numbered by slot position plus one, and null slots are skipped
                        // without renumbering, so a tool in the third slot is always labelled "3
                        // (...)"; QTUserToolClick reads this number back.
                        item = new ToolStripMenuItem((i + 1).ToString() + " (" + ut.ToolTip + ")");
                        item.Click += new EventHandler(QTUserToolClick);
                        item.Font = BtnFont;
                        item.ToolTipText = ut.ToolTip;
                        item.ShowShortcutKeys = true;
                        item.ImageScaling = ToolStripItemImageScaling.None;

                        // Only slots below m_nNumCulturesSupported look up a menu key; the switch
                        // maps slots 0 to 9 to the ten user-tool menu keys.
                        if (i < m_nNumCulturesSupported)
                        {
                            switch (i)
                            {
                                case 0:
                                    sKey = "ToolsUserTools1Menu";
                                    break;
                                case 1:
                                    sKey = "ToolsUserTools2Menu";
                                    break;
                                case 2:
                                    sKey = "ToolsUserTools3Menu";
                                    break;
                                case 3:
                                    sKey = "ToolsUserTools4Menu";
                                    break;
                                case 4:
                                    sKey = "ToolsUserTools5Menu";
                                    break;
                                case 5:
                                    sKey = "ToolsUserTools6Menu";
                                    break;
                                case 6:
                                    sKey = "ToolsUserTools7Menu";
                                    break;
                                case 7:
                                    sKey = "ToolsUserTools8Menu";
                                    break;
                                case 8:
                                    sKey = "ToolsUserTools9Menu";
                                    break;
                                case 9:
                                    sKey = "ToolsUserTools10Menu";
                                    break;
                            }
                            if (m_htMenus.Contains(sKey))
                            {
                                item.ShortcutKeyDisplayString = ((MenuProperties)m_htMenus[sKey]).m_menuItem.ShortcutKeyDisplayString;
                                item.Image = ((MenuProperties)m_htMenus[sKey]).m_menuItem.Image;
                            }
                        }
                        QTUserToolsSplitButton.DropDownItems.Add(item);
                    }
                }
            }
        }
        public void QTUserToolsManageClick(object sender, EventArgs e)
        {
            ToolsUserToolsAssignMenu_Click(sender, e);
        }
        /// <summary>
        /// Runs the user tool named by the clicked item's leading number, turning the one-based
        /// label back into a slot index: "3 (Tool)" gives index 2. Text whose first space-separated
        /// word is not numeric does nothing. Any exception from parsing or ProcessUserTool is
        /// discarded here, so no message is shown.
        /// </summary>
        private void QTUserToolClick(object sender, EventArgs e)
        {
            if (m_htMenus != null && sender != null)
            {
                string[] arr = ((ToolStripItem)sender).Text.Split(new char[] { ' ' });
                if (arr != null && arr.Length > 0)
                {
                    string test = arr[0];
                    if (UtilityLib.Utility.IsNumeric(test))
                    {
                        try
                        {
                            int nIndextoInvoke = Int32.Parse(test) - 1;
                            ProcessUserTool(nIndextoInvoke);
                        }
                        catch { }
                    }
                }
            }
        }


        /// <summary>
        /// Reads WebDevLinks.xml from the current profile folder into m_saDevURLs, one row per
        /// element name. Column 0 is the name, and columns 1 to 10 hold, in order, the MainService,
        /// Color, ValidationService, ExtractionService, UploadService, CrosswalkService,
        /// CONTENTdmService, HarvesterService, ClassifyService and ClassifyUI settings. If the file
        /// is missing or has no elements, m_saDevURLs keeps its previous value.
        /// </summary>
        private void LoadWebDevLinksFromFile()
        {
            string sLinksFile = Path.Combine(m_sAppCurrentProfilePath, "WebDevLinks.xml");
            if (File.Exists(sLinksFile))
            {
                ProfileSettings profileWebDevLinks = new ProfileSettings(sLinksFile, "/WebDevLinks/section");
                if (profileWebDevLinks != null)
                {
                    StringCollection sc = profileWebDevLinks.EnumElements();
                    if (sc != null && sc.Count > 0)
                    {
                        // The array is sized to the element count, so earlier rows are replaced,
                        // not merged.
                        m_saDevURLs = new string[sc.Count, 11];

                        string sName = "";
                        string sVal = "";
                        for (int i = 0; i < sc.Count; i++)
                        {
                            sName = sc[i];
                            m_saDevURLs[i, 0] = sName;
                            sVal = profileWebDevLinks.GetSetting(sName, DevServiceTypes.MainService.ToString());
                            m_saDevURLs[i, 1] = sVal;
                            sVal = profileWebDevLinks.GetSetting(sName, DevServiceTypes.Color.ToString());
                            m_saDevURLs[i, 2] = sVal;
                            sVal = profileWebDevLinks.GetSetting(sName, DevServiceTypes.ValidationService.ToString());
                            m_saDevURLs[i, 3] = sVal;
                            sVal = profileWebDevLinks.GetSetting(sName, DevServiceTypes.ExtractionService.ToString());
                            m_saDevURLs[i, 4] = sVal;
                            sVal = profileWebDevLinks.GetSetting(sName, DevServiceTypes.UploadService.ToString());
                            m_saDevURLs[i, 5] = sVal;
                            sVal = profileWebDevLinks.GetSetting(sName, DevServiceTypes.CrosswalkService.ToString());
                            m_saDevURLs[i, 6] = sVal;
                            sVal = profileWebDevLinks.GetSetting(sName, DevServiceTypes.CONTENTdmService.ToString());
                            m_saDevURLs[i, 7] = sVal;
                            sVal = profileWebDevLinks.GetSetting(sName, DevServiceTypes.HarvesterService.ToString());
                            m_saDevURLs[i, 8] = sVal;
                            sVal = profileWebDevLinks.GetSetting(sName, DevServiceTypes.ClassifyService.ToString());
                            m_saDevURLs[i, 9] = sVal;
                            sVal = profileWebDevLinks.GetSetting(sName, DevServiceTypes.ClassifyUI.ToString());
                            m_saDevURLs[i, 10] = sVal;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Wraps each handler method in its delegate type and keeps the instance in a field; those
        /// fields stay null until this has run.
        /// </summary>
        private void InitEventHandlers()
        {
            m_LabelSaveSettingsEventReceiver = new LabelSaveSettingsEventReceiver(OnLabelSaveSettingsHandler);
            m_LinkClickedHandler = new LinkEventReceiver(LinkClickedHandler);
            m_ForwardKeyHandler = new ForwardKeyEvent(ForwarKeyHandler);
            m_WindowClosingHandler = new WindowClosingEventReceiver(ChildWindowClosingHandler);
            m_InsertKeyEventReceiver = new InsertKeyEventReceiver(InsertKeyEventHandler);
            m_WindowActivationHandler = new WindowActivationEventReceiver(WindowActivationHandler);
            m_ApplyOptionsEventHandler = new ApplyOptionsEventReceiver(ApplyOptionsEventHandler);
            m_OnContextMenu = new ContextMenuEventReceiver(OnContextMenuHandler);
            m_RemoteRequestCompleteEventReceiver = new RemoteRequestCompleteEventReceiver(RemoteRequestCompleteHandler);
            m_DigitalContentEvent = new DigitalContentEventReceiver(DigitalContentEventHandler);
        }
        /// <summary>
        /// Applies only when the access method is "DevChoose". The nine dev service URLs for the
        /// chosen environment name are copied into the options, written to the web links profile,
        /// and only then is the host session's connection info set, after the options hold the new
        /// URLs.
        /// </summary>
        private void LoadProfileHelper()
        {
            if (m_Options.AccessPageAccessMethod == "DevChoose")
            {
                m_Options.AccessPageDevAccessURL = GetDevServiceURL(m_Options.AccessPageDevChooseText, AppDesktop.DevServiceTypes.MainService);
                m_Options.AccessPageDevValidationURL = GetDevServiceURL(m_Options.AccessPageDevChooseText, AppDesktop.DevServiceTypes.ValidationService);
                m_Options.AccessPageDevExtractionURL = GetDevServiceURL(m_Options.AccessPageDevChooseText, AppDesktop.DevServiceTypes.ExtractionService);
                m_Options.AccessPageDevUploadURL = GetDevServiceURL(m_Options.AccessPageDevChooseText, AppDesktop.DevServiceTypes.UploadService);
                m_Options.AccessPageDevCrosswalkURL = GetDevServiceURL(m_Options.AccessPageDevChooseText, AppDesktop.DevServiceTypes.CrosswalkService);
                m_Options.AccessPageDevCONTENTdmURL = GetDevServiceURL(m_Options.AccessPageDevChooseText, AppDesktop.DevServiceTypes.CONTENTdmService);
                m_Options.AccessPageDevHarvesterURL = GetDevServiceURL(m_Options.AccessPageDevChooseText, AppDesktop.DevServiceTypes.HarvesterService);
                m_Options.AccessPageDevClassifyServiceURL = GetDevServiceURL(m_Options.AccessPageDevChooseText, AppDesktop.DevServiceTypes.ClassifyService);
                m_Options.AccessPageDevClassifyUIURL = GetDevServiceURL(m_Options.AccessPageDevChooseText, AppDesktop.DevServiceTypes.ClassifyUI);

                // Save to web links in profile current
                ResaveDevAccessOptionsToWebLinks();

                // Fix session
                m_HostSession.SetConnectionInfo();
            }
        }
        /// <summary>
        /// Looks up the chosen environment's nine dev URLs again and saves each under the
        /// "DevChoose" key of its own section in the web links profile. It then rebuilds the
        /// remoting service directory. The Color value from WebDevLinks.xml is not written here.
        /// </summary>
        internal void ResaveDevAccessOptionsToWebLinks()
        {
            string sMainServiceAccessURL = GetDevServiceURL(m_Options.AccessPageDevChooseText, DevServiceTypes.MainService);
            string sValidationAccessURL = GetDevServiceURL(m_Options.AccessPageDevChooseText, DevServiceTypes.ValidationService);
            string sMetadataExtractionAccessURL = GetDevServiceURL(m_Options.AccessPageDevChooseText, DevServiceTypes.ExtractionService);
            string sUploadContentAccessURL = GetDevServiceURL(m_Options.AccessPageDevChooseText, DevServiceTypes.UploadService);
            string sCrosswalkAccessURL = GetDevServiceURL(m_Options.AccessPageDevChooseText, DevServiceTypes.CrosswalkService);
            string sCONTENTdmAccessURL = GetDevServiceURL(m_Options.AccessPageDevChooseText, DevServiceTypes.CONTENTdmService);
            string sHarvesterAccessURL = GetDevServiceURL(m_Options.AccessPageDevChooseText, DevServiceTypes.HarvesterService);
            string sClassifyAccessURL = GetDevServiceURL(m_Options.AccessPageDevChooseText, DevServiceTypes.ClassifyService);
            string sClassifyUIAccessURL = GetDevServiceURL(m_Options.AccessPageDevChooseText, DevServiceTypes.ClassifyUI);

            ProfileSettings profileWebLinks = new ProfileSettings(LaunchAssociatedApplication.WebLinksPath);
            profileWebLinks.SaveSetting("AccessLinks", "DevChoose", sMainServiceAccessURL);
            profileWebLinks.SaveSetting("ValidationLinks", "DevChoose", sValidationAccessURL);
            profileWebLinks.SaveSetting("MetadataExtractionLinks", "DevChoose", sMetadataExtractionAccessURL);
            profileWebLinks.SaveSetting("UploadContentLinks", "DevChoose", sUploadContentAccessURL);
            profileWebLinks.SaveSetting("CrosswalkLinks", "DevChoose", sCrosswalkAccessURL);
            profileWebLinks.SaveSetting("CONTENTdmLinks", "DevChoose", sCONTENTdmAccessURL);
            profileWebLinks.SaveSetting("HarvesterService", "DevChoose", sHarvesterAccessURL);
            profileWebLinks.SaveSetting("ClassifyService", "DevChoose", sClassifyAccessURL);
            profileWebLinks.SaveSetting("ClassifyUI", "DevChoose", sClassifyUIAccessURL);

            ResetRemotingServiceDirectory();
        }
        /// <summary>
        /// Builds a new services directory from the current extraction, upload, crosswalk,
        /// CONTENTdm and ECS cataloging URLs in the options and hands it to the remoting manager.
        /// It does nothing when there is no remoting manager.
        /// </summary>
        private void ResetRemotingServiceDirectory()
        {
            if (m_RemotingMgr != null)
            {
                RemotingMgr.ServicesDirectory svcDir = new RemotingMgr.ServicesDirectory();
                svcDir.sExtractionServiceURL = m_Options.AccessPageExtractionURL;
                svcDir.sUploadServiceURL = m_Options.AccessPageUploadURL;
                svcDir.sCrosswalkServiceURL = m_Options.AccessPageCrosswalkURL;
                svcDir.sCONTENTdmServiceURL = m_Options.AccessPageCONTENTdmURL;
                svcDir.sECSCatalogingServiceURL = m_Options.AccessPageECSCatalogingURL;
                m_RemotingMgr.ResetServiceDirectory(svcDir);
            }
        }
        /// <summary>
        /// A null environment name gives an empty string without consulting the options; otherwise
        /// the service type's enum name is the lookup key.
        /// </summary>
        internal string GetDevServiceURL(string sEnvName, DevServiceTypes type)
        {
            string sReturn = "";
            if (sEnvName != null)
                sReturn = m_Options.GetWebDevLink(sEnvName, type.ToString());
            return sReturn;
        }
        /// <summary>
        /// Same lookup with the type given as a string; sEnvName is passed on unchecked.
        /// </summary>
        internal string GetDevServiceURL(string sEnvName, string sType)
        {
            return m_Options.GetWebDevLink(sEnvName, sType);
        }

        /// <summary>
        /// Persists the label "mirror edits" flag. Both the section name and the key name come from
        /// the system resource manager, so the profile entry is whatever those resources hold for
        /// the current culture.
        /// </summary>
        public void OnLabelSaveSettingsHandler(object sender, LabelSettingsEventArgs e)
        {
            try
            {
                bool bMirrorEdits = e.MirrorEdits;
                int nLabelFormat = e.LabelFormat;

                string sClassName = m_SystemResourceMgr.GetString("Options", m_ci);
                string sKey = "sysLabelMirrorEditsKey";
                string sMirrorEdits = m_SystemResourceMgr.GetString(sKey, m_ci);
                m_ProfileSettings.SaveSetting(sClassName, sMirrorEdits, e.MirrorEdits);
            }
            catch (Exception ex)
            {
                Utility.DisplayExceptionMsg(ex, this, AppName, null);
            }
        }
        /// <summary>
        /// For an authority-search link, logs on if needed and searches the authority database for
        /// the link text. It does this through a single-term query on the "ar" index, with see and
        /// see-also references turned off. Any other link text is opened in the browser. With no
        /// host session, an authority link does nothing.
        /// </summary>
        public void LinkClickedHandler(object sender, LinkEventArgs e)
        {
            try
            {
                if (e.AuthoriySearchLink)
                {
                    if (m_HostSession != null)
                    {
                        if (!LoggedOn)
                            Logon();

                        Cursor.Current = Cursors.WaitCursor;

                        HostQuery hostQuery = new HostQuery();

                        // Each query row holds three values; only the first two, index and term,
                        // are filled here.
                        string[,] saTerms = new string[1, 3];
                        saTerms[0, 0] = "ar";
                        saTerms[0, 1] = e.LinkText;
                        saTerms[0, 2] = null;
                        hostQuery.Initialize(saTerms, HostQuery.IndexType.eAuth, false);
                        hostQuery.ShowSeeRef = false;
                        hostQuery.ShowSeeAlsoRef = false;

                        m_HostSession.Search(ConnexionUISchema.databaseId.CorcAuthDB, hostQuery, true);

                        Cursor.Current = Cursors.Default;
                    }
                }
                else
                {
                    LaunchAssociatedApplication.LaunchBrowser(e.LinkText);
                }
            }
            catch (Exception ex)
            {
                Utility.DisplayExceptionMsg(ex, this, AppName, null);
            }
        }
        /// <summary>
        /// Hands a key forwarded from another window to MapAKey; the sender must be a Form or the
        /// cast throws and the error is shown.
        /// </summary>
        public void ForwarKeyHandler(object sender, ForwardKeyEventArgs e)
        {
            try
            {
                MapAKey(e.Key, (Form)sender);
            }
            catch (Exception ex)
            {
                Utility.DisplayExceptionMsg(ex, this, AppName, null);
            }
        }
        /// <summary>
        /// Stores whether the Insert key is to be ignored. When the event asks for a broadcast, the
        /// status bar's current insert mode is pushed to every record through the record manager.
        /// </summary>
        public void InsertKeyEventHandler(object sender, InsertKeyEventArgs e)
        {
            try
            {
                m_bIgnoreInsertKey = e.IgnoreInsertKey;
                if (e.BroadcastState && m_RecordManager != null)
                {
                    bool bInsertMode = AppStatusBar.GetInsertMode();
                    m_RecordManager.SetAppInsertMode(bInsertMode);
                }
            }
            catch (Exception ex)
            {
                Utility.DisplayExceptionMsg(ex, this, AppName, null);
            }
        }
        /// <summary>
        /// Handles a window closing. A canceled close blocks logoff and marks the close canceled.
        /// For a record window it saves the window geometry, optionally saves the record online or
        /// locally, and, unless that save canceled the close, clears the edit session. It then
        /// releases or unlocks the record, removes it from the lists and aborts any pending remote
        /// request. For other windows it only unlocks a local record and clears the canceled flag.
        /// </summary>
        public void ChildWindowClosingHandler(object sender, ref ClosingEventArgs e) // Record closing
        {
            try
            {
                if (e.CloseCanceled)
                {
                    m_bCanLogoff = false;
                    m_RecordManager.CloseWindowsCanceled = true;
                }
                else  // Ok to close
                {
                    if (e.RecordClosing)
                    {
                        m_RecordManager.CloseWindowsCanceled = false;
                        // Both flags are reset before saving, so a failed local save below is the
                        // only thing that can cancel this close.
                        m_bCanLogoff = true;

                        string sClassName = m_SystemResourceMgr.GetString("Options", m_ci);

                        Size closingSize = e.FormSize;
                        Point closingPoint = e.FormLocation;
                        FormWindowState ws = e.FormState;
                        string sStateTest = closingPoint.ToString();
                        string sState = ws.ToString();
                        // Geometry is stored as comma-joined text, for example an 800 by 600
                        // window at 10,20 gives "800,600" and "10,20"; the state is stored by its
                        // enum name.
                        string sSize = closingSize.Width.ToString() + "," + closingSize.Height.ToString();
                        string sPoint = closingPoint.X.ToString() + "," + closingPoint.Y.ToString();

                        string sKey = "LastChildWindowSize";
                        
                        m_ProfileSettings.StoreSettingNoWrite(sClassName, sKey, sSize);
                        m_ProfileSettings.StoreSettingNoWrite(sClassName, "LastChildWindowPoint", sPoint);
                        m_ProfileSettings.StoreSettingNoWrite(sClassName, "LastChildWindowState", sState);

                        // If the form is closing and not closing from this window.
                        if (e.SaveRecord)
                        {
                            CatRecord record = m_RecordManager.GetActiveRecordFromEditor(sender);

                            if (!e.SaveLocal)
                            {
                                // Constant-data records have their own bib and authority save
                                // calls; every other record uses the plain online save.
                                if (record.IsConstantDataRecord() && record.IsBibRecord())
                                {
                                    m_HostSession.SaveOnlineBibCDRecord(false, Utility.ApplyConstantDataFields.All, false, true, record);
                                }
                                else if (record.IsConstantDataRecord() && record.IsAuthRecord())
                                {
                                    m_HostSession.SaveOnlineAuthCDRecord(false, Utility.ApplyConstantDataFields.All, false, true, record);
                                }
                                else
                                {
                                    m_HostSession.SaveOnline(record, true);
                                }
                            }
                            else
                            {
                                if (m_FinalActions != null)
                                {
                                    // A local save returning zero or less keeps the window open
                                    // and marks the close canceled, which sends control to the
                                    // canceled branch below.
                                    if (m_FinalActions.SaveToLocalFile(record, true) <= 0)
                                    {
                                        record.EditorCancelClose();
                                        m_RecordManager.CloseWindowsCanceled = true;
                                    }
                                }
                            }
                        }

                        if (!m_RecordManager.CloseWindowsCanceled)
                        {
                            if (m_HostSession != null)
                            {
                                // The edit session ID is cleared for the closing record when it
                                // can be found, otherwise without a record.
                                CatRecord recToClearID = m_RecordManager.GetActiveRecordFromEditor(sender);
                                if (recToClearID != null)
                                {
                                    m_HostSession.ClearEditSessionID(false, recToClearID); 
                                }
                                else
                                {
                                    m_HostSession.ClearEditSessionID(false);
                                }
                            }

                            // store size again
                            m_ProfileSettings.StoreSettingNoWrite(sClassName, sKey, sSize);

                            // set values for next window size and point  
                            m_RecordManager.NextMDISize = closingSize;
                            m_RecordManager.NextMDIPosition = closingPoint;                            

                            CatRecord record = m_RecordManager.GetActiveRecord(sender);

                            if (record != null)
                            {
                                // The record leaves the active list before being released, so
                                // later lookups no longer return it.
                                m_RecordManager.RemoveFromActiveList(record);

                                // Online records are released on the host only when locked and the
                                // event asks for release; records from a local save file are
                                // unlocked in the local database instead.
                                if (record.IsOnline())
                                {
                                    if (record.Locked && e.ReleaseRecord && m_HostSession != null)
                                        m_HostSession.Release(record, false);
                                }
                                else if (record.SavefileNumber > 0)
                                {
                                    if (m_LocalDbUI != null)
                                    {
                                        m_LocalDbUI.UnlockRecord(record);
                                    }
                                }

                                m_RecordManager.RemoveRecordFromList(record);

                                // Abort the remote DocumentSchema possibly active for this window
                                RemotingOptions abortedD = m_RemotingMgr != null ? m_RemotingMgr.Abort() : null;
                                // If the aborted request was an upload, the session timeout is
                                // reset from that upload's minutes.
                                if (abortedD != null && abortedD.service == RemotingMgr.Service.UploadRecord)
                                {
                                    ResetSessionTimeout(((UploadOptions)abortedD).nTimeoutMinutes);
                                }
                            }

                            RemoveRecordStatuses();
                        }
                        else  // close canceled
                        {
                            // A record saved locally whose window still closes (the close of
                            // another window was canceled during the save) is unlocked and dropped
                            // from the list. After a failed local save the window stays open and
                            // keeps its record, still locked and listed.
                            if (e.SaveLocal && !((TemplateEditor.RecordEditor)sender).CancelClose)
                            {
                                CatRecord record = m_RecordManager.GetActiveRecord(sender);
                                if (m_LocalDbUI != null)
                                {
                                    m_LocalDbUI.UnlockRecord(record);
                                }
                                m_RecordManager.RemoveRecordFromList(record);
                            }
                        }
                    }
                    else  // Not a Record window closing
                    {
                        // A non-record window drops its record from the active list and unlocks it
                        // when it came from a local save file, but it stays in the record list.
                        CatRecord record = m_RecordManager.GetActiveRecord(sender);
                        if (record != null)
                        {
                            m_RecordManager.RemoveFromActiveList(record);

                            if (record.SavefileNumber > 0)
                            {
                                if (m_LocalDbUI != null)
                                {
                                    m_LocalDbUI.UnlockRecord(record);
                                }
                            }
                        }

                        m_RecordManager.CloseWindowsCanceled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.DisplayExceptionMsg(ex, this, AppName, null);
            }
        }
        /// <summary>
        /// On activation, brings the status bar and lists in line with the record behind the
        /// window. Editor paths and the institution table are set on the record, then the status
        /// fields for its kind are shown. With no record behind the window, the record statuses are
        /// removed. SetMDIActivationOrder runs on every activation, even when there is no status
        /// bar.
        /// </summary>
        public void WindowActivationHandler(object sender, ActivationEventArgs e)
        {
            try
            {
                bool bActivate = e.Activate;
                bool bMakeListSelection = e.MakeListSelection;

                if (AppStatusBar != null)
                {
                    if (bActivate)
                    {
                        CatRecord record = m_RecordManager.GetActiveRecord(sender);
                        if (record != null)
                        {
                            record.SetEditorExePath(m_sAppExePath);
                            record.SetEditorAppDataPath(m_sAppConnexPath);
                            record.SetInstitionCodeHashTable(m_InstHT);

                            // Constant-data records show only their status and edited flag; the
                            // status pass in ApplyRecordStatuses is skipped for them.
                            if (record.IsConstantDataRecord())
                            {
                                AppStatusBar.MyStatus = record.MyStatus;
                                AppStatusBar.Edited = record.Modified;
                            }
                            else
                            {
                                if (record.IsBibRecord())
                                {
                                    // The last active bib or authority record is remembered here,
                                    // so later actions can find it after focus moves elsewhere.
                                    m_RecordManager.LastActiveBibRecord = (BibRecord)record;
                                    if (record.IsZENDATRARecord())
                                    {
                                        AppStatusBar.AddToZENDATRA = record.AddToZENDATRAStatus;
                                    }
                                    else
                                    {
                                        AppStatusBar.Produce = record.ProduceStatus;
                                    }
                                }
                                else if (record.IsAuthRecord())
                                {
                                    m_RecordManager.LastActiveAuthRecord = (AuthRecord)record;

                                    AppStatusBar.AddToAF = record.AddToAFStatus;
                                }

                                ApplyRecordStatuses(record);
                            }

                            if (bMakeListSelection)
                            {
                                int nCurrentList = -1;
                                // A PrevHitListType other than -1 takes priority over HitListType
                                // when reselecting the record's list entry.
                                if (record.PrevHitListType != -1)
                                {
                                    nCurrentList = record.PrevHitListType;
                                }
                                else
                                {
                                    nCurrentList = record.HitListType;
                                }
                                m_ListManager.SetNextEntryToActivate(nCurrentList, record.HitListIndex);
                                m_ListManager.SelectListItem(nCurrentList, record.HitListIndex);
                            }

                            // The list's visual index is zero-based, so one is added for display;
                            // a record at visual index 4 shows as item 5.
                            int nList_of_XIndex = m_ListManager.GetListVisualIndex((int)record.HitListType, record.HitListIndex) + 1;
                            int nX_of_XIndex = m_ListManager.GetXofXIndex(nList_of_XIndex, (HitList.ListType)record.HitListType);
                            if (m_ListManager != null)
                            {
                                // A closed list shows 0 of 0 rather than the record's position.
                                if (!m_ListManager.IsListOpen())
                                {
                                    AppStatusBar.SetX_of_X(0, 0);
                                }
                                else
                                {
                                    AppStatusBar.SetX_of_X(nX_of_XIndex, record.ListTotal);
                                }
                            }
                        }
                        else
                        {
                            RemoveRecordStatuses();
                        }
                    }
                }
                if (e.Activate)
                {
                    // This enables mouse event to fire on the dialog
                    SetMDIActivationOrder();
                }
            }
            catch (Exception ex)
            {
                Utility.DisplayExceptionMsg(ex, this, AppName, null);
            }
        }
        /// <summary>
        /// Reapplies options, passing the event's print-alignment-label value through.
        /// </summary>
        public void ApplyOptionsEventHandler(object sender, ApplyEventArgs e)
        {
            try
            {
                ApplyOptions(e.PrintAlignmentLabel);
            }
            catch (Exception ex)
            {
                Utility.DisplayExceptionMsg(ex, this, AppName, null);
            }
        }

        /// <summary>
        /// The event type is read as an int but only compared as an enum below.
        /// </summary>
        public void DigitalContentEventHandler(object sender, DigitalContentEventArgs e)
        {
            try
            {
                int nEventType = (int)e.EventType;
                // a double click on a record's attached-content icon opens the attach dialog for that record
                if (e.EventType == DigitalContentEventArgs.DigitalContentEventType.IconDoubleClicked && m_AttachDigitalContent != null)
                    m_AttachDigitalContent.AttachFiles();
            }
            catch (Exception ex)
            {
                Utility.DisplayExceptionMsg(ex, this, AppName, null);
            }
        }

        // Cataloging > Create > Extract Metadata: nothing else in the program starts ExtractMetadata.DoExtraction.
        private void CatalogingCreateExtractMetadataMenu_Click(object sender, System.EventArgs e)
        {
            // Extraction runs only when MenuItemEnabled returns true for this menu item.
            try
            {
                if (MenuItemEnabled(CatalogingCreateExtractMetadataMenu))
                    m_ExtractMetadata.DoExtraction();
            }
            catch (Exception ex)
            {
                Utility.DisplayExceptionMsg(ex, this, AppName, null);
            }
        }

        // Action > Attach Digital Content: a record's first attachment (the editor's symbol shows only once it has one).
        private void ActionAttachDigitalContentMenu_Click(object sender, System.EventArgs e)
        {
            // Attaching runs only when MenuItemEnabled returns true for this menu item; unlike
            // DigitalContentEventHandler, m_AttachDigitalContent is not checked for null here.
            try
            {
                if (MenuItemEnabled(ActionAttachDigitalContentMenu))
                    m_AttachDigitalContent.AttachFiles();
            }
            catch (Exception ex)
            {
                Utility.DisplayExceptionMsg(ex, this, AppName, null);
            }
        }
    }
}
