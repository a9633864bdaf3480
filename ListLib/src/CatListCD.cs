using System;
using System.ComponentModel;
using System.Windows.Forms;
using MacroEventLib;
using KeymapsLib;

namespace ListLib
{
    /// <summary>
    /// Summary description for the CD window
    /// </summary>
    public class CatListCD : ListBase
    {
        private System.Windows.Forms.GroupBox ChooseFieldsGroupBox;
        private System.Windows.Forms.RadioButton ChooseFieldsToApplyBoth;
        private System.Windows.Forms.RadioButton ChooseFieldsToApplyVariable;
        private System.Windows.Forms.RadioButton ChooseFieldsToApplyFixed;
        private System.Windows.Forms.Button ApplySelectedButton;
        private System.Windows.Forms.Button SetAsDefaultButton;
        private System.Windows.Forms.Label DefaultNameLabel;
        protected System.Windows.Forms.Label DefaultNameBase1;
        private const int m_cnControlsAreaHeight = 70;

        private string m_sName = "";

        public CatListCD()
        {
            // The parameterless constructor never calls CreateList or sets the paint offset, so it
            // serves only the designer.
            m_sName = "Constant Data";
            base.InitializeComponent();
        }

        public CatListCD(int nTextSize, string sFontFace, System.Globalization.CultureInfo ci, string sName)
        {
            // ListBase() has already run this class's InitializeComponent (it is virtual); only the
            // base layout is left, so the controls are made once. The list is created after it.
            base.InitializeComponent();
            CreateList(nTextSize, sFontFace, ci);			
			// Must be set before Load, since CatListCD_Load reads it to show the name label.
			m_sName = sName;
            m_nPaintStart = m_cnControlsAreaHeight;
            PositionHeaderPanel();

            m_keyConvert = new System.Windows.Forms.KeysConverter();
            KeyPreview = true;
            // Always hide the list focus rectangle.
            m_bShowFocusRect = false;	// always hide the list focus rectangle
        }

