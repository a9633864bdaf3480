/*
 * Keeps the main form's menu items in step with the application's state and sends several Edit and
 * View commands to the active record. SetMenuEnableStates is the hub. Given a top-level menu, it
 * re-evaluates only that menu's items through EnableMenuItem; given null, it walks every group.
 * The popup handlers pass their own menu, while DisableAllMenuItems and EnableMenuItems set a flag
 * on m_menuUpdateHandlers before a full pass. Click handlers check MenuItemEnabled, fetch the
 * active record from m_RecordManager and call one editor method. The fixed-field commands share
 * m_nViewVELTARIXFixedFieldState, which SetViewVELTARIXFixedField writes and the Select handler
 * reads for check marks.
 */
using Microsoft.Win32;
using Microsoft.CSharp;
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;
using System.Windows.Forms;
using MacroEventLib;
using CatRecordLib;
using OptionsLib;
using UtilityLib;
using Z3950SearchLib;
using KeymapsLib;
using TemplateEditor;
using DataLib;
using ListLib;
using System.Linq;
using System.Web;
using ALAPickCtrlLib;
using LABELEDITORLib;
using System.Net.Http;
using System.Runtime.InteropServices.ComTypes;
namespace Connex
{
    internal partial class AppDesktop : Form
    {
        //-----------------------------------------------------------------
        //			Form Event Handler Functions   
        //-----------------------------------------------------------------

