using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using CatRecordLib;
using DataLib;
using OptionsLib;
using UtilityLib;
using MacroEventLib;
using KeymapsLib;
using Z3950SearchLib;
using LabelEditorLib;
using System.IO;
using Remoting;
using System.Runtime.InteropServices;
using System.Linq;
using System.Security.Policy;
using System.Text;
using System.Diagnostics;
using Microsoft.Samples.AppUpdater;
using System.Security.Permissions;
using System.Threading;

namespace Connex
{
	/// <summary>
	/// Main Windows form for VELTARIX Connexion Client.
	/// </summary>
	internal partial class AppDesktop : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.StatusBarPanel StatusX_of_X;
		internal System.Windows.Forms.StatusBarPanel StatusMyStatus;
		internal System.Windows.Forms.StatusBarPanel StatusWorkflow;
		internal System.Windows.Forms.StatusBarPanel StatusInstCode;
		internal System.Windows.Forms.StatusBarPanel StatusEdited;
		internal System.Windows.Forms.StatusBarPanel StatusTimeOut;
		internal System.Windows.Forms.StatusBarPanel StatusDeleteHoldings;
		internal System.Windows.Forms.StatusBarPanel StatusExport;
		internal System.Windows.Forms.StatusBarPanel StatusLabel;
		internal System.Windows.Forms.StatusBarPanel StatusProduce;
		internal System.Windows.Forms.StatusBarPanel StatusSubmit;
		internal System.Windows.Forms.StatusBarPanel StatusReplace;
		internal System.Windows.Forms.StatusBarPanel StatusReportError;
		internal System.Windows.Forms.StatusBarPanel StatusUpdateHoldings;
		internal System.Windows.Forms.StatusBarPanel StatusValidate;
		internal System.Windows.Forms.StatusBarPanel StatusSource;
		internal System.Windows.Forms.StatusBarPanel StatusInsertMode;
		internal ConnexionStatusBar AppStatusBar;
		internal ConnexionStatusBar ActionStatusBar;
		/// <summary>
		/// Windows Forms timer, so its Tick runs on the UI thread and the handler can touch
		/// controls without Invoke. It only ticks while the message loop is running.
		/// </summary>
		private System.Windows.Forms.Timer m_LoadProfileTimer;

		/// <summary>
		/// Designer-managed container. Disposing it disposes every component the designer added to
		/// it, so components created in code are not covered unless they are added here.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>Current user information</summary>
		public UserInfo m_UserInfo;

		/// <summary>Program options</summary>
		public OptionsLib.Options m_Options;
		public OptionsLib.DialogSettings m_DialogSettings;
		public LocalFileManagerDlg m_LocalFileManager;
		public ClassifyForm m_ClassifyForm;
		public LinkBibDlg m_LinkBib;
		public IOmlCom m_Oml;
		public Keymaps m_Keymaps;
		public Keymap m_TerminalKeymap;
		public HostSession m_HostSession;
		public LocalDBUI m_LocalDbUI;
		public RecordManager m_RecordManager;
		public ListManager m_ListManager;
		public FinalActions m_FinalActions;
		public RemotingMgr m_RemotingMgr;
		public OptionsDlg.enumTabPages m_eOptionsSelPage;
		public Z3950Search m_Z3950Search;
		internal bool m_bLogoffInProgress;
		public LabelEditorLib.LabelEditView m_BatchLabelPrinter;

		// Note: This is not a real state flag. The final window state of the toolbar editor dlg
		// will only be active if the user applies the changes.
		// We need to know if the editor dlg is open to determine whether to activate it
		// if the toolbar button is pressed, instead of opening a duplicate editor dlg.(PR3323).
		internal bool m_bToolbarEditorOpen;

		private bool m_bPrintFromToolbar;				// (PR1868). If true, the print request is coming
														// directly from the toolbar, instead of from the menu option.

		private bool m_bInvokedFromKeyMap;				// If true, the function is invoked via a key and not the menu options.

		/// <summary> Patha to the Text Strings txt files </summary>
		private string m_sTextStringsPath;

		/// <summary> The place where bitmaps may be found, if used on the mapped drive. </summary>
		private string m_sBitmapDir;

		/// <summary>
		/// Adjustable size of toolbar images, in pixels
		/// </summary>
		private Size m_ToolbarImageSize;

		/// <summary>
		/// The appearance of an "empty" toolbar button when there is no bitmap available.
		/// </summary>
		private Image m_ToolbarDefaultImage;

		/// <summary>
		/// Full filename of the user's current settings file (eg. c:\program files\veltarix\connexion\xml\username.xml).
		/// </summary>
		private string m_sUserSettingsFile;

		/// <summary> The cultures that we support for the UI </summary>
		private const int m_nNumCulturesSupported = 10;

		/// <summary> Currently selected Language </summary>
		private string m_sCurrentSelectedLanguage;

		/// <summary> Previously used value in the Find string </summary>
		private string m_sPreviousFindString;

		/// <summary> Previously used value in the Replace string </summary>
		private string m_sPreviousReplaceString;

		/// <summary>
		/// Whether to show the CJK entry toolbar in addition to the others.
		/// </summary>
		private bool m_bShowToolbarCJKEntry;

		/// <summary> Handles the app updater error handling. The instantiation happens in this scope's form resize code so if it's in a 
		/// method, it becomes null once we exit that method.  </summary>
		private AppUpdaterEventListener m_AppUpdaterListener;

		internal string[] m_asMenuItemText;

		private MenuUpdateHandlers m_menuUpdateHandlers;

		/// <summary> The settings that determine our toolbar layout. </summary>
		private string m_sToolbarSetting;

		/// <summary>
		/// True if form is fully loaded, false if it isn't
		/// </summary>
		private bool m_bAppLoaded;

		/// <summary>
		/// The application has successfully set itself up.
		/// </summary>
		private bool m_bProfileLoaded;

		/// <summary>
		/// True if second toolbar got initialized. The first toolbar *always* has all the buttons,
		/// but the second toolbar can be added by the user.
		/// PR 5020
		/// </summary>
		private bool m_bToolbar2Initialized = false;

		/// <summary>
		/// The local Visual-C# backup of the InstCode to Map, so that we can track
		/// VELTARIX dataset updates
		/// </summary>
		private Hashtable m_InstHT;

