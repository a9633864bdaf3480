#region Using directives

using OptionsLib;
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

#endregion

namespace Connex
{
    /// <summary>
    /// Summary description for SearchLocalAuthDlg.
    /// </summary>
    internal class SearchLocalAuthDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// AndDroplist1 supplies the operator that joins the second search term, and AndDroplist2
        /// the operator that joins the second status filter; BuildQuery reads their display text
        /// and maps it through OperatorLabels.
        /// </summary>
        internal System.Windows.Forms.ComboBox AndDroplist1;
        internal System.Windows.Forms.ComboBox IndexDroplist1;
        internal System.Windows.Forms.ComboBox IndexDroplist2;
        /// <summary>
        /// Each StatusChoiceDroplist picks a status type, either workflow or action, and its
        /// StatusValueDroplist is cleared and refilled with that type's values whenever the choice
        /// changes.
        /// </summary>
        internal System.Windows.Forms.ComboBox StatusChoiceDroplist1;
        internal System.Windows.Forms.ComboBox StatusValueDroplist1;
        private System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.Button IDHELP;
        protected System.Windows.Forms.Button IDCANCEL;
        protected System.Windows.Forms.Button IDOK;
        private System.Windows.Forms.Label ForLabel;
        private System.Windows.Forms.Label InLabel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label WithLabel1;
        private System.Windows.Forms.Label HeadingLabel;
        private System.Windows.Forms.ComboBox SearchComboBox1;
        private System.Windows.Forms.ComboBox SearchComboBox2;
        protected System.Windows.Forms.Button ClearSearchButton;
        internal System.Windows.Forms.CheckBox RetainSearchCheckbox;
        protected System.Windows.Forms.Button ALAEntry;
        private System.Windows.Forms.Label RetrievalOrderLabel;
        private System.Windows.Forms.ComboBox LocalFilesDropList;
        private System.Windows.Forms.Label LocalFileDropListLabel;
        private System.Windows.Forms.ComboBox RetrievalOrderDropList;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox MasterRecordGroupBox;
        private System.Windows.Forms.CheckBox MasterRecordNotLockedCheckBox;
        private System.Windows.Forms.CheckBox MasterRecordLockedCheckBox;
        internal System.Windows.Forms.ComboBox StatusValueDroplist2;
        internal System.Windows.Forms.ComboBox StatusChoiceDroplist2;
        internal System.Windows.Forms.ComboBox AndDroplist2;
        private Panel panel3;

        /// <summary>
        /// Designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Provides the options, the settings store and the local file manager; it is set in the
        /// constructor and first used in Load, so the dialog needs a non-null parent before it is
        /// shown.
        /// </summary>
        private AppDesktop m_App = null;
        /// <summary>
        /// Cleared by IDOK_Click when BuildQuery fails; the Closing handler then cancels that
        /// single close and sets it back to true.
        /// </summary>
        private bool m_bCanClose;
        private bool m_bCJKEnabled;
        /// <summary>
        /// Set by any selection change in LocalFilesDropList and cleared again at the end of Load,
        /// so it is true only if the user picked a file after the dialog finished loading.
        /// </summary>
        private bool m_bChangedFiles;
        /// <summary>
        /// Capacity of each search box's query history, passed to the SearchCommon load, add and
        /// serialize calls.
        /// </summary>
        private const int MaxQueriesInComboBox = 10;
        /// <summary>
        /// The three arrays are rebuilt by BuildQuery on each successful OK; they are null until
        /// validation first passes.
        /// </summary>
        private string[] m_IndexList; //List of selected search indexes
        private string[] m_TermList; //List of search criteria
        private string[] m_OperatorList; //List of boolean operators
        /// <summary>
        /// The search box that last raised Enter, which becomes the target of the character
        /// selection window; it stays null until one of the two boxes raises Enter.
        /// </summary>
        private System.Windows.Forms.ComboBox m_ComboBoxFocus = null;
        /// <summary>
        /// Caret position in the search box, updated by its key-down, click, text and selection
        /// events.
        /// </summary>
        private int m_nInsertionPoint = 0;
        /// <summary>
        /// True only until the first Load completes; later Loads of the same instance skip
        /// refilling the lists and restoring settings, so the user's choices stay as they were
        /// left.
        /// </summary>
        private bool m_bLoadDropLists = true;
        /// <summary>
        /// Culture used for every resource lookup, copied from AppDesktop.m_ci in the constructor.
        /// </summary>
        private static System.Globalization.CultureInfo CI = null;
        //resource manager object to let you access the resources
        private static System.Resources.ResourceManager m_MessageStringsResourceMgr = null;
        private static System.Resources.ResourceManager m_DialogResourceMgr = null;
        private const int MaxDigitsInSaveFileNumber = 4;
        /// <summary>
        /// Filled by SearchCommon.LoadOperatorValues through a ref parameter and read by
        /// SearchCommon.GetOperatorLabel to turn operator display text into its internal form.
        /// </summary>
        private string[,] OperatorLabels;
        /// <summary>
        /// Localized names of the two status types, set by LoadStatusDropListChoices; the status
        /// code compares a choice's text against them to pick the value table, and both are empty
        /// until then.
        /// </summary>
        private string m_sWorkflowStatus = "";
        private string m_sActionStatus = "";
        /// <summary>
        /// Each table has column 0 as the internal code and column 1 as the display text; in the
        /// workflow and action tables, row 0 is an empty pair that serves as the no-filter entry.
        /// </summary>
        private string[,] SFIndexLabels;
        private string[,] RetrievalOrderValues;
        private string[,] ActionStatusValues;
        private string[,] WorkflowStatusValues;


