/*
 * Carries out the final actions that push a cataloging record to the host or to local storage:
 * replace, replace with a holdings update, save online, and save to a local file. Each action
 * works on the record open in the editor and, when no editor record is active, on every selected
 * entry of the active hit list, fetching each record from the host session or the local database.
 * While logged on the work goes to the host session; while logged off, the replace actions only
 * mark records batch-ready and save them or their statuses locally. When a macro is being
 * recorded, each action pauses editor recording on entry, then resumes it on exit and raises a
 * macro event naming the action. List, status bar and log event updates all go through the
 * application object held in m_App.
 */
namespace Connex
{
  using MacroEventLib; using System; using System.Collections.Generic; using System.Collections.Specialized; using System.Linq; using System.Text; using System.Windows.Forms;

	internal partial class FinalActions
	{
    /// <summary>
    /// Replaces the editor's active record, or each selected list record, on the host and returns
    /// the outcome of the last host replace attempted. It returns false with no side effect when
    /// the application, its record manager, its host session or either local database is missing,
    /// or when the replace menu item is disabled. In list mode the result reflects only the final
    /// record processed: with three selected records where the first two succeed and the third
    /// fails, the result is false.
    /// </summary>
    public bool Replace(bool bDisplayMessages)
    {
      bool bRetVal = false;

      if (this.m_App == null ||
        this.m_App.m_LocalDbUI == null ||
        this.m_App.m_RecordManager == null ||
        this.m_App.m_HostSession == null ||
        this.m_App.m_LocalDbUI.m_LocalDBBib == null ||
        this.m_App.m_LocalDbUI.m_LocalDBAuth == null)
      {
        return bRetVal;
      }

      // Menu states are recomputed for the current window before the check below, so the enable
      // test matches the window's present state.
      this.m_App.SetMenuEnableStates(null);
      StringCollection errorList = null;
      if (!this.m_App.IsMenuItemEnabled("ActionReplaceRecordMenu"))
      {
        return bRetVal;
      }
      // Paired with StopLogEvent at the end; the early returns above come before this, so no event
      // is started without being stopped.
      UtilityLib.Utility.StartLogEvent("Replace");
      if (this.m_App.m_Oml != null)
      {
        if (this.m_App.m_Oml.Recording == 1)
        {
          // Stops the record editor from recording its own steps while the action runs; the flag
          // is cleared again near the end of the method.
          this.m_App.m_RecordManager.MacroRecordingPaused = true;
        }
      }
      // A non-null record means an editor window is active, and only that record is processed;
      // otherwise the selected entries of the active list are used.
      CatRecordLib.CatRecord activeRecord = this.m_App.m_RecordManager.GetActiveRecordFromEditor();
      if (activeRecord != null)
      {
        if (this.m_App.LoggedOn)
        {
          bool bRecordCanBeRetrieved = true;

          // Answering No skips the host call entirely, leaving bRetVal false and the status bar
          // untouched.
          if (this.m_App.m_Options.WarnIfInteractiveAction)
          {
            string confirmMessage = AppDesktop.m_MessageResourceMgr.GetString("ConfirmOnlineActionImmediate", AppDesktop.m_ci);
            if (MessageBox.Show(this.m_App, confirmMessage, this.m_App.AppName, MessageBoxButtons.YesNo) == DialogResult.No)
            {
              bRecordCanBeRetrieved = false;
            }
          }
          if (bRecordCanBeRetrieved)
          {
            // The second argument is false here, while ReplaceAndUpdateHoldings passes true for
            // the same call; the record goes by ref, so the host session can hand back a different
            // instance, which the checks below then inspect.
            bRetVal = this.m_App.m_HostSession.ReplaceAndUpdateHoldings(ref activeRecord, false, bDisplayMessages, false, out errorList);
            if (activeRecord.IsOnline())
            {
              // Only the two brief OLUC list types have their list entry invalidated with the
              // replaced record.
              if (activeRecord.HitListType == (int)DataLib.HitList.ListType.onlineBibOlucBrief || activeRecord.HitListType == (int)DataLib.HitList.ListType.onlineBibOlucGLIMIRBrief)
              {
                this.m_App.m_ListManager.InvalidateRecordInList(activeRecord.HitListIndex, (DataLib.HitList.ListType)activeRecord.HitListType, activeRecord);
              }
            }
            if (!activeRecord.IsOnline())
            {
              // A locally kept record is saved back whatever the host outcome; on failure both the
              // failed and the complete replace states are posted to its list entry, in that
              // order, and on success only complete.
              if (activeRecord.IsSavedLocally())
              {
                this.m_App.m_LocalDbUI.SaveRecord(activeRecord, bDisplayMessages);
                if (bRetVal == false)
                {
                  this.m_App.m_ListManager.UpdateActionStatus(activeRecord.HitListType, UtilityLib.Utility.FinalActions.Replace, activeRecord.HitListIndex, UtilityLib.Utility.ActionsStatus.eFailed, true);
                  this.m_App.m_ListManager.UpdateActionStatus(activeRecord.HitListType, UtilityLib.Utility.FinalActions.Replace, activeRecord.HitListIndex, UtilityLib.Utility.ActionsStatus.eComplete, true);
                }
                else
                {
                  this.m_App.m_ListManager.UpdateActionStatus(activeRecord.HitListType, UtilityLib.Utility.FinalActions.Replace, activeRecord.HitListIndex, UtilityLib.Utility.ActionsStatus.eComplete, true);
                }
              }
            }
            if (bRetVal)
            {
              this.m_App.AppStatusBar.Replace = UtilityLib.Utility.ActionsStatus.eComplete;
              // Holdings are also shown as complete only for bibliographic records; for other
              // records that status bar field is left as it was.
              if (activeRecord.IsBibRecord())
              {
                this.m_App.AppStatusBar.UpdateHoldings = UtilityLib.Utility.ActionsStatus.eComplete;
              }
            }
            else
            {
              this.m_App.AppStatusBar.Replace = UtilityLib.Utility.ActionsStatus.eFailed;
            }
          }
        }
        else
        {
          // Logged off, the replace cannot reach the host, so the record is queued by clearing its
          // other batch-ready marks, marking the replace batch-ready, and saving the record
          // locally so the mark persists.
          this.ClearAllBatchReadyStatuses(activeRecord, false);
          activeRecord.ReplaceStatus = UtilityLib.Utility.ActionsStatus.eBatchReady;
          this.m_App.m_ListManager.UpdateActionStatus(activeRecord.HitListType, UtilityLib.Utility.FinalActions.Replace, activeRecord.HitListIndex, UtilityLib.Utility.ActionsStatus.eBatchReady, true);
          this.m_App.AppStatusBar.Replace = UtilityLib.Utility.ActionsStatus.eBatchReady;
          this.m_App.m_LocalDbUI.SaveRecord(activeRecord, bDisplayMessages);
        }
      }
      else if (this.m_App.m_ListManager != null)
      {
        // ListMode stays true for the whole list pass and is reset only after RefreshActiveList
        // below, which runs even when the user declines the prompt.
        DataLib.HostUI.ListMode = true;

        bool bContinue = true;
        // The confirmation is asked once for the whole selection, and only when logged on;
        // logged-off batch marking asks nothing.
        if (this.m_App.LoggedOn && this.m_App.m_Options.WarnIfInteractiveAction)
        {
          string confirmMessage = AppDesktop.m_MessageResourceMgr.GetString("ConfirmOnlineActionImmediate", AppDesktop.m_ci);
          if (MessageBox.Show(this.m_App, confirmMessage, this.m_App.AppName, MessageBoxButtons.YesNo) == DialogResult.No)
          {
            bContinue = false;
          }
        }
        if (bContinue)
        {
          int[] uiaListSelectedIndexs = null;
          DataLib.HitList objList = null;
          int nRecno = 0;
          int nOnlineDb = 0;
          int nStatus = 0;
          bool isOnlineList = false;
          bool bSaveNeeded = false;
          StringCollection errorLog = null;
          string errMessageTabSeperator = "";
          // The pass runs only when both a selection and its list come back; with no selection
          // nothing is processed, but the list is still refreshed.
          if (this.m_App.m_ListManager.GetListSelectedIndexs(out uiaListSelectedIndexs, out objList) && uiaListSelectedIndexs != null && objList != null)
          {
            bContinue = true;
            isOnlineList = objList.IsOnlineList();
            // Open editor windows for the matching database are closed before any record is
            // fetched; list types not named here close nothing.
            switch (objList.Type)
            {
              case DataLib.HitList.ListType.localBib:
                this.m_App.m_RecordManager.CloseRecordWindows(DataLib.Db.Type.localBib);
                break;
              case DataLib.HitList.ListType.localAuth:
                this.m_App.m_RecordManager.CloseRecordWindows(DataLib.Db.Type.localAuth);
                break;
              case DataLib.HitList.ListType.onlineBibCatSave:
                this.m_App.m_RecordManager.CloseRecordWindows(DataLib.Db.Type.onlineBibSave);
                break;
              case DataLib.HitList.ListType.onlineAuthSave:
                this.m_App.m_RecordManager.CloseRecordWindows(DataLib.Db.Type.onlineAuthSave);
                break;
            }

            this.m_App.Refresh();
            // The separator text is fetched only when messages are shown, since it is used only
            // when errors are appended to errorList, which happens under the same condition.
            if (bDisplayMessages)
            {
              if (isOnlineList)
              {
                errMessageTabSeperator = AppDesktop.m_MessageResourceMgr.GetString("ValidationSeperatorOnline", AppDesktop.m_ci);
              }
              else
              {
                errMessageTabSeperator = AppDesktop.m_MessageResourceMgr.GetString("ValidationSeperatorLocal", AppDesktop.m_ci);
              }
            }
            // The loop ends early once a failure prompt returns false, so the later selections are
            // left untouched.
            for (int k = 0 ; k < uiaListSelectedIndexs.GetLength(0) && bContinue != false ; ++k)
            {
              // The nRecno and nOnlineDb values for this entry feed the host fetch and the failure
              // prompt; nRecno may later be replaced by the savefile number.
              this.m_App.m_ListManager.GetListItemInfo(uiaListSelectedIndexs[k], out nRecno, out nOnlineDb);
              bSaveNeeded = false;
              if (isOnlineList)
              {
                nStatus = (int)this.m_App.m_HostSession.GetItem(objList, uiaListSelectedIndexs[k], nRecno, nOnlineDb, false, false, out activeRecord);
              }
              else
              {
                // Only records fetched from the local database are marked for a save back and an
                // unlock, and only when the fetch returned a positive status.
                nStatus = this.m_App.m_LocalDbUI.GetItem(objList, uiaListSelectedIndexs[k], false, out activeRecord);
                if (nStatus > 0)
                {
                  bSaveNeeded = true;
                }
              }
              if (nStatus > 0 && activeRecord != null)
              {
                // The action must be allowed for this record and its media type must be known;
                // otherwise the user is prompted and may stop the loop.
                bool validAction = this.m_App.IsActionAllowed(StatesTable.ActionLabels.eReplace, activeRecord);
                if (this.m_App.LoggedOn)
                {
                  if (validAction && activeRecord.GetRecordType() != UtilityLib.Utility.RecordMediaType.Unknown)
                  {
                    // Messages are suppressed for each record (third argument false); errors come
                    // back in errorLog and are merged below when bDisplayMessages is set.
                    bRetVal = this.m_App.m_HostSession.ReplaceAndUpdateHoldings(ref activeRecord, false, false, false, out errorLog);
                    // The host edit session for the record is cleared after every host replace,
                    // whether or not it succeeded.
                    this.m_App.m_HostSession.ClearEditSessionID(false, activeRecord);
                    if (bRetVal == false)
                    {
                      this.m_App.m_ListManager.UpdateActionStatus((int)objList.Type, UtilityLib.Utility.FinalActions.Replace, uiaListSelectedIndexs[k], UtilityLib.Utility.ActionsStatus.eFailed, false);
                      this.m_App.m_ListManager.UpdateActionStatus((int)objList.Type, UtilityLib.Utility.FinalActions.Replace, uiaListSelectedIndexs[k], UtilityLib.Utility.ActionsStatus.eComplete, false);
                    }
                    else
                    {
                      this.m_App.m_ListManager.UpdateActionStatus((int)objList.Type, UtilityLib.Utility.FinalActions.Replace, uiaListSelectedIndexs[k], UtilityLib.Utility.ActionsStatus.eComplete, false);

                      // A successful replace from an online list removes its entry from that list;
                      // entries of local lists stay and carry the complete status.
                      if (isOnlineList)
                      {
                        this.m_App.m_ListManager.DeleteListEntry(uiaListSelectedIndexs[k], objList.Type);
                      }
                    }
                    if (bDisplayMessages && errorLog != null)
                    {
                      // Savefile records are reported by their savefile number rather than by the
                      // list record number.
                      if (activeRecord.IsSavefileRecord())
                      {
                        nRecno = activeRecord.SavefileNumber;
                      }
                      this.AppendErrorList(errMessageTabSeperator, nRecno, errorLog, ref errorList);
                    }
                    if (bSaveNeeded)
                    {
                      this.m_App.m_LocalDbUI.SaveRecord(activeRecord, false);
                    }
                  }
                  else
                  {
                    bContinue = this.RecordGetFailedPrompt(nRecno, objList);
                  }
                }
                else
                {
                  if (validAction && activeRecord.GetRecordType() != UtilityLib.Utility.RecordMediaType.Unknown)
                  {
                    // Logged off, the record is queued as batch-ready and only its statuses are
                    // written, whereas the single-record branch saves the whole record.
                    this.ClearAllBatchReadyStatuses(activeRecord, true);
                    activeRecord.ReplaceStatus = UtilityLib.Utility.ActionsStatus.eBatchReady;
                    this.m_App.m_ListManager.UpdateActionStatus((int)objList.Type, UtilityLib.Utility.FinalActions.Replace, uiaListSelectedIndexs[k], UtilityLib.Utility.ActionsStatus.eBatchReady, false);
                    this.m_App.m_LocalDbUI.SaveAllStatuses(activeRecord, bDisplayMessages);
                  }
                  else
                  {
                    bContinue = this.RecordGetFailedPrompt(nRecno, objList);
                  }
                }
                // Unlocks every record taken from the local database, on the logged-on, logged-off
                // and refused paths alike.
                if (bSaveNeeded)
                {
                  this.m_App.m_LocalDbUI.UnlockRecord(activeRecord);
                }
              }
              else
              {
                // Reached when the fetch returned zero or less or gave no record; the prompt
                // decides whether the remaining selections are processed.
                bContinue = this.RecordGetFailedPrompt(nRecno, objList);
              }
            }
          }
        }
        this.m_App.m_ListManager.RefreshActiveList();
        DataLib.HostUI.ListMode = false;
      }
      // Resumes editor recording and records the replace as one macro step.
      if (this.m_App.m_Oml != null)
      {
        if (this.m_App.m_Oml.Recording == 1)
        {
          this.m_App.m_RecordManager.MacroRecordingPaused = false;
          MacroEventArgs macroEventArgs = new MacroEventArgs(new MacroCookie("ReplaceRecord", null));
          this.m_App.m_MacroEvent(this, macroEventArgs);
        }
      }

      // The errors window is activated whenever messages are enabled, even when nothing failed.
      if (bDisplayMessages)
      {
        this.ActivateErrorsWindow();
      }

      UtilityLib.Utility.StopLogEvent("Replace", "Final Actions");
      return bRetVal;
    }

