using System;
using System.Text;
using System.Windows;
using System.Windows.Forms;
using System.Collections;
using ListLib;
using ALAPickCtrlLib;
using DataLib;

namespace Connex
{
	internal partial class ListManager
	{
		/// <summary>
		/// -1 means no record activation is pending.
		/// </summary>
		private int m_nRecordActivationType = -1;
		private int m_nRecordActivationIndex = -1;
		/// <summary>
		/// A cast of -1 marks "no selection yet", since no enum member is expected to hold that
		/// value.
		/// </summary>
		private DataLib.HitList.ListType m_eListTypeSelection = (DataLib.HitList.ListType)(-1);
		/// <summary>
		/// An empty string means no sort is reapplied when a list is reopened.
		/// </summary>
		private string m_sLastSortColumn = "";
		/// <summary>
		/// A cast of -1 marks "no sort type recorded". It is only used once m_sLastSortColumn is
		/// non-empty.
		/// </summary>
		private ListSorts m_eLastSortType = (ListSorts)(-1);
		/// <summary>
		/// Type names compared against lists elsewhere. Order has no effect on the shown code.
		/// </summary>
		private string[] m_saKnownListTypes = {"ListBase", "CatListCD", "AuthListRootBrowse"};

		#region Glimir truncated list functions
		/// <summary>
		/// Builds and shows a truncated list for a new set of hits. The layout is chosen from the
		/// query by GetGlimirTruncListType and stored on the hit list, so that reopening while
		/// paging can rebuild the same layout.
		/// </summary>
		internal void OpenGlimirTruncatedList (HitList hitList, bool bMaximized, bool bDisplayMessages)
		{
			((OnlineWCGlimirRecList)hitList).CurrentView = HitList.WCMiniRecListView.eTruncated;
			m_ParentWnd.Cursor = Cursors.WaitCursor;
			ListBase list = null;
			// The type is kept on the hit list and copied to the list below. The two must agree,
			// or a reopen would rebuild rows in a different column layout.
			hitList.m_eTruncListType = GetGlimirTruncListType (hitList.OriginalQuery);
			switch (hitList.m_eTruncListType)
			{
				case UtilityLib.TruncListType.eTLGovDoc:
					list = BuildGlimirTruncGovDocList (hitList);
					break;

				case UtilityLib.TruncListType.eTLPubNum:
					list = BuildGlimirTruncPubNumList (hitList);
					break;

				case UtilityLib.TruncListType.eTLTitle:
					list = BuildGlimirTruncTitleList (hitList);
					break;

				case UtilityLib.TruncListType.eTLAuthor:
					list = BuildGlimirTruncAuthorList (hitList);
					break;

				case UtilityLib.TruncListType.eSCIPIO:
					list = BuildGlimirTruncScipioList (hitList);
					break;

				default:
					list = BuildGlimirTruncMainEntryList (hitList);
					break;
			}// switch truncated index type

			if (list != null)
			{
				// Truncated rows are one line high. Brief lists use four lines (see
				// ReopenGlimirBriefList).
				list.MaxLineHeight = 1;
				list.TruncListType = (int)hitList.m_eTruncListType;
				// The conditional collapses to bMaximized itself.
				SetListSettings (list, hitList.Type, bMaximized ? true : false);
				// The cursor is restored before Show and the message box, so the user is not left
				// with a wait cursor while the dialog is open.
				m_ParentWnd.Cursor = Cursors.Default;
				// Counting starts at 1 for a fresh list. The total shown here is the number of
				// rows received, not the full data set size.
				SetCountDisplay (1, hitList.Data.Count);
				list.Show ();
				// The warning appears only when the server found more records than it returned.
				// For example, DataSetSize 5000 with Count 500 shows the message with 5000.
				if (bDisplayMessages == true && hitList.Count < (int)hitList.DataSetSize)
				{
					string smsg = string.Format (GetMsg ("TooManyHitsMsg"), (int)hitList.DataSetSize);
					MessageBox.Show (m_ParentWnd, smsg, Client.app.AppName);
				}
			}// if list built
			else
			{
				MessageBox.Show ("Error building truncated list");
			}// if list wasn't built
		}// OpenGlimirTruncatedList

		/// <summary>
		/// All Build*List methods share one shape. The headings added here must match, in number
		/// and order, the tab-separated fields produced by the matching Build*Entry method, because
		/// each row string is split into columns by tab.
		/// </summary>
		internal ListBase BuildGlimirTruncMainEntryList (HitList hitList)
		{
			// Create our list
			ListBase list = CreateGenericList (hitList, "GlimirSearchListType", "ListTitleGlimirTruncated");
			list.MultiSelect = false;

			// Build the row entries
			ArrayList alListEntries = ((OnlineWCGlimirRecList)hitList).Data;
			// Entry 0 is read unconditionally, so the hit list must hold at least one entry. Its
			// relative record number becomes the list's starting index, which is used for count
			// display when paging.
			UtilityLib.OLUCGlimirBriefTruncListEntry entry = 
				(UtilityLib.OLUCGlimirBriefTruncListEntry)alListEntries [0];
			list.StartSearchIndex = ParseNumber (entry.RelativeRecNumber);

			// add columns
			list.AddColumn (GetMsg ("ListHeadingRecord"), true);
			list.AddColumn (GetMsg ("ListHeadingMainEntry"), false);
			list.AddColumn (GetMsg ("ListHeadingTitle"), false);
			list.AddColumn (GetMsg ("ListHeadingPublisher"), false);
			list.AddColumn (GetMsg ("ListHeadingDate"), false);
			list.AddColumn (GetMsg ("ListHeadingL"), false);
			list.AddColumn (GetMsg ("ListHeadingGlimirHeldInCluster"), true);
			list.AddColumn (GetMsg ("ListHeadingGlimirHoldingsInCluster"), true);
			list.AddColumn (GetMsg ("ListHeadingGlimirClusterCount"), true);
			list.AddColumn (GetMsg ("ListHeadingVELTARIXControl"), true);
			list.AddColumn (GetMsg ("ListHeadingCatL"), false);

			// The row index i is the position in Data, not the count of rows added. Null entries
			// are skipped but still use up an index, so row tags stay aligned with Data.
			for (int i = 0; i < alListEntries.Count; ++i)
			{
				entry = (UtilityLib.OLUCGlimirBriefTruncListEntry)alListEntries[i];
				if (entry != null)
				{
					StringBuilder sbRow = new StringBuilder ();
					sbRow.Append (BuildGlimirTruncMainEntryEntry (entry));
					list.AddRow (sbRow.ToString (), i);
				}// if we have an entry
			}// for each row

			return list;
		}// BuildTruncMainEntryList

