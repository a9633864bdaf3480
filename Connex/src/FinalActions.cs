/*
 * Runs three record actions (validate, update holdings, delete holdings) through the host session,
 * either on the record in the active editor or, when the editor yields no record, on each selected
 * entry of the active hit list. Each public action first recomputes menu enable states and stops
 * when its menu item is disabled; UpdateHoldings skips that check when bAddIR is set. After the
 * work, results go back to the local database, the status bar and the list's action-status icons.
 * Macro recording is paused around the work and resumed afterwards, when a macro cookie is raised.
 * HostUI.ListMode stays true while a list is processed. RecordGetFailedPrompt decides whether a
 * list loop goes on after a record cannot be fetched or is not allowed.
 */
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using DataLib;
using UtilityLib;
using CatRecordLib;
using MacroEventLib;

namespace Connex
{
	internal partial class FinalActions
	{
		//===================================================================
		// export XML header line
		//===================================================================
		public const string m_sExportXMLHeader = 
			"<collection xmlns='http://www.loc.gov/MARC21/slim' " +
				"xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance' " +
				"xsi:schemaLocation='http://www.loc.gov/standards/marcxml/schema/MARC21slim.xsd'>";

		/// <summary>
		/// Parent desktop form given to the constructor. Every action reaches the record manager,
		/// host session, local database UI, list manager and status bar through it, and each action
		/// returns straight away when it is null.
		/// </summary>
		private AppDesktop m_App;		
		/// <summary>
		/// Backing field for AppExportHandler; stays null until that property is first read.
		/// </summary>
		private ExportHandler m_ExportHandler;
		private bool m_bDCExportRunning;
		private bool m_bXMLExportRunning;
		/// <summary>
		/// Creates one ExportHandler bound to m_App on the first read and returns that same
		/// instance on later reads.
		/// </summary>
		public ExportHandler AppExportHandler
		{
			get
			{
				if (m_ExportHandler == null)
				{
					m_ExportHandler = new ExportHandler(m_App);
				}
				return m_ExportHandler;
			}
		}
		/// <summary>
		/// Only stores the parent form, so the export handler is created later, on demand.
		/// </summary>
		public FinalActions(AppDesktop parentForm)
		{
			m_App = parentForm;
		}

