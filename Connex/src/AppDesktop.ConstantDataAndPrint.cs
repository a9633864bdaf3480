/*
 * Applies named or default constant data to catalog records and drives printing of records, lists,
 * accession lists and labels. For constant data, a record is loaded from the host or the local
 * database, handed to a type-specific apply routine, then saved and, when local, unlocked. The
 * constant-data record is passed by reference so one lookup can serve many list items, and it is
 * fetched online by an institution-qualified query or read from the local file. The printing
 * methods share form-level flags: m_bPrintFromToolbar and m_bInvokedFromKeyMap hide progress
 * dialogs, and m_bAppendRecordPrintToFile with its prompt flag choose between appending to and
 * replacing the print file. These flags are read and then cleared, and macro recording is paused
 * during list and file printing and resumed with a macro event when recording is on.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Runtime.Remoting;
using System.Text;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Management;
using System.Threading.Tasks;

using MacroEventLib;
using CatRecordLib;
using UtilityLib;
using DataLib;
using ListLib;
using LabelEditorLib;

namespace Connex
{
    /// <summary>
    /// Connex application desktop
    /// </summary>
    internal partial class AppDesktop : System.Windows.Forms.Form
    {

		#region Methods (60) 

		// Public Methods (16) 

        // Apply specified constant data to list
        internal bool ApplyByNameCDList(String sNameToApply, Utility.ApplyConstantDataFields eFieldsToApply, bool bOnline, bool bDisplayMessages)
        {
            // Starts null and is passed by ref to every apply call, so the first record's call can
            // load it and later records reuse the same constant-data record; if it is still null
            // after a record is processed, the loop ends.
            CatRecord activeCDRecord = null;
            // Overwritten by each record's apply call, so the value returned reflects the most
            // recent apply attempt, not all selected records.
            bool bApplied = false;

            // Only these six list types qualify; for any other active list nothing is fetched and
            // false is returned.
            HitList.ListType activeListType = m_ListManager.GetActiveListType();
            if (activeListType == HitList.ListType.onlineBibOlucBrief
                || activeListType == HitList.ListType.onlineAuthBrief
                || activeListType == HitList.ListType.localBib
                || activeListType == HitList.ListType.localAuth
                || activeListType == HitList.ListType.onlineBibOlucGroup
                || activeListType == HitList.ListType.onlineBibCatSave)
            {
                int[] iaSelectedIndexs = null;
                HitList activeList = null;
                // bRet doubles as the loop's continue flag, so a failed selection lookup prevents
                // any record from being processed.
                bool bRet = m_ListManager.GetListSelectedIndexs(out iaSelectedIndexs, out activeList);
                if (iaSelectedIndexs != null && activeList != null)
                {
                    // Get bool indicating whether current list is online or not
                    bool bActiveListIsOnline = activeList.IsOnlineList();
                    // A positive status from either GetItem call means the record was retrieved;
                    // zero or negative sends the item to the failure prompt.
                    int nStatus = 0;

                    // do not display messages during query processing
                    bool bTmpDisplayMessages = bDisplayMessages;
                    // Messages are turned off for the fetch and save calls and for the record
                    // manager; only the record manager's setting is restored from
                    // bTmpDisplayMessages after the loop.
                    bDisplayMessages = false;
                    m_RecordManager.DisplayMessages = bDisplayMessages;

                    // loop over selected records
                    int nHitListHandle = 0;
                    int nItemIndex = 0;
                    CatRecord tmpRecord = null;
                    // The loop stops early once bRet turns false, either because no constant-data
                    // record was obtained or because the failure prompt returned false.
                    for (int i = 0; i < iaSelectedIndexs.GetLength(0) && bRet != false; i++)
                    {
                        // Get the specified record
                        if (bActiveListIsOnline)
                        {
                            // Online items need their host list handle and item index resolved
                            // from the list position before the host fetch.
                            m_ListManager.GetListItemInfo(iaSelectedIndexs[i], out nHitListHandle, out nItemIndex);
                            // The host status is cast to int so both branches feed the same
                            // positive-means-success test below.
                            nStatus = (int)m_HostSession.GetItem(activeList, iaSelectedIndexs[i],
                                                    nHitListHandle, nItemIndex, false, bDisplayMessages, out tmpRecord);
                        }
                        else
                        {
                            // Local fetch; records read this way are unlocked below whether or not
                            // anything was applied.
                            nStatus = m_LocalDbUI.GetItem(activeList, iaSelectedIndexs[i], false, out tmpRecord);
                        }
                        // Apply the specified constant data
                        if (nStatus > 0 && tmpRecord != null)
                        {
                            // Authority and bibliographic records each go to their own apply
                            // routine; a record that is neither leaves bApplied at the previous
                            // record's value.
                            if( tmpRecord.IsAuthRecord())
                            {
                                // The two trailing true arguments are passed the same way for both
                                // record types.
                                bApplied = ApplyAuthCDByName(tmpRecord, sNameToApply, eFieldsToApply, bOnline, ref activeCDRecord, true, true);
                            }
                            else if( tmpRecord.IsBibRecord() )
                            {
                                bApplied = ApplyBibCDByName(tmpRecord, sNameToApply, eFieldsToApply, bOnline, ref activeCDRecord, true, true);
                            }
                            // save the record
                            if (bActiveListIsOnline)
                            {
                                // Only records that were changed are saved, and online saves use
                                // the suppressed message flag.
                                if( bApplied )
                                    m_HostSession.SaveOnline(tmpRecord, bDisplayMessages, false);
                            }
                            else
                            {
                                if( bApplied )
                                    m_LocalDbUI.SaveRecord(tmpRecord, false);
                                // Unlocking runs for every successfully fetched local record,
                                // saved or not, so no lock is left behind.
                                m_LocalDbUI.UnlockRecord(tmpRecord);
                            }
                            // check for user's abort operation
                            if( activeCDRecord == null )
                            {
                                // Ends the loop at its next condition check, leaving the remaining
                                // selected records untouched.
                                bRet = false;
                            }
                        }
                        else
                            bRet = m_FinalActions.RecordGetFailedPrompt(iaSelectedIndexs[i], activeList);
                    }
                    // Resume display messages
                    m_RecordManager.DisplayMessages = bTmpDisplayMessages;
                }
            }
            // False when the list type does not qualify, when nothing is selected, or when the
            // last apply attempt failed.
            return bApplied;
        }
        /// <summary>
        /// Finds the default authority constant-data name and field rule, from user info when
        /// online or from the local file otherwise, obtains that record and applies it to rec.
        /// Online, a non-null cdRecord passed in is reused; locally it is always reloaded. Returns
        /// false when a required object is null or the apply fails, and true when no default is
        /// defined or no record could be obtained.
        /// </summary>
        private bool ApplyDefaultAuthCD(CatRecord rec, bool bOnline, ref CatRecord cdRecord, bool bDisplayMessages,
            bool bFromList)
        {
            bool bRet = true;
            // Any missing dependency aborts before any window is closed or metric is posted.
            if (rec == null || m_UserInfo == null || m_HostSession == null || m_RecordManager == null || m_LocalDbUI == null)
            {
                return false;
            }

            string sDefaultAuthCD = null;
            // All is only a starting value; both branches replace it.
            Utility.ApplyConstantDataFields eFields = Utility.ApplyConstantDataFields.All;
            if (bOnline)
            {
                sDefaultAuthCD = m_UserInfo.DefaultAuthConstantDataName;
                // Online, the field rule comes from the user's settings rather than the local
                // file.
                eFields = m_UserInfo.ApplyAuthConstantDataRule;

                // Log metric gathering (clinet/server)
                Task.Run(() => clientMetric.PostClientMetricAsync("ConstantData Online ApplyDefaultAuth", 0, m_UserInfo));

            }
            else
            {
                // Get default CD specification from local file
                int nAuths = 0;
                // The local file supplies the default name and an integer field rule.
                m_LocalDbUI.GetDefaultCDInfo(LocalFileBase.Type.AuthCD, out sDefaultAuthCD, out nAuths, bDisplayMessages);
                // The stored integer is cast straight to the enum with no range check here.
                eFields = (Utility.ApplyConstantDataFields)nAuths;

                // Close the CD window if its opened
                if (m_RecordManager != null)
                {
                    // Messages are forced on just for closing an open window showing this constant
                    // data, then the caller's setting is put back.
                    bool bTmpDisplayMessages = m_RecordManager.DisplayMessages;
                    m_RecordManager.DisplayMessages = true;
                    m_RecordManager.CloseCDRecordWindowByName(Db.Type.localAuthCD, sDefaultAuthCD);
                    m_RecordManager.DisplayMessages = bTmpDisplayMessages;
                }

                // Log metric gathering (clinet/server)
                Task.Run(() => clientMetric.PostClientMetricAsync("ConstantData Local ApplyDefaultAuth", 0, m_UserInfo));

            }

            // Apply the default auth cd
            if (sDefaultAuthCD != null && sDefaultAuthCD != "")
            {
                // Online, the host is queried only when the caller passed no record, so a list
                // loop looks the record up once.
                if (bOnline)
                {
                    // reuse the passed CD record
                    if (cdRecord == null)
                    {
                        cdRecord = GetOnlineAuthCDRecord(sDefaultAuthCD, bDisplayMessages);
                    }
                }
                else
                {
                    //EF-123 disable user message during query so only error message is displayed
                    bool bTmpDisplayMeaagesUser = bDisplayMessages;
                    // When called from a list, the local lookup shows its messages even though the
                    // caller suppressed them.
                    if (bFromList == true)
                    {
                        bTmpDisplayMeaagesUser = true;
                    }// EF-123 end

                    // The return value is not checked; success is judged only by whether cdRecord
                    // comes back non-null.
                    m_LocalDbUI.GetCDRecord(LocalFileBase.Type.AuthCD, sDefaultAuthCD, out cdRecord, bTmpDisplayMeaagesUser);
                }
                // A null cdRecord leaves bRet true, so a failed lookup does not stop a list loop
                // through this return value.
                if (cdRecord != null)
                {
                    // The record manager's message setting is switched to the caller's for the
                    // apply call and restored afterward.
                    bool bTmpDisplayMessages = m_RecordManager.DisplayMessages;
                    m_RecordManager.DisplayMessages = bDisplayMessages;
                    // rec must be an AuthRecord and cdRecord an AuthCDRecord, or the casts throw;
                    // bRet takes the apply result.
                    if ((bRet = m_RecordManager.ApplyAuthCD((AuthRecord)rec, (AuthCDRecord)cdRecord, eFields)) == true)
                    {
                        // ensure new CD is visible
                        rec.ResetEditorFields(true);
                    }
                    // Restores the setting saved above so later callers see their own value.
                    m_RecordManager.DisplayMessages = bTmpDisplayMessages;
                }
                else if (bDisplayMessages)
                {
                }
            }
            else if (bDisplayMessages || bFromList)
            {
                // No default is configured: the message shows when messages are on or when called
                // from a list, and bRet stays true.
                String sTmp = m_MessageResourceMgr.GetString("ApplyCDErrorNoDefaultCDDefined", m_ci);
                MessageBox.Show(this, sTmp, AppName);
            }
            return bRet;
        }

        /// <summary>
        /// Bibliographic counterpart of ApplyDefaultAuthCD with the same sources and reuse rules.
        /// Two differences: a failed local lookup sets bRet false, although a non-null cdRecord's
        /// apply result then replaces it, and metrics are posted only when a default name exists.
        /// </summary>
        private bool ApplyDefaultBibCD(CatRecord rec, bool bOnline, ref CatRecord cdRecord, bool bDisplayMessages,
            bool bFromList)
        {
            bool bRet = true;
            // Same dependency check as the authority version; any null returns false at once.
            if (rec == null || m_UserInfo == null || m_HostSession == null || m_RecordManager == null || m_LocalDbUI == null)
            {
                return false;
            }

            string sDefaultBibCD = null;
            // Starting value only; both branches overwrite it.
            Utility.ApplyConstantDataFields eFields = Utility.ApplyConstantDataFields.All;
            if (bOnline)
            {
                sDefaultBibCD = m_UserInfo.DefaultBibConstantDataName;
                // Online, the default name and field rule come from the user's settings.
                eFields = m_UserInfo.ApplyBibConstantDataRule;
            }
            else
            {
                // Get default CD specification from local file
                int nBibs = 0;
                // Offline, the local file supplies the bibliographic default name and an integer
                // rule.
                m_LocalDbUI.GetDefaultCDInfo(LocalFileBase.Type.BibCD, out sDefaultBibCD, out nBibs, bDisplayMessages);
                // Cast directly to the enum without validation.
                eFields = (Utility.ApplyConstantDataFields)nBibs;

                // Close the CD window if its opened
                if (m_RecordManager != null)
                {
                    // Messages are forced on while an open window for this constant data is
                    // closed, then restored.
                    bool bTmpDisplayMessages = m_RecordManager.DisplayMessages;
                    m_RecordManager.DisplayMessages = true;
                    m_RecordManager.CloseCDRecordWindowByName(Db.Type.localBibCD, sDefaultBibCD);
                    m_RecordManager.DisplayMessages = bTmpDisplayMessages;
                }
            }

            // Apply the default bib cd
            if (sDefaultBibCD != null && sDefaultBibCD != "")
            {
                // Online, a record passed in by the caller is reused and only a null one triggers
                // a host query.
                if (bOnline)
                {
                    // reuse the passed CD record
                    if (cdRecord == null)
                    {
                        // Returns null unless the host query finds exactly one match.
                        cdRecord = GetOnlineBibCDRecord(sDefaultBibCD, bDisplayMessages);
                    }

                    // Log metric gathering (clinet/server)
                    Task.Run(() => clientMetric.PostClientMetricAsync("ConstantData Online ApplyDefaultBib", 0, m_UserInfo));

                }
                else
                {
                    //EF-123 disable user message during query so only error message is displayed
                    bool bTmpDisplayMeaagesUser = bDisplayMessages;
                    // From a list, local lookup messages are always shown.
                    if (bFromList == true)
                    {
                        bTmpDisplayMeaagesUser = true;
                    }// EF-123 end

                    // A false return sets bRet false; if cdRecord is still non-null, the apply
                    // result below replaces that value.
                    if (!m_LocalDbUI.GetCDRecord(LocalFileBase.Type.BibCD, sDefaultBibCD, out cdRecord, bTmpDisplayMeaagesUser))
                    {
                        bRet = false;
                    }

                    // Log metric gathering (clinet/server)
                    Task.Run(() => clientMetric.PostClientMetricAsync("ConstantData Local ApplyDefaultBib", 0, m_UserInfo));

                }
                // No record means no apply and no reset of editor fields.
                if (cdRecord != null)
                {
                    // The record manager's message setting is swapped for the caller's during the
                    // apply and restored after.
                    bool bTmpDisplayMessages = m_RecordManager.DisplayMessages;
                    m_RecordManager.DisplayMessages = bDisplayMessages;
                    // rec must be a BibRecord and cdRecord a BibCDRecord, or the casts throw.
                    if ((bRet = m_RecordManager.ApplyBibCD((BibRecord)rec, (BibCDRecord)cdRecord, eFields)) == true)
                    {
                        // ensure new CD is visible
                        rec.ResetEditorFields(true);
                    }
                    // Restores the saved setting.
                    m_RecordManager.DisplayMessages = bTmpDisplayMessages;
                }
                else if (bDisplayMessages)
                {
                    // error message was displayed by get operation
                }
            }
            else if (bDisplayMessages || bFromList)
            {
                // Shown only when messages are on or when called from a list; bRet remains true.
                String sTmp = m_MessageResourceMgr.GetString("ApplyCDErrorNoDefaultCDDefined", m_ci);
                MessageBox.Show(this, sTmp, AppName);
            }
            return bRet;
        }


        /// <summary>
        /// Looks up a bibliographic constant-data record on the host with two terms: the cd index
        /// gets the institution code and name joined by a colon, and the ms index gets the
        /// institution code alone. For example, code XYZ and name Serials give the terms
        /// XYZ:Serials and XYZ. The record is returned only on exactly one hit; no hit returns null
        /// quietly, and several hits show a message and return null.
        /// </summary>
        internal CatRecord GetOnlineBibCDRecord(string sCDName, bool bDisplayMessages)
        {
            CatRecord cd = null;
            HostQuery query = null;

            // A null or empty name returns null before any query or record is created.
            if (sCDName == "" || sCDName == null)
                return null;
			// Create a query
			
			string[,] s_aQueryTerms = new String[2,3];
			
			// Search assigns cd through its out parameter, so this preset object is replaced by
			// whatever the search returns.
			cd = new BibCDOnlineRecord(this);
			// specify values for all and bib attributes of the online record TrueName
            System.Text.StringBuilder sb = new System.Text.StringBuilder(m_UserInfo.InstCode);
            sb.Append(":");
            sb.Append(sCDName);
            // Each row of the term array holds an index name, a search term and an operator.
            s_aQueryTerms[0,0] = ConnexionUISchema.CORC3CONSTANTDATAIndex.cd.ToString();
            s_aQueryTerms[0,1] = sb.ToString();
            s_aQueryTerms[0,2] = "AND";

            // The second term restricts the search to the user's institution.
            s_aQueryTerms[1,0] = ConnexionUISchema.CORC3CONSTANTDATAIndex.ms.ToString();
            s_aQueryTerms[1,1] = m_UserInfo.InstCode;
            s_aQueryTerms[1,2] = "AND";

			query = new HostQuery();
            // The terms are read as constant-data index terms.
            query.Initialize(s_aQueryTerms, HostQuery.IndexType.eConstData, true);
            if (query != null)
			{
                // lCnt is the hit count in the bibliographic constant-data database.
                long lCnt = m_HostSession.Search(ConnexionUISchema.databaseId.corc3constantData, query, false, bDisplayMessages, false, false, out cd); 
				// Any count other than one discards the record, so an ambiguous name never gets
				// applied.
				if (lCnt != 1)
				{
					cd = null;
					// Zero hits return null with no message from this method.
					if (lCnt > 1)
					{
						// Several matches are reported through a localized message.
						String sTmp = m_MessageResourceMgr.GetString("OnlineCDApplyMultipleHits", m_ci);
                        MessageBox.Show(this, sTmp, AppName);
					}
				}
			}
			// Non-null only after exactly one hit.
			return cd;
        }

        /// <summary>
        /// Authority counterpart of GetOnlineBibCDRecord: the cd index gets institution code, colon
        /// and name, the in index gets the institution code, and the authority constant-data
        /// database is searched. As with bibliographic lookups, only exactly one hit returns a
        /// record, and several hits show a message.
        /// </summary>
        internal CatRecord GetOnlineAuthCDRecord(string sCDName, bool bDisplayMessages)
        {
            CatRecord cd = null;
            HostQuery query = null;

            // Null or empty names return null with no query.
            if (sCDName == "" || sCDName == null)
                return null;
			// Create a query
			
			string[,] s_aQueryTerms = new String[2,3];
			
			// Replaced through Search's out parameter below.
			cd = new AuthCDOnlineRecord(this);
			// specify values for auth and lcsh attributes of the online record TrueName
            System.Text.StringBuilder sb = new System.Text.StringBuilder(m_UserInfo.InstCode);
            // Builds the institution-qualified name, such as XYZ:Serials for code XYZ and name
            // Serials.
            sb.Append(":");
            sb.Append(sCDName);
            s_aQueryTerms[0,0] = ConnexionUISchema.CORCAUTHCONSTANTDATAIndex.cd.ToString();
            s_aQueryTerms[0,1] = sb.ToString();
            s_aQueryTerms[0,2] = "AND";

            // @in is the verbatim form needed because in is a C# keyword.
            s_aQueryTerms[1,0] = ConnexionUISchema.CORCAUTHCONSTANTDATAIndex.@in.ToString();
            s_aQueryTerms[1,1] = m_UserInfo.InstCode;
            s_aQueryTerms[1,2] = "AND";

			query = new HostQuery();
            // The terms are read with the authority constant-data index type.
            query.Initialize(s_aQueryTerms, HostQuery.IndexType.eAuthConstData, true);
            if (query != null)
			{
                // lCnt is the number of authority constant-data hits.
                long lCnt = m_HostSession.Search(ConnexionUISchema.databaseId.corcauthconstantData, query, false, bDisplayMessages, false, false, out cd); 
				// Anything but a single hit yields null.
				if (lCnt != 1)
				{
					cd = null;
					if (lCnt > 1)
					{
						// Multiple hits use the same message as the bibliographic lookup.
						String sTmp = m_MessageResourceMgr.GetString("OnlineCDApplyMultipleHits", m_ci);
                        MessageBox.Show(this, sTmp, AppName);
					}
				}
			}
			// Non-null only after exactly one hit.
			return cd;
        }

        /// <summary>
        /// Reads a bibliographic constant-data record by name from the local file; the lookup
        /// always asks for messages, whatever bDisplayMessages holds.
        /// </summary>
        internal CatRecord GetLocalBibCDRecord(string sCDName, bool bDisplayMessages)
        {
            if( sCDName == "" || sCDName == null )
                return null;

            CatRecord cd = null;
            // The return value is not checked; the caller sees only what was written to cd.
            m_LocalDbUI.GetCDRecord(LocalFileBase.Type.BibCD, sCDName, out cd, true);
            return cd;
        }

        /// <summary>
        /// Authority version of the local lookup; messages are always requested, whatever
        /// bDisplayMessages holds.
        /// </summary>
        internal CatRecord GetLocalAuthCDRecord(string sCDName, bool bDisplayMessages)
        {
            if (sCDName == "" || sCDName == null)
                return null;

            CatRecord cd = null;
            // The return value is not checked; the caller sees only what was written to cd.
            m_LocalDbUI.GetCDRecord(LocalFileBase.Type.AuthCD, sCDName, out cd, true);
            return cd;
        }

        /// <summary>
        /// Respond to a request from a keymap to print a single record
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnFilePrint(object sender, EventArgs e)
        {
            // Any exception from PrintFile is shown in a message box instead of being passed on.
            try
            {
                // A wait cursor is shown while printing runs.
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                // display messages for storage location
                PrintFile(true);
                // Reached only when PrintFile returns normally.
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                // Reports the exception in the application's message box.
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        /// <summary>
        /// Colors the main menu strip to mark which access URL is in use. Method Dev uses the dev
        /// access URL, DevChoose uses the access URL, and any other method leaves the URL empty.
        /// The first row of m_saDevURLs whose column 1 equals that URL and whose column 2 holds a
        /// color name sets the color; otherwise the standard Control color stays.
        /// </summary>
        private void SetBackColor()
        {
            if (m_Options != null)
            {
                // Stays empty for access methods other than the two below.
                string sThisAccessUrl = "";
                if (m_Options.AccessPageAccessMethod == "Dev")
                {
                    sThisAccessUrl = m_Options.AccessPageDevAccessURL;
                }
                else if (m_Options.AccessPageAccessMethod == "DevChoose")
                {
                    sThisAccessUrl = m_Options.AccessPageAccessURL;
                }


                // Reset first so a previous color does not remain when no row matches.
                ConnexionMainMenuStrip.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);
                bool bFound = false;
                // m_saDevURLs is two-dimensional; rows are scanned until a color is found.
                for (int i = 0; m_saDevURLs != null && i < m_saDevURLs.GetLength(0) && !bFound; i++)
                {
                    // A matching row with an empty color column does not end the scan, so a later
                    // matching row can still supply the color.
                    if (m_saDevURLs[i, 1] == sThisAccessUrl)
                    {
                        if (m_saDevURLs[i, 2] != null && m_saDevURLs[i, 2] != "")
                        {
                            // The color is looked up by name from column 2.
                            ConnexionMainMenuStrip.BackColor = System.Drawing.Color.FromName(m_saDevURLs[i, 2]);
                            bFound = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// "Respond" to a Print List request from a menuHandle .
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void FilePrintListMenu_Click(object sender, EventArgs e)
        {
            // Exceptions from list printing are caught and displayed rather than passed on.
            try
            {
                // Called with messages on, so the progress dialog depends only on the keymap and
                // toolbar flags.
                PrintList(true);
            }
            catch (Exception ex)
            {
                // Reports the exception in the application's message box.
                UtilityLib.Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        /// <summary>
        /// "Respond" to a Print List request from a Keyboard Map request .
        /// </summary>
        /// <param name="bDisplayMessages"></param>
        internal void PrintList(bool bDisplayMessages)
        {
            // Without a list manager nothing happens, not even the macro pause.
            if (m_ListManager == null) return;
            //EF-100(option itm 261 & 270 pause macro recording during print list and label print
            // Pause macro record so print list settings are not recorded
            if (m_RecordManager != null && m_Oml != null && m_Oml.Recording == (int)Macro.MacroOn)
            {
                // Pausing keeps settings chosen during printing out of the recorded macro; it is
                // lifted below after printing.
                m_RecordManager.MacroRecordingPaused = true;
            }// EF-100 end

            // Printing needs both the resource manager and the culture to find the template
            // folder.
            if (m_SystemResourceMgr != null && m_ci != null)
            {
                String sPrintingTemplatesPath = null;

                // The template folder name comes from the system resources.
                sPrintingTemplatesPath = m_SystemResourceMgr.GetString("sysPrintingTemplates", m_ci); //EF-161

                // Path.Combine joins the folder to the executable directory; a rooted resource
                // value would be used on its own.
                string sListPath = System.IO.Path.Combine(m_sAppExePath, sPrintingTemplatesPath);

                bool bDisplayProgressDlg = true;
                // The progress dialog is hidden for keymap, toolbar and silent calls.
                if (m_bInvokedFromKeyMap || m_bPrintFromToolbar || bDisplayMessages == false)
                {
                    // do not display progress when invoked from script or summary or the print toolbar button
                    bDisplayProgressDlg = false;
                }
                // The toolbar flag is one-shot: it is cleared once read so the next print is not
                // treated as a toolbar print.
                m_bPrintFromToolbar = false;

                // The list font size option is cast to int, and the default printer option is
                // passed through.
                m_ListManager.PrintActiveList(sListPath, (int)m_Options.ListPrintFontSize, m_Options.PrintingPageDefaultPrinter, bDisplayProgressDlg);

                // Log metric gathering (clinet/server)
                Task.Run(() => clientMetric.PostClientMetricAsync("PrintList", 0, m_UserInfo));

                // Generate macro event only if macro recording, print list usually called in parallel by macro execution processor 
                if (m_Oml != null && m_Oml.Recording == (int)Macro.MacroOn)
                {
                    // Recording resumes only when it is on, which also matches the condition that
                    // paused it.
                    m_RecordManager.MacroRecordingPaused = false;   // Resume Macro recording
                    // A PrintList macro event with no arguments is raised; m_MacroEvent needs a
                    // handler here or the call throws.
                    MacroCookie cookie = new MacroCookie("PrintList", null);
                    MacroEventArgs mCmdArg = new MacroEventArgs(cookie);
                    // Raises the macro event with the cookie just built.
                    m_MacroEvent(this, mCmdArg);
                }
            }

        }

        /// <summary>
        /// "Respond" to a Print File request from a Keyboard Map 
        /// </summary>
        /// <param name="bDisplayMessages"></param>
        internal void PrintFile(bool bDisplayMessages)
        {
            // Process each checked record
            bool bRet = false;
            // Tries three targets in turn: checked records in a local list, then the active
            // record, then an active browser or batch report window; bRet records whether an
            // earlier step printed.
            int[] iaCheckedIndexs = null;
            HitList checkedList = null;
            CatRecord tmpRecord = null;
            bool bCancelled = false;
            // Checked before the prompt so the append question is asked only when the print file
            // already exists.
            bool bFileExists = System.IO.File.Exists(m_Options.PrintPageFileName);
            // ask whether to append to or replace an existing print file
            if (m_bAppendRecordPrintToFilePrompt && bFileExists && m_Options.PrintPageOutputToTextFile && bDisplayMessages)
            {
                // The prompt appears only when the prompt flag is set, output goes to a text file
                // and messages are on.
                DlgAppendPrompt dlgAppend = new DlgAppendPrompt(m_Options.PrintPageFileName);
                DialogResult result = dlgAppend.ShowDialog(this);
                // No means replace, Yes means append, and any other result cancels record
                // printing.
                if (result == DialogResult.No)
                {
                    // The first record will replace the existing print file.
                    m_bAppendRecordPrintToFile = false;
                }
                else if (result == DialogResult.Yes)
                {
                    // The first record will be appended to the existing print file.
                    m_bAppendRecordPrintToFile = true;
                }
                else
                {
                    // Cancelling skips checked and active records, but the browser or report
                    // fallback below can still print.
                    bCancelled = true;
                }
            }
            else
            {
                // With no prompt, output is appended.
                m_bAppendRecordPrintToFile = true;
            }
            // The prompt flag is cleared after the first call, so later calls append without
            // asking until something sets it again.
            m_bAppendRecordPrintToFilePrompt = false;

            // Checked records are printed only when both managers exist and the user did not
            // cancel.
            if (m_ListManager != null && m_LocalDbUI != null && !bCancelled)
            {
                // Only a local list's checked items are considered here.
                if (m_ListManager.GetLocalListSelectedIndexs(out iaCheckedIndexs, out checkedList)
                    && iaCheckedIndexs != null
                    && checkedList != null)
                {
                    // do not display messages during query processing
                    bDisplayMessages = false;
                    // Holds each fetch result; positive means the record was retrieved.
                    int nStatus = 0;
                    // Each checked index is fetched, printed and unlocked in turn.
                    for (int i = 0; i < iaCheckedIndexs.GetLength(0); i++)
                    {
                        //EF-122 Print preview printed record twice due to prior call to printrecordtofile hiding record as connex
                        //closed before printing enabled, depend on option setting to set PrintPageOutputToTextFile to true or false
                        //default is false.
                        if (m_Options.PrintPageOutputToTextFile == true)
                        {
                            // With text-file output the hiding fetch is used; otherwise the normal
                            // fetch below.
                            nStatus = m_LocalDbUI.GetItemHideRecord(checkedList, iaCheckedIndexs[i], out tmpRecord);
                        }
                        else
                        {
                            // Normal local fetch used when output does not go to a text file.
                            nStatus = m_LocalDbUI.GetItem(checkedList, iaCheckedIndexs[i], false, out tmpRecord);
                        } //EF-122 end

                        // Items that fail to load are skipped silently.
                        if (nStatus > 0 && tmpRecord != null)
                        {
                            // Set once any record loads, which skips the active-record and browser
                            // fallbacks.
                            bRet = true;
                            // records after the first are always appended
                            bool bAppend = m_bAppendRecordPrintToFile;
                            // Only the first record uses the user's choice; with three checked
                            // records and No chosen, the first replaces the file and the next two
                            // are appended.
                            if (i > 0)
                            {
                                // Later records are forced to append so they do not overwrite the
                                // first.
                                bAppend = true;
                            }
                            // Printed with messages suppressed, since bDisplayMessages was set
                            // false before the loop.
                            PrintRecord(tmpRecord, bDisplayMessages, m_Options.PrintPageOutputToTextFile, 
                                m_Options.PrintPageFileName, m_Options.PrintPageFormFeed, bAppend);
                            // Each printed record is unlocked right after printing.
                            m_LocalDbUI.UnlockRecord(tmpRecord);
                        }
                    }
                }
            }
            // Falls back to the active record when no checked record was printed.
            if (m_RecordManager != null && bRet == false)
            {
                //EF-100(option itm 261 & 270 pause macro recording during print list and label print
                // Pause macro record so print list settings are not recorded
                if (m_RecordManager != null && m_Oml != null && m_Oml.Recording == (int)Macro.MacroOn)
                {
                    // The pause is lifted in PrintRecord when recording is on.
                    m_RecordManager.MacroRecordingPaused = true;
                }// EF-100 end

                // The record manager's active record is the fallback target.
                tmpRecord = m_RecordManager.GetActiveRecord();
                if (tmpRecord != null && !bCancelled)
                {
                    // Uses the stored append choice, not the forced append applied to later list
                    // items.
                    PrintRecord(tmpRecord, bDisplayMessages, m_Options.PrintPageOutputToTextFile, m_Options.PrintPageFileName, m_Options.PrintPageFormFeed, m_bAppendRecordPrintToFile);
                    // Set so the browser fallback below is skipped.
                    bRet = true;
                }
            }
            // print ctive browser content or batch report
            if (bRet == false)
            {
                // Last fallback: the active MDI child window.
                Form f = ActiveMdiChild;
                if (f != null)
                {
                    // The exact type is compared, so only these two window types qualify; the cast
                    // below needs a BatchReportView to be usable as a BrowserView.
                    if (f.GetType() == typeof(BatchReportView)
                        || f.GetType() == typeof(BrowserView))
                    {
                        ((BrowserView)f).PrintReport();
                        // Marks the report window as printed.
                        bRet = true;
                    }
                }
            }
        }

        /// <summary>
        /// "Respond" to a Print Accessions List request from a menuHandle .
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void FilePrintAccessionsListMenu_Click(object sender, EventArgs e)
        {
            // Without final actions nothing is printed.
            if (m_FinalActions != null)
            {
                String sAccessionsListPath = null;
                // Template name from system resources; it is joined to the executable folder with
                // a backslash.
                sAccessionsListPath = m_SystemResourceMgr.GetString("sysAccessionsListTemplate", m_ci);

                // Builds the full template path by joining the executable folder and the template
                // name.
                string sListPath = m_sAppExePath + "\\" + sAccessionsListPath;

                // Only the toolbar flag hides the progress dialog here; the keymap flag is not
                // checked.
                bool bDisplayProgressDlg = true;
                if (m_bPrintFromToolbar)
                {
                    // do not display progress when printed from toolbar
                    bDisplayProgressDlg = false;
                }
                // Cleared before printing; it is cleared again afterward as well.
                m_bPrintFromToolbar = false;

                // The tag to show on the list comes from options.
                string sTagOnList = m_Options.AccessionsTagOnList;

                // Output-to-file, file name, label form and format, auto stamps and record font
                // all come from options.
                m_FinalActions.PrintAccessionsList(sListPath, true, m_Options.AccessionPrintOutputToTextFile,
                        m_Options.AccessionPrintToFileName, m_Options.LabelPrintForm, 
                        m_Options.LabelPrintFormat, m_Options.AutoStamps,
                        m_Options.RecFontName, (int)m_Options.RecFontSize, bDisplayProgressDlg, sTagOnList);

                // Log metric gathering (clinet/server)
                Task.Run(() => clientMetric.PostClientMetricAsync("PrintAccessionsList", 0, m_UserInfo));

                // Clears the toolbar flag once more after printing.
                m_bPrintFromToolbar = false;
            }
        }

        /// <summary>
        /// Print an "individual" record in List, Browser, or File
        /// </summary>
        /// <param name="bDisplayMessages"></param>
        /// <param name="bPrintToFile"></param>
        /// <param name="sFileName"></param>
        /// <param name="bAutoFormFeed"></param>
        /// <param name="bAppend"></param>
        private void PrintRecord(CatRecord rec, bool bDisplayMessages, bool bPrintToFile, string sFileName, bool bAutoFormFeed, bool bAppend)
        {
            // Builds a pipe-separated status line from the status bar and prints rec either to a
            // text file or through the printing templates. When the record manager has no active
            // record, rec's statuses are put on the status bar inside a BeginUpdate/EndUpdate pair
            // for reading and removed afterward; otherwise the bar's current texts are used. The
            // macro event is raised after either kind of output when recording is on.
            if (rec != null)
            {
                // Use a "real" record status line (one that has a non-local MyStatus attribute , see EF-75
                // "Nonreal" status lines can be used as well, under some circumstances.
                bool bRecManagerActiveRecord = false;
                // True when any active record exists, not only when rec is that record.
                if (m_RecordManager != null && m_RecordManager.GetActiveRecord(this) != null)
                {
                    bRecManagerActiveRecord = true;
                }
                //SF-338 - Sometimes the statusbar gets messed up when Printing, expecially when using Print list dialog ,does not
                //apply specific to printing a list but may be a issue when printing single records
                //from list as well.  This fix Applies statuses and disconnects from Statuses if not an active record.
                if (bRecManagerActiveRecord == false)
                {
                    // Pairs with EndUpdate below under the same condition.
                    AppStatusBar.BeginUpdate();
                    // Puts rec's statuses on the status bar so the texts read below describe rec.
                    ApplyRecordStatuses(rec);
                }
                // status line
                StringBuilder sbStatusLine = new StringBuilder();
                // Non-constant-data records get ten fields before MyStatus and two after, for
                // thirteen pipe-separated fields; constant-data records get only MyStatus.
                if (rec.IsConstantDataRecord() == false)
                {
                    // Delete holdings text comes first, with a pipe after each field.
                    sbStatusLine.Append(AppStatusBar.DeleteHoldingsText);
                    sbStatusLine.Append("|");
                    // Export status text.
                    sbStatusLine.Append(AppStatusBar.ExportText);
                    sbStatusLine.Append("|");
                    // Label status text.
                    sbStatusLine.Append(AppStatusBar.LabelText);
                    sbStatusLine.Append("|");
                    // Produce status text.
                    sbStatusLine.Append(AppStatusBar.ProduceText);
                    sbStatusLine.Append("|");
                    // Submit status text.
                    sbStatusLine.Append(AppStatusBar.SubmitText);
                    sbStatusLine.Append("|");
                    // Replace status text.
                    sbStatusLine.Append(AppStatusBar.ReplaceText);
                    sbStatusLine.Append("|");
                    // Report error status text.
                    sbStatusLine.Append(AppStatusBar.ReportErrorText);
                    sbStatusLine.Append("|");
                    // Update holdings status text.
                    sbStatusLine.Append(AppStatusBar.UpdateHoldingsText);
                    sbStatusLine.Append("|");
                    // Validate status text.
                    sbStatusLine.Append(AppStatusBar.ValidateText);
                    sbStatusLine.Append("|");
                    // Source is the tenth field before MyStatus.
                    sbStatusLine.Append(AppStatusBar.SourceText);
                    sbStatusLine.Append("|");
                }
                // The only field shared by both record kinds.
                sbStatusLine.Append(AppStatusBar.MyStatusText);
                // Workflow and institution code follow only for non-constant-data records.
                if (rec.IsConstantDataRecord() == false)
                {
                    sbStatusLine.Append("|");
                    // Workflow status text.
                    sbStatusLine.Append(AppStatusBar.WorkflowText);
                    sbStatusLine.Append("|");
                    // Institution code is the last field.
                    sbStatusLine.Append(AppStatusBar.InstCodeText);
                }
                //SF-338 - Reset the status bar if not an active record
                if (bRecManagerActiveRecord == false)
                {
                    // Removes the temporary statuses before EndUpdate, restoring the bar.
                    RemoveRecordStatuses();
                    // Closes the BeginUpdate opened above.
                    AppStatusBar.EndUpdate();
                }
                // Text-file output skips the template path and culture checks below.
                if (bPrintToFile)
                {
                    //EF-122 Print preview printed record twice due to prior call to printrecordtofile hiding record as connex
                    //closed before printing, save storage location to use during printing preview and write to file.
                    string sStorageLocation = "";
                    // Storage location is filled only for records that are not online and have a
                    // default local database; otherwise it stays empty.
                    if (!rec.IsOnline() && m_LocalDbUI != null)
                    {
                        LocalDB localDb = m_LocalDbUI.GetDeafultDb(rec);
                        if (localDb != null)
                        {
                            sStorageLocation = localDb.CurrentDefault;
                        }
                    }

                    // Writes the status line and storage location with the form-feed and append
                    // choices.
                    rec.PrintRecordToFile(sFileName, sbStatusLine.ToString(), bAutoFormFeed, bAppend, sStorageLocation);
                    // EF-122 end
                }
                else if (m_SystemResourceMgr != null && m_ci != null)
                {

                    String sPrintingTemplatesPath = null;
                    // Same template folder resource as list printing, joined with a backslash.
                    sPrintingTemplatesPath = m_SystemResourceMgr.GetString("sysPrintingTemplates", m_ci); //EF-161

                    string sPath = m_sAppExePath + "\\" + sPrintingTemplatesPath;

                    // Three-letter ISO language of the UI culture selects the printing language.
                    String sPrintLanguage = m_ci.ThreeLetterISOLanguageName;
                    // zho is the ISO code for Chinese; the Windows name is used instead, which
                    // tells cultures apart, such as CHS for zh-CN.
                    if (sPrintLanguage == "zho")
                    {
                        // CataList/NLTemp printing codes use Windows standard
                        sPrintLanguage = m_ci.ThreeLetterWindowsLanguageName;
                    }

                    // A keymap call is treated like a toolbar call, so no progress dialog is
                    // shown.
                    if (m_bInvokedFromKeyMap)
                    {
                        // The flag is consumed just below.
                        m_bPrintFromToolbar = true;
                    }
                    // The progress dialog shows unless the call came from the toolbar or keymap or
                    // messages are off.
                    bool bDisplayProgressDlg = true;
                    if (m_bPrintFromToolbar || bDisplayMessages == false)
                    {
                        bDisplayProgressDlg = false;
                    }
                    // One-shot flag, cleared after reading.
                    m_bPrintFromToolbar = false;

                    //EF-122 Print Preview printed twice (see above)
                    string sStor = "";
                    // Same storage-location rule as the file branch: only non-online records with
                    // a default database.
                    if (!rec.IsOnline() && m_LocalDbUI != null)
                    {
                        LocalDB localDb = m_LocalDbUI.GetDeafultDb(rec);
                        if (localDb != null)
                        {
                            sStor = localDb.CurrentDefault;
                        }
                    }
                    //EF-122 end

                    rec.PrintRecord(sPath, m_Options.RecFontName, (int)m_Options.RecPrintFontSize,
                        sbStatusLine.ToString(), sPrintLanguage,
                        bDisplayProgressDlg, m_Options.PrintingPageDefaultPrinter, sStor);
                
                }
                // Generate macro event only if macro recording, print can be called in parallel by macro execution processor 
                if (m_Oml != null && m_Oml.Recording == (int)Macro.MacroOn)
                {
                    // Runs after file or printer output alike, raising a Print macro event.
                    m_RecordManager.MacroRecordingPaused = false;   // Resume Macro recording
                    // A Print macro event with no arguments is built here.
                    MacroCookie cookie = new MacroCookie("Print", null);
                    MacroEventArgs mCmdArg = new MacroEventArgs(cookie);
                    // Sends the event to the macro handler.
                    m_MacroEvent(this, mCmdArg);
                }

            }
        }

        /// <summary>
        /// print alignment label from options dialog
        /// </summary>
        public void PrintAlignmentLabel()
        {
            // Label printer, font, form, format, offsets, output and units all come from options.
            if (m_RecordManager != null)
            {
                m_RecordManager.PrintAlignmentLabel(m_Options.PrintingPageLabelPrinter, m_Options.LabelBold, 
                    m_Options.LabelFontName, (short)m_Options.LabelFontSize,
                    m_Options.LabelPrintFile, m_Options.LabelPrintForm, m_Options.LabelPrintFormat, 
                    m_Options.LabelPrintTopOffset, m_Options.LabelPrintLeftOffset, 
                    m_Options.LabelPrintOutputToFile, m_Options.LabelPrintUnits);
            }
        }


        /// <summary>
        /// "Respond" to a View Label request from a menu Handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ViewLabelMenu_Click(object sender, EventArgs e)
        {
            // Opens the label editor for the active record, carrying batch label values between
            // the local database and the editor, then saves the result and updates list status.
            if (m_RecordManager != null)
            {
                // The general Options page is shown again each time the class scheme is still null
                // or empty when it closes.
                while (m_RecordManager.DefClassScheme == null || m_RecordManager.DefClassScheme == "")
                {
                    // Cannot label it, need a callnumber, display Options page to set defaults
                    ShowOptionsDialog(OptionsDlg.enumTabPages.eGeneral);
                }
                // Nothing more happens when there is no active record.
                CatRecord rec = m_RecordManager.GetActiveRecord();
                if (rec != null)
                {
                    // Get specified options
                    bool bMirrorEdits = false;
                    // The mirror-edits setting is read from the profile only if its element
                    // exists; otherwise it stays false.
                    String sOptions = m_SystemResourceMgr.GetString("Options", m_ci);
                    String sMirrorReverseEditKey = "sysLabelMirrorEditsKey";
                    String sMirrorReverseEdit = m_SystemResourceMgr.GetString(sMirrorReverseEditKey, m_ci);
                    // Checks that the setting exists before reading it.
                    if (m_ProfileSettings.DoesElementExist(sOptions, sMirrorReverseEdit) != false)
                    {
                        // Reads the stored mirror-edits value into bMirrorEdits.
                        m_ProfileSettings.GetSetting(sOptions, sMirrorReverseEdit, ref bMirrorEdits);
                    }

                    //Set batch labeling values for print local
                    Db.BatchLabels batchLabelInfo = new Db.BatchLabels();
                    // When no batch info is found, one copy and empty constant and number strings
                    // are used.
                    bool bRetrieved = m_LocalDbUI.GetBatchLabelsInfo(rec, out batchLabelInfo);
                    int nSpecificCopies = 1;
                    string sConstant1 = "";
                    string sNumbers1 = "";
                    string sConstant2 = "";
                    string sNumbers2 = "";
                    if (bRetrieved)
                    {
                        // Stored copy count, raised to one when below it; a stored 0 becomes 1.
                        nSpecificCopies = batchLabelInfo.nCopies;
                        // Copy counts below one are raised to one.
                        if (nSpecificCopies < 1) { nSpecificCopies = 1; }
                        // First constant and number pair for the label.
                        sConstant1 = batchLabelInfo.sConstant1;
                        sNumbers1 = batchLabelInfo.sNumbers1;
                        // Second constant and number pair for the label.
                        sConstant2 = batchLabelInfo.sConstant2;
                        sNumbers2 = batchLabelInfo.sNumbers2;
                    }

                    // send to label record editor
                    Hashtable htAutoStamps = m_Options.AutoStamps;
                    
                    
                    // The user's holding library code is sent with the label.
                    string sHoldingCode = m_UserInfo.HoldLibCode;

                    // Copies and both constant/number pairs are ref arguments, so the editor can
                    // change them before they are stored.
                    bool bLabelAvailable = rec.ViewLabel(
                        m_Options.PrintingPageLabelPrinter,                          
                        m_Options.LabelBold,
                        m_Options.LabelFontName,
                        (Int16)m_Options.LabelFontSize,                     
                        m_Options.LabelPrintFile,                          
                        m_Options.LabelPrintForm,
                        m_Options.LabelPrintFormat,
                        m_Options.LabelPrintTopOffset,
                        m_Options.LabelPrintLeftOffset,
                        m_Options.LabelPrintOutputToFile,
                        m_Options.LabelPrintUnits,
                        m_LabelSaveSettingsEventReceiver,
                        bMirrorEdits,
                        m_Options.LabelPrintPromptForOptions,
                        ref nSpecificCopies,
                        ref sConstant1, ref sNumbers1,
                        ref sConstant2, ref sNumbers2,
                        htAutoStamps,
                        m_Options.TagOnPocketLabel,
                        sHoldingCode
                    );

                    // Edited batch values are written back only for locally saved records.
                    if (rec.IsSavedLocally())
                    {
                        // Copies the editor's values back into the batch info.
                        batchLabelInfo.nCopies = nSpecificCopies;
                        batchLabelInfo.sConstant1 = sConstant1;
                        batchLabelInfo.sNumbers1 = sNumbers1;
                        batchLabelInfo.sConstant2 = sConstant2;
                        batchLabelInfo.sNumbers2 = sNumbers2;
                        // Stores the updated batch values for the record.
                        m_LocalDbUI.SetBatchLabelsInfo(rec, batchLabelInfo);
                    }

                    // False means no label could be made; the label status is set complete and a
                    // no-call-number message is shown.
                    if (bLabelAvailable == false)
                    {
                        // The record's label status is set complete.
                        rec.LabelStatus = Utility.ActionsStatus.eComplete;
                        // bug #118821 - need to repopulate the status bar
                        AppStatusBar.Label = Utility.ActionsStatus.eComplete;
                        // Localized no-call-number message.
                        String sTmp = m_MessageResourceMgr.GetString("strNoCallNumberMsg", m_ci);
                        MessageBox.Show(this, sTmp, AppName);
                    }
                    else
                    {
                        // bug #118821 - need to repopulate the status bar
                        AppStatusBar.Label = rec.LabelStatus;
                    }

                    // Local records are saved after viewing; the list entry is updated unless the
                    // label status is blank.
                    if (!rec.IsOnline() && m_LocalDbUI != null)
                    {
                        // Saves the record after the label view.
                        m_LocalDbUI.SaveRecord(rec, true);
                        // Blank status skips the list update.
                        if (m_ListManager != null && rec.LabelStatus != Utility.ActionsStatus.eBlank)
                        {
                            // Updates the label action status for the record's list entry.
                            m_ListManager.UpdateActionStatus(rec.HitListType, Utility.FinalActions.Label,
                                rec.HitListIndex, (Utility.ActionsStatus)rec.LabelStatus, true);
                        }
                    }
                }
            }
        }

        // Print labels
        public bool PrintLabels(string sHoldingCode, int nCopies, string sConstant1, 
            string sNumbers1, string sConstant2, string sNumbers2)
        {
            // False unless final actions exist and report success; an exception ends the label
            // batch before the message is shown.
            bool bRet = false;
            try
            {
                // The wait cursor is reset in the finally block on every path.
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

                // Without final actions nothing prints and false is returned.
                if (m_FinalActions != null)
                {
                    // A null or empty holding code falls back to the user's holding library code.
                    if (sHoldingCode == null || sHoldingCode.Length <= 0)
                    {
                        // Uses the user's holding library code as the default.
                        sHoldingCode = m_UserInfo.HoldLibCode;
                    }
                    // Messages are always shown for this call.
                    bool bDisplayMessages = true;

                    //EF-76
                    bRet = m_FinalActions.PrintLabels(false, bDisplayMessages, sHoldingCode,
                        sConstant1, sNumbers1, sConstant2, sNumbers2, nCopies, false, 
                        m_Options.TagOnPocketLabel);
                    
                    // Log client metric
                    Task.Run(() => clientMetric.PostClientMetricAsync("PrintLabels MacroCmd", 0, m_UserInfo));
                }
            }
            catch (Exception e)
            {
                // Ends the label batch before the error is shown.
                EndLabelBatch();
                // Shows the exception message.
                UtilityLib.Utility.DisplayExceptionMsg(e, this, AppName);
            }
            finally
            {
                // Restores the default cursor on every path.
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }

            // False on exception or when nothing printed.
            return bRet;
        }

        // print one label from the active record
        public bool PrintLabel(string sHoldingCode, string sSpine,
            string sCallNumber1, string sAuthor1, string sTitle1,
            string sCallNumber2, string sAuthor2, string sTitle2, int nCopies, 
            string sConstant1, string sNumbers1,
            string sConstant2, string sNumbers2)
        {
            // Needs a record manager, an active record and a batch label printer; otherwise false.
            bool bRet = false;
            if (m_RecordManager != null)
            {
                // An empty holding code defaults to the user's holding library code.
                if (sHoldingCode == null || sHoldingCode.Length <= 0)
                {
                    // Uses the user's holding library code as the default.
                    sHoldingCode = m_UserInfo.HoldLibCode;
                }
                // The label comes from the active record only.
                CatRecord rec = m_RecordManager.GetActiveRecord();
                // get record's format for print from options dialog
                if (rec != null && m_BatchLabelPrinter != null)
                {
                    // Auto stamps from options are passed to the label print.
                    Hashtable htAutoStamps = m_Options.AutoStamps;
                    // Spine, call number, author, title, copies and constants from the caller are
                    // passed through.
                    bRet = rec.PrintLabel(m_BatchLabelPrinter, sHoldingCode, sSpine, sCallNumber1, sAuthor1, sTitle1,
                        sCallNumber2, sAuthor2, sTitle2, nCopies, sConstant1, 
                        sNumbers1, sConstant2, sNumbers2, htAutoStamps, m_Options.TagOnPocketLabel);

                    // Log client metric
                    Task.Run(() => clientMetric.PostClientMetricAsync("PrintLabel MacroCmd", 0, m_UserInfo));
                }
            }
            // False when any prerequisite is missing.
            return bRet;
        }


        // get spine label for spcified holding
        public bool GetLabelSpine(string sHoldingCode, out string sSpine, bool bUnformatted)
        {
            // sSpine starts empty, so callers get an empty string and false when there is no
            // record manager or active record.
            bool bRet = false;
            // Default output when nothing can be read.
            sSpine = "";
            if (m_RecordManager != null)
            {
                // Spine is read from the active record.
                CatRecord rec = m_RecordManager.GetActiveRecord();
                if (rec != null)
                {
                    // Auto stamps from options are passed to the spine lookup.
                    Hashtable htAutoStamps = m_Options.AutoStamps;
                    // Label form and format from options shape the spine; bUnformatted is passed
                    // through.
                    bRet = rec.GetLabelSpine(sHoldingCode, out sSpine, m_Options.LabelPrintForm,
                            m_Options.LabelPrintFormat, htAutoStamps, bUnformatted);
                }
            }
            // False when there is no active record.
            return bRet;
        }

        // get call number label information for specified holding
        public bool GetLabelCallNumber(string sHoldingCode, out string sCall)
        {
            // Empty string and false when no active record is available; the holding code is
            // passed as given, with no default.
            bool bRet = false;
            // Default output when nothing can be read.
            sCall = "";
            if (m_RecordManager != null)
            {
                // The call number is read from the active record.
                CatRecord rec = m_RecordManager.GetActiveRecord();
                if (rec != null)
                {
                    // Auto stamps from options are passed to the call number lookup.
                    Hashtable htAutoStamps = m_Options.AutoStamps;
                    // Call number formatted with the label form and format options.
                    bRet = rec.GetLabelCallNumber(sHoldingCode, out sCall, m_Options.LabelPrintForm, m_Options.LabelPrintFormat, htAutoStamps);
                }
            }
            // False when there is no active record.
            return bRet;
        }

        // get author label information
        public bool GetLabelAuthor(out string sAuthor)
        {
            // Author is read from the active record using the label form and format options; empty
            // and false otherwise.
            bool bRet = false;
            // Default output when nothing can be read.
            sAuthor = "";
            if (m_RecordManager != null)
            {
                // The author comes from the active record.
                CatRecord rec = m_RecordManager.GetActiveRecord();
                if (rec != null)
                {
                    // Label form and format from options shape the author line.
                    bRet = rec.GetLabelAuthor(out sAuthor, m_Options.LabelPrintForm, m_Options.LabelPrintFormat);
                }
            }
            // False when there is no active record.
            return bRet;
        }


        // get title label information
        public bool GetLabelTitle(out string sTitle)
        {
            // Title is read from the active record using label options and the pocket-label tag;
            // empty and false otherwise.
            bool bRet = false;
            // Default output when nothing can be read.
            sTitle = "";
            if (m_RecordManager != null)
            {
                // The title comes from the active record.
                CatRecord rec = m_RecordManager.GetActiveRecord();
                if (rec != null)
                {
                    // The pocket-label tag option is passed with the form and format.
                    bRet = rec.GetLabelTitle(out sTitle, m_Options.LabelPrintForm, m_Options.LabelPrintFormat, m_Options.TagOnPocketLabel);
                }
            }
            // False when there is no active record.
            return bRet;
        }

        /// <summary>
        /// Returns quietly when the menu item is disabled; exceptions are shown instead of passed
        /// on.
        /// </summary>
        private void EditDeriveNewConstantDataMenu_Click(object sender, EventArgs e)
        {
            try
            {
                // Stops here when the menu item is disabled.
                if (!MenuItemEnabled(EditDeriveNewConstantDataMenu))
                    return;
                
                // Both arguments are passed as true.
                DeriveNewConstantData( true, true);
            }
            catch (Exception ex)
            {
                // Shows the exception in a message box.
                Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }
#endregion
    }
}
