/*
 * Lets a user look up user records by authorization number or by institution, shows the matches in
 * a four-column list, and hands the chosen row's authorization and password back to the caller
 * through two properties. On load it restores the index, the retain flag, the query history, the
 * retained text and the sort radio from the application's dialog settings, and each search or
 * acceptance writes them back. Enter or the Search button runs DoSearch, which validates and
 * builds the query in BuildQuery, saves settings, calls the application's search and refills the
 * list. Accepting with OK, a double-click or Enter in the list runs OnOK, which copies the
 * selected row's columns into the returned fields.
 */
using System;
using System.Drawing;
using System.Data;
using System.Management;
using System.Windows.Forms;
using System.ComponentModel;
using System.Text;
using System.Net;

using OptionsLib;
using ConnexionUISchema;

namespace Connex
{
	/// <summary>
	/// Summary description for SearchUserInfoDlg.
	/// </summary>
	internal class SearchUserInfoDlg : System.Windows.Forms.Form
	{
	    /// <summary>
	    /// Upper bound on the saved query history, used both when loading the history and when
	    /// adding to it, so the two stay consistent.
	    /// </summary>
	    const int MaxQueriesInComboBox = 10;

		/// <summary>
		/// Supplies the dialog settings, the search call, the message resources and the caption for
		/// message boxes. Load, SaveSettings, BuildQuery and DoSearch all use it, so it must be set
		/// before the form loads.
		/// </summary>
		private AppDesktop m_App;
	
		protected System.Windows.Forms.Button IDCANCEL;
		protected System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label ForLabel;
		internal System.Windows.Forms.ComboBox IndexDroplist1;
		private System.Windows.Forms.Label ByLabel;
		private System.Windows.Forms.ComboBox SearchComboBox1;
		private System.Windows.Forms.RadioButton AuthoNumberRadio;
		private System.Windows.Forms.RadioButton NameRadio;
		internal System.Windows.Forms.CheckBox RetainSearchCheckbox;
		private System.Windows.Forms.Label SortByLabel;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader AuthoColumnHeader;
		private System.Windows.Forms.ColumnHeader NameColumnHeader;
		private System.Windows.Forms.ColumnHeader SymbolColumnHeader;

	    private System.Windows.Forms.Button SearchButton;
		private System.Windows.Forms.ColumnHeader PasswordColumnHeader;
		private System.Windows.Forms.Panel panel2;
		private System.ComponentModel.Container components;

	    /// <summary>
	    /// Only BuildQuery sets these three, together and only after validation passes; DoSearch
	    /// passes them unchanged to the search call.
	    /// </summary>
	    private string m_sIndex = "";
	    private string m_sQuery = "";
	    private string m_sSortOrder = "";

        /// <summary>
        /// These indices follow the column order added in InitializeComponent and the sub-item
        /// order built in DoSearch (autho, name, institution, password); all three must change
        /// together.
        /// </summary>
        private const int NUM_COLUMNS       =  4;
        private const int AUTHO_COLUMN      =  0;
        private const int PASSWORD_COLUMN   =  3;

	    /// <summary>
	    /// OnOK fills these from the selected row; they stay empty if the dialog closes without
	    /// exactly one row selected.
	    /// </summary>
	    private string m_sChosenAutho = "";
	    private string m_sChosenPassword = "";

