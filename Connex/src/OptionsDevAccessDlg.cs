using System;
using System.Windows.Forms;

namespace Connex
{
	/// <summary>
	/// Options > Access > Development access (profiles allowed into development environments):
	/// log on to a development address, or choose one at logon; the logging threshold and the
	/// widgets setting go with it.
	/// </summary>
	internal class OptionsDevAccessDlg : System.Windows.Forms.Form
	{
		private AppDesktop m_App;
		private RadioButton DevAccessRadioButton;
		private RadioButton DevChooseRadioButton;
		private TextBox DevAccessURLTextBox;
		private TextBox DevChooseTextBox;
		private TextBox LoggingThresholdTextBox;
		private TextBox DevWidgetsTextBox;

		public OptionsDevAccessDlg(AppDesktop app)
		{
			m_App = app;
			InitializeComponent();
			if (m_App != null && m_App.m_Options != null)
			{
				string sMethod = m_App.m_Options.AccessPageAccessMethod;
				DevAccessRadioButton.Checked = (sMethod == "Dev");
				DevChooseRadioButton.Checked = (sMethod == "DevChoose");
				DevAccessURLTextBox.Text = m_App.m_Options.AccessPageDevAccessURL ?? "";
				DevChooseTextBox.Text = m_App.m_Options.AccessPageDevChooseText ?? "";
				DevWidgetsTextBox.Text = m_App.m_Options.AccessPageDevWidgets ?? "";
				LoggingThresholdTextBox.Text = m_App.m_Options.LogOnlineStatsThreshold.ToString();
			}
		}

		private void InitializeComponent()
		{
			DlgLayout.Begin(this, "Development Access");
			this.Name = "OptionsDevAccessDlg";
			int y = 12;
			DevAccessRadioButton = DlgLayout.AddWide(this, new RadioButton(), ref y, 22);
			DevAccessRadioButton.Text = "Log on to this development address:";
			DevAccessURLTextBox = DlgLayout.AddRow(this, "Address:", DlgLayout.Text(""), ref y);
			DevChooseRadioButton = DlgLayout.AddWide(this, new RadioButton(), ref y, 22);
			DevChooseRadioButton.Text = "Choose the development environment at logon:";
			DevChooseTextBox = DlgLayout.AddRow(this, "Choices:", DlgLayout.Text(""), ref y);
			LoggingThresholdTextBox = DlgLayout.AddRow(this, "Logging threshold (ms):", DlgLayout.Text(""), ref y);
			LoggingThresholdTextBox.Width = 80;
			DevWidgetsTextBox = DlgLayout.AddRow(this, "Widgets:", DlgLayout.Text(""), ref y);
			DlgLayout.End(this, y, new EventHandler(IDOK_Click));
		}

		private void IDOK_Click(object sender, EventArgs e)
		{
			int n;
			// OptionsDlg converts the threshold with Convert.ToInt32: only digits (or nothing) pass.
			if (LoggingThresholdTextBox.Text.Trim() != "" && !Int32.TryParse(LoggingThresholdTextBox.Text.Trim(), out n))
			{
				LoggingThresholdTextBox.Focus();
				return;
			}
			DialogResult = DialogResult.OK;
		}

		public bool DevAccess { get { return DevAccessRadioButton.Checked; } }
		public bool DevChoose { get { return DevChooseRadioButton.Checked; } }
		public string DevAccessURL { get { return DevAccessURLTextBox.Text.Trim(); } }
		public string DevChooseText { get { return DevChooseTextBox.Text.Trim(); } }
		public string LoggingThreshold { get { return LoggingThresholdTextBox.Text.Trim(); } }
		public string DevWidgets { get { return DevWidgetsTextBox.Text.Trim(); } }
	}
}
