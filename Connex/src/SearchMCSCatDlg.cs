/*
 * Shows a modal catalog search dialog that turns either a free-text command-line query or up to
 * three keyword terms with language, format and years qualifiers into a query, and remembers the
 * user's choices between uses. Load fills the drop lists once, then restores saved index,
 * operator, qualifier and history choices from the parent form's dialog settings. Enter and Leave
 * handlers track which group is active, which combo box the ALA character dialog should insert
 * into, and where its caret was. On OK, BuildQuery picks the query type and builds QueryList and
 * CommandLineQuery. A valid query is saved to history and settings; an invalid one sets a flag
 * that makes the Closing handler cancel the close once.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Xml.XPath;

using ConnexionUISchema;
using LABELEDITORLib;
using UtilityLib;


namespace Connex
{
	/// <summary>
	/// Callers construct the dialog with the main form, show it, and read QueryType, QueryList and
	/// CommandLineQuery once OK has closed it.
	/// </summary>
	internal class SearchMCSCatDlg : Form
	{
		// Basic dialogs have static ResourceManager members so the
		// resources are only loaded once and then referenced by all instances
		static ResourceManager m_MessageStringsResourceMgr;
		/// <summary>
		/// Shared by every instance and recreated from the executing assembly in each Load; the
		/// message manager supplies the no-query and tooltip texts.
		/// </summary>
		static ResourceManager m_DialogResourceMgr;
		/// <summary>
		/// Copied from AppDesktop.m_ci by each constructor, so all instances look up strings in the
		/// same culture.
		/// </summary>
		public static CultureInfo m_ci;

		/// <summary>
		/// Keep track of which ComboBox was last entered to be sure we insert
		///		the selected string in the correct ComboBox (i.e., the one that
		///		invoked the ALA Character Set dialog).
		/// </summary>
		private ComboBox m_ComboBoxFocus;
		
		/// <summary>
		/// Caps the history loaded into, added to and serialized from each query combo box.
		/// </summary>
		private const int MaxQueriesInComboBox = 10;

		/// <summary>
		/// Standard constants for building a valid Boolean query.
		/// </summary>
		internal const string sLangIndex = "la";
		/// <summary>
		/// Format, years and language index codes, each paired with sAND, become the qualifier rows
		/// that BuildKeywordSearch appends after the search terms.
		/// </summary>
		internal const string sFormatIndex = "mt";
		internal const string sYearsIndex = "yr";
		internal const string sAND = "AND";

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Rows of {index label, term or value, operator}; the first row's operator is null and
		/// every qualifier row carries sAND.
		/// </summary>
		private string [,] m_saKeywordQueryList;
		/// <summary>
		/// Each qualifier is null when not wanted, otherwise a single {index, value, operator} row;
		/// BuildKeywordQualifiers rebuilds all three on every keyword build.
		/// </summary>
		private string [,] m_saKeywordLangQual;
		private string [,] m_saKeywordFTQual;
		private string [,] m_saKeywordYearsQual;

		/// <summary>
		/// True until the end of the first Load, so the drop lists, index table and operator lists
		/// are filled only once per instance.
		/// </summary>
		private bool m_bLoadDropLists = true;

		/// <summary>
		/// Filled by the SearchCommon loaders through ref parameters; OperatorLabels maps operator
		/// display text for GetOperatorLabel, and FormatQualifierLabels is searched by display text
		/// in column 1 for the code in column 0.
		/// </summary>
		string [,] OperatorLabels;
		string [,] FormatQualifierLabels;

		/// <summary>
		/// Only column 0 is read: LoadKeywordIndexValues switches on each code to choose its
		/// resource key and index label.
		/// </summary>
		string [,] m_KeywordSearchIndexLabels =
			{{"au", ""},
			 {"ba", ""},
			 {"bn", ""},
			 {"cd", ""},
			 {"cn", ""},
			 {"in", ""},
			 {"mn", ""},
			 {"nd", ""},
			 {"no", ""},
			 {"pd", ""},
			 {"pn", ""},
			 {"sc", ""},
			 {"td", ""},
			 {"ti", ""},
			 {"qc", ""},
			 {"lc", ""},
			 {"dn", ""},
			 {"os", ""},
			 {"ka", ""},
			 {"kw", ""}};

		// Separate command-line and keyword search query text
		private string m_sCommandLineQuery = "";
		/// <summary>
		/// The localized "[Any]" text; a language or format choice equal to it means that qualifier
		/// is left out.
		/// </summary>
		string m_sAny = ""; // [Any]

		/// <summary>
		/// Regular and bold copies of the command-line group box font, swapped between the two
		/// group boxes to show which group is active.
		/// </summary>
		private Font m_fGroupBoxDefault;
		private Font m_fGroupBoxActive;

		/// <summary>
		/// Decides which builder BuildQuery uses when neither query combo box has focus; set by the
		/// Leave handlers and by BuildQuery, and saved as an int setting.
		/// </summary>
		private queryType m_QueryType;
		/// <summary>
		/// Caret position last seen in whichever query combo box raised the event; one field shared
		/// by all four boxes.
		/// </summary>
		private int m_nInsertionPoint;
		/// <summary>
		/// False only between an invalid OK and the Closing that follows it.
		/// </summary>
		private bool m_bCanClose;
		private AppDesktop m_ParentForm;

		internal System.Windows.Forms.GroupBox KeywordSearchGroupBox;
		internal System.Windows.Forms.ComboBox KeywordComboBox3;
		internal System.Windows.Forms.ComboBox KeywordComboBox2;
		internal System.Windows.Forms.ComboBox KeywordComboBox1;
		private System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.Button IDCANCEL;
		internal System.Windows.Forms.Label KeywordYearsLabel;
		internal System.Windows.Forms.Label KeywordFormatLabel;
		internal System.Windows.Forms.TextBox KeywordYearsEditBox;
		internal System.Windows.Forms.ComboBox KeywordFormatDropList;
		internal System.Windows.Forms.Label KeywordSearchForLabel;
		internal System.Windows.Forms.Label KeywordLanguageLabel;
		internal System.Windows.Forms.ComboBox KeywordLanguageComboBox;
		internal System.Windows.Forms.GroupBox CommandLineSearchQueryGroupBox;
		private System.Windows.Forms.Button ALAEntry;
		private System.Windows.Forms.CheckBox KeywordRetainSearch;
		private System.Windows.Forms.Button ClearSearchButton;
		internal System.Windows.Forms.ComboBox AndDroplist1;
		internal System.Windows.Forms.ComboBox AndDroplist2;
		private System.Windows.Forms.Button MoreLangsButton;
		private System.Windows.Forms.ComboBox KeywordSearchComboBox3;
		private System.Windows.Forms.ComboBox KeywordSearchComboBox2;
		private System.Windows.Forms.ComboBox KeywordSearchComboBox1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.ComboBox AnySearchQueryComboBox;
		
		/// <summary>
		/// Maps each localized index display name to its IndexDetails; GetKeywordIndexLabel looks
		/// up combo text here, so keys must match the items LoadLongIndexesList adds.
		/// </summary>
		Hashtable m_htIndexDetails = new Hashtable();
		
		/// <summary>
		/// Default index qualifiers for the respective Keyword search criteria.
		/// </summary>
		private string m_sDefaultIndex1 = "";
		/// <summary>
		/// Resource display names for the bn, au and ti indexes, used in Load when a saved index
		/// choice is missing or no longer in the list.
		/// </summary>
		private string m_sDefaultIndex2 = "";
		private string m_sDefaultIndex3 = "";

		public SearchMCSCatDlg(AppDesktop ParentForm)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The parent supplies fonts and dialog settings; registering as an owned form ties
			// this dialog to it.
			m_ParentForm = ParentForm;
			ParentForm.AddOwnedForm(this);
			m_ci = AppDesktop.m_ci;
		}
		
		/// <summary>
		/// The keyword query list built from the dialog.
		/// </summary>
		public String[,] QueryList
		{
			get { return m_saKeywordQueryList; }
		}	// end QueryList Property

		public string CommandLineQuery
		{
			get { return m_sCommandLineQuery; }
		}	// end CommandLineQuery

		public queryType QueryType
		{
			get { return m_QueryType; }
		}	// end QueryType Property

		/// <summary>
		/// Order matters: resource managers and m_sAny first, then fonts, then the one-time list
		/// fills, and only then the restored selections, which need the lists populated.
		/// </summary>
		private void SearchMCSCatDlg_Load(object sender, EventArgs e)
		{
			Assembly thisExe;
			thisExe = System.Reflection.Assembly.GetExecutingAssembly();
			m_DialogResourceMgr = new ResourceManager("Connex.DialogStrings", thisExe);
			m_MessageStringsResourceMgr = new ResourceManager("Connex.MessageStrings", thisExe);

			// Accessed many times, so just load once.
			m_sAny = m_DialogResourceMgr.GetString("[Any]", m_ci);

			// The font size is capped for this window; larger sizes cut off the text.
			int iFontSize = (int)(m_ParentForm.m_Options.RecFontSize);
			// The cast truncates, so a stored 18.5 becomes 18 and is then capped to 15; sizes of
			// 15 or less are used as they are.
			if(iFontSize > 15)
			{
				iFontSize = 15;
			}  // end if the user has gone overboard with dialog font sizes

			// All seven query combo boxes share one Font object built from the record font name
			// and capped size.
			KeywordSearchComboBox1.Font = new Font(m_ParentForm.m_Options.RecFontName, iFontSize);
			KeywordSearchComboBox2.Font = KeywordSearchComboBox1.Font;
			KeywordSearchComboBox3.Font = KeywordSearchComboBox1.Font;
			KeywordComboBox1.Font = KeywordSearchComboBox1.Font;
			KeywordComboBox2.Font = KeywordSearchComboBox1.Font;
			KeywordComboBox3.Font = KeywordSearchComboBox1.Font;
			AnySearchQueryComboBox.Font = KeywordSearchComboBox1.Font;

			// Built from the command-line group box's designer font so both group boxes toggle
			// between the same regular and bold faces.
			m_fGroupBoxDefault = new Font(CommandLineSearchQueryGroupBox.Font.FontFamily, CommandLineSearchQueryGroupBox.Font.Size, FontStyle.Regular);
			m_fGroupBoxActive = new Font(m_fGroupBoxDefault.FontFamily, m_fGroupBoxDefault.Size, FontStyle.Bold);

			// Reset here so a dialog shown again starts able to close.
			m_bCanClose = true;

			if(m_bLoadDropLists)
			{
				SearchCommon.LoadFormatValues(m_DialogResourceMgr, m_ci, ref FormatQualifierLabels, KeywordFormatDropList);

				string sLongOrShort = "";
				// A saved "-" means the long language list was showing when settings were last
				// saved; any other value, or none, loads the short list and keeps the button's
				// designer text.
				m_ParentForm.m_DialogSettings.GetSetting("SearchMCSCatDlg", "KeywordMoreLangsButton", ref sLongOrShort);
				if (sLongOrShort == "-")
				{
					MoreLangsButton.Text = sLongOrShort;
					SearchCommon.LoadLongLanguagesList(m_DialogResourceMgr, m_ci, KeywordLanguageComboBox);
				}
				else
				{
					SearchCommon.LoadShortLanguagesList(m_DialogResourceMgr, m_ci, KeywordLanguageComboBox);
				}

				// The index table must exist before LoadLongIndexesList, which fills the three
				// index drop lists from it.
				LoadKeywordIndexValues();
				LoadLongIndexesList();
				// The same OperatorLabels array is loaded by ref for each operator drop list, so
				// the second call's contents are what GetOperatorLabel later reads.
				SearchCommon.LoadOperatorValues(m_DialogResourceMgr, m_ci, ref OperatorLabels, AndDroplist1);
				SearchCommon.LoadOperatorValues(m_DialogResourceMgr, m_ci, ref OperatorLabels, AndDroplist2);
			}			
			
			// Each query box has its own history key, so the three keyword terms keep separate
			// histories.
			SearchCommon.LoadListOfQueries(m_ParentForm.m_DialogSettings, AnySearchQueryComboBox, "MCSCatCommandLineQueries", MaxQueriesInComboBox);

			SearchCommon.LoadListOfQueries(m_ParentForm.m_DialogSettings, KeywordSearchComboBox1, "MCSCatKeyword1Queries", MaxQueriesInComboBox);
			SearchCommon.LoadListOfQueries(m_ParentForm.m_DialogSettings, KeywordSearchComboBox2, "MCSCatKeyword2Queries", MaxQueriesInComboBox);
			SearchCommon.LoadListOfQueries(m_ParentForm.m_DialogSettings, KeywordSearchComboBox3, "MCSCatKeyword3Queries", MaxQueriesInComboBox);
						
			m_sDefaultIndex1 = m_DialogResourceMgr.GetString("MCatIndexBN:", m_ci);
			m_sDefaultIndex2 = m_DialogResourceMgr.GetString("MCatIndexAU:", m_ci);
			m_sDefaultIndex3 = m_DialogResourceMgr.GetString("MCatIndexTI:", m_ci);

			string sTemp = "";
			int nIndex = 0;
			// FindString matches a case-insensitive prefix; a saved index that still matches
			// selects that item.
			if(m_ParentForm.m_DialogSettings.GetSetting("SearchMCSCatDlg", "KeywordComboBox1", ref sTemp) && (sTemp != null) && (sTemp != ""))
			{
				nIndex = KeywordComboBox1.FindString(sTemp);
			}
			// With no saved value, an empty one, or no match (FindString gives -1), the per-box
			// default index is used instead; for example KeywordComboBox2 falls back to the au
			// display name.
			if((m_ParentForm.m_DialogSettings.GetSetting("SearchMCSCatDlg", "KeywordComboBox1", ref sTemp) == false) || (sTemp == null) || (sTemp == "") || (nIndex < 0))
			{
				nIndex = KeywordComboBox1.FindString(m_sDefaultIndex1);
			}
			KeywordComboBox1.SelectedIndex = nIndex;

			if(m_ParentForm.m_DialogSettings.GetSetting("SearchMCSCatDlg", "KeywordComboBox2", ref sTemp) && (sTemp != null) && (sTemp != ""))
			{
				nIndex = KeywordComboBox2.FindString(sTemp);
			}
			if((m_ParentForm.m_DialogSettings.GetSetting("SearchMCSCatDlg", "KeywordComboBox2", ref sTemp) == false) || (sTemp == null) || (sTemp == "") || (nIndex < 0))
			{
				nIndex = KeywordComboBox2.FindString(m_sDefaultIndex2);
			}

			KeywordComboBox2.SelectedIndex = nIndex;

			if(m_ParentForm.m_DialogSettings.GetSetting("SearchMCSCatDlg", "KeywordComboBox3", ref sTemp) && (sTemp != null) && (sTemp != ""))
			{
				nIndex = KeywordComboBox3.FindString(sTemp);
			}
			if((m_ParentForm.m_DialogSettings.GetSetting("SearchMCSCatDlg", "KeywordComboBox3", ref sTemp) == false) || (sTemp == null) || (sTemp == "") || (nIndex < 0))
			{
				nIndex = KeywordComboBox3.FindString(m_sDefaultIndex3);
			}
			KeywordComboBox3.SelectedIndex = nIndex;
						
			// Operators start at the first item, then a saved operator that matches replaces it; a
			// saved operator no longer in the list leaves item 0.
			AndDroplist1.SelectedIndex = 0;
			AndDroplist2.SelectedIndex = 0;

			if(m_ParentForm.m_DialogSettings.GetSetting("SearchMCSCatDlg", "AndDroplist1", ref sTemp) && (sTemp != null) && (sTemp != ""))
			{
				nIndex = AndDroplist1.FindString(sTemp);
				if(nIndex < 0)
				{
					nIndex = 0;
				}
				AndDroplist1.SelectedIndex = nIndex;
			}

			if(m_ParentForm.m_DialogSettings.GetSetting("SearchMCSCatDlg", "AndDroplist2", ref sTemp) && (sTemp != null) && (sTemp != ""))
			{
				nIndex = AndDroplist2.FindString(sTemp);
				if(nIndex < 0)
				{
					nIndex = 0;
				}
				AndDroplist2.SelectedIndex = nIndex;
			}

			bool bTemp = false;
			m_ParentForm.m_DialogSettings.GetSetting("SearchMCSCatDlg", "KeywordRetainQualifiers", ref bTemp);
			KeywordRetainSearch.Checked = bTemp;
			// Qualifiers and terms are restored only when the retain box was checked at the last
			// successful OK; otherwise the saved values are ignored.
			if(KeywordRetainSearch.Checked)
			{
				if(m_ParentForm.m_DialogSettings.GetSetting("SearchMCSCatDlg", "KeywordLanguageComboBox", ref sTemp) && (sTemp != null) && (sTemp != ""))
				{
					// An exact match is needed here; a saved language not in the current list (for
					// example one from the long list while the short list is shown) is appended so
					// it can still be selected.
					nIndex = KeywordLanguageComboBox.FindStringExact(sTemp);
					if(nIndex < 0)
					{
						nIndex = KeywordLanguageComboBox.Items.Add(sTemp);
					}
				}
				if((m_ParentForm.m_DialogSettings.GetSetting("SearchMCSCatDlg", "KeywordLanguageComboBox", ref sTemp) == false) || (sTemp == null) || (sTemp == "") || (nIndex < 0))
				{
					nIndex = 0;
				}
				KeywordLanguageComboBox.SelectedIndex = nIndex;

				sTemp = "";
				m_ParentForm.m_DialogSettings.GetSetting("SearchMCSCatDlg", "KeywordFormatDropList", ref sTemp);
				// A missing format setting leaves sTemp empty, and an empty prefix or no match
				// resolves to item 0.
				nIndex = KeywordFormatDropList.FindString(sTemp, 0);
				if(nIndex < 0)
				{
					nIndex = 0;
				}
				KeywordFormatDropList.SelectedIndex = nIndex;

				sTemp = "";
				m_ParentForm.m_DialogSettings.GetSetting("SearchMCSCatDlg", "KeywordYearsEditBox", ref sTemp);
				KeywordYearsEditBox.Text = sTemp;

				sTemp = "";
				m_ParentForm.m_DialogSettings.GetSetting("SearchMCSCatDlg", "KeywordRetainedSearch1", ref sTemp);
				KeywordSearchComboBox1.Text = sTemp;

				sTemp = "";
				m_ParentForm.m_DialogSettings.GetSetting("SearchMCSCatDlg", "KeywordRetainedSearch2", ref sTemp);
				KeywordSearchComboBox2.Text = sTemp;

				sTemp = "";
				m_ParentForm.m_DialogSettings.GetSetting("SearchMCSCatDlg", "KeywordRetainedSearch3", ref sTemp);
				KeywordSearchComboBox3.Text = sTemp;
			}
			else if(m_bLoadDropLists)
			{
				KeywordLanguageComboBox.SelectedIndex = 0;
				KeywordFormatDropList.SelectedIndex = 0;
			}

			// The saved int is cast straight to the enum, so any value that is not keyword,
			// including the starting -1, takes the default branch and focuses the command-line
			// box.
			int nQueryType = -1;
			m_ParentForm.m_DialogSettings.GetSetting("SearchMCSCatDlg", "QueryType", ref nQueryType);
			m_QueryType = (queryType)nQueryType;
			switch(m_QueryType)
			{
			case queryType.keyword:
				ActiveControl = KeywordSearchComboBox1;
				break;
			case queryType.commandLine:
			default:
				ActiveControl = AnySearchQueryComboBox;
				// Preselects the most recent history entry, if there is one, so the last
				// command-line query is ready to run again.
				if(AnySearchQueryComboBox.Items.Count > 0)
				{
					AnySearchQueryComboBox.SelectedIndex = 0;
				}
				break;
			}	// end switch on query type

			// Later Loads skip the list fills; LoadKeywordIndexValues in particular must not run
			// twice, since Hashtable.Add throws on a key already present.
			m_bLoadDropLists = false;
			Utility.StopLogEvent("SearchMCSCatDlg_Load", "Done loading dialog");
		}	// end SearchMCSCatDlg_Load

		/// <summary>
		/// Build the index details table from m_KeywordSearchIndexLabels, keyed by the display name of each index.
		/// </summary>
		private void LoadKeywordIndexValues()
		{
			// bChrono and bCoded are reset per entry but never set true, so every IndexDetails
			// here is built with both false.
			string sIndex = "";
			string sDisplay = "";
			int nEntries = m_KeywordSearchIndexLabels.GetLength(0);
			bool bInclude = true;
			bool bChrono = false;
			bool bCoded = false;

			KeywordComboBox1.Items.Clear();
			KeywordComboBox2.Items.Clear();
			KeywordComboBox3.Items.Clear();

			for(int i = 0; i < nEntries; i++)
			{
				bInclude = true;
				bChrono = false;
				bCoded = false;

				// Each code yields a resource key for its display name and a colon-suffixed index
				// label; qc, ka and any unknown code are excluded from the table and therefore
				// from the drop lists.
				switch(m_KeywordSearchIndexLabels[i, 0])
				{
					case "au":  sDisplay = "MCatIndexAU:"; sIndex = "au:"; break;
					case "ba":  sDisplay = "MCatIndexBA:"; sIndex = "ba:"; break;
					case "bn":  sDisplay = "MCatIndexBN:"; sIndex = "bn:"; break;
					case "cd":  sDisplay = "MCatIndexCD:"; sIndex = "cd:"; break;
					case "cn":  sDisplay = "MCatIndexCN:"; sIndex = "cn:"; break;
					case "in":  sDisplay = "MCatIndexIN:"; sIndex = "in:"; break;
					case "mn":  sDisplay = "MCatIndexMN:"; sIndex = "mn:"; break;
					case "nd":  sDisplay = "MCatIndexND:"; sIndex = "nd:"; break;
					case "no":  sDisplay = "MCatIndexNO:"; sIndex = "no:"; break;
					case "pd":  sDisplay = "MCatIndexPD:"; sIndex = "pd:"; break;
					case "pn":  sDisplay = "MCatIndexPN:"; sIndex = "pn:"; break;
					case "sc":  sDisplay = "MCatIndexSC:"; sIndex = "sc:"; break;
					case "td":  sDisplay = "MCatIndexTD:"; sIndex = "td:"; break;
					case "ti":  sDisplay = "MCatIndexTI:"; sIndex = "ti:"; break;
					case "qc":  sDisplay = "MCatIndexQC:"; sIndex = "qc:"; bInclude = false; break;
					case "lc":  sDisplay = "MCatIndexLC:"; sIndex = "lc:"; break;
					case "dn":  sDisplay = "MCatIndexDN:"; sIndex = "dn:"; break;
					case "os":  sDisplay = "MCatIndexOS:"; sIndex = "os:"; break;
					case "ka":  sDisplay = "MCatIndexKA:"; sIndex = "ka:"; bInclude = false; break;
					case "kw":  sDisplay = "MCatIndexKW:"; sIndex = "kw:"; break;
					default: bInclude = false; break;
				}
				if(bInclude)
				{
					// The display name, not the code, is the key; if two resource strings gave the
					// same name, Add would throw ArgumentException.
					string sDisplayName = m_DialogResourceMgr.GetString(sDisplay, AppDesktop.m_ci);
					IndexDetails det = new IndexDetails(m_KeywordSearchIndexLabels[i, 0], sDisplay, sDisplayName, sIndex, bChrono, bCoded);
					m_htIndexDetails.Add(sDisplayName, det);
				}
			}	//	end for each index
		}	// end LoadKeywordIndexValues

		/// <summary>
		/// Disposes the designer container, which owns toolTip1, before the form's own cleanup.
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
		/// Besides layout, this wires the Enter and Leave handlers on every keyword and
		/// command-line control that feed m_ComboBoxFocus and m_QueryType, and the caret handlers
		/// on the four query boxes; KeyPreview lets SearchMCSCatDlg_KeyDown see keys before the
		/// focused control.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Connex.SearchMCSCatDlg));
            this.KeywordSearchGroupBox = new System.Windows.Forms.GroupBox();
            this.MoreLangsButton = new System.Windows.Forms.Button();
            this.AndDroplist2 = new System.Windows.Forms.ComboBox();
            this.AndDroplist1 = new System.Windows.Forms.ComboBox();
            this.KeywordSearchComboBox3 = new System.Windows.Forms.ComboBox();
            this.KeywordSearchComboBox2 = new System.Windows.Forms.ComboBox();
            this.KeywordSearchComboBox1 = new System.Windows.Forms.ComboBox();
            this.KeywordLanguageComboBox = new System.Windows.Forms.ComboBox();
            this.KeywordLanguageLabel = new System.Windows.Forms.Label();
            this.KeywordRetainSearch = new System.Windows.Forms.CheckBox();
            this.KeywordSearchForLabel = new System.Windows.Forms.Label();
            this.KeywordFormatDropList = new System.Windows.Forms.ComboBox();
            this.KeywordYearsEditBox = new System.Windows.Forms.TextBox();
            this.KeywordYearsLabel = new System.Windows.Forms.Label();
            this.KeywordFormatLabel = new System.Windows.Forms.Label();
            this.KeywordComboBox3 = new System.Windows.Forms.ComboBox();
            this.KeywordComboBox2 = new System.Windows.Forms.ComboBox();
            this.KeywordComboBox1 = new System.Windows.Forms.ComboBox();
            this.IDOK = new System.Windows.Forms.Button();
            this.IDCANCEL = new System.Windows.Forms.Button();
            this.CommandLineSearchQueryGroupBox = new System.Windows.Forms.GroupBox();
            this.AnySearchQueryComboBox = new System.Windows.Forms.ComboBox();
            this.ALAEntry = new System.Windows.Forms.Button();
            this.ClearSearchButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.KeywordSearchGroupBox.SuspendLayout();
            this.CommandLineSearchQueryGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // KeywordSearchGroupBox
            // 
            resources.ApplyResources(this.KeywordSearchGroupBox, "KeywordSearchGroupBox");
            this.KeywordSearchGroupBox.BackColor = System.Drawing.SystemColors.Control;
            this.KeywordSearchGroupBox.Controls.Add(this.MoreLangsButton);
            this.KeywordSearchGroupBox.Controls.Add(this.AndDroplist2);
            this.KeywordSearchGroupBox.Controls.Add(this.AndDroplist1);
            this.KeywordSearchGroupBox.Controls.Add(this.KeywordSearchComboBox3);
            this.KeywordSearchGroupBox.Controls.Add(this.KeywordSearchComboBox2);
            this.KeywordSearchGroupBox.Controls.Add(this.KeywordSearchComboBox1);
            this.KeywordSearchGroupBox.Controls.Add(this.KeywordLanguageComboBox);
            this.KeywordSearchGroupBox.Controls.Add(this.KeywordLanguageLabel);
            this.KeywordSearchGroupBox.Controls.Add(this.KeywordRetainSearch);
            this.KeywordSearchGroupBox.Controls.Add(this.KeywordSearchForLabel);
            this.KeywordSearchGroupBox.Controls.Add(this.KeywordFormatDropList);
            this.KeywordSearchGroupBox.Controls.Add(this.KeywordYearsEditBox);
            this.KeywordSearchGroupBox.Controls.Add(this.KeywordYearsLabel);
            this.KeywordSearchGroupBox.Controls.Add(this.KeywordFormatLabel);
            this.KeywordSearchGroupBox.Controls.Add(this.KeywordComboBox3);
            this.KeywordSearchGroupBox.Controls.Add(this.KeywordComboBox2);
            this.KeywordSearchGroupBox.Controls.Add(this.KeywordComboBox1);
            this.KeywordSearchGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.KeywordSearchGroupBox.Name = "KeywordSearchGroupBox";
            this.KeywordSearchGroupBox.TabStop = false;
            // 
            // MoreLangsButton
            // 
            resources.ApplyResources(this.MoreLangsButton, "MoreLangsButton");
            this.MoreLangsButton.Name = "MoreLangsButton";
            this.MoreLangsButton.Click += new System.EventHandler(this.MoreLangsButton_Click);
            this.MoreLangsButton.MouseEnter += new System.EventHandler(this.MoreLangsButton_MouseEnter);
            // 
            // AndDroplist2
            // 
            resources.ApplyResources(this.AndDroplist2, "AndDroplist2");
            this.AndDroplist2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AndDroplist2.Name = "AndDroplist2";
            this.AndDroplist2.Leave += new System.EventHandler(this.KeywordQueryLeave);
            this.AndDroplist2.Enter += new System.EventHandler(this.AndDroplist2_Enter);
            // 
            // AndDroplist1
            // 
            resources.ApplyResources(this.AndDroplist1, "AndDroplist1");
            this.AndDroplist1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AndDroplist1.Name = "AndDroplist1";
            this.AndDroplist1.Leave += new System.EventHandler(this.KeywordQueryLeave);
            this.AndDroplist1.Enter += new System.EventHandler(this.AndDroplist1_Enter);
            // 
            // KeywordSearchComboBox3
            // 
            resources.ApplyResources(this.KeywordSearchComboBox3, "KeywordSearchComboBox3");
            this.KeywordSearchComboBox3.Name = "KeywordSearchComboBox3";
            this.KeywordSearchComboBox3.Leave += new System.EventHandler(this.KeywordQueryLeave);
            this.KeywordSearchComboBox3.Enter += new System.EventHandler(this.KeywordSearchComboBox_Enter);
            this.KeywordSearchComboBox3.SelectedIndexChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
            this.KeywordSearchComboBox3.TextChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
            this.KeywordSearchComboBox3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyDown);
            this.KeywordSearchComboBox3.Click += new System.EventHandler(this.SetComboBoxInsertionPoint);
            // 
            // KeywordSearchComboBox2
            // 
            resources.ApplyResources(this.KeywordSearchComboBox2, "KeywordSearchComboBox2");
            this.KeywordSearchComboBox2.Name = "KeywordSearchComboBox2";
            this.KeywordSearchComboBox2.Leave += new System.EventHandler(this.KeywordQueryLeave);
            this.KeywordSearchComboBox2.Enter += new System.EventHandler(this.KeywordSearchComboBox_Enter);
            this.KeywordSearchComboBox2.SelectedIndexChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
            this.KeywordSearchComboBox2.TextChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
            this.KeywordSearchComboBox2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyDown);
            this.KeywordSearchComboBox2.Click += new System.EventHandler(this.SetComboBoxInsertionPoint);
            // 
            // KeywordSearchComboBox1
            // 
            resources.ApplyResources(this.KeywordSearchComboBox1, "KeywordSearchComboBox1");
            this.KeywordSearchComboBox1.Name = "KeywordSearchComboBox1";
            this.KeywordSearchComboBox1.Leave += new System.EventHandler(this.KeywordQueryLeave);
            this.KeywordSearchComboBox1.Enter += new System.EventHandler(this.KeywordSearchComboBox_Enter);
            this.KeywordSearchComboBox1.SelectedIndexChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
            this.KeywordSearchComboBox1.TextChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
            this.KeywordSearchComboBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyDown);
            this.KeywordSearchComboBox1.Click += new System.EventHandler(this.SetComboBoxInsertionPoint);
            // 
            // KeywordLanguageComboBox
            // 
            this.KeywordLanguageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.KeywordLanguageComboBox, "KeywordLanguageComboBox");
            this.KeywordLanguageComboBox.Name = "KeywordLanguageComboBox";
            this.KeywordLanguageComboBox.Leave += new System.EventHandler(this.KeywordQueryLeave);
            this.KeywordLanguageComboBox.Enter += new System.EventHandler(this.KeywordQuery_Enter);
            // 
            // KeywordLanguageLabel
            // 
            resources.ApplyResources(this.KeywordLanguageLabel, "KeywordLanguageLabel");
            this.KeywordLanguageLabel.Name = "KeywordLanguageLabel";
            // 
            // KeywordRetainSearch
            // 
            resources.ApplyResources(this.KeywordRetainSearch, "KeywordRetainSearch");
            this.KeywordRetainSearch.Name = "KeywordRetainSearch";
            // 
            // KeywordSearchForLabel
            // 
            resources.ApplyResources(this.KeywordSearchForLabel, "KeywordSearchForLabel");
            this.KeywordSearchForLabel.Name = "KeywordSearchForLabel";
            this.KeywordSearchForLabel.TabStop = true;
            // 
            // KeywordFormatDropList
            // 
            this.KeywordFormatDropList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.KeywordFormatDropList, "KeywordFormatDropList");
            this.KeywordFormatDropList.Name = "KeywordFormatDropList";
            this.KeywordFormatDropList.Sorted = true;
            this.KeywordFormatDropList.Leave += new System.EventHandler(this.KeywordQueryLeave);
            this.KeywordFormatDropList.Enter += new System.EventHandler(this.KeywordQuery_Enter);
            // 
            // KeywordYearsEditBox
            // 
            resources.ApplyResources(this.KeywordYearsEditBox, "KeywordYearsEditBox");
            this.KeywordYearsEditBox.Name = "KeywordYearsEditBox";
            this.KeywordYearsEditBox.Enter += new System.EventHandler(this.KeywordQuery_Enter);
            this.KeywordYearsEditBox.Leave += new System.EventHandler(this.KeywordQueryLeave);
            // 
            // KeywordYearsLabel
            // 
            resources.ApplyResources(this.KeywordYearsLabel, "KeywordYearsLabel");
            this.KeywordYearsLabel.Name = "KeywordYearsLabel";
            // 
            // KeywordFormatLabel
            // 
            resources.ApplyResources(this.KeywordFormatLabel, "KeywordFormatLabel");
            this.KeywordFormatLabel.Name = "KeywordFormatLabel";
            // 
            // KeywordComboBox3
            // 
            resources.ApplyResources(this.KeywordComboBox3, "KeywordComboBox3");
            this.KeywordComboBox3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.KeywordComboBox3.Name = "KeywordComboBox3";
            this.KeywordComboBox3.Leave += new System.EventHandler(this.KeywordQueryLeave);
            this.KeywordComboBox3.Enter += new System.EventHandler(this.KeywordComboBox3_Enter);
            // 
            // KeywordComboBox2
            // 
            resources.ApplyResources(this.KeywordComboBox2, "KeywordComboBox2");
            this.KeywordComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.KeywordComboBox2.Name = "KeywordComboBox2";
            this.KeywordComboBox2.Leave += new System.EventHandler(this.KeywordQueryLeave);
            this.KeywordComboBox2.Enter += new System.EventHandler(this.KeywordComboBox2_Enter);
            // 
            // KeywordComboBox1
            // 
            resources.ApplyResources(this.KeywordComboBox1, "KeywordComboBox1");
            this.KeywordComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.KeywordComboBox1.Name = "KeywordComboBox1";
            this.KeywordComboBox1.Leave += new System.EventHandler(this.KeywordQueryLeave);
            this.KeywordComboBox1.Enter += new System.EventHandler(this.KeywordComboBox1_Enter);
            // 
            // IDOK
            // 
            resources.ApplyResources(this.IDOK, "IDOK");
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
            // IDCANCEL
            // 
            resources.ApplyResources(this.IDCANCEL, "IDCANCEL");
            this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.IDCANCEL.Name = "IDCANCEL";
            // 
            // CommandLineSearchQueryGroupBox
            // 
            resources.ApplyResources(this.CommandLineSearchQueryGroupBox, "CommandLineSearchQueryGroupBox");
            this.CommandLineSearchQueryGroupBox.BackColor = System.Drawing.SystemColors.Control;
            this.CommandLineSearchQueryGroupBox.Controls.Add(this.AnySearchQueryComboBox);
            this.CommandLineSearchQueryGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CommandLineSearchQueryGroupBox.Name = "CommandLineSearchQueryGroupBox";
            this.CommandLineSearchQueryGroupBox.TabStop = false;
            // 
            // AnySearchQueryComboBox
            // 
            resources.ApplyResources(this.AnySearchQueryComboBox, "AnySearchQueryComboBox");
            this.AnySearchQueryComboBox.Name = "AnySearchQueryComboBox";
            this.AnySearchQueryComboBox.Leave += new System.EventHandler(this.CommandLineQueryLeave);
            this.AnySearchQueryComboBox.Enter += new System.EventHandler(this.AnySearchQueryComboBox_Enter);
            this.AnySearchQueryComboBox.SelectedIndexChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
            this.AnySearchQueryComboBox.TextChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
            this.AnySearchQueryComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyDown);
            this.AnySearchQueryComboBox.Click += new System.EventHandler(this.SetComboBoxInsertionPoint);
            // 
            // ALAEntry
            // 
            resources.ApplyResources(this.ALAEntry, "ALAEntry");
            this.ALAEntry.Name = "ALAEntry";
            this.ALAEntry.Click += new System.EventHandler(this.ALAEntry_Click);
            // 
            // ClearSearchButton
            // 
            resources.ApplyResources(this.ClearSearchButton, "ClearSearchButton");
            this.ClearSearchButton.Name = "ClearSearchButton";
            this.ClearSearchButton.Click += new System.EventHandler(this.ClearSearchButton_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 5000;
            this.toolTip1.InitialDelay = 200;
            this.toolTip1.ReshowDelay = 60;
            // 
            // SearchMCSCatDlg
            // 
            this.AcceptButton = this.IDOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.ClearSearchButton);
            this.Controls.Add(this.ALAEntry);
            this.Controls.Add(this.IDCANCEL);
            this.Controls.Add(this.IDOK);
            this.Controls.Add(this.KeywordSearchGroupBox);
            this.Controls.Add(this.CommandLineSearchQueryGroupBox);
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchMCSCatDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Tag = "SearchMCSCatDlg";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.SearchMCSCatDlg_Closing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchMCSCatDlg_KeyDown);
            this.Load += new System.EventHandler(this.SearchMCSCatDlg_Load);
            this.KeywordSearchGroupBox.ResumeLayout(false);
            this.KeywordSearchGroupBox.PerformLayout();
            this.CommandLineSearchQueryGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion
		
		/// <summary>
		/// If command-line query is used, build-and-return that, else build-and-return the keyword query.
		/// </summary>
		private bool BuildQuery()
		{
			// Clears the command-line text first so a failed keyword build does not leave an
			// earlier query behind.
			bool bSuccess = true;
			m_sCommandLineQuery = "";

			// Pressing Enter keeps focus in the query box, so the focused box decides the query
			// type; clicking OK moves focus to the button, so the type recorded by the Leave
			// handlers is used instead.
			if(AnySearchQueryComboBox.Focused == true)
			{
				m_QueryType = queryType.commandLine;
				bSuccess = BuildCommandLineSearch();
			}
			else if(KeywordSearchComboBox1.Focused == true || KeywordSearchComboBox2.Focused == true || KeywordSearchComboBox3.Focused == true)
            {
                m_QueryType = queryType.keyword;
                bSuccess = BuildKeywordSearch();
            }
            else
            {
                switch (m_QueryType)
                {
                    case queryType.keyword:
                        bSuccess = BuildKeywordSearch();
                        break;
                    case queryType.commandLine:
                    default:
                        bSuccess = BuildCommandLineSearch();
                        break;
                }	// end switch on m_QueryType
            }
			
			return bSuccess;
		}	// end BuildQuery
		
		/// <summary>
		/// Builds and returns the free text search query.
		/// Returns True if the search is valid, False if it is not.
		/// </summary>
		private bool BuildCommandLineSearch()
		{
			bool bSuccess = true;
			// Trimmed, so a query of only spaces counts as empty and triggers the message.
			m_sCommandLineQuery = AnySearchQueryComboBox.Text.Trim();

			if(m_sCommandLineQuery == "")
			{
				string msg = m_MessageStringsResourceMgr.GetString("WorldCatSearchNoQueryEntered", m_ci);
				MessageBox.Show(this, msg, Client.app.AppName);

				bSuccess = false;
			}	// end if there isn't anything to search for
				
			return bSuccess;
		}	// end of BuildCommandLineSearch

		/// <summary>
		/// Build all possible valid keyword search qualifiers.
		/// </summary>
		private void BuildKeywordQualifiers()
		{
			// Build the language array
			if(KeywordLanguageComboBox.Text == m_sAny)
			{
				m_saKeywordLangQual = null;
			}
			else
			{
				bool bFoundIt = false;
				// The row is created before searching; if no long-list label matches the text, its
				// value and operator cells stay null.
				m_saKeywordLangQual = new string [1, 3];
				m_saKeywordLangQual[0, 0] = sLangIndex;

				// The long table is searched even when the short list is showing, so every
				// short-list entry is found only if it also appears in the long table; Length / 2
				// is the row count of a two-column table.
				for(int n = 0, nMax = (SearchCommon.LanguageLabelsLong.Length / 2); n < nMax && bFoundIt == false; n++)
				{
					if(SearchCommon.LanguageLabelsLong[n, 1] == KeywordLanguageComboBox.Text)
					{
						m_saKeywordLangQual[0, 1] = SearchCommon.LanguageLabelsLong[n, 0];
						m_saKeywordLangQual[0, 2] = sAND;
						bFoundIt = true;
					}
				}	// end Language search loop
			}	// end if we need to search on language qualifier

			// Build the format array
			if(KeywordFormatDropList.Text == m_sAny)
			{
				m_saKeywordFTQual = null;
			}
			else
			{
				bool bFoundIt = false;
				m_saKeywordFTQual = new string [1, 3];
				m_saKeywordFTQual[0, 0] = sFormatIndex;

				// FormatQualifierLabels was filled in Load by LoadFormatValues; column 1 holds
				// display text and column 0 the code stored in the row.
				for(int n = 0, nMax = (FormatQualifierLabels.Length / 2); n < nMax && bFoundIt == false; n++)
				{
					if(FormatQualifierLabels[n, 1] == KeywordFormatDropList.Text)
					{
						m_saKeywordFTQual[0, 1] = FormatQualifierLabels[n, 0];
						m_saKeywordFTQual[0, 2] = sAND;
						bFoundIt = true;
					}
				}	// end Format Type loop
			}	// end if we need to search on format type qualifier

			// Build the years array
			if(KeywordYearsEditBox.Text.Trim() == "")
			{
				m_saKeywordYearsQual = null;
			}
			else
			{
				m_saKeywordYearsQual = new string [1, 3];
				m_saKeywordYearsQual[0, 0] = sYearsIndex;
				m_saKeywordYearsQual[0, 1] = KeywordYearsEditBox.Text.Trim();
				m_saKeywordYearsQual[0, 2] = sAND;
			}	// end if we need to search on years qualifier
		}	// end BuildKeywordQualifiers

		/// <summary>
		/// Returns the internal index label for the index selected in the given drop list.
		/// </summary>
		private string GetKeywordIndexLabel(ComboBox Control)
		{
			// Returns "" when the combo text is not a key of m_htIndexDetails, for example when
			// nothing is selected.
			string sLabel = "";
			string sDisplayName = Control.Text;

			if(m_htIndexDetails.Contains(sDisplayName))
			{
				sLabel = ((IndexDetails)m_htIndexDetails[sDisplayName]).InternalLabel;
			}

			return sLabel;
		}	// end GetKeywordIndexLabel

		/// <summary>
		/// Builds the keyword query list and its text form from the search terms and qualifiers.
		/// Returns True if the search is valid, False if it is not.
		/// </summary>
		private bool BuildKeywordSearch()
		{
			bool bSuccess = true;
			int nRow = 0;
			int nRows = 0;

			// Qualifiers are rebuilt first because both the row count and the appended rows depend
			// on them.
			BuildKeywordQualifiers();

			string sTerm1 = KeywordSearchComboBox1.Text.Trim();
			string sTerm2 = KeywordSearchComboBox2.Text.Trim();
			string sTerm3 = KeywordSearchComboBox3.Text.Trim();

			// The count covers non-blank terms plus each non-null qualifier, so the array has
			// exactly one row per part; terms 1 and 3 plus a language and a years qualifier give 4
			// rows.
			if(sTerm1 != "")
			{
				nRows++;
			}
			if(sTerm2 != "")
			{
				nRows++;
			}
			if(sTerm3 != "")
			{
				nRows++;
			}
			if(m_saKeywordLangQual != null)
			{
				nRows++;
			}
			if(m_saKeywordFTQual != null)
			{
				nRows++;
			}
			if(m_saKeywordYearsQual != null)
			{
				nRows++;
			}

			// Qualifiers alone are not a query: with every term blank the no-query message is
			// shown even if language, format or years are set.
			if(nRows > 0 && (sTerm1 != "" || sTerm2 != "" || sTerm3 != ""))
			{
				m_saKeywordQueryList = new string [nRows, 3];
				StringBuilder sbQuery = new StringBuilder();
				string sOperator = "";

				if(sTerm1 != "" && nRows > nRow)
				{
					m_saKeywordQueryList[nRow, 0] = GetKeywordIndexLabel(KeywordComboBox1);
					m_saKeywordQueryList[nRow, 1] = sTerm1;
					m_saKeywordQueryList[nRow, 2] = null;
					// The text form takes the index from the parentheses in the combo text through
					// ExtractIndex, while the row takes the internal label from the index table.
					sbQuery.Append(ExtractIndex(KeywordComboBox1.Text)).Append(" ").Append(sTerm1);
					nRow++;
				}

				// Blank terms are skipped without leaving gaps, so with only term 2 filled it
				// becomes row 0, gets a null operator and no leading operator in the text.
				if(sTerm2 != "" && nRows > nRow)
				{
					// Term 2 takes its operator from AndDroplist1 and term 3 from AndDroplist2,
					// except when the term is the first row, whose operator stays null.
					sOperator = (nRow > 0) ? SearchCommon.GetOperatorLabel(OperatorLabels, AndDroplist1.Text) : null;
					m_saKeywordQueryList[nRow, 0] = GetKeywordIndexLabel(KeywordComboBox2);
					m_saKeywordQueryList[nRow, 1] = sTerm2;
					m_saKeywordQueryList[nRow, 2] = sOperator;
					if(nRow > 0)
					{
						sbQuery.Append(" ").Append(sOperator).Append(" ");
					}
					sbQuery.Append(ExtractIndex(KeywordComboBox2.Text)).Append(" ").Append(sTerm2);
					nRow++;
				}

				if(sTerm3 != "" && nRows > nRow)
				{
					// Tracing terms 1 and 3 with language and years: row 0 is term 1 with a null
					// operator, row 1 is term 3 with AndDroplist2's operator, then the la and yr
					// rows with AND, giving text like "ab t1 OP cd t3 AND la xx AND yr 1990".
					sOperator = (nRow > 0) ? SearchCommon.GetOperatorLabel(OperatorLabels, AndDroplist2.Text) : null;
					m_saKeywordQueryList[nRow, 0] = GetKeywordIndexLabel(KeywordComboBox3);
					m_saKeywordQueryList[nRow, 1] = sTerm3;
					m_saKeywordQueryList[nRow, 2] = sOperator;
					if(nRow > 0)
					{
						sbQuery.Append(" ").Append(sOperator).Append(" ");
					}
					sbQuery.Append(ExtractIndex(KeywordComboBox3.Text)).Append(" ").Append(sTerm3);
					nRow++;
				}

				// Qualifier rows always come after the terms, in language, format, years order,
				// each joined with AND in the text form.
				if(m_saKeywordLangQual != null && nRows > nRow)
				{
					m_saKeywordQueryList[nRow, 0] = m_saKeywordLangQual[0, 0];
					m_saKeywordQueryList[nRow, 1] = m_saKeywordLangQual[0, 1];
					m_saKeywordQueryList[nRow, 2] = m_saKeywordLangQual[0, 2];
					sbQuery.Append(" ").Append(m_saKeywordLangQual[0, 2]).Append(" ").Append(m_saKeywordLangQual[0, 0]).Append(" ").Append(m_saKeywordLangQual[0, 1]);
					nRow++;
				}

				if(m_saKeywordFTQual != null && nRows > nRow)
				{
					m_saKeywordQueryList[nRow, 0] = m_saKeywordFTQual[0, 0];
					m_saKeywordQueryList[nRow, 1] = m_saKeywordFTQual[0, 1];
					m_saKeywordQueryList[nRow, 2] = m_saKeywordFTQual[0, 2];
					sbQuery.Append(" ").Append(m_saKeywordFTQual[0, 2]).Append(" ").Append(m_saKeywordFTQual[0, 0]).Append(" ").Append(m_saKeywordFTQual[0, 1]);
					nRow++;
				}

				if(m_saKeywordYearsQual != null && nRows > nRow)
				{
					m_saKeywordQueryList[nRow, 0] = m_saKeywordYearsQual[0, 0];
					m_saKeywordQueryList[nRow, 1] = m_saKeywordYearsQual[0, 1];
					m_saKeywordQueryList[nRow, 2] = m_saKeywordYearsQual[0, 2];
					sbQuery.Append(" ").Append(m_saKeywordYearsQual[0, 2]).Append(" ").Append(m_saKeywordYearsQual[0, 0]).Append(" ").Append(m_saKeywordYearsQual[0, 1]);
					nRow++;
				}

				// For keyword searches CommandLineQuery holds this text form alongside QueryList.
				m_sCommandLineQuery = sbQuery.ToString();
			}
			else
			{
				string msg = m_MessageStringsResourceMgr.GetString("WorldCatSearchNoQueryEntered", m_ci);
				MessageBox.Show(this, msg, Client.app.AppName);

				bSuccess = false;
			}	// end if there isn't anything to search for

			return bSuccess;
		}	// end BuildKeywordSearch

		/// <summary>
		/// Returns the text between the first pair of parentheses in the index description, or an empty string.
		/// </summary>
		private string ExtractIndex(string sText)
		{
			// Example: "Some Index (ab)" gives "ab"; "()" and text with ")" before "(" give "", as
			// does text without parentheses; only the first "(" and first ")" are considered.
			string sIndex = "";

			if(sText != null && sText != "")
			{
				int nOpen = sText.IndexOf("(");
				int nClose = sText.IndexOf(")");
				if(nOpen >= 0 && nClose > nOpen + 1)
				{
					sIndex = sText.Substring(nOpen + 1, nClose - nOpen - 1);
				}
			}

			return sIndex;
		}	// end ExtractIndex

		/// <summary>
		/// Passes every key but Enter to the program-wide key mapping.
		/// </summary>
		private void SearchMCSCatDlg_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter is left to the form's AcceptButton handling so it still submits the query.
			if(e.KeyValue != (int)Keys.Enter)
			{
				Client.app.MapAKey(e, this);
			}
		}	// end SearchMCSCatDlg_KeyDown

		/// <summary>
		/// Leaving a non-empty command-line query makes it the active query type.
		/// </summary>
		private void CommandLineQueryLeave(object sender, EventArgs e)
		{
			// A box that was left empty keeps the previous query type, so tabbing through it does
			// not switch modes.
			if(AnySearchQueryComboBox.Text != "")
			{
				m_QueryType = queryType.commandLine;
			}
		}	// end CommandLineQueryLeave

		/// <summary>
		/// Leaving the keyword group with any search term entered makes keyword the active query type.
		/// </summary>
		private void KeywordQueryLeave(object sender, EventArgs e)
		{
			// Wired to every keyword-group control, so leaving a qualifier or operator control
			// also switches to keyword if any term has text.
			if(KeywordSearchComboBox1.Text != "" || KeywordSearchComboBox2.Text != "" || KeywordSearchComboBox3.Text != "")
			{
				m_QueryType = queryType.keyword;
			}
		}	// end KeywordQueryLeave

		/// <summary>
		/// Keeps the dialog open once when the query failed validation.
		/// </summary>
		private void SearchMCSCatDlg_Closing(object sender, CancelEventArgs e)
		{
			// Resetting the flag before cancelling means only this one close is blocked; the next
			// OK or Cancel closes normally.
			if(m_bCanClose == false)
			{
				m_bCanClose = true;
				e.Cancel = true;
			}
		}	// end SearchMCSCatDlg_Closing() event handler

		/// <summary>
		/// Invoke the program-wide ALA character selection dialog.
		/// </summary>
		private void ALAEntry_Click(object sender, EventArgs e)
		{
			// Location of the executing assembly.
			string sExePath = Assembly.GetExecutingAssembly().Location;

			// Make sure we don't try to insert ALA selection at a bogus position in the string.
			int nBogus = Math.Min(m_nInsertionPoint, m_ComboBoxFocus.Text.Length);
			// The dialog receives the target combo box and position, so any insertion happens in
			// that box, not in the button that has focus.
			ALACharacterSelection dlg = new ALACharacterSelection(sExePath, m_ComboBoxFocus, nBogus, this, AppDesktop.m_ProfileSettings);
			AddOwnedForm(dlg);
			dlg.ShowDialog();
			// Refocus the combo box before placing the insertion point.
			m_ComboBoxFocus.Focus();
			m_ComboBoxFocus.SelectionStart = nBogus+1;
			m_ComboBoxFocus.SelectionLength = 0;
		}	// end ALAEntry_Click() event handler

		/// <summary>
		/// Clears out the search criteria fields.
		/// </summary>
		private void ClearSearchButton_Click(object sender, EventArgs e)
		{
			AnySearchQueryComboBox.Text = "";
			KeywordSearchComboBox1.Text = "";
			KeywordSearchComboBox2.Text = "";
			KeywordSearchComboBox3.Text = "";			
			// Index and operator drop lists keep their selections; only the terms and qualifiers
			// reset.
			KeywordLanguageComboBox.SelectedIndex = 0;
			KeywordFormatDropList.SelectedIndex = 0;
			KeywordYearsEditBox.Text = "";
		}	// end ClearSearchButton_Click () event handler

		/// <summary>
		/// Tracks the insertion point position of the four query combo boxes.
		/// </summary>
		private void SetComboBoxInsertionPoint(object sender, EventArgs e)
		{
			// Wired to SelectedIndexChanged, TextChanged and Click of the four query boxes, so
			// m_nInsertionPoint follows whichever box changed last.
			m_nInsertionPoint = ((ComboBox) sender).SelectionStart;
		}	// end SetComboBoxInsertionPoint

		/// <summary>
		/// Tracks the insertion point position of the four query combo boxes.
		/// </summary>
		private void ComboBox_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyDown runs before the key is applied, so this records the caret as it was just
			// before the keystroke.
			m_nInsertionPoint = ((ComboBox) sender).SelectionStart;
		}	// end ComboBox_KeyDown

		/// <summary>
		/// Flip-flops between long and short list.
		///
		/// The current language choice is kept across the reload, and added to the list if the new list lacks it.
		/// </summary>
		private void MoreLangsButton_Click(object sender, EventArgs e)
		{
			// Captured before reloading because the loaders replace the items, which loses the
			// selection.
			string sLangSel = KeywordLanguageComboBox.Text;
			// The button text is the state: "-" means the long list is showing, so the click
			// switches to the short list and shows "+".
			if(MoreLangsButton.Text == "-")
			{
				SearchCommon.LoadShortLanguagesList(m_DialogResourceMgr, m_ci, KeywordLanguageComboBox);
				MoreLangsButton.Text = "+";
			}
			else
			{
				SearchCommon.LoadLongLanguagesList(m_DialogResourceMgr, m_ci, KeywordLanguageComboBox);
				MoreLangsButton.Text = "-";
			}

			// Restore the language setting.
			int nIndex = KeywordLanguageComboBox.FindStringExact(sLangSel);
			// A selection the new list lacks, such as a long-list language after switching to
			// short, is appended so the choice survives the switch.
			if(nIndex < 0)
			{
				nIndex = KeywordLanguageComboBox.Items.Add(sLangSel);
			}
			KeywordLanguageComboBox.SelectedIndex = nIndex;
		}	// end MoreLangsButton_Click()

		/// <summary>
		/// Selects the provided strings from the respective drop lists.
		/// </summary>
		private void SelectPreviousKeywordIndexChoices(string sPrevChoice1, string sPrevChoice2, string sPrevChoice3)
		{
			// Prefix, case-insensitive matching as in Load; an unmatched choice falls back to the
			// first item rather than the per-box defaults used in Load.
			int nIndex = KeywordComboBox1.FindString(sPrevChoice1);
			if(nIndex < 0)
			{
				nIndex = 0;
			}
			KeywordComboBox1.SelectedIndex = nIndex;

			nIndex = KeywordComboBox2.FindString(sPrevChoice2);
			if(nIndex < 0)
			{
				nIndex = 0;
			}
			KeywordComboBox2.SelectedIndex = nIndex;

			nIndex = KeywordComboBox3.FindString(sPrevChoice3);
			if(nIndex < 0)
			{
				nIndex = 0;
			}
			KeywordComboBox3.SelectedIndex = nIndex;
		}	// end SelectPreviousKeywordIndexChoices

		/// <summary>
		/// Load the drop lists with the long index descriptions.
		/// </summary>
		private void LoadLongIndexesList()
		{
			Utility.StartLogEvent("LoadLongIndexesList");

			KeywordComboBox1.Items.Clear();
			KeywordComboBox2.Items.Clear();
			KeywordComboBox3.Items.Clear();

			// Sorting the boxes gives a stable alphabetical order regardless of the Hashtable's
			// enumeration order.
			KeywordComboBox1.Sorted = true;
			KeywordComboBox2.Sorted = true;
			KeywordComboBox3.Sorted = true;

			try	
			{
				// All three boxes receive the same display names, so any index can be chosen for
				// any term.
				System.Collections.IDictionaryEnumerator dict = m_htIndexDetails.GetEnumerator();
				while (dict.MoveNext())
				{
					IndexDetails det = (IndexDetails)dict.Value;
					KeywordComboBox1.Items.Add(det.DisplayName);
					KeywordComboBox2.Items.Add(det.DisplayName);
					KeywordComboBox3.Items.Add(det.DisplayName);
				}
			}
			catch
			{
			}
			Utility.StopLogEvent("LoadLongIndexesList", "");
		}	// end LoadLongIndexesList

		/// <summary>
		/// Highlights the command-line search group as the active one.
		/// </summary>
		private void AnySearchQueryComboBox_Enter(object sender, EventArgs e)
		{
			// In the command-line group the entered box is itself the ALA insertion target.
			m_ComboBoxFocus = (ComboBox) sender;

			KeywordSearchGroupBox.Font = m_fGroupBoxDefault;
			CommandLineSearchQueryGroupBox.Font = m_fGroupBoxActive;
		}	// end AnySearchQueryComboBox_Enter

		/// <summary>
		/// Highlights the keyword search group as the active one.
		/// </summary>
		private void KeywordQuery_Enter(object sender, EventArgs e)
		{
			// Language, format and years controls send ALA insertions to the first keyword term
			// box.
			m_ComboBoxFocus = KeywordSearchComboBox1;
			SetKeywordGroupActive();
		}	// end KeywordQuery_Enter

		/// <summary>
		/// Highlights the keyword search group as the active one.
		/// </summary>
		private void KeywordSearchComboBox_Enter(object sender, EventArgs e)
		{
			m_ComboBoxFocus = (ComboBox) sender;
			SetKeywordGroupActive();
		}	// end KeywordSearchComboBox_Enter

		/// <summary>
		/// Highlights the keyword search group as the active one.
		/// </summary>
		private void KeywordComboBox1_Enter(object sender, EventArgs e)
		{
			m_ComboBoxFocus = KeywordSearchComboBox1;
			SetKeywordGroupActive();
		}	// end KeywordComboBox1_Enter

		/// <summary>
		/// Highlights the keyword search group as the active one.
		/// </summary>
		private void KeywordComboBox2_Enter(object sender, EventArgs e)
		{
			m_ComboBoxFocus = KeywordSearchComboBox2;
			SetKeywordGroupActive();
		}	// end KeywordComboBox2_Enter

		/// <summary>
		/// Highlights the keyword search group as the active one.
		/// </summary>
		private void KeywordComboBox3_Enter(object sender, EventArgs e)
		{
			m_ComboBoxFocus = KeywordSearchComboBox3;
			SetKeywordGroupActive();
		}	// end KeywordComboBox3_Enter

		/// <summary>
		/// Highlights the keyword search group as the active one.
		/// </summary>
		private void AndDroplist1_Enter(object sender, EventArgs e)
		{
			// Each operator drop list targets the term it joins: AndDroplist1 the second term,
			// AndDroplist2 the third.
			m_ComboBoxFocus = KeywordSearchComboBox2;
			SetKeywordGroupActive();
		}	// end AndDroplist1_Enter

		/// <summary>
		/// Highlights the keyword search group as the active one.
		/// </summary>
		private void AndDroplist2_Enter(object sender, EventArgs e)
		{
			m_ComboBoxFocus = KeywordSearchComboBox3;
			SetKeywordGroupActive();
		}	// end AndDroplist2_Enter

		/// <summary>
		/// Shared by the keyword group's enter handlers to highlight that group.
		/// </summary>
		private void SetKeywordGroupActive()
		{
			KeywordSearchGroupBox.Font = m_fGroupBoxActive;
			CommandLineSearchQueryGroupBox.Font = m_fGroupBoxDefault;
		}	// end SetKeywordGroupActive ()

		/// <summary>
		/// Display a tooltip over this button explaining what its current function is.
		/// </summary>
		private void MoreLangsButton_MouseEnter(object sender, EventArgs e)
		{
			// Both strings are fetched on every hover; "+" means the short list is showing, so the
			// tip offers more languages, otherwise fewer.
			string sMoreLanguages = m_MessageStringsResourceMgr.GetString("MoreLanguages", m_ci);
			string sFewerLanguages = m_MessageStringsResourceMgr.GetString("FewerLanguages", m_ci);

			if(MoreLangsButton.Text == "+")
			{
				toolTip1.SetToolTip(MoreLangsButton, sMoreLanguages);
			}
			else
			{
				toolTip1.SetToolTip(MoreLangsButton, sFewerLanguages);
			}
		}	// end MoreLangsButton_MouseEnter()

		/// <summary>
		/// Save the dialog settings.
		/// </summary>
		private void SaveSettings()
		{
			// Called only after a valid OK, so Cancel and failed builds leave the stored settings
			// unchanged.
			int nQueryType = (int)m_QueryType;
			m_ParentForm.m_DialogSettings.SaveSetting("SearchMCSCatDlg", "QueryType", nQueryType);

			m_ParentForm.m_DialogSettings.SaveSetting("SearchMCSCatDlg", "KeywordComboBox1", KeywordComboBox1.Text);
			m_ParentForm.m_DialogSettings.SaveSetting("SearchMCSCatDlg", "KeywordComboBox2", KeywordComboBox2.Text);
			m_ParentForm.m_DialogSettings.SaveSetting("SearchMCSCatDlg", "KeywordComboBox3", KeywordComboBox3.Text);
			m_ParentForm.m_DialogSettings.SaveSetting("SearchMCSCatDlg", "AndDroplist1", AndDroplist1.Text);
			m_ParentForm.m_DialogSettings.SaveSetting("SearchMCSCatDlg", "AndDroplist2", AndDroplist2.Text);
			m_ParentForm.m_DialogSettings.SaveSetting("SearchMCSCatDlg", "KeywordLanguageComboBox", KeywordLanguageComboBox.Text);
			m_ParentForm.m_DialogSettings.SaveSetting("SearchMCSCatDlg", "KeywordFormatDropList", KeywordFormatDropList.Text);
			m_ParentForm.m_DialogSettings.SaveSetting("SearchMCSCatDlg", "KeywordYearsEditBox", KeywordYearsEditBox.Text);

			m_ParentForm.m_DialogSettings.SaveSetting("SearchMCSCatDlg", "KeywordRetainQualifiers", KeywordRetainSearch.Checked);

			// Terms and qualifiers are saved whether or not the retain box is checked; Load
			// restores them only when it is.
			m_ParentForm.m_DialogSettings.SaveSetting("SearchMCSCatDlg", "KeywordRetainedSearch1", KeywordSearchComboBox1.Text);
			m_ParentForm.m_DialogSettings.SaveSetting("SearchMCSCatDlg", "KeywordRetainedSearch2", KeywordSearchComboBox2.Text);
			m_ParentForm.m_DialogSettings.SaveSetting("SearchMCSCatDlg", "KeywordRetainedSearch3", KeywordSearchComboBox3.Text);
			// Stores "+" or "-" for Load to pick the short or long language list next time.
			m_ParentForm.m_DialogSettings.SaveSetting("SearchMCSCatDlg", "KeywordMoreLangsButton", MoreLangsButton.Text);
		}	// end SaveSettings()

		/// <summary>
		/// Submits the search query for retrieval if it is valid.
		/// </summary>
		private void IDOK_Click(object sender, EventArgs e)
		{
			// Runs before the anonymous Click handler added in InitializeComponent sets
			// DialogResult, so m_bCanClose is decided before the Closing event fires.
			if(BuildQuery() == true)
			{
				// m_QueryType now reflects the type BuildQuery just built, so history is updated
				// only for the query actually run.
				switch(m_QueryType)
				{
					case queryType.commandLine:
						SearchCommon.AddQueryToRetainList(AnySearchQueryComboBox, AnySearchQueryComboBox.Text, MaxQueriesInComboBox);
						SearchCommon.SerializeListOfQueries(m_ParentForm.m_DialogSettings, AnySearchQueryComboBox, "MCSCatCommandLineQueries", MaxQueriesInComboBox);
						break;
					case queryType.keyword:
						// Each keyword box updates and stores its own history, matching the three
						// keys Load reads.
						SearchCommon.AddQueryToRetainList(KeywordSearchComboBox1, KeywordSearchComboBox1.Text, MaxQueriesInComboBox);
						SearchCommon.SerializeListOfQueries(m_ParentForm.m_DialogSettings, KeywordSearchComboBox1, "MCSCatKeyword1Queries", MaxQueriesInComboBox);

						SearchCommon.AddQueryToRetainList(KeywordSearchComboBox2, KeywordSearchComboBox2.Text, MaxQueriesInComboBox);
						SearchCommon.SerializeListOfQueries(m_ParentForm.m_DialogSettings, KeywordSearchComboBox2, "MCSCatKeyword2Queries", MaxQueriesInComboBox);
						
						SearchCommon.AddQueryToRetainList(KeywordSearchComboBox3, KeywordSearchComboBox3.Text, MaxQueriesInComboBox);
						SearchCommon.SerializeListOfQueries(m_ParentForm.m_DialogSettings, KeywordSearchComboBox3, "MCSCatKeyword3Queries", MaxQueriesInComboBox);
						break;
				}	// end switch on query type

                SaveSettings();	// Save these here in case the user hits Enter.
			}	// end if the query is valid
			else
			{
				// The close that follows this click is then cancelled once in
				// SearchMCSCatDlg_Closing, leaving the dialog open for correction.
				m_bCanClose = false;	// Keep the dialog open when the query is invalid.
			}
		}	// end IDOK_Click() event handler
	}	// end SearchMCSCatDlg
}	// end Connex namespace
