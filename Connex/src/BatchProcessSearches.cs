using System.Windows.Forms;
using System.Collections.Specialized;
using System.Resources;
using System.Text;
using System.Configuration;

using DataLib;
using CatRecordLib;
using UtilityLib;
using ConnexionUISchema;

namespace Connex
{
	/// <summary>
	/// BatchProcessSearches is used with BatchProcessStatusDlg in order to do the
	/// batch process.  The display is for informational purposes only - this form 
	/// really does the batch process.
	/// </summary>
	internal class BatchProcessSearches
	{
		private AppDesktop m_App;
		private BatchProcessStatusDlg m_BatchStatus;  // the dialog which displays the progress and results
		private BatchProcess m_batchMain;  // the dialog which calls this module to process the batches
		private Db.BatchSearchInfo m_searchInfo;	// the keys to search on, etc.
		private Db.BatchSearchInfo m_RetainedKeys;  // keys that would be retained despite the normal auto-clean

		private LocalDB m_localDB;  // the database into which we are saving the retrieved data

		// flag to set the current My Status
		private bool m_bApplyBibMyStatus  = false;
		private bool m_bApplyAuthMyStatus = false;
		private string m_sBibMyStatus  = "";
		private string m_sAuthMyStatus = "";

		// flag to apply bib and auth constant data
		private bool m_bApplyBibCD = false;
		private BibCDLocalRecord m_bibCDRec = null;
		private bool m_bApplyAuthCD = false;
		private AuthCDLocalRecord m_authCDRec = null;
		private Utility.ApplyConstantDataFields m_ApplyBibCDRule = Utility.ApplyConstantDataFields.All;
		private Utility.ApplyConstantDataFields m_ApplyAuthCDRule = Utility.ApplyConstantDataFields.All;

		private string m_sCatSFDownloadMsg = "";
		private string m_sAutSFDownloadMsg = "";
		private string m_sHPBSFDownloadMsg = "";

		private const int m_n245CharsToDisplay = 255;  // The first so many chars of the 245 will be displayed.
		private const int m_n1xxCharsToDisplay = 255;  // The first so many chars of the 1XX will be displayed.

		public BatchProcessSearches( 
			AppDesktop app, BatchProcessStatusDlg batchStatus, BatchProcess batchMain,
			bool bApplyBibMyStatus, string sBibMyStatus, bool bApplyAuthMyStatus, string sAuthMyStatus, 
			bool bApplyBibCD, BibCDLocalRecord bibCDRec, bool bApplyAuthCD, AuthCDLocalRecord authCDRec )
		{
			m_App = app;
			m_BatchStatus = batchStatus;
			m_batchMain = batchMain;
			m_bApplyBibMyStatus = bApplyBibMyStatus;
			m_bApplyAuthMyStatus = bApplyAuthMyStatus;
			m_sBibMyStatus  = sBibMyStatus;
			m_sAuthMyStatus = sAuthMyStatus;
			m_bApplyBibCD = bApplyBibCD;
			m_bibCDRec = bibCDRec;
			m_bApplyAuthCD = bApplyAuthCD;
			m_authCDRec = authCDRec;
			m_ApplyBibCDRule = m_App.m_UserInfo.ApplyLocalBibConstantDataRule;
			m_ApplyAuthCDRule = m_App.m_UserInfo.ApplyLocalAuthConstantDataRule;
		}

