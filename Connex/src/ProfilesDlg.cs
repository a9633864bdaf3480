/*
 * Two modal dialogs. ProfilesDlg treats each subdirectory of AppDesktop.AppProfilesPath as a
 * profile and lists them. It creates a profile by making a new directory and copying known
 * settings files into it, either from the executable's directory or from the selected profile. It
 * deletes a profile by removing its directory tree, and it marks one profile as the default with a
 * check icon. The default name and the prompt-on-start flag are read from a ProfileSettings XML
 * file at load time. The flag is written back on OK, and the chosen default is exposed through
 * DefaultProfile. PromptForUILanguageDlg offers English plus every culture that has a matching
 * subdirectory beside the executable, and exposes the chosen display name.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization; 

using UtilityLib;

namespace Connex
{
	/// <summary>
	/// Dialog for managing the user's settings profiles.
	/// </summary>
	internal class ProfilesDlg : System.Windows.Forms.Form
	{
		#region Constants
		/// <summary>
		/// Sizes the subitem array handed to each ListViewItem; the list view has exactly one
		/// column, the profile name.
		/// </summary>
		const int NUM_COLUMNS = 1;  // List view
		#endregion
		#region Data
		/// <summary>
		/// Supplies AppName as the message box caption and AppExePath as the source of the system
		/// default settings files.
		/// </summary>
		AppDesktop       m_App;
		/// <summary>
		/// Both image lists hold a single image at index 0, the red check, which marks the default
		/// profile's row.
		/// </summary>
		ImageList        imageListSmall = new ImageList();
        System.Windows.Forms.ImageList imageListLarge = new ImageList();
        /// <summary>
        /// Created in the Load handler and then read by GetProfileSettings and written by
        /// SaveProfileSettings; both skip their work while it is null.
        /// </summary>
        ProfileSettings  m_profileSettings;
        /// <summary>
        /// Name of the row that carries the check. It is filled from the settings file, or from the
        /// current profile name when the file has no entry, and it is replaced by
        /// SetAsDefaultButton_Click. LoadProfiles calls ToLower on it, so it must be set before the
        /// list is filled.
        /// </summary>
        string           m_sDefaultProfile;
        protected Button IDHELP;
        protected Button IDOK;
        private Button DeleteButton;
        private Button SetAsDefaultButton;
        private Panel panel2;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private CheckBox PromptOnAppStartCheckBox;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label NewNameLabel;
		private System.Windows.Forms.GroupBox CreateNewGroupBox;
		private System.Windows.Forms.RadioButton CopySettingsFromOtherProfileRadioButton;
		private System.Windows.Forms.RadioButton UseSystemDefaultsRadioButton;
		private System.Windows.Forms.TextBox NewNameTextBox;
		private System.Windows.Forms.Button CreateButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

        #region Form
        public ProfilesDlg(AppDesktop app)
		{
			InitializeComponent();
            m_App = app;		// We need the app to get the ProfileSettings object
		}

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

        #region Windows Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfilesDlg));
            this.IDHELP = new System.Windows.Forms.Button();
            this.IDOK = new System.Windows.Forms.Button();
            this.CreateButton = new System.Windows.Forms.Button();
            this.DeleteButton = new System.Windows.Forms.Button();
            this.SetAsDefaultButton = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.PromptOnAppStartCheckBox = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.CopySettingsFromOtherProfileRadioButton = new System.Windows.Forms.RadioButton();
            this.UseSystemDefaultsRadioButton = new System.Windows.Forms.RadioButton();
            this.NewNameTextBox = new System.Windows.Forms.TextBox();
            this.NewNameLabel = new System.Windows.Forms.Label();
            this.CreateNewGroupBox = new System.Windows.Forms.GroupBox();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.CreateNewGroupBox.SuspendLayout();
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
            // CreateButton
            // 
            resources.ApplyResources(this.CreateButton, "CreateButton");
            this.CreateButton.Name = "CreateButton";
            this.CreateButton.Click += new System.EventHandler(this.CreateButton_Click);
            // 
            // DeleteButton
            // 
            resources.ApplyResources(this.DeleteButton, "DeleteButton");
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
            // 
            // SetAsDefaultButton
            // 
            resources.ApplyResources(this.SetAsDefaultButton, "SetAsDefaultButton");
            this.SetAsDefaultButton.Name = "SetAsDefaultButton";
            this.SetAsDefaultButton.Click += new System.EventHandler(this.SetAsDefaultButton_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.SetAsDefaultButton);
            this.panel2.Controls.Add(this.DeleteButton);
            this.panel2.Controls.Add(this.IDOK);
            this.panel2.Controls.Add(this.IDHELP);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // listView1
            // 
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listView1.FullRowSelect = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView1.HideSelection = false;
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // PromptOnAppStartCheckBox
            // 
            resources.ApplyResources(this.PromptOnAppStartCheckBox, "PromptOnAppStartCheckBox");
            this.PromptOnAppStartCheckBox.Name = "PromptOnAppStartCheckBox";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.CopySettingsFromOtherProfileRadioButton);
            this.panel1.Controls.Add(this.UseSystemDefaultsRadioButton);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // CopySettingsFromOtherProfileRadioButton
            // 
            resources.ApplyResources(this.CopySettingsFromOtherProfileRadioButton, "CopySettingsFromOtherProfileRadioButton");
            this.CopySettingsFromOtherProfileRadioButton.Name = "CopySettingsFromOtherProfileRadioButton";
            this.CopySettingsFromOtherProfileRadioButton.CheckedChanged += new System.EventHandler(this.CopySettingsFromOtherProfileRadioButton_CheckedChanged);
            // 
            // UseSystemDefaultsRadioButton
            // 
            resources.ApplyResources(this.UseSystemDefaultsRadioButton, "UseSystemDefaultsRadioButton");
            this.UseSystemDefaultsRadioButton.Name = "UseSystemDefaultsRadioButton";
            this.UseSystemDefaultsRadioButton.CheckedChanged += new System.EventHandler(this.UseSystemDefaultsRadioButton_CheckedChanged);
            // 
            // NewNameTextBox
            // 
            resources.ApplyResources(this.NewNameTextBox, "NewNameTextBox");
            this.NewNameTextBox.Name = "NewNameTextBox";
            this.NewNameTextBox.TextChanged += new System.EventHandler(this.NewNameTextBox_TextChanged);
            // 
            // NewNameLabel
            // 
            resources.ApplyResources(this.NewNameLabel, "NewNameLabel");
            this.NewNameLabel.Name = "NewNameLabel";
            // 
            // CreateNewGroupBox
            // 
            resources.ApplyResources(this.CreateNewGroupBox, "CreateNewGroupBox");
            this.CreateNewGroupBox.Controls.Add(this.NewNameLabel);
            this.CreateNewGroupBox.Controls.Add(this.panel1);
            this.CreateNewGroupBox.Controls.Add(this.NewNameTextBox);
            this.CreateNewGroupBox.Controls.Add(this.CreateButton);
            this.CreateNewGroupBox.Name = "CreateNewGroupBox";
            this.CreateNewGroupBox.TabStop = false;
            // 
            // ProfilesDlg
            // 
            this.AcceptButton = this.IDOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.IDOK;
            this.Controls.Add(this.CreateNewGroupBox);
            this.Controls.Add(this.PromptOnAppStartCheckBox);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProfilesDlg";
            this.ShowInTaskbar = false;
            this.Tag = "ProfilesDlg";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ProfilesDlg_HelpRequested);
            this.Load += new System.EventHandler(this.ProfilesDlg_Load);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.CreateNewGroupBox.ResumeLayout(false);
            this.CreateNewGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

		/// <summary>
		/// The order matters: the settings object must exist before GetProfileSettings, and
		/// GetProfileSettings must set m_sDefaultProfile before LoadProfiles compares every
		/// directory name against it.
		/// </summary>
		private void ProfilesDlg_Load(object sender, System.EventArgs e)
		{
			// Load icons used in listview, with red checkmark indicating the default profile
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            string resourceName = "Connex.RedCheck.ico";
            // Two separate streams are opened because each Icon consumes the stream it is built
            // from. If either resource is missing, no image list is attached and the default row
            // shows no check.
            Stream icoStream = myAssembly.GetManifestResourceStream(resourceName);
            Stream icoStream2 = myAssembly.GetManifestResourceStream(resourceName);
            if ((icoStream != null) && (icoStream2 != null))
            {
                imageListSmall.Images.Add(new System.Drawing.Icon(icoStream));
                imageListLarge.Images.Add(new System.Drawing.Icon(icoStream2));
                listView1.LargeImageList = imageListLarge;
                listView1.SmallImageList = imageListSmall;
            }

            // Create the ProfileSettings object
            string sProfileXMLFileName = AppDesktop.m_SystemResourceMgr.GetString("ProfileXMLFileName", AppDesktop.m_ci);
            // The settings XML lives directly in the profiles root, next to the profile
            // subdirectories.
            string sProfileXMLPath = Path.Combine(AppDesktop.AppProfilesPath, sProfileXMLFileName);
            m_profileSettings = new ProfileSettings(sProfileXMLPath);

            // Get previously saved settings
            GetProfileSettings();

			// Load the profile names
			LoadProfiles();

			// Adjust button context
			EnableButtons();

			// And profile creation options (to be reset after first use)
			UseSystemDefaultsRadioButton.Checked = true;
			// Starts creation in "system defaults" mode, which lets Create work without a selected
			// source profile.
			CopySettingsFromOtherProfileRadioButton.Checked = false;
		}

		/// <summary>
		/// Read by the caller after the dialog closes. It reflects the last profile confirmed in
		/// SetAsDefaultButton_Click during this session, otherwise the value loaded at start.
		/// </summary>
		public string DefaultProfile
		{
			get { return m_sDefaultProfile; }
		}
		#endregion

		#region Private routines
		/// <summary>
		/// Rebuilds the list from scratch from the directories that exist on disk now, so
		/// directories added or removed outside the dialog show up as well.
		/// </summary>
		private void LoadProfiles()
		{
			Cursor.Current = Cursors.WaitCursor;
			listView1.Items.Clear();
            string[] names = Directory.GetDirectories(AppDesktop.AppProfilesPath);
			int nCount = names.GetLength(0);
			string sName = "";
			string [] subitems = new string[NUM_COLUMNS];	// Data to display in columns of listview control
			ListViewItem lvi = null;
			for(int ii=0; ii<nCount; ii++)
			{
				sName = names[ii];
				// Splits on both '\\' and the platform separator and keeps the last piece, so
				// "C:\Profiles\Work" yields "Work". A path that ended in a separator would yield
				// an empty name.
				string[] strings = sName.Split(new char[] {'\\', Path.DirectorySeparatorChar});				// Isolate the profile name only (assume no trailing backslash)
				sName = strings[strings.GetLength(0)-1];
				subitems[0] = sName;
				lvi = new ListViewItem(subitems);
				// The match ignores case, so a stored default "work" still checks and selects the
				// directory "Work".
				if (sName.ToLower() == m_sDefaultProfile.ToLower())							// If this is the "default" profile, then tag it
				{																				// Note that if the profilesettings.xml file
					lvi.ImageIndex = 0;															// did not exist, then this name IS the current one
					lvi.Selected = true;
					lvi.Focused	= true;
				}
				listView1.Items.Add(lvi);
			}
			EnableButtons();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// A missing or empty default key falls back to the running profile's name, so some row can
		/// still carry the check.
		/// </summary>
		private void GetProfileSettings()
		{
			if (m_profileSettings != null)
			{
				// Retrieve the "default" profile name (if not available, use the current one)
				String sSection = AppDesktop.m_SystemResourceMgr.GetString("ProfileXMLMainSection", AppDesktop.m_ci);
				String sKey     = AppDesktop.m_SystemResourceMgr.GetString("ProfileXMLDefaultKey", AppDesktop.m_ci);
				m_sDefaultProfile = m_profileSettings.GetSetting(sSection, sKey);
				if ((m_sDefaultProfile == null) || (m_sDefaultProfile == ""))
				{
					m_sDefaultProfile = AppDesktop.AppCurrentProfileName;			// If not, then only one and it's current
				}

				// And the prompt option state
				sKey = AppDesktop.m_SystemResourceMgr.GetString("ProfileXMLPromptCheckboxKey", AppDesktop.m_ci);
				bool bChecked = false;
				// This overload reports whether the key exists. When it is absent, the checkbox
				// keeps the state the designer gave it.
				bool bFound = m_profileSettings.GetSetting(sSection, sKey, ref bChecked);
				if (bFound == true)
					PromptOnAppStartCheckBox.Checked = bChecked;
			}
		}

		/// <summary>
		/// Persists only the prompt flag under the same section that GetProfileSettings reads.
		/// </summary>
		private void SaveProfileSettings()
		{
			if (m_profileSettings != null)
			{
				// Save the prompt option state
				String sSection = AppDesktop.m_SystemResourceMgr.GetString("ProfileXMLMainSection", AppDesktop.m_ci);
				String sKey     = AppDesktop.m_SystemResourceMgr.GetString("ProfileXMLPromptCheckboxKey", AppDesktop.m_ci);
				m_profileSettings.SaveSetting(sSection, sKey, PromptOnAppStartCheckBox.Checked);
			}
		}

		/// <summary>
		/// Recomputes the enabled state of Delete, Set As Default and Create from the current
		/// selection, the name box and the radio buttons. Every selection, text and radio change
		/// calls it.
		/// </summary>
		private void EnableButtons()
		{
			// Context for SetAsDefault (could be a different one selected) and Delete buttons
			ListView.SelectedListViewItemCollection col = listView1.SelectedItems;
			if (col.Count > 0)
			{
				// This is an exact, case-sensitive comparison: the row that equals the default
				// name cannot be deleted or set as default again.
				if (SelectedProfile() == m_sDefaultProfile)
				{
					DeleteButton.Enabled			 = false;
					SetAsDefaultButton.Enabled		 = false;
				}
				else
				{
					DeleteButton.Enabled			 = true;
					SetAsDefaultButton.Enabled		 = true;
				}
			}
			else
			{
				DeleteButton.Enabled			 = false;
				SetAsDefaultButton.Enabled		 = false;
			}

			// Context for <create> button
			if ((NewNameTextBox.Text == null) || (NewNameTextBox.Text == ""))
				CreateButton.Enabled = false;
			else
			{
				// Create needs a non-empty name plus either the system defaults option or a
				// selected source row. For example, with "Copy from other profile" checked and
				// nothing selected, the button stays disabled.
				if (UseSystemDefaultsRadioButton.Checked == true)
					CreateButton.Enabled = true;
				else if ( (CopySettingsFromOtherProfileRadioButton.Checked == true) && (col.Count > 0) )
					CreateButton.Enabled = true;
				else
					CreateButton.Enabled = false;
			}
		}

		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			// The form's Tag, set to the form's name in InitializeComponent, is the key passed to
			// the help system.
			ClientHelp.ShowContextHelp(this, this.Tag.ToString());
		}

		private void ProfilesDlg_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			ClientHelp.ShowContextHelp(this, this.Tag.ToString());
			// Marking the event handled stops the default F1 processing after the topic is shown.
			hlpevent.Handled = true;
		}		

		/// <summary>
		/// Get the profile the user selected from the profiles available
		/// </summary>
		private string SelectedProfile()
		{
			// Returns "" when nothing is selected. MultiSelect is off, so at most one row can be
			// selected.
			string sProfile = "";
			ListView.SelectedListViewItemCollection col = listView1.SelectedItems;
			if (col.Count == 1)
				sProfile = col[0].SubItems[0].Text;

			return sProfile;
		}

		/// <summary>
		/// Copies up to five fixed settings files from one directory to another. A file missing
		/// from the source is skipped without error. File.Copy does not overwrite, so an existing
		/// target file throws, which is caught and returns false. Files copied before the failure
		/// stay in place. It also returns false at once if either directory does not exist.
		/// </summary>
		private bool CopyFiles(string sSourceDir, string sDestDir)
		{
			bool bOk = true;

			try
			{
				if ( (Directory.Exists(sSourceDir) == false) || (Directory.Exists(sDestDir) == false) )
					return false;

				// Copy Options.xml
				string sFile = Path.Combine(sSourceDir, "Options.xml");
				string sNewFile = null;
				if (File.Exists(sFile))
				{
					sNewFile = Path.Combine(sDestDir, "Options.xml");
					File.Copy(sFile, sNewFile);
				}

				// Copy user logon (credentials) XML file
				sFile = Path.Combine(sSourceDir, "UserLogonInfo.xml");
				if (File.Exists(sFile))
				{
					sNewFile = Path.Combine(sDestDir, "UserLogonInfo.xml");
					File.Copy(sFile, sNewFile);
				}

				// Copy text strings file
				sFile = Path.Combine(sSourceDir, "TextStrings.xml");
				if (File.Exists(sFile))
				{
					sNewFile = Path.Combine(sDestDir, "TextStrings.xml");
					File.Copy(sFile, sNewFile);
				}

				// Copy custom keymap file
				sFile = Path.Combine(sSourceDir, "Custom.Keymap.xml");
				if (File.Exists(sFile))
				{
					sNewFile = Path.Combine(sDestDir, "Custom.Keymap.xml");
					File.Copy(sFile, sNewFile);
				}

				// Copy keymap exclusions file
				sFile = Path.Combine(sSourceDir, "AppExclusions.Keymap.xml");
				if (File.Exists(sFile))
				{
					sNewFile = Path.Combine(sDestDir, "AppExclusions.Keymap.xml");
					File.Copy(sFile, sNewFile);
				}
			}
			catch
			{
				bOk = false;
			}

			return bOk;
		}
		#endregion

        #region Event handlers
        /// <summary>
        /// Validates the typed name, creates the profile directory, fills it from the chosen
        /// source, and adds a row only when the copy reported success. Any exception is shown with
        /// a generic message, and focus returns to the name box.
        /// </summary>
        private void CreateButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Profile names cannot contain any of \ / : * ? " < > | characters
                char[] chBadChars = new char[] { '\\', '/', ':', '*', '?', '\"', '<', '>', '|' };
                string s = NewNameTextBox.Text;
                // Rejects names containing characters that Windows forbids in directory names,
                // before any path is built from them.
                if (s.IndexOfAny(chBadChars) > -1)
                {
                    string sMsg = AppDesktop.m_MessageResourceMgr.GetString("ProfileIllegalChars", AppDesktop.m_ci);
                    MessageBox.Show((IWin32Window)this, sMsg, m_App.AppName);
                    return;
                }

                // Create dir for new profile under the "default profiles path"
                string dir = Path.Combine(AppDesktop.AppProfilesPath, s);
                // An existing directory blocks creation, so profile names stay unique; whether
                // case matters depends on the file system.
                if (Directory.Exists(dir) == false)		// Profile names can't be reused
                {
                    Directory.CreateDirectory(dir);

                    // Copy appropriate settings files
                    //	Check to confirm creation was a success
                    if (Directory.Exists(dir))
                    {
                        bool bOk = false;

                        // Copy settings from EXE directory?
                        if (UseSystemDefaultsRadioButton.Checked == true)
                        {
                            // System defaults are the settings files that sit in the executable's
                            // directory.
                            bOk = CopyFiles(m_App.AppExePath, dir);
                        }
                        else
                        {
                            // Copy settings from another profile
                            string sSourceProfile = SelectedProfile();
                            // With nothing selected, bOk stays false. The directory already
                            // created remains on disk, but no row is added until the list is
                            // reloaded.
                            if (sSourceProfile == "")
                            {
                                string sMsg = AppDesktop.m_MessageResourceMgr.GetString("ProfileDlgNoItemSelected", AppDesktop.m_ci);
                                MessageBox.Show((IWin32Window)this, sMsg, m_App.AppName);
                            }
                            else
                            {
                                string sourceDir = Path.Combine(AppDesktop.AppProfilesPath, sSourceProfile);
                                bOk = CopyFiles(sourceDir, dir);
                            }
                        }

                        // Adjust the list view to reflect that
                        if (bOk)
                        {
                            // The new row gets no image, so it is never marked as default.
                            // Ascending sorting places it alphabetically.
                            string[] subItems = new string[NUM_COLUMNS];	// Only 1 col for this dialog, assigned on creation
                            subItems[0] = s;
                            ListViewItem lvi = new ListViewItem(subItems);
                            listView1.Items.Add(lvi);
                        }
                    }
                }
                else
                {
                    string sMsg = AppDesktop.m_MessageResourceMgr.GetString("ProfileNameExists", AppDesktop.m_ci);
                    MessageBox.Show((IWin32Window)this, sMsg, m_App.AppName);
                    NewNameTextBox.Focus();
                }

            }
            catch (Exception ex)
            {
                string sMsg = AppDesktop.m_MessageResourceMgr.GetString("ProfileDlgBadCreate", AppDesktop.m_ci);
                Utility.DisplayExceptionMsg(ex, this, m_App.AppName, sMsg);
                NewNameTextBox.Focus();
            }
        }

        /// <summary>
        /// Deletes the selected profile's directory after a confirmation. The active profile is
        /// refused because its files are in use.
        /// </summary>
        private void DeleteButton_Click(object sender, System.EventArgs e)
        {
            // Don't let the user delete a profile that is currently loaded/open/running
            string sProfileToDelete = SelectedProfile();
            string sActiveProfile = AppDesktop.AppCurrentProfileName;
            // This is an exact, case-sensitive comparison against the running profile's name.
            if (sProfileToDelete == sActiveProfile)
            {
                string sMsg = AppDesktop.m_MessageResourceMgr.GetString("ProfileCantDeleteActive", AppDesktop.m_ci);
                MessageBox.Show((IWin32Window)this, sMsg, m_App.AppName);
                return;
            }

            string sMsg1 = AppDesktop.m_MessageResourceMgr.GetString("ProfilesDeleteConfirm", AppDesktop.m_ci);
            if (MessageBox.Show((IWin32Window)this, sMsg1, m_App.AppName, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Remove selected row
                string svalue = SelectedProfile();
                // At least one row is selected here, because EnableButtons disables Delete when
                // the selection is empty.
                int ii = listView1.SelectedIndices[0];
                string sProfilePath = Path.Combine(AppDesktop.AppProfilesPath, svalue);
                try
                {
                    // The delete is recursive, so every file in the profile directory goes with
                    // it. A failure is only reported, and the row below is still removed from the
                    // list.
                    Directory.Delete(sProfilePath, true); // True = recursive delete
                }
                catch (Exception ex)
                {
                    MessageBox.Show((IWin32Window)this, ex.Message);
                }
                listView1.Items.RemoveAt(ii);

                // Set another one selected
                if (ii < listView1.Items.Count)
                    listView1.Items[ii].Selected = true;
                else if (listView1.Items.Count > 0)
                    listView1.Items[listView1.Items.Count - 1].Selected = true;

                // Adjust whether user can select a(nother) one
                EnableButtons();
            }
        }

        /// <summary>
        /// After a yes/no prompt, makes the selected row the default in memory and moves the check
        /// icon to that row alone. EnableButtons runs whichever answer is given.
        /// </summary>
        private void SetAsDefaultButton_Click(object sender, System.EventArgs e)
        {
            string sMsg = AppDesktop.m_MessageResourceMgr.GetString("ProfileSwitchPromptToLogoffAndCloseLFs", AppDesktop.m_ci);
            if (MessageBox.Show((IWin32Window)this, sMsg, m_App.AppName, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Place red checkmark on the selected row only
                m_sDefaultProfile = SelectedProfile();
                foreach (ListViewItem lvi in listView1.Items)
                {
                    // This comparison is case-sensitive, unlike the one in LoadProfiles.
                    if (lvi.SubItems[0].Text == m_sDefaultProfile)
                    {
                        lvi.ImageIndex = 0;		// Red checkmark beside text
                    }
                    else
                    {
                        lvi.ImageIndex = -1;	// No checkmark beside text
                    }
                }
            }
            // Adjust whether user can delete it
            EnableButtons();
        }

        private void NewNameTextBox_TextChanged(object sender, System.EventArgs e)
        {
            EnableButtons();
        }

        private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            EnableButtons();
        }

        private void UseSystemDefaultsRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            EnableButtons();
        }

        private void CopySettingsFromOtherProfileRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            EnableButtons();
        }

        private void listView1_DoubleClick(object sender, System.EventArgs e)
        {
            // Double-clicking a row goes through the same confirmation and check-moving path as
            // the button.
            SetAsDefaultButton_Click(sender, e);
        }

        /// <summary>
        /// IDOK's DialogResult closes the form after this handler, so the prompt flag is saved
        /// first. IDOK is also the CancelButton, so Esc takes this same path.
        /// </summary>
        private void IDOK_Click(object sender, EventArgs e)
        {
            SaveProfileSettings(); 
        }
        #endregion

    }

    /// <summary>
    /// Dialog prompting the user for the user interface language.
    /// </summary>
    internal class PromptForUILanguageDlg : System.Windows.Forms.Form
	{
		#region Data
		/// <summary>
		/// Used for AppExePath, the directory scanned for per-culture subdirectories.
		/// </summary>
		AppDesktop m_App;
		protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox LangsComboBox;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		#region Form
		public PromptForUILanguageDlg(AppDesktop app)
		{
			InitializeComponent();
			m_App = app;
		}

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

        #region Windows Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PromptForUILanguageDlg));
            this.IDHELP = new System.Windows.Forms.Button();
            this.IDOK = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.LangsComboBox = new System.Windows.Forms.ComboBox();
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
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.IDHELP);
            this.panel1.Controls.Add(this.IDOK);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // LangsComboBox
            // 
            resources.ApplyResources(this.LangsComboBox, "LangsComboBox");
            this.LangsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LangsComboBox.Items.AddRange(new object[] {
            resources.GetString("LangsComboBox.Items"),
            resources.GetString("LangsComboBox.Items1")});
            this.LangsComboBox.Name = "LangsComboBox";
            this.LangsComboBox.Sorted = true;
            // 
            // PromptForUILanguageDlg
            // 
            this.AcceptButton = this.IDOK;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.LangsComboBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PromptForUILanguageDlg";
            this.ShowInTaskbar = false;
            this.Tag = "PromptForUILanguageDlg";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PromptForUILanguageDlg_HelpRequested);
            this.Load += new System.EventHandler(this.PromptForUILanguageDlg_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

		/// <summary>
		/// GetAllCultures always adds the English entry first, so the count is at least one and the
		/// designer's items are always replaced.
		/// </summary>
		private void PromptForUILanguageDlg_Load(object sender, System.EventArgs e)
		{
			// Populate the combobox
			StringCollection strings = GetAllCultures();
			if (strings.Count > 0)
			{
				LangsComboBox.Items.Clear();
				for (int ii=0; ii<strings.Count; ii++)
					LangsComboBox.Items.Add(strings[ii]);
			}

			// Select English by default
			string strUILangEnglish = AppDesktop.m_MessageResourceMgr.GetString("English", AppDesktop.m_ci);	// Always have this one, even if user deletes directory
			// FindString with -1 searches from the start, matching a case-insensitive prefix.
			// Index 0 is the fallback when no item matches.
			int idxStr = LangsComboBox.FindString(strUILangEnglish, -1);
			if (idxStr < 0)
				idxStr = 0;
			LangsComboBox.SelectedIndex = idxStr;
		}

		/// <summary>
		/// Collects the English names of the cultures whose name matches a subdirectory of the
		/// executable's directory. For example, a "fr" folder adds "French". The invariant culture
		/// has an empty name and is skipped, so the executable directory itself is never counted.
		/// </summary>
		private StringCollection GetAllCultures()
		{
			StringCollection strings = new StringCollection();

			// Special one we know we'll always have
			string sCultureName = "";
			string sEnglishName = AppDesktop.m_MessageResourceMgr.GetString("UILanguageDisplayEnglish", AppDesktop.m_ci);
			strings.Add(sEnglishName);

			CultureInfo[] ciAll = CultureInfo.GetCultures(CultureTypes.AllCultures);
			foreach (CultureInfo ci in ciAll)
			{
				sCultureName = ci.Name;

				// Is there a language directory corresponding to the culture name?
				if ( (sCultureName != "")
				     && (Directory.Exists(Path.Combine(m_App.AppExePath, sCultureName)) == true) )
				{
					strings.Add(ci.EnglishName);
				}
			}
			return strings;
		}

		/// <summary>
		/// The client app will pick this up when we return
		/// </summary>
		public string LanguageSelected
		{
			// Returns the displayed English name, not a culture code, so the caller has to map it
			// back.
			get { return LangsComboBox.Text; }
		}
		#endregion
		#region Event handlers
		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			ClientHelp.ShowContextHelp(this, this.Tag.ToString());
		}

		private void PromptForUILanguageDlg_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			ClientHelp.ShowContextHelp(this, this.Tag.ToString());
			hlpevent.Handled = true;
		}
		#endregion

	}
}
