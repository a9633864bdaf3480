/*
 * Shows the import options: whether to apply the bibliographic and authority constant data, plus a
 * status identifier and its type. The constructor only stores the caller's values, and the Load
 * handler puts them into the controls. The properties read the controls directly, so they return
 * whatever the user left there.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using UtilityLib;

namespace OptionsLib
{
	public class ImportOptionsDlg : Form
	{
		private Form		m_App;
		private bool		m_bApplyBibCD;
		private bool		m_bApplyAuthCD;
		private string		m_sMyStatus;
		private string		m_sMyStatusType;
		/// <summary>
		/// These are the default constant-data names shown in the labels; LoadCDNames replaces a
		/// null or empty name with the ImportDlgNone text.
		/// </summary>
		private string m_sBibCD = ""; private string m_sAuthCD = "";

		protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDOK;
		private Panel		 panel1;
		private GroupBox     ConstDataGroupBox;
		private Label        DefAuthCDNameLabel;
		private Label        DefBibCDNameLabel;
		private CheckBox     ApplyAuthCDCheckBox;
		private CheckBox     ApplyBibCDCheckBox;
		private GroupBox     MyStatusGroupBox;
		private ComboBox     TypeComboBox;
		private Label        TypeLabel;
		private Label        Identifierlabel;
		private TextBox      MyStatusTextBox;
		protected Button     IDCANCEL;
		private Container    components;

 
		public ImportOptionsDlg(Form App, bool bApplyBibCD, bool bApplyAuthCD, string sMyStatus, string sMyStatusType, string sBibCD, string sAuthCD)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Nothing is pushed to the controls here; ImportOptionsDlg_Load does that.
			m_App			= App;
			m_bApplyBibCD	= bApplyBibCD;
			m_bApplyAuthCD	= bApplyAuthCD;
			m_sMyStatus		= sMyStatus;
			m_sMyStatusType = sMyStatusType;
			m_sBibCD = sBibCD;
			m_sAuthCD = sAuthCD;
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



		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(ImportOptionsDlg));
            this.IDHELP = new System.Windows.Forms.Button();
            this.IDOK = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.IDCANCEL = new System.Windows.Forms.Button();
            this.ConstDataGroupBox = new System.Windows.Forms.GroupBox();
            this.DefAuthCDNameLabel = new System.Windows.Forms.Label();
            this.DefBibCDNameLabel = new System.Windows.Forms.Label();
            this.ApplyAuthCDCheckBox = new System.Windows.Forms.CheckBox();
            this.ApplyBibCDCheckBox = new System.Windows.Forms.CheckBox();
            this.MyStatusGroupBox = new System.Windows.Forms.GroupBox();
            this.TypeComboBox = new System.Windows.Forms.ComboBox();
            this.TypeLabel = new System.Windows.Forms.Label();
            this.Identifierlabel = new System.Windows.Forms.Label();
            this.MyStatusTextBox = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.ConstDataGroupBox.SuspendLayout();
            this.MyStatusGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // IDHELP
            // 
            resources.ApplyResources(this.IDHELP, "IDHELP");
            this.IDHELP.Cursor = System.Windows.Forms.Cursors.Default;
            this.IDHELP.Name = "IDHELP";
            this.IDHELP.Click += new System.EventHandler(this.IDHELP_Click);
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
            // IDCANCEL
            // 
            resources.ApplyResources(this.IDCANCEL, "IDCANCEL");
            this.IDCANCEL.Cursor = System.Windows.Forms.Cursors.Default;
            this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.IDCANCEL.Name = "IDCANCEL";
            // 
            // ConstDataGroupBox
            // 
            resources.ApplyResources(this.ConstDataGroupBox, "ConstDataGroupBox");
            this.ConstDataGroupBox.Controls.Add(this.DefAuthCDNameLabel);
            this.ConstDataGroupBox.Controls.Add(this.DefBibCDNameLabel);
            this.ConstDataGroupBox.Controls.Add(this.ApplyAuthCDCheckBox);
            this.ConstDataGroupBox.Controls.Add(this.ApplyBibCDCheckBox);
            this.ConstDataGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ConstDataGroupBox.Name = "ConstDataGroupBox";
            this.ConstDataGroupBox.TabStop = false;
            // 
            // DefAuthCDNameLabel
            // 
            this.DefAuthCDNameLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.DefAuthCDNameLabel, "DefAuthCDNameLabel");
            this.DefAuthCDNameLabel.Name = "DefAuthCDNameLabel";
            // 
            // DefBibCDNameLabel
            // 
            this.DefBibCDNameLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.DefBibCDNameLabel, "DefBibCDNameLabel");
            this.DefBibCDNameLabel.Name = "DefBibCDNameLabel";
            // 
            // ApplyAuthCDCheckBox
            // 
            resources.ApplyResources(this.ApplyAuthCDCheckBox, "ApplyAuthCDCheckBox");
            this.ApplyAuthCDCheckBox.Name = "ApplyAuthCDCheckBox";
            // 
            // ApplyBibCDCheckBox
            // 
            resources.ApplyResources(this.ApplyBibCDCheckBox, "ApplyBibCDCheckBox");
            this.ApplyBibCDCheckBox.Name = "ApplyBibCDCheckBox";
            // 
            // MyStatusGroupBox
            // 
            resources.ApplyResources(this.MyStatusGroupBox, "MyStatusGroupBox");
            this.MyStatusGroupBox.Controls.Add(this.TypeComboBox);
            this.MyStatusGroupBox.Controls.Add(this.TypeLabel);
            this.MyStatusGroupBox.Controls.Add(this.Identifierlabel);
            this.MyStatusGroupBox.Controls.Add(this.MyStatusTextBox);
            this.MyStatusGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.MyStatusGroupBox.Name = "MyStatusGroupBox";
            this.MyStatusGroupBox.TabStop = false;
            // 
            // TypeComboBox
            // 
            this.TypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.TypeComboBox, "TypeComboBox");
            this.TypeComboBox.Items.AddRange(new object[] {
            resources.GetString("TypeComboBox.Items"),
            resources.GetString("TypeComboBox.Items1"),
            resources.GetString("TypeComboBox.Items2"),
            resources.GetString("TypeComboBox.Items3"),
            resources.GetString("TypeComboBox.Items4")});
            this.TypeComboBox.Name = "TypeComboBox";
            // 
            // TypeLabel
            // 
            resources.ApplyResources(this.TypeLabel, "TypeLabel");
            this.TypeLabel.Name = "TypeLabel";
            // 
            // Identifierlabel
            // 
            resources.ApplyResources(this.Identifierlabel, "Identifierlabel");
            this.Identifierlabel.Name = "Identifierlabel";
            // 
            // MyStatusTextBox
            // 
            resources.ApplyResources(this.MyStatusTextBox, "MyStatusTextBox");
            this.MyStatusTextBox.Name = "MyStatusTextBox";
            // 
            // ImportOptionsDlg
            // 
            this.AcceptButton = this.IDOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.MyStatusGroupBox);
            this.Controls.Add(this.ConstDataGroupBox);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportOptionsDlg";
            this.ShowInTaskbar = false;
            this.Tag = "ImportOptionsDlg";
            this.Load += new System.EventHandler(this.ImportOptionsDlg_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ImportOptionsDlg_HelpRequested);
            this.panel1.ResumeLayout(false);
            this.ConstDataGroupBox.ResumeLayout(false);
            this.MyStatusGroupBox.ResumeLayout(false);
            this.MyStatusGroupBox.PerformLayout();
            this.ResumeLayout(false);
		}

		private void ImportOptionsDlg_Load(object sender, System.EventArgs e)
		{
			ApplyBibCDCheckBox.Checked	= m_bApplyBibCD;
			ApplyAuthCDCheckBox.Checked	= m_bApplyAuthCD;
			LoadCDNames();

			MyStatusTextBox.Text		= m_sMyStatus;
			// A null type leaves the combo as the designer set it up.
			if (m_sMyStatusType != null)
				TypeComboBox.Text = m_sMyStatusType;
		}

		public bool ApplyBibCD
		{
			// This reads the check box itself, so it reflects the user's last change rather than
			// the constructor argument.
			get { return ApplyBibCDCheckBox.Checked; }
		}

		public bool ApplyAuthCD
		{
			get { return ApplyAuthCDCheckBox.Checked; }
		}

        public string MyStatus
		{
			get { return MyStatusTextBox.Text; }
		}

		public string MyStatusType
		{
			get { return TypeComboBox.Text; }
		}

		private void LoadCDNames()
		{
			string sNone = Resources.LoadString(Resources.Type.eMessage, "ImportDlgNone");
			string sDefault = Resources.LoadString(Resources.Type.eMessage, "ImportDlgDefault");

			// For example, an empty bibliographic name is shown as "(<ImportDlgDefault text> =
			// <ImportDlgNone text>)".
			if (m_sBibCD == null || m_sBibCD == "")
				m_sBibCD = sNone;
			if (m_sAuthCD == null || m_sAuthCD == "")
				m_sAuthCD = sNone;

			DefBibCDNameLabel.Text  = "(" + sDefault + " = " + m_sBibCD + ")"; 
			DefAuthCDNameLabel.Text = "(" + sDefault + " = " + m_sAuthCD + ")"; 

		}

		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			// The Tag, set to "ImportOptionsDlg" in InitializeComponent, is the help context key.
			ClientHelp.ShowContextHelp(this, this.Tag.ToString());
		}

		private void ImportOptionsDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{	
			ClientHelp.ShowContextHelp(this, this.Tag.ToString());
			hlpevent.Handled = true;
		}

		private void IDOK_Click(object sender, System.EventArgs e)
		{
		}
	}
}