        /// <summary>
        /// Function constructor
        /// </summary>
        public SearchLocalAuthDlg(AppDesktop parentForm, bool bCJKEnabled)
        {
            // Must run first, because every field the Load handler touches is created here.
            InitializeComponent();

            // AppZ referene
            m_App = parentForm;
            m_bCJKEnabled = bCJKEnabled;
            // Reference to PC regional and language settings
            CI = AppDesktop.m_ci;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed disposal releases the designer container; the base call always runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Window Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchLocalAuthDlg));
            this.AndDroplist1 = new System.Windows.Forms.ComboBox();
            this.IndexDroplist1 = new System.Windows.Forms.ComboBox();
            this.IndexDroplist2 = new System.Windows.Forms.ComboBox();
            this.StatusChoiceDroplist1 = new System.Windows.Forms.ComboBox();
            this.StatusValueDroplist1 = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.IDHELP = new System.Windows.Forms.Button();
            this.IDCANCEL = new System.Windows.Forms.Button();
            this.IDOK = new System.Windows.Forms.Button();
            this.ClearSearchButton = new System.Windows.Forms.Button();
            this.ALAEntry = new System.Windows.Forms.Button();
            this.RetainSearchCheckbox = new System.Windows.Forms.CheckBox();
            this.ForLabel = new System.Windows.Forms.Label();
            this.InLabel1 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.WithLabel1 = new System.Windows.Forms.Label();
            this.HeadingLabel = new System.Windows.Forms.Label();
            this.SearchComboBox1 = new System.Windows.Forms.ComboBox();
            this.SearchComboBox2 = new System.Windows.Forms.ComboBox();
            this.RetrievalOrderLabel = new System.Windows.Forms.Label();
            this.RetrievalOrderDropList = new System.Windows.Forms.ComboBox();
            this.MasterRecordGroupBox = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.MasterRecordLockedCheckBox = new System.Windows.Forms.CheckBox();
            this.MasterRecordNotLockedCheckBox = new System.Windows.Forms.CheckBox();
            this.LocalFilesDropList = new System.Windows.Forms.ComboBox();
            this.LocalFileDropListLabel = new System.Windows.Forms.Label();
            this.StatusValueDroplist2 = new System.Windows.Forms.ComboBox();
            this.StatusChoiceDroplist2 = new System.Windows.Forms.ComboBox();
            this.AndDroplist2 = new System.Windows.Forms.ComboBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.MasterRecordGroupBox.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // AndDroplist1
            // 
            resources.ApplyResources(this.AndDroplist1, "AndDroplist1");
            this.AndDroplist1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AndDroplist1.Items.AddRange(new object[] {
            resources.GetString("AndDroplist1.Items"),
            resources.GetString("AndDroplist1.Items1"),
            resources.GetString("AndDroplist1.Items2")});
            this.AndDroplist1.Name = "AndDroplist1";
            // 
            // IndexDroplist1
            // 
            resources.ApplyResources(this.IndexDroplist1, "IndexDroplist1");
            this.IndexDroplist1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.IndexDroplist1.Name = "IndexDroplist1";
            // 
            // IndexDroplist2
            // 
            resources.ApplyResources(this.IndexDroplist2, "IndexDroplist2");
            this.IndexDroplist2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.IndexDroplist2.Name = "IndexDroplist2";
            // 
            // StatusChoiceDroplist1
            // 
            resources.ApplyResources(this.StatusChoiceDroplist1, "StatusChoiceDroplist1");
            this.StatusChoiceDroplist1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StatusChoiceDroplist1.Name = "StatusChoiceDroplist1";
            this.StatusChoiceDroplist1.SelectedIndexChanged += new System.EventHandler(this.StatusChoiceDroplist1_SelectedIndexChanged);
            // 
            // StatusValueDroplist1
            // 
            resources.ApplyResources(this.StatusValueDroplist1, "StatusValueDroplist1");
            this.StatusValueDroplist1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StatusValueDroplist1.Name = "StatusValueDroplist1";
            this.StatusValueDroplist1.Sorted = true;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.IDHELP);
            this.panel1.Controls.Add(this.IDCANCEL);
            this.panel1.Controls.Add(this.IDOK);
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // WithLabel1
            // 
            resources.ApplyResources(this.WithLabel1, "WithLabel1");
            this.WithLabel1.Name = "WithLabel1";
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
            this.SearchComboBox1.SelectedIndexChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
            this.SearchComboBox1.TextChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
            this.SearchComboBox1.Click += new System.EventHandler(this.SetComboBoxInsertionPoint);
            this.SearchComboBox1.Enter += new System.EventHandler(this.QueryComboBox_Enter);
            this.SearchComboBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyDown);
            // 
            // SearchComboBox2
            // 
            resources.ApplyResources(this.SearchComboBox2, "SearchComboBox2");
            this.SearchComboBox2.Name = "SearchComboBox2";
            this.SearchComboBox2.SelectedIndexChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
            this.SearchComboBox2.TextChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
            this.SearchComboBox2.Click += new System.EventHandler(this.SetComboBoxInsertionPoint);
            this.SearchComboBox2.Enter += new System.EventHandler(this.QueryComboBox_Enter);
            this.SearchComboBox2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyDown);
            // 
            // RetrievalOrderLabel
            // 
            resources.ApplyResources(this.RetrievalOrderLabel, "RetrievalOrderLabel");
            this.RetrievalOrderLabel.Name = "RetrievalOrderLabel";
            // 
            // RetrievalOrderDropList
            // 
            resources.ApplyResources(this.RetrievalOrderDropList, "RetrievalOrderDropList");
            this.RetrievalOrderDropList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RetrievalOrderDropList.Name = "RetrievalOrderDropList";
            // 
            // MasterRecordGroupBox
            // 
            resources.ApplyResources(this.MasterRecordGroupBox, "MasterRecordGroupBox");
            this.MasterRecordGroupBox.Controls.Add(this.panel2);
            this.MasterRecordGroupBox.Name = "MasterRecordGroupBox";
            this.MasterRecordGroupBox.TabStop = false;
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.MasterRecordLockedCheckBox);
            this.panel2.Controls.Add(this.MasterRecordNotLockedCheckBox);
            this.panel2.Name = "panel2";
            // 
            // MasterRecordLockedCheckBox
            // 
            resources.ApplyResources(this.MasterRecordLockedCheckBox, "MasterRecordLockedCheckBox");
            this.MasterRecordLockedCheckBox.Name = "MasterRecordLockedCheckBox";
            // 
            // MasterRecordNotLockedCheckBox
            // 
            resources.ApplyResources(this.MasterRecordNotLockedCheckBox, "MasterRecordNotLockedCheckBox");
            this.MasterRecordNotLockedCheckBox.Name = "MasterRecordNotLockedCheckBox";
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
            // StatusValueDroplist2
            // 
            resources.ApplyResources(this.StatusValueDroplist2, "StatusValueDroplist2");
            this.StatusValueDroplist2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StatusValueDroplist2.Name = "StatusValueDroplist2";
            this.StatusValueDroplist2.Sorted = true;
            // 
            // StatusChoiceDroplist2
            // 
            resources.ApplyResources(this.StatusChoiceDroplist2, "StatusChoiceDroplist2");
            this.StatusChoiceDroplist2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.StatusChoiceDroplist2.Name = "StatusChoiceDroplist2";
            this.StatusChoiceDroplist2.SelectedIndexChanged += new System.EventHandler(this.StatusChoiceDroplist2_SelectedIndexChanged);
            // 
            // AndDroplist2
            // 
            resources.ApplyResources(this.AndDroplist2, "AndDroplist2");
            this.AndDroplist2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AndDroplist2.Items.AddRange(new object[] {
            resources.GetString("AndDroplist2.Items"),
            resources.GetString("AndDroplist2.Items1"),
            resources.GetString("AndDroplist2.Items2")});
            this.AndDroplist2.Name = "AndDroplist2";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.ClearSearchButton);
            this.panel3.Controls.Add(this.ALAEntry);
            this.panel3.Name = "panel3";
            // 
            // SearchLocalAuthDlg
            // 
            this.AcceptButton = this.IDOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.RetrievalOrderDropList);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.StatusValueDroplist2);
            this.Controls.Add(this.StatusChoiceDroplist2);
            this.Controls.Add(this.AndDroplist2);
            this.Controls.Add(this.LocalFileDropListLabel);
            this.Controls.Add(this.LocalFilesDropList);
            this.Controls.Add(this.MasterRecordGroupBox);
            this.Controls.Add(this.RetrievalOrderLabel);
            this.Controls.Add(this.SearchComboBox2);
            this.Controls.Add(this.SearchComboBox1);
            this.Controls.Add(this.HeadingLabel);
            this.Controls.Add(this.WithLabel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.InLabel1);
            this.Controls.Add(this.ForLabel);
            this.Controls.Add(this.StatusValueDroplist1);
            this.Controls.Add(this.StatusChoiceDroplist1);
            this.Controls.Add(this.IndexDroplist2);
            this.Controls.Add(this.IndexDroplist1);
            this.Controls.Add(this.AndDroplist1);
            this.Controls.Add(this.RetainSearchCheckbox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchLocalAuthDlg";
            this.ShowInTaskbar = false;
            this.Tag = "SearchLocalAuthDlg";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.SearchLocalAuthDlg_Closing);
            this.Load += new System.EventHandler(this.SearchLocalAuthDlg_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SearchLocalAuthDlg_HelpRequested);
            this.panel1.ResumeLayout(false);
            this.MasterRecordGroupBox.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Window Utility functions

        /// <summary>
        /// Function to initialize data members and to load sort key options
        /// </summary>
        private void SearchLocalAuthDlg_Load(object sender, System.EventArgs e)
        {
            // The two base names select the message and dialog string tables embedded in this
            // assembly.
            System.Reflection.Assembly exe = System.Reflection.Assembly.GetExecutingAssembly();
            m_MessageStringsResourceMgr = new System.Resources.ResourceManager("Connex.MessageStrings", exe);
            m_DialogResourceMgr = new System.Resources.ResourceManager("Connex.DialogStrings", exe);

            // The cast drops any fraction and larger sizes are capped, so 23 points becomes 15,
            // 10.5 becomes 10, and 12 stays 12.
            int fontsize = (int)m_App.m_Options.RecFontSize;
            if (fontsize > 15) //Korean and Japanese record view fonts can be 23 points - keep it smaller for search queries
                fontsize = 15;
            SearchComboBox1.Font = new Font(m_App.m_Options.RecFontName, fontsize);
            // All query controls share the single Font instance created for the first search box.
            SearchComboBox2.Font = SearchComboBox1.Font;
            IndexDroplist1.Font = SearchComboBox1.Font;
            IndexDroplist2.Font = SearchComboBox1.Font;
            StatusChoiceDroplist1.Font = SearchComboBox1.Font;
            StatusChoiceDroplist2.Font = SearchComboBox1.Font;
            StatusValueDroplist1.Font = SearchComboBox1.Font;
            StatusValueDroplist2.Font = SearchComboBox1.Font;

            // Starts each showing closable, so Cancel or the window close button works until an OK
            // fails validation.
            m_bCanClose = true;
            m_bChangedFiles = false;

            // The order matters: the status type names, and the workflow and action tables, must
            // exist before LoadSettings sets a status choice, because that raises
            // SelectedIndexChanged, which reads those tables to fill the value lists.
            if (m_bLoadDropLists)
            {
                // Selecting the default file here raises SelectedIndexChanged and sets
                // m_bChangedFiles, which is why Load clears that flag again at its end.
                LoadLocalFileNames();

                // OperatorLabels is passed by ref to both calls; whatever table the second call
                // leaves is the one that BuildQuery later reads.
                SearchCommon.LoadOperatorValues(m_DialogResourceMgr, CI, ref OperatorLabels, AndDroplist1);
                SearchCommon.LoadOperatorValues(m_DialogResourceMgr, CI, ref OperatorLabels, AndDroplist2);

                LoadIndexDropListValues();
                LoadStatusDropListChoices();
                LoadRetrievalOrderValues();
                LoadWorkflowStatusValues();
                LoadActionStatusValues();

                //Call after all drop lists are populated and before any controls are selected based on 
                //user settings from last time they used the dialog box
                LoadSettings();
            }

            // Histories are reloaded on every Load, including the Loads that skip the drop-list
            // block.
            SearchCommon.LoadListOfQueries(m_App.m_DialogSettings, SearchComboBox1, "SearchLocalAuth1Queries", MaxQueriesInComboBox);
            SearchCommon.LoadListOfQueries(m_App.m_DialogSettings, SearchComboBox2, "SearchLocalAuth2Queries", MaxQueriesInComboBox);

            // The check box state comes from LoadSettings on the first Load and from the previous
            // showing after that; each query starts empty and takes whatever GetSetting leaves in
            // it.
            if (RetainSearchCheckbox.Checked)
            {
                string sQuery = "";
                m_App.m_DialogSettings.GetSetting("SearchLocalAuthDlg", "RetainedSearch1", ref sQuery);
                SearchComboBox1.Text = sQuery;

                sQuery = "";
                m_App.m_DialogSettings.GetSetting("SearchLocalAuthDlg", "RetainedSearch2", ref sQuery);
                SearchComboBox2.Text = sQuery;
            }

            // Puts the caret in the first search box when the dialog opens.
            ActiveControl = SearchComboBox1;

            // Cleared after every programmatic selection so that only later user changes to the
            // file list count.
            m_bLoadDropLists = false;
            m_bChangedFiles = false;
        }

        /// <summary>
        /// Get the authority file selected in the DropDown list
        /// </summary>
        public string LocalFile
        {
            // Display text of the chosen file; this is empty when LoadLocalFileNames found no
            // default and the user chose nothing.
            get { return LocalFilesDropList.Text; }
        }

        public bool SetAsDefaultLocalFile
        {
            // Exposes m_bChangedFiles, which is true only when the user changed the file after
            // Load.
            get { return m_bChangedFiles; }
        }

        /// <summary>
        /// Return a reference to the array of abbreviated indexes
        /// All arrays will have the same number of elements
        /// </summary>
        public string[] IndexList
        {
            // Returns the array itself, not a copy, as left by the last successful BuildQuery.
            get { return m_IndexList; }
        }

        /// <summary>
        /// Return a reference to the array of search terms
        /// All arrays will have the same number of elements
        /// </summary>
        public string[] TermList
        {
            // Holds the trimmed search text, or for a status filter the status code, so each entry
            // lines up with the IndexList entry at the same position.
            get { return m_TermList; }
        }

        /// <summary>
        /// Return a reference to the array of boolean operators.
        /// All arrays will have the same number of elements
        /// </summary>
        public string[] OperatorList
        {
            // After BuildQuery removes the empty first slot, there is one entry fewer than in
            // IndexList, and entry k joins criteria k and k+1; with a single criterion the array
            // is empty.
            get { return m_OperatorList; }
        }

        /// <summary>
        /// Return the abbreviated text of the sort order option chosen in the combobox
        /// </summary>
        public string SortOrder
        {
            // Maps the displayed order back to column 0 of RetrievalOrderValues, so the localized
            // heading text gives "Heading"; the result is empty if the text matches no row.
            get
            {
                //return the index name for this selection!
                return GetSearchLabel(RetrievalOrderDropList.Text, RetrievalOrderValues);
            }
        }
        #endregion

        #region Button Event handlers

        /// <summary>
        /// Click event for help button
        /// </summary>
        private void IDHELP_Click(object sender, System.EventArgs e)
        {
            // The Tag set in InitializeComponent serves as the help context key, the same one used
            // by the F1 handler.
            UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
        }

        /// <summary>
        /// Save the drop downs and the query, if the check box indicates
        /// </summary>
        private void SaveSettings()
        {
            // Stores display text rather than internal codes, because LoadSettings restores these
            // drop lists by assigning their Text.
            m_App.m_DialogSettings.SaveSetting("SearchLocalAuthDlg", "IndexDroplist1", IndexDroplist1.Text);
            m_App.m_DialogSettings.SaveSetting("SearchLocalAuthDlg", "IndexDroplist2", IndexDroplist2.Text);
            m_App.m_DialogSettings.SaveSetting("SearchLocalAuthDlg", "AndDroplist1", AndDroplist1.Text);
            m_App.m_DialogSettings.SaveSetting("SearchLocalAuthDlg", "AndDroplist2", AndDroplist2.Text);
            m_App.m_DialogSettings.SaveSetting("SearchLocalAuthDlg", "StatusChoiceDroplist1", StatusChoiceDroplist1.Text);
            m_App.m_DialogSettings.SaveSetting("SearchLocalAuthDlg", "StatusChoiceDroplist2", StatusChoiceDroplist2.Text);
            m_App.m_DialogSettings.SaveSetting("SearchLocalAuthDlg", "StatusValueDroplist1", StatusValueDroplist1.Text);
            m_App.m_DialogSettings.SaveSetting("SearchLocalAuthDlg", "StatusValueDroplist2", StatusValueDroplist2.Text);
            m_App.m_DialogSettings.SaveSetting("SearchLocalAuthDlg", "RetainSearch", RetainSearchCheckbox.Checked);
            m_App.m_DialogSettings.SaveSetting("SearchLocalAuthDlg", "MasterRecordLockedCheckBox", MasterRecordLockedCheckBox.Checked);
            m_App.m_DialogSettings.SaveSetting("SearchLocalAuthDlg", "MasterRecordNotLockedCheckBox", MasterRecordNotLockedCheckBox.Checked);
            m_App.m_DialogSettings.SaveSetting("SearchLocalAuthDlg", "RetrievalOrderDropList", RetrievalOrderDropList.Text);
            // Retained queries are written only while the box is checked; otherwise the stored
            // values are left as they were.
            if (RetainSearchCheckbox.Checked)
            {
                m_App.m_DialogSettings.SaveSetting("SearchLocalAuthDlg", "RetainedSearch1", SearchComboBox1.Text);
                m_App.m_DialogSettings.SaveSetting("SearchLocalAuthDlg", "RetainedSearch2", SearchComboBox2.Text);
            }
        }

        /// <summary>
        /// Populate the list of local files
        /// </summary>
        private void LoadLocalFileNames()
        {
            // Items are appended and never cleared, which matches this being called only on the
            // first Load.
            StringCollection sFiles = m_App.m_LocalFileManager.AuthFiles;

            for (int i = 0, n = sFiles.Count; i < n; i++)
            {
                LocalFilesDropList.Items.Add(sFiles[i]);
            }

            // The items are copied into a MyStringCollection so that the default file can be found
            // by case-insensitive IndexOfNoCase.
            string[] sNames = new string[LocalFilesDropList.Items.Count];

            LocalFilesDropList.Items.CopyTo(sNames, 0);

            UtilityLib.MyStringCollection localfiles = new UtilityLib.MyStringCollection();
            localfiles.AddRange(sNames);
            int nIndex = localfiles.IndexOfNoCase(m_App.m_LocalFileManager.DefaultAuthFile);

            //We don't keep a current local file, and we don't write out the current rec file (if any) 
            //when exiting because the authority file may not (may well not) be the same one. Thus we don't 
            //default to the current file as we do in Native mode. Translate this ...
            if (nIndex > -1)
            {
                // This selection raises SelectedIndexChanged, whose flag Load clears afterwards.
                LocalFilesDropList.SelectedIndex = nIndex;
            }
            else
            {
                // With no default file found, a message is shown and the list stays unselected, so
                // LocalFile returns empty text.
                string sMessage = AppDesktop.m_MessageResourceMgr.GetString("LocalSearchNoFileChosen", AppDesktop.m_ci);
                MessageBox.Show(this, sMessage, m_App.AppName);
            }
        }

        /// <summary>
        /// Fill a status value drop list with the values of the chosen status type
        /// </summary>
        /// <param name="Control">The control to populate, which in this dialog has the same set of choices</param>
        private void LoadStatusValuesForType(System.Windows.Forms.ComboBox Control, string sText)
        {
            // Clears first, so a status type that matches neither name leaves the list empty.
            Control.Items.Clear();

            if (sText == m_sWorkflowStatus)
            {
                // Length counts both columns, so a table of 6 rows and 2 columns has a Length of
                // 12 and gives 6 rows; row 0 adds the empty entry.
                int nStatus = WorkflowStatusValues.Length / 2;

                for (int i = 0; i < nStatus; i++)
                {
                    Control.Items.Add(WorkflowStatusValues[i, 1]);
                }
            }
            else if (sText == m_sActionStatus)
            {
                int nStatus = ActionStatusValues.Length / 2;

                for (int i = 0; i < nStatus; i++)
                {
                    Control.Items.Add(ActionStatusValues[i, 1]);
                }
            }
        }

        /// <summary>
        /// The choices use the same resource keys as the "ws" and "as" rows of SFIndexLabels, which
        /// lets BuildQuery map a chosen type to its index code with GetSearchLabel.
        /// </summary>
        private void LoadStatusDropListChoices()
        {
            StatusChoiceDroplist1.Items.Clear();
            StatusChoiceDroplist2.Items.Clear();

            m_sActionStatus = m_DialogResourceMgr.GetString("ActionStatus", CI);
            m_sWorkflowStatus = m_DialogResourceMgr.GetString("WorkflowStatus", CI);

            // Workflow is added at position 0 and action at 1, matching the fallback indices used
            // in LoadSettings.
            StatusChoiceDroplist1.Items.Add(m_sWorkflowStatus);
            StatusChoiceDroplist1.Items.Add(m_sActionStatus);

            StatusChoiceDroplist2.Items.Add(m_sWorkflowStatus);
            StatusChoiceDroplist2.Items.Add(m_sActionStatus);
        }

        /// <summary>
        /// Column 0 holds the sort key that SortOrder returns for the displayed choice.
        /// </summary>
        private void LoadRetrievalOrderValues()
        {
            RetrievalOrderDropList.Items.Clear();
            string sSFNumber = m_DialogResourceMgr.GetString("SaveFileNumber", CI);
            string sVELTARIXNumber = m_DialogResourceMgr.GetString("OCLCARN", CI);
            string sDateTimeAdded = m_DialogResourceMgr.GetString("DateTimeAdded", CI);
            string sHeading = m_DialogResourceMgr.GetString("Heading", CI);

            RetrievalOrderValues = new string[4, 2]
            {
                {"SFNumber", sSFNumber },
                {"OCLCARN", sVELTARIXNumber },
                {"Date", sDateTimeAdded },
                {"Heading", sHeading }
            };

            // Length / 2 gives the 4 rows, each added in table order.
            for (int i = 0; i < (RetrievalOrderValues.Length / 2); i++)
            {
                RetrievalOrderDropList.Items.Add(RetrievalOrderValues[i, 1]);
            }

            // The first row is the default until LoadSettings restores a saved choice.
            RetrievalOrderDropList.SelectedIndex = 0; //Set this as the default
        }

        private void LoadWorkflowStatusValues()
        {
            // The local variable only supplies the enum type whose member names are read.
            UtilityLib.Utility.WorkflowStatus wf = UtilityLib.Utility.WorkflowStatus.eInProcess;
            string sText = "";
            string[] statuses = Enum.GetNames(wf.GetType());
            int n = statuses.GetLength(0);

            // Sized for one blank row plus the names kept after four are dropped; for example, 9
            // enum names that include all four skipped names give 6 rows, filled at positions 1 to
            // 5.
            WorkflowStatusValues = new string[n - 3, 2];
            WorkflowStatusValues[0, 0] = "";
            WorkflowStatusValues[0, 1] = "";
            int i = 0;
            int k = 1;

            // k starts at 1 because row 0 is the blank no-filter entry, and it advances only when
            // a name is stored.
            for (i = 0; i < n && k < n; i++)
            {
                switch (statuses[i])
                {
                    case "eInProcess":
                        WorkflowStatusValues[k, 0] = statuses[i];
                        sText = m_DialogResourceMgr.GetString("InProcess", CI);
                        WorkflowStatusValues[k, 1] = sText;
                        k++;
                        break;
                    case "eInReview":
                        WorkflowStatusValues[k, 0] = statuses[i];
                        sText = m_DialogResourceMgr.GetString("InReview", CI);
                        WorkflowStatusValues[k, 1] = sText;
                        k++;
                        break;
                    case "eNew":
                        WorkflowStatusValues[k, 0] = statuses[i];
                        sText = m_DialogResourceMgr.GetString("New", CI);
                        WorkflowStatusValues[k, 1] = sText;
                        k++;
                        break;
                    case "eImported":
                        WorkflowStatusValues[k, 0] = statuses[i];
                        sText = m_DialogResourceMgr.GetString("Imported", CI);
                        WorkflowStatusValues[k, 1] = sText;
                        k++;
                        break;
                    case "eComplete":
                        WorkflowStatusValues[k, 0] = statuses[i];
                        sText = m_DialogResourceMgr.GetString("Complete", CI);
                        WorkflowStatusValues[k, 1] = sText;
                        k++;
                        break;
                    // The four names in these cases are never offered as workflow values.
                    case "eBlankCell":
                        break;
                    case "eNeedsDARecord":
                        break;
                    case "eDARecordComplete":
                        break;
                    case "eCompleted":
                        break;
                    // Any other member uses its enum name as both the code and the display text.
                    default:
                        WorkflowStatusValues[k, 0] = statuses[i];
                        WorkflowStatusValues[k, 1] = statuses[i];
                        k++;
                        break;
                }
            }
        }

        private void LoadActionStatusValues()
        {
            UtilityLib.Utility.actionStatusEnum as_ = UtilityLib.Utility.actionStatusEnum.ExportReady;
            string sText = "";
            string[] statuses = Enum.GetNames(as_.GetType());
            int n = statuses.GetLength(0);

            // Fixed at 20 rows; row 0 is blank, and rows are filled in enum order only for names
            // matched below.
            ActionStatusValues = new string[20, 2];
            ActionStatusValues[0, 0] = "";
            ActionStatusValues[0, 1] = "";
            int i = 0;
            int k = 1;

            for (i = 0; i < n; i++)
            {
                switch (statuses[i])
                {
                    // Each recognized enum name maps to a dialog resource; the AddToAF names use
                    // keys beginning with "Add".
                    case "ExportReady":
                        sText = m_DialogResourceMgr.GetString("ExportReady", CI);
                        break;
                    case "ExportCompleted":
                        sText = m_DialogResourceMgr.GetString("ExportCompleted", CI);
                        break;
                    case "ExportFailed":
                        sText = m_DialogResourceMgr.GetString("ExportFailed", CI);
                        break;
                    case "ExportNotSet":
                        sText = m_DialogResourceMgr.GetString("ExportNotSet", CI);
                        break;
                    case "ReplaceReady":
                        sText = m_DialogResourceMgr.GetString("ReplaceReady", CI);
                        break;
                    case "ReplaceCompleted":
                        sText = m_DialogResourceMgr.GetString("ReplaceCompleted", CI);
                        break;
                    case "ReplaceFailed":
                        sText = m_DialogResourceMgr.GetString("ReplaceFailed", CI);
                        break;
                    case "ReplaceNotSet":
                        sText = m_DialogResourceMgr.GetString("ReplaceNotSet", CI);
                        break;
                    case "ValidateReady":
                        sText = m_DialogResourceMgr.GetString("ValidateReady", CI);
                        break;
                    case "ValidateCompleted":
                        sText = m_DialogResourceMgr.GetString("ValidateCompleted", CI);
                        break;
                    case "ValidateFailed":
                        sText = m_DialogResourceMgr.GetString("ValidateFailed", CI);
                        break;
                    case "ValidateNotSet":
                        sText = m_DialogResourceMgr.GetString("ValidateNotSet", CI);
                        break;
                    case "AddToAFReady":
                        sText = m_DialogResourceMgr.GetString("AddReady", CI);
                        break;
                    case "AddToAFCompleted":
                        sText = m_DialogResourceMgr.GetString("AddCompleted", CI);
                        break;
                    case "AddToAFFailed":
                        sText = m_DialogResourceMgr.GetString("AddFailed", CI);
                        break;
                    case "AddToAFNotSet":
                        sText = m_DialogResourceMgr.GetString("AddNotSet", CI);
                        break;
                    case "SubmitReady":
                        sText = m_DialogResourceMgr.GetString("SubmitReady", CI);
                        break;
                    case "SubmitCompleted":
                        sText = m_DialogResourceMgr.GetString("SubmitCompleted", CI);
                        break;
                    case "SubmitFailed":
                        sText = m_DialogResourceMgr.GetString("SubmitFailed", CI);
                        break;
                    case "SubmitNotSet":
                        sText = m_DialogResourceMgr.GetString("SubmitNotSet", CI);
                        break;
                    // An unrecognized name yields empty text and is skipped by the check below, so
                    // k does not advance for it.
                    default:
                        sText = "";
                        break;
                }
                if (sText != "")
                {
                    ActionStatusValues[k, 0] = statuses[i];
                    ActionStatusValues[k, 1] = sText;
                    k++;
                }
            }
        }

        /// <summary>
        /// Fill the index drop lists and the table of search index labels in the current language
        /// </summary>
        private void LoadIndexDropListValues()
        {
            string sText = "";
            // Every member name of the search index enum becomes a row code, so the rows follow
            // the enum order.
            string[] searchindexes = Enum.GetNames(typeof(DataLib.AuthLocalFile.m_SearchIndexList));
            int nIndex = searchindexes.GetLength(0);

            IndexDroplist1.Items.Clear();
            IndexDroplist2.Items.Clear();

            SFIndexLabels = new string[nIndex, 2];

            for (int i = 0; i < nIndex; i++)
            {
                SFIndexLabels[i, 0] = searchindexes[i];
                switch (searchindexes[i])
                {
                    // "sf" is offered only in the first index list; the remaining named codes
                    // below are offered in both lists or in neither.
                    case "sf":
                        sText = m_DialogResourceMgr.GetString("SaveFileNumber", CI);
                        IndexDroplist1.Items.Add(sText);
                        break;
                    case "an":
                        sText = m_DialogResourceMgr.GetString("OCLCARN", CI);
                        IndexDroplist1.Items.Add(sText);
                        IndexDroplist2.Items.Add(sText);
                        break;
                    case "he":
                        sText = m_DialogResourceMgr.GetString("Heading", CI);
                        IndexDroplist1.Items.Add(sText);
                        IndexDroplist2.Items.Add(sText);
                        break;
                    // The "ws", "as" and "lk" codes get display text but no list entry, and they
                    // are reached through the status choices and the lock check boxes.
                    case "ws":
                        sText = m_DialogResourceMgr.GetString("WorkflowStatus", CI);
                        break;
                    case "ms":
                        sText = m_DialogResourceMgr.GetString("MyStatus", CI);
                        IndexDroplist1.Items.Add(sText);
                        IndexDroplist2.Items.Add(sText);
                        break;
                    case "as":
                        sText = m_DialogResourceMgr.GetString("ActionStatus", CI);
                        break;
                    case "cd":
                        sText = m_DialogResourceMgr.GetString("MarcOrganizationCode", CI);
                        IndexDroplist1.Items.Add(sText);
                        IndexDroplist2.Items.Add(sText);
                        break;
                    case "lk":
                        sText = m_DialogResourceMgr.GetString("MasterRecordLocked", CI);
                        break;
                    // A name with no case here keeps a null display text, which GetSearchLabel
                    // never matches.
                    default:
                        sText = "";
                        break;
                }

                if (sText != "")
                {
                    SFIndexLabels[i, 1] = sText;
                }
            }
        }

        /// <summary>
        /// Load the most recent search criteria used in the drop lists
        /// </summary>
        private void LoadSettings()
        {
            // Defaults applied before the stored values: the second operator item and the first
            // index in each list.
            AndDroplist1.SelectedIndex = 1;
            AndDroplist2.SelectedIndex = 1;
            IndexDroplist1.SelectedIndex = 0;
            IndexDroplist2.SelectedIndex = 0;

            MasterRecordLockedCheckBox.Checked = false;
            MasterRecordNotLockedCheckBox.Checked = false;
            // The retain box is restored first, because the status values and lock boxes below are
            // restored only when it is checked.
            RetainSearchCheckbox.Checked = false;
            bool bRetain = false;

            if (m_App.m_DialogSettings.GetSetting("SearchLocalAuthDlg", "RetainSearch", ref bRetain))
            {
                RetainSearchCheckbox.Checked = bRetain;
            }

            // FindString matches by prefix; selecting an index raises SelectedIndexChanged, which
            // refills the value list and selects its first item.
            int n = StatusChoiceDroplist1.FindString(m_sWorkflowStatus);

            if (n > -1)
            {
                StatusChoiceDroplist1.SelectedIndex = n;
            }
            else
            {
                StatusChoiceDroplist1.SelectedIndex = 0;
            }

            n = StatusChoiceDroplist2.FindString(m_sActionStatus);

            if (n > -1)
            {
                StatusChoiceDroplist2.SelectedIndex = n;
            }
            else
            {
                StatusChoiceDroplist2.SelectedIndex = 1;
            }

            string sSetting = null;
            m_App.m_DialogSettings.GetSetting("SearchLocalAuthDlg", "IndexDroplist1", ref sSetting);
            if (null != sSetting)
            {
                IndexDroplist1.Text = sSetting;
            }

            sSetting = null;
            m_App.m_DialogSettings.GetSetting("SearchLocalAuthDlg", "IndexDroplist2", ref sSetting);
            if (null != sSetting)
            {
                IndexDroplist2.Text = sSetting;
            }

            sSetting = null;
            m_App.m_DialogSettings.GetSetting("SearchLocalAuthDlg", "AndDroplist1", ref sSetting);
            if (null != sSetting)
            {
                AndDroplist1.Text = sSetting;
            }

            sSetting = null;
            m_App.m_DialogSettings.GetSetting("SearchLocalAuthDlg", "AndDroplist2", ref sSetting);
            if (null != sSetting)
            {
                AndDroplist2.Text = sSetting;
            }

            sSetting = null;
            m_App.m_DialogSettings.GetSetting("SearchLocalAuthDlg", "StatusChoiceDroplist1", ref sSetting);
            // The value list is refilled explicitly because assigning the text that is already
            // shown changes no index and raises no event; m_bLoadDropLists is still true here,
            // since Load clears it only after this method returns.
            if (null != sSetting)
            {
                StatusChoiceDroplist1.Text = sSetting;
                if (m_bLoadDropLists)
                {
                    LoadStatusValuesForType(StatusValueDroplist1, StatusChoiceDroplist1.Text);
                }

            }

            sSetting = null;
            m_App.m_DialogSettings.GetSetting("SearchLocalAuthDlg", "StatusValueDroplist1", ref sSetting);
            // Without retain, the value stays at the blank first entry from the refill.
            if (null != sSetting && RetainSearchCheckbox.Checked)
            {
                StatusValueDroplist1.Text = sSetting;
            }

            sSetting = null;
            m_App.m_DialogSettings.GetSetting("SearchLocalAuthDlg", "StatusChoiceDroplist2", ref sSetting);
            if (null != sSetting)
            {
                StatusChoiceDroplist2.Text = sSetting;
                if (m_bLoadDropLists)
                {
                    LoadStatusValuesForType(StatusValueDroplist2, StatusChoiceDroplist2.Text);
                }
            }

            sSetting = null;
            m_App.m_DialogSettings.GetSetting("SearchLocalAuthDlg", "StatusValueDroplist2", ref sSetting);
            if (null != sSetting && RetainSearchCheckbox.Checked)
            {
                StatusValueDroplist2.Text = sSetting;
            }

            bRetain = false;
            // A lock box is set only when GetSetting reports a stored value and retain is checked.
            if (m_App.m_DialogSettings.GetSetting("SearchLocalAuthDlg", "MasterRecordLockedCheckBox", ref bRetain) && RetainSearchCheckbox.Checked)
            {
                MasterRecordLockedCheckBox.Checked = bRetain;
            }

            bRetain = false;
            if (m_App.m_DialogSettings.GetSetting("SearchLocalAuthDlg", "MasterRecordNotLockedCheckBox", ref bRetain) && RetainSearchCheckbox.Checked)
            {
                MasterRecordNotLockedCheckBox.Checked = bRetain;
            }

            sSetting = null;
            // If nothing is stored, the order keeps the first row chosen by
            // LoadRetrievalOrderValues.
            if (m_App.m_DialogSettings.GetSetting("SearchLocalAuthDlg", "RetrievalOrderDropList", ref sSetting))
            {
                if (null != sSetting)
                    RetrievalOrderDropList.Text = sSetting;
            }
        }

        /// <summary>
        /// Final processing before window closes by clicking OK.
        /// Store the query and list of control settings
        /// </summary>
        private void IDOK_Click(object sender, System.EventArgs e)
        {
            // Only a query that validates updates the histories and the stored settings; each text
            // is added to its own box's list before that list is serialized.
            if (BuildQuery())
            {
                //These get all processed when user clicks View (Perform)
                SearchCommon.AddQueryToRetainList(SearchComboBox1, SearchComboBox1.Text, MaxQueriesInComboBox);
                SearchCommon.SerializeListOfQueries(m_App.m_DialogSettings, SearchComboBox1, "SearchLocalAuth1Queries", MaxQueriesInComboBox);
                SearchCommon.AddQueryToRetainList(SearchComboBox2, SearchComboBox2.Text, MaxQueriesInComboBox);
                SearchCommon.SerializeListOfQueries(m_App.m_DialogSettings, SearchComboBox2, "SearchLocalAuth2Queries", MaxQueriesInComboBox);
                SaveSettings();
            }
            else
            {
                // The Closing handler reads this flag and keeps the dialog open so the user can
                // correct the entry.
                m_bCanClose = false;
            }
        }
        #endregion

        /// <summary>
        /// Validate that certain query terms are purely numeric
        /// </summary>
        /// <returns></returns>
        private bool ValidateNumericQueries()
        {
            // Checks both search boxes and leaves focus on the last one that failed; when both
            // fail, the second box gets focus.
            bool bResult = true;

            //Get the abbreviated label for the selected index
            string sIndexName = GetSearchLabel(IndexDroplist1.Text, SFIndexLabels);
            // Trimmed and lowercased, so " NEW " passes the "an" check as "new".
            string sTerm = SearchComboBox1.Text.Trim().ToLower();

            // For "an", empty text, "new" and numeric text pass, so "123" passes and "12a" fails.
            if (sIndexName == "an") //always numeric!
            {
                if (sTerm != "new" && sTerm != "" && (!UtilityLib.Utility.IsNumeric(sTerm))) //Can't mess with this data -- just used as is!
                {
                    bResult = false;
                    ActiveControl = SearchComboBox1;
                }
            }

            // Only the first box is checked for "sf", because only the first index list offers it.
            if (sIndexName == "sf") //always numeric!
            {
                if (sTerm != "" && (!UtilityLib.Utility.IsNumeric(sTerm))) //Can't mess with this data -- just used as is!
                {
                    bResult = false;
                    ActiveControl = SearchComboBox1;
                }
            }

            sIndexName = GetSearchLabel(IndexDroplist2.Text, SFIndexLabels);

            sTerm = SearchComboBox2.Text.Trim().ToLower();
            if (sIndexName == "an") //always numeric!
            {
                if (sTerm != "new" && sTerm != "" && (!UtilityLib.Utility.IsNumeric(sTerm))) //Can't mess with this data
                {
                    bResult = false;
                    ActiveControl = SearchComboBox2;
                }
            }

            return bResult;
        }

        /// <summary>
        /// Function to assemble the search query from the combobox entries
        /// </summary>
        private bool BuildQuery()
        {
            // The method returns false only when numeric validation fails; every other path
            // returns true.
            bool bResult = true;

            // The localized AND text is used to look up the operator for the joins that have no
            // operator list of their own.
            string sAnd = m_DialogResourceMgr.GetString("AND", CI);
            string sOr = m_DialogResourceMgr.GetString("OR", CI);
            int nParams = 0;
            int nCount = 0;

            // On failure the method returns before the arrays are rebuilt, so the previous results
            // stay in place.
            if (!ValidateNumericQueries())
            {
                string sErrorMessage = m_MessageStringsResourceMgr.GetString("LFSearchBadNumeric", CI);
                MessageBox.Show(this, sErrorMessage, Client.app.AppName);
                return false;
            }

            // Count the controls that contribute to the query.
            if (SearchComboBox1.Text.Trim() != "") nParams++;
            // A lock filter counts only when exactly one lock box is checked; both or neither adds
            // nothing. For example, one term, one status value and Locked alone give 3.
            if (SearchComboBox2.Text.Trim() != "") nParams++;
            if (StatusValueDroplist1.Text != "") nParams++;
            if (StatusValueDroplist2.Text != "") nParams++;
            if (MasterRecordLockedCheckBox.Checked == true &&
                MasterRecordNotLockedCheckBox.Checked == false) nParams++;
            if (MasterRecordLockedCheckBox.Checked == false &&
                MasterRecordNotLockedCheckBox.Checked == true) nParams++;

            // All three arrays get one slot per counted criterion; with none, they are empty and
            // the dialog closes with an empty query.
            m_IndexList = new string[nParams];
            m_TermList = new string[nParams];
            m_OperatorList = new string[nParams];

            // Move query controls into search arrays.
            if (nParams > 0) //Then OK to build the query!
            {
                // by SearchComboBox1
                if (SearchComboBox1.Text.Trim() != "" && nParams > nCount)
                {
                    // Entries follow a fixed order: term 1, term 2, status 1, status 2, then lock;
                    // the first entry placed always gets a null operator.
                    m_IndexList[nCount] = GetSearchLabel(IndexDroplist1.Text, SFIndexLabels);
                    m_TermList[nCount] = SearchComboBox1.Text.Trim();
                    m_OperatorList[nCount] = null;
                    nCount++;
                }

                // by SearchComboBox2
                if (SearchComboBox2.Text.Trim() != "" && nParams > nCount)
                {
                    // The second term is joined by the operator chosen in AndDroplist1; if the
                    // first term is empty, it becomes the first entry instead.
                    m_IndexList[nCount] = GetSearchLabel(IndexDroplist2.Text, SFIndexLabels);
                    m_TermList[nCount] = SearchComboBox2.Text.Trim();
                    if (nCount == 0)
                        m_OperatorList[nCount] = null;
                    else
                        m_OperatorList[nCount] = SearchCommon.GetOperatorLabel(OperatorLabels, AndDroplist1.Text);
                    nCount++;
                }

                // by StatusValueDroplist1
                if (StatusValueDroplist1.Text != "" && nParams > nCount)
                {
                    // The localized type name matches the "ws" or "as" row of SFIndexLabels, and
                    // the term is the status code looked up in that type's table.
                    m_IndexList[nCount] = GetSearchLabel(StatusChoiceDroplist1.Text, SFIndexLabels);
                    m_TermList[nCount] = GetValueForStatusLabel(StatusChoiceDroplist1, StatusValueDroplist1);
                    if (nCount == 0)
                        m_OperatorList[nCount] = null;
                    else
                        m_OperatorList[nCount] = SearchCommon.GetOperatorLabel(OperatorLabels, sAnd);
                    nCount++;
                }

                // by StatusValueDroplist2
                if (StatusValueDroplist2.Text != "" && nParams > nCount)
                {
                    // The second status filter is joined by the operator chosen in AndDroplist2,
                    // while the first status filter and the lock filter are always joined with
                    // AND.
                    m_IndexList[nCount] = GetSearchLabel(StatusChoiceDroplist2.Text, SFIndexLabels);
                    m_TermList[nCount] = GetValueForStatusLabel(StatusChoiceDroplist2, StatusValueDroplist2);
                    if (nCount == 0)
                        m_OperatorList[nCount] = null;
                    else
                        m_OperatorList[nCount] = SearchCommon.GetOperatorLabel(OperatorLabels, AndDroplist2.Text);
                    nCount++;
                }

                // MRLOCK
                string lk = m_DialogResourceMgr.GetString("MasterRecordLocked", CI);
                if (MasterRecordLockedCheckBox.Checked == true &&
                    MasterRecordNotLockedCheckBox.Checked == false && nParams > nCount)
                {
                    // Locked alone sends "true" and Not locked alone sends "false". Example:
                    // heading "smith" with Locked gives the indexes he and lk, the terms smith and
                    // true, and the operators null and AND.
                    m_IndexList[nCount] = GetSearchLabel(lk, SFIndexLabels);
                    m_TermList[nCount] = "true";
                    if (nCount == 0)
                        m_OperatorList[nCount] = null;
                    else
                        m_OperatorList[nCount] = SearchCommon.GetOperatorLabel(OperatorLabels, sAnd);
                    nCount++;
                }

                if (MasterRecordLockedCheckBox.Checked == false &&
                    MasterRecordNotLockedCheckBox.Checked == true && nParams > nCount)
                {
                    m_IndexList[nCount] = GetSearchLabel(lk, SFIndexLabels);
                    m_TermList[nCount] = "false";
                    if (nCount == 0)
                        m_OperatorList[nCount] = null;
                    else
                        m_OperatorList[nCount] = SearchCommon.GetOperatorLabel(OperatorLabels, sAnd);
                    nCount++;
                }

                //Squeeze any Null positions out of the operator array
                FixUpOperatorList();
            }

            return bResult;
        }

        private void FixUpOperatorList()
        {
            // BuildQuery always leaves slot 0 null, so this keeps the remaining operators in
            // order: [null, AND, OR] becomes [AND, OR], and [null] becomes an empty array.
            int nCount = m_OperatorList.Length;
            if (nCount == 1 && m_OperatorList[0] == null)
            {
                m_OperatorList = new string[0];
                return;
            }

            if (nCount > 1 && m_OperatorList[0] == null)
            {
                string[] sTemp = new string[nCount - 1];
                int n = 0;
                int k = 0;

                for (; n < nCount; n++)
                {
                    if (m_OperatorList[n] != null)
                    {
                        sTemp[k] = m_OperatorList[n];
                        k++;
                    }
                }

                m_OperatorList = sTemp;
            }
        }

        private void QueryComboBox_Enter(object sender, EventArgs e)
        {
            // Records which search box should receive characters from the selection window.
            m_ComboBoxFocus = (System.Windows.Forms.ComboBox)sender;
        }

        private void SetComboBoxInsertionPoint(object sender, EventArgs e)
        {
            // SelectionStart is the caret position, where inserted characters will go.
            m_nInsertionPoint = ((System.Windows.Forms.ComboBox)sender).SelectionStart;
        }

        private string GetValueForStatusLabel(System.Windows.Forms.ComboBox StatusControl, System.Windows.Forms.ComboBox ValueControl)
        {
            // Returns empty text when the type matches neither status name or the value matches no
            // row.
            string sLabel = "";

            if (StatusControl.Text == m_sWorkflowStatus)
            {
                sLabel = GetSearchLabel(ValueControl.Text, WorkflowStatusValues);
            }
            else if (StatusControl.Text == m_sActionStatus)
            {
                sLabel = GetSearchLabel(ValueControl.Text, ActionStatusValues);
            }

            return sLabel;
        }


        /// <summary>
        /// Given the displayed index name from a combobox, return the internal shorthand name of this search field
        /// </summary>
        /// <param name="sIndexName">The displayed text of a selected field</param>
        /// <returns>The abbreviation of the search field as defined in UtilRecord</returns>
        private string GetSearchLabel(string sIndexName, string[,] Table)
        {
            // A linear, first-match search on the display column returns that row's code, or empty
            // text; null cells never equal the sought text.
            int max = Table.Length / 2;
            string sLabel = "";
            bool bFound = false;

            for (int i = 0; i < max && !bFound; i++)
            {
                if (Table[i, 1] == sIndexName)
                {
                    sLabel = Table[i, 0];
                    bFound = true;
                }
            }

            return sLabel;
        }

        /// <summary>
        /// Reload the status values when the status type changes
        /// </summary>
        private void StatusChoiceDroplist1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The value list is sorted, so index 0 is the empty entry, and changing the type
            // therefore clears the value filter.
            LoadStatusValuesForType(StatusValueDroplist1, StatusChoiceDroplist1.Text);
            StatusValueDroplist1.SelectedIndex = 0;
        }

        private void StatusChoiceDroplist2_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            LoadStatusValuesForType(StatusValueDroplist2, StatusChoiceDroplist2.Text);
            StatusValueDroplist2.SelectedIndex = 0;
        }

        /// <summary>
        /// Function to retrieve context-sensitive help data for this window
        /// </summary>
        private void SearchLocalAuthDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // Marking the event handled stops further help processing after the dialog's own help
            // is shown.
            UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Reset things to defaults
        /// </summary>
        private void ClearSearchButton_Click(object sender, System.EventArgs e)
        {
            // Clears only the terms, the status values and the lock boxes; the indexes, operators,
            // status types, retrieval order and retain box keep their values.
            SearchComboBox1.Text = "";
            SearchComboBox2.Text = "";
            StatusValueDroplist1.SelectedIndex = 0;
            StatusValueDroplist2.SelectedIndex = 0;
            MasterRecordLockedCheckBox.Checked = false;
            MasterRecordNotLockedCheckBox.Checked = false;
            SearchComboBox1.Focus();
        }

        private void ComboBox_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Records the caret before the key is processed; later text events update it again.
            m_nInsertionPoint = ((System.Windows.Forms.ComboBox)sender).SelectionStart;
        }

        /// <summary>
        /// Show the ALA keyboard
        /// </summary>
        private void ALAEntry_Click(object sender, System.EventArgs e)
        {
            // The window receives the assembly location, the target box, the caret position, this
            // dialog as owner and the profile settings, and it inserts characters into the target.
            UtilityLib.ALACharacterSelection ala = new UtilityLib.ALACharacterSelection(System.Reflection.Assembly.GetExecutingAssembly().Location,
                m_ComboBoxFocus, m_nInsertionPoint, this, AppDesktop.m_ProfileSettings);
            // Owning the window ties it to this dialog; ShowDialog blocks until it closes, and
            // focus then returns to the target box.
            AddOwnedForm(ala);
            ala.ShowDialog();
            m_ComboBoxFocus.Focus();
        }

        private void SearchLocalAuthDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancels exactly one close after a failed OK and resets the flag, so the next close
            // attempt, such as Cancel, proceeds.
            if (!m_bCanClose)
            {
                m_bCanClose = true;
                e.Cancel = true;
            }
        }

        private void LocalFilesDropList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Fires for programmatic selections as well as user ones, which is why Load clears the
            // flag after filling the list.
            m_bChangedFiles = true;
        }
    }
}
