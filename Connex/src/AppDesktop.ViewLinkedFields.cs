using System;
using System.Windows.Forms;
using UtilityLib;

namespace Connex
{
	/// <summary>
	/// View > Linked Fields: which script of linked 880 field pairs the user works with (Latin only,
	/// other scripts only, or both). The choice is kept in m_eViewLinkedFieldsState, saved with the
	/// profile as ViewLinkedFieldsState, and read by the replace rules (MenuUpdateHandlers).
	/// </summary>
	partial class AppDesktop
	{
		private System.Windows.Forms.ToolStripMenuItem ViewLinkedFieldsMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewLinkedFieldsLatinScriptOnlyMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewLinkedFieldsOtherScriptsOnlyMenu;
		private System.Windows.Forms.ToolStripMenuItem ViewLinkedFieldsBothMenu;

		private void ViewLinkedFieldsLatinScriptOnlyMenu_Click(object sender, EventArgs e)
		{
			SetViewLinkedFields(ViewLinkedFields.LatinScriptOnly);
		}

		private void ViewLinkedFieldsOtherScriptsOnlyMenu_Click(object sender, EventArgs e)
		{
			SetViewLinkedFields(ViewLinkedFields.OtherScriptsOnly);
		}

		private void ViewLinkedFieldsBothMenu_Click(object sender, EventArgs e)
		{
			SetViewLinkedFields(ViewLinkedFields.BothLatinAndOther);
		}

		private void SetViewLinkedFields(ViewLinkedFields eState)
		{
			try
			{
				m_eViewLinkedFieldsState = eState;
				ViewLinkedFieldsLatinScriptOnlyMenu.Checked = (eState == ViewLinkedFields.LatinScriptOnly);
				ViewLinkedFieldsOtherScriptsOnlyMenu.Checked = (eState == ViewLinkedFields.OtherScriptsOnly);
				ViewLinkedFieldsBothMenu.Checked = (eState == ViewLinkedFields.BothLatinAndOther);
			}
			catch (Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, this, AppName);
			}
		}
	}
}
