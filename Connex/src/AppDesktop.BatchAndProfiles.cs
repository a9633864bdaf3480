/*
 * Handles a group of main-window menu commands: submitting and recalling records for review,
 * applying and defaulting local constant data, locking linked authority records, spell checking,
 * batch search key entry, label printing, batch report viewing and printing, the local holdings
 * launch, profile switching, field linking, list views and transliteration. Many handlers follow
 * one shape: check the menu item's enabled state, require the needed manager objects to be
 * non-null, act on the active record or else the active list, post a usage metric on a background
 * task, show any exception in a message box titled AppName and restore the default cursor. They
 * share the form's m_RecordManager, m_ListManager, m_FinalActions, m_Options and m_UserInfo.
 * StartLabelBatch creates m_BatchLabelPrinter and EndLabelBatch disposes it, so a label batch must
 * be started before it is ended. SwitchProfiles saves settings while the old profile's objects
 * still exist, then drops them and loads the chosen profile.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Xml.Linq;
using System.Net.Http;
using System.Threading.Tasks;


using LabelEditorLib;
using Microsoft.Win32;
using Z3950SearchLib;

namespace Connex
{
    internal partial class AppDesktop : System.Windows.Forms.Form
    {
        // action menu
        private void ActionSubmitForReviewMenu_Click(object sender, System.EventArgs e)
        {
            // Submits the active record, or the records of the active save-file list, for review.
            // An open record takes precedence, and the list branch is reached only when
            // GetActiveRecord returns null. Any exception is shown in a message box titled
            // AppName, and the finally block restores the cursor even after an early return.
            try
            {
                // Returning here when the menu item is disabled makes the command a no-op in that
                // state.
                if (!MenuItemEnabled(ActionSubmitForReviewMenu))
                {
                    return;
                }

                // All three of the final actions, record manager and host session must exist; if
                // any is null the click does nothing and shows no message.
                if (m_FinalActions != null && m_RecordManager != null && m_HostSession != null)
                {
                        CatRecordLib.CatRecord currentRecord = m_RecordManager.GetActiveRecord();
                    // For a record, the dialog gets the record's bib flag, so an authority record
                    // opens the same dialog as the authority lists further down.
                    if (currentRecord != null)
                    {
                        // its a record
                        SubmitForReviewDlg dlg = new SubmitForReviewDlg(this, currentRecord.IsBibRecord());
                        // dr starts as OK and bCompleted as false so that the loop body runs at
                        // least once.
                        DialogResult dr = DialogResult.OK;
                        bool bCompleted = false;

                        // The dialog is shown again until the user cancels or SubmitForReview
                        // returns true. A submit that returns false sends the user back to the
                        // same dialog object for another try.
                        while (dr != DialogResult.Cancel && !bCompleted)
                        {
                            dr = dlg.ShowDialog(this);
                            if (dr == DialogResult.OK)
                            {
                                Cursor.Current = Cursors.WaitCursor;

                                // call final actions submit for review
                                bCompleted = m_FinalActions.SubmitForReview(dlg.InstCodes, true);
                                
                                // The metric is posted on a thread-pool task that is never
                                // awaited, so the menu action does not wait for the network call.
                                // It is posted on every OK, including attempts where
                                // SubmitForReview returned false.
                                var x = Task.Run(
                                    () => clientMetric.PostClientMetricAsync(
                                             "SubmitForReview", 0,
                                             this.m_UserInfo
                                         )
                                 );
                            }
                        }
                    }
                    else
                    {
                        // With no active record, the outcome depends on the active list type. A
                        // null list manager leaves the command doing nothing.
                        if (m_ListManager != null)
                        {
                            // its a list
                            // are there any records that can be submitted?
                            DataLib.HitList.ListType type = m_ListManager.GetActiveListType();
                            // bAllowSingle fills the dialog parameter that the record branch fills
                            // with IsBibRecord. It stays true for the two bib save lists and
                            // becomes false for the two authority lists.
                            bool bAllowSingle = true;
                            // bAllowSubmitForReview is cleared for every list type except the two
                            // authority lists and the two bib lists tested below. For example, an
                            // onlineBibOlucBrief list reaches the inner branch, the flag is
                            // cleared and no dialog opens.
                            bool bAllowSubmitForReview = true;

                            // The online and local authority save-file lists open the dialog
                            // for authority records (bBib false).
                            if (type == DataLib.HitList.ListType.onlineAuthSave || type == DataLib.HitList.ListType.localAuth)
                            {
                                bAllowSingle = false;
                            }
                            else
                            {
                                // Among the other list types, only the local and online bib
                                // save-file lists can be submitted. Any other list type leaves the
                                // menu as a no-op.
                                if (type != DataLib.HitList.ListType.localBib && type != DataLib.HitList.ListType.onlineBibCatSave)
                                {
                                    bAllowSubmitForReview = false;
                                }
                            }

                            if (bAllowSubmitForReview)
                            {
                                // Unlike the record branch, the list dialog is shown only once. A
                                // cancel ends the command, and a submit that does not complete is
                                // not offered again.
                                SubmitForReviewDlg dlg = new SubmitForReviewDlg(this, bAllowSingle);
                                if (dlg.ShowDialog(this) == DialogResult.OK)
                                {
                                    Cursor.Current = Cursors.WaitCursor;

                                    // The return value of SubmitForReview is not checked here, so
                                    // the metric below is posted whatever the submit's outcome.
                                    m_FinalActions.SubmitForReview(dlg.InstCodes, true);

                                    var x = Task.Run(
                                             () => clientMetric.PostClientMetricAsync(
                                                      "SubmitForReview", 0,
                                                      this.m_UserInfo
                                                  )
                                     );
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors from the dialog, the submit or the list manager surface here. Exceptions
                // inside the metric task do not, because that task is not awaited.
                MessageBox.Show(this, ex.Message, AppName);
            }
            finally
            {
                // Resetting in finally keeps the wait cursor set before the submit from outliving
                // the handler on success, failure or early return.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Recalls submitted records through the final actions object. The handler does no record
        /// or list lookup of its own and passes true straight to RecallSubmitted.
        /// </summary>
        private void ActionRecallSubmittedRecordMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(ActionRecallSubmittedRecordMenu))
                {
                    return;
                }

                // The wait cursor is set only after the enabled check, so clicking a disabled item
                // leaves the cursor alone.
                Cursor.Current = Cursors.WaitCursor;

                if (m_FinalActions != null)
                {
                    m_FinalActions.RecallSubmitted(true);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, AppName);
             }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Applies the default local constant data through ApplyDefaultCD with the fixed arguments
        /// false and true. The finally block resets the cursor whatever the helper did with it.
        /// </summary>
        private void EditConstantDataLocalApplyDefaultMenu_Click(object sender, EventArgs e)
        {
            try
            {
                ApplyDefaultCD(false, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// ApplyCDByName is called with a null name and 0, plus the same false/true pair that the
        /// default-apply handler passes.
        /// </summary>
        private void EditConstantDataLocalApplyByNameMenu_Click(object sender, EventArgs e)
        {
            try
            {
                ApplyCDByName(null, 0, false, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Chooses which local constant data search to open from what is active. An open record's
        /// type wins over the list type, and the chosen search handler is called with this
        /// handler's sender and event args.
        /// </summary>
        private void EditConstantDataLocalApplyFromListMenu_Click(object sender, EventArgs e)
        {
            try
            {
            // if a record is open use its bib or auth type to determine which list to pull from
                CatRecordLib.CatRecord currentRecord = m_RecordManager.GetActiveRecord();
                // A record that is neither bib nor authority matches neither branch, and nothing
                // opens.
                if (currentRecord != null)
                {
                    if (currentRecord.IsBibRecord())
                    {
                        CatalogingSearchLocalConstantDataMenu_Click(sender, e);
                    }
                    else if (currentRecord.IsAuthRecord())
                    {
                        AuthoritiesSearchLocalConstantDataMenu_Click(sender, e);
                    }
                }
                // if a list is open use its bib or auth type to determine which list to pull from
                else
                {
                    if (m_ListManager != null)
                    {
                        DataLib.HitList.ListType type = m_ListManager.GetActiveListType();
                        // Four list types route to the bib search, including the brief list and
                        // the ZENDATRA save list that Submit for Review does not accept. The two
                        // authority list types route to the authority search.
                        switch (type)
                        {
                            case DataLib.HitList.ListType.localBib:
                            case DataLib.HitList.ListType.onlineBibCatSave:
                            case DataLib.HitList.ListType.onlineBibOlucBrief:
                            case DataLib.HitList.ListType.onlineBibZENDATRASaveList:
                                {
                                    // bib record
                                    CatalogingSearchLocalConstantDataMenu_Click(sender, e);
                                    break;
                                }

                            case DataLib.HitList.ListType.onlineAuthSave:
                            case DataLib.HitList.ListType.localAuth:
                                {
                                    // auth record
                                    AuthoritiesSearchLocalConstantDataMenu_Click(sender, e);
                                    break;
                                }
                            // Any other list type is ignored, and no message is shown.
                            default:
                                {
                                    // invalid list types
                                    break;
                                }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors raised inside either search handler are reported here as well.
                MessageBox.Show(this, ex.Message, AppName);
            }
        }

        /// <summary>
        /// Makes the active local constant data record the default for its record type, limited to
        /// the fields the user picks.
        /// </summary>
        private void EditConstantDataLocalSetAsDefaultMenu_Click(object sender, EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(EditConstantDataLocalSetAsDefaultMenu))
                {
                    return;
                }

                // The enabled state is checked twice. MenuItemEnabled reads the item as it stands,
                // then SetMenuEnableStates(null) recomputes every enable state and
                // IsMenuItemEnabled looks the item up by name, so a state that changed since the
                // menu was drawn still stops the command.
                SetMenuEnableStates(null);

                if (!IsMenuItemEnabled("EditConstantDataLocalSetAsDefaultMenu"))
                {
                    return;
                }

                // Both objects are used below: final actions may save the record first, and the
                // local database UI stores the default.
                if (m_LocalDbUI == null || m_FinalActions == null)
                {
                    return;
                }

                // do we have an active record and is it valid?
                CatRecordLib.CatRecord activeRecord = m_RecordManager.GetActiveRecordFromEditor();
                // Only an offline constant data record qualifies. A null record short-circuits the
                // test, and online or ordinary records fall through without any message.
                if (activeRecord != null &&
                    activeRecord.IsConstantDataRecord() &&
                    activeRecord.IsOnline() == false)
                {
                    // A null name and an empty name are both treated as a record that was never
                    // saved.
                    if (activeRecord.CDName == "" || activeRecord.CDName == null)
                    {
                        // record has not been saved, so prompt for that. We want to allow the save decision
                        // to default to NOT saving the local file
                        Cursor.Current = Cursors.WaitCursor;
                        m_FinalActions.SaveToLocalFile(false, false, false, true);
                    }

                    // allow choice of fields to apply
                    ConstantDataPromptForApplyFields dlg = new ConstantDataPromptForApplyFields(this);
                    // Cancelling the field prompt sets no default, but any save made just above
                    // stays in place.
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        // flush the event pump to allow the paint to complete on the dialog
                        Application.DoEvents();

                        // The wait cursor is set after DoEvents so the closed dialog has repainted
                        // before the long call starts.
                        Cursor.Current = Cursors.WaitCursor;
                        // now call into local local db ui object to do the actual work
                        m_LocalDbUI.SetDefaultCDInfo(activeRecord.Type, activeRecord.CDName, (int)dlg.FieldsToApply, true);

                        // telemetry
                        if (activeRecord.IsBibRecord())
                        {
                            var x = Task.Run(
                                     () => clientMetric.PostClientMetricAsync(
                                              "ConstantData Local SetAsDefaultBib", 0,
                                              this.m_UserInfo
                                          )
                            );
                        }

                        if (activeRecord.IsAuthRecord())
                        {
                            var x = Task.Run(
                                     () => clientMetric.PostClientMetricAsync(
                                              "ConstantData Local SetAsDefaultAuth", 0,
                                              this.m_UserInfo
                                          )
                            );
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Each call refreshes the active list, whether or not the menu command changed anything.
        /// Nothing happens when no list manager exists.
        /// </summary>
        private void OnMenuComplete(object sender, System.EventArgs e)
        {
            //This method is to take care of the dynamic 
            //update when there is a status change update 
            //(Update, Replace, Replace & Export) in the maintenance
            if (m_ListManager != null)
            { 
                m_ListManager.RefreshActiveList(); 
            }
        }

        private void ActionLockLinkedAuthorityRecordMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The conditions are tested left to right, so the logged-on state and final
                // actions are checked only for an enabled item. The lock runs only while logged
                // on.
                if (MenuItemEnabled(ActionLockLinkedAuthorityRecordMenu) && LoggedOn && m_FinalActions != null)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    m_FinalActions.LockLinkedAuthorityRecord(true);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        // tools menu
        private void ToolsCheckSpellingMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                // With no record manager or no open record, nothing is checked and no metric is
                // posted.
                if (this.m_RecordManager != null)
                {
                    CatRecordLib.CatRecord currentRecord = m_RecordManager.GetActiveRecord();
                    if (currentRecord != null)
                    {
                        // Every spelling rule comes from the current options. The profile path is
                        // passed along with them, so each profile keeps its own spelling data.
                        currentRecord.SpellCheck(m_Options.SpellFieldsToCheck, m_Options.IgnoreCapitalizedWords, m_Options.IgnoreAllCapsWords, m_Options.IgnoreWordsWithNumbers, m_Options.IgnoreDomainNames, m_Options.Spell505Ignore, m_Options.SpellMainLanguage, m_sAppCurrentProfilePath);

                        var x = Task.Run(
                                 () => clientMetric.PostClientMetricAsync(
                                          "CheckSpelling", 0,
                                          this.m_UserInfo
                                      )
                        );
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Opens batch search key entry for bibliographic keys on the default bib local file.
        /// </summary>
        private void BatchEnterBibliographicSearchKeysMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (MenuItemEnabled(BatchEnterBibliographicSearchKeysMenu))
                {
                    LaunchBatchEnterBibSearchKeys(this, m_LocalFileManager.DefaultBibFile);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

        }

        /// <summary>
        /// Public so that other callers can open the dialog with their own owner window and file.
        /// The dialog is built with this form and the Bib file type and shown modally, so the call
        /// returns only after the dialog closes.
        /// </summary>
        public void LaunchBatchEnterBibSearchKeys(IWin32Window owner, string sFile)
        {
            BatchEnterSearchKeysDlg dlg = new BatchEnterSearchKeysDlg(this, DataLib.LocalFileBase.Type.Bib, sFile);
            dlg.ShowDialog(owner);
        }

        private void BatchEnterAuthoritySearchKeysMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (MenuItemEnabled(BatchEnterAuthoritySearchKeysMenu))
                {
                    LaunchBatchEnterAuthSearchKeys(this, m_LocalFileManager.DefaultAuthFile);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

        }

        /// <summary>
        /// Same as the bibliographic version, except the dialog is built with the Auth file type.
        /// </summary>
        public void LaunchBatchEnterAuthSearchKeys(IWin32Window owner, string sFile)
        {
            BatchEnterSearchKeysDlg dlg = new BatchEnterSearchKeysDlg(this, DataLib.LocalFileBase.Type.Auth, sFile);
            dlg.ShowDialog(owner);
        }

        /// <summary>
        /// Calls LaunchProcessBatch directly, with no enable check, cursor handling or error box of
        /// its own.
        /// </summary>
        private void BatchProcessBatchMenu_Click(object sender, System.EventArgs e)
        {
            LaunchProcessBatch();
        }

        /// <summary>
        /// Prints labels through final actions for the user's default holding library, then posts a
        /// metric.
        /// </summary>
        public void FilePrintLabelsMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (m_FinalActions != null)
                {
                    // sHoldingLibrary starts empty, so the test below replaces it with the holding
                    // library code from m_UserInfo.
                    string sHoldingLibrary = "";

                    // use the default holding library specified in options
                    if (sHoldingLibrary == null || sHoldingLibrary.Length <= 0)
                    {
                        sHoldingLibrary = m_UserInfo.HoldLibCode;
                    }

                    bool sendToBindery = false;

                    // sendToBindery is false, the four string arguments are empty, and 1 is passed
                    // as the default count value. The pocket-label tag setting comes from options.
                    m_FinalActions.PrintLabels(true, sendToBindery, sHoldingLibrary, "", "", "", "", 1 /*default*/, true, m_Options.TagOnPocketLabel);

                    var x = Task.Run(
                             () => clientMetric.PostClientMetricAsync(
                                      "PrintLabel Menu", 0,
                                      this.m_UserInfo
                                  )
                    );
                }
            }
            catch (Exception ex)
            {
                // EndLabelBatch closes and disposes any batch printer left open before the error
                // is shown. The next print then starts a new batch through StartLabelBatch instead
                // of reusing the half-finished one.
                EndLabelBatch();
                MessageBox.Show(this, ex.Message, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Makes sure the shared batch label printer exists and has a job running, and returns true
        /// when it does. Each successful start needs a matching EndLabelBatch to finish the job and
        /// release the view.
        /// </summary>
        public bool StartLabelBatch()
        {
            bool bStarted = false;

            // verify label printer value
            bool bFoundPrinter = false;
            // The configured printer name is compared with each installed printer name using
            // exact, case-sensitive string equality, and the loop stops at the first match. For
            // example, "Label1" in options does not match an installed "label1", and the batch is
            // refused.
            for (int iPrinter = 0; iPrinter < PrinterSettings.InstalledPrinters.Count && !bFoundPrinter; iPrinter++)
            {

                if (m_Options.PrintingPageLabelPrinter == PrinterSettings.InstalledPrinters[iPrinter])
                {
                    bFoundPrinter = true;
                }
            }
            // The printer check runs on every call, even when a batch is already open. A missing
            // printer shows the resource message and returns false, leaving any existing batch
            // untouched.
            if (!bFoundPrinter)
            {
                // The resource text is shown as it is, with nothing formatted into it.
                string strFormatString = m_MessageResourceMgr.GetString("PrinterNotFound", m_ci);
                MessageBox.Show(this, strFormatString, AppName);
                return false;
            }

            // open up a document to be printed.
            if (m_BatchLabelPrinter == null)
            {
                // create the LabelEditView control
                m_BatchLabelPrinter = new LabelEditorLib.LabelEditView(true);
                // The new view is configured entirely from m_Options before StartBatchJob: offsets
                // and units first, then font, printer, output and format settings.
                m_BatchLabelPrinter.SetPrintOffsets(m_Options.LabelPrintLeftOffset, m_Options.LabelPrintTopOffset, m_Options.LabelPrintUnits);

                // No save-settings callback is attached to the batch view.
                m_BatchLabelPrinter.SaveSettingsEvent = null;
                m_BatchLabelPrinter.CtrlFontSize = (int)m_Options.LabelFontSize;
                m_BatchLabelPrinter.CtrlFontName = m_Options.LabelFontName;

                // set font and printer name
                m_BatchLabelPrinter.LabelPrinter = m_Options.PrintingPageLabelPrinter;

                // options
                m_BatchLabelPrinter.UseBold = m_Options.LabelBold;
                m_BatchLabelPrinter.PrintFile = m_Options.LabelPrintFile;
                m_BatchLabelPrinter.PrintToFile = m_Options.LabelPrintOutputToFile;
                m_BatchLabelPrinter.PromptForOptions = m_Options.LabelPrintPromptForOptions;
                m_BatchLabelPrinter.LabelFormat = m_Options.LabelPrintFormat;
                m_BatchLabelPrinter.PrintForm = m_Options.LabelPrintForm;
                // SelectFormat receives the same format value that was just assigned to
                // LabelFormat.
                m_BatchLabelPrinter.SelectFormat(m_Options.LabelPrintFormat);

                // If StartBatchJob fails, the view is disposed and the field is set to null, so a
                // later call builds a fresh view rather than reusing the failed one.
                bStarted = m_BatchLabelPrinter.StartBatchJob();
                if (!bStarted)
                {
                    m_BatchLabelPrinter.Dispose();
                    m_BatchLabelPrinter = null;
                }
            }
            else
            {
                // An existing batch is reused as it is. Options changed since it started take
                // effect only after EndLabelBatch and a new start.
                bStarted = true;
            }

            return bStarted;
        }

        /// <summary>
        /// Ends the job, disposes the view and clears the field. With no batch open it does
        /// nothing, so it can be called more than once.
        /// </summary>
        public void EndLabelBatch()
        {
            if (m_BatchLabelPrinter != null)
            {
                m_BatchLabelPrinter.EndBatchJob();

                m_BatchLabelPrinter.Dispose();
                m_BatchLabelPrinter = null;
            }
        }

        /// <summary>
        /// The bibliographic report handlers pass the current default bib local file, and the
        /// authority handlers pass the default authority file. An empty default makes
        /// LaunchViewBatchReports return without showing anything.
        /// </summary>
        private void BatchViewReportsBibliographicSearchReportMenu_Click(object sender, EventArgs e)
        {
            // launch batch search report
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Opens the Search report, or brings forward an open one for the same file.
                LaunchViewBatchReports(DataLib.Db.BatchReportType.Search, m_LocalDbUI.m_LocalDBBib.m_sCurrentDefault);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void BatchViewReportsBibliographicRecordActionReportMenu_Click(object sender, EventArgs e)
        {
            // launch batch record actions report
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Transaction is the report type used for record actions.
                LaunchViewBatchReports(DataLib.Db.BatchReportType.Transaction, m_LocalDbUI.m_LocalDBBib.m_sCurrentDefault);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void BatchViewReportsBibliographicExportReportMenu_Click(object sender, EventArgs e)
        {
            // launch batch record exports report
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                LaunchViewBatchReports(DataLib.Db.BatchReportType.Export, m_LocalDbUI.m_LocalDBBib.m_sCurrentDefault);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void BatchViewReportsLabelPrintReportMenu_Click(object sender, EventArgs e)
        {
            // launch batch label prints report
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Label print reports are read from the bib local file.
                LaunchViewBatchReports(DataLib.Db.BatchReportType.Labels, m_LocalDbUI.m_LocalDBBib.m_sCurrentDefault);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void BatchViewReportsAuthoritySearchReportMenu_Click(object sender, EventArgs e)
        {
            // launch batch search report
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Same Search report type as the bib menu, but for the default authority file, so
                // both can be open at once as separate views.
                LaunchViewBatchReports(DataLib.Db.BatchReportType.Search, m_LocalDbUI.m_LocalDBAuth.m_sCurrentDefault);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void BatchViewReportsAuthorityRecordActionReportMenu_Click(object sender, EventArgs e)
        {
            // launch batch record actions report
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                LaunchViewBatchReports(DataLib.Db.BatchReportType.Transaction, m_LocalDbUI.m_LocalDBAuth.m_sCurrentDefault);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void BatchViewReportsAuthorityExportReportMenu_Click(object sender, EventArgs e)
        {
            // launch batch record exports report
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                LaunchViewBatchReports(DataLib.Db.BatchReportType.Export, m_LocalDbUI.m_LocalDBAuth.m_sCurrentDefault);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void BatchViewReportsHoldingsByVELTARIXNumberReportMenu_Click(object sender, EventArgs e)
        {
            // launch batch search report
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The holdings report is also read from the default bib local file.
                LaunchViewBatchReports(DataLib.Db.BatchReportType.HoldingsByVELTARIXNum, m_LocalDbUI.m_LocalDBBib.m_sCurrentDefault);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Shows one batch report type for one local file, reusing an open view that matches
        /// instead of opening a duplicate.
        /// </summary>
        public void LaunchViewBatchReports(DataLib.Db.BatchReportType type, String sFile)
        {
            if (sFile == null || sFile == "") return;

            // bDone stays true while no matching view has been found. Clearing it stops the loop
            // and skips creating a new report.
            bool bDone = true;
            // has the requested report already been opened ?
            Form[] formsArray = this.MdiChildren;
            if (formsArray != null)
            {
                for (int i = 0; i < formsArray.Length && bDone != false; i++)
                {
                    Form thisForm = formsArray[i];
                    // The exact type comparison means a subclass of BatchReportView would not be
                    // matched.
                    if (thisForm.GetType() == typeof(BatchReportView))
                    {
                        BatchReportView reportView = (BatchReportView)thisForm;

                        // do we have teh right form and file ? just bring it to front
                        if (reportView.Type == type && reportView.LocalFilePath == sFile && reportView.Visible)
                        {
                            reportView.Refresh();
                            reportView.BringToFront();
                            bDone = false;
                        }
                    }
                }
            }

            // launch a new report view
            if (bDone)
            {
                // BatchReport builds the new view, and Display shows it.
                BatchReport br = new BatchReport(this, type, sFile);
                br.Display();
            }
        }

        /// <summary>
        /// Closes every open batch report view, whatever its type or file.
        /// </summary>
        public void CloseBatchReports()
        {
            // has the requested report already been opened ?
            Form[] formsArray = this.MdiChildren;
            // MdiChildren returns an array, so closing views inside the loop does not shift the
            // entries being walked.
            if (formsArray != null)
            {
                for (int i = 0; i < formsArray.Length; i++)
                {
                    Form thisForm = formsArray[i];
                    if (thisForm.GetType() == typeof(BatchReportView))
                    {
                        BatchReportView reportView = (BatchReportView)thisForm;
                        if (reportView != null)
                        {
                            reportView.Close();
                        }                        
                    }
                }
            }
        }

        /// <summary>
        /// Opens any mix of four report types for one file. Each goes through the single-report
        /// overload, so views already open are reused. There is no holdings option in this
        /// overload.
        /// </summary>
        public void LaunchViewBatchReports(String sFile, bool bSearches, bool bActions, bool bExports, bool bLabels)
        {
            if (sFile == null || sFile == "") return;

            Cursor.Current = Cursors.WaitCursor;

            if (bSearches)
            {
                LaunchViewBatchReports(DataLib.Db.BatchReportType.Search, sFile);
            }
            if (bActions)
            {
                LaunchViewBatchReports(DataLib.Db.BatchReportType.Transaction, sFile);
            }
            if (bExports)
            {
                LaunchViewBatchReports(DataLib.Db.BatchReportType.Export, sFile);
            }
            if (bLabels)
            {
                LaunchViewBatchReports(DataLib.Db.BatchReportType.Labels, sFile);
            }

            // The cursor is restored only after all the requested reports have been launched.
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Prints the chosen reports in a fixed order: Search, Transaction, Export, Labels, then
        /// holdings. Each report gets a new BatchReport that is printed without being shown, and
        /// open views are not reused.
        /// </summary>
        public void LaunchPrintBatchReports(String sFile, bool bSearches, bool bActions, bool bExports, bool bLabels, bool bHoldingsByVELTARIXNum)
        {
            if (sFile == null || sFile == "") return;

            Cursor.Current = Cursors.WaitCursor;

            if (bSearches)
            {
                BatchReport br = new BatchReport(this, DataLib.Db.BatchReportType.Search, sFile);
                br.PrintReport();
            }
            if (bActions)
            {
                BatchReport br = new BatchReport(this, DataLib.Db.BatchReportType.Transaction, sFile);
                br.PrintReport();
            }
            if (bExports)
            {
                BatchReport br = new BatchReport(this, DataLib.Db.BatchReportType.Export, sFile);
                br.PrintReport();
            }
            if (bLabels)
            {
                BatchReport br = new BatchReport(this, DataLib.Db.BatchReportType.Labels, sFile);
                br.PrintReport();
            }
            if (bHoldingsByVELTARIXNum)
            {
                BatchReport br = new BatchReport(this, DataLib.Db.BatchReportType.HoldingsByVELTARIXNum, sFile);
                br.PrintReport();
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Removes accumulated window entries from the MDI window list menu, keeping its core
        /// items.
        /// </summary>
        private void CleanUpWindowsMenu()
        {
            // go through the window menu items and remove all the endless added MDI menu

            ToolStripMenuItem windowsMenu = this.ConnexionMainMenuStrip.MdiWindowListItem;
            ToolStripItem tsItem = null;

            // The walk goes from the end backwards, so removing an item does not shift the items
            // still to be visited.
            for (int i = windowsMenu.DropDownItems.Count - 1; i >= 0; i--)
            {
                tsItem = windowsMenu.DropDownItems[i];

                // always left some of the core menu items we have in there
                if (!m_htMenus.Contains(tsItem.Name) && tsItem.GetType() != typeof(ToolStripSeparator) && tsItem.Visible)
                {
                    ConnexionMainMenuStrip.MdiWindowListItem.DropDownItems.Remove(tsItem);
                }
            }
        }

        /// <summary>
        /// Launches the external local holdings maintenance tool for the active record. All six
        /// members must be non-null; a missing resource string or no open record does nothing.
        /// </summary>
        private void ToolsLaunchLocalHoldingsMaintenanceMenu_Click(object sender, System.EventArgs e)
        {
            // local holdings maintenance

            if (m_LinkClickedHandler != null && m_SystemResourceMgr != null && m_ci != null && m_RecordManager != null && m_Options != null && m_UserInfo != null)
            {
                // get url to the local holdings maintenance servlet
                string accessPageUrl = m_Options.AccessPageAccessURL;

                string strLocalHoldingsURI = m_SystemResourceMgr.GetString("LocalHoldingsURI", m_ci);
                if (strLocalHoldingsURI != null)
                {
                    CatRecordLib.CatRecord cRec = m_RecordManager.GetActiveRecord();
                    if (cRec != null)
                    {
                        // GetVELTARIXNumber().ToString() never returns null, so this test always
                        // passes. A record without a number still launches with whatever string
                        // the number yields.
                        string s_Veltarix=cRec.GetVELTARIXNumber().ToString();
                        if (s_Veltarix!=null)
                        {
                        // The launch gets the URI from system resources, the access page URL from
                        // options, the user's authorization and password, and the record's number
                        // as a string.
                        UtilityLib.LaunchAssociatedApplication.LaunchLocalHoldings(strLocalHoldingsURI, accessPageUrl, m_UserInfo.Authorization, m_UserInfo.Password, s_Veltarix); 
                            
                             var x = Task.Run(
                                              () => clientMetric.PostClientMetricAsync(
                                                       "LaunchLocalHoldings", 0,
                                                       this.m_UserInfo
                                                   )
                            );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lets the user pick a profile and switches only when the choice differs from the current
        /// one.
        /// </summary>
        private void ToolsProfilesMenu_Click(object sender, EventArgs e)
        {
            // switch to a different application profile
            ProfilesDlg dlg = new ProfilesDlg(this);
            // The dialog's result is not checked, so DefaultProfile is read however the dialog was
            // closed.
            dlg.ShowDialog(this);

            // get chosen profile, and ask this main app class to go live with it
            string profileChoice = dlg.DefaultProfile;

            if (profileChoice != null && profileChoice != "")
            {
                // The comparison ignores case under the current culture. For example, "Main" and
                // "MAIN" count as the same profile and nothing happens, and a null or empty choice
                // never switches.
                if (!String.Equals(profileChoice, AppDesktop.AppCurrentProfileName, StringComparison.CurrentCultureIgnoreCase))
                {
                    this.SwitchProfiles(profileChoice);
                }
            }
        }

        /// <summary>
        /// Tears down the current profile and loads the chosen one. The order of steps matters: log
        /// off, disconnect, save settings, drop references, then load.
        /// </summary>
        internal void SwitchProfiles(string sProfileChosen)
        {
            // switch to a different profile

            // start up some hour glass now
            Cursor.Current = Cursors.WaitCursor;

            // Menus are disabled and the window repainted and pumped so that no command runs while
            // the profile is being torn down.
            this.DisableAllMenuItems();
            this.Refresh();
            Application.DoEvents();

            // are we logged on?
            if (this.LoggedOn)
            {
                // make sure the logged-on flag gets reset
                this.Logoff(true);
            }

            // any open Z3950 searches will be closed when we twiddle the doc/panes below, so make sure
            // the software disconnects from the z server before then
            if (this.m_Z3950Search != null && this.m_Z3950Search.Connected)
            {
                // The disconnect has to come before the panes are closed below, while the
                // connection is still reachable.
                this.DisconnectZ3950();
            }

            // Teardown happens only when m_bCanLogoff is set and closing the record windows was
            // not canceled. Otherwise the current profile stays loaded, the chosen name is not
            // saved and the menus are simply re-enabled.
            if (m_bCanLogoff && !m_RecordManager.CloseWindowsCanceled)
            {
                // user allowed to switch profiles, close down current application
                // save current profile

                string strProfileXMLFilename = m_SystemResourceMgr.GetString("ProfileXMLFileName", m_ci);
                // The chosen profile is written as the default in the profiles XML before anything
                // else closes. The section and key names come from system resources.
                UtilityLib.ProfileSettings profileSettings = new UtilityLib.ProfileSettings(Path.Combine(AppProfilesPath, strProfileXMLFilename));
                if (profileSettings != null)
                {
                    string strMainSect = m_SystemResourceMgr.GetString("ProfileXMLMainSection", m_ci);
                    string strDefaultKey = m_SystemResourceMgr.GetString("ProfileXMLDefaultKey", m_ci);
                    profileSettings.SaveSetting(strMainSect, strDefaultKey, sProfileChosen);
                }

                // close are local dbs
                m_LocalDbUI.CloseAllLocalDbs();

                // remove MDI menu crap
                this.CleanUpWindowsMenu();

                // save remaining settings
                this.SaveSettings();

                // save some current profile stuff
                this.m_DialogSettings.Serialize(false);
                // These saves run while the old options, dialog settings and databases still
                // exist. They must come before the fields are set to null below.
                m_Options.Save(true);

                // re-draw, to get rid of inmemory data
                this.Refresh();

                // give hand back for GC
                Application.DoEvents();

                // reset some globals
                m_DialogSettings = null;
                // Clearing these fields releases the old profile's objects so GC.Collect can
                // reclaim them before LoadProfile builds new ones.
                m_Options = null;
                m_ProfileSettings = null;
                m_UserInfo = null;
                m_LocalDbUI = null;
                m_LocalFileManager = null;
                m_ListManager = null;
                m_Keymaps = null;
                m_menuUpdateHandlers = null;
                m_HostSession = null;
                m_FinalActions = null;
                m_RecordManager = null;

                // give hand back for GC
                GC.Collect();

                // load next profile, without allowing launch of authentication dialog
                // therefore, pass FALSE for last parameter
                this.LoadProfile(sProfileChosen, false);
            }

            // Runs whether or not the switch happened. After a switch, the menus are enabled
            // against the newly loaded profile.
            this.EnableMenuItems();
            // done change, shut down hour glass
            Cursor.Current = Cursors.Default;

        }

        // edit menu
        private void EditLinkingFieldsLinkFieldsMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Links fields in the active record's editor. A disabled item, no record manager
                // or no open record does nothing.
                if (!MenuItemEnabled(EditLinkingFieldsLinkFieldsMenu))
                {
                    return;
                }

                if (m_RecordManager != null)
                {
                    CatRecordLib.CatRecord currentRecord = m_RecordManager.GetActiveRecord();
                    if (currentRecord != null)
                    {
                        currentRecord.EditorLinkFields();
                    }
                }
            }

            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, AppName);
            }
        }

        private void EditLinkingFieldsUnlinkFieldsMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Unlinks fields in the active record's editor under the same conditions as
                // linking.
                if (!MenuItemEnabled(EditLinkingFieldsUnlinkFieldsMenu))
                {
                    return;
                }

                if (m_RecordManager != null)
                {
                    CatRecordLib.CatRecord currentRecord = m_RecordManager.GetActiveRecord();
                    if (currentRecord != null)
                    {
                        currentRecord.EditorUnlinkFields();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, AppName);
            }

        }
        private void WindowLanguagesMenu_Click(object sender, EventArgs e)
        {
        }

        private void ViewListTypeBriefMenu_Click(object sender, EventArgs e)
        {
            try
            {
                // Switches the active list to the brief display. It does nothing without a list
                // manager.
                if (!MenuItemEnabled(ViewListTypeBriefMenu))
                {
                    return;
                }

                if (m_ListManager != null)
                {
                    m_ListManager.SwitchToBriefList();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, AppName);
            }
        }

        private void ViewListTypeTruncatedMenu_Click(object sender, EventArgs e)
        {
            try
            {
                // Switches the active list to the truncated display, under the same guards as the
                // brief view.
                if (!MenuItemEnabled(ViewListTypeTruncatedMenu))
                {
                    return;
                }

                if (m_ListManager != null)
                {
                    m_ListManager.SwitchToTruncatedList();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, AppName);
            }

        }

        private void ViewNavigateRecordsAndListsPreviousGroupMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Moves the active list back one group of hits.
                if (!MenuItemEnabled(ViewNavigateRecordsAndListsPreviousGroupMenu))
                {
                    return;
                }

                if (m_ListManager != null)
                {
                    m_ListManager.GetPreviousGroup();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, AppName);
            }
        }

        private void ViewNavigateRecordsAndListsNextGroupMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Moves the active list forward one group of hits.
                if (!MenuItemEnabled(ViewNavigateRecordsAndListsNextGroupMenu))
                {
                    return;
                }

                if (m_ListManager != null)
                {
                    m_ListManager.GetNextGroup();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, AppName);
            }
        }

        private void EditTransliterateArabicMenu_Click(object sender, System.EventArgs e)
        {
            // Transliterates the active record's Arabic fields and then posts a metric. There is
            // no enable check or error box here, so nothing is done only when there is no record
            // manager or open record.
            if (m_RecordManager != null)
            {
                CatRecordLib.CatRecord currentRecord = m_RecordManager.GetActiveRecord();
                if (currentRecord != null)
                {
                    currentRecord.TransliterateArabicFields();

                    var x = Task.Run(
                             () => clientMetric.PostClientMetricAsync(
                                      "EditTransliterateArabic", 0,
                                      this.m_UserInfo
                                  )
                    );
                }
            }
        }

        private void EditTransliteratePersianMenu_Click(object sender, System.EventArgs e)
        {
            // Transliterates the active record's Persian fields and posts its own metric, under
            // the same guards as the Arabic handler.
            if (m_RecordManager != null)
            {
                CatRecordLib.CatRecord currentRecord = m_RecordManager.GetActiveRecord();
                if (currentRecord != null)
                {
                    currentRecord.TransliteratePersianFields();

                    var x = Task.Run(
                             () => clientMetric.PostClientMetricAsync(
                                      "EditTransliteratePersian", 0,
                                      this.m_UserInfo
                                  )
                    );
                }
            }
        }
    }
}
