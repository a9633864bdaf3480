using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows.Forms;

using DataLib;
using ConnexionUISchema;
using CatRecordLib;
using MacroEventLib;
using UtilityLib;
using ListLib;

namespace Connex
{
	/// <summary>
	/// Implements the user interface for local file database access.
	/// </summary>
	class LocalDBUI
	{
		private AppDesktop m_App = null;
		public LocalDBBib m_LocalDBBib;
		public LocalDBAuth m_LocalDBAuth;
		public LocalDBBibCD m_LocalDBBibCD;
		public LocalDBAuthCD m_LocalDBAuthCD;
		/// <summary>
		/// Created only when MSCatMenuEnable is set in the constructor, so it is null otherwise;
		/// callers must check the option or test for null before using it.
		/// </summary>
		public LocalDBBibMCS m_LocalDBBibMCS = null;
		/// <summary>
		/// Created only when ZENDATRAMenuEnable is set in the constructor, so it is null otherwise;
		/// callers test it for null rather than re-reading the option.
		/// </summary>
		public LocalDBBibZENDATRA m_LocalDBBibZENDATRA = null;

		/// <summary>
		/// Builds one LocalDB per record type for the application. The Bib, Auth, BibCD and AuthCD
		/// instances always exist after this runs; the MCS and ZENDATRA instances depend on the option
		/// flags read here.
		/// </summary>
		public LocalDBUI(AppDesktop app)
		{
			m_App = app;
			m_LocalDBBib = new LocalDBBib(m_App);
			m_LocalDBAuth = new LocalDBAuth(m_App);
			m_LocalDBBibCD = new LocalDBBibCD(m_App);
			m_LocalDBAuthCD = new LocalDBAuthCD(m_App);

			if (m_App.m_Options.MSCatMenuEnable)
			{
				m_LocalDBBibMCS = new LocalDBBibMCS(m_App);
			}

			if (m_App.m_Options.ZENDATRAMenuEnable)
			{
				m_LocalDBBibZENDATRA = new LocalDBBibZENDATRA(m_App);
			}
		}


		/// <summary>
		/// Close all local file connections.
		/// </summary>
		public void CloseAllLocalDbs()
		{
			// Lists and records are closed before the file on each database, so nothing shown is
			// left pointing at a closed file.
			m_LocalDBBib.CloseListsAndRecords(true);
			m_LocalDBBib.m_LocalFile.Close();

			m_LocalDBAuth.CloseListsAndRecords(true);
			m_LocalDBAuth.m_LocalFile.Close();

			m_LocalDBBibCD.CloseListsAndRecords(true);
			m_LocalDBBibCD.m_LocalFile.Close();

			m_LocalDBAuthCD.CloseListsAndRecords(true);
			m_LocalDBAuthCD.m_LocalFile.Close();

			// MCS and ZENDATRA are guarded by a null test, because those instances may never have
			// been created.
			if (m_LocalDBBibMCS != null)
			{
				m_LocalDBBibMCS.CloseListsAndRecords(true);
				m_LocalDBBibMCS.m_LocalFile.Close();
			}

			if (m_LocalDBBibZENDATRA != null)
			{
				m_LocalDBBibZENDATRA.CloseListsAndRecords(true);
				m_LocalDBBibZENDATRA.m_LocalFile.Close();
			}

			return;
		}

		/// <summary>
		/// Close lists and windows for local File databases.
		/// </summary>
		/// <param name="bBib">If true close Local File Bib lists and records</param>
		/// <param name="bBibMCS">If true close local CSM Bib recs and lists</param>
		/// <param name="bAuth">If true close Local File Auth lists and records</param>
		/// <param name="bBibCD">If true close Local File Bib CD lists and records</param>
		/// <param name="bAuthCD">If true close Local File Auth CD lists and records</param>
		/// <param name="bCloseBibZENDATRA">If true close local ZENDATRA Bib recs and lists</param>
		/// <param name="bCloseRecords">If true close records as well as lists</param>
		public void CloseListsAndWindows(bool bBib, bool bBibMCS, bool bAuth, bool bBibCD, bool bAuthCD, bool bCloseBibZENDATRA, bool bCloseRecords)
		{
			// Each flag selects one database. MCS and ZENDATRA are also gated by a null test, because
			// those instances may never have been created.
			if (bBib)
			{
				m_LocalDBBib.CloseListsAndRecords(bCloseRecords);
			}

			if (bBibMCS && m_LocalDBBibMCS != null)
			{
				m_LocalDBBibMCS.CloseListsAndRecords(bCloseRecords);
			}

			if (bAuth)
			{
				m_LocalDBAuth.CloseListsAndRecords(bCloseRecords);
			}

			if (bBibCD)
			{
				m_LocalDBBibCD.CloseListsAndRecords(bCloseRecords);
			}

			if (bAuthCD)
			{
				m_LocalDBAuthCD.CloseListsAndRecords(bCloseRecords);
			}

			if (bCloseBibZENDATRA && m_LocalDBBibZENDATRA != null)
			{
				m_LocalDBBibZENDATRA.CloseListsAndRecords(bCloseRecords);
			}

			return;
		}


		/// <summary>
		/// Maps a record's Type to the LocalDB for that type. Returns null for a null record, for a
		/// type that is not listed, and for MCS or ZENDATRA when that instance was not created. Every
		/// caller treats null as nothing to do.
		/// </summary>
		internal LocalDB GetDeafultDb(CatRecord rec)
		{
			LocalDB db = null;

			if (rec != null)
			{
				switch (rec.Type)
				{
					case LocalFileBase.Type.Bib:
						db = m_LocalDBBib;
						break;

					case LocalFileBase.Type.Auth:
						db = m_LocalDBAuth;
						break;

					case LocalFileBase.Type.BibCD:
						db = m_LocalDBBibCD;
						break;

					case LocalFileBase.Type.AuthCD:
						db = m_LocalDBAuthCD;
						break;

					case LocalFileBase.Type.BibMCS:
						db = m_LocalDBBibMCS;
						break;

					case LocalFileBase.Type.BibZENDATRA:
						db = m_LocalDBBibZENDATRA;
						break;
				}
			}

			return db;
		}


		/// <summary>
		/// Save a record into the appropriate local file.
		/// </summary>
		/// <param name="rec">The record to save.</param>
		/// <param name="bDisplayMessages">If true display error messages.</param>
		/// <returns>The LocalFile Id of the saved record.</returns>
		internal int SaveRecord(CatRecord rec, bool bDisplayMessages)
		{
			bool bFileFull = false;

			return SaveRecord(rec, bDisplayMessages, out bFileFull);
		}


		/// <summary>
		/// Save a record into the appropriate local file and return whether the save failed
		/// because the file was full.
		/// </summary>
		/// <param name="rec">The record to save.</param>
		/// <param name="bDisplayMessages">If true display error messages.</param>
		/// <param name="bFileFull">Output parameter that is true if save failed because file was full.</param>
		/// <returns>The LocalFile Id of the saved record.</returns>
		internal int SaveRecord(CatRecord rec, bool bDisplayMessages, out bool bFileFull)
		{
			Db.Status status = Db.Status.UNDEFINED;
			int nIdOut = -1;
			CatRecord recOut = null;

			LocalDB db = GetDeafultDb(rec);
			bFileFull = false;

			// When any precondition fails, no save happens: the method returns -1 and bFileFull
			// stays false.
			if (m_App != null && m_App.m_RecordManager != null && rec != null && db != null)
			{
				status = db.SaveRecord(rec, out recOut, out nIdOut);

				if (status == Db.Status.SUCCESS)
				{
					// Only a record that has no savefile number yet takes the new id and the
					// current default path. A record that already has a number keeps its id and
					// path after a re-save.
					if (nIdOut > 0 && rec.SavefileNumber <= 0)
					{
						rec.SavefileNumber = nIdOut;
						rec.LocalFilePath = db.CurrentDefault;
					}

					// The saved copy takes over the edit session id of the record it replaces
					// before the record manager swaps the two, so the editing session carries on
					// with the new object.
					recOut.EditSessionId = rec.EditSessionId;
					m_App.m_RecordManager.ReplaceRecord(rec, recOut);
				}
				else
				{
					if (bDisplayMessages)
					{
						DisplayError(status);
					}
				}

				// Set whether or not messages are shown, so a caller that suppresses messages can
				// still react to a full file.
				if (status == Db.Status.MAXRECORDS)
				{
					bFileFull = true;
				}
			}

			return nIdOut;
		}


