/*
 * Asks the user what to do about a record being saved and reports the choice through two flags.
 * The OK and Resave buttons both close the dialog with DialogResult.OK, so callers read
 * DeleteClicked and ResaveClicked after ShowDialog to tell them apart. Cancel closes the dialog
 * without setting either flag. On Load, when the save is not to a local file, the title and label
 * switch to online wording from the Connex.DialogStrings resources.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;
using System.Reflection;
using System.Resources;
using System.Globalization;
using UtilityLib;
using DataLib;
using LabelEditorLib;

namespace Connex
{
    /// <summary>
    /// Summary description for SaveRecordPromptDlg.
    /// </summary>
    internal class SaveRecordPromptDlg : System.Windows.Forms.Form
	{
        /// <summary>
        /// Static, so every instance shares it; each constructor call overwrites it with
        /// AppDesktop.m_ci before Load looks up strings with it.
        /// </summary>
        private static CultureInfo CI;
        private static ResourceManager m_DialogResourceMgr;
        private AppDesktop m_App;
        private bool m_bDeleteClicked;
		private bool m_bResaveClicked;


		protected System.Windows.Forms.Button IDCANCEL;
		protected System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Defaults to true, which keeps the designer resource text; the constructor argument
        /// decides whether Load swaps in the online strings.
        /// </summary>
        private bool m_bSaveToLocalFile = true;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
		protected System.Windows.Forms.Button ResaveButton;
		private System.Windows.Forms.Label label1;






		public SaveRecordPromptDlg(AppDesktop app, bool bSaveToLocalFile)
        {
			// Required for Windows Form Designer support
			InitializeComponent();
            m_App = app;
            m_bSaveToLocalFile = bSaveToLocalFile;
            CI = AppDesktop.m_ci;
		}


        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof (SaveRecordPromptDlg));
			this.ResaveButton = new System.Windows.Forms.Button();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.IDOK = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ResaveButton
			// 
			resources.ApplyResources(this.ResaveButton, "ResaveButton");
			this.ResaveButton.Cursor = System.Windows.Forms.Cursors.Default;
			this.ResaveButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ResaveButton.Name = "ResaveButton";
			this.ResaveButton.Click += new System.EventHandler(this.ResaveButton_Click);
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
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.ResaveButton);
			this.panel1.Controls.Add(this.IDOK);
			this.panel1.Controls.Add(this.IDCANCEL);
			this.panel1.Name = "panel1";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// SaveRecordPromptDlg
			// 
			this.AcceptButton = this.IDOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.IDCANCEL;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SaveRecordPromptDlg";
			this.ShowInTaskbar = false;
			this.Tag = "SaveRecordPromptDlg";
			this.Load += new System.EventHandler(this.SaveRecordPromptDlg_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SaveRecordPromptDlg_HelpRequested);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

        }
		#endregion

		private void SaveRecordPromptDlg_Load(object sender, System.EventArgs e)
		{
            // Load dialog strings from resource file
            Assembly a = Assembly.GetExecutingAssembly();
            // A new manager is built on every Load and stored in a static field, so the last
            // dialog loaded owns it.
            m_DialogResourceMgr = new ResourceManager("Connex.DialogStrings", a);

            // Local saves skip this block and show the text applied in InitializeComponent.
            if (!m_bSaveToLocalFile)
            {
                this.Text = m_DialogResourceMgr.GetString(
                    "SaveRecordPromptOnlineTitle", CI);
                label1.Text = m_DialogResourceMgr.GetString(
                    "SaveRecordPromptLabelText", CI);
            }
		}

		/// <summary>
		/// Set only by the OK button and never cleared, so it describes this instance's single
		/// showing.
		/// </summary>
		public bool DeleteClicked
		{
			get
			{
				return m_bDeleteClicked;
			}
		}

		/// <summary>
		/// Set only by the Resave button; it tells callers apart the two buttons that both return
		/// DialogResult.OK.
		/// </summary>
		public bool ResaveClicked
		{
			get
			{
				return m_bResaveClicked;
			}
		}

		private void SaveRecordPromptDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			ClientHelp.ShowContextHelp(this, this.Tag.ToString());
			// Marking the event handled stops F1 help from being passed on to parent controls.
			hlpevent.Handled = true;
		}

		private void IDOK_Click(object sender, System.EventArgs e)
		{
			m_bDeleteClicked = true;
		}

		private void ResaveButton_Click(object sender, System.EventArgs e)
		{
			m_bResaveClicked = true;
		}
	}
}
