/*
 * Runs final actions on the record in the active editor or on the selected rows of a list, and
 * provides helpers for batch label settings and error reporting. The public actions first check
 * that the app objects they need exist. They then recompute menu enable states and act only when
 * the matching menu item is enabled. Online work goes through m_HostSession, and the outcome is
 * reflected in m_RecordManager, m_ListManager, the local DB and the status bar. While a macro is
 * being recorded (m_Oml.Recording == 1), an action pauses recording, then resumes it and raises a
 * single macro event through m_MacroEvent. Batch errors are gathered into blocks by
 * AppendErrorList and shown in an ErrorMessageDlg that ActivateErrorsWindow brings to the front.
 */
using System;
using System.Text;
using System.Collections.Specialized;

using System.Windows.Forms;
using UtilityLib;
using CatRecordLib;
using DataLib;

namespace Connex
{
    /// <summary>
    /// Contains logic for final actions done while moving between windows/applications
    /// which will be run if ActionsOn option is set to true.
    /// </summary>
    internal partial class FinalActions
    {
        /// <summary>
        /// Gets the label settings for a record, optionally prompting the user for them.
        /// </summary>
        /// <returns></returns>
        private bool GetLabelSettings(CatRecord rec, bool bPrompt, ref string sConstant1, ref string sNumbers1, ref string sConstant2, ref string sNumbers2, ref int nCopies, ref bool bModified)
        {
            // Fills the ref label values from the batch label settings stored in the local DB for
            // the record and, when bPrompt is true, lets the user edit them in a LabelSettings
            // dialog. Returns false for a null record or when the dialog is not closed with OK.
            // Otherwise it returns true, even with no prompt and a failed DB lookup, in which case
            // the values the caller passed in come back unchanged.
            bool bRet = true;
            // may prompt for labels

            if (rec == null)
            {
                bRet = false;
                return bRet;
            }

            // to support running actions from the button PAL action settings, use the settings from the local DB
            DataLib.Db.BatchLabels batchLabelsInfo = null;
            batchLabelsInfo = new DataLib.Db.BatchLabels();
            // Only a successful lookup overwrites the ref parameters. On failure the caller's own
            // values are kept, and they are what seeds the dialog below.
            if (m_App.m_LocalDbUI.GetBatchLabelsInfo(rec, out batchLabelsInfo) == true)
            {
                nCopies = batchLabelsInfo.nCopies;
                // A stored copy count below one is raised to one, so a stored 0 or -3 becomes 1
                // before it reaches the dialog or the caller.
                if (nCopies < 1)
                {
                    nCopies = 1;
                }
                sConstant1 = batchLabelsInfo.sConstant1;
                sNumbers1 = batchLabelsInfo.sNumbers1;
                sConstant2 = batchLabelsInfo.sConstant2;
                sNumbers2 = batchLabelsInfo.sNumbers2;
            }

            if (bPrompt == true)
            {
                // The dialog starts from the current values, which come from the DB when the
                // lookup succeeded and from the caller otherwise.
                LabelSettings labels = new LabelSettings();

                labels.Copies = nCopies;
                labels.Constant1 = sConstant1;
                labels.Numbers1 = sNumbers1;
                labels.Constant2 = sConstant2;
                labels.Numbers2 = sNumbers2;

                // On OK, bModified is worked out by comparing every field before and after the
                // edit. For example, a stored count of 1 changed to 2 gives true, while OK with
                // nothing changed gives false and the method still returns true. On any other
                // dialog result, bModified keeps the caller's value and false is returned.
                if (labels.ShowDialog() == DialogResult.OK)
                {
                    // settings were modifed.  Update
                    bModified = ((nCopies != labels.Copies) ||
                                 (sConstant1 != labels.Constant1) ||
                                 (sNumbers1 != labels.Numbers1) ||
                                 (sConstant2 != labels.Constant2) ||
                                 (sNumbers2 != labels.Numbers2));

                    // The ref values are replaced only after the comparison above, because that
                    // comparison needs the old values.
                    nCopies = labels.Copies;
                    sConstant1 = labels.Constant1;
                    sNumbers1 = labels.Numbers1;
                    sConstant2 = labels.Constant2;
                    sNumbers2 = labels.Numbers2;
                    bRet = true;

                    // The edited values are copied into the DB object only when the lookup left
                    // one in batchLabelsInfo.
                    if (batchLabelsInfo != null)
                    {
                        batchLabelsInfo.nCopies = labels.Copies;
                        batchLabelsInfo.sConstant1 = labels.Constant1;
                        batchLabelsInfo.sNumbers1 = labels.Numbers1;
                        batchLabelsInfo.sConstant2 = labels.Constant2;
                        batchLabelsInfo.sNumbers2 = labels.Numbers2;
                        // write the changed labels info back to the local DB for locally saved records
                        if (rec.IsSavedLocally() == true)
                        {
                            // Records not saved locally keep the new values only in the ref
                            // parameters; nothing is written to the DB for them.
                            m_App.m_LocalDbUI.SetBatchLabelsInfo(rec, batchLabelsInfo);
                        }
                    }
                }
                else
                {
                    bRet = false;
                }
            }
            return bRet;
        }


