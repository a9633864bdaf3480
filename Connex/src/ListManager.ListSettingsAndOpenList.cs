/*
 * Applies constant-data records to open authority or bibliographic records, pages online hit
 * lists, deletes list rows, saves per-list layout settings when a list closes, and opens a list
 * window chosen by hit-list type. OpenList stores the host session that OnPageEvent later uses for
 * BrowseNext, and it registers each handled hit list in m_HitLists before calling the
 * type-specific opener. When a list closes, ListClosingHandler passes the list's window size,
 * location and column state to SaveListSettings. SaveListSettings maps the list type, and for some
 * types the truncation type, to four profile keys, then stores or deletes those entries. Both
 * constant-data methods and OnPageEvent raise macro-recording events through the parent window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DataLib;
using UtilityLib;
using CatRecordLib;
using LabelEditorLib;

using ListLib;
using Z3950SearchLib;

namespace Connex
{
	internal partial class ListManager
	{		
		// The user has selected apply constant data results to the target
		private bool ApplyCDToAuthRec( int nCDIdx, 
                                       CatRecord cdRecord, CatRecord trgRecord,
				 					   bool bDisplayMessages, 
                                       UtilityLib.Utility.ApplyConstantDataFields eFieldsToApply   )
		{	
			// Stays false unless the record manager reports that the constant data was applied.
			// The early return below also yields false when either record is not an authority
			// record or no record manager exists, and in that case no macro event is raised.
			bool ret = false;

			// Both records must be authority records before the casts to AuthRecord and
			// AuthCDRecord below. A bibliographic record on either side is handled by
			// ApplyCDToBibRec instead.
			if( cdRecord.IsAuthRecord() && trgRecord.IsAuthRecord()
				&& ( m_ParentWnd.m_RecordManager != null) )
			{
				// The record manager's DisplayMessages flag is saved, then overridden with the
				// caller's choice so ApplyAuthCD shows or suppresses its messages for this call
				// only. It is restored once the call returns.
				bool m = m_ParentWnd.m_RecordManager.DisplayMessages;
				m_ParentWnd.m_RecordManager.DisplayMessages = bDisplayMessages;	
				// The record's current editor contents are pulled into it first, so the constant
				// data is merged with what the user has typed and not with older stored data.
				AuthRecord origRecord = (AuthRecord)trgRecord;
				//Get the data from the editors
				origRecord.GetDataFromEditorWithEmptyFields();			

				// If there is a valid active original record, apply the constant data to it.
				if(m_ParentWnd.m_RecordManager.ApplyAuthCD( origRecord, (AuthCDRecord)cdRecord, eFieldsToApply) == true)
				{
					// The editor fields are reset only after ApplyAuthCD reports success, so a
					// failed apply leaves the editor as it was.
					origRecord.ResetEditorFields(true);
					ret = true;					
				}
				// Puts back the DisplayMessages value saved before the call, so the caller's flag
				// does not leak into later record-manager operations.
				m_ParentWnd.m_RecordManager.DisplayMessages = m;
			}
			else
				return ret;

			//Fire event to record action for macro recording
			if((m_ParentWnd.m_Oml != null) && (m_ParentWnd.m_Oml.Recording == (int)UtilityLib.Utility.MacroKeyMapState.RECORDING))
			{					
				// Reaching here means both records were authority records. The event is recorded
				// whether or not the apply succeeded, and any paused macro recording is resumed
				// first.
				m_ParentWnd.m_RecordManager.MacroRecordingPaused = false;
				m_bPauseMacroRecording = false;
				// The cookie carries two numeric parameters in order: the constant-data index,
				// then the integer value of the fields-to-apply enum. Replaying the macro needs
				// both in that order.
				MacroEventLib.MacroCookie cookie = new MacroEventLib.MacroCookie("ApplyCDFromList", null);
				
				cookie.AddParameter(nCDIdx.ToString(), MacroEventLib.MacroCookie.Type.Number);
				// The enum is stored as its underlying integer, formatted as text, so it can
				// travel as a Number parameter.
				cookie.AddParameter(Convert.ToInt32(eFieldsToApply).ToString(), MacroEventLib.MacroCookie.Type.Number);

				MacroEventLib.MacroEventArgs e = new MacroEventLib.MacroEventArgs(cookie);
				// Handlers of m_MacroEvent receive this ListManager as the sender.
				m_ParentWnd.m_MacroEvent(this, e);
			}

			return ret;         
		}

		/// <summary>
		/// Bibliographic counterpart of ApplyCDToAuthRec. It uses the same flow: check both record
		/// types, temporarily override DisplayMessages, pull editor data, apply with ApplyBibCD,
		/// reset the editor on success, restore the flag, and raise a macro event. The cookie name
		/// "ApplyCDFromList" is the same one the authority version records.
		/// </summary>
		private bool ApplyCDToBibRec( int nCDIdx,
									  CatRecord cdRecord, CatRecord trgRecord,
									  bool bDisplayMessages,
									  UtilityLib.Utility.ApplyConstantDataFields eFieldsToApply )
		{
			// Returns false when the records are not both bibliographic, when no record manager
			// exists, or when ApplyBibCD reports failure.
			bool ret = false;

			if( cdRecord.IsBibRecord() && trgRecord.IsBibRecord()
				&& ( m_ParentWnd.m_RecordManager != null) )
			{
				// Saved here and restored after ApplyBibCD so the caller's message choice applies
				// only to this call.
				bool m = m_ParentWnd.m_RecordManager.DisplayMessages;
				m_ParentWnd.m_RecordManager.DisplayMessages = bDisplayMessages;
				BibRecord origRecord = (BibRecord)trgRecord;
				//Get the data from the editors
				origRecord.GetDataFromEditorWithEmptyFields();			

				// If there is a valid active original record, apply the constant data to it.
				if(m_ParentWnd.m_RecordManager.ApplyBibCD( origRecord, (BibCDRecord)cdRecord, eFieldsToApply ) == true)
				{
					// The reset runs only when the apply succeeded.
					origRecord.ResetEditorFields(true);
					ret = true;
				}
				m_ParentWnd.m_RecordManager.DisplayMessages = m;
				
			}
			else
				return ret;

			//Fire event to record action for macro recording
			if((m_ParentWnd.m_Oml != null) && (m_ParentWnd.m_Oml.Recording == (int)UtilityLib.Utility.MacroKeyMapState.RECORDING))
			{					
				// As with authority records, the event is raised for any bibliographic pair that
				// got this far, even when the apply failed.
				m_ParentWnd.m_RecordManager.MacroRecordingPaused = false;
				m_bPauseMacroRecording = false;
				MacroEventLib.MacroCookie cookie = new MacroEventLib.MacroCookie("ApplyCDFromList", null);
				
				// The parameters are the constant-data index and then the integer value of the
				// fields enum, matching the authority version.
				cookie.AddParameter(nCDIdx.ToString(), MacroEventLib.MacroCookie.Type.Number);
				cookie.AddParameter(Convert.ToInt32(eFieldsToApply).ToString(), MacroEventLib.MacroCookie.Type.Number);

				MacroEventLib.MacroEventArgs e = new MacroEventLib.MacroEventArgs(cookie);
				m_ParentWnd.m_MacroEvent(this, e);
			}

			return ret;
		}

		/// <summary>
		/// Delete an entry in a list.
		/// </summary>
		/// <param name="nIdx">Idx of entry to delete.</param>
		/// <param name="eType">Hitlist type.</param>
		/// <returns>True if entry was deleted, else false.</returns>
		public bool DeleteListEntry(int nIdx, HitList.ListType eType)
		{
			// Returns false when no open list of the given type exists.
			bool ret = false;

			ListBase listView = GetList(eType);
			if(listView != null)
			{
				// nIdx is a data index. The list converts it to the visual row position, which can
				// differ once the list has been sorted, before deleting that row.
				int nVisualidx = listView.GetVisualIndex(nIdx);
				ret = listView.DeleteRow(nVisualidx);
			}

			return ret;
		}

		// When the user has requested the next, or previous page, 
		// get another page of data.
		private void OnPageEvent( ListBase list, HitList hitList, 
                                  int nIdx, int nCount, bool bPageUp, int nListCount)
		{
			// Handles a paging request for a list. Paging types and five scan-list types may call
			// BrowseNext. Only pages that fall inside the known hit count are also recorded as
			// macro events.
			HitList.ListType eListType = hitList.Type;
            bool bMorePgsAvailable = false;
            // The remembered sort state is cleared before any check. It is filled from the list
            // only when a page is actually requested, so no page or a failed check leaves it
            // unsorted.
            m_sLastSortColumn = "";
            m_eLastSortType = ListLib.ListSorts.NotSorted;

            // Apart from the paging types, the five scan types are let through here because their
            // paging does not depend on the hit count. For any other type the method does nothing.
            if ( IsPagingType( eListType) || (eListType == HitList.ListType.onlineBibOlucScanTitle) || 
                 (eListType == HitList.ListType.onlineAuthRootScan) || (eListType == HitList.ListType.onlineAuthExpandedScan) ||
                 (eListType == HitList.ListType.onlineAuthHistoryRootScan) ||
                 (eListType == HitList.ListType.onlineBibZENDATRAScanList))
            {
                bool bValidNextPage = false;
                if( bPageUp == true)
                {
                    // Moving to an earlier page is valid when the list does not start at the first
                    // hit, or at any time for a scan list. For example, a scan list at start 1 is
                    // still sent to BrowseNext, but with no earlier page.
                    bValidNextPage =    ( list.StartSearchIndex > 1) || (eListType == HitList.ListType.onlineBibOlucScanTitle) ||
                                        (eListType == HitList.ListType.onlineAuthRootScan) ||
                                        (eListType == HitList.ListType.onlineAuthExpandedScan) ||
                                        (eListType == HitList.ListType.onlineAuthHistoryRootScan) ||
                                        (eListType == HitList.ListType.onlineBibZENDATRAScanList);
                    // Unlike bValidNextPage, this ignores the list type. A scan list at start 1
                    // therefore browses backward without recording a macro event.
                    bMorePgsAvailable = (list.StartSearchIndex > 1);
                }
                else
                {
                    // Next page exists when the hits after this page are not yet exhausted, for
                    // example start 1, 100 shown, 250 total: 101 <= 250, so it is valid; with start
                    // 201 and 50 shown, 251 <= 250 is false.
                    bValidNextPage =    ( (list.StartSearchIndex + nListCount) <= nCount) ||
                                        (eListType == HitList.ListType.onlineBibOlucScanTitle) || 
                                        (eListType == HitList.ListType.onlineAuthRootScan) ||
                                        (eListType == HitList.ListType.onlineAuthExpandedScan) ||
                                        (eListType == HitList.ListType.onlineAuthHistoryRootScan) ||
                                        (eListType == HitList.ListType.onlineBibZENDATRAScanList);
                    // For scan lists a next-page request always goes through, but it counts as an
                    // available page only by the hit-count test.
                    bMorePgsAvailable = ((list.StartSearchIndex + nListCount) <= nCount);
                }
            
                if( bValidNextPage == true )
                {
                    try
                    {
                        // The current sort column and order are kept before the new page replaces
                        // the list contents.
                        m_sLastSortColumn = list.LastSortColumn;
                        m_eLastSortType = list.LastSortType;
                        m_ParentWnd.Cursor = Cursors.WaitCursor;
                        // The host session stored by OpenList does the retrieval. The third
                        // argument is passed as true in both directions.
                        m_HostSession.BrowseNext( hitList, bPageUp, true);
                        if( bMorePgsAvailable == true )
                        {
                            // The macro event is recorded only for pages inside the known hit
                            // range, under a previous or next name with index -1.
                            if(bPageUp == true)
                                RecordListEvent("GetPrevious100Records", -1, false);
                            else
                                RecordListEvent("GetNext100Records", -1, false);
                        }
                    }
                    catch
                    {							
                        // Any exception from the browse or from recording is reported as a generic
                        // error tagged " (l-2)", and the list is left as it was.
                        MessageBox.Show(
                            m_ParentWnd, 
                            GetMsg("GenericError") + " (l-2)" , 
                            Client.app.AppName);
                    }
                    finally
                    {
                        // The wait cursor is cleared even when the browse throws.
                        m_ParentWnd.Cursor = Cursors.Default;
                    }
                }
            }
            return;
		}

		/// <summary>
		/// m_bSuppressCountDisplay is a one-shot switch. When it is set, this call skips the
		/// status-bar update and clears the switch, so the next call updates normally.
		/// </summary>
		private void SetCountDisplay( int nCurrent, int nTotal)
		{
			if( m_bSuppressCountDisplay == false)
				m_ParentWnd.AppStatusBar.SetX_of_X( nCurrent, nTotal);
			m_bSuppressCountDisplay = false;
		}

        /// <summary>
        /// Runs when a list window is closing. A linked-bibs list whose merge is neither completed
        /// nor canceled asks the user first, and may cancel the close. Any close that goes ahead
        /// saves the list layout, records a CloseList macro event and clears the status-bar count.
        /// </summary>
        public void ListClosingHandler(object sender, ref MacroEventLib.ClosingEventArgs e)
        {
            if (e.ListType == (int)HitList.ListType.onlineLinkedBibs)
            {
                //Check if the list was closed prior to completing the merge
                HitList linkedBibsHitList = GetHitList(HitList.ListType.onlineLinkedBibs);
                // The hit list registered under onlineLinkedBibs is expected to be an
                // OnlineLinkedBibsList, because its merge flags are read next.
                OnlineLinkedBibsList linkedBibHitList = (OnlineLinkedBibsList)linkedBibsHitList;
                //Only if the merge process is not complete and cancel
                if (!linkedBibHitList.MergeCanceled && !linkedBibHitList.MergeCompleted)
                {
                    // The prompt text comes from the message resources using the current culture.
                    string linkedBrowseCloseMsg = AppDesktop.m_MessageResourceMgr.GetString("VELTARIXLinkBibCloseListPrompt",
                                                                                        AppDesktop.m_ci);
                    // Button2 makes No the default, so pressing Enter keeps the list open.
                    if (MessageBox.Show(m_ParentWnd, linkedBrowseCloseMsg, m_ParentWnd.AppName,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
                        == DialogResult.Yes)
                    {
                        // Confirming cancels the merge in the parent window and drops the
                        // linked-bibs hit list from m_HitLists before the close proceeds.
                        m_ParentWnd.MergeCancelMerge();
                        m_HitLists.Remove((HitList.ListType)e.ListType);
                    }
                    else
                        e.CloseCanceled = true;
                }
            }
            //Check if close operation is to be canceled
            if (!e.CloseCanceled)
            {
                HitList.ListType eType = (HitList.ListType)e.ListType;
                // The closing form is treated as a ListBase, and its truncation type selects the
                // settings keys.
                ListBase list = (ListBase)e.Form;
                Size size = e.FormSize;
                Point pt = e.FormLocation;

                // The size and location come from the event args, not from the form, so the values
                // recorded are those the close handler was given.
                SaveListSettings(eType, (TruncListType)list.TruncListType, list, size, pt);
                RecordListEvent("CloseList", -1, false);
                // Clears the X-of-Y count in the status bar, since the list it described is gone.
                m_ParentWnd.AppStatusBar.SetX_of_X(0, 0);
            }
        }

		/// <summary>
		/// Write the list column widths, size and location to the registry.
		/// </summary>
		/// <param name="eType">The hitlist type.</param>
		/// <param name="eTruncListType">Truncation list type.</param>
		/// <param name="list">Listview, used to retireve column widths.</param>
		/// <param name="size">Size of the listview.</param>
		/// <param name="ptLocation">Location of the listview.</param>
		public void SaveListSettings(HitList.ListType eType, TruncListType eTruncListType,
									 ListBase list, Size size, Point ptLocation)
		{
			// Retrieve the column widths.

			bool bDeleteEntries = false;

			// All three column strings are taken from the list before the key lookup, whatever the
			// list type.
			string sColWidths = list.ColumnWidths;
			string sColShowStates = list.GetColumnShowStates();
            string sColOrder  = list.GetColumnOrder();
			string sListSize = null;
			// Stored as "width,height,x,y". For example, a 600 by 400 window at (10, 20) becomes
			// "600,400,10,20". If formatting throws, the entries for this list are deleted instead
			// of stored.
			try { sListSize = string.Format("{0},{1},{2},{3}", size.Width, size.Height, ptLocation.X, ptLocation.Y); }
			catch { bDeleteEntries = true; }

			// The four key variables stay null unless the switch below assigns them. Empty cases,
			// such as onlineKeyword or collection, and any type not listed keep all four null, and
			// the profile calls at the end still run with them.
			string sColKey = null;
			string sFormKey = null;
			string sColShowKey = null;
            string sColOrderKey = null;
			// Each list type maps to its own group of four keys: column widths, form size and
			// location, column show states, and column order.
			switch(eType)
			{
				case HitList.ListType.localBib:
				{	
					sColKey = m_sCOL_SZ_LFBIB_KEY;
					sFormKey = m_sFRM_SZ_LFBIB_KEY;
					sColShowKey = m_sCOL_SW_LFBIB_KEY;
                    sColOrderKey = m_sCOL_OR_LFBIB_KEY;
					break;
				}
				
				case HitList.ListType.localAuth:
				{
					sColKey = m_sCOL_SZ_LFATH_KEY;
					sFormKey = m_sFRM_SZ_LFATH_KEY;
					sColShowKey = m_sCOL_SW_LFATH_KEY;
                    sColOrderKey = m_sCOL_OR_LFATH_KEY;
					break;
				}

				case HitList.ListType.onlineBibConstantData:
				{
					sColKey = m_sCOL_SZ_CONST_KEY;
					sFormKey = m_sFRM_SZ_CONST_KEY;
					sColShowKey = m_sCOL_SW_CONST_KEY;
                    sColOrderKey = m_sCOL_OR_CONST_KEY;
					break;
				}

				case HitList.ListType.onlineAuthConstantData:
				{
					sColKey = m_sCOL_SZ_AUTCD_KEY;
					sFormKey = m_sFRM_SZ_AUTCD_KEY;
					sColShowKey = m_sCOL_SW_AUTCD_KEY;
                    sColOrderKey = m_sCOL_OR_AUTCD_KEY;
					break;
				}
				
				case HitList.ListType.localBibConstantData:
				{
					sColKey = m_sCOL_SZ_LFBCD_KEY;
					sFormKey = m_sFRM_SZ_LFBCD_KEY;
					sColShowKey = m_sCOL_SW_LFBCD_KEY;
                    sColOrderKey = m_sCOL_OR_LFBCD_KEY;
					break;
				}

				case HitList.ListType.localAuthConstantData:
				{
					sColKey = m_sCOL_SZ_LFACD_KEY;
					sFormKey = m_sFRM_SZ_LFACD_KEY;
					sColShowKey = m_sCOL_SW_LFACD_KEY;
                    sColOrderKey = m_sCOL_OR_LFACD_KEY;
					break;
				}
				
				case HitList.ListType.onlineKeyword:
				{
					break;
				}
				
				case HitList.ListType.onlineBibOlucGroup:
				{
					sColKey = m_sCOL_SZ_GROUP_KEY;
					sFormKey = m_sFRM_SZ_GROUP_KEY;
					sColShowKey = m_sCOL_SW_GROUP_KEY;
                    sColOrderKey = m_sCOL_OR_GROUP_KEY;
					break;
				}
				
				// Brief bibliographic lists keep a separate set of keys for each truncation type,
				// so each truncation view remembers its own layout.
				case HitList.ListType.onlineBibOlucBrief:
				{
					switch(eTruncListType)
					{	
						case TruncListType.eTLNotTrunc:
						{
							sColKey = m_sCOL_SZ_BRIEF_KEY;
							sFormKey = m_sFRM_SZ_BRIEF_KEY;
							sColShowKey = m_sCOL_SW_BRIEF_KEY;
                            sColOrderKey = m_sCOL_OR_BRIEF_KEY;
							break;
						}

						case TruncListType.eTLMainEntry:
						{
							sColKey = m_sCOL_SZ_TRMAI_KEY;
							sFormKey = m_sFRM_SZ_TRMAI_KEY;
							sColShowKey = m_sCOL_SW_TRMAI_KEY;
                            sColOrderKey = m_sCOL_OR_TRMAI_KEY;
							break;
						}
						
						case TruncListType.eTLGovDoc:
						{
							sColKey = m_sCOL_SZ_TRGOV_KEY;
							sFormKey = m_sFRM_SZ_TRGOV_KEY;
							sColShowKey = m_sCOL_SW_TRGOV_KEY;
                            sColOrderKey = m_sCOL_OR_TRGOV_KEY;
							break;
						}
						
						case TruncListType.eTLPubNum:
						{
							sColKey = m_sCOL_SZ_TRPUB_KEY;
							sFormKey = m_sFRM_SZ_TRPUB_KEY;
							sColShowKey = m_sCOL_SW_TRPUB_KEY;
                            sColOrderKey = m_sCOL_OR_TRPUB_KEY;
							break;
						}
						
						case TruncListType.eTLTitle:
						{
							sColKey = m_sCOL_SZ_TRTTL_KEY;
							sFormKey = m_sFRM_SZ_TRTTL_KEY;
							sColShowKey = m_sCOL_SW_TRTTL_KEY;
                            sColOrderKey = m_sCOL_OR_TRTTL_KEY;
							break;
						}
						
						case TruncListType.eTLAuthor:
						{
							sColKey = m_sCOL_SZ_TRAUT_KEY;
							sFormKey = m_sFRM_SZ_TRAUT_KEY;
							sColShowKey = m_sCOL_SW_TRAUT_KEY;
                            sColOrderKey = m_sCOL_OR_TRAUT_KEY;
							break;
						}
						
						case TruncListType.eSCIPIO:
						{
							sColKey = m_sCOL_SZ_TRSCI_KEY;
							sFormKey = m_sFRM_SZ_TRSCI_KEY;
							sColShowKey = m_sCOL_SW_TRSCI_KEY;
                            sColOrderKey = m_sCOL_OR_TRSCI_KEY;
							break;
						}
					}
					break;
				}
				
				// Browse, save, quick-view and review lists each use a single key set, with no
				// truncation sub-choice.
				case HitList.ListType.onlineBibOlucScanTitle:
				{
					sColKey = m_sCOL_SZ_BROWS_KEY;
					sFormKey = m_sFRM_SZ_BROWS_KEY;
					sColShowKey = m_sCOL_SW_BROWS_KEY;
                    sColOrderKey = m_sCOL_OR_BROWS_KEY;
					break;
				}
				
				case HitList.ListType.onlineBibCatSave:
				{
					sColKey = m_sCOL_SZ_SAVEF_KEY;
					sFormKey = m_sFRM_SZ_SAVEF_KEY;
					sColShowKey = m_sCOL_SW_SAVEF_KEY;
                    sColOrderKey = m_sCOL_OR_SAVEF_KEY;
					break;
				}
				
				case HitList.ListType.onlineBibPcat:
				{	
					break;
				}
				
				case HitList.ListType.onlineBibPcatScanTitle:
				{	
					break;
				}
				
				case HitList.ListType.onlineBibnote:
				{
					break;
				}
				
				case HitList.ListType.onlineBibnoteScanTitle:
				{	
					break;
				}
				
				case HitList.ListType.onlineAuthQuickView:
				{
					sColKey = m_sCOL_SZ_QUCKV_KEY;
					sFormKey = m_sFRM_SZ_QUCKV_KEY;
					sColShowKey = m_sCOL_SW_QUCKV_KEY;
                    sColOrderKey = m_sCOL_OR_QUCKV_KEY;
					break;
				}

				case HitList.ListType.onlineAuthBrief:
				{
					sColKey = m_sCOL_SZ_AUTHB_KEY;
					sFormKey = m_sFRM_SZ_AUTHB_KEY;
					sColShowKey = m_sCOL_SW_AUTHB_KEY;
                    sColOrderKey = m_sCOL_OR_AUTHB_KEY;
					break;
				}

				case HitList.ListType.onlineAuthRootScan:
				{
					sColKey = m_sCOL_SZ_ABRWS_KEY;
					sFormKey = m_sFRM_SZ_ABRWS_KEY;
					sColShowKey = m_sCOL_SW_ABRWS_KEY;
                    sColOrderKey = m_sCOL_OR_ABRWS_KEY;
					break;
				}

				case HitList.ListType.onlineAuthExpandedScan:
				{
					sColKey = m_sCOL_SZ_AXBRW_KEY;
					sFormKey = m_sFRM_SZ_AXBRW_KEY;
					sColShowKey = m_sCOL_SW_AXBRW_KEY;
                    sColOrderKey = m_sCOL_OR_AXBRW_KEY;
					break;
				}

				case HitList.ListType.onlineNews:
				{
					sColKey = m_sCOL_SZ_ONEWS_KEY;
					sFormKey = m_sFRM_SZ_ONEWS_KEY;
					sColShowKey = m_sCOL_SW_ONEWS_KEY;
                    sColOrderKey = m_sCOL_OR_ONEWS_KEY;
					break;
				}

				case HitList.ListType.onlineAuthResponded:
				{	
					break;
				}

				case HitList.ListType.collection:
				{
					break;
				}

				case HitList.ListType.onlineBibCatSaveError:
				{	
					break;
				}

				case HitList.ListType.onlineAuthSave:
				{
					sColKey = m_sCOL_SZ_ASAVE_KEY;
					sFormKey = m_sFRM_SZ_ASAVE_KEY;
					sColShowKey = m_sCOL_SW_ASAVE_KEY;
                    sColOrderKey = m_sCOL_OR_ASAVE_KEY;
					break;
				}
				
				case HitList.ListType.onlineAuthByStatus:
				{	
					break;
				}

				case HitList.ListType.onlineBibReview:
				{
					sColKey = m_sCOL_SZ_BREVW_KEY;
					sFormKey = m_sFRM_SZ_BREVW_KEY;
					sColShowKey = m_sCOL_SW_BREVW_KEY;
                    sColOrderKey = m_sCOL_OR_BREVW_KEY;
					break;
				}
				
				case HitList.ListType.onlineAuthReview:
				{
					sColKey = m_sCOL_SZ_AREVW_KEY;
					sFormKey = m_sFRM_SZ_AREVW_KEY;
					sColShowKey = m_sCOL_SW_AREVW_KEY;
                    sColOrderKey = m_sCOL_OR_AREVW_KEY;
					break;
				}

				case HitList.ListType.onlineLinkedBibs:
				{
					// Linked-bibs lists reuse exactly the same keys as onlineBibOlucBrief for
					// every truncation type, so the two list types share stored layouts.
					switch(eTruncListType)
					{	
						case TruncListType.eTLNotTrunc:
						{
							sColKey = m_sCOL_SZ_BRIEF_KEY;
							sFormKey = m_sFRM_SZ_BRIEF_KEY;
							sColShowKey = m_sCOL_SW_BRIEF_KEY;
                            sColOrderKey = m_sCOL_OR_BRIEF_KEY;
							break;
						}

						case TruncListType.eTLMainEntry:
						{
							sColKey = m_sCOL_SZ_TRMAI_KEY;
							sFormKey = m_sFRM_SZ_TRMAI_KEY;
							sColShowKey = m_sCOL_SW_TRMAI_KEY;
                            sColOrderKey = m_sCOL_OR_TRMAI_KEY;
							break;
						}

						case TruncListType.eTLGovDoc:
						{
							sColKey = m_sCOL_SZ_TRGOV_KEY;
							sFormKey = m_sFRM_SZ_TRGOV_KEY;
							sColShowKey = m_sCOL_SW_TRGOV_KEY;
                            sColOrderKey = m_sCOL_OR_TRGOV_KEY;
							break;
						}

						case TruncListType.eTLPubNum:
						{
							sColKey = m_sCOL_SZ_TRPUB_KEY;
							sFormKey = m_sFRM_SZ_TRPUB_KEY;
							sColShowKey = m_sCOL_SW_TRPUB_KEY;
                            sColOrderKey = m_sCOL_OR_TRPUB_KEY;
							break;
						}

						case TruncListType.eTLTitle:
						{
							sColKey = m_sCOL_SZ_TRTTL_KEY;
							sFormKey = m_sFRM_SZ_TRTTL_KEY;
							sColShowKey = m_sCOL_SW_TRTTL_KEY;
                            sColOrderKey = m_sCOL_OR_TRTTL_KEY;
							break;
						}
						case TruncListType.eTLAuthor:
						{
							sColKey = m_sCOL_SZ_TRAUT_KEY;
							sFormKey = m_sFRM_SZ_TRAUT_KEY;
							sColShowKey = m_sCOL_SW_TRAUT_KEY;
                            sColOrderKey = m_sCOL_OR_TRAUT_KEY;
							break;
						}
						case TruncListType.eSCIPIO:
						{
							sColKey = m_sCOL_SZ_TRSCI_KEY;
							sFormKey = m_sFRM_SZ_TRSCI_KEY;
							sColShowKey = m_sCOL_SW_TRSCI_KEY;
                            sColOrderKey = m_sCOL_OR_TRSCI_KEY;
							break;
						}
					}
					break;
				}

				case HitList.ListType.onlineFENNEBEXBrief:
				{
					sColKey     = m_sCOL_SZ_FENNEBEX_KEY;
					sFormKey    = m_sFRM_SZ_FENNEBEX_KEY;
					sColShowKey = m_sCOL_SW_FENNEBEX_KEY;
                    sColOrderKey = m_sCOL_OR_FENNEBEX_KEY;
					break;
				}
				
				case HitList.ListType.onlineBibMCSTrunc:
				{
					sColKey = m_sCOL_SZ_TRMCS_KEY;
					sFormKey = m_sFRM_SZ_TRMCS_KEY;
					sColShowKey = m_sCOL_SW_TRMCS_KEY;
                    sColOrderKey = m_sCOL_OR_TRMCS_KEY;
					break;
				}
				
				case HitList.ListType.localBibMCS:
				{
					sColKey = m_sCOL_SZ_LFMCS_KEY;
					sFormKey = m_sFRM_SZ_LFMCS_KEY;
					sColShowKey = m_sCOL_SW_LFMCS_KEY;
                    sColOrderKey = m_sCOL_OR_LFMCS_KEY;
					break;
				}

				case HitList.ListType.onlineAuthHistoryBrief:
				{
					sColKey     = m_sCOL_SZ_AHBRF_KEY;
					sFormKey    = m_sFRM_SZ_AHBRF_KEY;
					sColShowKey = m_sCOL_SW_AHBRF_KEY;
                    sColOrderKey = m_sCOL_OR_AHBRF_KEY;
					break;
				}
				case HitList.ListType.onlineAuthHistoryRootScan:
				{
					sColKey     = m_sCOL_SZ_AHRBR_KEY;
					sFormKey    = m_sFRM_SZ_AHRBR_KEY;
					sColShowKey = m_sCOL_SW_AHRBR_KEY;
                    sColOrderKey = m_sCOL_OR_AHRBR_KEY;
					break;
				}
                case HitList.ListType.onlineByStatus :
                {
                    break;
                }
				case HitList.ListType.onlineBibZENDATRAGroupList:
				{
					sColKey     = m_sCOL_SZ_GRHPB_KEY;
					sFormKey    = m_sFRM_SZ_GRHPB_KEY;
					sColShowKey = m_sCOL_SW_GRHPB_KEY;
                    sColOrderKey = m_sCOL_OR_GRHPB_KEY;
					break;
				}
				// ZENDATRA truncated lists: ISBN/ISSN and publication-date truncations have no stored
				// settings.
				case HitList.ListType.onlineBibZENDATRABriefList:
				{
					// Truncation types with no case here, and the two empty ones below, leave all
					// keys null.
					switch(eTruncListType)
					{	
						case TruncListType.eTLNotTrunc:
						{
							sColKey = m_sCOL_SZ_BRHPB_KEY;
							sFormKey = m_sFRM_SZ_BRHPB_KEY;
							sColShowKey = m_sCOL_SW_BRHPB_KEY;
                            sColOrderKey = m_sCOL_OR_BRHPB_KEY;
							break;
						}

						case TruncListType.eTLMainEntry:
						{
							sColKey = m_sCOL_SZ_TMHPB_KEY;
							sFormKey = m_sFRM_SZ_TMHPB_KEY;
							sColShowKey = m_sCOL_SW_TMHPB_KEY;
                            sColOrderKey = m_sCOL_OR_TMHPB_KEY;
							break;
						}
						
						case TruncListType.eTLPubNum:
						{
							
							break;
						}
						
						case TruncListType.eTLGovDoc:
						{
							
							break;
						}
						
						case TruncListType.eTLTitle:
						{
							sColKey = m_sCOL_SZ_TTHPB_KEY;
							sFormKey = m_sFRM_SZ_TTHPB_KEY;
							sColShowKey = m_sCOL_SW_TTHPB_KEY;
                            sColOrderKey = m_sCOL_OR_TTHPB_KEY;
							break;
						}
						
						case TruncListType.eTLAuthor:
						{
							sColKey = m_sCOL_SZ_TAHPB_KEY;
							sFormKey = m_sFRM_SZ_TAHPB_KEY;
							sColShowKey = m_sCOL_SW_TAHPB_KEY;
                            sColOrderKey = m_sCOL_OR_TAHPB_KEY;
							break;
						}
					}
					break;
				}
				
				case HitList.ListType.onlineBibZENDATRAScanList:
				{
					sColKey = m_sCOL_SZ_BWHPB_KEY;
					sFormKey = m_sFRM_SZ_BWHPB_KEY;
					sColShowKey = m_sCOL_SW_BWHPB_KEY;
                    sColOrderKey = m_sCOL_OR_BWHPB_KEY;
					break;
				}
				
				case HitList.ListType.localBibZENDATRA:
				{
					sColKey = m_sCOL_SZ_LOHPB_KEY;
					sFormKey = m_sFRM_SZ_LOHPB_KEY;
					sColShowKey = m_sCOL_SW_LOHPB_KEY;
                    sColOrderKey = m_sCOL_OR_LOHPB_KEY;
					break;
				}
				
				case HitList.ListType.onlineBibZENDATRASaveList:
				{
					sColKey = m_sCOL_SZ_HPBSV_KEY;
					sFormKey = m_sFRM_SZ_HPBSV_KEY;
					sColShowKey = m_sCOL_SW_HPBSV_KEY;
                    sColOrderKey = m_sCOL_OR_HPBSV_KEY;
					break;
				}

				case HitList.ListType.onlineBibOlucGLIMIRBrief:
				{
					// GLIMIR brief lists use their own key set for each truncation type, separate
					// from the OLUC brief keys.
					switch( eTruncListType )
					{	
						case TruncListType.eTLNotTrunc:
						{
							sColKey = m_sCOL_SZ_GLBRF_KEY;
							sFormKey = m_sFRM_SZ_GLBRF_KEY;
							sColShowKey = m_sCOL_SW_GLBRF_KEY;
                            sColOrderKey = m_sCOL_OR_GLBRF_KEY;
							break;
						}

						case TruncListType.eTLMainEntry:
						{
							sColKey = m_sCOL_SZ_TRGLM_KEY;
							sFormKey = m_sFRM_SZ_TRGLM_KEY;
							sColShowKey = m_sCOL_SW_TRGLM_KEY;
                            sColOrderKey = m_sCOL_OR_TRGLM_KEY;
							break;
						}
						
						case TruncListType.eTLGovDoc:
						{
							sColKey = m_sCOL_SZ_TRGLG_KEY;
							sFormKey = m_sFRM_SZ_TRGLG_KEY;
							sColShowKey = m_sCOL_SW_TRGLG_KEY;
                            sColOrderKey = m_sCOL_OR_TRGLG_KEY;
							break;
						}
						
						case TruncListType.eTLPubNum:
						{
							sColKey = m_sCOL_SZ_TRGLP_KEY;
							sFormKey = m_sFRM_SZ_TRGLP_KEY;
							sColShowKey = m_sCOL_SW_TRGLP_KEY;
                            sColOrderKey = m_sCOL_OR_TRGLP_KEY;
							break;
						}
						
						case TruncListType.eTLTitle:
						{
							sColKey = m_sCOL_SZ_TRGLT_KEY;
							sFormKey = m_sFRM_SZ_TRGLT_KEY;
							sColShowKey = m_sCOL_SW_TRGLT_KEY;
                            sColOrderKey = m_sCOL_OR_TRGLT_KEY;
							break;
						}
						
						case TruncListType.eTLAuthor:
						{
							sColKey = m_sCOL_SZ_TRGLA_KEY;
							sFormKey = m_sFRM_SZ_TRGLA_KEY;
							sColShowKey = m_sCOL_SW_TRGLA_KEY;
                            sColOrderKey = m_sCOL_OR_TRGLA_KEY;
							break;
						}
						
						case TruncListType.eSCIPIO:
						{
							sColKey = m_sCOL_SZ_TRGLS_KEY;
							sFormKey = m_sFRM_SZ_TRGLS_KEY;
							sColShowKey = m_sCOL_SW_TRGLS_KEY;
                            sColOrderKey = m_sCOL_OR_TRGLS_KEY;
							break;
						}
					}
					break;
				}
			}

			// Nothing is stored or deleted unless both the system resource manager and the culture
			// are available, because the section name is looked up through them.
			if( AppDesktop.m_SystemResourceMgr != null && AppDesktop.m_ci != null )
			{
				// m_sLIST_SETTINGS_KEY is a resource name. The actual section name under which all
				// list entries live is the resource string it resolves to.
				string sListSettingKey = AppDesktop.m_SystemResourceMgr.GetString( m_sLIST_SETTINGS_KEY, AppDesktop.m_ci );

				// Deletion wins when the list asks for its saved sizes to be dropped, or when the
				// size string could not be built. Column widths, show states and order are then
				// discarded along with the size.
				if( list.DeleteListSizes || bDeleteEntries)
				{
					AppDesktop.m_ProfileSettings.DeleteElementNoWrite( sListSettingKey, sColKey);
					AppDesktop.m_ProfileSettings.DeleteElementNoWrite( sListSettingKey, sFormKey);
					AppDesktop.m_ProfileSettings.DeleteElementNoWrite( sListSettingKey, sColShowKey);
                    AppDesktop.m_ProfileSettings.DeleteElementNoWrite( sListSettingKey, sColOrderKey);
				}
				else
				{
					// Otherwise the four entries are overwritten with the current layout.
					AppDesktop.m_ProfileSettings.StoreSettingNoWrite(sListSettingKey, sColKey, sColWidths);
					AppDesktop.m_ProfileSettings.StoreSettingNoWrite(sListSettingKey, sFormKey, sListSize);
					AppDesktop.m_ProfileSettings.StoreSettingNoWrite(sListSettingKey, sColShowKey, sColShowStates);
                    AppDesktop.m_ProfileSettings.StoreSettingNoWrite(sListSettingKey, sColOrderKey, sColOrder);
				}
			}
		}

		public void DeleteAllPrviousSettings()
		{
			// Looks up the same section name that SaveListSettings uses and calls
			// DeleteElementNoWrite on it with an empty element key.
			string sListSettingKey	 = AppDesktop.m_SystemResourceMgr.GetString( m_sLIST_SETTINGS_KEY, AppDesktop.m_ci );
			AppDesktop.m_ProfileSettings.DeleteElementNoWrite(sListSettingKey, "");
		}

        public bool OpenList( HitList hitList, HostSession hostSession, bool bDisplayMessages)
		{
			bool ret = false;
			
			// Stored so that later paging in OnPageEvent browses through the session of the
			// request that opened this list.
			m_HostSession = hostSession;

			// The list-selection switch is copied into the source-from-list switch and then
			// cleared, so the flag applies only to this one list opening.
			m_bOlucSrcFromList = m_bOlucListSelection;
			// Turn off the switches so that the list is not source from a list.
			m_bOlucListSelection = false;

			// Same copy-then-clear handoff for authority list selections.
			m_bAuthSrcFromList = m_bAuthListSelection;
			// Turn off the switches so that the list is not source from a list.
			m_bAuthListSelection = false;

            // Same one-shot handoff for ZENDATRA lists.
            m_bZENDATRASrcFromList = m_bZENDATRAListSelection;
            //Switch off the from status list selection
            m_bZENDATRAListSelection = false;
			// ************************************************************************************************************
			// The list is opened maximized if there is an existing child form 
			// that is already maximized.
			bool bMaximized = true;				// The default.

			// With no active MDI child the list opens maximized. It opens normal only when an
			// active child exists and is not maximized.
			Form activeForm = m_ParentWnd.ActiveMdiChild;
			if ( activeForm != null && activeForm.WindowState != FormWindowState.Maximized )
				bMaximized = false;
			// ************************************************************************************************************
			
			// If any lists opened from the request are open, close them.
			CloseOldLists( hitList, hitList.Id);
					
			// If a request is being initiated, reset the type and index of the activated record.
			// Records can also be activated during execution of the request, in which case the 
			// type and index are not reset.
			m_nRecordActivationType = -1;
			// Setting the activation type and index to -1 marks that no record has been activated
			// yet for this request.
			m_nRecordActivationIndex = -1;

			// Every handled type adds the hit list to m_HitLists before its opener runs, so the
			// list is registered even if opening does nothing. Types without a case are neither
			// registered nor opened.
			switch(hitList.Type)
			{
				case HitList.ListType.localBib:
				{
					m_HitLists.Add( hitList );
					OpenLocalBibList( hitList, bMaximized);	
					break;
				}
				
				case HitList.ListType.localAuth:
				{
					m_HitLists.Add( hitList );
					OpenLocalAuthList( hitList, bMaximized);
					break;
				}

				case HitList.ListType.localBibConstantData:
				{
					// The hit list is registered even when the parent window or its user info is
					// missing. In that case the constant-data list window is not opened.
					m_HitLists.Add( hitList );
                    if (m_ParentWnd != null && m_ParentWnd.m_UserInfo != null)
                    {
                        // The local bibliographic constant-data list is opened with the local
                        // database's current default, two list-type names, and the user's default
                        // constant-data name.
                        OpenLocalCDList(hitList, bMaximized, 
						                m_ParentWnd.m_LocalDbUI.m_LocalDBBibCD.CurrentDefault,
						                "LocalBibConstantDataListType", "LocalBibCDFileListType",
						                m_ParentWnd.m_UserInfo.DefaultLocalBibConstantDataName,
						                bDisplayMessages);
                    }
					break;
				}
				
				
				case HitList.ListType.localAuthConstantData:
				{	
					// Same registration-first pattern as the bibliographic case, with the
					// authority constant-data database, list-type names and default name.
					m_HitLists.Add( hitList );
                    if (m_ParentWnd != null && m_ParentWnd.m_UserInfo != null)
                    {
                        OpenLocalCDList(hitList, bMaximized, 
						                m_ParentWnd.m_LocalDbUI.m_LocalDBAuthCD.CurrentDefault,
						                "LocalAuthCDSaveFileListType", "LocalAuthCDFileListType",
						                m_ParentWnd.m_UserInfo.DefaultLocalAuthConstantDataName,
						                bDisplayMessages);
                    }
					break;
				}

				
				case HitList.ListType.onlineBibOlucGroup:
				{
					m_HitLists.Add( hitList );
					OpenOlucGroupList( hitList, bMaximized);
					break;
				}

				case HitList.ListType.onlineBibOlucBrief:
				{
					m_HitLists.Add( hitList );
					OpenOlucBriefTruncList( hitList, bMaximized, bDisplayMessages );
					break;
				}

				case HitList.ListType.onlineBibOlucScanTitle:
				{
					m_HitLists.Add( hitList );
					OpenOlucBrowseList( hitList, bMaximized);
					break;
				}
				
				case HitList.ListType.onlineBibCatSave:
				{
					m_HitLists.Add( hitList );
					OpenBibSaveList( hitList, bMaximized, bDisplayMessages );
					break;
				}
				
				case HitList.ListType.onlineBibConstantData:
				{
					m_HitLists.Add( hitList );
					OpenOnlineConstantDataList( hitList, bMaximized, bDisplayMessages);
					break;
				}

				case HitList.ListType.onlineAuthBrief:
				{
					m_HitLists.Add( hitList );
					OpenAuthBriefList( hitList, bMaximized, bDisplayMessages );
					break;
				}

				case HitList.ListType.onlineAuthHistoryBrief:
				{
					m_HitLists.Add( hitList );
					OpenAuthHistoryBriefList( hitList, bMaximized, bDisplayMessages );
					break;
				}
                
				case HitList.ListType.onlineFENNEBEXBrief:
				{
					m_HitLists.Add( hitList );
					OpenFENNEBEXBriefList( hitList, bMaximized, bDisplayMessages );
					break;
				}

				case HitList.ListType.onlineAuthSave:
				{
					m_HitLists.Add( hitList );
					OpenAuthSaveList( hitList, bMaximized, bDisplayMessages );
					break;
				}
				
				case HitList.ListType.onlineAuthConstantData:
				{	
					m_HitLists.Add( hitList );
					OpenOnlineAuthConstantDataList( hitList, bMaximized, bDisplayMessages);
					break;
				}


				case HitList.ListType.onlineAuthRootScan:
				{
					m_HitLists.Add( hitList );
					OpenAuthRootBrowseList( hitList, bMaximized);
					break;
				}
				
				case HitList.ListType.onlineAuthExpandedScan:
				{
					m_HitLists.Add( hitList );
					OpenAuthExpandedBrowseList( hitList, bMaximized);
					break;
				}

				case HitList.ListType.onlineNews:
				{
					m_HitLists.Add( hitList );
					OpenOnlineNewsList( hitList, bMaximized, bDisplayMessages );
					break;
				}

				case HitList.ListType.onlineAuthReview:
				{
					m_HitLists.Add( hitList );
					OpenOnlineAuthReviewList( hitList, bMaximized, bDisplayMessages );
					break;
				}
				
				case HitList.ListType.onlineBibReview:
				{
					m_HitLists.Add( hitList );
					OpenOnlineBibReviewList( hitList, bMaximized, bDisplayMessages );
					break;
				}
                // Linked-bibs lists registered here are the ones ListClosingHandler looks up by
                // type when prompting about an unfinished merge.
                case HitList.ListType.onlineLinkedBibs:
                {
                    m_HitLists.Add(hitList);
                    OpenOnlineLinkedBibsList(hitList, bMaximized, bDisplayMessages);
                    break;
                }

				case HitList.ListType.onlineBibMCSTrunc:
				{	
					m_HitLists.Add( hitList );
					OpenMCSCatTruncList( hitList, bMaximized, bDisplayMessages );
					break;
				}
				
				case HitList.ListType.localBibMCS:
				{
					m_HitLists.Add( hitList );
					OpenLocalMCSCatList( hitList, bMaximized);
					break;
				}
                // The ZENDATRA brief list receives the message flag because its opener takes one.
                // The group and scan openers below take only the maximized flag.
                case HitList.ListType.onlineBibZENDATRABriefList:
                {   
                    m_HitLists.Add( hitList );
                    OpenZENDATRABriefTruncList( hitList, bMaximized, bDisplayMessages );
                    break;
                }
                case HitList.ListType.onlineBibZENDATRAGroupList:
                {   
                    m_HitLists.Add( hitList );
                    OpenZENDATRAGroupList( hitList, bMaximized);
                    break;
                }
                case HitList.ListType.onlineBibZENDATRAScanList:
                {   
                    m_HitLists.Add( hitList );
                    OpenZENDATRABrowseList( hitList, bMaximized);
                    break;
                }

				case HitList.ListType.localBibZENDATRA:
				{
					m_HitLists.Add( hitList );
					OpenLocalZENDATRAList( hitList, bMaximized);
					break;
				}
                case HitList.ListType.onlineBibZENDATRASaveList:
                {
                    m_HitLists.Add( hitList );
                    OpenOnlineZENDATRASaveList( hitList, bMaximized, bDisplayMessages );
					break;
                }
                case HitList.ListType.onlineAuthHistoryRootScan:
                {
                    m_HitLists.Add( hitList );
                    OpenAuthHistoryRootBrowseList( hitList, bMaximized );
                    break;
                }
                
				case HitList.ListType.onlineBibOlucGLIMIRBrief:
				{
					m_HitLists.Add( hitList );
					OpenGlimirBriefTruncList( hitList, bMaximized, bDisplayMessages );
					break;
				}
			}
			// ret is never changed after its initial false.
			return ret;
		}

		// Browse operations retrieve an mfhd and sometimes a biblio record.
		// ListTypeOnlineAuthReview is similar, so the default for the biblio records creates problems.
		// This function handles the ListTypeOnlineAuthReview situations.
		internal void OpenOnlineAuthReviewList( HitList hitList, bool bMaximized, bool bDisplayMessages)
		{
			// The wait cursor covers building the list and loading its rows. It is reset before
			// the count and the list are shown.
			m_ParentWnd.Cursor = Cursors.WaitCursor;

			// Create the list view and its columns
			ListBase list = CreateGenericList(hitList, "AuthReviewFileListType", "ListTitleAuthReviewFile");

            // Columns are added in display order: slot, main entry, expiry, owning institution,
            // reviewing institutions. The rows added next are expected to follow this order.
            list.AddColumn(GetMsg("ASFListSlot"), true);
            list.AddColumn(GetMsg("ASFListMainEntry"), false);
            list.AddColumn(GetMsg("ListHeadingExpires") , true);
            list.AddColumn(GetMsg("ListHeadingOwningInst"), false);
            list.AddColumn(GetMsg("ListHeadingReviewingInsts"), false);

			// Add the rows to the list view.
            AddAuthReviewFileRows(list, hitList);

			// Set the list size and location
			SetListSettings(list, hitList.Type, bMaximized);
			// The count display starts at 1 of the number of loaded rows, unless a pending
			// one-shot suppression skips this update.
			m_ParentWnd.Cursor = Cursors.Default;
			SetCountDisplay( 1, hitList.Data.Count);
			
			list.Show();
			// When more hits exist than were loaded, the user is told, using the full data-set
			// size. For example, with 250 loaded out of 500 the message is formatted with 500. The
			// notice appears only when messages are enabled.
			if(bDisplayMessages == true && hitList.Count < (int)hitList.DataSetSize)
			{
				string sMsg = string.Format(GetMsg("TooManyHitsMsg"), (int)hitList.DataSetSize);
				MessageBox.Show( m_ParentWnd, sMsg, Client.app.AppName );
			}
		}
	}
}
