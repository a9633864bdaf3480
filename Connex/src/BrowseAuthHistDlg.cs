/*
 * Lets the user choose an index from a list of display labels, each mapped to a short code, and
 * enter a term with a history of up to ten earlier terms saved in the dialog settings. Load
 * creates the resource managers, fills both lists and restores the last index used, so later
 * string lookups depend on Load having run first. On OK, an empty term shows a message and clears
 * m_bCanClose, which makes the Closing handler cancel that one close. Otherwise the term goes to
 * the top of the history and both the history and the index label are saved. RootIndex and
 * RootTerm expose the result, and the ALA button inserts characters at a caret position tracked by
 * the combo box events.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

namespace Connex
{
	/// <summary>
	/// Summary description for BrowseAuthHistDlg.
	/// </summary>
	internal class BrowseAuthHistDlg : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDCANCEL;
		protected System.Windows.Forms.Button IDOK;
		/// <summary>
		/// Maps each displayed index label to its code ("me", "ln" or "an"). It is built in
		/// LoadIndexDropListValues.
		/// </summary>
		private Hashtable m_htIndexLabels;
		private System.Windows.Forms.ComboBox IndexComboBox;
		private System.Windows.Forms.Label IndexLabel;
		private System.Windows.Forms.Panel panel1;
		protected System.Windows.Forms.Button ALAEntry;

		private AppDesktop m_App;
		private System.Windows.Forms.ComboBox RootTermComboBox;
		private System.Windows.Forms.Label RootTermLabel;
		protected System.Windows.Forms.Button ClearSearchButton;
		private System.ComponentModel.Container components = null;

		// for ALA button
		private System.Windows.Forms.ComboBox m_ComboBoxFocus;
		/// <summary>
		/// Caret position in m_ComboBoxFocus, refreshed on key down, click and text or selection
		/// change, and handed to the ALA character picker.
		/// </summary>
		private int m_nInsertionPoint;

		/// <summary>
		/// Set only in IDOK_Click, so RootTerm stays empty until OK is pressed.
		/// </summary>
		private string m_sQuery = "";
		static private int MaxQueriesInComboBox = 10;
		/// <summary>
		/// Cleared by IDOK_Click to veto one close. The Closing handler resets it to true.
		/// </summary>
		private bool m_bCanClose = true;
		/// <summary>
		/// Static, so it is shared by every instance and overwritten by each constructor.
		/// </summary>
		static private System.Globalization.CultureInfo CI = null;
		/// <summary>
		/// Static like CI, and created again on every Load.
		/// </summary>
		static private ResourceManager m_DialogResourceMgr = null;
		static private ResourceManager m_MessageStringsResourceMgr = null;


		public BrowseAuthHistDlg(AppDesktop app)
		{
			InitializeComponent();

			m_App = app;

			// get this once per instantiation since this is a modeless dialog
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrowseAuthHistDlg));
            this.IDHELP = new System.Windows.Forms.Button();
            this.IDCANCEL = new System.Windows.Forms.Button();
            this.IDOK = new System.Windows.Forms.Button();
            this.IndexLabel = new System.Windows.Forms.Label();
            this.RootTermLabel = new System.Windows.Forms.Label();
            this.IndexComboBox = new System.Windows.Forms.ComboBox();
            this.RootTermComboBox = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ClearSearchButton = new System.Windows.Forms.Button();
            this.ALAEntry = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // IDHELP
            // 
            this.IDHELP.AccessibleDescription = null;
            resources.ApplyResources(this.IDHELP, "IDHELP");
            this.IDHELP.BackgroundImage = null;
            this.IDHELP.Cursor = System.Windows.Forms.Cursors.Default;
            this.IDHELP.Font = null;
            this.IDHELP.Name = "IDHELP";
            this.IDHELP.Click += new System.EventHandler(this.IDHELP_Click);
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
            // Mono closes a modal form as soon as a button sets its DialogResult, before the button's Click handlers;
            // OK's result is set after IDOK_Click instead, so the Closing handler sees its flag as on .NET;
            // and a dialog shown again starts with no result, as ShowDialog gives it on .NET.
            this.IDOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.IDOK.Click += delegate { if (this.DialogResult == System.Windows.Forms.DialogResult.None) this.DialogResult = System.Windows.Forms.DialogResult.OK; };
            this.VisibleChanged += delegate { if (this.Visible) this.DialogResult = System.Windows.Forms.DialogResult.None; };
            // 
            // IndexLabel
            // 
            this.IndexLabel.AccessibleDescription = null;
            resources.ApplyResources(this.IndexLabel, "IndexLabel");
            this.IndexLabel.Font = null;
            this.IndexLabel.Name = "IndexLabel";
            // 
            // RootTermLabel
            // 
            this.RootTermLabel.AccessibleDescription = null;
            resources.ApplyResources(this.RootTermLabel, "RootTermLabel");
            this.RootTermLabel.Font = null;
            this.RootTermLabel.Name = "RootTermLabel";
            // 
            // IndexComboBox
            // 
            this.IndexComboBox.AccessibleDescription = null;
            resources.ApplyResources(this.IndexComboBox, "IndexComboBox");
            this.IndexComboBox.BackgroundImage = null;
            this.IndexComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.IndexComboBox.Font = null;
            this.IndexComboBox.Name = "IndexComboBox";
            // 
            // RootTermComboBox
            // 
            this.RootTermComboBox.AccessibleDescription = null;
            resources.ApplyResources(this.RootTermComboBox, "RootTermComboBox");
            this.RootTermComboBox.BackgroundImage = null;
            this.RootTermComboBox.Font = null;
            this.RootTermComboBox.Name = "RootTermComboBox";
            this.RootTermComboBox.Enter += new System.EventHandler(this.QueryComboBox_Enter);
            this.RootTermComboBox.SelectedIndexChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
            this.RootTermComboBox.TextChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
            this.RootTermComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyDown);
            this.RootTermComboBox.Click += new System.EventHandler(this.SetComboBoxInsertionPoint);
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.ClearSearchButton);
            this.panel1.Controls.Add(this.IDOK);
            this.panel1.Controls.Add(this.IDHELP);
            this.panel1.Controls.Add(this.IDCANCEL);
            this.panel1.Controls.Add(this.ALAEntry);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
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
            // ALAEntry
            // 
            this.ALAEntry.AccessibleDescription = null;
            resources.ApplyResources(this.ALAEntry, "ALAEntry");
            this.ALAEntry.BackgroundImage = null;
            this.ALAEntry.Cursor = System.Windows.Forms.Cursors.Default;
            this.ALAEntry.Font = null;
            this.ALAEntry.Name = "ALAEntry";
            this.ALAEntry.Click += new System.EventHandler(this.ALAEntry_Click);
            // 
            // BrowseAuthHistDlg
            // 
            this.AcceptButton = this.IDOK;
            this.AccessibleDescription = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.IndexLabel);
            this.Controls.Add(this.RootTermLabel);
            this.Controls.Add(this.IndexComboBox);
            this.Controls.Add(this.RootTermComboBox);
            this.Font = null;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BrowseAuthHistDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Tag = "BrowseAuthHistDlg";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.BrowseAuthHistDlg_Closing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.BrowseAuthHistDlg_HelpRequested);
            this.Load += new System.EventHandler(this.BrowseAuthHistDlg_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		public string RootIndex
		{
			get
			{
				// Looks up the current combo text, so this returns an empty string when that text
				// is not one of the mapped labels.
				return GetRootLabel(IndexComboBox, m_htIndexLabels);
			}
		}

		public string RootTerm
		{
			get
			{
				return m_sQuery;
			}
		}

		private void BrowseAuthHistDlg_Load(object sender, System.EventArgs e)
		{
			System.Reflection.Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
			m_DialogResourceMgr = new ResourceManager( "Connex.DialogStrings", assem );
			m_MessageStringsResourceMgr = new ResourceManager( "Connex.MessageStrings", assem );

			// Sizes above 15 are capped, so a record font size of 18 gives 15-point combo boxes.
			int nFontSize = (int) m_App.m_Options.RecFontSize;
			if( nFontSize > 15 )
				nFontSize = 15;
			RootTermComboBox.Font = new System.Drawing.Font( m_App.m_Options.RecFontName, (float) nFontSize );

			IndexComboBox.Font = RootTermComboBox.Font;

			LoadIndexDropListValues();
			IndexComboBox.SelectedItem = 0;

			LoadListOfQueries();
			if( RootTermComboBox.Items.Count > 0 )
				RootTermComboBox.SelectedIndex = 0;
		
			// Retrieve the index that the user last selected and position the
			// index drop list to this device.  if we don't find it, I want
			// the index to be positioned to the first item in the list.
			int nSelection = 0;
			// Without a saved value, or with an empty one, the first index in the list stays
			// selected.
			string sIndexLastSearched = null;
			if( m_App.m_DialogSettings.GetSetting("BrowseAuthHistDlg", "IndexLastSearched", 
											ref sIndexLastSearched) &&
				sIndexLastSearched != null && sIndexLastSearched != "" )
			{
				// FindString matches by prefix and returns -1 when nothing matches, which falls
				// back to index 0.
				nSelection = IndexComboBox.FindString( sIndexLastSearched );
				if( nSelection < 0 )
					nSelection = 0;
			}

			this.IndexComboBox.SelectedIndex = nSelection;
			// Puts the caret in the term box so the user can type straight away.
			this.ActiveControl = RootTermComboBox;

		}

		private void LoadIndexDropListValues()
		{
			string sMainEntry = m_DialogResourceMgr.GetString( "AuthHistBrowseMEequals", CI );
			string sAuthName = m_DialogResourceMgr.GetString( "AuthHistBrowseANcolon", CI );
			string sLCNameHeadings = m_DialogResourceMgr.GetString( "AuthHistBrowseLNequals", CI );

			// need default values
			IndexComboBox.Items.Add(sMainEntry);
			// The order of these items sets the default: index 0 is the main entry label.
			IndexComboBox.Items.Add(sLCNameHeadings);
			IndexComboBox.Items.Add(sAuthName);


			//  a hash from label (what the user sees) to index (what the string is to set camp)
			m_htIndexLabels = new Hashtable();
			// Hashtable.Add throws if two of the resource strings are identical.
			m_htIndexLabels.Add( sMainEntry, "me" );
			m_htIndexLabels.Add( sLCNameHeadings, "ln" );
			m_htIndexLabels.Add( sAuthName, "an" );
		}
			
		private string GetRootLabel( ComboBox myControl, Hashtable htIndexLabels )
		{
			string sRootIndex = "";
			if( htIndexLabels.Contains( myControl.Text ) )
				sRootIndex = (string) htIndexLabels[myControl.Text];
			return sRootIndex;
		}

		private void LoadListOfQueries()
		{
			int n = 0;
			string sQuery = "";
			string sKey = "";
			// Reads keys SavedQuery0 through SavedQuery9. Missing or empty entries are skipped, so
			// the later terms move up.
			for( n=0; n<MaxQueriesInComboBox; n++ )
			{
				sKey = "SavedQuery" + n.ToString();
				if( m_App.m_DialogSettings.GetSetting("BrowseAuthHistDlg", sKey, 
												ref sQuery) &&
					sQuery != "" && sQuery != null )
				{
					RootTermComboBox.Items.Add( sQuery );
				}
			}
		}

		private void SerializeListOfQueries()
		{
			int nCount = RootTermComboBox.Items.Count;
			int n = 0;
			string sQuery = "";
			string sKey = "";
			// Writes only as many keys as there are items, up to ten, so saved keys past the
			// current count are left unchanged.
			for( n=0; n<nCount && n<MaxQueriesInComboBox; n++ )
			{
				sKey = "SavedQuery" + n.ToString();
				sQuery = (string) RootTermComboBox.Items[n];
				m_App.m_DialogSettings.SaveSetting( "BrowseAuthHistDlg", sKey, sQuery );
			}
		}


		/// <summary>
		/// Moves a new term to the top of the list. Example: ["a","b","c"] plus "d" first copies
		/// "c" to a new last slot, giving ["a","b","c","c"], then shifts everything down to
		/// ["a","a","b","c"], then gives ["d","a","b","c"]. With ten items, the last one drops off.
		/// A term equal to the first item changes nothing, and copies of it further down are not
		/// removed.
		/// </summary>
		private void AddQueryToRetainList( ComboBox control, string sQuery )
		{
			if( control.Items.Count == 0 )
			{
				control.Items.Add( sQuery );
				return;
			}

			if( sQuery != control.Items[0].ToString() )
			{
				// add or shift everything down 1 space
				if( control.Items.Count < MaxQueriesInComboBox )
					control.Items.Insert( control.Items.Count, 
							control.Items[control.Items.Count-1] );
			
				for( int n=control.Items.Count-1; n>0; n-- )
					control.Items[n] = control.Items[n-1];
			
				// add it to the top of the list
				control.Items[0] = sQuery;
				control.SelectedIndex = 0;
			}
		}

		private void AddQueryToRetainList()
		{
			AddQueryToRetainList( RootTermComboBox, RootTermComboBox.Text );
		}

		#region Handler Functions
		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			// Tag holds the help context key assigned in InitializeComponent.
			UtilityLib.ClientHelp.ShowContextHelp( this, this.Tag.ToString() );			
		}

		private void BrowseAuthHistDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			UtilityLib.ClientHelp.ShowContextHelp( this, this.Tag.ToString() );			
			// Marks the request handled so it goes no further.
			hlpevent.Handled = true;
		}


		private void IDOK_Click(object sender, System.EventArgs e)
		{
			m_sQuery = RootTermComboBox.Text;

			// don't do anything if there is no query
			if( m_sQuery == "" )
			{
				string sMessage = m_MessageStringsResourceMgr.GetString("WorldCatSearchNoQueryEntered", CI);
				System.Windows.Forms.MessageBox.Show(this, sMessage, Client.app.AppName);

				// Makes the Closing handler cancel this close, so the dialog stays open for input.
				this.m_bCanClose = false;
				return;
			}
			// have to do this or they go to lost and found
			AddQueryToRetainList();
			SerializeListOfQueries();

			// Record which index the user selected so that the next time
			// they open this dialog, this setting will be retrieved and
			// displayed (since this is a new instantiation every time we
			// have to store it in the AppProfile.)
			m_App.m_DialogSettings.SaveSetting( "BrowseAuthHistDlg",
						"IndexLastSearched", IndexComboBox.Text );
		}		
		#endregion

		#region ALA character management
		// for ALA button
		private void QueryComboBox_Enter(object sender, System.EventArgs e)
		{
			// Records which combo box the ALA picker will write into.
			m_ComboBoxFocus = (ComboBox) sender;
		}

		private void SetComboBoxInsertionPoint(object sender, System.EventArgs e)
		{
			// Captured on each click and each text or selection change, so the ALA insertion
			// follows the caret.
			m_nInsertionPoint = ((ComboBox)sender).SelectionStart;
		}

		private void ComboBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			m_nInsertionPoint = ((ComboBox)sender).SelectionStart;
		}

		private void ALAEntry_Click(object sender, System.EventArgs e)
		{
			// Passes the target combo box, the caret position, this form as parent and the profile
			// settings.
			UtilityLib.ALACharacterSelection ALAsel = 
				new UtilityLib.ALACharacterSelection(System.Reflection.Assembly.GetExecutingAssembly().Location,m_ComboBoxFocus,m_nInsertionPoint,this,AppDesktop.m_ProfileSettings);
			this.AddOwnedForm(ALAsel);
			// Modal, so focus is restored only after the picker closes.
			ALAsel.ShowDialog();
			// make sure control focus is set in ComboBox text box
            // when control returns from ALA character selection
			m_ComboBoxFocus.Focus();	
		}
		#endregion

		private void BrowseAuthHistDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if( !m_bCanClose )
			{
				// Resets the flag so only one close is vetoed and the next OK or Cancel can close
				// the dialog.
				m_bCanClose = true;
				e.Cancel = true;
			}
		}

		private void ClearSearchButton_Click(object sender, EventArgs e)
		{
			// clear the search text box
			RootTermComboBox.Text = "";

			// keep the cursor in the search text box to hasten new search entry
			RootTermComboBox.Focus();
		}
	}
}
