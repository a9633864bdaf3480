/*
 * Routes list-window commands from the main window to the list forms hosted as MDI children. It
 * covers selection, cell updates, deletion, closing, sorting and stepping through records. Most
 * methods look up a target list in one of three ways: the active list, the top-most list, or the
 * list registered for a given HitList.ListType. Callers pass search indexes, and the code turns
 * them into visual row indexes before touching rows. The pair
 * m_nRecordActivationType/m_nRecordActivationIndex is stored by SetNextEntryToActivate and
 * consumed once by the two delete-by-activation methods, which reset it to -1. GetNextItem and
 * GetPrevItem pause macro recording while showing an item, then record a single list event.
 */
using System;
using ListLib;
using UtilityLib;
namespace Connex
{
	internal partial class ListManager
	{
		public void AddWindowActivationEvent(MacroEventLib.WindowActivationEventReceiver windowActivationEvent)
		{
			// Only one receiver is kept; a later call replaces the earlier one rather than adding
			// to it.
			m_WindowActivationEvent = windowActivationEvent;
		}

		/// <summary>
		/// Decides whether an MDI child is a list window by matching its short runtime type name
		/// against m_saKnownListTypes. The comparison is exact and case-sensitive. A null table
		/// means no form is treated as a list.
		/// </summary>
		public bool IsKnownListType(string sName)
		{
			bool bRtn = false;
			if (m_saKnownListTypes != null)
			{
				// The !bRtn condition ends the scan at the first match, so duplicate names in the
				// table make no difference.
				for (int i=0; i<m_saKnownListTypes.GetLength(0) && !bRtn; i++)
				{
					if (m_saKnownListTypes[i] == sName)
					{
						bRtn = true;
					}
				}
			}

			return bRtn;
		}