        public void SetMenuEnableStates(ToolStripMenuItem menuItem)
        {
			//File Menu
			if(menuItem == null || menuItem == FileMenu)
			{
				// Each group below runs when menuItem is its own top-level menu or is null, so a
				// popup refreshes one group and a null argument refreshes all of them. A non-null
				// menu that matches none of the groups refreshes nothing. An item missing from its
				// group's list is never passed to EnableMenuItem from this method, so any new menu
				// item must be added to the right block.
				EnableMenuItem(FileLogonMenu);
				EnableMenuItem(FileLogoffMenu);
				EnableMenuItem(FilePrintMenu);
				EnableMenuItem(FilePrintListMenu);
				EnableMenuItem(FilePrintLabelsMenu);
				EnableMenuItem(FilePrintAccessionsListMenu);
				EnableMenuItem(FileLocalFileManagerMenu);
				EnableMenuItem(FileImportRecordsMenu);
				EnableMenuItem(FileExitMenu);
			}

			//Cataloging Menu
            if (menuItem == null || menuItem == CatalogingMenu)
			{
				// Cataloging items, including the online and local save-file and constant-data
				// entries, are refreshed in the order listed here. The order does not matter to
				// this method, because each call is independent.
				EnableMenuItem(CatalogingSearchWorldCatMenu);
				EnableMenuItem(CatalogingSearchOnlineSaveFileMenu);
                EnableMenuItem(CatalogingSearchOnlineConstantDataMenu);
				EnableMenuItem(CatalogingSearchLocalSaveFileMenu);
                EnableMenuItem(CatalogingSearchLocalConstantDataMenu);
				EnableMenuItem(CatalogingBrowseWorldCatMenu);
				EnableMenuItem(CatalogingCreateSingleRecordBooksMenu);
				EnableMenuItem(CatalogingCreateSingleRecordComputerFilesMenu);
				EnableMenuItem(CatalogingCreateSingleRecordMapsMenu);
				EnableMenuItem(CatalogingCreateSingleRecordMixedMaterialsMenu);
				EnableMenuItem(CatalogingCreateSingleRecordScoresMenu);
				EnableMenuItem(CatalogingCreateSingleRecordContinuingResourcesMenu);
				EnableMenuItem(CatalogingCreateSingleRecordSoundRecordingsMenu);
				EnableMenuItem(CatalogingCreateSingleRecordVisualMaterialsMenu);
                EnableMenuItem(CatalogingCreateConstantDataMenu);
                EnableMenuItem(CatalogingCreateExtractMetadataMenu);
                EnableMenuItem(CatalogingShowByOnlineSaveFileStatusMenu);
                EnableMenuItem(CatalogingShowByLocalSaveFileStatusMenu);
                EnableMenuItem(CatalogingShowDefaultOnlineConstantDataMenu);
                EnableMenuItem(CatalogingShowDefaultLocalConstantDataMenu);
			}

			//Authorities Menu
            if (menuItem == null || menuItem == AuthoritiesMenu)
			{
				// The Authorities group mirrors the Cataloging layout, with separate search,
				// create and show entries for online and local files, plus the two LC version
				// views at the end.
				EnableMenuItem(AuthoritiesSearchLCNamesAndSubjectsMenu);
				EnableMenuItem(AuthoritiesSearchLCNamesAndSubjectsHistoryMenu);
                EnableMenuItem(AuthoritiesSearchOnlineSaveFileMenu);
                EnableMenuItem(AuthoritiesSearchOnlineConstantDataMenu);
                EnableMenuItem(AuthoritiesSearchLocalSaveFileMenu);
                EnableMenuItem(AuthoritiesSearchLocalConstantDataMenu);
				EnableMenuItem(AuthoritiesBrowseLCNamesAndSubjectsMenu);
				EnableMenuItem(AuthoritiesBrowseLCNamesAndSubjectsHistoryMenu);
				EnableMenuItem(AuthoritiesCreateSingleRecordBlankRecordMenu);
				EnableMenuItem(AuthoritiesCreateSingleRecordConferenceNameMenu);
				EnableMenuItem(AuthoritiesCreateSingleRecordCorporateNameMenu);
				EnableMenuItem(AuthoritiesCreateSingleRecordFamilyMenu);
				EnableMenuItem(AuthoritiesCreateSingleRecordGeographicsMenu);
				EnableMenuItem(AuthoritiesCreateSingleRecordNameTitleMenu);
				EnableMenuItem(AuthoritiesCreateSingleRecordPersonalNameMenu);
				EnableMenuItem(AuthoritiesCreateSingleRecordSeriesMenu);
				EnableMenuItem(AuthoritiesCreateSingleRecordUniformTitleMenu);
                EnableMenuItem(AuthoritiesCreateConstantDataMenu);
                EnableMenuItem(AuthoritiesShowByOnlineSaveFileStatusMenu);
                EnableMenuItem(AuthoritiesShowDefaultOnlineConstantDataMenu);
                EnableMenuItem(AuthoritiesShowByLocalSaveFileStatusMenu);
                EnableMenuItem(AuthoritiesShowDefaultLocalConstantDataMenu);
				EnableMenuItem(AuthoritiesShowLCDistributedVersionMenu);
				EnableMenuItem(AuthoritiesShowLCSupersededVersionsMenu);
			}

			//LC HandPressBook Menu
            if (menuItem == null || menuItem == HandPressBookMenu)
			{
				// The HandPressBook group also covers its batch and report submenu items. Those
				// items are refreshed together with the top-level entries when this menu opens.
				EnableMenuItem(HandPressBookSearchHandPressBookDatabaseMenu);
                EnableMenuItem(HandPressBookSearchOnlineSaveFileMenu);
                EnableMenuItem(HandPressBookSearchLocalSaveFileMenu);
				EnableMenuItem(HandPressBookBrowseMenu);
				EnableMenuItem(HandPressBookCreateBooksMenu);
				EnableMenuItem(HandPressBookCreateComputerFilesMenu);
				EnableMenuItem(HandPressBookCreateContinuingResourcesMenu);
				EnableMenuItem(HandPressBookCreateMapsMenu);
				EnableMenuItem(HandPressBookCreateMixedMaterialsMenu);
				EnableMenuItem(HandPressBookCreateScoresMenu);
				EnableMenuItem(HandPressBookCreateSoundRecordingsMenu);
				EnableMenuItem(HandPressBookCreateVisualMaterialsMenu);
				EnableMenuItem(HandPressBookShowByOnlineSaveFileStatusMenu);
				EnableMenuItem(HandPressBookShowByLocalSaveFileStatusMenu);
				EnableMenuItem(HandPressBookDeriveNewHandPressBookRecordMenu);
				EnableMenuItem(HandPressBookAddToHandPressBookDatabaseMenu);
				EnableMenuItem(HandPressBookBatchEnterSearchKeysMenu);
				EnableMenuItem(HandPressBookBatchProcessBatchMenu);
				EnableMenuItem(HandPressBookBatchViewReportsSearchReportMenu);
				EnableMenuItem(HandPressBookBatchViewReportsRecordActionReportMenu);
				EnableMenuItem(HandPressBookBatchViewReportsExportReportMenu);
				EnableMenuItem(HandPressBookBatchViewReportsLabelPrintReportMenu);
			}

			//Edit Menu
            if (menuItem == null || menuItem == EditMenu)
			{
				// The Edit group is the largest. It includes the cut/copy/paste submenu items,
				// which the DropDownOpening handlers further down also refresh on their own when
				// that submenu opens.
				EnableMenuItem(EditValidateMenu);
				EnableMenuItem(EditMARC8CharactersVerifyMenu);
				EnableMenuItem(EditMARC8CharactersClearMenu);
				EnableMenuItem(EditMARC8CharactersConvertToMARC8CJKMenu);
                EnableMenuItem(EditControlHeadingsAllMenu);
				EnableMenuItem(EditControlHeadingsSingleMenu);
				EnableMenuItem(EditControlHeadingsUncontrolSingleMenu);
                EnableMenuItem(EditControlHeadingsUncontrolAllMenu);
				EnableMenuItem(EditLinkingFieldsLinkFieldsMenu);
				EnableMenuItem(EditLinkingFieldsUnlinkFieldsMenu);
				EnableMenuItem(EditInsertFromCitedRecordMenu);
				// Cancel Changes sits in this group but is not among the items that
				// EditCutCopyPasteMenu_DropDownOpening refreshes. Its state is therefore only
				// updated when the whole Edit menu is evaluated.
				EnableMenuItem(EditCutCopyPasteCancelChangesMenu);
				EnableMenuItem(EditTransliterateMenu);
                EnableMenuItem(EditTransliterateArabicMenu);
                EnableMenuItem(EditTransliteratePersianMenu);
				EnableMenuItem(EditCutCopyPasteUndoMenu);
				EnableMenuItem(EditCutCopyPasteCutMenu);
				EnableMenuItem(EditCutCopyPasteCopyMenu);
				EnableMenuItem(EditCutCopyPasteCopyAsTextMenu);
				EnableMenuItem(EditCutCopyPastePasteMenu);
				EnableMenuItem(EditCutCopyPastePasteUnformattedMenu);
				EnableMenuItem(EditCutCopyPasteDeleteFieldMenu);
				EnableMenuItem(EditCutCopyPasteCopyFieldMenu);
				EnableMenuItem(EditCutCopyPasteCopyControlNumberMenu);
				EnableMenuItem(EditFindReplaceMenu);
				EnableMenuItem(EditCutCopyPasteInsertBlankFieldAboveCurrentFieldMenu);
				EnableMenuItem(EditCutCopyPasteInsertBlankFieldBelowCurrentFieldMenu);
				EnableMenuItem(EditCutCopyPasteMoveFieldUpMenu);
				EnableMenuItem(EditCutCopyPasteMoveFieldDownMenu);
				EnableMenuItem(EditDeriveNewWorldCatRecordMenu);
                EnableMenuItem(EditDeriveNewConstantDataMenu);
                EnableMenuItem(EditConstantDataOnlineApplyDefaultMenu);
                EnableMenuItem(EditConstantDataOnlineApplyByNameMenu);
                EnableMenuItem(EditConstantDataOnlineApplyFromListMenu);
                EnableMenuItem(EditConstantDataOnlineSetAsDefaultMenu);
                EnableMenuItem(EditConstantDataLocalApplyDefaultMenu);
                EnableMenuItem(EditConstantDataLocalApplyByNameMenu);
                EnableMenuItem(EditConstantDataLocalApplyFromListMenu);
                EnableMenuItem(EditConstantDataLocalSetAsDefaultMenu);
				EnableMenuItem(EditGuidedEntryEditMenu);
                EnableMenuItem(EditGuidedEntryInsert006BooksMenu);
                EnableMenuItem(EditGuidedEntryInsert006ComputerFilesMenu);
                EnableMenuItem(EditGuidedEntryInsert006MapsMenu);
                EnableMenuItem(EditGuidedEntryInsert006MixedMaterialsMenu);
                EnableMenuItem(EditGuidedEntryInsert006ScoresMenu);
                EnableMenuItem(EditGuidedEntryInsert006ContinuingResourcesMenu);
                EnableMenuItem(EditGuidedEntryInsert006SoundRecordingsMenu);
                EnableMenuItem(EditGuidedEntryInsert006VisualMaterialsMenu);
                EnableMenuItem(EditGuidedEntryInsert541Menu);
                EnableMenuItem(EditGuidedEntryInsert583Menu);
				EnableMenuItem(EditEnterDiacriticsMenu);
                EnableMenuItem(EditReformatMenu);
                EnableMenuItem(EditPreviousRecordAreaMenu);
				EnableMenuItem(EditNextRecordAreaMenu);
                EnableMenuItem(EditClassifyMenu);
			}

			//Action Menu
            if (menuItem == null || menuItem == ActionMenu)
			{
				// Action items are refreshed whenever the Action menu pops up, or on a full pass
				// with a null argument.
				EnableMenuItem(ActionHoldingsUpdateHoldingsMenu);
				EnableMenuItem(ActionHoldingsProduceAndUpdateHoldingsMenu);
                EnableMenuItem(ActionHoldingsAlternateProduceAndUpdateMenu);
                EnableMenuItem(ActionHoldingsDeleteHoldingsMenu);
				EnableMenuItem(ActionAddToAuthorityFileMenu);
				EnableMenuItem(ActionReportErrorMenu);
				EnableMenuItem(ActionSubmitForReviewMenu);
				EnableMenuItem(ActionRecallSubmittedRecordMenu);
				EnableMenuItem(ActionLockWorldCatRecordMenu);
				EnableMenuItem(ActionReleaseRecordLockMenu);
				EnableMenuItem(ActionAttachDigitalContentMenu);
				EnableMenuItem(ActionReplaceRecordMenu);
				EnableMenuItem(ActionReplaceAndUpdateHoldingsMenu);
				EnableMenuItem(ActionLockLinkedAuthorityRecordMenu);
				EnableMenuItem(ActionSaveRecordToOnlineFileMenu);
				EnableMenuItem(ActionSaveRecordToLocalFileMenu);
				EnableMenuItem(ActionDeleteRecordMenu);
				EnableMenuItem(ActionCopyRecordMenu);
				EnableMenuItem(ActionMoveRecordMenu);
				EnableMenuItem(ActionExportMenu);
				EnableMenuItem(ActionSetStatusMenu);
			}

			//Batch Menu
            if (menuItem == null || menuItem == BatchMenu)
			{
				// BatchViewReportsMenu is refreshed here together with each of its report entries,
				// so both the parent and its children are evaluated in the same pass.
				EnableMenuItem(BatchEnterBibliographicSearchKeysMenu);
				EnableMenuItem(BatchEnterAuthoritySearchKeysMenu);
				EnableMenuItem(BatchHoldingsByVELTARIXNumberMenu);
				EnableMenuItem(BatchProcessBatchMenu);
				EnableMenuItem(BatchViewReportsMenu);
				EnableMenuItem(BatchViewReportsBibliographicSearchReportMenu);
				EnableMenuItem(BatchViewReportsBibliographicRecordActionReportMenu);
				EnableMenuItem(BatchViewReportsBibliographicExportReportMenu);
				EnableMenuItem(BatchViewReportsLabelPrintReportMenu);
				EnableMenuItem(BatchViewReportsAuthoritySearchReportMenu);
				EnableMenuItem(BatchViewReportsAuthorityRecordActionReportMenu);
				EnableMenuItem(BatchViewReportsAuthorityExportReportMenu);
				EnableMenuItem(BatchViewReportsHoldingsByVELTARIXNumberReportMenu);
			}

			//View Menu
            if (menuItem == null || menuItem == ViewMenu)
			{
				// The View group refreshes only enabled states. ViewMenu_Popup sets the Pinned
				// check mark afterwards, and ViewVELTARIXFixedFieldMenu_Select sets the
				// fixed-field check marks.
				EnableMenuItem(ViewLabelMenu);
				EnableMenuItem(ViewHoldingsDefaultMenu);
				EnableMenuItem(ViewHoldingsAllMenu);
				EnableMenuItem(ViewHoldingsStateMenu);
				EnableMenuItem(ViewHoldingsRegionalMenu);
				EnableMenuItem(ViewUserInformationMenu);
				EnableMenuItem(ViewWelcomeMessageMenu);
				EnableMenuItem(ViewVELTARIXUsageStatisticsMenu);
				EnableMenuItem(ViewAssignedKeysMenu);
				EnableMenuItem(ViewVELTARIXFixedFieldTopMenu);
				EnableMenuItem(ViewVELTARIXFixedFieldBottomMenu);
				EnableMenuItem(ViewVELTARIXFixedFieldDisplayAsVariableFieldMenu);
				EnableMenuItem(ViewStatusBarMenu);
				EnableMenuItem(ViewToolbarsClientMenu);
				// ViewPinnedMenu gets its enabled state here. Its Checked state is assigned
				// separately in ViewMenu_Popup from the active record.
				EnableMenuItem(ViewPinnedMenu);
				EnableMenuItem(ViewAlignRightMenu);
				EnableMenuItem(ViewNavigateRecordsAndListsBackMenu);
				EnableMenuItem(ViewNavigateRecordsAndListsForwardMenu);
				EnableMenuItem(ViewNavigateRecordsAndListsPrevious100RecordsMenu);
				EnableMenuItem(ViewNavigateRecordsAndListsNext100RecordsMenu);
				EnableMenuItem(ViewNavigateRecordsAndListsPreviousGroupMenu);
				EnableMenuItem(ViewNavigateRecordsAndListsNextGroupMenu);
				EnableMenuItem(ViewListTypeBriefMenu);
				EnableMenuItem(ViewListTypeTruncatedMenu);
				EnableMenuItem(ViewSortByAuthorMenu);
				EnableMenuItem(ViewSortByCategoryMenu);
                EnableMenuItem(ViewSortByConstantDataNameMenu);
				EnableMenuItem(ViewSortByDateMenu);
				EnableMenuItem(ViewSortByMainEntryMenu);
				EnableMenuItem(ViewSortByTitleMenu);
			}

			//Tools Menu
            if (menuItem == null || menuItem == ToolsMenu)
			{
				// The Tools group covers the macro recording controls, the Z39.50 connect, search
				// and disconnect items, and the ten numbered user-tool slots plus the assign
				// entry.
				EnableMenuItem(ToolsTextStringsMenu);
				EnableMenuItem(ToolsKeymapsMenu);
				EnableMenuItem(ToolsMacrosManageMenu);
				EnableMenuItem(ToolsMacrosStopMenu);
				EnableMenuItem(ToolsMacrosPauseRecordingMenu);
				EnableMenuItem(ToolsMacrosResumeRecordingMenu);
				EnableMenuItem(ToolsMacrosStopRecordingMenu);				
				EnableMenuItem(ToolsOptionsMenu);
				EnableMenuItem(ToolsProfilesMenu);			
				EnableMenuItem(ToolsToolbarEditorMenu);
				EnableMenuItem(ToolsZ3950ConnectMenu);
				EnableMenuItem(ToolsZ3950SearchMenu);
				EnableMenuItem(ToolsZ3950DisconnectMenu);
				EnableMenuItem(ToolsCJKEDictionaryMenu);
				EnableMenuItem(ToolsFindInALibraryMenu);
                EnableMenuItem(ToolsLaunchLocalHoldingsMaintenanceMenu);
                EnableMenuItem(ToolsLaunchWebDeweyMenu);
                EnableMenuItem(ToolsUserTools1Menu);
                EnableMenuItem(ToolsUserTools2Menu);
                EnableMenuItem(ToolsUserTools3Menu);
                EnableMenuItem(ToolsUserTools4Menu);
                EnableMenuItem(ToolsUserTools5Menu);
                EnableMenuItem(ToolsUserTools6Menu);
                EnableMenuItem(ToolsUserTools7Menu);
                EnableMenuItem(ToolsUserTools8Menu);
                EnableMenuItem(ToolsUserTools9Menu);
                EnableMenuItem(ToolsUserTools10Menu);
                EnableMenuItem(ToolsUserToolsAssignMenu);
				EnableMenuItem(ToolsCheckSpellingMenu);
				EnableMenuItem(ToolsRDAToolkitMenu);
			}

			//Window Menu
            if (menuItem == null || menuItem == WindowMenu)
			{
				// The Window group's arrangement and close commands are refreshed only when this
				// menu opens or on a full pass.
				EnableMenuItem(WindowCascadeMenu);
				EnableMenuItem(WindowTileHorizontallyMenu);
				EnableMenuItem(WindowTileVerticallyMenu);
				EnableMenuItem(WindowArrangeIconsMenu);
				EnableMenuItem(WindowCloseWindowMenu);
				EnableMenuItem(WindowCloseAllMenu);
			}

			//Help Menu
            if (menuItem == null || menuItem == HelpMenu)
			{
				// Help items are refreshed like the others, even though none of them acts on a
				// record.
				EnableMenuItem(HelpClientHelpMenu);
				EnableMenuItem(HelpMARCFieldHelpMenu);
				EnableMenuItem(HelpTutorialMenu);
				EnableMenuItem(HelpContactSupportMenu);
				EnableMenuItem(HelpUsefulWebLinksVELTARIXConnexionMenu);
				EnableMenuItem(HelpUsefulWebLinksClientDocumentationMenu);
				EnableMenuItem(HelpUsefulWebLinksBibliographicFormatsAndStandardsMenu);
				EnableMenuItem(HelpUsefulWebLinksOCLCMARCRecordsMenu);
				EnableMenuItem(HelpUsefulWebLinksVELTARIXClassifyWebServiceMenu);
				EnableMenuItem(HelpUsefulWebLinksClientKnownProblemsMenu);
				EnableMenuItem(HelpUsefulWebLinksWorldCatStatisticsMenu);
				EnableMenuItem(HelpUsefulWebLinksRecordChangeRequestMenu);
				EnableMenuItem(HelpUsefulWebLinksVELTARIXSystemAlertsMenu);
				EnableMenuItem(HelpUsefulWebLinksAccessAndAuthorizationFormMenu);
                EnableMenuItem(HelpLicenseAgreementMenu);
				EnableMenuItem(HelpAboutVELTARIXConnexionClientMenu);
			}

			//VELTARIX Menu
            if (menuItem == null || menuItem == VELTARIXMenu)
			{
				// The VELTARIX group holds four items and follows the same rule as every other
				// group.
				EnableMenuItem(VELTARIXDeleteRecordMenu);
				EnableMenuItem(VELTARIXSearchUserInformationMenu);
				EnableMenuItem(VELTARIXActiveLockInformationMenu);
				EnableMenuItem(VELTARIXDumpCDFMenu);
			}

			//MCS Cataloging Menu
            if (menuItem == null || menuItem == MCSCatalogingMenu)
			{
				// MCS Cataloging search, fetch and batch report items are refreshed here.
				EnableMenuItem(MCSCatalogingSearchMenu);				
				EnableMenuItem(MCSCatalogingSearchLocalFileMenu);
				EnableMenuItem(MCSCatalogingFetchWCRecordMenu);
				EnableMenuItem(MCSCatalogingFetchMCSCatRecordMenu);
				EnableMenuItem(MCSCatalogingBatchEnterSearchKeysMenu);
				EnableMenuItem(MCSCatalogingBatchViewMenu);
				EnableMenuItem(MCSCatalogingBatchViewSearchReportMenu);
				EnableMenuItem(MCSCatalogingBatchViewActionReportMenu);
				EnableMenuItem(MCSCatalogingBatchViewExportReportMenu);
			}

			//ECS Cataloging Menu
            if (menuItem == null || menuItem == ECSCatalogingMenu)
			{
				// The ECS Cataloging group has only its ingest and return items.
				EnableMenuItem(ECSCatalogingIngestRecordsMenu);
				EnableMenuItem(ECSCatalogingReturnRecordsMenu);
			}

			//Merge Menu
            if (menuItem == null || menuItem == MergeMenu)
			{
				// The Merge group is the last one checked. Its four items cover the link dialog,
				// adding to a link, the merge itself and cancelling the merge.
				EnableMenuItem(MergeLinkBibDialogMenu);
				EnableMenuItem(MergeAddToLinkBibMenu);
				EnableMenuItem(MergeMergeMenu);
				EnableMenuItem(MergeCancelMergeMenu);
			}
        }


