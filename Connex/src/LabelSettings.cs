/*
 * A modal dialog that edits two text pairs and a copy count. The caller sets the properties before
 * showing it, OnLoad copies them into the controls, and OnOK copies the edited values back and
 * closes. Cancel writes nothing back, so the only property it can change is Copies, through the
 * clamp in OnLoad. The Help button and F1 both open context help keyed by the form's Tag.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Connex
{
	internal class LabelSettings : Form
	{
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label labelCopies;
		private System.ComponentModel.Container components = null;
		private String m_sConstant1;
		private String m_sNumbers1;
		private String m_sConstant2;
		private String m_sNumbers2;
		private TextBox EditConstant1;
		private TextBox EditNumbers1;
		private TextBox EditConstant2;
		private TextBox EditNumbers2;
		private NumericUpDown NumericCopies;
		/// <summary>
		/// Starts at 1 to match the spinner's minimum.
		/// </summary>
		private int m_nCopies = 1;
		public int Copies
		{
			get{ return m_nCopies; }
			set{ m_nCopies = value; }
		}
		public String Constant1
		{
			get{ return m_sConstant1; }
			set{ m_sConstant1 = value; }
		}
		public String Numbers1
		{
			get{ return m_sNumbers1; }
			set{ m_sNumbers1 = value; }
		}
		public String Constant2
		{
			get{ return m_sConstant2; }
			set{ m_sConstant2 = value; }
		}
		public String Numbers2
		{
			get{ return m_sNumbers2; }
			set{ m_sNumbers2 = value; }
		}

		public LabelSettings()
		{
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		///<summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		///</summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LabelSettings));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.labelCopies = new System.Windows.Forms.Label();
			this.EditConstant1 = new System.Windows.Forms.TextBox();
			this.EditNumbers1 = new System.Windows.Forms.TextBox();
			this.EditConstant2 = new System.Windows.Forms.TextBox();
			this.EditNumbers2 = new System.Windows.Forms.TextBox();
			this.NumericCopies = new System.Windows.Forms.NumericUpDown();
			this.panel2 = new System.Windows.Forms.Panel();
			this.IDHELP = new System.Windows.Forms.Button();
			this.IDOK = new System.Windows.Forms.Button();
			this.IDCANCEL = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.NumericCopies)).BeginInit();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// labelCopies
			// 
			resources.ApplyResources(this.labelCopies, "labelCopies");
			this.labelCopies.Name = "labelCopies";
			// 
			// EditConstant1
			// 
			resources.ApplyResources(this.EditConstant1, "EditConstant1");
			this.EditConstant1.Name = "EditConstant1";
			// 
			// EditNumbers1
			// 
			resources.ApplyResources(this.EditNumbers1, "EditNumbers1");
			this.EditNumbers1.Name = "EditNumbers1";
			// 
			// EditConstant2
			// 
			resources.ApplyResources(this.EditConstant2, "EditConstant2");
			this.EditConstant2.Name = "EditConstant2";
			// 
			// EditNumbers2
			// 
			resources.ApplyResources(this.EditNumbers2, "EditNumbers2");
			this.EditNumbers2.Name = "EditNumbers2";
			// 
			// NumericCopies
			// 
			this.NumericCopies.AccessibleRole = System.Windows.Forms.AccessibleRole.SpinButton;
			resources.ApplyResources(this.NumericCopies, "NumericCopies");
			this.NumericCopies.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.NumericCopies.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.NumericCopies.Name = "NumericCopies";
			this.NumericCopies.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.IDHELP);
			this.panel2.Controls.Add(this.IDOK);
			this.panel2.Controls.Add(this.IDCANCEL);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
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
			this.IDOK.Click += new System.EventHandler(this.OnOK);
			// 
			// IDCANCEL
			// 
			resources.ApplyResources(this.IDCANCEL, "IDCANCEL");
			this.IDCANCEL.Cursor = System.Windows.Forms.Cursors.Default;
			this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.IDCANCEL.Name = "IDCANCEL";
			// 
			// LabelSettings
			// 
			this.AcceptButton = this.IDOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.IDCANCEL;
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.NumericCopies);
			this.Controls.Add(this.EditNumbers2);
			this.Controls.Add(this.EditConstant2);
			this.Controls.Add(this.EditNumbers1);
			this.Controls.Add(this.EditConstant1);
			this.Controls.Add(this.labelCopies);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LabelSettings";
			this.ShowInTaskbar = false;
			this.Tag = "LabelSettings";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.LabelSettings_HelpRequested);
			this.Load += new System.EventHandler(this.OnLoad);
			((System.ComponentModel.ISupportInitialize)(this.NumericCopies)).EndInit();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		private void OnOK(object sender, System.EventArgs e)
		{
			m_sConstant1 = EditConstant1.Text;
			m_sNumbers1 = EditNumbers1.Text;
			m_sConstant2 = EditConstant2.Text;
			m_sNumbers2 = EditNumbers2.Text;
			// The spinner's Minimum and Maximum keep this within 1 to 1000.
			m_nCopies = (int)NumericCopies.Value;
			Close();
		}
		private void OnLoad(object sender, System.EventArgs e)
		{
			EditConstant1.Text = m_sConstant1;
			EditNumbers1.Text = m_sNumbers1;
			EditConstant2.Text = m_sConstant2;
			EditNumbers2.Text = m_sNumbers2;
			// The value is clamped before it is assigned, because NumericUpDown.Value throws when
			// set outside Minimum and Maximum; for example, Copies 0 shows 1 and Copies 5000 shows
			// 1000.
			if( m_nCopies <= 0 )
			{
				m_nCopies = 1;
			}
			if( m_nCopies > 1000 )
			{
				m_nCopies = 1000;
			}
			NumericCopies.Value = m_nCopies;
		   // Selects the whole displayed number so typing replaces it; for example, a value of 25
		   // selects 2 characters.
		   NumericCopies.Select(0, NumericCopies.Value.ToString().Length);
		}

		protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDOK;
		protected System.Windows.Forms.Button IDCANCEL;
		private Panel panel2;

		private void IDHELP_Click(object sender, EventArgs e)
		{
			// Tag is set to "LabelSettings" in InitializeComponent and serves as the help key.
			UtilityLib.ClientHelp.ShowContextHelp(this, Tag.ToString());
		}

		private void LabelSettings_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			UtilityLib.ClientHelp.ShowContextHelp(this, Tag.ToString());
			hlpevent.Handled = true;	// tell parent that help has been done  
		}
	}
}