		/// <summary>
		/// Returns -1 when there is no app or record manager, and 0 when the menu item is disabled
		/// or nothing failed. In single-record mode it returns the host session's status. In list
		/// mode it returns the sum of the statuses of records that came back with an error list:
		/// for example, two such records with statuses 1 and 2 give 3. scValidationErrList stays
		/// null unless errors were collected.
		/// </summary>
		public short Validate(bool bDisplayMessages, 
			out StringCollection scValidationErrList)
		{
			// Starts at 0, which the code treats as "passed": the disabled-menu return below
			// reports 0, and a status of 0 sets the status bar to complete.
			short nValidateStatus = 0;
			// The out parameter has to be assigned before the first return; null here means no
			// errors were gathered.
			scValidationErrList = null;

			if (m_App == null || m_App.m_RecordManager == null)
				return -1;

			// Menu states are recomputed before the enabled check below reads them, so the gate
			// reflects the current editor and list context.
			m_App.SetMenuEnableStates(null);
			// When the validate item is disabled the method returns 0 before starting the log
			// event, so nothing is logged.
			if (!m_App.IsMenuItemEnabled("EditValidateMenu"))
				return nValidateStatus;

			// Paired with StopLogEvent at the end. No return statement exists between the two, so
			// every path past this point reaches the stop.
			Utility.StartLogEvent("Validate");
			// Without a host session no validation runs, but the errors window is still activated
			// and the log event stopped.
			if (m_App.m_HostSession != null)
			{
				if (m_App.m_Oml != null && 
					m_App.m_Oml.Recording == (int)UtilityLib.Utility.MacroKeyMapState.RECORDING)
				{
					// we do NOT want macros to record events that happen in OCN-produce:
					m_App.m_RecordManager.MacroRecordingPaused = true;
				}
				// The flag is raised only for this one fetch and lowered right after, so later
				// editor fetches run with it off.
				m_App.m_RecordManager.IncludeScriptCodeForNonMarc = true;
				// A null result means no record editor is active, and the method falls through to
				// the list branch below.
				CatRecord pRecord = (CatRecord)
					m_App.m_RecordManager.GetActiveRecordFromEditor();
				m_App.m_RecordManager.IncludeScriptCodeForNonMarc = false;

				if (pRecord != null)
				{
					//-----------------------------------------------------
					// just handle this record:
					//-----------------------------------------------------
					nValidateStatus = 
						m_App.m_HostSession.Validate(ref pRecord, 
						bDisplayMessages, out scValidationErrList);
					// Any nonzero status counts as failed for the status bar; only 0 counts as
					// complete.
					if (nValidateStatus != 0)
					{
						m_App.AppStatusBar.Validate = 
							Utility.ActionsStatus.eFailed;
					}
					else
					{
						m_App.AppStatusBar.Validate = 
							Utility.ActionsStatus.eComplete;
					}

					// update LISTS if this record came from there:
					if (pRecord.IsOnline() && pRecord.HitListType == (int)HitList.ListType.onlineBibOlucBrief)
					{
						// Only records from the online brief list are refreshed in their list
						// here; other online lists keep their entry as it was.
						m_App.m_ListManager.InvalidateRecordInList(
							pRecord.HitListIndex, 
							(HitList.ListType)pRecord.HitListType, pRecord);
					}
					// A local record that was already saved is saved again so its new status
					// persists, and its list icon is set to match the result.
					if (!pRecord.IsOnline() && 
						pRecord.IsSavedLocally())
					{
						//-------------------------------------------------
						// DO LOCALS MATH:
						//-------------------------------------------------
						m_App.m_LocalDbUI.SaveRecord(pRecord, 
							bDisplayMessages);

						if (nValidateStatus != 0)
						{
							m_App.m_ListManager.UpdateActionStatus(
								pRecord.HitListType, 
								Utility.FinalActions.Validate, 
								pRecord.HitListIndex,
								Utility.ActionsStatus.eFailed, 
								true);
						}
						else
						{
							m_App.m_ListManager.UpdateActionStatus(
								pRecord.HitListType, 
								Utility.FinalActions.Validate, 
								pRecord.HitListIndex,
								Utility.ActionsStatus.eComplete, 
								true);
						}
					}
				}
				else
				{
					//-----------------------------------------------------
					// its a list, so we'll loop thru -validating each and
					// every record:
					//-----------------------------------------------------
					if (m_App.m_ListManager != null)
					{
						// Stays true for the whole loop and is reset after RefreshActiveList, even
						// when the selection check below fails.
						HostUI.ListMode = true;

						int[] iItemIndexs = null;
						HitList pList = null;

						short tempStatus = 0;
						StringCollection scTempValErrors = null;
						string sLabel = "";

						// <item index, start, number>
						int nOneItemRet = 0;
						// Filled per item by GetListItemInfo. The online fetch uses both;
						// nStartIndex also labels error lines and is passed to the failure prompt.
						int nStartIndex = 0;
						int nNumRecs = 0;

						bool bOnline = false;

						// All five conditions must hold for any record to be processed. Otherwise
						// the loop is skipped, but the list is still refreshed and list mode
						// reset.
						if (m_App.m_ListManager.GetListSelectedIndexs(
							out iItemIndexs, out pList) 
							&& iItemIndexs != null 
							&& pList != null
							&& m_App.m_HostSession != null 
							&& m_App.m_LocalDbUI.m_LocalDBBib != null)
						{
							// Cleared when RecordGetFailedPrompt returns false, which ends the
							// loop before the next item.
							bool bContinueLoop = true;
							bOnline = pList.IsOnlineList();

							//-------------------------------------------------
							// for each record in the list...
							//-------------------------------------------------	
							m_App.m_RecordManager.CloseRecordWindows(
								pList.DatabaseType);
							// Repaints the desktop after the record windows close and before the
							// item-by-item work starts.
							m_App.Refresh();

							// The separator label is only needed by AppendErrorList, which only
							// runs when messages are shown, so it is looked up only in that case.
							if (bDisplayMessages)
							{
								AppDesktop.m_MessageResourceMgr.GetString(
									"ValidationSuccess", AppDesktop.m_ci);
								if (bOnline)
								{
									sLabel = 
										AppDesktop.m_MessageResourceMgr.GetString(
										"ValidationSeperatorOnline", 
										AppDesktop.m_ci);
								}
								else
								{
									sLabel = 
										AppDesktop.m_MessageResourceMgr.GetString(
										"ValidationSeperatorLocal", 
										AppDesktop.m_ci);
								}
							}

							// GetLength(0) is the number of selected indexes; the loop also stops
							// as soon as bContinueLoop is false.
							for (int i=0; i < iItemIndexs.GetLength(0) && 
								bContinueLoop != false; i++)
							{
								m_App.m_ListManager.GetListItemInfo(
									iItemIndexs[i], out nStartIndex, 
									out nNumRecs);

								// Online items are fetched through the host session with their
								// start index and record count; local items are fetched from the
								// local database by item index alone.
								if (bOnline)
								{
									nOneItemRet = 
										(int)m_App.m_HostSession.GetItem(pList, 
										iItemIndexs[i], 
										nStartIndex, nNumRecs, 
										false, false, out pRecord);
								}
								else
								{
									nOneItemRet = 
										m_App.m_LocalDbUI.GetItem(pList, 
										iItemIndexs[i],
										false, out pRecord);
								}

								// A return of 0 or less, or a null record, counts as a failed
								// fetch and goes to the prompt in the else branch.
								if(nOneItemRet > 0 && pRecord != null)
								{
									// Records the states table does not allow to be validated are
									// not sent to the host; the user is prompted instead.
									bool allowAction = 
										m_App.IsActionAllowed(
										StatesTable.ActionLabels.eValidate, 
										pRecord);
									
									if (allowAction)
									{
										// Each record is validated with messages off; its errors
										// are merged into one combined list and shown together
										// after the loop.
										tempStatus = 
											m_App.m_HostSession.Validate(ref pRecord, 
											false, out scTempValErrors);
										// The record is saved back to where it came from whatever
										// the validation status was, and its edit session is then
										// cleared.
										if (bOnline)
										{
											m_App.m_HostSession.SaveOnline(pRecord, 
												false, false);
										}
										else
										{
											m_App.m_LocalDbUI.SaveRecord(pRecord, 
												false);
										}
										m_App.m_HostSession.ClearEditSessionID(false, 
											pRecord);

										// A record's status is added to the total only when an
										// error list came back; a nonzero status with a null list
										// adds nothing.
										if (scTempValErrors != null)
										{
											nValidateStatus += tempStatus;
											if (bDisplayMessages)
											{
												// Savefile records are labelled by their savefile
												// number rather than by the list start index.
												if (pRecord.IsSavefileRecord())
												{
													nStartIndex = 
														pRecord.SavefileNumber;
												}
												AppendErrorList(sLabel, nStartIndex, 
													scTempValErrors, ref 
														scValidationErrList);
											}
											else
											{
												// Without messages, each error is prefixed with the
												// record's 1-based position in the selection: the
												// third selected item (i = 2) gives lines starting
												// "Record 3: ".
												if (scValidationErrList == null)
												{
													scValidationErrList = 
														new StringCollection();
												}
												for (int j = 0; j < 
													scTempValErrors.Count; j++)
												{
													scValidationErrList.Add("Record "
														+ (i+1).ToString()+ ": " + 
														scTempValErrors[j]);
												}
											}
										}
									}
									else
									{
										// The record was fetched but is not allowed; the prompt's
										// answer decides whether the loop goes on.
										bContinueLoop = RecordGetFailedPrompt(
											nStartIndex, pList);
									}
									// Only a validated record gets a status; a record not
									// allowed to be validated keeps the one it has.
									if (allowAction && tempStatus != 0)
									{
										m_App.m_ListManager.UpdateActionStatus(
											(int)pList.Type, 
											Utility.FinalActions.Validate,
											iItemIndexs[i], 
											Utility.ActionsStatus.eFailed, false);
									}
									else if (allowAction)
									{
										m_App.m_ListManager.UpdateActionStatus(
											(int)pList.Type, 
											Utility.FinalActions.Validate, 
											iItemIndexs[i], 
											Utility.ActionsStatus.eComplete, 
											false);
									}
									// Local records are unlocked after every fetched item, whether
									// or not validation was allowed.
									if (!bOnline)
									{
										// unlock the record(s)
										m_App.m_LocalDbUI.UnlockRecord(pRecord);
									}
								}
								else
								{
									// Fetch failed; the prompt receives the item's start index and
									// decides whether to continue.
									bContinueLoop = RecordGetFailedPrompt(
										nStartIndex, pList);
								}
							}	
							
							// Display a list of the validation
							// errors for each record
							if (bDisplayMessages && scValidationErrList != null 
								&& scValidationErrList.Count > 0)
							{
								// Opened without a modal wait as an MDI child of the desktop, and
								// only when messages are on and at least one error line exists.
								ErrorMessageDlg dlg  =
									new ErrorMessageDlg(m_App, 
									scValidationErrList);
								dlg.MdiParent = m_App;
								dlg.Show();
							}
						}
						// Runs even when the selection check failed, so the list is redrawn with
						// any status changes.
						m_App.m_ListManager.RefreshActiveList();
						HostUI.ListMode = false;
					}	
				}

				// Same test as the pause at the top, so recording resumes only in the state that
				// paused it, and the Validate cookie is raised.
				if (m_App.m_Oml != null && 
					m_App.m_Oml.Recording == (int)UtilityLib.Utility.MacroKeyMapState.RECORDING)
				{
					m_App.m_RecordManager.MacroRecordingPaused = false;

					// The cookie carries "errorsNum" and a string "errorsList" parameter for the
					// macro recorder.
					MacroCookie macroCookie =
						new MacroCookie("Validate", "errorsNum");
					macroCookie.AddParameter("errorsList",
						MacroCookie.Type.String);
					MacroEventArgs macroEventArgs =
						new MacroEventArgs(macroCookie);
					m_App.m_MacroEvent(this, macroEventArgs);
				}
			}
			// Runs even without a host session, as long as messages are on.
			if (bDisplayMessages)
			{
				ActivateErrorsWindow();
			}
			// Closes the log event started before the host-session work.
			Utility.StopLogEvent("Validate", "Final Actions");

			return nValidateStatus;
		}

