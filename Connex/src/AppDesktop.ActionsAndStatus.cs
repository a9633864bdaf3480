using DataLib;
using MacroEventLib;
using CatRecordLib;
using System;
using System.Windows.Forms;
using UtilityLib;
using Utility = UtilityLib.Utility;

namespace Connex
{
	/// <summary>
	/// Summary description for AppActions.
	/// </summary>
	internal partial class AppDesktop
	{
		#region "Edit / Control"

		private void EditControlHeadingsAllMenu_Click(Object sender, EventArgs e)
		{
			try
			{
				// Menu clicks can also arrive through shortcuts or macros, so the enabled state is
				// checked here too.
				if (!MenuItemEnabled(EditControlHeadingsAllMenu))
					return;

				// Logon if not already logged on.
				if (!LoggedOn)
					Logon();

				// LoggedOn is checked again because Logon may have failed or been cancelled.
				if (LoggedOn)
				{
					Cursor.Current = Cursors.WaitCursor;
					Refresh();

					if (m_FinalActions != null)
					{
						m_FinalActions.ControlAllHeadings(true);

						// Do not await, just let it execute in the background when ready.
						System.Threading.Tasks.Task.Run(() => clientMetric.PostClientMetricAsync("ControlHeadingsAll", 0, m_UserInfo));
					}
				}
			}
			catch (Exception exc)
			{
				Utility.DisplayExceptionMsg(exc, this, AppName, null);
			}
			finally
			{
				// The cursor is reset here whatever path the handler took, including early returns
				// and exceptions.
				Cursor.Current = Cursors.Default;
			}
		}

		private void EditControlHeadingsSingleMenu_Click(Object sender, EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(EditControlHeadingsSingleMenu))
					return;

				// Logon if not already logged on.
				if (!LoggedOn)
					Logon();

