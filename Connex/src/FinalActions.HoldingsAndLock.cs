/*
 * Runs four interactive record actions: produce-and-update holdings, an alternate form of it that
 * also takes ad, all and extra-card options, locking a master record, and releasing a lock. Each
 * action first refreshes menu enable states and goes on only if its menu item is enabled, though
 * the holdings actions skip that check when bAddIR is set. The holdings actions work on the record
 * open in the editor if there is one, and otherwise on the selected rows of the active hit list.
 * When logged on they call the host session; when logged off they mark Produce as batch-ready and
 * save the record locally. While a macro is being recorded, recording is paused for the action and
 * one macro cookie describing it is raised at the end.
 */
using System;
using System.Windows.Forms;
using System.Collections.Specialized;
using MacroEventLib;
using CatRecordLib;
using DataLib;
using static DataLib.Db;
using UtilityLib;

namespace Connex
{
    internal partial class FinalActions
    {
		#region InteractiveOnlyActions
		/// <summary>
		/// Returns the result of the last host call made, so false when m_App is null, the menu
		/// check fails, nothing is open or selected, the user answers No, or the record is only
		/// queued because the user is logged off. In the list path it is whatever the last
		/// processed record returned.
		/// </summary>
		public bool ProduceAndUpdateHoldings(bool bDisplayMessages, bool bAddIR)
		{
			bool bRetVal = false;
			if(m_App == null)
				return bRetVal;

			// Enable states are recomputed here so that IsMenuItemEnabled reflects the current
			// record and list.
			m_App.SetMenuEnableStates(null);
			// With bAddIR true the menu state is ignored, so the action runs even while its menu
			// item is disabled.
			if(!bAddIR && !m_App.IsMenuItemEnabled("ActionHoldingsProduceAndUpdateHoldingsMenu"))
				return bRetVal;

            // In the editor path the host fills this list directly; in the list path
            // AppendErrorList adds each record's errors to it.
            StringCollection strErrList = null;

            // Every path past the menu check reaches the matching StopLogEvent before returning.
            Utility.StartLogEvent("Prod.& Update");

            if(m_App.m_RecordManager != null && m_App.m_HostSession != null)
            {
                // Recording is paused so the steps inside the action are not recorded; the single
                // cookie raised below stands for the whole action.
                if(m_App.m_Oml != null && m_App.m_Oml.Recording == (int)UtilityLib.Utility.MacroKeyMapState.RECORDING)
                    m_App.m_RecordManager.MacroRecordingPaused = true;

			    // check for record in editor window
				CatRecord catRecord = m_App.m_RecordManager.GetActiveRecordFromEditor();
			    // A record open in the editor takes precedence, and the selected list rows are
			    // used only when the editor has none.
			    if(catRecord != null)
			    {
				    if(m_App.LoggedOn)
				    {
					    bool bGo = true;
					    // The confirmation only appears when the option is set. Answering No skips
					    // the host call but still reaches the macro and logging code.
					    if(m_App.m_Options.WarnIfInteractiveAction)
					    {
							string strMessage = AppDesktop.m_MessageResourceMgr.GetString("ConfirmOnlineActionImmediate", AppDesktop.m_ci);
							if(MessageBox.Show(m_App, strMessage, m_App.AppName, MessageBoxButtons.YesNo) == DialogResult.No)
								bGo = false;
					    }
					    if(bGo)
					    {
						    // The ad, all and extra-card arguments are fixed at false, false and 0
						    // here. catRecord is passed by ref, so the checks below use whatever
						    // record the host hands back.
						    bRetVal = m_App.m_HostSession.ProduceAndUpdateHoldings(ref catRecord, false, false, 0, bDisplayMessages, bAddIR, out strErrList);

                            if(catRecord.IsOnline())
                            {
                                // Only the two online brief list types have their entry
                                // invalidated, so that the list shows the updated record.
                                if(catRecord.HitListType == (int)HitList.ListType.onlineBibOlucBrief || catRecord.HitListType == (int)HitList.ListType.onlineBibOlucGLIMIRBrief)
                                    m_App.m_ListManager.InvalidateRecordInList(catRecord.HitListIndex, (HitList.ListType)catRecord.HitListType, catRecord);
                            }

                            // The record is saved before the list cells change, so the local db
                            // holds the new status and control number either way.
                            if(!catRecord.IsOnline() && catRecord.IsSavedLocally())
                            {
                                // record exists in local db: update db with status and good veltarix number								
                                m_App.m_LocalDbUI.SaveRecord(catRecord, bDisplayMessages); 
                                if(!bRetVal)
                                {	// reset unsuccessful statuses
                                    // On failure Produce is marked failed and DeleteHoldings,
                                    // UpdateHoldings and Validate are blanked. On success Produce
                                    // is marked complete and Validate is left as it was.
                                    m_App.m_ListManager.UpdateActionStatus((int)catRecord.HitListType, Utility.FinalActions.Produce, catRecord.HitListIndex, Utility.ActionsStatus.eFailed, true);
                                    m_App.m_ListManager.UpdateActionStatus((int)catRecord.HitListType, Utility.FinalActions.DeleteHoldings, catRecord.HitListIndex, Utility.ActionsStatus.eBlank, true);
                                    m_App.m_ListManager.UpdateActionStatus((int)catRecord.HitListType, Utility.FinalActions.UpdateHoldings, catRecord.HitListIndex, Utility.ActionsStatus.eBlank, true);
                                    m_App.m_ListManager.UpdateActionStatus((int)catRecord.HitListType, Utility.FinalActions.Validate, catRecord.HitListIndex, Utility.ActionsStatus.eBlank, true);
                                }
                                else
                                {
                                    // The control number read after the host call fills the row's
                                    // VELTARIX control column, and the row is flagged as held.
                                    string strVELTARIXNo = catRecord.GetControlNumber();
                                    m_App.m_ListManager.UpdateCellText(catRecord.HitListType, "ListHeadingVELTARIXControl", catRecord.HitListIndex, strVELTARIXNo, false);
                                    m_App.m_ListManager.SetHeldStatus(catRecord.HitListType, catRecord.HitListIndex, true);
                                    m_App.m_ListManager.UpdateActionStatus((int)catRecord.HitListType, Utility.FinalActions.Produce, catRecord.HitListIndex, Utility.ActionsStatus.eComplete, true);
                                    m_App.m_ListManager.UpdateActionStatus((int)catRecord.HitListType, Utility.FinalActions.DeleteHoldings, catRecord.HitListIndex, Utility.ActionsStatus.eBlank, true);
                                    m_App.m_ListManager.UpdateActionStatus((int)catRecord.HitListType, Utility.FinalActions.UpdateHoldings, catRecord.HitListIndex, Utility.ActionsStatus.eBlank, true);
                                }
                            }


						    // update action status panels
						    if(bRetVal)
						    {
							    // The status bar follows the same rules as the list row: Validate
							    // is blanked only on failure.
							    m_App.AppStatusBar.Produce = Utility.ActionsStatus.eComplete;
							    m_App.AppStatusBar.DeleteHoldings = Utility.ActionsStatus.eBlank;
							    m_App.AppStatusBar.UpdateHoldings = Utility.ActionsStatus.eBlank;
						    }
						    else
						    {
							    m_App.AppStatusBar.Produce = Utility.ActionsStatus.eFailed;
							    m_App.AppStatusBar.DeleteHoldings = Utility.ActionsStatus.eBlank;
							    m_App.AppStatusBar.UpdateHoldings = Utility.ActionsStatus.eBlank;
							    m_App.AppStatusBar.Validate = Utility.ActionsStatus.eBlank;
						    }
					    }
				    }
				    else
				    {
					    // Logged off means no host call: Produce is set to eBatchReady on the
					    // record, the list row and the status bar, and the record is saved
					    // locally, while bRetVal stays false. This call passes false; the list
					    // path passes true.
					    ClearAllBatchReadyStatuses(catRecord, false);
					    catRecord.ProduceStatus = Utility.ActionsStatus.eBatchReady;
						m_App.m_ListManager.UpdateActionStatus((int)catRecord.HitListType, Utility.FinalActions.Produce, catRecord.HitListIndex, Utility.ActionsStatus.eBatchReady, true);
					    // update record in local db
					    m_App.m_LocalDbUI.SaveRecord(catRecord, bDisplayMessages); 

					    m_App.AppStatusBar.Produce = Utility.ActionsStatus.eBatchReady;
				    }
			    }
			    else if(m_App.m_ListManager != null)
			    {
				    // ListMode stays true until after RefreshActiveList, and no return happens in
				    // between.
				    HostUI.ListMode = true;

				    bool bGo = true;
				    // In list mode the prompt appears only when logged on, so marking records
				    // batch-ready never asks first.
				    if(m_App.LoggedOn && m_App.m_Options.WarnIfInteractiveAction)
				    {
						string strMessage = AppDesktop.m_MessageResourceMgr.GetString("ConfirmOnlineActionImmediate", AppDesktop.m_ci);
						if(MessageBox.Show(m_App, strMessage, m_App.AppName, MessageBoxButtons.YesNo) == DialogResult.No)
							bGo = false;
				    }

				    if(bGo)
				    {
					    int[] nListIndices = null;
					    HitList hitList;
					    // If nothing is selected, or the host session or the local bib db is
					    // missing, no record is touched, but the list is still refreshed and
					    // ListMode reset.
					    if(m_App.m_ListManager.GetListSelectedIndexs(out nListIndices, out hitList))
					    {
						    if(nListIndices != null && hitList != null)
						    {
							    if(m_App.m_HostSession != null && m_App.m_LocalDbUI.m_LocalDBBib != null)
							    {
								    bGo = true;
								    bool bOnline = hitList.IsOnlineList();
								    // Open editor windows for the list's db type, online or local,
								    // are closed before its records are fetched.
								    if(bOnline)
									    m_App.m_RecordManager.CloseRecordWindows(Db.Type.onlineBibOluc);
								    else
									    m_App.m_RecordManager.CloseRecordWindows(Db.Type.localBib);

								    m_App.Refresh();

									string strMessage;
                                    string strSeperator = "";
                                    // The separator heads each record's errors in the error list;
                                    // it stays empty when messages are off, and then no errors are
                                    // appended.
                                    if(bDisplayMessages)
                                    {
                                        strMessage = AppDesktop.m_MessageResourceMgr.GetString("ValidationSuccess", AppDesktop.m_ci);
                                        if(bOnline)
                                            strSeperator = AppDesktop.m_MessageResourceMgr.GetString("ValidationSeperatorOnline", AppDesktop.m_ci);
                                        else
                                            strSeperator = AppDesktop.m_MessageResourceMgr.GetString("ValidationSeperatorLocal", AppDesktop.m_ci);
                                    }

								    StringCollection strRecordErrList = null;

								    // The loop stops early once bGo is false.
								    // RecordGetFailedPrompt sets bGo when a row cannot be fetched
								    // or its actions are not allowed.
								    for (int j = 0; j < nListIndices.GetLength(0) && bGo != false; j++)
								    {
									    bool RecordFromLocalDb = false;

									    int nDbId = 0;
									    int nRecNo = 0;
									    // The db id and record number are used only by the online
									    // fetch; the local fetch needs only the list index.
									    m_App.m_ListManager.GetListItemInfo(nListIndices[j], out nDbId, out nRecNo);
									    int nRecID;

									    if(bOnline)
									    {
										    // A positive nRecID means the fetch worked. Only a
										    // successful local fetch sets RecordFromLocalDb, which
										    // later triggers the save and UnlockRecord for that
										    // record.
										    nRecID = (int)m_App.m_HostSession.GetItem(hitList, nListIndices[j], nDbId, nRecNo, false, false, out catRecord);
									    }
									    else
									    {
										    nRecID = m_App.m_LocalDbUI.GetItem(hitList, nListIndices[j], false, out catRecord);
										    if(nRecID > 0)
											    RecordFromLocalDb = true;
									    }

									    if(nRecID > 0 && catRecord  != null)
									    {
										    // make sure action is enabled
										    bool bEnabled = false;
										    // Both Produce and UpdateHoldings must be allowed for
										    // the record's state; otherwise the row goes the same
										    // way as a failed fetch.
										    bEnabled = m_App.IsActionAllowed(StatesTable.ActionLabels.eProduce, catRecord) && m_App.IsActionAllowed(StatesTable.ActionLabels.eUpdateHoldings, catRecord);
										    if(m_App.LoggedOn)
										    {
											    if(bEnabled)
											    {
												    // Host messages are off for each record, and errors
												    // go to strRecordErrList instead. The edit session
												    // id is cleared after every host call, whether it
												    // succeeded or not.
												    bRetVal = m_App.m_HostSession.ProduceAndUpdateHoldings(ref catRecord, false, false, 0, false, bAddIR, out strRecordErrList);
												    m_App.m_HostSession.ClearEditSessionID(false, catRecord);

												    if(!bRetVal)
												    {
													    // These are the same status rules as the editor
													    // path, except that the last argument is false here.
													    m_App.m_ListManager.UpdateActionStatus((int)hitList.Type, Utility.FinalActions.Produce, nListIndices[j], Utility.ActionsStatus.eFailed, false);
													    m_App.m_ListManager.UpdateActionStatus((int)hitList.Type, Utility.FinalActions.DeleteHoldings, nListIndices[j], Utility.ActionsStatus.eBlank, false);
													    m_App.m_ListManager.UpdateActionStatus((int)hitList.Type, Utility.FinalActions.UpdateHoldings, nListIndices[j], Utility.ActionsStatus.eBlank, false);
													    m_App.m_ListManager.UpdateActionStatus((int)hitList.Type, Utility.FinalActions.Validate, nListIndices[j], Utility.ActionsStatus.eBlank, false);
												    }
												    else
												    {
													    string strVELTARIXNo = catRecord.GetControlNumber();
													    m_App.m_ListManager.UpdateCellText(catRecord.HitListType, "ListHeadingVELTARIXControl", nListIndices[j], strVELTARIXNo, false);

													    m_App.m_ListManager.SetHeldStatus((int)hitList.Type, nListIndices[j], true);

													    m_App.m_ListManager.UpdateActionStatus((int)hitList.Type, Utility.FinalActions.Produce, nListIndices[j], Utility.ActionsStatus.eComplete, false);
													    m_App.m_ListManager.UpdateActionStatus((int)hitList.Type, Utility.FinalActions.DeleteHoldings, nListIndices[j], Utility.ActionsStatus.eBlank, false);
													    m_App.m_ListManager.UpdateActionStatus((int)hitList.Type, Utility.FinalActions.UpdateHoldings, nListIndices[j], Utility.ActionsStatus.eBlank, false);
													    // A successfully processed online row is removed
													    // from the list; local rows stay and show their new
													    // statuses.
													    if(bOnline)
													    {
														    m_App.m_ListManager.DeleteListEntry(nListIndices[j], hitList.Type);
													    }
												    }
												    // Local records are saved with messages off, and
												    // only when the host call was made.
												    if(RecordFromLocalDb)
												    {
													    // update record in local db
													    m_App.m_LocalDbUI.SaveRecord(catRecord, false); 
												    }
											    }
											    else
												    bGo = RecordGetFailedPrompt(nDbId, hitList);
										    }
										    else // !LoggedOn
										    {
											    if(bEnabled)
											    {
												    // Batch marking for a list row uses true here and
												    // SaveAllStatuses instead of SaveRecord, with the
												    // caller's bDisplayMessages.
												    ClearAllBatchReadyStatuses(catRecord, true);
												    catRecord.ProduceStatus = Utility.ActionsStatus.eBatchReady;
												    m_App.m_ListManager.UpdateActionStatus((int)hitList.Type, Utility.FinalActions.Produce, nListIndices[j], Utility.ActionsStatus.eBatchReady, false);
												    // update record in local db
												    m_App.m_LocalDbUI.SaveAllStatuses(catRecord, bDisplayMessages); 
											    }
											    else
												    bGo = RecordGetFailedPrompt(nDbId, hitList);
										    }
										    // unlock record 
										    if(RecordFromLocalDb)
											    m_App.m_LocalDbUI.UnlockRecord(catRecord);

										    // Savefile records are reported under their
										    // SavefileNumber instead of the list's db id.
										    if(bDisplayMessages && strRecordErrList != null)
										    {
											    if(catRecord.IsSavefileRecord())
												    nDbId = catRecord.SavefileNumber;
                                                // The separator and id label this record's errors as
                                                // they are added to the shared strErrList.
                                                AppendErrorList(strSeperator, nDbId, strRecordErrList, ref strErrList);
										    }
									    }
									    else
										    bGo = RecordGetFailedPrompt(nDbId, hitList);
								    }	// records to process
							    }
						    }
					    }	// items are selected
				    }
				    // This runs whether or not the user confirmed or anything was processed.
				    m_App.m_ListManager.RefreshActiveList();

				    HostUI.ListMode = false;
			    }	// m_ActiveListWindow
                // Recording resumes only if the macro is still recording, and the cookie carries
                // just the action name.
                if(m_App.m_Oml != null && m_App.m_Oml.Recording == (int)UtilityLib.Utility.MacroKeyMapState.RECORDING)
			    {
				    m_App.m_RecordManager.MacroRecordingPaused = false;
                    MacroCookie cookie = new MacroCookie("ProduceAndUpdateHoldings", null);
                    MacroEventArgs mea = new MacroEventArgs(cookie);
                    m_App.m_MacroEvent(this, mea);
			    }
            }
			// The errors window is activated whenever messages are on, even if no errors were
			// gathered.
			if (bDisplayMessages)
				ActivateErrorsWindow();

			Utility.StopLogEvent("Prod.& Update", "Final Actions");
			return bRetVal;
		}
        
 
		/// <summary>
		/// Follows the same flow as ProduceAndUpdateHoldings, but forwards bAdFlag, bAllFlag and
		/// nExtraCards to the host. When logged off it stores them on the record as a
		/// BatchAltProduce so the batch run can use them.
		/// </summary>
		public bool AltProduceAndUpdateHoldings(bool bAdFlag, bool bAllFlag, int nExtraCards, bool bDisplayMessages, bool bAddIR)
		{
			bool bRetVal = false;
			if(m_App == null)
				return bRetVal;

			m_App.SetMenuEnableStates(null);
			// This action is gated by its own menu item, and bAddIR can override it in the same
			// way.
			if(!bAddIR && !m_App.IsMenuItemEnabled("ActionHoldingsAlternateProduceAndUpdateMenu"))
				return bRetVal;

            StringCollection strErrList = null;

			Utility.StartLogEvent("AltProd & Update");

			if(m_App.m_HostSession != null && m_App.m_RecordManager != null)
			{
                if(m_App.m_Oml != null && m_App.m_Oml.Recording == (int)UtilityLib.Utility.MacroKeyMapState.RECORDING)
					m_App.m_RecordManager.MacroRecordingPaused = true;
				// check for record in editor window
				CatRecord catRecord = m_App.m_RecordManager.GetActiveRecordFromEditor();
				if(catRecord != null)
				{
					if(m_App.LoggedOn)
					{
						bool bGo = true;

						if (m_App.m_Options.WarnIfInteractiveAction)
						{
							string strMessage = AppDesktop.m_MessageResourceMgr.GetString("ConfirmOnlineActionImmediate", AppDesktop.m_ci);
							if(MessageBox.Show(m_App, strMessage, m_App.AppName, MessageBoxButtons.YesNo) == DialogResult.No)
								bGo = false;
						}
						if(bGo)
						{
							// The caller's ad, all and extra-card values are forwarded here,
							// unlike the plain action.
							bRetVal = m_App.m_HostSession.ProduceAndUpdateHoldings(ref catRecord, bAdFlag, bAllFlag, nExtraCards, bDisplayMessages, bAddIR, out strErrList);
							// Only the Produce panel of the status bar changes here; the other
							// panels keep their values.
							if(!bRetVal)
							{
								m_App.AppStatusBar.Produce = Utility.ActionsStatus.eFailed;
							}
							else
							{
								m_App.AppStatusBar.Produce = Utility.ActionsStatus.eComplete;
							}

                            if(catRecord.IsOnline())
                            {
                                if(catRecord.HitListType == (int)HitList.ListType.onlineBibOlucBrief || catRecord.HitListType == (int)HitList.ListType.onlineBibOlucGLIMIRBrief)
                                    m_App.m_ListManager.InvalidateRecordInList(catRecord.HitListIndex, (HitList.ListType)catRecord.HitListType, catRecord);
                            }

                            // The local save and list updates follow the same rules as the plain
                            // action's editor path.
                            if(!catRecord.IsOnline() && catRecord.IsSavedLocally())
                            {
                                // record exists in local db: update db with status and good veltarix number
                                m_App.m_LocalDbUI.SaveRecord(catRecord, bDisplayMessages); 
                                if(!bRetVal)
                                {	// reset unsuccessful statuses
                                    m_App.m_ListManager.UpdateActionStatus((int)catRecord.HitListType, Utility.FinalActions.Produce, catRecord.HitListIndex, Utility.ActionsStatus.eFailed, true);
                                    m_App.m_ListManager.UpdateActionStatus((int)catRecord.HitListType, Utility.FinalActions.DeleteHoldings, catRecord.HitListIndex, Utility.ActionsStatus.eBlank, true);
                                    m_App.m_ListManager.UpdateActionStatus((int)catRecord.HitListType, Utility.FinalActions.UpdateHoldings, catRecord.HitListIndex, Utility.ActionsStatus.eBlank, true);
                                    m_App.m_ListManager.UpdateActionStatus((int)catRecord.HitListType, Utility.FinalActions.Validate, catRecord.HitListIndex, Utility.ActionsStatus.eBlank, true);
                                }
                                else
                                {
                                    string strVELTARIXNo = catRecord.GetControlNumber();
                                    m_App.m_ListManager.UpdateCellText(catRecord.HitListType, "ListHeadingVELTARIXControl", catRecord.HitListIndex, strVELTARIXNo, false);
                                    m_App.m_ListManager.SetHeldStatus(catRecord.HitListType, catRecord.HitListIndex, true);
                                    m_App.m_ListManager.UpdateActionStatus((int)catRecord.HitListType, Utility.FinalActions.Produce, catRecord.HitListIndex, Utility.ActionsStatus.eComplete, true);
                                    m_App.m_ListManager.UpdateActionStatus((int)catRecord.HitListType, Utility.FinalActions.DeleteHoldings, catRecord.HitListIndex, Utility.ActionsStatus.eBlank, true);
                                    m_App.m_ListManager.UpdateActionStatus((int)catRecord.HitListType, Utility.FinalActions.UpdateHoldings, catRecord.HitListIndex, Utility.ActionsStatus.eBlank, true);
                                }
                            }
						}
					}
					else
					{
						// The three options are attached to the record through
						// SetBatchAltProduceInfo before it is saved.
						BatchAltProduce batchAltProduce = new BatchAltProduce();
						batchAltProduce.bAdProduce = bAdFlag;
						batchAltProduce.bAllProduce = bAllFlag;
						batchAltProduce.nExtraCards = nExtraCards;
						m_App.m_LocalDbUI.SetBatchAltProduceInfo(catRecord, batchAltProduce);
						ClearAllBatchReadyStatuses(catRecord, false);
						catRecord.ProduceStatus = Utility.ActionsStatus.eBatchReady;
						// update record in local db
						m_App.m_LocalDbUI.SaveRecord(catRecord, bDisplayMessages); 

						// Both the status bar and the list row show eBatchReady, and bRetVal stays
						// false.
						m_App.AppStatusBar.Produce = Utility.ActionsStatus.eBatchReady;
						m_App.m_ListManager.UpdateActionStatus((int)catRecord.HitListType, Utility.FinalActions.Produce, catRecord.HitListIndex, Utility.ActionsStatus.eBatchReady, true);
					}
				}
				else if(m_App.m_ListManager != null)
				{
					HostUI.ListMode = true;

					bool bGo = true;
					if(m_App.LoggedOn && m_App.m_Options.WarnIfInteractiveAction)
					{
						string strMessage = AppDesktop.m_MessageResourceMgr.GetString("ConfirmOnlineActionImmediate", AppDesktop.m_ci);
						if(MessageBox.Show(m_App, strMessage, m_App.AppName, MessageBoxButtons.YesNo) == DialogResult.No)
							bGo = false;
					}

					if(bGo)
					{
						int[] nListIndices = null;
						HitList hitList;
						if(m_App.m_ListManager.GetListSelectedIndexs(out nListIndices, out hitList) )
						{
							if(nListIndices != null && hitList != null)
							{
								// The same guards as the plain action apply: a host session and
								// the local bib db are required before any row is processed.
								if(m_App.m_HostSession != null && m_App.m_LocalDbUI.m_LocalDBBib != null)
								{
									bGo = true;
									bool bOnline = hitList.IsOnlineList();
									if(bOnline)
										m_App.m_RecordManager.CloseRecordWindows(Db.Type.onlineBibOluc);
									else
										m_App.m_RecordManager.CloseRecordWindows(Db.Type.localBib);

									m_App.Refresh();

									string strMessage;
                                    string strSeperator = "";

                                    if(bDisplayMessages)
                                    {
                                        strMessage = AppDesktop.m_MessageResourceMgr.GetString("ValidationSuccess", AppDesktop.m_ci);
                                        if(bOnline)
                                            strSeperator = AppDesktop.m_MessageResourceMgr.GetString("ValidationSeperatorOnline", AppDesktop.m_ci);
                                        else
                                            strSeperator = AppDesktop.m_MessageResourceMgr.GetString("ValidationSeperatorLocal", AppDesktop.m_ci);
                                    }

									StringCollection strRecordErrList = null;

									// The loop ends early on a false bGo, as in the plain action.
									for (int j = 0; j < nListIndices.GetLength(0) && bGo != false; j++)
									{
										bool bDoForLocalRecord = false;

										int nDbId = 0;
										int nRecNo = 0;
										m_App.m_ListManager.GetListItemInfo(nListIndices[j], out nDbId, out nRecNo);
										int nRecID;

										if(bOnline)
										{
											nRecID = (int)m_App.m_HostSession.GetItem(hitList, nListIndices[j], nDbId, nRecNo, false, false, out catRecord);
										}
										else
										{
											nRecID = m_App.m_LocalDbUI.GetItem(hitList, nListIndices[j], false, out catRecord);
											if(nRecID > 0)
												bDoForLocalRecord = true;
										}
										if(nRecID > 0 && catRecord  != null )
										{
											// make sure action is enabled
											bool bEnabled = false;
											// Both Produce and UpdateHoldings must be allowed
											// before the host is called or the record is queued.
											bEnabled = m_App.IsActionAllowed(StatesTable.ActionLabels.eProduce, catRecord) && m_App.IsActionAllowed(StatesTable.ActionLabels.eUpdateHoldings, catRecord);
											if(m_App.LoggedOn)
											{
												if(bEnabled)
												{
													// Per-record host messages are off, but the caller's
													// alternate options are passed for every selected
													// row.
													bRetVal = m_App.m_HostSession.ProduceAndUpdateHoldings(ref catRecord, bAdFlag, bAllFlag, nExtraCards, false, bAddIR, out strRecordErrList);
													m_App.m_HostSession.ClearEditSessionID(false, catRecord);

													if(!bRetVal)
													{
														m_App.m_ListManager.UpdateActionStatus((int)hitList.Type, Utility.FinalActions.Produce, nListIndices[j], Utility.ActionsStatus.eFailed, false);
														m_App.m_ListManager.UpdateActionStatus((int)hitList.Type, Utility.FinalActions.DeleteHoldings, nListIndices[j], Utility.ActionsStatus.eBlank, false);
														m_App.m_ListManager.UpdateActionStatus((int)hitList.Type, Utility.FinalActions.UpdateHoldings, nListIndices[j], Utility.ActionsStatus.eBlank, false);
														m_App.m_ListManager.UpdateActionStatus((int)hitList.Type, Utility.FinalActions.Validate, nListIndices[j], Utility.ActionsStatus.eBlank, false);
													}
													else
													{
														string strVELTARIXNo = catRecord.GetControlNumber();
														// A successful row gets the returned control number,
														// the held flag and a complete Produce status.
														m_App.m_ListManager.UpdateCellText((int)hitList.Type, "ListHeadingVELTARIXControl", nListIndices[j], strVELTARIXNo, false);

														m_App.m_ListManager.SetHeldStatus((int)hitList.Type, nListIndices[j], true);

														m_App.m_ListManager.UpdateActionStatus((int)hitList.Type, Utility.FinalActions.Produce, nListIndices[j], Utility.ActionsStatus.eComplete, false);
														m_App.m_ListManager.UpdateActionStatus((int)hitList.Type, Utility.FinalActions.DeleteHoldings, nListIndices[j], Utility.ActionsStatus.eBlank, false);
														m_App.m_ListManager.UpdateActionStatus((int)hitList.Type, Utility.FinalActions.UpdateHoldings, nListIndices[j], Utility.ActionsStatus.eBlank, false);
														// A successful online row is removed from the list.
														if(bOnline)
														{
															m_App.m_ListManager.DeleteListEntry(nListIndices[j], hitList.Type);
														}
													}
												}
												else
													bGo = RecordGetFailedPrompt(nDbId, hitList);
												// This save sits outside the allowed check, so when
												// logged on every local record is saved, including
												// one that failed it.
												if(bDoForLocalRecord)
												{
													// update record in local db
													m_App.m_LocalDbUI.SaveRecord(catRecord, false); 
												}
											}
											else // !LoggedOn
											{
												if(bEnabled)
												{
													// Each queued row gets its own BatchAltProduce
													// carrying the same three options.
													BatchAltProduce batchAltProduce = new BatchAltProduce();
													batchAltProduce.bAdProduce = bAdFlag;
													batchAltProduce.bAllProduce = bAllFlag;
													batchAltProduce.nExtraCards = nExtraCards;
													m_App.m_LocalDbUI.SetBatchAltProduceInfo(catRecord, batchAltProduce);

													// Batch marking uses true here, then saves with
													// SaveAllStatuses as in the plain list path.
													ClearAllBatchReadyStatuses(catRecord, true);
													catRecord.ProduceStatus = Utility.ActionsStatus.eBatchReady;
													m_App.m_ListManager.UpdateActionStatus((int)hitList.Type, Utility.FinalActions.Produce, nListIndices[j], Utility.ActionsStatus.eBatchReady, false);
													// update record in local db
													m_App.m_LocalDbUI.SaveAllStatuses(catRecord, bDisplayMessages); 
												}
												else
													bGo = RecordGetFailedPrompt(nDbId, hitList);
											}
											// Errors are appended before the unlock here, the
											// reverse of the plain action.
											if(bDisplayMessages && strRecordErrList != null)
											{
												if(catRecord.IsSavefileRecord())
													nDbId = catRecord.SavefileNumber;
                                                // Savefile records have already swapped in their
                                                // SavefileNumber for the id by this point.
                                                AppendErrorList(strSeperator, nDbId, strRecordErrList, ref strErrList);
											}
											// unlock record 
											if(bDoForLocalRecord)
												m_App.m_LocalDbUI.UnlockRecord(catRecord);

										}
										else
											bGo = RecordGetFailedPrompt(nDbId, hitList);
									}	// records to process
								}
							}
						}	// items are selected
					}
					// The list is refreshed once after all rows are processed.
					m_App.m_ListManager.RefreshActiveList();

					HostUI.ListMode = false;
				}	// m_ActiveListWindow
                // The cookie records the options so a replay repeats them.
                if(m_App.m_Oml != null && m_App.m_Oml.Recording == (int)UtilityLib.Utility.MacroKeyMapState.RECORDING)
                {
                    m_App.m_RecordManager.MacroRecordingPaused = false;
                    MacroCookie cookie = new MacroCookie("AltProduceAndUpdateHoldings", null);
                    // Parameters go in a fixed order: ad flag, all flag, then extra cards. The
                    // bools are stored as their ToString text.
                    cookie.AddParameter(bAdFlag.ToString(), MacroCookie.Type.Bool);
                    cookie.AddParameter(bAllFlag.ToString(), MacroCookie.Type.Bool);
                    cookie.AddParameter(nExtraCards.ToString(), MacroCookie.Type.Number);
                    MacroEventArgs mea = new MacroEventArgs(cookie);
                    m_App.m_MacroEvent(this, mea);
                }
			}
			if (bDisplayMessages)
				ActivateErrorsWindow();

			Utility.StopLogEvent("AltProd & Update", "Final Actions");
			return bRetVal;
		}