		/// <summary>
		/// Save a record into the appropriate local file and return any error message.
		/// </summary>
		/// <param name="rec">The record to save.</param>
		/// <param name="sMsg">OutPut parameter - any error message</param>
		/// <returns>The LocalFile Id of the saved record.</returns>
		internal int SaveRecord(LocalDB db, CatRecord rec, out string sMsg)
		{
			Db.Status status = Db.Status.UNDEFINED;
			int nIdOut = -1;
			CatRecord recOut = null;
			// Left empty on success and when the preconditions fail, so an empty message does not
			// prove a save took place.
			sMsg = "";

			if (m_App != null && m_App.m_RecordManager != null && rec != null && db != null)
			{
				status = db.SaveRecord(rec, out recOut, out nIdOut);

				if (status == Db.Status.SUCCESS)
				{
					m_App.m_RecordManager.ReplaceRecord(rec, recOut);
				}
				else
				{
					sMsg = GetLFErrorString(status);
				}
			}

			return nIdOut;
		}


		/// <summary>
		/// Delete a record from the appropriate local file under certain conditions.
		/// </summary>
		/// <param name="rec">The record to delete.</param>
		/// <param name="bDisplayMessages">If true display error messages.</param>
		/// <returns>True if successful.</returns>
		internal bool DeleteRecord(CatRecord rec, bool bDisplayMessages)
		{
			bool bRetVal = false;
			Db.Status status = Db.Status.UNDEFINED;

			LocalDB db = GetDeafultDb(rec);

			if (m_App != null && rec != null && db != null)
			{
				status = db.DeleteRecord(rec);

				if (status == Db.Status.SUCCESS)
				{
					// Free the Record 
					bRetVal = true;
				}
				else
				{
					// Record-not-found is always shown to the operator, even when bDisplayMessages
					// is false.
					if (bDisplayMessages || status == Db.Status.NOTFOUND)
					{
						DisplayError(status);
					}
				}
			}

			return bRetVal;
		}


		/// <summary>
		/// Get an item from the given hit list and return the given record.
		/// </summary>
		/// <param name="hitList">Hit List</param>
		/// <param name="nIdx">The index (one based)</param>
		/// <param name="catRecordList">Item</param>
		/// <returns>True if successful.</returns>
		internal int GetItem(HitList hitList, int nIdx, bool bDisplayMessages, out CatRecord catRecord)
		{
			int retVal = 0;
			catRecord = null;

			statusCode scRet = GetItemHelper(hitList, nIdx, -1, bDisplayMessages, out catRecord);

			if (scRet == statusCode.SUCCESS && catRecord != null)
			{
				retVal = 1;
			}
			else if (scRet == statusCode.LOCKERROR)
			{
				if (bDisplayMessages)
				{
					// Chooses the message by whether the record manager already holds the record,
					// meaning this operator is the one who has it open.
					if (m_App.m_RecordManager.Find(catRecord) != null)
					{
						System.Windows.Forms.MessageBox.Show(AppDesktop.m_MessageResourceMgr.GetString("LocalRecordInUseByYou",
							AppDesktop.m_ci), m_App.AppName);
					}
					else
					{
						System.Windows.Forms.MessageBox.Show(AppDesktop.m_MessageResourceMgr.GetString("LocalRecordInUse",
							AppDesktop.m_ci), m_App.AppName);
					}
				}

				retVal = 0;
				catRecord = null; //Return null because state unknown
			}

			return retVal;
		}


		/// <summary>
		/// Get an item from the given hit list and return the given record and error message
		/// if one occurs or error record.
		/// </summary>
		/// <param name="hitList">Hit List</param>
		/// <param name="nIdx">The index (one based)</param>
		/// <param name="sMessage">Output parameter containing any error message or empty string.</param>
		/// <param name="catRecord">Output Parameter containing record or null.</param>
		/// <returns></returns>
		internal int GetItem(HitList hitList, int nIdx, out string sMessage, out CatRecord catRecord)
		{
			int retVal = 0;
			sMessage = "";
			catRecord = null;

			statusCode scRet = GetItemHelper(hitList, nIdx, -1, false, out catRecord);

			if (scRet == statusCode.SUCCESS && catRecord != null)
			{
				retVal = 1;
			}
			else if (scRet == statusCode.LOCKERROR)
			{
				if (m_App.m_RecordManager.Find(catRecord) != null)
				{
					sMessage =
						AppDesktop.m_MessageResourceMgr.GetString("LocalRecordInUseByYou",
						AppDesktop.m_ci);
				}
				else
				{
					sMessage =
						AppDesktop.m_MessageResourceMgr.GetString("LocalRecordInUse",
						AppDesktop.m_ci);
				}

				retVal = 0;
				catRecord = null;
			}

			return retVal;
		}


		/// <summary>
		/// Get an item from the given hit list and return the given record but do not display
		/// the record in the cat record window.  Instead add it to the record manager and let the operator
		/// know it was added.  This is for macro commands and searching in ALA3.
		/// </summary>
		/// <param name="hitList">Hit List</param>
		/// <param name="nIdx">The index (one based)</param>
		/// <param name="catRecord">Output parameter.</param>
		/// <returns>True if successful.</returns>
		internal int GetItemHideRecord(HitList hitList, int nIdx, out CatRecord catRecord)
		{
			int retVal = 0;
			catRecord = null;

			statusCode scRet = GetItemHelper(hitList, nIdx, -1, false, out catRecord);

			if (scRet == statusCode.SUCCESS && catRecord != null)
			{
				m_App.m_RecordManager.AddRecord(catRecord, true);
				ValidateRecordDisplayed(catRecord);
				retVal = 1;
			}
			else if (scRet == statusCode.LOCKERROR)
			{
				// For an in-use entry, the record manager's copy is used. retVal stays 0 even when
				// that copy is found and added.
				catRecord = m_App.m_RecordManager.Find(catRecord);

				if (catRecord != null)
				{
					m_App.m_RecordManager.AddRecord(catRecord);
					ValidateRecordDisplayed(catRecord);
				}
				else
				{
					retVal = 0;
				}
			}

			return retVal;
		}


		/// <summary>
		/// Get a local File record from the given hit list, add it to the record manager and validate it is displayed
		/// in the catredit panel.
		/// </summary>
		/// <param name="hitList"></param>
		/// <param name="nIdx"></param>
		/// <param name="bDisplayMessages">If true display error messages.</param>
		/// <returns>True if successful.</returns>
		internal int GetItem(HitList hitList, int nIdx, int nStatusDisplayRecNumber, bool bDisplayMessages)
		{
			int retVal = 0;
			CatRecord catRecord = null;

			statusCode scRet = GetItemHelper(hitList, nIdx, nStatusDisplayRecNumber, bDisplayMessages, out catRecord);

			if (scRet == statusCode.SUCCESS && catRecord != null)
			{
				m_App.m_RecordManager.AddRecord(catRecord);
				ValidateRecordDisplayed(catRecord);
				retVal = 1;
			}
			else if (scRet == statusCode.LOCKERROR)
			{
				// display the record that is being modified
				catRecord = m_App.m_RecordManager.Find(catRecord);

				if (catRecord != null)
				{
					m_App.m_RecordManager.AddRecord(catRecord);
					ValidateRecordDisplayed(catRecord);
				}
				else
				{
					// retVal is already 0 here. The assignment inside the branch does not change
					// the outcome.
					if ( bDisplayMessages )
					{
						System.Windows.Forms.MessageBox.Show(AppDesktop.m_MessageResourceMgr.GetString("LocalRecordInUse", AppDesktop.m_ci),
							m_App.AppName);
						retVal = 0;
					}
				}
			}

			return retVal;
		}


