/*
 * A modal dialog that edits label printing options: paper form, label format, print offsets and
 * their units, printing to a text file instead of a printer, a pocket tag text, and whether to
 * prompt for options. The constructor stores the caller's values in fields, the Load handler
 * copies them into the controls, and IDOK_Click validates the controls and writes them back into
 * the same fields. The caller then reads the fields through read-only properties. The m_bCanClose
 * flag links IDOK_Click to the Closing handler: a failed check clears it, and Closing then cancels
 * that one close so the user can correct the input.
 */
#region Using Directives

using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Linq;			// for Linq

using UtilityLib;				// For Utility class, ClientHelp
using DataLib;					// For table related classes
#endregion

namespace Connex
{
	/// <summary>
	/// Form to set label printing options
	/// </summary>
	internal class OptionsLabelPrintDlg : System.Windows.Forms.Form
	{
		protected AppDesktop m_App;

		/// <summary>
		/// Each option field holds the constructor's value until an OK click stores the control
		/// state into it. Cancel leaves them untouched.
		/// </summary>
		protected bool m_bPromptForOptions = true;
		protected UtilityLib.Utility.LabelPrintForm m_labelForm;
		protected UtilityLib.Utility.LabelPrintFormat m_labelFormat;
		protected UtilityLib.Utility.LabelPrintOffsetUnits m_labelUnits;
		protected string m_sLabelTopOffset = "0";
		protected string m_sLabelLeftOffset = "0";
		protected bool m_bLabelPrintToFile = false;
		protected string m_sLabelPrintToFile ="Labels.txt";
		protected string m_sLabelTagOnPocket ="";
		/// <summary>
		/// Callback raised by the alignment-label button. It may be null, in which case that button
		/// does nothing.
		/// </summary>
		private MacroEventLib.ApplyOptionsEventReceiver m_ApplyOptionsEventHandler;

		protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDCANCEL;
		protected System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox FormatGroupBox;
		private System.Windows.Forms.RadioButton SP1RadioButton;
		private System.Windows.Forms.RadioButton SL6RadioButton;
		private System.Windows.Forms.RadioButton SLBRadioButton;
		private System.Windows.Forms.RadioButton SL4RadioButton;
		private System.Windows.Forms.Label TagOnPocketLabelLabel;
		private System.Windows.Forms.TextBox TagOnPocketLabelEditBox;
		private System.Windows.Forms.Button AutoStampsButton;
		private System.Windows.Forms.Button LabelPrintToFileBrowseButton;
		private System.Windows.Forms.TextBox LabelOutputToTextFileEditBox;
		private System.Windows.Forms.CheckBox LabelPrintToFileCheckBox;
		private System.Windows.Forms.Button PrintAlignmentLabelButton;
		private System.Windows.Forms.CheckBox PromptForOptionsCheckBox;
		private System.Windows.Forms.GroupBox PrintOffsetsGroupBox;
		private System.Windows.Forms.GroupBox UnitsGroupBox;
		private System.Windows.Forms.RadioButton CentimetersOffsetRadioButton;
		private System.Windows.Forms.RadioButton InchesOffsetRadioButton;
		private System.Windows.Forms.TextBox LeftOffsetEditBox;
		private System.Windows.Forms.TextBox TopOffsetEditBox;
		private System.Windows.Forms.Label LeftLabel;
		private System.Windows.Forms.Label TopLabel;
		private System.Windows.Forms.GroupBox FormGroupBox;
		private System.Windows.Forms.RadioButton SheetRadioButton;
		private System.Windows.Forms.RadioButton ContinuousRadioButton;
		private System.Windows.Forms.ListBox PrintingPageLabelPrinterListbox;
		private System.Windows.Forms.Label PrintingPageLabelPrinterLabel;

		/// <summary>
		/// Cleared only by IDOK_Click on failed validation. The Closing handler consumes it, and
		/// Load sets it true initially.
		/// </summary>
		private bool m_bCanClose;