        /// <summary>
        /// Enumeration used to determine what user does at a prompt if record can
        /// not be obtained because it was deleted by someone online.
        /// </summary>
        private enum SaveActionPromptResult : int
        {
            /// <summary>
            /// The explicit values put NotSet at -1, apart from the three real choices numbered 0
            /// to 2, so a variable can hold NotSet before the user has answered.
            /// </summary>
            NotSet = -1,
            DeleteOnline = 0,
            ResaveOnline = 1,
            Cancel = 2,
        }


        /// <summary>
        /// Append a list of error messages to a list of error messages.
        /// </summary>
        private void AppendErrorList(string sSeperator, int recNum, StringCollection scSrc, ref StringCollection csTrg)
        {
            // Appends one block for a record to csTrg. The block holds the separator with recNum
            // formatted into it, then every message from scSrc, or the ValidationSuccess resource
            // text when scSrc is null or empty, then a "\n" entry. Nothing at all is appended when
            // the resource manager, the culture or the separator is null.
            if (AppDesktop.m_MessageResourceMgr != null &&
                AppDesktop.m_ci != null && sSeperator != null)
            {
                string sMsgValidationSuccess = AppDesktop.m_MessageResourceMgr.GetString("ValidationSuccess", AppDesktop.m_ci);

                // csTrg is passed by ref, so a null target is created here and handed back. The
                // caller can start its list as null and build it up over many calls.
                if (csTrg == null)
                {
                    csTrg = new StringCollection();
                }

                // The separator is used as a format string with recNum as argument 0. For example,
                // "Record {0}" with recNum 3 gives "Record 3". A format string that string.Format
                // rejects throws here; the catch drops only the separator line, and the messages
                // after it are still appended.
                try
                {
                    sSeperator = string.Format(sSeperator, recNum);
                    csTrg.Add(sSeperator);
                }
                catch { }

                // A source with at least one message is copied entry by entry in its own order; an
                // empty or null source produces the single success line instead.
                if (scSrc != null && scSrc.Count > 0)
                {
                    for (int loop = 0; loop < scSrc.Count; loop++)
                    {
                        csTrg.Add(scSrc[loop]);
                    }
                }
                else
                {
                    csTrg.Add(sMsgValidationSuccess);
                }

                csTrg.Add("\n");

                // The source is left empty once its messages have been copied into the target
                // block.
                if (scSrc != null)
                {
                    scSrc.Clear();
                }
            }

        }


        /// <summary>
        /// Action to lock linked authority record from active bib record editor if it has controlled heading(s) for a bib record in the editor window.
        /// </summary>
        public bool LockLinkedAuthorityRecord(bool bDisplayMessages)
        {
            // Locks, online, the authority record linked from a controlled heading in the active
            // bib record's editor. The user picks the heading when there are several. The link is
            // then searched in the authority index, and the record found is locked unless it is
            // already locked or is a DDCClassification record.
            bool bRet = false;

            if (m_App == null || m_App.LoggedOn == false || m_App.m_RecordManager == null || m_App.m_HostSession == null)
            {
                return bRet;
            }

            // Menu enable states are recomputed first so that the enabled check below reflects the
            // current active window and record.
            m_App.SetMenuEnableStates(null);

            if (m_App.IsMenuItemEnabled("ActionLockLinkedAuthorityRecordMenu") == true)
            {
                Utility.StartLogEvent("Lock Linked Authority Record");

                // While a macro is recorded, recording is paused during the action. Afterwards it
                // resumes and one "Lock" event is raised for the whole action.
                if (m_App.m_Oml != null && m_App.m_Oml.Recording == 1)
                {
                    m_App.m_RecordManager.MacroRecordingPaused = true;
                }

                CatRecord catRec = m_App.m_RecordManager.GetActiveRecordFromEditor();

                // The action needs a bib record in an editor whose active field is controlled. Any
                // other case skips straight to the macro and log steps without searching.
                if (catRec != null && catRec.IsBibRecord() == true && catRec.editor != null && catRec.IsActiveFieldControled() == true)
                {
                    int iSelectedHeading = -1;
                    string sAuthLink = null;
                    TemplateEditor.HeadingList headingList = catRec.editor.GetActiveHeadingsList();
                    if (headingList != null && headingList.Count > 0)
                    {
                        // A single heading is used without asking. With several, the chooser
                        // dialog decides; closing it without OK leaves the index at -1, so no link
                        // is read and no search is made.
                        if (headingList.Count == 1)
                        {
                            iSelectedHeading = 0;
                        }
                        else
                        {
                            LockLinkedChooseDlg dlg = new LockLinkedChooseDlg(m_App, headingList);
                            if (dlg.ShowDialog(m_App) == DialogResult.OK)
                            {
                                iSelectedHeading = dlg.ChosenLink;
                            }
                        }
                        headingList = null;
                    }

                    // only allow one heading now.   Use a link to do search.
                    if (iSelectedHeading > -1)
                    {
                        // The chosen heading index is turned into its link text, which becomes the
                        // search term; a null or empty link ends the action here.
                        sAuthLink = catRec.editor.GetActiveControlledHeadingLink(iSelectedHeading);
                    }

                    if (sAuthLink != null && sAuthLink != "")
                    {
                        // search by the control number link from 'catRec' to find the authority record
                        HostQuery hostQuery = new HostQuery();
                        // The query has one row: the "ar" index, the link as the search term, and
                        // a null third element. It runs against the authority index type.
                        string[,] queryStringTriple = { { "ar", sAuthLink, null } };
                        hostQuery.Initialize(queryStringTriple, HostQuery.IndexType.eAuth, false);
                        // See and see-also references are switched off for this search.
                        hostQuery.ShowSeeRef = false;
                        hostQuery.ShowSeeAlsoRef = false;

                        CatRecordLib.CatRecord recFromAC = null;
                        // databaseId.CorcAuthDB == 1;
                        if (m_App.m_HostSession.Search(ConnexionUISchema.databaseId.CorcAuthDB, hostQuery, true, bDisplayMessages, true, true, out recFromAC) == 1)
                        {
                            // Only a Search result of 1 reaches here. The returned record must
                            // also be unlocked and not of type DDCClassification before it is
                            // passed by ref to LockMaster.
                            if (recFromAC != null && recFromAC.Locked == false && recFromAC.GetRecordType() != Utility.RecordMediaType.DDCClassification)                                // UtilityLib.Utility.RecordMediaType.DDCClassification == 9
                            {
                                // since this is only going to be an Action and a user can change the state of this record manually, it should be okay.
                                // the user could click Edit or even save from here, and causing the state of the record and thus the automatic state of the Macro to be confused
                                m_App.m_HostSession.LockMaster(ref recFromAC, bDisplayMessages);
                            }
                        }
                    }
                }

                // Recording resumes and the "Lock" event is raised inside the enabled-menu check,
                // so a disabled menu item produces no macro event for this action.
                if (m_App.m_Oml != null && m_App.m_Oml.Recording == 1)
                {
                    m_App.m_RecordManager.MacroRecordingPaused = false;
                    MacroEventLib.MacroEventArgs e = new MacroEventLib.MacroEventArgs(new MacroEventLib.MacroCookie("Lock", null));
                    m_App.m_MacroEvent(this, e);
                }

                Utility.StopLogEvent("Lock Linked Authority Record", "Final Actions");
            }

            return bRet;
        }


