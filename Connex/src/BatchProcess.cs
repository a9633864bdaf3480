using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Specialized;
using System.Text;

using ConnexionUISchema;

using DataLib;
using static DataLib.Db;

using MacroEventLib;

using TemplateEditor;

using CatRecordLib;

using UtilityLib;

namespace Connex
{
	/// <summary>
	/// BatchProcess.cs: contains processing information for batch transactions.
	/// </summary>
	internal class BatchProcess
	{
		/// <summary>
		/// Full paths of the local files to process, in order. The processing loop and the report
		/// loop both walk this list, so it must not change while a batch runs.
		/// </summary>
		public StringCollection m_scLocalFiles;
		internal BatchProcessStatusDlg m_BatchStatus;  // status display window

		private AppDesktop m_App;  // The application

		/// <summary>
		/// Checked before each file and each holdings group. Setting it does not interrupt a file
		/// or group already in progress.
		/// </summary>
		private bool m_bAbortBatch;  // if true, stop processing a batch
		private bool m_bProcessSearches;
		private bool m_bProcessActions;
		private bool m_bCheckDateReplaced;
		private bool m_bProcessExports;
		private bool m_bProcessLabels;
		private string m_sBibOrder;
		private string m_sAuthOrder;
		private bool m_bApplyBibMyStatus;
		private string m_sBibMyStatus;
		private bool m_bApplyAuthMyStatus;
		private string m_sAuthMyStatus;
		private bool m_bApplyBibCD;
		private bool m_bApplyAuthCD;

		/// <summary>
		/// Holdings numbers are sent in groups of this size. For example, 60 numbers go out as 25,
		/// 25 and 10.
		/// </summary>
		private const int MAX_HOLDINGS_ACTIONS_TO_HOST = 25;  // max number of VELTARIX numbers per doAction message to host DLL

		/// <summary>
		/// Default constructor for use by ProcessHoldingsBatch.
		/// </summary>
		/// <param name="app">Handle of the executing instance of the App.</param>
		public BatchProcess(AppDesktop app)
		{
			m_App = app;
			// The status dialog is created here but shown only when a batch starts. Both
			// ProcessBatch and ProcessHoldingsBatch close it when they finish.
			m_BatchStatus = new BatchProcessStatusDlg(m_App, this);
		}

		/// <summary>
		/// Constructor for use by ProcessBatch.
		/// </summary>
		/// <param name="app">Handle of the executing instance of the App.</param>
		public BatchProcess(AppDesktop app, StringCollection scLocalFiles, bool bProcessSearches,
			bool bProcessActions, bool bCheckDateReplaced, bool bProcessExports, bool bProcessLabels, string sBibOrder, string sAuthOrder,
			bool bApplyBibMyStatus, string sBibMyStatus, bool bApplyAuthMyStatus, string sAuthMyStatus,
			bool bApplyBibCD, bool bApplyAuthCD)
		{
			m_App = app;
			m_BatchStatus = new BatchProcessStatusDlg(m_App, this);

			this.m_scLocalFiles = scLocalFiles;
			m_bProcessSearches = bProcessSearches;
			m_bProcessActions = bProcessActions;
			m_bCheckDateReplaced = bCheckDateReplaced;
			m_bProcessExports = bProcessExports;
			m_bProcessLabels = bProcessLabels;
			m_sBibOrder = sBibOrder;
			m_sAuthOrder = sAuthOrder;
			m_bApplyBibMyStatus = bApplyBibMyStatus;
			m_sBibMyStatus = sBibMyStatus;
			m_bApplyAuthMyStatus = bApplyAuthMyStatus;
			m_sAuthMyStatus = sAuthMyStatus;
			m_bApplyBibCD = bApplyBibCD;
			m_bApplyAuthCD = bApplyAuthCD;
		}

		/// <summary>
		/// Property to allow a batch process to be aborted from the external thread that
		/// launched it, or from the BatchProcessStatusDlg dialog box.
		/// </summary>
		public bool AbortBatch
		{
			get { return m_bAbortBatch; }
			set { m_bAbortBatch = value; }
		}

		/// <summary>
		/// Property to allow access to m_bProcessActions.
		/// </summary>
		internal bool IsProcessActions
		{
			get { return m_bProcessActions; }
		}

		/// <summary>
		/// Validate that all the environment variables used are non-null before continuing with the batch.
		/// </summary>
		/// <returns>True if all validated successfully.</returns>
		private bool ValidateEnvironmentVariables()
		{
			// Shows a general message first, then one message for each missing object, and returns
			// false so the batch never starts.
			bool bReturn = true;

			if (m_App == null || m_App.m_HostSession == null || m_App.m_LocalDbUI == null || m_App.m_RecordManager == null ||
				m_App.m_UserInfo == null || m_App.m_Options == null || m_BatchStatus == null)
			{
				string strMsg = AppDesktop.m_MessageResourceMgr.GetString("BatchStartError", AppDesktop.m_ci);
				MessageBox.Show(m_App, strMsg, m_App.AppName);

				if (m_App == null)
					MessageBox.Show(m_App, "m_App is null", m_App.AppName);
				if (m_App.m_HostSession == null)
					MessageBox.Show(m_App, "m_App.m_HostSession is null", m_App.AppName);
				if (m_App.m_LocalDbUI == null)
					MessageBox.Show(m_App, "m_App.m_LocalDbUI is null", m_App.AppName);
				if (m_App.m_RecordManager == null)
					MessageBox.Show(m_App, "m_App.m_RecordManager is null", m_App.AppName);
				if (m_App.m_UserInfo == null)
					MessageBox.Show(m_App, "m_App.m_UserInfo is null", m_App.AppName);
				if (m_App.m_Options == null)
					MessageBox.Show(m_App, "m_App.m_Options is null", m_App.AppName);

				if (m_BatchStatus == null)
					MessageBox.Show(m_App, "m_BatchStatus is null", m_App.AppName);

				bReturn = false;
			}

			return bReturn;
		}