		/// <summary>
		/// bAddIR skips the menu-enabled check and is passed on to the host session. Returns the
		/// result of the last UpdateHoldings call made, or false if none ran. In a list it is
		/// overwritten per record, so results true, false, true return true.
		/// </summary>
		public bool UpdateHoldings(bool bDisplayMessages, bool bAddIR)
		{
			bool bUpdateStatus = false;

			if (m_App == null)
				return bUpdateStatus;

			m_App.SetMenuEnableStates(null);
			// With bAddIR set, the update proceeds even when the holdings menu item is disabled.
			if (!bAddIR)
			{
				if (!m_App.IsMenuItemEnabled(
					"ActionHoldingsUpdateHoldingsMenu"))
				{
					return bUpdateStatus; 
				}
			}

			// In single-record mode this receives the host session's errors; in list mode
			// per-record errors are appended to it. It is not returned to the caller.
			StringCollection scTempUpdErrors = null;
			// Paired with StopLogEvent at the end; there is no return statement between the two.
			Utility.StartLogEvent("Update Holdings");

			if (m_App.m_HostSession != null)
			{
				if (m_App.m_RecordManager != null 
					&& m_App.m_Oml != null 
					&& m_App.m_Oml.Recording == (int)UtilityLib.Utility.MacroKeyMapState.RECORDING)
				{
					// we do NOT want macros to record events that happen in OCN-produce:
					m_App.m_RecordManager.MacroRecordingPaused = true;
				}
				CatRecord pRecord = (CatRecord)
					m_App.m_RecordManager.GetActiveRecordFromEditor();
				
				if (pRecord != null)
				{
					//-----------------------------------------------------
					// just handle this one record:
					//-----------------------------------------------------
					if (m_App.LoggedOn)
					{
						// When logged on, the user may be asked to confirm first; answering No
						// skips the update and leaves every status unchanged.
						bool doUpdate = true;
						if (m_App.m_Options.WarnIfInteractiveAction)
						{
							string sMessage = AppDesktop.m_MessageResourceMgr.GetString(
								"ConfirmOnlineActionImmediate", AppDesktop.m_ci);
							if (MessageBox.Show(m_App, 
								sMessage, m_App.AppName, 
								MessageBoxButtons.YesNo) == DialogResult.No)
							{
								doUpdate = false;
							}
						}

						if (doUpdate)
						{
							// Runs with the caller's message setting; the result decides which
							// status-bar labels are set next.
							bUpdateStatus = 
								m_App.m_HostSession.UpdateHoldings(ref pRecord, 
								bDisplayMessages, bAddIR, out scTempUpdErrors);
							if (!bUpdateStatus)
							{
								// I only want to update the ACTUAL
								// label for THIS action, but this is
								// what the RecordMgr expects
								m_App.AppStatusBar.UpdateHoldings = 
									Utility.ActionsStatus.eFailed;
								// Delete and Produce are blanked after both outcomes; Validate is
								// blanked only when the update failed.
								m_App.AppStatusBar.DeleteHoldings = 
									Utility.ActionsStatus.eBlank;
								// can't Produce cause we're not validated
								m_App.AppStatusBar.Produce = 
									Utility.ActionsStatus.eBlank;
								// can't Validate cause they either
								// Update or Delete
								m_App.AppStatusBar.Validate = 
									Utility.ActionsStatus.eBlank;
							}
							else
							{
								// I only want to update the ACTUAL
								// label for THIS action, but this is
								// what the RecordMgr expects
								m_App.AppStatusBar.UpdateHoldings = 
									Utility.ActionsStatus.eComplete; 
								m_App.AppStatusBar.DeleteHoldings = 
									Utility.ActionsStatus.eBlank;
								// cant Produce cause we're not validated
								m_App.AppStatusBar.Produce = 
									Utility.ActionsStatus.eBlank;
							}

							// update LISTS if this record came from there:
							if (pRecord.IsOnline())
							{
								// only reload from holdings-list
								// if it's edited in holdings-list
								// won't remove from list unless 'move' was
								// enabled
								if (pRecord.HitListType == (int)HitList.ListType.onlineBibOlucBrief ||
									pRecord.HitListType == (int)HitList.ListType.onlineBibOlucGLIMIRBrief)
								{
									// Both online brief list types are refreshed here, unlike
									// Validate, which refreshes only one of them.
									m_App.m_ListManager.InvalidateRecordInList(
										pRecord.HitListIndex, 
										(HitList.ListType)pRecord.HitListType, 
										pRecord);
								}
							}
							// A local record that was already saved is saved again, and its list
							// icons are set to match the status bar.
							if (!pRecord.IsOnline() && 
								pRecord.IsSavedLocally())
							{
								//-------------------------------------------------
								// DO LOCALS MATH:
								//-------------------------------------------------
								m_App.m_LocalDbUI.SaveRecord(pRecord, 
									bDisplayMessages);

								if (!bUpdateStatus)
								{
									// update the status
									m_App.m_ListManager.UpdateActionStatus(
										pRecord.HitListType, 
										Utility.FinalActions.UpdateHoldings, 
										pRecord.HitListIndex,
										Utility.ActionsStatus.eFailed, 
										true);

									// can't Delete cause we failed 'Update'
									m_App.m_ListManager.UpdateActionStatus(
										pRecord.HitListType, 
										Utility.FinalActions.DeleteHoldings, 
										pRecord.HitListIndex,
										Utility.ActionsStatus.eBlank, 
										true);
									// cant Produce cause we're not validated
									m_App.m_ListManager.UpdateActionStatus(
										pRecord.HitListType, 
										Utility.FinalActions.Produce, 
										pRecord.HitListIndex,
										Utility.ActionsStatus.eBlank, 
										true);
									// can't Validate cause they either
									// Update or Delete
									m_App.m_ListManager.UpdateActionStatus(
										pRecord.HitListType, 
										Utility.FinalActions.Validate, 
										pRecord.HitListIndex,
										Utility.ActionsStatus.eBlank, 
										true);
								}
								else
								{
									// On success the list row's control-number cell takes the
									// record's current control number and the row is marked as
									// held.
									string s =
										pRecord.GetControlNumber();

									m_App.m_ListManager.UpdateCellText(
										pRecord.HitListType, 
										"ListHeadingVELTARIXControl",
										pRecord.HitListIndex,
										s, false);
									m_App.m_ListManager.SetHeldStatus(
										pRecord.HitListType, 
										pRecord.HitListIndex, true);

									// update the status icon
									m_App.m_ListManager.UpdateActionStatus(
										pRecord.HitListType, 
										Utility.FinalActions.UpdateHoldings, 
										pRecord.HitListIndex,
										Utility.ActionsStatus.eComplete, 
										true);
									m_App.m_ListManager.UpdateActionStatus(
										pRecord.HitListType, 
										Utility.FinalActions.DeleteHoldings, 
										pRecord.HitListIndex,
										Utility.ActionsStatus.eBlank, 
										true);
									// cant Produce cause we're not validated
									m_App.m_ListManager.UpdateActionStatus(
										pRecord.HitListType, 
										Utility.FinalActions.Produce, 
										pRecord.HitListIndex,
										Utility.ActionsStatus.eBlank, 
										true);
								}
							}

						}
					}
					else
					{
						// unlogged in, 
						// create a hitlist, mark it as the update one
						// and exit...
						ClearAllBatchReadyStatuses(pRecord, false);

						// When not logged on, no host call is made: batch-ready statuses are
						// cleared, the update status is blanked, and the record is saved locally
						// even if it was not saved before.
						pRecord.UpdateHoldingsStatus = 
							Utility.ActionsStatus.eBlank;

						m_App.m_LocalDbUI.SaveRecord(pRecord, 
							bDisplayMessages);

						// update the status Icon
						m_App.m_ListManager.UpdateActionStatus(
							pRecord.HitListType, 
							Utility.FinalActions.UpdateHoldings, 
							pRecord.HitListIndex,
							Utility.ActionsStatus.eBlank, 
							true);
						// Blanks the status bar label to match the list icon set just above.
						m_App.AppStatusBar.UpdateHoldings = 
							Utility.ActionsStatus.eBlank;
					}
				}
				else
				{
					//-----------------------------------------------------
					// its a list, so we'll loop thru -updating each
					// and every record:
					//-----------------------------------------------------
					if (m_App.m_ListManager != null)
					{
						// Stays true until after RefreshActiveList, including when the user
						// declines or the selection check fails.
						HostUI.ListMode = true;

						bool doUpdate = true;
						// The confirmation is asked once for the whole selection, and only when
						// logged on; answering No processes no record.
						if (m_App.LoggedOn && 
							m_App.m_Options.WarnIfInteractiveAction)
						{
							string sMessage = AppDesktop.m_MessageResourceMgr.GetString(
								"ConfirmOnlineActionImmediate", AppDesktop.m_ci);
							if (MessageBox.Show(m_App, 
								sMessage, m_App.AppName, 
								MessageBoxButtons.YesNo) == DialogResult.No)
							{
								doUpdate = false;
							}
						}

						if (doUpdate)
						{
							int[] iItemIndexs = null;
							HitList pList = null;

							// <item index, start, number>
							int nOneItemRet = 0;
							int nStartIndex = 0;
							int nNumRecs = 0;

							bool bOnline = false;

							StringCollection scTempValErrors = null;
							string sLabel = "";

							// All five conditions must hold; otherwise nothing is processed, but
							// the list is still refreshed.
							if (m_App.m_ListManager.GetListSelectedIndexs(
								out iItemIndexs, out pList) 
								&& iItemIndexs != null 
								&& pList != null
								&& m_App.m_HostSession != null 
								&& m_App.m_LocalDbUI.m_LocalDBBib != null)
							{
								bOnline = pList.IsOnlineList();

								// Closes record windows for the online or local bibliographic
								// database, depending on the kind of list.
								if (bOnline)
								{
									m_App.m_RecordManager.CloseRecordWindows(
										Db.Type.onlineBibOluc);
								}
								else
								{
									m_App.m_RecordManager.CloseRecordWindows(
										Db.Type.localBib);
								}
								m_App.Refresh();

								if (bDisplayMessages)
								{
									AppDesktop.m_MessageResourceMgr.GetString(
										"ValidationSuccess", 
										AppDesktop.m_ci);

									if (bOnline)
									{
										sLabel = 
											AppDesktop.m_MessageResourceMgr.GetString(
											"ValidationSeperatorOnline", 
											AppDesktop.m_ci);
									}
									else
									{
										sLabel = 
											AppDesktop.m_MessageResourceMgr.GetString(
											"ValidationSeperatorLocal", 
											AppDesktop.m_ci);
									}
								}

								//-------------------------------------------------
								// for each record in the list...
								//-------------------------------------------------
								doUpdate = true;
								// Set true only for local items fetched successfully. It controls
								// the later SaveRecord and UnlockRecord calls, so online items are
								// neither saved nor unlocked here.
								bool didUpdate = false;
								for (int i=0; 
									i < iItemIndexs.GetLength(0) && 
									doUpdate != false; i++)
								{
									// Reset for each item so one item's local fetch does not cause
									// a save or unlock for the next.
									didUpdate = false;
									m_App.m_ListManager.GetListItemInfo(
										iItemIndexs[i], out nStartIndex, 
										out nNumRecs);

									if (bOnline)
									{
										nOneItemRet = 
											(int)m_App.m_HostSession.GetItem(pList, 
											iItemIndexs[i], 
											nStartIndex, 
											nNumRecs, false, false, out pRecord);
									}
									else
									{
										nOneItemRet = 
											m_App.m_LocalDbUI.GetItem(pList, 
											iItemIndexs[i],
											false, out pRecord);
										// A local item counts for saving and unlocking as soon as
										// it is fetched, before the permission check.
										if (nOneItemRet > 0)
											didUpdate = true;
									}

									if(nOneItemRet > 0 && pRecord != null)
									{
										// Checked before the login test, because both the online
										// and offline branches need it.
										bool doEdit = 
											m_App.IsActionAllowed(
											StatesTable.ActionLabels.eUpdateHoldings, 
											pRecord);
										if (m_App.LoggedOn)
										{
											if (doEdit)
											{
												// Each record is updated with messages off; its
												// errors are appended to scTempUpdErrors when
												// messages are on.
												bUpdateStatus =
													m_App.m_HostSession.UpdateHoldings(
													ref pRecord, false, bAddIR, 
													out scTempValErrors);
												m_App.m_HostSession.ClearEditSessionID(false, 
													pRecord);

												if (bDisplayMessages 
													&& scTempValErrors != null)
												{
													if (pRecord.IsSavefileRecord())
													{
														nStartIndex = 
															pRecord.SavefileNumber;
													}
													AppendErrorList(sLabel, nStartIndex, 
														scTempValErrors, 
														ref scTempUpdErrors);
												}
												// Failure blanks Delete, Produce and Validate, as
												// the single-record path does, and marks Update as
												// failed.
												if (!bUpdateStatus || !doEdit)
												{
													m_App.m_ListManager.UpdateActionStatus(
														(int)pList.Type, 
														Utility.FinalActions.UpdateHoldings, 
														iItemIndexs[i],
														Utility.ActionsStatus.eFailed, false);

													// can't Delete cause we failed 'Update'
													m_App.m_ListManager.UpdateActionStatus(
														(int)pList.Type, 
														Utility.FinalActions.DeleteHoldings, 
														iItemIndexs[i],
														Utility.ActionsStatus.eBlank, false);
													// can't Produce cause we're not validated
													m_App.m_ListManager.UpdateActionStatus(
														(int)pList.Type, 
														Utility.FinalActions.Produce, 
														iItemIndexs[i],
														Utility.ActionsStatus.eBlank, false);
													// can't Validate cause they either
													// Update or Delete
													m_App.m_ListManager.UpdateActionStatus(
														(int)pList.Type, 
														Utility.FinalActions.Validate, 
														iItemIndexs[i],
														Utility.ActionsStatus.eBlank, false);
												}
												else
												{
													// update the cell *data*
													string s =
														pRecord.GetControlNumber();
													
													// The control-number cell and held flag are
													// refreshed from the updated record before the
													// status icons change.
													m_App.m_ListManager.UpdateCellText(
														pRecord.HitListType, 
														"ListHeadingVELTARIXControl",
														iItemIndexs[i],
														s, false);
													m_App.m_ListManager.SetHeldStatus(
														(int)pList.Type, 
														iItemIndexs[i], true);

													// update the status icon
													m_App.m_ListManager.UpdateActionStatus(
														(int)pList.Type, 
														Utility.FinalActions.UpdateHoldings, 
														iItemIndexs[i],
														Utility.ActionsStatus.eComplete, false);
													m_App.m_ListManager.UpdateActionStatus(
														(int)pList.Type, 
														Utility.FinalActions.DeleteHoldings, 
														iItemIndexs[i],
														Utility.ActionsStatus.eBlank, false);
													// can't Produce cause we're not validated
													m_App.m_ListManager.UpdateActionStatus(
														(int)pList.Type, 
														Utility.FinalActions.Produce, 
														iItemIndexs[i],
														Utility.ActionsStatus.eBlank, false);

													// After a successful update in an online list, the
													// entry is removed from that list.
													if (bOnline)
													{
														m_App.m_ListManager.DeleteListEntry(iItemIndexs[i], pList.Type);
													}
												}
											}
											else
											{
												// Not allowed while logged on; the prompt decides
												// whether the loop goes on.
												doUpdate = 
													RecordGetFailedPrompt(nStartIndex, pList);
											}
											// Local records are saved whenever they were fetched,
											// even when the update was not allowed.
											if (didUpdate)
											{
												m_App.m_LocalDbUI.SaveRecord(
													pRecord, false);
											}
										}
										else
										{
											// unlogged in, 
											// create a list, mark it as the edit one
											// and exit...
											if (doEdit)
											{
												// Offline, an allowed record has its batch-ready
												// statuses cleared (passing true here, false in
												// single mode) and every status saved, not the whole
												// record.
												ClearAllBatchReadyStatuses(pRecord, true);
												
												pRecord.UpdateHoldingsStatus = 
													Utility.ActionsStatus.eBlank;

												m_App.m_LocalDbUI.SaveAllStatuses(pRecord,
													bDisplayMessages);

												m_App.m_ListManager.UpdateActionStatus(
													(int)pList.Type, 
													Utility.FinalActions.UpdateHoldings, 
													iItemIndexs[i],
													Utility.ActionsStatus.eBlank, false);
											}
											else
											{
												doUpdate = 
													RecordGetFailedPrompt(nStartIndex, pList);
											}
										}
										// Unlocks each local record fetched, logged on or not.
										if (didUpdate)
										{
											// unlock the record(s)
											m_App.m_LocalDbUI.UnlockRecord(pRecord);
										}
									}
									else
									{
										// Fetch failed; the prompt decides whether to continue.
										doUpdate = 
											RecordGetFailedPrompt(nStartIndex, pList);
									}
								}					
							}
						}
						// Refreshes the list once after the loop, however it ended.
						m_App.m_ListManager.RefreshActiveList();
						HostUI.ListMode = false;
					}	
				}

				// Resumes recording under the same test that paused it and raises an
				// UpdateHoldings cookie that has no parameters.
				if (m_App.m_Oml != null && 
					m_App.m_Oml.Recording == (int)UtilityLib.Utility.MacroKeyMapState.RECORDING)
				{
					m_App.m_RecordManager.MacroRecordingPaused = false;
					MacroCookie macroCookie =
						new MacroCookie("UpdateHoldings", null);
					MacroEventArgs macroEventArgs =
						new MacroEventArgs(macroCookie);
					m_App.m_MacroEvent(this, macroEventArgs);
				}
			}
			// Runs whenever messages are on, even without a host session.
			if (bDisplayMessages)
			{
				ActivateErrorsWindow();
			}
			Utility.StopLogEvent("Update Holdings", "Final Actions");

			// In list mode this is the last record's result, not an aggregate.
			return bUpdateStatus;
		}

