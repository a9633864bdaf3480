using System;

namespace Connex
{
    class SearchLocalBibConstantDataDlg : System.Windows.Forms.Form
    {
        /// Private members
        protected const Int32 MaxQueriesInComboBox = 10;
        protected AppDesktop m_App;
        protected bool m_bCanClose;
        protected bool m_bCJKEnabled;
        protected bool m_bChangedFiles = false;
        protected string[] m_IndexList = null;
        protected string[] m_TermList = null;
        protected string[] m_OperatorList = null;
        protected bool m_bLoadDropLists = true;
        protected System.Windows.Forms.ComboBox m_ComboBoxFocus;
        protected int m_nInsertionPoint;
        protected static System.Globalization.CultureInfo CI = null;
        protected static System.Resources.ResourceManager m_MessageStringsResourceMgr = null;
        protected static System.Resources.ResourceManager m_DialogResourceMgr = null;

        // Label bindings from search item lists to resource strings
        protected string[,] OperatorLabels = null;
        protected string[,] SFIndexLabels = null;

        // Dialog controls
        internal System.Windows.Forms.ComboBox AndDroplist1;
        internal System.Windows.Forms.ComboBox IndexDroplist1;
        internal System.Windows.Forms.ComboBox IndexDroplist2;
        private System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.Button IDHELP;
        protected System.Windows.Forms.Button IDCANCEL;
        protected System.Windows.Forms.Button IDOK;
        private System.Windows.Forms.Label ForLabel;
        private System.Windows.Forms.Label InLabel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label HeadingLabel;
        private System.Windows.Forms.ComboBox SearchComboBox1;
        private System.Windows.Forms.ComboBox SearchComboBox2;
        protected System.Windows.Forms.Button ClearSearchButton;
        internal System.Windows.Forms.CheckBox RetainSearchCheckbox;
        protected System.Windows.Forms.Button ALAEntry;
        private System.Windows.Forms.ComboBox LocalFilesDropList;
        private System.Windows.Forms.Label LocalFileDropListLabel;
        private System.Windows.Forms.Panel panel2;
        private System.ComponentModel.Container components;

		
        // Instantiate this dialog
        public SearchLocalBibConstantDataDlg(AppDesktop parentForm, bool bCJKEnabled)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Keep a handle on our parent form
            m_App = parentForm;
            m_bCJKEnabled = bCJKEnabled;
            // Note our culture
            CI = AppDesktop.m_ci;
		}


		// Clean up any resources being used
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
		// This method is required for Windows Form Designer support.
		// Do not change the method contents.
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchLocalBibConstantDataDlg));
            this.AndDroplist1 = new System.Windows.Forms.ComboBox();
            this.IndexDroplist1 = new System.Windows.Forms.ComboBox();
            this.IndexDroplist2 = new System.Windows.Forms.ComboBox();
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
            this.HeadingLabel = new System.Windows.Forms.Label();
            this.SearchComboBox1 = new System.Windows.Forms.ComboBox();
            this.SearchComboBox2 = new System.Windows.Forms.ComboBox();
            this.LocalFilesDropList = new System.Windows.Forms.ComboBox();
            this.LocalFileDropListLabel = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // AndDroplist1
            // 
            resources.ApplyResources(this.AndDroplist1, "AndDroplist1");
            this.AndDroplist1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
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
            this.SearchComboBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyDown);
            this.SearchComboBox1.TextChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
            this.SearchComboBox1.Click += new System.EventHandler(this.SetComboBoxInsertionPoint);
            // 
            // SearchComboBox2
            // 
            resources.ApplyResources(this.SearchComboBox2, "SearchComboBox2");
            this.SearchComboBox2.Name = "SearchComboBox2";
            this.SearchComboBox2.Enter += new System.EventHandler(this.QueryComboBox_Enter);
            this.SearchComboBox2.SelectedIndexChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
            this.SearchComboBox2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyDown);
            this.SearchComboBox2.TextChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
            this.SearchComboBox2.Click += new System.EventHandler(this.SetComboBoxInsertionPoint);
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
            // panel2
            // 
            this.panel2.Controls.Add(this.ALAEntry);
            this.panel2.Controls.Add(this.ClearSearchButton);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // SearchLocalBibConstantDataDlg
            // 
            this.AcceptButton = this.IDOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.LocalFileDropListLabel);
            this.Controls.Add(this.LocalFilesDropList);
            this.Controls.Add(this.SearchComboBox2);
            this.Controls.Add(this.SearchComboBox1);
            this.Controls.Add(this.HeadingLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.InLabel1);
            this.Controls.Add(this.ForLabel);
            this.Controls.Add(this.IndexDroplist2);
            this.Controls.Add(this.IndexDroplist1);
            this.Controls.Add(this.AndDroplist1);
            this.Controls.Add(this.RetainSearchCheckbox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchLocalBibConstantDataDlg";
            this.ShowInTaskbar = false;
            this.Tag = "SearchLocalBibConstantDataDlg";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.SearchLocalBibConstantDataDlg_Closing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SearchLocalBibConstantDataDlg_HelpRequested);
            this.Load += new System.EventHandler(this.SearchLocalBibConstantDataDlg_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

		}
