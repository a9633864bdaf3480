/*
 * Modal dialog that edits three production options: a count of extra cards and two checkboxes. The
 * constructor copies the current values from the options object. OK validates the count and writes
 * all three values back. A failed check makes the Closing handler cancel that one close so the
 * entry can be corrected. The properties read the controls directly for callers after the dialog
 * closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using UtilityLib;

namespace Connex
{
	/// <summary>
	/// Summary description for AltProduceDlg.
	/// </summary>
	internal class AltProduceDlg : System.Windows.Forms.Form
	{
		/// <summary>
		/// Upper bound for the extra cards count; 0 through 255 are accepted.
		/// </summary>
		private const int nExtraCardsMax   = 255;
				
		/// <summary>
		/// Cleared by a failed validation and read by IDOK_Click and the Closing handler. That
		/// handler sets it back to true after cancelling, so each failure blocks only one close.
		/// </summary>
		private bool m_bCanClose = true;
		
		private OptionsLib.Options m_Options;

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button IDHELP;
		private System.Windows.Forms.Button IDCANCEL;
		private System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.TextBox ExtraCardsTextBox;
		private System.Windows.Forms.CheckBox AllProduceCheckBox;
		private System.Windows.Forms.CheckBox AdProduceCheckBox;
		private System.Windows.Forms.Label ExtraCardsLabel;
		private System.ComponentModel.Container components;

		public AltProduceDlg(OptionsLib.Options options)
		{
			InitializeComponent();
			
			m_Options = options;
			if(m_Options != null)
			{
				ExtraCardsTextBox.Text = m_Options.ExtraCards.ToString();
				AllProduceCheckBox.Checked = m_Options.AllProduce;
				AdProduceCheckBox.Checked = m_Options.AdProduce;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AltProduceDlg));
			this.panel1 = new System.Windows.Forms.Panel();
			this.IDHELP = new System.Windows.Forms.Button();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.IDOK = new System.Windows.Forms.Button();
			this.ExtraCardsLabel = new System.Windows.Forms.Label();
			this.ExtraCardsTextBox = new System.Windows.Forms.TextBox();
			this.AllProduceCheckBox = new System.Windows.Forms.CheckBox();
			this.AdProduceCheckBox = new System.Windows.Forms.CheckBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.IDHELP);
			this.panel1.Controls.Add(this.IDCANCEL);
			this.panel1.Controls.Add(this.IDOK);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// IDHELP
			// 
			resources.ApplyResources(this.IDHELP, "IDHELP");
			this.IDHELP.Name = "IDHELP";
			this.IDHELP.Click += new System.EventHandler(this.IDHELP_Click);
			// 
			// IDCANCEL
			// 
			this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.IDCANCEL, "IDCANCEL");
			this.IDCANCEL.Name = "IDCANCEL";
			// 
			// IDOK
			// 
			this.IDOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.IDOK, "IDOK");
			this.IDOK.Name = "IDOK";
			this.IDOK.Click += new System.EventHandler(this.IDOK_Click);
			// Mono closes a modal form as soon as a button sets its DialogResult, before the button's Click handlers;
			// OK's result is set after IDOK_Click instead, so the Closing handler sees its flag as on .NET;
			// and a dialog shown again starts with no result, as ShowDialog gives it on .NET.
			this.IDOK.DialogResult = System.Windows.Forms.DialogResult.None;
			this.IDOK.Click += delegate { if (this.DialogResult == System.Windows.Forms.DialogResult.None) this.DialogResult = System.Windows.Forms.DialogResult.OK; };
			this.VisibleChanged += delegate { if (this.Visible) this.DialogResult = System.Windows.Forms.DialogResult.None; };
			// 
			// ExtraCardsLabel
			// 
			resources.ApplyResources(this.ExtraCardsLabel, "ExtraCardsLabel");
			this.ExtraCardsLabel.Name = "ExtraCardsLabel";
			// 
			// ExtraCardsTextBox
			// 
			resources.ApplyResources(this.ExtraCardsTextBox, "ExtraCardsTextBox");
			this.ExtraCardsTextBox.Name = "ExtraCardsTextBox";
			// 
			// AllProduceCheckBox
			// 
			resources.ApplyResources(this.AllProduceCheckBox, "AllProduceCheckBox");
			this.AllProduceCheckBox.Name = "AllProduceCheckBox";
			// 
			// AdProduceCheckBox
			// 
			resources.ApplyResources(this.AdProduceCheckBox, "AdProduceCheckBox");
			this.AdProduceCheckBox.Name = "AdProduceCheckBox";
			// 
			// AltProduceDlg
			// 
			this.AcceptButton = this.IDOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.IDCANCEL;
			this.Controls.Add(this.AdProduceCheckBox);
			this.Controls.Add(this.AllProduceCheckBox);
			this.Controls.Add(this.ExtraCardsTextBox);
			this.Controls.Add(this.ExtraCardsLabel);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AltProduceDlg";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Tag = "AltProduceDlg";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.AltProduceDlg_Closing);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.AltProduceDlg_HelpRequested);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Returns true when the entry is invalid: empty, not parsable by Convert.ToInt32, or
		/// outside 0..255. For example '300' and '-1' fail while '12' passes. On failure it shows a
		/// message and refocuses the box.
		/// </summary>
		private bool ValidateExtraCardsTextBox()
		{
			bool fInvalid = false;

			if(ExtraCardsTextBox.Text == "")
			{
				fInvalid=true;
				m_bCanClose = false;
			}

			else{
				
				try
				{
					 int nTmp = Convert.ToInt32(ExtraCardsTextBox.Text);

					if (nTmp <0 || nTmp > nExtraCardsMax ) // Is the number valid.
					{
						fInvalid=true;
						m_bCanClose = false;
					}
				}
				catch{ // Not numbers either
					fInvalid=true;
					m_bCanClose = false;
				}
			}

			if(fInvalid)
			{
				string sMessage = AppDesktop.m_MessageResourceMgr.GetString("AltProduceBadInput",AppDesktop.m_ci);
				MessageBox.Show(this,sMessage, Client.app.AppName);
				ExtraCardsTextBox.Focus();
			}

			return fInvalid;
		}	// 	 ValidateExtraCardsTextBox()


		/// <summary>
		/// The return value is not used; m_bCanClose carries the result. Options are written only
		/// if validation passed and an options object was given.
		/// </summary>
		private void IDOK_Click(object sender, System.EventArgs e)
		{
			ValidateExtraCardsTextBox();

			if(m_bCanClose && m_Options != null)
			{
				m_Options.ExtraCards = Convert.ToInt32(ExtraCardsTextBox.Text);
				m_Options.AdProduce = AdProduceCheckBox.Checked;
				m_Options.AllProduce = AllProduceCheckBox.Checked;
			}
		}

		private void AltProduceDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			ClientHelp.ShowContextHelp(this, this.Tag.ToString());
			hlpevent.Handled=true;
		}
		void IDHELP_Click(object sender, System.EventArgs e)
		{
			ClientHelp.ShowContextHelp(this,this.Tag.ToString());
		}


		private void AltProduceDlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// This forces the user to input a valid set of values.
			if (m_bCanClose == false)
			{
				m_bCanClose = true;
				e.Cancel = true;
			}
			
		}

		public bool AllProduce

		{
			get
			{
				return AllProduceCheckBox.Checked;
			}
		}

		public bool AdProduce

		{
			get
			{
				return AdProduceCheckBox.Checked;
			}
		}
		/// <summary>
		/// Converts the current text each time it is read.
		/// </summary>
		public int ExtraCards
		{
			get
			{
				return Convert.ToInt32(ExtraCardsTextBox.Text);
			}
		}
	}
}
