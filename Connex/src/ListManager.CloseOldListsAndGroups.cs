/*
 * Decides which open list windows to close when a new hit list of a given type is opened, and
 * finds, reads and steps through the list windows held as MDI children of m_ParentWnd. A window
 * counts as a list only when IsKnownListType accepts its runtime class name. Its ListType integer
 * is the key used to fetch the backing HitList from m_HitLists. Item loading goes from a window's
 * visual row, through GetSearchIndex, to ListGetItem. The close rules for online scan and brief
 * lists also read the shared flags m_bOlucSrcFromList and m_bAuthSrcFromList and the marker ID
 * m_sFORCECLOSE.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

using DataLib;
using ListLib;
using CatRecordLib;
using UtilityLib;
using MacroEventLib;
using LabelEditorLib;
using TemplateEditor;

using System.Security.Cryptography;

namespace Connex
{
	/// <summary>
	/// Summary description for ListManager.
	/// </summary>
	partial class ListManager
	{
		/// <summary>
		/// Each simple CloseOld method closes the given window only when both the incoming type and
		/// the window's own ListType equal one fixed type, so opening a new local authority list
		/// replaces an open one of the same kind and leaves all other windows alone. sNewID is not
		/// read here.
		/// </summary>
		private void CloseOldLocalAuthLists(DataLib.HitList.ListType eNewType, ListBase list, string sNewID)
		{
			if ( eNewType == HitList.ListType.localAuth )
			{
				if ( list.ListType == (int)HitList.ListType.localAuth )
				{
					list.Close();
				}
			}
		}

		/// <summary>
		/// Same-type replacement for local bibliographic constant data lists.
		/// </summary>
		private void CloseOldLocalBibCDLists(DataLib.HitList.ListType eNewType, ListBase list, string sNewID)
		{
			if ( eNewType == HitList.ListType.localBibConstantData )
			{
				if ( list.ListType == (int)HitList.ListType.localBibConstantData )
				{
					list.Close();
				}
			}
		}

		private void CloseOldLocalAuthCDLists(DataLib.HitList.ListType eNewType, ListBase list, string sNewID)
		{
			if ( eNewType == HitList.ListType.localAuthConstantData )
			{
				if ( list.ListType == (int)HitList.ListType.localAuthConstantData )
				{
					list.Close();
				}
			}
		}

		private void CloseOldNewsLists(DataLib.HitList.ListType eNewType, ListBase list, string sNewID)
		{
			if ( eNewType == HitList.ListType.onlineNews )
			{
				if ( list.ListType == (int)HitList.ListType.onlineNews )
				{
					list.Close();
				}
			}
		}

		private void CloseOldLinkBibLists(DataLib.HitList.ListType eNewType, ListBase list, string sNewID)
		{
			if ( eNewType == HitList.ListType.onlineLinkedBibs )
			{
				if ( list.ListType == (int)HitList.ListType.onlineLinkedBibs )
				{
					list.Close();
				}
			}
		}

		/// <summary>
		/// Catalog save lists and by-status lists count as one family: opening either type closes
		/// an open window of either type, so only one of the two stays open.
		/// </summary>
		private void CloseOldSaveFileLists(DataLib.HitList.ListType eNewType, ListBase list, string sNewID)
		{
			if ( eNewType == HitList.ListType.onlineBibCatSave ||
				 eNewType == HitList.ListType.onlineByStatus )
			{
				if ( list.ListType == (int)HitList.ListType.onlineBibCatSave ||
					 list.ListType == (int)HitList.ListType.onlineByStatus )
				{
					list.Close();
				}
			}
		}

		private void CloseOldConstantDataLists(DataLib.HitList.ListType eNewType, ListBase list, string sNewID)
		{
			if ( eNewType == HitList.ListType.onlineBibConstantData )
			{
				if ( list.ListType == (int)HitList.ListType.onlineBibConstantData )
				{
					list.Close();
				}
			}
		}

		/// <summary>
		/// The authority counterpart of the save-file rule: onlineAuthSave and onlineAuthByStatus
		/// replace each other in both directions.
		/// </summary>
		private void CloseOldAuthSaveFileLists(DataLib.HitList.ListType eNewType, ListBase list, string sNewID)
		{
			if ( eNewType == HitList.ListType.onlineAuthSave ||
				 eNewType == HitList.ListType.onlineAuthByStatus )
			{
				if ( list.ListType == (int)HitList.ListType.onlineAuthSave ||
					 list.ListType == (int)HitList.ListType.onlineAuthByStatus )
				{
					list.Close();
				}
			}
		}

		private void CloseOldAuthConstantDataLists(DataLib.HitList.ListType eNewType, ListBase list, string sNewID)
		{
			if ( eNewType == HitList.ListType.onlineAuthConstantData )
			{
				if ( list.ListType == (int)HitList.ListType.onlineAuthConstantData )
				{
					list.Close();
				}
			}
		}

		/// <summary>
		/// Takes the whole HitList rather than just its type, because the brief and GLIMIR cases
		/// also read IsFromGroupList. Example: a new onlineBibOlucBrief list with IsFromGroupList
		/// true, while m_bOlucSrcFromList is true, closes only an old onlineBibOlucBrief window and
		/// keeps the scan title, group and GLIMIR brief windows open.
		/// </summary>
		private void CloseOldOlucLists(DataLib.HitList hitList, ListBase list, string sNewID)
		{
			switch(hitList.Type)
			{
				// A new scan title starts a fresh chain, so every window in the Oluc chain closes:
				// scan title, group, brief and GLIMIR brief.
				case HitList.ListType.onlineBibOlucScanTitle:
					if ( HitList.ListType.onlineBibOlucScanTitle     == (HitList.ListType)list.ListType ||
						 HitList.ListType.onlineBibOlucGroup       == (HitList.ListType)list.ListType ||
						 HitList.ListType.onlineBibOlucBrief  == (HitList.ListType)list.ListType ||
						 HitList.ListType.onlineBibOlucGLIMIRBrief   == (HitList.ListType)list.ListType )
					{
						list.Close();
					}
					break;
				
				// The parent scan title window survives when the search came from a list
				// (m_bOlucSrcFromList) or when sNewID is the m_sFORCECLOSE marker. The group,
				// brief and GLIMIR brief windows always close.
				case HitList.ListType.onlineBibOlucGroup:
					if ( HitList.ListType.onlineBibOlucScanTitle == (HitList.ListType)list.ListType &&
						 m_bOlucSrcFromList == false                            &&
						 sNewID != m_sFORCECLOSE)
					{
						list.Close();
					}
					if ( HitList.ListType.onlineBibOlucGroup      == (HitList.ListType)list.ListType ||
						 HitList.ListType.onlineBibOlucBrief == (HitList.ListType)list.ListType ||
						 HitList.ListType.onlineBibOlucGLIMIRBrief  == (HitList.ListType)list.ListType )
					{
						list.Close();
					}
					break;

				// The scan title rule matches the group case. An old group window stays only when
				// the new brief list was opened from a group list. An old brief window always
				// closes, and a GLIMIR brief window closes unless the source was a list.
				case HitList.ListType.onlineBibOlucBrief:
					if ( HitList.ListType.onlineBibOlucScanTitle == (HitList.ListType)list.ListType &&
						 m_bOlucSrcFromList == false                            &&
						 sNewID != m_sFORCECLOSE)
					{
						list.Close();
					}

					// When the brief list came from a group list, the group window stays open so
					// that GetNextGroup and GetPreviousGroup can still step through its rows.
					if ( HitList.ListType.onlineBibOlucGroup == (HitList.ListType)list.ListType &&
						 hitList.IsFromGroupList == false)
					{
						list.Close();
					}
					if (HitList.ListType.onlineBibOlucBrief == (HitList.ListType)list.ListType )
					{
						list.Close();
					}
					if ( HitList.ListType.onlineBibOlucGLIMIRBrief == (HitList.ListType)list.ListType &&
						 m_bOlucSrcFromList == false)
					{
						list.Close();
					}
					break;
				
				// Linked bibliographic results close the whole Oluc chain, the same as a new scan
				// title.
				case HitList.ListType.onlineLinkedBibs:
					if ( HitList.ListType.onlineBibOlucScanTitle     == (HitList.ListType)list.ListType ||
						 HitList.ListType.onlineBibOlucGroup       == (HitList.ListType)list.ListType ||
						 HitList.ListType.onlineBibOlucBrief  == (HitList.ListType)list.ListType ||
						 HitList.ListType.onlineBibOlucGLIMIRBrief   == (HitList.ListType)list.ListType )
					{
						list.Close();
					}
					break;
				
				// Follows the brief case for scan title and group windows, but closes both brief
				// and GLIMIR brief windows with no further condition.
				case HitList.ListType.onlineBibOlucGLIMIRBrief:
					if ( HitList.ListType.onlineBibOlucScanTitle == (HitList.ListType)list.ListType &&
						 m_bOlucSrcFromList == false                            &&
						 sNewID != m_sFORCECLOSE)
					{
						list.Close();
					}
					if ( HitList.ListType.onlineBibOlucGroup == (HitList.ListType)list.ListType &&
						 hitList.IsFromGroupList == false)
					{
						list.Close();
					}
					if ( HitList.ListType.onlineBibOlucBrief == (HitList.ListType)list.ListType ||
						 HitList.ListType.onlineBibOlucGLIMIRBrief  == (HitList.ListType)list.ListType )
					{
						list.Close();
					}
					break;
				
				default:
					break;
			}
		}
		
		/// <summary>
		/// At most one of the three blocks runs, because eNewType matches at most one of their
		/// types. Expanded scan closes brief and expanded scan; root scan closes all three
		/// authority views; brief keeps its parent scan windows only under the m_bAuthSrcFromList
		/// or force-close rule.
		/// </summary>
		private void CloseOldAuthLists(DataLib.HitList.ListType eNewType, ListBase list, string sNewID)
		{
			if ( eNewType == HitList.ListType.onlineAuthExpandedScan )
			{
				if ( list.ListType == (int)HitList.ListType.onlineAuthBrief ||
					 list.ListType == (int)HitList.ListType.onlineAuthExpandedScan )
				{
					list.Close();
				}
			}
			if ( eNewType == HitList.ListType.onlineAuthRootScan )
			{
				if ( list.ListType == (int)HitList.ListType.onlineAuthRootScan ||
					 list.ListType == (int)HitList.ListType.onlineAuthBrief ||
					 list.ListType == (int)HitList.ListType.onlineAuthExpandedScan )
				{
					list.Close();
				}
			}
			if ( eNewType == HitList.ListType.onlineAuthBrief )
			{
				bool bViewChanged = false;
				// bViewChanged marks that the window is a parent scan view (root or expanded)
				// rather than an older brief list.
				if ( list.ListType == (int)HitList.ListType.onlineAuthRootScan ||
					 list.ListType == (int)HitList.ListType.onlineAuthExpandedScan )
				{
					bViewChanged = true;
				}

				if ( bViewChanged )
				{
					// The parent scan closes only when the search did not come from a list and
					// sNewID is not m_sFORCECLOSE. Otherwise it stays open under the new brief
					// list.
					if( m_bAuthSrcFromList == false && sNewID != m_sFORCECLOSE)
					{
						list.Close();
					}
				}

				// A previous authority brief window is always replaced, whatever the flags.
				if ( list.ListType == (int)HitList.ListType.onlineAuthBrief)
				{
					list.Close();
				}
			}
		}
		
		private void CloseOldFENNEBEXLists(DataLib.HitList.ListType eNewType, ListBase list, string sNewID)
		{
			if ( eNewType == HitList.ListType.onlineFENNEBEXBrief)
			{
				if ( list.ListType == (int)HitList.ListType.onlineFENNEBEXBrief)
				{
					list.Close();
				}
			}
		}

		/// <summary>
		/// Follows the same pattern as CloseOldAuthLists with one parent level (root scan) above
		/// the brief list. It reads the same m_bAuthSrcFromList flag as the authority lists.
		/// </summary>
		private void CloseOldAuthHistoryLists(DataLib.HitList.ListType eNewType, ListBase list, string sNewID)
		{
			if ( eNewType == HitList.ListType.onlineAuthHistoryRootScan)
			{
				if ( list.ListType == (int)HitList.ListType.onlineAuthHistoryRootScan ||
					 list.ListType == (int)HitList.ListType.onlineAuthHistoryBrief)
				{
					list.Close();
				}
			}
			if ( eNewType == HitList.ListType.onlineAuthHistoryBrief )
			{
				bool bViewChanged = false;
				if ( list.ListType == (int)HitList.ListType.onlineAuthHistoryRootScan )
				{
					bViewChanged = true;
				}

				if ( bViewChanged )
				{
					if( m_bAuthSrcFromList == false && sNewID != m_sFORCECLOSE)
					{
						list.Close();
					}
				}

				if ( list.ListType == (int)HitList.ListType.onlineAuthHistoryBrief)
				{
					list.Close();
				}
			}
		}

		private void CloseOldOnlineMCSCatLists(DataLib.HitList.ListType eNewType, ListBase list, string sNewID)
		{
			if ( eNewType == HitList.ListType.onlineBibMCSTrunc )
			{
				if ( list.ListType == (int)HitList.ListType.onlineBibMCSTrunc )
				{
					list.Close();
				}
			}
		}

		private void CloseOldLocalMCSCatLists(DataLib.HitList.ListType eNewType, ListBase list, string sNewID)
		{
			if ( eNewType == HitList.ListType.localBibMCS )
			{
				if ( list.ListType == (int)HitList.ListType.localBibMCS )
				{
					list.Close();
				}
			}
		}

		private void CloseOldLocalZENDATRALists(DataLib.HitList.ListType eNewType, ListBase list, string sNewID)
		{
			if ( eNewType == HitList.ListType.localBibZENDATRA )
			{
				if ( list.ListType == (int)HitList.ListType.localBibZENDATRA )
				{
					list.Close();
				}
			}
		}

		private void CloseOldOnlineZENDATRASaveLists(DataLib.HitList.ListType eNewType, ListBase list, string sNewID)
		{
			if ( eNewType == HitList.ListType.onlineBibZENDATRASaveList )
			{
				if ( list.ListType == (int)HitList.ListType.onlineBibZENDATRASaveList )
				{
					list.Close();
				}
			}
		}

		private void CloseOldZENDATRASaveFileLists(DataLib.HitList.ListType eNewType, ListBase list, string sNewID)
		{
			if ( eNewType == HitList.ListType.onlineBibZENDATRASaveList )
			{
				if ( list.ListType == (int)HitList.ListType.onlineBibZENDATRASaveList )
				{
					list.Close();
				}
			}
		}

		/// <summary>
		/// Picks, among all MDI children, the window with the smallest nonzero ActivationZOrder
		/// below 999, and sets retList or retRec from it. Only the seven listed local, save and
		/// ZENDATRA types can become retList. A list of another type still lowers maxZ and clears
		/// the editor pick, but leaves retList as it was. The ref arguments are never reset at
		/// entry, so a non-null value passed in counts toward the result.
		/// </summary>
		public bool GetTopMostCDTarget(ref ListBase retList, ref CatRecord retRec)
		{
			string            childName = "";
			int               maxZ      = 999; //higher number is closer to the surface
			RecordEditor      re    = null;

			if(m_ParentWnd != null)
			{
				Form [] ar = m_ParentWnd.MdiChildren;
				if(ar != null)
				{
					RecordEditor re2 = null;
					for(int i = 0; i < ar.Length; ++i)
					{
						childName = ar[i].GetType().Name;
						// Example: a local bib list with order 5 is met first, so maxZ becomes 5
						// and retList is that list. A RecordEditor with order 3 then wins (3 < 5),
						// clears retList and leaves re set, so the editor's active record is
						// returned.
						if(IsKnownListType(childName))
						{
							ListBase list = (ListLib.ListBase)ar[i];
							if(list != null)
							{
								// An ActivationZOrder of 0 is skipped, so windows with that value
								// can never be chosen.
								if(list.ActivationZOrder < maxZ && list.ActivationZOrder != 0)
								{
									HitList.ListType eType = (HitList.ListType)list.ListType;
									switch(eType)
									{
										case HitList.ListType.localBib:
										case HitList.ListType.localAuth:
										case HitList.ListType.onlineBibCatSave:
										case HitList.ListType.onlineAuthSave:
										case HitList.ListType.localBibMCS:
										case HitList.ListType.onlineBibZENDATRASaveList:
										case HitList.ListType.localBibZENDATRA:
											retList = list;
											break;
										default:
											break;
									}
									maxZ = list.ActivationZOrder;
									// A list above the editor found so far takes over, so the
									// editor picked earlier is dropped.
									re2 = null;
									re = null;
								}
							}
						}
						else if(childName == "RecordEditor")
						{
							// Uses the short runtime class name, so only a form whose class is
							// exactly named RecordEditor is treated as an editor here.
							re2 = (RecordEditor)m_ParentWnd.MdiChildren[i];
							if(re2.ActivationZOrder < maxZ && re2.ActivationZOrder != 0)
							{
								re = re2;
								maxZ = re2.ActivationZOrder;
								retList = null;
							}
						}
					}
				}
			}

			// The record is resolved only after the scan, so it comes from the single editor that
			// won and not from every editor met on the way.
			if(re != null)
			{
				retRec = m_ParentWnd.m_RecordManager.GetActiveRecord(re);
			}
			// True when either output is set. With retList left null and no editor chosen, a
			// retRec passed in non-null still yields true.
			return (retRec != null || retList != null);
		}

		/// <summary>
		/// Returns the known list window found last in the MdiChildren array. The loop runs
		/// backwards and stops at the first match. It returns null when the parent window is
		/// missing or no child is a known list.
		/// </summary>
		public ListBase GetTopMostList()
		{
			ListBase activeList = null;
			string childName = "";

			if(m_ParentWnd != null)
			{
				Form [] ar = m_ParentWnd.MdiChildren;
				if(ar != null)
				{
					for(int i = ar.Length-1; i >= 0 && activeList == null; --i)
					{
						childName = ar[i].GetType().Name;
						if(IsKnownListType(childName))
						{
							activeList = (ListBase)ar[i];
						}
					}
				}
			}
			return activeList;
		}

		/// <summary>
		/// Returns the first window in MdiChildren order whose ListType equals eType, or null. Any
		/// further windows of the same type are ignored.
		/// </summary>
		public ListBase GetList(DataLib.HitList.ListType eType)
		{
			ListBase activeList = null;
			string childName    = "";

			if(m_ParentWnd != null)
			{
				Form [] ar = m_ParentWnd.MdiChildren;
				if(ar != null)
				{
					for(int i = 0; i < ar.Length && activeList == null; ++i)
					{
						childName = ar[i].GetType().Name;
						if(IsKnownListType(childName))
						{
							ListBase list = (ListLib.ListBase)ar[i];
							if(list.ListType == (int)eType)
							{
								activeList = list;
							}
						}
					}
				}
			}
			return activeList;
		}

		/// <summary>
		/// Only the active MDI child is checked. If it is a record editor or any other non-list
		/// form, the result is null, even when list windows are open behind it.
		/// </summary>
		public ListBase GetActiveList()
		{
			ListBase activeList = null;
			if(m_ParentWnd != null)
			{
				Form form = m_ParentWnd.ActiveMdiChild;
				if(form != null)
				{
					string childName = form.GetType().Name;
					if(IsKnownListType(childName))
					{
						activeList = (ListBase)form;
					}
				}
			}
			return activeList;
		}

		/// <summary>
		/// Returns -1, cast to ListType, as a marker when no list window is active. GetHitList and
		/// GetActiveHitList test for that marker.
		/// </summary>
		public DataLib.HitList.ListType GetActiveListType()
		{
			DataLib.HitList.ListType eActiveType = (DataLib.HitList.ListType)(-1);
			ListBase list = GetActiveList();
			if(list != null)
			{
				eActiveType = (HitList.ListType)list.ListType;
			}
			return eActiveType;
		}

		public DataLib.HitList GetHitList(DataLib.HitList.ListType eType)
		{
			DataLib.HitList hitList = null;

			// The -1 marker is not looked up in m_HitLists, so it gives null straight away.
			if(eType != (HitList.ListType)(-1))
			{
				hitList = m_HitLists.Get(eType);
			}
			return hitList;
		}

		public DataLib.HitList GetActiveHitList()
		{
			DataLib.HitList hitList = null;
			DataLib.HitList.ListType eActiveType = GetActiveListType();
			if(eActiveType != (HitList.ListType)(-1))
			{
				hitList = m_HitLists.Get(eActiveType);
			}
			return hitList;
		}

		/// <summary>
		/// True for exactly thirteen types, the brief, save, status, constant data, news and
		/// truncated lists. Scan, group and local types give false.
		/// </summary>
		public bool IsPagingType(DataLib.HitList.ListType eType)
		{
			bool bIsPageable = false;
			if( eType == HitList.ListType.onlineAuthBrief ||
				eType == HitList.ListType.onlineBibConstantData    ||
				eType == HitList.ListType.onlineNews            ||
				eType == HitList.ListType.onlineBibCatSave        ||
				eType == HitList.ListType.onlineAuthConstantData||
				eType == HitList.ListType.onlineAuthSave    ||
				eType == HitList.ListType.onlineAuthByStatus ||
				eType == HitList.ListType.onlineByStatus  ||
				eType == HitList.ListType.onlineBibOlucBrief  ||
				eType == HitList.ListType.onlineBibOlucGLIMIRBrief   ||
				eType == HitList.ListType.onlineFENNEBEXBrief           ||
				eType == HitList.ListType.onlineBibMCSTrunc ||
				eType == HitList.ListType.onlineAuthHistoryBrief)
			{
				bIsPageable = true;
			}
			return bIsPageable;
		}

		/// <summary>
		/// Blank input and input that will not parse both give 0, so callers cannot tell "0" from
		/// an error. Example: " 42 " trims to 42; "12a" or "99999999999" throws inside Parse, shows
		/// the message and returns 0. sInt must not be null, since Trim is called on it.
		/// </summary>
		private int ParseNumber(string sInt)
		{
			int num = 0;
			sInt = sInt.Trim();
			if(sInt.Length > 0)
			{
				try
				{
					num = Int32.Parse(sInt);
				}
				catch
				{
					MessageBox.Show(m_ParentWnd, GetMsg("GenericError") + " (l-4)", Client.app.AppName);
				}
			}
			return num;
		}

		/// <summary>
		/// With several rows selected, the current row first moves to the first selected row.
		/// Otherwise the current row is used as it stands. The visual row is mapped to the hit
		/// list's index through GetSearchIndex before ListGetItem loads it.
		/// </summary>
		public bool GetFirstSelectedItem()
		{
			bool bFoundItem = false;
			if(m_ParentWnd != null)
			{
				ListBase list = GetActiveList();
				if(list != null)
				{
					if(list.RowCount > 0)
					{
						DataLib.HitList.ListType eActiveType = (HitList.ListType)list.ListType;
						DataLib.HitList hitList = m_HitLists.Get(eActiveType);

						if(list.MultiSelect == true && list.GetSelectedCount() > 1)
						{
							list.SetFirstSelectedRow();
						}
						int nFilterIndex = list.GetSearchIndex(list.CurrentRow);
						bFoundItem = ListGetItem(hitList, nFilterIndex, list.CurrentRow, list.RowCount, false);
					}
				}
			}
			return bFoundItem;
		}

		/// <summary>
		/// Unlike GetFirstSelectedItem, this falls back to the top-most list window when no list is
		/// active. It does something only for multi-select lists with more than one row selected.
		/// </summary>
		public bool GetNextSelectedItem()
		{
			bool bFoundItem = false;
			if(m_ParentWnd != null)
			{
				ListBase list = GetActiveList();
				if(list == null)
				{
					list = GetTopMostList();
				}
				if(list != null)
				{
					if(list.RowCount > 0)
					{
						DataLib.HitList.ListType eActiveType = (HitList.ListType)list.ListType;
						DataLib.HitList hitList = m_HitLists.Get(eActiveType);

						if(list.MultiSelect == true && list.GetSelectedCount() > 1)
						{
							int nCurrentRow = list.CurrentRow;
							list.SetNextSelectedRow();
							// An item is loaded only if the current row moved forward. Example:
							// with rows 2 and 5 selected and the current row at 5, a call that
							// leaves it at 5 or puts it back to 2 returns false, which ends the
							// run through the selection.
							if(list.CurrentRow > nCurrentRow)
							{
								int nFilterIndex = list.GetSearchIndex(list.CurrentRow);
								bFoundItem = ListGetItem(hitList, nFilterIndex, list.CurrentRow, list.RowCount, false);
							}
						}
					}
				}
			}
			return bFoundItem;
		}

		/// <summary>
		/// nVisualIdx is 1-based: 1 maps to row 0. CurrentRow and the count display are updated
		/// before the range check, so they change even when no item is loaded.
		/// </summary>
		public bool GetItem(int nVisualIdx)
		{
			bool bFoundItem = false;
			if(m_ParentWnd != null)
			{
				ListBase list = GetTopMostList();
				if(list != null)
				{
					DataLib.HitList.ListType eActiveType = (HitList.ListType)list.ListType;
					DataLib.HitList hitList = m_HitLists.Get(eActiveType);

					nVisualIdx--;
					list.CurrentRow = nVisualIdx;
					int nFilterIndex = list.GetSearchIndex(nVisualIdx);
					int nPosInLot = GetXofXRecordNumber(list, nVisualIdx);
					SetCountDisplay(nPosInLot, list.RowCount);

					// The item loads only when the row is inside the list and the search index is
					// positive. A search index of 0 or below leaves bFoundItem false.
					if((nVisualIdx < list.RowCount) &&
					   (nFilterIndex > 0))
					{
						bFoundItem = ListGetItem(hitList, nFilterIndex, list.CurrentRow, list.RowCount, false);
					}
				}
			}
			return bFoundItem;
		}

		/// <summary>
		/// Nothing happens unless macro recording is on (Recording == 1) and not paused.
		/// m_ParentWnd is read without a null check, so it must be set before the call.
		/// </summary>
		public void RecordListEvent(string sEventText, int nParm, bool bUseParam)
		{
			if(m_ParentWnd.m_Oml.Recording == 1 && !m_bPauseMacroRecording)
			{
				MacroCookie cookie = new MacroCookie(sEventText, "");

				if(bUseParam)
				{
					// The integer goes to the macro as its decimal text, for example 7 becomes
					// "7", typed as a string parameter.
					string sParm = string.Format("{0}", nParm);
					cookie.AddParameter(sParm, MacroCookie.Type.String);
				}

				// The event is raised on the parent's handler only when one is attached. Otherwise
				// the cookie is built and dropped.
				if(m_ParentWnd.m_MacroEvent != null)
				{
					MacroEventArgs e = new MacroEventArgs(cookie);
					m_ParentWnd.m_MacroEvent(this, e);
				}
			}
		}

		/// <summary>
		/// A switch to brief view is offered only for OnlineMCSBrief, OnlineZendatraBrief and
		/// OnlineMCSETAS lists that are currently in truncated view.
		/// </summary>
		public bool CanSwitchToBriefList()
		{
			bool bCanSwitch = false;
			ListBase list = GetActiveList();
			if(list != null)
			{
				if(list.ListType == (int)HitList.ListType.onlineBibOlucBrief)
				{
					// The explicit cast needs m_HitLists to hold an OnlineWCMiniRecList for this
					// type. Any other stored type would throw InvalidCastException here.
					OnlineWCMiniRecList hitList = (OnlineWCMiniRecList)m_HitLists.Get((HitList.ListType)list.ListType);
					if(hitList != null)
					{
						if(hitList.CurrentView == HitList.WCMiniRecListView.eTruncated)
						{
							bCanSwitch = true;
						}
					}
				}
				else if(list.ListType == (int)HitList.ListType.onlineBibZENDATRABriefList)
				{
					OnlineZENDATRABriefList hitList = (OnlineZENDATRABriefList)m_HitLists.Get((HitList.ListType)list.ListType);
					if(hitList != null)
					{
						if(hitList.CurrentView == HitList.WCMiniRecListView.eTruncated)
						{
							bCanSwitch = true;
						}
					}
				}
                else if (list.ListType == (int)HitList.ListType.onlineBibOlucGLIMIRBrief)
                {
                    OnlineWCGlimirRecList hitList = (OnlineWCGlimirRecList)m_HitLists.Get((HitList.ListType)list.ListType);
                    if (hitList != null)
                    {
                        if (hitList.CurrentView == HitList.WCMiniRecListView.eTruncated)
                        {
                            bCanSwitch = true;
                        }
                    }
                }
            }
			return bCanSwitch;
		}

		/// <summary>
		/// Mirrors CanSwitchToBriefList for the same three list types: true only when the backing
		/// hit list is currently in brief view.
		/// </summary>
		public bool CanSwitchToTruncatedList()
		{
			bool bCanSwitch = false;
			ListBase list = GetActiveList();
			if(list != null)
			{
				if(list.ListType == (int)HitList.ListType.onlineBibOlucBrief)
				{
					OnlineWCMiniRecList hitList = (OnlineWCMiniRecList)m_HitLists.Get((HitList.ListType)list.ListType);
					if(hitList != null)
					{
                        if (hitList.CurrentView == HitList.WCMiniRecListView.eBrief)
                        {
                            bCanSwitch = true;
                        }
                    }
				}
				else if(list.ListType == (int)HitList.ListType.onlineBibZENDATRABriefList)
				{
					OnlineZENDATRABriefList hitList = (OnlineZENDATRABriefList)m_HitLists.Get((HitList.ListType)list.ListType);
					if(hitList != null)
					{
						if(hitList.CurrentView == HitList.WCMiniRecListView.eBrief)
						{
							bCanSwitch = true;
						}
					}
				}
                else if (list.ListType == (int)HitList.ListType.onlineBibOlucGLIMIRBrief)
                {
                    OnlineWCGlimirRecList hitList = (OnlineWCGlimirRecList)m_HitLists.Get((HitList.ListType)list.ListType);
                    if (hitList != null)
                    {
                        if (hitList.CurrentView == HitList.WCMiniRecListView.eBrief)
                        {
                            bCanSwitch = true;
                        }
                    }
                }
            }
			return bCanSwitch;
		}

		/// <summary>
		/// For each supported type, this runs only from truncated view. It closes the current
		/// windows through CloseOldLists, using the hit list's own Id, and then opens the brief
		/// view of the same hit list.
		/// </summary>
		public void SwitchToBriefList()
		{
			ListBase list = GetActiveList();
			if(list != null)
			{
				if(list.ListType == (int)HitList.ListType.onlineBibOlucBrief)
				{
					OnlineWCMiniRecList hitList = (OnlineWCMiniRecList)m_HitLists.Get((HitList.ListType)list.ListType);
					if(hitList != null)
					{
						if(hitList.CurrentView == HitList.WCMiniRecListView.eTruncated)
						{
							// resetFormWindowState is false only when the active child exists and
							// is not maximized. With no active child, or a maximized one, it stays
							// true and is passed to the open call.
							bool resetFormWindowState = true;
							Form activeChildForm = m_ParentWnd.ActiveMdiChild;
							if(activeChildForm != null)
							{
								if(activeChildForm.WindowState != FormWindowState.Maximized)
								{
									resetFormWindowState = false;
								}
							}
							CloseOldLists(hitList, hitList.Id);
							OpenOlucBriefList(hitList, resetFormWindowState, false);
						}
					}
				}
				else if(list.ListType == (int)HitList.ListType.onlineBibZENDATRABriefList)
				{
					OnlineZENDATRABriefList hitList = (OnlineZENDATRABriefList)m_HitLists.Get((HitList.ListType)list.ListType);
					if(hitList != null)
					{
						if(hitList.CurrentView == HitList.WCMiniRecListView.eTruncated)
						{
							bool resetFormWindowState = true;
							Form activeChildForm = m_ParentWnd.ActiveMdiChild;
							if(activeChildForm != null)
							{
								if(activeChildForm.WindowState != FormWindowState.Maximized)
								{
									resetFormWindowState = false;
								}
							}
							CloseOldLists(hitList, hitList.Id);
							OpenZENDATRABriefList(hitList, resetFormWindowState, false);
						}
					}
				}
                else if (list.ListType == (int)HitList.ListType.onlineBibOlucGLIMIRBrief)
                {
                    OnlineWCGlimirRecList hitList = (OnlineWCGlimirRecList)m_HitLists.Get((HitList.ListType)list.ListType);
                    if (hitList != null)
                    {
                        if (hitList.CurrentView == HitList.WCMiniRecListView.eTruncated)
                        {
                            bool resetFormWindowState = true;
                            Form activeChildForm = m_ParentWnd.ActiveMdiChild;
                            if (activeChildForm != null)
                            {
                                if (activeChildForm.WindowState != FormWindowState.Maximized)
                                {
                                    resetFormWindowState = false;
                                }
                            }
                            CloseOldLists(hitList, hitList.Id);
                            OpenGlimirBriefList(hitList, resetFormWindowState, false);
                        }
                    }
                }
            }
		}

		/// <summary>
		/// The reverse of SwitchToBriefList: it runs only from brief view and reopens the same hit
		/// list in truncated view. The close call comes before the open call, as in the brief
		/// switch.
		/// </summary>
		public void SwitchToTruncatedList()
		{
			ListBase list = GetActiveList();
			if(list != null)
			{
				if(list.ListType == (int)HitList.ListType.onlineBibOlucBrief)
				{
					OnlineWCMiniRecList hitList = (OnlineWCMiniRecList)m_HitLists.Get((HitList.ListType)list.ListType);
					if(hitList != null)
					{
						if(hitList.CurrentView == HitList.WCMiniRecListView.eBrief)
						{
							bool resetFormWindowState = true;
							Form activeChildForm = m_ParentWnd.ActiveMdiChild;
							if(activeChildForm != null)
							{
								if(activeChildForm.WindowState != FormWindowState.Maximized)
								{
									resetFormWindowState = false;
								}
							}
							CloseOldLists(hitList, hitList.Id);
							OpenOlucTruncatedList(hitList, resetFormWindowState, false);
						}
					}
				}
				else if(list.ListType == (int)HitList.ListType.onlineBibZENDATRABriefList)
				{
					OnlineZENDATRABriefList hitList = (OnlineZENDATRABriefList)m_HitLists.Get((HitList.ListType)list.ListType);
					if(hitList != null)
					{
						if(hitList.CurrentView == HitList.WCMiniRecListView.eBrief)
						{
							bool resetFormWindowState = true;
							Form activeChildForm = m_ParentWnd.ActiveMdiChild;
							if(activeChildForm != null)
							{
								if(activeChildForm.WindowState != FormWindowState.Maximized)
								{
									resetFormWindowState = false;
								}
							}
							CloseOldLists(hitList, hitList.Id);
							OpenZENDATRATruncatedList(hitList, resetFormWindowState, false);
						}
					}
				}
                else if (list.ListType == (int)HitList.ListType.onlineBibOlucGLIMIRBrief)
                {
                    OnlineWCGlimirRecList hitList = (OnlineWCGlimirRecList)m_HitLists.Get((HitList.ListType)list.ListType);
                    if (hitList != null)
                    {
                        if (hitList.CurrentView == HitList.WCMiniRecListView.eBrief)
                        {
                            bool resetFormWindowState = true;
                            Form activeChildForm = m_ParentWnd.ActiveMdiChild;
                            if (activeChildForm != null)
                            {
                                if (activeChildForm.WindowState != FormWindowState.Maximized)
                                {
                                    resetFormWindowState = false;
                                }
                            }
                            CloseOldLists(hitList, hitList.Id);
                            OpenGlimirTruncatedList(hitList, resetFormWindowState, false);
                        }
                    }
                }
            }
		}

		/// <summary>
		/// Applies only to brief lists that were opened from a group list. It then checks the
		/// matching group window (Oluc or ZENDATRA) rather than the active list itself.
		/// </summary>
		public bool CanGetNextGroup()
		{
			bool bCanGetNext = false;
			ListBase list = GetActiveList();
			if(list != null)
			{
				if(list.ListType == (int)HitList.ListType.onlineBibOlucBrief)
				{
					OnlineWCMiniRecList hitList = (OnlineWCMiniRecList)m_HitLists.Get((HitList.ListType)list.ListType);
					if(hitList != null)
					{
						if(hitList.IsFromGroupList)
						{
							list = GetList(HitList.ListType.onlineBibOlucGroup);
							if(list != null)
							{
								// Example: a group list with 4 rows and CurrentRow 3 gives 3 < 3,
								// which is false, so there is no next group. CurrentRow 2 gives
								// true.
								if(list.CurrentRow < (list.RowCount - 1))
								{
									bCanGetNext = true;
								}
							}
						}
					}
				}
				else if(list.ListType == (int)HitList.ListType.onlineBibZENDATRABriefList)
				{
					OnlineZENDATRABriefList hitList = (OnlineZENDATRABriefList)m_HitLists.Get((HitList.ListType)list.ListType);
					if(hitList != null)
					{
						if(hitList.IsFromGroupList)
						{
							list = GetList(HitList.ListType.onlineBibZENDATRAGroupList);
							if(list != null)
							{
								if(list.CurrentRow < (list.RowCount - 1))
								{
									bCanGetNext = true;
								}
							}
						}
					}
				}
			}
			return bCanGetNext;
		}

		/// <summary>
		/// Same checks as CanGetNextGroup, but asks whether the group window has a row before the
		/// current one (CurrentRow &gt; 0).
		/// </summary>
		public bool CanGetPreviousGroup()
		{
			bool bCanGetPrevious = false;
			ListBase list = GetActiveList();
			if(list != null)
			{
				if(list.ListType == (int)HitList.ListType.onlineBibOlucBrief)
				{
					OnlineWCMiniRecList hitList = (OnlineWCMiniRecList)m_HitLists.Get((HitList.ListType)list.ListType);
					if(hitList != null)
					{
						if(hitList.IsFromGroupList)
						{
							list = GetList(HitList.ListType.onlineBibOlucGroup);
							if(list != null)
							{
								if(list.CurrentRow > 0)
								{
									bCanGetPrevious = true;
								}
							}
						}
					}
				}
				else if(list.ListType == (int)HitList.ListType.onlineBibZENDATRABriefList)
				{
					OnlineZENDATRABriefList hitList = (OnlineZENDATRABriefList)m_HitLists.Get((HitList.ListType)list.ListType);
					if(hitList != null)
					{
						if(hitList.IsFromGroupList)
						{
							list = GetList(HitList.ListType.onlineBibZENDATRAGroupList);
							if(list != null)
							{
								if(list.CurrentRow > 0)
								{
									bCanGetPrevious = true;
								}
							}
						}
					}
				}
			}
			return bCanGetPrevious;
		}

		/// <summary>
		/// Group stepping defaults to OnlineMCS. It uses OnlineZendatra when the active list is an ZENDATRA
		/// brief list or, when no list is active, when the active record is an ZENDATRA record.
		/// </summary>
		private HitList.ListType GetGroupType()
		{
			HitList.ListType eListType = HitList.ListType.onlineBibOlucGroup;
			ListBase list = GetActiveList();
			if(list != null)
			{
				if(list.ListType == (int)HitList.ListType.onlineBibZENDATRABriefList)
				{
					eListType = HitList.ListType.onlineBibZENDATRAGroupList;
					list = null;
				}
			}
			else
			{
				CatRecord rec = m_ParentWnd.m_RecordManager.GetActiveRecord();
				if(rec != null)
				{
					if(rec.IsZENDATRARecord())
					{
						eListType = HitList.ListType.onlineBibZENDATRAGroupList;
						rec = null;
					}
				}
			}
			return eListType;
		}

		/// <summary>
		/// Steps the group window (chosen by GetGroupType) one row forward and loads that group's
		/// item. It returns false when the window is missing, empty or already on its last row.
		/// </summary>
		public bool GetNextGroup()
		{
			bool bGotItem = false;
			if(m_ParentWnd != null)
			{
				// The parent window is activated first. After that the active child may change,
				// which affects what GetGroupType then sees.
				m_ParentWnd.Activate();
				HitList.ListType eListType = GetGroupType();
				ListBase list = GetList(eListType);
				if(list != null)
				{
					bool bMoved = false;
					if(list.RowCount > 0)
					{
						if(list.CurrentRow < (list.RowCount - 1))
						{
							bMoved = true;
							int nCurrentRow = list.CurrentRow;
							nCurrentRow++;
							list.SetCurrentRow(nCurrentRow);
						}
					}

					if(bMoved)
					{
						HitList hitList = m_HitLists.Get(eListType);
						// The selection flag for the group family is set before ListGetItem runs.
						// These methods only set the flags and never clear them.
						if(eListType == HitList.ListType.onlineBibOlucGroup)
						{
							m_bOlucListSelection = true;
						}
						else if(eListType == HitList.ListType.onlineBibZENDATRAGroupList)
						{
							m_bZENDATRAListSelection = true;
						}
						int nFilterIndex = list.GetSearchIndex(list.CurrentRow);
						bGotItem = ListGetItem(hitList, nFilterIndex, list.CurrentRow, list.RowCount, false);
					}
				}
			}
			return bGotItem;
		}

		/// <summary>
		/// Mirror of GetNextGroup: it moves one row back and stops at row 0 with a false result.
		/// </summary>
		public bool GetPreviousGroup()
		{
			bool bGotItem = false;
			if(m_ParentWnd != null)
			{
				m_ParentWnd.Activate();
				HitList.ListType eListType = GetGroupType();
				ListBase list = GetList(eListType);
				if(list != null)
				{
					bool bMoved = false;
					if(list.RowCount > 0)
					{
						if(list.CurrentRow > 0)
						{
							bMoved = true;
							int nCurrentRow = list.CurrentRow;
							nCurrentRow--;
							list.SetCurrentRow(nCurrentRow);
						}
					}

					if(bMoved)
					{
						HitList hitList = m_HitLists.Get(eListType);
						if(eListType == HitList.ListType.onlineBibOlucGroup)
						{
							m_bOlucListSelection = true;
						}
						else if(eListType == HitList.ListType.onlineBibZENDATRAGroupList)
						{
							m_bZENDATRAListSelection = true;
						}
						int nFilterIndex = list.GetSearchIndex(list.CurrentRow);
						bGotItem = ListGetItem(hitList, nFilterIndex, list.CurrentRow, list.RowCount, false);
					}
				}
			}
			return bGotItem;
		}

		/// <summary>
		/// Closes every known list window whose ListType equals eListType exactly. Other windows,
		/// and types related to the given one, are left open.
		/// </summary>
		public void CloseLists(HitList.ListType eListType)
		{
			if(m_ParentWnd != null)
			{
				Form [] forms = m_ParentWnd.MdiChildren;
				if(forms != null)
				{
					for(int i = 0; i < forms.Length; ++i)
					{
						if(IsKnownListType(forms[i].GetType().Name))
						{
							ListBase list = (ListLib.ListBase)forms[i];
							if(list.ListType == (int)eListType)
							{
								list.Close();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Closes the child views that belong under a parent list type. Example: an authority root
		/// scan closes both expanded scan and brief windows, while an expanded scan closes only
		/// brief windows. Types not listed close nothing.
		/// </summary>
		public void CloseOldChildLists(HitList.ListType eParentType)
		{
			switch(eParentType)
			{
				case HitList.ListType.onlineBibOlucGroup:
					CloseLists(HitList.ListType.onlineBibOlucBrief);
					break;
				
				case HitList.ListType.onlineBibOlucScanTitle:
					CloseLists(HitList.ListType.onlineBibOlucBrief);
					CloseLists(HitList.ListType.onlineBibOlucGLIMIRBrief);
					break;
				
				case HitList.ListType.onlineAuthRootScan:
					CloseLists(HitList.ListType.onlineAuthExpandedScan);
					CloseLists(HitList.ListType.onlineAuthBrief);
					break;
				
				case HitList.ListType.onlineAuthExpandedScan:
					CloseLists(HitList.ListType.onlineAuthBrief);
					break;

				case HitList.ListType.onlineAuthHistoryRootScan:
					CloseLists(HitList.ListType.onlineAuthHistoryBrief);
					break;

				case HitList.ListType.onlineBibZENDATRAGroupList:
					CloseLists(HitList.ListType.onlineBibZENDATRABriefList);
					break;
				
				case HitList.ListType.onlineBibZENDATRAScanList:
					CloseLists(HitList.ListType.onlineBibZENDATRABriefList);
					break;
				
				case HitList.ListType.onlineBibOlucGLIMIRBrief:
					CloseLists(HitList.ListType.onlineBibOlucBrief);
					break;
				
				default:
					break;
			}
		}

		/// <summary>
		/// nHitListIndex is 1-based and is passed on minus one. For example, 3 invalidates entry 2
		/// of the hit list. Types other than the three listed are ignored.
		/// </summary>
		public void InvalidateRecordInList(int nHitListIndex, HitList.ListType listType, CatRecord newRecord)
		{
			HitList hitList = null;
			switch(listType)
			{
				case HitList.ListType.onlineBibOlucBrief:
					hitList = (OnlineWCMiniRecList)m_HitLists.Get(listType);
					// For the Oluc brief and GLIMIR brief lists, nothing is invalidated while the
					// list holds mini records (IsMiniRecords true).
					if(hitList != null && ((OnlineWCMiniRecList)hitList).IsMiniRecords == false)
					{
						((OnlineWCMiniRecList)hitList).InvalidateRecordInList(nHitListIndex-1);
					}
					break;
				
				case HitList.ListType.onlineBibOlucGLIMIRBrief:
                    hitList = (OnlineWCGlimirRecList)m_HitLists.Get(listType);
                    if (hitList != null && ((OnlineWCGlimirRecList)hitList).IsMiniRecords == false)
                    {
                        ((OnlineWCGlimirRecList)hitList).InvalidateRecordInList(nHitListIndex - 1);
                    }
                    break;
				
				// The MCS truncated list is invalidated whenever it exists, with no mini-record
				// check.
				case HitList.ListType.onlineBibMCSTrunc:
					hitList = (OnlineMCSCatTruncList)m_HitLists.Get(listType);
					if(hitList != null)
					{
						((OnlineMCSCatTruncList)hitList).InvalidateRecordInList(nHitListIndex-1);
					}
					break;
				
				default:
					break;
			}
		}
	}
}