		internal ListBase BuildGlimirTruncTitleList (HitList hitList)
		{
			// Create our list
			ListBase list = CreateGenericList (hitList, "GlimirSearchListType", "ListTitleGlimirTruncated");
			list.MultiSelect = false;

			// Build the row entries
			ArrayList alListEntries = ((OnlineWCGlimirRecList)hitList).Data;
			UtilityLib.OLUCGlimirBriefTruncListEntry entry = 
				(UtilityLib.OLUCGlimirBriefTruncListEntry)alListEntries [0];
			list.StartSearchIndex = ParseNumber (entry.RelativeRecNumber);

			// add columns
			list.AddColumn (GetMsg ("ListHeadingRecord"), true);
			list.AddColumn (GetMsg ("ListHeadingTitle"), false);
			// In the title layout the second column holds the name or 245 text chosen during the
			// title match (see BuildGlimirTruncTitleEntry).
			list.AddColumn (GetMsg ("ListHeadingNameOr245"), false);
			list.AddColumn (GetMsg ("ListHeadingPublisher"), false);
			list.AddColumn (GetMsg ("ListHeadingDate"), false);
			list.AddColumn (GetMsg ("ListHeadingL"), false);
			list.AddColumn (GetMsg ("ListHeadingGlimirHeldInCluster"), true);
			list.AddColumn (GetMsg ("ListHeadingGlimirHoldingsInCluster"), true);
			list.AddColumn (GetMsg ("ListHeadingGlimirClusterCount"), true);
			list.AddColumn (GetMsg ("ListHeadingVELTARIXControl"), true);
			list.AddColumn (GetMsg ("ListHeadingCatL"), false);

			for (int i = 0; i < alListEntries.Count; ++i)
			{
				entry = (UtilityLib.OLUCGlimirBriefTruncListEntry)alListEntries[i];
				if (entry != null)
				{
					StringBuilder sbRow = new StringBuilder ();
					sbRow.Append (BuildGlimirTruncTitleEntry (entry));
					list.AddRow (sbRow.ToString (), i);
				}// if we have an entry
			}// for each row

			return list;
		}// BuildTruncTitleList

		/// <summary>
		/// The original query is passed to every row so that the author cell and the title shown
		/// beside it can reflect the searched name.
		/// </summary>
		internal ListBase BuildGlimirTruncAuthorList (HitList hitList)
		{
			/// create a local copy of originalquery for GetTruncListTitleForAuthor 
			/// and GetTruncListMatchingAuthor
			string sOriginalQuery = hitList.OriginalQuery;

			// Create our list
			ListBase list = CreateGenericList (hitList, "GlimirSearchListType", "ListTitleGlimirTruncated");
			list.MultiSelect = false;

			// Build the row entries
			ArrayList alListEntries = ((OnlineWCGlimirRecList)hitList).Data;
			UtilityLib.OLUCGlimirBriefTruncListEntry entry = 
				(UtilityLib.OLUCGlimirBriefTruncListEntry)alListEntries [0];
			list.StartSearchIndex = ParseNumber (entry.RelativeRecNumber);
			// add columns
			list.AddColumn (GetMsg ("ListHeadingRecord"), true);
			list.AddColumn (GetMsg ("ListHeadingName"), false);
			list.AddColumn (GetMsg ("ListHeadingTitle"), false);
			list.AddColumn (GetMsg ("ListHeadingPublisher"), false);
			list.AddColumn (GetMsg ("ListHeadingDate"), false);
			list.AddColumn (GetMsg ("ListHeadingL"), false);
			list.AddColumn (GetMsg ("ListHeadingGlimirHeldInCluster"), true);
			list.AddColumn (GetMsg ("ListHeadingGlimirHoldingsInCluster"), true);
			list.AddColumn (GetMsg ("ListHeadingGlimirClusterCount"), true);
			list.AddColumn (GetMsg ("ListHeadingVELTARIXControl"), true);
			list.AddColumn (GetMsg ("ListHeadingCatL"), false);

			for (int i = 0; i < alListEntries.Count; ++i)
			{
				entry = (UtilityLib.OLUCGlimirBriefTruncListEntry)alListEntries[i];
				if (entry != null)
				{
					StringBuilder sbRow = new StringBuilder ();
					sbRow.Append (BuildGlimirTruncAuthorEntry (entry, sOriginalQuery));
					list.AddRow (sbRow.ToString (), i);
				}// if we have an entry
			}// for each row

			return list;
		}// BuildGlimirTruncAuthorList

