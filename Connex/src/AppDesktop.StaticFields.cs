/*
 * Holds the shared static state of the main desktop form: resource managers and culture for
 * localized text, profile settings, version strings, application paths, image and upload size
 * defaults, flags, and the lookup tables and enums used across the partial class. Every field here
 * is static, so one copy is shared by all AppDesktop instances and by other classes that read the
 * public ones, such as AttachDigitalContent, which calls m_MessageResourceMgr.GetString with m_ci.
 * Most reference fields are initialized to null, so each must be assigned before it is read.
 */
using System.Globalization;
using System.Resources;
using System.Windows.Forms;

using UtilityLib;

namespace Connex
{
    internal partial class AppDesktop : System.Windows.Forms.Form
    {
        /// <summary>
        /// The three resource managers are only declared here. Each stays null until assigned, and
        /// calling GetString on a null one throws NullReferenceException.
        /// </summary>
        private static System.Resources.ResourceManager m_ResourceMgr = null;
        public static ProfileSettings m_ProfileSettings = null;
        public static System.Resources.ResourceManager m_SystemResourceMgr = null;
        public static System.Resources.ResourceManager m_MessageResourceMgr = null;
        /// <summary>
        /// The culture is passed to the GetString calls, as in AttachDigitalContent.
        /// ResourceManager.GetString treats a null culture as the current UI culture, so while this
        /// stays null, lookups follow the thread's UI language.
        /// </summary>
        public static CultureInfo m_ci = null;
        /// <summary>
        /// The version strings start null and are public, so any class can set them or read them
        /// before they are set.
        /// </summary>
        public static string m_sClientVersion = null;
        public static string m_sOSVersion = null;
        /// <summary>
        /// The name and path strings for the application, its data, profiles, help and executable
        /// all start null. Being static, a value set once is seen by every reader in the process.
        /// </summary>
        private static string m_sAppName = null;
        private static string m_sOldAppDataPath = null;
        private static string m_sAppConnexPath = null;
        private static string m_sAppDataPath = null;
        private static string m_sAppProfilesPath = null;
        private static string m_sAppHelpPath = null;
        private static string m_sAppHelpPathFileName = null;
        private static string m_sAppCurrentProfileName = null;
        private static string m_sAppCurrentProfilePath = null;
        private static string m_sAppExePath = null;
        private static string m_sExportConnects = null;
        /// <summary>
        /// The tick count is public and mutable and starts at 0.
        /// </summary>
        public static int m_nInactivityTimerTicks = 0;
        /// <summary>
        /// The splash screen stays null until one is created. m_bShowSplash below defaults to true.
        /// </summary>
        private static SplashScreen m_SplashScreen = null;
        /// <summary>
        /// These defaults are public static but neither readonly nor const, so any code can change
        /// them at run time.
        /// </summary>
        public static int DEFAULT_MAX_CCP_UPLOAD = 512000;
        public static int DEFAULT_MAX_CCP_FILE_UPLOAD = 50000;
        public static int DEFAULT_IMAGE_WIDTH = 19;
        public static int DEFAULT_IMAGE_HEIGHT = 17;
        /// <summary>
        /// Static field initializers run in textual order, so the large sizes are computed once
        /// from the values above: 2 × 19 = 38 wide and 2 × 17 = 34 high. If these lines were moved
        /// above DEFAULT_IMAGE_WIDTH and DEFAULT_IMAGE_HEIGHT, they would be computed from 0. Later
        /// changes to the base sizes do not update them.
        /// </summary>
        public static int DEFAULT_IMAGE_WIDTH_LARGE = 2 * DEFAULT_IMAGE_WIDTH;
        public static int DEFAULT_IMAGE_HEIGHT_LARGE = 2 * DEFAULT_IMAGE_HEIGHT;

        /// <summary>
        /// Both flags are private, so they change only inside AppDesktop. The Insert key is not
        /// ignored at start, and the splash screen is shown by default.
        /// </summary>
        private static bool m_bIgnoreInsertKey = false;
        private static bool m_bShowSplash = true;

        /// <summary>
        /// The value 10 matches the ten user-tool entries, ToolsUserTools1Menu through
        /// ToolsUserTools10Menu, in m_asMenuItemEnglishText. The count is public and not const, so
        /// it can be changed at run time.
        /// </summary>
        public static int NUM_USERTOOLS = 10;

