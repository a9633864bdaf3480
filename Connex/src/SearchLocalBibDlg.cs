/*
 * Collects a search of a local bibliographic file from two free-text query boxes, three status
 * choice/value pairs and a group of limits, and turns it into three parallel arrays of index
 * codes, terms and operators that the caller reads through IndexList, TermList and OperatorList
 * after OK. On the first Load it reads localized resources and fills each drop list from an enum
 * or resource strings, keeping two-column tables with the code in column 0 and the displayed text
 * in column 1, then restores persisted values from m_App.m_DialogSettings. GetSearchLabel does the
 * reverse lookup from displayed text to code, and BuildQuery relies on it for every row it emits.
 * IDOK_Click runs BuildQuery and saves settings, or clears m_bCanClose so the Closing handler
 * cancels that one close. The Enter, KeyDown, Click and TextChanged handlers record the focused
 * query box and cursor position that the ALA character dialog inserts into.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
using DataLib;
using UtilityLib;
using Connex;

namespace Connex
{
	/// <summary>
	/// SearchLocalBibDlg - Dialog that displays Local Bib File Searches
	/// </summary>
	internal class SearchLocalBibDlg : System.Windows.Forms.Form
	{	
	#region Declarations

		/// <summary>
		/// Cap on remembered queries per query combo box, passed to every SearchCommon load, add
		/// and serialize call so the three stay in agreement.
		/// </summary>
		private const int MaxQueriesInComboBox = 10;
		private const int MaxDigitsInSaveFileNumber = 4;
		
		private AppDesktop m_App;
		/// <summary>
		/// True until the end of the first Load; the drop-list fill and LoadSettings run only while
		/// it is true, so showing the same instance again keeps the lists and the user's last
		/// choices instead of reloading them.
		/// </summary>
		private bool m_bLoadDropLists = true;
		/// <summary>
		/// Read and reset by the Closing handler: when false the next close is cancelled once and
		/// the flag goes back to true.
		/// </summary>
		private bool m_bCanClose;
		private bool m_bCJKEnabled;
		/// <summary>
		/// Set by the file list's SelectedIndexChanged handler; Load clears it again at its end
		/// because filling and preselecting the file list fires that handler too.
		/// </summary>
		private bool m_bChangedFiles;
		/// <summary>
		/// Localized names of the three status kinds, filled by LoadStatusDropListChoices; the
		/// status choice text is compared with these to pick which value table to use, so they stay
		/// empty until that method has run.
		/// </summary>
		private string m_sActionStatus = "";
		private string m_sSourceStatus = "";
		private string m_sWorkflowStatus = "";
		/// <summary>
		/// Output of BuildQuery, parallel by position: entry k of each array describes one search
		/// clause. They are null until BuildQuery first runs and are replaced on each run.
		/// </summary>
		private string[] m_IndexList, m_TermList, m_OperatorList;

		//The combo box that was clicked or entered last
		private System.Windows.Forms.ComboBox m_ComboBoxFocus;
		//Saves the position of the insersion point (cursor)
		private int m_nInsertionPoint;

		/// <summary>
		/// Static, so the culture and resource managers are shared by every instance; each Load
		/// creates the resource managers again.
		/// </summary>
		private static CultureInfo m_CI;
		private static ResourceManager m_MessageStringsResourceMgr;
		private static ResourceManager m_DialogResourceMgr;

		#region WindowsControls
		/// <summary>
		/// AndDroplist1 joins the second query box to the first, AndDroplist2 and AndDroplist3 join
		/// status pairs 2 and 3; status pair 1 and all the limits are always joined with AND in
		/// BuildQuery.
		/// </summary>
		internal System.Windows.Forms.ComboBox AndDroplist1;
		internal System.Windows.Forms.ComboBox AndDroplist2;
		internal System.Windows.Forms.ComboBox AndDroplist3;
		/// <summary>
		/// IndexDroplist1 offers the save file number index plus the shared indexes; IndexDroplist2
		/// offers the shared ones only (see LoadIndexDropListValues).
		/// </summary>
		internal System.Windows.Forms.ComboBox IndexDroplist1;
		internal System.Windows.Forms.ComboBox IndexDroplist2;
		/// <summary>
		/// Each StatusChoice list picks a status kind and the StatusValue list with the same number
		/// shows the values of that kind; the value lists are sorted, which puts their blank entry
		/// first.
		/// </summary>
		internal System.Windows.Forms.ComboBox StatusChoiceDroplist1;
		internal System.Windows.Forms.ComboBox StatusChoiceDroplist2;
		internal System.Windows.Forms.ComboBox StatusChoiceDroplist3;
		internal System.Windows.Forms.ComboBox StatusValueDroplist1;
		internal System.Windows.Forms.ComboBox StatusValueDroplist2;
		internal System.Windows.Forms.ComboBox StatusValueDroplist3;
		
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
		private System.Windows.Forms.Label LimitFormatSearchLabel;
		private System.Windows.Forms.GroupBox LimitByGroupBox;
		private System.Windows.Forms.CheckBox LimitByHeldCheckBox;
		private System.Windows.Forms.CheckBox LimitByNotHeldCheckBox;
		private System.Windows.Forms.ComboBox LocalFilesDropList;
		private System.Windows.Forms.Label LocalFileDropListLabel;
		private System.Windows.Forms.ComboBox LimitByFormatDropList;
		private System.Windows.Forms.ComboBox RetrievalOrderDropList;
		private System.Windows.Forms.ComboBox LimitByLibraryDropList;
		private System.Windows.Forms.Label LimitByLibraryLabel;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.TextBox LimitByDateTextBox;
		private System.Windows.Forms.Label LimitDateSearchLabel;

		private System.ComponentModel.Container components = null;
		#endregion

	// Tables for Storing Current language dependant strings for DropLists
		private string[,] OperatorLabels;
		/// <summary>
		/// Index code table: column 0 is the enum name, column 1 its localized label. It also holds
		/// labels for indexes that have no drop-list entry (status kinds, held, format, library,
		/// date) so BuildQuery can map those labels to codes.
		/// </summary>
		private string[,] SFIndexLabels;
		/// <summary>
		/// Code/label tables for the retrieval order and format lists, built when the dialog first
		/// loads.
		/// </summary>
		private string[,] RetrievalOrderValues;
		private string[,] LimitByFormatValues;
		/// <summary>
		/// Replaced by LoadLimitByLibraryValues on the first load; in the loaded table both columns
		/// hold the displayed text, so a lookup returns the text itself.
		/// </summary>
		private string[,] LimitByLibraryValues = { {"", "[Any]"}, {"DLC", "DLC"}, {"PCC", "PCC"},
													{"NLM", "NLM"}, {"GPO", "GPO"}, {"AGL", "AGL"},
													{"UKM", "UKM"}, {"NLC", "NLC"}};
		// Status Value Tables
		private string[,] ActionStatusValues;
		private string[,] SourceStatusValues;
		private string[,] WorkflowStatusValues;

	#endregion
 
	#region Construction and Destruction

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parentForm">App Window handle to enable message passing</param>
		/// <param name="bCJKEnabled">Is CJK Support enabled for settings?</param>
		public SearchLocalBibDlg(AppDesktop parentForm, bool bCJKEnabled)
		{
			// Required for Windows Form Designer support
			InitializeComponent();
			// The parent gives access to options, dialog settings, the local file manager and the
			// application name used in message boxes.
			m_App = parentForm;
			m_bCJKEnabled = bCJKEnabled;
			// Stored in a static field, so the last constructed instance sets the culture for all
			// of them.
			m_CI = AppDesktop.m_ci;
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

		/// <summary>
		/// Called when Dialog is Loaded
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SearchLocalBibDlg_Load(object sender, System.EventArgs e)
		{
			//Read Current Language Resource Files
			Assembly Asm = Assembly.GetExecutingAssembly();
			// Message strings serve error boxes and dialog strings serve every drop-list label and
			// query keyword such as AND.
			m_MessageStringsResourceMgr = new ResourceManager("Connex.MessageStrings", Asm);
			m_DialogResourceMgr  = new ResourceManager("Connex.DialogStrings", Asm);

			//Synchronize Fonts
			int size = (int)(m_App.m_Options.RecFontSize);
			// The record font size is cast to int and capped at 15 so the query boxes keep their
			// layout; a setting of 18 gives a 15-point font and 10 stays 10.
			if (size > 15) size = 15;
			SearchComboBox1.Font = new Font(m_App.m_Options.RecFontName, (float)(size));
			// Every query, index and status list shares this one Font object.
			SearchComboBox2.Font = SearchComboBox1.Font;
			IndexDroplist1.Font = SearchComboBox1.Font;
			IndexDroplist2.Font = SearchComboBox1.Font;	
			StatusChoiceDroplist1.Font = SearchComboBox1.Font;
			StatusChoiceDroplist2.Font = SearchComboBox1.Font;
			StatusChoiceDroplist3.Font = SearchComboBox1.Font;
			StatusValueDroplist1.Font = SearchComboBox1.Font;
			StatusValueDroplist2.Font = SearchComboBox1.Font;
			StatusValueDroplist3.Font = SearchComboBox1.Font;

		//Setup variables
			m_bCanClose = true;
			// Reset before LoadLocalFileNames, whose preselection of the default file fires the
			// file list's change handler.
			m_bChangedFiles = false;
		
		//Load Dropdowns for first time call, get language from profile
			if (m_bLoadDropLists == true)
			{
				// Runs first and can show a message box when the default file is not among the
				// listed files.
				LoadLocalFileNames();
				// Each call rebuilds OperatorLabels through the ref parameter; the table left by
				// the last call is the one BuildQuery uses to turn the operator text back into a
				// code.
				SearchCommon.LoadOperatorValues(m_DialogResourceMgr, m_CI, ref OperatorLabels, AndDroplist1);
				SearchCommon.LoadOperatorValues(m_DialogResourceMgr, m_CI, ref OperatorLabels, AndDroplist2);
				SearchCommon.LoadOperatorValues(m_DialogResourceMgr, m_CI, ref OperatorLabels, AndDroplist3);
				// Needs m_DialogResourceMgr; builds SFIndexLabels, which BuildQuery needs for
				// every clause.
				LoadIndexDropListValues();
				// Sets the three status kind names that LoadStatusValuesForType and
				// GetValueForStatusLabel compare against.
				LoadStatusDropListChoices();
				LoadRetrievalOrderValues();
				LoadLimitByFormatValues();
				LoadLimitByLibraryValues();
				// The three status value tables must exist before LoadSettings, because selecting
				// a status choice there fires a change handler that fills the value list from
				// them.
				LoadWorkflowStatusValues();
				LoadActionStatusValues();
				LoadSourceStatusValues();
				// Comes last so the profile values are applied on top of fully loaded lists.
				LoadSettings();
			}

			// Load Query Combboxes With Saved Values
			SearchCommon.LoadListOfQueries(m_App.m_DialogSettings, SearchComboBox1, "SearchLocalBib1Queries", MaxQueriesInComboBox);
			SearchCommon.LoadListOfQueries(m_App.m_DialogSettings, SearchComboBox2, "SearchLocalBib2Queries", MaxQueriesInComboBox);
			 
			// Retained text is applied after the history lists load, so it replaces whatever text
			// they set.
			if (RetainSearchCheckbox.Checked)
			{
				//Load retained search values
				string sQuery1 = "";
				m_App.m_DialogSettings.GetSetting("SearchLocalBibDlg", "RetainedSearch1", ref sQuery1);
				SearchComboBox1.Text = sQuery1;
				string sQuery2="";
				m_App.m_DialogSettings.GetSetting("SearchLocalBibDlg", "RetainedSearch2", ref sQuery2);
				SearchComboBox2.Text = sQuery2;
			}
	
			this.ActiveControl = SearchComboBox1;
			// From here on, showing the dialog again skips the list fill and LoadSettings.
			m_bLoadDropLists = false;
			// Cleared again because preselecting the default file set it during this Load; only a
			// later change by the user leaves it true.
			m_bChangedFiles = false;
		}
		#endregion

		#region Public Properties
		//The file chosen by the search
		public string LocalFile
		{
			get
			{
				// The displayed text of the file list; it is empty when LoadLocalFileNames found
				// no default and nothing has been chosen since.
				return LocalFilesDropList.Text;
			}
		}
		
		//Runtime setting - did the user want to set this as the default in regpro.xml?
		public bool SetAsDefaultLocalFile
		{
			// True once the user picks another entry in the file list after Load has finished.
			get{return m_bChangedFiles;}
		}
		public string [] IndexList
		{
			get{return m_IndexList;} 
		}
		public string [] TermList
		{ 
			get{return m_TermList;}
		}
		public string [] OperatorList
		{	
			get{return m_OperatorList;} 
		}
		
		public string SortOrder
		{
			// Maps the displayed order back to its code through RetrievalOrderValues; picking the
			// localized "Title" returns "Title", and text with no match returns "".
			get{return GetSearchLabel(RetrievalOrderDropList.Text, RetrievalOrderValues);}
		}
		#endregion
  
	#region Control and Helper Methods
		/// <summary>
		/// ID HELP button event handler sends the help command (mimics user pressing F1)
		/// </summary>
		/// <param name="sender"> caller sender</param>
		/// <param name="e"> caller args</param>
		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			// The help key is the form's Tag, set to the dialog name in InitializeComponent.
			ClientHelp.ShowContextHelp(this,Tag.ToString());
		}

		 /// <summary>
		 /// Persist Control Properties to profile so changes are retained
		 /// </summary>
		private void SaveSettings()
		{
			// Displayed texts are stored, not codes; LoadSettings writes them back into the
			// controls' Text.
			m_App.m_DialogSettings.SaveSetting("SearchLocalBibDlg", "IndexDroplist1",IndexDroplist1.Text);
			m_App.m_DialogSettings.SaveSetting("SearchLocalBibDlg", "IndexDroplist2",IndexDroplist2.Text);  
			m_App.m_DialogSettings.SaveSetting("SearchLocalBibDlg", "AndDroplist1",AndDroplist1.Text);
			m_App.m_DialogSettings.SaveSetting("SearchLocalBibDlg", "AndDroplist2",AndDroplist2.Text);
			m_App.m_DialogSettings.SaveSetting("SearchLocalBibDlg", "AndDroplist3",AndDroplist3.Text);
			m_App.m_DialogSettings.SaveSetting("SearchLocalBibDlg", "StatusChoiceDroplist1",StatusChoiceDroplist1.Text);
			m_App.m_DialogSettings.SaveSetting("SearchLocalBibDlg", "StatusChoiceDroplist2",StatusChoiceDroplist2.Text);
			m_App.m_DialogSettings.SaveSetting("SearchLocalBibDlg", "StatusChoiceDroplist3",StatusChoiceDroplist3.Text);
			m_App.m_DialogSettings.SaveSetting("SearchLocalBibDlg", "StatusValueDroplist1",StatusValueDroplist1.Text);
			m_App.m_DialogSettings.SaveSetting("SearchLocalBibDlg", "StatusValueDroplist2",StatusValueDroplist2.Text);
			m_App.m_DialogSettings.SaveSetting("SearchLocalBibDlg", "StatusValueDroplist3",StatusValueDroplist3.Text);
			m_App.m_DialogSettings.SaveSetting("SearchLocalBibDlg", "RetainSearch",RetainSearchCheckbox.Checked);
			m_App.m_DialogSettings.SaveSetting("SearchLocalBibDlg", "LimitByHeldCheckBox",LimitByHeldCheckBox.Checked);
			m_App.m_DialogSettings.SaveSetting("SearchLocalBibDlg", "LimitByNotHeldCheckBox",LimitByNotHeldCheckBox.Checked);
			m_App.m_DialogSettings.SaveSetting("SearchLocalBibDlg", "LimitByFormatDropList",LimitByFormatDropList.Text);
			m_App.m_DialogSettings.SaveSetting("SearchLocalBibDlg", "LimitByLibraryDropList",LimitByLibraryDropList.Text);
			m_App.m_DialogSettings.SaveSetting("SearchLocalBibDlg", "LimitByDateTextBox",LimitByDateTextBox.Text);
			m_App.m_DialogSettings.SaveSetting("SearchLocalBibDlg", "RetrievalOrderDropList", RetrievalOrderDropList.Text);
			// The query texts are saved only while Retain is checked; earlier retained values stay
			// in the profile but Load reads them only when Retain is checked.
			if (RetainSearchCheckbox.Checked)
			{
				m_App.m_DialogSettings.SaveSetting("SearchLocalBibDlg", "RetainedSearch1",SearchComboBox1.Text);
				m_App.m_DialogSettings.SaveSetting("SearchLocalBibDlg", "RetainedSearch2",SearchComboBox2.Text);
			}
		}
        /// <summary>
        /// Loads the database files. This always operates on the paths loaded at start-up or last
        /// folder change - not the values in the profile. These may have changed.
        /// </summary>
		private void LoadLocalFileNames()
		{
			// Items are appended without clearing the list, which works because this runs only on
			// the first Load of an instance.
			System.Collections.Specialized.StringCollection fileNames = m_App.m_LocalFileManager.BibFiles;
            int BibFileCount = fileNames.Count;
            for (int i = 0; i < BibFileCount; i++)
            {
                LocalFilesDropList.Items.Add(fileNames[i]);
            }

            // The names are copied into a MyStringCollection for its IndexOfNoCase, so the default
            // file is found whatever the letter case of the stored path.
            string[] BibFileNames = new string[LocalFilesDropList.Items.Count];
			LocalFilesDropList.Items.CopyTo(BibFileNames, 0);

			MyStringCollection mySC = new MyStringCollection();
			mySC.AddRange(BibFileNames);
		//Find Index of current file and set in dropList to be selected
		int index = mySC.IndexOfNoCase(m_App.m_LocalFileManager.DefaultBibFile);
		// The match index equals the list index because the collection was built from the list in
		// the same order.
		if (index > -1)
		{
			LocalFilesDropList.SelectedIndex = index;
		}
		else
		{
			// No file is selected in this case, so LocalFile stays empty until the user picks one.
			String Msg = AppDesktop.m_MessageResourceMgr.GetString("LocalSearchNoFileChosen", AppDesktop.m_ci);
			MessageBox.Show(this, Msg, m_App.AppName);
		}
		}

		/// <summary>
		/// Gets Values for Status ComboBoxes based on selected status Type
		/// </summary>
		/// <param name="Control">Control To Load</param>
		/// <param name="sText">Which status values?</param>
		private void LoadStatusValuesForType(ComboBox Control, string sText)
		{
			// The list is cleared first; a kind that matches none of the three names leaves it
			// empty.
			Control.Items.Clear();
			if (sText == m_sWorkflowStatus)
			{
				// Length of a two-column array counts cells, so halving it gives the rows: a
				// string[5,2] has Length 10 and 5 rows. Only column 1, the displayed text, goes
				// into the list.
				int len = WorkflowStatusValues.Length /2;
				for (int i = 0; i < len; i++)
				{
					Control.Items.Add(WorkflowStatusValues[i, 1]);
				}
			}
			else if (sText == m_sActionStatus)
			{
				int len = ActionStatusValues.Length/2;
				for (int i = 0; i < len; i++)
				{
					Control.Items.Add(ActionStatusValues[i, 1]);
				}
			}
			else if (sText == m_sSourceStatus)
			{
				int len = SourceStatusValues.Length/2;
				for (int i = 0; i < len; i++)
				{
					Control.Items.Add(SourceStatusValues[i, 1]);
				}
			}
		}

		/// <summary>
		/// Load the Holdings Status Drop list choices
		/// </summary>
		private void LoadStatusDropListChoices()
		{
			StatusChoiceDroplist1.Items.Clear();
			StatusChoiceDroplist2.Items.Clear();
			StatusChoiceDroplist3.Items.Clear();
			// The same resource keys label the status indexes in SFIndexLabels, which is how
			// BuildQuery turns a chosen kind into its index code.
			m_sActionStatus = m_DialogResourceMgr.GetString("ActionStatus",m_CI);
			m_sSourceStatus = m_DialogResourceMgr.GetString("SourceStatus",m_CI);
			m_sWorkflowStatus = m_DialogResourceMgr.GetString("WorkflowStatus",m_CI);
			// Each of the three choice lists gets the same three kinds in the same order.
			StatusChoiceDroplist1.Items.Add(m_sActionStatus);
			StatusChoiceDroplist1.Items.Add(m_sSourceStatus);
			StatusChoiceDroplist1.Items.Add(m_sWorkflowStatus);
			StatusChoiceDroplist2.Items.Add(m_sActionStatus);
			StatusChoiceDroplist2.Items.Add(m_sSourceStatus);
			StatusChoiceDroplist2.Items.Add(m_sWorkflowStatus);
			StatusChoiceDroplist3.Items.Add(m_sActionStatus);
			StatusChoiceDroplist3.Items.Add(m_sSourceStatus);
			StatusChoiceDroplist3.Items.Add(m_sWorkflowStatus);
		}

		/// <summary>
		/// Loads the Display language strings for the RetrievalOrder combo box
		/// </summary>
		private void LoadRetrievalOrderValues()
		{
			RetrievalOrderDropList.Items.Clear();

			// Each label is fetched once and used as column 1 of RetrievalOrderValues, next to the
			// fixed code that SortOrder returns.
			string sSaveFileNumber = m_DialogResourceMgr.GetString("SaveFileNumber", m_CI);
			string sVELTARIXControlNumber = m_DialogResourceMgr.GetString("ControlNumber", m_CI);
			string sDateTimeAdded = m_DialogResourceMgr.GetString("DateTimeAdded", m_CI);
			string sName = m_DialogResourceMgr.GetString("Name", m_CI);
			string sTitle = m_DialogResourceMgr.GetString("Title", m_CI);
			string sCallNumber = m_DialogResourceMgr.GetString("CallNumber", m_CI);

			RetrievalOrderValues = new string [,]
			{ {"SFNumber", sSaveFileNumber},
			  {"VELTARIX#", sVELTARIXControlNumber},
			  {"Date", sDateTimeAdded},
			  {"Name", sName},
			  {"Title", sTitle},
			  {"Call#", sCallNumber}
			};

			// Row count is Length/2, so all six rows are added in table order.
			for (int i=0; i < RetrievalOrderValues.Length/2 ; i++)
			{
				RetrievalOrderDropList.Items.Add(RetrievalOrderValues[i, 1]);
			}
			// The first row, the save file number order, is the default until LoadSettings
			// restores a saved choice.
			RetrievalOrderDropList.SelectedIndex = 0;
		}

		/// <summary>
		/// Loads the Media Type display language strings for the LimitByFormat combo box
		/// </summary>
		private void LoadLimitByFormatValues()
		{
			// Rows are indexed by enum position, so names that are skipped leave null rows;
			// GetSearchLabel never matches a null row against a displayed text.
			Utility.RecordMediaType myEnum = new Utility.RecordMediaType();
			string sResourceString = "";
			string[] EnumStrings = Enum.GetNames(myEnum.GetType());
			int len = EnumStrings.GetLength(0);
			LimitByFormatValues = new string[len-2,2];

		// Clear Combo Box and add resource starting with the [Any] and sort on the rest
			LimitByFormatDropList.Items.Clear();
			sResourceString = m_DialogResourceMgr.GetString("[Any]",m_CI);
			// The [Any] entry is added before sorting is turned on; BuildQuery treats
			// SelectedIndex 0 as no format limit.
			LimitByFormatDropList.Items.Add(sResourceString);
			// With Sorted set, each later Add is placed in alphabetical order, so list positions
			// do not follow table rows; lookups go by text.
			LimitByFormatDropList.Sorted=true;

			for(int i = 0; i < len; i++)
			{
				switch (EnumStrings[i])
				{
					case "Unknown":
					case "NameAuthority":
					case "SubjectAuthority":
					case "DDCClassification":
						// These four enum names are left out of the format list.
						sResourceString = "";
						break;
					case "Books":
						sResourceString = m_DialogResourceMgr.GetString("Books",m_CI);
						break;
					case "ComputerFiles":
						sResourceString = m_DialogResourceMgr.GetString("ComputerFiles",m_CI);
						break;
					case "Maps":
						sResourceString = m_DialogResourceMgr.GetString("Maps",m_CI);
						break;
					case "MixedMaterials":
						sResourceString = m_DialogResourceMgr.GetString("MixedMaterials",m_CI);
						break;
					case "Scores":
						sResourceString = m_DialogResourceMgr.GetString("Scores",m_CI);
						break;
					case "Serials":
						// The Serials value is shown under the ContinuingResources string.
						sResourceString = m_DialogResourceMgr.GetString("ContinuingResources",m_CI);
						break;
					case "SoundRecordings":
						sResourceString = m_DialogResourceMgr.GetString("SoundRecordings",m_CI);
						break;
					case "VisualMaterials":
						sResourceString = m_DialogResourceMgr.GetString("VisualMaterials",m_CI);
						break;
					default:
						// An enum name with no case here is shown as it stands.
						sResourceString = EnumStrings[i];
						break;
				}
				// Only non-empty labels reach the table and the list.
				if(sResourceString != "")
				{
					LimitByFormatValues[i,0] = EnumStrings[i];
					LimitByFormatValues[i,1] = sResourceString;
					LimitByFormatDropList.Items.Add(sResourceString);
				}			
			}
		}

		/// <summary>
		/// Loads the Library display language strings for the Library combo box
		/// </summary>
		private void LoadLimitByLibraryValues()
		{
			// The table has one row fewer than the enum has names, and [Any] is added to the list
			// but not to the table.
			Utility.LibrarySource myEnum = new Utility.LibrarySource();
			string sResourceString = "";
			string[] EnumStrings = Enum.GetNames(myEnum.GetType());
			int len = EnumStrings.GetLength(0);
			LimitByLibraryValues = new string[len-1,2];

		// Clear Combo Box and add resource string for [Any]
			LimitByLibraryDropList.Items.Clear();
			sResourceString = m_DialogResourceMgr.GetString("[Any]",m_CI);
			LimitByLibraryDropList.Items.Add(sResourceString);

		// Translate rest and add to combo box NO SORT
			for(int i = 0; i < len; i++)
			{
				switch (EnumStrings[i])
				{
					case "eUnknown":
						sResourceString = "";
						break;
					case "eDLC":
						sResourceString = m_DialogResourceMgr.GetString("DLC",m_CI);
						break;
					case "ePCC":
						sResourceString = m_DialogResourceMgr.GetString("PCC",m_CI);
						break;
					case "eNLM":
						sResourceString = m_DialogResourceMgr.GetString("NLM",m_CI);
						break;
					case "eGPO":
						sResourceString = m_DialogResourceMgr.GetString("GPO",m_CI);
						break;
					case "eAGL":
						sResourceString = m_DialogResourceMgr.GetString("AGL",m_CI);
						break;
					case "eUKM":
						sResourceString = m_DialogResourceMgr.GetString("UKM",m_CI);
						break;
					case "eNLC":
						sResourceString = m_DialogResourceMgr.GetString("NLC",m_CI);
						break;
					case "eSCI":
						// eSCI is shown with the SCIPIO resource string.
						sResourceString = m_DialogResourceMgr.GetString("SCIPIO",m_CI);
						break;
					default:
						sResourceString = EnumStrings[i];
						break;
				}
				if(sResourceString != "")
				{
					// Both columns get the displayed text, so the library term sent to the search
					// is the text the user saw.
					LimitByLibraryValues[i,0] = sResourceString;
					LimitByLibraryValues[i,1] = sResourceString;
					LimitByLibraryDropList.Items.Add(sResourceString);
				}			
			}
		}

		/// <summary>
		/// Loads the Workflow Status display language strings
		/// </summary>
		private void LoadWorkflowStatusValues()
		{
			// Rows are packed from 1 upward with row 0 blank. The table has four rows fewer than
			// the enum has names; with 9 names len is 5, giving row 0 and four kept values.
			Utility.WorkflowStatus myEnum = new Utility.WorkflowStatus();
			string sResourceString = "";
			string[] EnumStrings = Enum.GetNames(myEnum.GetType());
			int len = EnumStrings.GetLength(0);
			len = len - 4;
			WorkflowStatusValues = new string[len,2];
			WorkflowStatusValues[0, 0] = "";
			WorkflowStatusValues[0, 1] = "";

		// Translate rest and add to combo box be sorted Completed, InProcess, InReview, New
			int EnumIndex = 0;
			int StringIndex = 1;
			// The loop stops when either index reaches len, so only the first len enum names are
			// looked at and the table never overflows.
			for(EnumIndex = 0; EnumIndex < len && StringIndex < len; )
			{
				switch (EnumStrings[EnumIndex])
				{
					case "eCompleted":
						WorkflowStatusValues[StringIndex, 0] = EnumStrings[EnumIndex];
						sResourceString = m_DialogResourceMgr.GetString("Completed",m_CI);
						WorkflowStatusValues[StringIndex, 1] = sResourceString; 
						StringIndex++;
						break;
					case "eInProcess":
						WorkflowStatusValues[StringIndex, 0] = EnumStrings[EnumIndex];
						sResourceString = m_DialogResourceMgr.GetString("InProcess",m_CI);
						WorkflowStatusValues[StringIndex, 1] = sResourceString;
						StringIndex++;
						break;
					case "eInReview":
						WorkflowStatusValues[StringIndex, 0] = EnumStrings[EnumIndex];
						sResourceString = m_DialogResourceMgr.GetString("InReview",m_CI);
						WorkflowStatusValues[StringIndex, 1] = sResourceString;
						StringIndex++;
						break;
					case "eNew":
						WorkflowStatusValues[StringIndex, 0] = EnumStrings[EnumIndex];
						sResourceString = m_DialogResourceMgr.GetString("New",m_CI);
						WorkflowStatusValues[StringIndex, 1] = sResourceString;
						StringIndex++;
						break;
					// These names are left out and do not consume a row.
					case "eBlankCell":
						break;
					case "eNeedsDARecord":
						break;
					case "eDARecordComplete":
						break;
					case "eImported":
						break;
					case "eComplete":
						break;
					default:
						// An enum name with no case is kept with the name itself as its displayed
						// text.
						WorkflowStatusValues[StringIndex, 0] = EnumStrings[EnumIndex];
						WorkflowStatusValues[StringIndex, 1] = EnumStrings[EnumIndex];
						StringIndex++;
						break;
				}
			EnumIndex++;
			}
		}

		/// <summary>
		/// Loads the Action Status display language strings
		/// </summary>
		private void LoadActionStatusValues()
		{
			// A fixed 32-row table: row 0 blank, matched names packed from row 1, and unused rows
			// left null.
			Utility.actionStatusEnum myEnum = new Utility.actionStatusEnum();
			string sResourceString = "";
			string[] EnumStrings = Enum.GetNames(myEnum.GetType());
			int len = EnumStrings.GetLength(0);
			ActionStatusValues = new string[32,2];
			ActionStatusValues[0, 0] = "";
			ActionStatusValues[0, 1] = "";

		// Translate rest and add to combo box
			int EnumIndex = 0;
			int StringIndex = 1;
			// Each enum name is looked at; a name with no case gets "" from the default branch and
			// is skipped below.
			for(EnumIndex = 0; EnumIndex < len; EnumIndex++)
			{
				switch (EnumStrings[EnumIndex])
				{
					case "DeleteHoldingsReady":
						sResourceString = m_DialogResourceMgr.GetString("DeleteHoldingsReady",m_CI);
						break;
					case "DeleteHoldingsCompleted":
						sResourceString = m_DialogResourceMgr.GetString("DeleteHoldingsCompleted",m_CI);
						break;
					case "DeleteHoldingsFailed":
						sResourceString = m_DialogResourceMgr.GetString("DeleteHoldingsFailed",m_CI);
						break;
					case "DeleteHoldingsNotSet":
						sResourceString = m_DialogResourceMgr.GetString("DeleteHoldingsNotSet",m_CI);
						break;
					case "ExportReady":
						sResourceString = m_DialogResourceMgr.GetString("ExportReady",m_CI);
						break;
					case "ExportCompleted":
						sResourceString = m_DialogResourceMgr.GetString("ExportCompleted",m_CI);
						break;
					case "ExportFailed":
						sResourceString = m_DialogResourceMgr.GetString("ExportFailed",m_CI);
						break;
					case "ExportNotSet":
						sResourceString = m_DialogResourceMgr.GetString("ExportNotSet",m_CI);
						break;
					case "LabelReady":
						sResourceString = m_DialogResourceMgr.GetString("LabelReady",m_CI);
						break;
					case "LabelCompleted":
						sResourceString = m_DialogResourceMgr.GetString("LabelCompleted",m_CI);
						break;
					case "LabelFailed":
						sResourceString = m_DialogResourceMgr.GetString("LabelFailed",m_CI);
						break;
					case "LabelNotSet":
						sResourceString = m_DialogResourceMgr.GetString("LabelNotSet",m_CI);
						break;
					case "ProduceReady":
						sResourceString = m_DialogResourceMgr.GetString("ProduceReady",m_CI);
						break;
					case "ProduceCompleted":
						sResourceString = m_DialogResourceMgr.GetString("ProduceCompleted",m_CI);
						break;
					case "ProduceFailed":
						sResourceString = m_DialogResourceMgr.GetString("ProduceFailed",m_CI);
						break;
					case "ProduceNotSet":
						sResourceString = m_DialogResourceMgr.GetString("ProduceNotSet",m_CI);
						break;
					case "ReplaceReady":
						sResourceString = m_DialogResourceMgr.GetString("ReplaceReady",m_CI);
						break;
					case "ReplaceCompleted":
						sResourceString = m_DialogResourceMgr.GetString("ReplaceCompleted",m_CI);
						break;
					case "ReplaceFailed":
						sResourceString = m_DialogResourceMgr.GetString("ReplaceFailed",m_CI);
						break;
					case "ReplaceNotSet":
						sResourceString = m_DialogResourceMgr.GetString("ReplaceNotSet",m_CI);
						break;
					case "UpdateHoldingsReady":
						sResourceString = m_DialogResourceMgr.GetString("UpdateHoldingsReady",m_CI);
						break;
					case "UpdateHoldingsCompleted":
						sResourceString = m_DialogResourceMgr.GetString("UpdateHoldingsCompleted",m_CI);
						break;
					case "UpdateHoldingsFailed":
						sResourceString = m_DialogResourceMgr.GetString("UpdateHoldingsFailed",m_CI);
						break;
					case "UpdateHoldingsNotSet":
						sResourceString = m_DialogResourceMgr.GetString("UpdateHoldingsNotSet",m_CI);
						break;
					case "ValidateReady":
						sResourceString = m_DialogResourceMgr.GetString("ValidateReady",m_CI);
						break;
					case "ValidateCompleted":
						sResourceString = m_DialogResourceMgr.GetString("ValidateCompleted",m_CI);
						break;
					case "ValidateFailed":
						sResourceString = m_DialogResourceMgr.GetString("ValidateFailed",m_CI);
						break;
					case "ValidateNotSet":
						sResourceString = m_DialogResourceMgr.GetString("ValidateNotSet",m_CI);
						break;
					case "SubmitReady":
						sResourceString = m_DialogResourceMgr.GetString("SubmitReady",m_CI);
						break;
					case "SubmitCompleted":
						sResourceString = m_DialogResourceMgr.GetString("SubmitCompleted",m_CI);
						break;
					case "SubmitFailed":
						sResourceString = m_DialogResourceMgr.GetString("SubmitFailed",m_CI);
						break;
					case "SubmitNotSet":
						sResourceString = m_DialogResourceMgr.GetString("SubmitNotSet",m_CI);
						break;
					default:
						sResourceString = "";
						break;
				}
				// StringIndex advances only on a kept row, so the kept rows stay packed.
				if(sResourceString != "")
				{
					ActionStatusValues[StringIndex, 0] = EnumStrings[EnumIndex];
					ActionStatusValues[StringIndex, 1] = sResourceString;
					StringIndex++;
				}			
			}
		}

		/// <summary>
		/// Loads the Source Status display language strings
		/// </summary>
		private void LoadSourceStatusValues()
		{
			// One row per enum name, indexed by enum position rather than packed.
			Utility.SourceStatus myEnum = new Utility.SourceStatus();
			string sResourceString = "";
			string[] EnumStrings = Enum.GetNames(myEnum.GetType());
			int len = EnumStrings.GetLength(0);
			SourceStatusValues = new string[len,2];
			// Row 0 is preset blank; when the first enum name is one of the blank cases it stays
			// blank, and blank names elsewhere leave null rows.
			SourceStatusValues[0, 0] = "";
			SourceStatusValues[0, 1] = "";

		// Translate rest
			for(int i = 0; i < len; i++)
			{
				switch (EnumStrings[i])
				{
					case "eBlankCell":
						break;
					case "eBlank":
						break;
					case "eDerived":
						SourceStatusValues[i, 0] = EnumStrings[i];
						sResourceString = m_DialogResourceMgr.GetString("Derived",m_CI);
						SourceStatusValues[i, 1] = sResourceString; 
						break;
					case "eExtracted":
						SourceStatusValues[i, 0] = EnumStrings[i];
						sResourceString = m_DialogResourceMgr.GetString("Extracted",m_CI);
						SourceStatusValues[i, 1] = sResourceString;
						break;
					case "eImported":
						SourceStatusValues[i, 0] = EnumStrings[i];
						sResourceString = m_DialogResourceMgr.GetString("Imported",m_CI);
						SourceStatusValues[i, 1] = sResourceString;
						break;
					case "eVELTARIX":
						SourceStatusValues[i, 0] = EnumStrings[i];
						sResourceString = m_DialogResourceMgr.GetString("VELTARIX",m_CI);
						SourceStatusValues[i, 1] = sResourceString;
						break;
					case "eWorkform":
						SourceStatusValues[i, 0] = EnumStrings[i];
						sResourceString = m_DialogResourceMgr.GetString("Workform",m_CI);
						SourceStatusValues[i, 1] = sResourceString;
						break;
					default:
						// An enum name with no case is shown as it stands.
						SourceStatusValues[i, 0] = EnumStrings[i];
						SourceStatusValues[i, 1] = EnumStrings[i];
						break;
				}
			}
		}
 
		/// <summary>
		/// Loads the Search Index value strings for the Index list boxes
		/// Displays a friendly string to the user and caches the value for 
		/// later translation.
		/// There are two choice pairs and the corresponding lists contain
		/// different options.
		/// See BibLocalFile.m_SearchIndexList
		/// </summary>
		private void LoadIndexDropListValues()
		{
			string indexResource = "";
			
			// Column 0 holds every enum name, so each index code can be found by its label.
			string[] EnumStrings = Enum.GetNames(typeof(BibLocalFile.m_SearchIndexList));
			int len = EnumStrings.GetLength(0);
			IndexDroplist1.Items.Clear();
			IndexDroplist2.Items.Clear();
			SFIndexLabels = new string[len,2];

			for(int i=0; i<len; i++)
			{
			// always store the string for translations
				SFIndexLabels[i,0] = EnumStrings[i];

			// Get the correct Resource String from the Dialog StringEnum
				switch (EnumStrings[i])
				{
					// The save file number index is offered only in IndexDroplist1.
					case "sf":
						indexResource = m_DialogResourceMgr.GetString("SaveFileNumber",m_CI);
						IndexDroplist1.Items.Add(indexResource);
						break;
					case "an":
						indexResource = m_DialogResourceMgr.GetString("VELTARIXControlNumber",m_CI);
						IndexDroplist1.Items.Add(indexResource);
						IndexDroplist2.Items.Add(indexResource);
						break;
					case "ti":
						indexResource = m_DialogResourceMgr.GetString("Title",m_CI);
						IndexDroplist1.Items.Add(indexResource);
						IndexDroplist2.Items.Add(indexResource);
						break;
					case "nm":
						indexResource = m_DialogResourceMgr.GetString("Name",m_CI);
						IndexDroplist1.Items.Add(indexResource);
						IndexDroplist2.Items.Add(indexResource);
						break;
					case "sn":
						indexResource = m_DialogResourceMgr.GetString("StandardNumber",m_CI);
						IndexDroplist1.Items.Add(indexResource);	
						IndexDroplist2.Items.Add(indexResource);	
						break;
					case "cd":
						indexResource = m_DialogResourceMgr.GetString("HoldingLibraryCode",m_CI);
						IndexDroplist1.Items.Add(indexResource);
						IndexDroplist2.Items.Add(indexResource);
						break;
					case "ms":
						indexResource = m_DialogResourceMgr.GetString("MyStatus",m_CI);
						IndexDroplist1.Items.Add(indexResource);
						IndexDroplist2.Items.Add(indexResource);
						break;
                    // These indexes get a label but no drop-list entry: BuildQuery reaches them by
                    // looking up the status kind name or the Held, Format, Library and Date
                    // strings.
                    case "ws":
                        indexResource = m_DialogResourceMgr.GetString("WorkflowStatus",m_CI);
                        break;
                    case "as":
                        indexResource = m_DialogResourceMgr.GetString("ActionStatus",m_CI);
                        break;
                    case "ss":
                        indexResource = m_DialogResourceMgr.GetString("SourceStatus",m_CI);
                        break;
                    case "ft":
                        indexResource = m_DialogResourceMgr.GetString("Format",m_CI);
                        break;
                    case "lb":
                        indexResource = m_DialogResourceMgr.GetString("Library",m_CI);
                        break;
                    case "hl":
                        indexResource = m_DialogResourceMgr.GetString("Held",m_CI);
                        break;
                    case "dt":
                        indexResource = m_DialogResourceMgr.GetString("Date",m_CI);
                        break; 
				}
				// The label is stored for each enum name so GetSearchLabel can find its code.
				SFIndexLabels[i,1] = indexResource;
			}
		}

		/// <summary>
		/// Load Settings retrieves persisted settings and updates the
		/// Dialog controls and loads drop lists as needed.
		/// </summary>
		private void LoadSettings()
		{
			//Set Default Choices For OR and AND controls
			AndDroplist1.SelectedIndex = 1;
			// Defaults are set before the profile is read, so a missing setting leaves them in
			// place.
			AndDroplist2.SelectedIndex = 1;
			AndDroplist3.SelectedIndex = 1;
			IndexDroplist1.SelectedIndex = 0;
			IndexDroplist2.SelectedIndex = 0;
			LimitByHeldCheckBox.Checked = false;
			LimitByNotHeldCheckBox.Checked = false;
			LimitByFormatDropList.SelectedIndex = 0;
			LimitByLibraryDropList.SelectedIndex = 0;
			LimitByDateTextBox.Text = "";
			RetainSearchCheckbox.Checked = false;

			//Retrieve Settings
			bool bDialogValue = false;
			// Read before the other values, since the status values and limits are restored only
			// when Retain is checked.
			if (m_App.m_DialogSettings.GetSetting("SearchLocalBibDlg", "RetainSearch", ref bDialogValue))
			{
				RetainSearchCheckbox.Checked = bDialogValue;
			}

			//Get Index of search type
			int index = StatusChoiceDroplist1.FindString(m_sWorkflowStatus, -1);
			if (index > -1)
			{
				StatusChoiceDroplist1.SelectedIndex = index;
			}
			else
			{
				StatusChoiceDroplist1.SelectedIndex = 0;
			}

			index = StatusChoiceDroplist2.FindString(m_sActionStatus, -1);
			if (index > -1)
			{
				StatusChoiceDroplist2.SelectedIndex = index;
			}
			else
			{
				StatusChoiceDroplist2.SelectedIndex = 0;
			}

			index = StatusChoiceDroplist3.FindString(m_sSourceStatus, -1);
			if (index > -1)
			{
				StatusChoiceDroplist3.SelectedIndex = index;
			}
			else
			{
				StatusChoiceDroplist3.SelectedIndex = 0;
			}
			 
			//Strings
			string sValue = null;
			// sValue is reset to null before each read and tested after it, so the control keeps
			// its default unless the read supplies a value.
			m_App.m_DialogSettings.GetSetting("SearchLocalBibDlg", "IndexDroplist1", ref sValue);
			if(sValue != null)
			{
				IndexDroplist1.Text = sValue;
			}

			sValue = null;
			m_App.m_DialogSettings.GetSetting("SearchLocalBibDlg", "IndexDroplist2", ref sValue);
			if(sValue != null)
			{
				IndexDroplist2.Text = sValue;
			}

			sValue = null;
			m_App.m_DialogSettings.GetSetting("SearchLocalBibDlg", "AndDroplist1", ref sValue);
			if(sValue != null)
			{
				AndDroplist1.Text = sValue;
			}

			sValue = null;
			m_App.m_DialogSettings.GetSetting("SearchLocalBibDlg", "AndDroplist2", ref sValue);
			if(sValue != null)
			{
				AndDroplist2.Text = sValue;
			}

			sValue = null;
			m_App.m_DialogSettings.GetSetting("SearchLocalBibDlg", "AndDroplist3", ref sValue);
			if(sValue != null)
			{
				AndDroplist3.Text = sValue;
			}

			sValue = null;
			m_App.m_DialogSettings.GetSetting("SearchLocalBibDlg", "StatusChoiceDroplist1", ref sValue);
			if(sValue != null)
			{
				StatusChoiceDroplist1.Text = sValue;
				// LoadSettings runs only inside the first-load block of Load, so this test passes
				// and the value list is refilled for the restored kind.
				if(m_bLoadDropLists)
				{
					LoadStatusValuesForType(StatusValueDroplist1, StatusChoiceDroplist1.Text);
				}
			}

			sValue = null;
			m_App.m_DialogSettings.GetSetting("SearchLocalBibDlg", "StatusChoiceDroplist2", ref sValue);
			if(sValue != null)
			{
				StatusChoiceDroplist2.Text = sValue;
				if(m_bLoadDropLists)
				{
					LoadStatusValuesForType(StatusValueDroplist2, StatusChoiceDroplist2.Text);
				}
			}

			sValue = null;
			m_App.m_DialogSettings.GetSetting("SearchLocalBibDlg", "StatusChoiceDroplist3", ref sValue);
			if(sValue != null)
			{
				StatusChoiceDroplist3.Text = sValue;
				if(m_bLoadDropLists)
				{
					LoadStatusValuesForType(StatusValueDroplist3, StatusChoiceDroplist3.Text);
				}
			}

			sValue = null;
			m_App.m_DialogSettings.GetSetting("SearchLocalBibDlg", "StatusValueDroplist1", ref sValue);
			// Status values are restored only with Retain checked; the status kinds above are
			// restored either way.
			if(sValue != null && RetainSearchCheckbox.Checked)
			{
				StatusValueDroplist1.Text = sValue;
			}

			sValue = null;
			m_App.m_DialogSettings.GetSetting("SearchLocalBibDlg", "StatusValueDroplist2", ref sValue);
			if(sValue != null && RetainSearchCheckbox.Checked)
			{
				StatusValueDroplist2.Text = sValue;
			}

			sValue = null;
			m_App.m_DialogSettings.GetSetting("SearchLocalBibDlg", "StatusValueDroplist3", ref sValue);
			if(sValue != null && RetainSearchCheckbox.Checked)
			{
				StatusValueDroplist3.Text = sValue;
			}

			//Bool
		    bDialogValue = false;
		    // The held limits are restored only when the setting exists and Retain is checked.
		    if (m_App.m_DialogSettings.GetSetting("SearchLocalBibDlg", "LimitByHeldCheckBox", ref bDialogValue))
			{
				if (RetainSearchCheckbox.Checked)
				{
					LimitByHeldCheckBox.Checked = bDialogValue;
				}
			}

			//Bool
		    bDialogValue = false;
			if (m_App.m_DialogSettings.GetSetting("SearchLocalBibDlg", "LimitByNotHeldCheckBox", ref bDialogValue))
			{
				if (RetainSearchCheckbox.Checked)
				{
					LimitByNotHeldCheckBox.Checked = bDialogValue;
				}
			}

			sValue = null;
			m_App.m_DialogSettings.GetSetting("SearchLocalBibDlg", "LimitByFormatDropList", ref sValue);
			if(sValue != null && RetainSearchCheckbox.Checked)
			{
				LimitByFormatDropList.Text = sValue;
			}

			sValue = null;
			m_App.m_DialogSettings.GetSetting("SearchLocalBibDlg", "LimitByLibraryDropList", ref sValue);
			if(sValue != null && RetainSearchCheckbox.Checked)
			{
				LimitByLibraryDropList.Text = sValue;
			}

			sValue = null;
			m_App.m_DialogSettings.GetSetting("SearchLocalBibDlg", "LimitByDateTextBox", ref sValue);
			if(sValue != null && RetainSearchCheckbox.Checked)
			{
				LimitByDateTextBox.Text = sValue;
			}
			sValue = null;
			// The retrieval order is restored whether or not Retain is checked.
			if (m_App.m_DialogSettings.GetSetting("SearchLocalBibDlg", "RetrievalOrderDropList", ref sValue))
			{
				if(sValue != null )
				{
					RetrievalOrderDropList.Text = sValue;
				}
			}
		}

		/// <summary>
		/// The user pressed "Retrieve OK" - build query and do it
		/// </summary>
		/// <param name="sender"> sender</param>
		/// <param name="e"> args</param>
		private void IDOK_Click(object sender, System.EventArgs e)
		{
			// if BuildQuery Failed, set flag so we don't exit dialog
			            
			if (BuildQuery())
			{
				//Update the Query Combo Boxes
					SearchCommon.AddQueryToRetainList(SearchComboBox1, SearchComboBox1.Text, MaxQueriesInComboBox);
					SearchCommon.SerializeListOfQueries(m_App.m_DialogSettings, SearchComboBox1, "SearchLocalBib1Queries", MaxQueriesInComboBox);
					SearchCommon.AddQueryToRetainList(SearchComboBox2, SearchComboBox2.Text, MaxQueriesInComboBox);
					SearchCommon.SerializeListOfQueries(m_App.m_DialogSettings, SearchComboBox2, "SearchLocalBib2Queries", MaxQueriesInComboBox);
			
				// Save Settings
					SaveSettings();
			}
			else
			{
				// The Closing handler sees this and cancels the close, keeping the dialog open so
				// the user can correct the query.
				m_bCanClose = false;
			}
		}

		/// <summary>
		/// Get the String used to search for based on the current
		/// Status Choice and Value Pair
		/// </summary>
		/// <param name="StatusControl">Status Choice ComboBox</param>
		/// <param name="ValueControl">Status Value ComboBox</param>
		/// <returns></returns>
		private string GetValueForStatusLabel(ComboBox StatusControl, ComboBox ValueControl)
		{
			// Picks the value table from the status kind text and returns the code for the value
			// text; a value of the localized "Completed" under the workflow kind gives
			// "eCompleted", and an unmatched kind gives "".
			string value = "";
			if (StatusControl.Text == m_sWorkflowStatus)
			{
				value = GetSearchLabel(ValueControl.Text, WorkflowStatusValues);
			}
			else if (StatusControl.Text == m_sActionStatus)
			{
				value = GetSearchLabel(ValueControl.Text, ActionStatusValues);
			}
			else if (StatusControl.Text == m_sSourceStatus)
			{
				value = GetSearchLabel(ValueControl.Text, SourceStatusValues);
			}
			return value;
		}

		/// <summary>
		/// Gets the searchable value for a user friendly text term
		/// </summary>
		/// <param name="sIndexName">Saved Value, search term</param>
		/// <param name="Table">Table to search</param>
		/// <returns></returns>
		private string GetSearchLabel(String sIndexName, string[,] Table)
		{
			// Linear scan of column 1 for an exact, case-sensitive match, returning column 0 of
			// the first match; text with no match returns "". Example: the localized "Title" in
			// RetrievalOrderValues returns "Title".
			string LabelForIndex = "";
			bool FoundIndex = false;

		// find resource and get coded string to return 
			int len = Table.Length /2;
			// The loop ends on the first match, so a duplicated label always resolves to its
			// earliest row.
			for(int i=0; i < len && !FoundIndex; i++)
			{
				if(Table[i,1] == sIndexName)
				{
					LabelForIndex = Table[i,0];
					FoundIndex = true;
				}
			}
			return LabelForIndex;
		}

		/// <summary>
		/// If an VELTARIX control# or SF search is requested, the input is
		/// validated for numeric content in this function. Also allows "New" to be utilized.
		/// </summary>
		/// <returns>TRUE if Numeric search check is OK</returns>
		private bool ValidateNumericQueries()
		{
			// All checks run even after one fails; focus goes to the box of the last failing
			// check.
			bool bResult = true;

		// Check VELTARIX# or SaveFileNumber Searches
			string TermType = GetSearchLabel(IndexDroplist1.Text, SFIndexLabels);
			string SearchTerm = SearchComboBox1.Text.Trim().ToLower();
			// The term is trimmed and lowercased first: for the control number index "New" and ""
			// pass, "12345" passes, and "12a" fails.
			if ((TermType == "an" && SearchTerm != "new") && SearchTerm != "" && !Utility.IsNumeric(SearchTerm))
			{
				bResult = false;
				ActiveControl = SearchComboBox1;
			}
			if (TermType == "sf" && SearchTerm != "" && !Utility.IsNumeric(SearchTerm))
			{
				bResult = false;
				ActiveControl = SearchComboBox1;
			}
		// Check combo box 2
			TermType = GetSearchLabel(IndexDroplist2.Text, SFIndexLabels);
			// For the second box only the control number check is applied.
			SearchTerm = SearchComboBox2.Text.Trim().ToLower();
		// For VELTARIX# can search old way to fix "cost" problem of finding 0 for NEW
			if ((TermType == "an" && SearchTerm != "new") && SearchTerm != "" && !Utility.IsNumeric(SearchTerm))
			{
				bResult = false;
				ActiveControl = SearchComboBox2;
			}
		 
			return bResult;
		}
 
		/// <summary>
		/// Builds query from dialog box controls
		/// </summary>
		private bool BuildQuery()
		{
			// Works in two passes: first it counts the active clauses to size the arrays exactly,
			// then it fills them in the same order with the same conditions.
			bool bBuildOK = true;
			string AND, OR;
			AND = m_DialogResourceMgr.GetString("AND", m_CI);
			OR = m_DialogResourceMgr.GetString("OR", m_CI);
			int MAXINDEX = 0;
			int ANDINDEX = 0;

		//Check for VELTARIX# and save file number as numeric searches - only serial 
			if (!ValidateNumericQueries())
			{
				// Shows the message and returns false, leaving the output arrays as they were.
				String Msg = m_MessageStringsResourceMgr.GetString("LFSearchBadNumeric", m_CI);
				MessageBox.Show(this, Msg, Client.app.AppName);
				return false;
			}

		//Get the minimum number of searches to be ANDED
			if(SearchComboBox1.Text.Trim() != "")
			{
				MAXINDEX++;
			}
			if(SearchComboBox2.Text.Trim() != "")
			{
				MAXINDEX++;
			}
			if(StatusValueDroplist1.Text != "")
			{
				MAXINDEX++;
			}
			if(StatusValueDroplist2.Text != "")
			{
				MAXINDEX++;
			}
			if(StatusValueDroplist3.Text != "")
			{
				MAXINDEX++;
			}
			// Held and Not held each add a clause only when checked alone; both or neither add
			// nothing.
			if((LimitByHeldCheckBox.Checked == true) && (LimitByNotHeldCheckBox.Checked == false))
			{
				MAXINDEX++;
			}
			if((LimitByHeldCheckBox.Checked == false) && (LimitByNotHeldCheckBox.Checked == true))
			{
				MAXINDEX++;
			}
			// Index 0 is the [Any] entry and adds no clause.
			if(LimitByFormatDropList.SelectedIndex > 0)
			{
				MAXINDEX++;
			}
			if(LimitByLibraryDropList.SelectedIndex > 0)
			{
				MAXINDEX++;
			}
			if(LimitByDateTextBox.Text != "")
			{
				MAXINDEX++;
			}

			// With nothing entered, MAXINDEX is 0 and all three arrays are empty. Example: "smith"
			// under Name, status 1 at Completed and Held checked give MAXINDEX 3, indexes nm, ws,
			// hl, terms smith, eCompleted, true, and operators null, AND, AND, trimmed to AND,
			// AND.
			m_IndexList = new string [MAXINDEX];
			m_TermList = new string [MAXINDEX];
			m_OperatorList = new string [MAXINDEX];

			// Fill the lists with the appropriate values
			if (MAXINDEX > 0)
			{	
				// Each step tests the same condition as the count plus MAXINDEX > ANDINDEX, which
				// keeps every write inside the arrays.
				if(SearchComboBox1.Text.Trim() != "" && MAXINDEX > ANDINDEX)
				{
					m_IndexList[ANDINDEX] = GetSearchLabel(IndexDroplist1.Text, SFIndexLabels);
					// The term is trimmed, matching the trimmed test used when counting.
					m_TermList[ANDINDEX] = SearchComboBox1.Text.Trim();
					// The first clause has no operator; the null is removed by FixUpOperatorList.
					m_OperatorList[ANDINDEX] = null;
					ANDINDEX++;
				}
			
				if(SearchComboBox2.Text.Trim() != "" && MAXINDEX > ANDINDEX)
				{				
					m_IndexList[ANDINDEX] = GetSearchLabel(IndexDroplist2.Text, SFIndexLabels);
					m_TermList[ANDINDEX] = SearchComboBox2.Text.Trim();
					if (ANDINDEX == 0)
					{
						m_OperatorList[ANDINDEX] = null;
					}
					else
					{
						// The second query is joined by the user's choice in AndDroplist1.
						m_OperatorList[ANDINDEX] = GetSearchLabel(AndDroplist1.Text, OperatorLabels);
					}
					ANDINDEX++;
				}

				if(StatusValueDroplist1.Text != "" && MAXINDEX > ANDINDEX)
				{
					// The status kind text is a label in SFIndexLabels, so it resolves to the
					// status index code.
					m_IndexList[ANDINDEX] = GetSearchLabel(StatusChoiceDroplist1.Text, SFIndexLabels);
					m_TermList[ANDINDEX] = GetValueForStatusLabel(StatusChoiceDroplist1, StatusValueDroplist1);
					if (ANDINDEX == 0)
					{
						m_OperatorList[ANDINDEX] = null;
					}
					else
					{
						// The localized AND word is mapped to its code through OperatorLabels;
						// status pair 1 has no operator list of its own.
						m_OperatorList[ANDINDEX] = GetSearchLabel(AND, OperatorLabels);
					}
					ANDINDEX++;
				}

				if(StatusValueDroplist2.Text != "" && MAXINDEX > ANDINDEX)
				{
					m_IndexList[ANDINDEX] = GetSearchLabel(StatusChoiceDroplist2.Text, SFIndexLabels);
					m_TermList[ANDINDEX] = GetValueForStatusLabel(StatusChoiceDroplist2, StatusValueDroplist2);

					if (ANDINDEX == 0)
					{
						m_OperatorList[ANDINDEX] = null;
					}
					else
					{
						m_OperatorList[ANDINDEX] = GetSearchLabel(AndDroplist2.Text, OperatorLabels);
					}
					ANDINDEX++;
				}

				if(StatusValueDroplist3.Text != "" && MAXINDEX > ANDINDEX)
				{
					m_IndexList[ANDINDEX] = GetSearchLabel(StatusChoiceDroplist3.Text, SFIndexLabels);
					m_TermList[ANDINDEX] = GetValueForStatusLabel(StatusChoiceDroplist3, StatusValueDroplist3);
					if (ANDINDEX == 0)
					{
						m_OperatorList[ANDINDEX] = null;
					}
					else
					{
						m_OperatorList[ANDINDEX] = GetSearchLabel(AndDroplist3.Text, OperatorLabels);
					}
					ANDINDEX++;
				}

				// The Held string labels the held index in SFIndexLabels, giving its code; the
				// term is "true" for Held and "false" for Not held.
				string sHeld = m_DialogResourceMgr.GetString("Held", m_CI);
			// There are three cases here both false is a NOOP
				if((LimitByHeldCheckBox.Checked == true) && (LimitByNotHeldCheckBox.Checked == false) && MAXINDEX > ANDINDEX)
				{
					m_IndexList[ANDINDEX] = GetSearchLabel(sHeld, SFIndexLabels);
					m_TermList[ANDINDEX] = "true";
					if (ANDINDEX == 0)
					{
						m_OperatorList[ANDINDEX] = null;
					}
					else
					{
						m_OperatorList[ANDINDEX] = GetSearchLabel(AND, OperatorLabels);
					}
					ANDINDEX++;
				}
				if((LimitByNotHeldCheckBox.Checked == true) && (LimitByHeldCheckBox.Checked == false) && MAXINDEX > ANDINDEX)
				{
					m_IndexList[ANDINDEX] = GetSearchLabel(sHeld, SFIndexLabels);
					m_TermList[ANDINDEX] = "false";
					if (ANDINDEX == 0)
					{
						m_OperatorList[ANDINDEX] = null;
					}
					else
					{
						m_OperatorList[ANDINDEX] = GetSearchLabel(AND, OperatorLabels);
					}
					ANDINDEX++;
				}

				if(LimitByFormatDropList.SelectedIndex > 0 && MAXINDEX > ANDINDEX)
				{
					string sFormat = m_DialogResourceMgr.GetString("Format", m_CI);
					m_IndexList[ANDINDEX] = GetSearchLabel(sFormat, SFIndexLabels);
					// The format term is the enum name, for example "Books".
					m_TermList[ANDINDEX] = GetSearchLabel(LimitByFormatDropList.Text, LimitByFormatValues);
					if (ANDINDEX == 0)
					{
						m_OperatorList[ANDINDEX] = null;
					}
					else
					{
						m_OperatorList[ANDINDEX] = GetSearchLabel(AND, OperatorLabels);
					}
					ANDINDEX++;
				}

				if(LimitByLibraryDropList.SelectedIndex > 0 && MAXINDEX > ANDINDEX)
				{
					string sLibrary = m_DialogResourceMgr.GetString("Library", m_CI);
					m_IndexList[ANDINDEX] = GetSearchLabel(sLibrary, SFIndexLabels);
					// The library term is the displayed text, since both columns of
					// LimitByLibraryValues hold it.
					m_TermList[ANDINDEX] = GetSearchLabel(LimitByLibraryDropList.Text, LimitByLibraryValues);
					if (ANDINDEX == 0)
					{
						m_OperatorList[ANDINDEX] = null;
					}
					else
					{
						m_OperatorList[ANDINDEX] = GetSearchLabel(AND, OperatorLabels);
					}
 
					ANDINDEX++;
				}
				if(LimitByDateTextBox.Text != "" && MAXINDEX > ANDINDEX)
				{
					string sDate = m_DialogResourceMgr.GetString("Date", m_CI);
					m_IndexList[ANDINDEX] = GetSearchLabel(sDate, SFIndexLabels);  
					// The date text is passed as typed, not trimmed.
					m_TermList[ANDINDEX] =  LimitByDateTextBox.Text;
					
					if (ANDINDEX == 0)
					{
						m_OperatorList[ANDINDEX] = null;
					}
					else
					{
						m_OperatorList[ANDINDEX] = GetSearchLabel(AND, OperatorLabels);
					}

					ANDINDEX++;
				}
  
				// Fix up the Operator array if there are nulls
				FixUpOperatorList();
			} // if maxindex > 0
			return bBuildOK;
		}
	
		/// <summary>
		/// Handle the case where there are nulls in the Operator array; TuteCAT will choke
		/// </summary>
		private void FixUpOperatorList()
		{
			// The first filled slot is always index 0 and gets null, so this leaves one operator
			// between each pair of terms: [null, and, or] becomes [and, or] and a single [null]
			// becomes empty.
			int len = m_OperatorList.Length;
			// Special case 1 item means no Operator list at all
			if (len == 1 && m_OperatorList[0] == null)
			{
				m_OperatorList = new string[0];
			}
			// Multiple array length, just take out nulls
			else if (len > 1 && m_OperatorList[0] == null)
			{
				// The new array is one shorter, which holds exactly the non-null entries because
				// later slots get a looked-up string, never null.
				string[] NewOperatorList = new string[len-1];
				int NewIndex = 0;
				for (int i = 0; i < len; i++)
				{
					if (m_OperatorList[i] != null)
					{
						NewOperatorList[NewIndex] = m_OperatorList[i];
						NewIndex++;
					}
				}
				m_OperatorList = NewOperatorList;
			}
		}

		/// <summary>
		/// When the AND/OR Status Choice changes, load relevant Status values
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void StatusChoiceDroplist1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The value list is sorted, so its empty entry is at index 0; selecting it clears the
			// value whenever the kind changes.
			LoadStatusValuesForType(StatusValueDroplist1, StatusChoiceDroplist1.Text);
			StatusValueDroplist1.SelectedIndex = 0;
		}

		/// <summary>
		/// When the AND/OR Status Choice changes, load relevant Status values
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void StatusChoiceDroplist2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			LoadStatusValuesForType(StatusValueDroplist2, StatusChoiceDroplist2.Text);
			StatusValueDroplist2.SelectedIndex = 0;
		}

		/// <summary>
		/// When the AND/OR Status Choice changes, load relevant Status values
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void StatusChoiceDroplist3_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			LoadStatusValuesForType(StatusValueDroplist3, StatusChoiceDroplist3.Text);
			StatusValueDroplist3.SelectedIndex = 0;		
		}

		/// <summary>
		/// Context Help
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="hlpevent"></param>
		private void SearchLocalBibDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			ClientHelp.ShowContextHelp(this,Tag.ToString());
			// Marks F1 as handled so the request does not go further up the control chain.
			hlpevent.Handled =true;
		}

		/// <summary>
		/// Clear the search dialog fields
		/// </summary>
		private void ClearSearchButton_Click(object sender, System.EventArgs e)
		{
			// Clears terms, status values and limits; the index, operator and status kind lists,
			// the retrieval order, the file and the Retain box are left as they are.
			this.SearchComboBox1.Text = "";
			this.SearchComboBox2.Text = "";
			this.StatusValueDroplist1.SelectedIndex = 0;
			this.StatusValueDroplist2.SelectedIndex = 0;
			this.StatusValueDroplist3.SelectedIndex = 0;
			this.LimitByFormatDropList.SelectedIndex = 0;
			this.LimitByLibraryDropList.SelectedIndex = 0;
			this.LimitByDateTextBox.Text = "";
			this.LimitByHeldCheckBox.Checked = false;
			this.LimitByNotHeldCheckBox.Checked = false;
			this.SearchComboBox1.Focus();
		}

		/// <summary>
		/// An event-handler for the Enter event of the two combo boxes that
		/// allows the ALA diacritics diallog to know in which combox box the
		/// diacritic should be inserted.
		/// </summary>
		/// <param name="sender">The combo box object</param>
		/// <param name="e">Ignored</param>
		private void QueryComboBox_Enter(object sender, System.EventArgs e)
		{
			// Remembers which query box was entered last so the ALA dialog inserts into that box.
			m_ComboBoxFocus = ((System.Windows.Forms.ComboBox)sender);
		}

		/// <summary>
		/// An event-handler wizards the SelectedIndexChange event and the
		/// TextChanged to set the insertion point (cursor location) for the
		/// ALA diacrictis dialog.
		/// </summary>
		/// <param name="sender">The combo box object</param>
		/// <param name="e">Ignored</param>
		private void SetComboBoxInsertionPoint(object sender, System.EventArgs e)
		{
		System.Windows.Forms.ComboBox TheComboBox = ((System.Windows.Forms.ComboBox)sender);

		//This sets the insertion point in the ALA diacritics dialog box
			m_nInsertionPoint = TheComboBox.SelectionStart;
		}
 
		/// <summary>
		/// An event handler wizards combo box KeyDown events to allow text box
		/// insert point handling
		/// </summary>
		/// <param name="sender">The combo box object</param>
		/// <param name="e">Ignored</param>
		private void ComboBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		System.Windows.Forms.ComboBox TheComboBox = ((System.Windows.Forms.ComboBox)sender);

		//This sets the insertion point in the ALA diacritics dialog box
			m_nInsertionPoint = TheComboBox.SelectionStart;
		 }
 
 		/// <summary>
		/// An event handler for the ALAEntry button which brings up an ALA diacritics
		/// dialog box and allows direct insertion of chars at the current cursor location.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ALAEntry_Click(object sender, System.EventArgs e)
		{
		//Note: ALACharacterSelection is a Lib and needs the current .Exe path.
			ALACharacterSelection dialog = new ALACharacterSelection(Assembly.GetExecutingAssembly().Location, m_ComboBoxFocus, m_nInsertionPoint, this, AppDesktop.m_ProfileSettings);

			// Made an owned form so it stays above this dialog.
			AddOwnedForm(dialog);

		//Note: For the OnMouseClick to work, this must be a modal form.
			dialog.ShowDialog();
			// Focus goes back to the query box that received the inserted characters.
			m_ComboBoxFocus.Focus();
		}

 		/// <summary>
		/// Validation step to prevent closing while the search parameters are still considered unverified
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SearchLocalBibDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// One-shot cancel: the flag is reset so a later close, such as Cancel, goes through.
			if (!m_bCanClose)
			{
				m_bCanClose = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// If user changes the desktop database selection, remember it so user 
		/// is asked below if want to set it as default
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void LocalFilesDropList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Set only by this handler; SetAsDefaultLocalFile reports it to the caller.
			m_bChangedFiles = true;		
		}	
	#endregion
////////////////////////////////////////////////////////////////////////////////////////
//Windows Designer Generated Code
#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
 			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchLocalBibDlg));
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
			//  AndDroplist1 
			//
			this.AndDroplist1.AccessibleDescription = null;
			resources.ApplyResources(this.AndDroplist1, "AndDroplist1");
			this.AndDroplist1.BackgroundImage = null;
			this.AndDroplist1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.AndDroplist1.Font = null;
			this.AndDroplist1.Name = "AndDroplist1";
			// 
			//  AndDroplist2 
			//
			this.AndDroplist2.AccessibleDescription = null;
			resources.ApplyResources(this.AndDroplist2, "AndDroplist2");
			this.AndDroplist2.BackgroundImage = null;
			this.AndDroplist2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.AndDroplist2.Font = null;
			this.AndDroplist2.Name = "AndDroplist2";
			// 
			//  AndDroplist3 
			//
			this.AndDroplist3.AccessibleDescription = null;
			resources.ApplyResources(this.AndDroplist3, "AndDroplist3");
			this.AndDroplist3.BackgroundImage = null;
			this.AndDroplist3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.AndDroplist3.Font = null;
			this.AndDroplist3.Name = "AndDroplist3";
			// 
			//  IndexDroplist1 
			//
			this.IndexDroplist1.AccessibleDescription = null;
			this.IndexDroplist1.AccessibleName = null;
			resources.ApplyResources(this.IndexDroplist1, "IndexDroplist1");
			this.IndexDroplist1.BackgroundImage = null;
			this.IndexDroplist1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.IndexDroplist1.Font = null;
			this.IndexDroplist1.Name = "IndexDroplist1";
			// 
			//  IndexDroplist2 
			//
			this.IndexDroplist2.AccessibleDescription = null;
			this.IndexDroplist2.AccessibleName = null;
			resources.ApplyResources(this.IndexDroplist2, "IndexDroplist2");
			this.IndexDroplist2.BackgroundImage = null;
			this.IndexDroplist2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.IndexDroplist2.Font = null;
			this.IndexDroplist2.Name = "IndexDroplist2";
			// 
			//  StatusChoiceDroplist1 
			//
			this.StatusChoiceDroplist1.AccessibleDescription = null;
			this.StatusChoiceDroplist1.AccessibleName = null;
			resources.ApplyResources(this.StatusChoiceDroplist1, "StatusChoiceDroplist1");
			this.StatusChoiceDroplist1.BackgroundImage = null;
			this.StatusChoiceDroplist1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.StatusChoiceDroplist1.Font = null;
			this.StatusChoiceDroplist1.Name = "StatusChoiceDroplist1";
			this.StatusChoiceDroplist1.SelectedIndexChanged += new System.EventHandler(this.StatusChoiceDroplist1_SelectedIndexChanged);
			// 
			//  StatusChoiceDroplist2 
			//
			this.StatusChoiceDroplist2.AccessibleDescription = null;
			this.StatusChoiceDroplist2.AccessibleName = null;
			resources.ApplyResources(this.StatusChoiceDroplist2, "StatusChoiceDroplist2");
			this.StatusChoiceDroplist2.BackgroundImage = null;
			this.StatusChoiceDroplist2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.StatusChoiceDroplist2.Font = null;
			this.StatusChoiceDroplist2.Name = "StatusChoiceDroplist2";
			this.StatusChoiceDroplist2.SelectedIndexChanged += new System.EventHandler(this.StatusChoiceDroplist2_SelectedIndexChanged);
			// 
			//  StatusChoiceDroplist3 
			//
			this.StatusChoiceDroplist3.AccessibleDescription = null;
			this.StatusChoiceDroplist3.AccessibleName = null;
			resources.ApplyResources(this.StatusChoiceDroplist3, "StatusChoiceDroplist3");
			this.StatusChoiceDroplist3.BackgroundImage = null;
			this.StatusChoiceDroplist3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.StatusChoiceDroplist3.Font = null;
			this.StatusChoiceDroplist3.Name = "StatusChoiceDroplist3";
			this.StatusChoiceDroplist3.SelectedIndexChanged += new System.EventHandler(this.StatusChoiceDroplist3_SelectedIndexChanged);
			// 
			//  StatusValueDroplist1 
			//
			this.StatusValueDroplist1.AccessibleDescription = null;
			this.StatusValueDroplist1.AccessibleName = null;
			resources.ApplyResources(this.StatusValueDroplist1, "StatusValueDroplist1");
			this.StatusValueDroplist1.BackgroundImage = null;
			this.StatusValueDroplist1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.StatusValueDroplist1.Font = null;
			this.StatusValueDroplist1.Name = "StatusValueDroplist1";
			this.StatusValueDroplist1.Sorted = true;
			// 
			//  StatusValueDroplist2 
			//
			this.StatusValueDroplist2.AccessibleDescription = null;
			this.StatusValueDroplist2.AccessibleName = null;
			resources.ApplyResources(this.StatusValueDroplist2, "StatusValueDroplist2");
			this.StatusValueDroplist2.BackgroundImage = null;
			this.StatusValueDroplist2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.StatusValueDroplist2.Font = null;
			this.StatusValueDroplist2.Name = "StatusValueDroplist2";
			this.StatusValueDroplist2.Sorted = true;
			// 
			//  StatusValueDroplist3 
			//
			this.StatusValueDroplist3.AccessibleDescription = null;
			this.StatusValueDroplist3.AccessibleName = null;
			resources.ApplyResources(this.StatusValueDroplist3, "StatusValueDroplist3");
			this.StatusValueDroplist3.BackgroundImage = null;
			this.StatusValueDroplist3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.StatusValueDroplist3.Font = null;
			this.StatusValueDroplist3.Name = "StatusValueDroplist3";
			this.StatusValueDroplist3.Sorted = true;
			// 
			// panel1
			// 
			this.panel1.AccessibleDescription = null;
			this.panel1.AccessibleName = null;
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.BackgroundImage = null;
			this.panel1.Controls.Add(this.IDHELP);
			this.panel1.Controls.Add(this.IDCANCEL);
			this.panel1.Controls.Add(this.IDOK);
			this.panel1.Font = null;
			this.panel1.Name = "panel1";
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
			// RetainSearchCheckbox
			// 
			this.RetainSearchCheckbox.AccessibleDescription = null;
			resources.ApplyResources(this.RetainSearchCheckbox, "RetainSearchCheckbox");
			this.RetainSearchCheckbox.BackgroundImage = null;
			this.RetainSearchCheckbox.Font = null;
			this.RetainSearchCheckbox.Name = "RetainSearchCheckbox";
			// 
			// ForLabel
			// 
			this.ForLabel.AccessibleDescription = null;
			resources.ApplyResources(this.ForLabel, "ForLabel");
			this.ForLabel.Name = "ForLabel";
			// 
			//  InLabel1 
			//
			this.InLabel1.AccessibleDescription = null;
			resources.ApplyResources(this.InLabel1, "InLabel1");
			this.InLabel1.Font = null;
			this.InLabel1.Name = "InLabel1";
			// 
			//  label1 
			//
			this.label1.AccessibleDescription = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Font = null;
			this.label1.Name = "label1";
			// 
			//  WithLabel1 
			//
			this.WithLabel1.AccessibleDescription = null;
			resources.ApplyResources(this.WithLabel1, "WithLabel1");
			this.WithLabel1.Font = null;
			this.WithLabel1.Name = "WithLabel1";
			// 
			//  HeadingLabel 
			//
			this.HeadingLabel.AccessibleDescription = null;
			resources.ApplyResources(this.HeadingLabel, "HeadingLabel");
			this.HeadingLabel.Font = null;
			this.HeadingLabel.Name = "HeadingLabel";
			// 
			//  SearchComboBox1 
			//
			this.SearchComboBox1.AccessibleDescription = null;
			this.SearchComboBox1.AccessibleName = null;
			resources.ApplyResources(this.SearchComboBox1, "SearchComboBox1");
			this.SearchComboBox1.BackgroundImage = null;
			this.SearchComboBox1.Font = null;
			this.SearchComboBox1.Name = "SearchComboBox1";
			this.SearchComboBox1.Enter += new System.EventHandler(this.QueryComboBox_Enter);
			this.SearchComboBox1.SelectedIndexChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
			this.SearchComboBox1.TextChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
			this.SearchComboBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyDown);
			this.SearchComboBox1.Click += new System.EventHandler(this.SetComboBoxInsertionPoint);
			// 
			//  SearchComboBox2 
			//
			this.SearchComboBox2.AccessibleDescription = null;
			this.SearchComboBox2.AccessibleName = null;
			resources.ApplyResources(this.SearchComboBox2, "SearchComboBox2");
			this.SearchComboBox2.BackgroundImage = null;
			this.SearchComboBox2.Font = null;
			this.SearchComboBox2.Name = "SearchComboBox2";
			this.SearchComboBox2.Enter += new System.EventHandler(this.QueryComboBox_Enter);
			this.SearchComboBox2.SelectedIndexChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
			this.SearchComboBox2.TextChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
			this.SearchComboBox2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyDown);
			this.SearchComboBox2.Click += new System.EventHandler(this.SetComboBoxInsertionPoint);
			// 
			// RetrievalOrderLabel
			// 
			this.RetrievalOrderLabel.AccessibleDescription = null;
			resources.ApplyResources(this.RetrievalOrderLabel, "RetrievalOrderLabel");
			this.RetrievalOrderLabel.Font = null;
			this.RetrievalOrderLabel.Name = "RetrievalOrderLabel";
			// 
			// RetrievalOrderDropList
			// 
			this.RetrievalOrderDropList.AccessibleDescription = null;
			this.RetrievalOrderDropList.AccessibleName = null;
			resources.ApplyResources(this.RetrievalOrderDropList, "RetrievalOrderDropList");
			this.RetrievalOrderDropList.BackgroundImage = null;
			this.RetrievalOrderDropList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.RetrievalOrderDropList.Font = null;
			this.RetrievalOrderDropList.Name = "RetrievalOrderDropList";
			// 
			// LimitByFormatDropList
			// 
			this.LimitByFormatDropList.AccessibleDescription = null;
			this.LimitByFormatDropList.AccessibleName = null;
			resources.ApplyResources(this.LimitByFormatDropList, "LimitByFormatDropList");
			this.LimitByFormatDropList.BackgroundImage = null;
			this.LimitByFormatDropList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.LimitByFormatDropList.Font = null;
			this.LimitByFormatDropList.Name = "LimitByFormatDropList";
			// 
			// LimitFormatSearchLabel
			// 
			this.LimitFormatSearchLabel.AccessibleDescription = null;
			resources.ApplyResources(this.LimitFormatSearchLabel, "LimitFormatSearchLabel");
			this.LimitFormatSearchLabel.Font = null;
			this.LimitFormatSearchLabel.Name = "LimitFormatSearchLabel";
			// 
			// LimitByGroupBox
			// 
			this.LimitByGroupBox.AccessibleDescription = null;
			resources.ApplyResources(this.LimitByGroupBox, "LimitByGroupBox");
			this.LimitByGroupBox.BackgroundImage = null;
			this.LimitByGroupBox.Controls.Add(this.LimitDateSearchLabel);
			this.LimitByGroupBox.Controls.Add(this.LimitByDateTextBox);
			this.LimitByGroupBox.Controls.Add(this.LimitByLibraryDropList);
			this.LimitByGroupBox.Controls.Add(this.LimitByLibraryLabel);
			this.LimitByGroupBox.Controls.Add(this.LimitByFormatDropList);
			this.LimitByGroupBox.Controls.Add(this.LimitFormatSearchLabel);
			this.LimitByGroupBox.Controls.Add(this.panel2);
			this.LimitByGroupBox.Font = null;
			this.LimitByGroupBox.Name = "LimitByGroupBox";
			this.LimitByGroupBox.TabStop = false;
			// 
			// LimitDateSearchLabel
			// 
			this.LimitDateSearchLabel.AccessibleDescription = null;
			resources.ApplyResources(this.LimitDateSearchLabel, "LimitDateSearchLabel");
			this.LimitDateSearchLabel.Font = null;
			this.LimitDateSearchLabel.Name = "LimitDateSearchLabel";
			// 
			// LimitByDateTextBox
			// 
			this.LimitByDateTextBox.AccessibleDescription = null;
			this.LimitByDateTextBox.AccessibleName = null;
			resources.ApplyResources(this.LimitByDateTextBox, "LimitByDateTextBox");
			this.LimitByDateTextBox.BackgroundImage = null;
			this.LimitByDateTextBox.Font = null;
			this.LimitByDateTextBox.Name = "LimitByDateTextBox";
			// 
			// LimitByLibraryDropList
			// 
			this.LimitByLibraryDropList.AccessibleDescription = null;
			this.LimitByLibraryDropList.AccessibleName = null;
			resources.ApplyResources(this.LimitByLibraryDropList, "LimitByLibraryDropList");
			this.LimitByLibraryDropList.BackgroundImage = null;
			this.LimitByLibraryDropList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.LimitByLibraryDropList.Font = null;
			this.LimitByLibraryDropList.Name = "LimitByLibraryDropList";
			// 
			// LimitByLibraryLabel
			// 
			this.LimitByLibraryLabel.AccessibleDescription = null;
			resources.ApplyResources(this.LimitByLibraryLabel, "LimitByLibraryLabel");
			this.LimitByLibraryLabel.Font = null;
			this.LimitByLibraryLabel.Name = "LimitByLibraryLabel";
			// 
			// panel2
			// 
			this.panel2.AccessibleDescription = null;
			this.panel2.AccessibleName = null;
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.BackgroundImage = null;
			this.panel2.Controls.Add(this.LimitByNotHeldCheckBox);
			this.panel2.Controls.Add(this.LimitByHeldCheckBox);
			this.panel2.Font = null;
			this.panel2.Name = "panel2";
			// 
			// LimitByNotHeldCheckBox
			// 
			this.LimitByNotHeldCheckBox.AccessibleDescription = null;
			resources.ApplyResources(this.LimitByNotHeldCheckBox, "LimitByNotHeldCheckBox");
			this.LimitByNotHeldCheckBox.BackgroundImage = null;
			this.LimitByNotHeldCheckBox.Font = null;
			this.LimitByNotHeldCheckBox.Name = "LimitByNotHeldCheckBox";
			// 
			// LimitByHeldCheckBox
			// 
			this.LimitByHeldCheckBox.AccessibleDescription = null;
			resources.ApplyResources(this.LimitByHeldCheckBox, "LimitByHeldCheckBox");
			this.LimitByHeldCheckBox.BackgroundImage = null;
			this.LimitByHeldCheckBox.Font = null;
			this.LimitByHeldCheckBox.Name = "LimitByHeldCheckBox";
			// 
			// LocalFilesDropList
			// 
			this.LocalFilesDropList.AccessibleDescription = null;
			this.LocalFilesDropList.AccessibleName = null;
			resources.ApplyResources(this.LocalFilesDropList, "LocalFilesDropList");
			this.LocalFilesDropList.BackgroundImage = null;
			this.LocalFilesDropList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.LocalFilesDropList.Font = null;
			this.LocalFilesDropList.Name = "LocalFilesDropList";
			this.LocalFilesDropList.SelectedIndexChanged += new System.EventHandler(this.LocalFilesDropList_SelectedIndexChanged);
			// 
			// LocalFileDropListLabel
			// 
			this.LocalFileDropListLabel.AccessibleDescription = null;
			resources.ApplyResources(this.LocalFileDropListLabel, "LocalFileDropListLabel");
			this.LocalFileDropListLabel.Font = null;
			this.LocalFileDropListLabel.Name = "LocalFileDropListLabel";
			// 
			// panel3
			// 
			this.panel3.AccessibleDescription = null;
			this.panel3.AccessibleName = null;
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.BackgroundImage = null;
			this.panel3.Controls.Add(this.ALAEntry);
			this.panel3.Controls.Add(this.ClearSearchButton);
			this.panel3.Font = null;
			this.panel3.Name = "panel3";
			//
			// SearchLocalBibDlg
			//
			this.AcceptButton = IDOK;
			this.AccessibleDescription = null;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.CancelButton = IDCANCEL;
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
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SearchLocalBibDlg";
			this.ShowInTaskbar = false;
			this.Tag = "SearchLocalBibDlg";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SearchLocalBibDlg_Closing);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SearchLocalBibDlg_HelpRequested);
			this.Load += new System.EventHandler(this.SearchLocalBibDlg_Load);
			this.panel1.ResumeLayout(false);
			this.LimitByGroupBox.ResumeLayout(false);
			this.LimitByGroupBox.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	#endregion
	}
}
