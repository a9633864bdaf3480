/*
 * Builds list windows for search hit lists and refills them later. OpenBibSaveList and
 * OpenOlucBrowseList create a new window, add columns and rows, and show it. ReopenList takes a
 * HitList, adds it to m_HitLists by its Type, and hands it to a type-specific Reopen method that
 * works on the window GetList returns for that type. Most Reopen methods follow one sequence:
 * capture column widths, visibility and order; clear the rows; set the search id and reset the
 * sort order; add rows from the hit list's data; reapply the sort held in the shared fields
 * m_sLastSortColumn and m_eLastSortType; position the current row; restore the column settings;
 * and update the count display. Each method that fills a window sets the parent window's wait
 * cursor first and puts the default cursor back before the count display is updated.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Windows.Forms;

using UtilityLib;
using DataLib;
using ListLib;
using CatRecordLib;
using TemplateEditor;

namespace Connex
{
    internal partial class ListManager
    {
        /// <summary>
        /// Creates a new window of type BibSaveFileListType for a saved-record hit list and shows
        /// it. bMaximized goes to SetListSettings together with the hit list's type, and
        /// bDisplayMessages only controls the warning at the end.
        /// </summary>
        internal void OpenBibSaveList(HitList hitList, bool bMaximized, bool bDisplayMessages)
        {
            // The wait cursor stays on the parent window while columns and rows are built, and is
            // reset before the counter is set and the window is shown.
            m_ParentWnd.Cursor = Cursors.WaitCursor;
            // CreateGenericList receives the list-type key and the key for the window title, and
            // the list it returns has no columns yet.
            ListBase aList = CreateGenericList(hitList, "BibSaveFileListType", "ListTitleSaveFile");
       
            // Sixteen columns are added, each heading looked up through GetMsg by its key. The
            // second argument is passed as given and is true only for the slot and expires
            // columns.
            aList.AddColumn(GetMsg("ListHeadingSlot"), true);                      
            aList.AddColumn(GetMsg("ListHeadingContributorSlashCreator"), false);  
            aList.AddColumn(GetMsg("ListHeadingTitle"), false);                    
            aList.AddColumn(GetMsg("ListHeadingModified"), false);                 
            aList.AddColumn(GetMsg("ListHeadingExpires"), true);                   
            aList.AddColumn(GetMsg("ListHeadingWorkflow"),  false);                
            aList.AddColumn(GetMsg("ListHeadingSource"),  false);
            aList.AddColumn( GetMsg("ListHeadingDelHoldings"), false);             
            aList.AddColumn( GetMsg("ListHeadingExport"), false);                  
            aList.AddColumn( GetMsg("ListHeadingLabel"), false);                   
            aList.AddColumn( GetMsg("ListHeadingProduce"), false);                 
            aList.AddColumn(GetMsg("ListHeadingUpdateHoldings"), false);           
            aList.AddColumn(GetMsg("ListHeadingValidate"), false);                 
            aList.AddColumn(GetMsg("ListHeadingMyStatus"), false);                 
            aList.AddColumn(GetMsg("ListHeadingReview"), false);                   
            aList.AddColumn(GetMsg("ListHeadingReviewingInsts"), false);
            // Rows are added only after every column exists. ReopenBibSaveList fills its rows
            // through the same helper, so a first open and a reopen build rows the same way.
            AddSaveFileRows(aList, hitList);

            SetListSettings(aList, hitList.Type, bMaximized);

            m_ParentWnd.Cursor = Cursors.Default;

            // The counter starts at position 1 of the number of entries in hitList.Data, not of
            // the full result size.
            SetCountDisplay(1, hitList.Data.Count);

            aList.Show();

            // The warning appears only when messages are requested and the list holds fewer hits
            // than the whole result. With Count 500 and DataSetSize 1200, the TooManyHitsMsg text
            // is formatted with 1200 and shown over the parent window, with the application name
            // as caption.
            if ((bDisplayMessages == true) && 
                (hitList.Count < hitList.DataSetSize))
            { 
                string msg = string.Format( GetMsg("TooManyHitsMsg"), (int) hitList.DataSetSize);
                MessageBox.Show(m_ParentWnd, msg,  Client.app.AppName);
            }
        }

        /// <summary>
        /// Creates and shows a single-select window for a browse hit list, then makes the hit
        /// list's closest match the current row and centres it.
        /// </summary>
        internal void OpenOlucBrowseList(HitList hitList, bool bMaximized)
        {
            m_ParentWnd.Cursor = Cursors.WaitCursor;
            ListBase aList = CreateGenericList(hitList, "BibBrowseListType", "ListTitleWCBrowse");
            aList.MultiSelect = false;

            // A DataSetSize of zero or less falls back to the number of hits held. DataSetSize 0
            // with Count 20 gives 20, while DataSetSize 340 gives 340 whatever Count is.
            if (hitList.DataSetSize <= 0)
            {
                aList.TotalDataSetCount = hitList.Count;
            }
            else
            {
                aList.TotalDataSetCount = (int)hitList.DataSetSize;
            }
         
            aList.AddColumn(GetMsg("ListHeadingResults"), false);
            aList.AddColumn(GetMsg("ListHeadingRecords"), true);

            // hitList.Data must hold at least one StringCollection with at least two strings,
            // because the second string of the first entry is parsed into StartSearchIndex.
            StringCollection totalDataSetNumber = (StringCollection)hitList.Data[0];
            aList.StartSearchIndex = ParseNumber(totalDataSetNumber[1]);

            string rowData = "";
            // Each entry needs at least three strings. The first and third become the two
            // tab-separated columns, and the second is not shown. For the strings "abc", "7", "12"
            // the row text becomes "ABC\t12" after ToUpper.
            foreach (StringCollection entry in hitList.Data)
            {
                rowData = String.Format("{0}\t{1}", entry[0], entry[2]);
                rowData = rowData.ToUpper();
                aList.AddRow(rowData);
            }

            SetListSettings(aList, hitList.Type, bMaximized);
            aList.SetUsePlusSign(1);
            aList.Show();

            // Positioning happens after Show. ClosestMatchId is converted with GetVisualIndex
            // before it becomes the current row, and the unconverted ClosestMatchId is passed to
            // SetCountDisplay as the current position.
            int x = aList.GetVisualIndex(hitList.ClosestMatchId);
            aList.SetCurrentRow(x);
            aList.CenterCurrentRow();
            m_ParentWnd.Cursor = Cursors.Default;
            SetCountDisplay(hitList.ClosestMatchId, hitList.Data.Count);
        }


        /// <summary>
        /// Routes a hit list to the Reopen method for its Type, passing bPageUp through unchanged.
        /// Every handled type is added to m_HitLists before its window is refilled, so the hit list
        /// is registered even if the refill then throws.
        /// </summary>
        public void ReopenList(HitList hitList, bool bPageUp)
        {
            switch (hitList.Type)
            {
                case HitList.ListType.onlineBibOlucBrief:
                    m_HitLists.Add(hitList);
                    ReopenOlucBriefTruncList(hitList, bPageUp);
                    break;
                case HitList.ListType.onlineBibOlucGLIMIRBrief:
                    m_HitLists.Add(hitList);
                    ReopenGlimirBriefTruncList(hitList, bPageUp);
                    break;
                case HitList.ListType.onlineBibMCSTrunc:
                    m_HitLists.Add(hitList);
                    ReopenMCSCatTruncList(hitList, bPageUp);
                    break;
                case HitList.ListType.onlineBibOlucScanTitle:
                    m_HitLists.Add(hitList);
                    ReopenOlucBrowseList(hitList, bPageUp);
                    break;
                case HitList.ListType.onlineBibCatSave:
                    m_HitLists.Add(hitList);
                    ReopenBibSaveList(hitList, bPageUp);
                    break;
                case HitList.ListType.onlineBibConstantData:
                    m_HitLists.Add(hitList);
                    ReopenOnlineConstantDataList(hitList, bPageUp);
                    break;
                case HitList.ListType.onlineAuthBrief:
                    m_HitLists.Add(hitList);
                    ReopenAuthBriefList(hitList, bPageUp);
                    break;
                case HitList.ListType.onlineAuthHistoryBrief:
                    m_HitLists.Add(hitList);
                    ReopenAuthHistoryBriefList(hitList, bPageUp);
                    break;
                case HitList.ListType.onlineAuthHistoryRootScan:
                    m_HitLists.Add(hitList);
                    ReopenAuthHistoryRootBrowseList(hitList, bPageUp);
                    break;
                case HitList.ListType.onlineFENNEBEXBrief:
                    m_HitLists.Add(hitList);
                    ReopenFENNEBEXBriefList(hitList, bPageUp);
                    break;
                case HitList.ListType.onlineAuthRootScan:
                    m_HitLists.Add(hitList);
                    ReopenAuthRootBrowseList(hitList, bPageUp);
                    break;
                case HitList.ListType.onlineAuthExpandedScan:
                    m_HitLists.Add(hitList);
                    ReopenAuthExpandedBrowseList(hitList, bPageUp);
                    break;
                case HitList.ListType.onlineNews:
                    m_HitLists.Add(hitList);
                    ReopenOnlineNewsList(hitList, bPageUp);
                    break;
                case HitList.ListType.onlineAuthConstantData:
                    m_HitLists.Add(hitList);
                    ReopenOnlineAuthConstantDataList(hitList, bPageUp);
                    break;
                case HitList.ListType.onlineAuthSave:
                    m_HitLists.Add(hitList);
                    ReopenOnlineAuthSaveList(hitList, bPageUp);
                    break;
                case HitList.ListType.onlineAuthReview:
                    m_HitLists.Add(hitList);
                    ReopenOnlineAuthReviewList(hitList, bPageUp);
                    break;
                case HitList.ListType.onlineBibReview:
                    m_HitLists.Add(hitList);
                    ReopenOnlineBibReviewList(hitList, bPageUp);
                    break;
                case HitList.ListType.onlineBibZENDATRABriefList:
                    m_HitLists.Add(hitList);
                    ReopenZENDATRABriefTruncList(hitList, bPageUp);
                    break;
                case HitList.ListType.onlineBibZENDATRAScanList:
                    m_HitLists.Add(hitList);
                    ReopenZENDATRABrowseList(hitList, bPageUp);
                    break;
                // Keyword lists are neither added to m_HitLists nor refilled here. The default
                // case does the same for any type not listed.
                case HitList.ListType.onlineKeyword:
                    break;
                case HitList.ListType.onlineBibZENDATRASaveList:
                    m_HitLists.Add(hitList);
                    ReopenOnlineZENDATRASaveList(hitList, bPageUp);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Refills the existing news list window with three text columns per entry, then moves to
        /// its first or last row.
        /// </summary>
        private void ReopenOnlineNewsList(HitList hitList, bool bPageUp)
        {
            m_ParentWnd.Cursor = Cursors.WaitCursor;
            //Saves User Modified Column Sizes etc
            string stroriginalcolumnwidth = null;
            string strshowcolumn = null;
            string strcolumnorder = null;

            ListBase aList = GetList(hitList.Type);
            stroriginalcolumnwidth = aList.ColumnWidths;

            strshowcolumn = aList.GetColumnShowStates();

            strcolumnorder = aList.GetColumnOrder();


            // Rows are cleared first, then SearchID takes this hit list's Id. ReInit and Refresh
            // both run before any new row is added.
            aList.RemoveAllRows(false);
            aList.SearchID = hitList.Id;
            aList.ReInit();
            aList.Refresh();



            // The sort order is reset before rows are added, and the last recorded sort is
            // reapplied only after every row is in.
            aList.ResetSortOrder();

            //Has Just Onscreen Start Date (Not OverAll Start Date)
            StringCollection totalDataSetNumber = (StringCollection)hitList.Data[0];
            // Only the first string of the first entry is parsed. Data[0] is read outside the try
            // block, so an empty Data throws here instead of showing the error message.
            aList.StartSearchIndex = ParseNumber(totalDataSetNumber[0]);
            aList.TotalDataSetCount = (int)hitList.DataSetSize;

            string rowData = "";
            // Each entry needs at least four strings. The first is not displayed, and the second
            // to fourth become tab-separated columns.
            for (int i = 0; i < hitList.Data.Count; ++i)
            {
                try
                {
                    // Get the individual record
                    StringCollection entry = (StringCollection)hitList.Data[i];
                    rowData = string.Format("{0}\t{1}\t{2}", entry[1], entry[2], entry[3]);
                    aList.AddRow(rowData);
                }
                catch (Exception)
                {
                    // A bad entry shows the generic error with the " (l-6)" suffix and the loop
                    // goes on, so one message appears per bad entry. An entry with fewer than four
                    // strings, or one that is not a StringCollection, counts as bad.
                    MessageBox.Show(m_ParentWnd, GetMsg("GenericError") + " (l-6)", Client.app.AppName);
                }

            }



            //Should Resolve Beginning Set of Rows Out of Order Issue
            if (m_sLastSortColumn.Length > 0)
            {
                // m_sLastSortColumn and m_eLastSortType are fields of this class shared by every
                // list it refills. An empty column name means no sort is reapplied, and after a
                // sort the selection is cleared.
                aList.Sort(m_sLastSortColumn, m_eLastSortType);
                aList.ResetSelected();
            }


            int TotalDataSetCount = 0;

            // The total shown is the larger of DataSetSize and Count. DataSetSize 250 with Count
            // 50 gives 250, while DataSetSize 0 with Count 12 gives 12.
            if (hitList.DataSetSize > hitList.Count)
            {
                TotalDataSetCount = (int)hitList.DataSetSize;
            }
            else
            {
                TotalDataSetCount = hitList.Count;
            }

            //Move To Start of List

            int CurrentCount = 1;

            // When bPageUp is true, the list scrolls to the bottom and the position is the page's
            // last hit: StartSearchIndex 51 with Count 50 gives 100. Otherwise the first row
            // becomes current and the position is StartSearchIndex itself, 51.
            if (bPageUp == true)
            {
                CurrentCount = (aList.StartSearchIndex + hitList.Count) - 1;
                aList.ScrollToBottom();
            }
            else
            {
                aList.SetCurrentRow(0);
                CurrentCount = aList.StartSearchIndex;
            }

            m_ParentWnd.Cursor = Cursors.Default;
            SetCountDisplay(CurrentCount, TotalDataSetCount);

        }

        /// <summary>
        /// Refills the existing constant-data list window with two columns per entry, taken from
        /// the second and third strings.
        /// </summary>
        private void ReopenOnlineConstantDataList(HitList hitList, bool bPageUp)
        {
            m_ParentWnd.Cursor = Cursors.WaitCursor;
            //Saves User Modified Column Sizes etc
            string stroriginalcolumnwidth = null;
            string strshowcolumn = null;
            string strcolumnorder = null;

            ListBase aList = GetList(hitList.Type);
            stroriginalcolumnwidth = aList.ColumnWidths;

            strshowcolumn = aList.GetColumnShowStates();

            strcolumnorder = aList.GetColumnOrder();


            aList.RemoveAllRows(false);
            aList.SearchID = hitList.Id;
            aList.ReInit();
            aList.Refresh();



            aList.ResetSortOrder();

            //Has Just Onscreen Start Date (Not OverAll Start Date)
            StringCollection totalDataSetNumber = (StringCollection)hitList.Data[0];
            // The start index comes from the first string of Data[0]. An empty Data throws here,
            // before the loop and outside its try block.
            aList.StartSearchIndex = ParseNumber(totalDataSetNumber[0]);
            aList.TotalDataSetCount = (int)hitList.DataSetSize;

            string rowData = "";
            for (int i = 0; i < hitList.Data.Count; ++i)
            {
                try
                {
                    // Get the individual record
                    StringCollection entry = (StringCollection)hitList.Data[i];
                    //Drop Line #
                    int pos = entry[1].IndexOf(':');
                    // Everything up to and including the first colon is removed, so "3:heading"
                    // gives "heading" and "a:b:c" gives "b:c". With no colon, IndexOf returns -1
                    // and Substring(0) keeps the whole string.
                    string Data = entry[1].Substring(pos + 1);
                    rowData = string.Format("{0}\t{1}", Data, entry[2]);
                    aList.AddRow(rowData);
                }
                catch (Exception)
                {
                    // Entries that fail, for example with fewer than three strings or a null
                    // second string, show the generic error and are skipped. The remaining entries
                    // are still added.
                    MessageBox.Show(m_ParentWnd, GetMsg("GenericError") + " (l-6)", Client.app.AppName);
                }

            }



            //Should Resolve Beginning Set of Rows Out of Order Issue
            if (m_sLastSortColumn.Length > 0)
            {
                aList.Sort(m_sLastSortColumn, m_eLastSortType);
                aList.ResetSelected();
            }


            int TotalDataSetCount = 0;

            // The total follows the same rule as the news list and is the larger of DataSetSize
            // and Count.
            if (hitList.DataSetSize > hitList.Count)
            {
                TotalDataSetCount = (int)hitList.DataSetSize;
            }
            else
            {
                TotalDataSetCount = hitList.Count;
            }

            //Move To Start of List

            int CurrentCount = 1;

            // With StartSearchIndex 1 and 20 hits, bPageUp gives position 20 after scrolling to
            // the bottom, and otherwise position 1 with the first row current.
            if (bPageUp == true)
            {
                CurrentCount = (aList.StartSearchIndex + hitList.Count) - 1;
                aList.ScrollToBottom();
            }
            else
            {
                aList.SetCurrentRow(0);
                CurrentCount = aList.StartSearchIndex;
            }

            m_ParentWnd.Cursor = Cursors.Default;
            SetCountDisplay(CurrentCount, TotalDataSetCount);

        }

        /// <summary>
        /// Refills the saved-record list window through AddSaveFileRows. It then restores the
        /// column widths, visibility and order captured before the rows were removed.
        /// </summary>
        private void ReopenBibSaveList(HitList hitList, bool bPageUp)
        {
            m_ParentWnd.Cursor = Cursors.WaitCursor;
            //Saves User Modified Column Sizes etc
            string lastcolumnwidth = null;
            string laststrshowcolumn = null;
            string laststrcolumnorder = null;

            ListBase aList = GetList(hitList.Type);
            // The layout is read before RemoveAllRows so it can be written back at the end of the
            // method.
            lastcolumnwidth = aList.ColumnWidths;

            laststrshowcolumn = aList.GetColumnShowStates();

            laststrcolumnorder = aList.GetColumnOrder();

            aList.RemoveAllRows(false);
            aList.SearchID = hitList.Id;
            aList.ReInit();
            // Unlike the news and constant-data refills, this method has no Refresh and never
            // assigns StartSearchIndex. The position below uses whatever value the list holds
            // after AddSaveFileRows.
            aList.ResetSortOrder();
            // TotalDataSetCount is set before the rows are added.
            aList.TotalDataSetCount = (int)hitList.DataSetSize;

            AddSaveFileRows(aList, hitList);

            //Should Resolve Beginning Set of Rows Out of Order Issue
            if (m_sLastSortColumn.Length > 0)
            {
                aList.Sort(m_sLastSortColumn, m_eLastSortType);
                aList.ResetSelected();
            }


            int TotalDataSetCount = 0;

            if (hitList.DataSetSize > hitList.Count)
            {
                TotalDataSetCount = (int)hitList.DataSetSize;
            }
            else
            {
                TotalDataSetCount = hitList.Count;
            }

            //Move To Start of List

            int CurrentCount = 1;

            // Positioning uses the same arithmetic as the other refills: the page's last hit when
            // bPageUp is true, otherwise StartSearchIndex with the first row current.
            if (bPageUp == true)
            {
                CurrentCount = (aList.StartSearchIndex + hitList.Count) - 1;
                aList.ScrollToBottom();
            }
            else
            {
                aList.SetCurrentRow(0);
                CurrentCount = aList.StartSearchIndex;
            }

            // The layout is restored last, after rows, sorting and row positioning, so the rebuilt
            // window keeps the widths, visible columns and order it had before.
            aList.ColumnWidths = lastcolumnwidth;
            aList.SetColumnShowStates(laststrshowcolumn);
            aList.SetColumnOrder(laststrcolumnorder);

            m_ParentWnd.Cursor = Cursors.Default;
            SetCountDisplay(CurrentCount, TotalDataSetCount);
        }

        /// <summary>
        /// Refills the bibliographic review list window through AddBibReviewFileRows. It uses the
        /// same capture, sort, position and restore steps as ReopenBibSaveList.
        /// </summary>
        private void ReopenOnlineBibReviewList(HitList hitList, bool bPageUp)
        {
            m_ParentWnd.Cursor = Cursors.WaitCursor;
            //Saves User Modified Column Sizes etc
            string stroriginalcolumnwidth = null;
            string strshowcolumn = null;
            string strcolumnorder = null;

            ListBase aList = GetList(hitList.Type);
            stroriginalcolumnwidth = aList.ColumnWidths;

            strshowcolumn = aList.GetColumnShowStates();

            strcolumnorder = aList.GetColumnOrder();

            aList.RemoveAllRows(false);
            aList.SearchID = hitList.Id;
            aList.ReInit();
            aList.ResetSortOrder();
            aList.TotalDataSetCount = (int)hitList.DataSetSize;


            // As in ReopenBibSaveList, StartSearchIndex is not assigned here. The page-up position
            // therefore depends on the value the list holds once AddBibReviewFileRows returns.
            AddBibReviewFileRows(aList, hitList);


            //Should Resolve Beginning Set of Rows Out of Order Issue
            if (m_sLastSortColumn.Length > 0)
            {
                aList.Sort(m_sLastSortColumn, m_eLastSortType);
                aList.ResetSelected();
            }


            int TotalDataSetCount = 0;

            if (hitList.DataSetSize > hitList.Count)
            {
                TotalDataSetCount = (int)hitList.DataSetSize;
            }
            else
            {
                TotalDataSetCount = hitList.Count;
            }

            //Move To Start of List

            int CurrentCount = 1;

            if (bPageUp == true)
            {
                CurrentCount = (aList.StartSearchIndex + hitList.Count) - 1;
                aList.ScrollToBottom();
            }
            else
            {
                aList.SetCurrentRow(0);
                CurrentCount = aList.StartSearchIndex;
            }

            //The Below Has To Be Called After At Least One Row Added
            aList.ColumnWidths = stroriginalcolumnwidth;
            aList.SetColumnShowStates(strshowcolumn);
            aList.SetColumnOrder(strcolumnorder);
   
            m_ParentWnd.Cursor = Cursors.Default;
            SetCountDisplay(CurrentCount, TotalDataSetCount);
        }



        /// <summary>
        /// Refills the authority brief list window. An entry whose first string equals the see-also
        /// flag is added under the row number of the entry before it, instead of starting a new row
        /// number.
        /// </summary>
        private void ReopenAuthBriefList(HitList hitList, bool bPageUp)
        {
            m_ParentWnd.Cursor = Cursors.WaitCursor;

            //Saves User Modified Column Sizes etc
            string lastcolumnwidth = null;
            string laststrshowcolumn = null;
            string laststrcolumnorder = null;

            ListBase aList = GetList(hitList.Type);
            lastcolumnwidth = aList.ColumnWidths;

            laststrshowcolumn = aList.GetColumnShowStates();

            laststrcolumnorder = aList.GetColumnOrder();

            // Here TotalDataSetCount and StartSearchIndex are set before ResetSortOrder and
            // SearchID. ReInit runs only after all rows and the sort, the reverse of most other
            // refills.
            aList.RemoveAllRows(false);
            //setup for Add

            aList.TotalDataSetCount = (int)hitList.DataSetSize;

            StringCollection sColumns = new StringCollection();
            StringCollection totalDataSetNumber = (StringCollection)hitList.Data[0];
            // Data must hold at least one entry. A null first entry throws here, even though the
            // loop below skips null entries.
            aList.StartSearchIndex = ParseNumber(totalDataSetNumber[0]);
            aList.ResetSortOrder();
            aList.SearchID = hitList.Id;

            string rowData = "";
            StringCollection entry = null;
            // row counts unflagged entries, starting at 0, and grows only when an unflagged entry
            // is met.
            int row = 0;
            bool firstLevelConcrolled = true;

            // The flag text is read from the desktop's system resources for the culture in
            // AppDesktop.m_ci. The comparison below is an exact, case-sensitive match against that
            // string.
            String strFlagValue = AppDesktop.m_SystemResourceMgr.GetString("SeeAlsoListFlag", AppDesktop.m_ci);

            for (int i = 0; i < hitList.Data.Count; ++i)
            {
                // Get the individual record
                entry = (StringCollection)hitList.Data[i];

                if (entry != null)
                {
                    // Entries ("Smith", "a"), (flag, "b"), ("Jones", "c") become "Smith\ta" with
                    // row 1 and true, "\tb" with row 1 and false, and "Jones\tc" with row 2 and
                    // true. A flagged first entry gets row 0, because no unflagged entry has been
                    // counted yet.
                    if (entry[0] == strFlagValue)
                    {
                        rowData = "\t" + entry[1];
                        firstLevelConcrolled = false;
                    }
                    else
                    {
                        ++row;
                        firstLevelConcrolled = true;
                        rowData = entry[0] + "\t" + entry[1];
                    }
                    
                    aList.AddRow(rowData, row, 1, firstLevelConcrolled, true);
                }
            }

            // The last sort is reapplied only when one is recorded, but ResetSelected runs in
            // either case.
            if (m_sLastSortColumn.Length > 0)
            {
                aList.Sort(m_sLastSortColumn, m_eLastSortType);
            }

            aList.ResetSelected();
            aList.ReInit();

            // The layout is restored straight after ReInit and before the current row is
            // positioned.
            aList.ColumnWidths = lastcolumnwidth;
            aList.SetColumnShowStates(laststrshowcolumn);
            aList.SetColumnOrder(laststrcolumnorder);


            int TotalDataSetCount = 0;

            if (hitList.DataSetSize > hitList.Count)
            {
                TotalDataSetCount = (int)hitList.DataSetSize;
            }
            else
            {
                TotalDataSetCount = hitList.Count;
            }

            //Move To Start of List

            int CurrentCount = 1;

            if (bPageUp == true)
            {
                CurrentCount = (aList.StartSearchIndex + hitList.Count) - 1;
                aList.ScrollToBottom();
            }
            else
            {
                aList.SetCurrentRow(0);
                CurrentCount = aList.StartSearchIndex;
            }


            m_ParentWnd.Cursor = Cursors.Default;
            SetCountDisplay(CurrentCount, TotalDataSetCount);
        }

        /// <summary>
        /// Refills the authority constant-data list window with one column per entry, taken from
        /// the entry's second string.
        /// </summary>
        private void ReopenOnlineAuthConstantDataList(HitList hitList, bool bPageUp)
        {
            m_ParentWnd.Cursor = Cursors.WaitCursor;
            //Saves User Modified Column Sizes etc
            string stroriginalcolumnwidth = null;
            string strshowcolumn = null;
            string strcolumnorder = null;

            ListBase aList = GetList(hitList.Type);
            stroriginalcolumnwidth = aList.ColumnWidths;

            strshowcolumn = aList.GetColumnShowStates();

            strcolumnorder = aList.GetColumnOrder();


            aList.RemoveAllRows(false);
            aList.SearchID = hitList.Id;
            //Resolves Sort Out Of Order Issue
            aList.ResetSortOrder();

            //Has Just Onscreen Start Date (Not OverAll Start Date)
            StringCollection totalDataSetNumber = (StringCollection)hitList.Data[0];
            // Data[0] must exist and hold at least one string, because it is read before any null
            // check.
            aList.StartSearchIndex = ParseNumber(totalDataSetNumber[0]);
            aList.TotalDataSetCount = (int)hitList.DataSetSize;
            string rowData = "";
            for (int i = 0; i < hitList.Data.Count; ++i)
            {
                StringCollection entry = (StringCollection)hitList.Data[i];
                if (entry != null)
                {
                    // Null entries, and entries whose second string is null or empty, are skipped,
                    // so the window can hold fewer rows than hitList.Count. The position and total
                    // below still use Count and DataSetSize.
                    if (entry[1] != null && entry[1].Length > 0)
                    {
                        rowData = entry[1];
                        aList.AddRow(rowData);
                    }
                }
            }

            //Should Resolve Beginning Set of Rows Out of Order Issue
            if (m_sLastSortColumn.Length > 0)
            {
                aList.Sort(m_sLastSortColumn, m_eLastSortType);
                aList.ResetSelected();
            }

            // ReInit runs after the rows and the sort here, and the layout is restored straight
            // after it.
            aList.ReInit();
            //The Below Has To Be Called After At Least One Row Added
            aList.ColumnWidths = stroriginalcolumnwidth;
            aList.SetColumnShowStates(strshowcolumn);
            aList.SetColumnOrder(strcolumnorder);

            int TotalDataSetCount = 0;

            if (hitList.DataSetSize > hitList.Count)
            {
                TotalDataSetCount = (int)hitList.DataSetSize;
            }
            else
            {
                TotalDataSetCount = hitList.Count;
            }

            //Move To Start of List

            int CurrentCount = 1;

            if (bPageUp == true)
            {
                CurrentCount = (aList.StartSearchIndex + hitList.Count) - 1;
                aList.ScrollToBottom();
            }
            else
            {
                aList.SetCurrentRow(0);
                CurrentCount = aList.StartSearchIndex;
            }

            m_ParentWnd.Cursor = Cursors.Default;
            SetCountDisplay(CurrentCount, TotalDataSetCount);

        }

        /// <summary>
        /// Refills the authority saved-record list window through AddAuthSaveFileRows. Its steps
        /// match ReopenBibSaveList, with the layout restored last.
        /// </summary>
        private void ReopenOnlineAuthSaveList(HitList hitList, bool bPageUp)
        {
            m_ParentWnd.Cursor = Cursors.WaitCursor;
            //Saves User Modified Column Sizes etc
            string stroriginalcolumnwidth = null;
            string strshowcolumn = null;
            string strcolumnorder = null;

            ListBase aList = GetList(hitList.Type);
            stroriginalcolumnwidth = aList.ColumnWidths;

            strshowcolumn = aList.GetColumnShowStates();

            strcolumnorder = aList.GetColumnOrder();


            aList.RemoveAllRows(false);
            //setup for Add
            aList.SearchID = hitList.Id;
            aList.ReInit();
            aList.ResetSortOrder();
            // As with the other save-file refill, StartSearchIndex is left to whatever the list
            // holds after AddAuthSaveFileRows.
            aList.TotalDataSetCount = (int)hitList.DataSetSize;

            AddAuthSaveFileRows(aList, hitList);

            //Should Resolve Beginning Set of Rows Out of Order Issue
            if (m_sLastSortColumn.Length > 0)
            {
                aList.Sort(m_sLastSortColumn, m_eLastSortType);
                aList.ResetSelected();
            }


            int TotalDataSetCount = 0;

            if (hitList.DataSetSize > hitList.Count)
            {
                TotalDataSetCount = (int)hitList.DataSetSize;
            }
            else
            {
                TotalDataSetCount = hitList.Count;
            }

            //Move To Start of List

            int CurrentCount = 1;

            if (bPageUp == true)
            {
                CurrentCount = (aList.StartSearchIndex + hitList.Count) - 1;
                aList.ScrollToBottom();
            }
            else
            {
                aList.SetCurrentRow(0);
                CurrentCount = aList.StartSearchIndex;
            }

            //The Below Has To Be Called After At Least One Row Added
            aList.ColumnWidths = stroriginalcolumnwidth;
            aList.SetColumnShowStates(strshowcolumn);
            aList.SetColumnOrder(strcolumnorder);

            m_ParentWnd.Cursor = Cursors.Default;
            SetCountDisplay(CurrentCount, TotalDataSetCount);
        }

        /// <summary>
        /// Refills the authority review list window through AddAuthReviewFileRows, following the
        /// same steps as the save-file refills.
        /// </summary>
        private void ReopenOnlineAuthReviewList(HitList hitList, bool bPageUp)
        {
            m_ParentWnd.Cursor = Cursors.WaitCursor;
            //Saves User Modified Column Sizes etc
            string stroriginalcolumnwidth = null;
            string strshowcolumn = null;
            string strcolumnorder = null;

            ListBase aList = GetList(hitList.Type);
            stroriginalcolumnwidth = aList.ColumnWidths;

            strshowcolumn = aList.GetColumnShowStates();

            strcolumnorder = aList.GetColumnOrder();


            aList.RemoveAllRows(false);
            aList.SearchID = hitList.Id;
            aList.ReInit();
            aList.ResetSortOrder();
            aList.TotalDataSetCount = (int)hitList.DataSetSize;

            AddAuthReviewFileRows(aList, hitList);
            //Should Resolve Beginning Set of Rows Out of Order Issue
            if (m_sLastSortColumn.Length > 0)
            {
                aList.Sort(m_sLastSortColumn, m_eLastSortType);
                aList.ResetSelected();
            }


            int TotalDataSetCount = 0;

            if (hitList.DataSetSize > hitList.Count)
            {
                TotalDataSetCount = (int)hitList.DataSetSize;
            }
            else
            {
                TotalDataSetCount = hitList.Count;
            }

            //Move To Start of List

            int CurrentCount = 1;

            if (bPageUp == true)
            {
                CurrentCount = (aList.StartSearchIndex + hitList.Count) - 1;
                aList.ScrollToBottom();
            }
            else
            {
                aList.SetCurrentRow(0);
                CurrentCount = aList.StartSearchIndex;
            }

            //The Below Has To Be Called After At Least One Row Added
            aList.ColumnWidths = stroriginalcolumnwidth;
            aList.SetColumnShowStates(strshowcolumn);
            aList.SetColumnOrder(strcolumnorder);

            m_ParentWnd.Cursor = Cursors.Default;
            SetCountDisplay(CurrentCount, TotalDataSetCount);
        }



        /// <summary>
        /// Chooses the brief or the truncated layout for a brief/truncated hit list. The choice is
        /// timed between start and stop log events of the same name.
        /// </summary>
        internal void ReopenOlucBriefTruncList(HitList hitList, bool bPageUp)
        {
            Utility.StartLogEvent("Re-OpenOlucBriefTruncList");

            // The choice stored on the parent window decides. An explicit brief or truncated
            // setting is used as it stands, while the system default, full record and any other
            // value fall through to the size test below.
            switch (m_ParentWnd.m_eWCSearchResultsListChoice)
            {
                // If there are five or fewer hits, just open the brief list.
                case AppDesktop.WCSearchResultListType.eSystemDefaultList:
                case AppDesktop.WCSearchResultListType.eFullRecord:
                default:
                    // Five or fewer hits get the brief layout, six or more the truncated one. The hits are
                    // the whole result (as when the list opened), not the entries of the page just fetched:
                    // a last page of five or fewer keeps the truncated columns the list window has.
                    if (hitList.DataSetSize <= 5)
                    {
                        ReopenOlucBriefList(hitList, bPageUp);
                    }
                    else
                    {
                        ReopenOlucTruncatedList(hitList, bPageUp);
                    }
                    break;
                case AppDesktop.WCSearchResultListType.eBriefList:
                    ReopenOlucBriefList(hitList, bPageUp);
                    break;
                case AppDesktop.WCSearchResultListType.eTruncatedList:
                    ReopenOlucTruncatedList(hitList, bPageUp);
                    break;
            }

            Utility.StopLogEvent("Re-OpenOlucBriefTruncList", "");
        }



        /// <summary>
        /// Refills the window with the brief layout, where each non-null OLUCBriefTruncListEntry
        /// becomes one row built by BuildOLUCBriefEntry.
        /// </summary>
        internal void ReopenOlucBriefList(HitList hitList, bool bPageUp)
        {
            Utility.StartLogEvent("ReopenOlucBriefList");

            m_ParentWnd.Cursor = Cursors.WaitCursor;
            //Saves User Modified Column Sizes etc
            string lastcolumnwidth = null;
            string laststrshowcolumn = null;
            string laststrcolumnorder = null;

            ListBase aList = GetList(hitList.Type);
            lastcolumnwidth = aList.ColumnWidths;

            laststrshowcolumn = aList.GetColumnShowStates();

            laststrcolumnorder = aList.GetColumnOrder();

            aList.RemoveAllRows(false);
            //setup for Add
            aList.SearchID = hitList.Id;
            aList.ReInit();
            aList.ResetSortOrder();
            aList.TotalDataSetCount = (int)hitList.DataSetSize;

            // hitList must be an OnlineWCMiniRecList, otherwise this cast throws. Its Data holds
            // OLUCBriefTruncListEntry objects.
            ArrayList theData = ((OnlineWCMiniRecList)hitList).Data;

            OLUCBriefTruncListEntry totalDataSetNumber = (OLUCBriefTruncListEntry)theData[0];
            // The first entry's RelativeRecNumber gives StartSearchIndex. A null first entry
            // throws here, although the loop skips null entries.
            aList.StartSearchIndex = ParseNumber(totalDataSetNumber.RelativeRecNumber);
            aList.MaxLineHeight = 4;

            StringBuilder rowData;
            for (int i = 0; i < theData.Count; ++i)
            {
                totalDataSetNumber = (OLUCBriefTruncListEntry)theData[i];
                if (totalDataSetNumber != null)
                {
                    rowData = new StringBuilder();
                    rowData.Append(BuildOLUCBriefEntry(totalDataSetNumber));
                    // Each row is added with i, its position in Data, so a skipped null entry
                    // leaves a gap in these indexes.
                    aList.AddRow(rowData.ToString(), i);
                }
            }

            //Should Resolve Beginning Set of Rows Out of Order Issue
            if (m_sLastSortColumn.Length > 0)
            {
                aList.Sort(m_sLastSortColumn, m_eLastSortType);
                aList.ResetSelected();
            }

            int TotalDataSetCount = 0;

            if (hitList.DataSetSize > hitList.Count)
            {
                TotalDataSetCount = (int)hitList.DataSetSize;
            }
            else
            {
                TotalDataSetCount = hitList.Count;
            }

            //Move To Start of List

            int CurrentCount = 1;

            if (bPageUp == true)
            {
                CurrentCount = (aList.StartSearchIndex + hitList.Count) - 1;
                aList.ScrollToBottom();
            }
            else
            {
                aList.SetCurrentRow(0);
                CurrentCount = aList.StartSearchIndex;
            }

            //The Below Has To Be Called After At Least One Row Added
            aList.ColumnWidths = lastcolumnwidth;
            aList.SetColumnShowStates(laststrshowcolumn);
            aList.SetColumnOrder(laststrcolumnorder);

            m_ParentWnd.Cursor = Cursors.Default;
            // The counter shows position 1 of theData.Count, the entries held for this page, so a
            // page of 50 shows 1 of 50.
            SetCountDisplay(1, theData.Count);

            Utility.StopLogEvent("ReopenOlucBriefList", "");
        }


        /// <summary>
        /// Refills the window for an MCS truncated list, where each non-null MCSCatTruncListEntry
        /// becomes one row built by BuildMCSCatTruncTitleEntry.
        /// </summary>
        internal void ReopenMCSCatTruncList(HitList hitList, bool bPageUp)
        {
            Utility.StartLogEvent("ReopenMCSCatTruncList");

            m_ParentWnd.Cursor = Cursors.WaitCursor;
            //Saves User Modified Column Sizes etc
            string lastcolumnwidth = null;
            string laststrshowcolumn = null;
            string laststrcolumnorder = null;

            ListBase aList = GetList(hitList.Type);
            lastcolumnwidth = aList.ColumnWidths;

            laststrshowcolumn = aList.GetColumnShowStates();

            laststrcolumnorder = aList.GetColumnOrder();

            string strDefaultHeaderParameters = hitList.OriginalQuery;

            aList.RemoveAllRows(false);
            //setup for Add
            aList.SearchID = hitList.Id;
            aList.ReInit();
            aList.ResetSortOrder();
            aList.TotalDataSetCount = (int)hitList.DataSetSize;

            // hitList must be an OnlineMCSCatTruncList, otherwise this cast throws.
            ArrayList theData = ((OnlineMCSCatTruncList)hitList).Data;

            MCSCatTruncListEntry totalDataSetNumber = (MCSCatTruncListEntry)theData[0];
            aList.StartSearchIndex = ParseNumber(totalDataSetNumber.RelativeRecNumber);

            // The layout type is taken from the window and stored on the hit list, then the same
            // value is written back to the window, so both agree before rows are built.
            hitList.m_eTruncListType = (TruncListType)aList.TruncListType;
            aList.TruncListType = (int)hitList.m_eTruncListType;

            string rowData = "";
            for (int i = 0; i < theData.Count; ++i)
            {
                totalDataSetNumber = (MCSCatTruncListEntry)theData[i];
                if (totalDataSetNumber != null)
                {
                    rowData = BuildMCSCatTruncTitleEntry(totalDataSetNumber);
                    // As in the brief refill, the row index is the entry's position in Data,
                    // including skipped null entries.
                    aList.AddRow(rowData, i);
                }
            }


            //Should Resolve Beginning Set of Rows Out of Order Issue
            if (m_sLastSortColumn.Length > 0)
            {
                aList.Sort(m_sLastSortColumn, m_eLastSortType);
                aList.ResetSelected();
            }

            int TotalDataSetCount = 0;

            if (hitList.DataSetSize > hitList.Count)
            {
                TotalDataSetCount = (int)hitList.DataSetSize;
            }
            else
            {
                TotalDataSetCount = hitList.Count;
            }

            //Move To Start of List

            int CurrentCount = 1;

            if (bPageUp == true)
            {
                CurrentCount = (aList.StartSearchIndex + hitList.Count) - 1;
                aList.ScrollToBottom();
            }
            else
            {
                aList.SetCurrentRow(0);
                CurrentCount = aList.StartSearchIndex;
            }

            //The Below Has To Be Called After At Least One Row Added
            aList.ColumnWidths = lastcolumnwidth;
            aList.SetColumnShowStates(laststrshowcolumn);
            aList.SetColumnOrder(laststrcolumnorder);


            m_ParentWnd.Cursor = Cursors.Default;
            // As in ReopenOlucBriefList, the counter shows 1 of the entries held for this page.
            SetCountDisplay(1, theData.Count);
            Utility.StopLogEvent("ReopenMCSCatTruncList", "");
        }

        /// <summary>
        /// Refills the window with the truncated layout, choosing the row builder from the hit
        /// list's m_eTruncListType.
        /// </summary>
        internal void ReopenOlucTruncatedList(HitList hitList, bool bPageUp)
        {
            Utility.StartLogEvent("ReopenOlucTruncatedList");

            m_ParentWnd.Cursor = Cursors.WaitCursor;
            //Saves User Modified Column Sizes etc
            string lastcolumnwidth = null;
            string laststrshowcolumn = null;
            string laststrcolumnorder = null;

            ListBase aList = GetList(hitList.Type);
            lastcolumnwidth = aList.ColumnWidths;

            laststrshowcolumn = aList.GetColumnShowStates();

            laststrcolumnorder = aList.GetColumnOrder();

            // The original query text goes to the government document, publication number, author
            // and SCIPIO builders. The title and main-entry builders receive only the entry.
            string strQueryUsed = hitList.OriginalQuery;

            aList.RemoveAllRows(false);
            //setup for Add
            aList.SearchID = hitList.Id;
            aList.ReInit();
            aList.ResetSortOrder();
            aList.TotalDataSetCount = (int)hitList.DataSetSize;

            // hitList must be an OnlineWCMiniRecList. Its first entry must be non-null, because
            // its RelativeRecNumber is read before the loop.
            ArrayList theData = ((OnlineWCMiniRecList)hitList).Data;

            OLUCBriefTruncListEntry totalDataSetNumber = (OLUCBriefTruncListEntry)theData[0];
            aList.StartSearchIndex = ParseNumber(totalDataSetNumber.RelativeRecNumber);

            // The layout stored on the hit list when the list opened is kept, so a reopened page
            // keeps the same columns as the first page. It is copied to the window.
            aList.TruncListType = (int)hitList.m_eTruncListType;

            StringBuilder rowData;
            for (int i = 0; i < theData.Count; ++i)
            {
                totalDataSetNumber = (OLUCBriefTruncListEntry)theData[i];
                if (totalDataSetNumber != null)
                {
                    rowData = new StringBuilder();
                    // The switch sits inside the loop but reads the same m_eTruncListType each
                    // time, so every row on the page uses one builder.
                    switch (hitList.m_eTruncListType)
                    {
                        case TruncListType.eTLGovDoc:
                            rowData.Append(BuildOLUCTruncGovDocEntry(totalDataSetNumber, strQueryUsed));
                            break;
                        case TruncListType.eTLPubNum:
                            rowData.Append(BuildOLUCTruncPubNumEntry(totalDataSetNumber, strQueryUsed));
                            break;
                        case TruncListType.eTLTitle:
                            rowData.Append(BuildOLUCTruncTitleEntry(totalDataSetNumber));
                            break;
                        case TruncListType.eTLAuthor:
                            rowData.Append(BuildOLUCTruncAuthorEntry(totalDataSetNumber, strQueryUsed));
                            break;
                        case TruncListType.eSCIPIO:
                            rowData.Append(BuildOLUCTruncScipioEntry(totalDataSetNumber, strQueryUsed));
                            break;

                        case TruncListType.eTLMainEntry:
                        case TruncListType.eTLNotTrunc:
                        // eTLMainEntry, eTLNotTrunc and any value not listed all use the
                        // main-entry builder.
                        default:
                            rowData.Append(BuildOLUCTruncMainEntryEntry(totalDataSetNumber));
                            break;
                    }

                    aList.AddRow(rowData.ToString(), i);
                }
            }

            //Should Resolve Beginning Set of Rows Out of Order Issue
            if (m_sLastSortColumn.Length > 0)
            {
                aList.Sort(m_sLastSortColumn, m_eLastSortType);
                aList.ResetSelected();
            }

            int TotalDataSetCount = 0;

            if (hitList.DataSetSize > hitList.Count)
            {
                TotalDataSetCount = (int)hitList.DataSetSize;
            }
            else
            {
                TotalDataSetCount = hitList.Count;
            }

            //Move To Start of List

            int CurrentCount = 1;

            if (bPageUp == true)
            {
                CurrentCount = (aList.StartSearchIndex + hitList.Count) - 1;
                aList.ScrollToBottom();
            }
            else
            {
                aList.SetCurrentRow(0);
                CurrentCount = aList.StartSearchIndex;
            }

            //The Below Has To Be Called After At Least One Row Added
            aList.ColumnWidths = lastcolumnwidth;
            aList.SetColumnShowStates(laststrshowcolumn);
            aList.SetColumnOrder(laststrcolumnorder);

            m_ParentWnd.Cursor = Cursors.Default;
            // The counter again shows 1 of theData.Count, as in the brief refill, and the log
            // event closes under the same name it opened with.
            SetCountDisplay(1, theData.Count);
            Utility.StopLogEvent("ReopenOlucTruncatedList", "");
        }
    }
}
