/*
 * Edits the ECS cataloging service URL stored in the profile settings file at
 * LaunchAssociatedApplication.WebLinksPath. Load fills the text box from that file. The OK click
 * writes the trimmed value back and passes it to the application's remoting manager. If saving
 * fails, m_bCanClose is cleared, so the FormClosing handler cancels the close that OK starts and
 * the dialog stays open.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Remoting;
using DataLib;
using OptionsLib;
using UtilityLib;
using Remoting;

namespace Connex
{
    public partial class ECSCatalogingOptionsDlg : Form
    {
        /// <summary>
        /// Load sets this to true. It becomes false only after a failed save, and that lasts for a
        /// single close attempt.
        /// </summary>
        bool m_bCanClose = false;

        internal ECSCatalogingOptionsDlg(AppDesktop app)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            m_App = app;
        }

        private void ECSCatalogingOptionsDlg_Load(object sender, EventArgs e)
        {
            m_bCanClose = true;
            LoadSettings();
        }

        private void LoadSettings()
        {
            string sPath = LaunchAssociatedApplication.WebLinksPath;
            // With no path, the text box keeps its designer text, and SaveSettings writes nothing
            // but still returns true.
            if (sPath != null)
            {
                ProfileSettings profileSettings = new ProfileSettings(sPath);
                ECSUrlTextBox.Text = profileSettings.GetSetting("ECSCatalogingService", "General");
            }
        }

        private bool SaveSettings()
        {
            bool bSuccess = true;
            string sPath = LaunchAssociatedApplication.WebLinksPath;
            if (sPath != null)
            {
                string sValue = ECSUrlTextBox.Text.Trim();
                ProfileSettings profileSettings = new ProfileSettings(sPath);
                // The value goes to both the General and DevChoose keys. The else-if chain skips
                // DevChoose when General fails, and the remoting directory is reset only after
                // both writes succeed.
                if (!profileSettings.SaveSetting("ECSCatalogingService", "General", sValue))
                {
                    bSuccess = false;
                }
                else if (!profileSettings.SaveSetting("ECSCatalogingService", "DevChoose", sValue))
                {
                    bSuccess = false;
                }
                else
                {
                    RemotingMgr.ServicesDirectory pServices = new RemotingMgr.ServicesDirectory();
                    pServices.sECSCatalogingServiceURL = sValue;
                    m_App.m_RemotingMgr.ResetServiceDirectory(pServices);
                }
            }

            return bSuccess;
        }

        private void IDOK_Click(object sender, EventArgs e)
        {
            if (!SaveSettings())
            {
                MessageBox.Show(this, "There was an error saving the settings", "VELTARIX Connexion - ECS Cataloging");
                m_bCanClose = false;
            }
        }

        private void ECSCatalogingOptionsDlg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels only this close and sets the flag back, so the user's next OK or Cancel
            // closes the dialog.
            if (!m_bCanClose)
            {
                m_bCanClose = true;
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ECSCatalogingOptionsDlg));
            this.IDOK = new System.Windows.Forms.Button();
            this.IDCANCEL = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ECSUrlTextBox = new System.Windows.Forms.TextBox();
            this.ECSUrlLabel = new System.Windows.Forms.Label();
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
            // Mono closes a modal form as soon as a button sets its DialogResult, before the button's Click handlers;
            // OK's result is set after IDOK_Click instead, so the Closing handler sees its flag as on .NET;
            // and a dialog shown again starts with no result, as ShowDialog gives it on .NET.
            this.IDOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.IDOK.Click += delegate { if (this.DialogResult == System.Windows.Forms.DialogResult.None) this.DialogResult = System.Windows.Forms.DialogResult.OK; };
            this.VisibleChanged += delegate { if (this.Visible) this.DialogResult = System.Windows.Forms.DialogResult.None; };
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
            this.panel2.Name = "panel2";
            // 
            // ECSUrlTextBox
            // 
            resources.ApplyResources(this.ECSUrlTextBox, "ECSUrlTextBox");
            this.ECSUrlTextBox.Name = "ECSUrlTextBox";
            // 
            // ECSUrlLabel
            // 
            resources.ApplyResources(this.ECSUrlLabel, "ECSUrlLabel");
            this.ECSUrlLabel.Name = "ECSUrlLabel";
            // 
            // ECSCatalogingOptionsDlg
            // 
            this.AcceptButton = this.IDOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.ECSUrlLabel);
            this.Controls.Add(this.ECSUrlTextBox);
            this.Controls.Add(this.panel2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ECSCatalogingOptionsDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Tag = "ECSCatalogingOptionsDlg";
            this.Load += new System.EventHandler(this.ECSCatalogingOptionsDlg_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ECSCatalogingOptionsDlg_FormClosing);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