		/// <summary>
		/// Perform the actual batch processing.  For each of the query strings specified,
		/// perform the search, download all the hits, and write them to the downloadFile.
		/// For Supplied WorldCat records on Bibliographc and Authority files, sent Download
		///  SF streaming commands, because there is no query string for this.
		///  On MyLibrary, download on the library.
		/// </summary>
		/// <param name="localDB"></param>
		/// <returns></returns>
		public bool DoSearches(LocalDB localDB)
		{
			m_localDB = localDB;

			// Error if condition has happened.
			if( m_App == null || m_App.m_RecordManager == null || m_App.m_HostSession == null || 
				m_App.m_LocalDbUI == null || m_App.m_ListManager == null || 
				m_App.LoggedOn == false || m_localDB == null || m_BatchStatus == null || 
				m_batchMain.AbortBatch == true )
			{
				return false;
			}

			int numErrors = 0;
			int errorsThreshold = 0;

			// If the setting is missing or not a number, errorsThreshold stays 0, so a single
			// lost-connection error aborts the batch.
			int.TryParse(ConfigurationManager.AppSettings["BatchErrorThreshold"], out errorsThreshold);

			m_App.Cursor = Cursors.WaitCursor;

			// Get the message resource strings for the download SF streaming buttons
			m_sCatSFDownloadMsg = AppDesktop.m_MessageResourceMgr.GetString( "BatchSearchDownloadCatSF", AppDesktop.m_ci );
			m_sAutSFDownloadMsg = AppDesktop.m_MessageResourceMgr.GetString( "BatchSearchDownloadAutSF", AppDesktop.m_ci );
			m_sHPBSFDownloadMsg = AppDesktop.m_MessageResourceMgr.GetString( "BatchSearchDownloadHPBSF", AppDesktop.m_ci );

			// Get the current query display string
			string sCurrentQueryMsg = AppDesktop.m_MessageResourceMgr.GetString( "BatchSearchCurrentQuery", AppDesktop.m_ci );

			// Add a status message that processing has begun.
			string sText = AppDesktop.m_MessageResourceMgr.GetString( "BatchProcessingSearches", AppDesktop.m_ci );
			m_BatchStatus.AddStatus( sText );

			// Set the progress bar label:
			string sMessage = AppDesktop.m_MessageResourceMgr.GetString( "BatchDownloading", AppDesktop.m_ci );
			m_BatchStatus.SetDownloadLabel( sMessage );

			bool bRetVal = true;  // Return value for this method

			// Create an empty BatchSearchInfo in which to save the info
			// that we will NOT delete from the search column.
			m_RetainedKeys = new Db.BatchSearchInfo();

			// Get the info for this database about searching and downloading
			// etc. in the column 4 of the batchprc.bib file
			m_searchInfo = new Db.BatchSearchInfo();

			long lNumRecs = 0;
			databaseId uiDbType;
			CatRecord catRec = null;
			HitList hitList = null;
			StringCollection scErrorList = null;
			HostQuery hostQuery = null;

			int nMaxRecs = 1;

			// A value of -1 or lower means no override; 0 or more replaces the user's
			// BatchMaxSearches limit.
			if ( m_App.m_Options.BatchMaxSearchesQCOverride > -1 )
			{
				nMaxRecs = m_App.m_Options.BatchMaxSearchesQCOverride;
			}
			else
			{
				nMaxRecs = m_App.m_Options.BatchMaxSearches;
			}

			// Only reached when the saved batch info loads; if it fails, no searches run, yet the
			// retained-keys write below still replaces the stored keys with an empty set.
			if( m_localDB.m_LocalFile.GetBatchSearchInfo( out m_searchInfo ) == Db.Status.SUCCESS )
			{
				// Process the searches first:
				if( m_searchInfo.scSearchKeys.Count > 0 )
				{
					// Process each search key.
					int i;
					for(i=0; i<m_searchInfo.scSearchKeys.Count && !m_batchMain.AbortBatch; i++)
					{
						hostQuery = new HostQuery();
						// The search key.
						string sSearchKey = m_searchInfo.scSearchKeys[i].ToLower();

						// Make a raw command using the "index" string.  No special 
						// parsing will be done on the query string.  Server will use the 
						// setting for local authority lookup translation or apply it itself.
						switch( m_localDB.m_LocalFile.FileType )
						{
							case LocalFileBase.Type.Bib:
							case LocalFileBase.Type.BibIR:
							// Any file type not listed falls through to a WorldCat search, which
							// also keeps uiDbType assigned on every path before Search uses it.
							default:
								hostQuery.InitializeWCCommand(sSearchKey);
								uiDbType = databaseId.oluc;
								break;

							case LocalFileBase.Type.Auth:
								hostQuery.InitializeAFCommand(sSearchKey);
								uiDbType = databaseId.CorcAuthDB;
								break;
								
							case LocalFileBase.Type.BibZENDATRA:
								hostQuery.InitializeCommand(sSearchKey, Db.Type.onlineBibZENDATRA);
								uiDbType = databaseId.zendatra;
								break;

							case LocalFileBase.Type.BibMCS:
								hostQuery.InitializeCommand(sSearchKey, Db.Type.onlineMCSCat);
								uiDbType = databaseId.MCSCat;
								break;
						}
						// End of switch

						m_BatchStatus.AddStatus( sCurrentQueryMsg + sSearchKey );
						lNumRecs = m_App.m_HostSession.Search(
							uiDbType, hostQuery,
							false, false, false, false, out catRec, ref hitList, 
							ref scErrorList, false );

						// Lost-connection errors add to one running total across all keys, so the
						// threshold counts across the whole batch and not per key.
						if (scErrorList != null && scErrorList.Count > 0)
						{
							if (CheckServerErrors(scErrorList,errorsThreshold,ref numErrors))
							{
								m_App.Cursor = Cursors.Default;
								bRetVal = false;
								// Leaves the key loop but still goes on to the supplied-record
								// download step below if it was requested; CheckServerErrors has
								// set AbortBatch, which skips that step.
								break;
							}
						}

						// Check the record / recordlist count
						if( lNumRecs == 1 && catRec != null )
						{
							m_BatchStatus.EnableLabels( true );
							m_BatchStatus.UpdateXofX( 1, lNumRecs );
							// Each result overwrites bRetVal, so the method's return value
							// reflects only the last key processed, not whether any earlier key
							// failed.
							bRetVal = ProcessSingleRecord( lNumRecs, catRec, sSearchKey, false, false );
						}
						else if( lNumRecs > 1 && hitList != null )
						{
							// Example: with nMaxRecs = 50, a 50-hit search is downloaded, while a
							// 51-hit search is only reported as too many hits.
							if( lNumRecs <= nMaxRecs )  
							{
								bRetVal = ProcessList( lNumRecs, hitList, sSearchKey, false );
							}
							else
							{
								// Too many hits
								m_BatchStatus.EnableLabels( false );
								ReportTooManyHits( lNumRecs, sSearchKey );
							} 
						}
						else
						{
							/* Report errors - no hits */
							m_BatchStatus.EnableLabels( false );
							ReportError( lNumRecs, sSearchKey, scErrorList );
						}
					}
					// End-for
					// Keep the keys that were not processed because the batch stopped early.
					for( ; i<m_searchInfo.scSearchKeys.Count; i++)
					{
						m_RetainedKeys.scSearchKeys.Add( m_searchInfo.scSearchKeys[i] );
					}
					m_BatchStatus.EnableLabels( false );
				}
				// End-if
				// Done processing the individual search keys for this file.
                        

				if ( m_searchInfo.bOnlineRecordDownload && !m_batchMain.AbortBatch )
				{
					// Built before the file-type check, so it runs even for file types that send
					// no supplied-record query.
					string[,] SFQuery = BuildSFQuery();
					hostQuery = null;
					// Bib files keep this CATALOGING value; the digital and all-record types get
					// no hostQuery, so nothing is searched for them.
					uiDbType = databaseId.corc3Save;  // Initialize it; video file is not use in the Batch function.
					switch ( m_localDB.m_LocalFile.FileType )
					{
						case LocalFileBase.Type.Bib:
							hostQuery = new HostQuery();
							hostQuery.Initialize(SFQuery, HostQuery.IndexType.eSaveFile, true);
							break;

						case LocalFileBase.Type.Auth:
							hostQuery = new HostQuery();
							hostQuery.Initialize(SFQuery, HostQuery.IndexType.eAuthSaveFile, true);
							uiDbType = databaseId.CorcAuthDBSave;
							break;

						case LocalFileBase.Type.BibZENDATRA:
							hostQuery = new HostQuery();
							hostQuery.Initialize(SFQuery, HostQuery.IndexType.eHandPressBookSaveFile, true);
							uiDbType = databaseId.zendatraSave;
							break;
					}
					if (hostQuery != null)
					{
						string sDisplayText = BuildSFQueryStringForDisplay( SFQuery );

						m_BatchStatus.AddStatus( sCurrentQueryMsg + sDisplayText );

						// Search without fetching any record - just see whether there are any records that match.
						lNumRecs = m_App.m_HostSession.Search(
							uiDbType, hostQuery,
							false, false, false, false, out catRec, ref hitList, 
							ref scErrorList );

						// Check the record / recordlist count
						if( lNumRecs == 1 && catRec != null )
						{
							m_BatchStatus.EnableLabels( true );
							m_BatchStatus.UpdateXofX( 1, lNumRecs );
							// True marks the record as coming from the save file, so
							// ProcessSingleRecord saves it as a new local record; the list path
							// below leaves this to ProcessSingleHitList's list-type check.
							bRetVal = ProcessSingleRecord( lNumRecs, catRec, sDisplayText, m_searchInfo.bDeleteDownloaded, true );
						}
						else if( lNumRecs > 1 && hitList != null )
						{
							// No nMaxRecs limit here: every supplied record that matches is
							// downloaded.
							bRetVal = ProcessList( lNumRecs, hitList, sDisplayText, m_searchInfo.bDeleteDownloaded );
						}
						else
						{
							/* Report errors - no hits */
							m_BatchStatus.EnableLabels( false );
							ReportError( lNumRecs, sDisplayText, scErrorList );
						}
					}
					m_BatchStatus.EnableLabels( false );
				}
			}
			// End-if

			// If we don't need to download any hits, and there are no search keys
			// report the problem in the report file.
			if ( m_searchInfo.scSearchKeys.Count == 0 && m_searchInfo.bOnlineRecordDownload == false )
			{
				Db.BatchSearchReportInfo rInfo = new Db.BatchSearchReportInfo();
				rInfo.Result     = Db.BatchSearchResult.ERROR;
				rInfo.sSearchKey = " ";
				rInfo.sControlNum = " ";
				rInfo.sError      = AppDesktop.m_MessageResourceMgr.GetString( "BatchNoSearchesToProcessMsg", AppDesktop.m_ci );
				m_localDB.m_LocalFile.SaveBatchSearchReportInfo(rInfo);
			}


			// iterate through the collection and delete keys as we go unless this query's retain flag is set.
			// For those search keys that have their retain flag set, save the collection into our 
			// member BatchSearchInfo instance now.
			
			// SetBatchSearchInfo() replaces the MDBNW.BIB record, with the contents of m_RetainedKeys  
			m_localDB.m_LocalFile.SetBatchSearchInfo( m_RetainedKeys );
			
			m_App.Cursor = Cursors.Default;
			return bRetVal;
		}