		/// <summary>Required designer variable.</summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent runs first so the controls exist. The values are only stored here
		/// and reach the controls in OptionsLabelPrintDlg_Load.
		/// </summary>
		public OptionsLabelPrintDlg(AppDesktop App, MacroEventLib.ApplyOptionsEventReceiver ApplyOptionsEventHandler,
			bool bPromptForOptions, UtilityLib.Utility.LabelPrintForm labelForm,
			UtilityLib.Utility.LabelPrintFormat labelFormat,  UtilityLib.Utility.LabelPrintOffsetUnits labelUnits,
			string sLabelTopOffset, string sLabelLeftOffset, bool bLabelPrintToFile, string sLabelPrintToFile, string sLabelTagOnPocket)
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			m_App = App;
			m_ApplyOptionsEventHandler = ApplyOptionsEventHandler;
			m_bPromptForOptions = bPromptForOptions;
			m_labelForm = labelForm;
			m_labelFormat = labelFormat;
			m_labelUnits = labelUnits;
			m_sLabelTopOffset = sLabelTopOffset;
			m_sLabelLeftOffset = sLabelLeftOffset;
			m_bLabelPrintToFile = bLabelPrintToFile;
			m_sLabelPrintToFile = sLabelPrintToFile;
			m_sLabelTagOnPocket = sLabelTagOnPocket;
		}

