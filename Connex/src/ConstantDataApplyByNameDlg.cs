using System;
using System.Windows.Forms;
using UtilityLib;

namespace Connex
{
	/// <summary>
	/// Edit > Constant Data > Apply from Online File by Name: the name of the constant data
	/// record and which of its fields are applied. The names used before are offered again.
	/// </summary>
	internal class ConstantDataApplyByNameDlg : System.Windows.Forms.Form
	{
		private const int MAX_NAMES = 10;
		private AppDesktop m_App;
		private ComboBox NameComboBox;
		private RadioButton AllRadioButton;
		private RadioButton ActiveRadioButton;
		private RadioButton DormantRadioButton;

		public ConstantDataApplyByNameDlg(AppDesktop app)
		{
			m_App = app;
			InitializeComponent();
			if (m_App != null && m_App.m_DialogSettings != null)
				SearchCommon.LoadListOfQueries(m_App.m_DialogSettings, NameComboBox, "ConstantDataApplyByNameDlg", MAX_NAMES);
		}

		private void InitializeComponent()
		{
			DlgLayout.Begin(this, "Apply Constant Data by Name");
			this.Name = "ConstantDataApplyByNameDlg";
			int y = 12;
			NameComboBox = DlgLayout.AddRow(this, "Constant data name:", new ComboBox(), ref y);
			AllRadioButton = DlgLayout.AddWide(this, new RadioButton(), ref y, 22);
			AllRadioButton.Text = "Apply all fields";
			AllRadioButton.Checked = true;
			ActiveRadioButton = DlgLayout.AddWide(this, new RadioButton(), ref y, 22);
			ActiveRadioButton.Text = "Apply active fields only";
			DormantRadioButton = DlgLayout.AddWide(this, new RadioButton(), ref y, 22);
			DormantRadioButton.Text = "Apply dormant fields only";
			DlgLayout.End(this, y, new EventHandler(IDOK_Click));
		}

		private void IDOK_Click(object sender, EventArgs e)
		{
			if (CDName == "")
			{
				NameComboBox.Focus();
				return;
			}
			if (m_App != null && m_App.m_DialogSettings != null)
			{
				SearchCommon.AddQueryToRetainList(NameComboBox, CDName, MAX_NAMES);
				SearchCommon.SerializeListOfQueries(m_App.m_DialogSettings, NameComboBox, "ConstantDataApplyByNameDlg", MAX_NAMES);
			}
			DialogResult = DialogResult.OK;
		}

		public string CDName { get { return NameComboBox.Text.Trim(); } }

		public Utility.ApplyConstantDataFields FieldsToApply
		{
			get
			{
				if (ActiveRadioButton.Checked)
					return Utility.ApplyConstantDataFields.Active;
				if (DormantRadioButton.Checked)
					return Utility.ApplyConstantDataFields.Dormant;
				return Utility.ApplyConstantDataFields.All;
			}
		}
	}
}
