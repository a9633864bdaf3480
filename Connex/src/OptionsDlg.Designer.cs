namespace Connex
{
    partial class OptionsDlg
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsDlg));
            this.panel2 = new System.Windows.Forms.Panel();
            this.ApplyButton = new System.Windows.Forms.Button();
            this.IDHELP = new System.Windows.Forms.Button();
            this.IDCANCEL = new System.Windows.Forms.Button();
            this.IDOK = new System.Windows.Forms.Button();
            this.tabPageAccess = new System.Windows.Forms.TabPage();
            this.EnableTransactionLoggingCheckBox = new System.Windows.Forms.CheckBox();
            this.DevAccessButton = new System.Windows.Forms.Button();
            this.EnableTransStatsLoggingCheckbox = new System.Windows.Forms.CheckBox();
            this.KeepAliveCheckBox = new System.Windows.Forms.CheckBox();
            this.ProxyServerGroupBox = new System.Windows.Forms.GroupBox();
            this.ProxyIDTextBox = new System.Windows.Forms.TextBox();
            this.ProxyIDLabel = new System.Windows.Forms.Label();
            this.ProxyPasswordTextBox = new System.Windows.Forms.TextBox();
            this.ProxyPasswordLabel = new System.Windows.Forms.Label();
            this.ProxyAuthCheckBox = new System.Windows.Forms.CheckBox();
            this.ProxyPortLabel = new System.Windows.Forms.Label();
            this.ProxyAddressLabel = new System.Windows.Forms.Label();
            this.ProxyPortTextBox = new System.Windows.Forms.TextBox();
            this.ProxyAddressTextBox = new System.Windows.Forms.TextBox();
            this.ProxyServerCheckBox = new System.Windows.Forms.CheckBox();
            this.ProxyDomainLabel = new System.Windows.Forms.Label();
            this.ProxyDomainTextBox = new System.Windows.Forms.TextBox();
            this.AccessGroupBox = new System.Windows.Forms.GroupBox();
            this.AccessPageOtherURLTextBox = new System.Windows.Forms.TextBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.radioButtonAccessPageGeneral = new System.Windows.Forms.RadioButton();
            this.radioButtonAccessPageOtherURL = new System.Windows.Forms.RadioButton();
            this.AccessPageURLlabel = new System.Windows.Forms.Label();
            this.AccessPageURLTextBox = new System.Windows.Forms.Label();
            this.tabPageAuthos = new System.Windows.Forms.TabPage();
            this.AuthorizationLabel = new System.Windows.Forms.Label();
            this.AuthoNameLabel = new System.Windows.Forms.Label();
            this.AuthoNameTextBox2 = new System.Windows.Forms.TextBox();
            this.AuthoNameTextBox3 = new System.Windows.Forms.TextBox();
            this.AuthoNameTextBox4 = new System.Windows.Forms.TextBox();
            this.AuthoNameTextBox5 = new System.Windows.Forms.TextBox();
            this.AuthoNameTextBox6 = new System.Windows.Forms.TextBox();
            this.AuthoNameTextBox7 = new System.Windows.Forms.TextBox();
            this.AuthoNameTextBox8 = new System.Windows.Forms.TextBox();
            this.AuthoNameTextBox9 = new System.Windows.Forms.TextBox();
            this.AuthoNameTextBox10 = new System.Windows.Forms.TextBox();
            this.AuthoNameTextBox1 = new System.Windows.Forms.TextBox();
            this.PasswordTextBox10 = new System.Windows.Forms.TextBox();
            this.PasswordTextBox9 = new System.Windows.Forms.TextBox();
            this.PasswordTextBox8 = new System.Windows.Forms.TextBox();
            this.PasswordTextBox7 = new System.Windows.Forms.TextBox();
            this.PasswordTextBox6 = new System.Windows.Forms.TextBox();
            this.AuthoTextBox10 = new System.Windows.Forms.TextBox();
            this.AuthoTextBox9 = new System.Windows.Forms.TextBox();
            this.AuthoTextBox8 = new System.Windows.Forms.TextBox();
            this.AuthoTextBox7 = new System.Windows.Forms.TextBox();
            this.AuthoTextBox6 = new System.Windows.Forms.TextBox();
            this.NoDefaultAuthoLabel = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.AuthoDefaultRadio11 = new System.Windows.Forms.RadioButton();
            this.AuthoDefaultRadio10 = new System.Windows.Forms.RadioButton();
            this.AuthoDefaultRadio9 = new System.Windows.Forms.RadioButton();
            this.AuthoDefaultRadio8 = new System.Windows.Forms.RadioButton();
            this.AuthoDefaultRadio7 = new System.Windows.Forms.RadioButton();
            this.AuthoDefaultRadio6 = new System.Windows.Forms.RadioButton();
            this.AuthoDefaultRadio5 = new System.Windows.Forms.RadioButton();
            this.AuthoDefaultRadio4 = new System.Windows.Forms.RadioButton();
            this.AuthoDefaultRadio3 = new System.Windows.Forms.RadioButton();
            this.AuthoDefaultRadio2 = new System.Windows.Forms.RadioButton();
            this.AuthoDefaultRadio1 = new System.Windows.Forms.RadioButton();
            this.DefaultLabel = new System.Windows.Forms.Label();
            this.PasswordLabel = new System.Windows.Forms.Label();
            this.PasswordTextBox5 = new System.Windows.Forms.TextBox();
            this.PasswordTextBox4 = new System.Windows.Forms.TextBox();
            this.PasswordTextBox3 = new System.Windows.Forms.TextBox();
            this.PasswordTextBox2 = new System.Windows.Forms.TextBox();
            this.PasswordTextBox1 = new System.Windows.Forms.TextBox();
            this.AuthoTextBox5 = new System.Windows.Forms.TextBox();
            this.AuthoTextBox4 = new System.Windows.Forms.TextBox();
            this.AuthoTextBox3 = new System.Windows.Forms.TextBox();
            this.AuthoTextBox2 = new System.Windows.Forms.TextBox();
            this.AuthoTextBox1 = new System.Windows.Forms.TextBox();
            this.tabPagePrinters = new System.Windows.Forms.TabPage();
            this.AccessionsListOptionsButton = new System.Windows.Forms.Button();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.panel14 = new System.Windows.Forms.Panel();
            this.label15 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel13 = new System.Windows.Forms.Panel();
            this.label14 = new System.Windows.Forms.Label();
            this.panel11 = new System.Windows.Forms.Panel();
            this.panel12 = new System.Windows.Forms.Panel();
            this.label12 = new System.Windows.Forms.Label();
            this.LabelPictureBox = new System.Windows.Forms.PictureBox();
            this.LabelOptionsButton = new System.Windows.Forms.Button();
            this.PrintingPageLabelPrinterListbox = new System.Windows.Forms.ListBox();
            this.PrintingPageDefaultPrinterListbox = new System.Windows.Forms.ListBox();
            this.PrintingPageLabelPrinterLabel = new System.Windows.Forms.Label();
            this.PrintingPageDefaultPrinterLabel = new System.Windows.Forms.Label();
            this.PrintFormFeedBetweenRecordsCheckbox = new System.Windows.Forms.CheckBox();
            this.PrintOutputToTextFileCheckbox = new System.Windows.Forms.CheckBox();
            this.PrintToFileEditBox = new System.Windows.Forms.TextBox();
            this.PrintBrowseButton = new System.Windows.Forms.Button();
            this.tabPageDeriveRecord = new System.Windows.Forms.TabPage();
            this.BibAndCDLabel = new System.Windows.Forms.Label();
            this.Button_Derive_Record_Reset = new System.Windows.Forms.Button();
            this.checkBoxDeriveRecord007 = new System.Windows.Forms.CheckBox();
            this.labelDeriveRecord = new System.Windows.Forms.Label();
            this.checkBoxDeriveRecord006 = new System.Windows.Forms.CheckBox();
            this.checkBox02x = new System.Windows.Forms.CheckBox();
            this.checkBox03x = new System.Windows.Forms.CheckBox();
            this.checkBox04x = new System.Windows.Forms.CheckBox();
            this.checkBox05x = new System.Windows.Forms.CheckBox();
            this.checkBox06x = new System.Windows.Forms.CheckBox();
            this.checkBox07x = new System.Windows.Forms.CheckBox();
            this.checkBox08x = new System.Windows.Forms.CheckBox();
            this.checkBox09x = new System.Windows.Forms.CheckBox();
            this.checkBox1xx = new System.Windows.Forms.CheckBox();
            this.checkBox2xx = new System.Windows.Forms.CheckBox();
            this.checkBox3xx = new System.Windows.Forms.CheckBox();
            this.checkBox4xx = new System.Windows.Forms.CheckBox();
            this.checkBox5xx = new System.Windows.Forms.CheckBox();
            this.checkBox6xx = new System.Windows.Forms.CheckBox();
            this.checkBox7xx = new System.Windows.Forms.CheckBox();
            this.checkBox8xx = new System.Windows.Forms.CheckBox();
            this.checkBox9xx = new System.Windows.Forms.CheckBox();
            this.tabPageExport = new System.Windows.Forms.TabPage();
            this.AllowWorkformExport = new System.Windows.Forms.CheckBox();
            this.WarnUnlinked880CheckBox = new System.Windows.Forms.CheckBox();
            this.ExportReportCheckBox = new System.Windows.Forms.CheckBox();
            this.RecordsCharacterButton = new System.Windows.Forms.Button();
            this.RemoveFieldsButton = new System.Windows.Forms.Button();
            this.pictureBox11 = new System.Windows.Forms.PictureBox();
            this.panel29 = new System.Windows.Forms.Panel();
            this.panel30 = new System.Windows.Forms.Panel();
            this.panel27 = new System.Windows.Forms.Panel();
            this.panel28 = new System.Windows.Forms.Panel();
            this.DestinationSectionLabel = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.Edit = new System.Windows.Forms.Button();
            this.Create = new System.Windows.Forms.Button();
            this.Delete = new System.Windows.Forms.Button();
            this.DestinationList = new System.Windows.Forms.ListBox();
            this.label13 = new System.Windows.Forms.Label();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.pictureBox14 = new System.Windows.Forms.PictureBox();
            this.StartupButton = new System.Windows.Forms.Button();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.ValidationLevelsButton = new System.Windows.Forms.Button();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.ActionsButton = new System.Windows.Forms.Button();
            this.OfflineCatalogingButton = new System.Windows.Forms.Button();
            this.SessionTimerButton = new System.Windows.Forms.Button();
            this.tabPageMyStatus = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.BibRecordTextBox = new System.Windows.Forms.TextBox();
            this.MyStatusAuthCDRecordsCheckbox = new System.Windows.Forms.CheckBox();
            this.MyStatusAuthRecordsCheckbox = new System.Windows.Forms.CheckBox();
            this.AuthCDTextBox = new System.Windows.Forms.TextBox();
            this.AuthRecordTextBox = new System.Windows.Forms.TextBox();
            this.MyStatusBibCDRecordsCheckbox = new System.Windows.Forms.CheckBox();
            this.MyStatusBibRecordsCheckbox = new System.Windows.Forms.CheckBox();
            this.BibCDTextBox = new System.Windows.Forms.TextBox();
            this.tabPageToolbar = new System.Windows.Forms.TabPage();
            this.grpIconSize = new System.Windows.Forms.GroupBox();
            this.btnLarge = new System.Windows.Forms.RadioButton();
            this.btnRegular = new System.Windows.Forms.RadioButton();
            this.tabPageFont = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.LabelFontSizeComboBox = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.LabelBoldCheckBox = new System.Windows.Forms.CheckBox();
            this.LabelFontComboBox = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ListPrintSizeComboBox = new System.Windows.Forms.ComboBox();
            this.ListFontSizeComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.RecFontComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.RecPrintSizeComboBox = new System.Windows.Forms.ComboBox();
            this.RecFontSizeComboBox = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.tabPageRecordDisplay = new System.Windows.Forms.TabPage();
            this.ExampleConvertedMARC8CJKCharsLabel = new System.Windows.Forms.Label();
            this.pictureBox15 = new System.Windows.Forms.PictureBox();
            this.FixedFieldsAsDroplistCheckBox = new System.Windows.Forms.CheckBox();
            this.FieldsLabel = new System.Windows.Forms.Label();
            this.panel19 = new System.Windows.Forms.Panel();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.ColorsLabel = new System.Windows.Forms.Label();
            this.panel18 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.DefineButton = new System.Windows.Forms.Button();
            this.ResetButton = new System.Windows.Forms.Button();
            this.ElementComboBox = new System.Windows.Forms.ComboBox();
            this.lblElement = new System.Windows.Forms.Label();
            this.Example2GroupBox = new System.Windows.Forms.GroupBox();
            this.Example2Label = new System.Windows.Forms.Label();
            this.Example1GroupBox = new System.Windows.Forms.GroupBox();
            this.Example1Label = new System.Windows.Forms.Label();
            this.lblExample = new System.Windows.Forms.Label();
            this.ViewAllDataCheckBox = new System.Windows.Forms.CheckBox();
            this.ExampleInvalidMARC8CharsLabel = new System.Windows.Forms.Label();
            this.tabOptions = new System.Windows.Forms.TabControl();
            this.tabPageBatch = new System.Windows.Forms.TabPage();
            this.panel9 = new System.Windows.Forms.Panel();
            this.BatchAutoDisplayReportsCheckBox = new System.Windows.Forms.CheckBox();
            this.BatchAutoPrintReportsCheckBox = new System.Windows.Forms.CheckBox();
            this.BatchRecordActionsGroupBox = new System.Windows.Forms.GroupBox();
            this.BatchDeleteLDRSCheckBox = new System.Windows.Forms.CheckBox();
            this.panel8 = new System.Windows.Forms.Panel();
            this.BatchPerformBibLabelPrintInBatchCheckBox = new System.Windows.Forms.CheckBox();
            this.BatchPerformAuthExportInBatchModeCheckBox = new System.Windows.Forms.CheckBox();
            this.BatchPerformBibExportInBatchModeCheckBox = new System.Windows.Forms.CheckBox();
            this.LocalBatchLabel = new System.Windows.Forms.Label();
            this.BatchSearchingGroupBox = new System.Windows.Forms.GroupBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.BatchSearchErrorCheckBox = new System.Windows.Forms.CheckBox();
            this.BatchSearchTooManyMatchesCheckBox = new System.Windows.Forms.CheckBox();
            this.BatchKeysToRetainLabel = new System.Windows.Forms.Label();
            this.BatchMaxSearches = new System.Windows.Forms.NumericUpDown();
            this.BatchSearchMatchesToDownloadLabel = new System.Windows.Forms.Label();
            this.tabPageClassify = new System.Windows.Forms.TabPage();
            this.FieldToCreateLabel = new System.Windows.Forms.Label();
            this.ClassifyHelpLabel = new System.Windows.Forms.Label();
            this.VarFieldToInsert = new System.Windows.Forms.TextBox();
            this.panel20 = new System.Windows.Forms.Panel();
            this.LCRadio = new System.Windows.Forms.RadioButton();
            this.DDCRadio = new System.Windows.Forms.RadioButton();
            this.ClassificationLabel = new System.Windows.Forms.Label();
            this.tabPageInternational = new System.Windows.Forms.TabPage();
            this.AutoTransliteratePersianCheckBox = new System.Windows.Forms.CheckBox();
            this.TransliterateChooseFieldsButton = new System.Windows.Forms.Button();
            this.AutoTransliterateLabel = new System.Windows.Forms.Label();
            this.pictureBox13 = new System.Windows.Forms.PictureBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel10 = new System.Windows.Forms.Panel();
            this.AutoTransliterateArabicCheckBox = new System.Windows.Forms.CheckBox();
            this.InterfaceLanguageLabel1 = new System.Windows.Forms.Label();
            this.InterfaceLanguageComboBox = new System.Windows.Forms.ComboBox();
            this.ExportGroupBox = new System.Windows.Forms.GroupBox();
            this.ExportOtherScriptsOnlyRadioButton = new System.Windows.Forms.RadioButton();
            this.ExportLatinOnlyRadioButton = new System.Windows.Forms.RadioButton();
            this.ExportAllLatinIn880RadioButton = new System.Windows.Forms.RadioButton();
            this.ExportAllOtherScriptIn880RadioButton = new System.Windows.Forms.RadioButton();
            this.WorkformIncludePairedFieldsCheckBox = new System.Windows.Forms.CheckBox();
            this.PrimarySortLatinCheckBox = new System.Windows.Forms.CheckBox();
            this.tabPageRDA = new System.Windows.Forms.TabPage();
            this.RDAPageUseIPAuthentication = new System.Windows.Forms.CheckBox();
            this.RDAPageUseRDAWorkformsAuth = new System.Windows.Forms.CheckBox();
            this.RDAPageUseRDAWorkformsBib = new System.Windows.Forms.CheckBox();
            this.RDAPageEnableRDAToolkit = new System.Windows.Forms.CheckBox();
            this.RDAPagePasswordLabel = new System.Windows.Forms.Label();
            this.RDAPageUsernameLabel = new System.Windows.Forms.Label();
            this.RDAPagePassword = new System.Windows.Forms.TextBox();
            this.RDAPageUsername = new System.Windows.Forms.TextBox();
            this.tabPageSpellChecker = new System.Windows.Forms.TabPage();
            this.Skip505DataCheckBox = new System.Windows.Forms.CheckBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.panel17 = new System.Windows.Forms.Panel();
            this.CustomizeFieldsButton = new System.Windows.Forms.Button();
            this.DictionariesLabel = new System.Windows.Forms.Label();
            this.CustomizeLabel = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.panel16 = new System.Windows.Forms.Panel();
            this.GeneralSpellButton = new System.Windows.Forms.Button();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.GeneralLabel = new System.Windows.Forms.Label();
            this.panel15 = new System.Windows.Forms.Panel();
            this.EditUserDictionaryButton = new System.Windows.Forms.Button();
            this.MainDictLanguageComboBox = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.tabPageZ3950 = new System.Windows.Forms.TabPage();
            this.UseAttributeButton = new System.Windows.Forms.Button();
            this.IdleTimeoutUpDown = new System.Windows.Forms.NumericUpDown();
            this.IdleTimeoutLabel = new System.Windows.Forms.Label();
            this.DatabaseName = new System.Windows.Forms.TextBox();
            this.DatabaseLabel = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.MaxRecordSize = new System.Windows.Forms.TextBox();
            this.PreferredMessageSize = new System.Windows.Forms.TextBox();
            this.Z3950ConnectRetries = new System.Windows.Forms.TextBox();
            this.RetriesLabel = new System.Windows.Forms.Label();
            this.PortNumber = new System.Windows.Forms.TextBox();
            this.InitDelay = new System.Windows.Forms.TextBox();
            this.InitDelayLabel = new System.Windows.Forms.Label();
            this.MaxRecSizeLabel = new System.Windows.Forms.Label();
            this.PreferredMessageSizeLabel = new System.Windows.Forms.Label();
            this.DescriptionLabel = new System.Windows.Forms.Label();
            this.Description = new System.Windows.Forms.TextBox();
            this.Z3950PasswordLabel = new System.Windows.Forms.Label();
            this.Password = new System.Windows.Forms.TextBox();
            this.UserNameLabel = new System.Windows.Forms.Label();
            this.UserName = new System.Windows.Forms.TextBox();
            this.PortNumberLabel = new System.Windows.Forms.Label();
            this.HostNameOrIPAddressLabel = new System.Windows.Forms.Label();
            this.HostNameORIPAddress = new System.Windows.Forms.TextBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.EnableMacroLoggingCheckBox = new System.Windows.Forms.CheckBox();
            this.panel2.SuspendLayout();
            this.tabPageAccess.SuspendLayout();
            this.ProxyServerGroupBox.SuspendLayout();
            this.AccessGroupBox.SuspendLayout();
            this.panel5.SuspendLayout();
            this.tabPageAuthos.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tabPagePrinters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LabelPictureBox)).BeginInit();
            this.tabPageDeriveRecord.SuspendLayout();
            this.tabPageExport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
            this.panel29.SuspendLayout();
            this.panel27.SuspendLayout();
            this.panel6.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            this.tabPageMyStatus.SuspendLayout();
            this.tabPageToolbar.SuspendLayout();
            this.grpIconSize.SuspendLayout();
            this.tabPageFont.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.tabPageRecordDisplay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.panel1.SuspendLayout();
            this.Example2GroupBox.SuspendLayout();
            this.Example1GroupBox.SuspendLayout();
            this.tabOptions.SuspendLayout();
            this.tabPageBatch.SuspendLayout();
            this.panel9.SuspendLayout();
            this.BatchRecordActionsGroupBox.SuspendLayout();
            this.panel8.SuspendLayout();
            this.BatchSearchingGroupBox.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BatchMaxSearches)).BeginInit();
            this.tabPageClassify.SuspendLayout();
            this.panel20.SuspendLayout();
            this.tabPageInternational.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).BeginInit();
            this.panel7.SuspendLayout();
            this.ExportGroupBox.SuspendLayout();
            this.tabPageRDA.SuspendLayout();
            this.tabPageSpellChecker.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.tabPageZ3950.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IdleTimeoutUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.ApplyButton);
            this.panel2.Controls.Add(this.IDHELP);
            this.panel2.Controls.Add(this.IDCANCEL);
            this.panel2.Controls.Add(this.IDOK);
            this.panel2.Name = "panel2";
            // 
            // ApplyButton
            // 
            resources.ApplyResources(this.ApplyButton, "ApplyButton");
            this.ApplyButton.Name = "ApplyButton";
            this.ApplyButton.Click += new System.EventHandler(this.ApplyButton_Click);
            // 
            // IDHELP
            // 
            resources.ApplyResources(this.IDHELP, "IDHELP");
            this.IDHELP.Name = "IDHELP";
            this.IDHELP.Click += new System.EventHandler(this.IDHELP_Click);
            // 
            // IDCANCEL
            // 
            resources.ApplyResources(this.IDCANCEL, "IDCANCEL");
            this.IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.IDCANCEL.Name = "IDCANCEL";
            // 
            // IDOK
            // 
            resources.ApplyResources(this.IDOK, "IDOK");
            this.IDOK.Name = "IDOK";
            this.IDOK.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // tabPageAccess
            // 
            resources.ApplyResources(this.tabPageAccess, "tabPageAccess");
            this.tabPageAccess.Controls.Add(this.EnableMacroLoggingCheckBox);
            this.tabPageAccess.Controls.Add(this.EnableTransactionLoggingCheckBox);
            this.tabPageAccess.Controls.Add(this.DevAccessButton);
            this.tabPageAccess.Controls.Add(this.EnableTransStatsLoggingCheckbox);
            this.tabPageAccess.Controls.Add(this.KeepAliveCheckBox);
            this.tabPageAccess.Controls.Add(this.ProxyServerGroupBox);
            this.tabPageAccess.Controls.Add(this.AccessGroupBox);
            this.tabPageAccess.Controls.Add(this.AccessPageURLlabel);
            this.tabPageAccess.Controls.Add(this.AccessPageURLTextBox);
            this.tabPageAccess.Name = "tabPageAccess";
            this.tabPageAccess.Tag = "tabPageAccess";
            this.tabPageAccess.UseVisualStyleBackColor = true;
            // 
            // EnableTransactionLoggingCheckBox
            // 
            resources.ApplyResources(this.EnableTransactionLoggingCheckBox, "EnableTransactionLoggingCheckBox");
            this.EnableTransactionLoggingCheckBox.Name = "EnableTransactionLoggingCheckBox";
            this.EnableTransactionLoggingCheckBox.CheckedChanged += new System.EventHandler(this.EnableTransactionLoggingCheckBox_CheckedChanged);
            // 
            // DevAccessButton
            // 
            resources.ApplyResources(this.DevAccessButton, "DevAccessButton");
            this.DevAccessButton.Name = "DevAccessButton";
            this.DevAccessButton.Click += new System.EventHandler(this.DevAccessButton_Click);
            // 
            // EnableTransStatsLoggingCheckbox
            // 
            resources.ApplyResources(this.EnableTransStatsLoggingCheckbox, "EnableTransStatsLoggingCheckbox");
            this.EnableTransStatsLoggingCheckbox.Checked = true;
            this.EnableTransStatsLoggingCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.EnableTransStatsLoggingCheckbox.Name = "EnableTransStatsLoggingCheckbox";
            this.EnableTransStatsLoggingCheckbox.CheckedChanged += new System.EventHandler(this.EnableTransStatsLoggingCheckbox_CheckedChanged);
            // 
            // KeepAliveCheckBox
            // 
            resources.ApplyResources(this.KeepAliveCheckBox, "KeepAliveCheckBox");
            this.KeepAliveCheckBox.Name = "KeepAliveCheckBox";
            this.KeepAliveCheckBox.CheckedChanged += new System.EventHandler(this.KeepAliveCheckBox_CheckedChanged);
            // 
            // ProxyServerGroupBox
            // 
            resources.ApplyResources(this.ProxyServerGroupBox, "ProxyServerGroupBox");
            this.ProxyServerGroupBox.Controls.Add(this.ProxyIDTextBox);
            this.ProxyServerGroupBox.Controls.Add(this.ProxyIDLabel);
            this.ProxyServerGroupBox.Controls.Add(this.ProxyPasswordTextBox);
            this.ProxyServerGroupBox.Controls.Add(this.ProxyPasswordLabel);
            this.ProxyServerGroupBox.Controls.Add(this.ProxyAuthCheckBox);
            this.ProxyServerGroupBox.Controls.Add(this.ProxyPortLabel);
            this.ProxyServerGroupBox.Controls.Add(this.ProxyAddressLabel);
            this.ProxyServerGroupBox.Controls.Add(this.ProxyPortTextBox);
            this.ProxyServerGroupBox.Controls.Add(this.ProxyAddressTextBox);
            this.ProxyServerGroupBox.Controls.Add(this.ProxyServerCheckBox);
            this.ProxyServerGroupBox.Controls.Add(this.ProxyDomainLabel);
            this.ProxyServerGroupBox.Controls.Add(this.ProxyDomainTextBox);
            this.ProxyServerGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ProxyServerGroupBox.Name = "ProxyServerGroupBox";
            this.ProxyServerGroupBox.TabStop = false;
            // 
            // ProxyIDTextBox
            // 
            resources.ApplyResources(this.ProxyIDTextBox, "ProxyIDTextBox");
            this.ProxyIDTextBox.Name = "ProxyIDTextBox";
            // 
            // ProxyIDLabel
            // 
            resources.ApplyResources(this.ProxyIDLabel, "ProxyIDLabel");
            this.ProxyIDLabel.Name = "ProxyIDLabel";
            // 
            // ProxyPasswordTextBox
            // 
            resources.ApplyResources(this.ProxyPasswordTextBox, "ProxyPasswordTextBox");
            this.ProxyPasswordTextBox.Name = "ProxyPasswordTextBox";
            // 
            // ProxyPasswordLabel
            // 
            resources.ApplyResources(this.ProxyPasswordLabel, "ProxyPasswordLabel");
            this.ProxyPasswordLabel.Name = "ProxyPasswordLabel";
            // 
            // ProxyAuthCheckBox
            // 
            resources.ApplyResources(this.ProxyAuthCheckBox, "ProxyAuthCheckBox");
            this.ProxyAuthCheckBox.Name = "ProxyAuthCheckBox";
            this.ProxyAuthCheckBox.CheckedChanged += new System.EventHandler(this.ProxyAuthCheckBox_CheckedChanged);
            // 
            // ProxyPortLabel
            // 
            resources.ApplyResources(this.ProxyPortLabel, "ProxyPortLabel");
            this.ProxyPortLabel.Name = "ProxyPortLabel";
            // 
            // ProxyAddressLabel
            // 
            resources.ApplyResources(this.ProxyAddressLabel, "ProxyAddressLabel");
            this.ProxyAddressLabel.Name = "ProxyAddressLabel";
            // 
            // ProxyPortTextBox
            // 
            resources.ApplyResources(this.ProxyPortTextBox, "ProxyPortTextBox");
            this.ProxyPortTextBox.Name = "ProxyPortTextBox";
            // 
            // ProxyAddressTextBox
            // 
            resources.ApplyResources(this.ProxyAddressTextBox, "ProxyAddressTextBox");
            this.ProxyAddressTextBox.Name = "ProxyAddressTextBox";
            // 
            // ProxyServerCheckBox
            // 
            resources.ApplyResources(this.ProxyServerCheckBox, "ProxyServerCheckBox");
            this.ProxyServerCheckBox.Name = "ProxyServerCheckBox";
            this.ProxyServerCheckBox.CheckedChanged += new System.EventHandler(this.ProxyServerCheckBox_CheckedChanged);
            // 
            // ProxyDomainLabel
            // 
            resources.ApplyResources(this.ProxyDomainLabel, "ProxyDomainLabel");
            this.ProxyDomainLabel.Name = "ProxyDomainLabel";
            // 
            // ProxyDomainTextBox
            // 
            resources.ApplyResources(this.ProxyDomainTextBox, "ProxyDomainTextBox");
            this.ProxyDomainTextBox.Name = "ProxyDomainTextBox";
            // 
            // AccessGroupBox
            // 
            resources.ApplyResources(this.AccessGroupBox, "AccessGroupBox");
            this.AccessGroupBox.Controls.Add(this.AccessPageOtherURLTextBox);
            this.AccessGroupBox.Controls.Add(this.panel5);
            this.AccessGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.AccessGroupBox.Name = "AccessGroupBox";
            this.AccessGroupBox.TabStop = false;
            // 
            // AccessPageOtherURLTextBox
            // 
            resources.ApplyResources(this.AccessPageOtherURLTextBox, "AccessPageOtherURLTextBox");
            this.AccessPageOtherURLTextBox.Name = "AccessPageOtherURLTextBox";
            // 
            // panel5
            // 
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Controls.Add(this.radioButtonAccessPageGeneral);
            this.panel5.Controls.Add(this.radioButtonAccessPageOtherURL);
            this.panel5.Name = "panel5";
            // 
            // radioButtonAccessPageGeneral
            // 
            resources.ApplyResources(this.radioButtonAccessPageGeneral, "radioButtonAccessPageGeneral");
            this.radioButtonAccessPageGeneral.Checked = true;
            this.radioButtonAccessPageGeneral.Name = "radioButtonAccessPageGeneral";
            this.radioButtonAccessPageGeneral.TabStop = true;
            this.radioButtonAccessPageGeneral.CheckedChanged += new System.EventHandler(this.AccessPageChanged);
            this.radioButtonAccessPageGeneral.Click += new System.EventHandler(this.AccessPageClick);
            // 
            // radioButtonAccessPageOtherURL
            // 
            resources.ApplyResources(this.radioButtonAccessPageOtherURL, "radioButtonAccessPageOtherURL");
            this.radioButtonAccessPageOtherURL.Name = "radioButtonAccessPageOtherURL";
            this.radioButtonAccessPageOtherURL.CheckedChanged += new System.EventHandler(this.AccessPageChanged);
            this.radioButtonAccessPageOtherURL.Click += new System.EventHandler(this.AccessPageClick);
            // 
            // AccessPageURLlabel
            // 
            resources.ApplyResources(this.AccessPageURLlabel, "AccessPageURLlabel");
            this.AccessPageURLlabel.Name = "AccessPageURLlabel";
            // 
            // AccessPageURLTextBox
            // 
            resources.ApplyResources(this.AccessPageURLTextBox, "AccessPageURLTextBox");
            this.AccessPageURLTextBox.Name = "AccessPageURLTextBox";
            // 
            // tabPageAuthos
            // 
            resources.ApplyResources(this.tabPageAuthos, "tabPageAuthos");
            this.tabPageAuthos.Controls.Add(this.AuthorizationLabel);
            this.tabPageAuthos.Controls.Add(this.AuthoNameLabel);
            this.tabPageAuthos.Controls.Add(this.AuthoNameTextBox2);
            this.tabPageAuthos.Controls.Add(this.AuthoNameTextBox3);
            this.tabPageAuthos.Controls.Add(this.AuthoNameTextBox4);
            this.tabPageAuthos.Controls.Add(this.AuthoNameTextBox5);
            this.tabPageAuthos.Controls.Add(this.AuthoNameTextBox6);
            this.tabPageAuthos.Controls.Add(this.AuthoNameTextBox7);
            this.tabPageAuthos.Controls.Add(this.AuthoNameTextBox8);
            this.tabPageAuthos.Controls.Add(this.AuthoNameTextBox9);
            this.tabPageAuthos.Controls.Add(this.AuthoNameTextBox10);
            this.tabPageAuthos.Controls.Add(this.AuthoNameTextBox1);
            this.tabPageAuthos.Controls.Add(this.PasswordTextBox10);
            this.tabPageAuthos.Controls.Add(this.PasswordTextBox9);
            this.tabPageAuthos.Controls.Add(this.PasswordTextBox8);
            this.tabPageAuthos.Controls.Add(this.PasswordTextBox7);
            this.tabPageAuthos.Controls.Add(this.PasswordTextBox6);
            this.tabPageAuthos.Controls.Add(this.AuthoTextBox10);
            this.tabPageAuthos.Controls.Add(this.AuthoTextBox9);
            this.tabPageAuthos.Controls.Add(this.AuthoTextBox8);
            this.tabPageAuthos.Controls.Add(this.AuthoTextBox7);
            this.tabPageAuthos.Controls.Add(this.AuthoTextBox6);
            this.tabPageAuthos.Controls.Add(this.NoDefaultAuthoLabel);
            this.tabPageAuthos.Controls.Add(this.panel4);
            this.tabPageAuthos.Controls.Add(this.DefaultLabel);
            this.tabPageAuthos.Controls.Add(this.PasswordLabel);
            this.tabPageAuthos.Controls.Add(this.PasswordTextBox5);
            this.tabPageAuthos.Controls.Add(this.PasswordTextBox4);
            this.tabPageAuthos.Controls.Add(this.PasswordTextBox3);
            this.tabPageAuthos.Controls.Add(this.PasswordTextBox2);
            this.tabPageAuthos.Controls.Add(this.PasswordTextBox1);
            this.tabPageAuthos.Controls.Add(this.AuthoTextBox5);
            this.tabPageAuthos.Controls.Add(this.AuthoTextBox4);
            this.tabPageAuthos.Controls.Add(this.AuthoTextBox3);
            this.tabPageAuthos.Controls.Add(this.AuthoTextBox2);
            this.tabPageAuthos.Controls.Add(this.AuthoTextBox1);
            this.tabPageAuthos.Name = "tabPageAuthos";
            this.tabPageAuthos.Tag = "tabPageAuthos";
            this.tabPageAuthos.UseVisualStyleBackColor = true;
            // 
            // AuthorizationLabel
            // 
            resources.ApplyResources(this.AuthorizationLabel, "AuthorizationLabel");
            this.AuthorizationLabel.Name = "AuthorizationLabel";
            // 
            // AuthoNameLabel
            // 
            resources.ApplyResources(this.AuthoNameLabel, "AuthoNameLabel");
            this.AuthoNameLabel.Name = "AuthoNameLabel";
            // 
            // AuthoNameTextBox2
            // 
            resources.ApplyResources(this.AuthoNameTextBox2, "AuthoNameTextBox2");
            this.AuthoNameTextBox2.Name = "AuthoNameTextBox2";
            this.AuthoNameTextBox2.TextChanged += new System.EventHandler(this.AuthoNameTextBox_TextChanged);
            // 
            // AuthoNameTextBox3
            // 
            resources.ApplyResources(this.AuthoNameTextBox3, "AuthoNameTextBox3");
            this.AuthoNameTextBox3.Name = "AuthoNameTextBox3";
            this.AuthoNameTextBox3.TextChanged += new System.EventHandler(this.AuthoNameTextBox_TextChanged);
            // 
            // AuthoNameTextBox4
            // 
            resources.ApplyResources(this.AuthoNameTextBox4, "AuthoNameTextBox4");
            this.AuthoNameTextBox4.Name = "AuthoNameTextBox4";
            this.AuthoNameTextBox4.TextChanged += new System.EventHandler(this.AuthoNameTextBox_TextChanged);
            // 
            // AuthoNameTextBox5
            // 
            resources.ApplyResources(this.AuthoNameTextBox5, "AuthoNameTextBox5");
            this.AuthoNameTextBox5.Name = "AuthoNameTextBox5";
            this.AuthoNameTextBox5.TextChanged += new System.EventHandler(this.AuthoNameTextBox_TextChanged);
            // 
            // AuthoNameTextBox6
            // 
            resources.ApplyResources(this.AuthoNameTextBox6, "AuthoNameTextBox6");
            this.AuthoNameTextBox6.Name = "AuthoNameTextBox6";
            this.AuthoNameTextBox6.TextChanged += new System.EventHandler(this.AuthoNameTextBox_TextChanged);
            // 
            // AuthoNameTextBox7
            // 
            resources.ApplyResources(this.AuthoNameTextBox7, "AuthoNameTextBox7");
            this.AuthoNameTextBox7.Name = "AuthoNameTextBox7";
            this.AuthoNameTextBox7.TextChanged += new System.EventHandler(this.AuthoNameTextBox_TextChanged);
            // 
            // AuthoNameTextBox8
            // 
            resources.ApplyResources(this.AuthoNameTextBox8, "AuthoNameTextBox8");
            this.AuthoNameTextBox8.Name = "AuthoNameTextBox8";
            this.AuthoNameTextBox8.TextChanged += new System.EventHandler(this.AuthoNameTextBox_TextChanged);
            // 
            // AuthoNameTextBox9
            // 
            resources.ApplyResources(this.AuthoNameTextBox9, "AuthoNameTextBox9");
            this.AuthoNameTextBox9.Name = "AuthoNameTextBox9";
            this.AuthoNameTextBox9.TextChanged += new System.EventHandler(this.AuthoNameTextBox_TextChanged);
            // 
            // AuthoNameTextBox10
            // 
            resources.ApplyResources(this.AuthoNameTextBox10, "AuthoNameTextBox10");
            this.AuthoNameTextBox10.Name = "AuthoNameTextBox10";
            this.AuthoNameTextBox10.TextChanged += new System.EventHandler(this.AuthoNameTextBox_TextChanged);
            // 
            // AuthoNameTextBox1
            // 
            resources.ApplyResources(this.AuthoNameTextBox1, "AuthoNameTextBox1");
            this.AuthoNameTextBox1.Name = "AuthoNameTextBox1";
            this.AuthoNameTextBox1.TextChanged += new System.EventHandler(this.AuthoNameTextBox_TextChanged);
            // 
            // PasswordTextBox10
            // 
            resources.ApplyResources(this.PasswordTextBox10, "PasswordTextBox10");
            this.PasswordTextBox10.Name = "PasswordTextBox10";
            // 
            // PasswordTextBox9
            // 
            resources.ApplyResources(this.PasswordTextBox9, "PasswordTextBox9");
            this.PasswordTextBox9.Name = "PasswordTextBox9";
            // 
            // PasswordTextBox8
            // 
            resources.ApplyResources(this.PasswordTextBox8, "PasswordTextBox8");
            this.PasswordTextBox8.Name = "PasswordTextBox8";
            // 
            // PasswordTextBox7
            // 
            resources.ApplyResources(this.PasswordTextBox7, "PasswordTextBox7");
            this.PasswordTextBox7.Name = "PasswordTextBox7";
            // 
            // PasswordTextBox6
            // 
            resources.ApplyResources(this.PasswordTextBox6, "PasswordTextBox6");
            this.PasswordTextBox6.Name = "PasswordTextBox6";
            // 
            // AuthoTextBox10
            // 
            resources.ApplyResources(this.AuthoTextBox10, "AuthoTextBox10");
            this.AuthoTextBox10.Name = "AuthoTextBox10";
            // 
            // AuthoTextBox9
            // 
            resources.ApplyResources(this.AuthoTextBox9, "AuthoTextBox9");
            this.AuthoTextBox9.Name = "AuthoTextBox9";
            // 
            // AuthoTextBox8
            // 
            resources.ApplyResources(this.AuthoTextBox8, "AuthoTextBox8");
            this.AuthoTextBox8.Name = "AuthoTextBox8";
            // 
            // AuthoTextBox7
            // 
            resources.ApplyResources(this.AuthoTextBox7, "AuthoTextBox7");
            this.AuthoTextBox7.Name = "AuthoTextBox7";
            // 
            // AuthoTextBox6
            // 
            resources.ApplyResources(this.AuthoTextBox6, "AuthoTextBox6");
            this.AuthoTextBox6.Name = "AuthoTextBox6";
            // 
            // NoDefaultAuthoLabel
            // 
            resources.ApplyResources(this.NoDefaultAuthoLabel, "NoDefaultAuthoLabel");
            this.NoDefaultAuthoLabel.Name = "NoDefaultAuthoLabel";
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Controls.Add(this.AuthoDefaultRadio11);
            this.panel4.Controls.Add(this.AuthoDefaultRadio10);
            this.panel4.Controls.Add(this.AuthoDefaultRadio9);
            this.panel4.Controls.Add(this.AuthoDefaultRadio8);
            this.panel4.Controls.Add(this.AuthoDefaultRadio7);
            this.panel4.Controls.Add(this.AuthoDefaultRadio6);
            this.panel4.Controls.Add(this.AuthoDefaultRadio5);
            this.panel4.Controls.Add(this.AuthoDefaultRadio4);
            this.panel4.Controls.Add(this.AuthoDefaultRadio3);
            this.panel4.Controls.Add(this.AuthoDefaultRadio2);
            this.panel4.Controls.Add(this.AuthoDefaultRadio1);
            this.panel4.Name = "panel4";
            // 
            // AuthoDefaultRadio11
            // 
            resources.ApplyResources(this.AuthoDefaultRadio11, "AuthoDefaultRadio11");
            this.AuthoDefaultRadio11.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.AuthoDefaultRadio11.Name = "AuthoDefaultRadio11";
            // 
            // AuthoDefaultRadio10
            // 
            resources.ApplyResources(this.AuthoDefaultRadio10, "AuthoDefaultRadio10");
            this.AuthoDefaultRadio10.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.AuthoDefaultRadio10.Name = "AuthoDefaultRadio10";
            // 
            // AuthoDefaultRadio9
            // 
            resources.ApplyResources(this.AuthoDefaultRadio9, "AuthoDefaultRadio9");
            this.AuthoDefaultRadio9.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.AuthoDefaultRadio9.Name = "AuthoDefaultRadio9";
            // 
            // AuthoDefaultRadio8
            // 
            resources.ApplyResources(this.AuthoDefaultRadio8, "AuthoDefaultRadio8");
            this.AuthoDefaultRadio8.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.AuthoDefaultRadio8.Name = "AuthoDefaultRadio8";
            // 
            // AuthoDefaultRadio7
            // 
            resources.ApplyResources(this.AuthoDefaultRadio7, "AuthoDefaultRadio7");
            this.AuthoDefaultRadio7.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.AuthoDefaultRadio7.Name = "AuthoDefaultRadio7";
            // 
            // AuthoDefaultRadio6
            // 
            resources.ApplyResources(this.AuthoDefaultRadio6, "AuthoDefaultRadio6");
            this.AuthoDefaultRadio6.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.AuthoDefaultRadio6.Name = "AuthoDefaultRadio6";
            this.AuthoDefaultRadio6.CheckedChanged += new System.EventHandler(this.AuthoDefaultRadio_CheckedChanged);
            // 
            // AuthoDefaultRadio5
            // 
            resources.ApplyResources(this.AuthoDefaultRadio5, "AuthoDefaultRadio5");
            this.AuthoDefaultRadio5.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.AuthoDefaultRadio5.Name = "AuthoDefaultRadio5";
            this.AuthoDefaultRadio5.CheckedChanged += new System.EventHandler(this.AuthoDefaultRadio_CheckedChanged);
            // 
            // AuthoDefaultRadio4
            // 
            resources.ApplyResources(this.AuthoDefaultRadio4, "AuthoDefaultRadio4");
            this.AuthoDefaultRadio4.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.AuthoDefaultRadio4.Name = "AuthoDefaultRadio4";
            this.AuthoDefaultRadio4.CheckedChanged += new System.EventHandler(this.AuthoDefaultRadio_CheckedChanged);
            // 
            // AuthoDefaultRadio3
            // 
            resources.ApplyResources(this.AuthoDefaultRadio3, "AuthoDefaultRadio3");
            this.AuthoDefaultRadio3.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.AuthoDefaultRadio3.Name = "AuthoDefaultRadio3";
            this.AuthoDefaultRadio3.CheckedChanged += new System.EventHandler(this.AuthoDefaultRadio_CheckedChanged);
            // 
            // AuthoDefaultRadio2
            // 
            resources.ApplyResources(this.AuthoDefaultRadio2, "AuthoDefaultRadio2");
            this.AuthoDefaultRadio2.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.AuthoDefaultRadio2.Name = "AuthoDefaultRadio2";
            this.AuthoDefaultRadio2.CheckedChanged += new System.EventHandler(this.AuthoDefaultRadio_CheckedChanged);
            // 
            // AuthoDefaultRadio1
            // 
            resources.ApplyResources(this.AuthoDefaultRadio1, "AuthoDefaultRadio1");
            this.AuthoDefaultRadio1.AccessibleRole = System.Windows.Forms.AccessibleRole.RadioButton;
            this.AuthoDefaultRadio1.Name = "AuthoDefaultRadio1";
            this.AuthoDefaultRadio1.CheckedChanged += new System.EventHandler(this.AuthoDefaultRadio_CheckedChanged);
            // 
            // DefaultLabel
            // 
            resources.ApplyResources(this.DefaultLabel, "DefaultLabel");
            this.DefaultLabel.Name = "DefaultLabel";
            // 
            // PasswordLabel
            // 
            resources.ApplyResources(this.PasswordLabel, "PasswordLabel");
            this.PasswordLabel.Name = "PasswordLabel";
            // 
            // PasswordTextBox5
            // 
            resources.ApplyResources(this.PasswordTextBox5, "PasswordTextBox5");
            this.PasswordTextBox5.Name = "PasswordTextBox5";
            this.PasswordTextBox5.TextChanged += new System.EventHandler(this.PasswordTextBox_TextChanged);
            // 
            // PasswordTextBox4
            // 
            resources.ApplyResources(this.PasswordTextBox4, "PasswordTextBox4");
            this.PasswordTextBox4.Name = "PasswordTextBox4";
            this.PasswordTextBox4.TextChanged += new System.EventHandler(this.PasswordTextBox_TextChanged);
            // 
            // PasswordTextBox3
            // 
            resources.ApplyResources(this.PasswordTextBox3, "PasswordTextBox3");
            this.PasswordTextBox3.Name = "PasswordTextBox3";
            this.PasswordTextBox3.TextChanged += new System.EventHandler(this.PasswordTextBox_TextChanged);
            // 
            // PasswordTextBox2
            // 
            resources.ApplyResources(this.PasswordTextBox2, "PasswordTextBox2");
            this.PasswordTextBox2.Name = "PasswordTextBox2";
            this.PasswordTextBox2.TextChanged += new System.EventHandler(this.PasswordTextBox_TextChanged);
            // 
            // PasswordTextBox1
            // 
            resources.ApplyResources(this.PasswordTextBox1, "PasswordTextBox1");
            this.PasswordTextBox1.Name = "PasswordTextBox1";
            this.PasswordTextBox1.TextChanged += new System.EventHandler(this.PasswordTextBox_TextChanged);
            // 
            // AuthoTextBox5
            // 
            resources.ApplyResources(this.AuthoTextBox5, "AuthoTextBox5");
            this.AuthoTextBox5.Name = "AuthoTextBox5";
            this.AuthoTextBox5.TextChanged += new System.EventHandler(this.AuthoTextBox_TextChanged);
            // 
            // AuthoTextBox4
            // 
            resources.ApplyResources(this.AuthoTextBox4, "AuthoTextBox4");
            this.AuthoTextBox4.Name = "AuthoTextBox4";
            this.AuthoTextBox4.TextChanged += new System.EventHandler(this.AuthoTextBox_TextChanged);
            // 
            // AuthoTextBox3
            // 
            resources.ApplyResources(this.AuthoTextBox3, "AuthoTextBox3");
            this.AuthoTextBox3.Name = "AuthoTextBox3";
            this.AuthoTextBox3.TextChanged += new System.EventHandler(this.AuthoTextBox_TextChanged);
            // 
            // AuthoTextBox2
            // 
            resources.ApplyResources(this.AuthoTextBox2, "AuthoTextBox2");
            this.AuthoTextBox2.Name = "AuthoTextBox2";
            this.AuthoTextBox2.TextChanged += new System.EventHandler(this.AuthoTextBox_TextChanged);
            // 
            // AuthoTextBox1
            // 
            resources.ApplyResources(this.AuthoTextBox1, "AuthoTextBox1");
            this.AuthoTextBox1.Name = "AuthoTextBox1";
            this.AuthoTextBox1.TextChanged += new System.EventHandler(this.AuthoTextBox_TextChanged);
            // 
            // tabPagePrinters
            // 
            resources.ApplyResources(this.tabPagePrinters, "tabPagePrinters");
            this.tabPagePrinters.Controls.Add(this.AccessionsListOptionsButton);
            this.tabPagePrinters.Controls.Add(this.pictureBox2);
            this.tabPagePrinters.Controls.Add(this.panel14);
            this.tabPagePrinters.Controls.Add(this.label15);
            this.tabPagePrinters.Controls.Add(this.pictureBox1);
            this.tabPagePrinters.Controls.Add(this.panel13);
            this.tabPagePrinters.Controls.Add(this.label14);
            this.tabPagePrinters.Controls.Add(this.panel11);
            this.tabPagePrinters.Controls.Add(this.label12);
            this.tabPagePrinters.Controls.Add(this.LabelPictureBox);
            this.tabPagePrinters.Controls.Add(this.LabelOptionsButton);
            this.tabPagePrinters.Controls.Add(this.PrintingPageLabelPrinterListbox);
            this.tabPagePrinters.Controls.Add(this.PrintingPageDefaultPrinterListbox);
            this.tabPagePrinters.Controls.Add(this.PrintingPageLabelPrinterLabel);
            this.tabPagePrinters.Controls.Add(this.PrintingPageDefaultPrinterLabel);
            this.tabPagePrinters.Controls.Add(this.PrintFormFeedBetweenRecordsCheckbox);
            this.tabPagePrinters.Controls.Add(this.PrintOutputToTextFileCheckbox);
            this.tabPagePrinters.Controls.Add(this.PrintToFileEditBox);
            this.tabPagePrinters.Controls.Add(this.PrintBrowseButton);
            this.tabPagePrinters.Name = "tabPagePrinters";
            this.tabPagePrinters.Tag = "tabPagePrinters";
            this.tabPagePrinters.UseVisualStyleBackColor = true;
            // 
            // AccessionsListOptionsButton
            // 
            resources.ApplyResources(this.AccessionsListOptionsButton, "AccessionsListOptionsButton");
            this.AccessionsListOptionsButton.Name = "AccessionsListOptionsButton";
            this.AccessionsListOptionsButton.Click += new System.EventHandler(this.AccessionsListOptionsButton_Click);
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // panel14
            // 
            resources.ApplyResources(this.panel14, "panel14");
            this.panel14.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel14.Name = "panel14";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // panel13
            // 
            resources.ApplyResources(this.panel13, "panel13");
            this.panel13.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel13.Name = "panel13";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // panel11
            // 
            resources.ApplyResources(this.panel11, "panel11");
            this.panel11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel11.Controls.Add(this.panel12);
            this.panel11.Name = "panel11";
            // 
            // panel12
            // 
            resources.ApplyResources(this.panel12, "panel12");
            this.panel12.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel12.Name = "panel12";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // LabelPictureBox
            // 
            resources.ApplyResources(this.LabelPictureBox, "LabelPictureBox");
            this.LabelPictureBox.Name = "LabelPictureBox";
            this.LabelPictureBox.TabStop = false;
            // 
            // LabelOptionsButton
            // 
            resources.ApplyResources(this.LabelOptionsButton, "LabelOptionsButton");
            this.LabelOptionsButton.Name = "LabelOptionsButton";
            this.LabelOptionsButton.Click += new System.EventHandler(this.LabelOptionsButton_Click);
            // 
            // PrintingPageLabelPrinterListbox
            // 
            resources.ApplyResources(this.PrintingPageLabelPrinterListbox, "PrintingPageLabelPrinterListbox");
            this.PrintingPageLabelPrinterListbox.Name = "PrintingPageLabelPrinterListbox";
            // 
            // PrintingPageDefaultPrinterListbox
            // 
            resources.ApplyResources(this.PrintingPageDefaultPrinterListbox, "PrintingPageDefaultPrinterListbox");
            this.PrintingPageDefaultPrinterListbox.Name = "PrintingPageDefaultPrinterListbox";
            // 
            // PrintingPageLabelPrinterLabel
            // 
            resources.ApplyResources(this.PrintingPageLabelPrinterLabel, "PrintingPageLabelPrinterLabel");
            this.PrintingPageLabelPrinterLabel.Name = "PrintingPageLabelPrinterLabel";
            // 
            // PrintingPageDefaultPrinterLabel
            // 
            resources.ApplyResources(this.PrintingPageDefaultPrinterLabel, "PrintingPageDefaultPrinterLabel");
            this.PrintingPageDefaultPrinterLabel.Name = "PrintingPageDefaultPrinterLabel";
            // 
            // PrintFormFeedBetweenRecordsCheckbox
            // 
            resources.ApplyResources(this.PrintFormFeedBetweenRecordsCheckbox, "PrintFormFeedBetweenRecordsCheckbox");
            this.PrintFormFeedBetweenRecordsCheckbox.Name = "PrintFormFeedBetweenRecordsCheckbox";
            this.PrintFormFeedBetweenRecordsCheckbox.CheckedChanged += new System.EventHandler(this.PrintFormFeedBetweenRecordsCheckbox_CheckedChanged);
            // 
            // PrintOutputToTextFileCheckbox
            // 
            resources.ApplyResources(this.PrintOutputToTextFileCheckbox, "PrintOutputToTextFileCheckbox");
            this.PrintOutputToTextFileCheckbox.Name = "PrintOutputToTextFileCheckbox";
            this.PrintOutputToTextFileCheckbox.CheckedChanged += new System.EventHandler(this.PrintOutputToTextFileCheckbox_CheckedChanged);
            // 
            // PrintToFileEditBox
            // 
            resources.ApplyResources(this.PrintToFileEditBox, "PrintToFileEditBox");
            this.PrintToFileEditBox.Name = "PrintToFileEditBox";
            this.PrintToFileEditBox.TextChanged += new System.EventHandler(this.PrintToFileEditBox_TextChanged);
            // 
            // PrintBrowseButton
            // 
            resources.ApplyResources(this.PrintBrowseButton, "PrintBrowseButton");
            this.PrintBrowseButton.Name = "PrintBrowseButton";
            this.PrintBrowseButton.Click += new System.EventHandler(this.PrintBrowseButton_Click);
            // 
            // tabPageDeriveRecord
            // 
            resources.ApplyResources(this.tabPageDeriveRecord, "tabPageDeriveRecord");
            this.tabPageDeriveRecord.Controls.Add(this.BibAndCDLabel);
            this.tabPageDeriveRecord.Controls.Add(this.Button_Derive_Record_Reset);
            this.tabPageDeriveRecord.Controls.Add(this.checkBoxDeriveRecord007);
            this.tabPageDeriveRecord.Controls.Add(this.labelDeriveRecord);
            this.tabPageDeriveRecord.Controls.Add(this.checkBoxDeriveRecord006);
            this.tabPageDeriveRecord.Controls.Add(this.checkBox02x);
            this.tabPageDeriveRecord.Controls.Add(this.checkBox03x);
            this.tabPageDeriveRecord.Controls.Add(this.checkBox04x);
            this.tabPageDeriveRecord.Controls.Add(this.checkBox05x);
            this.tabPageDeriveRecord.Controls.Add(this.checkBox06x);
            this.tabPageDeriveRecord.Controls.Add(this.checkBox07x);
            this.tabPageDeriveRecord.Controls.Add(this.checkBox08x);
            this.tabPageDeriveRecord.Controls.Add(this.checkBox09x);
            this.tabPageDeriveRecord.Controls.Add(this.checkBox1xx);
            this.tabPageDeriveRecord.Controls.Add(this.checkBox2xx);
            this.tabPageDeriveRecord.Controls.Add(this.checkBox3xx);
            this.tabPageDeriveRecord.Controls.Add(this.checkBox4xx);
            this.tabPageDeriveRecord.Controls.Add(this.checkBox5xx);
            this.tabPageDeriveRecord.Controls.Add(this.checkBox6xx);
            this.tabPageDeriveRecord.Controls.Add(this.checkBox7xx);
            this.tabPageDeriveRecord.Controls.Add(this.checkBox8xx);
            this.tabPageDeriveRecord.Controls.Add(this.checkBox9xx);
            this.tabPageDeriveRecord.Name = "tabPageDeriveRecord";
            this.tabPageDeriveRecord.Tag = "tabPageDeriveRecord";
            this.tabPageDeriveRecord.UseVisualStyleBackColor = true;
            // 
            // BibAndCDLabel
            // 
            resources.ApplyResources(this.BibAndCDLabel, "BibAndCDLabel");
            this.BibAndCDLabel.Name = "BibAndCDLabel";
            // 
            // Button_Derive_Record_Reset
            // 
            resources.ApplyResources(this.Button_Derive_Record_Reset, "Button_Derive_Record_Reset");
            this.Button_Derive_Record_Reset.Name = "Button_Derive_Record_Reset";
            this.Button_Derive_Record_Reset.Click += new System.EventHandler(this.Button_Derive_Record_Reset_Click);
            // 
            // checkBoxDeriveRecord007
            // 
            resources.ApplyResources(this.checkBoxDeriveRecord007, "checkBoxDeriveRecord007");
            this.checkBoxDeriveRecord007.Name = "checkBoxDeriveRecord007";
            this.checkBoxDeriveRecord007.CheckedChanged += new System.EventHandler(this.DeriveRecordFieldPageChanged);
            // 
            // labelDeriveRecord
            // 
            resources.ApplyResources(this.labelDeriveRecord, "labelDeriveRecord");
            this.labelDeriveRecord.Name = "labelDeriveRecord";
            // 
            // checkBoxDeriveRecord006
            // 
            resources.ApplyResources(this.checkBoxDeriveRecord006, "checkBoxDeriveRecord006");
            this.checkBoxDeriveRecord006.Name = "checkBoxDeriveRecord006";
            this.checkBoxDeriveRecord006.CheckedChanged += new System.EventHandler(this.DeriveRecordFieldPageChanged);
            // 
            // checkBox02x
            // 
            resources.ApplyResources(this.checkBox02x, "checkBox02x");
            this.checkBox02x.Name = "checkBox02x";
            this.checkBox02x.CheckedChanged += new System.EventHandler(this.DeriveRecordFieldPageChanged);
            // 
            // checkBox03x
            // 
            resources.ApplyResources(this.checkBox03x, "checkBox03x");
            this.checkBox03x.Name = "checkBox03x";
            this.checkBox03x.CheckedChanged += new System.EventHandler(this.DeriveRecordFieldPageChanged);
            // 
            // checkBox04x
            // 
            resources.ApplyResources(this.checkBox04x, "checkBox04x");
            this.checkBox04x.Name = "checkBox04x";
            this.checkBox04x.CheckedChanged += new System.EventHandler(this.DeriveRecordFieldPageChanged);
            // 
            // checkBox05x
            // 
            resources.ApplyResources(this.checkBox05x, "checkBox05x");
            this.checkBox05x.Name = "checkBox05x";
            this.checkBox05x.CheckedChanged += new System.EventHandler(this.DeriveRecordFieldPageChanged);
            // 
            // checkBox06x
            // 
            resources.ApplyResources(this.checkBox06x, "checkBox06x");
            this.checkBox06x.Name = "checkBox06x";
            this.checkBox06x.CheckedChanged += new System.EventHandler(this.DeriveRecordFieldPageChanged);
            // 
            // checkBox07x
            // 
            resources.ApplyResources(this.checkBox07x, "checkBox07x");
            this.checkBox07x.Name = "checkBox07x";
            this.checkBox07x.CheckedChanged += new System.EventHandler(this.DeriveRecordFieldPageChanged);
            // 
            // checkBox08x
            // 
            resources.ApplyResources(this.checkBox08x, "checkBox08x");
            this.checkBox08x.Name = "checkBox08x";
            this.checkBox08x.CheckedChanged += new System.EventHandler(this.DeriveRecordFieldPageChanged);
            // 
            // checkBox09x
            // 
            resources.ApplyResources(this.checkBox09x, "checkBox09x");
            this.checkBox09x.Name = "checkBox09x";
            this.checkBox09x.CheckedChanged += new System.EventHandler(this.DeriveRecordFieldPageChanged);
            // 
            // checkBox1xx
            // 
            resources.ApplyResources(this.checkBox1xx, "checkBox1xx");
            this.checkBox1xx.Name = "checkBox1xx";
            this.checkBox1xx.CheckedChanged += new System.EventHandler(this.DeriveRecordFieldPageChanged);
            // 
            // checkBox2xx
            // 
            resources.ApplyResources(this.checkBox2xx, "checkBox2xx");
            this.checkBox2xx.Name = "checkBox2xx";
            this.checkBox2xx.CheckedChanged += new System.EventHandler(this.DeriveRecordFieldPageChanged);
            // 
            // checkBox3xx
            // 
            resources.ApplyResources(this.checkBox3xx, "checkBox3xx");
            this.checkBox3xx.Name = "checkBox3xx";
            this.checkBox3xx.CheckedChanged += new System.EventHandler(this.DeriveRecordFieldPageChanged);
            // 
            // checkBox4xx
            // 
            resources.ApplyResources(this.checkBox4xx, "checkBox4xx");
            this.checkBox4xx.Name = "checkBox4xx";
            this.checkBox4xx.CheckedChanged += new System.EventHandler(this.DeriveRecordFieldPageChanged);
            // 
            // checkBox5xx
            // 
            resources.ApplyResources(this.checkBox5xx, "checkBox5xx");
            this.checkBox5xx.Name = "checkBox5xx";
            this.checkBox5xx.CheckedChanged += new System.EventHandler(this.DeriveRecordFieldPageChanged);
            // 
            // checkBox6xx
            // 
            resources.ApplyResources(this.checkBox6xx, "checkBox6xx");
            this.checkBox6xx.Name = "checkBox6xx";
            this.checkBox6xx.CheckedChanged += new System.EventHandler(this.DeriveRecordFieldPageChanged);
            // 
            // checkBox7xx
            // 
            resources.ApplyResources(this.checkBox7xx, "checkBox7xx");
            this.checkBox7xx.Name = "checkBox7xx";
            this.checkBox7xx.CheckedChanged += new System.EventHandler(this.DeriveRecordFieldPageChanged);
            // 
            // checkBox8xx
            // 
            resources.ApplyResources(this.checkBox8xx, "checkBox8xx");
            this.checkBox8xx.Name = "checkBox8xx";
            this.checkBox8xx.CheckedChanged += new System.EventHandler(this.DeriveRecordFieldPageChanged);
            // 
            // checkBox9xx
            // 
            resources.ApplyResources(this.checkBox9xx, "checkBox9xx");
            this.checkBox9xx.Name = "checkBox9xx";
            this.checkBox9xx.CheckedChanged += new System.EventHandler(this.DeriveRecordFieldPageChanged);
            // 
            // tabPageExport
            // 
            resources.ApplyResources(this.tabPageExport, "tabPageExport");
            this.tabPageExport.Controls.Add(this.AllowWorkformExport);
            this.tabPageExport.Controls.Add(this.WarnUnlinked880CheckBox);
            this.tabPageExport.Controls.Add(this.ExportReportCheckBox);
            this.tabPageExport.Controls.Add(this.RecordsCharacterButton);
            this.tabPageExport.Controls.Add(this.RemoveFieldsButton);
            this.tabPageExport.Controls.Add(this.pictureBox11);
            this.tabPageExport.Controls.Add(this.panel29);
            this.tabPageExport.Controls.Add(this.panel27);
            this.tabPageExport.Controls.Add(this.DestinationSectionLabel);
            this.tabPageExport.Controls.Add(this.panel6);
            this.tabPageExport.Controls.Add(this.DestinationList);
            this.tabPageExport.Controls.Add(this.label13);
            this.tabPageExport.Name = "tabPageExport";
            this.tabPageExport.Tag = "tabPageExport";
            this.tabPageExport.UseVisualStyleBackColor = true;
            // 
            // AllowWorkformExport
            // 
            resources.ApplyResources(this.AllowWorkformExport, "AllowWorkformExport");
            this.AllowWorkformExport.Name = "AllowWorkformExport";
            // 
            // WarnUnlinked880CheckBox
            // 
            resources.ApplyResources(this.WarnUnlinked880CheckBox, "WarnUnlinked880CheckBox");
            this.WarnUnlinked880CheckBox.Name = "WarnUnlinked880CheckBox";
            // 
            // ExportReportCheckBox
            // 
            resources.ApplyResources(this.ExportReportCheckBox, "ExportReportCheckBox");
            this.ExportReportCheckBox.Name = "ExportReportCheckBox";
            this.ExportReportCheckBox.UseVisualStyleBackColor = true;
            // 
            // RecordsCharacterButton
            // 
            resources.ApplyResources(this.RecordsCharacterButton, "RecordsCharacterButton");
            this.RecordsCharacterButton.Name = "RecordsCharacterButton";
            this.RecordsCharacterButton.Click += new System.EventHandler(this.RecordsCharacterButton_Click);
            // 
            // RemoveFieldsButton
            // 
            resources.ApplyResources(this.RemoveFieldsButton, "RemoveFieldsButton");
            this.RemoveFieldsButton.Name = "RemoveFieldsButton";
            this.RemoveFieldsButton.Click += new System.EventHandler(this.RemoveFieldsButton_Click);
            // 
            // pictureBox11
            // 
            resources.ApplyResources(this.pictureBox11, "pictureBox11");
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.TabStop = false;
            // 
            // panel29
            // 
            resources.ApplyResources(this.panel29, "panel29");
            this.panel29.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel29.Controls.Add(this.panel30);
            this.panel29.Name = "panel29";
            // 
            // panel30
            // 
            resources.ApplyResources(this.panel30, "panel30");
            this.panel30.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel30.Name = "panel30";
            // 
            // panel27
            // 
            resources.ApplyResources(this.panel27, "panel27");
            this.panel27.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel27.Controls.Add(this.panel28);
            this.panel27.Name = "panel27";
            // 
            // panel28
            // 
            resources.ApplyResources(this.panel28, "panel28");
            this.panel28.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel28.Name = "panel28";
            // 
            // DestinationSectionLabel
            // 
            resources.ApplyResources(this.DestinationSectionLabel, "DestinationSectionLabel");
            this.DestinationSectionLabel.Name = "DestinationSectionLabel";
            // 
            // panel6
            // 
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Controls.Add(this.Edit);
            this.panel6.Controls.Add(this.Create);
            this.panel6.Controls.Add(this.Delete);
            this.panel6.Name = "panel6";
            // 
            // Edit
            // 
            resources.ApplyResources(this.Edit, "Edit");
            this.Edit.Name = "Edit";
            this.Edit.Click += new System.EventHandler(this.Edit_Click);
            // 
            // Create
            // 
            resources.ApplyResources(this.Create, "Create");
            this.Create.Name = "Create";
            this.Create.Click += new System.EventHandler(this.Create_Click);
            // 
            // Delete
            // 
            resources.ApplyResources(this.Delete, "Delete");
            this.Delete.Name = "Delete";
            this.Delete.Click += new System.EventHandler(this.Delete_Click);
            // 
            // DestinationList
            // 
            resources.ApplyResources(this.DestinationList, "DestinationList");
            this.DestinationList.Name = "DestinationList";
            this.DestinationList.Sorted = true;
            this.DestinationList.SelectedIndexChanged += new System.EventHandler(this.DestinationList_SelectedIndexChanged);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // tabPageGeneral
            // 
            resources.ApplyResources(this.tabPageGeneral, "tabPageGeneral");
            this.tabPageGeneral.Controls.Add(this.pictureBox14);
            this.tabPageGeneral.Controls.Add(this.StartupButton);
            this.tabPageGeneral.Controls.Add(this.pictureBox10);
            this.tabPageGeneral.Controls.Add(this.pictureBox9);
            this.tabPageGeneral.Controls.Add(this.pictureBox8);
            this.tabPageGeneral.Controls.Add(this.ValidationLevelsButton);
            this.tabPageGeneral.Controls.Add(this.pictureBox7);
            this.tabPageGeneral.Controls.Add(this.ActionsButton);
            this.tabPageGeneral.Controls.Add(this.OfflineCatalogingButton);
            this.tabPageGeneral.Controls.Add(this.SessionTimerButton);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Tag = "tabPageGeneral";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // pictureBox14
            // 
            resources.ApplyResources(this.pictureBox14, "pictureBox14");
            this.pictureBox14.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.pictureBox14.Name = "pictureBox14";
            this.pictureBox14.TabStop = false;
            // 
            // StartupButton
            // 
            resources.ApplyResources(this.StartupButton, "StartupButton");
            this.StartupButton.Name = "StartupButton";
            this.StartupButton.Click += new System.EventHandler(this.StartupButton_Click);
            // 
            // pictureBox10
            // 
            resources.ApplyResources(this.pictureBox10, "pictureBox10");
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.TabStop = false;
            // 
            // pictureBox9
            // 
            resources.ApplyResources(this.pictureBox9, "pictureBox9");
            this.pictureBox9.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.TabStop = false;
            // 
            // pictureBox8
            // 
            resources.ApplyResources(this.pictureBox8, "pictureBox8");
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.TabStop = false;
            // 
            // ValidationLevelsButton
            // 
            resources.ApplyResources(this.ValidationLevelsButton, "ValidationLevelsButton");
            this.ValidationLevelsButton.Name = "ValidationLevelsButton";
            this.ValidationLevelsButton.Click += new System.EventHandler(this.ValidationLevelsButton_Click);
            // 
            // pictureBox7
            // 
            resources.ApplyResources(this.pictureBox7, "pictureBox7");
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.TabStop = false;
            // 
            // ActionsButton
            // 
            resources.ApplyResources(this.ActionsButton, "ActionsButton");
            this.ActionsButton.Name = "ActionsButton";
            this.ActionsButton.Click += new System.EventHandler(this.ActionsButton_Click);
            // 
            // OfflineCatalogingButton
            // 
            resources.ApplyResources(this.OfflineCatalogingButton, "OfflineCatalogingButton");
            this.OfflineCatalogingButton.Name = "OfflineCatalogingButton";
            this.OfflineCatalogingButton.Click += new System.EventHandler(this.OfflineCatalogingButton_Click);
            // 
            // SessionTimerButton
            // 
            resources.ApplyResources(this.SessionTimerButton, "SessionTimerButton");
            this.SessionTimerButton.Name = "SessionTimerButton";
            this.SessionTimerButton.Click += new System.EventHandler(this.SessionTimerButton_Click);
            // 
            // tabPageMyStatus
            // 
            resources.ApplyResources(this.tabPageMyStatus, "tabPageMyStatus");
            this.tabPageMyStatus.Controls.Add(this.label3);
            this.tabPageMyStatus.Controls.Add(this.BibRecordTextBox);
            this.tabPageMyStatus.Controls.Add(this.MyStatusAuthCDRecordsCheckbox);
            this.tabPageMyStatus.Controls.Add(this.MyStatusAuthRecordsCheckbox);
            this.tabPageMyStatus.Controls.Add(this.AuthCDTextBox);
            this.tabPageMyStatus.Controls.Add(this.AuthRecordTextBox);
            this.tabPageMyStatus.Controls.Add(this.MyStatusBibCDRecordsCheckbox);
            this.tabPageMyStatus.Controls.Add(this.MyStatusBibRecordsCheckbox);
            this.tabPageMyStatus.Controls.Add(this.BibCDTextBox);
            this.tabPageMyStatus.Name = "tabPageMyStatus";
            this.tabPageMyStatus.Tag = "tabPageMyStatus";
            this.tabPageMyStatus.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // BibRecordTextBox
            // 
            resources.ApplyResources(this.BibRecordTextBox, "BibRecordTextBox");
            this.BibRecordTextBox.Name = "BibRecordTextBox";
            this.BibRecordTextBox.TextChanged += new System.EventHandler(this.MyStatusTextBox_TextChanged);
            // 
            // MyStatusAuthCDRecordsCheckbox
            // 
            resources.ApplyResources(this.MyStatusAuthCDRecordsCheckbox, "MyStatusAuthCDRecordsCheckbox");
            this.MyStatusAuthCDRecordsCheckbox.Name = "MyStatusAuthCDRecordsCheckbox";
            this.MyStatusAuthCDRecordsCheckbox.CheckedChanged += new System.EventHandler(this.MyStatusAuthCDRecordsCheckbox_CheckedChanged);
            // 
            // MyStatusAuthRecordsCheckbox
            // 
            resources.ApplyResources(this.MyStatusAuthRecordsCheckbox, "MyStatusAuthRecordsCheckbox");
            this.MyStatusAuthRecordsCheckbox.Name = "MyStatusAuthRecordsCheckbox";
            this.MyStatusAuthRecordsCheckbox.CheckedChanged += new System.EventHandler(this.MyStatusAuthRecordsCheckbox_CheckedChanged);
            // 
            // AuthCDTextBox
            // 
            resources.ApplyResources(this.AuthCDTextBox, "AuthCDTextBox");
            this.AuthCDTextBox.Name = "AuthCDTextBox";
            this.AuthCDTextBox.TextChanged += new System.EventHandler(this.MyStatusTextBox_TextChanged);
            // 
            // AuthRecordTextBox
            // 
            resources.ApplyResources(this.AuthRecordTextBox, "AuthRecordTextBox");
            this.AuthRecordTextBox.Name = "AuthRecordTextBox";
            this.AuthRecordTextBox.TextChanged += new System.EventHandler(this.MyStatusTextBox_TextChanged);
            // 
            // MyStatusBibCDRecordsCheckbox
            // 
            resources.ApplyResources(this.MyStatusBibCDRecordsCheckbox, "MyStatusBibCDRecordsCheckbox");
            this.MyStatusBibCDRecordsCheckbox.Name = "MyStatusBibCDRecordsCheckbox";
            this.MyStatusBibCDRecordsCheckbox.CheckedChanged += new System.EventHandler(this.MyStatusBibCDRecordsCheckbox_CheckedChanged);
            // 
            // MyStatusBibRecordsCheckbox
            // 
            resources.ApplyResources(this.MyStatusBibRecordsCheckbox, "MyStatusBibRecordsCheckbox");
            this.MyStatusBibRecordsCheckbox.Name = "MyStatusBibRecordsCheckbox";
            this.MyStatusBibRecordsCheckbox.CheckedChanged += new System.EventHandler(this.MyStatusBibRecordsCheckbox_CheckedChanged);
            // 
            // BibCDTextBox
            // 
            resources.ApplyResources(this.BibCDTextBox, "BibCDTextBox");
            this.BibCDTextBox.Name = "BibCDTextBox";
            this.BibCDTextBox.TextChanged += new System.EventHandler(this.MyStatusTextBox_TextChanged);
            // 
            // tabPageToolbar
            // 
            resources.ApplyResources(this.tabPageToolbar, "tabPageToolbar");
            this.tabPageToolbar.Controls.Add(this.grpIconSize);
            this.tabPageToolbar.Name = "tabPageToolbar";
            this.tabPageToolbar.Tag = "tabPageToolbar";
            this.tabPageToolbar.UseVisualStyleBackColor = true;
            // 
            // grpIconSize
            // 
            resources.ApplyResources(this.grpIconSize, "grpIconSize");
            this.grpIconSize.Controls.Add(this.btnLarge);
            this.grpIconSize.Controls.Add(this.btnRegular);
            this.grpIconSize.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpIconSize.Name = "grpIconSize";
            this.grpIconSize.TabStop = false;
            // 
            // btnLarge
            // 
            resources.ApplyResources(this.btnLarge, "btnLarge");
            this.btnLarge.Name = "btnLarge";
            this.btnLarge.CheckedChanged += new System.EventHandler(this.btnLarge_CheckedChanged);
            // 
            // btnRegular
            // 
            resources.ApplyResources(this.btnRegular, "btnRegular");
            this.btnRegular.Checked = true;
            this.btnRegular.Name = "btnRegular";
            this.btnRegular.TabStop = true;
            // 
            // tabPageFont
            // 
            resources.ApplyResources(this.tabPageFont, "tabPageFont");
            this.tabPageFont.Controls.Add(this.groupBox4);
            this.tabPageFont.Controls.Add(this.groupBox1);
            this.tabPageFont.Name = "tabPageFont";
            this.tabPageFont.Tag = "tabPageFont";
            this.tabPageFont.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Controls.Add(this.LabelFontSizeComboBox);
            this.groupBox4.Controls.Add(this.label7);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Controls.Add(this.LabelBoldCheckBox);
            this.groupBox4.Controls.Add(this.LabelFontComboBox);
            this.groupBox4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // LabelFontSizeComboBox
            // 
            resources.ApplyResources(this.LabelFontSizeComboBox, "LabelFontSizeComboBox");
            this.LabelFontSizeComboBox.Items.AddRange(new object[] {
            resources.GetString("LabelFontSizeComboBox.Items"),
            resources.GetString("LabelFontSizeComboBox.Items1"),
            resources.GetString("LabelFontSizeComboBox.Items2"),
            resources.GetString("LabelFontSizeComboBox.Items3"),
            resources.GetString("LabelFontSizeComboBox.Items4"),
            resources.GetString("LabelFontSizeComboBox.Items5"),
            resources.GetString("LabelFontSizeComboBox.Items6"),
            resources.GetString("LabelFontSizeComboBox.Items7"),
            resources.GetString("LabelFontSizeComboBox.Items8"),
            resources.GetString("LabelFontSizeComboBox.Items9"),
            resources.GetString("LabelFontSizeComboBox.Items10"),
            resources.GetString("LabelFontSizeComboBox.Items11"),
            resources.GetString("LabelFontSizeComboBox.Items12")});
            this.LabelFontSizeComboBox.Name = "LabelFontSizeComboBox";
            this.LabelFontSizeComboBox.SelectedIndexChanged += new System.EventHandler(this.LabelFontSizeComboBox_SelectedIndexChanged);
            this.LabelFontSizeComboBox.Validating += new System.ComponentModel.CancelEventHandler(this.LabelFontSizeComboBox_Validating);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // LabelBoldCheckBox
            // 
            resources.ApplyResources(this.LabelBoldCheckBox, "LabelBoldCheckBox");
            this.LabelBoldCheckBox.Name = "LabelBoldCheckBox";
            this.LabelBoldCheckBox.CheckedChanged += new System.EventHandler(this.LabelBoldCheckBox_CheckedChanged);
            // 
            // LabelFontComboBox
            // 
            resources.ApplyResources(this.LabelFontComboBox, "LabelFontComboBox");
            this.LabelFontComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LabelFontComboBox.Name = "LabelFontComboBox";
            this.LabelFontComboBox.Sorted = true;
            this.LabelFontComboBox.SelectedIndexChanged += new System.EventHandler(this.LabelFontComboBox_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.RecFontComboBox);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.groupBox5);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.ListPrintSizeComboBox);
            this.groupBox2.Controls.Add(this.ListFontSizeComboBox);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // ListPrintSizeComboBox
            // 
            resources.ApplyResources(this.ListPrintSizeComboBox, "ListPrintSizeComboBox");
            this.ListPrintSizeComboBox.Items.AddRange(new object[] {
            resources.GetString("ListPrintSizeComboBox.Items"),
            resources.GetString("ListPrintSizeComboBox.Items1"),
            resources.GetString("ListPrintSizeComboBox.Items2"),
            resources.GetString("ListPrintSizeComboBox.Items3"),
            resources.GetString("ListPrintSizeComboBox.Items4"),
            resources.GetString("ListPrintSizeComboBox.Items5"),
            resources.GetString("ListPrintSizeComboBox.Items6"),
            resources.GetString("ListPrintSizeComboBox.Items7"),
            resources.GetString("ListPrintSizeComboBox.Items8"),
            resources.GetString("ListPrintSizeComboBox.Items9"),
            resources.GetString("ListPrintSizeComboBox.Items10"),
            resources.GetString("ListPrintSizeComboBox.Items11"),
            resources.GetString("ListPrintSizeComboBox.Items12")});
            this.ListPrintSizeComboBox.Name = "ListPrintSizeComboBox";
            this.ListPrintSizeComboBox.SelectedIndexChanged += new System.EventHandler(this.ListPrintSizeComboBox_SelectedIndexChanged);
            this.ListPrintSizeComboBox.Validating += new System.ComponentModel.CancelEventHandler(this.ListPrintSizeComboBox_Validating);
            // 
            // ListFontSizeComboBox
            // 
            resources.ApplyResources(this.ListFontSizeComboBox, "ListFontSizeComboBox");
            this.ListFontSizeComboBox.Items.AddRange(new object[] {
            resources.GetString("ListFontSizeComboBox.Items"),
            resources.GetString("ListFontSizeComboBox.Items1"),
            resources.GetString("ListFontSizeComboBox.Items2"),
            resources.GetString("ListFontSizeComboBox.Items3"),
            resources.GetString("ListFontSizeComboBox.Items4"),
            resources.GetString("ListFontSizeComboBox.Items5"),
            resources.GetString("ListFontSizeComboBox.Items6"),
            resources.GetString("ListFontSizeComboBox.Items7"),
            resources.GetString("ListFontSizeComboBox.Items8"),
            resources.GetString("ListFontSizeComboBox.Items9"),
            resources.GetString("ListFontSizeComboBox.Items10"),
            resources.GetString("ListFontSizeComboBox.Items11"),
            resources.GetString("ListFontSizeComboBox.Items12")});
            this.ListFontSizeComboBox.Name = "ListFontSizeComboBox";
            this.ListFontSizeComboBox.SelectedIndexChanged += new System.EventHandler(this.ListFontSizeComboBox_SelectedIndexChanged);
            this.ListFontSizeComboBox.Validating += new System.ComponentModel.CancelEventHandler(this.ListFontSizeComboBox_Validating);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // RecFontComboBox
            // 
            resources.ApplyResources(this.RecFontComboBox, "RecFontComboBox");
            this.RecFontComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RecFontComboBox.Name = "RecFontComboBox";
            this.RecFontComboBox.Sorted = true;
            this.RecFontComboBox.SelectedIndexChanged += new System.EventHandler(this.RecFontComboBox_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox5
            // 
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Controls.Add(this.RecPrintSizeComboBox);
            this.groupBox5.Controls.Add(this.RecFontSizeComboBox);
            this.groupBox5.Controls.Add(this.label9);
            this.groupBox5.Controls.Add(this.label6);
            this.groupBox5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // RecPrintSizeComboBox
            // 
            resources.ApplyResources(this.RecPrintSizeComboBox, "RecPrintSizeComboBox");
            this.RecPrintSizeComboBox.Items.AddRange(new object[] {
            resources.GetString("RecPrintSizeComboBox.Items"),
            resources.GetString("RecPrintSizeComboBox.Items1"),
            resources.GetString("RecPrintSizeComboBox.Items2"),
            resources.GetString("RecPrintSizeComboBox.Items3"),
            resources.GetString("RecPrintSizeComboBox.Items4"),
            resources.GetString("RecPrintSizeComboBox.Items5"),
            resources.GetString("RecPrintSizeComboBox.Items6"),
            resources.GetString("RecPrintSizeComboBox.Items7"),
            resources.GetString("RecPrintSizeComboBox.Items8"),
            resources.GetString("RecPrintSizeComboBox.Items9"),
            resources.GetString("RecPrintSizeComboBox.Items10"),
            resources.GetString("RecPrintSizeComboBox.Items11"),
            resources.GetString("RecPrintSizeComboBox.Items12")});
            this.RecPrintSizeComboBox.Name = "RecPrintSizeComboBox";
            this.RecPrintSizeComboBox.SelectedIndexChanged += new System.EventHandler(this.RecPrintSizeComboBox_SelectedIndexChanged);
            this.RecPrintSizeComboBox.Validating += new System.ComponentModel.CancelEventHandler(this.RecPrintSizeComboBox_Validating);
            // 
            // RecFontSizeComboBox
            // 
            resources.ApplyResources(this.RecFontSizeComboBox, "RecFontSizeComboBox");
            this.RecFontSizeComboBox.Items.AddRange(new object[] {
            resources.GetString("RecFontSizeComboBox.Items"),
            resources.GetString("RecFontSizeComboBox.Items1"),
            resources.GetString("RecFontSizeComboBox.Items2"),
            resources.GetString("RecFontSizeComboBox.Items3"),
            resources.GetString("RecFontSizeComboBox.Items4"),
            resources.GetString("RecFontSizeComboBox.Items5"),
            resources.GetString("RecFontSizeComboBox.Items6"),
            resources.GetString("RecFontSizeComboBox.Items7"),
            resources.GetString("RecFontSizeComboBox.Items8"),
            resources.GetString("RecFontSizeComboBox.Items9"),
            resources.GetString("RecFontSizeComboBox.Items10"),
            resources.GetString("RecFontSizeComboBox.Items11"),
            resources.GetString("RecFontSizeComboBox.Items12")});
            this.RecFontSizeComboBox.Name = "RecFontSizeComboBox";
            this.RecFontSizeComboBox.SelectedIndexChanged += new System.EventHandler(this.RecFontSizeComboBox_SelectedIndexChanged);
            this.RecFontSizeComboBox.Validating += new System.ComponentModel.CancelEventHandler(this.RecFontSizeComboBox_Validating);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // tabPageRecordDisplay
            // 
            resources.ApplyResources(this.tabPageRecordDisplay, "tabPageRecordDisplay");
            this.tabPageRecordDisplay.Controls.Add(this.ExampleConvertedMARC8CJKCharsLabel);
            this.tabPageRecordDisplay.Controls.Add(this.pictureBox15);
            this.tabPageRecordDisplay.Controls.Add(this.FixedFieldsAsDroplistCheckBox);
            this.tabPageRecordDisplay.Controls.Add(this.FieldsLabel);
            this.tabPageRecordDisplay.Controls.Add(this.panel19);
            this.tabPageRecordDisplay.Controls.Add(this.pictureBox6);
            this.tabPageRecordDisplay.Controls.Add(this.ColorsLabel);
            this.tabPageRecordDisplay.Controls.Add(this.panel18);
            this.tabPageRecordDisplay.Controls.Add(this.panel1);
            this.tabPageRecordDisplay.Controls.Add(this.ElementComboBox);
            this.tabPageRecordDisplay.Controls.Add(this.lblElement);
            this.tabPageRecordDisplay.Controls.Add(this.Example2GroupBox);
            this.tabPageRecordDisplay.Controls.Add(this.Example1GroupBox);
            this.tabPageRecordDisplay.Controls.Add(this.lblExample);
            this.tabPageRecordDisplay.Controls.Add(this.ViewAllDataCheckBox);
            this.tabPageRecordDisplay.Controls.Add(this.ExampleInvalidMARC8CharsLabel);
            this.tabPageRecordDisplay.Name = "tabPageRecordDisplay";
            this.tabPageRecordDisplay.Tag = "tabPageRecordDisplay";
            this.tabPageRecordDisplay.UseVisualStyleBackColor = true;
            // 
            // ExampleConvertedMARC8CJKCharsLabel
            // 
            resources.ApplyResources(this.ExampleConvertedMARC8CJKCharsLabel, "ExampleConvertedMARC8CJKCharsLabel");
            this.ExampleConvertedMARC8CJKCharsLabel.BackColor = System.Drawing.SystemColors.Control;
            this.ExampleConvertedMARC8CJKCharsLabel.ForeColor = System.Drawing.SystemColors.InfoText;
            this.ExampleConvertedMARC8CJKCharsLabel.Name = "ExampleConvertedMARC8CJKCharsLabel";
            this.ExampleConvertedMARC8CJKCharsLabel.Click += new System.EventHandler(this.ExampleConvertedMARC8CJKCharsLabel_Click);
            // 
            // pictureBox15
            // 
            resources.ApplyResources(this.pictureBox15, "pictureBox15");
            this.pictureBox15.Name = "pictureBox15";
            this.pictureBox15.TabStop = false;
            // 
            // FixedFieldsAsDroplistCheckBox
            // 
            resources.ApplyResources(this.FixedFieldsAsDroplistCheckBox, "FixedFieldsAsDroplistCheckBox");
            this.FixedFieldsAsDroplistCheckBox.Name = "FixedFieldsAsDroplistCheckBox";
            this.FixedFieldsAsDroplistCheckBox.CheckedChanged += new System.EventHandler(this.FixedFieldsAsDroplistCheckBox_CheckedChanged);
            // 
            // FieldsLabel
            // 
            resources.ApplyResources(this.FieldsLabel, "FieldsLabel");
            this.FieldsLabel.Name = "FieldsLabel";
            // 
            // panel19
            // 
            resources.ApplyResources(this.panel19, "panel19");
            this.panel19.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel19.Name = "panel19";
            // 
            // pictureBox6
            // 
            resources.ApplyResources(this.pictureBox6, "pictureBox6");
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.TabStop = false;
            // 
            // ColorsLabel
            // 
            resources.ApplyResources(this.ColorsLabel, "ColorsLabel");
            this.ColorsLabel.Name = "ColorsLabel";
            // 
            // panel18
            // 
            resources.ApplyResources(this.panel18, "panel18");
            this.panel18.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel18.Name = "panel18";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.DefineButton);
            this.panel1.Controls.Add(this.ResetButton);
            this.panel1.Name = "panel1";
            // 
            // DefineButton
            // 
            resources.ApplyResources(this.DefineButton, "DefineButton");
            this.DefineButton.Name = "DefineButton";
            this.DefineButton.Click += new System.EventHandler(this.DefineButton_Click);
            // 
            // ResetButton
            // 
            resources.ApplyResources(this.ResetButton, "ResetButton");
            this.ResetButton.Name = "ResetButton";
            this.ResetButton.Click += new System.EventHandler(this.ResetButton_Click);
            // 
            // ElementComboBox
            // 
            resources.ApplyResources(this.ElementComboBox, "ElementComboBox");
            this.ElementComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ElementComboBox.Name = "ElementComboBox";
            // 
            // lblElement
            // 
            resources.ApplyResources(this.lblElement, "lblElement");
            this.lblElement.Name = "lblElement";
            // 
            // Example2GroupBox
            // 
            resources.ApplyResources(this.Example2GroupBox, "Example2GroupBox");
            this.Example2GroupBox.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Example2GroupBox.Controls.Add(this.Example2Label);
            this.Example2GroupBox.Name = "Example2GroupBox";
            this.Example2GroupBox.TabStop = false;
            this.Example2GroupBox.Click += new System.EventHandler(this.Example2GroupBox_Click);
            // 
            // Example2Label
            // 
            resources.ApplyResources(this.Example2Label, "Example2Label");
            this.Example2Label.BackColor = System.Drawing.Color.White;
            this.Example2Label.ForeColor = System.Drawing.SystemColors.InfoText;
            this.Example2Label.Name = "Example2Label";
            this.Example2Label.Click += new System.EventHandler(this.Example2Label_Click);
            // 
            // Example1GroupBox
            // 
            resources.ApplyResources(this.Example1GroupBox, "Example1GroupBox");
            this.Example1GroupBox.BackColor = System.Drawing.SystemColors.ControlLight;
            this.Example1GroupBox.Controls.Add(this.Example1Label);
            this.Example1GroupBox.Name = "Example1GroupBox";
            this.Example1GroupBox.TabStop = false;
            this.Example1GroupBox.Click += new System.EventHandler(this.Example1GroupBox_Click);
            // 
            // Example1Label
            // 
            resources.ApplyResources(this.Example1Label, "Example1Label");
            this.Example1Label.BackColor = System.Drawing.Color.White;
            this.Example1Label.ForeColor = System.Drawing.SystemColors.InfoText;
            this.Example1Label.Name = "Example1Label";
            this.Example1Label.Click += new System.EventHandler(this.Example1Label_Click);
            // 
            // lblExample
            // 
            resources.ApplyResources(this.lblExample, "lblExample");
            this.lblExample.Name = "lblExample";
            // 
            // ViewAllDataCheckBox
            // 
            resources.ApplyResources(this.ViewAllDataCheckBox, "ViewAllDataCheckBox");
            this.ViewAllDataCheckBox.Name = "ViewAllDataCheckBox";
            this.ViewAllDataCheckBox.CheckedChanged += new System.EventHandler(this.ViewAllDataCheckBox_CheckedChanged);
            // 
            // ExampleInvalidMARC8CharsLabel
            // 
            resources.ApplyResources(this.ExampleInvalidMARC8CharsLabel, "ExampleInvalidMARC8CharsLabel");
            this.ExampleInvalidMARC8CharsLabel.BackColor = System.Drawing.SystemColors.Control;
            this.ExampleInvalidMARC8CharsLabel.ForeColor = System.Drawing.SystemColors.InfoText;
            this.ExampleInvalidMARC8CharsLabel.Name = "ExampleInvalidMARC8CharsLabel";
            this.ExampleInvalidMARC8CharsLabel.Click += new System.EventHandler(this.ExampleInvalidMARC8CharsLabel_Click);
            // 
            // tabOptions
            // 
            resources.ApplyResources(this.tabOptions, "tabOptions");
            this.tabOptions.Controls.Add(this.tabPageAccess);
            this.tabOptions.Controls.Add(this.tabPageAuthos);
            this.tabOptions.Controls.Add(this.tabPageBatch);
            this.tabOptions.Controls.Add(this.tabPageClassify);
            this.tabOptions.Controls.Add(this.tabPageDeriveRecord);
            this.tabOptions.Controls.Add(this.tabPageExport);
            this.tabOptions.Controls.Add(this.tabPageFont);
            this.tabOptions.Controls.Add(this.tabPageGeneral);
            this.tabOptions.Controls.Add(this.tabPageInternational);
            this.tabOptions.Controls.Add(this.tabPageMyStatus);
            this.tabOptions.Controls.Add(this.tabPagePrinters);
            this.tabOptions.Controls.Add(this.tabPageRDA);
            this.tabOptions.Controls.Add(this.tabPageRecordDisplay);
            this.tabOptions.Controls.Add(this.tabPageSpellChecker);
            this.tabOptions.Controls.Add(this.tabPageToolbar);
            this.tabOptions.Controls.Add(this.tabPageZ3950);
            this.tabOptions.HotTrack = true;
            this.tabOptions.Multiline = true;
            this.tabOptions.Name = "tabOptions";
            this.tabOptions.SelectedIndex = 0;
            this.tabOptions.SelectedIndexChanged += new System.EventHandler(this.ValidatePages);
            // 
            // tabPageBatch
            // 
            resources.ApplyResources(this.tabPageBatch, "tabPageBatch");
            this.tabPageBatch.Controls.Add(this.panel9);
            this.tabPageBatch.Controls.Add(this.BatchRecordActionsGroupBox);
            this.tabPageBatch.Controls.Add(this.BatchSearchingGroupBox);
            this.tabPageBatch.Name = "tabPageBatch";
            this.tabPageBatch.Tag = "tabPageBatch";
            this.tabPageBatch.UseVisualStyleBackColor = true;
            // 
            // panel9
            // 
            resources.ApplyResources(this.panel9, "panel9");
            this.panel9.Controls.Add(this.BatchAutoDisplayReportsCheckBox);
            this.panel9.Controls.Add(this.BatchAutoPrintReportsCheckBox);
            this.panel9.Name = "panel9";
            // 
            // BatchAutoDisplayReportsCheckBox
            // 
            resources.ApplyResources(this.BatchAutoDisplayReportsCheckBox, "BatchAutoDisplayReportsCheckBox");
            this.BatchAutoDisplayReportsCheckBox.Checked = true;
            this.BatchAutoDisplayReportsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.BatchAutoDisplayReportsCheckBox.Name = "BatchAutoDisplayReportsCheckBox";
            this.BatchAutoDisplayReportsCheckBox.CheckedChanged += new System.EventHandler(this.BatchPage_Changed);
            // 
            // BatchAutoPrintReportsCheckBox
            // 
            resources.ApplyResources(this.BatchAutoPrintReportsCheckBox, "BatchAutoPrintReportsCheckBox");
            this.BatchAutoPrintReportsCheckBox.Name = "BatchAutoPrintReportsCheckBox";
            this.BatchAutoPrintReportsCheckBox.CheckedChanged += new System.EventHandler(this.BatchPage_Changed);
            // 
            // BatchRecordActionsGroupBox
            // 
            resources.ApplyResources(this.BatchRecordActionsGroupBox, "BatchRecordActionsGroupBox");
            this.BatchRecordActionsGroupBox.Controls.Add(this.BatchDeleteLDRSCheckBox);
            this.BatchRecordActionsGroupBox.Controls.Add(this.panel8);
            this.BatchRecordActionsGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BatchRecordActionsGroupBox.Name = "BatchRecordActionsGroupBox";
            this.BatchRecordActionsGroupBox.TabStop = false;
            // 
            // BatchDeleteLDRSCheckBox
            // 
            resources.ApplyResources(this.BatchDeleteLDRSCheckBox, "BatchDeleteLDRSCheckBox");
            this.BatchDeleteLDRSCheckBox.Name = "BatchDeleteLDRSCheckBox";
            this.BatchDeleteLDRSCheckBox.CheckedChanged += new System.EventHandler(this.BatchPage_Changed);
            // 
            // panel8
            // 
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Controls.Add(this.BatchPerformBibLabelPrintInBatchCheckBox);
            this.panel8.Controls.Add(this.BatchPerformAuthExportInBatchModeCheckBox);
            this.panel8.Controls.Add(this.BatchPerformBibExportInBatchModeCheckBox);
            this.panel8.Controls.Add(this.LocalBatchLabel);
            this.panel8.Name = "panel8";
            // 
            // BatchPerformBibLabelPrintInBatchCheckBox
            // 
            resources.ApplyResources(this.BatchPerformBibLabelPrintInBatchCheckBox, "BatchPerformBibLabelPrintInBatchCheckBox");
            this.BatchPerformBibLabelPrintInBatchCheckBox.Name = "BatchPerformBibLabelPrintInBatchCheckBox";
            this.BatchPerformBibLabelPrintInBatchCheckBox.CheckedChanged += new System.EventHandler(this.BatchPage_Changed);
            // 
            // BatchPerformAuthExportInBatchModeCheckBox
            // 
            resources.ApplyResources(this.BatchPerformAuthExportInBatchModeCheckBox, "BatchPerformAuthExportInBatchModeCheckBox");
            this.BatchPerformAuthExportInBatchModeCheckBox.Name = "BatchPerformAuthExportInBatchModeCheckBox";
            this.BatchPerformAuthExportInBatchModeCheckBox.CheckedChanged += new System.EventHandler(this.BatchPage_Changed);
            // 
            // BatchPerformBibExportInBatchModeCheckBox
            // 
            resources.ApplyResources(this.BatchPerformBibExportInBatchModeCheckBox, "BatchPerformBibExportInBatchModeCheckBox");
            this.BatchPerformBibExportInBatchModeCheckBox.Name = "BatchPerformBibExportInBatchModeCheckBox";
            this.BatchPerformBibExportInBatchModeCheckBox.CheckedChanged += new System.EventHandler(this.BatchPage_Changed);
            // 
            // LocalBatchLabel
            // 
            resources.ApplyResources(this.LocalBatchLabel, "LocalBatchLabel");
            this.LocalBatchLabel.Name = "LocalBatchLabel";
            // 
            // BatchSearchingGroupBox
            // 
            resources.ApplyResources(this.BatchSearchingGroupBox, "BatchSearchingGroupBox");
            this.BatchSearchingGroupBox.Controls.Add(this.panel3);
            this.BatchSearchingGroupBox.Controls.Add(this.BatchMaxSearches);
            this.BatchSearchingGroupBox.Controls.Add(this.BatchSearchMatchesToDownloadLabel);
            this.BatchSearchingGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BatchSearchingGroupBox.Name = "BatchSearchingGroupBox";
            this.BatchSearchingGroupBox.TabStop = false;
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.BatchSearchErrorCheckBox);
            this.panel3.Controls.Add(this.BatchSearchTooManyMatchesCheckBox);
            this.panel3.Controls.Add(this.BatchKeysToRetainLabel);
            this.panel3.Name = "panel3";
            // 
            // BatchSearchErrorCheckBox
            // 
            resources.ApplyResources(this.BatchSearchErrorCheckBox, "BatchSearchErrorCheckBox");
            this.BatchSearchErrorCheckBox.Name = "BatchSearchErrorCheckBox";
            this.BatchSearchErrorCheckBox.CheckedChanged += new System.EventHandler(this.BatchPage_Changed);
            // 
            // BatchSearchTooManyMatchesCheckBox
            // 
            resources.ApplyResources(this.BatchSearchTooManyMatchesCheckBox, "BatchSearchTooManyMatchesCheckBox");
            this.BatchSearchTooManyMatchesCheckBox.Name = "BatchSearchTooManyMatchesCheckBox";
            this.BatchSearchTooManyMatchesCheckBox.CheckedChanged += new System.EventHandler(this.BatchPage_Changed);
            // 
            // BatchKeysToRetainLabel
            // 
            resources.ApplyResources(this.BatchKeysToRetainLabel, "BatchKeysToRetainLabel");
            this.BatchKeysToRetainLabel.Name = "BatchKeysToRetainLabel";
            // 
            // BatchMaxSearches
            // 
            resources.ApplyResources(this.BatchMaxSearches, "BatchMaxSearches");
            this.BatchMaxSearches.Maximum = new decimal(new int[] {
            150,
            0,
            0,
            0});
            this.BatchMaxSearches.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.BatchMaxSearches.Name = "BatchMaxSearches";
            this.BatchMaxSearches.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.BatchMaxSearches.ValueChanged += new System.EventHandler(this.BatchMaxSearches_ValueChanged);
            this.BatchMaxSearches.Leave += new System.EventHandler(this.BatchMaxSearches_Leave);
            // 
            // BatchSearchMatchesToDownloadLabel
            // 
            resources.ApplyResources(this.BatchSearchMatchesToDownloadLabel, "BatchSearchMatchesToDownloadLabel");
            this.BatchSearchMatchesToDownloadLabel.Name = "BatchSearchMatchesToDownloadLabel";
            // 
            // tabPageClassify
            // 
            resources.ApplyResources(this.tabPageClassify, "tabPageClassify");
            this.tabPageClassify.Controls.Add(this.FieldToCreateLabel);
            this.tabPageClassify.Controls.Add(this.ClassifyHelpLabel);
            this.tabPageClassify.Controls.Add(this.VarFieldToInsert);
            this.tabPageClassify.Controls.Add(this.panel20);
            this.tabPageClassify.Name = "tabPageClassify";
            this.tabPageClassify.Tag = "tabPageClassify";
            this.tabPageClassify.UseVisualStyleBackColor = true;
            // 
            // FieldToCreateLabel
            // 
            resources.ApplyResources(this.FieldToCreateLabel, "FieldToCreateLabel");
            this.FieldToCreateLabel.Name = "FieldToCreateLabel";
            // 
            // ClassifyHelpLabel
            // 
            resources.ApplyResources(this.ClassifyHelpLabel, "ClassifyHelpLabel");
            this.ClassifyHelpLabel.Name = "ClassifyHelpLabel";
            // 
            // VarFieldToInsert
            // 
            resources.ApplyResources(this.VarFieldToInsert, "VarFieldToInsert");
            this.VarFieldToInsert.Name = "VarFieldToInsert";
            // 
            // panel20
            // 
            resources.ApplyResources(this.panel20, "panel20");
            this.panel20.Controls.Add(this.LCRadio);
            this.panel20.Controls.Add(this.DDCRadio);
            this.panel20.Controls.Add(this.ClassificationLabel);
            this.panel20.Name = "panel20";
            // 
            // LCRadio
            // 
            resources.ApplyResources(this.LCRadio, "LCRadio");
            this.LCRadio.Checked = true;
            this.LCRadio.Name = "LCRadio";
            this.LCRadio.TabStop = true;
            this.LCRadio.UseVisualStyleBackColor = true;
            // 
            // DDCRadio
            // 
            resources.ApplyResources(this.DDCRadio, "DDCRadio");
            this.DDCRadio.Name = "DDCRadio";
            this.DDCRadio.UseVisualStyleBackColor = true;
            // 
            // ClassificationLabel
            // 
            resources.ApplyResources(this.ClassificationLabel, "ClassificationLabel");
            this.ClassificationLabel.Name = "ClassificationLabel";
            // 
            // tabPageInternational
            // 
            resources.ApplyResources(this.tabPageInternational, "tabPageInternational");
            this.tabPageInternational.Controls.Add(this.AutoTransliteratePersianCheckBox);
            this.tabPageInternational.Controls.Add(this.TransliterateChooseFieldsButton);
            this.tabPageInternational.Controls.Add(this.AutoTransliterateLabel);
            this.tabPageInternational.Controls.Add(this.pictureBox13);
            this.tabPageInternational.Controls.Add(this.panel7);
            this.tabPageInternational.Controls.Add(this.AutoTransliterateArabicCheckBox);
            this.tabPageInternational.Controls.Add(this.InterfaceLanguageLabel1);
            this.tabPageInternational.Controls.Add(this.InterfaceLanguageComboBox);
            this.tabPageInternational.Controls.Add(this.ExportGroupBox);
            this.tabPageInternational.Controls.Add(this.WorkformIncludePairedFieldsCheckBox);
            this.tabPageInternational.Controls.Add(this.PrimarySortLatinCheckBox);
            this.tabPageInternational.Name = "tabPageInternational";
            this.tabPageInternational.Tag = "tabPageInternational";
            this.tabPageInternational.UseVisualStyleBackColor = true;
            // 
            // AutoTransliteratePersianCheckBox
            // 
            resources.ApplyResources(this.AutoTransliteratePersianCheckBox, "AutoTransliteratePersianCheckBox");
            this.AutoTransliteratePersianCheckBox.Name = "AutoTransliteratePersianCheckBox";
            // 
            // TransliterateChooseFieldsButton
            // 
            resources.ApplyResources(this.TransliterateChooseFieldsButton, "TransliterateChooseFieldsButton");
            this.TransliterateChooseFieldsButton.Name = "TransliterateChooseFieldsButton";
            this.TransliterateChooseFieldsButton.Click += new System.EventHandler(this.TransliterateChooseFieldsButton_Click);
            // 
            // AutoTransliterateLabel
            // 
            resources.ApplyResources(this.AutoTransliterateLabel, "AutoTransliterateLabel");
            this.AutoTransliterateLabel.Name = "AutoTransliterateLabel";
            // 
            // pictureBox13
            // 
            resources.ApplyResources(this.pictureBox13, "pictureBox13");
            this.pictureBox13.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.pictureBox13.Name = "pictureBox13";
            this.pictureBox13.TabStop = false;
            // 
            // panel7
            // 
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel7.Controls.Add(this.panel10);
            this.panel7.Name = "panel7";
            // 
            // panel10
            // 
            resources.ApplyResources(this.panel10, "panel10");
            this.panel10.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel10.Name = "panel10";
            // 
            // AutoTransliterateArabicCheckBox
            // 
            resources.ApplyResources(this.AutoTransliterateArabicCheckBox, "AutoTransliterateArabicCheckBox");
            this.AutoTransliterateArabicCheckBox.Name = "AutoTransliterateArabicCheckBox";
            this.AutoTransliterateArabicCheckBox.CheckedChanged += new System.EventHandler(this.InternationalPageChanged);
            // 
            // InterfaceLanguageLabel1
            // 
            resources.ApplyResources(this.InterfaceLanguageLabel1, "InterfaceLanguageLabel1");
            this.InterfaceLanguageLabel1.Name = "InterfaceLanguageLabel1";
            // 
            // InterfaceLanguageComboBox
            // 
            resources.ApplyResources(this.InterfaceLanguageComboBox, "InterfaceLanguageComboBox");
            this.InterfaceLanguageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.InterfaceLanguageComboBox.Items.AddRange(new object[] {
            resources.GetString("InterfaceLanguageComboBox.Items"),
            resources.GetString("InterfaceLanguageComboBox.Items1")});
            this.InterfaceLanguageComboBox.Name = "InterfaceLanguageComboBox";
            this.InterfaceLanguageComboBox.Sorted = true;
            this.InterfaceLanguageComboBox.SelectedIndexChanged += new System.EventHandler(this.InternationalPageChanged);
            // 
            // ExportGroupBox
            // 
            resources.ApplyResources(this.ExportGroupBox, "ExportGroupBox");
            this.ExportGroupBox.Controls.Add(this.ExportOtherScriptsOnlyRadioButton);
            this.ExportGroupBox.Controls.Add(this.ExportLatinOnlyRadioButton);
            this.ExportGroupBox.Controls.Add(this.ExportAllLatinIn880RadioButton);
            this.ExportGroupBox.Controls.Add(this.ExportAllOtherScriptIn880RadioButton);
            this.ExportGroupBox.Name = "ExportGroupBox";
            this.ExportGroupBox.TabStop = false;
            // 
            // ExportOtherScriptsOnlyRadioButton
            // 
            resources.ApplyResources(this.ExportOtherScriptsOnlyRadioButton, "ExportOtherScriptsOnlyRadioButton");
            this.ExportOtherScriptsOnlyRadioButton.Name = "ExportOtherScriptsOnlyRadioButton";
            this.ExportOtherScriptsOnlyRadioButton.CheckedChanged += new System.EventHandler(this.InternationalPageChanged);
            // 
            // ExportLatinOnlyRadioButton
            // 
            resources.ApplyResources(this.ExportLatinOnlyRadioButton, "ExportLatinOnlyRadioButton");
            this.ExportLatinOnlyRadioButton.Name = "ExportLatinOnlyRadioButton";
            this.ExportLatinOnlyRadioButton.CheckedChanged += new System.EventHandler(this.InternationalPageChanged);
            // 
            // ExportAllLatinIn880RadioButton
            // 
            resources.ApplyResources(this.ExportAllLatinIn880RadioButton, "ExportAllLatinIn880RadioButton");
            this.ExportAllLatinIn880RadioButton.Name = "ExportAllLatinIn880RadioButton";
            this.ExportAllLatinIn880RadioButton.CheckedChanged += new System.EventHandler(this.InternationalPageChanged);
            // 
            // ExportAllOtherScriptIn880RadioButton
            // 
            resources.ApplyResources(this.ExportAllOtherScriptIn880RadioButton, "ExportAllOtherScriptIn880RadioButton");
            this.ExportAllOtherScriptIn880RadioButton.Checked = true;
            this.ExportAllOtherScriptIn880RadioButton.Name = "ExportAllOtherScriptIn880RadioButton";
            this.ExportAllOtherScriptIn880RadioButton.TabStop = true;
            this.ExportAllOtherScriptIn880RadioButton.CheckedChanged += new System.EventHandler(this.InternationalPageChanged);
            // 
            // WorkformIncludePairedFieldsCheckBox
            // 
            resources.ApplyResources(this.WorkformIncludePairedFieldsCheckBox, "WorkformIncludePairedFieldsCheckBox");
            this.WorkformIncludePairedFieldsCheckBox.Name = "WorkformIncludePairedFieldsCheckBox";
            this.WorkformIncludePairedFieldsCheckBox.CheckedChanged += new System.EventHandler(this.InternationalPageChanged);
            // 
            // PrimarySortLatinCheckBox
            // 
            resources.ApplyResources(this.PrimarySortLatinCheckBox, "PrimarySortLatinCheckBox");
            this.PrimarySortLatinCheckBox.Checked = true;
            this.PrimarySortLatinCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.PrimarySortLatinCheckBox.Name = "PrimarySortLatinCheckBox";
            this.PrimarySortLatinCheckBox.CheckedChanged += new System.EventHandler(this.InternationalPageChanged);
            // 
            // tabPageRDA
            // 
            resources.ApplyResources(this.tabPageRDA, "tabPageRDA");
            this.tabPageRDA.Controls.Add(this.RDAPageUseIPAuthentication);
            this.tabPageRDA.Controls.Add(this.RDAPageUseRDAWorkformsAuth);
            this.tabPageRDA.Controls.Add(this.RDAPageUseRDAWorkformsBib);
            this.tabPageRDA.Controls.Add(this.RDAPageEnableRDAToolkit);
            this.tabPageRDA.Controls.Add(this.RDAPagePasswordLabel);
            this.tabPageRDA.Controls.Add(this.RDAPageUsernameLabel);
            this.tabPageRDA.Controls.Add(this.RDAPagePassword);
            this.tabPageRDA.Controls.Add(this.RDAPageUsername);
            this.tabPageRDA.Name = "tabPageRDA";
            this.tabPageRDA.Tag = "tabPageRDA";
            this.tabPageRDA.UseVisualStyleBackColor = true;
            // 
            // RDAPageUseIPAuthentication
            // 
            resources.ApplyResources(this.RDAPageUseIPAuthentication, "RDAPageUseIPAuthentication");
            this.RDAPageUseIPAuthentication.Name = "RDAPageUseIPAuthentication";
            this.RDAPageUseIPAuthentication.UseVisualStyleBackColor = true;
            this.RDAPageUseIPAuthentication.CheckedChanged += new System.EventHandler(this.RDATab_Changed);
            // 
            // RDAPageUseRDAWorkformsAuth
            // 
            resources.ApplyResources(this.RDAPageUseRDAWorkformsAuth, "RDAPageUseRDAWorkformsAuth");
            this.RDAPageUseRDAWorkformsAuth.Name = "RDAPageUseRDAWorkformsAuth";
            this.RDAPageUseRDAWorkformsAuth.UseVisualStyleBackColor = true;
            // 
            // RDAPageUseRDAWorkformsBib
            // 
            resources.ApplyResources(this.RDAPageUseRDAWorkformsBib, "RDAPageUseRDAWorkformsBib");
            this.RDAPageUseRDAWorkformsBib.Name = "RDAPageUseRDAWorkformsBib";
            this.RDAPageUseRDAWorkformsBib.UseVisualStyleBackColor = true;
            // 
            // RDAPageEnableRDAToolkit
            // 
            resources.ApplyResources(this.RDAPageEnableRDAToolkit, "RDAPageEnableRDAToolkit");
            this.RDAPageEnableRDAToolkit.Name = "RDAPageEnableRDAToolkit";
            this.RDAPageEnableRDAToolkit.UseVisualStyleBackColor = true;
            this.RDAPageEnableRDAToolkit.CheckedChanged += new System.EventHandler(this.RDATab_Changed);
            // 
            // RDAPagePasswordLabel
            // 
            resources.ApplyResources(this.RDAPagePasswordLabel, "RDAPagePasswordLabel");
            this.RDAPagePasswordLabel.Name = "RDAPagePasswordLabel";
            // 
            // RDAPageUsernameLabel
            // 
            resources.ApplyResources(this.RDAPageUsernameLabel, "RDAPageUsernameLabel");
            this.RDAPageUsernameLabel.Name = "RDAPageUsernameLabel";
            // 
            // RDAPagePassword
            // 
            resources.ApplyResources(this.RDAPagePassword, "RDAPagePassword");
            this.RDAPagePassword.Name = "RDAPagePassword";
            this.RDAPagePassword.UseSystemPasswordChar = true;
            this.RDAPagePassword.TextChanged += new System.EventHandler(this.RDATab_Changed);
            // 
            // RDAPageUsername
            // 
            resources.ApplyResources(this.RDAPageUsername, "RDAPageUsername");
            this.RDAPageUsername.Name = "RDAPageUsername";
            this.RDAPageUsername.TextChanged += new System.EventHandler(this.RDATab_Changed);
            // 
            // tabPageSpellChecker
            // 
            resources.ApplyResources(this.tabPageSpellChecker, "tabPageSpellChecker");
            this.tabPageSpellChecker.Controls.Add(this.Skip505DataCheckBox);
            this.tabPageSpellChecker.Controls.Add(this.pictureBox5);
            this.tabPageSpellChecker.Controls.Add(this.panel17);
            this.tabPageSpellChecker.Controls.Add(this.CustomizeFieldsButton);
            this.tabPageSpellChecker.Controls.Add(this.DictionariesLabel);
            this.tabPageSpellChecker.Controls.Add(this.CustomizeLabel);
            this.tabPageSpellChecker.Controls.Add(this.pictureBox4);
            this.tabPageSpellChecker.Controls.Add(this.panel16);
            this.tabPageSpellChecker.Controls.Add(this.GeneralSpellButton);
            this.tabPageSpellChecker.Controls.Add(this.pictureBox3);
            this.tabPageSpellChecker.Controls.Add(this.GeneralLabel);
            this.tabPageSpellChecker.Controls.Add(this.panel15);
            this.tabPageSpellChecker.Controls.Add(this.EditUserDictionaryButton);
            this.tabPageSpellChecker.Controls.Add(this.MainDictLanguageComboBox);
            this.tabPageSpellChecker.Controls.Add(this.label8);
            this.tabPageSpellChecker.Name = "tabPageSpellChecker";
            this.tabPageSpellChecker.Tag = "tabPageSpellChecker";
            this.tabPageSpellChecker.UseVisualStyleBackColor = true;
            // 
            // Skip505DataCheckBox
            // 
            resources.ApplyResources(this.Skip505DataCheckBox, "Skip505DataCheckBox");
            this.Skip505DataCheckBox.Name = "Skip505DataCheckBox";
            this.Skip505DataCheckBox.CheckedChanged += new System.EventHandler(this.Skip505DataCheckBox_CheckedChanged);
            // 
            // pictureBox5
            // 
            resources.ApplyResources(this.pictureBox5, "pictureBox5");
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.TabStop = false;
            // 
            // panel17
            // 
            resources.ApplyResources(this.panel17, "panel17");
            this.panel17.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel17.Name = "panel17";
            // 
            // CustomizeFieldsButton
            // 
            resources.ApplyResources(this.CustomizeFieldsButton, "CustomizeFieldsButton");
            this.CustomizeFieldsButton.Name = "CustomizeFieldsButton";
            this.CustomizeFieldsButton.Click += new System.EventHandler(this.CustomizeFieldsButton_Click);
            // 
            // DictionariesLabel
            // 
            resources.ApplyResources(this.DictionariesLabel, "DictionariesLabel");
            this.DictionariesLabel.Name = "DictionariesLabel";
            // 
            // CustomizeLabel
            // 
            resources.ApplyResources(this.CustomizeLabel, "CustomizeLabel");
            this.CustomizeLabel.Name = "CustomizeLabel";
            // 
            // pictureBox4
            // 
            resources.ApplyResources(this.pictureBox4, "pictureBox4");
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.TabStop = false;
            // 
            // panel16
            // 
            resources.ApplyResources(this.panel16, "panel16");
            this.panel16.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel16.Name = "panel16";
            // 
            // GeneralSpellButton
            // 
            resources.ApplyResources(this.GeneralSpellButton, "GeneralSpellButton");
            this.GeneralSpellButton.Name = "GeneralSpellButton";
            this.GeneralSpellButton.Click += new System.EventHandler(this.GeneralSpellButton_Click);
            // 
            // pictureBox3
            // 
            resources.ApplyResources(this.pictureBox3, "pictureBox3");
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.TabStop = false;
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
            // EditUserDictionaryButton
            // 
            resources.ApplyResources(this.EditUserDictionaryButton, "EditUserDictionaryButton");
            this.EditUserDictionaryButton.Name = "EditUserDictionaryButton";
            this.EditUserDictionaryButton.Click += new System.EventHandler(this.EditUserDictionaryButton_Click);
            // 
            // MainDictLanguageComboBox
            // 
            resources.ApplyResources(this.MainDictLanguageComboBox, "MainDictLanguageComboBox");
            this.MainDictLanguageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MainDictLanguageComboBox.Name = "MainDictLanguageComboBox";
            this.MainDictLanguageComboBox.SelectedIndexChanged += new System.EventHandler(this.MainDictLanguageComboBox_SelectedIndexChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // tabPageZ3950
            // 
            resources.ApplyResources(this.tabPageZ3950, "tabPageZ3950");
            this.tabPageZ3950.Controls.Add(this.UseAttributeButton);
            this.tabPageZ3950.Controls.Add(this.IdleTimeoutUpDown);
            this.tabPageZ3950.Controls.Add(this.IdleTimeoutLabel);
            this.tabPageZ3950.Controls.Add(this.DatabaseName);
            this.tabPageZ3950.Controls.Add(this.DatabaseLabel);
            this.tabPageZ3950.Controls.Add(this.label10);
            this.tabPageZ3950.Controls.Add(this.MaxRecordSize);
            this.tabPageZ3950.Controls.Add(this.PreferredMessageSize);
            this.tabPageZ3950.Controls.Add(this.Z3950ConnectRetries);
            this.tabPageZ3950.Controls.Add(this.RetriesLabel);
            this.tabPageZ3950.Controls.Add(this.PortNumber);
            this.tabPageZ3950.Controls.Add(this.InitDelay);
            this.tabPageZ3950.Controls.Add(this.InitDelayLabel);
            this.tabPageZ3950.Controls.Add(this.MaxRecSizeLabel);
            this.tabPageZ3950.Controls.Add(this.PreferredMessageSizeLabel);
            this.tabPageZ3950.Controls.Add(this.DescriptionLabel);
            this.tabPageZ3950.Controls.Add(this.Description);
            this.tabPageZ3950.Controls.Add(this.Z3950PasswordLabel);
            this.tabPageZ3950.Controls.Add(this.Password);
            this.tabPageZ3950.Controls.Add(this.UserNameLabel);
            this.tabPageZ3950.Controls.Add(this.UserName);
            this.tabPageZ3950.Controls.Add(this.PortNumberLabel);
            this.tabPageZ3950.Controls.Add(this.HostNameOrIPAddressLabel);
            this.tabPageZ3950.Controls.Add(this.HostNameORIPAddress);
            this.tabPageZ3950.Name = "tabPageZ3950";
            this.tabPageZ3950.Tag = "tabPageZ3950";
            this.tabPageZ3950.UseVisualStyleBackColor = true;
            // 
            // UseAttributeButton
            // 
            resources.ApplyResources(this.UseAttributeButton, "UseAttributeButton");
            this.UseAttributeButton.Name = "UseAttributeButton";
            this.UseAttributeButton.Click += new System.EventHandler(this.UseAttributeButton_Click);
            // 
            // IdleTimeoutUpDown
            // 
            resources.ApplyResources(this.IdleTimeoutUpDown, "IdleTimeoutUpDown");
            this.IdleTimeoutUpDown.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.IdleTimeoutUpDown.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.IdleTimeoutUpDown.Name = "IdleTimeoutUpDown";
            this.IdleTimeoutUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.IdleTimeoutUpDown.ValueChanged += new System.EventHandler(this.Z3950Tab_TextChanged);
            // 
            // IdleTimeoutLabel
            // 
            resources.ApplyResources(this.IdleTimeoutLabel, "IdleTimeoutLabel");
            this.IdleTimeoutLabel.Name = "IdleTimeoutLabel";
            // 
            // DatabaseName
            // 
            resources.ApplyResources(this.DatabaseName, "DatabaseName");
            this.DatabaseName.Name = "DatabaseName";
            // 
            // DatabaseLabel
            // 
            resources.ApplyResources(this.DatabaseLabel, "DatabaseLabel");
            this.DatabaseLabel.Name = "DatabaseLabel";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // MaxRecordSize
            // 
            resources.ApplyResources(this.MaxRecordSize, "MaxRecordSize");
            this.MaxRecordSize.Name = "MaxRecordSize";
            this.MaxRecordSize.TextChanged += new System.EventHandler(this.Z3950Tab_TextChanged);
            // 
            // PreferredMessageSize
            // 
            resources.ApplyResources(this.PreferredMessageSize, "PreferredMessageSize");
            this.PreferredMessageSize.Name = "PreferredMessageSize";
            this.PreferredMessageSize.TextChanged += new System.EventHandler(this.Z3950Tab_TextChanged);
            // 
            // Z3950ConnectRetries
            // 
            resources.ApplyResources(this.Z3950ConnectRetries, "Z3950ConnectRetries");
            this.Z3950ConnectRetries.Name = "Z3950ConnectRetries";
            this.Z3950ConnectRetries.TextChanged += new System.EventHandler(this.Z3950Tab_TextChanged);
            // 
            // RetriesLabel
            // 
            resources.ApplyResources(this.RetriesLabel, "RetriesLabel");
            this.RetriesLabel.Name = "RetriesLabel";
            // 
            // PortNumber
            // 
            resources.ApplyResources(this.PortNumber, "PortNumber");
            this.PortNumber.Name = "PortNumber";
            this.PortNumber.TextChanged += new System.EventHandler(this.Z3950Tab_TextChanged);
            // 
            // InitDelay
            // 
            resources.ApplyResources(this.InitDelay, "InitDelay");
            this.InitDelay.Name = "InitDelay";
            this.InitDelay.TextChanged += new System.EventHandler(this.Z3950Tab_TextChanged);
            // 
            // InitDelayLabel
            // 
            resources.ApplyResources(this.InitDelayLabel, "InitDelayLabel");
            this.InitDelayLabel.Name = "InitDelayLabel";
            // 
            // MaxRecSizeLabel
            // 
            resources.ApplyResources(this.MaxRecSizeLabel, "MaxRecSizeLabel");
            this.MaxRecSizeLabel.Name = "MaxRecSizeLabel";
            // 
            // PreferredMessageSizeLabel
            // 
            resources.ApplyResources(this.PreferredMessageSizeLabel, "PreferredMessageSizeLabel");
            this.PreferredMessageSizeLabel.Name = "PreferredMessageSizeLabel";
            // 
            // DescriptionLabel
            // 
            resources.ApplyResources(this.DescriptionLabel, "DescriptionLabel");
            this.DescriptionLabel.Name = "DescriptionLabel";
            // 
            // Description
            // 
            resources.ApplyResources(this.Description, "Description");
            this.Description.Name = "Description";
            this.Description.TextChanged += new System.EventHandler(this.Z3950Tab_TextChanged);
            // 
            // Z3950PasswordLabel
            // 
            resources.ApplyResources(this.Z3950PasswordLabel, "Z3950PasswordLabel");
            this.Z3950PasswordLabel.Name = "Z3950PasswordLabel";
            // 
            // Password
            // 
            resources.ApplyResources(this.Password, "Password");
            this.Password.Name = "Password";
            this.Password.TextChanged += new System.EventHandler(this.Z3950Tab_TextChanged);
            // 
            // UserNameLabel
            // 
            resources.ApplyResources(this.UserNameLabel, "UserNameLabel");
            this.UserNameLabel.Name = "UserNameLabel";
            // 
            // UserName
            // 
            resources.ApplyResources(this.UserName, "UserName");
            this.UserName.Name = "UserName";
            this.UserName.TextChanged += new System.EventHandler(this.Z3950Tab_TextChanged);
            // 
            // PortNumberLabel
            // 
            resources.ApplyResources(this.PortNumberLabel, "PortNumberLabel");
            this.PortNumberLabel.Name = "PortNumberLabel";
            // 
            // HostNameOrIPAddressLabel
            // 
            resources.ApplyResources(this.HostNameOrIPAddressLabel, "HostNameOrIPAddressLabel");
            this.HostNameOrIPAddressLabel.Name = "HostNameOrIPAddressLabel";
            // 
            // HostNameORIPAddress
            // 
            resources.ApplyResources(this.HostNameORIPAddress, "HostNameORIPAddress");
            this.HostNameORIPAddress.Name = "HostNameORIPAddress";
            this.HostNameORIPAddress.TextChanged += new System.EventHandler(this.Z3950Tab_TextChanged);
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Name = "checkBox1";
            // 
            // checkBox2
            // 
            resources.ApplyResources(this.checkBox2, "checkBox2");
            this.checkBox2.Name = "checkBox2";
            // 
            // EnableMacroLoggingCheckBox
            // 
            resources.ApplyResources(this.EnableMacroLoggingCheckBox, "EnableMacroLoggingCheckBox");
            this.EnableMacroLoggingCheckBox.Name = "EnableMacroLoggingCheckBox";
            // 
            // OptionsDlg
            // 
            this.AcceptButton = this.IDOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.IDCANCEL;
            this.Controls.Add(this.tabOptions);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsDlg";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closed += new System.EventHandler(this.OptionsDlg_Closed);
            this.Load += new System.EventHandler(this.OptionsDlg_Load);
            this.Click += new System.EventHandler(this.BatchPage_Changed);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OptionsDlg_HelpRequested);
            this.panel2.ResumeLayout(false);
            this.tabPageAccess.ResumeLayout(false);
            this.ProxyServerGroupBox.ResumeLayout(false);
            this.ProxyServerGroupBox.PerformLayout();
            this.AccessGroupBox.ResumeLayout(false);
            this.AccessGroupBox.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.tabPageAuthos.ResumeLayout(false);
            this.tabPageAuthos.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.tabPagePrinters.ResumeLayout(false);
            this.tabPagePrinters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LabelPictureBox)).EndInit();
            this.tabPageDeriveRecord.ResumeLayout(false);
            this.tabPageExport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
            this.panel29.ResumeLayout(false);
            this.panel27.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            this.tabPageMyStatus.ResumeLayout(false);
            this.tabPageMyStatus.PerformLayout();
            this.tabPageToolbar.ResumeLayout(false);
            this.grpIconSize.ResumeLayout(false);
            this.tabPageFont.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.tabPageRecordDisplay.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.panel1.ResumeLayout(false);
            this.Example2GroupBox.ResumeLayout(false);
            this.Example1GroupBox.ResumeLayout(false);
            this.tabOptions.ResumeLayout(false);
            this.tabPageBatch.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.BatchRecordActionsGroupBox.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.BatchSearchingGroupBox.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.BatchMaxSearches)).EndInit();
            this.tabPageClassify.ResumeLayout(false);
            this.tabPageClassify.PerformLayout();
            this.panel20.ResumeLayout(false);
            this.panel20.PerformLayout();
            this.tabPageInternational.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).EndInit();
            this.panel7.ResumeLayout(false);
            this.ExportGroupBox.ResumeLayout(false);
            this.tabPageRDA.ResumeLayout(false);
            this.tabPageRDA.PerformLayout();
            this.tabPageSpellChecker.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.tabPageZ3950.ResumeLayout(false);
            this.tabPageZ3950.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IdleTimeoutUpDown)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