        /// <summary>
        /// Focus on the error message dialog
        /// </summary>
        private void ActivateErrorsWindow()
        {
            // Activates every MDI child whose runtime type name is "ErrorMessageDlg" and gives
            // focus to its first control. With several such windows, the last one in MdiChildren
            // order is the last activated. Matching is by the type name string, not by the type
            // itself.
            Form[] m_children = m_App.MdiChildren;
            if (m_children != null)
            {
                for (int ix = 0; ix < m_children.Length; ix++)
                {
                    if (m_children[ix].GetType().Name == "ErrorMessageDlg")
                    {
                        m_children[ix].Activate();
                        if (m_children[ix].Controls != null && m_children[ix].Controls.Count > 0)
                        {
                            m_children[ix].Controls[0].Focus();
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Action to delete master record online
        /// </summary>
        public bool VELTARIXDeleteMaster(bool bDisplayMessages)
        {
            // Deletes online the locked record in the active editor when its database is
            // onlineBibOluc, onlineCorc or onlineAuth. On success the record is removed from the
            // record manager, and for an onlineAuth record a history search is started with its
            // control number.
            bool bRet = false;

            if (m_App == null || m_App.m_RecordManager == null || m_App.LoggedOn == false || m_App.m_HostSession == null)
            {
                return bRet;
            }

            m_App.SetMenuEnableStates(null);

            if (m_App.IsMenuItemEnabled("VELTARIXDeleteRecordMenu") == true)
            {
                if (m_App.m_Oml != null && m_App.m_Oml.Recording == 1)
                {
                    m_App.m_RecordManager.MacroRecordingPaused = true;
                }

                CatRecordLib.CatRecord catRec = m_App.m_RecordManager.GetActiveRecordFromEditor();
                // Only a locked record qualifies. Unlocked records and records from any other
                // database are left untouched, and false is returned.
                if (catRec != null && catRec.Locked == true)
                {
                    if (catRec.DatabaseID == DataLib.Db.Type.onlineBibOluc ||
                        catRec.DatabaseID == DataLib.Db.Type.onlineCorc ||
                        catRec.DatabaseID == DataLib.Db.Type.onlineAuth)
                    {
                        // The database type and control number are read before Delete and
                        // RemoveRecord. They are still at hand for the history search after the
                        // record has been removed from the manager.
                        DataLib.Db.Type orgDbType = catRec.DatabaseID;
                        string sAuthControl = catRec.GetControlNumber();

                        bRet = m_App.m_HostSession.Delete(catRec, bDisplayMessages);
                        if (bRet == true)
                        {
                            m_App.m_RecordManager.RemoveRecord(catRec);
                            if (orgDbType == DataLib.Db.Type.onlineAuth)
                            {
                                m_App.LaunchAuthHistorySearch(sAuthControl);
                            }
                        }
                    }
                }
            }

            // This resume-and-record step sits outside the menu check. So while recording, a
            // "VELTARIXDeleteMaster" event is raised even when the menu item was disabled and
            // nothing was deleted.
            if (m_App.m_Oml != null && m_App.m_Oml.Recording == 1)
            {
                m_App.m_RecordManager.MacroRecordingPaused = false;
                MacroEventLib.MacroEventArgs e = new MacroEventLib.MacroEventArgs(new MacroEventLib.MacroCookie("VELTARIXDeleteMaster",
                                                                                                                null));
                m_App.m_MacroEvent(this, e);
            }

            return bRet;
        }


        /// <summary>
        /// Action to link bibs online
        /// </summary>
        public bool VELTARIXLinkBibs(string[] saVELTARIXNums, bool bDisplayMessages)
        {
            // Links the bibs with the given numbers by handing the whole operation to the host
            // session. The result is the host session's return value, or false when prerequisites
            // are missing or the menu item is disabled.
            bool bRet = false;

            if (m_App == null || m_App.m_RecordManager == null || m_App.LoggedOn == false || m_App.m_HostSession == null)
            {
                return bRet;
            }

            m_App.SetMenuEnableStates(null);

            if (m_App.IsMenuItemEnabled("MergeLinkBibDialogMenu") == true)
            {
                Utility.StartLogEvent("VELTARIXLinkBibs");

                if (m_App.m_Oml != null && m_App.m_Oml.Recording == 1)
                {
                    m_App.m_RecordManager.MacroRecordingPaused = true;
                }

                bRet = m_App.m_HostSession.VELTARIXLinkBibs(saVELTARIXNums, bDisplayMessages);
            }

            // The macro event carries all numbers as one string parameter joined with ";". For
            // example, {"12", "345", "6"} becomes "12;345;6" with no trailing separator, and a
            // single number is passed as it is.
            if (m_App.m_Oml != null && m_App.m_Oml.Recording == 1)
            {
                m_App.m_RecordManager.MacroRecordingPaused = false;
                MacroEventLib.MacroCookie macroCookie = new MacroEventLib.MacroCookie("VELTARIXLinkBibs",
                                                                                      null);
                StringBuilder sb = new StringBuilder();
                for (int iIdx = 0; iIdx < saVELTARIXNums.Length; iIdx++)
                {
                    sb.Append(saVELTARIXNums[iIdx]);
                    if (iIdx < saVELTARIXNums.Length - 1)
                    {
                        sb.Append(";");
                    }
                }
                macroCookie.AddParameter(sb.ToString(), MacroEventLib.MacroCookie.Type.String);

                MacroEventLib.MacroEventArgs e = new MacroEventLib.MacroEventArgs(macroCookie);
                m_App.m_MacroEvent(this, e);
            }

            Utility.StopLogEvent("VELTARIXLinkBibs", "Final Actions");

            return bRet;
        }


        /// <summary>
        /// Action to cancel mark records for merge online
        /// </summary>
        public bool VELTARIXCancelMerge(bool bDisplayMessages)
        {
            // Cancels the merge for the records in the onlineLinkedBibs hit list held by the list
            // manager. The list's Type is checked again after fetching, and only a list whose type
            // is onlineLinkedBibs is passed to the host session.
            bool bRet = false;

            if (m_App == null || m_App.m_RecordManager == null || m_App.m_ListManager == null || m_App.LoggedOn == false || m_App.m_HostSession == null)
            {
                return bRet;
            }

            m_App.SetMenuEnableStates(null);

            if (m_App.IsMenuItemEnabled("MergeCancelMergeMenu") == true)
            {
                Utility.StartLogEvent("VELTARIXCancelMerge");

                if (m_App.m_Oml != null && m_App.m_Oml.Recording == 1)
                {
                    m_App.m_RecordManager.MacroRecordingPaused = true;
                }

                HitList hitList = m_App.m_ListManager.GetHitList(HitList.ListType.onlineLinkedBibs);
                if (hitList != null && hitList.Type == HitList.ListType.onlineLinkedBibs)
                {
                    bRet = m_App.m_HostSession.VELTARIXCancelMerge(hitList, bDisplayMessages);
                }
            }

            // The "VELTARIXCancelMerge" event carries no parameters and is raised whenever
            // recording is on, whether or not the menu item was enabled.
            if (m_App.m_Oml != null && m_App.m_Oml.Recording == 1)
            {
                m_App.m_RecordManager.MacroRecordingPaused = false;
                MacroEventLib.MacroEventArgs e = new MacroEventLib.MacroEventArgs(new MacroEventLib.MacroCookie("VELTARIXCancelMerge", 
                                                                                                                null));
                m_App.m_MacroEvent(this, e);
            }

            Utility.StopLogEvent("VELTARIXCancelMerge", "Final Actions");

            return bRet;
        }


        /// <summary>
        /// Action to merger two records online
        /// </summary>
        public bool VELTARIXMergeRecords(bool bDisplayMessages)
        {
            // Merges the records in the onlineLinkedBibs hit list through the host session, using
            // the same prerequisite, menu and list-type checks as the cancel action. The host
            // session also hands back a record through retCatRec.
            bool bRet = false;

            if (m_App == null || m_App.m_RecordManager == null || m_App.m_ListManager == null || m_App.LoggedOn == false || m_App.m_HostSession == null)
            {
                return bRet;
            }

            m_App.SetMenuEnableStates(null);

            if (m_App.IsMenuItemEnabled("MergeMergeMenu") == true)
            {
                Utility.StartLogEvent("VELTARIXMergeRecords");

                if (m_App.m_Oml != null && m_App.m_Oml.Recording == 1)
                {
                    m_App.m_RecordManager.MacroRecordingPaused = true;
                }

                HitList hitList = m_App.m_ListManager.GetHitList(HitList.ListType.onlineLinkedBibs);
                if (hitList != null && hitList.Type == HitList.ListType.onlineLinkedBibs)
                {
                    CatRecord retCatRec = null;

                    bRet = m_App.m_HostSession.VELTARIXMergeRecords(hitList, bDisplayMessages, out retCatRec);
                }
            }

            if (m_App.m_Oml != null && m_App.m_Oml.Recording == 1)
            {
                m_App.m_RecordManager.MacroRecordingPaused = false;
                // The recorded step name is "VELTARIXMerge", which differs from the method and log
                // event name.
                MacroEventLib.MacroEventArgs e = new MacroEventLib.MacroEventArgs(new MacroEventLib.MacroCookie("VELTARIXMerge",
                                                                                                                null));
                m_App.m_MacroEvent(this, e);
            }

            Utility.StopLogEvent("VELTARIXMergeRecords", "Final Actions");

            return bRet;
        }


        /// <summary>
        /// Action to add a record to the online database ZENDATRA.
        /// </summary>
        /// <param name="bDisplayMessages"></param>
        /// <returns></returns>
        public bool AddToZENDATRA(bool bDisplayMessages)
        {
            // Adds records to ZENDATRA online, using either the active editor record or the
            // selected rows of the active list. The editor record is used when it is a bib
            // workform for which IsZENDATRARecord is true. Otherwise, if the list and local DB
            // managers exist, each selected row is fetched and handled in turn, and errors are
            // gathered into one list shown at the end. bRet is set only from the host call on the
            // editor path.
            bool bRet = false;

            StringCollection errorMessages = null;
            string sAuthControl = "";

            if (m_App == null)
            {
                return bRet;
            }

            m_App.SetMenuEnableStates(null);

            // errorList gathers the per-record blocks built by AppendErrorList on the list path.
            // It stays null until the first block is added.
            StringCollection errorList = null;

            if (m_App.IsMenuItemEnabled("HandPressBookAddToHandPressBookDatabaseMenu") == true)
            {
                // On the list path, bEditor holds whether GetListSelectedIndexs succeeded.
                bool bEditor = false;
                if (m_App.m_RecordManager != null && m_App.m_HostSession != null)
                {
                    CatRecord catRec = null;

                    if (m_App.m_Oml != null && m_App.m_Oml.Recording == 1)
                    {
                        m_App.m_RecordManager.MacroRecordingPaused = true;
                    }

                    catRec = m_App.m_RecordManager.GetActiveRecordFromEditor();

                    // This condition picks the editor path. Any other active record, including
                    // none, falls through to the list path below.
                    if (catRec != null && catRec.IsBibRecord() == true && catRec.IsWorkform() == true && catRec.IsZENDATRARecord() == true)
                    {
                        if (m_App.LoggedOn == true && m_App.m_HostSession != null)
                        {
                            bool bDoAction = true;
                            // When WarnIfInteractiveAction is on, a Yes/No prompt gates the online
                            // call. Answering No skips the call and leaves every status as it was.
                            if (m_App.m_Options.WarnIfInteractiveAction == true)
                            {
                                string sConfirmString = AppDesktop.m_MessageResourceMgr.GetString("ConfirmOnlineActionImmediate", AppDesktop.m_ci);
                                if (MessageBox.Show(m_App, sConfirmString, m_App.AppName, MessageBoxButtons.YesNo) == DialogResult.No)
                                {
                                    bDoAction = false;
                                }
                            }
                            if (bDoAction)
                            {
                                // catRec is passed by ref, so the record used from here on is
                                // whatever the host session leaves in it. Messages come back in
                                // errorMessages for display below.
                                bRet = m_App.m_HostSession.AddToZENDATRA(ref catRec, bDisplayMessages, out sAuthControl, out errorMessages);
                                // A record from a local list keeps its changed status only once it
                                // is saved back to the local DB. Online records and records not
                                // saved locally are not written.
                                if(catRec.IsOnline() == false && catRec.IsSavedLocally() == true && m_App.m_LocalDbUI != null)
                                {
                                    // save the status of the hitlist record, changed locally by performing the add to database online action on it, to the database
                                    m_App.m_LocalDbUI.SaveRecord(catRec, bDisplayMessages);
                                }
                                // Failure marks AddToZENDATRA failed and success marks it
                                // complete; Validate is marked complete either way. List rows are
                                // updated only for records that are not online, located by the
                                // record's own HitListType and HitListIndex.
                                if (bRet == false)
                                {
                                    m_App.AppStatusBar.AddToZENDATRA = Utility.ActionsStatus.eFailed;
                                    m_App.AppStatusBar.Validate = Utility.ActionsStatus.eComplete;
                                    // save that the action failed in the list, if not online.
                                    if (catRec.IsOnline() == false)
                                    {
                                        m_App.m_ListManager.UpdateActionStatus(catRec.HitListType,
                                                                               Utility.FinalActions.AddToZENDATRA,
                                                                               catRec.HitListIndex,
                                                                               Utility.ActionsStatus.eFailed,
                                                                               true);


                                        m_App.m_ListManager.UpdateActionStatus(catRec.HitListType,
                                                                               Utility.FinalActions.Validate,
                                                                               catRec.HitListIndex,
                                                                               Utility.ActionsStatus.eComplete,
                                                                               true);
                                    }
                                }
                                else
                                {
                                    m_App.AppStatusBar.AddToZENDATRA = Utility.ActionsStatus.eComplete;
                                    m_App.AppStatusBar.Validate = Utility.ActionsStatus.eComplete;
                                    // save that the action succeeded in the list, if not online.
                                    if (catRec.IsOnline() == false)
                                    {
                                        m_App.m_ListManager.UpdateActionStatus(catRec.HitListType,
                                                                               Utility.FinalActions.AddToZENDATRA,
                                                                               catRec.HitListIndex,
                                                                               Utility.ActionsStatus.eComplete,
                                                                               true);


                                        m_App.m_ListManager.UpdateActionStatus(catRec.HitListType,
                                                                               Utility.FinalActions.Validate,
                                                                               catRec.HitListIndex,
                                                                               Utility.ActionsStatus.eComplete,
                                                                               true);

                                        // update the list control data, to update the authority control # after the Add To ZENDATRA online action was successful
                                        m_App.m_ListManager.UpdateCellText(catRec.HitListType,
                                                                           "ListHeadingVELTARIXControl",
                                                                           catRec.HitListIndex,
                                                                           catRec.GetControlNumber(),
                                                                           true);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // offline, so mark the status as such
                            ClearAllBatchReadyStatuses(catRec, false);
                            // Offline path: batch-ready statuses are cleared and the AddToZENDATRA
                            // status set blank. The record is then saved locally, and the status
                            // bar and list row show blank.
                            catRec.AddToZENDATRAStatus = Utility.ActionsStatus.eBlank;
                            m_App.m_LocalDbUI.SaveRecord(catRec, bDisplayMessages);

                            m_App.AppStatusBar.AddToZENDATRA = Utility.ActionsStatus.eBlank;
                            m_App.m_ListManager.UpdateActionStatus(catRec.HitListType,
                                                                   Utility.FinalActions.AddToZENDATRA,
                                                                   catRec.HitListIndex,
                                                                   Utility.ActionsStatus.eBlank,
                                                                   true);
                        }

                        // Errors are shown modelessly as an MDI child and then brought to the
                        // front. errorMessages is filled only by the online call, so the offline
                        // path shows nothing here.
                        if (bDisplayMessages == true && errorMessages != null && errorMessages.Count > 0)
                        {
                            ErrorMessageDlg errorMessageDlg = new ErrorMessageDlg(m_App, errorMessages);
                            errorMessageDlg.MdiParent = m_App;
                            errorMessageDlg.Show();
                            ActivateErrorsWindow();
                        }
                    }
                    else if (m_App.m_ListManager != null && m_App.m_LocalDbUI != null)
                    {
                        // ListMode stays set for the whole batch and is cleared after the list is
                        // refreshed below.
                        HostUI.ListMode = true;

                        bool bDoAction = true;
                        // Unlike the editor path, the confirmation prompt is shown only when
                        // logged on.
                        if (m_App.LoggedOn && m_App.m_Options.WarnIfInteractiveAction)
                        {
                            string sConfirmString = AppDesktop.m_MessageResourceMgr.GetString("ConfirmOnlineActionImmediate", AppDesktop.m_ci);
                            if (MessageBox.Show(m_App, sConfirmString, m_App.AppName, MessageBoxButtons.YesNo) == DialogResult.No)
                            {
                                bDoAction = false;
                            }
                        }
                        if (bDoAction)
                        {
                            int[] iaIndexes = null;
                            HitList hitList = null;
                            int savefileTemplateType = 0;
                            int savefileRecordIdx = 0;
                            bool bNoErrors = false;
                            bool bOnline = false;
                            string sSeperator = "";

                            // gets the list selected index
                            bEditor = m_App.m_ListManager.GetListSelectedIndexs(out iaIndexes, out hitList);
                            if (iaIndexes != null && iaIndexes.Length > 0 && hitList != null)
                            {
                                // For the onlineBibZENDATRASaveList list, any open windows showing
                                // onlineBibZENDATRASave records are closed before the batch runs.
                                if (hitList.Type == HitList.ListType.onlineBibZENDATRASaveList)
                                {
                                    // close the browse records
                                    m_App.m_RecordManager.CloseRecordWindows(DataLib.Db.Type.onlineBibZENDATRASave);
                                }

                                m_App.Refresh();

                                if (bEditor == true && iaIndexes != null && hitList != null)
                                {
                                    bNoErrors = true;
                                    bool bStatus = false;
                                    bOnline = hitList.IsOnlineList();
                                    int retVal = 0;

                                    // The separator depends on whether the list is online or
                                    // local. With bDisplayMessages false, sSeperator stays empty
                                    // and no error blocks are built.
                                    if (bDisplayMessages == true)
                                    {
                                        // get the separator used in the collection of the error messages encountered while running the action.
                                        if (bOnline == true)
                                        {
                                            sSeperator = AppDesktop.m_MessageResourceMgr.GetString("ValidationSeperatorOnline", AppDesktop.m_ci);
                                        }
                                        else
                                        {
                                            sSeperator = AppDesktop.m_MessageResourceMgr.GetString("ValidationSeperatorLocal", AppDesktop.m_ci);
                                        }
                                    }

                                    // Rows are handled in the order of iaIndexes. When a row fails
                                    // to load or is not allowed, RecordGetFailedPrompt decides
                                    // whether to go on; a false result stops the loop, and later
                                    // rows are left untouched.
                                    for (int iIdx = 0; iIdx < iaIndexes.GetLength(0) && bNoErrors != false; iIdx++)
                                    {
                                        retVal = 0;
                                        // bStatus marks a record fetched from the local DB, which
                                        // is unlocked once its row is done.
                                        bStatus = false; // used for indicating whether to 'unlock' the record after running final action
                                        // GetListItemInfo gives the save file template type and
                                        // record index used by the online fetch. The template type
                                        // also serves as the record number in error separators.
                                        m_App.m_ListManager.GetListItemInfo(iaIndexes[iIdx],
                                                                            out savefileTemplateType,
                                                                            out savefileRecordIdx);

                                        // get the record from the selected index
                                        if (bOnline == true)
                                        {
                                            // The online result is cast to int so that both
                                            // sources are compared with 1 in the same way below.
                                            retVal = (int)m_App.m_HostSession.GetItem(hitList,
                                                                                      iaIndexes[iIdx],
                                                                                      savefileTemplateType,
                                                                                      savefileRecordIdx,
                                                                                      false,
                                                                                      false,
                                                                                      out catRec);
                                        }
                                        else
                                        {
                                            retVal = m_App.m_LocalDbUI.GetItem(hitList,
                                                                               iaIndexes[iIdx],
                                                                               false,
                                                                               out catRec);
                                            // Any positive local result sets bStatus, but only a
                                            // result of exactly 1 goes on to be processed, and the
                                            // unlock below sits inside that branch.
                                            if (retVal > 0)
                                            {
                                                bStatus = true;
                                            }
                                        }

                                        // if get item was successful, then continue
                                        if (retVal == 1 && catRec != null)
                                        {

                                            // determines if the record is a valid record, checks for errors
                                            if (m_App.IsActionAllowed(Utility.FinalActions.AddToZENDATRA, catRec) == true)
                                            {
                                                if (m_App.LoggedOn == true)
                                                {
                                                    // Messages are not displayed per record here. They
                                                    // come back in errorMessages and are gathered into
                                                    // errorList for one dialog at the end.
                                                    bool bAddToZENDATRASuccess = m_App.m_HostSession.AddToZENDATRA(ref catRec,
                                                                                                         false,
                                                                                                         out sAuthControl,
                                                                                                         out errorMessages);
                                                    // The edit session ID is cleared after every online
                                                    // add, whether it succeeded or failed.
                                                    m_App.m_HostSession.ClearEditSessionID(false, catRec);

                                                    // On success, a row of an online list is removed
                                                    // with DeleteSelectedSaveFile. The row's statuses
                                                    // and control number cell are then updated by list
                                                    // type and selected index. On failure only the
                                                    // statuses change: AddToZENDATRA is marked failed
                                                    // and Validate complete.
                                                    if (bAddToZENDATRASuccess == true)
                                                    {
                                                        // remove the record from the list if the online action completed successfully and the list is an online list
                                                        if (bOnline == true)
                                                        {
                                                            // removes the record from the list
                                                            m_App.m_ListManager.DeleteSelectedSaveFile();
                                                        }

                                                        // update the result status column to indicate the succses of the online action.
                                                        m_App.m_ListManager.UpdateActionStatus((int)hitList.Type,
                                                                                               Utility.FinalActions.AddToZENDATRA,
                                                                                               iaIndexes[iIdx],
                                                                                               Utility.ActionsStatus.eComplete,
                                                                                               false);

                                                        // update the result status column to indicate the validate strike is up to date, after actions is run
                                                        m_App.m_ListManager.UpdateActionStatus((int)hitList.Type,
                                                                                               Utility.FinalActions.Validate,
                                                                                               iaIndexes[iIdx],
                                                                                               Utility.ActionsStatus.eComplete,
                                                                                               false);

                                                        // update the list control data, to update the authority control # after the Add To ZENDATRA online action was successful
                                                        m_App.m_ListManager.UpdateCellText((int)hitList.Type,
                                                                                           "ListHeadingVELTARIXControl",
                                                                                           iaIndexes[iIdx],
                                                                                           catRec.GetControlNumber(),
                                                                                           true);
                                                    }
                                                    else
                                                    {
                                                        // update the result status column to indicate that the online action failed
                                                        m_App.m_ListManager.UpdateActionStatus((int)hitList.Type,
                                                                                               Utility.FinalActions.AddToZENDATRA,
                                                                                               iaIndexes[iIdx],
                                                                                               Utility.ActionsStatus.eFailed,
                                                                                               false);

                                                        // update the result status column to indicate the validate strike is up to date, after actions is run
                                                        m_App.m_ListManager.UpdateActionStatus((int)hitList.Type,
                                                                                               Utility.FinalActions.Validate,
                                                                                               iaIndexes[iIdx],
                                                                                               Utility.ActionsStatus.eComplete,
                                                                                               false);
                                                    }

                                                    // Records from a local list are saved after the
                                                    // action so that their new statuses persist in the
                                                    // local DB.
                                                    if (bOnline == false)
                                                    {
                                                        m_App.m_LocalDbUI.SaveRecord(catRec, false);
                                                    }

                                                    // generate error messages (if any) and adds to the messages collection
                                                    if (bDisplayMessages == true && errorMessages != null && errorMessages.Count > 0)
                                                    {
                                                        // For save file records, SavefileNumber replaces the
                                                        // template type as the number in the separator. For
                                                        // example, SavefileNumber 12 gives a block headed by
                                                        // the separator formatted with 12.
                                                        if (catRec.IsSavefileRecord() == true)
                                                        {
                                                            savefileTemplateType = catRec.SavefileNumber;
                                                        }
                                                        AppendErrorList(sSeperator, savefileTemplateType, errorMessages, ref errorList);
                                                    }
                                                }
                                                else
                                                {
                                                    // offline, so mark the status as such
                                                    ClearAllBatchReadyStatuses(catRec, true);
                                                    // Offline: the record's statuses are reset and saved
                                                    // with SaveAllStatuses. Its list row is then located
                                                    // by the record's HitListType and HitListIndex
                                                    // rather than by the selected index.
                                                    catRec.AddToZENDATRAStatus = Utility.ActionsStatus.eBlank;
                                                    m_App.m_LocalDbUI.SaveAllStatuses(catRec, bDisplayMessages);

                                                    m_App.m_ListManager.UpdateActionStatus(catRec.HitListType,
                                                                                           Utility.FinalActions.AddToZENDATRA,
                                                                                           catRec.HitListIndex,
                                                                                           Utility.ActionsStatus.eBlank,
                                                                                           false);
                                                }
                                            }
                                            else
                                            {
                                                // The prompt's result becomes bNoErrors, which the
                                                // loop condition reads before moving to the next
                                                // row.
                                                bNoErrors = RecordGetFailedPrompt(savefileTemplateType, hitList);
                                            }

                                            // Records fetched from the local DB are unlocked after
                                            // handling, rather than removed.
                                            if (bStatus == true)
                                            {
                                                // do 'unlock' instead of 'remove'
                                                m_App.m_LocalDbUI.UnlockRecord(catRec);
                                            }
                                        }
                                        else
                                        {
                                            // A row that could not be fetched goes through the
                                            // same prompt, which decides whether the batch
                                            // continues.
                                            bNoErrors = RecordGetFailedPrompt(savefileTemplateType, hitList);
                                        }
                                    }
                                }
                            }
                        }

                        // updates the list after the operation using dirty flag
                        m_App.m_ListManager.RefreshActiveList();
                        // This runs after the batch even when the user declined or no row was
                        // selected, so ListMode is reset on those paths too.
                        HostUI.ListMode = false;

                        // All collected blocks are shown together in one modeless error dialog,
                        // which is then brought to the front.
                        if (bDisplayMessages == true && errorList != null && errorList.Count > 0)
                        {
                            ErrorMessageDlg errorListDlg = new ErrorMessageDlg(m_App, errorList);
                            errorListDlg.MdiParent = m_App;
                            errorListDlg.Show();
                            ActivateErrorsWindow();
                        }
                    }

                    // Both paths raise the same "AddToOnlineDatabase" event with the string
                    // parameter "HP". It is reached only when the record manager and host session
                    // exist.
                    if (m_App.m_Oml != null && m_App.m_Oml.Recording == 1)
                    {
                        m_App.m_RecordManager.MacroRecordingPaused = false;
                        MacroEventLib.MacroCookie actionCookie = new MacroEventLib.MacroCookie("AddToOnlineDatabase", null);
                        actionCookie.AddParameter("HP", MacroEventLib.MacroCookie.Type.String);
                        MacroEventLib.MacroEventArgs e = new MacroEventLib.MacroEventArgs(actionCookie);
                        m_App.m_MacroEvent(this, e);
                    }
                }
            }

            return bRet;
        }
	}
}
