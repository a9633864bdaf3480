using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using UtilityLib;

namespace Connex
{
	/// <summary>
	/// Dialog for browsing authority files.
	/// </summary>
	internal class BrowseAFDlg : System.Windows.Forms.Form
	{
    private Hashtable m_htIndexLabels;
    private AppDesktop m_App;
    private System.Windows.Forms.ComboBox m_ComboBoxFocus;
    private int m_nInsertionPoint;

    private static int MaxQueriesInComboBox = 10;
    private static System.Globalization.CultureInfo CI=null;
    private static System.Resources.ResourceManager m_DialogResourceMgr = null;
    private static System.Resources.ResourceManager m_MessageStringsResourceMgr = null;
    private string m_sRoot = "";
    private string m_sExpanded = "";
    private string m_sQuery = "";

    private bool m_bCanClose = true;

    protected System.Windows.Forms.Button IDHELP;
    protected System.Windows.Forms.Button IDCANCEL;
    protected System.Windows.Forms.Button IDOK;
    private System.Windows.Forms.ComboBox IndexComboBox;
    private System.Windows.Forms.Label IndexLabel;
    private System.Windows.Forms.Panel panel1;
    protected System.Windows.Forms.Button ALAEntry;
    private System.Windows.Forms.ComboBox RootTermComboBox;
    private System.Windows.Forms.Label RootTermLabel;
    private System.Windows.Forms.Label SubheadingLabel;
    protected System.Windows.Forms.Button ClearSearchButton;
    private System.Windows.Forms.ComboBox ExpandedTermComboBox;
    private System.ComponentModel.Container components = null;
	