    /// <summary>
    /// Replaces records on the host and updates their holdings in the same host call, for the
    /// editor's active record or each selected list record, and returns the outcome of the last
    /// host call. When bAddIR is true the menu enable check is skipped, so the action runs even
    /// with its menu item disabled, and bAddIR is passed on to the host call in the single-record
    /// path. Unlike Replace, it returns early only when the application is missing; a missing host
    /// session or record manager skips the work but still activates the errors window and stops the
    /// log event.
    /// </summary>
    public bool ReplaceAndUpdateHoldings(bool bDisplayMessages, bool bAddIR)
    {
      bool bRetVal = false;

      if (this.m_App == null)
      {
        return bRetVal;
      }

      // Set enabled/disabled states of all menu items to be consistent with "this" window.
      this.m_App.SetMenuEnableStates(null);
      if (!bAddIR && !this.m_App.IsMenuItemEnabled("ActionReplaceAndUpdateHoldingsMenu"))
      {
        return bRetVal;
      }

      StringCollection errorList = null;

      // Started after the early returns, so every event started here is stopped at the end.
      UtilityLib.Utility.StartLogEvent("Replace & Update");
      if (this.m_App.m_HostSession != null && this.m_App.m_RecordManager != null)
      {
        if (this.m_App.m_Oml != null)
        {
          if (this.m_App.m_Oml.Recording == 1)
          {
            // Recording a macro, turn off macro recording until record
            // editor operation has completed.
            this.m_App.m_RecordManager.MacroRecordingPaused = true;
          }
        }

        CatRecordLib.CatRecord activeRecord = this.m_App.m_RecordManager.GetActiveRecordFromEditor();
        if (activeRecord != null)
        {
          if (this.m_App.LoggedOn)
          {
            bool bRecordCanBeRetrieved = true;

            if (this.m_App.m_Options.WarnIfInteractiveAction)
            {
              string confirmMessage = AppDesktop.m_MessageResourceMgr.GetString("ConfirmOnlineActionImmediate", AppDesktop.m_ci);
              if (MessageBox.Show(this.m_App, confirmMessage, this.m_App.AppName, MessageBoxButtons.YesNo) == DialogResult.No)
              {
                bRecordCanBeRetrieved = false;
              }
            }
            if (bRecordCanBeRetrieved)
            {
              // The second argument is true here and false in Replace; bAddIR reaches the host
              // only in this single-record path, since the list path below always passes false.
              bRetVal = this.m_App.m_HostSession.ReplaceAndUpdateHoldings(ref activeRecord, true, bDisplayMessages, bAddIR, out errorList);
              if (activeRecord.IsOnline())
              {
                if (activeRecord.HitListType == (int)DataLib.HitList.ListType.onlineBibOlucBrief || activeRecord.HitListType == (int)DataLib.HitList.ListType.onlineBibOlucGLIMIRBrief)
                {
                  this.m_App.m_ListManager.InvalidateRecordInList(activeRecord.HitListIndex, (DataLib.HitList.ListType)activeRecord.HitListType, activeRecord);
                }
              }
              if (!activeRecord.IsOnline())
              {
                // A locally kept record is saved back regardless of outcome. On failure, holdings
                // is marked failed and replace is marked failed and then complete; on success, the
                // held flag is set and both actions are marked complete.
                if (activeRecord.IsSavedLocally())
                {
                  this.m_App.m_LocalDbUI.SaveRecord(activeRecord, bDisplayMessages);
                  if (bRetVal == false)
                  {
                    this.m_App.m_ListManager.UpdateActionStatus(activeRecord.HitListType, UtilityLib.Utility.FinalActions.UpdateHoldings, activeRecord.HitListIndex, UtilityLib.Utility.ActionsStatus.eFailed, true);
                    this.m_App.m_ListManager.UpdateActionStatus(activeRecord.HitListType, UtilityLib.Utility.FinalActions.Replace, activeRecord.HitListIndex, UtilityLib.Utility.ActionsStatus.eFailed, true);
                    this.m_App.m_ListManager.UpdateActionStatus(activeRecord.HitListType, UtilityLib.Utility.FinalActions.Replace, activeRecord.HitListIndex, UtilityLib.Utility.ActionsStatus.eComplete, true);
                  }
                  else
                  {
                    this.m_App.m_ListManager.SetHeldStatus(activeRecord.HitListType, activeRecord.HitListIndex, true);
                    this.m_App.m_ListManager.UpdateActionStatus(activeRecord.HitListType, UtilityLib.Utility.FinalActions.UpdateHoldings, activeRecord.HitListIndex, UtilityLib.Utility.ActionsStatus.eComplete, true);
                    this.m_App.m_ListManager.UpdateActionStatus(activeRecord.HitListType, UtilityLib.Utility.FinalActions.Replace, activeRecord.HitListIndex, UtilityLib.Utility.ActionsStatus.eComplete, true);
                  }
                }
              }
              // On failure the status bar copies the record's own replace and holdings statuses,
              // so it can show that one part finished and the other did not.
              if (!bRetVal)
              {
                this.m_App.AppStatusBar.Replace = activeRecord.ReplaceStatus;
                this.m_App.AppStatusBar.UpdateHoldings = activeRecord.UpdateHoldingsStatus;
              }
              else
              {
                this.m_App.AppStatusBar.Replace = UtilityLib.Utility.ActionsStatus.eComplete;
                this.m_App.AppStatusBar.UpdateHoldings = UtilityLib.Utility.ActionsStatus.eComplete;
              }
            }
          }
          else
          {
            // Logged off, only the replace is queued as batch-ready; the holdings update gets no
            // batch mark here.
            this.ClearAllBatchReadyStatuses(activeRecord, false);
            activeRecord.ReplaceStatus = UtilityLib.Utility.ActionsStatus.eBatchReady;
            this.m_App.m_ListManager.UpdateActionStatus(activeRecord.HitListType, UtilityLib.Utility.FinalActions.Replace, activeRecord.HitListIndex, UtilityLib.Utility.ActionsStatus.eBatchReady, true);
            this.m_App.AppStatusBar.Replace = UtilityLib.Utility.ActionsStatus.eBatchReady;
            this.m_App.m_LocalDbUI.SaveRecord(activeRecord, bDisplayMessages);
          }
        }
        else if (this.m_App.m_ListManager != null)
        {
          DataLib.HostUI.ListMode = true;

          bool bContinue = true;
          if (this.m_App.LoggedOn && this.m_App.m_Options.WarnIfInteractiveAction)
          {
            string confirmMessage = AppDesktop.m_MessageResourceMgr.GetString("ConfirmOnlineActionImmediate", AppDesktop.m_ci);
            if (MessageBox.Show(this.m_App, confirmMessage, this.m_App.AppName, MessageBoxButtons.YesNo) == DialogResult.No)
            {
              bContinue = false;
            }
          }
          if (bContinue)
          {
            int[] uiaListSelectedIndexs = null;
            DataLib.HitList objList = null;
            int nRecno = 0;
            int nOnlineDb = 0;
            int nStatus = 0;
            bool isOnlineList = false;
            bool bSaveNeeded = false;
            StringCollection errorLog = null;
            string errMessageTabSeperator = "";
            // Besides a selection, this pass also needs the host session and the local
            // bibliographic database, even when logged off.
            if (this.m_App.m_ListManager.GetListSelectedIndexs(out uiaListSelectedIndexs, out objList) && uiaListSelectedIndexs != null && objList != null && this.m_App.m_HostSession != null && this.m_App.m_LocalDbUI.m_LocalDBBib != null)
            {
              bContinue = true;
              isOnlineList = objList.IsOnlineList();
              // Only bibliographic editor windows are closed: the online save windows for an
              // online list, the local ones otherwise.
              if (isOnlineList)
              {
                this.m_App.m_RecordManager.CloseRecordWindows(DataLib.Db.Type.onlineBibSave);
              }
              else
              {
                this.m_App.m_RecordManager.CloseRecordWindows(DataLib.Db.Type.localBib);
              }
              this.m_App.Refresh();
              //  Give allapp messages a place to tab where they want (leave a blank column).
              if (bDisplayMessages)
              {
                if (isOnlineList)
                {
                  errMessageTabSeperator = AppDesktop.m_MessageResourceMgr.GetString("ValidationSeperatorOnline", AppDesktop.m_ci);
                }
                else
                {
                  errMessageTabSeperator = AppDesktop.m_MessageResourceMgr.GetString("ValidationSeperatorLocal", AppDesktop.m_ci);
                }
              }
              // Stops early when a failure prompt returns false.
              for (int k = 0 ; k < uiaListSelectedIndexs.GetLength(0) && bContinue != false ; ++k)
              {
                bSaveNeeded = false;
                this.m_App.m_ListManager.GetListItemInfo(uiaListSelectedIndexs[k], out nRecno, out nOnlineDb);
                if (isOnlineList)
                {
                  nStatus = (int)this.m_App.m_HostSession.GetItem(objList, uiaListSelectedIndexs[k], nRecno, nOnlineDb, false, false, out activeRecord);
                }
                else
                {
                  nStatus = this.m_App.m_LocalDbUI.GetItem(objList, uiaListSelectedIndexs[k], false, out activeRecord);
                  if (nStatus > 0)
                  {
                    bSaveNeeded = true;
                  }
                }
                if (nStatus > 0 && activeRecord != null)
                {
                  // Permission is checked for the combined replace and holdings action; for a
                  // refused record the user is prompted and may end the loop.
                  if (this.m_App.IsActionAllowed(StatesTable.ActionLabels.eReplace_UpdtHldg, activeRecord))
                  {
                    if (this.m_App.LoggedOn)
                    {
                      // Messages are suppressed for each record and bAddIR is not applied here;
                      // errors come back in errorLog.
                      bRetVal = this.m_App.m_HostSession.ReplaceAndUpdateHoldings(ref activeRecord, true, false, false, out errorLog);
                      this.m_App.m_HostSession.ClearEditSessionID(false, activeRecord);
                      // On failure both holdings and replace are marked failed; unlike Replace, no
                      // complete status follows.
                      if (bRetVal == false)
                      {
                        this.m_App.m_ListManager.UpdateActionStatus((int)objList.Type, UtilityLib.Utility.FinalActions.UpdateHoldings, uiaListSelectedIndexs[k], UtilityLib.Utility.ActionsStatus.eFailed, false);
                        this.m_App.m_ListManager.UpdateActionStatus((int)objList.Type, UtilityLib.Utility.FinalActions.Replace, uiaListSelectedIndexs[k], UtilityLib.Utility.ActionsStatus.eFailed, false);
                      }
                      else
                      {
                        this.m_App.m_ListManager.UpdateActionStatus((int)objList.Type, UtilityLib.Utility.FinalActions.UpdateHoldings, uiaListSelectedIndexs[k], UtilityLib.Utility.ActionsStatus.eComplete, false);
                        this.m_App.m_ListManager.UpdateActionStatus((int)objList.Type, UtilityLib.Utility.FinalActions.Replace, uiaListSelectedIndexs[k], UtilityLib.Utility.ActionsStatus.eComplete, false);
                        // Successful entries of an online list are removed from that list.
                        if (isOnlineList)
                        {
                          this.m_App.m_ListManager.DeleteListEntry(uiaListSelectedIndexs[k], objList.Type);
                        }
                      }
                      if (bSaveNeeded)
                      {
                        this.m_App.m_LocalDbUI.SaveRecord(activeRecord, false);
                      }
                    }
                    else
                    {
                      // Logged off, the record is queued for a batch replace and only its statuses
                      // are saved.
                      this.ClearAllBatchReadyStatuses(activeRecord, true);
                      activeRecord.ReplaceStatus = UtilityLib.Utility.ActionsStatus.eBatchReady;
                      this.m_App.m_ListManager.UpdateActionStatus((int)objList.Type, UtilityLib.Utility.FinalActions.Replace, uiaListSelectedIndexs[k], UtilityLib.Utility.ActionsStatus.eBatchReady, false);
                      this.m_App.m_LocalDbUI.SaveAllStatuses(activeRecord, bDisplayMessages);
                    }
                  }
                  else
                  {
                    bContinue = this.RecordGetFailedPrompt(nRecno, objList);
                  }
                  //  Some errors with replace or update holdings prompt user about other HIDs updated for each error cause.
                  //  If HID message could come from multiple sources, need to make sure we append the errors, not overwrite it.
                  if (bDisplayMessages && errorLog != null)
                  {
                    // Savefile records are reported by savefile number rather than by list record
                    // number.
                    if (activeRecord.IsSavefileRecord())
                    {
                      nRecno = activeRecord.SavefileNumber;
                    }
                    this.AppendErrorList(errMessageTabSeperator, nRecno, errorLog, ref errorList);
                  }
                  // Local records fetched above are unlocked after processing, on both the allowed
                  // and the refused paths.
                  if (bSaveNeeded)
                  {
                    this.m_App.m_LocalDbUI.UnlockRecord(activeRecord);
                  }
                }
                else
                {
                  bContinue = this.RecordGetFailedPrompt(nRecno, objList);
                }
              }
            }
          }
          // The list is refreshed and list mode ended even when the user declined or nothing was
          // selected.
          this.m_App.m_ListManager.RefreshActiveList();
          DataLib.HostUI.ListMode = false;
        }

        // Resumes editor recording and records the action as one macro step.
        if (this.m_App.m_Oml != null)
        {
          if (this.m_App.m_Oml.Recording == 1)
          {
            this.m_App.m_RecordManager.MacroRecordingPaused = false;
            MacroEventArgs macroEventArgs = new MacroEventArgs(new MacroCookie("ReplaceAndUpdateHoldings", null));
            this.m_App.m_MacroEvent(this, macroEventArgs);
          }
        }
      }

      if (bDisplayMessages)
      {
        this.ActivateErrorsWindow();
      }

      UtilityLib.Utility.StopLogEvent("Replace & Update", "Final Actions");
      return bRetVal;
    }

