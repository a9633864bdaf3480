/*
 * Runs the main window's menu commands for editing records, creating records from workform XML
 * files, online searches and browses, and record and holdings actions, and routes dialog keys to
 * the key mapper. Most handlers follow one shape: return early when MenuItemEnabled reports the
 * item disabled, do the work, and pass any exception to DisplayExceptionMsg. The online commands
 * call Logon when not logged on, show a dialog, build a DataLib.HostQuery and hand it to
 * m_HostSession; the search variants reshow the dialog until a search finds something or the user
 * cancels. The find/replace dialog is modeless and lives in m_FindReplaceDlg from creation until
 * ResetFindReplace writes its settings back and disposes it. The action handlers delegate to
 * m_FinalActions under a wait cursor that a finally block restores.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Management; // System.Management.dll
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using System.IO.Compression;

using ConnexionUISchema;
using ListLib;


namespace Connex
{
	partial class AppDesktop : System.Windows.Forms.Form
	{
        #region Private methods for menu bar event handlers

        /// <summary>
        /// Opens the modeless find/replace dialog, or focuses the one already open. At most one
        /// instance exists at a time, because the field is set here and cleared only by
        /// ResetFindReplace.
        /// </summary>
        private void EditFindReplaceMenu_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                // The disabled check comes first in every handler in this file, so a disabled
                // command does nothing, even if its click event is still raised.
                if (!MenuItemEnabled(EditFindReplaceMenu))
                    return;

                // A non-null field means a dialog is already showing. Activate brings it forward
                // instead of creating a second one, so the user's current search text is kept.
                if (m_FindReplaceDlg != null)
                {
                    m_FindReplaceDlg.Activate();
                }
                else
                {
                    string sPreviousEditSearchString = null;
                    if (m_RecordManager != null)
                    {
                        CatRecordLib.CatRecord record = m_RecordManager.GetActiveRecord();
                        if (record != null)
                        {
                            // Before a new dialog is built, the active record's replace count is
                            // set to -1 and any multi-field selection is cleared. The editor's
                            // current selection then becomes the candidate search string.
                            record.EditorReplaceCount = -1;
                            record.EditorDeselectMultibleFields();
                            sPreviousEditSearchString = record.GetEditorSelectedText();
                        }
                    }

                    // Get search string from profile
                    string sSectionName = m_SystemResourceMgr.GetString("Options", m_ci);
                    // Selected editor text wins over the stored profile value for the find string
                    // only. For example, with "Smith" selected the dialog opens on "Smith" even if
                    // the profile holds an older search. The replace string always comes from the
                    // profile.
                    if (sPreviousEditSearchString != null)
                        m_sPreviousFindString = sPreviousEditSearchString;
                    else
                        m_sPreviousFindString = m_ProfileSettings.GetSetting(sSectionName, "PreviousFindString");
                    m_sPreviousReplaceString = m_ProfileSettings.GetSetting(sSectionName, "PreviousReplaceString");

                    // Get search check box settings
                    bool bMatchCase = false;
                    bool bWholeWord = false;
                    bool bSearchUp = false;

                    m_ProfileSettings.GetSetting(sSectionName, "SearchMatchCase", ref bMatchCase);
                    m_ProfileSettings.GetSetting(sSectionName, "SearchWholeWord", ref bWholeWord);
                    m_ProfileSettings.GetSetting(sSectionName, "SearchUp", ref bSearchUp);

                    if (m_RecordManager != null)
                        m_RecordManager.GetActiveRecord();

                    // The dialog gets this form plus the restored strings and flags. When it
                    // finishes, the search state comes back through ResetFindReplace.
                    m_FindReplaceDlg = new FindReplaceDlg(this, m_sPreviousFindString,
                                                                m_sPreviousReplaceString,
                                                                bMatchCase,
                                                                bWholeWord,
                                                                bSearchUp);

                    // AddOwnedForm keeps the dialog above the main window and ties it to the
                    // owner. Show, not ShowDialog, leaves it modeless so the user can keep working
                    // in the record editor while it is open.
                    AddOwnedForm(m_FindReplaceDlg);
                    m_FindReplaceDlg.Show();
                }

            }
            catch (Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }
        /// <summary>
        /// Called when the find/replace dialog finishes. It copies the dialog's final strings and
        /// check boxes into fields and profile settings, then disposes the dialog. It reads
        /// m_FindReplaceDlg without a null check, so it must only run while a dialog exists.
        /// </summary>
        internal void ResetFindReplace()
        {
            m_sPreviousFindString = m_FindReplaceDlg.CurrentSearchString;
            m_sPreviousReplaceString = m_FindReplaceDlg.CurrentReplaceString;

            // The section name is the same one EditFindReplaceMenu_Click reads from, so the next
            // dialog opens with the values stored here.
            string sSectionName = m_SystemResourceMgr.GetString("Options", m_ci);

            // Update profile
            m_ProfileSettings.StoreSettingNoWrite(sSectionName, "PreviousFindString", m_sPreviousFindString);
            m_ProfileSettings.StoreSettingNoWrite(sSectionName, "PreviousReplaceString", m_sPreviousReplaceString);
            m_ProfileSettings.StoreSettingNoWrite(sSectionName, "SearchMatchCase", m_FindReplaceDlg.MatchCaseChecked);
            m_ProfileSettings.StoreSettingNoWrite(sSectionName, "SearchWholeWord", m_FindReplaceDlg.WholeWordChecked);
            m_ProfileSettings.StoreSettingNoWrite(sSectionName, "SearchUp", m_FindReplaceDlg.SearchUpChecked);

            // Dispose and null must come after all the reads above. The null field is what makes
            // the next EditFindReplaceMenu_Click build a new dialog instead of activating this
            // disposed one.
            m_FindReplaceDlg.Dispose();
            m_FindReplaceDlg = null;
        }

        /// <summary>
        /// Creates a new computer files record from a workform template. When the RDA workform
        /// option is on, the RDA variant of the XML file is used instead. The other
        /// CreateSingleRecord handlers below repeat this pattern with their own media type and file
        /// pair.
        /// </summary>
        public void CatalogingCreateSingleRecordComputerFilesMenu_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(CatalogingCreateSingleRecordComputerFilesMenu))
                {
                    return;
                }

                string path = "WorkformComputerFiles.xml";

                if (m_Options.RDAUseWorkformsBib)
                {
                    path = "WorkformComputerFilesRDA.xml";
                }

                // The two-argument AddWorkform picks the database type from the media type.
                // Computer files is not an authority type, so it resolves to onlineBibOluc.
                AddWorkform(UtilityLib.Utility.RecordMediaType.ComputerFiles, path);
            }
            catch (Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        /// <summary>
        /// Shows the character-entry dialog over the active editor control, then moves the caret
        /// past whatever the dialog inserted. It does nothing when there is no record manager, no
        /// active record or no active control.
        /// </summary>
        private void EditEnterDiacriticsMenu_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(EditEnterDiacriticsMenu))
                    return;

                if (m_RecordManager != null)
                {
                    CatRecordLib.CatRecord record = m_RecordManager.GetActiveRecord();
                    if (record != null)
                    {
                        UtilityLib.MarcTextBoxBase tb = record.GetEditorActiveControl();
                        if (tb != null)
                        {
                            string sAssemblyLocation = System.Reflection.Assembly.GetExecutingAssembly().Location;

                            // The caret position is captured before the dialog can change the
                            // text. For example, caret 10 plus 2 inserted characters puts the
                            // caret at 12 afterward.
                            int nCurrentCaretPosition = tb.SelectionStart;

                            UtilityLib.ALACharacterSelection ALADlg = new UtilityLib.ALACharacterSelection(sAssemblyLocation, tb,
                                                                                   this, m_ProfileSettings);
                            // The dialog is shown only inside this branch. Without
                            // m_DialogSettings nothing is displayed, but the caret update below
                            // still runs with whatever InsertedCharacters the unshown dialog
                            // reports.
                            if (m_DialogSettings != null)
                            {
                                // Both indexes default to "0" and are handled as strings. The
                                // last-used language and character are restored so the dialog
                                // reopens on the previous choice.
                                string sSelectedLanguageIndex = "0";
                                string sSelectedCharacterIndex = "0";

                                m_DialogSettings.GetSetting("ALAEntry", "SelectedLanguageIndex", ref sSelectedLanguageIndex);
                                m_DialogSettings.GetSetting("ALAEntry", "SelectedCharacterIndex", ref sSelectedCharacterIndex);

                                ALADlg.LanguageIndexAsString = sSelectedLanguageIndex;
                                ALADlg.CharacterNameIndexAsString = sSelectedCharacterIndex;
                                ALADlg.ShowDialog(this);

                                // The choices are saved after ShowDialog returns, whichever button
                                // closed the dialog.
                                m_DialogSettings.SaveSetting("ALAEntry", "SelectedLanguageIndex", ALADlg.LanguageIndexAsString);
                                m_DialogSettings.SaveSetting("ALAEntry", "SelectedCharacterIndex", ALADlg.CharacterNameIndexAsString);
                            }

                            // The new caret is the old position plus the count of inserted
                            // characters, applied to the active record's editor.
                            record.SetEditorCaretPoistion(nCurrentCaretPosition + ALADlg.InsertedCharacters);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }

        }

        /// <summary>
        /// Copies the active record's control number through the editor. It is skipped silently
        /// when there is no record manager or active record.
        /// </summary>
        private void EditCutCopyPasteCopyControlNumberMenu_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(EditCutCopyPasteCopyControlNumberMenu))
                    return;

                if (m_RecordManager != null)
                {
                    CatRecordLib.CatRecord record = m_RecordManager.GetActiveRecord();
                    if (record != null)
                    {
                        record.EditorCopyControlNumber();
                    }
                }
            }
            catch (Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }
        /// <summary>
        /// Returns the field's array reference itself, so callers share its elements with this form
        /// rather than getting a copy.
        /// </summary>
        public UserToolDefinition[] UserTools
        {
            get
            {
                return m_UserTools;
            }
        }
        /// <summary>
        /// Overrides Form.ProcessDialogKey. Returning true tells WinForms the key was handled, and
        /// false lets normal processing go on. The actual mapping is done by MapAKey.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            bool processed = false;

            // When the search tool strip or the CJK entry tool strip has focus, false is returned
            // at once, so keys typed there are never mapped to application commands.
            if ((UtilityLib.Utility.IsToolStripFocused(WCSearchToolStrip) || UtilityLib.Utility.IsToolStripFocused(CJKEntryToolStrip)))
            {
                return processed;
            }

            // Keys are mapped only after both the app and the profile have loaded. Before that,
            // every key returns false.
            if (m_bAppLoaded && m_bProfileLoaded)
            {
                try
                {
                    Form childForm = this.ActiveMdiChild;
                    // KeysConverter turns the key data into text such as "Ctrl+C" or "Enter",
                    // which is the form that the comparisons below, IsRLINKey and MapAKey work
                    // with.
                    KeysConverter kc = new KeysConverter();
                    string str = kc.ConvertToString(keyData);


                    // Each modifier is tested by masking the key data. For example, Ctrl+Shift+F
                    // sets bControlKey and bShiftKey true and bAltKey false.
                    bool bAltKey = false;
                    if ((keyData & Keys.Alt) == Keys.Alt)
                        bAltKey = true;
                    bool bControlKey = false;
                    if ((keyData & Keys.Control) == Keys.Control)
                        bControlKey = true;
                    bool bShiftKey = false;
                    if ((keyData & Keys.Shift) == Keys.Shift)
                        bShiftKey = true;

                    bool isRLINKey = UtilityLib.Utility.IsRLINKey(str, bAltKey, bControlKey, bShiftKey);

                    // Ctrl+C while an ErrorMessageDlg is the active MDI child is left unprocessed,
                    // so normal key handling gets it rather than a mapped command.
                    if ((null != childForm) && (childForm.GetType() == typeof(ErrorMessageDlg)) && (str == "Ctrl+C")) 
                    {
                        processed = false;
                    }
                    else
                    {
                        // Enter goes to the list manager first. When SelectListItem reports that
                        // it opened an item, the method returns false without calling MapAKey, so
                        // the key is not also mapped to a command.
                        if (str == "Enter")
                        {
                            // If a list window has focus, enter on an item will display that message window
                            if (m_ListManager.SelectListItem())
                                return false;
                        }
                        // The child form and the RLIN-key flag go to MapAKey, whose result becomes
                        // the method's return value.
                        processed = MapAKey(str, childForm, isRLINKey);
                    }
                }
                catch (Exception ex)
                {
                    // On an exception the message is shown and processed stays false, so the key
                    // falls through to normal handling.
                    UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
                }
            }
            return processed;
        }

        /// <summary>
        /// Chooses the database type by media type, then calls the three-argument overload and
        /// returns its result. Name and subject authority workforms use onlineAuth; every other
        /// media type uses onlineBibOluc.
        /// </summary>
        internal bool AddWorkform(UtilityLib.Utility.RecordMediaType eType, string sFilename)
        {
            bool bOut = false;
            if (eType == UtilityLib.Utility.RecordMediaType.NameAuthority ||
                eType == UtilityLib.Utility.RecordMediaType.SubjectAuthority)
            {
                bOut = AddWorkform(eType, sFilename, DataLib.Db.Type.onlineAuth);
            }
            else
            {
                bOut = AddWorkform(eType, sFilename, DataLib.Db.Type.onlineBibOluc);
            }
            return bOut;
        }

        public void CatalogingCreateSingleRecordMapsMenu_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(CatalogingCreateSingleRecordMapsMenu))
                {
                    return;
                }
                string path = "WorkformMaps.xml";

                if (m_Options.RDAUseWorkformsBib)
                {
                    path = "WorkformMapsRDA.xml";
                }

                AddWorkform(UtilityLib.Utility.RecordMediaType.Maps, path);
            }
            catch (Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        public void CatalogingCreateSingleRecordMixedMaterialsMenu_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(CatalogingCreateSingleRecordMixedMaterialsMenu))
                {
                    return;
                }
                string path = "WorkformMixedMaterials.xml";

                if (m_Options.RDAUseWorkformsBib)
                {
                    path = "WorkformMixedMaterialsRDA.xml";
                }

                AddWorkform(UtilityLib.Utility.RecordMediaType.MixedMaterials, path);
            }
            catch (Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        public void CatalogingCreateSingleRecordScoresMenu_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(CatalogingCreateSingleRecordScoresMenu))
                {
                    return;
                }
                string path = "WorkformScores.xml";

                if (m_Options.RDAUseWorkformsBib)
                {
                    path = "WorkformScoresRDA.xml";
                }

                AddWorkform(UtilityLib.Utility.RecordMediaType.Scores, path);
            }
            catch (Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        public void CatalogingCreateSingleRecordContinuingResourcesMenu_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(CatalogingCreateSingleRecordContinuingResourcesMenu))
                {
                    return;
                }
                string path = "WorkformSerials.xml";

                if (m_Options.RDAUseWorkformsBib)
                {
                    path = "WorkformSerialsRDA.xml";
                }

                AddWorkform(UtilityLib.Utility.RecordMediaType.Serials, path);
            }
            catch (Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        public void CatalogingCreateSingleRecordSoundRecordingsMenu_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(CatalogingCreateSingleRecordSoundRecordingsMenu))
                {
                    return;
                }

                string path = "WorkformSoundRecordings.xml";

                if (m_Options.RDAUseWorkformsBib)
                {
                    path = "WorkformSoundRecordingsRDA.xml";
                }

                AddWorkform(UtilityLib.Utility.RecordMediaType.SoundRecordings, path);
            }
            catch (Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        public void CatalogingCreateSingleRecordVisualMaterialsMenu_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(CatalogingCreateSingleRecordVisualMaterialsMenu))
                {
                    return;
                }

                string path = "WorkformVisualMaterials.xml";

                if (this.m_Options.RDAUseWorkformsBib)
                {
                    path = "WorkformVisualMaterialsRDA.xml";
                }

                AddWorkform(UtilityLib.Utility.RecordMediaType.VisualMaterials, path);
            }
            catch (Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        private void ViewWelcomeMessageMenu_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(ViewWelcomeMessageMenu))
                    return;

                if (m_HostSession != null)
                    m_HostSession.DisplayWelcomeMessage();
            }
            catch (Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        private void EditNextRecordAreaMenu_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(EditNextRecordAreaMenu))
                    return;

                if (m_RecordManager != null)
                {
                    CatRecordLib.CatRecord record = m_RecordManager.GetActiveRecord();
                    if (record != null)
                    {
                        record.SetEditorNextRecordArea();
                    }
                }
            }
            catch (Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        private void EditCutCopyPasteDeleteFieldMenu_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(EditCutCopyPasteDeleteFieldMenu))
                    return;

                if (m_RecordManager != null)
                {
                    CatRecordLib.CatRecord record = m_RecordManager.GetActiveRecord();
                    if (record != null)
                    {
                        record.EditorDeleteCurrentField();
                    }
                }
            }
            catch (Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        public void CatalogingSearchOnlineSaveFileMenu_Click( System.Object sender, System.EventArgs e )
        {
            LaunchCatalogingSearchOnlineSaveFileMenu( );
        }

        /// <summary>
        /// Searches the save file. The click handler above only forwards here. If Logon does not
        /// leave the session logged on, nothing else happens.
        /// </summary>
        private void LaunchCatalogingSearchOnlineSaveFileMenu( )
        {
            try
            {
                if (!MenuItemEnabled(CatalogingSearchOnlineSaveFileMenu))
                {
                    return;
                }

                if (!this.LoggedOn)
                    this.Logon();

                if (this.LoggedOn)
                {
                    // One dialog instance is created and reshown on each pass of the loop below.
                    SearchCatSFDlg dlg = new SearchCatSFDlg(this);
                    DialogResult res = DialogResult.OK;
                    long lResultCount = 0;
                    // Reshows the dialog until the user cancels or a search returns at least one
                    // hit. For example, a search returning 0 reopens the dialog, and one returning
                    // 5 ends the loop. With m_HostSession null the count stays 0, so the dialog
                    // keeps reappearing until Cancel.
                    while (res != DialogResult.Cancel && lResultCount < 1)
                    {
                        res = dlg.ShowDialog(this);
                        if (res == DialogResult.OK)
                        {
                            // DoEvents lets pending window messages run after the dialog closes
                            // and before the wait cursor is set and the search blocks the UI
                            // thread.
                            Application.DoEvents();
                            Cursor.Current = Cursors.WaitCursor;

                            if (m_HostSession != null)
                            {
                                DataLib.HostQuery query = new DataLib.HostQuery();
                                // For a command-line query, the entry at [0, 1] of QueryList is
                                // the command text. Otherwise the whole QueryList is converted
                                // with the save-file index type. Both kinds search the corc3Save
                                // database.
                                if (dlg.QueryType == queryType.commandLine)
                                {
                                    query.InitializeCommand(dlg.QueryList[0, 1], DataLib.Db.Type.onlineBibSave);
                                    lResultCount = m_HostSession.Search(databaseId.corc3Save, query, true);
                                }
                                else
                                {
                                    query.Initialize(dlg.QueryList, DataLib.HostQuery.IndexType.eSaveFile, true);
                                    lResultCount = m_HostSession.Search(databaseId.corc3Save, query, true);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
            finally
            {
                // The finally block restores the default cursor whether the search returned,
                // threw, or the handler left early at a guard.
                Cursor.Current = Cursors.Default;
            }
        }

        private void ViewUserInformationMenu_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(ViewUserInformationMenu))
                    return;

                // Shows user information in a modal dialog owned by this form.
                DisplayUserInfoDlg dlg = new DisplayUserInfoDlg(this);
                dlg.ShowDialog(this);
            }
            catch (Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        public void CatalogingBrowseWorldCatMenu_Click( System.Object sender, System.EventArgs e )
        {
            LaunchCatalogingBrowseWorldCatMenu( );
        }

        /// <summary>
        /// Unlike the search handlers, this runs one dialog pass with no retry loop. The result of
        /// Browse is not checked, and the browse goes to the oluc database with the dialog's query
        /// and index.
        /// </summary>
        private void LaunchCatalogingBrowseWorldCatMenu( )
        {
            try
            {
                if (!MenuItemEnabled(CatalogingBrowseWorldCatMenu))
                {
                    return;
                }

                if (!this.LoggedOn)
                    this.Logon();

                if (this.LoggedOn)
                {
                    BrowseWorldCatDlg dlg = new BrowseWorldCatDlg(this);
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        Application.DoEvents();
                        Cursor.Current = Cursors.WaitCursor;

                        if (m_HostSession != null)
                            m_HostSession.Browse(ConnexionUISchema.databaseId.oluc, dlg.BrowseQuery, dlg.BrowseIndex, true);
                    }
                }
            }
            catch (Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Writes the active record to an XML file the user picks. There is no try/catch here, so
        /// exceptions are not routed to DisplayExceptionMsg.
        /// </summary>
        private void FangTest2_Click( object sender, System.EventArgs e )
        {
            if ( (m_RecordManager == null) || (m_RecordManager.GetActiveRecord() == null) )
            {
                MessageBox.Show( this , "No active record, can not save!" , AppName );
                return;
            }
            CatRecordLib.CatRecord record = m_RecordManager.GetActiveRecord();

            SaveFileDialog save = new SaveFileDialog();
            save.Filter = "XML files (*.xml)|*.xml";

            if ( save.ShowDialog(this) == DialogResult.OK)
            {
                string theFileName = save.FileName;
                // An empty file name is rejected with a message before any record data is touched.
                if ( theFileName == "" )
                {
                    MessageBox.Show( this , "Empty file name!" , AppName );
                    return;
                }

                // These run in order: the editor contents are pulled into the record, its XML
                // nodes are created, and the record is saved to the chosen path.
                record.GetDataFromEditor();
                record.CreateXMLNodes();
                record.Save( theFileName );
            }
        }

        /// <summary>
        /// Searches online constant data, using the same retry loop as the save-file search: the
        /// dialog reappears until Cancel or at least one result.
        /// </summary>
        public void CatalogingSearchOnlineConstantDataMenu_Click( System.Object sender, System.EventArgs e )
        {
            try
            {
                if (!MenuItemEnabled(CatalogingSearchOnlineConstantDataMenu))
                {
                    return;
                }

                if (!this.LoggedOn)
                    this.Logon();

                if (this.LoggedOn)
                {
                    SearchOnlineConstantDataDlg dlg = new SearchOnlineConstantDataDlg(this);

                    DialogResult res = DialogResult.OK;
                    long lResultCount = 0;
                    while (res != DialogResult.Cancel && lResultCount < 1)
                    {
                        res = dlg.ShowDialog(this);
                        if (res == DialogResult.OK)
                        {
                            Application.DoEvents();
                            Cursor.Current = Cursors.WaitCursor;

                            if (m_HostSession != null)
                            {
                                DataLib.HostQuery query = new DataLib.HostQuery();
                                // The dialog's term list is converted with the constant-data index
                                // type and searched in corc3constantData.
                                query.Initialize(dlg.TermList, DataLib.HostQuery.IndexType.eConstData, true);

                                lResultCount = m_HostSession.Search(databaseId.corc3constantData, query, true);
                            }
                        }
                    }

                    // After the loop ends, a usage metric is posted on a thread-pool task that is
                    // not awaited, so the UI goes on at once. It is posted whether the user
                    // cancelled or found records.
                    System.Threading.Tasks.Task.Run(() => clientMetric.PostClientMetricAsync("ConstantData Online ApplyFromListBib", 0, m_UserInfo));
                }

            }
            catch (Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void AuthoritiesBrowseLCNamesAndSubjectsMenu_Click( object sender, System.EventArgs e )
        {
            LaunchAuthoritiesBrowseLCNamesAndSubjectsMenu( );
        }

        /// <summary>
        /// Browses the authority file in a single dialog pass. It passes both the root term and
        /// index and the expanded term and index to BrowseAuthority.
        /// </summary>
        private void LaunchAuthoritiesBrowseLCNamesAndSubjectsMenu( )
        {
            try
            {
                if (!MenuItemEnabled(AuthoritiesBrowseLCNamesAndSubjectsMenu))
                {
                    return;
                }

                if (!this.LoggedOn)
                    this.Logon();

                if (this.LoggedOn)
                {
                    BrowseAFDlg dlg = new BrowseAFDlg(this);
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        Application.DoEvents();
                        Cursor.Current = Cursors.WaitCursor;

                        if (m_HostSession != null)
                            m_HostSession.BrowseAuthority(ConnexionUISchema.databaseId.CorcAuthDB, dlg.RootTerm,
                                                      dlg.RootIndex, dlg.ExpandedTerm, dlg.ExpandedIndex, true);
                    }
                }
            }
            catch (Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        public void AuthoritiesSearchLCNamesAndSubjectsMenu_Click( object sender, System.EventArgs e )
        {
            LaunchAuthoritiesSearchLCNamesAndSubjectsMenu( );
        }

        /// <summary>
        /// Searches or scans authority records, reshowing the dialog while the last request came
        /// back empty. "Successful" in the flag names means that a request of that kind was sent
        /// and ran, not that it found records.
        /// </summary>
        private void LaunchAuthoritiesSearchLCNamesAndSubjectsMenu( )
        {
            try
            {
                if (!MenuItemEnabled(AuthoritiesSearchLCNamesAndSubjectsMenu))
                {
                    return;
                }

                if (!this.LoggedOn)
                    this.Logon();

                if (this.LoggedOn)
                {
                    SearchAFDlg dlg = new SearchAFDlg(this);
                    DialogResult res = DialogResult.OK;
                    long lResultCount = 0;
                    // Starting with bLastSearchSuccessful true and lResultCount 0 makes the first
                    // loop test true, so the dialog is shown at least once.
                    bool bScanEmptyState = false;
                    // Assume initially that a search was successful...
                    bool bLastSearchSuccessful = true;
                    bool bLastScanSuccessful = false;

                    // Note: the 'successful' here means that there was some data, not that 
                    //       there were actual records
                    // Re-show the dialog while the last search found no records or the last scan
                    //       returned no data, and the user has not cancelled
                    while (res != DialogResult.Cancel && 
                        (
                            (bLastSearchSuccessful && lResultCount < 1)
                            ||
                            ( bLastScanSuccessful && !bScanEmptyState )
                        )
                    )
                    {
                        // Each pass resets all flags, and only the flag for the kind of request
                        // actually sent is set true again. For example, a keyword search returning
                        // 0 leaves bLastSearchSuccessful true with a count of 0, so the loop
                        // continues. A scan whose Browse returns false leaves bScanEmptyState
                        // false, so it also continues. A scan returning true, or a search with
                        // hits, ends it.
                        bLastSearchSuccessful = false;
                        bLastScanSuccessful = false;
                        lResultCount = 0;
                        bScanEmptyState = true;
                        res = dlg.ShowDialog(this);
                        if (res == DialogResult.OK)
                        {
                            Application.DoEvents();
                            Cursor.Current = Cursors.WaitCursor;

                            // With m_HostSession null, both flags stay false after the reset, so
                            // the loop ends after an OK even though nothing was searched.
                            if (m_HostSession != null)
                            {
                                DataLib.HostQuery query = new DataLib.HostQuery();
                                switch (dlg.QueryType)
                                {
                                    case queryType.commandLine:
                                        // A command-line entry is either a scan through Browse
                                        // with the dialog's browse index or an authority command
                                        // search. The choice depends on ScanOnCommandLine.
                                        if (dlg.ScanOnCommandLine)
                                        {
                                            bLastScanSuccessful = true;
                                            bScanEmptyState = m_HostSession.Browse(databaseId.CorcAuthDB,
                                                  dlg.CommandLineQuery, dlg.BrowseIndex, true);
                                        }
                                        else
                                        {
                                            bLastSearchSuccessful = true;
                                              query.InitializeAFCommand(dlg.CommandLineQuery);
                                              // The see-reference and see-also-reference display
                                              // choices from the dialog are copied onto the query
                                              // before it is searched, here and in the keyword
                                              // case.
                                              query.ShowSeeRef = dlg.getShowSeeRefsInResults;
                                              query.ShowSeeAlsoRef = dlg.getShowSeeAlsoRefsInResults;

                                              lResultCount = m_HostSession.Search(databaseId.CorcAuthDB,
                                                  query, true);
                                        }
                                          break;
                                    case queryType.keyword:
                                          bLastSearchSuccessful = true;
                                          query.Initialize(dlg.QueryList, DataLib.HostQuery.IndexType.eAuth, true);
                                          query.ShowSeeRef = dlg.getShowSeeRefsInResults;
                                          query.ShowSeeAlsoRef = dlg.getShowSeeAlsoRefsInResults;

                                            lResultCount = m_HostSession.Search(databaseId.CorcAuthDB,
                                                query, true);
                                          break;
                                    // Any other query type sends nothing and leaves both flags
                                    // false, so the loop ends after this pass.
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void CatalogingSearchFangTest1Menu_Click( object sender, System.EventArgs e )
        {
            try
            {
                // Forwards to menuItem1_Click and shows any exception it throws.
                menuItem1_Click( sender, e );
            }
            catch (Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        private void FangTest2_Click_1( object sender, System.EventArgs e )
        {
            // Forwards to the XML save handler above, so both event subscriptions share one body.
            FangTest2_Click( sender, e );
        }

        #region Action Menu
        /// <summary>
        /// Validates the current record through m_FinalActions. When the session is not logged on,
        /// an offline-validation metric is also posted on an unawaited task.
        /// </summary>
        private void EditValidateMenu_Click( object sender, System.EventArgs e )
        {
            try
            {
                if (!MenuItemEnabled(EditValidateMenu))
                {
                    return;
                }
                Cursor.Current = Cursors.WaitCursor;
                // When m_FinalActions is null nothing is validated, but the wait cursor is still
                // set and then reset by the finally block.
                if (m_FinalActions != null)
                {
                    StringCollection messages = null;
                    m_FinalActions.Validate(true, out messages);
                    if (!LoggedOn)
                    {
                        Task.Run(() => clientMetric.PostClientMetricAsync("EditValidate Offline", 0, m_UserInfo));
                    }
                }
            }
            catch (Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg( ex, this, AppName );
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Updates holdings through m_FinalActions under a wait cursor. The holdings, lock, release
        /// and replace handlers below share this shape: each makes one call, and nothing happens
        /// when m_FinalActions is null.
        /// </summary>
        private void ActionHoldingsUpdateHoldingsMenu_Click( object sender, System.EventArgs e )
        {
            try
            {
                if (!MenuItemEnabled(ActionHoldingsUpdateHoldingsMenu))
                {
                    return;
                }
                Cursor.Current = Cursors.WaitCursor;
                if (m_FinalActions != null)
                    m_FinalActions.UpdateHoldings(true, false);
            }
            catch (Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg( ex, this, AppName );
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs the combined produce-and-update holdings action, with the same literal arguments as
        /// the plain update.
        /// </summary>
        private void ActionHoldingsProduceAndUpdateHoldingsMenu_Click( object sender, System.EventArgs e )
        {
            try
            {
                if (!MenuItemEnabled(ActionHoldingsProduceAndUpdateHoldingsMenu))
                {
                    return;
                }
                Cursor.Current = Cursors.WaitCursor;

                if (m_FinalActions != null)
                    m_FinalActions.ProduceAndUpdateHoldings(true, false);
            }
            catch (Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg( ex, this, AppName );
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Gets options for the alternate produce-and-update from a dialog built from m_Options.
        /// Only OK continues. The wait cursor is set after the dialog closes, so it does not appear
        /// while the user is choosing.
        /// </summary>
        private void ActionHoldingsAlternateProduceAndUpdateMenu_Click( object sender, System.EventArgs e )
        {
            try
            {
                if (!MenuItemEnabled(ActionHoldingsAlternateProduceAndUpdateMenu))
                {
                    return;
                }
                bool bAdProduce = false;
                bool bAllProduce = false;
                short nExtracards = 0;

                if (m_FinalActions != null)
                {
                    AltProduceDlg dlg = new AltProduceDlg(m_Options);
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        bAdProduce = dlg.AdProduce;
                        bAllProduce = dlg.AllProduce;
                        // The cast to short is unchecked by default, so an ExtraCards value
                        // outside -32768 to 32767 would wrap instead of throwing.
                        nExtracards = (short)dlg.ExtraCards;

                        Cursor.Current = Cursors.WaitCursor;
                        m_FinalActions.AltProduceAndUpdateHoldings(bAdProduce, bAllProduce, nExtracards, true, false);
                    }
                }
            }
            catch (Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg( ex, this, AppName );
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Deletes holdings through m_FinalActions, with the wait cursor restored in finally.
        /// </summary>
        private void ActionHoldingsDeleteHoldingsMenu_Click( object sender, System.EventArgs e )
        {
            try
            {
                if (!MenuItemEnabled(ActionHoldingsDeleteHoldingsMenu))
                {
                    return;
                }
                Cursor.Current = Cursors.WaitCursor;
                if (m_FinalActions != null)
                    m_FinalActions.DeleteHoldings(true);
            }
            catch (Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg( ex, this, AppName );
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Locks the record through m_FinalActions; the finally block clears the wait cursor even
        /// when Lock throws.
        /// </summary>
        private void ActionLockWorldCatRecordMenu_Click( object sender, System.EventArgs e )
        {
            try
            {
                if (!MenuItemEnabled(ActionLockWorldCatRecordMenu))
                {
                    return;
                }
                Cursor.Current = Cursors.WaitCursor;

                if (m_FinalActions != null)
                    m_FinalActions.Lock(true);
            }
            catch (Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg( ex, this, AppName );
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }                        

        /// <summary>
        /// Releases the record lock through m_FinalActions, with the same cursor handling as Lock.
        /// </summary>
        private void ActionReleaseRecordLockMenu_Click( object sender, System.EventArgs e )
        {
            try
            {
                if (!MenuItemEnabled(ActionReleaseRecordLockMenu))
                {
                    return;
                }
                Cursor.Current = Cursors.WaitCursor;

                if (m_FinalActions != null)
                    m_FinalActions.Release(true);
            }
            catch (Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg( ex, this, AppName );
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Replaces the record. StartUploadOnAction gets the menu item's name and the final actions
        /// object first, and Replace is called directly only when it returns false.
        /// </summary>
        private void ActionReplaceRecordMenu_Click( object sender, System.EventArgs e )
        {
            try
            {
                if (!MenuItemEnabled(ActionReplaceRecordMenu))
                {
                    return;
                }
                if (this.StartUploadOnAction(this.ActionReplaceRecordMenu.Name, this.m_FinalActions) == false)
                {
                    Cursor.Current = Cursors.WaitCursor;

                    if (m_FinalActions != null)
                        m_FinalActions.Replace(true);
                }
            }
            catch (Exception ex)
            {
                UtilityLib.Utility.DisplayExceptionMsg( ex, this, AppName );
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        #endregion
	}
}
