using System;
using System.Drawing;
using System.Windows.Forms;

namespace Connex
{
	/// <summary>
	/// File > Import Records: the file to import, its standard and encoding (bibliographic and
	/// authority), where the records go (online save file, or the local bibliographic/authority
	/// files), and the import options (constant data to apply, My Status) taken from
	/// OptionsLib.ImportOptionsDlg. ImportProcess reads the properties after OK.
	/// </summary>
	internal class ImportDlg : System.Windows.Forms.Form
	{
		private static readonly string[] m_asStandards = { "MARC 21", "MARCXML" };
		private static readonly string[] m_asEncodings = { "MARC-8", "UTF-8" };

		private AppDesktop m_App;
		private bool m_bApplyBibCD;
		private bool m_bApplyAuthCD;
		private string m_sBibMyStatus = "";
		private string m_sMyStatusType = "";
		private TextBox FileTextBox;
		private Button BrowseButton;
		private ComboBox BibStandardComboBox;
		private ComboBox BibEncodingComboBox;
		private ComboBox AuthStandardComboBox;
		private ComboBox AuthEncodingComboBox;
		private RadioButton OnlineRadioButton;
		private RadioButton LocalRadioButton;
		private CheckBox ImportAFileCheckBox;
		private TextBox LocalBibFileTextBox;
		private TextBox LocalAuthFileTextBox;
		private Button OptionsButton;

		public ImportDlg(AppDesktop app)
		{
			m_App = app;
			InitializeComponent();
			if (m_App != null && m_App.m_LocalDbUI != null)
			{
				if (m_App.m_LocalDbUI.m_LocalDBBib != null)
					LocalBibFileTextBox.Text = m_App.m_LocalDbUI.m_LocalDBBib.m_sCurrentDefault ?? "";
				if (m_App.m_LocalDbUI.m_LocalDBAuth != null)
					LocalAuthFileTextBox.Text = m_App.m_LocalDbUI.m_LocalDBAuth.m_sCurrentDefault ?? "";
			}
			if (m_App != null && m_App.m_DialogSettings != null)
			{
				string s = "";
				if (m_App.m_DialogSettings.GetSetting("ImportDlg", "ImportFile", ref s))
					FileTextBox.Text = s;
				bool bOnline = false;
				m_App.m_DialogSettings.GetSetting("ImportDlg", "Online", ref bOnline);
				OnlineRadioButton.Checked = bOnline;
				LocalRadioButton.Checked = !bOnline;
			}
			EnableControls();
		}

		private void InitializeComponent()
		{
			DlgLayout.Begin(this, "Import Records");
			this.Name = "ImportDlg";
			int y = 12;
			FileTextBox = DlgLayout.AddRow(this, "File to import:", DlgLayout.Text(""), ref y);
			FileTextBox.Width = DlgLayout.ControlWidth - 85;
			BrowseButton = new Button();
			BrowseButton.Text = "Browse...";
			BrowseButton.Size = new Size(75, 23);
			BrowseButton.Location = new Point(DlgLayout.ControlX + DlgLayout.ControlWidth - 75, FileTextBox.Top - 1);
			this.Controls.Add(BrowseButton);
			BibStandardComboBox = DlgLayout.AddRow(this, "Bibliographic standard:", DlgLayout.DropList(m_asStandards), ref y);
			BibEncodingComboBox = DlgLayout.AddRow(this, "Bibliographic encoding:", DlgLayout.DropList(m_asEncodings), ref y);
			AuthStandardComboBox = DlgLayout.AddRow(this, "Authority standard:", DlgLayout.DropList("MARC 21"), ref y);
			AuthEncodingComboBox = DlgLayout.AddRow(this, "Authority encoding:", DlgLayout.DropList(m_asEncodings), ref y);
			LocalRadioButton = DlgLayout.AddWide(this, new RadioButton(), ref y, 20);
			LocalRadioButton.Text = "Import to the local files";
			LocalRadioButton.Checked = true;
			LocalBibFileTextBox = DlgLayout.AddRow(this, "Local bibliographic file:", DlgLayout.Text(""), ref y);
			LocalAuthFileTextBox = DlgLayout.AddRow(this, "Local authority file:", DlgLayout.Text(""), ref y);
			OnlineRadioButton = DlgLayout.AddWide(this, new RadioButton(), ref y, 20);
			OnlineRadioButton.Text = "Import to the online save file";
			ImportAFileCheckBox = DlgLayout.AddWide(this, DlgLayout.Check("Send the whole file to the server", false), ref y, 20);
			OptionsButton = new Button();
			OptionsButton.Text = "Options...";
			OptionsButton.Size = new Size(75, 23);
			OptionsButton.Location = new Point(DlgLayout.LabelX, y);
			this.Controls.Add(OptionsButton);
			y += 30;
			BrowseButton.Click += new EventHandler(BrowseButton_Click);
			OptionsButton.Click += new EventHandler(OptionsButton_Click);
			OnlineRadioButton.CheckedChanged += new EventHandler(Destination_CheckedChanged);
			DlgLayout.End(this, y, new EventHandler(IDOK_Click));
		}

