/*
 * Lets the user edit a list of batch search keys for one local file of a single type (Bib, Auth,
 * BibMCS or BibZENDATRA), along with that file's download options. Load first fills m_LongList
 * with the type's index names and puts them in IndexesComboBox behind a leading "None". It then
 * fills the drop list with the type's local files and selects one. That selection raises the drop
 * list's change handler, which calls LoadQueries to read the file's BatchSearchInfo from the
 * matching local database. Keys are added by typing, by importing a text file, by replacing,
 * deleting or copying to another file, and AddDefaultIndex can put the selected index in front of
 * a new key. Every edit sets m_bQueryListChanged, so switching files, opening the local file
 * manager or closing the dialog first offers SaveQueries. The qualifiers, import folders and
 * default index are dialog settings, restored by GetSettings during Load and written by
 * SaveSettings when the dialog closes.
 */
namespace Connex
{
    using OptionsLib;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Resources;
    using System.Windows.Forms;
    using System.Reflection;
    using System.Text;
    using System.Collections.Specialized;
    using DataLib;
    using static DataLib.Db;
    using UtilityLib;

    /// <summary>
    /// Dialog for the batch search keys of one local file of type m_eLFType. The keys and per-file
    /// download options are stored with the file through the matching local database. The
    /// qualifiers, import folders and default index are dialog settings.
    /// </summary>
    internal class BatchEnterSearchKeysDlg : Form
    {
        // UI Form Items
        private string m_sHelpID = "";
        /// <summary>
        /// Opens context help for m_sHelpID. The BibMCS branch of Load hides and disables it, and
        /// the F1 route through HelpRequested uses the same ID.
        /// </summary>
        protected System.Windows.Forms.Button IDHELP;
        /// <summary>
        /// It is the form's CancelButton and carries DialogResult.Cancel, so both Esc and a click
        /// start a close that goes through the Closing handler, which can still cancel it.
        /// </summary>
        protected System.Windows.Forms.Button IDCANCEL;
        private Panel panel1;
        private Label LocalFileDropListLabel;
        /// <summary>
        /// A DropDownList of the type's local file paths. Its Text is the file whose keys are
        /// shown, and a change of selection saves or discards the current list before loading the
        /// new file.
        /// </summary>
        private ComboBox LocalFilesDropList;
        private GroupBox SearchKeysGroupBox;
        private Label QueryLabel;
        private Label TotalEnteredLabel;
        /// <summary>
        /// Displays the number of keys. Nothing binds it to the list, so every method that adds,
        /// removes or reloads keys writes Items.Count into it by hand.
        /// </summary>
        private Label TotalEntered;
        /// <summary>
        /// Holds the keys as plain strings in MultiExtended mode, so several keys can be selected
        /// at once. SelectedIndex then reports only the lowest selected position, which DeleteQuery
        /// and ReplaceButton_Click rely on.
        /// </summary>
        private ListBox SearchKeysListBox;
        /// <summary>
        /// Writes the current keys and options to the database without closing the dialog or
        /// touching the dialog settings.
        /// </summary>
        protected Button SaveButton;
        private Panel panel2;
        protected Button AddButton;
        protected Button DeleteButton;
        protected Button ReplaceButton;
        protected Button ALAEntryButton;
        protected Button ImportButton;
        protected Button CopyButton;
        protected Button PrintButton;
        /// <summary>
        /// A dialog setting, not a per-file option. When checked, QualifiersTextBox text is
        /// appended to each key added from now on. Keys already in the list are not changed.
        /// </summary>
        private CheckBox ApplyQualifiersCheckBox;
        protected Button LFMgrButton;
        /// <summary>
        /// The master option among the per-file download settings. Its checked state enables the
        /// submitted, non-submitted and delete options and, for Bib only, the my-status controls.
        /// </summary>
        private CheckBox DownloadAllSFRecordsCheckBox;
        private CheckBox DeleteAllRecordsCheckBox;
        private CheckBox OnlyNonSubmittedCheckBox;
        private CheckBox OnlySubmittedCheckBox;
        private CheckBox LimitByMyStatusCheckBox;
        /// <summary>
        /// The entry box for a new key or a replacement. Return adds the key, its context menu
        /// offers copy and paste, and its text decides whether Add and Replace are enabled.
        /// </summary>
        private MarcTextBoxBase QueryTextBox;
        /// <summary>
        /// Its text is appended with no separator, so any leading space or operator has to be typed
        /// into the box itself.
        /// </summary>
        private MarcTextBoxBase QualifiersTextBox;
        /// <summary>
        /// The status text stored with the file. Its value is only saved while
        /// LimitByMyStatusCheckBox is checked.
        /// </summary>
        private MarcTextBoxBase MyStatusTextBox;
        /// <summary>
        /// One dialog reused for every import. The filter, starting folder and file name are set
        /// again before each ShowDialog.
        /// </summary>
        private OpenFileDialog openFileDialog1;
        private Label LimitByReviewStatusLabel;
        private ContextMenu contextMenu1;
        private MenuItem ContextCopy;
        private MenuItem ContextPaste;
        /// <summary>
        /// Item 0 is the "None" text and items 1 to n are m_LongList in order. Its Text is what
        /// AddDefaultIndex parses and what SaveSettings stores.
        /// </summary>
        internal ComboBox IndexesComboBox;
        private Label DefaultIndexLabel;
        /// <summary>
        /// The box that ALAEntryButton_Click inserts characters into. It is set by the Enter
        /// handlers of the three text boxes and also by the form's own Enter event.
        /// </summary>
        private MarcTextBoxBase TextBoxFocus;
        /// <summary>
        /// Supplies the options (font, DisableSCIPIO), the dialog settings store, the local file
        /// manager and the four local databases used below.
        /// </summary>
        private AppDesktop m_App;
        /// <summary>
        /// Fixed for the life of the dialog. It picks the branch taken in every switch, and so
        /// which file list, database, settings key and index list are used.
        /// </summary>
        private LocalFileBase.Type m_eLFType;
        /// <summary>
        /// Set by any change to the keys or to the per-file options that SaveQueries writes. The
        /// qualifiers and the default index are dialog settings and do not set it.
        /// </summary>
        private bool m_bQueryListChanged;
        /// <summary>
        /// Static, so shared by every instance. Each constructor overwrites it from
        /// AppDesktop.m_ci.
        /// </summary>
        private static CultureInfo CI = null;
        /// <summary>
        /// Static, so it is shared by all instances and replaced on each Load. It supplies the
        /// "None" text and every index display name.
        /// </summary>
        private static System.Resources.ResourceManager m_DialogResourceMgr = null;
        /// <summary>
        /// Static like the dialog resources. It supplies the titles, the scan prefixes and the save
        /// and scan prompts.
        /// </summary>
        private static System.Resources.ResourceManager m_MessageStringsResourceMgr = null; 
        /// <summary>
        /// The file whose keys are on screen and the target of SaveQueries. The constructor sets it
        /// first, and after that the drop list's Text replaces it on every selection change.
        /// </summary>
        private string m_sLocalFileChosen = "";
        /// <summary>
        /// Read from resources in Load. Keys whose lowercased text starts with this are refused by
        /// AddQuery and skipped by the import.
        /// </summary>
        private string m_sShortScan = "";
        /// <summary>
        /// The second refused prefix, tested in the same way as m_sShortScan.
        /// </summary>
        private string m_sLongScan = "";
        /// <summary>
        /// The folder of the last Bib import. It is restored and saved as a dialog setting and used
        /// as the start folder of the next import.
        /// </summary>
        private string m_sBibImportPath = "";
        private string m_sAuthImportPath = "";
        private string m_sBibMCSImportPath = "";
        /// <summary>
        /// GetSettings and SaveSettings do not read or write this folder, unlike the other three,
        /// so it lasts only for this dialog instance and starts empty each time.
        /// </summary>
        private string m_sBibZENDATRAImportPath = "";
        /// <summary>
        /// Not const because LoadBibIndexValues lowers it when DisableSCIPIO is set.
        /// </summary>
        private int m_nNumInBibLongList = 117;
        /// <summary>
        /// True only while Load runs. The drop list's change handler checks it to skip the save
        /// prompt.
        /// </summary>
        private bool m_bLoading;
        /// <summary>
        /// Must equal the number of assignments in LoadAuthIndexValues, because the array is
        /// allocated with this size before it is filled.
        /// </summary>
        private const int m_nNumInAuthLongList = 17;
        /// <summary>
        /// Must equal the number of assignments in LoadBibMCSIndexValues.
        /// </summary>
        private const int m_nNumInBibMCSLongList = 20;
        /// <summary>
        /// Must equal the number of assignments in LoadBibZENDATRAIndexValues.
        /// </summary>
        private const int m_nNumInBibZENDATRALongList = 97;
        /// <summary>
        /// The display names of the current type's indexes. One of the Load*IndexValues methods
        /// fills it, LoadLongIndexesList copies it into the combo, and AddDefaultIndex scans it to
        /// spot a query that already names an index.
        /// </summary>
        private string[] m_LongList;
        /// <summary>
        /// The designer container. Dispose releases it when the form is disposed explicitly.
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary>
        /// The resource managers are created in Load, so no resource string can be read before Load
        /// runs.
        /// </summary>
        public BatchEnterSearchKeysDlg(AppDesktop app, LocalFileBase.Type eLFType, string sFile)
        {
            // Builds the controls and wires their handlers before any field below is set.
            InitializeComponent();
            this.m_App = app;
            this.m_eLFType = eLFType;
            // The path to preselect. LoadLocalFileNames matches it ignoring case and falls back to
            // the first file when it is not in the list.
            this.m_sLocalFileChosen = sFile;
            // Copied into the static field, so every open instance reads resources in the culture
            // of the most recent construction.
            BatchEnterSearchKeysDlg.CI = AppDesktop.m_ci;
        }
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base class disposes the child controls and the window handle.
            base.Dispose(disposing);
        }
        #endregion Dispose
        #region Windows Form Designer generated code
        /// <summary>
        ///	Required method for Designer support - do not modify
        ///	the contents of this method with the cod	e editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchEnterSearchKeysDlg));
            this.IDHELP = new System.Windows.Forms.Button();
            this.IDCANCEL = new System.Windows.Forms.Button();
            this.SaveButton = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.LocalFileDropListLabel = new System.Windows.Forms.Label();
            this.LocalFilesDropList = new System.Windows.Forms.ComboBox();
            this.SearchKeysGroupBox = new System.Windows.Forms.GroupBox();
            this.DefaultIndexLabel = new System.Windows.Forms.Label();
            this.IndexesComboBox = new System.Windows.Forms.ComboBox();
            this.QualifiersTextBox = new UtilityLib.MarcTextBoxBase();
            this.ApplyQualifiersCheckBox = new System.Windows.Forms.CheckBox();
            this.QueryTextBox = new UtilityLib.MarcTextBoxBase();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.ContextCopy = new System.Windows.Forms.MenuItem();
            this.ContextPaste = new System.Windows.Forms.MenuItem();
            this.TotalEntered = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.PrintButton = new System.Windows.Forms.Button();
            this.CopyButton = new System.Windows.Forms.Button();
            this.ImportButton = new System.Windows.Forms.Button();
            this.ReplaceButton = new System.Windows.Forms.Button();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.AddButton = new System.Windows.Forms.Button();
            this.ALAEntryButton = new System.Windows.Forms.Button();
            this.SearchKeysListBox = new System.Windows.Forms.ListBox();
            this.TotalEnteredLabel = new System.Windows.Forms.Label();
            this.QueryLabel = new System.Windows.Forms.Label();
            this.LFMgrButton = new System.Windows.Forms.Button();
            this.DownloadAllSFRecordsCheckBox = new System.Windows.Forms.CheckBox();
            this.OnlyNonSubmittedCheckBox = new System.Windows.Forms.CheckBox();
            this.OnlySubmittedCheckBox = new System.Windows.Forms.CheckBox();
            this.DeleteAllRecordsCheckBox = new System.Windows.Forms.CheckBox();
            this.LimitByMyStatusCheckBox = new System.Windows.Forms.CheckBox();
            this.MyStatusTextBox = new UtilityLib.MarcTextBoxBase();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.LimitByReviewStatusLabel = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SearchKeysGroupBox.SuspendLayout();
            this.panel2.SuspendLayout();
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
            // SaveButton
            // 
            resources.ApplyResources(this.SaveButton, "SaveButton");
            this.SaveButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.IDHELP);
            this.panel1.Controls.Add(this.SaveButton);
            this.panel1.Controls.Add(this.IDCANCEL);
            this.panel1.Name = "panel1";
            // 
            // LocalFileDropListLabel
            // 
            resources.ApplyResources(this.LocalFileDropListLabel, "LocalFileDropListLabel");
            this.LocalFileDropListLabel.Name = "LocalFileDropListLabel";
            // 
            // LocalFilesDropList
            // 
            resources.ApplyResources(this.LocalFilesDropList, "LocalFilesDropList");
            this.LocalFilesDropList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LocalFilesDropList.Name = "LocalFilesDropList";
            this.LocalFilesDropList.SelectedIndexChanged += new System.EventHandler(this.LocalFilesDropList_SelectedIndexChanged);
            // 
            // SearchKeysGroupBox
            // 
            resources.ApplyResources(this.SearchKeysGroupBox, "SearchKeysGroupBox");
            this.SearchKeysGroupBox.Controls.Add(this.DefaultIndexLabel);
            this.SearchKeysGroupBox.Controls.Add(this.IndexesComboBox);
            this.SearchKeysGroupBox.Controls.Add(this.QualifiersTextBox);
            this.SearchKeysGroupBox.Controls.Add(this.ApplyQualifiersCheckBox);
            this.SearchKeysGroupBox.Controls.Add(this.QueryTextBox);
            this.SearchKeysGroupBox.Controls.Add(this.TotalEntered);
            this.SearchKeysGroupBox.Controls.Add(this.panel2);
            this.SearchKeysGroupBox.Controls.Add(this.SearchKeysListBox);
            this.SearchKeysGroupBox.Controls.Add(this.TotalEnteredLabel);
            this.SearchKeysGroupBox.Controls.Add(this.QueryLabel);
            this.SearchKeysGroupBox.Name = "SearchKeysGroupBox";
            this.SearchKeysGroupBox.TabStop = false;
            // 
            // DefaultIndexLabel
            // 
            resources.ApplyResources(this.DefaultIndexLabel, "DefaultIndexLabel");
            this.DefaultIndexLabel.Name = "DefaultIndexLabel";
            // 
            // IndexesComboBox
            // 
            resources.ApplyResources(this.IndexesComboBox, "IndexesComboBox");
            this.IndexesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.IndexesComboBox.Name = "IndexesComboBox";
            // 
            // QualifiersTextBox
            // 
            resources.ApplyResources(this.QualifiersTextBox, "QualifiersTextBox");
            this.QualifiersTextBox.DetectUrls = false;
            this.QualifiersTextBox.Name = "QualifiersTextBox";
            this.QualifiersTextBox.Enter += new System.EventHandler(this.QualifiersTextBox_Enter);
            // 
            // ApplyQualifiersCheckBox
            // 
            resources.ApplyResources(this.ApplyQualifiersCheckBox, "ApplyQualifiersCheckBox");
            this.ApplyQualifiersCheckBox.Name = "ApplyQualifiersCheckBox";
            this.ApplyQualifiersCheckBox.CheckedChanged += new System.EventHandler(this.ApplyQualifiersCheckBox_CheckedChanged);
            // 
            // QueryTextBox
            // 
            resources.ApplyResources(this.QueryTextBox, "QueryTextBox");
            this.QueryTextBox.ContextMenu = this.contextMenu1;
            this.QueryTextBox.DetectUrls = false;
            this.QueryTextBox.Name = "QueryTextBox";
            this.QueryTextBox.TextChanged += new System.EventHandler(this.QueryTextBox_TextChanged);
            this.QueryTextBox.Enter += new System.EventHandler(this.QueryTextBox_Enter);
            this.QueryTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.QueryTextBox_KeyDown);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.ContextCopy,
            this.ContextPaste});
            resources.ApplyResources(this.contextMenu1, "contextMenu1");
            this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
            // 
            // ContextCopy
            // 
            resources.ApplyResources(this.ContextCopy, "ContextCopy");
            this.ContextCopy.Index = 0;
            this.ContextCopy.Click += new System.EventHandler(this.ContextCopy_Click);
            // 
            // ContextPaste
            // 
            resources.ApplyResources(this.ContextPaste, "ContextPaste");
            this.ContextPaste.Index = 1;
            this.ContextPaste.Click += new System.EventHandler(this.ContextPaste_Click);
            // 
            // TotalEntered
            // 
            resources.ApplyResources(this.TotalEntered, "TotalEntered");
            this.TotalEntered.Name = "TotalEntered";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.PrintButton);
            this.panel2.Controls.Add(this.CopyButton);
            this.panel2.Controls.Add(this.ImportButton);
            this.panel2.Controls.Add(this.ReplaceButton);
            this.panel2.Controls.Add(this.DeleteButton);
            this.panel2.Controls.Add(this.AddButton);
            this.panel2.Controls.Add(this.ALAEntryButton);
            this.panel2.Name = "panel2";
            // 
            // PrintButton
            // 
            resources.ApplyResources(this.PrintButton, "PrintButton");
            this.PrintButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.PrintButton.Name = "PrintButton";
            this.PrintButton.Click += new System.EventHandler(this.PrintButton_Click);
            // 
            // CopyButton
            // 
            resources.ApplyResources(this.CopyButton, "CopyButton");
            this.CopyButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.CopyButton.Name = "CopyButton";
            this.CopyButton.Click += new System.EventHandler(this.CopyButton_Click);
            // 
            // ImportButton
            // 
            resources.ApplyResources(this.ImportButton, "ImportButton");
            this.ImportButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.ImportButton.Name = "ImportButton";
            this.ImportButton.Click += new System.EventHandler(this.ImportButton_Click);
            // 
            // ReplaceButton
            // 
            resources.ApplyResources(this.ReplaceButton, "ReplaceButton");
            this.ReplaceButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.ReplaceButton.Name = "ReplaceButton";
            this.ReplaceButton.Click += new System.EventHandler(this.ReplaceButton_Click);
            // 
            // DeleteButton
            // 
            resources.ApplyResources(this.DeleteButton, "DeleteButton");
            this.DeleteButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // AddButton
            // 
            resources.ApplyResources(this.AddButton, "AddButton");
            this.AddButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.AddButton.Name = "AddButton";
            this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // ALAEntryButton
            // 
            resources.ApplyResources(this.ALAEntryButton, "ALAEntryButton");
            this.ALAEntryButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.ALAEntryButton.Name = "ALAEntryButton";
            this.ALAEntryButton.Click += new System.EventHandler(this.ALAEntryButton_Click);
            // 
            // SearchKeysListBox
            // 
            resources.ApplyResources(this.SearchKeysListBox, "SearchKeysListBox");
            this.SearchKeysListBox.Name = "SearchKeysListBox";
            this.SearchKeysListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.SearchKeysListBox.SelectedIndexChanged += new System.EventHandler(this.SearchKeysListBox_SelectedIndexChanged);
            this.SearchKeysListBox.DoubleClick += new System.EventHandler(this.SearchKeysListBox_DoubleClick);
            this.SearchKeysListBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SearchKeysListBox_KeyUp);
            // 
            // TotalEnteredLabel
            // 
            resources.ApplyResources(this.TotalEnteredLabel, "TotalEnteredLabel");
            this.TotalEnteredLabel.Name = "TotalEnteredLabel";
            // 
            // QueryLabel
            // 
            resources.ApplyResources(this.QueryLabel, "QueryLabel");
            this.QueryLabel.Name = "QueryLabel";
            // 
            // LFMgrButton
            // 
            resources.ApplyResources(this.LFMgrButton, "LFMgrButton");
            this.LFMgrButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.LFMgrButton.Name = "LFMgrButton";
            this.LFMgrButton.Click += new System.EventHandler(this.LFMgrButton_Click);
            // 
            // DownloadAllSFRecordsCheckBox
            // 
            resources.ApplyResources(this.DownloadAllSFRecordsCheckBox, "DownloadAllSFRecordsCheckBox");
            this.DownloadAllSFRecordsCheckBox.Name = "DownloadAllSFRecordsCheckBox";
            this.DownloadAllSFRecordsCheckBox.CheckedChanged += new System.EventHandler(this.DownloadAllSFRecordsCheckBox_CheckedChanged);
            // 
            // OnlyNonSubmittedCheckBox
            // 
            resources.ApplyResources(this.OnlyNonSubmittedCheckBox, "OnlyNonSubmittedCheckBox");
            this.OnlyNonSubmittedCheckBox.Name = "OnlyNonSubmittedCheckBox";
            this.OnlyNonSubmittedCheckBox.CheckedChanged += new System.EventHandler(this.OnlyNonSubmittedCheckBox_CheckedChanged);
            // 
            // OnlySubmittedCheckBox
            // 
            resources.ApplyResources(this.OnlySubmittedCheckBox, "OnlySubmittedCheckBox");
            this.OnlySubmittedCheckBox.Name = "OnlySubmittedCheckBox";
            this.OnlySubmittedCheckBox.CheckedChanged += new System.EventHandler(this.OnlySubmittedCheckBox_CheckedChanged);
            // 
            // DeleteAllRecordsCheckBox
            // 
            resources.ApplyResources(this.DeleteAllRecordsCheckBox, "DeleteAllRecordsCheckBox");
            this.DeleteAllRecordsCheckBox.Name = "DeleteAllRecordsCheckBox";
            this.DeleteAllRecordsCheckBox.CheckedChanged += new System.EventHandler(this.DeleteAllRecordsCheckBox_CheckedChanged);
            // 
            // LimitByMyStatusCheckBox
            // 
            resources.ApplyResources(this.LimitByMyStatusCheckBox, "LimitByMyStatusCheckBox");
            this.LimitByMyStatusCheckBox.Name = "LimitByMyStatusCheckBox";
            this.LimitByMyStatusCheckBox.CheckedChanged += new System.EventHandler(this.LimitByMyStatusCheckBox_CheckedChanged);
            // 
            // MyStatusTextBox
            // 
            resources.ApplyResources(this.MyStatusTextBox, "MyStatusTextBox");
            this.MyStatusTextBox.DetectUrls = false;
            this.MyStatusTextBox.Name = "MyStatusTextBox";
            this.MyStatusTextBox.TextChanged += new System.EventHandler(this.MyStatusTextBox_TextChanged);
            this.MyStatusTextBox.Enter += new System.EventHandler(this.MyStatusTextBox_Enter);
            // 
            // LimitByReviewStatusLabel
            // 
            resources.ApplyResources(this.LimitByReviewStatusLabel, "LimitByReviewStatusLabel");
            this.LimitByReviewStatusLabel.Name = "LimitByReviewStatusLabel";
            // 
            // BatchEnterSearchKeysDlg
            // 
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.LimitByMyStatusCheckBox);
            this.Controls.Add(this.MyStatusTextBox);
            this.Controls.Add(this.DeleteAllRecordsCheckBox);
            this.Controls.Add(this.DownloadAllSFRecordsCheckBox);
            this.Controls.Add(this.LFMgrButton);
            this.Controls.Add(this.SearchKeysGroupBox);
            this.Controls.Add(this.LocalFileDropListLabel);
            this.Controls.Add(this.LocalFilesDropList);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.OnlyNonSubmittedCheckBox);
            this.Controls.Add(this.OnlySubmittedCheckBox);
            this.Controls.Add(this.LimitByReviewStatusLabel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BatchEnterSearchKeysDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Tag = "BatchEnterSearchKeysDlg";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.BatchEnterSearchKeysDlg_Closing);
            this.Load += new System.EventHandler(this.BatchEnterSearchKeysDlg_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.BatchEnterSearchKeysDlg_HelpRequested);
            this.Enter += new System.EventHandler(this.QualifiersTextBox_Enter);
            this.panel1.ResumeLayout(false);
            this.SearchKeysGroupBox.ResumeLayout(false);
            this.SearchKeysGroupBox.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #region FORM
        private void BatchEnterSearchKeysDlg_Load(object sender, System.EventArgs e)
        {
            // Stays true until the end of Load, so the drop list's change handler does not offer
            // to save while the first file loads.
            this.m_bLoading = true;
            // The designer sets Tag to "BatchEnterSearchKeysDlg", so this is the help ID every
            // type uses except ZENDATRA, which replaces it below.
            m_sHelpID = this.Tag.ToString();
            Assembly asm = Assembly.GetExecutingAssembly();
            // Both managers read from the executing assembly and must exist before any GetString
            // call in this method or the handlers that Load triggers.
            m_DialogResourceMgr = new ResourceManager("Connex.DialogStrings", asm);
            m_MessageStringsResourceMgr = new ResourceManager("Connex.MessageStrings", asm);

            // These must be read before any key is added or imported, because AddQuery and the
            // import compare against them.
            m_sShortScan = m_MessageStringsResourceMgr.GetString("ShortScan", CI);
            m_sLongScan = m_MessageStringsResourceMgr.GetString("LongScan", CI);

            // The record font size is capped at 15 points in this dialog, so for example 18
            // becomes 15. The int cast drops any fraction.
            int f = (int)m_App.m_Options.RecFontSize;
            if (f > 15)
            {
                f = 15;
            }
            // One Font object is built and shared by the four controls below, so they always show
            // the same face and size.
            QueryTextBox.Font = new Font(m_App.m_Options.RecFontName, f);
            SearchKeysListBox.Font = QueryTextBox.Font;
            QualifiersTextBox.Font = QueryTextBox.Font;
            MyStatusTextBox.Font = QueryTextBox.Font;

            // The boxes start empty. Clearing MyStatusTextBox raises its TextChanged, which sets
            // the change flag that the end of Load resets.
            QueryTextBox.Text = "";
            QualifiersTextBox.Text = "";
            MyStatusTextBox.Text = "";

            // Each type hides or disables the controls it does not use. Auth and ZENDATRA force
            // ApplyQualifiersCheckBox off and disabled. GetSettings then skips restoring it, and
            // EnableButtons keeps QualifiersTextBox disabled because that box follows the
            // checkbox.
            switch (m_eLFType)
            {
                // Bib keeps every control visible. Its index list size depends on DisableSCIPIO.
                case LocalFileBase.Type.Bib:
                    {
                        this.Text = m_MessageStringsResourceMgr.GetString("BatchEnterSearchKeysBibTitle", CI);
                        LoadBibIndexValues();
                    }
                    break;
                // Auth hides both the qualifier controls and the my-status controls. It still
                // shows the download options, the review-status options and help.
                case LocalFileBase.Type.Auth:
                    {
                        this.Text = m_MessageStringsResourceMgr.GetString("BatchEnterSearchKeysAuthTitle", CI);

                        ApplyQualifiersCheckBox.Checked = false;
                        ApplyQualifiersCheckBox.Enabled = false;
                        ApplyQualifiersCheckBox.Hide();
                        QualifiersTextBox.Enabled = false;
                        QualifiersTextBox.Hide();

                        LimitByMyStatusCheckBox.Enabled = false;
                        LimitByMyStatusCheckBox.Hide();
                        MyStatusTextBox.Enabled = false;
                        MyStatusTextBox.Hide();

                        LoadAuthIndexValues();
                    }
                    break;
                // BibMCS hides every download-related option and help, leaving only the key list,
                // index, qualifiers and file controls.
                case LocalFileBase.Type.BibMCS:
                    {
                        this.Text = m_MessageStringsResourceMgr.GetString("BatchEnterSearchKeysBibMCSTitle", CI);

                        DownloadAllSFRecordsCheckBox.Checked = false;
                        DownloadAllSFRecordsCheckBox.Enabled = false;
                        DownloadAllSFRecordsCheckBox.Hide();

                        LimitByReviewStatusLabel.Enabled = false;
                        LimitByReviewStatusLabel.Hide();
                        OnlyNonSubmittedCheckBox.Enabled = false;
                        OnlyNonSubmittedCheckBox.Hide();
                        OnlySubmittedCheckBox.Enabled = false;
                        OnlySubmittedCheckBox.Hide();

                        LimitByMyStatusCheckBox.Enabled = false;
                        LimitByMyStatusCheckBox.Hide();
                        MyStatusTextBox.Enabled = false;
                        MyStatusTextBox.Hide();

                        DeleteAllRecordsCheckBox.Enabled = false;
                        DeleteAllRecordsCheckBox.Hide();

                        // Disable the help button
                        IDHELP.Enabled = false;
                        IDHELP.Hide();

                        LoadBibMCSIndexValues();
                    }
                    break;
                // ZENDATRA keeps the qualifier controls visible but disabled, and hides only the
                // review-status options. Its my-status controls stay visible and are not tied to
                // the download checkbox, because that link is made for Bib only.
                case LocalFileBase.Type.BibZENDATRA:
                    {
                        this.Text = m_MessageStringsResourceMgr.GetString("BatchEnterSearchKeysBibZENDATRATitle", CI);

                        ApplyQualifiersCheckBox.Checked = false;
                        ApplyQualifiersCheckBox.Enabled = false;
                        QualifiersTextBox.Enabled = false;

                        LimitByReviewStatusLabel.Enabled = false;
                        LimitByReviewStatusLabel.Hide();
                        OnlyNonSubmittedCheckBox.Enabled = false;
                        OnlyNonSubmittedCheckBox.Hide();
                        OnlySubmittedCheckBox.Enabled = false;
                        OnlySubmittedCheckBox.Hide();

                        LoadBibZENDATRAIndexValues();

                        // This runs after the help ID was taken from Tag, so it replaces that
                        // value for ZENDATRA.
                        m_sHelpID = "ZENDATRABatchEnterSearchKeysDlg";
                    }
                    break;
            }

            // Must follow the type switch, which fills m_LongList.
            LoadLongIndexesList();

            // Selecting a file here raises LocalFilesDropList_SelectedIndexChanged, which loads
            // that file's keys and options. The key count below depends on that load.
            LoadLocalFileNames();

            // At this point the list holds the keys loaded by the drop list's change handler, or
            // none if the type has no files.
            TotalEntered.Text = SearchKeysListBox.Items.Count.ToString();

            // Making the query box active raises its Enter handler, so TextBoxFocus points at the
            // query box when the dialog opens.
            this.ActiveControl = QueryTextBox;
            QueryTextBox.SelectAll();

            if (SearchKeysListBox.Items.Count > 0)
            {
                // Selecting the first key enables Delete and Copy through EnableButtons below.
                // With an empty list nothing is selected and both stay disabled.
                SearchKeysListBox.SelectedIndex = 0;
            }

            // Runs after the index list is filled so the saved default index can be found in
            // IndexesComboBox.
            GetSettings();

            // Setting Checked to its current value raises no CheckedChanged, so the dependent
            // states are synced here the way DownloadAllSFRecordsCheckBox_CheckedChanged would set
            // them.
            OnlyNonSubmittedCheckBox.Enabled = DownloadAllSFRecordsCheckBox.Checked;
            // Same value as the line above. The three options can only be changed while the master
            // download option is checked.
            OnlySubmittedCheckBox.Enabled = DownloadAllSFRecordsCheckBox.Checked;
            // The delete option follows the master option in the same way.
            DeleteAllRecordsCheckBox.Enabled = DownloadAllSFRecordsCheckBox.Checked;

            // Only bib ties the my-status controls to the download option. Auth and MCS disabled
            // them in the switch above.
            if (m_eLFType == LocalFileBase.Type.Bib)
            {
                LimitByMyStatusCheckBox.Enabled = DownloadAllSFRecordsCheckBox.Checked;
                MyStatusTextBox.Enabled = (LimitByMyStatusCheckBox.Checked && DownloadAllSFRecordsCheckBox.Checked);
            }

            // Recomputes Add, Replace, Delete and Copy, and sets QualifiersTextBox.Enabled to
            // match ApplyQualifiersCheckBox after GetSettings may have changed either.
            EnableButtons();
            // Loading the file and clearing MyStatusTextBox raise change handlers that set the
            // flag, so it is cleared here and a freshly opened file starts unchanged.
            m_bQueryListChanged = false;
            // From here on, a change of selection in the drop list offers to save unsaved edits.
            this.m_bLoading = false;
        }

        /// <summary>
        /// Puts "None" at index 0, ahead of the type's entries, and selects it. AddDefaultIndex
        /// compares against the same resource string to skip prefixing.
        /// </summary>
        private void LoadLongIndexesList()
        {
            // A loader fills m_LongList for all four types. If none ran, the combo is left as it
            // is, and item 0 is selected only if it already has items.
            if ((m_LongList != null) && (m_LongList.Length != 0))
            {
                // The same resource string that AddDefaultIndex compares the combo text against,
                // so both must come from the same manager and culture.
                String s = m_DialogResourceMgr.GetString("None", CI);
                IndexesComboBox.Items.Clear();
                IndexesComboBox.Items.Add(s);
                // AddRange keeps the array order, so combo item i + 1 is m_LongList[i].
                IndexesComboBox.Items.AddRange(m_LongList);
            }
            if (IndexesComboBox.Items.Count > 0)
            {
                // Defaults to "None". GetSettings can replace this with the saved default index.
                IndexesComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Import folders fall back to the folder of that type's default local file. Each type
        /// keeps its own default-index key.
        /// </summary>
        private void GetSettings()
        {
            // The code treats GetSetting's return value as "a saved value was found". Only then is
            // the control touched, so a first run keeps the designer state.
            bool bVal = false;
            if (m_App.m_DialogSettings.GetSetting("BatchEnterSearchKeysDlg", "ApplyQualifiersCheckBox",
                ref bVal))
            {
                // Auth and ZENDATRA disabled this checkbox in Load, so their saved value is
                // ignored and the checkbox stays unchecked.
                if (ApplyQualifiersCheckBox.Enabled)
                {
                    ApplyQualifiersCheckBox.Checked = bVal;
                }
            }

            String sVal = "";
            if (m_App.m_DialogSettings.GetSetting("BatchEnterSearchKeysDlg", "QualifiersTextBox",
                ref sVal))
            {
                // Whatever Enabled state the box has here, EnableButtons at the end of Load resets
                // it to follow the checkbox.
                if (QualifiersTextBox.Enabled)
                {
                    QualifiersTextBox.Text = sVal;
                }
            }

            // With no saved folder, the folder of the default Bib file becomes the starting folder
            // for imports.
            if (!m_App.m_DialogSettings.GetSetting("BatchEnterSearchKeysDlg", "BibImportPath",
                ref this.m_sBibImportPath))
            {
                this.m_sBibImportPath = Path.GetDirectoryName(m_App.m_LocalFileManager.DefaultBibFile);
            }

            if (!m_App.m_DialogSettings.GetSetting("BatchEnterSearchKeysDlg", "AuthImportPath",
                ref this.m_sAuthImportPath))
            {
                this.m_sAuthImportPath = Path.GetDirectoryName(m_App.m_LocalFileManager.DefaultAuthFile);
            }

            if (!m_App.m_DialogSettings.GetSetting("BatchEnterSearchKeysDlg", "BibMCSImportPath",
                ref this.m_sBibMCSImportPath))
            {
                this.m_sBibMCSImportPath = Path.GetDirectoryName(m_App.m_LocalFileManager.DefaultBibMCSFile);
            }

            // Stays empty when no setting exists. FindStringExact then finds no match and "None"
            // is selected.
            String DefaultIndex = "";
            switch (m_eLFType)
            {
                case LocalFileBase.Type.Bib:
                    m_App.m_DialogSettings.GetSetting("BatchEnterSearchKeysDlg", "BatchBibDefaultIndex", ref DefaultIndex);
                    break;
                case LocalFileBase.Type.Auth:
                    m_App.m_DialogSettings.GetSetting("BatchEnterSearchKeysDlg", "BatchAuthDefaultIndex", ref DefaultIndex);
                    break;
                case LocalFileBase.Type.BibMCS:
                    m_App.m_DialogSettings.GetSetting("BatchEnterSearchKeysDlg", "BatchBibMCSDefaultIndex", ref DefaultIndex);
                    break;
                case LocalFileBase.Type.BibZENDATRA:
                    m_App.m_DialogSettings.GetSetting("BatchEnterSearchKeysDlg", "BatchBibZENDATRADefaultIndex", ref DefaultIndex);
                    break;
            }

            // FindStringExact ignores case and wraps around, so starting after item 0 still
            // searches the whole list. A name not in the list falls back to item 0, "None".
            int nIndex = IndexesComboBox.FindStringExact(DefaultIndex, 0);
            if (nIndex < 0)
            {
                nIndex = 0;
            }

            // Selecting here raises no handler in this dialog, so the change flag is not affected.
            IndexesComboBox.SelectedIndex = nIndex;
        }

        /// <summary>
        /// The qualifier and import-path keys are shared by all file types, while the default-index
        /// key is per type. Auth and ZENDATRA force the qualifiers off and never restore their text, so
        /// closing those dialogs stores false and an empty qualifier string.
        /// </summary>
        private void SaveSettings()
        {
            // Written on every close that is not cancelled, even when nothing in the dialog
            // changed.
            m_App.m_DialogSettings.SaveSetting("BatchEnterSearchKeysDlg", "ApplyQualifiersCheckBox",
                ApplyQualifiersCheckBox.Checked);

            m_App.m_DialogSettings.SaveSetting("BatchEnterSearchKeysDlg", "QualifiersTextBox",
                QualifiersTextBox.Text);

            // The fallback folder from GetSettings is written back too, so it becomes a real
            // setting after the first close.
            m_App.m_DialogSettings.SaveSetting("BatchEnterSearchKeysDlg", "BibImportPath",
                m_sBibImportPath);

            m_App.m_DialogSettings.SaveSetting("BatchEnterSearchKeysDlg", "AuthImportPath",
                m_sAuthImportPath);

            m_App.m_DialogSettings.SaveSetting("BatchEnterSearchKeysDlg", "BibMCSImportPath",
                m_sBibMCSImportPath);

            switch (m_eLFType)
            {
                case LocalFileBase.Type.Bib:
                    // The stored value is the combo's displayed text. That text comes from
                    // culture-dependent resources, so a different CI can make the next lookup miss
                    // and fall back to "None".
                    m_App.m_DialogSettings.SaveSetting("BatchEnterSearchKeysDlg", "BatchBibDefaultIndex",
                        IndexesComboBox.Text);
                    break;
                case LocalFileBase.Type.Auth:
                    m_App.m_DialogSettings.SaveSetting("BatchEnterSearchKeysDlg", "BatchAuthDefaultIndex",
                        IndexesComboBox.Text);
                    break;
                case LocalFileBase.Type.BibMCS:
                    m_App.m_DialogSettings.SaveSetting("BatchEnterSearchKeysDlg", "BatchBibMCSDefaultIndex",
                    IndexesComboBox.Text);
                    break;
                case LocalFileBase.Type.BibZENDATRA:
                    m_App.m_DialogSettings.SaveSetting("BatchEnterSearchKeysDlg", "BatchBibZENDATRADefaultIndex",
                    IndexesComboBox.Text);
                    break;
            }
        }

        /// <summary>
        /// Reselects m_sLocalFileChosen by case-insensitive match, or else the first file. Setting
        /// SelectedIndex reloads that file's keys through the change handler, which first offers to
        /// save when not loading. With no files, nothing is selected and the keys are not reloaded.
        /// </summary>
        private void LoadLocalFileNames()
        {
            // After Clear the combo's selection is -1, so the SelectedIndex assignment at the end
            // always counts as a change, even when the same file is picked again.
            LocalFilesDropList.Items.Clear();
            // Stays null only if the type matches none of the four cases below.
            StringCollection sc = null;
            switch (m_eLFType)
            {
                case LocalFileBase.Type.Bib:
                    {
                        sc = m_App.m_LocalFileManager.BibFiles;
                    }
                    break;
                case LocalFileBase.Type.Auth:
                    {
                        sc = m_App.m_LocalFileManager.AuthFiles;
                    }
                    break;
                case LocalFileBase.Type.BibMCS:
                    {
                        sc = m_App.m_LocalFileManager.BibMCSFiles;
                    }
                    break;
                case LocalFileBase.Type.BibZENDATRA:
                    {
                        sc = m_App.m_LocalFileManager.BibZENDATRAFiles;
                    }
                    break;
            }

            // Files are added in the manager's order, which is also the order shown in the drop
            // list.
            int j = sc.Count;
            for (int i = 0; i < j; i++)
            {
                LocalFilesDropList.Items.Add(sc[i]);
            }

            // Copy values from combobox to array...
            String[] sList = new String[LocalFilesDropList.Items.Count];
            LocalFilesDropList.Items.CopyTo(sList, 0);
            // The combo items are copied into a collection that can search without regard to case,
            // so a path that differs only in letter case still matches.
            MyStringCollection asc = new MyStringCollection();
            asc.AddRange(sList);
            // The result is -1 when the remembered file is not in the list, for example after it
            // was removed in the local file manager.
            int loc = asc.IndexOfNoCase(m_sLocalFileChosen);

            if (loc > -1)
            {
                // This assignment raises LocalFilesDropList_SelectedIndexChanged, which sets
                // m_sLocalFileChosen from the drop list text and reloads the keys.
                LocalFilesDropList.SelectedIndex = loc;
            }
            else
            {
                if (LocalFilesDropList.Items.Count > 0)
                {
                    // The first file is chosen and loaded through the same handler. Outside Load,
                    // unsaved edits are offered for saving first.
                    LocalFilesDropList.SelectedIndex = 0;
                }
            }
        }

        private void IDHELP_Click(object sender, System.EventArgs e)
        {
            // Uses m_sHelpID, which Load may have changed for ZENDATRA.
            ClientHelp.ShowContextHelp(this, m_sHelpID);
        }

        private void BatchEnterSearchKeysDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            ClientHelp.ShowContextHelp(this, m_sHelpID);
            // Marking the event handled stops the help request from going on to the parent form.
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Yes saves the keys and the settings. No saves only the settings. Cancel keeps the dialog
        /// open and saves nothing. A failed SaveQueries does not stop the close.
        /// </summary>
        private void BatchEnterSearchKeysDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_bQueryListChanged)
            {
                String promptMessage = m_MessageStringsResourceMgr.GetString("BatchEnterSearchKeysPromptToSave", CI);
                // Cancel is offered only here. The file switch and the manager prompts use Yes and
                // No only.
                DialogResult dr = MessageBox.Show(this, promptMessage, m_App.AppName, MessageBoxButtons.YesNoCancel);
                switch(dr)
                {
                    case DialogResult.Yes:
                        // The keys are written before the settings. A failed write still lets the
                        // settings be saved and the form close.
                        SaveQueries();
                        SaveSettings();
                        break;
                    case DialogResult.No:
                        SaveSettings();
                        break;
                    case DialogResult.Cancel:
                        // Keeps the dialog open with its edits intact. No setting is written.
                        e.Cancel = true;
                        break;
                }
            }
            else
            {
                // With no unsaved edits the close is silent and only the dialog settings are
                // stored.
                SaveSettings();
            }
        }

        private void SaveButton_Click(object sender, System.EventArgs e)
        {
            // The flag is cleared only if the write succeeds, so a later close still prompts after
            // a failure.
            SaveQueries();
        }
        #endregion FORM

        #region DATA INTERACTION
        /// <summary>
        /// The out call replaces bsi with what the local database returns for this file.
        /// </summary>
        private void LoadQueries()
        {
            // Stays false for a type outside the four cases, and then the list stays empty.
            bool bLoaded = false;
            // The out argument makes each database call supply its own instance, so this one is
            // replaced in every case.
            BatchSearchInfo bsi = new BatchSearchInfo();
            // The list is cleared before reading, so a failed or empty read leaves no keys on
            // screen.
            this.SearchKeysListBox.Items.Clear();
            switch (this.m_eLFType)
            {
                case LocalFileBase.Type.Bib:
                    {
                        // Reads the stored keys and options of the currently chosen file from the
                        // Bib database.
                        bLoaded = this.m_App.m_LocalDbUI.m_LocalDBBib.GetBatchSearchInfo(this.m_sLocalFileChosen, out bsi);
                    }
                    break;
                case LocalFileBase.Type.Auth:
                    {
                        bLoaded = this.m_App.m_LocalDbUI.m_LocalDBAuth.GetBatchSearchInfo(this.m_sLocalFileChosen, out bsi);
                    }
                    break;
                case LocalFileBase.Type.BibMCS:
                    {
                        bLoaded = this.m_App.m_LocalDbUI.m_LocalDBBibMCS.GetBatchSearchInfo(this.m_sLocalFileChosen, out bsi);
                    }
                    break;
                case LocalFileBase.Type.BibZENDATRA:
                    {
                        bLoaded = this.m_App.m_LocalDbUI.m_LocalDBBibZENDATRA.GetBatchSearchInfo(this.m_sLocalFileChosen, out bsi);
                    }
                    break;
            }

            // Keys are added in stored order. A failed read or a null key collection adds nothing.
            if (bLoaded && (bsi.scSearchKeys != null))
            {
                foreach (String s in bsi.scSearchKeys)
                {
                    SearchKeysListBox.Items.Add(s);
                }
            }

            // These assignments raise CheckedChanged, which sets the change flag, so it is cleared
            // below.
            DownloadAllSFRecordsCheckBox.Checked = bsi.bOnlineRecordDownload;
            // Stored values are applied even to hidden or disabled options, so they survive a
            // later save unchanged.
            OnlyNonSubmittedCheckBox.Checked = bsi.bDownloadNonSubmit;
            OnlySubmittedCheckBox.Checked = bsi.bDownloadSubmit;
            DeleteAllRecordsCheckBox.Checked = bsi.bDeleteDownloaded;

            if ((bsi.sMyStatus != null) && (bsi.sMyStatus != ""))
            {
                // A stored non-empty status turns the limit on. Its CheckedChanged enables
                // MyStatusTextBox, and for Bib that is corrected on the next change of the
                // download option.
                LimitByMyStatusCheckBox.Checked = true;
                // The TextChanged raised here also sets the change flag, which the reset below
                // covers as well.
                MyStatusTextBox.Text = bsi.sMyStatus;
            }
            else
            {
                LimitByMyStatusCheckBox.Checked = false;
                MyStatusTextBox.Text = "";
            }

            m_bQueryListChanged = false;

            // Only resets the cursor. Callers such as the drop list handler may have set a wait
            // cursor through SaveQueries.
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Writes the keys and options for m_sLocalFileChosen as one BatchSearchInfo.
        /// </summary>
        private void SaveQueries()
        {
            // Shown while the collection is built and the database is written, and reset at the
            // end whether or not the write succeeded.
            Cursor.Current = Cursors.WaitCursor;
            // Keys are added straight into the instance's scSearchKeys, so the constructor's
            // collection is the one that gets stored.
            BatchSearchInfo bsi = new BatchSearchInfo();

            // Keys are stored in their on-screen order, including any duplicates.
            foreach (String s in SearchKeysListBox.Items)
            {
                bsi.scSearchKeys.Add(s);
            }

            // The states of hidden or disabled options are stored as they are. For example, a
            // BibMCS file keeps whatever download value LoadQueries last set.
            bsi.bOnlineRecordDownload = DownloadAllSFRecordsCheckBox.Checked;
            bsi.bDownloadNonSubmit = OnlyNonSubmittedCheckBox.Checked;
            bsi.bDownloadSubmit = OnlySubmittedCheckBox.Checked;
            bsi.bDeleteDownloaded = DeleteAllRecordsCheckBox.Checked;

            // An unchecked limit stores an empty status, which LoadQueries reads as no limit.
            if (LimitByMyStatusCheckBox.Checked)
            {
                // The text is stored exactly as typed, with no trimming.
                bsi.sMyStatus = MyStatusTextBox.Text;
            }
            else
            {
                bsi.sMyStatus = "";
            }

            // Stays false for a type outside the four cases, so the flag is kept set.
            bool bSet = false;
            switch (m_eLFType)
            {
                case LocalFileBase.Type.Bib:
                    {
                        bSet = m_App.m_LocalDbUI.m_LocalDBBib.SetBatchSearchInfo(m_sLocalFileChosen, bsi);
                    }
                    break;
                case LocalFileBase.Type.Auth:
                    {
                        bSet = m_App.m_LocalDbUI.m_LocalDBAuth.SetBatchSearchInfo(m_sLocalFileChosen, bsi);
                    }
                    break;
                case LocalFileBase.Type.BibMCS:
                    {
                        bSet = m_App.m_LocalDbUI.m_LocalDBBibMCS.SetBatchSearchInfo(m_sLocalFileChosen, bsi);
                    }
                    break;
                case LocalFileBase.Type.BibZENDATRA:
                    {
                        bSet = m_App.m_LocalDbUI.m_LocalDBBibZENDATRA.SetBatchSearchInfo(m_sLocalFileChosen, bsi);
                    }
                    break;
            }

            // The flag is cleared only when the write succeeds, so closing still prompts after a
            // failure.
            if (bSet)
            {
                m_bQueryListChanged = false;
            }
            // Resets the cursor on both success and failure.
            Cursor.Current = Cursors.Default;
        }

        private void LocalFilesDropList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // m_bLoading suppresses the prompt while Load fills the drop list, because setting
            // SelectedIndex there raises this event.
            if (m_bQueryListChanged && !m_bLoading)
            {
                String promptMessage = m_MessageStringsResourceMgr.GetString("BatchEnterSearchKeysPromptToSave", CI);
                // No Cancel here, because the drop list has already moved to the new file and the
                // choice is only whether to save the old list.
                DialogResult dr = MessageBox.Show(this, promptMessage, m_App.AppName, MessageBoxButtons.YesNo);
                if (dr == DialogResult.Yes)
                {
                    // Runs while m_sLocalFileChosen still holds the old path.
                    SaveQueries();
                }
            }

            // The chosen file changes only after the optional save, so SaveQueries writes the old
            // list to the old file.
            this.m_sLocalFileChosen = LocalFilesDropList.Text;
            // Reloading replaces the whole list, so answering No discards unsaved edits.
            LoadQueries();
            // Reflects the keys just loaded from the new file.
            TotalEntered.Text = SearchKeysListBox.Items.Count.ToString();
            // Clearing raises TextChanged, which calls EnableButtons and disables Add and Replace.
            QueryTextBox.Clear();
            // Refreshes Delete and Copy. A freshly loaded list has no selection, so both are
            // disabled here.
            EnableButtons();
        }

        private void AddButton_Click(object sender, System.EventArgs e)
        {
            // The button is enabled only when the query box has text. Return in the query box
            // calls the same method.
            AddQuery();
        }

        /// <summary>
        /// The default index is prepended before the qualifiers are appended, so the index test
        /// sees the first word as typed. Auth lists never get qualifiers.
        /// </summary>
        private void AddQuery()
        {
            // The key keeps exactly what was typed, including case and any surrounding spaces.
            string sQuery = QueryTextBox.Text;
            // A lowercased copy is used only for the scan test, and the stored key keeps its
            // original case.
            string sTest = sQuery.ToLower();
            int nShort = m_sShortScan.Length;
            int nLong = m_sLongScan.Length;
            // Scan queries are refused here. Only the input is lowercased, so m_sShortScan and
            // m_sLongScan must be lowercase to match. The length checks keep Substring in range,
            // and ToLower uses the current culture.
            if (((sTest.Length >= nShort) && (sTest.Substring(0, nShort) == m_sShortScan)) ||
                ((sTest.Length >= nLong) && (sTest.Substring(0, nLong) == m_sLongScan)))
            {
                String sMsg = m_MessageStringsResourceMgr.GetString("BatchSearchNoScan", CI);
                // The query stays in the box so it can be edited. Nothing is added and the flag is
                // not set.
                MessageBox.Show(this, sMsg, m_App.AppName);
            }
            else
            {
                // Works on the text as typed, before qualifiers, so the first-token test is not
                // affected by what the qualifiers contain.
                AddDefaultIndex(ref sQuery);
                // Now be sure to add qualifiers
                if ((m_eLFType != LocalFileBase.Type.Auth) && (ApplyQualifiersCheckBox.Checked))
                {
                    // Appended even when the qualifier text is empty, which adds nothing. For
                    // example "abc" with qualifiers " yy" gives "abc yy".
                    sQuery += this.QualifiersTextBox.Text;
                }

                // Add returns the position the new key took. That position is used for the
                // selection below.
                int index = SearchKeysListBox.Items.Add(sQuery);
                if (index > -1)
                {
                    // In MultiExtended mode, setting SelectedIndex adds to the selection. Clearing
                    // first leaves only the new key selected.
                    SearchKeysListBox.ClearSelected();
                    SearchKeysListBox.SelectedIndex = index;
                }

                // Set only when a key was actually added.
                m_bQueryListChanged = true;
            }
            // Refreshed on both paths, so a refused scan leaves the count as it was.
            TotalEntered.Text = SearchKeysListBox.Items.Count.ToString();
            // Focus returns to the query box with its text selected, so the next typed key
            // replaces it.
            QueryTextBox.Focus();
            QueryTextBox.SelectAll();
            EnableButtons();
        }

        /// <summary>
        /// Prepends the selected default index unless "None" is chosen or the query already starts
        /// with a known index. Example: a combo entry "Sample (xx:)" gives "xx:", so "abc def"
        /// becomes "xx:abc def". "xx=abc" is left alone because its first token "xx" matches an
        /// entry with its last character dropped. A one-word query has no second token, so it
        /// always gets the prefix.
        /// </summary>
        private void AddDefaultIndex(ref string sQuery)
        {
            // Check if default index value is "None" prior to addition to query string.
            string sNone = m_DialogResourceMgr.GetString("None", CI);
            // Compares the displayed combo text with the localized "None", so this works only if
            // both come from the same culture.
            if (IndexesComboBox.Text != sNone)
            {
                // A query's first token ends at the first space, colon or equals sign. For example
                // "xx=abc" splits into "xx" and "abc".
                char[] delim = new char[] { ' ', ':', '=' };
                bool bNoIndex = true;
                // Split keeps empty pieces, so ":abc" gives an empty first token, which matches no
                // index.
                string[] sIndex = sQuery.Split(delim);
                // One piece means no delimiter at all, so the query cannot already start with an
                // index and the prefix is always added.
                if (sIndex.GetLength(0) > 1)
                {
                    String sShort = "";
                    // Every entry is tested and the loop does not stop at the first match. Only
                    // whether some entry matched matters.
                    foreach (String s in m_LongList)
                    {
                        // The bracketed part of the entry, such as "xx:" from "Sample (xx:)", with
                        // its delimiter removed on the next line.
                        sShort = ExtractIndex(s);
                        // Check for type like "CN:" and "CN="
                        sShort = sShort.Substring(0, sShort.Length - 1);
                        // An ordinal, case-sensitive comparison, so "XX abc" is not recognized
                        // when the entry yields "xx:", and the prefix is then added.
                        if (sIndex[0] == sShort)
                        {
                            bNoIndex = false;
                        }
                    }
                }
                if (bNoIndex)
                {
                    // The index comes from the currently displayed combo entry, not from
                    // m_LongList.
                    string sSelectedIndex = ExtractIndex(IndexesComboBox.Text);
                    if (sSelectedIndex != "")
                    {
                        // No separator is inserted, so the bracketed index text must end with its
                        // own delimiter.
                        sQuery = sSelectedIndex + sQuery;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the text between the first "(" and the first ")". It returns "" for null, empty,
        /// no brackets, "()", or a ")" before the "(". Example: "Words (ab=)" has "(" at 6 and ")"
        /// at 10, giving Substring(7, 3) = "ab=".
        /// </summary>
        private string ExtractIndex(string sText)
        {
            // The result when sText is null or empty, or the brackets are missing or out of order.
            string sIndex = "";
            if ((sText != null) && (sText != ""))
            {
                int nIndex1 = sText.IndexOf("(");
                // Both searches start at the beginning, so a ")" before the "(" makes the range
                // invalid and "" is returned.
                int nIndex2 = sText.IndexOf(")");
                if ((nIndex1 >= 0) && (nIndex2 > (nIndex1 + 1)))
                {
                    // Takes the characters strictly between the brackets. For "Words (ab=)" that
                    // is "ab=".
                    sIndex = sText.Substring((nIndex1 + 1), ((nIndex2 - nIndex1) - 1));
                }
            }
            return sIndex;
        }

        private void DeleteButton_Click(object sender, System.EventArgs e)
        {
            // The Delete key in the key list calls the same method.
            DeleteQuery();
        }

        /// <summary>
        /// Removes every selected key. SelectedIndex returns the lowest selected index, and that
        /// index shifts after each removal. Example: with six keys and 1 and 3 selected, it removes
        /// 1, then the old 3 now at index 2, leaving i = 2, so the old key 4 is selected next. If i
        /// is past the end, the last key is selected instead.
        /// </summary>
        private void DeleteQuery()
        {
            int i = 0;
            // Ends once nothing is selected. Each removal drops one selected key from the
            // selection.
            while(SearchKeysListBox.SelectedIndex != -1)
            {
                i = SearchKeysListBox.SelectedIndex;
                // The index removed is the one just stored in i, so i holds the position of the
                // last key removed.
                SearchKeysListBox.Items.RemoveAt(SearchKeysListBox.SelectedIndex);
            }
            // Clears any selection state left before the single new selection below.
            SearchKeysListBox.ClearSelected();
            if (i < SearchKeysListBox.Items.Count)
            {
                SearchKeysListBox.SelectedIndex = i;
            }
            else
            {
                if (SearchKeysListBox.Items.Count > 0)
                {
                    SearchKeysListBox.SelectedIndex = SearchKeysListBox.Items.Count - 1;
                }
            }
            // The flag is set even when nothing was selected.
            m_bQueryListChanged = true;
            // The count is refreshed after the removals and the new selection.
            TotalEntered.Text = SearchKeysListBox.Items.Count.ToString();
            EnableButtons();
        }

        /// <summary>
        /// Add needs query text. Replace needs text plus a selection. Delete and Copy need a
        /// selection.
        /// </summary>
        private void EnableButtons()
        {
            // Only an empty string disables Add, so text made only of spaces can still be added.
            if (QueryTextBox.Text == "")
            {
                AddButton.Enabled = false;
            }
            else
            {
                AddButton.Enabled = true;
            }

            // Replace needs at least one selected key, because ReplaceButton_Click writes into the
            // lowest selected position.
            if ((QueryTextBox.Text != "") &&
                (SearchKeysListBox.SelectedItems.Count > 0))
            {
                ReplaceButton.Enabled = true;
            }
            else
            {
                ReplaceButton.Enabled = false;
            }

            // SelectedIndex is -1 whenever nothing is selected, so both buttons depend on a
            // selection being present.
            if ((SearchKeysListBox.Items.Count > 0) &&
                (SearchKeysListBox.SelectedIndex > -1))
            {
                DeleteButton.Enabled = true;
                CopyButton.Enabled = true;
            }
            else
            {
                DeleteButton.Enabled = false;
                CopyButton.Enabled = false;
            }
            
            // Runs on every call, so any other Enabled value set for QualifiersTextBox is
            // overwritten to follow ApplyQualifiersCheckBox.
            QualifiersTextBox.Enabled = ApplyQualifiersCheckBox.Checked;
        }

        private void ReplaceButton_Click(object sender, System.EventArgs e)
        {
            // SelectedIndex is the lowest selected key, so with several selected only that one is
            // replaced. The button is enabled only while a key is selected and text is present.
            int selIndex = SearchKeysListBox.SelectedIndex;
            // Unlike AddQuery, the replacement is stored exactly as typed, with no scan test, no
            // default index and no qualifiers.
            if (QueryTextBox.Text != "")
            {
                // Only allow single selection...
                SearchKeysListBox.Items[selIndex] = QueryTextBox.Text;
                // The count is unchanged, so TotalEntered is not refreshed here.
                m_bQueryListChanged = true;
            }
        }

        /// <summary>
        /// TextBoxFocus is the last of the three text boxes entered. The form's own Enter event is
        /// also wired to QualifiersTextBox_Enter. Caret example: at 4 with 2 characters inserted,
        /// the caret ends at 6.
        /// </summary>
        private void ALAEntryButton_Click(object sender, System.EventArgs e)
        {
            // The path of the running assembly is given to the character selection dialog.
            String sClientLocation = Assembly.GetExecutingAssembly().Location;
            // Save text cursor position.
            int nCursorPos = TextBoxFocus.SelectionStart;
            // The ALACharacterSelection constructor inserts characters into the textbox.
            ALACharacterSelection aCS = new ALACharacterSelection(sClientLocation, TextBoxFocus, this, AppDesktop.m_ProfileSettings);
            // Modal, so the caret restore below runs only after the character dialog closes.
            aCS.ShowDialog();
            // Additional actions after opening and closing the character selection dialog.
            TextBoxFocus.Focus();
            // Return to correct position in text - and account for added characters.
            TextBoxFocus.SelectionStart = nCursorPos + aCS.InsertedCharacters;
        }

        /// <summary>
        /// Starts in the folder remembered for this type, or in the selected local file's folder
        /// when there is none. Each trimmed, non-empty line becomes one key. Qualifiers are
        /// appended only when non-empty, and then the default index is prepended.
        /// </summary>
        private void ImportButton_Click(object sender, System.EventArgs e)
        {
            // Becomes true only when a file was picked with OK, so the delete prompt is offered
            // only for a file that was chosen.
            bool bDeleteFile = false;
            String sFile = "";

            // Only .txt files are listed, one key per line.
            this.openFileDialog1.Filter = "Text Files (*.txt)|*.txt";

            String sPath = null;
            switch (m_eLFType)
            {
                case LocalFileBase.Type.Bib:
                    sPath = this.m_sBibImportPath;
                    break;
                case LocalFileBase.Type.Auth:
                    sPath = this.m_sAuthImportPath;
                    break;
                case LocalFileBase.Type.BibMCS:
                    sPath = this.m_sBibMCSImportPath;
                    break;
                case LocalFileBase.Type.BibZENDATRA:
                    sPath = this.m_sBibZENDATRAImportPath;
                    break;
            }

            // A null or empty remembered folder falls back to the selected file's folder.
            if ((sPath == null) || (sPath == ""))
            {
                // Uses the drop list's path text, which is the file whose keys are on screen.
                sPath = Path.GetDirectoryName(LocalFilesDropList.Text);
            }

            openFileDialog1.InitialDirectory = sPath;
            // Cleared so the previous import's name is not prefilled.
            openFileDialog1.FileName = "";
            // The dialog is owned by this form, so it stays in front of it.
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                sFile = openFileDialog1.FileName;
                bDeleteFile = true;
            }

            // On Cancel, sFile stays empty and nothing below runs, so the count and the selection
            // are left as they were.
            if (sFile != "")
            {
                try
                {
                    switch (m_eLFType)
                    {
                        case LocalFileBase.Type.Bib:
                            // The folder is remembered before reading, so it is kept even if
                            // reading fails. Keys added before a failure stay in the list.
                            this.m_sBibImportPath = Path.GetDirectoryName(sFile);
                            break;
                        case LocalFileBase.Type.Auth:
                            this.m_sAuthImportPath = Path.GetDirectoryName(sFile);
                            break;
                        case LocalFileBase.Type.BibMCS:
                            this.m_sBibMCSImportPath = Path.GetDirectoryName(sFile);
                            break;
                        case LocalFileBase.Type.BibZENDATRA:
                            this.m_sBibZENDATRAImportPath = Path.GetDirectoryName(sFile);
                            break;
                    }

                    // StreamReader with no encoding reads UTF-8 unless the file starts with a byte
                    // order mark.
                    using (StreamReader sr = new StreamReader(sFile))
                    {
                        // Each ReadLine result is reused for the trimmed and possibly prefixed
                        // key.
                        String sVal = "";
                        String sCheck = "";
                        int nShort = m_sShortScan.Length;
                        int nLong = m_sLongScan.Length;
                        bool bScan = false;
                        // ReadLine returns null at the end of the file, and any line ending is
                        // removed from each line.
                        while ((sVal = sr.ReadLine()) != null)
                        {
                            // Leading and trailing whitespace is dropped before the scan test and
                            // before the key is stored.
                            sVal = sVal.Trim();
                            // Lowercased with the current culture, the same as in AddQuery.
                            sCheck = sVal.ToLower();
                            // This is the same scan test as in AddQuery. Matching lines are
                            // skipped and reported once, after the whole file is read.
                            if (((sCheck.Length >= nShort) && (sCheck.Substring(0, nShort) == m_sShortScan)) ||
                                ((sCheck.Length >= nLong) && (sCheck.Substring(0, nLong) == m_sLongScan)))
                            {
                                bScan = true;
                            }
                            else
                            {
                                // Blank lines, including lines of only whitespace, add nothing.
                                if (sVal.Length > 0)
                                {
                                    // Now be sure to add qualifiers
                                    if ((m_eLFType != LocalFileBase.Type.Auth) &&
                                        (ApplyQualifiersCheckBox.Checked) &&
                                         (QualifiersTextBox.Text != null) &&
                                         (QualifiersTextBox.Text != ""))
                                    {
                                        // Qualifiers are appended first here, the reverse of
                                        // AddQuery. The default index test still sees the line's
                                        // own first token.
                                        sVal += this.QualifiersTextBox.Text;
                                    }
                                    // Add default index is it exists.
                                    AddDefaultIndex(ref sVal);
                                    // Each accepted line is added at the end of the list, after
                                    // any keys already there.
                                    SearchKeysListBox.Items.Add(sVal);
                                }
                            }
                        }
                        if (bScan)
                        {
                            // Message that some were scans and will not be added to search box.
                            String sMsg = m_MessageStringsResourceMgr.GetString("BatchSearchSomeWereScans", CI);
                            // Reported once after the whole file is read, however many lines were
                            // skipped.
                            MessageBox.Show(this, sMsg, m_App.AppName);
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    // Offered whenever a file was chosen, even after a read error. The default
                    // button is No.
                    if (bDeleteFile)
                    {
                        // This prompt comes from the application-wide message resources and
                        // culture, not from this dialog's managers.
                        String sMsg = AppDesktop.m_MessageResourceMgr.GetString("ImportFileDelete", AppDesktop.m_ci);
                        if (MessageBox.Show(this, sMsg, Client.app.AppName, MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                        {
                            // Deletes the chosen import file from disk. The keys already added
                            // stay in the list.
                            File.Delete(sFile);
                        }
                    }
                    // Need to do selection for both OK and cancel...
                    TotalEntered.Text = SearchKeysListBox.Items.Count.ToString();
                    // Runs after the delete prompt, so the selection and the count are set even
                    // when reading stopped early.
                    if (SearchKeysListBox.Items.Count > 0)
                    {
                        // Cleared first for the same reason, so only the last key ends up
                        // selected.
                        SearchKeysListBox.ClearSelected();
                        SearchKeysListBox.SelectedIndex = SearchKeysListBox.Items.Count - 1;
                        // Set whenever the list ends up non-empty, even if the file itself added
                        // no keys.
                        m_bQueryListChanged = true;
                    }
                    // Refreshes the buttons for the new selection and count.
                    EnableButtons();
                }
            }
        }

        /// <summary>
        /// The selected keys are appended to the target file's stored keys.
        /// </summary>
        private void CopyButton_Click(object sender, System.EventArgs e)
        {
            // Gets one of the four dialog instances below.
            LFCopyMoveRecordsDlg dlg = null;
            switch (m_eLFType)
            {
                case LocalFileBase.Type.Bib:
                    // The target file is chosen from the same type's local files.
                    dlg = new LFCopyMoveRecordsDlg(m_App, true, LocalFileBase.Type.Bib, true);
                    break;
                case LocalFileBase.Type.Auth:
                    dlg = new LFCopyMoveRecordsDlg(m_App, true, LocalFileBase.Type.Auth, true);
                    break;
                case LocalFileBase.Type.BibMCS:
                    dlg = new LFCopyMoveRecordsDlg(m_App, true, LocalFileBase.Type.BibMCS, true);
                    break;
                case LocalFileBase.Type.BibZENDATRA:
                    dlg = new LFCopyMoveRecordsDlg(m_App, true, LocalFileBase.Type.BibZENDATRA, true);
                    break;
            }
            // Only OK copies. Any other result copies nothing.
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                String sNewFile = dlg.FileSelected;
                // Writes straight to the target file's stored record. The on-screen list and the
                // change flag are not touched.
                CopyKeys(sNewFile);
            }
            // Runs whether or not the dialog returned OK. It reselects the current file and
            // reloads its keys from the database.
            LoadLocalFileNames();
        }

        /// <summary>
        /// Reads the target's existing keys and options first and writes them back with the
        /// selected keys appended. Duplicates are not removed.
        /// </summary>
        private void CopyKeys(string sNewFile)
        {
            Cursor.Current = Cursors.WaitCursor;
            // Replaced by the out argument in each case below.
            BatchSearchInfo bsi = new BatchSearchInfo();
            switch (this.m_eLFType)
            {
                case LocalFileBase.Type.Bib:
                    {
                        // The return value is not used, so the target's current stored keys and
                        // options are whatever the out argument carries.
                        this.m_App.m_LocalDbUI.m_LocalDBBib.GetBatchSearchInfo(sNewFile, out bsi);
                    }
                    break;
                case LocalFileBase.Type.Auth:
                    {
                        this.m_App.m_LocalDbUI.m_LocalDBAuth.GetBatchSearchInfo(sNewFile, out bsi);
                    }
                    break;
                case LocalFileBase.Type.BibMCS:
                    {
                        this.m_App.m_LocalDbUI.m_LocalDBBibMCS.GetBatchSearchInfo(sNewFile, out bsi);
                    }
                    break;
                case LocalFileBase.Type.BibZENDATRA:
                    {
                        this.m_App.m_LocalDbUI.m_LocalDBBibZENDATRA.GetBatchSearchInfo(sNewFile, out bsi);
                    }
                    break;
            }


            // SelectedItems enumerates in list order, so the copied keys keep their order.
            foreach (String s in SearchKeysListBox.SelectedItems)
            {
                // Appended after the target's existing keys, and the target keeps its own download
                // options.
                bsi.scSearchKeys.Add(s);
            }

            //Save values to new local file
            switch (this.m_eLFType)
            {
                case LocalFileBase.Type.Bib:
                    {
                        // The target's record is written back with its original options and the
                        // longer key list. The return value is not used.
                        this.m_App.m_LocalDbUI.m_LocalDBBib.SetBatchSearchInfo(sNewFile, bsi);
                    }
                    break;
                case LocalFileBase.Type.Auth:
                    {
                        this.m_App.m_LocalDbUI.m_LocalDBAuth.SetBatchSearchInfo(sNewFile, bsi);
                    }
                    break;
                case LocalFileBase.Type.BibMCS:
                    {
                        this.m_App.m_LocalDbUI.m_LocalDBBibMCS.SetBatchSearchInfo(sNewFile, bsi);
                    }
                    break;
                case LocalFileBase.Type.BibZENDATRA:
                    {
                        this.m_App.m_LocalDbUI.m_LocalDBBibZENDATRA.SetBatchSearchInfo(sNewFile, bsi);
                    }
                    break;
            }
            // Resets the cursor set at the start of CopyKeys.
            Cursor.Current = Cursors.Default;
        }

        private void SearchKeysListBox_DoubleClick(object sender, System.EventArgs e)
        {
            // Double-clicking a key copies it into the query box for editing or for a Replace.
            CopyQuery();
        }

        /// <summary>
        /// With several keys selected, SelectedItem is the first one in list order.
        /// </summary>
        private void CopyQuery()
        {
            // Reads the first selected key in list order.
            string sVal = (string)SearchKeysListBox.SelectedItem;
            // Setting the text raises TextChanged, which enables Add and, with a selection,
            // Replace.
            QueryTextBox.Text = sVal;
            QueryTextBox.Focus();
            // Selecting all lets the next keystroke replace the copied key.
            QueryTextBox.SelectAll();
        }

        private void QueryTextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Allow Add operation when Return key is press - need to be sure Add button is enabled.
            if ((e.KeyCode == Keys.Return) && (AddButton.Enabled))
            {
                // AddQuery already ends with EnableButtons, so the next call only repeats it.
                AddQuery();
                EnableButtons();
                // Marking the key handled keeps Return from reaching other handlers on the form.
                e.Handled = true;
                e.SuppressKeyPress = true;	// Mono hands a handled Return on to the box as a line break
            }
        }

        private void SearchKeysListBox_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Acts on key release, so holding Delete removes the selection once per release.
            if (e.KeyCode == Keys.Delete)
            {
                DeleteQuery();
            }
            // Runs for every key, so arrow keys that move the selection also refresh the buttons.
            EnableButtons();
        }

        /// <summary>
        /// Answering No opens nothing and leaves the unsaved changes in the list. After the manager
        /// closes, the file names are reloaded, which also reloads the current file's keys.
        /// </summary>
        private void LFMgrButton_Click(object sender, System.EventArgs e)
        {
            // Need to make sure changes are saved before opening Local File Manager.
            if (m_bQueryListChanged)
            {
                String promptMessage = m_MessageStringsResourceMgr.GetString("BatchEnterSearchKeysPromptToSave", CI);
                // Yes and No only. No leaves the list unsaved and does not open the manager.
                DialogResult dr = MessageBox.Show(this, promptMessage, m_App.AppName, MessageBoxButtons.YesNo);
                if (dr == DialogResult.Yes)
                {
                    SaveQueries();
                    // Files may be added, removed or renamed in the manager, so the file list is
                    // rebuilt after it closes.
                    m_App.LaunchLocalFileManager(this);
                    // Reselects m_sLocalFileChosen if it still exists, or else the first file, and
                    // reloads its keys from the database.
                    LoadLocalFileNames();
                }
            }
            else
            {
                m_App.LaunchLocalFileManager(this);
                // Nothing is unsaved here, so the reload cannot trigger the save prompt.
                LoadLocalFileNames();
            }
        }

        /// <summary>
        /// Enables the status box from this checkbox alone. The download checkbox's handler applies
        /// both conditions.
        /// </summary>
        private void LimitByMyStatusCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // Follows this checkbox alone, so the status box can be enabled here even while the
            // download option is off.
            MyStatusTextBox.Enabled = LimitByMyStatusCheckBox.Checked;
            // The status limit is a per-file option, so any change counts as an unsaved edit.
            m_bQueryListChanged = true;
        }

        /// <summary>
        /// Mirrors the sync done at the end of Load. Only bib links the my-status controls to this
        /// checkbox.
        /// </summary>
        private void DownloadAllSFRecordsCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // The two review-status options and the delete option follow the master option for
            // every type.
            OnlyNonSubmittedCheckBox.Enabled = DownloadAllSFRecordsCheckBox.Checked;
            OnlySubmittedCheckBox.Enabled = DownloadAllSFRecordsCheckBox.Checked;
            DeleteAllRecordsCheckBox.Enabled = DownloadAllSFRecordsCheckBox.Checked;
            if (m_eLFType == LocalFileBase.Type.Bib)
            {
                LimitByMyStatusCheckBox.Enabled = DownloadAllSFRecordsCheckBox.Checked;
                MyStatusTextBox.Enabled = (LimitByMyStatusCheckBox.Checked && DownloadAllSFRecordsCheckBox.Checked);
            }

            // Also raised by LoadQueries, which clears the flag itself afterwards.
            m_bQueryListChanged = true;
        }

        /// <summary>
        /// Does not set the change flag, because the qualifier choice is saved by SaveSettings and
        /// not with the file.
        /// </summary>
        private void ApplyQualifiersCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            // EnableButtons applies the same rule on every call, so the box always follows this
            // checkbox.
            this.QualifiersTextBox.Enabled = ApplyQualifiersCheckBox.Checked;
        }

        private void QueryTextBox_Enter(object sender, System.EventArgs e)
        {
            // Lets the character selection insert into the query box.
            TextBoxFocus = QueryTextBox;
        }

        private void QueryTextBox_TextChanged(object sender, System.EventArgs e)
        {
            // Runs on every edit, including text set in code, so Add and Replace always match the
            // current text.
            EnableButtons();
        }

        private void QualifiersTextBox_Enter(object sender, System.EventArgs e)
        {
            // Also runs on the form's own Enter event, which makes the qualifiers box the target
            // then.
            TextBoxFocus = QualifiersTextBox;
        }

        private void MyStatusTextBox_Enter(object sender, EventArgs e)
        {
            // Lets the character selection insert into the status box.
            TextBoxFocus = MyStatusTextBox;
        }

        private void SearchKeysListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any change of selection, by mouse, keyboard or code, refreshes Replace, Delete and
            // Copy.
            EnableButtons();
        }

        private void OnlyNonSubmittedCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // A per-file option saved by SaveQueries, so any change counts as an unsaved edit.
            m_bQueryListChanged = true;
        }

        private void OnlySubmittedCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Also raised by LoadQueries, which clears the flag afterwards.
            m_bQueryListChanged = true;
        }

        private void DeleteAllRecordsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Saved with the file, like the other download options.
            m_bQueryListChanged = true;
        }

        private void MyStatusTextBox_TextChanged(object sender, EventArgs e)
        {
            // Also raised when the text is set in code, as in Load and LoadQueries, both of which
            // clear the flag afterwards.
            m_bQueryListChanged = true;
        }
        #endregion DATA INTERACTION
        #region PRINT
        /// <summary>
        /// Builds a small HTML page with the header, date, file name, key count and one key per
        /// line, then prints it.
        /// </summary>
        private void PrintButton_Click(object sender, EventArgs e)
        {
            // Reset at the end of the method.
            Cursor.Current = Cursors.WaitCursor;
            // A new browser control for each print. The page is built in memory and never saved to
            // disk.
            UtilityLib.WebBrowser wb = new UtilityLib.WebBrowser();
            StringBuilder sb = new StringBuilder();

            // Create a small html page with message text, search words and hit count.
            string sMyPrintHeader = "";
            // The labels use the application-wide message resources and culture, which is the same
            // culture CI was copied from.
            string sDateLabel = AppDesktop.m_MessageResourceMgr.GetString("EnterSearchKeysDlgDateLabel", AppDesktop.m_ci);
            string sFileLabel = AppDesktop.m_MessageResourceMgr.GetString("EnterSearchKeysDlgFileNameLabel", AppDesktop.m_ci);
            // The full path of the file on screen, which may differ from the stored record if
            // there are unsaved edits.
            string sFileVal = m_sLocalFileChosen;
            string sCountLabel = AppDesktop.m_MessageResourceMgr.GetString("EnterSearchKeysDlgTotalLabel", AppDesktop.m_ci);
            switch (m_eLFType)
            {
                case LocalFileBase.Type.Bib:
                    sMyPrintHeader = AppDesktop.m_MessageResourceMgr.GetString("EnterSearchKeysDlgBibPrintHeader", AppDesktop.m_ci);
                    break;
                case LocalFileBase.Type.Auth:
                    sMyPrintHeader = AppDesktop.m_MessageResourceMgr.GetString("EnterSearchKeysDlgAuthPrintHeader", AppDesktop.m_ci);
                    break;
                case LocalFileBase.Type.BibMCS:
                    sMyPrintHeader = AppDesktop.m_MessageResourceMgr.GetString("EnterSearchKeysDlgBibMCSPrintHeader", AppDesktop.m_ci);
                    break;
                case LocalFileBase.Type.BibZENDATRA:
                    sMyPrintHeader = AppDesktop.m_MessageResourceMgr.GetString("EnterSearchKeysDlgBibZENDATRAPrintHeader", AppDesktop.m_ci);
                    break;
            }
            sb.Append("<html><body>");
            sb.Append("<font face=");
            // The record font chosen in the options, so the printout matches the list's font face.
            sb.Append(m_App.m_Options.RecFontName);
            sb.Append(" size=+0><strong>");
            sb.Append(sMyPrintHeader);
            sb.Append("</strong>");
            sb.Append("<br><strong>");
            sb.Append(sDateLabel);
            sb.Append("</strong>");
            // Uses the current culture's long date format.
            sb.Append(DateTime.Today.ToLongDateString());
            sb.Append("<br><br><strong>");
            sb.Append(sFileLabel);
            sb.Append("</strong>");
            sb.Append(sFileVal);
            sb.Append("<br><strong>");
            sb.Append(sCountLabel);
            sb.Append("</strong>");
            // The count printed is the on-screen count, unsaved keys included.
            sb.Append(SearchKeysListBox.Items.Count.ToString());
            sb.Append("<br><hr>");
            // Keys are printed in list order, one per line.
            foreach (String s in this.SearchKeysListBox.Items)
            {
                sb.Append(s);
                sb.Append("<br>");
            }
            sb.Append("<hr>");
            sb.Append("</font></body></html>");
            // The assembled page replaces any content in the browser control.
            wb.HTML = sb.ToString();

            wb.Refresh();
            wb.PrintPage();
            // Resets the cursor once the print call returns.
            Cursor.Current = Cursors.Default;
        }
        #endregion
        #region CONTEXT MENU
        //Popups for Text Edit
        private void contextMenu1_Popup(System.Object sender, System.EventArgs e)
        {
            // All following items will be handled in code - not as FlyBy help - yet.
            ContextCopy.Text = AppDesktop.m_MessageResourceMgr.GetString("ContextCopy", AppDesktop.m_ci);
            // The captions are read on every popup, so they follow the current resource culture.
            ContextPaste.Text = AppDesktop.m_MessageResourceMgr.GetString("ContextPaste", AppDesktop.m_ci);

            // Check if there is any selected text
            ContextCopy.Enabled = CheckForSelectedText();
            // The menu is attached only to QueryTextBox, so copy and paste act on that box alone.
            ContextPaste.Enabled = CheckForClipboardText();
        }

        /// <summary>
        /// Copy is offered only when some text in the query box is selected.
        /// </summary>
        internal bool CheckForSelectedText()
        {
            bool bSelText = false;
            // An empty selection gives an empty string, so Copy is disabled.
            if (QueryTextBox.SelectedText != "")
            {
                bSelText = true;
            }
            return bSelText;
        }

        /// <summary>
        /// Clipboard calls can throw while another process holds the clipboard, and any failure
        /// reports no text.
        /// </summary>
        internal bool CheckForClipboardText()
        {
            bool bClipText = false;
            // Check if there is text on the clipboard - paste
            try
            {
                // The clipboard may be empty, in which case no data object is returned and Paste
                // stays disabled.
                IDataObject iData = System.Windows.Forms.Clipboard.GetDataObject();
                if (iData != null)
                {
                    // Need to deterimine which of two ways to copy text out of clipboard.
                    if (iData.GetDataPresent(DataFormats.UnicodeText))
                    {
                        // Unicode text is checked first. Plain text is the fallback format.
                        bClipText = true;
                    }
                    else
                    {
                        if (iData.GetDataPresent(DataFormats.Text))
                        {
                            bClipText = true;
                        }
                    }
                }
            }
            catch
            {
            }
            // False when neither format is present or when reading the clipboard failed.
            return bClipText;
        }

        private void ContextCopy_Click(object sender, EventArgs e)
        {
            // Check if something is selected.
            string sText = QueryTextBox.SelectedText;
            // With no selection nothing is placed on the clipboard.
            if (sText.Length > 0)
            {
                // A new data object holds only the selected text.
                DataObject d = new DataObject();
                // autoConvert true lets readers also request other text formats.
                d.SetData(DataFormats.UnicodeText, true, sText);
                // Placed without the copy flag, so the data is not kept on the clipboard after
                // this application exits.
                Clipboard.SetDataObject(d);
            }
        }

        private void ContextPaste_Click(object sender, EventArgs e)
        {
            try
            {
                // Read again at click time, because the clipboard may have changed since the menu
                // opened.
                IDataObject iData = System.Windows.Forms.Clipboard.GetDataObject();
                String s = "";

                // Need to deterimine which of two ways to copy text out of clipboard.
                if (iData.GetDataPresent(DataFormats.UnicodeText))
                {
                    // Unicode text is preferred. The plain text format is read only when Unicode
                    // is absent.
                    s = iData.GetData(DataFormats.UnicodeText).ToString();
                }
                else
                {
                    if (iData.GetDataPresent(DataFormats.Text))
                    {
                        s = iData.GetData(DataFormats.Text).ToString();
                    }
                }
                // Example: "ab\r\ncd\r\n" becomes "ab\ncd". Inner line breaks remain.
                if (s.Length > 0)
                {
                    // This code replaces the CR/LF sections with a single LF.
                    s = s.Replace("\r\n", "\n");
                    // Only line feeds at either end are removed. Spaces and inner line breaks
                    // stay.
                    s = s.Trim(new char[] { '\n' });
                    // Replaces the query box selection, or inserts at the caret when nothing is
                    // selected.
                    ReplaceSelected(s);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Example: "abcdef" with start 2 and length 2, pasting "XY", gives "abef" and then
        /// "abXYef".
        /// </summary>
        private void ReplaceSelected(string sReplaceText)
        {
            // Check cursor position.
            int nCursorPos = QueryTextBox.SelectionStart;

            // If start is less than zero, the option to copy and past is available -
            // Change cursor position to beginning.
            if (nCursorPos < 0)
            {
                // A negative start is treated as the beginning of the text.
                nCursorPos = 0;
            }

            // Adjust the length of the selection - if start plus selection length is greater than
            // the entire text length then shorten the length to coincide with the entire text.
            int nEnd = nCursorPos + QueryTextBox.SelectionLength;
            // Each of the two Text assignments below raises TextChanged, so the buttons are
            // refreshed after both the removal and the insertion.
            int nSelectedLength = QueryTextBox.SelectionLength;
            // Clamping keeps Remove within the text when the selection runs past its end.
            if (nEnd > QueryTextBox.Text.Length)
            {
                // For example, text length 5 with start 3 and selection length 4 gives 2, so
                // Remove stays within the text.
                nSelectedLength = QueryTextBox.Text.Length - nCursorPos;
            }

            // Now replace the selection - copy in Copy/Paste context menu.
            // First remove the selection.
            QueryTextBox.Text = QueryTextBox.Text.Remove(nCursorPos, nSelectedLength);
            // Set the cursor position again - to beginning of text being removed - because buggy .Net inserts it at the front.
            QueryTextBox.SelectionStart = nCursorPos;
            // Then insert the selected text.
            QueryTextBox.Text = QueryTextBox.Text.Insert(nCursorPos, sReplaceText);
        }

        #endregion
        #region LOADING INDEXES
        /// <summary>
        /// The array is sized before it is filled, so the count must equal the number of
        /// assignments below: 83 + 15 + 19 = 117. One extra entry throws IndexOutOfRangeException.
        /// One fewer leaves a null that ComboBox.Items.AddRange rejects.
        /// </summary>
        private void LoadBibIndexValues()
        {
            // Holds each looked-up name before it is stored.
            string sIndex = "";

            if (m_App.m_Options.DisableSCIPIO)
            {
                // Removes exactly the 15 entries in the DisableSCIPIO block below, giving 102. The
                // field is changed in place, so this relies on Load running once per dialog
                // instance.
                m_nNumInBibLongList = m_nNumInBibLongList - 15;
            }

            // Allocated after the DisableSCIPIO reduction, so the size is 117 or 102.
            m_LongList = new string[m_nNumInBibLongList];
            // The next free slot. It ends equal to the array length when the counts are right.
            int j = 0;

            // LoadLongIndexesList clears the combo again before adding, so this only empties it
            // early.
            IndexesComboBox.Items.Clear();

            // The display text for each index has to hold the index in brackets for ExtractIndex.
            // The assignment order is the order shown in the combo.
            sIndex = m_DialogResourceMgr.GetString("KWIndexAM:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexAM=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexRSColon", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexRSEqual", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexAC=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexBC:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexCS=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexCD:", CI);
            m_LongList[j] = sIndex;
            j++;

            // Entries come in pairs or triples with the same token before the delimiter, which the
            // first-token test in AddDefaultIndex treats as the same index.
            sIndex = m_DialogResourceMgr.GetString("KWIndexCN:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexCN=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexNC:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexNC=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexCNW=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexNCW=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexDXColon", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexDD:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexD2:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexGE:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexGE=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexGN:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexLI:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexBN:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexBN=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexIN:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexIN=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexIKColon", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexIKEqual", CI);
            m_LongList[j] = sIndex;
            j++;

            // GetString returns null for a key missing from the resources, and that null entry
            // would make AddRange fail.
            sIndex = m_DialogResourceMgr.GetString("KWIndexKW:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexHC:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexHC=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexHCW=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexLC:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexLC=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexLLColon", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexLN:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexLN=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexHL:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexHL=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexHLW=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexHM:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexHM=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexHMW=", CI);
            m_LongList[j] = sIndex;
            j++;

            // Each entry takes one slot, so adding or removing an entry means changing the initial
            // count too.
            sIndex = m_DialogResourceMgr.GetString("KWIndexMC:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexMC=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexAG:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexHA:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexHA=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexHAW=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexCA:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexHE:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexHE=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexHEW=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexLM:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexLM=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexAU:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexAU=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexAUW=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexND:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexNNColon", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexNT:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexNO:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexOTColon", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexOTEqual", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexRPEqual", CI);
            m_LongList[j] = sIndex;
            j++;

            // The order set here is also the order the first-token test scans, though every entry
            // is tested.
            sIndex = m_DialogResourceMgr.GetString("KWIndexHO:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexHO=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexHOW=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexPN:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexPD:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexPN=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexNA:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexNA=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexNAW=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexPNW=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexPB:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexPL:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexMN:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexMN=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexPB=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexHR:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexHR=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexHRW=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexRN:", CI);
            m_LongList[j] = sIndex;
            j++;

            // These are exactly the 15 entries subtracted from the size when DisableSCIPIO is set.
            if (m_App.m_Options.DisableSCIPIO == false)
            {
                // Stored only when the option allows it. The slots stay contiguous because j
                // advances only with each assignment.
                sIndex = m_DialogResourceMgr.GetString("KWIndexDSColon", CI);
                m_LongList[j] = sIndex;
                j++;

                sIndex = m_DialogResourceMgr.GetString("KWIndexSLColon", CI);
                m_LongList[j] = sIndex;
                j++;

                sIndex = m_DialogResourceMgr.GetString("KWIndexSLEqual", CI);
                m_LongList[j] = sIndex;
                j++;

                sIndex = m_DialogResourceMgr.GetString("KWIndexCIColon", CI);
                m_LongList[j] = sIndex;
                j++;

                sIndex = m_DialogResourceMgr.GetString("KWIndexCIEqual", CI);
                m_LongList[j] = sIndex;
                j++;

                sIndex = m_DialogResourceMgr.GetString("KWIndexAHColon", CI);
                m_LongList[j] = sIndex;
                j++;

                sIndex = m_DialogResourceMgr.GetString("KWIndexAHEqual", CI);
                m_LongList[j] = sIndex;
                j++;

                sIndex = m_DialogResourceMgr.GetString("KWIndexAHWEqual", CI);
                m_LongList[j] = sIndex;
                j++;

                sIndex = m_DialogResourceMgr.GetString("KWIndexPSColon", CI);
                m_LongList[j] = sIndex;
                j++;

                sIndex = m_DialogResourceMgr.GetString("KWIndexCXColon", CI);
                m_LongList[j] = sIndex;
                j++;

                sIndex = m_DialogResourceMgr.GetString("KWIndexCXEqual", CI);
                m_LongList[j] = sIndex;
                j++;

                sIndex = m_DialogResourceMgr.GetString("KWIndexCXWEqual", CI);
                m_LongList[j] = sIndex;
                j++;

                sIndex = m_DialogResourceMgr.GetString("KWIndexIAColon", CI);
                m_LongList[j] = sIndex;
                j++;

                sIndex = m_DialogResourceMgr.GetString("KWIndexIAEqual", CI);
                m_LongList[j] = sIndex;
                j++;

                sIndex = m_DialogResourceMgr.GetString("KWIndexIAWEqual", CI);
                m_LongList[j] = sIndex;
                j++;
            }

            // Continues at the next free slot whether or not the block above ran.
            sIndex = m_DialogResourceMgr.GetString("KWIndexHS:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexHS=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexHSW=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexSE:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexSE=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexSEW=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexSN:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexSU:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexSU=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexSUW=", CI);
            m_LongList[j] = sIndex;
            j++;

            // The entries that follow fill the rest of the array in display order.
            sIndex = m_DialogResourceMgr.GetString("KWIndexTI:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexTD:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexTI=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexTIW=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexUT:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexUT=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexUTW=", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexUD:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("KWIndexVN:", CI);
            m_LongList[j] = sIndex;
            // The final slot. Here j reaches the array length, 117 or 102.
            j++;
        }

        private void LoadAuthIndexValues()
        {
            // Holds each looked-up name before it is stored.
            string sIndex = "";

            // Exactly 17 assignments follow, and m_nNumInAuthLongList must stay equal to that
            // count.
            m_LongList = new string[m_nNumInAuthLongList];
            int j = 0;

            // LoadLongIndexesList clears and refills the combo later, so this only empties it
            // early.
            IndexesComboBox.Items.Clear();

            // The Auth entries use their own resource keys, and each one still has to hold a
            // bracketed index for ExtractIndex.
            sIndex = m_DialogResourceMgr.GetString("AuthSearchLCCN", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("AuthSearchOCLCARN", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("AuthSearchISBN", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("AuthSearchISSN", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("AuthSearchPersonalNames", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("AuthSearchCorporateConferenceNames", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("AuthSearchLCNames", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("AuthSearchTitles", CI);
            m_LongList[j] = sIndex;
            j++;

            // Same pattern as the Bib list: each entry takes the next slot.
            sIndex = m_DialogResourceMgr.GetString("AuthSearchGeographicNames", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("AuthSearchSubdivisionHeadings", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("AuthSearchTopicals", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("AuthSearchLCSH", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("AuthSearchChildrensSubjects", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("AuthSearchCartographicData", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("AuthSearchISSNL", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("AuthSearchEntityAttributes", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("AuthSearchRelationship", CI);
            m_LongList[j] = sIndex;
            // The final slot. Here j reaches 17, the constant used for the allocation.
            j++;
        }

        private void LoadBibMCSIndexValues()
        {
            string sIndex = "";

            // Exactly 20 assignments follow, and m_nNumInBibMCSLongList must stay equal to that
            // count.
            m_LongList = new string[m_nNumInBibMCSLongList];
            // Counts the filled slots, up to 20.
            int j = 0;

            IndexesComboBox.Items.Clear();

            // The BibMCS entries use their own resource keys, in display order.
            sIndex = m_DialogResourceMgr.GetString("MCatIndexAU:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("MCatIndexBA:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("MCatIndexBN:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("MCatIndexCD:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("MCatIndexCN:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("MCatIndexDN:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("MCatIndexIN:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("MCatIndexKA:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("MCatIndexKW:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("MCatIndexLC:", CI);
            m_LongList[j] = sIndex;
            j++;

            // The order here is the order shown in IndexesComboBox after "None".
            sIndex = m_DialogResourceMgr.GetString("MCatIndexMN:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("MCatIndexND:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("MCatIndexNO:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("MCatIndexOS:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("MCatIndexPD:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("MCatIndexPN:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("MCatIndexQC:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("MCatIndexSC:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("MCatIndexTD:", CI);
            m_LongList[j] = sIndex;
            j++;

            sIndex = m_DialogResourceMgr.GetString("MCatIndexTI:", CI);
            m_LongList[j] = sIndex;
            // The final slot. Here j reaches 20.
            j++;
        }

        private void LoadBibZENDATRAIndexValues()
        {
            // Cleared before the array is allocated. Either order gives the same result, because
            // the combo is refilled later.
            this.IndexesComboBox.Items.Clear();

            // Exactly 97 assignments follow, and m_nNumInBibZENDATRALongList must stay equal to that
            // count.
            this.m_LongList = new string[m_nNumInBibZENDATRALongList];
            int j = 0;

            // Each name goes straight into its slot without a temporary. Many keys are shared with
            // the Bib list and the rest are this type's own.
            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexAM:", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexAM=", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexRSColon", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexRSEqual", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexAC=", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexCS=", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexDLColon", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexCN:", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexCN=", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexCNW=", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexNC:", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexNC=", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexNCW=", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexCPColon", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexCPEqual", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexDXColon", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexDEColon", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexDEEqual", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexD2:", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexDD:", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexDTEqual", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexNUColon", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexNUEqual", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexGE:", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexGE=", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexGCColon", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexGCEqual", CI);
            j++;

            // This key differs from the Bib list's KWIndexCIColon, so the two lists can show
            // different text for it.
            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexZendatraCIColon", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexZendatraCIEqual", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexZendatraCIWEqual", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexHPColon", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexHPEqual", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexLHColon", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexLHEqual", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexZendatraPLColon", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexHPBPLEqual", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexZendatraPDColon", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexBN:", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexBN=", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexIN:", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexIN=", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexIKColon", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexIKEqual", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexKW:", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexLLColon", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexLC:", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexLC=", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexLN:", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexLN=", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexHL:", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexHL=", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexHLW=", CI);
            j++;

            // Entries keep coming in pairs or triples with the same token before the delimiter.
            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexLDColon", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexAU:", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexAU=", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexAUW=", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexNNColon", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexCA:", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexLM:", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexLM=", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexNT:", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexNO:", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexOTColon", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexOTEqual", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexRPEqual", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexPN:", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexPN=", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexPNW=", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexNA:", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexNA=", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexNAW=", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexPB:", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexPB=", CI);
            j++;

            // Keys found in only one of the two lists, such as this one, have to exist in the
            // dialog resources.
            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexRRColon", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexRLColon", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexRLEqual", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexSE:", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexSE=", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexSEW=", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexSN:", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexSNEqual", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexSU:", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexSU=", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexSUW=", CI);
            j++;

            // Each assignment uses the next slot, so the count of 97 must change with any addition
            // or removal.
            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexSYColon", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexTI:", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexTI=", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexTIW=", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexUT:", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexUT=", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexUTW=", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexTKColon", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexTKWEqual", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexUD:", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexUPColon", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexVN:", CI);
            j++;

            this.m_LongList[j] = m_DialogResourceMgr.GetString("KWIndexYYColon", CI);
            // The final slot. Here j reaches 97, the length of the array.
            j++;
        }
        #endregion
    }
}
