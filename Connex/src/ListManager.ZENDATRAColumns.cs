namespace Connex
{
	// Column indexes of the ZENDATRA list rows read in ListManager.ZENDATRABrowseSaveReopen.cs. The
	// order is the order in which DataLib builds each row (OnlineZENDATRABrowseList.AddItem and
	// OnlineZENDATRASaveFileList.AddItem in ActiveListsView.cs).
	partial class ListManager
	{
		/// <summary>A browse row: term, relative entry number (browseTermId), postings.</summary>
		internal enum ZENDATRABrowseListEntries
		{
			EntryTerm = 0,
			RelativeEntryNum = 1,
			TotalPostings = 2
		}

		/// <summary>An online save-file row: 6 fixed columns, workflow, source, 5 action statuses, my status.</summary>
		internal enum OnlineBibZENDATRASaveFileListEntries
		{
			RelativeEntryNum = 0,
			SlotNumber = 1,
			Contributor = 2,
			Title = 3,
			CreationDate = 4,
			DaysUntilPurge = 5,
			WorkFlow = 6,
			Source = 7,
			Status1 = 8,
			Status2 = 9,
			Status3 = 10,
			Status4 = 11,
			Status5 = 12,
			OverallStatus = 13
		}

		/// <summary>The list column that shows the plus sign (SetUsePlusSign takes a column index);
		/// the other browse lists mark column 1.</summary>
		internal enum PlusSignType
		{
			STATEWIDE = 1
		}
	}
}
