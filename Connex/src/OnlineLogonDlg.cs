using System;
using System.Windows.Forms;

namespace Connex
{
	/// <summary>
	/// The logon prompt: authorization, password and (for the plain logon) the level to log on
	/// at. The three-argument form is the web-service prompt: its own title and message, no level.
	/// </summary>
	internal class OnlineLogonDlg : System.Windows.Forms.Form
	{
		private AppDesktop m_App;
		private bool m_bShowLevel;
		private string m_sMessage;
		private TextBox AuthorizationTextBox;
		private TextBox PasswordTextBox;
		private ComboBox AuthoLevelComboBox;

		public OnlineLogonDlg(AppDesktop app) : this(app, null, null)
		{
		}

		public OnlineLogonDlg(AppDesktop app, string sTitle, string sMessage)
		{
			m_App = app;
			m_bShowLevel = (sTitle == null && sMessage == null);
			m_sMessage = sMessage;
			InitializeComponent();
			if (sTitle != null && sTitle != "")
				this.Text = sTitle;
			if (m_App != null && m_App.m_UserInfo != null)
				AuthorizationTextBox.Text = m_App.m_UserInfo.Authorization ?? "";
		}

		private void InitializeComponent()
		{
			DlgLayout.Begin(this, "Logon");
			this.Name = "OnlineLogonDlg";
			int y = 12;
			if (m_sMessage != null && m_sMessage != "")
			{
				Label label = DlgLayout.AddLabel(this, m_sMessage, DlgLayout.LabelX, y, DlgLayout.ControlX + DlgLayout.ControlWidth - DlgLayout.LabelX);
				label.Height = 34;
				y += 40;
			}
			AuthorizationTextBox = DlgLayout.AddRow(this, "Authorization:", DlgLayout.Text(""), ref y);
			PasswordTextBox = DlgLayout.AddRow(this, "Password:", DlgLayout.Text(""), ref y);
			PasswordTextBox.UseSystemPasswordChar = true;
			AuthoLevelComboBox = new ComboBox();
			// the host's level codes; the last session's level (or the full level) is offered
			AuthoLevelComboBox.Items.AddRange(Enum.GetNames(typeof(ConnexionUISchema.authorizationLevel)));
			AuthoLevelComboBox.Text = (m_App != null && m_App.m_UserInfo != null && m_App.m_UserInfo.AuthoLevel != "") ? m_App.m_UserInfo.AuthoLevel : ConnexionUISchema.authorizationLevel.ful.ToString();
			if (m_bShowLevel)
				DlgLayout.AddRow(this, "Logon level (optional):", AuthoLevelComboBox, ref y);
			DlgLayout.End(this, y, new EventHandler(IDOK_Click));
			this.ActiveControl = AuthorizationTextBox;
		}

		private void IDOK_Click(object sender, EventArgs e)
		{
			if (Authorization == "")
			{
				AuthorizationTextBox.Focus();
				return;
			}
			if (Password == "")
			{
				PasswordTextBox.Focus();
				return;
			}
			DialogResult = DialogResult.OK;
		}

		public string Authorization { get { return AuthorizationTextBox.Text.Trim(); } }
		public string Password { get { return PasswordTextBox.Text; } }
		public string ShortAuthoLevel { get { return AuthoLevelComboBox.Text.Trim(); } }
	}
}
