/*
 * Modal WinForms dialog that collects an authority-history search, either as one command-line
 * query or as up to three keyword terms, each tied to an index and joined by operator choices. On
 * Load it builds the font, index and operator lists, then restores saved settings and recent-query
 * lists from m_App.m_DialogSettings. The OK click runs BuildQuery, adds the used text to the
 * combo-box history and saves settings. Which kind of search is built depends on which query box
 * has focus at OK time; otherwise it depends on m_QueryType, which the Leave handlers update. If
 * building fails, m_bCanClose is cleared so the Closing handler cancels that one close, and
 * callers read results through the public properties afterwards.
 */
#region using

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using DataLib;
using Microsoft.Win32;
using UtilityLib;

#endregion

namespace Connex {
	/// <summary>
	/// Summary description for SearchAuthHistoryDlg.
	/// </summary>
	class SearchAuthHistoryDlg: System.Windows.Forms.Form {
		#region data members

		/// <summary>
		/// Cap passed to SearchCommon when loading, adding to and saving each combo box's
		/// recent-query history.
		/// </summary>
		private const int MaxQueriesInComboBox = 10;

		/// <summary>
		/// Resource labels that LoadSettings selects in each index droplist when no saved choice
		/// exists.
		/// </summary>
		private string m_IndexDropList1DefaultChoice = "";
		private string m_IndexDropList2DefaultChoice = "";
		private string m_IndexDropList3DefaultChoice = "";

		/// <summary>
		/// Static and reassigned from AppDesktop.m_ci on every construction; used for resource
		/// lookups and for lower-casing the scan prefix.
		/// </summary>
		private static System.Globalization.CultureInfo CI;

		/// <summary>
		/// Created in Load, so every method that reads strings from them must run after Load; being
		/// static, each dialog load replaces them.
		/// </summary>
		private static ResourceManager m_MessageStringsResourceMgr;
		private static ResourceManager m_DialogResourceMgr;

		protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDCANCEL;
		protected System.Windows.Forms.Button IDOK;
		private AppDesktop m_App;

		private System.Drawing.Font m_fGroupBoxDefault;
		private System.Drawing.Font m_fGroupBoxActive;

		/// <summary>
		/// Cleared by IDOK_Click when BuildQuery fails so the following Closing event is cancelled;
		/// the Closing handler sets it back to true, so only that one close is blocked.
		/// </summary>
		private bool m_bCanClose;

		/// <summary>
		/// Read from settings in Load, changed by the Leave handlers and BuildQuery, and saved by
		/// SaveSettings; decides between keyword and command-line search when no query box has
		/// focus at OK time.
		/// </summary>
		private ConnexionUISchema.queryType m_QueryType;
		private bool m_bScanOnCommandLine;

		/// <summary>
		/// Assigned only when a scan command has a separator, so otherwise it keeps whatever it
		/// held before.
		/// </summary>
		private string m_sBrowseIndex = "";
		private string m_sCommandLineQuery = "";
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		internal System.Windows.Forms.ComboBox AndDroplist2;
		internal System.Windows.Forms.ComboBox AndDroplist1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox SearchComboBox1;
		private System.Windows.Forms.ComboBox SearchComboBox2;
		private System.Windows.Forms.ComboBox SearchComboBox3;
		private System.Windows.Forms.CheckBox ShowSeeRefsInResults;
		private System.Windows.Forms.CheckBox ShowSeeAlsoRefsInResults;
		private System.Windows.Forms.ComboBox IndexDroplist1;
		private System.Windows.Forms.ComboBox IndexDroplist2;
		private System.Windows.Forms.ComboBox IndexDroplist3;
		private System.Windows.Forms.Panel panel1;
		internal System.Windows.Forms.CheckBox RetainSearchCheckbox;
		protected System.Windows.Forms.Button ClearSearchButton;
		protected System.Windows.Forms.Button ALAEntry;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Last query combo box entered; ALAEntry_Click inserts special characters into it and
		/// refocuses it afterwards.
		/// </summary>
		private ComboBox m_ComboBoxFocus;
		/// <summary>
		/// Caret position in the current query box, refreshed on key, click, text and selection
		/// changes and handed to the character dialog.
		/// </summary>
		private int m_nInsertionPoint = 0;
		/// <summary>
		/// Filled by BuildKeywordSearch with one row per non-empty term: index code, trimmed text,
		/// and the operator joining it to the previous row.
		/// </summary>
		private string[,] m_QueryList;

		/// <summary>
		/// One row per enum name: column 0 is the name used in the query, column 1 the label shown
		/// in the droplists.
		/// </summary>
		private string[,] IndexLabels; // Index labels

		/// <summary>
		/// Filled by SearchCommon.LoadOperatorValues and read back through
		/// SearchCommon.GetOperatorLabel to turn a displayed operator into its query form.
		/// </summary>
		private string[,] OperatorLabels; // and-list labels
		internal System.Windows.Forms.GroupBox CommandLineSearchQueryGroupBox;
		private System.Windows.Forms.ComboBox CommandLineSearchQueryComboBox;
		private System.Windows.Forms.GroupBox KeywordGroupBox;

		#endregion

		public SearchAuthHistoryDlg(AppDesktop parentForm) {
			InitializeComponent();
			m_App = parentForm;
			CI = AppDesktop.m_ci;
		}

