#region usings
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

using DataLib;
using MacroEventLib;
using NetSpell.SpellChecker;
using System.Runtime.InteropServices;
using NetSpell.SpellChecker.Dictionary;
using System.Resources;
using UtilityLib;
using Utility = UtilityLib.Utility;
using System.Globalization;
#endregion

namespace TemplateEditor
{
	public partial class RecordEditor : System.Windows.Forms.Form
	{
		#region Message Constants
		/// <summary>
		/// Base for control-specific message numbers; EM_EXSETSEL below is built from it.
		/// </summary>
		public const int WM_USER = 0x400;
		public const int EM_SETTEXTMODE = WM_USER + 89;
		public const int WM_KEYDOWN = 0x0100;
		public const int WM_CHAR = 0x0102;
		public const int WM_MDIACTIVATE = 0x0222;
		public const int WM_ACTIVATEAPP = 0x001C;
		public const int WM_CHILDACTIVATE = 0x0022;
		public const int WM_LBUTTONDOWN = 0x0201;
		public const int WM_SYSCOMMAND = 0x0112;
		public const int WM_SYSKEYDOWN = 0x0104;
		public const int SC_CLOSE = 0xF060;
		public const int TM_MULTILEVELUNDO = 8;

		public const int VK_INSERT = 0x2D;
		/// <summary>
		/// Int32.MaxValue as the length limit means no practical cap on field text.
		/// </summary>
		public const int m_nMaxLength = Int32.MaxValue;
		private const int STRING_BUFFER_PAGE_SIZE = 1024;
		#endregion Message Constants

		/// <summary>
		/// The result and all arguments pass as plain 32-bit ints; message-specific meaning is left
		/// to each caller.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

		/// <summary>
		/// The native routine writes into the StringBuilder, so its capacity must already hold the
		/// full result. CharSet.Unicode passes both strings as UTF-16.
		/// </summary>
		[DllImport("ArabicTransliterate.dll", CharSet=CharSet.Unicode)]
		public static extern void TransliterateText([In, Out] StringBuilder szTransliteratedField, string szSelectedText);

		/// <summary>
		/// Same buffer rule as the Arabic import: the caller sizes the StringBuilder before the
		/// call.
		/// </summary>
		[DllImport("PersianTransliterate.dll", CharSet=CharSet.Unicode)]
		public static extern void TransliteratePersianText([In, Out] StringBuilder szTransliteratedField, string szSelectedText);

		#region EditorCopySourceFieldTags

		/// <summary>
		/// A mutable instance field, not a const, so each editor holds its own value.
		/// </summary>
		internal int UNLINKED_FIELD = -100;

		#endregion EditorCopySourceFieldTags
		#region controls

		// Required for ContextMenu and Child Menus
		public const int EM_EXSETSEL = WM_USER + 55;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem ContextUndo;
		private System.Windows.Forms.MenuItem ContextCut;
		private System.Windows.Forms.MenuItem ContextCopy;
		private System.Windows.Forms.MenuItem ContextPaste;
		private System.Windows.Forms.MenuItem ContextDelete;
		private System.Windows.Forms.MenuItem ContextCopyControl;
		private System.Windows.Forms.MenuItem ContextControlSingle;
		private System.Windows.Forms.MenuItem ContextFieldHelp;
		private System.Windows.Forms.MenuItem ContextRDAToolkit;
		private System.Windows.Forms.MenuItem ContextCopyField;
		private System.Windows.Forms.MenuItem ContextUncontrol;
		private System.Windows.Forms.ToolTip FieldToolTip;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem LinkFieldsMenu;
		private System.Windows.Forms.MenuItem UnlinkFieldsMenu;
		private System.Windows.Forms.MenuItem Transliterate;
		private System.Windows.Forms.MenuItem TransliterateArabic;
		private NetSpell.SpellChecker.Dictionary.WordDictionary wordDictionary1;
		private Spelling m_SpellChecker = null;
		private System.Windows.Forms.MenuItem ContextRightToLeft;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem InstCitedRecMenu;
		private FixedFieldCombo FixedFieldSelect;
		private AttachedSymbol attachedSymbol;
		private System.Windows.Forms.MenuItem ContextPasteUnformatted;
		private DeletedMergedSymbol deletedMergedSymbol1;
		private System.Windows.Forms.MenuItem ConvertIncompatibleCJKCharacters;
		bool m_bCharactersValidated = true;
		private System.Windows.Forms.MenuItem EditWithGuidedEntry;
		private MenuItem TransliteratePersian;
		/// <summary>
		/// These two debug flags are internal so other classes in the assembly can turn them on.
		/// </summary>
		internal bool m_bShowAllFieldsDebugOnly;				// Debug only shows all fields and certain hidden columns
		internal bool m_bEnableLocalTranliterationDLLDebugOnly;	// Debug only for local .dlls, used for Tranliterate 
																// RDA_TransliteraterService.exe, local connectivity
		private MenuItem ContextInsertControlChars;
		private MenuItem ContextInsertLTR;
		private MenuItem ContextInsertRTL;
		private MenuItem ContextInsertRLE;
		private MenuItem ContextInsertLRO;
		private MenuItem ContextInsertRLO;
		private MenuItem ContextInsertPDF;
		private MenuItem ContextInsertZWJ;
		private MenuItem ContextInsertZWNJ;
		private MenuItem ContextInsertLRE;

