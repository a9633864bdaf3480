using System;
using System.ComponentModel;
using System.Windows.Forms;
using UtilityLib;

namespace Connex
{
	/// <summary>
	/// After a period of inactivity, a pop up reminds the user that the database will be 
	/// reconnected in the given number of minutes if there is no keystroke, and gives the user the opportunity
	/// to reset the countdown
	/// </summary>
	internal class TimeoutResetDlg : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDCANCEL;
		protected System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label WarningText;

		private System.ComponentModel.Container components = null;

		public TimeoutResetDlg(string sMsg, int nMinutes)
		{
			InitializeComponent();
			// sMsg is a format string whose {0} takes the minutes, so "in {0} minutes" with 5
			// gives "in 5 minutes". A placeholder above {0} makes String.Format throw
			// FormatException.
			sMsg = String.Format(sMsg, nMinutes);
			WarningText.Text = sMsg;
			// The accessible name holds the same text, so screen readers announce the whole
			// warning.
			WarningText.AccessibleName = sMsg;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// This method is called from within the constructor to
		/// initialize the form.
		/// WARNING: Do not modify the contents of this method with the
		/// code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeoutResetDlg));
			this.IDHELP = new System.Windows.Forms.Button();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.IDOK = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.WarningText = new System.Windows.Forms.Label();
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
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.IDHELP);
			this.panel1.Controls.Add(this.IDOK);
			this.panel1.Controls.Add(this.IDCANCEL);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// WarningText
			// 
			resources.ApplyResources(this.WarningText, "WarningText");
			this.WarningText.Name = "WarningText";
			// 
			// TimeoutResetDlg
			// 
			this.AcceptButton = this.IDOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.IDCANCEL;
			this.Controls.Add(this.WarningText);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TimeoutResetDlg";
			this.ShowInTaskbar = false;
			this.Tag = "TimeoutResetDlg";
			this.TopMost = true;
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.TimeoutResetDlg_HelpRequested);
			this.Load += new System.EventHandler(this.TimeoutResetDlg_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void TimeoutResetDlg_Load(object sender, EventArgs e)
		{
		}

		// Handle the help button in the dialog.
		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			// The help topic key is the Tag set in InitializeComponent.
			ClientHelp.ShowContextHelp(this, this.Tag.ToString()); // Call help
		}

		private void TimeoutResetDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			ClientHelp.ShowContextHelp(this, this.Tag.ToString()); // Call help
			hlpevent.Handled = true;
		}
	}
}