        /// <summary>
        /// Values are explicit and start at 1, so 0 is not a named member and
        /// default(DevServiceTypes) matches none of them. Last is 11, one past ClassifyUI, so a
        /// loop from MainService while the value is below Last covers every named service. A new
        /// member has to go before Last, and Last must be renumbered to stay one greater.
        /// </summary>
        internal enum DevServiceTypes
        {
            MainService = 1,
            Color = 2,
            ValidationService = 3,
            ExtractionService = 4,
            UploadService = 5,
            CrosswalkService = 6,
            CONTENTdmService = 7,
            HarvesterService = 8,
            ClassifyService = 9,
            ClassifyUI = 10,
            Last = 11
        };
        /// <summary>
        /// The entries are menu identifiers written in English. They are grouped by top-level menu
        /// in the order File, Cataloging, Authorities, HandPressBook, Edit, Action, Batch, View,
        /// Tools, Window and Help, followed by further prefixed groups and finally four Merge
        /// entries. The array is built once when the type initializes. Only the reference is
        /// static, so its elements can still be reassigned. Inserting a name shifts the index of
        /// every later entry, so any lookup by position changes with it.
        /// </summary>
        internal static string[] m_asMenuItemEnglishText =
{"FileLogonMenu","FileLogoffMenu","FilePrintMenu" ,"FilePrintListMenu" ,"FilePrintLabelsMenu" ,"FilePrintAccessionsListMenu" 
,"FileLocalFileManagerMenu","FileImportRecordsMenu" ,"FileExitMenu","CatalogingSearchWorldCatMenu" ,"CatalogingSearchOnlineSaveFileMenu" 
,"CatalogingSearchOnlineConstantDataMenu" ,"CatalogingSearchLocalSaveFileMenu" ,"CatalogingSearchLocalConstantDataMenu" 
,"CatalogingBrowseWorldCatMenu" ,"CatalogingCreateSingleRecordBooksMenu" ,"CatalogingCreateSingleRecordComputerFilesMenu" 
,"CatalogingCreateSingleRecordContinuingResourcesMenu" ,"CatalogingCreateSingleRecordMapsMenu" ,"CatalogingCreateSingleRecordMixedMaterialsMenu" 
,"CatalogingCreateSingleRecordScoresMenu" ,"CatalogingCreateSingleRecordSoundRecordingsMenu" ,"CatalogingCreateSingleRecordVisualMaterialsMenu" 
,"CatalogingCreateConstantDataMenu" ,"CatalogingShowByOnlineSaveFileStatusMenu" ,"CatalogingShowByLocalSaveFileStatusMenu" 
,"CatalogingShowDefaultOnlineConstantDataMenu" ,"CatalogingShowDefaultLocalConstantDataMenu" ,"AuthoritiesSearchLCNamesAndSubjectsMenu" 
,"AuthoritiesSearchLCNamesAndSubjectsHistoryMenu" ,"AuthoritiesSearchOnlineSaveFileMenu" ,"AuthoritiesSearchOnlineConstantDataMenu" 
,"AuthoritiesSearchLocalSaveFileMenu" ,"AuthoritiesSearchLocalConstantDataMenu" ,"AuthoritiesBrowseLCNamesAndSubjectsMenu" 
,"AuthoritiesBrowseLCNamesAndSubjectsHistoryMenu" ,"AuthoritiesCreateSingleRecordBlankRecordMenu" ,"AuthoritiesCreateSingleRecordConferenceNameMenu" 
,"AuthoritiesCreateSingleRecordCorporateNameMenu" ,"AuthoritiesCreateSingleRecordFamilyMenu" ,"AuthoritiesCreateSingleRecordGeographicsMenu" 
,"AuthoritiesCreateSingleRecordNameTitleMenu" ,"AuthoritiesCreateSingleRecordPersonalNameMenu" ,"AuthoritiesCreateSingleRecordSeriesMenu" 
,"AuthoritiesCreateSingleRecordUniformTitleMenu" ,"AuthoritiesCreateConstantDataMenu" ,"AuthoritiesShowByOnlineSaveFileStatusMenu" 
,"AuthoritiesShowDefaultOnlineConstantDataMenu" ,"AuthoritiesShowByLocalSaveFileStatusMenu" ,"AuthoritiesShowDefaultLocalConstantDataMenu" 
,"AuthoritiesShowLCDistributedVersionMenu" ,"AuthoritiesShowLCSupersededVersionsMenu" ,"HandPressBookSearchHandPressBookDatabaseMenu" 
,"HandPressBookSearchOnlineSaveFileMenu" ,"HandPressBookSearchLocalSaveFileMenu" ,"HandPressBookBrowseMenu" ,"HandPressBookCreateBooksMenu" 
,"HandPressBookCreateComputerFilesMenu" ,"HandPressBookCreateContinuingResourcesMenu" ,"HandPressBookCreateMapsMenu" ,"HandPressBookCreateMixedMaterialsMenu" 
,"HandPressBookCreateScoresMenu" ,"HandPressBookCreateSoundRecordingsMenu" ,"HandPressBookCreateVisualMaterialsMenu" 
,"HandPressBookShowByOnlineSaveFileStatusMenu" ,"HandPressBookShowByLocalSaveFileStatusMenu" ,"HandPressBookDeriveNewHandPressBookRecordMenu" 
,"HandPressBookAddToHandPressBookDatabaseMenu" ,"HandPressBookBatchEnterSearchKeysMenu" ,"HandPressBookBatchProcessBatchMenu" 
,"HandPressBookBatchViewReportsSearchReportMenu" ,"HandPressBookBatchViewReportsRecordActionReportMenu" ,"HandPressBookBatchViewReportsExportReportMenu" 
,"HandPressBookBatchViewReportsLabelPrintReportMenu" ,"EditValidateMenu" ,"EditMARC8CharactersVerifyMenu" ,"EditMARC8CharactersClearMenu" ,"EditMARC8CharactersConvertToMARC8CJKMenu" 
,"EditControlHeadingsAllMenu" ,"EditControlHeadingsSingleMenu" ,"EditControlHeadingsUncontrolSingleMenu" ,"EditControlHeadingsUncontrolAllMenu" 
,"EditLinkingFieldsLinkFieldsMenu" ,"EditLinkingFieldsUnlinkFieldsMenu" ,"EditInsertFromCitedRecordMenu" ,"EditTransliterateArabicMenu" ,"EditTransliteratePersianMenu" 
,"EditCutCopyPasteUndoMenu" ,"EditCutCopyPasteCutMenu" ,"EditCutCopyPasteCopyMenu" ,"EditCutCopyPasteCopyAsTextMenu" ,"EditCutCopyPastePasteMenu" 
,"EditCutCopyPastePasteUnformattedMenu" ,"EditCutCopyPasteCancelChangesMenu" ,"EditCutCopyPasteDeleteFieldMenu" ,"EditCutCopyPasteCopyFieldMenu" 
,"EditCutCopyPasteCopyControlNumberMenu" ,"EditFindReplaceMenu" ,"EditCutCopyPasteInsertBlankFieldAboveCurrentFieldMenu" 
,"EditCutCopyPasteInsertBlankFieldBelowCurrentFieldMenu" ,"EditCutCopyPasteMoveFieldUpMenu" ,"EditCutCopyPasteMoveFieldDownMenu" 
,"EditDeriveNewWorldCatRecordMenu" ,"EditDeriveNewConstantDataMenu" ,"EditConstantDataOnlineApplyDefaultMenu" ,"EditConstantDataOnlineApplyByNameMenu" 
,"EditConstantDataOnlineApplyFromListMenu" ,"EditConstantDataOnlineSetAsDefaultMenu" ,"EditConstantDataLocalApplyDefaultMenu" 
,"EditConstantDataLocalApplyByNameMenu" ,"EditConstantDataLocalApplyFromListMenu" ,"EditConstantDataLocalSetAsDefaultMenu" 
,"EditGuidedEntryEditMenu" ,"EditGuidedEntryInsert006BooksMenu" ,"EditGuidedEntryInsert006ComputerFilesMenu" ,"EditGuidedEntryInsert006ContinuingResourcesMenu" 
,"EditGuidedEntryInsert006MapsMenu" ,"EditGuidedEntryInsert006MixedMaterialsMenu" ,"EditGuidedEntryInsert006ScoresMenu" 
,"EditGuidedEntryInsert006SoundRecordingsMenu" ,"EditGuidedEntryInsert006VisualMaterialsMenu" ,"EditGuidedEntryInsert541Menu" 
,"EditGuidedEntryInsert583Menu" ,"EditEnterDiacriticsMenu" ,"EditReformatMenu" ,"EditPreviousRecordAreaMenu" ,"EditNextRecordAreaMenu" 
,"EditClassifyMenu" ,"ActionHoldingsUpdateHoldingsMenu" ,"ActionHoldingsProduceAndUpdateHoldingsMenu" ,"ActionHoldingsAlternateProduceAndUpdateMenu" 
,"ActionHoldingsDeleteHoldingsMenu" ,"ActionAddToAuthorityFileMenu" ,"ActionReportErrorMenu" ,"ActionSubmitForReviewMenu" ,"ActionRecallSubmittedRecordMenu" 
,"ActionLockWorldCatRecordMenu" ,"ActionReleaseRecordLockMenu" ,"ActionReplaceRecordMenu" ,"ActionReplaceAndUpdateHoldingsMenu" 
,"ActionLockLinkedAuthorityRecordMenu" ,"ActionSaveRecordToOnlineFileMenu" ,"ActionSaveRecordToLocalFileMenu" ,"ActionDeleteRecordMenu" 
,"ActionCopyRecordMenu" ,"ActionMoveRecordMenu" ,"ActionExportMenu" ,"ActionSetStatusMenu" ,"BatchEnterBibliographicSearchKeysMenu" ,"BatchEnterAuthoritySearchKeysMenu" 
,"BatchHoldingsByVELTARIXNumberMenu" ,"BatchProcessBatchMenu" ,"BatchViewReportsBibliographicSearchReportMenu" ,"BatchViewReportsBibliographicRecordActionReportMenu" 
,"BatchViewReportsBibliographicExportReportMenu" ,"BatchViewReportsLabelPrintReportMenu" ,"BatchViewReportsAuthoritySearchReportMenu" 
,"BatchViewReportsAuthorityRecordActionReportMenu" ,"BatchViewReportsAuthorityExportReportMenu" ,"BatchViewReportsHoldingsByVELTARIXNumberReportMenu" 
,"ViewLabelMenu" ,"ViewHoldingsDefaultMenu" ,"ViewHoldingsAllMenu" ,"ViewHoldingsStateMenu" ,"ViewHoldingsRegionalMenu" 
,"ViewUserInformationMenu" ,"ViewWelcomeMessageMenu" ,"ViewVELTARIXUsageStatisticsMenu" ,"ViewAssignedKeysMenu" ,"ViewVELTARIXFixedFieldTopMenu" 
,"ViewVELTARIXFixedFieldBottomMenu" ,"ViewVELTARIXFixedFieldDisplayAsVariableFieldMenu" ,"ViewLinkedFieldsLatinScriptOnlyMenu" ,"ViewLinkedFieldsOtherScriptsOnlyMenu" 
,"ViewLinkedFieldsBothMenu" ,"ViewStatusBarMenu" ,"ViewToolbarsClientMenu" ,"ViewToolbarsWorldCatQuickSearchMenu" ,"ViewToolbarsQuickToolsMenu" 
,"ViewToolbarsCJKEntryMenu" ,"ViewPinnedMenu" ,"ViewAlignRightMenu" ,"ViewNavigateRecordsAndListsBackMenu" ,"ViewNavigateRecordsAndListsForwardMenu" 
,"ViewNavigateRecordsAndListsPrevious100RecordsMenu" ,"ViewNavigateRecordsAndListsNext100RecordsMenu" ,"ViewNavigateRecordsAndListsPreviousGroupMenu" 
,"ViewNavigateRecordsAndListsNextGroupMenu" ,"ViewListTypeBriefMenu" ,"ViewListTypeTruncatedMenu" ,"ViewSortByAuthorMenu" ,"ViewSortByCategoryMenu" 
,"ViewSortByConstantDataNameMenu" ,"ViewSortByDateMenu" ,"ViewSortByMainEntryMenu" ,"ViewSortByTitleMenu" ,"ToolsTextStringsMenu" ,"ToolsKeymapsMenu" 
,"ToolsMacrosManageMenu" ,"ToolsMacrosStopMenu" ,"ToolsMacrosPauseRecordingMenu" ,"ToolsMacrosResumeRecordingMenu" ,"ToolsMacrosStopRecordingMenu" 
,"ToolsMacrosConverttoVersion3MacroFormatMenu" ,"ToolsOptionsMenu" ,"ToolsProfilesMenu" ,"ToolsToolbarEditorMenu" ,"ToolsZ3950ConnectMenu" ,"ToolsZ3950SearchMenu" 
,"ToolsZ3950DisconnectMenu" ,"ToolsCJKEDictionaryMenu" ,"ToolsFindInALibraryMenu" ,"ToolsLaunchLocalHoldingsMaintenanceMenu" ,"ToolsLaunchWebDeweyMenu" 
,"ToolsUserTools1Menu" ,"ToolsUserTools2Menu" ,"ToolsUserTools3Menu" ,"ToolsUserTools4Menu" ,"ToolsUserTools5Menu" ,"ToolsUserTools6Menu" ,"ToolsUserTools7Menu" 
,"ToolsUserTools8Menu" ,"ToolsUserTools9Menu" ,"ToolsUserTools10Menu" ,"ToolsUserToolsAssignMenu" ,"ToolsCheckSpellingMenu" ,"ToolsRDAToolkitMenu" 
,"WindowCascadeMenu" ,"WindowTileHorizontallyMenu" ,"WindowTileVerticallyMenu" ,"WindowArrangeIconsMenu" ,"WindowCloseWindowMenu" ,"WindowCloseAllMenu" 
,"HelpClientHelpMenu" ,"HelpMARCFieldHelpMenu" ,"HelpTutorialMenu" ,"HelpContactSupportMenu" ,"HelpUsefulWebLinksVELTARIXConnexionMenu" 
,"HelpUsefulWebLinksClientDocumentationMenu" ,"HelpUsefulWebLinksBibliographicFormatsAndStandardsMenu" ,"HelpUsefulWebLinksOCLCMARCRecordsMenu" 
,"HelpUsefulWebLinksVELTARIXClassifyWebServiceMenu" ,"HelpUsefulWebLinksClientKnownProblemsMenu" ,"HelpUsefulWebLinksWorldCatStatisticsMenu" 
,"HelpUsefulWebLinksRecordChangeRequestMenu" ,"HelpUsefulWebLinksVELTARIXSystemAlertsMenu" ,"HelpUsefulWebLinksAccessAndAuthorizationFormMenu" 
,"HelpLicenseAgreementMenu" ,"HelpAboutVELTARIXConnexionClientMenu" ,"VELTARIXDeleteRecordMenu" ,"VELTARIXSearchUserInformationMenu" ,"VELTARIXActiveLockInformationMenu" 
,"VELTARIXDumpCDFMenu" ,"MCSCatalogingSearchMenu" ,"MCSCatalogingSearchLocalFileMenu" ,"MCSCatalogingFetchWCRecordMenu" ,"MCSCatalogingFetchMCSCatRecordMenu" 
,"MCSCatalogingBatchEnterSearchKeysMenu" ,"MCSCatalogingBatchViewSearchReportMenu" ,"MCSCatalogingBatchViewActionReportMenu" 
,"MCSCatalogingBatchViewExportReportMenu","ECSCatalogingIngestRecordsMenu","ECSCatalogingReturnRecordsMenu" ,"MergeLinkBibDialogMenu" ,"MergeAddToLinkBibMenu" ,"MergeMergeMenu" ,"MergeCancelMergeMenu"};

        //______________________________________________________________________________________________________________________
        internal static string[,] m_saDevURLs = null;

        //______________________________________________________________________________________________________________
        public enum ViewLinkedFields
        {
            /// <summary>
            /// No values are given, so these members are 0, 1 and 2 in this order, and
            /// LatinScriptOnly is the default value of the enum. Reordering them changes the number
            /// behind any value kept as an integer.
            /// </summary>
            LatinScriptOnly,
            OtherScriptsOnly,
            BothLatinAndOther
        };

        //______________________________________________________________________________
        public enum WCSearchResultListType
        {
            /// <summary>
            /// The values are explicit, 0 to 3. Because eSystemDefaultList is 0, it is what an
            /// unset field of this type holds.
            /// </summary>
            eSystemDefaultList = 0,
            eBriefList = 1,
            eTruncatedList = 2,
            eFullRecord = 3
        };
    }
}