		/// <summary>
		/// Check the error list if it contains the error containing the text 'MayHaveLostOnlineConnection'
		/// If the number of said errors exceed the errorThreshold, then abort batch.
		/// </summary>
		/// <param name="scErrList"></param>
		/// <param name="errorThreshold"></param>
		/// <param name="batchErrorCount"></param>
		/// <returns></returns>
		private bool CheckServerErrors(StringCollection scErrList, int errorThreshold, ref int batchErrorCount)
		{
			string tag = AppDesktop.m_MessageResourceMgr.GetString( "MayHaveLostOnlineConnection", AppDesktop.m_ci );

			// Counts every matching message in the list, so one response that holds several
			// lost-connection errors can push past the threshold at once.
			foreach(string error in scErrList)
			{
				if (error.Contains(tag))
				{
					batchErrorCount++;
				}
			}
			// Strictly greater: with a threshold of 3, the batch aborts on the 4th lost-connection
			// error.
			if (batchErrorCount > errorThreshold)
			{
				m_batchMain.AbortBatch = true;
				MessageBox.Show(tag);
				return true;
			}

			return false;
		}

		/// <summary>
		/// A temp function to allow list of recognized server errors to be set in config. Currently not used.
		/// </summary>
		/// <returns></returns>
		private System.Collections.Generic.List<string> GetBatchErrorList()
		{
			System.Collections.Generic.List<string> errorList = new System.Collections.Generic.List<string>();

			string[] errornames = ConfigurationManager.AppSettings["BatchErrorList"].ToString().Split(';');

			for (int ii = 0; ii < errornames.Length; ii++ )
			{
				errorList.Add(errornames[ii]);
			}

			return errorList;
		}
			  