		/// <summary>
		/// Get local file data from list and create CatRecord containing it.
		/// </summary>
		/// <param name="hitList"></param>
		/// <param name="nIdx"></param>
		/// <param name="bDisplayMessages">If true display messages.</param>
		/// <param name="catRecord"></param>
		/// <returns></returns>
		private statusCode GetItemHelper(HitList hitList, int nIdx, int nStatusDisplayRecNumber, bool bDisplayMessages, out CatRecord catRecord)
		{
			statusCode retVal = statusCode.SYSTEMERROR;
			int nLFError = 0;
			object dbRecord = null;
			int nID = 0;
			bool isLocked = false;
			bool bHasEditSessionId = false;
			string sEditSessionId = null;
			string sHitEditSessionId = null;
			string sEditSessionDescription = null;
			bool bRetrying = false;
			DateTime dtLockTimeStamp = DateTime.MinValue;
			StringCollection scComments = new StringCollection();
			catRecord = null;

			if (hitList != null && m_App != null && m_App.m_RecordManager != null)
			{
				bool bBackgroundRetryInProgress = false;

				// The hit list passes itself back through the out parameter, so hitList may refer
				// to a different list object after this call, and the later Type and Count reads
				// use that object.
				retVal = hitList.GetItem(nIdx, out nLFError, out hitList, out dbRecord,
						out nID, out isLocked, out bHasEditSessionId, out sEditSessionId,
						out sEditSessionDescription, out bBackgroundRetryInProgress, out dtLockTimeStamp,
						out sHitEditSessionId, out scComments, out bRetrying);

				if (retVal == statusCode.SUCCESS || retVal == statusCode.LOCKERROR)
				{
					// A record is built only when the item error is exactly 1 and a record object
					// came back. Otherwise catRecord stays null even when the status is OK.
					if (nLFError == 1 && dbRecord != null)
					{
						LocalDB db = null;

						switch (hitList.Type)
						{
							case HitList.ListType.localBib:
								db = m_LocalDBBib;
								break;

							case HitList.ListType.localAuth:
								db = m_LocalDBAuth;
								break;

							case HitList.ListType.localBibConstantData:
								db = m_LocalDBBibCD;
								break;

							case HitList.ListType.localAuthConstantData:
								db = m_LocalDBAuthCD;
								break;

							case HitList.ListType.localBibMCS:
								db = m_LocalDBBibMCS;
								break;

							case HitList.ListType.localBibZENDATRA:
								db = m_LocalDBBibZENDATRA;
								break;
						}

						if (db != null)
						{
							LocalRecord lfRec = (LocalRecord)dbRecord;
							catRecord = db.CreateCatRecord(lfRec);

							if (lfRec != null && catRecord != null)
							{
								catRecord.HitListType = (int)hitList.Type;
								catRecord.HitListIndex = nIdx;

								// -1 means no position was given, so the position is taken from
								// the list manager.
								if (nStatusDisplayRecNumber != -1)
								{
									catRecord.ListIndex = nStatusDisplayRecNumber;
								}
								else
								{
									catRecord.ListIndex = m_App.m_ListManager.GetXofXIndex(nIdx, hitList.Type);
								}

								// Set list total from list manager if possible because
								// hit list total may not have updated yet.
								ListBase theList = m_App.m_ListManager.GetList(hitList.Type);

								if ( theList != null )
								{
									catRecord.ListTotal = theList.RowCount;
								}
								else
								{
									catRecord.ListTotal = hitList.Count;
								}

								catRecord.LocalFilePath = db.CurrentDefault;
							}
						}
					}
				}
				else
				{
					if (bDisplayMessages)
					{
						if (scComments != null && scComments.Count > 0)
						{
							// The first comment string is used as a resource key for the message,
							// not as the message text itself.
							System.Windows.Forms.MessageBox.Show(AppDesktop.m_MessageResourceMgr.GetString(scComments[0],
								AppDesktop.m_ci), m_App.AppName);
						}
						else
						{
							DisplayError(Db.Status.UNDEFINED);
						}
					}
				}
			}

			return retVal;
		}


		/// <summary>
		/// Remove a savefile record lock for the given record.
		/// </summary>
		/// <param name="rec">The record whose lock needs removed.</param>
		/// <returns></returns>
		internal bool UnlockRecord(CatRecord rec)
		{
			bool retVal = false;
			Db.Status status = Db.Status.UNDEFINED;

			LocalDB db = GetDeafultDb(rec);

			if (rec != null && db != null)
			{
				status = db.UnlockRecord(rec.SavefileNumber);

				if (status == Db.Status.SUCCESS)
				{
					retVal = true;
				}
				else
				{
					DisplayError(status);
				}
			}

			return retVal;
		}


		/// <summary>
		/// Unlock a local file record and return any error message.
		/// </summary>
		/// <param name="rec">The record to be unlocked.</param>
		/// <param name="sMsg">OutPut parameter - any error message</param>
		/// <returns>True if successful.</returns>
		internal bool UnlockRecord(LocalDB db, CatRecord rec, out string sMsg)
		{
			bool retVal = false;
			Db.Status status = Db.Status.UNDEFINED;
			sMsg = "";

			if (rec != null && db != null)
			{
				status = db.UnlockRecord(rec.SavefileNumber);

				if (status == Db.Status.SUCCESS)
				{
					retVal = true;
				}
				else
				{
					sMsg = GetLFErrorString(status);
				}
			}

			return retVal;
		}

