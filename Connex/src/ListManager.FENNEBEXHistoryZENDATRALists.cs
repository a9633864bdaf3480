/*
 * Builds and refreshes the result list windows for several searches: FENNEBEX brief hits,
 * authority history brief and root browse results, and ZENDATRA local file, group, brief and
 * truncated hits. The Open methods create a list through CreateGenericList, add its columns, turn
 * the hits into tab-separated row text, apply stored settings with SetListSettings, update the
 * count display and show the window. The Reopen methods instead take the existing list from
 * GetList, clear and refill it from a new page of hits, reapply the last sort held in
 * m_sLastSortColumn and m_eLastSortType, and restore the column widths, visibility and order they
 * read before clearing. The Build...Entry methods convert a hit's CDF record through the record
 * manager and read field text from it to make one row.
 */
using CatRecordLib;

using DataLib;

using ListLib;

using Microsoft.Win32;

using OptionsLib;

using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Text;
using System.Windows.Forms;
using UtilityLib;

namespace Connex
{
	internal	partial class ListManager
	{
		/// <summary>
		/// Shows a new two-column brief list of FENNEBEX hits. hitList must be an
		/// OnlineFENNEBEXBriefList whose Data holds at least one entry, because the first entry is
		/// read before the loop. When bDisplayMessages is set and the server reports more matches
		/// than were returned, a message box gives the user the full data set size.
		/// </summary>
		internal void OpenFENNEBEXBriefList(HitList hitList, bool bMaximized, bool bDisplayMessages)
		{
			Utility.StartLogEvent("OpenFENNEBEXBriefList");
			m_ParentWnd.Cursor = Cursors.WaitCursor;

			ListBase	listBase = CreateGenericList(hitList, "FENNEBEXSearchListType", "ListTitleFENNEBEXBrief");			
			listBase.MultiSelect = true;
			
			listBase.AddColumn(GetMsg("ListHeadingRecord"), true);
			listBase.AddColumn(GetMsg("ListHeadingDescription"), false);

			ArrayList myArray = ((OnlineFENNEBEXBriefList)hitList).Data;
			
			//New for limiting search list
			FENNEBEXBriefListEntry hitListEntry = (FENNEBEXBriefListEntry)myArray[0];
			// StartSearchIndex comes from the first entry's RelativeRecNumber, so a page whose
			// first hit is number 51 starts counting at 51 rather than 1; ReopenFENNEBEXBriefList
			// uses the same value for its count display.
			listBase.StartSearchIndex = ParseNumber(hitListEntry.RelativeRecNumber);
			
			// Brief lists use a MaxLineHeight of 4, while the truncated ZENDATRA lists set 1.
			listBase.MaxLineHeight = 4;
			//-------------------------------
			
			for(int i=0; i<myArray.Count; i++)
			{			
				hitListEntry = (FENNEBEXBriefListEntry)myArray[i];

				// Null entries are skipped but i still advances, so the id passed to AddRow stays
				// the entry's position in Data rather than a count of rows added.
				if(hitListEntry != null)
				{
					string sEntry = "";
               sEntry = this.BuildFENNEBEXBriefEntry(hitListEntry);
					listBase.AddRow(sEntry, i);
				}
			}

			this.SetListSettings(listBase, hitList.Type, bMaximized);

			m_ParentWnd.Cursor = Cursors.Default;	
			
			// The count display starts at 1 of the number of entries on this page, not of the full
			// data set size.
			SetCountDisplay(1, myArray.Count);
			listBase.Show();

			//If the dataset count is greater than the return set count
			//we want to let the user know, but there is no need
			//for a busy message box
			if(bDisplayMessages == true)
			{
				// Example: DataSetSize 1200 with Count 500 formats TooManyHitsMsg with 1200; when
				// all matches were returned no message appears.
				if(hitList.Count < hitList.DataSetSize)
				{
					string sMsg = string.Format(GetMsg("TooManyHitsMsg"), (int)hitList.DataSetSize);
					MessageBox.Show(m_ParentWnd, sMsg, Client.app.AppName);
				}
			}
			
			Utility.StopLogEvent("OpenFENNEBEXBriefList", "");
		}

      /// <summary>
      /// Builds one row as the relative record number, a tab, then the record's 1XX and 7XX
      /// substrings joined by a space. If ConvertRecord returns null, the result is an empty string
      /// with no record number at all.
      /// </summary>
      internal string BuildFENNEBEXBriefEntry(FENNEBEXBriefListEntry listEntry)
		{
			Utility.StartLogEvent("BuildFENNEBEXBriefEntry");
			System.Text.StringBuilder	text = new System.Text.StringBuilder();
			
			// ConvertRecord turns the entry's CDF record into a record object; here it is cast to
			// AuthRecord, while the ZENDATRA builders cast to BibRecord.
			AuthRecord		rec = (AuthRecord)m_ParentWnd.m_RecordManager.ConvertRecord(listEntry.CDFRecord, 10);

			if(rec != null)
			{
            // CreateXMLNodes runs before any getter reads the record; the ZENDATRA builders keep
            // the same order.
            rec.CreateXMLNodes();
				text.Append(listEntry.RelativeRecNumber +"\t");
				text.Append(rec.GetSubstringOf1XX());
				text.Append(' ');
				text.Append(rec.GetSubstringOf7XX());
			}		
		
			Utility.StopLogEvent("BuildFENNEBEXBriefEntry", "");
			return text.ToString();		
		}

