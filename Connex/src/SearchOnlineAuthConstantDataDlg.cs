/*
 * Collects one search term and an index choice for an online authority constant-data search, then
 * turns them into a term list that always ends with the user's institution code. Load restores the
 * last index, the retain-search flag, the query history and, if asked, the retained term from the
 * application's dialog settings. OK saves them back and builds the list that the caller reads
 * through TermList. The query box's events record the box and caret position, so the character
 * selection dialog can insert at that spot.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Globalization;
using ConnexionUISchema;
using Connex;

namespace Connex
{
    internal class SearchOnlineAuthConstantDataDlg : System.Windows.Forms.Form
	{
        /// <summary>
        /// Cap passed to every load, add and serialize call on the query history, so all three
        /// agree on its length.
        /// </summary>
        private const int MaxQueriesInComboBox = 10;
        /// <summary>
        /// Rows of index name, term and connector. Null until the OK click runs BuildQuery.
        /// </summary>
        private string[,] m_saSearchTermList;
        /// <summary>
        /// Set only by the query box's Enter event, so it stays null until that box has been
        /// entered.
        /// </summary>
        private ComboBox m_ComboBoxFocus = null;
        /// <summary>
        /// Caret offset in the query box, captured by the KeyDown, click, selection and text-change
        /// handlers.
        /// </summary>
        private int m_nInsertionPoint = 0;	
		
        /// <summary>
        /// Static, so each new dialog overwrites it with the application culture in its
        /// constructor.
        /// </summary>
        private static CultureInfo CI;
        private static System.Resources.ResourceManager m_DialogResourceMgr;
        /// <summary>
        /// Rows of enum name and displayed label, in the same order as the drop list items.
        /// </summary>
        private string[,] m_IndexLabels;

		private AppDesktop m_App;

        #region Windows Form Designer generated code

		public SearchOnlineAuthConstantDataDlg(AppDesktop parentForm)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The parent must be set here, because Load reads options, settings and user info
			// through it.
			m_App = parentForm;
            CI = AppDesktop.m_ci;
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

		/// <summary>
		/// Text, sizes and positions come from the form's resources through ApplyResources. Code
		/// sets only the event wiring, the dialog results and the accept and cancel buttons.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchOnlineAuthConstantDataDlg));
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
            // panel2
            // 
            this.panel2.Controls.Add(this.ClearSearchButton);
            this.panel2.Controls.Add(this.ALAEntry);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // SearchOnlineAuthConstantDataDlg
            // 
            this.AcceptButton = this.IDOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.HeaderLabel);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.InLabel);
            this.Controls.Add(this.SearchLabel);
            this.Controls.Add(this.IndexDropList1);
            this.Controls.Add(this.SearchQueryComboBox1);
            this.Controls.Add(this.RetainSearchCheckbox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchOnlineAuthConstantDataDlg";
            this.ShowInTaskbar = false;
            this.Tag = "SearchOnlineAuthConstantDataDlg";
            this.Load += new System.EventHandler(this.SearchOnlineAuthConstantDataDlg_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SearchOnlineAuthConstantDataDlg_HelpRequested);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label SearchLabel;
        private System.Windows.Forms.Label InLabel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label HeaderLabel;
        protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDCANCEL;
		protected System.Windows.Forms.Button IDOK;
        private System.Windows.Forms.ComboBox SearchQueryComboBox1;
        private System.Windows.Forms.ComboBox IndexDropList1;
        protected System.Windows.Forms.Button ClearSearchButton;
        internal System.Windows.Forms.CheckBox RetainSearchCheckbox;
        protected System.Windows.Forms.Button ALAEntry;
        private System.Windows.Forms.Panel panel2;
        private System.ComponentModel.Container components;

        #region Form Event Handling

        private void SearchOnlineAuthConstantDataDlg_Load(object sender, System.EventArgs e)
        {
            // Reads the "Connex.DialogStrings" resources embedded in this assembly.
            m_DialogResourceMgr = new System.Resources.ResourceManager("Connex.DialogStrings", Assembly.GetExecutingAssembly());

            int FontSize = (int)m_App.m_Options.RecFontSize;
            // Caps the record font size at 15 for these two boxes.
            if (FontSize > 15)
                FontSize = 15;
            
            SearchQueryComboBox1.Font = new System.Drawing.Font(m_App.m_Options.RecFontName, FontSize);
            // Both boxes share one Font object.
            IndexDropList1.Font = SearchQueryComboBox1.Font;
            // Must run after the resource manager is created above, because the "nm" label is read
            // from it.
            LoadIndexListValues();
            // The first entry is the default before any saved setting is applied.
            IndexDropList1.SelectedIndex = 0;

            string strSetting1 = "";
            // The index is saved as its displayed text. A saved value that no longer matches any
            // item keeps the default first entry.
            if (m_App.m_DialogSettings.GetSetting("SearchOnlineAuthConstantDataDlg", "IndexDropList1", ref strSetting1))
            {
                if ((strSetting1 != null) && (strSetting1 != ""))
                {
                    // FindString returns the first item whose text starts with the saved text,
                    // ignoring case, or -1.
                    int index1 = IndexDropList1.FindString(strSetting1);
                    if (index1 > -1)
                        IndexDropList1.SelectedIndex = index1;
                }
            }
            RetainSearchCheckbox.Checked = false;
            bool RetainSearchValue = false;
            // When no setting is stored, the box stays unchecked.
            if (m_App.m_DialogSettings.GetSetting("SearchOnlineAuthConstantDataDlg", "RetainSearch", ref RetainSearchValue))
                RetainSearchCheckbox.Checked = RetainSearchValue;
            
            // History entries are stored under a key that IDOK_Click also writes.
            SearchCommon.LoadListOfQueries(m_App.m_DialogSettings, SearchQueryComboBox1, "SearchOnlineAuthCD1Queries", MaxQueriesInComboBox);
            // The retained search is applied after the history list is loaded, so it replaces
            // whatever text the loaded list left in the box.
            if (RetainSearchCheckbox.Checked)
            {
                // Reset so the index text read earlier cannot carry over into the query box.
                strSetting1 = "";
                m_App.m_DialogSettings.GetSetting("SearchOnlineAuthConstantDataDlg", "RetainedSearch1", ref strSetting1);
                SearchQueryComboBox1.Text = strSetting1;
            }

            // Typing starts in the query box.
            this.ActiveControl = SearchQueryComboBox1;
        }

        /// <summary>
        /// Returns the array itself, not a copy. It is null if OK was never clicked.
        /// </summary>
        public string[,] TermList
        {
            get
            {
                return m_saSearchTermList;
            }
        }

        private void LoadIndexListValues()
        {
            string strLC;
            // The enum's declared order sets both the drop list order and the row order.
            string[] strNames = Enum.GetNames(typeof(CORCAUTHCONSTANTDATASearchScreenIndex));
            int NumIndexChoices = strNames.GetLength(0);
            IndexDropList1.Items.Clear();
            m_IndexLabels = new string[NumIndexChoices, 2];
            // Item i in the drop list always matches row i of m_IndexLabels. Only "nm" gets a
            // localized label; every other index shows its enum name unchanged.
            for (int i = 0; i < NumIndexChoices; i++)
            {
                if (strNames[i] == "nm")
                {
                    m_IndexLabels[i, 0] = strNames[i];
                    // The "Name" string is looked up in the dialog's culture, CI.
                    strLC = m_DialogResourceMgr.GetString("Name", CI);
                    m_IndexLabels[i, 1] = strLC;
                    IndexDropList1.Items.Add(strLC);
                }
                else
                {
                    m_IndexLabels[i, 0] = strNames[i];
                    m_IndexLabels[i, 1] = strNames[i];
                    IndexDropList1.Items.Add(strNames[i]);
                }
            }
        }

        /// <summary>
        /// Maps the shown text back to its index name. The shown text for "nm" is a localized
        /// string, not the enum name. Returns "" when no row matches.
        /// </summary>
        private string GetLabel(ComboBox myControl, string[,] Labels)
        {
            string LabelValue = "";
            bool found = false;
            int i = 0;
            // Each row holds two cells, so half the element count is the row count.
            int numLabels = Labels.Length / 2;
            while ((i < numLabels) && (found == false))
            {
                // The comparison is exact and case-sensitive, and the first matching row wins. If
                // the box shows the localized "Name" label, the result is "nm".
                if (Labels[i, 1] == myControl.Text)
                {
                    LabelValue = Labels[i, 0];
                    found = true;
                }
                i++;
            }

            return LabelValue;
        }

        private void BuildQuery()
        {
            int i = 0;
            int cSearches = 1;
            if (SearchQueryComboBox1.Text != "")
            {
                cSearches++;
            }

            // The institution row is always present and always last, so an empty search term still
            // yields a one-row list. A term of "smith" gives two rows: the index name with "smith"
            // and a null connector, then instcode with the user's code and "AND".
            m_saSearchTermList = new string[cSearches, 3];

            if ((SearchQueryComboBox1.Text != "") && (cSearches > i))
            {
                // If the drop list text matches no label, the index cell is "".
                m_saSearchTermList[i, 0] = GetLabel(IndexDropList1, m_IndexLabels);
                m_saSearchTermList[i, 1] = SearchQueryComboBox1.Text;
                m_saSearchTermList[i, 2] = null;
                i++;
            }

            string instCode = m_App.m_UserInfo.InstCode;
            // The @ escapes the keyword, so ToString yields the name "in".
            m_saSearchTermList[i, 0] = CORCAUTHCONSTANTDATAIndex.@in.ToString();
            m_saSearchTermList[i, 1] = instCode;
            // "AND" is the connector that joins the institution row to the term row before it.
            m_saSearchTermList[i, 2] = "AND";
        }

        #endregion

        #region OK/Help/Cancel

        private void IDHELP_Click(object sender, System.EventArgs e)
        {
            // The form's Tag is the help context key.
            UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
        }

        private void SearchOnlineAuthConstantDataDlg_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
            // Marking the event handled stops the request from going further, so help opens only
            // once.
            hlpevent.Handled = true;
        }

        private void IDOK_Click(object sender, System.EventArgs e)
        {
            // The displayed text is saved, and Load matches it back with FindString.
            m_App.m_DialogSettings.SaveSetting("SearchOnlineAuthConstantDataDlg", "IndexDropList1", IndexDropList1.Text);
            m_App.m_DialogSettings.SaveSetting("SearchOnlineAuthConstantDataDlg", "RetainSearch", RetainSearchCheckbox.Checked);
            // An empty term is never added to the query history.
            if (SearchQueryComboBox1.Text != "")
            {
                // The current term is added to the box's list first, then the whole list is saved
                // under the key Load reads.
                SearchCommon.AddQueryToRetainList(SearchQueryComboBox1, SearchQueryComboBox1.Text, MaxQueriesInComboBox);
                SearchCommon.SerializeListOfQueries(m_App.m_DialogSettings, SearchQueryComboBox1, "SearchOnlineAuthCD1Queries", MaxQueriesInComboBox);
            }
            if (RetainSearchCheckbox.Checked)
                m_App.m_DialogSettings.SaveSetting("SearchOnlineAuthConstantDataDlg", "RetainedSearch1", SearchQueryComboBox1.Text);

            // The term list is built on the OK click, before the dialog closes with OK, so
            // TermList is ready when the caller reads it.
            BuildQuery();
        }

        private void ClearSearchButton_Click(object sender, EventArgs e)
        {
            // Setting Text raises TextChanged, so the stored insertion point is read again from
            // the box.
            SearchQueryComboBox1.Text = "";
            SearchQueryComboBox1.Focus();
        }

        private void QueryComboBox_Enter(object sender, EventArgs e)
        {
            // Only the query box is wired to this handler, so the cast holds.
            m_ComboBoxFocus = (ComboBox)sender;
        }

        /// <summary>
        /// Clicking the special-character button moves focus away from the box. The cursor position
        /// is therefore kept here so characters go in where the user left off.
        /// </summary>
        private void SetComboBoxInsertionPoint(object sender, EventArgs e)
        {
            // SelectionStart is the caret offset. With "smi" typed and the caret at the end, it is
            // 3.
            m_nInsertionPoint = ((ComboBox)sender).SelectionStart;
        }

        private void ComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Runs before the key is applied. TextChanged records the position after the edit.
            m_nInsertionPoint = ((ComboBox)sender).SelectionStart;
        }

        private void ALAEntry_Click(object sender, EventArgs e)
        {
            // The picker receives the focused box and the saved offset, so it can place characters
            // there.
            UtilityLib.ALACharacterSelection ALASelection = new UtilityLib.ALACharacterSelection(Assembly.GetExecutingAssembly().Location, m_ComboBoxFocus, m_nInsertionPoint, this,AppDesktop.m_ProfileSettings);
            AddOwnedForm(ALASelection);
            ALASelection.ShowDialog();
            // Focus returns to the box after the picker closes, ready for more typing.
            m_ComboBoxFocus.Focus();
            
        }

        #endregion
    }
}