		/// <summary>
		/// Where the EACC-to-Unicode translate tables will live once loaded.
		/// </summary>
		private Hashtable m_EACC2UnicodeHT;

		/// <summary>
		/// Where the Unicode-to-EACC translate tables will live once loaded.
		/// </summary>
		private Hashtable m_Unicode2EACCHT;

		/// <summary>
		/// For GUI refresh mode (the status bar at the moment).
		/// </summary>
		private bool m_bOnIdleStatusRefresh;

		/// <summary>
		/// This is a macro-recording variable. If true it means the macro
		/// recording process has been turned on and it is still in the
		/// process of being recorded.
		/// </summary>
		private bool m_bInMacroRecordingMode;

		/// <summary>
		/// True, if the client toolstrip can be arranged with two rows.  If false, we force a single row layout.
		/// This member is initialized when the client toolstrip gets created.
		/// </summary>
		private bool m_bClientToolStripTwoRows;

		// If the user last recorded a macro using delimited entry for non-Roman
		// languages, then set m_bPreviouslyUsedKeyboard to valid and set it to the
		// value contained in the macro book name <ACS>BOOKNAME<ASC>
		// (i.e. the non-Roman keyboard being used in the macro)
		// (If the user uses non-delimited entry, then m_bPreviouslyUsedKeyboard is set to null)
		private String m_bPreviouslyUsedKeyboard;
		// If the user last recorded a macro using delimited entry for non-Roman
		// script, then set m_nKeyCountUsingDelimiterKeyboard to the number
		// of non ASC, non ACS keys pressed in the macro
		private int m_nKeyCountUsingDelimiterKeyboard;
		// If the user last recorded a macro using delimited entry for non-Roman
		// script, then set m_bUsedDelimiter to true to indicate that the
		// user toggled the delimiters on and off
		private bool m_bUsedDelimiter;

		/// <summary>Dialog that holds Action | Add to Authority File using defaults.</summary>
		public ExtractMetadata m_ExtractMetadata;

		/// <summary>
		/// Public like the other dialog references, so code outside this form can read or replace
		/// it.
		/// </summary>
		public AttachDigitalContent m_AttachDigitalContent;

		/// <summary>
		/// Local values reflecting user settings for the VELTARIX Fixed Field toolbar.
		/// </summary>
		internal const int VIEWOCLCFIXEDFIELDTOP = 0;        // VELTARIX Fixed Field optoins : show in the top (0)
		/// <summary>
		/// Together with the constants around it, this gives the numeric codes held in
		/// m_nViewVELTARIXFixedFieldState.
		/// </summary>
		internal const int VIEWOCLCFIXEDFIELDBOTTOM = 1;     // VELTARIX Fixed Field optoins : show in the bottom (1)
		internal const int VIEWOCLCFIXEDFIELDHIDE = 2;  	// VELTARIX Fixed Field optoins : hide (2)
		/// <summary>
		/// Expected to hold VIEWOCLCFIXEDFIELDTOP, VIEWOCLCFIXEDFIELDBOTTOM or
		/// VIEWOCLCFIXEDFIELDHIDE. The int type does not enforce that, so any other value matches
		/// none of the three.
		/// </summary>
		internal int m_nViewVELTARIXFixedFieldState;

		/// <summary>
		/// The list of user tools we currently have assigned.
		/// </summary>
		private UserToolDefinition[] m_UserTools;
		// Keep the form reference - there may be more than one
		private static System.Windows.Forms.Form m_CurrentForm = null;

		internal FindReplaceDlg m_FindReplaceDlg;
		internal ToolbarEditorDlg m_tbEditor;
		private TimeoutResetDlg m_TimeoutMsgDlg;
		/// <summary>
		/// A Process object wraps an operating-system handle that stays open until Dispose is
		/// called, even after the process has exited.
		/// </summary>
		private System.Diagnostics.Process _comServiceProcess;
		public ClientMetrics clientMetric;
		private System.Collections.Generic.IEnumerable<string> _convertedMacroBooks;
		/// <summary>
		/// Windows Forms timer, so inactivity is measured only while the UI thread is pumping
		/// messages. A long blocking call on that thread delays the Tick rather than firing it
		/// during the call.
		/// </summary>
		private System.Windows.Forms.Timer InactivityTimer;
		private Microsoft.Samples.AppUpdater.AppUpdater appUpdater;

		/// <summary>
		/// WorldCat results and the field at 255 use the same enum type but are stored separately,
		/// so changing one list style does not change the other.
		/// </summary>
		internal WCSearchResultListType m_eWCSearchResultsListChoice;

		internal bool m_bWCSearchDisplayIRsOnSingleHit;
		internal bool m_bWCSearchIncludeIRIndexes;
		internal bool m_bWCSearchSCIPIOOnly;
		internal bool m_bWCSearchGLIMIR;        // GLIMIR clustering
		internal WCSearchResultListType m_eZENDATRASearchResultsListChoice;

		/// <summary>
		/// Toolstrip that holds the main client tool buttons.
		/// </summary>
		private System.Windows.Forms.ToolStrip ClientToolStrip;
		private System.Windows.Forms.ToolBar toolBar2;

