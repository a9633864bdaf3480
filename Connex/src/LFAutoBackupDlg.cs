/*
 * Lets the user pick one of three automatic backup modes and, for the third mode, a destination
 * folder. On Load it copies the stored path and choice string from m_App.m_Options into the label
 * and radio buttons. Each radio button's CheckedChanged handler keeps m_eChoice in step with the
 * checked button, and Browse fills the label and selects the other-folder mode. Clicking OK writes
 * the label text and the name of m_eChoice back into the options; Cancel has no handler, so it
 * saves nothing.
 */
using Microsoft.Win32;

namespace Connex
{
	/// <summary>
	/// Summary description for LFAutoBackupDlg.
	/// </summary>
	internal class LFAutoBackupDlg : System.Windows.Forms.Form
	{
		private AppDesktop m_App;
		/// <summary>
		/// Current selection, set in Load and by the radio handlers, exposed by BackupChoice and
		/// saved by IDOK_Click.
		/// </summary>
		private OptionsLib.BackupChoiceEnum m_eChoice;

		protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDCANCEL;
		protected System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RadioButton NoBackupRadioButton;
		private System.Windows.Forms.RadioButton BackupToSameRadioButton;
		private System.Windows.Forms.RadioButton BackupToOtherRadioButton;
		private System.Windows.Forms.Button BrowseButton;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.Label BackupToOtherPathLabel;
		private System.ComponentModel.Container components = null;

