using System;
using System.Text;
using System.Windows.Forms;
using DataLib;

namespace Connex
{
	/// <summary>
	/// Cataloging > Search > WorldCat: a command-line query (a "scan index:term" command asks for
	/// a browse), or up to three keyword index/term rows with the qualifiers (source, language,
	/// format, microform, years, internet, material type); how results are shown and the
	/// SCIPIO-only choice are kept in the dialog settings like SearchWCOptionsDlg keeps them.
	/// </summary>
	internal class SearchWorldCatDlg : System.Windows.Forms.Form
	{
		private static readonly string[,] m_KeywordIndexLabels =
			{{"kw", "Keyword (kw:)"},
			 {"au", "Author (au:)"},
			 {"ti", "Title (ti:)"},
			 {"su", "Subject (su:)"},
			 {"pn", "Personal name (pn:)"},
			 {"cn", "Corporate/conference name (cn:)"},
			 {"se", "Series (se:)"},
			 {"pb", "Publisher (pb:)"},
			 {"bn", "ISBN (bn:)"},
			 {"in", "ISSN (in:)"},
			 {"no", "Record number (no:)"}};

		private AppDesktop m_App;
		private ComboBox CommandLineComboBox;
		private SearchRows m_Rows;
		private TextBox SourceTextBox;
		private TextBox LanguageTextBox;
		private TextBox FormatTextBox;
		private TextBox MicroformTextBox;
		private TextBox YearsTextBox;
		private TextBox InternetTextBox;
		private TextBox MatTypeTextBox;
		private ComboBox ResultsComboBox;
		private CheckBox ScipioOnlyCheckBox;

		private ConnexionUISchema.queryType m_QueryType = ConnexionUISchema.queryType.commandLine;
		private bool m_bScan;
		private string m_sQueryToSend = "";
		private string m_sBrowseIndex = "";
		private string[,] m_KeywordList;

		public SearchWorldCatDlg(AppDesktop app)
		{
			m_App = app;
			InitializeComponent();
			m_Rows.SetIndexes(m_KeywordIndexLabels);
			if (m_App != null && m_App.m_DialogSettings != null)
			{
				SearchCommon.LoadListOfQueries(m_App.m_DialogSettings, CommandLineComboBox, "WCCommandLineQueries", SearchRows.MaxQueries);
				m_Rows.LoadRetained(m_App.m_DialogSettings);
				int nChoice = (int)m_App.m_eWCSearchResultsListChoice;
				m_App.m_DialogSettings.GetSetting("SearchWorldCatDlg", "KeywordSearchResultsChoice", ref nChoice);
				if (nChoice >= 0 && nChoice < ResultsComboBox.Items.Count)
					ResultsComboBox.SelectedIndex = nChoice;
				bool bScipio = false;
				m_App.m_DialogSettings.GetSetting("SearchWorldCatDlg", "ScipioOnly", ref bScipio);
				ScipioOnlyCheckBox.Checked = bScipio;
			}
		}

		private void InitializeComponent()
		{
			DlgLayout.Begin(this, "Search WorldCat");
			this.Name = "SearchWorldCatDlg";
			int y = 12;
			CommandLineComboBox = DlgLayout.AddRow(this, "Command line search:", new ComboBox(), ref y);
			DlgLayout.AddLabel(this, "Or keyword search:", DlgLayout.LabelX, y, 300);
			y += 22;
			m_Rows = new SearchRows(this, 3, "WCKeywordQueries", ref y);
			SourceTextBox = DlgLayout.AddRow(this, "Cataloging source:", DlgLayout.Text(""), ref y);
			LanguageTextBox = DlgLayout.AddRow(this, "Language:", DlgLayout.Text(""), ref y);
			FormatTextBox = DlgLayout.AddRow(this, "Format:", DlgLayout.Text(""), ref y);
			MicroformTextBox = DlgLayout.AddRow(this, "Microform:", DlgLayout.Text(""), ref y);
			YearsTextBox = DlgLayout.AddRow(this, "Year(s):", DlgLayout.Text(""), ref y);
			InternetTextBox = DlgLayout.AddRow(this, "Internet:", DlgLayout.Text(""), ref y);
			MatTypeTextBox = DlgLayout.AddRow(this, "Material type:", DlgLayout.Text(""), ref y);
			// In the order of AppDesktop.WCSearchResultListType.
			ResultsComboBox = DlgLayout.AddRow(this, "Display results as:",
				DlgLayout.DropList("System default", "Brief list", "Truncated list", "Full record"), ref y);
			ScipioOnlyCheckBox = DlgLayout.AddWide(this, DlgLayout.Check("Search SCIPIO records only", false), ref y, 22);
			DlgLayout.End(this, y, new EventHandler(IDOK_Click));
		}

