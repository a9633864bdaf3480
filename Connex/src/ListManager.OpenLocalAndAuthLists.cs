using System;
using System.Collections.Specialized;
using System.Windows.Forms;

using DataLib;

using ListLib;

namespace Connex{
    internal partial class ListManager
    {

        #region "List construction methods --The following methods include open list commands, list modification, and query display methods."
        //The following event procedures correspond to the menu items included in the List Workform.

        //--CAT LIST and each of its sublists.

        /// <summary>
        /// This command will display the collection of records selected in the online
        /// Bib Review file search and will classify the search to the the bibliographic
        /// connection.
        /// </summary>
        /// <param name="hitList">contains the list data and summary</param>
        /// <param name="bMaximized">true indicates the list is maximized;
        ///                          false indicates the list is normal size (not maximized).</param>
        /// <param name="bDisplayMessages"></param>
        //-------
        // create the list to manage and display the results of the 
        // Bib Review file search
        internal void OpenOnlineBibReviewList(HitList hitList, bool bMaximized, bool bDisplayMessages)
        {
            // The wait cursor is set on the parent window and stays until the rows are built and
            // the list settings are applied; the count display and Show come after it is reset.
            m_ParentWnd.Cursor = Cursors.WaitCursor;

            // CreateGenericList takes the help id first and the caption resource key second, as
            // every call here passes them.
            ListBase ConnexList = CreateGenericList(hitList, "BibReviewFileListType",
                "ListTitleBibReviewFile");

            // The column order here must match the order in which AddBibReviewFileRows writes the
            // tab-separated cells of each row.
            ConnexList.AddColumn(GetMsg("ListHeadingSlot"), true);
            ConnexList.AddColumn(GetMsg("ListHeadingTitle"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingExpires"), true);
            ConnexList.AddColumn(GetMsg("ListHeadingOwningInst"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingReviewingInsts"), false);

            AddBibReviewFileRows(ConnexList, hitList);

            SetListSettings(ConnexList, hitList.Type, bMaximized);

            m_ParentWnd.Cursor = Cursors.Default;

            SetCountDisplay(1, hitList.Data.Count);

            ConnexList.Show();

            // The warning is shown only when the server reports more matches than were returned,
            // and only after the list is on screen so it sits above it. For example, 250 retrieved
            // of 1200 found puts 1200 into the TooManyHitsMsg text.
            if (bDisplayMessages && hitList.Count < (int)hitList.DataSetSize)
            {
                string sMsg = string.Format(GetMsg("TooManyHitsMsg"),
                        (int)hitList.DataSetSize);

                System.Windows.Forms.MessageBox.Show(m_ParentWnd, sMsg,
                    Client.app.AppName);
            }
        }


        /// <summary>
        /// This command will display the collection of records selected in the local
        /// bibliographic file search and will classify the search to the local bibliographic 
        /// connection.
        /// </summary>
        /// <param name="hitList">contains the list data and summary</param>
        /// <param name="bMaximized">true indicates the list is maximized;
        ///                          false indicates the list is normal size (not maximized).</param>
        //-------
        internal void OpenLocalBibList(HitList hitList, bool bMaximized)
        {
            m_ParentWnd.Cursor = Cursors.WaitCursor;

            // The help id and caption keys differ from the online Bib list; SetListSettings later
            // keys off hitList.Type, not these strings.
            ListBase ConnexList = CreateGenericList(hitList, "LocalBibSaveFileListType",
                        "LocalBibFileListType");

            // indicate to the user which local file this list pertains to
            string s = "";
            string ss;
            try
            {
                // If the local database object or CurrentDefault is null, the exception is
                // swallowed and the title simply has no file name.
                s = m_ParentWnd.m_LocalDbUI.m_LocalDBBib.CurrentDefault;
                // '\x5c' is the backslash, so only the file name after the last folder separator
                // is appended, e.g. C:\data\mybib.db gives " (mybib.db)". A path with no backslash
                // leaves the title unchanged.
                int n = s.LastIndexOf('\x5c');
                if (n != -1)
                {
                    ss = s.Substring(n + 1);
                    ConnexList.Text = ConnexList.Text + string.Format(" ({0})", ss);
                }
            }
            catch
            {
            }

            // There are 23 columns, and every row below must produce exactly 23 tab-separated
            // cells in this order.
            ConnexList.AddColumn(GetMsg("ListHeadingSlot"), true);
            ConnexList.AddColumn(GetMsg("ListHeadingContributorSlashCreator"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingTitle"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingVELTARIXControl"), true);
            ConnexList.AddColumn(GetMsg("ListHeadingDate"), false, false);
            ConnexList.AddColumn(GetMsg("ListHeadingCallNumber"), false, false);
            ConnexList.AddColumn(GetMsg("ListHeadingDateTimeAdded"), false, true);
            ConnexList.AddColumn(GetMsg("ListHeadingHeld"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingCode"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingFormat"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingLibrary"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingWorkflow"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingSource"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingDelHoldings"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingExport"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingLabel"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingProduce"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingReplace"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingUpdateHoldings"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingValidate"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingSubmit"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingMyStatus"), false);
            ConnexList.AddColumn("CatL", false);
            // Local lists always start numbering at 1, unlike the online lists, which read the
            // start index from the first record.
            ConnexList.StartSearchIndex = 1;

            // Each record must hold at least 27 entries, because indexes up to 26 are read. A
            // shorter record throws out of the loop, since this loop has no catch.
            string sRecordLine = "";
            // iterate over the records in the hitlist
            foreach (StringCollection record in hitList.Data)
            {
                // display the retrieved record in the brief display
                sRecordLine = record[0] + "\t" + record[2] + "\t" + record[1] + "\t" +
                    record[3] + "\t" + record[4] + "\t" + record[5] + "\t" + record[6]
                    + "\t" + record[7];

                // display a Largeprinthold indicator if the library has a hold on a regular format item
                if (record[22].Trim() != "")
                {
                    // The LHR marker is appended without a tab, so it lands inside the Held cell
                    // (record[7]) rather than making a new column.
                    sRecordLine += GetMsg("LHR");
                }

                // display the number of other librarys in the linked set + total # of sets tat this rec is in
                // for example: 2/21 - means this rec is in a linked set of 2 items
                // and 21 other libs have libs in one or more linked sets
                if (record[23].Trim() != "")
                {
                    // The linked-set text is also appended without a tab, so the Held cell reads
                    // like "held LHR/set (Others: n)" all in one cell.
                    sRecordLine = sRecordLine + "/" + record[23];
                    // now extract the # of libs that have a rec with this set id
                    // reflect only the other libs, or total - yours (therefore the "others" label)
                    try
                    {
                        // If either count is missing or not a number, the catch keeps only the
                        // "/set" part. For example, 21 total and 2 for this library shows 19
                        // others; zero or a negative difference shows nothing.
                        int iLinkedSetTotal = int.Parse(record[24]);
                        int iLinkedSetLibs = int.Parse(record[25]);
                        int iOthers = iLinkedSetTotal - iLinkedSetLibs;
                        if (iOthers > 0)
                        {
                            // build a string to append to sRecordLine
                            string sTmp = AppDesktop.m_MessageResourceMgr.GetString("OthersColon", AppDesktop.m_ci);
                            sRecordLine = sRecordLine + " (" + sTmp + " " + iOthers.ToString() + ")";
                        }
                    }
                    catch
                    {
                    }
                }

                // Now finish adding the rest of the adjacent cells (small holdings, export, 
                // rapid validate, etc)
                sRecordLine = sRecordLine + "\t" + record[8] + "\t" + record[9] + "\t" + record[10] +
                    "\t" + record[11] + "\t" + record[12] + "\t" + record[13] + "\t" + record[14] +
                    "\t" + record[15] + "\t" + record[16] + "\t" + record[17] + "\t" + record[18] +
                    "\t" + record[19] + "\t" + record[20] + "\t" + record[21] + "\t" + record[26];
                // The 15 trailing fields fill Code through CatL, and record[26] goes last into the
                // CatL column. Record indexes 22 to 25 were used above and are not columns of
                // their own.
                ConnexList.AddRow(sRecordLine);

            }

            SetListSettings(ConnexList, hitList.Type, bMaximized);

            m_ParentWnd.Cursor = Cursors.Default;

            SetCountDisplay(1, hitList.Data.Count);

            ConnexList.Show();
        }


        /// <summary>
        /// This command will display the collection of records selected in the local
        /// bibliographic file search and will group the search to the local bibliographic catalog connection.
        /// </summary>
        /// <param name="hitList">contains the list data and summary</param>
        /// <param name="bMaximized">true indicates the list is maximized;
        ///                          false indicates the list is normal size (not maximized).</param>
        //-------
        internal void OpenLocalMCSCatList(HitList hitList, bool bMaximized)
        {
            m_ParentWnd.Cursor = Cursors.WaitCursor;

            // This mirrors OpenLocalBibList but reads the MCS local database and has no Submit or
            // CatL column, ending with Master Status instead.
            ListBase ConnexList = CreateGenericList(hitList, "LocalMCSCatSaveFileListType",
                "LocalMCSCatFileListType");

            // indicate to the user which local file this list pertains to
            string s = "";
            string ss;
            try
            {
                // A null default path or missing database object is swallowed, just as in the
                // local Bib list.
                s = m_ParentWnd.m_LocalDbUI.m_LocalDBBibMCS.CurrentDefault;
                int n = s.LastIndexOf('\x5c');
                if (n != -1)
                {
                    ss = s.Substring(n + 1);
                    ConnexList.Text = ConnexList.Text + string.Format(" ({0})", ss);
                }
            }
            catch
            {
            }

            // There are 22 columns, and each row below must produce 22 cells in this order.
            ConnexList.AddColumn(GetMsg("ListHeadingSlot"), true);
            ConnexList.AddColumn(GetMsg("ListHeadingContributorSlashCreator"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingTitle"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingVELTARIXControl"), true);
            ConnexList.AddColumn(GetMsg("ListHeadingDate"), false, false);
            ConnexList.AddColumn(GetMsg("ListHeadingCallNumber"), false, false);
            ConnexList.AddColumn(GetMsg("ListHeadingDateTimeAdded"), false, true);
            ConnexList.AddColumn(GetMsg("ListHeadingHeld"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingCode"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingFormat"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingLibrary"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingWorkflow"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingSource"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingDelHoldings"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingExport"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingLabel"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingProduce"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingReplace"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingUpdateHoldings"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingValidate"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingMyStatus"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingMasterStatus"), false);
            ConnexList.StartSearchIndex = 1;

            string sRecordLine = "";
            // iterate over the records in the hitlist
            foreach (StringCollection record in hitList.Data)
            {
                // display the retrieved record in the brief display
                sRecordLine = record[0] + "\t" + record[2] + "\t" + record[1] + "\t" +
                    record[3] + "\t" + record[4] + "\t" + record[5] + "\t" + record[6]
                    + "\t" + record[7];

                // display a Largeprinthold indicator if the library has a hold on a regular format item
                if (record[22].Trim() != "")
                {
                    // As in the local Bib list, the LHR marker joins the Held cell with no tab.
                    sRecordLine += GetMsg("LHR");
                }

                // record[20] and record[22] are not shown as cells here, so the 14 trailing cells
                // are fields 8 to 19, then 21, then the text for the code in record[23].
                sRecordLine = sRecordLine + "\t" + record[8] + "\t" + record[9] + "\t" + record[10] +
                    "\t" + record[11] + "\t" + record[12] + "\t" + record[13] + "\t" + record[14] +
                    "\t" + record[15] + "\t" + record[16] + "\t" + record[17] + "\t" + record[18] + "\t" + record[19] +
                    "\t" + record[21] + "\t" + GetMasterStatusDisplayString(record[23]);
                ConnexList.AddRow(sRecordLine);
            }

            SetListSettings(ConnexList, hitList.Type, bMaximized);

            m_ParentWnd.Cursor = Cursors.Default;

            SetCountDisplay(1, hitList.Data.Count);

            ConnexList.Show();
        }

        /// <summary>
        /// Turns a numeric master status code into its label. A null, non-numeric or unknown value
        /// gives an empty cell, as does 0.
        /// </summary>
        private string GetMasterStatusDisplayString(string sIn)
        {
            string sOut = "";	// default
            int i = 0;			// default

            try
            {
                // int.Parse throws on null or on text such as "x"; the catch maps both to 0, the
                // blank status.
                i = int.Parse(sIn);
            }
            catch
            {
                i = 0;
            }

            switch (i)
            {
                case 0:
                    sOut = "";
                    break;
                case 1:
                    sOut = "Merged";
                    break;
                case 2:
                    sOut = "Deleted";
                    break;
                case 3:
                    sOut = "LC Updated";
                    break;
                case 4:
                    sOut = "Replaced";
                    break;
                default:
                    sOut = "";
                    break;
            }

            return sOut;
        }

        /// <summary>
        /// This command will display the collection of records selected in the local
        /// bibliographic file search and will group the search to the local authority catalog connection.
        /// </summary>
        /// <param name="hitList">contains the list data and summary</param>
        /// <param name="bMaximized">true indicates the list is maximized;
        ///                          false indicates the list is normal size (not maximized).</param>
        //-------
        internal void OpenLocalAuthList(HitList hitList, bool bMaximized)
        {
            m_ParentWnd.Cursor = Cursors.WaitCursor;

            // sRecordLine is declared before the title is set, but it is only filled inside the
            // row loop.
            ListBase ConnexList = CreateGenericList(hitList, "AuthGroupListType",
                "LocalAuthFileListType");
            string sRecordLine = "";

            // indicate to the user which local file this list pertains to
            string s = "";
            string ss;
            try
            {
                // The authority list names the file from the local authority database, not the Bib
                // one.
                s = m_ParentWnd.m_LocalDbUI.m_LocalDBAuth.CurrentDefault;
                int n = s.LastIndexOf('\x5c');
                if (n != -1)
                {
                    ss = s.Substring(n + 1);
                    ConnexList.Text = ConnexList.Text + string.Format(" ({0})", ss);
                }
            }
            catch
            {
            }

            // There are 14 columns, matching the 14 cells built per row below, where record[2] is
            // the control number column.
            ConnexList.AddColumn(GetMsg("ListHeadingSlot"), true);
            ConnexList.AddColumn(GetMsg("ListHeadingMainEntry"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingVELTARIXControl"), true);
            ConnexList.AddColumn(GetMsg("ListHeadingDateTimeAdded"), false, true);
            ConnexList.AddColumn(GetMsg("ListHeadingCode"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingLocked"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingLockExpiration"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingWorkflow"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingAdd"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingExport"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingReplace"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingValidate"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingSubmit"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingMyStatus"), false);
            ConnexList.StartSearchIndex = 1;

            // iterate over the records in the hitlist 
            foreach (StringCollection record in hitList.Data)
            {
                // display the control number with no leading zeros or the brief display
                string sControlNbr = record[2].TrimStart('0');
                // display the retrieved record in the brief display
                sRecordLine = record[0] + "\t" + record[1] + "\t" + sControlNbr + "\t" +
                    record[3] + "\t" + record[4] + "\t" + record[5] + "\t" + record[6]
                    + "\t" + record[7] + "\t" + record[8] + "\t" + record[9]
                    + "\t" + record[10] + "\t" + record[11] + "\t" + record[12] + "\t" + record[13];
                ConnexList.AddRow(sRecordLine);
            }

            SetListSettings(ConnexList, hitList.Type, bMaximized);

            m_ParentWnd.Cursor = Cursors.Default;

            SetCountDisplay(1, hitList.Data.Count);

            ConnexList.Show();
        }

        /// <summary>
        /// This is shared by the local constant data lists. The caller supplies the file path, help
        /// id, caption key and default constant data name instead of using CreateGenericList.
        /// </summary>
        private void OpenLocalCDList(HitList hitList, bool bMaximized, String sFileName,
            String sHelpId, String sCaptionId, String sDefCDName, bool bDisplayMessages)
        {
            // The guard is needed because hitList.Data[0] is read below, and an empty list would
            // throw there.
            if (hitList.Data.Count <= 0)
                return;

            m_ParentWnd.Cursor = Cursors.WaitCursor;
            ListLib.CatListCD ConnexList = new CatListCD((int)m_ListFont.SizeInPoints,
                m_ListFont.Name, AppDesktop.m_ci, sDefCDName);
            ConnexList.SelectionHandler = m_ListSelectionClickedHandler;
            ConnexList.ListType = (int)hitList.Type;
            ConnexList.ClosingHandler = m_ListClosingHandler;
            ConnexList.OnlineList = hitList.IsOnlineList();
            ConnexList.TotalDataSetCount = (int)hitList.DataSetSize;
            ConnexList.SetKeyForwarding(m_ParentWnd.m_Keymaps, m_ForwardKeyEvent);
            ConnexList.SearchID = hitList.Id;

            // The list is made an MDI child of the main window before its caption and rows are
            // set.
            ConnexList.MdiParent = m_ParentWnd;

            ConnexList.ListHelpID = sHelpId;
            ConnexList.Text = GetMsg(sCaptionId);
            ConnexList.MaxLineHeight = 1;
            ConnexList.MultiSelect = true;

            StringCollection StrCollect;

            string s = null;
            try
            {
                s = sFileName;
                int i = s.LastIndexOf('\x5c');
                if (i != -1)
                {
                    string ss = s.Substring(i + 1);
                    ConnexList.Text = ConnexList.Text + String.Format(" ({0})", ss);
                }
            }
            catch
            {
            }

            // m_currentList is pointed at this list before it is filled, so later code sees the
            // newest constant data list.
            m_currentList = ConnexList;

            ConnexList.AddColumn(GetMsg("ListHeadingName"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingMyStatus"), false);

            // not used; retrieve if needed
            StrCollect = (System.Collections.Specialized.StringCollection)hitList.Data[0];
            ConnexList.StartSearchIndex = 1;

            for (int i = 0; i < hitList.Data.Count; i++)
            {
                try
                {
                    StrCollect = (System.Collections.Specialized.StringCollection)hitList.Data[i];
                    string line = "";
                    // The name is the text after the first colon, e.g. "abc:Heading" gives
                    // "Heading". With no colon, IndexOf returns -1 and Substring(0) keeps the
                    // whole string.
                    int c = StrCollect[0].IndexOf(':');
                    s = StrCollect[0].Substring(c + 1);
                    line = String.Format("{0}\t{1}", s, StrCollect[1]);
                    // A record that is too short or has a null first field throws, and the catch
                    // drops just that row, so the shown row count can be lower than
                    // hitList.Data.Count.
                    ConnexList.AddRow(line);
                }
                catch
                {
                }
            }

            SetListSettings(ConnexList, hitList.Type, bMaximized);

            m_ParentWnd.Cursor = Cursors.Default;

            // The count display uses hitList.Data.Count, which includes any rows dropped by the
            // catch above.
            SetCountDisplay(1, hitList.Data.Count);

            ConnexList.Show();

            if (bDisplayMessages && hitList.Count < (int)hitList.DataSetSize)
            {
                string sMsg = string.Format(GetMsg("TooManyHitsMsg"),
                                        (int)hitList.DataSetSize);

                System.Windows.Forms.MessageBox.Show(m_ParentWnd, sMsg, Client.app.AppName);
            }

        }



        //--NEWS LIST and its sublists.

        /// <summary>
        /// This command will display the collection of records selected in the online
        /// News search.
        /// </summary>
        /// <param name="hitList">contains the list data and summary</param>
        /// <param name="bMaximized">true indicates the list is maximized;
        ///                          false indicates the list is normal size (not maximized).</param>
        /// <param name="bDisplayMessages"></param>
        internal void OpenOnlineNewsList(HitList hitList, bool bMaximized, bool bDisplayMessages)
        {
            m_ParentWnd.Cursor = Cursors.WaitCursor;

            ListBase ConnexList = CreateGenericList(hitList, "OnlineNewsListType",
                "ListTitleOnlineNews");

            // News lists allow a single selection only, unlike the Bib lists.
            ConnexList.MultiSelect = false;

            ConnexList.AddColumn(GetMsg("ListHeadingTitle"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingCategory"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingDate"), false);

            StringCollection record = (System.Collections.Specialized.StringCollection)hitList.Data[0];
            // The online start index comes from the first field of the first record. This throws
            // if the result has no records, since there is no count guard here.
            ConnexList.StartSearchIndex = ParseNumber(record[0]);

            string sRecordLine = "";
            foreach (System.Collections.Specialized.StringCollection r in hitList.Data)
            {
                try
                {
                    // Field 0 only supplies the start index; the three shown cells are title,
                    // category and date from fields 1 to 3.
                    sRecordLine = String.Format("{0}\t{1}\t{2}",
                        r[1], r[2], r[3]);
                }
                catch
                {
                }
                ConnexList.AddRow(sRecordLine);
            }

            SetListSettings(ConnexList, hitList.Type, bMaximized);

            m_ParentWnd.Cursor = Cursors.Default;

            // This list does not call SetCountDisplay, so the count shown is whatever was last
            // set.
            ConnexList.Show();

            if (bDisplayMessages && hitList.Count < (int)hitList.DataSetSize)
            {
                string sMsg = string.Format(GetMsg("TooManyHitsMsg"),
                       (int)hitList.DataSetSize);

                System.Windows.Forms.MessageBox.Show(m_ParentWnd, sMsg, Client.app.AppName);
            }
        }



        //--AUTHORITY LIST and its sublists.

        /// <summary>
        /// Performs additional data maniplation for an authority search result and
        /// displays the search result in the authority brief list display.
        /// </summary>
        /// <param name="hitList">contains the list data and summary</param>
        /// <param name="bMaximized">true indicates the list is maximized;
        ///                          false indicates the list is normal size (not maximized).</param>
        /// <param name="bDisplayMessages"></param>
        internal void OpenAuthBriefList(HitList hitList, bool bMaximized, bool bDisplayMessages)
        {
            m_ParentWnd.Cursor = Cursors.WaitCursor;
            ListBase ConnexList = CreateGenericList(hitList, "AuthBriefListType",
                "ListTitleAuthSearch");

            // Multi-select lets several authority terms be chosen at once.
            ConnexList.MultiSelect = true;

            ConnexList.AddColumn(GetMsg("ListHeadingRecord"), true);
            ConnexList.AddColumn(GetMsg("ListHeadingDescription"), false);

            string sRecordLine = "";
            StringCollection sc = null;

            // START THE AUTH BIRIEF DISPLAY 
            // The first entry is the term start index. 
            StringCollection record0 = (System.Collections.Specialized.StringCollection)hitList.Data[0];
            // This throws if the result is empty, since Data[0] is read without a guard.
            ConnexList.StartSearchIndex = ParseNumber(record0[0]);

            // Up to 4 lines per row, so long descriptions wrap instead of being cut to one line.
            ConnexList.MaxLineHeight = 4;

            int viewIndex = 0;
            bool bTerm = true;
            // The see-also flag is read from the system resources so it matches the marker the
            // server puts in field 0 of see-also rows.
            string SeeAlsoListFlag = AppDesktop.m_SystemResourceMgr.GetString("SeeAlsoListFlag",
				AppDesktop.m_ci );
            for (int i = 0; i < hitList.Data.Count; i++)
            {
                // assign the next recrod in the hitList to the Auth Brief Disp
                sc = (System.Collections.Specialized.StringCollection)hitList.Data[i];

                // Null entries in the hit list are skipped, and they do not advance viewIndex.
                if (sc != null)
                {
                    if (sc[0] == SeeAlsoListFlag)
                    {
                        // The leading tab leaves the Record column empty. viewIndex is not
                        // advanced, so the see-also row stays grouped under the term before it.
                        sRecordLine = "\t" + sc[1];
                        bTerm = false;
                    }
                    else
                    {
                        // Only real terms get a new view index. For example, term, see-also, term
                        // numbers the rows 1, 1, 2.
                        viewIndex++;
                        bTerm = true;
                        sRecordLine = sc[0] + "\t" + sc[1];
                    }

                    // add the list item line to the row; we are currently displaying a
                    // visible only list and can assume that there are no hidden child nodes.
                    ConnexList.AddRow(sRecordLine, viewIndex, 1, bTerm, true);
                }
            }

            SetListSettings(ConnexList, hitList.Type, bMaximized);

            m_ParentWnd.Cursor = Cursors.Default;

            SetCountDisplay(1, hitList.Data.Count);

            ConnexList.Show();

            if (bDisplayMessages && hitList.Count < (int)hitList.DataSetSize)
            {
                string sMsg = string.Format(GetMsg("TooManyHitsMsg"),
                        (int)hitList.DataSetSize);

                System.Windows.Forms.MessageBox.Show(m_ParentWnd, sMsg, Client.app.AppName);
            }
        }


        /// <summary>
        /// This command will display the collection of records selected in the online
        /// Authority Review file search.
        /// </summary>
        /// <param name="hitList">contains the list data and summary</param>
        /// <param name="bMaximized">true indicates the list is maximized;
        ///                          false indicates the list is normal size (not maximized).</param>
        /// <param name="bDisplayMessages"></param>
        //-------
        internal void OpenAuthSaveList(HitList hitList, bool bMaximized, bool bDisplayMessages)
        {
            m_ParentWnd.Cursor = Cursors.WaitCursor;

            ListBase ConnexList = CreateGenericList(hitList, "AuthSaveFileListType",
                "ListTitleAuthSaveFile");

            // The column order must match the cells written by AddAuthSaveFileRows.
            ConnexList.AddColumn(GetMsg("ASFListSlot"), true);
            ConnexList.AddColumn(GetMsg("ASFListMainEntry"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingExpires"), true);
            ConnexList.AddColumn(GetMsg("ListHeadingWorkflow"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingReview"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingReviewingInsts"), false);

            AddAuthSaveFileRows(ConnexList, hitList);

            SetListSettings(ConnexList, hitList.Type, bMaximized);

            m_ParentWnd.Cursor = Cursors.Default;

            SetCountDisplay(1, hitList.Data.Count);

            ConnexList.Show();

            if (bDisplayMessages && hitList.Count < (int)hitList.DataSetSize)
            {
                string sMsg = string.Format(GetMsg("TooManyHitsMsg"),
                        (int)hitList.DataSetSize);

                System.Windows.Forms.MessageBox.Show(m_ParentWnd, sMsg,
                    Client.app.AppName);
            }
        }


        //--CONSTANT DATA / SUBFIELDS and each of its sublists.

        /// <summary>
        /// This command will display the collection of records selected in the online
        /// Authorioty Constant Data search.
        /// </summary>
        /// <param name="hitList">contains the list data and summary</param>
        /// <param name="bMaximized">true indicates the list is maximized;
        ///                          false indicates the list is normal size (not maximized).</param>
        /// <param name="bDisplayMessages"></param>
        //-------
        internal void OpenOnlineAuthConstantDataList(HitList hitList, bool bMaximized, bool bDisplayMessages)
        {
            // This guard is needed because Data[0] is read below to get the start index.
            if (hitList.Data.Count <= 0)
                return;

            m_ParentWnd.Cursor = Cursors.WaitCursor;

            ListLib.CatListCD ConnexList = new ListLib.CatListCD((int)m_ListFont.SizeInPoints,
                m_ListFont.Name, AppDesktop.m_ci,
                m_ParentWnd.m_UserInfo.DefaultAuthConstantDataName);
            ConnexList.SelectionHandler = m_ListSelectionClickedHandler;
            ConnexList.ClosingHandler = m_ListClosingHandler;
            ConnexList.ListType = (int)hitList.Type;
            ConnexList.OnlineList = hitList.IsOnlineList();
            ConnexList.TotalDataSetCount = (int)hitList.DataSetSize;
            ConnexList.ListHelpID = "AuthConstantDataListType";
            ConnexList.Text = GetMsg("ListTitleOnlineAuthCD");
            // The caption gets the query appended only when there is one, e.g. ": smith".
            if (hitList.OriginalQuery != null && hitList.OriginalQuery != "")
                ConnexList.Text += ": " + hitList.OriginalQuery;

            ConnexList.MultiSelect = false;
            ConnexList.SetKeyForwarding(m_ParentWnd.m_Keymaps, m_ForwardKeyEvent);
            ConnexList.SearchID = hitList.Id;

            // The list is hidden before it becomes an MDI child and is filled; it appears only at
            // Show below.
            ConnexList.Hide();
            ConnexList.MdiParent = m_ParentWnd;

            StringCollection StrCollect;
            StrCollect = new StringCollection();

            ConnexList.MaxLineHeight = 1;
            ConnexList.AddColumn(GetMsg("ListHeadingName"), false);
            m_currentList = ConnexList;

            // not used; retrieve if needed
            StrCollect = (System.Collections.Specialized.StringCollection)hitList.Data[0];
            ConnexList.StartSearchIndex = ParseNumber(StrCollect[0]);

            for (int i = 0; i < hitList.Data.Count; i++)
            {
                StrCollect = (System.Collections.Specialized.StringCollection)hitList.Data[i];
                // Records with no second field or an empty name add no row, so the row count can
                // be below hitList.Data.Count while the count display still uses Data.Count.
                if (StrCollect != null &&
                    StrCollect.Count > 1 &&
                    StrCollect[1] != null &&
                    StrCollect[1].Length > 0)
                {
                    ConnexList.AddRow(StrCollect[1]);
                }
            }

            SetListSettings(ConnexList, hitList.Type, bMaximized);

            m_ParentWnd.Cursor = Cursors.Default;

            SetCountDisplay(1, hitList.Data.Count);

            ConnexList.Show();

            if (bDisplayMessages && hitList.Count < (int)hitList.DataSetSize)
            {
                string sMsg = string.Format(GetMsg("TooManyHitsMsg"),
                        (int)hitList.DataSetSize);

                System.Windows.Forms.MessageBox.Show(m_ParentWnd, sMsg, Client.app.AppName);
            }
        }



        //--AUTHORITY BROWSE display and each of its sublists.

        /// <summary>
        /// This cammand will display the collection of records selected in the online
        /// Authority Browse Root search.
        /// </summary>
        /// <param name="hitList">contains the list data and summary</param>
        /// <param name="bMaximized">true indicates the list is maximized;
        ///                          false indicates the list is normal size (not maximized).</param>
        //-------
        internal void OpenAuthRootBrowseList(HitList hitList, bool bMaximized)
        {
            // Root browse builds its own window type instead of CreateGenericList, so every
            // handler and property is set here by hand.
            ListLib.AuthListRootBrowse ConnexList = new ListLib.AuthListRootBrowse((int)m_ListFont.SizeInPoints,
                m_ListFont.Name, AppDesktop.m_ci);

            ConnexList.SelectionHandler = m_ListSelectionClickedHandler;
            ConnexList.ListType = (int)hitList.Type;
            ConnexList.ClosingHandler = m_ListClosingHandler;
            ConnexList.OnlineList = hitList.IsOnlineList();
            ConnexList.TotalDataSetCount = (int)hitList.DataSetSize;
            ConnexList.SetKeyForwarding(m_ParentWnd.m_Keymaps, m_ForwardKeyEvent);
            ConnexList.SearchID = hitList.Id;

            ConnexList.MdiParent = m_ParentWnd;

            ConnexList.ListHelpID = "AuthBrowseListType";
            ConnexList.Text = GetMsg("ListTitleAuthRootBrowse");
            if (hitList.OriginalQuery != null && hitList.OriginalQuery != "")
                ConnexList.Text += ": " + hitList.OriginalQuery;
            ConnexList.MaxLineHeight = 1;

            ConnexList.AddColumn(GetMsg("ListHeadingRootResults"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingRecords"), true);
            ConnexList.MultiSelect = false;

            StringCollection rec = (System.Collections.Specialized.StringCollection)hitList.Data[0];
            // For root browse the start index is in field 1, while the shown cells are fields 0
            // and 2. Indexes differ by list type and must match the server layout.
            ConnexList.StartSearchIndex = ParseNumber(rec[1]);

            string sRecordLine = "";
            foreach (System.Collections.Specialized.StringCollection r in hitList.Data)
            {
                try
                {
                    // If a record is too short, the catch keeps the previous sRecordLine, and
                    // AddRow still runs with it.
                    sRecordLine = String.Format("{0}\t{1}", r[0], r[2]);
                }
                catch
                {
                }

                ConnexList.AddRow(sRecordLine);
            }

            // A plus sign is shown on column 1.
            ConnexList.SetUsePlusSign(1);

            SetListSettings(ConnexList, hitList.Type, bMaximized);

            // The closest-match row is looked up and centred only after the rows are added and the
            // window is shown.
            ConnexList.Show();

            // set the selected/highlighted row to the 
            // closest match
            int nMatchRow = ConnexList.GetVisualIndex(hitList.ClosestMatchId);
            ConnexList.SetCurrentRow(nMatchRow);

            ConnexList.CenterCurrentRow();

            m_ParentWnd.Cursor = Cursors.Default;

            // The position shown is the closest match id, not 1, so the count reads as where the
            // browse landed within the retrieved rows.
            SetCountDisplay(hitList.ClosestMatchId, hitList.Data.Count);
        }

        internal void OpenAuthExpandedBrowseList(HitList hitList, bool bMaximized)
        {
            m_ParentWnd.Cursor = Cursors.WaitCursor;
            ListBase ConnexList = CreateGenericList(hitList, "AuthExpandedBrowseListType",
                "ListTitleAuthExpandedBrowse");

            ConnexList.MultiSelect = false;

            // Verify the count is gretaer than zero, to set the total count correctly
            if (hitList.DataSetSize <= 0)
                ConnexList.TotalDataSetCount = hitList.Count;
            else
                ConnexList.TotalDataSetCount = (int)hitList.DataSetSize;

            ConnexList.AddColumn(GetMsg("ListHeadingResults"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingRecords"), true);

            StringCollection rec = (System.Collections.Specialized.StringCollection)hitList.Data[0];
            // The expanded browse start index is in field 2 of the first record.
            ConnexList.StartSearchIndex = ParseNumber(rec[2]);

            string sRecordLine = "";
            string sLastTerm = "";
            int viewIndex = 0;
            bool bTerm = false;
            foreach (System.Collections.Specialized.StringCollection r in hitList.Data)
            {
                // Consecutive rows with the same heading (field 0) are grouped. Only the first row
                // of a group shows the heading and starts a new view index; later rows show just
                // the subheading and count.
                if (r[0] == sLastTerm)
                {
                    sRecordLine = String.Format("{0}\t{1}", r[1], r[3]);
                    bTerm = false;
                }
                else
                {
                    sLastTerm = r[0];
                    // The first row of a group puts the heading on its own line with the
                    // subheading indented below it. The count is pushed down by "\n" to line up
                    // with the subheading, e.g. "Smith\n     a" and "\n3".
                    sRecordLine = String.Format("{0}\t{1}", r[0] + "\n     " + r[1], "\n" + r[3]);
                    bTerm = true;
                    viewIndex++;
                }

                // This passes 0 where the authority brief list passes 1, and false as its last
                // flag.
                ConnexList.AddRow(sRecordLine, viewIndex, 0, bTerm, false);
            }

            SetListSettings(ConnexList, hitList.Type, bMaximized);

            ConnexList.Show();

            // set the selected/highlighted row to the 
            // closest match
            int nMatchRow = ConnexList.GetVisualIndex(hitList.ClosestMatchId);
            // The closest-match id is mapped to the visual row, because grouping makes rows and
            // ids differ.
            ConnexList.SetCurrentRow(nMatchRow);

            ConnexList.CenterCurrentRow();

            m_ParentWnd.Cursor = Cursors.Default;

            SetCountDisplay(hitList.ClosestMatchId, hitList.Data.Count);
        }



        //--BIBLIOGRAPHIC CONSTANT DATA.

        /// <summary>
        /// This command will display the collection of records selected in the online
        /// bibliographic Constant Data search.
        /// </summary>
        /// <param name="hitList">contains the list data and summary</param>
        /// <param name="bMaximized">true indicates the list is maximized;
        ///                          false indicates the list is normal size (not maximized).</param>
        /// <param name="bDisplayMessages"></param>
        //-------

        internal void OpenOnlineConstantDataList(HitList hitList, bool bMaximized, bool bDisplayMessages)
        {
            // The same Data[0] guard as the authority constant data list applies here.
            if (hitList.Data.Count <= 0)
                return;

            m_ParentWnd.Cursor = Cursors.WaitCursor;
            ListLib.CatListCD ConnexList = new ListLib.CatListCD((int)m_ListFont.SizeInPoints,
                m_ListFont.Name, AppDesktop.m_ci,
                m_ParentWnd.m_UserInfo.DefaultBibConstantDataName);
            ConnexList.SelectionHandler = m_ListSelectionClickedHandler;
            ConnexList.ListType = (int)hitList.Type;
            ConnexList.ClosingHandler = m_ListClosingHandler;
            ConnexList.OnlineList = hitList.IsOnlineList();
            ConnexList.TotalDataSetCount = (int)hitList.DataSetSize;
            ConnexList.SetKeyForwarding(m_ParentWnd.m_Keymaps, m_ForwardKeyEvent);
            ConnexList.SearchID = hitList.Id;

            ConnexList.MdiParent = m_ParentWnd;

            ConnexList.ListHelpID = "BibConstantDataListType";
            ConnexList.Text = GetMsg("ListTitleOnlineCD");
            if (hitList.OriginalQuery != null && hitList.OriginalQuery != "")
                ConnexList.Text += ": " + hitList.OriginalQuery;
            ConnexList.MaxLineHeight = 1;
            ConnexList.MultiSelect = false;
            m_currentList = ConnexList;

            ConnexList.AddColumn(GetMsg("ListHeadingName"), false);
            ConnexList.AddColumn(GetMsg("ListHeadingMyStatus"), false);

            // Field 0 of the first record holds the start index; field 1 holds the "prefix:name"
            // text and field 2 the status.
            StringCollection r = (System.Collections.Specialized.StringCollection)hitList.Data[0];
            ConnexList.StartSearchIndex = ParseNumber(r[0]);

            string line = "";
            string s;
            for (int i = 0; i < hitList.Data.Count; i++)
            {
                try
                {
                    r = (System.Collections.Specialized.StringCollection)hitList.Data[i];
                    line = "";
                    int c = r[1].IndexOf(':');
                    // The text after the first colon becomes the name; with no colon the whole
                    // field is kept. Bad records are dropped by the catch.
                    s = r[1].Substring(c + 1);
                    line = String.Format("{0}\t{1}", s, r[2]);
                    ConnexList.AddRow(line);
                }
                catch
                {
                }
            }

            SetListSettings(ConnexList, hitList.Type, bMaximized);

            m_ParentWnd.Cursor = Cursors.Default;

            SetCountDisplay(1, hitList.Data.Count);

            ConnexList.Show();

            if (bDisplayMessages && hitList.Count < (int)hitList.DataSetSize)
            {
                string sMsg = string.Format(GetMsg("TooManyHitsMsg"),
                        (int)hitList.DataSetSize);

                System.Windows.Forms.MessageBox.Show(m_ParentWnd, sMsg, Client.app.AppName);
            }
        }
        #endregion

    }
}