		private System.Windows.Forms.ToolStrip CJKEntryToolStrip;
		private System.Windows.Forms.ToolStripLabel CJKCodeLabel;
		private System.Windows.Forms.ToolStripSplitButton ResultsSplitButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
		private System.Windows.Forms.ToolStripDropDownButton InputMethodDropButton;
		private System.Windows.Forms.ToolStripMenuItem tsangChienTCToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem wadeGilesWGToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pinyinPYToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem modifiedHepburnHPToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mcCuneReischauerMRToolStripMenuItem;
		private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton2;
		private System.Windows.Forms.ToolStripMenuItem chineseCCToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem hirakanaJHToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem katakanaJKToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem hangulKHToolStripMenuItem;
		private System.Windows.Forms.ToolStripPanel toolStripPanelBottom;
		private System.Windows.Forms.ToolStripButton CJKEntrySearchButton;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripPanel toolStripPanelLeft;
		private System.Windows.Forms.ToolStrip WCSearchToolStrip; // Connex version 1.4d6 (PR1837): WorldCat search toolbar
		private System.Windows.Forms.ToolStripComboBox tsWCSearchQueryBox;
		private System.Windows.Forms.ToolStripPanel toolStripPanelTop;
		private System.Windows.Forms.ToolStripPanel toolStripPanelRight;
		private System.Windows.Forms.ToolStripSplitButton WCQuickTSALAEntryButton;
		private System.Windows.Forms.ToolStripSplitButton tsWCSearchSplitButton;
		private System.Windows.Forms.ToolStripMenuItem clearWCSearchHistoryToolStripMenuItem;
		private System.Windows.Forms.ToolStripSplitButton CJKEntryTSALAEntrySplitButton;
		private System.Windows.Forms.ToolStripComboBox CJKInputCombo;
		// Connex version 1.4d5 (PR1746): QuickTools toolbar
		private System.Windows.Forms.ToolStrip QuickToolsToolStrip;
		private System.Windows.Forms.ToolStripSplitButton QTTextStringsSplitButton;
		private System.Windows.Forms.MenuStrip ConnexionMainMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem FileMenu;
		private System.Windows.Forms.ToolStripMenuItem FileLogonMenu;
		private System.Windows.Forms.ToolStripMenuItem FileLogoffMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem FilePrintMenu;
		private System.Windows.Forms.ToolStripMenuItem FilePrintListMenu;
		private System.Windows.Forms.ToolStripMenuItem FilePrintLabelsMenu;
		private System.Windows.Forms.ToolStripMenuItem FilePrintAccessionsListMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem FileLocalFileManagerMenu;
		private System.Windows.Forms.ToolStripMenuItem FileImportRecordsMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripMenuItem FileExitMenu;
		private System.Windows.Forms.ToolStripMenuItem CatalogingMenu;
		private System.Windows.Forms.ToolStripMenuItem CatalogingSearchMenu;
		private System.Windows.Forms.ToolStripMenuItem CatalogingSearchWorldCatMenu;
		private System.Windows.Forms.ToolStripMenuItem CatalogingSearchOnlineSaveFileMenu;
		private System.Windows.Forms.ToolStripMenuItem CatalogingSearchOnlineConstantDataMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
		private System.Windows.Forms.ToolStripMenuItem CatalogingSearchLocalSaveFileMenu;
		private System.Windows.Forms.ToolStripMenuItem CatalogingSearchLocalConstantDataMenu;
		private System.Windows.Forms.ToolStripMenuItem CatalogingBrowseMenu;
		private System.Windows.Forms.ToolStripMenuItem CatalogingBrowseWorldCatMenu;
		private System.Windows.Forms.ToolStripMenuItem CatalogingCreateMenu;
		private System.Windows.Forms.ToolStripMenuItem CatalogingCreateSingleRecordMenu;
		private System.Windows.Forms.ToolStripMenuItem CatalogingCreateSingleRecordBooksMenu;
		private System.Windows.Forms.ToolStripMenuItem CatalogingCreateSingleRecordComputerFilesMenu;
		private System.Windows.Forms.ToolStripMenuItem CatalogingCreateSingleRecordContinuingResourcesMenu;
		private System.Windows.Forms.ToolStripMenuItem CatalogingCreateSingleRecordMapsMenu;
		private System.Windows.Forms.ToolStripMenuItem CatalogingCreateSingleRecordMixedMaterialsMenu;
		private System.Windows.Forms.ToolStripMenuItem CatalogingCreateSingleRecordScoresMenu;
		private System.Windows.Forms.ToolStripMenuItem CatalogingCreateSingleRecordSoundRecordingsMenu;
		private System.Windows.Forms.ToolStripMenuItem CatalogingCreateSingleRecordVisualMaterialsMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
		private System.Windows.Forms.ToolStripMenuItem CatalogingCreateConstantDataMenu;
		private System.Windows.Forms.ToolStripMenuItem CatalogingCreateExtractMetadataMenu;
		private System.Windows.Forms.ToolStripMenuItem CatalogingShowMenu;
		private System.Windows.Forms.ToolStripMenuItem CatalogingShowByOnlineSaveFileStatusMenu;
		private System.Windows.Forms.ToolStripMenuItem CatalogingShowDefaultOnlineConstantDataMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
		private System.Windows.Forms.ToolStripMenuItem CatalogingShowByLocalSaveFileStatusMenu;
		private System.Windows.Forms.ToolStripMenuItem CatalogingShowDefaultLocalConstantDataMenu;
		private System.Windows.Forms.ToolStripMenuItem AuthoritiesMenu;
		private System.Windows.Forms.ToolStripMenuItem AuthoritiesSearchMenu;
		private System.Windows.Forms.ToolStripMenuItem AuthoritiesSearchLCNamesAndSubjectsMenu;
		private System.Windows.Forms.ToolStripMenuItem AuthoritiesSearchOnlineSaveFileMenu;
		private System.Windows.Forms.ToolStripMenuItem AuthoritiesSearchOnlineConstantDataMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
		private System.Windows.Forms.ToolStripMenuItem AuthoritiesSearchLocalSaveFileMenu;
		private System.Windows.Forms.ToolStripMenuItem AuthoritiesSearchLocalConstantDataMenu;
		private System.Windows.Forms.ToolStripMenuItem AuthoritiesBrowseMenu;
		private System.Windows.Forms.ToolStripMenuItem AuthoritiesBrowseLCNamesAndSubjectsMenu;
		private System.Windows.Forms.ToolStripMenuItem AuthoritiesCreateMenu;
		private System.Windows.Forms.ToolStripMenuItem AuthoritiesCreateSingleRecordMenu;
		private System.Windows.Forms.ToolStripMenuItem AuthoritiesCreateSingleRecordBlankRecordMenu;
		private System.Windows.Forms.ToolStripMenuItem AuthoritiesCreateSingleRecordConferenceNameMenu;
		private System.Windows.Forms.ToolStripMenuItem AuthoritiesCreateSingleRecordCorporateNameMenu;
		private System.Windows.Forms.ToolStripMenuItem AuthoritiesCreateSingleRecordGeographicsMenu;
		private System.Windows.Forms.ToolStripMenuItem AuthoritiesCreateSingleRecordPersonalNameMenu;
		private System.Windows.Forms.ToolStripMenuItem AuthoritiesCreateSingleRecordSeriesMenu;
		private System.Windows.Forms.ToolStripMenuItem AuthoritiesCreateSingleRecordUniformTitleMenu;
		private System.Windows.Forms.ToolStripMenuItem AuthoritiesCreateConstantDataMenu;
		private System.Windows.Forms.ToolStripMenuItem AuthoritiesShowMenu;
		private System.Windows.Forms.ToolStripMenuItem AuthoritiesShowByOnlineSaveFileStatusMenu;
		private System.Windows.Forms.ToolStripMenuItem AuthoritiesShowDefaultOnlineConstantDataMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
		private System.Windows.Forms.ToolStripMenuItem AuthoritiesShowByLocalSaveFileStatusMenu;
		private System.Windows.Forms.ToolStripMenuItem AuthoritiesShowDefaultLocalConstantDataMenu;
		private System.Windows.Forms.ToolStripMenuItem ToolsMenu;
		private System.Windows.Forms.ToolStripMenuItem EditMenu;
		private System.Windows.Forms.ToolStripMenuItem AuthoritiesSearchLCNamesAndSubjectsHistoryMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem AuthoritiesBrowseLCNamesAndSubjectsHistoryMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewToolbarsMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewToolbarsClientMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewToolbarsWorldCatQuickSearchMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewToolbarsQuickToolsMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewToolbarsCJKEntryMenu;
		private System.Windows.Forms.ToolStripSplitButton QTUserToolsSplitButton;	// UTILS.INI
		private System.Windows.Forms.ToolStripMenuItem EditValidateMenu;
		private System.Windows.Forms.ToolStripMenuItem EditMARC8CharactersMenu;
		private System.Windows.Forms.ToolStripMenuItem EditControlHeadingsMenu;
		private System.Windows.Forms.ToolStripMenuItem EditLinkingFieldsMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem EditInsertFromCitedRecordMenu;
		private System.Windows.Forms.ToolStripMenuItem EditTransliterateMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
		private System.Windows.Forms.ToolStripMenuItem EditFindReplaceMenu;
		private System.Windows.Forms.ToolStripMenuItem EditDeriveMenu;
		private System.Windows.Forms.ToolStripMenuItem EditConstantDataMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
		private System.Windows.Forms.ToolStripMenuItem EditGuidedEntryMenu;
		private System.Windows.Forms.ToolStripMenuItem EditEnterDiacriticsMenu;
		private System.Windows.Forms.ToolStripMenuItem EditReformatMenu;
		private System.Windows.Forms.ToolStripMenuItem EditPreviousRecordAreaMenu;
		private System.Windows.Forms.ToolStripMenuItem EditNextRecordAreaMenu;
		private System.Windows.Forms.ToolStripMenuItem EditDeriveNewWorldCatRecordMenu;
		private System.Windows.Forms.ToolStripMenuItem EditDeriveNewConstantDataMenu;
		private System.Windows.Forms.ToolStripMenuItem EditConstantDataOnlineMenu;
		private System.Windows.Forms.ToolStripMenuItem EditConstantDataOnlineApplyDefaultMenu;
		private System.Windows.Forms.ToolStripMenuItem EditConstantDataOnlineApplyByNameMenu;
		private System.Windows.Forms.ToolStripMenuItem EditConstantDataOnlineApplyFromListMenu;
		private System.Windows.Forms.ToolStripMenuItem EditConstantDataOnlineSetAsDefaultMenu;
		private System.Windows.Forms.ToolStripMenuItem EditConstantDataLocalMenu;
		private System.Windows.Forms.ToolStripMenuItem EditConstantDataLocalApplyDefaultMenu;
		private System.Windows.Forms.ToolStripMenuItem EditConstantDataLocalApplyByNameMenu;
		private System.Windows.Forms.ToolStripMenuItem EditConstantDataLocalApplyFromListMenu;
		private System.Windows.Forms.ToolStripMenuItem EditConstantDataLocalSetAsDefaultMenu;
		private System.Windows.Forms.ToolStripMenuItem EditGuidedEntryEditMenu;
		private System.Windows.Forms.ToolStripMenuItem EditGuidedEntryInsert006Menu;
		private System.Windows.Forms.ToolStripMenuItem EditGuidedEntryInsert006BooksMenu;
		private System.Windows.Forms.ToolStripMenuItem EditGuidedEntryInsert006ComputerFilesMenu;
		private System.Windows.Forms.ToolStripMenuItem EditGuidedEntryInsert006ContinuingResourcesMenu;
		private System.Windows.Forms.ToolStripMenuItem EditGuidedEntryInsert006MapsMenu;
		private System.Windows.Forms.ToolStripMenuItem EditGuidedEntryInsert006MixedMaterialsMenu;
		private System.Windows.Forms.ToolStripMenuItem EditGuidedEntryInsert006ScoresMenu;
		private System.Windows.Forms.ToolStripMenuItem EditGuidedEntryInsert006SoundRecordingsMenu;
		private System.Windows.Forms.ToolStripMenuItem EditGuidedEntryInsert006VisualMaterialsMenu;
		private System.Windows.Forms.ToolStripMenuItem EditGuidedEntryInsert541Menu;
		private System.Windows.Forms.ToolStripMenuItem EditGuidedEntryInsert583Menu;
		private System.Windows.Forms.ToolStripMenuItem EditMARC8CharactersVerifyMenu;
		private System.Windows.Forms.ToolStripMenuItem EditMARC8CharactersClearMenu;
		private System.Windows.Forms.ToolStripMenuItem EditMARC8CharactersConvertToMARC8CJKMenu;
		private System.Windows.Forms.ToolStripMenuItem EditControlHeadingsAllMenu;
		private System.Windows.Forms.ToolStripMenuItem EditControlHeadingsSingleMenu;
		private System.Windows.Forms.ToolStripMenuItem EditControlHeadingsUncontrolSingleMenu;
		private System.Windows.Forms.ToolStripMenuItem EditControlHeadingsUncontrolAllMenu;
		private System.Windows.Forms.ToolStripMenuItem EditLinkingFieldsLinkFieldsMenu;
		private System.Windows.Forms.ToolStripMenuItem EditLinkingFieldsUnlinkFieldsMenu;
		private System.Windows.Forms.ToolStripMenuItem EditTransliterateArabicMenu;
		private System.Windows.Forms.ToolStripMenuItem EditTransliteratePersianMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewLabelMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
		private System.Windows.Forms.ToolStripMenuItem ViewHoldingsMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewHoldingsDefaultMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewHoldingsAllMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewHoldingsStateMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewHoldingsRegionalMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewUserInformationMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewWelcomeMessageMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
		private System.Windows.Forms.ToolStripMenuItem ViewAssignedKeysMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
		private System.Windows.Forms.ToolStripMenuItem ViewVELTARIXFixedFieldMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewVELTARIXFixedFieldTopMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewVELTARIXFixedFieldBottomMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewVELTARIXFixedFieldDisplayAsVariableFieldMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewStatusBarMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
		private System.Windows.Forms.ToolStripMenuItem ViewPinnedMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewAlignRightMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
		private System.Windows.Forms.ToolStripMenuItem ViewListTypeMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewListTypeBriefMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewListTypeTruncatedMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewSortByMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewSortByAuthorMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewSortByCategoryMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewSortByConstantDataNameMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewSortByDateMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewSortByMainEntryMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewSortByTitleMenu;
		private System.Windows.Forms.ToolStripMenuItem ToolsTextStringsMenu;
		private System.Windows.Forms.ToolStripMenuItem ToolsKeymapsMenu;
		private System.Windows.Forms.ToolStripMenuItem ToolsMacrosMenu;
		private System.Windows.Forms.ToolStripMenuItem ToolsMacrosManageMenu;
		private System.Windows.Forms.ToolStripMenuItem ToolsMacrosStopMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator26;
		private System.Windows.Forms.ToolStripMenuItem ToolsMacrosPauseRecordingMenu;
		private System.Windows.Forms.ToolStripMenuItem ToolsMacrosResumeRecordingMenu;
		private System.Windows.Forms.ToolStripMenuItem ToolsMacrosStopRecordingMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator24;
		private System.Windows.Forms.ToolStripMenuItem ToolsOptionsMenu;
		private System.Windows.Forms.ToolStripMenuItem ToolsProfilesMenu;
		private System.Windows.Forms.ToolStripMenuItem ToolsToolbarEditorMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator25;
		private System.Windows.Forms.ToolStripMenuItem ToolsCJKEDictionaryMenu;
		private System.Windows.Forms.ToolStripMenuItem ToolsLaunchLocalHoldingsMaintenanceMenu;
		private System.Windows.Forms.ToolStripMenuItem ToolsUserToolsMenu;
		private System.Windows.Forms.ToolStripMenuItem ToolsUserTools1Menu;
		private System.Windows.Forms.ToolStripMenuItem ToolsUserTools2Menu;
		private System.Windows.Forms.ToolStripMenuItem ToolsUserTools3Menu;
		private System.Windows.Forms.ToolStripMenuItem ToolsUserTools4Menu;
		private System.Windows.Forms.ToolStripMenuItem ToolsUserTools5Menu;
		private System.Windows.Forms.ToolStripMenuItem ToolsUserTools6Menu;
		private System.Windows.Forms.ToolStripMenuItem ToolsUserTools7Menu;
		private System.Windows.Forms.ToolStripMenuItem ToolsUserTools8Menu;
		private System.Windows.Forms.ToolStripMenuItem ToolsUserTools9Menu;
		private System.Windows.Forms.ToolStripMenuItem ToolsUserTools10Menu;
		private System.Windows.Forms.ToolStripMenuItem ToolsUserToolsAssignMenu;
		private System.Windows.Forms.ToolStripMenuItem ToolsCheckSpellingMenu;
		private System.Windows.Forms.ToolStripMenuItem WindowMenu;
		private System.Windows.Forms.ToolStripMenuItem WindowCascadeMenu;
		private System.Windows.Forms.ToolStripMenuItem WindowTileHorizontallyMenu;
		private System.Windows.Forms.ToolStripMenuItem WindowTileVerticallyMenu;
		private System.Windows.Forms.ToolStripMenuItem WindowArrangeIconsMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator27;
		private System.Windows.Forms.ToolStripMenuItem WindowCloseWindowMenu;
		private System.Windows.Forms.ToolStripMenuItem WindowCloseAllMenu;
		private System.Windows.Forms.ToolStripMenuItem HelpMenu;
		private System.Windows.Forms.ToolStripMenuItem HelpClientHelpMenu;
		private System.Windows.Forms.ToolStripMenuItem HelpMARCFieldHelpMenu;
		private System.Windows.Forms.ToolStripMenuItem HelpTutorialMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator28;
		private System.Windows.Forms.ToolStripMenuItem HelpContactSupportMenu;
		private System.Windows.Forms.ToolStripMenuItem HelpUsefulWebLinksMenu;
		private System.Windows.Forms.ToolStripMenuItem HelpUsefulWebLinksVELTARIXConnexionMenu;
		private System.Windows.Forms.ToolStripMenuItem HelpUsefulWebLinksClientDocumentationMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator30;
		private System.Windows.Forms.ToolStripMenuItem HelpUsefulWebLinksClientKnownProblemsMenu;
		private System.Windows.Forms.ToolStripMenuItem HelpUsefulWebLinksWorldCatStatisticsMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator31;
		private System.Windows.Forms.ToolStripMenuItem HelpUsefulWebLinksRecordChangeRequestMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator32;
		private System.Windows.Forms.ToolStripMenuItem HelpUsefulWebLinksVELTARIXSystemAlertsMenu;
		private System.Windows.Forms.ToolStripMenuItem HelpUsefulWebLinksAccessAndAuthorizationFormMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator29;
		private System.Windows.Forms.ToolStripMenuItem HelpLicenseAgreementMenu;
		private System.Windows.Forms.ToolStripMenuItem HelpAboutVELTARIXConnexionClientMenu;
		private System.Windows.Forms.ToolStripMenuItem VELTARIXMenu;
		private System.Windows.Forms.ToolStripMenuItem VELTARIXDeleteRecordMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator33;
		private System.Windows.Forms.ToolStripMenuItem VELTARIXSearchUserInformationMenu;
		private System.Windows.Forms.ToolStripMenuItem VELTARIXActiveLockInformationMenu;
		private System.Windows.Forms.ToolStripMenuItem MCSCatalogingMenu;
		private System.Windows.Forms.ToolStripMenuItem MCSCatalogingSearchMenu;
		private System.Windows.Forms.ToolStripMenuItem MCSCatalogingSearchLocalFileMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator34;
		private System.Windows.Forms.ToolStripMenuItem MCSCatalogingFetchWCRecordMenu;
		private System.Windows.Forms.ToolStripMenuItem MCSCatalogingFetchMCSCatRecordMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator35;
		private System.Windows.Forms.ToolStripMenuItem MCSCatalogingBatchEnterSearchKeysMenu;
		private System.Windows.Forms.ToolStripMenuItem MCSCatalogingBatchViewMenu;
		private System.Windows.Forms.ToolStripMenuItem MCSCatalogingBatchViewSearchReportMenu;
		private System.Windows.Forms.ToolStripMenuItem MCSCatalogingBatchViewActionReportMenu;
		private System.Windows.Forms.ToolStripMenuItem MCSCatalogingBatchViewExportReportMenu;
		private System.Windows.Forms.ToolStripMenuItem ActionMenu;
		private System.Windows.Forms.ToolStripMenuItem ActionAddToAuthorityFileMenu;
		private System.Windows.Forms.ToolStripMenuItem ActionReportErrorMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator39;
		private System.Windows.Forms.ToolStripMenuItem ActionSubmitForReviewMenu;
		private System.Windows.Forms.ToolStripMenuItem ActionRecallSubmittedRecordMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator38;
		private System.Windows.Forms.ToolStripMenuItem ActionLockWorldCatRecordMenu;
		private System.Windows.Forms.ToolStripMenuItem ActionReleaseRecordLockMenu;
		private System.Windows.Forms.ToolStripMenuItem ActionReplaceRecordMenu;
		private System.Windows.Forms.ToolStripMenuItem ActionReplaceAndUpdateHoldingsMenu;
		private System.Windows.Forms.ToolStripMenuItem ActionAttachDigitalContentMenu;
		private System.Windows.Forms.ToolStripMenuItem ActionLockLinkedAuthorityRecordMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator37;
		private System.Windows.Forms.ToolStripMenuItem ActionSaveRecordToOnlineFileMenu;
		private System.Windows.Forms.ToolStripMenuItem ActionSaveRecordToLocalFileMenu;
		private System.Windows.Forms.ToolStripMenuItem ActionDeleteRecordMenu;
		private System.Windows.Forms.ToolStripMenuItem ActionCopyRecordMenu;
		private System.Windows.Forms.ToolStripMenuItem ActionMoveRecordMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator36;
		private System.Windows.Forms.ToolStripMenuItem ActionExportMenu;
		private System.Windows.Forms.ToolStripMenuItem ActionSetStatusMenu;
		private System.Windows.Forms.ToolStripMenuItem BatchMenu;
		private System.Windows.Forms.ToolStripMenuItem BatchEnterBibliographicSearchKeysMenu;
		private System.Windows.Forms.ToolStripMenuItem BatchEnterAuthoritySearchKeysMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator43;
		private System.Windows.Forms.ToolStripMenuItem BatchHoldingsByVELTARIXNumberMenu;
		private System.Windows.Forms.ToolStripMenuItem BatchProcessBatchMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator42;
		private System.Windows.Forms.ToolStripMenuItem BatchViewReportsMenu;
		private System.Windows.Forms.ToolStripMenuItem BatchViewReportsBibliographicSearchReportMenu;
		private System.Windows.Forms.ToolStripMenuItem BatchViewReportsBibliographicRecordActionReportMenu;
		private System.Windows.Forms.ToolStripMenuItem BatchViewReportsBibliographicExportReportMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator40;
		private System.Windows.Forms.ToolStripMenuItem BatchViewReportsLabelPrintReportMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator41;
		private System.Windows.Forms.ToolStripMenuItem BatchViewReportsAuthoritySearchReportMenu;
		private System.Windows.Forms.ToolStripMenuItem BatchViewReportsAuthorityRecordActionReportMenu;
		private System.Windows.Forms.ToolStripMenuItem BatchViewReportsAuthorityExportReportMenu;
		private System.Windows.Forms.ToolStripMenuItem clearWCQuickALAHistoryToolStripMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator44;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator45;
		private System.Windows.Forms.ToolStripMenuItem AuthoritiesShowLCDistributedVersionMenu;
		private System.Windows.Forms.ToolStripMenuItem AuthoritiesShowLCSupersededVersionsMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator46;
		private System.Windows.Forms.ToolStripMenuItem BatchViewReportsHoldingsByVELTARIXNumberReportMenu;
		private System.Windows.Forms.ToolStripMenuItem HelpUsefulWebLinksBibliographicFormatsAndStandardsMenu;
		private System.Windows.Forms.ToolStripMenuItem EditCutCopyPasteMenu;
		private System.Windows.Forms.ToolStripMenuItem EditCutCopyPasteUndoMenu;
		private System.Windows.Forms.ToolStripMenuItem EditCutCopyPasteCutMenu;
		private System.Windows.Forms.ToolStripMenuItem EditCutCopyPasteCopyMenu;
		private System.Windows.Forms.ToolStripMenuItem EditCutCopyPasteCopyAsTextMenu;
		private System.Windows.Forms.ToolStripMenuItem EditCutCopyPastePasteMenu;
		private System.Windows.Forms.ToolStripMenuItem EditCutCopyPastePasteUnformattedMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator56;
		private System.Windows.Forms.ToolStripMenuItem EditCutCopyPasteDeleteFieldMenu;
		private System.Windows.Forms.ToolStripMenuItem EditCutCopyPasteCopyFieldMenu;
		private System.Windows.Forms.ToolStripMenuItem EditCutCopyPasteCopyControlNumberMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator55;
		private System.Windows.Forms.ToolStripMenuItem EditCutCopyPasteInsertBlankFieldMenu;
		private System.Windows.Forms.ToolStripMenuItem EditCutCopyPasteInsertBlankFieldAboveCurrentFieldMenu;
		private System.Windows.Forms.ToolStripMenuItem EditCutCopyPasteInsertBlankFieldBelowCurrentFieldMenu;
		private System.Windows.Forms.ToolStripMenuItem EditCutCopyPasteMoveFieldMenu;
		private System.Windows.Forms.ToolStripMenuItem EditCutCopyPasteMoveFieldUpMenu;
		private System.Windows.Forms.ToolStripMenuItem EditCutCopyPasteMoveFieldDownMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator57;
		private System.Windows.Forms.ToolStripMenuItem ToolsFindInALibraryMenu;
		private System.Windows.Forms.ToolStripMenuItem ToolsLaunchWebDeweyMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator58;
		private System.Windows.Forms.ToolStripMenuItem ActionHoldingsMenu;
		private System.Windows.Forms.ToolStripMenuItem ActionHoldingsUpdateHoldingsMenu;
		private System.Windows.Forms.ToolStripMenuItem ActionHoldingsProduceAndUpdateHoldingsMenu;
		private System.Windows.Forms.ToolStripMenuItem ActionHoldingsAlternateProduceAndUpdateMenu;
		private System.Windows.Forms.ToolStripMenuItem ActionHoldingsDeleteHoldingsMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator59;
		private System.Windows.Forms.ToolStripMenuItem EditCutCopyPasteCancelChangesMenu;
		private System.Windows.Forms.ToolStripButton SplitJoinToolbarsButton;
		private System.Windows.Forms.ToolStrip ClientToolStrip2;
		private System.Windows.Forms.ToolStripMenuItem ViewVELTARIXUsageStatisticsMenu; // PR2145
		private System.Windows.Forms.ToolStripMenuItem ViewNavigateRecordsAndListsMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewNavigateRecordsAndListsBackMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewNavigateRecordsAndListsForwardMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewNavigateRecordsAndListsPrevious100RecordsMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewNavigateRecordsAndListsNext100RecordsMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewNavigateRecordsAndListsPreviousGroupMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewNavigateRecordsAndListsNextGroupMenu;
		private System.Windows.Forms.ToolStripMenuItem ToolsZ3950Menu;
		private System.Windows.Forms.ToolStripMenuItem ToolsZ3950ConnectMenu;
		private System.Windows.Forms.ToolStripMenuItem ToolsZ3950SearchMenu;
		private System.Windows.Forms.ToolStripMenuItem ToolsZ3950DisconnectMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator23;
		private System.Windows.Forms.ToolStripMenuItem HandPressBookMenu;
		private System.Windows.Forms.ToolStripMenuItem HandPressBookSearchMenu;
		private System.Windows.Forms.ToolStripMenuItem HandPressBookSearchHandPressBookDatabaseMenu;
		private System.Windows.Forms.ToolStripMenuItem HandPressBookSearchLocalSaveFileMenu;
		private System.Windows.Forms.ToolStripMenuItem HandPressBookBrowseMenu;
		private System.Windows.Forms.ToolStripMenuItem HandPressBookCreateMenu;
		private System.Windows.Forms.ToolStripMenuItem HandPressBookCreateBooksMenu;
		private System.Windows.Forms.ToolStripMenuItem HandPressBookCreateComputerFilesMenu;
		private System.Windows.Forms.ToolStripMenuItem HandPressBookCreateContinuingResourcesMenu;
		private System.Windows.Forms.ToolStripMenuItem HandPressBookCreateMapsMenu;
		private System.Windows.Forms.ToolStripMenuItem HandPressBookCreateMixedMaterialsMenu;
		private System.Windows.Forms.ToolStripMenuItem HandPressBookCreateScoresMenu;
		private System.Windows.Forms.ToolStripMenuItem HandPressBookCreateSoundRecordingsMenu;
		private System.Windows.Forms.ToolStripMenuItem HandPressBookCreateVisualMaterialsMenu;
		private System.Windows.Forms.ToolStripMenuItem HandPressBookDeriveNewHandPressBookRecordMenu;
		private System.Windows.Forms.ToolStripMenuItem HandPressBookBatchMenu;
		private System.Windows.Forms.ToolStripMenuItem HandPressBookBatchEnterSearchKeysMenu;
		private System.Windows.Forms.ToolStripMenuItem HandPressBookBatchProcessBatchMenu;
		private System.Windows.Forms.ToolStripMenuItem HandPressBookBatchViewReportsMenu;
		private System.Windows.Forms.ToolStripMenuItem HandPressBookBatchViewReportsSearchReportMenu;
		private System.Windows.Forms.ToolStripMenuItem HandPressBookBatchViewReportsExportReportMenu;
		private System.Windows.Forms.ToolStripMenuItem HandPressBookBatchViewReportsLabelPrintReportMenu;
		private System.Windows.Forms.ToolStripMenuItem HandPressBookShowMenu;
		private System.Windows.Forms.ToolStripMenuItem HandPressBookShowByLocalSaveFileStatusMenu;
		private System.Windows.Forms.ToolStripMenuItem HandPressBookBatchViewReportsRecordActionReportMenu;
		private System.Windows.Forms.ToolStripMenuItem HandPressBookAddToHandPressBookDatabaseMenu;
		private System.Windows.Forms.ToolStripMenuItem HandPressBookSearchOnlineSaveFileMenu;
		private System.Windows.Forms.ToolStripMenuItem HandPressBookShowByOnlineSaveFileStatusMenu;
		private System.Windows.Forms.ToolStripMenuItem ECSCatalogingMenu;
		private System.Windows.Forms.ToolStripMenuItem ECSCatalogingIngestRecordsMenu;
		private System.Windows.Forms.ToolStripMenuItem ECSCatalogingReturnRecordsMenu;
		private System.Windows.Forms.ToolStripMenuItem ECSCatalogingOptionsMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator47;
		private System.Windows.Forms.ToolStripMenuItem ToolsRDAToolkitMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator48;
		private System.Windows.Forms.ToolStripMenuItem EditClassifyMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripMenuItem ToolsMacrosConverttoVersion3MacroFormatMenu;
		private System.Windows.Forms.ToolStripMenuItem HelpUsefulWebLinksVELTARIXClassifyWebServiceMenu;
		private System.Windows.Forms.ToolStripMenuItem displayResultsUsingGLIMIRClusteringToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem MergeMenu;
		private System.Windows.Forms.ToolStripMenuItem mergeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem MergeLinkBibDialogMenu;
		private System.Windows.Forms.ToolStripMenuItem MergeAddToLinkBibMenu;
		private System.Windows.Forms.ToolStripMenuItem MergeMergeMenu;
		private System.Windows.Forms.ToolStripMenuItem MergeCancelMergeMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator50;
		private System.Windows.Forms.ToolStripMenuItem AuthoritiesCreateSingleRecordFamilyMenu;
		private System.Windows.Forms.ToolStripMenuItem AuthoritiesCreateSingleRecordNameTitleMenu;
		private System.Windows.Forms.ToolStripMenuItem HelpUsefulWebLinksOCLCMARCRecordsMenu;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
		private System.Windows.Forms.ToolStripMenuItem VELTARIXDumpCDFMenu;