		internal ControlArray m_ModIndicatorArray;		// Indicators for variable field modifier indicators
		internal ControlArray m_MarcTagArray;			// Display the MARC tag for inherited and variable fields
		internal ControlArray m_Indicator1Array;		// Indicators for Indicator Location 1
		internal ControlArray m_Indicator2Array;		// Indicators for Indicator Location 2
		internal ControlArray m_MarcTextArray;			// Display (pseudo control) Text Box
		internal ControlArray m_FixedLabelArray;	// Fixed Field labels
		internal ControlArray m_FixedEditArray;	// Triad of fixed field labels
		internal ControlArray m_ConstLabelArray;	// constant field labels
		internal ControlArray m_ConstEditArray;	// two constant field edit boxes
		/// <summary>
		/// The same editor serves as the current editor, so clearing it also clears the
		/// current-editor reference.
		/// </summary>
		internal MarcTextBox m_mtbCaptureField;			// In MultiSelect, Which editors were captured at focus change, and of course is "CurrentEditor"
		internal ModMarcBox m_FixFieldModIndicator;		// Indicates that we have a Fixed Field

		/// <summary>
		/// The Bib and Auth constant panels differ in height, so row layout must pick the limit for
		/// the record class.
		/// </summary>
		internal const int m_nMaxBibConstPanelRows = 3;		// Bib  constant panel is 3 rows high
		internal const int m_nMaxAuthConstPanelRows = 2;		// Auth constant panel is 2 rows high
		private int m_nFieldTop;						// The topmost edit field window.
		private int m_nFieldCount;						// The number of fields to display.
		private bool m_bChangeEvent;					// True is the language change event
		private bool m_bChangeColors;					// En/Dis-able changing record label colors when record mode changes
		private bool m_bFixedActive;					// TRUE is the FixedInfo grid is active
		private bool m_bConstActive;					// TRUE is the ConstGrid grid is active 
		private int m_nCurrentVarField;					// The current variable field being displayed
		private int m_nCurrentConstField;				// The current contant field being displayed
		/// <summary>
		/// Holds -1 until the first search; later searches continue from the stored index.
		/// </summary>
		private int m_nLastSearchIndex;					// -1 if not yet searched.
		private int m_nSearchReplacements;				// Search and replace audit.
		private bool m_bMacroRecording;					// macro record/play ==> does not record changes
		private bool m_bMacroRecorderPause;				// Used to disable macro recording temporarily
		private System.Drawing.Point m_ptMouseDownHome;	// Where the mouse was first depressed in focussing.
		private System.Drawing.Point m_ptFocusControlLocation;
		private bool m_bRecordPinned;					// True means nothing to search
		private string m_ListHelpID;					// The Help ID number

		internal System.Drawing.Font m_EditorFont;	// The font for editor display
		private System.Drawing.Font m_LinkFont;
		private bool m_bComboActive;
		internal bool m_bRemoveCombo;
		private FixedEditorViewTypes m_eFixedEditorMode;