		/// <summary>
		/// See if the query string is one of the Connexion Client's downloading Supplied 
		/// WorldCat records for a refiles.
		/// </summary>
		private bool QueryIsDownloadSF( string sQuery )
		{
			bool bRetVal = false;
			
			if( sQuery == null )
			{
				return false;
			}
		
			// Each check is a prefix match, so a search key that starts with one of these display
			// texts counts as a supplied-record query.
			if( sQuery.Length >= m_sCatSFDownloadMsg.Length )
			{
				if( sQuery.Substring( 0, m_sCatSFDownloadMsg.Length ) == m_sCatSFDownloadMsg )
				{
					bRetVal = true;
				}
			}

			if( bRetVal == false )
			{
				if( sQuery.Length >= m_sAutSFDownloadMsg.Length )
				{
					if( sQuery.Substring( 0, m_sAutSFDownloadMsg.Length ) == m_sAutSFDownloadMsg )
					{
						bRetVal = true;
					}
				}
			}

			// Always runs; it can only set bRetVal to true, so its result matches the chained
			// checks above.
			if( sQuery.Length >= m_sHPBSFDownloadMsg.Length )
			{
				if( sQuery.Substring( 0, m_sHPBSFDownloadMsg.Length ) == m_sHPBSFDownloadMsg )
				{
					bRetVal = true;
				}
			}

			return bRetVal;
		}
		
		/// <summary>
		/// Construct a string for display from the SF Query command that goes to the server.
		/// 
		/// NOTE: SF Query array has 16 indexes, and map to the server reserved browse command
		///       elements.  The index into the query array correspond to the following server reserved commands:
		///   
		/// 
		///    0		Library symbol / InstCode / IND - Show numbers
		///    1		reserved
		///    2		reserved
		///    3		reserved
		///    4		reserved
		///    5		reserved
		///    6		OwnMyStatus
		///    7		reserved
		///    8		reserved
		///    9		reserved
		///    10	reserved
		///    11	reserved
		///    12	reserved
		///    13	reserved
		///    14	OwnWorkReviewStatus
		///    15	reserved
		/// </summary>
		/// <param name="saQueryList"></param>
		/// <returns></returns>
		private string BuildSFQueryStringForDisplay(string[,] saQueryList)
		{
			StringBuilder displayString = new StringBuilder();

			switch ( m_localDB.m_LocalFile.FileType )
			{
				case LocalFileBase.Type.Bib:
					displayString.Append(m_sCatSFDownloadMsg);
					break;

				case LocalFileBase.Type.Auth:
					displayString.Append(m_sAutSFDownloadMsg);
					break;

				case LocalFileBase.Type.BibZENDATRA:
					displayString.Append(m_sHPBSFDownloadMsg);
					break;
			}

			if (displayString.Length > 0)
			{
				// The array is [n,3], so Length/3 gives the row count; for example 3 rows make
				// Length 9, giving 3.
				int numQueryElements = saQueryList.Length/3;
				string sIndex = "";
				string sValue = "";
				string sOper  = "";

				for (int ii = 0; ii < numQueryElements; ii++)
				{
					sIndex = saQueryList[ii,0];
					sValue = saQueryList[ii,1];
					sOper  = saQueryList[ii,2];

					if ( sIndex != "sm" ) // exclude the dummy parameter from display
					{
						// The first element of each row is written without a leading operator only
						// when its operator is null. Rows with AND/NOT show it before the index,
						// so the text reads "<msg> AND <index>:<value>".
						if ( sOper != null)
						{
							displayString.Append(" ");
							displayString.Append(sOper);
							displayString.Append(" ");
						}
						displayString.Append(sIndex);
						displayString.Append(":");
						displayString.Append(sValue);
					}
				}

			}

			return displayString.ToString();
		}

