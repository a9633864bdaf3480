// PasswordEntryDlg.cs
//

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Z3950SearchLib
{
	/// <summary>
	/// Dialog for collecting user password info.
	/// </summary>
	public class PasswordEntryDlg : System.Windows.Forms.Form
	{
		#region Data Members

		// returned info
		string m_sPW = "";
		/// <summary>
		/// m_sPW and m_sUser are filled only by the OK click handler, so after Cancel both stay
		/// empty strings and callers should check DialogResult before reading User or Password.
		/// </summary>
		string m_sUser = "";

		private System.Windows.Forms.Panel panel2;
		protected System.Windows.Forms.Button IDOK;
		protected System.Windows.Forms.Button IDCANCEL;
		private System.Windows.Forms.Label UserNameLabel;
		private System.Windows.Forms.Label PasswordLabel;
		private System.Windows.Forms.TextBox UserNameText;
		private System.Windows.Forms.TextBox PasswordText;
		private System.ComponentModel.Container components = null;
		#endregion

		#region Properties

		/// <summary>
		/// Returns the text captured when OK was clicked, not the live contents of the password
		/// box.
		/// </summary>
		public string Password
		{
			get { return m_sPW; }
		}
		public string User
		{
			get { return m_sUser; }
		}
		#endregion

		#region Construction

		public PasswordEntryDlg()
		{
			InitializeComponent();
		}

		/// <summary>
		/// A non-empty sAutho prefills the user name box; null or "" leaves that box as the
		/// resources set it.
		/// </summary>
		public PasswordEntryDlg(string sAutho)
		{
			InitializeComponent();

            if (sAutho != null && sAutho.Length > 0)
                UserNameText.Text = sAutho;
		}

		#endregion

		#region UI Manipulation

		/// <summary>
		/// Activated runs each time the form gains focus, so focus goes to the password box
		/// whenever a user name is present, including one prefilled by the constructor.
		/// </summary>
		private void PasswordEntryDlg_Activated(object sender, System.EventArgs e)
		{
            if (UserNameText.Text.Length > 0)
                PasswordText.Focus();
            else
            {
                UserNameText.Focus();
            }
        }

        private void PasswordText_TextChanged(object sender, System.EventArgs e)
        {
            EnableButtons();
        }
        #endregion

        #region Event Handling

        /// <summary>
        /// IDOK carries DialogResult.OK, so the form closes after this handler; copying the text
        /// here is what makes User and Password readable once ShowDialog returns.
        /// </summary>
        private void IDOK_Click(object sender, System.EventArgs e)
        {
            if (PasswordText != null)
                m_sPW = PasswordText.Text;

            if (UserNameText != null)
                m_sUser = UserNameText.Text;
        }

        private void IDCANCEL_Click(object sender, System.EventArgs e)
        {

        }

        private void PasswordEntryDlg_Load(object sender, System.EventArgs e)
        {
            EnableButtons();
        }
        #endregion

        #region Protected

        /// <summary>
		/// Enable/disable buttons based on current conditions.
		/// </summary>
		/// <remarks>All the buttons except the Cancel button may be disabled - the user may always close the dialog.</remarks>
		private void EnableButtons() 
		{
			// Both buttons are enabled unconditionally, with no check on the text, so OK can
			// return an empty user name or password.
			IDOK.Enabled = true;
			IDCANCEL.Enabled = true;
		}
        #endregion

        #region UI Create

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PasswordEntryDlg));
            this.panel2 = new System.Windows.Forms.Panel();
            this.IDOK = new System.Windows.Forms.Button();
            this.IDCANCEL = new System.Windows.Forms.Button();
            this.UserNameLabel = new System.Windows.Forms.Label();
            this.PasswordLabel = new System.Windows.Forms.Label();
            this.UserNameText = new System.Windows.Forms.TextBox();
            this.PasswordText = new System.Windows.Forms.TextBox();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.AccessibleDescription = null;
            this.panel2.AccessibleName = null;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackgroundImage = null;
            this.panel2.Controls.Add(this.IDOK);
            this.panel2.Controls.Add(this.IDCANCEL);
            this.panel2.Font = null;
            this.panel2.Name = "panel2";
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
            // 
            // IDCANCEL
            // 
            this.IDCANCEL.AccessibleDescription = null;
            resources.ApplyResources(this.IDCANCEL, "IDCANCEL");
            this.IDCANCEL.BackgroundImage = null;
            this.IDCANCEL.Cursor = System.Windows.Forms.Cursors.Default;
            this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.IDCANCEL.Font = null;
            this.IDCANCEL.Name = "IDCANCEL";
            this.IDCANCEL.Click += new System.EventHandler(this.IDCANCEL_Click);
            // 
            // UserNameLabel
            // 
            this.UserNameLabel.AccessibleDescription = null;
            this.UserNameLabel.AccessibleName = null;
            resources.ApplyResources(this.UserNameLabel, "UserNameLabel");
            this.UserNameLabel.Font = null;
            this.UserNameLabel.Name = "UserNameLabel";
            // 
            // PasswordLabel
            // 
            this.PasswordLabel.AccessibleDescription = null;
            this.PasswordLabel.AccessibleName = null;
            resources.ApplyResources(this.PasswordLabel, "PasswordLabel");
            this.PasswordLabel.Font = null;
            this.PasswordLabel.Name = "PasswordLabel";
            // 
            // UserNameText
            // 
            this.UserNameText.AccessibleDescription = null;
            this.UserNameText.AccessibleName = null;
            resources.ApplyResources(this.UserNameText, "UserNameText");
            this.UserNameText.BackgroundImage = null;
            this.UserNameText.Font = null;
            this.UserNameText.Name = "UserNameText";
            // 
            // PasswordText
            // 
            this.PasswordText.AccessibleDescription = null;
            this.PasswordText.AccessibleName = null;
            resources.ApplyResources(this.PasswordText, "PasswordText");
            this.PasswordText.BackgroundImage = null;
            this.PasswordText.Font = null;
            this.PasswordText.Name = "PasswordText";
            this.PasswordText.TextChanged += new System.EventHandler(this.PasswordText_TextChanged);
            // 
            // PasswordEntryDlg
            // 
            this.AcceptButton = this.IDOK;
            this.AccessibleDescription = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackgroundImage = null;
            this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.PasswordText);
            this.Controls.Add(this.UserNameText);
            this.Controls.Add(this.PasswordLabel);
            this.Controls.Add(this.UserNameLabel);
            this.Controls.Add(this.panel2);
            this.Font = null;
            this.Icon = null;
            this.Name = "PasswordEntryDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Tag = "PasswordEntryDlg";
            this.Activated += new System.EventHandler(this.PasswordEntryDlg_Activated);
            this.Load += new System.EventHandler(this.PasswordEntryDlg_Load);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion
    }
}
