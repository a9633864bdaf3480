using System;
using System.Windows.Forms;

namespace Connex
{
	/// <summary>
	/// Options > Export > Remove Fields: the tags removed from bibliographic and authority
	/// records before export (separated by commas or blanks).
	/// </summary>
	internal class OptionsExportDeleteFieldsDlg : System.Windows.Forms.Form
	{
		private TextBox BibFieldsTextBox;
		private TextBox AuthFieldsTextBox;

		public OptionsExportDeleteFieldsDlg(string sBibFieldsToDelete, string sAuthFieldsToDelete)
		{
			InitializeComponent();
			BibFieldsTextBox.Text = sBibFieldsToDelete ?? "";
			AuthFieldsTextBox.Text = sAuthFieldsToDelete ?? "";
		}

		private void InitializeComponent()
		{
			DlgLayout.Begin(this, "Remove Fields on Export");
			this.Name = "OptionsExportDeleteFieldsDlg";
			int y = 12;
			DlgLayout.AddLabel(this, "Tags to remove, separated by commas (e.g. 029,938):", DlgLayout.LabelX, y, 420);
			y += 24;
			BibFieldsTextBox = DlgLayout.AddRow(this, "Bibliographic records:", DlgLayout.Text(""), ref y);
			AuthFieldsTextBox = DlgLayout.AddRow(this, "Authority records:", DlgLayout.Text(""), ref y);
			DlgLayout.End(this, y, new EventHandler(IDOK_Click));
		}

		private void IDOK_Click(object sender, EventArgs e)
		{
			// Each entry is a three-character tag.
			foreach (TextBox box in new TextBox[] { BibFieldsTextBox, AuthFieldsTextBox })
			{
				foreach (string sTag in Split(box.Text))
				{
					if (sTag.Length != 3)
					{
						box.Focus();
						return;
					}
				}
			}
			DialogResult = DialogResult.OK;
		}

		private static string[] Split(string s)
		{
			return s.Split(new char[] { ',', ' ', ';' }, StringSplitOptions.RemoveEmptyEntries);
		}

		public string BibFieldsToDelete { get { return String.Join(",", Split(BibFieldsTextBox.Text)); } }
		public string AuthFieldsToDelete { get { return String.Join(",", Split(AuthFieldsTextBox.Text)); } }
	}
}
