/*
 * Fills the parent window's result lists from server hit lists, one text row per hit with columns
 * separated by tabs. The Reopen methods refill an existing list in place when paging: they save
 * the user's column widths, visible columns and order, clear and refill the rows, reapply the last
 * sort from m_sLastSortColumn and m_eLastSortType, then restore the layout. The Open methods build
 * a fresh list with CreateGenericList, add columns and rows, apply SetListSettings, show it, and
 * warn when the server holds more hits than were received. OpenOlucBriefTruncList picks a brief or
 * truncated view; OpenOlucTruncatedList picks a Build*List method from the query, and each row's
 * text comes from a Build*Entry method that converts the entry's record to a BibRecord. The
 * methods that take a hit list read its first data element, directly or through the builder they
 * call, so an empty result set throws.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Windows.Forms;

using ListLib;
using CatRecordLib;
using DataLib;
using UtilityLib;

namespace Connex
{
	internal partial class ListManager
	{
		#region OLUC Search

		/// <summary>
		/// Refills the list for hitList.Type in place. Each data item is a StringCollection: items
		/// 0 and 2 become the two displayed columns, and item 1 of the first item gives the list's
		/// starting search index. Unlike the two Auth variants, it upper-cases rows for one list
		/// type and reports each failing row.
		/// </summary>
		private void ReopenOlucBrowseList (HitList hitList, bool bPageup)
		{
			// The wait cursor stays up for the whole refill and is reset only near the end, after
			// the layout has been restored.
			m_ParentWnd.Cursor = Cursors.WaitCursor;

			ListLib.ListBase wList = GetList(hitList.Type);
			// Snapshot the user's layout before RemoveAllRows and ResetSortOrder, so it can be
			// written back once the new rows are in and sorted.
			string browseWidths = wList.ColumnWidths;
			string shownColumns = wList.GetColumnShowStates();
			string columnOrdering = wList.GetColumnOrder();
			wList.RemoveAllRows(false);
			wList.ResetSortOrder();
			// This is the size of the whole server-side set, not the page; Data.Count can be much
			// smaller, for example 20 rows out of 400.
			wList.TotalDataSetCount = (int)hitList.DataSetSize;

			string strItem = "";

			// Special processing for AUTHT/WORKT issue - make sure beginning bib number reflects count
			// within a group, not count within entire set; same for end bib number
			StringCollection firstItem = (StringCollection)hitList.Data[0];
			// Item 1 of the first row is parsed as the number of the page's first row. Per row,
			// item 1 is otherwise never shown.
			wList.StartSearchIndex = ParseNumber(firstItem[1]);
            wList.SearchID = hitList.Id;
			foreach(StringCollection col in hitList.Data)
			{
				try
				{
					// A row whose collection has fewer than three items makes the StringCollection
					// indexer throw. The catch shows one message per bad row, and the loop then
					// goes on with the next row.
					strItem = string.Format("{0}\t{1}", col[0], col[2]);

					// ToUpper is applied to the whole row text, so both columns are upper-cased,
					// not just the number.
					if (hitList.Type == HitList.ListType.onlineBibPcatScanTitle)
						strItem = strItem.ToUpper();  // force upper case for LCCNs

					wList.AddRow(strItem);
				}
				catch
				{
					MessageBox.Show(m_ParentWnd, GetMsg("GenericError") + " (l-5)", Client.app.AppName);
				}
			}
			// ReInit and Refresh run once after all rows are added, and before the sort, so the
			// sort works on the complete page.
			wList.ReInit();
			wList.Refresh();

			// An empty m_sLastSortColumn means the user never sorted, and the rows keep server
			// order. Otherwise the user's last sort is reapplied so a new page keeps the same
			// ordering, and the selection is cleared because sorting moves rows.
			if (m_sLastSortColumn.Length > 0)
			{
				wList.Sort(m_sLastSortColumn, m_eLastSortType);
				wList.ResetSelected();
			}

            // if pageup, then new screen follows the last item on the current screen;
            // this is in case they click OK or Cancel later on (we want the last item on the
            // current screen to be centered on the new screen
            int countStart = 1;
            // For example, with a 20-row page and bPageup set, row index 19 becomes current and
            // the count display reads (20, 20). Without bPageup, row 0 is current and it reads (1,
            // 20).
            if (bPageup)
            {
                wList.SetCurrentRow(hitList.Data.Count - 1);
                countStart = hitList.Data.Count;
                wList.ScrollToBottom();
            }
            else
                wList.SetCurrentRow(0);

			// The layout is restored last, after rows and sort are set; the earlier resets would
			// otherwise overwrite the user's widths, visibility and order.
			wList.ColumnWidths = browseWidths;
			wList.SetColumnShowStates(shownColumns);
			wList.SetColumnOrder(columnOrdering);

			m_ParentWnd.Cursor = Cursors.Default;
			// Called after the cursor is reset. It is given the page's row count, not
			// TotalDataSetCount.
			SetCountDisplay(countStart, hitList.Data.Count);
		}

        /// <summary>
        /// Same flow as ReopenOlucBrowseList, and the same item layout: items 0 and 2 are shown,
        /// and item 1 of the first row gives the start index. It does not change case, and a row
        /// that fails to add is dropped without any message. This one is internal, so other classes
        /// can page this list directly.
        /// </summary>
        internal void ReopenAuthRootBrowseList(HitList hitList, bool bPageup)
        {
            m_ParentWnd.Cursor = Cursors.WaitCursor;

            ListLib.ListBase wList = GetList(hitList.Type);
            string browseWidths = wList.ColumnWidths;
            string shownColumns = wList.GetColumnShowStates();
            string columnOrdering = wList.GetColumnOrder();
            wList.RemoveAllRows(false);
            wList.ResetSortOrder();
            wList.TotalDataSetCount = (int)hitList.DataSetSize;

            // Special processing for AUTHT/ISSNT issue - make sure beginning bib number reflects count
            // within a group, not count within entire set; same for end bib number
            StringCollection firstItem = (StringCollection)hitList.Data[0];
            // Like the OLUC browse list, this takes the start index from item 1 of the first row.
            wList.StartSearchIndex = ParseNumber(firstItem[1]);
            wList.SearchID = hitList.Id;

            string strItem = "";
            foreach (StringCollection col in hitList.Data)
            {
                try
                {
                    // If formatting or AddRow throws, the empty catch below skips the row, so a
                    // malformed item just leaves the page one row shorter.
                    strItem = string.Format("{0}\t{1}", col[0], col[2]);
                    wList.AddRow(strItem);
                }
                catch {}
            }
            wList.ReInit();
            wList.Refresh();

            // The user's last sort is reapplied and the selection is cleared, the same as in the
            // other Reopen methods.
            if (m_sLastSortColumn.Length > 0)
            {
                wList.Sort(m_sLastSortColumn, m_eLastSortType);
                wList.ResetSelected();
            }

            // if pageup, then new screen follows the last item on the current screen;
            // this is in case they click OK or Cancel later on (we want the last item on the
            // current screen to be centered on the new screen
            int countStart = 1;
            // Same paging position rule as the OLUC browse list: with bPageup the last row is
            // current and the count starts at Data.Count.
            if (bPageup)
            {
                wList.SetCurrentRow(hitList.Data.Count - 1);
                countStart = hitList.Data.Count;
                wList.ScrollToBottom();
            }
            else
                wList.SetCurrentRow(0);

            // Restore the saved widths, visibility and order after the rows are rebuilt.
            wList.ColumnWidths = browseWidths;
            wList.SetColumnShowStates(shownColumns);
            wList.SetColumnOrder(columnOrdering);

            m_ParentWnd.Cursor = Cursors.Default;
            SetCountDisplay(countStart, hitList.Data.Count);
        }

        /// <summary>
        /// Refills a grouped browse list. Items are 0 = group heading, 1 and 3 = displayed columns,
        /// 2 = start index. Consecutive rows with the same item 0 share a group. The first row of
        /// each group shows the heading above item 1 and gets a leading newline in the second
        /// column so both cells line up. Example: headings A, A, B give group numbers 2, 2, 3; the
        /// first A row and the B row are passed disable = true, and the second A row is passed
        /// false.
        /// </summary>
        private void ReopenAuthExpandedBrowseList(HitList hitList, bool bPageup)
        {
            m_ParentWnd.Cursor = Cursors.WaitCursor;

            ListLib.ListBase wList = GetList(hitList.Type);
            string browseWidths = wList.ColumnWidths;
            string shownColumns = wList.GetColumnShowStates();
            string columnOrdering = wList.GetColumnOrder();
            wList.RemoveAllRows(false);
            wList.ResetSortOrder();
            wList.TotalDataSetCount = (int)hitList.DataSetSize;

            // Special processing for AUTHT/ISSNT issue - make sure beginning bib number reflects count
            // within a group, not count within entire set; same for end bib number
            StringCollection firstItem = (StringCollection)hitList.Data[0];
            // Here the start index comes from item 2, not item 1 as in the two other Reopen
            // methods.
            wList.StartSearchIndex = ParseNumber(firstItem[2]);
            wList.SearchID = hitList.Id;

            string strNav2 = "";
            string prevValue = "";
            // Starts at 1 and is incremented before the first heading row is added, so the first
            // group gets number 2.
            int groupCounter = 1;

            bool disable = false;

            foreach (StringCollection col in hitList.Data)
            {
                try
                {
                    // Only the previous row is compared, so a heading that appears again after a
                    // different one starts a new group with a new number.
                    if (col[0] == prevValue) //part of existing group
                    {
                        strNav2 = string.Format("{0}\t{1}", col[1], col[3]);
                        disable = false;
                    }
                    else //new group
                    {
                        prevValue = col[0];
                        // The heading and item 1 are put in one cell, separated by a newline and
                        // five spaces of indent. The "\n" before item 3 keeps the second cell on
                        // the same line as item 1.
                        strNav2 = string.Format("{0}\t{1}", col[0] + "\n     " + col[1], "\n" + col[3]);
                        disable = true;
                        groupCounter++;
                    }

                    // The group number and disable flag go to AddRow with each row, so every row
                    // of a group carries the same number.
                    wList.AddRow(strNav2, groupCounter, 0, disable, false);
                }
                catch
                {
                    MessageBox.Show(m_ParentWnd, GetMsg("GenericError") + " (l-5)", Client.app.AppName);
                }
            }
            // Rows are complete here, so ReInit and Refresh run before the saved sort is
            // reapplied.
            wList.ReInit();
            wList.Refresh();

            if (m_sLastSortColumn.Length > 0)
            {
                wList.Sort(m_sLastSortColumn, m_eLastSortType);
                wList.ResetSelected();
            }

            // if pageup, then new screen follows the last item on the current screen;
            // this is in case they click OK or Cancel later on (we want the last item on the
            // current screen to be centered on the new screen
            int countStart = 1;
            // Same paging rule as the other Reopen methods; it counts raw data rows, heading rows
            // included.
            if (bPageup)
            {
                wList.SetCurrentRow(hitList.Data.Count - 1);
                countStart = hitList.Data.Count;
                wList.ScrollToBottom();
            }
            else
                wList.SetCurrentRow(0);

            // Restore the saved layout after the rows and sort are rebuilt.
            wList.ColumnWidths = browseWidths;
            wList.SetColumnShowStates(shownColumns);
            wList.SetColumnOrder(columnOrdering);

            m_ParentWnd.Cursor = Cursors.Default;
            SetCountDisplay(countStart, hitList.Data.Count);
        }

		/// <summary>
		/// Builds a new two-column list of linked records: the record number, then a description
		/// built by BuildOLUCBriefEntry. It shows the list, and warns if the server set is larger
		/// than what was received.
		/// </summary>
		internal void OpenOnlineLinkedBibsList(HitList hitList, bool bMaximized, bool bDisplayMessages)
		{
			Utility.StartLogEvent("OpenOnlineLinkedBibsList");
			m_ParentWnd.Cursor = Cursors.WaitCursor;

			// A new list is created from the hit list; unlike the Reopen methods, nothing is
			// carried over from an earlier layout.
			ListLib.ListBase wList = CreateGenericList(hitList, "BibSearchListType", "ListTitleLinkedBibs");
			wList.MultiSelect = true;  // ScreenAdmin might want to load linked records from an interlibraryocl.ini so let them
			// this should be the only list on the screen
			wList.AddColumn(GetMsg("ListHeadingRecord"), true);
			wList.AddColumn(GetMsg("ListHeadingDescription"), false);
			ArrayList arrResults = ((OnlineLinkedBibsList)hitList).Data;
			// The first entry is used for the start index even though the loop below skips null
			// entries; a null first entry throws here.
			OLUCBriefTruncListEntry browseList = (OLUCBriefTruncListEntry)arrResults[0];
			wList.StartSearchIndex = ParseNumber(browseList.RelativeRecNumber);
			// Set to 4 because brief text can hold a newline between the subject part and the
			// rest; the truncated lists use 1.
			wList.MaxLineHeight = 4;
			for (int i = 0; i < arrResults.Count; i++)
			{
				browseList = (OLUCBriefTruncListEntry)arrResults[i];
				if (browseList != null)
				{
					StringBuilder sbult = new StringBuilder();
					sbult.Append(BuildOLUCBriefEntry(browseList));
					// Unlike OpenOlucBriefList, no row index is passed to AddRow here.
					wList.AddRow(sbult.ToString());
				}
			}
			SetListSettings(wList, hitList.Type, bMaximized);

			m_ParentWnd.Cursor = Cursors.Default;
			// arrResults.Count includes any null entries that were skipped, so the display can
			// count more rows than the list shows.
			SetCountDisplay(1, arrResults.Count);
			wList.Show();

			// notify user if there are more records in OnlineLinkedBibs than fit into the list
			if (bDisplayMessages && hitList.Count < (int)hitList.DataSetSize)
			{
				string msg = string.Format(GetMsg("TooManyHitsMsg"), (int)hitList.DataSetSize);
				MessageBox.Show(m_ParentWnd, msg, Client.app.AppName);
			}
			Utility.StopLogEvent("OpenOnlineLinkedBibsList", "");
		}

		/// <summary>
		/// Chooses the view for an OLUC result. Brief or truncated is used when the window setting
		/// asks for it. Any other setting falls back to the row count: 5 or fewer hits give the
		/// brief list and 6 or more the truncated list. For the full-record setting, GetFirstItem
		/// is then called once the list is open.
		/// </summary>
		internal void OpenOlucBriefTruncList(HitList hitList, bool bMaximized, bool bDisplayMessages)
		{
			// offormat always gives us back the first record number for this view and query. We need to
			// reset its record offset
			Utility.StartLogEvent("OpenOlucBriefTruncList");
			// int.Parse throws on text that is not an integer, so the first entry's relative
			// number must be numeric. The hit list must be an OnlineWCMiniRecList, or the cast
			// fails.
			string firstRecord = ((OLUCBriefTruncListEntry)hitList.Data[0]).RelativeRecNumber;
			((OnlineWCMiniRecList)hitList).OffsetWithinGroups = int.Parse(firstRecord);

			switch (m_ParentWnd.m_eWCSearchResultsListChoice)
			{
				case AppDesktop.WCSearchResultListType.eBriefList:
					OpenOlucBriefList(hitList, bMaximized, bDisplayMessages);
					break;
				case AppDesktop.WCSearchResultListType.eTruncatedList:
					OpenOlucTruncatedList(hitList, bMaximized, bDisplayMessages);
					break;
				default:
					// hitList.Count is compared with the threshold here, not DataSetSize, so the
					// choice depends on the hits received.
					if (hitList.Count <= 5)
					{
                        OpenOlucBriefList(hitList, bMaximized, bDisplayMessages);
					}
					else
					{
                        OpenOlucTruncatedList(hitList, bMaximized, bDisplayMessages);
					}
					// This runs after a list has been opened, so GetFirstItem has a populated list
					// to act on.
					if (m_ParentWnd.m_eWCSearchResultsListChoice == AppDesktop.WCSearchResultListType.eFullRecord)
						GetFirstItem();
					break;
			}
			Utility.StopLogEvent("OpenOlucBriefTruncList", "");
		}

		/// <summary>
		/// Marks the hit list's current view as brief before building, then builds a new two-column
		/// brief list. The rows are built the same way as in the linked-records list, but each
		/// row's index in the data is passed to AddRow. It shows the list and warns when the server
		/// set is larger than the rows received.
		/// </summary>
		internal void OpenOlucBriefList(HitList hitList, bool bMaximized, bool bDisplayMessages)
		{
			// Make brief list be the current view 
			Utility.StartLogEvent("OpenOlucBriefList");
			((OnlineWCMiniRecList)hitList).CurrentView = HitList.WCMiniRecListView.eBrief;

		
			m_ParentWnd.Cursor = Cursors.WaitCursor;
			ListLib.ListBase wList = CreateGenericList(hitList, "BibSearchListType", "ListTitleBrief");
			wList.MultiSelect = true;  // ScreenAdmin might want to load linked records from an interlibraryocl.ini so let them
			// this should be the only list on the screen
			wList.AddColumn(GetMsg("ListHeadingRecord"), true);
			wList.AddColumn(GetMsg("ListHeadingDescription"), false);
			ArrayList arrResults = ((OnlineWCMiniRecList)hitList).Data;
			// The first entry must be non-null; its relative number sets the start index.
			OLUCBriefTruncListEntry browseList = (OLUCBriefTruncListEntry)arrResults[0];
			wList.StartSearchIndex = ParseNumber(browseList.RelativeRecNumber);
			wList.MaxLineHeight = 4;
			for (int i =0; i < arrResults.Count; i++)
			{
				browseList = (OLUCBriefTruncListEntry)arrResults[i];
				if (browseList != null)
				{
					StringBuilder sbult = new StringBuilder();
					sbult.Append(BuildOLUCBriefEntry(browseList));
					// The data index i is passed with each row, so a skipped null entry leaves a
					// gap in the indexes rather than a shift.
					wList.AddRow(sbult.ToString(),i);
				}
			}
			SetListSettings(wList, hitList.Type, bMaximized);

			m_ParentWnd.Cursor = Cursors.Default;
			// The count display counts all received entries, including any null ones that were
			// skipped.
			SetCountDisplay(1, arrResults.Count);
			wList.Show();

			// notify user if there are more records in OnlineWC than fit into the list
			if (bDisplayMessages && hitList.Count  < (int)hitList.DataSetSize)
			{
				string msg = string.Format(GetMsg("TooManyHitsMsg"), (int)hitList.DataSetSize);
				MessageBox.Show(m_ParentWnd, msg, Client.app.AppName);
			}
			Utility.StopLogEvent("OpenOlucBriefList", "");
		}

		/// <summary>
		/// Returns "number\tsubject\nrest", or "number\trest" when no subject text was gathered. If
		/// the record conversion returns null, only "number\t" is returned. The first six getters
		/// also pass back text through processNextField, and that text is collected into the
		/// subject part; everything else goes to rest in the order of the calls below.
		/// </summary>
		internal string BuildOLUCBriefEntry(OLUCBriefTruncListEntry listEntry)
		{
			Utility.StartLogEvent("BuildOLUCBriefEntry");
			StringBuilder sb = new StringBuilder();
			StringBuilder subject = new StringBuilder();
			StringBuilder rest = new StringBuilder();
			string processNextField = "";

			// The entry's record is converted with argument 0; the MCS truncated builder uses 11.
			BibRecord pBibRecord = (BibRecord)m_ParentWnd.m_RecordManager.ConvertRecord(listEntry.CDFRecord, 0);

			if (pBibRecord != null)
			{
				// Called on the converted record before any of the getters below are used.
				pBibRecord.CreateXMLNodes();
				// 1XX
				rest.Append(pBibRecord.GetBriefListMainEntry(ref processNextField));
				// processNextField is shared by all six ref calls and is checked again after each
				// one.
				if(processNextField != "") subject.Append(processNextField);

				//use uniform title
				rest.Append(pBibRecord.GetBriefListUniformTitle(ref processNextField));
				if(processNextField != "") subject.Append(processNextField);

				// 24X
				rest.Append(pBibRecord.GetBriefListTitle(ref processNextField));
				if(processNextField != "") subject.Append(processNextField);

				// 250
				rest.Append(pBibRecord.GetBriefListEditionStatement(ref processNextField));
				if(processNextField != "") subject.Append(processNextField);

				// 260()
				rest.Append(pBibRecord.GetBriefListPublication(ref processNextField));
				if(processNextField != "") subject.Append(processNextField);

				// 30X
				rest.Append(pBibRecord.GetBriefListDescription(ref processNextField));
				if(processNextField != "") subject.Append(processNextField);

				// for the rest of these, there is no 'processNextField' so we will not do 'if(processNextField != "") subject.Append(processNextField);'
				// record type (090)
				string record = pBibRecord.GetBriefListTypeOfRecord();
				// From here on, each getter returns one string; empty results are skipped so no
				// stray separator is written.
				if (record != "") rest.Append(" " + record);

				// bibliographic level (090)
				record = pBibRecord.GetBriefListBibLvl();
				if (record != "") rest.Append(" " + record);

				// form (006)
				record = pBibRecord.GetBriefListForm();
				if (record != "") rest.Append(" " + record);

				//catalog language (040)
				record = pBibRecord.GetBriefListCatL();
				if (record != "") rest.Append(" " + record);

				//control field (003
				record = pBibRecord.GetBriefListCtrl();
				if (record != "") rest.Append(" " + record);

                //contributing library (040)
                record = pBibRecord.GetBriefListContributingLibCode();
                if (record != "") rest.Append(" " + record);

				// VELTARIX number (no tag, but value retrieved from OrignatingCatalogingCodeList() )
				record = pBibRecord.GetBriefListVELTARIXNumber();
				if (record != "") rest.Append(" " + record);

				// held status (LCOlTable includes all holdings; WCOlTable on).  Requirements REQ-DAT-LOLU-wclall shows there is an additional comma
				record = pBibRecord.GetBriefListHeld();
				// Holdings-related parts use ", " as a separator, while the parts above use a
				// single space.
				if (record != "") rest.Append(", " + record);

				record = pBibRecord.GetBriefListHasIRs();
				if (record != "") rest.Append(", " + record);

                record = pBibRecord.GetBriefListOtherIRCount();
                if (record != "") rest.Append(", " + record);

                record = pBibRecord.GetBriefLocalHoldings();
                // The local holdings value is joined to whatever precedes it with "/". For
                // example, other IR count "3" then local "1" gives ", 3/1"; if the count is empty,
                // "/1" follows the previous part instead.
                if (record != "") rest.Append("/" + record);

				record =  pBibRecord.GetBriefListHoldings();
				if (record != "") rest.Append(", " + record);
			}

			// The relative number is always written, even when the record could not be converted.
			sb.Append(listEntry.RelativeRecNumber + "\t");
			if (subject.Length > 0)
				sb.Append(subject.ToString() + "\n");

			sb.Append(rest.ToString());
			Utility.StopLogEvent("BuildOLUCBriefEntry", "");
			return sb.ToString();

		}

		/// <summary>
		/// Marks the view as truncated, works out the truncated list type from the original query,
		/// and stores it on the hit list. It then builds the list with the matching builder,
		/// falling back to the main-entry layout for any other type. The type is also copied to the
		/// list before it is shown.
		/// </summary>
		internal void OpenOlucTruncatedList(HitList hitList, bool bMaximized, bool bDisplayMessages)
		{
			Utility.StartLogEvent("OpenOlucTruncatedList");
			((OnlineWCMiniRecList)hitList).CurrentView = HitList.WCMiniRecListView.eTruncated;

			m_ParentWnd.Cursor = Cursors.WaitCursor;

			ListLib.ListBase wList = null;
			// Stored on the hit list itself, so it stays with the results after this call.
			hitList.m_eTruncListType = GetTruncListType(hitList.OriginalQuery);

			switch (hitList.m_eTruncListType)
			{
				case TruncListType.eTLMainEntry:
					wList = BuildTruncMainEntryList(hitList);
					break;

				case TruncListType.eTLGovDoc:
					wList = BuildTruncGovDocList(hitList);
					break;

				case TruncListType.eTLPubNum:
					wList = BuildTruncPubNumList(hitList);
					break;

				case TruncListType.eTLTitle:
					wList = BuildTruncTitleList(hitList);
					break;

				case TruncListType.eTLAuthor:
					wList = BuildTruncAuthorList(hitList);
					break;

				case TruncListType.eSCIPIO:
					wList = BuildTruncScipioList(hitList);
					break;

				default:
					wList = BuildTruncMainEntryList(hitList);
					break;
			}

			// Settings, cursor reset, count display and the too-many-hits message happen only when
			// a list was built.
			if (wList != null)
			{
				// 1 here, against 4 for the brief lists, because each truncated row is a single
				// line of tab-separated fields.
				wList.MaxLineHeight = 1;
				wList.TruncListType = (int)hitList.m_eTruncListType;
				SetListSettings(wList, hitList.Type, bMaximized);

				m_ParentWnd.Cursor = Cursors.Default;
				SetCountDisplay(1, hitList.Data.Count);
				wList.Show();

				// notify user if there are more records in OnlineWC than fit into the list
				if (bDisplayMessages && hitList.Count < (int)hitList.DataSetSize)
				{
					string msg = string.Format(GetMsg("TooManyHitsMsg"), (int)hitList.DataSetSize);
					MessageBox.Show(m_ParentWnd, msg, Client.app.AppName);
				}
			}
			else
			{
				MessageBox.Show("Error building truncated list");
			}
			Utility.StopLogEvent("OpenOlucTruncatedList", "");
		}

		/// <summary>
		/// Builds a ten-column truncated list for an MCS catalog result and marks the hit list's
		/// view as truncated. Unlike OpenOlucTruncatedList, it does not compute a truncated type:
		/// the list's TruncListType is copied from whatever hitList.m_eTruncListType already holds.
		/// </summary>
		internal void OpenMCSCatTruncList(HitList hitList, bool bMaximized, bool bDisplayMessages)
		{
			Utility.StartLogEvent("OpenMCSCatTruncList");
			((OnlineMCSCatTruncList)hitList).CurrentView = HitList.WCMiniRecListView.eTruncated;

			m_ParentWnd.Cursor = Cursors.WaitCursor;

			ListLib.ListBase wList = CreateGenericList(hitList, "MCSCatSearchListType", "ListTitleMCSCat");
			wList.MultiSelect = true;  // ScreenAdmin might want to load linked records from an interlibraryocl.ini so let them
			// this should be the only list on the screen

			ArrayList arrResults = ((OnlineMCSCatTruncList)hitList).Data;
			// The first entry must be non-null; its relative number sets the start index.
			MCSCatTruncListEntry browseList = (MCSCatTruncListEntry)arrResults[0];
			wList.StartSearchIndex = ParseNumber(browseList.RelativeRecNumber);

			// The ten headers match, in order, the ten tab-separated fields that
			// BuildMCSCatTruncTitleEntry writes: record, title, main entry, publisher, date, L,
			// held, holdings, VELTARIX control and master status.
			wList.AddColumn(GetMsg("ListHeadingRecord"), true);
            wList.AddColumn(GetMsg("ListHeadingTitle"), false);
			wList.AddColumn(GetMsg("ListHeadingMainEntry"), false);
            wList.AddColumn(GetMsg("ListHeadingPublisher"), false);
            wList.AddColumn(GetMsg("ListHeadingDate"), false);
            wList.AddColumn(GetMsg("ListHeadingL"), false);
            wList.AddColumn(GetMsg("ListHeadingHeld"), false);

			wList.AddColumn(GetMsg("ListHeadingHoldings"), true);
			wList.AddColumn(GetMsg("ListHeadingVELTARIXControl"), true);
            wList.AddColumn(GetMsg("ListHeadingMasterStatus"), true);

			string strItem = "";
			for (int i =0; i < arrResults.Count; i++)
			{
				browseList = (MCSCatTruncListEntry)arrResults[i];
				if (browseList != null)
				{
					// Each row is one tab-separated line from the entry builder; the data index i
					// is passed with it.
					strItem = BuildMCSCatTruncTitleEntry(browseList);
					wList.AddRow(strItem, i);
				}
			}

			if (wList != null)
			{
				wList.MaxLineHeight = 1;
				// This is the value already on the hit list; this method never assigns it.
				wList.TruncListType = (int)hitList.m_eTruncListType;
				SetListSettings(wList, hitList.Type, bMaximized);

				m_ParentWnd.Cursor = Cursors.Default;
				// The count display uses the number of received entries.
				SetCountDisplay(1, hitList.Data.Count);
				wList.Show();

				// notify user if there are more records in OnlineWC than fit into the list
				if (bDisplayMessages && hitList.Count < (int)hitList.DataSetSize)
				{
					string msg = string.Format(GetMsg("TooManyHitsMsg"), (int)hitList.DataSetSize);
					MessageBox.Show(m_ParentWnd, msg, Client.app.AppName);
				}
			}
			else
			{
				MessageBox.Show("Error building truncated list");
			}
			Utility.StopLogEvent("OpenMCSCatTruncList", "");
		}

		/// <summary>
		/// Writes the relative number, then nine fields separated by tabs, matching
		/// OpenMCSCatTruncList's column order. If the conversion with argument 11 returns null,
		/// only "number\t" is returned, and that row fills just the first column.
		/// </summary>
		internal string BuildMCSCatTruncTitleEntry(MCSCatTruncListEntry listEntry)
		{
			StringBuilder sb = new StringBuilder();
			StringBuilder rest = new StringBuilder();

			sb.Append(listEntry.RelativeRecNumber + "\t");

			BibRecord pBibRecord = (BibRecord)m_ParentWnd.m_RecordManager.ConvertRecord(listEntry.CDFRecord, 11);
			
			if (pBibRecord != null)
			{
				pBibRecord.CreateXMLNodes();
                sb.Append(pBibRecord.GetTruncListTitle());
                sb.Append("\t");
                sb.Append(pBibRecord.GetTruncListMainEntry());
                sb.Append("\t");
                sb.Append(pBibRecord.GetTruncListPublisher());
                sb.Append("\t");
                sb.Append(pBibRecord.GetTruncListDate1());
                sb.Append("\t");
                sb.Append(pBibRecord.GetTruncListContributingLibCode());
                sb.Append("\t");
                sb.Append(pBibRecord.GetTruncListHeld());
                sb.Append("\t");

				sb.Append(pBibRecord.GetTruncListHoldings());
				sb.Append("\t");

				sb.Append(pBibRecord.GetTruncListVELTARIXNumber());
				sb.Append("\t");

				sb.Append(pBibRecord.GetTruncListMCSMasterStatus());
			}
			return sb.ToString();
		}

		/// <summary>
		/// Builds, but does not show, the ten-column main-entry truncated list.
		/// OpenOlucTruncatedList applies the settings and shows it. Rows come from
		/// BuildOLUCTruncMainEntryEntry, with each row's data index passed along and null entries
		/// skipped.
		/// </summary>
		internal ListLib.ListBase BuildTruncMainEntryList(HitList hitList)
		{
			Utility.StartLogEvent("BuildTruncMainEntryList");

			ListLib.ListBase wList = CreateGenericList(hitList, "BibSearchListType", "ListTitleTruncated");
			wList.MultiSelect = true;

			ArrayList arrResults = ((OnlineWCMiniRecList)hitList).Data;
			// The hit list must be an OnlineWCMiniRecList with a non-null first entry.
			OLUCBriefTruncListEntry browseList = (OLUCBriefTruncListEntry)arrResults[0];
			wList.StartSearchIndex = ParseNumber(browseList.RelativeRecNumber);

			// Headers are added before any rows; the row text is split into these columns in this
			// order.
			wList.AddColumn(GetMsg("ListHeadingRecord"), true);
			wList.AddColumn(GetMsg("ListHeadingMainEntry"), false);
			wList.AddColumn(GetMsg("ListHeadingTitle"), false);
            wList.AddColumn(GetMsg("ListHeadingPublisher"), false);
            wList.AddColumn(GetMsg("ListHeadingDate"), false);
            wList.AddColumn(GetMsg("ListHeadingL"), false);
            wList.AddColumn(GetMsg("ListHeadingHeld"), false);
			wList.AddColumn(GetMsg("ListHeadingHoldings"), true);
			wList.AddColumn(GetMsg("ListHeadingVELTARIXControl"), true);
			wList.AddColumn(GetMsg("ListHeadingCatL"), false);

			for (int i =0; i < arrResults.Count; i++)
			{
				browseList = (OLUCBriefTruncListEntry)arrResults[i];
				if (browseList != null)
				{
					StringBuilder sbult = new StringBuilder();
					sbult.Append(BuildOLUCTruncMainEntryEntry(browseList));
					wList.AddRow(sbult.ToString(), i);
				}
			}

			Utility.StopLogEvent("BuildTruncMainEntryList", "");
			return wList;
		}

		/// <summary>
		/// Builds the nine-column government-document truncated list: no publisher column, and the
		/// document number goes in the second column. The original query is passed to the entry
		/// builder with each row.
		/// </summary>
		internal ListLib.ListBase BuildTruncGovDocList(HitList hitList)
		{
			Utility.StartLogEvent("BuildTruncGovDocList");

			string query = hitList.OriginalQuery;

			ListLib.ListBase wList = CreateGenericList(hitList, "BibSearchListType", "ListTitleTruncated");
			wList.MultiSelect = true;

			ArrayList arrResults = ((OnlineWCMiniRecList)hitList).Data;
			// The first entry sets the start index and must be non-null.
			OLUCBriefTruncListEntry browseList = (OLUCBriefTruncListEntry)arrResults[0];
			wList.StartSearchIndex = ParseNumber(browseList.RelativeRecNumber);

			wList.AddColumn(GetMsg("ListHeadingRecord"), true);
			wList.AddColumn(GetMsg("ListHeadingGovDoc"), false);
			wList.AddColumn(GetMsg("ListHeadingTitle"), false);
			wList.AddColumn(GetMsg("ListHeadingDate"), false);
			wList.AddColumn(GetMsg("ListHeadingL"), false);
            wList.AddColumn(GetMsg("ListHeadingHeld"), false);
			wList.AddColumn(GetMsg("ListHeadingHoldings"), true);
			wList.AddColumn(GetMsg("ListHeadingVELTARIXControl"), true);
			wList.AddColumn(GetMsg("ListHeadingCatL"), false);

			// Null entries are skipped, but i still advances, so the indexes stay aligned with the
			// data.
			for (int i =0; i < arrResults.Count; i++)
			{
				browseList = (OLUCBriefTruncListEntry)arrResults[i];
				if (browseList != null)
				{
					StringBuilder sbult = new StringBuilder();
					sbult.Append(BuildOLUCTruncGovDocEntry(browseList, query));
					wList.AddRow(sbult.ToString(), i);
				}
			}

			Utility.StopLogEvent("BuildTruncGovDocList", "");
			return wList;
		}

		/// <summary>
		/// Builds the eleven-column publisher-number list, the widest of the truncated layouts. It
		/// adds a music-publisher column before the main entry and passes the original query to the
		/// entry builder.
		/// </summary>
		internal ListLib.ListBase BuildTruncPubNumList(HitList hitList)
		{
			Utility.StartLogEvent("BuildTruncPubNumList");
			string query = hitList.OriginalQuery;

			ListLib.ListBase wList = CreateGenericList(hitList, "BibSearchListType", "ListTitleTruncated");
			wList.MultiSelect = true;
			ArrayList arrResults = ((OnlineWCMiniRecList)hitList).Data;
			// The first entry sets the start index and must be non-null.
			OLUCBriefTruncListEntry browseList = (OLUCBriefTruncListEntry)arrResults[0];
			wList.StartSearchIndex = ParseNumber(browseList.RelativeRecNumber);

			wList.AddColumn(GetMsg("ListHeadingRecord"), true);
			wList.AddColumn(GetMsg("ListHeadingMusicPub"), false);
			wList.AddColumn(GetMsg("ListHeadingMainEntry"), false);
			wList.AddColumn(GetMsg("ListHeadingTitle"), false);
            wList.AddColumn(GetMsg("ListHeadingPublisher"), false);
            wList.AddColumn(GetMsg("ListHeadingDate"), false);
            wList.AddColumn(GetMsg("ListHeadingL"), false);
            wList.AddColumn(GetMsg("ListHeadingHeld"), false);
			wList.AddColumn(GetMsg("ListHeadingHoldings"), true);
			wList.AddColumn(GetMsg("ListHeadingVELTARIXControl"), true);
			wList.AddColumn(GetMsg("ListHeadingCatL"), false);

			// Each non-null entry becomes one row tagged with its data index.
			for (int i =0; i < arrResults.Count; i++)
			{
				browseList = (OLUCBriefTruncListEntry)arrResults[i];
				if (browseList != null)
				{
					StringBuilder sbult = new StringBuilder();
					sbult.Append(BuildOLUCTruncPubNumEntry(browseList, query));
					wList.AddRow(sbult.ToString(), i);
				}
			}

			Utility.StopLogEvent("BuildTruncPubNumList", "");
			return wList;
		}

		/// <summary>
		/// Builds the ten-column title truncated list, with the title first and the name-or-245
		/// column second. Unlike the government-document, publisher-number, author and SCIPIO
		/// builders, it does not pass the query to its entry builder.
		/// </summary>
		internal ListLib.ListBase BuildTruncTitleList(HitList hitList)
		{
			Utility.StartLogEvent("BuildTruncTitleList");

			ListLib.ListBase wList = CreateGenericList(hitList, "BibSearchListType", "ListTitleTruncated");
			wList.MultiSelect = true;

			ArrayList arrResults = ((OnlineWCMiniRecList)hitList).Data;
			// The first entry sets the start index and must be non-null.
			OLUCBriefTruncListEntry browseList = (OLUCBriefTruncListEntry)arrResults[0];
			wList.StartSearchIndex = ParseNumber(browseList.RelativeRecNumber);

			wList.AddColumn(GetMsg("ListHeadingRecord"), true);
			wList.AddColumn(GetMsg("ListHeadingTitle"), false);
			wList.AddColumn(GetMsg("ListHeadingNameOr245"), false);  //400 or 245/1
            wList.AddColumn(GetMsg("ListHeadingPublisher"), false);
            wList.AddColumn(GetMsg("ListHeadingDate"), false);
            wList.AddColumn(GetMsg("ListHeadingL"), false);
            wList.AddColumn(GetMsg("ListHeadingHeld"), false);
			wList.AddColumn(GetMsg("ListHeadingHoldings"), true);
			wList.AddColumn(GetMsg("ListHeadingVELTARIXControl"), true);
			wList.AddColumn(GetMsg("ListHeadingCatL"), false);

			// Each non-null entry becomes one row tagged with its data index.
			for (int i =0; i < arrResults.Count; i++)
			{
				browseList = (OLUCBriefTruncListEntry)arrResults[i];
				if (browseList != null)
				{
					StringBuilder sbult = new StringBuilder();
					sbult.Append(BuildOLUCTruncTitleEntry(browseList));
					wList.AddRow(sbult.ToString(), i);
				}
			}

			Utility.StopLogEvent("BuildTruncTitleList", "");
			return wList;
		}

		/// <summary>
		/// Builds the ten-column author truncated list, with the name column first. The original
		/// query is passed to the entry builder for each row.
		/// </summary>
		internal ListLib.ListBase BuildTruncAuthorList(HitList hitList)
		{
			Utility.StartLogEvent("BuildTruncAuthorList");

			string query = hitList.OriginalQuery;

			ListLib.ListBase wList = CreateGenericList(hitList, "BibSearchListType", "ListTitleTruncated");
			wList.MultiSelect = true;

			ArrayList arrResults = ((OnlineWCMiniRecList)hitList).Data;
			// The first entry sets the start index and must be non-null.
			OLUCBriefTruncListEntry browseList = (OLUCBriefTruncListEntry)arrResults[0];
			wList.StartSearchIndex = ParseNumber(browseList.RelativeRecNumber);

			wList.AddColumn(GetMsg("ListHeadingRecord"), true);
			wList.AddColumn(GetMsg("ListHeadingName"), false);
			wList.AddColumn(GetMsg("ListHeadingTitle"), false);
			wList.AddColumn(GetMsg("ListHeadingPublisher"), false);
            wList.AddColumn(GetMsg("ListHeadingDate"), false);
            wList.AddColumn(GetMsg("ListHeadingL"), false);
            wList.AddColumn(GetMsg("ListHeadingHeld"), false);
			wList.AddColumn(GetMsg("ListHeadingHoldings"), true);
			wList.AddColumn(GetMsg("ListHeadingVELTARIXControl"), true);
			wList.AddColumn(GetMsg("ListHeadingCatL"), false);

			// Each non-null entry becomes one row tagged with its data index.
			for (int i =0; i < arrResults.Count; i++)
			{
				browseList = (OLUCBriefTruncListEntry)arrResults[i];
				if (browseList != null)
				{
					StringBuilder sbult = new StringBuilder();
					sbult.Append(BuildOLUCTruncAuthorEntry(browseList, query));
					wList.AddRow(sbult.ToString(), i);
				}
			}

			Utility.StopLogEvent("BuildTruncAuthorList", "");
			return wList;
		}

		/// <summary>
		/// Builds the nine-column SCIPIO truncated list: auction house, title, sale code and date
		/// of sale, and no CatL column. The original query is passed to the entry builder for each
		/// row.
		/// </summary>
		internal ListLib.ListBase BuildTruncScipioList(HitList hitList)
		{
			Utility.StartLogEvent("BuildTruncScipioList");

			string query = hitList.OriginalQuery;
			ListLib.ListBase wList = CreateGenericList(hitList, "BibSearchListType", "ListTitleTruncated");
			wList.MultiSelect = true;

			ArrayList arrResults = ((OnlineWCMiniRecList)hitList).Data;
			// The first entry sets the start index and must be non-null.
			OLUCBriefTruncListEntry browseList = (OLUCBriefTruncListEntry)arrResults[0];
			wList.StartSearchIndex = ParseNumber(browseList.RelativeRecNumber);

			wList.AddColumn(GetMsg("ListHeadingRecord"), true);
			wList.AddColumn(GetMsg("ListHeadingAuctionHouse"), false);
			wList.AddColumn(GetMsg("ListHeadingTitle"), false);
			wList.AddColumn(GetMsg("ListHeadingSaleCode"), false);
			wList.AddColumn(GetMsg("ListHeadingDateOfSale"), false);
            wList.AddColumn(GetMsg("ListHeadingL"), false);
            wList.AddColumn(GetMsg("ListHeadingHeld"), false);
			wList.AddColumn(GetMsg("ListHeadingHoldings"), true);
			wList.AddColumn(GetMsg("ListHeadingVELTARIXControl"), true);

			// Each non-null entry becomes one row tagged with its data index.
			for (int i =0; i < arrResults.Count; i++)
			{
				browseList = (OLUCBriefTruncListEntry)arrResults[i];
				if (browseList != null)
				{
					StringBuilder sbult = new StringBuilder();
					sbult.Append(BuildOLUCTruncScipioEntry(browseList, query));
					wList.AddRow(sbult.ToString(), i);
				}
			}

			// The list is returned unshown; the caller sets the line height, the type and the
			// settings.
			Utility.StopLogEvent("BuildTruncScipioList", "");
			return wList;
		}
		#endregion // OLUC Search

	}
}
