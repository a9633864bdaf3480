/*
 * Shows a dialog where the user checks local files, picks batch tasks (searches, actions, exports,
 * label printing) and the order to process bibliographic and authority records, then exposes those
 * choices to the caller through read-only properties. On Load it creates the string resource
 * managers, fills the file list from the application's local file manager (narrowed to one file
 * type when one was given), fills the order combo boxes, and only then restores saved settings,
 * because those look up combo entries and list rows. Checkbox, list and selection events all feed
 * the enabling of OK and Enter Search Keys. Accepting saves the settings, including the checked
 * file paths when Retain is on. The local file manager and search key dialogs reload the list
 * while keeping existing checks, and the search options dialog updates the option fields that are
 * saved later.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.IO;
using System.Collections.Specialized;

using DataLib;
using UtilityLib;

namespace Connex
{
	internal class BatchLaunchDlg : System.Windows.Forms.Form
	{
		const int NUM_COLUMNS = 2;

		/// <summary>
		/// Static, so every instance shares them: each constructor overwrites the culture and each
		/// Load replaces both resource managers, so the dialog created or loaded most recently
		/// supplies the values.
		/// </summary>
		static private CultureInfo m_CI = null;
		static private ResourceManager m_DialogResourceMgr;
		static private ResourceManager m_MessageStringsResourceMgr;
		/// <summary>
		/// Holds the localized "DateTimeAdded" text, which LoadSettings uses as the order to select
		/// when no order was saved.
		/// </summary>
		private string m_sDefaultProcessOrder = "";
		private AppDesktop m_App = null;
		/// <summary>
		/// Close gate read by the Closing handler: false vetoes one close. It stays false until
		/// Load finishes, and IDOK_Click sets it back to false when OK must not close the dialog.
		/// </summary>
		private bool m_bCanClose = false;
		protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDCANCEL;
		protected System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.CheckBox ProcessSearchesCheckBox;
		private System.Windows.Forms.CheckBox ProcessActionsCheckBox;
		private System.Windows.Forms.CheckBox ProcessExportsCheckBox;
		private System.Windows.Forms.CheckBox ProcessLabelPrintCheckBox;
		private System.Windows.Forms.ComboBox BibOrderComboBox;
		private System.Windows.Forms.Label BibOrderLabel;
		private System.Windows.Forms.Label AuthOrderLabel;
		private System.Windows.Forms.Button LFMgrButton;
		private System.Windows.Forms.Label LocalFilesLabel;
		private System.Windows.Forms.CheckBox CheckDateReplacedCheckBox;
		private System.Windows.Forms.ComboBox AuthOrderComboBox;

		/// <summary>
		/// Each list holds at most one image, the icon added in Load. A list row with ImageIndex 0
		/// shows it to mark a default file.
		/// </summary>
		private System.Windows.Forms.ImageList imageListSmall = new ImageList();
		private System.Windows.Forms.ImageList imageListLarge = new ImageList();
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button EnterSearchKeysButton;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader PathColumnHeader;
		private System.Windows.Forms.ColumnHeader FileColumnHeader;
		private System.Windows.Forms.CheckBox RetainFilesCheckBox;
		private System.Windows.Forms.Button SearchOptionsButton;
		/// <summary>
		/// Search option state. It is restored from settings in LoadSettings, changed only when the
		/// search options dialog returns OK, and written back in SaveSettings. The two constant
		/// data names are refreshed from user info instead and are never saved.
		/// </summary>
		private bool m_bBibApplyCDCheckbox = false;
		private bool m_bAuthApplyCDCheckbox = false;
		private bool m_bBibMyStatusCheckbox = false;
		private string m_sBibMyStatus = "";
		private bool m_bAuthMyStatusCheckbox = false;
		private string m_sAuthMyStatus = "";
		private string m_sBibCDName = "";
		private string m_sAuthCDName = "";
		/// <summary>
		/// Unknown means no restriction: every enabled file type is listed and both order combos
		/// stay usable.
		/// </summary>
		private LocalFileBase.Type m_ExclusiveLFType = LocalFileBase.Type.Unknown;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private string m_sHelpID = "";


		public BatchLaunchDlg(AppDesktop app)
		{
			InitializeComponent();
			m_App = app;
			m_CI = AppDesktop.m_ci;
		}

		/// <summary>
		/// Same as the other constructor, but also records the single file type that limits which
		/// files are listed and which order combo stays enabled.
		/// </summary>
		public BatchLaunchDlg(AppDesktop app, LocalFileBase.Type exclusiveLFType)
		{
			InitializeComponent();
			m_App = app;
			m_CI = AppDesktop.m_ci;
			m_ExclusiveLFType = exclusiveLFType;
		}

		/// <summary>
		/// Rebuilds each checked row's full path by joining its directory column (subitem 0) with
		/// its file name column (subitem 1). For example, "C:\Data" and "a.bib" give
		/// "C:\Data\a.bib". The result lists paths in the list's current display order and is empty
		/// when nothing is checked.
		/// </summary>
		public System.Collections.Specialized.StringCollection FilesToProcess
		{
			get
			{
				string sFile = "";
				System.Collections.Specialized.StringCollection scFiles = new System.Collections.Specialized.StringCollection();
				System.Windows.Forms.ListView.CheckedListViewItemCollection checkedFiles = this.listView1.CheckedItems;

				for (int i = 0; i < checkedFiles.Count; i++)
				{
					sFile = Path.Combine(checkedFiles[i].SubItems[0].Text,checkedFiles[i].SubItems[1].Text);
					scFiles.Add(sFile);
				}
				return scFiles;
			}
		}

		public bool ProcessSearches
		{
			get { return ProcessSearchesCheckBox.Checked; }
		}

		public bool ProcessActions
		{
			get { return ProcessActionsCheckBox.Checked; }
		}

		public bool CheckDateReplaced
		{
			get { return CheckDateReplacedCheckBox.Checked; }
		}

		public bool ProcessExports
		{
			get { return ProcessExportsCheckBox.Checked; }
		}

		public bool ProcessLabels
		{
			get { return ProcessLabelPrintCheckBox.Checked; }
		}

		/// <summary>
		/// Returns the localized display text of the selected entry rather than an index; it is
		/// empty when no entry is selected.
		/// </summary>
		public string BibOrder
		{
			get { return BibOrderComboBox.Text; }
		}

		public string AuthOrder
		{
			get { return AuthOrderComboBox.Text; }
		}

		/// <summary>
		/// These option properties return the last values accepted in the search options dialog, or
		/// the values restored from settings, not the state of any control on this form.
		/// </summary>
		public bool ApplyBibCD
		{
			get { return m_bBibApplyCDCheckbox; }
		}
		public bool ApplyAuthCD
		{
			get { return m_bAuthApplyCDCheckbox; }
		}

		public bool ApplyBibMyStatus
		{
			get { return m_bBibMyStatusCheckbox; }
		}
		public string BibMyStatusToApply
		{
			get { return m_sBibMyStatus; }
		}

		public bool ApplyAuthMyStatus
		{
			get { return m_bAuthMyStatusCheckbox; }
		}
		public string AuthMyStatusToApply
		{
			get { return m_sAuthMyStatus; }
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchLaunchDlg));
			this.IDHELP = new System.Windows.Forms.Button();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.IDOK = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.SearchOptionsButton = new System.Windows.Forms.Button();
			this.ProcessSearchesCheckBox = new System.Windows.Forms.CheckBox();
			this.ProcessActionsCheckBox = new System.Windows.Forms.CheckBox();
			this.ProcessExportsCheckBox = new System.Windows.Forms.CheckBox();
			this.ProcessLabelPrintCheckBox = new System.Windows.Forms.CheckBox();
			this.BibOrderComboBox = new System.Windows.Forms.ComboBox();
			this.BibOrderLabel = new System.Windows.Forms.Label();
			this.AuthOrderLabel = new System.Windows.Forms.Label();
			this.AuthOrderComboBox = new System.Windows.Forms.ComboBox();
			this.LFMgrButton = new System.Windows.Forms.Button();
			this.LocalFilesLabel = new System.Windows.Forms.Label();
			this.CheckDateReplacedCheckBox = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.EnterSearchKeysButton = new System.Windows.Forms.Button();
			this.listView1 = new System.Windows.Forms.ListView();
			this.PathColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.FileColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.RetainFilesCheckBox = new System.Windows.Forms.CheckBox();
			this.panel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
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
			// Mono closes a modal form as soon as a button sets its DialogResult, before the button's Click handlers;
			// OK's result is set after IDOK_Click instead, so the Closing handler sees its flag as on .NET;
			// and a dialog shown again starts with no result, as ShowDialog gives it on .NET.
			this.IDOK.DialogResult = System.Windows.Forms.DialogResult.None;
			this.IDOK.Click += delegate { if (this.DialogResult == System.Windows.Forms.DialogResult.None) this.DialogResult = System.Windows.Forms.DialogResult.OK; };
			this.VisibleChanged += delegate { if (this.Visible) this.DialogResult = System.Windows.Forms.DialogResult.None; };
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.IDHELP);
			this.panel1.Controls.Add(this.IDOK);
			this.panel1.Controls.Add(this.IDCANCEL);
			this.panel1.Controls.Add(this.SearchOptionsButton);
			this.panel1.Name = "panel1";
			// 
			// SearchOptionsButton
			// 
			resources.ApplyResources(this.SearchOptionsButton, "SearchOptionsButton");
			this.SearchOptionsButton.Name = "SearchOptionsButton";
			this.SearchOptionsButton.Click += new System.EventHandler(this.SearchOptionsButton_Click);
			// 
			// ProcessSearchesCheckBox
			// 
			resources.ApplyResources(this.ProcessSearchesCheckBox, "ProcessSearchesCheckBox");
			this.ProcessSearchesCheckBox.Name = "ProcessSearchesCheckBox";
			this.ProcessSearchesCheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_Changed);
			// 
			// ProcessActionsCheckBox
			// 
			resources.ApplyResources(this.ProcessActionsCheckBox, "ProcessActionsCheckBox");
			this.ProcessActionsCheckBox.Name = "ProcessActionsCheckBox";
			this.ProcessActionsCheckBox.CheckedChanged += new System.EventHandler(this.ProcessActionsCheckBox_CheckedChanged);
			// 
			// ProcessExportsCheckBox
			// 
			resources.ApplyResources(this.ProcessExportsCheckBox, "ProcessExportsCheckBox");
			this.ProcessExportsCheckBox.Name = "ProcessExportsCheckBox";
			this.ProcessExportsCheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_Changed);
			// 
			// ProcessLabelPrintCheckBox
			// 
			resources.ApplyResources(this.ProcessLabelPrintCheckBox, "ProcessLabelPrintCheckBox");
			this.ProcessLabelPrintCheckBox.Name = "ProcessLabelPrintCheckBox";
			this.ProcessLabelPrintCheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_Changed);
			// 
			// BibOrderComboBox
			// 
			resources.ApplyResources(this.BibOrderComboBox, "BibOrderComboBox");
			this.BibOrderComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.BibOrderComboBox.Name = "BibOrderComboBox";
			// 
			// BibOrderLabel
			// 
			resources.ApplyResources(this.BibOrderLabel, "BibOrderLabel");
			this.BibOrderLabel.Name = "BibOrderLabel";
			// 
			// AuthOrderLabel
			// 
			resources.ApplyResources(this.AuthOrderLabel, "AuthOrderLabel");
			this.AuthOrderLabel.Name = "AuthOrderLabel";
			// 
			// AuthOrderComboBox
			// 
			resources.ApplyResources(this.AuthOrderComboBox, "AuthOrderComboBox");
			this.AuthOrderComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.AuthOrderComboBox.Name = "AuthOrderComboBox";
			// 
			// LFMgrButton
			// 
			resources.ApplyResources(this.LFMgrButton, "LFMgrButton");
			this.LFMgrButton.Name = "LFMgrButton";
			this.LFMgrButton.Click += new System.EventHandler(this.LFMgrButton_Click);
			// 
			// LocalFilesLabel
			// 
			resources.ApplyResources(this.LocalFilesLabel, "LocalFilesLabel");
			this.LocalFilesLabel.Name = "LocalFilesLabel";
			// 
			// CheckDateReplacedCheckBox
			// 
			resources.ApplyResources(this.CheckDateReplacedCheckBox, "CheckDateReplacedCheckBox");
			this.CheckDateReplacedCheckBox.Name = "CheckDateReplacedCheckBox";
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.ProcessExportsCheckBox);
			this.groupBox1.Controls.Add(this.ProcessLabelPrintCheckBox);
			this.groupBox1.Controls.Add(this.CheckDateReplacedCheckBox);
			this.groupBox1.Controls.Add(this.ProcessSearchesCheckBox);
			this.groupBox1.Controls.Add(this.ProcessActionsCheckBox);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// EnterSearchKeysButton
			// 
			resources.ApplyResources(this.EnterSearchKeysButton, "EnterSearchKeysButton");
			this.EnterSearchKeysButton.Name = "EnterSearchKeysButton";
			this.EnterSearchKeysButton.Click += new System.EventHandler(this.EnterSearchKeysButton_Click);
			// 
			// listView1
			// 
			resources.ApplyResources(this.listView1, "listView1");
			this.listView1.AllowColumnReorder = true;
			this.listView1.CheckBoxes = true;
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.PathColumnHeader,
            this.FileColumnHeader});
			this.listView1.FullRowSelect = true;
			this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Clickable;
			this.listView1.HideSelection = false;
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listView1_ItemCheck);
			this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
			this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
			// 
			// PathColumnHeader
			// 
			resources.ApplyResources(this.PathColumnHeader, "PathColumnHeader");
			// 
			// FileColumnHeader
			// 
			resources.ApplyResources(this.FileColumnHeader, "FileColumnHeader");
			// 
			// RetainFilesCheckBox
			// 
			resources.ApplyResources(this.RetainFilesCheckBox, "RetainFilesCheckBox");
			this.RetainFilesCheckBox.Name = "RetainFilesCheckBox";
			// 
			// BatchLaunchDlg
			// 
			this.AcceptButton = this.IDOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.IDCANCEL;
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.EnterSearchKeysButton);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.LocalFilesLabel);
			this.Controls.Add(this.AuthOrderLabel);
			this.Controls.Add(this.AuthOrderComboBox);
			this.Controls.Add(this.BibOrderLabel);
			this.Controls.Add(this.BibOrderComboBox);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.LFMgrButton);
			this.Controls.Add(this.RetainFilesCheckBox);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BatchLaunchDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Tag = "BatchLaunchDlg";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.BatchLaunchDlg_Closing);
			this.Load += new System.EventHandler(this.BatchLaunchDlg_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.BatchLaunchDlg_HelpRequested);
			this.panel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void BatchLaunchDlg_Load(object sender, System.EventArgs e)
		{
			// Resource managers must exist before LoadProcessOrderValues and LoadSettings, which
			// both read strings through m_DialogResourceMgr.
			Assembly exeAssembly = Assembly.GetExecutingAssembly();
			m_DialogResourceMgr = new ResourceManager("Connex.DialogStrings",exeAssembly);
			m_MessageStringsResourceMgr = new ResourceManager("Connex.MessageStrings",exeAssembly);

			// get small icon images for local file manager
			string name = "Connex.RedCheck.ico";
			// The same icon resource is opened twice so that each Icon is built from its own
			// stream. The images are attached only when both streams are found; otherwise default
			// rows simply show no mark.
			Stream smallImage = exeAssembly.GetManifestResourceStream(name);
			Stream largeImage = exeAssembly.GetManifestResourceStream(name);
			if (smallImage != null && largeImage != null)
			{
				imageListSmall.Images.Add(new System.Drawing.Icon(smallImage));
				imageListLarge.Images.Add(new System.Drawing.Icon(largeImage));
				listView1.LargeImageList = imageListLarge;
				listView1.SmallImageList = imageListSmall;
			}
			
			// Stored only so they can be passed to the search options dialog; LFMgrButton_Click
			// refreshes them after the file manager runs.
			m_sBibCDName = m_App.m_UserInfo.DefaultLocalBibConstantDataName;
			m_sAuthCDName = m_App.m_UserInfo.DefaultLocalAuthConstantDataName;
			
			// Order matters: rows must exist before LoadSettings re-checks retained files, and
			// combo entries must exist before it looks up saved orders.
			LoadLocalFilesIntoControl();
			LoadProcessOrderValues();
			m_bCanClose = true;
			LoadSettings();
			// Synced here once, because ProcessActionsCheckBox_CheckedChanged runs only on later
			// changes.
			CheckDateReplacedCheckBox.Enabled = ProcessActionsCheckBox.Checked;

			// An exclusive bibliographic type (Bib, MCS or ZENDATRA) disables the authority order, and
			// Auth disables the bibliographic order. NONE leaves both enabled.
			switch (m_ExclusiveLFType)
			{
				case LocalFileBase.Type.Bib:
				case LocalFileBase.Type.BibMCS:
				case LocalFileBase.Type.BibZENDATRA:
					AuthOrderLabel.Enabled = false;
					AuthOrderComboBox.Enabled = false;
					break;
				case LocalFileBase.Type.Auth:
					BibOrderLabel.Enabled = false;
					BibOrderComboBox.Enabled = false;
					break;
			}

			EnableButtons();
		}

		private void LoadSettings()
		{
			// The fallback text must match what LoadProcessOrderValues added, so both read the
			// same resource key.
			m_sDefaultProcessOrder = BatchLaunchDlg.m_DialogResourceMgr.GetString("DateTimeAdded",BatchLaunchDlg.m_CI);
			int foundAt = 0;
			string str = "";
			m_App.m_DialogSettings.GetSetting("BatchLaunchDlg", "BibProcessOrder", ref str);
			if (str == "")
			{
				str = m_sDefaultProcessOrder;
			}
			// FindString does a case-insensitive prefix match and returns -1 when nothing matches;
			// setting SelectedIndex to -1 leaves the combo with no selection and empty Text.
			foundAt = this.BibOrderComboBox.FindString(str);
			this.BibOrderComboBox.SelectedIndex = foundAt;

			str = "";
			m_App.m_DialogSettings.GetSetting("BatchLaunchDlg", "AuthProcessOrder", ref str);
			if (str == "")
			{
				str = m_sDefaultProcessOrder;
			}
			foundAt = this.AuthOrderComboBox.FindString(str);
			this.AuthOrderComboBox.SelectedIndex = foundAt;

			bool bChecked = false;
			m_App.m_DialogSettings.GetSetting("BatchLaunchDlg", "CheckDateReplacedCheckBox", ref bChecked);
			this.CheckDateReplacedCheckBox.Checked = bChecked;

			bChecked = false;
			m_App.m_DialogSettings.GetSetting("BatchLaunchDlg", "RetainFilesCheckBox", ref bChecked);
			this.RetainFilesCheckBox.Checked = bChecked;

			// Retained files are restored only when Retain was saved as on. Each stored
			// CheckedFileN path is checked if it is still listed; a path that is gone matches no
			// row and is skipped by CheckFile.
			if (this.RetainFilesCheckBox.Checked == true)
			{
				int retainCount = 0;
				m_App.m_DialogSettings.GetSetting("BatchLaunchDlg", "RetainFilesCount", ref retainCount);
				if (retainCount > 0)
				{
					string element = "";
					string retainFile = null;
					for (int i = 0; i < retainCount; i++)
					{
						element = "CheckedFile" + i.ToString();
						m_App.m_DialogSettings.GetSetting("BatchLaunchDlg", element, ref retainFile);
						if (retainFile != null)
						{
							CheckFile(retainFile, true);
						}
					}
				}
			}

			// My Status
			bool bMyStatusChecked = false;
			// My Status and constant data flags have no controls on this form; they are loaded
			// into fields that feed the properties and the search options dialog.
			m_App.m_DialogSettings.GetSetting("BatchLaunchDlg", "BatchLaunchBibMyStatusCheckBox", ref bMyStatusChecked);
			m_bBibMyStatusCheckbox = bMyStatusChecked;
			str = "";
			m_App.m_DialogSettings.GetSetting("BatchLaunchDlg", "BatchLaunchBibMyStatus", ref str);
			m_sBibMyStatus = str;

			bMyStatusChecked = false;
			m_App.m_DialogSettings.GetSetting("BatchLaunchDlg", "BatchLaunchAuthMyStatusCheckBox", ref bMyStatusChecked);
			m_bAuthMyStatusCheckbox = bMyStatusChecked;
			str = "";
			m_App.m_DialogSettings.GetSetting("BatchLaunchDlg", "BatchLaunchAuthMyStatus", ref str);
			m_sAuthMyStatus = str;

			// Constant Data
			bool bConstantData = false;
			m_App.m_DialogSettings.GetSetting("BatchLaunchDlg", "BatchLaunchBibCDCheckBox", ref bConstantData);
			m_bBibApplyCDCheckbox = bConstantData;
			bConstantData = false;
			m_App.m_DialogSettings.GetSetting("BatchLaunchDlg", "BatchLaunchAuthCDCheckBox", ref bConstantData);
			m_bAuthApplyCDCheckbox = bConstantData;


		}

		/// <summary>
		/// Compares sFile with each row's rebuilt full path, ignoring case, and sets the first
		/// matching row's check state before stopping. A null path or a path that is not listed
		/// changes nothing.
		/// </summary>
		private void CheckFile(string sFile, bool bCheck)
		{
			if (sFile != null)
			{
				System.Windows.Forms.ListViewItem lvItem = null;
				string sFullPath = "";
				bool bFound = false;
				for (int i=0; (i<this.listView1.Items.Count) && (bFound == false); i++)
				{
					lvItem = this.listView1.Items[i];
					sFullPath = Path.Combine(lvItem.SubItems[0].Text,lvItem.SubItems[1].Text);
					if (sFile.ToLower() == sFullPath.ToLower())
					{
						this.listView1.Items[i].Checked = bCheck;
						bFound = true;
					}
				}
			}

		}

		private void SaveSettings()
		{
			// let the selections be remembered for the next time
			m_App.m_DialogSettings.SaveSetting("BatchLaunchDlg", "BibProcessOrder", this.BibOrderComboBox.Text);
			m_App.m_DialogSettings.SaveSetting("BatchLaunchDlg", "AuthProcessOrder", this.AuthOrderComboBox.Text);
			m_App.m_DialogSettings.SaveSetting("BatchLaunchDlg", "CheckDateReplacedCheckBox", this.CheckDateReplacedCheckBox.Checked);
			m_App.m_DialogSettings.SaveSetting("BatchLaunchDlg", "RetainFilesCheckBox", this.RetainFilesCheckBox.Checked);
			// Must run before the new count is written, since it reads the old RetainFilesCount to
			// know how many CheckedFileN entries to remove. For example, if three files were saved
			// before and one is checked now, it deletes CheckedFile0 to CheckedFile2 and sets the
			// count to 0; the code below then writes count 1 and CheckedFile0.
			DeleteSavedFiles();

			if (RetainFilesCheckBox.Checked == true)
			{
				// FilesToProcess gives the checked full paths, stored as CheckedFile0,
				// CheckedFile1 and so on, matching the names LoadSettings reads back.
				StringCollection sc = this.FilesToProcess;
				m_App.m_DialogSettings.SaveSetting("BatchLaunchDlg", "RetainFilesCount", sc.Count);
				if (sc.Count > 0)
				{
					string element = "";
					for (int i = 0; i < sc.Count; i++)
					{
						element = "CheckedFile" + i.ToString();
						m_App.m_DialogSettings.SaveSetting("BatchLaunchDlg", element, sc[i]);
					}
				}
			}
			m_App.m_DialogSettings.SaveSetting("BatchLaunchDlg", "BatchLaunchBibMyStatusCheckBox", this.m_bBibMyStatusCheckbox);
			m_App.m_DialogSettings.SaveSetting("BatchLaunchDlg", "BatchLaunchBibMyStatus", this.m_sBibMyStatus);
			m_App.m_DialogSettings.SaveSetting("BatchLaunchDlg", "BatchLaunchAuthMyStatusCheckBox", this.m_bAuthMyStatusCheckbox);
			m_App.m_DialogSettings.SaveSetting("BatchLaunchDlg", "BatchLaunchAuthMyStatus", this.m_sAuthMyStatus);
			m_App.m_DialogSettings.SaveSetting("BatchLaunchDlg", "BatchLaunchBibCDCheckBox", this.m_bBibApplyCDCheckbox);
			m_App.m_DialogSettings.SaveSetting("BatchLaunchDlg", "BatchLaunchAuthCDCheckBox", this.m_bAuthApplyCDCheckbox);

		}

		/// <summary>
		/// Removes each CheckedFileN entry from both the dialog settings and the profile settings,
		/// then zeroes the count. If the count is already 0 or missing, nothing is touched.
		/// </summary>
		private void DeleteSavedFiles()
		{
			int retainCount = 0;
			m_App.m_DialogSettings.GetSetting("BatchLaunchDlg", "RetainFilesCount", ref retainCount);
			if (retainCount > 0)
			{
				string element = "";
				for (int i = 0; i < retainCount; i++)
				{
					element = "CheckedFile" + i.ToString();
					m_App.m_DialogSettings.DeleteSetting("BatchLaunchDlg", element);
					AppDesktop.m_ProfileSettings.DeleteElement("BatchLaunchDlg", element);
				}
				m_App.m_DialogSettings.SaveSetting("BatchLaunchDlg", "RetainFilesCount", 0);
			}
		}

		/// <summary>
		/// NONE lists bibliographic and authority files, plus MCS and ZENDATRA files only when their
		/// menu options are on. The help ID is reset on every reload and changes only for an
		/// ZENDATRA-only list.
		/// </summary>
		private void LoadLocalFilesIntoControl()
		{
			// Clearing the list drops all checks, so callers that must keep checks, such as
			// ReloadFileNames, have to record them first.
			Cursor.Current = Cursors.WaitCursor;

			this.listView1.Items.Clear();
			m_sHelpID = this.Tag.ToString();
			switch (m_ExclusiveLFType)
			{
				case LocalFileBase.Type.Unknown:
				default:
					LoadFilesIntoControl(m_App.m_LocalFileManager.BibFiles, LocalFileBase.Type.Bib, m_App.m_LocalFileManager.DefaultBibFile);
					LoadFilesIntoControl(m_App.m_LocalFileManager.AuthFiles, LocalFileBase.Type.Auth, m_App.m_LocalFileManager.DefaultAuthFile);
					if (m_App.m_Options.MSCatMenuEnable == true)
					{
						LoadFilesIntoControl(m_App.m_LocalFileManager.BibMCSFiles, LocalFileBase.Type.BibMCS, m_App.m_LocalFileManager.DefaultBibMCSFile);
					}
					if (m_App.m_Options.ZENDATRAMenuEnable == true)
					{
						LoadFilesIntoControl(m_App.m_LocalFileManager.BibZENDATRAFiles, LocalFileBase.Type.BibZENDATRA, m_App.m_LocalFileManager.DefaultBibZENDATRAFile);
					}
					break;
				case LocalFileBase.Type.BibMCS:
					if (m_App.m_Options.MSCatMenuEnable == true)
					{
						LoadFilesIntoControl(m_App.m_LocalFileManager.BibMCSFiles, LocalFileBase.Type.BibMCS, m_App.m_LocalFileManager.DefaultBibMCSFile);
					}
					break;
				case LocalFileBase.Type.BibZENDATRA:
					if (m_App.m_Options.ZENDATRAMenuEnable == true)
					{
						LoadFilesIntoControl(m_App.m_LocalFileManager.BibZENDATRAFiles, LocalFileBase.Type.BibZENDATRA, m_App.m_LocalFileManager.DefaultBibZENDATRAFile);
						m_sHelpID = "ZENDATRABatchLaunchDlg";
					}
					break;
				case LocalFileBase.Type.Bib:
					LoadFilesIntoControl(m_App.m_LocalFileManager.BibFiles, LocalFileBase.Type.Bib, m_App.m_LocalFileManager.DefaultBibFile);
					break;
				case LocalFileBase.Type.Auth:
					LoadFilesIntoControl(m_App.m_LocalFileManager.AuthFiles, LocalFileBase.Type.Auth, m_App.m_LocalFileManager.DefaultAuthFile);
					break;
			}

			EnableButtons();

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Adds one row per path, with the directory in column 0 and the file name in column 1. The
		/// row whose path equals sDefaultFile, ignoring case, gets image 0 and every other row gets
		/// no image.
		/// </summary>
		private void LoadFilesIntoControl(MyStringCollection scFiles, LocalFileBase.Type eType, string sDefaultFile)
		{
			string path = "";
			for (int i = 0; i < scFiles.Count; i++)
			{
				path = scFiles[i];
				ListViewItem item = new ListViewItem(new string[] {Path.GetDirectoryName(path), Path.GetFileName(path)});
				if (path.ToLower() == sDefaultFile.ToLower())
				{
					item.ImageIndex = 0;
				}
				else
				{
					item.ImageIndex = -1;
				}
				this.listView1.Items.Add(item);
			}
		}

		// this is used after files may have been deleted or changed from the list
		// to reset the status of the files still checked and to add only newly checked items
		private void ReloadFileNames()
		{
			string sFile = "";
			string sLVFile = "";
			System.Windows.Forms.ListView.CheckedListViewItemCollection checkedFiles = this.listView1.CheckedItems;
			// Checked paths are captured before the reload because LoadLocalFilesIntoControl
			// clears every row and its check state.
			StringCollection scCheckedFilesBeforeReload = new StringCollection();
			
			// get the names of all the checked files
			for (int i = 0; i < checkedFiles.Count; i++)
			{
				sFile = Path.Combine(checkedFiles[i].SubItems[0].Text,checkedFiles[i].SubItems[1].Text);
				scCheckedFilesBeforeReload.Add(sFile);
			}
			
			// reload all the files in case they've been deleted or modified
			LoadLocalFilesIntoControl();

			// now reset the status of those that had been checked and are still available
			System.Windows.Forms.ListViewItem lvi = null;
			// Each saved path is compared with every row, ignoring case, and all matching rows are
			// re-checked. Paths whose files were removed match nothing and are dropped silently.
			for (int i = 0; i < scCheckedFilesBeforeReload.Count; i++)
			{
				sFile = scCheckedFilesBeforeReload[i];
				for (int j = 0; j < this.listView1.Items.Count; j++)
				{
					lvi = this.listView1.Items[j];
					sLVFile = Path.Combine(lvi.SubItems[0].Text, lvi.SubItems[1].Text);
					if (sFile.ToLower() == sLVFile.ToLower())
					{
						this.listView1.Items[j].Checked = true;
					}
				}
			}
		}

		/// <summary>
		/// DateTimeAdded is added first to both combos, so it gets index 0 and is selected as the
		/// starting default. Bibliographic orders end with five entries and authority orders with
		/// four; the combos are not sorted, so entries keep the order in which they are added.
		/// </summary>
		private void LoadProcessOrderValues()
		{
			string str = BatchLaunchDlg.m_DialogResourceMgr.GetString("DateTimeAdded",BatchLaunchDlg.m_CI);
			int result = BibOrderComboBox.Items.Add(str);
			if (result > -1)
				BibOrderComboBox.SelectedIndex = result;

			result = AuthOrderComboBox.Items.Add(str);
			if (result > -1)
				AuthOrderComboBox.SelectedIndex = result;

			str = BatchLaunchDlg.m_DialogResourceMgr.GetString("SaveFileNumber",BatchLaunchDlg.m_CI);
			BibOrderComboBox.Items.Add(str);
			AuthOrderComboBox.Items.Add(str);

			str = BatchLaunchDlg.m_DialogResourceMgr.GetString("VELTARIXControlNumber",BatchLaunchDlg.m_CI);
			BibOrderComboBox.Items.Add(str);

			str = BatchLaunchDlg.m_DialogResourceMgr.GetString("Name",BatchLaunchDlg.m_CI);
			BibOrderComboBox.Items.Add(str);

			str = BatchLaunchDlg.m_DialogResourceMgr.GetString("Title",BatchLaunchDlg.m_CI);
			BibOrderComboBox.Items.Add(str);

			str = BatchLaunchDlg.m_DialogResourceMgr.GetString("OCLCARN",BatchLaunchDlg.m_CI);
			AuthOrderComboBox.Items.Add(str);

			str = BatchLaunchDlg.m_DialogResourceMgr.GetString("Heading",BatchLaunchDlg.m_CI);
			AuthOrderComboBox.Items.Add(str);
		}

		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			ClientHelp.ShowContextHelp(this, m_sHelpID);
		}

		private void BatchLaunchDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			ClientHelp.ShowContextHelp(this, m_sHelpID);
			hlpevent.Handled = true;
		}

		/// <summary>
		/// OK needs at least one of the four task checkboxes and at least one checked file. Enter
		/// Search Keys needs a selected row; with MultiSelect off, there is at most one.
		/// </summary>
		private void EnableButtons()
		{
			int actionsChecked = 0;
			System.Windows.Forms.ListView.CheckedListViewItemCollection checkedFiles = this.listView1.CheckedItems;
			System.Windows.Forms.ListView.SelectedListViewItemCollection selectedFiles = this.listView1.SelectedItems;

			if (ProcessSearchesCheckBox.Checked) actionsChecked++;
			if (ProcessActionsCheckBox.Checked) actionsChecked++;
			if (ProcessExportsCheckBox.Checked) actionsChecked++;
			if (ProcessLabelPrintCheckBox.Checked) actionsChecked++;
			// enable OK button
			if ((actionsChecked > 0) && (checkedFiles.Count > 0))
			{
				IDOK.Enabled = true;
			}
			else
			{
				IDOK.Enabled = false;
			}

			if (selectedFiles.Count > 0)
				EnterSearchKeysButton.Enabled = true;
			else
				EnterSearchKeysButton.Enabled = false;
		}

		/// <summary>
		/// After the file manager returns, the list is rebuilt to reflect added, removed or changed
		/// files while keeping the checks on files still present. The default constant data names
		/// are reread because the file manager may change them.
		/// </summary>
		private void LFMgrButton_Click(object sender, System.EventArgs e)
		{
			m_App.LaunchLocalFileManager(this);
			ReloadFileNames();
			m_sBibCDName = m_App.m_UserInfo.DefaultLocalBibConstantDataName;
			m_sAuthCDName = m_App.m_UserInfo.DefaultLocalAuthConstantDataName;
		}

		private void ProcessActionsCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckDateReplacedCheckBox.Enabled = ProcessActionsCheckBox.Checked;
			EnableButtons();
		}

		private void BibMyStatusCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableButtons();
		}

		private void AuthMyStatusCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableButtons();
		}

		private void CheckBox_Changed(object sender, System.EventArgs e)
		{
			EnableButtons();
		}

		/// <summary>
		/// Runs before OK's DialogResult is applied. Returning early sets the gate to false, so the
		/// Closing handler cancels this one close and the settings stay unsaved.
		/// </summary>
		private void IDOK_Click(object sender, System.EventArgs e)
		{
			if (listView1.CheckedItems.Count == 0)
			{
				MessageBox.Show(this, "Please choose a local file to process.", m_App.AppName);
				m_bCanClose = false;
				return;
			}
			SaveSettings();
		}

		/// <summary>
		/// Vetoes a close only once and then re-opens the gate, so the next attempt, such as
		/// Cancel, closes normally.
		/// </summary>
		private void BatchLaunchDlg_Closing(object sender, CancelEventArgs e)
		{
			if (!m_bCanClose)
			{
				m_bCanClose = true; // reset
				e.Cancel = true;
			}
		}

		private void EnterSearchKeysButton_Click(object sender, System.EventArgs e)
		{
			string sFileName = SelectedFileName();
			
			// Launches the search key editor that matches the selected file's type; a type not
			// handled here does nothing. The list is reloaded afterwards so file changes appear
			// while existing checks are kept.
			switch(m_App.m_LocalDbUI.GetFileType(sFileName))
			{
				case LocalFileBase.Type.Auth:
					m_App.LaunchBatchEnterAuthSearchKeys(this, sFileName);
					break;
				case LocalFileBase.Type.Bib:
					m_App.LaunchBatchEnterBibSearchKeys(this, sFileName);
					break;
				case LocalFileBase.Type.BibMCS:
					m_App.LaunchBatchEnterBibMCSSearchKeys(this, sFileName);
					break;
				case LocalFileBase.Type.BibZENDATRA:
					m_App.LaunchBatchEnterBibZENDATRASearchKeys(this, sFileName);
					break;
				default:
					break;
			}
			ReloadFileNames();
		}

		/// <summary>
		/// Returns an empty string unless exactly one row is selected.
		/// </summary>
		private string SelectedFileName()
		{
			string sFileName = "";
			System.Windows.Forms.ListView.SelectedListViewItemCollection selectedFiles = this.listView1.SelectedItems;
			if (selectedFiles.Count == 1)
			{
				sFileName = Path.Combine(selectedFiles[0].SubItems[0].Text,selectedFiles[0].SubItems[1].Text);
			}
			return sFileName;
		}

		/// <summary>
		/// Each header click flips the sort direction, then installs a comparer built from the
		/// clicked column index and re-sorts the rows.
		/// </summary>
		private void listView1_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			if (listView1.Sorting == SortOrder.Ascending)
			{
				listView1.Sorting = SortOrder.Descending;
			}
			else
			{
				listView1.Sorting = SortOrder.Ascending;
			}
			this.listView1.ListViewItemSorter = new ListViewItemComparer(e.Column);
			this.listView1.Sort();
		}

		private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			EnableButtons();
		}

		/// <summary>
		/// ItemCheck is raised before the row's Checked value changes, so CheckedItems.Count still
		/// holds the old count. The code adjusts it by one to predict the new count. For example,
		/// with no rows checked and Searches on, checking a row turns 0 into 1 and enables OK.
		/// </summary>
		private void listView1_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			int actionsChecked = 0;
			System.Windows.Forms.ListView.SelectedListViewItemCollection selectedFiles = this.listView1.SelectedItems;
			int checkedCount = this.listView1.CheckedItems.Count;


			if (ProcessSearchesCheckBox.Checked) actionsChecked++;
			if (ProcessActionsCheckBox.Checked) actionsChecked++;
			if (ProcessExportsCheckBox.Checked) actionsChecked++;
			if (ProcessLabelPrintCheckBox.Checked) actionsChecked++;
			// enable OK button
			if (e.CurrentValue == CheckState.Unchecked && e.NewValue == CheckState.Checked)
			{
				checkedCount++;
			}
			else
			{
				checkedCount--;
			}
			if ((actionsChecked > 0) && (checkedCount > 0))
			{
				IDOK.Enabled = true;
			}
			else
			{
				IDOK.Enabled = false;
			}

			if (selectedFiles.Count > 0)
				EnterSearchKeysButton.Enabled = true;
			else
				EnterSearchKeysButton.Enabled = false;
		}

		private void SearchOptionsButton_Click(object sender, System.EventArgs e)
		{
			// Passes the current option state and the constant data names into the options dialog.
			// Only when it returns OK are the six flags and status texts copied back; the names
			// are not read back, and Cancel leaves every field unchanged.
			BatchSearchOptionsDlg searchOptsDlg = new BatchSearchOptionsDlg(m_App, m_bBibApplyCDCheckbox, m_sBibCDName,
				m_bAuthApplyCDCheckbox, m_sAuthCDName, m_bBibMyStatusCheckbox, m_sBibMyStatus,
				m_bAuthMyStatusCheckbox, m_sAuthMyStatus, m_ExclusiveLFType );
			if( searchOptsDlg.ShowDialog(this) == DialogResult.OK)
			{
				m_bBibApplyCDCheckbox = searchOptsDlg.BibApplyCD;
				m_bAuthApplyCDCheckbox = searchOptsDlg.AuthApplyCD;
				m_bBibMyStatusCheckbox = searchOptsDlg.BibMyStatusCheckbox;
				m_bAuthMyStatusCheckbox = searchOptsDlg.AuthMyStatusCheckbox;
				m_sBibMyStatus = searchOptsDlg.BibMyStatusText;
				m_sAuthMyStatus = searchOptsDlg.AuthMyStatusText;
			}

		}
	}
}
