using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Connex
{
	/// <summary>
	/// The rows "index / term / operator to the next row" of the search dialogs written without
	/// designer resources (SearchCatSFDlg, SearchAuthSFDlg, SearchWorldCatDlg), and the query
	/// list they give: [row, 0] index, [row, 1] term, [row, 2] operator joining the row to the
	/// one before (null for the first), as HostQuery.Initialize reads it.
	/// </summary>
	internal class SearchRows
	{
		public const int MaxQueries = 10;
		public ComboBox[] IndexCombos;
		public ComboBox[] TermCombos;
		public ComboBox[] OperatorCombos;
		private string[,] m_IndexLabels;
		private string m_sListName;

		public SearchRows(Form form, int nRows, string sListName, ref int y)
		{
			m_sListName = sListName;
			IndexCombos = new ComboBox[nRows];
			TermCombos = new ComboBox[nRows];
			OperatorCombos = new ComboBox[nRows];
			for (int i = 0; i < nRows; i++)
			{
				IndexCombos[i] = DlgLayout.DropList();
				IndexCombos[i].Location = new Point(DlgLayout.LabelX, y);
				IndexCombos[i].Width = DlgLayout.ControlX - DlgLayout.LabelX - 6;
				TermCombos[i] = new ComboBox();
				TermCombos[i].Location = new Point(DlgLayout.ControlX, y);
				TermCombos[i].Width = DlgLayout.ControlWidth - 70;
				OperatorCombos[i] = DlgLayout.DropList("AND", "OR", "NOT");
				OperatorCombos[i].Location = new Point(DlgLayout.ControlX + DlgLayout.ControlWidth - 64, y);
				OperatorCombos[i].Width = 64;
				form.Controls.Add(IndexCombos[i]);
				form.Controls.Add(TermCombos[i]);
				IndexCombos[i].TabIndex = form.Controls.Count;
				TermCombos[i].TabIndex = form.Controls.Count;
				if (i < nRows - 1)
				{
					form.Controls.Add(OperatorCombos[i]);
					OperatorCombos[i].TabIndex = form.Controls.Count;
				}
				y += DlgLayout.RowHeight;
			}
		}

		/// <summary>labels: [n, 0] index name sent to the host, [n, 1] what the list shows.</summary>
		public void SetIndexes(string[,] labels)
		{
			m_IndexLabels = labels;
			for (int i = 0; i < IndexCombos.Length; i++)
			{
				IndexCombos[i].Items.Clear();
				for (int n = 0; n < labels.GetLength(0); n++)
					IndexCombos[i].Items.Add(labels[n, 1]);
				if (IndexCombos[i].Items.Count > 0)
					IndexCombos[i].SelectedIndex = Math.Min(i, IndexCombos[i].Items.Count - 1);
			}
		}

		/// <summary>Index labels from a schema index enumeration: the names, shown with their codes.</summary>
		public static string[,] LabelsFromEnum(Type enumType)
		{
			string[] asNames = Enum.GetNames(enumType);
			string[,] labels = new string[asNames.Length, 2];
			for (int i = 0; i < asNames.Length; i++)
			{
				labels[i, 0] = asNames[i];
				string sCode = asNames[i];
				object[] attrs = enumType.GetField(asNames[i]).GetCustomAttributes(typeof(System.Xml.Serialization.XmlEnumAttribute), false);
				if (attrs.Length > 0)
					sCode = ((System.Xml.Serialization.XmlEnumAttribute)attrs[0]).Name;
				labels[i, 1] = sCode;
			}
			return labels;
		}

		public void LoadRetained(OptionsLib.DialogSettings settings)
		{
			for (int i = 0; i < TermCombos.Length; i++)
				SearchCommon.LoadListOfQueries(settings, TermCombos[i], m_sListName + (i + 1).ToString(), MaxQueries);
		}

		public void SaveRetained(OptionsLib.DialogSettings settings)
		{
			for (int i = 0; i < TermCombos.Length; i++)
			{
				if (TermCombos[i].Text.Trim() == "")
					continue;
				SearchCommon.AddQueryToRetainList(TermCombos[i], TermCombos[i].Text.Trim(), MaxQueries);
				SearchCommon.SerializeListOfQueries(settings, TermCombos[i], m_sListName + (i + 1).ToString(), MaxQueries);
			}
		}

		public bool IsEmpty
		{
			get
			{
				foreach (ComboBox c in TermCombos)
					if (c.Text.Trim() != "")
						return false;
				return true;
			}
		}

		/// <summary>The filled rows; the operator of a row is the one chosen after the last filled row before it.</summary>
		public string[,] QueryList
		{
			get
			{
				ArrayList rows = new ArrayList();
				string sOperator = null;
				for (int i = 0; i < TermCombos.Length; i++)
				{
					string sTerm = TermCombos[i].Text.Trim();
					if (sTerm != "")
					{
						string sIndex = SearchCommon.GetSearchLabel(IndexCombos[i].Text, m_IndexLabels);
						rows.Add(new string[] { sIndex, sTerm, rows.Count == 0 ? null : sOperator });
						sOperator = OperatorCombos[i].Text;
					}
					else if (rows.Count == 0)
						sOperator = null;
				}
				string[,] list = new string[rows.Count, 3];
				for (int i = 0; i < rows.Count; i++)
				{
					string[] row = (string[])rows[i];
					list[i, 0] = row[0];
					list[i, 1] = row[1];
					list[i, 2] = row[2];
				}
				return list;
			}
		}
	}
}
