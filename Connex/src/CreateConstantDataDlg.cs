/*
 * Shows a fixed-size modal dialog where the user picks a record media type, and reports the choice
 * through Recordtype. On Load it creates a ResourceManager over Connex.DialogStrings.
 * LoadWorkformList then adds one sorted drop-down entry for each media type whose localized string
 * exists, storing that string in the matching label field. When OK is clicked, IDOK_Click maps the
 * selected text back to a RecordMediaType by comparing it with those fields. The caller reads
 * Recordtype after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
using System.Reflection;
using UtilityLib;

namespace Connex
{
	internal class CreateConstantDataDlg : Form
	{
        /// <summary>
        /// Shared by all instances. Only the two-argument constructor assigns it.
        /// </summary>
        private static CultureInfo CI;
        /// <summary>
        /// Static and recreated on every Load, so all instances use the latest manager.
        /// </summary>
        private static ResourceManager m_DialogResourceMgr;
        private AppDesktop		m_App;
        /// <summary>
        /// Set to Books on Load, so Cancel or an unmatched selection reports Books.
        /// </summary>
        private UtilityLib.Utility.RecordMediaType m_eRecordType;

        /// <summary>
        /// English defaults compared in IDOK_Click. LoadWorkformList replaces each one with the
        /// localized text whenever the resource string is present.
        /// </summary>
        String m_sSerials = "Continuing Resources";
        String m_sBooks = "Books";
        String m_sScores = "Scores";
        String m_sVis = "Visual Materials";
        String m_sMaps = "Maps";
        String m_sComp = "Computer Files";
        String m_sMix = "Mixed Materials";
        String m_sSound = "Sound Recordings";
        protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDCANCEL;
		protected System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.ComboBox WorkformDroplist;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label WorkformTypeLabel;
        private bool m_bCreateBib = true;

        /// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Stores the flag and sets the shared culture from AppDesktop.m_ci before Load runs.
		/// </summary>
		public CreateConstantDataDlg(AppDesktop parentForm, bool bCreateBib)
		{
		
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
            m_App = parentForm;
            m_bCreateBib = bCreateBib;
            CI = AppDesktop.m_ci;
        }

        /// <summary>
        /// Does not touch the static CI, which keeps whatever an earlier instance assigned. If no
        /// instance has assigned it, it is null, and ResourceManager.GetString then uses the
        /// current UI culture.
        /// </summary>
        public CreateConstantDataDlg(AppDesktop parentForm)
        {

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            m_App = parentForm;
            m_bCreateBib = true;
        }

       public UtilityLib.Utility.RecordMediaType Recordtype
        {
            get
            {
                return m_eRecordType;
            }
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateConstantDataDlg));
			this.IDHELP = new System.Windows.Forms.Button();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.IDOK = new System.Windows.Forms.Button();
			this.WorkformDroplist = new System.Windows.Forms.ComboBox();
			this.WorkformTypeLabel = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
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
			// 
			// WorkformDroplist
			// 
			this.WorkformDroplist.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.WorkformDroplist, "WorkformDroplist");
			this.WorkformDroplist.Name = "WorkformDroplist";
			this.WorkformDroplist.Sorted = true;
			// 
			// WorkformTypeLabel
			// 
			resources.ApplyResources(this.WorkformTypeLabel, "WorkformTypeLabel");
			this.WorkformTypeLabel.Name = "WorkformTypeLabel";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.IDHELP);
			this.panel1.Controls.Add(this.IDOK);
			this.panel1.Controls.Add(this.IDCANCEL);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// CreateConstantDataDlg
			// 
			this.AcceptButton = this.IDOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.IDCANCEL;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.WorkformTypeLabel);
			this.Controls.Add(this.WorkformDroplist);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CreateConstantDataDlg";
			this.ShowInTaskbar = false;
			this.Tag = "CreateConstantDataDlg";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.CreateConstantDataDlg_HelpRequested);
			this.Load += new System.EventHandler(this.CreateConstantDataDlg_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        private void CreateConstantDataDlg_Load(object sender, System.EventArgs e)
        {
            m_eRecordType = UtilityLib.Utility.RecordMediaType.Books;
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            m_DialogResourceMgr = new ResourceManager("Connex.DialogStrings", myAssembly);

            LoadWorkformList();
        }

        /// <summary>
        /// Unlike the authority dialog, this list has no unconditional entry: a type is listed only
        /// if its resource string is non-null and non-empty. The order of the Add calls does not
        /// affect the displayed order, because the combo box is sorted.
        /// </summary>
        private void LoadWorkformList()
        {
            String sValue = m_DialogResourceMgr.GetString("Books", CI);
            if (sValue != null && sValue != "")
            {
                WorkformDroplist.Items.Add(sValue);
                m_sBooks = sValue;
            }
            sValue = m_DialogResourceMgr.GetString("ComputerFiles", CI);
            if (sValue != null && sValue != "")
            {
                WorkformDroplist.Items.Add(sValue);
                m_sComp = sValue;
            }
            sValue = m_DialogResourceMgr.GetString("Maps", CI);
            if (sValue != null && sValue != "")
            {
                WorkformDroplist.Items.Add(sValue);
                m_sMaps = sValue;
            } 
            sValue = m_DialogResourceMgr.GetString("MixedMaterials", CI);
            if (sValue != null && sValue != "")
            {
                WorkformDroplist.Items.Add(sValue);
                m_sMix = sValue;
            } 
            sValue = m_DialogResourceMgr.GetString("Scores", CI);
            if (sValue != null && sValue != "")
            {
                WorkformDroplist.Items.Add(sValue);
                m_sScores = sValue;
            } 
            sValue = m_DialogResourceMgr.GetString("ContinuingResources", CI);
            if (sValue != null && sValue != "")
            {
                WorkformDroplist.Items.Add(sValue);
                m_sSerials = sValue;
            } 
            sValue = m_DialogResourceMgr.GetString("SoundRecordings", CI);
            if (sValue != null && sValue != "")
            {
                WorkformDroplist.Items.Add(sValue);
                m_sSound = sValue;
            } 
            sValue = m_DialogResourceMgr.GetString("VisualMaterials", CI);
            if (sValue != null && sValue != "")
            {
                WorkformDroplist.Items.Add(sValue);
                m_sVis = sValue;
            }
            // Index 0 is the alphabetically first label, for example 'Books' in English. If no
            // resource string was found, the list is empty and this assignment throws
            // ArgumentOutOfRangeException.
            WorkformDroplist.SelectedIndex = 0;
       }

        private void IDHELP_Click(object sender, System.EventArgs e)
        {
            // The Tag string set in InitializeComponent serves as the help context key.
            ClientHelp.ShowContextHelp(this, this.Tag.ToString());
        }

        private void CreateConstantDataDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            ClientHelp.ShowContextHelp(this, this.Tag.ToString());
            // Marking the event handled stops the F1 request from reaching the parent form.
            hlpevent.Handled = true;
        }

        /// <summary>
        /// The OK button's DialogResult closes the form after this handler runs. Branches are
        /// checked in a fixed order and the first matching label wins. A selection that matches
        /// none of them keeps the Books default set in Load.
        /// </summary>
        private void IDOK_Click(object sender, System.EventArgs e)
        {
            if (WorkformDroplist.Text == m_sBooks)
            {
                m_eRecordType = UtilityLib.Utility.RecordMediaType.Books;
            }
            else if (WorkformDroplist.Text == m_sSerials)
            {
                m_eRecordType = UtilityLib.Utility.RecordMediaType.Serials;
            }
            else if (WorkformDroplist.Text == m_sVis)
            {
                m_eRecordType = UtilityLib.Utility.RecordMediaType.VisualMaterials;
            }
            else if (WorkformDroplist.Text == m_sSound)
            {
                m_eRecordType = UtilityLib.Utility.RecordMediaType.SoundRecordings;
            }
            else if (WorkformDroplist.Text == m_sComp)
            {
                m_eRecordType = UtilityLib.Utility.RecordMediaType.ComputerFiles;
            }
            else if (WorkformDroplist.Text == m_sMaps)
            {
                m_eRecordType = UtilityLib.Utility.RecordMediaType.Maps;
            }
            else if (WorkformDroplist.Text == m_sScores)
            {
                m_eRecordType = UtilityLib.Utility.RecordMediaType.Scores;
            }
            else if (WorkformDroplist.Text == m_sMix)
            {
                m_eRecordType = UtilityLib.Utility.RecordMediaType.MixedMaterials;
            }

        }

    }
}
