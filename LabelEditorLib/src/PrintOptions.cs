/*
 * Shows a modal dialog where the user picks the column and row, counted from 1, of the label where
 * printing begins. A caller passes the current start and the sheet's column and row counts, shows
 * the form, and reads ColumnStart and RowStart afterwards. The two fields are the shared state.
 * Each Activated event copies them into the spin boxes, and ValueChanged and the OK click copy the
 * boxes back. Help comes from the form's Tag, through the help button or F1.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LabelEditorLib
{
	/// <summary>
	/// Summary description for PrintOptions.
	/// </summary>
	public class PrintOptions : System.Windows.Forms.Form
	{
        private System.Windows.Forms.NumericUpDown ColStartCtrl;
        private System.Windows.Forms.NumericUpDown RowStartCtrl;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button IDHELP;
        private System.Windows.Forms.Button IDCANCEL;
        private System.Windows.Forms.Label Instructions;
        private System.Windows.Forms.Label ColumnLabel;
        private System.Windows.Forms.Label RowLabel;
        private System.Windows.Forms.Button OK;
        private int m_nRowStart;
        private int m_nColStart;


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Help topic read from the form's Tag, which InitializeComponent sets to the dialog's
        /// name.
        /// </summary>
        private string m_sDlgNameID = "";
  
		public PrintOptions(int nCol, int nRow, int nMaxCol, int nMaxRow)
		{
			// Required for Windows Form Designer support
			//
            m_nColStart = nCol;
            // The starts are stored before InitializeComponent. Its designer Value of 1 is set
            // before the ValueChanged handlers are attached, so it does not overwrite them.
            m_nRowStart = nRow;
			InitializeComponent();
			
            // Both ranges start at 1, so a sheet of 4 columns gives the column box 1..4.
            ColStartCtrl.Minimum = 1;
            RowStartCtrl.Minimum = 1;
            // Replaces the designer limits of 6 columns and 12 rows with the sheet's size.
            ColStartCtrl.Maximum = nMaxCol;
            RowStartCtrl.Maximum = nMaxRow;
            
            
		}

		/// <summary>
		/// Keeps the designer limits of 6 columns and 12 rows.
		/// </summary>
		public PrintOptions()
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
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

        #region Help
        private void OnHelpRequested( object sender, HelpEventArgs hlpevent)
        {
            // F1 uses the form's Tag as topic, as the Help button does.
            m_sDlgNameID = (string)this.Tag;
            UtilityLib.ClientHelp.ShowContextHelp (this,  m_sDlgNameID);
 	        hlpevent.Handled = true;
            
        }

        private void OnHelp(object sender, System.EventArgs e)
        {
            UtilityLib.ClientHelp.ShowContextHelp (this,  (string)this.Tag);
        }
        #endregion
        #region Properties
        /// <summary>
        /// Read after the dialog closes. A value set here reaches the spin box only on the next
        /// Activated event.
        /// </summary>
        public int ColumnStart
        {
            set
            {
                m_nColStart = value;
            }
            get
            {
                return m_nColStart;
            }
        }
        public int RowStart
        {
            set
            {
                m_nRowStart = value;
            }
            get
            {
                return m_nRowStart;
            }
        }
        #endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PrintOptions));
            this.Instructions = new System.Windows.Forms.Label();
            this.ColumnLabel = new System.Windows.Forms.Label();
            this.RowLabel = new System.Windows.Forms.Label();
            this.ColStartCtrl = new System.Windows.Forms.NumericUpDown();
            this.RowStartCtrl = new System.Windows.Forms.NumericUpDown();
            this.OK = new System.Windows.Forms.Button();
            this.IDCANCEL = new System.Windows.Forms.Button();
            this.IDHELP = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.ColStartCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RowStartCtrl)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Instructions
            // 
            this.Instructions.AccessibleDescription = resources.GetString("Instructions.AccessibleDescription");
            this.Instructions.AccessibleName = resources.GetString("Instructions.AccessibleName");
            this.Instructions.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Instructions.Anchor")));
            this.Instructions.AutoSize = ((bool)(resources.GetObject("Instructions.AutoSize")));
            this.Instructions.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Instructions.Dock")));
            this.Instructions.Enabled = ((bool)(resources.GetObject("Instructions.Enabled")));
            this.Instructions.Font = ((System.Drawing.Font)(resources.GetObject("Instructions.Font")));
            this.Instructions.Image = ((System.Drawing.Image)(resources.GetObject("Instructions.Image")));
            this.Instructions.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Instructions.ImageAlign")));
            this.Instructions.ImageIndex = ((int)(resources.GetObject("Instructions.ImageIndex")));
            this.Instructions.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Instructions.ImeMode")));
            this.Instructions.Location = ((System.Drawing.Point)(resources.GetObject("Instructions.Location")));
            this.Instructions.Name = "Instructions";
            this.Instructions.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Instructions.RightToLeft")));
            this.Instructions.Size = ((System.Drawing.Size)(resources.GetObject("Instructions.Size")));
            this.Instructions.TabIndex = ((int)(resources.GetObject("Instructions.TabIndex")));
            this.Instructions.Text = resources.GetString("Instructions.Text");
            this.Instructions.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("Instructions.TextAlign")));
            this.Instructions.Visible = ((bool)(resources.GetObject("Instructions.Visible")));
            // 
            // ColumnLabel
            // 
            this.ColumnLabel.AccessibleDescription = resources.GetString("ColumnLabel.AccessibleDescription");
            this.ColumnLabel.AccessibleName = resources.GetString("ColumnLabel.AccessibleName");
            this.ColumnLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ColumnLabel.Anchor")));
            this.ColumnLabel.AutoSize = ((bool)(resources.GetObject("ColumnLabel.AutoSize")));
            this.ColumnLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ColumnLabel.Dock")));
            this.ColumnLabel.Enabled = ((bool)(resources.GetObject("ColumnLabel.Enabled")));
            this.ColumnLabel.Font = ((System.Drawing.Font)(resources.GetObject("ColumnLabel.Font")));
            this.ColumnLabel.Image = ((System.Drawing.Image)(resources.GetObject("ColumnLabel.Image")));
            this.ColumnLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ColumnLabel.ImageAlign")));
            this.ColumnLabel.ImageIndex = ((int)(resources.GetObject("ColumnLabel.ImageIndex")));
            this.ColumnLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ColumnLabel.ImeMode")));
            this.ColumnLabel.Location = ((System.Drawing.Point)(resources.GetObject("ColumnLabel.Location")));
            this.ColumnLabel.Name = "ColumnLabel";
            this.ColumnLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ColumnLabel.RightToLeft")));
            this.ColumnLabel.Size = ((System.Drawing.Size)(resources.GetObject("ColumnLabel.Size")));
            this.ColumnLabel.TabIndex = ((int)(resources.GetObject("ColumnLabel.TabIndex")));
            this.ColumnLabel.Text = resources.GetString("ColumnLabel.Text");
            this.ColumnLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("ColumnLabel.TextAlign")));
            this.ColumnLabel.Visible = ((bool)(resources.GetObject("ColumnLabel.Visible")));
            // 
            // RowLabel
            // 
            this.RowLabel.AccessibleDescription = resources.GetString("RowLabel.AccessibleDescription");
            this.RowLabel.AccessibleName = resources.GetString("RowLabel.AccessibleName");
            this.RowLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("RowLabel.Anchor")));
            this.RowLabel.AutoSize = ((bool)(resources.GetObject("RowLabel.AutoSize")));
            this.RowLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("RowLabel.Dock")));
            this.RowLabel.Enabled = ((bool)(resources.GetObject("RowLabel.Enabled")));
            this.RowLabel.Font = ((System.Drawing.Font)(resources.GetObject("RowLabel.Font")));
            this.RowLabel.Image = ((System.Drawing.Image)(resources.GetObject("RowLabel.Image")));
            this.RowLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("RowLabel.ImageAlign")));
            this.RowLabel.ImageIndex = ((int)(resources.GetObject("RowLabel.ImageIndex")));
            this.RowLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("RowLabel.ImeMode")));
            this.RowLabel.Location = ((System.Drawing.Point)(resources.GetObject("RowLabel.Location")));
            this.RowLabel.Name = "RowLabel";
            this.RowLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("RowLabel.RightToLeft")));
            this.RowLabel.Size = ((System.Drawing.Size)(resources.GetObject("RowLabel.Size")));
            this.RowLabel.TabIndex = ((int)(resources.GetObject("RowLabel.TabIndex")));
            this.RowLabel.Text = resources.GetString("RowLabel.Text");
            this.RowLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("RowLabel.TextAlign")));
            this.RowLabel.Visible = ((bool)(resources.GetObject("RowLabel.Visible")));
            // 
            // ColStartCtrl
            // 
            this.ColStartCtrl.AccessibleDescription = resources.GetString("ColStartCtrl.AccessibleDescription");
            this.ColStartCtrl.AccessibleName = resources.GetString("ColStartCtrl.AccessibleName");
            this.ColStartCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ColStartCtrl.Anchor")));
            this.ColStartCtrl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ColStartCtrl.Dock")));
            this.ColStartCtrl.Enabled = ((bool)(resources.GetObject("ColStartCtrl.Enabled")));
            this.ColStartCtrl.Font = ((System.Drawing.Font)(resources.GetObject("ColStartCtrl.Font")));
            this.ColStartCtrl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ColStartCtrl.ImeMode")));
            this.ColStartCtrl.Location = ((System.Drawing.Point)(resources.GetObject("ColStartCtrl.Location")));
            this.ColStartCtrl.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.ColStartCtrl.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ColStartCtrl.Name = "ColStartCtrl";
            this.ColStartCtrl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ColStartCtrl.RightToLeft")));
            this.ColStartCtrl.Size = ((System.Drawing.Size)(resources.GetObject("ColStartCtrl.Size")));
            this.ColStartCtrl.TabIndex = ((int)(resources.GetObject("ColStartCtrl.TabIndex")));
            this.ColStartCtrl.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("ColStartCtrl.TextAlign")));
            this.ColStartCtrl.ThousandsSeparator = ((bool)(resources.GetObject("ColStartCtrl.ThousandsSeparator")));
            this.ColStartCtrl.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("ColStartCtrl.UpDownAlign")));
            this.ColStartCtrl.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.ColStartCtrl.Visible = ((bool)(resources.GetObject("ColStartCtrl.Visible")));
            this.ColStartCtrl.Enter += new System.EventHandler(this.OnColStartEnter);
            this.ColStartCtrl.ValueChanged += new System.EventHandler(this.OnColValueChanged);
            // 
            // RowStartCtrl
            // 
            this.RowStartCtrl.AccessibleDescription = resources.GetString("RowStartCtrl.AccessibleDescription");
            this.RowStartCtrl.AccessibleName = resources.GetString("RowStartCtrl.AccessibleName");
            this.RowStartCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("RowStartCtrl.Anchor")));
            this.RowStartCtrl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("RowStartCtrl.Dock")));
            this.RowStartCtrl.Enabled = ((bool)(resources.GetObject("RowStartCtrl.Enabled")));
            this.RowStartCtrl.Font = ((System.Drawing.Font)(resources.GetObject("RowStartCtrl.Font")));
            this.RowStartCtrl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("RowStartCtrl.ImeMode")));
            this.RowStartCtrl.Location = ((System.Drawing.Point)(resources.GetObject("RowStartCtrl.Location")));
            this.RowStartCtrl.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.RowStartCtrl.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.RowStartCtrl.Name = "RowStartCtrl";
            this.RowStartCtrl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("RowStartCtrl.RightToLeft")));
            this.RowStartCtrl.Size = ((System.Drawing.Size)(resources.GetObject("RowStartCtrl.Size")));
            this.RowStartCtrl.TabIndex = ((int)(resources.GetObject("RowStartCtrl.TabIndex")));
            this.RowStartCtrl.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("RowStartCtrl.TextAlign")));
            this.RowStartCtrl.ThousandsSeparator = ((bool)(resources.GetObject("RowStartCtrl.ThousandsSeparator")));
            this.RowStartCtrl.UpDownAlign = ((System.Windows.Forms.LeftRightAlignment)(resources.GetObject("RowStartCtrl.UpDownAlign")));
            this.RowStartCtrl.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.RowStartCtrl.Visible = ((bool)(resources.GetObject("RowStartCtrl.Visible")));
            this.RowStartCtrl.Enter += new System.EventHandler(this.OnRowStartEnter);
            this.RowStartCtrl.ValueChanged += new System.EventHandler(this.OnRowValueChanged);
            // 
            // OK
            // 
            this.OK.AccessibleDescription = resources.GetString("OK.AccessibleDescription");
            this.OK.AccessibleName = resources.GetString("OK.AccessibleName");
            this.OK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("OK.Anchor")));
            this.OK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("OK.BackgroundImage")));
            this.OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("OK.Dock")));
            this.OK.Enabled = ((bool)(resources.GetObject("OK.Enabled")));
            this.OK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("OK.FlatStyle")));
            this.OK.Font = ((System.Drawing.Font)(resources.GetObject("OK.Font")));
            this.OK.Image = ((System.Drawing.Image)(resources.GetObject("OK.Image")));
            this.OK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("OK.ImageAlign")));
            this.OK.ImageIndex = ((int)(resources.GetObject("OK.ImageIndex")));
            this.OK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("OK.ImeMode")));
            this.OK.Location = ((System.Drawing.Point)(resources.GetObject("OK.Location")));
            this.OK.Name = "OK";
            this.OK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("OK.RightToLeft")));
            this.OK.Size = ((System.Drawing.Size)(resources.GetObject("OK.Size")));
            this.OK.TabIndex = ((int)(resources.GetObject("OK.TabIndex")));
            this.OK.Text = resources.GetString("OK.Text");
            this.OK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("OK.TextAlign")));
            this.OK.Visible = ((bool)(resources.GetObject("OK.Visible")));
            this.OK.Click += new System.EventHandler(this.OnOK);
            // 
            // IDCANCEL
            // 
            this.IDCANCEL.AccessibleDescription = resources.GetString("IDCANCEL.AccessibleDescription");
            this.IDCANCEL.AccessibleName = resources.GetString("IDCANCEL.AccessibleName");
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
            this.IDCANCEL.Text = resources.GetString("IDCANCEL.Text");
            this.IDCANCEL.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("IDCANCEL.TextAlign")));
            this.IDCANCEL.Visible = ((bool)(resources.GetObject("IDCANCEL.Visible")));
            this.IDCANCEL.Click += new System.EventHandler(this.OnCancel);
            // 
            // IDHELP
            // 
            this.IDHELP.AccessibleDescription = resources.GetString("IDHELP.AccessibleDescription");
            this.IDHELP.AccessibleName = resources.GetString("IDHELP.AccessibleName");
            this.IDHELP.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("IDHELP.Anchor")));
            this.IDHELP.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("IDHELP.BackgroundImage")));
            this.IDHELP.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("IDHELP.Dock")));
            this.IDHELP.Enabled = ((bool)(resources.GetObject("IDHELP.Enabled")));
            this.IDHELP.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("IDHELP.FlatStyle")));
            this.IDHELP.Font = ((System.Drawing.Font)(resources.GetObject("IDHELP.Font")));
            this.IDHELP.Image = ((System.Drawing.Image)(resources.GetObject("IDHELP.Image")));
            this.IDHELP.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("IDHELP.ImageAlign")));
            this.IDHELP.ImageIndex = ((int)(resources.GetObject("IDHELP.ImageIndex")));
            this.IDHELP.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("IDHELP.ImeMode")));
            this.IDHELP.Location = ((System.Drawing.Point)(resources.GetObject("IDHELP.Location")));
            this.IDHELP.Name = "IDHELP";
            this.IDHELP.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("IDHELP.RightToLeft")));
            this.IDHELP.Size = ((System.Drawing.Size)(resources.GetObject("IDHELP.Size")));
            this.IDHELP.TabIndex = ((int)(resources.GetObject("IDHELP.TabIndex")));
            this.IDHELP.Text = resources.GetString("IDHELP.Text");
            this.IDHELP.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("IDHELP.TextAlign")));
            this.IDHELP.Visible = ((bool)(resources.GetObject("IDHELP.Visible")));
            this.IDHELP.Click += new System.EventHandler(this.OnHelp);
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
            this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
            this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
            this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
            this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.Controls.Add(this.OK);
            this.panel1.Controls.Add(this.IDHELP);
            this.panel1.Controls.Add(this.IDCANCEL);
            this.panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock")));
            this.panel1.Enabled = ((bool)(resources.GetObject("panel1.Enabled")));
            this.panel1.Font = ((System.Drawing.Font)(resources.GetObject("panel1.Font")));
            this.panel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel1.ImeMode")));
            this.panel1.Location = ((System.Drawing.Point)(resources.GetObject("panel1.Location")));
            this.panel1.Name = "panel1";
            this.panel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel1.RightToLeft")));
            this.panel1.Size = ((System.Drawing.Size)(resources.GetObject("panel1.Size")));
            this.panel1.TabIndex = ((int)(resources.GetObject("panel1.TabIndex")));
            this.panel1.Text = resources.GetString("panel1.Text");
            this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
            // 
            // PrintOptions
            // 
            this.AcceptButton = this.OK;
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.IDCANCEL;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.RowStartCtrl);
            this.Controls.Add(this.ColStartCtrl);
            this.Controls.Add(this.RowLabel);
            this.Controls.Add(this.ColumnLabel);
            this.Controls.Add(this.Instructions);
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
            this.Name = "PrintOptions";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Tag = "PrintOptions";
            this.Text = resources.GetString("$this.Text");
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnHelpRequested);
            this.Activated += new System.EventHandler(this.OnActivated);
            ((System.ComponentModel.ISupportInitialize)(this.ColStartCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RowStartCtrl)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Runs on every activation, so a property set while the dialog is open only shows once it
        /// regains focus.
        /// </summary>
        private void OnActivated(object sender, System.EventArgs e)
        {
            // Value throws ArgumentOutOfRangeException outside Minimum..Maximum, so stored starts
            // must lie in 1..max; after the parameterless constructor both are 0 until ColumnStart
            // and RowStart are set.
            RowStartCtrl.Value = m_nRowStart;
            ColStartCtrl.Value = m_nColStart;
        }

        private void OnColValueChanged(object sender, System.EventArgs e)
        {
            // Tracks every change while the dialog is open, so ColumnStart already holds an edit
            // before OK is pressed.
            m_nColStart = (int)ColStartCtrl.Value;	
        }

        private void OnRowValueChanged(object sender, System.EventArgs e)
        {
            m_nRowStart = (int)RowStartCtrl.Value;
        }

        private void OnCancel(object sender, System.EventArgs e)
        {
            // IDCANCEL also carries DialogResult.Cancel. The ValueChanged handlers have already
            // copied any edits into the fields, so callers go by the dialog result, not the
            // properties, to tell a cancel.
            Close();
        }

        private void OnOK(object sender, System.EventArgs e)
        {
            // Reading Value commits typed text not yet validated; the OK button's DialogResult
            // then closes the form.
            m_nRowStart =(int)RowStartCtrl.Value;
            m_nColStart =(int)ColStartCtrl.Value;
        }

        private void OnColStartEnter(object sender, System.EventArgs e)
        {
            // Selects the first character so typing replaces it; with 12 shown, only the 1 is
            // replaced.
            ColStartCtrl.Select (0,1);
        }

        private void OnRowStartEnter(object sender, System.EventArgs e)
        {
            // As with the column box, typing replaces only the first digit.
            RowStartCtrl.Select(0, 1);
        }
	}
}