		#region  Dispose 

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchAuthHistoryDlg));
			this.IDHELP = new System.Windows.Forms.Button();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.IDOK = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.IndexDroplist1 = new System.Windows.Forms.ComboBox();
			this.SearchComboBox1 = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.IndexDroplist2 = new System.Windows.Forms.ComboBox();
			this.SearchComboBox2 = new System.Windows.Forms.ComboBox();
			this.AndDroplist2 = new System.Windows.Forms.ComboBox();
			this.AndDroplist1 = new System.Windows.Forms.ComboBox();
			this.SearchComboBox3 = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.IndexDroplist3 = new System.Windows.Forms.ComboBox();
			this.ShowSeeRefsInResults = new System.Windows.Forms.CheckBox();
			this.ShowSeeAlsoRefsInResults = new System.Windows.Forms.CheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.ClearSearchButton = new System.Windows.Forms.Button();
			this.ALAEntry = new System.Windows.Forms.Button();
			this.RetainSearchCheckbox = new System.Windows.Forms.CheckBox();
			this.KeywordGroupBox = new System.Windows.Forms.GroupBox();
			this.CommandLineSearchQueryGroupBox = new System.Windows.Forms.GroupBox();
			this.CommandLineSearchQueryComboBox = new System.Windows.Forms.ComboBox();
			this.panel1.SuspendLayout();
			this.KeywordGroupBox.SuspendLayout();
			this.CommandLineSearchQueryGroupBox.SuspendLayout();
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
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// IndexDroplist1
			// 
			resources.ApplyResources(this.IndexDroplist1, "IndexDroplist1");
			this.IndexDroplist1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.IndexDroplist1.Name = "IndexDroplist1";
			this.IndexDroplist1.Enter += new System.EventHandler(this.KeywordGroupBoxEntered);
			this.IndexDroplist1.Leave += new System.EventHandler(this.KeywordQueryLeave);
			// 
			// SearchComboBox1
			// 
			resources.ApplyResources(this.SearchComboBox1, "SearchComboBox1");
			this.SearchComboBox1.Name = "SearchComboBox1";
			this.SearchComboBox1.SelectedIndexChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
			this.SearchComboBox1.TextChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
			this.SearchComboBox1.Click += new System.EventHandler(this.SetComboBoxInsertionPoint);
			this.SearchComboBox1.Enter += new System.EventHandler(this.QueryComboBox_Enter);
			this.SearchComboBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyDown);
			this.SearchComboBox1.Leave += new System.EventHandler(this.KeywordQueryLeave);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// IndexDroplist2
			// 
			resources.ApplyResources(this.IndexDroplist2, "IndexDroplist2");
			this.IndexDroplist2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.IndexDroplist2.Name = "IndexDroplist2";
			this.IndexDroplist2.Enter += new System.EventHandler(this.KeywordGroupBoxEntered);
			this.IndexDroplist2.Leave += new System.EventHandler(this.KeywordQueryLeave);
			// 
			// SearchComboBox2
			// 
			resources.ApplyResources(this.SearchComboBox2, "SearchComboBox2");
			this.SearchComboBox2.Name = "SearchComboBox2";
			this.SearchComboBox2.SelectedIndexChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
			this.SearchComboBox2.TextChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
			this.SearchComboBox2.Click += new System.EventHandler(this.SetComboBoxInsertionPoint);
			this.SearchComboBox2.Enter += new System.EventHandler(this.QueryComboBox_Enter);
			this.SearchComboBox2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyDown);
			this.SearchComboBox2.Leave += new System.EventHandler(this.KeywordQueryLeave);
			// 
			// AndDroplist2
			// 
			this.AndDroplist2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.AndDroplist2, "AndDroplist2");
			this.AndDroplist2.Name = "AndDroplist2";
			this.AndDroplist2.Enter += new System.EventHandler(this.KeywordGroupBoxEntered);
			this.AndDroplist2.Leave += new System.EventHandler(this.KeywordQueryLeave);
			// 
			// AndDroplist1
			// 
			this.AndDroplist1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.AndDroplist1, "AndDroplist1");
			this.AndDroplist1.Name = "AndDroplist1";
			this.AndDroplist1.Enter += new System.EventHandler(this.KeywordGroupBoxEntered);
			this.AndDroplist1.Leave += new System.EventHandler(this.KeywordQueryLeave);
			// 
			// SearchComboBox3
			// 
			resources.ApplyResources(this.SearchComboBox3, "SearchComboBox3");
			this.SearchComboBox3.Name = "SearchComboBox3";
			this.SearchComboBox3.SelectedIndexChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
			this.SearchComboBox3.TextChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
			this.SearchComboBox3.Click += new System.EventHandler(this.SetComboBoxInsertionPoint);
			this.SearchComboBox3.Enter += new System.EventHandler(this.QueryComboBox_Enter);
			this.SearchComboBox3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyDown);
			this.SearchComboBox3.Leave += new System.EventHandler(this.KeywordQueryLeave);
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// IndexDroplist3
			// 
			resources.ApplyResources(this.IndexDroplist3, "IndexDroplist3");
			this.IndexDroplist3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.IndexDroplist3.Name = "IndexDroplist3";
			this.IndexDroplist3.Enter += new System.EventHandler(this.KeywordGroupBoxEntered);
			this.IndexDroplist3.Leave += new System.EventHandler(this.KeywordQueryLeave);
			// 
			// ShowSeeRefsInResults
			// 
			resources.ApplyResources(this.ShowSeeRefsInResults, "ShowSeeRefsInResults");
			this.ShowSeeRefsInResults.Name = "ShowSeeRefsInResults";
			// 
			// ShowSeeAlsoRefsInResults
			// 
			resources.ApplyResources(this.ShowSeeAlsoRefsInResults, "ShowSeeAlsoRefsInResults");
			this.ShowSeeAlsoRefsInResults.Name = "ShowSeeAlsoRefsInResults";
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.ClearSearchButton);
			this.panel1.Controls.Add(this.IDHELP);
			this.panel1.Controls.Add(this.IDOK);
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
			// RetainSearchCheckbox
			// 
			resources.ApplyResources(this.RetainSearchCheckbox, "RetainSearchCheckbox");
			this.RetainSearchCheckbox.Name = "RetainSearchCheckbox";
			// 
			// KeywordGroupBox
			// 
			resources.ApplyResources(this.KeywordGroupBox, "KeywordGroupBox");
			this.KeywordGroupBox.Controls.Add(this.SearchComboBox1);
			this.KeywordGroupBox.Controls.Add(this.SearchComboBox2);
			this.KeywordGroupBox.Controls.Add(this.SearchComboBox3);
			this.KeywordGroupBox.Controls.Add(this.label1);
			this.KeywordGroupBox.Controls.Add(this.label2);
			this.KeywordGroupBox.Controls.Add(this.IndexDroplist1);
			this.KeywordGroupBox.Controls.Add(this.label3);
			this.KeywordGroupBox.Controls.Add(this.IndexDroplist2);
			this.KeywordGroupBox.Controls.Add(this.AndDroplist1);
			this.KeywordGroupBox.Controls.Add(this.AndDroplist2);
			this.KeywordGroupBox.Controls.Add(this.label4);
			this.KeywordGroupBox.Controls.Add(this.IndexDroplist3);
			this.KeywordGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.KeywordGroupBox.Name = "KeywordGroupBox";
			this.KeywordGroupBox.TabStop = false;
			// 
			// CommandLineSearchQueryGroupBox
			// 
			resources.ApplyResources(this.CommandLineSearchQueryGroupBox, "CommandLineSearchQueryGroupBox");
			this.CommandLineSearchQueryGroupBox.Controls.Add(this.CommandLineSearchQueryComboBox);
			this.CommandLineSearchQueryGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.CommandLineSearchQueryGroupBox.Name = "CommandLineSearchQueryGroupBox";
			this.CommandLineSearchQueryGroupBox.TabStop = false;
			// 
			// CommandLineSearchQueryComboBox
			// 
			resources.ApplyResources(this.CommandLineSearchQueryComboBox, "CommandLineSearchQueryComboBox");
			this.CommandLineSearchQueryComboBox.Name = "CommandLineSearchQueryComboBox";
			this.CommandLineSearchQueryComboBox.SelectedIndexChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
			this.CommandLineSearchQueryComboBox.TextChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
			this.CommandLineSearchQueryComboBox.Click += new System.EventHandler(this.SetComboBoxInsertionPoint);
			this.CommandLineSearchQueryComboBox.Enter += new System.EventHandler(this.CommandQueryComboBox_Enter);
			this.CommandLineSearchQueryComboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyDown);
			this.CommandLineSearchQueryComboBox.Leave += new System.EventHandler(this.CommandLineQueryLeave);
			// 
			// SearchAuthHistoryDlg
			// 
			this.AcceptButton = this.IDOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.IDCANCEL;
			this.Controls.Add(this.ShowSeeAlsoRefsInResults);
			this.Controls.Add(this.CommandLineSearchQueryGroupBox);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.ShowSeeRefsInResults);
			this.Controls.Add(this.KeywordGroupBox);
			this.Controls.Add(this.RetainSearchCheckbox);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SearchAuthHistoryDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Tag = "SearchAuthHistoryDlg";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SearchAuthHistoryDlg_Closing);
			this.Load += new System.EventHandler(this.SearchAuthHistoryDlg_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SearchAuthHistoryDlg_HelpRequested);
			this.panel1.ResumeLayout(false);
			this.KeywordGroupBox.ResumeLayout(false);
			this.CommandLineSearchQueryGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Order matters here: the droplists must be filled before LoadSettings selects items in
		/// them, and LoadSettings must set RetainSearchCheckbox before it is tested below.
		/// </summary>
		private void SearchAuthHistoryDlg_Load(object sender, System.EventArgs e) {
			Assembly thisExe;
			thisExe = System.Reflection.Assembly.GetExecutingAssembly();
			m_MessageStringsResourceMgr = new ResourceManager("Connex.MessageStrings", thisExe);
			m_DialogResourceMgr = new ResourceManager("Connex.DialogStrings", thisExe);
			// Caps the record font size for the query boxes, e.g. an option of 18 becomes 15 while
			// 12 stays 12.
			int nFontSize = (int)m_App.m_Options.RecFontSize;
			if (nFontSize > 15) {
				nFontSize = 15;
			}
			SearchComboBox1.Font = new System.Drawing.Font(m_App.m_Options.RecFontName
				, nFontSize);
			SearchComboBox2.Font = SearchComboBox1.Font;
			SearchComboBox3.Font = SearchComboBox1.Font;
			CommandLineSearchQueryComboBox.Font = SearchComboBox1.Font;
			IndexDroplist1.Font = SearchComboBox1.Font;
			IndexDroplist2.Font = SearchComboBox1.Font;
			IndexDroplist3.Font = SearchComboBox1.Font;

			// Both group-box fonts share family and size and differ only in weight; the Enter
			// handlers swap them so the active group shows a bold caption.
			m_fGroupBoxDefault = new System.Drawing.Font(CommandLineSearchQueryGroupBox.Font.FontFamily
				, CommandLineSearchQueryGroupBox.Font.Size, System.Drawing.FontStyle.Regular);
			m_fGroupBoxActive = new System.Drawing.Font(m_fGroupBoxDefault.FontFamily
				, m_fGroupBoxDefault.Size, System.Drawing.FontStyle.Bold);

			m_bScanOnCommandLine = false;
			m_bCanClose = true;

			LoadIndexDropListValues();
			// Each operator droplist gets the same labels; LoadSettings then selects index 1 in
			// both, so it needs at least two entries.
			SearchCommon.LoadOperatorValues(m_DialogResourceMgr, CI, ref OperatorLabels, AndDroplist1);
			SearchCommon.LoadOperatorValues(m_DialogResourceMgr, CI, ref OperatorLabels, AndDroplist2);
			LoadSettings();

			// Each box has its own settings key, so the command line and the three keyword rows
			// keep separate histories.
			SearchCommon.LoadListOfQueries(m_App.m_DialogSettings, CommandLineSearchQueryComboBox, "SearchAFHistCommandLine", MaxQueriesInComboBox);
			SearchCommon.LoadListOfQueries(m_App.m_DialogSettings, SearchComboBox1, "SearchAFHist1Queries", MaxQueriesInComboBox);
			SearchCommon.LoadListOfQueries(m_App.m_DialogSettings, SearchComboBox2, "SearchAFHist2Queries", MaxQueriesInComboBox);
			SearchCommon.LoadListOfQueries(m_App.m_DialogSettings, SearchComboBox3, "SearchAFHist3Queries", MaxQueriesInComboBox);

			// Retained text is restored only when the retain option, read by LoadSettings, is
			// checked.
			if (RetainSearchCheckbox.Checked) {
				string sQuery = "";
				m_App.m_DialogSettings.GetSetting("SearchAuthHistoryDlg", "RetainedSearch1", ref sQuery);
				SearchComboBox1.Text = sQuery;
				sQuery = "";
				m_App.m_DialogSettings.GetSetting("SearchAuthHistoryDlg", "RetainedSearch2", ref sQuery);
				SearchComboBox2.Text = sQuery;
				sQuery = "";
				m_App.m_DialogSettings.GetSetting("SearchAuthHistoryDlg", "RetainedSearch3", ref sQuery);
				SearchComboBox3.Text = sQuery;
			}

			// When nothing is stored, i stays -1; the switch sends every value except keyword to
			// the command-line box, whose most recent query is selected if the list has any.
			int i = -1;
			m_App.m_DialogSettings.GetSetting("SearchAuthHistoryDlg", "QueryType", ref i);
			m_QueryType = (ConnexionUISchema.queryType)i;

			switch (m_QueryType) {
				case ConnexionUISchema.queryType.keyword:
					this.ActiveControl = SearchComboBox1;
					break;
				default:
					this.ActiveControl = CommandLineSearchQueryComboBox;
					if (CommandLineSearchQueryComboBox.Items.Count > 0) {
						CommandLineSearchQueryComboBox.SelectedIndex = 0;
					}
					break;
				}
		}

		/// <summary>
		/// Set only by a command-line scan whose term has a separator after the scan word.
		/// </summary>
		public string BrowseIndex { // command line searches only
			get { return m_sBrowseIndex; }
		}

		public bool ScanOnCommandLine { // command line queries only
			get { return m_bScanOnCommandLine; }
		}

		public string CommandLineQuery { // command line queries only
			get { return m_sCommandLineQuery; }
		}

		public ConnexionUISchema.queryType QueryType {
			get { return m_QueryType; }
		}

		public string[,] QueryList {
			get { return m_QueryList; }
		}

		/// <summary>
		/// Read live from the checkbox, so it reflects the state at the moment the caller asks.
		/// </summary>
		public bool getShowSeeRefsInResults {
			get { return ShowSeeRefsInResults.Checked; }
		}

		public bool getShowSeeAlsoRefsInResults {
			get { return ShowSeeAlsoRefsInResults.Checked; }
		}

		/// <summary>
		/// Every enum name gets an IndexLabels row, but only an, ln, me and ahs get a localized
		/// label and appear in the three droplists, in enum order. Any other name maps to itself
		/// and stays hidden, so GetSearchLabel can still resolve it but the user cannot pick it.
		/// </summary>
		private void LoadIndexDropListValues() {
			string sLabelText = "";
			string[] sAuthHistIndexes = (string[])Enum.GetNames(
				typeof(ConnexionUISchema.AUTHHISTORYSearchScreenIndex));
			int nAuthHistIndex = sAuthHistIndexes.GetLength(0);

			IndexDroplist1.Items.Clear();
			IndexDroplist2.Items.Clear();
			IndexDroplist3.Items.Clear();
			IndexLabels = new string[nAuthHistIndex, 2];

			bool add;
			for (int i = 0; i < nAuthHistIndex; i++) {
				add = true;

				switch (sAuthHistIndexes[i]) {
					case "an": {
						IndexLabels[i, 0] = sAuthHistIndexes[i];
						sLabelText = m_DialogResourceMgr.GetString("AuthHistSearchANcolon", CI);
						break;
					}
					case "ln": {
						IndexLabels[i, 0] = sAuthHistIndexes[i];
						sLabelText = m_DialogResourceMgr.GetString("AuthHistSearchLNcolon", CI);
						break;
					}
					case "me": {
						IndexLabels[i, 0] = sAuthHistIndexes[i];
						sLabelText = m_DialogResourceMgr.GetString("AuthHistSearchMEcolon", CI);
						break;
					}
					case "ahs": {
						IndexLabels[i, 0] = sAuthHistIndexes[i];
						sLabelText = m_DialogResourceMgr.GetString("AuthHistSearchAHScolon", CI);
						break;
					}
					default: {
						IndexLabels[i, 0] = sAuthHistIndexes[i];
						sLabelText = sAuthHistIndexes[i];
						add = false;
						break;
					}
				}
				// Set after the switch so every row, hidden ones included, has a label.
				IndexLabels[i, 1] = sLabelText;
				if (add) {
					IndexDroplist1.Items.Add(sLabelText);
					IndexDroplist2.Items.Add(sLabelText);
					IndexDroplist3.Items.Add(sLabelText);
				}
			}
		}

		/// <summary>
		/// Help is keyed by the form's Tag, set to the dialog name in InitializeComponent.
		/// </summary>
		private void IDHELP_Click(object sender, System.EventArgs e) {
			ClientHelp.ShowContextHelp(this, this.Tag.ToString());
		}

		private void SearchAuthHistoryDlg_HelpRequested(object sender, HelpEventArgs hlpevent) {
			ClientHelp.ShowContextHelp(this, this.Tag.ToString());
			// Marks F1 help as handled so the request goes no further.
			hlpevent.Handled = true;
		}

		/// <summary>
		/// Saves display texts rather than index codes, because LoadSettings restores them by
		/// setting Text. Retained queries are written only when retaining is on, so earlier stored
		/// values stay untouched otherwise.
		/// </summary>
		private void SaveSettings() {
			int i = (int)m_QueryType;
			m_App.m_DialogSettings.SaveSetting("SearchAuthHistoryDlg", "QueryType", i);
			m_App.m_DialogSettings.SaveSetting("SearchAuthHistoryDlg", "IndexDroplist1", IndexDroplist1.Text);
			m_App.m_DialogSettings.SaveSetting("SearchAuthHistoryDlg", "IndexDroplist2", IndexDroplist2.Text);
			m_App.m_DialogSettings.SaveSetting("SearchAuthHistoryDlg", "IndexDroplist3", IndexDroplist3.Text);
			m_App.m_DialogSettings.SaveSetting("SearchAuthHistoryDlg", "AndDroplist1", AndDroplist1.Text);
			m_App.m_DialogSettings.SaveSetting("SearchAuthHistoryDlg", "AndDroplist2", AndDroplist2.Text);
			m_App.m_DialogSettings.SaveSetting("SearchAuthHistoryDlg", "ShowSeeRefsInResults", ShowSeeRefsInResults.Checked);
			m_App.m_DialogSettings.SaveSetting("SearchAuthHistoryDlg", "ShowSeeAlsoRefsInResults", ShowSeeAlsoRefsInResults.Checked);
			m_App.m_DialogSettings.SaveSetting("SearchAuthHistoryDlg", "RetainSearch", RetainSearchCheckbox.Checked);
			if (RetainSearchCheckbox.Checked) {
				m_App.m_DialogSettings.SaveSetting("SearchAuthHistoryDlg", "RetainedSearch1", SearchComboBox1.Text);
				m_App.m_DialogSettings.SaveSetting("SearchAuthHistoryDlg", "RetainedSearch2", SearchComboBox2.Text);
				m_App.m_DialogSettings.SaveSetting("SearchAuthHistoryDlg", "RetainedSearch3", SearchComboBox3.Text);
			}
		}

		private void LoadSettings() {
			// Defaults come first so any setting that is missing or empty leaves a valid
			// selection.
			AndDroplist1.SelectedIndex = 1;
			AndDroplist2.SelectedIndex = 1;
			IndexDroplist1.SelectedIndex = 0;
			IndexDroplist2.SelectedIndex = 0;
			IndexDroplist3.SelectedIndex = 0;
			ShowSeeRefsInResults.Checked = false;
			ShowSeeAlsoRefsInResults.Checked = false;

			m_IndexDropList1DefaultChoice = m_DialogResourceMgr.GetString("AuthHistSearchANcolon", CI);
			m_IndexDropList2DefaultChoice = m_DialogResourceMgr.GetString("AuthHistSearchLNcolon", CI);
			m_IndexDropList3DefaultChoice = m_DialogResourceMgr.GetString("AuthHistSearchMEcolon", CI);


			string sValue = "";
			// A stored empty string is treated like no setting; the resource default is then found
			// by FindString, which matches a label starting with that text.
			if (m_App.m_DialogSettings.GetSetting("SearchAuthHistoryDlg", "IndexDroplist1", ref sValue)
				&& (sValue != null) && (sValue != "")) {
				IndexDroplist1.Text = sValue;
			}
			else {
				int nIndex = IndexDroplist1.FindString(m_IndexDropList1DefaultChoice);
				if (nIndex > -1) {
					IndexDroplist1.SelectedIndex = nIndex;
				}
			}

			sValue = "";
			if (m_App.m_DialogSettings.GetSetting("SearchAuthHistoryDlg", "IndexDroplist2", ref sValue)
				&& (sValue != null) && (sValue != "")) {
				IndexDroplist2.Text = sValue;
			}
			else {
				int nIndex = IndexDroplist2.FindString(m_IndexDropList2DefaultChoice);
				if (nIndex > -1) {
					IndexDroplist2.SelectedIndex = nIndex;
				}
			}

			sValue = "";
			if (m_App.m_DialogSettings.GetSetting("SearchAuthHistoryDlg", "IndexDroplist3", ref sValue)
				&& (sValue != null) && (sValue != "")) {
				IndexDroplist3.Text = sValue;
			}
			else {
				int nIndex = IndexDroplist3.FindString(m_IndexDropList3DefaultChoice);
				if (nIndex > -1) {
					IndexDroplist3.SelectedIndex = nIndex;
				}
			}

			sValue = "";
			if (m_App.m_DialogSettings.GetSetting("SearchAuthHistoryDlg", "AndDroplist1", ref sValue)) {
				if ((sValue != null) && (sValue != "")) {
					AndDroplist1.Text = sValue;
				}
			}

			sValue = "";
			if (m_App.m_DialogSettings.GetSetting("SearchAuthHistoryDlg", "AndDroplist2", ref sValue)) {
				if ((sValue != null) && (sValue != "")) {
					AndDroplist2.Text = sValue;
				}
			}

			// Retain is read before the see-reference flags because those flags are restored only
			// when retaining is on.
			RetainSearchCheckbox.Checked = false;
			bool b = false;
			if (m_App.m_DialogSettings.GetSetting("SearchAuthHistoryDlg", "RetainSearch", ref b)) {
				RetainSearchCheckbox.Checked = b;
			}

			b = false;
			if (m_App.m_DialogSettings.GetSetting("SearchAuthHistoryDlg", "ShowSeeRefsInResults", ref b)) {
				if (RetainSearchCheckbox.Checked) {
					ShowSeeRefsInResults.Checked = b;
				}
			}

			b = false;
			if (m_App.m_DialogSettings.GetSetting("SearchAuthHistoryDlg", "ShowSeeAlsoRefsInResults", ref b)) {
				if (RetainSearchCheckbox.Checked) {
					ShowSeeAlsoRefsInResults.Checked = b;
				}
			}
		}

		/// <summary>
		/// Counts the non-empty boxes to size the array, then fills rows in box order, skipping
		/// empty boxes. Example: box 1 empty, boxes 2 and 3 filled gives x = 2; row 0 holds box 2
		/// with AndDroplist1's operator and row 1 holds box 3 with AndDroplist2's. The operator is
		/// null only when box 1 supplies row 0.
		/// </summary>
		private bool BuildKeywordSearch() {
			bool ok = true;
			int nq = 0;
			int x = 0;
			if (SearchComboBox1.Text.Trim() != "") {
				x++;
			}
			if (SearchComboBox2.Text.Trim() != "") {
				x++;
			}
			if (SearchComboBox3.Text.Trim() != "") {
				x++;
			}
			// With every box empty the user is told, false is returned and m_QueryList keeps its
			// previous contents.
			if (x == 0) {
				string sMessage = m_MessageStringsResourceMgr.GetString("WorldCatSearchNoQueryEntered", CI);
				MessageBox.Show(this, sMessage, Client.app.AppName);
				ok = false;
			}
			else {
				m_QueryList = new string[x, 3];
				if ((SearchComboBox1.Text.Trim() != "") && (x > nq)) {
					m_QueryList[nq, 0] = GetSearchLabel(IndexDroplist1, IndexLabels);
					m_QueryList[nq, 1] = SearchComboBox1.Text.Trim();
					m_QueryList[nq, 2] = null;
					nq++;
				}
				if ((SearchComboBox2.Text.Trim() != "") && (x > nq)) {
					m_QueryList[nq, 0] = GetSearchLabel(IndexDroplist2, IndexLabels);
					m_QueryList[nq, 1] = SearchComboBox2.Text.Trim();
					m_QueryList[nq, 2] = SearchCommon.GetOperatorLabel(OperatorLabels, AndDroplist1.Text);
					nq++;
				}
				if ((SearchComboBox3.Text.Trim() != "") && (x > nq)) {
					m_QueryList[nq, 0] = GetSearchLabel(IndexDroplist3, IndexLabels);
					m_QueryList[nq, 1] = SearchComboBox3.Text.Trim();
					m_QueryList[nq, 2] = SearchCommon.GetOperatorLabel(OperatorLabels, AndDroplist2.Text);
					nq++;
				}
			}
			return ok;
		}

		/// <summary>
		/// Returns the two characters before the first colon, e.g. "ti:abc" gives "ti", and an
		/// empty string when there is no colon.
		/// </summary>
		private string GetScanIndexLabel(string sFullQuery) {
			string sLabel = "";
			int nColon = sFullQuery.IndexOf(":");
			if (nColon > -1) {
				sLabel = sFullQuery.Substring(nColon - 2, 2);
			}
			return sLabel;
		}

		private string ConvertScanLabel(string sInLabel) {
			return sInLabel;
		}

		/// <summary>
		/// Lower-cases the whole query; an empty query shows a message and returns false. A query
		/// starting with "scan " or "sca " is flagged as a scan and the prefix removed. The rest is
		/// split at the earliest ':', '=' or space into browse index and trimmed term, e.g. "Scan
		/// ln:smith" gives index "ln" and term "smith".
		/// </summary>
		private bool BuildCommandLineSearch() {
			bool ok = true;
			m_sCommandLineQuery = CommandLineSearchQueryComboBox.Text.ToLower();
			if (m_sCommandLineQuery == "") {
				string sMessage = m_MessageStringsResourceMgr.GetString("AuthoritySearchNoQueryEntered", CI);
				MessageBox.Show(this, sMessage, Client.app.AppName);
				ok = false;
			}
			else {
				// look for scans
				m_bScanOnCommandLine = false;
				string shortcommand = "sca ";
				string longcommand = "scan ";
				int n;
				if (((m_sCommandLineQuery.ToLower().StartsWith(longcommand)))
					|| (m_sCommandLineQuery.ToLower().StartsWith(shortcommand))) {
					m_bScanOnCommandLine = true;
					// look for ":" or "=" followed by text
					if (m_sCommandLineQuery.ToLower(CI).StartsWith(longcommand)) {
						m_sCommandLineQuery = m_sCommandLineQuery.Remove(0, longcommand.Length);
					}
					else if (m_sCommandLineQuery.ToLower(CI).StartsWith(shortcommand)) {
						m_sCommandLineQuery = m_sCommandLineQuery.Remove(0, shortcommand.Length);
					}

					// The three blocks together pick the smallest non-negative position of the
					// three separators; distinct positions mean at most one block assigns n.
					n = -1;
					int y = m_sCommandLineQuery.IndexOf(":");
					int e = m_sCommandLineQuery.IndexOf("=");
					int s = m_sCommandLineQuery.IndexOf(" ");
					if (y > -1) {
						if ((e < 0) || (y < e)) {
							if ((s < 0) || (y < s)) {
								n = y;
							}
						}
					}
					if (e > -1) {
						if ((y < 0) || (e < y)) {
							if ((s < 0) || (e < s)) {
								n = e;
							}
						}
					}
					if (s > -1) {
						if ((y < 0) || (s < y)) {
							if ((e < 0) || (s < e)) {
								n = s;
							}
						}
					}

					// With no separator the whole remainder stays as the query and the browse
					// index is not changed.
					if (n > -1) {
						m_sBrowseIndex = m_sCommandLineQuery.Substring(0, n);
						m_sCommandLineQuery = m_sCommandLineQuery.Substring(n + 1);
						m_sCommandLineQuery = m_sCommandLineQuery.Trim();
					}
				}
			}
			return ok;
		}

		/// <summary>
		/// Focus decides first: pressing Enter in a query box triggers the accept button while that
		/// box still has focus. When focus is elsewhere, e.g. on the OK button, the type last
		/// recorded in m_QueryType is used. The command-line query is cleared first so a keyword
		/// search leaves it empty.
		/// </summary>
		private bool BuildQuery() {
			// if there is text in the command line query,
			// that overrides whatever else was done and we
			// will run command line search now
			bool ok = true;
			m_sCommandLineQuery = "";
			if (CommandLineSearchQueryComboBox.Focused) {
				m_QueryType = ConnexionUISchema.queryType.commandLine;
				ok = BuildCommandLineSearch();
			}
			else if ((SearchComboBox1.Focused) || (SearchComboBox2.Focused) || (SearchComboBox3.Focused)) {
				m_QueryType = ConnexionUISchema.queryType.keyword;
				ok = BuildKeywordSearch();
			}
			else {
				switch (m_QueryType) {
					case ConnexionUISchema.queryType.keyword: {
						ok = BuildKeywordSearch();
						break;
					}
					default: {
						ok = BuildCommandLineSearch();
						break;
					}
				}
			}

			return ok;
		}

		private string GetSearchLabel(ComboBox myControl, string[,] myTable) {
			// returns the apropriate CCL index given the friendly index.
			string sCCLIndex = "";
			bool found = false;
			// With two columns, Length / 2 is the row count; the loop stops at the first label
			// matching the droplist text and returns an empty string if none matches.
			for (int i = 0, n = myTable.Length / 2; (i < n) && (!found); i++) {
				if (myTable[i, 1] == myControl.Text) {
					sCCLIndex = myTable[i, 0];
					found = true;
				}
			}
			return sCCLIndex;
		}

		/// <summary>
		/// On success the used text is added to the history of the search type just built and
		/// persisted, then all settings are saved. On failure m_bCanClose is cleared so the Closing
		/// handler keeps the dialog open for correction.
		/// </summary>
		private void IDOK_Click(object sender, System.EventArgs e) {
			if (BuildQuery()) {
				// save the queries we've used recently for this session of Connex
				switch (m_QueryType) {
					case ConnexionUISchema.queryType.commandLine: {
						SearchCommon.AddQueryToRetainList(CommandLineSearchQueryComboBox, CommandLineSearchQueryComboBox.Text, MaxQueriesInComboBox);

						SearchCommon.SerializeListOfQueries(m_App.m_DialogSettings, CommandLineSearchQueryComboBox, "SearchAFHistCommandLine", MaxQueriesInComboBox);

						break;
					}
					case ConnexionUISchema.queryType.keyword: {
						SearchCommon.AddQueryToRetainList(SearchComboBox1, SearchComboBox1.Text, MaxQueriesInComboBox);
						SearchCommon.AddQueryToRetainList(SearchComboBox2, SearchComboBox2.Text, MaxQueriesInComboBox);
						SearchCommon.AddQueryToRetainList(SearchComboBox3, SearchComboBox3.Text, MaxQueriesInComboBox);

						SearchCommon.SerializeListOfQueries(m_App.m_DialogSettings, SearchComboBox1, "SearchAFHist1Queries", MaxQueriesInComboBox);
						SearchCommon.SerializeListOfQueries(m_App.m_DialogSettings, SearchComboBox2, "SearchAFHist2Queries", MaxQueriesInComboBox);
						SearchCommon.SerializeListOfQueries(m_App.m_DialogSettings, SearchComboBox3, "SearchAFHist3Queries", MaxQueriesInComboBox);

						break;
					}
				}

				SaveSettings();
			}
			else {
				m_bCanClose = false;
			}
		}

		/// <summary>
		/// Clears query texts and see-reference options but keeps index and operator choices;
		/// focusing the first keyword box fires its Enter handler, which bolds the keyword group.
		/// </summary>
		private void ClearSearchButton_Click(object sender, System.EventArgs e) {
			CommandLineSearchQueryComboBox.Text = "";
			SearchComboBox1.Text = "";
			SearchComboBox2.Text = "";
			SearchComboBox3.Text = "";
			ShowSeeRefsInResults.Checked = false;
			ShowSeeAlsoRefsInResults.Checked = false;
			SearchComboBox1.Focus();
		}

		/// <summary>
		/// Records the box for special-character insertion and marks the command-line group as
		/// active.
		/// </summary>
		private void CommandQueryComboBox_Enter(object sender, System.EventArgs e) {
			m_ComboBoxFocus = (ComboBox)sender;
			SetCommandLineGroupActive();
		}

		/// <summary>
		/// Same as the command-line Enter handler but for the three keyword boxes, marking the
		/// keyword group active.
		/// </summary>
		private void QueryComboBox_Enter(object sender, System.EventArgs e) {
			m_ComboBoxFocus = (ComboBox)sender;
			SetKeywordGroupActive();
		}

		private void SetKeywordGroupActive() {
			KeywordGroupBox.Font = m_fGroupBoxActive;
			CommandLineSearchQueryGroupBox.Font = m_fGroupBoxDefault;
		}

		private void SetCommandLineGroupActive() {
			KeywordGroupBox.Font = m_fGroupBoxDefault;
			CommandLineSearchQueryGroupBox.Font = m_fGroupBoxActive;
		}

		private void SetComboBoxInsertionPoint(object sender, System.EventArgs e) {
			m_nInsertionPoint = ((ComboBox)sender).SelectionStart;
		}

		private void ComboBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			m_nInsertionPoint = ((ComboBox)sender).SelectionStart;
		}

		/// <summary>
		/// Opens the character dialog modally on the last-entered query box at the recorded caret
		/// position, then returns focus to that box.
		/// </summary>
		private void ALAEntry_Click(object sender, System.EventArgs e) {
			ALACharacterSelection ALACharDialog = new ALACharacterSelection(
				Assembly.GetExecutingAssembly().Location, m_ComboBoxFocus, m_nInsertionPoint
				, this, AppDesktop.m_ProfileSettings);
			this.AddOwnedForm(ALACharDialog);
			ALACharDialog.ShowDialog();
			m_ComboBoxFocus.Focus();
		}

		/// <summary>
		/// Cancels only the one close that follows a failed OK and re-arms the flag for the next
		/// attempt.
		/// </summary>
		private void SearchAuthHistoryDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			if (!m_bCanClose) {
				m_bCanClose = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Leaving a non-empty command-line box makes command line the type used when OK is pressed
		/// without a query box focused; the group left last with text wins.
		/// </summary>
		private void CommandLineQueryLeave(object sender, System.EventArgs e) {
			if (CommandLineSearchQueryComboBox.Text != "") {
				m_QueryType = ConnexionUISchema.queryType.commandLine;
			}
		}

		/// <summary>
		/// Also fires for the index and operator droplists, so leaving any keyword control while
		/// any keyword box has text makes keyword the type.
		/// </summary>
		private void KeywordQueryLeave(object sender, System.EventArgs e) {
			if ((SearchComboBox1.Text != "") || (SearchComboBox2.Text != "") || (SearchComboBox3.Text != "")) {
				m_QueryType = ConnexionUISchema.queryType.keyword;
			}
		}

		/// <summary>
		/// Droplists only restyle the group; they do not change m_ComboBoxFocus, so character
		/// insertion still targets the last query box.
		/// </summary>
		private void KeywordGroupBoxEntered(object sender, System.EventArgs e) {
			SetKeywordGroupActive();
		}
	}
}