        public SearchUserInfoDlg(AppDesktop app)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Stored after InitializeComponent; the Load handler that reads settings through it
			// runs later, when the form is shown.
			m_App = app;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on explicit disposal; the finalizer path
			// passes false and skips them.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchUserInfoDlg));
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.IDOK = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.ByLabel = new System.Windows.Forms.Label();
			this.ForLabel = new System.Windows.Forms.Label();
			this.IndexDroplist1 = new System.Windows.Forms.ComboBox();
			this.SearchComboBox1 = new System.Windows.Forms.ComboBox();
			this.AuthoNumberRadio = new System.Windows.Forms.RadioButton();
			this.NameRadio = new System.Windows.Forms.RadioButton();
			this.RetainSearchCheckbox = new System.Windows.Forms.CheckBox();
			this.SortByLabel = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.listView1 = new System.Windows.Forms.ListView();
			this.AuthoColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.NameColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.SymbolColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.PasswordColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.SearchButton = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			//
			// IDCANCEL
			//
			this.IDCANCEL.AccessibleDescription = null;
			resources.ApplyResources(this.IDCANCEL, "IDCANCEL");
			this.IDCANCEL.BackgroundImage = null;
			this.IDCANCEL.Cursor = System.Windows.Forms.Cursors.Default;
			this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.IDCANCEL.Font = null;
			this.IDCANCEL.Name = "IDCANCEL";
			//
			// IDOK
			//
			this.IDOK.AccessibleDescription = null;
			resources.ApplyResources(this.IDOK, "IDOK");
			this.IDOK.BackgroundImage = null;
			this.IDOK.Cursor = System.Windows.Forms.Cursors.Default;
			this.IDOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.IDOK.Font = null;
			this.IDOK.Name = "IDOK";
			this.IDOK.Click += new System.EventHandler(this.IDOK_Click);
			//
			// panel1
			//
			this.panel1.AccessibleDescription = null;
			this.panel1.AccessibleName = null;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BackgroundImage = null;
			this.panel1.Controls.Add(this.IDOK);
			this.panel1.Controls.Add(this.IDCANCEL);
			this.panel1.Font = null;
			this.panel1.Name = "panel1";
			//
			// ByLabel
			//
			this.ByLabel.AccessibleDescription = null;
			resources.ApplyResources(this.ByLabel, "ByLabel");
			this.ByLabel.Font = null;
			this.ByLabel.Name = "ByLabel";
			//
			// ForLabel
			//
			this.ForLabel.AccessibleDescription = null;
			resources.ApplyResources(this.ForLabel, "ForLabel");
			this.ForLabel.Name = "ForLabel";
			//
			// IndexDroplist1
			//
			this.IndexDroplist1.AccessibleDescription = null;
			this.IndexDroplist1.AccessibleName = null;
			resources.ApplyResources(this.IndexDroplist1, "IndexDroplist1");
			this.IndexDroplist1.BackgroundImage = null;
			this.IndexDroplist1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.IndexDroplist1.Font = null;
			this.IndexDroplist1.Items.AddRange(new object[] {
																resources.GetString("IndexDroplist1.Items"),
																resources.GetString("IndexDroplist1.Items1")});
			this.IndexDroplist1.Name = "IndexDroplist1";
			this.IndexDroplist1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchUserInfo_KeyDown);
			//
			// SearchComboBox1
			//
			this.SearchComboBox1.AccessibleDescription = null;
			this.SearchComboBox1.AccessibleName = null;
			resources.ApplyResources(this.SearchComboBox1, "SearchComboBox1");
			this.SearchComboBox1.BackgroundImage = null;
			this.SearchComboBox1.Font = null;
			this.SearchComboBox1.Name = "SearchComboBox1";
			this.SearchComboBox1.TextChanged += new System.EventHandler(this.SearchComboBox1_TextChanged);
			this.SearchComboBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchUserInfo_KeyDown);
			//
			// AuthoNumberRadio
			//
			this.AuthoNumberRadio.AccessibleDescription = null;
			resources.ApplyResources(this.AuthoNumberRadio, "AuthoNumberRadio");
			this.AuthoNumberRadio.BackgroundImage = null;
			this.AuthoNumberRadio.Checked = true;
			this.AuthoNumberRadio.Font = null;
			this.AuthoNumberRadio.Name = "AuthoNumberRadio";
			this.AuthoNumberRadio.TabStop = true;
			this.AuthoNumberRadio.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchUserInfo_KeyDown);
			//
			// NameRadio
			//
			this.NameRadio.AccessibleDescription = null;
			resources.ApplyResources(this.NameRadio, "NameRadio");
			this.NameRadio.BackgroundImage = null;
			this.NameRadio.Font = null;
			this.NameRadio.Name = "NameRadio";
			this.NameRadio.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchUserInfo_KeyDown);
			//
			// RetainSearchCheckbox
			//
			this.RetainSearchCheckbox.AccessibleDescription = null;
			resources.ApplyResources(this.RetainSearchCheckbox, "RetainSearchCheckbox");
			this.RetainSearchCheckbox.BackgroundImage = null;
			this.RetainSearchCheckbox.Checked = true;
			this.RetainSearchCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.RetainSearchCheckbox.Font = null;
			this.RetainSearchCheckbox.Name = "RetainSearchCheckbox";
			this.RetainSearchCheckbox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchUserInfo_KeyDown);
			//
			// SortByLabel
			//
			this.SortByLabel.AccessibleDescription = null;
			resources.ApplyResources(this.SortByLabel, "SortByLabel");
			this.SortByLabel.Font = null;
			this.SortByLabel.Name = "SortByLabel";
			//
			// groupBox1
			//
			this.groupBox1.AccessibleDescription = null;
			this.groupBox1.AccessibleName = null;
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox1.BackgroundImage = null;
			this.groupBox1.Font = null;
			this.groupBox1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			//
			// listView1
			//
			this.listView1.AccessibleDescription = null;
			resources.ApplyResources(this.listView1, "listView1");
			this.listView1.BackgroundImage = null;
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.AuthoColumnHeader,
																						this.NameColumnHeader,
																						this.SymbolColumnHeader,
																						this.PasswordColumnHeader});
			this.listView1.Font = null;
			this.listView1.FullRowSelect = true;
			this.listView1.HideSelection = false;
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
			this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
			this.listView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LogonUser_KeyDown);
			this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
			//
			// AuthoColumnHeader
			//
			resources.ApplyResources(this.AuthoColumnHeader, "AuthoColumnHeader");
			//
			// NameColumnHeader
			//
			resources.ApplyResources(this.NameColumnHeader, "NameColumnHeader");
			//
			// SymbolColumnHeader
			//
			resources.ApplyResources(this.SymbolColumnHeader, "SymbolColumnHeader");
			//
			// PasswordColumnHeader
			//
			resources.ApplyResources(this.PasswordColumnHeader, "PasswordColumnHeader");
			//
			// SearchButton
			//
			this.SearchButton.AccessibleDescription = null;
			resources.ApplyResources(this.SearchButton, "SearchButton");
			this.SearchButton.BackgroundImage = null;
			this.SearchButton.Font = null;
			this.SearchButton.Name = "SearchButton";
			this.SearchButton.Click += new System.EventHandler(this.SearchButton_Click);
			//
			// panel2
			//
			this.panel2.AccessibleDescription = null;
			this.panel2.AccessibleName = null;
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.BackgroundImage = null;
			this.panel2.Controls.Add(this.AuthoNumberRadio);
			this.panel2.Controls.Add(this.NameRadio);
			this.panel2.Font = null;
			this.panel2.Name = "panel2";
			//
			// SearchUserInfoDlg
			//
			this.AccessibleDescription = null;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.CancelButton = this.IDCANCEL;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.SearchButton);
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.SortByLabel);
			this.Controls.Add(this.RetainSearchCheckbox);
			this.Controls.Add(this.SearchComboBox1);
			this.Controls.Add(this.ByLabel);
			this.Controls.Add(this.ForLabel);
			this.Controls.Add(this.IndexDroplist1);
			this.Controls.Add(this.panel1);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SearchUserInfoDlg";
			this.ShowInTaskbar = false;
			this.Tag = "SearchUserInfoDlg";
			this.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SearchUserInfoDlg_HelpRequested);
			this.Load += new System.EventHandler(this.SearchUserInfoDlg_Load);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Selects the first index as a default, then restores the saved index by its displayed
		/// text. FindString matches by prefix, and -1 leaves the default in place.
		/// </summary>
		private void SearchUserInfoDlg_Load(object sender, System.EventArgs e)
		{
			if(IndexDroplist1.Items.Count > 0)
				IndexDroplist1.SelectedIndex = 0;

			int nIndex = 0;
			string strValue = "";

			if(
			    m_App.m_DialogSettings.GetSetting("SearchUserInfoDlg", "IndexDroplist1", ref strValue) &&
                strValue != null &&
                strValue != "") {
				nIndex = IndexDroplist1.FindString(strValue);
				if(nIndex > -1)
					IndexDroplist1.SelectedIndex = nIndex;
			}

			// With no saved value the checkbox stays checked.
			RetainSearchCheckbox.Checked = true;
		    // bRetain is reused below for the two radio settings, and the checkbox is overwritten
		    // only when GetSetting reports a stored value.
		    bool bRetain = false;
			if(m_App.m_DialogSettings.GetSetting("SearchUserInfoDlg", "RetainSearch", ref bRetain))
			    RetainSearchCheckbox.Checked = bRetain;

            SearchCommon.LoadListOfQueries(m_App.m_DialogSettings, SearchComboBox1, "SearchUserInfoQueries", MaxQueriesInComboBox);

			// The retained text is restored only when retention is on, and only after the history
			// list has been loaded.
			if(RetainSearchCheckbox.Checked) {
				strValue = "";
				// strValue is reset just before this call so that the index text read earlier
				// cannot end up in the query box.
				m_App.m_DialogSettings.GetSetting("SearchUserInfoDlg", "RetainedSearch1", ref strValue);
				SearchComboBox1.Text = strValue;
			}


			// The two radios are saved separately, so both or neither may come back set. The
			// checks below force exactly one, preferring the authorization-number order.
			if(m_App.m_DialogSettings.GetSetting("SearchUserInfoDlg", "AuthoNumberRadio", ref bRetain))
			    AuthoNumberRadio.Checked = bRetain;
			if(m_App.m_DialogSettings.GetSetting("SearchUserInfoDlg", "NameRadio", ref bRetain))
			    NameRadio.Checked = bRetain;
			if(NameRadio.Checked && AuthoNumberRadio.Checked)
				NameRadio.Checked = false;
			if(!NameRadio.Checked && !AuthoNumberRadio.Checked)
				AuthoNumberRadio.Checked = true;

			// With the list still empty, OK starts disabled; Search is enabled only if retained
			// text was restored.
			this.ActiveControl = SearchComboBox1;
			EnableButtons();
		}

		/// <summary>
		/// Holds the first column of the row chosen in OnOK, or an empty string.
		/// </summary>
		public string Authorization {
		    get {
		        return(m_sChosenAutho);
		    }
		}

		/// <summary>
		/// Copied from the fourth column at the same time as Authorization.
		/// </summary>
		public string Password {
			get {
				return(m_sChosenPassword);
			}
		}

		/// <summary>
		/// OK depends on the list having rows, not on a selection. Search depends on untrimmed
		/// text, so whitespace alone still enables it.
		/// </summary>
		private void EnableButtons()
		{
			if(listView1.Items.Count > 0)
				IDOK.Enabled = true;
			else
				IDOK.Enabled = false;
			if(SearchComboBox1.Text == "")
				SearchButton.Enabled = false;
			else
				SearchButton.Enabled = true;
		}

		private void SaveSettings()
		{
			// The index is saved by its display text, which Load looks up again with FindString; a
			// stored text that no longer prefixes any item falls back to the first index.
			m_App.m_DialogSettings.SaveSetting("SearchUserInfoDlg", "IndexDroplist1", IndexDroplist1.Text);
			m_App.m_DialogSettings.SaveSetting("SearchUserInfoDlg", "RetainSearch", RetainSearchCheckbox.Checked);
			m_App.m_DialogSettings.SaveSetting("SearchUserInfoDlg", "AuthoNumberRadio", AuthoNumberRadio.Checked);
			m_App.m_DialogSettings.SaveSetting("SearchUserInfoDlg", "NameRadio", NameRadio.Checked);

            // An empty query is not added to the history.
            if (SearchComboBox1.Text != "")
            {
                // The current query is first added to the combo box history, and then the whole
                // list is written back under the key that Load reads.
                SearchCommon.AddQueryToRetainList(SearchComboBox1, SearchComboBox1.Text, MaxQueriesInComboBox);
                SearchCommon.SerializeListOfQueries(m_App.m_DialogSettings, SearchComboBox1, "SearchUserInfoQueries", MaxQueriesInComboBox);
            }

			// When retention is off, the old retained value is left in the settings, but Load
			// ignores it.
			if(RetainSearchCheckbox.Checked)
				m_App.m_DialogSettings.SaveSetting("SearchUserInfoDlg", "RetainedSearch1", SearchComboBox1.Text);
		}

		private void SearchComboBox1_TextChanged(object sender, System.EventArgs e)
		{
			EnableButtons();
		}


		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
		}

		private void SearchUserInfoDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// Tag holds the form's name and serves as the help context key; setting Handled stops
			// the request from going on to the parent.
			UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
			hlpevent.Handled = true;
		}

		/// <summary>
		/// Only the authorization-number index is checked, and only by length. "111222333" and
		/// "222-333-444" pass, "12-345-6789" fails, and any other index always passes.
		/// </summary>
		private bool ValidateQuery() {

			bool    bValid = true;

			if(IndexDroplist1.Text == "Authorization Number") {
				string[] strItems = SearchComboBox1.Text.Trim().Split('-');

				//check the format
				if(strItems.GetLength(0) == 1) {					// 111222333
					if(strItems[0].Length != 9)
						bValid = false;
				}
				else if(strItems.GetLength(0) == 3) {				// 222-333-444
					// Split keeps empty parts, so "222--444" gives three parts with a middle
					// length of 0 and fails.
					if(strItems[0].Length != 3 || strItems[1].Length != 3 || strItems[2].Length != 3)
						bValid = false;
				}
				else
					bValid = false;
			}

			return(bValid);
		}

		/// <summary>
		/// On failure this shows a message and leaves the previous index, query and sort values
		/// unchanged.
		/// </summary>
		private bool BuildQuery() {

			bool    bValid = ValidateQuery();

			if (bValid)
            {
                // The query that is sent is trimmed, while the combo box text, and so the saved
                // history, keeps its original spacing.
                m_sQuery = SearchComboBox1.Text.Trim();

                // Any index other than the authorization-number text maps to "inst".
                if (IndexDroplist1.Text == "Authorization Number")
                    m_sIndex = "autho";
                else
                    m_sIndex = "inst";

                if (AuthoNumberRadio.Checked)
                    m_sSortOrder = "autho";
                else
                    m_sSortOrder = "name";
            }
            else
            {
                // The message text comes from the application's resource manager for the culture
                // in AppDesktop.m_ci.
                string strStr = AppDesktop.m_MessageResourceMgr.GetString("VELTARIXSearchUserInfoAuthoPoorlyFormed", AppDesktop.m_ci);
                MessageBox.Show(this, strStr, m_App.AppName);
            }

            return(bValid);
		}

		private bool DoSearch() {

			bool    bSuccess = false;

            ConnexionUISchema.UserInfo[] arrUserInfo = null;

			if(BuildQuery()) {

				// The wait cursor covers the blocking search call and is reset at the end of this
				// block.
				Cursor.Current = Cursors.WaitCursor;
				// Settings are saved before the search runs, so the query is remembered even when
				// nothing matches.
				SaveSettings();

				// The list is refilled only if the search returns a positive count and a non-null
				// array; otherwise the no-match message appears.
				if(m_App.LaunchSearchUserInformation(m_sQuery, m_sIndex, m_sSortOrder, out arrUserInfo) > 0 && arrUserInfo != null) {
					// The list is cleared only when results arrive, so with no match the previous
					// rows stay.
					listView1.Items.Clear();
					foreach(ConnexionUISchema.UserInfo uiUser in arrUserInfo) {
						ListViewItem item = new ListViewItem(new string[] {uiUser.AuthoNum,
                                                                           uiUser.Name,
                                                                           uiUser.Institution,
                                                                           uiUser.Password});
						listView1.Items.Add(item);
					}

					bSuccess = true;
				}
				else {
					string strStr = AppDesktop.m_MessageResourceMgr.GetString("VELTARIXSearchUserInfoNoAuthosFound", AppDesktop.m_ci);
					MessageBox.Show(this, strStr, m_App.AppName);
				}

				Cursor.Current = Cursors.Default;
			}

			return(bSuccess);
		}


		/// <summary>
		/// Unlike the Enter path, this neither calls EnableButtons nor moves focus after the
		/// search.
		/// </summary>
		private void SearchButton_Click(object sender, System.EventArgs e)
		{
			DoSearch();
		}

		private void SearchUserInfo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// On success focus moves to the list, so the next Enter is handled by
			// LogonUser_KeyDown and accepts the entry.
			if(e.KeyCode == Keys.Enter && SearchButton.Enabled) {
				// EnableButtons runs after the search so that OK reflects the newly filled list,
				// and Handled keeps the Enter key from being processed further.
				bool bSuccess = DoSearch();
				EnableButtons();
				e.Handled = true;
				if(bSuccess)
					this.ActiveControl = listView1;
			}
		}

		private void OnOK()
		{
			// Settings are saved again on acceptance, so the history and the retained text match
			// the box at the moment the dialog is accepted.
			SaveSettings();

			ListView.SelectedListViewItemCollection collection = listView1.SelectedItems;
			// Without exactly one selected row, Authorization and Password keep their earlier
			// values, which start empty.
			if(collection.Count == 1) {

				ListViewItem item = collection[0];		// assume not multiselect
				m_sChosenAutho = item.SubItems[AUTHO_COLUMN].Text;
				m_sChosenPassword = item.SubItems[PASSWORD_COLUMN].Text;
			}
		}
		private void IDOK_Click(object sender, System.EventArgs e)
		{
			// IDOK carries DialogResult.OK, so a modal dialog closes after this returns, whether
			// or not a row was selected.
			OnOK();
		}

		/// <summary>
		/// This is also wired to the form's DoubleClick. It accepts directly, so DialogResult is
		/// set here rather than by IDOK.
		/// </summary>
		private void listView1_DoubleClick(object sender, System.EventArgs e)
		{
			EnableButtons();
			OnOK();
			DialogResult = DialogResult.OK;
			Close();
		}

		private void LogonUser_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// IDOK.Enabled means the list has rows, so Enter on an empty list does nothing.
			if(e.KeyCode == Keys.Enter && IDOK.Enabled && listView1.SelectedItems.Count == 1) {
				EnableButtons();
				OnOK();
				DialogResult = DialogResult.OK;
				Close();
				e.Handled = true;
			}
		}

		private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Selection does not change OK, which depends only on row count, but EnableButtons is
			// the one place where both buttons are set.
			EnableButtons();
		}

		private void listView1_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
	 		// One direction is shared by all columns, so each header click flips it whichever
	 		// column was clicked.
	 		if(listView1.Sorting == SortOrder.Ascending)
				listView1.Sorting = SortOrder.Descending;
			else
				listView1.Sorting = SortOrder.Ascending;
			// Sorting starts as None because the designer leaves it unset, so the first click sets
			// Ascending and the second Descending; a new comparer for the clicked column then
			// replaces the previous one before Sort reorders the rows.
			listView1.ListViewItemSorter = new UtilityLib.ListViewItemComparer(e.Column);
			listView1.Sort();
		}

	}
}
