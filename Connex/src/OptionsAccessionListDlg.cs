using System;
using System.Windows.Forms;

namespace Connex
{
	/// <summary>
	/// Options > Printing > Accessions List: print the list to a file (and which file), and the
	/// tag whose data goes on the list.
	/// </summary>
	internal class OptionsAccessionListDlg : System.Windows.Forms.Form
	{
		private AppDesktop m_App;
		private CheckBox PrintToFileCheckBox;
		private TextBox FileNameTextBox;
		private Button BrowseButton;
		private TextBox TagTextBox;

		public OptionsAccessionListDlg(AppDesktop app, bool bPrintToFile, string sPrintToFileName, string sTagOnList)
		{
			m_App = app;
			InitializeComponent();
			PrintToFileCheckBox.Checked = bPrintToFile;
			FileNameTextBox.Text = sPrintToFileName ?? "";
			TagTextBox.Text = sTagOnList ?? "";
			EnableFileControls();
		}

		private void InitializeComponent()
		{
			DlgLayout.Begin(this, "Accessions List");
			this.Name = "OptionsAccessionListDlg";
			int y = 12;
			PrintToFileCheckBox = DlgLayout.AddWide(this, DlgLayout.Check("Print the accessions list to a file", false), ref y, 22);
			FileNameTextBox = DlgLayout.AddRow(this, "File name:", DlgLayout.Text(""), ref y);
			FileNameTextBox.Width = DlgLayout.ControlWidth - 85;
			BrowseButton = new Button();
			BrowseButton.Text = "Browse...";
			BrowseButton.Size = new System.Drawing.Size(75, 23);
			BrowseButton.Location = new System.Drawing.Point(DlgLayout.ControlX + DlgLayout.ControlWidth - 75, FileNameTextBox.Top - 1);
			this.Controls.Add(BrowseButton);
			TagTextBox = DlgLayout.AddRow(this, "Tag on the list:", DlgLayout.Text(""), ref y);
			TagTextBox.Width = 60;
			PrintToFileCheckBox.CheckedChanged += new EventHandler(PrintToFileCheckBox_CheckedChanged);
			BrowseButton.Click += new EventHandler(BrowseButton_Click);
			DlgLayout.End(this, y, null);
		}

		private void EnableFileControls()
		{
			FileNameTextBox.Enabled = PrintToFileCheckBox.Checked;
			BrowseButton.Enabled = PrintToFileCheckBox.Checked;
		}

		private void PrintToFileCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			EnableFileControls();
		}

		private void BrowseButton_Click(object sender, EventArgs e)
		{
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.FileName = FileNameTextBox.Text;
			dlg.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
			if (dlg.ShowDialog(this) == DialogResult.OK)
				FileNameTextBox.Text = dlg.FileName;
		}

		public bool PrintToFile { get { return PrintToFileCheckBox.Checked; } }
		public string PrintToFileName { get { return FileNameTextBox.Text.Trim(); } }
		public string TagOnList { get { return TagTextBox.Text.Trim(); } }
	}
}
