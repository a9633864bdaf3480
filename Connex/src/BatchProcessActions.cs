/*
 * Runs the batch phases for one local save file: exports, online record actions sent through the
 * host session, and call number label printing. DoActions picks the phases and, by file type,
 * which action method runs. Each phase searches the file with a query from one of the
 * Build...Query helpers and walks the hits one record at a time. For each hit it reads the hit
 * row's action columns, performs the pending actions, writes a row to the file's batch report, and
 * saves status and unlocks the record. Each phase brackets its rows with StartReport and
 * FinishReport, and every hit loop stops early once the shared AbortBatch flag is set.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Text;
using System.Windows.Forms;
using UtilityLib;
using CatRecordLib;
using DataLib;
using static DataLib.Db;
using ConnexionUISchema;
using Remoting;


namespace Connex
{
	/// <summary>
	/// Keeps the app, status dialog and batch objects given at construction and uses them in every
	/// phase. The only other state is m_uploadError, which is read but never written in this class.
	/// </summary>
	internal class BatchProcessActions
	{
		/// <summary>
		/// Application object that supplies the host session, local database UI, options, user info
		/// and logon state used by every phase.
		/// </summary>
		private AppDesktop m_App = null;
		/// <summary>
		/// Status dialog that receives the phase messages and the X of X progress, and whose labels
		/// are enabled around each hit loop.
		/// </summary>
		private BatchProcessStatusDlg m_BatchStatus;
		/// <summary>
		/// Batch owner whose AbortBatch flag is read before each phase and each hit.
		/// CheckServerErrors sets it when lost-connection messages pass the threshold.
		/// </summary>
		private BatchProcess m_batchMain;
		/// <summary>
		/// List of BatchTranReportInfo rows. The bib and ZENDATRA action methods copy into their
		/// new transaction report the rows whose sFilePath equals the current file name. A null or
		/// empty list copies nothing.
		/// </summary>
		internal ArrayList m_uploadError;

		/// <summary>
		/// Only stores the three references; no work is done until DoActions or one of the Process
		/// methods runs.
		/// </summary>
		public BatchProcessActions(AppDesktop app, BatchProcessStatusDlg batchStatus, BatchProcess batchMain)
		{
			m_App = app;
			m_BatchStatus = batchStatus;
			m_batchMain = batchMain;
		}

		/// <summary>
		/// Runs the chosen phases in a fixed order: exports first, then online actions, then
		/// labels, with AbortBatch checked before the last two. The sort strings go to the
		/// searches, and each count argument reaches only the report header of its matching action
		/// method. Every phase that runs overwrites bRet, so the last phase decides the result. For
		/// a bib file with all three flags on, the labels result is returned.
		/// </summary>
		public bool DoActions(LocalDB localDB, bool bProcessActions, bool bCheckDateReplaced, bool bProcessExports, bool bProcessLabels, string sBibOrder, string sAuthOrder, int nBibExportsReported, int nAuthExportsReported, int nBibMCSExportsReported, int nBibZENDATRAExportsReported)
		{
			Utility.StartLogEvent("Process Batch - entering DoActions");
			bool bRet = true;
			// The wait cursor is set here and reset to the default at the end; the hit loops also
			// set and reset it per record.
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			string sMsg = AppDesktop.m_MessageResourceMgr.GetString("BatchProcessing", AppDesktop.m_ci);
			m_BatchStatus.SetDownloadLabel(sMsg);
			if (bProcessExports)
			{
				// The export connection settings are handed to the export handler before
				// ProcessExports runs, so that ExportRecord sends data through the connection
				// named in the options.
				m_App.m_FinalActions.AppExportHandler.SetExportParameters(m_App.m_Options.ExportConnectionName,
					AppDesktop.ExportConnections);
				bRet = ProcessExports(localDB, bCheckDateReplaced, sBibOrder, sAuthOrder);
			}
			if (bProcessActions && !m_batchMain.AbortBatch)
			{
				string sActionMsg = AppDesktop.m_MessageResourceMgr.GetString("BatchProcessingRecordActions", AppDesktop.m_ci);
				m_BatchStatus.AddStatus(sActionMsg);
				// At most one of these four file-type tests can match. Bib and BibMCS share
				// ProcessBibActions and differ only in which export count goes into the report
				// header. A file of any other type runs no online actions, and bRet keeps the
				// export result or its initial true.
				if (localDB.m_LocalFile.FileType == DataLib.LocalFileBase.Type.Bib)
				{
					bRet = ProcessBibActions(localDB, bCheckDateReplaced, sBibOrder, nBibExportsReported);
				}
				if (localDB.m_LocalFile.FileType == DataLib.LocalFileBase.Type.BibMCS)
				{
					bRet = ProcessBibActions(localDB, bCheckDateReplaced, sBibOrder, nBibMCSExportsReported);
				}
				if (localDB.m_LocalFile.FileType == DataLib.LocalFileBase.Type.BibZENDATRA)
				{
					bRet = ProcessZENDATRAActions(localDB, bCheckDateReplaced, sBibOrder, nBibZENDATRAExportsReported);
				}
				if (localDB.m_LocalFile.FileType == DataLib.LocalFileBase.Type.Auth)
				{
					bRet = ProcessAuthActions(localDB, sAuthOrder, nAuthExportsReported);
				}
			}
			if (bProcessLabels && !m_batchMain.AbortBatch)
			{
				// Labels are printed only for the three bib file types; authority files skip this
				// phase.
				if (localDB.m_LocalFile.FileType == DataLib.LocalFileBase.Type.Bib
					|| localDB.m_LocalFile.FileType == DataLib.LocalFileBase.Type.BibMCS || localDB.m_LocalFile.FileType == DataLib.LocalFileBase.Type.BibZENDATRA)
				{
					bRet = ProcessLabels(localDB, sBibOrder);
				}
			}
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			Utility.StopLogEvent("Process Batch - exiting DoActions");
			return bRet;
		}

		/// <summary>
		/// Perform delete holdings, produce, replace, update holdings
		/// and submit for review 
		/// </summary>
		public bool ProcessBibActions(LocalDB localDB, bool bCheckDateReplaced, string sBibOrder, int nBibExportsReported)
		{
			// Stays false if a precondition fails. Otherwise it holds whatever the last action
			// attempted on the last processed record set. For example, if record 1 is replaced
			// successfully and the update on record 2 fails, the method returns false.
			bool bSuccess = false;

			// A missing host session, local database UI or database, or an abort already
			// requested, returns false before any report is started.
			if (m_App.m_HostSession == null || m_App.m_LocalDbUI == null || localDB == null || m_batchMain.AbortBatch)
				return bSuccess;

			Int32 batchErrorCount = 0;
			Int32 errorThreshold = 0;
			// TryParse leaves a non-numeric setting at 0. That means the first lost-connection
			// message aborts the batch, because a count of 1 is already above 0.
			System.Int32.TryParse(ConfigurationManager.AppSettings["BatchErrorThreshold"].ToString(), out errorThreshold);

			// A hit-list column holds this localized ready text when its action is pending. Each
			// action below runs only when its column equals this string exactly.
			string sDefaultStatus = AppDesktop.m_MessageResourceMgr.GetString("StatusBarReady", AppDesktop.m_ci);

			{//  Start a report. 
				// The header is built now but is written only by FinishReport at the end. On the
				// logged-on path, the duration and export count are filled in before that.
				BatchReportInfo batchHead = new BatchReportInfo();
				batchHead.Type = DataLib.Db.BatchReportType.Transaction;
				batchHead.sStartTime = System.DateTime.Now;
				batchHead.sSessionID = m_App.m_UserInfo.SessionID;
				// StartReport is called before any row is saved, so the copied upload errors and
				// every per-record row follow it in this transaction report.
				localDB.m_LocalFile.StartReport(DataLib.Db.BatchReportType.Transaction);
				// Upload errors for other files are skipped; only rows whose path equals this
				// file's name are copied.
				if (m_uploadError != null && m_uploadError.Count > 0)
				{
					foreach (DataLib.Db.BatchTranReportInfo batchTran in m_uploadError)
					{
						if (batchTran.sFilePath == localDB.m_LocalFile.FileName)
						{
							localDB.m_LocalFile.SaveBatchTranReportInfo(batchTran);
						}
					}

				}

				// Without a logged-on session no search is run, and the else branch writes a
				// single error row instead.
				if (m_App.LoggedOn)
				{
					string[] saIndexList = null;
					string[] saTermList = null;
					string[] saOperatorList = null;
					HitList hits = null;
					// Online terms only: five status terms joined by four ORs, so any record with
					// at least one pending online action is a hit.
					BuildBibActionsQuery(true, false, false, out saIndexList, out saTermList, out saOperatorList);
					// hits.Data holds one StringCollection per record, with columns indexed by
					// BibHitListOrder. GetItem below is 1-based, hence hitIndex + 1.
					localDB.Search(saIndexList, saTermList, saOperatorList, sBibOrder, false, out hits);
					if (hits.Data.Count > 0)
					{
						CatRecord curCatRec = null;
						CatRecord orphanCatRec = null;
						bool bHasOrphans = false;
						StringCollection actionTransaction = null;
						StringCollection scValErrors = null;
						string sTitle = "";
						// One report object is reused for every hit. Each found record resets its
						// fields before the actions run, so each saved row reflects only that
						// record.
						BatchTranReportInfo batchTran = new BatchTranReportInfo();
						batchTran.Transaction = Utility.FinalActions.NotSet;
						m_BatchStatus.EnableLabels(true);
						for (int hitIndex = 0; hitIndex < hits.Data.Count && !m_batchMain.AbortBatch; hitIndex++)
						{
							// DoEvents lets the status dialog repaint and handle input between
							// records, and the loop condition rereads AbortBatch before every hit.
							Application.DoEvents();
							System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
							try
							{ // bulletproof						
								// Progress is 1-based in this loop: the first of 12 hits shows 1
								// of 12.
								m_BatchStatus.UpdateXofX(hitIndex + 1, hits.Data.Count);
								BatchAltProduce batchAltProduce = new BatchAltProduce();

								// The cast assumes each hit row is a StringCollection of action
								// columns.
								actionTransaction = (StringCollection)hits.Data[hitIndex];
								int itemFound = m_App.m_LocalDbUI.GetItem(hits, hitIndex + 1, out sTitle, out curCatRec);
								// A control number of "0" marks a row whose record could not be
								// loaded.
								batchTran.sControlNum = "0";
								if (itemFound > 0 && curCatRec != null)
								{
									// The host calls take the record by ref and may change its
									// savefile number; this saved value is written back before the
									// local save.
									Int32 nSavedSavefileNumber = curCatRec.SavefileNumber;
									batchTran.nSavefileNum = curCatRec.SavefileNumber;
									batchTran.sControlNum = curCatRec.GetControlNumber();
									batchTran.sTitle = curCatRec.GetRecordTitleWithDiacritics();
									batchTran.nNewSavefileNum = curCatRec.SavefileNumber;
									batchTran.Result = BatchTranResult.NOTPROCESSED;
									batchTran.sError = "";

									// Actions run in this fixed order on the same record: delete
									// holdings, produce, replace, update holdings, submit. Several
									// can run for one record, and each overwrites Transaction and
									// Result. A record with replace and submit both pending is
									// therefore reported once, under Submit.
									if (actionTransaction[(int)AppDesktop.BibHitListOrder.Delete] == sDefaultStatus)
									{
										batchTran.Transaction = Utility.FinalActions.DeleteHoldings;
										// DeleteHoldings returns its message in sTitle and can
										// return an orphan record. The three BatchDelete options
										// are passed through unchanged.
										bSuccess = m_App.m_HostSession.DeleteHoldings(ref curCatRec, false, out sTitle, out scValErrors,
											bCheckDateReplaced, out orphanCatRec, out bHasOrphans, 
											true, m_App.m_Options.BatchDeleteLBDs, 
											m_App.m_Options.BatchDeleteLDRs, m_App.m_Options.BatchDeleteIRs);
										// Only delete holdings and update holdings feed their
										// message to CheckServerErrors. When it returns true, the
										// break ends the whole hit loop at once, before this
										// record's report row, local save and unlock. The method
										// then logs off and finishes the report.
										if (sTitle != null)
										{
											if (CheckServerErrors(sTitle, errorThreshold, ref batchErrorCount))
											{
												bSuccess = false;
												break;
											}
										}
										if (bSuccess)
										{
											// Deleting holdings clears Held; produce and update
											// holdings set it.
											curCatRec.DeleteHoldingsStatus = Utility.ActionsStatus.eComplete;
											curCatRec.Held = false;
											batchTran.Result = BatchTranResult.SUCCESS;
										}
										else
										{
											curCatRec.DeleteHoldingsStatus = Utility.ActionsStatus.eFailed;
											// Failure causes are ranked: an orphan comes before
											// validation errors, which come before the plain host
											// message in sTitle.
											if (bHasOrphans)
											{
												batchTran.Result = BatchTranResult.BIBMISMATCH;
												int orphanSNF = -1;
												CatRecord orphanCreateRec = null;
												// The orphan is saved as a new local record, and the
												// report points to it through nNewSavefileNum while
												// nSavefileNum keeps the original number.
												localDB.SaveRecord(orphanCatRec, out orphanCreateRec, out orphanSNF);
												batchTran.nNewSavefileNum = orphanSNF;
											}
											else if (scValErrors != null && scValErrors.Count > 0)
											{
												batchTran.Result = BatchTranResult.VALIDATIONERROR;
												batchTran.sError = CollapseToSingleString(scValErrors);
											}
											else
											{
												batchTran.Result = BatchTranResult.ERROR;
												batchTran.sError = sTitle;
											}
										}
									}
									if (actionTransaction[(int)AppDesktop.BibHitListOrder.Produce] == sDefaultStatus)
									{
										batchTran.Transaction = Utility.FinalActions.Produce;
										bool bAllProduce = false;
										bool bADProduce = false;
										Int32 nExtraCards = 0;
										// Reads per-record alternate produce settings. When the
										// call returns false, the defaults are used: false, false
										// and 0 extra cards.
										if (m_App.m_LocalDbUI.GetBatchAltProduceInfo(curCatRec, out batchAltProduce))
										{
											bAllProduce = batchAltProduce.bAllProduce;
											bADProduce = batchAltProduce.bAdProduce;
											nExtraCards = batchAltProduce.nExtraCards;
										}
										bSuccess = m_App.m_HostSession.ProduceAndUpdateHoldings(ref curCatRec, bADProduce, bAllProduce, nExtraCards,
											false, out sTitle, out scValErrors, bCheckDateReplaced, false, out orphanCatRec, out bHasOrphans);
										if (bSuccess)
										{
											curCatRec.ProduceStatus = Utility.ActionsStatus.eComplete;
											curCatRec.Held = true;
											batchTran.Result = BatchTranResult.SUCCESS;

											// in case holdings were produced using pre-existing devices...
											batchTran.sControlNum = curCatRec.GetControlNumber();
										}
										else
										{
											curCatRec.ProduceStatus = Utility.ActionsStatus.eFailed;
											if (bHasOrphans)
											{
												batchTran.Result = BatchTranResult.BIBMISMATCH;
												int orphanSNF = -1;
												CatRecord orphanCreateRec = null;
												localDB.SaveRecord(orphanCatRec, out orphanCreateRec, out orphanSNF);
												batchTran.nNewSavefileNum = orphanSNF;
											}
											else if (scValErrors != null && scValErrors.Count > 0)
											{
												batchTran.Result = BatchTranResult.VALIDATIONERROR;
												batchTran.sError = CollapseToSingleString(scValErrors);
											}
											else
											{
												batchTran.Result = BatchTranResult.ERROR;
												batchTran.sError = sTitle;
											}
										}
									}
									if (actionTransaction[(int)AppDesktop.BibHitListOrder.Replace] == sDefaultStatus)
									{
										batchTran.Transaction = Utility.FinalActions.Replace;
										// Replace takes no bCheckDateReplaced argument, and its
										// message is not checked for lost connections.
										bSuccess = m_App.m_HostSession.ReplaceAndUpdateHoldings(ref curCatRec, false, false,
											out sTitle, out scValErrors, out orphanCatRec, out bHasOrphans);

										if (bSuccess)
										{
											curCatRec.ReplaceStatus = Utility.ActionsStatus.eComplete;
											batchTran.Result = BatchTranResult.SUCCESS;
										}
										else
										{
											curCatRec.ReplaceStatus = Utility.ActionsStatus.eFailed;
											if (bHasOrphans)
											{
												batchTran.Result = BatchTranResult.BIBMISMATCH;
												int orphanSNF = -1;
												CatRecord orphanCreateRec = null;
												localDB.SaveRecord(orphanCatRec, out orphanCreateRec, out orphanSNF);
												batchTran.nNewSavefileNum = orphanSNF;
											}
											else if (scValErrors != null && scValErrors.Count > 0)
											{
												batchTran.Result = BatchTranResult.VALIDATIONERROR;
												batchTran.sError = CollapseToSingleString(scValErrors);
											}
											else
											{
												batchTran.Result = BatchTranResult.ERROR;
												batchTran.sError = sTitle;
											}
										}
									}
									if (actionTransaction[(int)AppDesktop.BibHitListOrder.Update] == sDefaultStatus)
									{
										batchTran.Transaction = Utility.FinalActions.UpdateHoldings;
										bSuccess = m_App.m_HostSession.UpdateHoldings(ref curCatRec, false, false, out sTitle, out scValErrors,
											bCheckDateReplaced, out orphanCatRec, out bHasOrphans);
										if (sTitle != null)
										{
											if (CheckServerErrors(sTitle, errorThreshold, ref batchErrorCount))
											{
												bSuccess = false;
												break;
											}
										}
										if (bSuccess)
										{
											curCatRec.UpdateHoldingsStatus = Utility.ActionsStatus.eComplete;
											curCatRec.Held = true;
											batchTran.Result = BatchTranResult.SUCCESS;

											// in case a record moved
											batchTran.sControlNum = curCatRec.GetControlNumber();
										}
										else
										{
											curCatRec.UpdateHoldingsStatus = Utility.ActionsStatus.eFailed;
											if (bHasOrphans)
											{
												batchTran.Result = BatchTranResult.BIBMISMATCH;
												int orphanSNF = -1;
												CatRecord orphanCreateRec = null;
												localDB.SaveRecord(orphanCatRec, out orphanCreateRec, out orphanSNF);
												batchTran.nNewSavefileNum = orphanSNF;
											}
											else if (scValErrors != null && scValErrors.Count > 0)
											{
												batchTran.Result = BatchTranResult.VALIDATIONERROR;
												batchTran.sError = CollapseToSingleString(scValErrors);
											}
											else
											{
												batchTran.Result = BatchTranResult.ERROR;
												batchTran.sError = sTitle;
											}
										}
									}
									if (actionTransaction[(int)AppDesktop.BibHitListOrder.Submit] == sDefaultStatus)
									{
										batchTran.Transaction = Utility.FinalActions.Submit;
										string sOwnersToSubmit = curCatRec.SubmittedInsts;
										// SubmitForReview returns a user ID rather than a flag.
										// Any value above 0 counts as success; 0 or a negative
										// value goes to the failure ranking.
										Int64 nSubmitUserID = m_App.m_HostSession.SubmitForReview(ref curCatRec, sOwnersToSubmit,
											false, out sTitle, out scValErrors, bCheckDateReplaced, out orphanCatRec, out bHasOrphans);
										if (nSubmitUserID > 0)
										{
											bSuccess = true;
											curCatRec.SubmitStatus = Utility.ActionsStatus.eComplete;
											batchTran.Result = BatchTranResult.SUCCESS;
										}
										else
										{
											curCatRec.SubmitStatus = Utility.ActionsStatus.eFailed;
											if (bHasOrphans)
											{
												batchTran.Result = BatchTranResult.BIBMISMATCH;
												int orphanSNF = -1;
												CatRecord orphanCreateRec = null;
												localDB.SaveRecord(orphanCatRec, out orphanCreateRec, out orphanSNF);
												batchTran.nNewSavefileNum = orphanSNF;
											}
											else if (scValErrors != null && scValErrors.Count > 0)
											{
												batchTran.Result = BatchTranResult.VALIDATIONERROR;
												batchTran.sError = CollapseToSingleString(scValErrors);
											}
											else
											{
												batchTran.Result = BatchTranResult.ERROR;
												batchTran.sError = sTitle;
											}
										}
									}
									// reset savefile number to memoized value to update local db
									curCatRec.SavefileNumber = nSavedSavefileNumber;
									// The row is saved after all actions, so one report row is
									// written per found record. SaveRecord then stores the changed
									// action statuses locally, and UnlockRecord releases the
									// record.
									localDB.m_LocalFile.SaveBatchTranReportInfo(batchTran);
									m_App.m_LocalDbUI.SaveRecord(localDB, curCatRec, out sTitle);
									m_App.m_LocalDbUI.UnlockRecord(localDB, curCatRec, out sTitle);
								}
								else  // record not found
								{
									// sTitle here carries the message GetItem returned for the
									// missing record.
									batchTran.Result = BatchTranResult.ERROR;
									batchTran.sError = sTitle;
								}
							}
							catch (Exception ex)
							{
								// An exception on one record is shown in a message, and the loop
								// goes on with the next hit.
								Utility.DisplayExceptionMsg(ex, m_App, m_App.AppName, null);
							}
							System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
						} // end for hitIndex
					}// end if (hits.Data.Count > 0)
					else
					{
						// An empty search still produces a report, with one error row saying there
						// is nothing to process and a single space as the control number.
						BatchTranReportInfo batchTran = new BatchTranReportInfo();
						batchTran.Transaction = Utility.FinalActions.NotSet;
						batchTran.Result = BatchTranResult.ERROR;
						batchTran.sControlNum = " ";
						batchTran.sError = AppDesktop.m_MessageResourceMgr.GetString("BatchNoTransactionsToProcessMsg", AppDesktop.m_ci);
						localDB.m_LocalFile.SaveBatchTranReportInfo(batchTran);
					}
					// The session is logged off once the hit loop ends or breaks, and the header's
					// duration is read after that.
					m_App.Logoff(false);
					batchHead.sDuration = m_App.m_UserInfo.SessionDuration;
					batchHead.nBibsExported = nBibExportsReported;
				}// end if (m_App.LoggedOn)
				else
				{
					// On a failed logon, the header's session ID field carries the logon error
					// text instead of an ID.
					string sLogonError = AppDesktop.m_MessageResourceMgr.GetString("BatchLogonErrorMsg", AppDesktop.m_ci);
					batchHead.sSessionID = sLogonError;

					BatchTranReportInfo batchTran = new BatchTranReportInfo();
					batchTran.Transaction = Utility.FinalActions.NotSet;
					batchTran.Result = BatchTranResult.ERROR;
					batchTran.sControlNum = " ";
					batchTran.sError = AppDesktop.m_MessageResourceMgr.GetString("BatchLogonErrorMsg", AppDesktop.m_ci);
					localDB.m_LocalFile.SaveBatchTranReportInfo(batchTran);
				}

				// The labels are disabled and the report finished on both paths, so each call that
				// passes the preconditions writes exactly one transaction report.
				m_BatchStatus.EnableLabels(false);
				localDB.m_LocalFile.FinishReport(batchHead);
			}
			return bSuccess; // end of online actions
		}

		/// <summary>
		/// Counts messages that contain the localized lost-connection text and aborts the batch
		/// once the count exceeds the threshold. The count lives in the caller and is passed by
		/// ref, so it builds up across the records of one ProcessBibActions call. With a threshold
		/// of 2, the first two matching messages raise the count to 1 and 2 and return false. The
		/// third makes it 3, which is above 2, so AbortBatch is set, a message box shows the text
		/// and true is returned.
		/// </summary>
		private bool CheckServerErrors(string sErrorMsg, Int32 errorThreshold, ref Int32 batchErrorCount)
		{
			bool bRetVal = false;

			// string.Contains is an ordinal, case-sensitive substring test, so only host messages
			// that include this exact localized text are counted.
			string sDefaultErrorMessage = AppDesktop.m_MessageResourceMgr.GetString("MayHaveLostOnlineConnection", AppDesktop.m_ci);

			if (sErrorMsg.Contains(sDefaultErrorMessage))
			{
				batchErrorCount++;
			}

			// This test runs even for a non-matching message, but the count changes only on a
			// match.
			if (batchErrorCount > errorThreshold)
			{
				m_batchMain.AbortBatch = true;
				System.Windows.Forms.MessageBox.Show(sDefaultErrorMessage);
				bRetVal = true;
			}

			return bRetVal;
		}
		/// <summary>
		/// Same flow as ProcessBibActions for ZENDATRA files, with only the replace and add actions, in
		/// that order. It has no lost-connection threshold check.
		/// </summary>
		public bool ProcessZENDATRAActions(LocalDB localDB, bool bCheckDateReplaced, string sBibOrder, int nExportsReported)
		{
			// Stays false when a precondition fails; otherwise it holds the result of the last add
			// or replace attempted.
			bool bSuccess = false;

			if (m_App.m_HostSession == null || m_App.m_LocalDbUI == null || localDB == null || m_batchMain.AbortBatch)
				return bSuccess;

			string sDefaultStatus = AppDesktop.m_MessageResourceMgr.GetString("StatusBarReady", AppDesktop.m_ci);

			{//  Start a report. 
				BatchReportInfo batchHead = new BatchReportInfo();
				batchHead.Type = DataLib.Db.BatchReportType.Transaction;
				batchHead.sStartTime = System.DateTime.Now;
				batchHead.sSessionID = m_App.m_UserInfo.SessionID;
				localDB.m_LocalFile.StartReport(DataLib.Db.BatchReportType.Transaction);
				if(m_uploadError != null && m_uploadError.Count >0)
				{
					foreach (DataLib.Db.BatchTranReportInfo batchTran in m_uploadError)
					{
						if(batchTran.sFilePath == localDB.m_LocalFile.FileName)
						{
							localDB.m_LocalFile.SaveBatchTranReportInfo(batchTran);
						}
					}

				}

				if (m_App.LoggedOn)
				{
					string[] saIndexList = null;
					string[] saTermList = null;
					string[] saOperatorList = null;
					HitList hits = null;
					// Builds the search for the two ZENDATRA online actions: add and replace.
					BuildZENDATRAActionsQuery(true, false, false, out saIndexList, out saTermList, out saOperatorList);
					localDB.Search(saIndexList, saTermList, saOperatorList, sBibOrder, false, out hits);
					if (hits.Data.Count > 0)
					{
						CatRecord curCatRec = null;
						CatRecord orphanCatRec = null;
						bool bHasOrphans = false;
						StringCollection actionTransaction = null;
						StringCollection scValErrors = null;
						string sTitle = "";
						BatchTranReportInfo batchTran = new BatchTranReportInfo();
						batchTran.Transaction = Utility.FinalActions.NotSet;
						m_BatchStatus.EnableLabels(true);
						for (int hitIndex = 0; hitIndex < hits.Data.Count && !m_batchMain.AbortBatch; hitIndex++)
						{
							Application.DoEvents();
							System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
							try
							{ // bulletproof						
								m_BatchStatus.UpdateXofX(hitIndex + 1, hits.Data.Count);

								actionTransaction = (StringCollection)hits.Data[hitIndex];
								int itemFound = m_App.m_LocalDbUI.GetItem(hits, hitIndex + 1, out sTitle, out curCatRec);
								batchTran.sControlNum = "0";
								if (itemFound > 0 && curCatRec != null)
								{
									Int32 nSavedSavefileNumber = curCatRec.SavefileNumber;
									batchTran.nSavefileNum = curCatRec.SavefileNumber;
									batchTran.sControlNum = curCatRec.GetControlNumber();
									batchTran.sTitle = curCatRec.GetRecordTitleWithDiacritics();
									batchTran.nNewSavefileNum = curCatRec.SavefileNumber;
									batchTran.Result = BatchTranResult.NOTPROCESSED;
									batchTran.sError = "";

									// Replace is checked before add. A record with both pending is
									// therefore reported under AddToZENDATRA when the add runs
									// second.
									if (actionTransaction[(int)AppDesktop.ZENDATRAHitListOrder.Replace] == sDefaultStatus)
									{
										batchTran.Transaction = Utility.FinalActions.Replace;
										bSuccess = m_App.m_HostSession.ReplaceAndUpdateHoldings(ref curCatRec, false, false,
											out sTitle, out scValErrors, out orphanCatRec, out bHasOrphans);

										if (bSuccess)
										{
											curCatRec.ReplaceStatus = Utility.ActionsStatus.eComplete;
											batchTran.Result = BatchTranResult.SUCCESS;
										}
										else
										{
											curCatRec.ReplaceStatus = Utility.ActionsStatus.eFailed;
											if (bHasOrphans)
											{
												batchTran.Result = BatchTranResult.BIBMISMATCH;
												int orphanSNF = -1;
												CatRecord orphanCreateRec = null;
												localDB.SaveRecord(orphanCatRec, out orphanCreateRec, out orphanSNF);
												batchTran.nNewSavefileNum = orphanSNF;
											}
											else if (scValErrors != null && scValErrors.Count > 0)
											{
												batchTran.Result = BatchTranResult.VALIDATIONERROR;
												batchTran.sError = CollapseToSingleString(scValErrors);
											}
											else
											{
												batchTran.Result = BatchTranResult.ERROR;
												batchTran.sError = sTitle;
											}
										}
									}
									if (actionTransaction[(int)AppDesktop.ZENDATRAHitListOrder.Add] == sDefaultStatus)
									{
										batchTran.Transaction = Utility.FinalActions.AddToZENDATRA;
										// AddToZENDATRA returns no orphan, so bHasOrphans and
										// orphanCatRec keep whatever an earlier replace on this
										// record set.
										bSuccess = m_App.m_HostSession.AddToZENDATRA(ref curCatRec,
											false, out sTitle, out scValErrors);
										if (bSuccess)
										{
											curCatRec.AddToZENDATRAStatus = Utility.ActionsStatus.eComplete;
											batchTran.Result = BatchTranResult.SUCCESS;

											// in case record was new
											batchTran.sControlNum = curCatRec.GetControlNumber();
										}
										else
										{
											curCatRec.AddToZENDATRAStatus = Utility.ActionsStatus.eFailed;
											if (bHasOrphans)
											{
												batchTran.Result = BatchTranResult.BIBMISMATCH;
												int orphanSNF = -1;
												CatRecord orphanCreateRec = null;
												localDB.SaveRecord(orphanCatRec, out orphanCreateRec, out orphanSNF);
												batchTran.nNewSavefileNum = orphanSNF;
											}
											else if (scValErrors != null && scValErrors.Count > 0)
											{
												batchTran.Result = BatchTranResult.VALIDATIONERROR;
												batchTran.sError = CollapseToSingleString(scValErrors);
											}
											else
											{
												batchTran.Result = BatchTranResult.ERROR;
												batchTran.sError = sTitle;
											}
										}
									}
									// reset savefile number to memoized value to update local db
									curCatRec.SavefileNumber = nSavedSavefileNumber;
									localDB.m_LocalFile.SaveBatchTranReportInfo(batchTran);
									m_App.m_LocalDbUI.SaveRecord(localDB, curCatRec, out sTitle);
									m_App.m_LocalDbUI.UnlockRecord(localDB, curCatRec, out sTitle);
								}
								else  // record not found
								{
									batchTran.Result = BatchTranResult.ERROR;
									batchTran.sError = sTitle;
								}
							}
							catch (Exception ex)
							{
								Utility.DisplayExceptionMsg(ex, m_App, m_App.AppName, null);
							}
							System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
						} // end for hitIndex
					}// end if (hits.Data.Count > 0)
					else
					{
						BatchTranReportInfo batchTran = new BatchTranReportInfo();
						batchTran.Transaction = Utility.FinalActions.NotSet;
						batchTran.Result = BatchTranResult.ERROR;
						batchTran.sControlNum = " ";
						batchTran.sError = AppDesktop.m_MessageResourceMgr.GetString("BatchNoTransactionsToProcessMsg", AppDesktop.m_ci);
						localDB.m_LocalFile.SaveBatchTranReportInfo(batchTran);
					}
					// Logoff runs after the loop whether it finished or stopped on abort.
					m_App.Logoff(false);
					batchHead.sDuration = m_App.m_UserInfo.SessionDuration;
					batchHead.nBibsExported = nExportsReported;
				}// end if (m_App.LoggedOn)
				else
				{
					string sLogonError = AppDesktop.m_MessageResourceMgr.GetString("BatchLogonErrorMsg", AppDesktop.m_ci);
					batchHead.sSessionID = sLogonError;

					BatchTranReportInfo batchTran = new BatchTranReportInfo();
					batchTran.Transaction = Utility.FinalActions.NotSet;
					batchTran.Result = BatchTranResult.ERROR;
					batchTran.sControlNum = " ";
					batchTran.sError = AppDesktop.m_MessageResourceMgr.GetString("BatchLogonErrorMsg", AppDesktop.m_ci);
					localDB.m_LocalFile.SaveBatchTranReportInfo(batchTran);
				}

				m_BatchStatus.EnableLabels(false);
				localDB.m_LocalFile.FinishReport(batchHead);
			}
			return bSuccess; // end of online actions
		}

		/// <summary>
		/// Perform add to authority file, replace and submit for review
		/// </summary>
		public bool ProcessAuthActions(LocalDB localDB, string sAuthOrder, int nAuthExportsReported)
		{
			// Authority counterpart of ProcessBibActions, with log events around each step. It
			// copies no upload errors into the report, uses no orphan outputs and has no
			// lost-connection check.
			Utility.StartLogEvent("Process Batch - ProcessAuthActions; Entering ProcessAuthActions");
			bool bSuccess = false;

			// The early return also writes an exit log event before returning false.
			if (m_App.m_HostSession == null || m_App.m_LocalDbUI == null || localDB == null || m_batchMain.AbortBatch)
			{
				Utility.StopLogEvent("Process Batch - exiting ProcessAuthActions");
				return bSuccess;
			}
			Utility.StartLogEvent("Process Batch - ProcessAuthActions; StartReport, create batchReportInfo");
			string sDefaultStatus = AppDesktop.m_MessageResourceMgr.GetString("StatusBarReady", AppDesktop.m_ci);

			{//  Start a report. 
				BatchReportInfo batchHead = new BatchReportInfo();
				batchHead.Type = DataLib.Db.BatchReportType.Transaction;
				batchHead.sStartTime = System.DateTime.Now;
				batchHead.sSessionID = m_App.m_UserInfo.SessionID;
				localDB.m_LocalFile.StartReport(DataLib.Db.BatchReportType.Transaction);
				Utility.StopLogEvent("Process Batch - ProcessAuthActions; StartReport, create batchReportInfo");

				if (m_App.LoggedOn)
				{
					Utility.StartLogEvent("Process Batch - ProcessAuthActions; Get local records to process");
					string[] saIndexList = null;
					string[] saTermList = null;
					string[] saOperatorList = null;
					HitList hits = null;
					// Three online status terms joined by two ORs: replace, submit and
					// add-to-authority-file ready.
					BuildAuthActionsQuery(true, false, out saIndexList, out saTermList, out saOperatorList);
					localDB.Search(saIndexList, saTermList, saOperatorList, sAuthOrder, false, out hits);
					Utility.StopLogEvent("Process Batch - ProcessAuthActions; Get local records to process");
					if (hits.Data.Count > 0)
					{
						CatRecord curCatRec = null;
						StringCollection actionTransaction = null;
						StringCollection scValErrors = null;
						string sTitle = "";
						BatchTranReportInfo batchTran = new BatchTranReportInfo();
						batchTran.Transaction = Utility.FinalActions.NotSet;
						m_BatchStatus.EnableLabels(true);
						for (int hitIndex = 0; hitIndex < hits.Data.Count && !m_batchMain.AbortBatch; hitIndex++)
						{
							Application.DoEvents();
							System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
							try
							{ // bulletproof	
								Utility.StartLogEvent("Process Batch - ProcessAuthActions; GetItem()");
								// Progress here is 0-based, unlike the bib and ZENDATRA loops.
								m_BatchStatus.UpdateXofX(hitIndex, hits.Data.Count);

								actionTransaction = (StringCollection)hits.Data[hitIndex];
								int itemFound = m_App.m_LocalDbUI.GetItem(hits, hitIndex + 1, out sTitle, out curCatRec);
								Utility.StopLogEvent("Process Batch - ProcessAuthActions; GetItem()");
								batchTran.sControlNum = "0";
								if (itemFound > 0 && curCatRec != null)
								{
									Utility.StartLogEvent("Process Batch - ProcessAuthActions; Fill in batchInfo");
									Int32 nSavedSavefileNumber = curCatRec.SavefileNumber;
									batchTran.nSavefileNum = curCatRec.SavefileNumber;
									batchTran.sControlNum = curCatRec.GetControlNumber();
									// The report title comes from the 1XX heading through
									// GetSubstringOf1XX(-1), not from a bib title.
									batchTran.sTitle = curCatRec.GetSubstringOf1XX(-1);
									batchTran.nNewSavefileNum = curCatRec.SavefileNumber;
									batchTran.Result = BatchTranResult.NOTPROCESSED;
									batchTran.sError = "";
									Utility.StopLogEvent("Process Batch - ProcessAuthActions; Fill in batchInfo");

									// Actions run in the order add, replace, submit, whatever the
									// term order in the query. A record added here is replaced or
									// submitted in the same pass if those columns are also ready.
									if (actionTransaction[(int)AppDesktop.AuthHitListOrder.Add] == sDefaultStatus)
									{
										Utility.StartLogEvent("Process Batch - ProcessAuthActions; Do Add");
										batchTran.Transaction = Utility.FinalActions.AddToAF;
										bSuccess = m_App.m_HostSession.AddToAuthorityFile(ref curCatRec, out sTitle, out scValErrors);
										Utility.StopLogEvent("Process Batch - ProcessAuthActions; Do Add");
										if (bSuccess)
										{
											curCatRec.AddToAFStatus = Utility.ActionsStatus.eComplete;
											batchTran.Result = BatchTranResult.SUCCESS;

											// in case a control number was assigned...
											batchTran.sControlNum = curCatRec.GetControlNumber();
										}
										else
										{
											curCatRec.AddToAFStatus = Utility.ActionsStatus.eFailed;
											if (scValErrors != null && scValErrors.Count > 0)
											{
												batchTran.Result = BatchTranResult.VALIDATIONERROR;
												batchTran.sError = CollapseToSingleString(scValErrors);
											}
											else
											{
												batchTran.Result = BatchTranResult.ERROR;
												batchTran.sError = sTitle;
											}
										}
									}
									if (actionTransaction[(int)AppDesktop.AuthHitListOrder.Replace] == sDefaultStatus)
									{
										Utility.StartLogEvent("Process Batch - ProcessAuthActions; Do Replace");
										batchTran.Transaction = Utility.FinalActions.Replace;
										// This overload has no orphan outputs, so a failure is
										// ranked only as validation error or plain error.
										bSuccess = m_App.m_HostSession.ReplaceAndUpdateHoldings(ref curCatRec, false, false,
											out sTitle, out scValErrors);
										Utility.StopLogEvent("Process Batch - ProcessAuthActions; Do Replace");
										if (bSuccess)
										{
											curCatRec.ReplaceStatus = Utility.ActionsStatus.eComplete;
											batchTran.Result = BatchTranResult.SUCCESS;
										}
										else
										{
											curCatRec.ReplaceStatus = Utility.ActionsStatus.eFailed;
											if (scValErrors != null && scValErrors.Count > 0)
											{
												batchTran.Result = BatchTranResult.VALIDATIONERROR;
												batchTran.sError = CollapseToSingleString(scValErrors);
											}
											else
											{
												batchTran.Result = BatchTranResult.ERROR;
												batchTran.sError = sTitle;
											}
										}
									}
									if (actionTransaction[(int)AppDesktop.AuthHitListOrder.Submit] == sDefaultStatus)
									{
										Utility.StartLogEvent("Process Batch - ProcessAuthActions; Do Submit");
										batchTran.Transaction = Utility.FinalActions.Submit;
										string sOwnersToSubmit = curCatRec.SubmittedInsts;
										// The authority submit passes the record by value and has
										// no date check. A returned user ID above 0 means success.
										Int64 nSubmitUserID = m_App.m_HostSession.SubmitForReview(curCatRec, sOwnersToSubmit, out sTitle,
											out scValErrors);
										Utility.StopLogEvent("Process Batch - ProcessAuthActions; Do Submit");
										if (nSubmitUserID > 0)
										{
											bSuccess = true;
											curCatRec.SubmitStatus = Utility.ActionsStatus.eComplete;
											batchTran.Result = BatchTranResult.SUCCESS;
										}
										else
										{
											curCatRec.SubmitStatus = Utility.ActionsStatus.eFailed;
											if (scValErrors != null && scValErrors.Count > 0)
											{
												batchTran.Result = BatchTranResult.VALIDATIONERROR;
												batchTran.sError = CollapseToSingleString(scValErrors);
											}
											else
											{
												batchTran.Result = BatchTranResult.ERROR;
												batchTran.sError = sTitle;
											}
										}
									}
									// note, there are no orphans with authority file uploads
									// reset savefile number to memoized value to update local db
									curCatRec.SavefileNumber = nSavedSavefileNumber;
									localDB.m_LocalFile.SaveBatchTranReportInfo(batchTran);
									Utility.StartLogEvent("Process Batch - ProcessAuthActions; localDB.SaveRecord() and Unlockrecord()");
									m_App.m_LocalDbUI.SaveRecord(localDB, curCatRec, out sTitle);
									m_App.m_LocalDbUI.UnlockRecord(localDB, curCatRec, out sTitle);
									Utility.StopLogEvent("Process Batch - ProcessAuthActions; localDB.SaveRecord() and Unlockrecord()");
								}
								else  // record not found
								{
									batchTran.Result = BatchTranResult.ERROR;
									batchTran.sError = sTitle;
								}
							}
							catch (Exception ex)
							{
								Utility.DisplayExceptionMsg(ex, m_App, m_App.AppName, null);
							}
							System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
						} // end for hitIndex
					}// end if (hits.Data.Count > 0)
					else
					{
						BatchTranReportInfo batchTran = new BatchTranReportInfo();
						batchTran.Transaction = Utility.FinalActions.NotSet;
						batchTran.Result = BatchTranResult.ERROR;
						batchTran.sControlNum = " ";
						batchTran.sError = AppDesktop.m_MessageResourceMgr.GetString("BatchNoTransactionsToProcessMsg", AppDesktop.m_ci);
						localDB.m_LocalFile.SaveBatchTranReportInfo(batchTran);
					}
					m_App.Logoff(false);
					batchHead.sDuration = m_App.m_UserInfo.SessionDuration;
					// Only the authority export count goes into this header.
					batchHead.nAuthExported = nAuthExportsReported;
				}// end if (m_App.LoggedOn)
				else
				{
					string sLogonError = AppDesktop.m_MessageResourceMgr.GetString("BatchLogonErrorMsg", AppDesktop.m_ci);
					batchHead.sSessionID = sLogonError;

					BatchTranReportInfo batchTran = new BatchTranReportInfo();
					batchTran.Transaction = Utility.FinalActions.NotSet;
					batchTran.Result = BatchTranResult.ERROR;
					batchTran.sControlNum = " ";
					batchTran.sError = AppDesktop.m_MessageResourceMgr.GetString("BatchLogonErrorMsg", AppDesktop.m_ci);
					localDB.m_LocalFile.SaveBatchTranReportInfo(batchTran);
				}
				m_BatchStatus.EnableLabels(false);
				Utility.StartLogEvent("Process Batch - ProcessAuthActions; FinishReport");
				localDB.m_LocalFile.FinishReport(batchHead);
				Utility.StopLogEvent("Process Batch - ProcessAuthActions; FinishReport");
			}
			Utility.StopLogEvent("Process Batch - ProcessAuthActions; Exiting ProcessAuthActions");
			return bSuccess; // end of online actions
		}

		/// <summary>
		/// Export the records marked for export.
		/// </summary>
		public bool ProcessExports(LocalDB localDB, bool bCheckDateReplaced, string sBibOrder, string sAuthOrder)
		{
			// Exports every record whose export column is ready and writes a separate Export
			// report for bib-type and authority files. It does not check LoggedOn itself;
			// ExportRecord bills through the host when logged on and saves export data locally
			// otherwise. The result is true once any record exports successfully and is never
			// reset to false.
			Utility.StartLogEvent("Process Batch - ProcessExports; entering ProcessExports");
			bool bRet = false;

			string[] saIndexList = null;
			string[] saTermList = null;
			string[] saOperatorList = null;
			HitList hits = null;
			string sTitle = "";
			BatchReportInfo batchHead = null;
			BatchTranReportInfo batchTran = null;
			CatRecord exportRec = null;
			StringCollection actionTransaction = null;

			string sMsg = AppDesktop.m_MessageResourceMgr.GetString("BatchProcessingExports", AppDesktop.m_ci);
			m_BatchStatus.AddStatus(sMsg);

			//make sure we apply the correct export field presets
			m_App.m_RecordManager.BibExcludedExportFields = m_App.m_Options.ExportBibFieldsDelete;
			// Both exclude lists are set before any export, and DeleteExportExcludeLists removes
			// them at the end of this method.
			m_App.m_RecordManager.AuthExcludedExportFields = m_App.m_Options.ExportAuthFieldsDelete;

			// This abort check guards only the bib branch; the authority branch below checks the
			// flag itself.
			if (!m_batchMain.AbortBatch)
			{
				if (localDB.m_LocalFile.FileType == DataLib.LocalFileBase.Type.Bib
					|| localDB.m_LocalFile.FileType == DataLib.LocalFileBase.Type.BibMCS || localDB.m_LocalFile.FileType == DataLib.LocalFileBase.Type.BibZENDATRA)
				{
					// ZENDATRA hit lists put the export column at a different position, so the index
					// follows the file type.
					int nChoice = (int)AppDesktop.BibHitListOrder.Export;

					// Bib and BibMCS files use the bib query and column; only ZENDATRA files
					// switch both.
					if (localDB.m_LocalFile.FileType == DataLib.LocalFileBase.Type.BibZENDATRA)
					{
						nChoice = (int)AppDesktop.ZENDATRAHitListOrder.Export;
						BuildZENDATRAActionsQuery(false, true, false, out saIndexList, out saTermList, out saOperatorList);
					}
					else
					{
						BuildBibActionsQuery(false, true, false, out saIndexList, out saTermList, out saOperatorList);
					}
					// A single export term, so the operator array is empty.
					localDB.Search(saIndexList, saTermList, saOperatorList, sBibOrder, false, out hits);
					// Export reports take their duration from the session when the report starts,
					// not after a logoff.
					localDB.m_LocalFile.StartReport(DataLib.Db.BatchReportType.Export);
					batchHead = new BatchReportInfo();
					batchHead.Type = BatchReportType.Export;
					batchHead.sStartTime = System.DateTime.Now;
					batchHead.sDuration = m_App.m_UserInfo.SessionDuration;

					if (hits.Data.Count > 0)
					{
						batchTran = new BatchTranReportInfo();
						batchTran.Transaction = Utility.FinalActions.Export;
						m_BatchStatus.EnableLabels(true);
						string sDefaultStatus = AppDesktop.m_MessageResourceMgr.GetString("StatusBarReady", AppDesktop.m_ci);
						for (int hitIndex = 0; hitIndex < hits.Data.Count && !m_batchMain.AbortBatch; hitIndex++)
						{
							Application.DoEvents();
							System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
							try
							{ // bulletproof						
								// Progress is 0-based in the export loops: the first of 12 hits
								// shows 0 of 12.
								m_BatchStatus.UpdateXofX(hitIndex, hits.Data.Count);

								actionTransaction = (StringCollection)hits.Data[hitIndex];
								int itemFound = m_App.m_LocalDbUI.GetItem(hits, hitIndex + 1, out sTitle, out exportRec);
								batchTran.sControlNum = "0";
								if (itemFound > 0 && exportRec != null)
								{
									batchTran.nSavefileNum = exportRec.SavefileNumber;
									// Bib export rows fill the control number column from
									// GetVELTARIXNumber, while the action reports use
									// GetControlNumber.
									batchTran.sControlNum = exportRec.GetVELTARIXNumber().ToString();
									batchTran.sTitle = exportRec.GetRecordTitleWithDiacritics();
									batchTran.nNewSavefileNum = exportRec.SavefileNumber;
									batchTran.Result = BatchTranResult.NOTPROCESSED;
									batchTran.sError = "";

									// A found record whose export column is not ready still gets a
									// row, left as NOTPROCESSED.
									if (actionTransaction[nChoice] == sDefaultStatus)
									{
										// A fresh collection per record; ExportRecord may replace
										// it or set it from validation.
										StringCollection localValErrors = new StringCollection();
										if (!ExportRecord(localDB, exportRec, ref localValErrors))
										{
											batchTran.Result = BatchTranResult.ERROR;
											if (localValErrors != null && localValErrors.Count > 0)
											{
												// On a failure with no collected errors, sError
												// stays empty because it was cleared above.
												batchTran.sError = CollapseToSingleString(localValErrors);
											}
										}
										else
										{
											bRet = true;
											batchTran.Result = BatchTranResult.SUCCESS;
										}
									}
								}
								else
								{
									batchTran.Result = BatchTranResult.ERROR;
									batchTran.sError = sTitle;
								}
								// Every hit writes a row, found or not. A loaded record is then
								// unlocked. ExportRecord stores the export status through
								// SaveActionStatus when it had data to send.
								localDB.m_LocalFile.SaveBatchTranReportInfo(batchTran);
								if (exportRec != null)
								{
									m_App.m_LocalDbUI.UnlockRecord(localDB, exportRec, out sTitle);
								}
							}
							catch (Exception ex)
							{
								Utility.DisplayExceptionMsg(ex, m_App, m_App.AppName, null);
							}
							System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
						} // end for hitIndex
					}// end if (hits.Data.Count > 0)
					else
					{
						// An empty search writes one Export error row with the no-exports message.
						BatchTranReportInfo noExportTran = new BatchTranReportInfo();
						noExportTran.Transaction = Utility.FinalActions.Export;
						noExportTran.Result = BatchTranResult.ERROR;
						noExportTran.sControlNum = " ";
						noExportTran.sError = AppDesktop.m_MessageResourceMgr.GetString("BatchNoExportsToProcessMsg", AppDesktop.m_ci);
						localDB.m_LocalFile.SaveBatchTranReportInfo(noExportTran);
					}
					m_BatchStatus.EnableLabels(false);
					localDB.m_LocalFile.FinishReport(batchHead);
				}
			}
			// Authority files take a parallel path that uses AuthHitListOrder for the column and
			// the 1XX heading as the title.
			if (localDB.m_LocalFile.FileType == DataLib.LocalFileBase.Type.Auth && !m_batchMain.AbortBatch)
			{
				BuildAuthActionsQuery(false, true, out saIndexList, out saTermList, out saOperatorList);
				localDB.Search(saIndexList, saTermList, saOperatorList, sAuthOrder, false, out hits);
				localDB.m_LocalFile.StartReport(DataLib.Db.BatchReportType.Export);
				batchHead = new BatchReportInfo();
				batchHead.Type = BatchReportType.Export;
				batchHead.sStartTime = System.DateTime.Now;
				batchHead.sDuration = m_App.m_UserInfo.SessionDuration;

				if (hits.Data.Count > 0)
				{
					batchTran = new BatchTranReportInfo();
					batchTran.Transaction = Utility.FinalActions.Export;
					m_BatchStatus.EnableLabels(true);
					string sDefaultStatus = AppDesktop.m_MessageResourceMgr.GetString("StatusBarReady", AppDesktop.m_ci);
					for (int hitIndex = 0; hitIndex < hits.Data.Count && !m_batchMain.AbortBatch; hitIndex++)
					{
						Application.DoEvents();
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
						try
						{ // bulletproof						
							m_BatchStatus.UpdateXofX(hitIndex, hits.Data.Count);

							actionTransaction = (StringCollection)hits.Data[hitIndex];
							int itemFound = m_App.m_LocalDbUI.GetItem(hits, hitIndex + 1, out sTitle, out exportRec);
							batchTran.sControlNum = "0";
							if (itemFound > 0 && exportRec != null)
							{
								batchTran.nSavefileNum = exportRec.SavefileNumber;
								batchTran.sControlNum = exportRec.GetControlNumber().ToString();
								batchTran.sTitle = exportRec.GetSubstringOf1XX(-1);
								batchTran.nNewSavefileNum = exportRec.SavefileNumber;
								batchTran.Result = BatchTranResult.NOTPROCESSED;
								batchTran.sError = "";
								if (actionTransaction[(int)AppDesktop.AuthHitListOrder.Export] == sDefaultStatus)
								{
									StringCollection localValErrors = new StringCollection();
									if (!ExportRecord(localDB, exportRec, ref localValErrors))
									{
										batchTran.Result = BatchTranResult.ERROR;
										// ExportRecord can leave localValErrors null only after a
										// failed validation call. Both this branch and the bib
										// branch check for null.
										if (localValErrors != null && localValErrors.Count > 0)
										{
											batchTran.sError = CollapseToSingleString(localValErrors);
										}
									}
									else
									{
										batchTran.Result = BatchTranResult.SUCCESS;
										bRet = true;
									}
								}
							}
							else
							{
								batchTran.Result = BatchTranResult.ERROR;
								if (exportRec != null)
									exportRec.LabelStatus = Utility.ActionsStatus.eFailed;
								batchTran.sError = sTitle;
							}
							localDB.m_LocalFile.SaveBatchTranReportInfo(batchTran);
							// The record is unlocked on every path that does not throw, including
							// when GetItem found nothing.
							m_App.m_LocalDbUI.UnlockRecord(localDB, exportRec, out sTitle);
						}
						catch (Exception ex)
						{
							Utility.DisplayExceptionMsg(ex, m_App, m_App.AppName, null);
						}
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
					} // end for hitIndex
				}// end if (hits.Data.Count > 0)
				else
				{
					BatchTranReportInfo noExportTran = new BatchTranReportInfo();
					noExportTran.Transaction = Utility.FinalActions.Export;
					noExportTran.Result = BatchTranResult.ERROR;
					noExportTran.sControlNum = " ";
					noExportTran.sError = AppDesktop.m_MessageResourceMgr.GetString("BatchNoExportsToProcessMsg", AppDesktop.m_ci);
					localDB.m_LocalFile.SaveBatchTranReportInfo(noExportTran);
				}
				m_BatchStatus.EnableLabels(false);
				localDB.m_LocalFile.FinishReport(batchHead);
			}
			// This cleanup runs whichever branch was taken: the exclude lists are removed, and
			// EndDCExport closes crosswalk exports started by ExportRecord.
			m_App.m_RecordManager.DeleteExportExcludeLists();
			m_App.m_FinalActions.EndDCExport();
			Utility.StopLogEvent("Process Batch - ProcessExports; exiting ProcessExports");
			return bRet; // end of export
		}

		//  Process Print Call Number Labels
		public bool ProcessLabels(LocalDB localDB, string sBibOrder)
		{
			// Prints call number labels for records whose label column is ready. Each record with
			// a call number calls StartLabelBatch before printing, and EndLabelBatch runs once
			// after the loop. The result is true once any label prints.
			Utility.StartLogEvent("Process Batch - ProcessLabels; entering ProcessLabels");
			bool bRet = false;

			string sMsg = AppDesktop.m_MessageResourceMgr.GetString("BatchProcessingLabels", AppDesktop.m_ci);
			m_BatchStatus.AddStatus(sMsg);

			// Without a host session or local database UI, the method returns false and writes no
			// label report.
			if (m_App.m_HostSession != null && m_App.m_LocalDbUI != null && !m_batchMain.AbortBatch)
			{
				// The label column index differs for ZENDATRA hit lists.
				int actionIndex = (int)AppDesktop.BibHitListOrder.Label;
				string[] saIndexList = null;
				string[] saTermList = null;
				string[] saOperatorList = null;
				HitList hits = null;
				if (localDB.m_LocalFile.FileType == DataLib.LocalFileBase.Type.BibZENDATRA)
				{
					actionIndex = (int)AppDesktop.ZENDATRAHitListOrder.Label;
					BuildZENDATRAActionsQuery(false, false, true, out saIndexList, out saTermList, out saOperatorList);
				}
				else
				{
					BuildBibActionsQuery(false, false, true, out saIndexList, out saTermList, out saOperatorList);
				}
				// A single label term, so the operator array is empty.
				localDB.Search(saIndexList, saTermList, saOperatorList, sBibOrder, false, out hits);
				CatRecord labelBibCatRec = null;
				StringCollection actionTransaction = null;
				bool bCallNumberExists = false;
				bool bTransactionSuccess = true;
				string sTitle = "";
				BatchReportInfo batchHead = null;
				BatchTranReportInfo batchTran = null;
				localDB.m_LocalFile.StartReport(DataLib.Db.BatchReportType.Labels);
				batchHead = new BatchReportInfo();
				batchHead.Type = BatchReportType.Labels;
				batchHead.sStartTime = System.DateTime.Now;
				batchHead.sDuration = m_App.m_UserInfo.SessionDuration;
				// The stamp table from the options is passed to every PrintLabel call.
				Hashtable htStamps = m_App.m_Options.AutoStamps;

				if (hits.Data.Count > 0)
				{
					batchTran = new BatchTranReportInfo();
					batchTran.Transaction = Utility.FinalActions.Label;
					m_BatchStatus.EnableLabels(true);
					string sDefaultStatus = AppDesktop.m_MessageResourceMgr.GetString("StatusBarReady", AppDesktop.m_ci);
					string strCurrentHoldLibId = m_App.m_UserInfo.HoldLibCode;

					int nCurrentHit = 0;

					for (nCurrentHit = 0; nCurrentHit < hits.Data.Count && bTransactionSuccess != false && !m_batchMain.AbortBatch; nCurrentHit++)
					{
						Application.DoEvents();
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
						try
						{ // bulletproof						
							m_BatchStatus.UpdateXofX(nCurrentHit, hits.Data.Count);

							actionTransaction = (StringCollection)hits.Data[nCurrentHit];
							int itemFound = m_App.m_LocalDbUI.GetItem(hits, nCurrentHit + 1, out sTitle, out labelBibCatRec);
							// Result, error and control number are reset for each record before it
							// is examined.
							batchTran.sControlNum = "0";
							bCallNumberExists = false;
							batchTran.Transaction = Utility.FinalActions.Label;
							batchTran.Result = BatchTranResult.NOTPROCESSED;
							batchTran.sError = "";
							batchTran.sControlNum = "0";
							if (itemFound > 0 && labelBibCatRec != null)
							{
								if (actionTransaction[actionIndex] == sDefaultStatus)
								{
									// print labels
									if (labelBibCatRec != null)
									{
										// A record without a call number is not printed and is
										// reported as an error with the no-call-number text.
										bCallNumberExists = labelBibCatRec.HasCallnumber();
										if (bCallNumberExists)
											m_App.StartLabelBatch();
									}
									if (bTransactionSuccess)
									{
										batchTran.nSavefileNum = labelBibCatRec.SavefileNumber;
										batchTran.sControlNum = labelBibCatRec.GetVELTARIXNumber().ToString();
										batchTran.sTitle = labelBibCatRec.GetRecordTitleWithDiacritics();
										batchTran.nNewSavefileNum = labelBibCatRec.SavefileNumber;
										if (bCallNumberExists)
										{
											BatchLabels batchLabelsValues = new BatchLabels();
											bool bSuccess = m_App.m_LocalDbUI.GetBatchLabelsInfo(labelBibCatRec, out batchLabelsValues);
											// A stored copy count below 1 is raised to 1; a stored
											// 0 prints one label.
											if (batchLabelsValues.nCopies < 1)
											{
												batchLabelsValues.nCopies = 1;

											}
											int nUserSelectedCopies = 1;
											string sUserSelectedAdditionalConstant1 = "";
											string sUserSelectedScannedAdditionalNumbers1 = "";
											string sUserSelectedAdditionalConstant2 = "";
											string sUserSelectedScannedAdditionalNumbers2 = "";
											// When no stored label settings exist, one copy is
											// printed with empty constants and scanned numbers.
											if (bSuccess)
											{
												nUserSelectedCopies = batchLabelsValues.nCopies;
												sUserSelectedAdditionalConstant1 = batchLabelsValues.sConstant1;
												sUserSelectedScannedAdditionalNumbers1 = batchLabelsValues.sNumbers1;
												sUserSelectedAdditionalConstant2 = batchLabelsValues.sConstant2;
												sUserSelectedScannedAdditionalNumbers2 = batchLabelsValues.sNumbers2;
											}
											// PrintLabel's return value replaces
											// bCallNumberExists. A print that returns false is
											// therefore reported with the same no-call-number
											// message.
											bCallNumberExists = labelBibCatRec.PrintLabel(m_App.m_BatchLabelPrinter, sUserSelectedAdditionalConstant1, sUserSelectedAdditionalConstant2,
												sUserSelectedScannedAdditionalNumbers1, sUserSelectedScannedAdditionalNumbers2, nUserSelectedCopies, htStamps, m_App.m_Options.TagOnPocketLabel);
										}
										try
										{
											string s = string.Format("#={0}, {1}, {2}", batchTran.nSavefileNum, batchTran.sTitle, bCallNumberExists);
										}
										catch{}
										if (bCallNumberExists)
										{
											labelBibCatRec.LabelStatus = Utility.ActionsStatus.eComplete;
											batchTran.Result = BatchTranResult.SUCCESS;
											bRet = true;
										}
										else
										{
											batchTran.sError = AppDesktop.m_MessageResourceMgr.GetString("strNoCallNumberMsg", AppDesktop.m_ci);
											labelBibCatRec.LabelStatus = Utility.ActionsStatus.eFailed;
											batchTran.Result = BatchTranResult.ERROR;
										}
									}
								} // end actionTransaction[rptLabel] == sDefaultStatus
								// The label status is saved for every found record, including
								// records whose label column was not ready; those keep the status
								// they were loaded with.
								m_App.m_LocalDbUI.SaveActionStatus(localDB, labelBibCatRec, Utility.FinalActions.Label, labelBibCatRec.LabelStatus, out sTitle);
							} // item found
							else
							{
								batchTran.Result = BatchTranResult.ERROR;
								batchTran.sError = sTitle;
							}
							// Each hit writes one report row and unlocks the record, found or not.
							localDB.m_LocalFile.SaveBatchTranReportInfo(batchTran);
							m_App.m_LocalDbUI.UnlockRecord(localDB, labelBibCatRec, out sTitle);
						}
						catch (Exception ex)
						{
							Utility.DisplayExceptionMsg(ex, m_App, m_App.AppName, null);
						}
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
					} // for (nCurrentHit = 0; nCurrentHit < hits.Data.Count...
				}// end if (hits.Data.Count > 0)
				else
				{
					BatchTranReportInfo noLabelTran = new BatchTranReportInfo();
					noLabelTran.Transaction = Utility.FinalActions.Label;
					noLabelTran.Result = BatchTranResult.ERROR;
					noLabelTran.sControlNum = " ";
					noLabelTran.sError = AppDesktop.m_MessageResourceMgr.GetString("BatchNoLabelsToProcessMsg", AppDesktop.m_ci);
					localDB.m_LocalFile.SaveBatchTranReportInfo(noLabelTran);
				}
				m_BatchStatus.EnableLabels(false);
				localDB.m_LocalFile.FinishReport(batchHead);
				// EndLabelBatch runs once after the loop, even when nothing was printed.
				m_App.EndLabelBatch();
			}
			Utility.StopLogEvent("Process Batch - ProcessLabels; Exiting ProcessLabels");
			return bRet;
		} //End of Print Call Number Labels

		bool ExportRecord(LocalDB localDB, CatRecord exportRec, ref StringCollection scValErrors)
		{
			// Validates one record at the export level for its kind, builds the export bytes,
			// sends them through the export handler and records the outcome. It returns true only
			// when the handler accepts the data. scValErrors carries the validation errors or a
			// single crosswalk error back to the caller.
			bool bRet = false;
			string sTitle = "";
			// Without options, host session, final actions or export handler, nothing is validated
			// and false is returned, and the caller's collection is left as it was.
			if (m_App.m_Options == null || m_App.m_HostSession == null
				|| m_App.m_FinalActions == null
				|| m_App.m_FinalActions.AppExportHandler == null)
			{
				return bRet;
			}
			if (exportRec != null && !m_batchMain.AbortBatch)
			{
				// The validation level depends on record kind: ZENDATRA bibs, other bibs and
				// authorities each have their own export setting.
				ConnexionUISchema.validationLevel valLevel = validationLevel.batch;
				if (exportRec.IsBibRecord())
				{
					// The ZENDATRA level is chosen by the record's database ID, not by the local
					// file type.
					if (exportRec.DatabaseID == DataLib.Db.Type.onlineBibZENDATRA)
					{
						valLevel = m_App.m_Options.ZENDATRAValLevelExport;
					}
					else
					{
						valLevel = m_App.m_Options.ValLevelBibExport;
					}
				}
				else
				{
					valLevel = m_App.m_Options.ValLevelAuthExport;
				}
				// Validate may change ValidateStatus on the record. The old value is restored so
				// that the export check does not change the record's validation status.
				Utility.ActionsStatus validStatus = exportRec.ValidateStatus;
				short nValRet = m_App.m_HostSession.Validate(valLevel, ref exportRec, false, out scValErrors);
				exportRec.ValidateStatus = validStatus;
				// Any nonzero return counts as failure. The failed export status is set on the
				// record but not saved, because SaveActionStatus runs only once data has been
				// produced.
				if (nValRet != 0)
				{
					exportRec.ExportStatus = Utility.ActionsStatus.eFailed;
				}
				else
				{
					byte[] data = null;
					// Bib records go through the remote crosswalk when the export standard is
					// anything other than "MARC 21". Authority records and MARC 21 bibs use the
					// local export data.
					if (exportRec.IsBibRecord() && m_App.m_Options.BibExportStandard != "MARC 21")
					{
						RemoteResponse rr = m_App.CrosswalkRecord(exportRec, m_App.m_Options.BibExportStandard, true, true);
						if (rr != null)
						{
							// The crosswalk result is accepted only with SUCCESS status and
							// exactly one returned record, whose element holds the bytes.
							// StartDCExport is called for each accepted crosswalk, and EndDCExport
							// runs once at the end of ProcessExports.
							if (rr.status == RemoteResponse.Status.SUCCESS &&
								rr.crosswalkResponse != null && (Object[])rr.crosswalkResponse.records != null
								&& ((Object[])rr.crosswalkResponse.records).Length == 1)
							{
								data = (byte[])((Object[])rr.crosswalkResponse.records)[0];
								m_App.m_FinalActions.StartDCExport();
							}
							else
							{
								// Any other non-null response replaces the validation errors with
								// one entry holding the remote error text.
								scValErrors = new StringCollection();
								scValErrors.Add(rr.sError);
							}
						}
					}
					else
					{
						data = m_App.m_RecordManager.GetExportData(exportRec);
					}
					// A null result, such as from a null crosswalk response, leaves bRet false and
					// saves no status.
					if (data != null)
					{
						bRet = m_App.m_FinalActions.AppExportHandler.Export(data);
						if (bRet)
						{
							exportRec.ExportStatus = Utility.ActionsStatus.eComplete;
							// When logged on, the export is reported to the host for billing, and
							// authority records are marked as having had a final action. Offline,
							// the export data is kept locally through SaveExportData.
							if (m_App.LoggedOn)
							{
								if (m_App.m_HostSession != null)
								{
									m_App.m_HostSession.ReportExportBilling(exportRec, false);
									if (exportRec.IsAuthRecord())
									{
										exportRec.FinalActionPerformed = true;
									}
								}
							}
							else
							{
								if (m_App.m_LocalDbUI != null)
								{
									m_App.m_LocalDbUI.SaveExportData(exportRec, false);
								}
							}
						}
						else
						{
							exportRec.ExportStatus = Utility.ActionsStatus.eFailed;
						}
						m_App.m_LocalDbUI.SaveActionStatus(localDB, exportRec, Utility.FinalActions.Export, exportRec.ExportStatus, out sTitle);
					}
				}
			}
			return bRet;
		}

		/// <summary>
		/// New design to be able to do multiple operations at once, wherever Status includes the action
		/// </summary>
		private void BuildAuthActionsQuery(bool bOnlineActions, bool bExports, out string[] saIndexList,
			out string[] saTermList, out string[] saOperatorList)
		{
			// Each enabled group adds terms on the status index, and every term after the first is
			// joined to the one before by "OR" at operator position index - 1. With both flags
			// there are 4 terms and operators at positions 0, 1 and 2. With neither flag all three
			// arrays stay null; each caller in this class passes exactly one flag.
			int index = 0;
			int inumops = 0;
			saIndexList = null;
			saTermList = null;
			saOperatorList = null;

			//find how many index list entries there will be
			if (bOnlineActions)
				inumops += 3;
			if (bExports)
				inumops += 1;
			if (inumops > 0)
			{
				string sOp = "OR";
				// The index name is the enum member named as, written @as because as is a C#
				// keyword, so ToString gives "as".
				string sSearchIndexListStatus = AuthLocalFile.m_SearchIndexList.@as.ToString();
				saIndexList = new string[inumops];
				saTermList = new string[inumops];
				// n terms need n - 1 operators. With one term the operator array is empty, and the
				// index > 0 checks never write to it.
				saOperatorList = new string[inumops - 1];

				if (bOnlineActions)
				{
					saIndexList[index] = sSearchIndexListStatus;
					saTermList[index] = Utility.actionStatusEnum.ReplaceReady.ToString();
					if (index > 0)
						saOperatorList[index - 1] = sOp;
					index++;

					saIndexList[index] = sSearchIndexListStatus;
					saTermList[index] = Utility.actionStatusEnum.SubmitReady.ToString();
					if (index > 0)
						saOperatorList[index - 1] = sOp;
					index++;

					saIndexList[index] = sSearchIndexListStatus;
					saTermList[index] = Utility.actionStatusEnum.AddToAFReady.ToString();
					if (index > 0)
						saOperatorList[index - 1] = sOp;
					index++;
				}

				if (bExports)
				{
					saIndexList[index] = sSearchIndexListStatus;
					saTermList[index] = Utility.actionStatusEnum.ExportReady.ToString();
					if (index > 0)
						saOperatorList[index - 1] = sOp;
					index++;
				}
			}
		}

		private void BuildBibActionsQuery(bool bOnlineActions, bool bExports, bool bLabelPrint, out string[] saIndexList,
			out string[] saTermList, out string[] saOperatorList)
		{
			// Same pattern with up to seven terms: five online, one export, one label. Online
			// actions alone give 5 terms and 4 ORs, covering update holdings, replace, submit,
			// delete holdings and produce ready.
			int index = 0;
			int inumops = 0;
			saIndexList = null;
			saTermList = null;
			saOperatorList = null;

			//find how many index list entries there will be
			//note all 5 of these options apply for both mcs and non-mcs bibs
			if (bOnlineActions)
				inumops += 5;
			if (bExports)
				inumops += 1;
			if (bLabelPrint)
				inumops += 1;
			if (inumops > 0)
			{
				string sOp = "OR";

				// Bib and ZENDATRA queries both search the bib status index.
				string sSearchIndexListStatus = DataLib.BibLocalFile.m_SearchIndexList.@as.ToString();
				saIndexList = new string[inumops];
				saTermList = new string[inumops];
				saOperatorList = new string[inumops - 1];

				if (bOnlineActions)
				{
					saIndexList[index] = sSearchIndexListStatus;
					saTermList[index] = Utility.actionStatusEnum.UpdateHoldingsReady.ToString();
					if (index > 0)
						saOperatorList[index - 1] = sOp;
					index++;
					saIndexList[index] = sSearchIndexListStatus;
					saTermList[index] = Utility.actionStatusEnum.ReplaceReady.ToString();
					if (index > 0)
						saOperatorList[index - 1] = sOp;
					index++;

					saIndexList[index] = sSearchIndexListStatus;
					saTermList[index] = Utility.actionStatusEnum.SubmitReady.ToString();
					if (index > 0)
						saOperatorList[index - 1] = sOp;
					index++;

					saIndexList[index] = sSearchIndexListStatus;
					saTermList[index] = Utility.actionStatusEnum.DeleteHoldingsReady.ToString();
					if (index > 0)
						saOperatorList[index - 1] = sOp;
					index++;

					saIndexList[index] = sSearchIndexListStatus;
					saTermList[index] = Utility.actionStatusEnum.ProduceReady.ToString();
					if (index > 0)
						saOperatorList[index - 1] = sOp;
					index++;
				}

				if (bExports)
				{
					saIndexList[index] = sSearchIndexListStatus;
					saTermList[index] = Utility.actionStatusEnum.ExportReady.ToString();
					if (index > 0)
						saOperatorList[index - 1] = sOp;
					index++;
				}

				if (bLabelPrint)
				{
					saIndexList[index] = sSearchIndexListStatus;
					saTermList[index] = Utility.actionStatusEnum.LabelReady.ToString();
					if (index > 0)
						saOperatorList[index - 1] = sOp;
					index++;
				}
			}
		}

		/// <summary>
		/// ZENDATRA version: two online terms (add, replace), plus export and label terms. All three
		/// options give 4 terms joined by 3 "OR".
		/// </summary>
		private void BuildZENDATRAActionsQuery(bool bOnlineActions, bool bExports, bool bLabelPrint, out string[] saIndexList,
			out string[] saTermList, out string[] saOperatorList)
		{
			int index = 0;
			int inumops = 0;
			saIndexList = null;
			saTermList = null;
			saOperatorList = null;

			//find how many index list entries there will be
			if (bOnlineActions)
				inumops += 2;
			if (bExports)
				inumops += 1;
			if (bLabelPrint)
				inumops += 1;
			if (inumops > 0)
			{
				string sOp = "OR";
				string sSearchIndexListStatus = DataLib.BibLocalFile.m_SearchIndexList.@as.ToString();
				saIndexList = new string[inumops];
				saTermList = new string[inumops];
				saOperatorList = new string[inumops - 1];

				if (bOnlineActions)
				{
					saIndexList[index] = sSearchIndexListStatus;
					// The add action is found through the AddToHPBReady status term.
					saTermList[index] = Utility.actionStatusEnum.AddToHPBReady.ToString();
					if (index > 0)
						saOperatorList[index - 1] = sOp;
					index++;
					saIndexList[index] = sSearchIndexListStatus;
					saTermList[index] = Utility.actionStatusEnum.ReplaceReady.ToString();
					if (index > 0)
						saOperatorList[index - 1] = sOp;
					index++;
				}

				if (bExports)
				{
					saIndexList[index] = sSearchIndexListStatus;
					saTermList[index] = Utility.actionStatusEnum.ExportReady.ToString();
					if (index > 0)
						saOperatorList[index - 1] = sOp;
					index++;
				}

				if (bLabelPrint)
				{
					saIndexList[index] = sSearchIndexListStatus;
					saTermList[index] = Utility.actionStatusEnum.LabelReady.ToString();
					if (index > 0)
						saOperatorList[index - 1] = sOp;
					index++;
				}
			}
		}

		/// <summary>
		/// The batch reports cannot display multiline error messages. So we will collapse the string collection
		/// to a single string line.
		/// </summary>
		/// <param name="scValErrors">The StringCollection containing all the validation errors</param>
		/// <returns>string Validation error.Period.End. </returns>
		private string CollapseToSingleString(StringCollection scValErrors)
		{
			// Appends every entry followed by a period and two spaces, so {"A", "B"} becomes "A.
			// B.  " with trailing spaces, and an empty collection gives "". Every caller checks
			// Count > 0 first.
			StringBuilder sbRetStr = new StringBuilder();
			foreach (string sError in scValErrors)
			{
				sbRetStr.Append(sError);
				sbRetStr.Append(".  ");
			}
			return sbRetStr.ToString();
		}
	}
}
