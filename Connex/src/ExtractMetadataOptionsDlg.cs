/*
 * Shows a modal options dialog for extracting metadata into records. It covers where the created
 * records go (shown in the editor, an online save file, or a local file picked from a list),
 * whether to create Dewey numbers and apply constant data, and a status choice with optional user
 * text. The constructor only stores the starting values in private fields. The Load handler pushes
 * them into the controls, loading the local file list before selecting an entry. The radio
 * CheckedChanged handlers keep the local file combo, the status text box and the constant data
 * label in step with the choice. Read-only properties report the live control state, and the two
 * radio-group getters also write the chosen value back into their stored fields.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;


namespace Connex
{
    /// <summary>
    /// Summary description for ExtractMetadataOptionsDlg.
    /// </summary>
    internal class ExtractMetadataOptionsDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Opens context help keyed by the form's Tag, the same as pressing F1 on the form.
        /// </summary>
        protected System.Windows.Forms.Button IDHELP;
        /// <summary>
        /// Its DialogResult is Cancel and it is the form's CancelButton, so this button and Esc
        /// close the dialog with Cancel without running any handler.
        /// </summary>
        protected System.Windows.Forms.Button IDCANCEL;
        /// <summary>
        /// Its DialogResult is OK and it is the AcceptButton, so this button and Enter close the
        /// dialog with OK; the attached click handler has an empty body.
        /// </summary>
        protected System.Windows.Forms.Button IDOK;

        /// <summary>
        /// Supplies the local file manager and its default bib file, the user info holding the
        /// default constant data names, and the launcher for the local file manager.
        /// </summary>
        private AppDesktop m_App;
        /// <summary>
        /// Starting local file name; Load replaces it with the manager's default bib file when it
        /// is null or empty.
        /// </summary>
        private string m_sLocalFile = "";
        /// <summary>
        /// Starting save choice; the SaveCreatedRecords getter later overwrites it with whichever
        /// save radio is checked.
        /// </summary>
        private EMSaveCreatedRecords m_eSaveRecords;
        /// <summary>
        /// Only used to set the check box in Load; the CreateDeweyNumbers property reads the check
        /// box, not this field.
        /// </summary>
        private bool m_bCreateDeweyNumbers;
        /// <summary>
        /// Only used to set the check box in Load; ApplyCD reads the check box.
        /// </summary>
        private bool m_bApplyCD;
        /// <summary>
        /// Starting status choice; the MyStatusChoice getter overwrites it with the checked status
        /// radio.
        /// </summary>
        private EMMyStatus m_eMyStatus;
        /// <summary>
        /// Copied into the status text box in Load; UserMyStatus returns the text box, not this
        /// field.
        /// </summary>
        private string m_sUserMyStatus = "";

        /// <summary>
        /// Holds the Help, OK and Cancel buttons.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Enabled only while the Other status radio is checked, but its text is always returned by
        /// UserMyStatus.
        /// </summary>
        private System.Windows.Forms.TextBox MyStatusTextBox;
        private System.Windows.Forms.RadioButton MyStatusOtherRadioButton;
        private System.Windows.Forms.RadioButton MyStatusUseURLRadioButton;
        private System.Windows.Forms.RadioButton MyStatusNoneRadioButton;
        private System.Windows.Forms.Label CDNameLabel;
        private System.Windows.Forms.CheckBox CreateDeweyCheckBox;
        private System.Windows.Forms.CheckBox ApplyCDCheckBox;
        /// <summary>
        /// DropDownList style limits the user to bib files from the list; the combo is enabled only
        /// while saving to a local file.
        /// </summary>
        private System.Windows.Forms.ComboBox LocalFileComboBox;
        private System.Windows.Forms.RadioButton SaveToLocalFileRadio;
        private System.Windows.Forms.RadioButton SaveToOnlineSFRadio;
        private System.Windows.Forms.RadioButton DisplayInEditorRadio;
        private System.Windows.Forms.Label GeneralLabel;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.Label MyStatusLabel;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        /// <summary>
        /// Opens the local file manager, then the list is rebuilt and the previous selection
        /// restored where possible.
        /// </summary>
        protected System.Windows.Forms.Button LFMgrButton;
        private System.Windows.Forms.Label RecordsLabel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Holds the three save radios, so they form one exclusive group separate from the status
        /// radios.
        /// </summary>
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Holds the three status radios as their own exclusive group.
        /// </summary>
        private System.Windows.Forms.Panel panel5;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Only stores the starting values. Controls are filled from them in the Load handler,
        /// after the list of local files is available.
        /// </summary>
        public ExtractMetadataOptionsDlg( AppDesktop app, EMSaveCreatedRecords eSaveRecords, string sLocalFile,
                                        bool bCreateDeweyNumbers, bool bApplyCD, EMMyStatus eMyStatus, string sUserMyStatus )
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // app is dereferenced in Load and in the local file and constant data lookups, so it
            // must not be null.
            m_App = app;
            m_eSaveRecords = eSaveRecords;
            // Not checked against the list here; SelectLocalFile resolves it against the loaded
            // bib files in Load.
            m_sLocalFile = sLocalFile;
            m_bCreateDeweyNumbers = bCreateDeweyNumbers;
            m_bApplyCD = bApplyCD;
            m_eMyStatus = eMyStatus;
            m_sUserMyStatus = sUserMyStatus;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // True when called through Dispose rather than a finalizer, which is the only case
            // where the designer components are released.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            // Runs on both paths so the base form can release its handle and child controls.
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtractMetadataOptionsDlg));
            this.IDHELP = new System.Windows.Forms.Button();
            this.IDCANCEL = new System.Windows.Forms.Button();
            this.IDOK = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.MyStatusTextBox = new System.Windows.Forms.TextBox();
            this.MyStatusOtherRadioButton = new System.Windows.Forms.RadioButton();
            this.MyStatusUseURLRadioButton = new System.Windows.Forms.RadioButton();
            this.MyStatusNoneRadioButton = new System.Windows.Forms.RadioButton();
            this.CDNameLabel = new System.Windows.Forms.Label();
            this.CreateDeweyCheckBox = new System.Windows.Forms.CheckBox();
            this.ApplyCDCheckBox = new System.Windows.Forms.CheckBox();
            this.RecordsLabel = new System.Windows.Forms.Label();
            this.LocalFileComboBox = new System.Windows.Forms.ComboBox();
            this.SaveToLocalFileRadio = new System.Windows.Forms.RadioButton();
            this.SaveToOnlineSFRadio = new System.Windows.Forms.RadioButton();
            this.DisplayInEditorRadio = new System.Windows.Forms.RadioButton();
            this.GeneralLabel = new System.Windows.Forms.Label();
            this.panel15 = new System.Windows.Forms.Panel();
            this.MyStatusLabel = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.LFMgrButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel5.SuspendLayout();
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
            // MyStatusTextBox
            // 
            resources.ApplyResources(this.MyStatusTextBox, "MyStatusTextBox");
            this.MyStatusTextBox.Name = "MyStatusTextBox";
            // 
            // MyStatusOtherRadioButton
            // 
            resources.ApplyResources(this.MyStatusOtherRadioButton, "MyStatusOtherRadioButton");
            this.MyStatusOtherRadioButton.Name = "MyStatusOtherRadioButton";
            this.MyStatusOtherRadioButton.CheckedChanged += new System.EventHandler(this.MyStatusOtherRadioButton_CheckedChanged);
            // 
            // MyStatusUseURLRadioButton
            // 
            resources.ApplyResources(this.MyStatusUseURLRadioButton, "MyStatusUseURLRadioButton");
            this.MyStatusUseURLRadioButton.Name = "MyStatusUseURLRadioButton";
            this.MyStatusUseURLRadioButton.CheckedChanged += new System.EventHandler(this.MyStatusUseURLRadioButton_CheckedChanged);
            // 
            // MyStatusNoneRadioButton
            // 
            resources.ApplyResources(this.MyStatusNoneRadioButton, "MyStatusNoneRadioButton");
            this.MyStatusNoneRadioButton.Checked = true;
            this.MyStatusNoneRadioButton.Name = "MyStatusNoneRadioButton";
            this.MyStatusNoneRadioButton.TabStop = true;
            this.MyStatusNoneRadioButton.CheckedChanged += new System.EventHandler(this.MyStatusNoneRadioButton_CheckedChanged);
            // 
            // CDNameLabel
            // 
            resources.ApplyResources(this.CDNameLabel, "CDNameLabel");
            this.CDNameLabel.Name = "CDNameLabel";
            // 
            // CreateDeweyCheckBox
            // 
            resources.ApplyResources(this.CreateDeweyCheckBox, "CreateDeweyCheckBox");
            this.CreateDeweyCheckBox.Name = "CreateDeweyCheckBox";
            // 
            // ApplyCDCheckBox
            // 
            resources.ApplyResources(this.ApplyCDCheckBox, "ApplyCDCheckBox");
            this.ApplyCDCheckBox.Name = "ApplyCDCheckBox";
            // 
            // RecordsLabel
            // 
            resources.ApplyResources(this.RecordsLabel, "RecordsLabel");
            this.RecordsLabel.Name = "RecordsLabel";
            // 
            // LocalFileComboBox
            // 
            resources.ApplyResources(this.LocalFileComboBox, "LocalFileComboBox");
            this.LocalFileComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LocalFileComboBox.Name = "LocalFileComboBox";
            // 
            // SaveToLocalFileRadio
            // 
            resources.ApplyResources(this.SaveToLocalFileRadio, "SaveToLocalFileRadio");
            this.SaveToLocalFileRadio.Name = "SaveToLocalFileRadio";
            this.SaveToLocalFileRadio.CheckedChanged += new System.EventHandler(this.SaveToLocalFileRadio_CheckedChanged);
            // 
            // SaveToOnlineSFRadio
            // 
            resources.ApplyResources(this.SaveToOnlineSFRadio, "SaveToOnlineSFRadio");
            this.SaveToOnlineSFRadio.Name = "SaveToOnlineSFRadio";
            this.SaveToOnlineSFRadio.CheckedChanged += new System.EventHandler(this.SaveToOnlineSFRadio_CheckedChanged);
            // 
            // DisplayInEditorRadio
            // 
            resources.ApplyResources(this.DisplayInEditorRadio, "DisplayInEditorRadio");
            this.DisplayInEditorRadio.Checked = true;
            this.DisplayInEditorRadio.Name = "DisplayInEditorRadio";
            this.DisplayInEditorRadio.TabStop = true;
            this.DisplayInEditorRadio.CheckedChanged += new System.EventHandler(this.DisplayInEditorRadio_CheckedChanged);
            // 
            // GeneralLabel
            // 
            resources.ApplyResources(this.GeneralLabel, "GeneralLabel");
            this.GeneralLabel.Name = "GeneralLabel";
            // 
            // panel15
            // 
            resources.ApplyResources(this.panel15, "panel15");
            this.panel15.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel15.Name = "panel15";
            // 
            // MyStatusLabel
            // 
            resources.ApplyResources(this.MyStatusLabel, "MyStatusLabel");
            this.MyStatusLabel.Name = "MyStatusLabel";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel3.Name = "panel3";
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel4.Name = "panel4";
            // 
            // LFMgrButton
            // 
            resources.ApplyResources(this.LFMgrButton, "LFMgrButton");
            this.LFMgrButton.Cursor = System.Windows.Forms.Cursors.Default;
            this.LFMgrButton.Name = "LFMgrButton";
            this.LFMgrButton.Click += new System.EventHandler(this.LFMgrButton_Click);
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
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.SaveToLocalFileRadio);
            this.panel2.Controls.Add(this.DisplayInEditorRadio);
            this.panel2.Controls.Add(this.SaveToOnlineSFRadio);
            this.panel2.Name = "panel2";
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Controls.Add(this.MyStatusNoneRadioButton);
            this.panel5.Controls.Add(this.MyStatusUseURLRadioButton);
            this.panel5.Controls.Add(this.MyStatusOtherRadioButton);
            this.panel5.Name = "panel5";
            // 
            // ExtractMetadataOptionsDlg
            // 
            this.AcceptButton = this.IDOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.LocalFileComboBox);
            this.Controls.Add(this.MyStatusTextBox);
            this.Controls.Add(this.LFMgrButton);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.MyStatusLabel);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.GeneralLabel);
            this.Controls.Add(this.panel15);
            this.Controls.Add(this.RecordsLabel);
            this.Controls.Add(this.CDNameLabel);
            this.Controls.Add(this.CreateDeweyCheckBox);
            this.Controls.Add(this.ApplyCDCheckBox);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExtractMetadataOptionsDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Tag = "ExtractMetadataOptionsDlg";
            this.Load += new System.EventHandler(this.ExtractMetadataOptionsDlg_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ExtractMetadataOptionsDlg_HelpRequested);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

        #region properties //-------------------------------------------------------

        //---------------------------------------------------------------------
        public EMSaveCreatedRecords SaveCreatedRecords
        {
            // Reads the live radio state and caches it in m_eSaveRecords. If no radio is checked,
            // the value passed to the constructor is returned unchanged.
            get
            {
                // Example: the user picks the local file radio, so the first two tests fail and
                // the third sets eLocalSaveFile; that value stays in the field for later reads.
                if( DisplayInEditorRadio.Checked )
                {
                    m_eSaveRecords = EMSaveCreatedRecords.eDisplay;
                }
                else if( SaveToOnlineSFRadio.Checked )
                {
                    m_eSaveRecords = EMSaveCreatedRecords.eOnlineSaveFile;
                }
                else if( SaveToLocalFileRadio.Checked )
                {
                    m_eSaveRecords = EMSaveCreatedRecords.eLocalSaveFile;
                }

                return m_eSaveRecords;
            }
        }

        //---------------------------------------------------------------------
        public string LocalFile
        {
            get
            {
                // Returned whichever save option is chosen. With DropDownList the text is the
                // selected item.
                return LocalFileComboBox.Text;
            }
        }

        //---------------------------------------------------------------------
        public bool CreateDeweyNumbers
        {
            get
            {
                // Read live from the check box; m_bCreateDeweyNumbers is not updated.
                return CreateDeweyCheckBox.Checked;
            }
        }

        //---------------------------------------------------------------------
        public bool ApplyCD
        {
            get
            {
                // Read live from the check box; m_bApplyCD is not updated.
                return ApplyCDCheckBox.Checked;
            }
        }

        //---------------------------------------------------------------------
        public string CDName
        {
            get
            {
                // Returns the label text, which may be the localized "None" placeholder set by
                // SetCDName.
                return CDNameLabel.Text;
            }
        }

        //---------------------------------------------------------------------
        public EMMyStatus MyStatusChoice
        {
            // Same pattern as SaveCreatedRecords: the checked radio wins, otherwise the
            // constructor's value is returned.
            get
            {
                // Example: the dialog opened with eUseSpecified and the user switched to None, so
                // this returns eNone and the stored field becomes eNone too.
                if( MyStatusNoneRadioButton.Checked )
                {
                    m_eMyStatus = EMMyStatus.eNone;
                }
                else if( MyStatusUseURLRadioButton.Checked )
                {
                    m_eMyStatus = EMMyStatus.eUseURL;
                }
                else if( MyStatusOtherRadioButton.Checked )
                {
                    m_eMyStatus = EMMyStatus.eUseSpecified;
                }
                return m_eMyStatus;
            }
        }

        //---------------------------------------------------------------------
        public string UserMyStatus
        {
            get
            {
                // Returned even when the box is disabled, so the text filled in Load comes back
                // whatever the status choice.
                return MyStatusTextBox.Text;
            }
        }

        #endregion properties

        #region window handlers //--------------------------------------------------

        
        //---------------------------------------------------------------------
        private void ExtractMetadataOptionsDlg_Load(object sender, System.EventArgs e)
        {
            // Setting Checked here raises the radio CheckedChanged handlers. Those handlers also
            // enable the combo and refresh the constant data name. A value outside the three cases
            // leaves the designer default, display in editor.
            switch( m_eSaveRecords )
            {
                case EMSaveCreatedRecords.eDisplay:
                    DisplayInEditorRadio.Checked = true;
                    SaveToOnlineSFRadio.Checked = false;
                    SaveToLocalFileRadio.Checked = false;
                    // For eDisplay, no CheckedChanged handler runs because the radio is already
                    // checked, so this line is what disables the combo.
                    LocalFileComboBox.Enabled = false;
                    break;
                case EMSaveCreatedRecords.eOnlineSaveFile:
                    DisplayInEditorRadio.Checked = false;
                    SaveToOnlineSFRadio.Checked = true;
                    SaveToLocalFileRadio.Checked = false;
                    LocalFileComboBox.Enabled = false;
                    break;
                case EMSaveCreatedRecords.eLocalSaveFile:
                    DisplayInEditorRadio.Checked = false;
                    SaveToOnlineSFRadio.Checked = false;
                    SaveToLocalFileRadio.Checked = true;
                    LocalFileComboBox.Enabled = true;
                    break;
            }

            // Called directly because the switch above does not always raise a CheckedChanged
            // event. If the stored choice is eDisplay, DisplayInEditorRadio is already checked
            // from the designer, so setting it again fires nothing and the label would keep its
            // designer text.
            SetCDName();

            // Must run before SelectLocalFile, which searches the loaded items.
            LoadLocalFiles();

            // A null or empty file passed in means use the default bib file.
            if( m_sLocalFile == null || m_sLocalFile == "" )
            {
                // The default may itself not be in the list; SelectLocalFile then falls back to
                // the first entry.
                m_sLocalFile = m_App.m_LocalFileManager.DefaultBibFile;
            }
            SelectLocalFile( m_sLocalFile );

            // Check boxes have no handlers attached, so these assignments have no side effects.
            CreateDeweyCheckBox.Checked = m_bCreateDeweyNumbers;

            ApplyCDCheckBox.Checked = m_bApplyCD;

            switch( m_eMyStatus )
            {
                case EMMyStatus.eNone:
                    MyStatusNoneRadioButton.Checked = true;
                    MyStatusUseURLRadioButton.Checked = false;
                    MyStatusOtherRadioButton.Checked = false;
                    // For eNone the designer already checks None, so no handler fires, and this
                    // line is what disables the text box.
                    MyStatusTextBox.Enabled = false;
                    break;
                case EMMyStatus.eUseURL:
                    MyStatusNoneRadioButton.Checked = false;
                    MyStatusUseURLRadioButton.Checked = true;
                    MyStatusOtherRadioButton.Checked = false;
                    MyStatusTextBox.Enabled = false;
                    break;
                // The text box is not enabled here. Other goes from unchecked to checked, so its
                // CheckedChanged handler runs and enables the box.
                case EMMyStatus.eUseSpecified:
                    MyStatusNoneRadioButton.Checked = false;
                    MyStatusUseURLRadioButton.Checked = false;
                    MyStatusOtherRadioButton.Checked = true;
                    break;
            }
            // Filled for every choice, so the user's text is still there if they switch to Other.
            MyStatusTextBox.Text = m_sUserMyStatus;
        }

        //---------------------------------------------------------------------
        private void SetCDName()
        {
            String sCDName = null;

            // Only online saving uses the online constant data default. Display and local save
            // both show the local default.
            if( SaveToOnlineSFRadio.Checked )
            {
                // The online default constant data name, used only while the online save radio is
                // checked.
                sCDName = m_App.m_UserInfo.DefaultBibConstantDataName;
            }
            else
            {
                sCDName = m_App.m_UserInfo.DefaultLocalBibConstantDataName;
            }

            // A null or empty name shows the localized "None" text, so CDName can return that text
            // rather than a real name.
            if( sCDName == null || sCDName == "" )
            {
                // Looked up with the application's culture, so the label shows the localized word.
                sCDName = AppDesktop.m_MessageResourceMgr.GetString( "None", AppDesktop.m_ci );
            }

            CDNameLabel.Text = sCDName;
        }

        //---------------------------------------------------------------------
        private void LoadLocalFiles()
        {
            // Cleared first so that reloading after the local file manager does not add duplicate
            // entries.
            LocalFileComboBox.Items.Clear();
            // Items keep the manager's enumeration order, which decides the first-entry fallback
            // in SelectLocalFile.
            foreach( string sLocalFile in m_App.m_LocalFileManager.BibFiles )
            {
                LocalFileComboBox.Items.Add( sLocalFile );
            }
        }
        
        //---------------------------------------------------------------------
        private void SelectLocalFile( string sLocalFile )
        {
            // With no bib files the combo keeps no selection, and LocalFile then returns whatever
            // text the empty DropDownList holds.
            if( LocalFileComboBox.Items != null && LocalFileComboBox.Items.Count > 0 )
            {
                // FindString matches the first item that starts with the text, ignoring case. A
                // name that is a prefix of another entry can therefore select the earlier, longer
                // one.
                int i_FoundIndex = (int)LocalFileComboBox.FindString( sLocalFile );
                // FindString returns -1 when no item starts with the text.
                if( i_FoundIndex > -1 )
                {
                    LocalFileComboBox.SelectedIndex = i_FoundIndex;
                }
                else
                {
                    // The requested file is not in the list, so fall back to the manager's default
                    // bib file, and then to the first entry.
                    i_FoundIndex = (int)LocalFileComboBox.FindString( m_App.m_LocalFileManager.DefaultBibFile );
                    if( i_FoundIndex > -1 )
                    {
                        LocalFileComboBox.SelectedIndex = i_FoundIndex;
                    }
                    else
                    {
                        // Example: items "a.bib" and "b.bib", requested "c.bib", default "d.bib";
                        // both searches return -1, so index 0 selects "a.bib".
                        LocalFileComboBox.SelectedIndex = 0;
                    }
                }
            }
        }

        //---------------------------------------------------------------------
        private void IDHELP_Click(object sender, System.EventArgs e)
        {
            // Tag holds the help context key set in InitializeComponent.
            UtilityLib.ClientHelp.ShowContextHelp( this, this.Tag.ToString() );
        }

        //---------------------------------------------------------------------
        private void ExtractMetadataOptionsDlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            UtilityLib.ClientHelp.ShowContextHelp( this, this.Tag.ToString() );
            // Marks the F1 request handled so it does not go on to the parent window.
            hlpevent.Handled = true;
        }
        
        //---------------------------------------------------------------------
        private void LFMgrButton_Click(object sender, System.EventArgs e)
        {
            // Capture the selection before the manager can change the file list. It is restored
            // afterwards, or the fallbacks in SelectLocalFile apply if the file was removed.
            string sCurrentFile = (string)LocalFileComboBox.SelectedItem;
            // The list is rebuilt only after this call returns, so changes made in the manager
            // show up once it is done.
            m_App.LaunchLocalFileManager( this );
            LoadLocalFiles();
            // If the old file was removed, the default bib file or the first entry is selected
            // instead.
            SelectLocalFile( sCurrentFile );
        }

        //---------------------------------------------------------------------
        private void MyStatusNoneRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            // Unlike the save radio handlers, these status handlers do not test Checked, so they
            // also run when their radio is being unchecked.
            MyStatusTextBox.Enabled = false;
        }

        //---------------------------------------------------------------------
        private void MyStatusUseURLRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            MyStatusTextBox.Enabled = false;
        }

        //---------------------------------------------------------------------
        private void MyStatusOtherRadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            MyStatusTextBox.Enabled = true;
        }

        //---------------------------------------------------------------------
        private void DisplayInEditorRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            // CheckedChanged fires for both the radio being unchecked and the one being checked.
            // The guard makes only the newly checked radio act, so SetCDName runs once per switch.
            if( DisplayInEditorRadio.Checked )
            {
                LocalFileComboBox.Enabled = false;
                SetCDName();
            }
        }

        //---------------------------------------------------------------------
        private void SaveToOnlineSFRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            if( SaveToOnlineSFRadio.Checked )
            {
                LocalFileComboBox.Enabled = false;
                // The online radio is already checked at this point, so SetCDName picks the online
                // constant data name.
                SetCDName();
            }
        }

        //---------------------------------------------------------------------
        private void SaveToLocalFileRadio_CheckedChanged(object sender, System.EventArgs e)
        {
            if( SaveToLocalFileRadio.Checked )
            {
                LocalFileComboBox.Enabled = true;
                // Local saving shows the local default constant data name, the same name that
                // display mode shows.
                SetCDName();
            }
        }

        //---------------------------------------------------------------------
        private void IDOK_Click(object sender, System.EventArgs e)
        {
        }

        #endregion window handlers
        
    }
}
