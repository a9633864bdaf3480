namespace TemplateEditor
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Reflection;
    using System.Text;
    using MacroEventLib;

    public partial class RecordEditor : System.Windows.Forms.Form
    {
        internal int VALID_LINKED_FIELD = 1;
        internal int NON_LINKED_FIELD = -1;
        internal int RETAIN_LINKED_FIELD = -2;

        public RecordEditor(System.Globalization.CultureInfo ci)
        {
            m_CI = ci;
            Assembly assem = Assembly.GetExecutingAssembly();

            m_MessageStringManager = new System.Resources.ResourceManager("TemplateEditor.MessageStrings", assem);
            m_SystemStringManager = new System.Resources.ResourceManager("TemplateEditor.SystemStrings", assem);
            if (m_CI == null)
            {
                m_CI = new System.Globalization.CultureInfo("en-US");
            }
            // bug 4082 - Changing the Default Keyboard Layout will also change the font, add the code from bug 4006 to change the font here.
            string fontName = GetSystemString("sysDefaultFont");
            if (fontName != null)
                SetFont(fontName, m_cnDISPLAY_COMBO_INDEX);
            

            // The InitializeComponent() call is required for Windows Forms designer support.
             InitializeComponent();
            
            this.Hide();
            m_ListHelpID = this.ToString();
            
            m_RecordMediaType = UtilityLib.Utility.RecordMediaType.Books;

            FixedEditorMode = FixedEditorViewTypes.eViewBottom;

            m_ModIndicatorArray = new ControlArray(VarPanel, this, "ModIndicator");
            m_MarcTagArray      = new ControlArray(VarPanel, this, "MarcTag");
            m_Indicator1Array   = new ControlArray(VarPanel, this, "Indicator1");
            m_Indicator2Array   = new ControlArray(VarPanel, this, "Indicator2");
            m_MarcTextArray     = new ControlArray(VarPanel, this, "MarcText");
            m_FixedLabelArray   = new ControlArray(FixedPanel, this, "FixedLabel");
            m_FixedEditArray    = new ControlArray(FixedPanel, this, "FixedEdit");
            m_ConstLabelArray   = new ControlArray(ConstPanel, this, "ConstLabel");
            m_ConstEditArray    = new ControlArray(ConstPanel, this, "ConstEdit");
            m_MarcTagArray.UseReadOnlyColor   = true;
            m_Indicator1Array.UseReadOnlyColor= true;
            m_Indicator2Array.UseReadOnlyColor= true;
            m_MarcTextArray.UseReadOnlyColor  = true;

            m_keyConvert = new System.Windows.Forms.KeysConverter();

            CurrentRecordArrayType = this.m_aBooksFixedId;
            CurrentConstArrayType = this.m_aBibConstPanel;
            m_nMaxConstPanelRows = 3;

            m_clrBibWindow = System.Drawing.SystemColors.Control;
		    m_clrBibBackground = System.Drawing.SystemColors.Window;
		    m_clrBibText = System.Drawing.SystemColors.WindowText;

		    m_clrAuthWindow = System.Drawing.SystemColors.Control;
		    m_clrAuthBackground = System.Drawing.SystemColors.Window;
		    m_clrAuthText = System.Drawing.SystemColors.WindowText;

		    int nOSVersionMajor = Environment.OSVersion.Version.Major;
		    int nOSVersionMinor = Environment.OSVersion.Version.Minor;
		    
            m_MacroDispatcher = new MacroEventDispatcher(this);

			if (this.m_RecordTypeCombo != null)
			{
				System.String RecordTypeLabel = "";
				
				this.m_RecordTypeCombo.Sorted = true;
				RecordTypeLabel = this.GetMessageString("sysBooksLabel");
				if (RecordTypeLabel != null)
				{
					m_RecordTypeCombo.Items.Add((System.Object) RecordTypeLabel);
				}
				RecordTypeLabel = this.GetMessageString("sysComputerFilesLabel");
				if (RecordTypeLabel != null)
				{
					m_RecordTypeCombo.Items.Add((System.Object) RecordTypeLabel);
				}
				RecordTypeLabel = this.GetMessageString("sysSerialsLabel");
				if (RecordTypeLabel != null)
				{
					m_RecordTypeCombo.Items.Add((System.Object) RecordTypeLabel);
				}
				RecordTypeLabel = this.GetMessageString("sysMapsLabel");
				if (RecordTypeLabel != null)
				{
					m_RecordTypeCombo.Items.Add((System.Object) RecordTypeLabel);
				}
				RecordTypeLabel = this.GetMessageString("sysMixedMaterialsLabel");
				if (RecordTypeLabel != null)
				{
					m_RecordTypeCombo.Items.Add((System.Object) RecordTypeLabel);
				}
				RecordTypeLabel = this.GetMessageString("sysScoresLabel");
				if (RecordTypeLabel != null)
				{
					m_RecordTypeCombo.Items.Add((System.Object) RecordTypeLabel);
				}
				RecordTypeLabel = this.GetMessageString("sysSoundRecordingsLabel");
				if (RecordTypeLabel != null)
				{
					m_RecordTypeCombo.Items.Add((System.Object) RecordTypeLabel);
				}
				RecordTypeLabel = this.GetMessageString("sysVisualMaterialsLabel");
				if (RecordTypeLabel != null)
				{
					m_RecordTypeCombo.Items.Add((System.Object) RecordTypeLabel);
				}
			}	

			// provides the main menu (dropdown menu) for the Fixed Field Select
			// control with a pointer to an instance of this RecordEditorWindow
			// so that it can invoke the select method.
			if (this.FixedFieldSelect != null)
				this.FixedFieldSelect.HostForm = this;

			// setup the Idle handler:
			System.Windows.Forms.Application.Idle += new EventHandler(this.OnIdle);

			if (this.attachedSymbol != null)
			{
				this.attachedSymbol.Cursor = System.Windows.Forms.Cursors.Arrow;
				this.attachedSymbol.AddDigitalContentEvent(this.m_DigitalContentEvent);
			}

			if (this.deletedMergedSymbol1 != null)
			{	
				this.deletedMergedSymbol1.Cursor = System.Windows.Forms.Cursors.Arrow;
				this.deletedMergedSymbol1.HideSymbol();
			}

            // Transliteration service
            m_ArabicTransliterater = new zalteza.ArabicTransliteraterService();
            DataLib.HTTPConnect.SetServiceParameters(m_ArabicTransliterater);
            string serviceURL =
                UtilityLib.Utility.GetWebLinksURL("TransliterationLinks", "General");
            if (serviceURL != null)
                m_ArabicTransliterater.Url = serviceURL;
        }

		private string[,] m_aDDCConstPanel =  { {"sysDCCControl",   "9", "0", "0",    "6"  , "N", "r", "c", "l","0", "0", "0"},
												{"sysControlID",   "12", "0", "20",  "10" , "X", "r", "c", "l","1", "0", "0"},
									     		{""            ,    "7", "0", "50",  "-1" , "X", "r", "c", "l","3", "0", "0"},
												{"sysSlot",        "10", "1",   "0", "14"  , "N", "r", "c", "s","0", "0", "0"},
												{"sysExpires",      "7", "1", "27" , "18" , "X", "r", "c", "s","2", "0", "0"},
												{"sysSubmitted",   "70", "1", "57" , "12" , "X", "r", "c", "s","4", "0", "0"}
											  };
											  
		private string[,] m_aBibConstPanel =  {	{"sysVELTARIX",        "10", "0",   "0", "10"  , "N", "r", "c", "l","0", "0", "0"},
									    		{""            ,   "42", "0", "22",  "-1"  , "X", "r", "c", "l","2", "0", "0"},
												{""            ,    "7", "0", "77",  "-1"  , "X", "r", "c", "l","4", "0", "0"},
												{"sysSlot",        "10", "1",   "0", "10"  , "N", "r", "c", "s","0", "0", "0"},
												{""            ,   "58", "1", "22",  "-1"  , "X", "r", "c", "s","2", "0", "0"},
												{"sysExpires",      "7", "2", "27" , "18" , "X", "r", "c", "s","0", "0", "0"},
												{"sysSubmitted",   "70", "2", "57" , "12" , "X", "r", "c", "s","2", "0", "0"}
											  };
				
			private string[,] m_aAuthConstPanel =  {{"sysARN",          "10", "0", "0", "6"  , "N", "r", "c", "l","0", "0", "0"},
									    		  {"sysTimeStamp",  "36", "0", "20", "-1"  , "X", "r", "c", "l","2", "0", "0"},
												  {""            ,   "20", "0", "78", "-1"  , "X", "r", "c", "l","4", "0", "0"},
												  {"sysSlot",       "10", "1",   "0", "14"  , "N", "r", "c", "s","0", "0", "0"},
												  {""            ,    "0", "1", "22",  "-1"  , "X", "r", "c", "s","2", "0", "0"},
												  {"sysExpires",     "7", "1", "27", "18"  , "X", "r", "c", "s","4", "0", "0"},
												  {"sysSubmitted",  "70", "1", "57", "12"  , "X", "r", "c", "s","6", "0", "0"}
											  };

			private string[,] m_aDCCFixedId =  {
													{"sysDate",        "20", "0",  "3"  , "-1"  , "N", "r", "f", "l","2", "0", "0"},

													{"sysDateEntered",  "6", "1",  "3"  , "-1"  , "N", "w", "f", "l","0", "0", "0"}, // Adding for bug 4660

													{"sysKind",         "1", "1", "27"  , "-1"  , "X", "w", "f", "l","1", "0", "0"},
										            {"sysType",         "1", "1", "57"  , "-1"  , "X", "w", "f", "l","2", "0", "0"},
										            
										            {"sysValidity",     "1", "2",  "3"  , "-1"  , "X", "w", "f", "l","3", "0", "0"},
										            {"sysDesignation",  "1", "2", "27"  , "-1"  , "X", "w", "f", "l","4", "0", "0"},
										            {"sysUpdate",       "1", "2", "57"  , "-1"  , "X", "w", "f", "l","5", "0", "0"},
										            
										            {"sysLevel",        "1", "3",  "3"  , "-1"  , "X", "w", "f", "l","6", "0", "0"},
										            {"sysSynthesized",  "1", "3", "27"  , "-1"  , "X", "w", "f", "l","7", "0", "0"},
										            {"sysDisplayCtrlr", "1", "3", "57"  , "-1"  , "X", "w", "f", "l","8", "0", "0"}
										       };

			private string[,] m_aSerialFixedId =  {{"sysRecstat",  "1", "0", "28"  , "9"  , "X", "r", "f", "l","0", "0", "0"}, // Record status
								                   {"sysEntered",  "8", "0", "42"  , "8"  , "N", "r", "f", "l","2", "0", "0"}, // Date entered on file
								                   {"sysReplaced","16", "0", "67"  , "9"  , "N", "r", "f", "l","4", "0", "0"},

								                   {"sysType",     "1", "1", "3"   , "-1" , "X", "w", "f", "l", "0", "1", "0"}, // Type of bibliographic record
								                   {"sysELvl",     "1", "1", "14"  , "-1" , "X", "w", "f", "l", "1", "1", "0"}, // Encoding level
								                   {"sysSrce",     "1", "1", "26"  , "-1" , "X", "w", "f", "l", "2", "1", "0"}, // Cataloging source
								                   {"sysGPub",     "1", "1", "41"  , "-1" , "X", "w", "f", "l", "3", "1", "0"}, // Government publication
								                   {"sysCtrl",     "1", "1", "56"  , "-1" , "X", "w", "f", "l", "4", "1", "0"}, // Type of control
								                   {"sysLang",     "3", "1", "70"  , "-1" , "X", "w", "f", "l", "5", "1", "0"}, // Language

								                   {"sysBLvl",     "1", "2",  "3"  , "-1" , "X", "w", "f", "l", "0", "1", "0"}, // Bibliographic level
								                   {"sysForm",     "1", "2", "14"  , "-1" , "X", "w", "f", "l", "1", "1", "0"}, // Original Format
								                   {"sysConf",     "1", "2", "26"  , "-1" , "X", "w", "f", "l", "2", "1", "0"}, // Conference publication
								                   {"sysFreq",     "1", "2", "41"  , "-1" , "X", "w", "f", "l", "3", "1", "0"}, // Frequency
								                   {"sysMRec",     "1", "2", "56"  , "-1" , "X", "w", "f", "l", "4", "1", "0"}, // Modified record
								                   {"sysCtry",     "3", "2", "70"  , "-1" , "X", "w", "f", "l", "5", "1", "0"}, // Publication country

								                   {"sysS/L",      "1", "3",  "3"  , "-1" , "X", "w", "f", "l", "0", "1", "0"}, // Successive/latest entry
								                   {"sysOrig",     "1", "3", "14"  , "-1"  , "X", "w", "f", "l", "1", "1", "0"}, // Original Item
								                   {"sysEntW",     "1", "3", "26"  , "-1"  , "X", "w", "f", "l", "2", "1", "0"}, // Nature of entire work
								                   {"sysRegl",     "1", "3", "41"  , "-1"  , "X", "w", "f", "l", "3", "1", "0"}, // Regularity
								                   {"sysAlph",     "1", "3", "56"  , "-1"  , "X", "w", "f", "l", "4", "1", "0"}, // Alphabet

								                   {"sysDesc",     "1", "4",  "3"  , "-1" , "X", "w", "f", "l", "0", "1", "0"}, // Descriptive cataloging form
								                   {"sysSrTp",     "1", "4", "14"  , "-1" , "X", "w", "f", "l", "1", "1", "0"}, // Source type
								                   {"sysCont",     "1", "4", "26"  , "-1" , "X", "w", "f", "l", "2", "1", "1"}, // Content
								                   {""       ,     "1", "4", "26"  , "-1" , "X", "w", "f", "l", "2", "1", "1"},
								                   {""       ,     "1", "4", "26"  , "-1" , "X", "w", "f", "l", "2", "1", "1"},

								                   {"sysDtSt",     "1", "4", "41"  , "-1" , "X", "w", "f", "l", "3", "1", "0"}, // Date type
								                   {"sysDate1",    "4", "4", "56"  , "-1" , "N", "w", "f", "l", "4", "0", "0"}, // Date 1
								                   {"sysDate2",    "4", "4", "69"  , "2"  , "N", "w", "f", "l", "5", "0", "0"}  // Date 2
								                   };

        private string[,] m_aVisualMaterialFixedId = { {"sysRecstat",  "1", "0", "28"  , "9"  , "X", "r", "f", "l","0", "0", "0"}, // Record status
                                                       {"sysEntered",  "8", "0", "42"  , "8"  , "N", "r", "f", "l","2", "0", "0"}, // Date entered on file
                                                       {"sysReplaced","16", "0", "67"  , "9"  , "N", "r", "f", "l","4", "0", "0"}, // Date replaced

                                       { "sysType",     "1", "1", "3"   , "-1" , "X", "w", "f", "l", "0", "1", "0"}, // Type of bibliographic record
                                       { "sysELvl",     "1", "1", "14"  , "-1" , "X", "w", "f", "l", "1", "1", "0"}, // Encoding level
                                       { "sysSrce",     "1", "1", "26"  , "-1" , "X", "w", "f", "l", "2", "1", "0"}, // Cataloging source
                                       { "sysAudn",     "1", "1", "38"  , "-1" , "X", "w", "f", "l", "3", "1", "0"}, // Target audience
                                       { "sysCtrl",     "1", "1", "54"  , "-1" , "X", "w", "f", "l", "4", "1", "0"}, // Type of control
                                       { "sysLang",     "3", "1", "66"  , "-1" , "X", "w", "f", "l", "5", "1", "0"}, // Language

                                       { "sysBLvl"   ,  "1", "2",  "3"  , "-1" , "X", "w", "f", "l", "0", "1", "0"}, // Bibliographic level
                                       { "sysForm",     "1", "2", "14"  , "-1" , "X", "w", "f", "l", "1", "1", "0"}, // Original Format
                                       { "sysGPub",     "1", "2", "26"  , "-1" , "X", "w", "f", "l", "2", "1", "0"}, // Government publication
                                       { "sysTime",     "1", "2", "38"  , "-1" , "X", "w", "f", "l", "3", "1", "1"}, // Running time for motion pictures and videorecordings
                                       { ""    ,        "1", "2", "38"  , "-1" , "X", "w", "f", "l", "3", "1", "1"}, // String 2 Running time for motion pictures and videorecordings
                                       { ""    ,        "1", "2", "38"  , "-1" , "X", "w", "f", "l", "3", "1", "1"}, // String 3 Running time for motion pictures and videorecordings
                                       { "sysMRec",     "1", "2", "54"  , "-1" , "X", "w", "f", "l", "4", "1", "0"}, // Modified record
                                       { "sysCtry",     "3", "2", "66"  , "-1" , "X", "w", "f", "l", "5", "1", "0"}, // Publication country

                                       { "sysDesc",     "1", "3",  "3"  , "-1" , "X", "w", "f", "l", "0", "1", "0"}, // Descriptive cataloging form
                                       { "sysTMat",     "1", "3", "14"  , "-1" , "X", "w", "f", "l", "1", "1", "0"}, // Type of visual material
                                       { "sysTech",     "1", "3", "26"  , "-1" , "X", "w", "f", "l", "2", "1", "0"}, // Technique

                                       { "sysDtSt",     "1", "3", "38"  , "-1"  , "X", "w", "f", "l", "3", "1", "0"}, // Date type
                                       { "sysDate1",    "4", "3", "54"  , "-1"  , "N", "w", "f", "l", "4", "0", "0"}, // Date 1
			                           { "sysDate2",    "4", "3", "67"  , "2"   , "N", "w", "f", "l", "5", "0", "0"}  // Date 2
								        };

        private string[,] m_aMapFixedId =        { {"sysRecstat",  "1", "0", "28"  , "9"  , "X", "r", "f", "l","0", "0", "0"}, // Record status
                                                   {"sysEntered",  "8", "0", "42"  , "8"  , "N", "r", "f", "l","2", "0", "0"}, // Date entered on file
                                                   {"sysReplaced","16", "0", "67"  , "9"  , "N", "r", "f", "l","4", "0", "0"}, // Date replaced
												  
										   {"sysType",     "1", "1", "3"   , "-1" , "X", "w", "f", "l", "0", "1", "0"}, // Type of bibliographic record
										   {"sysELvl",     "1", "1", "14"  , "-1" , "X", "w", "f", "l", "1", "1", "0"}, // Encoding level
										   {"sysSrce",     "1", "1", "27"  , "-1" , "X", "w", "f", "l", "2", "1", "0"}, // Cataloging source
										   {"sysRelf",     "1", "1", "41"  , "-1" , "X", "w", "f", "l", "3", "1", "1"}, // Relief
										   {""       ,     "1", "1", "41"  , "-1" , "X", "w", "f", "l", "3", "1", "1"},
										   {""       ,     "1", "1", "41"  , "-1" , "X", "w", "f", "l", "3", "1", "1"},
										   {""       ,     "1", "1", "41"  , "-1" , "X", "w", "f", "l", "3", "1", "1"},
										   {"sysCtrl",     "1", "1", "58"  , "-1" , "X", "w", "f", "l", "4", "1", "0"}, // Type of control
										   {"sysLang",     "3", "1", "71"  , "-1" , "X", "w", "f", "l", "5", "1", "0"}, // Language

										   {"sysBLvl",     "1", "2",  "3"  , "-1" , "X", "w", "f", "l", "0", "1", "0"}, // Bibliographic level
										   {"sysForm",     "1", "2", "14"  , "-1" , "X", "w", "f", "l", "1", "1", "0"}, // Original Format
										   {"sysGPub",     "1", "2", "27"  , "-1" , "X", "w", "f", "l", "2", "1", "0"}, // Government publication
										   {"sysSpFm",     "1", "2", "41"  , "-1" , "X", "w", "f", "l", "3", "1", "2"}, // Special format characteristics
										   {""       ,     "1", "2", "41"  , "-1" , "X", "w", "f", "l", "3", "1", "2"}, // String Two for Special format characteristics
										   {"sysMRec",     "1", "2", "58"  , "-1" , "X", "w", "f", "l", "4", "1", "0"}, // Modified record
										   {"sysCtry",     "3", "2", "71"  , "-1" , "X", "w", "f", "l", "5", "1", "0"}, // Publication country

										   {"sysCrTp",     "1", "3",  "3"  , "-1" , "X", "w", "f", "l", "0", "1", "0"}, // Cartographic material type
										   {"sysIndx",     "1", "3", "14"  , "-1" , "X", "w", "f", "l", "1", "1", "0"}, // Index
										   {"sysProj",     "2", "3", "27"  , "-1" , "X", "w", "f", "l", "2", "1", "0"}, // Projection
										   {"sysDtSt",     "1", "3", "41"  , "-1" , "X", "w", "f", "l", "3", "1", "0"}, // Date type
										   {"sysDate1",    "4", "3", "58"  , "-1" , "N", "w", "f", "l", "4", "0", "0"}, // Date 1
										   {"sysDate2",    "4", "3", "71"  , "2"  , "N", "w", "f", "l", "5", "0", "0"}, // Date Two
			  
										   {"sysDesc",     "1", "4",  "3"  , "-1" , "X", "w", "f", "l", "0", "1", "0"}  // Descriptive cataloging form
								        };

        private string[,] m_aSoundFixedId =     {{"sysRecstat",  "1", "0", "28"  , "9"  , "X", "r", "f", "l","0", "0", "0"}, // Record status
                                                 {"sysEntered",  "8", "0", "42"  , "8"  , "N", "r", "f", "l","2", "0", "0"}, // Date entered on file
                                                 {"sysReplaced","16", "0", "67"  , "9"  , "N", "r", "f", "l","4", "0", "0"}, // Date replaced
											  
                                       {"sysType",     "1", "1", "3"   , "-1" , "X", "w", "f", "l", "0", "1", "0"}, // Type of bibliographic record
                                       {"sysELvl",     "1", "1", "14"  , "-1" , "X", "w", "f", "l", "1", "1", "0"}, // Encoding level
                                       {"sysSrce",     "1", "1", "28"  , "-1" , "X", "w", "f", "l", "2", "1", "0"}, // Cataloging source
                                       {"sysAudn",     "1", "1", "40"  , "-1" , "X", "w", "f", "l", "3", "1", "0"}, // Target audience
                                       {"sysCtrl",     "1", "1", "59"  , "-1" , "X", "w", "f", "l", "4", "1", "0"}, // Type of control
                                       {"sysLang",     "3", "1", "71"  , "-1" , "X", "w", "f", "l", "5", "1", "0"}, // Language

                                       {"sysBLvl",     "1", "2",  "3"  , "-1" , "X", "w", "f", "l", "0", "1", "0"}, // Bibliographic level
                                       {"sysForm",     "1", "2", "14"  , "-1" , "X", "w", "f", "l", "1", "1", "0"}, // Original Format
                                       {"sysComp",     "2", "2", "28"  , "-1" , "X", "w", "f", "l", "2", "1", "0"}, // Composition (MUSIC)
                                       {"sysAccM",     "1", "2", "40"  , "-1" , "X", "w", "f", "l", "3", "1", "1"}, // Accompanying materials
                                       {""       ,     "1", "2", "40"  , "-1" , "X", "w", "f", "l", "3", "1", "1"},
                                       {""       ,     "1", "2", "40"  , "-1" , "X", "w", "f", "l", "3", "1", "1"},
                                       {""       ,     "1", "2", "40"  , "-1" , "X", "w", "f", "l", "3", "1", "1"},
                                       {""       ,     "1", "2", "40"  , "-1" , "X", "w", "f", "l", "3", "1", "1"},
                                       {""       ,     "1", "2", "40"  , "-1" , "X", "w", "f", "l", "3", "1", "1"},
                                       {"sysMRec",     "1", "2", "59"  , "-1" , "X", "w", "f", "l", "4", "1", "0"}, // Modified record
                                       {"sysCtry",     "3", "2", "71"  , "-1" , "X", "w", "f", "l", "5", "1", "0"}, // Publication country

                                       {"sysPart",     "1", "3", "14"  , "-1" , "X", "w", "f", "l", "1", "1", "0"}, // Parts
                                       {"sysTrAr",     "1", "3", "28"  , "-1" , "X", "w", "f", "l", "2", "1", "0"}, // Transposition and arrangement

                                       {"sysDesc",     "1", "4",  "3"  , "-1" , "X", "w", "f", "l", "0", "1", "0"}, // Descriptive cataloging form
                                       {"sysFMus",     "1", "4", "14"  , "-1" , "X", "w", "f", "l", "1", "1", "0"}, // Format of music

                                       {"sysLTxt",     "1", "4", "28"  , "-1" , "X", "w", "f", "l", "2", "1", "2"}, // Literary Text for Sound Recordings
                                       {"",            "1", "4", "28"  , "-1" , "X", "w", "f", "l", "2", "1", "2"},
                                       
                                       {"sysDtSt",     "1", "4", "40"  , "-1" , "X", "w", "f", "l", "3", "1", "0"}, // Date type
                                       {"sysDate1",    "4", "4", "59"  , "-1" , "N", "w", "f", "l", "4", "0", "0"}, // Date 1
                                       {"sysDate2",    "4", "4", "71"  , "2"  , "N", "w", "f", "l", "5", "0", "0"}  // Date 2
                                        };

        private string[,] m_aScoreFixedId =      {{"sysRecstat",  "1", "0", "28"  , "9"  , "X", "r", "f", "l","0", "0", "0"}, // Record status
                                                  {"sysEntered",  "8", "0", "42"  , "8"  , "N", "r", "f", "l","2", "0", "0"}, // Date entered on file
                                                  {"sysReplaced","16", "0", "67"  , "9"  , "N", "r", "f", "l","4", "0", "0"}, // Date replaced
											  
                                        {"sysType",     "1", "1", "3"   , "-1" , "X", "w", "f", "l", "0", "1", "0"}, // Type of bibliographic record
                                        {"sysELvl",     "1", "1", "14"  , "-1" , "X", "w", "f", "l", "1", "1", "0"}, // Encoding level
                                        {"sysSrce",     "1", "1", "28"  , "-1" , "X", "w", "f", "l", "2", "1", "0"}, // Cataloging source
                                        {"sysAudn",     "1", "1", "40"  , "-1" , "X", "w", "f", "l", "3", "1", "0"}, // Target audience
                                        {"sysCtrl",     "1", "1", "59"  , "-1" , "X", "w", "f", "l", "4", "1", "0"}, // Type of control
                                        {"sysLang",     "3", "1", "71"  , "-1" , "X", "w", "f", "l", "5", "1", "0"}, // Language

                                        {"sysBLvl",     "1", "2",  "3"  , "-1" , "X", "w", "f", "l", "0", "1", "0"}, // Bibliographic level
                                        {"sysForm",     "1", "2", "14"  , "-1" , "X", "w", "f", "l", "1", "1", "0"}, // Original Format
                                        {"sysComp",     "2", "2", "28"  , "-1" , "X", "w", "f", "l", "2", "1", "0"}, // Composition (MUSIC)
                                        {"sysAccM",     "1", "2", "40"  , "-1" , "X", "w", "f", "l", "3", "1", "1"}, // Accompanying materials
                                        {""       ,     "1", "2", "40"  , "-1" , "X", "w", "f", "l", "3", "1", "1"},
                                        {""       ,     "1", "2", "40"  , "-1" , "X", "w", "f", "l", "3", "1", "1"},
                                        {""       ,     "1", "2", "40"  , "-1" , "X", "w", "f", "l", "3", "1", "1"},
                                        {""       ,     "1", "2", "40"  , "-1" , "X", "w", "f", "l", "3", "1", "1"},
                                        {""       ,     "1", "2", "40"  , "-1" , "X", "w", "f", "l", "3", "1", "1"},
                                        {"sysMRec",     "1", "2", "59"  , "-1" , "X", "w", "f", "l", "4", "1", "0"}, // Modified record
                                        {"sysCtry",     "3", "2", "71"  , "-1" , "X", "w", "f", "l", "5", "1", "0"}, // Publication country

                                        {"sysPart",     "1", "3", "14"  , "-1" , "X", "w", "f", "l", "1", "1", "0"}, // Parts
                                        {"sysTrAr",     "1", "3", "28"  , "-1" , "X", "w", "f", "l", "2", "1", "0"}, // Transposition and arrangement

                                        {"sysDesc",     "1", "4",  "3"  , "-1" , "X", "w", "f", "l", "0", "1", "0"}, // Descriptive cataloging form
                                        {"sysFMus",     "1", "4", "14"  , "-1" , "X", "w", "f", "l", "1", "1", "0"}, // Format of music

                                        {"sysLTxt",     "1", "4", "28"  , "-1" , "X", "w", "f", "l", "2", "1", "2"}, // Literary Text for Sound Recordings
                                        {"",            "1", "4", "28"  , "-1" , "X", "w", "f", "l", "2", "1", "2"},
                                       
                                        {"sysDtSt",     "1", "4", "40"  , "-1" , "X", "w", "f", "l", "3", "1", "0"}, // Date type
                                        {"sysDate1",    "4", "4", "59"  , "-1" , "N", "w", "f", "l", "4", "0", "0"}, // Date 1
                                        {"sysDate2",    "4", "4", "71"  , "2"  , "N", "w", "f", "l", "5", "0", "0"}  // Date 2
                                        };


		private string[,] m_aComputerFileFixedId ={	{"sysRecstat",  "1", "0", "28"  , "9"  , "X", "r", "f", "l","0", "0", "0"}, // Record status
												    {"sysEntered",  "8", "0", "42"  , "8"  , "N", "r", "f", "l","2", "0", "0"}, // Date entered on file
												    {"sysReplaced","16", "0", "67"  , "9"  , "N", "r", "f", "l","4", "0", "0"}, // Date replaced
												    
                                                            // 2013/12/01 - adjusted the "start column" values to be the center of each fixed field value

										{"sysType",     "1", "1", "3"   , "-1" , "X", "w", "f", "l", "0", "1", "0"}, // Type of bibliographic record
										{"sysELvl",     "1", "1", "14"  , "-1" , "X", "w", "f", "l", "1", "1", "0"}, // Encoding level
										{"sysSrce",     "1", "1", "26"  , "-1" , "X", "w", "f", "l", "2", "1", "0"}, // Cataloging source
										{"sysAudn",     "1", "1", "36"  , "-1" , "X", "w", "f", "l", "3", "1", "0"}, // Target audience
										{"sysCtrl",     "1", "1", "48"  , "-1" , "X", "w", "f", "l", "4", "1", "0"}, // Type of control
										{"sysLang",     "3", "1", "61"  , "-1" , "X", "w", "f", "l", "5", "1", "0"}, // Language

										{"sysBLvl",     "1", "2",  "3"  , "-1" , "X", "w", "f", "l", "0", "1", "0"}, // Bibliographic level
										{"sysForm",     "1", "2", "14"  , "-1" , "X", "w", "f", "l", "1", "1", "0"}, // Original Format
										{"sysGPub",     "1", "2", "26"  , "-1" , "X", "w", "f", "l", "2", "1", "0"}, // Government publication
										{"sysMRec",     "1", "2", "48"  , "-1" , "X", "w", "f", "l", "4", "1", "0"}, // Modified record
										{"sysCtry",     "3", "2", "61"  , "-1" , "X", "w", "f", "l", "5", "1", "0"}, // Publication country

										{"sysDesc",     "1", "3",  "3"  , "-1" , "X", "w", "f", "l", "0", "1", "0"}, // Descriptive cataloging form
										{"sysFile",     "1", "3", "14"  , "-1" , "X", "w", "f", "l", "1", "1", "0"}, // File Type
										{"sysDtSt",     "1", "3", "36"  , "-1" , "X", "w", "f", "l", "3", "1", "0"}, // Date type
										{"sysDate1",    "4", "3", "48"  , "-1" , "N", "w", "f", "l", "4", "0", "0"}, // Date 1
										{"sysDate2",    "4", "3", "63"  , "2"  , "N", "w", "f", "l", "5", "0", "0"}  // Date 2
										};
										
		private string[,] m_aMixedFixedId = 	{	{"sysRecstat",  "1", "0", "28"  , "9"  , "X", "r", "f", "l","0", "0", "0"}, // Record status
												    {"sysEntered",  "8", "0", "42"  , "8"  , "N", "r", "f", "l","2", "0", "0"}, // Date entered on file
												    {"sysReplaced","16", "0", "67"  , "9"  , "N", "r", "f", "l","4", "0", "0"},
												    
									
										{"sysType",     "1", "1", "3"   , "-1" , "X", "w", "f", "l", "0", "1", "0"}, // Type of bibliographic record?
										{"sysELvl",     "1", "1", "14"  , "-1" , "X", "w", "f", "l", "1", "1", "0"}, // Encoding level
										{"sysSrce",     "1", "1", "26"  , "-1" , "X", "w", "f", "l", "2", "1", "0"}, // Cataloging source
										{"sysCtrl",     "1", "1", "53"  , "-1" , "X", "w", "f", "l", "4", "1", "0"}, // Type of control
										{"sysLang",     "3", "1", "65"  , "-1" , "X", "w", "f", "l", "5", "1", "0"}, // Language
									
										{"sysBLvl",     "1", "2",  "3"  , "-1" , "X", "w", "f", "l", "0", "1", "0"}, // Bibliographic level
										{"sysForm",     "1", "2", "14"  , "-1" , "X", "w", "f", "l", "1", "1", "0"}, // Original Format
										{"sysMRec",     "1", "2", "53"  , "-1" , "X", "w", "f", "l", "4", "1", "0"}, // Modified record
										{"sysCtry",     "3", "2", "65"  , "-1" , "X", "w", "f", "l", "5", "1", "0"}, // Publication country
										{"sysDesc",     "1", "3",  "3"  , "-1" , "X", "w", "f", "l", "0", "1", "0"}, // Descriptive cataloging form
										{"sysDtSt",     "1", "3", "40"  , "-1" , "X", "w", "f", "l", "3", "1", "0"}, // Date type
										{"sysDate1",    "4", "3", "53"  , "-1" , "N", "w", "f", "l", "4", "0", "0"}, // Date 1
										{"sysDate2",    "4", "3", "67"  , "2"  , "N", "w", "f", "l", "5", "0", "0"}  // Date 2
									};
										
		private string[,] m_aAuthorityFixedId = {{"sysRecstat",  "1", "0", "3"   , "9"  , "X", "r", "f", "l","0", "0", "0"}, // Record status
                                                 {"sysEntered",  "8", "0", "23"  , "9"  , "N", "r", "f", "s","2", "0", "0"}, // Date entered on file
                                                 {"sysReplaced","16", "0", "43"  , "9"  , "N", "r", "f", "s","4", "0", "0"},

                                       {"sysType",     "1", "1", "3"   , "-1" , "X", "r", "f", "l","0", "1", "0"}, // Type of Authority Record
                                       {"sysUpdstatus","1", "1", "20"  , "-1" , "X", "w", "f", "l","1", "1", "0"}, // Status of Description: Authority Updating Status
                                       {"sysEnclvl",   "1", "1", "38"  , "-1" , "X", "w", "f", "l","2", "1", "0"}, // Encoding level
                                       {"sysSource",   "1", "1", "56"  , "-1" , "X", "w", "f", "l","3", "1", "0"},
                                       {"sysRoman",    "1", "2", "3"   , "-1" , "X", "W", "f", "l","0", "1", "0"}, // Romanization scheme
                                       {"sysRefstatus","1", "2", "20"  , "-1" , "X", "w", "f", "l","1", "1", "0"}, // Status of Description: Reference file updating status
                                       {"sysModrec",   "1", "2", "38"  , "-1" , "X", "w", "f", "l","2", "1", "0"},
                                       {"sysNameuse",  "1", "2", "56"  , "-1" , "X", "w", "f", "l","3", "1", "0"}, // Heading use - main or added entry
                                       {"sysGovtagn",  "1", "3", "3"   , "-1" , "X", "W", "f", "l","0", "1", "0"},
                                       {"sysAuthstatus","1","3", "20"  , "-1" , "X", "w", "f", "l","1", "1", "0"}, // Authority Status
                                       {"sysSubj",     "1", "3", "38"  , "-1" , "X", "w", "f", "l","2", "1", "0"},
                                       {"sysSubjuse",  "1", "3", "56"  , "-1" , "X", "w", "f", "l","3", "1", "0"},
                                       {"sysSeries",   "1", "4", "3"   , "-1" , "X", "W", "f", "l","0", "1", "0"}, // Type of series
                                       {"sysAuthref",  "1", "4", "20"  , "-1" , "X", "w", "f", "l","1", "1", "0"},
                                       {"sysGeosubd",  "1", "4", "38"  , "-1" , "X", "w", "f", "l","2", "1", "0"},
                                       {"sysSeruse",   "1", "4", "56"  , "-1" , "X", "w", "f", "l","3", "1", "0"},
                                       {"sysSernum",   "1", "5", "3"   , "-1" , "X", "W", "f", "l","0", "1", "0"},
                                       {"sysName",     "1", "5", "20"  , "-1" , "X", "w", "f", "l","1", "1", "0"},
                                       {"sysSubdivtp", "1", "5", "38"  , "-1" , "X", "w", "f", "l","2", "1", "0"},
                                       {"sysRules",    "1", "5", "56"  , "-1" , "X", "w", "f", "l","3", "1", "0"}  // Descriptive cataloging rules
                                      };


		     private string[,] m_aBooksFixedId = {{"sysRecstat",  "1", "0", "28"  , "9"  , "X", "r", "f", "l","0", "0", "0"}, // Record status
                                                  {"sysEntered",  "8", "0", "42"  , "8"  , "N", "r", "f", "l","2", "0", "0"}, // Date entered on file
                                                  {"sysReplaced","16", "0", "67"  , "9"  , "N", "r", "f", "l","4", "0", "0"},

                                        {"sysType",     "1", "1", "3"   , "-1" , "X", "w", "f", "l", "0", "1", "0"}, // Type of bibliographic record
                                        {"sysELvl",     "1", "1", "15"  , "-1" , "X", "w", "f", "l", "1", "1", "0"}, // Encoding level
                                        {"sysSrce",     "1", "1", "33"  , "-1" , "X", "w", "f", "l", "2", "1", "0"}, // Cataloging source
                                        {"sysAudn",     "1", "1", "44"  , "-1" , "X", "w", "f", "l", "3", "1", "0"}, // Target audience
                                        {"sysCtrl",     "1", "1", "58"  , "-1" , "X", "w", "f", "l", "4", "1", "0"}, // Type of control
                                        {"sysLang",     "3", "1", "71"  , "-1" , "X", "w", "f", "l", "5", "1", "0"}, // Language

                                        {"sysBLvl",     "1", "2",  "3"  , "-1" , "X", "w", "f", "l", "0", "1", "0"}, // Bibliographic level
                                        {"sysForm",     "1", "2", "15"  , "-1" , "X", "w", "f", "l", "1", "1", "0"}, // Original Format
                                        {"sysConf",     "1", "2", "33"  , "-1" , "X", "w", "f", "l", "2", "1", "0"}, // Conference publication
                                        {"sysBiog",     "1", "2", "44"  , "-1" , "X", "w", "f", "l", "3", "1", "0"}, // Biography
                                        {"sysMRec",     "1", "2", "58"  , "-1" , "X", "w", "f", "l", "4", "1", "0"}, // Modified record
                                        {"sysCtry",     "3", "2", "71"  , "-1" , "X", "w", "f", "l", "5", "1", "0"}, // Publication country
                                                     
                                        {"sysCont",     "1", "3", "15"  , "-1" , "X", "w", "f", "l", "1", "1", "1"}, // Contents of Item 1
                                        {""       ,     "1", "3", "15"  , "-1" , "X", "w", "f", "l", "1", "1", "1"}, // Contents of Item 2
                                        {""       ,     "1", "3", "15"  , "-1" , "X", "w", "f", "l", "1", "1", "1"}, // Contents of Item 3
                                        {""       ,     "1", "3", "15"  , "-1" , "X", "w", "f", "l", "1", "1", "1"}, // Contents of Item 4
                                        {"sysGPub",     "1", "3", "33"  , "-1" , "X", "w", "f", "l", "2", "1", "0"}, // Government publication
                                        {"sysLitF",     "1", "3", "44"  , "-1" , "X", "w", "f", "l", "3", "1", "0"}, // Literary Form of material
                                        {"sysIndx",     "1", "3", "58"  , "-1" , "X", "w", "f", "l", "4", "1", "0"}, // Indexing
                                        
                                        {"sysDesc",     "1", "4",  "3"  , "-1" , "X", "w", "f", "l", "0", "1", "0"}, // Descriptive cataloging form
                                        {"sysIlls",     "1", "4", "15"  , "-1" , "X", "w", "f", "l", "1", "1", "2"}, // String: Illustrations
                                        {""       ,     "1", "4", "15"  , "-1" , "X", "w", "f", "l", "1", "1", "2"}, // String: Illustrations
                                        {""       ,     "1", "4", "15"  , "-1" , "X", "w", "f", "l", "1", "1", "2"}, // String: Illustrations
                                        {""       ,     "1", "4", "15"  , "-1" , "X", "w", "f", "l", "1", "1", "2"}, // String: Illustrations
                                        {"sysFest",     "1", "4", "33"  , "-1" , "X", "w", "f", "l", "2", "1", "0"}, // Festschrift
                                        {"sysDtSt",     "1", "4", "44"  , "-1" , "X", "w", "f", "l", "3", "1", "0"}, // Date type
                                        {"sysDate1",    "4", "4", "58"  , "-1" , "N", "w", "f", "l", "4", "0", "0"}, // Date 1
                                        {"sysDate2",    "4", "4", "71"  , "2"  , "N", "w", "f", "l", "5", "0", "0"}  // Date 2
                                       };

        private int m_nPadding = 4;
        private int m_nCharPadding = 4; // for bug 3514
        
        private int m_nMaxCharWidth = 12; // bug 3514 in the form designer was set to 8...
        
        private int m_nAvgNumWidth = 12; // New for bug# 3527
        
        private int m_nAvgCharWidth = 9; //   8 seemed close, but seems to be used to scroll only (see "AdjustScrollBar")

        private int m_nCurrentFixField = 3;

        private int m_nFixedArrayWidth = 12; // New for bug# 3527
        
        private int m_nFontSize = 10; // New for bug# 2181

        private int m_nCellHeight = 12; // NEw for Bug 3142
        
        private int m_nSelectionStart = -1;
        private int m_nSelectionEnd = -1;

        private int m_nNextVarFieldAdded = -1;
        private int m_nFixedFieldSelectIdx = -1; // allows us to remanber the index of the FixedFieldSelectControlCB (for bug# 2714)
        private int m_nCurrentComboField = -1;

        private float m_fDisplayDPI = 96.0f;
        private bool m_bFixedFieldFocusChanging = true;

        private int m_nPreviousVarFocus = -1;
        private bool m_bHasVarFocusChanged = true; //New for bug# 2568, later set when user tries to select authority window

        private bool m_bDisplayMessages = true;
        private bool m_bDoControlDefaultProc = true;

        private int m_nSearchFoundRow = -1;
        private int m_nSearchFoundStart = -1;
        private int m_nSearchFoundLen = -1;

        private int m_sRememberedField = -1;
        private int m_sRememberedPosition = -1;

        private int m_nPanelMargin = 8; //The space between PanelConst and labels

        private int m_eSelStartCol = -1;

        private int m_eSelEndCol = -1;

        private int m_nMaxConstPanelRows = 3;

        private System.Drawing.Color m_clrMarc8ConversionColor = System.Drawing.Color.Green;
        private string m_sSelectedRecordType = "";
        private string m_sGlimirDisplay = "";	// Bug 3433, save what we are displaying in the Variable panel

        // default settings for fillin record:
        private int m_nMinimumShowLines = 4;
        private int m_nRecordDBType = -1;

        private bool m_bShowAllLines = true;
        private bool m_bCanBeSaved = true;
        // 2013/9/11 - flag controlling how centering works for the Fixed Fields (are cursor ready, then select right or left of that)
        private bool m_bSelectingRight = true;
        private bool m_bInsertMode = true;
    }
}