		/// <summary>
		/// The flag holds across one combo selection change and is read once navigation finishes.
		/// </summary>
		private bool m_bSelectAllAfterNaigate;			// Flag to select all text after a combo selection change to a FieldData that requires it
		/// <summary>
		/// When set, the keystroke was not handled here and passes on to the underlying DataLib
		/// window.
		/// </summary>
		private bool m_bUnhandledKeystroke;				// Allows us to propogate an unhandled keystroke from this window to the underlying window of DataLib
		private bool m_CanActiveBeControlled;
		private bool m_CanActiveBeUncontrolled;
		private bool m_bLayoutSupended;
		private bool m_bContextMenuOpen;
		private bool m_bShowExpiresDays;				// flag to add calc of ExpiresIn days for a record
		private bool m_bShowSubmittedDisplay;			// flag to add display colum for "SavedBy" field
		private bool m_bReadOnlyEditor;					// flag - Expired records are Read-Only
		private bool m_bCancelClose;					// flag ==> cancel the close process
		private bool m_bJustRecordClosing;				// flag for final close proccess for task
		private bool m_bSuspendUpdates;					// flag to suspend painting
		private bool m_bRightToLeftReading;				// flag to show or hide the RTL menu
		private bool m_bComboSelectorInUse;				// flag when the Combo Field Index selector has changed
		/// <summary>
		/// Set while code changes the selector so the selection-changed handler can tell a
		/// programmatic change from a user choice.
		/// </summary>
		private bool m_bSettingComboSelector;			// flag to supress selection event when manually setting the Selector
		private bool m_bMovingComboSelector;			// flag to supress selection event when moving but not changing
		/// <summary>
		/// Keyboard and mouse selection are told apart so the popup opens only on a mouse
		/// drop-down.
		/// </summary>
		private bool m_bComboUpDnArrow;					// flag to identify when the keyboard has been used to select,
														// need this distinction becasue we want to popup only witn mouse drop down
		private bool m_bSetCurrentEditorFieldDone;		// flag suppresses second request
		private bool m_bInitialRTLSet;					// flag to manage ContextRightToLeft
		private bool m_bIgnorTypeChange;				// flag for LinkOpCollection - no change
		private bool m_bRecordTypeSet;					// flag for LinkOpCollection - screen painted
		private bool m_bIgnorFieldChange;				// flag for Compare/Combine screens
		private bool m_bComboContentModified;			// flag change of intented text
		private bool m_bComboMovedByMarco;				// flag for when a macro moves the control

		private bool m_bDarkRecord;						// Dark Colors 
		#endregion controls