		/// <summary>
		/// Copy/Move the current saved record to another file.
		/// </summary>
		/// <param name="bCopy">True to copy the record, false to move it.</param>
		/// <param name="sFileTo">Full path to the file the record is to be copied.</param>
		/// <param name="bDisplayMessages">If true display error messages.</param>
		/// <returns>True if successful.</returns>
		internal bool CopyMoveRecords(bool bCopy, string sFileTo, bool bDisplayMessages)
		{
			bool bRetVal = false;

			if (m_App != null && m_App.m_RecordManager != null)
			{
				// -1 means no source type. It stays -1 for an online record in the editor and for
				// hit lists that are not local file lists, and in that case nothing is copied.
				LocalFileBase.Type fileFromType = (LocalFileBase.Type)(-1);
				bool bSomeWereLocked = false;
				int[] indexsToCopy = null;
				HitList hitList = null;

				// Get the record being edited by operator and move only it
				CatRecord rec = m_App.m_RecordManager.GetActiveRecordFromEditor();

				if (rec != null)
				{
					if ( !rec.IsOnline() )
					{
						// Record in editor has no list - ignore its bogus type (it's a new record)
						fileFromType = rec.Type;
					}
				}
				else
				{
					// Move/Copy all the selected rows in the current local file hit list
					if (m_App.m_ListManager != null &&
						m_App.m_ListManager.GetLocalListSelectedIndexs(out indexsToCopy, out hitList) &&
						indexsToCopy != null && hitList != null)
					{
						switch (hitList.Type)
						{
							case HitList.ListType.localBib:
								fileFromType = LocalFileBase.Type.Bib;
								break;
							case HitList.ListType.localAuth:
								fileFromType = LocalFileBase.Type.Auth;
								break;
							case HitList.ListType.localBibConstantData:
								fileFromType = LocalFileBase.Type.BibCD;
								break;
							case HitList.ListType.localAuthConstantData:
								fileFromType = LocalFileBase.Type.AuthCD;
								break;
							case HitList.ListType.localBibMCS:
								fileFromType = LocalFileBase.Type.BibMCS;
								break;
							case HitList.ListType.localBibZENDATRA:
								fileFromType = LocalFileBase.Type.BibZENDATRA;
								break;
							case HitList.ListType.collection:
								break;
							case HitList.ListType.onlineKeyword:
								break;
							default:
								break;
						}
					}
				}

				if (fileFromType != (LocalFileBase.Type)(-1))
				{
					LocalDB db = null;
					LocalDB dbTo = null;

					// Work out which databases we are using
					switch (fileFromType)
					{
						case LocalFileBase.Type.Bib:
							db = m_LocalDBBib;
							// The target is a new, separate instance, so opening the destination
							// file does not disturb the default file the source database has open.
							dbTo = new LocalDBBib(m_App);
							break;

						case LocalFileBase.Type.Auth:
							db = m_LocalDBAuth;
							dbTo = new LocalDBAuth(m_App);
							break;

						case LocalFileBase.Type.BibCD:
							db = m_LocalDBBibCD;
							dbTo = new LocalDBBibCD(m_App);
							break;

						case LocalFileBase.Type.AuthCD:
							db = m_LocalDBAuthCD;
							dbTo = new LocalDBAuthCD(m_App);
							break;

						case LocalFileBase.Type.BibMCS:
							db = m_LocalDBBibMCS;
							dbTo = new LocalDBBibMCS(m_App);
							break;

						case LocalFileBase.Type.BibZENDATRA:
							db = m_LocalDBBibZENDATRA;
							dbTo = new LocalDBBibZENDATRA(m_App);
							break;
					}

					if (db != null && dbTo != null)
					{
						if (bDisplayMessages)
						{
							LFCopyMoveRecordsDlg dlg = new LFCopyMoveRecordsDlg(m_App, bCopy, fileFromType);

							if (dlg.ShowDialog() == DialogResult.OK)
							{
								sFileTo = dlg.FileSelected;
							}
						}

						if (sFileTo != null && sFileTo != "")
						{
							// While a macro is recording, the copy or move is recorded with its
							// destination file before any work is done.
							if (m_App.m_Oml != null && m_App.m_Oml.Recording == 1)
							{
								// RecordManager can get records while recording macro without user knowing.
								// Set a flag to make sure no records are added by record manager.
								m_App.m_RecordManager.MacroRecordingPaused = false;
								MacroCookie macroCookie = null;

								if (bCopy)
								{
									macroCookie = new MacroCookie("CopyRecord", null);
								}
								else
								{
									macroCookie = new MacroCookie("MoveRecord", null);
								}

								macroCookie.AddParameter(sFileTo, MacroCookie.Type.String);
								MacroEventArgs macroArgs = new MacroEventArgs(macroCookie);
								m_App.m_MacroEvent(this, macroArgs);
							}

							// A move into the file the record is already in is refused.
							if ((!bCopy) && sFileTo == db.m_sCurrentDefault)
							{
								if (bDisplayMessages)
								{
									System.Windows.Forms.MessageBox.Show(AppDesktop.m_MessageResourceMgr.
										GetString("RecordsMovingNotAllowed", AppDesktop.m_ci), Client.app.AppName);
								}
							}
							else if (sFileTo == db.m_sCurrentDefault && 
								(fileFromType == LocalFileBase.Type.BibCD || fileFromType == LocalFileBase.Type.AuthCD))
							{
								if ( bDisplayMessages )
								{
									System.Windows.Forms.MessageBox.Show(AppDesktop.m_MessageResourceMgr.
										GetString("RecordsCDCopyNotAllowed", AppDesktop.m_ci), Client.app.AppName);
								}
							}
							else
							{
								Cursor.Current = Cursors.WaitCursor;

								// Open failure skips all work silently: no message is shown and
								// false is returned.
								Db.Status status = dbTo.m_LocalFile.Open(sFileTo, false, false);

								if (status == Db.Status.SUCCESS)
								{
									int nSavedIndex = 0;

									// Save all the selected records from the hit list.
									if (rec != null && hitList == null)
									{
										status = dbTo.CopyRecord(rec, out nSavedIndex);

										if (status == Db.Status.SUCCESS)
										{
											bRetVal = true;

											// The record is deleted from the source only after the
											// copy succeeds. If the delete fails, the copy stays
											// in the destination and bRetVal is already true.
											if (!bCopy)
											{
												// Remove from current file also
												status = db.DeleteRecord(rec);
											}
										}

										if (status == Db.Status.SUCCESS)
										{
											if (!bCopy)
											{
												m_App.m_RecordManager.RemoveRecordNoSavedPrompt(rec);
											}

											if (!bCopy && m_App.m_ListManager != null)
											{
												if (rec.IsConstantDataRecord())
												{
													// Record in CD being edited and being moved - update the CD hit list
													// by deleting the appropriate entries.
													m_App.m_ListManager.DeleteSelectedCDRecord();
												}
												else
												{
													// Record in normal file being edited and being moved - remove it
													// from the file list and clear it from the editor.
													m_App.m_ListManager.DeleteSelectedSaveFile();
												}
											}
										}
										else
										{
											if (bDisplayMessages)
											{
												DisplayError(status);
											}
										}
									}
									else
									{
										bool bReturnStatus = true;

										// Copy a group of records from the Local File hit list
										for (int i = 0; i < indexsToCopy.GetLength(0) && bReturnStatus != false; i++)
										{
											nSavedIndex = 0;

											// Now get record for the index
											int lfError = GetItem(hitList, indexsToCopy[i], bDisplayMessages, out rec);

											// Release the lock on the saved record.
											m_App.m_LocalDbUI.UnlockRecord(rec);

											if (lfError > 0 && rec != null)
											{
												// For locked records inform operator at end.  No harm done.
												// List data is stale.
												if (bCopy && rec.Locked && rec.LongTermLock)
												{
													bSomeWereLocked = true;
												}
												else
												{
													status = dbTo.CopyRecord(rec, out nSavedIndex);

													if (status == Db.Status.SUCCESS)
													{
														bRetVal = true;

														if (!bCopy)
														{
															// Remove from current file also
															status = db.DeleteRecord(rec);
														}
													}

													if (status != Db.Status.SUCCESS)
													{
														if (bDisplayMessages)
														{
															DisplayError(status);

															if (status == Db.Status.MAXRECORDS)
															{
																bReturnStatus = false;
															}
														}
													}
												}
											}
										}

										// status holds only the last record's result, so the hit
										// list rows are removed after a move when the final record
										// succeeded, even if earlier ones failed.
										if ((!bCopy) && status == Db.Status.SUCCESS)
										{
											// Make sure to delete all similar entries from the hit list.
											m_App.m_ListManager.DeleteSelectItems(hitList.Type);
										}
									}

									dbTo.m_LocalFile.Close();
								}

								Cursor.Current = Cursors.Default;
							}
						}
					}
				}

				if (bSomeWereLocked && bDisplayMessages)
				{
					// Display appropriate warning to Operator.
					string sDisplayMsg = AppDesktop.m_MessageResourceMgr.GetString("LocalDBCopyMoveSomeWereLocked",
						AppDesktop.m_ci);

					System.Windows.Forms.MessageBox.Show(m_App, sDisplayMsg, m_App.AppName);
				}
			}

			return bRetVal;
		}


		/// <summary>
		/// Reindex the given Local File.
		/// </summary>
		/// <param name="db">The local database to reindex.</param>
		/// <returns></returns>
		internal Db.Status ReindexFile(LocalDB db)
		{
			Db.Status status = (Db.Status)(-1);

			if (db != null)
			{
				// Do a search to reindex them all
				HitList Hits = null;
				string sMsg = "";
				CatRecord rec = null;

				// Do a new search
				int nNumHits = db.Search(null, null, null, null, false, out Hits);

				if (nNumHits > 0 && Hits != null && Hits.Data != null)
				{
					status = Db.Status.SUCCESS;

					// Stops at the first failed save. Hits are one based, hence ii + 1.
					for (int ii = 0; ii < Hits.Data.Count && status == Db.Status.SUCCESS; ii++)
					{
						GetItem(Hits, ii + 1, out sMsg, out rec);

						if (rec != null)
						{
							CatRecord recTemp = null;
							int nSavedIndex = 0;

							status = db.SaveRecord(rec, out recTemp, out nSavedIndex);
							// Saving leaves the record locked, so the lock is released right away
							// so that it does not stay held after the pass.
							db.UnlockRecord(nSavedIndex);
						}
					}
				}

				if (nNumHits == 0)
				{
					// Did not have to save file from CD file created in ALA 1.x .net
					status = Db.Status.SUCCESS;
				}
			}
			
			return status;
		}


		/// <summary>
		/// Save export data for the given record into the given file.
		/// </summary>
		/// <param name="rec">The record whose export data is to be saved.</param>
		/// <param name="bDisplayMessages">If true display error messages.</param>
		/// <returns>True if save was successful.</returns>
		internal bool SaveExportData(CatRecord rec, bool bDisplayMessages)
		{
			bool bRetVal = false;
			Db.Status status = Db.Status.UNDEFINED;

			LocalDB db = GetDeafultDb(rec);
			if (rec != null && db != null)
			{
				status = db.SaveExportData(rec);

				if (status == Db.Status.SUCCESS)
				{
					bRetVal = true;
				}
				else
				{
					if (bDisplayMessages)
					{
						DisplayError(status);
					}
				}
			}

			return bRetVal;
		}

		/// <summary>
		/// Save Export Data for given record to given LocalDB and return any error message in sMsg.
		/// </summary>
		/// <param name="rec">The record whose data is to be saved.</param>
		/// <returns>True if save was successful.</returns>
		internal bool SaveExportData(LocalDB db, CatRecord rec, out string sMsg)
		{
			bool bRetVal = false;
			sMsg = "";
			Db.Status status = Db.Status.UNDEFINED;

			if (rec != null && db != null)
			{
				status = db.SaveExportData(rec);

				if (status == Db.Status.SUCCESS)
				{
					bRetVal = true;
				}
				else
				{
					sMsg = GetLFErrorString(status);
				}
			}

			return bRetVal;
		}


