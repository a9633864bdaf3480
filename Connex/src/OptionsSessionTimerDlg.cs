/*
 * Edits three session timer settings in a modal dialog: the logoff time, whether a warning is
 * shown, and how many minutes before logoff the warning appears. The constructor stores the
 * caller's values, and Load copies them into the controls. IDOK_Click copies them back only when
 * ValidateValues passes, and the read-only properties then return them. A rejected OK clears
 * m_bCanClose, and the Closing handler cancels that one close and sets the flag again.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
namespace Connex
{
	/// <summary>
	/// Summary description for OptionsSessionTimerDlg.
	/// </summary>
	internal class OptionsSessionTimerDlg : System.Windows.Forms.Form
	{// PROTECTED INSTANCE VARIABLES, CONSTANTS...

		protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDCANCEL;
		protected System.Windows.Forms.Button IDOK;

//### Subtypes	

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.NumericUpDown TimeoutWarningNumeric;
		private System.Windows.Forms.NumericUpDown TimerMinutesNumeric;
		private System.Windows.Forms.Label LogoffAfterLabel;
		private System.Windows.Forms.Label TimeoutWarningLabel;
		private System.Windows.Forms.CheckBox DisplayTImeoutWarningCheckBox;
        private System.Windows.Forms.Label MinutesTimeoutLabel;
        private System.ComponentModel.Container components = null;

// PRIVATE INSTANCE VARIABLES, PROPERTIES, CONSTANTS...
//### Member Data
		private int m_nTimerMinutes = 39;
		private bool m_bDisplayTimeoutWarning = true;
		private int m_nTimeoutWarningMinutes = 9;
		/// <summary>
		/// Cleared only by a failed OK. The Closing handler uses it up, so exactly one close is
		/// blocked per failed validation.
		/// </summary>
		private bool m_bCanClose = true;

		/// <summary>
		/// Each value must lie in its control's range (5 to 39 minutes for logoff, 1 to 9 for the
		/// warning), because Load assigns them to NumericUpDown.Value, which throws outside Minimum
		/// and Maximum.
		/// </summary>
		public OptionsSessionTimerDlg(int nTimerMinutes, bool bDisplayTimeoutWarning, int  nTimeoutWarningMinutes)
		{
			InitializeComponent();

			m_nTimerMinutes = nTimerMinutes;
			m_bDisplayTimeoutWarning = bDisplayTimeoutWarning;
			m_nTimeoutWarningMinutes = nTimeoutWarningMinutes;



		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Connex.OptionsSessionTimerDlg));
            this.IDHELP = new System.Windows.Forms.Button();
            this.IDCANCEL = new System.Windows.Forms.Button();
            this.IDOK = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.TimeoutWarningNumeric = new System.Windows.Forms.NumericUpDown();
            this.TimerMinutesNumeric = new System.Windows.Forms.NumericUpDown();
            this.LogoffAfterLabel = new System.Windows.Forms.Label();
            this.TimeoutWarningLabel = new System.Windows.Forms.Label();
            this.DisplayTImeoutWarningCheckBox = new System.Windows.Forms.CheckBox();
            this.MinutesTimeoutLabel = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TimeoutWarningNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimerMinutesNumeric)).BeginInit();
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
            // TimeoutWarningNumeric
            // 
            resources.ApplyResources(this.TimeoutWarningNumeric, "TimeoutWarningNumeric");
            this.TimeoutWarningNumeric.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.TimeoutWarningNumeric.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.TimeoutWarningNumeric.Name = "TimeoutWarningNumeric";
            this.TimeoutWarningNumeric.Value = new decimal(new int[] {
            9,
            0,
            0,
            0});
            // 
            // TimerMinutesNumeric
            // 
            resources.ApplyResources(this.TimerMinutesNumeric, "TimerMinutesNumeric");
            this.TimerMinutesNumeric.Maximum = new decimal(new int[] {
            39,
            0,
            0,
            0});
            this.TimerMinutesNumeric.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.TimerMinutesNumeric.Name = "TimerMinutesNumeric";
            this.TimerMinutesNumeric.Value = new decimal(new int[] {
            39,
            0,
            0,
            0});
            // 
            // LogoffAfterLabel
            // 
            resources.ApplyResources(this.LogoffAfterLabel, "LogoffAfterLabel");
            this.LogoffAfterLabel.Name = "LogoffAfterLabel";
            // 
            // TimeoutWarningLabel
            // 
            resources.ApplyResources(this.TimeoutWarningLabel, "TimeoutWarningLabel");
            this.TimeoutWarningLabel.Name = "TimeoutWarningLabel";
            // 
            // DisplayTImeoutWarningCheckBox
            // 
            resources.ApplyResources(this.DisplayTImeoutWarningCheckBox, "DisplayTImeoutWarningCheckBox");
            this.DisplayTImeoutWarningCheckBox.Name = "DisplayTImeoutWarningCheckBox";
            this.DisplayTImeoutWarningCheckBox.Tag = "";
            this.DisplayTImeoutWarningCheckBox.CheckedChanged += new System.EventHandler(this.DisplayTImeoutWarningCheckBox_CheckedChanged);
            // 
            // MinutesTimeoutLabel
            // 
            resources.ApplyResources(this.MinutesTimeoutLabel, "MinutesTimeoutLabel");
            this.MinutesTimeoutLabel.Name = "MinutesTimeoutLabel";
            // 
            // OptionsSessionTimerDlg
            // 
            this.AcceptButton = this.IDOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.MinutesTimeoutLabel);
            this.Controls.Add(this.TimeoutWarningNumeric);
            this.Controls.Add(this.TimerMinutesNumeric);
            this.Controls.Add(this.LogoffAfterLabel);
            this.Controls.Add(this.TimeoutWarningLabel);
            this.Controls.Add(this.DisplayTImeoutWarningCheckBox);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsSessionTimerDlg";
            this.ShowInTaskbar = false;
            this.Tag = "OptionsSessionTimerDlg";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.OptionsSessionTimerDlg_Closing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OptionsSessionTimerDlg_HelpRequested);
            this.Load += new System.EventHandler(this.OptionsSessionTimerDlg_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TimeoutWarningNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimerMinutesNumeric)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		#region Event Handlers

		private void OptionsSessionTimerDlg_Load(object sender, System.EventArgs e)
		{
			m_bCanClose = true;

			TimerMinutesNumeric.Value = m_nTimerMinutes;
			DisplayTImeoutWarningCheckBox.Checked = m_bDisplayTimeoutWarning;
			TimeoutWarningNumeric.Value = m_nTimeoutWarningMinutes;

			// The checkbox starts unchecked, so setting Checked to false raises no CheckedChanged.
			// This line keeps the warning field's enabled state right in that case too.
			TimeoutWarningNumeric.Enabled = DisplayTImeoutWarningCheckBox.Checked;



 		}

		#endregion

		#region Properties
		/// <summary>
		/// These values change only on a validated OK, so after Cancel they are still what the
		/// constructor received.
		/// </summary>
		public int TimerMinutes
		{
			get
			{
				return m_nTimerMinutes;
			}
		}
		public bool DisplayTimeoutWarning
		{
			get
			{
				return m_bDisplayTimeoutWarning;
			}
		}
		public int  TimeoutWarningMinutes
		{
			get
			{
				return m_nTimeoutWarningMinutes;
			}
		}
	
		#endregion

		#region Regular methods

		//used when Choosing Help with cursor
		private void IDHELP_Click(object sender, System.EventArgs e)
		{
            UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
		}
		private void OptionsSessionTimerDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
            UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
			hlpevent.Handled = true;
		}

		private void DisplayTImeoutWarningCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			TimeoutWarningNumeric.Enabled = DisplayTImeoutWarningCheckBox.Checked;
		}
		private bool ValidateValues()
		{
			bool returnVal = true;
		
			// A disabled warning field skips the check. Example: logoff 8 with warning 9 is
			// rejected, as is 9 with 9, while logoff 10 with warning 9 passes.
			if(TimeoutWarningNumeric.Value >= TimerMinutesNumeric.Value && 
				TimeoutWarningNumeric.Enabled)
			{
				string s = AppDesktop.m_MessageResourceMgr.GetString("SessionTimerWarning",AppDesktop.m_ci);
				MessageBox.Show(this, s, Client.app.AppName, MessageBoxButtons.OK, MessageBoxIcon.None);
				returnVal = false;
			}

			return returnVal;
		}

		private void OptionsSessionTimerDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(m_bCanClose == false)
			{
				m_bCanClose = true;
				e.Cancel = true;
			}
		}
		private void IDOK_Click(object sender, System.EventArgs e)
		{

			if(ValidateValues())
			{
				m_nTimerMinutes = (int)TimerMinutesNumeric.Value;
				m_bDisplayTimeoutWarning = DisplayTImeoutWarningCheckBox.Checked;
				m_nTimeoutWarningMinutes = (int)TimeoutWarningNumeric.Value;
			}
			else
			{
				m_bCanClose = false;
			}
		}
		#endregion
	}
}
