/*
 * Builds and refreshes the ZENDATRA list windows: the browse list of index terms with posting
 * counts, the online save file list, and the brief and truncated search result lists. Each Open
 * method creates a list with CreateGenericList, adds columns and tab-separated rows, applies
 * settings and shows it. Each Reopen method instead fetches the existing list with GetList, clears
 * it and refills it with the next page of a HitList, then restores the user's column widths,
 * visibility and order. ReopenZENDATRABriefTruncList picks the brief or truncated layout from the
 * parent window's result list choice and the page size. Every list-filling method reads the first
 * entry of hitList.Data to set StartSearchIndex, so a page must hold at least one entry.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Linq;

using DataLib;
using UtilityLib;
using ListLib;
using System.Net.Http;
using System.Net.Http.Headers;
using CatRecordLib;

using LabelEditorLib;
using TemplateEditor;

namespace Connex
{
    // -----------------------------------------------------------------------------------------
    // class ListManager
    //
    partial class ListManager
    {
        #region misc list utilities
        // -----------------------------------------------------------------------------------------
        internal string BuildZENDATRATruncAuthorEntry(ZENDATRABriefTruncListEntry listEntry, string sOriginalQuery)
        {
            // Builds one truncated-list row for an author search. The row starts with the relative
            // record number. When the record converts, seven more tab-separated fields follow:
            // matching author, title, publisher, first date, contributing library code, VELTARIX
            // number and input institution. If ConvertRecord gives null, the row is just the
            // number followed by a tab.
            StringBuilder sb = new StringBuilder();
            StringBuilder sbTags = new StringBuilder();
            
            // The number is appended before the conversion, so it is the first field whether or
            // not the record converts.
            sb.Append((listEntry.RelativeRecNumber) + "\t");

            // get the brief record record
            CatRecordLib.BibRecord refBibRecord = (CatRecordLib.BibRecord) m_ParentWnd.m_RecordManager.ConvertRecord(
                listEntry.CDFRecord, (int)ConnexionUISchema.databaseId.zendatra) ;            

            if( refBibRecord != null )
            {
                // CreateXMLNodes runs before any of the GetTruncList reads on the record.
                refBibRecord.CreateXMLNodes();
                // nbr is passed by reference to the author lookup, and its value afterwards is not
                // used here.
                int nbr = -1;
                sb.Append( refBibRecord.GetTruncListMatchingAuthor( listEntry.MatchingTagPath, ref nbr )  );
                sb.Append("\t");

                // With a null or empty matching tag path the plain title is used. Otherwise the
                // title is taken with the original search query passed in.
                if (listEntry.MatchingTagPath == null ||
                    listEntry.MatchingTagPath == "")
                    sb.Append(refBibRecord.GetTruncListTitle());
                else
                    sb.Append(refBibRecord.GetTruncListTitleForAuthor(sOriginalQuery));

                sb.Append("\t");
                sb.Append( refBibRecord.GetTruncListPublisher() );
                sb.Append("\t");
                sb.Append(refBibRecord.GetTruncListDate1());
                sb.Append("\t");
                sb.Append(refBibRecord.GetTruncListContributingLibCode());
                sb.Append("\t");
                sb.Append(refBibRecord.GetTruncListVELTARIXNumber());
                sb.Append("\t");
                sb.Append(refBibRecord.GetTruncListInputInstitution());                
            }

            return sb.ToString();
        }
        #endregion
        


        #region ZENDATRA Browse
        /// <summary>
        /// Opens a new single-select browse list with two columns, term and total postings, and
        /// makes the hit list's closest match the current, centered row.
        /// </summary>
        internal void OpenZENDATRABrowseList(HitList hitList, bool bMaximized)
        {
            m_ParentWnd.Cursor = Cursors.WaitCursor;

            ListBase list = CreateGenericList(hitList, "ZENDATRABrowseListType", "ListTitleZENDATRABrowse");
            list.MultiSelect = false;
            // A DataSetSize of zero or less falls back to the number of returned entries. For
            // example, DataSetSize 0 with 25 entries gives a total of 25.
            if (hitList.DataSetSize <= 0)
                list.TotalDataSetCount = hitList.Count;
            else
                list.TotalDataSetCount = (int)hitList.DataSetSize;

            list.AddColumn(GetMsg("ListHeadingResults"), false );
            list.AddColumn(GetMsg("ListHeadingRecords"), true );
            
            
            StringCollection sc = (StringCollection)hitList.Data[0];            
            // The first entry's relative number becomes StartSearchIndex, so Data[0] must exist or
            // this line throws.
            list.StartSearchIndex = ParseNumber(sc[(int)ZENDATRABrowseListEntries.RelativeEntryNum]);

            string sRow = "";

            #region fill in the rows
            foreach (System.Collections.Specialized.StringCollection s in hitList.Data)
            {
                sRow = string.Format("{0}\t{1}", s[(int)ZENDATRABrowseListEntries.EntryTerm], s[(int)ZENDATRABrowseListEntries.TotalPostings]);
                //uppercase the results
                sRow = sRow.ToUpper();
                list.AddRow(sRow);
            }
            #endregion
            SetListSettings(list, hitList.Type, bMaximized);
            list.SetUsePlusSign((int)PlusSignType.STATEWIDE);

            list.Show();
            // The list turns ClosestMatchId into a visual row index, and that row is then made
            // current and scrolled to the middle.
            int nCurrentRow =  list.GetVisualIndex(hitList.ClosestMatchId);
            list.SetCurrentRow(nCurrentRow);
            list.CenterCurrentRow();

            m_ParentWnd.Cursor = Cursors.Default;
            // The count display gets the closest match id as its position and the number of
            // returned entries as its total.
            SetCountDisplay(hitList.ClosestMatchId, hitList.Data.Count);
        }

        #endregion

        #region ZENDATRA Save
        // -----------------------------------------------------------------------------------------
        internal void OpenOnlineZENDATRASaveList(HitList hitList, bool bMaximized, bool bDisplayMessages)
        {
            // Opens the online save file list with thirteen columns, fills it through
            // AddZENDATRASaveFileRows and shows it. When bDisplayMessages is set, it also warns
            // that not every hit came back.
            m_ParentWnd.Cursor = Cursors.WaitCursor;

            ListBase list = CreateGenericList(hitList, "BibZENDATRASaveFileListType", "ListTitleZENDATRASaveFile");
            // Columns are added in the same order AddZENDATRASaveFileRows writes fields into each
            // row, so adding, removing or moving a column needs the matching change there.
            list.AddColumn(GetMsg("ListHeadingSlot"), true );
            list.AddColumn(GetMsg("ListHeadingContributorSlashCreator"), false );
            list.AddColumn(GetMsg("ListHeadingTitle"), false );
            list.AddColumn(GetMsg("ListHeadingModified"), false );
            list.AddColumn(GetMsg("ListHeadingExpires"), true );
            list.AddColumn(GetMsg("ListHeadingWorkflow"), false );
            list.AddColumn(GetMsg("ListHeadingSource"), false );
            list.AddColumn(GetMsg("ListHeadingExport"), false );
            list.AddColumn(GetMsg("ListHeadingLabel"), false );
            list.AddColumn(GetMsg("ListHeadingAdd"), false );
            list.AddColumn(GetMsg("ListHeadingReplace"), false );
            list.AddColumn(GetMsg("ListHeadingValidate"), false );
            list.AddColumn(GetMsg("ListHeadingMyStatus"), false);

            
            AddZENDATRASaveFileRows(list, hitList);

            SetListSettings(list, hitList.Type, bMaximized);

            m_ParentWnd.Cursor = Cursors.Default;
            SetCountDisplay(1, hitList.Data.Count);
            list.Show();

            // The warning appears only when fewer entries came back than DataSetSize. For example,
            // 100 returned of 250 formats TooManyHitsMsg with 250. It follows list.Show, so the
            // list is already visible behind the message box.
            if (bDisplayMessages && hitList.Count < (int)hitList.DataSetSize)
            {
                string sMessage = string.Format(GetMsg("TooManyHitsMsg"), (int)hitList.DataSetSize);
                MessageBox.Show(m_ParentWnd, sMessage, Client.app.AppName);
            } 
        }
        /// <summary>
        /// Turns each StringCollection in hitList.Data into one thirteen-field row for the save
        /// file list. Both the first open and the reopen use it.
        /// </summary>
        private void AddZENDATRASaveFileRows(ListBase list, HitList hitList)
        {
            string sStatus1 = null;
            string sStatus2 = null;
            string sStatus3 = null;
            string sStatus4 = null;
            string sStatus5 = null;
            string sSlot = null;
            string sDays = null;
            string sTitle = null;
            string sContributor = null;
            string sWorkFlow = null;
            string sSource = null;
            string sCreationDate = null;
            string sOverallStatus = "";

            // Data[0] and its relative number are read outside the try. An exception there reaches
            // the caller before any row is added, while exceptions inside the loop are handled per
            // row.
            StringCollection sc = ((StringCollection)hitList.Data[0]);
            list.StartSearchIndex = ParseNumber(sc[(int)OnlineBibZENDATRASaveFileListEntries.RelativeEntryNum]);

            for (int n = 0; n < hitList.Data.Count; n++)
            {
                // Any exception while reading or formatting one entry drops only that row. The
                // loop carries on with the next entry, and the row variables are simply
                // overwritten on the next pass.
                try
                {
                    sc = ((StringCollection)hitList.Data[n]);

                    // The slot goes through ParseNumber and back to a string, so it is shown in
                    // the number's default text form rather than as received.
                    sSlot = string.Format("{0}", ParseNumber(sc[(int)OnlineBibZENDATRASaveFileListEntries.SlotNumber]));
                    // Days, workflow and the five statuses pass through their Fixup helpers.
                    // Title, contributor, creation date, source and overall status are used
                    // exactly as received.
                    sTitle = sc[(int)OnlineBibZENDATRASaveFileListEntries.Title];
                    sContributor = sc[(int)OnlineBibZENDATRASaveFileListEntries.Contributor];
                    sCreationDate = sc[(int)OnlineBibZENDATRASaveFileListEntries.CreationDate];
                    sDays = FixupDays(sc[(int)OnlineBibZENDATRASaveFileListEntries.DaysUntilPurge]);
                    sWorkFlow = FixupWorkFlow(sc[(int)OnlineBibZENDATRASaveFileListEntries.WorkFlow]);
                    sSource = sc[(int)OnlineBibZENDATRASaveFileListEntries.Source];

                    sStatus1 = FixupStatus(sc[(int)OnlineBibZENDATRASaveFileListEntries.Status1]);
                    sStatus2 = FixupStatus(sc[(int)OnlineBibZENDATRASaveFileListEntries.Status2]);
                    sStatus3 = FixupStatus(sc[(int)OnlineBibZENDATRASaveFileListEntries.Status3]);
                    sStatus4 = FixupStatus(sc[(int)OnlineBibZENDATRASaveFileListEntries.Status4]);
                    sStatus5 = FixupStatus(sc[(int)OnlineBibZENDATRASaveFileListEntries.Status5]);

                    sOverallStatus = sc[(int)OnlineBibZENDATRASaveFileListEntries.OverallStatus];

                    // The field order must match the columns added in OpenOnlineZENDATRASaveList.
                    // Status2 goes under Export, Status3 under Label, Status1 under Add, Status4
                    // under Replace, Status5 under Validate, and the overall status under My
                    // Status.
                    string sRow = 
                        sSlot + "\t" 
                        + sContributor + "\t" 
                        + sTitle + "\t" 
                        + sCreationDate + "\t" 
                        + sDays + "\t" 
                        + sWorkFlow + "\t" 
                        + sSource + "\t"
                        + sStatus2 + "\t" 
                        + sStatus3 + "\t" 
                        + sStatus1 + "\t" 
                        + sStatus4 + "\t" 
                        + sStatus5 + "\t"
                        + sOverallStatus;

            
                    list.AddRow(sRow);
                }
                catch
                {
                } 
            }
        }
        #endregion

        // -----------------------------------------------------------------------------------------
        #region Speedy Reopens List
        // -----------------------------------------------------------------------------------------
        // This section contains optimized routines for when paging through
        // a list. These routines assume the inputted hitList contains just the data array 
        // of entry terms matching the displayed entries.
        // 
        // -----------------------------------------------------------------------------------------
        internal void ReopenZENDATRABriefTruncList(HitList hitList, bool bPageUp)
        {
            // The system default and full record choices pick by page size: five or fewer entries
            // use the brief layout, six or more the truncated one. For example, Count 5 gives
            // brief and Count 6 gives truncated. A choice value not listed matches no case and
            // leaves the list untouched.
            switch (m_ParentWnd.m_eZENDATRASearchResultsListChoice)
            {
                case AppDesktop.WCSearchResultListType.eSystemDefaultList:
                    {
                        if (hitList.Count <= 5)
                            ReopenZENDATRABriefList(hitList, bPageUp);
                        else
                            ReopenZENDATRATruncatedList(hitList, bPageUp);
                        break;
                    }
                case AppDesktop.WCSearchResultListType.eBriefList:
                    {
                        ReopenZENDATRABriefList(hitList, bPageUp);
                        break;
                    }
                case AppDesktop.WCSearchResultListType.eTruncatedList:
                    {
                        ReopenZENDATRATruncatedList(hitList, bPageUp);
                        break;
                    }
                case AppDesktop.WCSearchResultListType.eFullRecord:
                    {
                        if (hitList.Count <= 5)
                            ReopenZENDATRABriefList(hitList, bPageUp);
                        else
                            ReopenZENDATRATruncatedList(hitList, bPageUp);
                        break;
                    }

            }
        }
        /// <summary>
        /// Refills the existing brief list with a new page of ZENDATRABriefTruncListEntry objects,
        /// each row formatted by BuildZENDATRABriefEntry.
        /// </summary>
        internal void ReopenZENDATRABriefList(HitList hitList, bool bPageUp)
        {
            m_ParentWnd.Cursor = Cursors.WaitCursor;

            ListBase list = this.GetList(hitList.Type);
            // Column widths, visibility and order are read before the rows are cleared and ReInit
            // runs. They are written back at the end, so the user's layout survives the reload.
            string sColumnWidths = list.ColumnWidths;
            string sColumnVisible = list.GetColumnShowStates();
            string sColOrder = list.GetColumnOrder();
            list.RemoveAllRows(false);
            list.SearchID = hitList.Id;
            list.ReInit();
            list.ResetSortOrder();
            list.TotalDataSetCount = (int)((HitList)hitList).DataSetSize;
            // hitList must be an OnlineZENDATRABriefList here, since the explicit cast throws for
            // any other type.
            ArrayList al = ((OnlineZENDATRABriefList)hitList).Data;
            ZENDATRABriefTruncListEntry lo = (ZENDATRABriefTruncListEntry)al[0];
            list.StartSearchIndex = ParseNumber(lo.RelativeRecNumber);
            list.MaxLineHeight = 4;

            for (int n = 0; n < al.Count; n++)
            {
                lo = (ZENDATRABriefTruncListEntry)al[n];
                // Null entries are skipped, but each added row keeps its position n in al as its
                // index. A null entry therefore leaves that index without a row.
                if (lo != null)
                {
                    StringBuilder sRow = new StringBuilder();
                    sRow.Append(BuildZENDATRABriefEntry(lo));                    
                    list.AddRow(sRow.ToString(), n);
                }
            }

            // ResetSortOrder clears the sort, so the last column and sort type the user chose are
            // applied again when one is recorded. The selection is then cleared.
            if (m_sLastSortColumn.Length > 0)
            {
                list.Sort(m_sLastSortColumn, m_eLastSortType);
                list.ResetSelected();
            }

            int nCurrentRow = 1;
            int nPageLength = 0;
            if (((HitList)hitList).DataSetSize > ((HitList)hitList).Count)
                nPageLength = (int)((HitList)hitList).DataSetSize;
            else
                nPageLength = ((HitList)hitList).Count;
            
            // Paging up scrolls to the bottom of the new page, while paging down makes the first
            // row current.
            if (bPageUp == true)
            {
                nCurrentRow = list.StartSearchIndex;
                nPageLength = ((HitList)hitList).Count;
                list.ScrollToBottom(); // If not, the current row isn't where it should be
                //And the columns aren't formatted correctly.
            }
            else
            {
                list.SetCurrentRow(0);
                nCurrentRow = list.StartSearchIndex;
            }
            list.ColumnWidths = sColumnWidths;
            list.SetColumnShowStates(sColumnVisible);
            list.SetColumnOrder(sColOrder);
            m_ParentWnd.Cursor = Cursors.Default;
            // The total passed here is al.Count, which includes any null entries that produced no
            // row.
            SetCountDisplay(1, al.Count);

        }

        /// <summary>
        /// Refills the existing truncated list. The layout of each row depends on the list type
        /// derived from the original query.
        /// </summary>
        internal void ReopenZENDATRATruncatedList(HitList hitList, bool bPageUp)
        {
            m_ParentWnd.Cursor = Cursors.WaitCursor;

            ListBase list = this.GetList(hitList.Type);
            string sColumnWidths = list.ColumnWidths;
            string sColumnVisible = list.GetColumnShowStates();
            string sColOrder = list.GetColumnOrder();
            string sOriginalQuery = hitList.OriginalQuery;
            list.RemoveAllRows(false);
            list.SearchID = hitList.Id;
            list.ReInit();
            list.ResetSortOrder();
            list.TotalDataSetCount = (int)((HitList)hitList).DataSetSize;
            ArrayList al = ((OnlineZENDATRABriefList)hitList).Data;
            ZENDATRABriefTruncListEntry lo = (ZENDATRABriefTruncListEntry)al[0];
            list.StartSearchIndex = ParseNumber(lo.RelativeRecNumber);

            // The type is stored both on the hit list and on the list, so later code reading
            // either one sees the same value.
            hitList.m_eTruncListType = GetZENDATRATruncListType(hitList.OriginalQuery);
            list.TruncListType = (int)hitList.m_eTruncListType;

            for (int n = 0; n < al.Count; n++)
            {
                lo = (ZENDATRABriefTruncListEntry)al[n];
                if (lo != null )
                {
                    StringBuilder sRow = new StringBuilder();
                    // Title queries use BuildZENDATRATruncTitleEntry, and author queries use
                    // BuildZENDATRATruncAuthorEntry with the original query. Any type not named in
                    // a case falls through to the main entry builder.
                    switch (hitList.m_eTruncListType)
                    {
                        case TruncListType.eTLNotTrunc:                            
                            break;
                        case TruncListType.eTLPubNum:                            
                            break;
                            break;
                        case TruncListType.eTLTitle:
                            sRow.Append(BuildZENDATRATruncTitleEntry(lo));                            
                            break;
                        case TruncListType.eTLAuthor:
                            sRow.Append(BuildZENDATRATruncAuthorEntry(lo, sOriginalQuery));                            
                            break;
                        default:
                            sRow.Append(BuildZENDATRATruncMainEntryEntry(lo));
                            break;
                    }
                    
                    list.AddRow(sRow.ToString(), n);
                }
            }

            if (m_sLastSortColumn.Length > 0)
            {
                list.Sort(m_sLastSortColumn, m_eLastSortType);
                list.ResetSelected();
            }

            int nCurrentRow = 1;
            int nPageLength = 0;
            if (((HitList)hitList).DataSetSize > ((HitList)hitList).Count)
                nPageLength = (int)((HitList)hitList).DataSetSize;
            else
                nPageLength = ((HitList)hitList).Count;

            if (bPageUp == true)
            {
                nCurrentRow = list.StartSearchIndex;
                nPageLength = ((HitList)hitList).Count;
                list.ScrollToBottom(); // If not, the current row isn't where it should be
                //And the columns aren't formatted correctly.
            }
            else
            {
                list.SetCurrentRow(0);
                nCurrentRow = list.StartSearchIndex;
            }
            list.ColumnWidths = sColumnWidths;
            list.SetColumnShowStates(sColumnVisible);
            list.SetColumnOrder(sColOrder);
            m_ParentWnd.Cursor = Cursors.Default;
            SetCountDisplay(1, al.Count);
        }
        /// <summary>
        /// Refills the existing browse list. Unlike the other reopens, SearchID is set after
        /// StartSearchIndex, and ReInit runs after the rows are added, followed by Refresh.
        /// </summary>
        private void ReopenZENDATRABrowseList(HitList hitList, bool bPageup)
        {
            m_ParentWnd.Cursor = Cursors.WaitCursor;

            ListBase list = this.GetList(hitList.Type);
            string sColumnWidths = list.ColumnWidths;
            string sColumnVisible = list.GetColumnShowStates();
            string sColOrder = list.GetColumnOrder();
            list.RemoveAllRows(false);
            list.ResetSortOrder();
            list.TotalDataSetCount = (int)((HitList)hitList).DataSetSize;
            string sRow = "";

            StringCollection sc = (StringCollection)hitList.Data[0];
            list.StartSearchIndex = ParseNumber(sc[(int)ZENDATRABrowseListEntries.RelativeEntryNum]);
            list.SearchID = hitList.Id;
            #region fill in the rows
            foreach (System.Collections.Specialized.StringCollection s in hitList.Data)
            {
                // A failing entry shows a GenericError message tagged " (l-5)" and the loop goes
                // on. Several bad entries therefore produce one message box each.
                try
                {
                    sRow = string.Format("{0}\t{1}", s[(int)ZENDATRABrowseListEntries.EntryTerm], s[(int)ZENDATRABrowseListEntries.TotalPostings]);
                    //uppercase the results
                    sRow = sRow.ToUpper();
                    list.AddRow(sRow);
                }
                catch
                {
                    MessageBox.Show(m_ParentWnd, GetMsg("GenericError") + " (l-5)", Client.app.AppName);
                }
            }
            #endregion

            list.ReInit();
            
            list.Refresh();

            if (m_sLastSortColumn.Length > 0)
            {
                list.Sort(m_sLastSortColumn, m_eLastSortType);
                list.ResetSelected();
            }
                      
            int nCurrentRow = 1;
            // Paging up makes the last row current and reports it as position Data.Count. For
            // example, 20 entries give row index 19 and a display of 20 of 20. Paging down uses
            // row 0 and position 1.
            if (bPageup == true)
            {
                list.SetCurrentRow(hitList.Data.Count-1);
                nCurrentRow = hitList.Data.Count;
                list.ScrollToBottom(); // If not, the current row isn't where it should be
                //And the columns aren't formatted correctly.
            }
            else
            {
                list.SetCurrentRow(0);
                nCurrentRow = 1;
            }
            list.ColumnWidths = sColumnWidths;
            list.SetColumnShowStates(sColumnVisible);
            list.SetColumnOrder(sColOrder);
            m_ParentWnd.Cursor = Cursors.Default;
            SetCountDisplay(nCurrentRow, hitList.Data.Count);
        }
        /// <summary>
        /// Derives the truncated list type from the first word of the query, ignoring case and any
        /// leading parentheses and spaces.
        /// </summary>
        internal UtilityLib.TruncListType GetZENDATRATruncListType(string sOriginalQuery)
        {
            UtilityLib.TruncListType truncType = UtilityLib.TruncListType.eTLNotTrunc;
            sOriginalQuery = sOriginalQuery.ToLower();
            char[] chars = new char[] { '(', ')', ' ' };
            // TrimStart removes only leading characters, so trailing parentheses stay, but only
            // the first word is read. For example, "(Au Smith)" becomes "au smith)", whose first
            // word "au" gives eTLAuthor. A query made only of parentheses and spaces becomes empty
            // and gives eTLNotTrunc.
            sOriginalQuery = sOriginalQuery.TrimStart(chars);
            string[] temp = sOriginalQuery.Split(' ');

            // The first two letters of the first word of the query pick the list type, and a shorter
            // first word gives NoTrunc. For example "(ti hamlet)" is lowered and trimmed to "ti
            // hamlet", gives "ti" and so SerialTitles. Any other prefix falls back to NoTrunc.
            switch (temp[0].Length < 2 ? "" : temp[0].Substring(0, 2))
            {
                // Only these six two-letter prefixes give a truncated type. This method returns
                // nothing but eTLTitle, eTLAuthor or eTLNotTrunc.
                case "se":
                case "ti":
                case "ut":
                    truncType = UtilityLib.TruncListType.eTLTitle;
                    break;

                case "cn":
                case "au":
                case "pn":
                    truncType = UtilityLib.TruncListType.eTLAuthor;
                    break;
                default:
                    truncType = UtilityLib.TruncListType.eTLNotTrunc;
                    break;
            }
            return truncType;
        }
        /// <summary>
        /// Refills the existing save file list through AddZENDATRASaveFileRows, which also sets
        /// StartSearchIndex from the first entry of the page.
        /// </summary>
        private void ReopenOnlineZENDATRASaveList(HitList hitList, bool bPageUp)
        {
            m_ParentWnd.Cursor = Cursors.WaitCursor;

            ListBase list = this.GetList(hitList.Type);
            string sColumnWidths = list.ColumnWidths;
            string sColumnVisible = list.GetColumnShowStates();
            string sColOrder = list.GetColumnOrder();
            list.RemoveAllRows(false);
            list.SearchID = hitList.Id;
            list.ReInit();
            list.ResetSortOrder();
            list.TotalDataSetCount = (int)((HitList)hitList).DataSetSize;
            AddZENDATRASaveFileRows(list, hitList);

            if (m_sLastSortColumn.Length > 0)
            {
                list.Sort(m_sLastSortColumn, m_eLastSortType);
                list.ResetSelected();
            }

            int nCurrentRow = 1;
            int nPageLength = 0;
            // The page length is the larger of DataSetSize and Count, and it becomes the total
            // shown in the count display.
            if (((HitList)hitList).DataSetSize > ((HitList)hitList).Count)
                nPageLength = (int)((HitList)hitList).DataSetSize;
            else
                nPageLength = ((HitList)hitList).Count;
            
            nCurrentRow = 1;
            if (bPageUp == true)
            {
                // Paging up points the count display at the last entry of the page. For example,
                // StartSearchIndex 21 with 20 entries gives 40. Paging down reports
                // StartSearchIndex itself, here 21.
                nCurrentRow = list.StartSearchIndex + ((HitList)hitList).Count - 1;
                list.ScrollToBottom(); // If not, the current row isn't where it should be
                //And the columns aren't formatted correctly.
            }
            else
            {
                list.SetCurrentRow(0);
                nCurrentRow = list.StartSearchIndex;
            }
            list.ColumnWidths = sColumnWidths;
            list.SetColumnShowStates(sColumnVisible);
            list.SetColumnOrder(sColOrder);
            m_ParentWnd.Cursor = Cursors.Default;
            SetCountDisplay(nCurrentRow, nPageLength);
        }
        #endregion
    }
}
