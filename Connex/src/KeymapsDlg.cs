using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;

using UtilityLib;
using OptionsLib;
using KeymapsLib;
using MacroEventLib;

namespace Connex {
	/// <summary>
	/// Summary description for KeymapsDlg.
	/// </summary>
	internal class KeymapsDlg : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDCANCEL;
		protected System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.CheckBox IgnoreAppDefaultCheckBox;
		private UtilityLib.KeyTextBox KeyTextBox;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button DeleteButton;
		private System.Windows.Forms.Button OrganizerButton;
		private System.Windows.Forms.Button ListAllButton;
		private System.Windows.Forms.Button ResetButton;
		private System.Windows.Forms.Button AssignButton;
		private System.Windows.Forms.TreeView MacroTreeView;
		private System.Windows.Forms.Label lblCurrentKeys;
		private System.Windows.Forms.ListBox CurrentKeysListBox;
		private System.Windows.Forms.Label lblCommands;
		private System.Windows.Forms.ListBox CommandsListBox;
		private System.Windows.Forms.Label AssignedToLabel;
		private System.Windows.Forms.Label lblCur;
		private System.Windows.Forms.Label lblPressKey;
		private System.Windows.Forms.GroupBox grbCategory;
		private System.Windows.Forms.RadioButton CommandRadioBtn;
		private System.Windows.Forms.RadioButton MacroRadioBtn;
		private System.Windows.Forms.RadioButton CharacterRadioBtn;
		private System.Windows.Forms.RadioButton TextRadioBtn;
		private System.Windows.Forms.CheckBox DefaultCheckBox;
		private System.Windows.Forms.Label lblKeymaps;
		private System.Windows.Forms.ComboBox KeymapsComboBox;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		// saving program control names for later restoration
		private System.Collections.Specialized.StringCollection m_ControlNames = new System.Collections.Specialized.StringCollection();

		// array with key restricted list
		System.Windows.Forms.Keys[] RestrictedKeyList = {Keys.Back, Keys.Tab, Keys.ControlKey, Keys.Menu, Keys.ShiftKey };
		/// <summary>
		/// Matched by substring of the converter's text, not by equality. Any combination whose
		/// text contains a modifier key's own name is rejected. This catches the release of a bare
		/// Ctrl, Alt or Shift reported together with its modifier flag, which the exact comparison
		/// above misses.
		/// </summary>
		System.Windows.Forms.Keys[] RestrictedSubKeyList = { Keys.ControlKey, Keys.Menu, Keys.ShiftKey };

		/// <summary>
		/// True while the current keymap has edits not yet written to disk. It is cleared after
		/// each save.
		/// </summary>
		bool m_bKeymapModified;

		AppDesktop m_App;
		OptionsLib.Options m_Options;
		KeymapsLib.Keymaps m_Keymaps;
		KeymapsLib.Keymap  m_CurrentKeymap;
		/// <summary>
		/// The application's built-in bindings, which also holds which defaults are disabled.
		/// </summary>
		KeymapsLib.Keymap  m_AppKeymap;
		/// <summary>
		/// The name stored as the default keymap when OK is pressed.
		/// </summary>
		string			   m_sDefKeymapName;

		System.Windows.Forms.KeysConverter m_KeysConverter;

		string			  m_sMenuItems;
		string			  m_sCharacters;
		string			  m_sMacros;
		string			  m_sStrings;
		/// <summary>
		/// The list entries in CurrentKeysListBox encode their origin in the text. A bare key is
		/// from the current keymap. The key plus m_sAppDefaultConst is an application default. The
		/// key plus m_sDisabledConst is an excluded application default. Every handler that adds or
		/// strips a suffix relies on this format.
		/// </summary>
		string			  m_sAppDefaultConst;
		string			  m_sDisabledConst;
        const string      m_sColon = ":";

		string            m_sFullMacroName;