		/// <summary>
		/// Shared text constant, kept as one const so every use spells it the same way.
		/// </summary>
		private const string m_sButton = "Button";
		/// <summary>
		/// Untyped Hashtable. Lookups return object and need a cast, and a missing key returns null
		/// rather than throwing.
		/// </summary>
		internal Hashtable m_htMenus;

#if false // a stale second copy of WCSearchResultListType; the one built is in AppDesktop.StaticFields.cs
		/// <summary>
		/// Local values reflecting user settings for the bibliographic search and browse results list.
		/// </summary>
		internal enum WCSearchResultListType
		{
			/// <summary>
			/// The members have explicit numbers, so reordering or inserting members does not
			/// change the integer behind an existing name. Code that stores or compares the
			/// integers keeps working only if these numbers stay fixed.
			/// </summary>
			eBriefList = 0,			// Brief Display
			eFullDisplay = 1,		// Full Display
			eTruncatedList = 2		// Truncated Display
		};
#endif

		/// <summary> The instance of the macro event class that this form will reference </summary>
		internal MacroEventReceiver m_MacroEvent;

		/// <summary> The instance of the macro event class that will allow us to handl LabelSaveSettings events </summary>
		private LabelSaveSettingsEventReceiver m_LabelSaveSettingsEventReceiver;