		/// <summary>
		/// Refills the open FENNEBEX list with another page of hits and keeps the user's layout.
		/// bPageUp true scrolls to the bottom and counts from the page's last hit; false selects
		/// the first row and counts from its first hit.
		/// </summary>
		internal void ReopenFENNEBEXBriefList(HitList hitList, bool bPageUp)
		{			
			Utility.StartLogEvent("ReopenFENNEBEXBriefList");
			m_ParentWnd.Cursor = Cursors.WaitCursor;
			ListBase	listBase = GetList(hitList.Type);	
			// Widths, show states and order are read before RemoveAllRows and ReInit and written
			// back near the end, so clearing and refilling does not lose the user's column layout.
			string columnWidths = listBase.ColumnWidths;
			string columnStates = listBase.GetColumnShowStates();			
			string orders = listBase.GetColumnOrder();			
			
			listBase.RemoveAllRows(false);			
			listBase.SearchID = hitList.Id;
			listBase.ReInit();
			listBase.ResetSortOrder();
			// TotalDataSetCount holds the full server-side size, which can be larger than the
			// number of hits on this page.
			listBase.TotalDataSetCount = (int)hitList.DataSetSize;
			
			ArrayList myArray = ((OnlineFENNEBEXBriefList)hitList).Data;

			//New for limiting search list
			FENNEBEXBriefListEntry hitListEntry = (FENNEBEXBriefListEntry)myArray[0];
			listBase.StartSearchIndex = ParseNumber(hitListEntry.RelativeRecNumber);
			 listBase.MaxLineHeight = 4;
			//-------------------------------
			

			for(int i=0; i<myArray.Count; i++)
			{			
				hitListEntry = (FENNEBEXBriefListEntry)myArray[i];

				if(hitListEntry != null)
				{
					System.Text.StringBuilder text = new System.Text.StringBuilder();
               text.Append(this.BuildFENNEBEXBriefEntry(hitListEntry));
					listBase.AddRow(text.ToString(), i);
				}
			}

			// m_sLastSortColumn and m_eLastSortType are ListManager fields shared with the other
			// Reopen methods; an empty column name means no sort is reapplied.
			if(m_sLastSortColumn.Length > 0)
			{
				listBase.Sort(m_sLastSortColumn, m_eLastSortType);
				listBase.ResetSelected();
			}
			
			// totalCount is the larger of DataSetSize and Count, e.g. 250 and 50 give 250.
			int totalCount = 0;
			if(hitList.DataSetSize > hitList.Count)
				totalCount = (int)hitList.DataSetSize;
			else
				totalCount = hitList.Count;
			
			int currentCount = 1;
			//Calculate the current count here so it will be at the correct position
			//before listBase is displayed to the user.
			if(bPageUp)
			{
				// Example: StartSearchIndex 101 with Count 50 gives 101 + 50 - 1 = 150, the number
				// of the page's last hit.
				currentCount = listBase.StartSearchIndex + hitList.Count-1;
				listBase.ScrollToBottom();
			}
			else
			{
				listBase.SetCurrentRow(0);
				currentCount = listBase.StartSearchIndex;
			}			

			listBase.ColumnWidths = columnWidths;
			listBase.SetColumnShowStates(columnStates);			
			listBase.SetColumnOrder(orders);			

			m_ParentWnd.Cursor = Cursors.Default;	
			
			SetCountDisplay(currentCount, totalCount);
			Utility.StopLogEvent("ReopenFENNEBEXBriefList", "");
		}

		/// <summary>
		/// Shows a new brief list of authority history hits, where each Data item is a
		/// StringCollection holding record number text and description. An item whose first string
		/// equals the SeeAlsoListFlag resource is a see-also line kept under the record number of
		/// the item before it.
		/// </summary>
		internal void OpenAuthHistoryBriefList(HitList hitList, bool bMaximized, bool bDisplayMessages)
		{
			m_ParentWnd.Cursor = Cursors.WaitCursor;


			ListBase	listBase = CreateGenericList(hitList, "AuthHistBriefListType", "ListTitleAuthHistorySearch");
			
			listBase.MultiSelect = true;

			listBase.AddColumn(GetMsg("ListHeadingRecord"), true);
			listBase.AddColumn(GetMsg("ListHeadingDescription"), false);
			
			string tabbedText = "";
			StringCollection rec = null;
			StringCollection first = (StringCollection)hitList.Data[0];

			//New for limiting search list
			listBase.StartSearchIndex = ParseNumber(first[0]);
			listBase.MaxLineHeight = 4;

			int recordNumber = 0;
			bool bNewRecord = true;
			// The see-also flag is a resource string looked up for AppDesktop.m_ci and compared
			// below by exact string equality.
			string sSeeAlsoFlag = AppDesktop.m_SystemResourceMgr.GetString("SeeAlsoListFlag", AppDesktop.m_ci);
			
			for(int i=0; i<hitList.Data.Count; i++)
			{			
				rec = (StringCollection)hitList.Data[i];

				if(rec != null)
				{
					// Example: items ("12","A"), (flag,"B"), ("13","C") give rows "12\tA", "\tB"
					// and "13\tC" with record numbers 1, 1 and 2; the see-also row has an empty
					// first column and bNewRecord false.
					if(rec[0] == sSeeAlsoFlag)
					{
						tabbedText = "\t" + rec[1];
						bNewRecord = false;
					}
					else
					{
						recordNumber++;
						bNewRecord = true;
						tabbedText = rec[0] + "\t" + rec[1];
					}
					listBase.AddRow(tabbedText, recordNumber, 1, bNewRecord, true);
				}
			}

			this.SetListSettings(listBase, hitList.Type, bMaximized);

			m_ParentWnd.Cursor = Cursors.Default;	
			
			// The count covers every item in Data, see-also lines included.
			SetCountDisplay(1, hitList.Data.Count);
			listBase.Show();

			//If the dataset count is greater than the return set count
			//we want to let the user know, but there is no need
			//for a busy message box
			if(bDisplayMessages == true)
			{
				if(hitList.Count < hitList.DataSetSize)
				{
					string sMsg = string.Format(GetMsg("TooManyHitsMsg"), (int)hitList.DataSetSize);
					MessageBox.Show(m_ParentWnd, sMsg, Client.app.AppName);
				}
			}
		}