		/// <summary>
		/// Gets export data from each database in turn and stops at the first failure. MCS rows are
		/// appended to the Bib rows instead of being returned on their own. When m_LocalDBBib is
		/// null, status stays NONE, so the rest are skipped and false is returned.
		/// </summary>
		public bool GetExportData(out string[,] asBibData, out string[,] asAuthData, out string[,] asZENDATRAData, bool bDisplayMessages)
		{
			bool retVal = false;

			Db.Status status = Db.Status.UNDEFINED;
			asBibData = null;
			asAuthData = null;
			asZENDATRAData = null;
			string[,] asMCSData = null;

			if (m_LocalDBBib != null)
			{
				status = m_LocalDBBib.GetExportData(out asBibData);
			}

			if (m_LocalDBAuth != null && status == Db.Status.SUCCESS)
			{
				status = m_LocalDBAuth.GetExportData(out asAuthData);
			}

			if (m_App.m_Options.MSCatMenuEnable)
			{
				if (m_LocalDBBibMCS != null && status == Db.Status.SUCCESS)
				{
					status = m_LocalDBBibMCS.GetExportData(out asMCSData);
				}
			}

			if (m_LocalDBBibZENDATRA != null && status == Db.Status.SUCCESS)
			{
				status = m_LocalDBBibZENDATRA.GetExportData(out asZENDATRAData);
			}

			// MCS rows are merged even when a later step such as ZENDATRA failed.
			if (asMCSData != null)
			{
				AppendExportData(asMCSData, ref asBibData);
			}

			if (status == Db.Status.SUCCESS)
			{
				retVal = true;
			}
			else
			{
				if (bDisplayMessages)
				{
					DisplayError(status);
				}
			}

			return retVal;
		}


		/// <summary>
		/// Appends rows to asExportData. Both arrays are assumed to have exactly 4 columns. For
		/// example, 3 existing rows plus 2 new rows give 5 rows, and the new rows sit at indexes 3
		/// and 4. When asExportData is null, the appended array itself is used without copying.
		/// </summary>
		private void AppendExportData(string[,] asAppendData, ref string[,] asExportData)
		{
			if (asExportData == null)
			{
				asExportData = asAppendData;
				return;
			}

			string[,] tempExportData = new string[asExportData.GetLength(0) + asAppendData.GetLength(0), 4];

			int i = 0;

			// copy existing export data
			for (i = 0; i < asExportData.GetLength(0); i++)
			{
				tempExportData[i, 0] = asExportData[i, 0];
				tempExportData[i, 1] = asExportData[i, 1];
				tempExportData[i, 2] = asExportData[i, 2];
				tempExportData[i, 3] = asExportData[i, 3];
			}

			// copy new export data
			for (int j = 0; j < asAppendData.GetLength(0); j++)
			{
				// i continues from the end of the first loop, so the new rows follow the existing
				// ones.
				tempExportData[i, 0] = asAppendData[j, 0];
				tempExportData[i, 1] = asAppendData[j, 1];
				tempExportData[i, 2] = asAppendData[j, 2];
				tempExportData[i, 3] = asAppendData[j, 3];
				i++;
			}

			asExportData = tempExportData;
			tempExportData = null;
		}


		/// <summary>
		/// Display an error message if appropriate.
		/// </summary>
		/// <param name="status">The status to display.</param>
		internal static void DisplayError(Db.Status status)
		{
			if (status != Db.Status.SUCCESS)
			{
				string sRetVal = GetLFErrorString(status);

				// Display Message Only if there is a message to display
				if (sRetVal != null && sRetVal != "")
				{
					MessageBox.Show(sRetVal, Client.app.AppName);
				}
			}

			return;
		}


		/// <summary>
		/// If the given record is not the active record in the editor unlock it so no one else is blocked.
		/// </summary>
		/// <param name="rec">Local File record.</param>
		internal void ValidateRecordDisplayed(CatRecord rec)
		{
			if (rec != null && m_App.m_RecordManager != null)
			{
				CatRecord recActive = m_App.m_RecordManager.GetActiveRecord();

				if (recActive != rec)
				{
					UnlockRecord(rec);
				}
			}

			return;
		}

		/// <summary>
		/// Get the local file error message for the given status or return a generic message.
		/// </summary>
		/// <param name="status"></param>
		/// <returns>If status is not OK returns corresponding (if one exists) error message.</returns>
		internal static string GetLFErrorString(Db.Status status)
		{
			string sRetVal = "";

			if (status != Db.Status.SUCCESS)
			{
				// Get Message for status
				sRetVal = AppDesktop.m_MessageResourceMgr.GetString(
					status.ToString(), AppDesktop.m_ci);

				if (sRetVal == null)
				{
					// Status not recognized - use undefined error message
					sRetVal = AppDesktop.m_MessageResourceMgr.GetString("UNDEFINED", AppDesktop.m_ci);
				}

				if (sRetVal != null && status != Db.Status.LOCKERROR)
				{
					// Add message about Local File Error Log (except to
					// ERROR_LOCKED as its a normal processing error)
					string sLogFileMessage = AppDesktop.m_MessageResourceMgr.GetString(
						"LocalFileLog", AppDesktop.m_ci);
					sRetVal = sRetVal + " " + sLogFileMessage + " " +
						HostUI.LocalFileErrorLogFile;
				}
			}

			return sRetVal;
		}

		/// <summary>
		/// Set default CD file for given type CD database.
		/// </summary>
		/// <param name="type">The LocalFile.Type of the CD file</param>
		/// <param name="sCDName">The name of the entry to make the current default in the CD file.</param>
		/// <param name="nApplyOption">The option for applying The CD (i.e. initially, always, etc.).
		///	Corresponds to UtilityLib.Utility.ApplyConstantDataFields.</param>
		/// <param name="bDisplayMessages">If true display messages.</param>
		/// <returns></returns>
		internal bool SetDefaultCDInfo(LocalFileBase.Type type, string sCDName, int nApplyOption, bool bDisplayMessages)
		{
			bool retVal = false;
			Db.Status status = Db.Status.UNDEFINED;

			if (m_App != null && m_App.m_UserInfo != null && sCDName != null && sCDName != "")
			{
				switch (type)
				{
					case LocalFileBase.Type.BibCD:
						if (m_LocalDBBibCD != null && m_LocalDBBibCD.m_LocalFile != null)
						{
							status = m_LocalDBBibCD.m_LocalFile.SetDefaultCDInfo(sCDName, nApplyOption);

							if (status == Db.Status.SUCCESS)
							{
								// Because user information is maintained across sessions it must be
								// updated for next session in case local file moved or deleted
								m_App.m_UserInfo.DefaultLocalBibConstantDataName = sCDName;
								m_App.m_UserInfo.ApplyLocalBibConstantDataRule = (Utility.ApplyConstantDataFields)nApplyOption;
							}
						}
						break;

					case LocalFileBase.Type.AuthCD:
						if (m_LocalDBAuthCD != null && m_LocalDBAuthCD.m_LocalFile != null)
						{
							status = m_LocalDBAuthCD.m_LocalFile.SetDefaultCDInfo(sCDName, nApplyOption);

							if (status == Db.Status.SUCCESS)
							{
								// Because user information is maintained across sessions it must be
								// updated for next session in case local file moved or deleted
								m_App.m_UserInfo.DefaultLocalAuthConstantDataName = sCDName;
								m_App.m_UserInfo.ApplyLocalAuthConstantDataRule = (Utility.ApplyConstantDataFields)nApplyOption;
							}
						}
						break;
				}
			}

			if (status == Db.Status.SUCCESS)
			{
				retVal = true;
			}
			else
			{
				if (bDisplayMessages)
				{
					DisplayError(status);
				}
			}

			return retVal;
		}


