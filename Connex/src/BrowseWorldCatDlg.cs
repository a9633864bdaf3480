using System;
using System.Windows.Forms;

namespace Connex
{
	/// <summary>
	/// Cataloging > Browse > WorldCat: the index to scan and the term to start from; the
	/// terms browsed before are offered again.
	/// </summary>
	internal class BrowseWorldCatDlg : System.Windows.Forms.Form
	{
		private static readonly string[,] m_IndexLabels =
			{{"au", "Author (au:)"},
			 {"ti", "Title (ti:)"},
			 {"su", "Subject (su:)"},
			 {"pn", "Personal name (pn:)"},
			 {"cn", "Corporate/conference name (cn:)"},
			 {"se", "Series (se:)"},
			 {"pb", "Publisher (pb:)"}};

		private AppDesktop m_App;
		private ComboBox IndexComboBox;
		private ComboBox TermComboBox;

		public BrowseWorldCatDlg(AppDesktop app)
		{
			m_App = app;
			InitializeComponent();
			for (int i = 0; i < m_IndexLabels.GetLength(0); i++)
				IndexComboBox.Items.Add(m_IndexLabels[i, 1]);
			IndexComboBox.SelectedIndex = 0;
			if (m_App != null && m_App.m_DialogSettings != null)
			{
				SearchCommon.LoadListOfQueries(m_App.m_DialogSettings, TermComboBox, "WCBrowseQueries", SearchRows.MaxQueries);
				int nIndex = 0;
				if (m_App.m_DialogSettings.GetSetting("BrowseWorldCatDlg", "Index", ref nIndex) && nIndex >= 0 && nIndex < IndexComboBox.Items.Count)
					IndexComboBox.SelectedIndex = nIndex;
			}
		}

		private void InitializeComponent()
		{
			DlgLayout.Begin(this, "Browse WorldCat");
			this.Name = "BrowseWorldCatDlg";
			int y = 12;
			IndexComboBox = DlgLayout.AddRow(this, "Index:", DlgLayout.DropList(), ref y);
			TermComboBox = DlgLayout.AddRow(this, "Browse for:", new ComboBox(), ref y);
			DlgLayout.End(this, y, new EventHandler(IDOK_Click));
		}

		private void IDOK_Click(object sender, EventArgs e)
		{
			if (BrowseQuery == "")
			{
				TermComboBox.Focus();
				return;
			}
			if (m_App != null && m_App.m_DialogSettings != null)
			{
				SearchCommon.AddQueryToRetainList(TermComboBox, BrowseQuery, SearchRows.MaxQueries);
				SearchCommon.SerializeListOfQueries(m_App.m_DialogSettings, TermComboBox, "WCBrowseQueries", SearchRows.MaxQueries);
				m_App.m_DialogSettings.SaveSetting("BrowseWorldCatDlg", "Index", IndexComboBox.SelectedIndex);
			}
			DialogResult = DialogResult.OK;
		}

		public string BrowseQuery { get { return TermComboBox.Text.Trim(); } }
		public string BrowseIndex { get { return SearchCommon.GetSearchLabel(IndexComboBox.Text, m_IndexLabels); } }
	}
}