		/// <summary>
		/// Refills the open authority history brief list with a new page, grouping see-also lines
		/// the same way as OpenAuthHistoryBriefList, then restores sort, selection, column layout
		/// and the count display.
		/// </summary>
		private void ReopenAuthHistoryBriefList(HitList hitList, bool bPageUp)
		{
			m_ParentWnd.Cursor = Cursors.WaitCursor;
			ListBase	listBase = GetList(hitList.Type);
			string columnWidths = listBase.ColumnWidths;
			string columnStates = listBase.GetColumnShowStates();
			string orders = listBase.GetColumnOrder();			
			
			listBase.RemoveAllRows(false);			
			listBase.TotalDataSetCount = (int)hitList.DataSetSize;
			
			StringCollection first = (StringCollection)hitList.Data[0];

			//New for limiting search list
			listBase.StartSearchIndex = ParseNumber(first[0]);
			
			listBase.ResetSortOrder();
			listBase.SearchID = hitList.Id;

			string tabbedText = "";
			StringCollection rec = null;
			int recordNumber = 0;
			bool bNewRecord = true;
			string sSeeAlsoFlag = AppDesktop.m_SystemResourceMgr.GetString("SeeAlsoListFlag", AppDesktop.m_ci);
			
			for(int i=0; i<hitList.Data.Count; i++)
			{			
				rec = (StringCollection)hitList.Data[i];

				if(rec != null)
				{
					if(rec[0] == sSeeAlsoFlag)
					{
						tabbedText = "\t" + rec[1];
						bNewRecord = false;
					}
					else
					{
						recordNumber++;
						bNewRecord = true;
						tabbedText = rec[0] + "\t" + rec[1];
					}
					listBase.AddRow(tabbedText, recordNumber, 1, bNewRecord, true);
				}
			}

			if(m_sLastSortColumn.Length > 0)
			{
				listBase.Sort(m_sLastSortColumn, m_eLastSortType);
			}
			// ResetSelected runs whether or not a sort was applied, and ReInit here follows the
			// refill, whereas the FENNEBEX reopen calls it before adding rows.
			listBase.ResetSelected();
			
			listBase.ReInit();
			
			//After adding items to a sorted list;  we want to make sure that we set
			//the order and widths back to where they were before.
			listBase.ColumnWidths = columnWidths;
			listBase.SetColumnShowStates(columnStates);			
			listBase.SetColumnOrder(orders);			
		
			int totalCount = 0;
			if(hitList.DataSetSize > hitList.Count)
				totalCount = (int)hitList.DataSetSize;
			else
				totalCount = hitList.Count;
			
			int currentCount = 1;
			//Calculate the current count here so it will be at the correct position
			//before listBase is displayed to the user.
			if(bPageUp)
			{
				// Same arithmetic as the FENNEBEX reopen: the count points at the page's last hit
				// when bPageUp is set, at its first hit otherwise.
				currentCount = listBase.StartSearchIndex + hitList.Count-1;
				listBase.ScrollToBottom();
			}
			else
			{
				listBase.SetCurrentRow(0);
				currentCount = listBase.StartSearchIndex;
			}			
			m_ParentWnd.Cursor = Cursors.Default;
			
			SetCountDisplay(currentCount, totalCount);
		}
		
		/// <summary>
		/// Shows a single-select root browse list whose two columns come from the first and third
		/// strings of each Data item. After Show, the row that GetVisualIndex finds for
		/// ClosestMatchId becomes current and is centred, and the count display starts at
		/// ClosestMatchId.
		/// </summary>
		internal void OpenAuthHistoryRootBrowseList(HitList hitList, bool bMaximized)
		{
			ListBase	listBase = CreateGenericList(hitList, "AuthHistoryBrowseListType", "ListTitleAuthHistoryRootBrowse");

			listBase.MultiSelect = false;
			
			listBase.AddColumn(GetMsg("ListHeadingRootResults"), false);
			listBase.AddColumn(GetMsg("ListHeadingRecords"), true);			
						
			StringCollection hit = (StringCollection)hitList.Data[0];
			// StartSearchIndex is parsed from the second string of the first item, a value that is
			// not shown in any column.
			listBase.StartSearchIndex = ParseNumber(hit[1]);

			string tabdString = "";
			foreach(StringCollection col in hitList.Data)
			{
				// If an item has fewer than three strings, the exception is swallowed and AddRow
				// still runs with tabdString unchanged: an empty row for the first item, otherwise
				// the previous row's text again.
				try
				{
					tabdString = string.Format("{0}\t{1}", col[0], col[2]);
				}
				catch
				{
				}
				listBase.AddRow(tabdString);
			}
	
			listBase.SetUsePlusSign(1); 
			this.SetListSettings(listBase, hitList.Type, bMaximized);
			
			listBase.Show();

			int currentRow = listBase.GetVisualIndex(hitList.ClosestMatchId);
			listBase.SetCurrentRow(currentRow);
			listBase.CenterCurrentRow();

			m_ParentWnd.Cursor = Cursors.Default;	
			
			SetCountDisplay(hitList.ClosestMatchId, hitList.Data.Count);			
		}
		
