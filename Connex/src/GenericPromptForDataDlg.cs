/*
 * Modal dialog that shows a message, takes one line of text and reports the choice through
 * DialogResult as OK/Cancel or Yes/No. On Load it sets the label text and gives the two buttons
 * captions from the "Connex.DialogStrings" resources, according to the requested
 * MessageBoxButtons. Each text change re-runs EnableButtons. When numeric input is required and
 * fails the check, OK's click clears m_bCanClose, so FormClosing vetoes the close that follows and
 * re-arms the flag. Callers read DataEntered after ShowDialog returns.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;
using System.Globalization;
using UtilityLib;
using MacroEventLib;
using Microsoft.Win32;


namespace Connex
{
	/// <summary>
	/// Summary description for GenericPromptForDataDlg.
	/// </summary>
	internal class GenericPromptForDataDlg : System.Windows.Forms.Form
	{
		private static CultureInfo m_ci;
		private static System.Resources.ResourceManager m_DialogResourceMgr;

		private AppDesktop m_App = null;
		private bool m_bNumericOnly = false;

		private string		m_sMessage = "";
		private MessageBoxButtons m_buttons = MessageBoxButtons.OKCancel;		
        protected System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox1;
        protected System.Windows.Forms.Button IDCANCEL;
		private bool m_bCanClose = true;
		string m_sYes = "";
		string m_sNo = "";
		string m_sOK = "";
		string m_sCancel = "";
		bool m_bDisableOKIfNoData = true;
		private System.ComponentModel.Container components = null;

		public GenericPromptForDataDlg(AppDesktop app, string sTitle, string sMsg, bool bNumericOnly, MessageBoxButtons buttons, bool bDisableOKIfNoData)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_App = app;
			this.Text = sTitle;
			m_bNumericOnly = bNumericOnly;
			m_sMessage = sMsg;
			m_buttons = buttons;
			m_bDisableOKIfNoData = bDisableOKIfNoData;

			// m_ci is static, so every new dialog overwrites the culture shared by all instances
			// with the application's current one.
			m_ci = AppDesktop.m_ci;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenericPromptForDataDlg));
            this.IDOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.IDCANCEL = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // IDOK
            // 
            this.IDOK.AccessibleDescription = null;
            resources.ApplyResources(this.IDOK, "IDOK");
            this.IDOK.BackgroundImage = null;
            this.IDOK.Cursor = System.Windows.Forms.Cursors.Default;
            this.IDOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.IDOK.Font = null;
            this.IDOK.Name = "IDOK";
            this.IDOK.Click += new System.EventHandler(this.IDOK_Click);
            // Mono closes a modal form as soon as a button sets its DialogResult, before the button's Click handlers;
            // OK's result is set after IDOK_Click instead, so the Closing handler sees its flag as on .NET;
            // and a dialog shown again starts with no result, as ShowDialog gives it on .NET.
            this.IDOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.IDOK.Click += delegate { if (this.DialogResult == System.Windows.Forms.DialogResult.None) this.DialogResult = System.Windows.Forms.DialogResult.OK; };
            this.VisibleChanged += delegate { if (this.Visible) this.DialogResult = System.Windows.Forms.DialogResult.None; };
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // textBox1
            // 
            this.textBox1.AccessibleDescription = null;
            this.textBox1.AccessibleName = null;
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.BackgroundImage = null;
            this.textBox1.Font = null;
            this.textBox1.Name = "textBox1";
            this.textBox1.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
            // 
            // IDCANCEL
            // 
            this.IDCANCEL.AccessibleDescription = null;
            resources.ApplyResources(this.IDCANCEL, "IDCANCEL");
            this.IDCANCEL.BackgroundImage = null;
            this.IDCANCEL.Cursor = System.Windows.Forms.Cursors.Default;
            this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.IDCANCEL.Click += new System.EventHandler(this.IDCANCEL_Click);
            this.IDCANCEL.Font = null;
            this.IDCANCEL.Name = "IDCANCEL";
            // 
            // GenericPromptForDataDlg
            // 
            this.AcceptButton = this.IDOK;
            this.AccessibleDescription = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.IDCANCEL);
            this.Controls.Add(this.IDOK);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GenericPromptForDataDlg";
            this.ShowInTaskbar = false;
            this.Tag = "Change the Tag property to your dialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GenericPromptForDataDlg_FormClosing);
            this.Load += new System.EventHandler(this.GenericPromptForDataDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private void GenericPromptForDataDlg_Load(object sender, System.EventArgs e)
		{
			Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
			// Rebuilt on each Load and stored in a static field shared by every instance.
			m_DialogResourceMgr = new System.Resources.ResourceManager("Connex.DialogStrings", thisExe);

			label1.Text = m_sMessage;
						
			m_sYes = m_DialogResourceMgr.GetString("Yes", m_ci);
			m_sNo = m_DialogResourceMgr.GetString("No", m_ci);
			m_sOK = m_DialogResourceMgr.GetString("OK", m_ci);
			m_sCancel = m_DialogResourceMgr.GetString("Cancel", m_ci);

			// Any value other than OKCancel or YesNo, such as YesNoCancel, falls to the default
			// and shows only OK. Escape then also triggers OK.
			switch (m_buttons)
			{
				case MessageBoxButtons.OK:
				default:
					IDOK.Text = m_sOK;
					IDCANCEL.Hide();
					IDCANCEL.Enabled = false;
					this.CancelButton = IDOK;
					this.AcceptButton = IDOK;
					break;

				case MessageBoxButtons.OKCancel:
					IDOK.Text = m_sOK;
					IDCANCEL.Text = m_sCancel;
					break;
			
				case MessageBoxButtons.YesNo:
					IDOK.Text = m_sYes;
					IDCANCEL.Text = m_sNo;
					break;
			}

			// Runs after the captions are set, so an initially empty box leaves OK disabled when
			// m_bDisableOKIfNoData is set.
			EnableButtons();		// set the state of the OK button. By default it will be disabled

			m_bCanClose = true;
		}

		public string DataEntered
		{
			get {return textBox1.Text;}
		}

		private void EnableButtons()
		{
			// With the flag set, text "" disables OK, while any character, even a space, enables
			// it.
			if (m_bDisableOKIfNoData && (textBox1.Text == ""))
			{
				IDOK.Enabled = false;
				return;
			}

			IDOK.Enabled = true;			
		}

		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
			EnableButtons();
		}

		private void GenericPromptForDataDlg_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only one close is vetoed, because the flag is reset here at once.
			if (m_bCanClose == false)
			{				
				m_bCanClose = true;
				e.Cancel = true;
			}
		}

		private void IDOK_Click(object sender, System.EventArgs e)
		{
			// check that this is a number
			if (m_bNumericOnly && (!Utility.IsNumeric(textBox1.Text)))
			{
				string sMsg = AppDesktop.m_MessageResourceMgr.GetString("DataMustBeNumeric", AppDesktop.m_ci);
				MessageBox.Show(this, sMsg, m_App.AppName, MessageBoxButtons.OK);
				// The OK click still leads to a close attempt, which FormClosing cancels because
				// of this flag, keeping the dialog open for correction.
				m_bCanClose = false;
				return;
			}
			
			// set the return code accordingly...
			if (IDOK.Text == m_sYes)
			{
				this.DialogResult = DialogResult.Yes;
				return;
			}

			if (IDOK.Text == m_sOK)
			{
				this.DialogResult = DialogResult.OK;
				return;
			}
		}

		private void IDCANCEL_Click(object sender, System.EventArgs e)
		{
			// As with OK, the result follows the caption. No is tested before Cancel.
			if (IDCANCEL.Text == m_sNo)
			{
				this.DialogResult = DialogResult.No;
				return;
			}

			if (IDCANCEL.Text == m_sCancel)
			{
				this.DialogResult = DialogResult.Cancel;
				return;
			}
		}
	}
}
