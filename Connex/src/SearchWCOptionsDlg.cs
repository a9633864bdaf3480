/*
 * A modal dialog for choosing how keyword search results are displayed and whether the Scipio-only
 * option applies. The caller passes in the current values; on Load the combo is filled with
 * localized strings, the incoming choice is mapped to a combo index, and the checkbox is set. Any
 * user change to either control sets a changed flag that enables OK. On OK the control values are
 * copied back into the fields and all four settings are saved under the "SearchWorldCatDlg"
 * section, while the two properties expose the results to the caller.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using OptionsLib;
using ConnexionUISchema;
using UtilityLib;

namespace Connex
{
    /// <summary>
    /// Summary description for SearchWCOptionsDlg.
    /// </summary>
    internal class SearchWCOptionsDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Static, so every instance shares these; each Load replaces them.
        /// </summary>
        private static System.Globalization.CultureInfo m_ci;                        // culture info
        private static System.Resources.ResourceManager m_DialogResourceMgr;         // dialog resource manager
        private static System.Resources.ResourceManager m_MessageStringsResourceMgr; // message strings resource manager

        private AppDesktop                               m_App;                      // working application

        /// <summary>
        /// Holds the constructor value until PullValues overwrites it on OK.
        /// </summary>
        private AppDesktop.WCSearchResultListType
                                                         m_eSearchResultsChoice;
        /// <summary>
        /// No control edits this or m_bIncludeIRIndexes; both are saved exactly as received.
        /// </summary>
        private bool                                     m_bDisplayIROnSingleHit;
        private bool                                     m_bIncludeIRIndexes;
        private bool                                     m_bScipioOnly;

        /// <summary>
        /// Set by Dialog_Changed, cleared at the end of Load, and read by EnableButtons.
        /// </summary>
        private bool                                     m_bDialogChanged;           // dialog changed flag

        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.Button IDOK;
        protected System.Windows.Forms.Button IDHELP;
        protected System.Windows.Forms.Button IDCANCEL;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox ScipioOnlyCheckbox;
        private System.Windows.Forms.ComboBox DisplaySearchResultsCombo;
        private System.Windows.Forms.Label label1;

        #region Lifetime
        /// <summary>
        /// Only stores the values; the controls are filled in Load, because the resource managers
        /// used for the combo text are created there.
        /// </summary>
        internal SearchWCOptionsDlg(AppDesktop app,
                                    AppDesktop.WCSearchResultListType eSearchResultsChoice,
                                    bool bDisplayIROnSingleHit,
                                    bool bIncludeIRIndexes,
                                    bool bScipioOnly)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            m_App = app;
            m_eSearchResultsChoice = eSearchResultsChoice;
            m_bDisplayIROnSingleHit = bDisplayIROnSingleHit;
            m_bIncludeIRIndexes = bIncludeIRIndexes;
            m_bScipioOnly = bScipioOnly;
        }
        #endregion

        #region EventDispatch
        private void SearchWCOptionsDlg_Load(object sender, System.EventArgs e)
        {
            // The resource managers must exist before LoadDisplaySearchResultsCombo reads its
            // strings from them.
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
            m_ci = AppDesktop.m_ci;
            m_DialogResourceMgr = new System.Resources.ResourceManager("Connex.DialogStrings", assembly);
            m_MessageStringsResourceMgr = new System.Resources.ResourceManager("Connex.MessageStrings", assembly);

            // Items are added in a fixed order (0 system default, 1 brief, 2 truncated, 3 full
            // record) that this switch and PullValues both rely on. For example, eTruncatedList
            // selects index 2, and index 2 maps back to eTruncatedList.
            LoadDisplaySearchResultsCombo();
            switch(m_eSearchResultsChoice)
            {
            case AppDesktop.WCSearchResultListType.eSystemDefaultList:
                DisplaySearchResultsCombo.SelectedIndex = 0;
                break;
            case AppDesktop.WCSearchResultListType.eBriefList:
                DisplaySearchResultsCombo.SelectedIndex = 1;
                break;
            case AppDesktop.WCSearchResultListType.eTruncatedList:
                DisplaySearchResultsCombo.SelectedIndex = 2;
                break;
            case AppDesktop.WCSearchResultListType.eFullRecord:
                DisplaySearchResultsCombo.SelectedIndex = 3;
                break;
            // Any unlisted enum value falls back to the system default entry.
            default:
                DisplaySearchResultsCombo.SelectedIndex = 0;
                break;
            }

            // Setting SelectedIndex above and Checked here raises Dialog_Changed, so the flag is
            // already true at this point.
            ScipioOnlyCheckbox.Checked = m_bScipioOnly;

            // When SCIPIO is disabled the checkbox is forced off and hidden, so ScipioOnly returns
            // false whatever value was passed in.
            if (m_App.m_Options.DisableSCIPIO) {
                ScipioOnlyCheckbox.Checked = false;
                ScipioOnlyCheckbox.Enabled = false;
                ScipioOnlyCheckbox.Visible = false;
            }

            this.ActiveControl = DisplaySearchResultsCombo;
            DisplaySearchResultsCombo.Focus();

            // Clears the flag raised by the setup above, so OK stays disabled until the user
            // changes something.
            m_bDialogChanged = false;
            EnableButtons();
        }

        private void LoadDisplaySearchResultsCombo()
        {
            string strSystemDefaultList = m_DialogResourceMgr.GetString("SystemDefaultList", m_ci);
            string strBriefList = m_DialogResourceMgr.GetString("BriefList", m_ci);
            string strTruncatedList = m_DialogResourceMgr.GetString("TruncatedList", m_ci);
            string strFullRecord = m_DialogResourceMgr.GetString("FullRecord", m_ci);

            DisplaySearchResultsCombo.Items.Add(strSystemDefaultList);
            DisplaySearchResultsCombo.Items.Add(strBriefList);
            DisplaySearchResultsCombo.Items.Add(strTruncatedList);
            DisplaySearchResultsCombo.Items.Add(strFullRecord);
        }
        #endregion

        #region AttributesPropertiesAccessors
        /// <summary>
        /// Updated only on OK; after Cancel it still returns the constructor value.
        /// </summary>
        public AppDesktop.WCSearchResultListType SearchResultsChoice { get { return(m_eSearchResultsChoice); } }
        /// <summary>
        /// Reads the checkbox directly, so it reports the control's current state even after
        /// Cancel.
        /// </summary>
        public bool ScipioOnly { get { return(ScipioOnlyCheckbox.Checked); } }
        #endregion

        #region Utilities
        /// <summary>
        /// OK is enabled only once a control has changed since Load.
        /// </summary>
        private void EnableButtons()
        {
            if(m_bDialogChanged)
                IDOK.Enabled = true;
            else
                IDOK.Enabled = false;
        }
        #endregion

        #region Event Dispatch
        /// <summary>
        /// Shared handler for the combo's SelectedIndexChanged and the checkbox's CheckedChanged.
        /// </summary>
        private void Dialog_Changed(object sender, System.EventArgs e)
        {
            m_bDialogChanged = true;
            EnableButtons();
        }


        private void IDHELP_Click(object sender, System.EventArgs e)
        {
            // The form's Tag, set to "SearchWCOptionsDlg" in InitializeComponent, serves as the
            // help context key.
            ClientHelp.ShowContextHelp(this, this.Tag.ToString());
        }

        private void SearchWCOptionsDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            ClientHelp.ShowContextHelp(this, this.Tag.ToString());
            // Marking the event handled stops further processing of the F1 help request.
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Reverses the mapping in Load; a SelectedIndex of -1 (nothing selected) falls to the
        /// system default.
        /// </summary>
        private void PullValues()
        {
            m_bScipioOnly = ScipioOnlyCheckbox.Checked;

            switch(this.DisplaySearchResultsCombo.SelectedIndex)
            {
            case 0:
                m_eSearchResultsChoice = AppDesktop.WCSearchResultListType.eSystemDefaultList;
                break;
            case 1:
                m_eSearchResultsChoice = AppDesktop.WCSearchResultListType.eBriefList;
                break;
            case 2:
                m_eSearchResultsChoice = AppDesktop.WCSearchResultListType.eTruncatedList;
                break;
            case 3:
                m_eSearchResultsChoice = AppDesktop.WCSearchResultListType.eFullRecord;
                break;
            default:
                m_eSearchResultsChoice = AppDesktop.WCSearchResultListType.eSystemDefaultList;
                break;
            }
        }

        private void SaveSettings()
        {
            // The enum is stored as its integer value.
            m_App.m_DialogSettings.SaveSetting("SearchWorldCatDlg", "KeywordSearchResultsChoice", (int)m_eSearchResultsChoice);
            m_App.m_DialogSettings.SaveSetting("SearchWorldCatDlg", "DisplayIROnSingleHit", m_bDisplayIROnSingleHit);
            m_App.m_DialogSettings.SaveSetting("SearchWorldCatDlg", "IncludeIRIndexes", m_bIncludeIRIndexes);
            m_App.m_DialogSettings.SaveSetting("SearchWorldCatDlg", "ScipioOnly", m_bScipioOnly);
        }

        /// <summary>
        /// PullValues must run first so SaveSettings writes the user's choices. The button's
        /// DialogResult of OK then closes the dialog.
        /// </summary>
        private void IDOK_Click(object sender, System.EventArgs e)
        {
            PullValues();
            SaveSettings();
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // When disposing is false, only the base class cleanup runs and the component
            // container is left alone.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchWCOptionsDlg));
            this.IDOK = new System.Windows.Forms.Button();
            this.IDHELP = new System.Windows.Forms.Button();
            this.IDCANCEL = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ScipioOnlyCheckbox = new System.Windows.Forms.CheckBox();
            this.DisplaySearchResultsCombo = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // IDOK
            // 
            resources.ApplyResources(this.IDOK, "IDOK");
            this.IDOK.Cursor = System.Windows.Forms.Cursors.Default;
            this.IDOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.IDOK.Name = "IDOK";
            this.IDOK.Click += new System.EventHandler(this.IDOK_Click);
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
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.IDOK);
            this.panel2.Controls.Add(this.IDCANCEL);
            this.panel2.Controls.Add(this.IDHELP);
            this.panel2.Name = "panel2";
            // 
            // ScipioOnlyCheckbox
            // 
            resources.ApplyResources(this.ScipioOnlyCheckbox, "ScipioOnlyCheckbox");
            this.ScipioOnlyCheckbox.Name = "ScipioOnlyCheckbox";
            this.ScipioOnlyCheckbox.UseVisualStyleBackColor = true;
            this.ScipioOnlyCheckbox.CheckedChanged += new System.EventHandler(this.Dialog_Changed);
            // 
            // DisplaySearchResultsCombo
            // 
            this.DisplaySearchResultsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DisplaySearchResultsCombo.FormattingEnabled = true;
            resources.ApplyResources(this.DisplaySearchResultsCombo, "DisplaySearchResultsCombo");
            this.DisplaySearchResultsCombo.Name = "DisplaySearchResultsCombo";
            this.DisplaySearchResultsCombo.SelectedIndexChanged += new System.EventHandler(this.Dialog_Changed);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // SearchWCOptionsDlg
            // 
            this.AcceptButton = this.IDOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.DisplaySearchResultsCombo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ScipioOnlyCheckbox);
            this.Controls.Add(this.panel2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchWCOptionsDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Tag = "SearchWCOptionsDlg";
            this.Load += new System.EventHandler(this.SearchWCOptionsDlg_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SearchWCOptionsDlg_HelpRequested);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