		/// <summary>
		/// StartLogEvent and StopLogEvent bracket the list build for timing. The names passed to
		/// the two calls differ here.
		/// </summary>
		internal ListBase BuildGlimirTruncGovDocList (HitList hitList)
		{
			UtilityLib.Utility.StartLogEvent ("BuildGlimirTruncGovDocList");

			/// create a local copy of originalquery for GetTruncListMatchingGovDoc 
			string sOriginalQuery = hitList.OriginalQuery;

			// Create our list
			ListBase list = CreateGenericList (hitList, "GlimirSearchListType", "ListTitleGlimirTruncated");
			list.MultiSelect = false;

			// Build the row entries
			ArrayList alListEntries = ((OnlineWCGlimirRecList)hitList).Data;
			UtilityLib.OLUCGlimirBriefTruncListEntry entry = 
				(UtilityLib.OLUCGlimirBriefTruncListEntry)alListEntries [0];
			list.StartSearchIndex = ParseNumber (entry.RelativeRecNumber);

			// add columns
			list.AddColumn (GetMsg ("ListHeadingRecord"), true);
			// The government document layout has no publisher column, and
			// BuildGlimirTruncGovDocEntry emits no publisher field, which keeps the columns
			// aligned.
			list.AddColumn (GetMsg ("ListHeadingGovDoc"), false);
			list.AddColumn (GetMsg ("ListHeadingTitle"), false);
			list.AddColumn (GetMsg ("ListHeadingDate"), false);
			list.AddColumn (GetMsg ("ListHeadingL"), false);
			list.AddColumn (GetMsg ("ListHeadingGlimirHeldInCluster"), true);
			list.AddColumn (GetMsg ("ListHeadingGlimirHoldingsInCluster"), true);
			list.AddColumn (GetMsg ("ListHeadingGlimirClusterCount"), true);
			list.AddColumn (GetMsg ("ListHeadingVELTARIXControl"), true);
			list.AddColumn (GetMsg ("ListHeadingCatL"), false);

			for (int i = 0; i < alListEntries.Count; ++i)
			{
				entry = (UtilityLib.OLUCGlimirBriefTruncListEntry)alListEntries[i];
				if (entry != null)
				{
					StringBuilder sbRow = new StringBuilder ();
					sbRow.Append (BuildGlimirTruncGovDocEntry (entry, sOriginalQuery));
					list.AddRow (sbRow.ToString (), i);
				}// if we have an entry
			}// for each row

			UtilityLib.Utility.StopLogEvent ("BuildTruncGovDocList", "");
			return list;
		}// BuildGlimirTruncGovDocList

		internal ListBase BuildGlimirTruncPubNumList (HitList hitList)
		{
			UtilityLib.Utility.StartLogEvent ("BuildGlimirTruncPubNumList");
			/// create a local copy of originalquery for GetMatchingPubNum
			string sOriginalQuery = hitList.OriginalQuery;

			// Create our list
			ListBase list = CreateGenericList (hitList, "GlimirSearchListType", "ListTitleGlimirTruncated");
			list.MultiSelect = false;

			// Build the row entries
			ArrayList alListEntries = ((OnlineWCGlimirRecList)hitList).Data;
			UtilityLib.OLUCGlimirBriefTruncListEntry entry = 
				(UtilityLib.OLUCGlimirBriefTruncListEntry)alListEntries [0];
			list.StartSearchIndex = ParseNumber (entry.RelativeRecNumber);

			// add columns
			list.AddColumn (GetMsg ("ListHeadingRecord"), true);
			list.AddColumn (GetMsg ("ListHeadingMusicPub"), false);
			list.AddColumn (GetMsg ("ListHeadingMainEntry"), false);
			list.AddColumn (GetMsg ("ListHeadingTitle"), false);
			list.AddColumn (GetMsg ("ListHeadingPublisher"), false);
			list.AddColumn (GetMsg ("ListHeadingDate"), false);
			list.AddColumn (GetMsg ("ListHeadingL"), false);
			list.AddColumn (GetMsg ("ListHeadingGlimirHeldInCluster"), true);
			list.AddColumn (GetMsg ("ListHeadingGlimirHoldingsInCluster"), true);
			list.AddColumn (GetMsg ("ListHeadingGlimirClusterCount"), true);
			list.AddColumn (GetMsg ("ListHeadingVELTARIXControl"), true);
			list.AddColumn (GetMsg ("ListHeadingCatL"), false);

			for (int i = 0; i < alListEntries.Count; ++i)
			{
				entry = (UtilityLib.OLUCGlimirBriefTruncListEntry)alListEntries[i];
				if (entry != null)
				{
					StringBuilder sbRow = new StringBuilder ();
					sbRow.Append (BuildGlimirTruncPubNumEntry (entry, sOriginalQuery));
					list.AddRow (sbRow.ToString (), i);
				}// if we have an entry
			}// for each row

			UtilityLib.Utility.StopLogEvent ("BuildGlimirTruncPubNumList", "");
			return list;
		}// BuildGlimirTruncPubNumList

