/*
 * Loads every user option from a UtilityLib.ProfileSettings store when an Options object is built,
 * exposes each option as a property, and writes the options back through Save. The constructor
 * first resolves each setting's key name from the system ResourceManager for the given culture. It
 * then reads the values and substitutes a default wherever a value is missing. Last, it calls
 * OptionsOutputConstructor to load the export and import format data. Save stages every value with
 * the NoWrite store calls, removes many keys whose value equals the default, and writes the
 * profile only when asked. Web link URLs are read again from a separate links file on each
 * property access, while the format lists and the dev-links reader are static and shared by every
 * instance.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Collections.Specialized;
using System.Resources;
using System.Globalization;
using System.Xml;
using System.Net;
using System.Drawing.Printing;
using System.IO;

using Microsoft.Win32;

namespace OptionsLib
{
	/// <summary>
	/// Holds one value field per option and, for most options, a matching key-name field. The
	/// constructor fills the key names before it reads any value, and Save writes through the same
	/// key names. If a key is renamed in only one of these places, the value is saved under one
	/// name and loaded under another, and it falls back to its default on every start.
	/// </summary>
	public class Options
	{
		// used in loading/saving info
		UtilityLib.ProfileSettings m_ProfileSettings;
		/// <summary>
		/// Supplies nearly every key name plus several default values such as the font names and
		/// the offline class scheme. Every lookup passes m_ci, so the names and defaults come from
		/// whatever culture the constructor receives.
		/// </summary>
		System.Resources.ResourceManager m_SystemResourceMgr;
		/// <summary>
		/// Used here only for default output file names and the "None" export connection label,
		/// never for key names.
		/// </summary>
		System.Resources.ResourceManager m_MessageResourceMgr;
		/// <summary>
		/// Culture passed to every GetString call on both resource managers.
		/// </summary>
		CultureInfo m_ci;


		// Keymap option
		string m_sDefKeymap;
		/// <summary>
		/// Read as an int. A value of 0, whether stored or left from the field's initial value, is
		/// turned into 2, and Save writes the key only when the value is not 2.
		/// </summary>
		int m_nKeymapRadioIndex;
		/// <summary>
		/// Save writes this flag only when it is true and deletes the key when it is false, so a
		/// missing key means false.
		/// </summary>
		bool m_bIgnoreAppDefaultKeymap;


		//Display options
		Font m_RecFont;
		/// <summary>
		/// Built from the record font name (m_sRecFontName) with its own size m_dListFontSize.
		/// There is no separate list font name.
		/// </summary>
		Font m_ListFont;
		/// <summary>
		/// Falls back to m_sDefaultFontName when the profile holds no name.
		/// </summary>
		string m_sRecFontName;
		/// <summary>
		/// Sizes are read from the profile as decimals. A size of 0 counts as unset and is replaced
		/// by m_nFontSizeConst.
		/// </summary>
		decimal m_dRecFontSize;
		/// <summary>
		/// The print sizes are only stored and saved. No Font object is built from them in this
		/// class.
		/// </summary>
		decimal m_dRecPrintFontSize;
		decimal m_dListFontSize;
		decimal m_dListPrintFontSize;

		//Label Font
		Font m_LabelFont;
		/// <summary>
		/// Falls back to m_sDefaultLabelFontName when the profile has no value.
		/// </summary>
		string m_sLabelFontName;
		decimal m_dLabelFontSize;
		/// <summary>
		/// Read and saved as a flag only. It is not applied when m_LabelFont is built or rebuilt.
		/// </summary>
		bool m_bLabelBold;

		//Default values for font options (not global font options)
		string m_sDefaultFontName; 
		/// <summary>
		/// Always set from the ALABTCourier resource in the constructor. Save deletes the label
		/// font key when m_sLabelFontName equals this value.
		/// </summary>
		string m_sDefaultLabelFontName;

		/// <summary>
		/// Colors are kept as color names. Save compares each one with the matching *Const field
		/// and writes only the names that differ, deleting the key otherwise.
		/// </summary>
		string m_sBibWinColor;
		string m_sBibTextColor;
		string m_sBibFieldColor;

		string m_sAuthWinColor;
		string m_sAuthTextColor;
		string m_sAuthFieldColor;

		/// <summary>
		/// A missing value takes m_sInvalidMARC8ColorConst. Like the other colors, the value is
		/// saved only when it differs from that constant.
		/// </summary>
		string m_sInvalidMARC8Color;
		string m_sConvertedMARC8Color;
	
		//Option wizard answers
		private string m_sCompressKey;
		/// <summary>
		/// Defaults to true. Save writes the key only when the value is false and deletes the key
		/// when it is true, so an absent key means compression on.
		/// </summary>
		private bool m_bCompress = true;
		private bool m_bKeepAlive;
		private string m_sKeepAliveKey;
		/// <summary>
		/// No default is applied. Save writes the value even when it is null.
		/// </summary>
		private string m_sUserAgent;
		private string m_sUserAgentKey;

		//Logging options
		private string m_sLogLocalFileErrorsKey;
		/// <summary>
		/// These logging defaults apply only when GetSetting leaves the field unchanged for a
		/// missing key. Save always writes all four logging values.
		/// </summary>
		private bool m_bLogLocalFileErrors = true;
		private string m_sLogOnlineStatsKey;
		private bool m_bLogOnlineStats = true;
		private string m_sLogOnlineStatsThresholdKey;
		/// <summary>
		/// Initial threshold value. Like the other logging options it is read with GetSetting and
		/// always saved.
		/// </summary>
		private int m_nLogOnlineStatsThreshold = 15000;
		private string m_sLogOnlineTransactionsKey;
		private bool m_bLogOnlineTransactions = false;

		//Registry Info Keys
		string m_sOptionsSection;
		/// <summary>
		/// Each key field below is filled from a resource in the constructor. The Z39.50, classify
		/// and some RDA keys use literal names set in their initializers instead.
		/// </summary>
		string m_sDefKeymapsKey;
		string m_sDefKeymapConst;
		string m_sKeymapRadioKey;
		string m_sIgnoreAppDefaultKeymapKey;

		string m_sRecFontKey;
		string m_sRecFontSizeKey;
		string m_sRecPrintFontSizeKey;
		string m_sListFontSizeKey;
		string m_sListPrintFontSizeKey;
		
		string m_sLabelFontKey;
		string m_sLabelFontSizeKey;
		string m_sLabelBoldKey;

		// Default font constants
		string m_sUnicodeFontConst;
		/// <summary>
		/// Fallback font name used when the Unicode font family cannot be created on this machine.
		/// </summary>
		string m_sSystemFontConst;
		string m_sALABTCourierFontConst;
		/// <summary>
		/// Sizes in points: 9 for the record and list fonts and 12 for the label font. They are
		/// both the load defaults and the values Save treats as default.
		/// </summary>
		const int m_nFontSizeConst = 9;
		const int m_nLabelFontSizeConst = 12;

		//Display Options
		string m_sBibWinColorKey;
		string m_sBibTextColorKey;
		string m_sBibFieldColorKey;
		string m_sAuthWinColorKey;
		string m_sAuthTextColorKey;
		string m_sAuthFieldColorKey;
		string m_sInvalidMARC8ColorKey;
		string m_sConvertedMARC8ColorKey;

		// Colors
		string m_sWinColorConst = "Control";
		/// <summary>
		/// Default color names. The Default*Color properties return these constants, not any stored
		/// value.
		/// </summary>
		string m_sTextColorConst = "Black";
		string m_sFieldColorConst = "White";
		string m_sInvalidMARC8ColorConst = "Red";
		string m_sConvertedMARC8ColorConst = "Green";

		// View all data determines if the MARC fields are shown or if the user is able
		//  to select whether or not to display them as a Ad-hoc task
		private string m_sViewAllDataKey;
		/// <summary>
		/// True by default. The constructor reads this only when the key exists, and Save writes it
		/// only when it is false.
		/// </summary>
		private bool m_bViewAllData = true;

		// Only applies to updated MARC fields when View All Data is disabled
		private string m_sFixedFieldsAsDroplistKey;
		/// <summary>
		/// Save always writes this value, even at its default of true.
		/// </summary>
		private bool m_bFixedFieldsAsDroplist = true;

		// Toolbar appearance
		private string m_sToolbarIconSizeKey;
		/// <summary>
		/// Stored as its int value. Save deletes the key for eRegular (0), so an absent key means
		/// regular icons.
		/// </summary>
		public enum ToolbarIconSize
		{
			eRegular = 0,
			eLarge   = 1
		}
		/// <summary>
		/// Keeps its initial value eRegular unless the profile holds the icon size key.
		/// </summary>
		private ToolbarIconSize m_eToolbarIconSize;
		private string m_sToolbarDockingPosKey;
		private string m_sToolbarWrappableKey;

		//Printing - deals with Main window function print.. must be careful here
		// because of further add-on applications

		// Printers
		private string m_sPrintersDefaultPrinterKey;
		/// <summary>
		/// Label printer name. The constructor falls back to the system default printer when the
		/// stored value is missing or empty.
		/// </summary>
		private string m_sPrintersLabelPrinterKey;

		// Print page's default printer name - no ability to set this in Connexion
		private string m_sPrintingPageDefaultPrinter;
		/// <summary>
		/// Taken from a new PrintDocument's PrinterSettings, which gives the system default
		/// printer. Save always writes it, but the default printer name itself is never read from
		/// the profile.
		/// </summary>
		private string m_sPrintingPageLabelPrinter;

		// Print record page layout
		private string m_sPrintPageFormatKey;
		/// <summary>
		/// Print page options load without defaults, except the file name. That name falls back to
		/// m_sAppDataPath combined with the DefaultSaveToFileName message resource.
		/// </summary>
		private string m_sPrintPageFormFeedKey;
		private string m_sPrintPageTextFileKey;
		private string m_sPrintPageFileNameKey;
		private bool m_bPrintFormFeedBetweenRecords;
		private bool m_bPrintOutputToTextFile;
		private string m_sPrintFileName   = "Records.txt"; // not allowed to run copy command from desktop - messes up

		// Print accession list page and accession list output
		private string m_sAccessionPrintOutputToTextFileKey;
		/// <summary>
		/// The accession file name falls back to m_sAppDataPath combined with the
		/// AccessionPrintToFileDefaultFileName message resource. The tag on list has no default and
		/// may stay null.
		/// </summary>
		private string m_sAccessionPrintToFileNameKey;
		private string m_sAccessionsTagOnListKey;
		private bool m_bAccessionPrintOutputToTextFile;
		private string m_sAccessionPrintToFileName   = "Accession.html"; // not allowed to run copy command from desktop - messes up
		private string m_sAccessionsTagOnList;

		//Printing Labels
		private string m_sLabelPrintFormKey;
		/// <summary>
		/// The form, format and units below are ints backing enum properties that cast in both
		/// directions without any range check.
		/// </summary>
		private string m_sLabelPrintFormatKey;
		private string m_sLabelPrintPromptForOptionsKey;
		private string m_sLabelPrintUnitsKey;
		private string m_sLabelPrintTopOffsetKey;
		private string m_sLabelPrintLeftOffsetKey;
		private string m_sLabelPrintOutputToFileKey;
		private string m_sLabelPrintFileKey;
		private int m_nLabelPrintForm;
		private int m_nLabelPrintFormat;
		private bool m_bLabelPrintPromptForOptions;
		private int m_nLabelPrintUnits;
		/// <summary>
		/// Offsets are kept as text. An empty or missing stored value becomes "0.0".
		/// </summary>
		private string m_sLabelPrintTopOffset = "0.0";
		private string m_sLabelPrintLeftOffset = "0.0";
		private bool m_bLabelPrintOutputToFile;
		/// <summary>
		/// The constructor replaces this initializer with the stored name or with m_sAppDataPath
		/// plus the LabelPrintToFileDefaultFilename resource.
		/// </summary>
		private string m_sLabelPrintFile = "Labels.txt";

		// Auto Stamps and tag on pocket label
		private string m_sTagOnPocketLabelKey;
		/// <summary>
		/// Loaded without a default, so it can be null. Save writes it as is.
		/// </summary>
		private string m_sTagOnPocketLabel;
		private string m_sAutoStampsPrefixKey;
		/// <summary>
		/// Maps each holding library code to a UtilityLib.Utility.StampInfo. LoadAutoStamps fills
		/// it during construction, and StoreNoWriteAutoStamps writes it back during Save.
		/// </summary>
		Hashtable m_htAutoStamps = new Hashtable();

		// Authorization for VELTARIX page
		private string m_sAuthosPageAutho1Key;
		/// <summary>
		/// Ten authorization slots, each made of an autho value, a password and a name. Autho
		/// values and passwords are kept encrypted in the profile and decrypted in memory, while
		/// names are stored as plain text.
		/// </summary>
		private string m_sAuthosPageAutho2Key;
		private string m_sAuthosPageAutho3Key;
		private string m_sAuthosPageAutho4Key;
		private string m_sAuthosPageAutho5Key;
		private string m_sAuthosPageAutho6Key;
		private string m_sAuthosPageAutho7Key;
		private string m_sAuthosPageAutho8Key;
		private string m_sAuthosPageAutho9Key;
		private string m_sAuthosPageAutho10Key;
		private string m_sAuthosPagePassword1Key;
		private string m_sAuthosPagePassword2Key;
		private string m_sAuthosPagePassword3Key;
		private string m_sAuthosPagePassword4Key;
		private string m_sAuthosPagePassword5Key;
		private string m_sAuthosPagePassword6Key;
		private string m_sAuthosPagePassword7Key;
		private string m_sAuthosPagePassword8Key;
		private string m_sAuthosPagePassword9Key;
		private string m_sAuthosPagePassword10Key;
		private string m_sAuthosPageName1Key;
		private string m_sAuthosPageName2Key;
		private string m_sAuthosPageName3Key;
		private string m_sAuthosPageName4Key;
		private string m_sAuthosPageName5Key;
		private string m_sAuthosPageName6Key;
		private string m_sAuthosPageName7Key;
		private string m_sAuthosPageName8Key;
		private string m_sAuthosPageName9Key;
		private string m_sAuthosPageName10Key;
		private string m_sAuthosPageDefaultKey;
		private string m_sAuthosPageAutho1 = "";
		/// <summary>
		/// The constructor overwrites these empty initializers with the deCryptStr results, one per
		/// slot.
		/// </summary>
		private string m_sAuthosPageAutho2 = "";
		private string m_sAuthosPageAutho3 = "";
		private string m_sAuthosPageAutho4 = "";
		private string m_sAuthosPageAutho5 = "";
		private string m_sAuthosPageAutho6 = "";
		private string m_sAuthosPageAutho7 = "";
		private string m_sAuthosPageAutho8 = "";
		private string m_sAuthosPageAutho9 = "";
		private string m_sAuthosPageAutho10 = "";
		private string m_sAuthosPagePassword1 = "";
		private string m_sAuthosPagePassword2 = "";
		private string m_sAuthosPagePassword3 = "";
		private string m_sAuthosPagePassword4 = "";
		private string m_sAuthosPagePassword5 = "";
		private string m_sAuthosPagePassword6 = "";
		private string m_sAuthosPagePassword7 = "";
		private string m_sAuthosPagePassword8 = "";
		private string m_sAuthosPagePassword9 = "";
		private string m_sAuthosPagePassword10 = "";
		private string m_sAuthosPageName1 = "";
		private string m_sAuthosPageName2 = "";
		private string m_sAuthosPageName3 = "";
		private string m_sAuthosPageName4 = "";
		private string m_sAuthosPageName5 = "";
		private string m_sAuthosPageName6 = "";
		private string m_sAuthosPageName7 = "";
		private string m_sAuthosPageName8 = "";
		private string m_sAuthosPageName9 = "";
		private string m_sAuthosPageName10 = "";
		/// <summary>
		/// Zero-based index of the default slot used by GetDefaultAuthorization. 0 picks slot 1, 9
		/// picks slot 10, and any other value picks no slot.
		/// </summary>
		private int m_nAuthosPageDefault;

		//Access Options
		private string m_sAccessPageAccessMethod;
		/// <summary>
		/// After load this is never null, empty or "DedIP": those three cases become "General".
		/// </summary>
		private string m_sAccessPageAccessMethodKey;

		private string m_sAccessPageOtherURL;
		private string m_sAccessPageOtherURLKey;

		/// <summary>
		/// Read-only through its property, and Save never writes it, so it changes only when the
		/// profile is edited.
		/// </summary>
		private bool m_bAccessPageDisplayDevChoice;
		private string m_sAccessPageDisplayDevKey;

		private string m_sAccessPageDevAccessURL;
		private string m_sAccessPageDevAccessURLKey;

		private string m_sAccessPageDevValidationURL;
		private string m_sAccessPageDevValidationURLKey;

		/// <summary>
		/// The dev URLs from this one down to the classify UI URL use literal key names in both the
		/// constructor and Save rather than resource keys.
		/// </summary>
		private string m_sAccessPageDevExtractionURL;
		private string m_sAccessPageDevUploadURL ;
		private string m_sAccessPageDevCrosswalkURL ;
		private string m_sAccessPageDevCONTENTdmURL;
		private string m_sAccessPageDevHarvesterURL ;
		private string m_sAccessPageDevClassifyServiceURL ;
		private string m_sAccessPageDevClassifyUIURL ;


		private string m_sAccessPageDevChooseText;
		private string m_sAccessPageDevChooseTextKey;

		private string m_sAccessPageDevWidgets;
		private string m_sAccessPageDevWidgetsKey;

		private bool m_bAccessPageProxy;
		/// <summary>
		/// Save writes the proxy flag only when it is true and deletes the key otherwise.
		/// </summary>
		private string m_sAccessPageProxyKey;

		private string m_sAccessPageProxyAddress;
		private string m_sAccessPageProxyAddressKey;

		private string m_sAccessPageProxyPortKey;
		/// <summary>
		/// -1 stands for no port. The value is kept when the profile lacks the key, and Save writes
		/// it as is.
		/// </summary>
		private int m_nAccessPageProxyPort = -1;

		private bool m_bAccessPageProxyAuth;
		private string m_sAccessPageProxyAuthKey;

		private string m_sAccessPageProxyUserId;
		private string m_sAccessPageProxyUserIdKey;

		/// <summary>
		/// Decrypted on load and encrypted again on every Save.
		/// </summary>
		private string m_sAccessPageProxyPassword;
		private string m_sAccessPageProxyPasswordKey;

		private string m_sAccessPageProxyDomain;
		private string m_sAccessPageProxyDomainKey;

		private bool m_bAccessPageProxyDisableDefault;
		private string m_sAccessPageProxyDisableDefaultKey;

		// Produce
		private int m_nExtraCards;
		/// <summary>
		/// Produce options are loaded without defaults and always saved.
		/// </summary>
		private string m_sExtraCardsKey;
		private bool m_bAdProduce;
		private string m_sAdProduceKey;
		private bool m_bAllProduce;
		private string m_sAllProduceKey;

		// Deriving fields
		private string m_sDeriveFields;
		/// <summary>
		/// The derive field lists have no default and may be null. Save writes them as they are.
		/// </summary>
		private string m_sDeriveFieldKey;
		private string m_sDeriveIRFields;
		private string m_sDeriveIRFieldKey;

		/// <summary>
		/// True by default. The key is a literal name, assigned again in the constructor with the
		/// same text.
		/// </summary>
		private bool m_bDeriveIR01xField = true;
		private string m_sDeriveIR01xFieldKey = "DeriveIR01xRecordField";

		// Default holding statuses         
		private string m_sDefaultBibMyStatus = "";
		/// <summary>
		/// The status strings are turned from null into empty strings during load, so callers can
		/// compare them without a null check.
		/// </summary>
		private string m_sDefaultBibMyStatusKey = "";
		private string m_sDefaultBibCDMyStatus = "";
		private string m_sDefaultBibCDMyStatusKey = "";
		private bool m_bDefaultBibMyStatusChecked;
		private string m_sDefaultBibMyStatusCheckedKey;
		private bool m_bDefaultBibCDMyStatusChecked;
		private string m_sDefaultBibCDMyStatusCheckedKey;

		private string m_sDefaultAuthMyStatus = "";
		private string m_sDefaultAuthMyStatusKey = "";
		private string m_sDefaultAuthCDMyStatus = "";
		private string m_sDefaultAuthCDMyStatusKey = "";
		private bool m_bDefaultAuthMyStatusChecked;
		private string m_sDefaultAuthMyStatusCheckedKey;
		private bool m_bDefaultAuthCDMyStatusChecked;
		private string m_sDefaultAuthCDMyStatusCheckedKey;
		
		// Timeout value        
		public const int m_nTimeoutMinutesConst = 39;
		/// <summary>
		/// public const 39 minutes. It is also reapplied when the profile read for the timeout
		/// reports failure.
		/// </summary>
		private int m_nTimeoutMinutes = m_nTimeoutMinutesConst;
		private string m_sTimeoutMinutesKey = "";
	
		private const bool m_bDisplayTimeoutWarningConst = true;
		/// <summary>
		/// The warning flag and warning minutes each fall back to their *Const values when their
		/// profile read reports failure.
		/// </summary>
		private bool m_bDisplayTimeoutWarning = m_bDisplayTimeoutWarningConst;
		private int m_nTimeoutWarningMinutes = 5;
		private string m_sDisplayTimeoutWarningKey = "";
		private const int m_nTimeoutWarningMinutesConst = 5;
		private string m_sTimeoutWarningMinutesKey = "";
		/// <summary>
		/// Set by the TimeoutMinutes setter when the value actually changes, and cleared by the
		/// first read of HostTimeoutChanged.
		/// </summary>
		private bool m_bHostTimeoutChanged = false;

		//character set                
		private string m_sCharSetValue;
		/// <summary>
		/// No default is applied. While the value is null, Save deletes the character set key.
		/// </summary>
		private string m_sCharSetKey;

		// used for offline scenario, for class nums / stamps 
		//  if we don't have holdings in the record 
		private string m_sOfflineClassScheme;
		/// <summary>
		/// The class scheme falls back to the OfflineClassSchemeDefault resource when it is missing
		/// or empty. The three symbols have no default.
		/// </summary>
		private string m_sOfflineClassSchemeKey;
		private string m_sOfflineHoldingLibraryCode;
		private string m_sOfflineHoldingLibraryCodeKey;
		private string m_sOfflineInstitutionSymbol;
		private string m_sOfflineInstitutionSymbolKey;
		private string m_sOfflineNUCSymbol;
		private string m_sOfflineNUCSymbolKey;

		// Configuration for Existing dialog - if "No actions if held"
		// is checked: when user checks Held or Edited checkbox, if there are actions checked
		// then this dialog pops up (in cataloging task only)
		//  if false, then no action and dialog is ignored.
		private bool m_bNoActionsIfHeld;
		/// <summary>
		/// Loaded with no explicit default and always saved.
		/// </summary>
		private string m_sNoActionsIfHeldKey;

		private bool m_bWarnIfInteractiveAction = false;
		private string m_sWarnIfInteractiveActionKey;
		/// <summary>
		/// True by default. The key is a literal name rather than a resource.
		/// </summary>
		private bool m_bWarnIfUnlinked880 = true;
		private string m_sWarnIfUnlinked880Key = "WarnIfUnlinked880";

		private bool m_bAllowWorkformExport = false;
		private string m_sAllowWorkformExportKey = "AllowWorkformExport";

		// Profile startup
		private string m_sProfileStartupRadioKey;
		/// <summary>
		/// The startup macro and favorite dialog names are turned from null into empty strings. The
		/// radio choice is read as an int.
		/// </summary>
		private string m_sProfileStartupMacroKey;
		private string m_sProfileStartupFavoriteDlgKey;
		private StartupRadio m_eProfileStartupRadio = StartupRadio.eUnknown;

		// NO LONGER ADD 4 to startup macro like before.
		// this is for backwards compatibility
		private string m_sProfileStartupMacro = "";
		/// <summary>
		/// The enum is assigned only when the int read succeeds, and the cast is not range-checked.
		/// </summary>
		private string m_sProfileStartupFavoriteDlg = "";

		//batch validation settings
		private string m_sValLevelSetHoldKey;
		/// <summary>
		/// The validation levels are stored by enum name and parsed case-insensitively during load.
		/// </summary>
		private string m_sValLevelBibExportKey;
		private string m_sValLevelAuthExportKey;
		private string m_sValLevelIRSetHoldKey;
		private string m_sValLevelIRExportKey;
		
		private ConnexionUISchema.validationLevel m_ValLevelSetHold = 
			ConnexionUISchema.validationLevel.batch;
		private ConnexionUISchema.validationLevel m_ValLevelBibExport = 
			ConnexionUISchema.validationLevel.basic;
		private ConnexionUISchema.validationLevel m_ValLevelAuthExport = 
			ConnexionUISchema.validationLevel.basic;
		private ConnexionUISchema.validationLevel m_ValLevelIRSetHold = 
			ConnexionUISchema.validationLevel.batch;
		private ConnexionUISchema.validationLevel m_ValLevelIRExport = 
			ConnexionUISchema.validationLevel.basic;
	
		/// <summary>
		/// The backup choice defaults to the name of BackupChoiceEnum.eBackupToSame. The backup
		/// path defaults to m_sAppDataPath.
		/// </summary>
		private string m_sBackupChoiceKey;
		private string m_sBackupPathKey;
		private string m_sBackupChoice = "";
		private string m_sBackupPath   = "";

		private string m_sVELTARIXMenuEnableKey;
		private string m_sECSCatMenuEnableKey;
		private string m_sMCSCatMenuEnableKey;
		private string m_sMergeMenuEnableKey;
		private string m_sVELTARIXMaxMergesKey;
		/// <summary>
		/// The menu flags below are read from the profile and exposed read-only. Save never writes
		/// them.
		/// </summary>
		private bool m_bVELTARIXMenuEnable;
		private bool m_bESCatMenuEnable;
		private bool m_bMSCatMenuEnable;
		private bool m_bMergeMenuEnable;
		/// <summary>
		/// 10 by default. A stored -1 is also turned into 10.
		/// </summary>
		private int m_nVELTARIXMaxMerges = 10;

		private string m_sDoNotDisplayLFSwitchPromptKey;
		private bool m_bDoNotDisplayLFSwitchPrompt;
		private string m_sLFSwitchPromptAnswerKey;
		private bool m_bLFSwitchPromptAnswer;

		private string m_sLocalFileMaxRecordIDKey;
		/// <summary>
		/// 9999 by default. A stored -1 is also turned into 9999.
		/// </summary>
		private int m_nLocalFileMaxRecordID = 9999;

		private string m_sDisableSCIPIOKey;
		/// <summary>
		/// True by default. The constructor sets the key name to the literal "disableSCIPIO" before
		/// reading it.
		/// </summary>
		private bool m_bDisableSCIPIO = true;
		
		private string m_sDisableClassifyKey = "disableClassify";
		private bool m_bDisableClassify = false;

		private string  m_sBatchMaxSearchHitsKey;
		private string  m_sBatchRetainTooManyKey;
		private string  m_sBatchRetainErrorKey;
		private string  m_sBatchDoBibExportBatchKey;
		private string  m_sBatchDoAuthExportBatchKey;
		private string  m_sBatchDoLabelPrintBatchKey;		
		private string  m_sBatchDeleteLBDsKey;
		private string  m_sBatchDeleteLDRsKey;
		private string  m_sBatchDisplayReportsKey;
		private string  m_sBatchPrintReportsKey;
		private string  m_sBatchMaxSearchesQCOverrideKey;
		/// <summary>
		/// 1 by default. The BatchMaxSearches setter keeps the value at 1 or more, but a value
		/// loaded from the profile is not clamped.
		/// </summary>
		private int	m_nBatchMaxSearchHits = 1;
		private bool    m_bBatchRetainTooMany;
		private bool    m_bBatchRetainError;
		private bool    m_bBatchDoBibExportBatch;
		private bool    m_bBatchDoAuthExportBatch;
		private bool    m_bBatchDoLabelPrintBatch;
		private bool    m_bBatchDeleteLBDs;
		private bool    m_bBatchDeleteLDRs;
		private bool    m_bBatchDisplayReports = true;
		private bool    m_bBatchPrintReports;
		/// <summary>
		/// -1 by default. The value is read-only and Save never writes it.
		/// </summary>
		private int     m_nBatchMaxSearchesQCOverride = -1;

		// Script options used for catalog Cataloging and VELTARIX
		private string m_sExportAllOtherScriptIn880Key;
		private string m_sExportAllLatinIn880Key;
		private string m_sExportLatinOnlyKey;
		private string m_sExportOtherScriptOnlyKey;
		private string m_sPrimarySortLatinKey;
		private string m_sWorkformIncludePairedFieldsKey;

		/// <summary>
		/// The four export script choices. After load, if none of them is true,
		/// ExportAllOtherScriptIn880 is switched on, so a load never ends with none of them
		/// selected.
		/// </summary>
		private bool m_bExportAllOtherScriptIn880;
		private bool m_bExportAllLatinIn880;
		private bool m_bExportLatinOnly;
		private bool m_bExportOtherScriptOnly;
		/// <summary>
		/// Becomes true when the profile read reports failure.
		/// </summary>
		private bool m_bPrimarySortLatin;
		private bool m_bWorkformIncludePairedFields;

		// Interface Language Setting - this only
		// has an effect in the following scenarios:
		// 1. when Connexion is started with a UI language that is not
		// a localization module, this setting indicates which
		// specific language-specific action sets might be loaded without
		// loading a new UI language.
		// 2. when Hold on Receipt is being used with a non-localization-
		// module language, this setting is used to load the specified
		// language-specific action sets.
		private string m_sInterfaceLanguageKey;
		/// <summary>
		/// Falls back to the English resource string when the value is missing or empty.
		/// </summary>
		private string m_sInterfaceLanguage = "";
		/// <summary>
		/// Any assignment through the InterfaceLanguage setter also sets this to true.
		/// </summary>
		private bool   m_bInterfaceLanguageSpecified;
		private string m_sInterfaceLanguageSpecifiedKey = "";

		// Autotransliteration Options
		private string m_sEnableAutotransliterationKey;
		private bool   m_bEnableAutotransliteration = false;
		private string m_sEnablePersionAutoTransliterationKey;
		private bool   m_bEnablePersionAutoTransliteration;
		/// <summary>
		/// One digit for each enabled 1xx..8xx group, rebuilt during load from the eight flags. For
		/// example, every group on except 3xx gives "1245678". Save writes only the flags, never
		/// this string.
		/// </summary>
		private string m_sAutoTransliterateFields = "12345678";
		/// <summary>
		/// Each group becomes true when its profile read reports failure.
		/// </summary>
		private bool   m_bAutoTransliterate1xx = true;
		private string m_sAutoTransliterate1xxKey;
		private bool   m_bAutoTransliterate2xx = true;
		private string m_sAutoTransliterate2xxKey;
		private bool   m_bAutoTransliterate3xx = true;
		private string m_sAutoTransliterate3xxKey;
		private bool   m_bAutoTransliterate4xx = true;
		private string m_sAutoTransliterate4xxKey;
		private bool   m_bAutoTransliterate5xx = true;
		private string m_sAutoTransliterate5xxKey;
		private bool   m_bAutoTransliterate6xx = true;
		private string m_sAutoTransliterate6xxKey;
		private bool   m_bAutoTransliterate7xx = true;
		private string m_sAutoTransliterate7xxKey;
		private bool   m_bAutoTransliterate8xx = true;
		private string m_sAutoTransliterate8xxKey;

		//Spell Check Options
		private string m_sIgnoreCapitalizedWordsKey;
		private bool   m_bIgnoreCapitalizedWords;
		private string m_sIgnoreAllCapsWordsKey;
		private bool   m_bIgnoreAllCapsWords;
		private string m_sIgnoreWordsWithNumbersKey;
		private bool   m_bIgnoreWordsWithNumbers;
		private string m_sIgnoreDomainNamesKey;
		/// <summary>
		/// True by default. The value is loaded and saved like the other spell check flags.
		/// </summary>
		private bool   m_bIgnoreDomainNames = true;
		private string m_sSpell505IgnoreKey;
		private bool   m_bSpell505Ignore;
		private string m_sSpellFieldsEnteredKey;
		/// <summary>
		/// Marks that a spell field list has been saved. While it is false, LoadFieldsToSpellCheck
		/// uses the built-in default array instead of the profile section.
		/// </summary>
		private bool   m_bSpellFieldsEntered;
		/// <summary>
		/// Each entry has the form "tag=skips", and "#" is written for empty skips. For example,
		/// "505=gru" gives tag 505 with skips "gru", and "500=#" gives tag 500 with skips "#".
		/// </summary>
		private string[] m_scDefaultFieldsToSpellcheck = 
			{"245=c", "246=f", "500=#", "502=#", "504=#", "505=gru", "510=c", "513=b", "515=#",
			 "516=#", "520=u", "521=#", "525=#", "530=u", "533=m7", "538=#",
			 "546=#", "547=f", "580=#", "730=f", "740=#", "830=v"};
		/// <summary>
		/// Created on the first LoadFieldsToSpellCheck call. The property setter can replace it
		/// with any collection, including null.
		/// </summary>
		private StringCollection m_scSpellFieldsToCheck;
		
		// Spell Check Main Language
		private string m_sSpellMainLanguageKey;
		/// <summary>
		/// Falls back to the en-US resource string when the value is missing or empty.
		/// </summary>
		private string m_sSpellMainLanguage;

		// Z39.50 Options
		private string m_sZUseAttributeKey          = "Z3950UseAttribute";
		/// <summary>
		/// The Z39.50 key names are literals, not resources, so they stay the same for every
		/// culture.
		/// </summary>
		private string m_sZUseNameKey               = "Z3950UseName";
		private string m_sZUseStructureKey          = "Z3950UseStructure";
		private string m_sZUseTruncationKey         = "Z3950UseTruncation";
		private string m_sZUseRelationKey           = "Z3950UseRelation";
		private string m_sZMaxRecordSizeKey         = "Z3950MaxRecordSize";
		private string m_sZPreferredMessageSizeKey  = "Z3950PreferredMessageSize";
		private string m_sZConnectRetriesKey        = "Z3950ConnectRetries";
		private string m_sZPortNumberKey            = "Z3950PortNumber"; 
		private string m_sZDatabaseNameKey          = "Z3950DatabaseName";
		private string m_sZInitDelayKey             = "Z3950InitDelay";
		private string m_sZDescriptionKey           = "Z3950Description";
		private string m_sZPasswordKey              = "Z3950Password";
		private string m_sZUserNameKey              = "Z3950UserName";
		private string m_sZHostNameORIPAddressKey   = "Z3950HostOrIPAddress";
		private string m_sZConnectTimeoutKey        = "Z3950ConnectTimeout";
		private string m_sZSavedSearchesKey         = "Z3950SavedSearches";

		/// <summary>
		/// Defaults. An empty or missing use attribute, record size, message size, retry count,
		/// init delay or timeout reverts to these values. The other Z39.50 strings only have null
		/// turned into an empty string.
		/// </summary>
		private string m_sZUseAttribute         = "12";
		private string m_sZUseName              = "";
		private string m_sZUseStructure         = "";
		private string m_sZUseTruncation        = "";
		private string m_sZUseRelation          = "";
		private string m_sZMaxRecordSize        = "105000";
		private string m_sZPreferredMessageSize = "105000";
		private string m_sZConnectRetries       = "0";
		private string m_sZPortNumber           = "";
		private string m_sZDatabaseName         = "";
		private string m_sZInitDelay            = "0";
		private string m_sZDescription          = "";
		private string m_sZPassword             = "";
		private string m_sZUserName             = "";
		private string m_sZHostNameORIPAddress  = "";
		private string m_sZConnectTimeout       = "20";
		private string m_sZSavedSearches        = "";

		// ZENDATRA settings
		private string  m_sZENDATRAMenuEnableKey         = "ZENDATRAMenuEnable";
		/// <summary>
		/// These ZENDATRA values are neither loaded nor saved in this class apart from the menu
		/// key. They hold only what callers set during this object's life.
		/// </summary>
		private bool    m_bZENDATRAMenuEnable;
		private string  m_sZENDATRADeriveFields = "";

		private ConnexionUISchema.validationLevel m_ZENDATRAValLevelAddRep;
		private ConnexionUISchema.validationLevel m_ZENDATRAValLevelExport;
		private bool    m_bZENDATRAExportInBatch;
	
		// RDA TOOLKIT
		private string m_sRDAToolkitEnableKey = "RDAToolkitEnable";
		/// <summary>
		/// RDA key names are literals. The password is decrypted on load and encrypted on save,
		/// like the other stored passwords.
		/// </summary>
		private string m_sRDAToolkitUseIPAuthenticationKey = "RDAToolkitUseIPAuthentication";
		private string m_sRDAToolkitUsernameKey = "RDAToolkitUsername";
		private string m_sRDAToolkitPasswordKey = "RDAToolkitPassword";
		private string m_sRDAUseWorkformsBibKey = "RDAUseWorkformsBib";
		private string m_sRDAUseWorkformsAuthKey = "RDAUseWorkformsAuth";

		private bool m_bRDAToolkitEnable;
		private bool m_bRDAToolkitUseIPAuthentication;
		private string m_sRDAToolkitUsername = "";
		private string m_sRDAToolkitPassword = "";
		private bool m_bRDAUseWorkformsBib;
		private bool m_bRDAUseWorkformsAuth;

		// Classify
		private const string DEFAULT_CLASSIFY_FIELD_TAG = "090";
		/// <summary>
		/// Tag used only when neither classify key exists in the profile. If either key exists but
		/// no field tag is stored, the tag becomes an empty string instead.
		/// </summary>
		private string m_sClassifyVarFieldToInsertKey = "ClassifyVarFieldToInsert";
		private string m_sClassifySchemeChoiceKey     = "ClassifySchemeChoice";
		private string m_sClassifyVarFieldToInsert    = DEFAULT_CLASSIFY_FIELD_TAG;
		private ClassifyScheme m_ClassifySchemeChoice = ClassifyScheme.eLC; /* default is Library of Congress */

		//Directory initial files were loaded - gets passed in from
		// the entry point of executables
		private string m_sAppDataPath = "";

		//Export Bibliographic and Authority formats
		public const string m_sStandardMARC21  = "MARC 21"; 
		/// <summary>
		/// Standard names. The export fallback in OptionsOutputConstructor assigns
		/// m_sStandardMARC21.
		/// </summary>
		public const string m_sStandardMARCXML = "MARCXML";
		
		private string m_sBibExportStandard;
		private string m_sAuthExportStandard;
		private string m_sBibExportEncoding;
		private string m_sAuthExportEncoding;
		private string m_sBibImportEncoding;
		private string m_sAuthImportEncoding;
		private string m_sBibImportStandard;
		private string m_sAuthImportStandard;

		/// <summary>
		/// Order matters here: key names are resolved first, then values are read, and
		/// m_sDefaultFontName must be set before the record font fallback and the Font objects are
		/// built. LoadAutoStamps, LoadFieldsToSpellCheck and OptionsOutputConstructor all run from
		/// this constructor, so profileSettings must already hold the loaded profile when it is
		/// passed in.
		/// </summary>
		public Options(UtilityLib.ProfileSettings profileSettings, ResourceManager systemResourceMgr, 
			ResourceManager messageResourceMgr, CultureInfo ci, string sAppDataPath)
		{
			// Paired with StopLogEvent at the end of the constructor. An exception between the two
			// skips the stop call.
			UtilityLib.Utility.StartLogEvent("Options class constructor");

			m_ProfileSettings = profileSettings;
			m_SystemResourceMgr = systemResourceMgr;
			m_MessageResourceMgr = messageResourceMgr;
			m_ci = ci;
			m_sAppDataPath = sAppDataPath;

			//Registry info
			m_sOptionsSection = m_SystemResourceMgr.GetString("Options", m_ci);
			// This block resolves key names only. No values are read from the profile until the
			// startup radio section below.
			m_sDefKeymapsKey = m_SystemResourceMgr.GetString("DefKeymap", m_ci);
			m_sDefKeymapConst = m_SystemResourceMgr.GetString("Custom", m_ci);  // was originally empty
			m_sKeymapRadioKey = m_SystemResourceMgr.GetString("KeymapRadio", m_ci);
			m_sIgnoreAppDefaultKeymapKey = m_SystemResourceMgr.GetString("IgnoreAppDefaultKeymap", m_ci);

			// Display options
			m_sRecFontKey = m_SystemResourceMgr.GetString("RecFont", m_ci);
			// The character set key is resolved among the display keys, but its value is read
			// after the fonts are built.
			m_sRecFontSizeKey = m_SystemResourceMgr.GetString("RecFontSize", m_ci);
			m_sRecPrintFontSizeKey = m_SystemResourceMgr.GetString("RecPrintFontSize", m_ci);
			m_sListFontSizeKey = m_SystemResourceMgr.GetString("ListFontSize", m_ci);
			m_sListPrintFontSizeKey = m_SystemResourceMgr.GetString("ListPrintFontSize", m_ci);
			m_sCharSetKey = m_SystemResourceMgr.GetString("CharacterSet", m_ci);

			// Label fonts
			m_sLabelFontKey = m_SystemResourceMgr.GetString("LabelFont", m_ci);
			m_sLabelFontSizeKey = m_SystemResourceMgr.GetString("LabelFontSize", m_ci);
			m_sLabelBoldKey = m_SystemResourceMgr.GetString("LabelBold", m_ci);

			// Default font constants
			m_sUnicodeFontConst = m_SystemResourceMgr.GetString("ArialUnicodeMS", m_ci);
			m_sSystemFontConst = m_SystemResourceMgr.GetString("System", m_ci);
			m_sALABTCourierFontConst = m_SystemResourceMgr.GetString("ALABTCourier", m_ci);

			// Display Options		
			m_sBibWinColorKey = m_SystemResourceMgr.GetString("BibWinColor", m_ci);
			m_sBibTextColorKey = m_SystemResourceMgr.GetString("BibTextColor", m_ci);
			m_sBibFieldColorKey = m_SystemResourceMgr.GetString("BibFieldColor", m_ci);
			m_sAuthWinColorKey = m_SystemResourceMgr.GetString("AuthWinColor", m_ci);  
			m_sAuthTextColorKey = m_SystemResourceMgr.GetString("AuthTextColor", m_ci);  
			m_sAuthFieldColorKey = m_SystemResourceMgr.GetString("AuthFieldColor", m_ci);  
			m_sInvalidMARC8ColorKey = m_SystemResourceMgr.GetString("InvalidMARC8Color", m_ci);  
			m_sConvertedMARC8ColorKey = m_SystemResourceMgr.GetString("ConvertedMARC8Color", m_ci);  
		
			m_sViewAllDataKey = m_SystemResourceMgr.GetString("ViewAllData", m_ci);
			m_sFixedFieldsAsDroplistKey = m_SystemResourceMgr.GetString("FixedFieldsAsDroplist", m_ci);

			m_sToolbarIconSizeKey = m_SystemResourceMgr.GetString("ToolbarIconSize", m_ci);
			m_sToolbarDockingPosKey = m_SystemResourceMgr.GetString("ToolbarDockingPosition", m_ci);
			m_sToolbarWrappableKey = m_SystemResourceMgr.GetString("ToolbarWrappable", m_ci);
	
			// Printing - Printers
			m_sPrintersDefaultPrinterKey = m_SystemResourceMgr.GetString("PrinterPageDefaultPrinter", m_ci);
			m_sPrintersLabelPrinterKey = m_SystemResourceMgr.GetString("PrinterPageLabelPrinter", m_ci);


			m_sPrintPageFormatKey = m_SystemResourceMgr.GetString("PrintPageFormat", m_ci);
			m_sPrintPageFormFeedKey = m_SystemResourceMgr.GetString("PrintPageFormFeed", m_ci);
			m_sPrintPageTextFileKey = m_SystemResourceMgr.GetString("PrintPageTextFile", m_ci);
			m_sPrintPageFileNameKey = m_SystemResourceMgr.GetString("PrintPageFileName", m_ci);

			m_sAccessionPrintOutputToTextFileKey = m_SystemResourceMgr.GetString("AccessionPrintOutputToTextFile", m_ci);
			m_sAccessionPrintToFileNameKey = m_SystemResourceMgr.GetString("AccessionPrintToFileName", m_ci);
			m_sAccessionsTagOnListKey = m_SystemResourceMgr.GetString("AccessionsTagOnList", m_ci);

			m_sLabelPrintFormKey = m_SystemResourceMgr.GetString("LabelPrintForm", m_ci);
			m_sLabelPrintFormatKey = m_SystemResourceMgr.GetString("LabelPrintFormat", m_ci);
			m_sLabelPrintPromptForOptionsKey = m_SystemResourceMgr.GetString("LabelPrintPromptForOptions", m_ci);
			m_sLabelPrintUnitsKey = m_SystemResourceMgr.GetString("LabelPrintUnits", m_ci);
			m_sLabelPrintTopOffsetKey = m_SystemResourceMgr.GetString("LabelPrintTopOffset", m_ci);
			m_sLabelPrintLeftOffsetKey = m_SystemResourceMgr.GetString("LabelPrintLeftOffset", m_ci);
			m_sLabelPrintOutputToFileKey = m_SystemResourceMgr.GetString("LabelPrintOutputToFile", m_ci);
			m_sLabelPrintFileKey = m_SystemResourceMgr.GetString("LabelPrintFile", m_ci);

			// Printing - Labels
			m_sTagOnPocketLabelKey = m_SystemResourceMgr.GetString("TagOnPocketLabel", m_ci);
			m_sAutoStampsPrefixKey = m_SystemResourceMgr.GetString("AutoStamp", m_ci);

			// Authorizations
			m_sAuthosPageAutho1Key = m_SystemResourceMgr.GetString("AuthosPageAutho1", m_ci);  
			m_sAuthosPageAutho2Key = m_SystemResourceMgr.GetString("AuthosPageAutho2", m_ci);
			m_sAuthosPageAutho3Key = m_SystemResourceMgr.GetString("AuthosPageAutho3", m_ci);  
			m_sAuthosPageAutho4Key = m_SystemResourceMgr.GetString("AuthosPageAutho4", m_ci);
			m_sAuthosPageAutho5Key = m_SystemResourceMgr.GetString("AuthosPageAutho5", m_ci);  
			m_sAuthosPageAutho6Key = m_SystemResourceMgr.GetString("AuthosPageAutho6", m_ci);
			m_sAuthosPageAutho7Key = m_SystemResourceMgr.GetString("AuthosPageAutho7", m_ci);  
			m_sAuthosPageAutho8Key = m_SystemResourceMgr.GetString("AuthosPageAutho8", m_ci);
			m_sAuthosPageAutho9Key = m_SystemResourceMgr.GetString("AuthosPageAutho9", m_ci);  
			m_sAuthosPageAutho10Key = m_SystemResourceMgr.GetString("AuthosPageAutho10", m_ci);

			m_sAuthosPagePassword1Key = m_SystemResourceMgr.GetString("AuthosPagePassword1", m_ci);  
			m_sAuthosPagePassword2Key = m_SystemResourceMgr.GetString("AuthosPagePassword2", m_ci);
			m_sAuthosPagePassword3Key = m_SystemResourceMgr.GetString("AuthosPagePassword3", m_ci);  
			m_sAuthosPagePassword4Key = m_SystemResourceMgr.GetString("AuthosPagePassword4", m_ci);
			m_sAuthosPagePassword5Key = m_SystemResourceMgr.GetString("AuthosPagePassword5", m_ci);  
			m_sAuthosPagePassword6Key = m_SystemResourceMgr.GetString("AuthosPagePassword6", m_ci);
			m_sAuthosPagePassword7Key = m_SystemResourceMgr.GetString("AuthosPagePassword7", m_ci);  
			m_sAuthosPagePassword8Key = m_SystemResourceMgr.GetString("AuthosPagePassword8", m_ci);
			m_sAuthosPagePassword9Key = m_SystemResourceMgr.GetString("AuthosPagePassword9", m_ci);  
			m_sAuthosPagePassword10Key = m_SystemResourceMgr.GetString("AuthosPagePassword10", m_ci);

			m_sAuthosPageName1Key = m_SystemResourceMgr.GetString("AuthosPageName1", m_ci);  
			m_sAuthosPageName2Key = m_SystemResourceMgr.GetString("AuthosPageName2", m_ci);
			m_sAuthosPageName3Key = m_SystemResourceMgr.GetString("AuthosPageName3", m_ci);  
			m_sAuthosPageName4Key = m_SystemResourceMgr.GetString("AuthosPageName4", m_ci);
			m_sAuthosPageName5Key = m_SystemResourceMgr.GetString("AuthosPageName5", m_ci);  
			m_sAuthosPageName6Key = m_SystemResourceMgr.GetString("AuthosPageName6", m_ci);
			m_sAuthosPageName7Key = m_SystemResourceMgr.GetString("AuthosPageName7", m_ci);  
			m_sAuthosPageName8Key = m_SystemResourceMgr.GetString("AuthosPageName8", m_ci);
			m_sAuthosPageName9Key = m_SystemResourceMgr.GetString("AuthosPageName9", m_ci);
			m_sAuthosPageName10Key = m_SystemResourceMgr.GetString("AuthosPageName10", m_ci);

			m_sAuthosPageDefaultKey = m_SystemResourceMgr.GetString("AuthosPageDefault", m_ci);

			m_sAccessPageAccessMethodKey = m_SystemResourceMgr.GetString("AccessPageMethod", m_ci);

			m_sAccessPageOtherURLKey = m_SystemResourceMgr.GetString("AccessPageOtherURL", m_ci);

			m_sAccessPageDisplayDevKey = m_SystemResourceMgr.GetString("AccessPageDisplayDevChoice", m_ci);
			m_sAccessPageDevAccessURLKey = m_SystemResourceMgr.GetString("AccessPageDevAccessURL", m_ci);
			m_sAccessPageDevValidationURLKey = m_SystemResourceMgr.GetString("AccessPageDevValidationURL", m_ci);
			m_sAccessPageDevChooseTextKey = m_SystemResourceMgr.GetString("AccessPageDevChooseText", m_ci);
			m_sAccessPageDevWidgetsKey = m_SystemResourceMgr.GetString("AccessPageDevWidgets", m_ci);

			m_sAccessPageProxyKey = m_SystemResourceMgr.GetString("AccessPageProxy", m_ci);
			m_sAccessPageProxyAddressKey = m_SystemResourceMgr.GetString("AccessPageProxyAddress", m_ci);
			m_sAccessPageProxyPortKey = m_SystemResourceMgr.GetString("AccessPageProxyPort", m_ci);
			m_sAccessPageProxyAuthKey = m_SystemResourceMgr.GetString("AccessPageProxyAuth", m_ci);
			m_sAccessPageProxyUserIdKey = m_SystemResourceMgr.GetString("AccessPageProxyUserId", m_ci);
			m_sAccessPageProxyPasswordKey = m_SystemResourceMgr.GetString("AccessPageProxyPassword", m_ci);
			m_sAccessPageProxyDomainKey = m_SystemResourceMgr.GetString("AccessPageProxyDomain", m_ci);
			m_sAccessPageProxyDisableDefaultKey = m_SystemResourceMgr.GetString("AccessPageProxyDisableDefault", m_ci);

			m_sExtraCardsKey = m_SystemResourceMgr.GetString("ExtraCards", m_ci);
			m_sAdProduceKey = m_SystemResourceMgr.GetString("AdProduce", m_ci);
			m_sAllProduceKey = m_SystemResourceMgr.GetString("AllProduce", m_ci);	

			m_sCompressKey = m_SystemResourceMgr.GetString("Compress", m_ci);
			m_sKeepAliveKey = m_SystemResourceMgr.GetString("KeepAlive", m_ci);		
			m_sUserAgentKey = m_SystemResourceMgr.GetString("UserAgent", m_ci);

			m_sLogLocalFileErrorsKey = m_SystemResourceMgr.GetString("LogLocalFileErrors", m_ci);
			m_sLogOnlineStatsKey = m_SystemResourceMgr.GetString("LogOnlineStats", m_ci);
			m_sLogOnlineStatsThresholdKey = m_SystemResourceMgr.GetString("LogOnlineStatsThreshold", m_ci);
			m_sLogOnlineTransactionsKey = m_SystemResourceMgr.GetString("LogOnlineTransactions", m_ci);

			m_sDeriveFieldKey = m_SystemResourceMgr.GetString("DeriveRecordFields", m_ci);
			m_sDeriveIRFieldKey = m_SystemResourceMgr.GetString("DeriveIRRecordFields", m_ci);
			m_sDeriveIR01xFieldKey = "DeriveIR01xRecordField";
		
			m_sDefaultBibMyStatusKey = m_SystemResourceMgr.GetString("DefaultBibMyStatus", m_ci);
			m_sDefaultBibCDMyStatusKey = m_SystemResourceMgr.GetString("DefaultBibCDMyStatus", m_ci);
			m_sDefaultBibMyStatusCheckedKey = m_SystemResourceMgr.GetString("DefaultBibMyStatusChecked", m_ci);
			m_sDefaultBibCDMyStatusCheckedKey = m_SystemResourceMgr.GetString("DefaultBibCDMyStatusChecked", m_ci);

			m_sDefaultAuthMyStatusKey = m_SystemResourceMgr.GetString("DefaultAuthMyStatus", m_ci);
			m_sDefaultAuthCDMyStatusKey = m_SystemResourceMgr.GetString("DefaultAuthCDMyStatus", m_ci);
			m_sDefaultAuthMyStatusCheckedKey = m_SystemResourceMgr.GetString("DefaultAuthMyStatusChecked", m_ci);
			m_sDefaultAuthCDMyStatusCheckedKey = m_SystemResourceMgr.GetString("DefaultAuthCDMyStatusChecked", m_ci);

			m_sTimeoutMinutesKey = m_SystemResourceMgr.GetString("TimeoutMinutes", m_ci);
			m_sDisplayTimeoutWarningKey = m_SystemResourceMgr.GetString("DisplayTimeoutWarning", m_ci);
			m_sTimeoutWarningMinutesKey = m_SystemResourceMgr.GetString("TimeoutWarningMinutes", m_ci);

			m_sOfflineClassSchemeKey = m_SystemResourceMgr.GetString("ClassificationScheme", m_ci);
			m_sOfflineHoldingLibraryCodeKey = m_SystemResourceMgr.GetString("HoldingLibraryCode", m_ci);
			m_sOfflineInstitutionSymbolKey = m_SystemResourceMgr.GetString("InstitutionSymbol", m_ci);
			m_sOfflineNUCSymbolKey = m_SystemResourceMgr.GetString("NUCSymbol", m_ci);

			m_sNoActionsIfHeldKey = m_SystemResourceMgr.GetString("NoActionsIfHeld", m_ci);
			m_sWarnIfInteractiveActionKey = m_SystemResourceMgr.GetString("WarnIfInteractiveAction", m_ci);

			m_sProfileStartupRadioKey = m_SystemResourceMgr.GetString("ProfileStartupRadio", m_ci);
			m_sProfileStartupMacroKey = m_SystemResourceMgr.GetString("ProfileStartupMacro", m_ci);
			m_sProfileStartupFavoriteDlgKey = m_SystemResourceMgr.GetString("ProfileStartupFavoriteDlg", m_ci);

			//Batching 
			m_sValLevelSetHoldKey = m_SystemResourceMgr.GetString("ValLevelSetHold", m_ci);
			m_sValLevelBibExportKey = m_SystemResourceMgr.GetString("ValLevelBibExport", m_ci);
			m_sValLevelAuthExportKey = m_SystemResourceMgr.GetString("ValLevelAuthExport", m_ci);
			m_sValLevelIRSetHoldKey = m_SystemResourceMgr.GetString("ValLevelIRSetHold", m_ci);
			m_sValLevelIRExportKey = m_SystemResourceMgr.GetString("ValLevelIRExport", m_ci);
			m_sBackupChoiceKey = m_SystemResourceMgr.GetString("BackupChoice", m_ci);
			m_sBackupPathKey = m_SystemResourceMgr.GetString("BackupPath", m_ci);
			
			// -1 is only a placeholder. m_eProfileStartupRadio keeps eUnknown unless GetSetting
			// reports success.
			int nIntHold = -1;
			if(m_ProfileSettings.GetSetting(m_sOptionsSection, m_sProfileStartupRadioKey, 
				ref nIntHold) == true)
			{
				m_eProfileStartupRadio = (StartupRadio)nIntHold;
			}

			// A null result becomes an empty string, so the property never returns null right
			// after load.
			m_sProfileStartupMacro = m_ProfileSettings.GetSetting(m_sOptionsSection, 
				m_sProfileStartupMacroKey);
			if(m_sProfileStartupMacro == null)
			{
				m_sProfileStartupMacro = "";
			}
			
			m_sProfileStartupFavoriteDlg = m_ProfileSettings.GetSetting(m_sOptionsSection, 
				m_sProfileStartupFavoriteDlgKey);
			if(m_sProfileStartupFavoriteDlg == null)
			{
				m_sProfileStartupFavoriteDlg = "";
			}

			// Timeout settings
			if(m_ProfileSettings.GetSetting(m_sOptionsSection, m_sTimeoutMinutesKey, 
				ref m_nTimeoutMinutes) == false)
			{
				// Restores the 39-minute constant whenever the read reports failure, whatever the
				// ref argument was left holding.
				m_nTimeoutMinutes = m_nTimeoutMinutesConst;
			}
			if(m_ProfileSettings.GetSetting(m_sOptionsSection, m_sDisplayTimeoutWarningKey, 
				ref m_bDisplayTimeoutWarning) == false)
			{
				m_bDisplayTimeoutWarning = m_bDisplayTimeoutWarningConst;
			}
			if(m_ProfileSettings.GetSetting(m_sOptionsSection, m_sTimeoutWarningMinutesKey, 
				ref m_nTimeoutWarningMinutes) == false)
			{
				m_nTimeoutWarningMinutes = m_nTimeoutWarningMinutesConst;
			}

			// Interface language
			m_sInterfaceLanguageKey = m_SystemResourceMgr.GetString("InterfaceLanguage", m_ci);
			m_sInterfaceLanguageSpecifiedKey = m_SystemResourceMgr.GetString("InterfaceLanguageSpecified", m_ci);
		
			//VELTARIX
			m_sVELTARIXMenuEnableKey = m_SystemResourceMgr.GetString("VELTARIXMenuEnable", m_ci);
			m_sECSCatMenuEnableKey = m_SystemResourceMgr.GetString("ECSCatMenuEnable", m_ci);
			m_sMCSCatMenuEnableKey = m_SystemResourceMgr.GetString("MCSCatMenuEnable", m_ci);
			m_sVELTARIXMaxMergesKey = m_SystemResourceMgr.GetString("VELTARIXMaxMerges", m_ci);

			m_sDoNotDisplayLFSwitchPromptKey = m_SystemResourceMgr.GetString("DoNotDisplayLFSwitchPrompt", m_ci);
			m_sLFSwitchPromptAnswerKey = m_SystemResourceMgr.GetString("LFSwitchPromptAnswer", m_ci);

			//Local
			m_sLocalFileMaxRecordIDKey = m_SystemResourceMgr.GetString("OCLCLFMaxRecordNumber", m_ci);

			// Script options for cataloging and VELTARIX
			m_sExportAllOtherScriptIn880Key = m_SystemResourceMgr.GetString("ExportAllOtherScriptIn880", m_ci);
			m_sExportAllLatinIn880Key = m_SystemResourceMgr.GetString("ExportAllLatinIn880", m_ci);
			m_sExportLatinOnlyKey = m_SystemResourceMgr.GetString("ExportLatinOnly", m_ci);
			m_sExportOtherScriptOnlyKey = m_SystemResourceMgr.GetString("ExportOtherScriptOnly", m_ci);
			m_sPrimarySortLatinKey = m_SystemResourceMgr.GetString("PrimarySortLatin", m_ci);
			m_sWorkformIncludePairedFieldsKey = m_SystemResourceMgr.GetString("WorkformIncludePairedFields", m_ci);
			m_sEnableAutotransliterationKey = m_SystemResourceMgr.GetString("EnableAutotransliteration", m_ci);
			m_sEnablePersionAutoTransliterationKey = m_SystemResourceMgr.GetString("EnablePersionAutoTransliteration", m_ci);

			//Batch Search Dialog
			m_sBatchMaxSearchHitsKey = m_SystemResourceMgr.GetString("BatchMaxSearchHits", m_ci);
			m_sBatchRetainTooManyKey = m_SystemResourceMgr.GetString("BatchRetainTooMany", m_ci);
			m_sBatchRetainErrorKey = m_SystemResourceMgr.GetString("BatchRetainError", m_ci);

			//Setting Status for Batch Displayed Dialog
			m_sBatchDoBibExportBatchKey = m_SystemResourceMgr.GetString("BatchDoBibExportBatch", m_ci);
			m_sBatchDoAuthExportBatchKey = m_SystemResourceMgr.GetString("BatchDoAuthExportBatch", m_ci);
			m_sBatchDoLabelPrintBatchKey = m_SystemResourceMgr.GetString("BatchDoLabelPrintBatch", m_ci);
			m_sBatchDeleteLBDsKey = m_SystemResourceMgr.GetString("BatchDeleteLBDs", m_ci);
			m_sBatchDeleteLDRsKey = m_SystemResourceMgr.GetString("BatchDeleteLDRs", m_ci);
			m_sBatchDisplayReportsKey = m_SystemResourceMgr.GetString("BatchDisplayReports", m_ci);
			m_sBatchPrintReportsKey = m_SystemResourceMgr.GetString("BatchPrintReport", m_ci);
			m_sBatchMaxSearchesQCOverrideKey = m_SystemResourceMgr.GetString("BatchMaxSearchesQCOverride", m_ci);

			//Spell Check Options
			m_sIgnoreCapitalizedWordsKey = m_SystemResourceMgr.GetString("IgnoreCapitalizedWords", m_ci);
			m_sIgnoreAllCapsWordsKey = m_SystemResourceMgr.GetString("IgnoreAllCapsWords", m_ci);
			m_sIgnoreWordsWithNumbersKey = m_SystemResourceMgr.GetString("IgnoreWordsWithNumbers", m_ci);
			m_sIgnoreDomainNamesKey = m_SystemResourceMgr.GetString("IgnoreDomainNames", m_ci);
			m_sSpell505IgnoreKey = m_SystemResourceMgr.GetString("Spell505Ignore", m_ci);
			m_sSpellFieldsEnteredKey = m_SystemResourceMgr.GetString("SpellFieldsEntered", m_ci);

			//Spell Check Main Language
			m_sSpellMainLanguageKey = m_SystemResourceMgr.GetString("SpellMainLanguage", m_ci);
			
			// Load default configuration

			// FONTS
			// Check for Unicode fonts
			m_sDefaultLabelFontName = m_sALABTCourierFontConst;

			// Probes whether the Unicode font is installed. FontFamily throws ArgumentException
			// for a family that is not installed, and the catch then picks the system font.
			try
			{
				FontFamily unicodeFontFamily = new FontFamily(m_sUnicodeFontConst);
		
				if(unicodeFontFamily != null)
				{
					m_sDefaultFontName = m_sUnicodeFontConst;
				}
			}
			catch
			{   // the Unicode font is not installed on this machine - fall back to the system font
				m_sDefaultFontName = m_sSystemFontConst;
			}

			// A missing keymap name falls back to the "Custom" resource value, which is the same
			// value Save treats as default.
			m_sDefKeymap = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sDefKeymapsKey);
			if(m_sDefKeymap == null)
			{
				m_sDefKeymap =  m_sDefKeymapConst; 
			}

			// The return value is ignored, and the 0 check below turns an unset index into 2.
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sKeymapRadioKey, ref m_nKeymapRadioIndex);
			if(m_nKeymapRadioIndex == 0)
			{
				m_nKeymapRadioIndex = 2;
			}

			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sIgnoreAppDefaultKeymapKey, 
				ref m_bIgnoreAppDefaultKeymap);

			m_sRecFontName = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sRecFontKey);
			if(m_sRecFontName == null)
			{
				m_sRecFontName = m_sDefaultFontName; 
			}

			// A size of 0 counts as unset. For example, a stored 0 loads as 9, and Save then
			// deletes the key, because 9 is the default.
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sRecFontSizeKey, ref m_dRecFontSize);
			if(m_dRecFontSize == 0)
			{
				m_dRecFontSize = m_nFontSizeConst; 
			}

			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sRecPrintFontSizeKey, ref m_dRecPrintFontSize);
			if(m_dRecPrintFontSize == 0)
			{
				m_dRecPrintFontSize = m_nFontSizeConst; 
			}

			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sListFontSizeKey, ref m_dListFontSize);
			if(m_dListFontSize == 0)
			{
				m_dListFontSize = m_nFontSizeConst; 
			}

			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sListPrintFontSizeKey, ref m_dListPrintFontSize);
			if(m_dListPrintFontSize == 0)
			{
				m_dListPrintFontSize = m_nFontSizeConst; 
			}

			// Label fonts
			m_sLabelFontName = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sLabelFontKey);
			// A missing label font name takes m_sDefaultLabelFontName.
			if(m_sLabelFontName == null)
			{
				m_sLabelFontName = m_sDefaultLabelFontName; 
			}

			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sLabelFontSizeKey, ref m_dLabelFontSize);
			if(m_dLabelFontSize == 0)
			{
				m_dLabelFontSize = m_nLabelFontSizeConst; 
			}

			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sLabelBoldKey, ref m_bLabelBold);

			// Built only after every name and size is final. The list font reuses the record font
			// name, and the label font ignores m_bLabelBold.
			m_RecFont = new Font(m_sRecFontName, (float)m_dRecFontSize);
			m_ListFont = new Font(m_sRecFontName, (float)m_dListFontSize);
			m_LabelFont = new Font(m_sLabelFontName, (float)m_dLabelFontSize);
			m_sCharSetValue = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sCharSetKey);

			// character sets are not defaulted - a listing of available character sets is always available
			// for the user ...

			m_sOfflineClassScheme = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sOfflineClassSchemeKey);
			// An empty string is treated as missing here, unlike the colors below, where only null
			// is.
			if(m_sOfflineClassScheme == null || m_sOfflineClassScheme == "")
			{
				m_sOfflineClassScheme = m_SystemResourceMgr.GetString("OfflineClassSchemeDefault", m_ci);
			}

			m_sOfflineHoldingLibraryCode = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sOfflineHoldingLibraryCodeKey);
			m_sOfflineInstitutionSymbol = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sOfflineInstitutionSymbolKey);
			m_sOfflineNUCSymbol = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sOfflineNUCSymbolKey);

			// These flags have no explicit fallback. Their values are whatever GetSetting leaves
			// in the ref fields.
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sNoActionsIfHeldKey, ref m_bNoActionsIfHeld);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sWarnIfInteractiveActionKey, 
				ref m_bWarnIfInteractiveAction);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sWarnIfUnlinked880Key, 
				ref m_bWarnIfUnlinked880);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAllowWorkformExportKey, 
				ref m_bAllowWorkformExport);

			//Registry batch settings
			try
			{					
				// Enum.Parse is case-insensitive here. An unknown name throws, and the empty catch
				// then ends the whole block, so every level read after the failing one keeps its
				// initializer default.
				string sValLevelHold = m_ProfileSettings.GetSetting(m_sOptionsSection, 
					m_sValLevelSetHoldKey);
				if(sValLevelHold != null)
				{
					// commit action can never have validation level 2.. no-data-loss backup doesn't work for
					// batching right now, so downgrade this to a real commit action, for backwards compatibility
					m_ValLevelSetHold = (ConnexionUISchema.validationLevel)Enum.Parse(
						typeof(ConnexionUISchema.validationLevel), sValLevelHold, true);
					// For example, a stored "Basic" parses to basic and is kept in memory as
					// batch, so the next Save writes batch.
					if(m_ValLevelSetHold == ConnexionUISchema.validationLevel.basic)
					{
						m_ValLevelSetHold = ConnexionUISchema.validationLevel.batch;
					}
				}
				sValLevelHold = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sValLevelBibExportKey);
				if(sValLevelHold != null)
				{
					m_ValLevelBibExport = (ConnexionUISchema.validationLevel)Enum.Parse(
						typeof(ConnexionUISchema.validationLevel), sValLevelHold, true);
				}
				sValLevelHold = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sValLevelAuthExportKey);
				if(sValLevelHold != null)
				{
					m_ValLevelAuthExport = (ConnexionUISchema.validationLevel)Enum.Parse(
						typeof(ConnexionUISchema.validationLevel), sValLevelHold, true);
				}

				// InReview batch settings

				sValLevelHold = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sValLevelIRSetHoldKey);
				if(sValLevelHold != null)
				{
					m_ValLevelIRSetHold = (ConnexionUISchema.validationLevel)Enum.Parse(
						typeof(ConnexionUISchema.validationLevel), sValLevelHold, true);
				}
				sValLevelHold = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sValLevelIRExportKey);
				if(sValLevelHold != null)
				{
					m_ValLevelIRExport = (ConnexionUISchema.validationLevel)Enum.Parse(
						typeof(ConnexionUISchema.validationLevel), sValLevelHold, true);
				}
			}
			catch
			{}


			// DISPLAY OPTIONS

			// colors
			m_sBibWinColor = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sBibWinColorKey);
			// Only null counts as missing for the colors. An empty stored name is kept as it is.
			if(m_sBibWinColor == null)
			{
				m_sBibWinColor = m_sWinColorConst; 
			}

			m_sBibTextColor = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sBibTextColorKey);
			if(m_sBibTextColor == null)
			{
				m_sBibTextColor = m_sTextColorConst; 
			}

			m_sBibFieldColor = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sBibFieldColorKey);
			if(m_sBibFieldColor == null)
			{
				m_sBibFieldColor = m_sFieldColorConst; 
			}

			m_sAuthWinColor = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAuthWinColorKey);
			if(m_sAuthWinColor == null)
			{
				m_sAuthWinColor = m_sWinColorConst; 
			}

			m_sAuthTextColor = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAuthTextColorKey);
			if(m_sAuthTextColor == null)
			{
				m_sAuthTextColor = m_sTextColorConst; 
			}

			m_sAuthFieldColor = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAuthFieldColorKey);
			if(m_sAuthFieldColor == null)
			{
				m_sAuthFieldColor = m_sFieldColorConst; 
			}

			m_sInvalidMARC8Color = 
				m_ProfileSettings.GetSetting(m_sOptionsSection, m_sInvalidMARC8ColorKey);
			if(m_sInvalidMARC8Color == null)
			{
				m_sInvalidMARC8Color = m_sInvalidMARC8ColorConst; 
			}

			m_sConvertedMARC8Color = 
				m_ProfileSettings.GetSetting(m_sOptionsSection, m_sConvertedMARC8ColorKey);
			if(m_sConvertedMARC8Color == null)
			{
				m_sConvertedMARC8Color = m_sConvertedMARC8ColorConst; 
			}

			// This first read only tests whether the key is present. When the key is absent,
			// ViewAllData keeps its default of true.
			if(m_ProfileSettings.GetSetting(m_sOptionsSection, m_sViewAllDataKey) != null) // wizard changed to null
			{
				m_ProfileSettings.GetSetting(m_sOptionsSection, m_sViewAllDataKey, ref m_bViewAllData);
			}

			// FixedFieldsAsDroplist
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sFixedFieldsAsDroplistKey, 
				ref m_bFixedFieldsAsDroplist);
			
			// Changed from a value from 1-3 assigned the wrong way to an enum method:
			// define and recall value for using large or small icons
			if(m_ProfileSettings.GetSetting(m_sOptionsSection, m_sToolbarIconSizeKey) != null)
			{
				// This read runs only when the key exists. A stored value that cannot be read as
				// an int gives eRegular.
				int nTempToolbarIconSize = 0;
				if(m_ProfileSettings.GetSetting(m_sOptionsSection, m_sToolbarIconSizeKey, 
					ref nTempToolbarIconSize) == true)
				{
					// The cast is not range-checked. For example, a stored 1 gives eLarge, and a
					// stored 5 gives an enum value with no name.
					m_eToolbarIconSize = (ToolbarIconSize) nTempToolbarIconSize;
				}
				else
				{
					m_eToolbarIconSize = ToolbarIconSize.eRegular;
				}
			}

			// PRINTING STUFF!
			// Printer settings... Default printer is not savable in Connexion (ie no Connexion
			// printer dialog), and label printer has not been implemented yet
			PrintDocument pd = new PrintDocument();
			// The PrintDocument is created only to read the system default printer name at
			// construction time.
			m_sPrintingPageDefaultPrinter = pd.PrinterSettings.PrinterName;
			m_sPrintingPageLabelPrinter = m_ProfileSettings.GetSetting(m_sOptionsSection, 
				m_sPrintersLabelPrinterKey);
			// Both null and an empty string fall back to the default printer name just read.
			if(m_sPrintingPageLabelPrinter == null || m_sPrintingPageLabelPrinter == "")
			{
				m_sPrintingPageLabelPrinter = m_sPrintingPageDefaultPrinter;
			}


			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sPrintPageFormFeedKey, 
				ref m_bPrintFormFeedBetweenRecords);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sPrintPageTextFileKey, 
				ref m_bPrintOutputToTextFile);

			// Only null triggers the default path. An empty stored name is kept.
			m_sPrintFileName = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sPrintPageFileNameKey);
			if(m_sPrintFileName == null)
			{
				string sFileName = m_MessageResourceMgr.GetString("DefaultSaveToFileName", m_ci);
				m_sPrintFileName = System.IO.Path.Combine(
					m_sAppDataPath, 
					sFileName);
			}

			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAccessionPrintOutputToTextFileKey, 
				ref m_bAccessionPrintOutputToTextFile);

			m_sAccessionPrintToFileName = 
				m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAccessionPrintToFileNameKey);
			m_sAccessionsTagOnList = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAccessionsTagOnListKey);

			// The tag on list was read just above with no default. Only the file name gets a
			// fallback.
			if(m_sAccessionPrintToFileName == null)
			{
				string sFileName = m_MessageResourceMgr.GetString("AccessionPrintToFileDefaultFileName", m_ci);
				m_sAccessionPrintToFileName = System.IO.Path.Combine(
					m_sAppDataPath,
					sFileName);
			}
			
			// Printing labels
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sLabelPrintFormKey, ref m_nLabelPrintForm);
			// The form, format and units are read as plain ints. The matching properties cast them
			// to enums.
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sLabelPrintFormatKey, ref m_nLabelPrintFormat);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sLabelPrintPromptForOptionsKey, 
				ref m_bLabelPrintPromptForOptions);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sLabelPrintUnitsKey, ref m_nLabelPrintUnits);
			m_sLabelPrintTopOffset = 
				m_ProfileSettings.GetSetting(m_sOptionsSection, m_sLabelPrintTopOffsetKey);
			m_sTagOnPocketLabel = m_ProfileSettings.GetSetting(m_sOptionsSection, 
				m_sTagOnPocketLabelKey);
			// Both an empty string and null reset the offset to "0.0".
			if(m_sLabelPrintTopOffset == "" || m_sLabelPrintTopOffset == null)
			{
				m_sLabelPrintTopOffset = "0.0";
			}

			m_sLabelPrintLeftOffset = 
				m_ProfileSettings.GetSetting(m_sOptionsSection, m_sLabelPrintLeftOffsetKey);
			if(m_sLabelPrintLeftOffset == "" || m_sLabelPrintLeftOffset == null)
			{
				m_sLabelPrintLeftOffset = "0.0";
			}

			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sLabelPrintOutputToFileKey, 
				ref m_bLabelPrintOutputToFile);		
			m_sLabelPrintFile =
				m_ProfileSettings.GetSetting(m_sOptionsSection, m_sLabelPrintFileKey);
			// Only null triggers the default label file path under m_sAppDataPath.
			if(m_sLabelPrintFile == null)
			{
				string sFileName = m_MessageResourceMgr.GetString("LabelPrintToFileDefaultFilename", m_ci);
				m_sLabelPrintFile = System.IO.Path.Combine(
					m_sAppDataPath,
					sFileName);
			}

			// Fills m_htAutoStamps from every profile section whose name starts with the stamp
			// prefix. The prefix key was resolved earlier in this constructor.
			LoadAutoStamps();

			// Authorization codes
			UtilityLib.Encrypt encrypt = new UtilityLib.Encrypt();

			// One Encrypt instance decrypts all ten autho slots and all ten password slots, the
			// proxy password, the Z39.50 password and the RDA password. GetSetting's result is
			// passed straight to deCryptStr.
			string sValueToDecrypt = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAuthosPageAutho1Key);
			m_sAuthosPageAutho1 = encrypt.deCryptStr(sValueToDecrypt);
			sValueToDecrypt = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAuthosPageAutho2Key);
			m_sAuthosPageAutho2 = encrypt.deCryptStr(sValueToDecrypt);
			sValueToDecrypt = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAuthosPageAutho3Key);
			m_sAuthosPageAutho3 = encrypt.deCryptStr(sValueToDecrypt);
			sValueToDecrypt = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAuthosPageAutho4Key);
			m_sAuthosPageAutho4 = encrypt.deCryptStr(sValueToDecrypt);
			sValueToDecrypt = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAuthosPageAutho5Key);
			m_sAuthosPageAutho5 = encrypt.deCryptStr(sValueToDecrypt);
			sValueToDecrypt = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAuthosPageAutho6Key);
			m_sAuthosPageAutho6 = encrypt.deCryptStr(sValueToDecrypt);
			sValueToDecrypt = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAuthosPageAutho7Key);
			m_sAuthosPageAutho7 = encrypt.deCryptStr(sValueToDecrypt);
			sValueToDecrypt = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAuthosPageAutho8Key);
			m_sAuthosPageAutho8 = encrypt.deCryptStr(sValueToDecrypt);
			sValueToDecrypt = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAuthosPageAutho9Key);
			m_sAuthosPageAutho9 = encrypt.deCryptStr(sValueToDecrypt);
			sValueToDecrypt = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAuthosPageAutho10Key);
			m_sAuthosPageAutho10 = encrypt.deCryptStr(sValueToDecrypt);

			sValueToDecrypt = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAuthosPagePassword1Key);
			m_sAuthosPagePassword1 = encrypt.deCryptStr(sValueToDecrypt);
			sValueToDecrypt = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAuthosPagePassword2Key);
			m_sAuthosPagePassword2 = encrypt.deCryptStr(sValueToDecrypt);
			sValueToDecrypt = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAuthosPagePassword3Key);
			m_sAuthosPagePassword3 = encrypt.deCryptStr(sValueToDecrypt);
			sValueToDecrypt = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAuthosPagePassword4Key);
			m_sAuthosPagePassword4 = encrypt.deCryptStr(sValueToDecrypt);
			sValueToDecrypt = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAuthosPagePassword5Key);
			m_sAuthosPagePassword5 = encrypt.deCryptStr(sValueToDecrypt);
			sValueToDecrypt = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAuthosPagePassword6Key);
			m_sAuthosPagePassword6 = encrypt.deCryptStr(sValueToDecrypt);
			sValueToDecrypt = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAuthosPagePassword7Key);
			m_sAuthosPagePassword7 = encrypt.deCryptStr(sValueToDecrypt);
			sValueToDecrypt = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAuthosPagePassword8Key);
			m_sAuthosPagePassword8 = encrypt.deCryptStr(sValueToDecrypt);
			sValueToDecrypt = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAuthosPagePassword9Key);
			m_sAuthosPagePassword9 = encrypt.deCryptStr(sValueToDecrypt);
			sValueToDecrypt = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAuthosPagePassword10Key);
			m_sAuthosPagePassword10 = encrypt.deCryptStr(sValueToDecrypt);

			// Names are read as plain text and may be null for slots that were never saved.
			m_sAuthosPageName1 = m_ProfileSettings.GetSetting(m_sOptionsSection,  m_sAuthosPageName1Key);
			m_sAuthosPageName2 = m_ProfileSettings.GetSetting(m_sOptionsSection,  m_sAuthosPageName2Key);
			m_sAuthosPageName3 = m_ProfileSettings.GetSetting(m_sOptionsSection,  m_sAuthosPageName3Key);
			m_sAuthosPageName4 = m_ProfileSettings.GetSetting(m_sOptionsSection,  m_sAuthosPageName4Key);
			m_sAuthosPageName5 = m_ProfileSettings.GetSetting(m_sOptionsSection,  m_sAuthosPageName5Key);
			m_sAuthosPageName6 = m_ProfileSettings.GetSetting(m_sOptionsSection,  m_sAuthosPageName6Key);
			m_sAuthosPageName7 = m_ProfileSettings.GetSetting(m_sOptionsSection,  m_sAuthosPageName7Key);
			m_sAuthosPageName8 = m_ProfileSettings.GetSetting(m_sOptionsSection,  m_sAuthosPageName8Key);
			m_sAuthosPageName9 = m_ProfileSettings.GetSetting(m_sOptionsSection,  m_sAuthosPageName9Key);
			m_sAuthosPageName10 = m_ProfileSettings.GetSetting(m_sOptionsSection,  m_sAuthosPageName10Key);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAuthosPageDefaultKey, ref m_nAuthosPageDefault);

			// ACCESS OPTIONS

			m_sAccessPageAccessMethod = 
					m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAccessPageAccessMethodKey);
			// "DedIP" is remapped as well, so a stored "DedIP" loads as "General", and the next
			// Save writes "General".
			if(m_sAccessPageAccessMethod == null || m_sAccessPageAccessMethod == ""
				|| m_sAccessPageAccessMethod == "DedIP")
			{
				// do not default this to DedIP
				m_sAccessPageAccessMethod = "General";
			}

			m_sAccessPageOtherURL = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAccessPageOtherURLKey);

			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAccessPageDisplayDevKey, 
				ref m_bAccessPageDisplayDevChoice);
			// The dev URLs are plain stored strings and have no defaults.
			m_sAccessPageDevAccessURL = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAccessPageDevAccessURLKey);
			m_sAccessPageDevValidationURL = m_ProfileSettings.GetSetting(m_sOptionsSection, 
				m_sAccessPageDevValidationURLKey);
			m_sAccessPageDevExtractionURL = m_ProfileSettings.GetSetting(m_sOptionsSection, "AccessPageDevExtractionURL");
			m_sAccessPageDevUploadURL  = m_ProfileSettings.GetSetting(m_sOptionsSection, "AccessPageDevUploadURL");
			m_sAccessPageDevCrosswalkURL  = m_ProfileSettings.GetSetting(m_sOptionsSection, "AccessPageDevCrosswalkURL");
			m_sAccessPageDevCONTENTdmURL = m_ProfileSettings.GetSetting(m_sOptionsSection, "AccessPageDevCONTENTdmURL");
			m_sAccessPageDevHarvesterURL  = m_ProfileSettings.GetSetting(m_sOptionsSection, "AccessPageDevHarvesterURL");
			m_sAccessPageDevClassifyServiceURL  = m_ProfileSettings.GetSetting(m_sOptionsSection, "AccessPageDevClassifyServiceURL");
			m_sAccessPageDevClassifyUIURL  = m_ProfileSettings.GetSetting(m_sOptionsSection, "AccessPageDevClassifyUIURL");

			m_sAccessPageDevChooseText = m_ProfileSettings.GetSetting(m_sOptionsSection, 
				m_sAccessPageDevChooseTextKey);

			m_sAccessPageDevWidgets = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAccessPageDevWidgetsKey);

			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAccessPageProxyKey, ref m_bAccessPageProxy);
			// The proxy values are read without defaults. The port keeps -1 when absent.
			m_sAccessPageProxyAddress = m_ProfileSettings.GetSetting(m_sOptionsSection, 
				m_sAccessPageProxyAddressKey);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAccessPageProxyPortKey, 
				ref m_nAccessPageProxyPort);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAccessPageProxyAuthKey, 
				ref m_bAccessPageProxyAuth);
			m_sAccessPageProxyUserId = m_ProfileSettings.GetSetting(m_sOptionsSection, 
				m_sAccessPageProxyUserIdKey);
			// The proxy password is decrypted with the same Encrypt instance used for the
			// authorization slots.
			sValueToDecrypt = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAccessPageProxyPasswordKey);
			m_sAccessPageProxyPassword = encrypt.deCryptStr(sValueToDecrypt);
			m_sAccessPageProxyDomain = m_ProfileSettings.GetSetting(m_sOptionsSection,
				m_sAccessPageProxyDomainKey);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAccessPageProxyDisableDefaultKey, 
				ref m_bAccessPageProxyDisableDefault);

			// PRODUCE OPTIONS
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sExtraCardsKey, ref m_nExtraCards);
			// The produce and connection values are read with no explicit fallback.
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAdProduceKey, ref m_bAdProduce);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAllProduceKey, ref m_bAllProduce);

			// CONNEXION OPTIONS
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sCompressKey, ref m_bCompress);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sKeepAliveKey, ref m_bKeepAlive);
			m_sUserAgent = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sUserAgentKey);

			//Logging options
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sLogLocalFileErrorsKey, 
				ref m_bLogLocalFileErrors);
			// The logging flags and threshold keep their initializer values only if GetSetting
			// leaves the ref fields untouched.
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sLogOnlineStatsKey, 
				ref m_bLogOnlineStats);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sLogOnlineStatsThresholdKey, 
				ref m_nLogOnlineStatsThreshold);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sLogOnlineTransactionsKey, 
				ref m_bLogOnlineTransactions);

			// Non-dialog configs			
			m_sDeriveFields = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sDeriveFieldKey);
			// The IR derive list and the 01x flag are loaded next to the main derive list, with no
			// default list.
			m_sDeriveIRFields = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sDeriveIRFieldKey);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sDeriveIR01xFieldKey, 
				ref m_bDeriveIR01xField);

			m_sDefaultBibMyStatus = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sDefaultBibMyStatusKey);
			// Each status string has null turned into an empty string, while the checked flags are
			// read as they are.
			if(m_sDefaultBibMyStatus == null)
			{
				m_sDefaultBibMyStatus = "";
			}
			m_sDefaultBibCDMyStatus = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sDefaultBibCDMyStatusKey);
			if(m_sDefaultBibCDMyStatus == null)
			{
				m_sDefaultBibCDMyStatus = "";
			}
			
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sDefaultBibMyStatusCheckedKey, 
				ref m_bDefaultBibMyStatusChecked);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sDefaultBibCDMyStatusCheckedKey, 
				ref m_bDefaultBibCDMyStatusChecked);

			m_sDefaultAuthMyStatus = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sDefaultAuthMyStatusKey);
			if(m_sDefaultAuthMyStatus == null)
			{
				m_sDefaultAuthMyStatus = "";
			}
			m_sDefaultAuthCDMyStatus = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sDefaultAuthCDMyStatusKey);
			if(m_sDefaultAuthCDMyStatus == null)
			{
				m_sDefaultAuthCDMyStatus = "";
			}
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sDefaultAuthMyStatusCheckedKey, 
				ref m_bDefaultAuthMyStatusChecked);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sDefaultAuthCDMyStatusCheckedKey, 
				ref m_bDefaultAuthCDMyStatusChecked);


			//Export Label profile
			m_sBackupChoice = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sBackupChoiceKey);
			// Stored as the enum member's name. For example, a missing value becomes the text of
			// BackupChoiceEnum.eBackupToSame.
			if(m_sBackupChoice == null || m_sBackupChoice == "")
			{
				m_sBackupChoice = BackupChoiceEnum.eBackupToSame.ToString();
			}

			m_sBackupPath = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sBackupPathKey);
			if(m_sBackupPath == null || m_sBackupPath == "")
			{	// assures a location for file if not saved yet and gives common location
				//  with default path.
				m_sBackupPath = m_sAppDataPath;
			}

			// The VELTARIX menu flag is read only. Save never writes it back.
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sVELTARIXMenuEnableKey, ref m_bVELTARIXMenuEnable);

			// Key name set as a literal here rather than from a resource.
			m_sMergeMenuEnableKey = "MergeMenuEnable";
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sMergeMenuEnableKey, ref m_bMergeMenuEnable);

			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sVELTARIXMaxMergesKey, ref m_nVELTARIXMaxMerges);

			// -1 marks an unset limit and restores 10.
			if(m_nVELTARIXMaxMerges == -1)
			{
				m_nVELTARIXMaxMerges = 10;
			}

			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sMCSCatMenuEnableKey, ref m_bMSCatMenuEnable);

			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sECSCatMenuEnableKey, ref m_bESCatMenuEnable);

			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sDoNotDisplayLFSwitchPromptKey, 
				ref m_bDoNotDisplayLFSwitchPrompt);

			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sLFSwitchPromptAnswerKey, 
				ref m_bLFSwitchPromptAnswer);

			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sLocalFileMaxRecordIDKey, 
				ref m_nLocalFileMaxRecordID);

			// -1 marks an unset maximum and restores 9999.
			if(m_nLocalFileMaxRecordID == -1)
			{
				m_nLocalFileMaxRecordID = 9999;
			}

			// Literal key name. The field's initial true stays when GetSetting leaves it
			// unchanged.
			m_sDisableSCIPIOKey = "disableSCIPIO";
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sDisableSCIPIOKey, ref m_bDisableSCIPIO);

			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sDisableClassifyKey, ref m_bDisableClassify);

			// Batch settings
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sBatchMaxSearchHitsKey, 
				ref m_nBatchMaxSearchHits);
			// The batch settings are loaded as they are. The BatchMaxSearches clamp to at least 1
			// does not run here.
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sBatchRetainTooManyKey, 
				ref m_bBatchRetainTooMany);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sBatchRetainErrorKey, 
				ref m_bBatchRetainError);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sBatchDoBibExportBatchKey, 
				ref m_bBatchDoBibExportBatch);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sBatchDoAuthExportBatchKey, 
				ref m_bBatchDoAuthExportBatch);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sBatchDoLabelPrintBatchKey, 
				ref m_bBatchDoLabelPrintBatch);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sBatchDeleteLBDsKey, 
				ref m_bBatchDeleteLBDs);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sBatchDeleteLDRsKey, 
				ref m_bBatchDeleteLDRs);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sBatchDisplayReportsKey, 
				ref m_bBatchDisplayReports);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sBatchPrintReportsKey, 
				ref m_bBatchPrintReports);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sBatchMaxSearchesQCOverrideKey, 
				ref m_nBatchMaxSearchesQCOverride);

			// Script options for Cataloging and VELTARIX functions
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sExportAllOtherScriptIn880Key, 
				ref m_bExportAllOtherScriptIn880);
			// The four script choices are read one after another before the all-false check below.
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sExportAllLatinIn880Key, 
				ref m_bExportAllLatinIn880);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sExportLatinOnlyKey, ref m_bExportLatinOnly);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sExportOtherScriptOnlyKey, 
				ref m_bExportOtherScriptOnly);
			//check for no selection
			if(m_bExportAllOtherScriptIn880 == false && m_bExportAllLatinIn880 == false &&
				m_bExportLatinOnly == false && m_bExportOtherScriptOnly == false)
			{
				// For example, four stored false values give other-script-in-880 true, and the
				// next Save writes that true.
				m_bExportAllOtherScriptIn880 = true;
			}

			// A failed read makes PrimarySortLatin true.
			if(m_ProfileSettings.GetSetting(m_sOptionsSection, m_sPrimarySortLatinKey, 
				ref m_bPrimarySortLatin) == false)
			{
				m_bPrimarySortLatin = true;
			}
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sWorkformIncludePairedFieldsKey, 
				ref m_bWorkformIncludePairedFields);

			// Interface language
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sInterfaceLanguageSpecifiedKey, 
				ref m_bInterfaceLanguageSpecified);
			// The specified flag is read before the language name. The English fallback below does
			// not change that flag.
			m_sInterfaceLanguage = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sInterfaceLanguageKey);
			if(m_sInterfaceLanguage == null || m_sInterfaceLanguage == "")
			{
				m_sInterfaceLanguage = m_SystemResourceMgr.GetString("English", m_ci);
			}

			// Transliterated Script ON/OFF and
			// Autotransliteration Options
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sEnableAutotransliterationKey, 
				ref m_bEnableAutotransliteration);
			// The autotransliteration switches are read without explicit defaults. Only the field
			// group flags below get one.
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sEnablePersionAutoTransliterationKey, 
				ref m_bEnablePersionAutoTransliteration);

			// Autotransliteration Field Options
			// initialize autotransliterate strings to their defaults first
			// then pull from the registry for each, if available.
			m_sAutoTransliterate1xxKey = m_SystemResourceMgr.GetString("AutoTransliterate1xx", m_ci);
			m_sAutoTransliterate2xxKey = m_SystemResourceMgr.GetString("AutoTransliterate2xx", m_ci);
			m_sAutoTransliterate3xxKey = m_SystemResourceMgr.GetString("AutoTransliterate3xx", m_ci);
			m_sAutoTransliterate4xxKey = m_SystemResourceMgr.GetString("AutoTransliterate4xx", m_ci);
			m_sAutoTransliterate5xxKey = m_SystemResourceMgr.GetString("AutoTransliterate5xx", m_ci);
			m_sAutoTransliterate6xxKey = m_SystemResourceMgr.GetString("AutoTransliterate6xx", m_ci);
			m_sAutoTransliterate7xxKey = m_SystemResourceMgr.GetString("AutoTransliterate7xx", m_ci);
			m_sAutoTransliterate8xxKey = m_SystemResourceMgr.GetString("AutoTransliterate8xx", m_ci);


			// 1xx is true by default
			if(m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAutoTransliterate1xxKey, 
				ref m_bAutoTransliterate1xx) == false)
			{
				m_bAutoTransliterate1xx = true;
			}

			// 2xx is true by default
			if(m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAutoTransliterate2xxKey, 
				ref m_bAutoTransliterate2xx) == false)
			{
				m_bAutoTransliterate2xx = true;
			}

			// 3xx is true by default
			if(m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAutoTransliterate3xxKey, 
				ref m_bAutoTransliterate3xx) == false)
			{
				m_bAutoTransliterate3xx = true;
			}

			// 4xx is true by default
			if(m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAutoTransliterate4xxKey, 
				ref m_bAutoTransliterate4xx) == false)
			{
				m_bAutoTransliterate4xx = true;
			}

			// 5xx is true by default
			if(m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAutoTransliterate5xxKey, 
				ref m_bAutoTransliterate5xx) == false)
			{
				m_bAutoTransliterate5xx = true;
			}

			// 6xx is true by default
			if(m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAutoTransliterate6xxKey, 
				ref m_bAutoTransliterate6xx) == false)
			{
				m_bAutoTransliterate6xx = true;
			}

			// 7xx is true by default
			if(m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAutoTransliterate7xxKey, 
				ref m_bAutoTransliterate7xx) == false)
			{
				m_bAutoTransliterate7xx = true;
			}

			// 8xx is true by default
			if(m_ProfileSettings.GetSetting(m_sOptionsSection, m_sAutoTransliterate8xxKey, 
				ref m_bAutoTransliterate8xx) == false)
			{
				m_bAutoTransliterate8xx = true;
			}

			// Must run after all eight flags are final, because it takes a one-time snapshot of
			// them into m_sAutoTransliterateFields.
			m_sAutoTransliterateFields = BuildAutoTransliterateFieldsString();

			// The spell check flags are read before SpellFieldsEntered decides where the field
			// list comes from.
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sIgnoreCapitalizedWordsKey, 
				ref m_bIgnoreCapitalizedWords);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sIgnoreAllCapsWordsKey, 
				ref m_bIgnoreAllCapsWords);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sIgnoreWordsWithNumbersKey, 
				ref m_bIgnoreWordsWithNumbers);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sIgnoreDomainNamesKey, 
				ref m_bIgnoreDomainNames);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sSpell505IgnoreKey, 
				ref m_bSpell505Ignore);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sSpellFieldsEnteredKey, 
				ref m_bSpellFieldsEntered);

			m_sSpellMainLanguage = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sSpellMainLanguageKey);
			if(m_sSpellMainLanguage == null || m_sSpellMainLanguage == "")
			{
				m_sSpellMainLanguage = m_SystemResourceMgr.GetString("en-US", m_ci);
			}

			// Must follow the SpellFieldsEntered read above, which decides between the profile
			// section and the built-in default array.
			LoadFieldsToSpellCheck();

			//Z39.50 Options
			// WARNING: DO NOT LOCALIZE THESE DEFAULT VALUES - they must be consistent with zdll defaults
			m_sZUseAttribute = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sZUseAttributeKey);
			// Empty counts as missing, so a cleared use attribute comes back as "12" on the next
			// load.
			if(m_sZUseAttribute == null || m_sZUseAttribute == "")
			{
				m_sZUseAttribute = "12";
			}

			// Empty counts as missing here too, so a cleared use name reloads as "Local#" even
			// though the field initializer is empty.
			m_sZUseName = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sZUseNameKey); 
			if(m_sZUseName == null || m_sZUseName == "")
			{
				m_sZUseName = "Local#";
			}

			// Structure, truncation, relation, port, database, description, user and host only
			// have null turned into an empty string. An empty value stays empty.
			m_sZUseStructure = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sZUseStructureKey); 
			if(m_sZUseStructure == null)
			{
				m_sZUseStructure = "";
			}

			m_sZUseTruncation = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sZUseTruncationKey); 
			if(m_sZUseTruncation == null)
			{
				m_sZUseTruncation = "";
			}

			m_sZUseRelation = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sZUseRelationKey); 
			if(m_sZUseRelation == null)
			{
				m_sZUseRelation = "";
			}
			
			m_sZMaxRecordSize = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sZMaxRecordSizeKey); 
			if(m_sZMaxRecordSize == null || m_sZMaxRecordSize == "")
			{
				m_sZMaxRecordSize = "105000";
			}

			m_sZPreferredMessageSize = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sZPreferredMessageSizeKey); 
			if(m_sZPreferredMessageSize == null || m_sZPreferredMessageSize == "")
			{
				m_sZPreferredMessageSize = "105000";
			}

			m_sZConnectRetries = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sZConnectRetriesKey); 
			if(m_sZConnectRetries == null || m_sZConnectRetries == "")
			{
				m_sZConnectRetries = "0";
			}

			m_sZPortNumber = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sZPortNumberKey); 
			if(m_sZPortNumber == null)
			{
				m_sZPortNumber = "";
			}

			m_sZDatabaseName = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sZDatabaseNameKey); 
			if(m_sZDatabaseName == null)
			{
				m_sZDatabaseName = "";
			}

			m_sZInitDelay = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sZInitDelayKey); 
			if(m_sZInitDelay == null || m_sZInitDelay == "")
			{
				m_sZInitDelay = "0";
			}

			m_sZDescription = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sZDescriptionKey); 
			if(m_sZDescription == null)
			{
				m_sZDescription = "";
			}

			m_sZUserName = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sZUserNameKey); 
			if(m_sZUserName == null)
			{
				m_sZUserName = "";
			}

			m_sZHostNameORIPAddress = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sZHostNameORIPAddressKey); 
			if(m_sZHostNameORIPAddress == null)
			{
				m_sZHostNameORIPAddress = "";
			}

			m_sZConnectTimeout = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sZConnectTimeoutKey); 
			if(m_sZConnectTimeout == null || m_sZConnectTimeout == "")
			{
				m_sZConnectTimeout = "20";
			}

			// The saved searches get no default here. The null check further down turns a missing
			// value into an empty string.
			m_sZSavedSearches = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sZSavedSearchesKey);

			// password is stored encrypted
			m_sZPassword = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sZPasswordKey);

			// Decrypted with the shared Encrypt instance. Save encrypts the value again.
			m_sZPassword = encrypt.deCryptStr(m_sZPassword);

			// Of the values checked in this block, only m_sZSavedSearches can still be null at
			// this point, because the others were defaulted above.
			if(m_sZUseAttribute == null)
			{
				m_sZUseAttribute = "12";
			}
			if(m_sZMaxRecordSize == null)
			{
				m_sZMaxRecordSize = "105000";
			}
			if(m_sZPreferredMessageSize == null)
			{
				m_sZPreferredMessageSize = "105000";
			}
			if(m_sZConnectRetries == null)
			{
				m_sZConnectRetries = "0";
			}

			if(m_sZInitDelay == null)
			{
				m_sZInitDelay = "0";
			}
			if(m_sZConnectTimeout == null)
			{
				m_sZConnectTimeout = "20";
			}
			if(m_sZSavedSearches == null)
			{
				m_sZSavedSearches = "";
			}

			// Connexion Client Settings
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sRDAToolkitEnableKey, ref m_bRDAToolkitEnable);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sRDAToolkitUseIPAuthenticationKey, 
				 ref m_bRDAToolkitUseIPAuthentication);
			m_sRDAToolkitUsername = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sRDAToolkitUsernameKey);
			m_sRDAToolkitPassword = encrypt.deCryptStr(m_ProfileSettings.GetSetting(m_sOptionsSection, m_sRDAToolkitPasswordKey));
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sRDAUseWorkformsBibKey, ref m_bRDAUseWorkformsBib);
			m_ProfileSettings.GetSetting(m_sOptionsSection, m_sRDAUseWorkformsAuthKey, ref m_bRDAUseWorkformsAuth);
			
			// get values, and may be different for ZENDATRA & RDA - but if one is not existing, then neither exists
			if(m_ProfileSettings.DoesElementExist(m_sOptionsSection, m_sClassifyVarFieldToInsertKey) == true || 
				m_ProfileSettings.DoesElementExist(m_sOptionsSection, m_sClassifySchemeChoiceKey) == true)
			{
				// Runs only when at least one classify key exists. In that case the field tag is
				// the stored value or an empty string, never the "090" default.
				m_sClassifyVarFieldToInsert = m_ProfileSettings.GetSetting(m_sOptionsSection, 
					m_sClassifyVarFieldToInsertKey);
				if(m_sClassifyVarFieldToInsert == null)
				{
					m_sClassifyVarFieldToInsert = "";
				}
				// The scheme is assigned only when the int read succeeds. The cast is not
				// range-checked, so an unknown number gives an unnamed ClassifyScheme.
				int nClassifySchemeChoice = -1;
				if(m_ProfileSettings.GetSetting(m_sOptionsSection, m_sClassifySchemeChoiceKey, 
					ref nClassifySchemeChoice) == true)
				{
					m_ClassifySchemeChoice = (ClassifyScheme)nClassifySchemeChoice;
				}
			}

			// Runs last because it needs m_sOptionsSection and both resource managers, and it also
			// fills the static format lists and encoding names.
			OptionsOutputConstructor();

			// Matching stop for the StartLogEvent call at the top of the constructor.
			UtilityLib.Utility.StopLogEvent("Options class constructor", "");
		}

		/// <summary>
		/// Stages every option with the NoWrite calls and writes the profile only when bWriteToFile
		/// is true. With false, the staged changes wait for a later Serialize. Some keys follow the
		/// rule "store if not default, else delete if present", so the profile keeps only the
		/// overrides, and the rest are always written. Values with no setter, such as the VELTARIX,
		/// ECS, MCS and merge menu flags, the max merges, LocalFileMaxRecordID, DisplayDevChoice
		/// and the QC override, are never written.
		/// </summary>
		public void Save(bool bWriteToFile)
		{
			// KEYMAP
			if(m_sDefKeymap != m_sDefKeymapConst)
			{
				// For example, a keymap other than the "Custom" resource value is stored, and
				// switching back to "Custom" removes the key, so the next load falls back to the
				// same value.
				m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sDefKeymapsKey, m_sDefKeymap);
			}
			else if(m_ProfileSettings.DoesElementExist(m_sOptionsSection, m_sDefKeymapsKey) == true)
			{
				m_ProfileSettings.DeleteElementNoWrite(m_sOptionsSection, m_sDefKeymapsKey);
			}
			// 2 is the load-time default, so it is never stored, and an old stored value is
			// removed.
			if(m_nKeymapRadioIndex != 2)
			{
				// if default, do not store
				m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sKeymapRadioKey, m_nKeymapRadioIndex);
			}
			else if(m_ProfileSettings.DoesElementExist(m_sOptionsSection, m_sKeymapRadioKey) == true)
			{
				m_ProfileSettings.DeleteElementNoWrite(m_sOptionsSection, m_sKeymapRadioKey);
			}
			
			// Only true is stored, and false removes the key, which the load reads back as false.
			if(m_bIgnoreAppDefaultKeymap)
			{
				// if default, do not store
				m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sIgnoreAppDefaultKeymapKey, 
					m_bIgnoreAppDefaultKeymap);
			}
			else if(m_ProfileSettings.DoesElementExist(m_sOptionsSection, m_sIgnoreAppDefaultKeymapKey) == true)
			{
				m_ProfileSettings.DeleteElementNoWrite(m_sOptionsSection, m_sIgnoreAppDefaultKeymapKey);
			}

			// FONTS 
			if(m_sRecFontName != m_sDefaultFontName)
			{
				// Compared with m_sDefaultFontName, which depends on whether this machine has the
				// Unicode font. A name equal to the current machine's default is removed from the
				// profile.
				m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sRecFontKey, m_sRecFontName);
			}
			else if(m_ProfileSettings.DoesElementExist(m_sOptionsSection, m_sRecFontKey) == true)
			{
				m_ProfileSettings.DeleteElementNoWrite(m_sOptionsSection, m_sRecFontKey);
			}

			// A decimal compared with the int 9. For example, 9.0 counts as default and deletes
			// the key, while 9.5 is stored.
			if(m_dRecFontSize != m_nFontSizeConst)
			{
				m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sRecFontSizeKey, m_dRecFontSize);
			}
			else if(m_ProfileSettings.DoesElementExist(m_sOptionsSection, m_sRecFontSizeKey) == true)
			{
				m_ProfileSettings.DeleteElementNoWrite(m_sOptionsSection, m_sRecFontSizeKey);
			}

			if(m_dRecPrintFontSize != m_nFontSizeConst)
			{
				m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sRecPrintFontSizeKey, m_dRecPrintFontSize);
			}
			else if(m_ProfileSettings.DoesElementExist(m_sOptionsSection, m_sRecPrintFontSizeKey) == true)
			{
				m_ProfileSettings.DeleteElementNoWrite(m_sOptionsSection, m_sRecPrintFontSizeKey);
			}

			if(m_dListFontSize != m_nFontSizeConst)
			{
				m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sListFontSizeKey, m_dListFontSize);
			}
			else if(m_ProfileSettings.DoesElementExist(m_sOptionsSection, m_sListFontSizeKey) == true)
			{
				m_ProfileSettings.DeleteElementNoWrite(m_sOptionsSection, m_sListFontSizeKey);
			}

			if(m_dListPrintFontSize != m_nFontSizeConst)
			{
				m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sListPrintFontSizeKey, m_dListPrintFontSize);
			}
			else if(m_ProfileSettings.DoesElementExist(m_sOptionsSection, m_sListPrintFontSizeKey) == true)
			{
				m_ProfileSettings.DeleteElementNoWrite(m_sOptionsSection, m_sListPrintFontSizeKey);
			}

			// Label fonts

			if(m_sLabelFontName != m_sDefaultLabelFontName)
			{
				// The label font name is compared with the ALABTCourier resource value set in the
				// constructor.
				m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sLabelFontKey, m_sLabelFontName);
			}
			else if(m_ProfileSettings.DoesElementExist(m_sOptionsSection, m_sLabelFontKey) == true)
			{
				m_ProfileSettings.DeleteElementNoWrite(m_sOptionsSection, m_sLabelFontKey);
			}

			if(m_dLabelFontSize != m_nLabelFontSizeConst)
			{
				m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sLabelFontSizeKey, m_dLabelFontSize);
			}
			else if(m_ProfileSettings.DoesElementExist(m_sOptionsSection, m_sLabelFontSizeKey) == true)
			{
				m_ProfileSettings.DeleteElementNoWrite(m_sOptionsSection, m_sLabelFontSizeKey);
			}

			if(m_bLabelBold)
			{
				m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sLabelBoldKey, m_bLabelBold);
			}
			else if(m_ProfileSettings.DoesElementExist(m_sOptionsSection, m_sLabelBoldKey) == true)
			{
				m_ProfileSettings.DeleteElementNoWrite(m_sOptionsSection, m_sLabelBoldKey);
			}

			// Null means no character set was chosen, and the key is then removed.
			if(m_sCharSetValue != null)
			{
				m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sCharSetKey, m_sCharSetValue);
			}
			else if(m_ProfileSettings.DoesElementExist(m_sOptionsSection, m_sCharSetKey) == true)
			{
				m_ProfileSettings.DeleteElementNoWrite(m_sOptionsSection, m_sCharSetKey);
			}

			// Each color is compared by exact string equality, so "black" is stored even though
			// the default is "Black".
			if(m_sBibWinColor != m_sWinColorConst) 
			{
				m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sBibWinColorKey, m_sBibWinColor);
			}
			else if(m_ProfileSettings.DoesElementExist(m_sOptionsSection, m_sBibWinColorKey) == true)
			{
				m_ProfileSettings.DeleteElementNoWrite(m_sOptionsSection, m_sBibWinColorKey);
			}

			if(m_sBibTextColor != m_sTextColorConst)
			{
				m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sBibTextColorKey, m_sBibTextColor);
			}
			else if(m_ProfileSettings.DoesElementExist(m_sOptionsSection, m_sBibTextColorKey) == true)
			{
				m_ProfileSettings.DeleteElementNoWrite(m_sOptionsSection, m_sBibTextColorKey);
			}

			if(m_sBibFieldColor != m_sFieldColorConst)
			{
				m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sBibFieldColorKey, m_sBibFieldColor);
			}
			else if(m_ProfileSettings.DoesElementExist(m_sOptionsSection, m_sBibFieldColorKey) == true)
			{
				m_ProfileSettings.DeleteElementNoWrite(m_sOptionsSection, m_sBibFieldColorKey);
			}

			if(m_sAuthWinColor != m_sWinColorConst) 
			{
				m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAuthWinColorKey, m_sAuthWinColor);
			}
			else if(m_ProfileSettings.DoesElementExist(m_sOptionsSection, m_sAuthWinColorKey) == true)
			{
				m_ProfileSettings.DeleteElementNoWrite(m_sOptionsSection, m_sAuthWinColorKey);
			}

			if(m_sAuthTextColor != m_sTextColorConst)
			{
				m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAuthTextColorKey, m_sAuthTextColor);
			}
			else if(m_ProfileSettings.DoesElementExist(m_sOptionsSection, m_sAuthTextColorKey) == true)
			{
				m_ProfileSettings.DeleteElementNoWrite(m_sOptionsSection, m_sAuthTextColorKey);
			}

			if(m_sAuthFieldColor != m_sFieldColorConst)
			{
				m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAuthFieldColorKey, m_sAuthFieldColor);
			}
			else if(m_ProfileSettings.DoesElementExist(m_sOptionsSection, m_sAuthFieldColorKey) == true)
			{
				m_ProfileSettings.DeleteElementNoWrite(m_sOptionsSection, m_sAuthFieldColorKey);
			}

			if(m_sInvalidMARC8Color != m_sInvalidMARC8ColorConst)
			{
				m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sInvalidMARC8ColorKey,
					m_sInvalidMARC8Color);
			}
			else if(m_ProfileSettings.DoesElementExist(m_sOptionsSection, m_sInvalidMARC8ColorKey) == true)
			{
				m_ProfileSettings.DeleteElementNoWrite(m_sOptionsSection, m_sInvalidMARC8ColorKey);
			}
			
			if(m_sConvertedMARC8Color != m_sConvertedMARC8ColorConst)
			{
				m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sConvertedMARC8ColorKey,
					m_sConvertedMARC8Color);
			}
			else if(m_ProfileSettings.DoesElementExist(m_sOptionsSection, m_sConvertedMARC8ColorKey) == true)
			{
				m_ProfileSettings.DeleteElementNoWrite(m_sOptionsSection, m_sConvertedMARC8ColorKey);
			}

			// Only false is stored. True is the default that the load keeps when the key is
			// absent.
			if(m_bViewAllData != true)
			{
				m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sViewAllDataKey, m_bViewAllData);
			}
			else if(m_ProfileSettings.DoesElementExist(m_sOptionsSection, m_sViewAllDataKey) == true)
			{
				m_ProfileSettings.DeleteElementNoWrite(m_sOptionsSection, m_sViewAllDataKey);
			}

			// Note: this should be changed so that defaults are taken if non-existent,
			// but that would have ripple effects into many other parts of the app.
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sFixedFieldsAsDroplistKey, 
				m_bFixedFieldsAsDroplist);

			// Toolbar icon size is stored as an enum value
			if(m_eToolbarIconSize != 0)
			{
				// eLarge is stored as 1. eRegular deletes the key, and the load's presence check
				// then leaves eRegular.
				m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sToolbarIconSizeKey, 
					(int) m_eToolbarIconSize);
			}
			else if(m_ProfileSettings.DoesElementExist(m_sOptionsSection, 
				m_sToolbarIconSizeKey) == true)
			{
				m_ProfileSettings.DeleteElementNoWrite(m_sOptionsSection, m_sToolbarIconSizeKey);
			}

			// PRINTING STUFF!
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sPrintersLabelPrinterKey, 
				m_sPrintingPageLabelPrinter);
			
			// The label printer is always written above, while the system default printer name
			// never is. The print page values are always written, including a null file name.
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sPrintPageFormFeedKey, 
				m_bPrintFormFeedBetweenRecords);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sPrintPageTextFileKey, 
				m_bPrintOutputToTextFile);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sPrintPageFileNameKey, 
				m_sPrintFileName);

			// Accessions list
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAccessionPrintOutputToTextFileKey, 
				m_bAccessionPrintOutputToTextFile);
			// The accession values are always written, including a null tag on list.
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAccessionPrintToFileNameKey, 
				m_sAccessionPrintToFileName);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAccessionsTagOnListKey, 
				m_sAccessionsTagOnList);

			// Printing labels
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sLabelPrintFormKey, m_nLabelPrintForm);
			// The label form, format and units are written as ints, and the offsets are written as
			// text.
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sLabelPrintFormatKey, m_nLabelPrintFormat);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sLabelPrintPromptForOptionsKey, 
				m_bLabelPrintPromptForOptions);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sLabelPrintUnitsKey, m_nLabelPrintUnits);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sLabelPrintTopOffsetKey,
				m_sLabelPrintTopOffset);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sLabelPrintLeftOffsetKey, 
				m_sLabelPrintLeftOffset);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sLabelPrintOutputToFileKey, 
				m_bLabelPrintOutputToFile);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sLabelPrintFileKey, 
				m_sLabelPrintFile);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sTagOnPocketLabelKey,
				m_sTagOnPocketLabel);

			// Authorizations
			// Encrypt authorisations before storing them
			UtilityLib.Encrypt encrypt = new UtilityLib.Encrypt();
			
			// Each slot is encrypted and written on every Save, including empty ones.
			string sValueToStore = encrypt.enCryptStr(m_sAuthosPageAutho1);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAuthosPageAutho1Key, sValueToStore);
			sValueToStore = encrypt.enCryptStr(m_sAuthosPageAutho2);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAuthosPageAutho2Key, sValueToStore);
			sValueToStore = encrypt.enCryptStr(m_sAuthosPageAutho3);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAuthosPageAutho3Key, sValueToStore);
			sValueToStore = encrypt.enCryptStr(m_sAuthosPageAutho4);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAuthosPageAutho4Key, sValueToStore);
			sValueToStore = encrypt.enCryptStr(m_sAuthosPageAutho5);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAuthosPageAutho5Key, sValueToStore);
			sValueToStore = encrypt.enCryptStr(m_sAuthosPageAutho6);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAuthosPageAutho6Key, sValueToStore);
			sValueToStore = encrypt.enCryptStr(m_sAuthosPageAutho7);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAuthosPageAutho7Key, sValueToStore);
			sValueToStore = encrypt.enCryptStr(m_sAuthosPageAutho8);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAuthosPageAutho8Key, sValueToStore);
			sValueToStore = encrypt.enCryptStr(m_sAuthosPageAutho9);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAuthosPageAutho9Key, sValueToStore);
			sValueToStore = encrypt.enCryptStr(m_sAuthosPageAutho10);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAuthosPageAutho10Key, sValueToStore);

			sValueToStore = encrypt.enCryptStr(m_sAuthosPagePassword1);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAuthosPagePassword1Key, sValueToStore);
			sValueToStore = encrypt.enCryptStr(m_sAuthosPagePassword2);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAuthosPagePassword2Key, sValueToStore);
			sValueToStore = encrypt.enCryptStr(m_sAuthosPagePassword3);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAuthosPagePassword3Key, sValueToStore);
			sValueToStore = encrypt.enCryptStr(m_sAuthosPagePassword4);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAuthosPagePassword4Key, sValueToStore);
			sValueToStore = encrypt.enCryptStr(m_sAuthosPagePassword5);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAuthosPagePassword5Key, sValueToStore);
			sValueToStore = encrypt.enCryptStr(m_sAuthosPagePassword6);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAuthosPagePassword6Key, sValueToStore);
			sValueToStore = encrypt.enCryptStr(m_sAuthosPagePassword7);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAuthosPagePassword7Key, sValueToStore);
			sValueToStore = encrypt.enCryptStr(m_sAuthosPagePassword8);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAuthosPagePassword8Key, sValueToStore);
			sValueToStore = encrypt.enCryptStr(m_sAuthosPagePassword9);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAuthosPagePassword9Key, sValueToStore);
			sValueToStore = encrypt.enCryptStr(m_sAuthosPagePassword10);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAuthosPagePassword10Key, sValueToStore);

			// The default slot index and the ten names are written as plain values.
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection,  m_sAuthosPageDefaultKey, m_nAuthosPageDefault);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection,  m_sAuthosPageName1Key, m_sAuthosPageName1);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection,  m_sAuthosPageName2Key, m_sAuthosPageName2);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection,  m_sAuthosPageName3Key, m_sAuthosPageName3);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection,  m_sAuthosPageName4Key, m_sAuthosPageName4);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection,  m_sAuthosPageName5Key, m_sAuthosPageName5);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection,  m_sAuthosPageName6Key, m_sAuthosPageName6);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection,  m_sAuthosPageName7Key, m_sAuthosPageName7);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection,  m_sAuthosPageName8Key, m_sAuthosPageName8);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection,  m_sAuthosPageName9Key, m_sAuthosPageName9);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection,  m_sAuthosPageName10Key, m_sAuthosPageName10);

			// Access
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAccessPageAccessMethodKey, 
				m_sAccessPageAccessMethod);
			// The access method, other URL and dev URLs are always written.
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAccessPageOtherURLKey, 
				m_sAccessPageOtherURL);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAccessPageDevAccessURLKey, 
				m_sAccessPageDevAccessURL);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAccessPageDevValidationURLKey, 
				m_sAccessPageDevValidationURL);
			// These literal key names must match the literals used in the constructor, or the
			// values saved here will not load again.
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, "AccessPageDevExtractionURL", 
				m_sAccessPageDevExtractionURL);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, "AccessPageDevUploadURL", 
				m_sAccessPageDevUploadURL);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, "AccessPageDevCrosswalkURL", 
				m_sAccessPageDevCrosswalkURL);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, "AccessPageDevCONTENTdmURL", 
				m_sAccessPageDevCONTENTdmURL);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, "AccessPageDevHarvesterURL", 
				m_sAccessPageDevHarvesterURL);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, "AccessPageDevClassifyServiceURL", 
				m_sAccessPageDevClassifyServiceURL);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, "AccessPageDevClassifyUIURL", 
				m_sAccessPageDevClassifyUIURL);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAccessPageDevChooseTextKey, 
				m_sAccessPageDevChooseText);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAccessPageDevWidgetsKey, 
				m_sAccessPageDevWidgets);
			// Stored only when true. False removes the key.
			if(m_bAccessPageProxy != false)
			{
				m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAccessPageProxyKey, 
					m_bAccessPageProxy);
			}
			else if(m_ProfileSettings.DoesElementExist(m_sOptionsSection, m_sAccessPageProxyKey) == true)
			{
				m_ProfileSettings.DeleteElementNoWrite(m_sOptionsSection, m_sAccessPageProxyKey);
			}
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAccessPageProxyAddressKey, 
				m_sAccessPageProxyAddress);
			// Written even when it is -1, so -1 round-trips as "no port".
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAccessPageProxyPortKey, 
				m_nAccessPageProxyPort);
			if(m_bAccessPageProxyAuth != false)
			{
				m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAccessPageProxyAuthKey, 
					m_bAccessPageProxyAuth);
			}
			else if(m_ProfileSettings.DoesElementExist(m_sOptionsSection, m_sAccessPageProxyAuthKey) == true)
			{
				m_ProfileSettings.DeleteElementNoWrite(m_sOptionsSection, m_sAccessPageProxyAuthKey);
			}
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAccessPageProxyUserIdKey, 
				m_sAccessPageProxyUserId);
			// The proxy password is encrypted with the same Encrypt instance as the authorization
			// slots.
			sValueToStore = encrypt.enCryptStr(m_sAccessPageProxyPassword);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAccessPageProxyPasswordKey, sValueToStore);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAccessPageProxyDomainKey,
				m_sAccessPageProxyDomain);

			//Logging options
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sLogLocalFileErrorsKey, 
				m_bLogLocalFileErrors);
			// The logging values are always written, including the threshold.
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sLogOnlineStatsKey, 
				m_bLogOnlineStats);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sLogOnlineStatsThresholdKey, 
				m_nLogOnlineStatsThreshold);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sLogOnlineTransactionsKey, 
				m_bLogOnlineTransactions);

			// Stored only when true. False removes the key.
			if(m_bAccessPageProxyDisableDefault != false)
			{
				m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAccessPageProxyDisableDefaultKey, 
					m_bAccessPageProxyDisableDefault);
			}
			else if(m_ProfileSettings.DoesElementExist(m_sOptionsSection, m_sAccessPageProxyDisableDefaultKey) == true)
			{
				m_ProfileSettings.DeleteElementNoWrite(m_sOptionsSection, m_sAccessPageProxyDisableDefaultKey);
			}

			// Produce
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sExtraCardsKey, m_nExtraCards);
			// The produce values are always written.
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAdProduceKey, m_bAdProduce);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAllProduceKey, m_bAllProduce);


			// CONNEXION OPTIONS
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sKeepAliveKey, m_bKeepAlive);
			// Keep-alive and the user agent are always written, and the user agent may be null.
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sUserAgentKey, m_sUserAgent);
			// The reverse of the proxy rule: only false is stored, because true is the default.
			if(m_bCompress != true)
			{
				m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sCompressKey, m_bCompress);
			}
			else if(m_ProfileSettings.DoesElementExist(m_sOptionsSection, m_sCompressKey) == true)
			{
				m_ProfileSettings.DeleteElementNoWrite(m_sOptionsSection, m_sCompressKey);
			}

			// Non-dialog registry settings
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sDeriveFieldKey, m_sDeriveFields);
			// The derive lists are always written, including null values.
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sDeriveIRFieldKey, m_sDeriveIRFields);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sDeriveIR01xFieldKey, 
				m_bDeriveIR01xField);

			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sDefaultBibMyStatusKey, 
				m_sDefaultBibMyStatus);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sDefaultBibCDMyStatusKey, 
				m_sDefaultBibCDMyStatus);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sDefaultBibMyStatusCheckedKey, 
				m_bDefaultBibMyStatusChecked);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sDefaultBibCDMyStatusCheckedKey, 
				m_bDefaultBibCDMyStatusChecked);

			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sDefaultAuthMyStatusKey, 
				m_sDefaultAuthMyStatus);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sDefaultAuthCDMyStatusKey, 
				m_sDefaultAuthCDMyStatus);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sDefaultAuthMyStatusCheckedKey, 
				m_bDefaultAuthMyStatusChecked);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sDefaultAuthCDMyStatusCheckedKey, 
				m_bDefaultAuthCDMyStatusChecked);

			// The timeout values are always written, even at their defaults.
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sTimeoutMinutesKey, m_nTimeoutMinutes);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sDisplayTimeoutWarningKey, 
				m_bDisplayTimeoutWarning);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sTimeoutWarningMinutesKey, 
				m_nTimeoutWarningMinutes);

			// The offline values are written as they are, including null symbols.
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sOfflineClassSchemeKey, 
				m_sOfflineClassScheme);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sOfflineHoldingLibraryCodeKey, 
				m_sOfflineHoldingLibraryCode);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sOfflineInstitutionSymbolKey, 
				m_sOfflineInstitutionSymbol);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sOfflineNUCSymbolKey, 
				m_sOfflineNUCSymbol);

			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sNoActionsIfHeldKey, 
				m_bNoActionsIfHeld);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sWarnIfInteractiveActionKey, 
				m_bWarnIfInteractiveAction);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sWarnIfUnlinked880Key, 
				m_bWarnIfUnlinked880);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAllowWorkformExportKey, 
				m_bAllowWorkformExport);

			// Profiles 
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sProfileStartupRadioKey,
				(int)m_eProfileStartupRadio);
			// The startup radio is written as its int value, matching the int read and cast in the
			// constructor.
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sProfileStartupMacroKey, 
				m_sProfileStartupMacro);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sProfileStartupFavoriteDlgKey, 
				m_sProfileStartupFavoriteDlg);

			// Connexion server batch settings registry entries
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sValLevelSetHoldKey ,
				m_ValLevelSetHold.ToString());
			// Written by enum name, matching the case-insensitive Enum.Parse used on load.
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sValLevelBibExportKey ,
				m_ValLevelBibExport.ToString());
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sValLevelAuthExportKey ,
				m_ValLevelAuthExport.ToString());
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sValLevelIRSetHoldKey ,
				m_ValLevelIRSetHold.ToString());
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sValLevelIRExportKey ,
				m_ValLevelIRExport.ToString());

			// batch back up
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sBackupChoiceKey, m_sBackupChoice);
			// The backup choice and path are always written, and after load they hold their
			// defaults rather than empty strings.
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sBackupPathKey, m_sBackupPath);

			// Batch Dlg searching
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sBatchMaxSearchHitsKey, 
				m_nBatchMaxSearchHits);
			// Max hits is written here, but the QC override is not.
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sBatchRetainTooManyKey, 
				m_bBatchRetainTooMany);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sBatchRetainErrorKey, 
				m_bBatchRetainError);

			//Status base search for batch
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sBatchDoBibExportBatchKey, 
				m_bBatchDoBibExportBatch);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sBatchDoAuthExportBatchKey, 
				m_bBatchDoAuthExportBatch);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sBatchDoLabelPrintBatchKey, 
				m_bBatchDoLabelPrintBatch);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sBatchDeleteLBDsKey, 
				m_bBatchDeleteLBDs);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sBatchDeleteLDRsKey, 
				m_bBatchDeleteLDRs);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sBatchDisplayReportsKey, 
				m_bBatchDisplayReports);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sBatchPrintReportsKey, 
				m_bBatchPrintReports);

			//Script options for Cataloging and VELTARIX functions
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sExportAllOtherScriptIn880Key, 
				m_bExportAllOtherScriptIn880);
			// All four script flags are written, whatever the all-false fallback applied during
			// load.
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sExportAllLatinIn880Key, 
				m_bExportAllLatinIn880);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sExportLatinOnlyKey,
				m_bExportLatinOnly);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sExportOtherScriptOnlyKey, 
				m_bExportOtherScriptOnly);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sPrimarySortLatinKey, 
				m_bPrimarySortLatin);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sWorkformIncludePairedFieldsKey, 
				m_bWorkformIncludePairedFields);

			// Interface language
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sInterfaceLanguageKey, 
				m_sInterfaceLanguage);
			// The specified flag is stored next to the language name, so a name that came from the
			// English fallback is saved with the flag as it was loaded.
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sInterfaceLanguageSpecifiedKey, 
				m_bInterfaceLanguageSpecified);

			// Autotransliteration options
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sEnableAutotransliterationKey, 
				m_bEnableAutotransliteration);
			// The Persian flag is stored under the key resolved from the
			// EnablePersionAutoTransliteration resource.
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sEnablePersionAutoTransliterationKey, 
				m_bEnablePersionAutoTransliteration);
			// The eight group flags are stored, not m_sAutoTransliterateFields. The string is
			// rebuilt from the flags on the next load.
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAutoTransliterate1xxKey, 
				m_bAutoTransliterate1xx);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAutoTransliterate2xxKey, 
				m_bAutoTransliterate2xx);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAutoTransliterate3xxKey, 
				m_bAutoTransliterate3xx);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAutoTransliterate4xxKey, 
				m_bAutoTransliterate4xx);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAutoTransliterate5xxKey, 
				m_bAutoTransliterate5xx);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAutoTransliterate6xxKey, 
				m_bAutoTransliterate6xx);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAutoTransliterate7xxKey, 
				m_bAutoTransliterate7xx);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sAutoTransliterate8xxKey, 
				m_bAutoTransliterate8xx);


			//Spell Check Options
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sIgnoreCapitalizedWordsKey, 
				m_bIgnoreCapitalizedWords);
			// The SpellFieldsEntered flag is written separately by StoreNoWriteFieldsToSpellCheck,
			// called below.
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sIgnoreAllCapsWordsKey, 
				m_bIgnoreAllCapsWords);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sIgnoreWordsWithNumbersKey, 
				m_bIgnoreWordsWithNumbers);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sIgnoreDomainNamesKey, 
				m_bIgnoreDomainNames);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sSpell505IgnoreKey, 
				m_bSpell505Ignore);

			//Spell Check Main Language option store
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sSpellMainLanguageKey, 
				m_sSpellMainLanguage);
			
			//Dialog not available in options dialogs
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, 
				m_sDoNotDisplayLFSwitchPromptKey, m_bDoNotDisplayLFSwitchPrompt);
			// These two prompt values have no options dialog and are saved straight from their
			// fields.
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sLFSwitchPromptAnswerKey, 
				m_bLFSwitchPromptAnswer);

			// SCIPIO - turn off unless user decides to use it
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sDisableSCIPIOKey, m_bDisableSCIPIO);

			// After this, StoreNoWriteFieldsToSpellCheck replaces the spell field section and sets
			// SpellFieldsEntered, and StoreNoWriteAutoStamps stages each stamp in its own section.
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sDisableClassifyKey, m_bDisableClassify);

			// Store spell check fields
			StoreNoWriteFieldsToSpellCheck();

			// Auto stamps
			StoreNoWriteAutoStamps();

			
			// Z39.50 Options 
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sZUseAttributeKey, 
				m_sZUseAttribute);
			// The Z39.50 strings are always written, and their defaults were already applied
			// during load.
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sZUseNameKey, 
				m_sZUseName);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sZUseStructureKey, 
				m_sZUseStructure);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sZUseTruncationKey, 
				m_sZUseTruncation);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sZUseRelationKey, 
				m_sZUseRelation);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sZMaxRecordSizeKey, 
				m_sZMaxRecordSize);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sZPreferredMessageSizeKey, 
				m_sZPreferredMessageSize);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sZConnectRetriesKey, 
				m_sZConnectRetries);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sZPortNumberKey, 
				 m_sZPortNumber);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sZDatabaseNameKey, 
				m_sZDatabaseName);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sZInitDelayKey, 
				m_sZInitDelay);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sZDescriptionKey, 
				m_sZDescription);
			// password is stored encrypted
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sZPasswordKey, 
				encrypt.enCryptStr(m_sZPassword));
			// The user name, host, timeout and saved searches follow the encrypted password with
			// no further processing.
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sZUserNameKey, 
				m_sZUserName);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sZHostNameORIPAddressKey, 
				m_sZHostNameORIPAddress);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sZConnectTimeoutKey, 
				m_sZConnectTimeout);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sZSavedSearchesKey, 
				m_sZSavedSearches);

			// Client specific settings
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sZENDATRAMenuEnableKey, false);
			// The ZENDATRA menu flag is always written as false, whatever m_bZENDATRAMenuEnable holds.
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sRDAToolkitEnableKey, 
				m_bRDAToolkitEnable);
			// The RDA values are always written, with the password encrypted.
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sRDAToolkitUseIPAuthenticationKey, 
				m_bRDAToolkitUseIPAuthentication);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sRDAToolkitUsernameKey, 
				m_sRDAToolkitUsername);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sRDAToolkitPasswordKey, 
				encrypt.enCryptStr(m_sRDAToolkitPassword));
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sRDAUseWorkformsBibKey, 
				m_bRDAUseWorkformsBib);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sRDAUseWorkformsAuthKey, 
				m_bRDAUseWorkformsAuth);

			// Link this for both ZENDATRA & RDA
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sClassifyVarFieldToInsertKey, 
				m_sClassifyVarFieldToInsert);
			// The scheme is written as its int value, matching the int read and cast on load. Both
			// classify keys are written every time, so from then on the load takes the stored tag
			// instead of "090".
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sClassifySchemeChoiceKey, 
				(int)m_ClassifySchemeChoice);

			//Writing information from Export Profiles
			OptionsOutputSave();

			// write to file with profile settings...
			if(bWriteToFile == true)
			{
				// Runs only after OptionsOutputSave has staged the export and import values, so
				// one Serialize covers every option staged in this call.
				m_ProfileSettings.Serialize();
			}
		}

		#region KEYMAP

		/// <summary>
		/// Changing this back to the "Custom" resource value makes Save remove the keymap key.
		/// </summary>
		public string DefaultKeymap 
		{
			get { return m_sDefKeymap; }

			set
			{
				m_sDefKeymap = value;
			}
		}

		/// <summary>
		/// Setting 2 makes Save remove the key, and a stored value of 0 reads back as 2.
		/// </summary>
		public int KeymapRadioIndex 
		{
			get { return m_nKeymapRadioIndex; }

			set
			{
				m_nKeymapRadioIndex = value;
			}
		}

		public bool IgnoreAppDefaultKeymap 
		{
			get { return m_bIgnoreAppDefaultKeymap; }

			set
			{
				m_bIgnoreAppDefaultKeymap = value;
			}
		}

		#endregion

		#region FONTS

		// Interface Display
		public Font RecordFont
		{
			// Rebuilt by the RecFontName and RecFontSize setters, so it reflects those changes as
			// soon as they are set.
			get 
			{
				return m_RecFont; 
			}
		}

		/// <summary>
		/// Rebuilt by the RecFontName and ListFontSize setters, always with the record font name.
		/// </summary>
		public Font ListFont
		{
			get 
			{ 
				return m_ListFont; 
			}
		}

		/// <summary>
		/// Rebuilt only by the LabelFontName setter, and never bold.
		/// </summary>
		public Font LabelFont
		{
			get 
			{ 
				return m_LabelFont; 
			}
		}

		public string RecFontName
		{
			get { return m_sRecFontName; }
			// Rebuilds both the record font and the list font, each with its own current size, and
			// only when the name actually changes. The comparison is an exact, case-sensitive
			// string match.
			set
			{
				if(m_sRecFontName != value)
				{
					// user changed font, which we know because it was not the same as before
					m_RecFont = new Font(value, (float) m_dRecFontSize);
					m_ListFont = new Font(value, (float) m_dListFontSize);
				}

				//Override previous font selection with new fonts
				m_sRecFontName = value;
			}
		}

		public string LabelFontName
		{
			get 
			{
				return m_sLabelFontName; 
			}
			// Rebuilds the label font with the current m_dLabelFontSize when the name differs.
			// LabelBold plays no part.
			set
			{
				if(m_sLabelFontName != value)
				{
					m_LabelFont = new Font(value, (float) m_dLabelFontSize);
				}

				//Override previous font selection with new fonts
				m_sLabelFontName = value;
			}
		}

		/// <summary>
		/// Only the flag changes. m_LabelFont is not rebuilt.
		/// </summary>
		public bool LabelBold
		{
			get 
			{ 
				return m_bLabelBold; 
			}

			set
			{
				m_bLabelBold = value;
			}
		}
		public decimal RecFontSize 
		{
			get 
			{ 
				return m_dRecFontSize; 
			}

			// Rebuilds only the record font. For example, changing 9 to 11 gives an 11-point
			// record font, while the list font keeps its own size.
			set
			{
				if(m_dRecFontSize != value)
				{
					// user changed font, which we know because it was not the same as before
					m_RecFont = new Font(m_sRecFontName, (float) value);
				}
				
				//Override previous font selection with new fonts
				m_dRecFontSize = value;
			}
		}

		public decimal RecPrintFontSize 
		{
			get { return m_dRecPrintFontSize; }

			// No Font object depends on this size, so only the field changes.
			set
			{
				//Override previous font selection with new fonts
				m_dRecPrintFontSize = value;
			}
		}

		public decimal ListFontSize 
		{
			get { return m_dListFontSize; }

			set
			{
				// Rebuilds the list font with the record font name and the new size.
				if(m_dListFontSize  != value)
				{
					// user changed font, which we know because it was not the same as before
					m_ListFont = new Font(m_sRecFontName, (float) value);
				}
				
				//Override previous font selection with new fonts
				m_dListFontSize = value;
			}
		}

		public decimal ListPrintFontSize 
		{
			get { return m_dListPrintFontSize; }

			set
			{
				//Override previous font selection with new fonts
				m_dListPrintFontSize = value;
			}
		}

		public decimal LabelFontSize 
		{
			get 
			{ 
				return m_dLabelFontSize; 
			}

			// Stores the size only. m_LabelFont keeps its old size until LabelFontName is set to a
			// different name.
			set
			{
				m_dLabelFontSize = value;
			}
		}

		#endregion

		#region DISPLAY OPTIONS

		// this does not call a registry read, just the constant defined in this class...
		public string DefaultBibWinColor
		{
			get { return m_sWinColorConst; }
		}

		/// <summary>
		/// Save compares this with DefaultBibWinColor and removes the key when the two are equal.
		/// </summary>
		public string BibWinColor
		{
			get { return m_sBibWinColor; }

			set
			{
				m_sBibWinColor = value;
			}
		}

		public string DefaultBibTextColor
		{
			get { return m_sTextColorConst; }
		}

		public string BibTextColor
		{
			get { return m_sBibTextColor; }

			set
			{
				m_sBibTextColor = value;
			}
		}

		public string DefaultBibFieldColor
		{
			get { return m_sFieldColorConst; }
		}

		public string BibFieldColor
		{
			get { return m_sBibFieldColor; }

			set
			{
				m_sBibFieldColor = value;
			}
		}

		public string DefaultAuthWinColor
		{
			get { return m_sWinColorConst; }
		}

		public string AuthWinColor
		{
			get { return m_sAuthWinColor; }

			set
			{
				m_sAuthWinColor = value;
			}
		}

		public string DefaultAuthTextColor
		{
			get { return m_sTextColorConst; }
		}

		public string AuthTextColor
		{
			get { return m_sAuthTextColor; }

			set
			{
				m_sAuthTextColor = value;
			}
		}

		public string DefaultAuthFieldColor
		{
			get { return m_sFieldColorConst; }
		}

		public string AuthFieldColor
		{
			get { return m_sAuthFieldColor; }

			set
			{
				m_sAuthFieldColor = value;
			}
		}

		public string DefaultInvalidMARC8Color
		{
			get { return m_sInvalidMARC8ColorConst; }
		}

		public string InvalidMARC8Color
		{
			get { return m_sInvalidMARC8Color; }

				set
			{
				m_sInvalidMARC8Color = value;
			}
		}

		public string DefaultConvertedMARC8Color
		{
			get { return m_sConvertedMARC8ColorConst; }
		}

		public string ConvertedMARC8Color
		{
			get { return m_sConvertedMARC8Color; }

			set
			{
				m_sConvertedMARC8Color = value;
			}
		}

		/// <summary>
		/// Setting true removes the key at the next Save, and the load then keeps the default true.
		/// </summary>
		public bool ViewAllData
		{
			get { return m_bViewAllData; }

			set
			{
				m_bViewAllData = value;
			}
		}

		/// <summary>
		/// Unlike most flags, this is always written by Save.
		/// </summary>
		public bool FixedFieldsAsDroplist
		{
			get { return m_bFixedFieldsAsDroplist; }

			set
			{
				m_bFixedFieldsAsDroplist = value;
			}
		}

		/// <summary>
		/// Setting eRegular removes the key at the next Save.
		/// </summary>
		public ToolbarIconSize IconSize
		{
			get { return m_eToolbarIconSize; }
			set { m_eToolbarIconSize = value; }
		}
		#endregion

		#region PRINTERS
		/// <summary>
		/// Reads the system default printer again on every get and overwrites the field, so a value
		/// assigned through the setter lasts only until the next get.
		/// </summary>
		public string PrintingPageDefaultPrinter
		{
			get 
			{
				PrintDocument pd = new PrintDocument();
				m_sPrintingPageDefaultPrinter = pd.PrinterSettings.PrinterName;
				return m_sPrintingPageDefaultPrinter;
			}
			set 
			{ 
				m_sPrintingPageDefaultPrinter = value;
			}
		}

		/// <summary>
		/// Save always writes this value. After load it is never empty, because the default printer
		/// fills the gap.
		/// </summary>
		public string PrintingPageLabelPrinter
		{
			get 
			{ 
				return m_sPrintingPageLabelPrinter;
			}
			set 
			{ 
				m_sPrintingPageLabelPrinter = value;
			}
		}
		#endregion

		#region PRINT PAGE

		/// <summary>
		/// Saved on every Save, whatever its value.
		/// </summary>
		public bool PrintPageFormFeed 
		{
			get { return m_bPrintFormFeedBetweenRecords; }

			set
			{
				m_bPrintFormFeedBetweenRecords = value;
			}
		}

		public bool PrintPageOutputToTextFile 
		{
			get { return m_bPrintOutputToTextFile; }

			set
			{
				m_bPrintOutputToTextFile = value;
			}
		}

		/// <summary>
		/// May hold a full path. The default is built with Path.Combine under m_sAppDataPath.
		/// </summary>
		public string PrintPageFileName 
		{
			get { return m_sPrintFileName; }
			set 
			{
				m_sPrintFileName = value;
			}
		}
		#endregion

		#region ACCESSIONS LIST PAGE
		/// <summary>
		/// Saved on every Save, whatever its value.
		/// </summary>
		public bool AccessionPrintOutputToTextFile 
		{
			get { return m_bAccessionPrintOutputToTextFile; }

			set
			{
				m_bAccessionPrintOutputToTextFile = value;
			}
		}

		public string AccessionPrintToFileName 
		{
			get { return m_sAccessionPrintToFileName; }
			set 
			{
				m_sAccessionPrintToFileName = value;
			}
		}

		/// <summary>
		/// Loaded without a default, so it can be null.
		/// </summary>
		public string AccessionsTagOnList 
		{
			get { return m_sAccessionsTagOnList; }
			set 
			{
				m_sAccessionsTagOnList = value;
			}
		}
		#endregion

		#region LABELS PAGE

		/// <summary>
		/// Casts the stored int in both directions with no range check. An int outside the enum
		/// comes back as a value with no name.
		/// </summary>
		public UtilityLib.Utility.LabelPrintForm LabelPrintForm
		{
			get { return (UtilityLib.Utility.LabelPrintForm)m_nLabelPrintForm; }

			set
			{
				m_nLabelPrintForm = (int)value;
			}
		}

		public UtilityLib.Utility.LabelPrintFormat LabelPrintFormat
		{
			get { return (UtilityLib.Utility.LabelPrintFormat)m_nLabelPrintFormat; }

			set
			{
				m_nLabelPrintFormat = (int)value;
			}
		}

		public bool LabelPrintPromptForOptions
		{
			get { return m_bLabelPrintPromptForOptions; }

			set
			{
				m_bLabelPrintPromptForOptions = value;
			}
		}

		/// <summary>
		/// Same unchecked int-to-enum cast as LabelPrintForm.
		/// </summary>
		public UtilityLib.Utility.LabelPrintOffsetUnits LabelPrintUnits
		{
			get { return (UtilityLib.Utility.LabelPrintOffsetUnits)m_nLabelPrintUnits; }

			set
			{
				m_nLabelPrintUnits = (int)value;
			}
		}

		/// <summary>
		/// Offsets are text, and a caller must parse them. Load turns empty into "0.0", but this
		/// setter accepts any string.
		/// </summary>
		public string LabelPrintTopOffset
		{
			get { return m_sLabelPrintTopOffset; }

			set
			{
				m_sLabelPrintTopOffset = value;
			}
		}

		public string LabelPrintLeftOffset
		{
			get { return m_sLabelPrintLeftOffset; }

			set
			{
				m_sLabelPrintLeftOffset = value;
			}
		}

		/// <summary>
		/// Saved on every Save, whatever its value.
		/// </summary>
		public bool LabelPrintOutputToFile 
		{
			get { return m_bLabelPrintOutputToFile; }

			set
			{
				m_bLabelPrintOutputToFile = value;
			}
		}

		/// <summary>
		/// After load this is never null, because the default path is applied.
		/// </summary>
		public string LabelPrintFile
		{
			get { return m_sLabelPrintFile; }

			set
			{
				m_sLabelPrintFile = value;
			}
		}
		#endregion

		#region TAG ON LABELS (AUTO STAMPS)

		/// <summary>
		/// Returns the live table, not a copy. Changes made through it are what
		/// StoreNoWriteAutoStamps writes at the next Save.
		/// </summary>
		public Hashtable AutoStamps
		{
			get { return m_htAutoStamps;  }

			set
			{
				m_htAutoStamps= value;
			}
		}

		/// <summary>
		/// Loaded without a default and written as is.
		/// </summary>
		public string TagOnPocketLabel 
		{
			get { return m_sTagOnPocketLabel; }

			set
			{
				m_sTagOnPocketLabel = value;
			}
		}

		/// <summary>
		/// Stages every stamp in the table into its own profile section without writing the file.
		/// It only adds or overwrites sections, so sections for codes no longer in the table stay
		/// in the profile unless ClearAllAutoStamps removes them.
		/// </summary>
		public void StoreNoWriteAutoStamps()
		{
			string sEachHoldingLibraryStampKeyName = "";
			// The line and flag key names come from resources and must match the ones
			// LoadAutoStamps reads.
			string sLine1Key = m_SystemResourceMgr.GetString("AutoStampLine1", m_ci);
			string sLine2Key = m_SystemResourceMgr.GetString("AutoStampLine2", m_ci);
			string sLine3Key = m_SystemResourceMgr.GetString("AutoStampLine3", m_ci);
			string sUseAsDefaultKey = m_SystemResourceMgr.GetString("AutoStampUseAsDefault", m_ci);
			string sPlaceAboveCallNumKey = m_SystemResourceMgr.GetString("AutoStampPlaceAboveCallNum", m_ci);

			try
			{
				// Any exception, such as a value that is not a StampInfo failing the cast, ends
				// the loop and is swallowed. Stamps already staged stay staged.
				IDictionaryEnumerator enumerator = m_htAutoStamps.GetEnumerator();
				while(enumerator.MoveNext())
				{
					UtilityLib.Utility.StampInfo stampInfo = (UtilityLib.Utility.StampInfo) enumerator.Value;
					// The section name is the stamp prefix followed by the holding library code.
					// For example, prefix P with code "ABC" gives P + "ABC".
					sEachHoldingLibraryStampKeyName = m_sAutoStampsPrefixKey + stampInfo.sHoldLibCode;
					m_ProfileSettings.StoreSettingNoWrite(sEachHoldingLibraryStampKeyName, 
						sLine1Key, stampInfo.sLine1);
					m_ProfileSettings.StoreSettingNoWrite(sEachHoldingLibraryStampKeyName, 
						sLine2Key, stampInfo.sLine2);
					m_ProfileSettings.StoreSettingNoWrite(sEachHoldingLibraryStampKeyName, 
						sLine3Key, stampInfo.sLine3);
					m_ProfileSettings.StoreSettingNoWrite(sEachHoldingLibraryStampKeyName, 
						sUseAsDefaultKey, stampInfo.bUseAsDefault);
					m_ProfileSettings.StoreSettingNoWrite(sEachHoldingLibraryStampKeyName, 
						sPlaceAboveCallNumKey, stampInfo.bPlaceAboveCallNum);
				}
			}
			catch
			{

			}
		}

		/// <summary>
		/// Replaces the table with htNewTable, stages each stamp as StoreNoWriteAutoStamps does,
		/// and then serializes the profile straight away.
		/// </summary>
		public void StoreAutoStamps(Hashtable htNewTable)
		{
			// The table is replaced before the loop, so it holds htNewTable even if staging fails
			// part-way.
			m_htAutoStamps = htNewTable;

			string sEachHoldingLibraryStampKeyName = "";
			string sLine1Key = m_SystemResourceMgr.GetString("AutoStampLine1", m_ci);
			string sLine2Key = m_SystemResourceMgr.GetString("AutoStampLine2", m_ci);
			string sLine3Key = m_SystemResourceMgr.GetString("AutoStampLine3", m_ci);
			string sUseAsDefaultKey = m_SystemResourceMgr.GetString("AutoStampUseAsDefault", m_ci);
			string sPlaceAboveCallNumKey = m_SystemResourceMgr.GetString("AutoStampPlaceAboveCallNum", m_ci);

			try
			{
				// Serialize runs inside the same try, so a failing stamp also skips the file
				// write.
				IDictionaryEnumerator enumerator = m_htAutoStamps.GetEnumerator();
				while(enumerator.MoveNext())
				{
					UtilityLib.Utility.StampInfo stampInfo = (UtilityLib.Utility.StampInfo) enumerator.Value;
					sEachHoldingLibraryStampKeyName = m_sAutoStampsPrefixKey + stampInfo.sHoldLibCode;
					m_ProfileSettings.StoreSettingNoWrite(sEachHoldingLibraryStampKeyName, 
						sLine1Key, stampInfo.sLine1);
					m_ProfileSettings.StoreSettingNoWrite(sEachHoldingLibraryStampKeyName, 
						sLine2Key, stampInfo.sLine2);
					m_ProfileSettings.StoreSettingNoWrite(sEachHoldingLibraryStampKeyName, 
						sLine3Key, stampInfo.sLine3);
					m_ProfileSettings.StoreSettingNoWrite(sEachHoldingLibraryStampKeyName, 
						sUseAsDefaultKey, stampInfo.bUseAsDefault);
					m_ProfileSettings.StoreSettingNoWrite(sEachHoldingLibraryStampKeyName, 
						sPlaceAboveCallNumKey, stampInfo.bPlaceAboveCallNum);
				}

				// store to xml and write to file
				m_ProfileSettings.Serialize();
			}
			catch
			{

			}
		}

		/// <summary>
		/// Deletes every profile element whose name starts with the stamp prefix and is longer than
		/// it, so an element named exactly the prefix is kept. m_htAutoStamps is not changed, so
		/// the in-memory table still holds the old stamps until it is replaced.
		/// </summary>
		public void ClearAllAutoStamps()
		{
			StringCollection settings = m_ProfileSettings.EnumElements();

			foreach (string sValue in settings)
			{
				// The length check guards the Substring call against names shorter than the
				// prefix.
				if(sValue.Length > m_sAutoStampsPrefixKey.Length &&
					sValue.Substring(0, m_sAutoStampsPrefixKey.Length) == m_sAutoStampsPrefixKey)
				{
					m_ProfileSettings.DeleteElement(sValue, "");
				}
			}
		}
	
		// loads auto stamps from the registry, used at startup
		public void LoadAutoStamps()
		{
			string sEachHoldingLibraryStampKeyName;
			string sHoldLibCode;
			string sLine1Key = m_SystemResourceMgr.GetString("AutoStampLine1", m_ci);
			string sLine2Key = m_SystemResourceMgr.GetString("AutoStampLine2", m_ci);
			string sLine3Key = m_SystemResourceMgr.GetString("AutoStampLine3", m_ci);
			string sUseAsDefaultKey = m_SystemResourceMgr.GetString("AutoStampUseAsDefault", m_ci);
			string sPlaceAboveCallNumKey = m_SystemResourceMgr.GetString("AutoStampPlaceAboveCallNum", m_ci);

			// Scans every element name in the profile for the stamp prefix. Other sections are
			// skipped.
			StringCollection settings = m_ProfileSettings.EnumElements();

			foreach (string sValue in settings)
			{
				// Same prefix test as ClearAllAutoStamps: the name must be longer than the prefix
				// and start with it exactly.
				if(sValue.Length > m_sAutoStampsPrefixKey.Length &&
					sValue.Substring(0, m_sAutoStampsPrefixKey.Length) == m_sAutoStampsPrefixKey)
				{
					UtilityLib.Utility.StampInfo stampInfo = new UtilityLib.Utility.StampInfo();
					sEachHoldingLibraryStampKeyName = sValue;
					// The holding library code is whatever follows the prefix. For example, P +
					// "XYZ" gives the code "XYZ".
					sHoldLibCode = sValue.Substring(m_sAutoStampsPrefixKey.Length);
					stampInfo.sHoldLibCode = sHoldLibCode;
			
					// The line values are taken as they are and may be null when a section lacks a
					// line key.
					stampInfo.sLine1 = m_ProfileSettings.GetSetting(sEachHoldingLibraryStampKeyName, 
						sLine1Key);
					stampInfo.sLine2 = m_ProfileSettings.GetSetting(sEachHoldingLibraryStampKeyName, 
						sLine2Key);
					stampInfo.sLine3 = m_ProfileSettings.GetSetting(sEachHoldingLibraryStampKeyName, 
						sLine3Key);
					m_ProfileSettings.GetSetting(sEachHoldingLibraryStampKeyName, sUseAsDefaultKey, 
						ref stampInfo.bUseAsDefault);
					m_ProfileSettings.GetSetting(sEachHoldingLibraryStampKeyName, sPlaceAboveCallNumKey, 
						ref stampInfo.bPlaceAboveCallNum);

					// Uses Hashtable.Add, which throws ArgumentException for a code that is
					// already a key. The table is expected not to hold these codes yet, as it does
					// not the first time the constructor runs this.
					m_htAutoStamps.Add(sHoldLibCode, stampInfo);
				}
			}
		}
		#endregion

		#region AUTHOS PAGE

		// Authorization for VELTARIX page
		public string AuthosPageAutho1 
		{
			// The autho, password and name properties hold plain text in memory. Encryption
			// happens only in the constructor and in Save.
			get { return m_sAuthosPageAutho1; }
			set { m_sAuthosPageAutho1 = value; }
		}

		public string AuthosPageAutho2 
		{
			get { return m_sAuthosPageAutho2; }
			set { m_sAuthosPageAutho2 = value; }
		}

		public string AuthosPageAutho3 
		{
			get { return m_sAuthosPageAutho3; }
			set { m_sAuthosPageAutho3 = value; }
		}

		public string AuthosPageAutho4 
		{
			get { return m_sAuthosPageAutho4; }
			set { m_sAuthosPageAutho4 = value; }
		}

		public string AuthosPageAutho5 
		{
			get { return m_sAuthosPageAutho5; }
			set { m_sAuthosPageAutho5 = value; }
		}

		public string AuthosPageAutho6 
		{
			get { return m_sAuthosPageAutho6; }
			set { m_sAuthosPageAutho6 = value; }
		}
		public string AuthosPageAutho7 
		{
			get { return m_sAuthosPageAutho7; }
			set { m_sAuthosPageAutho7 = value; }
		}

		public string AuthosPageAutho8 
		{
			get { return m_sAuthosPageAutho8; }
			set { m_sAuthosPageAutho8 = value; }
		}

		public string AuthosPageAutho9 
		{
			get { return m_sAuthosPageAutho9; }
			set { m_sAuthosPageAutho9 = value; }
		}

		public string AuthosPageAutho10 
		{
			get { return m_sAuthosPageAutho10; }
			set { m_sAuthosPageAutho10 = value; }
		}

		public string AuthosPagePassword1 
		{
			get { return m_sAuthosPagePassword1; }
			set { m_sAuthosPagePassword1 = value; }
		}

		public string AuthosPagePassword2 
		{
			get { return m_sAuthosPagePassword2; }
			set { m_sAuthosPagePassword2 = value; }
		}

		public string AuthosPagePassword3 
		{
			get { return m_sAuthosPagePassword3; }
			set { m_sAuthosPagePassword3 = value; }
		}

		public string AuthosPagePassword4 
		{
			get { return m_sAuthosPagePassword4; }
			set { m_sAuthosPagePassword4 = value; }
		}

		public string AuthosPagePassword5 
		{
			get { return m_sAuthosPagePassword5; }
			set { m_sAuthosPagePassword5 = value; }
		}

		public string AuthosPagePassword6 
		{
			get { return m_sAuthosPagePassword6; }
			set { m_sAuthosPagePassword6 = value; }
		}

		public string AuthosPagePassword7 
		{
			get { return m_sAuthosPagePassword7; }
			set { m_sAuthosPagePassword7 = value; }
		}

		public string AuthosPagePassword8 
		{
			get { return m_sAuthosPagePassword8; }
			set { m_sAuthosPagePassword8 = value; }
		}

		public string AuthosPagePassword9 
		{
			get { return m_sAuthosPagePassword9; }
			set { m_sAuthosPagePassword9 = value; }
		}

		public string AuthosPagePassword10 
		{
			get { return m_sAuthosPagePassword10; }
			set { m_sAuthosPagePassword10 = value; }
		}

		public string AuthosPageName1 
		{
			get { return m_sAuthosPageName1; }
			set { m_sAuthosPageName1 = value; }
		}

		public string AuthosPageName2 
		{
			get { return m_sAuthosPageName2; }
			set { m_sAuthosPageName2 = value; }
		}

		public string AuthosPageName3 
		{
			get { return m_sAuthosPageName3; }
			set { m_sAuthosPageName3 = value; }
		}

		public string AuthosPageName4 
		{
			get { return m_sAuthosPageName4; }
			set { m_sAuthosPageName4 = value; }
		}

		public string AuthosPageName5 
		{
			get { return m_sAuthosPageName5; }
			set { m_sAuthosPageName5 = value; }
		}

		public string AuthosPageName6 
		{
			get { return m_sAuthosPageName6; }
			set { m_sAuthosPageName6 = value; }
		}
		public string AuthosPageName7 
		{
			get { return m_sAuthosPageName7; }
			set { m_sAuthosPageName7 = value; }
		}

		public string AuthosPageName8 
		{
			get { return m_sAuthosPageName8; }
			set { m_sAuthosPageName8 = value; }
		}

		public string AuthosPageName9 
		{
			get { return m_sAuthosPageName9; }
			set { m_sAuthosPageName9 = value; }
		}

		public string AuthosPageName10 
		{
			get { return m_sAuthosPageName10; }
			set { m_sAuthosPageName10 = value; }
		}
		/// <summary>
		/// Zero-based: 0 selects slot 1. Save always writes this index.
		/// </summary>
		public int DefaultAuthorization
		{
			get { return m_nAuthosPageDefault; }
			set { m_nAuthosPageDefault = value; }
		}

		// used in Z39.50 object creation
		public void GetDefaultAuthorization(out string sName, out string sAutho, out string sPassword)
		{
			// Maps the zero-based default index to its slot, for example 0 to slot 1 and 9 to slot
			// 10. 10 and any other value return three empty strings. The out values are the stored
			// fields themselves, so a slot name that was never saved can come back null.
			switch(m_nAuthosPageDefault)
			{
				case 0:  sName = m_sAuthosPageName1;
					sAutho = m_sAuthosPageAutho1;
					sPassword = m_sAuthosPagePassword1;
					break;
				case 1: sName = m_sAuthosPageName2;
					sAutho = m_sAuthosPageAutho2;
					sPassword = m_sAuthosPagePassword2;
					break;
				case 2: sName = m_sAuthosPageName3;
					sAutho = m_sAuthosPageAutho3;
					sPassword = m_sAuthosPagePassword3;
					break;
				case 3: sName = m_sAuthosPageName4;
					sAutho = m_sAuthosPageAutho4;
					sPassword = m_sAuthosPagePassword4;
					break;
				case 4: sName = m_sAuthosPageName5;
					sAutho = m_sAuthosPageAutho5;
					sPassword = m_sAuthosPagePassword5;
					break;
				case 5: sName = m_sAuthosPageName6;
					sAutho = m_sAuthosPageAutho6;
					sPassword = m_sAuthosPagePassword6;
					break;
				case 6: sName = m_sAuthosPageName7;
					sAutho = m_sAuthosPageAutho7;
					sPassword = m_sAuthosPagePassword7;
					break;
				case 7: sName = m_sAuthosPageName8;
					sAutho = m_sAuthosPageAutho8;
					sPassword = m_sAuthosPagePassword8;
					break;
				case 8: sName = m_sAuthosPageName9;
					sAutho = m_sAuthosPageAutho9;
					sPassword = m_sAuthosPagePassword9;
					break;
				case 9: sName = m_sAuthosPageName10;
					sAutho = m_sAuthosPageAutho10;
					sPassword = m_sAuthosPagePassword10;
					break;
				// 10 is handled exactly like the default branch.
				case 10: sName = "";
					sAutho = "";
					sPassword = "";
					break;
				default: sName = "";
					sAutho = "";
					sPassword = "";
					break;
			}
		}
		#endregion

		#region ACCESS OPTIONS

		/// <summary>
		/// Setting "DedIP" here is kept in memory, but it becomes "General" at the next load.
		/// </summary>
		public string AccessPageAccessMethod 
		{
			get { return m_sAccessPageAccessMethod; }

			set 
			{
				m_sAccessPageAccessMethod = value;
			}
		}

		/// <summary>
		/// Reads the web links file again on every get and looks up the access method under
		/// AccessLinks. Unlike GetWebLinksAccessURL, it does not map DedIP or OtherURL to General,
		/// so those methods are looked up under their own names.
		/// </summary>
		public string AccessPageAccessURL 
		{		
			get 
			{ 
				UtilityLib.ProfileSettings profileSettings = 
					new UtilityLib.ProfileSettings(UtilityLib.LaunchAssociatedApplication.WebLinksPath);

				return profileSettings.GetSetting("AccessLinks", m_sAccessPageAccessMethod);
			}
		}

		/// <summary>
		/// Each URL property from here down reads a different section of the web links file through
		/// GetWebLinksAccessURL. None of them consult the stored dev URLs.
		/// </summary>
		public string AccessPageValidationURL 
		{
			get 
			{
				return GetWebLinksAccessURL("ValidationLinks");
			}
		}
		
		public string AccessPageExtractionURL 
		{
			get 
			{ 
				return GetWebLinksAccessURL("MetadataExtractionLinks");
			}
		}

		public string AccessPageUploadURL 
		{
			get 
			{
				return GetWebLinksAccessURL("UploadContentLinks");
			}
		}

		public string AccessPageCrosswalkURL 
		{
			get 
			{
				return GetWebLinksAccessURL("CrosswalkLinks");
			}
		}

		public string AccessPageCONTENTdmURL 
		{
			get 
			{
				return GetWebLinksAccessURL("CONTENTdmLinks");
			}
		}

		public string AccessPageHarvesterURL 
		{
			get 
			{
				return GetWebLinksAccessURL("HarvesterService");
			}
		}

		public string AccessPageECSCatalogingURL 
		{
			get 
			{
				return GetWebLinksAccessURL("ECSCatalogingService");
			}
		}

		public string AccessPageClassifyServiceURL 
		{
			get 
			{
				return GetWebLinksAccessURL("ClassifyService");
			}
		}

		public string AccessPageClassifyUIURL 
		{
			get 
			{
				return GetWebLinksAccessURL("ClassifyUI");
			}
		}

		/// <summary>
		/// Builds a new ProfileSettings over WebLinksPath on every call, so each URL property read
		/// opens the links file again. The access method names the key inside the given section.
		/// </summary>
		private string GetWebLinksAccessURL(string sWebLinksSection)
		{
			string sWebLinksFileName = UtilityLib.LaunchAssociatedApplication.WebLinksPath; // was a hard coded path in XP
			string sAccessMethodKeyName = m_sAccessPageAccessMethod;

			UtilityLib.ProfileSettings profileSettings = 
				new UtilityLib.ProfileSettings(sWebLinksFileName);

			// DedIP and OtherURL use the General links
			if(sAccessMethodKeyName == "DedIP" || sAccessMethodKeyName == "OtherURL")
			{
				// For example, method "OtherURL" with section "ClassifyService" reads key
				// "General" in that section.
				sAccessMethodKeyName = "General";
			}

			// Returns whatever the links file holds, which can be null when the section or key is
			// missing.
			return profileSettings.GetSetting(sWebLinksSection, sAccessMethodKeyName);
		}

		/// <summary>
		/// Read from the links file on every get, under the fixed AccessOptions section.
		/// </summary>
		public string WebServiceProtocol
		{
			get
			{
				UtilityLib.ProfileSettings profileSettings = 
					new UtilityLib.ProfileSettings(UtilityLib.LaunchAssociatedApplication.WebLinksPath);

				return profileSettings.GetSetting("AccessOptions", "WebServiceProtocol");
			}
		}

		/// <summary>
		/// Read from the links file on every get. The GetSetting result is ignored, so 0 is
		/// returned unless GetSetting stores a value.
		/// </summary>
		public int ThinkTime
		{
			get
			{
				int iThinkTime = 0;
				UtilityLib.ProfileSettings profileSettings = 
					new UtilityLib.ProfileSettings(UtilityLib.LaunchAssociatedApplication.WebLinksPath);

				profileSettings.GetSetting("AccessOptions", "ThinkTime", ref iThinkTime);

				return iThinkTime;
			}
		}

		/// <summary>
		/// Stored and saved as it is. GetWebLinksAccessURL uses General links when the method is
		/// "OtherURL".
		/// </summary>
		public string AccessPageOtherURL 
		{
			get 
			{ 
				return m_sAccessPageOtherURL; 
			}

			set 
			{
				m_sAccessPageOtherURL = value;
			}
		}

		/// <summary>
		/// The dev URLs are stored values that are loaded and saved with the rest. The computed URL
		/// properties above do not consult them.
		/// </summary>
		public string AccessPageDevAccessURL 
		{
			get 
			{ 
				return m_sAccessPageDevAccessURL; 
			}

			set 
			{
				m_sAccessPageDevAccessURL = value;
			}
		}

		public string AccessPageDevValidationURL 
		{
			get 
			{ 
				return m_sAccessPageDevValidationURL;
			}

			set 
			{
				m_sAccessPageDevValidationURL = value;
			}
		}

		public string AccessPageDevExtractionURL 
		{
			get 
			{ 
				return m_sAccessPageDevExtractionURL;
			}

			set 
			{
				m_sAccessPageDevExtractionURL = value;
			}
		}

		public string AccessPageDevUploadURL 
		{
			get 
			{ 
				return m_sAccessPageDevUploadURL;
			}

			set 
			{
				m_sAccessPageDevUploadURL = value;
			}
		}

		public string AccessPageDevCrosswalkURL 
		{
			get 
			{ 
				return m_sAccessPageDevCrosswalkURL;
			}

			set 
			{
				m_sAccessPageDevCrosswalkURL = value;
			}
		}

		public string AccessPageDevCONTENTdmURL 
		{
			get 
			{ 
				return m_sAccessPageDevCONTENTdmURL;
			}

			set 
			{
				m_sAccessPageDevCONTENTdmURL = value;
			}
		}

		public string AccessPageDevHarvesterURL 
		{
			get 
			{ 
				return m_sAccessPageDevHarvesterURL;
			}

			set 
			{
				m_sAccessPageDevHarvesterURL = value;
			}
		}

		public string AccessPageDevClassifyServiceURL 
		{
			get 
			{ 
				return m_sAccessPageDevClassifyServiceURL;
			}

			set 
			{
				m_sAccessPageDevClassifyServiceURL = value;
			}
		}

		public string AccessPageDevClassifyUIURL 
		{
			get 
			{ 
				return m_sAccessPageDevClassifyUIURL;
			}

			set 
			{
				m_sAccessPageDevClassifyUIURL = value;
			}
		}
		public string AccessPageDevChooseText 
		{
			get 
			{ 
				return m_sAccessPageDevChooseText; 
			}

			set 
			{
				m_sAccessPageDevChooseText = value;
			}
		}

		/// <summary>
		/// Read-only, and Save never writes it, so only a profile edit changes it.
		/// </summary>
		public bool AccessPageDisplayDevChoice 
		{
			get { return m_bAccessPageDisplayDevChoice; }
		}


		
		public string AccessPageDevWidgets 
		{
			get 
			{
				return m_sAccessPageDevWidgets;
			}

			set
			{
				m_sAccessPageDevWidgets = value;
			}
		}

		/// <summary>
		/// Setting false removes the key at the next Save.
		/// </summary>
		public bool AccessPageProxy 
		{
			get { return m_bAccessPageProxy; }

			set
			{
				m_bAccessPageProxy = value;
			}
		}

		public string AccessPageProxyAddress 
		{
			get { return m_sAccessPageProxyAddress; }

			set
			{
				m_sAccessPageProxyAddress = value;
			}
		}

		/// <summary>
		/// -1 stands for no port and is saved as it is.
		/// </summary>
		public int AccessPageProxyPort 
		{
			get { return m_nAccessPageProxyPort; }

			set
			{
				m_nAccessPageProxyPort = value;
			}
		}

		public bool AccessPageProxyAuth 
		{
			get { return m_bAccessPageProxyAuth; }

			set
			{
				m_bAccessPageProxyAuth = value;
			}
		}

		public string AccessPageProxyUserId 
		{
			get { return m_sAccessPageProxyUserId; }

			set
			{
				m_sAccessPageProxyUserId = value;
			}
		}

		/// <summary>
		/// Plain text in memory. Save encrypts it before writing.
		/// </summary>
		public string AccessPageProxyPassword 
		{
			get { return m_sAccessPageProxyPassword; }

			set
			{
				m_sAccessPageProxyPassword = value;
			}
		}

		public string AccessPageProxyDomain
		{
			get { return m_sAccessPageProxyDomain; }

			set
			{
				m_sAccessPageProxyDomain = value;
			}
		}

		public bool AccessPageProxyDisableDefault 
		{
			get { return m_bAccessPageProxyDisableDefault; }

			set
			{
				m_bAccessPageProxyDisableDefault = value;
			}
		}
		#endregion

		#region DYNAMIC BATCH URLS
		// Batch no longer depends on the dynamic native styles; kept in case it is needed again
		public string BatchURLGeneral
		{
			// Reads the General key under BatchLinks from the links file on every get.
			get 
			{
				UtilityLib.ProfileSettings profileSettings = 
					new UtilityLib.ProfileSettings(UtilityLib.LaunchAssociatedApplication.WebLinksPath);

				return profileSettings.GetSetting("BatchLinks", "General");
			}
		}
		#endregion

		#region DYNAMIC REFERENCE (CATALOG FOR EXAMPLE) URLs - NOT BATCH EXPORT
		/// <summary>
		/// Always uses the General key under AccessLinks, whatever the chosen access method.
		/// </summary>
		public string URLGeneral
		{
			get 
			{
				UtilityLib.ProfileSettings profileSettings = 
					new UtilityLib.ProfileSettings(UtilityLib.LaunchAssociatedApplication.WebLinksPath);

				return profileSettings.GetSetting("AccessLinks", "General");
			}
		}

		// profile must be the same, so we can read it directly.
		// hence we have a static field in this class
		static private UtilityLib.ProfileSettings m_WebDevLinksFile = null;
		/// <summary>
		/// The reader is static and created lazily over WebDevLinks.xml in the current profile
		/// directory, with node path "/WebDevLinks/section". The first call fixes the file for
		/// every instance in the process, so a later change of profile path is not seen. Each call
		/// then looks up sDevLinkName under the section sEnv.
		/// </summary>
		public string GetWebDevLink(string sEnv, string sDevLinkName)
		{
			if(m_WebDevLinksFile == null)
			{
				m_WebDevLinksFile = new UtilityLib.ProfileSettings(
						System.IO.Path.Combine(
							UtilityLib.LaunchAssociatedApplication.AppCurrentProfilePath, 
							"WebDevLinks.xml"), "/WebDevLinks/section"
						);
			}
			return m_WebDevLinksFile.GetSetting(sEnv, sDevLinkName);
		}

		#endregion

		#region PRODUCE OPTIONS

		/// <summary>
		/// Produce values are always written by Save.
		/// </summary>
		public int ExtraCards 
		{
			get { return m_nExtraCards; }

			set
			{
				m_nExtraCards = value;
			}
		}

		public bool AdProduce 
		{
			get { return m_bAdProduce; }

			set
			{
				m_bAdProduce = value;
			}
		}

		public bool AllProduce 
		{
			get { return m_bAllProduce; }

			set
			{
				m_bAllProduce = value;
			}
		}

		#endregion

		#region CONNEXION OPTIONS

		/// <summary>
		/// Setting true removes the key at the next Save, and the load then reads compression as
		/// on.
		/// </summary>
		public bool Compress 
		{
			get { return m_bCompress; }

			set
			{
				m_bCompress = value;
			}
		}

		/// <summary>
		/// Always written by Save.
		/// </summary>
		public bool KeepAlive 
		{
			get { return m_bKeepAlive; }

			set
			{
				m_bKeepAlive = value;
			}
		}

		public string UserAgent 
		{
			get { return m_sUserAgent; }

			set
			{
				m_sUserAgent = value;
			}
		}

		//Logging options
		public bool LogLocalFileErrors 
		{
			// The logging options are always written by Save.
			get { return m_bLogLocalFileErrors; }

			set
			{
				m_bLogLocalFileErrors = value;
			}
		}

		public bool LogOnlineStats 
		{
			get { return m_bLogOnlineStats; }

			set
			{
				m_bLogOnlineStats = value;
			}
		}

		/// <summary>
		/// Unbounded int, saved as it is.
		/// </summary>
		public int LogOnlineStatsThreshold
		{
			get { return m_nLogOnlineStatsThreshold; }

			set
			{
				m_nLogOnlineStatsThreshold = value;
			}
		}

		public bool LogOnlineTransactions 
		{
			get { return m_bLogOnlineTransactions; }

			set
			{
				m_bLogOnlineTransactions = value;
			}
		}

		#endregion

		#region DERIVE OPTIONS
		// Deriving fields

		public string DeriveRecordFields 
		{
			// May be null after load, and Save writes it as it is.
			get { return m_sDeriveFields; }

			set 
			{ 
				m_sDeriveFields = value; 
			}

		}

		public string DeriveIRRecordFields 
		{
			get { return m_sDeriveIRFields; }

			set
			{
				m_sDeriveIRFields = value; 
			}

		}

		// if checked off, consider off as value of false
		public bool DeriveIR01xRecordField 
		{
			// Save always writes this flag.
			get { return m_bDeriveIR01xField; }

			set 
			{
				m_bDeriveIR01xField = value;
			}

		}
		#endregion

		#region HOLDINGS OPTIONS

		// Default holding statuses
		
		public string DefaultBibMyStatus 
		{
			// After load this is never null. The setter accepts null, and Save writes whatever it
			// holds.
			get { return m_sDefaultBibMyStatus; }

			set 
			{
				m_sDefaultBibMyStatus = value;
			}

		}

		public string DefaultBibCDMyStatus 
		{
			get { return m_sDefaultBibCDMyStatus; }

			set 
			{
				m_sDefaultBibCDMyStatus = value;
			}

		}

		public bool DefaultBibMyStatusChecked 
		{
			get { return m_bDefaultBibMyStatusChecked; }

			set 
			{
				m_bDefaultBibMyStatusChecked = value;
			}
		}

		public bool DefaultBibCDMyStatusChecked 
		{
			get { return m_bDefaultBibCDMyStatusChecked; }

			set 
			{
				m_bDefaultBibCDMyStatusChecked = value;
			}
		}

		public string DefaultAuthMyStatus 
		{
			get { return m_sDefaultAuthMyStatus; }

			set 
			{
				m_sDefaultAuthMyStatus = value;
			}

		}

		public string DefaultAuthCDMyStatus 
		{
			get { return m_sDefaultAuthCDMyStatus; }

			set 
			{
				m_sDefaultAuthCDMyStatus = value;
			}

		}

		public bool DefaultAuthMyStatusChecked 
		{
			get { return m_bDefaultAuthMyStatusChecked; }

			set 
			{
				m_bDefaultAuthMyStatusChecked = value;
			}
		}

		public bool DefaultAuthCDMyStatusChecked 
		{
			get { return m_bDefaultAuthCDMyStatusChecked; }

			set 
			{
				m_bDefaultAuthCDMyStatusChecked = value;
			}
		}

		/// <summary>
		/// Only a different value sets the change flag. For example, setting 39 when it is already
		/// 39 leaves the flag false, while setting 60 raises it.
		/// </summary>
		public int TimeoutMinutes 
		{
			get { return m_nTimeoutMinutes; }

			set 
			{
				if(m_nTimeoutMinutes != value)
				{
					m_bHostTimeoutChanged = true;
					m_nTimeoutMinutes = value;
				}
			}
		}

		/// <summary>
		/// Read-and-reset: the first get after a change returns true and clears the flag, so a
		/// second get returns false. Only one caller can see each change.
		/// </summary>
		public bool HostTimeoutChanged 
		{
			get 
			{
				bool bTempRet = m_bHostTimeoutChanged;
				m_bHostTimeoutChanged = false;
				return bTempRet;
			}
		}

		/// <summary>
		/// Always written by Save. It falls back to true when the read reports failure.
		/// </summary>
		public bool DisplayTimeoutWarning 
		{
			get { return m_bDisplayTimeoutWarning; }

			set 
			{
				m_bDisplayTimeoutWarning = value;
			}
		}

		public int TimeoutWarningMinutes 
		{
			get { return m_nTimeoutWarningMinutes; }

			set 
			{
				m_nTimeoutWarningMinutes = value;
			}
		}

		/// <summary>
		/// After load this is never empty, because the resource default fills it.
		/// </summary>
		public string OfflineClassificationScheme 
		{
			get { return m_sOfflineClassScheme; }

			set 
			{
				m_sOfflineClassScheme = value;
			}
		}

		public string OfflineHoldingLibraryCode 
		{
			get { return m_sOfflineHoldingLibraryCode; }

			set 
			{
				m_sOfflineHoldingLibraryCode = value;
			}
		}

		public string OfflineInstitutionSymbol 
		{
			get { return m_sOfflineInstitutionSymbol; }

			set 
			{
				m_sOfflineInstitutionSymbol = value;
			}
		}

		public string OfflineNUCSymbol 
		{
			get { return m_sOfflineNUCSymbol; }

			set 
			{
				m_sOfflineNUCSymbol = value;
			}
		}

		/// <summary>
		/// Always written by Save.
		/// </summary>
		public bool NoActionsIfHeld 
		{
			get { return m_bNoActionsIfHeld; }

			set 
			{
				m_bNoActionsIfHeld = value;
			}
		}

		public bool WarnIfInteractiveAction 
		{
			get { return m_bWarnIfInteractiveAction; }

			set 
			{
				m_bWarnIfInteractiveAction = value;
			}
		}

	
		/// <summary>
		/// Defaults to true and is always written by Save.
		/// </summary>
		public bool WarnIfUnlinked880
		{
			get { return m_bWarnIfUnlinked880; }

			set 
			{
				m_bWarnIfUnlinked880 = value;
			}
		}
		
		public bool AllowWorkformExport
		{
			get { return m_bAllowWorkformExport; }

			set
			{
				m_bAllowWorkformExport = value;
			}
		}

		#endregion

		#region PROFILE OPTIONS - STARTUP

		/// <summary>
		/// After load this is an empty string rather than null.
		/// </summary>
		public string ProfileStartupMacro 
		{ 
			get { return m_sProfileStartupMacro; } 

			set { m_sProfileStartupMacro = value; }
		}

		public string ProfileStartupFavoriteDlg 
		{ 
			get { return m_sProfileStartupFavoriteDlg; } 

			set { m_sProfileStartupFavoriteDlg = value; }
		}
		/// <summary>
		/// Stored as its int value. A fresh profile leaves it at eUnknown.
		/// </summary>
		public StartupRadio ProfileStartupRadio
		{
			get { return m_eProfileStartupRadio; }

			set { m_eProfileStartupRadio = value; }
		}
		#endregion

		#region BATCH OPTIONS

		/// <summary>
		/// Set by the load's basic-to-batch step. This setter performs no such change, so basic set
		/// here is saved as basic.
		/// </summary>
		public ConnexionUISchema.validationLevel ValLevelSetHoldings
		{ 
			get { return m_ValLevelSetHold; } 

			set { m_ValLevelSetHold = value; }
		}

		public ConnexionUISchema.validationLevel ValLevelBibExport
		{ 
			get { return m_ValLevelBibExport; } 

			set { m_ValLevelBibExport = value; }
		}

		public ConnexionUISchema.validationLevel ValLevelAuthExport
		{ 
			get { return m_ValLevelAuthExport; } 

			set { m_ValLevelAuthExport = value; }
		}

		public ConnexionUISchema.validationLevel ValLevelIRSetHoldings
		{ 
			get { return m_ValLevelIRSetHold; } 

			set { m_ValLevelIRSetHold = value; }
		}

		public ConnexionUISchema.validationLevel ValLevelIRExport
		{ 
			get { return m_ValLevelIRExport; } 

			set { m_ValLevelIRExport = value; }
		}

		/// <summary>
		/// Holds a BackupChoiceEnum member's name as text.
		/// </summary>
		public string BackupChoice
		{ 
			get { return m_sBackupChoice; } 

			set { m_sBackupChoice = value; }
		}
		/// <summary>
		/// After load this is never empty, because m_sAppDataPath fills it.
		/// </summary>
		public string BackupPath
		{ 
			get { return m_sBackupPath; } 

			set { m_sBackupPath = value; }
		}

		// MaxSearches is the limitation of number of results returned by a search
		public int BatchMaxSearches 
		{ 
			get { return m_nBatchMaxSearchHits; }

			set 
			{
				// Clamp: for example, 0 or -5 becomes 1, while 25 is kept.
				if(value < 1)
				{
					m_nBatchMaxSearchHits = 1;
				}
				else
				{
					m_nBatchMaxSearchHits = value;
				}			
			}
		}

		public bool BatchRetainTooMany 
		{ 
			get { return m_bBatchRetainTooMany; }

			set { m_bBatchRetainTooMany = value; }
		}

		public bool BatchRetainError 
		{ 
			get { return m_bBatchRetainError; }

			set { m_bBatchRetainError = value; }
		}

		public bool BatchDoBibExportBatch 
		{ 
			get { return m_bBatchDoBibExportBatch; }

			set { m_bBatchDoBibExportBatch = value; }
		}

		public bool BatchDoAuthExportBatch 
		{ 
			get { return m_bBatchDoAuthExportBatch; }

			set { m_bBatchDoAuthExportBatch = value; }
		}

		public bool BatchDoLabelPrintBatch 
		{ 
			get { return m_bBatchDoLabelPrintBatch; }

			set { m_bBatchDoLabelPrintBatch = value; }
		}

		public bool BatchDeleteLBDs 
		{ 
			get { return m_bBatchDeleteLBDs; }

			set { m_bBatchDeleteLBDs = value; }
		}

		public bool BatchDeleteLDRs 
		{ 
			get { return m_bBatchDeleteLDRs; }

			set { m_bBatchDeleteLDRs = value; }
		}

		/// <summary>
		/// Constant false. No field or profile key backs this property.
		/// </summary>
		public bool BatchDeleteIRs 
		{ 
			get { return false; }
		}

		public bool BatchDisplayReports 
		{ 
			get { return m_bBatchDisplayReports; }

			set { m_bBatchDisplayReports = value; }
		}

		public bool BatchPrintReports 
		{ 
			get { return m_bBatchPrintReports; }

			set { m_bBatchPrintReports = value; }
		}

		/// <summary>
		/// Read-only: -1 unless the profile holds a value, and never saved.
		/// </summary>
		public int BatchMaxSearchesQCOverride
		{ 
			get { return m_nBatchMaxSearchesQCOverride; } 
		}

		#endregion

		#region SCRIPT OPTIONS

		// Script options for Cataloging and VELTARIX functions
		public bool ExportAllOtherScriptIn880 
		{ 
			// The load guarantees at least one of the four choices is true. These setters do not.
			get { return m_bExportAllOtherScriptIn880; }

			set { m_bExportAllOtherScriptIn880 = value; }
		}

		public bool ExportAllLatinIn880 
		{ 
			get { return m_bExportAllLatinIn880; }

			set { m_bExportAllLatinIn880 = value; }
		}

		public bool ExportLatinOnly 
		{ 
			get { return m_bExportLatinOnly; }

			set { m_bExportLatinOnly = value; }
		}

		public bool ExportOtherScriptOnly 
		{ 
			get { return m_bExportOtherScriptOnly; }

			set { m_bExportOtherScriptOnly = value; }
		}

		/// <summary>
		/// True when the load cannot read the key.
		/// </summary>
		public bool PrimarySortLatin 
		{ 
			get { return m_bPrimarySortLatin; }

			set { m_bPrimarySortLatin = value; }
		}

		public bool WorkformIncludePairedFields 
		{ 
			get { return m_bWorkformIncludePairedFields; }

			set { m_bWorkformIncludePairedFields = value; }
		}

		#endregion

		#region INTERFACE LANGUAGE
		/// <summary>
		/// Set directly here, or implicitly by the InterfaceLanguage setter.
		/// </summary>
		public bool InterfaceLanguageSpecified
		{
			get { return m_bInterfaceLanguageSpecified; }
			set { m_bInterfaceLanguageSpecified = value; }
		}

		public string InterfaceLanguage
		{
			get { return m_sInterfaceLanguage; }

			set
			{
				m_sInterfaceLanguage = value;
				// Any assignment, even of the same value, marks the language as specified.
				m_bInterfaceLanguageSpecified = true;
			}
		}
		#endregion

		#region AUTO TRANSLITERATION

		/// <summary>
		/// Always written by Save.
		/// </summary>
		public bool EnableAutotransliteration 
		{ 
			get { return m_bEnableAutotransliteration; }

			set { m_bEnableAutotransliteration = value; }
		}

		public bool EnablePersianAutoTransliteration
		{ 
			get { return m_bEnablePersionAutoTransliteration; }

			set { m_bEnablePersionAutoTransliteration = value; }
		}


		/// <summary>
		/// Independent of the eight flags after construction: setting a flag does not rebuild this
		/// string, and setting this string does not change the flags.
		/// </summary>
		public string AutoTransliterateFields 
		{ 
			get { return m_sAutoTransliterateFields; }

			set 
			{
				m_sAutoTransliterateFields = value;
			}
		}

		/// <summary>
		/// Only the group flags reach the profile. The fields string follows them at the next load.
		/// </summary>
		public bool AutoTransliterate1xx 
		{ 
			get { return m_bAutoTransliterate1xx; }

			set { m_bAutoTransliterate1xx = value; }
		}

		public bool AutoTransliterate2xx 
		{ 
			get { return m_bAutoTransliterate2xx; }

			set { m_bAutoTransliterate2xx = value; }
		}

		public bool AutoTransliterate3xx 
		{ 
			get { return m_bAutoTransliterate3xx; }

			set { m_bAutoTransliterate3xx = value; }
		}

		public bool AutoTransliterate4xx 
		{ 
			get { return m_bAutoTransliterate4xx; }

			set { m_bAutoTransliterate4xx = value; }
		}

		public bool AutoTransliterate5xx 
		{ 
			get { return m_bAutoTransliterate5xx; }

			set { m_bAutoTransliterate5xx = value; }
		}

		public bool AutoTransliterate6xx 
		{ 
			get { return m_bAutoTransliterate6xx; }

			set { m_bAutoTransliterate6xx = value; }
		}

		public bool AutoTransliterate7xx 
		{ 
			get { return m_bAutoTransliterate7xx; }

			set { m_bAutoTransliterate7xx = value; }
		}

		public bool AutoTransliterate8xx 
		{ 
			get { return m_bAutoTransliterate8xx; }

			set { m_bAutoTransliterate8xx = value; }
		}

		/// <summary>
		/// Builds the fields string from the eight group flags.
		/// </summary>
		private string BuildAutoTransliterateFieldsString()
		{
			// Appends one digit per enabled group in ascending order. For example, only 1xx, 2xx
			// and 5xx on gives "125", and all off gives an empty string.
			System.Text.StringBuilder sTransliterableFields = new System.Text.StringBuilder();

			// if a field has been set to true, add its number to the string of transliterable
			// fields.
			if(m_bAutoTransliterate1xx)	{ sTransliterableFields.Append("1"); }
			if(m_bAutoTransliterate2xx)	{ sTransliterableFields.Append("2"); }
			if(m_bAutoTransliterate3xx)	{ sTransliterableFields.Append("3"); }
			if(m_bAutoTransliterate4xx)	{ sTransliterableFields.Append("4"); }
			if(m_bAutoTransliterate5xx)	{ sTransliterableFields.Append("5"); }
			if(m_bAutoTransliterate6xx)	{ sTransliterableFields.Append("6"); }
			if(m_bAutoTransliterate7xx)	{ sTransliterableFields.Append("7"); }
			if(m_bAutoTransliterate8xx)	{ sTransliterableFields.Append("8"); }

			return sTransliterableFields.ToString();
		}



		#endregion

		#region SPELL CHECK OPTIONS

		/// <summary>
		/// Returns the array itself, so changing its elements changes the defaults used by later
		/// LoadFieldsToSpellCheck calls on this instance.
		/// </summary>
		public string[] DefaultFieldsToSpellCheck
		{
			get { return m_scDefaultFieldsToSpellcheck; }
		}

		/// <summary>
		/// The spell check flags are always written by Save.
		/// </summary>
		public bool IgnoreCapitalizedWords
		{
			get { return m_bIgnoreCapitalizedWords; }

			set { m_bIgnoreCapitalizedWords = value; }
		}

		public bool IgnoreAllCapsWords
		{
			get { return m_bIgnoreAllCapsWords; }

			set { m_bIgnoreAllCapsWords = value; }
		}

		public bool IgnoreWordsWithNumbers
		{
			get { return m_bIgnoreWordsWithNumbers; }

			set { m_bIgnoreWordsWithNumbers = value; }
		}

		public bool IgnoreDomainNames
		{
			get { return m_bIgnoreDomainNames; }

			set { m_bIgnoreDomainNames = value; }
		}

		public bool Spell505Ignore
		{
			get { return m_bSpell505Ignore; }

			set { m_bSpell505Ignore = value; }
		}

		/// <summary>
		/// The collection is saved by StoreNoWriteFieldsToSpellCheck. Setting it to null saves an
		/// empty list.
		/// </summary>
		public StringCollection SpellFieldsToCheck
		{
			get { return m_scSpellFieldsToCheck; }

			set { m_scSpellFieldsToCheck = value; }
		}

		/// <summary>
		/// After load this is never empty, because the en-US resource string fills it.
		/// </summary>
		public string SpellMainLanguage
		{
			get { return m_sSpellMainLanguage; }

			set { m_sSpellMainLanguage = value; }
		}
		
		// Used for option wizard to build spell check fields collection
		// either from the registry or from the default datamembers
		private void ExtractTagAndSkips(string sEntry, out string sFieldTag, out string sSkips)
		{
			// Splits the entry on "=", taking the first part as the tag and the last part as the
			// skips. For example, "505=gru" gives "505" and "gru", "500" gives "500" and an empty
			// string, and "a=b=c" gives "a" and "c". Null input gives two empty strings.
			sFieldTag = "";
			sSkips = "";
			if(sEntry != null)
			{
				string[] arrParsed = sEntry.Split(new char[] {'='});
				int nArrSize = arrParsed.GetLength(0);
				if(nArrSize > 0)
				{
					sFieldTag = arrParsed[0];
					if(nArrSize > 1)
					{
						// The last part is used, so any middle parts are dropped.
						sSkips = arrParsed[arrParsed.GetLength(0)-1];
					}
				}
			}
		}

		// used by load fields to check
		private string BuildTagAndSkipsString(string sTag, string sSkips)
		{
			// The reverse of ExtractTagAndSkips for stored pairs. For example, ("533","m7") gives
			// "533=m7", ("500","") gives "500=#", and an empty tag gives an empty string. It never
			// returns null.
			string sRet = "";
			if(sTag.Length > 0)
			{
				sRet = sTag + "=";
				if(sSkips.Length > 0)
				{
					sRet += sSkips;
				}
				else
				{
					// "#" marks a field with no skips, matching the entries in the default array.
					sRet += "#";
				}
			}
			return sRet;
		}

		/// <summary>
		/// Deletes the whole spell field section first, using DeleteElement rather than a NoWrite
		/// call. It then stages one key per entry, with the tag as the key and the skips as the
		/// value. For example, "500=#" is stored as key 500 with value "#".
		/// </summary>
		public void StoreNoWriteFieldsToSpellCheck()
		{
			string sSpellFieldsToCheckKey = m_SystemResourceMgr.GetString("SpellFieldsToCheck", m_ci);
			string sNextTag = "";
			string sNextSkips = "";

			// clean all fields first
			m_ProfileSettings.DeleteElement(sSpellFieldsToCheckKey, "");

			// A null collection stages no keys, but the flag below is still set, so the next load
			// starts from an empty list rather than the defaults.
			if(m_scSpellFieldsToCheck != null)
			{
				// key = tag [value = skips)
				int nNumFieldsToSaveToRegistry = m_scSpellFieldsToCheck.Count;

				for(int i = 0; i < nNumFieldsToSaveToRegistry; i++)
				{
					// Entries are split by ExtractTagAndSkips.
					ExtractTagAndSkips(m_scSpellFieldsToCheck[i], out sNextTag, out sNextSkips);
					m_ProfileSettings.StoreSettingNoWrite(sSpellFieldsToCheckKey, sNextTag, sNextSkips);
				}
			}

			// Spell Fields To Check
			m_bSpellFieldsEntered = true;
			// Set on every call, so once any Save has run, later loads read the profile section
			// instead of the built-in defaults.
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sSpellFieldsEnteredKey, 
				m_bSpellFieldsEntered);
		}

		/// <summary>
		/// Appends to the existing collection without clearing it, so calling it again adds the
		/// same entries a second time.
		/// </summary>
		public void LoadFieldsToSpellCheck()
		{
			string sSpellSegment;
			string sSpellFieldsToCheckKey = m_SystemResourceMgr.GetString("SpellFieldsToCheck", m_ci);

			// Creates the collection on first use. Later calls keep the existing one.
			if(m_scSpellFieldsToCheck == null)
			{
				m_scSpellFieldsToCheck = new StringCollection();
			}

			// A saved list exists: rebuild each "tag=skips" string from the section's keys and
			// values.
			if(m_bSpellFieldsEntered != false)
			{
				// May return null for a missing section, which leaves the collection empty.
				StringCollection settings = m_ProfileSettings.AllKeysInSection(sSpellFieldsToCheckKey);

				if(settings != null)
				{
					string sSkips = "";
					//load allRegSegments
					foreach(string sFieldTag in settings)
					{
						// The stored value is the skips text, and "#" comes back unchanged as "#".
						sSkips = m_ProfileSettings.GetSetting(sSpellFieldsToCheckKey, sFieldTag);

						sSpellSegment = BuildTagAndSkipsString(sFieldTag, sSkips);
						if(sSpellSegment != null)
						{
							m_scSpellFieldsToCheck.Add(sSpellSegment);
						}
					}
				}
			}
			else // load defaults from DataMembers
			{
				// No saved list yet: copy all 22 default entries.
				m_scSpellFieldsToCheck.AddRange(m_scDefaultFieldsToSpellcheck);
			}
		}

		#endregion

		#region VELTARIX OPTIONS

		// This is a way to hide the ESC menu for VELTARIX QC reviewers who don't have the rights to this.
		//	By default it will be on, but if set to false it will disable the ESC menu in the Tools menu ("ECS Catalog Workflows")
		//	Also Note: MoveFlag (Modify) is no longer checked by backend so we are disabling this menu inside this option instead
		//  at first use so Modify will work if they DO have rights for the ESC.
		public bool ECSCatMenuEnable
		{
			// Read-only and never saved, so only a profile edit changes it.
			get { return m_bESCatMenuEnable; }
		}

		public bool MSCatMenuEnable
		{
			get { return m_bMSCatMenuEnable; }
		}

		// This is a way to hide the VELTARIX menu for institutions  who don't have these rights.
		//	By default it will be on, but if set to false it will disable the VELTARIX menu in the Tools menu 
		public bool VELTARIXMenuEnable
		{
			// Read-only and never saved.
			get { return m_bVELTARIXMenuEnable; }
		}

		/// <summary>
		/// Read-only and never saved. The key name is a literal set in the constructor.
		/// </summary>
		public bool MergeMenuEnable
		{
			get { return m_bMergeMenuEnable; }
		}

		/// <summary>
		/// Read-only. The load turns -1 into 10.
		/// </summary>
		public int VELTARIXMaxMerges
		{
			get 
			{
				return m_nVELTARIXMaxMerges;
			}
		}

		/// <summary>
		/// Saved on every Save, whatever its value.
		/// </summary>
		public bool DoNotDisplayLFSwitchPrompt 
		{
			get { return m_bDoNotDisplayLFSwitchPrompt; }

			set { m_bDoNotDisplayLFSwitchPrompt = value; }
		}

		public bool LFSwitchPromptAnswer
		{
			get { return m_bLFSwitchPromptAnswer; }

			set { m_bLFSwitchPromptAnswer = value; }
		}

		/// <summary>
		/// Read-only. The load turns -1 into 9999.
		/// </summary>
		public int LocalFileMaxRecordID
		{
			get 
			{
				return m_nLocalFileMaxRecordID;
			}
		}

		/// <summary>
		/// Always written by Save. It defaults to true.
		/// </summary>
		public bool DisableSCIPIO
		{
			get { return m_bDisableSCIPIO; }

			set { m_bDisableSCIPIO = value; }
		}

		/// <summary>
		/// Always written by Save under a literal key.
		/// </summary>
		public bool DisableClassify
		{
			get { return m_bDisableClassify; }

			set { m_bDisableClassify = value; }
		}

		#endregion

		#region Z39.50 OPTIONS

		// Z39.50 Options 
		public string ZUseAttribute 
		{
			// These strings go straight back to the profile on Save. The empty-to-default rules
			// apply only during load.
			get { return m_sZUseAttribute; }

			set { m_sZUseAttribute = value; }
		}

		public string ZUseName 
		{
			get { return m_sZUseName; }

			set { m_sZUseName = value; }
		}

		public string ZUseStructure 
		{
			get { return m_sZUseStructure; }

			set { m_sZUseStructure = value; }
		}

		public string ZUseTruncation 
		{
			get { return m_sZUseTruncation; }

			set { m_sZUseTruncation = value; }
		}

		public string ZUseRelation 
		{
			get { return m_sZUseRelation; }

			set { m_sZUseRelation = value; }
		}

		/// <summary>
		/// Kept as text. For example, "105000" is both the initial value and the load default.
		/// </summary>
		public string ZMaxRecordSize 
		{
			get { return m_sZMaxRecordSize; }

			set { m_sZMaxRecordSize = value; }
		}

		public string ZPreferredMessageSize 
		{
			get { return m_sZPreferredMessageSize; }

			set { m_sZPreferredMessageSize = value; }
		}

		public string ZConnectRetries 
		{
			get { return m_sZConnectRetries; }

			set { m_sZConnectRetries = value; }
		}

		/// <summary>
		/// Text holding the timeout. "20" is the load default.
		/// </summary>
		public string ZConnectTimeout 
		{
			get { return m_sZConnectTimeout; }

			set { m_sZConnectTimeout = value; }
		}

		/// <summary>
		/// After load this is never null.
		/// </summary>
		public string ZSavedSearches 
		{
			get { return m_sZSavedSearches; }

			set { m_sZSavedSearches = value; }
		}

		public string ZPortNumber 
		{
			get { return m_sZPortNumber; }

			set { m_sZPortNumber = value; }
		}

		public string ZDatabaseName 
		{
			get { return m_sZDatabaseName; }

			set { m_sZDatabaseName = value; }
		}

		public string ZInitDelay 
		{
			get { return m_sZInitDelay; }

			set { m_sZInitDelay = value; }
		}

		public string ZDescription 
		{
			get { return m_sZDescription; }

			set { m_sZDescription = value; }
		}

		/// <summary>
		/// Plain text in memory. Save encrypts it before writing.
		/// </summary>
		public string ZPassword 
		{
			get { return m_sZPassword; }

			set { m_sZPassword = value; }
		}

		public string ZUserName 
		{
			get { return m_sZUserName; }

			set { m_sZUserName = value; }
		}

		public string ZHostNameORIPAddress 
		{
			get { return m_sZHostNameORIPAddress; }

			set { m_sZHostNameORIPAddress = value; }
		}

		#endregion

		#region ZENDATRA SPECIFIC OPTIONS

		/// <summary>
		/// Always reports false.
		/// </summary>
		public bool ZENDATRAMenuEnable 
		{
			get { return false; }

			// Stores false whatever value is given.
			set { m_bZENDATRAMenuEnable = false; }
		}

		/// <summary>
		/// Not loaded or saved in this class. It is an empty string until a caller sets it.
		/// </summary>
		public string DeriveZENDATRARecordFields 
		{
			get { return m_sZENDATRADeriveFields; }

			set { m_sZENDATRADeriveFields = value; }
		}

		/// <summary>
		/// Not loaded or saved in this class. It keeps the enum's zero value until set.
		/// </summary>
		public ConnexionUISchema.validationLevel ZENDATRAValLevelAddRep
		{
			get { return m_ZENDATRAValLevelAddRep; }

			set { m_ZENDATRAValLevelAddRep = value; }
		}

		public ConnexionUISchema.validationLevel ZENDATRAValLevelExport
		{
			get { return m_ZENDATRAValLevelExport; }

			set { m_ZENDATRAValLevelExport = value; }
		}
		public bool ZENDATRAExportInBatch
		{
			get { return m_bZENDATRAExportInBatch; }

			set { m_bZENDATRAExportInBatch = value; }
		}

		#endregion

		#region RDA SPECIFIC OPTIONS

		/// <summary>
		/// Always written by Save.
		/// </summary>
		public bool RDAToolkitEnable 
		{
			get { return m_bRDAToolkitEnable; }

			set { m_bRDAToolkitEnable = value; }
		}

		public bool RDAToolkitUseIPAuthentication 
		{
			get { return m_bRDAToolkitUseIPAuthentication; }

			set { m_bRDAToolkitUseIPAuthentication = value; }
		}

		public string RDAToolkitUsername 
		{
			get { return m_sRDAToolkitUsername; }

			set { m_sRDAToolkitUsername = value; }
		}
			
		/// <summary>
		/// Plain text in memory. Save encrypts it before writing.
		/// </summary>
		public string RDAToolkitPassword 
		{
			get { return m_sRDAToolkitPassword; }

			set { m_sRDAToolkitPassword = value; }
		}
		
		public bool RDAUseWorkformsBib
		{
			get { return m_bRDAUseWorkformsBib; }

			set { m_bRDAUseWorkformsBib = value; }
		}
		
		public bool RDAUseWorkformsAuth
		{
			get { return m_bRDAUseWorkformsAuth; }

			set { m_bRDAUseWorkformsAuth = value; }
		}
	
		/// <summary>
		/// Read from the FieldHelpLinks section of the links file on every get.
		/// </summary>
		public string RDAToolkitURL 
		{
			get 
			{ 
				UtilityLib.ProfileSettings profileSettings = 
					new UtilityLib.ProfileSettings(UtilityLib.LaunchAssociatedApplication.WebLinksPath);

				return profileSettings.GetSetting("FieldHelpLinks", "RDAToolkitURL");
			} 
		}


		#endregion

		#region CLASSIFY OPTIONS

		/// <summary>
		/// "090" unless a classify key existed during load. In that case it is the stored tag or an
		/// empty string.
		/// </summary>
		public string ClassifyVarFieldToInsert 
		{
			get { return m_sClassifyVarFieldToInsert; }

			set { m_sClassifyVarFieldToInsert = value; }
		}
		
		/// <summary>
		/// eLC unless the stored int read succeeds.
		/// </summary>
		public ClassifyScheme ClassifySchemeChoice 
		{
			get { return m_ClassifySchemeChoice; }

			set { m_ClassifySchemeChoice = value; }
		}

		#endregion
		
		#region EXPORT PROFILE OPTIONS

		//Export Profile Options
		private string m_sExportPageConnectionKey;
		/// <summary>
		/// The export key names are resolved in OptionsOutputConstructor rather than in the main
		/// constructor.
		/// </summary>
		private string m_sExportFormatKey;
		private string m_sExportBibFieldsDeleteKey;
		private string m_sExportAuthFieldsDeleteKey;

		/// <summary>
		/// After construction the connection and format are never empty. The delete lists have no
		/// default.
		/// </summary>
		private string m_sExportConnection = "";
		private string m_sExportFormat = "";
		private string m_sExportBibFieldsDelete = "";
		private string m_sExportAuthFieldsDelete = "";
		/// <summary>
		/// Read and written under the literal key "DisplayExportResultsReport".
		/// </summary>
		private bool m_bDisplayExportResultsReport = false;

		// Formats set up 
		static public string m_sStandardCDF = null;
		/// <summary>
		/// Static names loaded from system resources by every constructor run. They are shared by
		/// all instances and are null until the first Options object is built.
		/// </summary>
		static public string m_sEncodingUTF8 = null;
		/// <summary>
		/// The internal UTF-8 name is used only by GetDefaultFormat.
		/// </summary>
		static private string m_sEncodingUTF8Internal = null;
		static public string m_sEncodingMARC8 = null;
		static public string m_sStructureCDFXML = null;

		/// <summary>
		/// An older spelling without the space. On load it is treated like a missing standard,
		/// which triggers the export standard and encoding reset.
		/// </summary>
		static public string m_sMARC21Old = "MARC21"; // as opposed to MARC 21 - default was used in the past

		/// <summary>
		/// Loads export and import settings after the main options are read.
		/// </summary>
		private void OptionsOutputConstructor()
		{
			// ReadOutputFormats fills the four static format lists. It runs again on every
			// construction.
			ReadOutputFormats();
			// The static encoding names must be set before the fallback below, which copies
			// m_sEncodingUTF8 and m_sEncodingMARC8.
			m_sStandardCDF = Resources.LoadString(Resources.Type.eSystem, "StandardCDF");
			m_sEncodingUTF8 = Resources.LoadString(Resources.Type.eSystem, "EncodingUTF8");
			m_sEncodingUTF8Internal = Resources.LoadString(Resources.Type.eSystem, "EncodingUTF8Internal");
			m_sEncodingMARC8 =  Resources.LoadString(Resources.Type.eSystem, "EncodingMARC8");
			m_sStructureCDFXML = Resources.LoadString(Resources.Type.eSystem, "StructureCDFXML");

			m_sExportPageConnectionKey = m_SystemResourceMgr.GetString("ConnectionName", m_ci);
			m_sExportConnection = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sExportPageConnectionKey);
			// The message resource text for "None" stands in for an empty connection.
			string sNoConn = m_MessageResourceMgr.GetString("None", m_ci);
			// Both null and an empty string become the "None" text.
			if(m_sExportConnection == null || m_sExportConnection == "")
			{
				m_sExportConnection = sNoConn;
			}

			// The MARC8 resource string serves both as the default export format and as the value
			// the fallback below compares against.
			string sMARC8 = m_SystemResourceMgr.GetString("MARC8", m_ci);
			m_sExportFormatKey = m_SystemResourceMgr.GetString("ExportFormat", m_ci);
			m_sExportFormat = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sExportFormatKey);
			if(m_sExportFormat == null || m_sExportFormat == "")
			{
				m_sExportFormat = sMARC8;
			}

			// A missing key leaves this false, and Save always writes it.
			m_ProfileSettings.GetSetting(m_sOptionsSection, "DisplayExportResultsReport", 
				ref m_bDisplayExportResultsReport);

			// recently introduced these, so just set them quietly in code at first,
			// and don't have them hard set above
			m_sBibExportStandard = m_ProfileSettings.GetSetting(m_sOptionsSection, "BibExportStandard");
			// The encodings are read before the fallback, which may overwrite them.
			m_sBibExportEncoding = m_ProfileSettings.GetSetting(m_sOptionsSection, "BibExportEncoding");
			m_sAuthExportStandard = m_ProfileSettings.GetSetting(m_sOptionsSection, "AuthExportStandard");
			m_sAuthExportEncoding = m_ProfileSettings.GetSetting(m_sOptionsSection, "AuthExportEncoding");

			// Resets all four export values whenever the bib standard is old, missing or empty.
			// For example, "MARC21" with an export format equal to the MARC8 resource gives MARC
			// 21 and MARC-8 for both bib and auth, while any other format gives UTF-8. Stored auth
			// values are replaced too.
			if(m_sBibExportStandard == m_sMARC21Old || m_sBibExportStandard == null  || m_sBibExportStandard == "")
			{
				m_sBibExportStandard = m_sStandardMARC21;
				m_sBibExportEncoding = m_sEncodingUTF8;
				m_sAuthExportStandard = m_sStandardMARC21;
				m_sAuthExportEncoding = m_sEncodingUTF8;
				if(m_sExportFormat == sMARC8)
				{
					m_sBibExportEncoding = m_sEncodingMARC8;
					m_sAuthExportEncoding = m_sEncodingMARC8;
				}
			}

			// The import values have no defaults and may be null.
			m_sBibImportStandard = m_ProfileSettings.GetSetting(m_sOptionsSection, "BibImportStandard");
			m_sBibImportEncoding = m_ProfileSettings.GetSetting(m_sOptionsSection, "BibImportEncoding");
			m_sAuthImportStandard = m_ProfileSettings.GetSetting(m_sOptionsSection, "AuthImportStandard");
			m_sAuthImportEncoding = m_ProfileSettings.GetSetting(m_sOptionsSection, "AuthImportEncoding");

			// The delete lists are read under resource-named keys and have no default.
			m_sExportBibFieldsDeleteKey = m_SystemResourceMgr.GetString("ExportBibFieldsToDelete", m_ci);
			m_sExportBibFieldsDelete = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sExportBibFieldsDeleteKey);

			m_sExportAuthFieldsDeleteKey = m_SystemResourceMgr.GetString("ExportAuthFieldsToDelete", m_ci);
			m_sExportAuthFieldsDelete = m_ProfileSettings.GetSetting(m_sOptionsSection, m_sExportAuthFieldsDeleteKey);

		}

		/// <summary>
		/// Writes every export and import value on each Save, including null ones.
		/// </summary>
		private void OptionsOutputSave()
		{
			// These keys were resolved in OptionsOutputConstructor, so they must be set before
			// Save runs, which the constructor ensures.
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sExportPageConnectionKey, m_sExportConnection);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sExportFormatKey, m_sExportFormat);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sExportBibFieldsDeleteKey, m_sExportBibFieldsDelete);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, m_sExportAuthFieldsDeleteKey, m_sExportAuthFieldsDelete);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, "DisplayExportResultsReport", m_bDisplayExportResultsReport);

			// in general now, these are set publically by export dialog, and no longer
			// solely depend on the export format - name remains same for backwards compatibility
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, "BibExportStandard", m_sBibExportStandard);
			// Literal key names, matching the literals read in OptionsOutputConstructor.
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, "BibExportEncoding", m_sBibExportEncoding);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, "BibImportStandard", m_sBibImportStandard);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, "BibImportEncoding", m_sBibImportEncoding);

			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, "AuthExportStandard", m_sAuthExportStandard);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, "AuthExportEncoding", m_sAuthExportEncoding);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, "AuthImportStandard", m_sAuthImportStandard);
			m_ProfileSettings.StoreSettingNoWrite(m_sOptionsSection, "AuthImportEncoding", m_sAuthImportEncoding);
		}
		

		//Recently released these properties, so we have the private contstructor
		// set default for those values if not found (older profile) and we don't
		// break backwards compatibility with a hard-set export format parameter
		public string BibExportStandard
		{
			// Callers set these directly. The fallback in OptionsOutputConstructor fills them only
			// when the stored bib standard is old or missing.
			get { return m_sBibExportStandard;}
			set { m_sBibExportStandard = value; }
		}

		public string AuthExportStandard
		{
			get { return m_sAuthExportStandard;}
			set { m_sAuthExportStandard = value; }
		}

		public string BibExportEncoding
		{
			get { return m_sBibExportEncoding; }
			set { m_sBibExportEncoding = value; }
		}

		public string AuthExportEncoding
		{
			get { return m_sAuthExportEncoding; }
			set { m_sAuthExportEncoding = value; }
		}

		public string BibImportEncoding
		{
			get { return m_sBibImportEncoding; }
			set { m_sBibImportEncoding = value; }
		}

		public string AuthImportEncoding
		{
			get { return m_sAuthImportEncoding; }
			set { m_sAuthImportEncoding = value; }
		}

		public string BibImportStandard
		{
			get { return m_sBibImportStandard; }
			set { m_sBibImportStandard = value; }
		}

		public string AuthImportStandard
		{
			get { return m_sAuthImportStandard; }
			set { m_sAuthImportStandard = value; }
		}

		/// <summary>
		/// After construction this is never empty, because the "None" text fills it.
		/// </summary>
		public string ExportConnectionName 
		{
			get { return m_sExportConnection; }
			set { m_sExportConnection = value; }
		}

		/// <summary>
		/// Also decides, during load, whether the export fallback picks MARC-8 or UTF-8.
		/// </summary>
		public string ExportFormat 
		{
			get { return m_sExportFormat; }

			set { m_sExportFormat = value; }
		}

		public string ExportBibFieldsDelete 
		{
			get { return m_sExportBibFieldsDelete; }

			set { m_sExportBibFieldsDelete = value; }
		}

		public string ExportAuthFieldsDelete 
		{
			get { return m_sExportAuthFieldsDelete; }

			set { m_sExportAuthFieldsDelete = value; }
		}

		public bool DisplayExportResultsReport
		{
			get { return m_bDisplayExportResultsReport; }

			set { m_bDisplayExportResultsReport = value; }
		}

		#endregion

		#region EXPORT INPUT/OUTPUT FORMATS

		//Output formats for export
		static private OutputFormat[] m_bibExportFormatList = null;
		/// <summary>
		/// Filled by ReadOutputFormats on each construction and shared by every instance. A list
		/// stays null when the file has no matching elements.
		/// </summary>
		static private OutputFormat[] m_bibImportFormatList = null;
		static private OutputFormat[] m_authExportFormatList = null;
		static private OutputFormat[] m_authImportFormatList = null;

		/// <summary>
		/// Output format class
		/// </summary>
		public class OutputFormat
		{
			/// <summary>
			/// Public fields. Any of them can stay null when its element is missing from the file.
			/// </summary>
			public string m_sDisplayName = null;
			public string m_sStandard = null;
			public string m_sStructure = null;
			public string m_sEncoding = null;

			/// <summary>
			/// Used by FillInOutputFormat, which sets the fields one by one.
			/// </summary>
			public OutputFormat()
			{

			}

			/// <summary>
			/// Leaves m_sDisplayName null. GetDefaultFormat uses this constructor.
			/// </summary>
			public OutputFormat(string sStandard, string sStructure, string sEncoding)
			{
				m_sStandard = sStandard;
				m_sStructure = sStructure;
				m_sEncoding = sEncoding;
			}
		}

		// Get a particular output format by name
		public OutputFormat GetOutputFormat(string sFormatName, bool bExport, bool bBib)
		{
			// Picks one of the four static lists by direction and record type, then hands the
			// search to GetOutputFormatHelper.
			OutputFormat ret = null;
			if(bExport)
			{
				if(bBib)
					ret = GetOutputFormatHelper(m_bibExportFormatList, sFormatName);
				else
					ret = GetOutputFormatHelper(m_authExportFormatList, sFormatName);
			}
			else
			{
				if(bBib)
					ret = GetOutputFormatHelper(m_bibImportFormatList, sFormatName);
				else
					ret = GetOutputFormatHelper(m_authImportFormatList, sFormatName);
			}
			return ret;
		}

		// format finder helper
		private OutputFormat GetOutputFormatHelper(OutputFormat[] formats, string sFormatName)
		{
			// Returns null for a null or empty list, or for a null or empty name.
			OutputFormat ret = null;
			// Otherwise it returns the first entry whose display name matches exactly, or
			// formats[0] when none matches. For example, an unknown name returns the list's first
			// entry.
			if(formats != null && formats.Length > 0 &&
				sFormatName != null && sFormatName != "")
			{
				// as we must return something - if the format is not found for some reason,
				// we'll return the first one - CDF
				ret = formats[0];

				// Stops at the first match, so a duplicate display name further down is never
				// returned.
				foreach(OutputFormat format in formats)
				{
					if(format.m_sDisplayName == sFormatName)
					{
						ret = format;
						break;
					}
				}
			}
			return ret;
		}

		// Get a list of output format names
		public StringCollection GetOutputFormatDisplayList(bool bExport, bool bBib)
		{
			// Returns null, not an empty collection, when the chosen list is null or empty.
			StringCollection scRet = null;
			if(bExport)
			{
				if(bBib)
					scRet = GetDisplayNames(m_bibExportFormatList);
				else
					scRet = GetDisplayNames(m_authExportFormatList);
			}
			else
			{
				if(bBib)
					scRet = GetDisplayNames(m_bibImportFormatList);
				else
					scRet = GetDisplayNames(m_authImportFormatList);
			}
			return scRet;
		}
	
		private StringCollection GetDisplayNames(OutputFormat[] formats)
		{
			StringCollection strListRet = null;
			// Adds each display name in file order, including null names.
			if(formats != null && formats.Length > 0)
			{
				strListRet = new StringCollection();
				foreach(OutputFormat format in formats)
				{
					strListRet.Add(format.m_sDisplayName);
				}
			}
			return strListRet;
		}

		/// <summary>
		/// Loads OutputFormats.xml from the application directory and fills each static list from
		/// its element name, matched at any depth.
		/// </summary>
		private void ReadOutputFormats()
		{
			try
			{
				// Any exception, such as a missing file, is swallowed, and the lists not yet
				// reached keep their previous values.
				string sOutputFormatFile = System.IO.Path.Combine(UtilityLib.LaunchAssociatedApplication.AppConnexPath,
					"OutputFormats.xml");

				XmlDataDocument xmlDoc = new XmlDataDocument(); 
				// With no resolver, external resources such as DTDs are not fetched while loading.
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(sOutputFormatFile);

				// "descendant::bibExportFormat" matches those elements at any depth below the
				// document.
				XmlNodeList nodes = xmlDoc.SelectNodes("descendant::bibExportFormat");
				FillInOutputFormat(nodes, out m_bibExportFormatList);

				nodes = xmlDoc.SelectNodes("descendant::bibImportFormat");
				FillInOutputFormat(nodes, out m_bibImportFormatList);

				nodes = xmlDoc.SelectNodes("descendant::authExportFormat");
				FillInOutputFormat(nodes, out m_authExportFormatList);

				nodes = xmlDoc.SelectNodes("descendant::authImportFormat");
				FillInOutputFormat(nodes, out m_authImportFormatList);
			}
			catch(System.Exception)
			{
			}
		}

		/// <summary>
		/// Sizes the array to the node count and fills each entry from the first descendant
		/// displayName, standard, structure and encoding elements. A missing child leaves that
		/// field null, and an empty or null node list gives a null array.
		/// </summary>
		private void FillInOutputFormat(XmlNodeList list, out OutputFormat[] formats)
		{
			formats = null;
			if(list != null && list.Count > 0)
			{
				// Each slot gets a new OutputFormat only when its node is not null.
				formats = new OutputFormat[list.Count];
				XmlNode nd1 = null;

				for(int i = 0; i < list.Count; i++)
				{
					XmlNode nd = list.Item(i);
					if(nd != null)
					{
						formats[i] = new OutputFormat();

						// The descendant axis picks the first matching element below the node,
						// even when it is nested deeper.
						nd1 = nd.SelectSingleNode("descendant::displayName");
						if(nd1 != null)
						{
							formats[i].m_sDisplayName = nd1.InnerText;
						}
						nd1 = nd.SelectSingleNode("descendant::standard");
						if(nd1 != null)
						{
							formats[i].m_sStandard = nd1.InnerText;
						}
						nd1 = nd.SelectSingleNode("descendant::structure");
						if(nd1 != null)
						{
							formats[i].m_sStructure = nd1.InnerText;
						}
						nd1 = nd.SelectSingleNode("descendant::encoding");
						if(nd1 != null)
						{
							formats[i].m_sEncoding = nd1.InnerText;
						}
					}
				}
			}
		}

		// default format is the standard we use internally, along with UTF-8
		public OutputFormat GetDefaultFormat()
		{
			// Builds a new object on each call from the static CDF standard and structure names
			// and the internal UTF-8 encoding. All three are null if no Options object has been
			// constructed yet, and the display name is always null.
			return new OutputFormat(m_sStandardCDF,	m_sStructureCDFXML, m_sEncodingUTF8Internal);
		}
		#endregion
	}
}