        public void DisableAllMenuItems()
        {
            // When m_menuUpdateHandlers is null, nothing happens: the flag is not set and no
            // refresh runs, so the menus keep their current states.
            if (m_menuUpdateHandlers != null)
            {
                // The flag is set before the full pass, so that the per-item evaluation run by
                // SetMenuEnableStates(null) sees the new value for every group at once.
                m_menuUpdateHandlers.DisableAllMenus = true;
                SetMenuEnableStates(null);
            }
        }

        public void EnableMenuItems()
        {
            // The same null guard as in DisableAllMenuItems applies, and a null handler object
            // leaves every menu untouched.
            if (m_menuUpdateHandlers != null)
            {
                // Clearing the flag and then running a full pass with null restores every group in
                // one call. It does not wait for each menu to be opened.
                m_menuUpdateHandlers.DisableAllMenus = false;
                SetMenuEnableStates(null);
            }
        }

        private void FileMenu_Popup(object sender, EventArgs e)
		{
			// Each popup handler passes its own top-level menu, so only that group's items are
			// re-evaluated just before the menu is shown.
			SetMenuEnableStates(FileMenu);
        }

        private void CatalogingMenu_Popup(object sender, EventArgs e)
		{
			SetMenuEnableStates(CatalogingMenu);		
		}

