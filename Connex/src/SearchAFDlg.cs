/*
 * Runs a modal dialog that searches authority records in one of two modes. The first is a
 * free-text command line query, which may ask for a "scan"/"sca" browse of one index. The second
 * is a keyword grid of up to five index/term rows joined by four operator lists. On Load it fills
 * the index and operator lists, then restores the saved size, selections, query histories,
 * retained terms and starting mode. Enter and Leave handlers track which group the user is working
 * in and bold that group's title. OK builds the query for the current mode, records history and
 * settings, and vetoes the close through a flag that the Closing handler reads when validation
 * fails; the result is exposed through read-only properties.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using UtilityLib;

namespace Connex
{
	/// <summary>
	/// Search authority file dialog
	/// </summary>
	internal class SearchAFDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Upper bound passed to SearchCommon for how many queries are loaded into, and saved from,
		/// each history combo box.
		/// </summary>
		private const int MaxQueriesInComboBox = 10;
		
		/// <summary>
		/// Static, so every new dialog overwrites it in its constructor with AppDesktop.m_ci; the
		/// operator lists are loaded with this culture.
		/// </summary>
		private static System.Globalization.CultureInfo CI;
		/// <summary>
		/// Static resource managers, recreated on every Load: message strings supply the error
		/// prompts, dialog strings supply the index and operator labels.
		/// </summary>
		private static System.Resources.ResourceManager m_MessageStringsResourceMgr;
		private static System.Resources.ResourceManager m_DialogResourceMgr;

		private AppDesktop m_App;
		/// <summary>
		/// Localized label of the index each keyword row falls back to when no choice was saved;
		/// filled in LoadSettings and matched with FindString.
		/// </summary>
		private string m_IndexDropList1DefaultChoice = "";
		private string m_IndexDropList2DefaultChoice = "";
		private string m_IndexDropList3DefaultChoice = "";
		private string m_IndexDropList4DefaultChoice = "";
		private string m_IndexDropList5DefaultChoice = "";
		/// <summary>
		/// Regular and bold versions of the group box font, built in Load; the group the user is
		/// working in gets the bold one.
		/// </summary>
		private Font m_fGroupBoxDefault;
		private Font m_fGroupBoxActive;
		/// <summary>
		/// One-shot veto: IDOK_Click clears it when the query fails to build, and
		/// SearchAFDlg_Closing then cancels the close and sets it back to true.
		/// </summary>
		private bool m_bCanClose;
		/// <summary>
		/// Current search mode: set from focus in BuildQuery or by the Leave handlers, restored
		/// from and saved to the "QueryType" setting as an int.
		/// </summary>
		private ConnexionUISchema.queryType m_QueryType;
		/// <summary>
		/// True only after BuildCommandLineSearch sees a query starting with "scan " or "sca ";
		/// each call resets it to false first.
		/// </summary>
		private bool m_bScanOnCommandLine;

		/// <summary>
		/// Last query combo box entered and its caret position; together they tell the ALA
		/// character table where to insert.
		/// </summary>
		private System.Windows.Forms.ComboBox m_ComboBoxFocus;
		private int m_nInsertionPoint;

		/// <summary>
		/// Index code taken from a scan query after ConvertScanLabel, and the command line text
		/// left once the scan prefix is removed.
		/// </summary>
		private string m_sBrowseIndex = "";
		private string m_sCommandLineQuery = "";
		/// <summary>
		/// Keyword result with one row per non-blank term box; the columns are index code, trimmed
		/// term, and operator label (null for box 1).
		/// </summary>
		private string[,] m_QueryList;
		/// <summary>
		/// One row per name of CORCAUTHDBSearchScreenIndex: column 0 is the name used as the search
		/// code, column 1 the label shown in the index lists.
		/// </summary>
		private string[,] IndexLabels;
		/// <summary>
		/// Table filled by SearchCommon.LoadOperatorValues and read by
		/// SearchCommon.GetOperatorLabel to turn the text shown in an AndDroplist into an operator
		/// label.
		/// </summary>
		private string[,] OperatorLabels;

		protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDCANCEL;
		protected System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		internal System.Windows.Forms.ComboBox AndDroplist3;
		internal System.Windows.Forms.ComboBox AndDroplist2;
		internal System.Windows.Forms.ComboBox AndDroplist1;
		internal System.Windows.Forms.ComboBox AndDroplist4;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox SearchComboBox1;
		private System.Windows.Forms.ComboBox SearchComboBox2;
		private System.Windows.Forms.ComboBox SearchComboBox4;
		private System.Windows.Forms.ComboBox SearchComboBox3;
		private System.Windows.Forms.ComboBox SearchComboBox5;
		private System.Windows.Forms.CheckBox ShowSeeRefsInResults;
		private System.Windows.Forms.CheckBox ShowSeeAlsoRefsInResults;
		private System.Windows.Forms.ComboBox IndexDroplist1;
		private System.Windows.Forms.ComboBox IndexDroplist2;
		private System.Windows.Forms.ComboBox IndexDroplist3;
		private System.Windows.Forms.ComboBox IndexDroplist4;
		private System.Windows.Forms.ComboBox IndexDroplist5;
		private System.Windows.Forms.Panel panel1;
		internal System.Windows.Forms.CheckBox RetainSearchCheckbox;
		protected System.Windows.Forms.Button ClearSearchButton;
		protected System.Windows.Forms.Button ALAEntry;
		internal System.Windows.Forms.GroupBox CommandLineSearchQueryGroupBox;
		private System.Windows.Forms.ComboBox CommandLineSearchQueryComboBox;
		private System.Windows.Forms.GroupBox KeywordGroupBox;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Search authority file dialog constructor
        /// </summary>
        /// <param name="parentForm"></param>
		public SearchAFDlg(AppDesktop parentForm)
		{
			// InitializeComponent must run first so every control exists before Load touches it.
			InitializeComponent();
			m_App = parentForm;
			CI = AppDesktop.m_ci;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on explicit disposal; the base Form disposes
			// the child controls.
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
			System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(SearchAFDlg));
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
			this.AndDroplist3 = new System.Windows.Forms.ComboBox();
			this.AndDroplist2 = new System.Windows.Forms.ComboBox();
			this.AndDroplist1 = new System.Windows.Forms.ComboBox();
			this.AndDroplist4 = new System.Windows.Forms.ComboBox();
			this.SearchComboBox4 = new System.Windows.Forms.ComboBox();
			this.SearchComboBox3 = new System.Windows.Forms.ComboBox();
			this.SearchComboBox5 = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.IndexDroplist3 = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.IndexDroplist4 = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.IndexDroplist5 = new System.Windows.Forms.ComboBox();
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
			this.IndexDroplist1.Sorted = true;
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
			this.IndexDroplist2.Sorted = true;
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
			// AndDroplist3
			// 
			resources.ApplyResources(this.AndDroplist3, "AndDroplist3");
			this.AndDroplist3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.AndDroplist3.Name = "AndDroplist3";
			this.AndDroplist3.Enter += new System.EventHandler(this.KeywordGroupBoxEntered);
			this.AndDroplist3.Leave += new System.EventHandler(this.KeywordQueryLeave);
			// 
			// AndDroplist2
			// 
			resources.ApplyResources(this.AndDroplist2, "AndDroplist2");
			this.AndDroplist2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.AndDroplist2.Name = "AndDroplist2";
			this.AndDroplist2.Enter += new System.EventHandler(this.KeywordGroupBoxEntered);
			this.AndDroplist2.Leave += new System.EventHandler(this.KeywordQueryLeave);
			// 
			// AndDroplist1
			// 
			resources.ApplyResources(this.AndDroplist1, "AndDroplist1");
			this.AndDroplist1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.AndDroplist1.Name = "AndDroplist1";
			this.AndDroplist1.Enter += new System.EventHandler(this.KeywordGroupBoxEntered);
			this.AndDroplist1.Leave += new System.EventHandler(this.KeywordQueryLeave);
			// 
			// AndDroplist4
			// 
			resources.ApplyResources(this.AndDroplist4, "AndDroplist4");
			this.AndDroplist4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.AndDroplist4.Name = "AndDroplist4";
			this.AndDroplist4.Enter += new System.EventHandler(this.KeywordGroupBoxEntered);
			this.AndDroplist4.Leave += new System.EventHandler(this.KeywordQueryLeave);
			// 
			// SearchComboBox4
			// 
			resources.ApplyResources(this.SearchComboBox4, "SearchComboBox4");
			this.SearchComboBox4.Name = "SearchComboBox4";
			this.SearchComboBox4.SelectedIndexChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
			this.SearchComboBox4.TextChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
			this.SearchComboBox4.Click += new System.EventHandler(this.SetComboBoxInsertionPoint);
			this.SearchComboBox4.Enter += new System.EventHandler(this.QueryComboBox_Enter);
			this.SearchComboBox4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyDown);
			this.SearchComboBox4.Leave += new System.EventHandler(this.KeywordQueryLeave);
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
			// SearchComboBox5
			// 
			resources.ApplyResources(this.SearchComboBox5, "SearchComboBox5");
			this.SearchComboBox5.Name = "SearchComboBox5";
			this.SearchComboBox5.SelectedIndexChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
			this.SearchComboBox5.TextChanged += new System.EventHandler(this.SetComboBoxInsertionPoint);
			this.SearchComboBox5.Click += new System.EventHandler(this.SetComboBoxInsertionPoint);
			this.SearchComboBox5.Enter += new System.EventHandler(this.QueryComboBox_Enter);
			this.SearchComboBox5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ComboBox_KeyDown);
			this.SearchComboBox5.Leave += new System.EventHandler(this.KeywordQueryLeave);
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
			this.IndexDroplist3.Sorted = true;
			this.IndexDroplist3.Enter += new System.EventHandler(this.KeywordGroupBoxEntered);
			this.IndexDroplist3.Leave += new System.EventHandler(this.KeywordQueryLeave);
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// IndexDroplist4
			// 
			resources.ApplyResources(this.IndexDroplist4, "IndexDroplist4");
			this.IndexDroplist4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.IndexDroplist4.Name = "IndexDroplist4";
			this.IndexDroplist4.Sorted = true;
			this.IndexDroplist4.Enter += new System.EventHandler(this.KeywordGroupBoxEntered);
			this.IndexDroplist4.Leave += new System.EventHandler(this.KeywordQueryLeave);
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// IndexDroplist5
			// 
			resources.ApplyResources(this.IndexDroplist5, "IndexDroplist5");
			this.IndexDroplist5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.IndexDroplist5.Name = "IndexDroplist5";
			this.IndexDroplist5.Sorted = true;
			this.IndexDroplist5.Enter += new System.EventHandler(this.KeywordGroupBoxEntered);
			this.IndexDroplist5.Leave += new System.EventHandler(this.KeywordQueryLeave);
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
			this.KeywordGroupBox.Controls.Add(this.SearchComboBox4);
			this.KeywordGroupBox.Controls.Add(this.SearchComboBox5);
			this.KeywordGroupBox.Controls.Add(this.label1);
			this.KeywordGroupBox.Controls.Add(this.label2);
			this.KeywordGroupBox.Controls.Add(this.IndexDroplist1);
			this.KeywordGroupBox.Controls.Add(this.label3);
			this.KeywordGroupBox.Controls.Add(this.IndexDroplist2);
			this.KeywordGroupBox.Controls.Add(this.AndDroplist1);
			this.KeywordGroupBox.Controls.Add(this.AndDroplist2);
			this.KeywordGroupBox.Controls.Add(this.label4);
			this.KeywordGroupBox.Controls.Add(this.IndexDroplist3);
			this.KeywordGroupBox.Controls.Add(this.AndDroplist3);
			this.KeywordGroupBox.Controls.Add(this.label5);
			this.KeywordGroupBox.Controls.Add(this.IndexDroplist4);
			this.KeywordGroupBox.Controls.Add(this.AndDroplist4);
			this.KeywordGroupBox.Controls.Add(this.label6);
			this.KeywordGroupBox.Controls.Add(this.IndexDroplist5);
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
			// SearchAFDlg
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
			this.Name = "SearchAFDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Tag = "SearchAFDlg";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.SearchAFDlg_Closing);
			this.Load += new System.EventHandler(this.SearchAFDlg_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SearchAFDlg_HelpRequested);
			this.panel1.ResumeLayout(false);
			this.KeywordGroupBox.ResumeLayout(false);
			this.CommandLineSearchQueryGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// Loads settings for SearchAFDlg in GUI Settings file.
		/// </summary>
		private void SearchAFDlg_Load(object sender, System.EventArgs e)
		{
            // Both resource managers are created before anything else in Load, because
            // LoadIndexDropListValues, LoadOperatorValues and LoadSettings all read
            // m_DialogResourceMgr.
            Assembly myAssembly = Assembly.GetExecutingAssembly();
			
			// translate all the raw resources we will need
			m_MessageStringsResourceMgr = new ResourceManager("Connex.MessageStrings", myAssembly);
			m_DialogResourceMgr = new ResourceManager("Connex.DialogStrings", myAssembly);

			// The saved size is applied only when both values are non-negative; if the GetSetting
			// calls leave the -1 start values, the designer size stays.
			int nTemp = -1;
			int n_Width = -1;
			m_App.m_DialogSettings.GetSetting("SearchAFDlg", "height", ref nTemp);
			m_App.m_DialogSettings.GetSetting("SearchAFDlg", "width", ref n_Width);
			if ((nTemp > -1) && (n_Width > -1))
			{
				this.Size = new System.Drawing.Size(n_Width,nTemp);
				// Re-centres after resizing so the restored size sits centred on the owner.
				this.CenterToParent();
			}
			
			// The record font size is truncated to int and capped at 15 points: a 20-point record
			// font gives 15, a 10.5-point one gives 10.
			int RecFontSize = (int) m_App.m_Options.RecFontSize;
			if (RecFontSize > 15)
			{
				RecFontSize = 15;
			}
			// One Font object is created here and shared by all six query boxes and the five index
			// lists.
			this.SearchComboBox1.Font = new Font(m_App.m_Options.RecFontName, RecFontSize);
			this.SearchComboBox2.Font = this.SearchComboBox1.Font;
			this.SearchComboBox3.Font = this.SearchComboBox1.Font;
			this.SearchComboBox4.Font = this.SearchComboBox1.Font;
			this.SearchComboBox5.Font = this.SearchComboBox1.Font;
			this.CommandLineSearchQueryComboBox.Font = this.SearchComboBox1.Font;

            this.IndexDroplist1.Font = this.SearchComboBox1.Font;
            this.IndexDroplist2.Font = this.SearchComboBox1.Font;
            this.IndexDroplist3.Font = this.SearchComboBox1.Font;
            this.IndexDroplist4.Font = this.SearchComboBox1.Font;
            this.IndexDroplist5.Font = this.SearchComboBox1.Font;
			
			// Both group box fonts come from the command line group box's current font and differ
			// only in style.
			m_fGroupBoxDefault = new Font(CommandLineSearchQueryGroupBox.Font.FontFamily, 
				CommandLineSearchQueryGroupBox.Font.Size, FontStyle.Regular);
			m_fGroupBoxActive = new Font(m_fGroupBoxDefault.FontFamily, 
				m_fGroupBoxDefault.Size, FontStyle.Bold);
			// Load starts with no scan request and with closing allowed.
			m_bScanOnCommandLine = false;

			m_bCanClose = true;
			// load Index Drop List Values
			LoadIndexDropListValues();

			// load Operator Drop List Values
			SearchCommon.LoadOperatorValues(m_DialogResourceMgr, CI, ref OperatorLabels, AndDroplist1);
			// All four operator lists, and the index lists above, must be filled before
			// LoadSettings sets SelectedIndex 1 and 0 on them, since SelectedIndex throws on a
			// list with too few items.
			SearchCommon.LoadOperatorValues(m_DialogResourceMgr, CI, ref OperatorLabels,AndDroplist2);
			SearchCommon.LoadOperatorValues(m_DialogResourceMgr, CI, ref OperatorLabels,AndDroplist3);
			SearchCommon.LoadOperatorValues(m_DialogResourceMgr, CI, ref OperatorLabels,AndDroplist4);

			// get saved dialog values
			LoadSettings();

			// load command line query
			SearchCommon.LoadListOfQueries(m_App.m_DialogSettings, 
				CommandLineSearchQueryComboBox, @"SearchAFCommandLine", 
				MaxQueriesInComboBox);
			
			// load retained searches
			SearchCommon.LoadListOfQueries(m_App.m_DialogSettings, 
				SearchComboBox1, @"SearchAF1Queries", MaxQueriesInComboBox);
			// Each keyword box has its own history key, SearchAF1Queries to SearchAF5Queries,
			// matching the keys IDOK_Click writes to.
			SearchCommon.LoadListOfQueries(m_App.m_DialogSettings, 
				SearchComboBox2, @"SearchAF2Queries", MaxQueriesInComboBox);
			SearchCommon.LoadListOfQueries(m_App.m_DialogSettings, 
				SearchComboBox3, @"SearchAF3Queries", MaxQueriesInComboBox);
			SearchCommon.LoadListOfQueries(m_App.m_DialogSettings, 
				SearchComboBox4, @"SearchAF4Queries", MaxQueriesInComboBox);
			SearchCommon.LoadListOfQueries(m_App.m_DialogSettings, 
				SearchComboBox5, @"SearchAF5Queries", MaxQueriesInComboBox);

			// retain query?
			if (RetainSearchCheckbox.Checked)
			{
				// RetainSearchCheckbox was set by LoadSettings above, so that call must come
				// first; the retained texts are assigned after the history lists load, making them
				// the last text set on each box.
				string sTemp = "";
				m_App.m_DialogSettings.GetSetting("SearchAFDlg", "RetainedSearch1", ref sTemp);
				this.SearchComboBox1.Text = sTemp;
				sTemp = "";
				m_App.m_DialogSettings.GetSetting("SearchAFDlg", "RetainedSearch2", ref sTemp);
				this.SearchComboBox2.Text = sTemp;
				sTemp = "";
				m_App.m_DialogSettings.GetSetting("SearchAFDlg", "RetainedSearch3", ref sTemp);
				this.SearchComboBox3.Text = sTemp;
				sTemp = "";
				m_App.m_DialogSettings.GetSetting("SearchAFDlg", "RetainedSearch4", ref sTemp);
				this.SearchComboBox4.Text = sTemp;
				sTemp = "";
				m_App.m_DialogSettings.GetSetting("SearchAFDlg", "RetainedSearch5", ref sTemp);
				this.SearchComboBox5.Text = sTemp;
			}

			// preserve last search type (command line or keyword)?
			int nQueryType = -1;
			// The saved int is cast straight to the enum; any value other than commandLine or
			// keyword takes the default branch, which acts like commandLine.
			m_App.m_DialogSettings.GetSetting("SearchAFDlg", "QueryType", ref nQueryType);
			m_QueryType = (ConnexionUISchema.queryType) nQueryType;
			switch (m_QueryType)
			{
				case ConnexionUISchema.queryType.commandLine:
				{
					this.ActiveControl = CommandLineSearchQueryComboBox;
					// The newest command line query is preselected only when the history has
					// entries, since SelectedIndex 0 on an empty list throws.
					if (CommandLineSearchQueryComboBox.Items.Count > 0)
					{
						CommandLineSearchQueryComboBox.SelectedIndex = 0;
					}
					break;
				}

				case ConnexionUISchema.queryType.keyword:
				{
					// Keyword mode starts in the first term box, leaving the loaded text as it is.
					this.ActiveControl = SearchComboBox1;
					break;
				}

				default:
				{
					this.ActiveControl = CommandLineSearchQueryComboBox;
					if (CommandLineSearchQueryComboBox.Items.Count > 0)
					{
						CommandLineSearchQueryComboBox.SelectedIndex = 0;
					}
					break;
				}
			}
		}
		
		#region Properties

		/// <summary>
		/// Returns the search label for the start of an 'alph browse'
		/// </summary>
		public string BrowseIndex
		{
			// Index code from the most recent scan query, already converted by ConvertScanLabel.
			get
			{
				return m_sBrowseIndex;
			}
		}

		/// <summary>
		/// Returns whether the user requested a scan
		/// </summary>
		public bool ScanOnCommandLine
		{
			// True when the last built command line query began with "scan " or "sca ".
			get
			{
				return m_bScanOnCommandLine;
			}
		}

		/// <summary>
		/// Returns command line query string
		/// </summary>
		public string CommandLineQuery
		{
			// Lower-cased command line text; for a scan query, only the part after the colon,
			// trimmed.
			get
			{
				return m_sCommandLineQuery;
			}
		}

		/// <summary>
		/// Returns query type (command line or keyword)
		/// </summary>
		public ConnexionUISchema.queryType QueryType
		{
			// Mode of the built query; the same value is saved for the next opening.
			get
			{
				return m_QueryType;
			}
		}

		/// <summary>
		/// Returns the list of queries from the 'Keyword' form
		/// </summary>
		public string[,] QueryList
		{
			// Null until a keyword query is built; BuildKeywordSearch describes the row layout.
			get
			{
				return m_QueryList;
			}
		}
		
		/// <summary>
		/// 'See' 'authority record' references desired?
		/// </summary>
		public bool getShowSeeRefsInResults
		{
			get
			{
				// Read live from the check box, so it reports the box as the user left it.
				return ShowSeeRefsInResults.Checked;
			}
		}

		/// <summary>
		/// 'See Also' 'authority record' references desired?
		/// </summary>
		public bool getShowSeeAlsoRefsInResults
		{
			get
			{
				return ShowSeeAlsoRefsInResults.Checked;
			}
		}

		#endregion

        #region Toolbar/Menu event handlers

		/// <summary>
		/// Dynamically loads Index dropdown values in 'Keyword' area
		/// </summary>
		private void LoadIndexDropListValues()
		{
			// Every enum name gets a row in IndexLabels, but only the names whose case sets
			// bInsert are added to the five lists. Names with no case keep their raw name as the
			// label and are not shown. "co" gets a localized label but is also not shown. The
			// lists are Sorted, so they show the labels alphabetically rather than in enum order.
			string sLabel = "";
			string [] sValues = Enum.GetNames(typeof(ConnexionUISchema.CORCAUTHDBSearchScreenIndex));
			int nLen = sValues.GetLength(0);
			
			IndexDroplist1.Items.Clear();
			IndexDroplist2.Items.Clear();
			IndexDroplist3.Items.Clear();
			IndexDroplist4.Items.Clear();
			IndexDroplist5.Items.Clear();
			// Sized to the full enum name count, so rows for hidden names exist too and
			// GetSearchLabel scans over them.
			IndexLabels = new string[nLen, 2];
			bool bInsert = true;
			for (int i = 0; i < nLen; i++)
			{
				switch (sValues[i])
				{
					// Each shown case stores the enum name as the code and looks up its localized
					// label in the dialog strings.
					case @"ln":
					{
						bInsert = true;
						IndexLabels[i,0] = sValues[i];
						sLabel = m_DialogResourceMgr.GetString("AuthSearchLCCN", AppDesktop.m_ci);
						break;
					}

					case @"an":
					{
						bInsert = true;
						IndexLabels[i,0] = sValues[i];
						sLabel = m_DialogResourceMgr.GetString("AuthSearchOCLCARN", AppDesktop.m_ci);
						break;
					}

					case @"bn":
					{
						bInsert = true;
						IndexLabels[i,0] = sValues[i];
						sLabel = m_DialogResourceMgr.GetString("AuthSearchISBN", AppDesktop.m_ci);
						break;
					}

					case @"in":
					{
						bInsert = true;
						IndexLabels[i,0] = sValues[i];
						sLabel = m_DialogResourceMgr.GetString("AuthSearchISSN", AppDesktop.m_ci);
						break;
					}

					case @"pn":
					{
						bInsert = true;
						IndexLabels[i,0] = sValues[i];
						sLabel = m_DialogResourceMgr.GetString("AuthSearchPersonalNames", AppDesktop.m_ci);
						break;
					}

					case @"co":
					{
						// Corporate names is labelled in the table but kept out of the lists, so
						// no row offers it.
						bInsert = false;
						IndexLabels[i,0] = sValues[i];
						sLabel = m_DialogResourceMgr.GetString("AuthSearchCorporateNames", AppDesktop.m_ci);
						break;
					}

					case @"cn":
					{
						bInsert = true;
						IndexLabels[i,0] = sValues[i];
						sLabel = m_DialogResourceMgr.GetString("AuthSearchCorporateConferenceNames", AppDesktop.m_ci);
						break;
					}

					case @"nw":
					{
						bInsert = true;
						IndexLabels[i,0] = sValues[i];
						sLabel = m_DialogResourceMgr.GetString("AuthSearchLCNames", AppDesktop.m_ci);
						break;
					}

					case @"ti":
					{
						bInsert = true;
						IndexLabels[i,0] = sValues[i];
						sLabel = m_DialogResourceMgr.GetString("AuthSearchTitles", AppDesktop.m_ci);
						break;
					}

					case @"gg":
					{
						bInsert = true;
						IndexLabels[i,0] = sValues[i];
						sLabel = m_DialogResourceMgr.GetString("AuthSearchGeographicNames", AppDesktop.m_ci);
						break;
					}

					case @"sb":
					{
						bInsert = true;
						IndexLabels[i,0] = sValues[i];
						sLabel = m_DialogResourceMgr.GetString("AuthSearchSubdivisionHeadings", AppDesktop.m_ci);
						break;
					}

					case @"sp":
					{
						bInsert = true;
						IndexLabels[i,0] = sValues[i];
						sLabel = m_DialogResourceMgr.GetString("AuthSearchTopicals", AppDesktop.m_ci);
						break;
					}

					case @"su":
					{
						bInsert = true;
						IndexLabels[i,0] = sValues[i];
						sLabel = m_DialogResourceMgr.GetString("AuthSearchLCSH", AppDesktop.m_ci);
						break;
					}

					case @"sj":
					{
						bInsert = true;
						IndexLabels[i,0] = sValues[i];
						sLabel = m_DialogResourceMgr.GetString("AuthSearchChildrensSubjects", AppDesktop.m_ci);
						break;
					}

					case @"ge":
					{
						bInsert = true;
						IndexLabels[i,0] = sValues[i];
						sLabel = m_DialogResourceMgr.GetString("AuthSearchGenre", AppDesktop.m_ci);
						break;
					}

					case @"cm":
					{
						bInsert = true;
						IndexLabels[i,0] = sValues[i];
						sLabel = m_DialogResourceMgr.GetString("AuthSearchCartographicData", AppDesktop.m_ci);
						break;
					}

					case @"ik":
					{
						bInsert = true;
						IndexLabels[i,0] = sValues[i];
						sLabel = m_DialogResourceMgr.GetString("AuthSearchISSNL", AppDesktop.m_ci);
						break;
					}

					case @"en":
					{
						bInsert = true;
						IndexLabels[i,0] = sValues[i];
						sLabel = m_DialogResourceMgr.GetString("AuthSearchEntityAttributes", AppDesktop.m_ci);
						break;
					}

					case @"rx":
					{
						bInsert = true;
						IndexLabels[i,0] = sValues[i];
						sLabel = m_DialogResourceMgr.GetString("AuthSearchRelationship", AppDesktop.m_ci);
						break;
					}

					case @"cs":
					{
						bInsert = true;
						IndexLabels[i,0] = sValues[i];
						sLabel = m_DialogResourceMgr.GetString("AuthSearchCatalogingSource", AppDesktop.m_ci);
						break;
					}

					case @"dx":
					{
						bInsert = true;
						IndexLabels[i,0] = sValues[i];
						sLabel = m_DialogResourceMgr.GetString("AuthSearchDescriptiveConventions", AppDesktop.m_ci);
						break;
					}

					case @"kw":
					{
						bInsert = true;
						IndexLabels[i,0] = sValues[i];
						sLabel = m_DialogResourceMgr.GetString("AuthSearchKeyword", AppDesktop.m_ci);
						break;
					}

					case @"nt":
					{
						bInsert = true;
						IndexLabels[i,0] = sValues[i];
						sLabel = m_DialogResourceMgr.GetString("AuthSearchNotes", AppDesktop.m_ci);
						break;
					}

					default:
					{
						// Unrecognised names use the name itself as the label and are not offered.
						IndexLabels[i,0] = sValues[i];
						sLabel = sValues[i];
						bInsert = false;
						break;
					}
				}
				// The label is recorded for every name before the insert decision, so table row i
				// always matches sValues[i].
				IndexLabels[i,1] = sLabel;
				if (true == bInsert)
				{
					// The same label goes into all five lists, so every keyword row offers
					// identical choices.
					IndexDroplist1.Items.Add(sLabel);
					IndexDroplist2.Items.Add(sLabel);
					IndexDroplist3.Items.Add(sLabel);
					IndexDroplist4.Items.Add(sLabel);
					IndexDroplist5.Items.Add(sLabel);
				}
			}
		}
		
		/// <summary>
		/// Help form support
		/// </summary>
		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			// The form's Tag, "SearchAFDlg", is the help context key passed to ClientHelp.
			UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
		}

		/// <summary>
		/// Help form support
		/// </summary>
		private void SearchAFDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
			// Marking the request handled stops the F1 request from passing on to the parent.
			hlpevent.Handled = true;
		}

        #endregion

        #region Save/Load Settings Support and Search Helper Functions
		/// <summary>
		/// Save user settings in settings file on dialog close after 'OK' button click
		/// </summary>
		private void SaveSettings()
		{
            // Called only after a query builds on OK. Index and operator choices are saved as
            // their displayed text, which LoadSettings assigns back to Text.
            m_App.m_DialogSettings.SaveSetting("SearchAFDlg", "QueryType", (int) m_QueryType);
			m_App.m_DialogSettings.SaveSetting("SearchAFDlg", "height", this.Size.Height);
			m_App.m_DialogSettings.SaveSetting("SearchAFDlg", "width", this.Size.Width);
			
			m_App.m_DialogSettings.SaveSetting("SearchAFDlg", "IndexDroplist1", this.IndexDroplist1.Text);
			m_App.m_DialogSettings.SaveSetting("SearchAFDlg", "IndexDroplist2", this.IndexDroplist2.Text);
			m_App.m_DialogSettings.SaveSetting("SearchAFDlg", "IndexDroplist3", this.IndexDroplist3.Text);
			m_App.m_DialogSettings.SaveSetting("SearchAFDlg", "IndexDroplist4", this.IndexDroplist4.Text);
			m_App.m_DialogSettings.SaveSetting("SearchAFDlg", "IndexDroplist5", this.IndexDroplist5.Text);
			
			m_App.m_DialogSettings.SaveSetting("SearchAFDlg", "AndDroplist1", this.AndDroplist1.Text);
			m_App.m_DialogSettings.SaveSetting("SearchAFDlg", "AndDroplist2", this.AndDroplist2.Text);
			m_App.m_DialogSettings.SaveSetting("SearchAFDlg", "AndDroplist3", this.AndDroplist3.Text);
			m_App.m_DialogSettings.SaveSetting("SearchAFDlg", "AndDroplist4", this.AndDroplist4.Text);
            
            m_App.m_DialogSettings.SaveSetting("SearchAFDlg", "ShowSeeRefsInResults", this.ShowSeeRefsInResults.Checked);
            m_App.m_DialogSettings.SaveSetting("SearchAFDlg", "ShowSeeAlsoRefsInResults", this.ShowSeeAlsoRefsInResults.Checked);
			
			
			// preserve search?
			m_App.m_DialogSettings.SaveSetting("SearchAFDlg", "RetainSearch", this.RetainSearchCheckbox.Checked);
			// The retain flag is always saved, but the terms only when it is checked; Load reads
			// terms back only when the flag is on, so older saved terms are ignored while it is
			// off.
			if (RetainSearchCheckbox.Checked)
			{
				m_App.m_DialogSettings.SaveSetting("SearchAFDlg", "RetainedSearch1", this.SearchComboBox1.Text);
				m_App.m_DialogSettings.SaveSetting("SearchAFDlg", "RetainedSearch2", this.SearchComboBox2.Text);
				m_App.m_DialogSettings.SaveSetting("SearchAFDlg", "RetainedSearch3", this.SearchComboBox3.Text);
				m_App.m_DialogSettings.SaveSetting("SearchAFDlg", "RetainedSearch4", this.SearchComboBox4.Text);
				m_App.m_DialogSettings.SaveSetting("SearchAFDlg", "RetainedSearch5", this.SearchComboBox5.Text);
			}
		}

		/// <summary>
		/// Retrieves the choices the user last made on this dialog from the dialog settings,
		/// falling back to default Index choices.
		/// The values are stored back into the settings when the user clicks 'OK'.
		/// </summary>
		private void LoadSettings()
		{
			// Defaults come first: operator item 1 and index item 0 in every list, with both
			// see-ref boxes cleared; saved values below override them. Because the index lists are
			// sorted, item 0 is the alphabetically first label.
			AndDroplist1.SelectedIndex = 1;
			AndDroplist2.SelectedIndex = 1;
			AndDroplist3.SelectedIndex = 1;
			AndDroplist4.SelectedIndex = 1;
			
			IndexDroplist1.SelectedIndex = 0;
			IndexDroplist2.SelectedIndex = 0;
			IndexDroplist3.SelectedIndex = 0;
			IndexDroplist4.SelectedIndex = 0;
			IndexDroplist5.SelectedIndex = 0;
			
			ShowSeeRefsInResults.Checked = false;
			ShowSeeAlsoRefsInResults.Checked = false;

			// Default rows 1–3 fall back to personal names, row 4 to titles and row 5 to topicals.
			m_IndexDropList1DefaultChoice = m_DialogResourceMgr.GetString(@"AuthSearchPersonalNames", AppDesktop.m_ci);
			m_IndexDropList2DefaultChoice = m_DialogResourceMgr.GetString(@"AuthSearchPersonalNames", AppDesktop.m_ci);
			m_IndexDropList3DefaultChoice = m_DialogResourceMgr.GetString(@"AuthSearchPersonalNames", AppDesktop.m_ci);
			m_IndexDropList4DefaultChoice = m_DialogResourceMgr.GetString(@"AuthSearchTitles", AppDesktop.m_ci);
			m_IndexDropList5DefaultChoice = m_DialogResourceMgr.GetString(@"AuthSearchTopicals", AppDesktop.m_ci);

			int intTemp;
			string sTemp = "";
			// A saved choice is used only when GetSetting reports success and the string is
			// neither null nor empty. Otherwise FindString looks for the default label by a
			// case-insensitive prefix match; if it returns -1, item 0 stays selected.
			if ((true == m_App.m_DialogSettings.GetSetting("SearchAFDlg", "IndexDroplist1", ref sTemp)) && 
				(null != sTemp) && ("" != sTemp))
			{
				IndexDroplist1.Text = sTemp;
			}
			else
			{
				intTemp = IndexDroplist1.FindString(m_IndexDropList1DefaultChoice);
				if (-1 < intTemp)
				{
					IndexDroplist1.SelectedIndex = intTemp;
				}
			}

			sTemp = "";
			if ((true == m_App.m_DialogSettings.GetSetting("SearchAFDlg", "IndexDroplist2", ref sTemp)) && 
				(null != sTemp) && ("" != sTemp))
			{
				IndexDroplist2.Text = sTemp;
			}
			else
			{
				intTemp = IndexDroplist2.FindString(m_IndexDropList2DefaultChoice);
				if (-1 < intTemp)
				{
					IndexDroplist2.SelectedIndex = intTemp;
				}
			}

			sTemp = "";
			if ((true == m_App.m_DialogSettings.GetSetting("SearchAFDlg", "IndexDroplist3", ref sTemp)) && 
				(null != sTemp) && ("" != sTemp))
			{
				IndexDroplist3.Text = sTemp;
			}
			else
			{
				intTemp = IndexDroplist3.FindString(m_IndexDropList3DefaultChoice);
				if (-1 < intTemp)
				{
					IndexDroplist3.SelectedIndex = intTemp;
				}
			}

			sTemp = "";
			if ((true == m_App.m_DialogSettings.GetSetting("SearchAFDlg", "IndexDroplist4", ref sTemp)) && 
				(null != sTemp) && ("" != sTemp))
			{
				IndexDroplist4.Text = sTemp;
			}
			else
			{
				intTemp = IndexDroplist4.FindString(m_IndexDropList4DefaultChoice);
				if (-1 < intTemp)
				{
					IndexDroplist4.SelectedIndex = intTemp;
				}
			}

			sTemp = "";
			if ((true == m_App.m_DialogSettings.GetSetting("SearchAFDlg", "IndexDroplist5", ref sTemp)) && 
				(null != sTemp) && ("" != sTemp))
			{
				IndexDroplist5.Text = sTemp;
			}
			else
			{
				intTemp = IndexDroplist5.FindString(m_IndexDropList5DefaultChoice);
				if (-1 < intTemp)
				{
					IndexDroplist5.SelectedIndex = intTemp;
				}
			}

			// Operator lists have no fallback beyond the item 1 chosen above.
			sTemp = "";
			if ((true == m_App.m_DialogSettings.GetSetting("SearchAFDlg", "AndDroplist1", ref sTemp)) && 
				(null != sTemp) && ("" != sTemp))
			{
				AndDroplist1.Text = sTemp;
			}

			sTemp = "";
			if ((true == m_App.m_DialogSettings.GetSetting("SearchAFDlg", "AndDroplist2", ref sTemp)) && 
				(null != sTemp) && ("" != sTemp))
			{
				AndDroplist2.Text = sTemp;
			}

			sTemp = "";
			if ((true == m_App.m_DialogSettings.GetSetting("SearchAFDlg", "AndDroplist3", ref sTemp)) && 
				(null != sTemp) && ("" != sTemp))
			{
				AndDroplist3.Text = sTemp;
			}

			sTemp = "";
			if ((true == m_App.m_DialogSettings.GetSetting("SearchAFDlg", "AndDroplist4", ref sTemp)) && 
				(null != sTemp) && ("" != sTemp))
			{
				AndDroplist4.Text = sTemp;
			}

			// Retention is read before the see-ref boxes, because those two are restored only when
			// retention is on; otherwise they stay unchecked.
			RetainSearchCheckbox.Checked = false;
			bool bTemp = false;
		    if (m_App.m_DialogSettings.GetSetting("SearchAFDlg", "RetainSearch", ref bTemp))
			{
				RetainSearchCheckbox.Checked = bTemp;
			}

			bTemp = false;
			if (m_App.m_DialogSettings.GetSetting("SearchAFDlg", "ShowSeeRefsInResults", ref bTemp))
			{
				if (RetainSearchCheckbox.Checked)
				{					
					ShowSeeRefsInResults.Checked = bTemp;
				}
			}

			bTemp = false;
			if (m_App.m_DialogSettings.GetSetting("SearchAFDlg", "ShowSeeAlsoRefsInResults", ref bTemp))
			{
				if (RetainSearchCheckbox.Checked)
				{
					ShowSeeAlsoRefsInResults.Checked = bTemp;
				}
			}
		}

		/// <summary>
		/// Builds a list of index/term pairs, and the operators between pairs,
		/// for the keyword search area
		/// </summary>
		private bool BuildKeywordSearch()
		{
			// Counts the boxes that are non-blank after trimming, so m_QueryList can be sized
			// exactly, then fills its rows in box order. Box k+1 takes its operator from
			// AndDroplist k, whether or not box k was filled. Example: with only boxes 2 and 4
			// filled there are 2 rows: row 0 is IndexDroplist2's code, box 2's term and
			// AndDroplist1's operator; row 1 is IndexDroplist4's code, box 4's term and
			// AndDroplist3's operator.
			bool bReturn = true;
			int nQuerySlot = 0;
			int nQueryCount = 0;
			if (SearchComboBox1.Text.Trim() != "")
			{
				nQueryCount++;
			}
			if (SearchComboBox2.Text.Trim() != "")
			{
				nQueryCount++;
			}
			if (SearchComboBox3.Text.Trim() != "")
			{
				nQueryCount++;
			}
			if (SearchComboBox4.Text.Trim() != "")
			{
				nQueryCount++;
			}
			if (SearchComboBox5.Text.Trim() != "")
			{
				nQueryCount++;
			}
			
			// All boxes blank: the user is prompted and false is returned, so IDOK_Click vetoes
			// the close and m_QueryList keeps its earlier value.
			if (nQueryCount == 0)
			{
				string sPrompt;
				sPrompt = m_MessageStringsResourceMgr.GetString(@"WorldCatSearchNoQueryEntered", 
					AppDesktop.m_ci);
				MessageBox.Show(this, sPrompt, Client.app.AppName);
				bReturn = false;
			}
			else
			{
				// The nQueryCount > nQuerySlot tests below keep every write inside this array;
				// only a filled box 1 leaves column 2 null.
				m_QueryList = new string[nQueryCount, 3];

				// the first row has no preceding operator
				if ((SearchComboBox1.Text.Trim() != "") && (nQueryCount > nQuerySlot))
				{
					m_QueryList[nQuerySlot,0] = GetSearchLabel(IndexDroplist1, IndexLabels);
					m_QueryList[nQuerySlot,1] = SearchComboBox1.Text.Trim();
					m_QueryList[nQuerySlot,2] = null;
					nQuerySlot++;
				}
				if ((SearchComboBox2.Text.Trim() != "") && (nQueryCount > nQuerySlot))
				{
					m_QueryList[nQuerySlot,0] = GetSearchLabel(IndexDroplist2, IndexLabels);
					m_QueryList[nQuerySlot,1] = SearchComboBox2.Text.Trim();
					m_QueryList[nQuerySlot,2] = SearchCommon.GetOperatorLabel(OperatorLabels, AndDroplist1.Text);
					nQuerySlot++;
				}
				if ((SearchComboBox3.Text.Trim() != "") && (nQueryCount > nQuerySlot))
				{
					m_QueryList[nQuerySlot,0] = GetSearchLabel(IndexDroplist3, IndexLabels);
					m_QueryList[nQuerySlot,1] = SearchComboBox3.Text.Trim();
					m_QueryList[nQuerySlot,2] = SearchCommon.GetOperatorLabel(OperatorLabels, AndDroplist2.Text);
					nQuerySlot++;
				}
				if ((SearchComboBox4.Text.Trim() != "") && (nQueryCount > nQuerySlot))
				{
					m_QueryList[nQuerySlot,0] = GetSearchLabel(IndexDroplist4, IndexLabels);
					m_QueryList[nQuerySlot,1] = SearchComboBox4.Text.Trim();
					m_QueryList[nQuerySlot,2] = SearchCommon.GetOperatorLabel(OperatorLabels, AndDroplist3.Text);
					nQuerySlot++;
				}
				if ((SearchComboBox5.Text.Trim() != "") && (nQueryCount > nQuerySlot))
				{
					m_QueryList[nQuerySlot,0] = GetSearchLabel(IndexDroplist5, IndexLabels);
					m_QueryList[nQuerySlot,1] = SearchComboBox5.Text.Trim();
					m_QueryList[nQuerySlot,2] = SearchCommon.GetOperatorLabel(OperatorLabels, AndDroplist4.Text);
					nQuerySlot++;
				}
			}
			return bReturn;
		}


		/// <summary>
		/// Returns two char Index Label from command line full query, else empty string
		/// </summary>
		private string GetScanIndexLabel(string sFullQuery)
		{
			// Returns the two characters just before the first colon, so "scan pn:twain" gives
			// "pn"; with no colon it returns "".
			string sReturn = "";
			int nColon = sFullQuery.IndexOf(":");
			if (nColon > -1)
			{
				// first extract the two char identifier
				sReturn = sFullQuery.Substring(nColon-2,2);
			}

			// done
			return sReturn;
		}

		/// <summary>
		/// Converts scan labels to database specific labels for 'scan' of the index
		/// </summary>
		private string ConvertScanLabel(string sInLabel)
		{
			// Matching ignores case, but an unmatched label is returned in its original case
			// because sReturn is taken before lowering: "TO" gives "su", "Pn" stays "Pn". Typing
			// "su" browses "lc", not "su".
			string sReturn = sInLabel;
			sInLabel = sInLabel.ToLower();

			switch (sInLabel)
			{
				case "to":
				{
					sReturn = @"su"; // topical subject heading (LCSH)
					break;
				}
				
				case "go":
				{
					sReturn = @"ge"; // genre
					break;
				}
				
				case "sc":
				{
					sReturn = @"ju"; // FAST (same as Topics)
					break;
				}

				case "su":
				{
					sReturn = @"lc"; // LC classification
					break;
				}
			}

			return sReturn;
		}
		
		/// <summary>
		/// Processes the command line search
		/// </summary>
		private bool BuildCommandLineSearch()
		{
			// The whole query is lower-cased before any test; an empty box prompts the user and
			// returns false.
			bool bReturn = true;
			m_sCommandLineQuery = this.CommandLineSearchQueryComboBox.Text.ToLower();
			if (m_sCommandLineQuery == "")
			{
				string sPrompt;
				sPrompt = m_MessageStringsResourceMgr.GetString(@"AuthoritySearchNoQueryEntered", 
					AppDesktop.m_ci);
				MessageBox.Show(this, sPrompt, Client.app.AppName);
				bReturn = false;
			}
			else
			{
				// The text is non-empty here, so index 0 exists; a leading '[' is removed and the
				// rest trimmed.
				if (m_sCommandLineQuery[0] == '[')
				{
					m_sCommandLineQuery = m_sCommandLineQuery.Remove(0, 1);
					m_sCommandLineQuery = m_sCommandLineQuery.Trim();
				}
				m_bScanOnCommandLine = false;
				string sCheckIndex = @"sca ";
				string sCheckIndex2 = @"scan ";
				
				// Both prefixes end with a space, so a word such as "scanner" is not a scan.
				// Example: "scan pn:twain" has its colon at 7, so characters 5–6 ("pn") become
				// BrowseIndex and Remove(0, 8) leaves "twain"; "sca to:history" gives BrowseIndex
				// "su".
				if ((m_sCommandLineQuery.ToLower().StartsWith(sCheckIndex2)) || 
					(m_sCommandLineQuery.ToLower().StartsWith(sCheckIndex)))
				{
					// alphanumeric browse of specified database
					m_bScanOnCommandLine = true;
					// get database then remove 'scan........:'
					int nTemp = m_sCommandLineQuery.IndexOf(":");
					// The index code is the two characters right before the first colon, and
					// everything up to and including the colon is dropped.
					if (nTemp > -1)
					{
						m_sBrowseIndex = ConvertScanLabel(m_sCommandLineQuery.Substring(nTemp-2,2));
						m_sCommandLineQuery = m_sCommandLineQuery.Remove(0, nTemp+1);
						m_sCommandLineQuery = m_sCommandLineQuery.Trim();
					}
					else
					{
						// order of this query segment is wrong
						string sPrompt;
						// A scan prefix without a colon prompts the user and returns false, so the
						// dialog stays open.
						sPrompt = m_MessageStringsResourceMgr.GetString(@"AuthoritySearchNoColonOnScanLabel", 
							AppDesktop.m_ci);
						MessageBox.Show(this, sPrompt, Client.app.AppName);
						bReturn = false;
					}
				}
			}
			return bReturn;
		}

		/// <summary>
		/// Master query build function - invoked on 'OK' button
		/// </summary>
		private bool BuildQuery()
		{
			// Focus decides the mode. Pressing Enter fires OK through AcceptButton while focus
			// stays in the combo box. Clicking OK moves focus to the button, so the mode comes
			// from m_QueryType as set by the Leave handlers or loaded at start. Clearing the
			// command line text first means a keyword query leaves it empty.
			bool bReturn;
			m_sCommandLineQuery = "";
			if (this.CommandLineSearchQueryComboBox.Focused)
			{
				m_QueryType = ConnexionUISchema.queryType.commandLine;
				bReturn = BuildCommandLineSearch();
			}
			else if (this.SearchComboBox1.Focused || this.SearchComboBox2.Focused ||
				this.SearchComboBox3.Focused || this.SearchComboBox4.Focused ||
				this.SearchComboBox5.Focused)
			{
				// keyword - otherwise ties on last query type
				m_QueryType = ConnexionUISchema.queryType.keyword;
				bReturn = BuildKeywordSearch();
			}
			else
			{
				// Unknown mode values are handled like command line.
				switch (m_QueryType)
				{
					case ConnexionUISchema.queryType.commandLine:
					{
						bReturn = BuildCommandLineSearch();
						break;
					}

					case ConnexionUISchema.queryType.keyword:
					{
						bReturn = BuildKeywordSearch();
						break;
					}

					default:
					{
						bReturn = BuildCommandLineSearch();
						break;
					}
				}
			}

			// done
			return bReturn;
		}
		
		/// <summary>
		/// Helper function returns the internal label for the user-displayed Index
		/// </summary>
		private string GetSearchLabel(ComboBox myControl, string[,] myTable)
		{
			// Length/2 is the row count of the two-column table; for example, 24 names give Length
			// 48 and 24 rows. The search returns the code of the first row whose label equals the
			// list's text exactly, or "" if none does.
			string sReturn = "";
			bool bFound = false;
			int i;
			int nLen = (myTable.Length/2);
			for (i=0; i<nLen && !bFound; i++)
			{
				if (myTable[i,1] == myControl.Text)
				{
					sReturn = myTable[i,0];
					bFound = true;
				}
			}
			
			// done
			return sReturn;
		}

		#endregion
		
		#region Standard Windows form event handlers
		/// <summary>
		/// 'OK' button: build and validate query; save settings
		/// </summary>
		private void IDOK_Click(object sender, System.EventArgs e)
		{
			// On success, the chosen mode's boxes push their current text into their histories,
			// which are written straight away, and then all settings are saved. On failure the
			// flag makes SearchAFDlg_Closing cancel the close.
			if (BuildQuery())
			{
				switch (m_QueryType)
				{
					case ConnexionUISchema.queryType.commandLine:
					{
						// add to recent search list
						SearchCommon.AddQueryToRetainList(
							CommandLineSearchQueryComboBox, CommandLineSearchQueryComboBox.Text, 
							MaxQueriesInComboBox);
						// Writing right after the add keeps the saved history the same as the
						// box's list.
						SearchCommon.SerializeListOfQueries(m_App.m_DialogSettings, 
							CommandLineSearchQueryComboBox, @"SearchAFCommandLine", 
							MaxQueriesInComboBox);
						break;
					}
					
					case ConnexionUISchema.queryType.keyword:
					{
						// add to recent search list
						SearchCommon.AddQueryToRetainList(
							SearchComboBox1, SearchComboBox1.Text, 
							MaxQueriesInComboBox);
						SearchCommon.SerializeListOfQueries(m_App.m_DialogSettings, 
							SearchComboBox1, @"SearchAF1Queries", 
							MaxQueriesInComboBox);
						SearchCommon.AddQueryToRetainList(
							SearchComboBox2, SearchComboBox2.Text, 
							MaxQueriesInComboBox);
						SearchCommon.SerializeListOfQueries(m_App.m_DialogSettings, 
							SearchComboBox2, @"SearchAF2Queries", 
							MaxQueriesInComboBox);
						SearchCommon.AddQueryToRetainList(
							SearchComboBox3, SearchComboBox3.Text, 
							MaxQueriesInComboBox);
						SearchCommon.SerializeListOfQueries(m_App.m_DialogSettings, 
							SearchComboBox3, @"SearchAF3Queries", 
							MaxQueriesInComboBox);
						SearchCommon.AddQueryToRetainList(
							SearchComboBox4, SearchComboBox4.Text, 
							MaxQueriesInComboBox);
						SearchCommon.SerializeListOfQueries(m_App.m_DialogSettings, 
							SearchComboBox4, @"SearchAF4Queries", 
							MaxQueriesInComboBox);
						SearchCommon.AddQueryToRetainList(
							SearchComboBox5, SearchComboBox5.Text, 
							MaxQueriesInComboBox);
						SearchCommon.SerializeListOfQueries(m_App.m_DialogSettings, 
							SearchComboBox5, @"SearchAF5Queries", 
							MaxQueriesInComboBox);
						break;
					}
				}

				// store settings and close
				SaveSettings();
			}
			else
			{
				// prohibits exit of this window
				m_bCanClose = false;
			}
		}

		/// <summary>
		/// 'Clear search' button: Clears both command line and keyword search
		/// </summary>
		private void ClearSearchButton_Click(object sender, System.EventArgs e)
		{
			// Only the query texts and see-ref boxes are cleared; index and operator choices and
			// the retain box keep their values.
			CommandLineSearchQueryComboBox.Text = "";
			SearchComboBox1.Text = "";
			SearchComboBox2.Text = "";
			SearchComboBox3.Text = "";
			SearchComboBox4.Text = "";
			SearchComboBox5.Text = "";
			
			ShowSeeRefsInResults.Checked = false;
			ShowSeeAlsoRefsInResults.Checked = false;
			// Focusing box 1 fires its Enter handler, which bolds the keyword group and makes box
			// 1 the ALA target.
			SearchComboBox1.Focus();
		}

		/// <summary>
		/// Highlights the command line group box on focus
		/// </summary>
		private void CommandQueryComboBox_Enter(object sender, System.EventArgs e)
		{
			// The sender is remembered as the ALA insertion target before the group is
			// highlighted.
			m_ComboBoxFocus = (ComboBox) sender;
			SetCommandLineGroupActive();
		}

		/// <summary>
		/// Highlights the keyword group box on focus
		/// </summary>
		private void QueryComboBox_Enter(object sender, System.EventArgs e)
		{
			m_ComboBoxFocus = (ComboBox) sender;
			SetKeywordGroupActive();
		}

		/// <summary>
		/// Shows the keyword group box title in bold
		/// </summary>
		private void SetKeywordGroupActive()
		{
			// Swaps the two shared fonts; no new Font is created per focus change.
			KeywordGroupBox.Font = m_fGroupBoxActive;
			CommandLineSearchQueryGroupBox.Font = m_fGroupBoxDefault;
		}

		/// <summary>
		/// Shows the command line group box title in bold
		/// </summary>
		private void SetCommandLineGroupActive()
		{
			KeywordGroupBox.Font = m_fGroupBoxDefault;
			CommandLineSearchQueryGroupBox.Font = m_fGroupBoxActive;
		}

		/// <summary>
		/// Save the position in the combo box for injecting the ALA character 
		/// into the proper insertion point
		/// </summary>
		private void SetComboBoxInsertionPoint(object sender, System.EventArgs e)
		{
			// Wired to the SelectedIndexChanged, TextChanged and Click events of every query box,
			// so the caret is read again after each change; a click between characters 3 and 4
			// stores 3.
			m_nInsertionPoint = ((ComboBox) sender).SelectionStart;
		}

		/// <summary>
		/// Keyboard support
		/// </summary>
		private void ComboBox_KeyDown(object sender, 
			System.Windows.Forms.KeyEventArgs e)
		{
			// KeyDown fires before the key is applied, so this is the caret before the key; typed
			// text is caught again by TextChanged.
			m_nInsertionPoint = ((ComboBox) sender).SelectionStart;
		}

		/// <summary>
		/// Displays the ALA Filing Character Table
		/// </summary>
		private void ALAEntry_Click(object sender, System.EventArgs e)
		{
			// Passes the assembly location, the last entered query box, the stored caret position,
			// this dialog and the profile settings. The table is shown as a modal owned form, and
			// focus then returns to the target box.
			ALACharacterSelection myALACharacterSelection = new ALACharacterSelection(
				Assembly.GetExecutingAssembly().Location, 
				m_ComboBoxFocus, m_nInsertionPoint, this,
				AppDesktop.m_ProfileSettings);
			this.AddOwnedForm(myALACharacterSelection);
			myALACharacterSelection.ShowDialog();
			m_ComboBoxFocus.Focus();
		}

		/// <summary>
		/// Prohibits dialog close on error
		/// </summary>
		private void SearchAFDlg_Closing(object sender, 
			System.ComponentModel.CancelEventArgs e)
		{
			// The flag is reset before cancelling so that the next close attempt, such as Cancel,
			// goes through.
			if (false == m_bCanClose)
			{
				m_bCanClose = true;
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Implicit determination of the query type for call to BuildQuery() on 'OK' button
		/// </summary>
		private void CommandLineQueryLeave(object sender, System.EventArgs e)
		{
			// Only a non-empty box switches the mode; leaving an empty one keeps the current mode.
			// The text is not trimmed, so spaces count.
			if (CommandLineSearchQueryComboBox.Text != "")
			{
				m_QueryType = ConnexionUISchema.queryType.commandLine;
			}
		}

		/// <summary>
		/// Implicit determination of the query type for call to BuildQuery() on 'OK' button
		/// </summary>
		private void KeywordQueryLeave(object sender, System.EventArgs e)
		{
			// Also wired to the Leave events of the index and operator lists, so leaving any
			// keyword control while any term box has text selects keyword mode.
			if ((SearchComboBox1.Text != "") ||
				(SearchComboBox2.Text != "") ||
				(SearchComboBox3.Text != "") ||
				(SearchComboBox4.Text != "") ||
				(SearchComboBox5.Text != ""))
			{
				m_QueryType = ConnexionUISchema.queryType.keyword;
			}
		}

		/// <summary>
		/// Highlights the keyword group box on focus
		/// </summary>
		private void KeywordGroupBoxEntered(object sender, System.EventArgs e)
		{
			// The index and operator lists bold the keyword group but do not change
			// m_ComboBoxFocus, so the ALA target stays the last query box entered.
			SetKeywordGroupActive();
		}

		#endregion
	}
}
