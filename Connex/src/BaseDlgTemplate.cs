/*
 * Provides a dialog base with OK, Cancel and Help buttons. On load it picks up the application's
 * culture and builds the dialog and message string resource managers, then runs the settings-load
 * and button-enable steps. OK runs the settings-save step before its OK dialog result closes the
 * form, and Cancel closes it with Cancel. The Help button and F1 both show context help keyed by
 * the form's Tag.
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
	public class BaseDlgTemplate : System.Windows.Forms.Form
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// These are static, so every instance shares one culture and one pair of resource
        /// managers, and each dialog's Load overwrites them.
        /// </summary>
        private static CultureInfo		m_ci;
        private static ResourceManager  m_DialogResourceMgr;
        private static ResourceManager  m_MessageStringsResourceMgr;

        private AppDesktop m_App;
		
        protected System.Windows.Forms.Button IDOK;
        protected System.Windows.Forms.Button IDHELP;
        protected System.Windows.Forms.Button IDCANCEL;
        private System.Windows.Forms.Panel panel2;

        /// <summary>
        /// Internal, so only this assembly can create the dialog; the app object is stored once the
        /// designer controls exist.
        /// </summary>
        internal BaseDlgTemplate(AppDesktop app)
		{
			//
			// Required for Windows Form Designer support
			//
            InitializeComponent();

            // Set base data;
            m_App = app;
		}

        /// <summary>
		/// initialize user control
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
		private void BaseDlgTemplate_Load(object sender, System.EventArgs e)
		{
			Assembly asm = Assembly.GetExecutingAssembly();
            m_ci = AppDesktop.m_ci;
            m_DialogResourceMgr = new ResourceManager("Connex.DialogStrings", asm);
            m_MessageStringsResourceMgr = new ResourceManager("Connex.MessageStrings", asm);

        	// Load Settings
			LoadSettings();
			EnableButtons();
		}

		private void LoadSettings()
		{
		}
		
		private void EnableButtons()
		{
		}

        private void IDHELP_Click(object sender, System.EventArgs e) {
            // Tag must be non-null or ToString throws; InitializeComponent sets it to the form
            // name.
            ClientHelp.ShowContextHelp((Control)this, this.Tag.ToString());

        }

        private void BaseDlgTemplate_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent) {
            ClientHelp.ShowContextHelp((Control)this, this.Tag.ToString());
            // Marking the event handled stops it from bubbling up to a parent control's help.
            hlpevent.Handled = true;
        }
        
		
		private void SaveSettings()
		{
		}

		/// <summary>
		/// The button's DialogResult closes the dialog after this handler returns, so saving runs
		/// first.
		/// </summary>
		private void IDOK_Click(object sender, System.EventArgs e)
		{
			// Save Settings User wants to Keep
			SaveSettings();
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
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaseDlgTemplate));
            this.IDOK = new System.Windows.Forms.Button();
            this.IDHELP = new System.Windows.Forms.Button();
            this.IDCANCEL = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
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
            this.IDHELP.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.BaseDlgTemplate_HelpRequested);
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
            // BaseDlgTemplate
            // 
            this.AcceptButton = this.IDOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.panel2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaseDlgTemplate";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Tag = "BaseDlgTemplate";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.BaseDlgTemplate_HelpRequested);
            this.Load += new System.EventHandler(this.BaseDlgTemplate_Load);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

	}
}
