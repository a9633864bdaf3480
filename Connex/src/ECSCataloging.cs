/*
 * Moves bibliographic records between the ECS web service and the local bib save file, in both
 * directions. For ingest, ECSIngestBibRecords builds a request by order id or by item ids and runs
 * it through the app's remoting manager. HandleIngestResponse then uses SetupBibLocalFile to
 * prepare a file for that order and saves each returned record into it. For return,
 * ECSReturnBibRecords collects either the record open in the editor or the selected rows of a
 * local bib list, and SetupBibRecordToSend turns edited ones into request entries while sorting
 * the rest into not-edited and errored lists. After the service call, HandleReturnRecordResponse
 * reports the result and may call DeleteLocalRecords. Whenever the active local bib file is
 * switched, DefaultBibFile is set to the same path, and with bDisplayMsgs false every question
 * prompt is skipped and treated as Yes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DataLib;
using CatRecordLib;
using UtilityLib;
using Remoting;

namespace Connex
{
    /// <summary>
    /// ECSCataloging is the interface for ECS cataloging functionality
    /// </summary>
    class ECSCataloging
    {
        /// <summary>
        /// Application object that owns every collaborator used here (remoting, record, list and
        /// file managers, local DB UI) and parents every message box; the two public entry points
        /// return -1 when it is null.
        /// </summary>
        private AppDesktop m_App = null;

        /// <summary>
        /// Caption shared by every message box this class shows.
        /// </summary>
        private string m_sMBCaption = "VELTARIX Connexion - ECS Cataloging";


        /// <summary>
        /// Keeps the application reference; no work is done until one of the entry points is
        /// called.
        /// </summary>
        public ECSCataloging(AppDesktop app)
        {
            m_App = app;
        }

        #region Message from ECS to get bibrecords

        /// <summary>
        /// Request ECS bibrecords.
        /// 
        /// </summary>
        public int ECSIngestBibRecords(string sInstSymbol, string sOrderId, string[] saItemIds, bool bDisplayMsgs)
        {
            // A null order id is rejected because it is later used in the summary text and in the
            // per-order file name.
            if (sOrderId == null || m_App == null)
                return -1;

            ECSCatalogingOptions ecsOptions = new ECSCatalogingOptions();
            // Defaults to fetching the whole order; any non-null item array, even an empty one,
            // switches to an item-id request.
            ecsOptions.eType = ECSCatalogingOptions.ECSRequestType.eGetByOrderId;
            if (saItemIds != null)
                ecsOptions.eType = ECSCatalogingOptions.ECSRequestType.eGetByItemIds;
            ecsOptions.sInstSymbol = sInstSymbol;
            ecsOptions.sOrderId = sOrderId;
            ecsOptions.saItemIds = saItemIds;
            ecsOptions.service = RemotingMgr.Service.ECSCataloging;
            // bSilent is set on the request itself; whether the user sees messages is decided
            // separately by bDisplayMsgs in HandleIngestResponse.
            ecsOptions.bSilent = true;

            Cursor.Current = Cursors.WaitCursor;
            // The response is read from ecsOptions straight after this call returns, so the
            // handler depends on StartService having filled ecsOptions.response by then.
            m_App.m_RemotingMgr.StartService(RemotingMgr.Service.ECSCataloging, ecsOptions);
            Cursor.Current = Cursors.Default;

            // Returns -1 if no usable response or file setup, otherwise the number of records
            // saved locally.
            return HandleIngestResponse(ecsOptions, bDisplayMsgs);                                       

        }//end of method ECSIngestBibRecords

        /// <summary>
        /// Handle ingest response from ECS webservice
        /// </summary>
        /// <returns>number of records written out to local file.</returns>
        private int HandleIngestResponse(ECSCatalogingOptions ecsOptions, bool bDisplayMsgs)
        {
            // Stays -1 when the response, its payload or the local file setup is missing, so
            // callers can tell failure from zero saved records.
            int iCount = -1;
            if (ecsOptions != null && ecsOptions.response != null && ecsOptions.response.ecsCatalogingResponse != null)
            {
                Remoting.ECSCataloging.bibRecordType[] records = ecsOptions.response.ecsCatalogingResponse.ingestRecordsResponse;

                // A null record array is treated as a service failure and sends control to the
                // error-message branch below, not to an empty save.
                if (records != null)
                {
                    // Get and/or create saved file to out put records to.
                    if (SetupBibLocalFile(ecsOptions, bDisplayMsgs))
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        bool bCancel = false;
                        // Reset to 0 only once saving can begin; for example, 10 records returned
                        // with 2 failing to save give 8.
                        iCount = 0;
                        foreach (Remoting.ECSCataloging.bibRecordType record in records)
                        {
                            // Entries with a missing or non-byte[] payload are skipped silently,
                            // and once the user cancels a save every later entry is skipped too,
                            // while the loop still runs to the end.
                            if (record.bibRecord != null && record.bibRecord.GetType() == typeof(byte[]) && !bCancel)
                            {
                                CatRecord catRecord = m_App.m_RecordManager.CreateLocalImportRecord((byte[])record.bibRecord, "");
                                if (catRecord != null)
                                {
                                    // SaveRecord reports cancellation through bCancel, and a
                                    // result of -1 means the record was not stored, so it is not
                                    // counted.
                                    int nSFNums = m_App.m_LocalDbUI.SaveRecord(catRecord, bDisplayMsgs, out bCancel);
                                    if (nSFNums != -1)
                                        iCount++;

                                    // Each imported record is closed, released and collected
                                    // before the next one, so a large order does not keep every
                                    // record in memory at once.
                                    catRecord.Close(false);
                                    catRecord.Dispose();
                                    catRecord.RemoveAll();
                                    catRecord = null;
                                    GC.Collect();
                                }
                            }
                        }
                        Cursor.Current = Cursors.Default;

                        // The summary is built only after the loop, so the saved count reflects
                        // skipped, failed and cancelled records.
                        if (bDisplayMsgs)
                        {
                            StringBuilder strBuff = new StringBuilder();

                            strBuff.Append("Order #: "); strBuff.Append(ecsOptions.sOrderId); strBuff.Append("\r\n");
                            if (ecsOptions.sInstSymbol != null && ecsOptions.sInstSymbol.Length > 0)
                            { 
                                strBuff.Append("Institution Symbol: "); strBuff.Append(ecsOptions.sInstSymbol); strBuff.Append("\r\n");
                            }
                            // A null or empty item list means the request was made by order id, so
                            // the summary reports the whole order.
                            if (ecsOptions.saItemIds == null || ecsOptions.saItemIds.Length == 0)
                                strBuff.Append("All items in order requested.\r\n\r\n");
                            else
                            { strBuff.Append(ecsOptions.saItemIds.Length); strBuff.Append(" individual items requested.\r\n\r\n"); }
                            strBuff.Append(records.Length); strBuff.Append(" records returned from ECS web service.\r\n");
                            strBuff.Append(iCount.ToString()); strBuff.Append(" records saved to local file: \r\n\r\n");
                            // DefaultBibFile here is the per-order file that SetupBibLocalFile
                            // just switched to.
                            strBuff.Append(m_App.m_LocalFileManager.DefaultBibFile);

                            MessageBox.Show(m_App, strBuff.ToString(), m_sMBCaption);
                        }
                    }//end of if setting up biblocal file worked.
                }//end of if records is not null

                else if (bDisplayMsgs)
                {
                    // A service-supplied error text is preferred; the generic message covers a
                    // missing one.
                    if (ecsOptions.response.sError != null && ecsOptions.response.sError != "")
                    {
                        MessageBox.Show(m_App, ecsOptions.response.sError, m_sMBCaption);
                    }
                    else
                    {
                        MessageBox.Show(m_App, "Error communicating with ECS web service. " +
                            "Contact your ECS support personel.", m_sMBCaption);
                    }
                }//end of else records is null
            }//end of if response is not null
            return iCount;
        }//end of method HandleIngestResponse

        /// <summary>
        /// Create/select default bib file to put ECS order in retrieved with getecsorder webcommand
        /// By default out of box ECS file name is in form:
        /// InstCode-OrderID.bib.db
        /// </summary>
        private bool SetupBibLocalFile(ECSCatalogingOptions ecsOptions, bool bDisplayMsgs)
        {
            // Starts true so that choosing No on the overwrite prompt keeps the existing file and
            // still falls through to the switch at the end.
            bool bRet = true;

            // The new file goes in the same folder as the current default bib file; without a
            // folder the setup fails and nothing is ingested.
            string sPath = System.IO.Path.GetDirectoryName(m_App.m_LocalFileManager.DefaultBibFile);
            string saveAsFileName = "";

            if (sPath == null || sPath.Length == 0)
            {
                bRet = false;
            }
            else
            {

                // The name is built as institution, dash, order id, then .bib.db; for example,
                // symbol ABC and order 123 give ABC-123.bib.db, and with no symbol just
                // 123.bib.db.
                if (ecsOptions.sInstSymbol != null && ecsOptions.sInstSymbol.Length > 0)
                {
                    saveAsFileName = ecsOptions.sInstSymbol + "-";
                }
                saveAsFileName = saveAsFileName + ecsOptions.sOrderId + ".bib.db";

                sPath = Path.Combine(sPath, saveAsFileName);
                if (File.Exists(sPath))
                {
                    // Starts as Yes so that without prompts an existing file is overwritten.
                    DialogResult eRet = DialogResult.Yes;

                    if (bDisplayMsgs)
                    {
                        // Button3 makes Cancel the default, so pressing Enter aborts the ingest
                        // instead of overwriting or appending.
                        eRet = MessageBox.Show(m_App, sPath + "\r\n\r\n File already exists. Do you want to overwrite the data in it?", m_sMBCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
                    }
                    switch (eRet)
                    {
                        // Keeps the existing file; new records are added alongside its current
                        // contents once it is switched to below.
                        case DialogResult.No:  // The file exists, so we'll just use the data in it
                            {
                                break;
                            }
                        case DialogResult.Yes: // The file exists and Yes to deleting the data in it.
                            {
                                // The file cannot be deleted while it is the active local file, so
                                // the app first moves to DefaultBib.bib.db in the same folder;
                                // this check is an exact, case-sensitive string match.
                                if (sPath == m_App.m_LocalFileManager.DefaultBibFile)
                                {
                                    // if path is same as current defaultBib file, we need to fix it before deleting this file.

                                    string sPath2 = Path.GetDirectoryName(sPath);
                                    // For example, a target of C:\files\ABC-123.bib.db moves the
                                    // app to C:\files\DefaultBib.bib.db first.
                                    sPath2 = Path.Combine(sPath2, "DefaultBib.bib.db");

                                    m_App.m_LocalDbUI.m_LocalDBBib.SwitchFiles(sPath2, bDisplayMsgs, true);
                                    m_App.m_LocalFileManager.DefaultBibFile = sPath2;
                                }
                                try
                                {
                                    // Delete, create and switch sit in one try block, so a failure
                                    // at any step is reported and returns false, which also skips
                                    // the final switch.
                                    System.IO.File.Delete(sPath);
                                    // We need to actually delete the file and create a new one.
                                    bRet = m_App.m_LocalDbUI.CreateLocalFile(LocalFileBase.Type.Bib, sPath, bDisplayMsgs);
                                    // bRet stays true here, so the block at the end runs
                                    // SwitchFiles again with the same path, this time through the
                                    // two-argument overload.
                                    m_App.m_LocalDbUI.m_LocalDBBib.SwitchFiles(sPath, bDisplayMsgs, true);
                                    m_App.m_LocalFileManager.DefaultBibFile = sPath;
                                }
                                catch (Exception ex)
                                {
                                    if (bDisplayMsgs)
                                    {
                                        MessageBox.Show(m_App, "Error deleting and creating local file: \r\n\r\n" + sPath + "\r\n\r\nIngest failed" + "\r\n\r\nException: "+ ex.Message, m_sMBCaption);
                                    }
                                    bRet = false;
                                }
                                break;
                            }
                        // Cancel, whether chosen or taken by default, stops the ingest before any
                        // record is requested for saving.
                        case DialogResult.Cancel:
                            {
                                bRet = false;
                                break;
                            }
                    }
                }
                else
                {
                    // A file that does not exist is simply created; a false result leaves the
                    // current default file unchanged.
                    bRet = m_App.m_LocalDbUI.CreateLocalFile(LocalFileBase.Type.Bib, sPath, bDisplayMsgs);
                }
                // On success the per-order file becomes both the active local bib file and the
                // stored default, which is the file HandleIngestResponse saves into and names in
                // its summary.
                if (bRet)
                {
                    m_App.m_LocalDbUI.m_LocalDBBib.SwitchFiles(sPath, bDisplayMsgs);
                    m_App.m_LocalFileManager.DefaultBibFile = sPath;
                }

            }
            return bRet;
        }// end of method SetupBibLocalFile

        #endregion //end of Message from ECS to get bibrecords

        /// <summary>
        /// Setup a bibrecord to send
        /// </summary>
        private bool SetupBibRecordToSend(CatRecord catRecord, List<Remoting.ECSCataloging.bibRecordType> recsToSend, List<string> recsNotEdited, List<string> recsErrored, bool bDisplayMsgs)
        {
            // Returns true only when the record was added to recsToSend; every other outcome marks
            // it failed for export.
            bool bRet = false;

            // Null export data means the record could not be converted, so its save-file number
            // goes into recsErrored.
            byte[] bArray = m_App.m_RecordManager.GetExportData(catRecord);
            if (bArray != null)
            {
                Remoting.ECSCataloging.bibRecordType record
                   = new Remoting.ECSCataloging.bibRecordType();
                record.bibRecord = bArray;
                // Each record is stamped with the Windows logon name of the current user.
                record.userId = System.Windows.Forms.SystemInformation.UserName;
                // The cast requires a local bib save-file record; a DateTimeResaved of
                // DateTime.MinValue means it has never been resaved, so it is listed as not edited
                // and not sent.
                if (((BibSFLocalRecord)catRecord).DateTimeResaved == System.DateTime.MinValue)
                {
                    recsNotEdited.Add(catRecord.SavefileNumber.ToString());
                }
                else
                {
                    // Only resaved records reach this point; the resave time is sent as its
                    // default string form.
                    record.savedDate = ((BibSFLocalRecord)catRecord).DateTimeResaved.ToString();
                    recsToSend.Add(record);
                    bRet = true;
                }
            }
            else
            {
                recsErrored.Add(catRecord.SavefileNumber.ToString());
            }
            // Both not-edited and errored records get a failed export status, written to the local
            // file through SaveActionStatus.
            if (!bRet)
            {
                catRecord.ExportStatus = UtilityLib.Utility.ActionsStatus.eFailed;
                m_App.m_LocalDbUI.SaveActionStatus(catRecord, UtilityLib.Utility.FinalActions.Export, UtilityLib.Utility.ActionsStatus.eFailed, bDisplayMsgs);
            }
            return bRet;
        }

        #region Send Bibrecords to ECS Web Service

        /// <summary>
        /// Return Bibrecords to ECS.
        /// </summary>
        internal int ECSReturnBibRecords(bool bDisplayMsgs)
        {
            // Stays -1 unless the service call reports success or the silent, nothing-to-do case
            // below sets 0.
            int iRet = -1;
            if (m_App == null)
            {
                return iRet;
            }
            List<String> recsErrored = new List<string>();
            List<string> recsNotEdited = new List<string>();
            List<Remoting.ECSCataloging.bibRecordType> recsToSend = new List<Remoting.ECSCataloging.bibRecordType>();
            HitList hitlist = null;
            int[] aSelected = null;
            // A locally saved, offline bib record in the editor takes priority over any list
            // selection, so only that one record is considered.
            CatRecord currRec = m_App.m_RecordManager.GetActiveRecordFromEditor();
            if (currRec != null && currRec.IsBibRecord() && currRec.IsSavedLocally() && !currRec.IsOnline())
            {
                //handle case where record is loaded in editor but list is not shown
                if (currRec.IsModified())
                {
                    // Unsaved edits are saved first so that the exported data and DateTimeResaved
                    // reflect them.
                    m_App.m_LocalDbUI.SaveRecord(currRec, bDisplayMsgs);
                }
                SetupBibRecordToSend(currRec, recsToSend, recsNotEdited, recsErrored, bDisplayMsgs);
                // The editor record is unlocked straight after being queued, whatever
                // SetupBibRecordToSend returned.
                m_App.m_LocalDbUI.UnlockRecord(currRec);
            }
            else
            {
                if (m_App.m_ListManager != null)
                {
                    int non900SeqNo = 0;
                    int bib900SeqNo = 0;
                    CatRecord catRecord = null;

                    // Gather up all the records that are selected to operate on
                    if (m_App.m_ListManager.GetListSelectedIndexs(out aSelected, out hitlist))
                    {
                        // Only a local bib hit list qualifies, and all local bib record windows
                        // must close before items are read; if a window refuses to close, nothing
                        // is gathered.
                        if (aSelected != null && hitlist != null && hitlist.Type == HitList.ListType.localBib
                            && m_App.m_LocalDbUI.m_LocalDBBib != null
                            && m_App.m_RecordManager.CloseRecordWindows(Db.Type.localBib))
                        {
                            // Repaints the main window after the record windows close and before
                            // the selected items are processed one by one.
                            m_App.Refresh();

                            for (int i = 0; i < aSelected.GetLength(0); ++i)
                            {
                                // Fetches the sequence numbers for each selected row.
                                m_App.m_ListManager.GetListItemInfo(aSelected[i], out non900SeqNo, out bib900SeqNo);
                                // Only items the local DB returns with a positive result and a
                                // non-null record are processed; others are left selected and are
                                // not counted as errored.
                                if (m_App.m_LocalDbUI.GetItem(hitlist, aSelected[i], false, out catRecord) > 0
                                     && catRecord != null)
                                {
                                    if (!SetupBibRecordToSend(catRecord, recsToSend, recsNotEdited,
                                            recsErrored, bDisplayMsgs))
                                    {
                                        // Records that will not be sent are unselected and their
                                        // list row shows a failed export, so only records that
                                        // were queued remain selected.
                                        m_App.m_ListManager.UnselectListItem(hitlist.Type, aSelected[i]);
                                        m_App.m_ListManager.UpdateActionStatus(catRecord.HitListType,
                                            UtilityLib.Utility.FinalActions.Export, catRecord.HitListIndex,
                                            UtilityLib.Utility.ActionsStatus.eFailed, true);
                                    }
                                    // Every fetched record is unlocked whether or not it was
                                    // queued.
                                    m_App.m_LocalDbUI.UnlockRecord(catRecord);
                                }
                            }
                        }

                    }
                    // The active list is refreshed even when no selection was found, so status
                    // changes made above are shown.
                    m_App.m_ListManager.RefreshActiveList();

                }
            }
            // List out the records that have not been edited
            if (bDisplayMsgs && recsNotEdited != null && recsNotEdited.Count > 0)
            {
                // Reports only the count, not the numbers of the excluded records.
                MessageBox.Show(m_App, recsNotEdited.Count.ToString() + " record(s) selected have not been edited and have been excluded from the records returned to ECS.", m_sMBCaption);
            }

            // Lastly, do we have any records that we need to send
            if (recsToSend != null && recsToSend.Count > 0)
            {
                bool bContinue = true;

                // As a courtesy, we'll ask if we want to continue with the request
                if (bDisplayMsgs)
                {
                    // Answering No leaves iRet at -1 and sends nothing.
                    if (MessageBox.Show(m_App, "You have chosen to send " + recsToSend.Count.ToString() + " record(s) back to the ECS Web Service.\r\n\r\nContinue?",
                        m_sMBCaption, MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        bContinue = false;
                    }
                }
                if (bContinue)
                {
                    Cursor.Current = Cursors.WaitCursor;

                    Remoting.ECSCatalogingOptions ecsOptions = new Remoting.ECSCatalogingOptions();
                    // The return request carries every queued record in one array; no institution
                    // symbol or order id is set on it.
                    ecsOptions.eType = ECSCatalogingOptions.ECSRequestType.eReturnRecords;
                    ecsOptions.returnRecs = new Remoting.ECSCataloging.bibRecordListType();
                    ecsOptions.returnRecs.record = recsToSend.ToArray();

                    ecsOptions.bSilent = true;
                    m_App.m_RemotingMgr.StartService(RemotingMgr.Service.ECSCataloging, ecsOptions);

                    Cursor.Current = Cursors.Default;

                    // hitlist and aSelected are still null when the editor record was used, and
                    // the handler then counts a single record.
                    iRet = HandleReturnRecordResponse(ecsOptions, hitlist, aSelected, currRec, recsErrored, recsNotEdited, bDisplayMsgs);
                }
            }
            else
            {
                if (bDisplayMsgs)
                {
                    // This message also appears when records were selected but all were excluded
                    // as not edited or errored.
                    MessageBox.Show(m_App, "No records selected", m_sMBCaption);
                }
                // recsToSend is always empty in this branch, so 0 is returned only when nothing
                // errored and messages are off; every other case here returns -1.
                if (recsToSend.Count == 0 && recsErrored.Count == 0 && !bDisplayMsgs)
                {
                    iRet = 0;  // No errors thrown if no records returned and no verbose messages.
                }
            }
            return iRet;

        }//end of method ECSReturnBibRecords

        /// <summary>
        /// Handle return bibrecord response from ECS webservice
        /// </summary>
        /// <returns>number of records sent back to ECS.</returns>
        private int HandleReturnRecordResponse(ECSCatalogingOptions ecsOptions, HitList hitlist, int[] aSelected, CatRecord catRecord, List<string> recsErrored, List<string> recsNotEdited, bool bDisplayMsgs)
        {
            // Stays -1 unless the service reports SUCCESS.
            int iCount = -1;
            if (ecsOptions != null && ecsOptions.response.status == RemoteResponse.Status.SUCCESS)
            {
                // Defaults to 1 for the editor case, where aSelected is null.
                int nRecords = 1;
                if (aSelected != null && aSelected.Length != 0)
                    nRecords = aSelected.Length;

                // How many records actually went back to ECS
                iCount = nRecords - recsErrored.Count - recsNotEdited.Count;
                // Starts as Yes so that without prompts the sent records are always removed
                // locally.
                DialogResult eRet = DialogResult.Yes;
                if (bDisplayMsgs)
                {
                    StringBuilder strBuff = new StringBuilder();
                    strBuff.Append(iCount.ToString() + " record(s) sent back to ECS.\r\n\r\n");
                    if (recsErrored != null && recsErrored.Count > 0)
                    {
                        strBuff.Append(recsErrored.Count.ToString() + " record(s) failed conversion to export format:\r\n");
                        foreach (string err in recsErrored)
                        {
                            strBuff.Append("Local #: "); strBuff.Append(err.ToString());
                            strBuff.Append("\r\n");
                        }
                        strBuff.Append("\r\n");
                    }
                     // The prompt lists the numbers of records that failed conversion but gives
                     // only a count for those sent.
                     strBuff.Append("Do you want to delete the successful record(s) out of your local file?");
                    eRet = MessageBox.Show(m_App, strBuff.ToString(), m_sMBCaption, MessageBoxButtons.YesNo);
                }
                if (eRet == DialogResult.Yes)
                {
                    // Local deletion happens only after a successful response and a Yes answer,
                    // never after a failed call.
                    DeleteLocalRecords(recsErrored, bDisplayMsgs);
                }
            }
            else if (bDisplayMsgs)
            {
                // Same error reporting as for ingest: service text if present, otherwise a generic
                // message.
                if (ecsOptions.response.sError != null && ecsOptions.response.sError != "")
                {
                    MessageBox.Show(m_App, ecsOptions.response.sError, m_sMBCaption);
                }
                else
                {
                    MessageBox.Show(m_App, "Error communicating with ECS web service. " +
                        "Contact your ECS support personel.", m_sMBCaption);
                }
            }

            return iCount;


        }//end of method HandleReturnRecordResponse

        /// <summary>
        /// Delete any Bibrecords that were just sent to ECS sucessfully
        /// </summary>
        private void DeleteLocalRecords(List<string> recsErrored, bool bDisplayMsgs)
        {

            Cursor.Current = Cursors.WaitCursor;

                    // Removal of the local records is handed entirely to the FinalActions
                    // component; nothing is selected or filtered here.
                    m_App.m_FinalActions.DeleteRecord(bDisplayMsgs);
                    
                    // if file empty, ask if should delete
                    if (m_App.m_LocalDbUI.m_LocalDBBib.RecordCount == 0)
                    {
                        // Starts as Yes so that without prompts an emptied file is always removed.
                        DialogResult eRet = DialogResult.Yes;
                        if (bDisplayMsgs)
                        {
                            // Button2 makes No the default, so pressing Enter keeps the empty
                            // file.
                            eRet = MessageBox.Show(m_App, "Local file is now empty.  Would you like to delete it?", m_sMBCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        }
                        
                        if (eRet == DialogResult.Yes)
                        {
                            // Captured before the switch below replaces DefaultBibFile with the
                            // fallback path.
                            string sFile = m_App.m_LocalFileManager.DefaultBibFile;                           


                            string sDefaultFile = Path.GetDirectoryName(sFile);
                            // The fallback is DefaultBib.bib.db in the same folder as the emptied
                            // file.
                            sDefaultFile = Path.Combine(sDefaultFile, "DefaultBib.bib.db");

                            m_App.m_LocalDbUI.m_LocalDBBib.SwitchFiles(sDefaultFile, bDisplayMsgs, true);
                            m_App.m_LocalFileManager.DefaultBibFile = sDefaultFile;

                            // This runs only after the switch above, so sFile is no longer the
                            // active local file. The default file itself is kept.
                            if (!string.Equals(sFile, sDefaultFile, StringComparison.OrdinalIgnoreCase))
                                System.IO.File.Delete(sFile);
                        }

                        
                    }

            // Restores the normal cursor once deletion is finished, including when the file was
            // kept.
            Cursor.Current = Cursors.Default;
        }

        #endregion
    }//end of class ECSCataloging
}//end of namespace Connex