		/// <summary>
		/// The auction catalogue layout has no CatL column. BuildGlimirTruncScipioEntry also stops
		/// after the VELTARIX field, so both sides end one column earlier than the other layouts.
		/// </summary>
		internal ListBase BuildGlimirTruncScipioList (HitList hitList)
		{
			UtilityLib.Utility.StartLogEvent ("BuildGlimirTruncScipioList");

			string sOriginalQuery = hitList.OriginalQuery;

			// Create our list
			ListBase list = CreateGenericList (hitList, "GlimirSearchListType", "ListTitleGlimirTruncated");
			list.MultiSelect = false;

			// Build the row entries
			ArrayList alListEntries = ((OnlineWCGlimirRecList)hitList).Data;
			UtilityLib.OLUCGlimirBriefTruncListEntry entry = 
				(UtilityLib.OLUCGlimirBriefTruncListEntry)alListEntries [0];
			list.StartSearchIndex = ParseNumber (entry.RelativeRecNumber);

			// add columns
			list.AddColumn (GetMsg ("ListHeadingRecord"), true);
			list.AddColumn (GetMsg ("ListHeadingAuctionHouse"), false);
			list.AddColumn (GetMsg ("ListHeadingTitle"), false);
			list.AddColumn (GetMsg ("ListHeadingSaleCode"), false);
			list.AddColumn (GetMsg ("ListHeadingDateOfSale"), false);
			list.AddColumn (GetMsg ("ListHeadingL"), false);
			list.AddColumn (GetMsg ("ListHeadingGlimirHeldInCluster"), true);
			list.AddColumn (GetMsg ("ListHeadingGlimirHoldingsInCluster"), true);
			list.AddColumn (GetMsg ("ListHeadingGlimirClusterCount"), true);
			list.AddColumn (GetMsg ("ListHeadingVELTARIXControl"), true);

			for (int i = 0; i < alListEntries.Count; ++i)
			{
				entry = (UtilityLib.OLUCGlimirBriefTruncListEntry)alListEntries[i];
				if (entry != null)
				{
					StringBuilder sbRow = new StringBuilder ();
					sbRow.Append (BuildGlimirTruncScipioEntry (entry, sOriginalQuery));
					list.AddRow (sbRow.ToString (), i);
				}// if we have an entry
			}// for each row

			UtilityLib.Utility.StopLogEvent ("BuildGlimirTruncScipioList", "");
			return list;
		}// BuildGlimirTruncScipioList

		/// <summary>
		/// Each Build*Entry method returns one tab-separated row whose fields follow the column
		/// order of its list. The record number comes first, and a null conversion leaves only
		/// "number&lt;tab&gt;", so the remaining cells are empty.
		/// </summary>
		internal string BuildGlimirTruncGovDocEntry (UtilityLib.OLUCGlimirBriefTruncListEntry listEntry, string sOriginalQuery)
		{
			StringBuilder sb = new StringBuilder ();
			// column 1: relativeRecno
			sb.Append (listEntry.RelativeRecNumber+"\t");

			// CD
			CatRecordLib.BibRecord rec = (CatRecordLib.BibRecord)m_ParentWnd.m_RecordManager.ConvertRecord (listEntry.CDFRecord, (int)ConnexionUISchema.databaseId.oluc);
			if (rec != null)
			{
				// CreateXMLNodes runs before any GetTruncList* call. The getters read the record
				// through those nodes.
				rec.CreateXMLNodes ();
				sb.Append (rec.GetTruncListMatchingGovDoc (sOriginalQuery));
				sb.Append ("\t");
				sb.Append (rec.GetTruncListTitle ());
				sb.Append ("\t");
				sb.Append (rec.GetTruncListDate1 ());
				sb.Append ("\t");
				sb.Append (rec.GetTruncListContributingLibCode ());
				// =OLUC extension elements for holdings symbol sets=
				// GlimirHeldInCluster 
				sb.Append ("\t");
				// Held-in-cluster, local holdings and the ILL flag are appended with no tab
				// between them, so all three fill the single HeldInCluster column.
				sb.Append (rec.GetTruncListGlimirHeldInCluster ());
				sb.Append (rec.GetTruncListLocalHoldings ());
				// ILL
				sb.Append (rec.GetTruncListHasIRs ());
				// GlimirHoldingsInCluster 
				sb.Append ("\t");
				sb.Append (rec.GetTruncListGlimirHoldingsInCluster ());
				// GlimirClusterCount
				sb.Append ("\t");
				sb.Append (rec.GetTruncListGlimirClusterCount ());
				// GlimirHoldingsVELTARIXNumber
				sb.Append ("\t");
				sb.Append (rec.GetTruncListVELTARIXNumber ());
				// =end OLUC extension elements for holdings symbol sets=
				// CatL
				sb.Append ("\t");
				sb.Append (rec.GetTruncListCatL ());
			}// if (rec != null)

			return sb.ToString ();
		}// BuildGlimirTruncGovDocEntry

		internal string BuildGlimirTruncPubNumEntry (UtilityLib.OLUCGlimirBriefTruncListEntry listEntry, string sOriginalQuery)
		{
			StringBuilder sb = new StringBuilder ();
			// column 1: relativeRecno
			sb.Append (listEntry.RelativeRecNumber+"\t");

			// CD
			CatRecordLib.BibRecord rec = (CatRecordLib.BibRecord)m_ParentWnd.m_RecordManager.ConvertRecord (listEntry.CDFRecord, (int)ConnexionUISchema.databaseId.oluc);
			if (rec != null)
			{
				rec.CreateXMLNodes ();
				sb.Append (rec.GetTruncListMatchingPubNum (sOriginalQuery));
				sb.Append ("\t");
				sb.Append (rec.GetTruncListMainEntry ());
				sb.Append ("\t");
				sb.Append (rec.GetTruncListTitle ());
				sb.Append ("\t");
				sb.Append (rec.GetTruncListPublisher ());
				sb.Append ("\t");
				sb.Append (rec.GetTruncListDate1 ());
				sb.Append ("\t");
				sb.Append (rec.GetTruncListContributingLibCode ());
				// =OLUC extension elements for holdings symbol sets=
				// GlimirHeldInCluster 
				sb.Append ("\t");
				sb.Append (rec.GetTruncListGlimirHeldInCluster ());
				sb.Append (rec.GetTruncListLocalHoldings ());
				// ILL
				sb.Append (rec.GetTruncListHasIRs ());
				// GlimirHoldingsInCluster 
				sb.Append ("\t");
				sb.Append (rec.GetTruncListGlimirHoldingsInCluster ());
				// GlimirClusterCount
				sb.Append ("\t");
				sb.Append (rec.GetTruncListGlimirClusterCount ());
				// GlimirHoldingsVELTARIXNumber
				sb.Append ("\t");
				sb.Append (rec.GetTruncListVELTARIXNumber ());
				// =end OLUC extension elements for holdings symbol sets=
				// CatL
				sb.Append ("\t");
				sb.Append (rec.GetTruncListCatL ());
			}// if rec != null

			return sb.ToString ();
		}// BuildTruncPubNumEntry

