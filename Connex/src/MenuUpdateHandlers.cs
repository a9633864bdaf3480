/*
 * Decides whether each named menu item should be enabled, using the active record, the active
 * list, the logon state, user rights and application options held by the desktop object.
 * GetMenuEnableState maps a menu name string to one private getter. Most getters read the active
 * record from the record manager or the active list from a list manager. The record and list
 * action rules combine a bit mask built by the SetStateBits overloads with a lookup in the states
 * table, then add fallbacks and exclusions of their own. The public EnableAction overloads expose
 * the same rules for a given record or list. The controlled heading tags are loaded only by the
 * three-argument constructor, and the two all-menus flags override every result at the end of
 * GetMenuEnableState.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Security;
using System.IO;
using System.Text;
using System.Net.Http;

using DataLib;
using CatRecordLib;
using ListLib;
using UtilityLib;
using ConnexionUISchema;
using LabelEditorLib;


namespace Connex
{
    /// <summary>
    /// Summary description for MenuHandlers
    /// </summary>
    class MenuUpdateHandlers
    {			
        /// <summary>
        /// Tag text compared with characters 2 to 4 of each variable field string when deciding
        /// whether Delete Holdings applies to an editable record that is neither held nor locked
        /// for merge.
        /// </summary>
        private const string				m_sField951 = "951";

        /// <summary>
        /// Desktop object that supplies logon state, options, user information, the active MDI
        /// child and its own list manager. Most getters dereference it without a null check, so it
        /// must be set before GetMenuEnableState is called.
        /// </summary>
        private AppDesktop					m_appDesktop;
        /// <summary>
        /// Source of the active record for nearly every getter. Many getters test it for null and
        /// treat a missing manager the same as having no record open.
        /// </summary>
        private RecordManager				m_RecordManager;
        /// <summary>
        /// List manager read directly by the copy, move, export and merge rules. The other list
        /// checks go through the desktop's own list manager instead, and the appDesktop setter
        /// overwrites this field with that one.
        /// </summary>
        private ListManager					m_ListManager;
        /// <summary>
        /// Lookup table that maps a combined state value and an action label to an enabled flag.
        /// DoEnableAction, the default branch of the record EnableAction and the list EnableAction
        /// all end in its EnableAction call.
        /// </summary>
        private StatesTable					m_StatesMap	= new StatesTable();
        /// <summary>
        /// Heading tags read from the settings file. It stays null when the setting is missing or
        /// empty, or when the parameterless constructor is used, and then both controllability
        /// checks return false.
        /// </summary>
        private string[]					m_sControlledHeadingTags;
        /// <summary>
        /// When true, GetMenuEnableState skips its whole switch, so the item is off unless the
        /// enable-all flag is also set.
        /// </summary>
        private bool						m_bDisableAllMenus;
        /// <summary>
        /// When true, GetMenuEnableState returns true for every name, including unknown names, and
        /// even when the disable-all flag is set.
        /// </summary>
        private bool						m_bEnableAllMenus;


       /// <summary>
       /// Leaves every field except the states table unset, and the controlled tag list is never
       /// loaded. The appDesktop and recordManager setters must be called before any menu state is
       /// requested.
       /// </summary>
       public MenuUpdateHandlers()
        {

        }

		/// <summary>
		/// The collaborators are stored before the tag list is loaded, so that a missing setting
		/// can show its message with the desktop as owner window and caption source.
		/// </summary>
		public MenuUpdateHandlers(AppDesktop app, RecordManager recMgr, ListManager listMgr)
		{
			m_appDesktop		= app;
			m_RecordManager		= recMgr;
			m_ListManager		= listMgr;
            InitControlledTagsCheck();
		}
		/// <summary>
		/// Write-only. It also replaces the stored list manager with the desktop's list manager, so
		/// setting it after construction discards any list manager passed to the constructor.
		/// </summary>
		public AppDesktop appDesktop
		{
			set
			{
				m_appDesktop = value;
                m_ListManager = m_appDesktop.m_ListManager;
			}
		}
		/// <summary>
		/// Write-only. It lets the record source be swapped after construction without reloading
		/// the controlled tag list.
		/// </summary>
		public RecordManager recordManager
		{
			set
			{
				m_RecordManager = value;
			}
		}
		/// <summary>
		/// Write-only switch, read both before the switch and in the final expression of
		/// GetMenuEnableState.
		/// </summary>
		public bool DisableAllMenus
		{
			set
			{
				m_bDisableAllMenus = value;
			}
		}
		/// <summary>
		/// Write-only switch that forces every GetMenuEnableState result to true, including results
		/// for unknown menu names.
		/// </summary>
		public bool EnableAllMenuItems
		{
			set
			{
				m_bEnableAllMenus = value;
			}
		}
        /// <summary>
        /// Loads the comma-separated controlled heading tag list. Both the settings key and its
        /// fallback value are resource strings looked up with AppDesktop.m_ci. A null setting shows
        /// the InfoFileMissing message when a desktop is set, and an empty setting leaves the list
        /// null.
        /// </summary>
        private void InitControlledTagsCheck()
        {
            //Get The controlled tags names for the current system from the XML setting file.
            string sConnexXMLPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            // The folder is found by cutting at the last directory separator. A location with no
            // separator skips the whole load and leaves the tag list null.
            int index = sConnexXMLPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            if (index > -1)
            {
                // The settings file is expected in the same folder as the executing assembly. For
                // example, a location of <folder>\Connex.exe becomes <folder>\ConnexInfo.xml.
                sConnexXMLPath = System.IO.Path.Combine(sConnexXMLPath.Substring(0, index), "ConnexInfo.xml");
                ProfileSettings profileSettings = new ProfileSettings(sConnexXMLPath);
                if (profileSettings != null)
                {
                    string strKeyName = AppDesktop.m_SystemResourceMgr.GetString("sysCtrlableTags", AppDesktop.m_ci);
                    string strDefaultName = AppDesktop.m_SystemResourceMgr.GetString("sysAllowTags", AppDesktop.m_ci);
                    // GetSetting receives the key and a fallback value. A null result is the only
                    // case that shows a message, and an empty result is silently ignored.
                    string strAllowTags = profileSettings.GetSetting(strKeyName, strDefaultName);
                    if (strAllowTags == null)
                    {
                        string strMsg = AppDesktop.m_MessageResourceMgr.GetString("InfoFileMissing", AppDesktop.m_ci);
                        if (m_appDesktop != null)
                        {
                            // The message appears only when a desktop is set. With no desktop the
                            // method falls through and the list stays null.
                            MessageBox.Show(m_appDesktop, strMsg, m_appDesktop.AppName);
                            return;
                        }
                    }
                    else if (strAllowTags.Length > 0)
                    {
                        // Splits on commas only, so "100,110,600" gives three tags. Surrounding
                        // spaces stay part of each tag, and consecutive commas produce empty
                        // entries.
                        m_sControlledHeadingTags = strAllowTags.Split(new char[] { ',' });
                    }
                }
            }
        }

        /// <summary>
        /// Reads the NoActionsIfHeld option. The holdings rules and the replace-and-update rule use
        /// it to refuse records whose Held flag is set. It dereferences the desktop without a null
        /// check.
        /// </summary>
        private bool IsFinalActionsDisabled()
        {
            return m_appDesktop.m_Options.NoActionsIfHeld;
        }
        /// <summary>
        /// Builds the state mask for a list from the logon bit and bits for the list type. For
        /// example, a logged-on onlineBibOlucBrief list gives eOnline | eOnlineList. Types missing
        /// from the switch, and the two online constant-data types, contribute only the logon bit.
        /// A null desktop or list gives 0.
        /// </summary>
        private long SetStateBits(ListBase list)
        {
			long lStates = 0;
			if (m_appDesktop == null || list == null)
				return lStates;

			//Get the Logon status.
			if (m_appDesktop.LoggedOn)
				lStates |= (long)StatesTable.StateLabels.eOnline;

            // The list type is stored as an int, so each case compares it with a HitList.ListType
            // value cast to int.
            switch (list.ListType)
            {
                case (int)HitList.ListType.onlineBibOlucBrief:
                    lStates |= (long)StatesTable.StateLabels.eOnlineList;
                    break;
                case (int)HitList.ListType.localBib:
                    lStates |= (long)StatesTable.StateLabels.eLocalBibList;
                    break;
                case (int)HitList.ListType.localAuth:
                    lStates |= (long)StatesTable.StateLabels.eLocalAuthList;
                    break;
                case (int)HitList.ListType.localAuthConstantData:
                    lStates |= (long)StatesTable.StateLabels.eLocalBibList;
                    lStates |= (long)StatesTable.StateLabels.eCD;
                    break;
                case (int)HitList.ListType.localBibConstantData:
                    lStates |= (long)StatesTable.StateLabels.eLocalAuthList;
                    lStates |= (long)StatesTable.StateLabels.eCD;
                    break;
                case (int)HitList.ListType.onlineAuthConstantData:
                    break;
                case (int)HitList.ListType.onlineBibConstantData:
                    break;
            }
			return lStates;
		}
		/// <summary>
		/// Builds the state mask for a record by OR-ing one StatesTable.StateLabels bit for each
		/// property that holds. The result is cast to StatesTable.States for the table lookup. A
		/// null desktop or record gives 0.
		/// </summary>
		private long SetStateBits(CatRecord rec)
		{
			long lStates = 0;
			if (m_appDesktop == null || rec == null)
				return lStates;

			
			//Get the brief-bib states.
            if (rec.IsBibRecord())
            {
                lStates |= (long)StatesTable.StateLabels.eBib;

                //double check that it's not a WC record brought into MARC Workform
                if (!rec.IsWorkform())
                {
                    // Among non-workform bib records, only those from these three databases get
                    // eWC_AF.
                    if (rec.DatabaseID == Db.Type.onlineBibOluc || rec.DatabaseID == Db.Type.onlineBibSave || rec.DatabaseID == Db.Type.localBib)
                    {
                        lStates |= (long)StatesTable.StateLabels.eWC_AF;
                    }
                }
            }
			//Get the brief-auth states.
            if (rec.IsAuthRecord())
            {
                //double check that it's not a WC record brought into MARC Workform
                if (!rec.IsWorkform())
                {
                    // Authority records get the same eWC_AF bit, but only when they come from
                    // these three authority databases.
                    if (rec.DatabaseID == Db.Type.onlineAuth || rec.DatabaseID == Db.Type.onlineAuthSave || rec.DatabaseID == Db.Type.localAuth)
                    {
                        lStates |= (long)StatesTable.StateLabels.eWC_AF;
                    }
                }
            }

			//Get the constant-data states.
			if (rec.IsConstantDataRecord())
				lStates |= (long)StatesTable.StateLabels.eCD;

			//Get the WorkForm states.
			if (rec.IsWorkform())
				lStates |= (long)StatesTable.StateLabels.eWorkform;

			//Get the File modification states.
			if ( rec.IsModified() )
				lStates |= (long)StatesTable.StateLabels.eMod;

			// eLocal is set either here, for a record that is not online but is saved locally, or
			// further down for the two local databases. Either route sets the same bit.
			if ( !rec.IsOnline() && rec.IsSavedLocally() )
				lStates |= (long)StatesTable.StateLabels.eLocal;

			//Get the Logon status.
			if ( m_appDesktop.LoggedOn )
				lStates |= (long)StatesTable.StateLabels.eOnline;

			//Get the Saved files manager states
			if ( rec.DatabaseID == Db.Type.onlineBibSave || rec.DatabaseID == Db.Type.onlineAuthSave )
				lStates |= (long)StatesTable.StateLabels.eSF ;
			// Records from the local bib and local auth databases always carry eLocal, whatever
			// IsSavedLocally reports.
			if ( rec.DatabaseID == Db.Type.localBib || rec.DatabaseID == Db.Type.localAuth )
			{
				lStates |= (long)StatesTable.StateLabels.eLocal ;
				lStates |= (long)StatesTable.StateLabels.eLocal ;
			}

			//Get the Record Lock states.
			if ( rec.Locked && !rec.LockedForMerge)
				lStates |= (long)StatesTable.StateLabels.eLocked ;

			//Get the Record Lock states.
			if ( rec.LockedForMerge )
				lStates |= (long)StatesTable.StateLabels.eLockedForMerge ;

			// eLocked and eLockedForMerge never appear together, because eLocked is skipped when
			// LockedForMerge is true. Example: a logged-on, unmodified, unlocked, non-workform bib
			// record from Db.Type.localBib ends with eBib | eWC_AF | eLocal | eOnline, plus eCD if
			// it is constant data.
			return lStates;
		}

		/// <summary>
		/// Shows the ToString text of the active record's state value in a message box. With no
		/// active record, or no desktop, the value is 0. The caption comes from Client.app, and the
		/// owner window is the stored desktop.
		/// </summary>
		public void ShowRecordState()
		{
			CatRecord rec = m_RecordManager.GetActiveRecord();
			StatesTable.States	curState = (StatesTable.States)SetStateBits(rec);
			string				strStates = curState.ToString();
			MessageBox.Show(m_appDesktop, strStates, Client.app.AppName);
		}
		/// <summary>
		/// Plain table lookup for a record, with no fallbacks or exclusions. The specific record
		/// getters call it first and then adjust its answer. A null record gives false.
		/// </summary>
		public bool DoEnableAction(StatesTable.ActionLabels eActionLabel, CatRecord Record)
		{
			bool bFinalState = false;
			if (Record != null)
			{
				long			lCurrentState = SetStateBits(Record);
				StatesTable.States	curState = (StatesTable.States)lCurrentState;
				bFinalState = m_StatesMap.EnableAction(curState, eActionLabel);
			}

			return bFinalState;
		}
		/// <summary>
		/// Only AddToZENDATRA is handled, and every other final action gives false. The answer
		/// comes from the record-taking ZENDATRA rule, so the ZENDATRAMenuEnable option is not
		/// consulted.
		/// </summary>
		public bool EnableAction(Utility.FinalActions eFinalAction, CatRecord Record)
		{
			bool bFinalState = false;

			if (eFinalAction == Utility.FinalActions.AddToZENDATRA)
				bFinalState = GetHandPressBookAddToHandPressBookDatabaseEnableState(Record);

			return bFinalState;
		}

		/// <summary>
		/// Record-based entry point for callers that already hold a record. Labels with their own
		/// getter get that getter's extra rules, and any other label falls to the plain table
		/// lookup. The eApplyCD case calls Record.IsOnline directly, so it needs a non-null record.
		/// </summary>
		public bool EnableAction(StatesTable.ActionLabels eActionLabel, CatRecord Record)
		{
			bool bFinalState = false;
			//lCurrentState already calculated by currently selected view, must update states with record info.
			switch (eActionLabel)
			{
				// Online records use the rule that needs a logon. All other records use the local
				// rule, which does not check logon.
				case StatesTable.ActionLabels.eApplyCD:
					if (Record.IsOnline())
						bFinalState = GetEditConstantDataOnlineApplyDefaultEnableState(Record);
					else
						bFinalState = GetEditConstantDataLocalApplyDefaultEnableState(Record);
					break;
				case StatesTable.ActionLabels.eValidate:
					bFinalState = GetEditValidateEnableState(Record);
					break;
				case StatesTable.ActionLabels.eUpdateHoldings:
					bFinalState = GetActionHoldingsUpdateHoldingsEnableState(Record);
					break;
				case StatesTable.ActionLabels.eProduce:
					bFinalState = GetActionHoldingsProduceandUpdateHoldingsEnableState(Record);
					break;
				case StatesTable.ActionLabels.eAlternateProduce:
					bFinalState = GetActionHoldingsAlternateProduceandUpdateEnableState(Record);
					break;
				case StatesTable.ActionLabels.eDeleteHoldings:
					bFinalState = GetActionHoldingsDeleteHoldingsEnableState(Record);
					break;
				case StatesTable.ActionLabels.eAddToOnlineAF:
					bFinalState = GetActionAddToAuthorityFileEnableState(Record);
					break;
				case StatesTable.ActionLabels.eReplace:
					bFinalState = GetActionReplaceRecordEnableState(Record);
					break;
				case StatesTable.ActionLabels.eSetStatus:
					bFinalState = GetActionSetStatusEnableState(Record);
					break;
            // Submit uses the record getter, which also refuses imported records, submitted
            // records, records that cannot be saved and bib constant-data files.
            case StatesTable.ActionLabels.eSubmit:
                bFinalState = GetActionSubmitForReviewEnableState(Record);
                break;
				case StatesTable.ActionLabels.eSaveRecordOnline:
					bFinalState = GetActionSaveRecordOnlineEnableState(Record);
					break;
				case StatesTable.ActionLabels.eDeleteRecord:
					bFinalState = GetActionDeleteRecordEnableState(Record);
					break;
				case StatesTable.ActionLabels.eSaveInLocalFile:
					bFinalState = GetActionSaveRecordLocalEnableState(Record);
					break;
				case StatesTable.ActionLabels.eExport:
					bFinalState = GetActionExportEnableState(Record);
					break;
				case StatesTable.ActionLabels.eReplace_UpdtHldg:
					bFinalState = GetActionReplaceandUpdateHoldingsEnableState(Record);
					break;
				// Labels such as eReportError, eLock, eRelease, eMerge and eCancelMerge land here.
				// The getters for those items call this method and then add their own fallbacks,
				// which avoids a loop back into themselves.
				default:
					{
						long			lCurrentState = SetStateBits(Record);
						StatesTable.States	curState = (StatesTable.States)lCurrentState;
						bFinalState = m_StatesMap.EnableAction(curState, eActionLabel);
					}
					break;
			}
			return bFinalState;
		}


		/// <summary>
		/// List-based lookup. The mask holds only the logon and list-type bits, so no record
		/// property affects the answer.
		/// </summary>
		public bool EnableAction(StatesTable.ActionLabels eActionLabel, ListBase List)
		{
			//lCurrentState already calculated by currently selected view, must update states with list info.
			long lCurrentState = SetStateBits(List);
			StatesTable.States	curState = (StatesTable.States)lCurrentState;
			bool bFinalState = m_StatesMap.EnableAction(curState, eActionLabel);

			return bFinalState;
		}
		/// <summary>
		/// True when the desktop's list manager has any active list, of any type. The desktop
		/// itself is not null-checked.
		/// </summary>
		private bool ListOpen()
		{
			bool bRetValue = false;

			if ((m_appDesktop.m_ListManager != null) && (m_appDesktop.m_ListManager.GetActiveList() != null))
				bRetValue = true;

			return bRetValue;
		}
        /// <summary>
        /// Counts the four local list types, including the MCS and ZENDATRA local lists. Local
        /// constant-data lists are not counted, and LocalCDListOpen covers them instead.
        /// </summary>
        private bool LocalListOpen()
        {
            bool bRetValue = false;

            if (m_appDesktop.m_ListManager != null)
            {
                ListBase list = m_appDesktop.m_ListManager.GetActiveList();
                if (list != null)
                {
                    HitList.ListType eListType = (HitList.ListType)list.ListType;
                    if (eListType == HitList.ListType.localBib ||
                        eListType == HitList.ListType.localAuth ||
                        eListType == HitList.ListType.localBibMCS ||
                        eListType == HitList.ListType.localBibZENDATRA)
                        bRetValue = true;
                }
            }

            return bRetValue;
        }
        /// <summary>
        /// Matches only the plain local bib list type. The MCS and ZENDATRA local lists have their
        /// own checks.
        /// </summary>
        private bool LocalBibListOpen()
        {
            bool bRetValue = false;

            if (m_appDesktop.m_ListManager != null)
            {
                ListBase list = m_appDesktop.m_ListManager.GetActiveList();
                if (list != null && list.ListType == (int)HitList.ListType.localBib)
                    bRetValue = true;
            }

            return bRetValue;
        }
        /// <summary>
        /// Matches only the local MCS bib list type.
        /// </summary>
        private bool LocalBibMCSListOpen()
        {
            bool bRetValue = false;

            if (m_appDesktop.m_ListManager != null)
            {
                ListBase list = m_appDesktop.m_ListManager.GetActiveList();
                if (list != null && list.ListType == (int)HitList.ListType.localBibMCS)
                    bRetValue = true;
            }

            return bRetValue;
        }
        /// <summary>
        /// Matches only the local ZENDATRA bib list. The add-to-database, print labels and
        /// accessions rules accept it.
        /// </summary>
        private bool LocalZENDATRAListOpen()
        {
            bool bRetValue = false;

            if (m_appDesktop.m_ListManager != null)
            {
                ListBase list = m_appDesktop.m_ListManager.GetActiveList();
                if (list != null && list.ListType == (int)HitList.ListType.localBibZENDATRA)
                    bRetValue = true;
            }

            return bRetValue;
        }
        /// <summary>
        /// Matches the online ZENDATRA saved-file list type.
        /// </summary>
        private bool OnlineZENDATRASavefileListOpen()
        {
            bool bRetValue = false;

            if (m_appDesktop.m_ListManager != null)
            {
                ListBase list = m_appDesktop.m_ListManager.GetActiveList();
                if (list != null && list.ListType == (int)HitList.ListType.onlineBibZENDATRASaveList)
                    bRetValue = true;
            }

            return bRetValue;
        }
        /// <summary>
        /// A single selection means GetSelectedCount returns exactly 1, so zero or several selected
        /// rows give false.
        /// </summary>
        private bool LocalBibListOpenWithSingleSelection()
        {
            bool bRetValue = false;

            if (m_appDesktop.m_ListManager != null)
            {
                ListBase list = m_appDesktop.m_ListManager.GetActiveList();
                if (list != null && list.ListType == (int)HitList.ListType.localBib && list.GetSelectedCount() == 1)
                    bRetValue = true;
            }

            return bRetValue;
        }
        /// <summary>
        /// The truncated ZENDATRA list counts here but not in BibFinalListOpen. The selection must be
        /// exactly one entry.
        /// </summary>
        private bool BibListOpenWithSingleSelection()
        {
            bool bListStat = false;

            if (m_appDesktop.m_ListManager != null)
            {
                ListBase list = m_appDesktop.m_ListManager.GetActiveList();
                if (list != null)
                {
                    HitList.ListType nType = (HitList.ListType)list.ListType;
                    if( nType == HitList.ListType.localBib ||
                        nType == HitList.ListType.onlineBibOlucGroup ||
                        nType == HitList.ListType.onlineBibOlucBrief ||
                        nType == HitList.ListType.onlineBibZENDATRAGroupList)
                    {
                        if (list.GetSelectedCount() == 1)
                            bListStat = true;
                    }
                }
            }

            return bListStat;
        }
        /// <summary>
        /// Accepts the local bib, group and brief bib lists, and does not look at the selection.
        /// The GLIMIR rule pairs it with BibListOpenWithSingleSelection.
        /// </summary>
        private bool BibFinalListOpen()
        {
            bool bFinalStat = false;

            if (m_appDesktop.m_ListManager != null)
            {
                ListBase list = m_appDesktop.m_ListManager.GetActiveList();
                if (list != null)
                {
                    HitList.ListType nType = (HitList.ListType)list.ListType;
                    if (nType == HitList.ListType.localBib ||
                        nType == HitList.ListType.onlineBibOlucGroup ||
                        nType == HitList.ListType.onlineBibOlucBrief)
                    {
                        bFinalStat = true;
                    }
                }
            }

            return bFinalStat;
        }
        /// <summary>
        /// Matches only the local authority list type. The Add To Authority File and Submit
        /// fallbacks use it.
        /// </summary>
        private bool LocalAuthListOpen()
        {
            bool bRetValue = false;

            if (m_appDesktop.m_ListManager != null)
            {
                ListBase list = m_appDesktop.m_ListManager.GetActiveList();
                if (list != null && list.ListType == (int)HitList.ListType.localAuth)
                    bRetValue = true;
            }

            return bRetValue;
        }
		/// <summary>
		/// Accepts either online constant-data list type, bib or authority.
		/// </summary>
		private bool OnlineCDListOpen()
		{
			bool bRetValue = false;

			if (m_appDesktop.m_ListManager != null)
			{
				ListBase list = m_appDesktop.m_ListManager.GetActiveList();
				if (list != null && list != null)
				{
					if (list.ListType == (int)HitList.ListType.onlineBibConstantData || list.ListType == (int)HitList.ListType.onlineAuthConstantData)
						bRetValue = true;
				}
			}

			return bRetValue;
		}
		/// <summary>
		/// Accepts either local constant-data list type, bib or authority.
		/// </summary>
		private bool LocalCDListOpen()
		{
			bool bRetValue = false;

			if (m_appDesktop.m_ListManager != null)
			{
				ListBase list = m_appDesktop.m_ListManager.GetActiveList();
				if (list != null && list != null)
				{
					if (list.ListType == (int)HitList.ListType.localBibConstantData || list.ListType == (int)HitList.ListType.localAuthConstantData)
						bRetValue = true;
				}
			}

			return bRetValue;
		}
        /// <summary>
        /// Matches only the online bib saved-file list type, not the authority or ZENDATRA
        /// saved-file lists.
        /// </summary>
        private bool OnlineBibSavefileListOpen()
        {
            bool bRetValue = false;

            if (m_appDesktop.m_ListManager != null)
            {
                ListBase list = m_appDesktop.m_ListManager.GetActiveList();
                if (list != null && list != null && list.ListType == (int)HitList.ListType.onlineBibCatSave)
                    bRetValue = true;
            }

            return bRetValue;
        }
        /// <summary>
        /// Matches only the online bib brief list type.
        /// </summary>
        private bool OnlineBibBriefListOpen()
        {
            bool bRetValue = false;

            if (m_appDesktop.m_ListManager != null)
            {
                ListBase list = m_appDesktop.m_ListManager.GetActiveList();
                if (list != null && list != null && list.ListType == (int)HitList.ListType.onlineBibOlucBrief)
                    bRetValue = true;
            }

            return bRetValue;
        }
        /// <summary>
        /// Matches only the online MCS truncated list type.
        /// </summary>
        private bool OnlineBibMCSTruncListOpen()
        {
            bool bRetValue = false;
            if (m_appDesktop.m_ListManager != null)
            {
                ListBase list = m_appDesktop.m_ListManager.GetActiveList();
                if (list != null && list != null && list.ListType == (int)HitList.ListType.onlineBibMCSTrunc)
                    bRetValue = true;
            }
            return bRetValue;
        }
        /// <summary>
        /// Matches only the online ZENDATRA brief list type.
        /// </summary>
        private bool OnlineBibZENDATRABriefListOpen()
        {
            bool bRetValue = false;

            if (m_appDesktop.m_ListManager != null)
            {
                ListBase list = m_appDesktop.m_ListManager.GetActiveList();
                if (list != null && list.ListType == (int)HitList.ListType.onlineBibZENDATRABriefList)
                    bRetValue = true;
            }

            return bRetValue;
        }

        /// <summary>
        /// Matches the online ZENDATRA saved-file list type. The save-local and Set Status
        /// fallbacks use it.
        /// </summary>
        private bool OnlineBibZENDATRASaveFileListOpen()
        {
            bool bRetValue = false;

            if (m_appDesktop.m_ListManager != null)
            {
                ListBase list = m_appDesktop.m_ListManager.GetActiveList();
                if (list != null && list.ListType == (int)HitList.ListType.onlineBibZENDATRASaveList)
                    bRetValue = true;
            }

            return bRetValue;
        }
        /// <summary>
        /// Matches only the online authority brief list type.
        /// </summary>
        private bool OnlineAuthBriefListOpen()
        {
            bool bRetValue = false;

            if (m_appDesktop.m_ListManager != null)
            {
                ListBase list = m_appDesktop.m_ListManager.GetActiveList();
                if (list != null && list != null && list.ListType == (int)HitList.ListType.onlineAuthBrief)
                    bRetValue = true;
            }

            return bRetValue;
        }
        /// <summary>
        /// Matches only the online authority saved-file list type.
        /// </summary>
        private bool OnlineAuthSavefileListOpen()
        {
            bool bRetValue = false;

            if (m_appDesktop.m_ListManager != null)
            {
                ListBase list = m_appDesktop.m_ListManager.GetActiveList();
                if (list != null && list != null && list.ListType == (int)HitList.ListType.onlineAuthSave)
                    bRetValue = true;
            }

            return bRetValue;
        }
        /// <summary>
        /// Accepts either online saved-file list type, authority or bib. Callers that also accept
        /// the ZENDATRA saved-file list test it separately.
        /// </summary>
        private bool OnlineSavefileListOpen()
        {
            bool bRetValue = false;
            
            if (m_appDesktop.m_ListManager != null)
            {
                ListBase list = m_appDesktop.m_ListManager.GetActiveList();
                if (list != null && list != null)
                {
                    HitList.ListType nType = (HitList.ListType)list.ListType;
                    if (nType == HitList.ListType.onlineAuthSave || nType == HitList.ListType.onlineBibCatSave)
                        bRetValue = true;
                }
            }

            return bRetValue;
        }
		/// <summary>
		/// True when a record manager exists and has an active record of any kind. Many simple
		/// getters return exactly this result.
		/// </summary>
		private bool RecordOpen()
		{
			bool bRetValue = false;
			if(m_RecordManager != null && m_RecordManager.GetActiveRecord() != null)
				bRetValue = true;
			return bRetValue;
		}
        /// <summary>
        /// True when the active MDI child is a BatchReportView or a BrowserView. The exact runtime
        /// type is compared, so a subclass of either does not count.
        /// </summary>
        private bool ReportViewerOpen()
        {
            bool bRetValue = false;

            if (!bRetValue && (m_appDesktop != null))
            {
                Form activeForm = m_appDesktop.ActiveMdiChild;
                if (activeForm != null)
                {
                    if (activeForm.GetType() == typeof(BatchReportView) ||
                        activeForm.GetType() == typeof(BrowserView))
                        bRetValue = true;
                }
            }

            return bRetValue;
        }
        /// <summary>
        /// Asks the record whether any heading can be controlled against the loaded tag list. It
        /// needs a loaded tag list and a bib record that is neither constant data nor from the
        /// review file. Otherwise the result is false.
        /// </summary>
        private bool IsRecordControllable()
        {
            bool bDoEnable = false;
            if ((m_sControlledHeadingTags != null) && (m_RecordManager != null))
            {
                CatRecord record = m_RecordManager.GetActiveRecord();
                if ((record != null) && record.IsBibRecord() && !record.IsConstantDataRecord() && !record.IsReviewFileRecord())
                {
                    bDoEnable = record.IsActiveRecordControllable(m_sControlledHeadingTags);
                    record = null;
                }
            }
            return bDoEnable;
        }
        /// <summary>
        /// Public, so that code outside this class can ask about the field under the cursor.
        /// GetEditControlHeadingsSingleEnableState calls it only when that field is not already
        /// controlled.
        /// </summary>
        public bool IsActiveFieldControllable()
        {
            bool bDoEnable = false;
            if ((m_sControlledHeadingTags != null) && (m_RecordManager != null))
            {
                CatRecord record = m_RecordManager.GetActiveRecord();
                // This is narrower than IsRecordControllable. It also excludes MCS holdings and
                // ZENDATRA records, because it checks only the field under the cursor.
                if ((record != null) && record.IsBibRecord() && !record.IsConstantDataRecord() && !record.IsReviewFileRecord() && record.DatabaseID != Db.Type.onlineMCSCat && record.DatabaseID != Db.Type.localBibMCS && !record.IsZENDATRARecord())
                {
                    bDoEnable = record.IsActiveFieldControllable(m_sControlledHeadingTags);
                    record = null;
                }
            }
            return bDoEnable;
        }
        /// <summary>
        /// Accepts any bib record, including workforms, constant data, review-file and ZENDATRA
        /// records.
        /// </summary>
        private bool BibRecordOpen()
        {
            bool bDoEnable = false;
            if ((m_RecordManager != null))
            {
                CatRecord record = m_RecordManager.GetActiveRecord();
                if ((record != null) && record.IsBibRecord())
                {
                    bDoEnable = true;
                    record = null;
                }
            }
            return bDoEnable;
        }
        /// <summary>
        /// Excludes workforms, constant data and ZENDATRA records. Used for Harvest Web Content.
        /// </summary>
        private bool WCBibMasterRecordOpen()
        {
            bool bDoMasterRec = false;
            if (m_RecordManager != null)
            {
                CatRecord record = m_RecordManager.GetActiveRecord();
                if ((record != null) && record.IsBibRecord() && !record.IsWorkform() && !record.IsConstantDataRecord() && !record.IsZENDATRARecord())
                {
                    bDoMasterRec = true;
                }
                record = null;
            }

            return bDoMasterRec;
        }
        /// <summary>
        /// Accepts any authority record, of any database or kind.
        /// </summary>
        private bool AuthRecordOpen()
        {
            bool bDoEnable = false;
            if ((m_RecordManager != null))
            {
                CatRecord record = m_RecordManager.GetActiveRecord();
                if ((record != null) && record.IsAuthRecord())
                {
                    bDoEnable = true;
                    record = null;
                }
            }
            return bDoEnable;
        }
        /// <summary>
        /// Matches records whose database is Db.Type.onlineMCSCat only.
        /// </summary>
        private bool OnlineMCSCatRecordOpen()
        {
            bool bDoEnable = false;

            if (m_RecordManager != null)
            {
                CatRecord record = m_RecordManager.GetActiveRecord();
                if (record != null && record.DatabaseID == Db.Type.onlineMCSCat)
                {
                    bDoEnable = true;
                    record = null;
                }
            }

            return bDoEnable;
        }
        /// <summary>
        /// Matches records whose database is Db.Type.localBibMCS only.
        /// </summary>
        private bool LocalMCSCatRecordOpen()
        {
            bool bDoEnable = false;

            if (m_RecordManager != null)
            {
                CatRecord record = m_RecordManager.GetActiveRecord();
                if (record != null && record.DatabaseID == Db.Type.localBibMCS)
                {
                    bDoEnable = true;
                    record = null;
                }
            }

            return bDoEnable;
        }
		/// <summary>
		/// All three conditions must hold: the record is saved locally, it is constant data, and it
		/// is not online.
		/// </summary>
		private bool LocalConstantDataRecordOpen()
		{
			bool bDoEnable = false;
			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if (record != null)
				{
					if (record.IsSavedLocally() && record.IsConstantDataRecord() && !record.IsOnline())
						bDoEnable = true;
					record = null;
				}
			}
			return bDoEnable;
		}
		/// <summary>
		/// Matches constant-data records that report IsOnline. The online Set As Default item uses
		/// it.
		/// </summary>
		private bool OnlineConstantDataRecordOpen()
		{
			bool bDoEnable = false;
			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if (record != null && record.IsConstantDataRecord() && record.IsOnline())
				{
					bDoEnable = true;
					record = null;
				}
			}
			return bDoEnable;
		}
		/// <summary>
		/// Matches any constant-data record, online or local.
		/// </summary>
		private bool ConstantDataRecordOpen()
		{
			bool bDoEnable = false;
			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if (record != null && record.IsConstantDataRecord())
				{
					bDoEnable = true;
					record = null;
				}
			}
			return bDoEnable;
		}
		/// <summary>
		/// Logon is offered unless the desktop reports LoggedOn. With no desktop it is offered.
		/// </summary>
		private bool GetFileLogonEnableState()
		{
            bool bFinalStat = true;

            if ((m_appDesktop != null) && (m_appDesktop.LoggedOn == true))
                bFinalStat = false;

            return bFinalStat;
		}
		/// <summary>
		/// The exact opposite of logon, so with no desktop Logoff is off.
		/// </summary>
		private bool GetFileLogoffEnableState()
		{
            return !GetFileLogonEnableState();
		}
		/// <summary>
		/// Tries the record, then a local list, then a report viewer, and the first true result
		/// wins. Constant-data and online lists alone do not enable Print.
		/// </summary>
		private bool GetFilePrintEnableState()
		{
			bool bListStat = RecordOpen();

			if (!bListStat)
				bListStat = LocalListOpen();

            if (!bListStat)
                bListStat = ReportViewerOpen();

            return bListStat;
		}
		/// <summary>
		/// Print List accepts any active list, including online and constant-data lists.
		/// </summary>
		private bool GetFilePrintListEnableState()
		{
            return ListOpen();
		}
        private bool GetFilePrintLabelsEnableState()
        {
            // Labels are offered for bib records, and for bib or ZENDATRA saved-file and local lists.
            return (OnlineBibSavefileListOpen() || LocalBibListOpen() || LocalZENDATRAListOpen() || OnlineZENDATRASavefileListOpen() || BibRecordOpen());
        }
        /// <summary>
        /// The accessions list accepts local bib or ZENDATRA lists or any bib record. Saved-file
        /// lists do not qualify here, unlike for labels.
        /// </summary>
        private bool GetFilePrintAccessionsListEnableState()
        {
            return (LocalBibListOpen() || LocalZENDATRAListOpen() || BibRecordOpen());
        }
        /// <summary>
        /// Always enabled, with no check of logon or open windows. The same holds for the file,
        /// search, create and browse getters that follow.
        /// </summary>
        private bool GetFileLocalFileManagerEnableState()
        {
			return true;
		}
		private bool GetFileImportRecordsEnableState()
		{
			return true;
		}
		private bool GetFileExitEnableState()
		{
			return true;
		}
		private bool GetCatalogingSearchWorldCatEnableState()
		{
			return true;
		}
		private bool GetCatalogingSearchOnlineSaveFileEnableState()
		{
			return true;
		}
		private bool GetCatalogingSearchOnlineConstantDataEnableState()
		{
			return true;
		}
		private bool GetCatalogingSearchLocalSaveFileEnableState()
		{
			return true;
		}
		private bool GetCatalogingSearchLocalConstantDataEnableState()
		{
			return true;
		}
		private bool GetCatalogingSearchDevTest1EnableState()
		{
			return true;
		}
		private bool GetCatalogingBrowseWorldCatEnableState()
		{
			return true;
		}

		private bool GetCatalogingCreateSingleRecordBooksEnableState()
		{
			return true;
		}
		private bool GetCatalogingCreateSingleRecordComputerFilesEnableState()
		{
			return true;
		}
		private bool GetCatalogingCreateSingleRecordMapsEnableState()
		{
			return true;
		}
		private bool GetCatalogingCreateSingleRecordMixedMaterialsEnableState()
		{
			return true;
		}
		private bool GetCatalogingCreateSingleRecordScoresEnableState()
		{
			return true;
		}
		private bool GetCatalogingCreateSingleRecordContinuingResourcesEnableState()
		{
			return true;
		}
		private bool GetCatalogingCreateSingleRecordSoundRecordingsEnableState()
		{
			return true;
		}
		private bool GetCatalogingCreateSingleRecordVisualMaterialsEnableState()
		{
			return true;
		}
		private bool GetCatalogingCreateConstantDataEnableState()
		{
			return true;
		}
		private bool GetCatalogingShowByOnlineSaveFileStatusEnableState()
		{
			return true;
		}
		/// <summary>
		/// Logged off, the item stays on. Logged on, it turns off only when the default bib
		/// constant-data name equals the empty string.
		/// </summary>
		private bool GetCatalogingShowDefaultOnlineConstantDataEnableState()
		{
            bool bFinalStat = true;

            if (m_appDesktop.LoggedOn == true && m_appDesktop.m_UserInfo.DefaultBibConstantDataName == "")
                bFinalStat = false;

            return bFinalStat;
		}
		/// <summary>
		/// The local default is off when its name is null or empty, whatever the logon state.
		/// </summary>
		private bool GetCatalogingShowDefaultLocalConstantDataEnableState()
		{
            bool bFinalStat = true;

            if (m_appDesktop.m_UserInfo.DefaultLocalBibConstantDataName == null || m_appDesktop.m_UserInfo.DefaultLocalBibConstantDataName == "")
                bFinalStat = false;

            return bFinalStat;
		}
		private bool GetCatalogingShowByLocalSaveFileStatusEnableState()
		{
			return true;
		}
        private bool GetToolsLaunchWebDeweyEnableState()
        {
            return true;
        }
        /// <summary>
        /// Harvest Web Content follows WCBibMasterRecordOpen only, with no logon or option test.
        /// </summary>
        private bool GetToolsHarvestWebContentEnableState()
        {
            return WCBibMasterRecordOpen();
        }

        /// <summary>
        /// The authority search, browse and create getters from here on are always enabled.
        /// </summary>
        private bool GetAuthoritiesSearchLCNamesAndSubjectsEnableState()
		{
			return true;
		}
		private bool GetAuthoritiesSearchLCNamesAndSubjectsHistoryEnableState()
		{
			return true;
		}
		private bool GetAuthoritiesSearchOnlineSaveFileEnableState()
		{
			return true;
		}
		private bool GetAuthoritiesSearchOnlineConstantDataEnableState()
		{
			return true;
		}
		private bool GetAuthoritiesSearchLocalSaveFileEnableState()
		{
			return true;
		}
		private bool GetAuthoritiesSearchLocalConstantDataEnableState()
		{
			return true;
		}
		private bool GetAuthoritiesBrowseLCNamesAndSubjectsEnableState()
		{
			return true;
		}
		private bool GetAuthoritiesBrowseLCNamesAndSubjectsHistoryEnableState()
		{
			return true;
		}
		private bool GetAuthoritiesCreateConstantDataEnableState()
		{
			return true;
		}
		private bool GetAuthoritiesCreateSingleRecordBlankRecordEnableState()
		{
			return true;
		}
		private bool GetAuthoritiesCreateSingleRecordConferenceNameEnableState()
		{
			return true;
		}
		private bool GetAuthoritiesCreateSingleRecordCorporateNameEnableState()
		{
			return true;
		}
		private bool GetAuthoritiesCreateSingleRecordFamilyEnableState()
		{
			return true;
		}
		private bool GetAuthoritiesCreateSingleRecordGeographicsEnableState()
		{
			return true;
		}
		private bool GetAuthoritiesCreateSingleRecordNameTitleEnableState()
		{
			return true;
		}
		private bool GetAuthoritiesCreateSingleRecordPersonalNameEnableState()
		{
			return true;
		}
		private bool GetAuthoritiesCreateSingleRecordSeriesEnableState()
		{
			return true;
		}
		private bool GetAuthoritiesCreateSingleRecordUniformTitleEnableState()
		{
			return true;
		}
		private bool GetAuthoritiesShowByOnlineSaveFileStatusEnableState()
		{
			return true;
		}
		/// <summary>
		/// Uses the same logon-dependent rule as the bib version, applied to the default authority
		/// constant-data name.
		/// </summary>
		private bool GetAuthoritiesShowDefaultOnlineConstantDataEnableState()
		{
            bool bFinalStat = true;

            if (m_appDesktop.LoggedOn == true && m_appDesktop.m_UserInfo.DefaultAuthConstantDataName == "")
                bFinalStat = false;

            return bFinalStat;
		}
		private bool GetAuthoritiesShowByLocalSaveFileStatusEnableState()
		{
			return true;
		}
		/// <summary>
		/// Off when the default local authority constant-data name is null or empty. Logon is not
		/// considered.
		/// </summary>
		private bool GetAuthoritiesShowDefaultLocalConstantDataEnableState()
		{
            bool bFinalStat = true;

            if (m_appDesktop.m_UserInfo.DefaultLocalAuthConstantDataName == null || m_appDesktop.m_UserInfo.DefaultLocalAuthConstantDataName == "")
                bFinalStat = false;

            return bFinalStat;
		}
		/// <summary>
		/// On only for a record loaded from Db.Type.onlineAuthHistory.
		/// </summary>
		private bool GetAuthoritiesShowLCDistributedVersionEnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if (record != null)
				{
					if (record.DatabaseID == Db.Type.onlineAuthHistory)
					{
						bFinalStat = true;
					}
					record = null;
				}
			}

			return bFinalStat;
		}
		/// <summary>
		/// On only for records from Db.Type.onlineAuth. History records get the distributed-version
		/// item instead.
		/// </summary>
		private bool GetAuthoritiesShowLCSupersededVersionsEnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if (record != null)
				{
					if (record.DatabaseID == Db.Type.onlineAuth)
					{
						bFinalStat = true;
					}
					record = null;
				}
			}

			return bFinalStat;
		}

		private bool GetHandPressBookSearchHandPressBookDatabaseEnableState()
		{
			bool bValue = false;
            
            // Every ZENDATRA search, create, show and batch menu is gated only by the ZENDATRAMenuEnable
            // option, with no record or logon check.
            if (m_appDesktop.m_Options.ZENDATRAMenuEnable)
            {
                bValue = true;
            }

			return bValue;
		}
		/// <summary>
		/// Uses the same option-only rule as the ZENDATRA database search above. The desktop is
		/// dereferenced without a null check.
		/// </summary>
		private bool GetHandPressBookSearchOnlineSaveFileEnableState()
		{
            bool bValue = false;

            if (m_appDesktop.m_Options.ZENDATRAMenuEnable)
            {
                bValue = true;
            }
            return bValue;
		}
		private bool GetHandPressBookSearchLocalSaveFileEnableState()
		{
            bool bValue = false;

            if (m_appDesktop.m_Options.ZENDATRAMenuEnable)
            {
                bValue = true;
            }
            return bValue;
		}
		private bool GetHandPressBookBrowseEnableState()
		{
            bool bValue = false;

            if (m_appDesktop.m_Options.ZENDATRAMenuEnable)
            {
                bValue = true;
            }
            return bValue;
		}
        /// <summary>
        /// Every ZENDATRA create item uses only the ZENDATRAMenuEnable option, whatever record or
        /// list is open.
        /// </summary>
        private bool GetHandPressBookCreateBooksEnableState()
        {
            bool bValue = false;

            if (m_appDesktop.m_Options.ZENDATRAMenuEnable)
            {
                bValue = true;
            }
            return bValue;
        }
        private bool GetHandPressBookCreateComputerFilesEnableState()
        {
            bool bValue = false;

            if (m_appDesktop.m_Options.ZENDATRAMenuEnable)
            {
                bValue = true;
            }
            return bValue;
        }
        private bool GetHandPressBookCreateContinuingResourcesEnableState()
        {
            bool bValue = false;

            if (m_appDesktop.m_Options.ZENDATRAMenuEnable)
            {
                bValue = true;
            }
            return bValue;
        }
        private bool GetHandPressBookCreateMapsEnableState()
        {
            bool bValue = false;

            if (m_appDesktop.m_Options.ZENDATRAMenuEnable)
            {
                bValue = true;
            }
            return bValue;
        }
        private bool GetHandPressBookCreateMixedMaterialsEnableState()
        {
            bool bValue = false;

            if (m_appDesktop.m_Options.ZENDATRAMenuEnable)
            {
                bValue = true;
            }
            return bValue;
        }
        private bool GetHandPressBookCreateScoresEnableState()
        {
            bool bValue = false;

            if (m_appDesktop.m_Options.ZENDATRAMenuEnable)
            {
                bValue = true;
            }
            return bValue;
        }
        private bool GetHandPressBookCreateSoundRecordingsEnableState()
        {
            bool bValue = false;

            if (m_appDesktop.m_Options.ZENDATRAMenuEnable)
            {
                bValue = true;
            }
            return bValue;
        }
        private bool GetHandPressBookCreateVisualMaterialsEnableState()
        {
            bool bValue = false;

            if (m_appDesktop.m_Options.ZENDATRAMenuEnable)
            {
                bValue = true;
            }
            return bValue;
        }

        private bool GetHandPressBookShowByOnlineSaveFileStatusEnableState()
        {
            bool bValue = false;

            if (m_appDesktop.m_Options.ZENDATRAMenuEnable)
            {
                bValue = true;
            }
            return bValue;
        }

        private bool GetHandPressBookShowByLocalSaveFileStatusEnableState()
        {
            bool bValue = false;

            if (m_appDesktop.m_Options.ZENDATRAMenuEnable)
            {
                bValue = true;
            }
            return bValue;
        }

        private bool GetHandPressBookDeriveNewHandPressBookRecordEnableState()
        {
            bool bValue = false;

            // Needs both the ZENDATRA option and any open bib record. The record itself does not have
            // to be ZENDATRA.
            if (m_appDesktop.m_Options.ZENDATRAMenuEnable && m_RecordManager != null)
            {
                CatRecord record = m_RecordManager.GetActiveRecord();
                if (record != null && record.IsBibRecord())
                    bValue = true;

                record = null;
            }

            return bValue;
        }

		/// <summary>
		/// Record form used by EnableAction for AddToZENDATRA. It accepts only a record that is
		/// both a workform and a ZENDATRA record, and null gives false.
		/// </summary>
		private bool GetHandPressBookAddToHandPressBookDatabaseEnableState(CatRecord rec)
		{
			bool bValue = false;
            if (rec != null && rec.IsWorkform() && rec.IsZENDATRARecord())
                bValue = true;
            return bValue;
		}
		/// <summary>
		/// Unlike the other ZENDATRA menus, this one ignores ZENDATRAMenuEnable. It needs an ZENDATRA workform or
		/// an open local ZENDATRA list.
		/// </summary>
		private bool GetHandPressBookAddToHandPressBookDatabaseEnableState()
		{
            bool bValue = false;

            if (m_RecordManager != null)
            {
                CatRecord record = m_RecordManager.GetActiveRecord();
                bValue = GetHandPressBookAddToHandPressBookDatabaseEnableState(record);
                record = null;
            }

            if (!bValue)
                bValue = LocalZENDATRAListOpen();

			return bValue;
		}
		/// <summary>
		/// The ZENDATRA batch items use the option-only rule and are independent of the general
		/// batch getters, which always return true.
		/// </summary>
		private bool GetHandPressBookBatchEnterSearchKeysEnableState()
		{
            bool bValue = false;

            if (m_appDesktop.m_Options.ZENDATRAMenuEnable)
            {
                bValue = true;
            }
            return bValue;
		}
		private bool GetHandPressBookBatchProcessBatchEnableState()
		{
            bool bValue = false;

            if (m_appDesktop.m_Options.ZENDATRAMenuEnable)
            {
                bValue = true;
            }
            return bValue;
		}
		private bool GetHandPressBookBatchViewReportsSearchReportEnableState()
		{
            bool bValue = false;

            if (m_appDesktop.m_Options.ZENDATRAMenuEnable)
            {
                bValue = true;
            }
            return bValue;
		}
		private bool GetHandPressBookBatchViewReportsRecordActionReportEnableState()
		{
            bool bValue = false;

            if (m_appDesktop.m_Options.ZENDATRAMenuEnable)
            {
                bValue = true;
            }
            return bValue;
		}
		private bool GetHandPressBookBatchViewReportsExportReportEnableState()
		{
            bool bValue = false;

            if (m_appDesktop.m_Options.ZENDATRAMenuEnable)
            {
                bValue = true;
            }
            return bValue;
		}
		private bool GetHandPressBookBatchViewReportsLabelPrintReportEnableState()
		{
            bool bValue = false;

            if (m_appDesktop.m_Options.ZENDATRAMenuEnable)
            {
                bValue = true;
            }
            return bValue;
        }

        /// <summary>
        /// Record form of Validate, which is a table lookup only. A null record gives false.
        /// </summary>
        private bool GetEditValidateEnableState(CatRecord rec)
        {
            bool bFinalStat = false;

            if (rec != null)
            {
                bFinalStat = DoEnableAction(StatesTable.ActionLabels.eValidate, rec);
            }

            return bFinalStat;
        }
        /// <summary>
        /// The active record is tried first. Without one, or when the table refuses it, any local
        /// list or an online bib, authority or ZENDATRA saved-file list enables Validate.
        /// </summary>
        private bool GetEditValidateEnableState()
        {
            bool bFinalStat = false;

            if (m_RecordManager != null) 
            {
                CatRecord record = m_RecordManager.GetActiveRecord();
                bFinalStat = GetEditValidateEnableState(record);
                record = null;
            }

            if (!bFinalStat)
                bFinalStat = OnlineBibSavefileListOpen() || OnlineAuthSavefileListOpen() || OnlineZENDATRASavefileListOpen() || LocalListOpen();

            return bFinalStat;
        }
		/// <summary>
		/// Verify needs only an active record, editable or not.
		/// </summary>
		private bool GetEditMARC8CharactersVerifyState()
		{
            bool bFinalStat = false;

            if ((m_RecordManager != null) && (m_RecordManager.GetActiveRecord() != null))
                bFinalStat = true;

            return bFinalStat;
		}
        /// <summary>
        /// Convert needs an editable record, whatever its type or database.
        /// </summary>
        private bool GetEditConvertToMARC8CJKMenuEnableState()
        {
            bool bFinalStat = false;

            if (m_RecordManager != null)
            {
                CatRecord record = m_RecordManager.GetActiveRecord();
                if (record != null && record.EditorReadOnly == false)
                    bFinalStat = true;

                record = null;
            }

            return bFinalStat;
        }
		/// <summary>
		/// Clear follows the record's CharactersValidated flag, so it stays off until the record
		/// reports validated characters.
		/// </summary>
		private bool GetEditMARC8CharactersClearState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if (record != null)
					bFinalStat = record.CharactersValidated;

				record = null;
			}

			return bFinalStat;
        }
		/// <summary>
		/// Needs logon, no logoff in progress and a bib record. The final answer is the record's
		/// InsertFromCitedRecordTag result.
		/// </summary>
		private bool GetEditInsertFromCitedRecordEnableState()
		{
			bool bFinalStat = false;

            if (m_appDesktop != null && m_appDesktop.LoggedOn && m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
                if (record != null && record.IsBibRecord() && !m_appDesktop.m_bLogoffInProgress)
					bFinalStat = record.InsertFromCitedRecordTag();

				record = null;
			}

			return bFinalStat;
		}
		/// <summary>
		/// Cancel Changes follows the record's modified flag. It is off during a logoff even for a
		/// modified record.
		/// </summary>
		private bool GetEditCutCopyPasteCancelChangesEnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
                if (record != null && !m_appDesktop.m_bLogoffInProgress)
					bFinalStat = record.IsModified();

				record = null;
			}

			return bFinalStat;
		}
        /// <summary>
        /// Returns true unless the operating system's major version is below 5. No record is
        /// consulted, so this only gates the parent Transliterate item.
        /// </summary>
        private bool GetEditTransliterateVersionEnableState()
        {
            bool m_HasOSLessThanOrEqualToS2003 = true;
            if (System.Environment.OSVersion.Version.Major < 5)
            {
                m_HasOSLessThanOrEqualToS2003 = false;
            }
            return m_HasOSLessThanOrEqualToS2003;
        }
		/// <summary>
		/// The Arabic and Persian items need an editable record whose database is not
		/// Db.Type.undefined.
		/// </summary>
		private bool GetEditTransliterateEnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if (record != null && record.EditorReadOnly == false && record.DatabaseID != Db.Type.undefined)
					bFinalStat = true;

				record = null;
			}

			return bFinalStat;
		}
		/// <summary>
		/// Undo follows the editor's CanUndoEditor answer. It is off while a logoff is in progress.
		/// </summary>
		private bool GetEditCutCopyPasteUndoEnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if (record != null && !m_appDesktop.m_bLogoffInProgress)
					bFinalStat = record.CanUndoEditor();

				record = null;
			}

			return bFinalStat;
		}
		/// <summary>
		/// Cut follows EditorCanCut. Like the other clipboard items, it switches off during a
		/// logoff whatever the editor reports.
		/// </summary>
		private bool GetEditCutCopyPasteCutEnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
                if (record != null && !m_appDesktop.m_bLogoffInProgress)
				{
					if (record.EditorCanCut())
						bFinalStat = true;

					record = null;
				}
			}

			return bFinalStat;
		}
		/// <summary>
		/// Copy also works in a batch report or browser window with no record, unlike Copy As Text.
		/// </summary>
		private bool GetEditCutCopyPasteCopyEnableState()
		{
			bool bFinalStat = GetEditCutCopyPasteCopyAsTextEnableState();

            if (!bFinalStat && m_appDesktop != null)
            {
                Form activeForm = m_appDesktop.ActiveMdiChild;
                if (activeForm != null)
                {
                    if (activeForm.GetType() == typeof(BatchReportView) ||
                        activeForm.GetType() == typeof(BrowserView))
                        bFinalStat = true;
                }
            }

			return bFinalStat;
		}
		/// <summary>
		/// Also null-checks the desktop before reading the logoff flag, unlike the cut and paste
		/// getters.
		/// </summary>
		private bool GetEditCutCopyPasteCopyAsTextEnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null && m_appDesktop != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if (record != null && !m_appDesktop.m_bLogoffInProgress)
				{
					if (record.EditorCanCopy())
						bFinalStat = true;

					record = null;
				}
			}

			return bFinalStat;
		}
		/// <summary>
		/// Both the Paste and Paste Unformatted items use this rule.
		/// </summary>
		private bool GetEditCutCopyPastePasteEnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
                if (record != null && !m_appDesktop.m_bLogoffInProgress)
				{
					if (record.EditorCanPaste())
						bFinalStat = true;

					record = null;
				}
			}

			return bFinalStat;
		}
		/// <summary>
		/// Delete Field follows CanEditorDeleteCurrentField.
		/// </summary>
		private bool GetEditCutCopyPasteDeleteFieldEnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
                if (record != null && !m_appDesktop.m_bLogoffInProgress)
				{
					if (record.CanEditorDeleteCurrentField())
						bFinalStat = true;

					record = null;
				}
			}

			return bFinalStat;
		}
		/// <summary>
		/// Copy Field needs only an active record and no logoff in progress. The current field is
		/// not examined.
		/// </summary>
		private bool GetEditCutCopyPasteCopyFieldEnableState()
		{
			bool bFinalStat = false;

            if ((m_RecordManager != null) && (m_RecordManager.GetActiveRecord() != null) && !m_appDesktop.m_bLogoffInProgress)
				bFinalStat = true;

			return bFinalStat;
		}
		/// <summary>
		/// Copy Control Number excludes constant-data records but accepts every other kind.
		/// </summary>
		private bool GetEditCutCopyPasteCopyControlNumberEnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
                if (record != null && !m_appDesktop.m_bLogoffInProgress)
				{
					if (!record.IsConstantDataRecord())
						bFinalStat = true;

					record = null;
				}
			}

			return bFinalStat;
		}
		/// <summary>
		/// Find and Replace needs only an active record and no logoff. Read-only records are not
		/// excluded.
		/// </summary>
		private bool GetEditFindReplaceEnableState()
		{
			bool bFinalStat = false;

            if ((m_RecordManager != null) && (m_RecordManager.GetActiveRecord() != null) && !m_appDesktop.m_bLogoffInProgress)
				bFinalStat = true;

			return bFinalStat;
		}
		/// <summary>
		/// Insert above and insert below share the same test: an editable record and no logoff in
		/// progress.
		/// </summary>
		private bool GetEditCutCopyPasteInsertBlankFieldAboveCurrentFieldEnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
                if (record != null && !m_appDesktop.m_bLogoffInProgress && record.EditorReadOnly == false)
					bFinalStat = true;

				record = null;
			}

			return bFinalStat;
		}
		private bool GetEditCutCopyPasteInsertBlankFieldBelowCurrentFieldEnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
                if (record != null && !m_appDesktop.m_bLogoffInProgress && record.EditorReadOnly == false)
					bFinalStat = true;

				record = null;
			}

			return bFinalStat;
		}
		/// <summary>
		/// Besides editability, the editor must report that a move up is possible from the current
		/// field.
		/// </summary>
		private bool GetEditCutCopyPasteMoveFieldUpEnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
                if (record != null && !m_appDesktop.m_bLogoffInProgress && record.EditorReadOnly == false)
				{
					if (record.EditorCanMoveFieldUp())
						bFinalStat = true;

					record = null;
				}
			}

			return bFinalStat;
		}
		/// <summary>
		/// Mirrors Move Field Up, with the editor asked about a move down.
		/// </summary>
		private bool GetEditCutCopyPasteMoveFieldDownEnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
                if (record != null && !m_appDesktop.m_bLogoffInProgress && record.EditorReadOnly == false)
				{
					if (record.EditorCanMoveFieldDown())
						bFinalStat = true;

					record = null;
				}
			}

			return bFinalStat;
		}
		/// <summary>
		/// Starts from the bib-or-authority test and only takes the answer away afterwards.
		/// </summary>
		private bool GetEditDeriveNewWorldCatRecordEnableState()
		{
			bool bValue = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if (record != null)
				{
                    bValue = record.IsBibRecord() || record.IsAuthRecord();
                    if (bValue)
                    {
                        // Clipboard, review-file, UniversalHolding and authority history
                        // records cannot be used to derive a new record, even though they are bib
                        // or auth.
                        if (record.GetRecordType() == Utility.RecordMediaType.Unknown
                            || record.IsReviewFileRecord()
                            || record.DatabaseID == Db.Type.undefined
                            || record.DatabaseID == Db.Type.onlineAuthHistory)
                            bValue = false;
                    }
                    record = null;
				}
			}

			return bValue;
		}
		/// <summary>
		/// Applies the same exclusions as deriving a new record, except that the Unknown record
		/// type is not excluded here.
		/// </summary>
		private bool GetEditDeriveNewConstantDataEnableState()
		{
			bool bValue = (BibRecordOpen() || AuthRecordOpen());

            if (bValue)
            {
                CatRecord record = m_RecordManager.GetActiveRecord();
                if (record != null)
                {
                    if (record.IsReviewFileRecord() || record.DatabaseID == Db.Type.undefined || record.DatabaseID == Db.Type.onlineAuthHistory)
                    {
                        bValue = false;
                        record = null;
                    }
                }
            }

			return bValue;
		}
		/// <summary>
		/// Record form used by EnableAction eApplyCD for online records. It needs logon and an
		/// editable bib or authority record, and dereferences the desktop without a null check.
		/// </summary>
		private bool GetEditConstantDataOnlineApplyDefaultEnableState(CatRecord rec)
		{
			bool bValue = false;

            if (m_appDesktop.LoggedOn && rec != null && rec.EditorReadOnly == false)
            {
                if (rec.IsBibRecord() || rec.IsAuthRecord())
                    bValue = true;
            }

			return bValue;
		}
		/// <summary>
		/// Needs logon plus either an open bib or authority record or a local, online saved-file or
		/// ZENDATRA saved-file list. An open read-only record then turns it off, even when a list
		/// qualified.
		/// </summary>
		private bool GetEditConstantDataOnlineApplyDefaultEnableState()
		{
			bool bValue = (m_appDesktop.LoggedOn && (BibRecordOpen() || AuthRecordOpen() || LocalListOpen() || OnlineSavefileListOpen() || OnlineZENDATRASavefileListOpen()));

			if (bValue)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if (record != null && record.EditorReadOnly)
				{
					bValue = false;
					record = null;
				}
			}

			return bValue;
		}
		/// <summary>
		/// Uses the same rule as applying the default online constant data.
		/// </summary>
		private bool GetEditConstantDataOnlineApplybyNameEnableState()
		{
			bool bValue = (m_appDesktop.LoggedOn && (BibRecordOpen() || AuthRecordOpen() || LocalListOpen() || OnlineSavefileListOpen() || OnlineZENDATRASavefileListOpen()));

            if (bValue)
            {
                CatRecord record = m_RecordManager.GetActiveRecord();
                if (record != null && record.EditorReadOnly)
                {
                    bValue = false;
                    record = null;
                }
            }

			return bValue;
		}
		/// <summary>
		/// Uses the same rule as applying the default online constant data.
		/// </summary>
		private bool GetEditConstantDataOnlineApplyFromListEnableState()
		{
			bool bValue = (m_appDesktop.LoggedOn && (BibRecordOpen() || AuthRecordOpen() || LocalListOpen() || OnlineSavefileListOpen() || OnlineZENDATRASavefileListOpen()));

            if (bValue)
            {
                CatRecord record = m_RecordManager.GetActiveRecord();
                if (record != null && record.EditorReadOnly)
                {
                    bValue = false;
                    record = null;
                }
            }

			return bValue;
		}
		/// <summary>
		/// Set As Default needs an online constant-data record to be open.
		/// </summary>
		private bool GetEditConstantDataOnlineSetasDefaultEnableState()
		{
			bool bValue = OnlineConstantDataRecordOpen();
			return bValue;
		}
		/// <summary>
		/// Record form used by EnableAction eApplyCD for records that are not online. It needs an
		/// editable bib or authority record, with no logon test.
		/// </summary>
		private bool GetEditConstantDataLocalApplyDefaultEnableState(CatRecord rec)
		{
			bool bValue = false;

            if (rec != null && ((rec.IsAuthRecord() || rec.IsBibRecord()))) 
            {
                bValue = true;

                if (rec != null && rec.EditorReadOnly)
                {
                    bValue = false;
                }
            }

			return bValue;
		}
		/// <summary>
		/// Uses the same record-or-list test as the online version, without the logon requirement.
		/// </summary>
		private bool GetEditConstantDataLocalApplyDefaultEnableState()
		{
			bool bValue = (BibRecordOpen() || AuthRecordOpen() || LocalListOpen() || OnlineSavefileListOpen() || OnlineZENDATRASavefileListOpen());

            if (bValue)
            {
                CatRecord record = m_RecordManager.GetActiveRecord();
                if (record != null && record.EditorReadOnly)
                {
                    bValue = false;
                    record = null;
                }
            }

			return bValue;
		}
		/// <summary>
		/// Uses the same rule as applying the default local constant data.
		/// </summary>
		private bool GetEditConstantDataLocalApplybyNameEnableState()
		{
			bool bValue = (BibRecordOpen() || AuthRecordOpen() || LocalListOpen() || OnlineSavefileListOpen() || OnlineZENDATRASavefileListOpen());

            if (bValue)
            {
                CatRecord record = m_RecordManager.GetActiveRecord();
                if (record != null && record.EditorReadOnly)
                {
                    bValue = false;
                    record = null;
                }
            }

			return bValue;
		}
		/// <summary>
		/// Uses the same rule as applying the default local constant data.
		/// </summary>
		private bool GetEditConstantDataLocalApplyFromListEnableState()
		{
			bool bValue = (BibRecordOpen() || AuthRecordOpen() || LocalListOpen() || OnlineSavefileListOpen() || OnlineZENDATRASavefileListOpen());

            if (bValue)
            {
                CatRecord record = m_RecordManager.GetActiveRecord();
                if (record != null && record.EditorReadOnly)
                {
                    bValue = false;
                    record = null;
                }
            }

			return bValue;
		}
		/// <summary>
		/// Set As Default needs a local constant-data record that is not online.
		/// </summary>
		private bool GetEditConstantDataLocalSetasDefaultEnableState()
		{
			bool bValue = LocalConstantDataRecordOpen();
			return bValue;
		}

		/// <summary>
		/// Guided edit needs the cursor in field 006, 541 or 583 of an editable record. Tags are
		/// compared as exact three-character strings. For example, "245" leaves the item off.
		/// </summary>
		private bool GetEditGuidedEntryEditEnableState()
		{
			bool bFinalStat = false;
			if ((m_RecordManager != null) && !m_appDesktop.m_bLogoffInProgress)
			    {
				CatRecord record = m_RecordManager.GetActiveRecord();
				if (record != null && record.EditorReadOnly == false)
				{
					string strField = record.GetEditorActiveField();

					if (strField == "006" || strField == "541" || strField == "583")
						bFinalStat = true;

					record = null;
				}
			}

			return bFinalStat;
		}
		/// <summary>
		/// Every Insert 006 variant uses the same test: an editable bib record and no logoff in
		/// progress. The material type does not change the answer.
		/// </summary>
		private bool GetEditGuidedEntryInsert006BooksEnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
                if (record != null && !m_appDesktop.m_bLogoffInProgress && record.EditorReadOnly == false)
                {
                    bFinalStat = record.IsBibRecord();
                    record = null;
                }
			}

			return bFinalStat;
		}
		private bool GetEditGuidedEntryInsert006ComputerFilesEnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
                if (record != null && !m_appDesktop.m_bLogoffInProgress && record.EditorReadOnly == false)
                {
                    bFinalStat = record.IsBibRecord();
                    record = null;
                }
			}

			return bFinalStat;
		}
		private bool GetEditGuidedEntryInsert006MapsEnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
                if (record != null && !m_appDesktop.m_bLogoffInProgress && record.EditorReadOnly == false)
                {
                    bFinalStat = record.IsBibRecord();
                    record = null;
                }
			}

			return bFinalStat;
		}
		private bool GetEditGuidedEntryInsert006MixedMaterialsEnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
                if (record != null && !m_appDesktop.m_bLogoffInProgress && record.EditorReadOnly == false)
                {
                    bFinalStat = record.IsBibRecord();
                    record = null;
                }
			}

			return bFinalStat;
		}
		private bool GetEditGuidedEntryInsert006ScoresEnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
                if (record != null && !m_appDesktop.m_bLogoffInProgress && record.EditorReadOnly == false)
                {
                    bFinalStat = record.IsBibRecord();
                    record = null;
                }
			}

			return bFinalStat;
		}
		private bool GetEditGuidedEntryInsert006ContinuingResourcesEnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
                if (record != null && !m_appDesktop.m_bLogoffInProgress && record.EditorReadOnly == false)
                {
                    bFinalStat = record.IsBibRecord();
                    record = null;
                }
			}

			return bFinalStat;
		}
		private bool GetEditGuidedEntryInsert006SoundRecordingsEnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
                if (record != null && !m_appDesktop.m_bLogoffInProgress && record.EditorReadOnly == false)
                {
                    bFinalStat = record.IsBibRecord();
                    record = null;
                }
			}

			return bFinalStat;
		}
		private bool GetEditGuidedEntryInsert006VisualMaterialsEnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
                if (record != null && !m_appDesktop.m_bLogoffInProgress && record.EditorReadOnly == false)
                {
                    bFinalStat = record.IsBibRecord();
                    record = null;
                }
			}

			return bFinalStat;
		}
		/// <summary>
		/// Fields 541 and 583 add a review-file exclusion to the Insert 006 test.
		/// </summary>
		private bool GetEditGuidedEntryInsert541EnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if (record != null && !m_appDesktop.m_bLogoffInProgress && !record.IsReviewFileRecord() && record.IsBibRecord() && record.EditorReadOnly == false)
				{
					bFinalStat = true;
					record = null;
				}
			}

			return bFinalStat;
		}
		private bool GetEditGuidedEntryInsert583EnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if (record != null && !m_appDesktop.m_bLogoffInProgress && !record.IsReviewFileRecord() && record.IsBibRecord() && record.EditorReadOnly == false)
				{
					bFinalStat = true;
					record = null;
				}
			}

			return bFinalStat;
		}
		/// <summary>
		/// Diacritics need an open, editable record whose active field is not controlled.
		/// </summary>
		private bool GetEditEnterDiacriticsEnableState()
		{
			bool bFinalStat = false;

			if (RecordOpen() && !GetEditControlHeadingsUncontrolSingleEnableState())
				bFinalStat = true;

			if (bFinalStat)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if (record != null && record.EditorReadOnly == true)
				{
					bFinalStat = false;
					record = null;
				}
			}

			return bFinalStat;
		}

		/// <summary>
		/// Reformat needs an open record that is not read-only.
		/// </summary>
		private bool GetEditReformatEnableState()
		{
			bool bFinalStat = RecordOpen();

			if (bFinalStat)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if (record != null && record.EditorReadOnly == true)
				{
					bFinalStat = false;
					record = null;
				}
			}

			return bFinalStat;
		}

		/// <summary>
		/// Moving between record areas needs only an open record. The previous-area item uses the
		/// same rule.
		/// </summary>
		private bool GetEditNextRecordAreaEnableState()
		{
			return RecordOpen();
		}
		private bool GetEditPreviousRecordAreaEnableState()
		{
			return RecordOpen();
		}
        /// <summary>
        /// The metadata extraction item depends only on whether an extraction object exists on the
        /// desktop.
        /// </summary>
        private bool GetCatalogingCreateExtractMetadataEnableState()
        {
            // DoExtraction asks for an authorization itself when logged off; it needs only the extraction manager.
            return m_appDesktop.m_ExtractMetadata != null;
        }
        private bool GetActionAttachDigitalContentEnableState()
        {
            // AttachFiles takes the open bib record, else the first selected row of a local bib list.
            return m_appDesktop.m_AttachDigitalContent != null && (BibRecordOpen() || LocalBibListOpen());
        }
        /// <summary>
        /// Classify needs a bib record, and the DisableClassify option must be off.
        /// </summary>
        private bool GetEditClassifyEnableState()
        {
            bool bDoEnable = false;
            if (!m_appDesktop.m_Options.DisableClassify && BibRecordOpen())
                bDoEnable = true;
            return bDoEnable;
        }
		/// <summary>
		/// Held records are refused when NoActionsIfHeld is set. Otherwise the table decides. The
		/// produce and alternate-produce rules follow the same pattern with their own labels.
		/// </summary>
		private bool GetActionHoldingsUpdateHoldingsEnableState(CatRecord rec)
		{
			bool bDoEnable = false;

			if (rec != null)
			{
				if (rec.Held && IsFinalActionsDisabled())
					bDoEnable = false;
				else
					bDoEnable = DoEnableAction(StatesTable.ActionLabels.eUpdateHoldings, rec);
			}

			return bDoEnable;
		}
		/// <summary>
		/// With no record, or a refused one, an open local bib list is enough. The same fallback
		/// follows each holdings rule.
		/// </summary>
		private bool GetActionHoldingsUpdateHoldingsEnableState()
		{
			bool bDoEnable = false;

			if (m_RecordManager != null) 
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				bDoEnable = GetActionHoldingsUpdateHoldingsEnableState(record);
				record = null;
			}

			if (!bDoEnable)
				bDoEnable = LocalBibListOpen();

			return bDoEnable;
		}
		private bool GetActionHoldingsProduceandUpdateHoldingsEnableState(CatRecord rec)
		{
			bool bDoEnable = false;

			if (rec != null)
			{
				if (rec.Held && IsFinalActionsDisabled())
					bDoEnable = false;
				else
					bDoEnable = DoEnableAction(StatesTable.ActionLabels.eProduce, rec);
			}

			return bDoEnable;
		}
		private bool GetActionHoldingsProduceandUpdateHoldingsEnableState()
		{
			bool bDoEnable = false;

			if (m_RecordManager != null) 
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				bDoEnable = GetActionHoldingsProduceandUpdateHoldingsEnableState(record);
				record = null;
			}

			if (!bDoEnable)
				bDoEnable = LocalBibListOpen();

			return bDoEnable;
		}
		private bool GetActionHoldingsAlternateProduceandUpdateEnableState(CatRecord rec)
		{
			bool bDoEnable = false;

			if (rec != null)
			{
				if (rec.Held && IsFinalActionsDisabled())
					bDoEnable = false;
				else
					bDoEnable = DoEnableAction(StatesTable.ActionLabels.eAlternateProduce, rec);
			}

			return bDoEnable;
		}
		private bool GetActionHoldingsAlternateProduceandUpdateEnableState()
		{
			bool bDoEnable = false;

			if (m_RecordManager != null) 
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				bDoEnable = GetActionHoldingsAlternateProduceandUpdateEnableState(record);
				record = null;
			}

			if (!bDoEnable)
				bDoEnable = LocalBibListOpen();

			return bDoEnable;
		}
		/// <summary>
		/// For a record neither held nor locked for merge, Delete Holdings is on only if a 951
		/// field exists. The editor's variable fields are scanned when an editor is attached, and
		/// otherwise Has951Field is asked. Held or merge-locked records go to the table instead.
		/// </summary>
		private bool GetActionHoldingsDeleteHoldingsEnableState(CatRecord rec)
		{
			bool bDoEnable = false;

			if (rec != null) 
			{
				if (!rec.Held && !rec.LockedForMerge)
				{
					if (rec.editor != null)
					{
						System.Collections.Specialized.StringCollection	varFields = rec.editor.GetVarFields();
						if (varFields != null)
						{
							foreach (string strField in varFields)
							{
								// A length above 4 keeps Substring(2, 3) in range. A string of
								// five or more characters is matched when characters 2 to 4 spell
								// the tag, and shorter strings are skipped.
								if (strField.Length > 4)
								{
									if (strField.Substring(2, 3) == m_sField951)
									{
										bDoEnable = true;
										break;
									}
								}
							}
						}
					}
					else if (rec.Has951Field())
						bDoEnable = true;
				}
				else
					bDoEnable = DoEnableAction(StatesTable.ActionLabels.eDeleteHoldings, rec);
			}

			return bDoEnable;			
		}
		private bool GetActionHoldingsDeleteHoldingsEnableState()
		{
			bool bDoEnable = false;

			if (m_RecordManager != null) 
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				bDoEnable = GetActionHoldingsDeleteHoldingsEnableState(record);
				record = null;
			}

			if (!bDoEnable)
				bDoEnable = LocalBibListOpen();

			return bDoEnable;
		}
		/// <summary>
		/// Imported records, those with ImportValue set, are refused. Others get the table answer,
		/// and records of Unknown type are then refused.
		/// </summary>
		private bool GetActionAddToAuthorityFileEnableState(CatRecord rec)
		{
			bool bDoEnable = false;

			if (rec != null && rec.ImportValue == null)
			{
				bDoEnable = DoEnableAction(StatesTable.ActionLabels.eAddToOnlineAF, rec);
				if (bDoEnable && rec.GetRecordType() == Utility.RecordMediaType.Unknown)
					bDoEnable = false;
			}

			return bDoEnable;
		}
		/// <summary>
		/// Without a qualifying record, an open local authority list enables the item.
		/// </summary>
		private bool GetActionAddToAuthorityFileEnableState()
		{
			bool bDoEnable = false;

			if (m_RecordManager != null) 
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				bDoEnable = GetActionAddToAuthorityFileEnableState(record);
				record = null;
			}

			if (!bDoEnable)
				bDoEnable = LocalAuthListOpen();

			return bDoEnable;
		}
		/// <summary>
		/// Imported records are refused outright. Others get the bare table answer through the
		/// EnableAction default branch, followed by the fallback below.
		/// </summary>
		private bool GetActionReportErrorEnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if (record != null)
				{
					if (record.ImportValue == null)
					{
						bFinalStat = EnableAction(StatesTable.ActionLabels.eReportError, record);

						// The ZENDATRA fallback needs logon and a non-workform record, and ignores the
						// table.
						if (!bFinalStat && m_appDesktop.LoggedOn && !record.IsWorkform() && record.IsZENDATRARecord())
							bFinalStat = true;
					}
					record = null;
				}
			}

			return bFinalStat;
		}
        private bool GetActionSubmitForReviewEnableState(CatRecord rec)
        {
            bool bDoEnable = false;
            if (rec != null && rec.ImportValue == null)
            {
                bDoEnable = DoEnableAction(StatesTable.ActionLabels.eSubmit, rec);
                if (bDoEnable == true)
                {
                    // cannot submit clip board, or an already submitted record, or a record that can't be saved 
                    if (rec.GetRecordType() == Utility.RecordMediaType.Unknown || rec.ReviewStatus == Utility.ReviewStatus.eSubmitted || rec.CanBeSaved == false)
                        bDoEnable = false;
                }
                // bib and auth constant data is being relied upon.  If the user has a local saved file record, SubmissionAllowed is not set properly, and doesn't connect anyway.
                if (bDoEnable == true && rec.Type == LocalFileBase.Type.BibCD)
                    bDoEnable = false;
            }
            return bDoEnable;
        }
		/// <summary>
		/// Without a qualifying record, online saved-file lists and local bib or authority lists
		/// enable Submit.
		/// </summary>
		private bool GetActionSubmitForReviewEnableState()
		{
			bool bDoEnable = false;

			if (m_RecordManager != null) 
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				bDoEnable = GetActionSubmitForReviewEnableState(record);
				record = null;
			}

			if (!bDoEnable)
				bDoEnable = OnlineSavefileListOpen() || LocalBibListOpen() || LocalAuthListOpen() ;

			return bDoEnable;
		}

        /// <summary>
        /// Recall needs an online, non-review-file saved-file record whose review status is
        /// eSubmitted.
        /// </summary>
        private bool GetActionRecallSubmittedRecordEnableState()
        {
            bool bDoEnable = false;

            if (m_RecordManager != null)
            {
                CatRecord record = m_RecordManager.GetActiveRecord();
                if (record != null)
                {
                    if (record.IsOnline() && !record.IsReviewFileRecord() && record.IsSavefileRecord() && record.ReviewStatus == Utility.ReviewStatus.eSubmitted)
                        bDoEnable = true;

                    record = null;
                }
            }

            return bDoEnable;
        }

		/// <summary>
		/// The lock rule takes the table answer, refuses Unknown-type records, and then applies the
		/// fallback below to unlocked records.
		/// </summary>
		private bool GetActionLockWorldCatRecordEnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if (record != null)
				{
					bFinalStat = EnableAction(StatesTable.ActionLabels.eLock, record);
					if (bFinalStat && record.GetRecordType() == Utility.RecordMediaType.Unknown)
						bFinalStat = false;
					// This fallback runs after the clipboard check. It can therefore re-enable an
					// unlocked ZENDATRA bib or authority record that the clipboard rule just turned
					// off.
					if ( !bFinalStat && !record.Locked)
					{
						if (record.DatabaseID == Db.Type.onlineBibZENDATRA ||
							record.DatabaseID == Db.Type.undefined)
						{
							bFinalStat = true;
						}
					}
					record = null;
				}
			}

			return bFinalStat;
		}

		/// <summary>
		/// The table answer comes through the EnableAction default branch.
		/// </summary>
		private bool GetActionReleaseRecordLockEnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if (record != null)
				{
					bFinalStat = EnableAction(StatesTable.ActionLabels.eRelease, record);
					// A locked ZENDATRA record can always be released, even when the table says no.
					if (!bFinalStat && record.IsZENDATRARecord() && record.Locked)
					{
						bFinalStat = true;
					}
					record = null;
				}
			}

			return bFinalStat;
		}

		/// <summary>
		/// Imported records only need to be locked. All other records go through the table, the
		/// fallbacks and the two exclusions below.
		/// </summary>
		private bool GetActionReplaceRecordEnableState(CatRecord rec)
		{
			bool bDoEnable = false;

			if (rec != null)
			{
				if (rec.ImportValue != null)
				{
					if (rec.Locked)	//create the record, if the record is locked. Cataloger wants to lock record for import.
						bDoEnable = true;
				}
				else
				{
					bDoEnable = DoEnableAction(StatesTable.ActionLabels.eReplace, rec);

					// Fallbacks apply only when the table says no. They cover modified MCS
					// holdings, modified non-workform ZENDATRA bib records, and any non-workform ZENDATRA
					// authority or holding record; the ZENDATRA holding rule does not require a
					// modification.
					if (!bDoEnable)
					{
                        if (rec.IsModified())
                        {
                            if (rec.DatabaseID == Db.Type.localBibMCS || rec.DatabaseID == Db.Type.onlineMCSCat)
                            {
                                bDoEnable = true;
                            }
                        }

                        if (rec.IsZENDATRARecord())
                        {
                            switch (rec.DatabaseID)
                            {
                                case Db.Type.onlineBibZENDATRA:
                                    if (rec.IsModified() && !rec.IsWorkform())
                                    {
                                        bDoEnable = true;
                                    }
                                    break;
                                case Db.Type.undefined: // authority and holdings hand-press-book records (no Db.Type of their own)
                                    if (!rec.IsWorkform())
                                    {
                                        bDoEnable = true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
					}

					// An Unknown record type is refused even when a fallback enabled it.
					if (bDoEnable && rec.GetRecordType() == Utility.RecordMediaType.Unknown)
					bDoEnable = false;

                    // An unlocked bib record is allowed only when linked fields are viewed in both
                    // Latin and other scripts. For example, with the Latin-only view an unlocked
                    // bib record is refused, while a locked one keeps its answer.
                    if (bDoEnable && rec.IsBibRecord() && !rec.Locked && m_appDesktop.m_eViewLinkedFieldsState != AppDesktop.ViewLinkedFields.BothLatinAndOther)
                        bDoEnable = false;
				}
			}

			return bDoEnable;
		}
		/// <summary>
		/// Without a qualifying record, any local list enables Replace.
		/// </summary>
		private bool GetActionReplaceRecordEnableState()
		{
			bool bDoEnable = false;

			if (m_RecordManager != null) 
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				bDoEnable = GetActionReplaceRecordEnableState(record);
				record = null;
			}

			if (!bDoEnable)
				bDoEnable = LocalListOpen();

			return bDoEnable;
		}
		/// <summary>
		/// Needs logon. The held rule is checked before the import rule, so a held imported record
		/// is refused when NoActionsIfHeld is set, even if it is locked.
		/// </summary>
		private bool GetActionReplaceandUpdateHoldingsEnableState(CatRecord rec)
		{
            bool bDoEnable = false;

            if (rec != null && m_appDesktop.LoggedOn)
            {
                if (rec.Held && IsFinalActionsDisabled())
                    bDoEnable = false;
                else if (rec.ImportValue != null)
                {
                    if (rec.Locked)	//create the record, if the record is locked. Cataloger wants to lock record for import.
                        bDoEnable = true;
                }
                else
                {
                    bDoEnable = DoEnableAction(StatesTable.ActionLabels.eReplace_UpdtHldg, rec);
                    if (bDoEnable)
                    {
                        // On the table path, records from either MCS database are always refused.
                        if (rec.DatabaseID == Db.Type.localBibMCS || rec.DatabaseID == Db.Type.onlineMCSCat)
                        {
                            bDoEnable = false;
                        }
                    }
                    if (bDoEnable && rec.IsBibRecord() && !rec.Locked && m_appDesktop.m_eViewLinkedFieldsState != AppDesktop.ViewLinkedFields.BothLatinAndOther)
                        bDoEnable = false;
                }
            }
			return bDoEnable;
		}
		/// <summary>
		/// Logged off, the item is always off. Users whose AuthoLevel equals the mst level name get
		/// no record answer, but can still get the local bib list fallback.
		/// </summary>
		private bool GetActionReplaceandUpdateHoldingsEnableState()
		{
            bool bDoEnable = false;

            if (m_appDesktop.LoggedOn)
            {
                if (m_appDesktop.m_UserInfo.AuthoLevel == authorizationLevel.mst.ToString())
                    bDoEnable = false;
                else if (m_RecordManager != null)
                {
                    CatRecord record = m_RecordManager.GetActiveRecord();
                    bDoEnable = GetActionReplaceandUpdateHoldingsEnableState(record);
                    record = null;
                }
                if (!bDoEnable)
                    bDoEnable = LocalBibListOpen();
            }
			return bDoEnable;
		}
		/////////////////////////////////////////////////////////////////////////
		//	AUTHORITIES ACTIONS
		private bool GetActionLockLinkedAuthorityRecordEnableState()
		{
			bool bDoEnable = false;

			if (m_appDesktop.LoggedOn)
			{
				if (m_RecordManager != null) 
				{
					CatRecord record = m_RecordManager.GetActiveRecord();
					if (record != null && record.IsBibRecord())
					{
						bDoEnable = record.IsActiveFieldControled();
						record = null;
					}
				}
			}

			return bDoEnable;
		}

		private bool GetActionSaveRecordOnlineEnableState(CatRecord rec)
		{
			bool bDoEnable = false;

			// Records that cannot be saved are refused before the table is consulted. The ZENDATRA
			// fallback needs a logon but ignores the table.
			if (rec != null && rec.CanBeSaved)
			{
				bDoEnable = DoEnableAction(StatesTable.ActionLabels.eSaveRecordOnline, rec);

				if (!bDoEnable && m_appDesktop.LoggedOn && rec.IsZENDATRARecord())
					bDoEnable = true;
			}

			return bDoEnable;
		}
		/// <summary>
		/// The list fallbacks apply only while logged on. They cover local bib, authority and
		/// ZENDATRA lists and online brief and saved-file lists.
		/// </summary>
		private bool GetActionSaveRecordOnlineEnableState()
		{
			bool bDoEnable = false;

			if (m_RecordManager != null) 
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				bDoEnable = GetActionSaveRecordOnlineEnableState(record);
				record = null;
			}

			if (!bDoEnable && m_appDesktop.LoggedOn)
				bDoEnable = LocalBibListOpen() || LocalAuthListOpen() || OnlineBibBriefListOpen() || OnlineBibSavefileListOpen() ||
							 OnlineAuthBriefListOpen() || OnlineAuthSavefileListOpen() || OnlineBibZENDATRABriefListOpen() || LocalZENDATRAListOpen();

			return bDoEnable;
		}
		/// <summary>
		/// Merge-locked and read-only records are refused. Logon is not needed.
		/// </summary>
		private bool GetActionSaveRecordLocalEnableState(CatRecord rec)
		{
			bool bDoEnable = false;

			if (rec != null && !rec.LockedForMerge && rec.EditorReadOnly == false)
			{
				//On disk, and haven't changed.
				if (rec.IsSavedLocally() && !rec.IsModified())
					bDoEnable = false;
				else //changed, need to save it, or just not saved yet.
					bDoEnable = true;
			}

			return bDoEnable;
		}
		/// <summary>
		/// Without an unsaved or modified record, any of these online list types enables the local
		/// save.
		/// </summary>
		private bool GetActionSaveRecordLocalEnableState()
		{
			bool bDoEnable = false;

			if (m_RecordManager != null) 
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				bDoEnable = GetActionSaveRecordLocalEnableState(record);
				record = null;
			}

			if (!bDoEnable)
                bDoEnable = OnlineSavefileListOpen() || OnlineCDListOpen() || OnlineBibBriefListOpen() || OnlineAuthBriefListOpen() || OnlineBibMCSTruncListOpen() || OnlineBibZENDATRABriefListOpen() || OnlineBibZENDATRASaveFileListOpen();

			return bDoEnable;
		}
		/// <summary>
		/// The table is consulted first. The MCS and Db.Type.undefined fallbacks run only when it
		/// refuses.
		/// </summary>
		private bool GetActionDeleteRecordEnableState(CatRecord rec)
		{
			bool bDoEnable = false;
			if (rec != null)
			{
                bDoEnable = DoEnableAction(StatesTable.ActionLabels.eDeleteRecord, rec);
                if (bDoEnable == false)
                {
                    // MCS holdings, and ZENDATRA authority or holding records, are deletable even when
                    // the table refuses.
                    if (rec.DatabaseID == Db.Type.localBibMCS || rec.DatabaseID == Db.Type.onlineMCSCat)
                    {
                        bDoEnable = true;
                    }

                    //Allow to delete the HandPressBook (authority or holding) from final file.
                    if (bDoEnable == false)
                        if (rec.DatabaseID == Db.Type.undefined || rec.DatabaseID == Db.Type.undefined)
                            bDoEnable = true;
                }
			}

			return bDoEnable;
		}
		private bool GetActionDeleteRecordEnableState()
		{
			bool bDoEnable = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				bDoEnable = GetActionDeleteRecordEnableState(record);
				record = null;
			}

			// Local, constant-data, saved-file, MCS truncated and ZENDATRA saved-file lists enable
			// Delete with no record open.
			if (!bDoEnable)
                bDoEnable = LocalListOpen() || LocalCDListOpen() || OnlineSavefileListOpen() || OnlineCDListOpen() || OnlineBibMCSTruncListOpen() || OnlineZENDATRASavefileListOpen();

			return bDoEnable;
		}

		/// <summary>
		/// Records that are not online can be copied, except locally saved locked authority records
		/// and workforms not yet saved. Any active local list then turns the item on regardless of
		/// the record. For example, an unsaved workform with an open local bib list still enables
		/// Copy.
		/// </summary>
		private bool GetActionCopyRecordEnableState()
		{
			bool bFinalStat = false;
			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if (record != null)
				{
					if (! record.IsOnline())
						bFinalStat = true;

					if (bFinalStat && record.IsAuthRecord() && record.IsSavedLocally() && record.Locked == true)
						bFinalStat = false;

					if (record.IsWorkform() && !record.IsSavedLocally()) //Workform can't be copied until it's saved.
						bFinalStat = false;
					record = null;
				}
			}

			if ( m_ListManager != null )
			{
				ListBase list = m_ListManager.GetActiveList();
				if (list != null)
				{
					if (list.ListType == (int)HitList.ListType.localBib ||
						list.ListType == (int)HitList.ListType.localAuth ||
                        list.ListType == (int)HitList.ListType.localBibMCS ||
						list.ListType == (int)HitList.ListType.localAuthConstantData ||
						list.ListType == (int)HitList.ListType.localBibConstantData ||
                        list.ListType == (int)HitList.ListType.localBibZENDATRA)
						bFinalStat = true;
				}
			}

			return bFinalStat;
		}
		/// <summary>
		/// Same as Copy, except that locked, locally saved authority records are not excluded.
		/// </summary>
		private bool GetActionMoveRecordEnableState()
		{
			bool bFinalStat = false;
			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if (record != null)
				{
					if (! record.IsOnline())
						bFinalStat = true;

					if (record.IsWorkform() && !record.IsSavedLocally()) //Workform can't be moved until it's saved.
						bFinalStat = false;
					record = null;
				}
			}

			if ( m_ListManager != null )
			{
				ListBase list = m_ListManager.GetActiveList();
				if (list != null)
				{
					if (list.ListType == (int)HitList.ListType.localBib ||
						list.ListType == (int)HitList.ListType.localAuth ||
                        list.ListType == (int)HitList.ListType.localBibMCS ||
						list.ListType == (int)HitList.ListType.localAuthConstantData ||
						list.ListType == (int)HitList.ListType.localBibConstantData ||
                        list.ListType == (int)HitList.ListType.localBibZENDATRA)
						bFinalStat = true;
				}
			}

			return bFinalStat;
		}
		/// <summary>
		/// The table is consulted first. The MCS, non-workform ZENDATRA and, with
		/// AllowWorkformExport, workform fallbacks run only when it refuses.
		/// </summary>
		private bool GetActionExportEnableState(CatRecord rec)
		{
			bool bFinalStat = false;

			if (rec != null)
			{
				bFinalStat = DoEnableAction(StatesTable.ActionLabels.eExport, rec);

				if (!bFinalStat)
                {
                    if (rec.DatabaseID == Db.Type.localBibMCS || rec.DatabaseID == Db.Type.onlineMCSCat)
                        bFinalStat = true;

                    if (!rec.IsWorkform() && rec.IsZENDATRARecord())
                    {
                        bFinalStat = true;
                    }
                    
                    if (!bFinalStat && m_appDesktop.m_Options.AllowWorkformExport && rec.IsWorkform())
                        bFinalStat = true;
                }

                // A logged-on user without export rights loses export for everything except ZENDATRA
                // records. Logged off, the right is not checked.
                if (bFinalStat && m_appDesktop.LoggedOn && !m_appDesktop.m_UserInfo.IsAllowedToExport && !rec.IsZENDATRARecord())
                    bFinalStat = false;
			}

			return bFinalStat;
		}
		/// <summary>
		/// The record answer comes first, and an active list of these types can then turn the item
		/// on. An active list of another type leaves the record answer unchanged, although the
		/// list-based rights check below still runs.
		/// </summary>
		private bool GetActionExportEnableState()
		{
			bool bFinalStat = false;
			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				bFinalStat = GetActionExportEnableState(record);
				record = null;
			}

			if ((m_ListManager != null)	&& (m_ListManager.GetActiveList() != null))
			{
				ListBase list = m_ListManager.GetActiveList();
				if (list != null)
				{
					if (list.ListType == (int)HitList.ListType.localBib ||
						list.ListType == (int)HitList.ListType.localAuth || 
                        list.ListType == (int)HitList.ListType.localBibMCS ||
                        list.ListType == (int)HitList.ListType.localBibZENDATRA ||
                        list.ListType == (int)HitList.ListType.onlineBibCatSave||
						list.ListType == (int)HitList.ListType.onlineAuthSave ||
                        list.ListType == (int)HitList.ListType.onlineBibMCSTrunc ||
                        list.ListType == (int)HitList.ListType.onlineBibZENDATRASaveList)
					bFinalStat = true;
				}
                // When a list is active, the rights check looks at the list type, not the record.
                // An ZENDATRA record shown alongside a non-ZENDATRA list can therefore be turned off here.
                if (bFinalStat && m_appDesktop.LoggedOn && !m_appDesktop.m_UserInfo.IsAllowedToExport && list.ListType != (int)HitList.ListType.localBibZENDATRA && list.ListType != (int)HitList.ListType.onlineBibZENDATRASaveList)
                    bFinalStat = false;
			}

			return bFinalStat;
		}
		/// <summary>
		/// Control All follows IsRecordControllable.
		/// </summary>
		private bool GetEditControlHeadingsAllEnableState()
		{
            return IsRecordControllable();
		}
		/// <summary>
		/// Single control is offered only when the active field is not already controlled, so it
		/// and Uncontrol Single are never on together.
		/// </summary>
		private bool GetEditControlHeadingsSingleEnableState()
		{
            bool bDoEnable = false;

            if (!GetEditControlHeadingsUncontrolSingleEnableState())
                bDoEnable = IsActiveFieldControllable();

            return bDoEnable;
		}
		/// <summary>
		/// Uncontrol Single follows the active field's controlled state, for any record type.
		/// </summary>
		private bool GetEditControlHeadingsUncontrolSingleEnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if (record != null)
				{
					bFinalStat = record.IsActiveFieldControled();
					record = null;
				}
			}

			return bFinalStat;
		}
		/// <summary>
		/// Uncontrol All is on when the record has at least one controlled field anywhere.
		/// </summary>
		private bool GetEditControlHeadingsUncontrolAllEnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if (record != null)
				{
					bFinalStat = record.HasControlledField();
					record = null;
				}
			}

			return bFinalStat;
		}
		/// <summary>
		/// Link Fields excludes authority records. Unlink Fields has no such exclusion.
		/// </summary>
		private bool GetEditLinkingFieldsLinkFieldsEnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if (record != null)
				{
					if (!record.IsAuthRecord())
					bFinalStat = record.EditorCanLinkFields;
					record = null;
				}
			}

			return bFinalStat;
		}
		private bool GetEditLinkingFieldsUnlinkFieldsEnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if (record != null)
				{
					bFinalStat = record.EditorCanUnlinkFields;
					record = null;
				}
			}

			return bFinalStat;
		}
		/// <summary>
		/// Records that cannot be saved are refused before the table is consulted.
		/// </summary>
		private bool GetActionSetStatusEnableState(CatRecord rec)
		{
			bool bDoEnable = false;

			if (rec != null && rec.CanBeSaved)
			{
				bDoEnable = DoEnableAction(StatesTable.ActionLabels.eSetStatus, rec);
				if (!bDoEnable)
				{
					// Local MCS records and ZENDATRA records can set status even when the table
					// refuses, but only if they can be saved.
					if (rec.DatabaseID == Db.Type.localBibMCS || rec.IsZENDATRARecord())
						bDoEnable = true;
				}
			}

			return bDoEnable;
		}
		private bool GetActionSetStatusEnableState()
		{
            bool bDoEnable = false;

			if (m_RecordManager != null) 
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				bDoEnable = GetActionSetStatusEnableState(record);
				record = null;
			}

			// Local lists, saved-file lists and the ZENDATRA saved-file list enable Set Status without
			// an open record.
			if (!bDoEnable)
                bDoEnable = LocalListOpen() || OnlineSavefileListOpen() || OnlineBibZENDATRASaveFileListOpen();

			return bDoEnable;
		}
		/// <summary>
		/// Every general batch item from here on is always enabled, independent of logon and
		/// options.
		/// </summary>
		private bool GetBatchEnterBibliographicSearchKeysEnableState()
		{
			return true;
		}
		private bool GetBatchEnterAuthoritySearchKeysEnableState()
		{
			return true;
		}
		private bool GetBatchHoldingsByVELTARIXNumberEnableState()
		{
			return true;
		}
		private bool GetBatchProcessBatchEnableState()
		{
			return true;
		}
		private bool GetBatchViewReportsEnableState()
		{
			return true;
		}
		private bool GetBatchViewReportsBibliographicSearchReportEnableState()
		{
			return true;
		}
		private bool GetBatchViewReportsBibliographicRecordActionReportEnableState()
		{
			return true;
		}
		private bool GetBatchViewReportsBibliographicExportReportEnableState()
		{
			return true;
		}
        private bool GetBatchViewReportsLabelPrintReportEnableState()
        {
            return true;
        }
		private bool GetBatchViewReportsAuthoritySearchReportEnableState()
		{
			return true;
		}
		private bool GetBatchViewReportsAuthorityRecordActionReportEnableState()
		{
			return true;
		}
		private bool GetBatchViewReportsAuthorityExportReportEnableState()
		{
			return true;
		}
		private bool GetBatchViewReportsHoldingsByVELTARIXNumberReportEnableState()
		{
			return true;
		}
        /// <summary>
        /// View Label needs any bib record.
        /// </summary>
        private bool GetViewLabelEnableState()
        {
            return BibRecordOpen();

        }
		/// <summary>
		/// Shared by all four View Holdings items, so they are always enabled together.
		/// </summary>
		private bool CanViewHoldings()
		{
			bool bRetValue = false;
			if ( m_RecordManager != null )
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if (record != null)
				{
					long nCurrentState = SetStateBits(record);
					// All three bits are required. For example, a non-workform bib record from
					// Db.Type.onlineBibOluc while logged on has brief, online and bibliographic set,
					// so the menu is on. The same record after logoff lacks eIsOnline, so it is
					// off.
					if ( (nCurrentState & (long)StatesTable.StateLabels.eWC_AF) != 0 && ((nCurrentState & (long)StatesTable.StateLabels.eOnline)!= 0) && ((nCurrentState & (long)StatesTable.StateLabels.eBib) != 0))
						bRetValue = true;
					record = null;
				}
			}
			return bRetValue;
		}
		private bool GetViewHoldingsDefaultEnableState()
		{
			return CanViewHoldings();
		}
		private bool GetViewHoldingsAllEnableState()
		{
			return CanViewHoldings();
		}
		private bool GetViewHoldingsStateEnableState()
		{
			return CanViewHoldings();
		}
		private bool GetViewHoldingsRegionalEnableState()
		{
			return CanViewHoldings();
		}
		private bool GetToolsFindInALibraryEnableState()
		{
			bool bRetValue = false;
			if ( m_RecordManager != null )
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				// Needs a bib record that is neither a workform nor constant data. ZENDATRA records are
				// allowed here.
				if ( record != null && record.IsBibRecord() && !record.IsWorkform() && !record.IsConstantDataRecord()) 
				{
					bRetValue = true;
					record = null;
				}
			}
			return bRetValue;
		}

		private bool GetViewUserInformationEnableState()
		{
			return true;
		}
		private bool GetViewWelcomeMessageEnableState()
		{
			return true;
		}
		private bool GetViewVELTARIXUsageStatisticsEnableState()
		{
			return true;
		}
		private bool GetViewAssignedKeysEnableState()
		{
			return true;
		}
		private bool GetViewVELTARIXFixedFieldTopEnableState()
		{
			return RecordOpen();
		}
		private bool GetViewVELTARIXFixedFieldBottomEnableState()
		{
			return RecordOpen();
		}
		private bool GetViewVELTARIXFixedFieldDisplayasVariableFieldEnableState()
		{
			return RecordOpen();
		}
		/// <summary>
		/// Has a side effect: it marks the status bar item as checked when the bar is visible, and
		/// it never clears that check. It is enabled whenever both status bars exist.
		/// </summary>
		private bool GetViewStatusBarEnableState()
		{
			bool bFinalStat = false;

			if ((m_appDesktop != null) && (m_appDesktop.ActionStatusBar != null)  && (m_appDesktop.AppStatusBar != null))
			{
				if (m_appDesktop.StatusBarVisible)
					m_appDesktop.StatusBarChecked = true;
				bFinalStat =true;
			}

			return bFinalStat;
		}
		private bool GetViewToolbarsClientEnableState()
		{
			return true;
		}
		private bool GetViewToolbarsCJKEntryEnableState()
		{
			return true;
		}
		/// <summary>
		/// Pinned needs only an active record.
		/// </summary>
		private bool GetViewPinnedEnableState()
		{
			bool bFinalStat = false;

			if ( (m_RecordManager != null) && (m_RecordManager.GetActiveRecord() != null) )
					bFinalStat = true;

			return bFinalStat;
		}
		/// <summary>
		/// Asks the desktop's list manager whether a previous list is active for the record's
		/// current and previous hit-list types. The record's stored values are cast to
		/// HitList.ListType.
		/// </summary>
		private bool GetViewBackEnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if (record != null)
				{
					HitList.ListType curType = (HitList.ListType)record.HitListType;
					HitList.ListType prevType = (HitList.ListType)record.PrevHitListType;
					if (m_appDesktop != null)
						bFinalStat = m_appDesktop.m_ListManager.IsPrevActive(curType, prevType);
					record = null;
				}
			}

			return bFinalStat;
		}
		/// <summary>
		/// Mirrors Back, asking IsNextActive for the same pair of types.
		/// </summary>
		private bool GetViewForwardEnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if (record != null)
				{
					HitList.ListType curType = (HitList.ListType)record.HitListType;
					HitList.ListType prevType = (HitList.ListType)record.PrevHitListType;
					if ( m_appDesktop != null )
						bFinalStat = m_appDesktop.m_ListManager.IsNextActive(curType, prevType);
					record = null;
				}
			}

			return bFinalStat;
		}
		private bool GetViewAlignRightEnableState()
		{
			return true;
		}
		/// <summary>
		/// Paging by 100 asks the desktop's list manager. A null list manager gives false.
		/// </summary>
		private bool GetViewPrevious100RecordsEnableState()
		{
			bool bFinalStat = false;

			if (m_appDesktop.m_ListManager != null)
				bFinalStat = m_appDesktop.m_ListManager.CanGetPreviousListGroup();

			return bFinalStat;
		}
		private bool GetViewNext100RecordsEnableState()
		{
			bool bFinalStat = false;

			if (m_appDesktop.m_ListManager != null)
				bFinalStat = m_appDesktop.m_ListManager.CanGetNextListGroup();

			return bFinalStat;
		}
		/// <summary>
		/// A record from an online bib constant-data hit list enables group navigation on its own.
		/// Otherwise the list manager decides.
		/// </summary>
		private bool GetViewPreviousGroupEnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if (record != null)
				{
					if ( record.HitListType == (int)HitList.ListType.onlineBibConstantData)
					bFinalStat = true;

					record = null;
				}
			}

			if (!bFinalStat && m_appDesktop.m_ListManager != null)
				bFinalStat = m_appDesktop.m_ListManager.CanGetPreviousGroup();

			return bFinalStat;
		}
		/// <summary>
		/// Mirrors the previous-group rule, asking CanGetNextGroup.
		/// </summary>
		private bool GetViewNextGroupEnableState()
		{
			bool bFinalStat = false;

			if (m_RecordManager != null)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if (record != null)
				{
					if ( record.HitListType == (int)HitList.ListType.onlineBibConstantData)
					bFinalStat = true;

					record = null;
				}
			}

			if (!bFinalStat && m_appDesktop.m_ListManager != null)
				bFinalStat = m_appDesktop.m_ListManager.CanGetNextGroup();

			return bFinalStat;
		}
		/// <summary>
		/// Switching the list view and sorting are decided entirely by the desktop's list manager.
		/// </summary>
		private bool GetViewListTypeBriefEnableState()
		{
			bool bFinalStat = false;

			if (m_appDesktop.m_ListManager != null)
				bFinalStat = m_appDesktop.m_ListManager.CanSwitchToBriefList();

			return bFinalStat;
		}
		private bool GetViewListTypeTruncatedEnableState()
		{
			bool bFinalStat = false;

			if (m_appDesktop.m_ListManager != null)
				bFinalStat = m_appDesktop.m_ListManager.CanSwitchToTruncatedList();

			return bFinalStat;
		}
		private bool GetViewSortByAuthorEnableState()
		{
			bool bFinalStat = false;

			if (m_appDesktop.m_ListManager != null)
				bFinalStat = m_appDesktop.m_ListManager.CanSortByAuthor();
	
			return bFinalStat;
		}
		private bool GetViewSortByCategoryEnableState()
		{
			bool bFinalStat = false;

			if (m_appDesktop.m_ListManager != null)
				bFinalStat = m_appDesktop.m_ListManager.CanSortByCategory();

			return bFinalStat;
		}
		private bool GetViewSortByConstantDataNameEnableState()
		{
			bool bFinalStat = false;
			if (m_appDesktop.m_ListManager != null)
				bFinalStat = m_appDesktop.m_ListManager.CanSortByCDName();

			return bFinalStat;
		}
		private bool GetViewSortByDateEnableState()
		{
			bool bFinalStat = false;

			if (m_appDesktop.m_ListManager != null)
				bFinalStat = m_appDesktop.m_ListManager.CanSortByDate();

			return bFinalStat;
		}
		private bool GetViewSortByMainEntryEnableState()
		{
			bool bFinalStat = false;

			if (m_appDesktop.m_ListManager != null)
				bFinalStat = m_appDesktop.m_ListManager.CanSortByMainEntry();

			return bFinalStat;
		}
		private bool GetViewSortByTitleEnableState()
		{
			bool bFinalStat = false;

			if (m_appDesktop.m_ListManager != null)
				bFinalStat = m_appDesktop.m_ListManager.CanSortByTitle();

			return bFinalStat;
		}

		/// <summary>
		/// Always off.
		/// </summary>
		private bool GetToolsUpdateSoftwareEnableState()
		{
                return false;
		}
		private bool GetToolsTextStringsEnableState()
		{
			return true;
		}
		private bool GetToolsKeymapsEnableState()
		{
			return true;
		}
		private bool GetToolsMacrosManageEnableState()
		{
			return true;
		}
		/// <summary>
		/// Stop is on while the macro engine reports Running as non-zero.
		/// </summary>
		private bool GetToolsMacrosStopEnableState()
		{
			bool bFinalStat = false;
			
			if ( (m_appDesktop != null)	&& (m_appDesktop.m_Oml != null) && m_appDesktop.m_Oml.Running != 0)
				bFinalStat = true;

			return bFinalStat;
		}
		/// <summary>
		/// Pause needs recording mode with Recording non-zero, while Resume needs recording mode
		/// with Recording zero, so the two are never enabled together.
		/// </summary>
		private bool GetToolsMacrosPauseRecordingEnableState()
		{
			bool bFinalStat = false;

			if ((m_appDesktop != null) && (m_appDesktop.m_Oml != null)
				&& m_appDesktop.m_Oml.Recording != 0
				&& m_appDesktop.InMacroRecordingMode)
				bFinalStat = true;

			return bFinalStat;
		}
		private bool GetToolsMacrosResumeRecordingEnableState()
		{
			bool bFinalStat = false;

			if ((m_appDesktop != null) && (m_appDesktop.m_Oml != null)
				&& m_appDesktop.m_Oml.Recording == 0
				&& m_appDesktop.InMacroRecordingMode)
				bFinalStat = true;

			return bFinalStat;
		}
		/// <summary>
		/// Stop Recording needs only recording mode, whatever the Recording value.
		/// </summary>
		private bool GetToolsMacrosStopRecordingEnableState()
		{
			bool bFinalStat = false;
			if ((m_appDesktop != null) && m_appDesktop.InMacroRecordingMode)
				bFinalStat = true;
			return bFinalStat;
		}
		/// <summary>
		/// Valid indexes run from 0 to AppDesktop.NUM_USERTOOLS minus 1. An index outside that
		/// range, a null tool array or an empty slot gives false.
		/// </summary>
		private bool GetUserToolEnableState(int nIndex)
		{
			bool bFinalStat = false;

			if ( m_appDesktop != null )
			{
				UserToolDefinition[] tools = m_appDesktop.UserTools;
				if ( nIndex >= 0 && nIndex < AppDesktop.NUM_USERTOOLS &&
					tools != null && tools[nIndex] != null )
					bFinalStat = true;
			}

			return bFinalStat;
		}
		private bool GetToolsOptionsEnableState()
		{
			return true;
		}
		private bool GetToolsProfilesEnableState()
		{
			return true;
		}
		/// <summary>
		/// Off while the desktop holds a toolbar editor instance, so at most one is offered at a
		/// time.
		/// </summary>
		private bool GetToolsToolbarEditorEnableState()
		{
			return (m_appDesktop != null && m_appDesktop.m_tbEditor == null);
		}
		/// <summary>
		/// Connect is the exact complement of Search and Disconnect. It is on when no Z39.50 search
		/// object exists or when the object is not connected.
		/// </summary>
		private bool GetToolsZ3950ConnectEnableState()
		{
			bool	bFinalStat = false;

			if ((m_appDesktop.m_Z3950Search == null) || (!m_appDesktop.m_Z3950Search.Connected))
				bFinalStat = true;

			return bFinalStat;
		}
		/// <summary>
		/// Search and Disconnect both need an existing Z39.50 search object that reports Connected.
		/// </summary>
		private bool GetToolsZ3950SearchEnableState()
		{
			bool	bFinalStat = false;

			if ((m_appDesktop.m_Z3950Search != null) && (m_appDesktop.m_Z3950Search.Connected))
				bFinalStat = true;

			return bFinalStat;
		}
		private bool GetToolsZ3950DisconnectEnableState()
		{
			bool	bFinalStat = false;

			if ((m_appDesktop.m_Z3950Search != null) && (m_appDesktop.m_Z3950Search.Connected))
				bFinalStat = true;

			return bFinalStat;
		}
		private bool GetToolsCJKEDictionaryEnableState()
		{
			return true;
		}
		private bool GetToolsLaunchLocalHoldingsMaintenanceEnableState()
		{
			bool bRetValue = false;
			if ( m_RecordManager != null )
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if ( record != null ) 
				{
					// Excludes workforms and ZENDATRA records, but allows constant-data bib records.
					if ( !record.IsWorkform() && record.IsBibRecord() && !record.IsZENDATRARecord())
						bRetValue = true;
					record = null;
				}
			}

			return bRetValue;
		}
		/// <summary>
		/// The ten user tool items pass indexes 0 to 9.
		/// </summary>
		private bool GetToolsUserTools1EnableState()
		{
			return GetUserToolEnableState(0);
		}
		private bool GetToolsUserTools2EnableState()
		{
			return GetUserToolEnableState(1);
		}
		private bool GetToolsUserTools3EnableState()
		{
			return GetUserToolEnableState(2);
		}
		private bool GetToolsUserTools4EnableState()
		{
			return GetUserToolEnableState(3);
		}
		private bool GetToolsUserTools5EnableState()
		{
			return GetUserToolEnableState(4);
		}
		private bool GetToolsUserTools6EnableState()
		{
			return GetUserToolEnableState(5);
		}
		private bool GetToolsUserTools7EnableState()
		{
			return GetUserToolEnableState(6);
		}
		private bool GetToolsUserTools8EnableState()
		{
			return GetUserToolEnableState(7);
		}
		private bool GetToolsUserTools9EnableState()
		{
			return GetUserToolEnableState(8);
		}
		private bool GetToolsUserTools10EnableState()
		{
			return GetUserToolEnableState(9);
		}
		private bool GetToolsUserToolsAssignEnableState()
		{
			return true;
		}
		/// <summary>
		/// Check Spelling needs only an open record.
		/// </summary>
		private bool GetToolsCheckSpellingEnableState()
		{
			return RecordOpen();
		}
		/// <summary>
		/// Returns the editor's GetActiveField result and discards the line, column and position
		/// outputs. It assumes an editor is attached to the active record.
		/// </summary>
		private bool CursorIsInVarField()
		{
			bool	bInVarField = false;
			if ( m_RecordManager != null )
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if ( record != null )
				{					
					int				nLineNbr = -1;
					int				nColumnNbr = -1;
					int				nCursorPosn = -1;
					if (record.editor.GetActiveField(out nLineNbr, out nColumnNbr, out nCursorPosn))
						bInVarField = true;
					record = null;
				}
			}

			return bInVarField;
		}
		/// <summary>
		/// Needs the RDA toolkit option and the cursor in a variable field. It then needs either IP
		/// authentication, or both a username and a password that differ from the empty string.
		/// </summary>
		private bool GetToolsRDAToolkitEnableState()
		{
			bool bFinalStat = false;

			if (m_appDesktop.m_Options.RDAToolkitEnable && CursorIsInVarField())
			{
				if (m_appDesktop.m_Options.RDAToolkitUseIPAuthentication)
					bFinalStat = true;
				else if (m_appDesktop.m_Options.RDAToolkitUsername != "" && m_appDesktop.m_Options.RDAToolkitPassword != "")
					bFinalStat = true;
			}

			return bFinalStat;
		}
        /// <summary>
        /// All six Window items share this test: any record, list, error dialog or report window is
        /// open.
        /// </summary>
        private bool GetWindowCascadeEnableState()
        {
            return RecordOpen() || ListOpen() || ErrorOpen() || ReportViewerOpen();
        }
        private bool GetWindowTileHorizontallyEnableState()
        {
            return RecordOpen() || ListOpen() || ErrorOpen() || ReportViewerOpen();
        }
        private bool GetWindowTileVerticallyEnableState()
        {
            return RecordOpen() || ListOpen() || ErrorOpen() || ReportViewerOpen();
        }
        private bool GetWindowArrangeIconsEnableState()
        {
            return RecordOpen() || ListOpen() || ErrorOpen() || ReportViewerOpen();
        }
        private bool GetWindowCloseAllEnableState()
        {
            return RecordOpen() || ListOpen() || ErrorOpen() || ReportViewerOpen();
        }
        private bool GetWindowCloseWindowEnableState()
        {
            return RecordOpen() || ListOpen() || ErrorOpen() || ReportViewerOpen();
        }
        /// <summary>
        /// The error dialog is detected by the Name of the desktop's active control, so renaming
        /// that control changes this result.
        /// </summary>
        private bool ErrorOpen()
        {
            bool bRetValue = false;

            if (m_appDesktop != null)
            {
                Control control = m_appDesktop.ActiveControl;
                if (control != null && control.Name == "ErrorMessageDlg")
                    bRetValue = true;
            }

            return bRetValue;
        }
		private bool GetHelpClientHelpEnableState()
		{
			return true;
		}
		/// <summary>
		/// MARC field help needs only an open record.
		/// </summary>
		private bool GetHelpMARCFieldHelpEnableState()
		{
			return RecordOpen();
		}
		private bool GetHelpTutorialEnableState()
		{
			return true;
		}
		private bool GetHelpContactVELTARIXEnableState()
		{
			return true;
		}
		private bool GetHelpUsefulWebLinksVELTARIXConnexionEnableState()
		{
			return true;
		}
		private bool GetHelpUsefulWebLinksClientDocumentationEnableState()
		{
			return true;
		}
		private bool GetHelpUsefulWebLinksBibliographicFormatsAndStandardsEnableState()
		{
			return true;
		}
		private bool GetHelpUsefulWebLinksOCLCMARCRecordsEnableState()
		{
			return true;
		}
		/// <summary>
		/// The classify web link is hidden by the same DisableClassify option as the Classify item.
		/// </summary>
		private bool GetHelpUsefulWebLinksVELTARIXClassifyWebServiceEnableState()
		{
			return !m_appDesktop.m_Options.DisableClassify;
		}
		private bool GetHelpUsefulWebLinksClientKnownProblemsEnableState()
		{
			return true;
		}
		private bool GetHelpUsefulWebLinksWorldCatStatisticsEnableState()
		{
			return true;
		}
		private bool GetHelpUsefulWebLinksRecordChangeRequestEnableState()
		{
			return true;
		}
		private bool GetHelpUsefulWebLinksVELTARIXSystemAlertsMenuEnableState()
		{
			return true;
		}
		private bool GetHelpUsefulWebLinksAccessandAuthorizationFormEnableState()
		{
			return true;
		}
		private bool GetHelpUsefulWebLinksEnableState()
		{
			return true;
		}
		private bool GetHelpLicenseAgreementEnableState()
		{
			return true;
		}
		private bool GetHelpAboutVELTARIXConnexionClientEnableState()
		{
			return true;
		}

		/// <summary>
		/// Needs logon, an AuthoLevel of "mst", IsMCSCatInst false, and a table yes for
		/// eDeleteFromWC.
		/// </summary>
		private bool GetVELTARIXDeleteRecordEnableState() 
		{
            bool bFinalStat = false;

			if (m_appDesktop.LoggedOn && m_RecordManager != null && m_appDesktop.m_UserInfo.AuthoLevel == "mst" && !m_appDesktop.m_UserInfo.IsMCSCatInst)
			{
				CatRecord record= m_RecordManager.GetActiveRecord();
				if (record != null)
				{
					bFinalStat = DoEnableAction(StatesTable.ActionLabels.eDeleteFromWC, record);
					record = null;
				}
			}

			return bFinalStat;
		}
		/// <summary>
		/// Dump needs only an open record.
		/// </summary>
		private bool GetVELTARIXDumpCDFEnableState() 
		{
			return RecordOpen();
		}

		/// <summary>
		/// Same rights test as deleting. The item then turns off while a list of type
		/// onlineLinkedBibs exists in the list manager, whether it is active or not.
		/// </summary>
		private bool GetMergeLinkBibDialogEnableState()
		{
			bool bFinalStat = false;

            if (m_appDesktop.LoggedOn && m_appDesktop.m_UserInfo.AuthoLevel == "mst" && !m_appDesktop.m_UserInfo.IsMCSCatInst)
                bFinalStat = true;

            if (bFinalStat && ( m_ListManager.GetList(HitList.ListType.onlineLinkedBibs) != null))
                bFinalStat = false;
            
            return bFinalStat;
		}
		/// <summary>
		/// Uses the same rights and linked-list tests as the dialog, plus a source rule.
		/// </summary>
		private bool GetMergeAddtoLinkBibEnableState()
		{
			bool bFinalStat = false;

			if (m_appDesktop.LoggedOn && m_RecordManager != null && m_ListManager != null && m_appDesktop.m_UserInfo.AuthoLevel == "mst" && !m_appDesktop.m_UserInfo.IsMCSCatInst)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if (record != null)
				{
                    // Only records from Db.Type.onlineBibOluc can be added. The truncated-list path
                    // is used only when no record is open, so an open record of another type
                    // blocks it.
                    if(record.DatabaseID == Db.Type.onlineBibOluc)
                        bFinalStat = true;

					record = null;
				}
                else if (m_ListManager.GetActiveListType() == HitList.ListType.onlineBibOlucBrief)
                    bFinalStat = true;

                if (bFinalStat && (m_ListManager.GetList(HitList.ListType.onlineLinkedBibs) != null))
                    bFinalStat = false; 
			}

			return bFinalStat;
		}
        /// <summary>
        /// With the linked bib list active, Cancel Merge is on without consulting the record.
        /// Otherwise the table decides for eCancelMerge.
        /// </summary>
        private bool GetMergeCancelMergeEnableState()
        {
            bool bFinalStat = false;

            if (m_appDesktop.LoggedOn && m_RecordManager != null
                    && m_ListManager != null
                    && m_appDesktop.m_UserInfo.AuthoLevel == "mst"
                    && !m_appDesktop.m_UserInfo.IsMCSCatInst)
            {
                if (m_ListManager.GetActiveListType() == HitList.ListType.onlineLinkedBibs)
                    bFinalStat = true;
                else
                {
                    CatRecord record = m_RecordManager.GetActiveRecord();
                    if (record != null)
                    {
                        bFinalStat = DoEnableAction(StatesTable.ActionLabels.eCancelMerge, record);
                        record = null;
                    }
                }
            }

            return bFinalStat;
        }
        /// <summary>
        /// Uses the same shape as Cancel Merge, with the table asked about eMerge.
        /// </summary>
        private bool GetMergeMergeEnableState()
        {
            bool bFinalStat = false;

            if (m_appDesktop.LoggedOn && m_RecordManager != null
                    && m_ListManager != null
                    && m_appDesktop.m_UserInfo.AuthoLevel == "mst"
                    && !m_appDesktop.m_UserInfo.IsMCSCatInst)
            {
                if (m_ListManager.GetActiveListType() == HitList.ListType.onlineLinkedBibs)
                    bFinalStat = true;
                else
                {
                    CatRecord record = m_RecordManager.GetActiveRecord();
                    if (record != null)
                    {
                        bFinalStat = DoEnableAction(StatesTable.ActionLabels.eMerge, record);
                        record = null;
                    }
                }
            }

            return bFinalStat;
        }

		/// <summary>
		/// Searching user information and viewing active locks share the rights test: logon, "mst"
		/// and IsMCSCatInst false.
		/// </summary>
		private bool GetVELTARIXSearchUserInformationEnableState()
		{
			bool bFinalStat = false;

			if (m_appDesktop.LoggedOn && m_appDesktop.m_UserInfo.AuthoLevel == "mst" && !m_appDesktop.m_UserInfo.IsMCSCatInst)
						bFinalStat = true;

			return bFinalStat;
		}
		private bool GetVELTARIXActiveLockInformationEnableState()
		{
			bool bFinalStat = false;

			if (m_appDesktop.LoggedOn && m_appDesktop.m_UserInfo.AuthoLevel == "mst" && !m_appDesktop.m_UserInfo.IsMCSCatInst)
						bFinalStat = true;

			return bFinalStat;
		}

        private bool GetCatalogingShowAllGLIMIRClusterRecordsEnableState()
        {
            bool bFinalStat = false;

            // With no usable record, this needs a single selection in a local bib, truncated or
            // full bibliographic list. The truncated ZENDATRA list passes the selection test but not
            // BibFinalListOpen, so it is excluded.
            if (ActiveRecordHasGLIMIRManifestationId() || (BibFinalListOpen() && BibListOpenWithSingleSelection()))
                        bFinalStat = true;

            return bFinalStat;
        }
        /// <summary>
        /// Casts to BibRecord after IsBibRecord. A null or empty GlimirManifestationId gives false.
        /// </summary>
        private bool ActiveRecordHasGLIMIRManifestationId()
        {
            bool bHasId = false;
            if (m_RecordManager != null)
            {
                CatRecord record = m_RecordManager.GetActiveRecord();
                if (record != null && record.IsBibRecord())
                {
                    string strManifestationId = ((BibRecord)record).GlimirManifestationId;
                    if (strManifestationId != null && strManifestationId.Length > 0)
                        bHasId = true;
                }
                record = null;
            }
            return bHasId;
        }

		/// <summary>
		/// Only this search item needs logon and the IsMCSCatInst flag. The local-file and batch
		/// items below need only the MSCatMenuEnable option.
		/// </summary>
		private bool GetMCSCatalogingSearchEnableState()
		{
			bool bFinalStat = false;

			string strMCSCATCODE = AppDesktop.m_SystemResourceMgr.GetString("MCSCatInstCode", AppDesktop.m_ci);

			if (m_appDesktop.LoggedOn && m_appDesktop.m_Options.MSCatMenuEnable && m_appDesktop.m_UserInfo.IsMCSCatInst)
						bFinalStat = true;

			return bFinalStat;
		}
		private bool GetMCSCatalogingSearchLocalFileEnableState()
		{
			bool bFinalStat = false;

			string strMCSCATCODE = AppDesktop.m_SystemResourceMgr.GetString("MCSCatInstCode", AppDesktop.m_ci);
			
			if (m_appDesktop.m_Options.MSCatMenuEnable)
						bFinalStat = true;

			return bFinalStat;
		}
		private bool GetMCSCatalogingBatchEnterSearchKeysEnableState()
		{
			bool bFinalStat = false;

			string strMCSCATCODE = AppDesktop.m_SystemResourceMgr.GetString("MCSCatInstCode", AppDesktop.m_ci);
			
			if (m_appDesktop.m_Options.MSCatMenuEnable)
						bFinalStat = true;

			return bFinalStat;
		}
		private bool GetMCSCatalogingBatchViewEnableState()
		{
			bool bFinalStat = false;

			string strMCSCATCODE = AppDesktop.m_SystemResourceMgr.GetString("MCSCatInstCode", AppDesktop.m_ci);
			
			if (m_appDesktop.m_Options.MSCatMenuEnable)
						bFinalStat = true;

			return bFinalStat;
		}
		private bool GetMCSCatalogingBatchViewSearchReportEnableState()
		{
			bool bFinalStat = false;

			string strMCSCATCODE = AppDesktop.m_SystemResourceMgr.GetString("MCSCatInstCode", AppDesktop.m_ci);
			
			if (m_appDesktop.m_Options.MSCatMenuEnable)
						bFinalStat = true;

			return bFinalStat;
		}
		private bool GetMCSCatalogingBatchViewActionReportEnableState()
		{
			bool bFinalStat = false;

			string strMCSCATCODE = AppDesktop.m_SystemResourceMgr.GetString("MCSCatInstCode", AppDesktop.m_ci);
			
			if (m_appDesktop.m_Options.MSCatMenuEnable)
						bFinalStat = true;

			return bFinalStat;
		}
		private bool GetMCSCatalogingBatchViewExportReportEnableState()
		{
			bool bFinalStat = false;

			string strMCSCATCODE = AppDesktop.m_SystemResourceMgr.GetString("MCSCatInstCode", AppDesktop.m_ci);
			
			if (m_appDesktop.m_Options.MSCatMenuEnable)
						bFinalStat = true;

			return bFinalStat;
		}

		/// <summary>
		/// Ingest depends only on the ECSCatMenuEnable option.
		/// </summary>
		private bool GetECSCatalogingIngestRecordsEnableState()
		{
			bool bFinalStat = false;

			if (m_appDesktop.m_Options.ECSCatMenuEnable)
						bFinalStat = true;

			return bFinalStat;
		}
		private bool GetECSCatalogingReturnRecordsEnableState()
		{
			bool bFinalStat = false;

			if (m_appDesktop.m_Options.ECSCatMenuEnable)
			{
				// An open local bib list is enough. Otherwise the active record must be an ECS
				// record ingested into the local bib file.
				if (LocalBibListOpen())
					bFinalStat = true;
				else
				{
					CatRecord record = m_RecordManager.GetActiveRecord();
					if (record != null && record.DatabaseID == Db.Type.localBib)
						bFinalStat = true;
				}
			}

			return bFinalStat;
		}
		/// <summary>
		/// Needs logon, the option, the IsMCSCatInst flag and a record from either MCS database.
		/// </summary>
		private bool GetMCSCatalogingFetchWCRecordEnableState()
		{
			bool bFinalStat = false;

			string strMCSCATCODE = AppDesktop.m_SystemResourceMgr.GetString("MCSCatInstCode", AppDesktop.m_ci);

			if (m_appDesktop.LoggedOn && m_RecordManager != null && m_appDesktop.m_Options.MSCatMenuEnable && m_appDesktop.m_UserInfo.IsMCSCatInst)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if (record != null)
				{
					if (record.DatabaseID == Db.Type.onlineMCSCat || record.DatabaseID == Db.Type.localBibMCS)
					{
						bFinalStat = true;
						record = null;
					}
				}
			}

			return bFinalStat;
		}
		private bool GetMCSCatalogingFetchMCSCatRecordEnableState()
		{
			bool bFinalStat = false;

			string strMCSCATCODE = AppDesktop.m_SystemResourceMgr.GetString("MCSCatInstCode", AppDesktop.m_ci);

			if (m_appDesktop.LoggedOn && m_RecordManager != null && m_appDesktop.m_Options.MSCatMenuEnable && m_appDesktop.m_UserInfo.IsMCSCatInst)
			{
				CatRecord record = m_RecordManager.GetActiveRecord();
				if (record != null)
				{
					// The reverse direction: ECS records in the local bib file, WorldCat or online save-file records.
					if (record.DatabaseID == Db.Type.localBib || record.DatabaseID == Db.Type.onlineBibOluc || record.DatabaseID == Db.Type.onlineBibSave)
					{
						bFinalStat = true;
						record = null;
					}
				}
			}

			return bFinalStat;
		}

		/// <summary>
		/// Main entry point. It maps an exact, case-sensitive menu name to its getter, and unknown
		/// names give false. When the disable-all flag is set the switch is skipped.
		/// </summary>
		public bool GetMenuEnableState(string sMenuName)
		{
			bool bFinalState = false;
			
			if (m_bDisableAllMenus == false)
			{
			switch (sMenuName)
			{
				case "FileLogonMenu":
					bFinalState = GetFileLogonEnableState();
					break;

				case "FileLogoffMenu":
					bFinalState = GetFileLogoffEnableState();
					break;

				case "FilePrintMenu":
					bFinalState = GetFilePrintEnableState();
					break;

				case "FilePrintListMenu":
					bFinalState = GetFilePrintListEnableState();
					break;

                case "FilePrintLabelsMenu":
                    bFinalState = GetFilePrintLabelsEnableState();
                    break;

                case "FilePrintAccessionsListMenu":
                    bFinalState = GetFilePrintAccessionsListEnableState();
                    break;

                case "FileLocalFileManagerMenu":
					bFinalState = GetFileLocalFileManagerEnableState();
					break;

				case "FileImportRecordsMenu":
					bFinalState = GetFileImportRecordsEnableState();
					break;

				case "FileExitMenu":
					bFinalState = GetFileExitEnableState();
					break;

				case "CatalogingSearchWorldCatMenu":
					bFinalState = GetCatalogingSearchWorldCatEnableState();
					break;

				case "CatalogingSearchOnlineSaveFileMenu":
					bFinalState = GetCatalogingSearchOnlineSaveFileEnableState();
					break;

				case "CatalogingSearchOnlineConstantDataMenu":
					bFinalState = GetCatalogingSearchOnlineConstantDataEnableState();
					break;

				case "CatalogingSearchLocalSaveFileMenu":
					bFinalState = GetCatalogingSearchLocalSaveFileEnableState();
					break;

				case "CatalogingSearchLocalConstantDataMenu":
					bFinalState = GetCatalogingSearchLocalConstantDataEnableState();
					break;

				case "CatalogingSearchDevTest1Menu":
					bFinalState = GetCatalogingSearchDevTest1EnableState();
					break;

				case "CatalogingBrowseWorldCatMenu":
					bFinalState = GetCatalogingBrowseWorldCatEnableState();
					break;

				case "CatalogingCreateSingleRecordBooksMenu":
					bFinalState = GetCatalogingCreateSingleRecordBooksEnableState();
					break;

				case "CatalogingCreateSingleRecordComputerFilesMenu":
					bFinalState = GetCatalogingCreateSingleRecordComputerFilesEnableState();
					break;

				case "CatalogingCreateSingleRecordMapsMenu":
					bFinalState = GetCatalogingCreateSingleRecordMapsEnableState();
					break;

				case "CatalogingCreateSingleRecordMixedMaterialsMenu":
					bFinalState = GetCatalogingCreateSingleRecordMixedMaterialsEnableState();
					break;

				case "CatalogingCreateSingleRecordScoresMenu":
					bFinalState = GetCatalogingCreateSingleRecordScoresEnableState();
					break;

				case "CatalogingCreateSingleRecordContinuingResourcesMenu":
					bFinalState = GetCatalogingCreateSingleRecordContinuingResourcesEnableState();
					break;

				case "CatalogingCreateSingleRecordSoundRecordingsMenu":
					bFinalState = GetCatalogingCreateSingleRecordSoundRecordingsEnableState();
					break;

				case "CatalogingCreateSingleRecordVisualMaterialsMenu":
					bFinalState = GetCatalogingCreateSingleRecordVisualMaterialsEnableState();
					break;

				case "CatalogingCreateConstantDataMenu":
					bFinalState = GetCatalogingCreateConstantDataEnableState();
					break;

				case "CatalogingCreateExtractMetadataMenu":
					bFinalState = GetCatalogingCreateExtractMetadataEnableState();
					break;

				case "CatalogingShowByOnlineSaveFileStatusMenu":
					bFinalState = GetCatalogingShowByOnlineSaveFileStatusEnableState();
					break;

				case "CatalogingShowDefaultOnlineConstantDataMenu":
					bFinalState = GetCatalogingShowDefaultOnlineConstantDataEnableState();
					break;

				case "CatalogingShowByLocalSaveFileStatusMenu":
					bFinalState = GetCatalogingShowByLocalSaveFileStatusEnableState();
					break;

				case "CatalogingShowDefaultLocalConstantDataMenu":
					bFinalState = GetCatalogingShowDefaultLocalConstantDataEnableState();
					break;

				case "CatalogingShowAllGLIMIRClusterRecordsMenu":
					bFinalState = GetCatalogingShowAllGLIMIRClusterRecordsEnableState();
					break;

				case "AuthoritiesSearchLCNamesAndSubjectsMenu":
					bFinalState = GetAuthoritiesSearchLCNamesAndSubjectsEnableState();
					break;

				case "AuthoritiesSearchLCNamesAndSubjectsHistoryMenu":
					bFinalState = GetAuthoritiesSearchLCNamesAndSubjectsHistoryEnableState();
					break;

				case "AuthoritiesSearchOnlineSaveFileMenu":
					bFinalState = GetAuthoritiesSearchOnlineSaveFileEnableState();
					break;

				case "AuthoritiesSearchOnlineConstantDataMenu":
					bFinalState = GetAuthoritiesSearchOnlineConstantDataEnableState();
					break;

				case "AuthoritiesSearchLocalSaveFileMenu":
					bFinalState = GetAuthoritiesSearchLocalSaveFileEnableState();
					break;

				case "AuthoritiesSearchLocalConstantDataMenu":
					bFinalState = GetAuthoritiesSearchLocalConstantDataEnableState();
					break;

				case "AuthoritiesBrowseLCNamesAndSubjectsMenu":
					bFinalState = GetAuthoritiesBrowseLCNamesAndSubjectsEnableState();
					break;

				case "AuthoritiesBrowseLCNamesAndSubjectsHistoryMenu":
					bFinalState = GetAuthoritiesBrowseLCNamesAndSubjectsHistoryEnableState();
					break;

				case "AuthoritiesCreateSingleRecordBlankRecordMenu":
					bFinalState = GetAuthoritiesCreateSingleRecordBlankRecordEnableState();
					break;

				case "AuthoritiesCreateSingleRecordConferenceNameMenu":
					bFinalState = GetAuthoritiesCreateSingleRecordConferenceNameEnableState();
					break;

				case "AuthoritiesCreateSingleRecordCorporateNameMenu":
					bFinalState = GetAuthoritiesCreateSingleRecordCorporateNameEnableState();
					break;

				case "AuthoritiesCreateSingleRecordFamilyMenu":
					bFinalState = GetAuthoritiesCreateSingleRecordFamilyEnableState();
					break;

				case "AuthoritiesCreateSingleRecordGeographicsMenu":
					bFinalState = GetAuthoritiesCreateSingleRecordGeographicsEnableState();
					break;

				case "AuthoritiesCreateSingleRecordNameTitleMenu":
					bFinalState = GetAuthoritiesCreateSingleRecordNameTitleEnableState();
					break;

				case "AuthoritiesCreateSingleRecordPersonalNameMenu":
					bFinalState = GetAuthoritiesCreateSingleRecordPersonalNameEnableState();
					break;

				case "AuthoritiesCreateSingleRecordSeriesMenu":
					bFinalState = GetAuthoritiesCreateSingleRecordSeriesEnableState();
					break;

				case "AuthoritiesCreateSingleRecordUniformTitleMenu":
					bFinalState = GetAuthoritiesCreateSingleRecordUniformTitleEnableState();
					break;

				case "AuthoritiesCreateConstantDataMenu":
					bFinalState = GetAuthoritiesCreateConstantDataEnableState();
					break;

				case "AuthoritiesShowByOnlineSaveFileStatusMenu":
					bFinalState = GetAuthoritiesShowByOnlineSaveFileStatusEnableState();
					break;

				case "AuthoritiesShowDefaultOnlineConstantDataMenu":
					bFinalState = GetAuthoritiesShowDefaultOnlineConstantDataEnableState();
					break;

				case "AuthoritiesShowByLocalSaveFileStatusMenu":
					bFinalState = GetAuthoritiesShowByLocalSaveFileStatusEnableState();
					break;

				case "AuthoritiesShowDefaultLocalConstantDataMenu":
					bFinalState = GetAuthoritiesShowDefaultLocalConstantDataEnableState();
					break;

				case "AuthoritiesShowLCDistributedVersionMenu":
					bFinalState = GetAuthoritiesShowLCDistributedVersionEnableState();
					break;

				case "AuthoritiesShowLCSupersededVersionsMenu":
					bFinalState = GetAuthoritiesShowLCSupersededVersionsEnableState();
					break;

				case "HandPressBookSearchHandPressBookDatabaseMenu":
					bFinalState = GetHandPressBookSearchHandPressBookDatabaseEnableState();
					break;
				case "HandPressBookSearchOnlineSaveFileMenu":
					bFinalState = GetHandPressBookSearchOnlineSaveFileEnableState();
					break;
				case "HandPressBookSearchLocalSaveFileMenu":
					bFinalState = GetHandPressBookSearchLocalSaveFileEnableState();
					break;
				case "HandPressBookBrowseMenu":
					bFinalState = GetHandPressBookBrowseEnableState();
					break;
                case "HandPressBookCreateBooksMenu":
                    bFinalState = GetHandPressBookCreateBooksEnableState();
					break;
                case "HandPressBookCreateComputerFilesMenu":
                    bFinalState = GetHandPressBookCreateComputerFilesEnableState();
					break;
                case "HandPressBookCreateContinuingResourcesMenu":
                    bFinalState = GetHandPressBookCreateContinuingResourcesEnableState();
					break;
                case "HandPressBookCreateMapsMenu":
                    bFinalState = GetHandPressBookCreateMapsEnableState();
					break;
                case "HandPressBookCreateMixedMaterialsMenu":
                    bFinalState = GetHandPressBookCreateMixedMaterialsEnableState();
					break;
                case "HandPressBookCreateScoresMenu":
                    bFinalState = GetHandPressBookCreateScoresEnableState();
					break;
                case "HandPressBookCreateSoundRecordingsMenu":
                    bFinalState = GetHandPressBookCreateSoundRecordingsEnableState();
					break;
                case "HandPressBookCreateVisualMaterialsMenu":
                    bFinalState = GetHandPressBookCreateVisualMaterialsEnableState();
					break;
                case "HandPressBookShowByOnlineSaveFileStatusMenu":
                    bFinalState = GetHandPressBookShowByOnlineSaveFileStatusEnableState();
					break;
                case "HandPressBookShowByLocalSaveFileStatusMenu":
                    bFinalState = GetHandPressBookShowByLocalSaveFileStatusEnableState();
					break;
                case "HandPressBookDeriveNewHandPressBookRecordMenu":
                    bFinalState = GetHandPressBookDeriveNewHandPressBookRecordEnableState();
                    break;
				case "HandPressBookAddToHandPressBookDatabaseMenu":
					bFinalState = GetHandPressBookAddToHandPressBookDatabaseEnableState();
					break;
				case "HandPressBookBatchEnterSearchKeysMenu":
					bFinalState = GetHandPressBookBatchEnterSearchKeysEnableState();
					break;
				case "HandPressBookBatchProcessBatchMenu":
					bFinalState = GetHandPressBookBatchProcessBatchEnableState();
					break;
				case "HandPressBookBatchViewReportsSearchReportMenu":
					bFinalState = GetHandPressBookBatchViewReportsSearchReportEnableState();
					break;
				case "HandPressBookBatchViewReportsRecordActionReportMenu":
					bFinalState = GetHandPressBookBatchViewReportsRecordActionReportEnableState();
					break;
				case "HandPressBookBatchViewReportsExportReportMenu":
					bFinalState = GetHandPressBookBatchViewReportsExportReportEnableState();
					break;
				case "HandPressBookBatchViewReportsLabelPrintReportMenu":
					bFinalState = GetHandPressBookBatchViewReportsLabelPrintReportEnableState();
					break;

				case "EditValidateMenu":
					bFinalState = GetEditValidateEnableState();
					break;
			    case "EditMARC8CharactersVerifyMenu":
				    bFinalState = GetEditMARC8CharactersVerifyState();
				    break;
			    case "EditMARC8CharactersClearMenu":
				    bFinalState = GetEditMARC8CharactersClearState();
				    break;
                case "EditMARC8CharactersConvertToMARC8CJKMenu":
                    bFinalState = GetEditConvertToMARC8CJKMenuEnableState();
                    break;
			    case "EditInsertFromCitedRecordMenu":
				    bFinalState = GetEditInsertFromCitedRecordEnableState();
				    break;
			    case "EditCutCopyPasteCancelChangesMenu":
				    bFinalState = GetEditCutCopyPasteCancelChangesEnableState();
				    break;
                // The parent Transliterate item depends only on the OS version, while its Arabic
                // and Persian children need an editable record.
                case "EditTransliterateMenu":
                    bFinalState = GetEditTransliterateVersionEnableState();
                    break;
                case "EditTransliterateArabicMenu":
                    bFinalState = GetEditTransliterateEnableState();
				    break;
				case "EditTransliteratePersianMenu":
					bFinalState = GetEditTransliterateEnableState();
					break;
			    case "EditCutCopyPasteUndoMenu":
				    bFinalState = GetEditCutCopyPasteUndoEnableState();
				    break;
			    case "EditCutCopyPasteCutMenu":
				    bFinalState = GetEditCutCopyPasteCutEnableState();
				    break;
			    case "EditCutCopyPasteCopyMenu":
				    bFinalState = GetEditCutCopyPasteCopyEnableState();
				    break;
			    case "EditCutCopyPasteCopyAsTextMenu":
				    bFinalState = GetEditCutCopyPasteCopyAsTextEnableState();
				    break;
			    case "EditCutCopyPastePasteMenu":
				    bFinalState = GetEditCutCopyPastePasteEnableState();
				    break;
			    // Paste Unformatted shares the Paste rule, so both are enabled together.
			    case "EditCutCopyPastePasteUnformattedMenu":
				    bFinalState = GetEditCutCopyPastePasteEnableState();
				    break;
			    case "EditCutCopyPasteDeleteFieldMenu":
				    bFinalState = GetEditCutCopyPasteDeleteFieldEnableState();
				    break;
			    case "EditCutCopyPasteCopyFieldMenu":
				    bFinalState = GetEditCutCopyPasteCopyFieldEnableState();
				    break;
			    case "EditCutCopyPasteCopyControlNumberMenu":
				    bFinalState = GetEditCutCopyPasteCopyControlNumberEnableState();
				    break;
			    case "EditFindReplaceMenu":
				    bFinalState = GetEditFindReplaceEnableState();
				    break;
			    case "EditCutCopyPasteInsertBlankFieldAboveCurrentFieldMenu":
				    bFinalState = GetEditCutCopyPasteInsertBlankFieldAboveCurrentFieldEnableState();
				    break;
			    case "EditCutCopyPasteInsertBlankFieldBelowCurrentFieldMenu":
				    bFinalState = GetEditCutCopyPasteInsertBlankFieldBelowCurrentFieldEnableState();
				    break;
			    case "EditCutCopyPasteMoveFieldUpMenu":
				    bFinalState = GetEditCutCopyPasteMoveFieldUpEnableState();
				    break;
			    case "EditCutCopyPasteMoveFieldDownMenu":
				    bFinalState = GetEditCutCopyPasteMoveFieldDownEnableState();
				    break;
			    case "EditDeriveNewWorldCatRecordMenu":
				    bFinalState = GetEditDeriveNewWorldCatRecordEnableState();
				    break;
			    case "EditDeriveNewConstantDataMenu":
				    bFinalState = GetEditDeriveNewConstantDataEnableState();
				    break;
			    case "EditConstantDataOnlineApplyDefaultMenu":
				    bFinalState = GetEditConstantDataOnlineApplyDefaultEnableState();
				    break;
			    case "EditConstantDataOnlineApplyByNameMenu":
				    bFinalState = GetEditConstantDataOnlineApplybyNameEnableState();
				    break;
			    case "EditConstantDataOnlineApplyFromListMenu":
				    bFinalState = GetEditConstantDataOnlineApplyFromListEnableState();
				    break;
			    case "EditConstantDataOnlineSetAsDefaultMenu":
				    bFinalState = GetEditConstantDataOnlineSetasDefaultEnableState();
				    break;
			    case "EditConstantDataLocalApplyDefaultMenu":
				    bFinalState = GetEditConstantDataLocalApplyDefaultEnableState();
				    break;
			    case "EditConstantDataLocalApplyByNameMenu":
				    bFinalState = GetEditConstantDataLocalApplybyNameEnableState();
				    break;
			    case "EditConstantDataLocalApplyFromListMenu":
				    bFinalState = GetEditConstantDataLocalApplyFromListEnableState();
				    break;
			    case "EditConstantDataLocalSetAsDefaultMenu":
				    bFinalState = GetEditConstantDataLocalSetasDefaultEnableState();
				    break;
			    case "EditGuidedEntryEditMenu":
				    bFinalState = GetEditGuidedEntryEditEnableState();
				    break;
			    case "EditGuidedEntryInsert006BooksMenu":
				    bFinalState = GetEditGuidedEntryInsert006BooksEnableState();
				    break;
			    case "EditGuidedEntryInsert006ComputerFilesMenu":
				    bFinalState = GetEditGuidedEntryInsert006ComputerFilesEnableState();
				    break;
			    case "EditGuidedEntryInsert006MapsMenu":
				    bFinalState = GetEditGuidedEntryInsert006MapsEnableState();
				    break;
			    case "EditGuidedEntryInsert006MixedMaterialsMenu":
				    bFinalState = GetEditGuidedEntryInsert006MixedMaterialsEnableState();
				    break;
			    case "EditGuidedEntryInsert006ScoresMenu":
				    bFinalState = GetEditGuidedEntryInsert006ScoresEnableState();
				    break;
			    case "EditGuidedEntryInsert006ContinuingResourcesMenu":
				    bFinalState = GetEditGuidedEntryInsert006ContinuingResourcesEnableState();
				    break;
			    case "EditGuidedEntryInsert006SoundRecordingsMenu":
				    bFinalState = GetEditGuidedEntryInsert006SoundRecordingsEnableState();
				    break;
			    case "EditGuidedEntryInsert006VisualMaterialsMenu":
				    bFinalState = GetEditGuidedEntryInsert006VisualMaterialsEnableState();
				    break;
			    case "EditGuidedEntryInsert541Menu":
				    bFinalState = GetEditGuidedEntryInsert541EnableState();
				    break;
			    case "EditGuidedEntryInsert583Menu":
				    bFinalState = GetEditGuidedEntryInsert583EnableState();
				    break;
			    case "EditEnterDiacriticsMenu":
				    bFinalState = GetEditEnterDiacriticsEnableState();
				    break;
			    case "EditReformatMenu":
				    bFinalState = GetEditReformatEnableState();
				    break;
			    case "EditNextRecordAreaMenu":
				    bFinalState = GetEditNextRecordAreaEnableState();
				    break;
			    case "EditPreviousRecordAreaMenu":
				    bFinalState = GetEditPreviousRecordAreaEnableState();
				    break;
			    case "EditClassifyMenu":
				    bFinalState = GetEditClassifyEnableState();
				    break;

				case "ActionHoldingsUpdateHoldingsMenu":
					bFinalState = GetActionHoldingsUpdateHoldingsEnableState();
					break;
				case "ActionHoldingsProduceAndUpdateHoldingsMenu":
					bFinalState = GetActionHoldingsProduceandUpdateHoldingsEnableState();
					break;
				case "ActionHoldingsAlternateProduceAndUpdateMenu":
					bFinalState = GetActionHoldingsAlternateProduceandUpdateEnableState();
					break;
				case "ActionHoldingsDeleteHoldingsMenu":
					bFinalState = GetActionHoldingsDeleteHoldingsEnableState();
					break;
				case "ActionAddToAuthorityFileMenu":
					bFinalState = GetActionAddToAuthorityFileEnableState();
					break;

				case "ActionReportErrorMenu":
					bFinalState = GetActionReportErrorEnableState();
					break;

				case "ActionSubmitForReviewMenu":
					bFinalState = GetActionSubmitForReviewEnableState();
					break;
                case "ActionRecallSubmittedRecordMenu":
                    bFinalState = GetActionRecallSubmittedRecordEnableState();
                    break;
				case "ActionLockWorldCatRecordMenu":
					bFinalState = GetActionLockWorldCatRecordEnableState();
					break;
				case "ActionReleaseRecordLockMenu":
					bFinalState = GetActionReleaseRecordLockEnableState();
					break;
				case "ActionReplaceRecordMenu":
					bFinalState = GetActionReplaceRecordEnableState();
					break;
				case "ActionReplaceAndUpdateHoldingsMenu":
					bFinalState = GetActionReplaceandUpdateHoldingsEnableState();
					break;
				case "ActionAttachDigitalContentMenu":
					bFinalState = GetActionAttachDigitalContentEnableState();
					break;
				case "ActionLockLinkedAuthorityRecordMenu":
					bFinalState = GetActionLockLinkedAuthorityRecordEnableState();
					break;
		
				// Both save-online names share one rule.
				case "ActionSaveRecordOnlineMenu":
				case "ActionSaveRecordToOnlineFileMenu":
					bFinalState = GetActionSaveRecordOnlineEnableState();
					break;
				case "ActionSaveRecordToLocalFileMenu":
					bFinalState = GetActionSaveRecordLocalEnableState();
					break;
				case "ActionDeleteRecordMenu":
					bFinalState = GetActionDeleteRecordEnableState();
					break;
				case "ActionCopyRecordMenu":
					bFinalState = GetActionCopyRecordEnableState();
					break;
				case "ActionMoveRecordMenu":
					bFinalState = GetActionMoveRecordEnableState();
					break;
				case "ActionExportMenu":
					bFinalState = GetActionExportEnableState();
					break;

				case "EditControlHeadingsAllMenu":
					bFinalState = GetEditControlHeadingsAllEnableState();
					break;
				case "EditControlHeadingsSingleMenu":
					bFinalState = GetEditControlHeadingsSingleEnableState();
					break;
				case "EditControlHeadingsUncontrolSingleMenu":
					bFinalState = GetEditControlHeadingsUncontrolSingleEnableState();
					break;
				case "EditControlHeadingsUncontrolAllMenu":
					bFinalState = GetEditControlHeadingsUncontrolAllEnableState();
					break;
				case "EditLinkingFieldsLinkFieldsMenu":
					bFinalState = GetEditLinkingFieldsLinkFieldsEnableState();
					break;
				case "EditLinkingFieldsUnlinkFieldsMenu":
					bFinalState = GetEditLinkingFieldsUnlinkFieldsEnableState();
					break;
				case "ActionSetStatusMenu":
					bFinalState = GetActionSetStatusEnableState();
					break;
				case "BatchEnterBibliographicSearchKeysMenu":
					bFinalState = GetBatchEnterBibliographicSearchKeysEnableState();
					break;
				case "BatchEnterAuthoritySearchKeysMenu":
					bFinalState = GetBatchEnterAuthoritySearchKeysEnableState();
					break;
				case "BatchHoldingsByVELTARIXNumberMenu":
					bFinalState = GetBatchHoldingsByVELTARIXNumberEnableState();
					break;
				case "BatchProcessBatchMenu":
					bFinalState = GetBatchProcessBatchEnableState();
					break;
				case "BatchViewReportsMenu":
					bFinalState = GetBatchViewReportsEnableState();
					break;
				case "BatchViewReportsBibliographicSearchReportMenu":
					bFinalState = GetBatchViewReportsBibliographicSearchReportEnableState();
					break;
				case "BatchViewReportsBibliographicRecordActionReportMenu":
					bFinalState = GetBatchViewReportsBibliographicRecordActionReportEnableState();
					break;
				case "BatchViewReportsBibliographicExportReportMenu":
					bFinalState = GetBatchViewReportsBibliographicExportReportEnableState();
					break;
                case "BatchViewReportsLabelPrintReportMenu":
                    bFinalState = GetBatchViewReportsLabelPrintReportEnableState();
                    break;
				case "BatchViewReportsAuthoritySearchReportMenu":
					bFinalState = GetBatchViewReportsAuthoritySearchReportEnableState();
					break;
				case "BatchViewReportsAuthorityRecordActionReportMenu":
					bFinalState = GetBatchViewReportsAuthorityRecordActionReportEnableState();
					break;
				case "BatchViewReportsAuthorityExportReportMenu":
					bFinalState = GetBatchViewReportsAuthorityExportReportEnableState();
					break;
				case "BatchViewReportsHoldingsByVELTARIXNumberReportMenu":
					bFinalState = GetBatchViewReportsHoldingsByVELTARIXNumberReportEnableState();
					break;
				case "ViewLabelMenu":
					bFinalState = GetViewLabelEnableState();
					break;
                case "ViewHoldingsDefaultMenu":
                    bFinalState = GetViewHoldingsDefaultEnableState();
                    break;
                case "ViewHoldingsAllMenu":
                    bFinalState = GetViewHoldingsAllEnableState();
                    break;
                case "ViewHoldingsStateMenu":
                    bFinalState = GetViewHoldingsStateEnableState();
                    break;
                case "ViewHoldingsRegionalMenu":
                    bFinalState = GetViewHoldingsRegionalEnableState();
                    break;
				case "ViewUserInformationMenu":
					bFinalState = GetViewUserInformationEnableState();
					break;
				case "ViewWelcomeMessageMenu":
					bFinalState = GetViewWelcomeMessageEnableState();
					break;
				case "ViewVELTARIXUsageStatisticsMenu":
					bFinalState = GetViewVELTARIXUsageStatisticsEnableState();
					break;
				case "ViewAssignedKeysMenu":
					bFinalState = GetViewAssignedKeysEnableState();
					break;
				case "ViewVELTARIXFixedFieldTopMenu":
					bFinalState = GetViewVELTARIXFixedFieldTopEnableState();
					break;
				case "ViewVELTARIXFixedFieldBottomMenu":
					bFinalState = GetViewVELTARIXFixedFieldBottomEnableState();
					break;
				case "ViewVELTARIXFixedFieldDisplayAsVariableFieldMenu":
					bFinalState = GetViewVELTARIXFixedFieldDisplayasVariableFieldEnableState();
					break;
				case "ViewStatusBarMenu":
					bFinalState = GetViewStatusBarEnableState();
					break;
				case "ViewToolbarsClientMenu":
					bFinalState = GetViewToolbarsClientEnableState();
					break;
				case "ViewToolbarsCJKEntryMenu":
					bFinalState = GetViewToolbarsCJKEntryEnableState();
					break;
				case "ViewPinnedMenu":
					bFinalState = GetViewPinnedEnableState();
					break;
				case "ViewNavigateRecordsAndListsBackMenu":
					bFinalState = GetViewBackEnableState();
					break;
				case "ViewNavigateRecordsAndListsForwardMenu":
					bFinalState = GetViewForwardEnableState();
					break;
				case "ViewAlignRightMenu":
					bFinalState = GetViewAlignRightEnableState();
					break;
				case "ViewNavigateRecordsAndListsPrevious100RecordsMenu":
					bFinalState = GetViewPrevious100RecordsEnableState();
					break;
				case "ViewNavigateRecordsAndListsNext100RecordsMenu":
					bFinalState = GetViewNext100RecordsEnableState();
					break;
				case "ViewNavigateRecordsAndListsPreviousGroupMenu":
					bFinalState = GetViewPreviousGroupEnableState();
					break;
				case "ViewNavigateRecordsAndListsNextGroupMenu":
					bFinalState = GetViewNextGroupEnableState();
					break;
				case "ViewListTypeBriefMenu":
					bFinalState = GetViewListTypeBriefEnableState();
					break;
				case "ViewListTypeTruncatedMenu":
					bFinalState = GetViewListTypeTruncatedEnableState();
					break;
				case "ViewSortByAuthorMenu":
					bFinalState = GetViewSortByAuthorEnableState();
					break;
				case "ViewSortByCategoryMenu":
					bFinalState = GetViewSortByCategoryEnableState();
					break;
				case "ViewSortByConstantDataNameMenu":
					bFinalState = GetViewSortByConstantDataNameEnableState();
					break;
				case "ViewSortByDateMenu":
					bFinalState = GetViewSortByDateEnableState();
					break;
				case "ViewSortByMainEntryMenu":
					bFinalState = GetViewSortByMainEntryEnableState();
					break;
				case "ViewSortByTitleMenu":
					bFinalState = GetViewSortByTitleEnableState();
					break;

				// The three linked-field view items are always on. The current view choice is read
				// by the replace rules instead.
				case "ViewLinkedFieldsLatinScriptOnlyMenu":
				case "ViewLinkedFieldsOtherScriptsOnlyMenu":
				case "ViewLinkedFieldsBothMenu":
					bFinalState = true;
					break;
				case "ToolsUpdateSoftwareMenu":
					bFinalState = GetToolsUpdateSoftwareEnableState();
					break;
				case "ToolsTextStringsMenu":
					bFinalState = GetToolsTextStringsEnableState();
					break;
				case "ToolsKeymapsMenu":
					bFinalState = GetToolsKeymapsEnableState();
					break;
				case "ToolsMacrosManageMenu":
					bFinalState = GetToolsMacrosManageEnableState();
					break;
				case "ToolsMacrosStopMenu":
					bFinalState = GetToolsMacrosStopEnableState();
					break;
				case "ToolsMacrosPauseRecordingMenu":
					bFinalState = GetToolsMacrosPauseRecordingEnableState();
					break;
				case "ToolsMacrosResumeRecordingMenu":
					bFinalState = GetToolsMacrosResumeRecordingEnableState();
					break;
				case "ToolsMacrosStopRecordingMenu":
					bFinalState = GetToolsMacrosStopRecordingEnableState();
					break;
				case "ToolsOptionsMenu":
					bFinalState = GetToolsOptionsEnableState();
					break;
				case "ToolsProfilesMenu":
					bFinalState = GetToolsProfilesEnableState();
					break;
				case "ToolsToolbarEditorMenu":
					bFinalState = GetToolsToolbarEditorEnableState();
					break;
				case "ToolsZ3950ConnectMenu":
					bFinalState = GetToolsZ3950ConnectEnableState();
					break;
				case "ToolsZ3950SearchMenu":
					bFinalState = GetToolsZ3950SearchEnableState();
					break;
				case "ToolsZ3950DisconnectMenu":
					bFinalState = GetToolsZ3950DisconnectEnableState();
					break;
				case "ToolsCJKEDictionaryMenu":
					bFinalState = GetToolsCJKEDictionaryEnableState();
					break;
				case "ToolsFindInALibraryMenu":
					bFinalState = GetToolsFindInALibraryEnableState();
					break;
				case "ToolsLaunchLocalHoldingsMaintenanceMenu":
					bFinalState = GetToolsLaunchLocalHoldingsMaintenanceEnableState();
					break;
				case "ToolsLaunchWebDeweyMenu":
					bFinalState = GetToolsLaunchWebDeweyEnableState();
					break;
				case "ToolsUserTools1Menu":
					bFinalState = GetToolsUserTools1EnableState();
					break;
				case "ToolsUserTools2Menu":
					bFinalState = GetToolsUserTools2EnableState();
					break;
				case "ToolsUserTools3Menu":
					bFinalState = GetToolsUserTools3EnableState();
					break;
				case "ToolsUserTools4Menu":
					bFinalState = GetToolsUserTools4EnableState();
					break;
				case "ToolsUserTools5Menu":
					bFinalState = GetToolsUserTools5EnableState();
					break;
				case "ToolsUserTools6Menu":
					bFinalState = GetToolsUserTools6EnableState();
					break;
				case "ToolsUserTools7Menu":
					bFinalState = GetToolsUserTools7EnableState();
					break;
				case "ToolsUserTools8Menu":
					bFinalState = GetToolsUserTools8EnableState();
					break;
				case "ToolsUserTools9Menu":
					bFinalState = GetToolsUserTools9EnableState();
					break;
				case "ToolsUserTools10Menu":
					bFinalState = GetToolsUserTools10EnableState();
					break;
				case "ToolsUserToolsAssignMenu":
					bFinalState = GetToolsUserToolsAssignEnableState();
					break;
				case "ToolsCheckSpellingMenu":
					bFinalState = GetToolsCheckSpellingEnableState();
					break;
				case "ToolsRDAToolkitMenu":
					bFinalState = GetToolsRDAToolkitEnableState();
					break;
				case "WindowCascadeMenu":
					bFinalState = GetWindowCascadeEnableState();
					break;
				case "WindowTileHorizontallyMenu":
					bFinalState = GetWindowTileHorizontallyEnableState();
					break;
				case "WindowTileVerticallyMenu":
					bFinalState = GetWindowTileVerticallyEnableState();
					break;
				case "WindowArrangeIconsMenu":
					bFinalState = GetWindowArrangeIconsEnableState();
					break;
				case "WindowCloseWindowMenu":
					bFinalState = GetWindowCloseWindowEnableState();
					break;
                case "WindowCloseAllMenu":
                    bFinalState = GetWindowCloseAllEnableState();
                    break;
                case "HelpClientHelpMenu":
                    bFinalState = GetHelpClientHelpEnableState();
                    break;
                case "HelpMARCFieldHelpMenu":
                    bFinalState = GetHelpMARCFieldHelpEnableState();
                    break;
                case "HelpTutorialMenu":
                    bFinalState = GetHelpTutorialEnableState();
                    break;
                case "HelpContactSupportMenu":
                    bFinalState = GetHelpContactVELTARIXEnableState();
                    break;
                case "HelpUsefulWebLinksVELTARIXConnexionMenu":
                    bFinalState = GetHelpUsefulWebLinksVELTARIXConnexionEnableState();
                    break;
                case "HelpUsefulWebLinksClientDocumentationMenu":
                    bFinalState = GetHelpUsefulWebLinksClientDocumentationEnableState();
                    break;
                case "HelpUsefulWebLinksBibliographicFormatsAndStandardsMenu":
                    bFinalState = GetHelpUsefulWebLinksBibliographicFormatsAndStandardsEnableState();
                    break;
                case "HelpUsefulWebLinksOCLCMARCRecordsMenu":
                    bFinalState = GetHelpUsefulWebLinksOCLCMARCRecordsEnableState();
                    break;
                case "HelpUsefulWebLinksVELTARIXClassifyWebServiceMenu":
                    bFinalState = GetHelpUsefulWebLinksVELTARIXClassifyWebServiceEnableState();
                    break;
                case "HelpUsefulWebLinksClientKnownProblemsMenu":
                    bFinalState = GetHelpUsefulWebLinksClientKnownProblemsEnableState();
                    break;
                case "HelpUsefulWebLinksWorldCatStatisticsMenu":
                    bFinalState = GetHelpUsefulWebLinksWorldCatStatisticsEnableState();
                    break;
                case "HelpUsefulWebLinksRecordChangeRequestMenu":
                    bFinalState = GetHelpUsefulWebLinksRecordChangeRequestEnableState();
                    break;
                case "HelpUsefulWebLinksVELTARIXSystemAlertsMenu":
                    bFinalState = GetHelpUsefulWebLinksVELTARIXSystemAlertsMenuEnableState();
                    break;
                case "HelpUsefulWebLinksAccessAndAuthorizationFormMenu":
                    bFinalState = GetHelpUsefulWebLinksAccessandAuthorizationFormEnableState();
                    break;
                case "HelpUsefulWebLinksMenu":
                    bFinalState = GetHelpUsefulWebLinksEnableState();
                    break;
                case "HelpLicenseAgreementMenu":
                    bFinalState = GetHelpLicenseAgreementEnableState();
                    break;
                case "HelpAboutVELTARIXConnexionClientMenu":
                    bFinalState = GetHelpAboutVELTARIXConnexionClientEnableState();
                    break;
				case "VELTARIXDeleteRecordMenu":
					bFinalState = GetVELTARIXDeleteRecordEnableState();
					break;
				case "VELTARIXDumpCDFMenu":
					bFinalState = GetVELTARIXDumpCDFEnableState();
					break;
                
				case "VELTARIXSearchUserInformationMenu":
					bFinalState = GetVELTARIXSearchUserInformationEnableState();
					break;
                case "VELTARIXActiveLockInformationMenu":
                    bFinalState = GetVELTARIXActiveLockInformationEnableState();
                    break;

				case "MCSCatalogingSearchMenu":
					bFinalState = GetMCSCatalogingSearchEnableState();
					break;
				case "MCSCatalogingSearchLocalFileMenu":
					bFinalState = GetMCSCatalogingSearchLocalFileEnableState();
					break;
				case "MCSCatalogingFetchWCRecordMenu":
					bFinalState = GetMCSCatalogingFetchWCRecordEnableState();
					break;
				case "MCSCatalogingFetchMCSCatRecordMenu":
					bFinalState = GetMCSCatalogingFetchMCSCatRecordEnableState();
					break;
				case "MCSCatalogingBatchEnterSearchKeysMenu":
					bFinalState = GetMCSCatalogingBatchEnterSearchKeysEnableState();
					break;
				case "MCSCatalogingBatchViewMenu":
					bFinalState = GetMCSCatalogingBatchViewEnableState();
					break;
				case "MCSCatalogingBatchViewSearchReportMenu":
					bFinalState = GetMCSCatalogingBatchViewSearchReportEnableState();
					break;
				case "MCSCatalogingBatchViewActionReportMenu":
					bFinalState = GetMCSCatalogingBatchViewActionReportEnableState();
					break;
				case "MCSCatalogingBatchViewExportReportMenu":
					bFinalState = GetMCSCatalogingBatchViewExportReportEnableState();
					break;
				case "ECSCatalogingIngestRecordsMenu":
					bFinalState = GetECSCatalogingIngestRecordsEnableState();
					break;
				case "ECSCatalogingReturnRecordsMenu":
					bFinalState = GetECSCatalogingReturnRecordsEnableState();
					break;

                case "MergeLinkBibDialogMenu":
                    bFinalState = GetMergeLinkBibDialogEnableState();
                    break;
				case "MergeAddToLinkBibMenu":
					bFinalState = GetMergeAddtoLinkBibEnableState();
					break;
				case "MergeCancelMergeMenu":
                    bFinalState = GetMergeCancelMergeEnableState();
					break;
				case "MergeMergeMenu":
					bFinalState = GetMergeMergeEnableState();
					break;
                

				// Any name not listed above is off, unless the enable-all flag is set.
				default:
					bFinalState = false;
					break;
			}
			}

			// With disable-all true and enable-all false the result is false. With enable-all true
			// the result is true, whatever the getter returned.
			return (bFinalState && !m_bDisableAllMenus) || m_bEnableAllMenus; //Enable always if m_bEnableAllMenus = true.
		}

    }
}