    /// <summary>
    /// Saves the editor's active record, or each selected list record, to the online save file and
    /// returns the host session's result, where -1 means nothing was saved or the save failed. It
    /// returns -1 at once, before any logging, when the application, record manager or local
    /// database UI is missing, when not logged on or without a host session, or when the menu item
    /// is disabled. Constant-data records go through the bibliographic or authority constant-data
    /// save, which does not set the return value, so it stays -1 for them even after a successful
    /// save. In list mode the value comes from the last general record saved.
    /// </summary>
    public long SaveOnline(bool bSetAsDefaultCD, UtilityLib.Utility.ApplyConstantDataFields eFieldsToApply, bool bCloseRecord, bool bDisplayMessages)
    {
      long lRetVal = -1;

      bool bSaveOK = false;

      if (this.m_App == null)
      {
        return lRetVal;
      }

      if (this.m_App.m_RecordManager == null || this.m_App.m_LocalDbUI == null)
      {
        return lRetVal;
      }

      if (!this.m_App.LoggedOn || this.m_App.m_HostSession == null)
      {
        return lRetVal;
      }

      // This check runs before the menu states are recomputed on the next line, whereas the other
      // actions here recompute first.
      if (!this.m_App.IsMenuItemEnabled("ActionSaveRecordToOnlineFileMenu"))
      {
        return lRetVal;
      }
      // Set enabled/disabled states of all menu items to be consistent with "this" window.
      this.m_App.SetMenuEnableStates(null);
      UtilityLib.Utility.StartLogEvent("SaveRecordToOnlineFile");
      if (this.m_App.m_Oml != null)
      {
        if (this.m_App.m_Oml.Recording == 1)
        {
          // Recording a macro, turn off macro recording until record
          // editor operation has completed.
          this.m_App.m_RecordManager.MacroRecordingPaused = true;
        }
      }
      CatRecordLib.CatRecord activeRecord = this.m_App.m_RecordManager.GetActiveRecordFromEditor();
      if (activeRecord != null)
      {
        SaveRecordPromptDlg splitDlg = null;
        bool bCanSaveOnline = true;
        if (bDisplayMessages)
        {
          // Prompts appear only when messages are shown; with bDisplayMessages false the record
          // goes straight to the save.
          if (!activeRecord.IsOnline())
          {
            // A non-zero savefile number means the record also has a local copy; the dialog lets
            // the user cancel, resave the local copy first, or delete it after the online save.
            if (activeRecord.SavefileNumber != 0)
            {
              splitDlg = new SaveRecordPromptDlg(this.m_App, false);
              if (splitDlg.ShowDialog(this.m_App) != DialogResult.OK)
              {
                bCanSaveOnline = false;
              }
              else
              {
                if (splitDlg.ResaveClicked)
                {
                  // The lock is cleared before the local save, so the record is written unlocked.
                  activeRecord.Locked = false;
                  this.m_App.m_LocalDbUI.SaveRecord(activeRecord, bDisplayMessages);
                }
              }
            }
          }
          // A record already online with upload information attached asks for confirmation, and No
          // cancels the save.
          if (bCanSaveOnline && activeRecord.IsOnline() && activeRecord.UploadInfo != null)
          {
            string attachedFileMessage = AppDesktop.m_MessageResourceMgr.GetString("WarningAttachedFiles", AppDesktop.m_ci);
            if (MessageBox.Show(this.m_App, attachedFileMessage, this.m_App.AppName, MessageBoxButtons.YesNo) == DialogResult.No)
            {
              bCanSaveOnline = false;
            }
          }
        }
        //  Checks has occurred. Time to save.
        if (bCanSaveOnline)
        {
          if (activeRecord.IsConstantDataRecord() && activeRecord.IsBibRecord())
          {
            bSaveOK = this.m_App.m_HostSession.SaveOnlineBibCDRecord(bSetAsDefaultCD, eFieldsToApply, bCloseRecord, bDisplayMessages, activeRecord);
            // On failure bCloseRecord is cleared so the record stays open; the flag was also
            // passed into the save call itself.
            if (bSaveOK == false)
            {
              // Failed to save. Don't close record.
              bCloseRecord = false;
            }
          }
          else if (activeRecord.IsConstantDataRecord() && activeRecord.IsAuthRecord())
          {
            bSaveOK = this.m_App.m_HostSession.SaveOnlineAuthCDRecord(bSetAsDefaultCD, eFieldsToApply, bCloseRecord, bDisplayMessages, activeRecord);
            if (bSaveOK == false)
            {
              // Failed to save. Don't close record.
              bCloseRecord = false;
            }
          }
          else
          {
            // General records use the host SaveOnline, whose result becomes the method's return
            // value.
            lRetVal = this.m_App.m_HostSession.SaveOnline(activeRecord, bDisplayMessages);
          }
          // Because && binds tighter than ||, this reads as (constant-data and saved) or lRetVal
          // above -1; a general record saved with result 0 passes, while a failed constant-data
          // save, with lRetVal still -1, does not.
          if (activeRecord.IsConstantDataRecord() && bSaveOK != false || lRetVal > -1)
          {
            //  Did user wish to Split/delete record? If so perform action.
            if (splitDlg != null && splitDlg.DeleteClicked)
            {
              // The list entry and the open record are removed only when the local delete
              // succeeds, and the entry goes from the constant-data list or the save file list
              // depending on the record kind.
              if (this.m_App.m_LocalDbUI.DeleteRecord(activeRecord, bDisplayMessages))
              {
                if (this.m_App.m_ListManager != null)
                {
                  if (activeRecord.IsConstantDataRecord())
                  {
                    this.m_App.m_ListManager.DeleteSelectedCDRecord();
                  }
                  else
                  {
                    this.m_App.m_ListManager.DeleteSelectedSaveFile();
                  }
                }
                this.m_App.m_RecordManager.RemoveRecord(activeRecord);
              }
            }
            if (bCloseRecord)
            {
              // The record is closed only after a successful save, since a failed constant-data
              // save cleared bCloseRecord above.
              this.m_App.m_RecordManager.RemoveRecord(activeRecord);
            }
          }
        }
      }
      else if (this.m_App.m_ListManager != null && this.m_App.m_LocalDbUI != null)
      {
        // List mode covers the whole list pass and is reset after the refresh below.
        DataLib.HostUI.ListMode = true;
        int[] uiaListSelectedIndexs = null;
        DataLib.HitList objList = null;
        int nStatus = 0;
        int nRecno = 0;
        int nOnlineDb = 0;
        bool isOnlineList = false;
        if (this.m_App.m_ListManager.GetListSelectedIndexs(out uiaListSelectedIndexs, out objList) && uiaListSelectedIndexs != null && objList != null)
        {
          bool bContinue = true;
          isOnlineList = objList.IsOnlineList();
          // Editor windows for the list's database type are closed before any record is fetched.
          this.m_App.m_RecordManager.CloseRecordWindows(objList.DatabaseType);
          this.m_App.Refresh();
          // retVal and splitDlg live outside the loop, so the save prompt appears at most once for
          // the whole selection and its answer applies to every later savefile record.
          DialogResult retVal = DialogResult.None;
          SaveRecordPromptDlg splitDlg = null;
          for (int k = 0 ; k < uiaListSelectedIndexs.GetLength(0) && bContinue != false ; ++k)
          {
            this.m_App.m_ListManager.GetListItemInfo(uiaListSelectedIndexs[k], out nRecno, out nOnlineDb);
            if (isOnlineList)
            {
              int nListId = uiaListSelectedIndexs[k];
              nStatus = (int)this.m_App.m_HostSession.GetItem(objList, nListId, nRecno, nOnlineDb, false, false, out activeRecord);
            }
            else
            {
              nStatus = this.m_App.m_LocalDbUI.GetItem(objList, uiaListSelectedIndexs[k], false, out activeRecord);
            }
            if (nStatus > 0 && activeRecord != null)
            {
              if (this.m_App.IsActionAllowed(StatesTable.ActionLabels.eSaveRecordOnline, activeRecord))
              {
                bContinue = true;
                if (bDisplayMessages && !activeRecord.IsOnline())
                {
                  if (activeRecord.SavefileNumber != 0)
                  {
                    // With three local savefile records selected, for example, the dialog appears
                    // for the first; if the user cancels, bContinue becomes false and the loop
                    // ends before the second.
                    if (retVal == DialogResult.None && splitDlg == null)
                    {
                      splitDlg = new SaveRecordPromptDlg(this.m_App, false);
                      retVal = splitDlg.ShowDialog(this.m_App);
                      // Lets pending window messages run after the dialog closes and before the
                      // saves begin.
                      System.Windows.Forms.Application.DoEvents();
                    }
                    // A non-OK answer stays in retVal, so it is seen again on the next savefile
                    // record, although the loop has already stopped by then.
                    if (retVal != DialogResult.OK)
                    {
                      bContinue = false;
                    }
                    else
                    {
                      if (splitDlg.ResaveClicked)
                      {
                        activeRecord.Locked = false;
                        this.m_App.m_LocalDbUI.SaveRecord(activeRecord, bDisplayMessages);
                      }
                    }
                  }
                }
                //  Checks has occurred. Time to save.
                if (bContinue)
                {
                  // The wait cursor covers the host save and the optional local delete and is
                  // reset below.
                  System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                  bool bSavedOnline = false;

                  if (activeRecord.IsConstantDataRecord() && activeRecord.IsBibRecord())
                  {
                    // Messages are suppressed for each record in list mode, and bSavedOnline takes
                    // its value from whichever of the three saves ran.
                    bSaveOK = this.m_App.m_HostSession.SaveOnlineBibCDRecord(bSetAsDefaultCD, eFieldsToApply, bCloseRecord, false, activeRecord);
                    bSavedOnline = bSaveOK;
                  }
                  else if (activeRecord.IsConstantDataRecord() && activeRecord.IsAuthRecord())
                  {
                    bSaveOK = this.m_App.m_HostSession.SaveOnlineAuthCDRecord(bSetAsDefaultCD, eFieldsToApply, bCloseRecord, false, activeRecord);
                    bSavedOnline = bSaveOK;
                  }
                  else
                  {
                    // The three-argument overload is used here, with messages off.
                    lRetVal = this.m_App.m_HostSession.SaveOnline(activeRecord, false, false);
                    bSavedOnline = lRetVal > -1;
                  }

                  //  Did user wish to Split/delete record? If so perform action.

                  if (bSavedOnline && splitDlg != null && splitDlg.DeleteClicked)
                  {
                    // The local copy is deleted only when this record's online save succeeded, not
                    // merely because the user chose delete.
                    if (this.m_App.m_LocalDbUI.DeleteRecord(activeRecord, bDisplayMessages))
                    {
                      if (this.m_App.m_ListManager != null)
                      {
                        if (activeRecord.IsConstantDataRecord())
                        {
                          this.m_App.m_ListManager.DeleteSelectedCDRecord();
                        }
                        else
                        {
                          this.m_App.m_ListManager.DeleteSelectedSaveFile();
                        }
                      }
                      this.m_App.m_RecordManager.RemoveRecord(activeRecord);
                    }
                  }

                  System.Windows.Forms.Cursor.Current = Cursors.Default;
                }

              }
              else
              {
                // For a refused record the user decides whether to continue; this overload also
                // receives bDisplayMessages.
                bContinue = this.RecordGetFailedPrompt(nRecno, objList, bDisplayMessages);
              }
              // Every fetched record, allowed or refused, has its edit session cleared and is
              // unlocked, whether it came from the host or from the local database.
              this.m_App.m_HostSession.ClearEditSessionID(false, activeRecord);
              this.m_App.m_LocalDbUI.UnlockRecord(activeRecord);
            }
            else
            {
              // The fetch failed, and the prompt decides whether the loop goes on.
              bContinue = this.RecordGetFailedPrompt(nRecno, objList, bDisplayMessages);
            }

          }
        }
        // Refreshes the list and ends list mode even when nothing was selected.
        this.m_App.m_ListManager.RefreshActiveList();
        DataLib.HostUI.ListMode = false;
      }

      if (this.m_App.m_Oml != null)
      {
        if (this.m_App.m_Oml.Recording == 1)
        {
          this.m_App.m_RecordManager.MacroRecordingPaused = false;
          // The second cookie argument names the value the recorded macro takes from this action.
          MacroEventArgs macroEventArgs = new MacroEventArgs(new MacroCookie("SaveOnline", "nSaveRetValue"));
          this.m_App.m_MacroEvent(this, macroEventArgs);
        }
      }

      UtilityLib.Utility.StopLogEvent("SaveRecordToOnlineFile", "Final Actions");
      return lRetVal;
    }

