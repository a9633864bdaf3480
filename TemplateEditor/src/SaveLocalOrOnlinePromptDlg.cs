/*
 * A yes/no prompt whose message the caller supplies through LabelText before showing it. IDOK
 * closes with DialogResult.Yes and IDCANCEL with DialogResult.No. The help button and F1 both open
 * context help keyed on the form's Tag, "SaveLocalOrOnlinePromptDlg", and neither closes the
 * dialog.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using UtilityLib;
using DataLib;

namespace Connex
{
    /// <summary>
    /// Summary description for SaveLocalOrOnlinePromptDlg.
    /// </summary>
    public class SaveLocalOrOnlinePromptDlg : System.Windows.Forms.Form
	{
        /// <summary>
        /// Has no DialogResult, so clicking it shows help and leaves the dialog open.
        /// </summary>
        protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDCANCEL;
		protected System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        //
        // Constructor
        //
		public SaveLocalOrOnlinePromptDlg()
		{
			InitializeComponent();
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

			base.Dispose (disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof (SaveLocalOrOnlinePromptDlg));
			this.IDHELP = new System.Windows.Forms.Button();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.IDOK = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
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
			// IDCANCEL
			// 
			resources.ApplyResources(this.IDCANCEL, "IDCANCEL");
			this.IDCANCEL.Cursor = System.Windows.Forms.Cursors.Default;
			this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.No;
			this.IDCANCEL.Name = "IDCANCEL";
			// 
			// IDOK
			// 
			resources.ApplyResources(this.IDOK, "IDOK");
			this.IDOK.Cursor = System.Windows.Forms.Cursors.Default;
			this.IDOK.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.IDOK.Name = "IDOK";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.IDHELP);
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
			// SaveLocalOrOnlinePromptDlg
			// 
			this.AcceptButton = this.IDOK;
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.label1);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SaveLocalOrOnlinePromptDlg";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Tag = "SaveLocalOrOnlinePromptDlg";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.SaveLocalOrOnlinePromptDlg_HelpRequested);
			this.Load += new System.EventHandler(this.SaveLocalOrOnlinePromptDlg_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		// The prompt text the record editor shows (RecordEditor.ClosingAndContextMenu.cs sets it before ShowDialog).
		public string LabelText
		{
			// Because the constructor runs InitializeComponent first, a value set here replaces
			// the resource text on label1.
			get { return label1.Text; }
			set { label1.Text = value; }
		}

		private void SaveLocalOrOnlinePromptDlg_Load(object sender, System.EventArgs e)
		{
		}

		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			ClientHelp.ShowContextHelp(this, this.Tag.ToString());

		}

		private void SaveLocalOrOnlinePromptDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			ClientHelp.ShowContextHelp(this, this.Tag.ToString());
			// Marking the event handled stops the request from also reaching parent controls.
			hlpevent.Handled = true;
		}
	}
}