		/// <summary>
		/// Unlike the other entry builders, this one does not use sOriginalQuery. The auction house
		/// is taken from the record alone.
		/// </summary>
		internal string BuildGlimirTruncScipioEntry (UtilityLib.OLUCGlimirBriefTruncListEntry listEntry, string sOriginalQuery)
		{
			StringBuilder sb = new StringBuilder ();
			// column 1: relativeRecno
			sb.Append (listEntry.RelativeRecNumber+"\t");

			// CD
			CatRecordLib.BibRecord rec = (CatRecordLib.BibRecord)m_ParentWnd.m_RecordManager.ConvertRecord (listEntry.CDFRecord, (int)ConnexionUISchema.databaseId.oluc);
			if (rec != null)
			{
				rec.CreateXMLNodes ();
				sb.Append (rec.GetTruncListAuctionHouse ());
				sb.Append ("\t");
				sb.Append (rec.GetTruncListTitle ());
				sb.Append ("\t");
				sb.Append (rec.GetTruncListSaleCode ());
				sb.Append ("\t");
				sb.Append (rec.GetTruncListDateOfSale ());
				sb.Append ("\t");
				sb.Append (rec.GetTruncListContributingLibCode ());
				// =OLUC extension elements for holdings symbol sets=
				// GlimirHeldInCluster 
				sb.Append ("\t");
				sb.Append (rec.GetTruncListGlimirHeldInCluster ());
				sb.Append (rec.GetTruncListLocalHoldings ());
				// ILL
				sb.Append (rec.GetTruncListHasIRs ());
				// GlimirHoldingsInCluster 
				sb.Append ("\t");
				sb.Append (rec.GetTruncListGlimirHoldingsInCluster ());
				// GlimirClusterCount
				sb.Append ("\t");
				sb.Append (rec.GetTruncListGlimirClusterCount ());
				// GlimirHoldingsVELTARIXNumber
				sb.Append ("\t");
				sb.Append (rec.GetTruncListVELTARIXNumber ());
				// =end OLUC extension elements for holdings symbol sets=
			}// if (rec != null)

			return sb.ToString ();
		}// BuildGlimirTruncScipioEntry

		internal string BuildGlimirTruncMainEntryEntry (UtilityLib.OLUCGlimirBriefTruncListEntry listEntry)
		{
			StringBuilder sb = new StringBuilder ();
			// column 1: relativeRecno
			sb.Append (listEntry.RelativeRecNumber+"\t");

			// CD
			CatRecordLib.BibRecord rec = (CatRecordLib.BibRecord)m_ParentWnd.m_RecordManager.ConvertRecord (listEntry.CDFRecord, (int)ConnexionUISchema.databaseId.oluc);
			if (rec != null)
			{
				rec.CreateXMLNodes ();
				sb.Append (rec.GetTruncListMainEntry ());
				sb.Append ("\t");
				sb.Append (rec.GetTruncListTitle ());
				sb.Append ("\t");
				sb.Append (rec.GetTruncListPublisher ());
				sb.Append ("\t");
				sb.Append (rec.GetTruncListDate1 ());
				sb.Append ("\t");
				sb.Append (rec.GetTruncListContributingLibCode ());
				// =OLUC extension elements for holdings symbol sets=
				// GlimirHeldInCluster 
				sb.Append ("\t");
				sb.Append (rec.GetTruncListGlimirHeldInCluster ());
				sb.Append (rec.GetTruncListLocalHoldings ());
				// ILL
				sb.Append (rec.GetTruncListHasIRs ());
				// GlimirHoldingsInCluster 
				sb.Append ("\t");
				sb.Append (rec.GetTruncListGlimirHoldingsInCluster ());
				// GlimirClusterCount
				sb.Append ("\t");
				sb.Append (rec.GetTruncListGlimirClusterCount ());
				// GlimirHoldingsVELTARIXNumber
				sb.Append ("\t");
				sb.Append (rec.GetTruncListVELTARIXNumber ());
				// =end OLUC extension elements for holdings symbol sets=
				// CatL
				sb.Append ("\t");
				sb.Append (rec.GetTruncListCatL ());
			}// if (rec != null)

			return sb.ToString ();
		}// BuildGlimirTruncMainEntryEntry