#endregion


        // Return the name of the local constant data file to search
        public string LocalFile
        {
            get { return LocalFilesDropList.Text; }
        }


        // True if dialog box should make the selected local file the default local file
        public bool SetAsDefaultLocalFile
        {
            get { return m_bChangedFiles; }
        }


        // Return the search query
        public string[] IndexList
        {
            get { return m_IndexList; }
        }

        public string[] TermList
        {
            get { return m_TermList; }
        }

        public string[] OperatorList
        {
            get { return m_OperatorList; }
        }

        // Load up local filenames
        private void LoadLocalFileNames()
        {
            System.Collections.Specialized.StringCollection sfFileList = m_App.m_LocalFileManager.BibCDFiles;
            int nCount = sfFileList.Count;
            int ndx;

            for (ndx = 0; ndx < nCount; ndx++)
            {
                this.LocalFilesDropList.Items.Add(sfFileList[ndx]);
            }

            string[] sSFFileNames = new string[this.LocalFilesDropList.Items.Count];
            this.LocalFilesDropList.Items.CopyTo(sSFFileNames, 0);
            UtilityLib.MyStringCollection AvailableClients = new UtilityLib.MyStringCollection();
            AvailableClients.AddRange(sSFFileNames);

            int nFoundAt;

            nFoundAt = AvailableClients.IndexOfNoCase(m_App.m_LocalFileManager.DefaultBibCDFile);
            if (nFoundAt > -1)
            {
                /* If we found our default file, set it */
                this.LocalFilesDropList.SelectedIndex = nFoundAt;
            }
            else
            {
                /* if we don't, tell the user and set our drop list to not display a selection */
                string sMessage = AppDesktop.m_MessageResourceMgr.GetString("LocalSearchNoFileChosen", AppDesktop.m_ci);
                System.Windows.Forms.MessageBox.Show(this, sMessage, m_App.AppName);
            }
        }


        // Load up index drop-lists
        private void LoadIndexDropListValues()
        {
            string sSFString = "";
            
            string[] sSFFileNames = Enum.GetNames (typeof(DataLib.LocalCDFile.m_SearchIndexList));
            int nCount = sSFFileNames.GetLength(0);

            IndexDroplist1.Items.Clear();
            IndexDroplist2.Items.Clear();

            SFIndexLabels = new string[nCount, 2];

            for (int indx = 0; indx < nCount; indx++)
            {
                SFIndexLabels[indx,0] = sSFFileNames[indx];

                switch (sSFFileNames[indx])
                {
                    case "nm":
                        sSFString = m_DialogResourceMgr.GetString("Name", CI);
                        IndexDroplist1.Items.Add(sSFString);
                        IndexDroplist2.Items.Add(sSFString);
                        break;
                    case "ms":
                        sSFString = m_DialogResourceMgr.GetString("MyStatus", CI);
                        IndexDroplist1.Items.Add(sSFString);
                        IndexDroplist2.Items.Add(sSFString);
                        break;
                    default:
                        sSFString = "";
                        break;
                }

                if (sSFString != "")
                {
                    SFIndexLabels[indx,1] = sSFString;
                }
            }
        }


        // Load up dialog settings
        private void LoadSettings()
        {
            AndDroplist1.SelectedIndex = 1;
            IndexDroplist1.SelectedIndex = 0;
            IndexDroplist2.SelectedIndex = 1;

            RetainSearchCheckbox.Checked = false;

            bool bUse = false;
            if (m_App.m_DialogSettings.GetSetting("SearchLocalBibConstantDataDlg", "RetainSearch", ref bUse) == true)
            {
                RetainSearchCheckbox.Checked = bUse;
            }

            string sTemp = null;            
            m_App.m_DialogSettings.GetSetting("SearchLocalBibConstantDataDlg", "IndexDroplist1", ref sTemp);
            if (sTemp != null)
            {
                IndexDroplist1.Text = sTemp;
            }

            sTemp = null;            
            m_App.m_DialogSettings.GetSetting("SearchLocalBibConstantDataDlg", "IndexDroplist2", ref sTemp);
            if (sTemp != null)
            {
                IndexDroplist2.Text = sTemp;
            }
    
            sTemp = null;            
            m_App.m_DialogSettings.GetSetting("SearchLocalBibConstantDataDlg", "AndDroplist1", ref sTemp);
            if (sTemp != null)
            {
                AndDroplist1.Text = sTemp;
            }
        }


        private void IDOK_Click(object sender, System.EventArgs e)
        {
            // Build query
            if (BuildQuery() == true)
            {
                // Save query
                SearchCommon.AddQueryToRetainList(SearchComboBox1, SearchComboBox1.Text, MaxQueriesInComboBox);
                SearchCommon.SerializeListOfQueries(m_App.m_DialogSettings, SearchComboBox1, "SearchLocalBibCD1Queries", MaxQueriesInComboBox);
                SearchCommon.AddQueryToRetainList(SearchComboBox2, SearchComboBox2.Text, MaxQueriesInComboBox);
                SearchCommon.SerializeListOfQueries(m_App.m_DialogSettings, SearchComboBox2, "SearchLocalBibCD2Queries", MaxQueriesInComboBox);

                // Remember settings for next use
                SaveSettings();
            }
            else
            {
                m_bCanClose = false;
            }
        }


        // Save dialog settings
        private void SaveSettings()
        {
            m_App.m_DialogSettings.SaveSetting("SearchLocalBibConstantDataDlg", "IndexDroplist1", IndexDroplist1.Text);
            m_App.m_DialogSettings.SaveSetting("SearchLocalBibConstantDataDlg", "IndexDroplist2", IndexDroplist2.Text);
            m_App.m_DialogSettings.SaveSetting("SearchLocalBibConstantDataDlg", "AndDroplist1", AndDroplist1.Text);
            m_App.m_DialogSettings.SaveSetting("SearchLocalBibConstantDataDlg", "RetainSearch", RetainSearchCheckbox.Checked);
            if (RetainSearchCheckbox.Checked == true)
            {
                m_App.m_DialogSettings.SaveSetting("SearchLocalBibConstantDataDlg", "RetainedSearch1", SearchComboBox1.Text);
                m_App.m_DialogSettings.SaveSetting("SearchLocalBibConstantDataDlg", "RetainedSearch2", SearchComboBox2.Text);
            }
        }

        // Given a control, retrieve a label matching display text in the control
        private string GetSearchLabel(System.Windows.Forms.ComboBox Control, string[,] Table)
        {
            string sLabel = "";
            bool bFoundIt = false;
            int indx, nCount;

            for (indx = 0, nCount = Table.Length / 2; indx < nCount && !bFoundIt; indx++)
            {
                if (Table[indx,1] == Control.Text)
                {
                    sLabel = Table[indx,0];
                    bFoundIt = true;
                }
            }

            return sLabel;
        }

        // Create the query array
        private bool BuildQuery()
        {
            bool bRetval = true;

            // Get AND and OR text
            string strAND = m_DialogResourceMgr.GetString("AND", CI);
            string strOR = m_DialogResourceMgr.GetString("OR", CI);

            int nQueryElement = 0;
            int nElementsInSearch = 0;

            // Determine how many columns we are going to use
            if (SearchComboBox1.Text.Trim() != "")
                nElementsInSearch++;
            if (SearchComboBox2.Text.Trim() != "")
                nElementsInSearch++;

            // Setup the search requests
            m_IndexList = new string[nElementsInSearch];
            m_TermList = new string[nElementsInSearch];
            m_OperatorList = new string[nElementsInSearch];

            if (nElementsInSearch > 0)
            {
                if ((SearchComboBox1.Text.Trim() != "") && (nElementsInSearch > nQueryElement))
                {
                    m_IndexList[nQueryElement] = GetSearchLabel(IndexDroplist1, SFIndexLabels);
                    m_TermList[nQueryElement] = SearchComboBox1.Text.Trim();
                    m_OperatorList[nQueryElement] = null;
                    nQueryElement++;
                }

                if (((SearchComboBox2.Text.Trim() != "")) && (nElementsInSearch > nQueryElement))
                {
                    m_IndexList[nQueryElement] = GetSearchLabel(IndexDroplist2, SFIndexLabels);
                    m_TermList[nQueryElement] = SearchComboBox2.Text.Trim();

                    if (nQueryElement == 0)
                    {
                        m_OperatorList[nQueryElement] = null;
                    }
                    else
                    {
                        m_OperatorList[nQueryElement] = GetSearchLabel(AndDroplist1, OperatorLabels);
                    }

                    nQueryElement++;
                }

                FixUpOperatorList();
            }


            return bRetval;
        }


        
        // Fix up operator list.  Operator list has a null entry for first query.  
        // check to see if we need to create an empty operator list because of a single search or because the first operator list
        // entry is null and needs to be removed.
        private void FixUpOperatorList()
        {
            int nCount = m_OperatorList.Length;

            // Check for a single entry
            if ((nCount == 1) && (m_OperatorList[0] == null))
            {
                m_OperatorList = new string[0];
            }

            // Check for a null first entry
            if ((nCount > 1) && (m_OperatorList[0] == null))
            {
                string[] sTempArray = new string[nCount - 1];
                int ndxFrom = 0, ndxTo = 0;
                for( ; ndxFrom < nCount; ndxFrom++)
                {
                    if (m_OperatorList[ndxFrom] != null)
                    {
                        sTempArray[ndxTo] = m_OperatorList[ndxFrom];
                        ndxTo++;
                    }
                }
                m_OperatorList = sTempArray;
            }
        }




      
        // Open help topic 
        private void IDHELP_Click(object sender, System.EventArgs e)
        {
		    UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString()); 
        }


        // Load up initial value widget data only
        private void SearchLocalBibConstantDataDlg_Load(object sender, System.EventArgs e)
        {
            // Get our resource managers
     	    System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            m_MessageStringsResourceMgr = new System.Resources.ResourceManager("Connex.MessageStrings", executingAssembly);
            m_DialogResourceMgr = new System.Resources.ResourceManager("Connex.DialogStrings", executingAssembly);

            // Get this dialog running
            int DrawingSize = (int)m_App.m_Options.RecFontSize;
            if (DrawingSize > 15)
            {
                DrawingSize = 15;
            }
            SearchComboBox1.Font = new System.Drawing.Font(m_App.m_Options.RecFontName, DrawingSize);
            SearchComboBox2.Font = SearchComboBox1.Font;
            IndexDroplist1.Font = SearchComboBox1.Font;
            IndexDroplist2.Font = SearchComboBox1.Font;

            // initialize control / error variables
            this.m_bCanClose = true;
            this.m_bChangedFiles = false;

            if (m_bLoadDropLists == true)
            {
                LoadLocalFileNames();
                LoadIndexDropListValues();
                SearchCommon.LoadOperatorValues(m_DialogResourceMgr, CI, ref OperatorLabels, AndDroplist1);
                LoadSettings();
            }

            // Load in retained queries
            SearchCommon.LoadListOfQueries(m_App.m_DialogSettings, 
                SearchComboBox1, "SearchLocalBibCD1Queries", MaxQueriesInComboBox);
            SearchCommon.LoadListOfQueries(m_App.m_DialogSettings, 
                SearchComboBox2, "SearchLocalBibCD2Queries", MaxQueriesInComboBox);
            if (RetainSearchCheckbox.Checked == true)
            {
                string sRetained = "";
                m_App.m_DialogSettings.GetSetting("SearchLocalBibConstantDataDlg", 
                    "RetainedSearch1", ref sRetained);
                SearchComboBox1.Text = sRetained;

                sRetained = "";
                m_App.m_DialogSettings.GetSetting("SearchLocalBibConstantDataDlg", 
                    "RetainedSearch2", ref sRetained);
                SearchComboBox2.Text = sRetained;
            }

            // set up user interface state
            this.ActiveControl = SearchComboBox1;

            // set up the program state
            m_bLoadDropLists = false;
            this.m_bChangedFiles = false;
        }


        // Show user help
        private void SearchLocalBibConstantDataDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            UtilityLib.ClientHelp.ShowContextHelp(this, Tag.ToString()); 
            hlpevent.Handled = true;
        }


        // Clear search input fields
        private void ClearSearchButton_Click(object sender, System.EventArgs e)
        {
            SearchComboBox1.Text = "";
            SearchComboBox2.Text = "";
            SearchComboBox1.Focus();
        }

        
		// Get input focus
        private void QueryComboBox_Enter(object sender, System.EventArgs e)
        {
            m_ComboBoxFocus = (System.Windows.Forms.ComboBox)sender;
        }


        // Tell character selection dialog what data string is in focus, and
        // where to insert selected characters
        private void SetComboBoxInsertionPoint(object sender, System.EventArgs e)
        {
            m_nInsertionPoint = ((System.Windows.Forms.ComboBox)sender).SelectionStart;
        }
        private void ComboBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            m_nInsertionPoint = ((System.Windows.Forms.ComboBox)sender).SelectionStart;
        }
        
        
        // Launch the diacritic selection dialog
        private void ALAEntry_Click(object sender, System.EventArgs e)
        {
            // Use CommonUtility library to do this
		    UtilityLib.ALACharacterSelection alaDlg = new UtilityLib.ALACharacterSelection (
                System.Reflection.Assembly.GetExecutingAssembly().Location, 
                 m_ComboBoxFocus, m_nInsertionPoint, this, AppDesktop.m_ProfileSettings);
            AddOwnedForm(alaDlg);
            alaDlg.ShowDialog();
            m_ComboBoxFocus.Focus();
        }

		
        // Make sure we can close
        private void SearchLocalBibConstantDataDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_bCanClose == false)
            {
                m_bCanClose = true;
                e.Cancel = true;
            }
        }


        // set the flag that says the user changed the local constant data file name
        private void LocalFilesDropList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            m_bChangedFiles = true;
        }
    }
}