		/// <summary>
		/// Refills the open root browse list. Here AddRow sits inside the try, so an item with
		/// fewer than three strings is left out of the list instead of adding a row.
		/// </summary>
		internal void ReopenAuthHistoryRootBrowseList(HitList hitList, bool bPageup)
		{
			m_ParentWnd.Cursor = Cursors.WaitCursor;
			ListBase	listBase = GetList(hitList.Type);
			string columnWidths = listBase.ColumnWidths;
			string columnStates = listBase.GetColumnShowStates();			
			string orders = listBase.GetColumnOrder();			
						
			listBase.RemoveAllRows(false);			
			listBase.ResetSortOrder();
			listBase.TotalDataSetCount = (int)hitList.DataSetSize;

			//New for limiting search list
			StringCollection hit = (StringCollection)hitList.Data[0];
			listBase.StartSearchIndex = ParseNumber(hit[1]);
			listBase.SearchID = hitList.Id;

			string tabdString = "";
			
			foreach(StringCollection col in hitList.Data)
			{
				try
				{
					tabdString = string.Format("{0}\t{1}", col[0], col[2]);

					listBase.AddRow(tabdString);
				}
				catch
				{
				}
			}
			
			listBase.ReInit();
			listBase.Refresh();

			if(m_sLastSortColumn.Length > 0)
			{
				listBase.Sort(m_sLastSortColumn, m_eLastSortType);
				listBase.ResetSelected();
			}

			// The count display runs over this page only: with 40 items, page up selects row 39
			// and shows 40 of 40, otherwise row 0 and 1 of 40.
			int	currentCount;
			
			//If PageUp, we want to move the selection to the last
			//element of the current HitList.
			if(bPageup)
			{
				listBase.SetCurrentRow(hitList.Data.Count-1);
				currentCount = hitList.Data.Count;
				listBase.ScrollToBottom();

			}
			else
			{
				listBase.SetCurrentRow(0);
				currentCount = 1;
			}	
			
			//After adding items to a sorted list;  we want to make sure that we set
			//the order and widths back to where they were before.
			listBase.ColumnWidths = columnWidths;
			listBase.SetColumnShowStates(columnStates);			
			listBase.SetColumnOrder(orders);			
			
			m_ParentWnd.Cursor = Cursors.Default;	
			SetCountDisplay(currentCount, hitList.Data.Count);
		}

		#region New Merging Code Methods
		/// <summary>
		/// Shows the hits of the local ZENDATRA save file in a 19-column list. StartSearchIndex is
		/// fixed at 1 rather than taken from the hits, and each Data item must hold at least 19
		/// strings, indices 0 through 18.
		/// </summary>
		internal void OpenLocalZENDATRAList(HitList hitList, bool bMaximized)
		{
			m_ParentWnd.Cursor = Cursors.WaitCursor;
			ListBase	listBase = CreateGenericList(hitList, "LocalZENDATRASaveFileListType", "LocalZENDATRAFileListType");

			//Get the local file name dynamcially and dislay it in the search results title.
			string fileName = "";
			try
			{
				string sDefault = m_ParentWnd.m_LocalDbUI.m_LocalDBBibZENDATRA.CurrentDefault;	
				// Only the part after the last directory separator of the current default file path is added
				// to the title. If the path has no separator or cannot be read, the title stays
				// unchanged.
				int index = sDefault.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
				if (index != -1)
				{
					fileName = sDefault.Substring(index + 1);
					listBase.Text = listBase.Text + string.Format(" ({0})", fileName);
				}
			}
			catch
			{
			}

			// The column order here must match the field order assembled in the row loop below,
			// one column per string.
			listBase.AddColumn(GetMsg("ListHeadingSlot"), true);
            listBase.AddColumn(GetMsg("ListHeadingContributorSlashCreator"), false);
			listBase.AddColumn(GetMsg("ListHeadingTitle"), false);
            listBase.AddColumn(GetMsg("ListHeadingVELTARIXControl"), true);
            listBase.AddColumn(GetMsg("ListHeadingDate"), false,false);
            listBase.AddColumn(GetMsg("ListHeadingCallNumber"),false,false);
            
			
			//Hide Columns
			listBase.AddColumn(GetMsg("ListHeadingDateTimeAdded"), false, true);
			listBase.AddColumn(GetMsg("ListHeadingCode"), false);
			listBase.AddColumn(GetMsg("ListHeadingFormat"), false);
			listBase.AddColumn(GetMsg("ListHeadingLibrary"), false);
			
			listBase.AddColumn(GetMsg("ListHeadingWorkflow"), false);
         listBase.AddColumn(GetMsg("ListHeadingSource"), false);
         listBase.AddColumn(GetMsg("ListHeadingExport"), false);
         listBase.AddColumn(GetMsg("ListHeadingLabel"), false);
         listBase.AddColumn(GetMsg("ListHeadingAdd"), false);
         listBase.AddColumn(GetMsg("ListHeadingReplace"), false);
         listBase.AddColumn(GetMsg("ListHeadingValidate"), false);
         listBase.AddColumn(GetMsg("ListHeadingMyStatus"), false);
			listBase.AddColumn("CatL", false);
			
			//New for limiting search list
			listBase.StartSearchIndex = 1;
			//-------------------------------
			
			string tabbedText = "";
			foreach(StringCollection col in hitList.Data)
			{
                // Strings 1 and 2 are swapped, so the contributor/creator column shows col[2] and
                // the title column shows col[1]; every other column takes the string at its own
                // index. An item with fewer than 19 strings throws ArgumentOutOfRangeException
                // here.
                tabbedText = col[0] + "\t" + col[2] + "\t" + col[1] + "\t" + col[3] + "\t" + col[4] + "\t" + col[5]
                + "\t" + col[6] + "\t" + col[7] + "\t" + col[8] + "\t" + col[9] + "\t" + col[10] + "\t" + col[11] + "\t" + col[12]
                + "\t" + col[13] + "\t" + col[14] + "\t" + col[15] + "\t" + col[16] + "\t" + col[17] + "\t" + col[18];
				listBase.AddRow(tabbedText);
			}
			SetListSettings(listBase, hitList.Type, bMaximized);

			m_ParentWnd.Cursor = Cursors.Default;
			
			SetCountDisplay(1, hitList.Data.Count);
			listBase.Show();
		}