		/// <summary>
		/// No query is needed here. The matching title is located through the entry's
		/// MatchingTagPath instead.
		/// </summary>
		internal string BuildGlimirTruncTitleEntry (UtilityLib.OLUCGlimirBriefTruncListEntry listEntry)
		{
			StringBuilder sb = new StringBuilder ();
			// column 1: relativeRecno
			sb.Append (listEntry.RelativeRecNumber+"\t");

			// CD
			CatRecordLib.BibRecord rec = (CatRecordLib.BibRecord)m_ParentWnd.m_RecordManager.ConvertRecord (listEntry.CDFRecord, (int)ConnexionUISchema.databaseId.oluc);
			if (rec != null)
			{
				rec.CreateXMLNodes ();
				// translite starts at -1 and is filled in by the matching-title call. It must be
				// read after that call, because the name column is chosen to match the same
				// transliteration as the title.
				int translite = -1;
				sb.Append (rec.GetTruncListMatchingTitle (listEntry.MatchingTagPath, ref translite));
				sb.Append ("\t");
				sb.Append (rec.GetTruncListNameOr245 (translite));
				sb.Append ("\t");
				sb.Append (rec.GetTruncListPublisher ());
				sb.Append ("\t");
				sb.Append (rec.GetTruncListDate1 ());
				sb.Append ("\t");
				sb.Append (rec.GetTruncListContributingLibCode ());
				// =OLUC extension elements for holdings symbol sets=
				// GlimirHeldInCluster 
				sb.Append ("\t");
				sb.Append (rec.GetTruncListGlimirHeldInCluster ());
				sb.Append (rec.GetTruncListLocalHoldings ());
				// ILL
				sb.Append (rec.GetTruncListHasIRs ());
				// GlimirHoldingsInCluster 
				sb.Append ("\t");
				sb.Append (rec.GetTruncListGlimirHoldingsInCluster ());
				// GlimirClusterCount
				sb.Append ("\t");
				sb.Append (rec.GetTruncListGlimirClusterCount ());
				// GlimirHoldingsVELTARIXNumber
				sb.Append ("\t");
				sb.Append (rec.GetTruncListVELTARIXNumber ());
				// =end OLUC extension elements for holdings symbol sets=
				// CatL
				sb.Append ("\t");
				sb.Append (rec.GetTruncListCatL ());
			}// if (rec != null)

			return sb.ToString ();
		}// BuildTruncTitleEntry

		internal string BuildGlimirTruncAuthorEntry (UtilityLib.OLUCGlimirBriefTruncListEntry listEntry, string sOriginalQuery)
		{
			StringBuilder sb = new StringBuilder ();
			// column 1: relativeRecno
			sb.Append (listEntry.RelativeRecNumber+"\t");

			// CD
			CatRecordLib.BibRecord rec = (CatRecordLib.BibRecord)m_ParentWnd.m_RecordManager.ConvertRecord (listEntry.CDFRecord, (int)ConnexionUISchema.databaseId.oluc);
			if (rec != null)
			{
				rec.CreateXMLNodes ();
				// translite is filled in by the author match. Unlike the title path, it is not
				// read again in this method.
				int translite = -1;
				sb.Append (rec.GetTruncListMatchingAuthor (listEntry.MatchingTagPath, ref translite));
				sb.Append ("\t");
				// note: we use a special version of GetTruncListTitle which will create the title only from 
				// the CD fields which are marked to print in the Title_and_Imprint part of the FULLREC
				if(listEntry.MatchingTagPath == null || listEntry.MatchingTagPath == "")
				{
					sb.Append (rec.GetTruncListTitle ());
				}
				else
				{
					sb.Append (rec.GetTruncListTitleForAuthor (sOriginalQuery));
				}
				sb.Append ("\t");
				sb.Append (rec.GetTruncListPublisher ());
				sb.Append ("\t");
				sb.Append (rec.GetTruncListDate1 ());
				sb.Append ("\t");
				sb.Append (rec.GetTruncListContributingLibCode ());
				// =OLUC extension elements for holdings symbol sets=
				// GlimirHeldInCluster 
				sb.Append ("\t");
				sb.Append (rec.GetTruncListGlimirHeldInCluster ());
				sb.Append (rec.GetTruncListLocalHoldings ());
				// ILL
				sb.Append (rec.GetTruncListHasIRs ());
				// GlimirHoldingsInCluster 
				sb.Append ("\t");
				sb.Append (rec.GetTruncListGlimirHoldingsInCluster ());
				// GlimirClusterCount
				sb.Append ("\t");
				sb.Append (rec.GetTruncListGlimirClusterCount ());
				// GlimirHoldingsVELTARIXNumber
				sb.Append ("\t");
				sb.Append (rec.GetTruncListVELTARIXNumber ());
				// =end OLUC extension elements for holdings symbol sets=
				// CatL
				sb.Append ("\t");
				sb.Append (rec.GetTruncListCatL ());
			}// if rec != null

			return sb.ToString ();
		}// BuildGlimirTruncAuthorEntry

		/// <summary>
		/// Chooses the brief or truncated view for a page of an existing list. An explicit user
		/// choice wins; otherwise up to 5 hits get the fuller brief view and 6 or more get the
		/// truncated view.
		/// </summary>
		internal void ReopenGlimirBriefTruncList (HitList hitList, bool bPageUp)
		{
			switch (m_ParentWnd.m_eWCSearchResultsListChoice)
			{
				// explicitly chosen type
				case AppDesktop.WCSearchResultListType.eBriefList:
					ReopenGlimirBriefList (hitList, bPageUp);
					break;

				// explicitly chosen type
				case AppDesktop.WCSearchResultListType.eTruncatedList:
					ReopenGlimirTruncatedList (hitList, bPageUp);
					break;

				// any other choice uses whatever the default will be in the current situation
				default:
				{
					// here we use whichever is the best brief list for the size of our number of hits
					// if we only have 5 or less results, use a full brief list; 
					// if we have more, use a truncated one
					if (hitList.Count <= 5)
					{
						ReopenGlimirBriefList (hitList, bPageUp);
					}// if we have fewer than 6 hits
					else
					{
						ReopenGlimirTruncatedList (hitList, bPageUp);
					}// if we have 6 or more hits					
					break;
				}// default
			}// switch (m_eWCSearchResultsListChoice)
		}// ReopenGlimirBriefTruncList