		/// <summary>
		/// Write-only: the key-forwarding delegate is only stored here, and nothing in this class
		/// reads it back through the property.
		/// </summary>
		public MacroEventLib.ForwardKeyEvent ForwardKey
		{
			set
			{
				m_ForwardKeyEvent = value;
			}
		}
		public void PrintActiveList(string sTemplatePath, int nFontSize, string sPrinter, bool bPromptForPrinter)
		{
			ListLib.ListBase alActiveList = GetActiveList();

			if (alActiveList != null)
			{
				// Does nothing when no list is active, so printing with no list open is a silent
				// no-op.
				alActiveList.PrintList(sTemplatePath, nFontSize, sPrinter, bPromptForPrinter);
			}			
		}
		public void RefreshActiveList()
		{
			ListLib.ListBase alActiveList = GetActiveList();

			if (alActiveList != null)
			{
				alActiveList.Refresh();
			}
		}
		/// <summary>
		/// Makes the first selected row the current row. It returns false when there is no parent
		/// window, no active list, or no selection. With rows 4 and 7 selected, for example, row 4
		/// becomes current.
		/// </summary>
		public bool SelectListItem()
		{
			bool bRtn = false;
			if (m_ParentWnd != null)
			{
				ListLib.ListBase lisActiveList = GetActiveList();

				if (lisActiveList != null)
				{
					int[] selectedIndexs = lisActiveList.GetSelectedIndexs();

					if ((selectedIndexs != null) && (selectedIndexs.GetLength(0) > 0))
					{
						// Only the first entry of the selected indexes is used, so any further
						// selections stay selected but do not become current.
						lisActiveList.CurrentRow = selectedIndexs[0];
						bRtn = true;
					}
				}
			}
			return bRtn;
		}
		/// <summary>
		/// Pushes a new culture to every open list window. It relies on m_ParentWnd being set,
		/// because MdiChildren is read without a null check.
		/// </summary>
		public void ApplyCultureChange(System.Globalization.CultureInfo ci)
		{
			//Get the children.
			System.Windows.Forms.Form[] forms = m_ParentWnd.MdiChildren;

			if (forms != null)
			{
				for (int i = 0; i < forms.Length; i++)
				{
					string sName = forms[i].GetType().Name;
					// The type-name check must come before the cast; casting a non-list MDI child
					// to ListBase would throw InvalidCastException.
					if (IsKnownListType(sName))
					{
						ListLib.ListBase lst = (ListLib.ListBase) forms[i];
						if (lst != null)
						{
							lst.SetCulture(ci);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// The returned values are search indexes into the underlying hit list, not visual row
		/// positions. The result is null when no list is active.
		/// </summary>
		public int[] GetSelectedItems()
		{
			ListLib.ListBase lst = GetActiveList();
			int[] aIndexes = null;
			if (lst != null)
			{
				aIndexes = lst.GetSelectedSearchIndexs();
			}

			return aIndexes;
		}

		/// <summary>
		/// sHeadingText is a message key; GetMsg turns it into the column heading that identifies
		/// the cell's column. The caller supplies a search index, which is mapped to the row where
		/// that record currently shows. If the list or message is missing, nothing is written.
		/// </summary>
		public void UpdateCellText(int nListType, string sHeadingText, int nSearchIndex, string sNewText, bool bRefresh)
		{
			ListLib.ListBase lst = GetList((DataLib.HitList.ListType) nListType);
			if (lst != null)
			{
				int nVisual = lst.GetVisualIndex(nSearchIndex);
				string sMsg = GetMsg(sHeadingText);
				if (sMsg != null)
				{
					lst.UpdateCellText(sMsg, nVisual, sNewText, bRefresh);
				}
			}
		}

		/// <summary>
		/// Unlike UpdateCellText, this takes a visual index directly, so the caller must already
		/// know the displayed row. It returns null when the list or heading message is missing.
		/// </summary>
		public string GetColumnText(int nListType, string sHeadingText, int nVisualIndex)
		{
			ListLib.ListBase lst = GetList((DataLib.HitList.ListType) nListType);
			string sCellText = null;
			if (lst != null)
			{
				string sMsg = GetMsg(sHeadingText);
				if (sMsg != null)
				{
					sCellText = lst.GetCellText(sMsg, nVisualIndex);
				}
			}
			
			return sCellText;
		}
		/// <summary>
		/// Writes to whichever list is top-most rather than one chosen by type, so the result
		/// depends on window order at the time of the call.
		/// </summary>
		public void SetMyStatus(string sMyStatus, int nSearchIndex, bool bRefresh)
		{
			ListLib.ListBase lst = GetTopMostList();
			if (lst != null)
			{
				int nVisual = lst.GetVisualIndex(nSearchIndex);
				string sName = GetMsg("ListHeadingMyStatus");
				if (sName != null)
				{
					lst.UpdateCellText(sName, nVisual, sMyStatus, bRefresh);
				}
			}
		}

		/// <summary>
		/// The status name is resolved first; if GetStatusName yields null, no list lookup happens
		/// and nothing changes.
		/// </summary>
		public void UpdateWorkflowstatus(UtilityLib.Utility.WorkflowStatus eStatus, int nSearchIndex, bool bRefresh)
		{
			string sStatus = UtilityLib.Utility.GetStatusName(eStatus);
			if (sStatus != null)
			{
				ListLib.ListBase lst = GetTopMostList();
				if (lst != null)
				{
					int nVisual = lst.GetVisualIndex(nSearchIndex);
					string sName = GetMsg("ListHeadingWorkflow");
					if (sName != null)
					{
						lst.UpdateCellText(sName, nVisual, sStatus, bRefresh);
					}
				}
			}
		}
		/// <summary>
		/// Passing bShow false writes an empty string, clearing the held marker. This update always
		/// refreshes, whatever the caller wants.
		/// </summary>
		public void SetHeldStatus(int nListType, int nSearchIndex, bool bShow)
		{
			ListLib.ListBase lst = GetList((DataLib.HitList.ListType) nListType);
			if (lst != null)
			{
				int nVisual = lst.GetVisualIndex(nSearchIndex);
				string sName = GetMsg("ListHeadingHeld");
				if (sName != null)
				{
					string sHeld = "";
					if (bShow)
					{
						sHeld = Utility.GetHeldName();
					}
					lst.UpdateCellText(sName, nVisual, sHeld, true);

				}
			}
		}
		/// <summary>
		/// Picks the column to update from the final action and writes the action's status name
		/// into that row.
		/// </summary>
		public void UpdateActionStatus(int nListType, UtilityLib.Utility.FinalActions eFinalAction, int nSearchIndex, UtilityLib.Utility.ActionsStatus eStatus, bool bRefresh)
		{
			// Starts as empty so that an action with no case below leaves sName empty and is
			// filtered out by the check further down.
			string sName = "";
			switch (eFinalAction)
			{
				case UtilityLib.Utility.FinalActions.Validate:
					sName = GetMsg("ListHeadingValidate");
					break;
				case UtilityLib.Utility.FinalActions.UpdateHoldings:
					sName = GetMsg("ListHeadingUpdateHoldings");
					break;
				case UtilityLib.Utility.FinalActions.Produce:
					sName = GetMsg("ListHeadingProduce");
					break;
				case UtilityLib.Utility.FinalActions.Label:
					sName = GetMsg("ListHeadingLabel");
					break;
				case UtilityLib.Utility.FinalActions.Export:
					sName = GetMsg("ListHeadingExport");
					break;
				case UtilityLib.Utility.FinalActions.DeleteHoldings:
					sName = GetMsg("ListHeadingDelHoldings");
					break;
				case UtilityLib.Utility.FinalActions.Replace:
					sName = GetMsg("ListHeadingReplace");
					break;
				// AddToAF and AddToZENDATRA both resolve to the same ListHeadingAdd column, so
				// either action updates that one cell.
				case UtilityLib.Utility.FinalActions.AddToAF:
					sName = GetMsg("ListHeadingAdd");
					break;
				case UtilityLib.Utility.FinalActions.Submit:
					sName = GetMsg("ListHeadingSubmit");
					break;
				case UtilityLib.Utility.FinalActions.AddToZENDATRA:
					sName = GetMsg("ListHeadingAdd");
					break;
			}

			ListLib.ListBase lst = GetList((DataLib.HitList.ListType) nListType);
			// Both a null heading (message not found) and an empty one (unmatched action) skip the
			// update.
			if ((lst != null) && (sName != null) && (sName != ""))
			{
				int nVisual = lst.GetVisualIndex(nSearchIndex);
				string sStatus = UtilityLib.Utility.GetStatusName(eStatus);
				lst.UpdateCellText(sName, nVisual, sStatus, bRefresh);
			}
		}
		/// <summary>
		/// Updates two columns for one row: the review state and the reviewing institutions. Both
		/// heading messages must resolve, or neither cell is written.
		/// </summary>
		public void UpdateReviewStatus(int nListType, int nSearchIndex, UtilityLib.Utility.ReviewStatus eReviewStatus, string sReviewingInsts)
		{
			string sName = GetMsg("ListHeadingReview");
			string sInstsName = GetMsg("ListHeadingReviewingInsts");
			ListLib.ListBase lst = GetList((DataLib.HitList.ListType) nListType);
			if ((lst != null) && (sName != null) && (sName != "") && (sInstsName != null) && (sInstsName != ""))
			{
				int nVisual = lst.GetVisualIndex(nSearchIndex);
				string sStatus = "";
				// Only eSubmitted produces text; any other review status clears the review cell
				// while still writing sReviewingInsts.
				if (eReviewStatus == UtilityLib.Utility.ReviewStatus.eSubmitted)
				{
					sStatus = GetMsg("Submitted");
				}
				lst.UpdateCellText(sName, nVisual, sStatus, true);
				lst.UpdateCellText(sInstsName, nVisual, sReviewingInsts, true);
			}
		}
		/// <summary>
		/// Reapplies the current options to every open list window. The options font is copied into
		/// m_ListFont first. If that font is null, no list is touched.
		/// </summary>
		public void ApplyOptions()
		{
			if (m_ParentWnd != null)
			{
				m_ListFont = m_ParentWnd.m_Options.ListFont;

				System.Windows.Forms.Form[] forms = m_ParentWnd.MdiChildren;
				if ((forms != null) && (m_ListFont != null))
				{
					string sName = "";
					for (int i = 0; i < forms.Length; i++)
					{
						sName = forms[i].GetType().Name;
						if (IsKnownListType(sName))
						{
							ListLib.ListBase lst = (ListLib.ListBase) forms[i];
							// Each list's current size and location are saved under its list and
							// truncation types before the new font is applied.
							SaveListSettings((DataLib.HitList.ListType) lst.ListType, (UtilityLib.TruncListType)lst.TruncListType, lst, lst.Size, lst.Location);
							lst.SortSecondary = m_ParentWnd.m_Options.PrimarySortLatin;
							lst.SetFont(m_ListFont);
							lst.Refresh();
						}
					}
				}
			}
		}

		/// <summary>
		/// Stores the record that the next activation-based delete should act on. Setting either
		/// value to -1 makes DeleteSelectedSaveFile and DeleteSelectedCDRecord fall back to the
		/// active list's selection.
		/// </summary>
		public void SetNextEntryToActivate(int nType, int nIndex)
		{
			m_nRecordActivationType = nType;
			m_nRecordActivationIndex = nIndex;
		}
		public void SetVernacularDisplayOrder(ListLib.VernacularOrders eOrder)
		{
		}
		/// <summary>
		/// Reports a 1-based position and the total row count, for example a record at visual row 0
		/// in a 25-row list gives nVisual 1 and nListTotal 25. Both outputs stay -1 and the result
		/// is false when no list is active.
		/// </summary>
		public bool GetListItemInfo(int nSearch, out int nVisual, out int nListTotal)
		{
			bool bRtn = false;
			nVisual = -1;
			nListTotal= -1;

			ListLib.ListBase lst = GetActiveList();
			if (lst != null)
			{
				nVisual = lst.GetVisualIndex(nSearch) + 1;
				nListTotal = lst.RowCount;
				bRtn = true;
			}
			return bRtn;
		}
		/// <summary>
		/// Maps a search offset to a visual row in the list of the given type. It returns -1 unless
		/// both the list window and its HitList exist.
		/// </summary>
		public int GetListVisualIndex(int nListType, int nSearchOffset)
		{
			int nItem = -1;
			ListLib.ListBase lst = GetList((DataLib.HitList.ListType) nListType);
			DataLib.HitList hitList = GetHitList((DataLib.HitList.ListType) nListType);

			if ((lst != null) && (hitList != null))
			{
				// For a brief list that holds full records rather than mini records, the offset is
				// shifted by OffsetWithinGroups - 1. With OffsetWithinGroups 5 and offset 3, for
				// example, the lookup uses 7; OffsetWithinGroups 1 leaves it unchanged.
				if ((hitList.Type == DataLib.HitList.ListType.onlineBibOlucBrief) && (!((DataLib.OnlineWCMiniRecList) hitList).IsMiniRecords))
				{
					nSearchOffset = nSearchOffset + (((DataLib.OnlineWCMiniRecList) hitList).OffsetWithinGroups-1);
				}

				if (nListType == (int) DataLib.HitList.ListType.onlineLinkedBibs)
				{
					nItem = lst.GetVisualIndex(nSearchOffset);

				}
				else
				{
					nItem = lst.GetVisualIndex(nSearchOffset);
				}
			}
			return nItem;
		}
		/// <summary>
		/// Ensures the record at nSearchOffset is selected in the list of the given type. It
		/// returns true if the row is in range, including when it was already selected.
		/// </summary>
		public bool SelectListItem(int nListType, int nSearchOffset)
		{
			bool bRtn = false;
			
			int nVisualIndex = GetListVisualIndex(nListType, nSearchOffset);
			ListLib.ListBase lst = GetList((DataLib.HitList.ListType) nListType);

			// The bounds check rejects the -1 from GetListVisualIndex and any row at or past
			// RowCount. With 10 rows, only visual indexes 0 to 9 are accepted.
			if ((lst != null) && (nVisualIndex >= 0) && (nVisualIndex < lst.RowCount))
			{
				// Selection is requested only for an unselected row, so an existing selection is
				// left as it is.
				if (!lst.IsRowSelected(nVisualIndex))
				{
					lst.SelectRow(nVisualIndex);
				}
				bRtn = true;
			}

			return bRtn;
		}
		public bool UnselectListItem(DataLib.HitList.ListType eListType, int nSearchOffset)
		{
			ListLib.ListBase lst = GetList(eListType);

			bool bRtn = false;
			if (lst != null)
			{
				int nVis = lst.GetVisualIndex(nSearchOffset);
				// The result comes from the list's UnselectRow.
				bRtn = lst.UnselectRow(nVis);
			}
			return bRtn;
		}
		public void DeleteSelectItems(DataLib.HitList.ListType eListType)
		{
			ListLib.ListBase lst = GetList(eListType);
			if (lst != null)
			{
				// The list is refreshed after deletion so the remaining rows are redrawn.
				lst.DeleteSelected();
				lst.Refresh();
			}
		}
		/// <summary>
		/// Deletes either the record named by SetNextEntryToActivate or the active list's
		/// selection. The first path takes precedence whenever both stored values are not -1.
		/// </summary>
		public void DeleteSelectedSaveFile()
		{
			ListLib.ListBase lst = null;

			if ((m_nRecordActivationType != -1) && (m_nRecordActivationIndex != -1))
			{
				// Only the types below map to a list; for any other stored type lst stays null.
				// The stored record is still selected and the pair is still cleared, but no row is
				// deleted.
				switch((DataLib.HitList.ListType) m_nRecordActivationType)
				{
					case DataLib.HitList.ListType.onlineByStatus:
						lst = GetList(DataLib.HitList.ListType.onlineByStatus);
						break;
					case DataLib.HitList.ListType.onlineAuthSave:
						lst = GetList(DataLib.HitList.ListType.onlineAuthSave);
						break;
					case DataLib.HitList.ListType.onlineBibCatSave:
						lst = GetList(DataLib.HitList.ListType.onlineBibCatSave);
						break;
					case DataLib.HitList.ListType.localBib:
						lst = GetList(DataLib.HitList.ListType.localBib);
						break;
					case DataLib.HitList.ListType.localAuth:
						lst = GetList(DataLib.HitList.ListType.localAuth);
						break;
					case DataLib.HitList.ListType.localBibConstantData:
						lst = GetList(DataLib.HitList.ListType.localBibConstantData);
						break;
					case DataLib.HitList.ListType.localAuthConstantData:
						lst = GetList(DataLib.HitList.ListType.localAuthConstantData);
						break;
					case DataLib.HitList.ListType.localBibMCS:
						lst = GetList(DataLib.HitList.ListType.localBibMCS);
						break;
					case DataLib.HitList.ListType.localBibZENDATRA:
						lst = GetList(DataLib.HitList.ListType.localBibZENDATRA);
						break;
					case DataLib.HitList.ListType.onlineAuthByStatus:
						lst = GetList(DataLib.HitList.ListType.onlineAuthByStatus);
						break;
				}

				//Select the activation record...may not be selected.
				SelectListItem(m_nRecordActivationType, m_nRecordActivationIndex);
				m_nRecordActivationType = -1;
				m_nRecordActivationIndex = -1;

				if (lst != null)
				{
					// Deletes the current row, not the selection, so it relies on the row chosen
					// by the SelectListItem call above being current.
					lst.DeleteCurrentRow();
					lst.Refresh();
				}
			}
			else
			{
				lst = GetActiveList();
				if (lst != null)
				{
					// The fallback path accepts only local and save-file list types. Unlike the
					// activation path, onlineByStatus and onlineAuthByStatus are not accepted
					// here.
					if ((lst.ListType == (int) DataLib.HitList.ListType.localBib) ||
						(lst.ListType == (int) DataLib.HitList.ListType.localAuth) ||
						(lst.ListType == (int) DataLib.HitList.ListType.localBibConstantData) ||
						(lst.ListType == (int) DataLib.HitList.ListType.localAuthConstantData) ||
						(lst.ListType == (int) DataLib.HitList.ListType.localBibMCS) ||
						(lst.ListType == (int) DataLib.HitList.ListType.onlineBibCatSave) ||
						(lst.ListType == (int) DataLib.HitList.ListType.onlineAuthSave) ||
						(lst.ListType == (int) DataLib.HitList.ListType.localBibZENDATRA))
					{
						lst.DeleteSelected();
						lst.Refresh();
					}
				}
			}
		}
		/// <summary>
		/// Converts a 1-based visual position to the index used for "X of Y" display. The
		/// conversion happens only for final, paging list types other than onlineBibOlucBrief, and
		/// only when the list exists. For example, nVis 3 returns GetSearchIndex(2). Every other
		/// case, including nVis 0, returns nVis unchanged.
		/// </summary>
		public int GetXofXIndex(int nVis, DataLib.HitList.ListType eType)
		{
			int nRtn = nVis;

			if (IsFinalListType(eType) == true)
			{
				if (IsPagingType(eType) == true)
				{
					ListLib.ListBase lst = GetList(eType);

					if (lst != null)
					{
						if (eType == DataLib.HitList.ListType.onlineBibOlucBrief)
						{
							nRtn = nVis;
						}
						else
						{
							if (nVis > 0)
							{
								nRtn = lst.GetSearchIndex(nVis-1);
							}
						}
					}
				}
				else
				{
					nRtn = nVis;
				}
			}

			return nRtn;
		}
		/// <summary>
		/// Returns true only for the 21 types listed below. Types not in the list, such as
		/// onlineBibOlucGLIMIRBrief and localBibZENDATRA, return false.
		/// </summary>
		public bool IsFinalListType(DataLib.HitList.ListType eType)
		{
			bool bRtn = false;

			switch (eType)
			{
				case DataLib.HitList.ListType.localAuth:
				case DataLib.HitList.ListType.onlineBibOlucBrief:
				case DataLib.HitList.ListType.localBib:
				case DataLib.HitList.ListType.onlineAuthSave:
				case DataLib.HitList.ListType.onlineBibOlucScanTitle:
				case DataLib.HitList.ListType.onlineBibReview:
				case DataLib.HitList.ListType.onlineAuthReview:
				case DataLib.HitList.ListType.onlineAuthHistoryBrief:
				case DataLib.HitList.ListType.onlineBibZENDATRABriefList:
				case DataLib.HitList.ListType.onlineByStatus:
				case DataLib.HitList.ListType.onlineLinkedBibs:
				case DataLib.HitList.ListType.localAuthConstantData:
				case DataLib.HitList.ListType.localBibConstantData:
				case DataLib.HitList.ListType.onlineFENNEBEXBrief:
				case DataLib.HitList.ListType.onlineBibConstantData:
				case DataLib.HitList.ListType.onlineAuthConstantData:
				case DataLib.HitList.ListType.onlineAuthBrief:
				case DataLib.HitList.ListType.onlineNews:
				case DataLib.HitList.ListType.onlineBibMCSTrunc:
				case DataLib.HitList.ListType.onlineBibCatSave:
				case DataLib.HitList.ListType.localBibMCS:
					bRtn = true;
					break;
			}

			return bRtn;
		}
		/// <summary>
		/// Closes every open list window. It returns true if at least one was closed.
		/// </summary>
		public bool CloseAllLists()
		{
			bool bRtn = false;
			if (m_ParentWnd != null)
			{ 
				System.Windows.Forms.Form[] forms = m_ParentWnd.MdiChildren;

				if (forms != null)
				{
					string sName = "";
					// The forms array is read once before the loop, and each list is closed from
					// that array.
					for (int i = 0; i < forms.Length; i++)
					{
						sName = forms[i].GetType().Name;
						if (IsKnownListType(sName))
						{
							ListLib.ListBase lst = (ListLib.ListBase) forms[i];
							if (lst != null)
							{
								lst.Close();
								bRtn = true;
							}
						}
					}
				}
			}
			return bRtn;
		}
		/// <summary>
		/// Like DeleteSelectedSaveFile, but the activation path accepts any stored list type and
		/// deletes without a refresh. The fallback path only acts on local constant-data lists,
		/// where it deletes the selection and refreshes.
		/// </summary>
		public void DeleteSelectedCDRecord()
		{
			ListLib.ListBase lst = null;

			if ((m_nRecordActivationType != -1) && (m_nRecordActivationIndex != -1))
			{
				DataLib.HitList.ListType eType = (DataLib.HitList.ListType) m_nRecordActivationType;

				//Select the activation record...may not be selected.
				SelectListItem(m_nRecordActivationType, m_nRecordActivationIndex);
				// The stored pair is cleared before deletion, so a second call falls through to
				// the active list's selection.
				m_nRecordActivationType = -1;
				m_nRecordActivationIndex = -1;

				lst = GetList(eType);
				if (lst != null)
				{
					lst.DeleteCurrentRow();
				}
			}
			else
			{
				lst = GetActiveList();
				if (lst != null)
				{
					if ((lst.ListType == (int) DataLib.HitList.ListType.localBibConstantData) ||
						(lst.ListType == (int) DataLib.HitList.ListType.localAuthConstantData))
					{
						lst.DeleteSelected();
						lst.Refresh();
					}
				}
			}
		}
		/// <summary>
		/// Closes the group of list windows tied to the active list's HitList, passing
		/// m_sFORCECLOSE to CloseOldLists.
		/// </summary>
		public void CloseActiveListGroup()
		{
			//Get the active list from the desktop.
			ListLib.ListBase lst = GetActiveList();
			if (lst != null)
			{
				DataLib.HitList.ListType eListType = (DataLib.HitList.ListType) (-1);

				//We may be able to close a group of windows
				//form the point we are at.
				eListType = (DataLib.HitList.ListType) lst.ListType;

				//Make sure this list type is known.
				if (eListType != (DataLib.HitList.ListType) (-1))
				{
					//Get the HitList structure for this list type.
					DataLib.HitList hitList = m_HitLists.Get(eListType);

					//Remove the lists.
					if (hitList != null)
					{
						// Nothing is closed when m_HitLists has no entry for the active list's
						// type.
						CloseOldLists(hitList, m_sFORCECLOSE);
					}
				}
			}
		}
		/// <summary>
		/// Returns true as soon as one MDI child has a known list type name; the loop stops at the
		/// first match.
		/// </summary>
		public bool IsListOpen()
		{
			bool bRtn = false;
			if (m_ParentWnd != null)
			{ 
				System.Windows.Forms.Form[] forms = m_ParentWnd.MdiChildren;

				if (forms != null)
				{
					string sName = "";
					for (int i=0; i<forms.Length && !bRtn; i++)
					{
						sName = forms[i].GetType().Name;
						if (IsKnownListType(sName))
						{
							bRtn = true;
							break;
						}
					}
				}
			}
			return bRtn;
		}
		
		/// <summary>
		/// Each CanSortBy method below must stay in step with its SortBy counterpart: a list type
		/// accepted here needs a branch there, or the menu item runs with no effect. Here, the OLUC
		/// brief lists can sort by author only when truncated by title or author.
		/// </summary>
		public bool CanSortByAuthor()
		{
			bool bRtn = false;
			if (m_ParentWnd != null)
			{
				ListLib.ListBase lst = GetActiveList();

				if (lst != null)
				{
					if ((lst.ListType == (int) DataLib.HitList.ListType.onlineByStatus) ||
						(lst.ListType == (int) DataLib.HitList.ListType.localBib) ||
						(lst.ListType == (int) DataLib.HitList.ListType.localBibMCS) ||
						(lst.ListType == (int) DataLib.HitList.ListType.onlineBibCatSave))
					{
						bRtn = true;
					}
					else if ((lst.ListType == (int) DataLib.HitList.ListType.onlineBibOlucBrief) ||
								(lst.ListType == (int) DataLib.HitList.ListType.onlineBibOlucGLIMIRBrief))
					{
						if ((lst.TruncListType == (int) UtilityLib.TruncListType.eTLTitle) ||
							(lst.TruncListType == (int) UtilityLib.TruncListType.eTLAuthor))
						{
							bRtn = true;
						}
					}
				}
			}

			return bRtn;
		}
		/// <summary>
		/// Only the onlineNews list supports this sort; SortByCategory sorts it by the
		/// ListHeadingDate column.
		/// </summary>
		public bool CanSortByCategory()
		{
			bool bRtn = false;
			if (m_ParentWnd != null)
			{
				ListLib.ListBase lst = GetActiveList();

				if (lst != null)
				{
					if (lst.ListType == (int) DataLib.HitList.ListType.onlineNews)
					{
						bRtn = true;
					}
				}
			}

			return bRtn;
		}
		/// <summary>
		/// Constant-data lists, both online and local, can sort by name.
		/// </summary>
		public bool CanSortByCDName()
		{
			bool bRtn = false;
			if (m_ParentWnd != null)
			{
				ListLib.ListBase lst = GetActiveList();

				if (lst != null)
				{
					if ((lst.ListType == (int) DataLib.HitList.ListType.onlineBibConstantData) ||
						(lst.ListType == (int) DataLib.HitList.ListType.onlineAuthConstantData) ||
						(lst.ListType == (int) DataLib.HitList.ListType.localBibConstantData) ||
						(lst.ListType == (int) DataLib.HitList.ListType.localAuthConstantData))
					{
						bRtn = true;
					}
				}
			}

			return bRtn;
		}
		/// <summary>
		/// Brief OLUC lists qualify only for the five truncation types below; a non-truncated brief
		/// list returns false. SortByDate likewise skips eTLNotTrunc.
		/// </summary>
		public bool CanSortByDate()
		{
			bool bRtn = false;
			if (m_ParentWnd != null)
			{
				ListLib.ListBase lst = GetActiveList();

				if (lst != null)
				{
					if ((lst.ListType == (int) DataLib.HitList.ListType.onlineByStatus) || 
						(lst.ListType == (int) DataLib.HitList.ListType.onlineBibZENDATRASaveList) ||
						(lst.ListType == (int) DataLib.HitList.ListType.localBib) ||
						(lst.ListType == (int) DataLib.HitList.ListType.localAuth) ||
						(lst.ListType == (int) DataLib.HitList.ListType.onlineNews) ||
						(lst.ListType == (int) DataLib.HitList.ListType.localBibMCS) ||
						(lst.ListType == (int) DataLib.HitList.ListType.onlineBibCatSave))
					{
						bRtn = true;
					}
					else if ((lst.ListType == (int) DataLib.HitList.ListType.onlineBibOlucBrief) || 
						(lst.ListType == (int) DataLib.HitList.ListType.onlineBibOlucGLIMIRBrief))
					{
						if ((lst.TruncListType == (int) UtilityLib.TruncListType.eTLMainEntry) || 
							(lst.TruncListType == (int) UtilityLib.TruncListType.eTLPubNum) || 
							(lst.TruncListType == (int) UtilityLib.TruncListType.eTLGovDoc) || 
							(lst.TruncListType == (int) UtilityLib.TruncListType.eTLTitle) ||
							(lst.TruncListType == (int) UtilityLib.TruncListType.eTLAuthor))
						{
							bRtn = true;
						}
					}
				}
			}
			return bRtn;
		}
		/// <summary>
		/// Brief OLUC lists qualify when truncated by main entry or government document, or when
		/// not truncated at all; SortByMainEntry picks a different column for the non-truncated
		/// case.
		/// </summary>
		public bool CanSortByMainEntry()
		{
			bool bRtn = false;
			if (m_ParentWnd != null)
			{
				ListLib.ListBase lst = GetActiveList();

				if (lst != null)
				{
					if ((lst.ListType == (int) DataLib.HitList.ListType.onlineLinkedBibs) ||
						(lst.ListType == (int) DataLib.HitList.ListType.localAuth) ||
						(lst.ListType == (int) DataLib.HitList.ListType.onlineAuthSave) ||
						(lst.ListType == (int) DataLib.HitList.ListType.onlineBibZENDATRABriefList))
					{
						bRtn = true;
					}
					else if ((lst.ListType == (int) DataLib.HitList.ListType.onlineBibOlucBrief) ||
								(lst.ListType == (int) DataLib.HitList.ListType.onlineBibOlucGLIMIRBrief))
					{
						if ((lst.TruncListType == (int) UtilityLib.TruncListType.eTLMainEntry) ||
							(lst.TruncListType == (int) UtilityLib.TruncListType.eTLGovDoc) ||
							(lst.TruncListType == (int) UtilityLib.TruncListType.eTLNotTrunc))
						{
							bRtn = true;
						}
					}
				}
			}

			return bRtn;
		}
		/// <summary>
		/// Matches SortByTitle: the fixed types below always qualify. Brief OLUC lists qualify for
		/// the same five truncation types as CanSortByDate.
		/// </summary>
		public bool CanSortByTitle()
		{
			bool bRtn = false;
			if (m_ParentWnd != null)
			{
				ListLib.ListBase lst = GetActiveList();

				if (lst != null)
				{
					if ((lst.ListType == (int) DataLib.HitList.ListType.onlineBibOlucScanTitle) ||
						(lst.ListType == (int) DataLib.HitList.ListType.onlineByStatus) ||
						(lst.ListType == (int) DataLib.HitList.ListType.localBib) || 
						(lst.ListType == (int) DataLib.HitList.ListType.onlineFENNEBEXBrief) ||
						(lst.ListType == (int) DataLib.HitList.ListType.onlineBibMCSTrunc) ||
						(lst.ListType == (int) DataLib.HitList.ListType.onlineNews) ||
						(lst.ListType == (int) DataLib.HitList.ListType.localBibMCS) ||
						(lst.ListType == (int) DataLib.HitList.ListType.onlineBibCatSave))
					{
						bRtn = true;
					}
					else if ((lst.ListType == (int) DataLib.HitList.ListType.onlineBibOlucBrief) ||
						    (lst.ListType == (int) DataLib.HitList.ListType.onlineBibOlucGLIMIRBrief))
					{
						if ((lst.TruncListType == (int) UtilityLib.TruncListType.eTLMainEntry) ||
							(lst.TruncListType == (int) UtilityLib.TruncListType.eTLPubNum) ||
							(lst.TruncListType == (int) UtilityLib.TruncListType.eTLGovDoc) ||
							(lst.TruncListType == (int) UtilityLib.TruncListType.eTLTitle) ||
							(lst.TruncListType == (int) UtilityLib.TruncListType.eTLAuthor))
						{
							bRtn = true;
						}
					}
				}
			}

			return bRtn;
		}
		/// <summary>
		/// Sorts by the column whose heading GetMsg returns for the given key, so the sort column
		/// depends on the localized heading text.
		/// </summary>
		public void SortByAuthor()
		{
			if (m_ParentWnd != null)
			{
				ListLib.ListBase lst = GetActiveList();

				if (lst != null)
				{
					if ((lst.ListType == (int) DataLib.HitList.ListType.onlineByStatus) || 
						(lst.ListType == (int) DataLib.HitList.ListType.localBib) ||
						(lst.ListType == (int) DataLib.HitList.ListType.localBibMCS))
					{
						lst.Sort(GetMsg("ListHeadingContributorSlashCreator"));
					}
					else if (lst.ListType == (int) DataLib.HitList.ListType.onlineBibCatSave)
					{
						// The catalog save list sorts on the combined name-or-245 column, the same
						// one used for title-truncated brief lists below.
						lst.Sort(GetMsg("ListHeadingNameOr245"));
					}
					else if ((lst.ListType == (int) DataLib.HitList.ListType.onlineBibOlucBrief) ||
								(lst.ListType == (int) DataLib.HitList.ListType.onlineBibOlucGLIMIRBrief))
					{
						// A brief list truncated by any other type is not sorted, matching
						// CanSortByAuthor.
						if (lst.TruncListType == (int) UtilityLib.TruncListType.eTLAuthor)
						{
							lst.Sort(GetMsg("ListHeadingName"));
						}
						else if (lst.TruncListType == (int) UtilityLib.TruncListType.eTLTitle)
						{
							lst.Sort(GetMsg("ListHeadingNameOr245"));
						}
					}
				}
			}
		}
		/// <summary>
		/// onlineNews is sorted by its ListHeadingDate column here, the same column SortByDate uses
		/// for that list.
		/// </summary>
		public void SortByCategory()
		{
			if (m_ParentWnd != null)
			{
				ListLib.ListBase lst = GetActiveList();

				if (lst != null)
				{
					if (lst.ListType == (int) DataLib.HitList.ListType.onlineNews)
					{
						lst.Sort(GetMsg("ListHeadingDate"));
					}
				}
			}
		}
		public void SortByCDName()
		{
			if (m_ParentWnd != null)
			{
				ListLib.ListBase lst = GetActiveList();

				if (lst != null)
				{
					if ((lst.ListType == (int) DataLib.HitList.ListType.onlineBibConstantData) ||
						(lst.ListType == (int) DataLib.HitList.ListType.onlineAuthConstantData) || 
						(lst.ListType == (int) DataLib.HitList.ListType.localBibConstantData) || 
						(lst.ListType == (int) DataLib.HitList.ListType.localAuthConstantData))
					{
						// All four constant-data list types sort on the ListHeadingName column.
						lst.Sort(GetMsg("ListHeadingName"));
					}
				}
			}
		}
		public void SortByDate()
		{
			if (m_ParentWnd != null)
			{
				ListLib.ListBase lst = GetActiveList();

				if (lst != null)
				{
					// Each list type sorts on its own date column: the ZENDATRA save list on
					// dates, by-status lists on modified, localAuth on date/time added, and the
					// rest on ListHeadingDate.
					switch (lst.ListType)
					{
						case (int) DataLib.HitList.ListType.onlineBibZENDATRASaveList:
						{
							lst.Sort(GetMsg("ListHeadingDates"));
							break;
						}
						case (int) DataLib.HitList.ListType.onlineByStatus:
						{
							lst.Sort(GetMsg("ListHeadingModified"));
							break;
						}
						case (int) DataLib.HitList.ListType.localBib:
						{
							lst.Sort(GetMsg("ListHeadingDate"));
							break;
						}
						case (int) DataLib.HitList.ListType.localAuth:
						{
							lst.Sort(GetMsg("ListHeadingDateTimeAdded"));
							break;
						}
						case (int) DataLib.HitList.ListType.onlineNews:
						{
							lst.Sort(GetMsg("ListHeadingDate"));
							break;
						}
						case (int) DataLib.HitList.ListType.onlineBibCatSave:
						{
							lst.Sort(GetMsg("ListHeadingDate"));
							break;
						}
						case (int) DataLib.HitList.ListType.localBibMCS:
						{
							lst.Sort(GetMsg("ListHeadingDate"));
							break;
						}
						case (int) DataLib.HitList.ListType.onlineBibOlucBrief:
						case (int) DataLib.HitList.ListType.onlineBibOlucGLIMIRBrief:
						{
							// Non-truncated brief lists are left unsorted, which keeps this
							// consistent with CanSortByDate.
							if (lst.TruncListType != (int) UtilityLib.TruncListType.eTLNotTrunc)
							{
								lst.Sort(GetMsg("ListHeadingDate"));
							}
							break;
						}
					}
				}
			}
		}
		public void SortByMainEntry()
		{
			if (m_ParentWnd != null)
			{
				ListLib.ListBase lst = GetActiveList();

				if (lst != null)
				{
					switch (lst.ListType)
					{
						case (int) DataLib.HitList.ListType.localAuth:
						{
							lst.Sort(GetMsg("ListHeadingMainEntry"));
							break;
						}
						case (int) DataLib.HitList.ListType.onlineLinkedBibs:
						{
							lst.Sort(GetMsg("ListHeadingDescription"));
							break;
						}
						case (int) DataLib.HitList.ListType.onlineAuthSave:
						{
							// The author save list uses its own ASFListMainEntry heading key
							// rather than ListHeadingMainEntry.
							lst.Sort(GetMsg("ASFListMainEntry"));
							break;
						}
						case (int) DataLib.HitList.ListType.onlineBibZENDATRABriefList:
						{
							lst.Sort(GetMsg("ListHeadingMainEntry"));
							break;
						}
						case (int) DataLib.HitList.ListType.onlineBibOlucBrief:
						case (int) DataLib.HitList.ListType.onlineBibOlucGLIMIRBrief:
						{
							// Truncation by main entry or government document sorts on the
							// main-entry column; a non-truncated list sorts on its description
							// column; any other truncation leaves the order unchanged.
							if ((lst.TruncListType == (int) UtilityLib.TruncListType.eTLMainEntry) ||
									(lst.TruncListType == (int) UtilityLib.TruncListType.eTLGovDoc))
							{
								lst.Sort(GetMsg("ListHeadingMainEntry"));
							}
							else if (lst.TruncListType == (int) UtilityLib.TruncListType.eTLNotTrunc)
							{
								lst.Sort(GetMsg("ListHeadingDescription"));
							}
							break;
						}
					}
				}
			}
		}
		public void SortByTitle()
		{
			if (m_ParentWnd != null)
			{
				ListLib.ListBase lst = GetActiveList();

				if (lst != null)
				{
					switch (lst.ListType)
					{
						//Visual list
						case (int) DataLib.HitList.ListType.onlineBibOlucScanTitle:
						{
							// Scan-title and FENNEBEX brief lists use the results column as their
							// title column.
							lst.Sort(GetMsg("ListHeadingResults"));
							break;
						}
						//Visual list
						case (int) DataLib.HitList.ListType.onlineFENNEBEXBrief: 
						{
							lst.Sort(GetMsg("ListHeadingResults"));
							break;
						}
						//Visual list
						case (int) DataLib.HitList.ListType.onlineNews:
						{
							lst.Sort(GetMsg("ListHeadingTitle"));
							break;
						}
						//Visual list
						case (int) DataLib.HitList.ListType.onlineByStatus:
						case (int) DataLib.HitList.ListType.onlineBibMCSTrunc:
						{
							lst.Sort(GetMsg("ListHeadingTitle"));
							break;
						}
						//Visual list
						case (int) DataLib.HitList.ListType.localBib:
						{
							lst.Sort(GetMsg("ListHeadingTitle"));
							break;
						}
						//Visual list
						case (int) DataLib.HitList.ListType.onlineBibCatSave:
						{
							lst.Sort(GetMsg("ListHeadingTitle"));
							break;
						}
						//Visual list
						case (int) DataLib.HitList.ListType.localBibMCS:
						{
							lst.Sort(GetMsg("ListHeadingTitle"));
							break;
						}
						//Visual list
						case (int) DataLib.HitList.ListType.onlineBibOlucBrief:
						case (int) DataLib.HitList.ListType.onlineBibOlucGLIMIRBrief:
						{
							//Visual list
							if (lst.TruncListType != (int) UtilityLib.TruncListType.eTLNotTrunc)
							{
								lst.Sort(GetMsg("ListHeadingTitle"));
							}
							break;
						}
					}
				}
			}
		}
		/// <summary>
		/// Moves to the first item and shows it. With more than one row selected in a multi-select
		/// list, the first selected row becomes current; otherwise row 0 does. Unlike GetNextItem
		/// and GetPrevItem, it neither pauses macro recording nor records an event.
		/// </summary>
		public bool GetFirstItem()
		{
			bool bRtn = false;
			if (m_ParentWnd != null)
			{
				ListLib.ListBase lst = GetActiveList();

				if ((lst != null) && (lst.RowCount > 0))
				{
					if (lst.MultiSelect && (lst.GetSelectedCount() > 1))
					{
						lst.SetFirstSelectedRow();
					}
					else
					{
						lst.CurrentRow = 0;
					}

					//Determine the list type.
					DataLib.HitList.ListType type = (DataLib.HitList.ListType) lst.ListType;

					//Set appropriate flag
					switch (type)
					{
						// One of three selection flags is set by list type; other types set none.
						// The flags are only set to true here and are not cleared in this code.
						case DataLib.HitList.ListType.onlineBibOlucScanTitle:
						case DataLib.HitList.ListType.onlineAuthBrief:
						case DataLib.HitList.ListType.onlineAuthRootScan:
						{
							m_bAuthListSelection = true;
							break;
						}
						case DataLib.HitList.ListType.onlineBibZENDATRASaveList:
						case DataLib.HitList.ListType.onlineFENNEBEXBrief:
						case DataLib.HitList.ListType.onlineBibOlucGLIMIRBrief:
						{
							m_bOlucListSelection = true;
							break;
						}
						case DataLib.HitList.ListType.onlineBibZENDATRAGroupList:
						case DataLib.HitList.ListType.onlineBibOlucGroup:
						{
							m_bZENDATRAListSelection = true;
							break;
						}
					}

					//Get the hitlist structure.
					DataLib.HitList hitList = m_HitLists.Get(type);

					//Get the search index.
					int nSearchIndex = lst.GetSearchIndex(lst.CurrentRow);

					//Show the item.
					bRtn = ListGetItem(hitList, nSearchIndex, lst.CurrentRow, lst.RowCount, false);
				}
			}
			return bRtn;
		}
		/// <summary>
		/// Advances to the next item and shows it, falling back to the top-most list when none is
		/// active. It returns false when there is nowhere to move.
		/// </summary>
		public bool GetNextItem()
		{
			bool bRtn = false;
			if (m_ParentWnd != null)
			{
				ListLib.ListBase lst = GetActiveList();

				if (lst == null)
				{
					lst = GetTopMostList();
				}

				if (lst != null)
				{
					bool bMove = false;
					//First we check to see if we have more than one item selected.

					if (lst.GetSelectedCount() > 1)
					{
						// With several rows selected, stepping moves through the selection only;
						// SetNextSelectedRow returning false at the end means no move.
						if (lst.SetNextSelectedRow())
						{
							bMove = true;
						}
					}
					else if ((lst.RowCount > 0) && (lst.CurrentRow < (lst.RowCount - 1)))
					{
						bMove = true;
						lst.CurrentRow++;
					}

					if (bMove)
					{
						DataLib.HitList.ListType listType = (DataLib.HitList.ListType) lst.ListType;

						//Get the hitlist structure.
						DataLib.HitList hitList = m_HitLists.Get(listType);

						//Set appropriate flag
						switch (listType)
						{
							case DataLib.HitList.ListType.onlineBibOlucScanTitle:
							case DataLib.HitList.ListType.onlineAuthBrief:
							case DataLib.HitList.ListType.onlineAuthRootScan:
							{
								m_bAuthListSelection = true;
								break;
							}
							case DataLib.HitList.ListType.onlineBibZENDATRASaveList:
							case DataLib.HitList.ListType.onlineFENNEBEXBrief:
							case DataLib.HitList.ListType.onlineBibOlucGLIMIRBrief:
							{
								m_bOlucListSelection = true;
								break;
							}
							case DataLib.HitList.ListType.onlineBibZENDATRAGroupList:
							case DataLib.HitList.ListType.onlineBibOlucGroup:
							{
								m_bZENDATRAListSelection = true;
								break;
							}
						}

						// Recording is paused on both the manager flag and the record manager
						// while the item is shown. Both are reset afterwards, and a single
						// GetNextItem event is recorded for the step.
						m_bPauseMacroRecording = true;
						m_ParentWnd.m_RecordManager.MacroRecordingPaused = true;

						//Get the search index.
						int nSearchIndex = lst.GetSearchIndex(lst.CurrentRow);

						//Show the item.
						bRtn = ListGetItem(hitList, nSearchIndex, lst.CurrentRow, lst.RowCount, false);

						m_bPauseMacroRecording = false;
						m_ParentWnd.m_RecordManager.MacroRecordingPaused = false;

						RecordListEvent("GetNextItem", -1, false);
					}
				}
			}
			return bRtn;
		}
		/// <summary>
		/// Mirror of GetNextItem going backwards: it walks back through a multi-row selection, or
		/// otherwise decrements the current row while it is above 0.
		/// </summary>
		public bool GetPrevItem()
		{
			bool bRtn = false;
			if (m_ParentWnd != null)
			{
				ListLib.ListBase lst = GetActiveList();

				if (lst == null)
				{
					lst = GetTopMostList();
				}

				if (lst != null)
				{
					bool bMove = false;
					//First we check to see if we have more than one item selected.
					if (lst.GetSelectedCount() > 1)
					{
						if (lst.SetPreviousSelectedRow())
						{
							bMove = true;
						}
					}
					else if ((lst.RowCount > 0) && (lst.CurrentRow > 0))
					{
						bMove = true;
						lst.CurrentRow--;
					}

					if (bMove)
					{
						//Determine the list type.
						DataLib.HitList.ListType listType = (DataLib.HitList.ListType) lst.ListType;

						//Get the hitlist structure.
						DataLib.HitList hitList = m_HitLists.Get(listType);

						//Set appropriate flag
						switch (listType)
						{
							case DataLib.HitList.ListType.onlineBibOlucScanTitle:
							case DataLib.HitList.ListType.onlineAuthBrief:
							case DataLib.HitList.ListType.onlineAuthRootScan:
							{
								m_bAuthListSelection = true;
								break;
							}
							case DataLib.HitList.ListType.onlineBibZENDATRASaveList:
							case DataLib.HitList.ListType.onlineFENNEBEXBrief:
							case DataLib.HitList.ListType.onlineBibOlucGLIMIRBrief:
							{
								m_bOlucListSelection = true;
								break;
							}
							case DataLib.HitList.ListType.onlineBibZENDATRAGroupList:
							case DataLib.HitList.ListType.onlineBibOlucGroup:
							{
								m_bZENDATRAListSelection = true;
								break;
							}
						}

						// Recording is paused around the display in the same order as in
						// GetNextItem, then one GetPrevItem event is recorded.
						m_bPauseMacroRecording = true;
						m_ParentWnd.m_RecordManager.MacroRecordingPaused = true;

						//Get the search index.
						int nSearchIndex = lst.GetSearchIndex(lst.CurrentRow);

						//Show the item.
						bRtn = ListGetItem(hitList, nSearchIndex, lst.CurrentRow, lst.RowCount, false);

						m_bPauseMacroRecording = false;
						m_ParentWnd.m_RecordManager.MacroRecordingPaused = false;

						RecordListEvent("GetPrevItem", -1, false);
					}
				}
			}
			return bRtn;
		}
		
		/// <summary>
		/// Fetches the selected search indexes and the HitList, but only for local and save-file
		/// list types. The result is true as soon as the type matches, even if aSelected or hitList
		/// is null, so callers must still check both outputs.
		/// </summary>
		public bool GetLocalListSelectedIndexs(out int[] aSelected, out DataLib.HitList hitList)
		{
			bool bRtn = false;
			aSelected = null;
			hitList = null;
			if (m_ParentWnd != null)
			{
				ListLib.ListBase lst = GetActiveList();
				if (lst != null)
				{
					if ((lst.ListType == (int) DataLib.HitList.ListType.localBib) ||
						(lst.ListType == (int) DataLib.HitList.ListType.localBibConstantData) ||
						(lst.ListType == (int) DataLib.HitList.ListType.localAuthConstantData) ||
						(lst.ListType == (int) DataLib.HitList.ListType.localAuth) ||
						(lst.ListType == (int) DataLib.HitList.ListType.localBibMCS) ||
						(lst.ListType == (int) DataLib.HitList.ListType.localBibZENDATRA) ||
						(lst.ListType == (int) DataLib.HitList.ListType.onlineAuthSave) ||
						(lst.ListType == (int) DataLib.HitList.ListType.onlineBibCatSave))
					{
						bRtn = true;
						aSelected = lst.GetSelectedSearchIndexs();

						//Get the HitList structure for this list.
						hitList = m_HitLists.Get((DataLib.HitList.ListType) lst.ListType);

						if ((aSelected != null) && (hitList != null))
						{
							bRtn = true;
						}
					}
				}
			}
			return bRtn;
		}
		/// <summary>
		/// Same as GetLocalListSelectedIndexs for any active list type. A true result again does
		/// not guarantee non-null outputs.
		/// </summary>
		public bool GetListSelectedIndexs(out int[] aSelected, out DataLib.HitList hitList)
		{
			bool bRtn = false;
			aSelected = null;
			hitList = null;
			if (m_ParentWnd != null)
			{
				ListLib.ListBase lst = GetActiveList();
				if (lst != null)
				{
					bRtn = true;
					aSelected = lst.GetSelectedSearchIndexs();

					//Get the HitList structure for this list.
					hitList = m_HitLists.Get((DataLib.HitList.ListType) lst.ListType);

					if ((aSelected != null) && (hitList != null))
					{
						bRtn = true;
					}
				}
			}
			return bRtn;
		}
		public int[] GetSelectedSearchIndexs()
		{
			int[] aSelected = null;
			if (m_ParentWnd != null)
			{
				// The parent window is activated before the active list is read; when no list is
				// active, the top-most list is used instead.
				m_ParentWnd.Activate();
				ListLib.ListBase lst = GetActiveList();

				if (lst == null)
				{
					lst = GetTopMostList();
				}

				if (lst != null)
				{
					aSelected = lst.GetSelectedSearchIndexs();
				}
			}
			return aSelected;
		}
		/// <summary>
		/// Checks the given type first and falls back to ePrevType only when that check fails and
		/// ePrevType is not the -1 sentinel.
		/// </summary>
		public bool IsNextActive(DataLib.HitList.ListType eType, DataLib.HitList.ListType ePrevType)
		{
			bool bRtn = IsGetNextActive(eType);
			if (bRtn == false)
			{
				if ((int) ePrevType != -1)
				{
					bRtn = IsGetNextActive(ePrevType);
				}
			}

			return bRtn;
		}
		/// <summary>
		/// Same fallback rule as IsNextActive, applied to the previous-item check.
		/// </summary>
		public bool IsPrevActive(DataLib.HitList.ListType eType, DataLib.HitList.ListType ePrevType)
		{
			bool bRtn = IsGetPrevActive(eType);
			if (bRtn == false)
			{
				if ((int) ePrevType != -1)
				{
					bRtn = IsGetPrevActive(ePrevType);
				}
			}
			return bRtn;
		}
	}
}
