/*
 * Handles a group of main-window menu commands and the startup step that picks and loads a user
 * profile. Most menu handlers share one shape: they return early when MenuItemEnabled reports the
 * item disabled, repaint the form, then hand the work to m_ListManager, m_RecordManager,
 * m_HostSession or m_Oml, and show any exception through Utility.DisplayExceptionMsg. At startup,
 * LoadProfileTick runs once from m_LoadProfileTimer, works out the profile name from a
 * profile-selection XML file (optionally through a chooser dialog) and calls LoadProfile.
 * LoadProfile builds, in dependency order, the objects the handlers rely on: settings, options,
 * local databases, host session, record manager, keymaps, toolbars and list manager. Handlers
 * null-check those objects, so a command reached before loading finishes does nothing.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Net.Http;
using System.Resources;
using Microsoft.Win32;

using ConnexionUISchema;

using DataLib;
using OptionsLib;
using KeymapsLib;
using MacroEventLib;
using UtilityLib;
using CatRecordLib;
using ListLib;
using Remoting;
using Z3950SearchLib;
using LABELEDITORLib;


namespace Connex
{
    internal partial class AppDesktop : Form
    {
        /// <summary>
        /// Asks the host for save-file status counts, shows them in SavefileShowByStatusDlg and,
        /// when the user confirms, runs a save-file search built from the dialog's query list. The
        /// cursor is reset in finally, so an exception thrown during the host calls does not leave
        /// the wait cursor showing.
        /// </summary>
        private void LaunchCatalogingShowByOnlineSaveFileStatusMenu()
        {
            try
            {
                if (!MenuItemEnabled(CatalogingShowByOnlineSaveFileStatusMenu))
                    return;

                // Refresh repaints the form at once, before the blocking logon and host calls that
                // follow.
                this.Refresh();

                if (!LoggedOn)
                    Logon();

                // Checked again because Logon can return without logging on; in that case nothing
                // else happens.
                if (LoggedOn)
                {
                    // Processes pending window messages so the repaint finishes before the
                    // synchronous host call blocks the UI thread.
                    Application.DoEvents();
                    Cursor.Current = Cursors.WaitCursor;
                    byStatusSingle[] statuses = null;
                    byStatusDouble pair = null;
                    // On success, statuses and pair are filled through the out parameters and
                    // passed to the dialog; when the call returns false, no dialog is shown.
                    bool bResult = m_HostSession.ShowByStatus(databaseId.corc3Save, true, out statuses, out pair);
                    Cursor.Current = Cursors.Default;
                    if (bResult)
                    {
                        var dlg = new SavefileShowByStatusDlg(this, statuses, pair);
                        if (dlg.ShowDialog(this) == DialogResult.OK)
                        {
                            Application.DoEvents();
                            Cursor.Current = Cursors.WaitCursor;
                            if (m_HostSession != null)
                            {
                                HostQuery query = new HostQuery();
                                // The dialog's QueryList is turned into a query on the save-file
                                // index and searched in the same database whose statuses were
                                // shown.
                                query.Initialize(dlg.QueryList, HostQuery.IndexType.eSaveFile, true);
                                m_HostSession.Search(databaseId.corc3Save, query, true);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure in logon, the status call, the dialog or the search ends up here and
                // is shown to the user.
                Utility.DisplayExceptionMsg(e, this, AppName, null);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Moves to the previous record of the hit list the active record belongs to. Both the
        /// record's current and previous list types are stored as integers and cast to
        /// HitList.ListType for the list manager. With no active record, or before both managers
        /// exist, nothing happens.
        /// </summary>
        private void ViewNavigateRecordsAndListsBackMenu_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_RecordManager != null && m_ListManager != null)
                {
                    CatRecord record = m_RecordManager.GetActiveRecord();
                    if (record != null)
                        m_ListManager.GetPreviousRecord((HitList.ListType)record.HitListType, (HitList.ListType)record.PrevHitListType);
                }
            }
            catch (Exception ex)
            {
                Utility.DisplayExceptionMsg(ex, this, AppName, null);
            }
        }
        /// <summary>
        /// Same as the Back handler, but asks the list manager for the next record instead of the
        /// previous one.
        /// </summary>
        private void ViewNavigateRecordsAndListsForwardMenu_Click(object sender, EventArgs e)
        {
            try
            {
                if (m_RecordManager != null && m_ListManager != null)
                {
                    CatRecord record = m_RecordManager.GetActiveRecord();
                    if (record != null)
                        m_ListManager.GetNextRecord((HitList.ListType)record.HitListType, (HitList.ListType)record.PrevHitListType);
                }
            }
            catch (Exception ex)
            {
                Utility.DisplayExceptionMsg(ex, this, AppName, null);
            }
        }
        /// <summary>
        /// Stops a running macro. Running is read as an integer flag, and StopMacro is called only
        /// when it is nonzero.
        /// </summary>
        private void ToolsMacrosStopMenu_Click(object sender, EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(ToolsMacrosStopMenu))
                    return;

                this.Refresh();

                if (m_Oml != null && m_Oml.Running != 0)
                    m_Oml.StopMacro();
            }
            catch (Exception ex)
            {
                Utility.DisplayExceptionMsg(ex, this, AppName, null);
            }
        }
        /// <summary>
        /// Pauses macro recording and tells the record manager through MacroRecordingPaused. Both
        /// are skipped unless Recording is nonzero.
        /// </summary>
        private void ToolsMacrosPauseRecordingMenu_Click(object sender, EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(ToolsMacrosPauseRecordingMenu))
                    return;

                this.Refresh();

                if (m_Oml != null && m_Oml.Recording != 0)
                {
                    m_Oml.PauseRecording();
                    if (m_RecordManager != null)
                        m_RecordManager.MacroRecordingPaused = true;
                }
            }
            catch (Exception ex)
            {
                Utility.DisplayExceptionMsg(ex, this, AppName, null);
            }
        }
        /// <summary>
        /// Ends macro recording. The macro toolbar is hidden even when m_Oml is null, but the
        /// recording flags are cleared only when it exists.
        /// </summary>
        private void ToolsMacrosStopRecordingMenu_Click(object sender, EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(ToolsMacrosStopRecordingMenu))
                    return;

                HideMacroToolbar();

                if (m_Oml != null)
                {
                    // Runs before StopRecording, so whatever the record manager sends reaches
                    // m_Oml while recording is still on.
                    if (m_RecordManager != null)
                        m_RecordManager.SendRecordedEditorKeys();

                    m_Oml.StopRecording();

                    if (m_RecordManager != null)
                        m_RecordManager.MacroRecordingStarted = false;

                    // Cleared last, after the recorder and the record manager have both been told
                    // recording stopped.
                    m_bInMacroRecordingMode = false;
                }
            }
            catch (Exception ex)
            {
                Utility.DisplayExceptionMsg(ex, this, AppName, null);
            }
        }
        /// <summary>
        /// Shows the 006 guided-entry dialog for one media type and writes the result into the
        /// active record. In insert mode it adds a whole new field; in edit mode it replaces only
        /// the data of the row active in the editor. If the dialog is closed without OK, the record
        /// is left unchanged.
        /// </summary>
        private void Process006Action(UtilityLib.Utility.RecordMediaType eType, bool bInsert)
        {
            try
            {
                string sSubfield2 = "1";
                string sTag = "006";
                string sInd = "  ";

                Console.WriteLine("AppDesktop:EditorInsert006 Begin");

                InsertEdit006Dlg dlg = new InsertEdit006Dlg();
                dlg.appDesktop = this;

                // The mode and media type are set before Initialize006Variables runs. Edit mode
                // then also calls Prepare006EditDlg before the dialog is shown.
                dlg.Set006DialogType(bInsert);
                dlg.fieldType = eType;
                dlg.Initialize006Variables();
                if (!bInsert)
                    dlg.Prepare006EditDlg();
                // The outcome is read from bOKClicked rather than from the DialogResult that
                // ShowDialog returns.
                dlg.ShowDialog(this);

                if (dlg.bOKClicked)
                {
                    CatRecord activeRec = m_RecordManager.GetActiveRecord();
                    string sFieldData = dlg.GetDialogData();
                    // The new field line is the "1" prefix, then the tag, then two blank
                    // indicators, then the data. For dialog data "abc" this gives "1006  abc".
                    string s = sSubfield2 + sTag + sInd + sFieldData;
                    if (bInsert)
                    {
                        activeRec.EditorInsertNewField(true, s);
                        Console.WriteLine("AppDesktop:EditorInsert006 Done");
                    }
                    else
                    {
                        // Edits whichever row is active in the editor, and passes only the field
                        // data without the prefix, tag and indicators.
                        int iRow = activeRec.GetEditorActiveIndex();
                        activeRec.EditorEditField(iRow, sFieldData);
                    }
                }
            }
            catch (Exception e)
            {
                Utility.DisplayExceptionMsg(e, this, AppName, null);
            }
        }
        /// <summary>
        /// This handler and the seven like it below each map one menu item to a RecordMediaType and
        /// always open the dialog in insert mode.
        /// </summary>
        private void EditGuidedEntryInsert006BooksMenu_Click(object sender, EventArgs e)
        {
            if (!MenuItemEnabled(EditGuidedEntryInsert006BooksMenu))
                return;

            this.Refresh();
            Process006Action(Utility.RecordMediaType.Books, true);
        }
        private void EditGuidedEntryInsert006ComputerFilesMenu_Click(object sender, EventArgs e)
        {
            if (!MenuItemEnabled(EditGuidedEntryInsert006ComputerFilesMenu))
                return;

            this.Refresh();
            Process006Action(Utility.RecordMediaType.ComputerFiles, true);
        }
        private void EditGuidedEntryInsert006MapsMenu_Click(object sender, EventArgs e)
        {
            if (!MenuItemEnabled(EditGuidedEntryInsert006MapsMenu))
                return;

            this.Refresh();
            Process006Action(Utility.RecordMediaType.Maps, true);
        }
        private void EditGuidedEntryInsert006MixedMaterialsMenu_Click(object sender, EventArgs e)
        {
            if (!MenuItemEnabled(EditGuidedEntryInsert006MixedMaterialsMenu))
                return;

            this.Refresh();
            Process006Action(Utility.RecordMediaType.MixedMaterials, true);
        }
        private void EditGuidedEntryInsert006ScoresMenu_Click(object sender, EventArgs e)
        {
            if (!MenuItemEnabled(EditGuidedEntryInsert006ScoresMenu))
                return;

            this.Refresh();
            Process006Action(Utility.RecordMediaType.Scores, true);
        }
        private void EditGuidedEntryInsert006ContinuingResourcesMenu_Click(object sender, EventArgs e)
        {
            if (!MenuItemEnabled(EditGuidedEntryInsert006ContinuingResourcesMenu))
                return;

            this.Refresh();
            // The Continuing Resources menu item uses the Serials media type.
            Process006Action(Utility.RecordMediaType.Serials, true);
        }
        private void EditGuidedEntryInsert006SoundRecordingsMenu_Click(object sender, EventArgs e)
        {
            if (!MenuItemEnabled(EditGuidedEntryInsert006SoundRecordingsMenu))
                return;

            this.Refresh();
            Process006Action(Utility.RecordMediaType.SoundRecordings, true);
        }
        private void EditGuidedEntryInsert006VisualMaterialsMenu_Click(object sender, EventArgs e)
        {
            if (!MenuItemEnabled(EditGuidedEntryInsert006VisualMaterialsMenu))
                return;

            this.Refresh();
            Process006Action(Utility.RecordMediaType.VisualMaterials, true);
        }
        /// <summary>
        /// Shows the active record's state. Unlike the other handlers it has no MenuItemEnabled
        /// check, and it does nothing unless a record manager, an active record and the menu update
        /// handlers all exist.
        /// </summary>
        private void checkStateMenu_Click(object sender, EventArgs e)
        {
            if (m_RecordManager != null)
            {
                this.Refresh();
                CatRecordLib.CatRecord rec = m_RecordManager.GetActiveRecord();
                if (rec != null && m_menuUpdateHandlers != null)
                    this.m_menuUpdateHandlers.ShowRecordState();
            }
        }
        /// <summary>
        /// Each sort handler follows the same steps: return early when its menu item is disabled,
        /// repaint, then ask the list manager to re-sort. Nothing happens if the list manager has
        /// not been created yet.
        /// </summary>
        private void ViewSortByAuthorMenu_Click(object sender, EventArgs e)
        {
            if (!MenuItemEnabled(ViewSortByAuthorMenu))
                return;

            this.Refresh();

            if (m_ListManager != null)
                m_ListManager.SortByAuthor();
        }
        private void ViewSortByCategoryMenu_Click(object sender, EventArgs e)
        {
            if (!MenuItemEnabled(ViewSortByCategoryMenu))
                return;

            this.Refresh();

            if (m_ListManager != null)
                m_ListManager.SortByCategory();
        }
        private void ViewSortByConstantDataNameMenu_Click(object sender, EventArgs e)
        {
            if (!MenuItemEnabled(ViewSortByConstantDataNameMenu))
                return;

            this.Refresh();

            // The constant data name sort maps to the list manager's SortByCDName.
            if (m_ListManager != null)
                m_ListManager.SortByCDName();
        }
        private void ViewSortByDateMenu_Click(object sender, EventArgs e)
        {
            if (!MenuItemEnabled(ViewSortByDateMenu))
                return;

            this.Refresh();

            if (m_ListManager != null)
                m_ListManager.SortByDate();
        }
        private void ViewSortByMainEntryMenu_Click(object sender, EventArgs e)
        {
            if (!MenuItemEnabled(ViewSortByMainEntryMenu))
                return;

            this.Refresh();

            if (m_ListManager != null)
                m_ListManager.SortByMainEntry();
        }
        private void ViewSortByTitleMenu_Click(object sender, EventArgs e)
        {
            if (!MenuItemEnabled(ViewSortByTitleMenu))
                return;

            this.Refresh();

            if (m_ListManager != null)
                m_ListManager.SortByTitle();
        }
        /// <summary>
        /// Pages forward through the current list. It returns true only when the Next 100 menu item
        /// is enabled, a list manager exists and ListPageDown reports that records were retrieved.
        /// bMessages is passed straight through to ListPageDown.
        /// </summary>
        public bool GetNext100Records(bool bMessages)
        {
            bool bRetrieved = false;
            if (MenuItemEnabled(ViewNavigateRecordsAndListsNext100RecordsMenu))
                if (m_ListManager != null)
                    bRetrieved = m_ListManager.ListPageDown(bMessages);

            return bRetrieved;
        }
        private void ViewNavigateRecordsAndListsNext100RecordsMenu_Click(object sender, EventArgs e)
        {
            this.Refresh();
            // The menu path always passes true for bMessages and ignores the result.
            GetNext100Records(true);
        }
        /// <summary>
        /// Mirror of GetNext100Records: pages backward with ListPageUp, gated by the Previous 100
        /// menu item.
        /// </summary>
        public bool GetPrevious100Records(bool bMessages)
        {
            bool bRetrieved = false;
            if (MenuItemEnabled(ViewNavigateRecordsAndListsPrevious100RecordsMenu))
                if (m_ListManager != null)
                    bRetrieved = m_ListManager.ListPageUp(bMessages);

            return bRetrieved;
        }
        private void ViewNavigateRecordsAndListsPrevious100RecordsMenu_Click(object sender, EventArgs e)
        {
            this.Refresh();
            GetPrevious100Records(true);
        }
        /// <summary>
        /// Runs profile loading once from m_LoadProfileTimer. If the selection file exists, it
        /// reads whether to prompt and which profile was last used; otherwise, or on any read
        /// error, the default profile name is used.
        /// </summary>
        private void LoadProfileTick(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            // The timer is stopped first because the chooser dialog and LoadProfile pump messages,
            // which could otherwise let the tick fire again in the middle of loading.
            m_LoadProfileTimer.Stop();
            m_LoadProfileTimer.Enabled = false;

            // Determine which profile setup file - Open File dialog would be displayed?
            //
            string s = m_SystemResourceMgr.GetString("ProfileXMLFileName", m_ci);
            // The selection file name comes from resources and lives in AppProfilesPath. When the
            // file is absent, the whole selection block is skipped and the default profile loads.
            string sProfileXMLPath = System.IO.Path.Combine(AppProfilesPath, s);
            bool bExists = System.IO.File.Exists(sProfileXMLPath);
            if (bExists)
            {
                try
                {
                    // Get the selection criteria from the file
                    //
                    var ps = new ProfileSettings(sProfileXMLPath);
                    string sMainSection = m_SystemResourceMgr.GetString("ProfileXMLMainSection", m_ci);
                    string sPromptElement = m_SystemResourceMgr.GetString("ProfileXMLPromptCheckboxKey", m_ci);
                    bool bPromptCheckboxStatus = false;
                    // bPromptCheckboxStatus starts false; the chooser dialog is shown only when
                    // this setting turns it true.
                    ps.GetSetting(sMainSection, sPromptElement, ref bPromptCheckboxStatus);
                    // The default profile name and path are set before the saved name is read, so
                    // they remain in place if the read below throws or returns nothing.
                    m_sAppCurrentProfileName = m_MessageResourceMgr.GetString("AppDefaultProfile", m_ci);
                    m_sAppCurrentProfilePath = System.IO.Path.Combine(m_sAppProfilesPath, m_sAppCurrentProfileName);

                    // Display the profile chosen dialog?
                    //
                    sPromptElement = m_SystemResourceMgr.GetString("ProfileXMLDefaultKey", m_ci);
                    string sTempCurrentProfileName = ps.GetSetting(sMainSection, sPromptElement);
                    // A null or empty saved name keeps the default already in
                    // m_sAppCurrentProfileName. A non-empty saved name replaces it.
                    if (sTempCurrentProfileName == null || sTempCurrentProfileName == "")
                    {
                        /* null = because the element doesn't exist, where "" = because the user deleted
                         * it manually, which either way should not cause an exception. */
                        sTempCurrentProfileName = AppCurrentProfileName;
                    }
                    else
                    {
                        m_sAppCurrentProfileName = sTempCurrentProfileName;
                    }
                    // sPromptElement now holds the default-profile key, so the name chosen in the
                    // dialog is saved under that key and becomes the starting choice next time.
                    if (bPromptCheckboxStatus)
                    {
                        // User checked off prompt
                        var dlg = new ProfilesChooseDlg(this, m_sAppCurrentProfileName);
                        dlg.ShowDialog(this);
                        m_sAppCurrentProfileName = dlg.ProfileName;
                        // FYI - remember profile name in our default setting file
                        ps.SaveSetting(sMainSection, sPromptElement, m_sAppCurrentProfileName);
                    }
                }
                catch { /* profile settings corrupted, but we can just go on to default anyway */ }
            }

            // Runs whether or not the selection file existed. m_bProfileLoaded is set only if
            // LoadProfile returns normally.
            LoadProfile(m_sAppCurrentProfileName, true);
            m_bProfileLoaded = true;

            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Builds every per-profile object, with the order of steps set by what each one needs:
        /// paths and settings files first, then options and language, local databases, host
        /// session, record manager, keymaps (after the menu hashtable), toolbars, list manager and
        /// menu handlers, then macros and the final options pass. Failures to open the four main
        /// local databases are reported only after the window is built.
        /// </summary>
        private void LoadProfile(string sProfileName, bool bFromTimerTick)
        {
            Cursor.Current = Cursors.WaitCursor;

            // Runs before any step here reads or copies files in the current profile.
            SetupProfilePath(sProfileName);

            SetupWebLinksFile();

            SetupOptionsFile();

            // Every main-section setting below is read through this object, under the section name
            // held in sMainSetting.
            m_ProfileSettings = new ProfileSettings(m_sUserSettingsFile);

            string sMainSetting = m_SystemResourceMgr.GetString("Options", m_ci);

            SetupMainFormState(sMainSetting);

            SetupLogging(sMainSetting);

            // Text Strings file (must occur before m_Keymaps create call below where this file is used)
            m_sTextStringsPath = System.IO.Path.Combine(m_sAppCurrentProfilePath, "TextStrings.xml");

            // User's keyboard settings file
            string sLocalKeymapFileName = m_SystemResourceMgr.GetString("UserKeymapFile", m_ci);
            // The user keymap and the user spelling dictionary are both made available in the
            // current profile folder by CopyFileToCurrentProfilePath.
            CopyFileToCurrentProfilePath(sLocalKeymapFileName);

            // User's local spell checking dictionary
            string sLocalDictionaryFileName = m_SystemResourceMgr.GetString("SpellUserDictionaryName", m_ci); 
            CopyFileToCurrentProfilePath(sLocalDictionaryFileName);

            // Downloaded files from web site
            SetupDownloadableFile("ALAChars.txt");
            SetupDownloadableFile("automapDate.txt");
            SetupDownloadableFile("automapLang.txt");
            SetupDownloadableFile("automapFormat.txt");
            SetupDownloadableFile("automapMARC.txt");
            SetupDownloadableFile("automapTitle.txt");
            SetupDownloadableFile("MarcAuthRecordNAM.xml");
            SetupDownloadableFile("MarcAuthRecordSUB.xml");
            SetupDownloadableFile("MarcBibRecord.xml");
            SetupDownloadableFile("MarcLanguageCodes.ini");
            SetupDownloadableFile("OutputFormats.xml");

            SetPathToToolbarBitmaps();

            // Options
            m_Options = new Options(m_ProfileSettings, m_SystemResourceMgr, m_MessageResourceMgr, m_ci, AppDataPath);
            m_DialogSettings = new DialogSettings(m_ProfileSettings);

            m_UserInfo = new UserInfo(this);

            // Setup local dbs first, to supply actual file location to logon dlg
            m_LocalDbUI = new LocalDBUI(this);

            // set up language... need to do this before calling clientMetric.PostOptionsClientMetricAsync below.
            // Note that even languages shown in other languages after this profile load (e.g., Italian) have already
            // been set up earlier, likely to English.  We call SetInterfaceLanguage() again because looking at
            // the code, we see the first call merely sets m_ci, but the 2nd call also calls ApplyInterfaceLanguage().
            if (!m_Options.InterfaceLanguageSpecified)
            {
                PromptForUILanguageDlg promptForUILanguageDlg = new PromptForUILanguageDlg(this);
                promptForUILanguageDlg.ShowDialog(this);
                m_Options.InterfaceLanguage = promptForUILanguageDlg.LanguageSelected;
                m_Options.InterfaceLanguageSpecified = true;
            }
            SetInterfaceLanguage(m_Options.InterfaceLanguage);

            {
                ConnexMetric connexMetric = new ConnexMetric
                {
                    InterfaceLanguage = m_Options.InterfaceLanguage
                };

                // The metric post is started with Task.Run and not awaited, so startup does not
                // wait for it, and any failure stays inside that task.
                Task.Run(() =>
                {
                    return clientMetric.PostOptionsClientMetricAsync("InternationalOption", connexMetric, m_UserInfo);
                });
            }

            // These four open results are held until the end of the method and reported there.
            bool bBibOpened, bAuthOpened, bBibCDOpened, bAuthCDOpened;

            // Bibliographic File
            {
                string sFileName;
                string sMsg;
                bool bResult;

                sFileName = "";
                // Each local database path is read from the LocalFileManagerDlg dialog settings.
                // If the value is null or empty, it falls back to AppDataPath combined with a
                // default file name from resources.
                m_DialogSettings.GetSetting("LocalFileManagerDlg", "DefaultBibFile", ref sFileName);
                if (sFileName == null || sFileName == "")
                    sFileName = System.IO.Path.Combine(AppDataPath, m_SystemResourceMgr.GetString("AppDefaultBibLocalFile", m_ci));
                // The open results are kept here and reported only near the end, after the main
                // window is built. The optional MCS and ZENDATRA databases report a failure immediately
                // instead.
                bBibOpened = m_LocalDbUI.m_LocalDBBib.Initialize(sFileName);
                sFileName = "";
                m_DialogSettings.GetSetting("LocalFileManagerDlg", "DefaultAuthFile", ref sFileName);
                if (sFileName == null || sFileName == "")
                    sFileName = System.IO.Path.Combine(AppDataPath, m_SystemResourceMgr.GetString("AppDefaultAuthLocalFile", m_ci));
                bAuthOpened = m_LocalDbUI.m_LocalDBAuth.Initialize(sFileName);
                sFileName = "";
                m_DialogSettings.GetSetting("LocalFileManagerDlg", "DefaultBibCDFile", ref sFileName);
                if (sFileName == null || sFileName == "")
                    sFileName = System.IO.Path.Combine(AppDataPath, m_SystemResourceMgr.GetString("AppDefaultBibCDLocalFile", m_ci));
                bBibCDOpened = m_LocalDbUI.m_LocalDBBibCD.Initialize(sFileName);
                sFileName = "";
                m_DialogSettings.GetSetting("LocalFileManagerDlg", "DefaultAuthCDFile", ref sFileName);
                if (sFileName == null || sFileName == "")
                    sFileName = System.IO.Path.Combine(AppDataPath, m_SystemResourceMgr.GetString("AppDefaultAuthCDLocalFile", m_ci));
                bAuthCDOpened = m_LocalDbUI.m_LocalDBAuthCD.Initialize(sFileName);

                // The MCS and ZENDATRA databases are opened only when their menu options are
                // enabled, and each reports its own open failure right away in a message box.
                if (m_Options.MSCatMenuEnable)
                {
                    sFileName = "";
                    m_DialogSettings.GetSetting("LocalFileManagerDlg", "DefaultBibMCSFile", ref sFileName);
                    if (sFileName == null || sFileName == "")
                        sFileName = System.IO.Path.Combine(AppDataPath, m_SystemResourceMgr.GetString("AppDefaultBibMCSLocalFile", m_ci));
                    bResult = m_LocalDbUI.m_LocalDBBibMCS.Initialize(sFileName);
                    if (!bResult)
                    {
                        sMsg = m_MessageResourceMgr.GetString("LocalBibMCSDbNotOpened", m_ci);
                        MessageBox.Show(this, sMsg, AppName);
                    }
                }
                if (m_Options.ZENDATRAMenuEnable)
                {
                    sFileName = "";
                    m_DialogSettings.GetSetting("LocalFileManagerDlg", "DefaultBibZENDATRAFile", ref sFileName);
                    if (sFileName == null || sFileName == "")
                        sFileName = System.IO.Path.Combine(AppDataPath, m_SystemResourceMgr.GetString("AppDefaultBibZENDATRALocalFile", m_ci));
                    bResult = m_LocalDbUI.m_LocalDBBibZENDATRA.Initialize(sFileName);
                    if (!bResult)
                    {
                        sMsg = m_MessageResourceMgr.GetString("LocalBibZENDATRADbNotOpened", m_ci);
                        MessageBox.Show(this, sMsg, AppName);
                    }
                }

                // The file manager dialog object is created only after every local database has
                // been initialized.
                m_LocalFileManager = new LocalFileManagerDlg(this);
            }

            // Host Session
            m_HostSession = new HostSession(this, m_sClientVersion, m_sOSVersion);
            // The host session, FinalActions and the record manager are created in this order,
            // before the logon preload.
            m_FinalActions = new FinalActions(this);

            // RecordManager
            m_RecordManager = new RecordManager(this, m_Options);

            // PreloadLogon runs with the wait cursor shown, after pending messages are processed
            // so the window repaints first.
            if (m_HostSession != null)
            {
                Application.DoEvents();
                Cursor.Current = Cursors.WaitCursor;
                m_HostSession.PreloadLogon();
                Cursor.Current = Cursors.Default;
            }

            // Get image size
            m_sLarge = m_SystemResourceMgr.GetString("Large", m_ci);
            m_sEnglishSeparator = m_SystemResourceMgr.GetString("Separator", m_ci);
            m_sDefaultBitmapFile = m_SystemResourceMgr.GetString("DefaultBitmapName", m_ci);
            m_sBitmapFileExt = m_SystemResourceMgr.GetString("BitmapFileExt", m_ci);

            // Toolbar images default to standard size with no suffix. With large icons, the
            // "Large" resource suffix and the larger size are used, and the suffix goes just
            // before the extension, as in bitmap dir + default name + suffix + extension.
            m_sBitmapFileSuffix = "";  // default = standard size (some images use larger size)
            m_ToolbarImageSize = new System.Drawing.Size(DEFAULT_IMAGE_WIDTH, DEFAULT_IMAGE_HEIGHT);
            if (m_Options.IconSize == Options.ToolbarIconSize.eLarge)
            {
                m_sBitmapFileSuffix = m_sLarge;
                m_ToolbarImageSize = new System.Drawing.Size(DEFAULT_IMAGE_WIDTH_LARGE, DEFAULT_IMAGE_HEIGHT_LARGE);
            }

            // Image.FromFile throws when the file does not exist, and nothing in this method
            // catches that.
            m_ToolbarDefaultImage = Image.FromFile(m_sBitmapDir + m_sDefaultBitmapFile + m_sBitmapFileSuffix + m_sBitmapFileExt);

            BuildMenuHashtable();
            // MUST occur after BuildMenuHashtable()
            m_Keymaps = new Keymaps(AppName, m_sAppExePath, m_sAppCurrentProfilePath, m_Options.DefaultKeymap,
                m_Options.IgnoreAppDefaultKeymap, ConnexionMainMenuStrip, m_asMenuItemEnglishText, m_sTextStringsPath, m_htMenus);

            // MUST occur after m_Keymaps = new Keymaps()
            InitializeRemotingManager();

            // Load fixed field state in an VELTARIX record
            m_nViewVELTARIXFixedFieldState = 0;
            // The fixed-field state starts at 0 and is overwritten only when the element is
            // present in the profile.
            string sElement = m_SystemResourceMgr.GetString("ViewVELTARIXFixedFieldState", m_ci);
            if (m_ProfileSettings.DoesElementExist(sMainSetting, sElement))
                m_ProfileSettings.GetSetting(sMainSetting, sElement, ref m_nViewVELTARIXFixedFieldState);

            // Load view linked fields state
            sElement = m_SystemResourceMgr.GetString("ViewLinkedFieldsState", m_ci);
            // The default is BothLatinAndOther. The stored integer is cast only when GetSetting
            // reports success, and the cast does not check that the number names a defined member.
            m_eViewLinkedFieldsState = ViewLinkedFields.BothLatinAndOther;
            if (m_ProfileSettings.DoesElementExist(sMainSetting, sElement))
            {
                int nViewLinkedFieldsState = 0;
                if (m_ProfileSettings.GetSetting(sMainSetting, sElement, ref nViewLinkedFieldsState))
                    m_eViewLinkedFieldsState = (ViewLinkedFields)nViewLinkedFieldsState;
            }

            LoadQTTextStringsSplitButton();

            SetupStatusBarViewState(sMainSetting);

            // Client Toolstrip
            ConnexionMainMenuStrip.Dock = DockStyle.Top;
            // The saved toolbar layout string is passed through UpgradeButtonNames before use. The
            // two-rows flag read here later decides whether ClientToolStrip2 is shown.
            m_sToolbarSetting = m_ProfileSettings.GetSetting(sMainSetting, "ToolbarSetting");
            m_ProfileSettings.GetSetting(sMainSetting, "ToolbarClientShow2", ref m_bClientToolStripTwoRows);

            m_sToolbarSetting = UpgradeButtonNames(m_sToolbarSetting);

            LoadUserTools();
            LoadUserToolCustomizedMenuNames();

            // Next MDI Size
            if (m_RecordManager != null)
            {
                // The saved size has the form "width,height"; for example, "800,600" becomes
                // Size(800, 600). The state is parsed by its enum name, such as "Maximized". A
                // missing or malformed value throws and is swallowed. Because the size is assigned
                // before the state is parsed, a bad state still leaves a valid size applied.
                string sMDIChildSize = m_ProfileSettings.GetSetting(sMainSetting, "LastChildWindowSize");
                try
                {
                    string[] sWidthHeight = sMDIChildSize.Split(',');
                    Size s = new Size(Int32.Parse(sWidthHeight[0]), Int32.Parse(sWidthHeight[1]));
                    m_RecordManager.NextMDISize = s;
                    m_RecordManager.NextMDIState = (FormWindowState)Enum.Parse(typeof(FormWindowState), m_ProfileSettings.GetSetting(sMainSetting, "LastChildWindowState"));
                }
                catch { }
            }

            LoadQTUserToolsSplitButton();

            // The toolbars are built first, then their visibility is applied, then they are placed
            // at their default positions.
            InitToolbar();
            ShowHideToolStrips();

            ConnexionMainMenuStrip.Show();
            SetToolbarLocation(ClientToolStrip, m_ptDefaultClientToolStripPos);
            SetToolbarLocation(ClientToolStrip2, m_ptDefaultClientToolStrip2Pos);
            SetToolbarLocation(WCSearchToolStrip, m_ptDefaultQuickSearchToolStripPos);
            SetToolbarLocation(QuickToolsToolStrip, m_ptDefaultQuickToolsStripPos);

            SetBackColor();

            // The record manager is initialized before the list manager is created, and
            // MenuUpdateHandlers needs both managers, so it comes after them.
            InitRecordManager();

            m_ListManager = new ListManager(this);
            m_ListManager.AddWindowActivationEvent(m_WindowActivationHandler);
            m_ListManager.ForwardKey = m_ForwardKeyHandler;

            m_menuUpdateHandlers = new MenuUpdateHandlers(this, m_RecordManager, m_ListManager);

            SetMenuEnableStates(null);

            InitInstHT();

            // Report local databases that could not be opened
            if (!bBibOpened)
                MessageBox.Show(this, m_MessageResourceMgr.GetString("LocalBibDbNotOpened", m_ci), AppName);
            // These four local database failures are reported only after the main window and menus
            // are set up.
            if (!bAuthOpened)
                MessageBox.Show(this, m_MessageResourceMgr.GetString("LocalAuthDbNotOpened", m_ci), AppName);
            if (!bBibCDOpened)
                MessageBox.Show(this, m_MessageResourceMgr.GetString("LocalBibCDDbNotOpened", m_ci), AppName);
            if (!bAuthCDOpened)
                MessageBox.Show(this, m_MessageResourceMgr.GetString("LocalAuthCDDbNotOpened", m_ci), AppName);

            // Status bar uses the record font name
            if (m_Options != null)
            {
                // The status bar takes the record font name but keeps its current point size, or 9
                // points if it has no font.
                float fFontSize = 9f;
                if (AppStatusBar.Font != null)
                    fFontSize = AppStatusBar.Font.Size;
                AppStatusBar.Font = new System.Drawing.Font(m_Options.RecFontName, fFontSize);
            }

            SetButtonsState();

            // Menu accelerators
            if (m_Keymaps != null && ConnexionMainMenuStrip != null)
                m_Keymaps.UpdateMenuShortcuts(ConnexionMainMenuStrip);

            AssignToolTipsToUserTools();

            SetupWorldCatSearchingOptions();  // after reading user opts and local keymapfile

            // Macro compilation collects its errors in m_macroErrorMessages, and they are shown
            // together in one message box when that text is not empty.
            CompileMacros();
            if (m_macroErrorMessages != null && m_macroErrorMessages != "")
                MessageBox.Show(this, m_macroErrorMessages, AppName);

            // The favorite macro is launched only after all macros have been compiled.
            LaunchFavoriteMacro();

            // Primary startup (splash/startup dialog) finished?
            //
            m_SplashScreen = null;

            FileLogonMenu.Visible = true;

            LoadProfileHelper();

            // ApplyOptions runs last, once every object it may touch has been built.
            ApplyOptions(false);

            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Reads each toolbar's visibility from the profile, updates the matching View menu check
        /// mark and shows or hides the strip. Every toolbar defaults to visible except the CJK
        /// entry toolbar. A setting is read only when its element exists.
        /// </summary>
        private void ShowHideToolStrips()
        {
            string sMainSetting = m_SystemResourceMgr.GetString("Options", m_ci);
            m_bShowToolbarClient = true;
            if (m_ProfileSettings.DoesElementExist(sMainSetting, "ViewToolbar"))
                m_ProfileSettings.GetSetting(sMainSetting, "ViewToolbar", ref m_bShowToolbarClient);
            ViewToolbarsClientMenu.Checked = m_bShowToolbarClient;
            if (m_bShowToolbarClient)
            {
                ClientToolStrip.Show();
                // The second client row is shown or hidden only when two-row mode is on; otherwise
                // its visibility is left as it was.
                if (m_bClientToolStripTwoRows)
                    ClientToolStrip2.Show();
            }
            else
            {
                ClientToolStrip.Hide();
                if (m_bClientToolStripTwoRows)
                    ClientToolStrip2.Hide();
            }

            m_bShowToolbarWCQuickSearch = true;
            if (m_ProfileSettings.DoesElementExist(sMainSetting, "ViewToolbarWCQuickSearch"))
                m_ProfileSettings.GetSetting(sMainSetting, "ViewToolbarWCQuickSearch", ref m_bShowToolbarWCQuickSearch);
            ViewToolbarsWorldCatQuickSearchMenu.Checked = m_bShowToolbarWCQuickSearch;
            tsWCSearchQueryBox.Font = m_Options.RecordFont; // selected quick search box uses Options | Appearance | Record Font
            WCSearchToolStrip.Font = m_Options.RecordFont;  // rest of QuickSearch Toolstrip uses Options | Appearance | Record Font
            if (m_bShowToolbarWCQuickSearch)
                WCSearchToolStrip.Show();
            else
                WCSearchToolStrip.Hide();

            m_bShowToolbarQuickTools = true;
            if (m_ProfileSettings.DoesElementExist(sMainSetting, "ViewToolbarQuickTools"))
                m_ProfileSettings.GetSetting(sMainSetting, "ViewToolbarQuickTools", ref m_bShowToolbarQuickTools);
            ViewToolbarsQuickToolsMenu.Checked = m_bShowToolbarQuickTools;
            if (m_bShowToolbarQuickTools)
                this.QuickToolsToolStrip.Show();
            else
                this.QuickToolsToolStrip.Hide();

            // The CJK toolbar is hidden up front, so only the visible case needs handling below.
            m_bShowToolbarCJKEntry = false;
            this.CJKEntryToolStrip.Hide();
            if (m_ProfileSettings.DoesElementExist(sMainSetting, "ViewToolbarCJKEntry"))
                m_ProfileSettings.GetSetting(sMainSetting, "ViewToolbarCJKEntry", ref m_bShowToolbarCJKEntry);
            ViewToolbarsCJKEntryMenu.Checked = m_bShowToolbarCJKEntry;
            if (m_bShowToolbarCJKEntry)
            {
                // The CJK input font is 2 points larger than the record font; for example, a
                // 10-point record font gives 12 points.
                this.CJKInputCombo.Font = new System.Drawing.Font(m_Options.RecFontName, (float)m_Options.RecFontSize + 2.0f);
                this.CJKEntryToolStrip.Font = this.CJKInputCombo.Font;
                this.CJKEntryToolStrip.Show();
            }
        }
        /// <summary>
        /// Builds a fallback tooltip from the label of the matching radio button in
        /// UserToolsAssignDlg plus the tool definition, with tabs turned into spaces. For example,
        /// a text tool defined as "a\tb" becomes the text label, a space, then "a b". A type not
        /// covered by the switch gives only the definition.
        /// </summary>
        private string BuildDefaultToolTip(UserToolDefinition utd)
        {
            StringBuilder sb = new StringBuilder();
            // The dialog is created only to read its label strings and is never shown.
            UserToolsAssignDlg d = new UserToolsAssignDlg();

            switch (utd.Type)
            {
                case (Keymaps.Type.eCharacter):
                    sb.Append(d.CharacterRadioText + " ");
                    break;
                case (Keymaps.Type.eCommand):
                    sb.Append(d.MenuItemRadioText + " ");
                    break;
                case (Keymaps.Type.eMacro):
                    sb.Append(d.MacroRadioText + " ");
                    break;
                case (Keymaps.Type.eText):
                    sb.Append(d.TextRadioText + " ");
                    break;
            }
            sb.Append(utd.Definition.Replace('\t', ' '));
            return sb.ToString();
        }
        /// <summary>
        /// Fills m_UserTools for all NUM_USERTOOLS slots from the profile. Slot keys are 1-based:
        /// slot 0 reads the element named by the ToolSpace resource plus "1", and its tooltip from
        /// the UserToolTip resource plus "1". A slot with no stored definition is set to null.
        /// </summary>
        private void LoadUserTools()
        {
            string sElement = null;
            string sElementToolTip = null;
            string s = null;
            string sToolTip = null;
            UserToolDefinition utd = null;

            string sMainSetting = m_SystemResourceMgr.GetString("Options", m_ci);
            string sSpace = m_SystemResourceMgr.GetString("ToolSpace", m_ci);
            string sToolsUserTools = m_SystemResourceMgr.GetString("ToolsUserTools", m_ci);
            string sUserToolTip = m_SystemResourceMgr.GetString("UserToolTip", m_ci);
            for (int i = 0; i < NUM_USERTOOLS; i++)
            {
                sElement = sSpace + (i + 1).ToString();
                sElementToolTip = sUserToolTip + (i + 1).ToString();
                s = m_ProfileSettings.GetSetting(sMainSetting, sElement);
                sToolTip = m_ProfileSettings.GetSetting(sMainSetting, sElementToolTip);
                if (s == null)
                {
                    m_UserTools[i] = null;
                }
                else
                {
                    utd = UserToolDefinition.GetUserToolDefinitionFromString(s);
                    // The menu name for slot 0 is the ToolsUserTools resource followed by "1Menu".
                    utd.InternalMenuName = sToolsUserTools + (i + 1).ToString() + "Menu";
                    // A stored tooltip is used as is; only a missing one is replaced by the built
                    // default.
                    if (sToolTip == null)
                        sToolTip = BuildDefaultToolTip(utd);
                    utd.ToolTip = sToolTip;
                    // For Menu Item definitions, add the 'Menu' word so we can find it after non-Western
                    // languages are set (profileInterfaceLanguage=#) since 'file' and 'file.edit' menus are not found
                    // because their names are altered (ex: 'filemenu')
                    if (utd.Type == Keymaps.Type.eCommand)
                    {
                        // "Menu" is appended, the name is upgraded, then a trailing "Menu" is
                        // removed again. So "FileOpen" is checked as "FileOpenMenu", and the
                        // upgraded result is stored without the suffix. A result that does not end
                        // in "Menu" is stored unchanged.
                        utd.Definition = utd.Definition + "Menu";

                        // Get the upgraded menu name for menu names from older versions
                        utd.Definition = GetUpgradedMenuName(utd.Definition);
                        if (utd.Definition.EndsWith("Menu"))  // trim off the Menu suffix
                            utd.Definition = utd.Definition.Substring(0, utd.Definition.Length - 4);
                    }

                    m_UserTools[i] = utd;
                }
            }
        }
    }
}
