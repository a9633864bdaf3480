/*
 * Runs a modal dialog for building or editing a 541 or 583 variable field one subfield at a time.
 * On Load it fills the first-indicator choices and the long and short subfield lists from
 * tag-specific resources and saved dialog settings. When editing, it parses the passed field
 * string into a VarField and lists each subfield as "ǂ<code> <data>". The user adds, replaces,
 * reorders and deletes those lines; each edit sets m_bChanged, and EnableButtons recomputes every
 * button after each event. After OK, which also saves the settings, callers read the indicator and
 * field-text properties, which join the list lines back into field data.
 */
using System;
using System.Text;
using System.Globalization;
using System.Resources;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;
using UtilityLib;
using CatRecordLib;

namespace Connex
{
	public class VarFieldGuidedEntryDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Fixed header of a full field string: one flag character, a three-character tag and two
		/// indicators. CreateVarField parses only strings at least this long.
		/// </summary>
		const int MIN_FIELD_LENGTH = 6;
		const string S_EDITOR_FIELD_MOD_FLAG = "1";

		/// <summary>
		/// Static, so these are shared by every instance and reassigned on each Load. They are null
		/// until the first dialog has loaded.
		/// </summary>
		static CultureInfo m_ci;
		static ResourceManager m_DialogResourceMgr;
		static ResourceManager m_MessageStringsResourceMgr;

		/// <summary>
		/// Wraps the application's link handler. MarcFieldHelp_Click raises field help through it.
		/// </summary>
		MacroEventLib.LinkEventReceiver m_LinkClickedHandler;

		AppDesktop m_App;

		/// <summary>
		/// Set by every list or indicator edit and read by EnableButtons to enable OK. Load clears
		/// it last, because its own indicator selection already set it.
		/// </summary>
		bool m_bChanged;
		/// <summary>
		/// True when creating a new field. It picks the insert title and makes Load ignore any
		/// passed field.
		/// </summary>
		bool m_bInsert;

		/// <summary>
		/// Chooses the 541 or 583 loaders, suffixes the settings section name and supplies the
		/// first three characters of BuildFieldData.
		/// </summary>
		string m_sTag;
		/// <summary>
		/// Full field string in the layout flag, tag, ind1, ind2, data. Load sets it to null in
		/// insert mode.
		/// </summary>
		string m_sFullActiveField;
		/// <summary>
		/// Stays null in insert mode, or when the field string is null or shorter than
		/// MIN_FIELD_LENGTH.
		/// </summary>
		VarField m_vfActiveField;

		/// <summary>
		/// Copied from the parsed field and never edited here. It stays a space for a new field.
		/// </summary>
		char m_chInd2 = ' ';

		/// <summary>
		/// Maps each first-indicator display string to its indicator value: " ", "0" or "1".
		/// </summary>
		Hashtable m_htInd1Values;

		/// <summary>
		/// Long list of subfield labels, in the order the tag loader adds them.
		/// </summary>
		StringCollection m_scSubfieldsDefault;
		/// <summary>
		/// Short list the user can customize. When no saved list exists, it starts as a copy of the
		/// long list.
		/// </summary>
		StringCollection m_scSubfieldsCustomized;
		/// <summary>
		/// Maps each subfield label to its IndexDetails. The customize dialog receives this table.
		/// </summary>
		Hashtable m_htSubfields;

