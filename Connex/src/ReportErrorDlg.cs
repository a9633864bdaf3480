using System;
using System.Windows.Forms;

namespace Connex
{
	/// <summary>
	/// Action > Report Error: who reports (institution symbol, name, e-mail), whether a copy goes
	/// back to the sender, and the message. FinalActions.ReportError / HostSession.ReportError
	/// send the values with the active record.
	/// </summary>
	internal class ReportErrorDlg : System.Windows.Forms.Form
	{
		private AppDesktop m_App;
		private TextBox SymbolTextBox;
		private TextBox NameTextBox;
		private TextBox EmailTextBox;
		private CheckBox CopyMeCheckBox;
		private TextBox MessageTextBox;

		public ReportErrorDlg(AppDesktop app)
		{
			m_App = app;
			InitializeComponent();
			if (m_App != null && m_App.m_UserInfo != null)
				SymbolTextBox.Text = m_App.m_UserInfo.InstCode;
			if (m_App != null && m_App.m_DialogSettings != null)
			{
				string sName = "", sEmail = "";
				m_App.m_DialogSettings.GetSetting("ReportErrorDlg", "UserName", ref sName);
				m_App.m_DialogSettings.GetSetting("ReportErrorDlg", "UserEmail", ref sEmail);
				NameTextBox.Text = sName;
				EmailTextBox.Text = sEmail;
			}
		}

		private void InitializeComponent()
		{
			DlgLayout.Begin(this, "Report Error");
			this.Name = "ReportErrorDlg";
			int y = 12;
			SymbolTextBox = DlgLayout.AddRow(this, "Institution symbol:", DlgLayout.Text(""), ref y);
			NameTextBox = DlgLayout.AddRow(this, "Your name:", DlgLayout.Text(""), ref y);
			EmailTextBox = DlgLayout.AddRow(this, "Your e-mail address:", DlgLayout.Text(""), ref y);
			CopyMeCheckBox = DlgLayout.AddRow(this, null, DlgLayout.Check("Send me a copy", false), ref y);
			CopyMeCheckBox.Width = 200;
			DlgLayout.AddLabel(this, "Describe the error:", DlgLayout.LabelX, y, 200);
			y += 22;
			MessageTextBox = DlgLayout.Text("");
			MessageTextBox.Multiline = true;
			MessageTextBox.ScrollBars = ScrollBars.Vertical;
			MessageTextBox.AcceptsReturn = true;
			DlgLayout.AddWide(this, MessageTextBox, ref y, 120);
			DlgLayout.End(this, y, new EventHandler(IDOK_Click));
		}

		private void IDOK_Click(object sender, EventArgs e)
		{
			// The message is the report: without it nothing is sent.
			if (MessageTextBox.Text.Trim() == "")
			{
				MessageTextBox.Focus();
				return;
			}
			if (m_App != null && m_App.m_DialogSettings != null)
			{
				m_App.m_DialogSettings.SaveSetting("ReportErrorDlg", "UserName", NameTextBox.Text);
				m_App.m_DialogSettings.SaveSetting("ReportErrorDlg", "UserEmail", EmailTextBox.Text);
			}
			DialogResult = DialogResult.OK;
		}

		public string VELTARIXSymbol { get { return SymbolTextBox.Text.Trim(); } }
		public string UserName { get { return NameTextBox.Text.Trim(); } }
		public string UserEmail { get { return EmailTextBox.Text.Trim(); } }
		public bool CopyMe { get { return CopyMeCheckBox.Checked; } }
		public string Message { get { return MessageTextBox.Text; } }
	}
}