		#region class data
		/// <summary>
		/// Matches m_cnMAX_TEMPLATE_COLUMNS; the column indexes below run from 0 to 3 within it.
		/// </summary>
		private const int m_nColCnt_4 = 4;
		internal const int m_cnHIGHEST_EDIT_INDEX = 9999999;
		internal const int m_cnUNDO_STACK_MAX = 50;
		internal const int m_cnMAX_COMBO_CHARACTER_CNT = 23;
		internal const int m_cnMAX_TEMPLATE_COLUMNS = 4;
		internal const int m_cnCONST_2_DISPLAY_INDEX = 1;
		/// <summary>
		/// Display row indexes share one index space and must stay distinct. 7 and 9 are not used
		/// here.
		/// </summary>
		internal const int m_cnARN_VELTARIX_DISPLAY_INDEX = 0;
		internal const int m_cnCONST_3_DISPLAY_INDEX = 2;
		internal const int m_cnDISPLAY_COMBO_INDEX = 10;
		internal const int m_cnGROUPED_FIELDS_INDEX = 11;
		internal const int m_cnLANG_DISPLAY_INDEX = 8;
		internal const int m_cnSAVEFILE_DISPLAY_INDEX = 3;
		internal const int m_cnCONST_GLIMIR_DISPLAY_INDEX = 4;
		internal const int m_cnEXPIRES_DISPLAY_INDEX = 5;
		internal const int m_cnSUBMITTED_DISPLAY_INDEX = 6;
		/// <summary>
		/// Slots within one field-description entry. 0 to 8 are all used once, and the link-label
		/// slot 8 is listed out of order, so keep the values unique when adding slots.
		/// </summary>
		internal const int m_cnIDX_KEY_STRING = 0;
		internal const int m_cnIDX_CHAR_WIDTH = 1;
		internal const int m_cnIDX_ROW = 2;
		internal const int m_cnIDX_COL = 3;
		internal const int m_cnIDX_USE_LINK_LABEL = 8;
		internal const int m_cnIDX_FLD_WIDTH = 4;
		internal const int m_cnIDX_FLD_TYPE = 5;
		internal const int m_cnIDX_FLD_READ = 6;
		internal const int m_cnIDX_FLD_CONST_ITEM = 7;
		/// <summary>
		/// Column positions within the variable field grid: tag, the two indicators, then the text,
		/// 0 to 3.
		/// </summary>
		internal const int m_cnIDX_COL_TAG = 0;
		internal const int m_cnIDX_COL_IND_1 = 1;
		internal const int m_cnIDX_COL_IND_2 = 2;
		internal const int m_cnIDX_COL_FIELD = 3;
		internal const int m_cnIDX_NUM_OF_CONST_FIELDS = 6;
		/// <summary>
		/// Shown line count bounds; values outside 4 to 99999 are meant to be clamped to this
		/// range.
		/// </summary>
		internal const int m_cn_MIN_SHOW_LINES = 4;
		internal const int m_cn_MAX_SHOW_LINES = 99999;
		internal const int m_cnIDX_FIXED_ARRAY_WIDTH = 12;
		/// <summary>
		/// -1 marks "no position chosen" and must not clash with a real index, which is 0 or more.
		/// </summary>
		internal const int m_cnDEFAULT_POS = -1;
		internal const int m_cnPanelMargin_3 = 3;
		/// <summary>
		/// Eleven digits used to measure an average digit width in the editor font.
		/// </summary>
		private const string m_csAVE_NUMBER_WIDTH_SAMPLE = "01234567890";
		/// <summary>
		/// Full layout: the leading value is right-aligned in 2, the tag is left-aligned in 3, then
		/// one character for each indicator and the text. For example, "", "245", "1", "0", "Title"
		/// gives "  24510Title".
		/// </summary>
		private const string m_cFIELD_FORMAT = "{0,2}{1,-3}{2,1}{3,1}{4}";
		/// <summary>
		/// Short layout with no leading column: tag padded right to 3, then one character for each
		/// indicator, then the field text.
		/// </summary>
		private const string m_cSHORT_FIELD_FORMAT = "{0,-3}{1,1}{2,1}{3}";
		/// <summary>
		/// Same as the full layout except that the leading column is 1 wide, which leaves room for
		/// the modifier mark.
		/// </summary>
		private const string m_cMOD_FIELD_FORMAT = "{0,1}{1,-3}{2,1}{3,1}{4}";

		// Bib Vars
		private string[,]	m_asRecordType;				// The display for the Bib record types
		/// <summary>
		/// Holds the earlier record type table, so a change can be compared with or restored from
		/// it.
		/// </summary>
		private string[,]	m_asPrevRecordType;			// The display for the Bib record types
		private string[,]	m_asConstType;				// The static message displayes for the constant fields
		private string		m_sConstDisplay2;

		private Color		m_clrBibWindow;				// back color of panels
		private Color		m_clrBibBackground;			// back color behind editors
		private Color		m_clrBibText;				// text color of editor

		private Color		m_clrAuthWindow;
		private Color		m_clrAuthBackground;
		private Color		m_clrAuthText;

		private MarcColumn m_eMarcVarCol;

		private Utility.RecordMediaType m_RecordMediaType;
		private Utility.RecordClassType m_RecordClassType;
		private KeymapsLib.Keymaps m_Keymap;

		private System.Windows.Forms.KeysConverter m_keyConvert;

		private ResourceManager m_MessageStringManager;
		private ResourceManager m_SystemStringManager;

		private ProfileSettings m_HelpProfileSettings;
		private SpellingWordList m_SpellngWordList;
		private FixedFieldLoader m_FixedLoader;
		private string m_EditorSpellingText;
		private zalteza.ArabicTransliteraterService m_ArabicTransliterater;
		