    /// <summary>
    /// Saves the editor's active record, or the selected entries of an online list, to the local
    /// file and returns the per-record save's result, where -1 means nothing was saved. Each record
    /// is saved by the SaveToLocalFile overload taking a record, which shares messageBoxResults by
    /// reference, so a prompt answer given for one record is seen on the next pass and by the macro
    /// recording at the end. It returns -1 with no logging when the application, record manager or
    /// local database UI is missing, or when the menu item is disabled.
    /// </summary>
    public int SaveToLocalFile(bool bCloseRecord, bool bAuthUnlock, bool bDelete, bool bDisplayMessages)
    {
      int nRetVal = -1;
      FinalActions.SaveActionPromptResult messageBoxResults = FinalActions.SaveActionPromptResult.NotSet;

      if (this.m_App == null || this.m_App.m_RecordManager == null || this.m_App.m_LocalDbUI == null)
      {
        return nRetVal;
      }
      // Set enabled/disabled states of all menu items to be consistent with "this" window.
      this.m_App.SetMenuEnableStates(null);
      if (!this.m_App.IsMenuItemEnabled("ActionSaveRecordToLocalFileMenu"))
      {
        return nRetVal;
      }

      UtilityLib.Utility.StartLogEvent("SaveToLocalFile");
      if (this.m_App.m_Oml != null)
      {
        if (this.m_App.m_Oml.Recording == 1)
        {
          // Recording a macro, turn off macro recording until record
          // editor operation has completed.
          this.m_App.m_RecordManager.MacroRecordingPaused = true;
        }
      }
      CatRecordLib.CatRecord activeRecord = this.m_App.m_RecordManager.GetActiveRecordFromEditor();
      if (activeRecord != null)
      {
        // The per-record overload sets nRetVal and leaves any prompt answer in messageBoxResults.
        nRetVal = this.SaveToLocalFile(activeRecord, bAuthUnlock, bDelete, bDisplayMessages, ref messageBoxResults);
        if (nRetVal != -1 && bCloseRecord != false)
        {
          // The editor's active record is read again instead of reusing the earlier reference, so
          // the record removed is whichever the editor holds after the save.
          activeRecord = this.m_App.m_RecordManager.GetActiveRecordFromEditor();
          this.m_App.m_RecordManager.RemoveRecord(activeRecord);
        }
        else if (nRetVal != -1 && bCloseRecord == false)
        {
          // When the record stays open, its ListIndex and ListTotal are passed to the status bar.
          if (activeRecord != null)
          {
            this.m_App.AppStatusBar.SetX_of_X(activeRecord.ListIndex, activeRecord.ListTotal);
          }
        }
      }
      else if (this.m_App.m_ListManager != null)
      {
        DataLib.HostUI.ListMode = true;

        int[] uiaListSelectedIndexs = null;
        DataLib.HitList objList = null;

        // Turn off error messages when multipe items are saved, else error box(s) pop-up for each item saved.
        bDisplayMessages = false;  // Temporarily turn off error message.
        int nStatus = 0;
        int nRecno = 0;
        int nOnlineDb = 0;
        bool isOnlineList = false;
        // The host session and the local bibliographic database are required here even though the
        // save is local.
        if (this.m_App.m_ListManager.GetListSelectedIndexs(out uiaListSelectedIndexs, out objList) && uiaListSelectedIndexs != null && objList != null && this.m_App.m_HostSession != null && this.m_App.m_LocalDbUI.m_LocalDBBib != null)
        {
          isOnlineList = objList.IsOnlineList();
          // Only bibliographic editor windows are closed: online save or local, depending on the
          // list type.
          if (isOnlineList)
          {
            this.m_App.m_RecordManager.CloseRecordWindows(DataLib.Db.Type.onlineBibSave);
          }
          else
          {
            this.m_App.m_RecordManager.CloseRecordWindows(DataLib.Db.Type.localBib);
          }
          this.m_App.Refresh();
          
          // Loops through all "saveoline" records and saves each one to local file
          // Cancel is assumed to mean cancel all saves.
          bool bCancelRequested = false;
          // Only entries of an online list are saved; for a local list each pass does nothing, so
          // nRetVal stays -1.
          for (int k = 0 ; k < uiaListSelectedIndexs.GetLength(0) && (bCancelRequested == false) ; ++k)
          {
            if (isOnlineList)
            {
              this.m_App.m_ListManager.GetListItemInfo(uiaListSelectedIndexs[k], out nRecno, out nOnlineDb);
              int nListId = uiaListSelectedIndexs[k];
              nStatus = (int)this.m_App.m_HostSession.GetItem(objList, nListId, nRecno, nOnlineDb, false, false, out activeRecord);
              if (nStatus > 0)
              {
                bool bWarnIfDataLoss = true;
                // bWarnIfDataLoss, always true, is passed where the editor path passes
                // bDisplayMessages, so the false set above is not passed on here.
                nRetVal = SaveToLocalFile(activeRecord, bAuthUnlock, bDelete, bWarnIfDataLoss, ref messageBoxResults);

                // A Cancel answer on any record ends the loop, and records already saved stay
                // saved.
                if (messageBoxResults == SaveActionPromptResult.Cancel)
                {
                  bCancelRequested = true; // Assume cancel means cancel further processing.
                }
                // Only records whose save returned something other than -1 are removed from the
                // record manager.
                if (nRetVal != -1)
                {
                  // Cannot close record window here because message queue has not been cleaned up from 
                  // previous save operations. If not cleaned up crash will occur.
                  this.m_App.m_RecordManager.RemoveRecord(activeRecord);
                }
              }
            }
          }
        }
        // Unlike the other actions, this one does not refresh the list after the pass.
        DataLib.HostUI.ListMode = false;
      }

      // Records the action as one macro step, with bAuthUnlock and bDelete as its two parameters.
      if (this.m_App.m_Oml != null)
      {
        if (this.m_App.m_Oml.Recording == 1)
        {
          this.m_App.m_RecordManager.MacroRecordingPaused = false;
          MacroCookie macroCookie = new MacroCookie("SaveToLocalFile", "nSaveRetValue");
          macroCookie.AddParameter(bAuthUnlock.ToString(), MacroCookie.Type.Bool);
          // When the user picked DeleteOnline at a prompt, the recorded delete flag is set to true
          // so the macro step carries that same choice.
          if (messageBoxResults == FinalActions.SaveActionPromptResult.DeleteOnline)
          {
            bDelete = true;
          }
          macroCookie.AddParameter(bDelete.ToString(), MacroCookie.Type.Bool);
          MacroEventArgs macroEventArgs = new MacroEventArgs(macroCookie);
          this.m_App.m_MacroEvent(this, macroEventArgs);
        }
      }

      UtilityLib.Utility.StopLogEvent("SaveToLocalFile", "Final Actions");

      return nRetVal;
    }
    /// <summary>
    /// Saves one given record with no unlock or delete through the same per-record overload, and
    /// discards the prompt answer. It does no menu check, macro handling or logging of its own.
    /// </summary>
    public int SaveToLocalFile(CatRecordLib.CatRecord catRecord, bool bDisplayMessages)
    {
      FinalActions.SaveActionPromptResult messageBoxResults = FinalActions.SaveActionPromptResult.NotSet;
      return this.SaveToLocalFile(catRecord, false, false, bDisplayMessages, ref messageBoxResults);
    }
	}
}