		public LFAutoBackupDlg(AppDesktop app)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_App = app;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LFAutoBackupDlg));
			this.IDHELP = new System.Windows.Forms.Button();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.IDOK = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.BackupToOtherRadioButton = new System.Windows.Forms.RadioButton();
			this.BackupToSameRadioButton = new System.Windows.Forms.RadioButton();
			this.NoBackupRadioButton = new System.Windows.Forms.RadioButton();
			this.BrowseButton = new System.Windows.Forms.Button();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.BackupToOtherPathLabel = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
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
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.IDHELP);
			this.panel1.Controls.Add(this.IDOK);
			this.panel1.Controls.Add(this.IDCANCEL);
			this.panel1.Name = "panel1";
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Controls.Add(this.BackupToOtherRadioButton);
			this.panel2.Controls.Add(this.BackupToSameRadioButton);
			this.panel2.Controls.Add(this.NoBackupRadioButton);
			this.panel2.Name = "panel2";
			// 
			// BackupToOtherRadioButton
			// 
			resources.ApplyResources(this.BackupToOtherRadioButton, "BackupToOtherRadioButton");
			this.BackupToOtherRadioButton.Name = "BackupToOtherRadioButton";
			this.BackupToOtherRadioButton.CheckedChanged += new System.EventHandler(this.BackupToOtherRadioButton_CheckedChanged);
			// 
			// BackupToSameRadioButton
			// 
			resources.ApplyResources(this.BackupToSameRadioButton, "BackupToSameRadioButton");
			this.BackupToSameRadioButton.Name = "BackupToSameRadioButton";
			this.BackupToSameRadioButton.CheckedChanged += new System.EventHandler(this.BackupToSameRadioButton_CheckedChanged);
			// 
			// NoBackupRadioButton
			// 
			resources.ApplyResources(this.NoBackupRadioButton, "NoBackupRadioButton");
			this.NoBackupRadioButton.Name = "NoBackupRadioButton";
			this.NoBackupRadioButton.CheckedChanged += new System.EventHandler(this.NoBackupRadioButton_CheckedChanged);
			// 
			// BrowseButton
			// 
			resources.ApplyResources(this.BrowseButton, "BrowseButton");
			this.BrowseButton.Name = "BrowseButton";
			this.BrowseButton.Click += new System.EventHandler(this.BrowseButton_Click);
			// 
			// BackupToOtherPathLabel
			// 
			resources.ApplyResources(this.BackupToOtherPathLabel, "BackupToOtherPathLabel");
			this.BackupToOtherPathLabel.Name = "BackupToOtherPathLabel";
			// 
			// LFAutoBackupDlg
			// 
			this.AcceptButton = this.IDOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.IDCANCEL;
			this.Controls.Add(this.BrowseButton);
			this.Controls.Add(this.BackupToOtherPathLabel);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LFAutoBackupDlg";
			this.ShowInTaskbar = false;
			this.Tag = "LFAutoBackupDlg";
			this.Load += new System.EventHandler(this.LFAutoBackupDlg_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.LFAutoBackupDlg_HelpRequested);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void LFAutoBackupDlg_Load(object sender, System.EventArgs e)
		{
			string sTemp = m_App.m_Options.BackupPath;
			if (sTemp == null)
				sTemp = "";
			BackupToOtherPathLabel.Text = sTemp;

			sTemp = m_App.m_Options.BackupChoice;
			if (sTemp == null)
				sTemp = "";
			// The stored choice is matched against enum member names, the same form IDOK_Click
			// writes with ToString. A null, empty or unknown value falls to the final else and
			// means no backup.
			if (sTemp == "eNoBackup")
			{
				m_eChoice = OptionsLib.BackupChoiceEnum.eNoBackup;
				// Setting Checked here also fires the CheckedChanged handlers wired in
				// InitializeComponent, which reassign the same value to m_eChoice.
				NoBackupRadioButton.Checked = true;
				BackupToSameRadioButton.Checked = false;
				BackupToOtherRadioButton.Checked = false;
			}
			else if (sTemp == "eBackupToSame")
			{
				m_eChoice = OptionsLib.BackupChoiceEnum.eBackupToSame;
				NoBackupRadioButton.Checked = false;
				BackupToSameRadioButton.Checked = true;
				BackupToOtherRadioButton.Checked = false;
			}
			else if (sTemp == "eBackupToOther")
			{
				m_eChoice = OptionsLib.BackupChoiceEnum.eBackupToOther;
				NoBackupRadioButton.Checked = false;
				BackupToSameRadioButton.Checked = false;
				BackupToOtherRadioButton.Checked = true;
			}
			else
			{
				m_eChoice = OptionsLib.BackupChoiceEnum.eNoBackup;
				NoBackupRadioButton.Checked = true;
				BackupToSameRadioButton.Checked = false;
				BackupToOtherRadioButton.Checked = false;
			}


		}

		public OptionsLib.BackupChoiceEnum BackupChoice
		{
			get { return m_eChoice; }
		}
		/// <summary>
		/// Returns the label text whatever mode is chosen, so it can be an empty string.
		/// </summary>
		public string BackupToOtherPath
		{
			get { return BackupToOtherPathLabel.Text; }
		}

		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			// The Tag set in InitializeComponent serves as the help context key.
			UtilityLib.ClientHelp.ShowContextHelp(this,this.Tag.ToString());		
		}

		private void LFAutoBackupDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			UtilityLib.ClientHelp.ShowContextHelp(this,this.Tag.ToString());		
			// Marking the request handled stops it from passing on to the parent control.
			hlpevent.Handled = true;
		}

		private void BrowseButton_Click(object sender, System.EventArgs e)
		{
			string sInitial = BackupToOtherPathLabel.Text;
			// An empty label means no folder has been chosen yet, so the browser starts at
			// AppDesktop.AppDataPath.
			if (sInitial == "")
				sInitial = AppDesktop.AppDataPath;
			folderBrowserDialog1.SelectedPath = sInitial;
			if (folderBrowserDialog1.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				BackupToOtherPathLabel.Text = folderBrowserDialog1.SelectedPath;
				// Picking a folder implies the other-folder mode, and the Checked change runs the
				// handler that updates m_eChoice.
				NoBackupRadioButton.Checked = false;
				BackupToSameRadioButton.Checked = false;
				BackupToOtherRadioButton.Checked = true;
			}
		}

		private void NoBackupRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if (NoBackupRadioButton.Checked)
				m_eChoice = OptionsLib.BackupChoiceEnum.eNoBackup;
		}

		private void BackupToSameRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if (BackupToSameRadioButton.Checked)
				m_eChoice = OptionsLib.BackupChoiceEnum.eBackupToSame;
		}

		private void BackupToOtherRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if (BackupToOtherRadioButton.Checked)
				m_eChoice = OptionsLib.BackupChoiceEnum.eBackupToOther;
		}

		private void IDOK_Click(object sender, System.EventArgs e)
		{
			// The path is saved even when another mode is chosen, so a folder picked earlier is
			// kept for later.
			m_App.m_Options.BackupPath = BackupToOtherPathLabel.Text;
			m_App.m_Options.BackupChoice = m_eChoice.ToString();
		}

	}
}