		private void EnableControls()
		{
			LocalBibFileTextBox.Enabled = LocalRadioButton.Checked;
			LocalAuthFileTextBox.Enabled = LocalRadioButton.Checked;
			ImportAFileCheckBox.Enabled = OnlineRadioButton.Checked;
		}

		private void Destination_CheckedChanged(object sender, EventArgs e)
		{
			EnableControls();
		}

		private void BrowseButton_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.FileName = FileTextBox.Text;
			dlg.Filter = "MARC files (*.mrc;*.dat;*.xml)|*.mrc;*.dat;*.xml|All files (*.*)|*.*";
			if (dlg.ShowDialog(this) == DialogResult.OK)
				FileTextBox.Text = dlg.FileName;
		}

		private void OptionsButton_Click(object sender, EventArgs e)
		{
			OptionsLib.ImportOptionsDlg dlg = new OptionsLib.ImportOptionsDlg(m_App, m_bApplyBibCD, m_bApplyAuthCD,
				m_sBibMyStatus, m_sMyStatusType, BibCDName, AuthCDName);
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				m_bApplyBibCD = dlg.ApplyBibCD;
				m_bApplyAuthCD = dlg.ApplyAuthCD;
				m_sBibMyStatus = dlg.MyStatus;
				m_sMyStatusType = dlg.MyStatusType;
			}
		}

		private void IDOK_Click(object sender, EventArgs e)
		{
			if (!System.IO.File.Exists(ImportFile))
			{
				FileTextBox.Focus();
				return;
			}
			if (m_App != null && m_App.m_DialogSettings != null)
			{
				m_App.m_DialogSettings.SaveSetting("ImportDlg", "ImportFile", ImportFile);
				m_App.m_DialogSettings.SaveSetting("ImportDlg", "Online", Online);
			}
			DialogResult = DialogResult.OK;
		}

		public bool Online { get { return OnlineRadioButton.Checked; } }
		public string ImportFile { get { return FileTextBox.Text.Trim(); } }
		public string LocalBibFile { get { return LocalBibFileTextBox.Text.Trim(); } }
		public string LocalAuthFile { get { return LocalAuthFileTextBox.Text.Trim(); } }
		public bool ApplyBibCD { get { return m_bApplyBibCD; } }
		public bool ApplyAuthCD { get { return m_bApplyAuthCD; } }
		public string BibMyStatus { get { return m_sBibMyStatus; } }
		public bool ImportAFile { get { return Online && ImportAFileCheckBox.Checked; } }
		public string BibStandard { get { return BibStandardComboBox.Text; } }
		public string BibEncoding { get { return BibEncodingComboBox.Text; } }
		public string AuthStandard { get { return AuthStandardComboBox.Text; } }
		public string AuthEncoding { get { return AuthEncodingComboBox.Text; } }

		/// <summary>The default constant data of the destination (online or local).</summary>
		public string BibCDName
		{
			get
			{
				if (m_App == null || m_App.m_UserInfo == null)
					return "";
				return Online ? m_App.m_UserInfo.DefaultBibConstantDataName : m_App.m_UserInfo.DefaultLocalBibConstantDataName;
			}
		}

		public string AuthCDName
		{
			get
			{
				if (m_App == null || m_App.m_UserInfo == null)
					return "";
				return Online ? m_App.m_UserInfo.DefaultAuthConstantDataName : m_App.m_UserInfo.DefaultLocalAuthConstantDataName;
			}
		}
	}
}