		/// <summary>
		/// Overloaded method to allow even original caller (w/o uploadErrors) to work.
		/// </summary>
		public void ProcessBatch()
		{
			// Passes null for the upload error list. BatchProcessActions receives that null as its
			// m_uploadError.
			ProcessBatch(null);
		}

		/// <summary>
		/// Main method which executes the batch file processing.
		/// Loads, saves or updates and/or exports all files in the batch.
		/// When it is called to launch the thread, it should have the following members
		/// already set in the constructor:
		///    m_scLocalFiles - local files to be batch-processed
		///    m_bProcessSearches - should searches should be processed (if any exist)
		///    m_bProcessActions - should actions should be processed (if any exist)
		///    m_bCheckDateReplaced - should the 007 8 be replaced when when saving or updating a record
		///    m_bProcessExports - should exports should be processed (if any exist)
		///    m_sBibOrder - order of exported bibs (if not locally sorted for save)
		///    m_sAuthOrder - order of exported auths (if not locally sorted for save)
		///    m_bApplyBibMyStatus
		///    m_sBibMyStatus
		///    m_bApplyAuthMyStatus
		///    m_sAuthMyStatus
		///    m_bApplyBibCD
		///    m_bApplyAuthCD
		/// </summary>
		public void ProcessBatch(ArrayList uploadErrors)
		{
			Utility.StartLogEvent("Process Batch - main");

			if (!ValidateEnvironmentVariables())
				return;

			try
			{
				// These items must be saved or updated once per batch
				// Close bibs, auths and items and release memory
				// BE CAREFUL: this will break the file (which is expected to be closed) if this method is called
				//   on an open file.  This was done since batches are opened on a file-by-file basis.
				bool bIncludeHelpWindow = true;
				// Closing these lists and windows lets each batch file be opened exclusively
				// below. Any file already open when this runs is closed too.
				bool bReAssignMemory = true;
				bool bIncludeCustomReports = true;
				bool bIncludeOtherWindows = true;
				// Constant data windows are closed only when searches will apply constant data,
				// because the searches read those records themselves.
				bool bIncludeLocalCD = m_bProcessSearches & m_bApplyBibCD;
				bool bIncludeAuthCD = m_bProcessSearches & m_bApplyAuthCD;
				m_App.m_LocalDbUI.CloseListsAndWindows(bIncludeHelpWindow, bReAssignMemory, bIncludeOtherWindows,
					bIncludeLocalCD, bIncludeAuthCD, bIncludeCustomReports, true);

				// OPACS and template windows closed by CloseListsAndWindows

				// Close all currently open report windows
				m_App.CloseBatchReports();

				m_BatchStatus.Show();

				// allow the messages to be displayed in the status window for 1 second
				int nInitCount = System.Environment.TickCount;
				int nWait = nInitCount + (1000*1);  // 1 second

				// Pumps messages for about one second so the status window can paint before the
				// long work starts. The second test skips the wait whenever the tick count is not
				// above 1000.
				while (System.Environment.TickCount < nWait && System.Environment.TickCount > (1000*1))
				{
					System.Windows.Forms.Application.DoEvents();
				}

				m_App.Refresh();

				// Accumulators for recording the number of records exported to the host
				LocalDB localDB = null;
				// These values are reassigned for each file. localDB is created again only for the
				// recognised file types.
				LocalFileBase.Type fileType = LocalFileBase.Type.Unknown;
				bool bLogonSuccess = true;
				string sFileName = "";
				int nBibExportsReported = 0;
				int nAuthExportsReported = 0;
				int nBibMCSExportsReported = 0;
				int nBibZENDATRAExportsReported = 0;

				// BatchMode is cleared again in the finally block, using the same condition.
				if (m_bProcessActions || m_bProcessSearches)
					DataLib.HostUI.BatchMode = true;

				if (m_scLocalFiles.Count == 0)
				{
					MessageBox.Show(m_App, "scLocalFiles.Count == 0", m_App.AppName);
				}

				// Processing stops after the current file if the user aborts, or if a logon or
				// file-open failure leaves bLogonSuccess false. The file-open case applies only
				// when the user answers No to continuing.
				for (int f = 0; (f < m_scLocalFiles.Count) && bLogonSuccess && !m_bAbortBatch; f++)
				{
					Utility.StartLogEvent("Process Batch - main; Create localDB");
					sFileName = m_scLocalFiles[f];
					fileType = m_App.m_LocalDbUI.GetFileType(sFileName);
					switch (fileType)
					{
						case LocalFileBase.Type.Bib:
							localDB = new LocalDBBib(m_App);
							break;

						case LocalFileBase.Type.BibMCS:
							localDB = new LocalDBBibMCS(m_App);
							break;

						case LocalFileBase.Type.BibZENDATRA:
							localDB = new LocalDBBibZENDATRA(m_App);
							break;

						case LocalFileBase.Type.Auth:
							localDB = new LocalDBAuth(m_App);
							break;

						default:
							string strMsg = "fileType is invalid: " + fileType.ToString() +
								"; fileName: " + sFileName;
							MessageBox.Show(m_App, strMsg, m_App.AppName);
							localDB = null;
							break;
					}
					Utility.StopLogEvent("Process Batch - main; Create localDB", "");

					if (localDB != null)
					{
						// The file is closed only on the success path. When the open fails, no
						// Close is called.
						if (localDB.m_LocalFile.Open(sFileName, false, false) == DataLib.Db.Status.SUCCESS)
						{
							string sMsg = AppDesktop.m_MessageResourceMgr.GetString("BatchNewFile", AppDesktop.m_ci);
							m_BatchStatus.AddStatus(sMsg + localDB.m_LocalFile.FileName);

							if (m_bProcessActions || m_bProcessExports || m_bProcessLabels)
							{
								// Logon and commit any prior exports for the local DB being processed
								// Logging in here and continuing to process searches
								// after finished with actions allows for processing actions and searches
								// when we have exports that need to be reported

								if (m_bProcessActions)
								{
									// Need to call Logon here, since Logon occurs after actions have been processed
									bLogonSuccess = Logon(localDB, out nBibExportsReported,
										out nAuthExportsReported, out nBibMCSExportsReported,
										out nBibZENDATRAExportsReported);

									// This anticipates the situation of exports after the current batch
									ReportExportBilling(localDB, ref nBibExportsReported,
										ref nAuthExportsReported, ref nBibMCSExportsReported,
										ref nBibZENDATRAExportsReported);
								}

								// Do batch actions and exports
								// The export statistics are being reported here to avoid double-counting
								// exports in both actions and searches
								BatchProcessActions batchProcessActions =
									new BatchProcessActions(m_App, m_BatchStatus, this);
								batchProcessActions.m_uploadError = uploadErrors;
								// The summed export counts are passed to DoActions, so the actions
								// report includes everything billed so far in this pass.
								batchProcessActions.DoActions(localDB, m_bProcessActions,
									m_bCheckDateReplaced, m_bProcessExports,
									m_bProcessLabels, m_sBibOrder, m_sAuthOrder,
									nBibExportsReported, nAuthExportsReported,
									nBibMCSExportsReported, nBibZENDATRAExportsReported);

								// These counts are zeroed after DoActions has used them. Otherwise
								// the search report would count the same exports a second time.
								nBibExportsReported = 0;
								nBibMCSExportsReported = 0;
								nBibZENDATRAExportsReported = 0;
								nAuthExportsReported = 0;
							}

							// A second logon is needed because the actions step ends the earlier
							// session.
							if (m_bProcessSearches)
							{
								// Need to call Logon here for searching; any logon above was ended by the actions.
								bLogonSuccess = Logon(localDB, out nBibExportsReported,
									out nAuthExportsReported, out nBibMCSExportsReported,
									out nBibZENDATRAExportsReported);

								// This anticipates the situation of exports after the current batch
								ReportExportBilling(localDB, ref nBibExportsReported,
									ref nAuthExportsReported, ref nBibMCSExportsReported,
									ref nBibZENDATRAExportsReported);

								localDB.m_LocalFile.StartReport(BatchReportType.Search);
								BatchReportInfo outRpt = new BatchReportInfo();
								outRpt.Type = BatchReportType.Search;
								outRpt.sStartTime = DateTime.Now;
								// MCS export counts are not added into the search report totals.
								outRpt.nBibsExported = nBibExportsReported + nBibZENDATRAExportsReported;
								outRpt.nAuthExported = nAuthExportsReported;

								// if not logged on successfully, don't do searches - note bLogonSuccess will
								// be false if had logon error and no actions happened & none of the other below
								// conditions occur
								if (bLogonSuccess && m_App.LoggedOn)
								{
									// After a successful logon the counts have already gone into
									// outRpt, so they are cleared before the searches run.
									nBibExportsReported = nBibMCSExportsReported = nBibZENDATRAExportsReported = nAuthExportsReported = 0;

									// Get constant data records if needed
									CatRecord bibCDRecord = null;
									CatRecord authCDRecord = null;
									if (m_bApplyBibCD)
									{
										// If no constant data record is found, bibCDRecord stays
										// null and that null is passed on to the searches.
										m_App.m_LocalDbUI.GetCDRecord(LocalFileBase.Type.BibCD,
											m_App.m_UserInfo.DefaultLocalBibConstantDataName,
											out bibCDRecord, false);
									}

									if (m_bApplyAuthCD)
									{
										m_App.m_LocalDbUI.GetCDRecord(LocalFileBase.Type.AuthCD,
											m_App.m_UserInfo.DefaultLocalAuthConstantDataName,
											out authCDRecord, false);
									}

									// Do batch searches
									Utility.StartLogEvent("Process Batch - main; Create/execute BatchProcessSearches");
									BatchProcessSearches batchSearches =
										new BatchProcessSearches(m_App, m_BatchStatus, this,
										m_bApplyBibMyStatus, m_sBibMyStatus,
										m_bApplyAuthMyStatus, m_sAuthMyStatus,
										m_bApplyBibCD, (BibCDLocalRecord)bibCDRecord,
										m_bApplyAuthCD, (AuthCDLocalRecord)authCDRecord);
									batchSearches.DoSearches(localDB);
									Utility.StopLogEvent("Process Batch - main; Create/execute BatchProcessSearches", "");

									// SessionID and SessionDuration are read only after Logoff.
									// Keep this order so the report gets the finished session's
									// values.
									m_App.Logoff(false);

	                                outRpt.sSessionID = m_App.m_UserInfo.SessionID;
									outRpt.sDuration = m_App.m_UserInfo.SessionDuration;
								}
								else
								{
                                    // When logon fails, the error text takes the place of the
                                    // session ID in the report. One ERR search entry is also
                                    // saved, so the report shows why no searches ran.
                                    string strLogonErrorMsg = AppDesktop.m_MessageResourceMgr.GetString("BatchLogonErrorMsg", AppDesktop.m_ci);
                                    outRpt.sSessionID = strLogonErrorMsg;
		
									BatchSearchReportInfo rptInfo = new BatchSearchReportInfo();
									rptInfo.Result = BatchSearchResult.ERROR;
									// A single space fills the key and control number for the
									// logon error row.
									rptInfo.sSearchKey = " ";
									rptInfo.sControlNum = " ";
									rptInfo.sError = AppDesktop.m_MessageResourceMgr.GetString("BatchLogonErrorMsg", AppDesktop.m_ci);
									localDB.m_LocalFile.SaveBatchSearchReportInfo(rptInfo);
								}

								// save search report info for this file
								localDB.m_LocalFile.FinishReport(outRpt);
							}
							localDB.m_LocalFile.Close();
						}
						else
						{
							// error encountered opening file, continue (or not) with user's OK
							bLogonSuccess = false;
							// If the message resources are unavailable, no prompt is shown and the
							// batch stops after this file.
							if (AppDesktop.m_MessageResourceMgr != null && AppDesktop.m_ci != null)
							{
								string sMsg = AppDesktop.m_MessageResourceMgr.GetString("BatchFileError", AppDesktop.m_ci);
								if (sMsg != null)
								{
									sMsg = string.Format(sMsg, sFileName);
									if (MessageBox.Show(m_App, sMsg, m_App.AppName, MessageBoxButtons.YesNo) == DialogResult.Yes)
									{
										bLogonSuccess = true;
									}
								}
							}
						}
					}
					else
					{
						string strMsg = "localDB is null. fileType is: " + fileType.ToString() +
							"; fileName: " + sFileName;
						MessageBox.Show(m_App, strMsg, m_App.AppName);
					}
				}

				// display and/or print any generated reports for each file in the batch
				string sBatchFileNames = "";
				string sBatchStatus = "";
				// Reports are shown or printed for every file in the list, including files skipped
				// by an abort or a failure above.
				for (int f = 0; f < m_scLocalFiles.Count; f++)
				{
					sBatchFileNames = m_scLocalFiles[f];
					fileType = m_App.m_LocalDbUI.GetFileType(sBatchFileNames);

					if (m_App.m_Options.BatchDisplayReports)
					{
						sBatchStatus = AppDesktop.m_MessageResourceMgr.GetString("BatchDisplayingReports", AppDesktop.m_ci);
						m_BatchStatus.AddStatus(sBatchStatus);

						switch (fileType)
						{
							case LocalFileBase.Type.Bib:
							case LocalFileBase.Type.BibMCS:
							case LocalFileBase.Type.BibZENDATRA:
								m_App.LaunchViewBatchReports(sBatchFileNames, m_bProcessSearches, m_bProcessActions, m_bProcessExports, m_bProcessLabels);
								break;

							case LocalFileBase.Type.Auth:
								// Authority files never produce label reports, so labels are
								// always passed as false for them.
								m_App.LaunchViewBatchReports(sBatchFileNames, m_bProcessSearches, m_bProcessActions, m_bProcessExports, false);
								break;
						}
					}

					if (m_App.m_Options.BatchPrintReports)
					{
						sBatchStatus = AppDesktop.m_MessageResourceMgr.GetString("BatchPrintingReports", AppDesktop.m_ci);
						m_BatchStatus.AddStatus(sBatchStatus);
						switch (fileType)
						{
							case LocalFileBase.Type.Bib:
							case LocalFileBase.Type.BibMCS:
							case LocalFileBase.Type.BibZENDATRA:
								m_App.LaunchPrintBatchReports(sBatchFileNames, m_bProcessSearches,
									m_bProcessActions, m_bProcessExports, m_bProcessLabels, false);
								break;

							case LocalFileBase.Type.Auth:
								m_App.LaunchPrintBatchReports(sBatchFileNames, m_bProcessSearches,
									m_bProcessActions, m_bProcessExports,
									false, false);
								break;
						}
					}
				}
			}
			catch (System.Exception e)
			{
				MessageBox.Show (e.Message);

				// After an unexpected error, any open session is ended by calling Logoff(true).
				if (m_App.LoggedOn)
					m_App.Logoff(true);
			}

			finally
			{
				// Runs even after an exception, so batch mode is always left and the status dialog
				// is always closed.
				if (m_bProcessActions || m_bProcessSearches)
					DataLib.HostUI.BatchMode = false;

				// Close the status display dialog box and refresh the current view in the listviewEx
				m_BatchStatus.Close();
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				Utility.StopLogEvent("Process Batch - main", "");
			}
		}