		/// <summary>
		/// Get default CD record name and apply rule for specified LocalFile.Type CD record type.
		/// </summary>
		/// <param name="type">The LocalFile.Type (Bib CD or Auth CD).</param>
		/// <param name="sName">The CD record name.</param>
		/// <param name="nApplyOption">The option for applying The CD (i.e. initially, always, etc.).
		///	Corresponds to UtilityLib.Utility.ApplyConstantDataFields.</param>
		/// <param name="bDisplayMessages">If true display messages.</param>
		/// <returns></returns>
		internal bool GetDefaultCDInfo(LocalFileBase.Type type, out string sName, out int nApplyOption,
			bool bDisplayMessages)
		{
			bool retVal = false;
			Db.Status status = Db.Status.UNDEFINED;
			sName = null;
			nApplyOption = 0;

			switch (type)
			{
				case LocalFileBase.Type.BibCD:
					if (m_LocalDBBibCD != null && m_LocalDBBibCD.m_LocalFile != null)
					{
						status = m_LocalDBBibCD.m_LocalFile.GetDefaultCDInfo(out sName, out nApplyOption);
					}
					break;

				case LocalFileBase.Type.AuthCD:
					if (m_LocalDBAuthCD != null && m_LocalDBAuthCD.m_LocalFile != null)
					{
						status = m_LocalDBAuthCD.m_LocalFile.GetDefaultCDInfo(out sName, out nApplyOption);
					}
					break;
			}

			if (status == Db.Status.SUCCESS)
			{
				retVal = true;
			}
			else
			{
				if (bDisplayMessages)
				{
					DisplayError(status);
				}
			}

			return retVal;
		}

		/// <summary>
		/// Get default record from given LocalFile.Type CD record type given its name.
		/// </summary>
		/// <param name="type">The LocalFile.Type (Bib CD or Auth CD).</param>
		/// <param name="sName">The CD record name to retrieve or null.</param>
		/// <param name="rec">CatRecord version of the CD Record or null if unsuccessful.</param>
		/// <param name="bDisplayMessages">If true display messages.</param>
		/// <returns></returns>
		internal bool GetCDRecord(LocalFileBase.Type type, string sName, out CatRecord rec, bool bDisplayMessages)
		{
			bool retVal = false;
			Db.Status status = Db.Status.UNDEFINED;
			LocalDB db = null;
			object dbRecord = null;
			rec = null;

			if (sName != null && sName != "")
			{
				// Convert to LocalDB type
				switch (type)
				{
					case LocalFileBase.Type.BibCD:
						if (m_LocalDBBibCD != null)
						{
							db = m_LocalDBBibCD;
						}
						break;

					case LocalFileBase.Type.AuthCD:
						if (m_LocalDBAuthCD != null)
						{
							db = m_LocalDBAuthCD;
						}
						break;
				}

				if (db != null && db.m_LocalFile != null)
				{
					status = db.m_LocalFile.GetCDRecord(sName, out dbRecord);

					if (status == Db.Status.SUCCESS && dbRecord != null)
					{
						LocalRecord lfRec = (LocalRecord)dbRecord;
						rec = db.CreateCatRecord(lfRec);

						// Release lock so can use record
						db.UnlockRecord(lfRec.ID);
					}
				}
			}

			if (status == Db.Status.SUCCESS)
			{
				retVal = true;
			}
			else
			{
				if (bDisplayMessages)
				{
					DisplayError(status);
				}
			}

			return retVal;
		}


		/// <summary>
		/// Get LocalFile.Type based on given file type.
		/// </summary>
		/// <param name="sFile">Local File.</param>
		/// <returns>Corresponding LocalFile.Type.</returns>
		public LocalFileBase.Type GetFileType(string sFile)
		{
			LocalFileBase.Type type = (LocalFileBase.Type)(-1);

			if (sFile != null && sFile != "")
			{
				// Check only the "extension" part of the filename
				string sIdc = "";
				string[] asSplit = sFile.Split('.');

				if (asSplit != null && asSplit.Length >= 3)
				{
					sIdc = asSplit[asSplit.Length - 2];
				}

				switch (sIdc.ToLower())
				{
					case "bib":
						type = LocalFileBase.Type.Bib;
						break;

					case "auth":
						type = LocalFileBase.Type.Auth;
						break;

					case "bibcd":
						type = LocalFileBase.Type.BibCD;
						break;

					case "authcd":
						type = LocalFileBase.Type.AuthCD;
						break;

					case "bibmcs":
						type = LocalFileBase.Type.BibMCS;
						break;

					case "bibhpb":
						type = LocalFileBase.Type.BibZENDATRA;
						break;
				}
			}

			return type;
		}


		/// <summary>
		/// Set the Batch Alt Produce info of the Saved file record associated with 
		/// the given record.
		/// </summary>
		/// <param name="rec">The CatRecord.</param>
		/// <param name="info">The information to store.</param>
		/// <returns></returns>
		internal bool SetBatchAltProduceInfo(CatRecord rec, Db.BatchAltProduce info)
		{
			bool retVal = false;
			Db.Status status = Db.Status.UNDEFINED;

			LocalDB db = GetDeafultDb(rec);

			if (rec != null && db != null)
			{
				// if Record is a new one, save it to get id.
				if (rec.SavefileNumber <= 0)
				{
					// A new record is saved first so it has a savefile number. If that save fails,
					// the info is written against the record's unchanged number.
					SaveRecord(rec, true);
				}

				status = db.m_LocalFile.SetBatchAltProduceInfo(rec.SavefileNumber, info);

				if (status == Db.Status.SUCCESS)
				{
					retVal = true;
				}
				else
				{
					DisplayError(status);
				}
			}

			return retVal;
		}


		/// <summary>
		/// Get the Batch Alt Produce info of the Saved file record associated with 
		/// the given record.
		/// </summary>
		/// <param name="rec"></param>
		/// <param name="info"></param>
		/// <returns></returns>
		internal bool GetBatchAltProduceInfo(CatRecord rec, out Db.BatchAltProduce info)
		{
			bool retVal = false;
			Db.Status status = Db.Status.UNDEFINED;
			info = null;

			LocalDB db = GetDeafultDb(rec);

			if (rec != null && db != null)
			{
				// We don't need to save a new record because there can't be one in the list.
				// The part actually processes saved records.

				status = db.m_LocalFile.GetBatchAltProduceInfo(rec.SavefileNumber, out info);

				if (status == Db.Status.SUCCESS)
				{
					retVal = true;
				}
				else
				{
					DisplayError(status);
				}
			}

			return retVal;
		}

		/// <summary>
		/// Set the Batch Label info of the Saved file record associated with 
		/// the given record.
		/// </summary>
		/// <param name="rec">The CatRecord.</param>
		/// <param name="info">The information to store.</param>
		/// <returns></returns>
		internal bool SetBatchLabelsInfo(CatRecord rec, Db.BatchLabels info)
		{
			bool retVal = false;
			Db.Status status = Db.Status.UNDEFINED;

			LocalDB db = GetDeafultDb(rec);

			if (rec != null && db != null)
			{
				// if Record is a new one, save it to get id.
				if (rec.SavefileNumber <= 0)
				{
					SaveRecord(rec, true);
				}

				status = db.m_LocalFile.SetBatchLabelsInfo(rec.SavefileNumber, info);

				if (status == Db.Status.SUCCESS)
				{
					retVal = true;
				}
				else
				{
					DisplayError(status);
				}
			}

			return retVal;
		}

		/// <summary>
		/// Get the Batch Labels info of the Saved file record associated with 
		/// the given record.
		/// </summary>
		/// <param name="rec"></param>
		/// <param name="info"></param>
		/// <returns></returns>
		internal bool GetBatchLabelsInfo(CatRecord rec, out Db.BatchLabels info)
		{
			bool retVal = false;
			Db.Status status = Db.Status.UNDEFINED;
			info = null;

			LocalDB db = GetDeafultDb(rec);

			if (rec != null && db != null)
			{
				// We don't need to save a new record because there can't be one in the list.
				// The part actually processes saved records.

				status = db.m_LocalFile.GetBatchLabelsInfo(rec.SavefileNumber, out info);

				if (status == Db.Status.SUCCESS)
				{
					retVal = true;
				}
				else
				{
					DisplayError(status);
				}
			}

			return retVal;
		}