				if (LoggedOn)
				{
					Refresh();

					if (m_FinalActions != null)
					{
						m_FinalActions.ControlHeading(true);

						// Do not await, just let it execute in the background when ready.
						System.Threading.Tasks.Task.Run(() => clientMetric.PostClientMetricAsync("ControlHeadingsSingle", 0, m_UserInfo));
					}
				}
			}
			catch (Exception exc)
			{
				Utility.DisplayExceptionMsg(exc, this, AppName, null);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void EditControlHeadingsUncontrolSingleMenu_Click(Object sender, EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(EditControlHeadingsUncontrolSingleMenu))
					return;

				Refresh();

				if (m_FinalActions != null)
				{
					m_FinalActions.Uncontrol(true);

				}
			}
			catch (Exception exc)
			{
				Utility.DisplayExceptionMsg(exc, this, AppName, null);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void EditControlHeadingsUncontrolAllMenu_Click(Object sender, EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(EditControlHeadingsUncontrolAllMenu))
					return;

				Refresh();

				if (m_FinalActions != null)
				{
					m_FinalActions.UncontrolAll(true);

				}
			}
			catch (Exception exc)
			{
				Utility.DisplayExceptionMsg(exc, this, AppName, null);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
		#endregion

		#region "Actions"

		private void ActionReplaceAndUpdateHoldingsMenu_Click(Object sender, EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(ActionReplaceAndUpdateHoldingsMenu))
					return;

				// Replace and update runs here only when StartUploadOnAction reports that it did
				// not already start the upload.
				if (!StartUploadOnAction(ActionReplaceAndUpdateHoldingsMenu.Name, m_FinalActions))
				{
					Cursor.Current = Cursors.WaitCursor;
					if (m_FinalActions != null)
					{
						m_FinalActions.ReplaceAndUpdateHoldings(true, false);
					}
				}
			}
			catch (Exception exc)
			{
				Utility.DisplayExceptionMsg(exc, this, AppName, null);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void ActionSaveRecordToOnlineFileMenu_Click(Object sender, EventArgs e)
		{
			SaveRecordOnline(true);
		}

		/// <summary>
		/// Shared by the menu click and the status dialogs. It returns silently when the save menu
		/// item is disabled, so callers cannot tell whether a save happened.
		/// </summary>
		private void SaveRecordOnline(bool bCloseRecord)
		{
			try
			{
				if (!MenuItemEnabled(ActionSaveRecordToOnlineFileMenu))
					return;

				Cursor.Current = Cursors.WaitCursor;
				if (m_FinalActions != null)
				{
					// Constant data fields are always applied when saving from here.
					m_FinalActions.SaveOnline(false, Utility.ApplyConstantDataFields.All, bCloseRecord, true);
				}
			}
			catch (Exception exc)
			{
				Utility.DisplayExceptionMsg(exc, this, AppName, null);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void ActionDeleteRecordMenu_Click(Object sender, EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(ActionDeleteRecordMenu))
					return;

				Cursor.Current = Cursors.WaitCursor;
				Refresh();

				if (m_FinalActions != null)
				{
					// The user must confirm before the record is deleted; No leaves the record
					// untouched.
					String sPrompt = m_MessageResourceMgr.GetString("RecordDeletePrompt", m_ci);
					if (MessageBox.Show(this, sPrompt, AppName, MessageBoxButtons.YesNo,
						MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
					{
						m_FinalActions.DeleteRecord(true);
					}
				}
			}
			catch (Exception exc)
			{
				Utility.DisplayExceptionMsg(exc, this, AppName, null);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void ActionExportMenu_Click(Object sender, EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(ActionExportMenu))
					return;

				Refresh();

				if (m_FinalActions != null)
				{
					m_FinalActions.LocalExport(true);
				}
			}
			catch (Exception exc)
			{
				Utility.DisplayExceptionMsg(exc, this, AppName, null);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void ActionSetStatusMenu_Click(Object sender, EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(ActionSetStatusMenu))
					return;

				Refresh();

				//CONNEX-984 edit single record loaded to edit view
				CatRecord rec = m_RecordManager.GetActiveRecord();
				SetStatusDlg bibStatusDlg = null;
				SetStatusAuthDlg authStatusDlg = null;
				Utility.WorkflowStatus eWorkflowStatus = Utility.WorkflowStatus.eBlankCell;
				string sMyStatus = null;
				bool bConstantData = false;
				

				// An active record in the editor takes priority; the selected list is used only
				// when no record is open.
				if (rec != null)
				{
					if (rec.IsAuthRecord())
						SetStatusAuthSingleRec(rec, ref eWorkflowStatus, ref sMyStatus);
					else
						SetStatusBibSingleRec(rec, ref eWorkflowStatus, ref sMyStatus);
				}
				else  //list
				{
					Cursor.Current = Cursors.WaitCursor;
					if (m_ListManager != null && m_LocalDbUI != null)
					{
						Int32[] nListItemIndexArray = null;
						HitList itemList = null;
						bool bItemsSelected = m_ListManager.GetListSelectedIndexs(
							out nListItemIndexArray, out itemList);
						if (bItemsSelected && nListItemIndexArray != null
							&& itemList != null && m_HostSession != null)
						{
							//CONNEX-791 change Bib/Auth detection including ZENDATRA if loaded
							if (itemList.Type == HitList.ListType.localBib || itemList.Type == HitList.ListType.onlineBibCatSave
								|| itemList.Type == HitList.ListType.localBibMCS
								|| itemList.Type == HitList.ListType.onlineBibZENDATRASaveList || itemList.Type == HitList.ListType.localBibZENDATRA)
							{
								bool bFirstBib = false;
								bool bContinue = true;
								Int32 hitListItemId = 0;
								Int32 nItemNo = 0;
								// Whether the list is online decides both how each record is
								// fetched and how it is saved, and whether Load/Save is offered in
								// the dialog.
								bool bOnlineList = itemList.IsOnlineList();
								bool bLoadSave = false;
								if (itemList.IsOnlineList())
									bLoadSave = true;
								bool bZENDATRA = false;
								if (itemList.Type == HitList.ListType.onlineBibZENDATRASaveList || itemList.Type == HitList.ListType.localBibZENDATRA)
									bZENDATRA = true;
								Int32 nRet = 0;

								// The loop runs over the selected rows in order and stops early
								// once bContinue turns false, either because the first dialog was
								// cancelled or because the user chose not to go on after a record
								// could not be fetched.
								for (int i = 0; i < nListItemIndexArray.GetLength(0) && bContinue != false; i++)
								{
									Cursor.Current = Cursors.WaitCursor;
									// Get the record.
									if (bOnlineList)
									{
										
										m_ListManager.GetListItemInfo(nListItemIndexArray[i], out hitListItemId, out nItemNo);
										nRet = (Int32)m_HostSession.GetItem(itemList, nListItemIndexArray[i], hitListItemId,
												nItemNo, false, false, out rec);
									}
									else //local list
									{
										nRet = m_LocalDbUI.GetItem(itemList,nListItemIndexArray[i],false, out rec);

									}
									if (nRet > 0 && rec != null)
									{
										bConstantData = rec.IsConstantDataRecord();
										//If this is first dialog box shown, then show it. Any subsequent records
										//selected from the list will get this edit information.
										if (bFirstBib == false)
										{
											bibStatusDlg = new SetStatusDlg(this, rec.MyStatus,
												rec.WorkflowStatus, bConstantData, bLoadSave, bZENDATRA);
											// On Cancel the dialog values are still read into
											// sMyStatus and eWorkflowStatus below, and bContinue
											// stays false, so no record is changed by this pass.
											if (bibStatusDlg.ShowDialog(this) == DialogResult.Cancel)
												bContinue = false;
										
											sMyStatus = bibStatusDlg.MyStatus;
											eWorkflowStatus = bibStatusDlg.WorkflowStatus;
											bFirstBib = true;
										}
										//now set the info...
										if (bContinue)
										{
											Cursor.Current = Cursors.WaitCursor;
											bool bSaveRec = bibStatusDlg.SaveRecord;
											SetMyStatus(bibStatusDlg.MyStatus, rec, false);
											m_ListManager.SetMyStatus(bibStatusDlg.MyStatus, nListItemIndexArray[i], false);

											// Constant data records keep their workflow status;
											// only personal status is applied to them, both on the
											// record and on the list row.
											if (!bConstantData)
											{
												SetWorkflowStatus(bibStatusDlg.WorkflowStatus, rec, false);
												m_ListManager.UpdateWorkflowstatus(bibStatusDlg.WorkflowStatus, nListItemIndexArray[i], false);
											}

											// Online list records are saved straight to the host,
											// while local list records get their batch-ready flags
											// cleared, their statuses saved and their lock
											// released.
											if (bOnlineList)
											{
												m_HostSession.SaveOnline(rec, false, false);
											}
											else //local list
											{
												if (bZENDATRA)
													RemoveZENDATRABatchReadyStatuses(bibStatusDlg, rec, false);
												else
													RemoveBibBatchReadyStatuses(bibStatusDlg, rec, true);
												m_LocalDbUI.SaveAllStatuses(rec, false);
												m_LocalDbUI.UnlockRecord(rec);
											}
										}
										//Otherwise if local list, unlock the record.
										else if (bOnlineList == false)
										{
											m_LocalDbUI.UnlockRecord(rec);
										}
									}
									else
									{
										//Cannot find item, ask user if we should keep going...
										bContinue = m_FinalActions.RecordGetFailedPrompt(nListItemIndexArray[i], itemList);
									}
								}
							}
							//CONNEX-791 change Bin/auth detection includingHP if loaded
							else if (m_LocalDbUI.m_LocalDBAuth != null)
							{
								if (itemList.Type == HitList.ListType.localAuth
									|| itemList.Type == HitList.ListType.onlineAuthSave)
								{
									bool bFirstAuth = false;
									bool bContinue = true;
									Int32 hitListItemId = 0;
									Int32 nItemNo = 0;
									bool bOnlineList = itemList.IsOnlineList();
									// For authority lists Load/Save is offered on every list type
									// except the local file's list.
									bool bLoadSave = true;
									if (itemList.Type == HitList.ListType.localAuth)
										bLoadSave = false;
									Int32 nRet = 0;

									for (int i = 0; i < nListItemIndexArray.GetLength(0) && bContinue != false; i++)
									{
										Cursor.Current = Cursors.WaitCursor;
										// Get the record.
										if (bOnlineList)
										{
											m_ListManager.GetListItemInfo(nListItemIndexArray[i], out hitListItemId, out nItemNo);
											nRet = (Int32)m_HostSession.GetItem(itemList, nListItemIndexArray[i], hitListItemId,
													nItemNo, false, false, out rec);
										}
										else //local list
										{
											nRet = m_LocalDbUI.GetItem(itemList, nListItemIndexArray[i], false, out rec);

										}
										if (nRet > 0 && rec != null)
										{
											bConstantData = rec.IsConstantDataRecord();
											//If this is first dialog box shown, then show it. Any subsequent records
											//selected from the list will get this edit information.
											if (bFirstAuth == false)
											{
												authStatusDlg = new SetStatusAuthDlg(this, rec.MyStatus,
													rec.WorkflowStatus, bConstantData, bLoadSave);
												if (authStatusDlg.ShowDialog(this) == DialogResult.Cancel)
													bContinue = false;

												sMyStatus = authStatusDlg.MyStatus;
												eWorkflowStatus = authStatusDlg.WorkflowStatus;
												bFirstAuth = true;
											}
											//now set the info...
											if (bContinue)
											{
												Cursor.Current = Cursors.WaitCursor;
												bool bSaveRec = authStatusDlg.SaveRecord;
												SetMyStatus(authStatusDlg.MyStatus, rec, false);
												m_ListManager.SetMyStatus(authStatusDlg.MyStatus, nListItemIndexArray[i], false);

												if (!bConstantData)
												{
													SetWorkflowStatus(authStatusDlg.WorkflowStatus, rec, false);
													m_ListManager.UpdateWorkflowstatus(authStatusDlg.WorkflowStatus, nListItemIndexArray[i], false);
												}

												if (bOnlineList)
												{
													m_HostSession.SaveOnline(rec, false, false);
												}
												else //local list
												{
													// Authority list records always clear batch-ready
													// flags with bFromList true, so the status bar is
													// left alone during a list pass.
													RemoveAuthBatchReadyStatuses(authStatusDlg, rec, true);
													m_LocalDbUI.SaveAllStatuses(rec, false);
													m_LocalDbUI.UnlockRecord(rec);
												}
											}
											//Otherwise if local list, unlock the record.
											else if (bOnlineList == false)
											{
												m_LocalDbUI.UnlockRecord(rec);
											}
										}
										else
										{
											//Cannot find item, ask user if we should keep going...
											bContinue = m_FinalActions.RecordGetFailedPrompt(nListItemIndexArray[i], itemList);
										}
									}
								}

							}

						}
					}
				}

				//Add what was just set to the macro queue if recording
				if (m_Oml != null)
				{
					if (m_Oml.Recording == 1)
					{
						// Recording is resumed before the macro events are raised so they are
						// queued.
						m_RecordManager.MacroRecordingPaused = false;
						if (sMyStatus != null)
						{
							MacroCookie cookie = new MacroCookie("SetMyStatus", null);
							cookie.AddParameter(sMyStatus,
								MacroCookie.Type.String);
							MacroEventArgs args = new MacroEventArgs(cookie);
							m_MacroEvent.Invoke(this, args);
						}
						if (eWorkflowStatus != Utility.WorkflowStatus.eBlankCell)
						{
							MacroCookie cookie = new MacroCookie("SetWorkflowStatus", null);
							String sStatus = null;

							// The workflow status is written to the macro as text; a value with no
							// case here leaves sStatus null and no workflow step is recorded.
							switch (eWorkflowStatus)
							{
								case Utility.WorkflowStatus.eCompleted:
									sStatus = "completed";
									break;
								case Utility.WorkflowStatus.eInProcess:
									sStatus = "in process";
									break;
								case Utility.WorkflowStatus.eInReview:
									sStatus = "in review";
									break;
								case Utility.WorkflowStatus.eNew:
									sStatus = "new";
									break;
								case Utility.WorkflowStatus.eBlankCell:
									sStatus = "complete";
									break;
							}
							if (sStatus != null)
							{
								cookie.AddParameter(sStatus, MacroCookie.Type.String);
								MacroEventArgs args = new MacroEventArgs(cookie);
								m_MacroEvent.Invoke(this, args);
							}
						}
					}
				}

				// The active list is refreshed after both the single record and list paths so the
				// rows show the new statuses.
				if (m_ListManager != null)
					m_ListManager.RefreshActiveList();
			}
			catch (Exception exc)
			{
				Utility.DisplayExceptionMsg(exc, this, AppName, null);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Clears the batch-ready flags chosen in the authority status dialog on the record, the
		/// status bar and its list row. Does nothing when the dialog or record is null.
		/// </summary>
		private void RemoveAuthBatchReadyStatuses(SetStatusAuthDlg dlgAuth, CatRecord rec, bool bFromList)
		{
			if (dlgAuth == null || rec == null)
				return;

			//Get Mark Batch ready options ifno
			Boolean bRemoveAdd = dlgAuth.RemoveAdd;
			Boolean bRemoveExport = dlgAuth.RemoveExport;
			Boolean bRemoveReplace = dlgAuth.RemoveReplace;
			Boolean bRemoveSubmit = dlgAuth.RemoveSubmit;

			// Each flag is cleared only when the user asked for it and the record is currently
			// READY, so flags in any other state are left as they are.
			if (bRemoveAdd == true && rec.AddToAFStatus == Utility.ActionsStatus.eReady)
			{
				rec.AddToAFStatus = Utility.ActionsStatus.eBlank;
				// bFromList true means the record is not shown in the editor, so the status bar is
				// not touched; the list row is always updated.
				if(!bFromList)
					AppStatusBar.AddToAF = Utility.ActionsStatus.eBlank;
				m_ListManager.UpdateActionStatus(rec.HitListType,//CONNEX-953
					Utility.FinalActions.AddToAF, rec.HitListIndex, Utility.ActionsStatus.eBlank, false);
			}
			if (bRemoveExport == true && rec.ExportStatus == Utility.ActionsStatus.eReady)
			{
				rec.ExportStatus = Utility.ActionsStatus.eBlank;
				if (!bFromList)
					AppStatusBar.Export = Utility.ActionsStatus.eBlank;
				m_ListManager.UpdateActionStatus(rec.HitListType,//CONNEX-953
					Utility.FinalActions.Export, rec.HitListIndex, Utility.ActionsStatus.eBlank, false);
			}
			if (bRemoveReplace == true && rec.ReplaceStatus == Utility.ActionsStatus.eReady)
			{
				rec.ReplaceStatus = Utility.ActionsStatus.eBlank;
				if (!bFromList)
					AppStatusBar.Replace = Utility.ActionsStatus.eBlank;
				m_ListManager.UpdateActionStatus(rec.HitListType,//CONNEX-953
					Utility.FinalActions.Replace, rec.HitListIndex, Utility.ActionsStatus.eBlank, false);
			}
			if (bRemoveSubmit == true && rec.SubmitStatus == Utility.ActionsStatus.eReady)
			{
				rec.SubmitStatus = Utility.ActionsStatus.eBlank;
				if (!bFromList)
					AppStatusBar.Submit = Utility.ActionsStatus.eBlank;
				m_ListManager.UpdateActionStatus(rec.HitListType,//CONNEX-953
					Utility.FinalActions.Submit, rec.HitListIndex, Utility.ActionsStatus.eBlank, false);
			}
		}

		/// <summary>
		/// Shows the authority status dialog for the record in the editor, applies its choices, and
		/// then saves the record online or locally depending on where it came from and whether the
		/// user is logged on. The chosen values are returned through the ref parameters for macro
		/// recording; they stay unchanged if the dialog is not confirmed.
		/// </summary>
		private void SetStatusAuthSingleRec(CatRecord rec, 
			ref Utility.WorkflowStatus eWorkflowStatus, ref string sMyStatus)
		{
			bool bConstantData = rec.IsConstantDataRecord();
			bool bLoadSaveEnabled = false;
			bool bSaveRec = false;
			//Load Save is enabled for any records stored online - host and cache files
			if (rec.IsConstantDataRecord() || rec.IsOnline())
				bLoadSaveEnabled = true;
			SetStatusAuthDlg dlg = new SetStatusAuthDlg(this, rec.MyStatus,
				rec.WorkflowStatus, bConstantData, bLoadSaveEnabled);
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				sMyStatus = dlg.MyStatus;
				eWorkflowStatus = dlg.WorkflowStatus;
				bSaveRec = dlg.SaveRecord;
				SetMyStatus(sMyStatus, rec, true);
				m_ListManager.SetMyStatus(sMyStatus, rec.HitListIndex, true); // CONNEX-663 maybe unnecessary but causes no problem.
				// Batch-ready flags exist only for local, non constant data records; a record
				// already saved locally is written back at once.
				if (!rec.IsOnline() && !rec.IsConstantDataRecord())
				{
					RemoveAuthBatchReadyStatuses(dlg, rec, false);
					if (rec.IsSavedLocally())
						m_LocalDbUI.SaveRecord(rec, true);
					rec = m_RecordManager.GetActiveRecord() ?? rec;	// the saved copy now in the window
				}

				//CONNEX-4 update auth eworkflow status
				if (bConstantData == false)
				{
					SetWorkflowStatus(dlg.WorkflowStatus, rec, true);
				}
			}

			//end CONNEX-984 edit single to edit view

			//CONNEX - 591 updates from set status...
			
			Cursor.Current = Cursors.WaitCursor;
			//CONNEX-286 online or offline saving with load/save workflow status options
			if (rec.IsOnline() || (!rec.IsOnline() && !rec.IsSavedLocally() && LoggedOn)) // CONNEX-663. In this case we're editing a local record, but we're logged in so give the option to save it online.
			{
				if (bSaveRec == true)
				{
					// For these database types the user is asked whether to save online or to a
					// local file; any other type is saved online without asking.
					if (rec.DatabaseID == Db.Type.onlineAuth ||//Online options
						rec.DatabaseID == Db.Type.localAuth || //CONNEX-743
						rec.DatabaseID == Db.Type.localAuth)
					{
						SaveLocalOrOnlinePromptDlg dlgPrompt = new SaveLocalOrOnlinePromptDlg();
						if (dlgPrompt.ShowDialog(this) == DialogResult.Yes)
						{
							SaveRecordOnline(true);
						}
						else
						{
							if (m_FinalActions != null)
							{
								m_FinalActions.SaveToLocalFile(false, false, false, true);
							}
						}
					}
					else
						SaveRecordOnline(true);
				}
			}
			else if (rec.IsSavedLocally()) // CONNEX-663: IsSavedLocally implies that the record is not logged in and so can't be saved online.
			{

				if (m_FinalActions != null)
				{
					m_FinalActions.SaveToLocalFile(false, false, false, true);
				}
			}
			else if (bSaveRec == true) // CONNEX-663 when saving a local file, we don't get the chance to set bSaveRec to false. See CONNEX-691.
			{
				//CONNEX-747 offline save files too
				if (m_FinalActions != null)
				{
					m_FinalActions.SaveToLocalFile(false, false, false, true);
				}
			}
		}

		/// <summary>
		/// Clears the batch-ready flags chosen in the bib status dialog for ZENDATRA records: export,
		/// replace, print label and add to ZENDATRA.
		/// </summary>
		private void RemoveZENDATRABatchReadyStatuses(SetStatusDlg dlgBib, CatRecord rec, bool bFromList)
		{
			if (dlgBib == null || rec == null)
				return;

			//Get Mark Batch ready options ifno
			Boolean bRemoveExport = dlgBib.RemoveExport;
			Boolean bRemoveReplace = dlgBib.RemoveReplace;
			Boolean bRemovePrintLabel = dlgBib.RemovePrintLabel;
			Boolean bRemoveAddToZENDATRA = dlgBib.RemoveAddToZENDATRA;

			if (bRemoveExport == true && rec.ExportStatus == Utility.ActionsStatus.eReady)
			{
				rec.ExportStatus = Utility.ActionsStatus.eBlank;
				if (!bFromList)
					AppStatusBar.Export = Utility.ActionsStatus.eBlank;
				m_ListManager.UpdateActionStatus(rec.HitListType,//CONNEX-953
					Utility.FinalActions.Export, rec.HitListIndex, Utility.ActionsStatus.eBlank, false);
			}
			if (bRemoveReplace == true && rec.ReplaceStatus == Utility.ActionsStatus.eReady)
			{
				rec.ReplaceStatus = Utility.ActionsStatus.eBlank;
				if (!bFromList)
					AppStatusBar.Replace = Utility.ActionsStatus.eBlank;
				m_ListManager.UpdateActionStatus(rec.HitListType,//CONNEX-953
					Utility.FinalActions.Replace, rec.HitListIndex, Utility.ActionsStatus.eBlank, false);
			}
			if (bRemovePrintLabel == true && rec.LabelStatus == Utility.ActionsStatus.eReady)
			{
				rec.LabelStatus = Utility.ActionsStatus.eBlank;
				if (!bFromList)
					AppStatusBar.Label = Utility.ActionsStatus.eBlank;
				m_ListManager.UpdateActionStatus(rec.HitListType,//CONNEX-953
					Utility.FinalActions.Label, rec.HitListIndex, Utility.ActionsStatus.eBlank, false);
			}
			if (bRemoveAddToZENDATRA == true && rec.AddToZENDATRAStatus == Utility.ActionsStatus.eReady)
			{
				rec.AddToZENDATRAStatus = Utility.ActionsStatus.eBlank;
				if (!bFromList)
					AppStatusBar.AddToZENDATRA = Utility.ActionsStatus.eBlank;
				m_ListManager.UpdateActionStatus(rec.HitListType,//CONNEX-953
					Utility.FinalActions.AddToZENDATRA, rec.HitListIndex, Utility.ActionsStatus.eBlank, false);
			}
		}

		/// <summary>
		/// Clears the batch-ready flags chosen in the bib status dialog for other bib records. The
		/// update holdings flag is cleared on the list with the Create action.
		/// </summary>
		private void RemoveBibBatchReadyStatuses(SetStatusDlg dlgBib, CatRecord rec, bool bFromList)
		{
			if (dlgBib == null || rec == null)
				return;

			//Get Mark Batch ready options ifno
			Boolean bRemoveExport = dlgBib.RemoveExport;
			Boolean bRemoveReplace = dlgBib.RemoveReplace;
			Boolean bRemoveSubmit = dlgBib.RemoveSubmit;
			Boolean bRemoveUpdateHoldings = dlgBib.RemoveUpdateHoldings;
			Boolean bRemoveProduce = dlgBib.RemoveProduce;
			Boolean bRemovePrintLabel = dlgBib.RemovePrintLabel;
			Boolean bRemoveDeleteHoldings = dlgBib.RemoveDeleteHoldings;

			if (bRemoveExport == true && rec.ExportStatus == Utility.ActionsStatus.eReady)
			{
				rec.ExportStatus = Utility.ActionsStatus.eBlank;
				if (!bFromList)
					AppStatusBar.Export = Utility.ActionsStatus.eBlank;
				m_ListManager.UpdateActionStatus(rec.HitListType,//CONNEX-953
					Utility.FinalActions.Export, rec.HitListIndex, Utility.ActionsStatus.eBlank, false);
			}
			if (bRemoveReplace == true && rec.ReplaceStatus == Utility.ActionsStatus.eReady)
			{
				rec.ReplaceStatus = Utility.ActionsStatus.eBlank;
				if (!bFromList)
					AppStatusBar.Replace = Utility.ActionsStatus.eBlank;
				m_ListManager.UpdateActionStatus(rec.HitListType,//CONNEX-953
					Utility.FinalActions.Replace, rec.HitListIndex, Utility.ActionsStatus.eBlank, false);
			}
			if (bRemoveSubmit == true && rec.SubmitStatus == Utility.ActionsStatus.eReady)
			{
				rec.SubmitStatus = Utility.ActionsStatus.eBlank;
				if (!bFromList)
					AppStatusBar.Submit = Utility.ActionsStatus.eBlank;
				m_ListManager.UpdateActionStatus(rec.HitListType,//CONNEX-953
					Utility.FinalActions.Submit, rec.HitListIndex, Utility.ActionsStatus.eBlank, false);
			}
			if (bRemoveUpdateHoldings == true && rec.UpdateHoldingsStatus == Utility.ActionsStatus.eReady)
			{
				rec.UpdateHoldingsStatus = Utility.ActionsStatus.eBlank;
				if (!bFromList)
					AppStatusBar.UpdateHoldings = Utility.ActionsStatus.eBlank;
				m_ListManager.UpdateActionStatus(rec.HitListType,//CONNEX-953
					Utility.FinalActions.NotSet, rec.HitListIndex, Utility.ActionsStatus.eBlank, false);
			}
			if (bRemoveProduce == true && rec.ProduceStatus == Utility.ActionsStatus.eReady)
			{
				rec.ProduceStatus = Utility.ActionsStatus.eBlank;
				if (!bFromList)
					AppStatusBar.Produce = Utility.ActionsStatus.eBlank;
				m_ListManager.UpdateActionStatus(rec.HitListType,//CONNEX-953
					Utility.FinalActions.Produce, rec.HitListIndex, Utility.ActionsStatus.eBlank, false);
			}
			if (bRemovePrintLabel == true && rec.LabelStatus == Utility.ActionsStatus.eReady)
			{
				rec.LabelStatus = Utility.ActionsStatus.eBlank;
				if (!bFromList)
					AppStatusBar.Label = Utility.ActionsStatus.eBlank;
				m_ListManager.UpdateActionStatus(rec.HitListType,//CONNEX-953
					Utility.FinalActions.Label, rec.HitListIndex, Utility.ActionsStatus.eBlank, false);
			}
			if (bRemoveDeleteHoldings == true && rec.DeleteHoldingsStatus == Utility.ActionsStatus.eReady)
			{
				rec.DeleteHoldingsStatus = Utility.ActionsStatus.eBlank;
				if (!bFromList)
					AppStatusBar.DeleteHoldings = Utility.ActionsStatus.eBlank;
				m_ListManager.UpdateActionStatus(rec.HitListType,//CONNEX-953
					Utility.FinalActions.DeleteHoldings, rec.HitListIndex, Utility.ActionsStatus.eBlank, false);
			}
		}

		/// <summary>
		/// Bib counterpart of SetStatusAuthSingleRec; records from the client holdings database are
		/// treated as ZENDATRA, which changes the dialog and which batch-ready flags are cleared.
		/// </summary>
		private void SetStatusBibSingleRec(CatRecord rec,
			ref Utility.WorkflowStatus eWorkflowStatus, ref string sMyStatus)
		{
			bool bConstantData = rec.IsConstantDataRecord();
			bool bLoadSaveEnabled = false;
			bool bSaveRec = false;
			//Load Save is enabled for any records stored online - host and cache files
			if (rec.IsConstantDataRecord() || rec.IsOnline())
				bLoadSaveEnabled = true;
			//CONNEX-791 if record came from ZENDATRA session set it true
			bool bZENDATRA = false;
			if(rec.DatabaseID == Db.Type.onlineBibZENDATRA)
				bZENDATRA = true;
			SetStatusDlg dlg = new SetStatusDlg(this, rec.MyStatus,
				rec.WorkflowStatus, bConstantData, bLoadSaveEnabled, bZENDATRA);
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				sMyStatus = dlg.MyStatus;
				eWorkflowStatus = dlg.WorkflowStatus;
				bSaveRec = dlg.SaveRecord;
				SetMyStatus(sMyStatus, rec, true);
				m_ListManager.SetMyStatus(sMyStatus, rec.HitListIndex, true); // CONNEX-663 maybe unnecessary but causes no problem.
				if (!rec.IsOnline() && !rec.IsConstantDataRecord())
				{
					if (bZENDATRA)
						RemoveZENDATRABatchReadyStatuses(dlg, rec, false);
					else
						RemoveBibBatchReadyStatuses(dlg, rec, false);
					if (rec.IsSavedLocally())
						m_LocalDbUI.SaveRecord(rec, true);
					rec = m_RecordManager.GetActiveRecord() ?? rec;	// the saved copy now in the window
				}

				//CONNEX-4 update bib workflow status
				if (bConstantData == false)
				{
					SetWorkflowStatus(dlg.WorkflowStatus, rec, true);
					//CONNEX-4 update the list entry
					m_ListManager.UpdateWorkflowstatus(dlg.WorkflowStatus, rec.HitListIndex, true);
				}
			}
			//end CONNEX-984 edit single to edit view

			//CONNEX - 591 updates from set status...
			
			Cursor.Current = Cursors.WaitCursor;
			//CONNEX-286 online or offline saving with load/save workflow status options
			if (rec.IsOnline() || (!rec.IsOnline() && !rec.IsSavedLocally() && LoggedOn)) // CONNEX-663. In this case we're editing a local record, but we're logged in so give the option to save it online.
			{
				if (bSaveRec == true)
				{
					if (rec.DatabaseID == Db.Type.onlineBibOluc ||//Online options
						rec.DatabaseID == Db.Type.localBib ||
						rec.DatabaseID == Db.Type.localBib ||
						rec.DatabaseID == Db.Type.localBib ||
						rec.DatabaseID == Db.Type.onlineBibZENDATRA)
					{
						SaveLocalOrOnlinePromptDlg dlgPrompt = new SaveLocalOrOnlinePromptDlg();
						if (dlgPrompt.ShowDialog(this) == DialogResult.Yes)
						{
							SaveRecordOnline(true);
						}
						else
						{
							if (m_FinalActions != null)
							{
								m_FinalActions.SaveToLocalFile(false, false, false, true);
							}
						}
					}
					else
						SaveRecordOnline(true);
				}
			}
			else if (rec.IsSavedLocally()) // CONNEX-663: IsSavedLocally implies that the record is not logged in and so can't be saved online.
			{

				if (m_FinalActions != null)
				{
					m_FinalActions.SaveToLocalFile(false, false, false, true);
				}
			}
			else if (bSaveRec == true) // CONNEX-663 when saving a local file, we don't get the chance to set bSaveRec to false. See CONNEX-691.
			{
				//CONNEX-747 offline save files too
				if (m_FinalActions != null)
				{
					m_FinalActions.SaveToLocalFile(false, false, false, true);
				}
			}
		}



		/// <summary>
		/// Sets personal status only while the Set Status menu is enabled. Marks the record
		/// modified and returns true when the status was set, false when the record is null or the
		/// menu is disabled.
		/// </summary>
		internal bool SetMyStatus(string sStatus, CatRecord rec, bool bUpdateStatusBar)
		{
			bool bStatusSet = false;

			if (rec != null && IsMenuItemEnabled("ActionSetStatusMenu"))
			{
				rec.Modified = true;
				rec.MyStatus = sStatus;
				
				// Only update the status bar if we're asked to.
				// In some cases the app doesn't actually display the 
				// record in the active editor - e.g. when a set of records
				// are being modified.
				if (bUpdateStatusBar)
					AppStatusBar.MyStatus = sStatus;
				bStatusSet = true;
			}

			return bStatusSet;
		}

		/// <summary>
		/// Like SetMyStatus, but constant data records never get a workflow status, and the call
		/// returns false for them.
		/// </summary>
		internal bool SetWorkflowStatus(Utility.WorkflowStatus eStatus, CatRecord rec, bool bUpdateStatusBar)
		{
			bool bStatusSet = false;
			if (rec != null && rec.IsConstantDataRecord() == false && 
				IsMenuItemEnabled("ActionSetStatusMenu"))
			{
				rec.Modified = true;
				rec.WorkflowStatus = eStatus;
				if(bUpdateStatusBar)
					AppStatusBar.Workflow = eStatus;
				bStatusSet = true;
			}
			return bStatusSet;
		}

		/// <summary>
		/// Toggles the pin on the active record. Unpinning closes the record's window; pinning
		/// refreshes its title.
		/// </summary>
		private void ViewPinnedMenu_Click(Object sender, EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(ViewPinnedMenu))
					return;

				Refresh();
				if (m_RecordManager != null)
				{
					CatRecord rec;
					rec = m_RecordManager.GetActiveRecord();
					if (rec != null)
					{
						bool bPinned = rec.Pinned;
						rec.Pinned = !bPinned;
						if (bPinned)
						{
							// The pinned state is already cleared before Close is called.
							rec.Close(false);
						}
						else
						{
							rec.SetTitle();
						}
					}
				}
			}
			catch (Exception exc)
			{
				Utility.DisplayExceptionMsg(exc, this, AppName, null);
			}
		}
		#endregion
		//For macro support
		public void CatalogingShowByOnlineSaveFileStatusMenu_Click(Object sender, EventArgs e)
		{
			LaunchCatalogingShowByOnlineSaveFileStatusMenu();
		}

	}
}
