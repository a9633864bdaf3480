/*
 * Runs the desktop form's logoff and constant-data work: deriving and applying constant data
 * records, counting down inactivity to a forced logoff, keeping the status bar and macro toolbar
 * in step with the active record and the macro recorder, and handling several menu commands. Most
 * menu handlers follow one path: they return early when MenuItemEnabled reports the item disabled,
 * call Logon when not logged on, show a dialog, build a HostQuery from its terms and pass it to
 * m_HostSession.Search. State shared across these methods includes m_nInactivityTimerTicks,
 * m_TimeoutMsgDlg, m_bLogoffInProgress and the record manager's DisplayMessages and
 * MacroRecordingPaused flags. Logoff must run its steps in order: merge cleanup, which can veto,
 * then record windows, lists, the host session, and finally the LoggedOn flag.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Resources;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Xml.Linq;
using DataLib;
using MacroEventLib;
using CatRecordLib;
using OptionsLib;
using UtilityLib;
using KeymapsLib;

namespace Connex
{
	internal partial class AppDesktop : System.Windows.Forms.Form
	{
		#region AppDesktop Members
		/// <summary>
		/// Builds a new constant data record from the record in the active editor and returns what
		/// DeriveNewCDRecord returns. It returns false when there is no record manager, no active
		/// record, or the record is neither bib nor authority. For bib records with
		/// bDisplayMessages set, the user's Yes/No/Cancel answer replaces the caller's
		/// bFixedFields: Yes copies fixed fields, No does not, and Cancel derives nothing.
		/// </summary>
		internal bool DeriveNewConstantData(bool bFixedFields, bool bDisplayMessages)
		{
			bool bRetVal = false;
			bool bOKToDerive = false;
            if (m_RecordManager != null)
            {
                CatRecord rec = m_RecordManager.GetActiveRecordFromEditor();
                if (rec != null && rec.IsBibRecord())
                {
                    // Recording == 1 means the recorder is running, so the record manager is
                    // flagged as paused before deriving; OnPauseResumeRecording and ApplyCDByName
                    // clear this flag.
                    if (m_Oml != null && m_Oml.Recording == 1)
                    {
                        m_RecordManager.MacroRecordingPaused = true;
                    }
                    if ( bDisplayMessages )
                    {
                        string sResMsg  = m_MessageResourceMgr.GetString("TransferFixedFieldsTitle", m_ci);
                        // A missing resource yields null, so a built-in English prompt is used
                        // instead.
                        if (sResMsg == null)
                        {
                            sResMsg = "Transfer fixed field values to new record?";
                        }
                        DialogResult eResponse = MessageBox.Show(this, sResMsg, AppName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        // Cancel leaves bOKToDerive false, so nothing is derived and the method
                        // returns false.
                        if (eResponse != DialogResult.Cancel)
                        {
                            bOKToDerive = true;
                            bFixedFields = (eResponse == DialogResult.Yes );
                        }
                    }
                    // Without messages there is no prompt, so the caller's bFixedFields is passed
                    // through unchanged.
                    if (bOKToDerive || !bDisplayMessages )
                    {
                        bRetVal = m_RecordManager.DeriveNewCDRecord(rec, bFixedFields);
                    }
                }
                // This is checked separately from the bib branch. Authority records are derived
                // without a prompt, and fixed fields are never transferred.
                if ( rec != null && rec.IsAuthRecord() )
                {
                    if (m_Oml != null && m_Oml.Recording == 1)
                    {
                        m_RecordManager.MacroRecordingPaused = true;
                    }
                    bFixedFields = false;
                    bRetVal = m_RecordManager.DeriveNewCDRecord(rec, bFixedFields);
                }
            }
			return (bRetVal);
		}
		
		/// <summary>
		/// Counts down the host inactivity timeout. Each tick counts as one second, which the
		/// remaining time compares against TimeoutMinutes * 60. The handler can show a warning
		/// dialog, reset the countdown, or force a timed-out logoff, and it updates the status bar
		/// countdown on every tick.
		/// </summary>
		private void InactivityTimer_Tick(object sender, System.EventArgs e)
		{
			// Stops the timer while the handler works; it is turned back on at the end of the
			// method with Enabled = true.
			InactivityTimer.Stop();
			// The -1 values are what reach the status bar when no one is logged on or there is no
			// host session.
			int nNumMinutesRemaining = -1;
			int nNumSecondsRemaining = -1;
	
			// Brings the UI's recording mode in line with the recorder. If the recorder reports 1
			// while the UI is not in recording mode, the macro toolbar is shown. If the UI is in
			// recording mode while the recorder reports 0, the paused flag is cleared.
			if ( m_Oml != null )
			{
				if ( !InMacroRecordingMode &&  toolBar2 != null && m_Oml != null &&  m_Oml.Recording == 1 )
				{
					OnRecordingStarted();
				}
				if ( InMacroRecordingMode && m_Oml != null &&  m_Oml.Recording == 0 )
				{
					OnPauseResumeRecording( 1 );
				}
			}
			if ( LoggedOn )
			{
				if ( m_HostSession != null )
				{
					// Example: TimeoutMinutes 30 gives 1800 seconds, and after 1500 ticks there
					// are 300 left, which splits into 5 minutes 0 seconds.
					int nTimeoutTotalSeconds = m_Options.TimeoutMinutes * 60;
					m_nInactivityTimerTicks++;
					int nTimeRemaining = nTimeoutTotalSeconds - m_nInactivityTimerTicks;
					nNumMinutesRemaining = nTimeRemaining / 60;
					// Integer division truncates toward zero. So 299 becomes 4 min 59 s, and an
					// overrun of -1 becomes 0 min -1 s, which the <= 0 tests below still catch.
					nNumSecondsRemaining = nTimeRemaining - ( nNumMinutesRemaining *  60 );

                    // The warning appears only on the one tick where the remaining time is exactly
                    // TimeoutWarningMinutes:00. With 30 minutes total and a 5-minute warning, that
                    // is tick 1500.
                    if (m_Options.DisplayTimeoutWarning && nNumMinutesRemaining == m_Options.TimeoutWarningMinutes && nNumSecondsRemaining == 0)
					{
						//Restart the Inactivity Timer so user still has some time to make a decision
						InactivityTimer.Start();
						string sResMsg = m_MessageResourceMgr.GetString("InactivityTimerNMinuteWarning", m_ci);
						// The dialog is kept in a field because the timer keeps ticking while this
						// modal dialog is open. A later tick can then close it as logoff nears.
						m_TimeoutMsgDlg = new TimeoutResetDlg(sResMsg, m_Options.TimeoutWarningMinutes);
						if (m_TimeoutMsgDlg.ShowDialog(this) == DialogResult.OK )
						{
							//RESET  the Session Timeout on the host to get the counter running
							if ( m_HostSession != null )
							{
								Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
								// The countdown restarts only when the host confirms the reset;
								// otherwise it carries on from the current tick count.
								if ( m_HostSession.ResetSessionTimeout() )
								{
									//Reset the inactivity time and start over
									m_nInactivityTimerTicks = 0;
								}
								Cursor.Current = System.Windows.Forms.Cursors.Default;
							}
						}
					}
					else
					{
						//Always close the message box before actually doing the logoff ( this could get
						//  ugly if the user gets ready to hit OK and the timer calls log off after he
						//  grabbed the mouse over to hit OK but before the dialog shows
						//  So..close the message early and close it for sure when we do the log off
						if ( nNumMinutesRemaining <= 0 && nNumSecondsRemaining <= 2 && m_TimeoutMsgDlg != null )
						{
							// Closes the warning dialog in the last two seconds (0 min, seconds <=
							// 2), before the logoff below runs.
							m_TimeoutMsgDlg.Close();
						}

						// Once the remaining time reaches zero or overruns, both parts are clamped
						// to 0 for display. Logoff then runs with messages on and the session
						// marked as timed out.
						if ( nNumMinutesRemaining <= 0 && nNumSecondsRemaining <= 0 )
						{
							nNumMinutesRemaining = 0;
							nNumSecondsRemaining = 0;
							AppStatusBar.SetTimeOut( nNumMinutesRemaining, nNumSecondsRemaining );
							Logoff(true, true);
						}
					}
				}   //if ( m_HostSession != null )
			}
			else
			{
				// While logged off the count stays at zero, so the next logon starts with the full
				// timeout.
				m_nInactivityTimerTicks = 0;
			}

			// The status bar countdown is refreshed on every tick, including the -1 values when
			// not logged on.
			AppStatusBar.SetTimeOut(nNumMinutesRemaining, nNumSecondsRemaining);
			InactivityTimer.Enabled = true;
		}


		/// <summary>
		/// Overload for a logoff started by the user rather than by the inactivity timeout.
		/// </summary>
		public bool Logoff(bool bDisplayMessages)
		{
			return (Logoff(bDisplayMessages, false));
		}
		
		/// <summary>
		/// Logs off only when the host session, list manager and record manager all exist;
		/// otherwise it returns false and changes nothing. It returns true only when the whole
		/// sequence ran. A false result from CleanUpMergeInProcess stops it before any window or
		/// session is touched.
		/// </summary>
		internal bool Logoff(bool bDisplayMessages, bool bSessionTimedOut)
		{
			bool bRetVal = false;
            if (m_HostSession != null && m_ListManager != null && m_RecordManager != null)
            {
                // m_bLogoffInProgress stays true for the whole sequence and is cleared whether or
                // not the logoff went ahead.
                m_bLogoffInProgress = true;
                // The record manager's own message setting is saved so that the caller's
                // bDisplayMessages applies only while record windows are closed.
                bool bDoDisplayMsg = m_RecordManager.DisplayMessages;
                m_RecordManager.DisplayMessages = bDisplayMessages;
                // The merge check result is also kept in m_bCanLogoff.
                m_bCanLogoff = CleanUpMergeInProcess();
                if ( m_bCanLogoff )
				{
					//  NOTE:  It's critical to close the records, but allow
					//         prompting for records with unsaved changes
					//         and ONLY if the user actually went through the trouble 
					//         to logon do we need to ask iff the local record will
					//         be overridden by the online version.
					m_RecordManager.CloseAllOnlineWindows(bSessionTimedOut);
					// Restores the record manager's original message setting after the record
					// windows are closed.
					m_RecordManager.DisplayMessages = bDoDisplayMsg;

                    //close all online lists
                    m_ListManager.CloseAllOnlineLists();

					// end the session
					m_HostSession.Logoff(bDisplayMessages);

					//let the record manager know we're logged off
					m_RecordManager.LoggedOn = false;
					// LoggedOn is set false only after lists and the host session are closed.
					bRetVal = true;
				}
				m_bLogoffInProgress = false;
			}
			return(bRetVal);
		}

		/// <summary>
		/// Decides whether logoff may go ahead while a linked-bib merge is open. The link window is
		/// closed first. Then, if the online linked-bibs list has a merge that is neither canceled
		/// nor completed, the user is asked. Yes cancels the merge through the host and allows
		/// logoff; No returns false and blocks it. It returns true when there is no such list or
		/// the merge has already finished.
		/// </summary>
		private bool CleanUpMergeInProcess()
		{
			bool bRetVal = true;

			//Close the UI
            if (m_LinkBib != null)
            {
                m_LinkBib.Close();
            }
            //Then perform the cancel
            HitList linkedList = (m_ListManager as ListManager).GetHitList(HitList.ListType.onlineLinkedBibs);
            if (linkedList != null && !((OnlineLinkedBibsList)linkedList).MergeCanceled && !((OnlineLinkedBibsList)linkedList).MergeCompleted)
            {
                string sResMsg = m_MessageResourceMgr.GetString("VELTARIXLinkBibLogoffWarning", m_ci);
                if (MessageBox.Show(this, sResMsg, this.AppName, MessageBoxButtons.YesNo) == DialogResult.Yes )
                {
                    // The merge is canceled through the host session before logoff continues.
                    m_HostSession.VELTARIXCancelMerge((linkedList as OnlineLinkedBibsList), true);
                }
                else
                {
                    // Declining leaves the merge in place and makes Logoff skip all of its closing
                    // steps.
                    bRetVal = false;
                }
            }

			return (bRetVal);
		}

		#region AppDesktop Event Handlers
		

		/// <summary>
		/// Moves the active record's editor to its previous record area. It does nothing when the
		/// menu item is disabled or there is no active record. Exceptions are shown in a message
		/// box rather than passed out of the handler, as in the other handlers here.
		/// </summary>
		private void EditPreviousRecordArea_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(EditPreviousRecordAreaMenu))
				{
					return;
				}
                if (m_RecordManager != null)
                {
                    CatRecord rec = m_RecordManager.GetActiveRecord();
                    if (rec != null)
                    {
                        rec.SetEditorPreviousRecordArea();
                    }
                }
			}
			catch (Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, this, this.AppName, null);
			}
		}

		/// <summary>
		/// Closes the active record through the record manager so it is removed there. With no
		/// active record, it closes whatever MDI child is active instead. Nothing happens when
		/// there is no record manager.
		/// </summary>
		private void WindowCloseWindowMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
                if (m_RecordManager != null)
                {
                    CatRecord rec = m_RecordManager.GetActiveRecord();
                    if (rec != null)
                    {
                        m_RecordManager.RemoveRecord(rec);
                    }
                    else
                    {
                        Form ActiveMdiForm = this.ActiveMdiChild;
                        if (ActiveMdiForm != null)
                        {
                            ActiveMdiForm.Close();
                        }
                    }
                }
			}
			catch (Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, this, this.AppName, null );
			}
		}

		/// <summary>
		/// Copies the active record's editor content as text; it does nothing when the menu item is
		/// disabled or no record is active.
		/// </summary>
		private void EditCutCopyPasteCopyAsTextMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(EditCutCopyPasteCopyAsTextMenu))
				{
					return;
				}
                if (m_RecordManager != null)
                {
                    CatRecord rec = m_RecordManager.GetActiveRecord();
                    if (rec != null)
                    {
                        rec.EditorCopyAsText();
                    }
                }
			}
			catch (Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, this, this.AppName, null);
			}
		}

		/// <summary>
		/// Sends Apply From List to the bib or the authority online constant-data search. An active
		/// record decides which by its type. Without one, the active list type decides: undefined
		/// and bib list types go to the bib search, the two authority list types go to the
		/// authority search, and any other type does nothing.
		/// </summary>
		private void EditConstantDataOnlineApplyFromListMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
                CatRecord rec = m_RecordManager.GetActiveRecord();
                if (rec != null)
                {
                    if (rec.IsBibRecord())
                    {
                        CatalogingSearchOnlineConstantDataMenu_Click(sender, e);
                    }
                    else if (rec.IsAuthRecord())
                    {
                        AuthoritiesSearchOnlineConstantDataMenu_Click(sender, e);
                    }
                }
                else if (m_ListManager != null)
                {
                    HitList.ListType eListType = m_ListManager.GetActiveListType();
                    switch (eListType)
                    {
                        case HitList.ListType.undefined:
                        case HitList.ListType.onlineBibOlucBrief:
                        case HitList.ListType.onlineBibConstantData:
                        case HitList.ListType.onlineBibOlucScanTitle:
                            {
                                CatalogingSearchOnlineConstantDataMenu_Click(sender, e);
                            }
                            break;
                        case HitList.ListType.onlineAuthConstantData:
                        case HitList.ListType.onlineAuthRootScan:
                            {
                                AuthoritiesSearchOnlineConstantDataMenu_Click(sender, e);
                            }
                            break;
                        default:
                            {
                                break;
                            }
                    }
                }
			}
			catch (Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, this, this.AppName, null);
			}
		}
		/// <summary>
		/// Opens the tutorial in a browser, using the key "HelpTutorialMenu" to choose what to
		/// open.
		/// </summary>
		private void HelpTutorialMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(HelpTutorialMenu))
				{
					return;
				}
				UtilityLib.LaunchAssociatedApplication.LaunchBrowserByName("HelpTutorialMenu");
			}
			catch (Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, this, this.AppName, null);
			}
		}

		/// <summary>
		/// Copies the active field of the active record's editor; unlike its neighbours, this
		/// handler does not check MenuItemEnabled.
		/// </summary>
		private void EditCutCopyPasteCopyFieldMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
                if (m_RecordManager != null)
                {
                    CatRecord rec = m_RecordManager.GetActiveRecord();
                    if (rec != null)
                    {
                        rec.EditorCopyActiveField();
                    }
                }
			}
			catch (Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, this, this.AppName, null);
			}
		}

		#endregion AppDesktop Event Handlers

		/// <summary>
		/// Copies the record's status values onto the status bar; a null record or missing status
		/// bar changes nothing. The institution code is set only for bib records when a host
		/// session and user info exist. The record's own symbol is used first, then the user's
		/// institution code, then an empty string. For other records the code shown stays as it
		/// was.
		/// </summary>
		internal void ApplyRecordStatuses( CatRecord rec )
		{
			if ( AppStatusBar != null )
			{
                if ( rec != null )
                {
                    AppStatusBar.DeleteHoldings = rec.DeleteHoldingsStatus;
                    AppStatusBar.Export = rec.ExportStatus;
                    AppStatusBar.Label = rec.LabelStatus;
                    AppStatusBar.Submit = rec.SubmitStatus;
                    AppStatusBar.UpdateHoldings = rec.UpdateHoldingsStatus;

                    AppStatusBar.Replace = rec.ReplaceStatus;
                    AppStatusBar.ReportError = rec.ReportErrorStatus;
                    AppStatusBar.Validate = rec.ValidateStatus;
                    AppStatusBar.Source = rec.SourceStatus;
                    AppStatusBar.Workflow = rec.WorkflowStatus;
                    AppStatusBar.MyStatus = rec.MyStatus;
                    if (m_HostSession != null && m_UserInfo != null && rec.IsBibRecord())
                    {
                        if (rec.InstSymbol != null)
                        {
                            AppStatusBar.InstitutionCode = rec.InstSymbol;
                        }
                        else
                        {
                            if (m_UserInfo.InstCode != null)
                            {
                                AppStatusBar.InstitutionCode = m_UserInfo.InstCode;
                            }
                            else
                            {
                                AppStatusBar.InstitutionCode = "";
                            }
                        }
                    }
                    if (m_ListManager != null)
                    {
                        // With no list open, the list position shown is reset to 0 of 0.
                        if (!m_ListManager.IsListOpen())
                        {
                            AppStatusBar.SetX_of_X(0, 0);
                        }
                    }
                    AppStatusBar.Edited = rec.Modified;
                }
			}
		}

		/// <summary>
		/// Clears every record status on the status bar, setting each enum to its zero value and
		/// each string to empty, then raises m_bOnIdleStatusRefresh. Produce is reset here even
		/// though ApplyRecordStatuses never sets it.
		/// </summary>
		private void RemoveRecordStatuses()
		{
			if (AppStatusBar != null)
			{
				AppStatusBar.DeleteHoldings = (Utility.ActionsStatus ) 0;
				AppStatusBar.Export = (Utility.ActionsStatus ) 0;
				AppStatusBar.Label = (Utility.ActionsStatus ) 0;
				AppStatusBar.Produce = (Utility.ActionsStatus ) 0;
				AppStatusBar.UpdateHoldings = (Utility.ActionsStatus ) 0;

				AppStatusBar.Replace = (Utility.ActionsStatus ) 0;
				AppStatusBar.ReportError = (Utility.ActionsStatus ) 0;
				AppStatusBar.Validate = (Utility.ActionsStatus ) 0;
				AppStatusBar.Source = ( Utility.SourceStatus ) 0;
				AppStatusBar.Workflow = (Utility.WorkflowStatus ) 0;
				AppStatusBar.MyStatus = "";
				AppStatusBar.Edited = false;
				AppStatusBar.InstitutionCode = "";
				AppStatusBar.Submit = (Utility.ActionsStatus ) 0;

				m_bOnIdleStatusRefresh = true;
			}
		}
		#endregion AppDesktop Members


		#region Local UI Event Handlers



		/// <summary>
		/// Maps toolbar buttons by their position: 0 pauses, 1 resumes and 2 stops recording. The
		/// handlers get null sender and args, and any other index is ignored, so the buttons must
		/// stay in this order.
		/// </summary>
		protected void ToolBar2_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			switch (toolBar2.Buttons.IndexOf(e.Button))
			{
				case 0:  // Pause Recording
					ToolsMacrosPauseRecordingMenu_Click(null, null);
					break;
				case 1:  // Resume Recording
					ToolsMacrosResumeRecordingMenu_Click(null, null);
					break;
				case 2:  // Stop Recording
					ToolsMacrosStopRecordingMenu_Click(null, null);
					break;
			}
		}
		#endregion Local UI Event Handlers
		

		#region Private Helper Methods

        public void ShowMacroToolbar()
        {
            // Adds the macro toolbar to the form's controls.
            Controls.Add(toolBar2);
            // Child index 0 puts the toolbar at the top of the form's z-order.
            Controls.SetChildIndex(toolBar2, 0);
        }

        public void HideMacroToolbar()
        {
            // Removes the toolbar from the form's controls; ShowMacroToolbar can add it back
            // later.
            Controls.Remove(toolBar2);
        }

		#endregion Private Helper Methods


		#region AppDesktop Message Dispatch Methods
		/// <summary>
		/// Enters macro recording mode in the UI: it shows the toolbar, sets the mode flag and
		/// tells the record manager that recording started. The inactivity tick calls it when the
		/// recorder is found recording while the UI is not in recording mode.
		/// </summary>
		public void OnRecordingStarted()
		{
			try
			{
				ShowMacroToolbar();
				m_bInMacroRecordingMode = true;
                if (m_RecordManager != null)
                {
                    m_RecordManager.MacroRecordingStarted = true;
                }
			}
			catch (Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, this, this.AppName, null);
			}
		}


		/// <summary>
		/// Passes the suspend or resume request through to the record manager, if there is one.
		/// </summary>
		public void SuspendWindowUpdates(bool bSuspend)
		{
			if (m_RecordManager != null)
			{
				m_RecordManager.SuspendWindowUpdates(bSuspend);
			}
		}

		/// <summary>
		/// Clears the record manager's paused flag; the value of shPause does not change what
		/// happens.
		/// </summary>
		public void OnPauseResumeRecording( short shPause )
		{
			try
			{
                if (m_RecordManager != null)
                {
                    m_RecordManager.MacroRecordingPaused = false;
                }
			}
			catch (Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, this, this.AppName, null);
			}
		}
		#endregion AppDesktop Message Dispatch Methods
        /// <summary>
        /// Resumes the recorder only when it reports 0, then clears the record manager's paused
        /// flag to match.
        /// </summary>
        private void ToolsMacrosResumeRecordingMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(ToolsMacrosResumeRecordingMenu))
                {
                    return;
                }
                if (m_Oml != null && m_Oml.Recording == 0)
                {
                    m_Oml.ResumeRecording();
                    if (m_RecordManager != null)
                    {
                        m_RecordManager.MacroRecordingPaused = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.DisplayExceptionMsg(ex, this, this.AppName, null);
            }
        }

		/// <summary>
		/// Shows the create dialog and, on OK, creates an authority constant data record of the
		/// chosen workform type. It adds that record to the record manager only when creation
		/// returned one. The finally block always restores the default cursor.
		/// </summary>
		private void AuthoritiesCreateConstantDataMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(AuthoritiesCreateConstantDataMenu))
				{
					return;
				}
                CreateConstantDataAuthDlg dlgCreateCD = new CreateConstantDataAuthDlg(this);
                if (dlgCreateCD.ShowDialog(this) == DialogResult.OK)
                {
                    AuthCDRecord cdRec = m_RecordManager.CreateAuthCDRecord(dlgCreateCD.WorkformType);
                    if (cdRec != null)
                    {
                        m_RecordManager.AddRecord(cdRec);
                    }
                }
			}
			catch (Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, this, this.AppName, null);
			}
			finally
			{
				Cursor.Current = System.Windows.Forms.Cursors.Default;
			}

		}

		/// <summary>
		/// Runs an online authority constant-data search after ensuring logon. The dialog is shown
		/// again until the user cancels or a search returns at least one record. If there is no
		/// host session, the count stays 0 and the dialog keeps reappearing until cancel.
		/// </summary>
		public void AuthoritiesSearchOnlineConstantDataMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(AuthoritiesSearchOnlineConstantDataMenu))
				{
					return;
				}
				if (!LoggedOn)
				{
					Logon();
				}
				if (LoggedOn)
				{
					SearchOnlineAuthConstantDataDlg dlgSearchAuthCD = new SearchOnlineAuthConstantDataDlg(this);
					DialogResult dlgRes = DialogResult.OK;
					long lNumRecs = 0;
					while (dlgRes != DialogResult.Cancel && lNumRecs < 1)
					{
						dlgRes = dlgSearchAuthCD.ShowDialog(this);
						if (dlgRes == DialogResult.OK)
						{
							// Processes pending window messages before the wait cursor and the
							// blocking search begin.
							System.Windows.Forms.Application.DoEvents();
							Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
							if (m_HostSession != null)
							{
                                HostQuery query = new HostQuery();
                                query.Initialize(dlgSearchAuthCD.TermList, HostQuery.IndexType.eAuthConstData, true);
                                lNumRecs = m_HostSession.Search(ConnexionUISchema.databaseId.corcauthconstantData, query, true);
                            }
						}
					}
                    // The usage metric is posted on a background task that is not awaited. It is
                    // sent once per logged-on use, whether the search found records or was
                    // canceled.
                    Task.Run(() => this.clientMetric.PostClientMetricAsync("ConstantData Online ApplyFromListAuth", 0, m_UserInfo));
				}
			}
			catch (Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, this, this.AppName, null);
			}
			finally
			{
				Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

        /// <summary>
        /// Thin event wrapper so the save-file search can also be started without event arguments.
        /// </summary>
        public void AuthoritiesSearchOnlineSaveFileMenu_Click(object sender, System.EventArgs e)
        {
            LaunchAuthoritiesSearchOnlineSaveFileMenu();
        }

		/// <summary>
		/// Searches authorities after ensuring logon, repeating the dialog until cancel or at least
		/// one hit. The dialog's QueryType chooses the target: Authorized searches the main
		/// authority database with the eAuth index, and anything else searches the save file with
		/// eAuthSaveFile.
		/// </summary>
		private void LaunchAuthoritiesSearchOnlineSaveFileMenu()
		{
			try
			{
				if (!MenuItemEnabled(AuthoritiesSearchOnlineSaveFileMenu))
				{
					return;
				}
				if (!LoggedOn)
				{
					Logon();
				}
				if (LoggedOn)
				{
					SearchAuthSFDlg dlgSearchAuth = new SearchAuthSFDlg(this);
					DialogResult dlgRes = DialogResult.OK;
					long lNumRecs = 0;
					while (dlgRes != DialogResult.Cancel && lNumRecs < 1)
					{
						dlgRes = dlgSearchAuth.ShowDialog(this);
						if (dlgRes == DialogResult.OK)
						{
							System.Windows.Forms.Application.DoEvents();
							System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
							if (m_HostSession != null)
							{
                                HostQuery query = new HostQuery();
								if (dlgSearchAuth.QueryType == SearchAuthSFDlg.SearchBy.Authorized )
								{
									query.Initialize(dlgSearchAuth.QueryList, HostQuery.IndexType.eAuth, true);
                                    lNumRecs = m_HostSession.Search(ConnexionUISchema.databaseId.CorcAuthDB, query, true);
								}
								else
								{
									query.Initialize(dlgSearchAuth.QueryList, HostQuery.IndexType.eAuthSaveFile, true);
									lNumRecs = m_HostSession.Search(ConnexionUISchema.databaseId.CorcAuthDBSave, query, true);
								}
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, this, this.AppName, null);
			}
			finally
			{
				Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		public void  FileImportRecordsMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(FileImportRecordsMenu))
				{
					return;
				}
				ImportProcess importer = new ImportProcess( this );
				importer.Import();
			}
			catch (Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, this, this.AppName, null);
			}
		}

        /// <summary>
        /// Searches for the user's default online authority constant data. An empty or null default
        /// name shows a message instead of searching. Otherwise it builds a two-row term list, each
        /// row holding index, term and the "AND" operator. Row 0 uses the cd index with
        /// "InstCode:Name", for example "ABC:MyDefault". Row 1 uses the in index with the
        /// institution code alone. The hit count is not used.
        /// </summary>
        private void AuthoritiesShowDefaultOnlineConstantDataMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (!MenuItemEnabled(AuthoritiesShowDefaultOnlineConstantDataMenu))
                {
                    return;
                }
                if (!LoggedOn)
                {
                    Logon();
                }
                if (LoggedOn)
                {
                    if (m_UserInfo.DefaultAuthConstantDataName == "" || m_UserInfo.DefaultAuthConstantDataName == null)
                    {
                        string sResMsg = m_MessageResourceMgr.GetString("NoDefaultAuthConstantDefined", m_ci);
                        MessageBox.Show(this, sResMsg, this.AppName);
                    }
                    else
                    {
                        System.Windows.Forms.Application.DoEvents();
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                        if (m_HostSession != null)
                        {
                            StringBuilder sb = new StringBuilder(m_UserInfo.InstCode);
                            sb.Append(":");
                            sb.Append(m_UserInfo.DefaultAuthConstantDataName);
                            string[,] termList = new string[2, 3];
                            termList[0, 0] = ConnexionUISchema.CORCAUTHCONSTANTDATAIndex.cd.ToString();
                            termList[0, 1] = sb.ToString();
                            termList[0, 2] = "AND";
                            termList[1, 0] = ConnexionUISchema.CORCAUTHCONSTANTDATAIndex.@in.ToString();
                            termList[1, 1] = m_UserInfo.InstCode;
                            termList[1, 2] = "AND";

                            HostQuery query = new HostQuery();
                            query.Initialize(termList, HostQuery.IndexType.eAuthConstData, true);
                            m_HostSession.Search(ConnexionUISchema.databaseId.corcauthconstantData, query, true);

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.DisplayExceptionMsg(ex, this, this.AppName, null);
            }
        }

        private void AuthoritiesShowByOnlineSaveFileStatusMenu_Click(object sender, System.EventArgs e)
        {
            LaunchAuthoritiesShowByOnlineSaveFileStatusMenu();
        }

		/// <summary>
		/// Asks the host for the save file's single and double status lists, and shows the
		/// show-by-status dialog only when they were returned. On OK it searches the save file with
		/// the dialog's query. The cursor is reset before the dialog so the user is not shown a
		/// wait cursor while choosing.
		/// </summary>
		private void LaunchAuthoritiesShowByOnlineSaveFileStatusMenu()
		{
			try
			{
				if (!MenuItemEnabled(AuthoritiesShowByOnlineSaveFileStatusMenu))
				{
					return;
				}
				if (!LoggedOn)
				{
					Logon();
				}
				if (LoggedOn)
				{
					System.Windows.Forms.Application.DoEvents();
					System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					
					ConnexionUISchema.byStatusSingle[] showByStatusSingleListIntoWhichToStoreData = null;
					ConnexionUISchema.byStatusDouble showByStatusDoubleListIntoWhichToStoreData = null;

                    bool bGotStatusLists = m_HostSession.ShowByStatus(ConnexionUISchema.databaseId.CorcAuthDBSave, true, out showByStatusSingleListIntoWhichToStoreData, out showByStatusDoubleListIntoWhichToStoreData);
                    Cursor.Current = System.Windows.Forms.Cursors.Default;
                    if (bGotStatusLists)
                    {
                        SavefileAuthShowByStatusDlg dlgShowByStatusAuth = new SavefileAuthShowByStatusDlg(
                                                                                        this,
                                                                                        showByStatusSingleListIntoWhichToStoreData,
                                                                                        showByStatusDoubleListIntoWhichToStoreData);
                        if (dlgShowByStatusAuth.ShowDialog(this) == DialogResult.OK)
                        {
                            System.Windows.Forms.Application.DoEvents();
                            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                            if (m_HostSession != null)
                            {
                                HostQuery query = new HostQuery();
                                query.Initialize(dlgShowByStatusAuth.QueryList, HostQuery.IndexType.eAuthSaveFile, true);
                                m_HostSession.Search(ConnexionUISchema.databaseId.CorcAuthDBSave, query, true);
                            }
                        }
                    }
				}
			}
			catch (Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, this, this.AppName, null);
			}
		}

		/// <summary>
		/// Starts the online apply-by-name with the dialog and messages on; ApplyCDByName repeats
		/// the enabled and logon checks itself.
		/// </summary>
		private void EditConstantDataOnlineApplyByNameMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!MenuItemEnabled(EditConstantDataOnlineApplyByNameMenu))
				{
					return;
				}
				if (!LoggedOn)
				{
					Logon();
				}
				ApplyCDByName(null, 0, true, true);
			}
			catch (Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, this, this.AppName, null);
			}
			finally
			{
				Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// Returns false when there are no menu update handlers; otherwise the handlers decide
		/// whether the action label is allowed for the record.
		/// </summary>
		public bool IsActionAllowed( StatesTable.ActionLabels eActionLabel, CatRecord rec )
		{
			bool bRetVal = false;
			if ( m_menuUpdateHandlers != null )
			{
				bRetVal = m_menuUpdateHandlers.EnableAction( eActionLabel, rec );
			}
			return ( bRetVal );
		}
		/// <summary>
		/// Overload for final actions; it also returns false when there are no menu update
		/// handlers.
		/// </summary>
		public bool IsActionAllowed(Utility.FinalActions eFinalAction, CatRecord rec)
		{
			bool bRetVal = false;
			if ( m_menuUpdateHandlers != null )
			{
				bRetVal = m_menuUpdateHandlers.EnableAction( eFinalAction, rec );
			}
			return ( bRetVal );
		}

		/// <summary>
		/// This method is used by both the Local and Online Apply By Name menu options
		/// </summary>
		internal bool ApplyCDByName(string sCDName, int nOption, bool bOnline, bool bDisplayMessages )
		{
			// Returns false early when the online or local menu item is disabled, or when online
			// and logon fails. The name comes from the dialog when bDisplayMessages is set, and
			// canceling it leaves the name empty so nothing is applied. Otherwise sCDName is used,
			// and nOption is parsed as an ApplyConstantDataFields value. A null or empty name also
			// ends the call with false.
			bool bRetVal = false;

			if (bOnline)
			{
				if (!MenuItemEnabled(EditConstantDataOnlineApplyByNameMenu))
				{
					return ( bRetVal);
				}
				if (!LoggedOn)
				{
					Logon();
				}
				if (!LoggedOn)  
				{
					return (bRetVal);
				}
			}
			else
			{
				if (!MenuItemEnabled(EditConstantDataLocalApplyByNameMenu))
				{
					return (bRetVal);
				}
			}
			if (m_RecordManager != null)
            {
                string CDRecordName = "";
                // just used by the macro
                Utility.ApplyConstantDataFields FieldsToApply = Utility.ApplyConstantDataFields.All;
                if (bDisplayMessages)
                {
                    ConstantDataApplyByNameDlg dlgByName = new ConstantDataApplyByNameDlg(this);
                    if (dlgByName.ShowDialog(this) == DialogResult.OK)
                    {
                        CDRecordName = dlgByName.CDName;
                        FieldsToApply = dlgByName.FieldsToApply;
                    }
                }
                else if (sCDName != null && sCDName != "")
                {
                    CDRecordName = sCDName;
                    // Enum.Parse also accepts the numeric string, so nOption 0 becomes the member
                    // with value 0.
                    FieldsToApply = (Utility.ApplyConstantDataFields)Enum.Parse(typeof(Utility.ApplyConstantDataFields), nOption.ToString(), true);
                }
				if (CDRecordName != "")
				{
					// Pauses the recorder during the apply and resumes it afterwards, but only
					// when this method was the one that paused it.
					bool bPausedRecording = false;
					if (m_Oml != null)
					{
						if (m_Oml.Recording == 1)
						{
							bPausedRecording = true;
							m_Oml.PauseRecording();
						}
					}
					System.Windows.Forms.Application.DoEvents();
					Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
					// We use the FROM record - might be bib, authority or list...
					CatRecord recFrom = m_RecordManager.GetActiveRecordFromEditor(true);
					// cdRecord starts null so each helper looks the constant data up by name; the
					// helpers are called with bFromList false.
					CatRecord cdRecord = null;
					if ( recFrom != null )
					{
						if (recFrom.IsAuthRecord())
						{
							bRetVal = ApplyAuthCDByName( recFrom, CDRecordName, FieldsToApply, bOnline, ref cdRecord, bDisplayMessages, false );
						}
						else if (recFrom.IsBibRecord())
						{
							bRetVal = ApplyBibCDByName( recFrom, CDRecordName, FieldsToApply, bOnline, ref cdRecord, bDisplayMessages, false ); ;
						}
					}
					else if ( m_ListManager != null )
					{
						// With no active record, the apply goes to the active list; without a list
						// manager, bRetVal stays false.
						bRetVal = ApplyByNameCDList( CDRecordName, FieldsToApply, bOnline, bDisplayMessages );
					}

					if (bPausedRecording && m_Oml != null)
					{
						m_Oml.ResumeRecording();
					}
					Cursor.Current = System.Windows.Forms.Cursors.Default;

					// While recording, the apply is added to the macro as one step. Its two
					// parameters, the name and FieldsToApply as a number, match the sCDName and
					// nOption inputs of the non-dialog path, so a replay can come back through
					// this method.
					if (m_Oml != null && m_Oml.Recording == 1)
					{
                        m_RecordManager.MacroRecordingPaused = false;

                        //  We always parse this stuff in English
                        MacroCookie cook = null;
						if (bOnline)
						{
							cook = new MacroCookie("ApplyOnlineCDByName", null);
						}
						else
						{
							cook = new MacroCookie("ApplyLocalCDByName", null);
						}

						cook.AddParameter(CDRecordName, MacroCookie.Type.String);
						// Example: the enum value is converted to its integer, written as a string
						// and tagged as a Number parameter.
						int paramConverted = Convert.ToInt32(FieldsToApply);
						cook.AddParameter(paramConverted.ToString(), MacroCookie.Type.Number);
						MacroEventArgs e = new MacroEventArgs(cook);
						m_MacroEvent.Invoke(this, e);
					}
				}
			}
			return (bRetVal);
		}

		private bool ApplyAuthCDByName(CatRecord rec, string sNameToApply, Utility.ApplyConstantDataFields FieldsToApply,
										bool bOnline, ref CatRecord cdRecord, bool bDisplayMessages, bool bFromList )
		{
			// Applies authority constant data to rec and returns the result of ApplyAuthCD. It
			// needs a host session, a non-empty name and a record, even for the local path;
			// otherwise it returns false.
			bool bRetVal = false;

			if ( m_HostSession != null && sNameToApply != "" && rec != null )
			{
				if ( bOnline )
				{
					// A caller-supplied cdRecord is used as is; only a null one is fetched online
					// by name.
					if ( cdRecord == null )
					{
						cdRecord = GetOnlineAuthCDRecord( sNameToApply, bDisplayMessages );
					}

                    //Send metric
                    Task.Run(() => this.clientMetric.PostClientMetricAsync("ConstantData Online ApplyByNameAuth", 0, m_UserInfo));
				}
				else
				{
					// When called from a list, local lookup messages are always shown, whatever
					// bDisplayMessages says.
					if ( cdRecord == null )
					{
						//Get the CD Record from local index
                        bool bShowMessagesForCDRef = bDisplayMessages;
                        if (bFromList)
                        {
                            bShowMessagesForCDRef = true;
                        }
                        m_LocalDbUI.GetCDRecord(LocalFileBase.Type.AuthCD, sNameToApply, out cdRecord, bShowMessagesForCDRef);
                    }

                    //Send metric
                    Task.Run(() => this.clientMetric.PostClientMetricAsync("ConstantData Local ApplyByNameAuth", 0, m_UserInfo));
				}
				// When the lookup found nothing, no apply happens, although the metric above has
				// already been posted.
				if (cdRecord != null)
				{
					bool bStartDisplayMsg = m_RecordManager.DisplayMessages;
					if (bFromList)
					{
						// A list-driven apply turns off record manager messages for this one
						// record and restores them afterwards.
						m_RecordManager.DisplayMessages = false;
					}
                    // rec must be an AuthRecord and cdRecord an AuthCDRecord, or the casts throw.
                    // The editor fields are refreshed only when the apply succeeds.
                    if ((bRetVal = m_RecordManager.ApplyAuthCD((AuthRecord)rec, (AuthCDRecord)cdRecord, FieldsToApply)) == true)
                    {
                        rec.ResetEditorFields(true);
                    }
					// Restores the message setting saved before the apply.
					m_RecordManager.DisplayMessages = bStartDisplayMsg;
				}
			}
			return (bRetVal);
		}
	}
}