		/// <summary>
		/// Shows ZENDATRA hits grouped by format, one row per group with format name, dates and
		/// record count. The title is rebuilt from the ListTitleZENDATRAGroup text, e.g. a size of
		/// 37 and query "ti:x" append " (37 " plus the Matches text plus "): ti:x".
		/// </summary>
		internal void OpenZENDATRAGroupList(HitList hitList, bool bMaximized)
		{
			m_ParentWnd.Cursor = Cursors.WaitCursor;
			ListBase listBase = CreateGenericList(hitList, "ZENDATRAGroupListType", "ListTitleZENDATRAGroup");

			string sMatch = GetMsg("Matches");

			StringBuilder text = new StringBuilder();
			text.Append(GetMsg("ListTitleZENDATRAGroup"));
			text.Append(" ("); text.Append(hitList.DataSetSize.ToString());
			text.Append(" "); text.Append(sMatch); text.Append(")");
			// The query suffix is added only when OriginalQuery is neither null nor empty;
			// otherwise the title ends at the closing parenthesis.
			if(hitList.OriginalQuery != null && hitList.OriginalQuery != "")
			{
				text.Append(": "); text.Append(hitList.OriginalQuery);
			}
			listBase.Text = text.ToString();
			
			listBase.MultiSelect = true;
			
			listBase.AddColumn(GetMsg("ListHeadingFormat"), false);
			listBase.AddColumn(GetMsg("ListHeadingDates"), false);
			listBase.AddColumn(GetMsg("ListHeadingRecords"), true);

			string tabbedText = "";
			StringCollection rec = null;
			string sType = "";
			
			listBase.StartSearchIndex = 1;
			for(int i=0; i<hitList.Data.Count; i++)
			{			
				rec = (StringCollection)hitList.Data[i];

				if(rec != null)
				{
					// A group whose format equals the name of the int member of
					// ConnexionUISchema.bibFormat shows the TextualINT message; any other format
					// string is itself used as the message key.
					if(rec[0] == ConnexionUISchema.bibFormat.@int.ToString())
						sType = GetMsg("TextualINT");
					else
						sType = GetMsg(rec[0]);

					tabbedText = sType + "\t" + rec[1] + "\t" + rec[2];
					listBase.AddRow(tabbedText);
				}
			}
			
			SetListSettings(listBase, hitList.Type, bMaximized);

			m_ParentWnd.Cursor = Cursors.Default;	
			
			SetCountDisplay(1, hitList.Data.Count);
			listBase.Show();
		}

		/// <summary>
		/// Chooses between the brief and truncated ZENDATRA views from
		/// m_eZENDATRASearchResultsListChoice. First it stores the first entry's RelativeRecNumber
		/// as OffsetWithinGroups; Int32.Parse throws FormatException if that text is not a whole
		/// number.
		/// </summary>
		internal void OpenZENDATRABriefTruncList(HitList hitList, bool bMaximized, bool bDisplayMessages)
		{
			string test = ((ZENDATRABriefTruncListEntry)hitList.Data[0]).RelativeRecNumber;
			((OnlineZENDATRABriefList)hitList).OffsetWithinGroups = Int32.Parse(test);

			switch(m_ParentWnd.m_eZENDATRASearchResultsListChoice)
			{
				case AppDesktop.WCSearchResultListType.eBriefList:
				{
					OpenZENDATRABriefList(hitList,  bMaximized, bDisplayMessages);
					break;
				}
				case AppDesktop.WCSearchResultListType.eTruncatedList:
				{
					OpenZENDATRATruncatedList(hitList, bMaximized, bDisplayMessages);			
					break;
				}
				case AppDesktop.WCSearchResultListType.eFullRecord:
				case AppDesktop.WCSearchResultListType.eSystemDefaultList:
				default:
				{
					// Example: Count 5 gives the brief list and Count 6 the truncated list, for
					// full record, system default and any other choice.
					if(hitList.Count <= 5)
						OpenZENDATRABriefList(hitList,  bMaximized, bDisplayMessages);
					else
						OpenZENDATRATruncatedList(hitList, bMaximized, bDisplayMessages);				
					break;
				}
			}

			// The full record choice still opens one of the two lists through the default branch,
			// then also calls GetFirstItem.
			if(m_ParentWnd.m_eZENDATRASearchResultsListChoice == AppDesktop.WCSearchResultListType.eFullRecord)
				GetFirstItem();	
		}
		
