/*
 * Handles a set of desktop menu commands: deleting, linking and merging records through
 * m_FinalActions, rewriting stored toolbar button names to their current menu names, opening web
 * pages and tools, re-logging on as another user, batch holdings, MARC-8 marking and startup
 * favorites. Most handlers follow one pattern: return early unless their own menu item is enabled,
 * show the wait cursor, call a collaborator, report any exception's message in a box and reset the
 * cursor in a finally block. The link bib dialog is one modeless form held in m_LinkBib. It is
 * created on first use by either link path and reused after that.
 */
using System;
using System.Data;
using System.Resources;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO;
using UtilityLib;
using DataLib;
using OptionsLib;
using CatRecordLib;
using ListLib;
using KeymapsLib;
using MacroEventLib;
using TemplateEditor;
using Remoting;

namespace Connex
{
	internal partial class AppDesktop : System.Windows.Forms.Form
	{
		/// <summary>
		/// Confirmation text is picked from the active record's DatabaseID. It starts as the
		/// generic text, which is kept for any type not matched below. Nothing is deleted unless
		/// the user answers Yes.
		/// </summary>
		private void VELTARIXDeleteRecordMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				string sMessage = null;

				// Both an enabled menu item and a non-null m_FinalActions are required; otherwise
				// the click does nothing and shows no prompt.
				if (MenuItemEnabled(VELTARIXDeleteRecordMenu) == true && m_FinalActions != null)
				{
					Cursor.Current = Cursors.WaitCursor;
					// Refresh repaints the form so the wait cursor is visible before the resource
					// lookup and the record fetch.
					Refresh();
					sMessage = m_MessageResourceMgr.GetString("VELTARIXDeleteMasterRecConfirm", m_ci);
					CatRecord oRec = m_RecordManager.GetActiveRecordFromEditor();

					if (oRec != null)
					{
						if (oRec.DatabaseID == Db.Type.onlineBibOluc)
						{
							//get the # of holdings and if the count is non-zero then have the 
							//prompt message role over the regular messsages and say there are holdings attached
							if (oRec.TotalIRCount > 0)
							{
								// For a VELTARIX master with holdings, the holdings warning is put
								// in front of the generic confirmation, separated by a blank line;
								// the generic text is kept rather than replaced.
								sMessage = m_MessageResourceMgr.GetString("VELTARIXDeleteMasterHasIRsConfirm", m_ci) + "\r\n\r\n" + sMessage;
							}
						}
						else
							if (oRec.DatabaseID == Db.Type.onlineAuth)
						{
							// Authority and ZENDATRA records get their own text in place of the
							// generic confirmation, not in front of it.
							sMessage = m_MessageResourceMgr.GetString("VELTARIXDeleteMasterAFRecordConfirm", m_ci);
						}
						else
							if (oRec.DatabaseID == Db.Type.onlineBibZENDATRA)
						{
							sMessage = m_MessageResourceMgr.GetString("VELTARIXDeleteZENDATRARecordConfirm", m_ci);
						}
						// A No answer, or a null active record, leaves the record untouched.
						DialogResult ynResult = MessageBox.Show(this, sMessage, AppName,
							MessageBoxButtons.YesNo);

						if (ynResult == DialogResult.Yes)
						{
							m_FinalActions.VELTARIXDeleteMaster(true);
						}
					}
				}
			}
			catch (System.Exception excep)
			{
				// Any failure in the lookup, prompt or delete is reported by its message only; the
				// finally block resets the cursor on every path.
				MessageBox.Show(this, excep.Message, AppName);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}


		#region Merge functionality
		/// <summary>
		/// The dialog is modeless, so the main window stays usable while it is open, and the same
		/// instance is reused on later clicks.
		/// </summary>
		private void MergeLinkBibDialogMenu_Click(object sender, System.EventArgs e)
		{
			// invoke the modeless dialog form
			if (m_LinkBib == null)
			{
				m_LinkBib = new LinkBibDlg(this);
			}

			// add the dialog reference to the list of owned forms
			this.AddOwnedForm(m_LinkBib);
			m_LinkBib.Show();
		} 