		//Design time generated code section
		#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Button MoveUpButton;
		private System.Windows.Forms.Button MoveDownButton;
		private System.Windows.Forms.ComboBox Ind1DropList;
		private System.Windows.Forms.Label SubfieldCodeLabel;
		private System.Windows.Forms.ComboBox SubfieldsCombo;
		protected System.Windows.Forms.Button ALAEntryButton;
		private System.Windows.Forms.Label Indicator1Label;
		MarcTextBoxBase SubfieldEditTextBox;
		private System.Windows.Forms.Label SubfieldEditLabel;
		protected System.Windows.Forms.Button AddButton;
		protected System.Windows.Forms.Button MarcFieldHelp;
        protected Button IDOK;
        protected Button IDHELP;
		private System.Windows.Forms.ListBox listBox1;
		protected System.Windows.Forms.Button ReplaceButton;
		private System.Windows.Forms.Panel panel1;
		protected System.Windows.Forms.Button DeleteButton;
		protected System.Windows.Forms.Button IDCANCEL;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button CustomizeButton;
        private Button MoreSubfieldsButton;
        private ToolTip toolTip1;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VarFieldGuidedEntryDlg));
			this.MoveUpButton = new System.Windows.Forms.Button();
			this.MoveDownButton = new System.Windows.Forms.Button();
			this.Ind1DropList = new System.Windows.Forms.ComboBox();
			this.SubfieldCodeLabel = new System.Windows.Forms.Label();
			this.SubfieldsCombo = new System.Windows.Forms.ComboBox();
			this.ALAEntryButton = new System.Windows.Forms.Button();
			this.Indicator1Label = new System.Windows.Forms.Label();
            this.SubfieldEditTextBox = new UtilityLib.MarcTextBoxBase();
			this.SubfieldEditLabel = new System.Windows.Forms.Label();
			this.AddButton = new System.Windows.Forms.Button();
			this.MarcFieldHelp = new System.Windows.Forms.Button();
			this.IDOK = new System.Windows.Forms.Button();
			this.IDHELP = new System.Windows.Forms.Button();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.ReplaceButton = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.DeleteButton = new System.Windows.Forms.Button();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.CustomizeButton = new System.Windows.Forms.Button();
			this.MoreSubfieldsButton = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// MoveUpButton
			// 
			resources.ApplyResources(this.MoveUpButton, "MoveUpButton");
			this.MoveUpButton.Name = "MoveUpButton";
			this.MoveUpButton.Click += new System.EventHandler(this.MoveUpButton_Click);
			// 
			// MoveDownButton
			// 
			resources.ApplyResources(this.MoveDownButton, "MoveDownButton");
			this.MoveDownButton.Name = "MoveDownButton";
			this.MoveDownButton.Click += new System.EventHandler(this.MoveDownButton_Click);
			// 
			// Ind1DropList
			// 
			resources.ApplyResources(this.Ind1DropList, "Ind1DropList");
			this.Ind1DropList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.Ind1DropList.FormattingEnabled = true;
			this.Ind1DropList.Name = "Ind1DropList";
			this.Ind1DropList.SelectedIndexChanged += new System.EventHandler(this.Ind1DropList_SelectedIndexChanged);
			// 
			// SubfieldCodeLabel
			// 
			resources.ApplyResources(this.SubfieldCodeLabel, "SubfieldCodeLabel");
			this.SubfieldCodeLabel.Name = "SubfieldCodeLabel";
			// 
			// SubfieldsCombo
			// 
			resources.ApplyResources(this.SubfieldsCombo, "SubfieldsCombo");
			this.SubfieldsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.SubfieldsCombo.FormattingEnabled = true;
			this.SubfieldsCombo.Name = "SubfieldsCombo";
			this.SubfieldsCombo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SubfieldsCombo_KeyDown);
			// 
			// ALAEntryButton
			// 
			resources.ApplyResources(this.ALAEntryButton, "ALAEntryButton");
			this.ALAEntryButton.Cursor = System.Windows.Forms.Cursors.Default;
			this.ALAEntryButton.Name = "ALAEntryButton";
			this.ALAEntryButton.Click += new System.EventHandler(this.ALAEntryButton_Click);
			// 
			// Indicator1Label
			// 
			resources.ApplyResources(this.Indicator1Label, "Indicator1Label");
			this.Indicator1Label.Name = "Indicator1Label";
			// 
			// SubfieldEditTextBox
			// 
			resources.ApplyResources(this.SubfieldEditTextBox, "SubfieldEditTextBox");
            this.SubfieldEditTextBox.DetectUrls = false;
			this.SubfieldEditTextBox.Name = "SubfieldEditTextBox";
            this.SubfieldEditTextBox.Enter += new System.EventHandler(this.SubfieldEditTextBox_Enter);
            this.SubfieldEditTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SubfieldEditTextBox_KeyDown);
            this.SubfieldEditTextBox.TextChanged += new System.EventHandler(this.SubfieldEditTextBox_TextChanged);
            // 
			// SubfieldEditLabel
			// 
			resources.ApplyResources(this.SubfieldEditLabel, "SubfieldEditLabel");
			this.SubfieldEditLabel.Name = "SubfieldEditLabel";
			// 
			// AddButton
			// 
			resources.ApplyResources(this.AddButton, "AddButton");
			this.AddButton.Cursor = System.Windows.Forms.Cursors.Default;
			this.AddButton.Name = "AddButton";
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			// 
			// MarcFieldHelp
			// 
			resources.ApplyResources(this.MarcFieldHelp, "MarcFieldHelp");
			this.MarcFieldHelp.Cursor = System.Windows.Forms.Cursors.Default;
			this.MarcFieldHelp.Name = "MarcFieldHelp";
			this.MarcFieldHelp.Click += new System.EventHandler(this.MarcFieldHelp_Click);
			// 
			// IDOK
			// 
			resources.ApplyResources(this.IDOK, "IDOK");
			this.IDOK.Cursor = System.Windows.Forms.Cursors.Default;
			this.IDOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.IDOK.Name = "IDOK";
			this.IDOK.Click += new System.EventHandler(this.IDOK_Click);
			// 
			// IDHELP
			// 
			resources.ApplyResources(this.IDHELP, "IDHELP");
			this.IDHELP.Cursor = System.Windows.Forms.Cursors.Default;
			this.IDHELP.Name = "IDHELP";
			this.IDHELP.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.VarFieldGuidedEntryDlg_HelpRequested);
			this.IDHELP.Click += new System.EventHandler(this.IDHELP_Click);
			// 
			// listBox1
			// 
			resources.ApplyResources(this.listBox1, "listBox1");
			this.listBox1.FormattingEnabled = true;
			this.listBox1.Name = "listBox1";
			this.listBox1.DoubleClick += new System.EventHandler(this.listBox1_DoubleClick);
			this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
			// 
			// ReplaceButton
			// 
			resources.ApplyResources(this.ReplaceButton, "ReplaceButton");
			this.ReplaceButton.Cursor = System.Windows.Forms.Cursors.Default;
			this.ReplaceButton.Name = "ReplaceButton";
			this.ReplaceButton.Click += new System.EventHandler(this.ReplaceButton_Click);
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.MoveUpButton);
			this.panel1.Controls.Add(this.MoveDownButton);
			this.panel1.Controls.Add(this.ReplaceButton);
			this.panel1.Controls.Add(this.DeleteButton);
			this.panel1.Name = "panel1";
			// 
			// DeleteButton
			// 
			resources.ApplyResources(this.DeleteButton, "DeleteButton");
			this.DeleteButton.Cursor = System.Windows.Forms.Cursors.Default;
			this.DeleteButton.Name = "DeleteButton";
			this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			// 
			// IDCANCEL
			// 
			resources.ApplyResources(this.IDCANCEL, "IDCANCEL");
			this.IDCANCEL.Cursor = System.Windows.Forms.Cursors.Default;
			this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.IDCANCEL.Name = "IDCANCEL";
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Controls.Add(this.IDOK);
			this.panel2.Controls.Add(this.IDCANCEL);
			this.panel2.Controls.Add(this.IDHELP);
			this.panel2.Name = "panel2";
			// 
			// CustomizeButton
			// 
			resources.ApplyResources(this.CustomizeButton, "CustomizeButton");
			this.CustomizeButton.Name = "CustomizeButton";
			this.CustomizeButton.Click += new System.EventHandler(this.CustomizeButton_Click);
            this.CustomizeButton.MouseEnter += new System.EventHandler(this.CustomizeButton_MouseEnter);
            // 
            // MoreSubfieldsButton
            // 
            resources.ApplyResources(this.MoreSubfieldsButton, "MoreSubfieldsButton");
            this.MoreSubfieldsButton.Name = "MoreSubfieldsButton";
            this.MoreSubfieldsButton.Click += new System.EventHandler(this.MoreSubfieldsButton_Click);
            this.MoreSubfieldsButton.MouseEnter += new System.EventHandler(this.MoreSubfieldsButton_MouseEnter);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 200;
            this.toolTip1.ReshowDelay = 60;
            // 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.CustomizeButton);
            this.Controls.Add(this.MoreSubfieldsButton);
            this.Controls.Add(this.Ind1DropList);
			this.Controls.Add(this.SubfieldCodeLabel);
			this.Controls.Add(this.SubfieldsCombo);
			this.Controls.Add(this.ALAEntryButton);
			this.Controls.Add(this.Indicator1Label);
			this.Controls.Add(this.SubfieldEditTextBox);
			this.Controls.Add(this.SubfieldEditLabel);
			this.Controls.Add(this.AddButton);
			this.Controls.Add(this.MarcFieldHelp);
			this.Controls.Add(this.listBox1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel2);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "VarFieldGuidedEntryDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Tag = "VarFieldGuidedEntryDlg";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.VarFieldGuidedEntryDlg_HelpRequested);
			this.Load += new System.EventHandler(this.VarFieldGuidedEntryDlg_Load);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Only stores its arguments. The lists, indicator map and resource managers are built in
		/// Load, so the properties below depend on Load having run.
		/// </summary>
		internal VarFieldGuidedEntryDlg(AppDesktop app, bool bInsert, string sTag, string sActiveField)
		{
			InitializeComponent();

			m_App = app;
			m_bInsert = bInsert;
			m_sTag = sTag;
			m_sFullActiveField = sActiveField;
		}

		/// <summary>
		/// Maps the selected drop-list text back to the indicator value. It returns a space when
		/// the text is not a key, for example when nothing is selected.
		/// </summary>
		public string EditedIndicator1
		{
			get
			{
				string sInd1 = " ";
				if(m_htInd1Values.ContainsKey(Ind1DropList.Text))
				{
					sInd1 = (string)m_htInd1Values[Ind1DropList.Text];
				}
				return sInd1;
			}
		}

		/// <summary>
		/// Returns the second indicator of the original field unchanged, or a space on insert.
		/// </summary>
		public string Indicator2
		{
			get
			{
				return m_chInd2.ToString();
			}
		}

		/// <summary>
		/// Joins the list lines with single spaces and strips a leading "ǂa " from the first line
		/// only. For example, lines "ǂa Gift" and "ǂc Sale" give "Gift ǂc Sale". It uses the same
		/// loop as BuildFieldData, but without the tag and indicators.
		/// </summary>
		public string EditedField
		{
			get 
			{
				StringBuilder sbResult = new StringBuilder();
				string sItem = "";
				for(int i = 0; i < listBox1.Items.Count; i++)
				{
					sItem = (string)listBox1.Items[i];
					if (i == 0)
					{
						if (sItem.StartsWith("ǂa "))
						{
							sItem = sItem.Substring(3);
						}
					}
					else
					{
						sbResult.Append (" ");
					}
					sbResult.Append(sItem);
				}
				return sbResult.ToString();
			}
		}

		/// <summary>
		/// Tag, both indicators and subfield data, without the leading flag character that NewField
		/// adds.
		/// </summary>
		public string EditedFieldForMacro
		{
			get 
			{
				return BuildFieldData();
			}
		}

		/// <summary>
		/// Prefixes "1" to BuildFieldData, giving the layout that CreateVarField parses. For
		/// example, tag 541, ind1 "0", ind2 ' ' and a single line "ǂa Gift" give "15410 Gift".
		/// </summary>
		public string NewField
		{
			get
			{
				StringBuilder sbResult = new StringBuilder();
				sbResult.Append("1");
				sbResult.Append(BuildFieldData());

				return sbResult.ToString();
			}
		}


		/// <summary>
		/// Everything the dialog needs is built here, in order: resources, tag-specific lists,
		/// saved settings, then the existing field's data.
		/// </summary>
		private void VarFieldGuidedEntryDlg_Load(object sender, System.EventArgs e)
		{
			System.Reflection.Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();

			m_ci = AppDesktop.m_ci;

			m_DialogResourceMgr = new System.Resources.ResourceManager("Connex.DialogStrings", thisExe);
			m_MessageStringsResourceMgr = new System.Resources.ResourceManager("Connex.MessageStrings", thisExe);

			m_LinkClickedHandler = new MacroEventLib.LinkEventReceiver(m_App.LinkClickedHandler);

			SubfieldsCombo.Font = m_App.m_Options.RecordFont;
			SubfieldEditTextBox.Font = m_App.m_Options.RecordFont;
			listBox1.Font = m_App.m_Options.RecordFont;

			// Each Load starts from fresh collections, which the tag loader below fills.
			m_scSubfieldsDefault = new StringCollection();
			m_scSubfieldsCustomized = new StringCollection();
			m_htSubfields = new Hashtable();

			// Any tag other than 583, including unknown ones, gets the 541 lists and titles.
			switch(m_sTag)
			{
				case "541":
					LoadFor541();
					break;
				case "583":
					LoadFor583();
					break;
				default:
					LoadFor541();
					break;
			}

			// Must follow the tag loader, because it chooses which of the two filled collections
			// goes into the combo.
			LoadSettings();

			// Selecting index 0 raises SelectedIndexChanged, which sets m_bChanged. That is why
			// the flag is cleared below.
			if(m_bInsert)
			{
				m_sFullActiveField = null;
				Ind1DropList.SelectedIndex = 0; //select the blank
			}
			else
			{
				// An edit with a null field string leaves the indicator unselected and the list
				// empty.
				if(m_sFullActiveField != null)
				{
					// CreateVarField must come first, because the other two read m_vfActiveField.
					CreateVarField();
					ChooseIndicator1();
					LoadSubfieldDataFromField();
				}
			}

			if(SubfieldsCombo.Items.Count > 0)
			{
				SubfieldsCombo.SelectedIndex = 0;
			}

			// Discards the change flag raised by the indicator selection above, so OK starts
			// disabled.
			m_bChanged = false;

			EnableButtons();
		}

		/// <summary>
		/// A stored value of "-" means the long list was showing when settings were last saved. In
		/// that case the button text is restored and the long list is loaded. Any other value,
		/// including none, shows the short list and keeps the button's designer text.
		/// </summary>
		private void LoadSettings()
		{
			string sValue = "";
			m_App.m_DialogSettings.GetSetting("VFGuidedEntry" + m_sTag, "MoreSubfieldsButton", ref sValue);
			if(sValue == "-")
			{
                MoreSubfieldsButton.Text = sValue;
				LoadSubfieldsCombo(m_scSubfieldsDefault);
			}
			else
			{
				LoadSubfieldsCombo(m_scSubfieldsCustomized);
			}
		}

		/// <summary>
		/// Reads the comma-separated list written by SaveSettings and appends its entries, so "A,B"
		/// adds "A" and "B". A missing or empty setting leaves the collection unchanged, and the
		/// callers then copy the long list into it.
		/// </summary>
		private void LoadCustomSubfieldsListFromOptions(string sTag)
		{
			string sSortOrder = "";
			string[] arrSortOrder = null;

			if(m_scSubfieldsCustomized == null)
			{
				m_scSubfieldsCustomized = new StringCollection();
			}

			m_App.m_DialogSettings.GetSetting("VFGuidedEntry" + sTag, "CustomListOrder", ref sSortOrder);
			if(sSortOrder != null && sSortOrder != "")
			{
				arrSortOrder = sSortOrder.Split(',');
				m_scSubfieldsCustomized.AddRange(arrSortOrder);
			}
		}

		/// <summary>
		/// Clears and refills the combo in collection order. This drops the selection, so callers
		/// must select an item again.
		/// </summary>
		private void LoadSubfieldsCombo(StringCollection scSubfields)
		{
			SubfieldsCombo.Items.Clear();
			foreach(string sSubfield in scSubfields)
			{
				SubfieldsCombo.Items.Add(sSubfield);
			}
		}

		/// <summary>
		/// Sets the title from m_bInsert, then fills the indicators, the long list and the saved
		/// short list. The hashtable is built last because it records which labels are in the short
		/// list.
		/// </summary>
		private void LoadFor541()
		{
			if(m_bInsert)
			{
				this.Text = m_DialogResourceMgr.GetString("Field541DlgInsertTitle", m_ci);
			}
			else
			{
				this.Text = m_DialogResourceMgr.GetString("Field541DlgEditTitle", m_ci);
			}

			Load541Indicator1Values();
			Load541DefaultSubfields();
			LoadCustomSubfieldsListFromOptions("541");
			// No saved order exists, so the short list starts as the full long list.
			if(m_scSubfieldsCustomized.Count == 0)
			{
				foreach(string sSubfield in m_scSubfieldsDefault)
				{
					m_scSubfieldsCustomized.Add(sSubfield);
				}
			}
			Build541Hashtable();
		}

		/// <summary>
		/// Same sequence as LoadFor541, using the 583 resources.
		/// </summary>
		private void LoadFor583()
		{
			if(m_bInsert)
			{
				this.Text = m_DialogResourceMgr.GetString("Field583DlgInsertTitle", m_ci);
			}
			else
			{
				this.Text = m_DialogResourceMgr.GetString("Field583DlgEditTitle", m_ci);
			}

			Load583Indicator1Values();
			Load583DefaultSubfields();
			LoadCustomSubfieldsListFromOptions("583");
			// No saved order exists, so the short list starts as the full long list.
			if(m_scSubfieldsCustomized.Count == 0)
			{
				foreach(string sSubfield in m_scSubfieldsDefault)
				{
					m_scSubfieldsCustomized.Add(sSubfield);
				}
			}
			Build583Hashtable();
		}

		/// <summary>
		/// Adds blank, 0 and 1 in that order. ChooseIndicator1 relies on this order when it selects
		/// by index 0, 1 or 2. Hashtable.Add throws on a duplicate key, so the three resource
		/// strings must differ.
		/// </summary>
		private void Load541Indicator1Values()
		{
			m_htInd1Values = new Hashtable();

			string sResource = m_DialogResourceMgr.GetString("541Ind1Blank", m_ci);
			Ind1DropList.Items.Add(sResource);
			m_htInd1Values.Add(sResource, " ");

			sResource = m_DialogResourceMgr.GetString("541Ind1Value0", m_ci);
			Ind1DropList.Items.Add(sResource);
			m_htInd1Values.Add(sResource, "0");

			sResource = m_DialogResourceMgr.GetString("541Ind1Value1", m_ci);
			Ind1DropList.Items.Add(sResource);
			m_htInd1Values.Add(sResource, "1");
		}

		/// <summary>
		/// Twelve labels in the order a, b, c, d, e, f, h, n, o, 3, 5, 8. This is the long-list
		/// order shown in the combo.
		/// </summary>
		private void Load541DefaultSubfields()
		{
			m_scSubfieldsDefault.Add(m_DialogResourceMgr.GetString("541Subflda", m_ci));
			m_scSubfieldsDefault.Add(m_DialogResourceMgr.GetString("541Subfldb", m_ci));
			m_scSubfieldsDefault.Add(m_DialogResourceMgr.GetString("541Subfldc", m_ci));
			m_scSubfieldsDefault.Add(m_DialogResourceMgr.GetString("541Subfldd", m_ci));
			m_scSubfieldsDefault.Add(m_DialogResourceMgr.GetString("541Subflde", m_ci));
			m_scSubfieldsDefault.Add(m_DialogResourceMgr.GetString("541Subfldf", m_ci));
			m_scSubfieldsDefault.Add(m_DialogResourceMgr.GetString("541Subfldh", m_ci));
			m_scSubfieldsDefault.Add(m_DialogResourceMgr.GetString("541Subfldn", m_ci));
			m_scSubfieldsDefault.Add(m_DialogResourceMgr.GetString("541Subfldo", m_ci));
			m_scSubfieldsDefault.Add(m_DialogResourceMgr.GetString("541Subfld3", m_ci));
			m_scSubfieldsDefault.Add(m_DialogResourceMgr.GetString("541Subfld5", m_ci));
			m_scSubfieldsDefault.Add(m_DialogResourceMgr.GetString("541Subfld8", m_ci));
		}

		/// <summary>
		/// Adds one IndexDetails per long-list label, keyed by the localized label, with its
		/// resource name and whether the short list contains it. Add throws if two labels resolve
		/// to the same string.
		/// </summary>
		private void Build541Hashtable()
		{
			string sSubfield = "";
			bool bIsCustomized = false;

			sSubfield = m_DialogResourceMgr.GetString("541Subflda", m_ci);
			bIsCustomized = m_scSubfieldsCustomized.Contains(sSubfield);
			IndexDetails idSub = new IndexDetails(sSubfield, "541Subflda", sSubfield, sSubfield, bIsCustomized, true);
			m_htSubfields.Add(sSubfield, idSub);
			sSubfield = m_DialogResourceMgr.GetString("541Subfldb", m_ci);
			bIsCustomized = m_scSubfieldsCustomized.Contains(sSubfield);
			idSub = new IndexDetails(sSubfield, "541Subfldb", sSubfield, sSubfield, bIsCustomized, true);
			m_htSubfields.Add(sSubfield, idSub);
			sSubfield = m_DialogResourceMgr.GetString("541Subfldc", m_ci);
			bIsCustomized = m_scSubfieldsCustomized.Contains(sSubfield);
			idSub = new IndexDetails(sSubfield, "541Subfldc", sSubfield, sSubfield, bIsCustomized, true);
			m_htSubfields.Add(sSubfield, idSub);
			sSubfield = m_DialogResourceMgr.GetString("541Subfldd", m_ci);
			bIsCustomized = m_scSubfieldsCustomized.Contains(sSubfield);
			idSub = new IndexDetails(sSubfield, "541Subfldd", sSubfield, sSubfield, bIsCustomized, true);
			m_htSubfields.Add(sSubfield, idSub);
			sSubfield = m_DialogResourceMgr.GetString("541Subflde", m_ci);
			bIsCustomized = m_scSubfieldsCustomized.Contains(sSubfield);
			idSub = new IndexDetails(sSubfield, "541Subflde", sSubfield, sSubfield, bIsCustomized, true);
			m_htSubfields.Add(sSubfield, idSub);
			sSubfield = m_DialogResourceMgr.GetString("541Subfldf", m_ci);
			bIsCustomized = m_scSubfieldsCustomized.Contains(sSubfield);
			idSub = new IndexDetails(sSubfield, "541Subfldf", sSubfield, sSubfield, bIsCustomized, true);
			m_htSubfields.Add(sSubfield, idSub);
			sSubfield = m_DialogResourceMgr.GetString("541Subfldh", m_ci);
			bIsCustomized = m_scSubfieldsCustomized.Contains(sSubfield);
			idSub = new IndexDetails(sSubfield, "541Subfldh", sSubfield, sSubfield, bIsCustomized, true);
			m_htSubfields.Add(sSubfield, idSub);
			sSubfield = m_DialogResourceMgr.GetString("541Subfldn", m_ci);
			bIsCustomized = m_scSubfieldsCustomized.Contains(sSubfield);
			idSub = new IndexDetails(sSubfield, "541Subfldn", sSubfield, sSubfield, bIsCustomized, true);
			m_htSubfields.Add(sSubfield, idSub);
			sSubfield = m_DialogResourceMgr.GetString("541Subfldo", m_ci);
			bIsCustomized = m_scSubfieldsCustomized.Contains(sSubfield);
			idSub = new IndexDetails(sSubfield, "541Subfldo", sSubfield, sSubfield, bIsCustomized, true);
			m_htSubfields.Add(sSubfield, idSub);
			sSubfield = m_DialogResourceMgr.GetString("541Subfld3", m_ci);
			bIsCustomized = m_scSubfieldsCustomized.Contains(sSubfield);
			idSub = new IndexDetails(sSubfield, "541Subfld3", sSubfield, sSubfield, bIsCustomized, true);
			m_htSubfields.Add(sSubfield, idSub);
			sSubfield = m_DialogResourceMgr.GetString("541Subfld5", m_ci);
			bIsCustomized = m_scSubfieldsCustomized.Contains(sSubfield);
			idSub = new IndexDetails(sSubfield, "541Subfld5", sSubfield, sSubfield, bIsCustomized, true);
			m_htSubfields.Add(sSubfield, idSub);
			sSubfield = m_DialogResourceMgr.GetString("541Subfld8", m_ci);
			bIsCustomized = m_scSubfieldsCustomized.Contains(sSubfield);
			idSub = new IndexDetails(sSubfield, "541Subfld8", sSubfield, sSubfield, bIsCustomized, true);
			m_htSubfields.Add(sSubfield, idSub);
		}

		/// <summary>
		/// Same three entries, in the same order, as the 541 version, using 583 resource strings.
		/// </summary>
		private void Load583Indicator1Values()
		{
			m_htInd1Values = new Hashtable();

			string sResource = m_DialogResourceMgr.GetString("583Ind1Blank", m_ci);
			Ind1DropList.Items.Add(sResource);
			m_htInd1Values.Add(sResource, " ");

			sResource = m_DialogResourceMgr.GetString("583Ind1Value0", m_ci);
			Ind1DropList.Items.Add(sResource);
			m_htInd1Values.Add(sResource, "0");

			sResource = m_DialogResourceMgr.GetString("583Ind1Value1", m_ci);
			Ind1DropList.Items.Add(sResource);
			m_htInd1Values.Add(sResource, "1");
		}

		/// <summary>
		/// Twenty labels in the order a, b, c, d, e, f, h, i, j, k, l, n, o, u, x, z, 2, 3, 5, 8.
		/// </summary>
		private void Load583DefaultSubfields()
		{
			m_scSubfieldsDefault.Add(m_DialogResourceMgr.GetString("583Subflda", m_ci));
			m_scSubfieldsDefault.Add(m_DialogResourceMgr.GetString("583Subfldb", m_ci));
			m_scSubfieldsDefault.Add(m_DialogResourceMgr.GetString("583Subfldc", m_ci));
			m_scSubfieldsDefault.Add(m_DialogResourceMgr.GetString("583Subfldd", m_ci));
			m_scSubfieldsDefault.Add(m_DialogResourceMgr.GetString("583Subflde", m_ci));
			m_scSubfieldsDefault.Add(m_DialogResourceMgr.GetString("583Subfldf", m_ci));
			m_scSubfieldsDefault.Add(m_DialogResourceMgr.GetString("583Subfldh", m_ci));
			m_scSubfieldsDefault.Add(m_DialogResourceMgr.GetString("583Subfldi", m_ci));
			m_scSubfieldsDefault.Add(m_DialogResourceMgr.GetString("583Subfldj", m_ci));
			m_scSubfieldsDefault.Add(m_DialogResourceMgr.GetString("583Subfldk", m_ci));
			m_scSubfieldsDefault.Add(m_DialogResourceMgr.GetString("583Subfldl", m_ci));
			m_scSubfieldsDefault.Add(m_DialogResourceMgr.GetString("583Subfldn", m_ci));
			m_scSubfieldsDefault.Add(m_DialogResourceMgr.GetString("583Subfldo", m_ci));
			m_scSubfieldsDefault.Add(m_DialogResourceMgr.GetString("583Subfldu", m_ci));
			m_scSubfieldsDefault.Add(m_DialogResourceMgr.GetString("583Subfldx", m_ci));
			m_scSubfieldsDefault.Add(m_DialogResourceMgr.GetString("583Subfldz", m_ci));
			m_scSubfieldsDefault.Add(m_DialogResourceMgr.GetString("583Subfld2", m_ci));
			m_scSubfieldsDefault.Add(m_DialogResourceMgr.GetString("583Subfld3", m_ci));
			m_scSubfieldsDefault.Add(m_DialogResourceMgr.GetString("583Subfld5", m_ci));
			m_scSubfieldsDefault.Add(m_DialogResourceMgr.GetString("583Subfld8", m_ci));
		}

		/// <summary>
		/// Same per-label IndexDetails construction as Build541Hashtable, for the twenty 583
		/// labels.
		/// </summary>
		private void Build583Hashtable()
		{
			string sSubfield = "";
			bool bIsCustomized = false;

			sSubfield = m_DialogResourceMgr.GetString("583Subflda", m_ci);
			bIsCustomized = m_scSubfieldsCustomized.Contains(sSubfield);
			IndexDetails idSub = new IndexDetails(sSubfield, "583Subflda", sSubfield, sSubfield, bIsCustomized, true);
			m_htSubfields.Add(sSubfield, idSub);
			sSubfield = m_DialogResourceMgr.GetString("583Subfldb", m_ci);
			bIsCustomized = m_scSubfieldsCustomized.Contains(sSubfield);
			idSub = new IndexDetails(sSubfield, "583Subfldb", sSubfield, sSubfield, bIsCustomized, true);
			m_htSubfields.Add(sSubfield, idSub);
			sSubfield = m_DialogResourceMgr.GetString("583Subfldc", m_ci);
			bIsCustomized = m_scSubfieldsCustomized.Contains(sSubfield);
			idSub = new IndexDetails(sSubfield, "583Subfldc", sSubfield, sSubfield, bIsCustomized, true);
			m_htSubfields.Add(sSubfield, idSub);
			sSubfield = m_DialogResourceMgr.GetString("583Subfldd", m_ci);
			bIsCustomized = m_scSubfieldsCustomized.Contains(sSubfield);
			idSub = new IndexDetails(sSubfield, "583Subfldd", sSubfield, sSubfield, bIsCustomized, true);
			m_htSubfields.Add(sSubfield, idSub);
			sSubfield = m_DialogResourceMgr.GetString("583Subflde", m_ci);
			bIsCustomized = m_scSubfieldsCustomized.Contains(sSubfield);
			idSub = new IndexDetails(sSubfield, "583Subflde", sSubfield, sSubfield, bIsCustomized, true);
			m_htSubfields.Add(sSubfield, idSub);
			sSubfield = m_DialogResourceMgr.GetString("583Subfldf", m_ci);
			bIsCustomized = m_scSubfieldsCustomized.Contains(sSubfield);
			idSub = new IndexDetails(sSubfield, "583Subfldf", sSubfield, sSubfield, bIsCustomized, true);
			m_htSubfields.Add(sSubfield, idSub);
			sSubfield = m_DialogResourceMgr.GetString("583Subfldh", m_ci);
			bIsCustomized = m_scSubfieldsCustomized.Contains(sSubfield);
			idSub = new IndexDetails(sSubfield, "583Subfldh", sSubfield, sSubfield, bIsCustomized, true);
			m_htSubfields.Add(sSubfield, idSub);
			sSubfield = m_DialogResourceMgr.GetString("583Subfldi", m_ci);
			bIsCustomized = m_scSubfieldsCustomized.Contains(sSubfield);
			idSub = new IndexDetails(sSubfield, "583Subfldi", sSubfield, sSubfield, bIsCustomized, true);
			m_htSubfields.Add(sSubfield, idSub);
			sSubfield = m_DialogResourceMgr.GetString("583Subfldj", m_ci);
			bIsCustomized = m_scSubfieldsCustomized.Contains(sSubfield);
			idSub = new IndexDetails(sSubfield, "583Subfldj", sSubfield, sSubfield, bIsCustomized, true);
			m_htSubfields.Add(sSubfield, idSub);
			sSubfield = m_DialogResourceMgr.GetString("583Subfldk", m_ci);
			bIsCustomized = m_scSubfieldsCustomized.Contains(sSubfield);
			idSub = new IndexDetails(sSubfield, "583Subfldk", sSubfield, sSubfield, bIsCustomized, true);
			m_htSubfields.Add(sSubfield, idSub);
			sSubfield = m_DialogResourceMgr.GetString("583Subfldl", m_ci);
			bIsCustomized = m_scSubfieldsCustomized.Contains(sSubfield);
			idSub = new IndexDetails(sSubfield, "583Subfldl", sSubfield, sSubfield, bIsCustomized, true);
			m_htSubfields.Add(sSubfield, idSub);
			sSubfield = m_DialogResourceMgr.GetString("583Subfldn", m_ci);
			bIsCustomized = m_scSubfieldsCustomized.Contains(sSubfield);
			idSub = new IndexDetails(sSubfield, "583Subfldn", sSubfield, sSubfield, bIsCustomized, true);
			m_htSubfields.Add(sSubfield, idSub);
			sSubfield = m_DialogResourceMgr.GetString("583Subfldo", m_ci);
			bIsCustomized = m_scSubfieldsCustomized.Contains(sSubfield);
			idSub = new IndexDetails(sSubfield, "583Subfldo", sSubfield, sSubfield, bIsCustomized, true);
			m_htSubfields.Add(sSubfield, idSub);
			sSubfield = m_DialogResourceMgr.GetString("583Subfldu", m_ci);
			bIsCustomized = m_scSubfieldsCustomized.Contains(sSubfield);
			idSub = new IndexDetails(sSubfield, "583Subfldu", sSubfield, sSubfield, bIsCustomized, true);
			m_htSubfields.Add(sSubfield, idSub);
			sSubfield = m_DialogResourceMgr.GetString("583Subfldx", m_ci);
			bIsCustomized = m_scSubfieldsCustomized.Contains(sSubfield);
			idSub = new IndexDetails(sSubfield, "583Subfldx", sSubfield, sSubfield, bIsCustomized, true);
			m_htSubfields.Add(sSubfield, idSub);
			sSubfield = m_DialogResourceMgr.GetString("583Subfldz", m_ci);
			bIsCustomized = m_scSubfieldsCustomized.Contains(sSubfield);
			idSub = new IndexDetails(sSubfield, "583Subfldz", sSubfield, sSubfield, bIsCustomized, true);
			m_htSubfields.Add(sSubfield, idSub);
			sSubfield = m_DialogResourceMgr.GetString("583Subfld2", m_ci);
			bIsCustomized = m_scSubfieldsCustomized.Contains(sSubfield);
			idSub = new IndexDetails(sSubfield, "583Subfld2", sSubfield, sSubfield, bIsCustomized, true);
			m_htSubfields.Add(sSubfield, idSub);
			sSubfield = m_DialogResourceMgr.GetString("583Subfld3", m_ci);
			bIsCustomized = m_scSubfieldsCustomized.Contains(sSubfield);
			idSub = new IndexDetails(sSubfield, "583Subfld3", sSubfield, sSubfield, bIsCustomized, true);
			m_htSubfields.Add(sSubfield, idSub);
			sSubfield = m_DialogResourceMgr.GetString("583Subfld5", m_ci);
			bIsCustomized = m_scSubfieldsCustomized.Contains(sSubfield);
			idSub = new IndexDetails(sSubfield, "583Subfld5", sSubfield, sSubfield, bIsCustomized, true);
			m_htSubfields.Add(sSubfield, idSub);
			sSubfield = m_DialogResourceMgr.GetString("583Subfld8", m_ci);
			bIsCustomized = m_scSubfieldsCustomized.Contains(sSubfield);
			idSub = new IndexDetails(sSubfield, "583Subfld8", sSubfield, sSubfield, bIsCustomized, true);
			m_htSubfields.Add(sSubfield, idSub);
		}

		/// <summary>
		/// Splits by fixed positions: [0] flag, [1..3] tag, [4] ind1, [5] ind2, [6..] data. For
		/// example, "154101Purchase" gives tag "541", ind1 '0', ind2 '1' and data "Purchase".
		/// Shorter strings are left unparsed.
		/// </summary>
		private void CreateVarField()
		{
			if(m_sFullActiveField != null
				&& m_sFullActiveField.Length >= VarFieldGuidedEntryDlg.MIN_FIELD_LENGTH)
			{
				string sFM = m_sFullActiveField.Substring(0,1);
				string sTag = m_sFullActiveField.Substring(1,3);
				char chInd1 = m_sFullActiveField[4];
				m_chInd2 = m_sFullActiveField[5];
				string sData = m_sFullActiveField.Substring(6);

				m_vfActiveField = new VarField(sTag, sData, chInd1, m_chInd2, false);
			}
		}

		/// <summary>
		/// Maps the parsed first indicator to the drop-list index: blank is 0, '0' is 1 and '1' is
		/// 2. Any other character, or no parsed field, leaves the blank entry selected.
		/// </summary>
		private void ChooseIndicator1()
		{
			Ind1DropList.SelectedIndex = 0;

			if(m_vfActiveField != null)
			{
				switch(m_vfActiveField.Indicator1)
				{
					case ' ':
						break;
					case '0':
						Ind1DropList.SelectedIndex = 1;
						return;
					case '1':
						Ind1DropList.SelectedIndex = 2;
						return;
					default:
						Ind1DropList.SelectedIndex = 0;
						return;
				}
			}
		}

		/// <summary>
		/// Writes one line per subfield as "ǂ" + code + space + data. This is the same form
		/// GetSubfieldBuilt produces, so the property joins treat loaded and typed lines alike.
		/// </summary>
		private void LoadSubfieldDataFromField()
		{
			if(m_vfActiveField != null)
			{
				Subfield sfTemp = null;
				int nNumberOfFields = m_vfActiveField.SubfieldCount;

				for(int i = 0; i < nNumberOfFields; i++)
				{
					sfTemp = m_vfActiveField.GetSubfieldByIndex(i);
					string sDisplay = "ǂ" + sfTemp.Code.ToString() + " " + sfTemp.Data;
					listBox1.Items.Add(sDisplay);
				}
			}
		}

        /// <summary>
        /// Remembers the combo text, then opens the customize dialog with the shared table and both
        /// lists. On OK, the short list is replaced and the combo is reloaded only while the short
        /// list is showing ("+"). If the earlier choice has gone, short mode appends it so it stays
        /// selected, and long mode falls back to the first item.
        /// </summary>
        private void CustomizeButton_Click(object sender, System.EventArgs e)
		{
			string sSubfieldsComboSelection = SubfieldsCombo.SelectedItem.ToString();
			string sMessageTitle = m_MessageStringsResourceMgr.GetString("CustomizeDialogTitleSubfields", m_ci);
			IndexListsCustomizeDlg dlgIndexCust = new IndexListsCustomizeDlg(m_App, m_htSubfields, m_scSubfieldsCustomized, m_scSubfieldsDefault, sMessageTitle);
			if(dlgIndexCust.ShowDialog(this) == DialogResult.OK)
			{
				m_scSubfieldsCustomized = dlgIndexCust.ShortIndexesList;
				if(MoreSubfieldsButton.Text == "+")
				{
					LoadSubfieldsCombo(m_scSubfieldsCustomized);
				}
				int nSubfieldsComboSelectionIndex = SubfieldsCombo.FindStringExact(sSubfieldsComboSelection);
				if(nSubfieldsComboSelectionIndex < 0)
				{
					if(MoreSubfieldsButton.Text == "+")
					{
						nSubfieldsComboSelectionIndex = SubfieldsCombo.Items.Add(sSubfieldsComboSelection);
					}
					else
					{
						nSubfieldsComboSelectionIndex = 0;
					}
				}
				SubfieldsCombo.SelectedIndex = nSubfieldsComboSelectionIndex;
			}
		}

		/// <summary>
		/// Recomputes all button states from the list selection, the text box contents and
		/// m_bChanged. Every handler that changes any of these calls it. For example, with three
		/// lines and index 2 selected, Up and Delete are enabled and Down is not. Replace is
		/// enabled only if the text box is non-empty.
		/// </summary>
		private void EnableButtons()
		{
			//get the info we'll need
			int nSelectedItemIndex = listBox1.SelectedIndex;
			int nNumberOfItems = listBox1.Items.Count;
			bool bHasCode = false;
			if(SubfieldEditTextBox.Text != "")
			{
				bHasCode = true;
			}
			else
			{
				bHasCode =false;
			}

			AddButton.Enabled = bHasCode;
			// The character dialog is handed this text box, so the button is enabled only while
			// the text box has focus.
			ALAEntryButton.Enabled = SubfieldEditTextBox.Focused;

			// Index 0 has nothing above it, and -1 means no selection.
			if(nSelectedItemIndex > 0)
			{
				MoveUpButton.Enabled = true;
			}
			else
			{
				MoveUpButton.Enabled = false;
			}
			// The last line cannot move down.
			if(nSelectedItemIndex > -1
				&& nSelectedItemIndex < nNumberOfItems-1)
			{
				MoveDownButton.Enabled = true;
			}
			else
			{
				MoveDownButton.Enabled = false;
			}
			if(nSelectedItemIndex >= 0
				&& bHasCode)
			{
				ReplaceButton.Enabled = true;
			}
			else
			{
				ReplaceButton.Enabled = false;
			}
			if(nSelectedItemIndex > -1)
			{
				DeleteButton.Enabled = true;
			}
			else
			{
				DeleteButton.Enabled = false;
			}
			// OK stays disabled until some edit has been made.
			IDOK.Enabled = m_bChanged;
		}

		/// <summary>
		/// Swaps the selected line with the one above and keeps the selection on the moved line.
		/// The Enabled check guards against calls while the button is disabled.
		/// </summary>
		private void MoveUpButton_Click(object sender, System.EventArgs e)
		{
			if(MoveUpButton.Enabled
				&& listBox1.Items.Count > 1)
			{
				int nSelectedRecord = listBox1.SelectedIndex;
				if(nSelectedRecord > 0 && nSelectedRecord < listBox1.Items.Count)
				{
					//save the selected item
					string sSave = (string)listBox1.Items[nSelectedRecord];
					//re-order the indexes
					listBox1.Items[nSelectedRecord] = listBox1.Items[nSelectedRecord-1];
					listBox1.Items[nSelectedRecord-1] = sSave;
					//choose the item
					listBox1.SelectedIndex = (nSelectedRecord-1);
				}
				m_bChanged = true;
				EnableButtons();
			}
		}

		/// <summary>
		/// Mirror of MoveUp: it swaps with the line below, and the bound excludes the last line.
		/// </summary>
		private void MoveDownButton_Click(object sender, System.EventArgs e)
		{
			if(MoveDownButton.Enabled
				&& listBox1.Items.Count > 1)
			{
				int nSelectedRecord = listBox1.SelectedIndex;
				if(nSelectedRecord >= 0 && nSelectedRecord < listBox1.Items.Count-1)
				{
					//save the selected item
					string sSave = (string)listBox1.Items[nSelectedRecord];
					//re-order the indexes
					listBox1.Items[nSelectedRecord] = listBox1.Items[nSelectedRecord+1];
					listBox1.Items[nSelectedRecord+1] = sSave;
					//choose the item
					listBox1.SelectedIndex = (nSelectedRecord+1);
				}
				m_bChanged = true;
				EnableButtons();
			}
		}

		/// <summary>
		/// After removal, the selection moves to the line that took the removed line's place. If
		/// the last line was removed, the new last line is selected. For example, deleting index 2
		/// of 3 selects index 1. An emptied list has no selection.
		/// </summary>
		private void DeleteButton_Click(object sender, System.EventArgs e)
		{
			if(listBox1.Items.Count > 0)
			{
				int nSubfield = listBox1.SelectedIndex;
				listBox1.Items.RemoveAt(nSubfield);
				if(nSubfield < listBox1.Items.Count)
				{
					listBox1.SelectedIndex = nSubfield;
				}
				else if(listBox1.Items.Count > 0)
				{
					listBox1.SelectedIndex = listBox1.Items.Count - 1;
				}
				m_bChanged = true;
				EnableButtons();
			}
		}

		/// <summary>
		/// Remembers the caret position and shows the character dialog, which inserts into the text
		/// box. The caret is then placed after the inserted characters: a caret at 4 with 2
		/// inserted ends at 6.
		/// </summary>
		private void ALAEntryButton_Click(object sender, System.EventArgs e)
		{
			string sExeDir = System.Reflection.Assembly.GetExecutingAssembly().Location;
			int nSelectionStart = SubfieldEditTextBox.SelectionStart;
			ALACharacterSelection dlg = new ALACharacterSelection(sExeDir, SubfieldEditTextBox, this, AppDesktop.m_ProfileSettings);
			dlg.ShowDialog();
			SubfieldEditTextBox.Focus();
			SubfieldEditTextBox.SelectionStart = nSelectionStart + dlg.InsertedCharacters;
			EnableButtons();
		}

		/// <summary>
		/// Builds the help link for this tag with the Books media type, then raises it through the
		/// application's link handler.
		/// </summary>
		private void MarcFieldHelp_Click(object sender, System.EventArgs e)
		{
			string tag = m_sTag;

			string url = MARCFieldHelp.GetVariableFieldHelpLink(tag, Utility.RecordMediaType.Books, m_App.m_RecordManager.FieldHelpPath);

			MacroEventLib.LinkEventArgs args = new MacroEventLib.LinkEventArgs(url, false);
			m_LinkClickedHandler(this, args);
		}

		/// <summary>
		/// Text starting with "ǂ" is taken as already coded and kept as-is. Otherwise the line is
		/// prefixed with "ǂ", the first character of the combo text and a space. For example, combo
		/// "c…" with text " Gift " gives "ǂc Gift". The test uses the untrimmed text, so text of
		/// only spaces still gets the prefix, yielding just "ǂc ". Empty text returns "".
		/// </summary>
		private string GetSubfieldBuilt()
		{
			string sSubfield = "";
			if(SubfieldEditTextBox.Text.Length > 0 && SubfieldEditTextBox.Text[0] != 'ǂ')
			{
				sSubfield = "ǂ" +
					SubfieldsCombo.Text.Substring(0, 1)
					+ " ";
			}
			return sSubfield
					+ SubfieldEditTextBox.Text.Trim();
		}

		/// <summary>
		/// Appends the built line and selects it. It then clears the text box and puts focus back
		/// on the combo for the next code. Empty text adds nothing.
		/// </summary>
		private void AddSubfield()
		{
			string sSubfield = GetSubfieldBuilt();
			if(sSubfield.Length > 0)
			{
				int nAddedIndex = listBox1.Items.Add(sSubfield);
				listBox1.SelectedIndex = nAddedIndex;
				m_bChanged = true;
				SubfieldsCombo.Focus();
				// Clear raises TextChanged, which also disables Add.
				this.SubfieldEditTextBox.Clear();
				EnableButtons();
			}
		}

		private void AddButton_Click(object sender, System.EventArgs e)
		{
			AddSubfield();
		}

		/// <summary>
		/// Overwrites the selected line in place and leaves the text selected for further edits.
		/// </summary>
		private void ReplaceButton_Click(object sender, System.EventArgs e)
		{
			int nIndex = listBox1.SelectedIndex;
			if(nIndex > -1 && SubfieldEditTextBox.Text != "")
			{
				listBox1.Items[nIndex] = GetSubfieldBuilt();
				m_bChanged = true;
				SubfieldEditTextBox.Focus();
				SubfieldEditTextBox.SelectAll();
				EnableButtons();
			}
		}

		private void listBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			EnableButtons();
		}

		/// <summary>
		/// Selecting all lets typing replace the old text. Entering the box also enables the
		/// character button.
		/// </summary>
		private void SubfieldEditTextBox_Enter(object sender, System.EventArgs e)
		{
			this.SubfieldEditTextBox.SelectAll();
			EnableButtons();
		}

		private void SubfieldEditTextBox_TextChanged(object sender, System.EventArgs e)
		{
			EnableButtons();
		}

		/// <summary>
		/// Enter acts as Add when Add is enabled. The key is marked handled so the text box does
		/// not process it.
		/// </summary>
		private void SubfieldEditTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter && AddButton.Enabled)
			{
				e.Handled = true;
				AddSubfield();
			}
		}

		/// <summary>
		/// Same Enter shortcut as in the text box, so the user can add a subfield straight from the
		/// code combo.
		/// </summary>
		private void SubfieldsCombo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter && AddButton.Enabled)
			{
				e.Handled = true;
				AddSubfield();
			}
		}

		/// <summary>
		/// Copies the whole line, including its "ǂ" prefix, into the text box. GetSubfieldBuilt
		/// then keeps that code, not the combo's, when the line is replaced or added.
		/// </summary>
		private void listBox1_DoubleClick(object sender, System.EventArgs e)
		{
			string sItem = (string)listBox1.SelectedItem;
			if(sItem != null)
			{
				SubfieldEditTextBox.Text = sItem;
				SubfieldEditTextBox.Focus();
				SubfieldEditTextBox.SelectAll();
				EnableButtons();
			}
		}

		/// <summary>
		/// Any indicator selection counts as an edit, including the ones Load makes
		/// programmatically.
		/// </summary>
		private void Ind1DropList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			m_bChanged = true;
			EnableButtons();
		}

		/// <summary>
		/// Button text "-" means the long list is showing. Clicking switches to the short list and
		/// shows "+", or the reverse.
		/// </summary>
		private void MoreSubfieldsButton_Click(object sender, System.EventArgs e)
		{
			//save the selected item
			string sSave = this.SubfieldsCombo.Text;
			SubfieldsCombo.Items.Clear();

			if(MoreSubfieldsButton.Text == "-")
			{
				LoadSubfieldsCombo(m_scSubfieldsCustomized);
				MoreSubfieldsButton.Text = "+";
			}
			else
			{
				LoadSubfieldsCombo(m_scSubfieldsDefault);
				MoreSubfieldsButton.Text = "-";
			}
			// FindString matches a prefix, case-insensitively. It picks the first item starting
			// with the saved text, or the first item when there is no match.
			int nIndexOfSave = SubfieldsCombo.FindString(sSave);
			if(nIndexOfSave < 0)
			{
				nIndexOfSave = 0;
			}
			SubfieldsCombo.SelectedIndex = nIndexOfSave;
		}

		/// <summary>
		/// Context help is keyed by the form's Tag string.
		/// </summary>
		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			ClientHelp.ShowContextHelp(this, this.Tag.ToString());
		}

		/// <summary>
		/// Marking the event handled stops F1 from also reaching the parent.
		/// </summary>
		private void VarFieldGuidedEntryDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			ClientHelp.ShowContextHelp(this, this.Tag.ToString());
			hlpevent.Handled = true;
		}

		/// <summary>
		/// Stores the list toggle state and the short list joined by commas, for example "A,B,C".
		/// LoadSettings and LoadCustomSubfieldsListFromOptions read these back. It is called only
		/// from OK, so cancelling discards customize and toggle changes.
		/// </summary>
		private void SaveSettings()
		{
			m_App.m_DialogSettings.SaveSetting("VFGuidedEntry" + m_sTag, "MoreSubfieldsButton", this.MoreSubfieldsButton.Text);

			//save customized list
			StringBuilder sbCustomizeList = new StringBuilder();
			for(int i = 0; i < m_scSubfieldsCustomized.Count; i++)
			{
				sbCustomizeList.Append(m_scSubfieldsCustomized[i]);
				if(i < (m_scSubfieldsCustomized.Count-1) )
				{
					sbCustomizeList.Append(",");
				}
			}
			m_App.m_DialogSettings.SaveSetting("VFGuidedEntry" + m_sTag, "CustomListOrder", sbCustomizeList.ToString());
		}

		/// <summary>
		/// Appends the tag, then the first indicator (a space if unmatched), then the second. The
		/// list lines follow, joined by spaces, with "ǂa " stripped from the first. For example,
		/// tag 583, ind1 "1", ind2 ' ' and lines "ǂa Bound" and "ǂc x" give "5831 Bound ǂc x".
		/// </summary>
		private string BuildFieldData()
		{
			StringBuilder sbField = new StringBuilder();
			sbField.Append(m_sTag);
			if(m_htInd1Values.ContainsKey(Ind1DropList.Text))
			{
				sbField.Append(m_htInd1Values[Ind1DropList.Text]);
			}
			else
			{
				sbField.Append(" ");
			}
			sbField.Append(m_chInd2);


			string sItem = "";
			for(int i = 0; i < listBox1.Items.Count; i++)
			{
				sItem = (string)listBox1.Items[i];
				if (i == 0)
				{
					if (sItem.StartsWith("ǂa "))
					{
						sItem = sItem.Substring(3);
					}
				}
				else
				{
					sbField.Append (" ");
				}
				sbField.Append(sItem);
			}
			return sbField.ToString();
		}

		/// <summary>
		/// The button's DialogResult is OK, so the form closes after the settings are saved.
		/// </summary>
		private void IDOK_Click(object sender, System.EventArgs e)
		{
			SaveSettings();
		}

        /// <summary>
        /// The tooltip is set on each hover so it matches the current state: with "+" showing it
        /// uses the more-subfields text, otherwise the fewer-subfields text.
        /// </summary>
        private void MoreSubfieldsButton_MouseEnter(object sender, EventArgs e)
        {
            string sMoreSub = m_MessageStringsResourceMgr.GetString("MoreSubfields", m_ci);
            string sFewerSub = m_MessageStringsResourceMgr.GetString("FewerSubfields", m_ci);

            if(MoreSubfieldsButton.Text == "+")
            {
                toolTip1.SetToolTip(MoreSubfieldsButton, sMoreSub);
            }
            else
            {
                toolTip1.SetToolTip(MoreSubfieldsButton, sFewerSub);
            }
        }

        /// <summary>
        /// Resolves the tooltip text on each hover from the message resources, using the current
        /// culture.
        /// </summary>
        private void CustomizeButton_MouseEnter(object sender, EventArgs e)
        {
            string sTip = m_MessageStringsResourceMgr.GetString("CustomizeShortListOfSubfields", m_ci);
            toolTip1.SetToolTip(CustomizeButton, sTip);
        }        
	}
}
