using System;
using System.Text;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace LabelEditorLib
{
	/// <summary>
	/// The label editor dialog.  Facilitates user defined data entry.
	/// </summary>
	public partial class LabelEditView : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button Print;
		private AxLABELEDITORLib.AxLabelSL4 axLabelSL4;
		private AxLABELEDITORLib.AxLabelSL6 axLabelSL6;
		private AxLABELEDITORLib.AxLabelSLB axLabelSLB;
		private UtilityLib.Utility.LabelPrintForm m_PrintForm;		
		private StampArray m_aInputStamps = null;
		private UtilityLib.Utility.LabelPrintFormat m_eLabelFormat = UtilityLib.Utility.LabelPrintFormat.SL4;
        private AxLABELEDITORLib.AxLabelSP1 axLabelSP1;
		private bool m_bUseBold = false;
		private bool m_bPrintToFile = false;
		private bool m_bMirrorEdits = false;
		private bool m_bBatchRunning = false;
		private short m_shLabelPrintedStatus;

		private string	     m_sPrintFile		 = "";
		private string	     m_sLabelPrinter	 = "";
		private string	     m_sSpine			 = null;
		private string		 m_sPocket1Call		 = null;
		private string		 m_sPocket1Author	 = null;
		private string		 m_sPocket1Title	 = null;
		private string		 m_sPocket2Call		 = null;
		private string		 m_sPocket2Author	 = null;
		private string		 m_sPocket2Title	 = null;
		private string		 m_sPrintConst1		 = null;
		private string		 m_sPrintConst2		 = null;
		private string		 m_Numbers1			 = null;
		private string		 m_Numbers2			 = null;
		private string		 m_sUserHoldingCode	 = null;
		private string		 m_sLabelCtrlFontName = "ALA BT Courier";
		private string		 m_sReferenceFontName = "ALA BT Courier";
		private string		 m_sSelectedHoldingCode = "";
		private bool		 m_bPromptForOptions = true;
		private bool		 m_bApplyStamps = true;
		private bool		 m_bConvertScriptL = true;
		private short		 m_shLabelCtrlFontSize = 12;		
		private short		 m_shStartingOffsetTop = 0;
		private short		 m_shStartingOffsetLeft = 0;
		private int			 m_nStartRow = 1;
		private int			 m_nStartCol = 1;
		private int			 m_nControlsSpace = 40;
		private short		 m_shCopies = 1;
        private MacroEventLib.LabelSaveSettingsEventReceiver m_SaveSettingsEventReceiver;
		private AxLABELPRINTERLib.AxLabelPrinterFont axLabelPrinterFontCtrl;
		private System.Windows.Forms.Button CloseDlg;
		private System.Windows.Forms.Label PrintAlignMsg;
		private System.Windows.Forms.Panel ButtonPanel;
		private System.Windows.Forms.Button IDHELP;
		private const int m_nControlsMargin = 10;
		private const int 		 TRUE				 = 1;
		private const int 		 FALSE				 = 0;
		private const string	 m_CRLF				 = "\r\n";
		private const char		 m_NEWLINE			 = '\n';
		private const char		 m_RETURN			 = '\r';
		private const string	 m_POCKET			 = "XXXXXXXXXXXXXXXXXXXXXXXXXXXX";
		private const string	 m_SPINE			 = "XXXXXXXX";
		private System.Windows.Forms.ComboBox HoldingCode;
		private System.Windows.Forms.Label LblLibCode;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;



		#region GET/SET
		/// <summary>
		/// Get currently selected holding library code.
		/// </summary>
		public string SelectedHoldingCode
		{
			get
			{
				return m_sSelectedHoldingCode;
			}
			set
			{
				m_sSelectedHoldingCode = value;
			}
		}
		
		/// <summary>
		/// Set the event receiver to signal LabelEditor Server when to save settings.
		/// </summary>
		public MacroEventLib.LabelSaveSettingsEventReceiver SaveSettingsEvent
		{
			set
			{
				m_SaveSettingsEventReceiver = value;
			}
		}
		
		/// <summary>
		/// Get printing status after call to PrintLabel.
		/// </summary>
		public short PrintedStatus
		{
			get
			{
				return m_shLabelPrintedStatus;
			}
		}

		/// <summary>
		/// Get or set a file name for the printing method.  If empty, user is prompted.  It is
		/// appened for each label printed.
		/// </summary>
		public string PrintFile
		{
			get
			{
				return m_sPrintFile;
			}
			set
			{
				m_sPrintFile = value;
			}
		}

		/// <summary>
		/// Get or set the label printer to print to.  If not preset, user is prompted with for printer
		/// name.
		/// </summary>
		public string LabelPrinter
		{
			get
			{
				return m_sLabelPrinter;
			}
			set
			{
				m_sLabelPrinter = value;
			}
		}

		/// <summary>
		/// Get or set whether to promt for printing options. These options are copies,
		/// which label format and whether to print to a file or device.  Default is true.
		/// </summary>
		public bool PromptForOptions
		{
			get
			{
				return m_bPromptForOptions;
			}
			set
			{
				m_bPromptForOptions = value;
			}
		}

		/// <summary>
		/// Get or set whether the spine to be edited is mirrored.  This forces the calls to
		/// edit controls to use mirroring.
		/// </summary>
		public bool MirrorEdits
		{
			get
			{
				return m_bMirrorEdits;
			}
			set
			{
				m_bMirrorEdits = value;
			}
		}

		/// <summary>
		/// Get or set the print form having API function pointers.  This is always pointing to 
		/// the Terminals print facility.
		/// </summary>
		public UtilityLib.Utility.LabelPrintForm PrintForm
		{
			get
			{
				return m_PrintForm;
			}
			set
			{
				m_PrintForm = value;
			}
		}

		/// <summary>
		/// Get or set whether to use bold font during printing.
		/// </summary>
		public bool UseBold
		{
			get
			{
				return m_bUseBold;
			}
			set
			{
				m_bUseBold = value;
			}
		}

		/// <summary>
		/// Get or set bool flag value as to whether to print the label to a file.  If 
		/// no file name is present, a dialog is displayed to ask the user for the file
		/// name when TRUE.
		/// </summary>
		public bool PrintToFile
		{
			get
			{
				return m_bPrintToFile;
			}
			set
			{
				m_bPrintToFile = value;
			}
		}

		/// <summary>
		/// Get or set print label format to be used.  This value is checked when the user
		/// user calls PrintLabel.  The effect on printing is to use one of: SL4, SL6, SLB or SP1
		/// format.
		/// </summary>
		public UtilityLib.Utility.LabelPrintFormat LabelFormat
		{
			get
			{
				return m_eLabelFormat;
			}
			set
			{
				m_eLabelFormat = value;
			}
		}

		/// <summary>
		/// Get or set string font name.  Default is "ALA BT Courier".
		/// </summary>
		public string CtrlFontName
		{
			get
			{
				return m_sLabelCtrlFontName;
			}
			set
			{
				m_sLabelCtrlFontName = value;
			}
		}

		/// <summary>
		/// Get or sett short value font size.  The app will clip the array of the height
		/// to be displayed.  The default is 12.
		/// </summary>
		public int CtrlFontSize
		{
			get
			{
				return m_shLabelCtrlFontSize;
			}
			set
			{
				m_shLabelCtrlFontSize = (short) value;
			}
		}

		/// <summary>
		/// Set Spine text in label.
		/// </summary>
		public string Spine
		{
			set
			{
				m_sSpine = value;
				// The stored spine is always in label-font encoding. m_bConvertScriptL is always
				// true here, because nothing shown ever changes it.
				m_sSpine = UtilityLib.Utility.UnicodeToALAFont(m_sSpine, m_bConvertScriptL);
			}
		}
		
		/// <summary>
		/// Get or set user Holding Library Code.
		/// </summary>
		public string UserHoldingCode
		{
			get
			{
				return m_sUserHoldingCode;
			}
			set
			{
				m_sUserHoldingCode = value;
			}
		}

		/// <summary>
		/// Get or set whether to apply the added autosStamps.  Defults to TRUE;
		/// </summary>
		public bool ApplyAutoStamps
		{
			get
			{
				return m_bApplyStamps;
			}
			set
			{
				m_bApplyStamps = value;
			}
		}

		/// <summary>
		/// Call this function to get the spine string formatted for the users 
		/// specific holding library
		/// </summary>
		/// <param name="sCode">The holding library code</param>
		/// <param name="sSpine">The formatted spine string</param>
		/// <returns>Whether a spine was formatted</returns>
		public bool GetSpine(string sCode, out string sSpine)
		{
			sSpine = "";
			m_sSelectedHoldingCode = sCode;
			sSpine = GetSpine();
			// A null result from stamping with a null spine would throw on Length, so a spine is
			// expected to be set first.
			return sSpine.Length > 0;
		}
				
		/// <summary>
		/// Call to get user applied stamps container call number, author or title text.
		/// </summary>
		/// <param name="sCode">The depository code trat has stamps.</param>
		/// <param name="sCall">The call number to be applied with stamps</param>
		/// <returns>Whether the data was applied</returns>
		public bool GetCallNumber(string sCode, out string sCall)
		{
			sCall = "";
			m_sSelectedHoldingCode = sCode;
			sCall = GetCallNumber();
			return sCall.Length > 0;
		}
		
		/// <summary>
		/// Call to get user applied stamps container call number, author or title text.
		/// </summary>
		/// <param name="sAuthor">The author text</param>
		/// <returns>Whether the data was applied</returns>
		public bool GetAuthor(out string sAuthor)
		{
			switch (m_eLabelFormat)
			{
				case UtilityLib.Utility.LabelPrintFormat.SL4:
				case UtilityLib.Utility.LabelPrintFormat.SLB:
					sAuthor = TrimToLines (m_sPocket1Author, 2);
					break;
					
				case UtilityLib.Utility.LabelPrintFormat.SL6:
					sAuthor = TrimToLines (m_sPocket1Author, 3);
					break;
					
				default:
					sAuthor = m_sPocket1Author;
					break;
			}
			
			// With no author set and a format other than SL4, SL6 or SLB, sAuthor is null and
			// Length throws.
			return sAuthor.Length > 0;			
		}

		public bool GetTitle(out string sTitle)
		{
			switch (m_eLabelFormat)
			{
				case UtilityLib.Utility.LabelPrintFormat.SL4:
				case UtilityLib.Utility.LabelPrintFormat.SLB:
					sTitle = TrimToLines (m_sPocket1Title, 2);
					break;
					
				case UtilityLib.Utility.LabelPrintFormat.SL6:
					sTitle = TrimToLines (m_sPocket1Title, 3);
					break;
					
				default:
					sTitle = m_sPocket1Title;
					break;
			}
			
			return sTitle.Length > 0;			
		}
		
		/// <summary>
		/// Get or set Call Number text in label top pocket.
		/// </summary>
		public string Pocket1CallNumber
		{
			get
			{
				return m_sPocket1Call;
			}
			set
			{
				m_sPocket1Call = value;
				m_sPocket1Call = UtilityLib.Utility.UnicodeToALAFont(m_sPocket1Call, m_bConvertScriptL);
			}
		}
				
		/// <summary>
		/// Get or set author text in label top pocket.
		/// </summary>
		public string Pocket1Author
		{
			get
			{
				return m_sPocket1Author;
			}
			set
			{
				m_sPocket1Author = value;
				m_sPocket1Author = UtilityLib.Utility.UnicodeToALAFont(m_sPocket1Author, m_bConvertScriptL);
			}
		}

		/// <summary>
		/// Get or set title text in label top pocket.
		/// </summary>
		public string Pocket1Title
		{
			get
			{
				return m_sPocket1Title;
			}
			set
			{
				m_sPocket1Title = value;
				m_sPocket1Title = UtilityLib.Utility.UnicodeToALAFont(m_sPocket1Title, m_bConvertScriptL);
			}
		}

		/// <summary>
		/// Get or set Call Number text in label bottom pocket.
		/// </summary>
		public string Pocket2CallNumber
		{
			get
			{
				return m_sPocket2Call;
			}
			set
			{
				m_sPocket2Call = value;
				m_sPocket2Call = UtilityLib.Utility.UnicodeToALAFont(m_sPocket2Call, m_bConvertScriptL);
			}
		}
				
		/// <summary>
		/// Get or set author text in label bottom pocket.
		/// </summary>
		public string Pocket2Author
		{
			get
			{
				return m_sPocket2Author;
			}
			set
			{
				m_sPocket2Author = value;
				m_sPocket2Author = UtilityLib.Utility.UnicodeToALAFont(m_sPocket2Author, m_bConvertScriptL);
			}
		}

		/// <summary>
		/// Get or set title text in label bottom pocket.
		/// </summary>
		public string Pocket2Title
		{
			get
			{
				return m_sPocket2Title;
			}
			set
			{
				m_sPocket2Title = value;
				m_sPocket2Title = UtilityLib.Utility.UnicodeToALAFont(m_sPocket2Title, m_bConvertScriptL);
			}
		}

		/// <summary>
		/// Get or set a number to place the printing head over a mark when printing.
		/// This is the Y or up/down adjustment to ensure the label is vertically 
		/// placed over the line.
		/// </summary>
		public int StartingOffsetTop
		{
			get
			{
				return m_shStartingOffsetTop;
			}
			set
			{
				m_shStartingOffsetTop = (short)value;
			}
		}
				
		/// <summary>
		/// Get or set a number to place the printing head over a mark when printing.
		/// This is the X or left/right adjustment to ensure the label is horizontally
		/// placed over the line.
		/// </summary>
		public int StartingOffsetLeft
		{
			get
			{
				return m_shStartingOffsetLeft;
			}
			set
			{
				m_shStartingOffsetLeft = (short)value;
			}
		}		

		public void SetPrintOffsets ( string sXOffset, string sYOffset, UtilityLib.Utility.LabelPrintOffsetUnits eUnit )
		{
			Point		 Offsets;
			UtilityLib.Utility.ConvertUserOffset (sXOffset, sYOffset, eUnit, out Offsets);
			
			m_shStartingOffsetLeft = (short)Offsets.X;
			m_shStartingOffsetTop = (short)Offsets.Y;
		}

		public void SetStartColRow ( int nCol, int nRow )
		{
			m_nStartCol = nCol;
			m_nStartRow = nRow;
		}

		/// <summary>
		/// Call to clear all data added with AddStamp.
		/// </summary>
		public void ClearStamps()
		{
			if (HoldingCode != null)
			{
				HoldingCode.Items.Clear();
			}
			
			if (m_aInputStamps != null)
			{
				m_aInputStamps.Clear();
			}
		}

		/// <summary>
		/// Call this function to add strings that will be placed above or below
		/// a works call number on the spine.  Typical use for this code would be
		/// to have stamps printed above a works call number created earlier than 
		/// a given year.  Another example is in instances where other changes would
		/// be made by the library tied to date spans.
		/// </summary>
		/// <param name="sHoldingLibCode">The holding library code.  Stamps are 
		/// applied to spines in this system based on the Holdings Library
		/// of the item.  Since the works unit can have many copies, each with a 
		/// diffrent item library; the individual rule is determined when the 
		/// label is printed and the item library code is found that matches a
		/// code entered with AddStamp.</param>
		/// <param name="sStamps">
		/// A container of strings typically coming from a COM interface
		/// like an SA script.  All commands are placed one per array insertion.
		/// (Strings do not end in '\r').  Call this code multiple times to create
		/// multiple array entries having the same holding library code.</param>
		/// <param name="bAuto">Set to TRUE if the stamp will be part of every label.
		/// Otherwise add an entry to the dropdown list of holding library codes
		/// and set this value to FALSE</param>
		/// <param name="bPlaceAbove">Set to TRUE if the stamp will appear above the
		/// works call number located on the spine.</param>
		public void AddStamp(string sHoldingLibCode, StringCollection sStamps, bool bAuto, bool bPlaceAbove)
		{
			// An empty collection adds nothing. A null collection throws. Each call adds a
			// separate InputStamp, even when the holding code repeats.
			if (sStamps.Count > 0)
			{
				InputStamp		stamp = new InputStamp (sHoldingLibCode);
				
				for (int nEntry = 0; nEntry < sStamps.Count; nEntry++)
				{
					stamp.AddStamp (sStamps[nEntry], bAuto, bPlaceAbove);
				}
				
				if (m_aInputStamps == null)
				{
					m_aInputStamps = new StampArray();
				}
				
				m_aInputStamps.Add (stamp);
			}
		}

		/// <summary>
		/// Call to add a holding library code to the data displayed in
		/// a dropdown list on the rmb editor form.  When the user selects
		/// this item, one of the stamps that will be printed is the one
		/// that has the same code using AddStamp.
		/// </summary>
		/// <param name="sHoldingLibCode">The code to add to the list of 
		/// Holding Library Codes.</param>
		public void AddHoldingLibCode ( string sHoldingLibCode )
		{
			if (HoldingCode != null)
			{
				HoldingCode.Items.Add (sHoldingLibCode);
			}
		}

		#endregion
		
		public LabelEditView() : base()
		{
			//
			// Required for Windows Form Designer support
			//            
			this.Hide();			
			
			InitializeComponent();

			short shTheFontSize = 12;	
			
			// The default constructor sets m_sReferenceFontName on the controls. The editing-mode
			// branch of the other constructor sets m_sLabelCtrlFontName; both start with the same
			// value.
			axLabelSL4.SetCtlFont (m_sReferenceFontName, shTheFontSize);
			axLabelSL6.SetCtlFont (m_sReferenceFontName, shTheFontSize);
			axLabelSLB.SetCtlFont (m_sReferenceFontName, shTheFontSize);
			axLabelSP1.SetCtlFont (m_sReferenceFontName, shTheFontSize);

			InitEditor();
			Show();			
		}

		/// <summary>
		/// The form used when printing only mode is desired.  No buttons are shown.  SelectFormat
		/// followed by Spine and other edits followed by PrintLabel can be used to print labels
		/// without showing the form that can be edited.
		/// </summary>
		/// <param name="bPrintingOnlyMode"></param>
		public LabelEditView ( bool bPrintingOnlyMode ) : base()
		{
			//
			// Required for Windows Form Designer support
			//            
			this.Hide();			
			
			if (bPrintingOnlyMode)
			{
				// Print-only mode creates only the printer control. The editor controls and
				// HoldingCode stay null, which the null checks in SelectFormat, ApplyStamps and
				// ClearStamps rely on.
				InitializeComponentPrint();
			}
			else
			{
				InitializeComponent();

				short shTheFontSize = 12;	
				
				axLabelSL4.SetCtlFont (m_sLabelCtrlFontName, shTheFontSize);
				axLabelSL6.SetCtlFont (m_sLabelCtrlFontName, shTheFontSize);
				axLabelSLB.SetCtlFont (m_sLabelCtrlFontName, shTheFontSize);
				axLabelSP1.SetCtlFont (m_sLabelCtrlFontName, shTheFontSize);

				InitEditor();
				Show();			
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
				
				// The printer control is disposed and cleared explicitly here, in addition to
				// components.
				if (axLabelPrinterFontCtrl != null)
				{
					axLabelPrinterFontCtrl.Dispose();
					axLabelPrinterFontCtrl = null;
				}
			}
			
			base.Dispose( disposing );
		}
		
		private void OnHelpRequested ( object sender, HelpEventArgs hlpevent )
		{
			UtilityLib.ClientHelp.ShowContextHelp ( this, Tag.ToString() );
			
			// Indicate that the help event has been handled.
			hlpevent.Handled = true;
		}
		
		private void OnHelp(System.Object sender, System.EventArgs e)
		{
			UtilityLib.ClientHelp.ShowContextHelp ( this, Tag.ToString() );
		}
		
		private void FireSettingChangedEvent()
		{
			if (m_SaveSettingsEventReceiver != null)
			{
				// The format is passed as an int, so the receiver depends on the enum's numeric
				// values.
				MacroEventLib.LabelSettingsEventArgs	args = new MacroEventLib.LabelSettingsEventArgs (m_bMirrorEdits, (int)m_eLabelFormat);
				
				m_SaveSettingsEventReceiver.Invoke ( this, args );
			}
		}		

		private void InitializeComponentPrint()
		{
			//
			// axLabelPrinterFontCtrl
			//			
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LabelEditView));
			this.axLabelPrinterFontCtrl = new AxLABELPRINTERLib.AxLabelPrinterFont();
			((System.ComponentModel.ISupportInitialize)(this.axLabelPrinterFontCtrl)).BeginInit();
			this.SuspendLayout();

			this.axLabelPrinterFontCtrl.Enabled = true;
			this.axLabelPrinterFontCtrl.Location = new System.Drawing.Point(56, 48);
			this.axLabelPrinterFontCtrl.Name = "axLabelPrinterFontCtrl";
			this.axLabelPrinterFontCtrl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axLabelPrinterFont1.OcxState")));
			this.axLabelPrinterFontCtrl.Size = new System.Drawing.Size(100, 50);
			this.axLabelPrinterFontCtrl.TabIndex = 0;

			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(288, 117);
			this.ControlBox = false;
			this.Controls.Add(this.axLabelPrinterFontCtrl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PrintLabel";
			this.ShowInTaskbar = false;
			this.Text = "PrintLabel";

			((System.ComponentModel.ISupportInitialize)(this.axLabelPrinterFontCtrl)).EndInit();
			this.ResumeLayout(false);
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LabelEditView));
			this.axLabelSL4 = new AxLABELEDITORLib.AxLabelSL4();
			this.axLabelSL6 = new AxLABELEDITORLib.AxLabelSL6();
			this.axLabelSLB = new AxLABELEDITORLib.AxLabelSLB();
			this.Print = new System.Windows.Forms.Button();
			this.axLabelSP1 = new AxLABELEDITORLib.AxLabelSP1();
			this.CloseDlg = new System.Windows.Forms.Button();
			this.IDHELP = new System.Windows.Forms.Button();
			this.HoldingCode = new System.Windows.Forms.ComboBox();
			this.LblLibCode = new System.Windows.Forms.Label();
			this.axLabelPrinterFontCtrl = new AxLABELPRINTERLib.AxLabelPrinterFont();
			this.PrintAlignMsg = new System.Windows.Forms.Label();
			this.ButtonPanel = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.axLabelSL4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.axLabelSL6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.axLabelSLB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.axLabelSP1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.axLabelPrinterFontCtrl)).BeginInit();
			this.ButtonPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// axLabelSL4
			// 
			this.axLabelSL4.AccessibleDescription = resources.GetString("axLabelSL4.AccessibleDescription");
			this.axLabelSL4.AccessibleName = resources.GetString("axLabelSL4.AccessibleName");
			this.axLabelSL4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("axLabelSL4.Anchor")));
			this.axLabelSL4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("axLabelSL4.BackgroundImage")));
			this.axLabelSL4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("axLabelSL4.Dock")));
			this.axLabelSL4.Enabled = ((bool)(resources.GetObject("axLabelSL4.Enabled")));
			this.axLabelSL4.Font = ((System.Drawing.Font)(resources.GetObject("axLabelSL4.Font")));
			this.axLabelSL4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("axLabelSL4.ImeMode")));
			this.axLabelSL4.Location = ((System.Drawing.Point)(resources.GetObject("axLabelSL4.Location")));
			this.axLabelSL4.Name = "axLabelSL4";
			this.axLabelSL4.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axLabelSL4.OcxState")));
			this.axLabelSL4.RightToLeft = ((bool)(resources.GetObject("axLabelSL4.RightToLeft")));
			this.axLabelSL4.Size = ((System.Drawing.Size)(resources.GetObject("axLabelSL4.Size")));
			this.axLabelSL4.TabIndex = ((int)(resources.GetObject("axLabelSL4.TabIndex")));
			this.axLabelSL4.Text = resources.GetString("axLabelSL4.Text");
			this.axLabelSL4.Visible = ((bool)(resources.GetObject("axLabelSL4.Visible")));
			this.axLabelSL4.ToggleMirrorEdits += new System.EventHandler(this.OnToggleMirrorEditsSL4);
			// 
			// axLabelSL6
			// 
			this.axLabelSL6.AccessibleDescription = resources.GetString("axLabelSL6.AccessibleDescription");
			this.axLabelSL6.AccessibleName = resources.GetString("axLabelSL6.AccessibleName");
			this.axLabelSL6.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("axLabelSL6.Anchor")));
			this.axLabelSL6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("axLabelSL6.BackgroundImage")));
			this.axLabelSL6.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("axLabelSL6.Dock")));
			this.axLabelSL6.Enabled = ((bool)(resources.GetObject("axLabelSL6.Enabled")));
			this.axLabelSL6.Font = ((System.Drawing.Font)(resources.GetObject("axLabelSL6.Font")));
			this.axLabelSL6.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("axLabelSL6.ImeMode")));
			this.axLabelSL6.Location = ((System.Drawing.Point)(resources.GetObject("axLabelSL6.Location")));
			this.axLabelSL6.Name = "axLabelSL6";
			this.axLabelSL6.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axLabelSL6.OcxState")));
			this.axLabelSL6.RightToLeft = ((bool)(resources.GetObject("axLabelSL6.RightToLeft")));
			this.axLabelSL6.Size = ((System.Drawing.Size)(resources.GetObject("axLabelSL6.Size")));
			this.axLabelSL6.TabIndex = ((int)(resources.GetObject("axLabelSL6.TabIndex")));
			this.axLabelSL6.Text = resources.GetString("axLabelSL6.Text");
			this.axLabelSL6.Visible = ((bool)(resources.GetObject("axLabelSL6.Visible")));
			this.axLabelSL6.ToggleMirrorEdits += new System.EventHandler(this.OnToggleMirrorEditsSL6);
			// 
			// axLabelSLB
			// 
			this.axLabelSLB.AccessibleDescription = resources.GetString("axLabelSLB.AccessibleDescription");
			this.axLabelSLB.AccessibleName = resources.GetString("axLabelSLB.AccessibleName");
			this.axLabelSLB.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("axLabelSLB.Anchor")));
			this.axLabelSLB.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("axLabelSLB.BackgroundImage")));
			this.axLabelSLB.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("axLabelSLB.Dock")));
			this.axLabelSLB.Enabled = ((bool)(resources.GetObject("axLabelSLB.Enabled")));
			this.axLabelSLB.Font = ((System.Drawing.Font)(resources.GetObject("axLabelSLB.Font")));
			this.axLabelSLB.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("axLabelSLB.ImeMode")));
			this.axLabelSLB.Location = ((System.Drawing.Point)(resources.GetObject("axLabelSLB.Location")));
			this.axLabelSLB.Name = "axLabelSLB";
			this.axLabelSLB.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axLabelSLB.OcxState")));
			this.axLabelSLB.RightToLeft = ((bool)(resources.GetObject("axLabelSLB.RightToLeft")));
			this.axLabelSLB.Size = ((System.Drawing.Size)(resources.GetObject("axLabelSLB.Size")));
			this.axLabelSLB.TabIndex = ((int)(resources.GetObject("axLabelSLB.TabIndex")));
			this.axLabelSLB.Text = resources.GetString("axLabelSLB.Text");
			this.axLabelSLB.Visible = ((bool)(resources.GetObject("axLabelSLB.Visible")));
			// 
			// Print
			// 
			this.Print.AccessibleDescription = resources.GetString("Print.AccessibleDescription");
			this.Print.AccessibleName = resources.GetString("Print.AccessibleName");
			this.Print.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Print.Anchor")));
			this.Print.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Print.BackgroundImage")));
			this.Print.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Print.Dock")));
			this.Print.Enabled = ((bool)(resources.GetObject("Print.Enabled")));
			this.Print.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("Print.FlatStyle")));
			this.Print.Font = ((System.Drawing.Font)(resources.GetObject("Print.Font")));
			this.Print.Image = ((System.Drawing.Image)(resources.GetObject("Print.Image")));
			this.Print.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Print.ImageAlign")));
			this.Print.ImageIndex = ((int)(resources.GetObject("Print.ImageIndex")));
			this.Print.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Print.ImeMode")));
			this.Print.Location = ((System.Drawing.Point)(resources.GetObject("Print.Location")));
			this.Print.Name = "Print";
			this.Print.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Print.RightToLeft")));
			this.Print.Size = ((System.Drawing.Size)(resources.GetObject("Print.Size")));
			this.Print.TabIndex = ((int)(resources.GetObject("Print.TabIndex")));
			this.Print.Tag = "Print";
			this.Print.Text = resources.GetString("Print.Text");
			this.Print.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Print.TextAlign")));
			this.Print.Visible = ((bool)(resources.GetObject("Print.Visible")));
			this.Print.Click += new System.EventHandler(this.OnPrintLabel);
			// 
			// axLabelSP1
			// 
			this.axLabelSP1.AccessibleDescription = resources.GetString("axLabelSP1.AccessibleDescription");
			this.axLabelSP1.AccessibleName = resources.GetString("axLabelSP1.AccessibleName");
			this.axLabelSP1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("axLabelSP1.Anchor")));
			this.axLabelSP1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("axLabelSP1.BackgroundImage")));
			this.axLabelSP1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("axLabelSP1.Dock")));
			this.axLabelSP1.Enabled = ((bool)(resources.GetObject("axLabelSP1.Enabled")));
			this.axLabelSP1.Font = ((System.Drawing.Font)(resources.GetObject("axLabelSP1.Font")));
			this.axLabelSP1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("axLabelSP1.ImeMode")));
			this.axLabelSP1.Location = ((System.Drawing.Point)(resources.GetObject("axLabelSP1.Location")));
			this.axLabelSP1.Name = "axLabelSP1";
			this.axLabelSP1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axLabelSP1.OcxState")));
			this.axLabelSP1.RightToLeft = ((bool)(resources.GetObject("axLabelSP1.RightToLeft")));
			this.axLabelSP1.Size = ((System.Drawing.Size)(resources.GetObject("axLabelSP1.Size")));
			this.axLabelSP1.TabIndex = ((int)(resources.GetObject("axLabelSP1.TabIndex")));
			this.axLabelSP1.Text = resources.GetString("axLabelSP1.Text");
			this.axLabelSP1.Visible = ((bool)(resources.GetObject("axLabelSP1.Visible")));
			// 
			// CloseDlg
			// 
			this.CloseDlg.AccessibleDescription = resources.GetString("CloseDlg.AccessibleDescription");
			this.CloseDlg.AccessibleName = resources.GetString("CloseDlg.AccessibleName");
			this.CloseDlg.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CloseDlg.Anchor")));
			this.CloseDlg.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CloseDlg.BackgroundImage")));
			this.CloseDlg.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CloseDlg.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CloseDlg.Dock")));
			this.CloseDlg.Enabled = ((bool)(resources.GetObject("CloseDlg.Enabled")));
			this.CloseDlg.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("CloseDlg.FlatStyle")));
			this.CloseDlg.Font = ((System.Drawing.Font)(resources.GetObject("CloseDlg.Font")));
			this.CloseDlg.Image = ((System.Drawing.Image)(resources.GetObject("CloseDlg.Image")));
			this.CloseDlg.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CloseDlg.ImageAlign")));
			this.CloseDlg.ImageIndex = ((int)(resources.GetObject("CloseDlg.ImageIndex")));
			this.CloseDlg.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CloseDlg.ImeMode")));
			this.CloseDlg.Location = ((System.Drawing.Point)(resources.GetObject("CloseDlg.Location")));
			this.CloseDlg.Name = "CloseDlg";
			this.CloseDlg.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CloseDlg.RightToLeft")));
			this.CloseDlg.Size = ((System.Drawing.Size)(resources.GetObject("CloseDlg.Size")));
			this.CloseDlg.TabIndex = ((int)(resources.GetObject("CloseDlg.TabIndex")));
			this.CloseDlg.Tag = "Close";
			this.CloseDlg.Text = resources.GetString("CloseDlg.Text");
			this.CloseDlg.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CloseDlg.TextAlign")));
			this.CloseDlg.Visible = ((bool)(resources.GetObject("CloseDlg.Visible")));
			this.CloseDlg.Click += new System.EventHandler(this.OnClose);
			// 
			// IDHELP
			// 
			this.IDHELP.AccessibleDescription = resources.GetString("IDHELP.AccessibleDescription");
			this.IDHELP.AccessibleName = resources.GetString("IDHELP.AccessibleName");
			this.IDHELP.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("IDHELP.Anchor")));
			this.IDHELP.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("IDHELP.BackgroundImage")));
			this.IDHELP.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("IDHELP.Dock")));
			this.IDHELP.Enabled = ((bool)(resources.GetObject("IDHELP.Enabled")));
			this.IDHELP.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("IDHELP.FlatStyle")));
			this.IDHELP.Font = ((System.Drawing.Font)(resources.GetObject("IDHELP.Font")));
			this.IDHELP.Image = ((System.Drawing.Image)(resources.GetObject("IDHELP.Image")));
			this.IDHELP.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("IDHELP.ImageAlign")));
			this.IDHELP.ImageIndex = ((int)(resources.GetObject("IDHELP.ImageIndex")));
			this.IDHELP.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("IDHELP.ImeMode")));
			this.IDHELP.Location = ((System.Drawing.Point)(resources.GetObject("IDHELP.Location")));
			this.IDHELP.Name = "IDHELP";
			this.IDHELP.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("IDHELP.RightToLeft")));
			this.IDHELP.Size = ((System.Drawing.Size)(resources.GetObject("IDHELP.Size")));
			this.IDHELP.TabIndex = ((int)(resources.GetObject("IDHELP.TabIndex")));
			this.IDHELP.Tag = "IDHELP";
			this.IDHELP.Text = resources.GetString("IDHELP.Text");
			this.IDHELP.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("IDHELP.TextAlign")));
			this.IDHELP.Visible = ((bool)(resources.GetObject("IDHELP.Visible")));
			this.IDHELP.Click += new System.EventHandler(this.OnHelp);
			// 
			// HoldingCode
			// 
			this.HoldingCode.AccessibleDescription = resources.GetString("HoldingCode.AccessibleDescription");
			this.HoldingCode.AccessibleName = resources.GetString("HoldingCode.AccessibleName");
			this.HoldingCode.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("HoldingCode.Anchor")));
			this.HoldingCode.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("HoldingCode.BackgroundImage")));
			this.HoldingCode.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("HoldingCode.Dock")));
			this.HoldingCode.Enabled = ((bool)(resources.GetObject("HoldingCode.Enabled")));
			this.HoldingCode.Font = ((System.Drawing.Font)(resources.GetObject("HoldingCode.Font")));
			this.HoldingCode.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("HoldingCode.ImeMode")));
			this.HoldingCode.IntegralHeight = ((bool)(resources.GetObject("HoldingCode.IntegralHeight")));
			this.HoldingCode.ItemHeight = ((int)(resources.GetObject("HoldingCode.ItemHeight")));
			this.HoldingCode.Location = ((System.Drawing.Point)(resources.GetObject("HoldingCode.Location")));
			this.HoldingCode.MaxDropDownItems = ((int)(resources.GetObject("HoldingCode.MaxDropDownItems")));
			this.HoldingCode.MaxLength = ((int)(resources.GetObject("HoldingCode.MaxLength")));
			this.HoldingCode.Name = "HoldingCode";
			this.HoldingCode.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("HoldingCode.RightToLeft")));
			this.HoldingCode.Size = ((System.Drawing.Size)(resources.GetObject("HoldingCode.Size")));
			this.HoldingCode.TabIndex = ((int)(resources.GetObject("HoldingCode.TabIndex")));
			this.HoldingCode.Text = resources.GetString("HoldingCode.Text");
			this.HoldingCode.Visible = ((bool)(resources.GetObject("HoldingCode.Visible")));
			this.HoldingCode.SelectedValueChanged += new System.EventHandler(this.OnSelectHoldingLibCode);
			// 
			// LblLibCode
			// 
			this.LblLibCode.AccessibleDescription = resources.GetString("LblLibCode.AccessibleDescription");
			this.LblLibCode.AccessibleName = resources.GetString("LblLibCode.AccessibleName");
			this.LblLibCode.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("LblLibCode.Anchor")));
			this.LblLibCode.AutoSize = ((bool)(resources.GetObject("LblLibCode.AutoSize")));
			this.LblLibCode.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("LblLibCode.Dock")));
			this.LblLibCode.Enabled = ((bool)(resources.GetObject("LblLibCode.Enabled")));
			this.LblLibCode.Font = ((System.Drawing.Font)(resources.GetObject("LblLibCode.Font")));
			this.LblLibCode.Image = ((System.Drawing.Image)(resources.GetObject("LblLibCode.Image")));
			this.LblLibCode.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("LblLibCode.ImageAlign")));
			this.LblLibCode.ImageIndex = ((int)(resources.GetObject("LblLibCode.ImageIndex")));
			this.LblLibCode.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("LblLibCode.ImeMode")));
			this.LblLibCode.Location = ((System.Drawing.Point)(resources.GetObject("LblLibCode.Location")));
			this.LblLibCode.Name = "LblLibCode";
			this.LblLibCode.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("LblLibCode.RightToLeft")));
			this.LblLibCode.Size = ((System.Drawing.Size)(resources.GetObject("LblLibCode.Size")));
			this.LblLibCode.TabIndex = ((int)(resources.GetObject("LblLibCode.TabIndex")));
			this.LblLibCode.Text = resources.GetString("LblLibCode.Text");
			this.LblLibCode.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("LblLibCode.TextAlign")));
			this.LblLibCode.Visible = ((bool)(resources.GetObject("LblLibCode.Visible")));
			//
			// axLabelPrinterFontCtrl
			//			
			this.axLabelPrinterFontCtrl.AccessibleDescription = resources.GetString("axLabelPrinterFontCtrl.AccessibleDescription");
			this.axLabelPrinterFontCtrl.AccessibleName = resources.GetString("axLabelPrinterFontCtrl.AccessibleName");
			this.axLabelPrinterFontCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("axLabelPrinterFontCtrl.Anchor")));
			this.axLabelPrinterFontCtrl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("axLabelPrinterFontCtrl.BackgroundImage")));
			this.axLabelPrinterFontCtrl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("axLabelPrinterFontCtrl.Dock")));
			this.axLabelPrinterFontCtrl.Enabled = ((bool)(resources.GetObject("axLabelPrinterFontCtrl.Enabled")));
			this.axLabelPrinterFontCtrl.Font = ((System.Drawing.Font)(resources.GetObject("axLabelPrinterFontCtrl.Font")));
			this.axLabelPrinterFontCtrl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("axLabelPrinterFontCtrl.ImeMode")));
			this.axLabelPrinterFontCtrl.Location = ((System.Drawing.Point)(resources.GetObject("axLabelPrinterFontCtrl.Location")));
			this.axLabelPrinterFontCtrl.Name = "axLabelPrinterFontCtrl";
			this.axLabelPrinterFontCtrl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axLabelPrinterFontCtrl.OcxState")));
			this.axLabelPrinterFontCtrl.RightToLeft = ((bool)(resources.GetObject("axLabelPrinterFontCtrl.RightToLeft")));
			this.axLabelPrinterFontCtrl.Size = ((System.Drawing.Size)(resources.GetObject("axLabelPrinterFontCtrl.Size")));
			this.axLabelPrinterFontCtrl.TabIndex = ((int)(resources.GetObject("axLabelPrinterFontCtrl.TabIndex")));
			this.axLabelPrinterFontCtrl.Text = resources.GetString("axLabelPrinterFontCtrl.Text");
			this.axLabelPrinterFontCtrl.Visible = ((bool)(resources.GetObject("axLabelPrinterFontCtrl.Visible")));
			// 
			// PrintAlignMsg
			// 
			this.PrintAlignMsg.AccessibleDescription = resources.GetString("PrintAlignMsg.AccessibleDescription");
			this.PrintAlignMsg.AccessibleName = resources.GetString("PrintAlignMsg.AccessibleName");
			this.PrintAlignMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PrintAlignMsg.Anchor")));
			this.PrintAlignMsg.AutoSize = ((bool)(resources.GetObject("PrintAlignMsg.AutoSize")));
			this.PrintAlignMsg.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PrintAlignMsg.Dock")));
			this.PrintAlignMsg.Enabled = ((bool)(resources.GetObject("PrintAlignMsg.Enabled")));
			this.PrintAlignMsg.Font = ((System.Drawing.Font)(resources.GetObject("PrintAlignMsg.Font")));
			this.PrintAlignMsg.Image = ((System.Drawing.Image)(resources.GetObject("PrintAlignMsg.Image")));
			this.PrintAlignMsg.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PrintAlignMsg.ImageAlign")));
			this.PrintAlignMsg.ImageIndex = ((int)(resources.GetObject("PrintAlignMsg.ImageIndex")));
			this.PrintAlignMsg.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PrintAlignMsg.ImeMode")));
			this.PrintAlignMsg.Location = ((System.Drawing.Point)(resources.GetObject("PrintAlignMsg.Location")));
			this.PrintAlignMsg.Name = "PrintAlignMsg";
			this.PrintAlignMsg.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PrintAlignMsg.RightToLeft")));
			this.PrintAlignMsg.Size = ((System.Drawing.Size)(resources.GetObject("PrintAlignMsg.Size")));
			this.PrintAlignMsg.TabIndex = ((int)(resources.GetObject("PrintAlignMsg.TabIndex")));
			this.PrintAlignMsg.Text = resources.GetString("PrintAlignMsg.Text");
			this.PrintAlignMsg.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PrintAlignMsg.TextAlign")));
			this.PrintAlignMsg.Visible = ((bool)(resources.GetObject("PrintAlignMsg.Visible")));
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.AccessibleDescription = resources.GetString("ButtonPanel.AccessibleDescription");
			this.ButtonPanel.AccessibleName = resources.GetString("ButtonPanel.AccessibleName");
			this.ButtonPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ButtonPanel.Anchor")));
			this.ButtonPanel.AutoScroll = ((bool)(resources.GetObject("ButtonPanel.AutoScroll")));
			this.ButtonPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("ButtonPanel.AutoScrollMargin")));
			this.ButtonPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("ButtonPanel.AutoScrollMinSize")));
			this.ButtonPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ButtonPanel.BackgroundImage")));
			this.ButtonPanel.Controls.Add(this.Print);
			this.ButtonPanel.Controls.Add(this.CloseDlg);
			this.ButtonPanel.Controls.Add(this.IDHELP);
			this.ButtonPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ButtonPanel.Dock")));
			this.ButtonPanel.Enabled = ((bool)(resources.GetObject("ButtonPanel.Enabled")));
			this.ButtonPanel.Font = ((System.Drawing.Font)(resources.GetObject("ButtonPanel.Font")));
			this.ButtonPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ButtonPanel.ImeMode")));
			this.ButtonPanel.Location = ((System.Drawing.Point)(resources.GetObject("ButtonPanel.Location")));
			this.ButtonPanel.Name = "ButtonPanel";
			this.ButtonPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ButtonPanel.RightToLeft")));
			this.ButtonPanel.Size = ((System.Drawing.Size)(resources.GetObject("ButtonPanel.Size")));
			this.ButtonPanel.TabIndex = ((int)(resources.GetObject("ButtonPanel.TabIndex")));
			this.ButtonPanel.Text = resources.GetString("ButtonPanel.Text");
			this.ButtonPanel.Visible = ((bool)(resources.GetObject("ButtonPanel.Visible")));
			// 
			// LabelEditView
			// 
			this.AcceptButton = this.Print;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.CloseDlg;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.ButtonPanel);
			this.Controls.Add(this.PrintAlignMsg);
			this.Controls.Add(this.axLabelPrinterFontCtrl);
			this.Controls.Add(this.LblLibCode);
			this.Controls.Add(this.HoldingCode);
			this.Controls.Add(this.axLabelSP1);
			this.Controls.Add(this.axLabelSLB);
			this.Controls.Add(this.axLabelSL6);
			this.Controls.Add(this.axLabelSL4);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.KeyPreview = true;
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "LabelEditView";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Tag = "LabelEditor";
			this.Text = resources.GetString("$this.Text");
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
			this.Resize += new System.EventHandler(this.OnResize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClosing);
			this.Load += new System.EventHandler(this.OnLoad);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(OnHelpRequested);
			this.Activated += new System.EventHandler(this.OnActivated);

			((System.ComponentModel.ISupportInitialize)(this.axLabelSL4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.axLabelSL6)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.axLabelSLB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.axLabelSP1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.axLabelPrinterFontCtrl)).EndInit();
			this.ButtonPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Setup the first editor visible.  Called only in 
		/// the constructor.
		/// </summary>
		private void InitEditor()
		{
			// Resize to best fit the font size.
			axLabelSP1.ResizeEditCtl();
			axLabelSLB.ResizeEditCtl();
			axLabelSL6.ResizeEditCtl();
			axLabelSL4.ResizeEditCtl();
			
			// See if we need to hide this.
			axLabelSP1.Hide();
			axLabelSLB.Hide();
			axLabelSL6.Hide();
			axLabelSL4.Hide();
			
			switch (m_eLabelFormat)
			{
				case UtilityLib.Utility.LabelPrintFormat.SL4:
					axLabelSL4.Show();				
					break;
				
				case UtilityLib.Utility.LabelPrintFormat.SL6:
					axLabelSL6.Show();				
					break;
					
				case UtilityLib.Utility.LabelPrintFormat.SLB:
					axLabelSLB.Show();
					break;
					
				case UtilityLib.Utility.LabelPrintFormat.SP1:
					axLabelSP1.Show();				
					break;
			}
		}

		private void OnActivated(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Call to select between SP1, SLB, SL4 and SL6 label formats.  SP1 is at most 23 
		/// character for a compact disk, SLB is typically SL1 or SL3 for a book and can be
		/// used for book or non book labels.  SL3 and SL4 can be used interchangeably and
		/// and have eighteen characters.
		/// </summary>
		/// <param name="eFormat">See LabelPrintFormat values</param>
		public void SelectFormat(UtilityLib.Utility.LabelPrintFormat eFormat)
		{
			if (axLabelSP1 != null && axLabelSLB != null && axLabelSL6 != null && axLabelSL4 != null)
			{
				// Force the view to hide.
				axLabelSP1.Hide();
				axLabelSLB.Hide();
				axLabelSL6.Hide();
				axLabelSL4.Hide();

				System.Drawing.Size		szCtrl = new Size (0, 0);
					
				m_eLabelFormat = eFormat;
				
				// Set the icon to match the style of the label
				SetIcon ();
					
				// Restore any text that might be in the controls.
				string			theSpineText = GetSpine();
				string          theCallText = GetCallNumber();					

				// Every control gets the reference font at size 12 again, so switching formats
				// resets any font set earlier.
				axLabelSL4.SetCtlFont ( m_sReferenceFontName, 12 );
				axLabelSL6.SetCtlFont ( m_sReferenceFontName, 12 );
				axLabelSLB.SetCtlFont ( m_sReferenceFontName, 12 );
				axLabelSP1.SetCtlFont ( m_sReferenceFontName, 12 );

				// The edit controls show ℓ as ¾, so text going into a control is converted here
				// and converted back when printing.
				theSpineText = theSpineText.Replace ( 'ℓ', '¾');
				theCallText = theCallText.Replace ( 'ℓ', '¾');

				string			thePocket1Author = m_sPocket1Author;
				string			thePocket2Author = m_sPocket2Author;
				string			thePocket1Title = m_sPocket1Title;
				string			thePocket2Title = m_sPocket2Title;

				switch (eFormat)
				{
					case UtilityLib.Utility.LabelPrintFormat.SL4:
						axLabelSL4.Show();
						
						// When the user is in 25.39.28 /PRINT MENU, E
						// mode, label and spine text editing will be
						// mirrored (backwards)
						axLabelSL4.SetMirroredFlag ( m_bMirrorEdits ? 1 :0 );
						
						
						axLabelSL4.SetSpine ( theSpineText );
						// Reset the print copy count.
						axLabelSL4.SetCopies ( m_shCopies );
						// Reset constants used in some sites
						axLabelSL4.SetConstant1 ( m_sPrintConst1 );
						axLabelSL4.SetConstant2 ( m_sPrintConst2 );
						axLabelSL4.SetNumbers1 ( m_Numbers1 );
						axLabelSL4.SetNumbers2 ( m_Numbers2 );

						axLabelSL4.SetPocket1CallNumber ( theCallText );
						axLabelSL4.SetPocket1Author ( TrimToLines(thePocket1Author, 2) );
						axLabelSL4.SetPocket1Title ( TrimToLines(thePocket1Title, 2) );
						// Both pockets show the stamped pocket 1 call number, so any pocket 2 call
						// number is replaced in the editor.
						axLabelSL4.SetPocket2CallNumber ( theCallText );
						axLabelSL4.SetPocket2Author ( TrimToLines(thePocket2Author, 2) );
						axLabelSL4.SetPocket2Title ( TrimToLines(thePocket2Title, 2) );

						szCtrl = axLabelSL4.Size;
						break;
						
					case UtilityLib.Utility.LabelPrintFormat.SL6:
						axLabelSL6.Show();
						axLabelSL6.SetMirroredFlag ( m_bMirrorEdits ? 1 : 0 );
						// Reset the destinations

						axLabelSL6.SetSpine ( theSpineText );
						axLabelSL6.SetPocket1CallNumber ( theCallText );
						axLabelSL6.SetPocket1Author ( TrimToLines(thePocket1Author, 3) );
						axLabelSL6.SetPocket1Title ( TrimToLines(thePocket1Title, 3) );
						axLabelSL6.SetPocket2CallNumber ( theCallText );
						axLabelSL6.SetPocket2Author ( TrimToLines(thePocket2Author, 3) );
						axLabelSL6.SetPocket2Title ( TrimToLines(thePocket2Title, 3) );
						axLabelSL6.SetCopies ( m_shCopies );
						axLabelSL6.SetConstant1 ( m_sPrintConst1 );
						axLabelSL6.SetConstant2 ( m_sPrintConst2 );
						axLabelSL6.SetNumbers1 ( m_Numbers1 );
						axLabelSL6.SetNumbers2 ( m_Numbers2 );
						szCtrl = axLabelSL6.Size;
						break;
						
					case UtilityLib.Utility.LabelPrintFormat.SLB:
						axLabelSLB.Show();
						axLabelSLB.SetSpine ( theSpineText);
						axLabelSLB.SetPocket1CallNumber ( theCallText );
						axLabelSLB.SetPocket1Author ( TrimToLines(thePocket1Author, 2) );
						axLabelSLB.SetPocket1Title ( TrimToLines(thePocket1Title, 2) );
						
						// Reset the print copy count.
						axLabelSLB.SetCopies ( m_shCopies );
						// Reset constants used in some sites
						axLabelSLB.SetConstant1 ( m_sPrintConst1 );
						axLabelSLB.SetConstant2 ( m_sPrintConst2 );
						axLabelSLB.SetNumbers1 ( m_Numbers1 );
						axLabelSLB.SetNumbers2 ( m_Numbers2 );
						szCtrl = axLabelSLB.Size;
						break;
						
					case UtilityLib.Utility.LabelPrintFormat.SP1:
						axLabelSP1.Show();
						axLabelSP1.SetSpine ( theSpineText );
						
						// Reset the print copy count.
						axLabelSP1.SetCopies ( m_shCopies );
						// Reset constants used in some sites
						axLabelSP1.SetConstant1 ( m_sPrintConst1 );
						axLabelSP1.SetConstant2 ( m_sPrintConst2 );
						axLabelSP1.SetNumbers1 ( m_Numbers1 );
						axLabelSP1.SetNumbers2 ( m_Numbers2 );
						szCtrl = axLabelSP1.Size;
						// SP1 has no pocket fields. The dialog is made 1.5 times the control
						// width, which leaves room for the holding-code row and the buttons.
						// Example: a 200-pixel control gives a 300-pixel client width.
						szCtrl.Width = (int)(axLabelSP1.Size.Width * 1.5f);
						break; 
				} // End switch: Label format to size
				
				// Update the size of the dialog.
				ClientSize = new Size ( szCtrl.Width, szCtrl.Height + m_nControlsSpace );
				
				// Position and set the controls visibility.
				PositionControls( szCtrl );
			}
		}
		
		/// <summary>
		/// Call to size and position controls using the given label size.
		/// </summary>
		private void PositionControls ( System.Drawing.Size szCtrl )
		{
			if (ButtonPanel != null && LblLibCode != null && HoldingCode != null)
			{
				// Update space used for controls
				m_nControlsSpace = ButtonPanel.Size.Height + 4;
				
				// Position the button panel.
				int nXPos;
				
				nXPos = ClientSize.Width - m_nControlsMargin - ButtonPanel.Size.Width;
				// Each control in the bottom strip is centred vertically within m_nControlsSpace
				// at the bottom of the client area. Example: a space of 40 and a height of 24
				// gives a top 32 pixels above the bottom.
				ButtonPanel.Location = new System.Drawing.Point ( nXPos, ClientSize.Height - (m_nControlsSpace/2 + ButtonPanel.Size.Height/2) );

				// Position the LblLibCode
				nXPos = m_nControlsMargin;						
				LblLibCode.Location = new System.Drawing.Point ( nXPos, ClientSize.Height - (m_nControlsSpace/2 + LblLibCode.Size.Height/2) );
				
				// Position the misc code list box.
				nXPos = nXPos + m_nControlsMargin + LblLibCode.Size.Width;
				HoldingCode.Location = new System.Drawing.Point ( nXPos, ClientSize.Height - (m_nControlsSpace/2 + HoldingCode.Size.Height/2) );
			}
		}

		/// <summary>
		/// Call on form resize.  This is forced to happen when we control
		/// our own non sizable child window Client area.
		/// </summary>
		private void OnResize(object sender, System.EventArgs e)
		{
			// Show all the controls for the given label type when resizing.
			System.Drawing.Size		szCtrl = new Size (0, 0);
			
			switch (m_eLabelFormat)
			{
				case UtilityLib.Utility.LabelPrintFormat.SL4:
					szCtrl = axLabelSL4.Size;
					break;
					
				case UtilityLib.Utility.LabelPrintFormat.SL6:
					szCtrl = axLabelSL6.Size;
					break;
					
				case UtilityLib.Utility.LabelPrintFormat.SLB:
					szCtrl = axLabelSLB.Size;
					break;
					
				case UtilityLib.Utility.LabelPrintFormat.SP1:
					szCtrl = axLabelSP1.Size;
					break; 
			}

			// Position and set the controls visibility.
			PositionControls( szCtrl );
		}
		
		/// <summary>
		/// CLose the form.
		/// </summary>
		private void OnClose(object sender, System.EventArgs e)
		{
			Close();
		}
		
		/// <summary>
		/// Check for unsaved property data.
		/// </summary>
		private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Copies, constants and numbers are read back before closing, so a caller using
			// GetParameters afterwards gets the values the user edited.
			UpdateParameters();
		}

		/// <summary>
		/// Update variables based on the values of the edit controls.
		/// </summary>
		private void UpdateParameters()
		{			
			// Only the current format's control is read, so edits made in a format that is no
			// longer shown are lost.
			switch (m_eLabelFormat)
			{
				case UtilityLib.Utility.LabelPrintFormat.SL4:
					m_sPrintConst1 = axLabelSL4.GetConstant1();
					m_sPrintConst2 = axLabelSL4.GetConstant2();
					m_shCopies = axLabelSL4.GetCopies();
					m_Numbers1 = axLabelSL4.GetNumbers1();
					m_Numbers2 = axLabelSL4.GetNumbers2();
					break;
					
				case UtilityLib.Utility.LabelPrintFormat.SL6:
					m_sPrintConst1 = axLabelSL6.GetConstant1();
					m_sPrintConst2 = axLabelSL6.GetConstant2();
					m_shCopies = axLabelSL6.GetCopies();
					m_Numbers1 = axLabelSL6.GetNumbers1();
					m_Numbers2 = axLabelSL6.GetNumbers2();
					break;
					
				case UtilityLib.Utility.LabelPrintFormat.SLB:
					m_sPrintConst1 = axLabelSLB.GetConstant1();
					m_sPrintConst2 = axLabelSLB.GetConstant2();
					m_shCopies = axLabelSLB.GetCopies();
					m_Numbers1 = axLabelSLB.GetNumbers1();
					m_Numbers2 = axLabelSLB.GetNumbers2();
					break;
					
				case UtilityLib.Utility.LabelPrintFormat.SP1:
					m_sPrintConst1 = axLabelSP1.GetConstant1();
					m_sPrintConst2 = axLabelSP1.GetConstant2();
					m_shCopies = axLabelSP1.GetCopies();
					m_Numbers1 = axLabelSP1.GetNumbers1();
					m_Numbers2 = axLabelSP1.GetNumbers2();
					break; 
			}	
		}

		/// <summary>
		/// Print the currently selected replacement, regenerated or damaged label.
		/// </summary>
		private void OnPrintLabel(object sender, System.EventArgs e)
		{					
			string					sSpineLine		= "";
			string					sPocket1Call	= "";
			string					sPocket1Author	= "";
			string					sPocket1Title	= "";
			string					sPocket2Call	= "";
			string					sPocket2Author	= "";
			string					sPocket2Title	= "";			
			
			switch (m_eLabelFormat)
			{
				case UtilityLib.Utility.LabelPrintFormat.SL4:
					sSpineLine		= axLabelSL4.GetSpine();
					sPocket1Call	= axLabelSL4.GetPocket1CallNumber();
					sPocket1Author	= axLabelSL4.GetPocket1Author();
					sPocket1Title	= axLabelSL4.GetPocket1Title();					
					sPocket2Call	= axLabelSL4.GetPocket2CallNumber();
					sPocket2Author	= axLabelSL4.GetPocket2Author();
					sPocket2Title	= axLabelSL4.GetPocket2Title();										
					m_sPrintConst1	= axLabelSL4.GetConstant1();
					m_sPrintConst2	= axLabelSL4.GetConstant2();
					m_shCopies		= axLabelSL4.GetCopies();
					m_Numbers1		= axLabelSL4.GetNumbers1();
					m_Numbers2		= axLabelSL4.GetNumbers2();
					break;
					
				case UtilityLib.Utility.LabelPrintFormat.SL6:
					sSpineLine		= axLabelSL6.GetSpine();
					sPocket1Call	= axLabelSL6.GetPocket1CallNumber();
					sPocket1Author	= axLabelSL6.GetPocket1Author();
					sPocket1Title	= axLabelSL6.GetPocket1Title();					
					sPocket2Call	= axLabelSL6.GetPocket2CallNumber();
					sPocket2Author	= axLabelSL6.GetPocket2Author();
					sPocket2Title	= axLabelSL6.GetPocket2Title();										
					m_sPrintConst1	= axLabelSL6.GetConstant1();
					m_sPrintConst2	= axLabelSL6.GetConstant2();
					m_shCopies		= axLabelSL6.GetCopies();
					m_Numbers1		= axLabelSL6.GetNumbers1();
					m_Numbers2		= axLabelSL6.GetNumbers2();
					break;
					
				case UtilityLib.Utility.LabelPrintFormat.SLB:
					sSpineLine		= axLabelSLB.GetSpine();
					sPocket1Call	= axLabelSLB.GetPocket1CallNumber();
					sPocket1Author	= axLabelSLB.GetPocket1Author();
					sPocket1Title	= axLabelSLB.GetPocket1Title();															
					m_sPrintConst1	= axLabelSLB.GetConstant1();
					m_sPrintConst2	= axLabelSLB.GetConstant2();
					m_shCopies		= axLabelSLB.GetCopies();
					m_Numbers1		= axLabelSLB.GetNumbers1();
					m_Numbers2		= axLabelSLB.GetNumbers2();
					break;
					
				case UtilityLib.Utility.LabelPrintFormat.SP1:
					sSpineLine		= axLabelSP1.GetSpine();
					m_sPrintConst1	= axLabelSP1.GetConstant1();
					m_sPrintConst2	= axLabelSP1.GetConstant2();
					m_shCopies		= axLabelSP1.GetCopies();
					m_Numbers1		= axLabelSP1.GetNumbers1();
					m_Numbers2		= axLabelSP1.GetNumbers2();
					break; 
			}

			// The print goes through only if a batch is running. A batch already started by the
			// caller is used as is and left for the caller to end.
			bool bStartedHere = !m_bBatchRunning;
			if (StartBatchJob())
			{
				// Converts ¾ back to ℓ before printing. Author and title fields are not converted.
				sSpineLine = sSpineLine.Replace ( '¾', 'ℓ' );
				sPocket1Call = sPocket1Call.Replace ( '¾', 'ℓ' );
				sPocket2Call = sPocket2Call.Replace ( '¾', 'ℓ' );
				
			    // Only the edited spine is wrapped to 8 characters here. Spines passed in through
			    // PrintLabel are not wrapped by this method.
			    sSpineLine = FormatSpine ( sSpineLine );

				PrintLabelInternal ( sSpineLine, sPocket1Call, sPocket1Author, sPocket1Title,
						sPocket2Call, sPocket2Author, sPocket2Title );

				if (bStartedHere)
				{
					EndBatchJob();
				}
			}
		}
		
		/// <summary>
		/// Breaks spine text into lines of at most 8 characters, the width of m_SPINE. Existing
		/// line breaks reset the count. Example: "ABCDEFGHIJ" becomes "ABCDEFGH\r\nIJ".
		/// </summary>
		private string FormatSpine ( string sSpine )
		{
			string		sReturn = "";
			int			nSpineChars = 0;
			bool		bEOL = false;
			
			for (int i=0;i<sSpine.Length;i++)
			{
				if (nSpineChars >= 8)
				{
					nSpineChars = 0;
					sReturn = sReturn + m_CRLF;
					bEOL = true;
				}
				
				// A '\r' or '\n' that comes right after an inserted CRLF is dropped, so an
				// 8-character line that already ends in a break does not produce an empty line.
				if (sSpine [i] == m_RETURN || sSpine[i] == m_NEWLINE)
				{
					if (!bEOL)
					{
						sReturn = sReturn + sSpine[i];
					}
					nSpineChars = 0;
				}
				else
				{
					bEOL = false;
					nSpineChars++;
					sReturn = sReturn + sSpine[i];
				}
			}
			
			return sReturn;
		}
		
		public void EndBatchJob()
		{
			m_bBatchRunning = false;
			m_bOptionsPrompted = false;
			
			// End the print job
			axLabelPrinterFontCtrl.EndDoc();
		}

		/// <summary>
		/// Start a batch print job to spool more than
		/// one label on a ribbon.
		/// </summary>
		/// <returns>TRUE if sent labels will not print until a call to EndBatchJob</returns>
		public bool StartBatchJob()
		{
			// A second StartBatchJob call while a batch is running does nothing and returns true,
			// so offsets and the starting cell are set once per document.
			if (m_bBatchRunning == false)
			{
				// Start the print job
				axLabelPrinterFontCtrl.StartDoc(false);
				
				// Start column and row are cast to short for the control. Values outside the short
				// range wrap around.
				short shStartCol = (short)m_nStartCol;
				short shStartRow = (short)m_nStartRow;

				// Offset where to start printing upper left label.				
				axLabelPrinterFontCtrl.SetStartColRow(shStartCol, shStartRow);
				
				// Adjust the top edge of the label
				axLabelPrinterFontCtrl.SetPrintInfo((short)m_eLabelFormat, (short)m_PrintForm, m_shStartingOffsetTop, m_shStartingOffsetLeft);

				m_bBatchRunning = true;
			}
			
			return m_bBatchRunning;
		}

		/// <summary>
		/// Call to impose the set parameters to print a label.
		/// </summary>
		/// <param name="shCopies">Number of copies</param>
		/// <param name="sPrintConst1">Constant 1</param>
		/// <param name="sPrintConst2">Constant 2</param>
		/// <param name="Numbers1"></param>
		/// <param name="Numbers2"></param>
		public void SetParameters ( short shCopies, string sPrintConst1, string sPrintConst2, string Numbers1, string Numbers2 ) 
		{
			m_shCopies		= shCopies;
			m_sPrintConst1	= sPrintConst1;
			m_sPrintConst2	= sPrintConst2;
			m_Numbers1		= Numbers1;
			m_Numbers2		= Numbers2;
		}

		public void GetParameters ( ref short shCopies, ref string sPrintConst1, ref string sPrintConst2, ref string Numbers1, ref string Numbers2 ) 
		{
			shCopies		= m_shCopies;
			sPrintConst1	= m_sPrintConst1;
			sPrintConst2	= m_sPrintConst2;
			Numbers1		= m_Numbers1;
			Numbers2		= m_Numbers2;
		}


		/// <summary>
		/// Call this function to print a label.  This function automatically will
		/// call open and close, so it's best to only use this function when printing
		/// a single label.  If more than one label needs to be printed, use
		/// StartBatchJob; EndBatchJob to start and end the blocking of labels.
		/// </summary>
		/// <param name="sSpine">The string for the label's spine</param>
		/// <param name="sCallNumber1">The call number for upper pocket</param>
		/// <param name="sAuthor1">The author for upper pocket</param>
		/// <param name="sTitle1">The title for upper pocket</param>
		/// <param name="sCallNumber2">The call number for lower pocket</param>
		/// <param name="sAuthor2">The author for lower pocket</param>
		/// <param name="sTitle2">The title for lower pocket</param>
		/// <param name="nCopies">How many of each to print</param>
		/// <param name="sPrintConst1">Constant 1</param>
		/// <param name="sNumbers1">Numbers 1</param>
		/// <param name="sPrintConst2">Constant 2</param>
		/// <param name="sNumbers2">Numbers 2</param>
		public void PrintLabel ( string sSpine, string sCallNumber1, string sAuthor1, string sTitle1, string sCallNumber2, string sAuthor2, string sTitle2, int nCopies, string sPrintConst1, string sNumbers1, string sPrintConst2, string sNumbers2 )
		{
			// Setting Spine converts the text to the label font. The unconverted sSpine parameter
			// is still the one passed to PrintLabelInternal below.
			Spine = sSpine;

			m_sPocket1Call	 = sCallNumber1;

			// An empty pocket 2 field takes the pocket 1 value, so both pockets print the same
			// data. A null field here throws.
			if (sCallNumber2.Length > 0)
			{
				m_sPocket2Call = sCallNumber2;
			}
			else
			{
				m_sPocket2Call = sCallNumber1;
			}
				
			m_sPocket1Author = sAuthor1;

			if (sAuthor2.Length > 0)
			{
				m_sPocket2Author = sAuthor2;
			}
			else
			{
				m_sPocket2Author = sAuthor1;
			}
				
			m_sPocket1Title = sTitle1;

			if (sTitle2.Length > 0)
			{
				m_sPocket2Title = sTitle2;
			}
			else
			{
				m_sPocket2Title = sTitle1;
			}
			
			m_sPrintConst1	= sPrintConst1;
			m_sPrintConst2	= sPrintConst2;
			m_Numbers1		= sNumbers1;
			m_Numbers2		= sNumbers2;
			// nCopies is truncated to short. Example: 70000 becomes 4464.
			m_shCopies      = (short)nCopies;

			PrintLabelInternal ( sSpine, m_sPocket1Call, m_sPocket1Author, m_sPocket1Title,
							m_sPocket2Call, m_sPocket2Author, m_sPocket2Title );
		}
		
		public void PrintLabel ( string sCode, string sPrintConst1, string sPrintConst2, string sNumbers1, string sNumbers2, int nCopies  )
		{
			m_sSelectedHoldingCode = sCode;
			
			// In this overload the holding code is set before the stamps are applied, and the
			// existing author and title are kept as they are.
			string sSpine = GetSpine();
			
			string sPocket1Call = GetCallNumber1 ().Replace ( '¾', 'ℓ' );
			string sPocket2Call = GetCallNumber2 ();
			if (sPocket2Call != null)
			{
				sPocket2Call = sPocket2Call.Replace ( '¾', 'ℓ' );
			}
			

			m_sPrintConst1	= sPrintConst1;
			m_sPrintConst2	= sPrintConst2;
			m_Numbers1		= sNumbers1;
			m_Numbers2		= sNumbers2;
			m_shCopies      = (short)nCopies;
			
			PrintLabelInternal ( sSpine, sPocket1Call, m_sPocket1Author, m_sPocket1Title,
								 sPocket2Call, m_sPocket2Author, m_sPocket2Title );
		}
		
		/// <summary>
		/// Get first N lines of data, filtered by constant 
		/// label character length.
		/// </summary>
		private string TrimToLines ( string sData, int nLines )
		{
			// Keeps the text up to the nLines-th carriage return and trims the result. Null data
			// or a non-positive count gives an empty string. Example: "A\rB\rC" with 2 gives
			// "A\rB".
			string		sReturn = "";
			
			if (sData != null && nLines > 0)
			{
				int			nLinesFound = 0;
				bool		bDone = false;
	
				for (int i=0;i<sData.Length && !bDone;i++)
				{
					// m_RETURN is already a char, so this cast changes nothing. A bare '\n' does
					// not end a line here.
					if (sData[i] == (char)m_RETURN)
					{
						nLinesFound++;
						
						if (nLinesFound >= nLines)
						{
							bDone = true;
						}
					}
					
					if (!bDone)
					{
						sReturn = sReturn + sData[i];
					}
				}
				
				sReturn = sReturn.Trim();
			}
			
			return sReturn;
		}

		/// <summary>
		/// Call to compose print pocket data with NRCL format required for printing.
		/// </summary>
		private string ComposePocketData ( string sCallNumber, string sAuthor, string sTitle, UtilityLib.Utility.LabelPrintFormat eFormat )
		{
			// Builds the pocket text with each field padded to a fixed number of CRLF lines, so
			// the next field always lands on the same printed row. Only SL4, SLB and SL6 are
			// composed; any other format returns an empty string.
			string		sReturn = "";
			
			if (sCallNumber != null || sAuthor != null || sTitle != null)
			{
				if (eFormat == UtilityLib.Utility.LabelPrintFormat.SL4 ||
					eFormat == UtilityLib.Utility.LabelPrintFormat.SLB)
				{
					int			nActualLines = 0;
					
					// In SL4 and SLB the call number takes one line, the author two and the title
					// two. The trailing CRLF on the title fills the block so the second pocket
					// starts on a clean line.
					sReturn = sReturn + FormatLines( sCallNumber, 1, ref nActualLines );
										
					if (!sReturn.EndsWith(m_CRLF))
					{
						sReturn = sReturn + m_CRLF;
					}
					
					nActualLines = 0;
					sReturn = sReturn + FormatLines( sAuthor, 2, ref nActualLines );
					sReturn = sReturn + m_CRLF;
					
					nActualLines = 0;
					sReturn = sReturn + FormatLines( sTitle, 2, ref nActualLines );
					
					if (nActualLines == 1)
					{
						// One line... fill to occupy two lines.
						sReturn = sReturn + m_CRLF;
					}
					
					if (nActualLines == 2)
					{
						// Two lines... add trailing line to eliminate junk.
						sReturn = sReturn + m_CRLF;
					}
					
					// Make sure the second pocket is not composed with lines
					// left over from the first pocket.
					nActualLines = 0;
				}
				else if (eFormat == UtilityLib.Utility.LabelPrintFormat.SL6)
				{
					int			nActualLines = 0;
	
		            // In SL6 the call number takes two lines. A one-line call number gets two
		            // CRLFs: one ends the line and one pads the empty second line.
		            sReturn = sReturn + FormatLines( sCallNumber, 2, ref nActualLines );
					if (nActualLines == 1)
					{
						// One line... fill to occupy two lines.
						sReturn = sReturn + m_CRLF;
						sReturn = sReturn + m_CRLF;
					}
					else
					{
						// Two lines... add trailing line to eliminate junk.
						sReturn = sReturn + m_CRLF;
					}
					
					nActualLines = 0;
					// In SL6 sAuthor is dereferenced without a null check, so a null author throws
					// here even though the guard above allows null fields.
					if (sAuthor.Length > 0)
					{
						// The author block is three lines. One- or two-line authors get two CRLFs,
						// three-line authors get one. This matches the padding used for the title.
						sReturn = sReturn + FormatLines( sAuthor, 3, ref nActualLines );
						if (nActualLines == 1 || nActualLines == 2)
						{
							// One line... fill to occupy two lines.
							// Two lines... add trailing line to occupy 3 lines.
							sReturn = sReturn + m_CRLF;
							sReturn = sReturn + m_CRLF;
						}
						else
						{
							// 3 lines... no filler required... add a trailing line.
							sReturn = sReturn + m_CRLF;
						}
					}
					else
					{
						// No author... simply add two mandatory carriage returns
						// for the three author lines.
						sReturn = sReturn + m_CRLF;
						sReturn = sReturn + m_CRLF;					
					}
					
					nActualLines = 0;
					sReturn = sReturn + FormatLines( sTitle, 3, ref nActualLines );
					if (nActualLines == 1)
					{
						// One line... fill to occupy two lines.
						sReturn = sReturn + m_CRLF;
						sReturn = sReturn + m_CRLF;
					}
					else if (nActualLines == 2)
					{
						// Two lines... add trailing line to occupy 3 lines.
						sReturn = sReturn + m_CRLF;
					}
					else if (nActualLines == 3)
					{
						// 3 lines... no filler required... add a trailing line.
						sReturn = sReturn + m_CRLF;
					}
				}			
			}
			
			return sReturn;
		}

		/// <summary>
		/// Call to use the maximum lines given.
		/// </summary>
		/// <param name="sField"></param>
		/// <param name="nMaxLines"></param>		
		/// <param name="nActualLines"></param>
		/// <returns></returns>
		internal string FormatLines ( string sField, int nMaxLines, ref int nActualLines )
		{
	      // Trim returns a new string and the result is discarded, so leading and trailing blanks
	      // in sField still count toward the 28-character line width.
	      sField.Trim();
			string		sReturn = "";
			string		sLine = "";
			int			nLinesUsed = 1;
			int			nFieldPos = 0, nLinePos = 0;
			bool		bDone = false;
			
			while (nFieldPos < sField.Length && !bDone)
			{
				// nActualLines is set to 1 only when the field has at least one character, so
				// callers see 0 for an empty field and can pad that case differently.
				if (nActualLines == 0)
				{
					nActualLines = 1;
				}
				
				// Only '\r' starts a new line here. A following '\n' is skipped by the copy
				// branch, so "\r\n" in the input counts as a single break.
				if (sField[nFieldPos] == m_RETURN)
				{
					nLinesUsed++;					
					sReturn = sReturn + sLine;
					sReturn = sReturn + m_CRLF;
					sLine = "";
					nLinePos = 0;
					nActualLines = nLinesUsed;
				}
				
				// nLinesUsed counts both explicit returns and wraps. Once it passes nMaxLines, the
				// rest of the field is dropped. Example: with nMaxLines 2, a third carriage return
				// stops the copy.
				if (nLinesUsed > nMaxLines)
				{
					bDone = true;
				}
				
				if (!bDone)
				{
					// A line holds at most 28 characters, the same width as the m_POCKET template.
					// When the 29th would be added, the line is wrapped at its last space.
					if ((nLinePos+1) > 28)
					{
						// Compose the line backwards.. search for the last space.
						bool		bFoundSpace = false;
						int			i = nFieldPos;
						while (!bFoundSpace)
						{
							// The scan has walked back to the start of the line without finding a
							// space, so the word is split hard at column 28. A blank is indented
							// on the next line and the field position is restored to where the
							// scan began.
							if (nLinePos == 0)
							{
								// There are no spaces!  This is a very long word.
								bFoundSpace = true;
								sLine = sLine.Insert ( 28, "\r\n ");
								nLinePos = sLine.Length - 1; // Just to be in sync since it is sent later.
								nFieldPos = i;
							}
							else if (sField[nFieldPos] == ' ')
							{
								bFoundSpace = true;
								sLine = sLine.Substring(0, nLinePos);
								sLine = sLine + m_CRLF; // The space is also removed but we reinsert a NRCL here.
								nLinesUsed++;
							}
							else
							{
								nLinePos--;
								nFieldPos--;
							}
						}
						
						sReturn = sReturn + sLine;
						sLine = "";
						nLinePos = 0;
					}
					else
                    {
                      if (sField[nFieldPos] != m_RETURN &&
                        sField[nFieldPos] != m_NEWLINE)
                      {
                        // Continuation text on the second line gets a leading blank, which indents
                        // it under the first line. This applies only to the second line, not the
                        // third.
                        if( (nLinesUsed == 2) && (nLinePos == 0) && (sField[nFieldPos]  != ' ') )
                        {
                          sLine = sLine + " ";
                        }

                        sLine = sLine + sField[nFieldPos];
                        nLinePos++;
                      }

					  nFieldPos++;
					}
				}
			}
			
			// Flush the reamining line.
			if (sLine.Length > 0)
			{
				sReturn = sReturn + sLine;
			}
			
			return sReturn;
		}
		
		private void OnToggleMirrorEditsSL6(object sender, System.EventArgs e)
		{
			// The control reports mirroring as an int; any non-zero value means mirrored.
			if (axLabelSL6.IsMirrored() == 0)
			{
				m_bMirrorEdits = false;
			}
			else
			{
				m_bMirrorEdits = true;
			}
			
			FireSettingChangedEvent();
		}
		
		private void OnToggleMirrorEditsSL4(object sender, System.EventArgs e)
		{
			if (axLabelSL4.IsMirrored() == 0)
			{
				m_bMirrorEdits = false;
			}
			else
			{
				m_bMirrorEdits = true;
			}
			
			FireSettingChangedEvent();
		}
		
		private void SetIcon()
		{
			Assembly assembly = Assembly.GetExecutingAssembly();
			string sIconName = null;
			
			switch (m_eLabelFormat)
			{
				case UtilityLib.Utility.LabelPrintFormat.SL4:
					sIconName = "LabelEditorLib.idr_sl4.ico";
					Text = "SL4 Label";
					break;
						
				case UtilityLib.Utility.LabelPrintFormat.SL6:
					sIconName = "LabelEditorLib.idr_sl6.ico";
					Text = "SL6 Label";
					break;
						
				case UtilityLib.Utility.LabelPrintFormat.SLB:
					sIconName = "LabelEditorLib.idr_slb.ico";
					Text = "SLB Label";
					break;
						
				case UtilityLib.Utility.LabelPrintFormat.SP1:
					sIconName = "LabelEditorLib.idr_sp1.ico";
					Text = "SP1 Label";
					break; 
			}

			// A null sIconName comes from an unmatched format.
			if (assembly.GetManifestResourceStream(sIconName) != null)
			{
				this.Icon = new Icon(assembly.GetManifestResourceStream(sIconName));
			}
		}

		/// <summary>
		/// Update the holding library code used.
		/// </summary>
		private void OnSelectHoldingLibCode(object sender, System.EventArgs e)
		{
			string		sSpine = GetSpine();
			sSpine = sSpine.Replace('ℓ', '¾');
			
			// Stamps are reapplied to the stored unstamped text, so switching codes replaces the
			// old stamps instead of adding to them.
			string		sCall = GetCallNumber();
			sCall = sCall.Replace('ℓ', '¾');
			
			switch (m_eLabelFormat)
			{
				case UtilityLib.Utility.LabelPrintFormat.SL4:
					axLabelSL4.SetSpine(sSpine);
					axLabelSL4.SetPocket1CallNumber(sCall);
					axLabelSL4.SetPocket2CallNumber(sCall);
					break;
					
				case UtilityLib.Utility.LabelPrintFormat.SL6:
					axLabelSL6.SetSpine(sSpine);
					axLabelSL6.SetPocket1CallNumber(sCall);
					axLabelSL6.SetPocket2CallNumber(sCall);
					break;
					
				case UtilityLib.Utility.LabelPrintFormat.SLB:	
					axLabelSLB.SetSpine(sSpine);
					axLabelSLB.SetPocket1CallNumber(sCall);
					break;
					
				case UtilityLib.Utility.LabelPrintFormat.SP1:	
					axLabelSP1.SetSpine(sSpine);
					break;
			}
		}

		private string GetSpine()
		{
			string		sReturn = m_sSpine;
			
			// Spine stamps are joined with CRLF, so each stamp prints on its own line above or
			// below the call number.
			sReturn = ApplyStamps ( sReturn, true );
			
			return sReturn;		
		}
		
		private string GetCallNumber()
		{
			// ℓ is stored as ¾ while the text is inside the edit controls. OnPrintLabel converts
			// it back before printing. m_sPocket1Call is assumed non-null here.
			m_sPocket1Call = m_sPocket1Call.Replace('ℓ', '¾');
			string		sReturn = m_sPocket1Call;
			
			// Pocket call-number stamps are joined with spaces, so the call number stays on one
			// pocket line.
			sReturn = ApplyStamps ( sReturn, false );		
			
			return sReturn;		
		}
		
		private string GetCallNumber1()
		{
			m_sPocket1Call = m_sPocket1Call.Replace('ℓ', '¾');

			string		sReturn = m_sPocket1Call;
			
			sReturn = ApplyStamps ( sReturn, false );		
			
			return sReturn;		
		}
		
		private string GetCallNumber2()
		{
			// Pocket 2 may never have been set, so a null is passed through. ApplyStamps returns
			// it unchanged only when no stamps are applied.
			if (m_sPocket2Call != null)
			{
				m_sPocket2Call = m_sPocket2Call.Replace('ℓ', '¾');
			}

			string		sReturn = m_sPocket2Call;
			
			sReturn = ApplyStamps ( sReturn, false );		
			
			return sReturn;		
		}

		/// <summary>
		/// Call to apply stamps to base pocket 1 call number.
		/// </summary>
		/// <returns>The pocket 1 call number with stamps applied.</returns>
		private string ApplyStamps ( string sSpine, bool bUseCRLF )
		{
			InputStamp			stamp = null;
			string				sReturn = sSpine;
			bool				bDefaultFound = false;

			if (m_aInputStamps != null && m_bApplyStamps)
			{
				// With the dialog built, the holding code comes from the combo box selection. In
				// print-only mode the combo box does not exist, so m_sSelectedHoldingCode is used
				// instead.
				if (HoldingCode != null)
				{
					// Apply Preferred, Autos and the DEFAULT AUTO to the list
					int			nSelectedHolding = HoldingCode.SelectedIndex;
					
					if (nSelectedHolding >= 0 && nSelectedHolding < HoldingCode.Items.Count)
					{
						string		sSelectedHolding = (string)HoldingCode.Items[nSelectedHolding];
						
						if (sSelectedHolding != null)
						{
							for (int i=0;i<m_aInputStamps.Count;i++)
							{
								InputStamp			aStamp = m_aInputStamps.Item(i);
								
								if (aStamp.HoldingLibCode.ToUpper() == sSelectedHolding.ToUpper())
								{
									if (!bDefaultFound)
									{
										// bDefaultFound stays true once any matching stamp is
										// Auto. After that, later non-Auto matches cannot turn the
										// default stamp back on.
										bDefaultFound = aStamp.Auto;
									}
									
									stamp = aStamp;

									// sSpine, the unstamped base, is passed on every call while
									// sReturn accumulates, so several matching stamps stack around
									// the same call number.
									ApplyStamp ( sSpine, ref sReturn, stamp, bUseCRLF, aStamp.PlaceAbove );
								}
							}
						}
					} // End if: HoldingCode Selected Index
					
					if (!bDefaultFound)
					{
						stamp = GetDefaultAutoStamp();
						
						if (stamp != null)
						{
							ApplyStamp ( sSpine, ref sReturn, stamp, bUseCRLF, stamp.PlaceAbove );
						}
					}
				}
				else
				{
					bDefaultFound = false;
					
					if (m_sSelectedHoldingCode != null)
					{
						for (int i=0;i<m_aInputStamps.Count;i++)
						{
							InputStamp			aStamp = m_aInputStamps.Item(i);
							if (aStamp.HoldingLibCode.ToUpper() == m_sSelectedHoldingCode.ToUpper())
							{
								if (!bDefaultFound)
								{
									bDefaultFound = aStamp.Auto;
								}
								stamp = aStamp;
								
								ApplyStamp ( sSpine, ref sReturn, stamp, bUseCRLF, aStamp.PlaceAbove );
							}
						}
					}
					
					if (!bDefaultFound)
					{
						stamp = GetDefaultAutoStamp();
						
						if (stamp != null)
						{
							ApplyStamp ( sSpine, ref sReturn, stamp, bUseCRLF, stamp.PlaceAbove );
						}
					} // End if: Not Default Auto Holding Code Apply
				}
			}

			return sReturn;		
		}
		
		private void ApplyStamp ( string sBaseText, ref string sField, InputStamp stamp, bool bUseCRLF, bool bPlaceAbove )
		{
			if (stamp != null)
			{
				string			sDebug = stamp.HoldingLibCode;
				
				string			sHead = "";
				string			sTail = "";
				string			sHolder = "";

				// A separator goes between the stamp and the existing text only when there is
				// text. With CRLF this tests the accumulated field; with spaces it tests the
				// original base text.
				if (bUseCRLF && sField.Length > 0)
				{
					if (bPlaceAbove)
					{
						sField = m_CRLF + sField;
					}
					else
					{
						sField = sField + m_CRLF;
					}
				}
				
				if (!bUseCRLF && sBaseText.Length > 0)
				{
					if (bPlaceAbove)
					{
						sField = " " + sField;
					}
					else
					{
						sField = sField + " ";
					}
				}

				// Multiple lines in one stamp are joined with the same separator, CRLF or space,
				// as the field. Empty or null entries are skipped.
				for (int nStampCt = 0; nStampCt < stamp.Count; nStampCt++)
				{
					sHolder = stamp.GetStamp ( nStampCt );
					
					if (sHolder != null && sHolder.Length > 0)
					{
						if (bPlaceAbove == false)
						{
							if (bUseCRLF)
							{
								if (sTail.Length > 0)
								{
									sTail = sTail + m_CRLF;
								}
								
								sTail = sTail + sHolder;
							}
							else
							{
								if (sTail.Length > 0)
								{
									sTail = sTail + " ";
								}
								
								sTail = sTail + sHolder;
							}
						}
						else
						{
							if (sHead.Length > 0)
							{
								if (bUseCRLF)
								{
									sHead = sHead + m_CRLF;
								}
								else
								{
									sHead = sHead + " ";
								}
							}
							
							sHead = sHead + sHolder;
						}
					}					
				} // End: Loop over all stamps

				// Head stamps go before the field and tail stamps after it. Calling this
				// repeatedly wraps earlier results from the outside.
				sField = sHead + sField + sTail;
			}
		}
		
		/// <summary>
		/// Returns the first stamp registered under the literal code "~DEFAULT~", or null.
		/// m_aInputStamps must be non-null, which ApplyStamps checks first.
		/// </summary>
		private InputStamp GetDefaultAutoStamp()
		{
			bool			bDone = false;
			InputStamp		aStamp = null;
			
			InputStamp		DefaultStamp = null;
			
			for (int i=0;i<m_aInputStamps.Count && !bDone;i++)
			{
				aStamp = m_aInputStamps.Item(i);
				
				if (aStamp.HoldingLibCode == "~DEFAULT~")
				{
					DefaultStamp = aStamp;
					bDone = true;
				}
			}
			
			return DefaultStamp;
		}

		private void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs keyEvent)
		{
			// Alt combinations other than Alt+P and Alt+H reach this switch, but no format acts on
			// them.
			if (keyEvent.Alt && keyEvent.KeyCode != Keys.P && keyEvent.KeyCode != Keys.H)
			{
				switch (m_eLabelFormat)
				{
					case UtilityLib.Utility.LabelPrintFormat.SL4:
						break;
						
					case UtilityLib.Utility.LabelPrintFormat.SL6:
						break;
						
					case UtilityLib.Utility.LabelPrintFormat.SLB:
						break;
						
					case UtilityLib.Utility.LabelPrintFormat.SP1:
						break;
				}
			}
		}

		private void OnLoad(object sender, System.EventArgs e)
		{
			// Selecting the first code raises SelectedValueChanged, which stamps the editor text
			// before the dialog is first drawn.
			if (HoldingCode != null && HoldingCode.Items.Count > 0)
			{
				HoldingCode.SelectedIndex = 0;
			}
		}
    }
}