		/// <summary>
		/// Builds the miniRecord list for each hit from an ZENDATRA Search.
		/// </summary>
		/// <param name="hitList">The HitList that contains the cdfMiniRecs</param>
		/// <param name="bMaximized">Whether the window is maximized or not</param>
		internal void OpenZENDATRABriefList(HitList hitList, bool bMaximized, bool bDisplayMessages)
		{		
			((OnlineZENDATRABriefList)hitList).CurrentView = HitList.WCMiniRecListView.eBrief;

			// CurrentView was set to eBrief just above, and OpenZENDATRATruncatedList sets
			// eTruncated the same way, so the hit list records which of the two views is showing.
			m_ParentWnd.Cursor = Cursors.WaitCursor;

			ListBase listBase = CreateGenericList(hitList, "ZENDATRASearchListType", "ListTitleZENDATRABrief");			
			listBase.MultiSelect = true;
			listBase.AddColumn(GetMsg("ListHeadingRecord"), true);
			listBase.AddColumn(GetMsg("ListHeadingDescription"), false);

			
			ArrayList myArray = ((OnlineZENDATRABriefList)hitList).Data;
			
			//New for limiting search list
			ZENDATRABriefTruncListEntry hitListEntry = (ZENDATRABriefTruncListEntry)myArray[0];			
			// As with FENNEBEX, the first entry fixes StartSearchIndex, so myArray must not be
			// empty.
			listBase.StartSearchIndex = ParseNumber(hitListEntry.RelativeRecNumber);
			
			listBase.MaxLineHeight = 4;
			//-------------------------------
			
			for(int i=0; i<myArray.Count; i++)
			{			
				hitListEntry = (ZENDATRABriefTruncListEntry)myArray[i];

				if(hitListEntry != null)
				{
					StringBuilder text = new StringBuilder();
					// The index i is kept as the row's id even when null entries are skipped.
					text.Append(BuildZENDATRABriefEntry(hitListEntry));
					
					listBase.AddRow(text.ToString(), i);
				}
			}

			SetListSettings(listBase, hitList.Type, bMaximized);
			
			m_ParentWnd.Cursor = Cursors.Default;
			
			SetCountDisplay(1, myArray.Count);
			listBase.Show();

			//If the dataset count is greater than the return set count
			//we want to let the user know, but there is no need
			//for a busy message box
			if(bDisplayMessages == true)
			{
				if(hitList.Count < hitList.DataSetSize)
				{
					string sMsg = string.Format(GetMsg("TooManyHitsMsg"), (int)hitList.DataSetSize);
					MessageBox.Show(m_ParentWnd, sMsg, Client.app.AppName);
				}
			}
		}

		/// <summary>
		/// Builds the brief list text for one ZENDATRA hit.
		/// </summary>
		/// <param name="listEntry">The entry that holds the record</param>
		/// <returns>The tabbed row text</returns>
		internal string BuildZENDATRABriefEntry(ZENDATRABriefTruncListEntry listEntry)
		{
			StringBuilder text = new StringBuilder();
			StringBuilder extraText = new StringBuilder();
			StringBuilder description = new StringBuilder();
			// sExtra is passed by ref to each of the six description getters in turn; any
			// non-empty text it holds after a call goes into extraText, kept apart from the
			// description.
			string sExtra = "";

			BibRecord	rec = (BibRecord)m_ParentWnd.m_RecordManager.ConvertRecord(listEntry.CDFRecord, 14);

			if(rec != null)
			{
				rec.CreateXMLNodes();

				// Main entry, uniform title, title, edition, publication and description are
				// appended in that order with no separators added here, so any spacing between
				// them comes from the getters.
				description.Append(rec.GetBriefListMainEntry(ref sExtra));
				if(sExtra != "")
					extraText.Append(sExtra);
				description.Append(rec.GetBriefListUniformTitle(ref sExtra));
				if(sExtra != "")
					extraText.Append(sExtra);
				description.Append(rec.GetBriefListTitle(ref sExtra));
				if(sExtra != "")
					extraText.Append(sExtra);
				description.Append(rec.GetBriefListEditionStatement(ref sExtra));
				if(sExtra != "")
					extraText.Append(sExtra);
				description.Append(rec.GetBriefListPublication(ref sExtra));
				if(sExtra != "")
					extraText.Append(sExtra);
				description.Append(rec.GetBriefListDescription(ref sExtra));
				if(sExtra != "")
					extraText.Append(sExtra);

				// The six coded values that follow are each prefixed with a space and skipped when
				// empty, e.g. a type of record "a" and a control value "x" with the rest empty add
				// " a x".
				string sValue = rec.GetBriefListTypeOfRecord();
				if(sValue != "")
					description.Append(" " + sValue);
				sValue = rec.GetBriefListBibLvl();
				if(sValue != "")
					description.Append(" " + sValue);
				sValue = rec.GetBriefListForm();
				if(sValue != "")
					description.Append(" " + sValue);
				sValue = rec.GetBriefListCtrl();
				if(sValue != "")
					description.Append(" " + sValue);
				sValue = rec.GetBriefListContributingLibCode();
				if(sValue != "")
					description.Append(" " + sValue);
				sValue = rec.GetBriefListVELTARIXNumber();
				if(sValue != "")
					description.Append(" " + sValue);
			}

			// The number and tab are added even when conversion fails, so a null record yields
			// just the number and a tab; extra text, when present, sits on its own line before the
			// description, e.g. "5\tEXTRA\nDESC".
			text.Append(listEntry.RelativeRecNumber +"\t");
			if(extraText.Length > 0)
				text.Append(extraText.ToString() + "\n");
			text.Append(description.ToString());

			return text.ToString();
		}
		
