using System;
using System.Windows.Forms;

namespace Connex
{
	/// <summary>
	/// Options > General > Actions: stop actions on records the institution already holds, and
	/// warn before an interactive action.
	/// </summary>
	internal class OptionsActionsDlg : System.Windows.Forms.Form
	{
		private CheckBox NoActionsIfHeldCheckBox;
		private CheckBox WarnIfInteractiveActionCheckBox;

		public OptionsActionsDlg(bool bNoActionsIfHeld, bool bWarnIfInteractiveAction)
		{
			InitializeComponent();
			NoActionsIfHeldCheckBox.Checked = bNoActionsIfHeld;
			WarnIfInteractiveActionCheckBox.Checked = bWarnIfInteractiveAction;
		}

		private void InitializeComponent()
		{
			DlgLayout.Begin(this, "Actions");
			this.Name = "OptionsActionsDlg";
			int y = 12;
			NoActionsIfHeldCheckBox = DlgLayout.AddWide(this, DlgLayout.Check("Do not perform actions on records my institution holds", false), ref y, 22);
			WarnIfInteractiveActionCheckBox = DlgLayout.AddWide(this, DlgLayout.Check("Warn before an interactive action", false), ref y, 22);
			DlgLayout.End(this, y, null);
		}

		public bool NoActionsIfHeld { get { return NoActionsIfHeldCheckBox.Checked; } }
		public bool WarnIfInteractiveAction { get { return WarnIfInteractiveActionCheckBox.Checked; } }
	}
}
