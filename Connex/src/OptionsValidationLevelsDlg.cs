/*
 * Lets the user pick a validation level for holdings, bib export and auth export, starting from
 * the three levels passed to the constructor. On Load, each drop list is filled with localized
 * captions, and ChooseDropListValue selects the caption that matches each stored level. When OK is
 * clicked, GetSchemaValue turns each selected caption back into a validationLevel and overwrites
 * the stored fields, which the caller then reads through the read-only properties. Cancel skips
 * that step, so the properties still return the incoming values. The captions must be loaded
 * before either mapping method runs, because both compare against them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Connex
{
    /// <summary>
    /// Summary description for OptionsValidationLevelsDlg.
    /// </summary>
    internal class OptionsValidationLevelsDlg : System.Windows.Forms.Form
    {
        private AppDesktop m_App;

        // validation levels captions
        private string m_sStructureConst;
        /// <summary>
        /// These captions stay null until the Load handler fills them from the message resources.
        /// The mapping in both directions depends on their exact text.
        /// </summary>
        private string m_sNoneConst;
        private string m_sBasicConst;
        private string m_sFullConst;

        // Control buttons
        protected System.Windows.Forms.Button IDHELP;
        protected System.Windows.Forms.Button IDCANCEL;
        protected System.Windows.Forms.Button IDOK;


        // Bib masters
        private ConnexionUISchema.validationLevel m_SetHoldsValLevel = ConnexionUISchema.validationLevel.structure;
        /// <summary>
        /// The constructor always overwrites these initializers. IDOK_Click later replaces the
        /// values with the user's choices.
        /// </summary>
        private ConnexionUISchema.validationLevel m_BibExportValLevel = ConnexionUISchema.validationLevel.none;
        private ConnexionUISchema.validationLevel m_AuthExportValLevel = ConnexionUISchema.validationLevel.none;

        // Required designer variable.
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label AuthExportLabel;
        private System.Windows.Forms.ComboBox AuthExportDropList;
        private System.Windows.Forms.ComboBox BibExportDropList;
        private System.Windows.Forms.Label SetHoldingsLabel;
        private System.Windows.Forms.ComboBox SetHoldingsDropList;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label BibExportLabel;
        private System.Windows.Forms.GroupBox BibMastersGroupBox;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Only the incoming levels are stored here. The drop lists stay empty until the Load event
        /// fills and selects them.
        /// </summary>
        public OptionsValidationLevelsDlg(AppDesktop app,
                                            ConnexionUISchema.validationLevel SetHoldsValLevel,
                                                ConnexionUISchema.validationLevel BibExportValLevel,
                                                ConnexionUISchema.validationLevel AuthExportValLevel)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            m_App = app;
            m_SetHoldsValLevel = SetHoldsValLevel;
            m_BibExportValLevel = BibExportValLevel;
            m_AuthExportValLevel = AuthExportValLevel;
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

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsValidationLevelsDlg));
            this.IDHELP = new System.Windows.Forms.Button();
            this.IDCANCEL = new System.Windows.Forms.Button();
            this.IDOK = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.AuthExportLabel = new System.Windows.Forms.Label();
            this.AuthExportDropList = new System.Windows.Forms.ComboBox();
            this.BibExportDropList = new System.Windows.Forms.ComboBox();
            this.SetHoldingsLabel = new System.Windows.Forms.Label();
            this.SetHoldingsDropList = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.BibExportLabel = new System.Windows.Forms.Label();
            this.BibMastersGroupBox = new System.Windows.Forms.GroupBox();
            this.panel1.SuspendLayout();
            this.BibMastersGroupBox.SuspendLayout();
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
            // AuthExportLabel
            // 
            resources.ApplyResources(this.AuthExportLabel, "AuthExportLabel");
            this.AuthExportLabel.Name = "AuthExportLabel";
            // 
            // AuthExportDropList
            // 
            this.AuthExportDropList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.AuthExportDropList, "AuthExportDropList");
            this.AuthExportDropList.Name = "AuthExportDropList";
            // 
            // BibExportDropList
            // 
            this.BibExportDropList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.BibExportDropList, "BibExportDropList");
            this.BibExportDropList.Name = "BibExportDropList";
            // 
            // SetHoldingsLabel
            // 
            resources.ApplyResources(this.SetHoldingsLabel, "SetHoldingsLabel");
            this.SetHoldingsLabel.Name = "SetHoldingsLabel";
            // 
            // SetHoldingsDropList
            // 
            this.SetHoldingsDropList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.SetHoldingsDropList, "SetHoldingsDropList");
            this.SetHoldingsDropList.Name = "SetHoldingsDropList";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // BibExportLabel
            // 
            resources.ApplyResources(this.BibExportLabel, "BibExportLabel");
            this.BibExportLabel.Name = "BibExportLabel";
            // 
            // BibMastersGroupBox
            // 
            resources.ApplyResources(this.BibMastersGroupBox, "BibMastersGroupBox");
            this.BibMastersGroupBox.Controls.Add(this.SetHoldingsDropList);
            this.BibMastersGroupBox.Controls.Add(this.BibExportLabel);
            this.BibMastersGroupBox.Controls.Add(this.SetHoldingsLabel);
            this.BibMastersGroupBox.Controls.Add(this.BibExportDropList);
            this.BibMastersGroupBox.Name = "BibMastersGroupBox";
            this.BibMastersGroupBox.TabStop = false;
            // 
            // OptionsValidationLevelsDlg
            // 
            this.AcceptButton = this.IDOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.BibMastersGroupBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.AuthExportDropList);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.AuthExportLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsValidationLevelsDlg";
            this.ShowInTaskbar = false;
            this.Tag = "OptionsValidationLevelsDlg";
            this.Load += new System.EventHandler(this.OptionsValidationLevelsDlg_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OptionsValidationLevelsDlg_HelpRequested);
            this.panel1.ResumeLayout(false);
            this.BibMastersGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The holdings list offers full, basic and structure but not none. The two export lists
        /// offer full, basic and none but not structure. So a stored level missing from a list
        /// finds no caption and falls through to the default in ChooseDropListValue.
        /// </summary>
        private void OptionsValidationLevelsDlg_Load(object sender, System.EventArgs e)
        {
            // load combo boxes
            m_sStructureConst = AppDesktop.m_MessageResourceMgr.GetString("ValidationLevelStructure", AppDesktop.m_ci);
            m_sNoneConst = AppDesktop.m_MessageResourceMgr.GetString("ValidationLevelNone", AppDesktop.m_ci);
            m_sBasicConst = AppDesktop.m_MessageResourceMgr.GetString("ValidationLevelBasic", AppDesktop.m_ci);
            m_sFullConst = AppDesktop.m_MessageResourceMgr.GetString("ValidationLevelFull", AppDesktop.m_ci);

            // Holds setting
            SetHoldingsDropList.Items.Add(m_sFullConst);
            SetHoldingsDropList.Items.Add(m_sBasicConst);
            SetHoldingsDropList.Items.Add(m_sStructureConst);
            
            // Bib export setting
            BibExportDropList.Items.Add(m_sFullConst);
            BibExportDropList.Items.Add(m_sBasicConst);
            BibExportDropList.Items.Add(m_sNoneConst);
            
            // Auth export setting
            AuthExportDropList.Items.Add(m_sFullConst);
            AuthExportDropList.Items.Add(m_sBasicConst);
            AuthExportDropList.Items.Add(m_sNoneConst);

            // The boolean result is overwritten by each call and not otherwise used. Holdings
            // defaults to basic, while both export lists default to none.
            bool bRetVal = ChooseDropListValue(SetHoldingsDropList, m_SetHoldsValLevel, ConnexionUISchema.validationLevel.basic);

            bRetVal = ChooseDropListValue(BibExportDropList, m_BibExportValLevel, ConnexionUISchema.validationLevel.none);

            bRetVal = ChooseDropListValue(AuthExportDropList, m_AuthExportValLevel, ConnexionUISchema.validationLevel.none);
        }

      

        /// <summary>
        /// Maps a level to its caption and selects it with FindString, which matches
        /// case-insensitively on a prefix. It returns false only for a level outside the four
        /// handled cases.
        /// </summary>
        private bool ChooseDropListValue(ComboBox cbCombo,
                                            ConnexionUISchema.validationLevel valLevel,
                                                    ConnexionUISchema.validationLevel defaultLevel)
        {
            // Choose the associated value from the drop list
            bool bRetVal = true;
            int index = -1;
            switch (valLevel)
            {
                case ConnexionUISchema.validationLevel.basic:
                    index = cbCombo.FindString(m_sBasicConst);
                    break;

                case ConnexionUISchema.validationLevel.full:
                    index = cbCombo.FindString(m_sFullConst);
                    break;

                case ConnexionUISchema.validationLevel.none:
                    index = cbCombo.FindString(m_sNoneConst);
                    break;

                case ConnexionUISchema.validationLevel.structure:
                    index = cbCombo.FindString(m_sStructureConst);
                    break;

                default:
                    bRetVal = false;
                    break;
            }

            // The fallback searches for the default enum member's name, such as "basic", rather
            // than its localized caption. For example, a stored level of none in the holdings list
            // finds no caption, so the search becomes FindString("basic").
            if (index < 0)
                index = cbCombo.FindString(defaultLevel.ToString());

            // If neither search matches, the combo is left with no selection and empty Text.
            // GetSchemaValue then maps that empty Text to basic.
            if (index >-1)
                cbCombo.SelectedIndex = index;

            return bRetVal;
        }

        /// <summary>
        /// These return the constructor's values unless OK was clicked, in which case they return
        /// the user's choices.
        /// </summary>
        public ConnexionUISchema.validationLevel SetHoldsValLevel
        {
            get
            {
                return m_SetHoldsValLevel;
            }
        }

        public ConnexionUISchema.validationLevel BibExportValLevel
        {
            get
            {
                return m_BibExportValLevel;
            }
        }

        public ConnexionUISchema.validationLevel AuthExportValLevel
        {
            get
            {
                return m_AuthExportValLevel;
            }
        }

        /// <summary>
        /// The form's Tag serves as the help context key.
        /// </summary>
        private void IDHELP_Click(object sender, System.EventArgs e)
        {
            UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
        }

        private void OptionsValidationLevelsDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            UtilityLib.ClientHelp.ShowContextHelp(this, this.Tag.ToString());
            // Marking the event handled stops it from being passed on to parent controls.
            hlpevent.Handled = true;
        }
        /// <summary>
        /// Compares the combo's Text exactly against the four captions. If none match, for example
        /// when nothing is selected, the result starts and stays basic.
        /// </summary>
        private ConnexionUISchema.validationLevel GetSchemaValue(System.Windows.Forms.ComboBox cbCombo)
        {
            ConnexionUISchema.validationLevel valLevel = ConnexionUISchema.validationLevel.basic;
            if (cbCombo.Text == m_sBasicConst)
                valLevel = ConnexionUISchema.validationLevel.basic;
            else if (cbCombo.Text == m_sFullConst)
                valLevel = ConnexionUISchema.validationLevel.full;
            else if (cbCombo.Text == m_sNoneConst)
                valLevel = ConnexionUISchema.validationLevel.none;
            else if (cbCombo.Text == m_sStructureConst)
                valLevel = ConnexionUISchema.validationLevel.structure;

            return valLevel;
        }

        /// <summary>
        /// IDOK has DialogResult OK, so this handler stores the selections as the dialog closes
        /// with OK. Cancel never reaches it.
        /// </summary>
        private void IDOK_Click(object sender, System.EventArgs e)
        {
            m_SetHoldsValLevel = GetSchemaValue(SetHoldingsDropList);
            m_BibExportValLevel = GetSchemaValue(BibExportDropList);
            m_AuthExportValLevel = GetSchemaValue(AuthExportDropList);
        }


    }
}