        // <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        protected override void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CatListCD));
            this.ChooseFieldsGroupBox = new System.Windows.Forms.GroupBox();
            this.ChooseFieldsToApplyBoth = new System.Windows.Forms.RadioButton();
            this.ChooseFieldsToApplyVariable = new System.Windows.Forms.RadioButton();
            this.ChooseFieldsToApplyFixed = new System.Windows.Forms.RadioButton();
            this.ApplySelectedButton = new System.Windows.Forms.Button();
            this.SetAsDefaultButton = new System.Windows.Forms.Button();
            this.DefaultNameLabel = new System.Windows.Forms.Label();
            this.DefaultNameBase1 = new System.Windows.Forms.Label();
            this.ChooseFieldsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // ChooseFieldsGroupBox
            // 
            resources.ApplyResources(this.ChooseFieldsGroupBox, "ChooseFieldsGroupBox");
            this.ChooseFieldsGroupBox.Controls.Add(this.ChooseFieldsToApplyBoth);
            this.ChooseFieldsGroupBox.Controls.Add(this.ChooseFieldsToApplyVariable);
            this.ChooseFieldsGroupBox.Controls.Add(this.ChooseFieldsToApplyFixed);
            this.ChooseFieldsGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ChooseFieldsGroupBox.Name = "ChooseFieldsGroupBox";
            this.ChooseFieldsGroupBox.TabStop = false;
            // 
            // ChooseFieldsToApplyBoth
            // 
            resources.ApplyResources(this.ChooseFieldsToApplyBoth, "ChooseFieldsToApplyBoth");
            this.ChooseFieldsToApplyBoth.Name = "ChooseFieldsToApplyBoth";
            this.ChooseFieldsToApplyBoth.Click += new System.EventHandler(this.OnBothClicked);
            // 
            // ChooseFieldsToApplyVariable
            // 
            resources.ApplyResources(this.ChooseFieldsToApplyVariable, "ChooseFieldsToApplyVariable");
            this.ChooseFieldsToApplyVariable.Checked = true;
            this.ChooseFieldsToApplyVariable.Name = "ChooseFieldsToApplyVariable";
            this.ChooseFieldsToApplyVariable.TabStop = true;
            this.ChooseFieldsToApplyVariable.Click += new System.EventHandler(this.OnVariableClciked);
            // 
            // ChooseFieldsToApplyFixed
            // 
            resources.ApplyResources(this.ChooseFieldsToApplyFixed, "ChooseFieldsToApplyFixed");
            this.ChooseFieldsToApplyFixed.Name = "ChooseFieldsToApplyFixed";
            this.ChooseFieldsToApplyFixed.Click += new System.EventHandler(this.OnFixedClick);
            // 
            // ApplySelectedButton
            // 
            resources.ApplyResources(this.ApplySelectedButton, "ApplySelectedButton");
            this.ApplySelectedButton.Name = "ApplySelectedButton";
            this.ApplySelectedButton.Click += new System.EventHandler(this.ApplySelectedButton_Click);
            // 
            // SetAsDefaultButton
            // 
            resources.ApplyResources(this.SetAsDefaultButton, "SetAsDefaultButton");
            this.SetAsDefaultButton.Name = "SetAsDefaultButton";
            this.SetAsDefaultButton.Click += new System.EventHandler(this.SetAsDefaultButton_Click);
            // 
            // DefaultNameLabel
            // 
            resources.ApplyResources(this.DefaultNameLabel, "DefaultNameLabel");
            this.DefaultNameLabel.Name = "DefaultNameLabel";
            // 
            // DefaultNameBase1
            // 
            this.DefaultNameBase1.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            resources.ApplyResources(this.DefaultNameBase1, "DefaultNameBase1");
            this.DefaultNameBase1.Name = "DefaultNameBase1";
            // 
            // CatListCD
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.DefaultNameBase1);
            this.Controls.Add(this.DefaultNameLabel);
            this.Controls.Add(this.SetAsDefaultButton);
            this.Controls.Add(this.ApplySelectedButton);
            this.Controls.Add(this.ChooseFieldsGroupBox);
            this.Name = "CatListCD";
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.OnMouseWheelCD);
            this.Resize += new System.EventHandler(this.OnResize);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClose);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnHelpRequested);
            this.Load += new System.EventHandler(this.CatListCD_Load);
            this.ChooseFieldsGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// An empty name leaves the label as the resources set it.
        /// </summary>
        private void CatListCD_Load(object sender, System.EventArgs e)
        {
			// Update the name to show the correct CD
            if (m_sName != "")
            {
                DefaultNameBase1.Visible = true;
                DefaultNameBase1.Text = m_sName;
                DefaultNameBase1.AccessibleName = m_sName;
            }
        }

        /// <summary>
        /// Property for setting the CD name from the CD list
        /// </summary>
        public string DefaultCDName
        {
            get
            {
                return DefaultNameBase1.Text;
            }
            set
            {
                // Unlike the Load handler, this setter leaves AccessibleName unchanged.
                DefaultNameBase1.Visible = true;
                DefaultNameBase1.Text = value;
            }
        }

        private void OnResize(object sender, System.EventArgs e)
        {
            try
            {
                // Reset on every resize so the list keeps drawing below the 70-pixel controls
                // area.
                m_nPaintStart = m_cnControlsAreaHeight;
                PositionHeaderPanel();
                this.Refresh();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Event handler for when the user selects to use a row.  ht esystem will then apply the CD record to the main cataloging form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ApplySelectedButton_Click(object sender, System.EventArgs e)
        {
            if (m_FireListEvent != null)
            {
                ListEventArgs argsSel = new ListEventArgs(GetSearchIndex(this.CurrentRow), this.RowCount,
                    this.TotalDataSetCount, ListType, ListEventArgs.ListEventType.ApplyCD);

                // If none of the three is checked, CDFieldsToApply keeps its default; Variable
                // starts checked in the designer.
                if (ChooseFieldsToApplyFixed.Checked)
                {
                    argsSel.CDFieldsToApply = (int)UtilityLib.Utility.ApplyConstantDataFields.Active;
                }
                else if (ChooseFieldsToApplyVariable.Checked)
                {
                    argsSel.CDFieldsToApply = (int)UtilityLib.Utility.ApplyConstantDataFields.Dormant;
                }
                else if (ChooseFieldsToApplyBoth.Checked)
                {
                    argsSel.CDFieldsToApply = (int)UtilityLib.Utility.ApplyConstantDataFields.All;
                }

                m_FireListEvent(this, argsSel);
            }
        }

        /// <summary>
        /// Event handler for when the user selects to set this CD record as their default
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SetAsDefaultButton_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("Set as Default not available from a list yet");
        }

        private void OnClose(object sender, System.ComponentModel.CancelEventArgs e)
        {
            FireClosingEvent();
        }

        /// <summary>
        /// Event handler for receiving when the mouse wheel is scrolled.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnMouseWheelCD(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                ScrollViaMouseWheel(e.Delta);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Windows Preprocess Message Handler
        /// </summary>
        /// <param name="message">Windows Message</param>
        protected override void WndProc(ref System.Windows.Forms.Message message)
        {
            if (message.Msg == 0x0087) // WM_GETDLGCODE
            {
                // Specify that the form wants all keys except Alt + F4
                int i = message.Result.ToInt32();
                i |= 0x0004; // DLGC_WANTALLKEYS
                message.Result = (System.IntPtr)i;
            }
            base.WndProc(ref message);
        }

        /// <summary>
        /// Provide interpretation of keystrokes based on local list/keymap settings
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            Keymaps.Type keyCmd = Keymaps.Type.eNone;
            bool bProcessed = true;
            string sKey = "";

            // If the keymap is available...
            if (m_Keymap != null)
            {
                string sCmd = null;

                // Get the name of the command pressed
                sKey = m_keyConvert.ConvertToString(keyData);

                // Get the KeyEvent value for the command pressed:
                keyCmd = m_Keymap.GetKeyValue(sKey, ref sCmd);
            }

            // Enter always goes to ProcessKeyHit, even when the keymap binds it to a command.
            if (keyCmd == Keymaps.Type.eNone || keyData == System.Windows.Forms.Keys.Return)
            {
                bProcessed = ProcessKeyHit(keyData);
                if (!bProcessed)
                {
                    bProcessed = base.ProcessCmdKey(ref msg, keyData);
                }
            }
            else
            {
                // Mapped commands are not handled locally; only system keys with a listener are
                // forwarded, others report unprocessed.
                bProcessed = false;
                // Post system keys up to the form
                if (UtilityLib.Utility.IsSystemKey(sKey))
                {
                    if (m_ForwardKeyEvent != null)
                    {
                        ForwardKeyEventArgs argsFwd = new ForwardKeyEventArgs(sKey);
                        m_ForwardKeyEvent(this, argsFwd);
                        bProcessed = true;
                    }
                }
            }

            // Specify that the default keyboard processing takes place.
            // This is so that the user can type in the form controls
            // and also exert some tab control over the form.
            return bProcessed;
        }

        // <summary>
        /// Simulare help requested
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="hlpevent"></param>
        private void OnHelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
        }

        /// <summary>
        /// The three buttons are set by hand so exactly one stays checked in every click handler.
        /// </summary>
        private void OnFixedClick(object sender, System.EventArgs e)
        {
            ChooseFieldsToApplyFixed.Checked = true;
            ChooseFieldsToApplyVariable.Checked = false;
            ChooseFieldsToApplyBoth.Checked = false;
        }

        private void OnVariableClciked(object sender, System.EventArgs e)
        {
            ChooseFieldsToApplyFixed.Checked = false;
            ChooseFieldsToApplyVariable.Checked = true;
            ChooseFieldsToApplyBoth.Checked = false;
        }

        private void OnBothClicked(object sender, System.EventArgs e)
        {
            ChooseFieldsToApplyFixed.Checked = false;
            ChooseFieldsToApplyVariable.Checked = false;
            ChooseFieldsToApplyBoth.Checked = true;
        }
    }
}
