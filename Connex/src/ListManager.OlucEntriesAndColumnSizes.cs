/*
 * Builds tab-separated rows for truncated brief lists and group lists of bibliographic search
 * hits, and looks up each list's column widths and show states. GetTruncListType reads the first
 * index prefix of the query to choose a layout. Each BuildOLUCTrunc...Entry method converts one
 * hit's record and writes one row, so its field count has to match the width and show-state
 * strings of that layout. OpenOlucGroupList fills a three-column group list and then calls
 * SetListSettings, which applies widths, show states and column order in that order and then sizes
 * the window. The lookup methods map a list type, plus the truncated-list type for brief lists, to
 * a profile key and a default string, and a saved profile value replaces the default.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Management;
using System.Data.SqlClient;
using System.Data;
using System.Collections.Specialized;
using System.Text;
using OptionsLib;
using Z3950SearchLib;
using ListLib;
using DataLib;
using CatRecordLib;

namespace Connex
{
	internal partial class ListManager
	{
		/// <summary>
		/// Picks the truncated-list layout for a query. The SCIPIO-only search flag takes priority
		/// over the query text, but only while SCIPIO is not disabled in the options. Any prefix
		/// not listed below gives the main-entry layout.
		/// </summary>
		internal UtilityLib.TruncListType GetTruncListType(String sOriginalQuery)
		{
			UtilityLib.TruncListType eConvertedType;
			// Only leading characters in this set are stripped, so a query such as "( au=smith)"
			// becomes "au=smith)" before it is split.
			char[] arChars = {'(',')',' '};
            string sKeyIndex;

			// Lower-casing first lets "AU", "Au" and "au" all reach the same case label below.
			sOriginalQuery = sOriginalQuery.ToLower();
			sOriginalQuery = sOriginalQuery.TrimStart(arChars);
			// Split always returns at least one element, even for an empty query, so reading
			// arKeyIndexes[0] cannot go out of range. Only that first token is used.
			string[] arKeyIndexes = sOriginalQuery.Split(' ');

			// When this branch is taken the query text is not examined at all, so a title query
			// still gets the SCIPIO layout.
			if (m_ParentWnd.m_bWCSearchSCIPIOOnly && !m_ParentWnd.m_Options.DisableSCIPIO)
				eConvertedType = UtilityLib.TruncListType.eSCIPIO;
			else
			{
				// Only the first two characters of the first space-separated token pick the list
				// type, so "ti:", "ti=" and "title" all map to TITLE. A first token shorter than
				// two characters, such as an empty query, is used whole and so falls back to the
				// main-entry layout.
				sKeyIndex = arKeyIndexes[0].Length < 2 ? arKeyIndexes[0] : arKeyIndexes[0].Substring(0,2);
				// Worked example: "(TI=war)" is lower-cased and trimmed to "ti=war)", its first
				// token gives "ti", and the result is eTLTitle. A keyword-style prefix such as
				// "kw" matches no label and falls to eTLMainEntry.
				switch (sKeyIndex)
				{
					case "gn":
						eConvertedType = UtilityLib.TruncListType.eTLGovDoc;
						break;
					case "mn":
						eConvertedType = UtilityLib.TruncListType.eTLPubNum;
						break;
					case "se":
					case "ti":
					case "td":
					case "ut":
						eConvertedType = UtilityLib.TruncListType.eTLTitle;
						break;
					case "cn":
					case "cd":
					case "nd":
					case "pd":
					case "au":
					case "pn":
						eConvertedType = UtilityLib.TruncListType.eTLAuthor;
						break;
					default:
						eConvertedType = UtilityLib.TruncListType.eTLMainEntry;
						break;
				}
			};

			return eConvertedType;
		}

        /// <summary>
        /// Builds one tab-separated row for the main-entry layout. The columns are record number,
        /// main entry, title, publisher, date, contributing library, held/local/IR flags, holdings,
        /// the VELTARIX number and CatL, which makes 10 fields. This count matches the 10 entries
        /// in the default show-state string "1|1|1|1|1|1|1|0|0|1".
        /// </summary>
        internal string BuildOLUCTruncMainEntryEntry(UtilityLib.OLUCBriefTruncListEntry listEntry)
		{
			// Each field is appended in column order. The order must match the main-entry width,
			// show-state and column-order strings, because the list splits the row on tabs by
			// position.
			StringBuilder newEntry = new StringBuilder();

			// The record number and its tab are written before the conversion, so a hit whose
			// record fails to convert still gives a row containing only its number.
			newEntry.Append(listEntry.RelativeRecNumber.ToString() + "\t");
			// ConvertRecord is given the hit's CDF record. If the BibRecord is null, every
			// remaining field is skipped and the row is returned as it stands.
			BibRecord tempRecord = (BibRecord)m_ParentWnd.m_RecordManager.ConvertRecord(listEntry.CDFRecord, 0);
			if (tempRecord != null)
			{
				// CreateXMLNodes is called on the converted record before any GetTruncList getter,
				// in this method and in each of the other row builders.
				tempRecord.CreateXMLNodes();
				newEntry.Append(tempRecord.GetTruncListMainEntry());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListTitle());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListPublisher());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListDate1());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListContributingLibCode());
				newEntry.Append("\t");
				// Held, local-holdings and IR flags are appended with no tab between them, so the
				// three flags share one column.
				newEntry.Append(tempRecord.GetTruncListHeld());
				newEntry.Append(tempRecord.GetTruncListLocalHoldings());
				newEntry.Append(tempRecord.GetTruncListHasIRs());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListHoldings());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListVELTARIXNumber());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListCatL());
			}
			return (newEntry.ToString());
		}


		/// <summary>
		/// Builds a government-document row of 9 fields: record number, the document number from
		/// the record that matches the query, title, date, contributing library, combined flags,
		/// holdings, VELTARIX number and CatL. There is no main-entry or publisher column, so this
		/// layout's width and show-state strings need 9 entries.
		/// </summary>
		internal string BuildOLUCTruncGovDocEntry(UtilityLib.OLUCBriefTruncListEntry listEntry, String sOriginalQuery)
		{
			StringBuilder newEntry = new StringBuilder();

			newEntry.Append(listEntry.RelativeRecNumber.ToString() + "\t");
			BibRecord tempRecord = (BibRecord)m_ParentWnd.m_RecordManager.ConvertRecord(listEntry.CDFRecord, 0);
			if (tempRecord != null)
			{
				tempRecord.CreateXMLNodes();
				// The original query is passed so the record can return the government-document
				// number that matched, rather than a fixed field.
				newEntry.Append(tempRecord.GetTruncListMatchingGovDoc(sOriginalQuery));
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListTitle());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListDate1());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListContributingLibCode());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListHeld());
				newEntry.Append(tempRecord.GetTruncListLocalHoldings());
				newEntry.Append(tempRecord.GetTruncListHasIRs());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListHoldings());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListVELTARIXNumber());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListCatL());
			}
			return (newEntry.ToString());
		}

		/// <summary>
		/// Builds a publisher-number row of 11 fields. The matching publisher number comes first
		/// and is followed by the full main-entry set of columns, so this layout has one more
		/// column than the main-entry layout.
		/// </summary>
		internal string BuildOLUCTruncPubNumEntry(UtilityLib.OLUCBriefTruncListEntry listEntry, String sOriginalQuery)
		{
			StringBuilder newEntry = new StringBuilder();

			newEntry.Append(listEntry.RelativeRecNumber.ToString() + "\t");
			BibRecord tempRecord = (BibRecord)m_ParentWnd.m_RecordManager.ConvertRecord(listEntry.CDFRecord, 0);
			if (tempRecord != null)
			{
				tempRecord.CreateXMLNodes();
				newEntry.Append(tempRecord.GetTruncListMatchingPubNum(sOriginalQuery));
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListMainEntry());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListTitle());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListPublisher());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListDate1());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListContributingLibCode());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListHeld());
				newEntry.Append(tempRecord.GetTruncListLocalHoldings());
				newEntry.Append(tempRecord.GetTruncListHasIRs());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListHoldings());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListVELTARIXNumber());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListCatL());
			}
			return (newEntry.ToString());
		}

		/// <summary>
		/// Builds a title row of 10 fields. The first two columns come from the tag path that
		/// matched the search, not from fixed fields of the record.
		/// </summary>
		internal string BuildOLUCTruncTitleEntry(UtilityLib.OLUCBriefTruncListEntry listEntry)
		{
			StringBuilder newEntry = new StringBuilder();

			newEntry.Append(listEntry.RelativeRecNumber.ToString() + "\t");
			BibRecord tempRecord = (BibRecord)m_ParentWnd.m_RecordManager.ConvertRecord(listEntry.CDFRecord, 0);
			if (tempRecord != null)
			{
				tempRecord.CreateXMLNodes();
				// Starts at -1 so that the length set by the matching-title call can be told apart
				// from "not set".
				int nMatchingLength = -1;

				// This call must run before GetTruncListNameOr245 because it sets nMatchingLength
				// through ref, and the next column depends on that value.
				newEntry.Append(tempRecord.GetTruncListMatchingTitle(listEntry.MatchingTagPath, ref nMatchingLength));
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListNameOr245(nMatchingLength));
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListPublisher());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListDate1());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListContributingLibCode());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListHeld());
				newEntry.Append(tempRecord.GetTruncListLocalHoldings());
				newEntry.Append(tempRecord.GetTruncListHasIRs());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListHoldings());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListVELTARIXNumber());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListCatL());
			}
			return (newEntry.ToString());
		}

		/// <summary>
		/// Builds an author row of 10 fields. The matching author heading comes first, and the
		/// title column depends on whether a matching tag path was recorded for the hit.
		/// </summary>
		internal string BuildOLUCTruncAuthorEntry(UtilityLib.OLUCBriefTruncListEntry listEntry, String sOriginalQuery)
		{
			StringBuilder newEntry = new StringBuilder();

			newEntry.Append(listEntry.RelativeRecNumber.ToString() + "\t");
			BibRecord tempRecord = (BibRecord)m_ParentWnd.m_RecordManager.ConvertRecord(listEntry.CDFRecord, 0);
			if (tempRecord != null)
			{
				tempRecord.CreateXMLNodes();
				int nMatchingLength = -1;

				// The author heading is chosen from the tag path recorded for this hit.
				// nMatchingLength is passed by ref in the same way as in the title row.
				newEntry.Append(tempRecord.GetTruncListMatchingAuthor(listEntry.MatchingTagPath, ref nMatchingLength));
				newEntry.Append("\t");
				// With no matching tag path there is no matched heading to relate the title to, so
				// the record's plain title is used. Otherwise the title is chosen from the
				// original query.
				if (listEntry.MatchingTagPath == null || listEntry.MatchingTagPath == "")
					newEntry.Append(tempRecord.GetTruncListTitle());
				else
					newEntry.Append(tempRecord.GetTruncListTitleForAuthor(sOriginalQuery));
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListPublisher());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListDate1());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListContributingLibCode());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListHeld());
				newEntry.Append(tempRecord.GetTruncListLocalHoldings());
				newEntry.Append(tempRecord.GetTruncListHasIRs());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListHoldings());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListVELTARIXNumber());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListCatL());
			}
			return (newEntry.ToString());
		}

		/// <summary>
		/// Builds a SCIPIO row of 9 fields: record number, auction house, title, sale code, date of
		/// sale, contributing library, combined flags, holdings and VELTARIX number. Unlike the
		/// other layouts it has no CatL column.
		/// </summary>
		internal string BuildOLUCTruncScipioEntry(UtilityLib.OLUCBriefTruncListEntry listEntry, String sOriginalQuery)
		{
			StringBuilder newEntry = new StringBuilder();

			newEntry.Append(listEntry.RelativeRecNumber.ToString() + "\t");
			BibRecord tempRecord = (BibRecord)m_ParentWnd.m_RecordManager.ConvertRecord(listEntry.CDFRecord, 0);
			if (tempRecord != null)
			{
				tempRecord.CreateXMLNodes();
				newEntry.Append(tempRecord.GetTruncListAuctionHouse());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListTitle());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListSaleCode());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListDateOfSale());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListContributingLibCode());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListHeld());
				newEntry.Append(tempRecord.GetTruncListLocalHoldings());
				newEntry.Append(tempRecord.GetTruncListHasIRs());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListHoldings());
				newEntry.Append("\t");
				newEntry.Append(tempRecord.GetTruncListVELTARIXNumber());
			}
			return (newEntry.ToString());
		}

		/// <summary>
		/// Opens the group list for a hit list: it sets the title, adds three columns, adds one row
		/// per hit, applies the saved settings and then shows the window. The wait cursor stays on
		/// until the rows and settings are in place.
		/// </summary>
		internal void OpenOlucGroupList(HitList hitList, Boolean bMaximized)
		{
			UtilityLib.Utility.StartLogEvent("OpenOlucGroupList");
			m_ParentWnd.Cursor = Cursors.WaitCursor;

			// The list's TruncListType, which SetListSettings reads later, is set up by
			// CreateGenericList and is not changed here.
			ListBase catList = CreateGenericList(hitList, "BibGroupListType", "ListTitleGroup");
			string sMatches = GetMsg("Matches");
			// The caption is the group-list title, the total data-set size and the "Matches" text,
			// followed by ": " and the query when the query is neither null nor empty. For
			// example, 25 hits for "ti war" give "<title> (25 <Matches>): ti war".
			StringBuilder titleString = new StringBuilder();
			titleString.Append(GetMsg("ListTitleGroup"));
			titleString.Append(" (");
			titleString.Append(hitList.DataSetSize.ToString());
			titleString.Append(" ");
			titleString.Append(sMatches);
			titleString.Append(")");

			if(hitList.OriginalQuery != null&&hitList.OriginalQuery!="")
			{
				titleString.Append(": ");
				titleString.Append(hitList.OriginalQuery);
			}
			
			catList.Text = titleString.ToString();

			catList.MultiSelect = true;
			catList.AddColumn(GetMsg("ListHeadingFormat"), false);

			// Only the SCIPIO-only search flag is checked here, not DisableSCIPIO, so this heading
			// can differ from the layout GetTruncListType would pick.
			if (m_ParentWnd.m_bWCSearchSCIPIOOnly)
				catList.AddColumn(GetMsg("ListHeadingDateOfSale"), false);
			else
				catList.AddColumn(GetMsg("ListHeadingDates"), false);
			// These three columns (format, dates, records) match the three widths in the
			// "195|105|72" group-list default.
			catList.AddColumn(GetMsg("ListHeadingRecords"), true);

			// populate list
			String sRecord = "";
			StringCollection dbRecord = null;
			String sFormat = "";
			// The search index starts at 1, in line with the record numbers written into rows,
			// which count from 1.
			catList.StartSearchIndex = 1;

			for(int i = 0 ; i < hitList.Data.Count; i ++)
			{
				// Each non-null data item is a StringCollection holding at least three strings: a
				// format code, then the dates text and the records text. Null items are skipped
				// without adding a row.
				dbRecord = (StringCollection)hitList.Data[i];
				if (dbRecord != null)
				{
					// The format code is compared with the string form of the bibFormat "int"
					// value. That code is shown as the TextualINT message, and any other code is
					// used directly as the message key.
					if (dbRecord[0] == ConnexionUISchema.bibFormat.@int.ToString())
						sFormat = GetMsg("TextualINT");
					else
						sFormat = GetMsg(dbRecord[0]);
					// Format, dates and records are joined with tabs so that they fill the three
					// columns in the order they were added.
					sRecord = sFormat + "\t" + dbRecord[1] + "\t" + dbRecord[2];
					catList.AddRow(sRecord);
				}
			}

			// Settings are applied after all rows are added, so the saved widths, show states and
			// order act on the filled list.
			SetListSettings(catList, hitList.Type, bMaximized);

			m_ParentWnd.Cursor = Cursors.Default;

			// The count shown runs from 1 to the number of data items, null items included.
			SetCountDisplay(1, hitList.Data.Count);
			catList.Show();
			UtilityLib.Utility.StopLogEvent("OpenOlucGroupList", "");
		}

		/// <summary>
		/// Applies saved column settings in a fixed order: widths first, then show states, then
		/// column order, then window size. Every lookup is keyed by the list type and the list's
		/// own TruncListType.
		/// </summary>
		private void SetListSettings(ListBase catList, HitList.ListType eType, Boolean bMaximized)
		{
			catList.ColumnWidths = GetListColumnSizeString(eType, (UtilityLib.TruncListType)catList.TruncListType);

			String sSaveShowState = GetListColumnShowStatesString(eType, (UtilityLib.TruncListType)catList.TruncListType);

			// A null show-state string leaves the list's current show states as they are. This
			// happens when there is neither a saved value nor a default.
			if (sSaveShowState != null)
				catList.SetColumnShowStates(sSaveShowState);

			// As with show states, column order is applied only when a string was found.
			String sSaveOrderState = GetListColumnOrderString(eType, (UtilityLib.TruncListType)catList.TruncListType);

			if (sSaveOrderState != null)
				catList.SetColumnOrder(sSaveOrderState);

			// Sizing runs last, after the widths and visible columns are settled.
			SizeNewList(eType, catList, bMaximized);
		}

		/// <summary>
		/// Returns a pipe-separated width string for a list, one width per column. A saved profile
		/// value replaces the built-in default. This call also checks the list-settings version
		/// marker and may clear older saved settings first.
		/// </summary>
		public String GetListColumnSizeString(HitList.ListType eType, UtilityLib.TruncListType eTruncListType)
		{
			String sDefaultSize = null;
			String sSaveKey = null;

			// Each case sets two things: the profile key where widths are saved, and a default
			// used when nothing is saved. Brief lists switch again on the truncated-list type, so
			// each layout keeps its own widths.
			switch (eType)
			{
				case HitList.ListType.localBib:
					sSaveKey = m_sCOL_SZ_LFBIB_KEY;
					// 22 widths, one per column of the full bib list. The same string is used for
					// the ZENDATRA full-record list.
					sDefaultSize = "44|187|313|76|36|141|141|47|50|84|58|90|55|105|50|50|63|64|111|65|50|350";
					break;
				case HitList.ListType.localAuth:
					sSaveKey = m_sCOL_SZ_LFATH_KEY;
					sDefaultSize = m_sCOL_DEFAULT_SZ_LFATH;
					break;
				case HitList.ListType.onlineBibConstantData:
					sSaveKey = m_sCOL_SZ_CONST_KEY;
					sDefaultSize = m_sCOL_DEFAULT_SZ_CONST;
					break;
				case HitList.ListType.onlineAuthConstantData:
					sSaveKey = m_sCOL_SZ_AUTCD_KEY;
					sDefaultSize = m_sCOL_DEFAULT_SZ_AUTCD;
					break;
				case HitList.ListType.localBibConstantData:
					sSaveKey = m_sCOL_SZ_LFBCD_KEY;
					sDefaultSize = m_sCOL_DEFAULT_SZ_LFCD;
					break;
				case HitList.ListType.localAuthConstantData:
					sSaveKey = m_sCOL_SZ_LFACD_KEY;
					sDefaultSize = m_sCOL_DEFAULT_SZ_LFCD;
					break;
					break;
				case HitList.ListType.onlineBibOlucGroup:
					sSaveKey = m_sCOL_SZ_GROUP_KEY;
					// Three widths, one for each of the format, dates and records columns added by
					// OpenOlucGroupList.
					sDefaultSize = "195|105|72";
					break;
				case HitList.ListType.onlineBibOlucBrief:
				case HitList.ListType.onlineLinkedBibs:
					// Linked-bib lists share the OLUC brief keys, so both list types read and save
					// the same widths for a given layout.
					switch (eTruncListType)
					{
						case UtilityLib.TruncListType.eTLMainEntry:
							sSaveKey = m_sCOL_SZ_TRMAI_KEY;
							sDefaultSize = m_sCOL_DEFAULT_SZ_TRMAI;
							break;
						case UtilityLib.TruncListType.eTLGovDoc:
							sSaveKey = m_sCOL_SZ_TRGOV_KEY;
							sDefaultSize = m_sCOL_DEFAULT_SZ_TRGOV;
							break;
						case UtilityLib.TruncListType.eTLPubNum:
							sSaveKey = m_sCOL_SZ_TRPUB_KEY;
							sDefaultSize = m_sCOL_DEFAULT_SZ_TRPUB;
							break;
						case UtilityLib.TruncListType.eTLTitle:
							sSaveKey = m_sCOL_SZ_TRTTL_KEY;
							sDefaultSize = m_sCOL_DEFAULT_SZ_TRTTL;
							break;
						case UtilityLib.TruncListType.eTLAuthor:
							sSaveKey = m_sCOL_SZ_TRAUT_KEY;
							sDefaultSize = m_sCOL_DEFAULT_SZ_TRAUT;
							break;
						case UtilityLib.TruncListType.eSCIPIO:
							sSaveKey = m_sCOL_SZ_TRSCI_KEY;
							sDefaultSize = m_sCOL_DEFAULT_SZ_TRSCI;
							break;
						default:
							sSaveKey = m_sCOL_SZ_BRIEF_KEY;
							// Any truncated-list type not listed gets a plain two-column default
							// under the generic brief key.
							sDefaultSize = "60|898";
							break;
					}
					break;
				case HitList.ListType.onlineBibOlucScanTitle:
					sSaveKey = m_sCOL_SZ_BROWS_KEY;
					// Two widths, for a scan list with two columns.
					sDefaultSize = "479|63";
					break;
				case HitList.ListType.onlineBibCatSave:
					sSaveKey = m_sCOL_SZ_SAVEF_KEY;
					sDefaultSize = m_sCOL_DEFAULT_SZ_SAVEF;
					break;
					break;
					break;
					break;
					break;
				case HitList.ListType.onlineAuthQuickView:
					sSaveKey = m_sCOL_SZ_QUCKV_KEY;
					sDefaultSize = m_sCOL_DEFAULT_SZ_QUCKV;
					break;
				case HitList.ListType.onlineAuthBrief:
					sSaveKey = m_sCOL_SZ_AUTHB_KEY;
					sDefaultSize = "60|745";
					break;
				case HitList.ListType.onlineAuthRootScan:
					sSaveKey = m_sCOL_SZ_ABRWS_KEY;
					sDefaultSize = "550|63";
					break;
				case HitList.ListType.onlineAuthExpandedScan:
					sSaveKey = m_sCOL_SZ_AXBRW_KEY;
					sDefaultSize = "550|63";
					break;
				case HitList.ListType.onlineNews:
					sSaveKey = m_sCOL_SZ_ONEWS_KEY;
					sDefaultSize = m_sCOL_DEFAULT_SZ_ONEWS;
					break;
					break;
				case HitList.ListType.onlineAuthSave:
					sSaveKey = m_sCOL_SZ_ASAVE_KEY;
					sDefaultSize = m_sCOL_DEFAULT_SZ_ASAVE;
					break;
					break;
				case HitList.ListType.onlineBibReview:
					sSaveKey = m_sCOL_SZ_BREVW_KEY;
					sDefaultSize = m_sCOL_DEFAULT_SZ_BREVW;
					break;
				case HitList.ListType.onlineAuthReview:
					sSaveKey = m_sCOL_SZ_AREVW_KEY;
					sDefaultSize = m_sCOL_DEFAULT_SZ_AREVW;
					break;
				case HitList.ListType.onlineFENNEBEXBrief:
					sSaveKey = m_sCOL_SZ_FENNEBEX_KEY;
					sDefaultSize = "60|745";
					break;
				case HitList.ListType.onlineBibMCSTrunc:
					sSaveKey = m_sCOL_SZ_TRMCS_KEY;
					sDefaultSize = m_sCOL_DEFAULT_SZ_TRMCS;
					break;
				case HitList.ListType.localBibMCS:
					sSaveKey = m_sCOL_SZ_LFMCS_KEY;
					sDefaultSize = m_sCOL_DEFAULT_SZ_LFMCS;
					break;

				case HitList.ListType.onlineAuthHistoryBrief:
					sSaveKey = m_sCOL_SZ_AHBRF_KEY;
					sDefaultSize = m_sCOL_DEFAULT_SZ_AHBRF;
					break;
				case HitList.ListType.onlineAuthHistoryRootScan:
					sSaveKey = m_sCOL_SZ_AHRBR_KEY;
					sDefaultSize = "479|63";
					break;

					break;
				case HitList.ListType.onlineBibZENDATRAGroupList:
					sSaveKey = m_sCOL_SZ_GRHPB_KEY;
					sDefaultSize = "195|105|72";
					break;
				case HitList.ListType.onlineBibZENDATRABriefList:
					// The ZENDATRA brief list has its own keys for the main-entry, title and
					// author layouts. All three use the same eight-width default.
					switch (eTruncListType)
					{
						case UtilityLib.TruncListType.eTLMainEntry:
							sSaveKey = m_sCOL_SZ_TMHPB_KEY;
							sDefaultSize = "49|313|275|154|36|19|74|80";
							break;
						case UtilityLib.TruncListType.eTLPubNum:
							break;
						case UtilityLib.TruncListType.eTLGovDoc:
							break;
						case UtilityLib.TruncListType.eTLTitle:
							sSaveKey = m_sCOL_SZ_TTHPB_KEY;
							sDefaultSize = "49|313|275|154|36|19|74|80";
							break;
						case UtilityLib.TruncListType.eTLAuthor:
							sSaveKey = m_sCOL_SZ_TAHPB_KEY;
							sDefaultSize = "49|313|275|154|36|19|74|80";
							break;
						case UtilityLib.TruncListType.eSCIPIO:
							break;
						default:
							sSaveKey = m_sCOL_SZ_BRHPB_KEY;
							sDefaultSize = "60|898";
							break;
					}
					break;
				case HitList.ListType.onlineBibZENDATRAScanList:
					sSaveKey = m_sCOL_SZ_BWHPB_KEY;
					sDefaultSize = "479|63";
					break;
				case HitList.ListType.localBibZENDATRA:
					sSaveKey = m_sCOL_SZ_LOHPB_KEY;
					sDefaultSize = "44|187|313|76|36|141|141|47|50|84|58|90|55|105|50|50|63|64|111|65|50|350";
					break;
				case HitList.ListType.onlineBibZENDATRASaveList:
					sSaveKey = m_sCOL_SZ_HPBSV_KEY;
					sDefaultSize = m_sCOL_DEFAULT_SZ_HPBSV;
					break;
				case HitList.ListType.onlineBibOlucGLIMIRBrief:
					// GLIMIR brief lists have a separate key and default for each layout, so their
					// widths are saved apart from the OLUC brief lists.
					switch (eTruncListType)
					{
						case UtilityLib.TruncListType.eTLMainEntry:
							sSaveKey = m_sCOL_SZ_TRGLM_KEY;
							sDefaultSize = m_sCOL_DEFAULT_SZ_TRGLM;
							break;
						case UtilityLib.TruncListType.eTLGovDoc:
							sSaveKey = m_sCOL_SZ_TRGLG_KEY;
							sDefaultSize = m_sCOL_DEFAULT_SZ_TRGLG;
							break;
						case UtilityLib.TruncListType.eTLPubNum:
							sSaveKey = m_sCOL_SZ_TRGLP_KEY;
							sDefaultSize = m_sCOL_DEFAULT_SZ_TRGLP;
							break;
						case UtilityLib.TruncListType.eTLTitle:
							sSaveKey = m_sCOL_SZ_TRGLT_KEY;
							sDefaultSize = m_sCOL_DEFAULT_SZ_TRGLT;
							break;
						case UtilityLib.TruncListType.eTLAuthor:
							sSaveKey = m_sCOL_SZ_TRGLA_KEY;
							sDefaultSize = m_sCOL_DEFAULT_SZ_TRGLA;
							break;
						case UtilityLib.TruncListType.eSCIPIO:
							sSaveKey = m_sCOL_SZ_TRGLS_KEY;
							sDefaultSize = m_sCOL_DEFAULT_SZ_TRGLS;
							break;
						default:
							sSaveKey = m_sCOL_SZ_GLBRF_KEY;
							sDefaultSize = "60|898";
							break;
					}
					break;
			}

			// The profile section name is read from resources for the current culture, so the
			// section looked up follows the culture setting.
			String sListSettings = AppDesktop.m_SystemResourceMgr.GetString(m_sLIST_SETTINGS_KEY, AppDesktop.m_ci);
			if (AppDesktop.m_ProfileSettings.DoesElementExist(sListSettings, m_sLISTVERSION_KEY))
			{
				// A version marker that is present but different from the 1.30 value causes all
				// previously saved settings to be removed before this key is read. The saved
				// widths for the older format are therefore never returned.
				if (AppDesktop.m_ProfileSettings.GetSetting(sListSettings, m_sLISTVERSION_KEY) != m_sLISTVERSION130DATA)
				{
					DeleteAllPrviousSettings();
				}
				// The 1.30 marker is stored after the check, so later calls in the same session
				// get past the version test.
				AppDesktop.m_ProfileSettings.StoreSettingNoWrite(sListSettings, m_sLISTVERSION_KEY, m_sLISTVERSION130DATA);

				if (AppDesktop.m_ProfileSettings.DoesElementExist(sListSettings, sSaveKey))
				{
					String sWidths = AppDesktop.m_ProfileSettings.GetSetting(sListSettings, sSaveKey);

					// An empty saved string is ignored, so the default widths are kept instead of
					// applying a list with no widths.
					if (sWidths != null && sWidths.Length > 0)
						sDefaultSize = sWidths;
				}
			}
			else
			{
				// With no version marker at all, earlier settings are cleared, the 1.20 marker is
				// stored, and the default widths are returned without reading any saved value.
				DeleteAllPrviousSettings();
				AppDesktop.m_ProfileSettings.StoreSettingNoWrite(sListSettings, m_sLISTVERSION_KEY, m_sLISTVERSION120DATA);
			}

			return sDefaultSize;
		}

		/// <summary>
		/// Returns the pipe-separated show states, with 1 for shown and 0 for hidden. The saved
		/// value is used when present, unless it is shorter than a known default. Only some brief
		/// layouts have a default here, so other list types get null when nothing is saved.
		/// </summary>
		public String GetListColumnShowStatesString(HitList.ListType eType, UtilityLib.TruncListType eTruncListType)
		{
			String sShowStates = null;
			String sDefaultSettings = null;
			String sSaveKey = null;

			// The saving keys here parallel the width keys in GetListColumnSizeString but use the
			// SW prefix. The two settings are therefore stored separately for the same list.
			switch (eType)
			{
				case HitList.ListType.localBib:
					sSaveKey = m_sCOL_SW_LFBIB_KEY;
					break;
				case HitList.ListType.localAuth:
					sSaveKey = m_sCOL_SW_LFATH_KEY;
					break;
				case HitList.ListType.onlineBibConstantData:
					sSaveKey = m_sCOL_SW_CONST_KEY;
					break;
				case HitList.ListType.onlineAuthConstantData:
					sSaveKey = m_sCOL_SW_AUTCD_KEY;
					break;
				// No key or default is set for either local constant-data list, so both variables
				// stay null for these types.
				case HitList.ListType.localBibConstantData:
					break;
				case HitList.ListType.localAuthConstantData:
					break;
					break;
				case HitList.ListType.onlineBibOlucGroup:
					sSaveKey = m_sCOL_SW_GROUP_KEY;
					break;
				case HitList.ListType.onlineBibOlucBrief:
				case HitList.ListType.onlineLinkedBibs:
					switch (eTruncListType)
					{
						case UtilityLib.TruncListType.eTLMainEntry:
							sSaveKey = m_sCOL_SW_TRMAI_KEY;
							// Ten entries, matching the ten fields written by
							// BuildOLUCTruncMainEntryEntry. The eighth and ninth columns, holdings
							// and VELTARIX number, are hidden by default.
							sDefaultSettings = "1|1|1|1|1|1|1|0|0|1";
							break;
						case UtilityLib.TruncListType.eTLGovDoc:
							sSaveKey = m_sCOL_SW_TRGOV_KEY;
							sDefaultSettings = m_sCOL_DEFAULT_SH_TRGOV;
							break;
						case UtilityLib.TruncListType.eTLPubNum:
							sSaveKey = m_sCOL_SW_TRPUB_KEY;
							sDefaultSettings = m_sCOL_DEFAULT_SH_TRPUB;
							break;
						case UtilityLib.TruncListType.eTLTitle:
							sSaveKey = m_sCOL_SW_TRTTL_KEY;
							sDefaultSettings = "1|1|1|1|1|1|1|0|0|1";
							break;
						case UtilityLib.TruncListType.eTLAuthor:
							sSaveKey = m_sCOL_SW_TRAUT_KEY;
							sDefaultSettings = "1|1|1|1|1|1|1|0|0|1";
							break;
						case UtilityLib.TruncListType.eSCIPIO:
							sSaveKey = m_sCOL_SW_TRSCI_KEY;
							sDefaultSettings = m_sCOL_DEFAULT_SH_TRSCI;
							break;
						default:
							sSaveKey = m_sCOL_SW_BRIEF_KEY;
							break;
					}
					break;
				case HitList.ListType.onlineBibOlucScanTitle:
					sSaveKey = m_sCOL_SW_BROWS_KEY;
					break;
				case HitList.ListType.onlineBibCatSave:
					sSaveKey = m_sCOL_SW_SAVEF_KEY;
					break;
					break;
					break;
					break;
					break;
				case HitList.ListType.onlineAuthQuickView:
					sSaveKey = m_sCOL_SW_QUCKV_KEY;
					break;
				case HitList.ListType.onlineAuthBrief:
					sSaveKey = m_sCOL_SW_AUTHB_KEY;
					break;
				case HitList.ListType.onlineAuthRootScan:
					sSaveKey = m_sCOL_SW_ABRWS_KEY;
					break;
				case HitList.ListType.onlineAuthExpandedScan:
					sSaveKey = m_sCOL_SW_AXBRW_KEY;
					break;
				case HitList.ListType.onlineNews:
					sSaveKey = m_sCOL_SW_ONEWS_KEY;
					break;
					break;
				case HitList.ListType.onlineAuthSave:
					sSaveKey = m_sCOL_SW_ASAVE_KEY;
					break;
					break;
				case HitList.ListType.onlineBibReview:
					sSaveKey = m_sCOL_SW_BREVW_KEY;
					break;
				case HitList.ListType.onlineAuthReview:
					sSaveKey = m_sCOL_SW_AREVW_KEY;
					break;
				case HitList.ListType.onlineFENNEBEXBrief:
					sSaveKey = m_sCOL_SW_FENNEBEX_KEY;
					break;
				case HitList.ListType.onlineBibMCSTrunc:
					sSaveKey = m_sCOL_SW_TRMCS_KEY;
					break;
				case HitList.ListType.localBibMCS:
					sSaveKey = m_sCOL_SW_LFMCS_KEY;
					break;

				case HitList.ListType.onlineAuthHistoryBrief:
					sSaveKey = m_sCOL_SW_AHBRF_KEY;
					break;
				case HitList.ListType.onlineAuthHistoryRootScan:
					sSaveKey = m_sCOL_SW_AHRBR_KEY;
					break;

					break;
				case HitList.ListType.onlineBibZENDATRAGroupList:
					sSaveKey = m_sCOL_SW_GRHPB_KEY;
					break;
				case HitList.ListType.onlineBibZENDATRABriefList:
					// Only the main-entry, title and author layouts of the ZENDATRA brief list
					// have a saving key. None of these ZENDATRA cases sets a default.
					switch (eTruncListType)
					{
						case UtilityLib.TruncListType.eTLMainEntry:
							sSaveKey = m_sCOL_SW_TMHPB_KEY;
							break;
						case UtilityLib.TruncListType.eTLPubNum:
							break;
						case UtilityLib.TruncListType.eTLGovDoc:
							break;
						case UtilityLib.TruncListType.eTLTitle:
							sSaveKey = m_sCOL_SW_TTHPB_KEY;
							break;
						case UtilityLib.TruncListType.eTLAuthor:
							sSaveKey = m_sCOL_SW_TAHPB_KEY;
							break;
						case UtilityLib.TruncListType.eSCIPIO:
							break;
						default:
							sSaveKey = m_sCOL_SW_BRHPB_KEY;
							break;
					}
					break;
				case HitList.ListType.onlineBibZENDATRAScanList:
					sSaveKey = m_sCOL_SW_BWHPB_KEY;
					break;
				case HitList.ListType.localBibZENDATRA:
					sSaveKey = m_sCOL_SW_LOHPB_KEY;
					break;
				case HitList.ListType.onlineBibZENDATRASaveList:
					sSaveKey = m_sCOL_SW_HPBSV_KEY;
					break;
				case HitList.ListType.onlineBibOlucGLIMIRBrief:
					switch (eTruncListType)
					{
						case UtilityLib.TruncListType.eTLMainEntry:
							sSaveKey = m_sCOL_SW_TRGLM_KEY;
							// The GLIMIR defaults show every column. Main-entry, title and author
							// have eleven entries, while gov-doc and SCIPIO have ten.
							sDefaultSettings = "1|1|1|1|1|1|1|1|1|1|1";
							break;
						case UtilityLib.TruncListType.eTLGovDoc:
							sSaveKey = m_sCOL_SW_TRGLG_KEY;
							sDefaultSettings = "1|1|1|1|1|1|1|1|1|1";
							break;
						case UtilityLib.TruncListType.eTLPubNum:
							sSaveKey = m_sCOL_SW_TRGLP_KEY;
							sDefaultSettings = m_sCOL_DEFAULT_SH_TRGLP;
							break;
						case UtilityLib.TruncListType.eTLTitle:
							sSaveKey = m_sCOL_SW_TRGLT_KEY;
							sDefaultSettings = "1|1|1|1|1|1|1|1|1|1|1";
							break;
						case UtilityLib.TruncListType.eTLAuthor:
							sSaveKey = m_sCOL_SW_TRGLA_KEY;
							sDefaultSettings = "1|1|1|1|1|1|1|1|1|1|1";
							break;
						case UtilityLib.TruncListType.eSCIPIO:
							sSaveKey = m_sCOL_SW_TRGLS_KEY;
							sDefaultSettings = "1|1|1|1|1|1|1|1|1|1";
							break;
						default:
							sSaveKey = m_sCOL_SW_GLBRF_KEY;
							break;
					}
					break;
			}

			String sListKey = AppDesktop.m_SystemResourceMgr.GetString(m_sLIST_SETTINGS_KEY, AppDesktop.m_ci);
			if (AppDesktop.m_ProfileSettings.DoesElementExist(sListKey, sSaveKey))
			{
				// Worked example: a saved "1|1|1|1|1|1|1|0|0" has 17 characters and the title
				// default "1|1|1|1|1|1|1|0|0|1" has 19, so the default replaces the saved value
				// and the user's earlier choices are lost. The lengths are compared in characters,
				// not entries.
				sShowStates = AppDesktop.m_ProfileSettings.GetSetting(sListKey, sSaveKey);

				// check to see if there is an entry for a column that was not saved
				if (sDefaultSettings != null && sDefaultSettings.Length > 0 && (sDefaultSettings.Length > sShowStates.Length))
					sShowStates = sDefaultSettings;
			}
			else
				sShowStates = sDefaultSettings;

			// The result may be null, and SetListSettings handles that by leaving the show states
			// unchanged.
			return sShowStates;
		}
	}
}
