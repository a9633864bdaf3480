/*
 * Shows four spell check options as check boxes, seeded from the constructor arguments. The caller
 * reads the choices back through the four read-only properties after the dialog closes; Enter
 * accepts and Escape cancels. The Help button and F1 open context help keyed by the form's Tag.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using DataLib;
using UtilityLib;

namespace Connex
{
	/// <summary>
	/// Summary description for OptionsSpellCheckGeneralDlg.
	/// </summary>
	internal class OptionsSpellCheckGeneralDlg : Form
	{
		private AppDesktop m_App = null;

		protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDCANCEL;
		protected System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.CheckBox IgnoreDomainNamesCheckBox;
		private System.Windows.Forms.CheckBox IgnoreWordsWithNumbersCheckBox;
		private System.Windows.Forms.CheckBox IgnoreAllCapsWordsCheckBox;
		private System.Windows.Forms.CheckBox IgnoreCapitalizedWordsCheckBox;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public OptionsSpellCheckGeneralDlg( AppDesktop app, 
			bool bIgnoreCapitalizedWords, bool bIgnoreAllCapsWords, bool bIgnoreWordsWithNumbers, bool bIgnoreDomainNames)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_App = app;

			// These assignments run after InitializeComponent, so they replace the designer's
			// default, which checks IgnoreDomainNames.
			IgnoreCapitalizedWordsCheckBox.Checked = bIgnoreCapitalizedWords;
			IgnoreAllCapsWordsCheckBox.Checked = bIgnoreAllCapsWords;
			IgnoreWordsWithNumbersCheckBox.Checked = bIgnoreWordsWithNumbers;
			IgnoreDomainNamesCheckBox.Checked = bIgnoreDomainNames;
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsSpellCheckGeneralDlg));
            this.IDHELP = new System.Windows.Forms.Button();
            this.IDCANCEL = new System.Windows.Forms.Button();
            this.IDOK = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.IgnoreDomainNamesCheckBox = new System.Windows.Forms.CheckBox();
            this.IgnoreWordsWithNumbersCheckBox = new System.Windows.Forms.CheckBox();
            this.IgnoreAllCapsWordsCheckBox = new System.Windows.Forms.CheckBox();
            this.IgnoreCapitalizedWordsCheckBox = new System.Windows.Forms.CheckBox();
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
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.IDHELP);
            this.panel1.Controls.Add(this.IDOK);
            this.panel1.Controls.Add(this.IDCANCEL);
            this.panel1.Name = "panel1";
            // 
            // IgnoreDomainNamesCheckBox
            // 
            resources.ApplyResources(this.IgnoreDomainNamesCheckBox, "IgnoreDomainNamesCheckBox");
            this.IgnoreDomainNamesCheckBox.Checked = true;
            this.IgnoreDomainNamesCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.IgnoreDomainNamesCheckBox.Name = "IgnoreDomainNamesCheckBox";
            // 
            // IgnoreWordsWithNumbersCheckBox
            // 
            resources.ApplyResources(this.IgnoreWordsWithNumbersCheckBox, "IgnoreWordsWithNumbersCheckBox");
            this.IgnoreWordsWithNumbersCheckBox.Name = "IgnoreWordsWithNumbersCheckBox";
            // 
            // IgnoreAllCapsWordsCheckBox
            // 
            resources.ApplyResources(this.IgnoreAllCapsWordsCheckBox, "IgnoreAllCapsWordsCheckBox");
            this.IgnoreAllCapsWordsCheckBox.Name = "IgnoreAllCapsWordsCheckBox";
            // 
            // IgnoreCapitalizedWordsCheckBox
            // 
            resources.ApplyResources(this.IgnoreCapitalizedWordsCheckBox, "IgnoreCapitalizedWordsCheckBox");
            this.IgnoreCapitalizedWordsCheckBox.Name = "IgnoreCapitalizedWordsCheckBox";
            // 
            // OptionsSpellCheckGeneralDlg
            // 
            this.AcceptButton = this.IDOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.IgnoreDomainNamesCheckBox);
            this.Controls.Add(this.IgnoreWordsWithNumbersCheckBox);
            this.Controls.Add(this.IgnoreAllCapsWordsCheckBox);
            this.Controls.Add(this.IgnoreCapitalizedWordsCheckBox);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsSpellCheckGeneralDlg";
            this.ShowInTaskbar = false;
            this.Tag = "OptionsSpellCheckGeneralDlg";
            this.Load += new System.EventHandler(this.OptionsSpellCheckGeneralDlg_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OptionsSpellCheckGeneralDlg_HelpRequested);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		private void OptionsSpellCheckGeneralDlg_Load(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Each property reads its check box at call time, so after Cancel it still returns
		/// whatever the user ticked; the caller must use the dialog result to decide whether to
		/// keep the values.
		/// </summary>
		public bool IgnoreCapitalizedWords
		{
			get {return IgnoreCapitalizedWordsCheckBox.Checked;}
		}
		public bool IgnoreAllCapsWords
		{
			get {return IgnoreAllCapsWordsCheckBox.Checked;}
		}
		public bool IgnoreWordsWithNumbers
		{
			get {return IgnoreWordsWithNumbersCheckBox.Checked;}
		}
		public bool IgnoreDomainNames
		{
			get {return IgnoreDomainNamesCheckBox.Checked;}
		}


		private void IDHELP_Click(object sender, System.EventArgs e)
		{
            UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
		}
		/// <summary>
		/// Marking the request handled stops it from being passed on after the context help is
		/// shown.
		/// </summary>
		private void OptionsSpellCheckGeneralDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
            UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
			hlpevent.Handled = true;
		}

	}//endof class
}