		/// <summary>
		/// Completely close and reopen the local file given by sFilePath, then
		/// reindex and recompact it.
		/// </summary>
		/// <param name="sFilePath">File path.</param>
		/// <param name="type">Local File Type</param>
		internal bool CompactRepairFile(string sFilePath, LocalFileBase.Type type)
		{
			bool retVal = false;

			if (m_App == null || m_App.m_RecordManager == null || m_App.m_ListManager == null)
			{
				return retVal;
			}

			Cursor.Current = Cursors.WaitCursor;

			bool bSave = true;

			if (MessageBox.Show(AppDesktop.m_MessageResourceMgr.GetString("PromptToCompact",
				AppDesktop.m_ci), Client.app.AppName, MessageBoxButtons.OKCancel) != DialogResult.OK)
			{
				bSave = false;
			}

			if (bSave)
			{
				// Close out records and open lists
				if (m_App.m_RecordManager.RecordCount > 0 ||
					m_App.m_ListManager.IsListOpen())
				{
					if (MessageBox.Show(AppDesktop.m_MessageResourceMgr.
						GetString("PromptToCloseLocalWindows",
						AppDesktop.m_ci), Client.app.AppName,
						MessageBoxButtons.YesNo) != DialogResult.Yes)
					{
						bSave = false;
					}
				}
			}

			if (bSave)
			{
				LocalDB db = null;
				// Stays true only when the shared instance already had this file, so the file is
				// reopened afterwards. A temporary instance is left closed.
				bool bOpened = true;

				// Use an existing local file instance if paths are the same.
				// If not need to create a temporary main database connection.
				switch (type)
				{
					case LocalFileBase.Type.Bib:
						if (m_LocalDBBib != null)
						{
							db = m_LocalDBBib;
							if (db.CurrentDefault != sFilePath)
							{
								db = new LocalDBBib(m_App);
								db.Initialize(sFilePath);
								bOpened = false;
							}
						}
						break;

					case LocalFileBase.Type.Auth:
						if (m_LocalDBAuth != null)
						{
							db = m_LocalDBAuth;
							if (db.CurrentDefault != sFilePath)
							{
								db = new LocalDBAuth(m_App);
								db.Initialize(sFilePath);
								bOpened = false;
							}
						}
						break;

					case LocalFileBase.Type.BibCD:
						if (m_LocalDBBibCD != null)
						{
							db = m_LocalDBBibCD;
							if (db.CurrentDefault != sFilePath)
							{
								db = new LocalDBBibCD(m_App);
								db.Initialize(sFilePath);
								bOpened = false;
							}
						}
						break;

					case LocalFileBase.Type.AuthCD:
						if (m_LocalDBAuthCD != null)
						{
							db = m_LocalDBAuthCD;
							if (db.CurrentDefault != sFilePath)
							{
								db = new LocalDBAuthCD(m_App);
								db.Initialize(sFilePath);
								bOpened = false;
							}
						}
						break;

					case LocalFileBase.Type.BibMCS:
						if (m_App.m_Options.MSCatMenuEnable && m_LocalDBBibMCS != null)
						{
							db = m_LocalDBBibMCS;
							if (db.CurrentDefault != sFilePath)
							{
								db = new LocalDBBibMCS(m_App);
								db.Initialize(sFilePath);
								bOpened = false;
							}
						}
						break;

					case LocalFileBase.Type.BibZENDATRA:
						if (m_LocalDBBibZENDATRA != null)
						{
							db = m_LocalDBBibZENDATRA;
							if (db.CurrentDefault != sFilePath)
							{
								db = new LocalDBBibZENDATRA(m_App);
								db.Initialize(sFilePath);
								bOpened = false;
							}
						}
						break;
				}

				if (db != null && db.m_LocalFile != null)
				{
					// Close the Lists of Records that might have this record open.
					db.CloseListsAndRecords(true);

					// IF file is locked by someone else return error
					Db.Status status = db.m_LocalFile.Open(sFilePath, false, true);

					if (status == Db.Status.SUCCESS)
					{
						// Repair the lock file
						status = db.m_LocalFile.RepairLock();

						// Reindex the file
						if (status == Db.Status.SUCCESS)
						{
							status = ReindexFile(db);
						}

						// Close the file.
						db.m_LocalFile.Close();

						// Compact only after it is reindexed and closed.
						if (status == Db.Status.SUCCESS)
						{
							// Compact works on the path with the file closed, so it has to come
							// after the Close call.
							status = LocalFileBase.Compact(sFilePath);
						}

						// Open the file again
						if (bOpened)
						{
							// The result of this reopen is ignored and does not affect the return
							// value.
							db.m_LocalFile.Open(sFilePath, false, false);
						}
					}

					if (status == Db.Status.SUCCESS)
					{
						retVal = true;
					}
					else
					{
						DisplayError(status);
					}
				}
			}

			Cursor.Current = Cursors.Default;

			return retVal;
		}


		/// <summary>
		/// Create the given file of the given type.
		/// </summary>
		/// <param name="type">LocalFile type</param>
		/// <param name="sPath">File to create.</param>
		/// <param name="bDisplayMessages">If true display messages.</param>
		/// <returns>True if successful.</returns>
		public bool CreateLocalFile(LocalFileBase.Type type, string sPath, bool bDisplayMessages)
		{
			bool bRetVal = false;

			Db.Status status = LocalFile.Create(type, m_App.AppExePath, sPath);
			if (status == Db.Status.SUCCESS)
			{
				bRetVal = true;
			}
			else
			{
				if (bDisplayMessages)
				{
					DisplayError(status);
				}
			}

			return bRetVal;
		}

		/// <summary>
		/// Save the local file record derived from the given catrecord and all of its statuses.
		/// </summary>
		/// <param name="rec">The CatRecord to save.</param>
		/// <param name="bDisplayMessages">If true messages to operator should be displayed.</param>
		/// <returns>True if successful.</returns>
		internal bool SaveAllStatuses(CatRecord rec, bool bDisplayMessages)
		{
			bool retVal = false;

			// If Record is a new one insert it and get index.
			if (rec.SavefileNumber <= 0)
			{
				SaveRecord(rec, bDisplayMessages);
			}

			// Constant data records not supported by LF so default false
			if (!rec.IsConstantDataRecord())
			{
				if (rec.IsBibRecord())
				{
					switch (rec.DatabaseID)
					{
						case Db.Type.localBib:
						case Db.Type.localBibMCS:
							retVal = SaveBibStatuses(rec, bDisplayMessages);
							break;

						case Db.Type.localBibZENDATRA:
							retVal = SaveBibZENDATRAStatuses(rec, bDisplayMessages);
							break;
					}
				}
				else if (rec.IsAuthRecord())
				{
					retVal = SaveAuthStatuses(rec, bDisplayMessages);
				}
			}

			return retVal;
		}


		/// <summary>
		/// Save the local file record derived from the given catrecord and all its bib statuses.
		/// </summary>
		/// <param name="rec">The CatRecord to save.</param>
		/// <param name="bDisplayMessages">If true messages to operator should be displayed.</param>
		/// <returns>True if successful.</returns>
		internal bool SaveBibStatuses(CatRecord rec, bool bDisplayMessages)
		{
			bool retVal = false;
			Db.Status status = Db.Status.UNDEFINED;

			LocalDB db = GetDeafultDb(rec);

			if (rec != null && db != null)
			{
				// The order of the array matters: the eight bib statuses are stored by position.
				// The ZENDATRA and auth methods store different sets in their own orders.
				Utility.ActionsStatus[] statuses = new Utility.ActionsStatus[8];
				statuses[0] = rec.ValidateStatus;
				statuses[1] = rec.UpdateHoldingsStatus;
				statuses[2] = rec.ProduceStatus;
				statuses[3] = rec.LabelStatus;
				statuses[4] = rec.ExportStatus;
				statuses[5] = rec.ReplaceStatus;
				statuses[6] = rec.DeleteHoldingsStatus;
				statuses[7] = rec.SubmitStatus;

				status = db.m_LocalFile.SaveAllStatuses(rec.SavefileNumber, statuses, rec.WorkflowStatus, rec.MyStatus, rec.SubmittedInsts);

				if (status == Db.Status.SUCCESS)
				{
					retVal = true;
				}
				else
				{
					if (bDisplayMessages)
					{
						DisplayError(status);
					}
				}
			}

			return retVal;
		}