		private void MergeAddToLinkBibMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (MenuItemEnabled(MergeAddToLinkBibMenu) == true)
				{
					AddRecordsToLinkBibDialog();
				}
			}
			catch (System.Exception excep)
			{
				MessageBox.Show(this, excep.Message, AppName);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}

		}

		/// <summary>
		/// Feeds record numbers to the link bib dialog and then shows it. Numbers come from the
		/// selected hits of the active list if there is one, or else from the active record.
		/// </summary>
		public void AddRecordsToLinkBibDialog()
		{
			// Without both managers nothing happens, and the dialog is not shown.
			if (m_ListManager != null && m_RecordManager != null)
			{
				int[] oSelectedIndexes = null;
				int iHitListIndex = 0;

				// Created lazily here as well, so this path works even if the dialog menu was
				// never used.
				if (m_LinkBib == null)
				{
					m_LinkBib = new LinkBibDlg(this);
				}

				Cursor.Current = Cursors.WaitCursor;

				ListBase oActiveList = m_ListManager.GetActiveList();
				if (oActiveList != null)
				{
					//get the selection (or selections) from the Online Brief hit list and pass them to the Link Bib form
					if (oActiveList.ListType == 8)
					{
						oSelectedIndexes = oActiveList.GetSelectedIndexs();
						// Hits are read from the online brief hit list; if that list is not an
						// OnlineWCMiniRecList, the cast throws.
						OnlineWCMiniRecList oHits = (OnlineWCMiniRecList)m_ListManager.GetHitList(HitList.ListType.onlineBibOlucBrief);
						if (oHits != null)
						{
							// The loop stops as soon as AddVELTARIXNumber returns false. For
							// selections [2, 5, 9], a false for row 5 means row 9 is never
							// fetched.
							bool bShowModal = true;
							long lVELTARIX;
							CatRecord catRec = null;
							for (int i = 0; i < oSelectedIndexes.Length && bShowModal != false; i++)
							{
								// Maps the displayed row to the hit's index in the search.
								iHitListIndex = oActiveList.GetSearchIndex(oSelectedIndexes[i]);
								//if this is a summary hit list then get item returns the wrong index
								//we need to add to the index if this is the summary view.
								if (oHits.IsFromGroupList && ((OLUCBriefTruncListEntry)oHits.Data[oSelectedIndexes[i]]).FetchFromHost == false)
								{
									// For a grouped summary list whose entry is not fetched from
									// the host, the displayed row plus one is used instead, so row
									// 4 asks for item 5.
									iHitListIndex = oSelectedIndexes[i] + 1;
								}
								// GetItem returns the full record through catRec; when it comes
								// back null, that selection is skipped.
								m_HostSession.GetItem(oHits, iHitListIndex, oSelectedIndexes[i],
									oHits.Count, false, false, out catRec);
								if (catRec != null)
								{
									lVELTARIX = catRec.GetVELTARIXNumber();
									bShowModal = m_LinkBib.AddVELTARIXNumber(lVELTARIX);
								}
							}
						}
					}
				}
				else
				{
					//here we are assuming this must be a holdings record to have a selected list
					//so no selected list means we are only dealing with an active record
					CatRecord oRec = m_RecordManager.GetActiveRecord();
					// Only an active record from the onlineBibOluc database adds a number here,
					// and the dialog's return value is ignored.
					if (oRec != null && oRec.DatabaseID == Db.Type.onlineBibOluc)
					{
						m_LinkBib.AddVELTARIXNumber(oRec.GetVELTARIXNumber());
					}
				}
				// An exception thrown above leaves the wait cursor set. When the call comes from
				// MergeAddToLinkBibMenu_Click, that handler's finally block resets it.
				Cursor.Current = Cursors.Default;

				this.AddOwnedForm(m_LinkBib);
				m_LinkBib.Show();
			}
		}

		/// <summary>
		/// Links the records with the given VELTARIX numbers and closes the link bib dialog when done
		/// </summary>
		/// <param name="saVELTARIXNumbers"></param>
		public void LaunchLinkBibCommand(string[] saVELTARIXNumbers)
		{
			try
			{
				// Linking is gated by the link bib dialog's menu item, not by a separate command.
				if (MenuItemEnabled(MergeLinkBibDialogMenu) == true && m_FinalActions != null)
				{
					Cursor.Current = Cursors.WaitCursor;
					Refresh();
					// The dialog closes only when linking returns true. Otherwise it stays open,
					// so the user can try again.
					if (m_FinalActions.VELTARIXLinkBibs(saVELTARIXNumbers, true))
					{
						m_LinkBib.Close();
					}
				}
			}
			catch (System.Exception excep)
			{
				MessageBox.Show(this, excep.Message, AppName);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

        private void MergeCancelMergeMenu_Click(object sender, System.EventArgs e)
        {
            MergeCancelMerge();
        }

        /// <summary>
        /// Public so that code outside the menu can start the same cancel, with the same enabled
        /// check and error handling.
        /// </summary>
        public void MergeCancelMerge()
        {
            try
            {
                if (MenuItemEnabled(MergeCancelMergeMenu) == true && m_FinalActions != null)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    Refresh();
					m_FinalActions.VELTARIXCancelMerge(true);
                }
            }
            catch (System.Exception excep)
            {
                MessageBox.Show(this, excep.Message, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void MergeMergeMenu_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Same guard pattern as the other merge commands: the menu must be enabled and
                // m_FinalActions must exist.
                if (MenuItemEnabled(MergeMergeMenu) == true && m_FinalActions != null)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    Refresh();
					m_FinalActions.VELTARIXMergeRecords(true);
                }
            }
            catch (System.Exception excep)
            {
                MessageBox.Show(this, excep.Message, AppName);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion Merge functionality
		/// <summary>
		/// Passes the menu's own name as the key that selects the page to open.
		/// </summary>
		private void HelpUsefulWebLinksClientKnownProblemsMenu_Click(
			object sender, System.EventArgs e)
		{
			try
			{
				if (MenuItemEnabled(HelpUsefulWebLinksClientKnownProblemsMenu) == false)
				{
					return;
				}
				LaunchAssociatedApplication.LaunchBrowserByName(
					"HelpUsefulWebLinksClientKnownProblemsMenu");
			}
			catch (System.Exception e1)
			{
				MessageBox.Show(this, e1.Message, AppName);
			}
		}

		public void ToolsLaunchWebDeweyMenu_Click(object sender, System.EventArgs e)
		{
			LaunchToolsLaunchWebDeweyMenu();
		}
		/// <summary>
		/// Shared by the menu click and the startup favorites, so a favorite also respects the
		/// menu's enabled state.
		/// </summary>
		private void LaunchToolsLaunchWebDeweyMenu()
		{
			try
			{
				if (MenuItemEnabled(ToolsLaunchWebDeweyMenu) == false)
				{
					return;
				}
				if (m_Options != null && m_UserInfo != null)
				{
					//Create the webDeway
					//1. Get the Uri of WD from resource file
					string WebDeweyUri = m_SystemResourceMgr.GetString("WebDeweyURI", m_ci);
					// A missing WebDeweyURI resource, or missing options or user info, makes the
					// launch silently do nothing.
					if (WebDeweyUri != null)
					{
						// The access page URL and the user's authorization and password come with
						// the resource URI.
						LaunchAssociatedApplication.LaunchWebDewey(
							WebDeweyUri, m_Options.AccessPageAccessURL,
							m_UserInfo.Authorization, m_UserInfo.Password);
					}
				}

			}
			catch (System.Exception excep)
			{
				MessageBox.Show(this, excep.Message, AppName);
			}

		}

		private void ViewAlignRightMenu_Click(object sender, System.EventArgs e)
		{
			if (m_RecordManager != null)
			{
				// Checked is flipped first, so the new value is applied to the record manager and
				// is also the value that gets stored.
				ViewAlignRightMenu.Checked = !ViewAlignRightMenu.Checked;
				m_RecordManager.SetRecordReadingOrder(ViewAlignRightMenu.Checked);
				//Save this right to left preference
				if (m_SystemResourceMgr != null && m_ProfileSettings != null && m_ci != null)
				{
					// Section and key names come from the system resource file. If either is
					// missing, saving is skipped while the toggle still takes effect.
					string SectionName = m_SystemResourceMgr.GetString("Options", m_ci);

					if (SectionName != null)
					{
						string KeyName = m_SystemResourceMgr.GetString("sysEnableRightToLeftEditing",
							m_ci);

						if (KeyName != null)
						{
							m_ProfileSettings.StoreSettingNoWrite(SectionName, KeyName,
								ViewAlignRightMenu.Checked);
						}
					}
				}
			}
		}

		/// <summary>
		/// Rewrites a comma-separated toolbar setting, name by name, in the same order. For
		/// example, "EditCutMenu,FooMenu" becomes "EditCutCopyPasteCutMenu,FooMenu". Null or empty
		/// input is returned unchanged, and an empty segment such as the middle of "A,,B" stays
		/// empty.
		/// </summary>
		private string UpgradeButtonNames(string sToolbarSetting)
		{
			string sUpgradedMenuName = sToolbarSetting;

			if (sToolbarSetting != null && sToolbarSetting != "")
			{
				char[] cToken = ",".ToCharArray();
				string[] sSplitMenuNames = sToolbarSetting.Split(cToken);
				StringBuilder sb = new StringBuilder();
				string sMenuName = null;

				for (int i = 0; i < sSplitMenuNames.GetLength(0); i++)
				{
					sMenuName = (string)sSplitMenuNames[i];
					// A comma goes before every entry but the first, so the output has the same
					// number of entries as the input.
					if (i > 0)
					{
						sb.Append(",");
					}
					sb.Append(GetUpgradedMenuName(sMenuName));
				}
				sUpgradedMenuName = sb.ToString();
			}
			return sUpgradedMenuName;
		}

		/// <summary>
		/// Maps one old menu name to its current name in a single step, with no chaining. Matching
		/// is exact and case-sensitive, so "EditCopyasTextMenu" and "EditCopyAsTextMenu" need
		/// separate cases, both ending at "EditCutCopyPasteCopyAsTextMenu". Unknown names pass
		/// through unchanged.
		/// </summary>
		private string GetUpgradedMenuName(string sMenu)
		{
			string sUpgradedMenu = sMenu;

			switch (sMenu)
			{
				//File
				case "AuthoritiesSearchAuthorityFileMenu"	: sUpgradedMenu = "AuthoritiesSearchLCNamesAndSubjectsMenu"	; break;
				case "AuthoritiesBrowseAuthorityFileMenu"	: sUpgradedMenu = "AuthoritiesBrowseLCNamesAndSubjectsMenu"	; break;
				//Action
				case "ActionAlternateProduceandUpdateMenu"	: sUpgradedMenu = "ActionHoldingsAlternateProduceAndUpdateMenu"; break;
				case "ActionProduceandUpdateHoldingsMenu"	: sUpgradedMenu = "ActionHoldingsProduceAndUpdateHoldingsMenu"; break;
				case "ActionReplaceandUpdateHoldingsMenu"	: sUpgradedMenu = "ActionReplaceAndUpdateHoldingsMenu"		; break;
				case "ActionSaveRecordtoLocalFileMenu"		: sUpgradedMenu = "ActionSaveRecordToLocalFileMenu"			; break;
				case "ActionSaveRecordOnlineMenu"			: sUpgradedMenu = "ActionSaveRecordToOnlineFileMenu"		; break;
				case "ActionSubmitforReviewMenu"			: sUpgradedMenu = "ActionSubmitForReviewMenu"				; break;
				//Authorities
				case "AuthoritiesBrowseLCNamesandSubjectsMenu"	: sUpgradedMenu = "AuthoritiesBrowseLCNamesAndSubjectsMenu"		; break;
				case "AuthoritiesSearchLCNamesandSubjectsMenu"	: sUpgradedMenu = "AuthoritiesSearchLCNamesAndSubjectsMenu"		; break;
				case "AuthoritiesShowbyLocalSaveFileStatusMenu"	: sUpgradedMenu = "AuthoritiesShowByLocalSaveFileStatusMenu"	; break;
				case "AuthoritiesShowbyOnlineSaveFileStatusMenu": sUpgradedMenu = "AuthoritiesShowByOnlineSaveFileStatusMenu"	; break;
				//Batch
				case "BatchHoldingsbyVELTARIXNumberMenu"		: sUpgradedMenu = "BatchHoldingsByVELTARIXNumberMenu"			; break;
				//Cataloging
				case "CatalogingShowbyLocalSaveFileStatusMenu":sUpgradedMenu = "CatalogingShowByLocalSaveFileStatusMenu"	; break;
				case "CatalogingShowbyOnlineSaveFileStatusMenu":sUpgradedMenu = "CatalogingShowByOnlineSaveFileStatusMenu"	; break;
				//Edit
				case "EditConstantDataLocalApplybyNameMenu"	: sUpgradedMenu = "EditConstantDataLocalApplyByNameMenu"	; break;
				case "EditConstantDataLocalSetasDefaultMenu": sUpgradedMenu = "EditConstantDataLocalSetAsDefaultMenu"	; break;
				case "EditConstantDataOnlineApplybyNameMenu": sUpgradedMenu = "EditConstantDataOnlineApplyByNameMenu"	; break;
				case "EditConstantDataOnlineSetasDefaultMenu": sUpgradedMenu = "EditConstantDataOnlineSetAsDefaultMenu"	; break;
				case "EditCopyasTextMenu"                   : sUpgradedMenu = "EditCutCopyPasteCopyAsTextMenu"			; break;
				// The 006 field entries moved under guided entry.
				case "EditField006EditMenu"                 : sUpgradedMenu = "EditGuidedEntryEditMenu"					; break;
				case "EditField006InsertBooksMenu"          : sUpgradedMenu = "EditGuidedEntryInsert006BooksMenu"		; break;
				case "EditField006InsertComputerFilesMenu"  : sUpgradedMenu = "EditGuidedEntryInsert006ComputerFilesMenu"; break;
				case "EditField006InsertContinuingResourcesMenu":sUpgradedMenu = "EditGuidedEntryInsert006ContinuingResourcesMenu"; break;
				case "EditField006InsertMapsMenu"           : sUpgradedMenu = "EditGuidedEntryInsert006MapsMenu"		; break;
				case "EditField006InsertMixedMaterialsMenu" : sUpgradedMenu = "EditGuidedEntryInsert006MixedMaterialsMenu"; break;
				case "EditField006InsertScoresMenu"         : sUpgradedMenu = "EditGuidedEntryInsert006ScoresMenu"		; break;
				case "EditField006InsertSoundRecordingsMenu": sUpgradedMenu = "EditGuidedEntryInsert006SoundRecordingsMenu"; break;
				case "EditField006InsertVisualMaterialsMenu": sUpgradedMenu = "EditGuidedEntryInsert006VisualMaterialsMenu"; break;
				case "EditInsertfromCitedRecordMenu"        : sUpgradedMenu = "EditInsertFromCitedRecordMenu"			; break;
				//VELTARIX
				case "VELTARIXAddtoLinkBibMenu"                 : sUpgradedMenu = "VELTARIXAddToLinkBibMenu"					; break;
				//View
				case "ViewWelcomeMessageMenu"				: sUpgradedMenu = "ViewWelcomeMessageMenu"					; break;
				case "ViewVELTARIXFixedFieldDisplayasVariableFieldMenu": sUpgradedMenu = "ViewVELTARIXFixedFieldDisplayAsVariableFieldMenu"; break;
				//Help
				case "HelpContactVELTARIXMenu"                  : sUpgradedMenu = "HelpContactSupportMenu"					; break;
				//Tools
				case "CatalogingLaunchWebDeweyMenu"			: sUpgradedMenu = "ToolsLaunchWebDeweyMenu"					; break;
				case "ViewFindInALibraryMenu"				: sUpgradedMenu = "ToolsFindInALibraryMenu"					; break;
				// Basic editing commands moved under the EditCutCopyPaste prefix.
				case "EditUndoMenu"                 : sUpgradedMenu = "EditCutCopyPasteUndoMenu"                ; break;
				case "EditCutMenu"                  : sUpgradedMenu = "EditCutCopyPasteCutMenu"                 ; break;
				case "EditCopyMenu"                 : sUpgradedMenu = "EditCutCopyPasteCopyMenu"                ; break;
				case "EditCopyAsTextMenu"           : sUpgradedMenu = "EditCutCopyPasteCopyAsTextMenu"          ; break;
				case "EditPasteMenu"                : sUpgradedMenu = "EditCutCopyPastePasteMenu"               ; break;
				case "EditPasteUnformattedMenu"     : sUpgradedMenu = "EditCutCopyPastePasteUnformattedMenu"    ; break;
				case "EditDeleteFieldMenu"          : sUpgradedMenu = "EditCutCopyPasteDeleteFieldMenu"         ; break;
				case "EditCopyFieldMenu"            : sUpgradedMenu = "EditCutCopyPasteCopyFieldMenu"           ; break;
				case "EditCopyControlNumberMenu"    : sUpgradedMenu = "EditCutCopyPasteCopyControlNumberMenu"   ; break;
				case "EditInsertBlankFieldAboveCurrentFieldMenu": sUpgradedMenu = "EditCutCopyPasteInsertBlankFieldAboveCurrentFieldMenu"; break;
				case "EditInsertBlankFieldBelowCurrentFieldMenu": sUpgradedMenu = "EditCutCopyPasteInsertBlankFieldBelowCurrentFieldMenu"; break;
				case "EditMoveFieldUpMenu"          : sUpgradedMenu = "EditCutCopyPasteMoveFieldUpMenu"         ; break;
				case "EditMoveFieldDownMenu"        : sUpgradedMenu = "EditCutCopyPasteMoveFieldDownMenu"       ; break;
				case "EditCancelChangesMenu"        : sUpgradedMenu = "EditCutCopyPasteCancelChangesMenu"       ; break;
				case "EditDeriveNewRecordMenu"      : sUpgradedMenu = "EditDeriveNewWorldCatRecordMenu"         ; break;
				case "ActionUpdateHoldingsMenu"     : sUpgradedMenu = "ActionHoldingsUpdateHoldingsMenu"        ; break;
				case "ActionProduceAndUpdateHoldingsMenu": sUpgradedMenu = "ActionHoldingsProduceAndUpdateHoldingsMenu"; break;
				case "ActionAlternateProduceAndUpdateMenu": sUpgradedMenu = "ActionHoldingsAlternateProduceAndUpdateMenu"; break;
				case "ActionDeleteHoldingsMenu"     : sUpgradedMenu = "ActionHoldingsDeleteHoldingsMenu"        ; break;
				// Record and list navigation commands moved under ViewNavigateRecordsAndLists.
				case "ViewBackMenu"                 : sUpgradedMenu = "ViewNavigateRecordsAndListsBackMenu"     ; break;
				case "ViewForwardMenu"              : sUpgradedMenu = "ViewNavigateRecordsAndListsForwardMenu"  ; break;
				case "ViewPrevious100RecordsMenu"   : sUpgradedMenu = "ViewNavigateRecordsAndListsPrevious100RecordsMenu"; break;
				case "ViewNext100RecordsMenu"       : sUpgradedMenu = "ViewNavigateRecordsAndListsNext100RecordsMenu"; break;
				case "ViewPreviousGroupMenu"        : sUpgradedMenu = "ViewNavigateRecordsAndListsPreviousGroupMenu"; break;
				case "ViewNextGroupMenu"            : sUpgradedMenu = "ViewNavigateRecordsAndListsNextGroupMenu"; break;
				default						: sUpgradedMenu = sMenu; break;
			}
			return sUpgradedMenu;
		}

		/// <summary>
		/// Replaces the current session with one for credentials entered in a dialog. It logs on
		/// first if needed, then logs off and logs on again as the entered user.
		/// </summary>
		private void VELTARIXSearchUserInformationMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (MenuItemEnabled(VELTARIXSearchUserInformationMenu) == false)
				{
					return;
				}
				if (!LoggedOn)
				{
					Logon();
				}
				// The second check covers a Logon that failed or was cancelled; in that case no
				// dialog is shown.
				if (LoggedOn)
				{
					SearchUserInfoDlg oSearchUserInfoDlg = new SearchUserInfoDlg(this);

					if (oSearchUserInfoDlg.ShowDialog(this) == DialogResult.OK)
					{
						Cursor.Current = Cursors.WaitCursor;
						string sAuthorization = oSearchUserInfoDlg.Authorization;
						string sPassword = oSearchUserInfoDlg.Password;
						// The profile starts as "default" and is passed by reference; its value
						// after the call is not used here.
						string profile = "default";
						// An empty authorization only shows a message and keeps the current
						// session, because no log off happens.
						if (sAuthorization != null && sAuthorization != "")
						{
							// Log off comes before the new log on, so the entered credentials
							// replace the old session instead of running beside it.
							Logoff(true, false);
							m_HostSession.Logon(sAuthorization, sPassword, ref profile, true);
							if (m_RecordManager != null && m_UserInfo != null)
							{
								// The record manager takes its authorization level from m_UserInfo
								// after the new log on.
								m_RecordManager.LogonAuthoLevel = m_UserInfo.AuthoLevel;
								m_RecordManager.LoggedOn = true;
							}
						}
						else
						{
							string sMessage = m_MessageResourceMgr.GetString(
								"VELTARIXSearchUserInfoLogonFailedNoAutho", m_ci);
							MessageBox.Show(this, sMessage, AppName);
						}
						Cursor.Current = Cursors.Default;
					}
				}
			}
			catch (System.Exception excep)
			{
				MessageBox.Show(this, excep.Message, AppName);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Direct pass-through for callers of the host search; it returns the host's count or code
		/// and fills userInfoList.
		/// </summary>
		internal long LaunchSearchUserInformation(string sQuery, string sIndex, string sSortOrder, out ConnexionUISchema.UserInfo[] userInfoList)
		{
			return m_HostSession.SearchUserInformation(sQuery, sIndex, sSortOrder, out userInfoList);
		}

		private void BatchHoldingsByVELTARIXNumberMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (MenuItemEnabled(BatchHoldingsByVELTARIXNumberMenu) == false)
				{
					return;
				}
				BatchProcessHoldingsDlg oDlg = new BatchProcessHoldingsDlg(this);

				// Only an OK result runs the batch. The numbers, the action and the set-holds flag
				// all come from the dialog.
				if (oDlg.ShowDialog(this) == DialogResult.OK)
				{
					System.Collections.Specialized.StringCollection sVELTARIXNumbers = oDlg.VELTARIXNumbers;
					// Each run gets a new BatchProcess bound to this form.
					BatchProcess oBp = new BatchProcess(this);
					oBp.ProcessHoldingsBatch(oDlg.VELTARIXNumbers, oDlg.Action,
						oDlg.SetHoldsIfHeld);
				}
			}
			catch (System.Exception excep)
			{
				MessageBox.Show(this, excep.Message, AppName);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void ToolsCJKEDictionaryMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (MenuItemEnabled(ToolsCJKEDictionaryMenu) == true && m_Options != null)
				{
					// BeginInvoke defers the dictionary until the current menu message has
					// finished.
					BeginInvoke((MethodInvoker)delegate { DoDictionary(m_Options.RecFontName, m_sAppHelpPathFileName); }); // once Mono's menu lets go of the pointer
					// The usage metric posts on a thread-pool task that is not awaited, so its
					// failures never reach this catch block.
					Task.Run(() => clientMetric.PostClientMetricAsync("CJKEDictionary", 0, m_UserInfo));
				}
			}
			catch (System.Exception excep)
			{
				MessageBox.Show(this, excep.Message, AppName);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		public bool InsertFromCitedRecord(bool bDisplayMsgs)
		{
			bool retRes = false;
			// Returns false without calling the host when the menu is disabled or there is no
			// session; otherwise it returns the host's result.
			if (MenuItemEnabled(EditInsertFromCitedRecordMenu) == true && m_HostSession != null)
			{
				retRes = m_HostSession.InsertCitedRecordData(bDisplayMsgs);
			}
			return retRes;
		}

		private void EditInsertFromCitedRecordMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Messages are enabled for the menu path; the bool result is ignored here.
				InsertFromCitedRecord(true);
			}
			catch (System.Exception excep)
			{
				MessageBox.Show(this, excep.Message, AppName);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}

		}

		// ***************************************************
		// methods is use to handle switching catalogs between
		// default VELTARIX and local DB in ClientSession.cs
		// ***************************************************
		private bool GetLFSwitchPromptAnswer()
		{
			//'Check the "Do not remind me again" notification state
			if (m_Options.DoNotDisplayLFSwitchPrompt == false)
			{
				// The prompt is shown only while it is not suppressed; once suppressed, the last
				// stored answer is returned without asking.
				string sMessage = m_MessageResourceMgr.GetString(
					"LocalDBPromptToChangeDefault", m_ci);
				GenericPromptDlg oGenDlg = new GenericPromptDlg(this, AppName, sMessage,
					m_Options.DoNotDisplayLFSwitchPrompt, MessageBoxButtons.YesNo);

				// Yes stores true and keeps the checkbox state. Any other result stores false and
				// ignores the checkbox, so ticking it and answering No still asks again next time.
				if (oGenDlg.ShowDialog(this) == DialogResult.Yes)
				{
					m_Options.LFSwitchPromptAnswer = true;
					m_Options.DoNotDisplayLFSwitchPrompt = oGenDlg.DoNotDisplay;
				}
				else
				{
					m_Options.LFSwitchPromptAnswer = false;
				}
			}
			return m_Options.LFSwitchPromptAnswer;
		}

		#region Menu Support for Subscription Integration Navigation
		private void HelpUsefulWebLinksAccessAndAuthorizationFormMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (MenuItemEnabled(HelpUsefulWebLinksAccessAndAuthorizationFormMenu) == false)
				{
					return;
				}
				LaunchAssociatedApplication.LaunchBrowserByName(
					"HelpUsefulWebLinksAccessAndAuthorizationFormMenu");
			}
			catch (System.Exception e1)
			{
				MessageBox.Show(this, e1.Message, AppName);
			}
		}

		#endregion Menu Support for Subscription Integration Navigation

		/// <summary>
		/// Runs the action for a startup favorite stored under a menu name. Online entries call
		/// AutoLogon(true) first so a session exists; local save file entries and the local file
		/// manager skip logon. An unrecognized name does nothing.
		/// </summary>
		private void LaunchStartupFavoriteDlg(string sProfileStartupFavoriteDlg)
		{
			switch (sProfileStartupFavoriteDlg)
			{
				case "FileLogonMenu": AutoLogon(true); break;
				case "CatalogingSearchWorldCatMenu":
					AutoLogon(true);
					LaunchCatalogingSearchWorldcatMenu();
					break;
				case "CatalogingBrowseWorldCatMenu":
					AutoLogon(true);
					LaunchCatalogingBrowseWorldCatMenu();
					break;
				case "CatalogingSearchOnlineSaveFileMenu":
					AutoLogon(true);
					LaunchCatalogingSearchOnlineSaveFileMenu();
					break;
				case "CatalogingShowByOnlineSaveFileStatusMenu":
					AutoLogon(true);
					LaunchCatalogingShowByOnlineSaveFileStatusMenu();
					break;
				case "ToolsLaunchWebDeweyMenu":
					// Web Dewey alone skips logon. The combined "FileLogonMenu +
					// ToolsLaunchWebDeweyMenu" key is matched as one literal string and logs on
					// first.
					LaunchToolsLaunchWebDeweyMenu();
					break;
				case "FileLogonMenu + ToolsLaunchWebDeweyMenu":
					AutoLogon(true);
					LaunchToolsLaunchWebDeweyMenu();
					break;
				case "AuthoritiesSearchLCNamesAndSubjectsMenu":
					AutoLogon(true);
					LaunchAuthoritiesSearchLCNamesAndSubjectsMenu();
					break;
				case "AuthoritiesBrowseLCNamesAndSubjectsMenu":
					AutoLogon(true);
					LaunchAuthoritiesBrowseLCNamesAndSubjectsMenu();
					break;
				case "AuthoritiesSearchOnlineSaveFileMenu":
					AutoLogon(true);
					LaunchAuthoritiesSearchOnlineSaveFileMenu();
					break;
				case "AuthoritiesShowByOnlineSaveFileStatusMenu":
					AutoLogon(true);
					LaunchAuthoritiesShowByOnlineSaveFileStatusMenu();
					break;
				case "CatalogingSearchLocalSaveFileMenu":
					LaunchCatalogingSearchLocalSaveFileMenu();
					break;
				case "CatalogingShowByLocalSaveFileStatusMenu":
					LaunchCatalogingShowByLocalSaveFileStatusMenu();
					break;
				case "AuthoritiesSearchLocalSaveFileMenu":
					LaunchAuthoritiesSearchLocalSaveFileMenu();
					break;
				case "AuthoritiesShowByLocalSaveFileStatusMenu":
					LaunchAuthoritiesShowByLocalSaveFileStatusMenu();
					break;
				case "FileLocalFileManagerMenu":
					LaunchLocalFileManager(this);
					break;
			}
		}

		private void EditMARC8CharactersVerifyMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (MenuItemEnabled(EditMARC8CharactersVerifyMenu) == false)
				{ return; }
				Cursor.Current = Cursors.WaitCursor;
				if (m_RecordManager != null)
				{
					CatRecord catRec = m_RecordManager.GetActiveRecord();
					if (catRec != null)
					{
						Cursor.Current = Cursors.WaitCursor;
						// Marks invalid MARC-8 text in the active record with the configured
						// color. The completion box appears only when validation returns false.
						if (!catRec.ValidateVernacularText(m_Options.InvalidMARC8Color))
						{
							//let the user know there are no invalid vernacular text
							//issues in the current record
							string sMessage = m_MessageResourceMgr.GetString("MARC8VerificationComplete", m_ci);
							MessageBox.Show(this, sMessage, AppName);
						}
						// The metric is posted whether or not anything was found.
						Task.Run(() => clientMetric.PostClientMetricAsync("MARC8CharactersVerify", 0, m_UserInfo));
					}
				}
			}
			catch (System.Exception excep)
			{
				MessageBox.Show(this, excep.Message, AppName);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void EditMARC8CharactersClearMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (MenuItemEnabled(EditMARC8CharactersClearMenu) == false)
				{ return; }
				Cursor.Current = Cursors.WaitCursor;
				if (m_RecordManager != null)
				{
					CatRecord catRec = m_RecordManager.GetActiveRecord();
					if (catRec != null)
					{
						Cursor.Current = Cursors.WaitCursor;
						// Removes the marks that the verify command placed on the active record.
						catRec.ClearValidateText();
						Task.Run(() => clientMetric.PostClientMetricAsync("MARC8CharactersClear", 0, m_UserInfo));
					}
				}
			}
			catch (System.Exception excep)
			{
				MessageBox.Show(this, excep.Message, AppName);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Replaces the selection in the active editor with the given text, after turning each
		/// two-character backslash-n sequence into CR LF. For example, "a\nb" typed literally
		/// becomes "a", a line break, then "b".
		/// </summary>
		public void ApplyTextString(string sTextToApply)
		{
			Control oWorkChild = this.ActiveMdiChild;
			//the string may contain the equivalent two char in-line naline indicator
			if (sTextToApply != null && oWorkChild != null && oWorkChild.GetType() == typeof(TemplateEditor.RecordEditor))
			{
				sTextToApply = sTextToApply.Replace("\\n", "\r\n");
				if (sTextToApply != null)
				{
					(oWorkChild as TemplateEditor.RecordEditor).ReplaceSelected(sTextToApply);
				}
			}
		}
	}
}