		/// <summary>
		/// Create the query string for doing SF download of incoming records.
		/// 
		/// SF Query array has 16 indexes, and map to the server's reserved browse key.  
		/// The server will hijack and parse these keys to take appropriate 
		/// predefined actions, and ignore the passed in String value for the
		/// corresponding key.
		///   
		/// 
		///	saQueryList[0]	Library symbol / InstCode / IND - Show numbers
		///	saQueryList[1]	reserved
		///	saQueryList[2]	reserved
		///	saQueryList[3]	reserved
		///	saQueryList[4]	reserved
		///	saQueryList[5]	reserved
		///	saQueryList[6]	OwnMyStatus
		///	saQueryList[7]	reserved
		///	saQueryList[8]	reserved
		///	saQueryList[9]	reserved
		///	saQueryList[10]	reserved
		///	saQueryList[11]	reserved
		///	saQueryList[12]	reserved
		///	saQueryList[13]	reserved
		///	saQueryList[14]	OwnWorkReviewStatus
		///	saQueryList[15]	reserved
		/// 
		/// Currently, the reserved parameters supported by the server is:
		/// 
		///		SASD	Status of incoming record					(Bib only)
		///		SASK	My Status List								(My Library list only)
		///		INST	Library symbol / InstCode					(All cases)
		///		OwnMyStatus	= MySideDbIfo::Pool					(Mylibrary only)
		///		OwnWorkReviewStatus	= MySideDbInfo::xxSO_REVIEW	(Bib only)
		/// </summary>
		private string[,] BuildSFQuery()
		{
			string sOperatorAnd = "AND";
			string sOperatorNot = "NOT";

			int n = 0;
			// The array size must match exactly the rows filled below; each condition that adds a
			// row here has a matching fill guarded by queryLen > n.
			int queryLen = 1;  // init to one - library symbol.

			string sInstVal = m_App.m_UserInfo.InstCode;

			// Exactly one of submit/non-submit must be set to add a review-status row; both or
			// neither means no review-status filter.
			if( m_searchInfo.bDownloadSubmit == true && m_searchInfo.bDownloadNonSubmit == false)
			{
				queryLen = queryLen + 1;
			}
			
			if( m_searchInfo.bDownloadSubmit == false && m_searchInfo.bDownloadNonSubmit == true)
			{
				queryLen = queryLen + 1;
			}

			if( m_localDB.m_LocalFile.FileType == LocalFileBase.Type.Bib ||
				m_localDB.m_LocalFile.FileType == LocalFileBase.Type.BibZENDATRA )
			{
				if( m_searchInfo.sMyStatus != null && m_searchInfo.sMyStatus != "" )
				{
					queryLen = queryLen + 1;
				}
			}

			string[,] saQuery = new string[queryLen, 3];
		
			saQuery[n, 0] = CORC3SAVEIndex.@is.ToString();
			saQuery[n, 1] = sInstVal;
			saQuery[n, 2] = sOperatorAnd;
		
			n++;

			if( m_localDB.m_LocalFile.FileType == LocalFileBase.Type.Bib ||
				m_localDB.m_LocalFile.FileType == LocalFileBase.Type.BibZENDATRA ) 
			{
				// This row's operator is null, so BuildSFQueryStringForDisplay shows it with no
				// operator text.
				if( m_searchInfo.sMyStatus != null && m_searchInfo.sMyStatus != "" && queryLen > n )
				{
					saQuery[n, 0] = CORC3SAVEIndex.ms.ToString();
					saQuery[n, 1] = m_searchInfo.sMyStatus;
					saQuery[n, 2] = null;

					n++;
				}
			}

			/* SASD - incoming record review codes - Catalog Submit or non submit only */
			if( m_searchInfo.bDownloadSubmit == true && m_searchInfo.bDownloadNonSubmit == false && queryLen > n )
			{
				saQuery[n, 0] = CORC3SAVEIndex.rs.ToString();
				saQuery[n, 1] = generalReviewStatus.Submitted.ToString();
				saQuery[n, 2] = sOperatorAnd;
				n++;
			}
			if( m_searchInfo.bDownloadSubmit == false && m_searchInfo.bDownloadNonSubmit == true && queryLen > n )
			{
				/* Examples: "SASD = NONE or SASD != SO_NEW" - what we want for non-submit */
				saQuery[n, 0] = CORC3SAVEIndex.rs.ToString();
				saQuery[n, 1] = generalReviewStatus.Submitted.ToString();
				// NOT with the new-review value selects records that are not new submissions.
				saQuery[n, 2] = sOperatorNot;
				n++;
			}

			return saQuery;
		}