		/// <summary>
		/// Determines if the file has any searches to process.
		/// </summary>
		/// <param name="localDB">Reference to the LocalDB object to pass to the server subroutines.</param>
		/// <returns>True if the batch includes search processing.</returns>
		private bool FileHasSearches(LocalDB localDB)
		{
			Utility.StartLogEvent("Process Batch - main; FileHasSearches");
			// The file has searches when it holds at least one search key, or when online record
			// download is set. Download entries may have no key.
			bool bSearches = false;
			BatchSearchInfo searchInfo = new BatchSearchInfo();
			localDB.m_LocalFile.GetBatchSearchInfo(out searchInfo);
			if (searchInfo.scSearchKeys.Count > 0 || searchInfo.bOnlineRecordDownload)
			{
				// Some searches may not have keys, which indicates to get the next record(s)
				// from the database via NextOnlineRecord
				bSearches = true;
			}
			Utility.StopLogEvent("Process Batch - main; FileHasSearches", "");

			return bSearches;
		}

		/// <summary>
		/// Logs on to Connexion using the authority and password for the batch file specified in localDB.
		/// </summary>
		/// <param name="localDB">Local DB which has an authority and password for the Logon.</param>
		/// <param name="nBibExportsReported">Out param to allow reporting remaining export after logon.</param>
		/// <param name="nAuthExportsReported">Out param to allow reporting remaining export after logon.</param>
		/// <param name="nBibMCSExportsReported">Out param to allow reporting remaining export after logon.</param>
		/// <param name="nBibZENDATRAExportsReported">Out param to allow reporting remaining export after logon.</param>
		/// <returns>True if logon succeeded.</returns>
		private bool Logon(LocalDB localDB, out int nBibExportsReported,
			out int nAuthExportsReported, out int nBibMCSExportsReported,
			out int nBibZENDATRAExportsReported)
		{
			// bReturn is never changed, so this method returns true. Callers check m_App.LoggedOn
			// to learn whether the logon actually worked.
			bool bReturn = true;

			Cursor.Current = Cursors.WaitCursor;

			// don't use host station information - use a dummy and callers supported defaults
			string sHostStation = "default";

			string sAutho = localDB.m_LocalFile.Autho;
			string sPw = localDB.m_LocalFile.Password;

			nBibExportsReported = 0;
			nAuthExportsReported = 0;
			nBibMCSExportsReported = 0;
			nBibZENDATRAExportsReported = 0;

			DialogResult eResult;

			// If the file has no authorization or no password, the default authorization from the
			// options is used for both.
			if (sAutho == null || sAutho == "" || sPw == null || sPw == "")
			{
				string detailedPath = "";
				m_App.m_Options.GetDefaultAuthorization(out detailedPath, out sAutho, out sPw);
			}

			eResult = DialogResult.Yes;
			// Any existing session is ended so the logon below uses this file's authorization.
			if (m_App.LoggedOn)
			{
				m_App.Logoff(false);
			}

			// If authorized, log onto Connexion as this user

			if (eResult == DialogResult.Yes && !m_App.LoggedOn)
			{
				// This prompt appears only for users profiled for development environments who are
				// not on a Dev access method. Answering No skips the logon, leaving LoggedOn
				// false.
				if (m_App.m_Options.AccessPageDisplayDevChoice == true &&
					m_App.m_Options.AccessPageAccessMethod != "Dev" &&
					m_App.m_Options.AccessPageAccessMethod != "DevChoose")
				{
					eResult = System.Windows.Forms.MessageBox.Show(m_App,
						"You are profiled to access Development Environments and \nare trying to logon to Production. \n\nAre you sure you want to continue?",
						m_App.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
						MessageBoxDefaultButton.Button1);
				}

				if (eResult == DialogResult.Yes && m_App.m_HostSession.Logon(sAutho, sPw, ref sHostStation, false))
				{
					// Reset the user's authorization level to that just retrieved
					m_App.m_RecordManager.LogonAuthoLevel = m_App.m_UserInfo.AuthoLevel;
					m_App.m_RecordManager.LoggedOn = true;
					// Export counts held from earlier reporting are handed to the caller and
					// cleared, so each count is billed only once. The MCS count always stays 0
					// here.
					nBibExportsReported = m_App.m_UserInfo.BibExportsReported;
					nAuthExportsReported = m_App.m_UserInfo.AuthExportsReported;
					nBibZENDATRAExportsReported = m_App.m_UserInfo.ZENDATRAExportsReported;
					m_App.m_UserInfo.BibExportsReported = 0;
					m_App.m_UserInfo.AuthExportsReported = 0;
					m_App.m_UserInfo.ZENDATRAExportsReported = 0;
				}
			}
			Cursor.Current = Cursors.Default;

			return bReturn;
		}