		/// <summary>The instance of the macro event class that will allow us to handle LinkEvents</summary>
		private LinkEventReceiver m_LinkClickedHandler;

		/// <summary>The instance of the macro event class that will allow us to handle ForwardKeyEvents</summary>
		private ForwardKeyEvent m_ForwardKeyHandler;

		/// <summary>
		/// Allows insertion of a single key event.
		/// </summary>
		private InsertKeyEventReceiver m_InsertKeyEventReceiver;

		/// <summary>The instance of the macro event receiver that will be notified as to when our window is closing.</summary>
		private WindowClosingEventReceiver m_WindowClosingHandler;

		/// <summary>The instance of the macro event receiver that tells us the window activation status has changed.</summary>
		private WindowActivationEventReceiver m_WindowActivationHandler;

		/// <summary>The instance of the macro event class that will allow us to handle ApplyOptions events. Now the 
		/// ApplyOptionsEvent and the ApplyOptionsEventReceiver supports only FileIcons and the AutoSplitRecord in Connexion client. This kind of event does 
		/// not require a constructor </summary>
		private ApplyOptionsEventReceiver m_ApplyOptionsEventHandler;

		/// <summary>Handler for the Context Menu</summary>
		private ContextMenuEventReceiver m_OnContextMenu;

		/// <summary>The instance of the macro event receiver that we'll be registered to receive messages when an ASYNCH job completes</summary>
		private RemoteRequestCompleteEventReceiver m_RemoteRequestCompleteEventReceiver;