		/// <summary>
		/// Process the list.  This is for > 1 for non-BrowseNext/BrowsePrevious,
		/// and always for BrowseNext/BrowsePrevious, since 1 hit may be returned.
		/// </summary>
		/// <param name="lTotalHits">number of hits to browse through</param>
		/// <param name="hitList">the list to browse through</param>
		/// <param name="sSearchKey">the search key that got a hit of 2 or more</param>
		/// <param name="bDeleteOnlineRecord">flag to indicate whether to delete the incoming supplied WorldCat records from server</param>
		/// <returns></returns>
		private bool ProcessList( long lTotalHits, HitList hitList, string sSearchKey, bool bDeleteOnlineRecord )
		{
			Utility.StartLogEvent( "Process Batch - DoSearches; ProcessList()" );

			bool bRetVal = true;  // Return value for this method

			if( hitList.Type == HitList.ListType.onlineBibOlucGroup || hitList.Type == HitList.ListType.onlineBibZENDATRAGroupList )
			{
				// Check the records in this list 
				HitList newList = null;
				long lNumRecs = 0;
				CatRecord catRec = null;

				int nFirstHitNo = 1;
				// nLastHitNo stays fixed while nFirstHitNo moves up by one with each item fetched.
				int nLastHitNo  = hitList.Count;

				int nCurKnownIndex = 1;
				// Indexes are 1-based. The loop stops on the first failure because bRetVal is in
				// the condition, so later entries are not tried.
				while( nCurKnownIndex <= hitList.Data.Count && bRetVal && !m_batchMain.AbortBatch )
				{
					lNumRecs = m_App.m_HostSession.GetItem( hitList, nCurKnownIndex, nFirstHitNo, nLastHitNo, false, false, out catRec, ref newList );
				
					if( lNumRecs > 1 && newList != null )
					{
						bRetVal = ProcessSingleHitList( lNumRecs, newList, sSearchKey, bDeleteOnlineRecord );

					}
					else if( lNumRecs == 1 && catRec != null )
					{
						m_BatchStatus.EnableLabels( true );
						m_BatchStatus.UpdateXofX( 1, lNumRecs );
						bRetVal = ProcessSingleRecord( lTotalHits, catRec, sSearchKey, bDeleteOnlineRecord, false );
					}
					else
					{
						m_BatchStatus.EnableLabels( false );
						ReportError( lTotalHits, sSearchKey, null );
						// A failed fetch ends this list, and ProcessList returns false for the
						// key.
						bRetVal = false;
					}
					nCurKnownIndex++;
					nFirstHitNo++;
				}
			}
			else if( hitList.Type == HitList.ListType.onlineBibOlucBrief ||
				hitList.Type == HitList.ListType.onlineBibOlucGLIMIRBrief ||
				hitList.Type == HitList.ListType.onlineBibZENDATRABriefList ||
				hitList.Type == HitList.ListType.onlineBibMCSTrunc ||
				hitList.Type == HitList.ListType.onlineAuthBrief ||
				hitList.Type == HitList.ListType.onlineFENNEBEXBrief ||
				hitList.Type == HitList.ListType.onlineBibZENDATRAScanList ||
				hitList.Type == HitList.ListType.onlineBibZENDATRASaveList 
				)
			{
				// List types not named here, and not initial lists, are not processed and return
				// true.
				bRetVal = ProcessSingleHitList( lTotalHits, hitList, sSearchKey, bDeleteOnlineRecord );
			}

			Utility.StopLogEvent( "Process Batch - DoSearches; ProcessList()", "" );

			return bRetVal;
		}

		/// <summary>
		/// Process each record in the list.  This is for all types of lists except for the MULTI
		/// type, but this will apply for lists of size greater than 1, including initial and 
		/// browseNext/browsePrevious.
		/// The list may contain any number of entries.
		/// </summary>
		/// <param name="lTotalHits">number of hits to browse through</param>
		/// <param name="hitList">the list to browse through</param>
		/// <param name="sSearchKey">the search key that got a hit of 2 or more</param>
		/// <param name="bDeleteOnlineRecord">flag to indicate whether to delete the incoming supplied WorldCat records from server</param> 
		/// <returns></returns>
		private bool ProcessSingleHitList( long lTotalHits, HitList hitList, string sSearchKey, bool bDeleteOnlineRecord )
		{
			if( hitList == null )
			{
				return false;
			}

			bool bRetVal = true;
			long lCount  = hitList.Data.Count;
			bool bFromSaveFile = false;

			// Determine if the list contains hits that came from the Save File (MDBBATCH.BAT)
			if( hitList.Type == HitList.ListType.onlineBibZENDATRABriefList  ||
				hitList.Type == HitList.ListType.onlineBibZENDATRASaveList ||
				hitList.Type == HitList.ListType.onlineBibZENDATRAScanList )
			{
				bFromSaveFile = true;
			}

			HitList newList = null;
			CatRecord catRec = null;

			// This keeps counting across browsed pages, and GetItem receives it as the start hit
			// number.
			int nCurHitListEntry = 1;  // the current hit number, within the hit
			int nOffsetHitNo     = 0;  // the offset of the hitlist we are on, in the returned search list 

			bool bEndProcessingHitList = false;  // True when we have processed all hits in the returned initial search list.
			
			// Loop through all of them, looping new sets of data if we have 
			// used up the data in the initial hit list.
			while( bEndProcessingHitList == false )
			{
				for(int i=1; i <= hitList.Data.Count && !m_batchMain.AbortBatch; i++)
				{			
					// i plus the offset gives the entry's position in the whole list; the offset
					// grows by one page each time BrowseNext succeeds.
					long lRetVal = m_App.m_HostSession.GetItem( hitList, i + nOffsetHitNo, nCurHitListEntry, hitList.Count, false, false, out catRec, ref newList );

					m_BatchStatus.EnableLabels( true );
					// Check the record / recordlist count
					if( lRetVal == 1 && catRec != null )
					{
						m_BatchStatus.UpdateXofX( i, hitList.Data.Count );
						// Unlike ProcessList, a failed record does not stop this page; bRetVal
						// keeps only the latest result.
						bRetVal = ProcessSingleRecord( lTotalHits, catRec, sSearchKey, bDeleteOnlineRecord, bFromSaveFile );
					}
					else
					{
						/* Report errors - no hits */
						ReportError( lTotalHits, sSearchKey, null );
						bRetVal = false;
					}

					nCurHitListEntry++;	
				}
			
				// See if we can browse for more records.
				if( lCount < lTotalHits )
				{
					HitList browsedList = null;
					// browse next
					bRetVal = m_App.m_HostSession.BrowseNext( hitList, false, false, false, ref browsedList );
					if( bRetVal == true )
					{
						// Save in lCount the total number of hit list entries we've got so far, then make
						// browsedList the current hit list
						lCount += browsedList.Count;
					
						// We do not have to offset again on MULTI types - the current MULTI hit list is the hostSession copy of the hit list.
						// The UI LastHitList SET WRAPPER does the merge with the offsetting.
						if( hitList.DatabaseType != DataLib.Db.Type.onlineCorc)
						{
							nOffsetHitNo += hitList.Count;
						}

						// Now use the current browsedList as hitList for next iteration.
						// Note that we still need the original copy at the top of this
						// method call in case we return to underlying MULTI hitlist.
						// However that original copy has been copied onto the HostSession side.
						hitList = browsedList;
					}
					else
					{
						// BrowseNext returned false
						bEndProcessingHitList = true;
					}
				}
				else
				{
					// lCount >= lTotalHits 
					bEndProcessingHitList = true;
				}
			}
			// End - While we still have more results to get from browse next
			return bRetVal;
		}