		public KeymapsDlg(	OptionsLib.Options options, 
							KeymapsLib.Keymaps keymaps, 
							AppDesktop app)
		{
			InitializeComponent();

			m_App		   = app;
			m_Options      = options;
			m_Keymaps      = keymaps;
			// Later code assumes these are non-null.
			if (m_Keymaps != null) {
				m_CurrentKeymap = m_Keymaps.DefKeymap;
				m_AppKeymap = m_Keymaps.AppKeymap;
			}
			if (m_CurrentKeymap != null) {
				m_sDefKeymapName = m_CurrentKeymap.Name;
			}
			m_KeysConverter = new System.Windows.Forms.KeysConverter();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}


		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KeymapsDlg));
			this.IDHELP = new System.Windows.Forms.Button();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.IDOK = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.IgnoreAppDefaultCheckBox = new System.Windows.Forms.CheckBox();
			this.KeyTextBox = new UtilityLib.KeyTextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.DeleteButton = new System.Windows.Forms.Button();
			this.OrganizerButton = new System.Windows.Forms.Button();
			this.ListAllButton = new System.Windows.Forms.Button();
			this.ResetButton = new System.Windows.Forms.Button();
			this.AssignButton = new System.Windows.Forms.Button();
			this.MacroTreeView = new System.Windows.Forms.TreeView();
			this.lblCurrentKeys = new System.Windows.Forms.Label();
			this.CurrentKeysListBox = new System.Windows.Forms.ListBox();
			this.lblCommands = new System.Windows.Forms.Label();
			this.CommandsListBox = new System.Windows.Forms.ListBox();
			this.AssignedToLabel = new System.Windows.Forms.Label();
			this.lblCur = new System.Windows.Forms.Label();
			this.lblPressKey = new System.Windows.Forms.Label();
			this.grbCategory = new System.Windows.Forms.GroupBox();
			this.CommandRadioBtn = new System.Windows.Forms.RadioButton();
			this.MacroRadioBtn = new System.Windows.Forms.RadioButton();
			this.CharacterRadioBtn = new System.Windows.Forms.RadioButton();
			this.TextRadioBtn = new System.Windows.Forms.RadioButton();
			this.DefaultCheckBox = new System.Windows.Forms.CheckBox();
			this.lblKeymaps = new System.Windows.Forms.Label();
			this.KeymapsComboBox = new System.Windows.Forms.ComboBox();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.grbCategory.SuspendLayout();
			this.SuspendLayout();
			// 
			// IDHELP
			// 
			resources.ApplyResources(this.IDHELP, "IDHELP");
			this.IDHELP.Cursor = System.Windows.Forms.Cursors.Default;
			this.IDHELP.Name = "IDHELP";
			this.IDHELP.Click += new System.EventHandler(this.IDHELP_Click);
			// 
			// IDCANCEL
			// 
			resources.ApplyResources(this.IDCANCEL, "IDCANCEL");
			this.IDCANCEL.Cursor = System.Windows.Forms.Cursors.Default;
			this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.IDCANCEL.Name = "IDCANCEL";
			// 
			// IDOK
			// 
			resources.ApplyResources(this.IDOK, "IDOK");
			this.IDOK.Cursor = System.Windows.Forms.Cursors.Default;
			this.IDOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.IDOK.Name = "IDOK";
			this.IDOK.Click += new System.EventHandler(this.IDOK_Click);
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.IDHELP);
			this.panel1.Controls.Add(this.IDOK);
			this.panel1.Controls.Add(this.IDCANCEL);
			this.panel1.Name = "panel1";
			// 
			// IgnoreAppDefaultCheckBox
			// 
			resources.ApplyResources(this.IgnoreAppDefaultCheckBox, "IgnoreAppDefaultCheckBox");
			this.IgnoreAppDefaultCheckBox.Name = "IgnoreAppDefaultCheckBox";
			this.IgnoreAppDefaultCheckBox.CheckedChanged += new System.EventHandler(this.IgnoreAppDefaultCheckBox_CheckedChanged);
			// 
			// KeyTextBox
			// 
			resources.ApplyResources(this.KeyTextBox, "KeyTextBox");
			this.KeyTextBox.Name = "KeyTextBox";
			this.KeyTextBox.GotFocus += new System.EventHandler(this.KeyTextBox_GotFocus);
			this.KeyTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyTextBox_KeyDown);
			this.KeyTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.KeyTextBox_KeyUp);
			this.KeyTextBox.LostFocus += new System.EventHandler(this.KeyTextBox_LostFocus);
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Controls.Add(this.DeleteButton);
			this.panel2.Controls.Add(this.OrganizerButton);
			this.panel2.Controls.Add(this.ListAllButton);
			this.panel2.Controls.Add(this.ResetButton);
			this.panel2.Controls.Add(this.AssignButton);
			this.panel2.Name = "panel2";
			// 
			// DeleteButton
			// 
			resources.ApplyResources(this.DeleteButton, "DeleteButton");
			this.DeleteButton.Name = "DeleteButton";
			this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			// 
			// OrganizerButton
			// 
			resources.ApplyResources(this.OrganizerButton, "OrganizerButton");
			this.OrganizerButton.Name = "OrganizerButton";
			this.OrganizerButton.Click += new System.EventHandler(this.OrganizerButton_Click);
			// 
			// ListAllButton
			// 
			resources.ApplyResources(this.ListAllButton, "ListAllButton");
			this.ListAllButton.Name = "ListAllButton";
			this.ListAllButton.Click += new System.EventHandler(this.ListAllButton_Click);
			// 
			// ResetButton
			// 
			resources.ApplyResources(this.ResetButton, "ResetButton");
			this.ResetButton.Name = "ResetButton";
			this.ResetButton.Click += new System.EventHandler(this.ResetButton_Click);
			// 
			// AssignButton
			// 
			resources.ApplyResources(this.AssignButton, "AssignButton");
			this.AssignButton.Name = "AssignButton";
			this.AssignButton.Click += new System.EventHandler(this.AssignButton_Click);
			// 
			// MacroTreeView
			// 
			resources.ApplyResources(this.MacroTreeView, "MacroTreeView");
			this.MacroTreeView.HideSelection = false;
			this.MacroTreeView.ItemHeight = 16;
			this.MacroTreeView.Name = "MacroTreeView";
			this.MacroTreeView.Sorted = true;
			this.MacroTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.MacroTreeView_AfterSelect);
			// 
			// lblCurrentKeys
			// 
			resources.ApplyResources(this.lblCurrentKeys, "lblCurrentKeys");
			this.lblCurrentKeys.Name = "lblCurrentKeys";
			// 
			// CurrentKeysListBox
			// 
			resources.ApplyResources(this.CurrentKeysListBox, "CurrentKeysListBox");
			this.CurrentKeysListBox.Name = "CurrentKeysListBox";
			this.CurrentKeysListBox.SelectedIndexChanged += new System.EventHandler(this.CurrentKeysListBox_SelectedIndexChanged);
			// 
			// lblCommands
			// 
			resources.ApplyResources(this.lblCommands, "lblCommands");
			this.lblCommands.Name = "lblCommands";
			// 
			// CommandsListBox
			// 
			resources.ApplyResources(this.CommandsListBox, "CommandsListBox");
			this.CommandsListBox.Name = "CommandsListBox";
			this.CommandsListBox.SelectedIndexChanged += new System.EventHandler(this.CommandsListBox_SelectedIndexChanged);
			// 
			// AssignedToLabel
			// 
			resources.ApplyResources(this.AssignedToLabel, "AssignedToLabel");
			this.AssignedToLabel.Name = "AssignedToLabel";
			// 
			// lblCur
			// 
			resources.ApplyResources(this.lblCur, "lblCur");
			this.lblCur.Name = "lblCur";
			// 
			// lblPressKey
			// 
			resources.ApplyResources(this.lblPressKey, "lblPressKey");
			this.lblPressKey.Name = "lblPressKey";
			// 
			// grbCategory
			// 
			resources.ApplyResources(this.grbCategory, "grbCategory");
			this.grbCategory.Controls.Add(this.CommandRadioBtn);
			this.grbCategory.Controls.Add(this.MacroRadioBtn);
			this.grbCategory.Controls.Add(this.CharacterRadioBtn);
			this.grbCategory.Controls.Add(this.TextRadioBtn);
			this.grbCategory.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.grbCategory.Name = "grbCategory";
			this.grbCategory.TabStop = false;
			// 
			// CommandRadioBtn
			// 
			resources.ApplyResources(this.CommandRadioBtn, "CommandRadioBtn");
			this.CommandRadioBtn.Name = "CommandRadioBtn";
			this.CommandRadioBtn.CheckedChanged += new System.EventHandler(this.CommandRadioBtn_CheckedChanged);
			// 
			// MacroRadioBtn
			// 
			resources.ApplyResources(this.MacroRadioBtn, "MacroRadioBtn");
			this.MacroRadioBtn.Name = "MacroRadioBtn";
			this.MacroRadioBtn.CheckedChanged += new System.EventHandler(this.MacroRadioBtn_CheckedChanged);
			// 
			// CharacterRadioBtn
			// 
			resources.ApplyResources(this.CharacterRadioBtn, "CharacterRadioBtn");
			this.CharacterRadioBtn.Name = "CharacterRadioBtn";
			this.CharacterRadioBtn.CheckedChanged += new System.EventHandler(this.CharacterRadioBtn_CheckedChanged);
			// 
			// TextRadioBtn
			// 
			resources.ApplyResources(this.TextRadioBtn, "TextRadioBtn");
			this.TextRadioBtn.Name = "TextRadioBtn";
			this.TextRadioBtn.CheckedChanged += new System.EventHandler(this.TextRadioBtn_CheckedChanged);
			// 
			// DefaultCheckBox
			// 
			resources.ApplyResources(this.DefaultCheckBox, "DefaultCheckBox");
			this.DefaultCheckBox.Name = "DefaultCheckBox";
			this.DefaultCheckBox.CheckedChanged += new System.EventHandler(this.DefaultCheckBox_CheckedChanged);
			// 
			// lblKeymaps
			// 
			resources.ApplyResources(this.lblKeymaps, "lblKeymaps");
			this.lblKeymaps.Name = "lblKeymaps";
			// 
			// KeymapsComboBox
			// 
			resources.ApplyResources(this.KeymapsComboBox, "KeymapsComboBox");
			this.KeymapsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.KeymapsComboBox.Name = "KeymapsComboBox";
			this.KeymapsComboBox.SelectedIndexChanged += new System.EventHandler(this.KeymapsComboBox_SelectedIndexChanged);
			// 
			// KeymapsDlg
			// 
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.IDCANCEL;
			this.Controls.Add(this.AssignedToLabel);
			this.Controls.Add(this.IgnoreAppDefaultCheckBox);
			this.Controls.Add(this.KeyTextBox);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.MacroTreeView);
			this.Controls.Add(this.lblCurrentKeys);
			this.Controls.Add(this.CurrentKeysListBox);
			this.Controls.Add(this.lblCommands);
			this.Controls.Add(this.CommandsListBox);
			this.Controls.Add(this.lblCur);
			this.Controls.Add(this.lblPressKey);
			this.Controls.Add(this.grbCategory);
			this.Controls.Add(this.DefaultCheckBox);
			this.Controls.Add(this.lblKeymaps);
			this.Controls.Add(this.KeymapsComboBox);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "KeymapsDlg";
			this.ShowInTaskbar = false;
			this.Tag = "KeymapsDlg";
			this.Load += new System.EventHandler(this.KeymapsDlg_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.KeymapsDlg_HelpRequested);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.grbCategory.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private void KeymapsDlg_Load(object sender, System.EventArgs e)
		{
			// load strings from resources file
			m_sAppDefaultConst = AppDesktop.m_MessageResourceMgr.GetString("AppDefault", AppDesktop.m_ci);
			m_sMenuItems       = AppDesktop.m_MessageResourceMgr.GetString("MenuItems", AppDesktop.m_ci);
			m_sCharacters      = AppDesktop.m_MessageResourceMgr.GetString("Characters", AppDesktop.m_ci);
			m_sMacros          = AppDesktop.m_MessageResourceMgr.GetString("Macros", AppDesktop.m_ci);
			m_sStrings         = AppDesktop.m_MessageResourceMgr.GetString("Text", AppDesktop.m_ci);
			m_sDisabledConst   = AppDesktop.m_MessageResourceMgr.GetString("Disabled", AppDesktop.m_ci);

			// load options
			KeymapsComboBox.Text = m_Options.DefaultKeymap;
			AssignedToLabel.Text = "";
			MacroTreeView.Visible = false;
			IgnoreAppDefaultCheckBox.Checked = m_Options.IgnoreAppDefaultKeymap;
			float fontSize = CommandsListBox.Font.Size;
			// Keeps the current size and switches only the face to m_Options.RecFontName.
			CommandsListBox.Font = new System.Drawing.Font(m_Options.RecFontName, fontSize);

			// initialize keymaps list box
			InitializeKeymapsBox();

			// initialize current keymap
			KeymapsComboBox.Text = m_CurrentKeymap.Name;
			DefaultCheckBox.Checked = true;

			// load commands
			LoadCommands();

			// Setting Checked raises that radio button's handler, which fills the list. Unknown
			// stored values fall back to Command.
			switch( m_Options.KeymapRadioIndex ) 
			{
				case (int) Keymaps.Type.eMacro :
					MacroRadioBtn.Checked = true;
					break;
				case (int) Keymaps.Type.eCharacter :
					CharacterRadioBtn.Checked = true;
					break;
				case (int) Keymaps.Type.eText :
					TextRadioBtn.Checked = true;
					break;				
				case (int) Keymaps.Type.eCommand :
				default :
					CommandRadioBtn.Checked = true;
					break;
			}

			if (CommandsListBox.Items.Count > 0) {
				CommandsListBox.SelectedIndex = 0;
				CommandsListBox_SelectedIndexChanged(sender, e);
			}

			// set input focus to this ctrl
			ActiveControl  = CommandsListBox;
	
			DeleteButton.Enabled = false;
			AssignButton.Enabled = false;
			SetButtonsState();
		}

		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			ClientHelp.ShowContextHelp(this, this.Tag.ToString());
		}

		private void KeymapsDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// While the key box has focus, help is not shown and the event is left unhandled, so
			// F1 can be captured as a key.
			if ( ActiveControl.GetType() != typeof(KeyTextBox) )
			{
				ClientHelp.ShowContextHelp(this, this.Tag.ToString());
				hlpevent.Handled = true;
			}
		}

		/// <summary>
		/// Initializes keymaps combobox list
		/// </summary>
		private void InitializeKeymapsBox()
		{
			System.Collections.Specialized.StringCollection keymaps = new StringCollection();
			m_Keymaps.GetKeymapNames(ref keymaps);
			KeymapsComboBox.Items.Clear();
			for (int i = 0; i < keymaps.Count; i++) {
				KeymapsComboBox.Items.Add(keymaps[i]);
			}
		}

		/// <summary>
		/// Delete a key mapping 
		/// </summary>
		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
			string szDeleteKey = CurrentKeysListBox.Text;
			if (szDeleteKey != null && szDeleteKey.Length > 0) {

				// display confirm delete, get response.
				string szMsg = AppDesktop.m_MessageResourceMgr.GetString("ItemDeleteMsg", AppDesktop.m_ci);
				if ( MessageBox.Show((IWin32Window)this, 
									 szMsg, 
									 Client.app.AppName, 
									 System.Windows.Forms.MessageBoxButtons.YesNo, 
									 System.Windows.Forms.MessageBoxIcon.None, 
									 System.Windows.Forms.MessageBoxDefaultButton.Button2) == DialogResult.Yes) {

					// if this key is in the current keymap, then remove it
					int i = szDeleteKey.IndexOf(m_sAppDefaultConst);
					// Entries without the application-default suffix belong to the current keymap.
					if (i == -1) {
						if ( m_CurrentKeymap.RemoveKey(szDeleteKey) == true) {
							DeleteButton.Enabled = false;
							m_bKeymapModified = true;
							CurrentKeysListBox.Items.Remove(szDeleteKey);
						}
					}
					else {
						// if this key isn't in the current keymap, then
						// remove it from the default keymap application list
						string szAppKey = szDeleteKey.Remove(i, m_sAppDefaultConst.Length);
						if ( m_AppKeymap.RemoveKey(szAppKey) == true ) {
							DeleteButton.Enabled = false;
							CurrentKeysListBox.Items.Remove(szDeleteKey);
							CurrentKeysListBox.Items.Add(szAppKey + m_sDisabledConst);
						}
					}
				} // end if user response yes
			} // end if listbox contains an entry
			
			// set keyboard focus back to listbox
			CurrentKeysListBox.Focus();

			SetButtonsState();
		} // end method DeleteButton_Click
  
		/// <summary>
		/// Assign a keymapping
		/// </summary>
		private void AssignButton_Click(object sender, System.EventArgs e)
		{	
			int			i = -1;

			// check if we disabling a key mapping
			string szSelectedKey = (string)CurrentKeysListBox.SelectedItem;
			if (szSelectedKey != null) {
				i = szSelectedKey.IndexOf(m_sDisabledConst);
			}

			// The Assign button has two roles. If the selected entry carries the disabled suffix,
			// the application default is re-enabled. Otherwise the typed key is bound. i stays -1
			// when nothing is selected.
			if (i == -1) {
				string key = KeyTextBox.Text.Trim();
				if (key != null && key.Length > 0) {
					string value = null;
					string type = null;
					if (CommandRadioBtn.Checked) {
						type = Keymaps.m_sCommand;
						value = m_Keymaps.MapMenuToId( CommandsListBox.Text );
					}
					else if (MacroRadioBtn.Checked) {
						type = Keymaps.m_sMacro;
						// Set only by MacroTreeView_AfterSelect for a child node. SetButtonsState
						// enables Assign in macro mode only for such a node.
						value = m_sFullMacroName;
					}
					else if (CharacterRadioBtn.Checked) {
						type = Keymaps.m_sCharacter;
						value = m_Keymaps.MapCharToId(CommandsListBox.Text.Trim());
					}
					else if (TextRadioBtn.Checked) {
						type = Keymaps.m_sString;
						value = CommandsListBox.Text.Trim();
					}
				
					// if key already exists, overwrite it
					if (m_CurrentKeymap.KeyExist(key) == true) {
						m_CurrentKeymap.RemoveKey(key);
					}
					// assign key
					if (m_CurrentKeymap.AssignKey(key, type, value) == true) {
						CurrentKeysListBox.Items.Add(key);
						AssignedToLabel.Text = "";
						// While a macro is being recorded, the assignment itself is recorded.
						// Recording is unpaused before the event is raised.
						if ( MacroRadioBtn.Checked && (Client.app.m_Oml != null) && (Client.app.m_Oml.Recording == (int)AppDesktop.Macro.MacroOn) ) {
							Client.app.m_RecordManager.MacroRecordingPaused = false;
							MacroCookie cookie1 = new MacroCookie("AssignMacroToKey", null);
							cookie1.AddParameter(key, MacroCookie.Type.String);
							cookie1.AddParameter(value, MacroCookie.Type.String);
							cookie1.AddParameter("true", MacroCookie.Type.Bool);
							MacroEventArgs e1 = new MacroEventArgs(cookie1);
							Client.app.m_MacroEvent(this, e1);
						}
					}
					KeyTextBox.Text = "";
					AssignButton.Enabled = false;
					m_bKeymapModified = true;
				}
			}
			else {
				// Strips the disabled suffix to recover the bare key as the application keymap
				// knows it.
				string szAppKey = szSelectedKey.Remove(i, m_sDisabledConst.Length);
				// remove the key from the exclusions
				if ( m_AppKeymap.RemoveKey(szAppKey) == true ) {
					CurrentKeysListBox.Items.Remove(szSelectedKey);
					CurrentKeysListBox.Items.Add(szAppKey + m_sAppDefaultConst);
					AssignButton.Enabled = false;
				}
			}

			// set keyboard focus back to current keys listbox
			CurrentKeysListBox.Focus();

			SetButtonsState();
		} // end method AssignButton_Click

		private void KeyTextBox_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{		
			if (IsKeyRestricted(e.KeyData) == false) {

				string szKeyStr = m_KeysConverter.ConvertToString(e.KeyData);

				// For Alt-Key combinations add indicator that this is a localized keymap setting, that
				// overrides default application keymap setting
				szKeyStr = KeyStrings.GetAppKey(szKeyStr);

				// clear control prior to keying
				KeyTextBox.Clear();

				KeyTextBox.Text = szKeyStr;
				e.Handled = true;

				string szKeyType  = null;
				string szKeyValue = null;
		
				AssignedToLabel.Text = "";

				// check if current keymap has this string
				szKeyType = m_CurrentKeymap.GetKeyValue(szKeyStr, ref szKeyValue);

				// The current keymap is checked first. The application keymap is consulted only
				// when the current one has no binding.
				if (szKeyType != null) {
					if ( szKeyType == Keymaps.m_sCharacter ) {
						szKeyValue = ALAChars.GetDescription(szKeyValue);
					}
					else if ( szKeyType == Keymaps.m_sCommand ) {
						szKeyValue = m_Keymaps.MapIdToLocalMenuName(szKeyValue);
					}
					AssignedToLabel.Text = szKeyType + " " + szKeyValue;
				} 
				else {
					// check if default application keymap has this string
					szKeyType = m_AppKeymap.GetKeyValue(szKeyStr, ref szKeyValue);
					if (szKeyType != null) {
						if (szKeyType == Keymaps.m_sCharacter) {
							szKeyValue = ALAChars.GetDescription(szKeyValue);
						}
						else if ( szKeyType == Keymaps.m_sCommand ) {
							szKeyValue = m_Keymaps.MapIdToLocalMenuName(szKeyValue);
						}
						AssignedToLabel.Text = Keymaps.GetDisplayType(szKeyType) + " " + szKeyValue + m_sAppDefaultConst;
					}
				}
				SetButtonsState();
			}
			else {
				// Backspace is restricted and can never be bound. It clears the box instead.
				if (e.KeyData == Keys.Back) {
					KeyTextBox.Text = "";
					SetButtonsState();
				}
			}
		} // end method KeyTextBox_KeyUp

		// prevent TextBox handling of non restricted keys
		private void KeyTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Every KeyDown is swallowed, so the box never inserts typed characters. Its text is
			// set only in KeyTextBox_KeyUp, from the key data at release.
			e.Handled = true;
		}

		/// <summary>
		/// Determine if key is restricted
		/// </summary>
		private bool IsKeyRestricted(System.Windows.Forms.Keys keyIn)
		{
			bool bRestricted = false;

			// first check non combination keys like tab that are restricted
			foreach (System.Windows.Forms.Keys key in RestrictedKeyList) {
				if (keyIn == key) {
					bRestricted = true;
					break;
				}
			}

			// next check restricted list sub keys
			// e.g. if combination Ctl-T, then check if T is restricted
			if (bRestricted == false) {
				string s1 = m_KeysConverter.ConvertToString(keyIn);
				string s2 = null;
				foreach (System.Windows.Forms.Keys key in RestrictedSubKeyList) {
					s2 = m_KeysConverter.ConvertToString(key);
					// A plain substring test. Any key name that contains one of these modifier
					// names also counts as restricted.
					if (s1.IndexOf(s2) != -1) {
						bRestricted = true;
						break;
					}
				}
			}
			return bRestricted;
		} // end method IsKeyRestricted

		private void KeymapsComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// If the keymap being left is the default, DefKeymap is pointed at this instance
			// before it is replaced.
			if (m_CurrentKeymap.Name == m_sDefKeymapName) {
				m_Keymaps.DefKeymap = m_CurrentKeymap;
			}
			// if modified, save current keymap before opening new one.
			if (m_bKeymapModified) {
				m_CurrentKeymap.SaveKeyDefinition();
				// Changes are now on disk and cannot be cancelled, so Cancel is disabled.
				ChangeOKToClose();
				m_bKeymapModified = false;
			}

			// assign current keymap to new keymap
			m_CurrentKeymap = new KeymapsLib.Keymap(m_Keymaps.KeymapsPath, KeymapsComboBox.Text, m_Keymaps.MenuIdList);
			CommandsListBox_SelectedIndexChanged(sender, e);

			// check if default keymap
			if ( KeymapsComboBox.Text == m_sDefKeymapName ) {
				// Setting Checked raises DefaultCheckBox_CheckedChanged only when the value
				// actually changes.
				DefaultCheckBox.Checked = true;
			}
			else {
				DefaultCheckBox.Checked = false;
			}

			// set button if there's mappings
			SetButtonsState();

		} // end method KeymapsComboBox_SelectedIndexChanged


		/// <summary>
		/// Loads the menu commands
		/// </summary>
		private void LoadCommands()
		{
			if (m_App.m_htMenus != null)
			{
				CommandsListBox.Items.Clear();

				System.Collections.IDictionaryEnumerator menuEnum = m_App.m_htMenus.GetEnumerator();
	 			string						   szKey;
				UtilityLib.MenuProperties	   menu;

				while (menuEnum.MoveNext())
				{
					szKey = (string)menuEnum.Key;
					menu  = (UtilityLib.MenuProperties)menuEnum.Value;
					if (menu.m_bShowInKeymapEditor == true) {
						CommandsListBox.Items.Add(menu.m_sCommand);
					}
				}
			}
		}

		/// <summary>
		/// Process events when command button is clicked
		/// </summary>
		private void CommandRadioBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			lblCommands.Text = m_sMenuItems + m_sColon;
			MacroTreeView.Visible = false;
			CommandsListBox.Visible = true;

			CommandsListBox.Sorted = true; 
			LoadCommands();
			CommandsListBox.SelectedIndex = 0;
			CommandsListBox_SelectedIndexChanged(sender, e);

			AssignedToLabel.Text = "";
			SetButtonsState();
			
		} // end method CommandRadioBtn_CheckedChanged

		/// <summary>
		/// Process events when Macro radio button is selected
		/// </summary>
		private void MacroRadioBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			lblCommands.Text = m_sMacros + m_sColon;
			CommandsListBox.Visible  = false;
			AssignedToLabel.Text     = "";
		
			// position tree view control where command control is
			MacroTreeView.Location = CommandsListBox.Location;

			// size tree view control same as command control
			MacroTreeView.Size = CommandsListBox.Size;

			// fill tree view control with macro cookies
			FillMacroTree(m_Keymaps.m_Macros);
			MacroTreeView.Visible = true;

			// expand macro tree 
			if (MacroTreeView.Nodes.Count > 0) {
				TreeNode node = MacroTreeView.Nodes[0];
				// select first tree node
				MacroTreeView.SelectedNode = node;

				// Set the LabelEdit property to true to enable the label editing feature.
				// This allows you to perform in-place editing of the text for a node.  
				// When the user has completed his or her changes, the BeginEdit method is 
				// used to put the selected node into edit mode.
				MacroTreeView.LabelEdit = true;
				node.BeginEdit();
				node.EndEdit(true);
			}
			
			SetButtonsState();
		}


		/// <summary>
		/// Expands tree view with module and macro names
		/// </summary>
		/// macroList is a list containing module and macro names
		/// that will be used to populate the macro treeview control.
		private void FillMacroTree( StringCollection macroList) 
		{
			string    szModuleName  = null;
			string    szPrevModuleName    = null;
			string    szMacroName   = null;
			int       i             = 0;
			TreeNode  treeNode      = null;
			int       treeNodeIndex = -1;

			MacroTreeView.Nodes.Clear();
		  
			// parse macro name to obtain module and macro names
			// String format: "<module name>"!"<macro name>"
			for (int macroListIndex = 0; macroListIndex < macroList.Count; macroListIndex++) {
				// Splits at the first '!'. An entry without '!' yields a module node with no
				// macros.
				i = macroList[macroListIndex].IndexOf("!");
				if (i != -1) {
					szModuleName = macroList[macroListIndex].Substring(0, i);
					szMacroName  = macroList[macroListIndex].Substring(i + 1);
				}
				else {
					szModuleName = macroList[macroListIndex];
					szMacroName = null;
				}

				// A module node is created only when the module differs from the previous entry,
				// so entries of one module must be adjacent. For example, "M1!A", "M1!B", "M2!C"
				// gives M1 with A and B, and M2 with C. A non-adjacent repeat of M1 would add a
				// second M1 node.
				if (szModuleName != szPrevModuleName) {
					treeNode = MacroTreeView.Nodes.Add(szModuleName);
					szPrevModuleName = szModuleName;
					treeNodeIndex = MacroTreeView.Nodes.IndexOf(treeNode);
				}
				if (szMacroName != null && treeNodeIndex != -1) {
					MacroTreeView.Nodes[treeNodeIndex].Nodes.Add(szMacroName);
				}
			} // end for loop thru moduleandmacro list
		} // end method FillMacroTree

		/// <summary>
		/// Process events when Character button is clicked
		/// </summary>
		private void CharacterRadioBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			lblCommands.Text = m_sCharacters + m_sColon;
			MacroTreeView.Visible = false;
			CommandsListBox.Visible = true;
			CommandsListBox.Items.Clear();
			// Characters keep the order of m_Keymaps.m_Character. Commands and text are sorted.
			CommandsListBox.Sorted = false;

			for (int i = 0; i < m_Keymaps.m_Character.Count; i++) {
				CommandsListBox.Items.Add(m_Keymaps.m_Character[i]);
			}
			CommandsListBox.SelectedIndex = 0;
			CommandsListBox_SelectedIndexChanged(sender, e);

			AssignedToLabel.Text = "";
			SetButtonsState();

		} // end CharacterRadioBtn

		/// <summary>
		/// Process events when Text button is clicked
		/// </summary>
		private void TextRadioBtn_CheckedChanged(object sender, System.EventArgs e)
		{
			lblCommands.Text = m_sStrings + m_sColon;
			MacroTreeView.Visible = false;
			CommandsListBox.Visible = true;
			CommandsListBox.Items.Clear();
			CommandsListBox.Sorted = true; 
			// The text list is rebuilt on every switch to this mode, and it may be empty.
			m_Keymaps.InitializeTextList();
			for (int i = 0; i < m_Keymaps.m_Text.Count; i++) {
				CommandsListBox.Items.Add(m_Keymaps.m_Text[i]);
			}
			AssignedToLabel.Text = "";
			if (CommandsListBox.Items.Count > 0) {
				CommandsListBox.SelectedIndex = 0;
				CommandsListBox_SelectedIndexChanged(sender, e);
			}
			SetButtonsState();

		} // end TextRadioBtn

		private void DefaultCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Unchecking does not clear the default. The default moves only when another keymap is
			// checked.
			if ( DefaultCheckBox.Checked == true ) {
				m_sDefKeymapName = KeymapsComboBox.Text;
				m_Keymaps.DefKeymap = m_CurrentKeymap;
			}
			SetButtonsState();
		}


		/// <summary>
		/// Event handler when item selected from listbox
		/// </summary>
		private void CommandsListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{			
			StringCollection keys = new StringCollection();
			CurrentKeysListBox.Items.Clear();
			string szID = null;

			// lookup key mappings for this app definition
			if (CharacterRadioBtn.Checked) {
				szID = m_Keymaps.MapCharToId(CommandsListBox.Text.Trim());
				m_CurrentKeymap.FindMapping( Keymaps.m_sCharacter, szID,  ref keys);
			}
			else if ( CommandRadioBtn.Checked ) {
				m_CurrentKeymap.FindMapping( Keymaps.m_sCommand, 
					                         m_Keymaps.MapMenuToId(CommandsListBox.Text),  
											 ref keys);
			}
			else if ( TextRadioBtn.Checked ) {
				m_CurrentKeymap.FindMapping( Keymaps.m_sString, 
											 CommandsListBox.Text,  
											 ref keys);
			}
			if(keys.Count != 0) {
				for (int i = 0; i < keys.Count; i++)
					CurrentKeysListBox.Items.Add(keys[i]);
			}

			// The same collection is reused for the application keymap lookup.
			keys.Clear();
			
			// lookup key mappings for default application definition
			if (CharacterRadioBtn.Checked) {
				m_AppKeymap.FindMapping( Keymaps.m_sCharacter, szID,  ref keys);
			}
			else if ( CommandRadioBtn.Checked ) {
				m_AppKeymap.FindMapping( Keymaps.m_sCommand, 
										 m_Keymaps.MapMenuToId(CommandsListBox.Text), 
										 ref keys);
			}
			else if ( TextRadioBtn.Checked ) {
				m_AppKeymap.FindMapping( Keymaps.m_sString, 
										 CommandsListBox.Text,  
										 ref keys);
			}

			if(keys.Count != 0) {
				for (int i = 0; i < keys.Count; i++) {
					// check that we're not overriding an action subset with a whole
					// ex. app definition may have ctrl+a assigned while we are assigning
					// alt+ctrl+a in the current keyboard definition.
					string szKeyType = null;
					// The current keymap takes precedence. An application default is listed only
					// when the current keymap has no binding for that same key.
					if ( m_CurrentKeymap.GetKeyValue(keys[i], ref szKeyType) == null ) {
						// check if this item in app default is excluded
						if ( m_AppKeymap.IsExcluded(keys[i]) == true ) {
							// Excluded application defaults stay listed so they can be re-enabled
							// from here.
							CurrentKeysListBox.Items.Add(keys[i] + m_sDisabledConst);
						}
						else {
							CurrentKeysListBox.Items.Add(keys[i] + m_sAppDefaultConst);
						}
					}
				}
			}

			// disable assigned button and text entry if no mappings for this item
			SetButtonsState();
		} // end method CommandsListBox_SelectedIndexChanged

		private void SetButtonsState()
		{
			// Assign starts disabled. It is enabled only with a typed key and a valid target: text
			// mode needs at least one entry, and macro mode needs a macro node.
			AssignButton.Enabled = false;

			if ( KeyTextBox.Text != "" ) {
				if (!MacroTreeView.Visible) {
					if (TextRadioBtn.Checked) {
						if(CommandsListBox.Items.Count > 0)
							AssignButton.Enabled = true;
					}
					else {
						AssignButton.Enabled = true;
					}
				}
				else if(MacroTreeView.Nodes.Count > 0) {
					// if a module name is selected, then disable assigned button
					TreeNode treeNode  = MacroTreeView.SelectedNode;
					// Only a child node is a macro. A top-level node is a module and cannot be
					// bound.
					if (treeNode != null && treeNode.Parent != null) {
						AssignButton.Enabled = true;
					}
				}
			}
			// Delete follows the list contents, not the selection.
			if (CurrentKeysListBox.Items.Count > 0) {
				DeleteButton.Enabled = true;
			}
			else {
				DeleteButton.Enabled = false;
			}
		} // end method SetButtonsState

		private void IgnoreAppDefaultCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			m_AppKeymap.IgnoreMe = IgnoreAppDefaultCheckBox.Checked;
		}

		private void ChangeOKToClose()
		{
			// Called after any save to disk. Cancel would no longer undo anything, so only OK
			// remains.
			IDCANCEL.Enabled = false;
			IDOK.Text  = AppDesktop.m_MessageResourceMgr.GetString("OKToCloseText", AppDesktop.m_ci);
		}

		/// <summary>
		/// Displays command-key combination and its assigned commands to the user in a separate dialog.
		/// </summary>
		/// <param name="sender">object sending the event.</param>
		/// <param name="e">event args.</param>
		private void ListAllButton_Click(object sender, System.EventArgs e)
		{
			try {
				KeymapsLib.ListAllDlg listAllDlg = new KeymapsLib.ListAllDlg(m_Keymaps, m_CurrentKeymap);
				listAllDlg.ShowDialog();
			}
			catch (Exception ex) {
				UtilityLib.Utility.DisplayExceptionMsg(ex, Client.app, Client.app.AppName, null);
			}
		}
		
		private void ResetButton_Click(object sender, System.EventArgs e)
		{
			string szMsg = AppDesktop.m_MessageResourceMgr.GetString("ClearAllMessage", AppDesktop.m_ci);
			if ( MessageBox.Show((IWin32Window)this, 
								 szMsg, 
								 Client.app.AppName, 
								  MessageBoxButtons.YesNo, 
                                  MessageBoxIcon.None, 
                                  MessageBoxDefaultButton.Button2
								 ) == DialogResult.Yes) {

 				if (m_CurrentKeymap != null) {
					m_CurrentKeymap.Items.Clear();
					// save changes to keymap file
					m_CurrentKeymap.SaveKeyDefinition();
					m_bKeymapModified = true;
				}
				// Re-enables every application default that had been disabled.
				m_AppKeymap.ClearExclusions();

				// remove disabled indicators
				int			i;
				string		szRemoveKey;
				// The list is copied first because entries are removed and added during the loop.
				string[]	keys = new string[CurrentKeysListBox.Items.Count];
				CurrentKeysListBox.Items.CopyTo(keys, 0);
				
				// After a reset, disabled entries become application defaults again. Entries from
				// the current keymap are removed. Application defaults stay.
				for (int j = 0; j < keys.Length; j++) {
					// if cleared all (including app definition) then remove disabled
					// indicator
					i = keys[j].IndexOf(m_sDisabledConst);
					if ( i != -1) {
						szRemoveKey = keys[j].Remove(i, m_sDisabledConst.Length);
						CurrentKeysListBox.Items.Remove(keys[j]);
						CurrentKeysListBox.Items.Add(szRemoveKey + m_sAppDefaultConst);
					}
					else if (keys[j].IndexOf(m_sAppDefaultConst) == -1) {
						CurrentKeysListBox.Items.Remove(keys[j]);
					}
				}

				ChangeOKToClose();
				SetButtonsState();
			}
		} // end method ResetButton_Click

		private void OrganizerButton_Click(object sender, System.EventArgs e)
		{
			try {
				// save keymap if modified
				if (m_bKeymapModified) {
					m_CurrentKeymap.SaveKeyDefinition();
					m_bKeymapModified = false;
					ChangeOKToClose();
				}
				KeymapsLib.OrganizerDlg organizerDlg = new KeymapsLib.OrganizerDlg(m_Keymaps);
				organizerDlg.ShowDialog();

				// initialize keymaps combobox
				InitializeKeymapsBox();

				// load current keymap after returning from organizerdlg b/c keymap may change
				// resetting current to Default
				if (KeymapsComboBox.Items.Count > 0) {
					string szKeymapName = m_CurrentKeymap.Name;
					// If the current keymap no longer exists, fall back to the default name. If
					// the default itself is gone, the first remaining keymap becomes the default.
					if (KeymapsComboBox.FindStringExact(szKeymapName) == -1) {
						if (szKeymapName != m_sDefKeymapName) {
							szKeymapName = m_sDefKeymapName;
						}
						else {
							szKeymapName = (string)KeymapsComboBox.Items[0];	
							m_sDefKeymapName = szKeymapName;
						}
					}
					m_CurrentKeymap = new Keymap(m_Keymaps.KeymapsPath, szKeymapName, m_Keymaps.MenuIdList);
					KeymapsComboBox.Text = m_CurrentKeymap.Name;
					CommandsListBox_SelectedIndexChanged(sender, e); 
				}	

				// set button if there's mappings
				SetButtonsState();
			}
			catch (Exception ex) {
				UtilityLib.Utility.DisplayExceptionMsg(ex, Client.app, Client.app.AppName, null);
			}
		}

		/// <summary>
		/// Save program's control names and strip their accelerator characters
		/// so that key combinations can be entered.
		/// </summary>
		private void KeyTextBox_GotFocus(object sender, System.EventArgs e)
		{
			m_ControlNames.Clear();
			foreach (Control k in this.Controls) {
				// The exact-type test skips subclasses such as RadioButton and KeyTextBox. The
				// same test in KeyTextBox_LostFocus must stay identical.
				if (   k.GetType() == typeof(Button) 
					|| k.GetType() == typeof(Label) 
					|| k.GetType() == typeof(CheckBox) 
					|| k.GetType() == typeof(GroupBox)) {

					// save program's string in collection for later restoration
					m_ControlNames.Add(k.Text);

					// chop "&" and accelerator character
					int i = k.Text.IndexOf("&");
					if ( i != -1 ) {
						// Drops only the first '&' and keeps the letter. For example, "&Assign"
						// becomes "Assign". Then Alt+letter no longer triggers the control while a
						// combination is being typed.
						k.Text = k.Text.Substring(0, i) + k.Text.Substring(i+1);
					}
				}
			}

			// update assigned to state because of key selected change
			SetButtonsState();
		}

		/// <summary>
		/// Restore program control names
		/// </summary>
		private void KeyTextBox_LostFocus(object sender, System.EventArgs e)
		{
			int i = 0;
			foreach (Control k in this.Controls) {
				if (   k.GetType() == typeof(Button) 
					|| k.GetType() == typeof(Label) 
					|| k.GetType() == typeof(CheckBox) 
					|| k.GetType() == typeof(GroupBox)) {
					// Restores by position, so this type filter and the control order must match
					// KeyTextBox_GotFocus exactly. Otherwise the saved texts land on the wrong
					// controls or the index runs past the collection. Only direct children of the
					// form are visited, so buttons inside the panels and the radio buttons inside
					// the group box are never changed.
					k.Text = m_ControlNames[i++];
				}
			}
			SetButtonsState();
		} // end KeyTextBox_LostFocus

		/// <summary>
		/// Event handler when tree view selection changes
		/// </summary>
		private void MacroTreeView_AfterSelect(object source, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Select the clicked node
			TreeNode treeNode = e.Node;

			CurrentKeysListBox.Items.Clear();
			if (treeNode != null && treeNode.Parent != null) {

				StringCollection keys = new StringCollection();
				// Rebuilds the "module!macro" form that FillMacroTree split apart.
				// AssignButton_Click reads this value in macro mode.
				m_sFullMacroName = treeNode.Parent.Text + "!" + treeNode.Text;
				m_CurrentKeymap.FindMapping( Keymaps.m_sMacro, 
					                         m_sFullMacroName,  
											 ref keys);
				if(keys.Count != 0) {
					for (int i = 0; i < keys.Count; i++)
						CurrentKeysListBox.Items.Add(keys[i]);
				}

				keys.Clear();

				// repeat for app level keymap
				m_AppKeymap.FindMapping( Keymaps.m_sMacro, 
					                     m_sFullMacroName, 
										 ref keys);
				if(keys.Count != 0) {
					for (int i = 0; i < keys.Count; i++) {
						// check that we're not overriding an action subset 
						string szKeyType = null;
						// Uses the same precedence as CommandsListBox_SelectedIndexChanged. A key
						// bound in the current keymap hides the application default.
						if ( m_CurrentKeymap.GetKeyValue(keys[i], ref szKeyType) == null ) {
							CurrentKeysListBox.Items.Add(keys[i] + m_sAppDefaultConst);
						}
					}
				}
			} // end if treenode has parent

			// update button state if there's mappings
			SetButtonsState();
		}


		private void CurrentKeysListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// enable delete button only when there is a selection made
			if ( (string)CurrentKeysListBox.SelectedItem != null )
				DeleteButton.Enabled = true;

			// if user clicked on text text with disabled then treat like a 
			// key in the textbox so we can reassign it.
			if (sender != null && sender.GetType() == typeof(ListBox)) {
				// Text of the selected entry. An entry with the disabled suffix is handled like a
				// key ready to be re-enabled by Assign.
				string szListBoxText = ((ListBox)sender).Text;
				if (szListBoxText != null && szListBoxText.IndexOf(m_sDisabledConst) != -1) {
					DeleteButton.Enabled = false;
					AssignButton.Enabled = true;
					return;
				}
			}
			SetButtonsState();

            
		} // end method CurrentKeysListBox_SelectedIndexChanged


		/// <summary>
		/// Saves Current keyboard keymap files
		/// </summary>
		private void IDOK_Click(object sender, System.EventArgs e)
		{
			// Only unsaved edits are written here. Earlier saves already happened when switching
			// keymaps, resetting or opening the organizer.
			if (m_bKeymapModified) {
				m_CurrentKeymap.SaveKeyDefinition();
			}
			if (DefaultCheckBox.Checked == true) {
				m_Keymaps.DefKeymap = m_CurrentKeymap;
			}
			// The default keymap name and the other choices are persisted only through OK.
			m_Options.DefaultKeymap = m_sDefKeymapName;
			m_Options.IgnoreAppDefaultKeymap = IgnoreAppDefaultCheckBox.Checked;

			if (MacroRadioBtn.Checked) {
				m_Options.KeymapRadioIndex = (int) Keymaps.Type.eMacro;
			}
			else if (CharacterRadioBtn.Checked) {
				m_Options.KeymapRadioIndex = (int) Keymaps.Type.eCharacter;
			}
			else if (TextRadioBtn.Checked) {
				m_Options.KeymapRadioIndex = (int) Keymaps.Type.eText;
			}
			else {
				m_Options.KeymapRadioIndex = (int) Keymaps.Type.eCommand;
			}
		} // end method IDOK_Click

	} // end class KeymapsDlg
} // end namespace Connex
