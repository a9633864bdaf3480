/*
 * Handles the desktop form's menu commands for local save files, local constant data and authority
 * records. Most handlers first check that their menu item is enabled and set a wait cursor. They
 * then hand the work to the local database UI (m_LocalDbUI), the record manager, the local file
 * manager dialog or the final-actions helper. An exception is shown in a message box, and a
 * finally block restores the cursor. The four local search commands share one loop: show a search
 * dialog, switch the default file if the user picks another one and agrees, then search until
 * something is found or the user cancels. Changing the interface language rebuilds the menu labels
 * and the file manager dialog, and pushes the new culture into the list and record managers.
 */
namespace Connex
{
    using System;
    using System.Xml.Serialization;
    using System.Text;
    using System.Drawing.Printing;
    using System.Data;
    using System.Windows.Forms;
    using System.Data.SqlClient;
    using System.Threading;
    using System.Resources;
    using System.Drawing.Imaging;
    using System.Net.Http;

    using Microsoft.Win32;


    using OptionsLib;
    using DataLib;
    using UtilityLib;
    using CatRecordLib;
    using Z3950SearchLib;
    using TemplateEditor;
    using LabelEditorLib;
    using ListLib;
    using System.Threading.Tasks;

    partial class AppDesktop : System.Windows.Forms.Form
    {
        /// <summary>
        /// Applies the named bibliographic constant data record to rec and returns true only when
        /// the apply succeeds. The lookup is skipped when the caller passes a non-null cdRecord.
        /// Otherwise the record fetched online or from the local BibCD store is written back
        /// through the ref parameter, so a caller that keeps the variable can apply the same record
        /// again without another lookup. bDisplayMessages and bFromList together decide which steps
        /// may show messages.
        /// </summary>
        private bool ApplyBibCDByName(
          CatRecordLib.CatRecord rec,
          string sNameToApply,
          UtilityLib.Utility.ApplyConstantDataFields FieldsToApply,
          bool bOnline,
          ref CatRecordLib.CatRecord cdRecord,
          bool bDisplayMessages,
          bool bFromList)
        {
            // Stays false when any precondition fails, when no constant data record is found, or
            // when the record manager rejects the apply.
            bool bStatus = false;
            // A missing host session, an empty name or a null record skips both the lookup and the
            // apply, and the method returns false.
            if ((m_HostSession != null) && (sNameToApply != "") && (rec != null))
            {
                if (bOnline)
                {
                    // Only looks the record up online when the caller did not supply one.
                    if (cdRecord == null)
                    {
                        cdRecord = GetOnlineBibCDRecord(sNameToApply, bDisplayMessages);
                    }
                    // The usage metric is posted on a thread-pool task that is not awaited, so the
                    // UI thread does not wait for it. It is posted whether or not a record was
                    // found.
                    Task.Run(async () => await clientMetric.PostClientMetricAsync("ConstantData Online ApplyByNameBib", 0, m_UserInfo));
                }
                else
                {
                    if (cdRecord == null)
                    {
                        bool bDisplayMsg = bDisplayMessages;
                        // When applying from a list, lookup messages are forced on, so a name that
                        // cannot be found is reported even if the caller asked for silence.
                        if (bFromList)
                        {
                            bDisplayMsg = true;
                        }
                        m_LocalDbUI.GetCDRecord(LocalFileBase.Type.BibCD,
                          sNameToApply, out cdRecord, bDisplayMsg);
                    }
                    // Same unawaited metric post as the online branch, with a label for the local
                    // source.
                    Task.Run(async () => await clientMetric.PostClientMetricAsync("ConstantData Local ApplyByNameBib", 0, m_UserInfo));
                }
                if (cdRecord != null)
                {
                    // The record manager's message setting is shared state, so it is saved here
                    // and put back after the apply.
                    bool bOldDisplayState = m_RecordManager.DisplayMessages;
                    m_RecordManager.DisplayMessages = bDisplayMessages;
                    // For list applies, messages from the apply itself are suppressed. This is the
                    // opposite of the lookup step above, where messages were forced on. For
                    // example, with bDisplayMessages true and bFromList true, lookup messages show
                    // but apply messages do not.
                    if (bFromList)
                    {
                        m_RecordManager.DisplayMessages = false;
                    }
                    // The casts assume rec is a BibRecord and cdRecord is a BibCDRecord. The
                    // record manager does the actual merge of the chosen FieldsToApply.
                    bStatus = m_RecordManager.ApplyBibCD((BibRecord)rec,
                      (BibCDRecord)cdRecord,
                      FieldsToApply);
                    if (bStatus)
                    {
                        // The editor fields are refreshed only after a successful apply, so the
                        // display reflects the merged fields.
                        rec.ResetEditorFields(true);
                    }
                    // Restores the message setting saved before the apply, so later users of the
                    // record manager see their own setting again.
                    m_RecordManager.DisplayMessages = bOldDisplayState;
                }
            }
            return (bStatus);

        }

