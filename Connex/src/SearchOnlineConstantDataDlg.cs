/*
 * A modal dialog that collects up to two search terms, each tied to an index chosen from a drop
 * list and joined by an operator, and turns them into a term table for a constant-data search. On
 * load it fills the index and operator lists from schema enum names with localized labels. It also
 * restores the last index and operator choices, the retain flag and the recent-query histories
 * from the application's dialog settings. On OK it saves those choices and histories; BuildQuery
 * then maps the shown labels back to enum names through GetLabel and always appends a final term
 * that limits the search to the user's institution code. The ALA entry button opens a character
 * picker that inserts into whichever query box last had focus, at the caret position tracked by
 * the focus and selection handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Globalization;
using System.Text;
using System.Web;

using UtilityLib;
using DataLib;

namespace Connex {
    internal class SearchOnlineConstantDataDlg : System.Windows.Forms.Form {
        protected System.Windows.Forms.Button IDHELP;

        protected System.Windows.Forms.Button IDCANCEL;

        protected System.Windows.Forms.Button IDOK;

        private System.Windows.Forms.Label SearchLabel;

        private System.Windows.Forms.Label InLabel;

        private System.Windows.Forms.Panel panel1;

        private System.Windows.Forms.Label HeaderLabel;

        private System.Windows.Forms.ComboBox SearchQueryComboBox1;

        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Passed to both the load and the serialize calls, so the stored history and the list
        /// shown in each query box are capped at the same length.
        /// </summary>
        private const int MaxQueriesInComboBox = 10;  // Size of deserialized list of queries stored in the control

        internal System.Windows.Forms.ComboBox AndDropList1;

        private System.Windows.Forms.ComboBox IndexDropList1;

        private System.Windows.Forms.ComboBox SearchQueryComboBox2;

        internal System.Windows.Forms.ComboBox IndexDropList2;

        /// <summary>
        /// Rows of [index name, term text, operator name]. Only BuildQuery sets this, and only from
        /// IDOK_Click, so TermList returns null if the dialog is cancelled.
        /// </summary>
        private string[,] m_saSearchTermList = null;

        protected System.Windows.Forms.Button ClearSearchButton;

        internal System.Windows.Forms.CheckBox RetainSearchCheckbox;

        protected System.Windows.Forms.Button ALAEntry;

        /// <summary>
        /// Set by QueryComboBox_Enter; ALAEntry_Click uses it as the box that receives the picked
        /// character and gets focus back afterwards.
        /// </summary>
        private System.Windows.Forms.ComboBox m_ComboBoxFocus = null;

        /// <summary>
        /// Caret position in the last edited query box, refreshed on text change, selection change,
        /// click and key down.
        /// </summary>
        private int m_nInsertionPoint = 0;

        private System.Windows.Forms.Panel panel2;

        /// <summary>
        /// Culture for every resource lookup. It is static, so each new instance's constructor
        /// overwrites it for all instances.
        /// </summary>
        private static CultureInfo CI;

        /// <summary>
        /// Static and recreated on every Load. It must exist before the list loaders and BuildQuery
        /// run, because all of them read labels from it.
        /// </summary>
        private static ResourceManager m_DialogResourceMgr = null;

        /// <summary>
        /// Pairs of [enum name, display label] for the index lists. The row for the skipped "in"
        /// entry stays null, so array rows do not line up with list item positions.
        /// </summary>
        private string[,] m_IndexLabels = null;

        /// <summary>
        /// Pairs of [enum name, display label] for the operator list. For enum names without a
        /// localized label, column 1 stays null.
        /// </summary>
        private string[,] m_OperatorLabels = null;

        private AppDesktop m_App;

        private System.ComponentModel.Container components = null;

        public SearchOnlineConstantDataDlg(AppDesktop parentForm)
        {
            InitializeComponent();

            m_App = parentForm;
            CI = AppDesktop.m_ci;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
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
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchOnlineConstantDataDlg));
            this.IDHELP = new System.Windows.Forms.Button();
            this.IDCANCEL = new System.Windows.Forms.Button();
            this.IDOK = new System.Windows.Forms.Button();
            this.SearchQueryComboBox1 = new System.Windows.Forms.ComboBox();
            this.IndexDropList1 = new System.Windows.Forms.ComboBox();
            this.SearchLabel = new System.Windows.Forms.Label();
            this.InLabel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ClearSearchButton = new System.Windows.Forms.Button();
            this.ALAEntry = new System.Windows.Forms.Button();
            this.RetainSearchCheckbox = new System.Windows.Forms.CheckBox();
            this.HeaderLabel = new System.Windows.Forms.Label();
            this.SearchQueryComboBox2 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.IndexDropList2 = new System.Windows.Forms.ComboBox();
            this.AndDropList1 = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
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
            // IDOK
            // 
            resources.ApplyResources(this.IDOK, "IDOK");
            this.IDOK.Cursor = System.Windows.Forms.Cursors.Default;
            this.IDOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.IDOK.Name = "IDOK";
            this.IDOK.Click += new System.EventHandler(this.IDOK_Click);
            // 
            // SearchQueryComboBox1
            // 
            resources.ApplyResources(this.SearchQueryComboBox1, "SearchQueryComboBox1");
            this.SearchQueryComboBox1.Name = "SearchQueryComboBox1";
            this.SearchQueryComboBox1.SelectedIndexChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
            this.SearchQueryComboBox1.TextChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
            this.SearchQueryComboBox1.Click += new System.EventHandler(this.SetComboBoxInsertionPoint);
            this.SearchQueryComboBox1.Enter += new System.EventHandler(this.QueryComboBox_Enter);
            this.SearchQueryComboBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyDown);
            // 
            // IndexDropList1
            // 
            this.IndexDropList1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.IndexDropList1, "IndexDropList1");
            this.IndexDropList1.Name = "IndexDropList1";
            // 
            // SearchLabel
            // 
            resources.ApplyResources(this.SearchLabel, "SearchLabel");
            this.SearchLabel.Name = "SearchLabel";
            // 
            // InLabel
            // 
            resources.ApplyResources(this.InLabel, "InLabel");
            this.InLabel.Name = "InLabel";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.IDHELP);
            this.panel1.Controls.Add(this.IDCANCEL);
            this.panel1.Controls.Add(this.IDOK);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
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
            // HeaderLabel
            // 
            resources.ApplyResources(this.HeaderLabel, "HeaderLabel");
            this.HeaderLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.HeaderLabel.Name = "HeaderLabel";
            // 
            // SearchQueryComboBox2
            // 
            resources.ApplyResources(this.SearchQueryComboBox2, "SearchQueryComboBox2");
            this.SearchQueryComboBox2.Name = "SearchQueryComboBox2";
            this.SearchQueryComboBox2.SelectedIndexChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
            this.SearchQueryComboBox2.TextChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
            this.SearchQueryComboBox2.Click += new System.EventHandler(this.SetComboBoxInsertionPoint);
            this.SearchQueryComboBox2.Enter += new System.EventHandler(this.QueryComboBox_Enter);
            this.SearchQueryComboBox2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyDown);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // IndexDropList2
            // 
            this.IndexDropList2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.IndexDropList2, "IndexDropList2");
            this.IndexDropList2.Name = "IndexDropList2";
            // 
            // AndDropList1
            // 
            resources.ApplyResources(this.AndDropList1, "AndDropList1");
            this.AndDropList1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AndDropList1.Name = "AndDropList1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ALAEntry);
            this.panel2.Controls.Add(this.ClearSearchButton);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // SearchOnlineConstantDataDlg
            // 
            this.AcceptButton = this.IDOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.SearchQueryComboBox2);
            this.Controls.Add(this.IndexDropList2);
            this.Controls.Add(this.AndDropList1);
            this.Controls.Add(this.HeaderLabel);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.SearchLabel);
            this.Controls.Add(this.IndexDropList1);
            this.Controls.Add(this.SearchQueryComboBox1);
            this.Controls.Add(this.RetainSearchCheckbox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.InLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchOnlineConstantDataDlg";
            this.ShowInTaskbar = false;
            this.Tag = "SearchOnlineConstantDataDlg";
            this.Load += new System.EventHandler(this.SearchOnlineConstantDataDlg_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SearchOnlineConstantDataDlg_HelpRequested);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private void SearchOnlineConstantDataDlg_Load(object sender, System.EventArgs e) {
            Assembly oAssembly = Assembly.GetExecutingAssembly();
            m_DialogResourceMgr = new ResourceManager("Connex.DialogStrings", oAssembly);

            int nSize = (int)m_App.m_Options.RecFontSize;
            // restricting the font size to 15 for search screens where the text box is too small
            if (nSize > 15) {
                nSize = 15;
            }
            SearchQueryComboBox1.Font =
                new Font(m_App.m_Options.RecFontName, (float)nSize);
            SearchQueryComboBox2.Font =
                SearchQueryComboBox1.Font;
            IndexDropList1.Font =
                SearchQueryComboBox1.Font;
            IndexDropList2.Font =
                SearchQueryComboBox1.Font;

            // The lists must be filled before the default selections are set. Defaults 0 and 1
            // give the two rows different indexes, which needs at least two index entries after
            // "in" is skipped.
            LoadIndexListValues();
            LoadAndDropListValues();
            IndexDropList1.SelectedIndex = 0;
            IndexDropList2.SelectedIndex = 1;
            AndDropList1.SelectedIndex = 0;
            int nListIndex = 0;

            string sListValue = "";
            // Restores the saved display label. FindString returns the first item that starts with
            // the saved text, ignoring case. If it returns -1, for example when labels changed
            // with the UI culture, the default selection stays.
            if (m_App.m_DialogSettings.GetSetting("SearchOnlineConstantDataDlg", "IndexDropList1", ref sListValue)) {
                if (sListValue != null && sListValue != "") {
                    nListIndex = IndexDropList1.FindString(sListValue);
                    if (nListIndex > -1) {
                        IndexDropList1.SelectedIndex = nListIndex;
                    }
                }
            }
            sListValue = "";
            if (m_App.m_DialogSettings.GetSetting("SearchOnlineConstantDataDlg", "IndexDropList2", ref sListValue)) {
                if (sListValue != null && sListValue != "") {
                    nListIndex = IndexDropList2.FindString(sListValue);
                    if (nListIndex > -1) {
                        IndexDropList2.SelectedIndex = nListIndex;
                    }
                }
            }
            sListValue = "";
            if (m_App.m_DialogSettings.GetSetting("SearchOnlineConstantDataDlg", "AndDropList1", ref sListValue)) {
                if (sListValue != null && sListValue != "") {
                    nListIndex = AndDropList1.FindString(sListValue);
                    if (nListIndex > -1) {
                        AndDropList1.SelectedIndex = nListIndex;
                    }
                }
            }

            RetainSearchCheckbox.Checked = false;
            bool bRetainSetting = false;
            // The checkbox stays unchecked unless a saved value is found.
            if (m_App.m_DialogSettings.GetSetting("SearchOnlineConstantDataDlg", "RetainSearch", ref bRetainSetting)) {
                RetainSearchCheckbox.Checked = bRetainSetting;
            }

            // Load the serialized search lists
            SearchCommon.LoadListOfQueries(m_App.m_DialogSettings, SearchQueryComboBox1, "SearchOnlineCD1Queries", MaxQueriesInComboBox);
            SearchCommon.LoadListOfQueries(m_App.m_DialogSettings, SearchQueryComboBox2, "SearchOnlineCD2Queries", MaxQueriesInComboBox);

            // Retained texts are restored only when retaining is on; otherwise both boxes start
            // with empty text and only their history entries.
            if (RetainSearchCheckbox.Checked == true) {
                sListValue = "";
                m_App.m_DialogSettings.GetSetting("SearchOnlineConstantDataDlg", "RetainedSearch1", ref sListValue);
                SearchQueryComboBox1.Text = sListValue;
                sListValue = "";
                m_App.m_DialogSettings.GetSetting("SearchOnlineConstantDataDlg", "RetainedSearch2", ref sListValue);
                SearchQueryComboBox2.Text = sListValue;
            }
            // Makes the first query box the focused control when the dialog opens.
            this.ActiveControl = SearchQueryComboBox1;

        }

        public string[,] TermList {
            get {
                return m_saSearchTermList;
            }
        }

        /// <summary>
        /// Fills AndDropList1 in enum order. AND, OR and NOT get localized labels; any other name
        /// is shown raw and has no label stored, so GetLabel returns an empty string for it.
        /// </summary>
        private void LoadAndDropListValues() {
            string sMyString = "";
            string[] saListValues = Enum.GetNames(typeof(ConnexionUISchema.@operator));
            int nNumElements = saListValues.GetLength(0);
            AndDropList1.Items.Clear();

            m_OperatorLabels = new string[nNumElements, 2];
            for (int i=0; i<nNumElements; i++) {
                switch ((string)saListValues[i]) {
                case "AND":
                    m_OperatorLabels[i, 0] = saListValues[i];
                    sMyString = m_DialogResourceMgr.GetString("AND", CI);
                    m_OperatorLabels[i, 1] = sMyString;
                    AndDropList1.Items.Add(sMyString);
                    break;
                case "OR":
                    m_OperatorLabels[i, 0] = saListValues[i];
                    sMyString = m_DialogResourceMgr.GetString("OR", CI);
                    m_OperatorLabels[i, 1] = sMyString;
                    AndDropList1.Items.Add(sMyString);
                    break;
                case "NOT":
                    m_OperatorLabels[i, 0] = saListValues[i];
                    sMyString = m_DialogResourceMgr.GetString("NOT", CI);
                    m_OperatorLabels[i, 1] = sMyString;
                    AndDropList1.Items.Add(sMyString);
                    break;
                default:
                    m_OperatorLabels[i, 0] = saListValues[i];
                    AndDropList1.Items.Add(saListValues[i]);
                    break;
                }
            }
        }

        /// <summary>
        /// Fills both index lists with the same items. "in" is left out of the lists because
        /// BuildQuery adds the institution term itself. "nm" and "ms" get localized labels, and
        /// every other name is shown raw with no label stored.
        /// </summary>
        private void LoadIndexListValues() {
            string sMyString = "";
            string[] saListValues = Enum.GetNames(typeof(ConnexionUISchema.CORC3CONSTANTDATASearchScreenIndex));
            int nNumElements = saListValues.GetLength(0);
            IndexDropList1.Items.Clear();
            IndexDropList2.Items.Clear();

            m_IndexLabels = new string[nNumElements, 2];
            for (int i=0; i<nNumElements; i++) {
                switch ((string)saListValues[i]) {
                case "in":
                    continue;
                case "nm":
                    m_IndexLabels[i, 0] = saListValues[i];
                    sMyString = m_DialogResourceMgr.GetString("Name", CI);
                    m_IndexLabels[i, 1] = sMyString;
                    IndexDropList1.Items.Add(sMyString);
                    IndexDropList2.Items.Add(sMyString);
                    break;
                case "ms":
                    m_IndexLabels[i, 0] = saListValues[i];
                    sMyString = m_DialogResourceMgr.GetString("MyStatus", CI);
                    m_IndexLabels[i, 1] = sMyString;
                    IndexDropList1.Items.Add(sMyString);
                    IndexDropList2.Items.Add(sMyString);
                    break;
                default:
                    m_IndexLabels[i, 0] = saListValues[i];
                    IndexDropList1.Items.Add(saListValues[i]);
                    IndexDropList2.Items.Add(saListValues[i]);
                    break;
                }
            }
        }

        /// <summary>
        /// Reverse lookup from a display label to its enum name. It scans column 1 for an exact
        /// match and returns column 0 of the first hit, or an empty string if none matches.
        /// Length/2 is the row count of the two-column array, so a 4x2 array gives 4 rows. Null
        /// rows never match a non-null label.
        /// </summary>
        private string GetLabel(string sMyString, string[,] Labels)
        {
            string sReturnValue = "";
            int nArrayItems = Labels.Length/2;
            bool bFound = false;
            for (int i = 0;i < nArrayItems && !bFound;i++)
            {
                if (Labels[i, 1] == sMyString)
                {
                    sReturnValue = Labels[i, 0];
                    bFound = true;
                }
            }
            return sReturnValue;
        }

        private void BuildQuery() {
            int nIndex = 0;
            // Starts at 1 to reserve the last row for the institution term.
            int nNumQueries = 1;
            string sDefaultOperator = m_DialogResourceMgr.GetString("AND", CI);

            if (SearchQueryComboBox1.Text != "") {
                nNumQueries++;
            }
            if (SearchQueryComboBox2.Text != "") {
                nNumQueries++;
            }

            // Row count is 1, 2 or 3. For example, if only box 2 has text there are 2 rows: row 0
            // is box 2's term and row 1 is the institution.
            m_saSearchTermList = new string[nNumQueries, 3];

            if (SearchQueryComboBox1.Text != "") {
                if (nNumQueries > nIndex) {
                    m_saSearchTermList[nIndex, 0] = GetLabel(IndexDropList1.Text, m_IndexLabels);
                    m_saSearchTermList[nIndex, 1] = SearchQueryComboBox1.Text;
                    // The first term written never carries an operator.
                    m_saSearchTermList[nIndex, 2] = null;
                    nIndex++;
                }
            }

            if (SearchQueryComboBox2.Text != "") {
                if (nNumQueries > nIndex) {
                    m_saSearchTermList[nIndex, 0] = GetLabel(IndexDropList2.Text, m_IndexLabels);
                    m_saSearchTermList[nIndex, 1] = SearchQueryComboBox2.Text;
                    if (SearchQueryComboBox2.Text != "") {
                        // The second term is joined with the operator enum name mapped back from
                        // the shown label, e.g. a localized "AND" gives "AND".
                        m_saSearchTermList[nIndex, 2] = GetLabel(AndDropList1.Text, m_OperatorLabels);
                    }
                    nIndex++;
                }
            }
            // After the term rows, nIndex equals the last row. The institution row uses a
            // different index enum from the drop lists and is joined with AND, found by passing
            // the localized AND label back through GetLabel. With both boxes empty, this is the
            // only row.
            m_saSearchTermList[nIndex, 0] = ConnexionUISchema.CORC3CONSTANTDATAIndex.@in.ToString();
            m_saSearchTermList[nIndex, 1] = m_App.m_UserInfo.InstCode;
            m_saSearchTermList[nIndex, 2] = GetLabel(sDefaultOperator, m_OperatorLabels);
        }

        private void IDHELP_Click(object sender, System.EventArgs e) {
            // Tag holds the dialog's name and is used as the help context key.
            ClientHelp.ShowContextHelp(this, this.Tag.ToString());
        }

        private void SearchOnlineConstantDataDlg_HelpRequested(object sender, HelpEventArgs hlpevent) {
            ClientHelp.ShowContextHelp(this, this.Tag.ToString());
            // Marks the help request as handled so it is not passed on.
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Runs before the dialog closes with OK, because IDOK has DialogResult OK. Display labels
        /// are saved, not enum names, which matches the FindString lookup done on load.
        /// </summary>
        private void IDOK_Click(object sender, System.EventArgs e) {
            m_App.m_DialogSettings.SaveSetting("SearchOnlineConstantDataDlg", "IndexDropList1", IndexDropList1.Text);
            m_App.m_DialogSettings.SaveSetting("SearchOnlineConstantDataDlg", "IndexDropList2", IndexDropList2.Text);
            m_App.m_DialogSettings.SaveSetting("SearchOnlineConstantDataDlg", "AndDropList1", AndDropList1.Text);
            m_App.m_DialogSettings.SaveSetting("SearchOnlineConstantDataDlg", "RetainSearch", RetainSearchCheckbox.Checked);

            // Serialize Search Query Lists
            if (SearchQueryComboBox1.Text != "") {
                SearchCommon.AddQueryToRetainList(SearchQueryComboBox1, SearchQueryComboBox1.Text, MaxQueriesInComboBox);
                SearchCommon.SerializeListOfQueries(m_App.m_DialogSettings, SearchQueryComboBox1, "SearchOnlineCD1Queries", MaxQueriesInComboBox);
            }
            if (SearchQueryComboBox2.Text != "") {
                SearchCommon.AddQueryToRetainList(SearchQueryComboBox2, SearchQueryComboBox2.Text, MaxQueriesInComboBox);
                SearchCommon.SerializeListOfQueries(m_App.m_DialogSettings, SearchQueryComboBox2, "SearchOnlineCD2Queries", MaxQueriesInComboBox);
            }

            // When retaining is off, older retained texts stay in settings but are not read,
            // because Load reads them only when the checkbox is checked.
            if (RetainSearchCheckbox.Checked == true) {
                m_App.m_DialogSettings.SaveSetting("SearchOnlineConstantDataDlg", "RetainedSearch1", SearchQueryComboBox1.Text);
                m_App.m_DialogSettings.SaveSetting("SearchOnlineConstantDataDlg", "RetainedSearch2", SearchQueryComboBox2.Text);
            }

            // Built last, from the current control values; callers read the result through
            // TermList.
            BuildQuery();
        }

        /// <summary>
        /// Clears only the two query texts; the histories and the drop-list choices are kept.
        /// </summary>
        private void ClearSearchButton_Click(object sender, System.EventArgs e) {
            SearchQueryComboBox1.Text = "";
            SearchQueryComboBox2.Text = "";
            SearchQueryComboBox1.Focus();
        }
        private void QueryComboBox_Enter(object sender, System.EventArgs e) {
            m_ComboBoxFocus = (ComboBox)sender;
        }

        /// <summary>
        /// Wired to several events so the caret position is current when the ALA button is clicked.
        /// </summary>
        private void SetComboBoxInsertionPoint(object sender, System.EventArgs e) {
            m_nInsertionPoint = ((ComboBox)sender).SelectionStart;
        }

        private void ComboBox_KeyDown(object sender, KeyEventArgs e) {
            m_nInsertionPoint = ((ComboBox)sender).SelectionStart;
        }

        private void ALAEntry_Click(object sender, System.EventArgs e) {
            // The picker gets the target box and caret position so it can insert at that spot. It
            // is owned by this dialog and shown modally, and focus returns to the target box after
            // it closes.
            Form alaCharSelection = new ALACharacterSelection(Assembly.GetExecutingAssembly().Location, m_ComboBoxFocus, m_nInsertionPoint, this, AppDesktop.m_ProfileSettings);
            AddOwnedForm(alaCharSelection);
            alaCharSelection.ShowDialog();
            m_ComboBoxFocus.Focus();
        }
    }
}