		/// <summary>
		/// Processes a single catRecord (this would be either a brief or a full bib or authority be record).
		/// </summary>
		/// <param name="lTotalHits">number of hits to browse through</param>
		/// <param name="catRecord"></param>
		/// <param name="sSearchKey"></param>
		/// <param name="bDeleteOnlineRecord">delete this record from server after it is fetched</param>
		/// <param name="bFromSaveFile"></param>
		/// <returns></returns>
		private bool ProcessSingleRecord( long lTotalHits, CatRecord catRecord, string sSearchKey, bool bDeleteOnlineRecord, bool bFromSaveFile )
		{

			Utility.StartLogEvent("Process Batch - DoSearches; ProcessSingleHitList(); ProcessSingleRecord");

			bool bRetVal = true;
			
			CatRecord displayCatRecord = null;
			int nNumRecsSaved = -1;

			int orginalSaveNumber = -1;
			// If from save file, set SaveNum to 0 because it is a new record to be added to the local file
			if( bFromSaveFile )
			{
				// The save number is kept so it can be restored after the save; the
				// delete-from-save-file step needs it.
				orginalSaveNumber = catRecord.SavefileNumber;
				catRecord.SavefileNumber = 0;
			}

			if ( catRecord.IsBibRecord() )
			{
				// Only a non-empty status is applied; an empty status leaves the record's own
				// status as it was.
				if ( m_bApplyBibMyStatus && m_sBibMyStatus != "" )
				{
					catRecord.MyStatus = m_sBibMyStatus;
				}
				if ( m_bApplyBibCD && m_bibCDRec != null)
				{
					// Message display is turned off only while constant data is applied, so no
					// dialog blocks the batch, and the earlier setting is then restored. If
					// ApplyBibCD throws, the setting is not restored.
					bool bActualDisplayBoolValue = Client.app.m_RecordManager.DisplayMessages;
					Client.app.m_RecordManager.DisplayMessages = false;
					Client.app.m_RecordManager.ApplyBibCD( ((BibRecord)catRecord), m_bibCDRec, m_ApplyBibCDRule ); 
					Client.app.m_RecordManager.DisplayMessages = bActualDisplayBoolValue;
				}
			}
			else if (catRecord.IsAuthRecord())
			{
				if ( m_bApplyAuthMyStatus && m_sAuthMyStatus != "" )
				{
					catRecord.MyStatus = m_sAuthMyStatus;
				}
				if ( m_bApplyAuthCD && m_authCDRec != null)
				{
					bool bActualDisplayBoolValue = Client.app.m_RecordManager.DisplayMessages;
					Client.app.m_RecordManager.DisplayMessages = false;
					Client.app.m_RecordManager.ApplyAuthCD( ((AuthRecord)catRecord), m_authCDRec, m_ApplyAuthCDRule );
					Client.app.m_RecordManager.DisplayMessages = bActualDisplayBoolValue;
				}
			}
			// The saved copy comes back in displayCatRecord, and the report uses that copy, not
			// the incoming record.
			Db.Status nStatus = m_localDB.SaveRecord( catRecord, out displayCatRecord, out nNumRecsSaved );
			//restore savefilenumber, otherwise deletefromSF will fail.
			if (orginalSaveNumber > -1)
			{
				catRecord.SavefileNumber = orginalSaveNumber;
			}
			if( nStatus == Db.Status.SUCCESS )
			{
				/* Put into the report file. */
				ReportSingleSave( nStatus, sSearchKey, displayCatRecord, nNumRecsSaved, lTotalHits );

				/* Delete this SF record from server now. */
				if ( bDeleteOnlineRecord )
				{
					// Runs only after a successful local save, so a record that failed to save
					// stays on the server.
					m_App.m_HostSession.Delete(catRecord, false);
				}

			}
			else
			{
				bRetVal = false;
				StringCollection errList = new StringCollection();
				if ( catRecord.IsSavefileRecord() )
				{
					string sErrMessage = AppDesktop.m_MessageResourceMgr.GetString( "BatchSaveError2", AppDesktop.m_ci ) + catRecord.SavefileNumber.ToString();
					errList.Add(sErrMessage.ToString());
				}
				else
				{
					string sErrMessage = AppDesktop.m_MessageResourceMgr.GetString( "BatchSaveError", AppDesktop.m_ci ) + catRecord.GetControlNumber();
					errList.Add(sErrMessage.ToString());
				}
				// 1 is passed as the total hits for save failures, whatever the search returned.
				ReportError( 1, sSearchKey, errList ); 
			}

			Utility.StopLogEvent("Process Batch - DoSearches; ProcessSingleHitList(); ProcessSingleRecord", "");

			return bRetVal;
		}