        /// <summary>
        /// Exposes the macro recording flag to callers without letting them change it.
        /// </summary>
        public bool InMacroRecordingMode
        {
            get
            {
                return (m_bInMacroRecordingMode);
            }
        }
        /// <summary>
        /// Contact support requires a logged-on session. Logon is attempted when needed, and
        /// LoggedOn is checked again afterwards, so a failed or cancelled logon ends the command
        /// without showing the dialog.
        /// </summary>
        private void HelpContactSupportMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(HelpContactSupportMenu)) return;
                if (!LoggedOn) Logon();
                if (LoggedOn)
                {
                    // The dialog collects the message. Only an OK result sends it through the host
                    // session.
                    ContactVELTARIXDlg contactDlg = new ContactVELTARIXDlg(this);
                    DialogResult contactResult = contactDlg.ShowDialog(this);
                    if (contactResult == DialogResult.OK)
                    {
                        // The wait cursor covers only the send. The finally block resets it again
                        // in case the send throws.
                        Cursor.Current = Cursors.WaitCursor;

                        m_HostSession.ContactVELTARIX(contactDlg, true);

                        Cursor.Current = Cursors.Default;
                    }
                }
            }
            catch (System.Exception except)
            {
                // Exceptions go through the shared display helper, which receives the form and the
                // application name.
                Utility.DisplayExceptionMsg(except, this, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Error reporting follows the same logon-then-dialog sequence as contact support, but the
        /// report is sent by the final-actions helper.
        /// </summary>
        private void ActionReportErrorMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(ActionReportErrorMenu)) return;
                if (!LoggedOn) Logon();
                if (LoggedOn)
                {
                    ReportErrorDlg reportDlg = new ReportErrorDlg(this);
                    DialogResult reportResult = reportDlg.ShowDialog(this);
                    if (reportResult == DialogResult.OK)
                    {
                        Cursor.Current = Cursors.WaitCursor;

                        // The filled dialog itself is passed along, so the helper reads the report
                        // fields from it.
                        m_FinalActions.ReportError(reportDlg, true);

                        Cursor.Current = Cursors.Default;
                    }
                }
            }
            catch (System.Exception except)
            {
                Utility.DisplayExceptionMsg(except, this, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Opens the local file manager from the menu. Exceptions from the dialog or from store
        /// reinitialization are shown here.
        /// </summary>
        public void FileLocalFileManagerMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(FileLocalFileManagerMenu)) return;
                Cursor.Current = Cursors.WaitCursor;
                LaunchLocalFileManager(this);
            }
            catch (System.Exception except)
            {
                Utility.DisplayExceptionMsg(except, this, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// After the dialog closes, each local store whose default file was changed is
        /// reinitialized with that file. The MCS and ZENDATRA stores are reloaded only when their menus
        /// are enabled in the options.
        /// </summary>
        public void LaunchLocalFileManager(IWin32Window owner)
        {
            // ShowDialog is modal, so the change flags below are read only after the user has
            // closed the manager.
            m_LocalFileManager.ShowDialog(owner);
            if (m_LocalFileManager.DefaultBibFileChanged)
                m_LocalDbUI.m_LocalDBBib.Initialize(m_LocalFileManager.DefaultBibFile);
            if (m_LocalFileManager.DefaultAuthFileChanged)
                m_LocalDbUI.m_LocalDBAuth.Initialize(m_LocalFileManager.DefaultAuthFile);
            if (m_LocalFileManager.DefaultBibCDFileChanged)
                m_LocalDbUI.m_LocalDBBibCD.Initialize(m_LocalFileManager.DefaultBibCDFile);
            if (m_LocalFileManager.DefaultAuthCDFileChanged)
                m_LocalDbUI.m_LocalDBAuthCD.Initialize(m_LocalFileManager.DefaultAuthCDFile);
            if (m_Options.MSCatMenuEnable && m_LocalFileManager.DefaultBibMCSFileChanged)
                m_LocalDbUI.m_LocalDBBibMCS.Initialize(m_LocalFileManager.DefaultBibMCSFile);
            if (m_Options.ZENDATRAMenuEnable && m_LocalFileManager.DefaultBibZENDATRAFileChanged)
                m_LocalDbUI.m_LocalDBBibZENDATRA.Initialize(m_LocalFileManager.DefaultBibZENDATRAFile);
        }
        /// <summary>
        /// Thin wrapper so the same search can also be started from code without an event sender.
        /// </summary>
        public void CatalogingSearchLocalSaveFileMenu_Click(object sender, System.EventArgs e)
        {
            LaunchCatalogingSearchLocalSaveFileMenu();
        }
        /// <summary>
        /// Runs the bibliographic save file search loop. The dialog is built once before the loop,
        /// so each pass re-shows the same dialog object. The loop ends when the user cancels or a
        /// search returns at least one record.
        /// </summary>
        public void LaunchCatalogingSearchLocalSaveFileMenu()
        {
            try
            {
                if (!MenuItemEnabled(CatalogingSearchLocalSaveFileMenu)) return;
                Cursor.Current = Cursors.WaitCursor;
                bool bReadOnly = false;
                SearchLocalBibDlg searchLocalBibDlg = new SearchLocalBibDlg(this, bReadOnly);
                DialogResult finalSearchResult = DialogResult.OK;
                long lastTotalCount = 0;
                bool bDoSearch = true;
                // Trace: the first pass starts with OK and a count of 0. If the search then
                // returns 0 hits, the dialog opens again. If it returns 3, the loop ends. Cancel
                // ends the loop at once.
                while ((finalSearchResult != DialogResult.Cancel) && (lastTotalCount < 1))
                {
                    // Reset on every pass, so declining a file switch only skips the search for
                    // that pass.
                    bDoSearch = true;
                    finalSearchResult = searchLocalBibDlg.ShowDialog(this);
                    if (finalSearchResult == DialogResult.OK)
                    {
                        // Processes pending window messages so the area the dialog covered is
                        // repainted before the search runs.
                        System.Windows.Forms.Application.DoEvents();
                        Cursor.Current = Cursors.WaitCursor;
                        // With no file chosen, a message is shown and the count stays 0, so the
                        // dialog reopens.
                        if (searchLocalBibDlg.LocalFile == "")
                        {
                            string sMsg = m_MessageResourceMgr.GetString("LocalSearchNoFileChosen", m_ci);
                            MessageBox.Show(this, sMsg, AppName);
                        }
                        else
                        {
                            if (m_LocalDbUI != null)
                            {
                                // Compared case-insensitively, so the same path written in
                                // different case is treated as the current default and needs no
                                // prompt.
                                if (searchLocalBibDlg.LocalFile.ToLower() != m_LocalFileManager.DefaultBibFile.ToLower())
                                {
                                    // The user is asked whether to switch to the chosen file.
                                    // Declining leaves the count unchanged, so the dialog reopens.
                                    bDoSearch = GetLFSwitchPromptAnswer();
                                    if (bDoSearch)
                                    {
                                        // The store switches first, then the file manager's
                                        // default is updated, so both agree on the current
                                        // bibliographic file.
                                        m_LocalDbUI.m_LocalDBBib.SwitchFiles(searchLocalBibDlg.LocalFile, true);
                                        m_LocalFileManager.DefaultBibFile = searchLocalBibDlg.LocalFile;
                                    }
                                }
                                // The returned total drives the loop condition. Any value of 1 or
                                // more ends the loop.
                                if (bDoSearch) lastTotalCount = m_LocalDbUI.m_LocalDBBib.Search(
                                  searchLocalBibDlg.IndexList,
                                  searchLocalBibDlg.TermList,
                                  searchLocalBibDlg.OperatorList,
                                  searchLocalBibDlg.SortOrder,
                                  true, true);
                            }
                        }
                    }
                }
            }
            catch (System.Exception except)
            {
                Utility.DisplayExceptionMsg(except, this, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Searches the local bibliographic constant data store with the same loop as the save file
        /// search. An empty sort order is passed to the search.
        /// </summary>
        public void CatalogingSearchLocalConstantDataMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(CatalogingSearchLocalSaveFileMenu)) return;
                Cursor.Current = Cursors.WaitCursor;
                bool bReadOnly = false;
                SearchLocalBibConstantDataDlg searchLocalBibCDDlgCD = new SearchLocalBibConstantDataDlg(this, bReadOnly);
                DialogResult finalSearchResult = DialogResult.OK;
                long lastTotalCount = 0;
                bool bDoSearch = true;
                while ((finalSearchResult != DialogResult.Cancel) && (lastTotalCount < 1))
                {
                    bDoSearch = true;
                    finalSearchResult = searchLocalBibCDDlgCD.ShowDialog(this);
                    if (finalSearchResult == DialogResult.OK)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        Cursor.Current = Cursors.WaitCursor;
                        if (searchLocalBibCDDlgCD.LocalFile == "")
                        {
                            string sMsg = m_MessageResourceMgr.GetString("LocalSearchNoFileChosen", m_ci);
                            MessageBox.Show(this, sMsg, AppName);

                        }
                        else
                        {
                            if (m_LocalDbUI != null)
                            {
                                // Compared case-insensitively, as in the save file search.
                                if (searchLocalBibCDDlgCD.LocalFile.ToLower() !=
                                  m_LocalFileManager.
                                  DefaultBibCDFile.ToLower())
                                {
                                    bDoSearch = GetLFSwitchPromptAnswer();
                                    if (bDoSearch)
                                    {
                                        // The BibCD store switches files and the file manager
                                        // records the new default, keeping both in step.
                                        m_LocalDbUI.m_LocalDBBibCD.SwitchFiles(searchLocalBibCDDlgCD.LocalFile, true);
                                        m_LocalFileManager.DefaultBibCDFile = searchLocalBibCDDlgCD.LocalFile;
                                    }
                                }
                                if (bDoSearch)
                                    lastTotalCount =
                                      m_LocalDbUI.m_LocalDBBibCD.Search
                                      (searchLocalBibCDDlgCD.IndexList,
                                      searchLocalBibCDDlgCD.TermList,
                                      searchLocalBibCDDlgCD.OperatorList,
                                      "",
                                      true, true);
                            }
                        }
                    }
                }
                // Posted after the loop ends, whether the user cancelled or a search found
                // records, and not awaited.
                Task.Run(async () => await clientMetric.PostClientMetricAsync("ConstantData Local ApplyFromListBib", 0, m_UserInfo));
            }
            catch (System.Exception except)
            {
                // Only the exception's message text is shown, not the shared display helper used
                // by the support and file manager commands.
                MessageBox.Show(this, except.Message, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Saves the current record to the local file through the final-actions helper. Nothing
        /// happens if that helper has not been created.
        /// </summary>
        private void ActionSaveRecordToLocalFileMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(ActionSaveRecordToLocalFileMenu)) return;
                Cursor.Current = Cursors.WaitCursor;
                if (m_FinalActions != null) m_FinalActions.SaveToLocalFile(false, false, false, true);
            }
            catch (System.Exception except)
            {
                MessageBox.Show(this, except.Message, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        private void CatalogingShowByLocalSaveFileStatusMenu_Click(object sender, System.EventArgs e)
        {
            LaunchCatalogingShowByLocalSaveFileStatusMenu();
        }

        /// <summary>
        /// Shows status statistics for whichever bibliographic file the local store currently
        /// treats as its default.
        /// </summary>
        private void LaunchCatalogingShowByLocalSaveFileStatusMenu()
        {
            try
            {
                if (!MenuItemEnabled(CatalogingShowByLocalSaveFileStatusMenu)) return;
                Cursor.Current = Cursors.WaitCursor;
                LaunchLFBibStatisticsDlg(m_LocalDbUI.m_LocalDBBib.m_sCurrentDefault, false);
            }
            catch (System.Exception except)
            {
                MessageBox.Show(this, except.Message, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Fills the statistics arrays from the chosen file and shows them in a dialog. Nothing is
        /// shown when GetStatistics returns false. When the dialog is not read-only and the user
        /// presses OK, the query the dialog built is run against the bibliographic store with no
        /// sort order.
        /// </summary>
        public void LaunchLFBibStatisticsDlg(string sFileName, bool bReadOnly)
        {
            ConnexionUISchema.byStatusSingle[] BibStatuscommon;
            DataLib.Db.byStatusDouble[] BibStatuskeyValues;
            int nBibStatuskeyValues;
            // The wait cursor covers only the statistics gathering and is cleared before the modal
            // dialog opens.
            Cursor.Current = Cursors.WaitCursor;
            bool bStatus = m_LocalDbUI.m_LocalDBBib.GetStatistics(sFileName, out BibStatuscommon,
              out BibStatuskeyValues, out nBibStatuskeyValues);
            Cursor.Current = Cursors.Default;
            if (true == bStatus)
            {
                LFBibStatisticsDlg statsDlg = new LFBibStatisticsDlg(
                    this,
                    sFileName,
                    bReadOnly,
                    BibStatuscommon,
                    BibStatuskeyValues,
                    nBibStatuskeyValues);
                DialogResult statsDlgResult = statsDlg.ShowDialog(this);
                // In read-only mode the dialog is only for viewing, and its result never starts a
                // search.
                if ((!bReadOnly) && (statsDlgResult == DialogResult.OK))
                {
                    m_LocalDbUI.m_LocalDBBib.Search(statsDlg.IndexList, statsDlg.TermList,
                      statsDlg.OperatorList, null, true, true);
                }
            }
        }

        /// <summary>
        /// Displays the user's default local bibliographic constant data record. Both an empty name
        /// and a null name count as no default and produce a message instead.
        /// </summary>
        public void CatalogingShowDefaultLocalConstantDataMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(CatalogingShowDefaultLocalConstantDataMenu)) return;
                if ((m_UserInfo != null) &&
                  (m_UserInfo.DefaultLocalBibConstantDataName != "") &&
                  (m_UserInfo.DefaultLocalBibConstantDataName != null))

                {
                    // The record is looked up by name in the BibCD store, which also handles
                    // displaying it.
                    m_LocalDbUI.m_LocalDBBibCD.DisplayCDRecord(m_UserInfo.DefaultLocalBibConstantDataName, true);
                }
                else
                {
                    string sMsg = m_MessageResourceMgr.GetString("NoDefaultBibConstantDefined", m_ci);
                    MessageBox.Show(this, sMsg, AppName);
                }
            }
            catch (System.Exception except)
            {
                MessageBox.Show(this, except.Message, AppName);
            }
        }
        /// <summary>
        /// Copies the selected records. The first argument true selects copy, where the move
        /// handler below passes false.
        /// </summary>
        private void ActionCopyRecordMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(ActionCopyRecordMenu)) return;
                // The call is skipped when the local database UI does not exist.
                if (m_LocalDbUI != null) m_LocalDbUI.CopyMoveRecords(true, null, true);
            }
            catch (System.Exception except)
            {
                MessageBox.Show(this, except.Message, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Moves the selected records, using the same call as copy with the first argument false.
        /// </summary>
        private void ActionMoveRecordMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(ActionMoveRecordMenu)) return;
                if (m_LocalDbUI != null) m_LocalDbUI.CopyMoveRecords(false, null, true);
            }
            catch (System.Exception except)
            {
                MessageBox.Show(this, except.Message, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Thin wrapper so the authority save file search can also be started from code.
        /// </summary>
        public void AuthoritiesSearchLocalSaveFileMenu_Click(object sender, System.EventArgs e)
        {
            LaunchAuthoritiesSearchLocalSaveFileMenu();
        }
        /// <summary>
        /// Runs the authority save file search with the same cancel-or-found loop as the
        /// bibliographic search, against the authority store and default authority file.
        /// </summary>
        private void LaunchAuthoritiesSearchLocalSaveFileMenu()
        {
            try
            {
                if (!MenuItemEnabled(AuthoritiesSearchLocalSaveFileMenu)) return;
                Cursor.Current = Cursors.WaitCursor;
                bool bReadOnly = false;
                SearchLocalAuthDlg searchLocalAuthDlg = new SearchLocalAuthDlg(this, bReadOnly);
                DialogResult finalSearchResult = DialogResult.OK;
                long lastTotalCount = 0;
                bool bDoSearch = true;
                while ((finalSearchResult != DialogResult.Cancel) && (lastTotalCount < 1))
                {
                    bDoSearch = true;
                    finalSearchResult = searchLocalAuthDlg.ShowDialog(this);
                    if (finalSearchResult == DialogResult.OK)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        Cursor.Current = Cursors.WaitCursor;
                        if (searchLocalAuthDlg.LocalFile == "")
                        {
                            string sMsg = m_MessageResourceMgr.GetString("LocalSearchNoFileChosen", m_ci);
                            MessageBox.Show(this, sMsg, AppName);
                        }
                        else
                        {
                            if (m_LocalDbUI != null)
                            {
                                // Compared with plain string equality, so a path differing only in
                                // case counts as a different file and brings up the switch prompt.
                                if (searchLocalAuthDlg.LocalFile != m_LocalFileManager.DefaultAuthFile)
                                {
                                    bDoSearch = GetLFSwitchPromptAnswer();
                                    if (bDoSearch)
                                    {
                                        // Switches the authority store and then records the new
                                        // default in the file manager, keeping them in step.
                                        m_LocalDbUI.m_LocalDBAuth.SwitchFiles(searchLocalAuthDlg.LocalFile, true);
                                        m_LocalFileManager.DefaultAuthFile = searchLocalAuthDlg.LocalFile;
                                    }
                                }
                                // A total of 1 or more ends the loop. Zero hits reopens the
                                // dialog.
                                if (bDoSearch) lastTotalCount = m_LocalDbUI.m_LocalDBAuth.Search(
                                  searchLocalAuthDlg.IndexList,
                                  searchLocalAuthDlg.TermList,
                                  searchLocalAuthDlg.OperatorList,
                                  searchLocalAuthDlg.SortOrder,
                                  true, true);
                            }
                        }
                    }
                }
            }
            catch (System.Exception except)
            {
                MessageBox.Show(this, except.Message, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Searches the local authority constant data store with the shared loop, passing an empty
        /// sort order.
        /// </summary>
        public void AuthoritiesSearchLocalConstantDataMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(AuthoritiesSearchLocalConstantDataMenu)) return;
                Cursor.Current = Cursors.WaitCursor;
                bool bReadOnly = false;
                SearchLocalAuthConstantDataDlg searchLocalAuthCDDlgCD = new SearchLocalAuthConstantDataDlg(this, bReadOnly);
                DialogResult finalSearchResult = DialogResult.OK;
                long lastTotalCount = 0;
                bool bDoSearch = true;
                while ((finalSearchResult != DialogResult.Cancel) && (lastTotalCount < 1))
                {
                    bDoSearch = true;
                    finalSearchResult = searchLocalAuthCDDlgCD.ShowDialog(this);
                    if (finalSearchResult == DialogResult.OK)
                    {
                        System.Windows.Forms.Application.DoEvents();
                        Cursor.Current = Cursors.WaitCursor;
                        if (searchLocalAuthCDDlgCD.LocalFile == "")
                        {
                            string sMsg = m_MessageResourceMgr.GetString("LocalSearchNoFileChosen", m_ci);
                            MessageBox.Show(this, sMsg, AppName);

                        }
                        else
                        {
                            if (m_LocalDbUI != null)
                            {
                                // Compared with plain string equality, as in the authority save
                                // file search.
                                if (searchLocalAuthCDDlgCD.LocalFile != m_LocalFileManager.DefaultAuthCDFile)
                                {
                                    bDoSearch = GetLFSwitchPromptAnswer();
                                    if (bDoSearch)
                                    {
                                        m_LocalDbUI.m_LocalDBAuthCD.SwitchFiles(searchLocalAuthCDDlgCD.LocalFile, true);
                                        m_LocalFileManager.DefaultAuthCDFile = searchLocalAuthCDDlgCD.LocalFile;
                                    }
                                }
                                if (bDoSearch) lastTotalCount = m_LocalDbUI.m_LocalDBAuthCD.Search(
                                  searchLocalAuthCDDlgCD.IndexList,
                                  searchLocalAuthCDDlgCD.TermList,
                                  searchLocalAuthCDDlgCD.OperatorList,
                                  "",
                                  true, true);
                            }
                        }
                    }
                }
                // Posted once after the loop, whatever its outcome, and not awaited.
                Task.Run(async () => await clientMetric.PostClientMetricAsync("ConstantData Local ApplyFromListAuth", 0, m_UserInfo));
            }
            catch (System.Exception except)
            {
                MessageBox.Show(this, except.Message, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        private void AuthoritiesShowByLocalSaveFileStatusMenu_Click(object sender, System.EventArgs e)
        {
            LaunchAuthoritiesShowByLocalSaveFileStatusMenu();
        }

        /// <summary>
        /// Shows status statistics for the authority store's current default file.
        /// </summary>
        private void LaunchAuthoritiesShowByLocalSaveFileStatusMenu()
        {


            try
            {
                // The menu check comes before any cursor change, so a disabled item leaves the
                // cursor as it was.
                if (!MenuItemEnabled(AuthoritiesShowByLocalSaveFileStatusMenu)) return;
                Cursor.Current = Cursors.WaitCursor;
                LaunchLFAuthStatisticsDlg(m_LocalDbUI.m_LocalDBAuth.m_sCurrentDefault, false);
            }
            catch (System.Exception except)
            {
                MessageBox.Show(this, except.Message, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        /// <summary>
        /// Authority counterpart of the bibliographic statistics launcher. It gathers the authority
        /// file's statistics, shows them only when gathering succeeds, and runs the dialog's query
        /// against the authority store when the dialog is editable and closed with OK.
        /// </summary>
        public void LaunchLFAuthStatisticsDlg(string sFileName, bool bReadOnly)
        {
            ConnexionUISchema.byStatusSingle[] AuthStatuscommon;
            DataLib.Db.byStatusDouble[] AuthStatuskeyValues;
            int nAuthStatuskeyValues;
            Cursor.Current = Cursors.WaitCursor;
            bool bStatus = m_LocalDbUI.m_LocalDBAuth.GetStatistics(sFileName, out AuthStatuscommon,
              out AuthStatuskeyValues, out nAuthStatuskeyValues);
            Cursor.Current = Cursors.Default;
            if (true == bStatus)
            {
                LFAuthStatisticsDlg statsDlg = new LFAuthStatisticsDlg(
                    this,
                    sFileName,
                    bReadOnly,
                    AuthStatuscommon,
                    AuthStatuskeyValues,
                    nAuthStatuskeyValues);
                DialogResult statsDlgResult = statsDlg.ShowDialog(this);
                // Read-only callers get a view only, and no search follows.
                if ((!bReadOnly) && (statsDlgResult == DialogResult.OK))
                {
                    m_LocalDbUI.m_LocalDBAuth.Search(statsDlg.IndexList, statsDlg.TermList,
                      statsDlg.OperatorList, null, true, true);
                }
            }
        }
        /// <summary>
        /// Displays the user's default local authority constant data record. This handler has no
        /// try block, so an exception from the display call passes to whatever raised the click.
        /// </summary>
        private void AuthoritiesShowDefaultLocalConstantDataMenu_Click(object sender, System.EventArgs e)
        {
            if (!MenuItemEnabled(AuthoritiesShowDefaultLocalConstantDataMenu)) return;
            // Both an empty name and a null name are treated as no default.
            if ((m_UserInfo != null) &&
              (m_UserInfo.DefaultLocalAuthConstantDataName != "") &&
              (m_UserInfo.DefaultLocalAuthConstantDataName != null))
            {
                m_LocalDbUI.m_LocalDBAuthCD.DisplayCDRecord(m_UserInfo.DefaultLocalAuthConstantDataName, true);
            }
            else
            {
                string sMsg = m_MessageResourceMgr.GetString("NoDefaultAuthConstantDefined", m_ci);
                MessageBox.Show(this, sMsg, AppName);
            }
        }
        /// <summary>
        /// Every authority workform command follows the same pattern. It picks a standard workform
        /// file, switches to the RDA variant when the RDAUseWorkformsAuth option is on, and adds it
        /// as a name authority record. For example, with the option on, this one loads
        /// WorkformNameBlankRDA.xml.
        /// </summary>
        private void AuthoritiesCreateSingleRecordBlankRecordMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(AuthoritiesCreateSingleRecordBlankRecordMenu)) return;
                string WorkformName = "WorkformNameBlank.xml";
                if (m_Options.RDAUseWorkformsAuth) WorkformName = "WorkformNameBlankRDA.xml";
                AddWorkform(Utility.RecordMediaType.NameAuthority, WorkformName);
            }
            catch (System.Exception except)
            {
                MessageBox.Show(this, except.Message, AppName);
            }
        }
        /// <summary>
        /// Conference name workform. It uses the RDA file name when the authority RDA option is
        /// set.
        /// </summary>
        private void AuthoritiesCreateSingleRecordConferenceNameMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(AuthoritiesCreateSingleRecordConferenceNameMenu)) return;
                string WorkformName = "WorkformNameConference.xml";
                if (m_Options.RDAUseWorkformsAuth) WorkformName = "WorkformNameConferenceRDA.xml";
                AddWorkform(Utility.RecordMediaType.NameAuthority, WorkformName);
            }
            catch (System.Exception except)
            {
                MessageBox.Show(this, except.Message, AppName);
            }
        }
        /// <summary>
        /// Corporate name workform, with the same RDA choice.
        /// </summary>
        private void AuthoritiesCreateSingleRecordCorporateNameMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(AuthoritiesCreateSingleRecordCorporateNameMenu)) return;
                string WorkformName = "WorkformNameCorporate.xml";
                if (m_Options.RDAUseWorkformsAuth) WorkformName = "WorkformNameCorporateRDA.xml";
                AddWorkform(Utility.RecordMediaType.NameAuthority, WorkformName);
            }
            catch (System.Exception except)
            {
                MessageBox.Show(this, except.Message, AppName);
            }
        }
        /// <summary>
        /// Family name workform, with the same RDA choice.
        /// </summary>
        private void AuthoritiesCreateSingleRecordFamilyMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(AuthoritiesCreateSingleRecordFamilyMenu)) return;
                string WorkformName = "WorkformNameFamily.xml";
                if (m_Options.RDAUseWorkformsAuth) WorkformName = "WorkformNameFamilyRDA.xml";
                AddWorkform(Utility.RecordMediaType.NameAuthority, WorkformName);
            }
            catch (System.Exception except)
            {
                MessageBox.Show(this, except.Message, AppName);
            }
        }
        /// <summary>
        /// Geographic name workform, with the same RDA choice.
        /// </summary>
        private void AuthoritiesCreateSingleRecordGeographicsMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(AuthoritiesCreateSingleRecordGeographicsMenu)) return;
                string WorkformName = "WorkformNameGeographics.xml";
                if (m_Options.RDAUseWorkformsAuth) WorkformName = "WorkformNameGeographicsRDA.xml";
                AddWorkform(Utility.RecordMediaType.NameAuthority, WorkformName);
            }
            catch (System.Exception except)
            {
                MessageBox.Show(this, except.Message, AppName);
            }
        }
        /// <summary>
        /// Name/title workform, with the same RDA choice.
        /// </summary>
        private void AuthoritiesCreateSingleRecordNameTitleMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(AuthoritiesCreateSingleRecordNameTitleMenu)) return;
                string WorkformName = "WorkformNameNameTitle.xml";
                if (m_Options.RDAUseWorkformsAuth) WorkformName = "WorkformNameNameTitleRDA.xml";
                AddWorkform(Utility.RecordMediaType.NameAuthority, WorkformName);
            }
            catch (System.Exception except)
            {
                MessageBox.Show(this, except.Message, AppName);
            }
        }
        /// <summary>
        /// Personal name workform, with the same RDA choice.
        /// </summary>
        private void AuthoritiesCreateSingleRecordPersonalNameMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(AuthoritiesCreateSingleRecordPersonalNameMenu)) return;
                string WorkformName = "WorkformNamePersonal.xml";
                if (m_Options.RDAUseWorkformsAuth) WorkformName = "WorkformNamePersonalRDA.xml";
                AddWorkform(Utility.RecordMediaType.NameAuthority, WorkformName);
            }
            catch (System.Exception except)
            {
                MessageBox.Show(this, except.Message, AppName);
            }
        }
        /// <summary>
        /// Series workform, with the same RDA choice.
        /// </summary>
        private void AuthoritiesCreateSingleRecordSeriesMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(AuthoritiesCreateSingleRecordSeriesMenu)) return;
                string WorkformName = "WorkformNameSeries.xml";
                if (m_Options.RDAUseWorkformsAuth) WorkformName = "WorkformNameSeriesRDA.xml";
                AddWorkform(Utility.RecordMediaType.NameAuthority, WorkformName);
            }
            catch (System.Exception except)
            {
                MessageBox.Show(this, except.Message, AppName);
            }
        }
        /// <summary>
        /// Uniform title workform, with the same RDA choice.
        /// </summary>
        private void AuthoritiesCreateSingleRecordUniformTitleMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(AuthoritiesCreateSingleRecordUniformTitleMenu)) return;
                string WorkformName = "WorkformNameUniformTitle.xml";
                if (m_Options.RDAUseWorkformsAuth) WorkformName = "WorkformNameUniformTitleRDA.xml";
                AddWorkform(Utility.RecordMediaType.NameAuthority, WorkformName);
            }
            catch (System.Exception except)
            {
                MessageBox.Show(this, except.Message, AppName);
            }
        }
        /// <summary>
        /// Switches the interface culture. A null argument, or one equal to the current selection,
        /// returns without any change.
        /// </summary>
        private void SetInterfaceLanguage(string sLanguage)
        {
            if ((sLanguage != null) && (sLanguage != m_sCurrentSelectedLanguage))
            {
                // The fallback culture, kept when no supported entry matches.
                m_sCurrentSelectedLanguage = "en-US";
                // Scans column 0 of m_saCulturesSupported for sLanguage and takes the column 1
                // value as the culture name. If several rows match, the last one wins. For
                // example, a match in row 2 sets the culture to m_saCulturesSupported[2, 1].
                for (int i = 0; i < m_nNumCulturesSupported; i++)
                {
                    if (m_saCulturesSupported[i, 0] == sLanguage)
                    {
                        m_sCurrentSelectedLanguage = m_saCulturesSupported[i, 1];
                    }
                }
                // m_ci is the culture the message resource lookups in this class use. The thread's
                // UI culture is set with useUserOverride false, so user overrides from the system
                // settings are ignored.
                m_ci = new System.Globalization.CultureInfo(m_sCurrentSelectedLanguage);
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(m_sCurrentSelectedLanguage, false);
                // Menu labels are reloaded only after both cultures are set, so they come from the
                // new culture.
                LoadMenuLabels();
                // A new file manager dialog replaces the old one. LaunchLocalFileManager and the
                // search commands read their default files from this new instance.
                m_LocalFileManager = new LocalFileManagerDlg(this);

                // The managers may not exist yet, so each one is updated only when present.
                if (m_ListManager != null)
                {
                    m_ListManager.ApplyCultureChange(System.Threading.Thread.CurrentThread.CurrentUICulture);
                }

                if (m_RecordManager != null)
                {
                    // The record manager gets m_ci as its Culture and is also told about the
                    // thread's new UI culture.
                    m_RecordManager.Culture = m_ci;
                    m_RecordManager.ApplyCultureChange(System.Threading.Thread.CurrentThread.CurrentUICulture);
                }
            }
        }
        /// <summary>
        /// Adds the current record to the authority file through the final-actions helper, under a
        /// wait cursor that the finally block always restores.
        /// </summary>
        private void ActionAddToAuthorityFileMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(ActionAddToAuthorityFileMenu)) return;
                Cursor.Current = Cursors.WaitCursor;
                if (m_FinalActions != null) m_FinalActions.AddToAuthorityFile(true);
            }
            catch (System.Exception except)
            {
                MessageBox.Show(this, except.Message, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
