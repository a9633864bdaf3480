using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using KeymapsLib;
using OptionsLib;

namespace Connex
{
	/// <summary>
	/// Tools > User Tools > Assign: gives one of the user tools (1-10) a character, a menu item,
	/// a macro or a text string, with its tooltip. The tool table is the program's own
	/// (AppDesktop.m_UserTools): Assign changes it in place, the caller rebuilds menus and
	/// tooltips after the dialog closes and saves the table with the profile.
	/// </summary>
	internal class UserToolsAssignDlg : System.Windows.Forms.Form
	{
		private Options m_Options;
		private UserToolDefinition[] m_UserTools;
		private Keymaps m_Keymaps;
		private AppDesktop m_App;
		private ComboBox ToolComboBox;
		private RadioButton CharacterRadioButton;
		private RadioButton MenuItemRadioButton;
		private RadioButton MacroRadioButton;
		private RadioButton TextRadioButton;
		private ListBox ChoicesListBox;
		private TextBox ToolTipTextBox;
		private Label CurrentLabel;
		private Button AssignButton;
		private Button RemoveButton;

		/// <summary>Only the captions are read (AppDesktop.BuildDefaultToolTip).</summary>
		public UserToolsAssignDlg()
		{
			InitializeComponent();
		}

		public UserToolsAssignDlg(Options options, UserToolDefinition[] userTools, Keymaps keymaps, AppDesktop app)
		{
			m_Options = options;
			m_UserTools = userTools;
			m_Keymaps = keymaps;
			m_App = app;
			InitializeComponent();
			if (m_Keymaps != null)
				m_Keymaps.InitializeTextList();
			int nTools = m_UserTools == null ? 0 : m_UserTools.Length;
			for (int i = 0; i < nTools; i++)
				ToolComboBox.Items.Add("User Tool " + (i + 1).ToString());
			if (nTools > 0)
				ToolComboBox.SelectedIndex = 0;
			FillChoices();
		}

		private void InitializeComponent()
		{
			DlgLayout.Begin(this, "Assign User Tools");
			this.Name = "UserToolsAssignDlg";
			int y = 12;
			ToolComboBox = DlgLayout.AddRow(this, "User tool:", DlgLayout.DropList(), ref y);
			CurrentLabel = DlgLayout.AddLabel(this, "", DlgLayout.LabelX, y, DlgLayout.ControlX + DlgLayout.ControlWidth - DlgLayout.LabelX);
			y += 24;
			CharacterRadioButton = DlgLayout.AddWide(this, new RadioButton(), ref y, 20);
			CharacterRadioButton.Text = "Character";
			MenuItemRadioButton = DlgLayout.AddWide(this, new RadioButton(), ref y, 20);
			MenuItemRadioButton.Text = "Menu item";
			MenuItemRadioButton.Checked = true;
			MacroRadioButton = DlgLayout.AddWide(this, new RadioButton(), ref y, 20);
			MacroRadioButton.Text = "Macro";
			TextRadioButton = DlgLayout.AddWide(this, new RadioButton(), ref y, 20);
			TextRadioButton.Text = "Text string";
			ChoicesListBox = new ListBox();
			DlgLayout.AddWide(this, ChoicesListBox, ref y, 160);
			ToolTipTextBox = DlgLayout.AddRow(this, "Tooltip:", DlgLayout.Text(""), ref y);
			AssignButton = new Button();
			AssignButton.Text = "Assign";
			AssignButton.Size = new System.Drawing.Size(75, 23);
			AssignButton.Location = new System.Drawing.Point(DlgLayout.LabelX, y);
			RemoveButton = new Button();
			RemoveButton.Text = "Remove";
			RemoveButton.Size = new System.Drawing.Size(75, 23);
			RemoveButton.Location = new System.Drawing.Point(DlgLayout.LabelX + 85, y);
			this.Controls.Add(AssignButton);
			this.Controls.Add(RemoveButton);
			y += 30;
			ToolComboBox.SelectedIndexChanged += new EventHandler(ToolComboBox_SelectedIndexChanged);
			CharacterRadioButton.CheckedChanged += new EventHandler(TypeRadio_CheckedChanged);
			MenuItemRadioButton.CheckedChanged += new EventHandler(TypeRadio_CheckedChanged);
			MacroRadioButton.CheckedChanged += new EventHandler(TypeRadio_CheckedChanged);
			TextRadioButton.CheckedChanged += new EventHandler(TypeRadio_CheckedChanged);
			AssignButton.Click += new EventHandler(AssignButton_Click);
			RemoveButton.Click += new EventHandler(RemoveButton_Click);
			DlgLayout.End(this, y, null);
		}

		public string CharacterRadioText { get { return CharacterRadioButton.Text; } }
		public string MenuItemRadioText { get { return MenuItemRadioButton.Text; } }
		public string MacroRadioText { get { return MacroRadioButton.Text; } }
		public string TextRadioText { get { return TextRadioButton.Text; } }

		private Keymaps.Type SelectedType
		{
			get
			{
				if (CharacterRadioButton.Checked) return Keymaps.Type.eCharacter;
				if (MacroRadioButton.Checked) return Keymaps.Type.eMacro;
				if (TextRadioButton.Checked) return Keymaps.Type.eText;
				return Keymaps.Type.eCommand;
			}
		}

		private void FillChoices()
		{
			ChoicesListBox.Items.Clear();
			if (m_Keymaps == null)
				return;
			StringCollection list = null;
			switch (SelectedType)
			{
				case Keymaps.Type.eCharacter: list = m_Keymaps.m_Character; break;
				case Keymaps.Type.eMacro: list = m_Keymaps.m_Macros; break;
				case Keymaps.Type.eText: list = m_Keymaps.m_Text; break;
				default: list = m_Keymaps.m_Commands; break;
			}
			if (list != null)
				foreach (string s in list)
					ChoicesListBox.Items.Add(s);
		}

		private void ShowCurrent()
		{
			int n = ToolComboBox.SelectedIndex;
			UserToolDefinition utd = (m_UserTools != null && n >= 0) ? m_UserTools[n] : null;
			if (utd == null || utd.Type == Keymaps.Type.eNone)
			{
				CurrentLabel.Text = "Currently: (not assigned)";
				ToolTipTextBox.Text = "";
				return;
			}
			CurrentLabel.Text = "Currently: " + Keymaps.GetDisplayType(utd.Type.ToString()) + " " + (utd.Definition ?? "").Replace('\t', ' ');
			ToolTipTextBox.Text = utd.ToolTip ?? "";
		}

		private void ToolComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			ShowCurrent();
		}

		private void TypeRadio_CheckedChanged(object sender, EventArgs e)
		{
			if (((RadioButton)sender).Checked)
				FillChoices();
		}

		private void AssignButton_Click(object sender, EventArgs e)
		{
			int n = ToolComboBox.SelectedIndex;
			if (m_UserTools == null || n < 0 || ChoicesListBox.SelectedItem == null)
				return;
			m_UserTools[n] = new UserToolDefinition(SelectedType, ChoicesListBox.SelectedItem.ToString(), ToolTipTextBox.Text.Trim(), n + 1);
			ShowCurrent();
		}

		private void RemoveButton_Click(object sender, EventArgs e)
		{
			int n = ToolComboBox.SelectedIndex;
			if (m_UserTools == null || n < 0)
				return;
			m_UserTools[n] = new UserToolDefinition(Keymaps.Type.eNone, "", "", n + 1);
			ShowCurrent();
		}
	}
}
