/*
 * Presents a modal dialog for searching a local MCS file using two free-text terms with their
 * indexes, three status criteria, held, format, library and date limits, and a retrieval order.
 * Load fills the drop lists from localized resources and enums only on the first showing, then
 * restores saved choices and query histories. Clicking OK validates the numeric terms and builds
 * three parallel arrays of index codes, terms and joining operators, then saves the histories and
 * settings. Callers read the chosen file, the sort order and those arrays through the properties
 * after the dialog closes. A failed check vetoes the close through a one-shot flag.
 */
#region Using directives
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;
using System.Globalization;

using DataLib;
using UtilityLib;
using Utility = UtilityLib.Utility;
#endregion

namespace Connex
    {
    /// <summary>
    /// Modal search form hosted by the desktop application. All of its state lives in instance
    /// fields except the culture and the two resource managers, which are static and so shared by
    /// every instance. InitializeComponent creates and lays out the control fields below.
    /// </summary>
    internal class SearchLocalMCSDlg : System.Windows.Forms.Form
        {
        #region User Interface Declarations and Code
        /// <summary>
        /// The three operator lists, filled by SearchCommon.LoadOperatorValues on the first Load.
        /// BuildQuery uses the first list to join term 2, and the second and third lists to join
        /// status criteria 2 and 3.
        /// </summary>
        internal System.Windows.Forms.ComboBox AndDroplist1;
        internal System.Windows.Forms.ComboBox AndDroplist2;
        internal System.Windows.Forms.ComboBox AndDroplist3;
        /// <summary>
        /// Index choices for the two search terms. The first list also offers the sf index and the
        /// second does not, so only term 1 can be checked and searched as a save file number.
        /// </summary>
        internal System.Windows.Forms.ComboBox IndexDroplist1;
        internal System.Windows.Forms.ComboBox IndexDroplist2;
        /// <summary>
        /// Each status choice list offers the same three status kinds. Its selection decides which
        /// value table fills the matching StatusValueDroplist and which table
        /// GetValueForStatusLabel consults.
        /// </summary>
        internal System.Windows.Forms.ComboBox StatusChoiceDroplist1;
        internal System.Windows.Forms.ComboBox StatusChoiceDroplist2;
        internal System.Windows.Forms.ComboBox StatusChoiceDroplist3;
        /// <summary>
        /// Status value lists are sorted, so their items appear in alphabetical order rather than
        /// table order. BuildQuery treats an empty value text as no status criterion for that row.
        /// </summary>
        internal System.Windows.Forms.ComboBox StatusValueDroplist1;
        internal System.Windows.Forms.ComboBox StatusValueDroplist2;
        internal System.Windows.Forms.ComboBox StatusValueDroplist3;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Cancel button. As the form's CancelButton, Escape also triggers it, and it closes
        /// without building a query or saving anything.
        /// </summary>
        protected System.Windows.Forms.Button IDCANCEL;
        /// <summary>
        /// OK button and AcceptButton. Its Click runs IDOK_Click first and then the handler added
        /// in InitializeComponent that sets the OK result, because handlers run in the order they
        /// were added.
        /// </summary>
        protected System.Windows.Forms.Button IDOK;
        private System.Windows.Forms.Label ForLabel;
        private System.Windows.Forms.Label InLabel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label WithLabel1;
        private System.Windows.Forms.Label HeadingLabel;
        /// <summary>
        /// Editable term boxes with a query history. Their Enter, Click, KeyDown, TextChanged and
        /// SelectedIndexChanged events record which box was entered and where its caret sits, for
        /// ALAEntry_Click.
        /// </summary>
        private System.Windows.Forms.ComboBox SearchComboBox1;
        private System.Windows.Forms.ComboBox SearchComboBox2;
        protected System.Windows.Forms.Button ClearSearchButton;
        /// <summary>
        /// When checked, the term texts are saved and restored, and saved status values and limits
        /// are applied on the first Load. Index, operator, status-kind and order choices are
        /// restored whether or not it is checked.
        /// </summary>
        internal System.Windows.Forms.CheckBox RetainSearchCheckbox;
        /// <summary>
        /// Opens the ALACharacterSelection window for the query box entered last.
        /// </summary>
        protected System.Windows.Forms.Button ALAEntry;
        private System.Windows.Forms.Label RetrievalOrderLabel;
        private System.Windows.Forms.Label LimitFormatSearchLabel;
        private System.Windows.Forms.GroupBox LimitByGroupBox;
        private System.Windows.Forms.CheckBox LimitByHeldCheckBox;
        private System.Windows.Forms.CheckBox LimitByNotHeldCheckBox;
        /// <summary>
        /// Lists the local MCS files. LocalFile returns its text, and any selection change made
        /// after loading sets the flag that SetAsDefaultLocalFile returns.
        /// </summary>
        private System.Windows.Forms.ComboBox LocalFilesDropList;
        private System.Windows.Forms.Label LocalFileDropListLabel;
        /// <summary>
        /// Sorted format list whose index 0 must stay the entry loaded from the [Any] resource,
        /// because BuildQuery counts a format limit only when SelectedIndex is above 0.
        /// </summary>
        private System.Windows.Forms.ComboBox LimitByFormatDropList;
        /// <summary>
        /// Retrieval order choices, shown in table order so that index 0 is the first row of
        /// RetrievalOrderValues.
        /// </summary>
        private System.Windows.Forms.ComboBox RetrievalOrderDropList;
        /// <summary>
        /// Unsorted, so the [Any] entry added first stays at index 0, which BuildQuery treats as no
        /// library limit.
        /// </summary>
        private System.Windows.Forms.ComboBox LimitByLibraryDropList;
        private System.Windows.Forms.Label LimitByLibraryLabel;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        /// <summary>
        /// Any text typed here, even spaces, becomes the date term exactly as entered.
        /// </summary>
        private System.Windows.Forms.TextBox LimitByDateTextBox;
        private System.Windows.Forms.Label LimitDateSearchLabel;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Creates the controls, applies their layout and text from the form's resources under each
        /// control's name, and wires the event handlers. The status choice lists and the local file
        /// list raise SelectedIndexChanged, and they also do so when code sets their selection
        /// during Load.
        /// </summary>
        private void InitializeComponent()
            {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchLocalMCSDlg));
            this.AndDroplist1 = new System.Windows.Forms.ComboBox();
            this.AndDroplist2 = new System.Windows.Forms.ComboBox();
            this.AndDroplist3 = new System.Windows.Forms.ComboBox();
            this.IndexDroplist1 = new System.Windows.Forms.ComboBox();
            this.IndexDroplist2 = new System.Windows.Forms.ComboBox();
            this.StatusChoiceDroplist1 = new System.Windows.Forms.ComboBox();
            this.StatusChoiceDroplist2 = new System.Windows.Forms.ComboBox();
            this.StatusChoiceDroplist3 = new System.Windows.Forms.ComboBox();
            this.StatusValueDroplist1 = new System.Windows.Forms.ComboBox();
            this.StatusValueDroplist2 = new System.Windows.Forms.ComboBox();
            this.StatusValueDroplist3 = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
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
            this.LimitByFormatDropList = new System.Windows.Forms.ComboBox();
            this.LimitFormatSearchLabel = new System.Windows.Forms.Label();
            this.LimitByGroupBox = new System.Windows.Forms.GroupBox();
            this.LimitDateSearchLabel = new System.Windows.Forms.Label();
            this.LimitByDateTextBox = new System.Windows.Forms.TextBox();
            this.LimitByLibraryDropList = new System.Windows.Forms.ComboBox();
            this.LimitByLibraryLabel = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.LimitByNotHeldCheckBox = new System.Windows.Forms.CheckBox();
            this.LimitByHeldCheckBox = new System.Windows.Forms.CheckBox();
            this.LocalFilesDropList = new System.Windows.Forms.ComboBox();
            this.LocalFileDropListLabel = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.LimitByGroupBox.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // AndDroplist1
            // 
            resources.ApplyResources(this.AndDroplist1, "AndDroplist1");
            this.AndDroplist1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AndDroplist1.Name = "AndDroplist1";
            // 
            // AndDroplist2
            // 
            resources.ApplyResources(this.AndDroplist2, "AndDroplist2");
            this.AndDroplist2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AndDroplist2.Name = "AndDroplist2";
            // 
            // AndDroplist3
            // 
            resources.ApplyResources(this.AndDroplist3, "AndDroplist3");
            this.AndDroplist3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AndDroplist3.Name = "AndDroplist3";
            // 
            // IndexDroplist1
            // 
            this.IndexDroplist1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.IndexDroplist1, "IndexDroplist1");
            this.IndexDroplist1.Name = "IndexDroplist1";
            // 
            // IndexDroplist2
            // 
            this.IndexDroplist2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.IndexDroplist2, "IndexDroplist2");
            this.IndexDroplist2.Name = "IndexDroplist2";
            // 
            // StatusChoiceDroplist1
            // 
            this.StatusChoiceDroplist1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.StatusChoiceDroplist1, "StatusChoiceDroplist1");
            this.StatusChoiceDroplist1.Name = "StatusChoiceDroplist1";
            this.StatusChoiceDroplist1.SelectedIndexChanged += new System.EventHandler(this.StatusChoiceDroplist1_SelectedIndexChanged);
            // 
            // StatusChoiceDroplist2
            // 
            this.StatusChoiceDroplist2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.StatusChoiceDroplist2, "StatusChoiceDroplist2");
            this.StatusChoiceDroplist2.Name = "StatusChoiceDroplist2";
            this.StatusChoiceDroplist2.SelectedIndexChanged += new System.EventHandler(this.StatusChoiceDroplist2_SelectedIndexChanged);
            // 
            // StatusChoiceDroplist3
            // 
            this.StatusChoiceDroplist3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.StatusChoiceDroplist3, "StatusChoiceDroplist3");
            this.StatusChoiceDroplist3.Name = "StatusChoiceDroplist3";
            this.StatusChoiceDroplist3.SelectedIndexChanged += new System.EventHandler(this.StatusChoiceDroplist3_SelectedIndexChanged);
            // 
            // StatusValueDroplist1
            // 
            this.StatusValueDroplist1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.StatusValueDroplist1, "StatusValueDroplist1");
            this.StatusValueDroplist1.Name = "StatusValueDroplist1";
            this.StatusValueDroplist1.Sorted = true;
            // 
            // StatusValueDroplist2
            // 
            this.StatusValueDroplist2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.StatusValueDroplist2, "StatusValueDroplist2");
            this.StatusValueDroplist2.Name = "StatusValueDroplist2";
            this.StatusValueDroplist2.Sorted = true;
            // 
            // StatusValueDroplist3
            // 
            this.StatusValueDroplist3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.StatusValueDroplist3, "StatusValueDroplist3");
            this.StatusValueDroplist3.Name = "StatusValueDroplist3";
            this.StatusValueDroplist3.Sorted = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.IDCANCEL);
            this.panel1.Controls.Add(this.IDOK);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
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
            this.SearchComboBox1.Enter += new System.EventHandler(this.QueryComboBox_Enter);
            this.SearchComboBox1.SelectedIndexChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
            this.SearchComboBox1.TextChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
            this.SearchComboBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyDown);
            this.SearchComboBox1.Click += new System.EventHandler(this.SetComboBoxInsertionPoint);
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
            // RetrievalOrderLabel
            // 
            resources.ApplyResources(this.RetrievalOrderLabel, "RetrievalOrderLabel");
            this.RetrievalOrderLabel.Name = "RetrievalOrderLabel";
            // 
            // RetrievalOrderDropList
            // 
            this.RetrievalOrderDropList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.RetrievalOrderDropList, "RetrievalOrderDropList");
            this.RetrievalOrderDropList.Name = "RetrievalOrderDropList";
            // 
            // LimitByFormatDropList
            // 
            this.LimitByFormatDropList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.LimitByFormatDropList, "LimitByFormatDropList");
            this.LimitByFormatDropList.Name = "LimitByFormatDropList";
            // 
            // LimitFormatSearchLabel
            // 
            resources.ApplyResources(this.LimitFormatSearchLabel, "LimitFormatSearchLabel");
            this.LimitFormatSearchLabel.Name = "LimitFormatSearchLabel";
            // 
            // LimitByGroupBox
            // 
            resources.ApplyResources(this.LimitByGroupBox, "LimitByGroupBox");
            this.LimitByGroupBox.Controls.Add(this.LimitDateSearchLabel);
            this.LimitByGroupBox.Controls.Add(this.LimitByDateTextBox);
            this.LimitByGroupBox.Controls.Add(this.LimitByLibraryDropList);
            this.LimitByGroupBox.Controls.Add(this.LimitByLibraryLabel);
            this.LimitByGroupBox.Controls.Add(this.LimitByFormatDropList);
            this.LimitByGroupBox.Controls.Add(this.LimitFormatSearchLabel);
            this.LimitByGroupBox.Controls.Add(this.panel2);
            this.LimitByGroupBox.Name = "LimitByGroupBox";
            this.LimitByGroupBox.TabStop = false;
            // 
            // LimitDateSearchLabel
            // 
            resources.ApplyResources(this.LimitDateSearchLabel, "LimitDateSearchLabel");
            this.LimitDateSearchLabel.Name = "LimitDateSearchLabel";
            // 
            // LimitByDateTextBox
            // 
            resources.ApplyResources(this.LimitByDateTextBox, "LimitByDateTextBox");
            this.LimitByDateTextBox.Name = "LimitByDateTextBox";
            // 
            // LimitByLibraryDropList
            // 
            this.LimitByLibraryDropList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.LimitByLibraryDropList, "LimitByLibraryDropList");
            this.LimitByLibraryDropList.Name = "LimitByLibraryDropList";
            // 
            // LimitByLibraryLabel
            // 
            resources.ApplyResources(this.LimitByLibraryLabel, "LimitByLibraryLabel");
            this.LimitByLibraryLabel.Name = "LimitByLibraryLabel";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.LimitByNotHeldCheckBox);
            this.panel2.Controls.Add(this.LimitByHeldCheckBox);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // LimitByNotHeldCheckBox
            // 
            resources.ApplyResources(this.LimitByNotHeldCheckBox, "LimitByNotHeldCheckBox");
            this.LimitByNotHeldCheckBox.Name = "LimitByNotHeldCheckBox";
            // 
            // LimitByHeldCheckBox
            // 
            resources.ApplyResources(this.LimitByHeldCheckBox, "LimitByHeldCheckBox");
            this.LimitByHeldCheckBox.Name = "LimitByHeldCheckBox";
            // 
            // LocalFilesDropList
            // 
            this.LocalFilesDropList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.LocalFilesDropList, "LocalFilesDropList");
            this.LocalFilesDropList.Name = "LocalFilesDropList";
            this.LocalFilesDropList.SelectedIndexChanged += new System.EventHandler(this.LocalFilesDropList_SelectedIndexChanged);
            // 
            // LocalFileDropListLabel
            // 
            resources.ApplyResources(this.LocalFileDropListLabel, "LocalFileDropListLabel");
            this.LocalFileDropListLabel.Name = "LocalFileDropListLabel";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.ALAEntry);
            this.panel3.Controls.Add(this.ClearSearchButton);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // SearchLocalMCSDlg
            // 
            this.AcceptButton = this.IDOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.LocalFileDropListLabel);
            this.Controls.Add(this.LocalFilesDropList);
            this.Controls.Add(this.LimitByGroupBox);
            this.Controls.Add(this.RetrievalOrderDropList);
            this.Controls.Add(this.RetrievalOrderLabel);
            this.Controls.Add(this.SearchComboBox2);
            this.Controls.Add(this.SearchComboBox1);
            this.Controls.Add(this.HeadingLabel);
            this.Controls.Add(this.WithLabel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.InLabel1);
            this.Controls.Add(this.ForLabel);
            this.Controls.Add(this.StatusValueDroplist3);
            this.Controls.Add(this.StatusValueDroplist2);
            this.Controls.Add(this.StatusValueDroplist1);
            this.Controls.Add(this.StatusChoiceDroplist3);
            this.Controls.Add(this.StatusChoiceDroplist2);
            this.Controls.Add(this.StatusChoiceDroplist1);
            this.Controls.Add(this.IndexDroplist2);
            this.Controls.Add(this.IndexDroplist1);
            this.Controls.Add(this.AndDroplist3);
            this.Controls.Add(this.AndDroplist2);
            this.Controls.Add(this.AndDroplist1);
            this.Controls.Add(this.RetainSearchCheckbox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchLocalMCSDlg";
            this.ShowInTaskbar = false;
            this.Tag = "SearchLocalMCSDlg";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.SearchLocalMCSDlg_Closing);
            this.Load += new System.EventHandler(this.SearchLocalMCSDlg_Load);
            this.panel1.ResumeLayout(false);
            this.LimitByGroupBox.ResumeLayout(false);
            this.LimitByGroupBox.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

            } // InitializeComponent()
        #endregion

        /// <summary>
        /// Runs on every showing of the same instance. Fonts, resource managers and query histories
        /// are refreshed each time. The drop lists and saved settings are loaded only on the first
        /// showing, so a reshown dialog keeps the selections it had in memory.
        /// </summary>
        private void SearchLocalMCSDlg_Load(object sender, System.EventArgs e)
            {
            // Load various resources for controls
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            // These managers are static, so each Load replaces the ones shared with any other
            // instance. The Load methods, BuildQuery and ValidateNumericQueries all read them.
            m_MessageStringsResourceMgr = new ResourceManager("Connex.MessageStrings", myAssembly);
            m_DialogResourceMgr = new ResourceManager("Connex.DialogStrings", myAssembly);

            // Set the font size from user options, at most 15
            int nFontSize = (int)m_App.m_Options.RecFontSize;
            // The size is cast to int before the cap. Example: a record font size of 18 gives 15
            // points here, while 12 is kept as it is.
            if (nFontSize > 15)
                {
                nFontSize = 15;
                } // if (nFontSize > 15)
            // One Font built from the user's record font name is shared by the term boxes and the
            // index and status lists. The operator lists and limit lists keep their designer font.
            SearchComboBox1.Font = new Font(m_App.m_Options.RecFontName, nFontSize);
            SearchComboBox2.Font = SearchComboBox1.Font;
            IndexDroplist1.Font = SearchComboBox1.Font;
            IndexDroplist2.Font = SearchComboBox1.Font;
            StatusChoiceDroplist1.Font = SearchComboBox1.Font;
            StatusChoiceDroplist2.Font = SearchComboBox1.Font;
            StatusChoiceDroplist3.Font = SearchComboBox1.Font;
            StatusValueDroplist1.Font = SearchComboBox1.Font;
            StatusValueDroplist2.Font = SearchComboBox1.Font;
            StatusValueDroplist3.Font = SearchComboBox1.Font; 
            // Closing is allowed unless IDOK_Click rejects the query.
            m_bCanClose = true;
            // Cleared before the file list is filled. Selecting the default file there raises
            // SelectedIndexChanged and sets the flag again, which is why it is cleared a second
            // time at the end of Load.
            m_bChangedFiles = false;

            // The order below matters. LoadStatusDropListChoices sets the three status-kind names,
            // and the value tables must exist before LoadSettings selects status kinds. Each such
            // selection fires a handler that fills a value list from those names and tables.
            if (m_bLoadDropLists)
                {
                // All three calls pass the same OperatorLabels array by reference. BuildQuery
                // later maps the shown operator text back through it with GetOperatorLabel.
                SearchCommon.LoadOperatorValues(m_DialogResourceMgr, m_CI, ref OperatorLabels, AndDroplist1);
                SearchCommon.LoadOperatorValues(m_DialogResourceMgr, m_CI, ref OperatorLabels, AndDroplist2);
                SearchCommon.LoadOperatorValues(m_DialogResourceMgr, m_CI, ref OperatorLabels, AndDroplist3);
                // Fills the file list and selects the default file, and may show a message if that
                // file is not listed.
                LoadLocalFileNames();
                LoadIndexDropListValues();
                LoadStatusDropListChoices();
                LoadRetrievalOrderValues();
                LoadLimitByFormatValues();
                LoadLimitByLibraryValues();
                LoadWorkflowStatusValues();
                LoadActionStatusValues();
                LoadSourceStatusValues();
                // Must come after every list above is filled, because it selects items by index
                // and by text in those lists.
                LoadSettings();
                } // if (m_bLoadDropLists)

            // Query histories are reloaded on every showing, from separate setting keys for each
            // box and capped at MaxQueriesInComboBox entries. IDOK_Click writes them back under
            // the same keys.
            SearchCommon.LoadListOfQueries(
                m_App.m_DialogSettings, SearchComboBox1, 
                "SearchLocalMCS1Queries", MaxQueriesInComboBox);
            SearchCommon.LoadListOfQueries(
                m_App.m_DialogSettings, SearchComboBox2, 
                "SearchLocalMCS2Queries", MaxQueriesInComboBox);

            // Show previous search queries, if box is checked
            if (RetainSearchCheckbox.Checked)
                {
                // The retained texts are read only while the box is checked. On a first showing,
                // LoadSettings has just restored that check from settings.
                string sQuery = "";
                m_App.m_DialogSettings.GetSetting(
                    "SearchLocalMCSDlg", 
                    "RetainedSearch1", 
                    ref sQuery);
                SearchComboBox1.Text = sQuery;
                // Reset so that the second read starts from an empty string rather than from the
                // first query's text.
                sQuery = "";
                m_App.m_DialogSettings.GetSetting(
                    "SearchLocalMCSDlg", 
                    "RetainedSearch2", 
                    ref sQuery);
                SearchComboBox2.Text = sQuery;
                } // if (RetainSearchCheckbox.Checked)

            // Typing starts in the first term box.
            this.ActiveControl = SearchComboBox1;
            // Later showings of this instance skip list loading and LoadSettings.
            m_bLoadDropLists = false;
            // Cleared again because selecting the default file during loading set it. Only a file
            // change made by the user should reach SetAsDefaultLocalFile.
            m_bChangedFiles = false;
            } // SearchLocalMCSDlg_Load()


        /// <summary>
        /// Cap on history entries per term box. It is used both when loading and when saving the
        /// lists.
        /// </summary>
        private const int MaxQueriesInComboBox = 10;
        private const int MaxDigitsInSaveFileNumber = 4;
        /// <summary>
        /// Host application. It supplies the font options, the dialog settings store, the local
        /// file manager and the application name for message boxes.
        /// </summary>
        private AppDesktop m_App;
        /// <summary>
        /// Close veto. IDOK_Click clears it when the query fails validation, and
        /// SearchLocalMCSDlg_Closing then cancels that one close and sets it back to true.
        /// </summary>
        private bool m_bCanClose;
        /// <summary>
        /// True once the user picks a file in LocalFilesDropList after Load. SetAsDefaultLocalFile
        /// returns it.
        /// </summary>
        private bool m_bChangedFiles;
        /// <summary>
        /// Results of BuildQuery, rebuilt on every OK that passes validation. Entry i of
        /// m_IndexList holds an index code and entry i of m_TermList its term. All three arrays
        /// stay null until the first successful BuildQuery.
        /// </summary>
        private string[] m_IndexList;
        private string[] m_TermList;
        /// <summary>
        /// Joining operators. After FixUpOperatorList it holds one fewer entry than the term list:
        /// entry k joins term k+1 to the terms before it.
        /// </summary>
        private string[] m_OperatorList;
        /// <summary>
        /// Query box that last got focus. ALAEntry_Click passes it to ALACharacterSelection and
        /// returns focus to it.
        /// </summary>
        private System.Windows.Forms.ComboBox m_ComboBoxFocus;
        /// <summary>
        /// Caret position in that box. It is updated on click, key, text and selection events.
        /// </summary>
        private int m_nInsertionPoint;
        /// <summary>
        /// True until the first Load finishes. It gates list loading and LoadSettings, and inside
        /// LoadSettings it also gates the explicit status value reloads.
        /// </summary>
        private bool m_bLoadDropLists = true;
        /// <summary>
        /// Localized names of the three status kinds, set by LoadStatusDropListChoices. Status
        /// choice texts are compared with these to pick a value table, so they must be set before
        /// any value list is filled.
        /// </summary>
        private string m_sActionStatus = "";
        private string m_sSourceStatus = "";
        private string m_sWorkflowStatus = "";
        /// <summary>
        /// Filled by SearchCommon.LoadOperatorValues and read only through
        /// SearchCommon.GetOperatorLabel.
        /// </summary>
        private string[,] OperatorLabels;
        /// <summary>
        /// Two-column lookup tables: column 0 holds the code sent to the search and column 1 the
        /// text shown. SearchCommon.GetSearchLabel takes a shown text and a table and yields the
        /// code, as in ValidateNumericQueries comparing its result with an and sf.
        /// </summary>
        private string[,] SFIndexLabels;
        private string[,] RetrievalOrderValues;
        private string[,] LimitByFormatValues;
        private string[,] ActionStatusValues;
        private string[,] SourceStatusValues;
        private string[,] WorkflowStatusValues;
        /// <summary>
        /// LoadLimitByLibraryValues replaces this initial table with one built from the library
        /// enum during the first Load, so these rows are not what BuildQuery sees after loading.
        /// </summary>
        private string[,] LimitByLibraryValues =
            {
              { "", "[Any]" }
            , { "DLC", "DLC" }
            , { "PCC", "PCC" }
            , { "NLM", "NLM" }
            , { "GPO", "GPO" }
            , { "AGL", "AGL" }
            , { "UKM", "UKM" }
            , { "NLC", "NLC" }
            };

        /// <summary>
        /// Static, so every instance shares it. The constructor copies the application's culture
        /// into it, and every resource lookup here uses it.
        /// </summary>
        private static CultureInfo m_CI;
        private static ResourceManager m_MessageStringsResourceMgr;
        private static ResourceManager m_DialogResourceMgr;

        #region Constructors
        /// <summary>
        /// Builds the controls first, then keeps the host and its culture. The lists are not filled
        /// until Load.
        /// </summary>
        public SearchLocalMCSDlg(AppDesktop parentForm)
            {
            InitializeComponent();
            m_App = parentForm;
            m_CI = AppDesktop.m_ci;
            } // Constructor(AppDesktop)

        /// <summary>
        /// Disposes the designer component container when disposing explicitly, then lets the base
        /// form dispose its controls.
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
            } // Dispose()
        
        #endregion

        #region Properties
        /// <summary>
        /// Text of the selected local file. It is empty when LoadLocalFileNames found no default
        /// and the user chose none.
        /// </summary>
        public string LocalFile
            {
            get { return LocalFilesDropList.Text; }
            }
        /// <summary>
        /// True only when the user changed the file selection during the current showing, because
        /// Load clears the flag each time.
        /// </summary>
        public bool SetAsDefaultLocalFile
            {
            get { return m_bChangedFiles; }
            }
        /// <summary>
        /// Index codes from the last successful BuildQuery, or null if none has run yet.
        /// </summary>
        public string[] IndexList
            {
            get { return m_IndexList; }
            }
        public string[] TermList
            {
            get { return m_TermList; }
            }
        /// <summary>
        /// Operators already compacted by FixUpOperatorList, so one shorter than TermList. It is
        /// empty both when there are no criteria and when there is a single criterion.
        /// </summary>
        public string[] OperatorList
            {
            get { return m_OperatorList; }
            }
        /// <summary>
        /// Maps the shown retrieval order back to its code through RetrievalOrderValues; for
        /// example, the first entry gives SFNumber.
        /// </summary>
        public string SortOrder
            {
            get
                {
                return SearchCommon.GetSearchLabel(RetrievalOrderDropList.Text, RetrievalOrderValues);
                } // get
            }
        #endregion
        #region Methods
        /// <summary>
        /// Writes every choice under the SearchLocalMCSDlg section, with the keys LoadSettings
        /// reads. Status values and limits are always written but are applied on load only while
        /// retention is checked. The term texts are written only while it is checked, so clearing
        /// it leaves the last retained terms in settings.
        /// </summary>
        private void SaveSettings()
            {
            m_App.m_DialogSettings.SaveSetting(
                "SearchLocalMCSDlg", 
                "IndexDroplist1", IndexDroplist1.Text);
            m_App.m_DialogSettings.SaveSetting(
                "SearchLocalMCSDlg", 
                "IndexDroplist2", IndexDroplist2.Text);
            m_App.m_DialogSettings.SaveSetting(
                "SearchLocalMCSDlg", 
                "AndDroplist1", AndDroplist1.Text);
            m_App.m_DialogSettings.SaveSetting(
                "SearchLocalMCSDlg", 
                "AndDroplist2", AndDroplist2.Text);
            m_App.m_DialogSettings.SaveSetting(
                "SearchLocalMCSDlg", 
                "AndDroplist3", AndDroplist3.Text);
            m_App.m_DialogSettings.SaveSetting(
                "SearchLocalMCSDlg",
                "StatusChoiceDroplist1", StatusChoiceDroplist1.Text);
            m_App.m_DialogSettings.SaveSetting(
                "SearchLocalMCSDlg",
                "StatusChoiceDroplist2", StatusChoiceDroplist2.Text);
            m_App.m_DialogSettings.SaveSetting(
                "SearchLocalMCSDlg",
                "StatusChoiceDroplist3", StatusChoiceDroplist3.Text);
            m_App.m_DialogSettings.SaveSetting(
                "SearchLocalMCSDlg", 
                "StatusValueDroplist1", StatusValueDroplist1.Text);
            m_App.m_DialogSettings.SaveSetting(
                "SearchLocalMCSDlg", 
                "StatusValueDroplist2", StatusValueDroplist2.Text);
            m_App.m_DialogSettings.SaveSetting(
                "SearchLocalMCSDlg", 
                "StatusValueDroplist3", StatusValueDroplist3.Text);
            m_App.m_DialogSettings.SaveSetting(
                "SearchLocalMCSDlg", 
                "RetainSearch", RetainSearchCheckbox.Checked);
            m_App.m_DialogSettings.SaveSetting(
                "SearchLocalMCSDlg", 
                "LimitByHeldCheckBox", LimitByHeldCheckBox.Checked);
            m_App.m_DialogSettings.SaveSetting(
                "SearchLocalMCSDlg", 
                "LimitByNotHeldCheckBox", LimitByNotHeldCheckBox.Checked);
            m_App.m_DialogSettings.SaveSetting(
                "SearchLocalMCSDlg", 
                "LimitByFormatDropList", LimitByFormatDropList.Text);
            m_App.m_DialogSettings.SaveSetting(
                "SearchLocalMCSDlg",
                "LimitByLibraryDropList", LimitByLibraryDropList.Text);
            m_App.m_DialogSettings.SaveSetting(
                "SearchLocalMCSDlg",
                "LimitByDateTextBox", LimitByDateTextBox.Text);
            m_App.m_DialogSettings.SaveSetting(
                "SearchLocalMCSDlg",
                "RetrievalOrderDropList", RetrievalOrderDropList.Text);

            if (RetainSearchCheckbox.Checked)
                {
                m_App.m_DialogSettings.SaveSetting(
                    "SearchLocalMCSDlg", 
                    "RetainedSearch1", SearchComboBox1.Text);
                m_App.m_DialogSettings.SaveSetting(
                    "SearchLocalMCSDlg", 
                    "RetainedSearch2", SearchComboBox2.Text);
                } // if (RetainSearchCheckbox.Checked)
            } // SaveSettings()

        /// <summary>
        /// Fills the file list from the local file manager in the order it gives, then selects the
        /// default file found by MyStringCollection.IndexOfNoCase over the listed names. If the
        /// default is not found, a message is shown and nothing is selected, so LocalFile returns
        /// an empty string until the user picks a file.
        /// </summary>
        private void LoadLocalFileNames()
            {
            // Insert locally available MCS file names in the 
            // Local MCS Files list
            StringCollection strColl;
            strColl = m_App.m_LocalFileManager.BibMCSFiles;
            int nCount = strColl.Count;
            for (int i = 0; i < nCount; ++i)
                {
                LocalFilesDropList.Items.Add(strColl[i]);
                } // for
            // Copies the items into a plain string array so they can be searched through
            // MyStringCollection.
            string[] items = new string[LocalFilesDropList.Items.Count];
            LocalFilesDropList.Items.CopyTo(items, 0);
            MyStringCollection strList = new MyStringCollection();
            strList.AddRange(items);
            int nPosition = strList.IndexOfNoCase(
                m_App.m_LocalFileManager.DefaultBibMCSFile);
            // Selecting here raises SelectedIndexChanged and sets m_bChangedFiles, which Load
            // clears afterwards.
            if (nPosition > -1)
                {
                LocalFilesDropList.SelectedIndex = nPosition;
                } // if
            else
                {
                // The message text comes from the application's shared message resource manager
                // rather than this dialog's own one.
                string sMsg = AppDesktop.m_MessageResourceMgr.GetString(
                    "LocalSearchNoFileChosen", AppDesktop.m_ci);
                MessageBox.Show(this, sMsg, m_App.AppName);
                } // else
            } // LoadLocalFileNames()

        /// <summary>
        /// Replaces the items of a status value list with column 1 of the table chosen by comparing
        /// sText with the three localized kind names. Text that matches none leaves the list empty.
        /// Length / 2 is the row count of a two-column table; for example, a 6-row table has Length
        /// 12. Only the source table is filtered for null rows, because its rows follow enum
        /// positions and skipped names leave gaps.
        /// </summary>
        private void LoadStatusValuesForType(
            System.Windows.Forms.ComboBox Control, 
            string sText)
            {
            Control.Items.Clear(); // clear choices
            if (sText == m_sWorkflowStatus)
                {
                for (int i = 0; i < WorkflowStatusValues.Length / 2; i++)
                    {
                    Control.Items.Add(WorkflowStatusValues[i, 1]);
                    } // for
                } // if Workflow Status
            else if (sText == m_sActionStatus)
                {
                for (int i = 0; i < ActionStatusValues.Length / 2; i++)
                    {
                    Control.Items.Add(ActionStatusValues[i, 1]);
                    } // for
                } // if Action Status
            else if (sText == m_sSourceStatus)
                {
                for (int i = 0; i < SourceStatusValues.Length / 2; i++)
                    {
                    if (SourceStatusValues[i, 1] != null)
                        {
                        Control.Items.Add(SourceStatusValues[i, 1]);
                        } // if row set
                    } // for
                } // if Source Status
            } // LoadStatusValuesForType()

        /// <summary>
        /// Sets the three localized kind names and offers them in the same order in all three
        /// choice lists. Adding items does not change a list's selection, so no value list is
        /// filled here.
        /// </summary>
        private void LoadStatusDropListChoices()
            {
            StatusChoiceDroplist1.Items.Clear();
            StatusChoiceDroplist2.Items.Clear();
            StatusChoiceDroplist3.Items.Clear();

            // Get content of these lists from localized resources
            m_sActionStatus = m_DialogResourceMgr.GetString("ActionStatus", m_CI);
            m_sSourceStatus = m_DialogResourceMgr.GetString("SourceStatus", m_CI);
            m_sWorkflowStatus = m_DialogResourceMgr.GetString("WorkflowStatus", m_CI);
            
            // Add the choices to the lists
            StatusChoiceDroplist1.Items.Add(m_sActionStatus);
            StatusChoiceDroplist1.Items.Add(m_sSourceStatus);
            StatusChoiceDroplist1.Items.Add(m_sWorkflowStatus);

            StatusChoiceDroplist2.Items.Add(m_sActionStatus);
            StatusChoiceDroplist2.Items.Add(m_sSourceStatus);
            StatusChoiceDroplist2.Items.Add(m_sWorkflowStatus);

            StatusChoiceDroplist3.Items.Add(m_sActionStatus);
            StatusChoiceDroplist3.Items.Add(m_sSourceStatus);
            StatusChoiceDroplist3.Items.Add(m_sWorkflowStatus);
            } // LoadStatusDropListChoices()

        /// <summary>
        /// Builds the code and label table for the retrieval order and lists the labels in table
        /// order, so each list index matches its table row. Index 0, the save file number, is the
        /// default until LoadSettings restores a saved choice.
        /// </summary>
        private void LoadRetrievalOrderValues()
            {
            RetrievalOrderDropList.Items.Clear();
            
            // Get content of these lists from localized resources
            string sSaveFileNumber = m_DialogResourceMgr.GetString("SaveFileNumber", m_CI);
            string sControlNumber = m_DialogResourceMgr.GetString("ControlNumber", m_CI);
            string sDateTimeAdded =m_DialogResourceMgr.GetString("DateTimeAdded", m_CI);
            string sName = m_DialogResourceMgr.GetString("Name", m_CI);
            string sTitle = m_DialogResourceMgr.GetString("Title", m_CI);
            string sCallNumber = m_DialogResourceMgr.GetString("CallNumber", m_CI);

            RetrievalOrderValues = new string[,]
                { { "SFNumber", sSaveFileNumber }
                , { "VELTARIX#", sControlNumber }
                , { "Date", sDateTimeAdded }
                , { "Name", sName }
                , { "Title", sTitle }
                , { "Call#", sCallNumber }
                };
            // Items are added in row order, so the default index 0 and SortOrder's label lookup
            // both refer to the SFNumber row.
            for (int i = 0; i < RetrievalOrderValues.Length / 2; ++i)
                {
                RetrievalOrderDropList.Items.Add(RetrievalOrderValues[i, 1]);
                } // for
            RetrievalOrderDropList.SelectedIndex = 0;
            } // LoadRetrievalOrderValues()

        /// <summary>
        /// Lists a label for each media-type enum name except the three skipped ones, after an
        /// [Any] entry. It records the code and label in LimitByFormatValues at the enum name's own
        /// position. Known names use localized labels, and Serials is shown under the
        /// ContinuingResources text; any other name is shown as it is. BuildQuery maps the chosen
        /// label back to the enum name as the format term.
        /// </summary>
        private void LoadLimitByFormatValues()
            {
            Utility.RecordMediaType enumRecordMediaType = new Utility.RecordMediaType();
            string sFormat = ""; // store type names here

            // Get array of media-type names
            string[] names = Enum.GetNames(enumRecordMediaType.GetType());
            int nLength = names.GetLength(0);
            LimitByFormatValues = new string[nLength - 2, 2];
            LimitByFormatDropList.Items.Clear();

            // Prime the pump with <Any>
            sFormat = m_DialogResourceMgr.GetString("[Any]", m_CI);
            LimitByFormatDropList.Items.Add(sFormat);
            // Sorting is switched on after [Any] is added, so each later item is inserted in
            // sorted order. BuildQuery's SelectedIndex > 0 test depends on [Any] still being at
            // index 0.
            LimitByFormatDropList.Sorted = true;

            for (int i = 0; i < nLength; ++i)
                {
                switch (names[i])
                    {
                    case "Unknown": // skip
                        sFormat = "";
                        break;

                    case "Books":
                        sFormat = m_DialogResourceMgr.GetString("Books", m_CI);
                        break;
                    case "ComputerFiles":
                        sFormat = m_DialogResourceMgr.GetString("ComputerFiles", m_CI);
                        break;
                    case "Maps":
                        sFormat = m_DialogResourceMgr.GetString("Maps", m_CI);
                        break;
                    case "MixedMaterials":
                        sFormat = m_DialogResourceMgr.GetString("MixedMaterials", m_CI);
                        break;
                    case "NameAuthority": // skip
                        sFormat = "";
                        break;
                    case "Scores":
                        sFormat = m_DialogResourceMgr.GetString("Scores", m_CI);
                        break;
                    case "Serials":
                        sFormat = m_DialogResourceMgr.GetString("ContinuingResources", m_CI);
                        break;
                    case "SoundRecordings":
                        sFormat = m_DialogResourceMgr.GetString("SoundRecordings", m_CI);
                        break;
                    case "SubjectAuthority": // skip
                        sFormat = "";
                        break;
                    case "VisualMaterials":
                        sFormat = m_DialogResourceMgr.GetString("VisualMaterials", m_CI);
                        break;

                    default: // other type
                        sFormat = names[i];
                        break;
                    } // switch

                // Skipped names leave their row null and add nothing to the list.
                if (sFormat != "")
                    {
                    LimitByFormatValues[i, 0] = names[i];
                    LimitByFormatValues[i, 1] = sFormat;
                    LimitByFormatDropList.Items.Add(sFormat);
                    } // if (sFormat != "")
                } // for testing each type
            } // LoadLimitByFormatValues()

        /// <summary>
        /// Builds the library table from the library-source enum, replacing the initial table, and
        /// lists each kept label after an [Any] entry. Both columns get the localized label, so
        /// GetSearchLabel in BuildQuery returns the shown text itself as the library term. eSCI is
        /// shown under the SCIPIO resource text, and eUnknown is skipped, leaving a null row.
        /// </summary>
        private void LoadLimitByLibraryValues()
            {
            Utility.LibrarySource enumLibrarySource = new Utility.LibrarySource();
            string sLibrary = ""; // store library codes here

            // Get array of libary source names
            string[] names = Enum.GetNames(enumLibrarySource.GetType());
            int nLength = names.GetLength(0);
            LimitByLibraryValues = new string[nLength, 2];
            LimitByLibraryDropList.Items.Clear();

            // Prime the pump with <Any>
            sLibrary = m_DialogResourceMgr.GetString("[Any]", m_CI);
            LimitByLibraryDropList.Items.Add(sLibrary);

            for (int i = 0; i < nLength; ++i)
                {
                switch (names[i])
                    {
                    case "eUnknown": // skip
                        sLibrary = "";
                        break;

                    case "eDLC":
                        sLibrary = m_DialogResourceMgr.GetString("DLC", m_CI);
                        break;
                    case "ePCC":
                        sLibrary = m_DialogResourceMgr.GetString("PCC", m_CI);
                        break;
                    case "eNLM":
                        sLibrary = m_DialogResourceMgr.GetString("NLM", m_CI);
                        break;
                    case "eGPO":
                        sLibrary = m_DialogResourceMgr.GetString("GPO", m_CI);
                        break;
                    case "eAGL":
                        sLibrary = m_DialogResourceMgr.GetString("AGL", m_CI);
                        break;
                    case "eUKM":
                        sLibrary = m_DialogResourceMgr.GetString("UKM", m_CI);
                        break;
                    case "eNLC":
                        sLibrary = m_DialogResourceMgr.GetString("NLC", m_CI);
                        break;
                    case "eSCI":
                        sLibrary = m_DialogResourceMgr.GetString("SCIPIO", m_CI);
                        break;

                    default: // other library
                        sLibrary = names[i];
                        break;
                    } // switch

                if (sLibrary != "")
                    {
                    LimitByLibraryValues[i, 0] = sLibrary;
                    LimitByLibraryValues[i, 1] = sLibrary;
                    LimitByLibraryDropList.Items.Add(sLibrary);
                    } // if (sLibrary != "")
                } // for testing each type
            } // LoadLimitByLibraryValues()

        /// <summary>
        /// Fills WorkflowStatusValues compactly from row 1, after a blank row 0. The four known
        /// statuses get localized labels, other names are shown as they are, and five names are
        /// skipped. The table has four fewer rows than the enum has names, and both counters stop
        /// at that size. Example: with 10 enum names the table has 6 rows, and rows 1 to 5 take the
        /// first five kept names among the first six enum names.
        /// </summary>
        private void LoadWorkflowStatusValues()
            {
            Utility.WorkflowStatus status = new Utility.WorkflowStatus();
            string sStatus = ""; // store names here

            // Get array of workflow-status names
            string[] names = Enum.GetNames(status.GetType());
            int nLength = names.GetLength(0);
            nLength = nLength - 4; // drop skipped statuses
            WorkflowStatusValues = new string[nLength, 2];

            // Prime the pump with <Any>
            WorkflowStatusValues[0, 0] = "";
            WorkflowStatusValues[0, 1] = "";

            int nEnum = 0;
            int nIndex = 1;
            // Stops when either the enum names within the table size are used up or the table is
            // full.
            while ((nEnum < nLength) && (nIndex < nLength))
                {
                switch (names[nEnum])
                    {
                    case "eCompleted":
                        WorkflowStatusValues[nIndex, 0] = names[nEnum];
                        sStatus = m_DialogResourceMgr.GetString("Completed", m_CI);
                        WorkflowStatusValues[nIndex, 1] = sStatus;
                        nIndex++; 
                        break;
                    case "eInProcess":
                        WorkflowStatusValues[nIndex, 0] = names[nEnum];
                        sStatus = m_DialogResourceMgr.GetString("InProcess", m_CI);
                        WorkflowStatusValues[nIndex, 1] = sStatus;
                        nIndex++; 
                        break;
                    case "eInReview":
                        WorkflowStatusValues[nIndex, 0] = names[nEnum];
                        sStatus = m_DialogResourceMgr.GetString("InReview", m_CI);
                        WorkflowStatusValues[nIndex, 1] = sStatus;
                        nIndex++; 
                        break;
                    case "eNew":
                        WorkflowStatusValues[nIndex, 0] = names[nEnum];
                        sStatus = m_DialogResourceMgr.GetString("New", m_CI);
                        WorkflowStatusValues[nIndex, 1] = sStatus;
                        nIndex++; 
                        break;

                    case "eBlankCell": // skip
                        break;
                    case "eNeedsDARecord": // skip
                        break;
                    case "eDARecordComplete": // skip
                        break;
                    case "eImported": // skip
                        break;
                    case "eComplete": // skip
                        break;

                    default: // other status
                        WorkflowStatusValues[nIndex, 0] = names[nEnum];
                        WorkflowStatusValues[nIndex, 1] = names[nEnum];
                        nIndex++; 
                        break;
                    } // switch
                ++nEnum;
                } // while (enum size and dropdown size not reached)
            } // LoadWorkflowStatusValues()

        /// <summary>
        /// Collects the recognized action statuses into a fixed 32-row table, compactly from row 1
        /// after a blank row 0. Each row keeps the enum name as its code with a localized label.
        /// Names without a case are skipped because the default clears sStatus. Example: if the
        /// third kept name is ExportReady, row 3 holds ExportReady and the text of the ExportReady
        /// resource.
        /// </summary>
        private void LoadActionStatusValues()
            {
            Utility.actionStatusEnum actionStatusEnum = new Utility.actionStatusEnum();
            
            // Get array of action-status names
            string[] names = Enum.GetNames(actionStatusEnum.GetType());
            int nLength = names.GetLength(0);
            // Fixed size: room for the blank row and 31 statuses, whatever the enum's length.
            ActionStatusValues = new string[32, 2];
            ActionStatusValues[0, 0] = ""; // prime the pump
            ActionStatusValues[0, 1] = "";

            string sStatus = ""; // store names here

            int nEnum = 0;
            int nIndex = 1;
            while (nEnum < nLength)
                {
                switch (names[nEnum])
                    {
                    case "DeleteHoldingsReady":
                        sStatus = m_DialogResourceMgr.GetString("DeleteHoldingsReady", m_CI);
                        break;
                    case "DeleteHoldingsCompleted":
                        sStatus = m_DialogResourceMgr.GetString("DeleteHoldingsCompleted", m_CI);
                        break;
                    case "DeleteHoldingsFailed":
                        sStatus = m_DialogResourceMgr.GetString("DeleteHoldingsFailed", m_CI);
                        break;
                    case "DeleteHoldingsNotSet":
                        sStatus = m_DialogResourceMgr.GetString("DeleteHoldingsNotSet", m_CI);
                        break;
                    case "ExportReady":
                        sStatus = m_DialogResourceMgr.GetString("ExportReady", m_CI);
                        break;
                    case "ExportCompleted":
                        sStatus = m_DialogResourceMgr.GetString("ExportCompleted", m_CI);
                        break;
                    case "ExportFailed":
                        sStatus = m_DialogResourceMgr.GetString("ExportFailed", m_CI);
                        break;
                    case "ExportNotSet":
                        sStatus = m_DialogResourceMgr.GetString("ExportNotSet", m_CI);
                        break;
                    case "LabelReady":
                        sStatus = m_DialogResourceMgr.GetString("LabelReady", m_CI);
                        break;
                    case "LabelCompleted":
                        sStatus = m_DialogResourceMgr.GetString("LabelCompleted", m_CI);
                        break;
                    case "LabelFailed":
                        sStatus = m_DialogResourceMgr.GetString("LabelFailed", m_CI);
                        break;
                    case "LabelNotSet":
                        sStatus = m_DialogResourceMgr.GetString("LabelNotSet", m_CI);
                        break;
                    case "ProduceReady":
                        sStatus = m_DialogResourceMgr.GetString("ProduceReady", m_CI);
                        break;
                    case "ProduceCompleted":
                        sStatus = m_DialogResourceMgr.GetString("ProduceCompleted", m_CI);
                        break;
                    case "ProduceFailed":
                        sStatus = m_DialogResourceMgr.GetString("ProduceFailed", m_CI);
                        break;
                    case "ProduceNotSet":
                        sStatus = m_DialogResourceMgr.GetString("ProduceNotSet", m_CI);
                        break;
                    case "ReplaceReady":
                        sStatus = m_DialogResourceMgr.GetString("ReplaceReady", m_CI);
                        break;
                    case "ReplaceCompleted":
                        sStatus = m_DialogResourceMgr.GetString("ReplaceCompleted", m_CI);
                        break;
                    case "ReplaceFailed":
                        sStatus = m_DialogResourceMgr.GetString("ReplaceFailed", m_CI);
                        break;
                    case "ReplaceNotSet":
                        sStatus = m_DialogResourceMgr.GetString("ReplaceNotSet", m_CI);
                        break;
                    case "UpdateHoldingsReady":
                        sStatus = m_DialogResourceMgr.GetString("UpdateHoldingsReady", m_CI);
                        break;
                    case "UpdateHoldingsCompleted":
                        sStatus = m_DialogResourceMgr.GetString("UpdateHoldingsCompleted", m_CI);
                        break;
                    case "UpdateHoldingsFailed":
                        sStatus = m_DialogResourceMgr.GetString("UpdateHoldingsFailed", m_CI);
                        break;
                    case "UpdateHoldingsNotSet":
                        sStatus = m_DialogResourceMgr.GetString("UpdateHoldingsNotSet", m_CI);
                        break;
                    case "ValidateReady":
                        sStatus = m_DialogResourceMgr.GetString("ValidateReady", m_CI);
                        break;
                    case "ValidateCompleted":
                        sStatus = m_DialogResourceMgr.GetString("ValidateCompleted", m_CI);
                        break;
                    case "ValidateFailed":
                        sStatus = m_DialogResourceMgr.GetString("ValidateFailed", m_CI);
                        break;
                    case "ValidateNotSet":
                        sStatus = m_DialogResourceMgr.GetString("ValidateNotSet", m_CI);
                        break;
                    case "SubmitReady":
                        sStatus = m_DialogResourceMgr.GetString("SubmitReady", m_CI);
                        break;
                    case "SubmitCompleted":
                        sStatus = m_DialogResourceMgr.GetString("SubmitCompleted", m_CI);
                        break;
                    case "SubmitFailed":
                        sStatus = m_DialogResourceMgr.GetString("SubmitFailed", m_CI);
                        break;
                    case "SubmitNotSet":
                        sStatus = m_DialogResourceMgr.GetString("SubmitNotSet", m_CI);
                        break;
                    default:
                        sStatus = "";
                        break;
                    } // switch
                // Only labelled names take a row, so nIndex counts the kept statuses plus the
                // blank row.
                if (sStatus != "")
                    {
                    ActionStatusValues[nIndex, 0] = names[nEnum];
                    ActionStatusValues[nIndex, 1] = sStatus;
                    nIndex++;
                    } // if (sStatus != "")
                ++nEnum;
                } // while (enum size not reached)
            } // LoadActionStatusValues()

        /// <summary>
        /// Builds SourceStatusValues with one row per enum name, at the name's own position. Known
        /// names get localized labels, others are shown as they are, and the two blank names leave
        /// their rows null. Row 0 is primed blank and stays blank only when the first enum name is
        /// one of the skipped ones; otherwise the loop overwrites it.
        /// </summary>
        private void LoadSourceStatusValues()
            {
            Utility.SourceStatus sourceStatus = new Utility.SourceStatus();
            string sStatus = ""; // store names here

            // Get array of source-status names
            string[] names = Enum.GetNames(sourceStatus.GetType());
            int nLength = names.GetLength(0);
            // Rows follow enum positions, so a skipped name leaves a null row rather than shifting
            // later rows up.
            SourceStatusValues = new string[nLength, 2];

            // Prime the pump with <Any>
            SourceStatusValues[0, 0] = "";
            SourceStatusValues[0, 1] = "";

            for (int i = 0; i < nLength; ++i)
                {
                switch (names[i])
                    {
                    case "eBlankCell": // skip
                        break;
                    case "eBlank": // skip
                        break;

                    case "eDerived":
                        SourceStatusValues[i, 0] = names[i];
                        sStatus = m_DialogResourceMgr.GetString("Derived", m_CI);
                        SourceStatusValues[i, 1] = sStatus;
                        break;
                    case "eExtracted":
                        SourceStatusValues[i, 0] = names[i];
                        sStatus = m_DialogResourceMgr.GetString("Extracted", m_CI);
                        SourceStatusValues[i, 1] = sStatus;
                        break;
                    case "eImported":
                        SourceStatusValues[i, 0] = names[i];
                        sStatus = m_DialogResourceMgr.GetString("Imported", m_CI);
                        SourceStatusValues[i, 1] = sStatus;
                        break;
                    case "eVELTARIX":
                        SourceStatusValues[i, 0] = names[i];
                        sStatus = m_DialogResourceMgr.GetString("VELTARIX", m_CI);
                        SourceStatusValues[i, 1] = sStatus;
                        break;
                    case "Pathfinder":
                        SourceStatusValues[i, 0] = names[i];
                        sStatus = m_DialogResourceMgr.GetString("Pathfinder", m_CI);
                        SourceStatusValues[i, 1] = sStatus;
                        break;
                    case "eWorkform":
                        SourceStatusValues[i, 0] = names[i];
                        sStatus = m_DialogResourceMgr.GetString("Workform", m_CI);
                        SourceStatusValues[i, 1] = sStatus;
                        break;

                    default: // other status
                        SourceStatusValues[i, 0] = names[i];
                        SourceStatusValues[i, 1] = names[i];
                        break;
                    } // switch
                } // for testing each type
            } // LoadSourceStatusValues()

        /// <summary>
        /// Builds SFIndexLabels with one row per search index enum name, the code in column 0 and
        /// the label in column 1. It offers the seven term indexes in enum order: all seven in the
        /// first list, and all but sf in the second. The other codes get labels only so that
        /// BuildQuery can find them, because they use the same resource keys BuildQuery and
        /// LoadStatusDropListChoices use. Those labels therefore map back to ws, as, ss, hl, ft, lb
        /// and dt.
        /// </summary>
        private void LoadIndexDropListValues()
            {
            // Add options to SearchIndexDropList (for Index 1 and Index 2)
            string sLabel = "";

            // The order of the enum names sets the order of both index lists, so LoadSettings'
            // default SelectedIndex 0 picks the first name offered in each.
            string[] sf_indexes = Enum.GetNames(typeof(DataLib.BibLocalFile.m_SearchIndexList));
            int nCount = sf_indexes.GetLength(0);
            IndexDroplist1.Items.Clear();
            IndexDroplist2.Items.Clear();
            SFIndexLabels = new string[nCount, 2];
            for (int i = 0; i < nCount; i++)
                {
                SFIndexLabels[i, 0] = sf_indexes[i];
                switch (sf_indexes[i])
                    {
                    case "sf":
                        sLabel = m_DialogResourceMgr.GetString("SaveFileNumber", m_CI);
                        IndexDroplist1.Items.Add(sLabel);
                        break;
                    case "an":
                        sLabel = m_DialogResourceMgr.GetString("VELTARIXControlNumber", m_CI);
                        IndexDroplist1.Items.Add(sLabel);
                        IndexDroplist2.Items.Add(sLabel);
                        break;
                    case "ti":
                        sLabel = m_DialogResourceMgr.GetString("Title", m_CI);
                        IndexDroplist1.Items.Add(sLabel);
                        IndexDroplist2.Items.Add(sLabel);
                        break;
                    case "nm":
                        sLabel = m_DialogResourceMgr.GetString("Name", m_CI);
                        IndexDroplist1.Items.Add(sLabel);
                        IndexDroplist2.Items.Add(sLabel);
                        break;
                    case "sn":
                        sLabel = m_DialogResourceMgr.GetString("StandardNumber", m_CI);
                        IndexDroplist1.Items.Add(sLabel);
                        IndexDroplist2.Items.Add(sLabel);
                        break;
                    case "cd":
                        sLabel = m_DialogResourceMgr.GetString("HoldingLibraryCode", m_CI);
                        IndexDroplist1.Items.Add(sLabel);
                        IndexDroplist2.Items.Add(sLabel);
                        break;
                    case "ms":
                        sLabel = m_DialogResourceMgr.GetString("MyStatus", m_CI);
                        IndexDroplist1.Items.Add(sLabel);
                        IndexDroplist2.Items.Add(sLabel);
                        break;

                    case "ws":
                        sLabel = m_DialogResourceMgr.GetString("WorkflowStatus", m_CI);
                        break;
                    case "as":
                        sLabel = m_DialogResourceMgr.GetString("ActionStatus", m_CI);
                        break;
                    case "ss":
                        sLabel = m_DialogResourceMgr.GetString("SourceStatus", m_CI);
                        break;
                    case "ft":
                        sLabel = m_DialogResourceMgr.GetString("Format", m_CI);
                        break;
                    case "lb":
                        sLabel = m_DialogResourceMgr.GetString("Library", m_CI);
                        break;
                    case "hl":
                        sLabel = m_DialogResourceMgr.GetString("Held", m_CI);
                        break;
                    case "dt":
                        sLabel = m_DialogResourceMgr.GetString("Date", m_CI);
                        break;
                    } // switch (sf_indexes[i])
                // Every enum name gets a row, whether or not it is offered in either list.
                SFIndexLabels[i, 1] = sLabel;
                } // for (int i = 0; i < nCount; i++)

            } // LoadIndexDropListValues()

        /// <summary>
        /// Sets the defaults, then overrides them with saved values from the SearchLocalMCSDlg
        /// section. The index, operator, status-kind and retrieval order choices and the retention
        /// flag are always restored. Status values and limits are restored only when retention is
        /// checked. It is called only on the first Load, after every list has been filled.
        /// </summary>
        private void LoadSettings()
            {
            // Index 1 of each operator list is the default joining operator, so each list needs at
            // least two entries from LoadOperatorValues.
            AndDroplist1.SelectedIndex = 1;
            AndDroplist2.SelectedIndex = 1;
            AndDroplist3.SelectedIndex = 1;
            IndexDroplist1.SelectedIndex = 0; // SF #
            IndexDroplist2.SelectedIndex = 0;

            LimitByHeldCheckBox.Checked = false;
            LimitByNotHeldCheckBox.Checked = false;
            LimitByFormatDropList.SelectedIndex = 0;
            LimitByLibraryDropList.SelectedIndex = 0;
            LimitByDateTextBox.Text = "";

            // Cleared first so that a missing RetainSearch setting means not retained. The
            // restored value gates the later restores of status values and limits.
            RetainSearchCheckbox.Checked = false;
            bool bCheck = false;
            if (m_App.m_DialogSettings.GetSetting(
                "SearchLocalMCSDlg", 
                "RetainSearch", ref bCheck))
                {
                RetainSearchCheckbox.Checked = bCheck;
                } // if (m_App.m_DialogSettings.GetSetting...

            // Set initial state for status fields
            int nPosition = StatusChoiceDroplist1.FindString(m_sWorkflowStatus,-1);
            if (nPosition > -1)
                {
                StatusChoiceDroplist1.SelectedIndex = nPosition;
                } // if (nPosition > -1)
            else
                {
                StatusChoiceDroplist1.SelectedIndex = 0; 
                } // else
            nPosition = StatusChoiceDroplist2.FindString(m_sActionStatus,-1);
            if (nPosition > -1)
                {
                StatusChoiceDroplist2.SelectedIndex = nPosition;
                } // if (nPosition > -1)
            else
                {
                StatusChoiceDroplist2.SelectedIndex = 0;
                } // else
            nPosition = StatusChoiceDroplist3.FindString(m_sSourceStatus,-1);
            if (nPosition > -1)
                {
                StatusChoiceDroplist3.SelectedIndex = nPosition;
                } // if (nPosition > -1)
            else
                {
                StatusChoiceDroplist3.SelectedIndex = 0;
                } // else

            // sItem is reset to null before each read and checked after it, so a read that
            // supplies nothing leaves the control unchanged.
            string sItem = null;
            m_App.m_DialogSettings.GetSetting(
                "SearchLocalMCSDlg", 
                "IndexDroplist1", ref sItem);
            if (sItem != null)
                {
                IndexDroplist1.Text = sItem;
                }
            sItem = null;
            m_App.m_DialogSettings.GetSetting(
                "SearchLocalMCSDlg", 
                "IndexDroplist2", ref sItem);
            if (sItem != null)
                {
                IndexDroplist2.Text = sItem;
                }
            sItem = null;
            m_App.m_DialogSettings.GetSetting(
                "SearchLocalMCSDlg", 
                "AndDroplist1", ref sItem);
            if (sItem != null)
                {
                AndDroplist1.Text = sItem;
                }
            sItem = null;
            m_App.m_DialogSettings.GetSetting(
                "SearchLocalMCSDlg", 
                "AndDroplist2", ref sItem);
            if (sItem != null)
                {
                AndDroplist2.Text = sItem;
                }
            sItem = null;
            m_App.m_DialogSettings.GetSetting(
                "SearchLocalMCSDlg", 
                "AndDroplist3", ref sItem);
            if (sItem != null)
                {
                AndDroplist3.Text = sItem;
                }

            sItem = null;
            m_App.m_DialogSettings.GetSetting(
                "SearchLocalMCSDlg", 
                "StatusChoiceDroplist1", ref sItem);
            if (sItem != null)
                {
                // Restoring the kind may not change the selected index, so the value list is
                // filled explicitly here rather than relying on the handler to do it.
                StatusChoiceDroplist1.Text = sItem;
                if (m_bLoadDropLists)
                    {
                    LoadStatusValuesForType(StatusValueDroplist1, StatusChoiceDroplist1.Text);
                    } // if (m_bLoadDropLists)
                } // if (sItem != null)
            sItem = null;
            m_App.m_DialogSettings.GetSetting(
                "SearchLocalMCSDlg", 
                "StatusChoiceDroplist2", ref sItem);
            if (sItem != null)
                {
                StatusChoiceDroplist2.Text = sItem;
                if (m_bLoadDropLists)
                    {
                    LoadStatusValuesForType(StatusValueDroplist2, StatusChoiceDroplist2.Text);
                    } // if (m_bLoadDropLists)
                } // if (sItem != null)
            sItem = null;
            m_App.m_DialogSettings.GetSetting(
                "SearchLocalMCSDlg", 
                "StatusChoiceDroplist3", ref sItem);
            if (sItem != null)
                {
                StatusChoiceDroplist3.Text = sItem;
                if (m_bLoadDropLists)
                    {
                    LoadStatusValuesForType(StatusValueDroplist3, StatusChoiceDroplist3.Text);
                    } // if (bLoadDropLists)
                } // if (sItem != null)

            sItem = null;
            m_App.m_DialogSettings.GetSetting(
                "SearchLocalMCSDlg", 
                "StatusValueDroplist1", ref sItem);
            // Saved status values are applied only while retention is checked.
            if (sItem != null && RetainSearchCheckbox.Checked)
                {
                StatusValueDroplist1.Text = sItem;
                }
            sItem = null;
            m_App.m_DialogSettings.GetSetting(
                "SearchLocalMCSDlg", 
                "StatusValueDroplist2", ref sItem);
            if (sItem != null && RetainSearchCheckbox.Checked)
                {
                StatusValueDroplist2.Text = sItem;
                }
            sItem = null;
            m_App.m_DialogSettings.GetSetting(
                "SearchLocalMCSDlg", 
                "StatusValueDroplist3", ref sItem);
            if (sItem != null && RetainSearchCheckbox.Checked)
                {
                StatusValueDroplist3.Text = sItem;
                }

            bCheck = false;
            // GetSetting's return value marks whether a stored flag was found. The held and
            // not-held boxes are restored only when the flag was found and retention is checked.
            if (m_App.m_DialogSettings.GetSetting(
                "SearchLocalMCSDlg", 
                "LimitByHeldCheckBox", ref bCheck) && RetainSearchCheckbox.Checked)
                {
                LimitByHeldCheckBox.Checked = bCheck;
                }
            bCheck = false;
            if (m_App.m_DialogSettings.GetSetting(
                "SearchLocalMCSDlg", 
                "LimitByNotHeldCheckBox", ref bCheck) && RetainSearchCheckbox.Checked)
                {
                LimitByNotHeldCheckBox.Checked = bCheck;
                }
            sItem = null;
            m_App.m_DialogSettings.GetSetting(
                "SearchLocalMCSDlg", 
                "LimitByFormatDropList", ref sItem);
            if (sItem != null && RetainSearchCheckbox.Checked)
                {
                LimitByFormatDropList.Text = sItem;
                }
            sItem = null;
            m_App.m_DialogSettings.GetSetting(
                "SearchLocalMCSDlg",
                "LimitByLibraryDropList", ref sItem);
            if (sItem != null && RetainSearchCheckbox.Checked)
                {
                LimitByLibraryDropList.Text = sItem;
                }
            sItem = null;
            m_App.m_DialogSettings.GetSetting(
                "SearchLocalMCSDlg",
                "LimitByDateTextBox", ref sItem);
            if (sItem != null && RetainSearchCheckbox.Checked)
                {
                LimitByDateTextBox.Text = sItem;
                }
            sItem = null;
            // The retrieval order is restored whether or not retention is checked.
            if (m_App.m_DialogSettings.GetSetting(
                "SearchLocalMCSDlg",
                "RetrievalOrderDropList", ref sItem))
                {
                if (sItem != null)
                    {
                    RetrievalOrderDropList.Text = sItem;
                    } // if (sItem != null)
                } // if (m_App.m_DialogSettings.GetSetting...
            } // LoadSettings()
        #endregion
        #region Event Handlers

        /// <summary>
        /// Runs before the handler that sets the OK result. On a valid query it adds each box's
        /// text to its history, writes both histories under the keys Load reads, and saves the
        /// settings. On failure it only clears m_bCanClose, so SearchLocalMCSDlg_Closing cancels
        /// the close that the OK result then starts. The dialog stays open with the message
        /// BuildQuery already showed.
        /// </summary>
        private void IDOK_Click(object sender, System.EventArgs e)
            {
            // BuildQuery returns false only when the numeric check fails.
            if (BuildQuery()) // no interference with terms entered
                {
                // Save the strings from the combo boxes
                SearchCommon.AddQueryToRetainList(
                    SearchComboBox1, 
                    SearchComboBox1.Text, 
                    MaxQueriesInComboBox);
                SearchCommon.SerializeListOfQueries(
                    m_App.m_DialogSettings, 
                    SearchComboBox1, 
                    "SearchLocalMCS1Queries", 
                    MaxQueriesInComboBox);
                // Save the strings from the combo boxes
                SearchCommon.AddQueryToRetainList(
                    SearchComboBox2, 
                    SearchComboBox2.Text, 
                    MaxQueriesInComboBox);
                SearchCommon.SerializeListOfQueries(
                    m_App.m_DialogSettings, 
                    SearchComboBox2, 
                    "SearchLocalMCS2Queries", 
                    MaxQueriesInComboBox);
                // Settings are saved only after a valid query, so a cancelled or rejected dialog
                // keeps the choices saved previously.
                SaveSettings();
                } // if (BuildQuery())
            else
                {
                m_bCanClose = false; // invalid search, don't close
                } // else
            } // IDOK_Click()

        /// <summary>
        /// Maps the shown status value back to its code, using the table for the chosen kind; for
        /// example, an action status label maps back to its enum name. It returns an empty string
        /// when the kind matches none of the three names.
        /// </summary>
        private string GetValueForStatusLabel(
            System.Windows.Forms.ComboBox StatusControl, 
            System.Windows.Forms.ComboBox ValueControl)
            {
            string sValue = "";

            if (StatusControl.Text == m_sWorkflowStatus)
                {
                sValue = SearchCommon.GetSearchLabel(ValueControl.Text, WorkflowStatusValues);
                } // m_sWorkflowStatus
            else if (StatusControl.Text == m_sActionStatus)
                {
                sValue = SearchCommon.GetSearchLabel(ValueControl.Text, ActionStatusValues);
                } // m_sActionStatus
            else if (StatusControl.Text == m_sSourceStatus)
                {
                sValue = SearchCommon.GetSearchLabel(ValueControl.Text, SourceStatusValues);
                } // m_sSourceStatus

            return sValue;
            } // GetValueForStatusLabel()

        /// <summary>
        /// Checks term 1 against the an and sf indexes, and term 2 only against an, since the
        /// second index list has no sf entry. An an term may also be empty or the word new in any
        /// letter case, and an sf term may be empty. Example: the an index with the term New passes
        /// without a numeric test. Both terms are checked, and the last failing box gets focus.
        /// </summary>
        private bool ValidateNumericQueries()
            {
            bool bValid = true;

            // If Index 1 is VELTARIX or SF number, make sure number is numeric
            string sIndex = SearchCommon.GetSearchLabel(IndexDroplist1.Text, SFIndexLabels);
            string sQuery = SearchComboBox1.Text.Trim().ToLower();
            if (sIndex == "an" && sQuery != "new" && sQuery != "" && !Utility.IsNumeric(sQuery))
                {
                bValid = false;
                this.ActiveControl = SearchComboBox1;
                } // if Invalid
            if (sIndex == "sf" && sQuery != "" && !Utility.IsNumeric(sQuery))
                {
                bValid = false;
                this.ActiveControl = SearchComboBox1;
                } // if Invalid

            // Repeat for Index 2, because it could also be VELTARIX
            sIndex = SearchCommon.GetSearchLabel(IndexDroplist2.Text, SFIndexLabels);
            sQuery = SearchComboBox2.Text.Trim().ToLower();
            if (sIndex == "an" && sQuery != "new" && sQuery != "" && !Utility.IsNumeric(sQuery))
                {
                bValid = false;
                this.ActiveControl = SearchComboBox2;
                } // if Invalid

            return bValid;
            } // ValidateNumericQueries()

        /// <summary>
        /// Counts the criteria first, so the three arrays have one slot per criterion, then fills
        /// them in a fixed order: term 1, term 2, status 1 to 3, held, not held, format, library,
        /// date. The first criterion filled gets a null operator. Term 2 is joined with the first
        /// operator list, status 2 and 3 with the second and third lists, and status 1 and every
        /// limit with AND. An empty query returns true with empty arrays.
        /// </summary>
        private bool BuildQuery()
            {
            bool bIsValid = true;

            int nNumActions = 0;

            string sOpLcOr = m_DialogResourceMgr.GetString("OR", m_CI);
            string sOpLcAnd = m_DialogResourceMgr.GetString("AND", m_CI);
            // The AND operator in the form the operator table uses, applied to status 1 and to all
            // limits.
            string sOpLabelLcAnd = SearchCommon.GetOperatorLabel(OperatorLabels, sOpLcAnd);

            // Check to see if numeric query for SF # is actually numeric
            if (!ValidateNumericQueries())
                {
                // The message comes from the message strings resource. No arrays are built, so the
                // properties keep their previous values.
                string sMsg = m_MessageStringsResourceMgr.GetString(
                    "LFSearchBadNumeric",m_CI);
                MessageBox.Show(this, sMsg, Client.app.AppName);
                return false;
                } // if (!ValidateNumericQueries())

            // Count number of actions to take--these become the array sizes
            if (SearchComboBox1.Text.Trim() != "")
                {
                ++nNumActions;
                }
            if (SearchComboBox2.Text.Trim() != "")
                {
                ++nNumActions;
                }
            if (StatusValueDroplist1.Text != "")
                {
                ++nNumActions;
                }
            if (StatusValueDroplist2.Text != "")
                {
                ++nNumActions;
                }
            if (StatusValueDroplist3.Text != "")
                {
                ++nNumActions;
                }
            // Held and not held count as one criterion only when exactly one of them is checked;
            // both or neither adds nothing.
            if (LimitByHeldCheckBox.Checked && !LimitByNotHeldCheckBox.Checked)
                {
                ++nNumActions;
                }
            if (!LimitByHeldCheckBox.Checked && LimitByNotHeldCheckBox.Checked)
                {
                ++nNumActions;
                }
            // Index 0 of the format and library lists is the [Any] entry, so only a later index
            // counts.
            if (LimitByFormatDropList.SelectedIndex > 0)
                {
                ++nNumActions;
                }
            if (LimitByLibraryDropList.SelectedIndex > 0)
                {
                ++nNumActions;
                }
            // Any date text counts, even spaces, because it is not trimmed as the term boxes are.
            if (LimitByDateTextBox.Text != "")
                {
                ++nNumActions;
                }
            // The arrays are replaced even when empty, so results from an earlier OK never carry
            // over into this one.
            m_IndexList = new string[nNumActions];
            m_TermList = new string[nNumActions];
            m_OperatorList = new string[nNumActions];
            if (nNumActions > 0)
                {
                int nIndex = 0; // Track position in arrays

                // Submit Index 1 and Term 1
                if (SearchComboBox1.Text.Trim() != "" && nNumActions > nIndex)
                    {
                    // Each block also checks nNumActions > nIndex so it never writes past the
                    // counted size. Its main condition matches the one used when counting.
                    m_IndexList[nIndex] = 
                        SearchCommon.GetSearchLabel(IndexDroplist1.Text, SFIndexLabels);
                    m_TermList[nIndex] = SearchComboBox1.Text.Trim();
                    m_OperatorList[nIndex] = null; // No operator associated with first item
                    ++nIndex;
                    } // if term not empty
                // Submit Index 2 and Term 2
                if (SearchComboBox2.Text.Trim() != "" && nNumActions > nIndex)
                    {
                    m_IndexList[nIndex] = 
                        SearchCommon.GetSearchLabel(IndexDroplist2.Text, SFIndexLabels);
                    m_TermList[nIndex] = SearchComboBox2.Text.Trim();
                    // Term 2 becomes the first criterion when term 1 is blank, and then it takes
                    // no operator.
                    if (nIndex == 0)
                        {
                        m_OperatorList[nIndex] = null; // first item
                        } // nIndex == 0
                    else
                        {
                        m_OperatorList[nIndex] =
                            SearchCommon.GetOperatorLabel(OperatorLabels, AndDroplist1.Text);
                        } // else
                    ++nIndex;
                    } // if term not empty
                // Submit Status 1 and Value 1
                if (StatusValueDroplist1.Text != "" && nNumActions > nIndex)
                    {
                    // The kind's label maps to ws, as or ss in SFIndexLabels because both lists
                    // use the same resource strings. GetValueForStatusLabel maps the value to its
                    // code.
                    m_IndexList[nIndex] = 
                        SearchCommon.GetSearchLabel(StatusChoiceDroplist1.Text, SFIndexLabels);
                    m_TermList[nIndex] = GetValueForStatusLabel(StatusChoiceDroplist1, StatusValueDroplist1);

                    if (nIndex == 0)
                        {
                        m_OperatorList[nIndex] = null; // first item
                        } // nIndex == 0
                    else
                        {
                        // Status 1 has no operator list of its own, so it is always joined with
                        // AND.
                        m_OperatorList[nIndex] = sOpLabelLcAnd;
                        } // else

                    ++nIndex;
                    } // if StatusValueDroplist1

                // Submit Status 2 and Value 2
                if (StatusValueDroplist2.Text != "" && nNumActions > nIndex)
                    {
                    m_IndexList[nIndex] = 
                        SearchCommon.GetSearchLabel(StatusChoiceDroplist2.Text, SFIndexLabels);
                    m_TermList[nIndex] = GetValueForStatusLabel(StatusChoiceDroplist2, StatusValueDroplist2);

                    if (nIndex == 0)
                        {
                        m_OperatorList[nIndex] = null; // first item
                        } // nIndex == 0
                    else
                        {
                        m_OperatorList[nIndex] =
                            SearchCommon.GetOperatorLabel(OperatorLabels, AndDroplist2.Text);
                        } // else

                    ++nIndex;
                    } // if term not empty

                // Submit Status 3 and Value 3
                if (StatusValueDroplist3.Text != "" && nNumActions > nIndex)
                    {
                    m_IndexList[nIndex] =
                        SearchCommon.GetSearchLabel(StatusChoiceDroplist3.Text, SFIndexLabels);
                    m_TermList[nIndex] = GetValueForStatusLabel(StatusChoiceDroplist3, StatusValueDroplist3);
                    if (nIndex == 0)
                        {
                        m_OperatorList[nIndex] = null; // first item
                        } // nIndex == 0
                    else
                        {
                        m_OperatorList[nIndex] =
                            SearchCommon.GetOperatorLabel(OperatorLabels, AndDroplist3.Text);
                        } // else

                    ++nIndex;
                    } // if term not empty

                // Limit by Held items
                string sHeld = m_DialogResourceMgr.GetString("Held", m_CI);
                // The term is the literal text true. The index comes from looking up the localized
                // Held label, which LoadIndexDropListValues paired with hl.
                if (LimitByHeldCheckBox.Checked && !LimitByNotHeldCheckBox.Checked && nNumActions > nIndex)
                    {
                    m_IndexList[nIndex] = SearchCommon.GetSearchLabel(sHeld, SFIndexLabels);
                    m_TermList[nIndex] = "true";
                    if (nIndex == 0)
                        {
                        m_OperatorList[nIndex] = null; // first item
                        } // nIndex == 0
                    else
                        {
                        m_OperatorList[nIndex] = sOpLabelLcAnd;
                        } // else
                    ++nIndex;
                    } // if term not empty
                // Not held adds the literal term false, under the same rules as held.
                if (LimitByNotHeldCheckBox.Checked && !LimitByHeldCheckBox.Checked && nNumActions > nIndex)
                    {
                    m_IndexList[nIndex] = SearchCommon.GetSearchLabel(sHeld, SFIndexLabels);
                    m_TermList[nIndex] = "false";
                    if (nIndex == 0)
                        {
                        m_OperatorList[nIndex] = null; // first item
                        } // nIndex == 0
                    else
                        {
                        m_OperatorList[nIndex] = sOpLabelLcAnd;
                        } // else
                    ++nIndex;
                    } // if term not empty

                // Limit by Format
                if (LimitByFormatDropList.SelectedIndex > 0 && nNumActions > nIndex)
                    {
                    string sFormat = m_DialogResourceMgr.GetString("Format", m_CI);
                    m_IndexList[nIndex] = SearchCommon.GetSearchLabel(sFormat, SFIndexLabels);
                    // The format term is the media-type enum name for the chosen label.
                    m_TermList[nIndex] = SearchCommon.GetSearchLabel(LimitByFormatDropList.Text, LimitByFormatValues);
                    if (nIndex == 0)
                        {
                        m_OperatorList[nIndex] = null; // first item
                        } // nIndex == 0
                    else
                        {
                        m_OperatorList[nIndex] = sOpLabelLcAnd;
                        } // else
                    ++nIndex;
                    } // if LimitByFormat...

                // Limit by Library
                if (LimitByLibraryDropList.SelectedIndex > 0 && nNumActions > nIndex)
                    {
                    string sLibrary = m_DialogResourceMgr.GetString("Library", m_CI);
                    m_IndexList[nIndex] = SearchCommon.GetSearchLabel(sLibrary, SFIndexLabels);
                    // The library term equals the shown label, since both columns of
                    // LimitByLibraryValues hold it.
                    m_TermList[nIndex] = SearchCommon.GetSearchLabel(LimitByLibraryDropList.Text, LimitByLibraryValues);
                    if (nIndex == 0)
                        {
                        m_OperatorList[nIndex] = null; // first item
                        } // nIndex == 0
                    else
                        {
                        m_OperatorList[nIndex] = sOpLabelLcAnd;
                        } // else
                    ++nIndex;
                    } // if LimitByLibraryContains...

                // Limit by Date
                if (LimitByDateTextBox.Text != "" && nNumActions > nIndex)
                    {
                    string sLibrary = m_DialogResourceMgr.GetString("Date", m_CI);
                    m_IndexList[nIndex] = SearchCommon.GetSearchLabel(sLibrary, SFIndexLabels);
                    // The date term is passed exactly as typed.
                    m_TermList[nIndex] = LimitByDateTextBox.Text;
                    if (nIndex == 0)
                        {
                        m_OperatorList[nIndex] = null; // first item
                        } // nIndex == 0
                    else
                        {
                        m_OperatorList[nIndex] = sOpLabelLcAnd;
                        } // else
                    ++nIndex;
                    } // if LimitByDateTextBox...

                // Example: a term 1 in the nm index, a status 1 value and a chosen format give
                // three entries with operators null, AND, AND. FixUpOperatorList reduces those
                // operators to AND, AND.
                FixUpOperatorList(); // clean up the operator array
                } // if (nNumActions > 0)

            return bIsValid;
            } // BuildQuery()

        /// <summary>
        /// Removes the null operator of the first criterion so the list holds only the operators
        /// between criteria. A single null entry becomes an empty array. A longer list whose first
        /// entry is null is copied, without its null entries, into an array one shorter. Example:
        /// null, AND, OR becomes AND, OR. BuildQuery always leaves the first entry null, so a
        /// non-empty list always shrinks by one.
        /// </summary>
        private void FixUpOperatorList()
            {
            // See about resizing the operator array because the query builder
            // puts null entries into it, which blocks off the query
            int nOpListSize = m_OperatorList.Length;
            if (m_OperatorList.Length == 1 && m_OperatorList[0] == null)
                {
                m_OperatorList = new string[0];
                }
            if (m_OperatorList.Length > 1 && m_OperatorList[0] == null)
                {
                string[] sTempArray = new string[nOpListSize - 1];
                int i = 0;
                int j = 0;
                while (i < nOpListSize)
                    {
                    if (m_OperatorList[i] != null)
                        {
                        sTempArray[j] = m_OperatorList[i];
                        ++j;
                        } // if null operator test
                    ++i;
                    } // while
                m_OperatorList = sTempArray;
                } // if 
            } // FixUpOperatorList()

        /// <summary>
        /// Refills value list 1 for the newly chosen kind and selects its first item in sorted
        /// order. It also runs when LoadSettings sets the default kind.
        /// </summary>
        private void StatusChoiceDroplist1_SelectedIndexChanged(object sender, System.EventArgs e)
            {
            LoadStatusValuesForType(StatusValueDroplist1, StatusChoiceDroplist1.Text);
            StatusValueDroplist1.SelectedIndex = 0;
            } // StatusChoiceDroplist1_SelectedIndexChanged()

        /// <summary>
        /// Same as the handler for the first status pair, for status choice 2 and its value list.
        /// </summary>
        private void StatusChoiceDroplist2_SelectedIndexChanged(object sender, System.EventArgs e)
            {
            LoadStatusValuesForType(StatusValueDroplist2, StatusChoiceDroplist2.Text);
            StatusValueDroplist2.SelectedIndex = 0;
            } // StatusChoiceDroplist2_SelectedIndexChanged()

        /// <summary>
        /// Same as the handler for the first status pair, for status choice 3 and its value list.
        /// </summary>
        private void StatusChoiceDroplist3_SelectedIndexChanged(object sender, System.EventArgs e)
            {
            LoadStatusValuesForType(StatusValueDroplist3, StatusChoiceDroplist3.Text);
            StatusValueDroplist3.SelectedIndex = 0;
            } // StatusChoiceDroplist3_SelectedIndexChanged()

        /// <summary>
        /// Clears the terms and resets the status values, the format, library and date limits, and
        /// both held boxes to their first or empty state. Index, operator and status-kind choices
        /// are left as they are, and focus returns to the first term box.
        /// </summary>
        private void ClearSearchButton_Click(object sender, System.EventArgs e)
            {
            SearchComboBox1.Text = "";
            SearchComboBox2.Text = "";
            StatusValueDroplist1.SelectedIndex = 0;
            StatusValueDroplist2.SelectedIndex = 0;
            StatusValueDroplist3.SelectedIndex = 0;
            LimitByFormatDropList.SelectedIndex = 0;
            LimitByLibraryDropList.SelectedIndex = 0;
            LimitByDateTextBox.Text = "";
            LimitByHeldCheckBox.Checked = false; 
            LimitByNotHeldCheckBox.Checked = false; 
            SearchComboBox1.Focus();
            } // ClearSearchButton_Click()

        /// <summary>
        /// Records which query box was entered last; both term boxes share this handler.
        /// </summary>
        private void QueryComboBox_Enter(object sender, System.EventArgs e)
            {
            // Save for ALA entry
            m_ComboBoxFocus = (ComboBox)sender;
            } // QueryComboBox_Enter()

        /// <summary>
        /// Shared by the click, text and selection events of both term boxes to track the caret
        /// position.
        /// </summary>
        private void SetComboBoxInsertionPoint(object sender, System.EventArgs e)
            {
            m_nInsertionPoint = ((ComboBox) sender).SelectionStart;
            } // SetComboBoxInsertionPoint()

        /// <summary>
        /// KeyDown fires before the key changes the text, so this records the caret before typing;
        /// TextChanged then updates it afterwards.
        /// </summary>
        private void ComboBox_KeyDown(object sender, KeyEventArgs e)
            {
            m_nInsertionPoint = ((ComboBox) sender).SelectionStart;
            } // ComboBox_KeyDown()

        /// <summary>
        /// Opens ALACharacterSelection modally as a form owned by this dialog, passing the assembly
        /// path, the last entered query box, its caret position and the profile settings. Focus
        /// then returns to that box.
        /// </summary>
        private void ALAEntry_Click(object sender, System.EventArgs e)
            {
            string sAsmLocation = Assembly.GetExecutingAssembly().Location;
            UtilityLib.ALACharacterSelection alaSelectWin = 
                new ALACharacterSelection(
                sAsmLocation, m_ComboBoxFocus, m_nInsertionPoint, this, AppDesktop.m_ProfileSettings);
            this.AddOwnedForm(alaSelectWin);
            alaSelectWin.ShowDialog();
            m_ComboBoxFocus.Focus();
            } // ALAEntry_Click()

        /// <summary>
        /// One-shot veto: when IDOK_Click has rejected the query, this cancels the close and
        /// re-arms the flag, so the next close, such as Cancel, goes through.
        /// </summary>
        private void SearchLocalMCSDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
            {
            if (!m_bCanClose)
                {
                m_bCanClose = true;
                e.Cancel = true;
                } // if (!m_bCanClose)
            } // SearchLocalMCSDlg_Closing()

        /// <summary>
        /// Any selection change marks the file choice as changed for SetAsDefaultLocalFile. Load
        /// clears the mark after its own selection in LoadLocalFileNames.
        /// </summary>
        private void LocalFilesDropList_SelectedIndexChanged(object sender, System.EventArgs e)
            {
            m_bChangedFiles = true;
            }

        #endregion
        }
    } // namespace  Connex