		private void ReportSingleSave( Db.Status dbStatus, string sSearchKey, CatRecord localRec, int nSaveNum, long lTotalHits )
		{
			Db.BatchSearchReportInfo rInfo = new Db.BatchSearchReportInfo();
			rInfo.Result     = Db.BatchSearchResult.SUCCESS;
			rInfo.sSearchKey = sSearchKey;
			rInfo.nSavefileNum = nSaveNum;
			// -1 from GetVELTARIXNumber is shown as "NEW" in the report.
			rInfo.sControlNum = localRec.GetVELTARIXNumber().ToString();
			if (rInfo.sControlNum == "-1")
			{
				rInfo.sControlNum = "NEW";
			}

			if( m_localDB.m_LocalFile.FileType == LocalFileBase.Type.Bib || m_localDB.m_LocalFile.FileType == LocalFileBase.Type.BibZENDATRA || m_localDB.m_LocalFile.FileType == LocalFileBase.Type.BibMCS )
			{
				rInfo.sTitle = localRec.GetRecordTitleWithDiacritics();
			}
			else if (m_localDB.m_LocalFile.FileType == LocalFileBase.Type.Auth)
			{
				rInfo.sTitle = localRec.GetSubstringOf1XX(m_n1xxCharsToDisplay);
			}

			// The cast assumes the hit count fits in an int.
			rInfo.nTotalRecords = (int)lTotalHits;
			rInfo.sError = null;

			m_localDB.m_LocalFile.SaveBatchSearchReportInfo(rInfo);
		}

		/// <summary>
		/// Writes a too-many-hits entry for the search key into the batch report and,
		/// if the options say so, retains the search key.
		/// </summary>
		/// <param name="lTotalHits"></param>
		/// <param name="sSearchKey"></param>
		private void ReportTooManyHits( long lTotalHits, string sSearchKey )
		{
			Db.BatchSearchReportInfo rInfo = new Db.BatchSearchReportInfo();
			rInfo.Result     = Db.BatchSearchResult.TOOMANYMATCHES;
			rInfo.sSearchKey = sSearchKey;
			rInfo.nSavefileNum = 0;
			rInfo.sControlNum = null;
			rInfo.sTitle = null;
			rInfo.nTotalRecords = (int)lTotalHits;
			rInfo.sError = null;

			m_localDB.m_LocalFile.SaveBatchSearchReportInfo(rInfo);

			// If we didn't already specify that we don't want to retain the search scenarios with too many hits,
			// then we DO want to retain this search.
			if ( m_App.m_Options.BatchRetainTooMany && !QueryIsDownloadSF( sSearchKey ) )
			{
				m_RetainedKeys.scSearchKeys.Add( sSearchKey );
			}
		}

		/// <summary>
		/// Writes an error entry for the search key into the batch report and,
		/// if the options say so, retains the search key.
		/// </summary>
		/// <param name="lTotalHits"></param>
		/// <param name="sSearchKey"></param>
		/// <param name="scErrList"></param>
		private void ReportError( long lTotalHits, string sSearchKey, StringCollection scErrList)
		{
			Db.BatchSearchReportInfo rInfo = new Db.BatchSearchReportInfo();
			rInfo.Result     = Db.BatchSearchResult.ERROR;
			rInfo.sSearchKey = sSearchKey;
			rInfo.nSavefileNum = 0;
			rInfo.sControlNum = null;
			rInfo.sTitle = null;
			rInfo.nTotalRecords = (int)lTotalHits;
			rInfo.sError = null;
			if (scErrList != null)
			{
				// combine all the error strings into one
				StringBuilder sbTotalErrist = new System.Text.StringBuilder();
				string sErrorString = "";
				for(int i = 0; i < scErrList.Count; i++)
				{
					sErrorString = scErrList[i];
					sbTotalErrist.Append(sErrorString);
					// Two spaces go between the messages but not after the last one; an empty list
					// gives an empty string, not null.
					if(i < scErrList.Count-1)
					{
						sbTotalErrist.Append("  "); // space before next error text
					}
				}
				rInfo.sError = sbTotalErrist.ToString();
			}

			m_localDB.m_LocalFile.SaveBatchSearchReportInfo(rInfo);

			if ( m_App.m_Options.BatchRetainError && !QueryIsDownloadSF( sSearchKey ) )
			{
				m_RetainedKeys.scSearchKeys.Add( sSearchKey );
			}
		}

	}
}