		/// <summary>The remote digital content viewer invoker. </summary>
		private DigitalContentEventReceiver m_DigitalContentEvent;

		/// <summary>
		/// this string contains the text we are holding until key intervals are exceeded then they will be sent to the database web control
		/// as individual text change events. This is a workaround to the fact that VELTARIX sends an extraneous event if the CJK box is set to
		/// a value programatically - and there is no way to detect it in the onvaluechanged event. And since we need to have forwardvaluechanged
		/// events occur in units greater than 1 - and the initial event is unaffected by the extraneous event we intercept those we don't
		/// want to send as non-causal events.
		/// </summary>
		string m_sCJKEntryResultChars;

		int m_nCJKEntryInsertionPoint;

		int m_nWCQuickSearchInsertionPoint;

		#region External dlls
		/// <summary>
		/// The native library is loaded on the first call, not when the form is created. If it is
		/// missing, DllNotFoundException appears at that call.
		/// </summary>
		[DllImport("xpodll32.dll")]
		private static extern int ExportSetHelpPath(string sHelpPath);

		/// <summary>
		/// Same default ANSI marshalling as above for both the font name and the help path. The
		/// library is resolved on first call, so a missing DLL only fails when the dictionary is
		/// opened.
		/// </summary>
		[DllImport("ediction.dll")]
		private static extern int DoDictionary(string sFontName, string sHelpPath);