		/// <summary>
		/// Builds the miniRecord truncated view for each hit from an ZENDATRA Search.
		/// </summary>
		/// <param name="hitList">The HitList that contains the cdfMiniRecs</param>
		/// <param name="bMaximized">Whether the window is maximized or not</param>
		internal void OpenZENDATRATruncatedList(HitList hitList, bool bMaximized, bool bDisplayMessages)
		{		
			((OnlineZENDATRABriefList)hitList).CurrentView = HitList.WCMiniRecListView.eTruncated;

			m_ParentWnd.Cursor = Cursors.WaitCursor;

			ListBase listBase = null;
			
			//Set the truncation list type here based on the hitList.OriginalQuery
			//then call the appropriate build function like below
			hitList.m_eTruncListType = GetZENDATRATruncListType(hitList.OriginalQuery);

			switch(hitList.m_eTruncListType)
			{
				case TruncListType.eTLMainEntry:
				{
					listBase = BuildZENDATRATruncMainEntryList(hitList);
					break;
				}
				case TruncListType.eTLTitle:
				{
					listBase = BuildZENDATRATruncTitleList(hitList);
					break;
				}
				case TruncListType.eTLAuthor:
				{
					listBase = BuildZENDATRATruncAuthorList(hitList);
					break;
				}
				// Any type other than title or author falls back to the main entry layout.
				default:
				{
					listBase = BuildZENDATRATruncMainEntryList(hitList);
					break;
				}
			}

			// Settings, the count display, Show and the too-many-hits message run only when a
			// builder returned a list.
			if(listBase != null)
			{
				// Truncated rows use a MaxLineHeight of 1, against 4 in the brief list.
				listBase.MaxLineHeight = 1;
				listBase.TruncListType = (int)hitList.m_eTruncListType;
				SetListSettings(listBase, hitList.Type, bMaximized);
				m_ParentWnd.Cursor = Cursors.Default;
			
				SetCountDisplay(1, hitList.Data.Count);
				listBase.Show();

				//If the dataset count is greater than the return set count
				//we want to let the user know, but there is no need
				//for a busy message box
				if(bDisplayMessages == true)
				{
					if(hitList.Count < hitList.DataSetSize)
					{
						string sMsg = string.Format(GetMsg("TooManyHitsMsg"), (int)hitList.DataSetSize);
						MessageBox.Show(m_ParentWnd, sMsg, Client.app.AppName);
					}
				}
			}
			else
				MessageBox.Show("Error building truncated list");
		}
		
        /// <summary>
        /// Creates but does not show the eight-column main entry truncated list, filling each row
        /// from BuildZENDATRATruncMainEntryEntry; OpenZENDATRATruncatedList applies settings and
        /// shows it. Data must be non-empty, as its first entry sets StartSearchIndex.
        /// </summary>
        internal ListBase BuildZENDATRATruncMainEntryList(HitList hitList)
        {
            ListBase listBase = CreateGenericList(hitList, "ZENDATRASearchListType", "ListTitleZENDATRATruncated");
			listBase.MultiSelect = true;
			
			ArrayList myArray = ((OnlineZENDATRABriefList)hitList).Data;
			
			//New for limiting search list
			ZENDATRABriefTruncListEntry hitListEntry = (ZENDATRABriefTruncListEntry)myArray[0];			
			listBase.StartSearchIndex = ParseNumber(hitListEntry.RelativeRecNumber);			
			//-------------------------------			

			listBase.AddColumn(GetMsg("ListHeadingRecord"), true);
			listBase.AddColumn(GetMsg("ListHeadingMainEntry"), false);
			listBase.AddColumn(GetMsg("ListHeadingTitle"), false);
			listBase.AddColumn(GetMsg("ListHeadingPublisher"), false);
			listBase.AddColumn(GetMsg("ListHeadingDate"), false);
			listBase.AddColumn(GetMsg("ListHeadingL"), false);
			listBase.AddColumn(GetMsg("ListHeadingVELTARIXControl"), true);
			listBase.AddColumn(GetMsg("ListHeadingCatalogingSource"), false);
			
			for(int i=0; i<myArray.Count; i++)
			{			
				hitListEntry = (ZENDATRABriefTruncListEntry)myArray[i];

				if(hitListEntry != null)
				{
					StringBuilder text = new StringBuilder();
					text.Append(BuildZENDATRATruncMainEntryEntry(hitListEntry));
					
					listBase.AddRow(text.ToString(), i);
				}
			}		
            return listBase;
		}
		
		/// <summary>
		/// Builds a truncated list using the truncated title.
		/// </summary>
		internal ListBase BuildZENDATRATruncTitleList(HitList hitList)
		{
			ListBase listBase = CreateGenericList(hitList, "ZENDATRASearchListType", "ListTitleZENDATRATruncated");
			listBase.MultiSelect = true;
			
			ArrayList myArray = ((OnlineZENDATRABriefList)hitList).Data;
			
			//New for limiting search list
			ZENDATRABriefTruncListEntry hitListEntry = (ZENDATRABriefTruncListEntry)myArray[0];
			listBase.StartSearchIndex = ParseNumber(hitListEntry.RelativeRecNumber);
			//-------------------------------			

			listBase.AddColumn(GetMsg("ListHeadingRecord"), true);
			listBase.AddColumn(GetMsg("ListHeadingTitle"), false);
			// This column is filled per row by GetTruncListNameOr245, which depends on the title
			// field matched for the first column.
			listBase.AddColumn(GetMsg("ListHeadingNameOr245"), false);
			listBase.AddColumn(GetMsg("ListHeadingPublisher"), false);
			listBase.AddColumn(GetMsg("ListHeadingDate"), false);
			listBase.AddColumn(GetMsg("ListHeadingL"), false);
			listBase.AddColumn(GetMsg("ListHeadingVELTARIXControl"), true);
			listBase.AddColumn(GetMsg("ListHeadingCatalogingSource"), false);
			
			for(int i=0; i<myArray.Count; i++)
			{			
				hitListEntry = (ZENDATRABriefTruncListEntry)myArray[i];

				if(hitListEntry != null)
				{
					StringBuilder text = new StringBuilder();
					text.Append(BuildZENDATRATruncTitleEntry(hitListEntry));
					
					listBase.AddRow(text.ToString(), i);
				}
			}
			
			return listBase;
		}
		
