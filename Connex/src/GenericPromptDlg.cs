/*
 * Shows a modal prompt with a title, message, a preset "do not display" checkbox and one or two
 * buttons whose captions are localized. The constructor only stores the caller's values. The Load
 * handler loads Yes, No, OK and Cancel from the Connex.DialogStrings resources in the culture
 * copied from AppDesktop, then applies the message, the checkbox state and the captions for the
 * chosen button style. The click handlers map each caption back to a DialogResult, so the captions
 * set at Load decide what the dialog returns. DoNotDisplay exposes the checkbox state.
 */
namespace Connex
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Globalization;
	using System.Reflection;
	using System.Resources;

	/// <summary>
	/// Generic dialog to prompt user for something (e.g. Confirm Deletion).
	/// </summary>
	internal class GenericPromptDlg : System.Windows.Forms.Form
	{
		private string m_sMessage = "";
		private bool m_bChecked;
		private System.Windows.Forms.MessageBoxButtons m_buttons = System.Windows.Forms.MessageBoxButtons.YesNo;
		protected System.Windows.Forms.Button IDCANCEL;
        protected System.Windows.Forms.Button IDOK;
        private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox DoNotDisplayCheckBox;
		private System.ComponentModel.Container components;
		private AppDesktop m_App;
		private static CultureInfo m_ci;
		private string m_sYes = "";
		private string m_sNo = "";
		private string m_sOK = "";
		private string m_sCancel = "";
		/// <summary>
		/// Static, and rebuilt on every Load, so all instances share the most recently created
		/// manager.
		/// </summary>
		private static ResourceManager m_DialogResourceMgr;

        /// <summary>
        /// Only stores values; the label, checkbox and captions stay at their resource defaults
        /// until the Load handler runs.
        /// </summary>
        public GenericPromptDlg(AppDesktop app, string sTitle, string sMsg, bool bChecked, MessageBoxButtons buttons)
		{
            InitializeComponent();
            this.m_App = app;
		    this.Text = sTitle;
		    this.m_sMessage = sMsg;
		    this.m_bChecked = bChecked;
		    this.m_buttons = buttons;
            // m_ci is static, so each new instance overwrites the culture for all instances.
            m_ci = AppDesktop.m_ci;
        }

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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenericPromptDlg));
            this.IDCANCEL = new System.Windows.Forms.Button();
            this.IDOK = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.DoNotDisplayCheckBox = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // IDCANCEL
            // 
            resources.ApplyResources(this.IDCANCEL, "IDCANCEL");
            this.IDCANCEL.Cursor = System.Windows.Forms.Cursors.Default;
            this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.IDCANCEL.Name = "IDCANCEL";
            this.IDCANCEL.Click += new System.EventHandler(this.IDCANCEL_Click);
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
            this.panel1.Controls.Add(this.IDOK);
            this.panel1.Controls.Add(this.IDCANCEL);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // DoNotDisplayCheckBox
            // 
            resources.ApplyResources(this.DoNotDisplayCheckBox, "DoNotDisplayCheckBox");
            this.DoNotDisplayCheckBox.Name = "DoNotDisplayCheckBox";
            // 
            // GenericPromptDlg
            // 
            this.AcceptButton = this.IDOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.DoNotDisplayCheckBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GenericPromptDlg";
            this.ShowInTaskbar = false;
            this.Tag = "Change the Tag property to your dialog";
            this.Load += new System.EventHandler(this.GenericPromptDlg_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		private void GenericPromptDlg_Load(object sender, System.EventArgs e)
		{
			Assembly assy = System.Reflection.Assembly.GetExecutingAssembly();
			// The base name must match the embedded resource name, or the GetString calls below
			// fail to find the strings.
			m_DialogResourceMgr = new ResourceManager("Connex.DialogStrings", assy);

			this.label1.Text = m_sMessage;
		    this.DoNotDisplayCheckBox.Checked = m_bChecked;

            // The culture comes from m_ci, which the most recently constructed dialog set.
            m_sYes = m_DialogResourceMgr.GetString("Yes", m_ci);
            m_sNo = m_DialogResourceMgr.GetString("No", m_ci);
            m_sOK = m_DialogResourceMgr.GetString("OK", m_ci);
            m_sCancel = m_DialogResourceMgr.GetString("Cancel", m_ci);

		    // OK, OKCancel and YesNo relabel the buttons (IDOK_Click/IDCANCEL_Click read the
		    // captions). The other styles keep the captions from the form resources.
		    switch (m_buttons)
		    {
			    case MessageBoxButtons.OK:
				    IDOK.Text = m_sOK;
				    // With OK only, Cancel is hidden, and Esc and Enter both resolve to OK.
				    IDCANCEL.Hide();
				    IDCANCEL.Enabled = false;
				    this.CancelButton = this.IDOK;
				    this.AcceptButton = this.IDOK;
				    break;
			    case MessageBoxButtons.OKCancel:
				    IDOK.Text = m_sOK;
				    IDCANCEL.Text = m_sCancel;
				    break;
			    // For these two styles the captions usually match none of the localized strings,
			    // so the buttons' own OK and Cancel results stand.
			    case MessageBoxButtons.AbortRetryIgnore:
				    break;
			    case MessageBoxButtons.YesNoCancel:
				    break;
			    case MessageBoxButtons.YesNo:
				    IDOK.Text = m_sYes;
				    IDCANCEL.Text = m_sNo;
				    break;
		    }
		}

        /// <summary>
        /// Returns the state of the "Do not display" checkbox.
        /// </summary>
        public bool DoNotDisplay
        {
			// Reads the live control, so the value reflects any change the user made before
			// closing.
			get { return DoNotDisplayCheckBox.Checked; }
        }

        private void IDOK_Click(object sender, System.EventArgs e)
		{
			// The result depends on the caption. If it matches neither string, the DialogResult
			// that the button already set on the form (OK here) stays in place.
			if (IDOK.Text == m_sYes)
			{
				// With YesNo the caption is m_sYes, so the form returns Yes instead of the
				// button's preset OK.
				this.DialogResult = DialogResult.Yes;
			}
			else if (IDOK.Text == m_sOK)
			{
				this.DialogResult = DialogResult.OK;
			}
        }

        private void IDCANCEL_Click(object sender, System.EventArgs e)
        {
			// The same rule applies here: if the caption matches neither string, the button's own
			// result, Cancel, stays.
			if (IDCANCEL.Text == m_sNo)
			{	
				// With YesNo the caption is m_sNo, so the form returns No instead of Cancel.
				this.DialogResult = DialogResult.No;
			}
			else if (IDCANCEL.Text == m_sCancel)
			{
				this.DialogResult = DialogResult.Cancel;
			}
		}

    }
}