		// create a new brief list from a reopened WCHitList object
		internal void ReopenGlimirBriefList (HitList hitList, bool bPageUp)
		{
			m_ParentWnd.Cursor = Cursors.WaitCursor;

			// get the current list
			ListBase oldList = (ListBase)GetList (hitList.Type);

			// The column layout is captured before ReInit and ResetSortOrder, which can alter it,
			// and is restored only after the rows are added.
			string columnWidths = oldList.ColumnWidths;
			string showStates = oldList.GetColumnShowStates ();
			string columnOrder = oldList.GetColumnOrder ();

			// false defers the rebuild. The list is refilled below, and rebuilding twice would be
			// wasted work.
			oldList.RemoveAllRows (false);    // don't rebuild the list yet...
			oldList.SearchID = hitList.Id;
			// we want to re-init our plus button and message area here
			oldList.ReInit ();
			oldList.ResetSortOrder ();

			// set the max section count
			oldList.TotalDataSetCount = (int)hitList.DataSetSize;

			// build the row entries
			ArrayList alListEntries = ((OnlineWCGlimirRecList)hitList).Data;
			UtilityLib.OLUCGlimirBriefTruncListEntry entry = 
				(UtilityLib.OLUCGlimirBriefTruncListEntry)alListEntries [0];
			oldList.StartSearchIndex = ParseNumber (entry.RelativeRecNumber);
			// build the list
			oldList.MaxLineHeight = 4;
			((OnlineWCGlimirRecList)hitList).CurrentView = HitList.WCMiniRecListView.eBrief;
			for (int i = 0; i < alListEntries.Count; ++i)
			{
				entry = (UtilityLib.OLUCGlimirBriefTruncListEntry)alListEntries[i];
				if (entry != null)
				{
					StringBuilder sbRow = new StringBuilder ();
					sbRow.Append (BuildGlimirBriefEntry (entry));
					oldList.AddRow (sbRow.ToString (), i);
				}// if we have an entry
			}// for each row

			// details from the list are always sorted
			if (m_sLastSortColumn.Length > 0)
			{
				oldList.Sort (m_sLastSortColumn, m_eLastSortType);
				oldList.ResetSelected ();
			}// if we have the proper attributes

			// next get the count stuff if we can
			int nTotalCount = 0;
			// The total shown is the larger of the server's data set size and the rows held. For
			// example, DataSetSize 0 with Count 12 shows 12.
			if (hitList.DataSetSize > hitList.Count)
			{
				nTotalCount = (int)hitList.DataSetSize;
			}// if our list information is bigger
			else
			{
				nTotalCount = hitList.Count;
			}// if we have enough information

			int nCurrent = 1;
			// Paging up lands on the last row of the new page. For example, with StartSearchIndex
			// 41 and Count 20, the current record is 41 + 20 - 1 = 60 and the view scrolls to the
			// bottom. Paging down shows the first row, record 41.
			if (bPageUp)
			{
				// This assumes records on a page are numbered consecutively from StartSearchIndex.
				nCurrent = oldList.StartSearchIndex + hitList.Count - 1;
				oldList.ScrollToBottom();
			}// if new list comes from page up, wcsearch and count of hit changes
			else
			{
				oldList.SetCurrentRow (0);
				nCurrent = oldList.StartSearchIndex;
			}// else if we just scroll within list no other change happens

			// Restoring widths, show states and order last keeps the user's layout over any reset
			// made by ReInit, the row rebuild or the sort.
			oldList.ColumnWidths = columnWidths;
			oldList.SetColumnShowStates (showStates);
			oldList.SetColumnOrder (columnOrder);

			m_ParentWnd.Cursor = Cursors.Default;
			SetCountDisplay (nCurrent, nTotalCount);
		}// ReopenGlimirBriefList

