// Designer part of the main window: builds the menus, toolbars, status bars and timers, and wires their events.
namespace Connex
{
	partial class AppDesktop
	{
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support. Menu captions are set again by LoadMenuLabels from
		/// the AppDesktop resources when the profile loads.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AppDesktop));
			this.ConnexionMainMenuStrip = new System.Windows.Forms.MenuStrip();
			this.FileMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.FileLogonMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.FileLogoffMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.FilePrintMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.FilePrintListMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.FilePrintLabelsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.FilePrintAccessionsListMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.FileLocalFileManagerMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.FileImportRecordsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.FileExitMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.CatalogingMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.CatalogingSearchMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.CatalogingSearchWorldCatMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.CatalogingSearchOnlineSaveFileMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.CatalogingSearchOnlineConstantDataMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.CatalogingSearchLocalSaveFileMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.CatalogingSearchLocalConstantDataMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.CatalogingBrowseMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.CatalogingBrowseWorldCatMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.CatalogingCreateMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.CatalogingCreateSingleRecordMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.CatalogingCreateSingleRecordBooksMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.CatalogingCreateSingleRecordComputerFilesMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.CatalogingCreateSingleRecordContinuingResourcesMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.CatalogingCreateSingleRecordMapsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.CatalogingCreateSingleRecordMixedMaterialsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.CatalogingCreateSingleRecordScoresMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.CatalogingCreateSingleRecordSoundRecordingsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.CatalogingCreateSingleRecordVisualMaterialsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.CatalogingCreateConstantDataMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.CatalogingCreateExtractMetadataMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.CatalogingShowMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.CatalogingShowByOnlineSaveFileStatusMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.CatalogingShowDefaultOnlineConstantDataMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.CatalogingShowByLocalSaveFileStatusMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.CatalogingShowDefaultLocalConstantDataMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.AuthoritiesMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.AuthoritiesSearchMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.AuthoritiesSearchLCNamesAndSubjectsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.AuthoritiesSearchOnlineSaveFileMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.AuthoritiesSearchOnlineConstantDataMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.AuthoritiesSearchLocalSaveFileMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.AuthoritiesSearchLocalConstantDataMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.AuthoritiesSearchLCNamesAndSubjectsHistoryMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.AuthoritiesBrowseMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.AuthoritiesBrowseLCNamesAndSubjectsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.AuthoritiesBrowseLCNamesAndSubjectsHistoryMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.AuthoritiesCreateMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.AuthoritiesCreateSingleRecordMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.AuthoritiesCreateSingleRecordBlankRecordMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.AuthoritiesCreateSingleRecordConferenceNameMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.AuthoritiesCreateSingleRecordCorporateNameMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.AuthoritiesCreateSingleRecordGeographicsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.AuthoritiesCreateSingleRecordPersonalNameMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.AuthoritiesCreateSingleRecordSeriesMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.AuthoritiesCreateSingleRecordUniformTitleMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.AuthoritiesCreateSingleRecordFamilyMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.AuthoritiesCreateSingleRecordNameTitleMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.AuthoritiesCreateConstantDataMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.AuthoritiesShowMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.AuthoritiesShowByOnlineSaveFileStatusMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.AuthoritiesShowDefaultOnlineConstantDataMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.AuthoritiesShowByLocalSaveFileStatusMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.AuthoritiesShowDefaultLocalConstantDataMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.AuthoritiesShowLCDistributedVersionMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.AuthoritiesShowLCSupersededVersionsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditValidateMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditMARC8CharactersMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditMARC8CharactersVerifyMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditMARC8CharactersClearMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditMARC8CharactersConvertToMARC8CJKMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditControlHeadingsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditControlHeadingsAllMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditControlHeadingsSingleMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditControlHeadingsUncontrolSingleMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditControlHeadingsUncontrolAllMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditLinkingFieldsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditLinkingFieldsLinkFieldsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditLinkingFieldsUnlinkFieldsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditInsertFromCitedRecordMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditTransliterateMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditTransliterateArabicMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditTransliteratePersianMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditFindReplaceMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditDeriveMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditDeriveNewWorldCatRecordMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditDeriveNewConstantDataMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditConstantDataMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditConstantDataOnlineMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditConstantDataOnlineApplyDefaultMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditConstantDataOnlineApplyByNameMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditConstantDataOnlineApplyFromListMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditConstantDataOnlineSetAsDefaultMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditConstantDataLocalMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditConstantDataLocalApplyDefaultMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditConstantDataLocalApplyByNameMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditConstantDataLocalApplyFromListMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditConstantDataLocalSetAsDefaultMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditGuidedEntryMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditGuidedEntryEditMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditGuidedEntryInsert006Menu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditGuidedEntryInsert006BooksMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditGuidedEntryInsert006ComputerFilesMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditGuidedEntryInsert006ContinuingResourcesMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditGuidedEntryInsert006MapsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditGuidedEntryInsert006MixedMaterialsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditGuidedEntryInsert006ScoresMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditGuidedEntryInsert006SoundRecordingsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditGuidedEntryInsert006VisualMaterialsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditGuidedEntryInsert541Menu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditGuidedEntryInsert583Menu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditEnterDiacriticsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditReformatMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditPreviousRecordAreaMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditNextRecordAreaMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditCutCopyPasteMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditCutCopyPasteUndoMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditCutCopyPasteCutMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditCutCopyPasteCopyMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditCutCopyPasteCopyAsTextMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditCutCopyPastePasteMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditCutCopyPastePasteUnformattedMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditCutCopyPasteDeleteFieldMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditCutCopyPasteCopyFieldMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditCutCopyPasteCopyControlNumberMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditCutCopyPasteInsertBlankFieldMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditCutCopyPasteInsertBlankFieldAboveCurrentFieldMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditCutCopyPasteInsertBlankFieldBelowCurrentFieldMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditCutCopyPasteMoveFieldMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditCutCopyPasteMoveFieldUpMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditCutCopyPasteMoveFieldDownMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditCutCopyPasteCancelChangesMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.EditClassifyMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ActionMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ActionAddToAuthorityFileMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ActionReportErrorMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ActionSubmitForReviewMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ActionRecallSubmittedRecordMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ActionLockWorldCatRecordMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ActionReleaseRecordLockMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ActionReplaceRecordMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ActionReplaceAndUpdateHoldingsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ActionAttachDigitalContentMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ActionLockLinkedAuthorityRecordMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ActionSaveRecordToOnlineFileMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ActionSaveRecordToLocalFileMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ActionDeleteRecordMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ActionCopyRecordMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ActionMoveRecordMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ActionExportMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ActionSetStatusMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ActionHoldingsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ActionHoldingsUpdateHoldingsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ActionHoldingsProduceAndUpdateHoldingsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ActionHoldingsAlternateProduceAndUpdateMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ActionHoldingsDeleteHoldingsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.BatchMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.BatchEnterBibliographicSearchKeysMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.BatchEnterAuthoritySearchKeysMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.BatchHoldingsByVELTARIXNumberMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.BatchProcessBatchMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.BatchViewReportsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.BatchViewReportsBibliographicSearchReportMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.BatchViewReportsBibliographicRecordActionReportMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.BatchViewReportsBibliographicExportReportMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.BatchViewReportsLabelPrintReportMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.BatchViewReportsAuthoritySearchReportMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.BatchViewReportsAuthorityRecordActionReportMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.BatchViewReportsAuthorityExportReportMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.BatchViewReportsHoldingsByVELTARIXNumberReportMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewToolbarsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewToolbarsClientMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewToolbarsWorldCatQuickSearchMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewToolbarsQuickToolsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewToolbarsCJKEntryMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewLabelMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewHoldingsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewHoldingsDefaultMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewHoldingsAllMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewHoldingsStateMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewHoldingsRegionalMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewUserInformationMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewWelcomeMessageMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewAssignedKeysMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewVELTARIXFixedFieldMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewVELTARIXFixedFieldTopMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewVELTARIXFixedFieldBottomMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewVELTARIXFixedFieldDisplayAsVariableFieldMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewStatusBarMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewPinnedMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewAlignRightMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewListTypeMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewListTypeBriefMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewListTypeTruncatedMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewSortByMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewSortByAuthorMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewSortByCategoryMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewSortByConstantDataNameMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewSortByDateMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewSortByMainEntryMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewSortByTitleMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewVELTARIXUsageStatisticsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewNavigateRecordsAndListsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewNavigateRecordsAndListsBackMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewNavigateRecordsAndListsForwardMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewNavigateRecordsAndListsPrevious100RecordsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewNavigateRecordsAndListsNext100RecordsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewNavigateRecordsAndListsPreviousGroupMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewNavigateRecordsAndListsNextGroupMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsTextStringsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsKeymapsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsMacrosMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsMacrosManageMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsMacrosStopMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsMacrosPauseRecordingMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsMacrosResumeRecordingMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsMacrosStopRecordingMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsMacrosConverttoVersion3MacroFormatMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsOptionsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsProfilesMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsToolbarEditorMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsCJKEDictionaryMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsLaunchLocalHoldingsMaintenanceMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsUserToolsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsUserTools1Menu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsUserTools2Menu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsUserTools3Menu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsUserTools4Menu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsUserTools5Menu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsUserTools6Menu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsUserTools7Menu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsUserTools8Menu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsUserTools9Menu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsUserTools10Menu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsUserToolsAssignMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsCheckSpellingMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsFindInALibraryMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsLaunchWebDeweyMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsZ3950Menu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsZ3950ConnectMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsZ3950SearchMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsZ3950DisconnectMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ToolsRDAToolkitMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.WindowMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.WindowCascadeMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.WindowTileHorizontallyMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.WindowTileVerticallyMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.WindowArrangeIconsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.WindowCloseWindowMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.WindowCloseAllMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpClientHelpMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpMARCFieldHelpMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpTutorialMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpContactSupportMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpUsefulWebLinksMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpUsefulWebLinksVELTARIXConnexionMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpUsefulWebLinksClientDocumentationMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpUsefulWebLinksClientKnownProblemsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpUsefulWebLinksWorldCatStatisticsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpUsefulWebLinksRecordChangeRequestMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpUsefulWebLinksVELTARIXSystemAlertsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpUsefulWebLinksAccessAndAuthorizationFormMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpUsefulWebLinksBibliographicFormatsAndStandardsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpUsefulWebLinksVELTARIXClassifyWebServiceMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpUsefulWebLinksOCLCMARCRecordsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpLicenseAgreementMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HelpAboutVELTARIXConnexionClientMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.VELTARIXMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.VELTARIXDeleteRecordMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.VELTARIXSearchUserInformationMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.VELTARIXActiveLockInformationMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.VELTARIXDumpCDFMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.MergeMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.MergeLinkBibDialogMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.MergeAddToLinkBibMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.MergeMergeMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.MergeCancelMergeMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.MCSCatalogingMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.MCSCatalogingSearchMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.MCSCatalogingSearchLocalFileMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.MCSCatalogingFetchWCRecordMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.MCSCatalogingFetchMCSCatRecordMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.MCSCatalogingBatchEnterSearchKeysMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.MCSCatalogingBatchViewMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.MCSCatalogingBatchViewSearchReportMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.MCSCatalogingBatchViewActionReportMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.MCSCatalogingBatchViewExportReportMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ECSCatalogingMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ECSCatalogingIngestRecordsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ECSCatalogingReturnRecordsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ECSCatalogingOptionsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HandPressBookMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HandPressBookSearchMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HandPressBookSearchHandPressBookDatabaseMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HandPressBookSearchLocalSaveFileMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HandPressBookSearchOnlineSaveFileMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HandPressBookBrowseMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HandPressBookCreateMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HandPressBookCreateBooksMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HandPressBookCreateComputerFilesMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HandPressBookCreateContinuingResourcesMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HandPressBookCreateMapsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HandPressBookCreateMixedMaterialsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HandPressBookCreateScoresMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HandPressBookCreateSoundRecordingsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HandPressBookCreateVisualMaterialsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HandPressBookDeriveNewHandPressBookRecordMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HandPressBookBatchMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HandPressBookBatchEnterSearchKeysMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HandPressBookBatchProcessBatchMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HandPressBookBatchViewReportsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HandPressBookBatchViewReportsSearchReportMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HandPressBookBatchViewReportsExportReportMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HandPressBookBatchViewReportsLabelPrintReportMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HandPressBookBatchViewReportsRecordActionReportMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HandPressBookShowMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HandPressBookShowByLocalSaveFileStatusMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HandPressBookShowByOnlineSaveFileStatusMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.HandPressBookAddToHandPressBookDatabaseMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewLinkedFieldsMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewLinkedFieldsLatinScriptOnlyMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewLinkedFieldsOtherScriptsOnlyMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewLinkedFieldsBothMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator50 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator44 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator45 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator48 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator56 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator55 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator59 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator39 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator38 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator37 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator36 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator58 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator43 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator42 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator40 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator41 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator46 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator57 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator47 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator28 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator30 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator31 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator32 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator33 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator34 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator35 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripPanelTop = new System.Windows.Forms.ToolStripPanel();
			this.toolStripPanelBottom = new System.Windows.Forms.ToolStripPanel();
			this.toolStripPanelLeft = new System.Windows.Forms.ToolStripPanel();
			this.toolStripPanelRight = new System.Windows.Forms.ToolStripPanel();
			this.ClientToolStrip = new System.Windows.Forms.ToolStrip();
			this.ClientToolStrip2 = new System.Windows.Forms.ToolStrip();
			this.WCSearchToolStrip = new System.Windows.Forms.ToolStrip();
			this.QuickToolsToolStrip = new System.Windows.Forms.ToolStrip();
			this.CJKEntryToolStrip = new System.Windows.Forms.ToolStrip();
			this.tsWCSearchSplitButton = new System.Windows.Forms.ToolStripSplitButton();
			this.clearWCSearchHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.displayResultsUsingGLIMIRClusteringToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tsWCSearchQueryBox = new System.Windows.Forms.ToolStripComboBox();
			this.WCQuickTSALAEntryButton = new System.Windows.Forms.ToolStripSplitButton();
			this.clearWCQuickALAHistoryToolStripMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.QTTextStringsSplitButton = new System.Windows.Forms.ToolStripSplitButton();
			this.QTUserToolsSplitButton = new System.Windows.Forms.ToolStripSplitButton();
			this.CJKCodeLabel = new System.Windows.Forms.ToolStripLabel();
			this.InputMethodDropButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.tsangChienTCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.wadeGilesWGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pinyinPYToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.modifiedHepburnHPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mcCuneReischauerMRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripDropDownButton2 = new System.Windows.Forms.ToolStripDropDownButton();
			this.chineseCCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.hirakanaJHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.katakanaJKToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.hangulKHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.CJKInputCombo = new System.Windows.Forms.ToolStripComboBox();
			this.CJKEntrySearchButton = new System.Windows.Forms.ToolStripButton();
			this.ResultsSplitButton = new System.Windows.Forms.ToolStripSplitButton();
			this.CJKEntryTSALAEntrySplitButton = new System.Windows.Forms.ToolStripSplitButton();
			this.mergeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.AppStatusBar = new Connex.ConnexionStatusBar();
			this.ActionStatusBar = new Connex.ConnexionStatusBar();
			this.StatusX_of_X = new System.Windows.Forms.StatusBarPanel();
			this.StatusMyStatus = new System.Windows.Forms.StatusBarPanel();
			this.StatusWorkflow = new System.Windows.Forms.StatusBarPanel();
			this.StatusSource = new System.Windows.Forms.StatusBarPanel();
			this.StatusInstCode = new System.Windows.Forms.StatusBarPanel();
			this.StatusEdited = new System.Windows.Forms.StatusBarPanel();
			this.StatusTimeOut = new System.Windows.Forms.StatusBarPanel();
			this.StatusInsertMode = new System.Windows.Forms.StatusBarPanel();
			this.StatusValidate = new System.Windows.Forms.StatusBarPanel();
			this.StatusUpdateHoldings = new System.Windows.Forms.StatusBarPanel();
			this.StatusProduce = new System.Windows.Forms.StatusBarPanel();
			this.StatusReplace = new System.Windows.Forms.StatusBarPanel();
			this.StatusDeleteHoldings = new System.Windows.Forms.StatusBarPanel();
			this.StatusSubmit = new System.Windows.Forms.StatusBarPanel();
			this.StatusExport = new System.Windows.Forms.StatusBarPanel();
			this.StatusLabel = new System.Windows.Forms.StatusBarPanel();
			this.StatusReportError = new System.Windows.Forms.StatusBarPanel();
			this.InactivityTimer = new System.Windows.Forms.Timer(this.components);
			this.appUpdater = new Microsoft.Samples.AppUpdater.AppUpdater(this.components);
			this.ConnexionMainMenuStrip.SuspendLayout();
			this.SuspendLayout();
			//
			// ConnexionMainMenuStrip
			//
			this.ConnexionMainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.FileMenu,
				this.CatalogingMenu,
				this.AuthoritiesMenu,
				this.EditMenu,
				this.ActionMenu,
				this.BatchMenu,
				this.ViewMenu,
				this.ToolsMenu,
				this.WindowMenu,
				this.HelpMenu,
				this.VELTARIXMenu,
				this.MergeMenu,
				this.MCSCatalogingMenu,
				this.ECSCatalogingMenu,
				this.HandPressBookMenu});
			this.ConnexionMainMenuStrip.Name = "ConnexionMainMenuStrip";
			this.ConnexionMainMenuStrip.Dock = System.Windows.Forms.DockStyle.Top;
			this.ConnexionMainMenuStrip.MdiWindowListItem = this.WindowMenu;
			this.ConnexionMainMenuStrip.MenuDeactivate += new System.EventHandler(this.OnMenuComplete);
			//
			// FileMenu
			//
			this.FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.FileLogonMenu,
				this.FileLogoffMenu,
				this.toolStripSeparator5,
				this.FilePrintMenu,
				this.FilePrintListMenu,
				this.FilePrintLabelsMenu,
				this.FilePrintAccessionsListMenu,
				this.toolStripSeparator6,
				this.FileLocalFileManagerMenu,
				this.FileImportRecordsMenu,
				this.toolStripSeparator7,
				this.FileExitMenu});
			this.FileMenu.Name = "FileMenu";
			this.FileMenu.Text = "File";
			this.FileMenu.DropDownOpening += new System.EventHandler(this.FileMenu_Popup);
			//
			// FileLogonMenu
			//
			this.FileLogonMenu.Name = "FileLogonMenu";
			this.FileLogonMenu.Image = ((System.Drawing.Image)(resources.GetObject("FileLogonMenu.Image")));
			this.FileLogonMenu.Text = "Logon";
			this.FileLogonMenu.Click += new System.EventHandler(this.FileLogonMenu_Click);
			// shown by LoadProfileTick once the start-up has finished
			this.FileLogonMenu.Visible = false;
			//
			// FileLogoffMenu
			//
			this.FileLogoffMenu.Name = "FileLogoffMenu";
			this.FileLogoffMenu.Image = ((System.Drawing.Image)(resources.GetObject("FileLogoffMenu.Image")));
			this.FileLogoffMenu.Text = "Logoff";
			this.FileLogoffMenu.Click += new System.EventHandler(this.FileLogoffMenu_Click);
			//
			// FilePrintMenu
			//
			this.FilePrintMenu.Name = "FilePrintMenu";
			this.FilePrintMenu.Image = ((System.Drawing.Image)(resources.GetObject("FilePrintMenu.Image")));
			this.FilePrintMenu.Text = "Print";
			this.FilePrintMenu.Click += new System.EventHandler(this.OnFilePrint);
			//
			// FilePrintListMenu
			//
			this.FilePrintListMenu.Name = "FilePrintListMenu";
			this.FilePrintListMenu.Text = "Print List";
			this.FilePrintListMenu.Click += new System.EventHandler(this.FilePrintListMenu_Click);
			//
			// FilePrintLabelsMenu
			//
			this.FilePrintLabelsMenu.Name = "FilePrintLabelsMenu";
			this.FilePrintLabelsMenu.Text = "Print Labels";
			this.FilePrintLabelsMenu.Click += new System.EventHandler(this.FilePrintLabelsMenu_Click);
			//
			// FilePrintAccessionsListMenu
			//
			this.FilePrintAccessionsListMenu.Name = "FilePrintAccessionsListMenu";
			this.FilePrintAccessionsListMenu.Text = "Print Accessions List";
			this.FilePrintAccessionsListMenu.Click += new System.EventHandler(this.FilePrintAccessionsListMenu_Click);
			//
			// FileLocalFileManagerMenu
			//
			this.FileLocalFileManagerMenu.Name = "FileLocalFileManagerMenu";
			this.FileLocalFileManagerMenu.Text = "Local File Manager";
			this.FileLocalFileManagerMenu.Click += new System.EventHandler(this.FileLocalFileManagerMenu_Click);
			//
			// FileImportRecordsMenu
			//
			this.FileImportRecordsMenu.Name = "FileImportRecordsMenu";
			this.FileImportRecordsMenu.Text = "Import Records";
			this.FileImportRecordsMenu.Click += new System.EventHandler(this.FileImportRecordsMenu_Click);
			//
			// FileExitMenu
			//
			this.FileExitMenu.Name = "FileExitMenu";
			this.FileExitMenu.Text = "Exit";
			this.FileExitMenu.Click += new System.EventHandler(this.FileExitMenu_Click);
			//
			// CatalogingMenu
			//
			this.CatalogingMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.CatalogingSearchMenu,
				this.CatalogingBrowseMenu,
				this.CatalogingCreateMenu,
				this.CatalogingShowMenu});
			this.CatalogingMenu.Name = "CatalogingMenu";
			this.CatalogingMenu.Text = "Cataloging";
			this.CatalogingMenu.DropDownOpening += new System.EventHandler(this.CatalogingMenu_Popup);
			//
			// CatalogingSearchMenu
			//
			this.CatalogingSearchMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.CatalogingSearchWorldCatMenu,
				this.CatalogingSearchOnlineSaveFileMenu,
				this.CatalogingSearchOnlineConstantDataMenu,
				this.toolStripSeparator9,
				this.CatalogingSearchLocalSaveFileMenu,
				this.CatalogingSearchLocalConstantDataMenu});
			this.CatalogingSearchMenu.Name = "CatalogingSearchMenu";
			this.CatalogingSearchMenu.Text = "Search";
			//
			// CatalogingSearchWorldCatMenu
			//
			this.CatalogingSearchWorldCatMenu.Name = "CatalogingSearchWorldCatMenu";
			this.CatalogingSearchWorldCatMenu.Image = ((System.Drawing.Image)(resources.GetObject("CatalogingSearchWorldCatMenu.Image")));
			this.CatalogingSearchWorldCatMenu.Text = "World Cat";
			this.CatalogingSearchWorldCatMenu.Click += new System.EventHandler(this.CatalogingSearchWorldcatMenu_Click);
			//
			// CatalogingSearchOnlineSaveFileMenu
			//
			this.CatalogingSearchOnlineSaveFileMenu.Name = "CatalogingSearchOnlineSaveFileMenu";
			this.CatalogingSearchOnlineSaveFileMenu.Image = ((System.Drawing.Image)(resources.GetObject("CatalogingSearchOnlineSaveFileMenu.Image")));
			this.CatalogingSearchOnlineSaveFileMenu.Text = "Online Save File";
			this.CatalogingSearchOnlineSaveFileMenu.Click += new System.EventHandler(this.CatalogingSearchOnlineSaveFileMenu_Click);
			//
			// CatalogingSearchOnlineConstantDataMenu
			//
			this.CatalogingSearchOnlineConstantDataMenu.Name = "CatalogingSearchOnlineConstantDataMenu";
			this.CatalogingSearchOnlineConstantDataMenu.Text = "Online Constant Data";
			this.CatalogingSearchOnlineConstantDataMenu.Click += new System.EventHandler(this.CatalogingSearchOnlineConstantDataMenu_Click);
			//
			// CatalogingSearchLocalSaveFileMenu
			//
			this.CatalogingSearchLocalSaveFileMenu.Name = "CatalogingSearchLocalSaveFileMenu";
			this.CatalogingSearchLocalSaveFileMenu.Image = ((System.Drawing.Image)(resources.GetObject("CatalogingSearchLocalSaveFileMenu.Image")));
			this.CatalogingSearchLocalSaveFileMenu.Text = "Local Save File";
			this.CatalogingSearchLocalSaveFileMenu.Click += new System.EventHandler(this.CatalogingSearchLocalSaveFileMenu_Click);
			//
			// CatalogingSearchLocalConstantDataMenu
			//
			this.CatalogingSearchLocalConstantDataMenu.Name = "CatalogingSearchLocalConstantDataMenu";
			this.CatalogingSearchLocalConstantDataMenu.Text = "Local Constant Data";
			this.CatalogingSearchLocalConstantDataMenu.Click += new System.EventHandler(this.CatalogingSearchLocalConstantDataMenu_Click);
			//
			// CatalogingBrowseMenu
			//
			this.CatalogingBrowseMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.CatalogingBrowseWorldCatMenu});
			this.CatalogingBrowseMenu.Name = "CatalogingBrowseMenu";
			this.CatalogingBrowseMenu.Text = "Browse";
			//
			// CatalogingBrowseWorldCatMenu
			//
			this.CatalogingBrowseWorldCatMenu.Name = "CatalogingBrowseWorldCatMenu";
			this.CatalogingBrowseWorldCatMenu.Image = ((System.Drawing.Image)(resources.GetObject("CatalogingBrowseWorldCatMenu.Image")));
			this.CatalogingBrowseWorldCatMenu.Text = "World Cat";
			this.CatalogingBrowseWorldCatMenu.Click += new System.EventHandler(this.CatalogingBrowseWorldCatMenu_Click);
			//
			// CatalogingCreateMenu
			//
			this.CatalogingCreateMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.CatalogingCreateSingleRecordMenu,
				this.toolStripSeparator10,
				this.CatalogingCreateConstantDataMenu,
				this.CatalogingCreateExtractMetadataMenu});
			this.CatalogingCreateMenu.Name = "CatalogingCreateMenu";
			this.CatalogingCreateMenu.Text = "Create";
			//
			// CatalogingCreateSingleRecordMenu
			//
			this.CatalogingCreateSingleRecordMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.CatalogingCreateSingleRecordBooksMenu,
				this.CatalogingCreateSingleRecordComputerFilesMenu,
				this.CatalogingCreateSingleRecordContinuingResourcesMenu,
				this.CatalogingCreateSingleRecordMapsMenu,
				this.CatalogingCreateSingleRecordMixedMaterialsMenu,
				this.CatalogingCreateSingleRecordScoresMenu,
				this.CatalogingCreateSingleRecordSoundRecordingsMenu,
				this.CatalogingCreateSingleRecordVisualMaterialsMenu});
			this.CatalogingCreateSingleRecordMenu.Name = "CatalogingCreateSingleRecordMenu";
			this.CatalogingCreateSingleRecordMenu.Text = "Single Record";
			this.CatalogingCreateSingleRecordMenu.Click += new System.EventHandler(this.CatalogingCreateSingleRecordMenu_Click);
			//
			// CatalogingCreateSingleRecordBooksMenu
			//
			this.CatalogingCreateSingleRecordBooksMenu.Name = "CatalogingCreateSingleRecordBooksMenu";
			this.CatalogingCreateSingleRecordBooksMenu.Text = "Books";
			this.CatalogingCreateSingleRecordBooksMenu.Click += new System.EventHandler(this.CatalogingCreateSingleRecordBooksMenu_Click);
			//
			// CatalogingCreateSingleRecordComputerFilesMenu
			//
			this.CatalogingCreateSingleRecordComputerFilesMenu.Name = "CatalogingCreateSingleRecordComputerFilesMenu";
			this.CatalogingCreateSingleRecordComputerFilesMenu.Text = "Computer Files";
			this.CatalogingCreateSingleRecordComputerFilesMenu.Click += new System.EventHandler(this.CatalogingCreateSingleRecordComputerFilesMenu_Click);
			//
			// CatalogingCreateSingleRecordContinuingResourcesMenu
			//
			this.CatalogingCreateSingleRecordContinuingResourcesMenu.Name = "CatalogingCreateSingleRecordContinuingResourcesMenu";
			this.CatalogingCreateSingleRecordContinuingResourcesMenu.Text = "Continuing Resources";
			this.CatalogingCreateSingleRecordContinuingResourcesMenu.Click += new System.EventHandler(this.CatalogingCreateSingleRecordContinuingResourcesMenu_Click);
			//
			// CatalogingCreateSingleRecordMapsMenu
			//
			this.CatalogingCreateSingleRecordMapsMenu.Name = "CatalogingCreateSingleRecordMapsMenu";
			this.CatalogingCreateSingleRecordMapsMenu.Text = "Maps";
			this.CatalogingCreateSingleRecordMapsMenu.Click += new System.EventHandler(this.CatalogingCreateSingleRecordMapsMenu_Click);
			//
			// CatalogingCreateSingleRecordMixedMaterialsMenu
			//
			this.CatalogingCreateSingleRecordMixedMaterialsMenu.Name = "CatalogingCreateSingleRecordMixedMaterialsMenu";
			this.CatalogingCreateSingleRecordMixedMaterialsMenu.Text = "Mixed Materials";
			this.CatalogingCreateSingleRecordMixedMaterialsMenu.Click += new System.EventHandler(this.CatalogingCreateSingleRecordMixedMaterialsMenu_Click);
			//
			// CatalogingCreateSingleRecordScoresMenu
			//
			this.CatalogingCreateSingleRecordScoresMenu.Name = "CatalogingCreateSingleRecordScoresMenu";
			this.CatalogingCreateSingleRecordScoresMenu.Text = "Scores";
			this.CatalogingCreateSingleRecordScoresMenu.Click += new System.EventHandler(this.CatalogingCreateSingleRecordScoresMenu_Click);
			//
			// CatalogingCreateSingleRecordSoundRecordingsMenu
			//
			this.CatalogingCreateSingleRecordSoundRecordingsMenu.Name = "CatalogingCreateSingleRecordSoundRecordingsMenu";
			this.CatalogingCreateSingleRecordSoundRecordingsMenu.Text = "Sound Recordings";
			this.CatalogingCreateSingleRecordSoundRecordingsMenu.Click += new System.EventHandler(this.CatalogingCreateSingleRecordSoundRecordingsMenu_Click);
			//
			// CatalogingCreateSingleRecordVisualMaterialsMenu
			//
			this.CatalogingCreateSingleRecordVisualMaterialsMenu.Name = "CatalogingCreateSingleRecordVisualMaterialsMenu";
			this.CatalogingCreateSingleRecordVisualMaterialsMenu.Text = "Visual Materials";
			this.CatalogingCreateSingleRecordVisualMaterialsMenu.Click += new System.EventHandler(this.CatalogingCreateSingleRecordVisualMaterialsMenu_Click);
			//
			// CatalogingCreateConstantDataMenu
			//
			this.CatalogingCreateConstantDataMenu.Name = "CatalogingCreateConstantDataMenu";
			this.CatalogingCreateConstantDataMenu.Text = "Constant Data";
			this.CatalogingCreateConstantDataMenu.Click += new System.EventHandler(this.CatalogingCreateConstantDataMenu_Click);
			//
			// CatalogingCreateExtractMetadataMenu (nothing else starts ExtractMetadata.DoExtraction)
			//
			this.CatalogingCreateExtractMetadataMenu.Name = "CatalogingCreateExtractMetadataMenu";
			this.CatalogingCreateExtractMetadataMenu.Text = "Extract Metadata...";
			this.CatalogingCreateExtractMetadataMenu.Click += new System.EventHandler(this.CatalogingCreateExtractMetadataMenu_Click);
			//
			// CatalogingShowMenu
			//
			this.CatalogingShowMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.CatalogingShowByOnlineSaveFileStatusMenu,
				this.CatalogingShowDefaultOnlineConstantDataMenu,
				this.toolStripSeparator11,
				this.CatalogingShowByLocalSaveFileStatusMenu,
				this.CatalogingShowDefaultLocalConstantDataMenu});
			this.CatalogingShowMenu.Name = "CatalogingShowMenu";
			this.CatalogingShowMenu.Text = "Show";
			//
			// CatalogingShowByOnlineSaveFileStatusMenu
			//
			this.CatalogingShowByOnlineSaveFileStatusMenu.Name = "CatalogingShowByOnlineSaveFileStatusMenu";
			this.CatalogingShowByOnlineSaveFileStatusMenu.Text = "By Online Save File Status";
			this.CatalogingShowByOnlineSaveFileStatusMenu.Click += new System.EventHandler(this.CatalogingShowByOnlineSaveFileStatusMenu_Click);
			//
			// CatalogingShowDefaultOnlineConstantDataMenu
			//
			this.CatalogingShowDefaultOnlineConstantDataMenu.Name = "CatalogingShowDefaultOnlineConstantDataMenu";
			this.CatalogingShowDefaultOnlineConstantDataMenu.Text = "Default Online Constant Data";
			this.CatalogingShowDefaultOnlineConstantDataMenu.Click += new System.EventHandler(this.CatalogingShowDefaultOnlineConstantDataMenu_Click);
			//
			// CatalogingShowByLocalSaveFileStatusMenu
			//
			this.CatalogingShowByLocalSaveFileStatusMenu.Name = "CatalogingShowByLocalSaveFileStatusMenu";
			this.CatalogingShowByLocalSaveFileStatusMenu.Text = "By Local Save File Status";
			this.CatalogingShowByLocalSaveFileStatusMenu.Click += new System.EventHandler(this.CatalogingShowByLocalSaveFileStatusMenu_Click);
			//
			// CatalogingShowDefaultLocalConstantDataMenu
			//
			this.CatalogingShowDefaultLocalConstantDataMenu.Name = "CatalogingShowDefaultLocalConstantDataMenu";
			this.CatalogingShowDefaultLocalConstantDataMenu.Text = "Default Local Constant Data";
			this.CatalogingShowDefaultLocalConstantDataMenu.Click += new System.EventHandler(this.CatalogingShowDefaultLocalConstantDataMenu_Click);
			//
			// AuthoritiesMenu
			//
			this.AuthoritiesMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.AuthoritiesSearchMenu,
				this.AuthoritiesBrowseMenu,
				this.AuthoritiesCreateMenu,
				this.AuthoritiesShowMenu});
			this.AuthoritiesMenu.Name = "AuthoritiesMenu";
			this.AuthoritiesMenu.Text = "Authorities";
			this.AuthoritiesMenu.DropDownOpening += new System.EventHandler(this.AuthoritiesMenu_Popup);
			//
			// AuthoritiesSearchMenu
			//
			this.AuthoritiesSearchMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.AuthoritiesSearchLCNamesAndSubjectsMenu,
				this.AuthoritiesSearchOnlineSaveFileMenu,
				this.AuthoritiesSearchOnlineConstantDataMenu,
				this.toolStripSeparator12,
				this.AuthoritiesSearchLocalSaveFileMenu,
				this.AuthoritiesSearchLocalConstantDataMenu,
				this.AuthoritiesSearchLCNamesAndSubjectsHistoryMenu});
			this.AuthoritiesSearchMenu.Name = "AuthoritiesSearchMenu";
			this.AuthoritiesSearchMenu.Text = "Search";
			//
			// AuthoritiesSearchLCNamesAndSubjectsMenu
			//
			this.AuthoritiesSearchLCNamesAndSubjectsMenu.Name = "AuthoritiesSearchLCNamesAndSubjectsMenu";
			this.AuthoritiesSearchLCNamesAndSubjectsMenu.Image = ((System.Drawing.Image)(resources.GetObject("AuthoritiesSearchLCNamesAndSubjectsMenu.Image")));
			this.AuthoritiesSearchLCNamesAndSubjectsMenu.Text = "LC Names And Subjects";
			this.AuthoritiesSearchLCNamesAndSubjectsMenu.Click += new System.EventHandler(this.AuthoritiesSearchLCNamesAndSubjectsMenu_Click);
			//
			// AuthoritiesSearchOnlineSaveFileMenu
			//
			this.AuthoritiesSearchOnlineSaveFileMenu.Name = "AuthoritiesSearchOnlineSaveFileMenu";
			this.AuthoritiesSearchOnlineSaveFileMenu.Image = ((System.Drawing.Image)(resources.GetObject("AuthoritiesSearchOnlineSaveFileMenu.Image")));
			this.AuthoritiesSearchOnlineSaveFileMenu.Text = "Online Save File";
			this.AuthoritiesSearchOnlineSaveFileMenu.Click += new System.EventHandler(this.AuthoritiesSearchOnlineSaveFileMenu_Click);
			//
			// AuthoritiesSearchOnlineConstantDataMenu
			//
			this.AuthoritiesSearchOnlineConstantDataMenu.Name = "AuthoritiesSearchOnlineConstantDataMenu";
			this.AuthoritiesSearchOnlineConstantDataMenu.Text = "Online Constant Data";
			this.AuthoritiesSearchOnlineConstantDataMenu.Click += new System.EventHandler(this.AuthoritiesSearchOnlineConstantDataMenu_Click);
			//
			// AuthoritiesSearchLocalSaveFileMenu
			//
			this.AuthoritiesSearchLocalSaveFileMenu.Name = "AuthoritiesSearchLocalSaveFileMenu";
			this.AuthoritiesSearchLocalSaveFileMenu.Text = "Local Save File";
			this.AuthoritiesSearchLocalSaveFileMenu.Click += new System.EventHandler(this.AuthoritiesSearchLocalSaveFileMenu_Click);
			//
			// AuthoritiesSearchLocalConstantDataMenu
			//
			this.AuthoritiesSearchLocalConstantDataMenu.Name = "AuthoritiesSearchLocalConstantDataMenu";
			this.AuthoritiesSearchLocalConstantDataMenu.Text = "Local Constant Data";
			this.AuthoritiesSearchLocalConstantDataMenu.Click += new System.EventHandler(this.AuthoritiesSearchLocalConstantDataMenu_Click);
			//
			// AuthoritiesSearchLCNamesAndSubjectsHistoryMenu
			//
			this.AuthoritiesSearchLCNamesAndSubjectsHistoryMenu.Name = "AuthoritiesSearchLCNamesAndSubjectsHistoryMenu";
			this.AuthoritiesSearchLCNamesAndSubjectsHistoryMenu.Text = "LC Names And Subjects History";
			this.AuthoritiesSearchLCNamesAndSubjectsHistoryMenu.Click += new System.EventHandler(this.AuthoritiesSearchLCNamesAndSubjectsHistoryMenu_Click);
			//
			// AuthoritiesBrowseMenu
			//
			this.AuthoritiesBrowseMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.AuthoritiesBrowseLCNamesAndSubjectsMenu,
				this.toolStripSeparator2,
				this.AuthoritiesBrowseLCNamesAndSubjectsHistoryMenu});
			this.AuthoritiesBrowseMenu.Name = "AuthoritiesBrowseMenu";
			this.AuthoritiesBrowseMenu.Text = "Browse";
			//
			// AuthoritiesBrowseLCNamesAndSubjectsMenu
			//
			this.AuthoritiesBrowseLCNamesAndSubjectsMenu.Name = "AuthoritiesBrowseLCNamesAndSubjectsMenu";
			this.AuthoritiesBrowseLCNamesAndSubjectsMenu.Image = ((System.Drawing.Image)(resources.GetObject("AuthoritiesBrowseLCNamesAndSubjectsMenu.Image")));
			this.AuthoritiesBrowseLCNamesAndSubjectsMenu.Text = "LC Names And Subjects";
			this.AuthoritiesBrowseLCNamesAndSubjectsMenu.Click += new System.EventHandler(this.AuthoritiesBrowseLCNamesAndSubjectsMenu_Click);
			//
			// AuthoritiesBrowseLCNamesAndSubjectsHistoryMenu
			//
			this.AuthoritiesBrowseLCNamesAndSubjectsHistoryMenu.Name = "AuthoritiesBrowseLCNamesAndSubjectsHistoryMenu";
			this.AuthoritiesBrowseLCNamesAndSubjectsHistoryMenu.Text = "LC Names And Subjects History";
			this.AuthoritiesBrowseLCNamesAndSubjectsHistoryMenu.Click += new System.EventHandler(this.AuthoritiesBrowseLCNamesAndSubjectsHistoryMenu_Click);
			//
			// AuthoritiesCreateMenu
			//
			this.AuthoritiesCreateMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.AuthoritiesCreateSingleRecordMenu,
				this.AuthoritiesCreateConstantDataMenu});
			this.AuthoritiesCreateMenu.Name = "AuthoritiesCreateMenu";
			this.AuthoritiesCreateMenu.Text = "Create";
			//
			// AuthoritiesCreateSingleRecordMenu
			//
			this.AuthoritiesCreateSingleRecordMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.AuthoritiesCreateSingleRecordBlankRecordMenu,
				this.AuthoritiesCreateSingleRecordConferenceNameMenu,
				this.AuthoritiesCreateSingleRecordCorporateNameMenu,
				this.AuthoritiesCreateSingleRecordGeographicsMenu,
				this.AuthoritiesCreateSingleRecordPersonalNameMenu,
				this.AuthoritiesCreateSingleRecordSeriesMenu,
				this.AuthoritiesCreateSingleRecordUniformTitleMenu,
				this.toolStripSeparator50,
				this.AuthoritiesCreateSingleRecordFamilyMenu,
				this.AuthoritiesCreateSingleRecordNameTitleMenu});
			this.AuthoritiesCreateSingleRecordMenu.Name = "AuthoritiesCreateSingleRecordMenu";
			this.AuthoritiesCreateSingleRecordMenu.Text = "Single Record";
			//
			// AuthoritiesCreateSingleRecordBlankRecordMenu
			//
			this.AuthoritiesCreateSingleRecordBlankRecordMenu.Name = "AuthoritiesCreateSingleRecordBlankRecordMenu";
			this.AuthoritiesCreateSingleRecordBlankRecordMenu.Text = "Blank Record";
			this.AuthoritiesCreateSingleRecordBlankRecordMenu.Click += new System.EventHandler(this.AuthoritiesCreateSingleRecordBlankRecordMenu_Click);
			//
			// AuthoritiesCreateSingleRecordConferenceNameMenu
			//
			this.AuthoritiesCreateSingleRecordConferenceNameMenu.Name = "AuthoritiesCreateSingleRecordConferenceNameMenu";
			this.AuthoritiesCreateSingleRecordConferenceNameMenu.Text = "Conference Name";
			this.AuthoritiesCreateSingleRecordConferenceNameMenu.Click += new System.EventHandler(this.AuthoritiesCreateSingleRecordConferenceNameMenu_Click);
			//
			// AuthoritiesCreateSingleRecordCorporateNameMenu
			//
			this.AuthoritiesCreateSingleRecordCorporateNameMenu.Name = "AuthoritiesCreateSingleRecordCorporateNameMenu";
			this.AuthoritiesCreateSingleRecordCorporateNameMenu.Text = "Corporate Name";
			this.AuthoritiesCreateSingleRecordCorporateNameMenu.Click += new System.EventHandler(this.AuthoritiesCreateSingleRecordCorporateNameMenu_Click);
			//
			// AuthoritiesCreateSingleRecordGeographicsMenu
			//
			this.AuthoritiesCreateSingleRecordGeographicsMenu.Name = "AuthoritiesCreateSingleRecordGeographicsMenu";
			this.AuthoritiesCreateSingleRecordGeographicsMenu.Text = "Geographics";
			this.AuthoritiesCreateSingleRecordGeographicsMenu.Click += new System.EventHandler(this.AuthoritiesCreateSingleRecordGeographicsMenu_Click);
			//
			// AuthoritiesCreateSingleRecordPersonalNameMenu
			//
			this.AuthoritiesCreateSingleRecordPersonalNameMenu.Name = "AuthoritiesCreateSingleRecordPersonalNameMenu";
			this.AuthoritiesCreateSingleRecordPersonalNameMenu.Text = "Personal Name";
			this.AuthoritiesCreateSingleRecordPersonalNameMenu.Click += new System.EventHandler(this.AuthoritiesCreateSingleRecordPersonalNameMenu_Click);
			//
			// AuthoritiesCreateSingleRecordSeriesMenu
			//
			this.AuthoritiesCreateSingleRecordSeriesMenu.Name = "AuthoritiesCreateSingleRecordSeriesMenu";
			this.AuthoritiesCreateSingleRecordSeriesMenu.Text = "Series";
			this.AuthoritiesCreateSingleRecordSeriesMenu.Click += new System.EventHandler(this.AuthoritiesCreateSingleRecordSeriesMenu_Click);
			//
			// AuthoritiesCreateSingleRecordUniformTitleMenu
			//
			this.AuthoritiesCreateSingleRecordUniformTitleMenu.Name = "AuthoritiesCreateSingleRecordUniformTitleMenu";
			this.AuthoritiesCreateSingleRecordUniformTitleMenu.Text = "Uniform Title";
			this.AuthoritiesCreateSingleRecordUniformTitleMenu.Click += new System.EventHandler(this.AuthoritiesCreateSingleRecordUniformTitleMenu_Click);
			//
			// AuthoritiesCreateSingleRecordFamilyMenu
			//
			this.AuthoritiesCreateSingleRecordFamilyMenu.Name = "AuthoritiesCreateSingleRecordFamilyMenu";
			this.AuthoritiesCreateSingleRecordFamilyMenu.Text = "Family";
			this.AuthoritiesCreateSingleRecordFamilyMenu.Click += new System.EventHandler(this.AuthoritiesCreateSingleRecordFamilyMenu_Click);
			//
			// AuthoritiesCreateSingleRecordNameTitleMenu
			//
			this.AuthoritiesCreateSingleRecordNameTitleMenu.Name = "AuthoritiesCreateSingleRecordNameTitleMenu";
			this.AuthoritiesCreateSingleRecordNameTitleMenu.Text = "Name Title";
			this.AuthoritiesCreateSingleRecordNameTitleMenu.Click += new System.EventHandler(this.AuthoritiesCreateSingleRecordNameTitleMenu_Click);
			//
			// AuthoritiesCreateConstantDataMenu
			//
			this.AuthoritiesCreateConstantDataMenu.Name = "AuthoritiesCreateConstantDataMenu";
			this.AuthoritiesCreateConstantDataMenu.Text = "Constant Data";
			this.AuthoritiesCreateConstantDataMenu.Click += new System.EventHandler(this.AuthoritiesCreateConstantDataMenu_Click);
			//
			// AuthoritiesShowMenu
			//
			this.AuthoritiesShowMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.AuthoritiesShowByOnlineSaveFileStatusMenu,
				this.AuthoritiesShowDefaultOnlineConstantDataMenu,
				this.toolStripSeparator14,
				this.AuthoritiesShowByLocalSaveFileStatusMenu,
				this.AuthoritiesShowDefaultLocalConstantDataMenu,
				this.toolStripSeparator44,
				this.toolStripSeparator45,
				this.AuthoritiesShowLCDistributedVersionMenu,
				this.AuthoritiesShowLCSupersededVersionsMenu});
			this.AuthoritiesShowMenu.Name = "AuthoritiesShowMenu";
			this.AuthoritiesShowMenu.Text = "Show";
			//
			// AuthoritiesShowByOnlineSaveFileStatusMenu
			//
			this.AuthoritiesShowByOnlineSaveFileStatusMenu.Name = "AuthoritiesShowByOnlineSaveFileStatusMenu";
			this.AuthoritiesShowByOnlineSaveFileStatusMenu.Text = "By Online Save File Status";
			this.AuthoritiesShowByOnlineSaveFileStatusMenu.Click += new System.EventHandler(this.AuthoritiesShowByOnlineSaveFileStatusMenu_Click);
			//
			// AuthoritiesShowDefaultOnlineConstantDataMenu
			//
			this.AuthoritiesShowDefaultOnlineConstantDataMenu.Name = "AuthoritiesShowDefaultOnlineConstantDataMenu";
			this.AuthoritiesShowDefaultOnlineConstantDataMenu.Text = "Default Online Constant Data";
			this.AuthoritiesShowDefaultOnlineConstantDataMenu.Click += new System.EventHandler(this.AuthoritiesShowDefaultOnlineConstantDataMenu_Click);
			//
			// AuthoritiesShowByLocalSaveFileStatusMenu
			//
			this.AuthoritiesShowByLocalSaveFileStatusMenu.Name = "AuthoritiesShowByLocalSaveFileStatusMenu";
			this.AuthoritiesShowByLocalSaveFileStatusMenu.Text = "By Local Save File Status";
			this.AuthoritiesShowByLocalSaveFileStatusMenu.Click += new System.EventHandler(this.AuthoritiesShowByLocalSaveFileStatusMenu_Click);
			//
			// AuthoritiesShowDefaultLocalConstantDataMenu
			//
			this.AuthoritiesShowDefaultLocalConstantDataMenu.Name = "AuthoritiesShowDefaultLocalConstantDataMenu";
			this.AuthoritiesShowDefaultLocalConstantDataMenu.Text = "Default Local Constant Data";
			this.AuthoritiesShowDefaultLocalConstantDataMenu.Click += new System.EventHandler(this.AuthoritiesShowDefaultLocalConstantDataMenu_Click);
			//
			// AuthoritiesShowLCDistributedVersionMenu
			//
			this.AuthoritiesShowLCDistributedVersionMenu.Name = "AuthoritiesShowLCDistributedVersionMenu";
			this.AuthoritiesShowLCDistributedVersionMenu.Text = "LC Distributed Version";
			this.AuthoritiesShowLCDistributedVersionMenu.Click += new System.EventHandler(this.AuthoritiesShowLCDistributedVersionMenu_Click);
			//
			// AuthoritiesShowLCSupersededVersionsMenu
			//
			this.AuthoritiesShowLCSupersededVersionsMenu.Name = "AuthoritiesShowLCSupersededVersionsMenu";
			this.AuthoritiesShowLCSupersededVersionsMenu.Text = "LC Superseded Versions";
			this.AuthoritiesShowLCSupersededVersionsMenu.Click += new System.EventHandler(this.AuthoritiesShowLCSupersededVersionsMenu_Click);
			//
			// EditMenu
			//
			this.EditMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.EditValidateMenu,
				this.EditMARC8CharactersMenu,
				this.EditControlHeadingsMenu,
				this.EditLinkingFieldsMenu,
				this.toolStripSeparator3,
				this.EditInsertFromCitedRecordMenu,
				this.EditTransliterateMenu,
				this.toolStripSeparator4,
				this.toolStripSeparator16,
				this.EditFindReplaceMenu,
				this.EditDeriveMenu,
				this.EditConstantDataMenu,
				this.toolStripSeparator17,
				this.EditGuidedEntryMenu,
				this.EditEnterDiacriticsMenu,
				this.EditReformatMenu,
				this.EditPreviousRecordAreaMenu,
				this.EditNextRecordAreaMenu,
				this.EditCutCopyPasteMenu,
				this.toolStripSeparator48,
				this.EditClassifyMenu});
			this.EditMenu.Name = "EditMenu";
			this.EditMenu.Text = "Edit";
			this.EditMenu.DropDownOpening += new System.EventHandler(this.EditMenu_Popup);
			//
			// EditValidateMenu
			//
			this.EditValidateMenu.Name = "EditValidateMenu";
			this.EditValidateMenu.Image = ((System.Drawing.Image)(resources.GetObject("EditValidateMenu.Image")));
			this.EditValidateMenu.Text = "Validate";
			this.EditValidateMenu.Click += new System.EventHandler(this.EditValidateMenu_Click);
			//
			// EditMARC8CharactersMenu
			//
			this.EditMARC8CharactersMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.EditMARC8CharactersVerifyMenu,
				this.EditMARC8CharactersClearMenu,
				this.EditMARC8CharactersConvertToMARC8CJKMenu});
			this.EditMARC8CharactersMenu.Name = "EditMARC8CharactersMenu";
			this.EditMARC8CharactersMenu.Text = "MARC8 Characters";
			//
			// EditMARC8CharactersVerifyMenu
			//
			this.EditMARC8CharactersVerifyMenu.Name = "EditMARC8CharactersVerifyMenu";
			this.EditMARC8CharactersVerifyMenu.Text = "Verify";
			this.EditMARC8CharactersVerifyMenu.Click += new System.EventHandler(this.EditMARC8CharactersVerifyMenu_Click);
			//
			// EditMARC8CharactersClearMenu
			//
			this.EditMARC8CharactersClearMenu.Name = "EditMARC8CharactersClearMenu";
			this.EditMARC8CharactersClearMenu.Text = "Clear";
			this.EditMARC8CharactersClearMenu.Click += new System.EventHandler(this.EditMARC8CharactersClearMenu_Click);
			//
			// EditMARC8CharactersConvertToMARC8CJKMenu
			//
			this.EditMARC8CharactersConvertToMARC8CJKMenu.Name = "EditMARC8CharactersConvertToMARC8CJKMenu";
			this.EditMARC8CharactersConvertToMARC8CJKMenu.Text = "Convert To MARC8 CJK";
			this.EditMARC8CharactersConvertToMARC8CJKMenu.Click += new System.EventHandler(this.EditMARC8CharactersConvertToMARC8CJKMenu_Click);
			//
			// EditControlHeadingsMenu
			//
			this.EditControlHeadingsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.EditControlHeadingsAllMenu,
				this.EditControlHeadingsSingleMenu,
				this.EditControlHeadingsUncontrolSingleMenu,
				this.EditControlHeadingsUncontrolAllMenu});
			this.EditControlHeadingsMenu.Name = "EditControlHeadingsMenu";
			this.EditControlHeadingsMenu.Text = "Control Headings";
			//
			// EditControlHeadingsAllMenu
			//
			this.EditControlHeadingsAllMenu.Name = "EditControlHeadingsAllMenu";
			this.EditControlHeadingsAllMenu.Text = "All";
			this.EditControlHeadingsAllMenu.Click += new System.EventHandler(this.EditControlHeadingsAllMenu_Click);
			//
			// EditControlHeadingsSingleMenu
			//
			this.EditControlHeadingsSingleMenu.Name = "EditControlHeadingsSingleMenu";
			this.EditControlHeadingsSingleMenu.Image = ((System.Drawing.Image)(resources.GetObject("EditControlHeadingsSingleMenu.Image")));
			this.EditControlHeadingsSingleMenu.Text = "Single";
			this.EditControlHeadingsSingleMenu.Click += new System.EventHandler(this.EditControlHeadingsSingleMenu_Click);
			//
			// EditControlHeadingsUncontrolSingleMenu
			//
			this.EditControlHeadingsUncontrolSingleMenu.Name = "EditControlHeadingsUncontrolSingleMenu";
			this.EditControlHeadingsUncontrolSingleMenu.Text = "Uncontrol Single";
			this.EditControlHeadingsUncontrolSingleMenu.Click += new System.EventHandler(this.EditControlHeadingsUncontrolSingleMenu_Click);
			//
			// EditControlHeadingsUncontrolAllMenu
			//
			this.EditControlHeadingsUncontrolAllMenu.Name = "EditControlHeadingsUncontrolAllMenu";
			this.EditControlHeadingsUncontrolAllMenu.Text = "Uncontrol All";
			this.EditControlHeadingsUncontrolAllMenu.Click += new System.EventHandler(this.EditControlHeadingsUncontrolAllMenu_Click);
			//
			// EditLinkingFieldsMenu
			//
			this.EditLinkingFieldsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.EditLinkingFieldsLinkFieldsMenu,
				this.EditLinkingFieldsUnlinkFieldsMenu});
			this.EditLinkingFieldsMenu.Name = "EditLinkingFieldsMenu";
			this.EditLinkingFieldsMenu.Text = "Linking Fields";
			//
			// EditLinkingFieldsLinkFieldsMenu
			//
			this.EditLinkingFieldsLinkFieldsMenu.Name = "EditLinkingFieldsLinkFieldsMenu";
			this.EditLinkingFieldsLinkFieldsMenu.Text = "Link Fields";
			this.EditLinkingFieldsLinkFieldsMenu.Click += new System.EventHandler(this.EditLinkingFieldsLinkFieldsMenu_Click);
			//
			// EditLinkingFieldsUnlinkFieldsMenu
			//
			this.EditLinkingFieldsUnlinkFieldsMenu.Name = "EditLinkingFieldsUnlinkFieldsMenu";
			this.EditLinkingFieldsUnlinkFieldsMenu.Text = "Unlink Fields";
			this.EditLinkingFieldsUnlinkFieldsMenu.Click += new System.EventHandler(this.EditLinkingFieldsUnlinkFieldsMenu_Click);
			//
			// EditInsertFromCitedRecordMenu
			//
			this.EditInsertFromCitedRecordMenu.Name = "EditInsertFromCitedRecordMenu";
			this.EditInsertFromCitedRecordMenu.Text = "Insert From Cited Record";
			this.EditInsertFromCitedRecordMenu.Click += new System.EventHandler(this.EditInsertFromCitedRecordMenu_Click);
			//
			// EditTransliterateMenu
			//
			this.EditTransliterateMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.EditTransliterateArabicMenu,
				this.EditTransliteratePersianMenu});
			this.EditTransliterateMenu.Name = "EditTransliterateMenu";
			this.EditTransliterateMenu.Text = "Transliterate";
			//
			// EditTransliterateArabicMenu
			//
			this.EditTransliterateArabicMenu.Name = "EditTransliterateArabicMenu";
			this.EditTransliterateArabicMenu.Text = "Arabic";
			this.EditTransliterateArabicMenu.Click += new System.EventHandler(this.EditTransliterateArabicMenu_Click);
			//
			// EditTransliteratePersianMenu
			//
			this.EditTransliteratePersianMenu.Name = "EditTransliteratePersianMenu";
			this.EditTransliteratePersianMenu.Text = "Persian";
			this.EditTransliteratePersianMenu.Click += new System.EventHandler(this.EditTransliteratePersianMenu_Click);
			//
			// EditFindReplaceMenu
			//
			this.EditFindReplaceMenu.Name = "EditFindReplaceMenu";
			this.EditFindReplaceMenu.Image = ((System.Drawing.Image)(resources.GetObject("EditFindReplaceMenu.Image")));
			this.EditFindReplaceMenu.Text = "Find Replace";
			this.EditFindReplaceMenu.Click += new System.EventHandler(this.EditFindReplaceMenu_Click);
			//
			// EditDeriveMenu
			//
			this.EditDeriveMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.EditDeriveNewWorldCatRecordMenu,
				this.EditDeriveNewConstantDataMenu});
			this.EditDeriveMenu.Name = "EditDeriveMenu";
			this.EditDeriveMenu.Text = "Derive";
			//
			// EditDeriveNewWorldCatRecordMenu
			//
			this.EditDeriveNewWorldCatRecordMenu.Name = "EditDeriveNewWorldCatRecordMenu";
			this.EditDeriveNewWorldCatRecordMenu.Text = "New World Cat Record";
			this.EditDeriveNewWorldCatRecordMenu.Click += new System.EventHandler(this.EditDeriveNewWorldCatRecordMenu_Click);
			//
			// EditDeriveNewConstantDataMenu
			//
			this.EditDeriveNewConstantDataMenu.Name = "EditDeriveNewConstantDataMenu";
			this.EditDeriveNewConstantDataMenu.Text = "New Constant Data";
			this.EditDeriveNewConstantDataMenu.Click += new System.EventHandler(this.EditDeriveNewConstantDataMenu_Click);
			//
			// EditConstantDataMenu
			//
			this.EditConstantDataMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.EditConstantDataOnlineMenu,
				this.EditConstantDataLocalMenu});
			this.EditConstantDataMenu.Name = "EditConstantDataMenu";
			this.EditConstantDataMenu.Text = "Constant Data";
			//
			// EditConstantDataOnlineMenu
			//
			this.EditConstantDataOnlineMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.EditConstantDataOnlineApplyDefaultMenu,
				this.EditConstantDataOnlineApplyByNameMenu,
				this.EditConstantDataOnlineApplyFromListMenu,
				this.EditConstantDataOnlineSetAsDefaultMenu});
			this.EditConstantDataOnlineMenu.Name = "EditConstantDataOnlineMenu";
			this.EditConstantDataOnlineMenu.Text = "Online";
			//
			// EditConstantDataOnlineApplyDefaultMenu
			//
			this.EditConstantDataOnlineApplyDefaultMenu.Name = "EditConstantDataOnlineApplyDefaultMenu";
			this.EditConstantDataOnlineApplyDefaultMenu.Text = "Apply Default";
			this.EditConstantDataOnlineApplyDefaultMenu.Click += new System.EventHandler(this.EditConstantDataOnlineApplyDefaultMenu_Click);
			//
			// EditConstantDataOnlineApplyByNameMenu
			//
			this.EditConstantDataOnlineApplyByNameMenu.Name = "EditConstantDataOnlineApplyByNameMenu";
			this.EditConstantDataOnlineApplyByNameMenu.Text = "Apply By Name";
			this.EditConstantDataOnlineApplyByNameMenu.Click += new System.EventHandler(this.EditConstantDataOnlineApplyByNameMenu_Click);
			//
			// EditConstantDataOnlineApplyFromListMenu
			//
			this.EditConstantDataOnlineApplyFromListMenu.Name = "EditConstantDataOnlineApplyFromListMenu";
			this.EditConstantDataOnlineApplyFromListMenu.Text = "Apply From List";
			this.EditConstantDataOnlineApplyFromListMenu.Click += new System.EventHandler(this.EditConstantDataOnlineApplyFromListMenu_Click);
			//
			// EditConstantDataOnlineSetAsDefaultMenu
			//
			this.EditConstantDataOnlineSetAsDefaultMenu.Name = "EditConstantDataOnlineSetAsDefaultMenu";
			this.EditConstantDataOnlineSetAsDefaultMenu.Text = "Set As Default";
			this.EditConstantDataOnlineSetAsDefaultMenu.Click += new System.EventHandler(this.EditConstantDataOnlineSetAsDefaultMenu_Click);
			//
			// EditConstantDataLocalMenu
			//
			this.EditConstantDataLocalMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.EditConstantDataLocalApplyDefaultMenu,
				this.EditConstantDataLocalApplyByNameMenu,
				this.EditConstantDataLocalApplyFromListMenu,
				this.EditConstantDataLocalSetAsDefaultMenu});
			this.EditConstantDataLocalMenu.Name = "EditConstantDataLocalMenu";
			this.EditConstantDataLocalMenu.Text = "Local";
			//
			// EditConstantDataLocalApplyDefaultMenu
			//
			this.EditConstantDataLocalApplyDefaultMenu.Name = "EditConstantDataLocalApplyDefaultMenu";
			this.EditConstantDataLocalApplyDefaultMenu.Text = "Apply Default";
			this.EditConstantDataLocalApplyDefaultMenu.Click += new System.EventHandler(this.EditConstantDataLocalApplyDefaultMenu_Click);
			//
			// EditConstantDataLocalApplyByNameMenu
			//
			this.EditConstantDataLocalApplyByNameMenu.Name = "EditConstantDataLocalApplyByNameMenu";
			this.EditConstantDataLocalApplyByNameMenu.Text = "Apply By Name";
			this.EditConstantDataLocalApplyByNameMenu.Click += new System.EventHandler(this.EditConstantDataLocalApplyByNameMenu_Click);
			//
			// EditConstantDataLocalApplyFromListMenu
			//
			this.EditConstantDataLocalApplyFromListMenu.Name = "EditConstantDataLocalApplyFromListMenu";
			this.EditConstantDataLocalApplyFromListMenu.Text = "Apply From List";
			this.EditConstantDataLocalApplyFromListMenu.Click += new System.EventHandler(this.EditConstantDataLocalApplyFromListMenu_Click);
			//
			// EditConstantDataLocalSetAsDefaultMenu
			//
			this.EditConstantDataLocalSetAsDefaultMenu.Name = "EditConstantDataLocalSetAsDefaultMenu";
			this.EditConstantDataLocalSetAsDefaultMenu.Text = "Set As Default";
			this.EditConstantDataLocalSetAsDefaultMenu.Click += new System.EventHandler(this.EditConstantDataLocalSetAsDefaultMenu_Click);
			//
			// EditGuidedEntryMenu
			//
			this.EditGuidedEntryMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.EditGuidedEntryEditMenu,
				this.EditGuidedEntryInsert006Menu,
				this.EditGuidedEntryInsert541Menu,
				this.EditGuidedEntryInsert583Menu});
			this.EditGuidedEntryMenu.Name = "EditGuidedEntryMenu";
			this.EditGuidedEntryMenu.Text = "Guided Entry";
			//
			// EditGuidedEntryEditMenu
			//
			this.EditGuidedEntryEditMenu.Name = "EditGuidedEntryEditMenu";
			this.EditGuidedEntryEditMenu.Text = "Edit";
			this.EditGuidedEntryEditMenu.Click += new System.EventHandler(this.EditGuidedEntryEditMenu_Click);
			//
			// EditGuidedEntryInsert006Menu
			//
			this.EditGuidedEntryInsert006Menu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.EditGuidedEntryInsert006BooksMenu,
				this.EditGuidedEntryInsert006ComputerFilesMenu,
				this.EditGuidedEntryInsert006ContinuingResourcesMenu,
				this.EditGuidedEntryInsert006MapsMenu,
				this.EditGuidedEntryInsert006MixedMaterialsMenu,
				this.EditGuidedEntryInsert006ScoresMenu,
				this.EditGuidedEntryInsert006SoundRecordingsMenu,
				this.EditGuidedEntryInsert006VisualMaterialsMenu});
			this.EditGuidedEntryInsert006Menu.Name = "EditGuidedEntryInsert006Menu";
			this.EditGuidedEntryInsert006Menu.Text = "Insert006";
			//
			// EditGuidedEntryInsert006BooksMenu
			//
			this.EditGuidedEntryInsert006BooksMenu.Name = "EditGuidedEntryInsert006BooksMenu";
			this.EditGuidedEntryInsert006BooksMenu.Text = "Books";
			this.EditGuidedEntryInsert006BooksMenu.Click += new System.EventHandler(this.EditGuidedEntryInsert006BooksMenu_Click);
			//
			// EditGuidedEntryInsert006ComputerFilesMenu
			//
			this.EditGuidedEntryInsert006ComputerFilesMenu.Name = "EditGuidedEntryInsert006ComputerFilesMenu";
			this.EditGuidedEntryInsert006ComputerFilesMenu.Text = "Computer Files";
			this.EditGuidedEntryInsert006ComputerFilesMenu.Click += new System.EventHandler(this.EditGuidedEntryInsert006ComputerFilesMenu_Click);
			//
			// EditGuidedEntryInsert006ContinuingResourcesMenu
			//
			this.EditGuidedEntryInsert006ContinuingResourcesMenu.Name = "EditGuidedEntryInsert006ContinuingResourcesMenu";
			this.EditGuidedEntryInsert006ContinuingResourcesMenu.Text = "Continuing Resources";
			this.EditGuidedEntryInsert006ContinuingResourcesMenu.Click += new System.EventHandler(this.EditGuidedEntryInsert006ContinuingResourcesMenu_Click);
			//
			// EditGuidedEntryInsert006MapsMenu
			//
			this.EditGuidedEntryInsert006MapsMenu.Name = "EditGuidedEntryInsert006MapsMenu";
			this.EditGuidedEntryInsert006MapsMenu.Text = "Maps";
			this.EditGuidedEntryInsert006MapsMenu.Click += new System.EventHandler(this.EditGuidedEntryInsert006MapsMenu_Click);
			//
			// EditGuidedEntryInsert006MixedMaterialsMenu
			//
			this.EditGuidedEntryInsert006MixedMaterialsMenu.Name = "EditGuidedEntryInsert006MixedMaterialsMenu";
			this.EditGuidedEntryInsert006MixedMaterialsMenu.Text = "Mixed Materials";
			this.EditGuidedEntryInsert006MixedMaterialsMenu.Click += new System.EventHandler(this.EditGuidedEntryInsert006MixedMaterialsMenu_Click);
			//
			// EditGuidedEntryInsert006ScoresMenu
			//
			this.EditGuidedEntryInsert006ScoresMenu.Name = "EditGuidedEntryInsert006ScoresMenu";
			this.EditGuidedEntryInsert006ScoresMenu.Text = "Scores";
			this.EditGuidedEntryInsert006ScoresMenu.Click += new System.EventHandler(this.EditGuidedEntryInsert006ScoresMenu_Click);
			//
			// EditGuidedEntryInsert006SoundRecordingsMenu
			//
			this.EditGuidedEntryInsert006SoundRecordingsMenu.Name = "EditGuidedEntryInsert006SoundRecordingsMenu";
			this.EditGuidedEntryInsert006SoundRecordingsMenu.Text = "Sound Recordings";
			this.EditGuidedEntryInsert006SoundRecordingsMenu.Click += new System.EventHandler(this.EditGuidedEntryInsert006SoundRecordingsMenu_Click);
			//
			// EditGuidedEntryInsert006VisualMaterialsMenu
			//
			this.EditGuidedEntryInsert006VisualMaterialsMenu.Name = "EditGuidedEntryInsert006VisualMaterialsMenu";
			this.EditGuidedEntryInsert006VisualMaterialsMenu.Text = "Visual Materials";
			this.EditGuidedEntryInsert006VisualMaterialsMenu.Click += new System.EventHandler(this.EditGuidedEntryInsert006VisualMaterialsMenu_Click);
			//
			// EditGuidedEntryInsert541Menu
			//
			this.EditGuidedEntryInsert541Menu.Name = "EditGuidedEntryInsert541Menu";
			this.EditGuidedEntryInsert541Menu.Text = "Insert541";
			this.EditGuidedEntryInsert541Menu.Click += new System.EventHandler(this.EditGuidedEntryInsert541Menu_Click);
			//
			// EditGuidedEntryInsert583Menu
			//
			this.EditGuidedEntryInsert583Menu.Name = "EditGuidedEntryInsert583Menu";
			this.EditGuidedEntryInsert583Menu.Text = "Insert583";
			this.EditGuidedEntryInsert583Menu.Click += new System.EventHandler(this.EditGuidedEntryInsert583Menu_Click);
			//
			// EditEnterDiacriticsMenu
			//
			this.EditEnterDiacriticsMenu.Name = "EditEnterDiacriticsMenu";
			this.EditEnterDiacriticsMenu.Image = ((System.Drawing.Image)(resources.GetObject("EditEnterDiacriticsMenu.Image")));
			this.EditEnterDiacriticsMenu.Text = "Enter Diacritics";
			this.EditEnterDiacriticsMenu.Click += new System.EventHandler(this.EditEnterDiacriticsMenu_Click);
			//
			// EditReformatMenu
			//
			this.EditReformatMenu.Name = "EditReformatMenu";
			this.EditReformatMenu.Image = ((System.Drawing.Image)(resources.GetObject("EditReformatMenu.Image")));
			this.EditReformatMenu.Text = "Reformat";
			this.EditReformatMenu.Click += new System.EventHandler(this.EditReformatMenu_Click);
			//
			// EditPreviousRecordAreaMenu
			//
			this.EditPreviousRecordAreaMenu.Name = "EditPreviousRecordAreaMenu";
			this.EditPreviousRecordAreaMenu.Text = "Previous Record Area";
			this.EditPreviousRecordAreaMenu.Click += new System.EventHandler(this.EditPreviousRecordArea_Click);
			//
			// EditNextRecordAreaMenu
			//
			this.EditNextRecordAreaMenu.Name = "EditNextRecordAreaMenu";
			this.EditNextRecordAreaMenu.Text = "Next Record Area";
			this.EditNextRecordAreaMenu.Click += new System.EventHandler(this.EditNextRecordAreaMenu_Click);
			//
			// EditCutCopyPasteMenu
			//
			this.EditCutCopyPasteMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.EditCutCopyPasteUndoMenu,
				this.EditCutCopyPasteCutMenu,
				this.EditCutCopyPasteCopyMenu,
				this.EditCutCopyPasteCopyAsTextMenu,
				this.EditCutCopyPastePasteMenu,
				this.EditCutCopyPastePasteUnformattedMenu,
				this.toolStripSeparator56,
				this.EditCutCopyPasteDeleteFieldMenu,
				this.EditCutCopyPasteCopyFieldMenu,
				this.EditCutCopyPasteCopyControlNumberMenu,
				this.toolStripSeparator55,
				this.EditCutCopyPasteInsertBlankFieldMenu,
				this.EditCutCopyPasteMoveFieldMenu,
				this.toolStripSeparator59,
				this.EditCutCopyPasteCancelChangesMenu});
			this.EditCutCopyPasteMenu.Name = "EditCutCopyPasteMenu";
			this.EditCutCopyPasteMenu.Text = "Cut Copy Paste";
			this.EditCutCopyPasteMenu.DropDownOpening += new System.EventHandler(this.EditCutCopyPasteMenu_DropDownOpening);
			//
			// EditCutCopyPasteUndoMenu
			//
			this.EditCutCopyPasteUndoMenu.Name = "EditCutCopyPasteUndoMenu";
			this.EditCutCopyPasteUndoMenu.Text = "Undo";
			this.EditCutCopyPasteUndoMenu.Click += new System.EventHandler(this.EditCutCopyPasteUndoMenu_Click);
			//
			// EditCutCopyPasteCutMenu
			//
			this.EditCutCopyPasteCutMenu.Name = "EditCutCopyPasteCutMenu";
			this.EditCutCopyPasteCutMenu.Image = ((System.Drawing.Image)(resources.GetObject("EditCutCopyPasteCutMenu.Image")));
			this.EditCutCopyPasteCutMenu.Text = "Cut";
			this.EditCutCopyPasteCutMenu.Click += new System.EventHandler(this.EditCutCopyPasteCutMenu_Click);
			//
			// EditCutCopyPasteCopyMenu
			//
			this.EditCutCopyPasteCopyMenu.Name = "EditCutCopyPasteCopyMenu";
			this.EditCutCopyPasteCopyMenu.Image = ((System.Drawing.Image)(resources.GetObject("EditCutCopyPasteCopyMenu.Image")));
			this.EditCutCopyPasteCopyMenu.Text = "Copy";
			this.EditCutCopyPasteCopyMenu.Click += new System.EventHandler(this.EditCutCopyPasteCopyMenu_Click);
			//
			// EditCutCopyPasteCopyAsTextMenu
			//
			this.EditCutCopyPasteCopyAsTextMenu.Name = "EditCutCopyPasteCopyAsTextMenu";
			this.EditCutCopyPasteCopyAsTextMenu.Text = "Copy As Text";
			this.EditCutCopyPasteCopyAsTextMenu.Click += new System.EventHandler(this.EditCutCopyPasteCopyAsTextMenu_Click);
			//
			// EditCutCopyPastePasteMenu
			//
			this.EditCutCopyPastePasteMenu.Name = "EditCutCopyPastePasteMenu";
			this.EditCutCopyPastePasteMenu.Image = ((System.Drawing.Image)(resources.GetObject("EditCutCopyPastePasteMenu.Image")));
			this.EditCutCopyPastePasteMenu.Text = "Paste";
			this.EditCutCopyPastePasteMenu.Click += new System.EventHandler(this.EditCutCopyPastePasteMenu_Click);
			//
			// EditCutCopyPastePasteUnformattedMenu
			//
			this.EditCutCopyPastePasteUnformattedMenu.Name = "EditCutCopyPastePasteUnformattedMenu";
			this.EditCutCopyPastePasteUnformattedMenu.Text = "Paste Unformatted";
			this.EditCutCopyPastePasteUnformattedMenu.Click += new System.EventHandler(this.EditCutCopyPastePasteUnformattedMenu_Click);
			//
			// EditCutCopyPasteDeleteFieldMenu
			//
			this.EditCutCopyPasteDeleteFieldMenu.Name = "EditCutCopyPasteDeleteFieldMenu";
			this.EditCutCopyPasteDeleteFieldMenu.Text = "Delete Field";
			this.EditCutCopyPasteDeleteFieldMenu.Click += new System.EventHandler(this.EditCutCopyPasteDeleteFieldMenu_Click);
			//
			// EditCutCopyPasteCopyFieldMenu
			//
			this.EditCutCopyPasteCopyFieldMenu.Name = "EditCutCopyPasteCopyFieldMenu";
			this.EditCutCopyPasteCopyFieldMenu.Text = "Copy Field";
			this.EditCutCopyPasteCopyFieldMenu.Click += new System.EventHandler(this.EditCutCopyPasteCopyFieldMenu_Click);
			//
			// EditCutCopyPasteCopyControlNumberMenu
			//
			this.EditCutCopyPasteCopyControlNumberMenu.Name = "EditCutCopyPasteCopyControlNumberMenu";
			this.EditCutCopyPasteCopyControlNumberMenu.Text = "Copy Control Number";
			this.EditCutCopyPasteCopyControlNumberMenu.Click += new System.EventHandler(this.EditCutCopyPasteCopyControlNumberMenu_Click);
			//
			// EditCutCopyPasteInsertBlankFieldMenu
			//
			this.EditCutCopyPasteInsertBlankFieldMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.EditCutCopyPasteInsertBlankFieldAboveCurrentFieldMenu,
				this.EditCutCopyPasteInsertBlankFieldBelowCurrentFieldMenu});
			this.EditCutCopyPasteInsertBlankFieldMenu.Name = "EditCutCopyPasteInsertBlankFieldMenu";
			this.EditCutCopyPasteInsertBlankFieldMenu.Text = "Insert Blank Field";
			this.EditCutCopyPasteInsertBlankFieldMenu.DropDownOpening += new System.EventHandler(this.EditCutCopyPasteInsertBlankFieldMenu_Popup);
			//
			// EditCutCopyPasteInsertBlankFieldAboveCurrentFieldMenu
			//
			this.EditCutCopyPasteInsertBlankFieldAboveCurrentFieldMenu.Name = "EditCutCopyPasteInsertBlankFieldAboveCurrentFieldMenu";
			this.EditCutCopyPasteInsertBlankFieldAboveCurrentFieldMenu.Text = "Above Current Field";
			this.EditCutCopyPasteInsertBlankFieldAboveCurrentFieldMenu.Click += new System.EventHandler(this.EditCutCopyPasteInsertBlankFieldAboveCurrentFieldMenu_Click);
			//
			// EditCutCopyPasteInsertBlankFieldBelowCurrentFieldMenu
			//
			this.EditCutCopyPasteInsertBlankFieldBelowCurrentFieldMenu.Name = "EditCutCopyPasteInsertBlankFieldBelowCurrentFieldMenu";
			this.EditCutCopyPasteInsertBlankFieldBelowCurrentFieldMenu.Text = "Below Current Field";
			this.EditCutCopyPasteInsertBlankFieldBelowCurrentFieldMenu.Click += new System.EventHandler(this.EditCutCopyPasteInsertBlankFieldBelowCurrentFieldMenu_Click);
			//
			// EditCutCopyPasteMoveFieldMenu
			//
			this.EditCutCopyPasteMoveFieldMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.EditCutCopyPasteMoveFieldUpMenu,
				this.EditCutCopyPasteMoveFieldDownMenu});
			this.EditCutCopyPasteMoveFieldMenu.Name = "EditCutCopyPasteMoveFieldMenu";
			this.EditCutCopyPasteMoveFieldMenu.Text = "Move Field";
			this.EditCutCopyPasteMoveFieldMenu.DropDownOpening += new System.EventHandler(this.EditCutCopyPasteMoveFieldMenu_DropDownOpening);
			//
			// EditCutCopyPasteMoveFieldUpMenu
			//
			this.EditCutCopyPasteMoveFieldUpMenu.Name = "EditCutCopyPasteMoveFieldUpMenu";
			this.EditCutCopyPasteMoveFieldUpMenu.Text = "Up";
			this.EditCutCopyPasteMoveFieldUpMenu.Click += new System.EventHandler(this.EditCutCopyPasteMoveFieldUpMenu_Click);
			//
			// EditCutCopyPasteMoveFieldDownMenu
			//
			this.EditCutCopyPasteMoveFieldDownMenu.Name = "EditCutCopyPasteMoveFieldDownMenu";
			this.EditCutCopyPasteMoveFieldDownMenu.Text = "Down";
			this.EditCutCopyPasteMoveFieldDownMenu.Click += new System.EventHandler(this.EditCutCopyPasteMoveFieldDownMenu_Click);
			//
			// EditCutCopyPasteCancelChangesMenu
			//
			this.EditCutCopyPasteCancelChangesMenu.Name = "EditCutCopyPasteCancelChangesMenu";
			this.EditCutCopyPasteCancelChangesMenu.Text = "Cancel Changes";
			this.EditCutCopyPasteCancelChangesMenu.Click += new System.EventHandler(this.EditCutCopyPasteCancelChangesMenu_Click);
			//
			// EditClassifyMenu
			//
			this.EditClassifyMenu.Name = "EditClassifyMenu";
			this.EditClassifyMenu.Text = "Classify";
			this.EditClassifyMenu.Click += new System.EventHandler(this.EditClassifyMenu_Click);
			//
			// ActionMenu
			//
			this.ActionMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ActionAddToAuthorityFileMenu,
				this.ActionReportErrorMenu,
				this.toolStripSeparator39,
				this.ActionSubmitForReviewMenu,
				this.ActionRecallSubmittedRecordMenu,
				this.toolStripSeparator38,
				this.ActionLockWorldCatRecordMenu,
				this.ActionReleaseRecordLockMenu,
				this.ActionAttachDigitalContentMenu,
				this.ActionReplaceRecordMenu,
				this.ActionReplaceAndUpdateHoldingsMenu,
				this.ActionLockLinkedAuthorityRecordMenu,
				this.toolStripSeparator37,
				this.ActionSaveRecordToOnlineFileMenu,
				this.ActionSaveRecordToLocalFileMenu,
				this.ActionDeleteRecordMenu,
				this.ActionCopyRecordMenu,
				this.ActionMoveRecordMenu,
				this.toolStripSeparator36,
				this.ActionExportMenu,
				this.ActionSetStatusMenu,
				this.toolStripSeparator58,
				this.ActionHoldingsMenu});
			this.ActionMenu.Name = "ActionMenu";
			this.ActionMenu.Text = "Action";
			this.ActionMenu.DropDownOpening += new System.EventHandler(this.ActionMenu_Popup);
			//
			// ActionAddToAuthorityFileMenu
			//
			this.ActionAddToAuthorityFileMenu.Name = "ActionAddToAuthorityFileMenu";
			this.ActionAddToAuthorityFileMenu.Text = "Add To Authority File";
			this.ActionAddToAuthorityFileMenu.Click += new System.EventHandler(this.ActionAddToAuthorityFileMenu_Click);
			//
			// ActionReportErrorMenu
			//
			this.ActionReportErrorMenu.Name = "ActionReportErrorMenu";
			this.ActionReportErrorMenu.Text = "Report Error";
			this.ActionReportErrorMenu.Click += new System.EventHandler(this.ActionReportErrorMenu_Click);
			//
			// ActionSubmitForReviewMenu
			//
			this.ActionSubmitForReviewMenu.Name = "ActionSubmitForReviewMenu";
			this.ActionSubmitForReviewMenu.Text = "Submit For Review";
			this.ActionSubmitForReviewMenu.Click += new System.EventHandler(this.ActionSubmitForReviewMenu_Click);
			//
			// ActionRecallSubmittedRecordMenu
			//
			this.ActionRecallSubmittedRecordMenu.Name = "ActionRecallSubmittedRecordMenu";
			this.ActionRecallSubmittedRecordMenu.Text = "Recall Submitted Record";
			this.ActionRecallSubmittedRecordMenu.Click += new System.EventHandler(this.ActionRecallSubmittedRecordMenu_Click);
			//
			// ActionLockWorldCatRecordMenu
			//
			this.ActionLockWorldCatRecordMenu.Name = "ActionLockWorldCatRecordMenu";
			this.ActionLockWorldCatRecordMenu.Text = "Lock World Cat Record";
			this.ActionLockWorldCatRecordMenu.Click += new System.EventHandler(this.ActionLockWorldCatRecordMenu_Click);
			//
			// ActionReleaseRecordLockMenu
			//
			this.ActionReleaseRecordLockMenu.Name = "ActionReleaseRecordLockMenu";
			this.ActionReleaseRecordLockMenu.Text = "Release Record Lock";
			this.ActionReleaseRecordLockMenu.Click += new System.EventHandler(this.ActionReleaseRecordLockMenu_Click);
			//
			// ActionReplaceRecordMenu
			//
			this.ActionReplaceRecordMenu.Name = "ActionReplaceRecordMenu";
			this.ActionReplaceRecordMenu.Text = "Replace Record";
			this.ActionReplaceRecordMenu.Click += new System.EventHandler(this.ActionReplaceRecordMenu_Click);
			//
			// ActionReplaceAndUpdateHoldingsMenu
			//
			this.ActionReplaceAndUpdateHoldingsMenu.Name = "ActionReplaceAndUpdateHoldingsMenu";
			this.ActionReplaceAndUpdateHoldingsMenu.Text = "Replace And Update Holdings";
			this.ActionReplaceAndUpdateHoldingsMenu.Click += new System.EventHandler(this.ActionReplaceAndUpdateHoldingsMenu_Click);
			//
			// ActionAttachDigitalContentMenu (a record's first attachment; the editor's symbol shows only once it has one)
			//
			this.ActionAttachDigitalContentMenu.Name = "ActionAttachDigitalContentMenu";
			this.ActionAttachDigitalContentMenu.Text = "Attach Digital Content...";
			this.ActionAttachDigitalContentMenu.Click += new System.EventHandler(this.ActionAttachDigitalContentMenu_Click);
			//
			// ActionLockLinkedAuthorityRecordMenu
			//
			this.ActionLockLinkedAuthorityRecordMenu.Name = "ActionLockLinkedAuthorityRecordMenu";
			this.ActionLockLinkedAuthorityRecordMenu.Text = "Lock Linked Authority Record";
			this.ActionLockLinkedAuthorityRecordMenu.Click += new System.EventHandler(this.ActionLockLinkedAuthorityRecordMenu_Click);
			//
			// ActionSaveRecordToOnlineFileMenu
			//
			this.ActionSaveRecordToOnlineFileMenu.Name = "ActionSaveRecordToOnlineFileMenu";
			this.ActionSaveRecordToOnlineFileMenu.Text = "Save Record To Online File";
			this.ActionSaveRecordToOnlineFileMenu.Click += new System.EventHandler(this.ActionSaveRecordToOnlineFileMenu_Click);
			//
			// ActionSaveRecordToLocalFileMenu
			//
			this.ActionSaveRecordToLocalFileMenu.Name = "ActionSaveRecordToLocalFileMenu";
			this.ActionSaveRecordToLocalFileMenu.Text = "Save Record To Local File";
			this.ActionSaveRecordToLocalFileMenu.Click += new System.EventHandler(this.ActionSaveRecordToLocalFileMenu_Click);
			//
			// ActionDeleteRecordMenu
			//
			this.ActionDeleteRecordMenu.Name = "ActionDeleteRecordMenu";
			this.ActionDeleteRecordMenu.Image = ((System.Drawing.Image)(resources.GetObject("ActionDeleteRecordMenu.Image")));
			this.ActionDeleteRecordMenu.Text = "Delete Record";
			this.ActionDeleteRecordMenu.Click += new System.EventHandler(this.ActionDeleteRecordMenu_Click);
			//
			// ActionCopyRecordMenu
			//
			this.ActionCopyRecordMenu.Name = "ActionCopyRecordMenu";
			this.ActionCopyRecordMenu.Text = "Copy Record";
			this.ActionCopyRecordMenu.Click += new System.EventHandler(this.ActionCopyRecordMenu_Click);
			//
			// ActionMoveRecordMenu
			//
			this.ActionMoveRecordMenu.Name = "ActionMoveRecordMenu";
			this.ActionMoveRecordMenu.Text = "Move Record";
			this.ActionMoveRecordMenu.Click += new System.EventHandler(this.ActionMoveRecordMenu_Click);
			//
			// ActionExportMenu
			//
			this.ActionExportMenu.Name = "ActionExportMenu";
			this.ActionExportMenu.Image = ((System.Drawing.Image)(resources.GetObject("ActionExportMenu.Image")));
			this.ActionExportMenu.Text = "Export";
			this.ActionExportMenu.Click += new System.EventHandler(this.ActionExportMenu_Click);
			//
			// ActionSetStatusMenu
			//
			this.ActionSetStatusMenu.Name = "ActionSetStatusMenu";
			this.ActionSetStatusMenu.Text = "Set Status";
			this.ActionSetStatusMenu.Click += new System.EventHandler(this.ActionSetStatusMenu_Click);
			//
			// ActionHoldingsMenu
			//
			this.ActionHoldingsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ActionHoldingsUpdateHoldingsMenu,
				this.ActionHoldingsProduceAndUpdateHoldingsMenu,
				this.ActionHoldingsAlternateProduceAndUpdateMenu,
				this.ActionHoldingsDeleteHoldingsMenu});
			this.ActionHoldingsMenu.Name = "ActionHoldingsMenu";
			this.ActionHoldingsMenu.Text = "Holdings";
			//
			// ActionHoldingsUpdateHoldingsMenu
			//
			this.ActionHoldingsUpdateHoldingsMenu.Name = "ActionHoldingsUpdateHoldingsMenu";
			this.ActionHoldingsUpdateHoldingsMenu.Image = ((System.Drawing.Image)(resources.GetObject("ActionHoldingsUpdateHoldingsMenu.Image")));
			this.ActionHoldingsUpdateHoldingsMenu.Text = "Update Holdings";
			this.ActionHoldingsUpdateHoldingsMenu.Click += new System.EventHandler(this.ActionHoldingsUpdateHoldingsMenu_Click);
			//
			// ActionHoldingsProduceAndUpdateHoldingsMenu
			//
			this.ActionHoldingsProduceAndUpdateHoldingsMenu.Name = "ActionHoldingsProduceAndUpdateHoldingsMenu";
			this.ActionHoldingsProduceAndUpdateHoldingsMenu.Image = ((System.Drawing.Image)(resources.GetObject("ActionHoldingsProduceAndUpdateHoldingsMenu.Image")));
			this.ActionHoldingsProduceAndUpdateHoldingsMenu.Text = "Produce And Update Holdings";
			this.ActionHoldingsProduceAndUpdateHoldingsMenu.Click += new System.EventHandler(this.ActionHoldingsProduceAndUpdateHoldingsMenu_Click);
			//
			// ActionHoldingsAlternateProduceAndUpdateMenu
			//
			this.ActionHoldingsAlternateProduceAndUpdateMenu.Name = "ActionHoldingsAlternateProduceAndUpdateMenu";
			this.ActionHoldingsAlternateProduceAndUpdateMenu.Text = "Alternate Produce And Update";
			this.ActionHoldingsAlternateProduceAndUpdateMenu.Click += new System.EventHandler(this.ActionHoldingsAlternateProduceAndUpdateMenu_Click);
			//
			// ActionHoldingsDeleteHoldingsMenu
			//
			this.ActionHoldingsDeleteHoldingsMenu.Name = "ActionHoldingsDeleteHoldingsMenu";
			this.ActionHoldingsDeleteHoldingsMenu.Image = ((System.Drawing.Image)(resources.GetObject("ActionHoldingsDeleteHoldingsMenu.Image")));
			this.ActionHoldingsDeleteHoldingsMenu.Text = "Delete Holdings";
			this.ActionHoldingsDeleteHoldingsMenu.Click += new System.EventHandler(this.ActionHoldingsDeleteHoldingsMenu_Click);
			//
			// BatchMenu
			//
			this.BatchMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.BatchEnterBibliographicSearchKeysMenu,
				this.BatchEnterAuthoritySearchKeysMenu,
				this.toolStripSeparator43,
				this.BatchHoldingsByVELTARIXNumberMenu,
				this.BatchProcessBatchMenu,
				this.toolStripSeparator42,
				this.BatchViewReportsMenu});
			this.BatchMenu.Name = "BatchMenu";
			this.BatchMenu.Text = "Batch";
			this.BatchMenu.DropDownOpening += new System.EventHandler(this.BatchMenu_Popup);
			//
			// BatchEnterBibliographicSearchKeysMenu
			//
			this.BatchEnterBibliographicSearchKeysMenu.Name = "BatchEnterBibliographicSearchKeysMenu";
			this.BatchEnterBibliographicSearchKeysMenu.Text = "Enter Bibliographic Search Keys";
			this.BatchEnterBibliographicSearchKeysMenu.Click += new System.EventHandler(this.BatchEnterBibliographicSearchKeysMenu_Click);
			//
			// BatchEnterAuthoritySearchKeysMenu
			//
			this.BatchEnterAuthoritySearchKeysMenu.Name = "BatchEnterAuthoritySearchKeysMenu";
			this.BatchEnterAuthoritySearchKeysMenu.Text = "Enter Authority Search Keys";
			this.BatchEnterAuthoritySearchKeysMenu.Click += new System.EventHandler(this.BatchEnterAuthoritySearchKeysMenu_Click);
			//
			// BatchHoldingsByVELTARIXNumberMenu
			//
			this.BatchHoldingsByVELTARIXNumberMenu.Name = "BatchHoldingsByVELTARIXNumberMenu";
			this.BatchHoldingsByVELTARIXNumberMenu.Text = "Holdings By VELTARIX Number";
			this.BatchHoldingsByVELTARIXNumberMenu.Click += new System.EventHandler(this.BatchHoldingsByVELTARIXNumberMenu_Click);
			//
			// BatchProcessBatchMenu
			//
			this.BatchProcessBatchMenu.Name = "BatchProcessBatchMenu";
			this.BatchProcessBatchMenu.Text = "Process Batch";
			this.BatchProcessBatchMenu.Click += new System.EventHandler(this.BatchProcessBatchMenu_Click);
			//
			// BatchViewReportsMenu
			//
			this.BatchViewReportsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.BatchViewReportsBibliographicSearchReportMenu,
				this.BatchViewReportsBibliographicRecordActionReportMenu,
				this.BatchViewReportsBibliographicExportReportMenu,
				this.toolStripSeparator40,
				this.BatchViewReportsLabelPrintReportMenu,
				this.toolStripSeparator41,
				this.BatchViewReportsAuthoritySearchReportMenu,
				this.BatchViewReportsAuthorityRecordActionReportMenu,
				this.BatchViewReportsAuthorityExportReportMenu,
				this.toolStripSeparator46,
				this.BatchViewReportsHoldingsByVELTARIXNumberReportMenu});
			this.BatchViewReportsMenu.Name = "BatchViewReportsMenu";
			this.BatchViewReportsMenu.Text = "View Reports";
			//
			// BatchViewReportsBibliographicSearchReportMenu
			//
			this.BatchViewReportsBibliographicSearchReportMenu.Name = "BatchViewReportsBibliographicSearchReportMenu";
			this.BatchViewReportsBibliographicSearchReportMenu.Text = "Bibliographic Search Report";
			this.BatchViewReportsBibliographicSearchReportMenu.Click += new System.EventHandler(this.BatchViewReportsBibliographicSearchReportMenu_Click);
			//
			// BatchViewReportsBibliographicRecordActionReportMenu
			//
			this.BatchViewReportsBibliographicRecordActionReportMenu.Name = "BatchViewReportsBibliographicRecordActionReportMenu";
			this.BatchViewReportsBibliographicRecordActionReportMenu.Text = "Bibliographic Record Action Report";
			this.BatchViewReportsBibliographicRecordActionReportMenu.Click += new System.EventHandler(this.BatchViewReportsBibliographicRecordActionReportMenu_Click);
			//
			// BatchViewReportsBibliographicExportReportMenu
			//
			this.BatchViewReportsBibliographicExportReportMenu.Name = "BatchViewReportsBibliographicExportReportMenu";
			this.BatchViewReportsBibliographicExportReportMenu.Text = "Bibliographic Export Report";
			this.BatchViewReportsBibliographicExportReportMenu.Click += new System.EventHandler(this.BatchViewReportsBibliographicExportReportMenu_Click);
			//
			// BatchViewReportsLabelPrintReportMenu
			//
			this.BatchViewReportsLabelPrintReportMenu.Name = "BatchViewReportsLabelPrintReportMenu";
			this.BatchViewReportsLabelPrintReportMenu.Text = "Label Print Report";
			this.BatchViewReportsLabelPrintReportMenu.Click += new System.EventHandler(this.BatchViewReportsLabelPrintReportMenu_Click);
			//
			// BatchViewReportsAuthoritySearchReportMenu
			//
			this.BatchViewReportsAuthoritySearchReportMenu.Name = "BatchViewReportsAuthoritySearchReportMenu";
			this.BatchViewReportsAuthoritySearchReportMenu.Text = "Authority Search Report";
			this.BatchViewReportsAuthoritySearchReportMenu.Click += new System.EventHandler(this.BatchViewReportsAuthoritySearchReportMenu_Click);
			//
			// BatchViewReportsAuthorityRecordActionReportMenu
			//
			this.BatchViewReportsAuthorityRecordActionReportMenu.Name = "BatchViewReportsAuthorityRecordActionReportMenu";
			this.BatchViewReportsAuthorityRecordActionReportMenu.Text = "Authority Record Action Report";
			this.BatchViewReportsAuthorityRecordActionReportMenu.Click += new System.EventHandler(this.BatchViewReportsAuthorityRecordActionReportMenu_Click);
			//
			// BatchViewReportsAuthorityExportReportMenu
			//
			this.BatchViewReportsAuthorityExportReportMenu.Name = "BatchViewReportsAuthorityExportReportMenu";
			this.BatchViewReportsAuthorityExportReportMenu.Text = "Authority Export Report";
			this.BatchViewReportsAuthorityExportReportMenu.Click += new System.EventHandler(this.BatchViewReportsAuthorityExportReportMenu_Click);
			//
			// BatchViewReportsHoldingsByVELTARIXNumberReportMenu
			//
			this.BatchViewReportsHoldingsByVELTARIXNumberReportMenu.Name = "BatchViewReportsHoldingsByVELTARIXNumberReportMenu";
			this.BatchViewReportsHoldingsByVELTARIXNumberReportMenu.Text = "Holdings By VELTARIX Number Report";
			this.BatchViewReportsHoldingsByVELTARIXNumberReportMenu.Click += new System.EventHandler(this.BatchViewReportsHoldingsByVELTARIXNumberReportMenu_Click);
			//
			// ViewMenu
			//
			this.ViewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ViewToolbarsMenu,
				this.ViewLabelMenu,
				this.toolStripSeparator18,
				this.ViewHoldingsMenu,
				this.ViewUserInformationMenu,
				this.ViewWelcomeMessageMenu,
				this.toolStripSeparator19,
				this.ViewAssignedKeysMenu,
				this.toolStripSeparator20,
				this.ViewVELTARIXFixedFieldMenu,
				this.ViewLinkedFieldsMenu,
				this.ViewStatusBarMenu,
				this.toolStripSeparator21,
				this.ViewPinnedMenu,
				this.ViewAlignRightMenu,
				this.toolStripSeparator22,
				this.ViewListTypeMenu,
				this.ViewSortByMenu,
				this.ViewVELTARIXUsageStatisticsMenu,
				this.ViewNavigateRecordsAndListsMenu});
			this.ViewMenu.Name = "ViewMenu";
			this.ViewMenu.Text = "View";
			this.ViewMenu.DropDownOpening += new System.EventHandler(this.ViewMenu_Popup);
			//
			// ViewToolbarsMenu
			//
			this.ViewToolbarsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ViewToolbarsClientMenu,
				this.ViewToolbarsWorldCatQuickSearchMenu,
				this.ViewToolbarsQuickToolsMenu,
				this.ViewToolbarsCJKEntryMenu});
			this.ViewToolbarsMenu.Name = "ViewToolbarsMenu";
			this.ViewToolbarsMenu.Text = "Toolbars";
			//
			// ViewToolbarsClientMenu
			//
			this.ViewToolbarsClientMenu.Name = "ViewToolbarsClientMenu";
			this.ViewToolbarsClientMenu.Text = "Client";
			this.ViewToolbarsClientMenu.Click += new System.EventHandler(this.ViewToolbarsClientMenu_Click);
			//
			// ViewToolbarsWorldCatQuickSearchMenu
			//
			this.ViewToolbarsWorldCatQuickSearchMenu.Name = "ViewToolbarsWorldCatQuickSearchMenu";
			this.ViewToolbarsWorldCatQuickSearchMenu.Text = "World Cat Quick Search";
			this.ViewToolbarsWorldCatQuickSearchMenu.Click += new System.EventHandler(this.ViewToolbarsWorldCatQuickSearchMenu_Click);
			//
			// ViewToolbarsQuickToolsMenu
			//
			this.ViewToolbarsQuickToolsMenu.Name = "ViewToolbarsQuickToolsMenu";
			this.ViewToolbarsQuickToolsMenu.Text = "Quick Tools";
			this.ViewToolbarsQuickToolsMenu.Click += new System.EventHandler(this.ViewToolbarsQuickToolsMenu_Click);
			//
			// ViewToolbarsCJKEntryMenu
			//
			this.ViewToolbarsCJKEntryMenu.Name = "ViewToolbarsCJKEntryMenu";
			this.ViewToolbarsCJKEntryMenu.Text = "CJK Entry";
			this.ViewToolbarsCJKEntryMenu.Click += new System.EventHandler(this.ViewToolbarsCJKEntryMenu_Click);
			//
			// ViewLabelMenu
			//
			this.ViewLabelMenu.Name = "ViewLabelMenu";
			this.ViewLabelMenu.Image = ((System.Drawing.Image)(resources.GetObject("ViewLabelMenu.Image")));
			this.ViewLabelMenu.Text = "Label";
			this.ViewLabelMenu.Click += new System.EventHandler(this.ViewLabelMenu_Click);
			//
			// ViewHoldingsMenu
			//
			this.ViewHoldingsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ViewHoldingsDefaultMenu,
				this.ViewHoldingsAllMenu,
				this.ViewHoldingsStateMenu,
				this.ViewHoldingsRegionalMenu});
			this.ViewHoldingsMenu.Name = "ViewHoldingsMenu";
			this.ViewHoldingsMenu.Text = "Holdings";
			//
			// ViewHoldingsDefaultMenu
			//
			this.ViewHoldingsDefaultMenu.Name = "ViewHoldingsDefaultMenu";
			this.ViewHoldingsDefaultMenu.Text = "Default";
			this.ViewHoldingsDefaultMenu.Click += new System.EventHandler(this.ViewHoldingsDefaultMenu_Click);
			//
			// ViewHoldingsAllMenu
			//
			this.ViewHoldingsAllMenu.Name = "ViewHoldingsAllMenu";
			this.ViewHoldingsAllMenu.Text = "All";
			this.ViewHoldingsAllMenu.Click += new System.EventHandler(this.ViewHoldingsAllMenu_Click);
			//
			// ViewHoldingsStateMenu
			//
			this.ViewHoldingsStateMenu.Name = "ViewHoldingsStateMenu";
			this.ViewHoldingsStateMenu.Text = "State";
			this.ViewHoldingsStateMenu.Click += new System.EventHandler(this.ViewHoldingsStateMenu_Click);
			//
			// ViewHoldingsRegionalMenu
			//
			this.ViewHoldingsRegionalMenu.Name = "ViewHoldingsRegionalMenu";
			this.ViewHoldingsRegionalMenu.Text = "Regional";
			this.ViewHoldingsRegionalMenu.Click += new System.EventHandler(this.ViewHoldingsRegionalMenu_Click);
			//
			// ViewUserInformationMenu
			//
			this.ViewUserInformationMenu.Name = "ViewUserInformationMenu";
			this.ViewUserInformationMenu.Text = "User Information";
			this.ViewUserInformationMenu.Click += new System.EventHandler(this.ViewUserInformationMenu_Click);
			//
			// ViewWelcomeMessageMenu
			//
			this.ViewWelcomeMessageMenu.Name = "ViewWelcomeMessageMenu";
			this.ViewWelcomeMessageMenu.Text = "Welcome Message";
			this.ViewWelcomeMessageMenu.Click += new System.EventHandler(this.ViewWelcomeMessageMenu_Click);
			//
			// ViewAssignedKeysMenu
			//
			this.ViewAssignedKeysMenu.Name = "ViewAssignedKeysMenu";
			this.ViewAssignedKeysMenu.Text = "Assigned Keys";
			this.ViewAssignedKeysMenu.Click += new System.EventHandler(this.ViewAssignedKeysMenu_Click);
			//
			// ViewVELTARIXFixedFieldMenu
			//
			this.ViewVELTARIXFixedFieldMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ViewVELTARIXFixedFieldTopMenu,
				this.ViewVELTARIXFixedFieldBottomMenu,
				this.ViewVELTARIXFixedFieldDisplayAsVariableFieldMenu});
			this.ViewVELTARIXFixedFieldMenu.Name = "ViewVELTARIXFixedFieldMenu";
			this.ViewVELTARIXFixedFieldMenu.Text = "VELTARIX Fixed Field";
			this.ViewVELTARIXFixedFieldMenu.DropDownOpening += new System.EventHandler(this.ViewVELTARIXFixedFieldMenu_Select);
			//
			// ViewVELTARIXFixedFieldTopMenu
			//
			this.ViewVELTARIXFixedFieldTopMenu.Name = "ViewVELTARIXFixedFieldTopMenu";
			this.ViewVELTARIXFixedFieldTopMenu.Text = "Top";
			this.ViewVELTARIXFixedFieldTopMenu.Click += new System.EventHandler(this.ViewVELTARIXFixedFieldTopMenu_Click);
			//
			// ViewVELTARIXFixedFieldBottomMenu
			//
			this.ViewVELTARIXFixedFieldBottomMenu.Name = "ViewVELTARIXFixedFieldBottomMenu";
			this.ViewVELTARIXFixedFieldBottomMenu.Text = "Bottom";
			this.ViewVELTARIXFixedFieldBottomMenu.Click += new System.EventHandler(this.ViewVELTARIXFixedFieldBottomMenu_Click);
			//
			// ViewVELTARIXFixedFieldDisplayAsVariableFieldMenu
			//
			this.ViewVELTARIXFixedFieldDisplayAsVariableFieldMenu.Name = "ViewVELTARIXFixedFieldDisplayAsVariableFieldMenu";
			this.ViewVELTARIXFixedFieldDisplayAsVariableFieldMenu.Text = "Display As Variable Field";
			this.ViewVELTARIXFixedFieldDisplayAsVariableFieldMenu.Click += new System.EventHandler(this.ViewVELTARIXFixedFieldDisplayAsVariableFieldMenu_Click);
			//
			// ViewStatusBarMenu
			//
			this.ViewStatusBarMenu.Name = "ViewStatusBarMenu";
			this.ViewStatusBarMenu.Text = "Status Bar";
			this.ViewStatusBarMenu.Click += new System.EventHandler(this.ViewStatusBarMenu_Click);
			//
			// ViewPinnedMenu
			//
			this.ViewPinnedMenu.Name = "ViewPinnedMenu";
			this.ViewPinnedMenu.Text = "Pinned";
			this.ViewPinnedMenu.Click += new System.EventHandler(this.ViewPinnedMenu_Click);
			//
			// ViewAlignRightMenu
			//
			this.ViewAlignRightMenu.Name = "ViewAlignRightMenu";
			this.ViewAlignRightMenu.Text = "Align Right";
			this.ViewAlignRightMenu.Click += new System.EventHandler(this.ViewAlignRightMenu_Click);
			//
			// ViewListTypeMenu
			//
			this.ViewListTypeMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ViewListTypeBriefMenu,
				this.ViewListTypeTruncatedMenu});
			this.ViewListTypeMenu.Name = "ViewListTypeMenu";
			this.ViewListTypeMenu.Text = "List Type";
			//
			// ViewListTypeBriefMenu
			//
			this.ViewListTypeBriefMenu.Name = "ViewListTypeBriefMenu";
			this.ViewListTypeBriefMenu.Text = "Brief";
			this.ViewListTypeBriefMenu.Click += new System.EventHandler(this.ViewListTypeBriefMenu_Click);
			//
			// ViewListTypeTruncatedMenu
			//
			this.ViewListTypeTruncatedMenu.Name = "ViewListTypeTruncatedMenu";
			this.ViewListTypeTruncatedMenu.Text = "Truncated";
			this.ViewListTypeTruncatedMenu.Click += new System.EventHandler(this.ViewListTypeTruncatedMenu_Click);
			//
			// ViewSortByMenu
			//
			this.ViewSortByMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ViewSortByAuthorMenu,
				this.ViewSortByCategoryMenu,
				this.ViewSortByConstantDataNameMenu,
				this.ViewSortByDateMenu,
				this.ViewSortByMainEntryMenu,
				this.ViewSortByTitleMenu});
			this.ViewSortByMenu.Name = "ViewSortByMenu";
			this.ViewSortByMenu.Text = "Sort By";
			//
			// ViewSortByAuthorMenu
			//
			this.ViewSortByAuthorMenu.Name = "ViewSortByAuthorMenu";
			this.ViewSortByAuthorMenu.Text = "Author";
			this.ViewSortByAuthorMenu.Click += new System.EventHandler(this.ViewSortByAuthorMenu_Click);
			//
			// ViewSortByCategoryMenu
			//
			this.ViewSortByCategoryMenu.Name = "ViewSortByCategoryMenu";
			this.ViewSortByCategoryMenu.Text = "Category";
			this.ViewSortByCategoryMenu.Click += new System.EventHandler(this.ViewSortByCategoryMenu_Click);
			//
			// ViewSortByConstantDataNameMenu
			//
			this.ViewSortByConstantDataNameMenu.Name = "ViewSortByConstantDataNameMenu";
			this.ViewSortByConstantDataNameMenu.Text = "Constant Data Name";
			this.ViewSortByConstantDataNameMenu.Click += new System.EventHandler(this.ViewSortByConstantDataNameMenu_Click);
			//
			// ViewSortByDateMenu
			//
			this.ViewSortByDateMenu.Name = "ViewSortByDateMenu";
			this.ViewSortByDateMenu.Text = "Date";
			this.ViewSortByDateMenu.Click += new System.EventHandler(this.ViewSortByDateMenu_Click);
			//
			// ViewSortByMainEntryMenu
			//
			this.ViewSortByMainEntryMenu.Name = "ViewSortByMainEntryMenu";
			this.ViewSortByMainEntryMenu.Text = "Main Entry";
			this.ViewSortByMainEntryMenu.Click += new System.EventHandler(this.ViewSortByMainEntryMenu_Click);
			//
			// ViewSortByTitleMenu
			//
			this.ViewSortByTitleMenu.Name = "ViewSortByTitleMenu";
			this.ViewSortByTitleMenu.Text = "Title";
			this.ViewSortByTitleMenu.Click += new System.EventHandler(this.ViewSortByTitleMenu_Click);
			//
			// ViewVELTARIXUsageStatisticsMenu
			//
			this.ViewVELTARIXUsageStatisticsMenu.Name = "ViewVELTARIXUsageStatisticsMenu";
			this.ViewVELTARIXUsageStatisticsMenu.Text = "VELTARIX Usage Statistics";
			this.ViewVELTARIXUsageStatisticsMenu.Click += new System.EventHandler(this.ViewVELTARIXUsageStatisticsMenu_Click);
			//
			// ViewNavigateRecordsAndListsMenu
			//
			this.ViewNavigateRecordsAndListsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ViewNavigateRecordsAndListsBackMenu,
				this.ViewNavigateRecordsAndListsForwardMenu,
				this.ViewNavigateRecordsAndListsPrevious100RecordsMenu,
				this.ViewNavigateRecordsAndListsNext100RecordsMenu,
				this.ViewNavigateRecordsAndListsPreviousGroupMenu,
				this.ViewNavigateRecordsAndListsNextGroupMenu});
			this.ViewNavigateRecordsAndListsMenu.Name = "ViewNavigateRecordsAndListsMenu";
			this.ViewNavigateRecordsAndListsMenu.Text = "Navigate Records And Lists";
			//
			// ViewNavigateRecordsAndListsBackMenu
			//
			this.ViewNavigateRecordsAndListsBackMenu.Name = "ViewNavigateRecordsAndListsBackMenu";
			this.ViewNavigateRecordsAndListsBackMenu.Image = ((System.Drawing.Image)(resources.GetObject("ViewNavigateRecordsAndListsBackMenu.Image")));
			this.ViewNavigateRecordsAndListsBackMenu.Text = "Back";
			this.ViewNavigateRecordsAndListsBackMenu.Click += new System.EventHandler(this.ViewNavigateRecordsAndListsBackMenu_Click);
			//
			// ViewNavigateRecordsAndListsForwardMenu
			//
			this.ViewNavigateRecordsAndListsForwardMenu.Name = "ViewNavigateRecordsAndListsForwardMenu";
			this.ViewNavigateRecordsAndListsForwardMenu.Image = ((System.Drawing.Image)(resources.GetObject("ViewNavigateRecordsAndListsForwardMenu.Image")));
			this.ViewNavigateRecordsAndListsForwardMenu.Text = "Forward";
			this.ViewNavigateRecordsAndListsForwardMenu.Click += new System.EventHandler(this.ViewNavigateRecordsAndListsForwardMenu_Click);
			//
			// ViewNavigateRecordsAndListsPrevious100RecordsMenu
			//
			this.ViewNavigateRecordsAndListsPrevious100RecordsMenu.Name = "ViewNavigateRecordsAndListsPrevious100RecordsMenu";
			this.ViewNavigateRecordsAndListsPrevious100RecordsMenu.Text = "Previous100 Records";
			this.ViewNavigateRecordsAndListsPrevious100RecordsMenu.Click += new System.EventHandler(this.ViewNavigateRecordsAndListsPrevious100RecordsMenu_Click);
			//
			// ViewNavigateRecordsAndListsNext100RecordsMenu
			//
			this.ViewNavigateRecordsAndListsNext100RecordsMenu.Name = "ViewNavigateRecordsAndListsNext100RecordsMenu";
			this.ViewNavigateRecordsAndListsNext100RecordsMenu.Text = "Next100 Records";
			this.ViewNavigateRecordsAndListsNext100RecordsMenu.Click += new System.EventHandler(this.ViewNavigateRecordsAndListsNext100RecordsMenu_Click);
			//
			// ViewNavigateRecordsAndListsPreviousGroupMenu
			//
			this.ViewNavigateRecordsAndListsPreviousGroupMenu.Name = "ViewNavigateRecordsAndListsPreviousGroupMenu";
			this.ViewNavigateRecordsAndListsPreviousGroupMenu.Text = "Previous Group";
			this.ViewNavigateRecordsAndListsPreviousGroupMenu.Click += new System.EventHandler(this.ViewNavigateRecordsAndListsPreviousGroupMenu_Click);
			//
			// ViewNavigateRecordsAndListsNextGroupMenu
			//
			this.ViewNavigateRecordsAndListsNextGroupMenu.Name = "ViewNavigateRecordsAndListsNextGroupMenu";
			this.ViewNavigateRecordsAndListsNextGroupMenu.Text = "Next Group";
			this.ViewNavigateRecordsAndListsNextGroupMenu.Click += new System.EventHandler(this.ViewNavigateRecordsAndListsNextGroupMenu_Click);
			//
			// ToolsMenu
			//
			this.ToolsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ToolsTextStringsMenu,
				this.ToolsKeymapsMenu,
				this.ToolsMacrosMenu,
				this.toolStripSeparator24,
				this.ToolsOptionsMenu,
				this.ToolsProfilesMenu,
				this.ToolsToolbarEditorMenu,
				this.toolStripSeparator25,
				this.ToolsCJKEDictionaryMenu,
				this.ToolsLaunchLocalHoldingsMaintenanceMenu,
				this.ToolsUserToolsMenu,
				this.ToolsCheckSpellingMenu,
				this.toolStripSeparator57,
				this.ToolsFindInALibraryMenu,
				this.ToolsLaunchWebDeweyMenu,
				this.ToolsZ3950Menu,
				this.toolStripSeparator47,
				this.ToolsRDAToolkitMenu});
			this.ToolsMenu.Name = "ToolsMenu";
			this.ToolsMenu.Text = "Tools";
			this.ToolsMenu.DropDownOpening += new System.EventHandler(this.ToolsMenu_Popup);
			//
			// ToolsTextStringsMenu
			//
			this.ToolsTextStringsMenu.Name = "ToolsTextStringsMenu";
			this.ToolsTextStringsMenu.Text = "Text Strings";
			this.ToolsTextStringsMenu.Click += new System.EventHandler(this.ToolsTextStringsMenu_Click);
			//
			// ToolsKeymapsMenu
			//
			this.ToolsKeymapsMenu.Name = "ToolsKeymapsMenu";
			this.ToolsKeymapsMenu.Text = "Keymaps";
			this.ToolsKeymapsMenu.Click += new System.EventHandler(this.ToolsKeymapsMenu_Click);
			//
			// ToolsMacrosMenu
			//
			this.ToolsMacrosMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ToolsMacrosManageMenu,
				this.ToolsMacrosStopMenu,
				this.toolStripSeparator26,
				this.ToolsMacrosPauseRecordingMenu,
				this.ToolsMacrosResumeRecordingMenu,
				this.ToolsMacrosStopRecordingMenu,
				this.toolStripSeparator8,
				this.ToolsMacrosConverttoVersion3MacroFormatMenu});
			this.ToolsMacrosMenu.Name = "ToolsMacrosMenu";
			this.ToolsMacrosMenu.Text = "Macros";
			//
			// ToolsMacrosManageMenu
			//
			this.ToolsMacrosManageMenu.Name = "ToolsMacrosManageMenu";
			this.ToolsMacrosManageMenu.Text = "Manage";
			this.ToolsMacrosManageMenu.Click += new System.EventHandler(this.ToolsMacrosManageMenu_Click);
			//
			// ToolsMacrosStopMenu
			//
			this.ToolsMacrosStopMenu.Name = "ToolsMacrosStopMenu";
			this.ToolsMacrosStopMenu.Text = "Stop";
			this.ToolsMacrosStopMenu.Click += new System.EventHandler(this.ToolsMacrosStopMenu_Click);
			//
			// ToolsMacrosPauseRecordingMenu
			//
			this.ToolsMacrosPauseRecordingMenu.Name = "ToolsMacrosPauseRecordingMenu";
			this.ToolsMacrosPauseRecordingMenu.Text = "Pause Recording";
			this.ToolsMacrosPauseRecordingMenu.Click += new System.EventHandler(this.ToolsMacrosPauseRecordingMenu_Click);
			//
			// ToolsMacrosResumeRecordingMenu
			//
			this.ToolsMacrosResumeRecordingMenu.Name = "ToolsMacrosResumeRecordingMenu";
			this.ToolsMacrosResumeRecordingMenu.Text = "Resume Recording";
			this.ToolsMacrosResumeRecordingMenu.Click += new System.EventHandler(this.ToolsMacrosResumeRecordingMenu_Click);
			//
			// ToolsMacrosStopRecordingMenu
			//
			this.ToolsMacrosStopRecordingMenu.Name = "ToolsMacrosStopRecordingMenu";
			this.ToolsMacrosStopRecordingMenu.Text = "Stop Recording";
			this.ToolsMacrosStopRecordingMenu.Click += new System.EventHandler(this.ToolsMacrosStopRecordingMenu_Click);
			//
			// ToolsMacrosConverttoVersion3MacroFormatMenu
			//
			this.ToolsMacrosConverttoVersion3MacroFormatMenu.Name = "ToolsMacrosConverttoVersion3MacroFormatMenu";
			this.ToolsMacrosConverttoVersion3MacroFormatMenu.Text = "Convert to Version 3 Macro Format";
			this.ToolsMacrosConverttoVersion3MacroFormatMenu.Click += new System.EventHandler(this.ToolsMacrosConverttoVersion3MacroFormatMenu_Click);
			//
			// ToolsOptionsMenu
			//
			this.ToolsOptionsMenu.Name = "ToolsOptionsMenu";
			this.ToolsOptionsMenu.Text = "Options";
			this.ToolsOptionsMenu.Click += new System.EventHandler(this.ToolsOptionsMenu_Click);
			//
			// ToolsProfilesMenu
			//
			this.ToolsProfilesMenu.Name = "ToolsProfilesMenu";
			this.ToolsProfilesMenu.Text = "Profiles";
			this.ToolsProfilesMenu.Click += new System.EventHandler(this.ToolsProfilesMenu_Click);
			//
			// ToolsToolbarEditorMenu
			//
			this.ToolsToolbarEditorMenu.Name = "ToolsToolbarEditorMenu";
			this.ToolsToolbarEditorMenu.Text = "Toolbar Editor";
			this.ToolsToolbarEditorMenu.Click += new System.EventHandler(this.ToolsToolbarEditorMenu_Click);
			//
			// ToolsCJKEDictionaryMenu
			//
			this.ToolsCJKEDictionaryMenu.Name = "ToolsCJKEDictionaryMenu";
			this.ToolsCJKEDictionaryMenu.Text = "CJKE Dictionary";
			this.ToolsCJKEDictionaryMenu.Click += new System.EventHandler(this.ToolsCJKEDictionaryMenu_Click);
			//
			// ToolsLaunchLocalHoldingsMaintenanceMenu
			//
			this.ToolsLaunchLocalHoldingsMaintenanceMenu.Name = "ToolsLaunchLocalHoldingsMaintenanceMenu";
			this.ToolsLaunchLocalHoldingsMaintenanceMenu.Text = "Launch Local Holdings Maintenance";
			this.ToolsLaunchLocalHoldingsMaintenanceMenu.Click += new System.EventHandler(this.ToolsLaunchLocalHoldingsMaintenanceMenu_Click);
			//
			// ToolsUserToolsMenu
			//
			this.ToolsUserToolsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ToolsUserTools1Menu,
				this.ToolsUserTools2Menu,
				this.ToolsUserTools3Menu,
				this.ToolsUserTools4Menu,
				this.ToolsUserTools5Menu,
				this.ToolsUserTools6Menu,
				this.ToolsUserTools7Menu,
				this.ToolsUserTools8Menu,
				this.ToolsUserTools9Menu,
				this.ToolsUserTools10Menu,
				this.ToolsUserToolsAssignMenu});
			this.ToolsUserToolsMenu.Name = "ToolsUserToolsMenu";
			this.ToolsUserToolsMenu.Text = "User Tools";
			//
			// ToolsUserTools1Menu
			//
			this.ToolsUserTools1Menu.Name = "ToolsUserTools1Menu";
			this.ToolsUserTools1Menu.Text = "1";
			this.ToolsUserTools1Menu.Click += new System.EventHandler(this.ToolsUserTools1Menu_Click);
			//
			// ToolsUserTools2Menu
			//
			this.ToolsUserTools2Menu.Name = "ToolsUserTools2Menu";
			this.ToolsUserTools2Menu.Text = "2";
			this.ToolsUserTools2Menu.Click += new System.EventHandler(this.ToolsUserTools2Menu_Click);
			//
			// ToolsUserTools3Menu
			//
			this.ToolsUserTools3Menu.Name = "ToolsUserTools3Menu";
			this.ToolsUserTools3Menu.Text = "3";
			this.ToolsUserTools3Menu.Click += new System.EventHandler(this.ToolsUserTools3Menu_Click);
			//
			// ToolsUserTools4Menu
			//
			this.ToolsUserTools4Menu.Name = "ToolsUserTools4Menu";
			this.ToolsUserTools4Menu.Text = "4";
			this.ToolsUserTools4Menu.Click += new System.EventHandler(this.ToolsUserTools4Menu_Click);
			//
			// ToolsUserTools5Menu
			//
			this.ToolsUserTools5Menu.Name = "ToolsUserTools5Menu";
			this.ToolsUserTools5Menu.Text = "5";
			this.ToolsUserTools5Menu.Click += new System.EventHandler(this.ToolsUserTools5Menu_Click);
			//
			// ToolsUserTools6Menu
			//
			this.ToolsUserTools6Menu.Name = "ToolsUserTools6Menu";
			this.ToolsUserTools6Menu.Text = "6";
			this.ToolsUserTools6Menu.Click += new System.EventHandler(this.ToolsUserTools6Menu_Click);
			//
			// ToolsUserTools7Menu
			//
			this.ToolsUserTools7Menu.Name = "ToolsUserTools7Menu";
			this.ToolsUserTools7Menu.Text = "7";
			this.ToolsUserTools7Menu.Click += new System.EventHandler(this.ToolsUserTools7Menu_Click);
			//
			// ToolsUserTools8Menu
			//
			this.ToolsUserTools8Menu.Name = "ToolsUserTools8Menu";
			this.ToolsUserTools8Menu.Text = "8";
			this.ToolsUserTools8Menu.Click += new System.EventHandler(this.ToolsUserTools8Menu_Click);
			//
			// ToolsUserTools9Menu
			//
			this.ToolsUserTools9Menu.Name = "ToolsUserTools9Menu";
			this.ToolsUserTools9Menu.Text = "9";
			this.ToolsUserTools9Menu.Click += new System.EventHandler(this.ToolsUserTools9Menu_Click);
			//
			// ToolsUserTools10Menu
			//
			this.ToolsUserTools10Menu.Name = "ToolsUserTools10Menu";
			this.ToolsUserTools10Menu.Text = "10";
			this.ToolsUserTools10Menu.Click += new System.EventHandler(this.ToolsUserTools10Menu_Click);
			//
			// ToolsUserToolsAssignMenu
			//
			this.ToolsUserToolsAssignMenu.Name = "ToolsUserToolsAssignMenu";
			this.ToolsUserToolsAssignMenu.Text = "Assign";
			this.ToolsUserToolsAssignMenu.Click += new System.EventHandler(this.ToolsUserToolsAssignMenu_Click);
			//
			// ToolsCheckSpellingMenu
			//
			this.ToolsCheckSpellingMenu.Name = "ToolsCheckSpellingMenu";
			this.ToolsCheckSpellingMenu.Text = "Check Spelling";
			this.ToolsCheckSpellingMenu.Click += new System.EventHandler(this.ToolsCheckSpellingMenu_Click);
			//
			// ToolsFindInALibraryMenu
			//
			this.ToolsFindInALibraryMenu.Name = "ToolsFindInALibraryMenu";
			this.ToolsFindInALibraryMenu.Text = "Find In A Library";
			this.ToolsFindInALibraryMenu.Click += new System.EventHandler(this.ToolsFindInALibraryMenu_Click);
			//
			// ToolsLaunchWebDeweyMenu
			//
			this.ToolsLaunchWebDeweyMenu.Name = "ToolsLaunchWebDeweyMenu";
			this.ToolsLaunchWebDeweyMenu.Text = "Launch Web Dewey";
			this.ToolsLaunchWebDeweyMenu.Click += new System.EventHandler(this.ToolsLaunchWebDeweyMenu_Click);
			//
			// ToolsZ3950Menu
			//
			this.ToolsZ3950Menu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ToolsZ3950ConnectMenu,
				this.ToolsZ3950SearchMenu,
				this.ToolsZ3950DisconnectMenu,
				this.toolStripSeparator23});
			this.ToolsZ3950Menu.Name = "ToolsZ3950Menu";
			this.ToolsZ3950Menu.Text = "Z3950";
			//
			// ToolsZ3950ConnectMenu
			//
			this.ToolsZ3950ConnectMenu.Name = "ToolsZ3950ConnectMenu";
			this.ToolsZ3950ConnectMenu.Text = "Connect";
			this.ToolsZ3950ConnectMenu.Click += new System.EventHandler(this.ToolsZ3950ConnectMenu_Click);
			//
			// ToolsZ3950SearchMenu
			//
			this.ToolsZ3950SearchMenu.Name = "ToolsZ3950SearchMenu";
			this.ToolsZ3950SearchMenu.Text = "Search";
			this.ToolsZ3950SearchMenu.Click += new System.EventHandler(this.ToolsZ3950SearchMenu_Click);
			//
			// ToolsZ3950DisconnectMenu
			//
			this.ToolsZ3950DisconnectMenu.Name = "ToolsZ3950DisconnectMenu";
			this.ToolsZ3950DisconnectMenu.Text = "Disconnect";
			this.ToolsZ3950DisconnectMenu.Click += new System.EventHandler(this.ToolsZ3950DisconnectMenu_Click);
			//
			// ToolsRDAToolkitMenu
			//
			this.ToolsRDAToolkitMenu.Name = "ToolsRDAToolkitMenu";
			this.ToolsRDAToolkitMenu.Text = "RDA Toolkit";
			this.ToolsRDAToolkitMenu.Click += new System.EventHandler(this.ToolsRDAToolkitMenu_Click);
			//
			// WindowMenu
			//
			this.WindowMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.WindowCascadeMenu,
				this.WindowTileHorizontallyMenu,
				this.WindowTileVerticallyMenu,
				this.WindowArrangeIconsMenu,
				this.toolStripSeparator27,
				this.WindowCloseWindowMenu,
				this.WindowCloseAllMenu});
			this.WindowMenu.Name = "WindowMenu";
			this.WindowMenu.Text = "Window";
			this.WindowMenu.DropDownOpening += new System.EventHandler(this.WindowMenu_Popup);
			//
			// WindowCascadeMenu
			//
			this.WindowCascadeMenu.Name = "WindowCascadeMenu";
			this.WindowCascadeMenu.Text = "Cascade";
			this.WindowCascadeMenu.Click += new System.EventHandler(this.WindowCascadeMenu_Click);
			//
			// WindowTileHorizontallyMenu
			//
			this.WindowTileHorizontallyMenu.Name = "WindowTileHorizontallyMenu";
			this.WindowTileHorizontallyMenu.Text = "Tile Horizontally";
			this.WindowTileHorizontallyMenu.Click += new System.EventHandler(this.WindowTileHorizontallyMenu_Click);
			//
			// WindowTileVerticallyMenu
			//
			this.WindowTileVerticallyMenu.Name = "WindowTileVerticallyMenu";
			this.WindowTileVerticallyMenu.Text = "Tile Vertically";
			this.WindowTileVerticallyMenu.Click += new System.EventHandler(this.WindowTileVerticallyMenu_Click);
			//
			// WindowArrangeIconsMenu
			//
			this.WindowArrangeIconsMenu.Name = "WindowArrangeIconsMenu";
			this.WindowArrangeIconsMenu.Text = "Arrange Icons";
			this.WindowArrangeIconsMenu.Click += new System.EventHandler(this.WindowArrangeIconsMenu_Click);
			//
			// WindowCloseWindowMenu
			//
			this.WindowCloseWindowMenu.Name = "WindowCloseWindowMenu";
			this.WindowCloseWindowMenu.Text = "Close Window";
			this.WindowCloseWindowMenu.Click += new System.EventHandler(this.WindowCloseWindowMenu_Click);
			//
			// WindowCloseAllMenu
			//
			this.WindowCloseAllMenu.Name = "WindowCloseAllMenu";
			this.WindowCloseAllMenu.Text = "Close All";
			this.WindowCloseAllMenu.Click += new System.EventHandler(this.WindowCloseAllMenu_Click);
			//
			// HelpMenu
			//
			this.HelpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.HelpClientHelpMenu,
				this.HelpMARCFieldHelpMenu,
				this.HelpTutorialMenu,
				this.toolStripSeparator28,
				this.HelpContactSupportMenu,
				this.HelpUsefulWebLinksMenu,
				this.toolStripSeparator29,
				this.HelpLicenseAgreementMenu,
				this.HelpAboutVELTARIXConnexionClientMenu});
			this.HelpMenu.Name = "HelpMenu";
			this.HelpMenu.Text = "Help";
			this.HelpMenu.DropDownOpening += new System.EventHandler(this.HelpMenu_Popup);
			//
			// HelpClientHelpMenu
			//
			this.HelpClientHelpMenu.Name = "HelpClientHelpMenu";
			this.HelpClientHelpMenu.Image = ((System.Drawing.Image)(resources.GetObject("HelpClientHelpMenu.Image")));
			this.HelpClientHelpMenu.Text = "Client Help";
			this.HelpClientHelpMenu.Click += new System.EventHandler(this.HelpClientHelpMenu_Click);
			//
			// HelpMARCFieldHelpMenu
			//
			this.HelpMARCFieldHelpMenu.Name = "HelpMARCFieldHelpMenu";
			this.HelpMARCFieldHelpMenu.Image = ((System.Drawing.Image)(resources.GetObject("HelpMARCFieldHelpMenu.Image")));
			this.HelpMARCFieldHelpMenu.Text = "MARC Field Help";
			this.HelpMARCFieldHelpMenu.Click += new System.EventHandler(this.HelpMARCFieldHelpMenu_Click);
			//
			// HelpTutorialMenu
			//
			this.HelpTutorialMenu.Name = "HelpTutorialMenu";
			this.HelpTutorialMenu.Text = "Tutorial";
			this.HelpTutorialMenu.Click += new System.EventHandler(this.HelpTutorialMenu_Click);
			//
			// HelpContactSupportMenu
			//
			this.HelpContactSupportMenu.Name = "HelpContactSupportMenu";
			this.HelpContactSupportMenu.Text = "Contact Support";
			this.HelpContactSupportMenu.Click += new System.EventHandler(this.HelpContactSupportMenu_Click);
			//
			// HelpUsefulWebLinksMenu
			//
			this.HelpUsefulWebLinksMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.HelpUsefulWebLinksVELTARIXConnexionMenu,
				this.HelpUsefulWebLinksClientDocumentationMenu,
				this.toolStripSeparator30,
				this.HelpUsefulWebLinksClientKnownProblemsMenu,
				this.HelpUsefulWebLinksWorldCatStatisticsMenu,
				this.toolStripSeparator31,
				this.HelpUsefulWebLinksRecordChangeRequestMenu,
				this.toolStripSeparator32,
				this.HelpUsefulWebLinksVELTARIXSystemAlertsMenu,
				this.HelpUsefulWebLinksAccessAndAuthorizationFormMenu,
				this.HelpUsefulWebLinksBibliographicFormatsAndStandardsMenu,
				this.HelpUsefulWebLinksVELTARIXClassifyWebServiceMenu,
				this.HelpUsefulWebLinksOCLCMARCRecordsMenu});
			this.HelpUsefulWebLinksMenu.Name = "HelpUsefulWebLinksMenu";
			this.HelpUsefulWebLinksMenu.Text = "Useful Web Links";
			//
			// HelpUsefulWebLinksVELTARIXConnexionMenu
			//
			this.HelpUsefulWebLinksVELTARIXConnexionMenu.Name = "HelpUsefulWebLinksVELTARIXConnexionMenu";
			this.HelpUsefulWebLinksVELTARIXConnexionMenu.Text = "VELTARIX Connexion";
			this.HelpUsefulWebLinksVELTARIXConnexionMenu.Click += new System.EventHandler(this.HelpUsefulWebLinksVELTARIXConnexionMenu_Click);
			//
			// HelpUsefulWebLinksClientDocumentationMenu
			//
			this.HelpUsefulWebLinksClientDocumentationMenu.Name = "HelpUsefulWebLinksClientDocumentationMenu";
			this.HelpUsefulWebLinksClientDocumentationMenu.Text = "Client Documentation";
			this.HelpUsefulWebLinksClientDocumentationMenu.Click += new System.EventHandler(this.HelpUsefulWebLinksClientDocumentationMenu_Click);
			//
			// HelpUsefulWebLinksClientKnownProblemsMenu
			//
			this.HelpUsefulWebLinksClientKnownProblemsMenu.Name = "HelpUsefulWebLinksClientKnownProblemsMenu";
			this.HelpUsefulWebLinksClientKnownProblemsMenu.Text = "Client Known Problems";
			this.HelpUsefulWebLinksClientKnownProblemsMenu.Click += new System.EventHandler(this.HelpUsefulWebLinksClientKnownProblemsMenu_Click);
			//
			// HelpUsefulWebLinksWorldCatStatisticsMenu
			//
			this.HelpUsefulWebLinksWorldCatStatisticsMenu.Name = "HelpUsefulWebLinksWorldCatStatisticsMenu";
			this.HelpUsefulWebLinksWorldCatStatisticsMenu.Text = "World Cat Statistics";
			this.HelpUsefulWebLinksWorldCatStatisticsMenu.Click += new System.EventHandler(this.HelpUsefulWebLinksWorldCatStatisticsMenu_Click);
			//
			// HelpUsefulWebLinksRecordChangeRequestMenu
			//
			this.HelpUsefulWebLinksRecordChangeRequestMenu.Name = "HelpUsefulWebLinksRecordChangeRequestMenu";
			this.HelpUsefulWebLinksRecordChangeRequestMenu.Text = "Record Change Request";
			this.HelpUsefulWebLinksRecordChangeRequestMenu.Click += new System.EventHandler(this.HelpUsefulWebLinksRecordChangeRequestMenu_Click);
			//
			// HelpUsefulWebLinksVELTARIXSystemAlertsMenu
			//
			this.HelpUsefulWebLinksVELTARIXSystemAlertsMenu.Name = "HelpUsefulWebLinksVELTARIXSystemAlertsMenu";
			this.HelpUsefulWebLinksVELTARIXSystemAlertsMenu.Text = "VELTARIX System Alerts";
			this.HelpUsefulWebLinksVELTARIXSystemAlertsMenu.Click += new System.EventHandler(this.HelpUsefulWebLinksVELTARIXSystemAlertsMenu_Click);
			//
			// HelpUsefulWebLinksAccessAndAuthorizationFormMenu
			//
			this.HelpUsefulWebLinksAccessAndAuthorizationFormMenu.Name = "HelpUsefulWebLinksAccessAndAuthorizationFormMenu";
			this.HelpUsefulWebLinksAccessAndAuthorizationFormMenu.Text = "Access And Authorization Form";
			this.HelpUsefulWebLinksAccessAndAuthorizationFormMenu.Click += new System.EventHandler(this.HelpUsefulWebLinksAccessAndAuthorizationFormMenu_Click);
			//
			// HelpUsefulWebLinksBibliographicFormatsAndStandardsMenu
			//
			this.HelpUsefulWebLinksBibliographicFormatsAndStandardsMenu.Name = "HelpUsefulWebLinksBibliographicFormatsAndStandardsMenu";
			this.HelpUsefulWebLinksBibliographicFormatsAndStandardsMenu.Text = "Bibliographic Formats And Standards";
			this.HelpUsefulWebLinksBibliographicFormatsAndStandardsMenu.Click += new System.EventHandler(this.HelpUsefulWebLinksBibliographicFormatsAndStandardsMenu_Click);
			//
			// HelpUsefulWebLinksVELTARIXClassifyWebServiceMenu
			//
			this.HelpUsefulWebLinksVELTARIXClassifyWebServiceMenu.Name = "HelpUsefulWebLinksVELTARIXClassifyWebServiceMenu";
			this.HelpUsefulWebLinksVELTARIXClassifyWebServiceMenu.Text = "VELTARIX Classify Web Service";
			this.HelpUsefulWebLinksVELTARIXClassifyWebServiceMenu.Click += new System.EventHandler(this.HelpUsefulWebLinksVELTARIXClassifyWebServiceMenu_Click);
			//
			// HelpUsefulWebLinksOCLCMARCRecordsMenu
			//
			this.HelpUsefulWebLinksOCLCMARCRecordsMenu.Name = "HelpUsefulWebLinksOCLCMARCRecordsMenu";
			this.HelpUsefulWebLinksOCLCMARCRecordsMenu.Text = "OCLCMARC Records";
			this.HelpUsefulWebLinksOCLCMARCRecordsMenu.Click += new System.EventHandler(this.HelpUsefulWebLinksOCLCMARCRecordsMenu_Click);
			//
			// HelpLicenseAgreementMenu
			//
			this.HelpLicenseAgreementMenu.Name = "HelpLicenseAgreementMenu";
			this.HelpLicenseAgreementMenu.Text = "License Agreement";
			this.HelpLicenseAgreementMenu.Click += new System.EventHandler(this.HelpLicenseAgreementMenu_Click);
			//
			// HelpAboutVELTARIXConnexionClientMenu
			//
			this.HelpAboutVELTARIXConnexionClientMenu.Name = "HelpAboutVELTARIXConnexionClientMenu";
			this.HelpAboutVELTARIXConnexionClientMenu.Text = "About VELTARIX Connexion Client";
			this.HelpAboutVELTARIXConnexionClientMenu.Click += new System.EventHandler(this.HelpAboutVELTARIXConnexionClientMenu_Click);
			//
			// VELTARIXMenu
			//
			this.VELTARIXMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.VELTARIXDeleteRecordMenu,
				this.toolStripSeparator33,
				this.VELTARIXSearchUserInformationMenu,
				this.VELTARIXActiveLockInformationMenu,
				this.toolStripSeparator13,
				this.VELTARIXDumpCDFMenu});
			this.VELTARIXMenu.Name = "VELTARIXMenu";
			this.VELTARIXMenu.Text = "VELTARIX";
			this.VELTARIXMenu.DropDownOpening += new System.EventHandler(this.VELTARIXMenu_Popup);
			//
			// VELTARIXDeleteRecordMenu
			//
			this.VELTARIXDeleteRecordMenu.Name = "VELTARIXDeleteRecordMenu";
			this.VELTARIXDeleteRecordMenu.Text = "Delete Record";
			this.VELTARIXDeleteRecordMenu.Click += new System.EventHandler(this.VELTARIXDeleteRecordMenu_Click);
			//
			// VELTARIXSearchUserInformationMenu
			//
			this.VELTARIXSearchUserInformationMenu.Name = "VELTARIXSearchUserInformationMenu";
			this.VELTARIXSearchUserInformationMenu.Text = "Search User Information";
			this.VELTARIXSearchUserInformationMenu.Click += new System.EventHandler(this.VELTARIXSearchUserInformationMenu_Click);
			//
			// VELTARIXActiveLockInformationMenu
			//
			this.VELTARIXActiveLockInformationMenu.Name = "VELTARIXActiveLockInformationMenu";
			this.VELTARIXActiveLockInformationMenu.Text = "Active Lock Information";
			this.VELTARIXActiveLockInformationMenu.Click += new System.EventHandler(this.VELTARIXActiveLockInformationMenu_Click);
			//
			// VELTARIXDumpCDFMenu
			//
			this.VELTARIXDumpCDFMenu.Name = "VELTARIXDumpCDFMenu";
			this.VELTARIXDumpCDFMenu.Text = "Dump CDF";
			this.VELTARIXDumpCDFMenu.Click += new System.EventHandler(this.VELTARIXDumpCDFMenu_Click);
			//
			// MergeMenu
			//
			this.MergeMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.MergeLinkBibDialogMenu,
				this.MergeAddToLinkBibMenu,
				this.MergeMergeMenu,
				this.MergeCancelMergeMenu});
			this.MergeMenu.Name = "MergeMenu";
			this.MergeMenu.Text = "Merge";
			this.MergeMenu.DropDownOpening += new System.EventHandler(this.MergeMenu_Popup);
			//
			// MergeLinkBibDialogMenu
			//
			this.MergeLinkBibDialogMenu.Name = "MergeLinkBibDialogMenu";
			this.MergeLinkBibDialogMenu.Text = "Link Bib Dialog";
			this.MergeLinkBibDialogMenu.Click += new System.EventHandler(this.MergeLinkBibDialogMenu_Click);
			//
			// MergeAddToLinkBibMenu
			//
			this.MergeAddToLinkBibMenu.Name = "MergeAddToLinkBibMenu";
			this.MergeAddToLinkBibMenu.Text = "Add To Link Bib";
			this.MergeAddToLinkBibMenu.Click += new System.EventHandler(this.MergeAddToLinkBibMenu_Click);
			//
			// MergeMergeMenu
			//
			this.MergeMergeMenu.Name = "MergeMergeMenu";
			this.MergeMergeMenu.Text = "Merge";
			this.MergeMergeMenu.Click += new System.EventHandler(this.MergeMergeMenu_Click);
			//
			// MergeCancelMergeMenu
			//
			this.MergeCancelMergeMenu.Name = "MergeCancelMergeMenu";
			this.MergeCancelMergeMenu.Text = "Cancel Merge";
			this.MergeCancelMergeMenu.Click += new System.EventHandler(this.MergeCancelMergeMenu_Click);
			//
			// MCSCatalogingMenu
			//
			this.MCSCatalogingMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.MCSCatalogingSearchMenu,
				this.MCSCatalogingSearchLocalFileMenu,
				this.toolStripSeparator34,
				this.MCSCatalogingFetchWCRecordMenu,
				this.MCSCatalogingFetchMCSCatRecordMenu,
				this.toolStripSeparator35,
				this.MCSCatalogingBatchEnterSearchKeysMenu,
				this.MCSCatalogingBatchViewMenu});
			this.MCSCatalogingMenu.Name = "MCSCatalogingMenu";
			this.MCSCatalogingMenu.Text = "MCS Cataloging";
			this.MCSCatalogingMenu.DropDownOpening += new System.EventHandler(this.MCSCatalogingMenu_Popup);
			//
			// MCSCatalogingSearchMenu
			//
			this.MCSCatalogingSearchMenu.Name = "MCSCatalogingSearchMenu";
			this.MCSCatalogingSearchMenu.Text = "Search";
			this.MCSCatalogingSearchMenu.Click += new System.EventHandler(this.MCSCatalogingSearchMenu_Click);
			//
			// MCSCatalogingSearchLocalFileMenu
			//
			this.MCSCatalogingSearchLocalFileMenu.Name = "MCSCatalogingSearchLocalFileMenu";
			this.MCSCatalogingSearchLocalFileMenu.Text = "Search Local File";
			this.MCSCatalogingSearchLocalFileMenu.Click += new System.EventHandler(this.MCSCatalogingSearchLocalFileMenu_Click);
			//
			// MCSCatalogingFetchWCRecordMenu
			//
			this.MCSCatalogingFetchWCRecordMenu.Name = "MCSCatalogingFetchWCRecordMenu";
			this.MCSCatalogingFetchWCRecordMenu.Text = "Fetch WC Record";
			this.MCSCatalogingFetchWCRecordMenu.Click += new System.EventHandler(this.MCSCatalogingFetchWCRecordMenu_Click);
			//
			// MCSCatalogingFetchMCSCatRecordMenu
			//
			this.MCSCatalogingFetchMCSCatRecordMenu.Name = "MCSCatalogingFetchMCSCatRecordMenu";
			this.MCSCatalogingFetchMCSCatRecordMenu.Text = "Fetch MCS Cat Record";
			this.MCSCatalogingFetchMCSCatRecordMenu.Click += new System.EventHandler(this.MCSCatalogingFetchMCSCatRecordMenu_Click);
			//
			// MCSCatalogingBatchEnterSearchKeysMenu
			//
			this.MCSCatalogingBatchEnterSearchKeysMenu.Name = "MCSCatalogingBatchEnterSearchKeysMenu";
			this.MCSCatalogingBatchEnterSearchKeysMenu.Text = "Batch Enter Search Keys";
			this.MCSCatalogingBatchEnterSearchKeysMenu.Click += new System.EventHandler(this.MCSCatalogingBatchEnterSearchKeysMenu_Click);
			//
			// MCSCatalogingBatchViewMenu
			//
			this.MCSCatalogingBatchViewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.MCSCatalogingBatchViewSearchReportMenu,
				this.MCSCatalogingBatchViewActionReportMenu,
				this.MCSCatalogingBatchViewExportReportMenu});
			this.MCSCatalogingBatchViewMenu.Name = "MCSCatalogingBatchViewMenu";
			this.MCSCatalogingBatchViewMenu.Text = "Batch View";
			//
			// MCSCatalogingBatchViewSearchReportMenu
			//
			this.MCSCatalogingBatchViewSearchReportMenu.Name = "MCSCatalogingBatchViewSearchReportMenu";
			this.MCSCatalogingBatchViewSearchReportMenu.Text = "Search Report";
			this.MCSCatalogingBatchViewSearchReportMenu.Click += new System.EventHandler(this.MCSCatalogingBatchViewSearchReportMenu_Click);
			//
			// MCSCatalogingBatchViewActionReportMenu
			//
			this.MCSCatalogingBatchViewActionReportMenu.Name = "MCSCatalogingBatchViewActionReportMenu";
			this.MCSCatalogingBatchViewActionReportMenu.Text = "Action Report";
			this.MCSCatalogingBatchViewActionReportMenu.Click += new System.EventHandler(this.MCSCatalogingBatchViewActionReportMenu_Click);
			//
			// MCSCatalogingBatchViewExportReportMenu
			//
			this.MCSCatalogingBatchViewExportReportMenu.Name = "MCSCatalogingBatchViewExportReportMenu";
			this.MCSCatalogingBatchViewExportReportMenu.Text = "Export Report";
			this.MCSCatalogingBatchViewExportReportMenu.Click += new System.EventHandler(this.MCSCatalogingBatchViewExportReportMenu_Click);
			//
			// ECSCatalogingMenu
			//
			this.ECSCatalogingMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ECSCatalogingIngestRecordsMenu,
				this.ECSCatalogingReturnRecordsMenu,
				this.ECSCatalogingOptionsMenu});
			this.ECSCatalogingMenu.Name = "ECSCatalogingMenu";
			this.ECSCatalogingMenu.Text = "ECS Cataloging";
			this.ECSCatalogingMenu.DropDownOpening += new System.EventHandler(this.ECSCatalogingMenu_Popup);
			//
			// ECSCatalogingIngestRecordsMenu
			//
			this.ECSCatalogingIngestRecordsMenu.Name = "ECSCatalogingIngestRecordsMenu";
			this.ECSCatalogingIngestRecordsMenu.Text = "Ingest Records";
			this.ECSCatalogingIngestRecordsMenu.Click += new System.EventHandler(this.ECSCatalogingIngestRecordsMenu_Click);
			//
			// ECSCatalogingReturnRecordsMenu
			//
			this.ECSCatalogingReturnRecordsMenu.Name = "ECSCatalogingReturnRecordsMenu";
			this.ECSCatalogingReturnRecordsMenu.Text = "Return Records";
			this.ECSCatalogingReturnRecordsMenu.Click += new System.EventHandler(this.ECSCatalogingReturnRecordsMenu_Click);
			//
			// ECSCatalogingOptionsMenu
			//
			this.ECSCatalogingOptionsMenu.Name = "ECSCatalogingOptionsMenu";
			this.ECSCatalogingOptionsMenu.Text = "Options";
			this.ECSCatalogingOptionsMenu.Click += new System.EventHandler(this.ECSCatalogingOptionsMenu_Click);
			//
			// HandPressBookMenu
			//
			this.HandPressBookMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.HandPressBookSearchMenu,
				this.HandPressBookBrowseMenu,
				this.HandPressBookCreateMenu,
				this.HandPressBookDeriveNewHandPressBookRecordMenu,
				this.HandPressBookBatchMenu,
				this.HandPressBookShowMenu,
				this.HandPressBookAddToHandPressBookDatabaseMenu});
			this.HandPressBookMenu.Name = "HandPressBookMenu";
			this.HandPressBookMenu.Text = "Hand Press Book";
			this.HandPressBookMenu.DropDownOpening += new System.EventHandler(this.HandPressBookMenu_DropDownOpening);
			//
			// HandPressBookSearchMenu
			//
			this.HandPressBookSearchMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.HandPressBookSearchHandPressBookDatabaseMenu,
				this.HandPressBookSearchLocalSaveFileMenu,
				this.HandPressBookSearchOnlineSaveFileMenu});
			this.HandPressBookSearchMenu.Name = "HandPressBookSearchMenu";
			this.HandPressBookSearchMenu.Text = "Search";
			//
			// HandPressBookSearchHandPressBookDatabaseMenu
			//
			this.HandPressBookSearchHandPressBookDatabaseMenu.Name = "HandPressBookSearchHandPressBookDatabaseMenu";
			this.HandPressBookSearchHandPressBookDatabaseMenu.Text = "Hand Press Book Database";
			this.HandPressBookSearchHandPressBookDatabaseMenu.Click += new System.EventHandler(this.HandPressBookSearchHandPressBookDatabaseMenu_Click);
			//
			// HandPressBookSearchLocalSaveFileMenu
			//
			this.HandPressBookSearchLocalSaveFileMenu.Name = "HandPressBookSearchLocalSaveFileMenu";
			this.HandPressBookSearchLocalSaveFileMenu.Text = "Local Save File";
			this.HandPressBookSearchLocalSaveFileMenu.Click += new System.EventHandler(this.HandPressBookSearchLocalSaveFileMenu_Click);
			//
			// HandPressBookSearchOnlineSaveFileMenu
			//
			this.HandPressBookSearchOnlineSaveFileMenu.Name = "HandPressBookSearchOnlineSaveFileMenu";
			this.HandPressBookSearchOnlineSaveFileMenu.Text = "Online Save File";
			this.HandPressBookSearchOnlineSaveFileMenu.Click += new System.EventHandler(this.HandPressBookSearchOnlineSaveFileMenu_Click);
			//
			// HandPressBookBrowseMenu
			//
			this.HandPressBookBrowseMenu.Name = "HandPressBookBrowseMenu";
			this.HandPressBookBrowseMenu.Text = "Browse";
			this.HandPressBookBrowseMenu.Click += new System.EventHandler(this.HandPressBookBrowseMenu_Click);
			//
			// HandPressBookCreateMenu
			//
			this.HandPressBookCreateMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.HandPressBookCreateBooksMenu,
				this.HandPressBookCreateComputerFilesMenu,
				this.HandPressBookCreateContinuingResourcesMenu,
				this.HandPressBookCreateMapsMenu,
				this.HandPressBookCreateMixedMaterialsMenu,
				this.HandPressBookCreateScoresMenu,
				this.HandPressBookCreateSoundRecordingsMenu,
				this.HandPressBookCreateVisualMaterialsMenu});
			this.HandPressBookCreateMenu.Name = "HandPressBookCreateMenu";
			this.HandPressBookCreateMenu.Text = "Create";
			//
			// HandPressBookCreateBooksMenu
			//
			this.HandPressBookCreateBooksMenu.Name = "HandPressBookCreateBooksMenu";
			this.HandPressBookCreateBooksMenu.Text = "Books";
			this.HandPressBookCreateBooksMenu.Click += new System.EventHandler(this.HandPressBookCreateBooksMenu_Click);
			//
			// HandPressBookCreateComputerFilesMenu
			//
			this.HandPressBookCreateComputerFilesMenu.Name = "HandPressBookCreateComputerFilesMenu";
			this.HandPressBookCreateComputerFilesMenu.Text = "Computer Files";
			this.HandPressBookCreateComputerFilesMenu.Click += new System.EventHandler(this.HandPressBookCreateComputerFilesMenu_Click);
			//
			// HandPressBookCreateContinuingResourcesMenu
			//
			this.HandPressBookCreateContinuingResourcesMenu.Name = "HandPressBookCreateContinuingResourcesMenu";
			this.HandPressBookCreateContinuingResourcesMenu.Text = "Continuing Resources";
			this.HandPressBookCreateContinuingResourcesMenu.Click += new System.EventHandler(this.HandPressBookCreateContinuingResourcesMenu_Click);
			//
			// HandPressBookCreateMapsMenu
			//
			this.HandPressBookCreateMapsMenu.Name = "HandPressBookCreateMapsMenu";
			this.HandPressBookCreateMapsMenu.Text = "Maps";
			this.HandPressBookCreateMapsMenu.Click += new System.EventHandler(this.HandPressBookCreateMapsMenu_Click);
			//
			// HandPressBookCreateMixedMaterialsMenu
			//
			this.HandPressBookCreateMixedMaterialsMenu.Name = "HandPressBookCreateMixedMaterialsMenu";
			this.HandPressBookCreateMixedMaterialsMenu.Text = "Mixed Materials";
			this.HandPressBookCreateMixedMaterialsMenu.Click += new System.EventHandler(this.HandPressBookCreateMixedMaterialsMenu_Click);
			//
			// HandPressBookCreateScoresMenu
			//
			this.HandPressBookCreateScoresMenu.Name = "HandPressBookCreateScoresMenu";
			this.HandPressBookCreateScoresMenu.Text = "Scores";
			this.HandPressBookCreateScoresMenu.Click += new System.EventHandler(this.HandPressBookCreateScoresMenu_Click);
			//
			// HandPressBookCreateSoundRecordingsMenu
			//
			this.HandPressBookCreateSoundRecordingsMenu.Name = "HandPressBookCreateSoundRecordingsMenu";
			this.HandPressBookCreateSoundRecordingsMenu.Text = "Sound Recordings";
			this.HandPressBookCreateSoundRecordingsMenu.Click += new System.EventHandler(this.HandPressBookCreateSoundRecordingsMenu_Click);
			//
			// HandPressBookCreateVisualMaterialsMenu
			//
			this.HandPressBookCreateVisualMaterialsMenu.Name = "HandPressBookCreateVisualMaterialsMenu";
			this.HandPressBookCreateVisualMaterialsMenu.Text = "Visual Materials";
			this.HandPressBookCreateVisualMaterialsMenu.Click += new System.EventHandler(this.HandPressBookCreateVisualMaterialsMenu_Click);
			//
			// HandPressBookDeriveNewHandPressBookRecordMenu
			//
			this.HandPressBookDeriveNewHandPressBookRecordMenu.Name = "HandPressBookDeriveNewHandPressBookRecordMenu";
			this.HandPressBookDeriveNewHandPressBookRecordMenu.Text = "Derive New Hand Press Book Record";
			this.HandPressBookDeriveNewHandPressBookRecordMenu.Click += new System.EventHandler(this.HandPressBookDeriveNewHandPressBookRecordMenu_Click);
			//
			// HandPressBookBatchMenu
			//
			this.HandPressBookBatchMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.HandPressBookBatchEnterSearchKeysMenu,
				this.HandPressBookBatchProcessBatchMenu,
				this.HandPressBookBatchViewReportsMenu});
			this.HandPressBookBatchMenu.Name = "HandPressBookBatchMenu";
			this.HandPressBookBatchMenu.Text = "Batch";
			//
			// HandPressBookBatchEnterSearchKeysMenu
			//
			this.HandPressBookBatchEnterSearchKeysMenu.Name = "HandPressBookBatchEnterSearchKeysMenu";
			this.HandPressBookBatchEnterSearchKeysMenu.Text = "Enter Search Keys";
			this.HandPressBookBatchEnterSearchKeysMenu.Click += new System.EventHandler(this.HandPressBookBatchEnterSearchKeysMenu_Click);
			//
			// HandPressBookBatchProcessBatchMenu
			//
			this.HandPressBookBatchProcessBatchMenu.Name = "HandPressBookBatchProcessBatchMenu";
			this.HandPressBookBatchProcessBatchMenu.Text = "Process Batch";
			this.HandPressBookBatchProcessBatchMenu.Click += new System.EventHandler(this.HandPressBookBatchProcessBatchMenu_Click);
			//
			// HandPressBookBatchViewReportsMenu
			//
			this.HandPressBookBatchViewReportsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.HandPressBookBatchViewReportsSearchReportMenu,
				this.HandPressBookBatchViewReportsExportReportMenu,
				this.HandPressBookBatchViewReportsLabelPrintReportMenu,
				this.HandPressBookBatchViewReportsRecordActionReportMenu});
			this.HandPressBookBatchViewReportsMenu.Name = "HandPressBookBatchViewReportsMenu";
			this.HandPressBookBatchViewReportsMenu.Text = "View Reports";
			//
			// HandPressBookBatchViewReportsSearchReportMenu
			//
			this.HandPressBookBatchViewReportsSearchReportMenu.Name = "HandPressBookBatchViewReportsSearchReportMenu";
			this.HandPressBookBatchViewReportsSearchReportMenu.Text = "Search Report";
			this.HandPressBookBatchViewReportsSearchReportMenu.Click += new System.EventHandler(this.HandPressBookBatchViewReportsSearchReportMenu_Click);
			//
			// HandPressBookBatchViewReportsExportReportMenu
			//
			this.HandPressBookBatchViewReportsExportReportMenu.Name = "HandPressBookBatchViewReportsExportReportMenu";
			this.HandPressBookBatchViewReportsExportReportMenu.Text = "Export Report";
			this.HandPressBookBatchViewReportsExportReportMenu.Click += new System.EventHandler(this.HandPressBookBatchViewReportsExportReportMenu_Click);
			//
			// HandPressBookBatchViewReportsLabelPrintReportMenu
			//
			this.HandPressBookBatchViewReportsLabelPrintReportMenu.Name = "HandPressBookBatchViewReportsLabelPrintReportMenu";
			this.HandPressBookBatchViewReportsLabelPrintReportMenu.Text = "Label Print Report";
			this.HandPressBookBatchViewReportsLabelPrintReportMenu.Click += new System.EventHandler(this.HandPressBookBatchViewReportsLabelPrintReportMenu_Click);
			//
			// HandPressBookBatchViewReportsRecordActionReportMenu
			//
			this.HandPressBookBatchViewReportsRecordActionReportMenu.Name = "HandPressBookBatchViewReportsRecordActionReportMenu";
			this.HandPressBookBatchViewReportsRecordActionReportMenu.Text = "Record Action Report";
			this.HandPressBookBatchViewReportsRecordActionReportMenu.Click += new System.EventHandler(this.HandPressBookBatchViewReportsRecordActionReportMenu_Click);
			//
			// HandPressBookShowMenu
			//
			this.HandPressBookShowMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.HandPressBookShowByLocalSaveFileStatusMenu,
				this.HandPressBookShowByOnlineSaveFileStatusMenu});
			this.HandPressBookShowMenu.Name = "HandPressBookShowMenu";
			this.HandPressBookShowMenu.Text = "Show";
			//
			// HandPressBookShowByLocalSaveFileStatusMenu
			//
			this.HandPressBookShowByLocalSaveFileStatusMenu.Name = "HandPressBookShowByLocalSaveFileStatusMenu";
			this.HandPressBookShowByLocalSaveFileStatusMenu.Text = "By Local Save File Status";
			this.HandPressBookShowByLocalSaveFileStatusMenu.Click += new System.EventHandler(this.HandPressBookShowByLocalSaveFileStatusMenu_Click);
			//
			// HandPressBookShowByOnlineSaveFileStatusMenu
			//
			this.HandPressBookShowByOnlineSaveFileStatusMenu.Name = "HandPressBookShowByOnlineSaveFileStatusMenu";
			this.HandPressBookShowByOnlineSaveFileStatusMenu.Text = "By Online Save File Status";
			this.HandPressBookShowByOnlineSaveFileStatusMenu.Click += new System.EventHandler(this.HandPressBookShowByOnlineSaveFileStatusMenu_Click);
			//
			// HandPressBookAddToHandPressBookDatabaseMenu
			//
			this.HandPressBookAddToHandPressBookDatabaseMenu.Name = "HandPressBookAddToHandPressBookDatabaseMenu";
			this.HandPressBookAddToHandPressBookDatabaseMenu.Text = "Add To Hand Press Book Database";
			this.HandPressBookAddToHandPressBookDatabaseMenu.Click += new System.EventHandler(this.HandPressBookAddToHandPressBookDatabaseMenu_Click);
			//
			// ViewLinkedFieldsMenu
			//
			this.ViewLinkedFieldsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.ViewLinkedFieldsLatinScriptOnlyMenu,
				this.ViewLinkedFieldsOtherScriptsOnlyMenu,
				this.ViewLinkedFieldsBothMenu});
			this.ViewLinkedFieldsMenu.Name = "ViewLinkedFieldsMenu";
			this.ViewLinkedFieldsMenu.Text = "Linked Fields";
			//
			// ViewLinkedFieldsLatinScriptOnlyMenu
			//
			this.ViewLinkedFieldsLatinScriptOnlyMenu.Name = "ViewLinkedFieldsLatinScriptOnlyMenu";
			this.ViewLinkedFieldsLatinScriptOnlyMenu.Text = "Latin Script Only";
			this.ViewLinkedFieldsLatinScriptOnlyMenu.Click += new System.EventHandler(this.ViewLinkedFieldsLatinScriptOnlyMenu_Click);
			//
			// ViewLinkedFieldsOtherScriptsOnlyMenu
			//
			this.ViewLinkedFieldsOtherScriptsOnlyMenu.Name = "ViewLinkedFieldsOtherScriptsOnlyMenu";
			this.ViewLinkedFieldsOtherScriptsOnlyMenu.Text = "Other Scripts Only";
			this.ViewLinkedFieldsOtherScriptsOnlyMenu.Click += new System.EventHandler(this.ViewLinkedFieldsOtherScriptsOnlyMenu_Click);
			//
			// ViewLinkedFieldsBothMenu
			//
			this.ViewLinkedFieldsBothMenu.Name = "ViewLinkedFieldsBothMenu";
			this.ViewLinkedFieldsBothMenu.Text = "Both";
			this.ViewLinkedFieldsBothMenu.Click += new System.EventHandler(this.ViewLinkedFieldsBothMenu_Click);
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			this.toolStripSeparator12.Name = "toolStripSeparator12";
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator50.Name = "toolStripSeparator50";
			this.toolStripSeparator14.Name = "toolStripSeparator14";
			this.toolStripSeparator44.Name = "toolStripSeparator44";
			this.toolStripSeparator45.Name = "toolStripSeparator45";
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator16.Name = "toolStripSeparator16";
			this.toolStripSeparator17.Name = "toolStripSeparator17";
			this.toolStripSeparator48.Name = "toolStripSeparator48";
			this.toolStripSeparator56.Name = "toolStripSeparator56";
			this.toolStripSeparator55.Name = "toolStripSeparator55";
			this.toolStripSeparator59.Name = "toolStripSeparator59";
			this.toolStripSeparator39.Name = "toolStripSeparator39";
			this.toolStripSeparator38.Name = "toolStripSeparator38";
			this.toolStripSeparator37.Name = "toolStripSeparator37";
			this.toolStripSeparator36.Name = "toolStripSeparator36";
			this.toolStripSeparator58.Name = "toolStripSeparator58";
			this.toolStripSeparator43.Name = "toolStripSeparator43";
			this.toolStripSeparator42.Name = "toolStripSeparator42";
			this.toolStripSeparator40.Name = "toolStripSeparator40";
			this.toolStripSeparator41.Name = "toolStripSeparator41";
			this.toolStripSeparator46.Name = "toolStripSeparator46";
			this.toolStripSeparator18.Name = "toolStripSeparator18";
			this.toolStripSeparator19.Name = "toolStripSeparator19";
			this.toolStripSeparator20.Name = "toolStripSeparator20";
			this.toolStripSeparator21.Name = "toolStripSeparator21";
			this.toolStripSeparator22.Name = "toolStripSeparator22";
			this.toolStripSeparator24.Name = "toolStripSeparator24";
			this.toolStripSeparator25.Name = "toolStripSeparator25";
			this.toolStripSeparator57.Name = "toolStripSeparator57";
			this.toolStripSeparator47.Name = "toolStripSeparator47";
			this.toolStripSeparator26.Name = "toolStripSeparator26";
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator23.Name = "toolStripSeparator23";
			this.toolStripSeparator27.Name = "toolStripSeparator27";
			this.toolStripSeparator28.Name = "toolStripSeparator28";
			this.toolStripSeparator29.Name = "toolStripSeparator29";
			this.toolStripSeparator30.Name = "toolStripSeparator30";
			this.toolStripSeparator31.Name = "toolStripSeparator31";
			this.toolStripSeparator32.Name = "toolStripSeparator32";
			this.toolStripSeparator33.Name = "toolStripSeparator33";
			this.toolStripSeparator13.Name = "toolStripSeparator13";
			this.toolStripSeparator34.Name = "toolStripSeparator34";
			this.toolStripSeparator35.Name = "toolStripSeparator35";			//
			// tsWCSearchSplitButton
			//
			this.tsWCSearchSplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.clearWCSearchHistoryToolStripMenuItem,
				this.displayResultsUsingGLIMIRClusteringToolStripMenuItem});
			this.tsWCSearchSplitButton.Name = "tsWCSearchSplitButton";
			this.tsWCSearchSplitButton.Text = "Search";
			this.tsWCSearchSplitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsWCSearchSplitButton.ButtonClick += new System.EventHandler(this.tsWCSearchButton_Click);
			this.tsWCSearchSplitButton.DropDownOpening += new System.EventHandler(this.tsWCSearchSplitButton_DropDownOpening);
			this.clearWCSearchHistoryToolStripMenuItem.Name = "clearWCSearchHistoryToolStripMenuItem";
			this.clearWCSearchHistoryToolStripMenuItem.Text = "Clear History";
			this.clearWCSearchHistoryToolStripMenuItem.Click += new System.EventHandler(this.clearWCSearchHistoryToolStripMenuItem_Click);
			this.displayResultsUsingGLIMIRClusteringToolStripMenuItem.Name = "displayResultsUsingGLIMIRClusteringToolStripMenuItem";
			this.displayResultsUsingGLIMIRClusteringToolStripMenuItem.Text = "Display Results Using GLIMIR Clustering";
			this.displayResultsUsingGLIMIRClusteringToolStripMenuItem.Click += new System.EventHandler(this.displayResultsUsingGLIMIRClusteringToolStripMenuItem_Click);
			//
			// tsWCSearchQueryBox
			//
			this.tsWCSearchQueryBox.Name = "tsWCSearchQueryBox";
			this.tsWCSearchQueryBox.Size = new System.Drawing.Size(250, 23);
			this.tsWCSearchQueryBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tsWCSearchQueryBox_KeyDown);
			this.tsWCSearchQueryBox.Click += new System.EventHandler(this.SetWCQuickSearchInsertionPoint);
			this.tsWCSearchQueryBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SetWCQuickSearchInsertionPoint);
			this.tsWCSearchQueryBox.Enter += new System.EventHandler(this.SetWCQuickSearchInsertionPoint);
			//
			// WCQuickTSALAEntryButton
			//
			this.WCQuickTSALAEntryButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.clearWCQuickALAHistoryToolStripMenu});
			this.WCQuickTSALAEntryButton.Name = "WCQuickTSALAEntryButton";
			this.WCQuickTSALAEntryButton.Text = "ALA";
			this.WCQuickTSALAEntryButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.WCQuickTSALAEntryButton.ButtonClick += new System.EventHandler(this.tsALAEntryButton_ButtonClick);
			this.clearWCQuickALAHistoryToolStripMenu.Name = "clearWCQuickALAHistoryToolStripMenu";
			this.clearWCQuickALAHistoryToolStripMenu.Text = "Clear History";
			this.clearWCQuickALAHistoryToolStripMenu.Click += new System.EventHandler(this.clearWCQuickALAHistoryToolStripMenu_Click);
			//
			// WCSearchToolStrip
			//
			this.WCSearchToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tsWCSearchQueryBox,
				this.tsWCSearchSplitButton,
				this.WCQuickTSALAEntryButton});
			this.WCSearchToolStrip.Name = "WCSearchToolStrip";
			this.WCSearchToolStrip.Text = "WorldCat Quick Search";
			//
			// QuickToolsToolStrip
			//
			this.QTTextStringsSplitButton.Name = "QTTextStringsSplitButton";
			this.QTTextStringsSplitButton.Text = "Text Strings";
			this.QTTextStringsSplitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.QTUserToolsSplitButton.Name = "QTUserToolsSplitButton";
			this.QTUserToolsSplitButton.Text = "User Tools";
			this.QTUserToolsSplitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.QuickToolsToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.QTTextStringsSplitButton,
				this.QTUserToolsSplitButton});
			this.QuickToolsToolStrip.Name = "QuickToolsToolStrip";
			this.QuickToolsToolStrip.Text = "Quick Tools";
			//
			// CJKEntryToolStrip
			//
			this.CJKCodeLabel.Name = "CJKCodeLabel";
			this.CJKCodeLabel.Text = "CJK";
			this.InputMethodDropButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tsangChienTCToolStripMenuItem,
				this.wadeGilesWGToolStripMenuItem,
				this.pinyinPYToolStripMenuItem,
				this.modifiedHepburnHPToolStripMenuItem,
				this.mcCuneReischauerMRToolStripMenuItem});
			this.InputMethodDropButton.Name = "InputMethodDropButton";
			this.InputMethodDropButton.Text = "Input";
			this.tsangChienTCToolStripMenuItem.Name = "tsangChienTCToolStripMenuItem";
			this.tsangChienTCToolStripMenuItem.Text = "Tsang-Chien (TC)";
			this.tsangChienTCToolStripMenuItem.Click += new System.EventHandler(this.CJKEntryInputMethod_Click);
			this.wadeGilesWGToolStripMenuItem.Name = "wadeGilesWGToolStripMenuItem";
			this.wadeGilesWGToolStripMenuItem.Text = "Wade-Giles (WG)";
			this.wadeGilesWGToolStripMenuItem.Click += new System.EventHandler(this.CJKEntryInputMethod_Click);
			this.pinyinPYToolStripMenuItem.Name = "pinyinPYToolStripMenuItem";
			this.pinyinPYToolStripMenuItem.Text = "Pinyin (PY)";
			this.pinyinPYToolStripMenuItem.Click += new System.EventHandler(this.CJKEntryInputMethod_Click);
			this.modifiedHepburnHPToolStripMenuItem.Name = "modifiedHepburnHPToolStripMenuItem";
			this.modifiedHepburnHPToolStripMenuItem.Text = "Modified Hepburn (HP)";
			this.modifiedHepburnHPToolStripMenuItem.Click += new System.EventHandler(this.CJKEntryInputMethod_Click);
			this.mcCuneReischauerMRToolStripMenuItem.Name = "mcCuneReischauerMRToolStripMenuItem";
			this.mcCuneReischauerMRToolStripMenuItem.Text = "McCune-Reischauer (MR)";
			this.mcCuneReischauerMRToolStripMenuItem.Click += new System.EventHandler(this.CJKEntryInputMethod_Click);
			this.toolStripDropDownButton2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.chineseCCToolStripMenuItem,
				this.hirakanaJHToolStripMenuItem,
				this.katakanaJKToolStripMenuItem,
				this.hangulKHToolStripMenuItem});
			this.toolStripDropDownButton2.Name = "toolStripDropDownButton2";
			this.toolStripDropDownButton2.Text = "Script";
			this.chineseCCToolStripMenuItem.Name = "chineseCCToolStripMenuItem";
			this.chineseCCToolStripMenuItem.Text = "Chinese (CC)";
			this.chineseCCToolStripMenuItem.Click += new System.EventHandler(this.CJKEntryInputMethod_Click);
			this.hirakanaJHToolStripMenuItem.Name = "hirakanaJHToolStripMenuItem";
			this.hirakanaJHToolStripMenuItem.Text = "Hiragana (JH)";
			this.hirakanaJHToolStripMenuItem.Click += new System.EventHandler(this.CJKEntryInputMethod_Click);
			this.katakanaJKToolStripMenuItem.Name = "katakanaJKToolStripMenuItem";
			this.katakanaJKToolStripMenuItem.Text = "Katakana (JK)";
			this.katakanaJKToolStripMenuItem.Click += new System.EventHandler(this.CJKEntryInputMethod_Click);
			this.hangulKHToolStripMenuItem.Name = "hangulKHToolStripMenuItem";
			this.hangulKHToolStripMenuItem.Text = "Hangul (KH)";
			this.hangulKHToolStripMenuItem.Click += new System.EventHandler(this.CJKEntryInputMethod_Click);
			this.CJKInputCombo.Name = "CJKInputCombo";
			this.CJKInputCombo.Size = new System.Drawing.Size(120, 23);
			this.CJKInputCombo.Enter += new System.EventHandler(this.CJKInputCombo_Enter);
			this.CJKInputCombo.KeyUp += new System.Windows.Forms.KeyEventHandler(this.CJKInputCombo_KeyUp);
			this.CJKInputCombo.Click += new System.EventHandler(this.CJKInputCombo_Click);
			this.CJKInputCombo.TextChanged += new System.EventHandler(this.CJKInputCombo_TextChanged);
			this.CJKInputCombo.SelectedIndexChanged += new System.EventHandler(this.CJKInputCombo_SelectedIndexChanged);
			this.CJKInputCombo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CJKInputCode_KeyDown);
			this.CJKEntrySearchButton.Name = "CJKEntrySearchButton";
			this.CJKEntrySearchButton.Text = "Search";
			this.CJKEntrySearchButton.Click += new System.EventHandler(this.CJKEntrySearchButton_Click);
			this.ResultsSplitButton.Name = "ResultsSplitButton";
			this.ResultsSplitButton.Text = " ";
			this.ResultsSplitButton.ButtonClick += new System.EventHandler(this.CJKInputCodeClick);
			this.CJKEntryTSALAEntrySplitButton.Name = "CJKEntryTSALAEntrySplitButton";
			this.CJKEntryTSALAEntrySplitButton.Text = "ALA";
			this.CJKEntryTSALAEntrySplitButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.CJKEntryTSALAEntrySplitButton.ButtonClick += new System.EventHandler(this.tsALAEntryButton_ButtonClick);
			this.toolStripSeparator15.Name = "toolStripSeparator15";
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.CJKEntryToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.CJKCodeLabel,
				this.InputMethodDropButton,
				this.toolStripDropDownButton2,
				this.CJKInputCombo,
				this.CJKEntrySearchButton,
				this.toolStripSeparator15,
				this.ResultsSplitButton,
				this.toolStripSeparator1,
				this.CJKEntryTSALAEntrySplitButton});
			this.CJKEntryToolStrip.Name = "CJKEntryToolStrip";
			this.CJKEntryToolStrip.Text = "CJK Entry";
			//
			// ClientToolStrip, ClientToolStrip2 (their buttons are made by InitToolbar)
			//
			this.ClientToolStrip.Name = "ClientToolStrip";
			this.ClientToolStrip.Text = "Client";
			this.ClientToolStrip2.Name = "ClientToolStrip2";
			this.ClientToolStrip2.Text = "Client 2";
			this.mergeToolStripMenuItem.Name = "mergeToolStripMenuItem";
			this.mergeToolStripMenuItem.Text = "Merge";
			//
			// toolStripPanelTop, toolStripPanelBottom, toolStripPanelLeft, toolStripPanelRight
			//
			this.toolStripPanelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.toolStripPanelTop.Name = "toolStripPanelTop";
			this.toolStripPanelTop.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.toolStripPanelTop.Controls.Add(this.ClientToolStrip);
			this.toolStripPanelTop.Controls.Add(this.ClientToolStrip2);
			this.toolStripPanelTop.Controls.Add(this.WCSearchToolStrip);
			this.toolStripPanelTop.Controls.Add(this.QuickToolsToolStrip);
			this.toolStripPanelTop.Controls.Add(this.CJKEntryToolStrip);
			this.toolStripPanelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.toolStripPanelBottom.Name = "toolStripPanelBottom";
			this.toolStripPanelBottom.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.toolStripPanelLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.toolStripPanelLeft.Name = "toolStripPanelLeft";
			this.toolStripPanelLeft.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.toolStripPanelRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.toolStripPanelRight.Name = "toolStripPanelRight";
			this.toolStripPanelRight.Orientation = System.Windows.Forms.Orientation.Vertical;
			//
			// AppStatusBar: list position, record status, workflow, source, institution, edited, time-out, insert mode
			//
			this.StatusX_of_X.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.StatusX_of_X.Name = "StatusX_of_X";
			this.StatusMyStatus.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.StatusMyStatus.Name = "StatusMyStatus";
			this.StatusWorkflow.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.StatusWorkflow.Name = "StatusWorkflow";
			this.StatusSource.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.StatusSource.Name = "StatusSource";
			this.StatusInstCode.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.StatusInstCode.Name = "StatusInstCode";
			this.StatusEdited.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.StatusEdited.Name = "StatusEdited";
			this.StatusTimeOut.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.StatusTimeOut.Name = "StatusTimeOut";
			this.StatusInsertMode.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.StatusInsertMode.Name = "StatusInsertMode";
			this.AppStatusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.AppStatusBar.Name = "AppStatusBar";
			this.AppStatusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
				this.StatusX_of_X,
				this.StatusMyStatus,
				this.StatusWorkflow,
				this.StatusSource,
				this.StatusInstCode,
				this.StatusEdited,
				this.StatusTimeOut,
				this.StatusInsertMode});
			this.AppStatusBar.ShowPanels = true;
			this.AppStatusBar.Size = new System.Drawing.Size(1016, 22);
			//
			// ActionStatusBar: one panel per final action
			//
			this.StatusValidate.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.StatusValidate.Name = "StatusValidate";
			this.StatusUpdateHoldings.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.StatusUpdateHoldings.Name = "StatusUpdateHoldings";
			this.StatusProduce.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.StatusProduce.Name = "StatusProduce";
			this.StatusReplace.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.StatusReplace.Name = "StatusReplace";
			this.StatusDeleteHoldings.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.StatusDeleteHoldings.Name = "StatusDeleteHoldings";
			this.StatusSubmit.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.StatusSubmit.Name = "StatusSubmit";
			this.StatusExport.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.StatusExport.Name = "StatusExport";
			this.StatusLabel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.StatusLabel.Name = "StatusLabel";
			this.StatusReportError.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.StatusReportError.Name = "StatusReportError";
			this.ActionStatusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.ActionStatusBar.Name = "ActionStatusBar";
			this.ActionStatusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
				this.StatusValidate,
				this.StatusUpdateHoldings,
				this.StatusProduce,
				this.StatusReplace,
				this.StatusDeleteHoldings,
				this.StatusSubmit,
				this.StatusExport,
				this.StatusLabel,
				this.StatusReportError});
			this.ActionStatusBar.ShowPanels = true;
			this.ActionStatusBar.Size = new System.Drawing.Size(1016, 22);
			//
			// InactivityTimer: counts the idle seconds (InactivityTimer_Tick)
			//
			this.InactivityTimer.Enabled = true;
			this.InactivityTimer.Interval = 1000;
			this.InactivityTimer.Tick += new System.EventHandler(this.InactivityTimer_Tick);
			//
			// AppDesktop
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1016, 700);
			this.Controls.Add(this.toolStripPanelTop);
			this.Controls.Add(this.toolStripPanelLeft);
			this.Controls.Add(this.toolStripPanelRight);
			this.Controls.Add(this.toolStripPanelBottom);
			this.Controls.Add(this.ActionStatusBar);
			this.Controls.Add(this.AppStatusBar);
			this.Controls.Add(this.ConnexionMainMenuStrip);
			this.KeyPreview = true;
			this.MainMenuStrip = this.ConnexionMainMenuStrip;
			this.Name = "AppDesktop";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Connexion";
			this.Load += new System.EventHandler(this.AppDesktop_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.AppDesktop_Closing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleKeyDown);
			this.ConnexionMainMenuStrip.ResumeLayout(false);
			this.ConnexionMainMenuStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