		private void AuthoritiesMenu_Popup(object sender, EventArgs e)
		{	
			SetMenuEnableStates(AuthoritiesMenu);
		}

		private void EditMenu_Popup(object sender, EventArgs e)
		{
			SetMenuEnableStates(EditMenu);
		}

		private void ActionMenu_Popup(object sender, EventArgs e)
		{	
			SetMenuEnableStates(ActionMenu);		
		}

        private void BatchMenu_Popup(object sender, EventArgs e)
		{
			SetMenuEnableStates(BatchMenu);
		}

		private void ViewMenu_Popup(object sender, EventArgs e)
		{	
			// The enabled states are refreshed first; the Pinned check mark is then set from the
			// active record.
			SetMenuEnableStates(ViewMenu);

			// With no record manager or no active record, ViewPinnedMenu.Checked keeps whatever
			// value it had from the last popup that found a record.
			if (m_RecordManager != null)
			{
				CatRecord catRecord = m_RecordManager.GetActiveRecord();

				// The check mark simply copies catRecord.Pinned. Clicking the item does not change
				// it here.
				if (catRecord != null)
					ViewPinnedMenu.Checked = catRecord.Pinned;
			}
		}

		private void ToolsMenu_Popup(object sender, EventArgs e)
		{
			SetMenuEnableStates(ToolsMenu);
		}

