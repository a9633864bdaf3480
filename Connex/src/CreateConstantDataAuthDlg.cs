/*
 * Shows a fixed-size modal dialog where the user picks an authority workform type, and reports the
 * choice through WorkformType. The Load handler builds a ResourceManager over
 * Connex.DialogStrings. LoadAuthWorkformList then fills the sorted drop-down list and stores each
 * localized label in a matching field. When OK is clicked, IDOK_Click compares the selected text
 * with those fields to choose the enum value. The caller reads WorkformType after the dialog
 * closes, because Load resets it and afterwards only the OK handler changes it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using System.Resources;
using System.Reflection;
using UtilityLib;

namespace Connex
{
	internal class CreateConstantDataAuthDlg : Form
	{
        /// <summary>
        /// Culture used for every resource lookup. It is static, so all instances share it, and
        /// each constructor call overwrites it with AppDesktop.m_ci.
        /// </summary>
        private static CultureInfo CI;
        /// <summary>
        /// Static and rebuilt by every Load, so all instances use the manager created by the most
        /// recently loaded dialog.
        /// </summary>
        private static ResourceManager m_DialogResourceMgr;
        private AppDesktop		m_App;
        /// <summary>
        /// Result exposed by WorkformType. Load resets it to the enum default, and it stays there
        /// unless IDOK_Click matches the selected text, for example when the blank-record entry is
        /// chosen.
        /// </summary>
        private UtilityLib.Utility.AuthorityWorkformTypes m_eWorkformType;

        /// <summary>
        /// English defaults for the labels that IDOK_Click compares against. LoadAuthWorkformList
        /// replaces each one with its localized string when one is found, so the comparisons match
        /// the text actually shown in the list.
        /// </summary>
        String m_sConferenceName = "Conference Name";
        String m_sCorporateName = "Corporate Name";
        String m_sFamily = "Family";
        String m_sGeographics = "Geographics";
        String m_sNameTitle = "Name Title";
        String m_sPersonalName = "Personal Name";
        String m_sSeries = "Series";
        String m_sUniformTitle = "Uniform Title";
        protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDCANCEL;
		protected System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.ComboBox WorkformDroplist;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label WorkformTypeLabel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CreateConstantDataAuthDlg(AppDesktop parentForm ) 
		{
		
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
            m_App = parentForm;
            CI = AppDesktop.m_ci;

		}
        public UtilityLib.Utility.AuthorityWorkformTypes WorkformType
        {
            get
            {
                return m_eWorkformType;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateConstantDataAuthDlg));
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
			// CreateConstantDataAuthDlg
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
			this.Name = "CreateConstantDataAuthDlg";
			this.ShowInTaskbar = false;
			this.Tag = "CreateConstantDataAuthDlg";
			this.Load += new System.EventHandler(this.CreateConstantDataAuthDlg_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.CreateConstantDataAuthDlg_HelpRequested);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        private void CreateConstantDataAuthDlg_Load(object sender, System.EventArgs e)
        {
            // Starting from the default means that cancelling, or choosing the blank-record entry,
            // yields the default value.
            m_eWorkformType = default(UtilityLib.Utility.AuthorityWorkformTypes);
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            // Lookups use the DialogStrings resources embedded in this assembly.
            m_DialogResourceMgr = new ResourceManager("Connex.DialogStrings", myAssembly);

            LoadAuthWorkformList();
        }

        /// <summary>
        /// Adds the blank-record entry unconditionally, then one entry for each workform type whose
        /// resource string is non-null and non-empty. A type with a missing or empty string is not
        /// listed at all, and its field keeps the English default.
        /// </summary>
        private void LoadAuthWorkformList()
        {
            // Only this entry falls back to a literal when its resource is missing, so the list
            // always has at least one item before SelectedIndex is set.
            String sValue = m_DialogResourceMgr.GetString("BlankRecord", CI);
            if (sValue != null && sValue != "")
            {
                WorkformDroplist.Items.Add(sValue);
            }
            else
            {
                WorkformDroplist.Items.Add("Blank Record");
            }

            sValue = m_DialogResourceMgr.GetString("ConferenceName", CI);
            if (sValue != null && sValue != "")
            {
                WorkformDroplist.Items.Add(sValue);
                m_sConferenceName = sValue;
            } 
            sValue = m_DialogResourceMgr.GetString("CorporateName", CI);
            if (sValue != null && sValue != "")
            {
                WorkformDroplist.Items.Add(sValue);
                m_sCorporateName = sValue;
            } 
            sValue = m_DialogResourceMgr.GetString("Family", CI);
            if (sValue != null && sValue != "")
            {
                WorkformDroplist.Items.Add(sValue);
                m_sFamily = sValue;
            } 
            sValue = m_DialogResourceMgr.GetString("Geographics", CI);
            if (sValue != null && sValue != "")
            {
                WorkformDroplist.Items.Add(sValue);
                m_sGeographics = sValue;
            } 
            sValue = m_DialogResourceMgr.GetString("NameTitle", CI);
            if (sValue != null && sValue != "")
            {
                WorkformDroplist.Items.Add(sValue);
                m_sNameTitle = sValue;
            } 
            sValue = m_DialogResourceMgr.GetString("PersonalName", CI);
            if (sValue != null && sValue != "")
            {
                WorkformDroplist.Items.Add(sValue);
                m_sPersonalName = sValue;
            } 
            sValue = m_DialogResourceMgr.GetString("Series", CI);
            if (sValue != null && sValue != "")
            {
                WorkformDroplist.Items.Add(sValue);
                m_sSeries = sValue;
            } 
            sValue = m_DialogResourceMgr.GetString("UniformTitle", CI);
            if (sValue != null && sValue != "")
            {
                WorkformDroplist.Items.Add(sValue);
                m_sUniformTitle = sValue;
            } 
            // Because the combo box is sorted, index 0 is the alphabetically first label, not
            // necessarily the blank-record entry. With the English defaults, 'Blank Record' comes
            // before 'Conference Name', so it is selected.
            WorkformDroplist.SelectedIndex = 0;
       }

        private void IDHELP_Click(object sender, System.EventArgs e)
        {
            // The form's Tag, set to the class name in InitializeComponent, serves as the help
            // context key.
            ClientHelp.ShowContextHelp(this, this.Tag.ToString());
        }

        private void CreateConstantDataAuthDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            ClientHelp.ShowContextHelp(this, this.Tag.ToString());
            // Marking the event handled stops the F1 help request from also propagating to the
            // parent form.
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Runs before the dialog closes, because the OK button carries DialogResult.OK. The first
        /// field equal to the selected text wins, so if two localized labels were identical the
        /// earlier branch decides. Text that matches no field leaves m_eWorkformType unchanged.
        /// </summary>
        private void IDOK_Click(object sender, System.EventArgs e)
        {
            if (WorkformDroplist.Text == m_sConferenceName)
            {
                m_eWorkformType = UtilityLib.Utility.AuthorityWorkformTypes.ConferenceName;
            }
            else if (WorkformDroplist.Text == m_sCorporateName)
            {
                m_eWorkformType = UtilityLib.Utility.AuthorityWorkformTypes.CorporateName;
            }
            else if (WorkformDroplist.Text == m_sFamily)
            {
                m_eWorkformType = UtilityLib.Utility.AuthorityWorkformTypes.Family;
            }
            else if (WorkformDroplist.Text == m_sGeographics)
            {
                m_eWorkformType = UtilityLib.Utility.AuthorityWorkformTypes.Geographics;
            }
            else if (WorkformDroplist.Text == m_sNameTitle)
            {
                m_eWorkformType = UtilityLib.Utility.AuthorityWorkformTypes.NameTitle;
            }
            else if (WorkformDroplist.Text == m_sPersonalName)
            {
                m_eWorkformType = UtilityLib.Utility.AuthorityWorkformTypes.PersonalName;
            }
            else if (WorkformDroplist.Text == m_sSeries)
            {
                m_eWorkformType = UtilityLib.Utility.AuthorityWorkformTypes.Series;
            }
            else if (WorkformDroplist.Text == m_sUniformTitle)
            {
                m_eWorkformType = UtilityLib.Utility.AuthorityWorkformTypes.UniformTitle;
            }
        }

    }
}