		/// <summary> Clean up any resources being used.</summary>
		protected override void Dispose(bool disposing)
		{
			// The designer container is disposed only on an explicit Dispose. The base call still
			// runs in both cases.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary> Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsLabelPrintDlg));
			this.IDHELP = new System.Windows.Forms.Button();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.IDOK = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.FormatGroupBox = new System.Windows.Forms.GroupBox();
			this.SP1RadioButton = new System.Windows.Forms.RadioButton();
			this.SL6RadioButton = new System.Windows.Forms.RadioButton();
			this.SLBRadioButton = new System.Windows.Forms.RadioButton();
			this.SL4RadioButton = new System.Windows.Forms.RadioButton();
			this.TagOnPocketLabelLabel = new System.Windows.Forms.Label();
			this.TagOnPocketLabelEditBox = new System.Windows.Forms.TextBox();
			this.AutoStampsButton = new System.Windows.Forms.Button();
			this.LabelPrintToFileBrowseButton = new System.Windows.Forms.Button();
			this.LabelOutputToTextFileEditBox = new System.Windows.Forms.TextBox();
			this.LabelPrintToFileCheckBox = new System.Windows.Forms.CheckBox();
			this.PrintAlignmentLabelButton = new System.Windows.Forms.Button();
			this.PromptForOptionsCheckBox = new System.Windows.Forms.CheckBox();
			this.PrintOffsetsGroupBox = new System.Windows.Forms.GroupBox();
			this.UnitsGroupBox = new System.Windows.Forms.GroupBox();
			this.CentimetersOffsetRadioButton = new System.Windows.Forms.RadioButton();
			this.InchesOffsetRadioButton = new System.Windows.Forms.RadioButton();
			this.LeftOffsetEditBox = new System.Windows.Forms.TextBox();
			this.TopOffsetEditBox = new System.Windows.Forms.TextBox();
			this.LeftLabel = new System.Windows.Forms.Label();
			this.TopLabel = new System.Windows.Forms.Label();
			this.FormGroupBox = new System.Windows.Forms.GroupBox();
			this.SheetRadioButton = new System.Windows.Forms.RadioButton();
			this.ContinuousRadioButton = new System.Windows.Forms.RadioButton();
			this.PrintingPageLabelPrinterListbox = new System.Windows.Forms.ListBox();
			this.PrintingPageLabelPrinterLabel = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.FormatGroupBox.SuspendLayout();
			this.PrintOffsetsGroupBox.SuspendLayout();
			this.UnitsGroupBox.SuspendLayout();
			this.FormGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// IDHELP
			// 
			resources.ApplyResources(this.IDHELP, "IDHELP");
			this.IDHELP.Cursor = System.Windows.Forms.Cursors.Default;
			this.IDHELP.Name = "IDHELP";
			this.IDHELP.Click += new System.EventHandler(this.IDHELP_Click);
			// 
			// IDCANCEL
			// 
			resources.ApplyResources(this.IDCANCEL, "IDCANCEL");
			this.IDCANCEL.Cursor = System.Windows.Forms.Cursors.Default;
			this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.IDCANCEL.Name = "IDCANCEL";
			// 
			// IDOK
			// 
			resources.ApplyResources(this.IDOK, "IDOK");
			this.IDOK.Cursor = System.Windows.Forms.Cursors.Default;
			this.IDOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.IDOK.Name = "IDOK";
			this.IDOK.Click += new System.EventHandler(this.IDOK_Click);
			// Mono closes a modal form as soon as a button sets its DialogResult, before the button's Click handlers;
			// OK's result is set after IDOK_Click instead, so the Closing handler sees its flag as on .NET;
			// and a dialog shown again starts with no result, as ShowDialog gives it on .NET.
			this.IDOK.DialogResult = System.Windows.Forms.DialogResult.None;
			this.IDOK.Click += delegate { if (this.DialogResult == System.Windows.Forms.DialogResult.None) this.DialogResult = System.Windows.Forms.DialogResult.OK; };
			this.VisibleChanged += delegate { if (this.Visible) this.DialogResult = System.Windows.Forms.DialogResult.None; };
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.IDHELP);
			this.panel1.Controls.Add(this.IDOK);
			this.panel1.Controls.Add(this.IDCANCEL);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// FormatGroupBox
			// 
			resources.ApplyResources(this.FormatGroupBox, "FormatGroupBox");
			this.FormatGroupBox.Controls.Add(this.SP1RadioButton);
			this.FormatGroupBox.Controls.Add(this.SL6RadioButton);
			this.FormatGroupBox.Controls.Add(this.SLBRadioButton);
			this.FormatGroupBox.Controls.Add(this.SL4RadioButton);
			this.FormatGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.FormatGroupBox.Name = "FormatGroupBox";
			this.FormatGroupBox.TabStop = false;
			// 
			// SP1RadioButton
			// 
			resources.ApplyResources(this.SP1RadioButton, "SP1RadioButton");
			this.SP1RadioButton.Name = "SP1RadioButton";
			// 
			// SL6RadioButton
			// 
			resources.ApplyResources(this.SL6RadioButton, "SL6RadioButton");
			this.SL6RadioButton.Name = "SL6RadioButton";
			// 
			// SLBRadioButton
			// 
			resources.ApplyResources(this.SLBRadioButton, "SLBRadioButton");
			this.SLBRadioButton.Name = "SLBRadioButton";
			// 
			// SL4RadioButton
			// 
			resources.ApplyResources(this.SL4RadioButton, "SL4RadioButton");
			this.SL4RadioButton.Checked = true;
			this.SL4RadioButton.Name = "SL4RadioButton";
			this.SL4RadioButton.TabStop = true;
			// 
			// TagOnPocketLabelLabel
			// 
			resources.ApplyResources(this.TagOnPocketLabelLabel, "TagOnPocketLabelLabel");
			this.TagOnPocketLabelLabel.Name = "TagOnPocketLabelLabel";
			// 
			// TagOnPocketLabelEditBox
			// 
			resources.ApplyResources(this.TagOnPocketLabelEditBox, "TagOnPocketLabelEditBox");
			this.TagOnPocketLabelEditBox.Name = "TagOnPocketLabelEditBox";
			// 
			// AutoStampsButton
			// 
			resources.ApplyResources(this.AutoStampsButton, "AutoStampsButton");
			this.AutoStampsButton.Name = "AutoStampsButton";
			this.AutoStampsButton.Click += new System.EventHandler(this.AutoStampsButton_Click);
			// 
			// LabelPrintToFileBrowseButton
			// 
			resources.ApplyResources(this.LabelPrintToFileBrowseButton, "LabelPrintToFileBrowseButton");
			this.LabelPrintToFileBrowseButton.Name = "LabelPrintToFileBrowseButton";
			this.LabelPrintToFileBrowseButton.Click += new System.EventHandler(this.LabelPrintToFileBrowseButton_Click);
			// 
			// LabelOutputToTextFileEditBox
			// 
			resources.ApplyResources(this.LabelOutputToTextFileEditBox, "LabelOutputToTextFileEditBox");
			this.LabelOutputToTextFileEditBox.Name = "LabelOutputToTextFileEditBox";
			// 
			// LabelPrintToFileCheckBox
			// 
			resources.ApplyResources(this.LabelPrintToFileCheckBox, "LabelPrintToFileCheckBox");
			this.LabelPrintToFileCheckBox.Name = "LabelPrintToFileCheckBox";
			this.LabelPrintToFileCheckBox.CheckedChanged += new System.EventHandler(this.LabelPrintToFileCheckBox_CheckedChanged);
			// 
			// PrintAlignmentLabelButton
			// 
			resources.ApplyResources(this.PrintAlignmentLabelButton, "PrintAlignmentLabelButton");
			this.PrintAlignmentLabelButton.Name = "PrintAlignmentLabelButton";
			this.PrintAlignmentLabelButton.Click += new System.EventHandler(this.PrintAlignmentLabelButton_Click);
			// 
			// PromptForOptionsCheckBox
			// 
			resources.ApplyResources(this.PromptForOptionsCheckBox, "PromptForOptionsCheckBox");
			this.PromptForOptionsCheckBox.Name = "PromptForOptionsCheckBox";
			// 
			// PrintOffsetsGroupBox
			// 
			resources.ApplyResources(this.PrintOffsetsGroupBox, "PrintOffsetsGroupBox");
			this.PrintOffsetsGroupBox.Controls.Add(this.UnitsGroupBox);
			this.PrintOffsetsGroupBox.Controls.Add(this.LeftOffsetEditBox);
			this.PrintOffsetsGroupBox.Controls.Add(this.TopOffsetEditBox);
			this.PrintOffsetsGroupBox.Controls.Add(this.LeftLabel);
			this.PrintOffsetsGroupBox.Controls.Add(this.TopLabel);
			this.PrintOffsetsGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.PrintOffsetsGroupBox.Name = "PrintOffsetsGroupBox";
			this.PrintOffsetsGroupBox.TabStop = false;
			// 
			// UnitsGroupBox
			// 
			resources.ApplyResources(this.UnitsGroupBox, "UnitsGroupBox");
			this.UnitsGroupBox.Controls.Add(this.CentimetersOffsetRadioButton);
			this.UnitsGroupBox.Controls.Add(this.InchesOffsetRadioButton);
			this.UnitsGroupBox.Name = "UnitsGroupBox";
			this.UnitsGroupBox.TabStop = false;
			// 
			// CentimetersOffsetRadioButton
			// 
			resources.ApplyResources(this.CentimetersOffsetRadioButton, "CentimetersOffsetRadioButton");
			this.CentimetersOffsetRadioButton.Name = "CentimetersOffsetRadioButton";
			// 
			// InchesOffsetRadioButton
			// 
			resources.ApplyResources(this.InchesOffsetRadioButton, "InchesOffsetRadioButton");
			this.InchesOffsetRadioButton.Checked = true;
			this.InchesOffsetRadioButton.Name = "InchesOffsetRadioButton";
			this.InchesOffsetRadioButton.TabStop = true;
			// 
			// LeftOffsetEditBox
			// 
			resources.ApplyResources(this.LeftOffsetEditBox, "LeftOffsetEditBox");
			this.LeftOffsetEditBox.Name = "LeftOffsetEditBox";
			// 
			// TopOffsetEditBox
			// 
			resources.ApplyResources(this.TopOffsetEditBox, "TopOffsetEditBox");
			this.TopOffsetEditBox.Name = "TopOffsetEditBox";
			// 
			// LeftLabel
			// 
			resources.ApplyResources(this.LeftLabel, "LeftLabel");
			this.LeftLabel.Name = "LeftLabel";
			// 
			// TopLabel
			// 
			resources.ApplyResources(this.TopLabel, "TopLabel");
			this.TopLabel.Name = "TopLabel";
			// 
			// FormGroupBox
			// 
			resources.ApplyResources(this.FormGroupBox, "FormGroupBox");
			this.FormGroupBox.Controls.Add(this.SheetRadioButton);
			this.FormGroupBox.Controls.Add(this.ContinuousRadioButton);
			this.FormGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.FormGroupBox.Name = "FormGroupBox";
			this.FormGroupBox.TabStop = false;
			// 
			// SheetRadioButton
			// 
			resources.ApplyResources(this.SheetRadioButton, "SheetRadioButton");
			this.SheetRadioButton.Checked = true;
			this.SheetRadioButton.Name = "SheetRadioButton";
			this.SheetRadioButton.TabStop = true;
			// 
			// ContinuousRadioButton
			// 
			resources.ApplyResources(this.ContinuousRadioButton, "ContinuousRadioButton");
			this.ContinuousRadioButton.Name = "ContinuousRadioButton";
			this.ContinuousRadioButton.CheckedChanged += new System.EventHandler(this.ContinuousRadioButton_CheckedChanged);
			// 
			// PrintingPageLabelPrinterListbox
			// 
			resources.ApplyResources(this.PrintingPageLabelPrinterListbox, "PrintingPageLabelPrinterListbox");
			this.PrintingPageLabelPrinterListbox.Name = "PrintingPageLabelPrinterListbox";
			this.PrintingPageLabelPrinterListbox.SelectedIndexChanged += new System.EventHandler(this.PrintingPageLabelPrinterListbox_SelectedIndexChanged);
			// 
			// PrintingPageLabelPrinterLabel
			// 
			resources.ApplyResources(this.PrintingPageLabelPrinterLabel, "PrintingPageLabelPrinterLabel");
			this.PrintingPageLabelPrinterLabel.Name = "PrintingPageLabelPrinterLabel";
			// 
			// OptionsLabelPrintDlg
			// 
			this.AcceptButton = this.IDOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.IDCANCEL;
			this.Controls.Add(this.TagOnPocketLabelLabel);
			this.Controls.Add(this.TagOnPocketLabelEditBox);
			this.Controls.Add(this.LabelOutputToTextFileEditBox);
			this.Controls.Add(this.AutoStampsButton);
			this.Controls.Add(this.LabelPrintToFileBrowseButton);
			this.Controls.Add(this.LabelPrintToFileCheckBox);
			this.Controls.Add(this.PrintAlignmentLabelButton);
			this.Controls.Add(this.PromptForOptionsCheckBox);
			this.Controls.Add(this.PrintOffsetsGroupBox);
			this.Controls.Add(this.FormGroupBox);
			this.Controls.Add(this.PrintingPageLabelPrinterListbox);
			this.Controls.Add(this.PrintingPageLabelPrinterLabel);
			this.Controls.Add(this.FormatGroupBox);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptionsLabelPrintDlg";
			this.ShowInTaskbar = false;
			this.Tag = "OptionsLabelPrintDlg";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.OptionsLabelPrintDlg_Closing);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OptionsLabelPrintDlg_HelpRequested);
			this.Load += new System.EventHandler(this.OptionsLabelPrintDlg_Load);
			this.panel1.ResumeLayout(false);
			this.FormatGroupBox.ResumeLayout(false);
			this.PrintOffsetsGroupBox.ResumeLayout(false);
			this.PrintOffsetsGroupBox.PerformLayout();
			this.UnitsGroupBox.ResumeLayout(false);
			this.FormGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Pushes the stored options into the controls, then sets which controls are enabled from
		/// the print-to-file and paper form choices.
		/// </summary>
		private void OptionsLabelPrintDlg_Load(object sender, System.EventArgs e)
		{
			PromptForOptionsCheckBox.Checked = m_bPromptForOptions;

			// Any value other than Continuous, including unknown ones, shows as Sheet.
			// PromptForOptionsCheckBox.Enabled set here can be overridden by the print-to-file
			// block below.
			switch (m_labelForm)
			{
				case UtilityLib.Utility.LabelPrintForm.Continuous:
					ContinuousRadioButton.Checked = true;
					PromptForOptionsCheckBox.Enabled = false;
					SheetRadioButton.Checked = false;
					break;
				case UtilityLib.Utility.LabelPrintForm.Sheet:
				default:
					ContinuousRadioButton.Checked = false;
					PromptForOptionsCheckBox.Enabled = true;
					SheetRadioButton.Checked = true;
					break;
			}

			// Unknown formats fall back to SL4, matching the designer default and the fallback in
			// IDOK_Click.
			switch (m_labelFormat)
			{
				case UtilityLib.Utility.LabelPrintFormat.SL6:
					SL4RadioButton.Checked = false;
					SL6RadioButton.Checked = true;
					SLBRadioButton.Checked = false;
					SP1RadioButton.Checked = false;
					break;
				case UtilityLib.Utility.LabelPrintFormat.SLB:
					SL4RadioButton.Checked = false;
					SL6RadioButton.Checked = false;
					SLBRadioButton.Checked = true;
					SP1RadioButton.Checked = false;
					break;
				case UtilityLib.Utility.LabelPrintFormat.SP1:
					SL4RadioButton.Checked = false;
					SL6RadioButton.Checked = false;
					SLBRadioButton.Checked = false;
					SP1RadioButton.Checked = true;
					break;
				case UtilityLib.Utility.LabelPrintFormat.SL4:
				default:
					SL4RadioButton.Checked = true;
					SL6RadioButton.Checked = false;
					SLBRadioButton.Checked = false;
					SP1RadioButton.Checked = false;
					break;
			}

			// Unknown units fall back to Inches, matching the designer default.
			switch (m_labelUnits)
			{
				case UtilityLib.Utility.LabelPrintOffsetUnits.Inches:
					InchesOffsetRadioButton.Checked = true;
					CentimetersOffsetRadioButton.Checked = false;
					break;
				case UtilityLib.Utility.LabelPrintOffsetUnits.Centimeters:
					InchesOffsetRadioButton.Checked = false;
					CentimetersOffsetRadioButton.Checked = true;
					break;
				default:
					InchesOffsetRadioButton.Checked = true;
					CentimetersOffsetRadioButton.Checked = false;
					break;
			}

			TopOffsetEditBox.Text = m_sLabelTopOffset;
			LeftOffsetEditBox.Text = m_sLabelLeftOffset;

			// If this changes Checked from false to true, LabelPrintToFileCheckBox_CheckedChanged
			// also fires. The block below repeats its enabling so the same state results when no
			// event fires.
			LabelPrintToFileCheckBox.Checked = m_bLabelPrintToFile;
			LabelOutputToTextFileEditBox.Text = m_sLabelPrintToFile;

			TagOnPocketLabelEditBox.Text = m_sLabelTagOnPocket;

			// When printing to a file, only the file name controls stay active. The paper form,
			// alignment, prompt and offset controls are all disabled.
			if (LabelPrintToFileCheckBox.Checked)
			{
				LabelPrintToFileBrowseButton.Enabled = true;
				LabelOutputToTextFileEditBox.Enabled = true;

				FormGroupBox.Enabled = false;
				ContinuousRadioButton.Enabled = false;
				SheetRadioButton.Enabled = false;

				PrintAlignmentLabelButton.Enabled = false;
				PromptForOptionsCheckBox.Enabled = false;

				PrintOffsetsGroupBox.Enabled = false;
				TopLabel.Enabled = false;
				TopOffsetEditBox.Enabled = false;
				LeftLabel.Enabled = false;
				LeftOffsetEditBox.Enabled = false;
				UnitsGroupBox.Enabled = false;
				InchesOffsetRadioButton.Enabled = false;
				CentimetersOffsetRadioButton.Enabled = false;
			}
			else
			{
				LabelPrintToFileBrowseButton.Enabled = false;
				LabelOutputToTextFileEditBox.Enabled = false;

				FormGroupBox.Enabled = true;
				ContinuousRadioButton.Enabled = true;
				SheetRadioButton.Enabled = true;

				PrintAlignmentLabelButton.Enabled = true;
				PromptForOptionsCheckBox.Enabled = true;

				PrintOffsetsGroupBox.Enabled = true;
				TopLabel.Enabled = true;
				TopOffsetEditBox.Enabled = true;
				LeftLabel.Enabled = true;
				LeftOffsetEditBox.Enabled = true;
				UnitsGroupBox.Enabled = true;
				InchesOffsetRadioButton.Enabled = true;
				CentimetersOffsetRadioButton.Enabled = true;

				// Prompting is only offered for sheet labels. For example, Continuous with file
				// output off ends with the check box disabled even though it was just enabled
				// above.
				if (ContinuousRadioButton.Checked == true)
				{
					PromptForOptionsCheckBox.Enabled = false;
				}
			}
			m_bCanClose = true;
		}

		/// <summary>
		/// Each of these properties returns the constructor's value unless an OK click passed
		/// validation. The offsets stay as the raw text the user typed.
		/// </summary>
		public bool PromptForOptions
		{
			get
			{
				return m_bPromptForOptions;
			}
		}

		public UtilityLib.Utility.LabelPrintForm LabelForm
		{
			get
			{
				return m_labelForm;
			}
		}

		public UtilityLib.Utility.LabelPrintFormat LabelFormat
		{
			get
			{
				return m_labelFormat;
			}
		}

		public UtilityLib.Utility.LabelPrintOffsetUnits LabelUnits
		{
			get
			{
				return m_labelUnits;
			}
		}

		public string LabelTopOffset
		{
			get
			{
				return m_sLabelTopOffset;
			}
		}

		public string LabelLeftOffset
		{
			get
			{
				return m_sLabelLeftOffset;
			}
		}

		public bool LabelPrintToFile
		{
			get
			{
				return m_bLabelPrintToFile;
			}
		}

		public string LabelPrintToFileName
		{
			get
			{
				return m_sLabelPrintToFile;
			}
		}

		public string LabelTagOnPocket
		{
			get
			{
				return m_sLabelTagOnPocket;
			}
		}

		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			// The help topic key is the form's Tag, set in InitializeComponent.
			ClientHelp.ShowContextHelp(this, this.Tag.ToString());
		}

		private void OptionsLabelPrintDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			ClientHelp.ShowContextHelp(this, this.Tag.ToString());
			// Marking the event handled stops it from being passed on to the parent control.
			hlpevent.Handled=true;
		}

		/// <summary>
		/// Validates the input and, on success, stores the control state into the option fields. If
		/// a check fails, it clears m_bCanClose so OptionsLabelPrintDlg_Closing keeps the dialog
		/// open.
		/// </summary>
		private void IDOK_Click(object sender, System.EventArgs e)
		{
			if (LabelPrintToFileCheckBox.Checked == true)
			{
				// An empty file name is rejected only while print-to-file is checked. The rest of
				// the method is then skipped because m_bCanClose is false.
				if (LabelOutputToTextFileEditBox.Text == "")
				{
					// A valid filename is required.  Please enter a filename
					m_bCanClose = false;
					string sMsg = AppDesktop.m_MessageResourceMgr.GetString("OptionsPrintPageMissingLabelFile",
						AppDesktop.m_ci);
					string sTitle = AppDesktop.m_MessageResourceMgr.GetString("Error",
						AppDesktop.m_ci);
					MessageBox.Show((IWin32Window)this, sMsg, sTitle, 
						MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}

			if (m_bCanClose)
			{
				// Radio states are read back into enums. If no button in a group is checked, the
				// values fall back to Sheet, SL4 and Inches.
				if (ContinuousRadioButton.Checked == true)
				{
					m_labelForm = UtilityLib.Utility.LabelPrintForm.Continuous;
				}
				else
				{
					m_labelForm = UtilityLib.Utility.LabelPrintForm.Sheet;
				}

				if (SL4RadioButton.Checked == true)
				{
					m_labelFormat = UtilityLib.Utility.LabelPrintFormat.SL4;
				}
				else if (SL6RadioButton.Checked == true)
				{
					m_labelFormat = UtilityLib.Utility.LabelPrintFormat.SL6;
				}
				else if (SLBRadioButton.Checked == true)
				{
					m_labelFormat = UtilityLib.Utility.LabelPrintFormat.SLB;
				}
				else if (SP1RadioButton.Checked == true)
				{
					m_labelFormat = UtilityLib.Utility.LabelPrintFormat.SP1;
				}
				else
				{
					m_labelFormat = UtilityLib.Utility.LabelPrintFormat.SL4;
				}

				if (InchesOffsetRadioButton.Checked == true)
				{
					m_labelUnits = UtilityLib.Utility.LabelPrintOffsetUnits.Inches;
				}
				else if (CentimetersOffsetRadioButton.Checked == true)
				{
					m_labelUnits = UtilityLib.Utility.LabelPrintOffsetUnits.Centimeters;
				}
				else
				{
					m_labelUnits = UtilityLib.Utility.LabelPrintOffsetUnits.Inches;
				}

				m_sLabelTopOffset = TopOffsetEditBox.Text;
				m_sLabelLeftOffset = LeftOffsetEditBox.Text;

				// Verify Top and Left offset values
				Point userOffsetPoint;
				// The offsets are checked even when print-to-file has their boxes disabled. On
				// failure, the form, format, units and offset fields above already hold the new
				// values, while the file, tag and prompt fields keep their old ones.
				if (Utility.ConvertUserOffset(m_sLabelLeftOffset, m_sLabelTopOffset,
						m_labelUnits, out userOffsetPoint) == false)
				{
					string sMsg = AppDesktop.m_MessageResourceMgr.GetString("OptionsPrintPageBadPrintingOffsets",
						AppDesktop.m_ci);
					string sTitle = AppDesktop.m_MessageResourceMgr.GetString("Error",
						AppDesktop.m_ci);
					MessageBox.Show((IWin32Window)this, sMsg, sTitle, 
						MessageBoxButtons.OK, MessageBoxIcon.Stop);
					m_bCanClose = false;
					return;
				}

				m_bLabelPrintToFile = LabelPrintToFileCheckBox.Checked;
				m_sLabelPrintToFile = LabelOutputToTextFileEditBox.Text;

				m_sLabelTagOnPocket = TagOnPocketLabelEditBox.Text;

				m_bPromptForOptions = PromptForOptionsCheckBox.Checked;
			}
		}

		private void AutoStampsButton_Click(object sender, System.EventArgs e)
		{
			// The auto-stamps dialog is shown modally over this one, and its result is not used
			// here.
			OptionsDefineAutoStampsDlg dlgOptDefineAutoStamps = new OptionsDefineAutoStampsDlg(m_App);
			dlgOptDefineAutoStamps.ShowDialog(this);
		}

		private void PrintAlignmentLabelButton_Click(object sender, System.EventArgs e)
		{
			// Invoke the event
			if (m_ApplyOptionsEventHandler != null)
			{
				// The callback gets this dialog as sender and a fresh ApplyEventArgs built with
				// true.
				MacroEventLib.ApplyEventArgs e1 =
					new MacroEventLib.ApplyEventArgs(true);
				m_ApplyOptionsEventHandler(this, e1);
			}
		}

		private void LabelPrintToFileBrowseButton_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.OpenFileDialog OpenFileDlg = new OpenFileDialog();
			// CheckFileExists is false, so the user can name a file that does not exist yet.
			OpenFileDlg.CheckFileExists=false;
			OpenFileDlg.Filter = "Text files (*.txt)|*.txt";
			OpenFileDlg.InitialDirectory = AppDesktop.AppDataPath;
			OpenFileDlg.FileName =
				AppDesktop.m_MessageResourceMgr.GetString("LabelPrintToFileDefaultFilename",
							AppDesktop.m_ci);
			OpenFileDlg.Title =
				AppDesktop.m_MessageResourceMgr.GetString("LabelPrintFileOpenDlgTitle",
							AppDesktop.m_ci);
			// An existing entry overrides the default folder and name. For example, a relative
			// "Labels.txt" is resolved by FileInfo against the current directory.
			if (LabelOutputToTextFileEditBox.Text != "")
			{
				FileInfo theFileInfo = new FileInfo(LabelOutputToTextFileEditBox.Text);
				OpenFileDlg.InitialDirectory = theFileInfo.DirectoryName;
				OpenFileDlg.FileName = theFileInfo.Name;
			}

			// This file dialog is shown without an owner. Cancelling it leaves the edit box
			// unchanged.
			if (OpenFileDlg.ShowDialog() == DialogResult.OK)
			{
				LabelOutputToTextFileEditBox.Text = OpenFileDlg.FileName;
			}
		}

		/// <summary>
		/// Fires when Continuous is checked and when it is cleared by choosing Sheet. Print-to-file
		/// is not checked here because both radios are disabled while it is on.
		/// </summary>
		private void ContinuousRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if (ContinuousRadioButton.Checked)
			{
				PromptForOptionsCheckBox.Enabled = false;
			}
			else
			{
				PromptForOptionsCheckBox.Enabled = true;
			}
		}

		/// <summary>
		/// Same enabling rules as the block in OptionsLabelPrintDlg_Load. Changes to one must be
		/// mirrored in the other.
		/// </summary>
		private void LabelPrintToFileCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			if (LabelPrintToFileCheckBox.Checked)
			{
				LabelPrintToFileBrowseButton.Enabled = true;
				LabelOutputToTextFileEditBox.Enabled = true;

				FormGroupBox.Enabled = false;
				ContinuousRadioButton.Enabled = false;
				SheetRadioButton.Enabled = false;

				PrintAlignmentLabelButton.Enabled = false;
				PromptForOptionsCheckBox.Enabled = false;

				PrintOffsetsGroupBox.Enabled = false;
				TopLabel.Enabled = false;
				TopOffsetEditBox.Enabled = false;
				LeftLabel.Enabled = false;
				LeftOffsetEditBox.Enabled = false;
				UnitsGroupBox.Enabled = false;
				InchesOffsetRadioButton.Enabled = false;
				CentimetersOffsetRadioButton.Enabled = false;
			}
			else
			{
				LabelPrintToFileBrowseButton.Enabled = false;
				LabelOutputToTextFileEditBox.Enabled = false;

				FormGroupBox.Enabled = true;
				ContinuousRadioButton.Enabled = true;
				SheetRadioButton.Enabled = true;

				PrintAlignmentLabelButton.Enabled = true;
				PromptForOptionsCheckBox.Enabled = true;

				PrintOffsetsGroupBox.Enabled = true;
				TopLabel.Enabled = true;
				TopOffsetEditBox.Enabled = true;
				LeftLabel.Enabled = true;
				LeftOffsetEditBox.Enabled = true;
				UnitsGroupBox.Enabled = true;
				InchesOffsetRadioButton.Enabled = true;
				CentimetersOffsetRadioButton.Enabled = true;

				if (ContinuousRadioButton.Checked == true)
				{
					PromptForOptionsCheckBox.Enabled = false;
				}
			}
		}

		private void PrintingPageLabelPrinterListbox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Not used
		}

		/// <summary>
		/// Cancels only one close after a failed OK. Resetting the flag lets the next close
		/// attempt, such as Cancel, succeed.
		/// </summary>
		private void OptionsLabelPrintDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (m_bCanClose == false)
			{
				m_bCanClose = true;
				e.Cancel = true;
			}
		}
	}
}
