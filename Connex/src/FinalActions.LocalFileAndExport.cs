/*
 * Carries out the local-file save, delete and export final actions, either for the record in the
 * editor or for the selected rows of a hit list. SaveToLocalFile names constant data records if
 * needed and then passes the record to SaveToBibLocalFile or SaveToAuthLocalFile. Those two settle
 * host locks and, for online savefile or constant data records, ask a delete/resave question whose
 * answer travels by ref across a list loop before writing through m_LocalDbUI.SaveRecord.
 * DeleteRecord and LocalExport first check that their menu item is enabled, pause macro recording
 * while they run and raise one macro event afterwards. LocalExport either marks records ready for
 * the batch and saves them locally, or sends them through the lazily created m_ExportHandler, and
 * finally closes any XML or DC wrapper opened by the Start methods.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.Remoting.Metadata.W3cXsd2001;


using CatRecordLib;
using DataLib;
using UtilityLib;
using MacroEventLib;



namespace Connex
{
	/// <summary>
	/// encapsulates processing to be done as part of execution of "final" actions: Delete, Export, Print.
	/// mostly handles record lists but also records in the editor
	/// </summary>
	partial class FinalActions
	{
		/// <summary>
		/// Returns the local file index from the bib or authority save, or -1 when the record is
		/// null or the user cancels a constant data dialog; callers treat any value above zero as
		/// success. ePromptResult is passed through by ref so a list loop can carry one
		/// delete/resave answer from record to record.
		/// </summary>
		private int SaveToLocalFile(CatRecord catRecord, bool bAuthUnlock, bool bDelete, bool bDisplayMessages, ref SaveActionPromptResult ePromptResult)
		{
			int nIndex = -1;

			// Both keep their defaults unless the naming dialog asks for the entry to become the
			// default; nApplyCDFields then holds the FieldsToApply choice cast to int.
			bool bSetAsDefaultCDInfo = false;
			int nApplyCDFields = 0;

			bool bShouldContinue = true;

			// if this is a new constant data record and there is no user entered constant data name, prompt user to 
			// enter one, and find out if the entry is to be the default.
			if (catRecord == null)
			{
				return nIndex;				// no save necessary
			}

			// Only unnamed constant data records are prompted; named ones and all other records go
			// straight to the save. Cancelling either dialog skips the save and leaves -1.
			if (catRecord.IsConstantDataRecord() && catRecord.CDName == "")
			{
				// The dialog starts from the record's current status and may hand back a different
				// one, which replaces MyStatus before the save.
				ConstantDataPromptForNameDlg constantDataPromptForNameDlg = new ConstantDataPromptForNameDlg(m_App, bSetAsDefaultCDInfo, catRecord.MyStatus.ToString());
				if (constantDataPromptForNameDlg.ShowDialog(m_App) == DialogResult.OK)
				{
					bSetAsDefaultCDInfo = constantDataPromptForNameDlg.SetAsDefault;
					catRecord.CDName = constantDataPromptForNameDlg.CDName;
					catRecord.MyStatus = constantDataPromptForNameDlg.MyStatus;

					if (bSetAsDefaultCDInfo)
					{
						ConstantDataPromptForApplyFields constantDataPromptForApplyFields = new ConstantDataPromptForApplyFields(m_App);
						if (constantDataPromptForApplyFields.ShowDialog(m_App) == DialogResult.OK)
						{
							nApplyCDFields = (int)constantDataPromptForApplyFields.FieldsToApply;
						}
						else
						{
							bShouldContinue = false;
						}
					}
				}
				else
				{
					bShouldContinue = false;
				}
			}

			if (bShouldContinue)
			{
				if( catRecord.IsBibRecord() )
				{
                    nIndex = SaveToBibLocalFile(catRecord, bDelete, bDisplayMessages, ref ePromptResult);
				}
				else
				{
                    nIndex = SaveToAuthLocalFile(catRecord, bAuthUnlock, bDelete, bDisplayMessages, ref ePromptResult);
				}

				// if everything was successful and this is to be the new default,
				// setthe default for the applicable type
				if (nIndex > 0)
				{
					// The default is set only after the save returned a positive index, so a
					// failed save never changes the default.
					if (bSetAsDefaultCDInfo)
					{
						m_App.m_LocalDbUI.SetDefaultCDInfo (catRecord.Type, catRecord.CDName, nApplyCDFields, bDisplayMessages);
					}
				}

				// save OK? also close any editor window not pinned
				if (nIndex > 0)
				{
					// Runs after every successful save, including each record saved from the
					// export list loop.
					CatRecord catRecordWin = m_App.m_RecordManager.GetActiveRecordFromEditor();
					m_App.m_RecordManager.CloseUnpinnedRecords(catRecordWin);
				}
			}

			return nIndex;
		}

		private int SaveToBibLocalFile(CatRecord catRecord, bool bDelete, bool bDisplayMessages, ref SaveActionPromptResult ePromptResult)
		{
			int nIndex = -1;

			// Returns -1 without doing anything when the host session or the local database UI is
			// missing.
			if( catRecord != null && 
				m_App.m_HostSession != null && m_App.m_LocalDbUI != null )
			{
				bool bContinue = true;

				// Starts as Cancel, so on the silent path the unlock check below depends on
				// !bDisplayMessages rather than on a dialog answer.
				DialogResult dialogResult = DialogResult.Cancel;

				// see if unlocking is needed and confirmed...
				if (catRecord.IsOnline() && catRecord.Locked)
				{
					if (bDisplayMessages)
					{
						string sMsg = "";
						if (catRecord.IsSavefileRecord())
						{
							sMsg =  AppDesktop.m_MessageResourceMgr.GetString("LocalDBSaveBibSFPromptUnlock", AppDesktop.m_ci);
							sMsg = string.Format(sMsg, catRecord.SavefileNumber);
						}
						else
						{
							sMsg =  AppDesktop.m_MessageResourceMgr.GetString("LocalDBSaveBibPromptUnlock", AppDesktop.m_ci);
							sMsg = string.Format(sMsg, catRecord.GetVELTARIXNumber());
						}

						// OK releases the host lock before saving; Cancel stops the whole save and
						// the method returns -1.
						dialogResult = MessageBox.Show(m_App, sMsg, m_App.AppName, MessageBoxButtons.OKCancel);
						if (dialogResult == DialogResult.Cancel)
						{
							bContinue = false;
						}
					}

					// Silent callers release the lock without asking.
					if (!bDisplayMessages || dialogResult == DialogResult.OK)
					{
						m_App.m_HostSession.Release(catRecord, bDisplayMessages);
					}
				}

				if (bContinue)
				{
					// With messages off, an online record can also be deleted from the host when
					// bDelete is set, before it is saved locally.
					if( !bDisplayMessages )		// don't need to do this on message bar
					{
						if (bDelete && catRecord.IsOnline() && m_App.LoggedOn)
						{
							bool bDeleteOnline = false;
							// Records from the online bib save database are never deleted here;
							// for others the host delete runs only if recalculating the menu
							// states leaves the Delete Record menu item enabled, so the menu
							// command's rules also apply here.
							if (catRecord.DatabaseID != Db.Type.onlineBibSave)
							{
								m_App.SetMenuEnableStates(null);
								bDeleteOnline = m_App.IsMenuItemEnabled("ActionDeleteRecordMenu");
							}
							if (bDeleteOnline)
							{
								m_App.m_HostSession.Delete(catRecord, bDisplayMessages);
							}
						}
						// The local save runs whether or not the host delete ran.
						nIndex = m_App.m_LocalDbUI.SaveRecord(catRecord, bDisplayMessages);
					}
					else
					{
						// Only online savefile or constant data records get the delete/resave
						// dialog; every other record is saved locally with no prompt.
						if(catRecord.IsOnline() && (catRecord.IsSavefileRecord() || catRecord.IsConstantDataRecord()))
						{
							// prompt for action on online record
							SaveRecordPromptDlg dlg = new SaveRecordPromptDlg(m_App, true);
							// The dialog appears only while ePromptResult is NotSet, so in a list
							// loop the first Delete, Resave or Cancel answer is reused for all
							// later records. OK with neither button chosen leaves NotSet: this
							// record is saved locally with no host action and the next record
							// prompts again.
							if (ePromptResult == SaveActionPromptResult.NotSet)
							{
								DialogResult result = dlg.ShowDialog(m_App);
								// Processes pending window messages after the modal dialog closes
								// and before the host calls run.
								Application.DoEvents();
										
								if (result == DialogResult.OK)
								{
									if(dlg.DeleteClicked)
									{
										ePromptResult = SaveActionPromptResult.DeleteOnline;
									}
									else if( dlg.ResaveClicked )
									{
										ePromptResult = SaveActionPromptResult.ResaveOnline;
									}
								}
								else
								{
									ePromptResult = SaveActionPromptResult.Cancel;
								}
							}

							// Cancel leaves nIndex at -1; the export loop also reads the Cancel
							// value in ePromptResult as a signal to stop.
							if (ePromptResult != SaveActionPromptResult.Cancel)
							{
								if (ePromptResult == SaveActionPromptResult.DeleteOnline)
								{
									// Deleting online also removes the record's row from its hit
									// list; the record is still saved locally afterwards.
									m_App.m_HostSession.Delete(catRecord, bDisplayMessages);
									if( m_App.m_ListManager != null)
									{
										m_App.m_ListManager.DeleteListEntry(catRecord.HitListIndex, (HitList.ListType)catRecord.HitListType );
									}
								}
								else if (ePromptResult == SaveActionPromptResult.ResaveOnline)
								{
                                    if (catRecord.IsConstantDataRecord())
                                    {
                                        // Constant data is resaved online with all fields applied;
                                        // other records use the plain online save.
                                        m_App.m_HostSession.SaveOnlineBibCDRecord(false, Utility.ApplyConstantDataFields.All, false, false, catRecord);
									}
									else
									{
										m_App.m_HostSession.SaveOnline(catRecord, false);
									}
								}
                                nIndex = m_App.m_LocalDbUI.SaveRecord(catRecord, bDisplayMessages);
							}
						}
						else
						{
                            nIndex = m_App.m_LocalDbUI.SaveRecord(catRecord, bDisplayMessages);
						}
					}
				}
			}
			return nIndex;
		}

		/// <summary>
		/// Works like SaveToBibLocalFile for authority records except in the lock step: a
		/// short-term lock is either released or upgraded to a long-term lock, and the save
		/// continues only if that request succeeds. Here the lock step does not depend on the
		/// record being online.
		/// </summary>
		private int SaveToAuthLocalFile(CatRecord catRecord, bool bAuthUnlock, bool bDelete, bool bDisplayMessages, ref SaveActionPromptResult ePromptResult)
		{
			int nIndex = -1;

			if( catRecord != null && 
				m_App.m_HostSession != null && m_App.m_LocalDbUI != null )
			{
				bool bContinue = true;
				// see if there is a long term lock that needs to be requested...
				if (catRecord.Locked && !catRecord.LongTermLock)
				{
					if (bDisplayMessages)
					{
						string sMsg =  AppDesktop.m_MessageResourceMgr.GetString("LocalDBSaveAuthPromptToSaveLock", AppDesktop.m_ci);
						// No releases the lock and saves; Yes requests a long-term lock and
						// continues only if it is granted; Cancel returns -1.
						DialogResult result = MessageBox.Show(m_App, sMsg, m_App.AppName, MessageBoxButtons.YesNoCancel);
						if (result == DialogResult.No)
						{
							m_App.m_HostSession.Release(catRecord, bDisplayMessages);
						}
						else if (result == DialogResult.Cancel)
						{
							bContinue = false;
						}
						else
						{
							bContinue = m_App.m_HostSession.RequestLongTermLock(catRecord, bDisplayMessages);
						}
					}
					else
					{
						// On the silent path bAuthUnlock chooses between releasing the lock and
						// requesting a long-term one.
						if (bAuthUnlock)
						{
							m_App.m_HostSession.Release(catRecord, bDisplayMessages);
						}
						else
						{
							bContinue = m_App.m_HostSession.RequestLongTermLock(catRecord, bDisplayMessages);
						}
					}
				}

				if (bContinue)
				{
					if( !bDisplayMessages )		// don't need to do this on message bar
					{
						if (bDelete && catRecord.IsOnline() && m_App.LoggedOn)
						{
							bool bDeleteOnline = false;
							// Skips records from the online authority save database and otherwise
							// follows the Delete Record menu state, as in the bib path.
							if (catRecord.DatabaseID != Db.Type.onlineAuthSave)
							{
								m_App.SetMenuEnableStates(null);
								bDeleteOnline = m_App.IsMenuItemEnabled("ActionDeleteRecordMenu");
							}
							if (bDeleteOnline)
							{
								m_App.m_HostSession.Delete(catRecord, bDisplayMessages);
							}
						}
						nIndex = m_App.m_LocalDbUI.SaveRecord(catRecord, bDisplayMessages);
					}
					else
					{
						// Same delete/resave dialog and shared ePromptResult handling as
						// SaveToBibLocalFile.
						if(catRecord.IsOnline() && (catRecord.IsSavefileRecord() || catRecord.IsConstantDataRecord()))
						{
							// prompt for action on online record
							SaveRecordPromptDlg dlg = new SaveRecordPromptDlg(m_App, true);
							if (ePromptResult == SaveActionPromptResult.NotSet)
							{
								DialogResult result = dlg.ShowDialog(m_App);
								Application.DoEvents();
										
								if (result == DialogResult.OK)
								{
									if(dlg.DeleteClicked)
									{
										ePromptResult = SaveActionPromptResult.DeleteOnline;
									}
									else if( dlg.ResaveClicked )
									{
										ePromptResult = SaveActionPromptResult.ResaveOnline;
									}
								}
								else
								{
									ePromptResult = SaveActionPromptResult.Cancel;
								}
							}

							if (ePromptResult != SaveActionPromptResult.Cancel)
							{
								if (ePromptResult == SaveActionPromptResult.DeleteOnline)
								{
									m_App.m_HostSession.Delete(catRecord, bDisplayMessages);
									if( m_App.m_ListManager != null)
									{
										m_App.m_ListManager.DeleteListEntry(catRecord.HitListIndex, (HitList.ListType)catRecord.HitListType );
									}
								}
								else if (ePromptResult == SaveActionPromptResult.ResaveOnline)
								{
                                    if (catRecord.IsConstantDataRecord())
                                    {
                                        // Authority constant data has its own online resave call,
                                        // again with all fields applied.
                                        m_App.m_HostSession.SaveOnlineAuthCDRecord(false, Utility.ApplyConstantDataFields.All, false, false, catRecord);
									}
									else
									{
										m_App.m_HostSession.SaveOnline(catRecord, false);
									}
								}
								nIndex = m_App.m_LocalDbUI.SaveRecord(catRecord, bDisplayMessages);
							}
						}
						else
						{
							nIndex = m_App.m_LocalDbUI.SaveRecord(catRecord, bDisplayMessages);
						}
					}
				}
			}
			return nIndex;
		}
		
		
		/// <summary>
		/// Delete from host and/or delete/cancel in list file.
		/// </summary>
		/// <param name="bDisplayMessages"> whether or not to display user messages </param>
		/// <returns> true for success </returns>
		public bool DeleteRecord(bool bDisplayMessages)
		{
			bool bReturn = false;
			bool bContinue = true;

			if( m_App == null || m_App.m_RecordManager == null )
			{
				return bReturn;
			}

			// Menu states are recalculated before the enablement check reads them.
			m_App.SetMenuEnableStates(null);
			if (m_App.IsMenuItemEnabled("ActionDeleteRecordMenu"))
			{
				Utility.StartLogEvent("Delete");

				if (m_App.m_Oml != null && m_App.m_Oml.Recording == (int)UtilityLib.Utility.MacroKeyMapState.RECORDING)
				{
					m_App.m_RecordManager.MacroRecordingPaused = true;
				}

				CatRecord catRecordWin = m_App.m_RecordManager.GetActiveRecordFromEditor();
				if( catRecordWin != null )
				{
					if(catRecordWin.IsOnline())
					{
						// Online records are deleted only while logged on with a host session;
						// otherwise bReturn stays false and nothing changes.
						if (m_App.LoggedOn && m_App.m_HostSession != null)
						{
							bReturn = m_App.m_HostSession.Delete(catRecordWin, bDisplayMessages);
							if (bReturn)
							{
								m_App.m_RecordManager.RemoveRecord(catRecordWin);
							}
						}
					}
					else if (m_App.m_LocalDbUI != null)
					{
						bool bContinueWithUnlock = true;
						DialogResult result = DialogResult.Yes;

						// A locked local record gives up its host lock first. With messages on, No
						// cancels the delete; on the silent path the lock is released without
						// asking. If Release returns false the delete is skipped.
						if (catRecordWin.Locked)
						{
							if (bDisplayMessages)
							{
								string sMsg =  AppDesktop.m_MessageResourceMgr.GetString("LocalDBDeletePromptUnlock", AppDesktop.m_ci);
								result = MessageBox.Show(m_App, sMsg, m_App.AppName, MessageBoxButtons.YesNo);
								if (result == DialogResult.No)
								{
									bContinue = false;
								}
							}

							if (!bDisplayMessages || result == DialogResult.Yes)
							{
								bContinueWithUnlock = m_App.m_HostSession.Release(catRecordWin, bDisplayMessages);
							}
						}

						if (bContinue)
						{
							if (bContinueWithUnlock)
							{
								bReturn = m_App.m_LocalDbUI.DeleteRecord(catRecordWin, bDisplayMessages);
								if (bReturn)
								{
									// The record is removed from the record manager without the
									// saved-changes prompt.
									m_App.m_RecordManager.RemoveRecordNoSavedPrompt(catRecordWin);
								}
							}
						}
					}
					// After a successful editor delete, online or local, the matching row is also
					// removed from the constant data list or the savefile list.
					if (bReturn && m_App.m_ListManager != null)
					{
						// if the window is a cd, also remove the save file from 
						// any cd list
						if (catRecordWin.IsConstantDataRecord())
						{
							m_App.m_ListManager.DeleteSelectedCDRecord();
						}
						else
						{
							m_App.m_ListManager.DeleteSelectedSaveFile();
						}
					}
				}
				else // focus is on list window(s)
				{
					if (m_App.m_ListManager != null)
					{
						// ListMode stays true for the whole list branch and is cleared at its end.
						HostUI.ListMode = true;

						int[] pnSelectedIndexs = null;
						HitList hitList = null;
						// List deletes always run silently; the only dialogs are the failed-item
						// prompt and the final locked-records notice.
						bDisplayMessages = false;
						int nRetVal = 0;
						int nListIndex = 0;
						int nDatabaseID = 0;
						bool bOnlineList = false;
						bool bLongTermLocked = false;
							
						if (m_App.m_ListManager.GetListSelectedIndexs(out pnSelectedIndexs, out hitList))
						{
							// Nothing is deleted unless the selection, its hit list, a host
							// session and the local bib database are all present.
							if (pnSelectedIndexs != null && hitList != null && m_App.m_HostSession != null && m_App.m_LocalDbUI.m_LocalDBBib != null)
							{
								bOnlineList = hitList.IsOnlineList();

								// close those records first...
								m_App.m_RecordManager.CloseRecordWindows(hitList.DatabaseType);
								m_App.Refresh();

								// delete from last to first...
								for (int ii = pnSelectedIndexs.GetLength(0)-1; ii >= 0; ii--)
								{
									if (!bContinue)
									{
										m_App.m_ListManager.UnselectListItem(hitList.Type, pnSelectedIndexs[ii]);
										continue;
									}
									// Maps the selected row to the list index and database ID the
									// fetch needs; nListIndex is also the number the failure
									// prompt shows.
									m_App.m_ListManager.GetListItemInfo(pnSelectedIndexs[ii], out nListIndex, out nDatabaseID);

									// (1) get item from local or host..
									if (bOnlineList)
									{
										nRetVal = (int)m_App.m_HostSession.GetItem(hitList, pnSelectedIndexs[ii], nListIndex, nDatabaseID, false, bDisplayMessages, out catRecordWin);
									}
									else
									{
										nRetVal = m_App.m_LocalDbUI.GetItem(hitList, pnSelectedIndexs[ii], false, out catRecordWin); 
									}

									// (2) if found, delete it from the host or local file..
									if (nRetVal > 0 && catRecordWin != null)
									{
										if (bOnlineList)
										{
											bReturn = m_App.m_HostSession.Delete(catRecordWin, bDisplayMessages);
										}
										else
										{
											// Local records holding a long-term lock are unlocked
											// but not deleted; their rows are unselected and a
											// single notice is shown after the loop.
											if(catRecordWin.Locked && catRecordWin.LongTermLock)
											{
												m_App.m_LocalDbUI.UnlockRecord(catRecordWin);
												bReturn = false;
												bLongTermLocked = true;
											}
											else
											{
												m_App.m_LocalDbUI.UnlockRecord(catRecordWin);
												bReturn = m_App.m_LocalDbUI.DeleteRecord(catRecordWin, bDisplayMessages);
											}
										}

										// Every row whose record was not deleted is unselected, so
										// DeleteSelectItems below removes only the rows actually
										// deleted. With rows 2, 5 and 7 selected and row 5
										// long-term locked, only rows 7 and 2 leave the list.
										if (!bReturn)
										{
											m_App.m_ListManager.UnselectListItem(hitList.Type, pnSelectedIndexs[ii]);
										}
									}
									else
									{
										m_App.m_ListManager.UnselectListItem(hitList.Type, pnSelectedIndexs[ii]);
										// The user's answer is stored in bContinue. After Cancel,
										// the remaining rows are only unselected, not processed.
										bContinue = RecordGetFailedPrompt(nListIndex, hitList);
									}
								}
								m_App.m_ListManager.DeleteSelectItems(hitList.Type);	// delete the rows from the list.

								if(bLongTermLocked)
								{
									// Shown once, however many locked records were skipped.
									string sMsg = AppDesktop.m_MessageResourceMgr.GetString("LocalDBDeleteSomeWereLocked", AppDesktop.m_ci);
									MessageBox.Show(m_App, sMsg, m_App.AppName);
								}

							}
						}
						HostUI.ListMode = false;
					}
				}

				// Recording is resumed and the whole delete is recorded as a single DeleteRecord
				// macro event.
				if (m_App.m_Oml != null && m_App.m_Oml.Recording == (int)UtilityLib.Utility.MacroKeyMapState.RECORDING)
				{
					m_App.m_RecordManager.MacroRecordingPaused = false;
					MacroEventArgs e = new MacroEventArgs(new MacroCookie("DeleteRecord", null));
					m_App.m_MacroEvent(this, e);
				}
				Utility.StopLogEvent("Delete", "Final Actions");
			}

			return bReturn;
		}
		
		/// <summary>
		/// Export to local file.
		/// </summary>
		/// <param name="bDisplayMessages"> whether or not to display user messages </param>
		/// <returns> true for success </returns>
		public bool LocalExport( bool bDisplayMessages)
		{
			// Exports to the configured export connection, without appending.
			return LocalExport( null, false, bDisplayMessages );
		}

		/// <summary>
		/// A non-empty sExportFilePath overrides the configured connection name and is passed
		/// together with bAppend; otherwise bAppend is not used. Returns the result of the most
		/// recent export or batch save. bSentToVELTARIX notes that at least one record went to the
		/// batch, which suppresses the results report.
		/// </summary>
		public bool LocalExport( string sExportFilePath, bool bAppend, bool bDisplayMessages)
		{
			bool bSuccessReturn = false;
			bool bSentToVELTARIX = false;

			if( m_App == null || m_App.m_RecordManager == null || m_App.m_Options == null)
			{
				return bSuccessReturn;
			}

			m_App.SetMenuEnableStates(null);
			// Excluded-field lists are copied from the options before the menu check, so they are
			// set even when export is disabled.
			m_App.m_RecordManager.BibExcludedExportFields = m_App.m_Options.ExportBibFieldsDelete;
			m_App.m_RecordManager.AuthExcludedExportFields = m_App.m_Options.ExportAuthFieldsDelete;

			if (m_App.IsMenuItemEnabled("ActionExportMenu"))
			{
				// inputData carries the export type and the bib and authority encodings and
				// standards into ExportRecord and, at the end, into the results report.
				ReportDriver.InputData inputData = new ReportDriver.InputData();
				inputData.type = ReportDriver.Type.Export;	

				// set options from current session
				inputData.sBibEncoding = m_App.m_Options.BibExportEncoding;
				inputData.sBibStandard = m_App.m_Options.BibExportStandard;

				inputData.sAuthEncoding = m_App.m_Options.AuthExportEncoding;
				inputData.sAuthStandard = m_App.m_Options.AuthExportStandard;

				Utility.StartLogEvent("Local Export");
				Cursor.Current = Cursors.WaitCursor;

				// Recording is paused during the export and resumed at the end with a single
				// Export macro event.
				if (m_App.m_Oml != null && m_App.m_Oml.Recording == (int)UtilityLib.Utility.MacroKeyMapState.RECORDING)
				{
					m_App.m_RecordManager.MacroRecordingPaused = true;
				}

				CatRecord catRecordWin = m_App.m_RecordManager.GetActiveRecordFromEditor();
				if( catRecordWin != null )
				{
					bool bContinue = true;

					// With the warning option on, a record with unlinked 880 fields needs a Yes to
					// continue; No ends the action with nothing exported.
					if (m_App.m_Options.WarnIfUnlinked880 && catRecordWin.HasUnlinked880s())
					{
						string sMsg = AppDesktop.m_MessageResourceMgr.GetString("ConfirmOnlineActionWithUnlinked880s", AppDesktop.m_ci);
						if( DialogResult.No == MessageBox.Show(m_App, sMsg, m_App.AppName,MessageBoxButtons.YesNo))
						{
							bContinue = false;
						}
					}

					if (bContinue)
					{
						catRecordWin.RemoveNonMarcLanguageCodesForExport();

						// Despite its name, this flag is set for any savable record whose type is
						// set to go to the batch. ZENDATRA records follow their own option, and bib and
						// authority records follow the batch options.
						bool bZENDATRAInBatch = false;
						// Records that cannot be saved always take the direct export path.
						if (catRecordWin.CanBeSaved)
						{
							if (catRecordWin.IsZENDATRARecord())
							{
								if (m_App.m_Options.ZENDATRAExportInBatch)
								{
									bZENDATRAInBatch = true;
								}
							}
							else if ((catRecordWin.IsBibRecord() && m_App.m_Options.BatchDoBibExportBatch) || 
                                     (catRecordWin.IsAuthRecord() && m_App.m_Options.BatchDoAuthExportBatch))
							{
								bZENDATRAInBatch = true;
							}
						}
          
						if (bZENDATRAInBatch)
						{
							// Batch records are only marked Sent and saved locally, and
							// bSentToVELTARIX suppresses the results report at the end.
							bSentToVELTARIX = true;
							// Ready status is set on the record, its list row and the status bar
							// before the local save runs.
							catRecordWin.ExportStatus = Utility.ActionsStatus.eReady;
							m_App.m_ListManager.UpdateActionStatus(catRecordWin.HitListType, Utility.FinalActions.Export, catRecordWin.HitListIndex, Utility.ActionsStatus.eReady, true);
							m_App.AppStatusBar.Export = Utility.ActionsStatus.eReady;

							int nIndex = 0;
							// Online records go through SaveToLocalFile; local ones are written
							// straight to the local database. Only a positive index counts as
							// success.
							if (catRecordWin.IsOnline())
							{
								nIndex = SaveToLocalFile(catRecordWin, bDisplayMessages);
							}
							else
							{
								nIndex = m_App.m_LocalDbUI.SaveRecord(catRecordWin, bDisplayMessages);
							}

							if (nIndex > 0)
							{
								bSuccessReturn = true;
							}
						}
						else
						{
							// The export handler is created on first use and kept for later calls,
							// so the Start and End wrapper methods can write to it.
							if( m_ExportHandler == null )
							{
								m_ExportHandler = new ExportHandler(m_App);
							}

							if (sExportFilePath != null && sExportFilePath.Length > 0)
							{
								m_ExportHandler.SetExportParameters(sExportFilePath, AppDesktop.ExportConnections, bAppend);
							}
							else
							{
                                m_ExportHandler.SetExportParameters(m_App.m_Options.ExportConnectionName, AppDesktop.ExportConnections);
							}

							bSuccessReturn = ExportRecord(catRecordWin, false, bDisplayMessages, inputData);
							// The outcome is mirrored to the record's list row and the status bar.
							if(bSuccessReturn)
							{
								m_App.m_ListManager.UpdateActionStatus(catRecordWin.HitListType, Utility.FinalActions.Export, catRecordWin.HitListIndex, Utility.ActionsStatus.eComplete, true);
								m_App.AppStatusBar.Export = Utility.ActionsStatus.eComplete;
							}
							else
							{
								m_App.m_ListManager.UpdateActionStatus(catRecordWin.HitListType, Utility.FinalActions.Export, catRecordWin.HitListIndex, Utility.ActionsStatus.eFailed, true );
								m_App.AppStatusBar.Export = Utility.ActionsStatus.eFailed;
							}
						}
					}
					// else, they don't want to continue
				}
				// else, focus is on list window(s)
				else if (m_App.m_ListManager != null)
				{

					HostUI.ListMode = true;
					int[] pnSelectedIndexs = null;
					HitList hitList = null;
					int nListIndex = 0;
					int nDatabaseID = 0;
					int nRetVal = 0;

					bool bOnlineList = false;
					bool bRecordAllowed = false;
					// Set only for local list items, whose fetch leaves the record locked; it
					// decides whether the record is unlocked after processing.
					bool bOriginalRecordLockState = false;

					if (m_App.m_ListManager.GetListSelectedIndexs(out pnSelectedIndexs, out hitList))
					{
						if (pnSelectedIndexs != null && hitList != null)
						{
							bool bContinue = true;
							bOnlineList = hitList.IsOnlineList();
							// close those records first...
							m_App.m_RecordManager.CloseRecordWindows(hitList.DatabaseType);
							m_App.Refresh();

							// One prompt result is shared by every record in the loop, so the
							// delete/resave choice made for the first online savefile or constant
							// data record applies to the rest, and Cancel stops the loop.
							SaveActionPromptResult ePromptResult = SaveActionPromptResult.NotSet;

							// Export items... first to last
							for (int ii = 0; ii < pnSelectedIndexs.GetLength(0) && bContinue != false; ii++)
							{
								bOriginalRecordLockState = false;
								m_App.m_ListManager.GetListItemInfo(pnSelectedIndexs[ii], out nListIndex, out nDatabaseID);
							
								// --(1)	get item from local or host..
								if (bOnlineList)
								{
									nRetVal = (int)m_App.m_HostSession.GetItem(hitList, pnSelectedIndexs[ii], nListIndex, nDatabaseID, false, false, out catRecordWin);
								}
								else
								{
									nRetVal = m_App.m_LocalDbUI.GetItem(hitList, pnSelectedIndexs[ii], false, out catRecordWin); 
									if (nRetVal > 0)
									{
										bOriginalRecordLockState = true;
									}
								}

								// --(2)	if found, export it to a local file or to the batch...
								if (nRetVal > 0 && catRecordWin != null)
								{
									// Records the states table does not allow to export trigger
									// the failed-item prompt instead.
									bRecordAllowed = m_App.IsActionAllowed(StatesTable.ActionLabels.eExport, catRecordWin);
									if (bRecordAllowed)
									{
										bool bContinueWithExport = true;
										if (m_App.m_Options.WarnIfUnlinked880 && catRecordWin.HasUnlinked880s())
										{
											string sMsg = string.Format( AppDesktop.m_MessageResourceMgr.GetString("ConfirmOnlineActionWithUnlinked880sOnList", AppDesktop.m_ci), catRecordWin.SavefileNumber);

											// Yes exports this record, No skips only this one,
											// Cancel skips it and stops the loop.
											switch(MessageBox.Show(m_App, sMsg, m_App.AppName,MessageBoxButtons.YesNoCancel))
											{ 
												case DialogResult.Yes:		break;	// export this one
												case DialogResult.Cancel:	bContinueWithExport = false; bContinue = false; break;
												case DialogResult.No:		bContinueWithExport = false; break;		// don't export this one
											}
										}

										if (bContinueWithExport & bContinue)
										{
											bool bZENDATRAInBatch = false;
											if (catRecordWin.CanBeSaved)
											{
												if (catRecordWin.IsZENDATRARecord())
												{
													if (m_App.m_Options.ZENDATRAExportInBatch)
													{
														bZENDATRAInBatch = true;
													}
												}
												else if ((catRecordWin.IsBibRecord() && m_App.m_Options.BatchDoBibExportBatch) ||
                                                         (catRecordWin.IsAuthRecord() && m_App.m_Options.BatchDoAuthExportBatch))
												{
													bZENDATRAInBatch = true;
												}
											}

											if (bZENDATRAInBatch)
											{
												catRecordWin.ExportStatus = Utility.ActionsStatus.eReady;
												bSentToVELTARIX = true;									
												if (bOnlineList)
												{
													// Online list records are first saved locally with
													// messages on and no delete, so the unlock and
													// delete/resave prompts can appear; the returned
													// local index, -1 on failure, becomes the record's
													// SavefileNumber. Local list records are not saved
													// again here.
													catRecordWin.SavefileNumber = SaveToLocalFile(catRecordWin, false, false, true, ref ePromptResult);
													if (ePromptResult == SaveActionPromptResult.Cancel)
													{
														bContinue = false;
													}
												}

												if (bContinue)
												{
													// Ready status goes to the list row and is stored
													// with the local record.
													m_App.m_ListManager.UpdateActionStatus(catRecordWin.HitListType, Utility.FinalActions.Export, catRecordWin.HitListIndex, Utility.ActionsStatus.eReady, false );
													m_App.m_LocalDbUI.SaveActionStatus(catRecordWin, Utility.FinalActions.Export, Utility.ActionsStatus.eReady, bDisplayMessages);
												}
											}
											else
											{

												if( m_ExportHandler == null )
												{
													m_ExportHandler = new ExportHandler( m_App );
												}

												if (sExportFilePath != null && sExportFilePath.Length > 0)
												{
													m_ExportHandler.SetExportParameters(sExportFilePath, AppDesktop.ExportConnections, bAppend);
												}
												else
												{
                                                    m_ExportHandler.SetExportParameters(m_App.m_Options.ExportConnectionName, AppDesktop.ExportConnections);
												}

												// Each list record is exported without messages and
												// its outcome is marked on its own list row.
												bSuccessReturn = ExportRecord(catRecordWin, true, false, inputData);
												if(bSuccessReturn)
												{
													m_App.m_ListManager.UpdateActionStatus(catRecordWin.HitListType, Utility.FinalActions.Export, pnSelectedIndexs[ii], Utility.ActionsStatus.eComplete, false);
												}
												else
												{
													m_App.m_ListManager.UpdateActionStatus(catRecordWin.HitListType, Utility.FinalActions.Export, pnSelectedIndexs[ii], Utility.ActionsStatus.eFailed, false);
												}
											}
										}
									}
									else
									{
										// Reached when export is not allowed for the fetched
										// record; the prompt decides whether the loop continues.
										bContinue = RecordGetFailedPrompt(nListIndex, hitList);
									}

									if (bOriginalRecordLockState)	// still locked ( from GetItem above)
									{
										// Online list items are never unlocked here because the
										// flag is set only for local fetches.
										m_App.m_LocalDbUI.UnlockRecord(catRecordWin);
									}
								}

								else	// GetItem failed => item in list is invalid 
								{
									if (nRetVal <= 0 || !bRecordAllowed)
									{
										// Cancel in this prompt stops the loop at the next check.
										bContinue = RecordGetFailedPrompt(nListIndex, hitList);
									}
								}
								//--(3)	Go on to next highlighted item.
							}

							if (m_App.LoggedOn && m_App.m_HostSession != null)
							{
								// Local exports are reported to the host session only while logged
								// on.
								m_App.m_HostSession.ReportLocalExports(false);
							}
						}
					}

					// must be done after last highlighted item has been dealt with...
					m_App.m_ListManager.RefreshActiveList();

					HostUI.ListMode = false;  
				}

				// remove any lists that were deleted
				m_App.m_RecordManager.DeleteExportExcludeLists();
				// ...and we're done
				if (m_App.m_Oml != null && m_App.m_Oml.Recording == (int)UtilityLib.Utility.MacroKeyMapState.RECORDING)
				{
					m_App.m_RecordManager.MacroRecordingPaused = false;
					MacroEventArgs e = new MacroEventArgs(new MacroCookie("Export", null));
					m_App.m_MacroEvent(this, e);
				}
 
				Cursor.Current = Cursors.Default;
				UtilityLib.Utility.StopLogEvent("Local Export", "Final Actions");
		
				// report result if not batch (or noninteractive)...
				if (bDisplayMessages && !bSentToVELTARIX && m_App.m_Options.DisplayExportResultsReport && inputData != null && 
					m_ExportHandler != null)
				{
						// The report shows the handler's current connection as its file path. It
						// is skipped for batch records, for silent calls, and when no handler was
						// ever created.
						inputData.sFilePath = m_ExportHandler.Connection;
					ReportDriver.ReportDriver reportDriver = new ReportDriver.ReportDriver( m_App, inputData);
					reportDriver.Display();
				}
			}

            // Runs after every call, even when the Export menu item was disabled. The bib export
            // standard picks the wrapper to close: MARCXML closes the collection element and any
            // standard other than MARC 21 closes dctermset. Each End method writes nothing unless
            // its Start method ran first.
            if (m_App.m_Options.BibExportStandard == "MARCXML")
            {
                EndXMLExport();
            }
            else if (m_App.m_Options.BibExportStandard != "MARC 21")
            {
                EndDCExport();
            }
            
			return bSuccessReturn;
		}

		/// <summary>
		/// Writes the XML declaration and the opening dctermset element once; the running flag
		/// blocks a second header until EndDCExport clears it. Does nothing if no export handler
		/// exists yet.
		/// </summary>
		public void StartDCExport()
		{
			if (!m_bDCExportRunning && m_ExportHandler != null)
			{
				string sHeader = "<?xml version=\"1.0\" encoding=\"UTF-8\" ?><dctermset>";
				m_ExportHandler.Export(Encoding.UTF8.GetBytes(sHeader));
				m_bDCExportRunning = true;
			}
		}
		/// <summary>
		/// Writes the closing element only after a header was written, then clears the flag so the
		/// next export starts a new document.
		/// </summary>
		public void EndDCExport()
		{
			if (m_bDCExportRunning && m_ExportHandler != null	)
			{
				string sTrailer = "</dctermset>";
				m_ExportHandler.Export(Encoding.UTF8.GetBytes(sTrailer));
				m_bDCExportRunning = false;
			}
		}
		/// <summary>
		/// Same pattern as StartDCExport, using the header held in m_sExportXMLHeader.
		/// </summary>
		public void StartXMLExport()
		{
			if (!m_bXMLExportRunning && m_ExportHandler != null)
			{
				m_ExportHandler.Export(Encoding.UTF8.GetBytes(m_sExportXMLHeader));
				m_bXMLExportRunning = true;
			}
		}
		/// <summary>
		/// Closes the collection element opened by StartXMLExport and clears its running flag.
		/// </summary>
		public void EndXMLExport()
		{
			if (m_bXMLExportRunning && m_ExportHandler != null	)
			{
				string sTrailer = "</collection>";
				m_ExportHandler.Export(Encoding.UTF8.GetBytes(sTrailer));
				m_bXMLExportRunning = false;
			}
		}

		internal bool RecordGetFailedPrompt(int nLocalIndex, HitList hitList)
		{
			// Always shows the error prompt.
			return RecordGetFailedPrompt(nLocalIndex, hitList, true);
		}
		/// <summary>
		/// Returns false only when the prompt is shown and the user picks Cancel; if the message
		/// resources are missing or bShowError is false it returns true without asking.
		/// </summary>
		internal bool RecordGetFailedPrompt(int nLocalIndex, HitList hitList, bool bShowError)
		{
			bool bContinue = true;
			// get display loc number
			string sDisplayNumber = m_App.m_ListManager.GetColumnText((int)hitList.Type, "ListHeadingSlot", nLocalIndex - 1);
			if (sDisplayNumber != null)
			{
				try
				{
					sDisplayNumber = sDisplayNumber.Trim();
					nLocalIndex = Int32.Parse(sDisplayNumber);
				}
				catch
				{
				}
			}
			if (AppDesktop.m_MessageResourceMgr != null && AppDesktop.m_ci != null)
			{
				if (bShowError)
				{
					String msg = AppDesktop.m_MessageResourceMgr.GetString("RecordGetFailed", AppDesktop.m_ci);
					msg = String.Format(msg, nLocalIndex);
					if (MessageBox.Show(m_App, msg, m_App.AppName, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
					{
						bContinue = false;
					}
				}
			}
			return bContinue;
		}
	}
}
