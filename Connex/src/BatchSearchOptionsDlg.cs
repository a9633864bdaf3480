/*
 * Shows and edits batch search options for bibliographic and authority records: whether to apply
 * the default constant data and whether to set a custom status text. The constructor stores the
 * caller's values in fields, and the Load handler copies them into the controls, fills in the
 * default-name labels and disables whichever section the exclusive local-file type rules out.
 * EnableButtons then enables or disables the controls, and it runs again whenever either status
 * checkbox changes. Clicking OK copies the control states back into the fields, which the
 * read-only properties expose to the caller. The Help button and the F1 help request both show
 * context help keyed by the form's Tag.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Connex
{
	/// <summary>
	/// Batch search options for downloaded bibliographic and authority records: whether to apply
	/// the default constant data and set a custom status text.
	/// </summary>
	internal class BatchSearchOptionsDlg : Form
	{
		protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDCANCEL;
		protected System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox BibMyStatus;
		private System.Windows.Forms.TextBox AuthMyStatus;
		private System.Windows.Forms.CheckBox AuthMyStatusCheckBox;
		private System.Windows.Forms.CheckBox BibMyStatusCheckBox;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Label DownloadedBibLabel;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label DownloadedAuthLabel;
		private System.Windows.Forms.CheckBox AuthApplyCDCheckbox;
		private System.Windows.Forms.CheckBox BibApplyCDCheckbox;
		private System.Windows.Forms.Label DefAuthCDNameLabel;
		private System.Windows.Forms.Label DefBibCDNameLabel;
		private System.Windows.Forms.PictureBox BibPictureBox;
		private System.Windows.Forms.PictureBox AuthPictureBox;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private AppDesktop m_App;
		private bool m_bBibApplyCDCheckbox;
		private bool m_bAuthApplyCDCheckbox;
		private bool m_bBibMyStatusCheckbox;
		private bool m_bAuthMyStatusCheckbox;
		private string m_sBibMyStatus = "";
		private string m_sAuthMyStatus = "";
		private string m_sBibCDName = "";
		private string m_sAuthCDName = "";
		/// <summary>
		/// Stays empty until Load fetches the localized text, so EnableButtons only gives
		/// meaningful results after Load has run.
		/// </summary>
		private string m_sNone = "";
		/// <summary>
		/// Set by the constructor and read only by the Load switch.
		/// </summary>
		private DataLib.LocalFileBase.Type m_ExclusiveLFType = (DataLib.LocalFileBase.Type)(-1);
		/// <summary>
		/// Load clears one of these flags for the section the file type rules out, and
		/// EnableButtons then never touches that section's controls.
		/// </summary>
		private bool m_bBibEnabled = true;
		private bool m_bAuthEnabled = true;
		private string m_sHelpID = "";

		/// <summary>
		/// The values are held in fields and only pushed into the controls on Load.
		/// </summary>
		public BatchSearchOptionsDlg(AppDesktop app,
			bool bBibApplyCDCheckbox, string sBibCDName,
			bool bAuthApplyCDCheckbox, string sAuthCDName,
			bool bBibMyStatusCheckbox, string sBibMyStatus,
			bool bAuthMyStatusCheckbox, string sAuthMyStatus,
			DataLib.LocalFileBase.Type exclusiveLFType)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Used only in Load, to read the record font name and size.
			m_App = app;
			m_bBibApplyCDCheckbox = bBibApplyCDCheckbox;
			m_sBibCDName = sBibCDName;
			m_sAuthCDName = sAuthCDName;
			m_bAuthApplyCDCheckbox = bAuthApplyCDCheckbox;
			m_bBibMyStatusCheckbox = bBibMyStatusCheckbox;
			m_bAuthMyStatusCheckbox = bAuthMyStatusCheckbox;
			m_sBibMyStatus = sBibMyStatus;
			m_sAuthMyStatus = sAuthMyStatus;
			m_ExclusiveLFType = exclusiveLFType;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// When disposing is true, the call came from Dispose() rather than a finalizer, so the
			// designer-owned components can be released here.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchSearchOptionsDlg));
			this.IDHELP = new System.Windows.Forms.Button();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.IDOK = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.BibMyStatus = new System.Windows.Forms.TextBox();
			this.AuthMyStatus = new System.Windows.Forms.TextBox();
			this.AuthMyStatusCheckBox = new System.Windows.Forms.CheckBox();
			this.BibMyStatusCheckBox = new System.Windows.Forms.CheckBox();
			this.panel7 = new System.Windows.Forms.Panel();
			this.DownloadedBibLabel = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.DownloadedAuthLabel = new System.Windows.Forms.Label();
			this.BibApplyCDCheckbox = new System.Windows.Forms.CheckBox();
			this.AuthApplyCDCheckbox = new System.Windows.Forms.CheckBox();
			this.DefAuthCDNameLabel = new System.Windows.Forms.Label();
			this.DefBibCDNameLabel = new System.Windows.Forms.Label();
			this.BibPictureBox = new System.Windows.Forms.PictureBox();
			this.AuthPictureBox = new System.Windows.Forms.PictureBox();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.BibPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AuthPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// IDHELP
			// 
			this.IDHELP.AccessibleDescription = null;
			resources.ApplyResources(this.IDHELP, "IDHELP");
			this.IDHELP.BackgroundImage = null;
			this.IDHELP.Cursor = System.Windows.Forms.Cursors.Default;
			this.IDHELP.Font = null;
			this.IDHELP.Name = "IDHELP";
			this.IDHELP.Click += new System.EventHandler(this.IDHELP_Click);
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
			// panel1
			// 
			this.panel1.AccessibleDescription = null;
			this.panel1.AccessibleName = null;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BackgroundImage = null;
			this.panel1.Controls.Add(this.IDHELP);
			this.panel1.Controls.Add(this.IDOK);
			this.panel1.Controls.Add(this.IDCANCEL);
			this.panel1.Font = null;
			this.panel1.Name = "panel1";
			// 
			// BibMyStatus
			// 
			this.BibMyStatus.AccessibleDescription = null;
			resources.ApplyResources(this.BibMyStatus, "BibMyStatus");
			this.BibMyStatus.BackgroundImage = null;
			this.BibMyStatus.Font = null;
			this.BibMyStatus.Name = "BibMyStatus";
			// 
			// AuthMyStatus
			// 
			this.AuthMyStatus.AccessibleDescription = null;
			resources.ApplyResources(this.AuthMyStatus, "AuthMyStatus");
			this.AuthMyStatus.BackgroundImage = null;
			this.AuthMyStatus.Font = null;
			this.AuthMyStatus.Name = "AuthMyStatus";
			// 
			// AuthMyStatusCheckBox
			// 
			this.AuthMyStatusCheckBox.AccessibleDescription = null;
			resources.ApplyResources(this.AuthMyStatusCheckBox, "AuthMyStatusCheckBox");
			this.AuthMyStatusCheckBox.BackgroundImage = null;
			this.AuthMyStatusCheckBox.Font = null;
			this.AuthMyStatusCheckBox.Name = "AuthMyStatusCheckBox";
			this.AuthMyStatusCheckBox.CheckedChanged += new System.EventHandler(this.AuthMyStatusCheckBox_CheckedChanged);
			// 
			// BibMyStatusCheckBox
			// 
			this.BibMyStatusCheckBox.AccessibleDescription = null;
			resources.ApplyResources(this.BibMyStatusCheckBox, "BibMyStatusCheckBox");
			this.BibMyStatusCheckBox.BackgroundImage = null;
			this.BibMyStatusCheckBox.Font = null;
			this.BibMyStatusCheckBox.Name = "BibMyStatusCheckBox";
			this.BibMyStatusCheckBox.CheckedChanged += new System.EventHandler(this.BibMyStatusCheckBox_CheckedChanged);
			// 
			// panel7
			// 
			this.panel7.AccessibleDescription = null;
			this.panel7.AccessibleName = null;
			resources.ApplyResources(this.panel7, "panel7");
			this.panel7.BackgroundImage = null;
			this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel7.Font = null;
			this.panel7.Name = "panel7";
			// 
			// DownloadedBibLabel
			// 
			this.DownloadedBibLabel.AccessibleDescription = null;
			resources.ApplyResources(this.DownloadedBibLabel, "DownloadedBibLabel");
			this.DownloadedBibLabel.Font = null;
			this.DownloadedBibLabel.Name = "DownloadedBibLabel";
			// 
			// panel2
			// 
			this.panel2.AccessibleDescription = null;
			this.panel2.AccessibleName = null;
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.BackgroundImage = null;
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel2.Font = null;
			this.panel2.Name = "panel2";
			// 
			// DownloadedAuthLabel
			// 
			this.DownloadedAuthLabel.AccessibleDescription = null;
			resources.ApplyResources(this.DownloadedAuthLabel, "DownloadedAuthLabel");
			this.DownloadedAuthLabel.Font = null;
			this.DownloadedAuthLabel.Name = "DownloadedAuthLabel";
			// 
			// BibApplyCDCheckbox
			// 
			this.BibApplyCDCheckbox.AccessibleDescription = null;
			resources.ApplyResources(this.BibApplyCDCheckbox, "BibApplyCDCheckbox");
			this.BibApplyCDCheckbox.BackgroundImage = null;
			this.BibApplyCDCheckbox.Font = null;
			this.BibApplyCDCheckbox.Name = "BibApplyCDCheckbox";
			// 
			// AuthApplyCDCheckbox
			// 
			this.AuthApplyCDCheckbox.AccessibleDescription = null;
			resources.ApplyResources(this.AuthApplyCDCheckbox, "AuthApplyCDCheckbox");
			this.AuthApplyCDCheckbox.BackgroundImage = null;
			this.AuthApplyCDCheckbox.Font = null;
			this.AuthApplyCDCheckbox.Name = "AuthApplyCDCheckbox";
			// 
			// DefAuthCDNameLabel
			// 
			this.DefAuthCDNameLabel.AccessibleDescription = null;
			this.DefAuthCDNameLabel.AccessibleName = null;
			this.DefAuthCDNameLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.DefAuthCDNameLabel, "DefAuthCDNameLabel");
			this.DefAuthCDNameLabel.Font = null;
			this.DefAuthCDNameLabel.Name = "DefAuthCDNameLabel";
			// 
			// DefBibCDNameLabel
			// 
			this.DefBibCDNameLabel.AccessibleDescription = null;
			this.DefBibCDNameLabel.AccessibleName = null;
			this.DefBibCDNameLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
			resources.ApplyResources(this.DefBibCDNameLabel, "DefBibCDNameLabel");
			this.DefBibCDNameLabel.Font = null;
			this.DefBibCDNameLabel.Name = "DefBibCDNameLabel";
			// 
			// BibPictureBox
			// 
			resources.ApplyResources(this.BibPictureBox, "BibPictureBox");
			this.BibPictureBox.BackgroundImage = null;
			this.BibPictureBox.Font = null;
			this.BibPictureBox.ImageLocation = null;
			this.BibPictureBox.Name = "BibPictureBox";
			this.BibPictureBox.TabStop = false;
			// 
			// AuthPictureBox
			// 
			resources.ApplyResources(this.AuthPictureBox, "AuthPictureBox");
			this.AuthPictureBox.BackgroundImage = null;
			this.AuthPictureBox.Font = null;
			this.AuthPictureBox.ImageLocation = null;
			this.AuthPictureBox.Name = "AuthPictureBox";
			this.AuthPictureBox.TabStop = false;
			// 
			// BatchSearchOptionsDlg
			// 
			this.AcceptButton = this.IDOK;
			this.AccessibleDescription = null;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.CancelButton = this.IDCANCEL;
			this.Controls.Add(this.AuthPictureBox);
			this.Controls.Add(this.BibPictureBox);
			this.Controls.Add(this.DefAuthCDNameLabel);
			this.Controls.Add(this.DefBibCDNameLabel);
			this.Controls.Add(this.AuthApplyCDCheckbox);
			this.Controls.Add(this.BibApplyCDCheckbox);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.DownloadedAuthLabel);
			this.Controls.Add(this.panel7);
			this.Controls.Add(this.DownloadedBibLabel);
			this.Controls.Add(this.BibMyStatus);
			this.Controls.Add(this.AuthMyStatus);
			this.Controls.Add(this.AuthMyStatusCheckBox);
			this.Controls.Add(this.BibMyStatusCheckBox);
			this.Controls.Add(this.panel1);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BatchSearchOptionsDlg";
			this.ShowInTaskbar = false;
			this.Tag = "BatchSearchOptionsDlg";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.BatchSearchOptionsDlg_HelpRequested);
			this.Load += new System.EventHandler(this.BatchSearchOptionsDlg_Load);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.BibPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AuthPictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
		/// <summary>
		/// Runs once, before the form is first shown, so everything the constructor stored is
		/// already in place.
		/// </summary>
		private void BatchSearchOptionsDlg_Load(object sender, System.EventArgs e)
		{
			// Caps the record font at 15 points, so a 20-point setting shows at 15.
			int FontSize = (int)m_App.m_Options.RecFontSize;
			if (FontSize > 15)
				FontSize = 15;

			// Both status boxes share this one Font object.
			BibMyStatus.Font = new System.Drawing.Font (m_App.m_Options.RecFontName,FontSize);
			AuthMyStatus.Font = BibMyStatus.Font;

			// If a stored value differs from the unchecked default, setting it raises
			// CheckedChanged, which runs EnableButtons early while m_sNone is still empty; the
			// EnableButtons call at the end of Load overrides that result.
			BibMyStatusCheckBox.Checked = m_bBibMyStatusCheckbox;
			AuthMyStatusCheckBox.Checked = m_bAuthMyStatusCheckbox;
			BibMyStatus.Text = m_sBibMyStatus;
			AuthMyStatus.Text = m_sAuthMyStatus;
			m_sNone = AppDesktop.m_MessageResourceMgr.GetString ("ImportDlgNone",AppDesktop.m_ci);
			string sDefaultLabel = AppDesktop.m_MessageResourceMgr.GetString ("ImportDlgDefault",AppDesktop.m_ci);
			// A null or empty name becomes the localized "none" text, which EnableButtons compares
			// against, so m_sNone must be loaded before this.
			if (m_sBibCDName == null || m_sBibCDName == "")
				m_sBibCDName = m_sNone;

			if (m_sAuthCDName == null || m_sAuthCDName == "")
				m_sAuthCDName = m_sNone;

			BibApplyCDCheckbox.Checked = m_bBibApplyCDCheckbox;
			AuthApplyCDCheckbox.Checked = m_bAuthApplyCDCheckbox;
			// For example, with a default label of "Default" and a name of "Std", the label reads
			// "(Default = Std)"; with no name, it shows the none text instead.
			DefBibCDNameLabel.Text = "("+sDefaultLabel+ " = "+m_sBibCDName+")";
			DefAuthCDNameLabel.Text = "("+sDefaultLabel+ " = "+m_sAuthCDName+")";
			
		
			// Any type not listed here, including the field's initial (-1), leaves both sections
			// enabled.
			switch (m_ExclusiveLFType)
			{
				// Bibliographic-only file: the authority section is disabled.
				case DataLib.LocalFileBase.Type.BibZENDATRA:
				{
					DownloadedAuthLabel.Enabled  = false;
					AuthMyStatusCheckBox.Enabled = false;
					AuthMyStatus.Enabled = false;
					AuthApplyCDCheckbox.Enabled = false;
					DefAuthCDNameLabel.Enabled = false;
					m_bAuthEnabled = false;
					// This help ID is the only difference from the Bib and BibMCS case below.
					m_sHelpID = "ZENDATRABatchSearchOptionsDlg";
				}
				break;
				// Bib and BibMCS share one body: the authority section is disabled.
				case DataLib.LocalFileBase.Type.Bib:
				case DataLib.LocalFileBase.Type.BibMCS:
				{
					DownloadedAuthLabel.Enabled  = false;
					AuthMyStatusCheckBox.Enabled = false;
					AuthMyStatus.Enabled = false;
					AuthApplyCDCheckbox.Enabled = false;
					DefAuthCDNameLabel.Enabled = false;
					m_bAuthEnabled = false;
					m_sHelpID = "BatchSearchOptionsDlg";
				}
				break;
				// Authority-only file: the bibliographic section is disabled.
				case DataLib.LocalFileBase.Type.Auth:
				{
					DownloadedBibLabel.Enabled = false;
					BibMyStatusCheckBox.Enabled = false;
					BibMyStatus.Enabled = false;
					BibApplyCDCheckbox.Enabled = false;
					DefBibCDNameLabel.Enabled = false;
					m_bBibEnabled = false;
					m_sHelpID = "BatchSearchOptionsDlg";
				}
				break;
			}
			// Runs after the switch because it skips sections the file type has disabled, so it
			// cannot re-enable them.
			EnableButtons();
		}
		/// <summary>
		/// These return the values captured on OK, or the constructor values if OK was not clicked.
		/// </summary>
		public bool BibApplyCD
		{
			get {	return m_bBibApplyCDCheckbox;	}
		}
		public bool AuthApplyCD
		{
			get {	return m_bAuthApplyCDCheckbox;	}
		}
		public bool BibMyStatusCheckbox
		{
			get {	return m_bBibMyStatusCheckbox;	}
		}
		public bool AuthMyStatusCheckbox
		{
			get {	return m_bAuthMyStatusCheckbox;	}
		}
		public string BibMyStatusText
		{
			get {	return m_sBibMyStatus;	}
		}
		public string AuthMyStatusText
		{
			get {	return m_sAuthMyStatus;	}
		}
		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			// The topic comes from Tag, which InitializeComponent sets to the form name, and not
			// from m_sHelpID.
			UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
		}

		/// <summary>
		/// Marks the request handled so it is not passed on to the parent control.
		/// </summary>
		private void BatchSearchOptionsDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
			hlpevent.Handled = true;
		}

		/// <summary>
		/// Enables each status box only while its checkbox is ticked, and each apply box only when
		/// a default name exists. Sections the file type has disabled are left alone.
		/// </summary>
		private void EnableButtons()
		{
			if (m_bBibEnabled)
			{
				// For example, unticking BibMyStatusCheckBox greys out BibMyStatus, but the box
				// keeps its text.
				if (BibMyStatusCheckBox.Checked == false)
					BibMyStatus.Enabled = false;
				else
					BibMyStatus.Enabled = true;

				// A real default name equal to the localized "none" text also disables the box.
				if (this.m_sBibCDName == this.m_sNone)			
					this.BibApplyCDCheckbox.Enabled = false;
				else
					this.BibApplyCDCheckbox.Enabled = true;
			}	
	
			if (m_bAuthEnabled)
			{
				if (AuthMyStatusCheckBox.Checked == false)
					AuthMyStatus.Enabled = false;
				else
					AuthMyStatus.Enabled = true;

				if (this.m_sAuthCDName == this.m_sNone)				
					this.AuthApplyCDCheckbox.Enabled = false;
				else
					this.AuthApplyCDCheckbox.Enabled = true;
			}
		}
		/// <summary>
		/// Re-evaluates both sections each time either status checkbox is ticked or unticked.
		/// </summary>
		private void BibMyStatusCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableButtons();
		}

		private void AuthMyStatusCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableButtons();
		}
		/// <summary>
		/// Runs only on OK, so after Cancel the properties still return the constructor values.
		/// Disabled controls are copied too.
		/// </summary>
		private void IDOK_Click(object sender, System.EventArgs e)
		{
			// IDOK's DialogResult is OK, so the form closes after this handler copies the values.
			m_bBibApplyCDCheckbox = BibApplyCDCheckbox.Checked;
			m_bAuthApplyCDCheckbox = AuthApplyCDCheckbox.Checked;
			m_bBibMyStatusCheckbox = BibMyStatusCheckBox.Checked;
			m_bAuthMyStatusCheckbox = AuthMyStatusCheckBox.Checked;
			// The text is copied even when its checkbox is unticked, so the caller receives
			// whatever was typed and must check the matching checkbox property itself.
			m_sBibMyStatus = BibMyStatus.Text;
			m_sAuthMyStatus = AuthMyStatus.Text;
		}
	}
}