		/// <summary>
		/// Lock works only on the record open in the editor and only when logged on; there is no
		/// list or batch path. It returns LockMaster's result, or false when the menu is disabled
		/// or no record is open.
		/// </summary>
		public bool Lock(bool bDisplayMessages)
		{
			bool bRetVal = false;
			if(m_App == null)
				return bRetVal;

			m_App.SetMenuEnableStates(null);
			// Logging and the macro cookie happen only when the menu item is enabled.
			if(m_App.IsMenuItemEnabled("ActionLockWorldCatRecordMenu"))
			{
				Utility.StartLogEvent("Lock");

				if(m_App.LoggedOn && m_App.m_HostSession != null && m_App.m_RecordManager != null)
				{
                    if(m_App.m_Oml != null && m_App.m_Oml.Recording == (int)UtilityLib.Utility.MacroKeyMapState.RECORDING)
						m_App.m_RecordManager.MacroRecordingPaused = true;
					// check for record in editor window
					CatRecord catRecord = m_App.m_RecordManager.GetActiveRecordFromEditor();
					// With no editor record, bRetVal stays false, but the macro cookie is still
					// raised while recording.
					if(catRecord != null)
						bRetVal = m_App.m_HostSession.LockMaster(ref catRecord, bDisplayMessages);

                    // The cookie for this action carries no parameters.
                    if(m_App.m_Oml != null && m_App.m_Oml.Recording == (int)UtilityLib.Utility.MacroKeyMapState.RECORDING)
					{
						m_App.m_RecordManager.MacroRecordingPaused = false;
                        MacroCookie cookie = new MacroCookie("Lock", null);
						MacroEventArgs mea = new MacroEventArgs(cookie);
						m_App.m_MacroEvent(this, mea);
					}
				}
				Utility.StopLogEvent("Lock", "Final Actions");
			}
			return bRetVal;
		}

