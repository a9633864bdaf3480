/*
 * A modal search dialog for local authority constant-data files: the user picks a file, enters up
 * to two search terms, chooses an index for each and an operator to join them. Load fills the drop
 * lists once, then restores saved choices, query history and retained text from
 * m_App.m_DialogSettings. On OK, IDOK_Click calls BuildQuery to turn the boxes into three parallel
 * arrays, which the caller reads through properties; it then saves history and settings. If
 * BuildQuery fails, m_bCanClose is cleared so the Closing handler vetoes that one close. The ALA
 * button opens a character picker that inserts into the last entered search box at its recorded
 * caret position.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Xml.Xsl;

using UtilityLib;
using DataLib;
using MacroEventLib;


namespace Connex
{
    /// <summary>
    /// The caller reads LocalFile, SetAsDefaultLocalFile, IndexList, TermList and OperatorList
    /// after the dialog closes with OK.
    /// </summary>
    internal class SearchLocalAuthConstantDataDlg : System.Windows.Forms.Form
    {
        // creates a history list for the search text boxes
        private const int MaxQueriesInComboBox = 10;

        // dll global objects

        private AppDesktop m_App;

        //  private member variables

        private bool m_bCanClose = false;
        private bool m_bCJKEnabled = false;
        /// <summary>
        /// True only until the first Load finishes, so the drop lists and settings are filled once
        /// and kept when this instance is shown again.
        /// </summary>
        private bool m_bLoadDropLists = true;
        /// <summary>
        /// Set by LocalFilesDropList_SelectedIndexChanged and exposed as SetAsDefaultLocalFile;
        /// Load clears it so only a user change during the current showing counts.
        /// </summary>
        private bool m_bChangedFiles = false;

        // query info
        private string[] m_IndexList;
        /// <summary>
        /// Parallel to m_IndexList: entry i is the trimmed term searched in index m_IndexList[i].
        /// </summary>
        private string[] m_TermList;
        private string[] m_OperatorList;

        /// <summary>
        /// The search box most recently entered; it stays null until one of them raises Enter, and
        /// ALAEntry_Click relies on it being set.
        /// </summary>
        private ComboBox m_ComboBoxFocus = null;
        /// <summary>
        /// Caret position in the focused search box, refreshed on key, click, text and selection
        /// changes so the ALA picker inserts where the user was typing.
        /// </summary>
        private int m_nInsertionPoint = 0;


        // Localization support
        private static System.Globalization.CultureInfo CI = null;
        /// <summary>
        /// Static, so every instance shares these managers; Load creates them again on each
        /// showing.
        /// </summary>
        private static ResourceManager m_MessageStringsResourceMgr = null;
        private static ResourceManager m_DialogResourceMgr = null;

        /// <summary>
        /// Two-column table filled by SearchCommon.LoadOperatorValues and read by
        /// SearchCommon.GetOperatorLabel to map the AndDroplist1 text to an operator code.
        /// </summary>
        private string[,] OperatorLabels = null;
        /// <summary>
        /// Rows pair an index enum name (column 0) with its localized label (column 1); names
        /// without a label keep null in column 1.
        /// </summary>
        private string[,] SFIndexLabels = null;


        // Dialog controls

        internal System.Windows.Forms.ComboBox IndexDroplist1;

        private System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.Button IDHELP;
        protected System.Windows.Forms.Button IDCANCEL;
        protected System.Windows.Forms.Button IDOK;

        // bottom row labels

        private System.Windows.Forms.Label ForLabel;
        private System.Windows.Forms.Label InLabel1;

        // heading label
        private System.Windows.Forms.Label HeadingLabel;
        // entry field

        private System.Windows.Forms.ComboBox SearchComboBox1;
        protected System.Windows.Forms.Button ClearSearchButton;
        internal System.Windows.Forms.CheckBox RetainSearchCheckbox;
        protected System.Windows.Forms.Button ALAEntry;
        private System.Windows.Forms.ComboBox LocalFilesDropList;
        private System.Windows.Forms.Label LocalFileDropListLabel;
        private System.Windows.Forms.ComboBox SearchComboBox2;
        private System.Windows.Forms.Label InLabel2;
        internal System.Windows.Forms.ComboBox IndexDroplist2;
        internal System.Windows.Forms.ComboBox AndDroplist1;
        private System.Windows.Forms.Panel panel2;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public SearchLocalAuthConstantDataDlg(AppDesktop parentForm, bool bCJKEnabled)
        {
            InitializeComponent();

            m_App = parentForm;
            m_bCJKEnabled = bCJKEnabled;
            // CI is static, so this assignment applies to every instance of the dialog.
            CI = AppDesktop.m_ci;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchLocalAuthConstantDataDlg));
            this.IndexDroplist1 = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.IDHELP = new System.Windows.Forms.Button();
            this.IDCANCEL = new System.Windows.Forms.Button();
            this.IDOK = new System.Windows.Forms.Button();
            this.ClearSearchButton = new System.Windows.Forms.Button();
            this.ALAEntry = new System.Windows.Forms.Button();
            this.RetainSearchCheckbox = new System.Windows.Forms.CheckBox();
            this.ForLabel = new System.Windows.Forms.Label();
            this.InLabel1 = new System.Windows.Forms.Label();
            this.HeadingLabel = new System.Windows.Forms.Label();
            this.SearchComboBox1 = new System.Windows.Forms.ComboBox();
            this.LocalFilesDropList = new System.Windows.Forms.ComboBox();
            this.LocalFileDropListLabel = new System.Windows.Forms.Label();
            this.SearchComboBox2 = new System.Windows.Forms.ComboBox();
            this.InLabel2 = new System.Windows.Forms.Label();
            this.IndexDroplist2 = new System.Windows.Forms.ComboBox();
            this.AndDroplist1 = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // IndexDroplist1
            // 
            resources.ApplyResources(this.IndexDroplist1, "IndexDroplist1");
            this.IndexDroplist1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.IndexDroplist1.Name = "IndexDroplist1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.IDHELP);
            this.panel1.Controls.Add(this.IDCANCEL);
            this.panel1.Controls.Add(this.IDOK);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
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
            // ClearSearchButton
            // 
            resources.ApplyResources(this.ClearSearchButton, "ClearSearchButton");
            this.ClearSearchButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.ClearSearchButton.Name = "ClearSearchButton";
            this.ClearSearchButton.Click += new System.EventHandler(this.ClearSearchButton_Click);
            // 
            // ALAEntry
            // 
            resources.ApplyResources(this.ALAEntry, "ALAEntry");
            this.ALAEntry.Cursor = System.Windows.Forms.Cursors.Default;
            this.ALAEntry.Name = "ALAEntry";
            this.ALAEntry.Click += new System.EventHandler(this.ALAEntry_Click);
            // 
            // RetainSearchCheckbox
            // 
            resources.ApplyResources(this.RetainSearchCheckbox, "RetainSearchCheckbox");
            this.RetainSearchCheckbox.Name = "RetainSearchCheckbox";
            // 
            // ForLabel
            // 
            resources.ApplyResources(this.ForLabel, "ForLabel");
            this.ForLabel.Name = "ForLabel";
            // 
            // InLabel1
            // 
            resources.ApplyResources(this.InLabel1, "InLabel1");
            this.InLabel1.Name = "InLabel1";
            // 
            // HeadingLabel
            // 
            resources.ApplyResources(this.HeadingLabel, "HeadingLabel");
            this.HeadingLabel.Name = "HeadingLabel";
            // 
            // SearchComboBox1
            // 
            resources.ApplyResources(this.SearchComboBox1, "SearchComboBox1");
            this.SearchComboBox1.Name = "SearchComboBox1";
            this.SearchComboBox1.Enter += new System.EventHandler(this.QueryComboBox_Enter);
            this.SearchComboBox1.SelectedIndexChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
            this.SearchComboBox1.TextChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
            this.SearchComboBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyDown);
            this.SearchComboBox1.Click += new System.EventHandler(this.SetComboBoxInsertionPoint);
            // 
            // LocalFilesDropList
            // 
            resources.ApplyResources(this.LocalFilesDropList, "LocalFilesDropList");
            this.LocalFilesDropList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LocalFilesDropList.Name = "LocalFilesDropList";
            this.LocalFilesDropList.SelectedIndexChanged += new System.EventHandler(this.LocalFilesDropList_SelectedIndexChanged);
            // 
            // LocalFileDropListLabel
            // 
            resources.ApplyResources(this.LocalFileDropListLabel, "LocalFileDropListLabel");
            this.LocalFileDropListLabel.Name = "LocalFileDropListLabel";
            // 
            // SearchComboBox2
            // 
            resources.ApplyResources(this.SearchComboBox2, "SearchComboBox2");
            this.SearchComboBox2.Name = "SearchComboBox2";
            this.SearchComboBox2.Enter += new System.EventHandler(this.QueryComboBox_Enter);
            this.SearchComboBox2.SelectedIndexChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
            this.SearchComboBox2.TextChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
            this.SearchComboBox2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyDown);
            this.SearchComboBox2.Click += new System.EventHandler(this.SetComboBoxInsertionPoint);
            // 
            // InLabel2
            // 
            resources.ApplyResources(this.InLabel2, "InLabel2");
            this.InLabel2.Name = "InLabel2";
            // 
            // IndexDroplist2
            // 
            resources.ApplyResources(this.IndexDroplist2, "IndexDroplist2");
            this.IndexDroplist2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.IndexDroplist2.Name = "IndexDroplist2";
            // 
            // AndDroplist1
            // 
            resources.ApplyResources(this.AndDroplist1, "AndDroplist1");
            this.AndDroplist1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AndDroplist1.Name = "AndDroplist1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ALAEntry);
            this.panel2.Controls.Add(this.ClearSearchButton);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // SearchLocalAuthConstantDataDlg
            // 
            this.AcceptButton = this.IDOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.SearchComboBox2);
            this.Controls.Add(this.InLabel2);
            this.Controls.Add(this.IndexDroplist2);
            this.Controls.Add(this.AndDroplist1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.LocalFileDropListLabel);
            this.Controls.Add(this.LocalFilesDropList);
            this.Controls.Add(this.SearchComboBox1);
            this.Controls.Add(this.HeadingLabel);
            this.Controls.Add(this.InLabel1);
            this.Controls.Add(this.ForLabel);
            this.Controls.Add(this.IndexDroplist1);
            this.Controls.Add(this.RetainSearchCheckbox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchLocalAuthConstantDataDlg";
            this.ShowInTaskbar = false;
            this.Tag = "SearchLocalAuthConstantDataDlg";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.SearchLocalAuthConstantDataDlg_Closing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SearchLocalAuthConstantDataDlg_HelpRequested);
            this.Load += new System.EventHandler(this.SearchLocalAuthConstantDataDlg_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        // ------------------------------------------------------------------
        // Form Event handlers
        // ------------------------------------------------------------------

        private void SearchLocalAuthConstantDataDlg_Load(object sender, System.EventArgs e)
        {
            System.Reflection.Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
            m_MessageStringsResourceMgr = new ResourceManager("Connex.MessageStrings", assem);
            m_DialogResourceMgr = new ResourceManager("Connex.DialogStrings", assem);

            // The record font size is capped at 15 for the search boxes, so a size of 18 becomes
            // 15; the int cast drops any fraction.
            int CurrentSize = (int)m_App.m_Options.RecFontSize;
            if (CurrentSize > 15)
                CurrentSize = 15;

            SearchComboBox1.Font = new System.Drawing.Font(m_App.m_Options.RecFontName, CurrentSize);
            // All four boxes share the same Font object.
            SearchComboBox2.Font = SearchComboBox1.Font;
            IndexDroplist1.Font = SearchComboBox1.Font;
            IndexDroplist2.Font = SearchComboBox1.Font;

            // Re-armed on each showing so that the close guard only trips after a failed OK.
            m_bCanClose = true;
            m_bChangedFiles = false;

            // First time in, load fill lists; constant data persists
            if (m_bLoadDropLists)
            {
                // Order matters: LoadSettings sets SelectedIndex and Text on the index and
                // operator lists, so those lists must already be filled.
                LoadLocalFileNames();
                LoadIndexDropListValues();
                SearchCommon.LoadOperatorValues(m_DialogResourceMgr, CI, ref OperatorLabels, AndDroplist1);
                LoadSettings();
            }

            // Query history is reloaded on every showing, unlike the drop lists, which are filled
            // only the first time.
            SearchCommon.LoadListOfQueries(m_App.m_DialogSettings, this.SearchComboBox1, "SearchLocalAuthCD1Queries", MaxQueriesInComboBox);
            SearchCommon.LoadListOfQueries(m_App.m_DialogSettings, this.SearchComboBox2, "SearchLocalAuthCD2Queries", MaxQueriesInComboBox);

            // optionally load search text box with last search
            if (RetainSearchCheckbox.Checked)
            {
                string strValue = "";
                // Retained text is read only when the checkbox is checked; SaveSettings writes it
                // only under the same condition.
                m_App.m_DialogSettings.GetSetting("SearchLocalAuthConstantDataDlg", "RetainedSearch1", ref strValue);
                this.SearchComboBox1.Text = strValue;

                strValue = "";
                m_App.m_DialogSettings.GetSetting("SearchLocalAuthConstantDataDlg", "RetainedSearch2", ref strValue);
                this.SearchComboBox2.Text = strValue;
            }

            this.ActiveControl = this.SearchComboBox1;
 
            m_bLoadDropLists = false;
            // Cleared again because setting SelectedIndex in LoadLocalFileNames raises
            // SelectedIndexChanged, which would otherwise set this flag even though the user
            // changed nothing.
            m_bChangedFiles = false;
        }

        // ------------------------------------------------------------------
        // interface members
        // ------------------------------------------------------------------

        // Operation/Function Name: LocalFile
        // Description: selected local cd file
        public string LocalFile
        {
            // For a DropDownList this is the selected file name, or empty when LoadLocalFileNames
            // found no default and nothing was chosen.
            get{ return this.LocalFilesDropList.Text;}
        }

        // Operation/Function Name: SetAsDefaultLocalFile
        // Description: default setting used when using this local file
        public bool SetAsDefaultLocalFile
        {
            get{ return m_bChangedFiles;}
        }

        // Operation/Function Name: IndexList
        // Description: query list of index criteria
        public string[] IndexList
        {
            // Null until the first OK; BuildQuery replaces the array each time it runs.
            get{ return m_IndexList;}
        }

        // Operation/Function Name: TermList
        // Description: query list of words/phrases to be matched
        public string[] TermList
        {
            get{ return m_TermList;}
        }

        // Operation/Function Name: OperatorList
        // Description: query list of combination operators by term: and, or, not 
        public string[] OperatorList
        {
            // After FixUpOperatorList this holds one entry fewer than TermList: two terms give one
            // operator, and one term gives an empty array.
            get{ return m_OperatorList;}
        }


        // ------------------------------------------------------------------
        // local member functions
        // ------------------------------------------------------------------

        private void IDHELP_Click(object sender, System.EventArgs e)
        {
            // The form's Tag string is the help context key; the F1 handler below uses the same
            // key.
            UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
        }

        /// <summary>
        /// Drop lists are stored by their displayed, localized text, and LoadSettings restores them
        /// by assigning Text back.
        /// </summary>
        private void SaveSettings()
        {
            m_App.m_DialogSettings.SaveSetting("SearchLocalAuthConstantDataDlg", "IndexDroplist1", this.IndexDroplist1.Text);
            m_App.m_DialogSettings.SaveSetting("SearchLocalAuthConstantDataDlg", "IndexDroplist2", this.IndexDroplist2.Text);
            m_App.m_DialogSettings.SaveSetting("SearchLocalAuthConstantDataDlg", "AndDroplist1", this.AndDroplist1.Text);

            m_App.m_DialogSettings.SaveSetting("SearchLocalAuthConstantDataDlg", "RetainSearch", this.RetainSearchCheckbox.Checked);
            if (this.RetainSearchCheckbox.Checked)
            {
                m_App.m_DialogSettings.SaveSetting("SearchLocalAuthConstantDataDlg", "RetainedSearch1", this.SearchComboBox1.Text);
                m_App.m_DialogSettings.SaveSetting("SearchLocalAuthConstantDataDlg", "RetainedSearch2", this.SearchComboBox2.Text);
            }
        }


        /// <summary>
        /// Appends every file from m_LocalFileManager.AuthCDFiles, then selects the default with a
        /// case-insensitive match; if the default is not found, it shows a message and leaves
        /// nothing selected.
        /// </summary>
        private void LoadLocalFileNames()
        {
            StringCollection LocalCDFiles = m_App.m_LocalFileManager.AuthCDFiles;
            int FileCount = LocalCDFiles.Count;
            int i;

            for (i = 0; i < FileCount; i++)
            {
                LocalFilesDropList.Items.Add(LocalCDFiles[i]);
            }

            // find default in list
            string[] FileList = new string[LocalFilesDropList.Items.Count];
            // The items are copied into a MyStringCollection so that IndexOfNoCase can be used;
            // the index found matches the list position because the order is the same.
            LocalFilesDropList.Items.CopyTo(FileList, 0);
            MyStringCollection FileNames = new MyStringCollection();
            FileNames.AddRange(FileList);
            int index = FileNames.IndexOfNoCase(m_App.m_LocalFileManager.DefaultAuthCDFile);
            if (index > -1)
            {
                LocalFilesDropList.SelectedIndex = index;
            }
            else
            {
                string strMsg = AppDesktop.m_MessageResourceMgr.GetString("LocalSearchNoFileChosen", AppDesktop.m_ci);
                System.Windows.Forms.MessageBox.Show( this, strMsg, m_App.AppName );
            }
        }



        /// <summary>
        /// Builds SFIndexLabels from every name in m_SearchIndexList, but only "nm" and "ms" get a
        /// localized label and an entry in both index lists, in enum order; other names get a row
        /// with a null label.
        /// </summary>
        private void LoadIndexDropListValues()
        {
            string strLabel = "";
            // Enum.GetNames returns names ordered by their underlying values, which sets both the
            // row order and the item order.
            string[] strIndexNames = Enum.GetNames(typeof(DataLib.LocalCDFile.m_SearchIndexList));
            int IndexCount = strIndexNames.GetLength(0);

            IndexDroplist1.Items.Clear();
            IndexDroplist2.Items.Clear();

            SFIndexLabels = new string[IndexCount,2];

            for (int i = 0; i < IndexCount; i++)
            {
                SFIndexLabels[i,0] = strIndexNames[i];
                switch (strIndexNames[i])
                {
                    case "nm":
                        strLabel = m_DialogResourceMgr.GetString("Name", CI);
                        IndexDroplist1.Items.Add( strLabel );
                        IndexDroplist2.Items.Add( strLabel );
                        break;
                    case "ms":
                        strLabel = m_DialogResourceMgr.GetString("MyStatus", CI);
                        IndexDroplist1.Items.Add( strLabel );
                        IndexDroplist2.Items.Add( strLabel );
                        break;
                    // The label is reset here so the previous iteration's label is not stored in
                    // this row.
                    default:
                        strLabel = "";
                        break;
                }
                if (strLabel != "")
                {
                    SFIndexLabels[i,1] = strLabel;
                }
            }
        }


        /// <summary>
        /// Applies fixed defaults first, then overlays any saved values.
        /// </summary>
        private void LoadSettings()
        {
            // set defaults
            AndDroplist1.SelectedIndex = 1;
            // The SelectedIndex values 1 on AndDroplist1 and IndexDroplist2 require at least two
            // items in each list, otherwise an ArgumentOutOfRangeException is thrown.
            IndexDroplist1.SelectedIndex = 0;
            IndexDroplist2.SelectedIndex = 1;
            RetainSearchCheckbox.Checked = false;

            // overlay with existing values
            bool bValue = false;
            // The checkbox is updated only when GetSetting reports that a saved value exists.
            if (m_App.m_DialogSettings.GetSetting("SearchLocalAuthConstantDataDlg", "RetainSearch", ref bValue))
            {
                RetainSearchCheckbox.Checked = bValue;
            }

            // Value is reset to null before each read so that an earlier read's result is not
            // applied to the wrong list.
            string Value = null;
            m_App.m_DialogSettings.GetSetting("SearchLocalAuthConstantDataDlg", "IndexDroplist1", ref Value);
            if (Value != null) IndexDroplist1.Text = Value;

            Value = null;
            m_App.m_DialogSettings.GetSetting("SearchLocalAuthConstantDataDlg", "IndexDroplist2", ref Value);
            if (Value != null) IndexDroplist2.Text = Value;

            Value = null;
            m_App.m_DialogSettings.GetSetting("SearchLocalAuthConstantDataDlg", "AndDroplist1", ref Value);
            if (Value != null) AndDroplist1.Text = Value;
        }


        /// <summary>
        /// Runs before the separate handler that sets DialogResult to OK. On success it pushes each
        /// box's text into its history, serializes the history and saves settings; otherwise it
        /// clears m_bCanClose so the Closing handler cancels this close.
        /// </summary>
        private void IDOK_Click(object sender, System.EventArgs e)
        {
            if (BuildQuery())
            {
                SearchCommon.AddQueryToRetainList(this.SearchComboBox1, SearchComboBox1.Text, MaxQueriesInComboBox);
                SearchCommon.SerializeListOfQueries(m_App.m_DialogSettings, this.SearchComboBox1, "SearchLocalAuthCD1Queries", MaxQueriesInComboBox);

                SearchCommon.AddQueryToRetainList(this.SearchComboBox2, SearchComboBox2.Text, MaxQueriesInComboBox);
                SearchCommon.SerializeListOfQueries(m_App.m_DialogSettings, this.SearchComboBox2, "SearchLocalAuthCD2Queries", MaxQueriesInComboBox);

                SaveSettings();
            }
            else
                m_bCanClose = false;
        }


        // Operation/Function Name: GetSearchLabel
        // Description: maps query strings to codes for command parameters

        private string GetSearchLabel( System.Windows.Forms.ComboBox Control, string[,] Table)
        {
            // Reverse lookup from displayed label to code: it returns column 0 of the first row
            // whose column 1 equals the control's text, or "" if none matches. Table.Length / 2 is
            // the row count of a two-column table.
            string SelectedLabel = "";
            bool Found = false;
            int Length = Table.Length / 2;
            for (int i = 0; (i < Length) && !Found;i++)
            {
                if (Table[i,1] == Control.Text)
                {
                    SelectedLabel = Table[i,0];
                    Found = true;
                }
            }
            return SelectedLabel;
        }

        // build query to pass to parent window

        private bool BuildQuery()
        {
            // Counts the non-blank boxes and sizes all three arrays to that count. For example,
            // with box 1 blank and box 2 holding " smith ", the result is one entry: the
            // IndexDroplist2 code, the term "smith" and a null operator, which FixUpOperatorList
            // then turns into an empty operator array.
            bool bOK = true;
            string AND = m_DialogResourceMgr.GetString("AND", CI);
            string OR = m_DialogResourceMgr.GetString("OR", CI);

            int QueryCount = 0;
            int TotalCount = 0;

            if (SearchComboBox1.Text.Trim() != "")
                TotalCount = TotalCount + 1;
            if (SearchComboBox2.Text.Trim() != "")
                TotalCount = TotalCount + 1;

            m_IndexList = new string[TotalCount];
            m_TermList = new string[TotalCount];

            m_OperatorList = new string[TotalCount];

            // With both boxes blank, the arrays stay empty, and FixUpOperatorList is skipped,
            // leaving m_OperatorList with length 0.
            if (TotalCount > 0)
            {
                if (SearchComboBox1.Text.Trim() != "" && TotalCount > QueryCount)
                {
                    m_IndexList[QueryCount] = GetSearchLabel(this.IndexDroplist1, SFIndexLabels);
                    m_TermList[QueryCount] = SearchComboBox1.Text.Trim();
                    // First operator will always be null...
                    m_OperatorList[QueryCount] = null;
                    QueryCount = QueryCount + 1;
                }
                if (SearchComboBox2.Text.Trim() != "" && TotalCount > QueryCount)
                {
                    m_IndexList[QueryCount] = GetSearchLabel(this.IndexDroplist2, SFIndexLabels);
                    m_TermList[QueryCount] = SearchComboBox2.Text.Trim();
                    // When box 1 was blank, box 2 supplies the first term, so it gets no operator.
                    if (QueryCount == 0)
                    {
                        m_OperatorList[QueryCount] = null;
                    }
                    else
                    {
                        // Only a second term gets an operator, taken from the AndDroplist1 text
                        // through OperatorLabels.
                        m_OperatorList[QueryCount] = SearchCommon.GetOperatorLabel(OperatorLabels, AndDroplist1.Text);
                    }
                    QueryCount = QueryCount + 1;
                }
                FixUpOperatorList();
            }

            return bOK;
        }

        /// <summary>
        /// Removes the leading null so that operators sit between terms. For example, [null]
        /// becomes [], and [null, "and"] becomes ["and"]. Every non-null entry is copied in order
        /// into an array one shorter; an array whose first entry is not null is left unchanged.
        /// </summary>
        private void FixUpOperatorList()
        {
            int iSize = m_OperatorList.Length;
            if (iSize == 1 && m_OperatorList[0] == null)
                m_OperatorList = new string[0];

            if (iSize > 1 && m_OperatorList[0] == null)
            {
                string[] pList = new string[iSize-1];
                int i = 0;
                int ii = 0;
                for (; i < iSize; i++)
                {
                    if (m_OperatorList[i] != null)
                    {
                        pList[ii] = m_OperatorList[i];
                        ii++;
                    }
                }
                m_OperatorList = pList;
            }

        }



        private void SearchLocalAuthConstantDataDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
            // Marked handled so the help request does not bubble up to the parent form.
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Clears only the two search boxes; the index, operator and file selections stay as they
        /// are.
        /// </summary>
        private void ClearSearchButton_Click(object sender, System.EventArgs e)
        {
            this.SearchComboBox1.Text = "";
            this.SearchComboBox2.Text = "";
            this.SearchComboBox1.Focus();
        }

        private void QueryComboBox_Enter(object sender, System.EventArgs e)
        {
            // Both search boxes share this handler; the cast assumes the sender is a ComboBox.
            m_ComboBoxFocus = (System.Windows.Forms.ComboBox)sender;
        }

        private void SetComboBoxInsertionPoint(object sender, System.EventArgs e)
        {
            m_nInsertionPoint = ((System.Windows.Forms.ComboBox)sender).SelectionStart;
        }

        /// <summary>
        /// Also wired to both search boxes, so the caret position tracks whichever one has focus.
        /// </summary>
        private void ComboBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Save current insertion point for inserting ALA-LC diacritics.
            m_nInsertionPoint = ((System.Windows.Forms.ComboBox)sender).SelectionStart;
        }

        private void ALAEntry_Click(object sender, System.EventArgs e)
        {
            // The picker receives the target box and the caret position, and inserts the chosen
            // characters there.
            UtilityLib.ALACharacterSelection ALAEntryForm = new UtilityLib.ALACharacterSelection(System.Reflection.Assembly.GetExecutingAssembly().Location, m_ComboBoxFocus, m_nInsertionPoint, this, AppDesktop.m_ProfileSettings);
            // Making the picker an owned form keeps it above this dialog while it is open.
            this.AddOwnedForm(ALAEntryForm);
            ALAEntryForm.ShowDialog();
            // Returns focus to the box that received the inserted characters.
            m_ComboBoxFocus.Focus();
        }

        /// <summary>
        /// A one-shot veto: when m_bCanClose is false the close is cancelled and the flag re-armed,
        /// so the next close attempt, such as Cancel, goes through.
        /// </summary>
        private void SearchLocalAuthConstantDataDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_bCanClose == false)
            {
                m_bCanClose = true;
                e.Cancel = true;
            }
        }

        private void LocalFilesDropList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Also raised by the SelectedIndex assignment in LoadLocalFileNames, which is why Load
            // clears this flag afterward.
            m_bChangedFiles = true;
        }

    }
}
