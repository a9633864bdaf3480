/*
 * Routes mapped keystrokes, user tool labels, text strings and the options dialogs into the main
 * window and its record manager. A key press enters MapAKey, which looks the key up in m_Keymaps.
 * The result then inserts text into a RecordEditor, starts a macro on a background task, or clicks
 * the menu item registered under the mapped name in m_htMenus. Settings edited through the
 * Options, Keymaps and Text Strings dialogs are pushed back out by refreshing menus, toolbar split
 * buttons and, through InitRecordManager and UpdateRecordManagerOptions, the record manager. Most
 * click handlers first ask m_menuUpdateHandlers through MenuItemEnabled, so a disabled command
 * does nothing even when it is reached by shortcut or keymap.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Threading.Tasks;
using System.Text;
using System.Data;
using DataLib;
using UtilityLib;
using KeymapsLib;
using CatRecordLib;
using MacroEventLib;
using OptionsLib;

namespace Connex
{
	internal partial class AppDesktop : System.Windows.Forms.Form
	{
        /// <summary>
        /// Relabels the ten fixed user tool menu items from m_UserTools, index 0 to menu 1 up to
        /// index 9 to menu 10. Each label is reset to its bare number and gets " (tooltip)"
        /// appended only when that slot exists, is non-null and has a non-empty tooltip. For
        /// example, if m_UserTools[2].ToolTip is "Export", menu 3 reads "3 (Export)". If the array
        /// has only four entries, menus 5 to 10 show just their numbers.
        /// </summary>
        private void LoadUserToolCustomizedMenuNames()
        {
            if (m_UserTools == null)
            {
                // With no tool array at all, the menus keep whatever text they already had, rather
                // than being reset to numbers.
                return;
            }

            int i = 0;

            //Set default values in case user tool not defined
            this.ToolsUserTools1Menu.Text = "1";
            // The length test comes first so that a short array is never indexed past its end.
            if (m_UserTools.GetLength(0) > i && m_UserTools[i] != null && m_UserTools[i].ToolTip != null && m_UserTools[i].ToolTip != "")
            {
                this.ToolsUserTools1Menu.Text = this.ToolsUserTools1Menu.Text + " (" + m_UserTools[i].ToolTip + ")";
            }

            i++;

            //Set default values in case user tool not defined
            this.ToolsUserTools2Menu.Text = "2";
            if (m_UserTools.GetLength(0) > i && m_UserTools[i] != null && m_UserTools[i].ToolTip != null && m_UserTools[i].ToolTip != "")
            {
                this.ToolsUserTools2Menu.Text = this.ToolsUserTools2Menu.Text + " (" + m_UserTools[i].ToolTip + ")";
            }

            i++;

            //Set default values in case user tool not defined
            this.ToolsUserTools3Menu.Text = "3";
            if (m_UserTools.GetLength(0) > i && m_UserTools[i] != null && m_UserTools[i].ToolTip != null && m_UserTools[i].ToolTip != "")
            {
                this.ToolsUserTools3Menu.Text = this.ToolsUserTools3Menu.Text + " (" + m_UserTools[i].ToolTip + ")";
            }

            i++;

            //Set default values in case user tool not defined
            this.ToolsUserTools4Menu.Text = "4";
            if (m_UserTools.GetLength(0) > i && m_UserTools[i] != null && m_UserTools[i].ToolTip != null && m_UserTools[i].ToolTip != "")
            {
                this.ToolsUserTools4Menu.Text = this.ToolsUserTools4Menu.Text + " (" + m_UserTools[i].ToolTip + ")";
            }

            i++;

            //Set default values in case user tool not defined
            this.ToolsUserTools5Menu.Text = "5";
            if (m_UserTools.GetLength(0) > i && m_UserTools[i] != null && m_UserTools[i].ToolTip != null && m_UserTools[i].ToolTip != "")
            {
                this.ToolsUserTools5Menu.Text = this.ToolsUserTools5Menu.Text + " (" + m_UserTools[i].ToolTip + ")";
            }

            i++;

            //Set default values in case user tool not defined
            this.ToolsUserTools6Menu.Text = "6";
            if (m_UserTools.GetLength(0) > i && m_UserTools[i] != null && m_UserTools[i].ToolTip != null && m_UserTools[i].ToolTip != "")
            {
                this.ToolsUserTools6Menu.Text = this.ToolsUserTools6Menu.Text + " (" + m_UserTools[i].ToolTip + ")";
            }

            i++;

            //Set default values in case user tool not defined
            this.ToolsUserTools7Menu.Text = "7";
            if (m_UserTools.GetLength(0) > i && m_UserTools[i] != null && m_UserTools[i].ToolTip != null && m_UserTools[i].ToolTip != "")
            {
                this.ToolsUserTools7Menu.Text = this.ToolsUserTools7Menu.Text + " (" + m_UserTools[i].ToolTip + ")";
            }

            i++;

            //Set default values in case user tool not defined
            this.ToolsUserTools8Menu.Text = "8";
            if (m_UserTools.GetLength(0) > i && m_UserTools[i] != null && m_UserTools[i].ToolTip != null && m_UserTools[i].ToolTip != "")
            {
                this.ToolsUserTools8Menu.Text = this.ToolsUserTools8Menu.Text + " (" + m_UserTools[i].ToolTip + ")";
            }

            i++;

            //Set default values in case user tool not defined
            this.ToolsUserTools9Menu.Text = "9";
            if (m_UserTools.GetLength(0) > i && m_UserTools[i] != null && m_UserTools[i].ToolTip != null && m_UserTools[i].ToolTip != "")
            {
                this.ToolsUserTools9Menu.Text = this.ToolsUserTools9Menu.Text + " (" + m_UserTools[i].ToolTip + ")";
            }

            i++;

            //Set default values in case user tool not defined
            this.ToolsUserTools10Menu.Text = "10";
            if (m_UserTools.GetLength(0) > i && m_UserTools[i] != null && m_UserTools[i].ToolTip != null && m_UserTools[i].ToolTip != "")
            {
                this.ToolsUserTools10Menu.Text = this.ToolsUserTools10Menu.Text + " (" + m_UserTools[i].ToolTip + ")";
            }
        }

        /// <summary>
        /// Copies each user tool's tooltip onto the menu item and the toolbar button registered in
        /// m_htMenus under the tool's InternalMenuName. Tools with no tooltip, or with no
        /// registered menu entry, leave the existing tooltips untouched.
        /// </summary>
        private void AssignToolTipsToUserTools()
        {
            foreach (UserToolDefinition tool in m_UserTools)
            {
                if (tool != null && tool.ToolTip != null && tool.ToolTip != "")
                {
                    if (this.m_htMenus != null && this.m_htMenus.Contains(tool.InternalMenuName))
                    {
                        // See which is not null in subsequent if statements
                        if (((UtilityLib.MenuProperties)(this.m_htMenus[tool.InternalMenuName])).m_menuItem != null)
                        {
                            ((UtilityLib.MenuProperties)(this.m_htMenus[tool.InternalMenuName])).m_menuItem.ToolTipText = tool.ToolTip;
                        }

                        // A single entry may carry a menu item, a toolbar button or both, so each
                        // one is checked and set on its own.
                        if (((UtilityLib.MenuProperties)(this.m_htMenus[tool.InternalMenuName])).m_tsButton != null)
                        {
                            ((UtilityLib.MenuProperties)(this.m_htMenus[tool.InternalMenuName])).m_tsButton.ToolTipText = tool.ToolTip;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Entry point for raw key events. It converts the key data and modifiers to the string
        /// form that the keymap is keyed by, then delegates to the three-argument MapAKey.
        /// </summary>
        public void MapAKey(System.Windows.Forms.KeyEventArgs e, System.Windows.Forms.Form currentForm)
        {
            KeysConverter keyConvert = new KeysConverter();
            string sKey = keyConvert.ConvertToString(e.KeyData);

            // The RLIN flag lets the main overload pass the key through unmapped when an RLIN
            // keyboard is active.
            bool bRLINKey = UtilityLib.Utility.IsRLINKey(sKey, e.Alt, e.Control, e.Shift);

            if (MapAKey(sKey, currentForm, bRLINKey) == true)
            {
                // Marking the event handled stops the form from also processing a key that the
                // keymap already acted on.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Plain TextBox variant. It only honours character mappings, splicing the mapped value in
        /// at the caret. It returns true when text was inserted and false for a null key or box, a
        /// missing keymap, or any other mapping type.
        /// </summary>
        public bool MapAKey(string sKey, System.Windows.Forms.TextBox textBox)
        {
            bool bKeyNotMapped = false;

            if (sKey != null && textBox != null)
            {
                if (m_Keymaps != null)
                {
                    string sValue = null;
                    KeymapsLib.Keymaps.Type eKeyMapType = m_Keymaps.GetKeyValue(sKey, ref sValue);

                    if (eKeyMapType != KeymapsLib.Keymaps.Type.eNone)
                    {
                        // since we cannot invoke the menu items event handler directly
                        // we will only support textboxes and inserting text
                        if (eKeyMapType == KeymapsLib.Keymaps.Type.eCharacter)
                        {
                            // Text is inserted at SelectionStart without removing any selected
                            // text. For example, Text "abcd" with the caret at 2 and value "X"
                            // becomes "abXcd", with the caret moved to 3.
                            int nInsertLocation = textBox.SelectionStart;
                            string sFieldText = textBox.Text;
                            sFieldText = sFieldText.Substring(0, nInsertLocation) + sValue + sFieldText.Substring(nInsertLocation);
                            textBox.Text = sFieldText;
                            textBox.SelectionStart = nInsertLocation + 1;
                            bKeyNotMapped = true;

                        }
                    }
                }
            }

            return bKeyNotMapped;
        }

        /// <summary>
        /// Convenience overload for callers with no key event; the key is treated as a non-RLIN
        /// key, so an RLIN keyboard never suppresses it.
        /// </summary>
        public bool MapAKey(string sKey, System.Windows.Forms.Form currentForm)
        {
            return MapAKey(sKey, currentForm, false);
        }

        /// <summary>
        /// Performs the keymap action for sKey against currentForm and returns true when the key
        /// should be treated as consumed. m_CurrentForm is set only for the duration of the call.
        /// Every path reaches EXIT_FUNCTION so that m_CurrentForm is cleared and the keyboard
        /// layout bookkeeping runs.
        /// </summary>
        public bool MapAKey(string sKey, System.Windows.Forms.Form currentForm, bool bRLINKey)
        {
            bool bKeyMapped = false;

            string sValue = null;
            m_CurrentForm = currentForm;
            // GetKeyValue returns the mapping type and fills sValue with the mapped character,
            // text string name, macro name or menu name.
            KeymapsLib.Keymaps.Type eKeyMapType = m_Keymaps.GetKeyValue(sKey, ref sValue);

            if (sValue != null)
            {
                // A value starting with this marker character switches the keyboard layout and
                // starts the three-key countdown handled at EXIT_FUNCTION. This check runs before
                // the type is examined, so it applies even when the mapping is later treated as
                // eNone.
                if (sValue[0] == (char)450)
                {
                    UtilityLib.Utility.ActivateKeyboardLayout("04090409");
                    m_bUsedDelimiter = true;
                }
            }

            if (UtilityLib.Utility.UsingRLINKeyboard() == true)
            {
                // When the RLIN keyboard is active, RLIN keys are treated as unmapped so they
                // reach the control unchanged.
                if (bRLINKey == true)
                {
                    eKeyMapType = Keymaps.Type.eNone;
                }
            }

            // don't bother continuing if keymap is not assigned an action
            if ((eKeyMapType == Keymaps.Type.eNone))
            {
                goto EXIT_FUNCTION;
            }

            // For text mappings, sValue is only a name; it is resolved to the stored string from
            // the text strings file. Literal backslash-n pairs then become Windows line breaks, so
            // the stored "a\nb" is inserted as "a", CRLF, "b".
            if (eKeyMapType == KeymapsLib.Keymaps.Type.eText)
            {
                sValue = TextStringsDlg.GetStringValue(sValue, m_sTextStringsPath);
                if (sValue != null)
                {
                    sValue = sValue.Replace("\\n", "\r\n");
                }
            }

            // pacify the compiler due to goto statements
            System.Windows.Forms.ToolStripMenuItem menuItem;

            // Character and text mappings need a current form. Macro and command mappings do not
            // use currentForm.
            switch (eKeyMapType)
            {
                case KeymapsLib.Keymaps.Type.eCharacter:
                case KeymapsLib.Keymaps.Type.eText:
                    if (currentForm == null)
                    {
                        goto EXIT_FUNCTION;
                    }

                    if (currentForm != null && sValue != null)
                    {
                        // Only a form whose exact runtime type is RecordEditor receives the text;
                        // a subclass or any other form leaves bKeyMapped false, so the key is not
                        // marked handled.
                        if (currentForm.GetType() == typeof(TemplateEditor.RecordEditor))
                        {
                            TemplateEditor.RecordEditor editor = (TemplateEditor.RecordEditor)currentForm;

                            // A single character is inserted at the caret, while a text string
                            // replaces the current selection.
                            if (eKeyMapType == KeymapsLib.Keymaps.Type.eCharacter)
                            {
                                editor.InsertText(sValue);
                            }
                            else
                            {
                                editor.ReplaceSelected(sValue);
                            }

                            bKeyMapped = true;
                        }
                    }
                    break;

                case KeymapsLib.Keymaps.Type.eMacro:

                    // The macro runs on a thread-pool task, so the key handler returns without
                    // waiting for it. The log events bracket only the scheduling of that task. The
                    // key counts as mapped even when no macro runner exists.
                    if (m_Oml != null)
                    {
                        UtilityLib.Utility.StartLogEvent("RunMacro");
                        Task.Run(() => {
                            m_Oml.RunMacro(sValue, 1);
                        });
                        UtilityLib.Utility.StopLogEvent("RunMacro", sValue);
                    }
                    bKeyMapped = true;

                    break;
                case KeymapsLib.Keymaps.Type.eCommand:
                    // A command mapping names a menu entry in m_htMenus; its menu item is clicked
                    // as if chosen by the user.
                    menuItem = null;
                    if (this.m_htMenus != null)
                    {
                        if (this.m_htMenus.Contains(sValue))
                        {
                            menuItem = ((UtilityLib.MenuProperties)(this.m_htMenus[sValue])).m_menuItem;
                        }
                    }

                    if (menuItem != null)
                    {
                        // Enable states are recomputed first so that Enabled reflects the current
                        // window and record, not a stale menu state.
                        SetMenuEnableStates(null);
                        if (menuItem.Enabled == true)
                        {
                            // m_bInvokedFromKeyMap is true only while PerformClick runs, which
                            // lets the click handlers tell a keymap invocation from a mouse click.
                            m_bInvokedFromKeyMap = true;
                            menuItem.PerformClick();
                            m_bInvokedFromKeyMap = false;
                        }
                        else
                        {
                            // A disabled command gives an audible beep instead of running.
                            if (Environment.OSVersion.Platform == PlatformID.Win32NT) Beep(0); else System.Media.SystemSounds.Beep.Play();
                        }
                    }

                    // The key is reported as mapped even when no menu item matched or the item was
                    // disabled, so the keystroke is still consumed.
                    bKeyMapped = true;

                    break;
            }

        EXIT_FUNCTION:

            m_CurrentForm = null;

            // After a delimiter switch, every call counts toward restoring the layout, the
            // switching call included. The third call restores m_bPreviouslyUsedKeyboard and
            // clears the counter and flag.
            if (m_bUsedDelimiter)
            {
                m_nKeyCountUsingDelimiterKeyboard++;

                if (m_nKeyCountUsingDelimiterKeyboard == 3)
                {
                    UtilityLib.Utility.ActivateKeyboardLayout(m_bPreviouslyUsedKeyboard);
                    m_nKeyCountUsingDelimiterKeyboard = 0;
                    m_bUsedDelimiter = false;
                }
            }
            else
            {
                // While no delimiter switch is active, the current layout name is recorded on each
                // call. The name recorded before the switch is what gets restored three keys
                // later.
                m_bPreviouslyUsedKeyboard = UtilityLib.Utility.GetKeyboardLayoutName().ToUpper();
            }

            return bKeyMapped;
        }

        private void CatalogingCreateSingleRecordMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(CatalogingCreateSingleRecordMenu))
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, this.AppName);
            }
        }

        /// <summary>
        /// Loads a record from a chosen XML file. The record manager is created on first use, and
        /// InitRecordManager runs before every load so the record picks up current options and
        /// handlers.
        /// </summary>
        private void menuItem1_Click(object sender, System.EventArgs e)
        {
            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = "record files (*.xml)|*.xml|All files (*.*)|*.*";
                if (dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    if (m_RecordManager == null)
                    {
                        m_RecordManager = new RecordManager(this, m_Options);
                    }

                    InitRecordManager();

                    m_RecordManager.AddRecordFromFile(dlg.FileName);
                }
            }
            catch (Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, this.AppName);
            }
        }

        /// <summary>
        /// Copies display, derivation, default status, workform, export and institution settings
        /// from m_Options and m_UserInfo into the record manager. It does nothing unless both
        /// m_Options and the record manager exist. It is called from InitRecordManager after
        /// HoldingLibrary has been cleared, so the HoldLibCode assigned here is the value that
        /// remains.
        /// </summary>
        private void UpdateRecordManagerOptions()
        {
            if (m_Options != null)
            {
                if (m_RecordManager != null)
                {
                    m_RecordManager.FontName = m_Options.RecFontName;
                    // The int cast drops any fractional part of the option value, so 10.5 would
                    // become 10.
                    m_RecordManager.FontSize = (int)m_Options.RecFontSize;

                    // colors
                    m_RecordManager.BibWinColor = m_Options.BibWinColor;
                    m_RecordManager.BibFieldColor = m_Options.BibFieldColor;
                    m_RecordManager.BibTextColor = m_Options.BibTextColor;
                    m_RecordManager.AuthWinColor = m_Options.AuthWinColor;
                    m_RecordManager.AuthFieldColor = m_Options.AuthFieldColor;
                    m_RecordManager.AuthTextColor = m_Options.AuthTextColor;

                    m_RecordManager.EditorFieldShowAllLines = m_Options.ViewAllData;

                    m_RecordManager.Culture = m_ci;

                    m_RecordManager.DeriveRecordFields = m_Options.DeriveRecordFields;
                    m_RecordManager.DeriveIRRecordFields = m_Options.DeriveIRRecordFields;
                    m_RecordManager.DeriveZENDATRARecordFields = m_Options.DeriveZENDATRARecordFields;
                    m_RecordManager.DeriveIR01xField = m_Options.DeriveIR01xRecordField;
                    m_RecordManager.DefaultBibMyStatus = m_Options.DefaultBibMyStatus;
                    m_RecordManager.DefaultBibCDMyStatus = m_Options.DefaultBibCDMyStatus;
                    m_RecordManager.UseDefaultBibMyStatus = m_Options.DefaultBibMyStatusChecked;
                    m_RecordManager.UseDefaultBibCDMyStatus = m_Options.DefaultBibCDMyStatusChecked;
                    m_RecordManager.DefaultAuthMyStatus = m_Options.DefaultAuthMyStatus;
                    m_RecordManager.DefaultAuthCDMyStatus = m_Options.DefaultAuthCDMyStatus;
                    m_RecordManager.UseDefaultAuthMyStatus = m_Options.DefaultAuthMyStatusChecked;
                    m_RecordManager.UseDefaultAuthCDMyStatus = m_Options.DefaultAuthCDMyStatusChecked;

                    m_RecordManager.WorkformIncludePairedFields = m_Options.WorkformIncludePairedFields;

                    m_RecordManager.ExportAllOtherScriptIn880 = m_Options.ExportAllOtherScriptIn880;
                    m_RecordManager.ExportAllLatinIn880 = m_Options.ExportAllLatinIn880;
                    m_RecordManager.ExportLatinOnly = m_Options.ExportLatinOnly;
                    m_RecordManager.ExportOtherScriptOnly = m_Options.ExportOtherScriptOnly;

                    // user institution information
                    m_RecordManager.InstSymbol = m_UserInfo.InstCode;
                    m_RecordManager.HoldingLibrary = m_UserInfo.HoldLibCode;
                    m_RecordManager.DefClassScheme = m_UserInfo.DefClassScheme;
                    m_RecordManager.NUCSymbol = m_UserInfo.NUCSymbol;
                }
            }
        }

        /// <summary>
        /// Forwards editor actions to the macro recorder, but only while Client.app.m_Oml reports
        /// Recording == 1. For every action other than InsertText, the keystrokes buffered by the
        /// record manager are flushed first, so typed text is recorded ahead of the command that
        /// follows it.
        /// </summary>
        public void MacroEvent(object sender, MacroEventLib.MacroEventArgs e)
        {
            if (e != null && e.Cookie != null && Client.app.m_Oml != null && Client.app.m_Oml.Recording == 1)
            {
                if (m_RecordManager != null && e.Cookie.GetFunction() != "InsertText")
                {
                    m_RecordManager.SendRecordedEditorKeys();
                }

                // local record keys always sent to record manager, they are ignored when macro recording
                string sAction = e.Cookie.GetAction();

                Client.app.m_Oml.Record(sAction);
            }
        }

        private void ToolsOptionsMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(ToolsOptionsMenu))
                {
                    return;
                }

                // Reopens the options dialog on the page that was showing when it was last opened
                // through ShowOptionsDialog.
                ShowOptionsDialog(m_eOptionsSelPage);
            }
            catch (Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, this.AppName);
            }
        }

        /// <summary>
        /// Shows the options dialog modally and returns whether it was closed with OK. It returns
        /// false without showing anything if there is no host session or no options object.
        /// </summary>
        public bool ShowOptionsDialog(OptionsDlg.enumTabPages eSelectTab)
        {
            bool bOptionsDialogOKButtonClicked = false;

            if (m_HostSession != null && m_Options != null)
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                // The requested page is remembered so that the next Tools Options click opens on
                // the same page.
                m_eOptionsSelPage = eSelectTab;

                // The keymap's macro list is refreshed from the macro runner so the dialog offers
                // the current macros.
                m_Keymaps.MacroList = m_Oml.MacrosList;

                OptionsDlg optionsDlg = new OptionsDlg(m_Options, m_ApplyOptionsEventHandler, this);
                optionsDlg.ShowDialog(this);

                bOptionsDialogOKButtonClicked = optionsDlg.OKButtonClicked;

                // Must be called so the options host address and ports are used
                m_HostSession.SetConnectionInfo();

                // The connection, remoting and sort settings below are reapplied whether or not OK
                // was clicked.
                ResetRemotingServiceDirectory();

                // Set the local sorting options for Primary Sort options.
                m_LocalDbUI.PrimarySortLatin = m_Options.PrimarySortLatin;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }

            return bOptionsDialogOKButtonClicked;
        } 

		private void ToolsUpdateSoftwareMenu_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// After the text strings dialog closes, tooltips, numbered user tool labels and both split
		/// buttons are rebuilt so any edits show immediately.
		/// </summary>
		private void ToolsTextStringsMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
                if (MenuItemEnabled(ToolsTextStringsMenu) == false)
                {
                    return;
                }

                m_Keymaps.MacroList = m_Oml.MacrosList;

                TextStringsDlg dlg = new TextStringsDlg(this, m_Options.RecordFont.Name, m_sTextStringsPath);
                dlg.ShowDialog(this);

                AssignToolTipsToUserTools();
                LoadUserToolCustomizedMenuNames();
                LoadQTUserToolsSplitButton();   //split button for user tools
                LoadQTTextStringsSplitButton(); //split button for text strings
            }
			catch(Exception ex)
			{ 
				UtilityLib.Utility.DisplayExceptionMsg(ex, this, this.AppName);
			}
		}

		/// <summary>
		/// Opens the keymap editor with the current macro list. Afterwards it refreshes the main
		/// menu's shortcut display and the split buttons from the edited keymap. Nothing happens
		/// unless the keymap, macro runner and options all exist.
		/// </summary>
		private void ToolsKeymapsMenu_Click(object sender, System.EventArgs e)
		{
			if (MenuItemEnabled(ToolsKeymapsMenu) == false)
				return;

            if (m_Keymaps != null && m_Oml != null && m_Options != null)
            {
                m_Keymaps.MacroList = m_Oml.MacrosList;

                KeymapsDlg dlg = new KeymapsDlg(m_Options, m_Keymaps, this);
                dlg.ShowDialog(this);

                m_Keymaps.UpdateMenuShortcuts(ConnexionMainMenuStrip);
                LoadQTUserToolsSplitButton();   //split button for user tools
                LoadQTTextStringsSplitButton(); //split button for text strings
            }
		}

		private void ViewAssignedKeysMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
                if (MenuItemEnabled(ViewAssignedKeysMenu) == false)
                {
                    return;
                }
                
                KeyAssignmentsDlg dlgAssignments = new KeyAssignmentsDlg(m_Keymaps);
                dlgAssignments.ShowDialog(this);
            }
			catch(Exception ex)
			{ 
				UtilityLib.Utility.DisplayExceptionMsg(ex, this, this.AppName);
			}
		}

		/// <summary>
		/// Opens a new books workform. The RDA variant of the workform file is used when the RDA
		/// bibliographic workform option is set.
		/// </summary>
		public void CatalogingCreateSingleRecordBooksMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
                if (MenuItemEnabled(CatalogingCreateSingleRecordBooksMenu) == false)
                {
                    return;
                }

                String sWorkformFilename = "WorkformBks.xml";
                if(m_Options.RDAUseWorkformsBib == true)
                {
                    sWorkformFilename = "WorkformBksRDA.xml";
                }

                AddWorkform(UtilityLib.Utility.RecordMediaType.Books, sWorkformFilename);
			}
			catch(Exception ex)
			{ 
				UtilityLib.Utility.DisplayExceptionMsg(ex, this, this.AppName);
			}
		 }

        /// <summary>
        /// Prepares the record manager for use: logon time, fixed field view, keymaps, all option
        /// values and the form's event handlers. This must run after the record manager is created
        /// and before records are added, so that editors receive the callbacks and settings. It
        /// does nothing if either the record manager or the options object is missing.
        /// </summary>
        public void InitRecordManager()
        {
            if (m_RecordManager != null && m_Options != null)
            {
                m_RecordManager.HoldingLibrary = "";
                m_RecordManager.VELTARIXLogonTime = m_UserInfo.VELTARIXLogonTime;
                m_RecordManager.SetFixedEditorViewTypes(m_nViewVELTARIXFixedFieldState);
                m_RecordManager.keymaps = m_Keymaps;
                m_RecordManager.MainAppName = AppName;

                UpdateRecordManagerOptions();

                // event handlers
                m_RecordManager.MacroEvent = m_MacroEvent;
                m_RecordManager.LinkEvent = m_LinkClickedHandler;
                m_RecordManager.ForwardKey = m_ForwardKeyHandler;
                m_RecordManager.ChildClosingEvent = m_WindowClosingHandler;
                m_RecordManager.InsertKeyEvent = m_InsertKeyEventReceiver;
                m_RecordManager.WindowActivateEvent = m_WindowActivationHandler;
                m_RecordManager.ContextMenuEvent = m_OnContextMenu;
                m_RecordManager.DigitalContentEvent = m_DigitalContentEvent;

                // The editor's insert mode is taken from the status bar so new editors match the
                // mode the user already sees.
                bool bInsertMode = AppStatusBar.GetInsertMode();
                m_RecordManager.SetAppInsertMode(bInsertMode);

                m_RecordManager.FieldHelpPath = UtilityLib.LaunchAssociatedApplication.WebLinksPath;
                m_RecordManager.AppExePath = m_sAppExePath;
                m_RecordManager.Culture = m_ci;

                // transliteration
                m_RecordManager.EnableArabicAutoTransliteration = m_Options.EnableAutotransliteration;
                m_RecordManager.EnablePersianAutoTransliteration = m_Options.EnablePersianAutoTransliteration;
                m_RecordManager.AutotransliterateArabicFields = m_Options.AutoTransliterateFields;
                // The Arabic and Persian field lists both come from the same
                // AutoTransliterateFields option.
                m_RecordManager.AutotransliteratePersianFields = m_Options.AutoTransliterateFields;

                m_RecordManager.UseEditorDropdowns = m_Options.FixedFieldsAsDroplist;

                // right to left editing
                string sOptionsSection = m_SystemResourceMgr.GetString("Options", m_ci);
                // Section and setting names come from the resource manager; if either lookup
                // returns null, right-to-left editing is left unchanged.
                if (sOptionsSection != null)
                {
                    // The right-to-left flag starts at true and is passed by ref, so it stays true
                    // unless GetSetting assigns a stored value. The menu check mark and the record
                    // manager are then kept in agreement.
                    bool bRightToLeftEditing = true;
                    string sSettingName = m_SystemResourceMgr.GetString("sysEnableRightToLeftEditing", m_ci);
                    if (sSettingName != null)
                    {
                        m_ProfileSettings.GetSetting(sOptionsSection, sSettingName, ref bRightToLeftEditing);
                        if (ViewAlignRightMenu != null)
                        {
                            ViewAlignRightMenu.Checked = bRightToLeftEditing;
                        }
                        m_RecordManager.RightToLeftEditing = bRightToLeftEditing;
                    }
                }
            }
        }

		private void EditCutCopyPasteCancelChangesMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				CancelChanges();
			}
			catch(Exception ex)
			{ 
				UtilityLib.Utility.DisplayExceptionMsg(ex, this, this.AppName);
			}
		}

		/// <summary>
		/// Reverts the active record to its backup and clears its modified flag. For an online
		/// bibliographic record that was locked for editing (not for merge), the host lock is also
		/// released.
		/// </summary>
		internal void CancelChanges()
		{
			if(MenuItemEnabled(EditCutCopyPasteCancelChangesMenu) == false)
				return;

            if (m_RecordManager != null)
            {
                // Macro recording is paused while the record is restored, so the editor changes
                // produced by the restore are not captured as individual actions.
                if (m_Oml != null && m_Oml.Recording == 1)
                {
                    m_RecordManager.MacroRecordingPaused = true;
                }

                CatRecord rec = m_RecordManager.GetActiveRecord();

                if (rec != null)
                {
                    rec.RestoreBackup();
                    rec.ResetEditorFields();
                    rec.Modified = false;

                    // Already existing record, but was previously locked

                    if (rec.DatabaseID == Db.Type.onlineBibOluc && rec.Locked == true && rec.LockedForMerge == false)
                    {
                        m_HostSession.Release(rec, true);
                    }

                    // Once recording resumes, one CancelChanges action is recorded in place of
                    // those changes.
                    if (m_Oml != null && m_Oml.Recording == 1)
                    {
                        m_RecordManager.MacroRecordingPaused = false;

                        MacroEventLib.MacroEventArgs mEventArgs = new MacroEventLib.MacroEventArgs(new MacroEventLib.MacroCookie("CancelChanges", null));
                        m_MacroEvent(this, mEventArgs);
                    }
                }
            }
		}

        /// <summary>
        /// Sets a menu item's enabled state and mirrors it on the matching toolbar button. While
        /// the toolbar editor is open, the menu item is disabled but its button stays enabled. Any
        /// exception is swallowed, so a failed update leaves the previous state.
        /// </summary>
        private void EnableMenuItem(System.Windows.Forms.ToolStripMenuItem menuItem)
        {
            try
            {
                if (menuItem != null)
                {
                    if (m_menuUpdateHandlers != null)
                    {
                        if (m_bToolbarEditorOpen == true)
                        {
                            menuItem.Enabled = false;

                            if (m_htMenus != null && m_htMenus.Contains(menuItem.Name) == true)
                            {
                                ToolStripButton toolButton = ((UtilityLib.MenuProperties)(m_htMenus[menuItem.Name])).m_tsButton;
                                if (toolButton != null)
                                {
                                    toolButton.Enabled = true;
                                }
                            }
                        }
                        else
                        {
                            // Outside toolbar editing, the menu handler's state decides both the
                            // item and its toolbar button.
                            menuItem.Enabled = m_menuUpdateHandlers.GetMenuEnableState(menuItem.Name);

                            if (m_htMenus != null && m_htMenus.Contains(menuItem.Name) == true)
                            {
                                ToolStripButton toolButton = ((UtilityLib.MenuProperties)(m_htMenus[menuItem.Name])).m_tsButton;
                                if (toolButton != null)
                                {
                                    toolButton.Enabled = menuItem.Enabled;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        // Returns whether or not the specified menu item is enabled
        public bool MenuItemEnabled(System.Windows.Forms.ToolStripMenuItem menuItem)
        {
            // A null menu item or missing handler set reports false, so guarded click handlers
            // return without acting.
            Boolean bEnabled = false;

            if (menuItem != null)
            {
                if (m_menuUpdateHandlers != null)
                {
                    bEnabled = m_menuUpdateHandlers.GetMenuEnableState(menuItem.Name);
                }
            }

            return bEnabled;
        }

        /// <summary>
        /// Name-based form of MenuItemEnabled. A null or empty name, or missing handlers, gives
        /// false.
        /// </summary>
        public bool IsMenuItemEnabled(string sMenuItem)
        {
            Boolean bEnabled = false;

            if (sMenuItem != null && sMenuItem != "")
            {
                if (m_menuUpdateHandlers != null)
                {
                    bEnabled = m_menuUpdateHandlers.GetMenuEnableState(sMenuItem);
                }
            }

            return bEnabled;
        }
	}
}
