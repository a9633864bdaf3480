/*
 * Provides a modal dialog for editing an authorization string and a password. The constructor
 * stores the starting values, Load copies them into the two text boxes, and clicking OK copies the
 * edited text back into the fields that Autho and Password return. Closing with Cancel leaves the
 * stored values as they were. The help button and a help request (F1) both show context help keyed
 * by the form's Tag.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using UtilityLib;

namespace Connex
{
    class LFSetAuthoPasswordDlg : System.Windows.Forms.Form
	{
		private AppDesktop m_App = null;

		protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDCANCEL;
		protected System.Windows.Forms.Button IDOK;
        private System.Windows.Forms.Panel panel1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


        private string m_sAutho = "";
        private string m_sPassword = "";
        private System.Windows.Forms.Label AuthorizationLabel;
        private System.Windows.Forms.Label PasswordLabel;
        private System.Windows.Forms.TextBox AuthoTextBox;
        private System.Windows.Forms.TextBox PasswordTextBox;

        public LFSetAuthoPasswordDlg(AppDesktop App, string sAutho, string sPassword)
		{
			InitializeComponent();

            m_App = App;

            m_sAutho = sAutho;
            m_sPassword = sPassword;
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region VClassDlg Window Code

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LFSetAuthoPasswordDlg));
            this.IDHELP = new System.Windows.Forms.Button();
            this.IDCANCEL = new System.Windows.Forms.Button();
            this.IDOK = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.AuthorizationLabel = new System.Windows.Forms.Label();
            this.PasswordLabel = new System.Windows.Forms.Label();
            this.AuthoTextBox = new System.Windows.Forms.TextBox();
            this.PasswordTextBox = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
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
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.IDHELP);
            this.panel1.Controls.Add(this.IDOK);
            this.panel1.Controls.Add(this.IDCANCEL);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // AuthorizationLabel
            // 
            resources.ApplyResources(this.AuthorizationLabel, "AuthorizationLabel");
            this.AuthorizationLabel.Name = "AuthorizationLabel";
            // 
            // PasswordLabel
            // 
            resources.ApplyResources(this.PasswordLabel, "PasswordLabel");
            this.PasswordLabel.Name = "PasswordLabel";
            // 
            // AuthoTextBox
            // 
            resources.ApplyResources(this.AuthoTextBox, "AuthoTextBox");
            this.AuthoTextBox.Name = "AuthoTextBox";
            // 
            // PasswordTextBox
            // 
            resources.ApplyResources(this.PasswordTextBox, "PasswordTextBox");
            this.PasswordTextBox.Name = "PasswordTextBox";
            // 
            // LFSetAuthoPasswordDlg
            // 
            this.AcceptButton = this.IDOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.PasswordTextBox);
            this.Controls.Add(this.AuthoTextBox);
            this.Controls.Add(this.PasswordLabel);
            this.Controls.Add(this.AuthorizationLabel);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LFSetAuthoPasswordDlg";
            this.ShowInTaskbar = false;
            this.Tag = "LFSetAuthoPasswordDlg";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.LFSetAuthoPasswordDlg_HelpRequested);
            this.Load += new System.EventHandler(this.LFSetAuthoPasswordDlg_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#endregion

        private void LFSetAuthoPasswordDlg_Load(object sender, System.EventArgs e)
        {
            // The option value is cast to int and capped at 15, so a setting of 18 gives a
            // 15-point font and 12 stays 12.
            int size = (int)m_App.m_Options.RecFontSize;
            if (size > 15)
                size = 15;

            AuthoTextBox.Font = new System.Drawing.Font(m_App.m_Options.RecFontName, size);
            // Both text boxes share one Font instance.
            PasswordTextBox.Font = AuthoTextBox.Font;

            AuthoTextBox.Text = m_sAutho;
            PasswordTextBox.Text = m_sPassword;
        }

        /// <summary>
        /// Returns the constructor's value unless OK was clicked, in which case it returns the text
        /// entered.
        /// </summary>
        public string Autho
        {
            get
            {
                return m_sAutho;
            }
        }

        public string Password
        {
            get
            {
                return m_sPassword;
            }
        }

        private void IDHELP_Click(object sender, System.EventArgs e)
        {
            ClientHelp.ShowContextHelp(this, this.Tag.ToString());
        }

        private void LFSetAuthoPasswordDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            ClientHelp.ShowContextHelp(this, this.Tag.ToString());
            // Marking the request handled stops it from being passed on to parent controls.
            hlpevent.Handled = true;
        }

        private void IDOK_Click(object sender, System.EventArgs e)
        {
            // This runs before the OK DialogResult closes the form, so the caller reads the new
            // values once ShowDialog returns.
            m_sAutho = AuthoTextBox.Text;
            m_sPassword = PasswordTextBox.Text;
        }
    }
}
