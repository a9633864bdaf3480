using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using UtilityLib;

namespace Connex
{
	/// <summary>
	/// Batch > Holdings by Number: the record numbers (one per line or separated by blanks or
	/// commas), whether holdings are set or deleted, and whether setting holdings goes on when
	/// the institution already holds the record. BatchProcess.ProcessHoldingsBatch runs it.
	/// </summary>
	internal class BatchProcessHoldingsDlg : System.Windows.Forms.Form
	{
		private AppDesktop m_App;
		private TextBox NumbersTextBox;
		private RadioButton UpdateRadioButton;
		private RadioButton DeleteRadioButton;
		private CheckBox SetHoldsIfHeldCheckBox;

		public BatchProcessHoldingsDlg(AppDesktop app)
		{
			m_App = app;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			DlgLayout.Begin(this, "Batch Holdings by Number");
			this.Name = "BatchProcessHoldingsDlg";
			int y = 12;
			DlgLayout.AddLabel(this, "Record numbers (one per line):", DlgLayout.LabelX, y, 300);
			y += 22;
			NumbersTextBox = DlgLayout.Text("");
			NumbersTextBox.Multiline = true;
			NumbersTextBox.AcceptsReturn = true;
			NumbersTextBox.ScrollBars = ScrollBars.Vertical;
			DlgLayout.AddWide(this, NumbersTextBox, ref y, 160);
			UpdateRadioButton = DlgLayout.AddWide(this, new RadioButton(), ref y, 22);
			UpdateRadioButton.Text = "Update holdings";
			UpdateRadioButton.Checked = true;
			DeleteRadioButton = DlgLayout.AddWide(this, new RadioButton(), ref y, 22);
			DeleteRadioButton.Text = "Delete holdings";
			SetHoldsIfHeldCheckBox = DlgLayout.AddWide(this, DlgLayout.Check("Update holdings even if already held", false), ref y, 22);
			UpdateRadioButton.CheckedChanged += new EventHandler(UpdateRadioButton_CheckedChanged);
			DlgLayout.End(this, y, new EventHandler(IDOK_Click));
		}

		private void UpdateRadioButton_CheckedChanged(object sender, EventArgs e)
		{
			SetHoldsIfHeldCheckBox.Enabled = UpdateRadioButton.Checked;
		}

		private void IDOK_Click(object sender, EventArgs e)
		{
			if (VELTARIXNumbers.Count == 0)
			{
				NumbersTextBox.Focus();
				return;
			}
			DialogResult = DialogResult.OK;
		}

		public StringCollection VELTARIXNumbers
		{
			get
			{
				StringCollection sc = new StringCollection();
				foreach (string s in NumbersTextBox.Text.Split(new char[] { '\r', '\n', ' ', '\t', ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
				{
					string sNum = s.Trim().TrimStart('#');
					if (sNum != "" && !sc.Contains(sNum))
						sc.Add(sNum);
				}
				return sc;
			}
		}

		public Utility.FinalActions Action
		{
			get { return DeleteRadioButton.Checked ? Utility.FinalActions.DeleteHoldings : Utility.FinalActions.UpdateHoldings; }
		}

		public bool SetHoldsIfHeld { get { return UpdateRadioButton.Checked && SetHoldsIfHeldCheckBox.Checked; } }
	}
}