		/// <summary>
		/// Save the local file record derived from the given catrecord and all its bib ZENDATRA statuses.
		/// </summary>
		/// <param name="rec">The CatRecord to save.</param>
		/// <param name="bDisplayMessages">If true messages to operator should be displayed.</param>
		/// <returns>True if successful.</returns>
		internal bool SaveBibZENDATRAStatuses(CatRecord rec, bool bDisplayMessages)
		{
			bool retVal = false;
			Db.Status status = Db.Status.UNDEFINED;

			LocalDB db = GetDeafultDb(rec);

			if (rec != null && db != null)
			{
				// ZENDATRA records store six statuses, in this order, including the add-to-ZENDATRA status.
				Utility.ActionsStatus[] statuses = new Utility.ActionsStatus[6];
				statuses[0] = rec.ValidateStatus;
				statuses[1] = rec.LabelStatus;
				statuses[2] = rec.ExportStatus;
				statuses[3] = rec.ReplaceStatus;
				statuses[4] = rec.SubmitStatus;
				statuses[5] = rec.AddToZENDATRAStatus;

				status = db.m_LocalFile.SaveAllStatuses(rec.SavefileNumber, statuses, rec.WorkflowStatus, rec.MyStatus, rec.SubmittedInsts);

				if (status == Db.Status.SUCCESS)
				{
					retVal = true;
				}
				else
				{
					if (bDisplayMessages)
					{
						DisplayError(status);
					}
				}
			}

			return retVal;
		}
		/// <summary>
		/// Save the local file record derived from the given catrecord and all its auth statuses.
		/// </summary>
		/// <param name="rec">The CatRecord to save.</param>
		/// <param name="bDisplayMessages">If true messages to operator should be displayed.</param>
		/// <returns>True if successful.</returns>
		internal bool SaveAuthStatuses(CatRecord rec, bool bDisplayMessages)
		{
			bool retVal = false;
			Db.Status status = Db.Status.UNDEFINED;

			LocalDB db = GetDeafultDb(rec);

			if (rec != null && db != null)
			{
				// Authority records store five statuses, in this order, including the
				// add-to-authority-file status.
				Utility.ActionsStatus[] statuses = new Utility.ActionsStatus[5];
				statuses[0] = rec.ValidateStatus;
				statuses[1] = rec.ExportStatus;
				statuses[2] = rec.ReplaceStatus;
				statuses[3] = rec.AddToAFStatus;
				statuses[4] = rec.SubmitStatus;

				status = db.m_LocalFile.SaveAllStatuses(rec.SavefileNumber, statuses,
					rec.WorkflowStatus, rec.MyStatus, rec.SubmittedInsts);

				if (status == Db.Status.SUCCESS)
				{
					retVal = true;
				}
				else
				{
					if (bDisplayMessages)
					{
						DisplayError(status);
					}
				}
			}

			return retVal;
		}


		/// <summary>
		/// Save action status for the given catrecord and return validity.
		/// </summary>
		/// <param name="rec">The given CatRecord.</param>
		/// <param name="bDisplayMessages">If true messages to operator should be displayed.</param>
		/// <returns>If successful.</returns>
		internal bool SaveActionStatus(CatRecord rec, Utility.FinalActions action, Utility.ActionsStatus actionStatus,
			bool bDisplayMessages)
		{
			bool retVal = false;
			Db.Status status = Db.Status.UNDEFINED;

			LocalDB db = GetDeafultDb(rec);

			if (rec != null && db != null)
			{
				// If Record is a new one insert it and get index.
				if (rec.SavefileNumber <= 0)
				{
					SaveRecord(rec, bDisplayMessages);
				}

				status = db.m_LocalFile.SaveActionStatus(rec.SavefileNumber, action, actionStatus);

				if (status == Db.Status.SUCCESS)
				{
					retVal = true;
				}
				else
				{
					if (bDisplayMessages)
					{
						DisplayError(status);
					}
				}
			}

			return retVal;
		}

		/// <summary>
		/// Save action status for the given catrecord and return validity.
		/// </summary>
		/// <param name="db">LocalDB to which to save it.</param>
		/// <param name="rec">The given CatRecord.</param>
		/// <param name="sMsg">OutPut parameter - any error message</param>
		/// <returns>If successful.</returns>
		internal bool SaveActionStatus(LocalDB db, CatRecord rec, Utility.FinalActions action, Utility.ActionsStatus actionStatus,
			out string sMsg)
		{
			bool retVal = false;
			sMsg = "";

			if (rec != null && db != null)
			{
				// If Record is a new one insert it and get index.
				if (rec.SavefileNumber <= 0)
				{
					// A message from the save is overwritten when the status write that follows
					// fails, and kept when it succeeds.
					SaveRecord(db, rec, out sMsg);
				}

				Db.Status status = db.m_LocalFile.SaveActionStatus(rec.SavefileNumber, action, actionStatus);

				if (status == Db.Status.SUCCESS)
				{
					retVal = true;
				}
				else
				{
					sMsg = GetLFErrorString(status);
				}
			}

			return retVal;
		}


		/// <summary>
		/// Save submit status for the given catrecord and return validity.
		/// </summary>
		/// <param name="rec">The given CatRecord.</param>
		/// <param name="actionStatus">Action status to save submit as.</param>
		/// <param name="bDisplayMessages">If true messages to operator should be displayed.</param>
		/// <returns>If successful.</returns>
		internal bool SaveSubmitStatus(CatRecord rec, Utility.ActionsStatus actionStatus, string sInstCodes,
			bool bDisplayMessages)
		{
			bool retVal = false;
			Db.Status status = Db.Status.UNDEFINED;

			LocalDB db = GetDeafultDb(rec);

			if (rec != null && db != null)
			{
				// If Record is a new one insert it and get index.
				if (rec.SavefileNumber <= 0)
				{
					SaveRecord(rec, bDisplayMessages);
				}

				// Save the submit status
				status = db.m_LocalFile.SaveActionStatus(rec.SavefileNumber, Utility.FinalActions.Submit,
					actionStatus, sInstCodes);

				if (status == Db.Status.SUCCESS)
				{
					retVal = true;
				}
				else
				{
					if (bDisplayMessages)
					{
						DisplayError(status);
					}
				}
			}

			return retVal;
		}


		/// <summary>
		/// Save the local file record workflow status for the given record.
		/// </summary>
		/// <param name="rec">The CatRecord to save.</param>
		/// <param name="wfStatus">The workflow status to save.</param>
		/// <param name="bDisplayMessages">If true messages to operator should be displayed.</param>
		/// <returns>If successful.</returns>
		internal bool SaveWorkflowStatus(CatRecord rec, Utility.WorkflowStatus wfStatus, bool bDisplayMessages)
		{
			bool retVal = false;
			Db.Status status = Db.Status.UNDEFINED;

			LocalDB db = GetDeafultDb(rec);

			if (rec != null && db != null)
			{
				// If Record is a new one insert it and get index.
				if (rec.SavefileNumber <= 0)
				{
					SaveRecord(rec, bDisplayMessages);
				}

				status = db.m_LocalFile.SaveWorkflowStatus(rec.SavefileNumber, wfStatus);

				if (status == Db.Status.SUCCESS)
				{
					retVal = true;
				}
				else
				{
					if (bDisplayMessages)
					{
						DisplayError(status);
					}
				}
			}

			return retVal;
		}


		/// <summary>
		/// Save the local file record status string for the given record.
		/// </summary>
		/// <param name="rec">The CatRecord to save.</param>
		/// <param name="sMyStatus">The status string to save.</param>
		/// <param name="bDisplayMessages">If true messages to operator should be displayed.</param>
		/// <returns>If successful.</returns>
		internal bool SaveMyStatus(CatRecord rec, string sMyStatus, bool bDisplayMessages)
		{
			bool retVal = false;
			Db.Status status = Db.Status.UNDEFINED;

			LocalDB db = GetDeafultDb(rec);

			if (rec != null && db != null)
			{
				// If Record is a new one insert it and get index.
				if (rec.SavefileNumber <= 0)
				{
					SaveRecord(rec, bDisplayMessages);
				}

				status = db.m_LocalFile.SaveMyStatus(rec.SavefileNumber, sMyStatus);

				if (status == Db.Status.SUCCESS)
				{
					retVal = true;
				}
				else
				{
					if (bDisplayMessages)
					{
						DisplayError(status);
					}
				}
			}

			return retVal;
		}


		#region Utility Functions
		/// <summary>
		/// Write-only property that sets the sort option on the Bib file. It has no effect when the
		/// Bib file is not set up.
		/// </summary>
		internal bool PrimarySortLatin
		{
			set
			{
				if (m_LocalDBBib != null && m_LocalDBBib.m_LocalFile != null)
				{
					m_LocalDBBib.m_LocalFile.PrimarySortLatin = value;
				}
			}
		}


		#endregion Utility Functions
	}
}
