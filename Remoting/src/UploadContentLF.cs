/*
 * Uploads the attachment files of several records in a local bib file, one record at a time, by
 * handing each record to a fresh UploadContentSingle. Run takes record IDs from
 * m_UploadOptions.scRecordsToProcess, or asks the file for IDs with attachments when that list is
 * null. It skips records whose files were already uploaded, copies each remaining record's symbol,
 * control number, title and file list into the shared options, and saves the updated file info
 * back on success. ObtainLinks is the preparatory pass: it picks the record IDs, writes them into
 * scRecordsToProcess for Run to consume, and returns display lines for files not yet uploaded. The
 * progress percent is passed into each inner upload and read back, so the bar keeps rising across
 * records.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.Specialized;

using DataLib;
using static DataLib.Db;

using UtilityLib;


namespace Remoting
{
    // Upload files to a list of agreed on records read from a file.
    class UploadContentLF : UploadContentSingle
    {

        /// <summary>
        /// Running progress percent across all records. It hides the base field of the same name,
        /// so Run copies it into each inner uploader and back out afterwards.
        /// </summary>
        internal int m_nCurrentPercent = 0;
        /// <summary>
        /// Separator between the record label and the file path in each line that ObtainLinks
        /// returns.
        /// </summary>
        internal const string m_sListDelimiter = ":\t";

        /// <summary>
        /// Links taken from the settings; here only their count is used, as the total shown in the
        /// progress state.
        /// </summary>
        protected string[] m_scLinks = null;


        #region  Constructor

        internal UploadContentLF(RemotingOptions settings, BackgroundWorker worker, DoWorkEventArgs e): base(settings, worker, e)
        {

			if (settings != null)
            {
				m_scLinks = settings.scLinks;
				if (m_scLinks != null)
					m_progressState.nTotalLinksNum = m_scLinks.Length;
			}
        }

        #endregion


        #region  Methods
        // Uploading
        internal override void Run()
        {
			// Without a response object there is nowhere to report, so Run returns without
			// touching any status.
			if (m_settings == null || m_settings.response == null)
                return;

            // Default status, left in place when no record gets as far as an upload.
            m_settings.response.status = RemoteResponse.Status.SYSTEMERROR;
			
            if (m_UploadOptions == null)
                return;
			
			BibLocalFile bibFile = null;
			int nID = 0;
            try
            {
                // An empty source leaves bibFile null, so nothing is processed and the finally has
                // nothing to close.
                if ((m_UploadOptions.sSource != null) && (m_UploadOptions.sSource != ""))
                {
                    bibFile = new BibLocalFile(m_UploadOptions.sSource, 0);
                    bibFile.Open(m_UploadOptions.sSource, false, false);
                }

                if (bibFile != null)
                {
                    // A caller that ran ObtainLinks first has already filled this list; otherwise
                    // every record with attachments is taken, filtered by the batch flag.
                    if (m_UploadOptions.scRecordsToProcess == null)
                        bibFile.GetIDsWithAttachments(m_UploadOptions.bBatch, out m_UploadOptions.scRecordsToProcess);

                    if (m_UploadOptions.scRecordsToProcess != null)
                    {
                        bool bBreak = false;
                        string sUploadErrorNotComplete = null;
                        string sMessage = Resources.LoadString(Resources.Type.eMessage, "RecordUploadComplete");

                        for (int i = 0; (i < m_UploadOptions.scRecordsToProcess.Count) && (!bBreak); i++)
                        {
                            string sID = m_UploadOptions.scRecordsToProcess[i];
                            nID = Convert.ToInt32(sID);

                            UploadContentInfo[] infoArray;
                            bibFile.GetUploadContentInfo(nID, out infoArray);
                            // Records with no attachment info, or whose files WasUploaded reports
                            // as done, are skipped without any search or progress report.
                            if ((infoArray != null) && (infoArray.Length > 0) && (!Db.WasUploaded(infoArray, out sUploadErrorNotComplete)))
                            {
                                Db.Status status = Db.Status.SYSTEMERROR;
                                LocalQuery query = new LocalQuery();
                                // Looks the record up by its ID so that its symbol, control number
                                // and title can be copied into the options.
                                query.InitializeFromCommandLine("sf:" + sID, Db.Type.localBib);
                                HitList hitList = null;
                                object targetRecord = null;
                                int nTargetRecordCount = 0;
                                status = bibFile.Search(query, out nTargetRecordCount, out hitList, out targetRecord);
                                // Exactly one match is required; zero or several matches stop the
                                // whole loop below.
                                if ((status == Db.Status.SUCCESS) && (nTargetRecordCount == 1) && (targetRecord != null))
                                {
									BibLocalRecord record = (BibLocalRecord)targetRecord;
                                    // The same array goes to the inner upload, which fills each
                                    // entry's alias, SIP and times in place, so
                                    // SaveUploadContentInfo below writes those results.
                                    m_UploadOptions.filesInfo = infoArray;
									m_UploadOptions.sInstSymbol = record.m_sInstSymbol;
									m_UploadOptions.sVELTARIXNumber = record.ControlNumber;
									m_UploadOptions.sRecordTitle = record.Title;
									
									// The inner uploader is built from the same options object, so
									// it sees the file list and record fields set just above.
									UploadContentSingle uploadSingle = new UploadContentSingle(m_UploadOptions, m_worker, m_e);
									uploadSingle.m_nCurrentPercent = m_nCurrentPercent;
									uploadSingle.Run();
									
									// Update member var of current percentage.
									m_nCurrentPercent = uploadSingle.m_nCurrentPercent;
									
									// Unlocked right after the upload, and again in the finally
									// for the last nID, which covers an exception thrown
									// mid-upload.
									bibFile.UnlockRecord(nID);
									
									// Successful records get their filled-in upload info saved to
									// the file; failed ones are only reported.
									if (m_settings.response.status == RemoteResponse.Status.SUCCESS)
										bibFile.SaveUploadContentInfo(nID, infoArray);
									else
									{
										if (m_UploadOptions.bBatch)
										{
											// Falls back to the resource text for the status name
											// when the inner upload left no error message.
											string sError = m_UploadOptions.response.sError;
											if ((sError == null) || (sError == ""))
												sError = Resources.LoadString(Resources.Type.eMessage, m_UploadOptions.response.status.ToString());

											// One report entry per failed record is collected on
											// the response; uploadResponse is created on first
											// use.
											Db.BatchTranReportInfo error = new Db.BatchTranReportInfo();
											error.sFilePath = m_UploadOptions.sSource;
											error.Transaction = Utility.FinalActions.Upload;
											error.Result = Db.BatchTranResult.ERROR;
											error.sError = sError;
											error.nSavefileNum = record.ID;
											error.sControlNum = record.ControlNumber;
											error.sTitle = record.Title;
											if (m_settings.response.uploadResponse == null)
												m_settings.response.uploadResponse = new UploadResponse();
											m_settings.response.uploadResponse.uploadErrors.Add(error);
										}
									}
								}
								else
								{
									// A failed or ambiguous search ends processing of all
									// remaining records; a lock conflict is reported separately
									// from other local file errors.
									bBreak = true;
									
									if (status == Db.Status.LOCKERROR)
									    m_settings.response.status = RemoteResponse.Status.LOCKERROR;
									else
									    m_settings.response.status = RemoteResponse.Status.LOCALFILEERROR;
								}
								
								if (m_worker != null)
								{
									if (m_e != null)
									{
										// Cancellation is checked once per processed record, after
										// its upload has returned.
										if (m_worker.CancellationPending)
										{
											m_e.Cancel = true;
											bBreak = true;
										}
									}

                                    m_progressState.sMessage = sMessage + m_UploadOptions.sVELTARIXNumber;
									m_worker.ReportProgress(0, m_progressState);
								}
							}
						}
					}
					
					// The final 100 percent is reported here only for the local-list service;
					// UploadContentSingle reports its own for the single-record service.
					if ((m_worker != null) && (m_UploadOptions.service == RemotingMgr.Service.UploadLocalList))
					    m_worker.ReportProgress(100);
				}
            }
            finally
            {
				if (bibFile != null)
				{
					// nID holds the last ID read from the list, or zero if the loop never ran.
					if (nID > 0)
						bibFile.UnlockRecord(nID);
					bibFile.Close();
				}
			}
        }

        // Method to get all links
        internal string[] ObtainLinks(string sFilePath, bool bBatchReady)
        {
            string[] retArray = null;
            StringCollection scLinks = new StringCollection();
            BibLocalFile bibFile = null;

            if ((m_UploadOptions != null) && (sFilePath != null) && (sFilePath != ""))
            {
                try
                {
                    // Accepts only paths whose next-to-last dot segment is "bib". "data.bib.xml"
                    // splits into data, bib, xml and passes, while "data.bib" splits into data,
                    // bib and fails, leaving bibFile null and the result null.
                    string[] sSplitArray = sFilePath.Split('.');
                    if ((sSplitArray != null) && (sSplitArray.Length > 1) && (sSplitArray[sSplitArray.Length - 2] == "bib"))
                        bibFile = new BibLocalFile(sFilePath, 0);

                    if (bibFile != null)
                    {
                        bibFile.Open(sFilePath, false, false);

                        StringCollection scRecordsToProcces = null;
                        // Only records with attachments are candidates; the flag is passed on as
                        // the batch-readiness filter.
                        if (bibFile.GetIDsWithAttachments(bBatchReady, out scRecordsToProcces) == Db.Status.SUCCESS)
                        {
                            if ((scRecordsToProcces != null) && (scRecordsToProcces.Count > 0))
                            {
                                // The local-list service keeps the caller's preselected IDs, in
                                // their order, when they also have attachments. The batch service
                                // takes every candidate. Any other service leaves scLinks empty,
                                // so null is returned.
                                switch (m_UploadOptions.service)
                                { 
                                    case RemotingMgr.Service.UploadLocalList:

                                        if (m_UploadOptions.scRecordsToProcess != null)
                                        {
                                            for (int i = 0; i < m_UploadOptions.scRecordsToProcess.Count; i++)
                                            {
                                                string sID = m_UploadOptions.scRecordsToProcess[i];
                                                if (scRecordsToProcces.Contains(sID))
                                                    scLinks.Add(sID);
                                            }
                                        }
                                        break;

                                    case RemotingMgr.Service.UploadBatch:

                                        scLinks = scRecordsToProcces;
                                        break;
                                }
                            }

                            if ((scLinks != null) && (scLinks.Count > 0))
                            {
                                string sRecord = Resources.LoadString(Resources.Type.eMessage, "LocalFileRecord");

                                StringCollection scLinksCollection = new StringCollection();

                                foreach (string sID in scLinks)
                                {
                                    //Get display file paths
                                    UploadContentInfo[] infoArray;
                                    bibFile.GetUploadContentInfo(Convert.ToInt32(sID), out infoArray);
                                    if ((infoArray != null) && (infoArray.Length > 0))
                                    {
                                        foreach (UploadContentInfo info in infoArray)
                                        {
                                            if (info != null)
                                            {
                                                // Only files with no SIP yet are listed, each as the
                                                // record label, the ID, the delimiter and the path,
                                                // for example label + "12" + ":\t" + path.
                                                if ((info.sSIP == null) || (info.sSIP == ""))
                                                    scLinksCollection.Add(sRecord + sID + m_sListDelimiter + info.sFilePath);
                                            }
                                        }
                                    }
                                }

                                int nLinksCount = scLinksCollection.Count;
                                if (nLinksCount > 0)
                                {
                                    retArray = new string[nLinksCount];
                                    scLinksCollection.CopyTo(retArray, 0);
                                }

                                // The chosen IDs replace the options' list, so a following Run
                                // processes exactly these records; this happens even when every
                                // file already has a SIP and the return is null.
                                m_UploadOptions.scRecordsToProcess = scLinks;
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    // Errors are recorded on the response instead of being thrown.
                    if ((m_settings != null) && (m_settings.response != null))
                    {
                        m_settings.response.status = RemoteResponse.Status.SYSTEMERROR;
                        m_settings.response.sError = exc.Message;
                    }
                }
                finally
                {
                    if (bibFile != null)
                        bibFile.Close();
                }
            }

            return retArray;
        }

        #endregion
    }
}
