/*
 * Picks profile entries for each kind of list, for column order and for window bounds. It also
 * fills list forms with tab-separated rows built from hit-list data, and closes open MDI list
 * windows by kind. GetListColumnOrderString and GetListFormSize both map a HitList.ListType to an
 * entry name, and for some brief kinds the TruncListType as well. They then read that entry from
 * the profile section whose name is found in the system resources under m_sLIST_SETTINGS_KEY.
 * SizeNewList applies the saved bounds, or a 550 by 300 default at 5,5, to a form built by
 * CreateGenericList. The Add*Rows methods take the start search index from the first data row and
 * pass cells through the Fixup helpers before adding each row. The CloseAll* methods each walk the
 * parent's MDI children, check IsKnownListType on the class name before casting to ListBase, and
 * close the lists that match. CloseOldLists instead runs a chain of CloseOld* helpers on each list
 * while macro recording is paused.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Specialized;

using System.Collections.Generic;

using UtilityLib;
using DataLib;
using ListLib;
using OptionsLib;



namespace Connex
{
	/// <summary> 
	///  Utility to size and position new list forms.
	/// </summary>
	internal partial class ListManager
	{
		#region Get List Column Order
		/// <summary>
		/// Works in two stages: the switch only picks an entry name, then one shared profile read
		/// turns it into the stored order string. The result is null when no entry was picked or
		/// the profile has no such element, so callers must handle null. For example,
		/// onlineLinkedBibs with eTLTitle picks m_sCOL_OR_TRTTL_KEY, while onlineLinkedBibs with
		/// eTLNotTrunc goes through the inner default and picks m_sCOL_OR_BRIEF_KEY.
		/// </summary>
		public string GetListColumnOrderString( HitList.ListType eType, TruncListType eTruncListType )
		{
			string sColumnOrder = null;
			string sColumnOrderEntry = null;

			switch( eType )
			{
				case HitList.ListType.localBib:
					sColumnOrderEntry = m_sCOL_OR_LFBIB_KEY;
					break;

				case HitList.ListType.localAuth:
					sColumnOrderEntry = m_sCOL_OR_LFATH_KEY;
					break;

				case HitList.ListType.onlineBibConstantData:
					sColumnOrderEntry = m_sCOL_OR_CONST_KEY;
					break;

				case HitList.ListType.onlineAuthConstantData:
					sColumnOrderEntry = m_sCOL_OR_AUTCD_KEY;
					break;

				case HitList.ListType.localBibConstantData:
					sColumnOrderEntry = m_sCOL_OR_LFBCD_KEY;
					break;

				case HitList.ListType.localAuthConstantData:
					sColumnOrderEntry = m_sCOL_OR_LFACD_KEY;
					break;

					break;

				case HitList.ListType.onlineBibOlucGroup:
					sColumnOrderEntry = m_sCOL_OR_GROUP_KEY;
					break;

				// HitOnline and OnlineZENDATRAShortForm share one set of entries, split by the
				// truncated-list kind. Any truncated kind not listed here falls back to the brief
				// entry.
				case HitList.ListType.onlineBibOlucBrief:
				// onlineLinkedBibs has no body of its own, so it falls through into the
				// onlineBibOlucBrief switch and shares every truncated-kind entry with it.
				case HitList.ListType.onlineLinkedBibs:
					switch( eTruncListType )
					{
						case TruncListType.eTLMainEntry:
							sColumnOrderEntry = m_sCOL_OR_TRMAI_KEY;
							break;

						case TruncListType.eTLGovDoc:
							sColumnOrderEntry = m_sCOL_OR_TRGOV_KEY;
							break;

						case TruncListType.eTLPubNum:
							sColumnOrderEntry = m_sCOL_OR_TRPUB_KEY;
							break;

						case TruncListType.eTLTitle:
							sColumnOrderEntry = m_sCOL_OR_TRTTL_KEY;
							break;

						case TruncListType.eTLAuthor:
							sColumnOrderEntry = m_sCOL_OR_TRAUT_KEY;
							break;

						case TruncListType.eSCIPIO:
							sColumnOrderEntry = m_sCOL_OR_TRSCI_KEY;
							break;

						default:
							sColumnOrderEntry = m_sCOL_OR_BRIEF_KEY;
							break;
					}
					break;

				case HitList.ListType.onlineBibOlucScanTitle:
					sColumnOrderEntry = m_sCOL_OR_BROWS_KEY;
					break;

				case HitList.ListType.onlineBibCatSave:
					sColumnOrderEntry = m_sCOL_OR_SAVEF_KEY;
					break;

					break;

					break;

					break;

					break;

				case HitList.ListType.onlineAuthQuickView:
					sColumnOrderEntry = m_sCOL_OR_QUCKV_KEY;
					break;

				case HitList.ListType.onlineAuthBrief:
					sColumnOrderEntry = m_sCOL_OR_AUTHB_KEY;
					break;

				case HitList.ListType.onlineAuthRootScan:
					sColumnOrderEntry = m_sCOL_OR_ABRWS_KEY;
					break;

				case HitList.ListType.onlineAuthExpandedScan:
					sColumnOrderEntry = m_sCOL_OR_AXBRW_KEY;
					break;

				case HitList.ListType.onlineNews:
					sColumnOrderEntry = m_sCOL_OR_ONEWS_KEY;
					break;

					break;

					break;

					break;

					break;

				case HitList.ListType.onlineAuthSave:
					sColumnOrderEntry = m_sCOL_OR_ASAVE_KEY;
					break;

					break;

				case HitList.ListType.onlineBibReview:
					sColumnOrderEntry = m_sCOL_OR_BREVW_KEY;
					break;

				case HitList.ListType.onlineAuthReview:
					sColumnOrderEntry = m_sCOL_OR_AREVW_KEY;
					break;

				case HitList.ListType.onlineFENNEBEXBrief:
					sColumnOrderEntry = m_sCOL_OR_FENNEBEX_KEY;
					break;

				case HitList.ListType.onlineBibMCSTrunc:
					sColumnOrderEntry = m_sCOL_OR_TRMCS_KEY;
					break;

				case HitList.ListType.localBibMCS:
					sColumnOrderEntry = m_sCOL_OR_LFMCS_KEY;
					break;

				case HitList.ListType.onlineAuthHistoryBrief:
					sColumnOrderEntry = m_sCOL_OR_AHBRF_KEY;
					break;

				case HitList.ListType.onlineAuthHistoryRootScan:
					sColumnOrderEntry = m_sCOL_OR_AHRBR_KEY;
					break;

				case HitList.ListType.onlineBibZENDATRAGroupList:
					break;

					sColumnOrderEntry = m_sCOL_OR_GRHPB_KEY;
					break;

				// BrowseZENDATRA has no default branch. A truncated kind other than None, MainEntry,
				// Title or Author leaves the entry null, unlike the HitOnline and
				// GenericLocalBibReview groups.
				case HitList.ListType.onlineBibZENDATRABriefList:
					switch( eTruncListType )
					{
						case TruncListType.eTLNotTrunc:
							sColumnOrderEntry = m_sCOL_OR_BRHPB_KEY;
							break;

						case TruncListType.eTLMainEntry:
							sColumnOrderEntry = m_sCOL_OR_TMHPB_KEY;
							break;

						case TruncListType.eTLTitle:
							sColumnOrderEntry = m_sCOL_OR_TTHPB_KEY;
							break;

						case TruncListType.eTLAuthor:
							sColumnOrderEntry = m_sCOL_OR_TAHPB_KEY;
							break;
					}
					break;

				case HitList.ListType.onlineBibZENDATRAScanList:
					sColumnOrderEntry = m_sCOL_OR_BWHPB_KEY;
					break;

				case HitList.ListType.localBibZENDATRA:
					sColumnOrderEntry = m_sCOL_OR_LOHPB_KEY;
					break;

				case HitList.ListType.onlineBibZENDATRASaveList:
					sColumnOrderEntry = m_sCOL_OR_HPBSV_KEY;
					break;

				case HitList.ListType.onlineBibOlucGLIMIRBrief:
					// The GLIMIR brief kind has its own parallel set of six truncated entries. Any
					// other truncated kind, including not truncated, falls back to
					// m_sCOL_OR_GLBRF_KEY.
					switch( eTruncListType )
					{
						case TruncListType.eTLMainEntry:
							sColumnOrderEntry = m_sCOL_OR_TRGLM_KEY;
							break;

						case TruncListType.eTLGovDoc:
							sColumnOrderEntry = m_sCOL_OR_TRGLG_KEY;
							break;

						case TruncListType.eTLPubNum:
							sColumnOrderEntry = m_sCOL_OR_TRGLP_KEY;
							break;

						case TruncListType.eTLTitle:
							sColumnOrderEntry = m_sCOL_OR_TRGLT_KEY;
							break;

						case TruncListType.eTLAuthor:
							sColumnOrderEntry = m_sCOL_OR_TRGLA_KEY;
							break;

						case TruncListType.eSCIPIO:
							sColumnOrderEntry = m_sCOL_OR_TRGLS_KEY;
							break;

						default:
							sColumnOrderEntry = m_sCOL_OR_GLBRF_KEY;
							break;
					}
					break;

				// A list kind with no case here leaves sColumnOrderEntry null, and the profile
				// lookup below still runs with that null name.
				default:
					break;
			}

			// The section name is a resource string resolved with the application culture.
			// GetListFormSize reads from the same section, so the order and the bounds for a kind
			// sit side by side.
			string sListDataKey = AppDesktop.m_SystemResourceMgr.GetString( m_sLIST_SETTINGS_KEY, AppDesktop.m_ci );

			// The value is read only when the element exists, so a missing entry gives back null
			// rather than a value from GetSetting.
			if( AppDesktop.m_ProfileSettings.DoesElementExist( sListDataKey, sColumnOrderEntry ) )
			{
				sColumnOrder = AppDesktop.m_ProfileSettings.GetSetting( sListDataKey, sColumnOrderEntry );
			}

			return sColumnOrder;
		}
		#endregion
    
		#region Size Form
		/// <summary>
		/// Starts from a 550 by 300 size at 5,5 and lets GetListFormSize overwrite these through
		/// ref when the profile holds saved bounds. The form's TruncListType integer is cast back
		/// to the enum so the truncated sub-cases can be chosen.
		/// </summary>
		private void SizeNewList( HitList.ListType		eType, 
								  ListBase				catList,
								  bool					bMaximized )
		{
			Form			activeChild	= m_ParentWnd.ActiveMdiChild;
			Size			szList		= new Size( 550, 300 );
			Point			ptLoc		= new Point( 5,  5 );

			GetListFormSize( eType, (TruncListType)catList.TruncListType, ref szList, ref ptLoc );

			catList.Size	= szList;
			// Under WinForms an MDI child with the default start position is placed by the system,
			// so Manual is needed for the saved Location to be used.
			catList.StartPosition = FormStartPosition.Manual;
			catList.Location	= ptLoc;

			// Maximizing comes after Size and Location are set, so those bounds are what the form
			// keeps underneath the maximized state.
			if( bMaximized )
			{
				catList.WindowState = FormWindowState.Maximized;
			}
		}
		#endregion

		#region Get Form Size
		/// <summary>
		/// Uses the same kind-to-entry mapping as GetListColumnOrderString, but with size keys.
		/// Several kinds that do have a column-order entry pick no size entry here: localBib,
		/// localBibConstantData, localAuthConstantData and onlineNews. The ref arguments keep the
		/// caller's defaults unless a stored entry is read and parsed.
		/// </summary>
		private void GetListFormSize( HitList.ListType eType, TruncListType eTruncListType, ref Size size, ref Point ptLoc )
		{
			string sSizeEntry = null;

			switch( (HitList.ListType) eType )
			{
				case HitList.ListType.localBib:
					// End case
					break;

				case HitList.ListType.localAuth:
					sSizeEntry = m_sFRM_SZ_LFATH_KEY;
					break;

				case HitList.ListType.onlineBibConstantData:
					sSizeEntry = m_sFRM_SZ_CONST_KEY;
					break;

				case HitList.ListType.onlineAuthConstantData:
					sSizeEntry = m_sFRM_SZ_AUTCD_KEY;
					break;

				case HitList.ListType.localBibConstantData:
					break;

				case HitList.ListType.localAuthConstantData:
					break;

					break;

				case HitList.ListType.onlineBibOlucGroup:
					sSizeEntry = m_sFRM_SZ_GROUP_KEY;
					break;
	
				case HitList.ListType.onlineBibOlucBrief:
				case HitList.ListType.onlineLinkedBibs:
					switch( eTruncListType )
					{
						case TruncListType.eTLMainEntry:
							sSizeEntry = m_sFRM_SZ_TRMAI_KEY;
							break;

						case TruncListType.eTLGovDoc:
							sSizeEntry = m_sFRM_SZ_TRGOV_KEY;
							break;

						case TruncListType.eTLPubNum:
							sSizeEntry = m_sFRM_SZ_TRPUB_KEY;
							break;

						case TruncListType.eTLTitle:
							sSizeEntry = m_sFRM_SZ_TRTTL_KEY;
							break;

						case TruncListType.eTLAuthor:
							sSizeEntry = m_sFRM_SZ_TRAUT_KEY;
							break;

						case TruncListType.eSCIPIO:
							sSizeEntry = m_sFRM_SZ_TRSCI_KEY;
							break;

						default:
							sSizeEntry = m_sFRM_SZ_BRIEF_KEY;
							break;
					}
					break;

				case HitList.ListType.onlineBibOlucScanTitle:
					sSizeEntry = m_sFRM_SZ_BROWS_KEY;
					break;

				case HitList.ListType.onlineBibCatSave:
					sSizeEntry = m_sFRM_SZ_SAVEF_KEY;
					break;

					break;

					break;

					break;

					break;

				case HitList.ListType.onlineAuthQuickView:
					sSizeEntry = m_sFRM_SZ_QUCKV_KEY;
					break;

				case HitList.ListType.onlineAuthBrief:
					sSizeEntry = m_sFRM_SZ_AUTHB_KEY;
					break;

				case HitList.ListType.onlineAuthRootScan:
					sSizeEntry = m_sFRM_SZ_ABRWS_KEY;
					break;

				case HitList.ListType.onlineAuthExpandedScan:
					sSizeEntry = m_sFRM_SZ_AXBRW_KEY;
					break;

				case HitList.ListType.onlineNews:
					break;

					break;

					break;

					break;

					break;

				case HitList.ListType.onlineAuthSave:
					sSizeEntry = m_sFRM_SZ_ASAVE_KEY;
					break;

					break;

				case HitList.ListType.onlineBibReview:
					sSizeEntry = m_sFRM_SZ_BREVW_KEY;
					break;

				case HitList.ListType.onlineAuthReview:
					sSizeEntry = m_sFRM_SZ_AREVW_KEY;
					break;

				case HitList.ListType.onlineFENNEBEXBrief:
					sSizeEntry = m_sFRM_SZ_FENNEBEX_KEY;
					break;

				case HitList.ListType.onlineBibMCSTrunc:
					sSizeEntry = m_sFRM_SZ_TRMCS_KEY;
					break;

				case HitList.ListType.localBibMCS:
					sSizeEntry = m_sFRM_SZ_LFMCS_KEY;
					break;

				case HitList.ListType.onlineAuthHistoryBrief:
					sSizeEntry = m_sFRM_SZ_AHBRF_KEY;
					break;

				case HitList.ListType.onlineAuthHistoryRootScan:
					sSizeEntry = m_sFRM_SZ_AHRBR_KEY;
					break;

				case HitList.ListType.onlineBibZENDATRAGroupList:
					break;

					sSizeEntry = m_sFRM_SZ_GRHPB_KEY;
					break;

				case HitList.ListType.onlineBibZENDATRABriefList:
					// As in the column-order switch, a truncated kind other than not truncated,
					// main entry, title or author leaves sSizeEntry null here.
					switch( eTruncListType )
					{
						case TruncListType.eTLNotTrunc:
							sSizeEntry = m_sFRM_SZ_BRHPB_KEY;
							break;

						case TruncListType.eTLMainEntry:
							sSizeEntry = m_sFRM_SZ_TMHPB_KEY;
							break;

						case TruncListType.eTLTitle:
							sSizeEntry = m_sFRM_SZ_TTHPB_KEY;
							break;

						case TruncListType.eTLAuthor:
							sSizeEntry = m_sFRM_SZ_TAHPB_KEY;
							break;
					}
					break;

				case HitList.ListType.onlineBibZENDATRAScanList:
					sSizeEntry = m_sFRM_SZ_BWHPB_KEY;
					break;

				case HitList.ListType.localBibZENDATRA:
					sSizeEntry = m_sFRM_SZ_LOHPB_KEY;
					break;

				case HitList.ListType.onlineBibZENDATRASaveList:
					sSizeEntry = m_sFRM_SZ_HPBSV_KEY;
					break;

				case HitList.ListType.onlineBibOlucGLIMIRBrief:
					// This mirrors the GLIMIR column-order cases. The default goes to
					// m_sFRM_SZ_GLBRF_KEY.
					switch( eTruncListType )
					{
						case TruncListType.eTLMainEntry:
							sSizeEntry = m_sFRM_SZ_TRGLM_KEY;
							break;

						case TruncListType.eTLGovDoc:
							sSizeEntry = m_sFRM_SZ_TRGLG_KEY;
							break;

						case TruncListType.eTLPubNum:
							sSizeEntry = m_sFRM_SZ_TRGLP_KEY;
							break;

						case TruncListType.eTLTitle:
							sSizeEntry = m_sFRM_SZ_TRGLT_KEY;
							break;

						case TruncListType.eTLAuthor:
							sSizeEntry = m_sFRM_SZ_TRGLA_KEY;
							break;

						case TruncListType.eSCIPIO:
							sSizeEntry = m_sFRM_SZ_TRGLS_KEY;
							break;

						default:
							sSizeEntry = m_sFRM_SZ_GLBRF_KEY;
							break;
					}
					break;

				default:
					break;
			}

			string sListDataKey = AppDesktop.m_SystemResourceMgr.GetString( m_sLIST_SETTINGS_KEY, AppDesktop.m_ci );

			// The stored value is "width,height,x,y". For example, "600,400,10,20" gives
			// Size(600,400) at Point(10,20). Any exception inside the try keeps the defaults.
			if( AppDesktop.m_ProfileSettings.DoesElementExist( sListDataKey, sSizeEntry ) )
			{
				try
				{
					string sSize = AppDesktop.m_ProfileSettings.GetSetting( sListDataKey, sSizeEntry );

					//Split size and location info
					string[] aSizeLoc = sSize.Split(new Char[] {','});

					// Size is assigned before the location parts are read. So an entry with only
					// two or three parts updates the size but leaves ptLoc at the caller's
					// default, because the index error comes after that assignment.
					size	= new Size(  ParseNumber( aSizeLoc[0] ), ParseNumber( aSizeLoc[1] ));
					ptLoc	= new Point( ParseNumber( aSizeLoc[2] ), ParseNumber( aSizeLoc[3] ));
				}
				catch
				{
					// Use default size.
				}
			}
		}
		#endregion

		#region Add Review File Rows
		/// <summary>
		/// Requires at least one row in hitList.Data, because the first row is read outside any
		/// try. Column 0 of that first row becomes StartSearchIndex. Each row needs at least six
		/// cells, 0 to 5, and becomes the five tab-separated fields: count, date, days, source and
		/// status.
		/// </summary>
		private void AddBibReviewFileRows(ListBase list, HitList hitList)
		{
			string		sRecordStatus	= null;
			string		sBibTitle		= null;
			string		sAuthSrc		= null;
			string		sBibDa			= null;
			string		sBibDt			= null;
			StringCollection	aReviewRow	= (StringCollection)hitList.Data[0];
			string		sRow			= "";

			//Set the start search index for the list.
			aReviewRow = (StringCollection) hitList.Data[0];
			list.StartSearchIndex = ParseNumber(aReviewRow[0]);
			// Each row has its own try, so a short or unparsable row is dropped silently and the
			// loop goes on. The list can therefore end up with fewer rows than Data holds.
			for ( int i = 0; i < hitList.Data.Count; i++)
			{
				try
				{
					//Get the review row for this index and parse the values.
					aReviewRow = (StringCollection) hitList.Data[i];

					// Column 1 is read through ParseNumber and formatted again, so it shows as a
					// plain integer.
					sBibDa = string.Format("{0}", ParseNumber((string)aReviewRow[1]));

					sBibDt = aReviewRow[2];
					// FixupDays clamps negatives to zero. A cell that ParseNumber reads as -1
					// shows as "0", and a null cell shows as empty.
					sBibTitle = FixupDays((string)aReviewRow[3]);
					sAuthSrc = (string)aReviewRow[4];
					sRecordStatus = (string)aReviewRow[5];

					sRow = sBibDa + "\t" + sBibDt + "\t" + sBibTitle + "\t" + sAuthSrc +
								"\t" + sRecordStatus;
					list.AddRow(sRow);
				}
				catch
				{
				}
			}
		}
		#endregion
    
		#region Add Auth Review File Rows
		/// <summary>
		/// Uses the same six-cell layout and output order as AddBibReviewFileRows, and has the same
		/// need for a non-empty Data. Here too, column 0 of the first row becomes StartSearchIndex.
		/// </summary>
		private void AddAuthReviewFileRows(ListBase list, HitList hitList)
		{
			string		sRecordStatus	= null;
			string		sBibTitle		= null;
			string		sAuthSrc		= null;
			string		sAuthDa			= null;
			string		sAuthDt			= null;
			StringCollection	aReviewRow	= (StringCollection)hitList.Data[0];
			string		sRow			= "";

			//Set the start search index for the list.
			aReviewRow = (StringCollection) hitList.Data[0];
			list.StartSearchIndex = ParseNumber(aReviewRow[0]);
			for ( int i = 0; i < hitList.Data.Count; i++)
			{
				try
				{
					//Get the review row for this index and parse the values.
					aReviewRow = (StringCollection) hitList.Data[i];

					string.Format("{0}", ParseNumber((string)aReviewRow[0]));
					sAuthDa = string.Format("{0}", ParseNumber((string)aReviewRow[1]));
					sAuthDt = aReviewRow[2];
					sBibTitle = FixupDays((string)aReviewRow[3]);
					sAuthSrc = (string)aReviewRow[4];					
					sRecordStatus = (string)aReviewRow[5];

					sRow = sAuthDa + "\t" + sAuthDt + "\t" + sBibTitle + "\t" + sAuthSrc + "\t" + sRecordStatus;
					list.AddRow(sRow);
				}
				catch
				{
				}
			}
		}
		#endregion

		#region Add Save File Rows
		/// <summary>
		/// Each row needs eighteen cells, 0 to 17; cell 4 is not used. The output is sixteen
		/// tab-separated fields in a different order from the input: count (3), title (2), date
		/// (1), source (5), days (6), workflow (7), reviewer (8), the six status flags (9 to 14),
		/// edit status (15), barcode (16) and search type (17). A row with fewer cells throws
		/// inside the try and is skipped.
		/// </summary>
		private void AddSaveFileRows(ListBase list, HitList hitList)
		{
			string		sRecordStatus	= null;
			string		sRecordStatus2	= null;
			string		sRecordStatus3	= null;
			string		sRecordStatus4	= null;
			string		sRecordStatus5	= null;
			string		sRecordStatus6	= null;
			string		sBibTitle		= null;
			string		sAuthSrc		= null;
			string		sBibDa			= null;
			string		sBibDt			= null;
			string		sWorkFlow		= null;
			string		sEditStatus		= null;
			string		sReviewer		= null;
			string		sSearchType		= null;
			string		sIdNum			= null;
			string		sItemBarcode	= null;

			StringCollection	aReviewRow	= (StringCollection)hitList.Data[0];
			string		sRow			= "";

			//Set the start search index for the list.
			aReviewRow = (StringCollection) hitList.Data[0];
			list.StartSearchIndex = ParseNumber(aReviewRow[0]);
			for ( int i = 0; i < hitList.Data.Count; i++)
			{
				try
				{
					//Get the review row for this index and parse the values.
					aReviewRow = (StringCollection) hitList.Data[i];

					sBibDt = (string)aReviewRow[1];
					sBibTitle = (string)aReviewRow[2];
					sBibDa = string.Format("{0}", ParseNumber((string)aReviewRow[3]));

					sAuthSrc = (string)aReviewRow[5];
					sIdNum = FixupDays((string)aReviewRow[6]);

					sWorkFlow = FixupWorkFlow((string)aReviewRow[7]);

					sReviewer = (string)aReviewRow[8];
					// Each status cell is cut to its last character by FixupStatus, so each of
					// these six columns is exactly one character wide. For example, "12Y" shows as
					// "Y".
					sRecordStatus = FixupStatus((string)aReviewRow[9]);
					sRecordStatus2 = FixupStatus((string)aReviewRow[10]);
					sRecordStatus3 = FixupStatus((string)aReviewRow[11]);
					sRecordStatus4 = FixupStatus((string)aReviewRow[12]);
					sRecordStatus5 = FixupStatus((string)aReviewRow[13]);
					sRecordStatus6 = FixupStatus((string)aReviewRow[14]);
					sEditStatus = (string)aReviewRow[15];
					sItemBarcode = (string)aReviewRow[16];
					sSearchType = (string)aReviewRow[17];

					sRow = sBibDa + "\t"
							+ sBibTitle + "\t" 
							+ sBibDt + "\t" 
							+ sAuthSrc + "\t" 
							+ sIdNum + "\t"
							+ sWorkFlow + "\t" 
							+ sReviewer + "\t" 
							+ sRecordStatus + "\t" 
							+ sRecordStatus2 + "\t" 
							+ sRecordStatus3 + "\t" 
							+ sRecordStatus4 + "\t" 
							+ sRecordStatus5 + "\t" 
							+ sRecordStatus6 + "\t"
							+ sEditStatus + "\t"
							+ sItemBarcode + "\t"
							+ sSearchType;
					list.AddRow(sRow);
				}
				catch
				{
				}
			}
		}
		#endregion
    
		#region Add Auth Save File Rows
		/// <summary>
		/// Each row needs seven cells, 0 to 6. The output is six tab-separated fields: id number
		/// (2, as a parsed integer), title (1), days (3, clamped at zero), workflow label (4),
		/// reviewer (5) and search type (6).
		/// </summary>
		private void AddAuthSaveFileRows(ListBase list, HitList hitList)
		{
			string		sBibTitle		= null;
			string		sAuthDa			= null;
			string		sWorkFlow		= null;
			string		sReviewer		= null;
			string		sIdNum			= null;
			string		sSearchType		= null;

			StringCollection	aReviewRow	= (StringCollection)hitList.Data[0];

			string		sRow			= "";


			//Set the start search index for the list.
			aReviewRow = (StringCollection) hitList.Data[0];
			list.StartSearchIndex = ParseNumber(aReviewRow[0]);
			for ( int i = 0; i < hitList.Data.Count; i++)
			{
				try
				{
					//Get the review row for this index and parse the values.
					aReviewRow = (StringCollection) hitList.Data[i];

					string.Format("{0}", ParseNumber((string)aReviewRow[0]));

					sBibTitle = aReviewRow[1];
					sIdNum = string.Format("{0}", ParseNumber((string)aReviewRow[2]));

					sAuthDa = FixupDays((string)aReviewRow[3]);
					sWorkFlow = FixupWorkFlow((string)aReviewRow[4]);
					sReviewer = (string)aReviewRow[5];
					sSearchType = (string)aReviewRow[6];

					sRow = sIdNum + "\t"
							+ sBibTitle + "\t" 
							+ sAuthDa + "\t" 
							+ sWorkFlow + "\t" 
							+ sReviewer + "\t" 
							+ sSearchType;

					list.AddRow(sRow);
				}
				catch
				{
				}
			}
		}
		#endregion
    
		#region Fixup Status
		/// <summary>
		/// Null, empty and trailing-underscore values all become a single space, so the result is
		/// always one character. For example, "AB_" gives " " and "XY" gives "Y".
		/// </summary>
		private string FixupStatus(string sStatus)
		{
			string		sRet = " ";

			if (sStatus != null && sStatus != "")
			{
				sRet = sStatus.Substring(sStatus.Length - 1, 1);
				if (sRet == "_")
				{
					sRet = " ";
				}
			}
			return sRet;
		}
		#endregion

		#region Fixup Workflow
		/// <summary>
		/// Matching is by lower-cased substring, and the first hit wins, so the order of the checks
		/// matters. "completed" and "darecordcomplete" both contain "complete", so they have to be
		/// tested before it. Any value that contains "new" maps to the New label. A null or
		/// unmatched value gives a single space. For example, "DARecordComplete" lowers to
		/// "darecordcomplete" and gets the DA-record-complete message.
		/// </summary>
		private string FixupWorkFlow(string sWorkFlow)
		{
			string		sRet = " ";

			if (sWorkFlow != null)
			{
				sWorkFlow = sWorkFlow.ToLower();
				if (sWorkFlow.IndexOf("process") != -1)
				{
					sRet = GetMsg("statusWorkflowInProcess");
				
				}
				else if (sWorkFlow.IndexOf("review") != -1)
				{
					sRet = GetMsg("statusWorkflowInReview");
				}
				else if (sWorkFlow.IndexOf("new") != -1)
				{
					sRet = GetMsg("statusWorkflowNew");
				}
				else if (sWorkFlow.IndexOf("darecordcomplete") != -1)
				{
					sRet = GetMsg("statusWorkflowDARecordComplete");
				}
				else if (sWorkFlow.IndexOf("completed") != -1)
				{
					sRet = GetMsg("statusWorkflowCompleted");
				}
				else if (sWorkFlow.IndexOf("complete") != -1)
				{
					sRet = GetMsg("statusWorkflowComplete");
				}
				else if (sWorkFlow.IndexOf("needsdarecord") != -1)
				{
					sRet = GetMsg("statusWorkflowNeedsDARecord");
				}
				else if (sWorkFlow.IndexOf("imported") != -1)
				{
					sRet = GetMsg("statusWorkflowImported");
				}
				else if (sWorkFlow.IndexOf("responded") != -1)
				{
					sRet = GetMsg("statusWorkflowResponded");
				}
			}
			return sRet;
		}
		#endregion
    
		#region Fixup Days - -1
		/// <summary>
		/// A null field gives "". A value that ParseNumber reads below zero gives "0". If
		/// ParseNumber throws, the catch keeps the result at "".
		/// </summary>
		private string FixupDays(string sField)
		{
			int iDays = 0;
			string sRet = "";

			if (sField != null)
			{
				try
				{
					iDays = ParseNumber(sField);
					if (iDays < 0)
					{
						iDays = 0;
					}

					sRet = string.Format("{0}", iDays);
				}
				catch
				{	
				}
			}
			return sRet;
		}
		#endregion

		#region Create List
		/// <summary>
		/// Builds the form but does not size or show it. The list font size is truncated to whole
		/// points, so 8.25 becomes 8. sCaption is a message-resource key, not literal text.
		/// </summary>
		internal ListLib.ListBase CreateGenericList( HitList			hitList,
													 string				sType,
													 string				sCaption )
		{
			ListLib.ListBase	catList	= new ListBase( (int)m_ListFont.SizeInPoints,
														m_ListFont.Name,
														AppDesktop.m_ci );

			catList.SortSecondary	= m_ParentWnd.m_Options.PrimarySortLatin;
			catList.SelectionHandler= m_ListSelectionClickedHandler;
			catList.ListType		= (int)hitList.Type;
			catList.ClosingHandler	= m_ListClosingHandler;
			// OnlineList is taken from the hit list here. CloseAllOnlineLists later relies on this
			// flag to pick which windows to close.
			catList.OnlineList		= hitList.IsOnlineList();
			catList.TotalDataSetCount=(int)hitList.DataSetSize;
			catList.SetKeyForwarding( m_ParentWnd.m_Keymaps, m_ForwardKeyEvent );
			catList.SearchID		= hitList.Id;
			catList.MdiParent		= m_ParentWnd;
			catList.ListHelpID		= sType;
			catList.Text			= GetMsg( sCaption );

			//The following attributes
			//should ALWAYS be set after Text.
			if( hitList.OriginalQuery != null && hitList.OriginalQuery !="" )
			{
				catList.Text			= catList.Text + ": " + hitList.OriginalQuery;
			}

			catList.MaxLineHeight = 1;
			
			return catList;
		}


		/// <summary>
		/// Looks up message text by key in the message resources, using the application culture.
		/// </summary>
		private string GetMsg( string sText )
		{
			return AppDesktop.m_MessageResourceMgr.GetString(
				sText, AppDesktop.m_ci );
		}
		#endregion

		#region Close All Online Lists

		/// <summary>
		/// Closes every online list except OnlineZENDATRAShortForm lists, which stay open.
		/// </summary>
		public void CloseAllOnlineLists()
		{
			// MdiChildren returns a new array, so closing forms during the loop does not change
			// the array being walked. This method closes by the OnlineList flag rather than by a
			// single ListType.
			if( m_ParentWnd != null )
			{
				// Close any old lists so we don't eat up all of the user's 'Windows' resources.
				Form[] aChildren = m_ParentWnd.MdiChildren;
				
				if( null != aChildren )
				{
					for( int i = 0; i < aChildren.Length; ++i )
					{
						Type	oType		= aChildren[ i ].GetType();
						string	sTypeName	= oType.Name;

						// The type-name check comes before the cast to ListBase, so MDI children
						// that are not list forms are left alone.
						if( IsKnownListType( sTypeName ) )
						{
							ListLib.ListBase list = (ListLib.ListBase)aChildren[ i ];

							// Lists of type onlineLinkedBibs stay open even though they are
							// online.
							if( list.OnlineList && list.ListType != (int)HitList.ListType.onlineLinkedBibs)
							{
								list.Close();
							}
						}
					}
				}
			}
		}
		#endregion

		#region Close OLUC Lists
		// When a new item is opened (bib or auth), close any 'online using local
		// copy' or copy cat lists.

		private void CloseAllOlucLists()
		{
			if( m_ParentWnd != null )
			{
				// Close any old lists so we don't eat up all of the user's 'Windows' resources.
				Form[] aChildren = m_ParentWnd.MdiChildren;
				
				if( null != aChildren )
				{
					for( int i = 0; i < aChildren.Length; ++i )
					{
						Type	oType		= aChildren[ i ].GetType();
						string	sTypeName	= oType.Name;

						if( IsKnownListType( sTypeName ) )
						{
							ListLib.ListBase list = (ListLib.ListBase)aChildren[ i ];
							// Four kinds are closed here: scan-title, group, brief and GLIMIR
							// brief. A list has only one ListType, so at most one of the three
							// checks fires for each child.
							if( list.ListType == (int)HitList.ListType.onlineBibOlucScanTitle )
							{
								list.Close();
							}

							if( list.ListType == (int)HitList.ListType.onlineBibOlucGroup )
							{
								list.Close();
							}
							
							if( list.ListType == (int)HitList.ListType.onlineBibOlucBrief
								|| list.ListType == (int)HitList.ListType.onlineBibOlucGLIMIRBrief)
							{
								list.Close();
							}
						}
					}
				}
			}
		}

		#endregion

		#region Close All Online ZENDATRA and SF Lists
		// When a new item is opened (bib or auth), close all saved ZENDATRA lists.

		private void CloseAllOnlineHPBSFLists()
		{
			if( m_ParentWnd != null )
			{
				// Close any old lists so we don't eat up all of the user's 'Windows' resources.
				Form[] aChildren = m_ParentWnd.MdiChildren;
				
				if( null != aChildren )
				{
					for( int i = 0; i < aChildren.Length; ++i )
					{
						Type	oType		= aChildren[ i ].GetType();
						string	sTypeName	= oType.Name;

						if( IsKnownListType( sTypeName ) )
						{
							ListLib.ListBase list = (ListLib.ListBase)aChildren[ i ];
							// Only the ZENDATRA save-list kind is closed. Other ZENDATRA list
							// kinds are left open.
							if( list.ListType == (int)HitList.ListType.onlineBibZENDATRASaveList)
							{
								list.Close();
							}
						}
					}
				}
			}
		}

		#endregion

		#region Close All SF Lists
		// When a new item is opened (bib or auth), close all 'online save file' lists.

		private void CloseAllSFLists()
		{
			if( m_ParentWnd != null )
			{
				// Close any old lists so we don't eat up all of the user's 'Windows' resources.
				Form[] aChildren = m_ParentWnd.MdiChildren;
				
				if( null != aChildren )
				{
					for( int i = 0; i < aChildren.Length; ++i )
					{
						Type	oType		= aChildren[ i ].GetType();
						string	sTypeName	= oType.Name;

						if( IsKnownListType( sTypeName ) )
						{
							ListLib.ListBase list = (ListLib.ListBase)aChildren[ i ];
							// Only bib save-file lists are closed. Auth save and review lists are
							// handled by CloseAllAuthSaveLists.
							if( list.ListType == (int)HitList.ListType.onlineBibCatSave)
							{
								list.Close();
							}
						}
					}
				}
			}
		}
		#endregion

		#region CloseAllCDLists()
		// When a new item is opened (bib or auth), close any
		// 'online copy cat search table' lists.

		private void CloseAllCDLists()
		{
			if( m_ParentWnd != null )
			{
				// Close any old lists so we don't eat up all of the user's 'Windows' resources.
				Form[] aChildren = m_ParentWnd.MdiChildren;
				
				if( null != aChildren )
				{
					for( int i = 0; i < aChildren.Length; ++i )
					{
						Type	oType		= aChildren[ i ].GetType();
						string	sTypeName	= oType.Name;

						if( IsKnownListType( sTypeName ) )
						{
							ListLib.ListBase list = (ListLib.ListBase)aChildren[ i ];
							// Only bib constant-data lists are closed. The auth constant-data kind
							// is handled by CloseAllAuthCDLists.
							if( list.ListType == (int)HitList.ListType.onlineBibConstantData )
							{
								list.Close();
							}
						}
					}
				}
			}
		}
		#endregion

		#region Close All FENNEBEX Lists
		// When a new item is opened, close any 'FenneBex list' lists.

		private void CloseAllFenneBexLists()
		{
			if( m_ParentWnd != null )
			{
				// Close any old lists so we don't eat up all of the user's 'Windows' resources.
				Form[] aChildren = m_ParentWnd.MdiChildren;
				
				if( null != aChildren )
				{
					for( int i = 0; i < aChildren.Length; ++i )
					{
						Type	oType		= aChildren[ i ].GetType();
						string	sTypeName	= oType.Name;

						if( IsKnownListType( sTypeName ) )
						{
							ListLib.ListBase list = (ListLib.ListBase)aChildren[ i ];
							if( list.ListType == (int)HitList.ListType.onlineFENNEBEXBrief )
							{
								list.Close();
							}
						}
					}
				}
			}
		}
		#endregion

		#region CloseAllAuthHistoryLists()
		// When a new item is opened (auth), close any 'online auth history' lists.

		private void CloseAllAuthHistoryLists()
		{
			if( m_ParentWnd != null )
			{
				// Close any old lists so we don't eat up all of the user's 'Windows' resources.
				Form[] aChildren = m_ParentWnd.MdiChildren;
				
				if( null != aChildren )
				{
					for( int i = 0; i < aChildren.Length; ++i )
					{
						Type	oType		= aChildren[ i ].GetType();
						string	sTypeName	= oType.Name;

						if( IsKnownListType( sTypeName ) )
						{
							ListLib.ListBase list = (ListLib.ListBase)aChildren[ i ];
							// Both auth-history kinds, brief and root scan, are closed together.
							if( list.ListType == (int)HitList.ListType.onlineAuthHistoryBrief ||
								list.ListType == (int)HitList.ListType.onlineAuthHistoryRootScan )
							{
								list.Close();
							}
						}
					}
				}
			}
		}
		#endregion
    
		#region CloseAllOnlineMCSCatLists()
		// When a new item is opened (auth), close any 'MCS title list' lists.

		public void CloseAllOnlineMCSCatLists()
		{
			if( m_ParentWnd != null )
			{
				// Close any old lists so we don't eat up all of the user's 'Windows' resources.
				Form[] aChildren = m_ParentWnd.MdiChildren;
				
				if( null != aChildren )
				{
					for( int i = 0; i < aChildren.Length; ++i )
					{
						Type	oType		= aChildren[ i ].GetType();
						string	sTypeName	= oType.Name;

						if( IsKnownListType( sTypeName ) )
						{
							ListLib.ListBase list = (ListLib.ListBase)aChildren[ i ];
							if( list.ListType == (int)HitList.ListType.onlineBibMCSTrunc )
							{
								list.Close();
							}
						}
					}
				}
			}
		}
		#endregion
    
		#region CloseAllLocalBibMCSLists()
		// When a new item is opened (auth), close any 'local bib MCS title list' 
		// lists.

		public void CloseAllLocalBibMCSLists()
		{
			if( m_ParentWnd != null )
			{
				// Close any old lists so we don't eat up all of the user's 'Windows' resources.
				Form[] aChildren = m_ParentWnd.MdiChildren;
				
				if( null != aChildren )
				{
					for( int i = 0; i < aChildren.Length; ++i )
					{
						Type	oType		= aChildren[ i ].GetType();
						string	sTypeName	= oType.Name;

						if( IsKnownListType( sTypeName ) )
						{
							ListLib.ListBase list = (ListLib.ListBase)aChildren[ i ];
							if( list.ListType == (int)HitList.ListType.localBibMCS)
							{
								list.Close();
							}
						}
					}
				}
			}
		}
		#endregion

		#region Close All Auth Lists
		// When a new item is opened (auth), close all online lists.

		private void CloseAllAuthLists()
		{
			if( m_ParentWnd != null )
			{
				// Close any old lists so we don't eat up all of the user's 'Windows' resources.
				Form[] aChildren = m_ParentWnd.MdiChildren;
				
				if( null != aChildren )
				{
					for( int i = 0; i < aChildren.Length; ++i )
					{
						Type	oType		= aChildren[ i ].GetType();
						string	sTypeName	= oType.Name;

						if( IsKnownListType( sTypeName ) )
						{
							ListLib.ListBase list = (ListLib.ListBase)aChildren[ i ];
							// Root-scan and brief auth lists are closed. Quick-view and
							// expanded-scan auth lists are left open.
							if( list.ListType == (int)HitList.ListType.onlineAuthRootScan)
							{
								list.Close();
							}
							if( list.ListType == (int)HitList.ListType.onlineAuthBrief)
							{
								list.Close();
							}
						}
					}
				}
			}
		}
		#endregion

		#region Close All Auth Save File Lists
		// When a new item is opened (auth), close all online save file.

		private void CloseAllAuthSaveLists()
		{
			if( m_ParentWnd != null )
			{
				// Close any old lists so we don't eat up all of the user's 'Windows' resources.
				Form[] aChildren = m_ParentWnd.MdiChildren;
				
				if( null != aChildren )
				{
					for( int i = 0; i < aChildren.Length; ++i )
					{
						Type	oType		= aChildren[ i ].GetType();
						string	sTypeName	= oType.Name;

						if( IsKnownListType( sTypeName ) )
						{
							ListLib.ListBase list = (ListLib.ListBase)aChildren[ i ];
							// Auth save lists and auth review lists are closed together.
							if( list.ListType == (int)HitList.ListType.onlineAuthSave)
							{
								list.Close();
							}
							if( list.ListType == (int)HitList.ListType.onlineAuthReview)
							{
								list.Close();
							}
						}
					}
				}
			}
		}
		#endregion

		#region Close All Auth CD Lists
		// When a new item is opened (auth), close all auth CD lists.

		private void CloseAllAuthCDLists()
		{
			if( m_ParentWnd != null )
			{
				// Close any old lists so we don't eat up all of the user's 'Windows' resources.
				Form[] aChildren = m_ParentWnd.MdiChildren;
				
				if( null != aChildren )
				{
					string	sTypeName	= "";

					for( int i = 0; i < aChildren.Length; ++i )
					{
						sTypeName = aChildren[ i ].GetType().Name;

						if( IsKnownListType( sTypeName ) )
						{
							ListLib.ListBase list = (ListLib.ListBase)aChildren[ i ];
							if( list.ListType == (int)HitList.ListType.onlineAuthConstantData )
							{
								list.Close();
							}
						}
					}
				}
			}
		}
		#endregion


		#region CloseOldLists()
		// Close any 'old' lists that will be obsolete when a newly-opened local list is 
		// displayed.

		private void CloseOldLists( HitList hitList, string sNewID )
		{
			// For each known list window, every CloseOld* helper is given the incoming list's type
			// and sNewID, and each one decides whether to close that window. CloseOldOlucLists is
			// the only helper that gets the whole hitList rather than just its type.
			if( m_ParentWnd != null )
			{
				HitList.ListType	eHitListType	= hitList.Type;

				// Close any old lists so we don't eat up all of the user's 'Windows' resources.
				Form[] aChildren = m_ParentWnd.MdiChildren;
				
				if( null != aChildren )
				{
					string	sTypeName	= "";

					for( int i = 0; i < aChildren.Length; ++i )
					{
						sTypeName = aChildren[ i ].GetType().Name;

						if( IsKnownListType( sTypeName ) )
						{
							ListLib.ListBase list = (ListLib.ListBase)aChildren[ i ];

							// Both pause flags are raised before any helper can close the list and
							// lowered right after. They are therefore set only while one child's
							// helpers are running.
							m_bPauseMacroRecording = true;
							m_ParentWnd.m_RecordManager.MacroRecordingPaused = true;

							CloseOldLocalBibLists( eHitListType, list, sNewID );
							CloseOldLocalAuthLists( eHitListType, list, sNewID );
							CloseOldLocalBibCDLists( eHitListType, list, sNewID );
							CloseOldLocalAuthCDLists( eHitListType, list, sNewID );
							CloseOldOlucLists( hitList, list, sNewID );
							CloseOldSaveFileLists( eHitListType, list, sNewID );
							CloseOldConstantDataLists( eHitListType, list, sNewID );
							CloseOldAuthLists( eHitListType, list, sNewID );
							CloseOldAuthSaveFileLists( eHitListType, list, sNewID );
							CloseOldAuthConstantDataLists( eHitListType, list, sNewID );
							CloseOldNewsLists( eHitListType, list, sNewID );
							CloseOldLinkBibLists( eHitListType, list, sNewID );
							CloseOldFENNEBEXLists( eHitListType, list, sNewID );
							CloseOldAuthHistoryLists( eHitListType, list, sNewID );
							CloseOldOnlineMCSCatLists( eHitListType, list, sNewID );
							CloseOldLocalMCSCatLists( eHitListType, list, sNewID );

							m_bPauseMacroRecording = false;
							m_ParentWnd.m_RecordManager.MacroRecordingPaused = false;

						}
					}
				}
			}
		}
		#endregion
    
		#region CloseAllLocalBibLists()
		// Close any 'local bibliographic' lists.

		public void CloseAllLocalBibLists()
		{
			if( m_ParentWnd != null )
			{
				// Close any old lists so we don't eat up all of the user's 'Windows' resources.
				Form[] aChildren = m_ParentWnd.MdiChildren;
				
				if( null != aChildren )
				{
					for( int i = 0; i < aChildren.Length; ++i )
					{
						string	sTypeName = aChildren[ i ].GetType().Name;

						if( IsKnownListType( sTypeName ) )
						{
							ListLib.ListBase list = (ListLib.ListBase)aChildren[ i ];
							// Closes every local bib list whatever list is being opened.
							// CloseOldLocalBibLists does this only when the incoming list is also
							// local bib.
							if( list.ListType == (int)HitList.ListType.localBib )
							{
								list.Close();
							}
						}
					}
				}
			}
		}
		#endregion

		#region CloseAllLocalBibZENDATRALists()
		// Close any 'last opened ZENDATRA' lists.

		public void CloseAllLocalBibZENDATRALists()
		{
			if( m_ParentWnd != null )
			{
				// Close any old lists so we don't eat up all of the user's 'Windows' resources.
				Form[] aChildren = m_ParentWnd.MdiChildren;
				
				if( null != aChildren )
				{
					for( int i = 0; i < aChildren.Length; ++i )
					{
						string	sTypeName = aChildren[ i ].GetType().Name;

						if( IsKnownListType( sTypeName ) )
						{
							ListLib.ListBase list = (ListLib.ListBase)aChildren[ i ];
							// Targets only the localBibZENDATRA kind. Plain localBib lists are
							// left to CloseAllLocalBibLists.
							if( list.ListType == (int)HitList.ListType.localBibZENDATRA )
							{
								list.Close();
							}
						}
					}
				}
			}
		}
		#endregion

    
		#region CloseAllLocalAuthLists()
		// Close any 'local authority' lists.

		public void CloseAllLocalAuthLists()
		{
			if( m_ParentWnd != null )
			{
				// Close any old lists so we don't eat up all of the user's 'Windows' resources.
				Form[] aChildren = m_ParentWnd.MdiChildren;
				
				if( null != aChildren )
				{
					for( int i = 0; i < aChildren.Length; ++i )
					{
						string	sTypeName	= aChildren[ i ].GetType().Name;

						if( IsKnownListType( sTypeName ) )
						{
							ListLib.ListBase list = (ListLib.ListBase)aChildren[ i ];
							if( list.ListType == (int)HitList.ListType.localAuth )
							{
								list.Close();
							}
						}
					}
				}
			}
		}
		#endregion
    
		#region CloseAllLocalBibCDLists()
		// Close any 'local bibliographic copy cataloging' lists.

		public void CloseAllLocalBibCDLists()
		{
			if( m_ParentWnd != null )
			{
				// Close any old lists so we don't eat up all of the user's 'Windows' resources.
				Form[] aChildren = m_ParentWnd.MdiChildren;
				
				if( null != aChildren )
				{
					for( int i = 0; i < aChildren.Length; ++i )
					{
						string	sTypeName = aChildren[ i ].GetType().Name;

						if( IsKnownListType( sTypeName ) )
						{
							ListLib.ListBase list = (ListLib.ListBase)aChildren[ i ];
							if( list.ListType == (int)HitList.ListType.localBibConstantData )
							{
								list.Close();
							}
						}
					}
				}
			}
		}
		#endregion

		#region CloseAllLocalAuthCDLists()
		// Close any 'local authority term copy cataloging' lists.

		public void CloseAllLocalAuthCDLists()
		{
			if( m_ParentWnd != null )
			{
				// Close any old lists so we don't eat up all of the user's 'Windows' resources.
				Form[] aChildren = m_ParentWnd.MdiChildren;
				
				if( null != aChildren )
				{
					for( int i = 0; i < aChildren.Length; ++i )
					{
						string	sTypeName = aChildren[ i ].GetType().Name;

						if( IsKnownListType( sTypeName ) )
						{
							ListLib.ListBase list = (ListLib.ListBase)aChildren[ i ];
							// Targets only local auth constant-data lists. Local bib constant-data
							// lists are closed by CloseAllLocalBibCDLists.
							if( list.ListType == (int)HitList.ListType.localAuthConstantData )
							{
								list.Close();
							}
						}
					}
				}
			}
		}
		#endregion

		#region CloseOldLocalBibLists()
		// Close any 'local bibliographic' lists.

		private void CloseOldLocalBibLists( HitList.ListType eNewType,
											ListBase list,
											string sNewID )
		{
			// Acts only when a new local bib list is opening. It then closes an existing window of
			// the same kind, so only one local bib list stays open.
			if( eNewType == HitList.ListType.localBib )
			{
				if( list.ListType == (int)HitList.ListType.localBib )
				{
					list.Close();
				}
			}
		}
		#endregion
    
	}
}
