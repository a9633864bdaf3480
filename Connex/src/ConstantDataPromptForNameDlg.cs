using System;
using System.Windows.Forms;

namespace Connex
{
	/// <summary>
	/// Asks the name of a constant data record being saved, its My Status (bibliographic only)
	/// and whether it becomes the default constant data.
	/// </summary>
	internal class ConstantDataPromptForNameDlg : System.Windows.Forms.Form
	{
		private AppDesktop m_App;
		private bool m_bAuth;
		private TextBox NameTextBox;
		private TextBox MyStatusTextBox;
		private CheckBox SetAsDefaultCheckBox;

		public ConstantDataPromptForNameDlg(AppDesktop app, bool bSetAsDefault, string sMyStatus)
			: this(app, bSetAsDefault, sMyStatus, false)
		{
		}

		public ConstantDataPromptForNameDlg(AppDesktop app, bool bSetAsDefault, string sMyStatus, bool bAuth)
		{
			m_App = app;
			m_bAuth = bAuth;
			InitializeComponent();
			SetAsDefaultCheckBox.Checked = bSetAsDefault;
			MyStatusTextBox.Text = sMyStatus ?? "";
		}

		private void InitializeComponent()
		{
			DlgLayout.Begin(this, "Constant Data Name");
			this.Name = "ConstantDataPromptForNameDlg";
			int y = 12;
			NameTextBox = DlgLayout.AddRow(this, "Constant data name:", DlgLayout.Text(""), ref y);
			MyStatusTextBox = DlgLayout.Text("");
			if (!m_bAuth)
				DlgLayout.AddRow(this, "My Status:", MyStatusTextBox, ref y);
			SetAsDefaultCheckBox = DlgLayout.AddWide(this, DlgLayout.Check("Set as default constant data", false), ref y, 22);
			DlgLayout.End(this, y, new EventHandler(IDOK_Click));
		}

		private void IDOK_Click(object sender, EventArgs e)
		{
			// A constant data record is found by its name: it cannot be saved without one.
			if (NameTextBox.Text.Trim() == "")
			{
				NameTextBox.Focus();
				return;
			}
			DialogResult = DialogResult.OK;
		}

		public string CDName { get { return NameTextBox.Text.Trim(); } }
		public string MyStatus { get { return MyStatusTextBox.Text.Trim(); } }
		public bool SetAsDefault { get { return SetAsDefaultCheckBox.Checked; } }
	}
}
