using System;
using System.Windows.Forms;
using DataLib;

namespace Connex
{
	/// <summary>
	/// Cataloging > Search > Online Save File: a command-line query, or up to three index/term
	/// rows over the save file's indexes (ConnexionUISchema.CORC3SAVEIndex).
	/// </summary>
	internal class SearchCatSFDlg : System.Windows.Forms.Form
	{
		private AppDesktop m_App;
		private ComboBox CommandLineComboBox;
		private SearchRows m_Rows;
		private ConnexionUISchema.queryType m_QueryType = ConnexionUISchema.queryType.generic;
		private string[,] m_QueryList;

		public SearchCatSFDlg(AppDesktop app)
		{
			m_App = app;
			InitializeComponent();
			m_Rows.SetIndexes(SearchRows.LabelsFromEnum(typeof(ConnexionUISchema.CORC3SAVEIndex)));
			if (m_App != null)
			{
				SearchCommon.LoadListOfQueries(m_App.m_DialogSettings, CommandLineComboBox, "SaveFileCommandLineQueries", SearchRows.MaxQueries);
				m_Rows.LoadRetained(m_App.m_DialogSettings);
			}
		}

		private void InitializeComponent()
		{
			DlgLayout.Begin(this, "Search Online Save File");
			this.Name = "SearchCatSFDlg";
			int y = 12;
			CommandLineComboBox = DlgLayout.AddRow(this, "Command line search:", new ComboBox(), ref y);
			DlgLayout.AddLabel(this, "Or search by index:", DlgLayout.LabelX, y, 300);
			y += 22;
			m_Rows = new SearchRows(this, 3, "SaveFileQueries", ref y);
			DlgLayout.End(this, y, new EventHandler(IDOK_Click));
		}

		private void IDOK_Click(object sender, EventArgs e)
		{
			string sCommand = CommandLineComboBox.Text.Trim();
			if (sCommand != "")
			{
				m_QueryType = ConnexionUISchema.queryType.commandLine;
				m_QueryList = new string[,] { { "", sCommand, null } };
				if (m_App != null)
				{
					SearchCommon.AddQueryToRetainList(CommandLineComboBox, sCommand, SearchRows.MaxQueries);
					SearchCommon.SerializeListOfQueries(m_App.m_DialogSettings, CommandLineComboBox, "SaveFileCommandLineQueries", SearchRows.MaxQueries);
				}
			}
			else if (!m_Rows.IsEmpty)
			{
				m_QueryType = ConnexionUISchema.queryType.generic;
				m_QueryList = m_Rows.QueryList;
				if (m_App != null)
					m_Rows.SaveRetained(m_App.m_DialogSettings);
			}
			else
			{
				CommandLineComboBox.Focus();
				return;
			}
			DialogResult = DialogResult.OK;
		}

		public ConnexionUISchema.queryType QueryType { get { return m_QueryType; } }
		public string[,] QueryList { get { return m_QueryList; } }
	}
}