		// create a new truncated list from a reopened WCHitList object
		internal void ReopenGlimirTruncatedList (HitList hitList, bool bPageUp)
		{
			m_ParentWnd.Cursor = Cursors.WaitCursor;
			// get the current list
			ListBase oldList = (ListBase)GetList (hitList.Type);

			string columnWidths = oldList.ColumnWidths;
			string showStates = oldList.GetColumnShowStates ();
			string columnOrder = oldList.GetColumnOrder ();

			string sOriginalQuery = hitList.OriginalQuery;
			
			oldList.RemoveAllRows (false);    // don't re-build the list yet...
			oldList.SearchID = hitList.Id;
			// we want to re-init our plus button and message area here
			oldList.ReInit ();
			oldList.ResetSortOrder ();

			// set the max section count
			oldList.TotalDataSetCount = (int)hitList.DataSetSize;

			// build the row entries
			ArrayList alListEntries = ((OnlineWCGlimirRecList)hitList).Data;
			UtilityLib.OLUCGlimirBriefTruncListEntry entry = 
				(UtilityLib.OLUCGlimirBriefTruncListEntry)alListEntries [0];
			oldList.StartSearchIndex = ParseNumber (entry.RelativeRecNumber);
			// Read from the hit list, where OpenGlimirTruncatedList stored it, so the rows keep
			// the layout of the existing columns. The type is copied to the list so its columns
			// match the rows.
			oldList.TruncListType = (int)hitList.m_eTruncListType;
			((OnlineWCGlimirRecList)hitList).CurrentView = HitList.WCMiniRecListView.eTruncated;
			for (int i = 0; i < alListEntries.Count; ++i)
			{
				entry = (UtilityLib.OLUCGlimirBriefTruncListEntry)alListEntries[i];
				if (entry != null)
				{
					StringBuilder sbRow = new StringBuilder ();
					// The cases here must stay the same as those in OpenGlimirTruncatedList. A
					// mismatch would put rows of one layout under the headings of another.
					switch (hitList.m_eTruncListType)
					{
						case UtilityLib.TruncListType.eTLGovDoc:
							sbRow.Append (BuildGlimirTruncGovDocEntry (entry, sOriginalQuery));
							break;

						case UtilityLib.TruncListType.eTLPubNum:
							sbRow.Append (BuildGlimirTruncPubNumEntry (entry, sOriginalQuery));
							break;

						case UtilityLib.TruncListType.eTLTitle:
							sbRow.Append (BuildGlimirTruncTitleEntry (entry));
							break;

						case UtilityLib.TruncListType.eTLAuthor:
							sbRow.Append (BuildGlimirTruncAuthorEntry (entry, sOriginalQuery));
							break;

						case UtilityLib.TruncListType.eSCIPIO:
							sbRow.Append (BuildGlimirTruncScipioEntry (entry, sOriginalQuery));
							break;

						default:
							sbRow.Append (BuildGlimirTruncMainEntryEntry (entry));
							break;
					}// switch type
					oldList.AddRow (sbRow.ToString (), i);
				}// if we have an entry
			}// for each row
			
			// details from the list are always sorted
			if (m_sLastSortColumn.Length > 0)
			{
				oldList.Sort (m_sLastSortColumn, m_eLastSortType);
				oldList.ResetSelected ();
			}// if we have the proper attributes

			// next get the count stuff if we can
			int nTotalCount = 0;
			if (hitList.DataSetSize > hitList.Count)
			{
				nTotalCount = (int)hitList.DataSetSize;
			}// if our list information is bigger
			else
			{
				nTotalCount = hitList.Count;
			}// if we have enough information

			// Unlike the brief reopen, the count display always shows the first record of the
			// page, even after paging up.
			if (bPageUp)
			{
				oldList.ScrollToBottom();
			}// if new list comes from page up, wcsearch and count of hit changes
			else
			{
				oldList.SetCurrentRow (0);
			}// else if we just scroll within list no other change happens
 
			oldList.ColumnWidths = columnWidths;
			oldList.SetColumnShowStates (showStates);
			oldList.SetColumnOrder (columnOrder);

			m_ParentWnd.Cursor = Cursors.Default;
			SetCountDisplay (oldList.StartSearchIndex, nTotalCount);
		}// ReopenGlimirTruncatedList

		#endregion GlimirTrunc

		internal UtilityLib.TruncListType GetGlimirTruncListType (string sOriginalQuery) 
		{
			// The main entry layout is the result whenever neither the auction-catalogue branch
			// nor any listed prefix applies.
			UtilityLib.TruncListType eType = UtilityLib.TruncListType.eTLMainEntry;
			// The list type comes from the first two characters of the query's first
			// space-separated word, after lowering the case and stripping leading parentheses and
			// spaces. For example, "(TI=war and peace)" becomes "ti=war and peace)", and its
			// prefix "ti" selects the title layout.
			sOriginalQuery = sOriginalQuery.ToLower ();
			char [] chsTrim = new char [3] {'(', ')', ' '};
			sOriginalQuery = sOriginalQuery.TrimStart (chsTrim);
			string [] saQuery = sOriginalQuery.Split (' ');

			// A search limited to auction catalogues overrides the query prefix, but only while
			// that option is not disabled. In that case the query text is never examined.
			if(m_ParentWnd.m_bWCSearchSCIPIOOnly && !m_ParentWnd.m_Options.DisableSCIPIO)
			{
				eType = UtilityLib.TruncListType.eSCIPIO;
			}
			else
			{
				// Only the first two characters count. For example, "au:smith" and "auth" both
				// give the author layout. Any prefix not listed falls back to the main entry
				// layout.
				switch(saQuery [0].Length < 2 ? saQuery [0] : saQuery [0].Substring (0,2))
				{
					case "gn":
						eType = UtilityLib.TruncListType.eTLGovDoc;
						break;

					case "mn":
						eType = UtilityLib.TruncListType.eTLPubNum;
						break;

					case "se":
					case "ti":
					case "td":
					case "ut":
						eType = UtilityLib.TruncListType.eTLTitle;
						break;

					case "cn":
					case "cd":
					case "nd":
					case "pd":
					case "au":
					case "pn":
						eType = UtilityLib.TruncListType.eTLAuthor;
						break;

						
					default:
						eType = UtilityLib.TruncListType.eTLMainEntry;
						break;
				}// switch
			}// else not SCIPIO only
			return eType;
		}// GetGlimirTruncListType

		/// <summary>
		/// The parent window must already hold its options, because the list font is read from them
		/// at construction.
		/// </summary>
		public ListManager (AppDesktop parent)
		{
			m_ParentWnd = parent;
			m_ListFont = m_ParentWnd.m_Options.ListFont;

			m_HitLists = new HitListArray ();

			// The handlers are created once and kept in fields, so the same delegate instances can
			// be attached to and removed from each list.
			m_ListSelectionClickedHandler = new MacroEventLib.ListEventReceiver (OnListEvent);
			m_ListClosingHandler = new MacroEventLib.WindowClosingEventReceiver (ListClosingHandler);

			_macroLogger = new MacroEventLib.MacroLogger();	
		}
	}
}
