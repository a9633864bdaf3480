/*
 * A modal options dialog for metadata extraction that edits three settings: how redirects are
 * handled, whether the 856 field keeps the original or the redirected URL, and a maximum wait
 * time. The constructor stores the caller's values, and the Load handler copies them into the
 * controls. Toggling Follow or Ignore calls EnableButtons, so the URL choice can only be edited
 * while redirects are followed. After ShowDialog returns, the caller reads the properties.
 * HandleRedirects changes only when OK is clicked, while the other two properties read the
 * controls directly.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Connex
{
	internal class ExtractMetadataAdvancedDlg : Form
	{
		private AppDesktop						m_App;

		private bool							m_bUseOriginalURLIn856 = true;
		/// <summary>
		/// Holds the constructor's choice until IDOK_Click overwrites it, so a cancelled dialog
		/// reports the original value.
		/// </summary>
		private Remoting.RemotingOptions.RedirectChoice	m_eHandleRedirects;
		private int								m_nMaxWaitTime = 1;

		protected System.Windows.Forms.Button				IDHELP;
		protected System.Windows.Forms.Button				IDCANCEL;
		protected System.Windows.Forms.Button				IDOK;
		private System.Windows.Forms.Panel					panel1;
		private System.Windows.Forms.Label					MaxWaitTimeLabel;
		private System.Windows.Forms.NumericUpDown			MaxWaitTimeUpDown;
		private System.Windows.Forms.GroupBox				HandleRedirectsGroupBox;
		private System.Windows.Forms.RadioButton			FollowRadioButton;
		private System.Windows.Forms.RadioButton			IgnoreRadioButton;
		private System.Windows.Forms.Panel					panel2;
		private System.Windows.Forms.RadioButton			UseOriginalURLIn856Radio;
		private System.Windows.Forms.RadioButton			UseRedirectedURLIn856Radio;
		private System.ComponentModel.Container components = null;

		public ExtractMetadataAdvancedDlg(AppDesktop app,
											Remoting.RemotingOptions.RedirectChoice eHandleRedirects,
											bool bUseOriginalURLIn856,
											int nMaxWaitTime)
		{
			InitializeComponent();

			m_App = app;
			m_eHandleRedirects = eHandleRedirects;
			m_bUseOriginalURLIn856 = bUseOriginalURLIn856;
			m_nMaxWaitTime = nMaxWaitTime;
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
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtractMetadataAdvancedDlg));
			this.IDHELP = new System.Windows.Forms.Button();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.IDOK = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.MaxWaitTimeLabel = new System.Windows.Forms.Label();
			this.MaxWaitTimeUpDown = new System.Windows.Forms.NumericUpDown();
			this.HandleRedirectsGroupBox = new System.Windows.Forms.GroupBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.UseOriginalURLIn856Radio = new System.Windows.Forms.RadioButton();
			this.UseRedirectedURLIn856Radio = new System.Windows.Forms.RadioButton();
			this.FollowRadioButton = new System.Windows.Forms.RadioButton();
			this.IgnoreRadioButton = new System.Windows.Forms.RadioButton();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.MaxWaitTimeUpDown)).BeginInit();
			this.HandleRedirectsGroupBox.SuspendLayout();
			this.panel2.SuspendLayout();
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
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.IDHELP);
			this.panel1.Controls.Add(this.IDOK);
			this.panel1.Controls.Add(this.IDCANCEL);
			this.panel1.Name = "panel1";
			// 
			// MaxWaitTimeLabel
			// 
			resources.ApplyResources(this.MaxWaitTimeLabel, "MaxWaitTimeLabel");
			this.MaxWaitTimeLabel.Name = "MaxWaitTimeLabel";
			// 
			// MaxWaitTimeUpDown
			// 
			resources.ApplyResources(this.MaxWaitTimeUpDown, "MaxWaitTimeUpDown");
			this.MaxWaitTimeUpDown.Minimum = new System.Decimal(new int[] {
																			  1,
																			  0,
																			  0,
																			  0});
			this.MaxWaitTimeUpDown.Name = "MaxWaitTimeUpDown";
			this.MaxWaitTimeUpDown.Value = new System.Decimal(new int[] {
																			1,
																			0,
																			0,
																			0});
			// 
			// HandleRedirectsGroupBox
			// 
			resources.ApplyResources(this.HandleRedirectsGroupBox, "HandleRedirectsGroupBox");
			this.HandleRedirectsGroupBox.Controls.Add(this.panel2);
			this.HandleRedirectsGroupBox.Controls.Add(this.FollowRadioButton);
			this.HandleRedirectsGroupBox.Controls.Add(this.IgnoreRadioButton);
			this.HandleRedirectsGroupBox.Name = "HandleRedirectsGroupBox";
			this.HandleRedirectsGroupBox.TabStop = false;
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Controls.Add(this.UseOriginalURLIn856Radio);
			this.panel2.Controls.Add(this.UseRedirectedURLIn856Radio);
			this.panel2.Name = "panel2";
			// 
			// UseOriginalURLIn856Radio
			// 
			resources.ApplyResources(this.UseOriginalURLIn856Radio, "UseOriginalURLIn856Radio");
			this.UseOriginalURLIn856Radio.Checked = true;
			this.UseOriginalURLIn856Radio.Name = "UseOriginalURLIn856Radio";
			this.UseOriginalURLIn856Radio.TabStop = true;
			// 
			// UseRedirectedURLIn856Radio
			// 
			resources.ApplyResources(this.UseRedirectedURLIn856Radio, "UseRedirectedURLIn856Radio");
			this.UseRedirectedURLIn856Radio.Name = "UseRedirectedURLIn856Radio";
			// 
			// FollowRadioButton
			// 
			resources.ApplyResources(this.FollowRadioButton, "FollowRadioButton");
			this.FollowRadioButton.Checked = true;
			this.FollowRadioButton.Name = "FollowRadioButton";
			this.FollowRadioButton.TabStop = true;
			this.FollowRadioButton.CheckedChanged += new System.EventHandler(this.FollowRadioButton_CheckedChanged);
			// 
			// IgnoreRadioButton
			// 
			resources.ApplyResources(this.IgnoreRadioButton, "IgnoreRadioButton");
			this.IgnoreRadioButton.Name = "IgnoreRadioButton";
			this.IgnoreRadioButton.CheckedChanged += new System.EventHandler(this.IgnoreRadioButton_CheckedChanged);
			// 
			// ExtractMetadataAdvancedDlg
			// 
			this.AcceptButton = this.IDOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.IDCANCEL;
			this.Controls.Add(this.HandleRedirectsGroupBox);
			this.Controls.Add(this.MaxWaitTimeUpDown);
			this.Controls.Add(this.MaxWaitTimeLabel);
			this.Controls.Add(this.panel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExtractMetadataAdvancedDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Tag = "ExtractMetadataAdvancedDlg";
			this.Load += new System.EventHandler(this.ExtractMetadataAdvancedDlg_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ExtractMetadataAdvancedDlg_HelpRequested);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.MaxWaitTimeUpDown)).EndInit();
			this.HandleRedirectsGroupBox.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void ExtractMetadataAdvancedDlg_Load(object sender, System.EventArgs e)
		{
			// NumericUpDown throws if this value lies outside its Minimum of 1 or its
			// resource-defined Maximum, so the caller must pass an in-range wait time.
			MaxWaitTimeUpDown.Value = m_nMaxWaitTime;

			switch (m_eHandleRedirects)
			{
				case Remoting.RemotingOptions.RedirectChoice.Ignore:
					FollowRadioButton.Checked = false;
					IgnoreRadioButton.Checked = true;
					break;

				// Every choice other than Ignore is shown as Follow.
				default:
					FollowRadioButton.Checked = true;
					IgnoreRadioButton.Checked = false;
					break;
			}

			UseOriginalURLIn856Radio.Checked = m_bUseOriginalURLIn856;
			UseRedirectedURLIn856Radio.Checked = ! m_bUseOriginalURLIn856;

			// Runs after the radios are set so the URL options start enabled or disabled to match
			// the loaded redirect choice.
			EnableButtons();
		}

		//////////////
		/// Properties
		//////////////
		public Remoting.RemotingOptions.RedirectChoice HandleRedirects
		{
			get
			{
				return m_eHandleRedirects;
			}
		}
		public bool UseOriginalURLIn856
		{
			get
			{
				// Reads the radio's current state even when it is disabled, so with Ignore
				// selected this returns whatever the URL choice was left at.
				return UseOriginalURLIn856Radio.Checked;
			}
		}
		public int MaxWaitTime
		{
			get
			{
				// The cast drops any fractional part of the decimal value.
				return (int)MaxWaitTimeUpDown.Value;
			}
		}
		///////////////


		////////
		/// Methods
		////////

		private void EnableButtons()
		{

			if (FollowRadioButton.Checked)
			{
				UseOriginalURLIn856Radio.Enabled = true;
				UseRedirectedURLIn856Radio.Enabled = true;
			}
			else
			{
				UseOriginalURLIn856Radio.Enabled = false;
				UseRedirectedURLIn856Radio.Enabled = false;
			}
		}

		private void IDHELP_Click(object sender, System.EventArgs e)
		{
			// The form's Tag string is used as the help context key.
			UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
		}

		private void ExtractMetadataAdvancedDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
			// Marking the event handled stops the request from passing on to the parent window.
			hlpevent.Handled = true;
		}

		private void StopRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableButtons();
		}

		private void IgnoreRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableButtons();
		}

		private void FollowRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableButtons();		
		}

		/// <summary>
		/// IDOK's DialogResult of OK closes the dialog after this handler runs, so this is the last
		/// chance to store the redirect choice.
		/// </summary>
		private void IDOK_Click(object sender, System.EventArgs e)
		{
			if (FollowRadioButton.Checked)
			{
				m_eHandleRedirects = Remoting.RemotingOptions.RedirectChoice.Follow;
			}
			else
			{
				m_eHandleRedirects = Remoting.RemotingOptions.RedirectChoice.Ignore;
			}
		}
	}
}
