using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Reflection;

using DataLib;
using MacroEventLib;
using UtilityLib;

namespace Connex
{
	/// <summary>
	/// Modal dialog bound to one AppDesktop; the handlers below use m_eRadioChosen to pick which of
	/// the six parallel sets of path, file, default, extension and changed-flag fields they work
	/// on, so a new kind needs a member in each set and a case in each switch.
	/// </summary>
	internal class LocalFileManagerDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Column count the list view must have before saved column widths are restored or saved;
		/// Load and SaveSettings skip the width settings when the count differs.
		/// </summary>
		private const int NUM_COLUMNS = 2;
		/// <summary>
		/// Application object supplying the options, the dialog settings store, the local database
		/// objects, the macro recording hooks and the launchers for the statistics and batch report
		/// dialogs.
		/// </summary>
		AppDesktop m_App;
		/// <summary>
		/// Directories searched for each kind of file. LoadPaths fills them from settings and adds
		/// the directory of that kind's default file, and LoadPaths, AddPath and the create handler
		/// check ContainsNoCase before adding so a directory isn't listed twice in different case.
		/// </summary>
		MyStringCollection m_scBibPaths = new MyStringCollection();
		MyStringCollection m_scBibMCSPaths = new MyStringCollection();
		MyStringCollection m_scAuthPaths = new MyStringCollection();
		MyStringCollection m_scBibCDPaths = new MyStringCollection();
		MyStringCollection m_scAuthCDPaths = new MyStringCollection();
		MyStringCollection m_scBibZENDATRAPaths = new MyStringCollection();
		/// <summary>
		/// These come from the application options and decide whether the MCS and ZENDATRA radio buttons
		/// are shown and whether their settings are saved.
		/// </summary>
		bool m_bMCSCatEnabled = false;
		bool m_bZENDATRAEnabled = false;

		/// <summary>
		/// Full paths of the files found in the matching directory list, rebuilt from disk by
		/// LoadFiles; the public file properties and the list view read from these.
		/// </summary>
		MyStringCollection m_scBibFiles = new MyStringCollection();
		MyStringCollection m_scBibMCSFiles = new MyStringCollection();
		MyStringCollection m_scAuthFiles = new MyStringCollection();
		MyStringCollection m_scBibCDFiles = new MyStringCollection();
		MyStringCollection m_scAuthCDFiles = new MyStringCollection();
		MyStringCollection m_scBibZENDATRAFiles = new MyStringCollection();

		/// <summary>
		/// Full path of each kind's default file; GetDefaultFilesFromDialogSettings replaces a
		/// missing or empty stored value with a resource-named file under AppDataPath.
		/// </summary>
		string m_sDefaultBib = "";
		string m_sDefaultBibMCS = "";
		string m_sDefaultAuth = "";
		string m_sDefaultBibCD = "";
		string m_sDefaultAuthCD = "";
		string m_sDefaultBibZENDATRA = "";

		/// <summary>
		/// Extensions read from the system resources in the constructor; LoadFiles searches with
		/// "*." plus the extension, so they are held without a leading dot.
		/// </summary>
		string m_sBibExtension = "";
		string m_sBibMCSExtension = "";
		string m_sAuthExtension = "";
		string m_sBibCDExtension = "";
		string m_sAuthCDExtension = "";
		string m_sBibZENDATRAExtension = "";
		/// <summary>
		/// Set only when SetAsDefaultButton_Click switches a kind's default successfully and
		/// cleared at the end of Load, so a caller can read through the changed properties, after
		/// the dialog closes, which defaults moved during this showing.
		/// </summary>
		bool m_bDefaultBibChanged = false;
		bool m_bDefaultBibMCSChanged = false;
		bool m_bDefaultAuthChanged = false;
		bool m_bDefaultBibCDChanged = false;
		bool m_bDefaultAuthCDChanged = false;
		bool m_bDefaultBibZENDATRAChanged = false;

		/// <summary>
		/// Hold the one check icon loaded in Load; a row with image index 0 shows it and a row with
		/// -1 shows none.
		/// </summary>
		ImageList imageListSmall = new ImageList();
		ImageList imageListLarge = new ImageList();

