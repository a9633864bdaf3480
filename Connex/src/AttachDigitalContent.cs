/*
 * Lets the user attach digital content to a record through a dialog. AttachFiles uses the active
 * record or, if there is none, the first selected item of a local bibliographic list. It checks
 * that the desktop reports at least one collection, then shows AttachDigitalContentDlg with the
 * record's current upload info. On OK it writes the new upload info back and clears the record's
 * replace and submit statuses in the list, and for the active record also on the status bar. A
 * record taken from the list is saved on OK and unlocked in every case.
 */
using System;
using System.Text;
using System.Windows.Forms;

using DataLib;

using Remoting;

using CatRecordLib;

using UtilityLib;

namespace Connex
{
    internal class AttachDigitalContent
    {
        private AppDesktop m_App;
        private RemotingMgr m_RemotingMgr;

        //____________________________________________________________
        public AttachDigitalContent(AppDesktop app, RemotingMgr remotingMgr)
        {
            m_App = app;
            m_RemotingMgr = remotingMgr;
        }

        //_____________________________________
        public void AttachFiles()
        {
            // Nothing happens unless both the record manager and the list manager exist.
            if( (m_App.m_RecordManager != null) && (m_App.m_ListManager != null) )
            {
                // This is true when the record came from a list selection rather than the active
                // window. It decides the saving, unlocking and status bar steps below.
                bool bSelected = false;
                CatRecord CurrentRecord = m_App.m_RecordManager.GetActiveRecord();
                Db.UploadContentInfo [] UploadInfo = null;
                if (CurrentRecord == null)
                {
                    int[] anSelected = null;
                    HitList HitList;

                    m_App.m_ListManager.GetListSelectedIndexs(out anSelected, out HitList);
                    if( (anSelected != null) && (HitList != null) && (HitList.DatabaseType == Db.Type.localBib))
                    {
                        // Only the first entry of anSelected is used, so when several rows are
                        // selected a single record is handled.
                        m_App.m_LocalDbUI.GetItem(HitList, anSelected[0], false, out CurrentRecord);
                        bSelected = true;
                    }
                }
                if (CurrentRecord != null)
                {         
                    UploadInfo = CurrentRecord.UploadInfo;

                    CONTENTdmCollections Collections = m_App.GetCONTENTdmCollections();
                    // A null result, a null collections array and an empty array all show the
                    // message instead of the dialog.
                    if( (Collections == null) || (Collections.collections == null) || (Collections.collections.Length == 0) )
                    {
                        string sMsg = AppDesktop.m_MessageResourceMgr.GetString("NoCONTENTdmCollections", AppDesktop.m_ci);
                        MessageBox.Show(m_App, sMsg, m_App.AppName);
                    }
                    else
                    {
                        AttachDigitalContentDlg Dlg = new AttachDigitalContentDlg(m_App, UploadInfo, Collections, CurrentRecord.GetVELTARIXNumber());
                        if (Dlg.ShowDialog(m_App) == DialogResult.OK)
                        {
                            UploadInfo = Dlg.UploadInfo;
                            CurrentRecord.RemoveUploadAttachments();
                            CurrentRecord.ReplaceStatus = Utility.ActionsStatus.eBlank;
                            CurrentRecord.SubmitStatus = Utility.ActionsStatus.eBlank;
                            // The same reset is made in the list entries at the record's
                            // HitListIndex, so the list agrees with the record's own statuses.
                            m_App.m_ListManager.UpdateActionStatus(CurrentRecord.HitListType, Utility.FinalActions.Replace,
                                                                   CurrentRecord.HitListIndex, Utility.ActionsStatus.eBlank, true);
                            m_App.m_ListManager.UpdateActionStatus(CurrentRecord.HitListType, Utility.FinalActions.Submit,
                                                                   CurrentRecord.HitListIndex, Utility.ActionsStatus.eBlank, true);
                            if (bSelected == false)
                            {
                                m_App.AppStatusBar.Replace = Utility.ActionsStatus.eBlank;
                                m_App.AppStatusBar.Submit = Utility.ActionsStatus.eBlank;
                            }
                            // If the dialog returns null, the record's UploadInfo is left as it
                            // was after RemoveUploadAttachments.
                            if (UploadInfo != null)
                            {
                                CurrentRecord.UploadInfo = UploadInfo;
                            }
                            if (bSelected == true)
                            {
                                m_App.m_LocalDbUI.SaveRecord(CurrentRecord, false);
                            }
                        }
                    }
                    // This runs for every record fetched from the list, whether the dialog was
                    // accepted, cancelled or never shown.
                    if (bSelected == true)
                    {
                        m_App.m_LocalDbUI.UnlockRecord(CurrentRecord);
                    }
                }
            }
        }
    }
}
