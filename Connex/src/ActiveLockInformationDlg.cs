/*
 * Modal dialog that finds active locks through the host session and releases a selected one. On
 * load it reads localized index and database names from the DialogStrings resources and fills the
 * index box. It then fills the database box to match the chosen index. A search runs through
 * BuildQuery, which validates the query and maps the two combo texts to an index enum and a
 * database id. DoSearch then calls SearchActiveLockInfo and lists each returned lock as a
 * six-column row. Unlock sends the selected row's lock key and user back to the host, then
 * searches again without messages to refresh the list, and EnableButtons is rerun after each
 * change to keep inputs and the Unlock button in step.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
using System.Reflection;

namespace Connex
{
	/// <summary>
	/// Summary description for ActiveLockInformationDlg.
	/// </summary>
	/// 
	public class ActiveLockInformationDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Static, so all instances share these; each dialog's Load replaces the manager and its
		/// constructor copies the culture from AppDesktop.
		/// </summary>
		private static ResourceManager m_DialogResourceMgr;
		private static CultureInfo m_ci;
		const int NUM_COLUMNS = 6;
		const int USER_COLUMN = 0;
		const int LOCK_KEY_COLUMN = 1;

		private AppDesktop m_App;
		/// <summary>
		/// Written through ref by BuildQuery on every valid query, even one that finds no locks,
		/// and reused by UnlockButton_Click.
		/// </summary>
		private ConnexionUISchema.databaseId m_nDatabaseId;
		/// <summary>
		/// Set only when a search returns locks, so an unlock uses the index of the last search
		/// that filled the list, which can differ from the current combo selection.
		/// </summary>
		private ConnexionUISchema.alIndex m_eLastSuccessfulIndex;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		protected System.Windows.Forms.Button ClearSearchButton;
		protected System.Windows.Forms.Button IDCANCEL;
		private System.Windows.Forms.ComboBox IndexComboBox;
		private System.Windows.Forms.Label SearchBy;
		internal System.Windows.Forms.ComboBox DatabaseComboBox;
		private System.Windows.Forms.Label Database;
		private System.Windows.Forms.TextBox QueryTextBox;
		private System.Windows.Forms.Label SearchForLabel;
		private System.Windows.Forms.Button SearchButton;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader UserColumnHeader;
		private System.Windows.Forms.ColumnHeader LockKeyColumnHeader;
		private System.Windows.Forms.ColumnHeader CurrentTimestampColumnHeader;
		private System.Windows.Forms.ColumnHeader TimeoutColumnHeader;
		private System.Windows.Forms.GroupBox groupBox1;
		protected System.Windows.Forms.Button UnlockButton;
		private System.Windows.Forms.ColumnHeader DescriptionColumnHeader;
		private System.Windows.Forms.ColumnHeader OriginalTimestampColumnHeader;

		// Index and database strings.
		private string m_sInstSym = "";
		private string m_sAuthoNum = "";
		private string m_sVELTARIXNum = ""; 
		private string m_sNonRecordLocks = "";

		private string m_sWorldCat = "";
		private string m_sBibSF = "";
		private string m_sBibCD = "";
		private string m_sAuthFile = "";
		private string m_sAuthSF = "";
		private string m_sAuthCD = "";
		private string m_sZENDATRA = "";
		private string m_sHPBSF = "";

		internal ActiveLockInformationDlg(AppDesktop app)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_App = app;
			m_ci = AppDesktop.m_ci;

		}	

		/// <summary>
		/// The strings must be read before the lists are built, and LoadIndexList must run before
		/// LoadDatabaseList, which reads IndexComboBox.SelectedItem. Each combo item is one of
		/// these localized strings, and BuildQuery maps them back by equality, so the strings
		/// within each list need to differ.
		/// </summary>
		private void ActiveLockInformationDlg_Load(object sender, System.EventArgs e)
		{

			Assembly assembly = Assembly.GetExecutingAssembly();
			m_DialogResourceMgr = new System.Resources.ResourceManager("Connex.DialogStrings", assembly);

			// Get index strings
			m_sInstSym = m_DialogResourceMgr.GetString("ActiveLockIndexInstSym",m_ci);
			m_sAuthoNum = m_DialogResourceMgr.GetString("ActiveLockIndexAutho",m_ci);
			m_sVELTARIXNum = m_DialogResourceMgr.GetString("ActiveLockIndexVELTARIXNum",m_ci);
			m_sNonRecordLocks = m_DialogResourceMgr.GetString("ActiveLockIndexNonRecordLocks",m_ci);
			
			// Get database strings
			m_sWorldCat = m_DialogResourceMgr.GetString("ActiveLocksDBWorldCat",m_ci);
			m_sBibSF = m_DialogResourceMgr.GetString("ActiveLocksDBBibSF",m_ci);
			m_sBibCD = m_DialogResourceMgr.GetString("ActiveLocksDBBibCD",m_ci);
			m_sAuthFile = m_DialogResourceMgr.GetString("ActiveLocksDBAuthorityFile",m_ci);
			m_sAuthSF = m_DialogResourceMgr.GetString("ActiveLocksDBAuthSF",m_ci);
			m_sAuthCD = m_DialogResourceMgr.GetString("ActiveLocksDBAuthCD",m_ci); 
			m_sZENDATRA = m_DialogResourceMgr.GetString("ActiveLocksDbZENDATRA",m_ci);
			m_sHPBSF = m_DialogResourceMgr.GetString("ActiveLocksDbHPBSF",m_ci);

			//	Load up search strings for index and databases.
			LoadIndexList();
			LoadDatabaseList();

			// Proper starting focus
			QueryTextBox.Focus();

			EnableButtons();
		}	

		/// <summary>
		/// Setting SelectedIndex to 0 raises SelectedIndexChanged, whose handler already rebuilds
		/// the database list and button states; Load then calls LoadDatabaseList once more.
		/// </summary>
		private void LoadIndexList()
		{
			IndexComboBox.Items.Clear();
			IndexComboBox.Items.Add(m_sInstSym);
			IndexComboBox.Items.Add(m_sAuthoNum);
			IndexComboBox.Items.Add(m_sVELTARIXNum);
			IndexComboBox.Items.Add(m_sNonRecordLocks);

			//	This is the default setting.
			IndexComboBox.SelectedIndex = 0;
		}

		/// <summary>
		/// The institution symbol and authorization indexes offer all eight databases; the other
		/// two offer only m_sWorldCat, m_sAuthFile and m_sZENDATRA. Index 0 is then selected, so a
		/// change of index resets the database choice.
		/// </summary>
		private void LoadDatabaseList()
		{
			DatabaseComboBox.Items.Clear();
				
			if ( (IndexComboBox.SelectedItem.ToString() == m_sInstSym) ||
				(IndexComboBox.SelectedItem.ToString() == m_sAuthoNum))
			{
				DatabaseComboBox.Items.Add(m_sWorldCat);
				DatabaseComboBox.Items.Add(m_sBibSF);
				DatabaseComboBox.Items.Add(m_sBibCD);
				DatabaseComboBox.Items.Add(m_sAuthFile);
				DatabaseComboBox.Items.Add(m_sAuthSF);
				DatabaseComboBox.Items.Add(m_sAuthCD);
				DatabaseComboBox.Items.Add(m_sZENDATRA);
				DatabaseComboBox.Items.Add(m_sHPBSF);
			}
			else  // spec doesn't call for bib dbs.
			{
				DatabaseComboBox.Items.Add(m_sWorldCat); 
				DatabaseComboBox.Items.Add(m_sAuthFile);
				DatabaseComboBox.Items.Add(m_sZENDATRA);
			}
			DatabaseComboBox.SelectedIndex = 0;	   //	A default.

		}

		/// <summary>
		/// Non-record locks take no query or database, so both inputs are disabled for that index.
		/// Unlock is enabled only while a list row is selected.
		/// </summary>
		private void EnableButtons()
		{

			if (IndexComboBox.Text == m_sNonRecordLocks)
			{
				QueryTextBox.Enabled = false;
				DatabaseComboBox.Enabled = false; 
			}
			else
			{
				QueryTextBox.Enabled = true;
				DatabaseComboBox.Enabled = true;
			}

			// If nothing in the list is selected, the Unlocking
			// button is disabled

			ListView.SelectedListViewItemCollection selitems = listView1.SelectedItems;
			if ((selitems != null) && (selitems.Count > 0))
			{
				UnlockButton.Enabled = true;
			}
			else
			{
				UnlockButton.Enabled = false;
			}
		}

		private void IndexComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			LoadDatabaseList();
			EnableButtons();
		}

		/// <summary>
		/// Resetting the index rebuilds the database list only if the index actually changes, so
		/// the database is also set back to 0 here for the case where the first index was already
		/// chosen.
		/// </summary>
		private void ClearSearchButton_Click(object sender, System.EventArgs e)
		{
			IndexComboBox.SelectedIndex = 0;
			DatabaseComboBox.SelectedIndex = 0;
			QueryTextBox.Clear();
			QueryTextBox.Focus();
			
		}  //  ClearSearchButton_Click

		/// <summary>
		/// Only the authorization index is checked; every other index passes. Length is the sole
		/// test after trimming and splitting on '-': '123456789' passes as one part and
		/// '123-456-789' as three parts of three, while '12-345' (two parts) and '1234-567-89'
		/// fail.
		/// </summary>
		private bool ValidateQuery()
		{
			bool isValid = true;
		
			// Is the authorization number in the correct format.
			// It is either a 9 digit number or formatted 3-3-3
			if(IndexComboBox.Text.ToString() == m_sAuthoNum)
			{
				string [] strarr;
				strarr = QueryTextBox.Text.Trim().Split(new char[]{'-'});

				if(strarr.GetLength(0) == 1)
				{
					if( (strarr[0].Length != 9) )
					{
						isValid = false;
					}
				}
				else if(strarr.GetLength(0) == 3)
				{
					if( (strarr[0].Length != 3) || (strarr[1].Length != 3) || (strarr[2].Length != 3))
					{
						isValid = false;
					}
				}
				else
				{
					isValid = false;
				}
			}

			return isValid;
		}  // ValidateQuery

		/// <summary>
		/// Returns the ValidateQuery result. When it is valid, both ref arguments are overwritten
		/// from the current combo texts, falling back to authorization and oluc if no string
		/// matches. When it is invalid, they are left unchanged and a message box reports the badly
		/// formed authorization number.
		/// </summary>
		private bool BuildQuery(ref ConnexionUISchema.alIndex eIndex, ref ConnexionUISchema.databaseId nDatabaseId)
		{
			bool retVal = ValidateQuery();

			if(retVal == true)
			{
			// Get the index type.
				eIndex = ConnexionUISchema.alIndex.authorization;  //  A default.

				// The combo items are the localized index strings loaded in Load.
				switch (IndexComboBox.Text)
				{
					case string s when s == m_sAuthoNum:
						eIndex=ConnexionUISchema.alIndex.authorization;
						break;
					case string s when s == m_sInstSym:
						eIndex=ConnexionUISchema.alIndex.institution;
						break;
					case string s when s == m_sVELTARIXNum:
						eIndex=ConnexionUISchema.alIndex.record;
						break;
					case string s when s == m_sNonRecordLocks:
						eIndex=ConnexionUISchema.alIndex.nonrecord;
						break;
					default:
						// this case is unexpected and should be noted as such.
						break;
				} // End switch

			// Get database id.
			// Set as a default.
				nDatabaseId = ConnexionUISchema.databaseId.oluc;
				
				// The combo items are the localized database strings loaded in Load.
				switch (DatabaseComboBox.Text)
				{
					case string s when s == m_sWorldCat:
						nDatabaseId = ConnexionUISchema.databaseId.oluc;
						break;
					case string s when s == m_sBibSF:
						nDatabaseId = ConnexionUISchema.databaseId.corc3Save;
						break;
					case string s when s == m_sBibCD:
						nDatabaseId = ConnexionUISchema.databaseId.corc3constantData;
						break;
					case string s when s == m_sAuthFile:
						nDatabaseId = ConnexionUISchema.databaseId.CorcAuthDB;
						break;
					case string s when s == m_sAuthSF:
						nDatabaseId = ConnexionUISchema.databaseId.CorcAuthDBSave;
						break;
					case string s when s == m_sAuthCD:
						nDatabaseId = ConnexionUISchema.databaseId.corcauthconstantData;
						break;
					case string s when s == m_sZENDATRA:
						nDatabaseId = ConnexionUISchema.databaseId.zendatra;
						break;
					case string s when s == m_sHPBSF:
						nDatabaseId = ConnexionUISchema.databaseId.zendatraSave;
						break;
					default:
						// this case is unexpected and should be noted as such.
						break;
				} // End switch

			} else {
				// query/index combination is not valid
				string sMessage = AppDesktop.m_MessageResourceMgr.GetString("VELTARIXSearchUserInfoAuthoPoorlyFormed", AppDesktop.m_ci);
				MessageBox.Show(this, sMessage, m_App.AppName);
			}

			return retVal;

		} // End BuildQuery

		/// <summary>
		/// bDisplayMessages is false for the refresh after an unlock, so an emptied list raises no
		/// message. Returns true only when the host reports a positive count and a non-null array;
		/// after any other valid query the list is cleared. When BuildQuery fails nothing is
		/// searched and the list stays, but EnableButtons still runs.
		/// </summary>
		private bool DoSearch(bool bDisplayMessages)
		{
			bool bRet = false;

			ConnexionUISchema.LocksInfo[] retLocksInfo = null;

			ConnexionUISchema.alIndex eSearchIndex = ConnexionUISchema.alIndex.institution;

			if(BuildQuery(ref eSearchIndex, ref m_nDatabaseId ))
			{
				Cursor.Current = Cursors.WaitCursor;

				if ((m_App.m_HostSession.SearchActiveLockInfo(m_nDatabaseId,
					QueryTextBox.Text.Trim(), eSearchIndex, out retLocksInfo) > 0) && (retLocksInfo != null))
				{
					// save index used for search operation in last request
					// so that we can use appropriate index for an optional unlock request
					// based on last search
					m_eLastSuccessfulIndex = eSearchIndex;

					listView1.Items.Clear();

					foreach (ConnexionUISchema.LocksInfo locksinfo in retLocksInfo)
					{
						// Null fields become empty strings. The six values follow the column order
						// set in InitializeComponent, and UnlockButton_Click reads the user from
						// column 0 and the lock key from column 1.
						ListViewItem lvItem = new ListViewItem(
							new string[] {                            (locksinfo.User == null ? "" : locksinfo.User),
																	  (locksinfo.LockKeyAndSessionID == null ? "" : locksinfo.LockKeyAndSessionID),
																	  (locksinfo.OriginalTimeStamp == null ? "" : locksinfo.OriginalTimeStamp),
																	  (locksinfo.TimeStamp == null ? "" : locksinfo.TimeStamp),
																	  (locksinfo.Timeout == null ? "" : locksinfo.Timeout),
																	  (locksinfo.Description == null ? "" : locksinfo.Description) });
						listView1.Items.Add(lvItem);
					}
					bRet = true;
				}
				else  // No records found
				{
					listView1.Items.Clear();	
					if(bDisplayMessages == true)
					{
						string sMessage = AppDesktop.m_MessageResourceMgr.GetString("VELTARIXActiveLocksNoLocksFound", AppDesktop.m_ci);
						MessageBox.Show(this, sMessage, m_App.AppName);
					}	

				}
				
				Cursor.Current = Cursors.Default;
			}

			EnableButtons();

			return bRet;
		} // End DoSearch

		private void SearchButton_Click(object sender, System.EventArgs e)
		{
			DoSearch(true);
		}

		/// <summary>
		/// The list allows a single selection, so the arrays hold one entry, though the loop
		/// handles any count. The user column text is sent as the session value. A failed unlock
		/// leaves the list as it is, and a successful one reruns the search without messages.
		/// </summary>
		private void UnlockButton_Click(object sender, System.EventArgs e)
		{
			// Enabled only if something is selected in the control.
			ListView.SelectedListViewItemCollection selitems = listView1.SelectedItems;
			if ((selitems != null) && (selitems.Count > 0))
			{
				//there is some item selected in the list
				string [] unlockKeys = new string[listView1.SelectedItems.Count];
				string [] sessions = new string[listView1.SelectedItems.Count];
				for (int i = 0; i < listView1.SelectedItems.Count; i++)
				{
					unlockKeys[i] = selitems[i].SubItems[1].Text;
					sessions[i] = selitems[i].SubItems[0].Text;
				}

				bool bRet =m_App.m_HostSession.VELTARIXUnlockRecords(
					m_nDatabaseId,
					unlockKeys,
					sessions,
					m_eLastSuccessfulIndex);
				if (bRet)
				{
					// refresh the list
					DoSearch(false);
				}
			} //	End EnableButton check
		}

		/// <summary>
		/// The form's Tag holds the key passed to the context help.
		/// </summary>
		private void ActiveLockInformationDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
			hlpevent.Handled = true;
		}

		/// <summary>
		/// Shared by the query box and both combo boxes. Enter runs the search only while
		/// SearchButton is enabled, and Handled keeps the key from going further. A search that
		/// found locks moves focus to the results.
		/// </summary>
		private void ActiveLockInfo_KeyDown(object sender, KeyEventArgs e)
		{
			// Is Enter key pressed
			// kludge the enabled property is used to track valid Query state
			// and a method to determine if the index query is valid.
			if ((e.KeyCode == Keys.Return) && SearchButton.Enabled)
			{	
				// do the search if query is valid
				bool bSucceeded=DoSearch(true);
				EnableButtons();
				e.Handled = true;
				// If search is successful, move focus to the result list
				// This simulates tab of the search query results from the query
				// which moves focus to search results.
				if (bSucceeded)
				{
					this.ActiveControl = listView1;
				}
			}	
		}

		private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			EnableButtons();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Most text, sizes and positions come from the form's resources. The list uses detail view
		/// with full-row, single selection and keeps its selection shown when focus leaves.
		/// IDCANCEL is the cancel button, so Escape closes the dialog.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActiveLockInformationDlg));
			this.panel1 = new System.Windows.Forms.Panel();
			this.UnlockButton = new System.Windows.Forms.Button();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.ClearSearchButton = new System.Windows.Forms.Button();
			this.IndexComboBox = new System.Windows.Forms.ComboBox();
			this.SearchBy = new System.Windows.Forms.Label();
			this.DatabaseComboBox = new System.Windows.Forms.ComboBox();
			this.Database = new System.Windows.Forms.Label();
			this.QueryTextBox = new System.Windows.Forms.TextBox();
			this.SearchForLabel = new System.Windows.Forms.Label();
			this.SearchButton = new System.Windows.Forms.Button();
			this.listView1 = new System.Windows.Forms.ListView();
			this.UserColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.LockKeyColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.OriginalTimestampColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.CurrentTimestampColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.TimeoutColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.DescriptionColumnHeader = new System.Windows.Forms.ColumnHeader();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.AccessibleDescription = null;
			this.panel1.AccessibleName = null;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BackgroundImage = null;
			this.panel1.Controls.Add(this.UnlockButton);
			this.panel1.Controls.Add(this.IDCANCEL);
			this.panel1.Font = null;
			this.panel1.Name = "panel1";
			// 
			// UnlockButton
			// 
			this.UnlockButton.AccessibleDescription = null;
			resources.ApplyResources(this.UnlockButton, "UnlockButton");
			this.UnlockButton.BackgroundImage = null;
			this.UnlockButton.Cursor = System.Windows.Forms.Cursors.Default;
			this.UnlockButton.Font = null;
			this.UnlockButton.Name = "UnlockButton";
			this.UnlockButton.Click += new System.EventHandler(this.UnlockButton_Click);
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
			// ClearSearchButton
			// 
			this.ClearSearchButton.AccessibleDescription = null;
			resources.ApplyResources(this.ClearSearchButton, "ClearSearchButton");
			this.ClearSearchButton.BackgroundImage = null;
			this.ClearSearchButton.Cursor = System.Windows.Forms.Cursors.Default;
			this.ClearSearchButton.Font = null;
			this.ClearSearchButton.Name = "ClearSearchButton";
			this.ClearSearchButton.Click += new System.EventHandler(this.ClearSearchButton_Click);
			// 
			// IndexComboBox
			// 
			this.IndexComboBox.AccessibleDescription = null;
			this.IndexComboBox.AccessibleName = null;
			resources.ApplyResources(this.IndexComboBox, "IndexComboBox");
			this.IndexComboBox.BackgroundImage = null;
			this.IndexComboBox.Font = null;
			this.IndexComboBox.Name = "IndexComboBox";
			this.IndexComboBox.SelectedIndexChanged += new System.EventHandler(this.IndexComboBox_SelectedIndexChanged);
			this.IndexComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ActiveLockInfo_KeyDown);
			// 
			// SearchBy
			// 
			this.SearchBy.AccessibleDescription = null;
			resources.ApplyResources(this.SearchBy, "SearchBy");
			this.SearchBy.Name = "SearchBy";
			// 
			// DatabaseComboBox
			// 
			this.DatabaseComboBox.AccessibleDescription = null;
			this.DatabaseComboBox.AccessibleName = null;
			resources.ApplyResources(this.DatabaseComboBox, "DatabaseComboBox");
			this.DatabaseComboBox.BackgroundImage = null;
			this.DatabaseComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.DatabaseComboBox.Font = null;
			this.DatabaseComboBox.Name = "DatabaseComboBox";
			this.DatabaseComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ActiveLockInfo_KeyDown);
			// 
			// Database
			// 
			this.Database.AccessibleDescription = null;
			resources.ApplyResources(this.Database, "Database");
			this.Database.Font = null;
			this.Database.Name = "Database";
			// 
			// QueryTextBox
			// 
			this.QueryTextBox.AccessibleDescription = null;
			this.QueryTextBox.AccessibleName = null;
			resources.ApplyResources(this.QueryTextBox, "QueryTextBox");
			this.QueryTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.QueryTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
			this.QueryTextBox.BackgroundImage = null;
			this.QueryTextBox.Font = null;
			this.QueryTextBox.Name = "QueryTextBox";
			this.QueryTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ActiveLockInfo_KeyDown);
			// 
			// SearchForLabel
			// 
			this.SearchForLabel.AccessibleDescription = null;
			resources.ApplyResources(this.SearchForLabel, "SearchForLabel");
			this.SearchForLabel.Name = "SearchForLabel";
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
			// listView1
			// 
			this.listView1.AccessibleDescription = null;
			resources.ApplyResources(this.listView1, "listView1");
			this.listView1.BackgroundImage = null;
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.UserColumnHeader,
				this.LockKeyColumnHeader,
				this.OriginalTimestampColumnHeader,
				this.CurrentTimestampColumnHeader,
				this.TimeoutColumnHeader,
				this.DescriptionColumnHeader});
			this.listView1.Font = null;
			this.listView1.FullRowSelect = true;
			this.listView1.HideSelection = false;
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
			// 
			// UserColumnHeader
			// 
			resources.ApplyResources(this.UserColumnHeader, "UserColumnHeader");
			// 
			// LockKeyColumnHeader
			// 
			resources.ApplyResources(this.LockKeyColumnHeader, "LockKeyColumnHeader");
			// 
			// OriginalTimestampColumnHeader
			// 
			resources.ApplyResources(this.OriginalTimestampColumnHeader, "OriginalTimestampColumnHeader");
			// 
			// CurrentTimestampColumnHeader
			// 
			resources.ApplyResources(this.CurrentTimestampColumnHeader, "CurrentTimestampColumnHeader");
			// 
			// TimeoutColumnHeader
			// 
			resources.ApplyResources(this.TimeoutColumnHeader, "TimeoutColumnHeader");
			// 
			// DescriptionColumnHeader
			// 
			resources.ApplyResources(this.DescriptionColumnHeader, "DescriptionColumnHeader");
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
			// ActiveLockInformationDlg
			// 
			this.AccessibleDescription = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.CancelButton = this.IDCANCEL;
			this.Controls.Add(this.listView1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.ClearSearchButton);
			this.Controls.Add(this.SearchButton);
			this.Controls.Add(this.SearchForLabel);
			this.Controls.Add(this.QueryTextBox);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.IndexComboBox);
			this.Controls.Add(this.SearchBy);
			this.Controls.Add(this.DatabaseComboBox);
			this.Controls.Add(this.Database);
			this.Font = null;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ActiveLockInformationDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Tag = "ActiveLockInformationDlg";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ActiveLockInformationDlg_HelpRequested);
			this.Load += new System.EventHandler(this.ActiveLockInformationDlg_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