		/// <summary>
		/// Used in batch mode.  Since processing actions or searches will report all exports in the batch to the host,
		/// we need to make sure the other's count is reset to 0 unless exports will be counted in both text box sums -
		/// e.g., if actions and searches are being done, and also exports, the export count returned from the actions
		/// will be the count of all exports (in order for the search to be able to report the bills), so we should zero
		/// out the searches export count.
		/// </summary>
		/// <param name="localDB"></param>
		/// <param name="nBibExportsReported"></param>
		/// <param name="nAuthExportsReported"></param>
		/// <param name="nBibMCSExportsReported"></param>
		/// <param name="nBibZENDATRAExportsReported"></param>
		private void ReportExportBilling(LocalDB localDB, ref int nBibExportsReported,
			ref int nAuthExportsReported, ref int nBibMCSExportsReported,
			ref int nBibZENDATRAExportsReported)
		{
			string[,] saLocalExports;
			StringCollection scErrors;

			// Nothing is reported when no session is open, and the counts are left unchanged.
			if (m_App.LoggedOn)
			{
				// The default file of each type is never reported. Only the matching type block
				// runs for a given file.
				if (localDB.m_LocalFile.FileType == LocalFileBase.Type.Bib &&
					localDB.m_LocalFile.FileName != m_App.m_LocalFileManager.DefaultBibFile)
				{
					saLocalExports = null;
					localDB.GetExportData(out saLocalExports);
					// The host call takes bib, authority and ZENDATRA exports in separate positions.
					// BIB and BIBMCS use the first position, authorities the second and ZENDATRA the
					// third.
					if (HostUI.ReportLocalExports(m_App.m_UserInfo.SessionID, saLocalExports, null, null, out scErrors) == statusCode.SUCCESS)
					{
						// Counts are increased only when the host returns NO_ERROR and the export
						// data has rows. Each row counts as one export. For example, 3 rows add 3.
						if (saLocalExports != null && saLocalExports.GetLength(0) > 0)
						{
							nBibExportsReported += saLocalExports.GetLength(0);
						}
					}
				}

				if (localDB.m_LocalFile.FileType == LocalFileBase.Type.BibMCS &&
					localDB.m_LocalFile.FileName != m_App.m_LocalFileManager.DefaultBibMCSFile)
				{
					saLocalExports = null;
					localDB.GetExportData(out saLocalExports);
					if (HostUI.ReportLocalExports(m_App.m_UserInfo.SessionID, saLocalExports, null, null, out scErrors) == statusCode.SUCCESS)
					{
						if (saLocalExports != null && saLocalExports.GetLength(0) > 0)
						{
							nBibMCSExportsReported += saLocalExports.GetLength(0);
						}
					}
				}

				if (localDB.m_LocalFile.FileType == LocalFileBase.Type.BibZENDATRA &&
					localDB.m_LocalFile.FileName != m_App.m_LocalFileManager.DefaultBibZENDATRAFile)
				{
					saLocalExports = null;
					localDB.GetExportData(out saLocalExports);
					if (HostUI.ReportLocalExports(m_App.m_UserInfo.SessionID, null, null, saLocalExports, out scErrors) == statusCode.SUCCESS)
					{
						if (saLocalExports != null && saLocalExports.GetLength(0) > 0)
						{
							nBibZENDATRAExportsReported += saLocalExports.GetLength(0);
						}
					}
				}

				if (localDB.m_LocalFile.FileType == LocalFileBase.Type.Auth &&
					localDB.m_LocalFile.FileName != m_App.m_LocalFileManager.DefaultAuthFile)
				{
					saLocalExports = null;
					localDB.GetExportData(out saLocalExports);
					if (HostUI.ReportLocalExports(m_App.m_UserInfo.SessionID, null, saLocalExports, null, out scErrors) == statusCode.SUCCESS)
					{
						if (saLocalExports != null && saLocalExports.GetLength(0) > 0)
						{
							nAuthExportsReported += saLocalExports.GetLength(0);
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets the number strings to process - removes and returns from the specified collection.
		/// </summary>
		/// <param name="scRemainingNumbers">Remaining strings to process, returns with less after call</param>
		/// <returns>string[] of up to 25 numbers to send to host; if remaining count is 0, returns null</returns>
		private string[] GetNumberListToProcess(ref StringCollection scRemainingNumbers)
		{
			string[] saNumbersToProcess = null;

			// Returns null when the collection is null or empty, which tells the caller to stop.
			if (scRemainingNumbers != null && scRemainingNumbers.Count > 0)
			{
				// More than 25 numbers: take the first 25 and leave the rest. For example, 60
				// numbers become 25 returned with 35 left, then 25 with 10 left, then 10 with the
				// collection set to null.
				if (scRemainingNumbers.Count > MAX_HOLDINGS_ACTIONS_TO_HOST)
				{
					// take the next full group of numbers off the front of the collection
					saNumbersToProcess = new string[MAX_HOLDINGS_ACTIONS_TO_HOST];
					for (int i = 0; i < MAX_HOLDINGS_ACTIONS_TO_HOST; i++)
					{
						// RemoveAt(0) shifts the rest forward, so index 0 is always the next
						// number.
						saNumbersToProcess[i] = scRemainingNumbers[0];
						scRemainingNumbers.RemoveAt(0);					}
				}
				else
				{
					// If less than 25 methods, just fill in the local array and set the
					// remaining string collection to null so the caller knows to stop filling arrays
					saNumbersToProcess = new string[scRemainingNumbers.Count];
					scRemainingNumbers.CopyTo(saNumbersToProcess, 0);
					scRemainingNumbers = null;
				}
			}

			return saNumbersToProcess;
		}

		/// <summary>
		/// Main method which executes the process holdings batch transaction if one was started from the Manual(+) dialog.
		/// Logs on, calls batch transaction functions, logs off, displays and/or prints requested reports.
		/// </summary>
		/// <param name="scVELTARIXNumbers">Collection of VELTARIX Numbers to process.</param>
		/// <param name="eAction">Action to do: should be Export, or one of the 4 holdings aactions.</param>
		/// <param name="bSetHoldsIfHeld">True to do the action (add/del/set/del) regardless of the Held status
		/// of the record.  False to do the action only on records which are held</param>
		public void ProcessHoldingsBatch(StringCollection scVELTARIXNumbers, Utility.FinalActions eAction,
			bool bSetHoldsIfHeld)
		{
			Utility.StartLogEvent("Process Holdings Batch - main");

			if (!ValidateEnvironmentVariables())
				return;

			// Holdings results are always recorded in the bib local database's report, whatever
			// files a normal batch would use.
			LocalDB localDB = m_App.m_LocalDbUI.m_LocalDBBib;
			int nBibExportsReported = 0;
			int nBibMCSExportsReported = 0;
			int nBibZENDATRAExportsReported = 0;
			int nAuthExportsReported = 0;

			// Close any currently open report windows
			m_App.CloseBatchReports();

			// The report is started before logon, so a logon failure can still be saved to it.
			localDB.m_LocalFile.StartReport(BatchReportType.HoldingsByVELTARIXNum);
			BatchReportInfo outRpt = new BatchReportInfo();
			outRpt.Type = BatchReportType.HoldingsByVELTARIXNum;
			outRpt.sStartTime = DateTime.Now;

			m_BatchStatus.Show();
			System.Windows.Forms.Application.DoEvents();
			m_App.Refresh();

			DataLib.HostUI.BatchMode = true;

			// Log on to Connexion
			string sStatus = AppDesktop.m_MessageResourceMgr.GetString("BatchProcessingLoggingOn", AppDesktop.m_ci);
			m_BatchStatus.AddStatus(sStatus);
			Logon(localDB, out nBibExportsReported,
				out nAuthExportsReported, out nBibMCSExportsReported,
				out nBibZENDATRAExportsReported);

			// These totals come only from the logon handoff. The holdings batch adds no exports of
			// its own.
			outRpt.nBibsExported = nBibExportsReported + nBibZENDATRAExportsReported;
			outRpt.nAuthExported = nAuthExportsReported;

			if (m_App.LoggedOn)
			{
				// do the holdings actions
				sStatus = AppDesktop.m_MessageResourceMgr.GetString("BatchProcessingHoldings", AppDesktop.m_ci);
				m_BatchStatus.AddStatus(sStatus);

				sStatus = AppDesktop.m_MessageResourceMgr.GetString("BatchHoldingsMsgGroupsOf", AppDesktop.m_ci);
				// The status reads as the count, then the message text, then the group size. For
				// example: 60, the text, 25.
				sStatus = scVELTARIXNumbers.Count.ToString() + " " + sStatus +
					" " + MAX_HOLDINGS_ACTIONS_TO_HOST.ToString();
				m_BatchStatus.AddStatus(sStatus);

				bool bFinished = false;
				StringCollection scLocalErrors = null;
				batchHoldings[] batchHoldingsResponseArray = null;
				string[] saNumbersToProcess = null;
				int nGroupNum = 0;

				while (!bFinished && !m_bAbortBatch)
				{
					System.Windows.Forms.Application.DoEvents();
					m_App.Refresh();

					// Passed by ref, so the caller's collection shrinks and finally becomes null.
					// The caller cannot reuse it afterwards.
					saNumbersToProcess = GetNumberListToProcess(ref scVELTARIXNumbers);
					if (saNumbersToProcess == null)
					{
						// no more transactions to execute
						bFinished = true;
					}
					else
					{
						nGroupNum++;

						// Do holdings action
						sStatus = AppDesktop.m_MessageResourceMgr.GetString("BatchHoldingsMsgDoingGroup", AppDesktop.m_ci);
						sStatus = sStatus + " " + nGroupNum.ToString();
						m_BatchStatus.AddStatus(sStatus);

						// The local error list is used only when no response array comes back.
						// When responses arrive, those errors are not recorded.
						DataLib.HostUI.BatchHoldings(m_App.m_UserInfo.SessionID, saNumbersToProcess,
							eAction, m_App.m_Options.BatchDeleteLBDs, m_App.m_Options.BatchDeleteLDRs,
							false, bSetHoldsIfHeld,
							out batchHoldingsResponseArray, out scLocalErrors);

						// report any results to the file just saved
						if (batchHoldingsResponseArray != null)
						{
							// One report row is written per host response. Any status not listed
							// below is reported as a generic failure.
							for (int i = 0; i < batchHoldingsResponseArray.GetLength(0); i++)
							{
								BatchTranReportInfo rptInfo = new BatchTranReportInfo();
								rptInfo.Transaction = eAction;
								rptInfo.sControlNum = batchHoldingsResponseArray[i].recordNum;
								rptInfo.sTitle = batchHoldingsResponseArray[i].Title;
								rptInfo.nSavefileNum = 0;
								switch (batchHoldingsResponseArray[i].statusCode)
								{
									case statusCode.SUCCESS:
										rptInfo.Result = BatchTranResult.SUCCESS;
										break;
									case statusCode.HOLDINGSALREADYSET:
										rptInfo.Result = BatchTranResult.ERROR;
										rptInfo.sError = AppDesktop.m_MessageResourceMgr.GetString("BatchHoldingsAlreadySet", AppDesktop.m_ci);
										break;
									case statusCode.LDRSEXIST:
									case statusCode.IRSEXIST:
									case statusCode.LHRSANDIRSEXIST:
									case statusCode.LBDSEXIST:
									case statusCode.IRSANDLBDSEXIST:
									case statusCode.LHRSANDLBDSEXIST:
									case statusCode.IRSANDLHRSANDLBDSEXIST: // 87
										rptInfo.Result = BatchTranResult.ERROR;
										// All the delete-confirmation statuses take their wording
										// from the host session instead of the message resources.
										rptInfo.sError = m_App.m_HostSession.GetDelHoldsConfirmMsg(batchHoldingsResponseArray[i].statusCode, true);
										break;
									case statusCode.NOHITS:
										rptInfo.Result = BatchTranResult.ERROR;
										rptInfo.sError = AppDesktop.m_MessageResourceMgr.GetString("NOHITS", AppDesktop.m_ci);
										break;
									case statusCode.NOHOLDINGS:
										rptInfo.Result = BatchTranResult.ERROR;
										rptInfo.sError = AppDesktop.m_MessageResourceMgr.GetString("BatchHoldingsNoHoldings", AppDesktop.m_ci);
										break;
									default:
										rptInfo.Result = BatchTranResult.ERROR;
										rptInfo.sError = AppDesktop.m_MessageResourceMgr.GetString("TransactionFailed", AppDesktop.m_ci);
										break;
								}
								localDB.m_LocalFile.SaveBatchTranReportInfo(rptInfo);
							}
						}
						else if (scLocalErrors != null)
						{
							// report any results to the file just saved
							foreach (string s in scLocalErrors)
							{
								BatchTranReportInfo rptInfo = new BatchTranReportInfo();
								rptInfo.Transaction = eAction;
								// A single space fills the control number, because these errors
								// are not tied to a particular record.
								rptInfo.sControlNum = " ";
								rptInfo.sTitle = null;
								rptInfo.nSavefileNum = 0;
								rptInfo.Result = BatchTranResult.ERROR;
								rptInfo.sError = s;
								localDB.m_LocalFile.SaveBatchTranReportInfo(rptInfo);
							}
						}
					}
				}

				// The session values are read after Logoff, just as in ProcessBatch.
				m_App.Logoff(false);

				outRpt.sSessionID = m_App.m_UserInfo.SessionID;
				outRpt.sDuration = m_App.m_UserInfo.SessionDuration;
			}
			else
			{
				// unable to login - can't do holdings processing
                string strLogonErrorMsg = AppDesktop.m_MessageResourceMgr.GetString("BatchLogonErrorMsg", AppDesktop.m_ci);
                outRpt.sSessionID = strLogonErrorMsg;
		
				// One ERR row is saved, so the report shows why no holdings actions ran.
				BatchTranReportInfo rptInfo = new BatchTranReportInfo();
				rptInfo.Transaction = eAction;
				rptInfo.sControlNum = " ";
				rptInfo.sTitle = null;
				rptInfo.nSavefileNum = 0;
				rptInfo.Result = BatchTranResult.ERROR;
				rptInfo.sError = strLogonErrorMsg;
				localDB.m_LocalFile.SaveBatchTranReportInfo(rptInfo);
			}

			// save tran report info for this file
			localDB.m_LocalFile.FinishReport(outRpt);

			// Leave batch mode and report progress
			DataLib.HostUI.BatchMode = false;
			sStatus = AppDesktop.m_MessageResourceMgr.GetString("BatchDisplayingReports", AppDesktop.m_ci);
			m_BatchStatus.AddStatus(sStatus);

			// automatically display and print reports
			if (m_App.m_Options.BatchDisplayReports)
			{
				sStatus = AppDesktop.m_MessageResourceMgr.GetString("BatchDisplayingReports", AppDesktop.m_ci);
				m_BatchStatus.AddStatus(sStatus);
				// The holdings report is shown for the bib file whose report was started above.
				m_App.LaunchViewBatchReports(BatchReportType.HoldingsByVELTARIXNum, localDB.m_LocalFile.FileName);
			}
			if (m_App.m_Options.BatchPrintReports)
			{
				sStatus = AppDesktop.m_MessageResourceMgr.GetString("BatchPrintingReports", AppDesktop.m_ci);
				m_BatchStatus.AddStatus(sStatus);
				m_App.LaunchPrintBatchReports(localDB.m_LocalFile.FileName,
					false, false, false, false, true);
			}

			// Close the status display dialog box
			m_BatchStatus.Close();

			Utility.StopLogEvent("Process Holdings Batch - main", "");
		}
	}
}
