using System;
using System.Windows.Forms;
using DataLib;

namespace Connex
{
	/// <summary>
	/// Authorities > Search > Online Save File: up to three index/term rows, searched either in
	/// the authority file (Authorized) or in the authority save file.
	/// </summary>
	internal class SearchAuthSFDlg : System.Windows.Forms.Form
	{
		public enum SearchBy
		{
			Authorized,
			SaveFile
		}

		private AppDesktop m_App;
		private RadioButton AuthorizedRadioButton;
		private RadioButton SaveFileRadioButton;
		private SearchRows m_Rows;
		private string[,] m_QueryList;

		public SearchAuthSFDlg(AppDesktop app)
		{
			m_App = app;
			InitializeComponent();
			LoadIndexes();
			if (m_App != null)
				m_Rows.LoadRetained(m_App.m_DialogSettings);
		}

		private void InitializeComponent()
		{
			DlgLayout.Begin(this, "Search Authority Save File");
			this.Name = "SearchAuthSFDlg";
			int y = 12;
			SaveFileRadioButton = DlgLayout.AddWide(this, new RadioButton(), ref y, 22);
			SaveFileRadioButton.Text = "Search the authority save file";
			SaveFileRadioButton.Checked = true;
			AuthorizedRadioButton = DlgLayout.AddWide(this, new RadioButton(), ref y, 22);
			AuthorizedRadioButton.Text = "Search authorized headings";
			m_Rows = new SearchRows(this, 3, "AuthSaveFileQueries", ref y);
			SaveFileRadioButton.CheckedChanged += new EventHandler(SearchByChanged);
			DlgLayout.End(this, y, new EventHandler(IDOK_Click));
		}

		private void LoadIndexes()
		{
			m_Rows.SetIndexes(SearchRows.LabelsFromEnum(AuthorizedRadioButton.Checked ?
				typeof(ConnexionUISchema.CORCAUTHDBIndex) : typeof(ConnexionUISchema.CORCAUTHDBSAVEIndex)));
		}

		private void SearchByChanged(object sender, EventArgs e)
		{
			LoadIndexes();
		}

		private void IDOK_Click(object sender, EventArgs e)
		{
			if (m_Rows.IsEmpty)
			{
				m_Rows.TermCombos[0].Focus();
				return;
			}
			m_QueryList = m_Rows.QueryList;
			if (m_App != null)
				m_Rows.SaveRetained(m_App.m_DialogSettings);
			DialogResult = DialogResult.OK;
		}

		public SearchBy QueryType { get { return AuthorizedRadioButton.Checked ? SearchBy.Authorized : SearchBy.SaveFile; } }
		public string[,] QueryList { get { return m_QueryList; } }
	}
}
