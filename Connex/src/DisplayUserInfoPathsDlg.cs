/*
 * Shows a read-only dialog with the folders the program uses: the per-user data directory, the
 * current profile's name and path, and the installation directory passed to the constructor. The
 * constructor stores the install path, and the Load event then fills all four text boxes through
 * LoadSettings, so the values are read only when the form is first shown. Three buttons open the
 * folder in their matching text box, and two more open the host response log and the local file
 * error log in Notepad. The Help button and F1 both open context help keyed on the form's Tag, and
 * a FormClosing handler can veto one close attempt.
 */
namespace Connex
{
    using System;
    using System.Windows.Forms;
    using DataLib;
    using Microsoft.Win32;
    using UtilityLib;

    /// <summary>
    /// Summary description for DisplayUserInfoPathsDlg.
    /// </summary>
    public class DisplayUserInfoPathsDlg : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Panel panel1;

        protected System.Windows.Forms.Button IDCANCEL;

        protected System.Windows.Forms.Button IDHELP;

        private System.Windows.Forms.TextBox DataDirectory;

        private System.Windows.Forms.Label ConnexionDataDirectoryLabel;

        private System.Windows.Forms.TextBox CurrentProfileName;

        private System.Windows.Forms.Label CurrentProfileLabel;

        private System.Windows.Forms.TextBox CurrentProfilePath;

        private System.Windows.Forms.Label CurrentProfilePathLabel;

        protected System.Windows.Forms.Button GoToDataDirButton;

        protected System.Windows.Forms.Button GoToProfileButton;

        protected System.Windows.Forms.Button GoToInstallDirButton;

        private System.Windows.Forms.TextBox InstallDirectory;

        private System.Windows.Forms.Label InstallDirLabel;

        protected System.Windows.Forms.Button ViewHostResponseLogButton;

        protected System.Windows.Forms.Button ViewLocalFileErrorsLogButton;
        private bool m_bCanClose = true;
        /// <summary>
        /// Starts empty and is replaced by the constructor argument before Load can read it.
        /// </summary>
        private string m_sExePath = "";

        /// <summary>
        /// sExePath is shown as the installation directory and is not checked here.
        /// </summary>
        internal DisplayUserInfoPathsDlg(string sExePath)
        {
            InitializeComponent();
            // Assigning after InitializeComponent is still in time, because Load, which reads this
            // field, fires only when the form is shown.
            m_sExePath = sExePath;
        }

        /// <summary>
        /// Load runs once per dialog instance, so the paths are read when the dialog is first
        /// shown.
        /// </summary>
        private void DisplayUserInfoPathsDlg_Load(object sender, System.EventArgs e)
        {
            LoadSettings();
        }

        /// <summary>
        /// Only the data directory is built here; the other three values are copied as they are,
        /// and none of the paths is checked for existence.
        /// </summary>
        private void LoadSettings()
        {
            // ApplicationData is the current user's roaming folder, so each Windows user has a
            // separate data directory.
            string sRoamingFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

            // The relative second part is appended with a separator, e.g. "%APPDATA%" gives
            // "%APPDATA%\VELTARIX\Connex".
            DataDirectory.Text = System.IO.Path.Combine(sRoamingFolder, "VELTARIX\\Connex");
            // The profile name and path are a snapshot taken at load, so a profile change while
            // the dialog is open does not show until a new dialog is created.
            CurrentProfileName.Text = AppDesktop.AppCurrentProfileName;
            CurrentProfilePath.Text = AppDesktop.AppCurrentProfilePath;
            InstallDirectory.Text = m_sExePath;

        }

        private void IDHELP_Click(object sender, System.EventArgs e)
        {
            // Tag is set to the form name in InitializeComponent and is the help context key;
            // clearing Tag would make ToString throw.
            ClientHelp.ShowContextHelp(this, Tag.ToString());
        }

        private void DisplayUserInfoPathsDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // F1 uses the same help key as the Help button, so both open the same topic.
            ClientHelp.ShowContextHelp(this, Tag.ToString());
            // Marking the event handled keeps the F1 request from also reaching the parent's help
            // handler.
            hlpevent.Handled = true;
        }

        private void GoToDataDirButton_Click(object sender, System.EventArgs e)
        {
            // The text boxes are read-only, so the folder opened is the path LoadSettings put
            // there.
            UtilityLib.LaunchAssociatedApplication.LaunchBrowser(DataDirectory.Text);
        }

        /// <summary>
        /// Opens whatever profile path was copied from AppDesktop when the dialog loaded, not the
        /// current value.
        /// </summary>
        private void GoToProfileButton_Click(object sender, System.EventArgs e)
        {
            UtilityLib.LaunchAssociatedApplication.LaunchBrowser(CurrentProfilePath.Text);
        }

        /// <summary>
        /// The install folder comes from the constructor argument, so it opens whatever path the
        /// caller supplied.
        /// </summary>
        private void GoToInstallDirButton_Click(object sender, System.EventArgs e)
        {
            UtilityLib.LaunchAssociatedApplication.LaunchBrowser(InstallDirectory.Text);
        }

        private void ViewHostResponseLogButton_Click(object sender, System.EventArgs e)
        {
            // Both log paths come from HostUI, so this dialog shows the same files the host code
            // writes.
            UtilityLib.LaunchAssociatedApplication.LaunchNotepad(DataLib.HostUI.HostResponseLog);
        }

        private void ViewLocalFileErrorsLogButton_Click(object sender, System.EventArgs e)
        {
            // Like the host response button, this opens a file in Notepad rather than a folder in
            // the shell.
            UtilityLib.LaunchAssociatedApplication.LaunchNotepad(DataLib.HostUI.LocalFileErrorLogFile);
        }

        private void IDCANCEL_Click(object sender, System.EventArgs e)
        {
            // IDCANCEL is both AcceptButton and CancelButton, so Enter and Esc also close the
            // dialog.
            Close();
        }

        /// <summary>
        /// When m_bCanClose is false, one close attempt is cancelled and the flag is reset, so the
        /// next attempt closes the form.
        /// </summary>
        private void DisplayUserInfoPathsDlg_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // The close reason is not checked, so a veto applies equally to the user closing the
            // window and to a call to Close.
            if (m_bCanClose == false)
            {
                m_bCanClose = true;
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false the call comes from the finalizer, so managed components are
            // left alone and only the base cleanup runs.
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            // The base call runs on both paths so the form's own window and child controls are
            // released.
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DisplayUserInfoPathsDlg));
            this.panel1 = new System.Windows.Forms.Panel();
            this.IDCANCEL = new System.Windows.Forms.Button();
            this.IDHELP = new System.Windows.Forms.Button();
            this.DataDirectory = new System.Windows.Forms.TextBox();
            this.ConnexionDataDirectoryLabel = new System.Windows.Forms.Label();
            this.CurrentProfileName = new System.Windows.Forms.TextBox();
            this.CurrentProfileLabel = new System.Windows.Forms.Label();
            this.CurrentProfilePath = new System.Windows.Forms.TextBox();
            this.CurrentProfilePathLabel = new System.Windows.Forms.Label();
            this.GoToDataDirButton = new System.Windows.Forms.Button();
            this.GoToProfileButton = new System.Windows.Forms.Button();
            this.GoToInstallDirButton = new System.Windows.Forms.Button();
            this.InstallDirectory = new System.Windows.Forms.TextBox();
            this.InstallDirLabel = new System.Windows.Forms.Label();
            this.ViewHostResponseLogButton = new System.Windows.Forms.Button();
            this.ViewLocalFileErrorsLogButton = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.IDCANCEL);
            this.panel1.Controls.Add(this.IDHELP);
            this.panel1.Name = "panel1";
            // 
            // IDCANCEL
            // 
            resources.ApplyResources(this.IDCANCEL, "IDCANCEL");
            this.IDCANCEL.Cursor = System.Windows.Forms.Cursors.Default;
            this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.IDCANCEL.Name = "IDCANCEL";
            this.IDCANCEL.Click += new System.EventHandler(this.IDCANCEL_Click);
            // 
            // IDHELP
            // 
            resources.ApplyResources(this.IDHELP, "IDHELP");
            this.IDHELP.Cursor = System.Windows.Forms.Cursors.Default;
            this.IDHELP.Name = "IDHELP";
            this.IDHELP.Click += new System.EventHandler(this.IDHELP_Click);
            // 
            // DataDirectory
            // 
            this.DataDirectory.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.DataDirectory, "DataDirectory");
            this.DataDirectory.Name = "DataDirectory";
            this.DataDirectory.ReadOnly = true;
            // 
            // ConnexionDataDirectoryLabel
            // 
            resources.ApplyResources(this.ConnexionDataDirectoryLabel, "ConnexionDataDirectoryLabel");
            this.ConnexionDataDirectoryLabel.Name = "ConnexionDataDirectoryLabel";
            // 
            // CurrentProfileName
            // 
            this.CurrentProfileName.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.CurrentProfileName, "CurrentProfileName");
            this.CurrentProfileName.Name = "CurrentProfileName";
            this.CurrentProfileName.ReadOnly = true;
            // 
            // CurrentProfileLabel
            // 
            resources.ApplyResources(this.CurrentProfileLabel, "CurrentProfileLabel");
            this.CurrentProfileLabel.Name = "CurrentProfileLabel";
            // 
            // CurrentProfilePath
            // 
            this.CurrentProfilePath.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.CurrentProfilePath, "CurrentProfilePath");
            this.CurrentProfilePath.Name = "CurrentProfilePath";
            this.CurrentProfilePath.ReadOnly = true;
            // 
            // CurrentProfilePathLabel
            // 
            resources.ApplyResources(this.CurrentProfilePathLabel, "CurrentProfilePathLabel");
            this.CurrentProfilePathLabel.Name = "CurrentProfilePathLabel";
            // 
            // GoToDataDirButton
            // 
            resources.ApplyResources(this.GoToDataDirButton, "GoToDataDirButton");
            this.GoToDataDirButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.GoToDataDirButton.Name = "GoToDataDirButton";
            this.GoToDataDirButton.Click += new System.EventHandler(this.GoToDataDirButton_Click);
            // 
            // GoToProfileButton
            // 
            resources.ApplyResources(this.GoToProfileButton, "GoToProfileButton");
            this.GoToProfileButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.GoToProfileButton.Name = "GoToProfileButton";
            this.GoToProfileButton.Click += new System.EventHandler(this.GoToProfileButton_Click);
            // 
            // GoToInstallDirButton
            // 
            resources.ApplyResources(this.GoToInstallDirButton, "GoToInstallDirButton");
            this.GoToInstallDirButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.GoToInstallDirButton.Name = "GoToInstallDirButton";
            this.GoToInstallDirButton.Click += new System.EventHandler(this.GoToInstallDirButton_Click);
            // 
            // InstallDirectory
            // 
            this.InstallDirectory.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.InstallDirectory, "InstallDirectory");
            this.InstallDirectory.Name = "InstallDirectory";
            this.InstallDirectory.ReadOnly = true;
            // 
            // InstallDirLabel
            // 
            resources.ApplyResources(this.InstallDirLabel, "InstallDirLabel");
            this.InstallDirLabel.Name = "InstallDirLabel";
            // 
            // ViewHostResponseLogButton
            // 
            resources.ApplyResources(this.ViewHostResponseLogButton, "ViewHostResponseLogButton");
            this.ViewHostResponseLogButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.ViewHostResponseLogButton.Name = "ViewHostResponseLogButton";
            this.ViewHostResponseLogButton.Click += new System.EventHandler(this.ViewHostResponseLogButton_Click);
            // 
            // ViewLocalFileErrorsLogButton
            // 
            resources.ApplyResources(this.ViewLocalFileErrorsLogButton, "ViewLocalFileErrorsLogButton");
            this.ViewLocalFileErrorsLogButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.ViewLocalFileErrorsLogButton.Name = "ViewLocalFileErrorsLogButton";
            this.ViewLocalFileErrorsLogButton.Click += new System.EventHandler(this.ViewLocalFileErrorsLogButton_Click);
            // 
            // DisplayUserInfoPathsDlg
            // 
            this.AcceptButton = this.IDCANCEL;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.ViewLocalFileErrorsLogButton);
            this.Controls.Add(this.ViewHostResponseLogButton);
            this.Controls.Add(this.GoToInstallDirButton);
            this.Controls.Add(this.InstallDirectory);
            this.Controls.Add(this.InstallDirLabel);
            this.Controls.Add(this.GoToProfileButton);
            this.Controls.Add(this.GoToDataDirButton);
            this.Controls.Add(this.CurrentProfilePath);
            this.Controls.Add(this.CurrentProfilePathLabel);
            this.Controls.Add(this.CurrentProfileName);
            this.Controls.Add(this.CurrentProfileLabel);
            this.Controls.Add(this.DataDirectory);
            this.Controls.Add(this.ConnexionDataDirectoryLabel);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DisplayUserInfoPathsDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Tag = "DisplayUserInfoPathsDlg";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DisplayUserInfoPathsDlg_FormClosing);
            this.Load += new System.EventHandler(this.DisplayUserInfoPathsDlg_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.DisplayUserInfoPathsDlg_HelpRequested);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
