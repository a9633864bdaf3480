using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Runtime.InteropServices;
using DataLib;
using MacroEventLib;
using OptionsLib;
using UtilityLib;

namespace Connex
{
	/// <summary>
	/// OptionsDlg's constructor and the state its pages keep between loading a page and saving it
	/// (the files held the methods only): the options, the application and its apply-options
	/// handler, per page a loaded and a modified flag, and the values the sub-dialogs return.
	/// </summary>
	partial class OptionsDlg
	{
		private Options m_Options;
		private AppDesktop m_App;
		private ApplyOptionsEventReceiver m_ApplyOptionsEventHandler;
		private ColorConverter m_ColorConverter = new ColorConverter();
		private bool m_bOKButtonClicked;

		// Pages loaded (a page is filled the first time it is shown).
		private bool m_bAccessPageLoaded;
		private bool m_bAuthorizationsPageLoaded;
		private bool m_bBatchPageLoaded;
		private bool m_bClassifyPageLoaded;
		private bool m_bDerivedPageLoaded;
		private bool m_bExportPageLoaded;
		private bool m_bFontPageLoaded;
		private bool m_bGeneralPageLoaded;
		private bool m_bInternationalPageLoaded;
		private bool m_bMyStatusPageLoaded;
		private bool m_bPrintingPageLoaded;
		private bool m_bRDAPageLoaded;
		private bool m_bRecordDisplayPageLoaded;
		private bool m_bSpellCheckerPageLoaded;
		private bool m_bToolbarPageLoaded;
		private bool m_bZ3950PageLoaded;

		// Pages changed (only changed pages are saved and announced).
		private bool m_bAccessPageModified;
		private bool m_bAuthorizationsPageModified;
		private bool m_bBatchPageModified;
		private bool m_bClassifyPageModified;
		private bool m_bDeriveRecordFieldsPageModified;
		private bool m_bExportPageModified;
		private bool m_bFontsPageModified;
		private bool m_bGeneralPageModified;
		private bool m_bInternationalPageModified;
		private bool m_bMyStatusPageModified;
		private bool m_bPrintingPageModified;
		private bool m_bRDAPageModified;
		private bool m_bRecordDisplayPageModified;
		private bool m_bSpellingPageModified;
		private bool m_bToolbarPageModified;
		private bool m_bZ3950PageModified;

		// Access page
		private bool m_bDevOther;
		private bool m_bDevChoose;
		private string m_sAccessPageDevAccessURL;
		private string m_sAccessPageDevChooseText;
		private string m_sAccessPageDevLoggingThreshold;
		private string m_sAccessPageDevWidgets;

		// General page (OptionsSessionTimerDlg, OptionsActionsDlg, OptionsStartupDlg, OptionsOfflineCatalogingDlg)
		private int m_nTimerMinutes;
		private int m_nTimeoutWarningMinutes;
		private bool m_bDisplayTimeoutWarning;
		private bool m_bNoActionsIfHeld;
		private bool m_bWarnIfInteractiveAction;
		private StartupRadio m_eStartupRadio;
		private string m_sStartupMacro;
		private string m_sFavoriteDlg;
		private string m_sOfflineClassScheme;
		private string m_sOfflineHoldingLibraryCode;
		private string m_sOfflineInstSymbol;
		private string m_sOfflineNUCSymbol;
		private ConnexionUISchema.validationLevel m_SetHoldsValLevel;
		private ConnexionUISchema.validationLevel m_BibExportValLevel;
		private ConnexionUISchema.validationLevel m_AuthExportValLevel;

		// Printing page (OptionsLabelPrintDlg, OptionsAccessionListDlg)
		private bool m_bLabelPrintToFile;
		private string m_sLabelPrintToFileName;
		private bool m_bPromptForOptions;
		private string m_sLabelLeftOffset;
		private string m_sLabelTopOffset;
		private string m_sLabelTagOnPocket;
		private Utility.LabelPrintForm m_labelForm;
		private Utility.LabelPrintFormat m_labelFormat;
		private Utility.LabelPrintOffsetUnits m_labelUnits;
		private bool m_bAccessionsPrintToFile;
		private string m_sAccessionsPrintToFileName;
		private string m_sAccessionsTagOnList;

		// Export page
		private string m_sExportConnectionPathName;
		private string m_sExportBibFieldsDelete;
		private string m_sExportAuthFieldsDelete;
		private string m_sBibExportStandard;
		private string m_sBibExportEncoding;
		private string m_sAuthExportStandard;
		private string m_sAuthExportEncoding;

		// International page (OptionsTransliterateChooseFieldsDlg)
		private bool m_bAutoTransliterate1xx;
		private bool m_bAutoTransliterate2xx;
		private bool m_bAutoTransliterate3xx;
		private bool m_bAutoTransliterate4xx;
		private bool m_bAutoTransliterate5xx;
		private bool m_bAutoTransliterate6xx;
		private bool m_bAutoTransliterate7xx;
		private bool m_bAutoTransliterate8xx;
		private string m_sAutoTransliterateFields;

		// Spell checker page (OptionsSpellCheckGeneralDlg, OptionsSpellCheckFieldsDlg)
		private bool m_bIgnoreAllCapsWords;
		private bool m_bIgnoreCapitalizedWords;
		private bool m_bIgnoreDomainNames;
		private bool m_bIgnoreWordsWithNumbers;
		private StringCollection m_scFields;
		private string m_sMainLangCode;
		/// <summary>The main dictionary languages: [n, 0] the code stored in the options, [n, 1] what the list shows.</summary>
		private string[,] m_sLangChoices =
			{{"en-US", "English (United States)"},
			 {"en-GB", "English (United Kingdom)"},
			 {"fr-FR", "French"}};

		// Derive record page: 006, 007, 02x-09x, 1xx-9xx.
		private bool[] m_abDeriveFields = new bool[19];

		// Record display page: the example texts.
		private string m_sBibWindowConst;
		private string m_sBibTextConst;
		private string m_sBibFieldConst;
		private string m_sAuthWindowConst;
		private string m_sAuthTextConst;
		private string m_sAuthFieldConst;
		private string m_sMARC8CharsConst;
		private string m_sConvertedMARC8CharsConst;

		// Export connections (xpodll32, the export library beside the program on Windows).
		[DllImport("xpodll32.dll")]
		private static extern int ExportUserCreateConnection(string sIniFile, IntPtr hParent, ref IntPtr hEnumFunctions);

		[DllImport("xpodll32.dll")]
		private static extern int ExportDeleteConnection(string sIniFile, string sExportConnection, IntPtr hParent);

		[DllImport("xpodll32.dll")]
		private static extern int ExportCreateConnection(string sIniFile, string sExportConnection, ref IntPtr hExportConnection);

		[DllImport("xpodll32.dll")]
		private static extern int ExportEditSettingsOnly(ref IntPtr hExportConnection, ref uint nChanged, IntPtr hParent);

		[DllImport("xpodll32.dll")]
		private static extern int ExportReleaseConnection(IntPtr hExportConnection);

		public OptionsDlg(Options options, ApplyOptionsEventReceiver applyOptionsEventHandler, AppDesktop app)
		{
			m_Options = options;
			m_ApplyOptionsEventHandler = applyOptionsEventHandler;
			m_App = app;
			InitializeComponent();
		}
	}
}
