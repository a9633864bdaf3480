/*
 * Lets the user tick which field groups, 1xx through 8xx, are included, one checkbox per group.
 * The caller passes the current eight flags; Load copies them onto the checkboxes and overrides
 * the designer's all-checked defaults. The results come straight from the checkbox state, either
 * per group through the Is?xxChecked properties or as one digit string through
 * AutoTransliterateFields. Nothing is committed on OK, so these properties also return the edited
 * state after Cancel; the DialogResult decides whether to use them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using UtilityLib;
using System.Security.Cryptography;
using System.Text;
using System.Resources;

namespace Connex
{
	/// <summary>
	/// Summary description for OptionsTransliterateChooseFieldsDlg.
	/// </summary>
	internal class OptionsTransliterateChooseFieldsDlg : System.Windows.Forms.Form
	{
		private AppDesktop m_App;

		/// <summary>
		/// These fields keep the caller's flags only until Load puts them onto the checkboxes; they
		/// are not read afterwards.
		/// </summary>
		private bool m_b1xx = true;
		private bool m_b2xx = true;
		private bool m_b3xx = true;
		private bool m_b4xx = true;
		private bool m_b5xx = true;
		private bool m_b6xx = true;
		private bool m_b7xx = true;
		private bool m_b8xx = true;

		protected System.Windows.Forms.Button IDHELP;
		protected System.Windows.Forms.Button IDCANCEL;
		protected System.Windows.Forms.Button IDOK;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.CheckBox checkBox1xx;
		private System.Windows.Forms.CheckBox checkBox2xx;
		private System.Windows.Forms.CheckBox checkBox3xx;
		private System.Windows.Forms.CheckBox checkBox4xx;
		private System.Windows.Forms.CheckBox checkBox5xx;
		private System.Windows.Forms.CheckBox checkBox6xx;
		private System.Windows.Forms.CheckBox checkBox7xx;
		private System.Windows.Forms.CheckBox checkBox8xx;

		/// <summary>
		/// The flags cannot go onto the checkboxes here; Load applies them after
		/// InitializeComponent has set every box to checked.
		/// </summary>
		public OptionsTransliterateChooseFieldsDlg(AppDesktop app, 
			bool b1xx,
			bool b2xx,
			bool b3xx,
			bool b4xx,
			bool b5xx,
			bool b6xx,
			bool b7xx,
			bool b8xx
			)
		{
			InitializeComponent();

			m_App = app;

			m_b1xx = b1xx;
			m_b2xx = b2xx;
			m_b3xx = b3xx;
			m_b4xx = b4xx;
			m_b5xx = b5xx;
			m_b6xx = b6xx;
			m_b7xx = b7xx;
			m_b8xx = b8xx;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Connex.OptionsTransliterateChooseFieldsDlg));
			this.IDHELP = new System.Windows.Forms.Button();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.IDOK = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.checkBox1xx = new System.Windows.Forms.CheckBox();
			this.checkBox2xx = new System.Windows.Forms.CheckBox();
			this.checkBox3xx = new System.Windows.Forms.CheckBox();
			this.checkBox4xx = new System.Windows.Forms.CheckBox();
			this.checkBox5xx = new System.Windows.Forms.CheckBox();
			this.checkBox6xx = new System.Windows.Forms.CheckBox();
			this.checkBox7xx = new System.Windows.Forms.CheckBox();
			this.checkBox8xx = new System.Windows.Forms.CheckBox();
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
			// checkBox1xx
			// 
			resources.ApplyResources(this.checkBox1xx, "checkBox1xx");
			this.checkBox1xx.Checked = true;
			this.checkBox1xx.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox1xx.Name = "checkBox1xx";
			// 
			// checkBox2xx
			// 
			resources.ApplyResources(this.checkBox2xx, "checkBox2xx");
			this.checkBox2xx.Checked = true;
			this.checkBox2xx.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox2xx.Name = "checkBox2xx";
			// 
			// checkBox3xx
			// 
			resources.ApplyResources(this.checkBox3xx, "checkBox3xx");
			this.checkBox3xx.Checked = true;
			this.checkBox3xx.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox3xx.Name = "checkBox3xx";
			// 
			// checkBox4xx
			// 
			resources.ApplyResources(this.checkBox4xx, "checkBox4xx");
			this.checkBox4xx.Checked = true;
			this.checkBox4xx.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox4xx.Name = "checkBox4xx";
			// 
			// checkBox5xx
			// 
			resources.ApplyResources(this.checkBox5xx, "checkBox5xx");
			this.checkBox5xx.Checked = true;
			this.checkBox5xx.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox5xx.Name = "checkBox5xx";
			// 
			// checkBox6xx
			// 
			resources.ApplyResources(this.checkBox6xx, "checkBox6xx");
			this.checkBox6xx.Checked = true;
			this.checkBox6xx.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox6xx.Name = "checkBox6xx";
			// 
			// checkBox7xx
			// 
			resources.ApplyResources(this.checkBox7xx, "checkBox7xx");
			this.checkBox7xx.Checked = true;
			this.checkBox7xx.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox7xx.Name = "checkBox7xx";
			// 
			// checkBox8xx
			// 
			resources.ApplyResources(this.checkBox8xx, "checkBox8xx");
			this.checkBox8xx.Checked = true;
			this.checkBox8xx.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox8xx.Name = "checkBox8xx";
			// 
			// OptionsTransliterateChooseFieldsDlg
			// 
			this.AcceptButton = this.IDOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.IDCANCEL;
			this.Controls.Add(this.checkBox1xx);
			this.Controls.Add(this.checkBox2xx);
			this.Controls.Add(this.checkBox3xx);
			this.Controls.Add(this.checkBox4xx);
			this.Controls.Add(this.checkBox5xx);
			this.Controls.Add(this.checkBox6xx);
			this.Controls.Add(this.checkBox7xx);
			this.Controls.Add(this.checkBox8xx);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptionsTransliterateChooseFieldsDlg";
			this.ShowInTaskbar = false;
			this.Tag = "OptionsTransliterateChooseFieldsDlg";
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OptionsTransliterateChooseFieldsDlg_HelpRequested);
			this.Load += new System.EventHandler(this.OptionsTransliterateChooseFieldsDlg_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Overrides the designer's default of all boxes checked with the caller's flags.
		/// </summary>
		private void OptionsTransliterateChooseFieldsDlg_Load(object sender, System.EventArgs e)
		{
			checkBox1xx.Checked = m_b1xx;
			checkBox2xx.Checked = m_b2xx;
			checkBox3xx.Checked = m_b3xx;
			checkBox4xx.Checked = m_b4xx;
			checkBox5xx.Checked = m_b5xx;
			checkBox6xx.Checked = m_b6xx;
			checkBox7xx.Checked = m_b7xx;
			checkBox8xx.Checked = m_b8xx;
		}

		/// <summary>
		/// Each of these properties reads its checkbox live rather than the stored field.
		/// </summary>
		public bool Is1xxChecked
		{
			get 
			{ 
				return checkBox1xx.Checked; 
			} 
		} 

		public bool Is2xxChecked
		{
			get 
			{ 
				return checkBox2xx.Checked; 
			} 
		} 

		public bool Is3xxChecked
		{
			get 
			{ 
				return checkBox3xx.Checked; 
			} 
		} 

		public bool Is4xxChecked
		{
			get 
			{ 
				return checkBox4xx.Checked; 
			} 
		} 

		public bool Is5xxChecked
		{
			get 
			{ 
				return checkBox5xx.Checked; 
			} 
		} 

		public bool Is6xxChecked
		{
			get 
			{ 
				return checkBox6xx.Checked; 
			} 
		} 

		public bool Is7xxChecked
		{
			get 
			{ 
				return checkBox7xx.Checked; 
			} 
		} 

		public bool Is8xxChecked
		{
			get 
			{ 
				return checkBox8xx.Checked; 
			} 
		} 

		/// <summary>
		/// Builds one digit per checked group in ascending order. For example, 1xx, 2xx and 6xx
		/// checked gives "126", and none checked gives "".
		/// </summary>
		public string AutoTransliterateFields
		{
			get 
			{ 
				StringBuilder sb = new StringBuilder();
				if (checkBox1xx.Checked)
					sb.Append("1");
				if (checkBox2xx.Checked)
					sb.Append("2");
				if (checkBox3xx.Checked)
					sb.Append("3");
				if (checkBox4xx.Checked)
					sb.Append("4");
				if (checkBox5xx.Checked)
					sb.Append("5");
				if (checkBox6xx.Checked)
					sb.Append("6");
				if (checkBox7xx.Checked)
					sb.Append("7");
				if (checkBox8xx.Checked)
					sb.Append("8");

				return sb.ToString();
			} 
		} 

		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			ClientHelp.ShowContextHelp(this, this.Tag.ToString());	
		}

		private void OptionsTransliterateChooseFieldsDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			ClientHelp.ShowContextHelp(this, this.Tag.ToString());
			hlpevent.Handled = true;	
		}

		private void IDOK_Click(object sender, System.EventArgs e)
		{
		}

		private void AutotransliterateCheckBoxTip_Click(object sender, System.EventArgs e)
		{		
		}
	}
}