		public BrowseAFDlg(AppDesktop app)
		{

      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      m_App = app;
      // CI is static, so every instance of this dialog uses the culture current at the time the
      // latest one was constructed.
      CI = AppDesktop.m_ci;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrowseAFDlg));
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
      this.SubheadingLabel = new System.Windows.Forms.Label();
      this.ExpandedTermComboBox = new System.Windows.Forms.ComboBox();
      this.panel1.SuspendLayout();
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
      // Mono closes a modal form as soon as a button sets its DialogResult, before the button's Click handlers;
      // OK's result is set after IDOK_Click instead, so the Closing handler sees its flag as on .NET;
      // and a dialog shown again starts with no result, as ShowDialog gives it on .NET.
      this.IDOK.DialogResult = System.Windows.Forms.DialogResult.None;
      this.IDOK.Click += delegate { if (this.DialogResult == System.Windows.Forms.DialogResult.None) this.DialogResult = System.Windows.Forms.DialogResult.OK; };
      this.VisibleChanged += delegate { if (this.Visible) this.DialogResult = System.Windows.Forms.DialogResult.None; };
      // 
      // IndexLabel
      // 
      resources.ApplyResources(this.IndexLabel, "IndexLabel");
      this.IndexLabel.Name = "IndexLabel";
      // 
      // RootTermLabel
      // 
      resources.ApplyResources(this.RootTermLabel, "RootTermLabel");
      this.RootTermLabel.Name = "RootTermLabel";
      // 
      // IndexComboBox
      // 
      resources.ApplyResources(this.IndexComboBox, "IndexComboBox");
      this.IndexComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.IndexComboBox.Name = "IndexComboBox";
      this.IndexComboBox.Sorted = true;
      // 
      // RootTermComboBox
      // 
      resources.ApplyResources(this.RootTermComboBox, "RootTermComboBox");
      this.RootTermComboBox.Name = "RootTermComboBox";
      this.RootTermComboBox.SelectedIndexChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
      this.RootTermComboBox.TextChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
      this.RootTermComboBox.Click += new System.EventHandler(this.SetComboBoxInsertionPoint);
      this.RootTermComboBox.Enter += new System.EventHandler(this.QueryComboBox_Enter);
      this.RootTermComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyDown);
      // 
      // panel1
      // 
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Controls.Add(this.ClearSearchButton);
      this.panel1.Controls.Add(this.IDOK);
      this.panel1.Controls.Add(this.IDHELP);
      this.panel1.Controls.Add(this.IDCANCEL);
      this.panel1.Controls.Add(this.ALAEntry);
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
      // SubheadingLabel
      // 
      resources.ApplyResources(this.SubheadingLabel, "SubheadingLabel");
      this.SubheadingLabel.Name = "SubheadingLabel";
      // 
      // ExpandedTermComboBox
      // 
      resources.ApplyResources(this.ExpandedTermComboBox, "ExpandedTermComboBox");
      this.ExpandedTermComboBox.Name = "ExpandedTermComboBox";
      this.ExpandedTermComboBox.SelectedIndexChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
      this.ExpandedTermComboBox.TextChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
      this.ExpandedTermComboBox.Click += new System.EventHandler(this.SetComboBoxInsertionPoint);
      this.ExpandedTermComboBox.Enter += new System.EventHandler(this.QueryComboBox_Enter);
      this.ExpandedTermComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyDown);
      // 
      // BrowseAFDlg
      // 
      this.AcceptButton = this.IDOK;
      resources.ApplyResources(this, "$this");
      this.CancelButton = this.IDCANCEL;
      this.Controls.Add(this.SubheadingLabel);
      this.Controls.Add(this.ExpandedTermComboBox);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.IndexLabel);
      this.Controls.Add(this.RootTermLabel);
      this.Controls.Add(this.IndexComboBox);
      this.Controls.Add(this.RootTermComboBox);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "BrowseAFDlg";
      this.ShowInTaskbar = false;
      this.Tag = "BrowseAFDlg";
      this.Closing += new System.ComponentModel.CancelEventHandler(this.BrowseAFDlg_Closing);
      this.Load += new System.EventHandler(this.BrowseAFDlg_Load);
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.BrowseAFDlg_HelpRequested);
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    /// <summary>
    /// Getter that returns the label corresponding to the server side index
    /// in the combo box control. The label associated with the controls
    /// selected index value is used to create a root term index for the server.
    /// (if you select "Title" from the IndexCombo box, this function returns "rti":
    /// r is used to denote root, ti is the label the server uses to identify the index).
    /// </summary>
    public string RootIndex
    {
      get
      {
        // Returns "" when the selected text has no entry in m_htIndexLabels.
        return GetRootLabel(this.IndexComboBox, m_htIndexLabels);
      }
      
    }

    /// <summary>
    /// Getter that returns the label corresponding to the server side index
    /// in the combo box control. The label associated with the controls
    /// selected index value is used to create a expanded term index for the server.
    /// (if you select "Title" from the IndexCombo box, this function returns "xti":
    /// x is used to denote "expanded", ti is the label the server uses to identify the index).
    /// </summary>
    public string ExpandedIndex
    {
      get
      {
        return GetExpandedLabel(this.IndexComboBox, m_htIndexLabels);
      }
      
    }
    /// <summary>
    /// Getter that returns query to be searched. During IDOK_Click, it just saves a reference 
    /// to the query. It doesn't get it until after dialog is closed to allow the user to cancel.
    /// </summary>
    public string RootTerm
    {
      get 
      {
        // Set only in IDOK_Click, so after Cancel this holds the value from the last successful
        // OK, or "".
        return m_sQuery;
      }
    }

    public string ExpandedTerm
    {
      get 
      {
        // Unlike RootTerm, this reads the control directly, so it reflects whatever text the box
        // holds when it is read.
        return this.ExpandedTermComboBox.Text;
      }
    }
    #endregion

    private void BrowseAFDlg_Load(object sender, System.EventArgs e)
    {
      System.Reflection.Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
      m_DialogResourceMgr = 
        new System.Resources.ResourceManager("Connex.DialogStrings", thisExe);	

      m_MessageStringsResourceMgr = new System.Resources.ResourceManager("Connex.MessageStrings", thisExe);

      // The cast truncates and the result is capped at 15. For example, 12.7 becomes 12 and 18.5
      // becomes 15.
      int nFontSize = (int)(m_App.m_Options.RecFontSize);
      if( nFontSize  > 15)
      {
        nFontSize = 15;
      }
      this.RootTermComboBox.Font = new Font( m_App.m_Options.RecFontName, (float)nFontSize );
      this.ExpandedTermComboBox.Font = this.RootTermComboBox.Font;
      this.IndexComboBox.Font = this.RootTermComboBox.Font;

      // Must run before LoadIndexDropListValues, because the suffixes are part of every hashtable
      // key built there.
      m_sRoot = m_DialogResourceMgr.GetString("Root",CI);
      m_sExpanded = m_DialogResourceMgr.GetString("Expanded",CI);
      LoadIndexDropListValues();
      this.IndexComboBox.SelectedItem = 0;
      LoadListOfQueries();
      if( RootTermComboBox.Items.Count > 0 )
      {
        RootTermComboBox.SelectedIndex = 0;
      }
      int nIndex = 0;
      string sIndexLastSearched = null;
      if( m_App.m_DialogSettings.GetSetting("BrowseAFDlg", "IndexLastSearched", ref sIndexLastSearched)
        && sIndexLastSearched != null 
        && sIndexLastSearched != "" )
      {
        // FindString matches a case-insensitive prefix of the localized name. A value saved under
        // another language matches nothing, and the code falls back to index 0.
        nIndex = this.IndexComboBox.FindString( sIndexLastSearched );
        if( nIndex < 0 )
        {
          nIndex = 0;
        }
      }
      // IndexComboBox is Sorted, so index 0 is the alphabetically first localized name, not the
      // first one added.
      this.IndexComboBox.SelectedIndex = nIndex;
      // Giving the root term box focus raises its Enter event, which sets m_ComboBoxFocus before
      // the ALA button can use it.
      this.ActiveControl = this.RootTermComboBox;		// so ALA button will work
    }

    /// <summary>
    /// Hashtable keys are the localized index name followed by the localized Root or Expanded
    /// suffix. m_sRoot and m_sExpanded must already be loaded. Two localized strings that give the
    /// same key make Add throw ArgumentException.
    /// </summary>
    private void LoadIndexDropListValues()
    {
      // load strings into the combo box that the local client will use. These
      // must be translated and this is done in the resource file DialogStrings.???
      // The default language is English (en) and its resource file is contained
      // in the DialogStrings.resx file.
      string sPersonalNames = m_DialogResourceMgr.GetString("PersonalNames",CI);
      string sCorporateConferenceNames = m_DialogResourceMgr.GetString("CorporateConferenceNames",CI);
      string sTitles = m_DialogResourceMgr.GetString("Titles",CI);
      string sTopicals = m_DialogResourceMgr.GetString("Topicals",CI);
      string sGenre = m_DialogResourceMgr.GetString("Genre",CI);
      string sGeographicNames = m_DialogResourceMgr.GetString("GeographicNames",CI);
      string sLCSH = m_DialogResourceMgr.GetString("LCSH",CI);
      string sSubdivisionHeadings = m_DialogResourceMgr.GetString("SubdivisionHeadings",CI);
      string sLCNames = m_DialogResourceMgr.GetString("LCNames",CI);
      string sChildrensSubjects = m_DialogResourceMgr.GetString("ChildrensSubjects",CI);
      string sMusicalIncipits = m_DialogResourceMgr.GetString("MusicalIncipits",CI);

      // now load the combo box
      this.IndexComboBox.Items.Add( sPersonalNames );
      this.IndexComboBox.Items.Add( sCorporateConferenceNames );
      this.IndexComboBox.Items.Add( sTitles );
      this.IndexComboBox.Items.Add( sTopicals );
      this.IndexComboBox.Items.Add( sGenre );
      this.IndexComboBox.Items.Add( sGeographicNames );
      this.IndexComboBox.Items.Add( sLCSH );
      this.IndexComboBox.Items.Add( sSubdivisionHeadings );
      this.IndexComboBox.Items.Add( sLCNames );
      this.IndexComboBox.Items.Add( sChildrensSubjects );
      this.IndexComboBox.Items.Add( sMusicalIncipits );

      // create a hash table that will be used to convert strings to server side
      // SRW/U indexes (labels). The hash table uses the localized (translated)
      // version of the string  as a key. The value is the server side
      // label
      m_htIndexLabels = new Hashtable();

      // create elements in the hash table that associate Personal Name text with server
      // SRW/U indexes.

      // root Personal name
      m_htIndexLabels.Add( sPersonalNames + m_sRoot, "rpn");		// root SRW/U label
      m_htIndexLabels.Add( sPersonalNames + m_sExpanded, "xpn");		// expanded SRW/U label

      // root Corporate Conference Name
      m_htIndexLabels.Add( sCorporateConferenceNames + m_sRoot, "rcn");		// root SRW/U label
      m_htIndexLabels.Add( sCorporateConferenceNames + m_sExpanded, "xcn");		// expanded SRW/U label

      // root Title
      m_htIndexLabels.Add( sTitles + m_sRoot, "rti");		// root SRW/U label
      m_htIndexLabels.Add( sTitles + m_sExpanded, "xti");		// expanded SRW/U label

      // root Topical
      m_htIndexLabels.Add( sTopicals + m_sRoot, "rsp");		// root SRW/U label
      m_htIndexLabels.Add( sTopicals + m_sExpanded, "xsp");		// expanded SRW/U label

      // root Genre
      m_htIndexLabels.Add( sGenre + m_sRoot, "rge");		// root SRW/U label
      m_htIndexLabels.Add( sGenre + m_sExpanded, "xge");		// expanded SRW/U label

      // root Geographic Names
      m_htIndexLabels.Add( sGeographicNames + m_sRoot, "rgg");		// root SRW/U label
      m_htIndexLabels.Add( sGeographicNames + m_sExpanded, "xgg");		// expanded SRW/U label

      // root Library of Congress Subject Headings
      m_htIndexLabels.Add( sLCSH + m_sRoot, "rlc");		// root SRW/U label
      m_htIndexLabels.Add( sLCSH + m_sExpanded, "xlc");		// expanded SRW/U label

      // root Subdivision Headings
      m_htIndexLabels.Add( sSubdivisionHeadings + m_sRoot, "rsb");		// root SRW/U label
      m_htIndexLabels.Add( sSubdivisionHeadings + m_sExpanded, "xsb");		// expanded SRW/U label

      // root LC Names
      m_htIndexLabels.Add( sLCNames + m_sRoot, "rnw");		// root SRW/U label
      m_htIndexLabels.Add( sLCNames + m_sExpanded, "xnw");		// expanded SRW/U label

      // root Childrens Subjects
      m_htIndexLabels.Add( sChildrensSubjects + m_sRoot, "rsj");		// root SRW/U label
      m_htIndexLabels.Add( sChildrensSubjects + m_sExpanded, "xsj");		// expanded SRW/U label

      // root Musical Incipits
      m_htIndexLabels.Add( sMusicalIncipits + m_sRoot, "rmi");		// root SRW/U label
      m_htIndexLabels.Add( sMusicalIncipits + m_sExpanded, "xmi");		// expanded SRW/U label
    }

    private String GetRootLabel(System.Windows.Forms.ComboBox myControl, Hashtable htIndexLabels)
    {
      string sLabel = "";
      // Uses the same key form as LoadIndexDropListValues. An index name with no mapping (for
      // example, empty text) gives "".
      string sValue = myControl.Text + m_sRoot;
      if( htIndexLabels.Contains( sValue ) )
      {
        sLabel = (string)htIndexLabels[ sValue ];
      }
      return sLabel;

    }
    private String GetExpandedLabel(System.Windows.Forms.ComboBox myControl, Hashtable htIndexLabels)
    {
      string sLabel = "";
      string sValue = myControl.Text + m_sExpanded;
      if( htIndexLabels.Contains( sValue ) )
      {
        sLabel = (string)htIndexLabels[ sValue ];
      }
      return sLabel;
    }

    /// <summary>
    /// Reads up to MaxQueriesInComboBox saved entries per list. A missing, empty or null setting is
    /// skipped, so the lists may be shorter than the saved key range.
    /// </summary>
    private void LoadListOfQueries()
    {
      int i;
      string sData="";
      string sKey="";

      for( i=0; i< MaxQueriesInComboBox; i++)
      {
        sKey = "SavedQuery" + i.ToString();
        if( m_App.m_DialogSettings.GetSetting("BrowseAFDlg", sKey, ref sData)
          && sData != "" 
          && sData != null )
        {
          this.RootTermComboBox.Items.Add( sData );
        }
      }

      for( i=0; i< MaxQueriesInComboBox; i++)
      {
        sKey = "SavedExpandedTerm" + i.ToString();
        if( m_App.m_DialogSettings.GetSetting("BrowseAFDlg", sKey, ref sData)
          && sData != "" 
          && sData != null )
        {
          this.ExpandedTermComboBox.Items.Add( sData );
        }
      }
    }

    /// <summary>
    /// Writes at most MaxQueriesInComboBox items per list, under keys SavedQuery0.. and
    /// SavedExpandedTerm0.. that LoadListOfQueries reads back.
    /// </summary>
    private void SerializeListOfQueries()
    {
      int nItems = RootTermComboBox.Items.Count;
      int i;
      string sData="";
      string sKey="";

      // save the root terms
      for( i=0; i< nItems && i < MaxQueriesInComboBox; i++)
      {
        sKey = "SavedQuery" + i.ToString();
        sData = (string)RootTermComboBox.Items[i];
        m_App.m_DialogSettings.SaveSetting("BrowseAFDlg", sKey, sData );
      }

      // save the expanded terms
      nItems = ExpandedTermComboBox.Items.Count;
      for( i=0; i< nItems && i < MaxQueriesInComboBox; i++)
      {
        sKey = "SavedExpandedTerm" + i.ToString();
        sData = (string)ExpandedTermComboBox.Items[i];
        m_App.m_DialogSettings.SaveSetting("BrowseAFDlg", sKey, sData );
      }
    }

    /// <summary>
    /// Keeps a most-recent-first list of at most MaxQueriesInComboBox entries. Only item 0 is
    /// compared, so a term that appears further down gets a second entry. Example: adding d to
    /// [a,b,c] gives [d,a,b,c]. With a full list of 10, the last entry is dropped.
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
        if( control.Items.Count < MaxQueriesInComboBox )
        {
          // Grows the list by one by copying the last item, so the shift below has a free slot.
          // When the list is full, no slot is added and the old last item is overwritten.
          control.Items.Insert( control.Items.Count, control.Items[ control.Items.Count - 1 ] );
        }
        int i;
        for( i = control.Items.Count - 1; i > 0; i-- )
        {
          control.Items[i] = control.Items[i-1];
        }
        control.Items[0] = sQuery;
        control.SelectedIndex = 0;
      }
    }

    private void AddQueryToRetainList()
    {
      AddQueryToRetainList( RootTermComboBox, RootTermComboBox.Text );
      AddQueryToRetainList( ExpandedTermComboBox, ExpandedTermComboBox.Text);
    }

    private void IDHELP_Click(object sender, System.EventArgs e)
    {
      UtilityLib.ClientHelp.ShowContextHelp( this, this.Tag.ToString() );
    }

    private void BrowseAFDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
    {
      UtilityLib.ClientHelp.ShowContextHelp( this, this.Tag.ToString() );
      // Marks F1 as handled so the request is not passed on to the parent.
      hlpevent.Handled = true;
    }

    private void IDOK_Click(object sender, System.EventArgs e)
    {
      // The query is captured only here. RootTerm returns "" unless OK passed this check.
      m_sQuery = RootTermComboBox.Text;
      if( m_sQuery == "" )
      {
        string sMsg = m_MessageStringsResourceMgr.GetString("WorldCatSearchNoQueryEntered", CI);
        MessageBox.Show( this, sMsg, Client.app.AppName );
        // Vetoes the close that IDOK's DialogResult would start; BrowseAFDlg_Closing reads and
        // resets this flag.
        m_bCanClose = false;
        return;
      }
      AddQueryToRetainList();
      SerializeListOfQueries();
      // Stores the localized display text, which Load matches again with FindString.
      m_App.m_DialogSettings.SaveSetting( "BrowseAFDlg", "IndexLastSearched", this.IndexComboBox.Text );
    }

    private void QueryComboBox_Enter(object sender, System.EventArgs e)
    {
      m_ComboBoxFocus = (ComboBox)sender;
    }

    private void SetComboBoxInsertionPoint(object sender, System.EventArgs e)
    {
      // One insertion point is shared by both term boxes. It tracks whichever box was edited or
      // clicked last.
      m_nInsertionPoint = ((ComboBox)sender).SelectionStart;
    }

    private void ComboBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      // KeyDown fires before the key edits the text, so this records the caret position from
      // before the keystroke. TextChanged then updates it.
      m_nInsertionPoint = ((ComboBox)sender).SelectionStart;
    }

    private void ALAEntry_Click(object sender, System.EventArgs e)
    {
      // Special characters go into the box that last received focus, at the last recorded caret
      // position.
      ALACharacterSelection dlg = new ALACharacterSelection(
        System.Reflection.Assembly.GetExecutingAssembly().Location,
        m_ComboBoxFocus,
        m_nInsertionPoint,
        this,
        AppDesktop.m_ProfileSettings);

      this.AddOwnedForm( dlg );
      dlg.ShowDialog();
      // causes focus to be restored to the control
      this.m_ComboBoxFocus.Focus();
    }

    /// <summary>
    /// IDOK has DialogResult.OK, so an OK click always starts closing the form. IDOK_Click clears
    /// m_bCanClose to veto that close. The flag is reset here so the next close (Cancel, Esc or a
    /// valid OK) goes through.
    /// </summary>
    private void BrowseAFDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      if( m_bCanClose == false )
      {
        m_bCanClose = true;
        e.Cancel = true;
      }
    }

    private void ClearSearchButton_Click(object sender, System.EventArgs e)
    {
      RootTermComboBox.Text = "";
      ExpandedTermComboBox.Text = "";
      RootTermComboBox.Focus();
    }

  }
}