		private void WindowMenu_Popup(object sender, EventArgs e)
		{
			SetMenuEnableStates(WindowMenu);
        }

		private void HelpMenu_Popup(object sender, EventArgs e)
		{		
			SetMenuEnableStates(HelpMenu);		
		}

		private void VELTARIXMenu_Popup(object sender, EventArgs e)
		{			
			SetMenuEnableStates(VELTARIXMenu);
		}

		private void MCSCatalogingMenu_Popup(object sender, EventArgs e)
		{	
			SetMenuEnableStates(MCSCatalogingMenu);		
		}
        
		private void ECSCatalogingMenu_Popup(object sender, EventArgs e)
		{			
			SetMenuEnableStates(ECSCatalogingMenu);
		}

		private void MergeMenu_Popup(object sender, EventArgs e)
		{
			SetMenuEnableStates(MergeMenu);		
        }

        private void EditCutCopyPasteMoveFieldUpMenu_Click(object sender, EventArgs e)
        {
            try
            {
                // The handler returns without acting when MenuItemEnabled reports the item as not
                // enabled. This keeps the command under the same rule that decides the menu's
                // enabled state.
                if (!MenuItemEnabled(EditCutCopyPasteMoveFieldUpMenu))
                    return;

                // A missing record manager or a null active record makes the click a no-op, and no
                // message is shown.
                if (m_RecordManager != null)
                {
                    CatRecord catRecord = m_RecordManager.GetActiveRecord();

                    // EditorMoveFieldUp works on the active record's editor. Which field moves is
                    // decided inside CatRecord.
                    if (catRecord != null)
                        catRecord.EditorMoveFieldUp();
                }
            }
            catch (Exception ex)
            {
                // Any exception from the check or the editor call is shown through
                // Utility.DisplayExceptionMsg under AppName, so it does not escape the event
                // handler.
                Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        private void EditCutCopyPasteMoveFieldDownMenu_Click(object sender, EventArgs e)
        {
            try
            {
                // This is the same guard-then-act pattern as Move Field Up, with the Down item's
                // own enabled check.
                if (!MenuItemEnabled(EditCutCopyPasteMoveFieldDownMenu))
                    return;

                if (m_RecordManager != null)
                {
                    CatRecord catRecord = m_RecordManager.GetActiveRecord();

                    // EditorMoveFieldDown is the counterpart of EditorMoveFieldUp and is reached
                    // only through an active record.
                    if (catRecord != null)
                        catRecord.EditorMoveFieldDown();
                }
            }
            catch (Exception ex)
            {
                Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        private void ViewVELTARIXFixedFieldMenu_Select(object sender, EventArgs e)
		{
			// Each check mark is true only when the stored state equals that item's enum value.
			// One of the three values gives exactly one check, and any other stored value leaves
			// all three unchecked.
			ViewVELTARIXFixedFieldTopMenu.Checked = 
				(m_nViewVELTARIXFixedFieldState == (int)CatRecord.EditorFixedFieldView.FIXED_UPPER);

			ViewVELTARIXFixedFieldBottomMenu.Checked = 
				(m_nViewVELTARIXFixedFieldState == (int)CatRecord.EditorFixedFieldView.FIXED_LOWER);

			// The state read here is written by SetViewVELTARIXFixedField, so the marks follow the
			// last view chosen even when no record was open at that time.
			ViewVELTARIXFixedFieldDisplayAsVariableFieldMenu.Checked = 
				(m_nViewVELTARIXFixedFieldState == (int)CatRecord.EditorFixedFieldView.VARIABLE);
			
		}

        private void SetViewVELTARIXFixedField(int nViewVELTARIXFixedField)
        {
            // The state is stored before the record checks. A choice made with no active record
            // still sets the check marks and is passed on to the next editor switch.
            m_nViewVELTARIXFixedFieldState = nViewVELTARIXFixedField;

            if (m_RecordManager != null)
            {
                CatRecord catRecord = m_RecordManager.GetActiveRecord();

                if (catRecord != null)
                {
                    //Pause recording while changing the fixed field position
                    //so we don't get bad ordering of events with designation changes
                    if (m_Oml != null && m_Oml.Recording == Utility.TRUE)
                        m_RecordManager.MacroRecordingPaused = true;

                    // The record manager gets the new view type first, and then the active
                    // record's editor is switched. The steps that follow (pull data, change mode,
                    // redisplay, reapply review mode) must stay in this order.
                    m_RecordManager.SetFixedEditorViewTypes(m_nViewVELTARIXFixedFieldState);

                    //Get current data from Editor
                    catRecord.GetDataFromEditor();

                    //Set the Editor in the new mode
                    catRecord.SetFixedEditorMode(m_nViewVELTARIXFixedFieldState);

                    //Need to Display() to see changes
                    catRecord.Display();

                    //Set the read-only field for cataloging mode
                    m_RecordManager.SetRecordReviewMode(catRecord);

                    //Turn on event recording again
                    if (m_Oml != null && m_Oml.Recording == Utility.TRUE)
                    {
                        // nControlType starts at 0. A state value outside the three cases below
                        // leaves it at 0, and 0 is what gets recorded.
                        int nControlType = 0;
                        // The view value is mapped to the editor control type that the macro event
                        // carries. For example, FIXED_LOWER gives EDITOR_GRID_FIXED_LOWER.
                        switch (m_nViewVELTARIXFixedFieldState)
                        {
                            // VARIABLE maps to the plain EDITOR_GRID control type.
                            case ((int)CatRecord.EditorFixedFieldView.VARIABLE):
                                nControlType = (int)CatRecord.EditorControlType.EDITOR_GRID;
                                break;
                            case ((int)CatRecord.EditorFixedFieldView.FIXED_UPPER):
                                nControlType = (int)CatRecord.EditorControlType.EDITOR_GRID_FIXED_UPPER;
                                break;
                            case ((int)CatRecord.EditorFixedFieldView.FIXED_LOWER):
                                nControlType = (int)CatRecord.EditorControlType.EDITOR_GRID_FIXED_LOWER;
                                break;
                        }

                        // Recording is resumed before the event is raised. If the flag were still
                        // set, the FixedFieldPosition event would be recorded while recording is
                        // paused.
                        m_RecordManager.MacroRecordingPaused = false;

                        // The event is named FixedFieldPosition, and its single numeric property
                        // is the control type written as a decimal string. For FIXED_UPPER, that
                        // string is the integer value of EDITOR_GRID_FIXED_UPPER.
                        MacroCookie cookie = new MacroCookie("FixedFieldPosition", true);
                        cookie.SetProperty(((int)nControlType).ToString(), MacroCookie.Type.Number);
                        MacroEventArgs e = new MacroEventArgs(cookie);
                        // m_MacroEvent is invoked directly with this form as sender, and it is
                        // raised only on the recording path.
                        m_MacroEvent(this, e);
                    }
                }
            }
        }
		/// <summary>
		/// All three fixed-field handlers go through SetViewVELTARIXFixedField, so the stored
		/// state, the editor rebuild and macro recording stay in step.
		/// </summary>
		private void ViewVELTARIXFixedFieldTopMenu_Click(object sender, EventArgs e)
		{
			try 
			{
				// The enabled check runs first, so a disabled Top item does not change the stored
				// view state.
				if (!MenuItemEnabled(ViewVELTARIXFixedFieldTopMenu))
					return;

				// FIXED_UPPER is passed as an int, matching the int state field and the int
				// comparisons in ViewVELTARIXFixedFieldMenu_Select.
				SetViewVELTARIXFixedField((int)CatRecord.EditorFixedFieldView.FIXED_UPPER);
			}
			catch (Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, this, AppName);
			}
		}

		private void ViewVELTARIXFixedFieldBottomMenu_Click(object sender, EventArgs e)
		{
			try 
			{
				// The Bottom handler follows the same guard, and an exception is reported through
				// the same message path as the other handlers.
				if (!MenuItemEnabled(ViewVELTARIXFixedFieldBottomMenu))
					return;

				// FIXED_LOWER selects the lower fixed-field layout, and while recording it is sent
				// to the macro event as EDITOR_GRID_FIXED_LOWER.
				SetViewVELTARIXFixedField((int)CatRecord.EditorFixedFieldView.FIXED_LOWER);

			}
			catch (Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, this, AppName);
			}
		}

		private void ViewVELTARIXFixedFieldDisplayAsVariableFieldMenu_Click(object sender, EventArgs e)
		{
			try 
			{
				// The variable-field display follows the same flow, with VARIABLE mapped to
				// EDITOR_GRID when recording.
				if (!MenuItemEnabled(ViewVELTARIXFixedFieldDisplayAsVariableFieldMenu))
					return;

                SetViewVELTARIXFixedField((int)CatRecord.EditorFixedFieldView.VARIABLE);
			}
			catch (Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, this, AppName);
			}
		}

        private void EditCutCopyPasteInsertBlankFieldAboveCurrentFieldMenu_Click(object sender, EventArgs e)
        {
            try
            {
                // The insert-above and insert-below handlers differ only in the boolean passed to
                // EditorInsertNewField: false for above, true for below.
                if (!MenuItemEnabled(EditCutCopyPasteInsertBlankFieldAboveCurrentFieldMenu))
                    return;

                if (m_RecordManager != null)
                {
                    CatRecord catRecord = m_RecordManager.GetActiveRecord();

                    if (catRecord != null)
                        catRecord.EditorInsertNewField(false);
                }
            }
            catch (Exception ex)
            {
                Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        private void EditCutCopyPasteInsertBlankFieldBelowCurrentFieldMenu_Click(object sender, EventArgs e)
        {
            try
            {
                // This handler passes true to EditorInsertNewField for the field below the current
                // one. It has the same enabled guard and null checks as the insert-above handler.
                if (!MenuItemEnabled(EditCutCopyPasteInsertBlankFieldBelowCurrentFieldMenu))
                    return;

                if (m_RecordManager != null)
                {
                    CatRecord catRecord = m_RecordManager.GetActiveRecord();

                    if (catRecord != null)
                        catRecord.EditorInsertNewField(true);
                }
            }
            catch (Exception ex)
            {
                Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        private void EditCutCopyPasteMenu_DropDownOpening(object sender, EventArgs e)
        {
            // When the cut/copy/paste submenu opens, its items are refreshed on their own, so
            // their states match the editor at that moment rather than when the Edit menu was
            // opened.
            EnableMenuItem(EditCutCopyPasteUndoMenu);
            EnableMenuItem(EditCutCopyPasteCutMenu);
            EnableMenuItem(EditCutCopyPasteCopyMenu);
            EnableMenuItem(EditCutCopyPasteCopyAsTextMenu);
            EnableMenuItem(EditCutCopyPastePasteMenu);
            EnableMenuItem(EditCutCopyPastePasteUnformattedMenu);
            EnableMenuItem(EditCutCopyPasteDeleteFieldMenu);
            EnableMenuItem(EditCutCopyPasteCopyFieldMenu);
            EnableMenuItem(EditCutCopyPasteCopyControlNumberMenu);
            EnableMenuItem(EditCutCopyPasteInsertBlankFieldAboveCurrentFieldMenu);
            EnableMenuItem(EditCutCopyPasteInsertBlankFieldBelowCurrentFieldMenu);
            EnableMenuItem(EditCutCopyPasteMoveFieldUpMenu);
            EnableMenuItem(EditCutCopyPasteMoveFieldDownMenu);

        }

        private void EditCutCopyPasteInsertBlankFieldMenu_Popup(object sender, EventArgs e)
        {
            // Only the two insert-field items are refreshed when the Insert Blank Field submenu
            // pops up.
            EnableMenuItem(EditCutCopyPasteInsertBlankFieldAboveCurrentFieldMenu);
            EnableMenuItem(EditCutCopyPasteInsertBlankFieldBelowCurrentFieldMenu);
        }

        private void EditCutCopyPasteMoveFieldMenu_DropDownOpening(object sender, EventArgs e)
        {
            // Only Move Up and Move Down are refreshed when the Move Field submenu opens. Their
            // click handlers check the same items through MenuItemEnabled.
            EnableMenuItem(EditCutCopyPasteMoveFieldUpMenu);
            EnableMenuItem(EditCutCopyPasteMoveFieldDownMenu);

        }

        private void EditCutCopyPasteUndoMenu_Click(object sender, EventArgs e)
        {
            try
            {
                // Undo is guarded like the other editor commands. A disabled item, a missing
                // manager or no active record leaves the editor untouched.
                if (!MenuItemEnabled(EditCutCopyPasteUndoMenu))
                    return;

                if (m_RecordManager != null)
                {
                    CatRecord catRecord = m_RecordManager.GetActiveRecord();

                    // EditorUndo acts on the active record's editor. How far it undoes is decided
                    // inside CatRecord.
                    if (catRecord != null)
                        catRecord.EditorUndo();
                }
            }
            catch (Exception ex)
            {
                Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }

        private void EditCutCopyPasteCutMenu_Click(object sender, EventArgs e)
        {
            try
            {
                // Cut uses the same guard, null checks and exception reporting as Undo, with
                // EditorCut as the only call.
                if (!MenuItemEnabled(EditCutCopyPasteCutMenu))
                    return;

                if (m_RecordManager != null)
                {
                    CatRecord catRecord = m_RecordManager.GetActiveRecord();

                    if (catRecord != null)
                        catRecord.EditorCut();
                }
            }
            catch (Exception ex)
            {
                Utility.DisplayExceptionMsg(ex, this, AppName);
            }
        }
    }
}
