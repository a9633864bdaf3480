using System;
using System.Windows.Forms;
using UtilityLib;

namespace Connex
{
	/// <summary>
	/// Asks which fields of a constant data record are applied when it is the default:
	/// all of them, only the active ones, or only the dormant ones.
	/// </summary>
	internal class ConstantDataPromptForApplyFields : System.Windows.Forms.Form
	{
		private AppDesktop m_App;
		private RadioButton AllRadioButton;
		private RadioButton ActiveRadioButton;
		private RadioButton DormantRadioButton;

		public ConstantDataPromptForApplyFields(AppDesktop app)
		{
			m_App = app;
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			DlgLayout.Begin(this, "Apply Constant Data Fields");
			this.Name = "ConstantDataPromptForApplyFields";
			int y = 12;
			DlgLayout.AddLabel(this, "Apply these fields of the default constant data:", DlgLayout.LabelX, y, 400);
			y += 24;
			AllRadioButton = DlgLayout.AddWide(this, new RadioButton(), ref y, 22);
			AllRadioButton.Text = "All fields";
			AllRadioButton.Checked = true;
			ActiveRadioButton = DlgLayout.AddWide(this, new RadioButton(), ref y, 22);
			ActiveRadioButton.Text = "Active fields only";
			DormantRadioButton = DlgLayout.AddWide(this, new RadioButton(), ref y, 22);
			DormantRadioButton.Text = "Dormant fields only";
			DlgLayout.End(this, y, null);
		}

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
