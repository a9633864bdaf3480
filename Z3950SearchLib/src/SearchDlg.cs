// SearchDlg.cs
//

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Z3950SearchLib
{
	/// <summary>
	/// Summary description for SearchDlg.
	/// </summary>
	public class SearchDlg : System.Windows.Forms.Form
    {
        #region Data Members
        private System.ComponentModel.Container components = null;

        protected System.Windows.Forms.Button IDOK;
        protected System.Windows.Forms.Button IDHELP;
        protected System.Windows.Forms.Button IDCANCEL;
        private System.Windows.Forms.Panel panel2;
        protected System.Windows.Forms.Button CancelAndDisconnect;
        private System.Windows.Forms.Label RecordIDlNumberLabel;
        private System.Windows.Forms.ComboBox RecordIDcomboBox;

        /// <summary>
        /// Caps both the entries loaded from saved history and the growth of the list in
        /// AddQueryToRetainList.
        /// </summary>
        private const int MAX_SEARCH_ITEMS_SAVED = 10;

        private string m_sLocalRecordID;
        /// <summary>
        /// Pipe-separated history such as "A|B|C", most recent first; rebuilt from the combo items
        /// on OK.
        /// </summary>
        private string m_sSavedSearches;
        #endregion

        #region Properties
        public string LocalRecordID
        {
            get{ return m_sLocalRecordID; }

        }
        /// <summary>
        /// Lets the caller keep the history between dialog instances: pass it into the constructor
        /// or set it before Load, and read it back after OK.
        /// </summary>
        public string SavedSearches
        {
            get { return m_sSavedSearches; }
            set { m_sSavedSearches = value; }
        }
        #endregion

   		#region Initialize
		
		internal SearchDlg()
		{
			InitializeComponent();
		}

        /// <summary>
        /// The history string is only stored here; it is parsed into the combo box at Load.
        /// </summary>
        internal SearchDlg(string sPreviousSearches)
        {
            m_sSavedSearches = sPreviousSearches;
            InitializeComponent();
        }

        private void SearchDlg_Load(object sender, System.EventArgs e)
        {
            LoadSettings();
            EnableButtons();
        }

        /// <summary>
        /// Splits on '|', clears the combo and inserts at most 10 entries in their saved order, so
        /// "X|Y" gives items X then Y; an empty segment as in "A||B" becomes an empty item, and a
        /// null or empty history leaves the combo untouched.
        /// </summary>
        void LoadSettings()
        {
            if (!string.IsNullOrEmpty(m_sSavedSearches))
            {
                string[] aSearches = m_sSavedSearches.Split(new Char[] { '|' });
                if (aSearches != null && RecordIDcomboBox != null)
                {
                    RecordIDcomboBox.Items.Clear();
                    for (int i = 0; i < aSearches.GetLength(0) && i < MAX_SEARCH_ITEMS_SAVED; i++)
                        RecordIDcomboBox.Items.Insert(i, aSearches[i]);
                }
            }
        }
        #endregion

        #region UI Manipulation

        /// <summary>
        /// OK is enabled only while the combo text is non-empty; whitespace-only text still enables
        /// it, and the value is trimmed at OK.
        /// </summary>
        private void EnableButtons()
        {
            if (RecordIDcomboBox != null)
                if (RecordIDcomboBox.Text.Length > 0)
                    IDOK.Enabled = true;
                else
                    IDOK.Enabled = false;
        }
        #endregion

        #region Clent Help UI Event handling
        private void IDHELP_Click(object sender, System.EventArgs e)
        {
            // The form's Tag, "Z3950SearchDlg", is the context key passed to the help lookup.
            UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
        }

        private void SearchDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
            // Marking the event handled stops the help request from going on to parent controls;
            // this handler is attached to both the form and the Help button.
            hlpevent.Handled = true;
        }
        #endregion

        #region UI Event Handling

        /// <summary>
        /// Order matters: the trimmed ID is moved to the top of the history first, and only then is
        /// the history serialized, so the string saved for next time starts with this search.
        /// </summary>
        private void IDOK_Click(object sender, System.EventArgs e)
        {
            if (RecordIDcomboBox != null)
            {
                m_sLocalRecordID = RecordIDcomboBox.Text.Trim();

                AddQueryToRetainList(m_sLocalRecordID);

                // save searches off for future instances of this dialog
                m_sSavedSearches = "";
                for (int i = 0; i < RecordIDcomboBox.Items.Count; i++)
                {
                    if (m_sSavedSearches.Length > 0)
                        m_sSavedSearches += "|";

                    m_sSavedSearches += RecordIDcomboBox.Items[i]?.ToString();
                }
            }
        }

        /// <summary>
        /// Keeps a most-recent-first list: an empty list just gets the query, and a query equal to
        /// the first item changes nothing. Otherwise, below 10 items the last item is duplicated to
        /// grow the list, every item shifts down one and the query goes to slot 0; at 10 items the
        /// last is pushed out. For [A,B] and query C: [A,B,B], then [A,A,B], then [C,A,B]. A query
        /// matching a later item is not removed, so it can appear twice.
        /// </summary>
        internal void AddQueryToRetainList(string sQuery)
        {
            if (RecordIDcomboBox.Items.Count == 0)
                RecordIDcomboBox.Items.Add(sQuery);
            else if (sQuery != RecordIDcomboBox.Items[0].ToString())
            {
                if (RecordIDcomboBox.Items.Count < MAX_SEARCH_ITEMS_SAVED)
                    RecordIDcomboBox.Items.Insert(RecordIDcomboBox.Items.Count,
                        RecordIDcomboBox.Items[RecordIDcomboBox.Items.Count - 1]);

                for (int i = RecordIDcomboBox.Items.Count - 1; i > 0; i--)
                    RecordIDcomboBox.Items[i] = RecordIDcomboBox.Items[i - 1];

                RecordIDcomboBox.Items[0] = sQuery;
                // Selecting index 0 shows the query in the box and fires SelectedIndexChanged,
                // which re-runs EnableButtons.
                RecordIDcomboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The button's designer DialogResult is Cancel, but this handler overrides it with Abort,
        /// so the caller can tell cancel-and-disconnect apart from a plain Cancel.
        /// </summary>
        private void CancelAndDisconnect_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Abort;
        }

        /// <summary>
        /// Runs on every activation, so keyboard input always lands in the record ID box.
        /// </summary>
        private void SearchDlg_Activated(object sender, System.EventArgs e)
        {
            RecordIDcomboBox.Focus();
        }

        private void RecordIDcomboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            EnableButtons();
        }

        private void RecordIDcomboBox_TextChanged(object sender, System.EventArgs e)
        {
            EnableButtons();
        }
        #endregion

        #region UI Creation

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchDlg));
            this.IDOK = new System.Windows.Forms.Button();
            this.IDHELP = new System.Windows.Forms.Button();
            this.IDCANCEL = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.CancelAndDisconnect = new System.Windows.Forms.Button();
            this.RecordIDlNumberLabel = new System.Windows.Forms.Label();
            this.RecordIDcomboBox = new System.Windows.Forms.ComboBox();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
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
            // IDHELP
            // 
            this.IDHELP.AccessibleDescription = null;
            resources.ApplyResources(this.IDHELP, "IDHELP");
            this.IDHELP.BackgroundImage = null;
            this.IDHELP.Cursor = System.Windows.Forms.Cursors.Default;
            this.IDHELP.Font = null;
            this.IDHELP.Name = "IDHELP";
            this.IDHELP.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SearchDlg_HelpRequested);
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
            // panel2
            // 
            this.panel2.AccessibleDescription = null;
            this.panel2.AccessibleName = null;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackgroundImage = null;
            this.panel2.Controls.Add(this.CancelAndDisconnect);
            this.panel2.Controls.Add(this.IDOK);
            this.panel2.Controls.Add(this.IDCANCEL);
            this.panel2.Controls.Add(this.IDHELP);
            this.panel2.Font = null;
            this.panel2.Name = "panel2";
            // 
            // CancelAndDisconnect
            // 
            this.CancelAndDisconnect.AccessibleDescription = null;
            resources.ApplyResources(this.CancelAndDisconnect, "CancelAndDisconnect");
            this.CancelAndDisconnect.BackgroundImage = null;
            this.CancelAndDisconnect.Cursor = System.Windows.Forms.Cursors.Default;
            this.CancelAndDisconnect.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelAndDisconnect.Font = null;
            this.CancelAndDisconnect.Name = "CancelAndDisconnect";
            this.CancelAndDisconnect.Click += new System.EventHandler(this.CancelAndDisconnect_Click);
            // 
            // RecordIDlNumberLabel
            // 
            this.RecordIDlNumberLabel.AccessibleDescription = null;
            resources.ApplyResources(this.RecordIDlNumberLabel, "RecordIDlNumberLabel");
            this.RecordIDlNumberLabel.Font = null;
            this.RecordIDlNumberLabel.Name = "RecordIDlNumberLabel";
            // 
            // RecordIDcomboBox
            // 
            this.RecordIDcomboBox.AccessibleDescription = null;
            this.RecordIDcomboBox.AccessibleName = null;
            resources.ApplyResources(this.RecordIDcomboBox, "RecordIDcomboBox");
            this.RecordIDcomboBox.BackgroundImage = null;
            this.RecordIDcomboBox.Font = null;
            this.RecordIDcomboBox.Name = "RecordIDcomboBox";
            this.RecordIDcomboBox.SelectedIndexChanged += new System.EventHandler(this.RecordIDcomboBox_SelectedIndexChanged);
            this.RecordIDcomboBox.TextChanged += new System.EventHandler(this.RecordIDcomboBox_TextChanged);
            // 
            // SearchDlg
            // 
            this.AcceptButton = this.IDOK;
            this.AccessibleDescription = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackgroundImage = null;
            this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.RecordIDcomboBox);
            this.Controls.Add(this.RecordIDlNumberLabel);
            this.Controls.Add(this.panel2);
            this.Font = null;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Tag = "Z3950SearchDlg";
            this.Activated += new System.EventHandler(this.SearchDlg_Activated);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SearchDlg_HelpRequested);
            this.Load += new System.EventHandler(this.SearchDlg_Load);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        #endregion
    }
}
