using System;
using System.Drawing;
using System.Windows.Forms;
using KeymapsLib;

namespace Connex
{
	/// <summary>
	/// View > Assigned Keys: every key of the program's keymap with what it does (type and value).
	/// </summary>
	internal class KeyAssignmentsDlg : System.Windows.Forms.Form
	{
		private Keymaps m_Keymaps;
		private ListView KeysListView;

		public KeyAssignmentsDlg(Keymaps keymaps)
		{
			m_Keymaps = keymaps;
			InitializeComponent();
			FillList();
		}

		private void InitializeComponent()
		{
			DlgLayout.Begin(this, "Assigned Keys");
			this.Name = "KeyAssignmentsDlg";
			int y = 12;
			KeysListView = new ListView();
			KeysListView.View = View.Details;
			KeysListView.FullRowSelect = true;
			KeysListView.Columns.Add("Key", 120);
			KeysListView.Columns.Add("Type", 90);
			KeysListView.Columns.Add("Assigned to", 240);
			KeysListView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			DlgLayout.AddWide(this, KeysListView, ref y, 320);
			DlgLayout.End(this, y, null);
			// Only a list to read: Cancel stays as the Esc key, OK closes.
			this.FormBorderStyle = FormBorderStyle.Sizable;
		}

		private void FillList()
		{
			KeysListView.Items.Clear();
			if (m_Keymaps == null)
				return;
			Keymap keymap = m_Keymaps.AppKeymap ?? m_Keymaps.DefKeymap;
			if (keymap == null || keymap.Items == null)
				return;
			foreach (Keymap.Item item in keymap.Items)
			{
				ListViewItem lvi = new ListViewItem(item.m_sKey);
				lvi.SubItems.Add(Keymaps.GetDisplayType(item.m_sType));
				lvi.SubItems.Add(item.m_sValue);
				KeysListView.Items.Add(lvi);
			}
		}
	}
}
