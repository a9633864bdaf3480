/*
 * Collects a search string, an optional replacement and three options (match case, whole word,
 * search up), and hands them to the parent AppDesktop, which does the find, replace and
 * replace-all work on its active record. Each action button rebuilds a RichTextBoxFinds flag set
 * from the check boxes, calls the parent, then shows a localized completion message if AppDesktop
 * has both a message resource manager and a culture set. Values passed to the constructor are
 * applied only when the form loads. The character-picker button inserts into whichever text box
 * last gained focus, and closing the dialog tells the parent to reset its find/replace state.
 */
namespace Connex
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Reflection;
	using System.Resources;
    using UtilityLib;

	internal class FindReplaceDlg : System.Windows.Forms.Form
	{

        private System.Windows.Forms.Label FindWhat;
        private System.Windows.Forms.Label ReplaceWith;
        private System.Windows.Forms.CheckBox MatchCase;
        private System.Windows.Forms.CheckBox WholeWord;
        private System.Windows.Forms.CheckBox SearchUp;
        private System.Windows.Forms.Button FindNext;
        private System.Windows.Forms.Button Replace;
        private System.Windows.Forms.Button ReplaceAll;
		/// <summary>
		/// Reset to None at the start of every button click, so options from an earlier click never
		/// carry over.
		/// </summary>
		private System.Windows.Forms.RichTextBoxFinds m_eFindSpec;
		private AppDesktop m_ParentForm;
		/// <summary>
		/// Held until OnLoadDlg copies them into the text boxes; a null value leaves that box
		/// empty.
		/// </summary>
		private string m_sPreviousSearch;
		private string m_sPreviousReplace;
		private bool m_bMatchCase;
		private bool m_bWholeWord;
		private bool m_bSearchUp;
        /// <summary>
        /// Set by the Enter handlers of the find and replace boxes and used as the target of the
        /// character picker; it stays null until one of those boxes gains focus.
        /// </summary>
        private MarcTextBoxBase TextBoxFocus;
        private System.Windows.Forms.Button IDHELP;
        private System.Windows.Forms.Button ALAEntry;
        private MarcTextBoxBase TextBoxFind;
        private MarcTextBoxBase TextBoxReplace;
        private System.Windows.Forms.Button IDCANCEL;
        private System.Windows.Forms.Panel ButtonPanel;
        private System.Windows.Forms.Panel RadioPanel;
		private System.ComponentModel.Container components;// Required designer variable.
		/// <summary>
		/// A value of -1 means no count has been supplied; any other value makes the completion
		/// messages use the formatted RecordReplaceComplete text.
		/// </summary>
		private int m_ReplaceCount = -1;


		/// <summary>
		/// The stored strings and flags take effect in OnLoadDlg, which first clears both boxes and
		/// then applies these values.
		/// </summary>
		public FindReplaceDlg(AppDesktop parentForm, string sPreviousSearch, string sPreviousReplace, bool bCase, bool bWord, bool bUp )
		{
            InitializeComponent();
			this.m_ParentForm = parentForm;
			this.m_sPreviousSearch = sPreviousSearch;
			this.m_sPreviousReplace = sPreviousReplace;
			this.m_bMatchCase = bCase;
			this.m_bWholeWord = bWord;
			this.m_bSearchUp = bUp;
		}

		/// <summary>
		/// Leaves m_ParentForm null, so the Find Next, Replace and Replace All handlers do nothing
		/// until SetParent is called.
		/// </summary>
		public FindReplaceDlg()
		{
            InitializeComponent();
		}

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

		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindReplaceDlg));
            this.FindWhat = new System.Windows.Forms.Label();
            this.ReplaceWith = new System.Windows.Forms.Label();
            this.TextBoxFind = new UtilityLib.MarcTextBoxBase();
            this.TextBoxReplace = new UtilityLib.MarcTextBoxBase();
            this.MatchCase = new System.Windows.Forms.CheckBox();
            this.WholeWord = new System.Windows.Forms.CheckBox();
            this.SearchUp = new System.Windows.Forms.CheckBox();
            this.FindNext = new System.Windows.Forms.Button();
            this.Replace = new System.Windows.Forms.Button();
            this.ReplaceAll = new System.Windows.Forms.Button();
            this.ALAEntry = new System.Windows.Forms.Button();
            this.IDCANCEL = new System.Windows.Forms.Button();
            this.IDHELP = new System.Windows.Forms.Button();
            this.ButtonPanel = new System.Windows.Forms.Panel();
            this.RadioPanel = new System.Windows.Forms.Panel();
            this.ButtonPanel.SuspendLayout();
            this.RadioPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // FindWhat
            // 
            resources.ApplyResources(this.FindWhat, "FindWhat");
            this.FindWhat.Name = "FindWhat";
            // 
            // ReplaceWith
            // 
            resources.ApplyResources(this.ReplaceWith, "ReplaceWith");
            this.ReplaceWith.Name = "ReplaceWith";
            // 
            // TextBoxFind
            // 
            resources.ApplyResources(this.TextBoxFind, "TextBoxFind");
            this.TextBoxFind.Name = "TextBoxFind";
            this.TextBoxFind.TextChanged += new System.EventHandler(this.OnTextChanged_Find);
            this.TextBoxFind.Enter += new System.EventHandler(this.OnFindWhatEnter);
            // 
            // TextBoxReplace
            // 
            resources.ApplyResources(this.TextBoxReplace, "TextBoxReplace");
            this.TextBoxReplace.Name = "TextBoxReplace";
            this.TextBoxReplace.Enter += new System.EventHandler(this.OnReplaceWithEnter);
            // 
            // MatchCase
            // 
            resources.ApplyResources(this.MatchCase, "MatchCase");
            this.MatchCase.Name = "MatchCase";
            // 
            // WholeWord
            // 
            resources.ApplyResources(this.WholeWord, "WholeWord");
            this.WholeWord.Name = "WholeWord";
            // 
            // SearchUp
            // 
            resources.ApplyResources(this.SearchUp, "SearchUp");
            this.SearchUp.Name = "SearchUp";
            // 
            // FindNext
            // 
            resources.ApplyResources(this.FindNext, "FindNext");
            this.FindNext.Name = "FindNext";
            this.FindNext.Click += new System.EventHandler(this.OnFindNext_Click);
            // 
            // Replace
            // 
            resources.ApplyResources(this.Replace, "Replace");
            this.Replace.Name = "Replace";
            this.Replace.Click += new System.EventHandler(this.OnReplace_Click);
            // 
            // ReplaceAll
            // 
            resources.ApplyResources(this.ReplaceAll, "ReplaceAll");
            this.ReplaceAll.Name = "ReplaceAll";
            this.ReplaceAll.Click += new System.EventHandler(this.OnReplaceAll_Click);
            // 
            // ALAEntry
            // 
            resources.ApplyResources(this.ALAEntry, "ALAEntry");
            this.ALAEntry.Name = "ALAEntry";
            this.ALAEntry.Click += new System.EventHandler(this.OnALAEntry_Click);
            // 
            // IDCANCEL
            // 
            resources.ApplyResources(this.IDCANCEL, "IDCANCEL");
            this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.IDCANCEL.Name = "IDCANCEL";
            this.IDCANCEL.Click += new System.EventHandler(this.OnClose_Click);
            // 
            // IDHELP
            // 
            resources.ApplyResources(this.IDHELP, "IDHELP");
            this.IDHELP.Name = "IDHELP";
            this.IDHELP.Click += new System.EventHandler(this.IDHELP_Click);
            // 
            // ButtonPanel
            // 
            resources.ApplyResources(this.ButtonPanel, "ButtonPanel");
            this.ButtonPanel.Controls.Add(this.IDHELP);
            this.ButtonPanel.Controls.Add(this.IDCANCEL);
            this.ButtonPanel.Controls.Add(this.ALAEntry);
            this.ButtonPanel.Controls.Add(this.ReplaceAll);
            this.ButtonPanel.Controls.Add(this.Replace);
            this.ButtonPanel.Controls.Add(this.FindNext);
            this.ButtonPanel.Name = "ButtonPanel";
            this.ButtonPanel.TabStop = true;
            // 
            // RadioPanel
            // 
            resources.ApplyResources(this.RadioPanel, "RadioPanel");
            this.RadioPanel.Controls.Add(this.SearchUp);
            this.RadioPanel.Controls.Add(this.WholeWord);
            this.RadioPanel.Controls.Add(this.MatchCase);
            this.RadioPanel.Name = "RadioPanel";
            // 
            // FindReplaceDlg
            // 
            this.AcceptButton = this.FindNext;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.TextBoxReplace);
            this.Controls.Add(this.TextBoxFind);
            this.Controls.Add(this.ReplaceWith);
            this.Controls.Add(this.FindWhat);
            this.Controls.Add(this.ButtonPanel);
            this.Controls.Add(this.RadioPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FindReplaceDlg";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Tag = "FindReplaceDlg";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FindReplaceDlg_Closing);
            this.Closed += new System.EventHandler(this.FindReplaceDlg_Closed);
            this.Load += new System.EventHandler(this.OnLoadDlg);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(FindReplaceDlg_HelpRequested);
            this.ButtonPanel.ResumeLayout(false);
            this.RadioPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		/// <summary>
		/// Sets the parent for this dialog.
		/// </summary>
		/// <param name="parentForm">Parent form</param>
		public void SetParent(AppDesktop parentForm)
		{
			this.m_ParentForm = parentForm;
		}

        public bool MatchCaseChecked
        {
            get { return MatchCase.Checked; }
        }

		/// <summary>
		/// Write-only. The Replace and Replace All messages format this stored value, not the count
		/// that ActiveRecordReplaceAll returns.
		/// </summary>
		public int ReplaceCount
		{
			set { this.m_ReplaceCount = value; }
		}

		public bool WholeWordChecked
		{
            get { return WholeWord.Checked; }
		}

		public bool SearchUpChecked
		{
            get { return SearchUp.Checked; }
		}

		public string CurrentSearchString
		{
            get { return TextBoxFind.Text; }
		}

		public string CurrentReplaceString
		{
            get { return TextBoxReplace.Text; }
        }

        /// <summary>
        /// The flags combine per check box. For example, Match case plus Search up gives MatchCase
        /// | Reverse. A false result from the parent is taken as no further match and reports
        /// RecordSearchComplete. Focus then returns to the dialog so the user can search again.
        /// </summary>
        private void OnFindNext_Click(object sender, System.EventArgs e)
        {
            if (m_ParentForm != null)
            {
                m_eFindSpec = RichTextBoxFinds.None;

                if (MatchCase.Checked == true)
                    m_eFindSpec |= RichTextBoxFinds.MatchCase;

                if (WholeWord.Checked == true)
                    m_eFindSpec |= RichTextBoxFinds.WholeWord;

                if (SearchUp.Checked == true)
                    m_eFindSpec |= RichTextBoxFinds.Reverse;

                if (m_ParentForm.ActiveRecordFindNext(TextBoxFind.Text, m_eFindSpec) == false)
                {
                    if (AppDesktop.m_MessageResourceMgr != null && AppDesktop.m_ci != null)
                    {
                        string str = AppDesktop.m_MessageResourceMgr.GetString("RecordSearchComplete", AppDesktop.m_ci);
                        string caption2 = AppDesktop.m_MessageResourceMgr.GetString("FindReplace", AppDesktop.m_ci);
                        MessageBox.Show(this, str, caption2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                this.Focus();
            }
        }

        private void OnReplace_Click(object sender, System.EventArgs e)
        {
            if (m_ParentForm != null)
            {
                m_eFindSpec = RichTextBoxFinds.None;

                if (MatchCase.Checked == true)
                    m_eFindSpec |= RichTextBoxFinds.MatchCase;

                if (WholeWord.Checked == true)
                    m_eFindSpec |= RichTextBoxFinds.WholeWord;

                if (SearchUp.Checked == true)
                    m_eFindSpec |= RichTextBoxFinds.Reverse;

                // On a false result, String.Format inserts m_ReplaceCount into the resource text.
                // For example, a count of 3 fills its placeholder with 3. Without a count, the
                // plain search-complete text is shown instead.
                if (m_ParentForm.ActiveRecordReplaceSelected(TextBoxFind.Text, m_eFindSpec, TextBoxReplace.Text) == false)
                {
                    if (AppDesktop.m_MessageResourceMgr != null && AppDesktop.m_ci != null)
                    {
                        string str;
                        if (m_ReplaceCount != -1)
                        {
                            str = AppDesktop.m_MessageResourceMgr.GetString("RecordReplaceComplete", AppDesktop.m_ci);
                            str = String.Format(str, m_ReplaceCount);
                        }
                        else
                        {
                            str = AppDesktop.m_MessageResourceMgr.GetString("RecordSearchComplete", AppDesktop.m_ci);
                        }
						string caption2 = AppDesktop.m_MessageResourceMgr.GetString("FindReplace", AppDesktop.m_ci);
                        MessageBox.Show(this, str, caption2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                this.Focus();
            }
        }

        private void OnClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void OnReplaceAll_Click(object sender, System.EventArgs e)
        {
            if (m_ParentForm != null)
            {
                m_eFindSpec = RichTextBoxFinds.None;

                if (MatchCase.Checked == true)
                    m_eFindSpec |= RichTextBoxFinds.MatchCase;

                if (WholeWord.Checked == true)
                    m_eFindSpec |= RichTextBoxFinds.WholeWord;

                if (SearchUp.Checked == true)
                    m_eFindSpec |= RichTextBoxFinds.Reverse;

                int count = m_ParentForm.ActiveRecordReplaceAll(TextBoxFind.Text, TextBoxReplace.Text, m_eFindSpec);
                // Only a non-negative result shows a message. A negative result returns silently
                // apart from refocusing the dialog.
                if (count >= 0)
                {
                    if (AppDesktop.m_MessageResourceMgr != null && AppDesktop.m_ci != null)
                    {
						string str = null;
						if (m_ReplaceCount != -1)
						{
							str = AppDesktop.m_MessageResourceMgr.GetString("RecordReplaceComplete", AppDesktop.m_ci);
							str = String.Format(str, m_ReplaceCount);
						}
						else
						{
							str = AppDesktop.m_MessageResourceMgr.GetString("RecordSearchComplete", AppDesktop.m_ci);
						}
						string caption2 = AppDesktop.m_MessageResourceMgr.GetString("FindReplace", AppDesktop.m_ci);
                        MessageBox.Show(this, str, caption2, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                this.Focus();
            }
        }

        private void OnLoadDlg(object sender, System.EventArgs e)
        {
            TextBoxReplace.Text = "";
            TextBoxFind.Text = "";
            // The record font size is truncated to an int and capped at 15. For example, 18.5
            // becomes 18 and then 15, while 10.75 becomes 10.
            int nFontSize = (int)m_ParentForm.m_Options.RecFontSize;
            if (nFontSize > 15)
            {
                nFontSize = 15;
            }
            TextBoxFind.Font = new Font(m_ParentForm.m_Options.RecFontName, nFontSize);
            TextBoxReplace.Font = TextBoxFind.Font;
            // The buttons start disabled. Assigning a non-empty previous search below raises
            // TextChanged, and that handler re-enables them.
            FindNext.Enabled = false;
            Replace.Enabled = false;
            ReplaceAll.Enabled = false;
            TextBoxFind.Focus();
            this.ActiveControl = TextBoxFind;

            if (m_sPreviousSearch != null)
            {
                TextBoxFind.Text = m_sPreviousSearch;
                // Selecting the restored text lets the first keystroke replace it.
                TextBoxFind.SelectAll();
            }
            if (m_sPreviousReplace != null)
            {
                TextBoxReplace.Text = m_sPreviousReplace;
            }
            MatchCase.Checked = m_bMatchCase;
            WholeWord.Checked = m_bWholeWord;
            SearchUp.Checked = m_bSearchUp;
        }


        
        /// <summary>
        /// All three action buttons follow one rule: enabled exactly when the find box holds at
        /// least one character. The replace box's content does not affect them.
        /// </summary>
        private void OnTextChanged_Find(object sender, System.EventArgs e)
        {
            if (TextBoxFind.Text.Length > 0)
            {
                FindNext.Enabled = true;
                Replace.Enabled = true;
                ReplaceAll.Enabled = true;
            }
            else
            {
                FindNext.Enabled = false;
                Replace.Enabled = false;
                ReplaceAll.Enabled = false;
            }
        }
        
        private void OnALAEntry_Click(object sender, System.EventArgs e)
        {
            // The picker receives the executing assembly's path, the last-focused text box, this
            // dialog and the shared profile settings. AddOwnedForm keeps the picker tied to this
            // dialog. ShowDialog blocks until the picker closes, and focus then goes back to the
            // target box.
            ALACharacterSelection ALA = new ALACharacterSelection(System.Reflection.Assembly.GetExecutingAssembly().Location, TextBoxFocus, this, AppDesktop.m_ProfileSettings);
            AddOwnedForm(ALA);
            ALA.ShowDialog();
            TextBoxFocus.Focus();
        }

        private void FindReplaceDlg_Closed(object sender, System.EventArgs e)
        {
            // Runs after every close, whether it comes from the Close button or the window frame,
            // so the parent's reset always follows the dialog's lifetime.
            m_ParentForm.ResetFindReplace();
        }


        private void OnFindWhatEnter(object sender, EventArgs e)
        {
            // The cast holds because only the two MarcTextBoxBase boxes are wired to this handler.
            // Selecting all makes a following picker insertion or typing replace the box's
            // contents.
            TextBoxFocus = (MarcTextBoxBase)sender;
            TextBoxFocus.SelectAll();            
        }

        private void OnReplaceWithEnter(object sender, EventArgs e)
        {
            // Mirrors OnFindWhatEnter so the picker can target the replace box as well.
            TextBoxFocus = (MarcTextBoxBase)sender;
            TextBoxFocus.SelectAll();            

        }

        private void IDHELP_Click(object sender, EventArgs e)
        {
            // The help topic key is the form's Tag, set to "FindReplaceDlg" in
            // InitializeComponent.
            UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
        }

        private void FindReplaceDlg_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());

            // Marking the event handled stops the help request from going on to the parent.
            hlpevent.Handled = true;
        }

        private void FindReplaceDlg_Closing(object sender, CancelEventArgs e)
        {

        }
    }

}