		/// <summary>
		/// Release applies only to the editor record and only when logged on. It returns the host's
		/// Release result and also clears local lock information for records saved locally.
		/// </summary>
		public bool Release(bool bDisplayMessages)
		{
			bool bRetVal = false;
			if(m_App == null)
				return bRetVal;

            m_App.SetMenuEnableStates(null);
			// When the menu item is disabled, nothing is logged and false is returned.
			if(m_App.IsMenuItemEnabled("ActionReleaseRecordLockMenu"))
			{
				Utility.StartLogEvent("Release");

				if(m_App.LoggedOn && m_App.m_HostSession != null && m_App.m_RecordManager != null)
				{
                    if(m_App.m_Oml != null && m_App.m_Oml.Recording == (int)UtilityLib.Utility.MacroKeyMapState.RECORDING)
						m_App.m_RecordManager.MacroRecordingPaused = true;
					// check for record in editor window
					CatRecord catRecord = m_App.m_RecordManager.GetActiveRecordFromEditor();
					if(catRecord != null)
					{
						bRetVal = m_App.m_HostSession.Release(catRecord, bDisplayMessages);
						// The local save and cell clearing run whatever Release returned.
						if(!catRecord.IsOnline() && catRecord.IsSavedLocally())
						{
							// record exists in local db: clear lock status
							m_App.m_LocalDbUI.SaveRecord(catRecord, bDisplayMessages); 
							// The Locked and LockExpiration cells are blanked only when
							// HitListIndex is greater than zero.
							if (catRecord.HitListIndex > 0)
							{
								m_App.m_ListManager.UpdateCellText(catRecord.HitListType, "ListHeadingLocked", catRecord.HitListIndex, "", true);
								m_App.m_ListManager.UpdateCellText(catRecord.HitListType, "ListHeadingLockExpiration", catRecord.HitListIndex, "", true);
							}
						}
					}

					if(m_App.m_Oml != null && m_App.m_Oml.Recording == (int)UtilityLib.Utility.MacroKeyMapState.RECORDING)
					{
						m_App.m_RecordManager.MacroRecordingPaused = false;
                        // The cookie is named ReleaseRecordLock rather than after this method.
                        MacroCookie cookie = new MacroCookie("ReleaseRecordLock", null);
						MacroEventArgs mea = new MacroEventArgs(cookie);
						m_App.m_MacroEvent(this, mea);
					}
				}

				// StopLogEvent runs whether or not the user is logged on, as long as the menu item
				// was enabled.
				Utility.StopLogEvent("Release", "Final Actions");
			}
			return bRetVal;
		}

		#endregion	// InteractiveOnlyActions
	}
}
