/*
 * Shows a fixed-size dialog that asks whether to print all items or only the selected ones. The
 * radio buttons' CheckedChanged handlers write that choice into m_bPrintAll, and callers read it
 * back through PrintAll after the dialog closes.
 */
using System;
using System.Windows.Forms;
using System.Text;

namespace ListLib
{
	public class PrintSelected : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button IDOK;
		private System.Windows.Forms.Button IDCANCEL;
		private System.Windows.Forms.Panel buttonpanel;
		private System.Windows.Forms.Panel pushbuttonpanel;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.RadioButton PrintAllButton;
		private System.Windows.Forms.RadioButton SelectedItemsButton;
		/// <summary>
		/// The radio handlers update this even if the dialog is later cancelled, so check the
		/// dialog result before using it.
		/// </summary>
		private bool m_bPrintAll=false;

		public bool PrintAll 
		{
			get{ return m_bPrintAll;}
			set{ m_bPrintAll = value;}
		}

		public PrintSelected()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Sets the flag and the radio buttons from the caller's choice. The Checked assignments
		/// come after InitializeComponent, so the handlers are already wired and may run during
		/// them.
		/// </summary>
		public PrintSelected(bool bPrintAll)
		{
			InitializeComponent();
			m_bPrintAll = bPrintAll;
			if (!bPrintAll) 
			{
				SelectedItemsButton.Checked = true;
				PrintAllButton.Checked = false;
			}
			else
			{
				SelectedItemsButton.Checked = false;
				PrintAllButton.Checked = true;
			}
		}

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

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PrintSelected));
			this.IDOK = new System.Windows.Forms.Button();
			this.IDCANCEL = new System.Windows.Forms.Button();
			this.buttonpanel = new System.Windows.Forms.Panel();
			this.PrintAllButton = new System.Windows.Forms.RadioButton();
			this.SelectedItemsButton = new System.Windows.Forms.RadioButton();
			this.pushbuttonpanel = new System.Windows.Forms.Panel();
			buttonpanel.SuspendLayout();
			pushbuttonpanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// IDOK
			// 
			this.IDOK.AccessibleDescription = ((string)(resources.GetObject("IDOK.AccessibleDescription")));
			this.IDOK.AccessibleName = ((string)(resources.GetObject("IDOK.AccessibleName")));
			this.IDOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("IDOK.Anchor")));
			this.IDOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("IDOK.BackgroundImage")));
			this.IDOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.IDOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("IDOK.Dock")));
			this.IDOK.Enabled = ((bool)(resources.GetObject("IDOK.Enabled")));
			this.IDOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("IDOK.FlatStyle")));
			this.IDOK.Font = ((System.Drawing.Font)(resources.GetObject("IDOK.Font")));
			this.IDOK.Image = ((System.Drawing.Image)(resources.GetObject("IDOK.Image")));
			this.IDOK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("IDOK.ImageAlign")));
			this.IDOK.ImageIndex = ((int)(resources.GetObject("IDOK.ImageIndex")));
			this.IDOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("IDOK.ImeMode")));
			this.IDOK.Location = ((System.Drawing.Point)(resources.GetObject("IDOK.Location")));
			this.IDOK.Name = "IDOK";
			this.IDOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("IDOK.RightToLeft")));
			this.IDOK.Size = ((System.Drawing.Size)(resources.GetObject("IDOK.Size")));
			this.IDOK.TabIndex = ((int)(resources.GetObject("IDOK.TabIndex")));
			this.IDOK.Tag = "OK";
			this.IDOK.Text = resources.GetString("IDOK.Text");
			this.IDOK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("IDOK.TextAlign")));
			this.IDOK.Visible = ((bool)(resources.GetObject("IDOK.Visible")));
			this.IDOK.Click += new System.EventHandler(this.OnOK);
			// 
			// IDCANCEL
			// 
			this.IDCANCEL.AccessibleDescription = ((string)(resources.GetObject("IDCANCEL.AccessibleDescription")));
			this.IDCANCEL.AccessibleName = ((string)(resources.GetObject("IDCANCEL.AccessibleName")));
			this.IDCANCEL.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("IDCANCEL.Anchor")));
			this.IDCANCEL.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("IDCANCEL.BackgroundImage")));
			this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.IDCANCEL.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("IDCANCEL.Dock")));
			this.IDCANCEL.Enabled = ((bool)(resources.GetObject("IDCANCEL.Enabled")));
			this.IDCANCEL.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("IDCANCEL.FlatStyle")));
			this.IDCANCEL.Font = ((System.Drawing.Font)(resources.GetObject("IDCANCEL.Font")));
			this.IDCANCEL.Image = ((System.Drawing.Image)(resources.GetObject("IDCANCEL.Image")));
			this.IDCANCEL.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("IDCANCEL.ImageAlign")));
			this.IDCANCEL.ImageIndex = ((int)(resources.GetObject("IDCANCEL.ImageIndex")));
			this.IDCANCEL.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("IDCANCEL.ImeMode")));
			this.IDCANCEL.Location = ((System.Drawing.Point)(resources.GetObject("IDCANCEL.Location")));
			this.IDCANCEL.Name = "IDCANCEL";
			this.IDCANCEL.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("IDCANCEL.RightToLeft")));
			this.IDCANCEL.Size = ((System.Drawing.Size)(resources.GetObject("IDCANCEL.Size")));
			this.IDCANCEL.TabIndex = ((int)(resources.GetObject("IDCANCEL.TabIndex")));
			this.IDCANCEL.Tag = "Cancel";
			this.IDCANCEL.Text = resources.GetString("IDCANCEL.Text");
			this.IDCANCEL.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("IDCANCEL.TextAlign")));
			this.IDCANCEL.Visible = ((bool)(resources.GetObject("IDCANCEL.Visible")));
			// 
			// buttonpanel
			// 
			this.buttonpanel.AccessibleDescription = ((string)(resources.GetObject("buttonpanel.AccessibleDescription")));
			this.buttonpanel.AccessibleName = ((string)(resources.GetObject("buttonpanel.AccessibleName")));
			this.buttonpanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonpanel.Anchor")));
			this.buttonpanel.AutoScroll = ((bool)(resources.GetObject("buttonpanel.AutoScroll")));
			this.buttonpanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("buttonpanel.AutoScrollMargin")));
			this.buttonpanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("buttonpanel.AutoScrollMinSize")));
			this.buttonpanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonpanel.BackgroundImage")));
			this.buttonpanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.PrintAllButton,
																					  this.SelectedItemsButton});
			this.buttonpanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonpanel.Dock")));
			this.buttonpanel.Enabled = ((bool)(resources.GetObject("buttonpanel.Enabled")));
			this.buttonpanel.Font = ((System.Drawing.Font)(resources.GetObject("buttonpanel.Font")));
			this.buttonpanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonpanel.ImeMode")));
			this.buttonpanel.Location = ((System.Drawing.Point)(resources.GetObject("buttonpanel.Location")));
			this.buttonpanel.Name = "buttonpanel";
			this.buttonpanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonpanel.RightToLeft")));
			this.buttonpanel.Size = ((System.Drawing.Size)(resources.GetObject("buttonpanel.Size")));
			this.buttonpanel.TabIndex = ((int)(resources.GetObject("buttonpanel.TabIndex")));
			this.buttonpanel.Tag = "buttonpanel";
			this.buttonpanel.Text = resources.GetString("buttonpanel.Text");
			this.buttonpanel.Visible = ((bool)(resources.GetObject("buttonpanel.Visible")));
			// 
			// PrintAllButton
			// 
			this.PrintAllButton.AccessibleDescription = ((string)(resources.GetObject("PrintAllButton.AccessibleDescription")));
			this.PrintAllButton.AccessibleName = ((string)(resources.GetObject("PrintAllButton.AccessibleName")));
			this.PrintAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PrintAllButton.Anchor")));
			this.PrintAllButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("PrintAllButton.Appearance")));
			this.PrintAllButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PrintAllButton.BackgroundImage")));
			this.PrintAllButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PrintAllButton.CheckAlign")));
			this.PrintAllButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PrintAllButton.Dock")));
			this.PrintAllButton.Enabled = ((bool)(resources.GetObject("PrintAllButton.Enabled")));
			this.PrintAllButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("PrintAllButton.FlatStyle")));
			this.PrintAllButton.Font = ((System.Drawing.Font)(resources.GetObject("PrintAllButton.Font")));
			this.PrintAllButton.Image = ((System.Drawing.Image)(resources.GetObject("PrintAllButton.Image")));
			this.PrintAllButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PrintAllButton.ImageAlign")));
			this.PrintAllButton.ImageIndex = ((int)(resources.GetObject("PrintAllButton.ImageIndex")));
			this.PrintAllButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PrintAllButton.ImeMode")));
			this.PrintAllButton.Location = ((System.Drawing.Point)(resources.GetObject("PrintAllButton.Location")));
			this.PrintAllButton.Name = "PrintAllButton";
			this.PrintAllButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PrintAllButton.RightToLeft")));
			this.PrintAllButton.Size = ((System.Drawing.Size)(resources.GetObject("PrintAllButton.Size")));
			this.PrintAllButton.TabIndex = ((int)(resources.GetObject("PrintAllButton.TabIndex")));
			this.PrintAllButton.Text = resources.GetString("PrintAllButton.Text");
			this.PrintAllButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PrintAllButton.TextAlign")));
			this.PrintAllButton.Visible = ((bool)(resources.GetObject("PrintAllButton.Visible")));
			this.PrintAllButton.CheckedChanged += new System.EventHandler(this.OnSelectPrintAll);
			// 
			// SelectedItemsButton
			// 
			this.SelectedItemsButton.AccessibleDescription = ((string)(resources.GetObject("SelectedItemsButton.AccessibleDescription")));
			this.SelectedItemsButton.AccessibleName = ((string)(resources.GetObject("SelectedItemsButton.AccessibleName")));
			this.SelectedItemsButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("SelectedItemsButton.Anchor")));
			this.SelectedItemsButton.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("SelectedItemsButton.Appearance")));
			this.SelectedItemsButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("SelectedItemsButton.BackgroundImage")));
			this.SelectedItemsButton.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("SelectedItemsButton.CheckAlign")));
			this.SelectedItemsButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("SelectedItemsButton.Dock")));
			this.SelectedItemsButton.Enabled = ((bool)(resources.GetObject("SelectedItemsButton.Enabled")));
			this.SelectedItemsButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("SelectedItemsButton.FlatStyle")));
			this.SelectedItemsButton.Font = ((System.Drawing.Font)(resources.GetObject("SelectedItemsButton.Font")));
			this.SelectedItemsButton.Image = ((System.Drawing.Image)(resources.GetObject("SelectedItemsButton.Image")));
			this.SelectedItemsButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("SelectedItemsButton.ImageAlign")));
			this.SelectedItemsButton.ImageIndex = ((int)(resources.GetObject("SelectedItemsButton.ImageIndex")));
			this.SelectedItemsButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("SelectedItemsButton.ImeMode")));
			this.SelectedItemsButton.Location = ((System.Drawing.Point)(resources.GetObject("SelectedItemsButton.Location")));
			this.SelectedItemsButton.Name = "SelectedItemsButton";
			this.SelectedItemsButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("SelectedItemsButton.RightToLeft")));
			this.SelectedItemsButton.Size = ((System.Drawing.Size)(resources.GetObject("SelectedItemsButton.Size")));
			this.SelectedItemsButton.TabIndex = ((int)(resources.GetObject("SelectedItemsButton.TabIndex")));
			this.SelectedItemsButton.Text = resources.GetString("SelectedItemsButton.Text");
			this.SelectedItemsButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("SelectedItemsButton.TextAlign")));
			this.SelectedItemsButton.Visible = ((bool)(resources.GetObject("SelectedItemsButton.Visible")));
			this.SelectedItemsButton.CheckedChanged += new System.EventHandler(this.OnSelectPrintSelected);
			// 
			// pushbuttonpanel
			// 
			this.pushbuttonpanel.AccessibleDescription = ((string)(resources.GetObject("pushbuttonpanel.AccessibleDescription")));
			this.pushbuttonpanel.AccessibleName = ((string)(resources.GetObject("pushbuttonpanel.AccessibleName")));
			this.pushbuttonpanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pushbuttonpanel.Anchor")));
			this.pushbuttonpanel.AutoScroll = ((bool)(resources.GetObject("pushbuttonpanel.AutoScroll")));
			this.pushbuttonpanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pushbuttonpanel.AutoScrollMargin")));
			this.pushbuttonpanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pushbuttonpanel.AutoScrollMinSize")));
			this.pushbuttonpanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pushbuttonpanel.BackgroundImage")));
			this.pushbuttonpanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.IDOK,
																						  this.IDCANCEL});
			this.pushbuttonpanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pushbuttonpanel.Dock")));
			this.pushbuttonpanel.Enabled = ((bool)(resources.GetObject("pushbuttonpanel.Enabled")));
			this.pushbuttonpanel.Font = ((System.Drawing.Font)(resources.GetObject("pushbuttonpanel.Font")));
			this.pushbuttonpanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pushbuttonpanel.ImeMode")));
			this.pushbuttonpanel.Location = ((System.Drawing.Point)(resources.GetObject("pushbuttonpanel.Location")));
			this.pushbuttonpanel.Name = "pushbuttonpanel";
			this.pushbuttonpanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pushbuttonpanel.RightToLeft")));
			this.pushbuttonpanel.Size = ((System.Drawing.Size)(resources.GetObject("pushbuttonpanel.Size")));
			this.pushbuttonpanel.TabIndex = ((int)(resources.GetObject("pushbuttonpanel.TabIndex")));
			this.pushbuttonpanel.Text = resources.GetString("pushbuttonpanel.Text");
			this.pushbuttonpanel.Visible = ((bool)(resources.GetObject("pushbuttonpanel.Visible")));
			// 
			// PrintSelected
			// 
			this.AcceptButton = this.IDOK;
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.IDCANCEL;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pushbuttonpanel,
																		  this.buttonpanel});
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "PrintSelected";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Tag = "PrintList";
			this.Text = resources.GetString("$this.Text");
			buttonpanel.ResumeLayout(false);
			pushbuttonpanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private void OnSelectPrintAll(object sender, System.EventArgs e)
		{
			m_bPrintAll = true;
		}

		private void OnSelectPrintSelected(object sender, System.EventArgs e)
		{
			m_bPrintAll = false;
		}

		/// <summary>
		/// IDOK's DialogResult is OK, so closing here returns OK to a ShowDialog caller.
		/// </summary>
		private void OnOK(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
