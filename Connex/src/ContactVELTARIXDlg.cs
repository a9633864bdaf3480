/*
 * A modal form gathers the user's name, phone, email, message type, recipient, call-back and copy
 * choices, and the message text, then hands them to the caller through read-only properties that
 * read the controls directly. On Load it sizes the text-box fonts from the record font option and
 * sets default choices. GetSettings then replaces those choices with stored dialog settings,
 * decrypting the contact fields, and EnableButtons decides whether OK is available. Each edit to
 * name, phone, email or message re-runs EnableButtons. Clicking OK runs ValidateForm. If it
 * passes, SaveSettings writes every choice back. If it fails, m_bCanClose is cleared so the
 * Closing handler cancels the close once.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
using System.Reflection;
using DataLib;
using OptionsLib;
using UtilityLib;
using CatRecordLib;
using KeymapsLib;
using System.Management;
using ListLib;
using System.Text;
using Z3950SearchLib;
using LabelEditorLib;
using Remoting;
using ALAPickCtrlLib;
using LABELPRINTERLib;
using LABELEDITORLib;
using MacroEventLib;
using TemplateEditor;

namespace Connex
{
	/// <summary>
	/// Summary description for ContactVELTARIXDlg.
	/// </summary>
	internal class ContactVELTARIXDlg : System.Windows.Forms.Form
	{
		#region Dialog Controls

		protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDCANCEL;
		protected System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.RadioButton CopyNoRadioButton;
		private System.Windows.Forms.RadioButton CopyYesRadioButton;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.RadioButton SupportPhoneNoRadioButton;
		private System.Windows.Forms.RadioButton SupportPhoneYesRadioButton;
		private System.Windows.Forms.Label MaySupportPhoneLabel;
		private System.Windows.Forms.Label SendCopyEmailLabel;
		private System.Windows.Forms.Label TypeMsgLabel;
		private System.Windows.Forms.TextBox MessageTextBox;
		private System.Windows.Forms.GroupBox RecipientGroupBox;
		private System.Windows.Forms.TextBox AnyEmailTextBox;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RadioButton SendToVELTARIXSupportRadioButton;
		private System.Windows.Forms.RadioButton SendToAnyEmailAddressRadioButton;
		private System.Windows.Forms.GroupBox TypeOfMsgGroupBox;
		private System.Windows.Forms.RadioButton ProblemRadioButton;
		private System.Windows.Forms.RadioButton SuggestionRadioButton;
		private System.Windows.Forms.GroupBox ContactInfoGroupBox;
		private System.Windows.Forms.TextBox ContactPhoneTextBox;
		private System.Windows.Forms.Label ContactPhoneLabel;
		private System.Windows.Forms.Label EmailAddressLabel;
		private System.Windows.Forms.TextBox ContactEmailAddressTextBox;
		private System.Windows.Forms.TextBox ContactNameTextBox;
		private System.Windows.Forms.Label ContactNameLabel;
		private System.Windows.Forms.LinkLabel ProblemsAndTroubleshootingLink;
		private System.Windows.Forms.Label HavingProblemsLabel;
		private System.ComponentModel.Container components = null;
		#endregion

		#region Local Variables
		/// <summary>
		/// Culture used for resource lookups. It is copied from AppDesktop.m_ci in every
		/// constructor call, and because it is static, all instances share the latest value.
		/// </summary>
		private static System.Globalization.CultureInfo	CI;
		/// <summary>
		/// Created in the Load handler. ValidateForm reads message strings through it, so it is
		/// only usable once Load has run.
		/// </summary>
		private static System.Resources.ResourceManager m_MessageStringsResourceMgr;
		private static System.Resources.ResourceManager m_DialogResourceMgr;
		private AppDesktop m_App;
		/// <summary>
		/// One-shot veto: when false, the next Closing event is cancelled and the flag is set back
		/// to true.
		/// </summary>
		private bool m_bCanClose = true;
		#endregion

		#region Constructor
		/// <summary>
		/// The parent supplies the options (record font) and the settings store that Load,
		/// GetSettings and SaveSettings use.
		/// </summary>
		public ContactVELTARIXDlg(AppDesktop parentForm)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_App = parentForm;
			CI = AppDesktop.m_ci;
		}
		#endregion

		#region Form Initialization
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContactVELTARIXDlg));
			this.IDHELP = new System.Windows.Forms.Button();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.IDOK = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.CopyNoRadioButton = new System.Windows.Forms.RadioButton();
			this.CopyYesRadioButton = new System.Windows.Forms.RadioButton();
			this.panel3 = new System.Windows.Forms.Panel();
			this.SupportPhoneNoRadioButton = new System.Windows.Forms.RadioButton();
			this.SupportPhoneYesRadioButton = new System.Windows.Forms.RadioButton();
			this.MaySupportPhoneLabel = new System.Windows.Forms.Label();
			this.SendCopyEmailLabel = new System.Windows.Forms.Label();
			this.TypeMsgLabel = new System.Windows.Forms.Label();
			this.MessageTextBox = new System.Windows.Forms.TextBox();
			this.RecipientGroupBox = new System.Windows.Forms.GroupBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.SendToVELTARIXSupportRadioButton = new System.Windows.Forms.RadioButton();
			this.SendToAnyEmailAddressRadioButton = new System.Windows.Forms.RadioButton();
			this.AnyEmailTextBox = new System.Windows.Forms.TextBox();
			this.TypeOfMsgGroupBox = new System.Windows.Forms.GroupBox();
			this.ProblemRadioButton = new System.Windows.Forms.RadioButton();
			this.SuggestionRadioButton = new System.Windows.Forms.RadioButton();
			this.ProblemsAndTroubleshootingLink = new System.Windows.Forms.LinkLabel();
			this.HavingProblemsLabel = new System.Windows.Forms.Label();
			this.ContactInfoGroupBox = new System.Windows.Forms.GroupBox();
			this.ContactPhoneTextBox = new System.Windows.Forms.TextBox();
			this.ContactPhoneLabel = new System.Windows.Forms.Label();
			this.EmailAddressLabel = new System.Windows.Forms.Label();
			this.ContactEmailAddressTextBox = new System.Windows.Forms.TextBox();
			this.ContactNameTextBox = new System.Windows.Forms.TextBox();
			this.ContactNameLabel = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel3.SuspendLayout();
			this.RecipientGroupBox.SuspendLayout();
			this.panel2.SuspendLayout();
			this.TypeOfMsgGroupBox.SuspendLayout();
			this.ContactInfoGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// IDHELP
			// 
			resources.ApplyResources(this.IDHELP, "IDHELP");
			this.IDHELP.Name = "IDHELP";
			this.IDHELP.Click += new System.EventHandler(this.IDHELP_Click);
			// 
			// IDCANCEL
			// 
			resources.ApplyResources(this.IDCANCEL, "IDCANCEL");
			this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.IDCANCEL.Name = "IDCANCEL";
			// 
			// IDOK
			// 
			resources.ApplyResources(this.IDOK, "IDOK");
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
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.IDHELP);
			this.panel1.Controls.Add(this.IDCANCEL);
			this.panel1.Controls.Add(this.IDOK);
			this.panel1.Name = "panel1";
			// 
			// panel4
			// 
			resources.ApplyResources(this.panel4, "panel4");
			this.panel4.Controls.Add(this.CopyNoRadioButton);
			this.panel4.Controls.Add(this.CopyYesRadioButton);
			this.panel4.Name = "panel4";
			// 
			// CopyNoRadioButton
			// 
			resources.ApplyResources(this.CopyNoRadioButton, "CopyNoRadioButton");
			this.CopyNoRadioButton.Name = "CopyNoRadioButton";
			// 
			// CopyYesRadioButton
			// 
			resources.ApplyResources(this.CopyYesRadioButton, "CopyYesRadioButton");
			this.CopyYesRadioButton.Name = "CopyYesRadioButton";
			// 
			// panel3
			// 
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Controls.Add(this.SupportPhoneNoRadioButton);
			this.panel3.Controls.Add(this.SupportPhoneYesRadioButton);
			this.panel3.Name = "panel3";
			// 
			// SupportPhoneNoRadioButton
			// 
			resources.ApplyResources(this.SupportPhoneNoRadioButton, "SupportPhoneNoRadioButton");
			this.SupportPhoneNoRadioButton.Name = "SupportPhoneNoRadioButton";
			// 
			// SupportPhoneYesRadioButton
			// 
			resources.ApplyResources(this.SupportPhoneYesRadioButton, "SupportPhoneYesRadioButton");
			this.SupportPhoneYesRadioButton.Name = "SupportPhoneYesRadioButton";
			// 
			// MaySupportPhoneLabel
			// 
			resources.ApplyResources(this.MaySupportPhoneLabel, "MaySupportPhoneLabel");
			this.MaySupportPhoneLabel.Name = "MaySupportPhoneLabel";
			// 
			// SendCopyEmailLabel
			// 
			resources.ApplyResources(this.SendCopyEmailLabel, "SendCopyEmailLabel");
			this.SendCopyEmailLabel.Name = "SendCopyEmailLabel";
			// 
			// TypeMsgLabel
			// 
			resources.ApplyResources(this.TypeMsgLabel, "TypeMsgLabel");
			this.TypeMsgLabel.Name = "TypeMsgLabel";
			// 
			// MessageTextBox
			// 
			this.MessageTextBox.AcceptsReturn = true;
			resources.ApplyResources(this.MessageTextBox, "MessageTextBox");
			this.MessageTextBox.Name = "MessageTextBox";
			this.MessageTextBox.TextChanged += new System.EventHandler(this.MessageTextBox_TextChanged);
			// 
			// RecipientGroupBox
			// 
			resources.ApplyResources(this.RecipientGroupBox, "RecipientGroupBox");
			this.RecipientGroupBox.Controls.Add(this.panel2);
			this.RecipientGroupBox.Name = "RecipientGroupBox";
			this.RecipientGroupBox.TabStop = false;
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Controls.Add(this.SendToVELTARIXSupportRadioButton);
			this.panel2.Controls.Add(this.SendToAnyEmailAddressRadioButton);
			this.panel2.Controls.Add(this.AnyEmailTextBox);
			this.panel2.Name = "panel2";
			// 
			// SendToVELTARIXSupportRadioButton
			// 
			resources.ApplyResources(this.SendToVELTARIXSupportRadioButton, "SendToVELTARIXSupportRadioButton");
			this.SendToVELTARIXSupportRadioButton.Name = "SendToVELTARIXSupportRadioButton";
			this.SendToVELTARIXSupportRadioButton.TabStop = true;
			// 
			// SendToAnyEmailAddressRadioButton
			// 
			resources.ApplyResources(this.SendToAnyEmailAddressRadioButton, "SendToAnyEmailAddressRadioButton");
			this.SendToAnyEmailAddressRadioButton.Name = "SendToAnyEmailAddressRadioButton";
			this.SendToAnyEmailAddressRadioButton.TabStop = true;
			// 
			// AnyEmailTextBox
			// 
			resources.ApplyResources(this.AnyEmailTextBox, "AnyEmailTextBox");
			this.AnyEmailTextBox.Name = "AnyEmailTextBox";
			this.AnyEmailTextBox.TextChanged += new System.EventHandler(this.AnyEmailTextBox_TextChanged);
			// 
			// TypeOfMsgGroupBox
			// 
			resources.ApplyResources(this.TypeOfMsgGroupBox, "TypeOfMsgGroupBox");
			this.TypeOfMsgGroupBox.Controls.Add(this.ProblemRadioButton);
			this.TypeOfMsgGroupBox.Controls.Add(this.SuggestionRadioButton);
			this.TypeOfMsgGroupBox.Controls.Add(this.ProblemsAndTroubleshootingLink);
			this.TypeOfMsgGroupBox.Controls.Add(this.HavingProblemsLabel);
			this.TypeOfMsgGroupBox.Name = "TypeOfMsgGroupBox";
			this.TypeOfMsgGroupBox.TabStop = false;
			// 
			// ProblemRadioButton
			// 
			resources.ApplyResources(this.ProblemRadioButton, "ProblemRadioButton");
			this.ProblemRadioButton.Name = "ProblemRadioButton";
			// 
			// SuggestionRadioButton
			// 
			resources.ApplyResources(this.SuggestionRadioButton, "SuggestionRadioButton");
			this.SuggestionRadioButton.Name = "SuggestionRadioButton";
			// 
			// ProblemsAndTroubleshootingLink
			// 
			resources.ApplyResources(this.ProblemsAndTroubleshootingLink, "ProblemsAndTroubleshootingLink");
			this.ProblemsAndTroubleshootingLink.Name = "ProblemsAndTroubleshootingLink";
			this.ProblemsAndTroubleshootingLink.TabStop = true;
			this.ProblemsAndTroubleshootingLink.UseCompatibleTextRendering = true;
			this.ProblemsAndTroubleshootingLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.ProblemsAndTroubleshootingLink_LinkClicked);
			// 
			// HavingProblemsLabel
			// 
			resources.ApplyResources(this.HavingProblemsLabel, "HavingProblemsLabel");
			this.HavingProblemsLabel.Name = "HavingProblemsLabel";
			// 
			// ContactInfoGroupBox
			// 
			resources.ApplyResources(this.ContactInfoGroupBox, "ContactInfoGroupBox");
			this.ContactInfoGroupBox.Controls.Add(this.ContactPhoneTextBox);
			this.ContactInfoGroupBox.Controls.Add(this.ContactPhoneLabel);
			this.ContactInfoGroupBox.Controls.Add(this.EmailAddressLabel);
			this.ContactInfoGroupBox.Controls.Add(this.ContactEmailAddressTextBox);
			this.ContactInfoGroupBox.Controls.Add(this.ContactNameTextBox);
			this.ContactInfoGroupBox.Controls.Add(this.ContactNameLabel);
			this.ContactInfoGroupBox.Name = "ContactInfoGroupBox";
			this.ContactInfoGroupBox.TabStop = false;
			// 
			// ContactPhoneTextBox
			// 
			resources.ApplyResources(this.ContactPhoneTextBox, "ContactPhoneTextBox");
			this.ContactPhoneTextBox.Name = "ContactPhoneTextBox";
			this.ContactPhoneTextBox.TextChanged += new System.EventHandler(this.ContactPhoneTextBox_TextChanged);
			// 
			// ContactPhoneLabel
			// 
			resources.ApplyResources(this.ContactPhoneLabel, "ContactPhoneLabel");
			this.ContactPhoneLabel.Name = "ContactPhoneLabel";
			// 
			// EmailAddressLabel
			// 
			resources.ApplyResources(this.EmailAddressLabel, "EmailAddressLabel");
			this.EmailAddressLabel.Name = "EmailAddressLabel";
			// 
			// ContactEmailAddressTextBox
			// 
			resources.ApplyResources(this.ContactEmailAddressTextBox, "ContactEmailAddressTextBox");
			this.ContactEmailAddressTextBox.Name = "ContactEmailAddressTextBox";
			this.ContactEmailAddressTextBox.TextChanged += new System.EventHandler(this.ContactEmailAddressTextBox_TextChanged);
			// 
			// ContactNameTextBox
			// 
			resources.ApplyResources(this.ContactNameTextBox, "ContactNameTextBox");
			this.ContactNameTextBox.Name = "ContactNameTextBox";
			this.ContactNameTextBox.TextChanged += new System.EventHandler(this.ContactNameTextBox_TextChanged);
			// 
			// ContactNameLabel
			// 
			resources.ApplyResources(this.ContactNameLabel, "ContactNameLabel");
			this.ContactNameLabel.Name = "ContactNameLabel";
			// 
			// ContactVELTARIXDlg
			// 
			this.AcceptButton = this.IDOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.IDCANCEL;
			this.Controls.Add(this.TypeOfMsgGroupBox);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.MaySupportPhoneLabel);
			this.Controls.Add(this.SendCopyEmailLabel);
			this.Controls.Add(this.TypeMsgLabel);
			this.Controls.Add(this.MessageTextBox);
			this.Controls.Add(this.RecipientGroupBox);
			this.Controls.Add(this.ContactInfoGroupBox);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ContactVELTARIXDlg";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Tag = "ContactVELTARIXDlg";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ContactVELTARIXDlg_Closing);
			this.Load += new System.EventHandler(this.ContactVELTARIXDlg_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ContactVELTARIXDlg_HelpRequested);

			this.panel1.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.RecipientGroupBox.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.TypeOfMsgGroupBox.ResumeLayout(false);
			this.ContactInfoGroupBox.ResumeLayout(false);
			this.ContactInfoGroupBox.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Event Handlers
		private void ContactVELTARIXDlg_Load(object sender, System.EventArgs e)
		{
			Assembly a = Assembly.GetExecutingAssembly();
			m_MessageStringsResourceMgr = new System.Resources.ResourceManager("Connex.MessageStrings",a);
			m_DialogResourceMgr = new System.Resources.ResourceManager("Connex.DialogStrings",a);

			// Caps the font at 15 points: a RecFontSize of 18 gives 15, while 12 stays 12. The
			// cast to int drops any fractional part.
			int nSize = (int)m_App.m_Options.RecFontSize;
			if ( nSize > 15 )
				nSize = 15;

			ContactNameTextBox.Font = new Font (m_App.m_Options.RecFontName, (float)nSize);
			ContactNameTextBox.Font = ContactNameTextBox.Font;
			// The remaining text boxes share the one Font object built above.
			ContactPhoneTextBox.Font = ContactNameTextBox.Font;
			ContactEmailAddressTextBox.Font = ContactNameTextBox.Font;
			MessageTextBox.Font = ContactNameTextBox.Font;
			AnyEmailTextBox.Font = ContactNameTextBox.Font;

			// These defaults are overwritten by GetSettings. Its fallbacks match them, except
			// SendTo, which falls back to the support option rather than leaving both recipient
			// options off.
			SuggestionRadioButton.Checked = true;
			ProblemRadioButton.Checked = false;

			SendToVELTARIXSupportRadioButton.Checked = false;
			SendToAnyEmailAddressRadioButton.Checked = false;
			
			SupportPhoneYesRadioButton.Checked = true;
			SupportPhoneNoRadioButton.Checked = false;

			CopyYesRadioButton.Checked = false;
			CopyNoRadioButton.Checked = true;

			// GetSettings runs first so that EnableButtons judges the loaded contact text rather
			// than empty boxes.
			GetSettings();
			EnableButtons();

		}
		public string ContactName
		{
			get {return ContactNameTextBox.Text;}
		}

		public string ContactPhone
		{
			get {return ContactPhoneTextBox.Text;}
		}

		public string ContactEmail
		{
			get {return ContactEmailAddressTextBox.Text;}
		}

		public string TypeOfMessage
		{
			get 
			{
				// "problem" only when the Problem option is checked; any other state gives
				// "suggestion".
				string TypeOfMsg = "suggestion";
				if(ProblemRadioButton.Checked)
				{
					TypeOfMsg = "problem";
				}
				return TypeOfMsg;
			}
		}

		public string Recipient
		{
			get 
			{
				// "freetext" only when the any-address option is checked; the support option, or
				// neither option, gives "veltarix".
				string recipient = "veltarix";
				if(SendToVELTARIXSupportRadioButton.Checked)
				{
					recipient = "veltarix";
				}
				else if (SendToAnyEmailAddressRadioButton.Checked)
				{
					recipient = "freetext";
				}
				return recipient;
			}
		}

		public string AnyEmail
		{
			get {return AnyEmailTextBox.Text;}
		}

		public string Message
		{
			get {return MessageTextBox.Text;}
		}

		public bool PhoneMe
		{
			get 
			{
				// True only when the Yes option for a support call is checked.
				bool phoneMe = false;
				if(SupportPhoneYesRadioButton.Checked)
				{
					phoneMe = true;
				}
				return phoneMe;
			}
		}

		public bool CopyMe
		{
			get 
			{
				// True only when the Yes option for an emailed copy is checked.
				bool sendCopy = false;
				if(CopyYesRadioButton.Checked)
				{
					sendCopy = true;
				}
				return sendCopy;
			}
		}
		#endregion

		#region GetSettings
		/// <summary>
		/// Each read goes into Value, which is reset to "" before the next key. This stops one
		/// key's text being compared as another's if a read leaves it untouched.
		/// </summary>
		void GetSettings()
		{
			string Value = "";

			UtilityLib.Encrypt enkript = new UtilityLib.Encrypt();

			m_App.m_DialogSettings.GetSetting("UserContactInfo", "Name", ref Value);
			// SaveSettings stores the contact fields through enCryptStr, so they are decrypted
			// here. Setting Text fires TextChanged, which re-runs EnableButtons.
			ContactNameTextBox.Text = enkript.deCryptStr(Value);
			Value = "";

			m_App.m_DialogSettings.GetSetting("UserContactInfo", "Phone", ref Value);
			ContactPhoneTextBox.Text = enkript.deCryptStr(Value);
			Value = "";

			m_App.m_DialogSettings.GetSetting("UserContactInfo", "EMail", ref Value);
			ContactEmailAddressTextBox.Text = enkript.deCryptStr(Value);
			Value = "";

			m_App.m_DialogSettings.GetSetting("ContactVELTARIXDlg", "MessageType", ref Value);
			// The comparison is exact and case-sensitive. Any value other than "Suggestion" or
			// "Problem", including empty, selects Suggestion.
			if (Value == "Suggestion")
			{
				SuggestionRadioButton.Checked = true;
				ProblemRadioButton.Checked = false;
			}
			else if (Value == "Problem"){
				SuggestionRadioButton.Checked = false;
				ProblemRadioButton.Checked = true;
			}
			else
			{
				SuggestionRadioButton.Checked = true;
				ProblemRadioButton.Checked = false;
			}
			Value = "";

			m_App.m_DialogSettings.GetSetting("ContactVELTARIXDlg", "SendTo", ref Value);
			// A missing or unrecognised SendTo value selects the support option.
			if(Value == "VELTARIX")
			{
				SendToVELTARIXSupportRadioButton.Checked = true;
				SendToAnyEmailAddressRadioButton.Checked = false;
			}
			else if (Value == "AnyEmail"){
				SendToVELTARIXSupportRadioButton.Checked = false;
				SendToAnyEmailAddressRadioButton.Checked = true;
			}
			else
			{
				SendToVELTARIXSupportRadioButton.Checked = true;
				SendToAnyEmailAddressRadioButton.Checked = false;
			}
			Value = "";

			// AnyEmailTextBox_TextChanged selects the any-address option, so it is detached while
			// the stored text is loaded and the SendTo value read just above is kept.
			if (m_App.m_DialogSettings.GetSetting("ContactVELTARIXDlg", "AnyEmailTextBox", ref Value))
			{
				AnyEmailTextBox.TextChanged -= new System.EventHandler(this.AnyEmailTextBox_TextChanged);
				AnyEmailTextBox.Text = Value;
				AnyEmailTextBox.TextChanged += new System.EventHandler(this.AnyEmailTextBox_TextChanged);
			}
			Value = "";

			m_App.m_DialogSettings.GetSetting("ContactVELTARIXDlg", "SupportMayPhone", ref Value);
			// Only an exact "No" turns the call-back option off; anything else selects Yes.
			if(Value == "Yes")
			{
				SupportPhoneYesRadioButton.Checked = true;
				SupportPhoneNoRadioButton.Checked = false;
			}
			else if (Value == "No") {
				SupportPhoneYesRadioButton.Checked = false;
				SupportPhoneNoRadioButton.Checked = true;
			}
			else
			{
				SupportPhoneYesRadioButton.Checked = true;
				SupportPhoneNoRadioButton.Checked = false;
			}
			Value = "";

			m_App.m_DialogSettings.GetSetting("ContactVELTARIXDlg", "CopyEmail", ref Value);
			// "No" and every unrecognised value, including empty, select No; only "Yes" selects
			// the copy.
			switch (Value) 
			{
				case "Yes":
					CopyYesRadioButton.Checked = true;
					CopyNoRadioButton.Checked = false;
					break;
				case "No":
				default:
					CopyYesRadioButton.Checked = false;
					CopyNoRadioButton.Checked = true;
					break;
			}

		}
		#endregion

		#region EnableButtons
		/// <summary>
		/// OK is enabled only when name, phone, email and message are all non-empty and the email
		/// contains '@'. For example, "a@" passes but "abc" disables OK. Whitespace counts as
		/// content. AnyEmailTextBox is not checked here; ValidateForm handles it at click time.
		/// </summary>
		void EnableButtons()
		{
			if (ContactEmailAddressTextBox.Text.IndexOf('@') == -1 ||
				ContactNameTextBox.Text == "" ||
				ContactPhoneTextBox.Text == "" ||
				ContactEmailAddressTextBox.Text == "" ||
				MessageTextBox.Text == "")
			{
				IDOK.Enabled = false;
			} 
			else
			{
				IDOK.Enabled = true;
			}

		}
		#endregion

		#region HelpRequested
		/// <summary>
		/// Both help paths open context help keyed by the form's Tag, which InitializeComponent
		/// sets to the form name.
		/// </summary>
		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			ClientHelp.ShowContextHelp(this, this.Tag.ToString());
		}

		private void ContactVELTARIXDlg_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			ClientHelp.ShowContextHelp(this, this.Tag.ToString());
			// Marks F1 help as handled so the event is not passed on to parent controls.
			hlpevent.Handled = true;
		}
		#endregion

		#region ValidateForm
		/// <summary>
		/// Rejects only one case: the any-address option chosen with an empty address box. It then
		/// shows the resource message and moves focus to that box.
		/// </summary>
		bool ValidateForm()
		{
			bool valid = true;

			if (SendToAnyEmailAddressRadioButton.Checked && AnyEmailTextBox.Text == "")
			{
				string msg = m_MessageStringsResourceMgr.GetString("ContactVELTARIXMissingAnyEmail", CI);
				MessageBox.Show(this, msg, Client.app.AppName);
				AnyEmailTextBox.Focus();
				valid = false;
			}
			return valid;
		}
		#endregion

		#region SaveSettings
		/// <summary>
		/// Writes the same sections and keys, with the same spellings, that GetSettings reads, so
		/// every choice round-trips on the next Load.
		/// </summary>
		void SaveSettings() 
		{
			UtilityLib.Encrypt enkript = new UtilityLib.Encrypt();

			//	Save current settings in the registry
			m_App.m_DialogSettings.SaveSetting("UserContactInfo", "Name", enkript.enCryptStr(ContactNameTextBox.Text));
			m_App.m_DialogSettings.SaveSetting("UserContactInfo", "Phone", enkript.enCryptStr(ContactPhoneTextBox.Text));
			m_App.m_DialogSettings.SaveSetting("UserContactInfo", "EMail", enkript.enCryptStr(ContactEmailAddressTextBox.Text));

			if (SuggestionRadioButton.Checked)
			{
				m_App.m_DialogSettings.SaveSetting("ContactVELTARIXDlg", "MessageType", "Suggestion");
			} 
			else 
			{
				m_App.m_DialogSettings.SaveSetting("ContactVELTARIXDlg", "MessageType", "Problem");
			}

			if(SendToVELTARIXSupportRadioButton.Checked)
			{
				m_App.m_DialogSettings.SaveSetting("ContactVELTARIXDlg", "SendTo", "VELTARIX");
			}
			else if(SendToAnyEmailAddressRadioButton.Checked)
			{
				m_App.m_DialogSettings.SaveSetting("ContactVELTARIXDlg", "SendTo", "AnyEmail");
			}
			else
			{
				// With neither recipient option checked, "VELTARIX" is stored, matching what the
				// Recipient property reports.
				m_App.m_DialogSettings.SaveSetting("ContactVELTARIXDlg", "SendTo", "VELTARIX");
			}

			// The free-text address is stored even when the support option is chosen, so it
			// reappears the next time.
			m_App.m_DialogSettings.SaveSetting("ContactVELTARIXDlg", "AnyEmailTextBox", AnyEmailTextBox.Text);

			if(SupportPhoneYesRadioButton.Checked)
			{
				m_App.m_DialogSettings.SaveSetting("ContactVELTARIXDlg", "SupportMayPhone", "Yes");
			}
			else
			{
				m_App.m_DialogSettings.SaveSetting("ContactVELTARIXDlg", "SupportMayPhone", "No");
			}
			
			if (CopyYesRadioButton.Checked)
			{
				m_App.m_DialogSettings.SaveSetting("ContactVELTARIXDlg", "CopyEmail", "Yes");
			}
			else
			{
				m_App.m_DialogSettings.SaveSetting("ContactVELTARIXDlg", "CopyEmail", "No");
			}

		}
		#endregion

		#region GetRegionalProvider
		/// <summary>
		/// Each Table row holds a provider in column 0 and display text in column 1. Table.Length /
		/// 2 gives the row count for a two-column table: a 3x2 table has Length 6, which gives 3
		/// rows. The method returns the provider of the first row whose text equals the combo box
		/// text, or "" if no row matches.
		/// </summary>
		string GetRegionalProvider(ComboBox Control, string[,] Table)
		{
			// Get the regional provider from the config table given the correct index
			string Provider = "";
			bool found = false;

			for (int i = 0, n = Table.Length / 2; i < n && !found; i++)
			{
				if (Table[i,1] == Control.Text)
				{
					Provider = Table[i,0];
					found = true;
				}
			}

			return Provider;
		}
		#endregion

		#region OKClick
		/// <summary>
		/// Handlers run in subscription order, so this runs before the delegate that sets
		/// DialogResult to OK. Settings are therefore saved before the dialog closes.
		/// </summary>
		private void IDOK_Click(object sender, System.EventArgs e)
		{
			if (ValidateForm())
			{
				SaveSettings();
			} 
			else
			{
				// Blocks only the close that follows this click; ContactVELTARIXDlg_Closing sets
				// the flag back to true.
				m_bCanClose = false;
			}

		}

		/// <summary>
		/// Cancelling also restores the flag, so a later close through Cancel or the close box goes
		/// ahead.
		/// </summary>
		private void ContactVELTARIXDlg_Closing(object sender, CancelEventArgs e)
		{
			if (!m_bCanClose)
			{
				m_bCanClose = true;
				e.Cancel = true;
			}
		}
		#endregion

		#region AnyEmailCheck
		/// <summary>
		/// Any edit of the address box, even deleting text, switches the recipient to the
		/// any-address option.
		/// </summary>
		private void AnyEmailTextBox_TextChanged(object sender, EventArgs e)
		{
			SendToVELTARIXSupportRadioButton.Checked = false;
			SendToAnyEmailAddressRadioButton.Checked = true;
		}
		#endregion

		#region MessageTextBox
		/// <summary>
		/// This and the three handlers below re-check OK availability on every keystroke in a
		/// required field.
		/// </summary>
		private void MessageTextBox_TextChanged(object sender, EventArgs e)
		{
			EnableButtons();
		}
		#endregion

		#region ContactName
		private void ContactNameTextBox_TextChanged(object sender, EventArgs e)
		{
			EnableButtons();
		}

		#endregion

		#region ContactPhone
		private void ContactPhoneTextBox_TextChanged(object sender, EventArgs e)
		{
			EnableButtons();
		}

		#endregion

		#region ContactEmailAddress
		private void ContactEmailAddressTextBox_TextChanged(object sender, EventArgs e)
		{
			EnableButtons();
		}
		#endregion

		#region ProblemsLink
		private void ProblemsAndTroubleshootingLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Opens the page registered under this name in the default browser.
			UtilityLib.LaunchAssociatedApplication.LaunchBrowserByName("ProblemsAndTroubleshooting");
		}
		#endregion
	}
}
