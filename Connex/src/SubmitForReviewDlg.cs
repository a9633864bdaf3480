using System;
using System.Windows.Forms;

namespace Connex
{
	/// <summary>
	/// Action > Submit for Review: the institution symbols (up to 10, separated by commas or
	/// spaces) whose reviewers get the record. FinalActions.SubmitForReview sends InstCodes.
	/// </summary>
	internal class SubmitForReviewDlg : System.Windows.Forms.Form
	{
		private const int MAX_INSTCODES = 10;
		private AppDesktop m_App;
		private bool m_bBib;
		private TextBox InstCodesTextBox;

		public SubmitForReviewDlg(AppDesktop app, bool bBib)
		{
			m_App = app;
			m_bBib = bBib;
			InitializeComponent();
			if (m_App != null && m_App.m_DialogSettings != null)
			{
				string s = "";
				if (m_App.m_DialogSettings.GetSetting("SubmitForReviewDlg", "InstCodes", ref s))
					InstCodesTextBox.Text = s;
			}
		}

		private void InitializeComponent()
		{
			DlgLayout.Begin(this, "Submit for Review");
			this.Name = "SubmitForReviewDlg";
			int y = 12;
			DlgLayout.AddLabel(this, "Institution symbols of the reviewers (up to " + MAX_INSTCODES.ToString() + ", separated by commas):",
				DlgLayout.LabelX, y, DlgLayout.ControlX + DlgLayout.ControlWidth - DlgLayout.LabelX);
			y += 24;
			InstCodesTextBox = DlgLayout.AddWide(this, DlgLayout.Text(""), ref y, 20);
			DlgLayout.End(this, y, new EventHandler(IDOK_Click));
		}

		private void IDOK_Click(object sender, EventArgs e)
		{
			string[] asCodes = InstCodes.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			if (asCodes.Length == 0 || asCodes.Length > MAX_INSTCODES)
			{
				InstCodesTextBox.Focus();
				return;
			}
			if (m_App != null && m_App.m_DialogSettings != null)
				m_App.m_DialogSettings.SaveSetting("SubmitForReviewDlg", "InstCodes", InstCodes);
			DialogResult = DialogResult.OK;
		}

		/// <summary>The symbols, upper case, comma separated without blanks.</summary>
		public string InstCodes
		{
			get
			{
				string[] asParts = InstCodesTextBox.Text.ToUpper().Split(new char[] { ',', ' ', ';' }, StringSplitOptions.RemoveEmptyEntries);
				return String.Join(",", asParts);
			}
		}
	}
}