		/// <summary>
		/// EntryPoint is needed because the managed name differs from the exported name. Without it
		/// the lookup would search user32 for "Beep" and fail with EntryPointNotFoundException. The
		/// int argument is passed straight through as the sound type.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "MessageBeep")]
		private static extern bool Beep(System.Int32 nTone);

		/// <summary>
		/// CharSet.Unicode marshals both strings as UTF-16, so CJK input and output survive the
		/// call. The StringBuilder is passed In/Out, and the native code writes into its existing
		/// buffer. The caller must give it enough Capacity before the call, because the buffer
		/// cannot grow on the native side.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("ediction.dll", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
		private static extern int GetCharacters([System.Runtime.InteropServices.In][System.Runtime.InteropServices.Out] System.Text.StringBuilder szOutputCharacters, string sInputCode);

		/// <summary>
		/// Returns false when Windows refuses to change the foreground window, and that refusal
		/// does not throw. Callers that need focus must check the result.
		/// </summary>
		[DllImport("USER32.DLL")]
		public static extern bool SetForegroundWindow(IntPtr hWnd);

		/// <summary>
		/// Posts the show request to the target window's thread and returns without waiting. The
		/// window state may not have changed yet when the call returns. nCmdShow takes the standard
		/// Win32 show-window values.
		/// </summary>
		[DllImport("user32.dll")]
		static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

		/// <summary>
		/// True when the window is minimized. A minimized window generally has to be restored with
		/// ShowWindowAsync before bringing it to the foreground has any visible effect.
		/// </summary>
		[DllImport("user32.dll")]
		static extern bool IsIconic(IntPtr hWnd);
		#endregion // External dlls
	}
}