		private int m_nLineSelectionCnt;				// line selection count
		private string m_sRememberedFieldText;			// field text text at MouseDown
		private bool m_bInterControlDel;				// del key is being intercepted
		private bool m_bLockedStatus;					// status as we initilally retrieve the record (do we have a lock) (non-MARC)
		private bool m_bLockedForMergeStatus;			// status as we initilally retrieve the record (do we have a lock)
		private bool m_bShiftUpPending;					// shift + any arrow key indicates need to set selection anchor
		private bool m_bShiftKeyDown;					// any non focus field key forces a check to see if the shift key is down
		private bool m_bModified;						// flag indicating that the data has changed
		private bool m_bHideSelectPanels;				// flag to hide the select panels -- to debug larger count records
		private bool m_bShowSaveFileNumber;				// flag to add a "SaveToFile" number to the editor's display
		private bool m_bFinalActionPerformed;			// flag to clean termination of task
		private bool m_bEditorWndActive;				// flag to indicate editor maintains form focus -- special behavior will prevent deactivation
		private bool m_bHasGlimirInfo;					// flag to indicate that the Const Glimir row has valid data;
		private bool m_bClearMemoryOnClose;				// flag indicating that Memory Session Settings should be cleared at the end of the session
		private bool m_bAuthStatusSet;					// flag so that we see status only once during the session
		private bool m_bInSearchMode;					// flag when working in Search and Replace

		private CultureInfo m_CI;						// keeps track of the UI language set in Utility.cs
		private System.Collections.Hashtable m_InstHT;
		private System.Collections.Hashtable m_UnihanHT;

		#endregion class data

		#region Controls

		private Panel ConstPanel;
		private Panel FixedPanel;
		internal Panel VarPanel;					// the variable (text) panel
		private Panel VarSelectPanel;				// the panel to hold the markup tags and indicators
		private Panel FixSelectPanel;				// the panel to hold the fixed field labels
		private Panel ConstSelectPanel;				// the panel to hold the const field labels
		internal Panel ScrollFieldsPanel;			// the panel to hold the text fields

		private MacroEventDispatcher m_MacroDispatcher; // Raises Macro events so they can be recorded and processed

		private MacroEventLib.ForwardKeyEvent		m_ForwardKeyEvent;
		private MacroEventLib.MacroEventReceiver	m_FireMacroEvent;
		private MacroEventLib.LinkEventReceiver		m_FireLinkEvent;
		private MacroEventLib.InsertKeyEventReceiver	m_FireInsertKeyEvent;
		private MacroEventLib.WindowActivationEventReceiver	m_WindowActivationEvent;
		private MacroEventLib.RecordTypeChangeEventReceiver m_RecordTypeChangeEventReceiver;
		private MacroEventLib.WindowClosingEventReceiver m_FireClosingEvent;
		private MacroEventLib.ContextMenuEventReceiver	m_ContextMenuEvent;
		private MacroEventLib.DigitalContentEventReceiver m_DigitalContentEvent;

		private ComboBox m_RecordTypeCombo;

		private string m_sExePath;
		private string m_sAppDataPath;
		/// <summary>
		/// Only compared among document windows of this module, not across the application.
		/// </summary>
		private int		m_nActivationZOrder;		// Used only for z-order tracking of doc windows within this module
		private UtilityLib.Utility.PinRecordCategory m_RecordTypeCategory;
		private bool m_bSessionTimedOut;
		private bool m_bLoggedOn;
		private bool m_bLongTermLock;

		private System.ComponentModel.IContainer components;

		#endregion Controls

		#region Properties

		public bool SuspendUpdates
		{
			get
			{
				return m_bSuspendUpdates;
			}
			set
			{
				m_bSuspendUpdates = value;
				if (m_bSuspendUpdates == true)
				{
					// Removing a newly created delegate works because delegates compare equal by
					// target and method. The handler stays attached once only if true and false
					// alternate: each false adds it again, while a true with nothing attached does
					// nothing.
					this.Paint -= new PaintEventHandler(this.TemplateEditor_Paint);
					// Hiding the field panel keeps its many child editors from repainting while
					// updates are suspended.
					this.ScrollFieldsPanel.Hide();
				}
				else
				{
					this.Paint += new PaintEventHandler(this.TemplateEditor_Paint);
					this.ScrollFieldsPanel.Show();
					// Update paints any invalidated area right away, so the shown panel does not
					// wait for the message queue to paint it.
					this.Update();
				}
			}
		}

		public bool DarkRecord
		{
			get
			{
				// Setting this property only stores the flag; nothing is repainted here, so
				// callers must refresh the colours themselves.
				return m_bDarkRecord;
			}
			set
			{
				m_bDarkRecord = value;
			}
		}
		#endregion Properties
	}
}