		private void IDOK_Click(object sender, EventArgs e)
		{
			string sCommand = CommandLineComboBox.Text.Trim();
			m_bScan = false;
			m_sBrowseIndex = "";
			if (sCommand != "")
			{
				m_QueryType = ConnexionUISchema.queryType.commandLine;
				string sQuery = sCommand;
				SearchCommon.BuildWCQuery(m_App, ref sQuery, ref m_bScan, ref m_sBrowseIndex);
				m_sQueryToSend = sQuery;
				if (m_App != null)
				{
					SearchCommon.AddQueryToRetainList(CommandLineComboBox, sCommand, SearchRows.MaxQueries);
					SearchCommon.SerializeListOfQueries(m_App.m_DialogSettings, CommandLineComboBox, "WCCommandLineQueries", SearchRows.MaxQueries);
				}
			}
			else if (!m_Rows.IsEmpty)
			{
				m_QueryType = ConnexionUISchema.queryType.keyword;
				m_KeywordList = m_Rows.QueryList;
				m_sQueryToSend = BuildCommandText();
				if (m_App != null)
					m_Rows.SaveRetained(m_App.m_DialogSettings);
			}
			else
			{
				CommandLineComboBox.Focus();
				return;
			}
			if (m_App != null)
			{
				m_App.m_DialogSettings.SaveSetting("SearchWorldCatDlg", "KeywordSearchResultsChoice", ResultsComboBox.SelectedIndex);
				m_App.m_DialogSettings.SaveSetting("SearchWorldCatDlg", "ScipioOnly", ScipioOnlyCheckBox.Checked);
			}
			DialogResult = DialogResult.OK;
		}

		/// <summary>The keyword search as a command line ("au:smith and ti:river"), shown with the results.</summary>
		private string BuildCommandText()
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < m_KeywordList.GetLength(0); i++)
			{
				if (m_KeywordList[i, 2] != null)
					sb.Append(" " + m_KeywordList[i, 2].ToLower() + " ");
				sb.Append(m_KeywordList[i, 0] + ":" + m_KeywordList[i, 1]);
			}
			return sb.ToString();
		}

		public ConnexionUISchema.queryType QueryType { get { return m_QueryType; } }
		public bool ScanOnCommandLine { get { return m_bScan; } }
		public string QueryToSend { get { return m_sQueryToSend; } }
		public string BrowseIndex { get { return m_sBrowseIndex; } }
		public string[,] GetKeywordList { get { return m_KeywordList; } }
		public string KeywordCatSrcQual { get { return SourceTextBox.Text.Trim(); } }
		public string KeywordLangQual { get { return LanguageTextBox.Text.Trim(); } }
		public string KeywordFTQual { get { return FormatTextBox.Text.Trim(); } }
		public string KeywordMFQual { get { return MicroformTextBox.Text.Trim(); } }
		public string KeywordYearsQual { get { return YearsTextBox.Text.Trim(); } }
		public string KeywordInternetQual { get { return InternetTextBox.Text.Trim(); } }
		public string KeywordMatTypeQual { get { return MatTypeTextBox.Text.Trim(); } }
		public AppDesktop.WCSearchResultListType SearchResultsChoice { get { return (AppDesktop.WCSearchResultListType)ResultsComboBox.SelectedIndex; } }
		public bool ScipioOnly { get { return ScipioOnlyCheckBox.Checked; } }
	}
}