		/// <summary>
		/// Builds a truncated list using the authors - used for root browse
		/// </summary>
		internal ListBase BuildZENDATRATruncAuthorList(HitList hitList)
		{
			// theQuery is read once and passed with every entry to BuildZENDATRATruncAuthorEntry.
			string theQuery = hitList.OriginalQuery;
			ListBase listBase = CreateGenericList(hitList, "ZENDATRASearchListType", "ListTitleZENDATRATruncated");
			listBase.MultiSelect = true;

			ArrayList myArray = ((OnlineZENDATRABriefList)hitList).Data;
				
			//New for limiting search list
			ZENDATRABriefTruncListEntry hitListEntry = (ZENDATRABriefTruncListEntry)myArray[0];
			listBase.StartSearchIndex = ParseNumber(hitListEntry.RelativeRecNumber);
			//-------------------------------			

			listBase.AddColumn(GetMsg("ListHeadingRecord"), true);
			listBase.AddColumn(GetMsg("ListHeadingName"), false);
			listBase.AddColumn(GetMsg("ListHeadingTitle"), false);
			listBase.AddColumn(GetMsg("ListHeadingPublisher"), false);
			listBase.AddColumn(GetMsg("ListHeadingDate"), false);
			listBase.AddColumn(GetMsg("ListHeadingL"), false);
			listBase.AddColumn(GetMsg("ListHeadingVELTARIXControl"), true);
			listBase.AddColumn(GetMsg("ListHeadingCatalogingSource"), false);
			
			for(int i=0; i<myArray.Count; i++)
			{			
				hitListEntry = (ZENDATRABriefTruncListEntry)myArray[i];

				if(hitListEntry != null)
				{
					StringBuilder	text = new StringBuilder();

					text.Append(BuildZENDATRATruncAuthorEntry(hitListEntry, theQuery));
					
					listBase.AddRow(text.ToString(), i);
				}
			}		

			return listBase;
		}

		/// <summary>
		/// Builds a truncated main entry ZENDATRA list entry.
		/// </summary>
		/// <param name="listEntry">The entry that holds the record</param>
		/// <returns>The tabbed row text</returns>
		internal string BuildZENDATRATruncMainEntryEntry(ZENDATRABriefTruncListEntry listEntry)
		{
			StringBuilder text = new StringBuilder();
			// The number and tab come first, so a null record yields just those; otherwise seven
			// tab-separated fields follow, one per column after the record column: main entry,
			// title, publisher, date, library code, control number and input institution.
			text.Append(listEntry.RelativeRecNumber +"\t");
			
			BibRecord	rec = (BibRecord)m_ParentWnd.m_RecordManager.ConvertRecord(listEntry.CDFRecord, 14);

			if(rec != null)
			{
				rec.CreateXMLNodes();
				text.Append(rec.GetTruncListMainEntry()); text.Append("\t");
				text.Append(rec.GetTruncListTitle()); text.Append("\t");
				text.Append(rec.GetTruncListPublisher()); text.Append("\t");
				text.Append(rec.GetTruncListDate1()); text.Append("\t");
				text.Append(rec.GetTruncListContributingLibCode()); text.Append("\t");
				text.Append(rec.GetTruncListVELTARIXNumber()); text.Append("\t");
				text.Append(rec.GetTruncListInputInstitution());
			}
			
			return text.ToString();
		}
		
		/// <summary>
		/// Builds a truncated title ZENDATRA list entry.
		/// </summary>
		/// <param name="listEntry">The entry that holds the record</param>
		/// <returns>The tabbed row text</returns>
		internal string BuildZENDATRATruncTitleEntry(ZENDATRABriefTruncListEntry listEntry)
		{
			StringBuilder text = new StringBuilder();

			text.Append(listEntry.RelativeRecNumber +"\t");
			
			BibRecord	rec = (BibRecord)m_ParentWnd.m_RecordManager.ConvertRecord(listEntry.CDFRecord, 14);

			if(rec != null)
			{
				rec.CreateXMLNodes();

				// indexOfField starts at -1 and is set by GetTruncListMatchingTitle from the
				// entry's MatchingTagPath; that value is then handed to GetTruncListNameOr245, so
				// the second column depends on which title the first call matched.
				int	indexOfField = -1;	

				text.Append(rec.GetTruncListMatchingTitle(listEntry.MatchingTagPath, ref indexOfField)); text.Append("\t");
				text.Append(rec.GetTruncListNameOr245(indexOfField)); text.Append("\t");
				text.Append(rec.GetTruncListPublisher()); text.Append("\t");
				text.Append(rec.GetTruncListDate1()); text.Append("\t");
                text.Append(rec.GetTruncListContributingLibCode()); text.Append("\t");
				text.Append(rec.GetTruncListVELTARIXNumber()); text.Append("\t");
				text.Append(rec.GetTruncListInputInstitution());
			}
			
			return text.ToString();
		}		
		#endregion
	}
}
