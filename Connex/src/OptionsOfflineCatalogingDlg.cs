/*
 * A dialog for editing four offline cataloging settings: the class scheme, the holding library
 * code, the institution symbol and the NUC symbol. The constructor stores the caller's values, and
 * Load copies them into the controls. The OK handler copies the control text back into the fields,
 * and the read-only properties return those fields. Callers read the properties after ShowDialog
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
namespace Connex
{
	/// <summary>
	/// Summary description for OptionsOfflineCatalogingDlg.
	/// </summary>
	internal class OptionsOfflineCatalogingDlg : System.Windows.Forms.Form
	{// PROTECTED INSTANCE VARIABLES, CONSTANTS...

		/// <summary>
		/// These buttons sit in panel1. OK and Cancel close the dialog through their DialogResult,
		/// while Help only opens context help.
		/// </summary>
		protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDCANCEL;
		protected System.Windows.Forms.Button IDOK;

//### Subtypes	

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label NUCSymbolLabel;
		private System.Windows.Forms.TextBox OfflineNUCSymbolTextBox;
		private System.Windows.Forms.Label ClassSchemeLabel;
		/// <summary>
		/// DropDownList style means only the six resource-supplied items can be chosen, and nothing
		/// can be typed in.
		/// </summary>
		private System.Windows.Forms.ComboBox OfflineClassSchemeDropList;
		private System.Windows.Forms.TextBox OfflineHoldingLibraryCodeTextBox;
		private System.Windows.Forms.Label HoldingLibraryCodeLabel;
		private System.Windows.Forms.Label InstSymbolLabel;
        private System.Windows.Forms.TextBox OfflineInstSymbolTextBox;
        private System.ComponentModel.Container components = null;

// PRIVATE INSTANCE VARIABLES, PROPERTIES, CONSTANTS...
//### Member Data
		
		private string m_sOfflineClassScheme = "";
		/// <summary>
		/// Holds the upper-cased constructor value until OK replaces it with the typed text.
		/// </summary>
		private string m_sOfflineHoldingLibraryCode = "";
		private string m_sOfflineInstSymbol = "";
		private string m_sOfflineNUCSymbol = "";

		public OptionsOfflineCatalogingDlg( string sOfflineClassScheme,
											string sOfflineHoldingLibraryCode,
											string sOfflineInstSymbol,
											string sOfflineNUCSymbol)
		{
			InitializeComponent();

			// A null argument leaves the field at its empty-string default, so Load and the
			// getters never see null.
			if (sOfflineClassScheme != null)
			{
				m_sOfflineClassScheme = sOfflineClassScheme;
			}
			if (sOfflineHoldingLibraryCode != null)
			{
				// The holding library code and institution symbol are upper-cased with the
				// application culture on the way in. The class scheme and NUC symbol keep their
				// case.
				m_sOfflineHoldingLibraryCode = sOfflineHoldingLibraryCode.ToUpper(AppDesktop.m_ci);
			}
			if (sOfflineInstSymbol != null)
			{
				m_sOfflineInstSymbol = sOfflineInstSymbol.ToUpper(AppDesktop.m_ci);
			}
			if (sOfflineNUCSymbol != null)
			{
				m_sOfflineNUCSymbol = sOfflineNUCSymbol;
			}

		}

		/// <summary>
		/// Disposing the components container also releases any components registered with it, then
		/// the base form cleans up its controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Control text, positions and sizes come from the resource file. AcceptButton and
		/// CancelButton tie Enter and Esc to OK and Cancel.
		/// </summary>
		private void InitializeComponent()
		{
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OptionsOfflineCatalogingDlg));
            this.IDHELP = new System.Windows.Forms.Button();
            this.IDCANCEL = new System.Windows.Forms.Button();
            this.IDOK = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.NUCSymbolLabel = new System.Windows.Forms.Label();
            this.OfflineNUCSymbolTextBox = new System.Windows.Forms.TextBox();
            this.ClassSchemeLabel = new System.Windows.Forms.Label();
            this.OfflineClassSchemeDropList = new System.Windows.Forms.ComboBox();
            this.OfflineHoldingLibraryCodeTextBox = new System.Windows.Forms.TextBox();
            this.HoldingLibraryCodeLabel = new System.Windows.Forms.Label();
            this.InstSymbolLabel = new System.Windows.Forms.Label();
            this.OfflineInstSymbolTextBox = new System.Windows.Forms.TextBox();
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
            // panel1
            // 
            this.panel1.Controls.Add(this.IDHELP);
            this.panel1.Controls.Add(this.IDOK);
            this.panel1.Controls.Add(this.IDCANCEL);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // NUCSymbolLabel
            // 
            resources.ApplyResources(this.NUCSymbolLabel, "NUCSymbolLabel");
            this.NUCSymbolLabel.Name = "NUCSymbolLabel";
            // 
            // OfflineNUCSymbolTextBox
            // 
            resources.ApplyResources(this.OfflineNUCSymbolTextBox, "OfflineNUCSymbolTextBox");
            this.OfflineNUCSymbolTextBox.Name = "OfflineNUCSymbolTextBox";
            // 
            // ClassSchemeLabel
            // 
            resources.ApplyResources(this.ClassSchemeLabel, "ClassSchemeLabel");
            this.ClassSchemeLabel.Name = "ClassSchemeLabel";
            // 
            // OfflineClassSchemeDropList
            // 
            resources.ApplyResources(this.OfflineClassSchemeDropList, "OfflineClassSchemeDropList");
            this.OfflineClassSchemeDropList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.OfflineClassSchemeDropList.Items.AddRange(new object[] {
            resources.GetString("OfflineClassSchemeDropList.Items"),
            resources.GetString("OfflineClassSchemeDropList.Items1"),
            resources.GetString("OfflineClassSchemeDropList.Items2"),
            resources.GetString("OfflineClassSchemeDropList.Items3"),
            resources.GetString("OfflineClassSchemeDropList.Items4"),
            resources.GetString("OfflineClassSchemeDropList.Items5")});
            this.OfflineClassSchemeDropList.Name = "OfflineClassSchemeDropList";
            // 
            // OfflineHoldingLibraryCodeTextBox
            // 
            resources.ApplyResources(this.OfflineHoldingLibraryCodeTextBox, "OfflineHoldingLibraryCodeTextBox");
            this.OfflineHoldingLibraryCodeTextBox.Name = "OfflineHoldingLibraryCodeTextBox";
            // 
            // HoldingLibraryCodeLabel
            // 
            resources.ApplyResources(this.HoldingLibraryCodeLabel, "HoldingLibraryCodeLabel");
            this.HoldingLibraryCodeLabel.Name = "HoldingLibraryCodeLabel";
            // 
            // InstSymbolLabel
            // 
            resources.ApplyResources(this.InstSymbolLabel, "InstSymbolLabel");
            this.InstSymbolLabel.Name = "InstSymbolLabel";
            // 
            // OfflineInstSymbolTextBox
            // 
            resources.ApplyResources(this.OfflineInstSymbolTextBox, "OfflineInstSymbolTextBox");
            this.OfflineInstSymbolTextBox.Name = "OfflineInstSymbolTextBox";
            // 
            // OptionsOfflineCatalogingDlg
            // 
            this.AcceptButton = this.IDOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.NUCSymbolLabel);
            this.Controls.Add(this.OfflineNUCSymbolTextBox);
            this.Controls.Add(this.OfflineHoldingLibraryCodeTextBox);
            this.Controls.Add(this.OfflineInstSymbolTextBox);
            this.Controls.Add(this.ClassSchemeLabel);
            this.Controls.Add(this.OfflineClassSchemeDropList);
            this.Controls.Add(this.HoldingLibraryCodeLabel);
            this.Controls.Add(this.InstSymbolLabel);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsOfflineCatalogingDlg";
            this.ShowInTaskbar = false;
            this.Tag = "OptionsOfflineCatalogingDlg";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OptionsOfflineCatalogingDlg_HelpRequested);
            this.Load += new System.EventHandler(this.OptionsOfflineCatalogingDlg_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// Fills the controls from the fields. Because the constructor replaces null with an empty
		/// string, every control gets a string.
		/// </summary>
		private void OptionsOfflineCatalogingDlg_Load(object sender, System.EventArgs e)
		{

			OfflineClassSchemeDropList.Text = m_sOfflineClassScheme;
			OfflineHoldingLibraryCodeTextBox.Text  = m_sOfflineHoldingLibraryCode;
			OfflineInstSymbolTextBox.Text  = m_sOfflineInstSymbol;
			OfflineNUCSymbolTextBox.Text  = m_sOfflineNUCSymbol;

 		}

		#endregion

		#region Properties
		/// <summary>
		/// Returns the constructor value, or the drop-list text once OK has been pressed.
		/// </summary>
		public string OfflineClassScheme
		{
			get
			{
				return m_sOfflineClassScheme;
			}
		}
		public string OfflineHoldingLibraryCode
		{
			get
			{
				// Upper-cased again because OK stores the text as typed. This uses the current
				// culture, not AppDesktop.m_ci.
				return m_sOfflineHoldingLibraryCode.ToUpper();
			}
		}
		public string OfflineInstSymbol
		{
			get
			{
				return m_sOfflineInstSymbol.ToUpper();
			}
		}
		public string OfflineNUCSymbol
		{
			get
			{
				return m_sOfflineNUCSymbol;
			}
		}
	
		#endregion

		#region Regular methods

		//used when Choosing Help with cursor
		private void IDHELP_Click(object sender, System.EventArgs e)
		{
            // The form's Tag, set to the form name during initialization, is the key that picks
            // the help topic.
            UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
		}
		private void OptionsOfflineCatalogingDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
            UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
			// Marks the help request handled so it does not also go on to the owner form.
			hlpevent.Handled = true;
		}

		private void IDOK_Click(object sender, System.EventArgs e)
		{
			// Runs before the OK result closes the dialog. Cancel skips it, so the properties then
			// return the constructor values. Text is stored exactly as typed.
			m_sOfflineClassScheme =  OfflineClassSchemeDropList.Text;
			// No validation is done, so empty or whitespace text is accepted as it stands.
			m_sOfflineHoldingLibraryCode =  OfflineHoldingLibraryCodeTextBox.Text;
			m_sOfflineInstSymbol =  OfflineInstSymbolTextBox.Text;
			m_sOfflineNUCSymbol =  OfflineNUCSymbolTextBox.Text;
		}
		#endregion
	}
}
