/*
 * Offers the folder names under AppDesktop.AppProfilesPath as profile choices and preselects the
 * profile named by the caller, or else the first one. The caller reads the choice from
 * ProfileName. IDOK is set as both AcceptButton and CancelButton, so pressing Enter or Escape
 * closes the dialog with DialogResult OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Connex
{
    /// <summary>
    /// Summary description for ProfilesChooseDlg.
    /// </summary>
    internal class ProfilesChooseDlg : System.Windows.Forms.Form
    {
        private AppDesktop m_App;
        private string m_sDefaultProfile;

        // Control buttons
        protected System.Windows.Forms.Button IDHELP;
        protected System.Windows.Forms.Button IDOK;

        // Required designer variable.
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox ProfilesComboBox;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Only the default name is stored here. The list is built later, in the Load handler.
        /// </summary>
        public ProfilesChooseDlg(AppDesktop app, string sDefaultProfile)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            m_App = app;
            m_sDefaultProfile = sDefaultProfile;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                    components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfilesChooseDlg));
            this.IDHELP = new System.Windows.Forms.Button();
            this.IDOK = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ProfilesComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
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
            this.panel1.Controls.Add(this.IDHELP);
            this.panel1.Controls.Add(this.IDOK);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // ProfilesComboBox
            // 
            this.ProfilesComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.ProfilesComboBox, "ProfilesComboBox");
            this.ProfilesComboBox.Name = "ProfilesComboBox";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ProfilesChooseDlg
            // 
            this.AcceptButton = this.IDOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.IDOK;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ProfilesComboBox);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProfilesChooseDlg";
            this.ShowInTaskbar = false;
            this.Tag = "ProfilesChooseDlg";
            this.Load += new System.EventHandler(this.ProfilesChooseDlg_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ProfilesChooseDlg_HelpRequested);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Fills the list, gives the combo focus, and then selects an entry only if at least one
        /// profile folder exists.
        /// </summary>
        private void ProfilesChooseDlg_Load(object sender, System.EventArgs e)
        {
            // load the profiles available 
            LoadProfiles();

            this.ActiveControl = ProfilesComboBox;
            if (ProfilesComboBox.Items.Count > 0)
            {
                // FindString matches case-insensitively on a prefix, so a default of "Cat" would
                // select a folder named "Cataloging". A miss (-1) selects the first item.
                int index = ProfilesComboBox.FindString(m_sDefaultProfile);
                if (index == -1)
                    index = 0;

                ProfilesComboBox.SelectedIndex = index;
            }
        }

        /// <summary>
        /// Reads the combo's Text, which is empty when no profile folders were found.
        /// </summary>
        public string ProfileName
        {
            get
            {
                return ProfilesComboBox.Text;
            }
        }

    
        /// <summary>
        /// Rebuilds the list from the subdirectories of the profiles path. Each full path is split
        /// on backslashes and only its last segment is kept, so "...\Profiles\Cataloging" becomes
        /// "Cataloging". A wait cursor is shown while the folders are read.
        /// </summary>
        private void LoadProfiles()
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            ProfilesComboBox.Items.Clear();

            string[] ProfilesList = System.IO.Directory.GetDirectories(AppDesktop.AppProfilesPath);
            int total = ProfilesList.GetLength(0);
            string sFolder = "";
            for (int i = 0; i < total; i++)
            {
                sFolder = ProfilesList[i];
                string[] temp = sFolder.Split(new char[] { '\\' });

                sFolder = temp[temp.GetLength(0) - 1];

                ProfilesComboBox.Items.Add(sFolder);
            }

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

    
        /// <summary>
        /// The form's Tag serves as the help context key.
        /// </summary>
        private void IDHELP_Click(object sender, System.EventArgs e)
        {
            UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
        }

        private void ProfilesChooseDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
            hlpevent.Handled = true;
        }

     
        /// <summary>
        /// Nothing is copied here, because ProfileName reads the combo directly.
        /// </summary>
        private void IDOK_Click(object sender, System.EventArgs e)
        {
        }

    }
}