		/// <summary>
		/// All work, logging and the errors window happen only when the delete menu item is
		/// enabled; otherwise it returns false at once. Returns the result of the last
		/// DeleteHoldings call made, or false if none ran.
		/// </summary>
		public bool DeleteHoldings(bool bDisplayMessages)
		{
			bool bSuccessful = false;

			if (m_App == null)
				return bSuccessful;

			m_App.SetMenuEnableStates(null);
			StringCollection scTempDelErrors = null;
			// Unlike Validate, this gate wraps the rest of the method instead of returning early,
			// so a disabled item skips the log event and the errors window.
			if (m_App.IsMenuItemEnabled("ActionHoldingsDeleteHoldingsMenu"))
			{
				Utility.StartLogEvent("Delete Holdings");

				// Both the host session and the record manager are required before anything is
				// fetched.
				if (m_App.m_HostSession != null
					&& m_App.m_RecordManager != null)
				{
					if (m_App.m_RecordManager != null 
						&& m_App.m_Oml != null 
						&& m_App.m_Oml.Recording == (int)UtilityLib.Utility.MacroKeyMapState.RECORDING)
					{
						// we do NOT want macros to record events that happen in OCN-produce:
						m_App.m_RecordManager.MacroRecordingPaused = true;
					}
					CatRecord pRecord = (CatRecord)
						m_App.m_RecordManager.GetActiveRecordFromEditor();
				   
					if (pRecord != null)
					{
						//-----------------------------------------------------
						// just handle this record:
						//-----------------------------------------------------
						if (m_App.LoggedOn)
						{
							bool doUpdate = true;
							if (m_App.m_Options.WarnIfInteractiveAction)
							{
								string sMessage = AppDesktop.m_MessageResourceMgr.GetString(
									"ConfirmOnlineActionImmediate", AppDesktop.m_ci);
								if (MessageBox.Show(m_App, 
									sMessage, m_App.AppName, 
									MessageBoxButtons.YesNo) == DialogResult.No)
								{
									doUpdate = false;
								}
							}

							if (doUpdate)
							{
								// Runs with the caller's message setting; the host session may
								// replace pRecord through the ref parameter.
								bSuccessful =
									m_App.m_HostSession.DeleteHoldings(ref pRecord, 
									bDisplayMessages, out scTempDelErrors);
								// Failure blanks Validate, Update and Produce and marks Delete as
								// failed; success leaves the Validate label unchanged.
								if (!bSuccessful)
								{
									// I only want to update the ACTUAL
									// label for THIS action, but this is
									// what the RecordMgr expects
									m_App.AppStatusBar.DeleteHoldings = 
										Utility.ActionsStatus.eFailed;
									// can't Validate cause they either
									// Update or Delete
									m_App.AppStatusBar.Validate = 
										Utility.ActionsStatus.eBlank;
									// can't Update cause we attempted to delete
									// we're assuming it was a failed attemp, and
									// costed the user a record retrieval zroo-p
									m_App.AppStatusBar.UpdateHoldings = 
										Utility.ActionsStatus.eBlank;
									// can't Produce cause we're not validated
									m_App.AppStatusBar.Produce = 
										Utility.ActionsStatus.eBlank;									
								}
								else
								{
									// I only want to update the ACTUAL
									// label for THIS action, but this is
									// what the RecordMgr expects
									m_App.AppStatusBar.DeleteHoldings = 
										Utility.ActionsStatus.eComplete;
									// can't Update cause we attempted to delete
									// we're assuming it was a failed attemp, and
									// costed the user a record retrieval zroo-p
									m_App.AppStatusBar.UpdateHoldings = 
										Utility.ActionsStatus.eBlank;
									// can't Produce cause we're not validated
									m_App.AppStatusBar.Produce = 
										Utility.ActionsStatus.eBlank;					
									// Only success writes the delete status onto the record
									// itself, before the local save below can persist it.
									pRecord.DeleteHoldingsStatus = 
										Utility.ActionsStatus.eComplete;
								}

								// update LISTS if this record came from there:
								if (pRecord.IsOnline())
								{
									// only reload from holdings-list
									// if it's deleted in holdings-list
									// won't remove from list unless 'move' was
									// enabled (delete from holdings)
									if (pRecord.HitListType == (int)HitList.ListType.onlineBibOlucBrief 
										|| pRecord.HitListType == (int)HitList.ListType.onlineBibOlucGLIMIRBrief)
									{
										// Both online brief list types are refreshed so their rows
										// show the deletion.
										m_App.m_ListManager.InvalidateRecordInList(
											pRecord.HitListIndex, 
											(HitList.ListType)pRecord.HitListType, pRecord);
									}
								}
								// A local record that was already saved is saved again, and its
								// list icons are set to match the status bar.
								if (!pRecord.IsOnline() && 
									pRecord.IsSavedLocally())
								{
									//-------------------------------------------------
									// DO LOCALS MATH:
									//-------------------------------------------------
									m_App.m_LocalDbUI.SaveRecord(pRecord, 
										bDisplayMessages);

									if (!bSuccessful)
									{
										// update the status icon
										m_App.m_ListManager.UpdateActionStatus(
											pRecord.HitListType, 
											Utility.FinalActions.DeleteHoldings, 
											pRecord.HitListIndex,
											Utility.ActionsStatus.eFailed, 
											true);
										// can't Validate cause they either
										// Update or Delete
										m_App.m_ListManager.UpdateActionStatus(
											pRecord.HitListType, 
											Utility.FinalActions.Validate, 
											pRecord.HitListIndex,
											Utility.ActionsStatus.eBlank, 
											true);
										// can't Update cause we attempted to delete
										// we're assuming it was a failed attemp, and
										// costed the user a record retrieval zroo-p
										m_App.m_ListManager.UpdateActionStatus(
											pRecord.HitListType, 
											Utility.FinalActions.UpdateHoldings, 
											pRecord.HitListIndex,
											Utility.ActionsStatus.eBlank, 
											true);
										// can't Produce cause we're not validated
										m_App.m_ListManager.UpdateActionStatus(
											pRecord.HitListType, 
											Utility.FinalActions.Produce, 
											pRecord.HitListIndex,
											Utility.ActionsStatus.eBlank, 
											true);
									}
									else
									{
										// update the status icon
										m_App.m_ListManager.SetHeldStatus(
											pRecord.HitListType, 
											pRecord.HitListIndex, false);

										// On success the row's held flag is cleared, the reverse
										// of a successful update.
										m_App.m_ListManager.UpdateActionStatus(
											pRecord.HitListType, 
											Utility.FinalActions.DeleteHoldings, 
											pRecord.HitListIndex,
											Utility.ActionsStatus.eComplete, 
											true);

										// can't Update cause we attempted to delete
										// we're assuming it was a failed attemp, and
										// costed the user a record retrieval zroo-p
										m_App.m_ListManager.UpdateActionStatus(
											pRecord.HitListType, 
											Utility.FinalActions.UpdateHoldings, 
											pRecord.HitListIndex,
											Utility.ActionsStatus.eBlank, 
											true);
										// can't Produce cause we're not validated
										m_App.m_ListManager.UpdateActionStatus(
											pRecord.HitListType, 
											Utility.FinalActions.Produce, 
											pRecord.HitListIndex,
											Utility.ActionsStatus.eBlank, 
											true);
									}
								}
							}
						}
						else
						{
							// unlogged in, 
							// create a hitlist, mark it as the edit one
							// and exit...
							ClearAllBatchReadyStatuses(pRecord, false);

							// When not logged on, no host call is made: batch-ready statuses are
							// cleared, the delete status is blanked and the record is saved
							// locally.
							pRecord.DeleteHoldingsStatus =
								Utility.ActionsStatus.eBlank;

							m_App.m_LocalDbUI.SaveRecord(pRecord, 
								bDisplayMessages);

							// Status bar and list icon both show blank for the delete action.
							m_App.AppStatusBar.DeleteHoldings = 
								Utility.ActionsStatus.eBlank;
							// update the status icon
							m_App.m_ListManager.UpdateActionStatus(
								pRecord.HitListType, 
								Utility.FinalActions.DeleteHoldings, 
								pRecord.HitListIndex,
								Utility.ActionsStatus.eBlank, 
								true);
						}
					}
					else
					{
						//-----------------------------------------------------
						// its a list, so we'll loop thru -updating each
						// and every record:
						//-----------------------------------------------------
						if (m_App.m_ListManager != null)
						{
							// Stays true until after RefreshActiveList at the end of this branch.
							HostUI.ListMode = true;

							bool doUpdate = true;
							// One confirmation covers the whole selection, and it is asked only
							// when logged on.
							if (m_App.LoggedOn && 
								m_App.m_Options.WarnIfInteractiveAction)
							{
								string sMessage = AppDesktop.m_MessageResourceMgr.GetString(
									"ConfirmOnlineActionImmediate", AppDesktop.m_ci);
								if (MessageBox.Show(m_App, sMessage, m_App.AppName, 
									MessageBoxButtons.YesNo) == DialogResult.No)
								{
									doUpdate = false;
								}
							}

							if (doUpdate)
							{
								int[] iItemIndexs = null;
								HitList pList = null;

								StringCollection scTempErrors = null;

								// <item index, start, number>
								int nOneItemRet = 0;
								int nStartIndex = 0;
								int nNumRecs = 0;
								
								bool bOnline = false;
								string sLabel = "";

								// All five conditions must hold; otherwise no record is processed.
								if (m_App.m_ListManager.GetListSelectedIndexs(
									out iItemIndexs, out pList) 
									&& iItemIndexs != null 
									&& pList != null
									&& m_App.m_HostSession != null 
									&& m_App.m_LocalDbUI.m_LocalDBBib != null)
								{
									// Already true on this path; the loop below stops once a
									// prompt returns false.
									doUpdate = true;
									bOnline = pList.IsOnlineList();

									// Closes record windows of the matching database type before
									// working through the list.
									if (bOnline)
									{
										m_App.m_RecordManager.CloseRecordWindows(
											Db.Type.onlineBibOluc);
									}
									else
									{
										m_App.m_RecordManager.CloseRecordWindows(
											Db.Type.localBib);
									}
									m_App.Refresh();

									if (bDisplayMessages)
									{
										AppDesktop.m_MessageResourceMgr.GetString(
											"ValidationSuccess", AppDesktop.m_ci);

										if (bOnline)
										{
											sLabel = 
												AppDesktop.m_MessageResourceMgr.GetString(
												"ValidationSeperatorOnline", 
												AppDesktop.m_ci);
										}
										else
										{
											sLabel = 
												AppDesktop.m_MessageResourceMgr.GetString(
												"ValidationSeperatorLocal", 
												AppDesktop.m_ci);
										}
									}

									//-------------------------------------------------
									// for each record in the list...
									//-------------------------------------------------
									bool didWork = false;
									// Runs over the selected indexes in order and stops early when
									// doUpdate becomes false.
									for (int i=0; 
										i < iItemIndexs.GetLength(0) && 
										doUpdate != false; i++)
									{
										// Reset per item; set only when a local fetch succeeds,
										// and it controls the save and unlock calls.
										didWork = false;
										m_App.m_ListManager.GetListItemInfo(
											iItemIndexs[i], out nStartIndex, 
											out nNumRecs);
										if (bOnline)
										{
											nOneItemRet = 
												(int)m_App.m_HostSession.GetItem(pList, 
												iItemIndexs[i], 
												nStartIndex, 
												nNumRecs, false, false, out pRecord);
										}
										else
										{
											nOneItemRet = 
												m_App.m_LocalDbUI.GetItem(pList, 
												iItemIndexs[i],
												false, out pRecord);
											// Counts for saving and unlocking as soon as the local
											// fetch succeeds, before the permission check.
											if (nOneItemRet > 0)
												didWork = true;
										}

										if(nOneItemRet > 0 && pRecord != null)
										{
											bool doDelete = 
												m_App.IsActionAllowed(
												StatesTable.ActionLabels.eDeleteHoldings, 
												pRecord);
											if (m_App.LoggedOn)
											{
												if (doDelete)
												{
													// Each record is deleted with messages off and its
													// edit session cleared; errors are collected
													// afterwards.
													bSuccessful =
														m_App.m_HostSession.DeleteHoldings(
														ref pRecord, false, out scTempErrors);
													m_App.m_HostSession.ClearEditSessionID(false, 
														pRecord);

													// Failure blanks Update, Produce and Validate;
													// success clears the held flag and blanks Update and
													// Produce.
													if (!bSuccessful)
													{
														// update the status icon
														m_App.m_ListManager.UpdateActionStatus(
															(int)pList.Type, 
															Utility.FinalActions.DeleteHoldings, 
															iItemIndexs[i],
															Utility.ActionsStatus.eFailed, false);
														// can't Update cause we attempted to delete
														// we're assuming it was a failed attemp, and
														// costed the user a record retrieval zroo-p
														m_App.m_ListManager.UpdateActionStatus(
															(int)pList.Type, 
															Utility.FinalActions.UpdateHoldings, 
															iItemIndexs[i],
															Utility.ActionsStatus.eBlank, false);
														// can't Produce cause we're not validated
														m_App.m_ListManager.UpdateActionStatus(
															(int)pList.Type, 
															Utility.FinalActions.Produce, 
															iItemIndexs[i],
															Utility.ActionsStatus.eBlank, false);
														// can't Validate cause they either
														// Update or Delete
														m_App.m_ListManager.UpdateActionStatus(
															(int)pList.Type, 
															Utility.FinalActions.Validate, 
															iItemIndexs[i],
															Utility.ActionsStatus.eBlank, false);
													}
													else
													{
														// update the status icon
														m_App.m_ListManager.SetHeldStatus(
															(int)pList.Type, 
															iItemIndexs[i], false);

														m_App.m_ListManager.UpdateActionStatus(
															(int)pList.Type, 
															Utility.FinalActions.DeleteHoldings, 
															iItemIndexs[i],
															Utility.ActionsStatus.eComplete, false);
														// can't Update cause we attempted to delete
														// we're assuming it was a failed attemp, and
														// costed the user a record retrieval zroo-p
														m_App.m_ListManager.UpdateActionStatus(
															(int)pList.Type, 
															Utility.FinalActions.UpdateHoldings, 
															iItemIndexs[i],
															Utility.ActionsStatus.eBlank, false);
														// can't Produce cause we're not validated
														m_App.m_ListManager.UpdateActionStatus(
															(int)pList.Type, 
															Utility.FinalActions.Produce, 
															iItemIndexs[i],
															Utility.ActionsStatus.eBlank, false);
													}
													// Errors are gathered after the icons are set and
													// only when messages are on; savefile records are
													// labelled by savefile number.
													if (bDisplayMessages 
														&& scTempErrors != null)
													{
														if (pRecord.IsSavefileRecord())
														{
															nStartIndex = 
																pRecord.SavefileNumber;
														}
														AppendErrorList(sLabel, nStartIndex, 
															scTempErrors, 
															ref scTempDelErrors);
													}
													// Saves a local record after a delete attempt,
													// whatever its result.
													if (didWork)
													{
														m_App.m_LocalDbUI.SaveRecord(
															pRecord, false);
													}
												}
												else
												{
													doUpdate = 
														RecordGetFailedPrompt(nStartIndex, pList);
												}
											}
											else
											{
												// unlogged in, 
												// create a list, mark it as the delete one
												// and exit...
												if (doDelete)
												{
													// Offline, the delete status is blanked on the
													// record and the list before all statuses are saved.
													ClearAllBatchReadyStatuses(pRecord, true);

													pRecord.DeleteHoldingsStatus = 
														Utility.ActionsStatus.eBlank;
													m_App.m_ListManager.UpdateActionStatus(
														(int)pList.Type, 
														Utility.FinalActions.DeleteHoldings, 
														iItemIndexs[i],
														Utility.ActionsStatus.eBlank, false);

													m_App.m_LocalDbUI.SaveAllStatuses(pRecord,
														bDisplayMessages);
												}
												else
												{
													doUpdate = 
														RecordGetFailedPrompt(nStartIndex, pList);
												}
											}
											// Unlocks each local record that was fetched, whatever
											// branch ran.
											if (didWork)
											{
												// unlock the record(s)
												m_App.m_LocalDbUI.UnlockRecord(pRecord);
											}
										}
										else
										{
											// Fetch failed; the prompt decides whether to
											// continue.
											doUpdate = 
												RecordGetFailedPrompt(nStartIndex, pList);
										}
									}
								}
							}
							// Runs even when the user declined or the selection check failed.
							m_App.m_ListManager.RefreshActiveList();
							HostUI.ListMode = false;
						}	
					}

					// Resumes recording under the same test that paused it and raises a
					// DeleteHoldings cookie that has no parameters.
					if (m_App.m_Oml != null && 
						m_App.m_Oml.Recording == (int)UtilityLib.Utility.MacroKeyMapState.RECORDING)
					{
						m_App.m_RecordManager.MacroRecordingPaused = false;
						MacroCookie macroCookie =
							new MacroCookie("DeleteHoldings", null);
						MacroEventArgs macroEventArgs =
							new MacroEventArgs(macroCookie);
						m_App.m_MacroEvent(this, macroEventArgs);
					}
				}
				// Reached only when the menu item was enabled, even without a host session.
				if (bDisplayMessages)
				{
					ActivateErrorsWindow();
				}
				Utility.StopLogEvent("Delete Holdings", "Final Actions");
			}

			// False when the menu item was disabled, when nothing was attempted, or when the last
			// delete failed.
			return bSuccessful;
		}
	}
}
