/*
 * Carries out three final actions on catalog records: submitting for review, recalling a submitted
 * record, and printing accession lists and labels. Each action works on the record open in the
 * editor, or on the entries selected in the active hit list when no record is open. Online work
 * goes through m_HostSession, local copies are fetched, saved and unlocked through m_LocalDbUI,
 * and per-entry outcomes go to m_ListManager and the status bar. When logged off, submit only
 * queues the record as eBatchReady after ClearAllBatchReadyStatuses resets the record's other
 * queued actions; with batch label printing on, labels are queued the same way. List passes set
 * HostUI.ListMode true for their duration, and submit and recall pause macro recording, then
 * record one macro step at the end.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Resources;
using System.Windows.Forms;
using System.Xml;

using DataLib;
using UtilityLib;
using CatRecordLib;
using OptionsLib;
using ListLib;
using MacroEventLib;
using TemplateEditor;
using Z3950SearchLib;

namespace Connex
{
	partial class FinalActions
	{
		/////////////////////////////////////////////////////////////////////////
		//
		//		Function:	SubmitForReview
		//
		//		Description:	submits records for review.
		//							
		/////////////////////////////////////////////////////////////////////////
		public bool
		SubmitForReview(string sInstCodes, bool bDisplayMessages)
		{
			// The result is true after a successful submit, after a successful batch save, or when
			// the user answers No to a confirmation in the single-record path. It is false when a
			// prerequisite object is missing, the menu item is disabled, or the save prompt is
			// cancelled.
			bool bRc = false;
			// Collects error entries for list items through AppendErrorList. A single-record
			// submit also receives it as the out argument from the host session.
			StringCollection sIndex = null;


			// Every object used below must exist; otherwise the method returns false without
			// logging, prompting or touching macro state.
			if((m_App == null)||(m_App.m_LocalDbUI == null)||(m_App.m_RecordManager == null)||
				(m_App.m_HostSession == null)||(m_App.m_LocalDbUI.m_LocalDBBib == null)||
				(m_App.m_LocalDbUI.m_LocalDBAuth == null)) 
				return bRc;
			
			// Menu states are recomputed first so the enabled check reflects the current record
			// and selection. A disabled Submit For Review item makes the whole call a no-op that
			// returns false.
			m_App.SetMenuEnableStates(null);
			if(m_App.IsMenuItemEnabled("ActionSubmitForReviewMenu"))
			{
				Utility.StartLogEvent("Submit For Review");
				bool bPaused = false;

				// Recording is paused while the action runs and resumed at the end, where one
				// SubmitForReview step carrying the institution codes is recorded.
				if(m_App.m_Oml != null)
				{
					if(m_App.m_Oml.Recording == 1) // if recording, pause
						m_App.m_RecordManager.MacroRecordingPaused = true;
				}

				// A record open in the editor takes priority; the hit list selection is processed
				// only when there is none.
				CatRecord rec = m_App.m_RecordManager.GetActiveRecordFromEditor();

				if(rec != null)
				{
					bool bGo = true;

					// When logged on, the record is submitted now through the host session. When
					// logged off, the else branch only marks it batch-ready and saves it locally.
					if(m_App.LoggedOn==true)
					{
						SaveRecordPromptDlg dlgSave = null;
						// With bDisplayMessages false, all three prompts are skipped and dlgSave
						// stays null, which later selects the silent save path.
						if(bDisplayMessages)
						{
							if(m_App.m_Options.WarnIfInteractiveAction == true)
							{
								string sMsg = AppDesktop.m_MessageResourceMgr.GetString("ConfirmOnlineActionImmediate",AppDesktop.m_ci);
								if(System.Windows.Forms.MessageBox.Show(m_App,sMsg,m_App.AppName, System.Windows.Forms.MessageBoxButtons.YesNo)==
									DialogResult.No)
								{
									bGo = false;
									bRc=true;
								}
							}
							// A record that is not online but has a nonzero save file number is a
							// local copy. The dialog records whether to delete or resave that copy
							// after the submit, and cancelling it stops the submit with bRc still
							// false.
							if ((bGo ==true)&&(rec.IsOnline()==false)&&(rec.SavefileNumber!=0))
							{
								dlgSave=new
									SaveRecordPromptDlg(m_App,false);
								if(dlgSave.ShowDialog(m_App)!=DialogResult.OK)
								{
									bGo = false;
								}
							}
				
							// Online records that carry UploadInfo get an attached-files warning.
							// Answering No stops the submit but still returns true, as with the
							// first confirmation.
							if(bGo == true && rec.IsOnline() == true && rec.UploadInfo != null)
							{
								string sMsg = AppDesktop.m_MessageResourceMgr.GetString("WarningAttachedFiles",AppDesktop.m_ci);
								if(System.Windows.Forms.MessageBox.Show(m_App,sMsg,m_App.AppName, System.Windows.Forms.MessageBoxButtons.YesNo)==
									DialogResult.No)
								{
									bGo = false;
									bRc=true;
								}
							}
						}
						if(bGo == true)
						{
							// A return of -1 or below is failure. rec is passed by ref, so the
							// host session can hand back a different record object, and the checks
							// below use that object.
							if(m_App.m_HostSession.SubmitForReview(ref rec, sInstCodes, bDisplayMessages, out sIndex)>-1)
							{
								bRc=true;

								// An online record with no local copy only needs closing. A local
								// record has its copy deleted or resaved as chosen in the dialog,
								// or always saved in silent mode, and then its list entry is
								// marked complete.
								if(rec.IsOnline()==true && rec.IsSavedLocally() == false)
								{
									m_App.m_RecordManager.RemoveRecord(rec);
								}
								else if(rec.IsOnline() == false)
								{
									if(bDisplayMessages == true)
									{
										if(dlgSave!=null)
										{
											// The list entry removed depends on whether the record
											// is constant data or a save file. The editor window
											// is closed without a save prompt only when the local
											// delete succeeds.
											if(dlgSave.DeleteClicked)
											{
												if (m_App.m_LocalDbUI.DeleteRecord(
													rec, bDisplayMessages) == true)
												{
													if(m_App.m_ListManager!=null)
													{
														if(rec.IsConstantDataRecord()==true)
														{
															m_App.m_ListManager.DeleteSelectedCDRecord();
														}
														else 
														{
															m_App.m_ListManager.DeleteSelectedSaveFile();
														}
													}

													m_App.m_RecordManager.RemoveRecordNoSavedPrompt(rec);
												}
											}
											else if(dlgSave.ResaveClicked)
											{
												m_App.m_LocalDbUI.SaveRecord(
														rec,
														bDisplayMessages);
											}
										}
									}
									else
									{
										// No dialog was shown in silent mode, so the local copy is
										// saved unconditionally.
										m_App.m_LocalDbUI.SaveRecord(
											rec,
											bDisplayMessages);
									}
									
									// Marks Submit complete at the record's own hit list position.
									m_App.m_ListManager.UpdateActionStatus(rec.HitListType, Utility.FinalActions.Submit,
										rec.HitListIndex, 
										Utility.ActionsStatus.eComplete,
										true);
								}

								// The record is removed from the record manager after any
								// successful submit.
								m_App.m_RecordManager.RemoveRecord(rec);
							}
							else
							{
								// A failure is recorded on the record and in the status bar. Only
								// a record that is local and saved also has the failed state
								// written to the database and its list entry.
								rec.SubmitStatus = Utility.ActionsStatus.eFailed;
								m_App.AppStatusBar.Submit = Utility.ActionsStatus.eFailed;
								if(rec.IsOnline() == false && rec.IsSavedLocally() == true)
								{
									m_App.m_LocalDbUI.SaveRecord(rec, bDisplayMessages);
									m_App.m_ListManager.UpdateActionStatus(rec.HitListType, Utility.FinalActions.Submit,
										rec.HitListIndex, 
										Utility.ActionsStatus.eFailed,
										true);
								}
							}
						}
					}
					else
					{
						// Any other action already queued as eBatchReady is reset to eReady; false
						// for bListAction makes the status bar follow. Submit is then queued with
						// the institution codes stored on the record.
						ClearAllBatchReadyStatuses(rec, false);
						rec.SubmittedInsts = sInstCodes;
						rec.SubmitStatus = Utility.ActionsStatus.eBatchReady;
						// bRc turns true only when SaveRecord returns a positive value.
						if(m_App.m_LocalDbUI.SaveRecord(rec, bDisplayMessages)>0)
						{
							bRc=true;
						}
						// The list and status bar show eBatchReady even when the save returned 0
						// or less, and the record is unlocked afterwards.
						m_App.m_ListManager.UpdateActionStatus(rec.HitListType, Utility.FinalActions.Submit,
							rec.HitListIndex, 
							Utility.ActionsStatus.eBatchReady,
							true);
						m_App.AppStatusBar.Submit = Utility.ActionsStatus.eBatchReady;
						m_App.m_LocalDbUI.UnlockRecord(rec);
					}
				}
				else if(m_App.m_ListManager!=null)
				{	
					// ListMode stays true for the whole list pass and is reset after the list
					// refresh near the end of this branch.
					HostUI.ListMode =true;
					bool bGo = true;
					// In list mode the confirmation appears whenever the user is logged on and the
					// warning option is set, regardless of bDisplayMessages.
					if((m_App.LoggedOn==true)&&(m_App.m_Options.WarnIfInteractiveAction))
					{
						string sMsg = AppDesktop.m_MessageResourceMgr.GetString("ConfirmOnlineActionImmediate",AppDesktop.m_ci);
						if(System.Windows.Forms.MessageBox.Show(m_App,sMsg,m_App.AppName, System.Windows.Forms.MessageBoxButtons.YesNo)==
							DialogResult.No)
						{
							bGo = false;
						}
					}
					if(bGo == true)
					{
						int [] iaEntries=null;
						HitList hitlist=null;
						int iIndex=0;
						int iPage=0;
						bool bOnlineHitlist = false;
						bool bLocalRecord = false;
						StringCollection localErrorCodes = null;
						String uri = "";

						// The selection call's boolean result is stored in bPaused and, together
						// with non-null outputs, gates the loop below.
						bPaused = m_App.m_ListManager.GetListSelectedIndexs(out iaEntries, out hitlist);
                        // Open editor windows of the list's local database type are closed before
                        // entries are fetched. Other list types fall to the default case and close
                        // nothing.
                        if (hitlist != null)
                        switch (hitlist.Type)
						{
							case HitList.ListType.localBib:
								m_App.m_RecordManager.CloseRecordWindows(Db.Type.localBib);
								break;
							case HitList.ListType.localAuth:
								m_App.m_RecordManager.CloseRecordWindows(Db.Type.localAuth);
								break;
							case HitList.ListType.localBibConstantData:
								m_App.m_RecordManager.CloseRecordWindows(Db.Type.localBibCD);
								break;
							case HitList.ListType.localAuthConstantData:
								m_App.m_RecordManager.CloseRecordWindows(Db.Type.localAuthCD);
								break;
							default:
								break;
						}
						m_App.Refresh();
						if((bPaused!=false)&&(iaEntries!=null)&&(hitlist!=null))
						{
							bGo=true;
							bOnlineHitlist = hitlist.IsOnlineList();
							int iRc = 0;
							// The loop stops early once bGo turns false, which here happens only
							// when RecordGetFailedPrompt returns false.
							for(int i=0; i<iaEntries.GetLength(0)&&bGo!=false; i++)
							{
								iRc=0;
								bLocalRecord=false;
								// iIndex and iPage locate the entry for the host fetch. iIndex
								// also identifies the entry in failure prompts and error reports.
								m_App.m_ListManager.GetListItemInfo(iaEntries[i], out iIndex, out iPage);
								if(bOnlineHitlist == true)
								{
									iRc=(int)m_App.m_HostSession.GetItem(hitlist,iaEntries[i], iIndex, iPage, false, false, out rec);                               
                                }
								else
								{
									// A positive local fetch sets bLocalRecord, so the record is
									// unlocked at the end of this iteration.
									iRc = m_App.m_LocalDbUI.GetItem(hitlist, iaEntries[i], false, out rec);
									if(iRc > 0)
									{
										bLocalRecord = true;
									}
								}

								// Only an exact return of 1 with a record proceeds. Any other
								// result asks the user through RecordGetFailedPrompt whether to
								// continue.
								if(iRc == 1 && rec!=null)
								{
									// Entries the state table forbids, or whose media type is
									// Unknown, are handled like fetch failures.
									bool bCan = m_App.IsActionAllowed(StatesTable.ActionLabels.eSubmit, rec);
									if(bCan==true && rec.GetRecordType() != Utility.RecordMediaType.Unknown)
									{
										if(m_App.LoggedOn==true)
										{
											// Per-entry submits run without messages; their error
											// codes come back in localErrorCodes and are collected
											// for one dialog after the loop. The edit session is
											// cleared whether or not the submit succeeded.
											long lRet = m_App.m_HostSession.SubmitForReview(ref rec,sInstCodes,
												false, out localErrorCodes);
                                            m_App.m_HostSession.ClearEditSessionID(false, rec);
                                            // bRc is overwritten for each entry, so the returned
                                            // value reflects only the last entry processed.
                                            if (lRet == -1 || bCan==false)
											{
												bRc=false;
												if(bOnlineHitlist == false)
												{
													m_App.m_ListManager.UpdateActionStatus(
													                                       rec.HitListType,
													                                       Utility.FinalActions.Submit,
													                                       iaEntries[i], 
													                                       Utility.ActionsStatus.eFailed,
													                                       false);
												}
											}
											else
											{
												bRc=true;
												// Online entries get their review status set to
												// eSubmitted together with the codes. Local entries
												// get Submit marked complete at their list position.
												if(bOnlineHitlist == true)
												{
													m_App.m_ListManager.UpdateReviewStatus(rec.HitListType, 
														iaEntries[i], Utility.ReviewStatus.eSubmitted,
														sInstCodes);
												}
												else
												{
													m_App.m_ListManager.UpdateActionStatus(
														rec.HitListType,
														Utility.FinalActions.Submit,
														iaEntries[i], 
														Utility.ActionsStatus.eComplete,
														false);
												}
											}
											// Local records are saved back after each attempt,
											// whether it succeeded or failed.
											if(bOnlineHitlist == false)
											{
												m_App.m_LocalDbUI.SaveRecord(rec,false);
											}
											if (bDisplayMessages==true && localErrorCodes!=null && localErrorCodes.Count>0)
											{ 
												// For save file records, the save file number
												// replaces the list index as the identifier passed
												// to AppendErrorList. uri is still the empty string
												// set above.
												if(rec.IsSavefileRecord()==true)
												{
													iIndex=rec.SavefileNumber;
												}
												AppendErrorList(uri, iIndex, localErrorCodes, ref sIndex);
											}
                                            
										}
										else
										{
											// Logged off in list mode, true for bListAction leaves
											// the status bar untouched, and only the statuses are
											// saved, not the full record.
											ClearAllBatchReadyStatuses(rec, true);
											rec.SubmittedInsts = sInstCodes;
                                            rec.SubmitStatus = Utility.ActionsStatus.eBatchReady;
											m_App.m_LocalDbUI.SaveAllStatuses(rec, bDisplayMessages);
											m_App.m_ListManager.UpdateActionStatus(
												rec.HitListType,
												Utility.FinalActions.Submit,
												iaEntries[i], 
												Utility.ActionsStatus.eBatchReady,
												false);
										}
									}
									else 
									{
										bGo = RecordGetFailedPrompt(iIndex,hitlist);
									}
									if(bLocalRecord == true)
									{
										m_App.m_LocalDbUI.UnlockRecord(rec);
									}
								}
								else
								{
									bGo = RecordGetFailedPrompt(iIndex,hitlist);
								}
							}
                            // All collected errors are shown together in one non-modal MDI child
                            // window after every entry is processed.
                            if (bDisplayMessages==true && sIndex!=null && sIndex.Count>0)
							{ 
								ErrorMessageDlg err = new ErrorMessageDlg(m_App, sIndex);
								err.MdiParent=m_App;
								err.Show();
							}
						}
					}

					// Refreshes the list so status changes made during the pass become visible.
					m_App.m_ListManager.RefreshActiveList();
					HostUI.ListMode =false;
				}

				// Recording is resumed, and one macro step is recorded with the institution codes
				// as a string parameter.
				if((m_App.m_Oml != null)&&(m_App.m_Oml.Recording == 1))
				{
					m_App.m_RecordManager.MacroRecordingPaused = false;
					MacroCookie ck = new MacroCookie("SubmitForReview", null);
					ck.AddParameter(sInstCodes, MacroCookie.Type.String);
					MacroEventArgs one = new MacroEventArgs(ck);
					m_App.m_MacroEvent(this, one);
				}
				// ActivateErrorsWindow runs only when messages are displayed, after either the
				// single-record path or the list path.
				if (bDisplayMessages==true) ActivateErrorsWindow();
				Utility.StopLogEvent("Submit For Review", "Final Actions");
			}

			return bRc;
		}

		/////////////////////////////////////////////////////////////////////////
		//
		//		Function:	RecallSubmitted
		//
		//		Description:	recalls a a record that hase been submitted for review
		//		
		/////////////////////////////////////////////////////////////////////////

		public bool
		RecallSubmitted(bool bDisplayMessages)
		{
			// Returns false when logged off or when a prerequisite object is missing. Unlike
			// submit, no local database objects are required.
			bool bRc=false;

			if((m_App == null)|| (m_App.LoggedOn == false) ||(m_App.m_RecordManager == null)||
				(m_App.m_HostSession == null))
				return bRc;
			
			// As in submit, menu states are recomputed so a disabled Recall Submitted item makes
			// the call a no-op.
			m_App.SetMenuEnableStates(null);
			if(m_App.IsMenuItemEnabled("ActionRecallSubmittedRecordMenu"))
			{
				Utility.StartLogEvent("Recall Submitted");
				if(m_App.m_Oml != null)
				{
					if(m_App.m_Oml.Recording == 1) // if recording, pause
						m_App.m_RecordManager.MacroRecordingPaused = true;
				}

				CatRecord rec = m_App.m_RecordManager.GetActiveRecordFromEditor();

				if (rec!=null)
				{
					// Only a save file record whose review status is eSubmitted is recalled. Any
					// other active record, or no record at all, leaves bRc false without a
					// message.
					if(rec.IsSavefileRecord() && rec.ReviewStatus ==
						Utility.ReviewStatus.eSubmitted)
					{
						// The host session's boolean result is returned as the result of the whole
						// method.
						bRc = m_App.m_HostSession.RecallSubmitted(rec, bDisplayMessages);		
					}
				}

				// Recording resumes with a parameterless RecallSubmitted macro step.
				if(m_App.m_Oml != null)
				{
					if(m_App.m_Oml.Recording == 1)
					{
						m_App.m_RecordManager.MacroRecordingPaused = false;
						MacroEventArgs one = new MacroEventArgs(new MacroCookie("RecallSubmitted", null));
						m_App.m_MacroEvent(this, one);
					}
				}

				Utility.StopLogEvent("Recall Submitted", "Final Actions");
			}
			return bRc;
		}
		/////////////////////////////////////////////////////////////////////////
		//
		//		Function:	ClearAllBatchReadyStatuses
		//
		/////////////////////////////////////////////////////////////////////////
		private void
		ClearAllBatchReadyStatuses(CatRecord rec, bool bListAction)
		{
			// Resets each final action currently at eBatchReady back to eReady, both on the record
			// and in its hit list entry at rec.HitListIndex. When bListAction is false, the status
			// bar is updated as well. Which actions are checked depends on the record kind:
			// authority records check Replace, Submit and AddToAF; records from the
			// localBibZENDATRA database check AddToZENDATRA and Replace; all others check Replace,
			// UpdateHoldings, DeleteHoldings, Produce and Submit. Actions in any other state are
			// left unchanged. Nothing happens when the record, the list manager or the status bar
			// is null.
			if((rec != null)&&(m_App.m_ListManager!=null)&&(m_App.AppStatusBar!=null))
			{
				// The authority check comes first, so an authority record never reaches the
				// database-ID branch or the bib branch.
				if(rec.IsAuthRecord())
				{
					if (rec.ReplaceStatus == Utility.ActionsStatus.eBatchReady)
					{
						rec.ReplaceStatus = Utility.ActionsStatus.eReady;
						m_App.m_ListManager.UpdateActionStatus(
							rec.HitListType,
							Utility.FinalActions.Replace,
							rec.HitListIndex,
							Utility.ActionsStatus.eReady,
							false);
						if(bListAction == false)
						{
							m_App.AppStatusBar.Replace = Utility.ActionsStatus.eReady;
						}
					}

					if (rec.SubmitStatus == Utility.ActionsStatus.eBatchReady)
					{
						rec.SubmitStatus = Utility.ActionsStatus.eReady;
						m_App.m_ListManager.UpdateActionStatus(
							rec.HitListType,
							Utility.FinalActions.Submit,
							rec.HitListIndex,
							Utility.ActionsStatus.eReady,
							false);
						if(bListAction == false)
						{
							m_App.AppStatusBar.Submit = Utility.ActionsStatus.eReady;
						}
					}

					if (rec.AddToAFStatus == Utility.ActionsStatus.eBatchReady)
					{
						rec.AddToAFStatus = Utility.ActionsStatus.eReady;
						m_App.m_ListManager.UpdateActionStatus(
							rec.HitListType,
							Utility.FinalActions.AddToAF,
							rec.HitListIndex,
							Utility.ActionsStatus.eReady,
							false);
						if(bListAction == false)
						{
							m_App.AppStatusBar.AddToAF = Utility.ActionsStatus.eReady;
						}
					}
				}
				else if (rec.DatabaseID == Db.Type.localBibZENDATRA )  //must be a holdings
				{
					// This branch is chosen by the database ID alone. Submit is not among the
					// actions reset for these records.
					if (rec.AddToZENDATRAStatus  == Utility.ActionsStatus.eBatchReady)
					{
						rec.AddToZENDATRAStatus = Utility.ActionsStatus.eReady;
						m_App.m_ListManager.UpdateActionStatus(
							rec.HitListType,
							Utility.FinalActions.AddToZENDATRA,
							rec.HitListIndex,
							Utility.ActionsStatus.eReady,
							false);
						if(bListAction == false)
						{
							m_App.AppStatusBar.AddToZENDATRA  = Utility.ActionsStatus.eReady;
						}
					}

					if (rec.ReplaceStatus == Utility.ActionsStatus.eBatchReady)
					{
						rec.ReplaceStatus = Utility.ActionsStatus.eReady;
						m_App.m_ListManager.UpdateActionStatus(
							rec.HitListType,
							Utility.FinalActions.Replace,
							rec.HitListIndex,
							Utility.ActionsStatus.eReady,
							false);
						if(bListAction == false)
						{
							m_App.AppStatusBar.Replace = Utility.ActionsStatus.eReady;
						}
					}
				}
				else  //bib
				{
					// The bib branch resets the most actions, including both holdings actions and
					// Produce.
					if (rec.ReplaceStatus == Utility.ActionsStatus.eBatchReady)
					{
						rec.ReplaceStatus = Utility.ActionsStatus.eReady;
						m_App.m_ListManager.UpdateActionStatus(
							rec.HitListType,
							Utility.FinalActions.Replace,
							rec.HitListIndex,
							Utility.ActionsStatus.eReady,
							false);
						if(bListAction == false)
						{
							m_App.AppStatusBar.Replace = Utility.ActionsStatus.eReady;
						}
					}
					if (rec.UpdateHoldingsStatus == Utility.ActionsStatus.eBatchReady)
					{
						rec.UpdateHoldingsStatus = Utility.ActionsStatus.eReady;
						m_App.m_ListManager.UpdateActionStatus(
							rec.HitListType,
							Utility.FinalActions.UpdateHoldings,
							rec.HitListIndex,
							Utility.ActionsStatus.eReady,
							false);
						if(bListAction == false)
						{
							m_App.AppStatusBar.UpdateHoldings = Utility.ActionsStatus.eReady;
						}
					}
					if (rec.DeleteHoldingsStatus   == Utility.ActionsStatus.eBatchReady)
					{
						rec.DeleteHoldingsStatus   = Utility.ActionsStatus.eReady;
						m_App.m_ListManager.UpdateActionStatus(
							rec.HitListType,
							Utility.FinalActions.DeleteHoldings,
							rec.HitListIndex,
							Utility.ActionsStatus.eReady,
							false);
						if(bListAction == false)
						{
							m_App.AppStatusBar.DeleteHoldings =Utility.ActionsStatus.eReady;
						}
					}

					if (rec.ProduceStatus == Utility.ActionsStatus.eBatchReady)
					{
						rec.ProduceStatus = Utility.ActionsStatus.eReady;
						m_App.m_ListManager.UpdateActionStatus(
							rec.HitListType,
							Utility.FinalActions.Produce,
							rec.HitListIndex,
							Utility.ActionsStatus.eReady,
							false);
						if(bListAction == false)
						{
                            m_App.AppStatusBar.Produce = Utility.ActionsStatus.eReady;
						}
					}
					if (rec.SubmitStatus == Utility.ActionsStatus.eBatchReady)
					{
						rec.SubmitStatus = Utility.ActionsStatus.eReady;
						m_App.m_ListManager.UpdateActionStatus(
							rec.HitListType,
							Utility.FinalActions.Submit,
							rec.HitListIndex,
							Utility.ActionsStatus.eReady,
							false);
						if(bListAction == false)
						{
							m_App.AppStatusBar.Submit = Utility.ActionsStatus.eReady;
						}
					}
				}
			}
		}

		/////////////////////////////////////////////////////////////////////////
		//
		//		Function:	PrintAccessionsList
		//
		/////////////////////////////////////////////////////////////////////////
		public void
		PrintAccessionsList(string sPath, bool bDisplayMessages, bool bPrintToFile,
			string sFileName, Utility.LabelPrintForm labelPrintForm,
			Utility.LabelPrintFormat   labelPrintFormat, System.Collections.Hashtable autoStamps,
			string sFontName, int nFontSize, bool bPromptForDialog, string sLinkTag)
		{
			// Builds an XML document whose Accessions_List_Set root carries the font name and
			// size, and fills it with accession nodes from the active record or from the selected
			// local list entries. The document is then saved to a file or sent to print.
			int [] iaEntries=null;
			HitList hitlist=null;
			CatRecord rec=null;

		
		
			XmlDataDocument doc;
			doc = new XmlDataDocument();

			// The attributes are added only when the root node was created.
			XmlNode node = doc.CreateNode("element","Accessions_List_Set","");
		
			if(node != null)
			{
				doc.AppendChild(node);

				XmlAttribute att = doc.CreateAttribute("recfont");
				att.Value = sFontName;
		
				node.Attributes.Append(att);

				// The size is formatted as a decimal string, so 10 becomes "10".
				att = doc.CreateAttribute("recsize");
				att.Value = string.Format("{0}", nFontSize);
		
				node.Attributes.Append(att);
			}

			if(m_App.m_RecordManager != null)
			{
				// GetDataFromEditor pulls pending editor edits into the record before it is
				// cloned. The clone's SavefileNumber is set from the source before its accession
				// nodes are appended.
				rec = m_App.m_RecordManager.GetActiveRecord();

				if(rec!= null)
				{
					rec.GetDataFromEditor();
					CatRecord newrec = (CatRecord)rec.CloneObj();
					newrec.SavefileNumber = rec.SavefileNumber;
					newrec.AppendXMLAccessionNodes(doc, node, sLinkTag, 
						labelPrintForm, labelPrintFormat, autoStamps);
				}
				else if(m_App.m_ListManager!=null && m_App.m_LocalDbUI != null)
				{
					HostUI.ListMode =true;
					// Only local lists are read in this branch, through
					// GetLocalListSelectedIndexs.
					if(m_App.m_ListManager.GetLocalListSelectedIndexs(out iaEntries, out hitlist))
					{
						if((iaEntries!=null)&&(hitlist!=null))
						{
							bDisplayMessages=false;
							int iRc=0;
							for(int i=0; i<iaEntries.GetLength(0); i++)
							{
								// With the page-output-to-text option set, GetItemHideRecord
								// fetches each entry instead of GetItem. Entries whose fetch
								// returns 0 or less are skipped silently, with no prompt, and the
								// loop continues.
								if(m_App.m_Options.PrintPageOutputToTextFile == true)
								{
									iRc=m_App.m_LocalDbUI.GetItemHideRecord(hitlist,iaEntries[i], out rec);
								}
								else
								{
									iRc=m_App.m_LocalDbUI.GetItem(hitlist,iaEntries[i], false, out rec);
								}
								if(iRc > 0 && rec != null)
								{
									rec.AppendXMLAccessionNodes(doc, node, sLinkTag, 
										labelPrintForm, labelPrintFormat, autoStamps);
									// Each fetched record is unlocked after its nodes are
									// appended.
									m_App.m_LocalDbUI.UnlockRecord(rec);
								}
							}
						}
					}
					HostUI.ListMode =false;
				}
			}

			// Runs even when nothing was appended, so a document holding only the root is still
			// saved or printed.
			PrintingDlg print = new PrintingDlg();
			if(bPrintToFile == true)
			{
				print.Save(doc, sPath, sFileName);
			}
			else
			{
				print.Print(doc,sPath,bPromptForDialog);
			}
		}

		/////////////////////////////////////////////////////////////////////////
		//
		//		Function:	PrintLabels
		//
		/////////////////////////////////////////////////////////////////////////
		public bool
		PrintLabels(bool bPromptForInfo, bool bIgnoreStoredValues, string sHoldingCode,
			string sConstant1, string sNumbers1,
			string sConstant2,	string sNumbers2, int nCopies,
			bool bStartBatch, string sTOPL)
		{
			// In the single-record path this starts as the result of HasCallnumber and is replaced
			// by the PrintLabel result once a label batch starts. In the list path it turns true
			// when any entry's label prints. Labels queued for batch printing leave it false.
			bool bPrinted = false;
			Hashtable autoStamps = m_App.m_Options.AutoStamps;

			// Nothing happens, and false is returned, unless the default classification scheme
			// name is non-empty.
			if((m_App.m_RecordManager != null)&&(m_App.m_RecordManager.DefClassScheme != null)&&
				(m_App.m_RecordManager.DefClassScheme != ""))
			{
				CatRecord rec = null;

				rec = m_App.m_RecordManager.GetActiveRecordFromEditor();
				if(rec != null)
				{
					bool bOnline=rec.IsOnline();
					bool bGo=true;
					Utility.ActionsStatus eBatchLmb;
					// With batch label printing off and stored values not ignored, the label
					// settings are gathered first; a false result from GetLabelSettings cancels
					// the action.
					if((bIgnoreStoredValues==false)&&(m_App.m_Options.BatchDoLabelPrintBatch == false))
					{
						bool bTemp = false;
						bGo = GetLabelSettings(rec, bPromptForInfo,ref sConstant1, ref sNumbers1,
							ref sConstant2, ref sNumbers2, ref nCopies, ref bTemp);
					}
					// eBatchLmb starts as eFailed, and the record and status bar are reset to
					// eReady before the outcome is known. It stays eFailed when there is no call
					// number or the label batch cannot start.
					eBatchLmb = Utility.ActionsStatus.eFailed;
					rec.LabelStatus = Utility.ActionsStatus.eReady;
					m_App.AppStatusBar.Label = Utility.ActionsStatus.eReady;
					if(bGo == true)
					{
						// The label is queued only when batch label printing is on and the record
						// can be saved. In every other case, including batch mode with a record
						// that cannot be saved, the label prints now.
						if(m_App.m_Options.BatchDoLabelPrintBatch == true 
							&& rec.CanBeSaved == true)
						{
							if(rec.IsOnline() == true) 
							{
							
								// An online record is first saved to a local file. The active
								// record is fetched again and its settings gathered again before
								// its statuses are saved and it is unlocked.
								rec.SavefileNumber = SaveToLocalFile(rec, true); // save the current record

								rec = m_App.m_RecordManager.GetActiveRecord();

								if(bIgnoreStoredValues==false)
								{
									bool bTemp = false;
									bGo = GetLabelSettings(rec, bPromptForInfo,ref sConstant1, ref sNumbers1,
										ref sConstant2, ref sNumbers2, ref nCopies, ref bTemp);
								}
								if(bGo == true)
								{
									rec.LabelStatus = Utility.ActionsStatus.eBatchReady;
									eBatchLmb = Utility.ActionsStatus.eBatchReady;
									m_App.AppStatusBar.Label = Utility.ActionsStatus.eBatchReady;
									m_App.m_ListManager.UpdateActionStatus(rec.HitListType, 
										Utility.FinalActions.Label,
										rec.HitListIndex, eBatchLmb ,true);
									m_App.m_LocalDbUI.SaveAllStatuses(rec, true);
									m_App.m_LocalDbUI.UnlockRecord(rec);
								}
							}
							else
							{
								// A local record has its settings gathered and then the full
								// record saved, not just its statuses.
								if(bIgnoreStoredValues==false)
								{
									bool bTemp = false;
									bGo = GetLabelSettings(rec, bPromptForInfo,ref sConstant1, ref sNumbers1,
										ref sConstant2, ref sNumbers2, ref nCopies, ref bTemp);
								}
								if(bGo == true)
								{
									rec.LabelStatus = Utility.ActionsStatus.eBatchReady;
									eBatchLmb = Utility.ActionsStatus.eBatchReady;
									m_App.AppStatusBar.Label = Utility.ActionsStatus.eBatchReady;
									m_App.m_ListManager.UpdateActionStatus(rec.HitListType, 
										Utility.FinalActions.Label,
										rec.HitListIndex, eBatchLmb ,true);
									m_App.m_LocalDbUI.SaveRecord(rec,true);
									m_App.m_LocalDbUI.UnlockRecord(rec);
								}
							}
						}
						else
						{
							// A missing call number shows a message only when bPromptForInfo is
							// true.
							bPrinted = rec.HasCallnumber();
							if(bPrinted == true)
							{
								if (m_App.StartLabelBatch())
								{
									bPrinted = rec.PrintLabel(m_App.m_BatchLabelPrinter,
										sConstant1, sConstant2, sNumbers1, sNumbers2, nCopies,
										autoStamps, sTOPL);
									if(bPrinted == false)
									{
										eBatchLmb = Utility.ActionsStatus.eFailed;
									}
									else
									{
										eBatchLmb = Utility.ActionsStatus.eComplete;
									}
								}
							}
							else if(bPromptForInfo==true)
							{
								System.Windows.Forms.MessageBox.Show(AppDesktop.m_MessageResourceMgr.GetString(
									"strNoCallNumberMsg",
									AppDesktop.m_ci), m_App.AppName);
							}
							rec.LabelStatus = eBatchLmb;
							m_App.AppStatusBar.Label = eBatchLmb;
							// Only a local record that is saved locally has the outcome written to
							// its list entry and the database. Online records keep the outcome
							// only on the record and in the status bar.
							if(m_App.m_LocalDbUI != null && bOnline == false)
							{
								if(rec.IsSavedLocally() == true)
								{
									m_App.m_ListManager.UpdateActionStatus(rec.HitListType, 
										Utility.FinalActions.Label,
										rec.HitListIndex, eBatchLmb, true);
									m_App.m_LocalDbUI.SaveRecord(rec,true);
									m_App.m_LocalDbUI.UnlockRecord(rec);
								}
							}
						}
					}
			
				}
				else if(m_App.m_ListManager!=null)
				{	
					// ListMode stays true for the list pass and is reset after the list refresh
					// below.
					HostUI.ListMode =true;

					int [] iaEntries=null;
					HitList hitlist=null;
					int iIndex=0;
					int iPage=0;
					int iRc = 0;
					bool bGo = true;
					bool bOnlineHitlist = false;
					if(m_App.m_ListManager.GetListSelectedIndexs(out iaEntries, out hitlist))
					{
						if((iaEntries!=null)&&(hitlist!=null))
						{
							bOnlineHitlist = hitlist.IsOnlineList();
							m_App.m_RecordManager.CloseRecordWindows(hitlist.DatabaseType);
							m_App.Refresh();
							bGo=true;
							bool bLabelIt = false;
						
							// One selected entry turns prompting on; several turn it off so
							// settings apply to each entry without dialogs. This overrides the
							// caller's bPromptForInfo.
							if(iaEntries.GetLength(0) >= 1)
							{
								if(iaEntries.GetLength(0) == 1)
								{
									bPromptForInfo = true;
								}
								else
								{
									bPromptForInfo = false;
								}
							}

							// eSave is passed by ref to SaveToLocalFile for every online entry, so
							// an answer given at the save prompt for one entry can carry over to
							// later ones.
							FinalActions.SaveActionPromptResult eSave = FinalActions.SaveActionPromptResult.NotSet;

							// bGo can turn false through GetLabelSettings, StartLabelBatch or
							// RecordGetFailedPrompt, and any of these stops the loop after the
							// current entry.
							for(int i=0; i<iaEntries.GetLength(0)&&bGo!=false; i++)
							{
								m_App.m_ListManager.GetListItemInfo(iaEntries[i], out iIndex, out iPage);

								if(bOnlineHitlist == true)
								{
									iRc=(int)m_App.m_HostSession.GetItem(hitlist,iaEntries[i], iIndex, iPage, false, false, out rec);                               
                                }
								else
								{
									iRc = m_App.m_LocalDbUI.GetItem(hitlist, iaEntries[i], false, out rec);
								}

								if (iRc >0 && rec!=null)
								{
									bGo = true;

									if(bIgnoreStoredValues==false)
									{
										bool bTemp = false;
										bGo = GetLabelSettings(rec,bPromptForInfo,ref sConstant1, ref sNumbers1,
											ref sConstant2, ref sNumbers2, ref nCopies, ref bTemp);
									}
									if(bGo == true)
									{
										//see if we can do a label print.
										if(m_App.m_Options.BatchDoLabelPrintBatch == true)
										{
											// In batch mode the label is queued, not printed.
											// Online entries are saved locally first and their
											// list entry is updated by selection index; local
											// entries are updated at rec.HitListIndex.
											rec.LabelStatus = Utility.ActionsStatus.eBatchReady;
											if(rec.IsOnline() == true)
											{
												rec.SavefileNumber =
													SaveToLocalFile(rec, false, false, true, ref eSave);

												if(bIgnoreStoredValues==false)
												{
													bool bTemp = false;
													bGo = GetLabelSettings(rec, bPromptForInfo,ref sConstant1, ref sNumbers1,
														ref sConstant2, ref sNumbers2, ref nCopies, ref bTemp);
												}
												m_App.m_ListManager.UpdateActionStatus(
													rec.HitListType,
													Utility.FinalActions.Label,
													iaEntries[i], 
													Utility.ActionsStatus.eBatchReady,
													false);
											}
											else
											{
												if(bIgnoreStoredValues==false)
												{
													bool bTemp = false;
													bGo = GetLabelSettings(rec, false,ref sConstant1, ref sNumbers1,
														ref sConstant2, ref sNumbers2, ref nCopies, ref bTemp);
												}

												m_App.m_ListManager.UpdateActionStatus(
													rec.HitListType,
													Utility.FinalActions.Label,
													rec.HitListIndex, 
													Utility.ActionsStatus.eBatchReady,
													false);
											}
										}
										else // not label print batch
										{
											// Printing an entry needs both a call number and a
											// started label batch. A failure of either marks the
											// entry eFailed, and StartLabelBatch returning false
											// also ends the loop.
											bool bHasCallnumber = rec.HasCallnumber();
											bLabelIt = false;
											if(bHasCallnumber == true)
											{
												bGo=m_App.StartLabelBatch();
												if (bGo == true)
												{
													bLabelIt = rec.PrintLabel(m_App.m_BatchLabelPrinter,
														sConstant1, sConstant2, sNumbers1, sNumbers2, nCopies,
														autoStamps, sTOPL);
												}
											}
											if (bLabelIt==true )
											{
												m_App.m_ListManager.UpdateActionStatus(rec.HitListType, 
													Utility.FinalActions.Label,
													rec.HitListIndex, 
													Utility.ActionsStatus.eComplete,
													false);
												bPrinted = true;
											}
											else
											{
												m_App.m_ListManager.UpdateActionStatus(rec.HitListType, 
													Utility.FinalActions.Label,
													rec.HitListIndex, 
													Utility.ActionsStatus.eFailed,
													false);
											}
										}
									}
									// Local list entries have their label status saved and are
									// unlocked whether or not a label printed. Online entries are
									// not written back.
									if(bOnlineHitlist == false)
									{
										m_App.m_LocalDbUI.SaveActionStatus(rec, Utility.FinalActions.Label,
											rec.LabelStatus, false);
										m_App.m_LocalDbUI.UnlockRecord(rec);
									}
								}
								else
								{
									// A failed fetch asks the user whether to continue; answering
									// so that it returns false ends the loop.
									bGo = RecordGetFailedPrompt(iIndex,hitlist);
								}
							}
						}
					}
	
					m_App.m_ListManager.RefreshActiveList();
					HostUI.ListMode =false;
				}

				// When bStartBatch is true, the label batch is ended after either path, including
				// after a list pass.
				if(bStartBatch) //cause a stop
				{
					m_App.EndLabelBatch();
				}
			}

			return bPrinted;
		}

	}

}