		/// <summary>
		/// The numeric value of the chosen kind is saved as FileTypeChosen and cast straight to
		/// LocalFileBase.Type in CompactFileButton_Click, so member order matters. The field below
		/// starts at eBib, the value 0, until Load reads a stored choice.
		/// </summary>
		enum RadioChosenEnum {eBib, eAuth, eBibCD, eAuthCD, eBibMCS, eBibZENDATRA};
		RadioChosenEnum m_eRadioChosen;
		protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label FilesLabel;
		private System.Windows.Forms.Button DeleteFileButton;
		private System.Windows.Forms.Button CreateFileButton;
		private System.Windows.Forms.Button SetAsDefaultButton;
		private System.Windows.Forms.Button ConfigurePathsButton;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader FileColumnHeader;
		private System.Windows.Forms.Button StatisticsButton;
		private System.Windows.Forms.Button BatchReportsButton;
		private System.Windows.Forms.Button SetAuthoButton;
		private System.Windows.Forms.RadioButton BibRadioButton;
		private System.Windows.Forms.RadioButton AuthorityRadioButton;
		private System.Windows.Forms.RadioButton BibCDRadioButton;
		private System.Windows.Forms.RadioButton AuthCDRadioButton;
		private System.Windows.Forms.ColumnHeader PathColumnHeader;
		private System.Windows.Forms.GroupBox ChooseFileTypeGroupBox;
		private System.Windows.Forms.Button AutoBackupButton;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem UnlockInUseRecords;
		private System.Windows.Forms.CheckBox SearchesReportCheckBox;
		private System.Windows.Forms.CheckBox ActionsReportCheckBox;
		private System.Windows.Forms.CheckBox ExportsReportCheckBox;
		private System.Windows.Forms.CheckBox LabelsReportCheckBox;
		private System.Windows.Forms.GroupBox BatchReportsGroupBox;
		private System.Windows.Forms.Button CompactFileButton;
		private System.Windows.Forms.RadioButton MCSCatRadioButton;
		private System.Windows.Forms.RadioButton ZENDATRARadioButton;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Reads options, extensions and defaults and scans every enabled kind's directories before
		/// the form is shown, so the public file-list and default properties hold values even if
		/// the dialog is never displayed; the wait cursor covers the directory scans.
		/// </summary>
		public LocalFileManagerDlg(AppDesktop app)
		{
			Utility.StartLogEvent("LocalFileManagerDlg constructor");
			Cursor.Current = Cursors.WaitCursor;
			InitializeComponent();
			m_App = app;
			// The option flags are read before LoadPathsAndFiles, which loads MCS and ZENDATRA
			// directories only when their flag is on.
			m_bMCSCatEnabled = m_App.m_Options.MSCatMenuEnable;
			m_bZENDATRAEnabled = m_App.m_Options.ZENDATRAMenuEnable;

			// Extensions must be set before any scan, because LoadFiles builds its search pattern
			// from them.
			m_sBibExtension = AppDesktop.m_SystemResourceMgr.GetString("LocalBibExtension", AppDesktop.m_ci);
			m_sAuthExtension = AppDesktop.m_SystemResourceMgr.GetString("LocalAuthExtension", AppDesktop.m_ci);
			m_sBibCDExtension = AppDesktop.m_SystemResourceMgr.GetString("LocalBibCDExtension", AppDesktop.m_ci);
			m_sAuthCDExtension = AppDesktop.m_SystemResourceMgr.GetString("LocalAuthCDExtension", AppDesktop.m_ci);
			m_sBibMCSExtension = AppDesktop.m_SystemResourceMgr.GetString("LocalBibMCSExtension", AppDesktop.m_ci);
			m_sBibZENDATRAExtension = AppDesktop.m_SystemResourceMgr.GetString("LocalBibZENDATRAExtension", AppDesktop.m_ci);

			// Defaults come before LoadPathsAndFiles because LoadPaths adds each default file's
			// directory to that kind's path list.
			GetDefaultFilesFromDialogSettings();
			LoadPathsAndFiles();
			Cursor.Current = Cursors.Default;
			Utility.StopLogEvent("LocalFileManagerDlg constructor");
		}
		/// <summary>
		/// Releases the designer component container on explicit disposal, then lets the base form
		/// release its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if (components != null)
					components.Dispose();
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Designer-built layout. AcceptButton and CancelButton are both IDOK, so Enter and Escape
		/// each act as a click on IDOK and both run SaveSettings. The four report check boxes share
		/// ReportChecked_Changed, and the list view is a single-select, full-row details view
		/// sorted ascending whose right-click menu holds UnlockInUseRecords.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LocalFileManagerDlg));
			this.IDHELP = new System.Windows.Forms.Button();
			this.IDOK = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.SetAuthoButton = new System.Windows.Forms.Button();
			this.BatchReportsButton = new System.Windows.Forms.Button();
			this.StatisticsButton = new System.Windows.Forms.Button();
			this.listView1 = new System.Windows.Forms.ListView();
			this.PathColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.FileColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.UnlockInUseRecords = new System.Windows.Forms.MenuItem();
			this.SetAsDefaultButton = new System.Windows.Forms.Button();
			this.CreateFileButton = new System.Windows.Forms.Button();
			this.DeleteFileButton = new System.Windows.Forms.Button();
			this.ConfigurePathsButton = new System.Windows.Forms.Button();
			this.FilesLabel = new System.Windows.Forms.Label();
			this.BibRadioButton = new System.Windows.Forms.RadioButton();
			this.AuthorityRadioButton = new System.Windows.Forms.RadioButton();
			this.BibCDRadioButton = new System.Windows.Forms.RadioButton();
			this.AuthCDRadioButton = new System.Windows.Forms.RadioButton();
			this.ChooseFileTypeGroupBox = new System.Windows.Forms.GroupBox();
			this.ZENDATRARadioButton = new System.Windows.Forms.RadioButton();
			this.MCSCatRadioButton = new System.Windows.Forms.RadioButton();
			this.AutoBackupButton = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.CompactFileButton = new System.Windows.Forms.Button();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.BatchReportsGroupBox = new System.Windows.Forms.GroupBox();
			this.LabelsReportCheckBox = new System.Windows.Forms.CheckBox();
			this.ExportsReportCheckBox = new System.Windows.Forms.CheckBox();
			this.ActionsReportCheckBox = new System.Windows.Forms.CheckBox();
			this.SearchesReportCheckBox = new System.Windows.Forms.CheckBox();
			this.panel1.SuspendLayout();
			this.ChooseFileTypeGroupBox.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.BatchReportsGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// IDHELP
			// 
			resources.ApplyResources(this.IDHELP, "IDHELP");
			this.IDHELP.Cursor = System.Windows.Forms.Cursors.Default;
			this.IDHELP.Name = "IDHELP";
			this.IDHELP.Click += new System.EventHandler(this.IDHELP_Click);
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
			this.panel1.Name = "panel1";
			// 
			// SetAuthoButton
			// 
			resources.ApplyResources(this.SetAuthoButton, "SetAuthoButton");
			this.SetAuthoButton.Name = "SetAuthoButton";
			this.SetAuthoButton.Click += new System.EventHandler(this.SetAuthoButton_Click);
			// 
			// BatchReportsButton
			// 
			resources.ApplyResources(this.BatchReportsButton, "BatchReportsButton");
			this.BatchReportsButton.Name = "BatchReportsButton";
			this.BatchReportsButton.Click += new System.EventHandler(this.BatchReportsButton_Click);
			// 
			// StatisticsButton
			// 
			resources.ApplyResources(this.StatisticsButton, "StatisticsButton");
			this.StatisticsButton.Name = "StatisticsButton";
			this.StatisticsButton.Click += new System.EventHandler(this.StatisticsButton_Click);
			// 
			// listView1
			// 
			this.listView1.AllowColumnReorder = true;
			resources.ApplyResources(this.listView1, "listView1");
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.PathColumnHeader,
																						this.FileColumnHeader});
			this.listView1.ContextMenu = this.contextMenu1;
			this.listView1.FullRowSelect = true;
			this.listView1.HideSelection = false;
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
			this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
			this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
			// 
			// PathColumnHeader
			// 
			resources.ApplyResources(this.PathColumnHeader, "PathColumnHeader");
			// 
			// FileColumnHeader
			// 
			resources.ApplyResources(this.FileColumnHeader, "FileColumnHeader");
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.UnlockInUseRecords});
			// 
			// UnlockInUseRecords
			// 
			this.UnlockInUseRecords.Index = 0;
			resources.ApplyResources(this.UnlockInUseRecords, "UnlockInUseRecords");
			this.UnlockInUseRecords.Click += new System.EventHandler(this.UnlockInUseRecords_Click);
			// 
			// SetAsDefaultButton
			// 
			resources.ApplyResources(this.SetAsDefaultButton, "SetAsDefaultButton");
			this.SetAsDefaultButton.Name = "SetAsDefaultButton";
			this.SetAsDefaultButton.Click += new System.EventHandler(this.SetAsDefaultButton_Click);
			// 
			// CreateFileButton
			// 
			resources.ApplyResources(this.CreateFileButton, "CreateFileButton");
			this.CreateFileButton.Name = "CreateFileButton";
			this.CreateFileButton.Click += new System.EventHandler(this.CreateFileButton_Click);
			// 
			// DeleteFileButton
			// 
			resources.ApplyResources(this.DeleteFileButton, "DeleteFileButton");
			this.DeleteFileButton.Name = "DeleteFileButton";
			this.DeleteFileButton.Click += new System.EventHandler(this.DeleteFileButton_Click);
			// 
			// ConfigurePathsButton
			// 
			resources.ApplyResources(this.ConfigurePathsButton, "ConfigurePathsButton");
			this.ConfigurePathsButton.Name = "ConfigurePathsButton";
			this.ConfigurePathsButton.Click += new System.EventHandler(this.ConfigurePathsButton_Click);
			// 
			// FilesLabel
			// 
			resources.ApplyResources(this.FilesLabel, "FilesLabel");
			this.FilesLabel.Name = "FilesLabel";
			// 
			// BibRadioButton
			// 
			resources.ApplyResources(this.BibRadioButton, "BibRadioButton");
			this.BibRadioButton.Checked = true;
			this.BibRadioButton.Name = "BibRadioButton";
			this.BibRadioButton.TabStop = true;
			this.BibRadioButton.CheckedChanged += new System.EventHandler(this.BibRadioButton_CheckedChanged);
			// 
			// AuthorityRadioButton
			// 
			resources.ApplyResources(this.AuthorityRadioButton, "AuthorityRadioButton");
			this.AuthorityRadioButton.Name = "AuthorityRadioButton";
			this.AuthorityRadioButton.CheckedChanged += new System.EventHandler(this.AuthorityRadioButton_CheckedChanged);
			// 
			// BibCDRadioButton
			// 
			resources.ApplyResources(this.BibCDRadioButton, "BibCDRadioButton");
			this.BibCDRadioButton.Name = "BibCDRadioButton";
			this.BibCDRadioButton.CheckedChanged += new System.EventHandler(this.BibCDRadioButton_CheckedChanged);
			// 
			// AuthCDRadioButton
			// 
			resources.ApplyResources(this.AuthCDRadioButton, "AuthCDRadioButton");
			this.AuthCDRadioButton.Name = "AuthCDRadioButton";
			this.AuthCDRadioButton.CheckedChanged += new System.EventHandler(this.AuthCDRadioButton_CheckedChanged);
			// 
			// ChooseFileTypeGroupBox
			// 
			resources.ApplyResources(this.ChooseFileTypeGroupBox, "ChooseFileTypeGroupBox");
			this.ChooseFileTypeGroupBox.Controls.Add(this.ZENDATRARadioButton);
			this.ChooseFileTypeGroupBox.Controls.Add(this.MCSCatRadioButton);
			this.ChooseFileTypeGroupBox.Controls.Add(this.AuthorityRadioButton);
			this.ChooseFileTypeGroupBox.Controls.Add(this.BibCDRadioButton);
			this.ChooseFileTypeGroupBox.Controls.Add(this.AuthCDRadioButton);
			this.ChooseFileTypeGroupBox.Controls.Add(this.BibRadioButton);
			this.ChooseFileTypeGroupBox.Name = "ChooseFileTypeGroupBox";
			this.ChooseFileTypeGroupBox.TabStop = false;
			// 
			// ZENDATRARadioButton
			// 
			resources.ApplyResources(this.ZENDATRARadioButton, "ZENDATRARadioButton");
			this.ZENDATRARadioButton.Name = "ZENDATRARadioButton";
			this.ZENDATRARadioButton.CheckedChanged += new System.EventHandler(this.ZENDATRARadioButton_CheckedChanged);
			// 
			// MCSCatRadioButton
			// 
			resources.ApplyResources(this.MCSCatRadioButton, "MCSCatRadioButton");
			this.MCSCatRadioButton.Name = "MCSCatRadioButton";
			this.MCSCatRadioButton.CheckedChanged += new System.EventHandler(this.MCSCatRadioButton_CheckedChanged);
			// 
			// AutoBackupButton
			// 
			resources.ApplyResources(this.AutoBackupButton, "AutoBackupButton");
			this.AutoBackupButton.Name = "AutoBackupButton";
			this.AutoBackupButton.Click += new System.EventHandler(this.AutoBackupButton_Click);
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Controls.Add(this.CompactFileButton);
			this.panel2.Controls.Add(this.CreateFileButton);
			this.panel2.Controls.Add(this.SetAuthoButton);
			this.panel2.Controls.Add(this.DeleteFileButton);
			this.panel2.Controls.Add(this.StatisticsButton);
			this.panel2.Controls.Add(this.SetAsDefaultButton);
			this.panel2.Name = "panel2";
			// 
			// CompactFileButton
			// 
			resources.ApplyResources(this.CompactFileButton, "CompactFileButton");
			this.CompactFileButton.Name = "CompactFileButton";
			this.CompactFileButton.Click += new System.EventHandler(this.CompactFileButton_Click);
			// 
			// panel3
			// 
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Controls.Add(this.ConfigurePathsButton);
			this.panel3.Name = "panel3";
			// 
			// panel4
			// 
			resources.ApplyResources(this.panel4, "panel4");
			this.panel4.Controls.Add(this.AutoBackupButton);
			this.panel4.Name = "panel4";
			// 
			// BatchReportsGroupBox
			// 
			resources.ApplyResources(this.BatchReportsGroupBox, "BatchReportsGroupBox");
			this.BatchReportsGroupBox.Controls.Add(this.BatchReportsButton);
			this.BatchReportsGroupBox.Controls.Add(this.LabelsReportCheckBox);
			this.BatchReportsGroupBox.Controls.Add(this.ExportsReportCheckBox);
			this.BatchReportsGroupBox.Controls.Add(this.ActionsReportCheckBox);
			this.BatchReportsGroupBox.Controls.Add(this.SearchesReportCheckBox);
			this.BatchReportsGroupBox.Name = "BatchReportsGroupBox";
			this.BatchReportsGroupBox.TabStop = false;
			// 
			// LabelsReportCheckBox
			// 
			resources.ApplyResources(this.LabelsReportCheckBox, "LabelsReportCheckBox");
			this.LabelsReportCheckBox.Name = "LabelsReportCheckBox";
			this.LabelsReportCheckBox.CheckedChanged += new System.EventHandler(this.ReportChecked_Changed);
			// 
			// ExportsReportCheckBox
			// 
			resources.ApplyResources(this.ExportsReportCheckBox, "ExportsReportCheckBox");
			this.ExportsReportCheckBox.Name = "ExportsReportCheckBox";
			this.ExportsReportCheckBox.CheckedChanged += new System.EventHandler(this.ReportChecked_Changed);
			// 
			// ActionsReportCheckBox
			// 
			resources.ApplyResources(this.ActionsReportCheckBox, "ActionsReportCheckBox");
			this.ActionsReportCheckBox.Name = "ActionsReportCheckBox";
			this.ActionsReportCheckBox.CheckedChanged += new System.EventHandler(this.ReportChecked_Changed);
			// 
			// SearchesReportCheckBox
			// 
			resources.ApplyResources(this.SearchesReportCheckBox, "SearchesReportCheckBox");
			this.SearchesReportCheckBox.Name = "SearchesReportCheckBox";
			this.SearchesReportCheckBox.CheckedChanged += new System.EventHandler(this.ReportChecked_Changed);
			// 
			// LocalFileManagerDlg
			// 
			this.AcceptButton = this.IDOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.IDOK;
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.ChooseFileTypeGroupBox);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.FilesLabel);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.BatchReportsGroupBox);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LocalFileManagerDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Tag = "LocalFileManagerDlg";
			this.Load += new System.EventHandler(this.LocalFileManagerDlg_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.LocalFileManagerDlg_HelpRequested);
			this.panel1.ResumeLayout(false);
			this.ChooseFileTypeGroupBox.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.BatchReportsGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Properties
		/// <summary>
		/// Each of these getters rescans every directory in the kind's path list before returning,
		/// so a read reflects the files on disk at that moment and costs one directory search per
		/// path.
		/// </summary>
		public MyStringCollection BibFiles 
		{
			get
			{
				LoadFiles(m_scBibPaths, ref m_scBibFiles, m_sBibExtension);
				return m_scBibFiles;
			}
		}

		public MyStringCollection AuthFiles 
		{
			get
			{
				LoadFiles(m_scAuthPaths, ref m_scAuthFiles, m_sAuthExtension);
				return m_scAuthFiles;
			}
		}

		public MyStringCollection BibCDFiles 
		{
			get
			{
				LoadFiles(m_scBibCDPaths, ref m_scBibCDFiles, m_sBibCDExtension);
				return m_scBibCDFiles;
			}
		}

		public MyStringCollection AuthCDFiles 
		{
			get
			{
				LoadFiles(m_scAuthCDPaths, ref m_scAuthCDFiles, m_sAuthCDExtension);
				return m_scAuthCDFiles;
			}
		}

		/// <summary>
		/// With its option off, the constructor loads no MCS or ZENDATRA directories, so these
		/// getters scan only directories added later, such as through AddPath.
		/// </summary>
		public MyStringCollection BibMCSFiles
		{
			get
			{
				LoadFiles(m_scBibMCSPaths, ref m_scBibMCSFiles, m_sBibMCSExtension);
				return m_scBibMCSFiles;
			}
		}

		public MyStringCollection BibZENDATRAFiles
		{
			get
			{
				LoadFiles(m_scBibZENDATRAPaths, ref m_scBibZENDATRAFiles, m_sBibZENDATRAExtension);
				return m_scBibZENDATRAFiles;
			}
		}

		/// <summary>
		/// These setters replace the stored path only: they don't mark the matching changed flag,
		/// switch the database's current file or save anything, though SaveSettings writes whatever
		/// value is held when OK is clicked.
		/// </summary>
		public string DefaultBibFile
		{
			get
			{
				return m_sDefaultBib;
			}
			set
			{
				m_sDefaultBib = value;
			}
		}

		public string DefaultAuthFile
		{
			get
			{
				return m_sDefaultAuth;
			}
			set
			{
				m_sDefaultAuth = value;
			}
		}

		public string DefaultBibCDFile
		{
			get
			{
				return m_sDefaultBibCD;
			}
			set
			{
				m_sDefaultBibCD = value;
			}
		}

		public string DefaultAuthCDFile
		{
			get
			{
				return m_sDefaultAuthCD;
			}
			set
			{
				m_sDefaultAuthCD = value;
			}
		}

		public string DefaultBibMCSFile
		{
			get
			{
				return m_sDefaultBibMCS;
			}
			set
			{
				m_sDefaultBibMCS = value;
			}
		}

		public string DefaultBibZENDATRAFile
		{
			get
			{
				return m_sDefaultBibZENDATRA;
			}
			set
			{
				m_sDefaultBibZENDATRA = value;
			}
		}

		/// <summary>
		/// Read by the caller after the dialog closes; see the changed-flag fields for when these
		/// become true.
		/// </summary>
		public bool DefaultBibFileChanged
		{
			get
			{
				return m_bDefaultBibChanged;
			}
		}

		public bool DefaultAuthFileChanged
		{
			get
			{
				return m_bDefaultAuthChanged;
			}
		}
		public bool DefaultBibCDFileChanged
		{
			get
			{
				return m_bDefaultBibCDChanged;
			}
		}

		public bool DefaultAuthCDFileChanged
		{
			get
			{
				return m_bDefaultAuthCDChanged;
			}
		}
		public bool DefaultBibMCSFileChanged
		{
			get
			{
				return m_bDefaultBibMCSChanged;
			}
		}
		public bool DefaultBibZENDATRAFileChanged
		{
			get
			{
				return m_bDefaultBibZENDATRAChanged;
			}
		}

		#endregion // Properties

		/// <summary>
		/// Restores the saved layout and file kind, then fills the list. Each stored integer starts
		/// at -1, so a value is applied only when the settings store returned one that is zero or
		/// more.
		/// </summary>
		private void LocalFileManagerDlg_Load(object sender, System.EventArgs e)
		{
			Utility.StartLogEvent("LocalFileManagerDlg_Load");
			int nHeight = -1;
			int nWidth = -1;
			m_App.m_DialogSettings.GetSetting("LocalFileManagerDlg", "height", ref nHeight);
			m_App.m_DialogSettings.GetSetting("LocalFileManagerDlg", "width", ref nWidth);
			// Size is restored only when both height and width were stored, and the form is
			// centred again because its size changed.
			if(nHeight > -1 && nWidth > -1)
			{
				this.Size = new Size(nWidth, nHeight);
				CenterToParent();
			}
			// Widths are applied per column, so a stored Col0Width without a Col1Width still sets
			// the first column.
			if(listView1.Columns != null && listView1.Columns.Count == NUM_COLUMNS)
			{
				int nCol0Width = -1;
				m_App.m_DialogSettings.GetSetting("LocalFileManagerDlg", "Col0Width", ref nCol0Width);
				if(nCol0Width > -1)
				{
					listView1.Columns[0].Width = nCol0Width;
				}
				
				int nCol1Width = -1;
				m_App.m_DialogSettings.GetSetting("LocalFileManagerDlg", "Col1Width", ref nCol1Width);
				if (nCol1Width > -1)
				{
					listView1.Columns[1].Width = nCol1Width;
				}
			}
			// The optional radio buttons are only switched on here; with an option off they keep
			// whatever enabled and visible state the designer resources gave them.
			if (m_bMCSCatEnabled)
			{
				this.MCSCatRadioButton.Enabled = true;
				this.MCSCatRadioButton.Visible = true;
			}
			if (m_bZENDATRAEnabled)
			{
				this.ZENDATRARadioButton.Enabled = true;
				this.ZENDATRARadioButton.Visible = true;
			}
			
			this.ActiveControl = this.listView1;
			// Unlikely need to support more than 15 points of font here
			// which would cause usability issues
			int nFontSize = (int)m_App.m_Options.RecFontSize;
			if(nFontSize > 15) nFontSize = 15;
			// Only the list view takes the record font; the (int) cast above keeps whole points,
			// and other controls keep the dialog font.
			this.listView1.Font = new Font(m_App.m_Options.RecFontName, (float)nFontSize);

			int nX = 0;
			// GetSetting reports whether FileTypeChosen was stored; with none, m_eRadioChosen
			// stays at eBib and the designer's checked Bib button stands.
			if(m_App.m_DialogSettings.GetSetting("LocalFileManagerDlg", "FileTypeChosen", ref nX))
			{
				// A saved MCS or ZENDATRA choice whose menu option is now off falls back to Bib, so a
				// hidden radio button is never selected.
				if (nX == (int)RadioChosenEnum.eBibMCS && !m_bMCSCatEnabled)
				{
					nX = (int)RadioChosenEnum.eBib;
				}
				if (nX == (int)RadioChosenEnum.eBibZENDATRA && !m_bZENDATRAEnabled)
				{
					nX = (int)RadioChosenEnum.eBib;
				}
				m_eRadioChosen = (RadioChosenEnum)nX;
				// Setting Checked raises CheckedChanged, so choosing a kind other than Bib here
				// already runs that kind's radio handler, which loads its paths and files and
				// fills the list; choosing eBib raises nothing because Bib is already checked.
				SelectFileType(m_eRadioChosen);
			}

			// Load the appropriate paths into the Paths control
			if(BibRadioButton.Checked)
			{
				// Whichever button ends up checked, its kind's paths and files are loaded again
				// here, so the lists are current even when no CheckedChanged handler ran, as with
				// eBib.
				LoadPaths("PathCountBib", "BibPath", Path.GetDirectoryName(m_sDefaultBib), ref m_scBibPaths);
				LoadFiles(m_scBibPaths, ref m_scBibFiles, m_sBibExtension);
			}
			else if(AuthorityRadioButton.Checked)
			{
				LoadPaths("PathCountAuth", "AuthPath", Path.GetDirectoryName(m_sDefaultAuth), ref m_scAuthPaths);
				LoadFiles(m_scAuthPaths, ref m_scAuthFiles, m_sAuthExtension);
			}
			else if (BibCDRadioButton.Checked)
			{
				LoadPaths("PathCountBibCD", "BibCDPath", Path.GetDirectoryName(m_sDefaultBibCD), ref m_scBibCDPaths);
				LoadFiles(m_scBibCDPaths, ref m_scBibCDFiles, m_sBibCDExtension);
			}
			else if (AuthCDRadioButton.Checked)
			{
				LoadPaths("PathCountAuthCD", "AuthCDPath", Path.GetDirectoryName(m_sDefaultAuthCD), ref m_scAuthCDPaths);
				LoadFiles(m_scAuthCDPaths, ref m_scAuthCDFiles, m_sAuthCDExtension);
			}
			else if (MCSCatRadioButton.Checked && m_bMCSCatEnabled)
			{
				LoadPaths("PathCountBibMCS", "BibMCSPath", Path.GetDirectoryName(m_sDefaultBibMCS), ref m_scBibMCSPaths);
				LoadFiles(m_scBibMCSPaths, ref m_scBibMCSFiles, m_sBibMCSExtension);
			}
			else if (ZENDATRARadioButton.Checked && m_bZENDATRAEnabled)
			{
				LoadPaths("PathCountBibZENDATRA", "BibZENDATRAPath", Path.GetDirectoryName(m_sDefaultBibZENDATRA), ref m_scBibZENDATRAPaths);
				LoadFiles(m_scBibZENDATRAPaths, ref m_scBibZENDATRAFiles, m_sBibZENDATRAExtension);
			}
			else
			{
				// Reached when none of the branches above match, for example a hidden optional
				// button left checked while its option is off; forcing Bib keeps the list on a
				// shown kind, and checking it also runs the Bib handler.
				BibRadioButton.Checked = true;
				m_eRadioChosen = RadioChosenEnum.eBib;
				LoadPaths("PathCountBib", "BibPath", Path.GetDirectoryName(m_sDefaultBib), ref m_scBibPaths);
				LoadFiles(m_scBibPaths, ref m_scBibFiles, m_sBibExtension);
			}
			

			// The same embedded icon resource is opened twice, once per image list, and added only
			// when both streams exist; without it rows show no icon, though LoadFilesIntoControl
			// still gives the default row ImageIndex 0.
			Assembly myAssembly = Assembly.GetExecutingAssembly();
			string sResource = "Connex.RedCheck.ico";
			Stream redimage_small = myAssembly.GetManifestResourceStream(sResource);
			Stream redimage_large = myAssembly.GetManifestResourceStream(sResource);
			if (redimage_small != null && redimage_large != null)
			{
				imageListSmall.Images.Add(new Icon(redimage_small));
				imageListLarge.Images.Add(new Icon(redimage_large));
				listView1.LargeImageList = imageListLarge;
				listView1.SmallImageList = imageListSmall;
			}

			// Defaults are read from the settings again before the final fill, so a default set
			// through the DefaultXxxFile properties before showing can be replaced by the stored
			// value here.
			GetDefaultFilesFromDialogSettings();

			// Load the local files into the control
			LoadLocalFilesIntoControl();

			// Flags are cleared last so nothing done while loading counts as a change; only
			// SetAsDefaultButton_Click sets them afterwards.
			m_bDefaultBibChanged = false;
			m_bDefaultAuthChanged = false;
			m_bDefaultBibCDChanged = false;
			m_bDefaultAuthCDChanged = false;
			m_bDefaultBibMCSChanged = false;
			m_bDefaultBibZENDATRAChanged = false;
			EnableButtons();
			Utility.StopLogEvent("LocalFileManagerDlg_Load");
		}

		/// <summary>
		/// Checks exactly one radio button for the given kind and unchecks the rest. Each change of
		/// Checked fires that button's handler, and only the handler of the button turned on does
		/// any loading; a value with no case leaves every button as it was.
		/// </summary>
		private void SelectFileType(RadioChosenEnum eType)
		{
			switch(eType)
			{
				case RadioChosenEnum.eBib:
					BibRadioButton.Checked = true;
					AuthorityRadioButton.Checked = false;
					BibCDRadioButton.Checked = false;
					AuthCDRadioButton.Checked = false;
					MCSCatRadioButton.Checked = false;
					ZENDATRARadioButton.Checked = false;
					break;
				case RadioChosenEnum.eAuth:
					BibRadioButton.Checked = false;
					AuthorityRadioButton.Checked = true;
					BibCDRadioButton.Checked = false;
					AuthCDRadioButton.Checked = false;
					MCSCatRadioButton.Checked = false;
					ZENDATRARadioButton.Checked = false;
					break;
				case RadioChosenEnum.eBibCD:
					BibRadioButton.Checked = false;
					AuthorityRadioButton.Checked = false;
					BibCDRadioButton.Checked = true;
					AuthCDRadioButton.Checked = false;
					MCSCatRadioButton.Checked = false;
					ZENDATRARadioButton.Checked = false;
					break;
				case RadioChosenEnum.eAuthCD:
					BibRadioButton.Checked = false;
					AuthorityRadioButton.Checked = false;
					BibCDRadioButton.Checked = false;
					AuthCDRadioButton.Checked = true;
					MCSCatRadioButton.Checked = false;
					ZENDATRARadioButton.Checked = false;
					break;
				case RadioChosenEnum.eBibMCS:
					BibRadioButton.Checked = false;
					AuthorityRadioButton.Checked = false;
					BibCDRadioButton.Checked = false;
					AuthCDRadioButton.Checked = false;
					MCSCatRadioButton.Checked = true;
					ZENDATRARadioButton.Checked = false;
					break;
				case RadioChosenEnum.eBibZENDATRA:
					BibRadioButton.Checked = false;
					AuthorityRadioButton.Checked = false;
					BibCDRadioButton.Checked = false;
					AuthCDRadioButton.Checked = false;
					MCSCatRadioButton.Checked = false;
					ZENDATRARadioButton.Checked = true;
					break;
			}
		}

		/// <summary>
		/// Reads each kind's default file path from the settings; a null or empty result becomes
		/// the resource-named default file joined to AppDesktop.AppDataPath, so later
		/// Path.GetDirectoryName calls and the row matching in LoadLocalFilesIntoControl get a
		/// non-empty path.
		/// </summary>
		private void GetDefaultFilesFromDialogSettings()
		{
			// Get the default database, if saved
			m_App.m_DialogSettings.GetSetting("LocalFileManagerDlg", "DefaultBibFile", ref m_sDefaultBib);
			if(m_sDefaultBib == null || m_sDefaultBib == "")
			{
				m_sDefaultBib = Path.Combine(AppDesktop.AppDataPath, AppDesktop.m_SystemResourceMgr.GetString("AppDefaultBibLocalFile", AppDesktop.m_ci));
			}

			m_App.m_DialogSettings.GetSetting("LocalFileManagerDlg", "DefaultAuthFile", ref m_sDefaultAuth);
			if(m_sDefaultAuth == null || m_sDefaultAuth == "")
			{
				m_sDefaultAuth = Path.Combine(AppDesktop.AppDataPath, AppDesktop.m_SystemResourceMgr.GetString("AppDefaultAuthLocalFile", AppDesktop.m_ci));
			}

			m_App.m_DialogSettings.GetSetting("LocalFileManagerDlg", "DefaultBibCDFile", ref m_sDefaultBibCD);
			if(m_sDefaultBibCD == null || m_sDefaultBibCD == "")
			{
				m_sDefaultBibCD = Path.Combine(AppDesktop.AppDataPath, AppDesktop.m_SystemResourceMgr.GetString("AppDefaultBibCDLocalFile", AppDesktop.m_ci));
			}
			
			m_App.m_DialogSettings.GetSetting("LocalFileManagerDlg", "DefaultAuthCDFile", ref m_sDefaultAuthCD);
			if(m_sDefaultAuthCD == null || m_sDefaultAuthCD == "")
			{
				m_sDefaultAuthCD = Path.Combine(AppDesktop.AppDataPath, AppDesktop.m_SystemResourceMgr.GetString("AppDefaultAuthCDLocalFile", AppDesktop.m_ci));
			}
			
			m_App.m_DialogSettings.GetSetting("LocalFileManagerDlg", "DefaultBibMCSFile", ref m_sDefaultBibMCS);
			if(m_sDefaultBibMCS == null || m_sDefaultBibMCS == "")
			{
				m_sDefaultBibMCS = Path.Combine(AppDesktop.AppDataPath, AppDesktop.m_SystemResourceMgr.GetString("AppDefaultBibMCSLocalFile", AppDesktop.m_ci));
			}

			m_App.m_DialogSettings.GetSetting("LocalFileManagerDlg", "DefaultBibZENDATRAFile", ref m_sDefaultBibZENDATRA);
			if(m_sDefaultBibZENDATRA == null || m_sDefaultBibZENDATRA == "")
			{
				m_sDefaultBibZENDATRA = Path.Combine(AppDesktop.AppDataPath, AppDesktop.m_SystemResourceMgr.GetString("AppDefaultBibZENDATRALocalFile", AppDesktop.m_ci));
			}
		}

		/// <summary>
		/// Rebuilds the list view for the chosen kind from the cached file list, without rescanning
		/// the disk, then selects, focuses and scrolls to the default file's row. Callers that need
		/// fresh disk contents call LoadFiles first, as the radio handlers do.
		/// </summary>
		private void LoadLocalFilesIntoControl()
		{
			Cursor.Current = Cursors.WaitCursor;
			listView1.Items.Clear();

			string sDefaultFile = "";
			switch(m_eRadioChosen)
			{
				case RadioChosenEnum.eBib:
					LoadFilesIntoControl(m_scBibFiles, LocalFileBase.Type.Bib, m_sDefaultBib);
					sDefaultFile = m_sDefaultBib;
					break;
				case RadioChosenEnum.eAuth:
					LoadFilesIntoControl(m_scAuthFiles, LocalFileBase.Type.Auth, m_sDefaultAuth);
					sDefaultFile = m_sDefaultAuth;
					break;
				case RadioChosenEnum.eBibCD:
					LoadFilesIntoControl(m_scBibCDFiles, LocalFileBase.Type.BibCD, m_sDefaultBibCD);
					sDefaultFile = m_sDefaultBibCD;
					break;
				case RadioChosenEnum.eAuthCD:
					LoadFilesIntoControl(m_scAuthCDFiles, LocalFileBase.Type.AuthCD, m_sDefaultAuthCD);
					sDefaultFile = m_sDefaultAuthCD;
					break;
				case RadioChosenEnum.eBibMCS:
					LoadFilesIntoControl(m_scBibMCSFiles, LocalFileBase.Type.BibMCS, m_sDefaultBibMCS);
					sDefaultFile = m_sDefaultBibMCS;
					break;
				case RadioChosenEnum.eBibZENDATRA:
					LoadFilesIntoControl(m_scBibZENDATRAFiles, LocalFileBase.Type.BibZENDATRA, m_sDefaultBibZENDATRA);
					sDefaultFile = m_sDefaultBibZENDATRA;
					break;
			}
			// Select the default
			string sTempPath = "";
			string sTempFile = "";
			bool bFound = false;
			ListViewItem selectedItem = null;
			listView1.Focus();
			// Directory and file name are compared separately and case-insensitively; for example
			// a default of C:\Data\Cat.db matches a row showing c:\data and CAT.DB.
			foreach(ListViewItem li in listView1.Items)
			{
				sTempPath = li.SubItems[0].Text;
				sTempFile = li.SubItems[1].Text;
				if(sTempPath.ToLower() == Path.GetDirectoryName(sDefaultFile).ToLower() &&
					sTempFile.ToLower() == Path.GetFileName(sDefaultFile).ToLower())
				{
					li.Selected = true;
					selectedItem = li;
					bFound = true;
				}
			}
			// With no matching row nothing is selected and the user is told the default isn't in
			// the list, as happens when the default file isn't present on disk in any searched
			// directory.
			if(bFound)
			{
				int nIndex = listView1.Items.IndexOf(selectedItem);
				listView1.FocusedItem = selectedItem;
				listView1.EnsureVisible(nIndex);
				listView1.Refresh();
			}
			else
			{
				string sTmp = AppDesktop.m_MessageResourceMgr.GetString("LFDefaultNotFoundInList", AppDesktop.m_ci);
				//sTmp might have {0} but not on purpose. Can't use sprintf here or we'll throw exception
				MessageBox.Show(this, sTmp, m_App.AppName);
			}
			// Buttons are re-evaluated because the selection was just rebuilt.
			EnableButtons();
			Cursor.Current = Cursors.Default;

		}

		/// <summary>
		/// Adds one two-column row, directory then file name, per cached file; the row whose full
		/// path equals sDefaultFile, ignoring case, gets image 0 and every other row gets -1.
		/// </summary>
		private void LoadFilesIntoControl(MyStringCollection scFiles, DataLib.LocalFileBase.Type eType, string sDefaultFile)
		{
			int nCount = scFiles.Count;
			
			string sTemp = "";
			for(int i = 0; i < nCount; i++)
			{
				sTemp = scFiles[i];
				string[] astrArray = {Path.GetDirectoryName(sTemp), Path.GetFileName(sTemp)};
				ListViewItem li = new ListViewItem(astrArray);
				if(sTemp.ToLower() == sDefaultFile.ToLower())
				{
					li.ImageIndex = 0;
				}
				else
				{
					li.ImageIndex = -1;
				}
				listView1.Items.Add(li);
			}
		}

		/// <summary>
		/// The four standard kinds are always loaded. MCS and ZENDATRA are loaded only when their option
		/// is on, so otherwise their lists stay empty.
		/// </summary>
		private void LoadPathsAndFiles()
		{
			LoadPaths("PathCountBib", "BibPath", Path.GetDirectoryName(m_sDefaultBib), ref m_scBibPaths);
			LoadPaths("PathCountAuth", "AuthPath", Path.GetDirectoryName(m_sDefaultAuth), ref m_scAuthPaths);
			LoadPaths("PathCountBibCD", "BibCDPath", Path.GetDirectoryName(m_sDefaultBibCD), ref m_scBibCDPaths);
			LoadPaths("PathCountAuthCD", "AuthCDPath", Path.GetDirectoryName(m_sDefaultAuthCD), ref m_scAuthCDPaths);

			LoadFiles(m_scBibPaths, ref m_scBibFiles, m_sBibExtension);
			LoadFiles(m_scAuthPaths, ref m_scAuthFiles, m_sAuthExtension);
			LoadFiles(m_scBibCDPaths, ref m_scBibCDFiles, m_sBibCDExtension);
			LoadFiles(m_scAuthCDPaths, ref m_scAuthCDFiles, m_sAuthCDExtension);

			if (m_bMCSCatEnabled)
			{
				LoadPaths("PathCountBibMCS", "BibMCSPath", Path.GetDirectoryName(m_sDefaultBibMCS), ref m_scBibMCSPaths);
				LoadFiles(m_scBibMCSPaths, ref m_scBibMCSFiles, m_sBibMCSExtension);
			}
			if (m_bZENDATRAEnabled)
			{
				LoadPaths("PathCountBibZENDATRA", "BibZENDATRAPath", Path.GetDirectoryName(m_sDefaultBibZENDATRA), ref m_scBibZENDATRAPaths);
				LoadFiles(m_scBibZENDATRAPaths, ref m_scBibZENDATRAFiles, m_sBibZENDATRAExtension);
			}
		}

		/// <summary>
		/// Rebuilds scPaths from the settings key sCountSection, which holds how many paths were
		/// stored, and the keys sPathSection followed by 0, 1, 2 and so on, skipping empty values
		/// and case-insensitive repeats, then appends sDefPath if absent. Example: PathCountBib 3
		/// with BibPath0 C:\A, BibPath1 c:\a and BibPath2 empty, and default directory C:\B, gives
		/// C:\A then C:\B.
		/// </summary>
		private void LoadPaths(string sCountSection, string sPathSection, string sDefPath, ref MyStringCollection scPaths)
		{
			Utility.StartLogEvent("Local File Manager - LoadPaths from DialogSettings");
			Cursor.Current = Cursors.WaitCursor;
			string sSection = "";
			string sTemp = "";
			int nNumPaths = 0;		
			if(scPaths.Count > 0)
			{
				scPaths.Clear();
			}
			// With a count of 0 the loop reads nothing and only the default directory ends up in
			// the list.
			m_App.m_DialogSettings.GetSetting("LocalFileManagerDlg", sCountSection, ref nNumPaths);
			for(int i = 0; i < nNumPaths; i++)
			{
				sSection = sPathSection + i.ToString();
				m_App.m_DialogSettings.GetSetting("LocalFileManagerDlg", sSection, ref sTemp);
				if(sTemp != null && sTemp != "")
				{
					if(!scPaths.ContainsNoCase(sTemp))
					{
						scPaths.Add(sTemp);
					}
					// Clearing sTemp after each use means a later read that leaves the ref
					// argument untouched can't add the previous path again.
					sTemp = "";
				}
			}

			if(!scPaths.ContainsNoCase(sDefPath))
			{
				scPaths.Add(sDefPath);
			}

			Cursor.Current = Cursors.Default;
			Utility.StopLogEvent("Local File Manager - LoadPaths from DialogSettings");
		}

		/// <summary>
		/// Replaces scFiles with the full path of every file matching "*." plus sExtension in each
		/// directory of scPaths, in path order, dropping case-insensitive repeats. A directory that
		/// can't be searched, such as one that no longer exists, is passed over by the empty catch,
		/// so one bad path doesn't stop the scan of the rest.
		/// </summary>
		private void LoadFiles(StringCollection scPaths, ref MyStringCollection scFiles, string sExtension)
		{
			Utility.StartLogEvent("Local File Manager - LoadFiles");
			Cursor.Current = Cursors.WaitCursor;
			int nCount = scPaths.Count;
			string sDir = "";
			string[] sFiles = null;
			string sTemp = "";
			scFiles.Clear();

			for(int i = 0; i < nCount ; i++)
			{
				sDir = scPaths[i];
				try
				{
					sFiles = Directory.GetFiles(sDir, "*." + sExtension);
					for(int j = 0; j < sFiles.GetLength(0) ; j++)
					{
						sTemp = sFiles[j];
						if(!scFiles.ContainsNoCase(sTemp))
						{
							scFiles.Add(sTemp);
						}
					}
				}
				catch
				{
				}
			}
			Cursor.Current = Cursors.Default;
			Utility.StopLogEvent("Local File Manager - LoadFiles", sExtension);
		}

		/// <summary>
		/// Empties scFiles and fills it again from every directory in scPaths, logged as its own
		/// event around the LoadFiles call.
		/// </summary>
		private void ReloadFiles(MyStringCollection scPaths, ref MyStringCollection scFiles, string sExtension)
		{
			Utility.StartLogEvent("Local File Manager - ReloadFiles");
			scFiles.Clear();
			LoadFiles(scPaths, ref scFiles, sExtension);
			Utility.StopLogEvent("Local File Manager - ReloadFiles");
		}

		/// <summary>
		/// Tag holds "LocalFileManagerDlg" from the designer and serves as the help context key.
		/// </summary>
		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			ClientHelp.ShowContextHelp(this, this.Tag.ToString());
		}

		private void LocalFileManagerDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// Marking the event handled keeps F1 help from also being passed on to the parent
			// form.
			ClientHelp.ShowContextHelp(this, this.Tag.ToString());
			hlpevent.Handled = true;
		}

		/// <summary>
		/// Opens the path editor on the chosen kind's current list and default directory. On OK it
		/// adopts the edited list, rescans files, stores the paths at once rather than waiting for
		/// SaveSettings, and redisplays the list.
		/// </summary>
		private void ConfigurePathsButton_Click(object sender, System.EventArgs e)
		{
			LFConfigurePathsDlg dlg = null;
			string sTemp = "";
			switch (m_eRadioChosen)
			{
				case RadioChosenEnum.eBib:
					dlg = new LFConfigurePathsDlg(m_App, m_scBibPaths, Path.GetDirectoryName(m_sDefaultBib));
					break;
				case RadioChosenEnum.eAuth:
					dlg = new LFConfigurePathsDlg(m_App, m_scAuthPaths, Path.GetDirectoryName(m_sDefaultAuth));
					break;
				case RadioChosenEnum.eBibCD:
					dlg = new LFConfigurePathsDlg(m_App, m_scBibCDPaths, Path.GetDirectoryName(m_sDefaultBibCD));
					break;
				case RadioChosenEnum.eAuthCD:
					dlg = new LFConfigurePathsDlg(m_App, m_scAuthCDPaths, Path.GetDirectoryName(m_sDefaultAuthCD));
					break;
				case RadioChosenEnum.eBibMCS:
					dlg = new LFConfigurePathsDlg(m_App, m_scBibMCSPaths, Path.GetDirectoryName(m_sDefaultBibMCS));
					break;
				case RadioChosenEnum.eBibZENDATRA:
					dlg = new LFConfigurePathsDlg(m_App, m_scBibZENDATRAPaths, Path.GetDirectoryName(m_sDefaultBibZENDATRA));
					break;
			}
			if(dlg.ShowDialog(this) == DialogResult.OK)
			{
				switch (m_eRadioChosen)
				{
					case RadioChosenEnum.eBib:
						m_scBibPaths = dlg.Paths;
						ReloadFiles(m_scBibPaths, ref m_scBibFiles, m_sBibExtension);
						// Stale keys must be deleted before the new count is saved, because
						// DeleteExtraPathSettings reads the old count to know how many keys exist.
						// Example: old count 5 and a new list of 3, so BibPath3 and BibPath4 are
						// deleted, then PathCountBib becomes 3 and BibPath0 to BibPath2 are
						// rewritten.
						DeleteExtraPathSettings("PathCountBib", "BibPath", m_scBibPaths);
						// Save out the number of paths in the new path collection under
						//              'Local File Manager'
						//                 'PathCountBib'...'<number of paths>'
						m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", "PathCountBib", m_scBibPaths.Count);
						// Save out the paths
						//              'Local File Manager'
						//                 'BibPath0' - 'BibPath<number of paths - 1>'
						for(int i = 0; i < m_scBibPaths.Count; i++)
						{
							sTemp = "BibPath" + i.ToString();
							m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", 
								sTemp, 
								m_scBibPaths[i]);
						}
						break;
					case RadioChosenEnum.eAuth:
						m_scAuthPaths = dlg.Paths;
						ReloadFiles(m_scAuthPaths, ref m_scAuthFiles, m_sAuthExtension);
						DeleteExtraPathSettings("PathCountAuth", "AuthPath", m_scAuthPaths);
						// Save out the number of paths in the new path collection under
						//              'Local File Manager'
						//                 'PathCountAuth'...'<number of paths>'
						m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", "PathCountAuth", m_scAuthPaths.Count);
						// Save out the paths
						//              'Local File Manager'
						//                 'AuthPath0' - 'AuthPath<number of paths - 1>'
						for(int i = 0; i < m_scAuthPaths.Count; i++)
						{
							sTemp = "AuthPath" + i.ToString();
							m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", 
								sTemp, 
								m_scAuthPaths[i]);
						}
						break;
					case RadioChosenEnum.eBibCD:
						m_scBibCDPaths = dlg.Paths;
						ReloadFiles(m_scBibCDPaths, ref m_scBibCDFiles, m_sBibCDExtension);
						// The CD and optional kinds follow the Bib sequence with their own key
						// names: rescan, drop keys past the new count, then save the count and
						// each path.
						DeleteExtraPathSettings("PathCountBibCD", "BibCDPath", m_scBibCDPaths);
						m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", "PathCountBibCD", m_scBibCDPaths.Count);
						for(int i = 0; i < m_scBibCDPaths.Count; i++)
						{
							sTemp = "BibCDPath" + i.ToString();
							m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", 
								sTemp, 
								m_scBibCDPaths[i]);
						}
						break;
					case RadioChosenEnum.eAuthCD:
						m_scAuthCDPaths = dlg.Paths;
						ReloadFiles(m_scAuthCDPaths, ref m_scAuthCDFiles, m_sAuthCDExtension);
						DeleteExtraPathSettings("PathCountAuthCD", "AuthCDPath", m_scAuthCDPaths);
						m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", "PathCountAuthCD", m_scAuthCDPaths.Count);
						for(int i = 0; i < m_scAuthCDPaths.Count; i++)
						{
							sTemp = "AuthCDPath" + i.ToString();
							m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", 
								sTemp, 
								m_scAuthCDPaths[i]);
						}
						break;
					case RadioChosenEnum.eBibMCS:
						m_scBibMCSPaths = dlg.Paths;
						ReloadFiles(m_scBibMCSPaths, ref m_scBibMCSFiles, m_sBibMCSExtension);
						DeleteExtraPathSettings("PathCountBibMCS", "BibMCSPath", m_scBibMCSPaths);
						// Save out the number of paths in the new path collection under
						//              'Local File Manager'
						//                 'PathCountBibMCS'...'<number of paths>'
						m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", "PathCountBibMCS", m_scBibMCSPaths.Count);
						// Save out the paths
						//              'Local File Manager'
						//                 'BibMCSPath0' - 'BibMCSPath<number of paths - 1>'
						for(int i = 0; i < m_scBibMCSPaths.Count; i++)
						{
							sTemp = "BibMCSPath" + i.ToString();
							m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", 
								sTemp, 
								m_scBibMCSPaths[i]);
						}
						break;
					case RadioChosenEnum.eBibZENDATRA:
						m_scBibZENDATRAPaths = dlg.Paths;
						ReloadFiles(m_scBibZENDATRAPaths, ref m_scBibZENDATRAFiles, m_sBibZENDATRAExtension);
						DeleteExtraPathSettings("PathCountBibZENDATRA", "BibZENDATRAPath", m_scBibZENDATRAPaths);
						// Save out the number of paths in the new path collection under
						//              'Local File Manager'
						//                 'PathCountBibZENDATRA'...'<number of paths>'
						m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", "PathCountBibZENDATRA", m_scBibZENDATRAPaths.Count);
						// Save out the paths
						//              'Local File Manager'
						//                 'BibZENDATRAPath0' - 'BibZENDATRAPath<number of paths - 1>'
						for(int i = 0; i < m_scBibZENDATRAPaths.Count; i++)
						{
							sTemp = "BibZENDATRAPath" + i.ToString();
							m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", 
								sTemp, 
								m_scBibZENDATRAPaths[i]);
						}
						break;
				}
				// Runs only after OK and only redisplays the lists rebuilt above; a cancelled
				// editor leaves paths, files and settings as they were.
				LoadLocalFilesIntoControl();
			}
		}
		

		/// <summary>
		/// CheckedChanged fires both on the button losing the check and on the one gaining it, so
		/// each radio handler acts only when its own button is now checked.
		/// </summary>
		private void BibRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if(BibRadioButton.Checked)
			{
				m_eRadioChosen = RadioChosenEnum.eBib;
				LoadPaths("PathCountBib", "BibPath", Path.GetDirectoryName(m_sDefaultBib), ref m_scBibPaths);
				LoadFiles(m_scBibPaths, ref m_scBibFiles, m_sBibExtension);
				LoadLocalFilesIntoControl();
				// These two enables are provisional; EnableButtons below recomputes every action
				// button from the selection and kind.
				StatisticsButton.Enabled = true;
				SetAuthoButton.Enabled = true;
				BibRadioButton.Focus();
				// Bib shows and enables the whole batch report group with all four boxes.
				EnableAllReports(true);
				EnableButtons();
			}
		}

		private void AuthorityRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if(AuthorityRadioButton.Checked)
			{
				m_eRadioChosen = RadioChosenEnum.eAuth;
				LoadPaths("PathCountAuth", "AuthPath", Path.GetDirectoryName(m_sDefaultAuth), ref m_scAuthPaths);
				LoadFiles(m_scAuthPaths, ref m_scAuthFiles, m_sAuthExtension);
				LoadLocalFilesIntoControl();
				AuthorityRadioButton.Focus();
				// Authority reports omit Labels: EnableAuthReports hides and disables that box,
				// and BatchReportsButton_Click ignores a disabled box even if it is checked.
				EnableAuthReports();
				EnableButtons();
			}
		}

		private void BibCDRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if(BibCDRadioButton.Checked)
			{
				m_eRadioChosen = RadioChosenEnum.eBibCD;
				LoadPaths("PathCountBibCD", "BibCDPath", Path.GetDirectoryName(m_sDefaultBibCD), ref m_scBibCDPaths);
				LoadFiles(m_scBibCDPaths, ref m_scBibCDFiles, m_sBibCDExtension);
				LoadLocalFilesIntoControl();
				BibCDRadioButton.Focus();
				// CD kinds have no batch reports, so the whole report group is hidden and
				// disabled.
				EnableAllReports(false);
				EnableButtons();
			}
		}

		private void AuthCDRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if(AuthCDRadioButton.Checked)
			{
				m_eRadioChosen = RadioChosenEnum.eAuthCD;
				LoadPaths("PathCountAuthCD", "AuthCDPath", Path.GetDirectoryName(m_sDefaultAuthCD), ref m_scAuthCDPaths);
				LoadFiles(m_scAuthCDPaths, ref m_scAuthCDFiles, m_sAuthCDExtension);
				LoadLocalFilesIntoControl();
				AuthCDRadioButton.Focus();
				EnableAllReports(false);
				EnableButtons();
			}
		}

		private void MCSCatRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if(MCSCatRadioButton.Checked)
			{
				m_eRadioChosen = RadioChosenEnum.eBibMCS;
				LoadPaths("PathCountBibMCS", "BibMCSPath", Path.GetDirectoryName(m_sDefaultBibMCS), ref m_scBibMCSPaths);
				LoadFiles(m_scBibMCSPaths, ref m_scBibMCSFiles, m_sBibMCSExtension);
				LoadLocalFilesIntoControl();
				MCSCatRadioButton.Focus();
				// MCS and ZENDATRA show the full report group, like Bib.
				EnableAllReports(true);
				EnableButtons();
			}
		}

		private void ZENDATRARadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			if(ZENDATRARadioButton.Checked)
			{
				m_eRadioChosen = RadioChosenEnum.eBibZENDATRA;
				LoadPaths("PathCountBibZENDATRA", "BibZENDATRAPath", Path.GetDirectoryName(m_sDefaultBibZENDATRA), ref m_scBibZENDATRAPaths);
				LoadFiles(m_scBibZENDATRAPaths, ref m_scBibZENDATRAFiles, m_sBibZENDATRAExtension);
				LoadLocalFilesIntoControl();
				ZENDATRARadioButton.Focus();
				EnableAllReports(true);
				EnableButtons();
			}
		}
		
		/// <summary>
		/// MCS and ZENDATRA defaults and paths are written only while their option is on, so when it is
		/// off their stored values stay untouched.
		/// </summary>
		private void SaveSettings()
		{
			Cursor.Current = Cursors.WaitCursor;
			string sTemp="";
			m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", "DefaultBibFile", m_sDefaultBib);
			m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", "DefaultAuthFile", m_sDefaultAuth);
			m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", "DefaultBibCDFile", m_sDefaultBibCD);
			m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", "DefaultAuthCDFile", m_sDefaultAuthCD);
			if (m_bMCSCatEnabled)
			{
				m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", "DefaultBibMCSFile", m_sDefaultBibMCS);
			}
			if (m_bZENDATRAEnabled)
			{
				m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", "DefaultBibZENDATRAFile", m_sDefaultBibZENDATRA);
			}

			//Save Bib Paths
			DeleteExtraPathSettings("PathCountBib", "BibPath", m_scBibPaths);
			// Each block deletes keys past the new count before overwriting the count, the same
			// order ConfigurePathsButton_Click uses.
			m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", "PathCountBib", m_scBibPaths.Count);
			for(int i = 0; i < m_scBibPaths.Count; i++)
			{
				sTemp = "BibPath" + i.ToString();
				m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", 
					sTemp, 
					m_scBibPaths[i]);
			}

			//Save Auth Paths
			DeleteExtraPathSettings("PathCountAuth", "AuthPath", m_scAuthPaths);
			m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", "PathCountAuth", m_scAuthPaths.Count);
			for(int i = 0; i < m_scAuthPaths.Count; i++)
			{
				sTemp = "AuthPath" + i.ToString();
				m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", 
					sTemp, 
					m_scAuthPaths[i]);
			}

			//Save Bib CD Paths
			DeleteExtraPathSettings("PathCountBibCD", "BibCDPath", m_scBibCDPaths);
			m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", "PathCountBibCD", m_scBibCDPaths.Count);
			for(int i = 0; i < m_scBibCDPaths.Count; i++)
			{
				sTemp = "BibCDPath" + i.ToString();
				m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", 
					sTemp, 
					m_scBibCDPaths[i]);
			}

			//Save Auth CD Paths
			DeleteExtraPathSettings("PathCountAuthCD", "AuthCDPath", m_scAuthCDPaths);
			m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", "PathCountAuthCD", m_scAuthCDPaths.Count);
			for(int i = 0; i < m_scAuthCDPaths.Count; i++)
			{
				sTemp = "AuthCDPath" + i.ToString();
				m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", 
					sTemp, 
					m_scAuthCDPaths[i]);
			}

			if (m_bMCSCatEnabled)
			{
				//Save MCS Paths
				DeleteExtraPathSettings("PathCountBibMCS", "BibMCSPath", m_scBibMCSPaths);
				m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", "PathCountBibMCS", m_scBibMCSPaths.Count);
				for(int i = 0; i < m_scBibMCSPaths.Count; i++)
				{
					sTemp = "BibMCSPath" + i.ToString();
					m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", 
						sTemp, 
						m_scBibMCSPaths[i]);
				}
			}
			if (m_bZENDATRAEnabled)
			{
				//Save ZENDATRA Paths
				DeleteExtraPathSettings("PathCountBibZENDATRA", "BibZENDATRAPath", m_scBibZENDATRAPaths);
				m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", "PathCountBibZENDATRA", m_scBibZENDATRAPaths.Count);
				for(int i = 0; i < m_scBibZENDATRAPaths.Count; i++)
				{
					sTemp = "BibZENDATRAPath" + i.ToString();
					m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", 
						sTemp, 
						m_scBibZENDATRAPaths[i]);
				}
			}

			// The kind is stored as its enum number; Load reads it back and falls back to Bib if
			// the matching option has since been turned off.
			m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", "FileTypeChosen", (int)m_eRadioChosen);
			// Size and column widths are stored for Load to restore; the widths are saved only
			// while the list view has exactly NUM_COLUMNS columns.
			m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", "height", this.Size.Height);
			m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", "width", this.Size.Width);
			if(listView1.Columns != null && listView1.Columns.Count == NUM_COLUMNS)
			{
				m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", "Col0Width", listView1.Columns[0].Width);
				m_App.m_DialogSettings.SaveSetting("LocalFileManagerDlg", "Col1Width", listView1.Columns[1].Width);
			}

			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Deletes the keys sPathSection plus each index from scPaths.Count up to the stored count
		/// minus one; when the stored count is not larger than the list, for example 2 stored and 2
		/// listed, nothing is deleted.
		/// </summary>
		private void DeleteExtraPathSettings(string sPathCountSection, string sPathSection, StringCollection scPaths)
		{
			int nNumPaths = 0;
			string sTemp = "";
			// See how many paths have been saved to the settings file
			m_App.m_DialogSettings.GetSetting("LocalFileManagerDlg", sPathCountSection, ref nNumPaths);
			if(nNumPaths > scPaths.Count)
			{
				// Delete the settings that won't be used anymore
				for(int i = scPaths.Count; i < nNumPaths; i++)
				{
					sTemp = sPathSection + i.ToString();
					m_App.m_DialogSettings.DeleteSetting("LocalFileManagerDlg", sTemp);
				}
			}
		}

		private void IDOK_Click(object sender, System.EventArgs e)
		{
			// The button's DialogResult of OK closes the form after this handler returns, so
			// settings are written before the caller reads the properties.
			SaveSettings();
		}

		/// <summary>
		/// Only the Bib, Authority, MCS and ZENDATRA kinds have login details. A CD kind falls through
		/// with no effect, and EnableButtons disables this button for them.
		/// </summary>
		private void SetAuthoButton_Click(object sender, System.EventArgs e)
		{
			string sTemp = "";
			string sTemp2 = "";
			string sFile = SelectedFileName();
			LFSetAuthoPasswordDlg dlg = null;
			switch (m_eRadioChosen)
			{
				case RadioChosenEnum.eBib:
					// The file's current login values are read and prefilled in the dialog, and
					// written back to the same full path only when the dialog returns OK.
					m_App.m_LocalDbUI.m_LocalDBBib.GetAuthenticationInfo(sFile, out sTemp, out sTemp2);
					dlg = new LFSetAuthoPasswordDlg(m_App, sTemp, sTemp2);
					if (dlg.ShowDialog(this) == DialogResult.OK)
					{
						Cursor.Current = Cursors.WaitCursor;
						m_App.m_LocalDbUI.m_LocalDBBib.SetAuthenticationInfo(sFile, dlg.Autho, dlg.Password);
						Cursor.Current = Cursors.Default;
					}
					break;
				case RadioChosenEnum.eAuth:
					m_App.m_LocalDbUI.m_LocalDBAuth.GetAuthenticationInfo(sFile, out sTemp, out sTemp2);
					dlg = new LFSetAuthoPasswordDlg(m_App, sTemp, sTemp2);
					if (dlg.ShowDialog(this) == DialogResult.OK)
					{
						Cursor.Current = Cursors.WaitCursor;
						m_App.m_LocalDbUI.m_LocalDBAuth.SetAuthenticationInfo(sFile, dlg.Autho, dlg.Password);
						Cursor.Current = Cursors.Default;
					}
					break;
				case RadioChosenEnum.eBibMCS:
					m_App.m_LocalDbUI.m_LocalDBBibMCS.GetAuthenticationInfo(sFile, out sTemp, out sTemp2);
					dlg = new LFSetAuthoPasswordDlg(m_App, sTemp, sTemp2);
					if (dlg.ShowDialog(this) == DialogResult.OK)
					{
						Cursor.Current = Cursors.WaitCursor;
						m_App.m_LocalDbUI.m_LocalDBBibMCS.SetAuthenticationInfo(sFile, dlg.Autho, dlg.Password);
						Cursor.Current = Cursors.Default;
					}
					break;
				case RadioChosenEnum.eBibZENDATRA:
					m_App.m_LocalDbUI.m_LocalDBBibZENDATRA.GetAuthenticationInfo(sFile, out sTemp, out sTemp2);
					dlg = new LFSetAuthoPasswordDlg(m_App, sTemp, sTemp2);
					if (dlg.ShowDialog(this) == DialogResult.OK)
					{
						Cursor.Current = Cursors.WaitCursor;
						m_App.m_LocalDbUI.m_LocalDBBibZENDATRA.SetAuthenticationInfo(sFile, dlg.Autho, dlg.Password);
						Cursor.Current = Cursors.Default;
					}
					break;
			}
		}

		/// <summary>
		/// Adds a directory to a kind's search list unless already present ignoring case, and
		/// rescans that kind's files either way. The list view isn't refreshed and nothing is saved
		/// here; the directory reaches the settings through SaveSettings. Returns false, changing
		/// nothing, for a type with no case.
		/// </summary>
		public bool AddPath(string sDirectory, LocalFileBase.Type localFileType)
		{
			bool bRet = true;
			switch(localFileType)
			{
				case LocalFileBase.Type.Bib:
					if(!m_scBibPaths.ContainsNoCase(sDirectory))
					{
						m_scBibPaths.Add(sDirectory);
					}
					LoadFiles(m_scBibPaths, ref m_scBibFiles, m_sBibExtension);
					break;
				case LocalFileBase.Type.Auth:
					if(!m_scAuthPaths.ContainsNoCase(sDirectory))
					{
						m_scAuthPaths.Add(sDirectory);
					}
					LoadFiles(m_scAuthPaths, ref m_scAuthFiles, m_sAuthExtension);
					break;
				case LocalFileBase.Type.BibCD:
					if(!m_scBibCDPaths.ContainsNoCase(sDirectory))
					{
						m_scBibCDPaths.Add(sDirectory);
					}
					LoadFiles(m_scBibCDPaths, ref m_scBibCDFiles, m_sBibCDExtension);
					break;
				case LocalFileBase.Type.AuthCD:
					if(!m_scAuthCDPaths.ContainsNoCase(sDirectory))
					{
						m_scAuthCDPaths.Add(sDirectory);
					}
					LoadFiles(m_scAuthCDPaths, ref m_scAuthCDFiles, m_sAuthCDExtension);
					break;
				case LocalFileBase.Type.BibMCS:
					if(!m_scBibMCSPaths.ContainsNoCase(sDirectory))
					{
						m_scBibMCSPaths.Add(sDirectory);
					}
					LoadFiles(m_scBibMCSPaths, ref m_scBibMCSFiles, m_sBibMCSExtension);
					break;
				case LocalFileBase.Type.BibZENDATRA:
					if(!m_scBibZENDATRAPaths.ContainsNoCase(sDirectory))
					{
						m_scBibZENDATRAPaths.Add(sDirectory);
					}
					LoadFiles(m_scBibZENDATRAPaths, ref m_scBibZENDATRAFiles, m_sBibZENDATRAExtension);
					break;
				default:
					bRet = false;
					break;
			}
			return bRet;
		}

		/// <summary>
		/// Strips any trailing run of sDbExt and sFileTypeExt extensions from the file name,
		/// however many and in any order, then appends sFileTypeExt followed by sDbExt. Example
		/// with .bib and .db: cat.bib.db loses .db then .bib to leave cat, while cat.txt keeps
		/// .txt, giving cat.bib.db and cat.txt.bib.db.
		/// </summary>
		private void FixUpExtension(ref string sFullPath, string sFileTypeExt, string sDbExt)
		{
			bool bDone = false;
			string sPath = Path.GetDirectoryName(sFullPath);
			string sFile = Path.GetFileName(sFullPath);
			string sExt = Path.GetExtension(sFile);
			while(!bDone)
			{
				// Only the name's extension is lowered, so both arguments must be lower case, as
				// every caller passes them; the loop ends once an extension matches neither,
				// including the empty extension of a bare name.
				if(sExt.ToLower() == sDbExt || sExt.ToLower() == sFileTypeExt)
				{
					sFile = Path.GetFileNameWithoutExtension(sFile);
					sExt = Path.GetExtension(sFile);
				}
				else
				{
					bDone = true;
				}
			}
			sFullPath = Path.Combine(sPath, sFile + sFileTypeExt + sDbExt);
		}

		/// <summary>
		/// Asks for a new file name, normalises its extensions, has the local database layer create
		/// the file, and records it in the chosen kind's file list, adding a newly seen directory
		/// to the path list for SaveSettings to store later. Any exception is shown to the user,
		/// and the list view is rebuilt afterwards whether or not a file was made.
		/// </summary>
		private void CreateFileButton_Click(object sender, System.EventArgs e)
		{
			bool bRet = false;
			string sFullPath = "";
			string sDir = "";
			string sNotInPath = AppDesktop.m_MessageResourceMgr.GetString("LocalDBDirectoryNotInPathsPrompt", 
				AppDesktop.m_ci);
			OpenFileDialog openFileDlg = new OpenFileDialog();
			// CheckFileExists off lets the user type a name that doesn't exist yet, and
			// AddExtension off leaves all suffixing to FixUpExtension.
			openFileDlg.CheckFileExists = false;
			openFileDlg.DefaultExt = "db";
			openFileDlg.Filter = "";						
			openFileDlg.Title = "Open";
			openFileDlg.FileName = "";
			openFileDlg.AddExtension = false;
			try
			{
				switch(m_eRadioChosen)
				{
					case RadioChosenEnum.eBib:				
						openFileDlg.Filter = AppDesktop.m_MessageResourceMgr.GetString("LocalBibFileFilter",
							AppDesktop.m_ci);
						openFileDlg.InitialDirectory = Path.GetDirectoryName(m_sDefaultBib);
						if(openFileDlg.ShowDialog(this) == DialogResult.OK)
						{
							sFullPath = openFileDlg.FileName;
							FixUpExtension(ref sFullPath, ".bib" , ".db");
							sDir = Path.GetDirectoryName(sFullPath);
							bRet = m_App.m_LocalDbUI.CreateLocalFile(LocalFileBase.Type.Bib, sFullPath, true);
							if(bRet)
							{
								// For a known directory the new path is added directly; for a new
								// directory the rescan below replaces this list with a fresh scan
								// of every path.
								m_scBibFiles.Add(sFullPath);
								if(!m_scBibPaths.ContainsNoCase(sDir))
								{
									m_scBibPaths.Add(sDir);
									LoadFiles(m_scBibPaths, ref m_scBibFiles, m_sBibExtension);
								}
							}
						}
						break;
					case RadioChosenEnum.eAuth:
						openFileDlg.Filter = AppDesktop.m_MessageResourceMgr.GetString("LocalAuthFileFilter",
							AppDesktop.m_ci);
						openFileDlg.InitialDirectory = Path.GetDirectoryName(m_sDefaultAuth);
						if(openFileDlg.ShowDialog(this) == DialogResult.OK)
						{
							sFullPath = openFileDlg.FileName;
							FixUpExtension(ref sFullPath, ".auth" , ".db");
							sDir = Path.GetDirectoryName(sFullPath);
							bRet = m_App.m_LocalDbUI.CreateLocalFile(LocalFileBase.Type.Auth, sFullPath, true);
							if(bRet)
							{
								m_scAuthFiles.Add(sFullPath);
								if(!m_scAuthPaths.ContainsNoCase(sDir))
								{
									m_scAuthPaths.Add(sDir);
									LoadFiles(m_scAuthPaths, ref m_scAuthFiles, m_sAuthExtension);
								}
							}
						}
						break;
					case RadioChosenEnum.eBibCD:
						openFileDlg.Filter = AppDesktop.m_MessageResourceMgr.GetString("LocalBibCDFileFilter",
							AppDesktop.m_ci);
						openFileDlg.InitialDirectory = Path.GetDirectoryName(m_sDefaultBibCD);
						if(openFileDlg.ShowDialog(this) == DialogResult.OK)
						{
							sFullPath = openFileDlg.FileName;
							FixUpExtension(ref sFullPath, ".bibcd" , ".db");
							sDir = Path.GetDirectoryName(sFullPath);
							bRet = m_App.m_LocalDbUI.CreateLocalFile(LocalFileBase.Type.BibCD, sFullPath, true);
							if(bRet)
							{
								m_scBibCDFiles.Add(sFullPath);
								if(!m_scBibCDPaths.ContainsNoCase(sDir))
								{
									m_scBibCDPaths.Add(sDir);
									LoadFiles(m_scBibCDPaths, ref m_scBibCDFiles, m_sBibCDExtension);
								}
							}
						}
						break;
					case RadioChosenEnum.eAuthCD:
						openFileDlg.Filter = AppDesktop.m_MessageResourceMgr.GetString("LocalAuthCDFileFilter",
							AppDesktop.m_ci);
						openFileDlg.InitialDirectory = Path.GetDirectoryName(m_sDefaultAuthCD);
						if(openFileDlg.ShowDialog(this) == DialogResult.OK)
						{
							sFullPath = openFileDlg.FileName;
							FixUpExtension(ref sFullPath, ".authcd", ".db");
							sDir = Path.GetDirectoryName(sFullPath);
							bRet = m_App.m_LocalDbUI.CreateLocalFile(LocalFileBase.Type.AuthCD, sFullPath, true);
							if(bRet)
							{
								m_scAuthCDFiles.Add(sFullPath);
								if(!m_scAuthCDPaths.ContainsNoCase(sDir))
								{
									m_scAuthCDPaths.Add(sDir);
									LoadFiles(m_scAuthCDPaths, ref m_scAuthCDFiles, m_sAuthCDExtension);
								}
							}
						}
						break;					
					case RadioChosenEnum.eBibMCS:
						// MCS and ZENDATRA files can be created only while their option is on.
						// Otherwise this kind does nothing.
						if (m_bMCSCatEnabled)
						{
							openFileDlg.Filter = AppDesktop.m_MessageResourceMgr.GetString("LocalBibMCSFileFilter",
								AppDesktop.m_ci);
							openFileDlg.InitialDirectory = Path.GetDirectoryName(m_sDefaultBibMCS);
							if(openFileDlg.ShowDialog(this) == DialogResult.OK)
							{
								sFullPath = openFileDlg.FileName;
								FixUpExtension(ref sFullPath, ".bibmcs" , ".db");
								sDir = Path.GetDirectoryName(sFullPath);
								bRet = m_App.m_LocalDbUI.CreateLocalFile(LocalFileBase.Type.BibMCS, sFullPath, true);
								if(bRet)
								{
									m_scBibMCSFiles.Add(sFullPath);
									if(!m_scBibMCSPaths.ContainsNoCase(sDir))
									{
										m_scBibMCSPaths.Add(sDir);
										LoadFiles(m_scBibMCSPaths, ref m_scBibMCSFiles, m_sBibMCSExtension);
									}
								}
							}
						}
						break;
					case RadioChosenEnum.eBibZENDATRA:
						if (m_bZENDATRAEnabled)
						{
							openFileDlg.Filter = AppDesktop.m_MessageResourceMgr.GetString("LocalBibZENDATRAFileFilter",
								AppDesktop.m_ci);
							openFileDlg.InitialDirectory = Path.GetDirectoryName(m_sDefaultBibZENDATRA);
							if(openFileDlg.ShowDialog(this) == DialogResult.OK)
							{
								sFullPath = openFileDlg.FileName;
								FixUpExtension(ref sFullPath, ".bibhpb" , ".db");
								sDir = Path.GetDirectoryName(sFullPath);
								bRet = m_App.m_LocalDbUI.CreateLocalFile(LocalFileBase.Type.BibZENDATRA, sFullPath, true);
								if(bRet)
								{
									m_scBibZENDATRAFiles.Add(sFullPath);
									if(!m_scBibZENDATRAPaths.ContainsNoCase(sDir))
									{
										m_scBibZENDATRAPaths.Add(sDir);
										LoadFiles(m_scBibZENDATRAPaths, ref m_scBibZENDATRAFiles, m_sBibZENDATRAExtension);
									}
								}
							}
						}
						break;
				}

				//Record Macro Commands:                 
				if(bRet && m_App.m_Oml != null && m_App.m_Oml.Recording == 1 )//1 is active recording
				{
					// Only after a successful create, recording is unpaused and a CreateLocalFile
					// cookie carrying the final full path is raised through the application's
					// macro event.
					m_App.m_RecordManager.MacroRecordingPaused = false;
					MacroCookie cookie = new MacroCookie("CreateLocalFile", null);

					cookie.AddParameter(sFullPath, MacroCookie.Type.String);

					MacroEventArgs eventArgs = new MacroEventArgs(cookie);
					m_App.m_MacroEvent((object)this, eventArgs);
				}//Macro Recording
			}
			catch(Exception ex)
			{
				Utility.DisplayExceptionMsg(ex, m_App);
			}
			LoadLocalFilesIntoControl();
		}

		/// <summary>
		/// Returns the selected row's full path, joined from the directory and file-name sub-items,
		/// or an empty string unless exactly one row is selected. User column reordering changes
		/// display order only, so sub-item 0 stays the directory.
		/// </summary>
		private string SelectedFileName()
		{
			string sRet = "";

			ListView.SelectedListViewItemCollection items = listView1.SelectedItems;
			if(items.Count == 1)
			{
				sRet = System.IO.Path.Combine(items[0].SubItems[0].Text, items[0].SubItems[1].Text);
			}

			return sRet;
		}

		/// <summary>
		/// Refuses to delete the file the kind's database object reports as its current default,
		/// compared ignoring case, then asks for confirmation, deletes from disk and removes the
		/// row and the cached entry. The check uses CurrentDefault from the database object, not
		/// this dialog's default fields.
		/// </summary>
		private void DeleteFileButton_Click(object sender, System.EventArgs e)
		{
			int nIndex = listView1.SelectedIndices[0];
			string sFile = SelectedFileName();
			if(sFile != "")
			{
				string sDefault = "";
				switch(m_eRadioChosen)
				{
					case RadioChosenEnum.eBib:
						sDefault = m_App.m_LocalDbUI.m_LocalDBBib.CurrentDefault;
						break;
					case RadioChosenEnum.eAuth:
						sDefault = m_App.m_LocalDbUI.m_LocalDBAuth.CurrentDefault;
						break;
					case RadioChosenEnum.eBibCD:
						sDefault = m_App.m_LocalDbUI.m_LocalDBBibCD.CurrentDefault;
						break;
					case RadioChosenEnum.eAuthCD:
						sDefault = m_App.m_LocalDbUI.m_LocalDBAuthCD.CurrentDefault;
						break;
					case RadioChosenEnum.eBibMCS:
						sDefault = m_App.m_LocalDbUI.m_LocalDBBibMCS.CurrentDefault;
						break;
					case RadioChosenEnum.eBibZENDATRA:
						sDefault = m_App.m_LocalDbUI.m_LocalDBBibZENDATRA.CurrentDefault;
						break;
				}
				if(String.Compare(sFile, sDefault, true) == 0)
				{
					string sTmp = AppDesktop.m_MessageResourceMgr.GetString("LFNoDeleteDefault", AppDesktop.m_ci);
					MessageBox.Show(this, sTmp, m_App.AppName);
					return;
				}

				string sPrompt = AppDesktop.m_MessageResourceMgr.GetString("LFDeleteIsPermanantPrompt", AppDesktop.m_ci);
				if(MessageBox.Show(this,
					sPrompt , m_App.AppName, MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					try
					{
						// If File.Delete throws, the row and cached entry stay and the error is
						// shown.
						File.Delete(sFile);
						listView1.Items.RemoveAt(nIndex);
						switch(m_eRadioChosen)
						{
							case RadioChosenEnum.eBib:
								m_scBibFiles.RemoveNoCase(sFile);
								break;
							case RadioChosenEnum.eAuth:
								m_scAuthFiles.RemoveNoCase(sFile);
								break;
							case RadioChosenEnum.eBibCD:
								m_scBibCDFiles.RemoveNoCase(sFile);
								break;
							case RadioChosenEnum.eAuthCD:
								m_scAuthCDFiles.RemoveNoCase(sFile);
								break;
							case RadioChosenEnum.eBibMCS:
								m_scBibMCSFiles.RemoveNoCase(sFile);
								break;
							case RadioChosenEnum.eBibZENDATRA:
								m_scBibZENDATRAFiles.RemoveNoCase(sFile);
								break;
						}
						// Keeps a selection near the deleted row: the row that moved into its
						// index, or the new last row when the deleted one was last. Example:
						// deleting index 3 of 4 rows leaves 3 rows, so index 2 is selected.
						if(nIndex < listView1.Items.Count)
						{
							listView1.Items[nIndex].Selected = true;
						}
						else
						{
							if(listView1.Items.Count > 0)
							{
								listView1.Items[listView1.Items.Count-1].Selected = true;
							}
						}
						EnableButtons();
					}
					catch(Exception ex)
					{
						Utility.DisplayExceptionMsg(ex, m_App);
					}
				}
			}
		}

		/// <summary>
		/// Double-clicking a row makes it the default.
		/// </summary>
		private void listView1_DoubleClick(object sender, System.EventArgs e)
		{
			SetAsDefaultButton_Click(sender, e);
		}

		/// <summary>
		/// SwitchFiles on the kind's database object does the switch; only when it returns true
		/// does the dialog adopt the new default and set its changed flag. The list is rebuilt
		/// either way so the check icon and selection follow the default.
		/// </summary>
		private void SetAsDefaultButton_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			string sCurFile = SelectedFileName();
			if(sCurFile != "")
			{
				switch(m_eRadioChosen)
				{
					case RadioChosenEnum.eBib:
						if(m_App.m_LocalDbUI.m_LocalDBBib.SwitchFiles(sCurFile, true))
						{
							m_sDefaultBib = sCurFile;
							m_bDefaultBibChanged = true;
						}
						break;
					case RadioChosenEnum.eAuth:
						if(m_App.m_LocalDbUI.m_LocalDBAuth.SwitchFiles(sCurFile, true))
						{
							m_sDefaultAuth = sCurFile;
							m_bDefaultAuthChanged = true;
						}
						break;
					case RadioChosenEnum.eBibCD:
						if(m_App.m_LocalDbUI.m_LocalDBBibCD.SwitchFiles(sCurFile, true))
						{
							m_sDefaultBibCD = sCurFile;
							m_bDefaultBibCDChanged = true;
						}
						break;
					case RadioChosenEnum.eAuthCD:
						if(m_App.m_LocalDbUI.m_LocalDBAuthCD.SwitchFiles(sCurFile, true))
						{
							m_sDefaultAuthCD = sCurFile;
							m_bDefaultAuthCDChanged = true;
						}
						break;
					case RadioChosenEnum.eBibMCS:
						if(m_App.m_LocalDbUI.m_LocalDBBibMCS.SwitchFiles(sCurFile, true))
						{
							m_sDefaultBibMCS = sCurFile;
							m_bDefaultBibMCSChanged = true;
						}
						break;
					case RadioChosenEnum.eBibZENDATRA:
						if(m_App.m_LocalDbUI.m_LocalDBBibZENDATRA.SwitchFiles(sCurFile, true))
						{
							m_sDefaultBibZENDATRA = sCurFile;
							m_bDefaultBibZENDATRAChanged = true;
						}
						break;
				}
			}
			LoadLocalFilesIntoControl();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// MCS files share the Bib statistics dialog, ZENDATRA has its own, and the CD kinds show none.
		/// </summary>
		private void StatisticsButton_Click(object sender, System.EventArgs e)
		{
			if(SelectedFileName() != "")
			{
				switch(m_eRadioChosen)
				{
					case RadioChosenEnum.eBib:
					case RadioChosenEnum.eBibMCS:
						m_App.LaunchLFBibStatisticsDlg(SelectedFileName(), true);
						break;
					case RadioChosenEnum.eBibZENDATRA:
						m_App.LaunchLFHPBStatisticsDlg(SelectedFileName(), true);
						break;
					case RadioChosenEnum.eAuth:
						m_App.LaunchLFAuthStatisticsDlg(SelectedFileName(), true);
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Recomputes every action button from the selection, the chosen kind and the report boxes;
		/// later steps override earlier ones, so their order matters.
		/// </summary>
		private void EnableButtons()
		{
			if(listView1.SelectedItems.Count == 0)
			{
				StatisticsButton.Enabled = false;
				BatchReportsButton.Enabled = false;
				SetAuthoButton.Enabled = false;
				SetAsDefaultButton.Enabled = false;
				DeleteFileButton.Enabled = false;
				CompactFileButton.Enabled = false;
			}
			else
			{
				StatisticsButton.Enabled = true;
				BatchReportsButton.Enabled = true;
				SetAuthoButton.Enabled = true;
				DeleteFileButton.Enabled = true;
				SetAsDefaultButton.Enabled = true;
				CompactFileButton.Enabled = true;

				string sTemp = SelectedFileName();
				// With the kind's default row selected, Delete and Set As Default are turned off,
				// since the default can't be deleted and is already the default.
				if(((m_eRadioChosen == RadioChosenEnum.eBib) && (m_sDefaultBib == sTemp)) ||
					((m_eRadioChosen == RadioChosenEnum.eAuth) && (m_sDefaultAuth == sTemp)) ||
					((m_eRadioChosen == RadioChosenEnum.eBibCD) && (m_sDefaultBibCD == sTemp)) ||
					((m_eRadioChosen == RadioChosenEnum.eAuthCD) && (m_sDefaultAuthCD == sTemp)) ||
					((m_eRadioChosen == RadioChosenEnum.eBibMCS) && (m_sDefaultBibMCS == sTemp)) ||
					((m_eRadioChosen == RadioChosenEnum.eBibZENDATRA) && (m_sDefaultBibZENDATRA == sTemp)))
				{
					DeleteFileButton.Enabled = false;
					SetAsDefaultButton.Enabled = false;
				}
				

			}
			// CD kinds get no statistics or login details, whatever the selection.
			if(m_eRadioChosen == RadioChosenEnum.eBibCD || m_eRadioChosen == RadioChosenEnum.eAuthCD)
			{
				StatisticsButton.Enabled = false;
				SetAuthoButton.Enabled = false;
			}
			if(m_eRadioChosen == RadioChosenEnum.eBibMCS)
			{
				//This operation not supported yet
				StatisticsButton.Enabled = false;
			}


			// BatchReportsButton's final state depends only on how many report boxes are checked,
			// hidden or disabled ones included: 0 turns it off and 1 to 4 turn it on, whatever was
			// set above.
			int count = 0;
			if ( this.SearchesReportCheckBox.Checked )
			{
				count += 1;
			}
			if ( this.ActionsReportCheckBox.Checked )
			{
				count += 1;
			}
			if ( this.ExportsReportCheckBox.Checked )
			{
				count += 1;
			}
			if ( this.LabelsReportCheckBox.Checked )
			{
				count += 1;
			}

			if ( count > 0 )
			{
				this.BatchReportsButton.Enabled = true;
			}
			else
			{
				this.BatchReportsButton.Enabled= false;
			}

		}

		private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			EnableButtons();
		}

		private void AutoBackupButton_Click(object sender, System.EventArgs e)
		{
			LFAutoBackupDlg dlg = new LFAutoBackupDlg(m_App);
			dlg.ShowDialog(this);			
		}

		/// <summary>
		/// Each header click flips the sort direction, whichever column was clicked, then sorts
		/// with UtilityLib's comparer built for the clicked column index.
		/// </summary>
		private void listView1_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			if(listView1.Sorting == SortOrder.Ascending)
			{
				listView1.Sorting = SortOrder.Descending;
			}
			else
			{
				listView1.Sorting = SortOrder.Ascending;
			}
			listView1.ListViewItemSorter = new UtilityLib.ListViewItemComparer(e.Column);
			this.listView1.Sort();	
		}

		/// <summary>
		/// Context menu action for the selected file: passes it with its kind's type to
		/// CompactRepairFile, ignoring the result and showing no message.
		/// </summary>
		private void UnlockInUseRecords_Click(object sender, System.EventArgs e)
		{
			string sFile = SelectedFileName();
			if(sFile != null && sFile != "")
			{
				switch(m_eRadioChosen)
				{
					case RadioChosenEnum.eBib:
						m_App.m_LocalDbUI.CompactRepairFile(sFile, LocalFileBase.Type.Bib);
						break;
					case RadioChosenEnum.eAuth:
						m_App.m_LocalDbUI.CompactRepairFile(sFile, LocalFileBase.Type.Auth);
						break;
					case RadioChosenEnum.eBibCD:
						m_App.m_LocalDbUI.CompactRepairFile(sFile, LocalFileBase.Type.BibCD);
						break;
					case RadioChosenEnum.eAuthCD:
						m_App.m_LocalDbUI.CompactRepairFile(sFile, LocalFileBase.Type.AuthCD);
						break;
					case RadioChosenEnum.eBibMCS:
						m_App.m_LocalDbUI.CompactRepairFile(sFile, LocalFileBase.Type.BibMCS);
						break;
					case RadioChosenEnum.eBibZENDATRA:
						m_App.m_LocalDbUI.CompactRepairFile(sFile, LocalFileBase.Type.BibZENDATRA);
						break;
				}
			}
		}


		private void ReportChecked_Changed(object sender, System.EventArgs e)
		{
			// Any report box change re-runs EnableButtons so the batch button follows the number
			// of checked boxes.
			EnableButtons();
		}

		/// <summary>
		/// Shows and enables, or hides and disables, the batch report group and all its controls
		/// together; EnableButtons may later change BatchReportsButton.Enabled again.
		/// </summary>
		private void EnableAllReports( bool bEnable )
		{
			this.SearchesReportCheckBox.Enabled = bEnable;
			this.ActionsReportCheckBox.Enabled = bEnable;
			this.ExportsReportCheckBox.Enabled = bEnable;
			this.LabelsReportCheckBox.Enabled = bEnable;
			this.BatchReportsButton.Enabled = bEnable;
			this.BatchReportsGroupBox.Enabled = bEnable;

			this.SearchesReportCheckBox.Visible = bEnable;
			this.ActionsReportCheckBox.Visible = bEnable;
			this.ExportsReportCheckBox.Visible = bEnable;
			this.LabelsReportCheckBox.Visible = bEnable;
			this.BatchReportsButton.Visible = bEnable;
			this.BatchReportsGroupBox.Visible = bEnable;

		}

		/// <summary>
		/// Authority setup: every report control is shown and enabled except the Labels box, which
		/// is hidden and disabled.
		/// </summary>
		private void EnableAuthReports( )
		{
			this.SearchesReportCheckBox.Enabled = true;
			this.ActionsReportCheckBox.Enabled = true;
			this.ExportsReportCheckBox.Enabled = true;
			this.LabelsReportCheckBox.Enabled = false;
			this.BatchReportsButton.Enabled = true;
			this.BatchReportsGroupBox.Enabled = true;

			this.SearchesReportCheckBox.Visible = true;
			this.ActionsReportCheckBox.Visible = true;
			this.ExportsReportCheckBox.Visible = true;
			this.LabelsReportCheckBox.Visible = false;
			this.BatchReportsButton.Visible = true;
			this.BatchReportsGroupBox.Visible = true;
		}

		/// <summary>
		/// Passes a report flag only for a box that is both enabled and checked, so a box disabled
		/// for the current kind is ignored; for example Labels checked while Authority is chosen is
		/// sent as false.
		/// </summary>
		private void BatchReportsButton_Click(object sender, System.EventArgs e)
		{
			string dbFileName = SelectedFileName();
			bool bSearches = ( this.SearchesReportCheckBox.Enabled == true
				&& this.SearchesReportCheckBox.Checked == true );
			bool bActions = ( this.ActionsReportCheckBox.Enabled == true
				&& this.ActionsReportCheckBox.Checked == true );
			bool bExports = ( this.ExportsReportCheckBox.Enabled == true
				&& this.ExportsReportCheckBox.Checked == true );
			bool bLabels = ( this.LabelsReportCheckBox.Enabled == true
				&& this.LabelsReportCheckBox.Checked == true );

			this.m_App.LaunchViewBatchReports(dbFileName, bSearches, bActions, bExports, bLabels);
		}

		private void CompactFileButton_Click(object sender, System.EventArgs e)
		{
			// Compacts and repairs the selected file through the local database layer and shows a
			// success message; on a false result this dialog shows nothing itself.
			string backupFileName = this.SelectedFileName();
			if ( backupFileName != null && backupFileName != "" )
			{
				// The cast goes by numeric value, so RadioChosenEnum's order (eBib=0, eAuth=1,
				// eBibCD=2, eAuthCD=3, eBibMCS=4, eBibZENDATRA=5) must line up with
				// LocalFileBase.Type's order for each kind to reach its matching file type.
				LocalFileBase.Type t = (LocalFileBase.Type)this.m_eRadioChosen;
				if ( this.m_App.m_LocalDbUI.CompactRepairFile(backupFileName, t) )
				{
					string msg = AppDesktop.m_MessageResourceMgr.GetString("LFCompactSuccess",
						AppDesktop.m_ci);

					MessageBox.Show(this, msg, m_App.AppName );
				}
			}
		}
	}
}
