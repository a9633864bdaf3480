using System;
using System.Drawing;
using System.Windows.Forms;

namespace UtilityLib
{
    /// <summary>
    /// Summary description for ALACharacterSelection.
    /// </summary>
    public class ALACharacterSelection : Form
    {
        /// <summary>
        /// Private members
        /// </summary>
        private int m_nCharacterNameIndex; // current selection index for character name combo
        private int m_nLanguageIndex;      // current selection index for language combo
        private int m_nNewCaretPosition;   // where the insertion caret should go after a character insert
        private MarcTextBoxBase m_TargetTextBox;  // the text box we are going to insert to, passed in
        private ComboBox m_TargetCombo;           // the combo box we are going to insert to, passed in
        private ToolStripComboBox m_TargetTSCombo;           // the combo box we are going to insert to, passed in
        private bool m_bUsingComboTarget;  // whether we are using M_TargetCombo
        private bool m_bUsingTSComboTarget;  // whether we are using M_TargetTSCombo
        private string m_sInsertedCharacters = "";  // the characters inserted.
        private int m_nInsertedCharacters = 0;  // number of characters inserted.
        private Form m_ParentForm;  // we always need a parent point for our center positioning on show
        private int m_nInsertionPoint = 0;      // insertion point, if passed in it is used for the first insert only
        private bool m_bUseInsertionPassedIn = false;   // means an insertion point is passed in
        private System.Windows.Forms.Panel panel1;
        private Button IDHELP;
        private Button IDCANCEL;
        private Button InsertClose;
        private Button Insert;
        private ComboBox ALACharacterName;
        private ComboBox Language;
        private Label LABELALACharacterName;
        private Label LABELLanguage;

        /// <summary>
        ///    Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        private string m_sExePath;
        private AxALAPickCtrlLib.AxALAPickCtrl axALAPickCtrlRel;
        ProfileSettings m_ProfileSettings;

        /// <summary>
        ///  This is the basic constructor, used primarily for debugging. Normally we will depend
        ///  on one of the other constructors with more parameters and characteristics.
        /// </summary>
        public ALACharacterSelection()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            int nWidth = this.axALAPickCtrlRel.Width;
            int nHeight = this.axALAPickCtrlRel.Height;
        }

        /// <summary>
        /// The constructor we use when inserting to a MARC text box
        /// </summary>
        /// <param name="sExePath"></param>
        /// <param name="textBox"></param>
        /// <param name="parent"></param>
        public ALACharacterSelection(string sExePath,
                                     MarcTextBoxBase textBox,
                                     Form parent,
                                     ProfileSettings profileSettings)
        {
            m_sExePath = sExePath;
            m_ParentForm = parent;
            // With no passed insertion point, the text box target starts from its own
            // SelectionStart.
            m_TargetTextBox = textBox;
            m_bUsingComboTarget = false;
            m_ProfileSettings = profileSettings;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// The constructor for using a combo box as a target, with explicit insert position.
        /// </summary>
        /// <param name="sExePath"></param>
        /// <param name="combo"></param>
        /// <param name="nStartInsertionPoint"></param>
        /// <param name="parent"></param>
        public ALACharacterSelection(string sExePath,
                                     ComboBox combo,
                                     int nStartInsertionPoint, 
                                     Form parent,
                                     ProfileSettings profileSettings)
        {
            m_sExePath = sExePath;
            m_ParentForm = parent;
            m_TargetCombo = combo;
            // A ComboBox target starts from the passed insertion point on the first insert only.
            m_bUsingComboTarget = true;
            m_nInsertionPoint = nStartInsertionPoint;
            m_bUseInsertionPassedIn = true;
            m_ProfileSettings = profileSettings;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// The constructor for using a ToolStripComboBox as a target, with explicit insert position.
        /// </summary>
        /// <param name="sExePath"></param>
        /// <param name="tsCombo"></param>
        /// <param name="nStartInsertionPoint"></param>
        /// <param name="parent"></param>
        public ALACharacterSelection(string sExePath,
                                     ToolStripComboBox tsCombo,
                                     int nStartInsertionPoint,
                                     Form parent,
                                     ProfileSettings profileSettings)
        {
            m_sExePath = sExePath;
            m_ParentForm = parent;
            m_TargetTSCombo = tsCombo;
            m_bUsingComboTarget = false;
            // A ToolStripComboBox target starts from the passed insertion point on the first
            // insert only.
            m_bUsingTSComboTarget = true;
            m_nInsertionPoint = nStartInsertionPoint;
            m_bUseInsertionPassedIn = true;
            m_ProfileSettings = profileSettings;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// The constructor for when we want to select a character without an executable path
        /// being passed to the picker control.
        /// </summary>
        /// <param name="textBox"></param>
        /// <param name="parent"></param>
        public ALACharacterSelection(MarcTextBoxBase textBox,
                                     Form parent,
                                     ProfileSettings profileSettings)
        {
            m_sExePath = null;
            m_ParentForm = parent;
            m_TargetTextBox = textBox;
            m_bUsingComboTarget = false;
            m_ProfileSettings = profileSettings;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// The constructor we use when inserting to a combo box, without an executable path.
        /// </summary>
        /// <param name="combo"></param>
        /// <param name="nStartInsertionPoint"></param>
        /// <param name="parent"></param>
        public ALACharacterSelection(ComboBox combo,
                                     int nStartInsertionPoint,
                                     Form parent,
                                     ProfileSettings profileSettings)
        {
            m_sExePath = null;
            m_ParentForm = parent;
            m_TargetCombo = combo;
            m_bUsingComboTarget = true;
            m_nInsertionPoint = nStartInsertionPoint;
            m_bUseInsertionPassedIn = true;
            m_ProfileSettings = profileSettings;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// The constructor we use when inserting to a ToolStripComboBox, without an executable path.
        /// </summary>
        /// <param name="combo"></param>
        /// <param name="nStartInsertionPoint"></param>
        /// <param name="parent"></param>
        public ALACharacterSelection(ToolStripComboBox combo,
                                     int nStartInsertionPoint,
                                     Form parent,
                                     ProfileSettings profileSettings)
        {
            m_sExePath = null;
            m_ParentForm = parent;
            m_TargetTSCombo = combo;
            m_bUsingComboTarget = false;
            m_bUsingTSComboTarget = true;
            m_nInsertionPoint = nStartInsertionPoint;
            m_bUseInsertionPassedIn = true;
            m_ProfileSettings = profileSettings;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Returns a string copy of the current selection index for characters, used for settings save/restore
        /// </summary>
        public string CharacterNameIndexAsString
        {
            get
            {
                return m_nCharacterNameIndex.ToString();
            }
            set
            {
                // A null, non-numeric or overflowing string all leave the index at 0. For example,
                // "12" gives 12 and "abc" gives 0.
                m_nCharacterNameIndex = 0;
                if (value != null)
                {
                    try
                    {
                        m_nCharacterNameIndex = int.Parse(value);
                    }
                    catch
                    {
                        m_nCharacterNameIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Returns a copy of the current selection index for characters, used for settings save/restore
        /// </summary>
        public int CharacterNameIndex
        {
            get
            {
                return m_nCharacterNameIndex;
            }
            set
            {
                m_nCharacterNameIndex = value;
            }
        }

        /// <summary>
        /// Returns a string copy of the current selection index for language, used for settings save/restore
        /// </summary>
        public string LanguageIndexAsString
        {
            get
            {
                return m_nLanguageIndex.ToString();
            }
            set
            {
                // A null, non-numeric or overflowing string all leave the index at 0. For example,
                // "7" gives 7 and "x" gives 0.
                m_nLanguageIndex = 0;
                if (value != null)
                {
                    try
                    {
                        {
                            m_nLanguageIndex = int.Parse(value);
                        }
                    }
                    catch
                    {
                        m_nLanguageIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Returns a copy of the current selection index for language, used for settings save/restore
        /// </summary>
        public int LanguageIndex
        {
            get
            {
                return m_nLanguageIndex;
            }
            set
            {
                m_nLanguageIndex = value;
            }
        }

        /// <summary>
        /// Return the number of characters that were inserted into target. For reporting to the calling
        /// function, where maybe it will want to reposition the caret, etc.
        /// </summary>
        public int InsertedCharacters
        {
            get
            {
                return m_nInsertedCharacters;
            }
        }

        /// <summary>
        /// Return the characters that were inserted into target. For reporting to the calling
        /// function.
        /// </summary>
        public string ListOfInsertedCharacters
        {
            get
            {
                return m_sInsertedCharacters;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ALACharacterSelection));
            ALACharacterName = new System.Windows.Forms.ComboBox();
            Language = new System.Windows.Forms.ComboBox();
            LABELALACharacterName = new System.Windows.Forms.Label();
            LABELLanguage = new System.Windows.Forms.Label();
            panel1 = new System.Windows.Forms.Panel();
            InsertClose = new System.Windows.Forms.Button();
            IDHELP = new System.Windows.Forms.Button();
            IDCANCEL = new System.Windows.Forms.Button();
            Insert = new System.Windows.Forms.Button();
            axALAPickCtrlRel = new AxALAPickCtrlLib.AxALAPickCtrl();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)axALAPickCtrlRel).BeginInit();
            SuspendLayout();
            // 
            // ALACharacterName
            // 
            resources.ApplyResources(ALACharacterName, "ALACharacterName");
            ALACharacterName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            ALACharacterName.Name = "ALACharacterName";
            ALACharacterName.SelectedIndexChanged += OnCharacterNameChanged;
            // 
            // Language
            // 
            resources.ApplyResources(Language, "Language");
            Language.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            Language.Name = "Language";
            Language.SelectedIndexChanged += OnLanguageChanged;
            // 
            // LABELALACharacterName
            // 
            resources.ApplyResources(LABELALACharacterName, "LABELALACharacterName");
            LABELALACharacterName.Name = "LABELALACharacterName";
            // 
            // LABELLanguage
            // 
            resources.ApplyResources(LABELLanguage, "LABELLanguage");
            LABELLanguage.Name = "LABELLanguage";
            // 
            // panel1
            // 
            panel1.Controls.Add(InsertClose);
            panel1.Controls.Add(IDHELP);
            panel1.Controls.Add(IDCANCEL);
            panel1.Controls.Add(Insert);
            resources.ApplyResources(panel1, "panel1");
            panel1.Name = "panel1";
            // 
            // InsertClose
            // 
            resources.ApplyResources(InsertClose, "InsertClose");
            InsertClose.Name = "InsertClose";
            InsertClose.Click += OnInsertClose;
            // 
            // IDHELP
            // 
            resources.ApplyResources(IDHELP, "IDHELP");
            IDHELP.Name = "IDHELP";
            IDHELP.Click += IDHELP_Click;
            // 
            // IDCANCEL
            // 
            resources.ApplyResources(IDCANCEL, "IDCANCEL");
            IDCANCEL.DialogResult = System.Windows.Forms.DialogResult.OK;
            IDCANCEL.Name = "IDCANCEL";
            IDCANCEL.Click += OnClose;
            // 
            // Insert
            // 
            resources.ApplyResources(Insert, "Insert");
            Insert.Name = "Insert";
            Insert.Click += OnInsert;
            // 
            // axALAPickCtrlRel
            // 
            resources.ApplyResources(axALAPickCtrlRel, "axALAPickCtrlRel");
            axALAPickCtrlRel.Name = "axALAPickCtrlRel";
            axALAPickCtrlRel.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axALAPickCtrlRel.OcxState")));
            axALAPickCtrlRel.EnumALAChars += OnALAChar;
            axALAPickCtrlRel.SelectionChanged += OnCtrlSelection;
            axALAPickCtrlRel.EnumLanguageTypes += OnLanguageType;
            axALAPickCtrlRel.SelectionMade += OnSelectionMade;
            axALAPickCtrlRel.ControlReady += OnControlReady;
            // 
            // ALACharacterSelection
            // 
            AcceptButton = InsertClose;
            resources.ApplyResources(this, "$this");
            CancelButton = IDCANCEL;
            Controls.Add(axALAPickCtrlRel);
            Controls.Add(panel1);
            Controls.Add(LABELLanguage);
            Controls.Add(LABELALACharacterName);
            Controls.Add(Language);
            Controls.Add(ALACharacterName);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ALACharacterSelection";
            ShowInTaskbar = false;
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            Tag = "ALACharacterSelection";
            Closing += ALACharacterSelection_Closing;
            HelpRequested += ALACharacterSelection_HelpRequested;
            Load += ALACharacterSelection_Load;
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)axALAPickCtrlRel).EndInit();
            ResumeLayout(false);

        }

        #endregion

        /// <summary>
        ///     This function processes the arrow keys if the ALA control has focus when an arrow
        ///     key is typed (normally this should always be true). If not true we let the default
        ///     handler take care of it.
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        protected override bool ProcessDialogKey(Keys key)
        {
            bool bRetVal = true;
            if (axALAPickCtrlRel.HasFocus() > 0)
            {
                switch (key)
                {
                    case Keys.Up:
                    case Keys.Down:
                    case Keys.Left:
                    case Keys.Right:
                    case Keys.Home:
                    case Keys.End:
                        axALAPickCtrlRel.ChangeCharSelection((int)key);
                        // Returning false leaves the key unhandled at dialog level, so the default
                        // arrow and Home/End focus navigation does not run; the picker moves its
                        // own selection instead.
                        bRetVal = false;
                        break;

                    default:
                        bRetVal = base.ProcessDialogKey(key);
                        break;
                }
            }
            else
            {
                bRetVal = base.ProcessDialogKey(key);
            }
            return bRetVal;
        }

        private void OnClose(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Centers this form on its parent form, so that the two center points are the same. This can even result in a place
        /// where part of the form is off the screen, if the size or location of the parent form causes this as well.
        /// It is still better to center on the parent than not, as this approach is maintained in Windows forms as well.
        /// </summary>
        private void CenterOnParent()
        {
            int x = m_ParentForm.DesktopLocation.X;
            int y = m_ParentForm.DesktopLocation.Y;
            // The position comes from the parent's client size and this form's size. For example,
            // a client area of 800x600 and a form of 300x200 give (250, 200). A negative result is
            // clamped to 0 on each axis.
            x = (m_ParentForm.ClientSize.Width - Width) / 2;
            if (x < 0)
            {
                x = 0;  // goes to far left, take back to 0
            }
            y = (m_ParentForm.ClientSize.Height - Height) / 2;
            if (y < 0)
            {
                y = 0;   // goes too far with top, take back to 0
            }
            Location = new Point(x, y);
        }

        private void OnInsertClose(object sender, EventArgs e)
        {
            // The stored name index picks the character, so it must already match the combo and
            // the picker.
            long lSelection = axALAPickCtrlRel.GetSelectedChar(m_nCharacterNameIndex);
            long lUnicode = ALAChars.GetUnicodeFromALAFont(lSelection);
            this.InsertCharacter((char)lUnicode, lSelection);
            // Close raises Closing, which writes the current selections to the profile.
            this.Close();
        }

        private void OnInsert(object sender, EventArgs e)
        {
            long lSelection = axALAPickCtrlRel.GetSelectedChar(m_nCharacterNameIndex);
            long lUnicode = ALAChars.GetUnicodeFromALAFont(lSelection);
            this.InsertCharacter((char)lUnicode, lSelection);
        }

        /// <summary>
        /// Called when the language combo box selection changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLanguageChanged(object sender, EventArgs e)
        {
            m_nLanguageIndex = Language.SelectedIndex;
            axALAPickCtrlRel.SetLanguageSelection(m_nLanguageIndex);
        }

        /// <summary>
        /// Called when the character name combo box selection changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCharacterNameChanged(object sender, EventArgs e)
        {
            m_nCharacterNameIndex = ALACharacterName.SelectedIndex;
            axALAPickCtrlRel.SetCharacterSelection(m_nCharacterNameIndex);
        }

        /// <summary>
        /// Inserts the character into the current target.
        /// </summary>
        /// <param name="chNew"></param>
        /// <param name="lALA"> is the ALA character ID of the new char being inserted </param>
        private void InsertCharacter(char chNew, long lALA)
        {
            // The char is appended even when no target is set, while the count only rises on a
            // real insert. So ListOfInsertedCharacters can be longer than InsertedCharacters.
            m_sInsertedCharacters = m_sInsertedCharacters + chNew.ToString();
            // The ComboBox flag is tested first, and the MARC text box is used only when neither
            // combo flag is set.
            if (m_bUsingComboTarget) // for combo box, used for search criteria in find box, etc.
            {
                if (m_TargetCombo != null)
                {
                    // get the insertion position. A passed in position is used once, clamped to the text
                    if (m_bUseInsertionPassedIn == false)
                    {
                        m_nInsertionPoint = m_TargetCombo.SelectionStart;   // get it at the time of the action.
                    }
                    else
                    {
                        // Clearing the flag here means later inserts read SelectionStart from the
                        // combo at the time of the action.
                        m_bUseInsertionPassedIn = false;    // just use once!
                        m_nInsertionPoint = Math.Min(m_nInsertionPoint, m_TargetCombo.Text.Length);
                        m_nInsertionPoint = Math.Max(m_nInsertionPoint, 0);
                    }
                    string sTemp = null;
                    sTemp = sTemp + chNew.ToString(); // convert the Unicode character to a string and insert that.
                    // Assigning Text resets the selection, so the caret is set again below, after
                    // Select() has given the combo focus.
                    m_TargetCombo.Text = m_TargetCombo.Text.Insert(m_nInsertionPoint, sTemp); // this should result in the caret being placed after the insertion point
                    m_nNewCaretPosition = m_nInsertionPoint + 1;        // always goes after the char just entered
                    m_nInsertedCharacters++;
                    m_TargetCombo.Select();  // this is necessary!
                    m_TargetCombo.SelectionStart = m_nInsertionPoint + 1;
                }
            }
            else if (m_bUsingTSComboTarget) // for combo box, used for search criteria in find box, etc.
            {
                if (m_TargetTSCombo != null)
                {
                    // get the insertion position. A passed in position is used once, clamped to the text
                    if (m_bUseInsertionPassedIn == false)
                    {
                        m_nInsertionPoint = m_TargetTSCombo.SelectionStart;   // get it at the time of the action.
                    }
                    else
                    {
                        // Clearing the flag here means later inserts read SelectionStart from the
                        // combo at the time of the action.
                        m_bUseInsertionPassedIn = false;    // just use once!
                        m_nInsertionPoint = Math.Min(m_nInsertionPoint, m_TargetTSCombo.Text.Length);
                        m_nInsertionPoint = Math.Max(m_nInsertionPoint, 0);
                    }
                    string sTemp = null;
                    sTemp = sTemp + chNew.ToString(); // convert the Unicode character to a string and insert that.
                    // Assigning Text resets the selection, so the caret is set again below, after
                    // Select() has given the combo focus.
                    m_TargetTSCombo.Text = m_TargetTSCombo.Text.Insert(m_nInsertionPoint, sTemp); // this should result in the caret being placed after the insertion point
                    m_nNewCaretPosition = m_nInsertionPoint + 1;        // always goes after the char just entered
                    m_nInsertedCharacters++;
                    m_TargetTSCombo.Select();  // this is necessary!
                    m_TargetTSCombo.SelectionStart = m_nInsertionPoint + 1;
                }
            }
            else if (m_TargetTextBox != null) // for MARC text box, used for record editing
            {
                // After the first insert the caret is forced back to just past the previous
                // insert, so a run of picks lands in sequence whatever the box's own
                // SelectionStart is then. For example, a first insert at 5 puts the next one at 6,
                // then 7.
                if (m_nInsertedCharacters > 0) // after 1st iteration, the selection start should already be set to where we want it
                {
                    m_TargetTextBox.SelectionStart = m_nNewCaretPosition; // this is critical for multiple char entry
                    m_nInsertionPoint = m_TargetTextBox.SelectionStart;
                }
                else // first insert, so just assume what is there is correct.
                {
                    m_nInsertionPoint = m_TargetTextBox.SelectionStart;
                }
                // Clamped to 0..Text.Length so InsertChar always gets a position inside the
                // current text.
                if (m_nInsertionPoint < 0)
                {
                    m_nInsertionPoint = 0;
                }
                if (m_nInsertionPoint > m_TargetTextBox.Text.Length)
                {
                    m_nInsertionPoint = m_TargetTextBox.Text.Length;
                }
                m_TargetTextBox.InsertChar(m_nInsertionPoint, chNew, lALA); // this also handles the tag and indicator logic
                m_nInsertedCharacters++;
                m_nNewCaretPosition = m_nInsertionPoint + 1; // for the next round, if on
            }
        }

        private void OnALAChar(object sender, AxALAPickCtrlLib._DALAPickCtrlEvents_EnumALACharsEvent e)
        {
            String sTemp = e.charNameEntry;
            // Names are appended in the order the control enumerates them, so a combo index is the
            // same index the control expects in SetCharacterSelection.
            ALACharacterName.Items.Add(sTemp);
            ALACharacterName.SelectedIndex = 0;
        }

        private void OnLanguageType(object sender, AxALAPickCtrlLib._DALAPickCtrlEvents_EnumLanguageTypesEvent e)
        {
            String sTemp = e.sLang;
            // Languages are appended in enumeration order, so a combo index maps directly to
            // SetLanguageSelection.
            Language.Items.Add(sTemp);
        }

        private void OnCtrlSelection(object sender, AxALAPickCtrlLib._DALAPickCtrlEvents_SelectionChangedEvent e)
        {
            // Keeps the name combo, and through OnCharacterNameChanged the stored index, in step
            // with the picker's own selection.
            ALACharacterName.SelectedIndex = e.nIndex;
        }

        private void OnSelectionMade(object sender, AxALAPickCtrlLib._DALAPickCtrlEvents_SelectionMadeEvent e)
        {
            long lSelection = axALAPickCtrlRel.GetSelectedChar(m_nCharacterNameIndex);
            long lUnicode = 0;
            // A selection value of 32 is resolved through the character name index instead of
            // through the font mapping used for every other value.
            if (lSelection == 32L)
            {
                lUnicode = ALAChars.GetUnicode(m_nCharacterNameIndex);
            }
            else
            {
                lUnicode = ALAChars.GetUnicodeFromALAFont(lSelection);
            }
            InsertCharacter((char)lUnicode, lSelection);
        }

        /// <summary>
        /// Resets the character name and language selections to their initial state and passes
        /// the executable path to the ALA control.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnControlReady(object sender, AxALAPickCtrlLib._DALAPickCtrlEvents_ControlReadyEvent e)
        {
            m_nCharacterNameIndex = 0;      // initial character Name to send to ALA control, first in list
            ALACharacterName.SelectedIndex = m_nCharacterNameIndex;
            m_nLanguageIndex = 0;      // initial language to send to ALA control, first in list
            Language.SelectedIndex = m_nLanguageIndex;
            axALAPickCtrlRel.SetCharacterSelection(m_nCharacterNameIndex);
            // The path may be null when one of the constructors without an executable path was
            // used.
            axALAPickCtrlRel.SetExePath(m_sExePath);
        }

        /// <summary>
        /// Called when context help was clicked, as from the question mark in the title bar. We want to load the help file and
        /// show a topic based on the tag we have set into this form.
        /// </summary>
        private void ALACharacterSelection_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // The help topic key is the form's Tag, set to "ALACharacterSelection" in
            // InitializeComponent.
            ClientHelp.ShowContextHelp(this, Tag.ToString());
            // Marking the event handled stops the help request from reaching the parent.
            hlpevent.Handled = true;
        }

        /// <summary>
        /// Called when the standard Help button is clicked. We have chosen to display contextual help for this dialog but
        /// you could choose to display general help if desired
        /// </summary>
        private void IDHELP_Click(object sender, EventArgs e)
        {
            ClientHelp.ShowContextHelp(this, Tag.ToString());
        }

        /// <summary>
        /// Called just befor the <see cref="Form"/> is displayed.
        /// </summary>
        private void ALACharacterSelection_Load(object sender, EventArgs e)
        {
            // Both branches overwrite the index fields, so values set through the index properties
            // before the form loads do not reach the picker.
            if (m_ProfileSettings != null)
            {
                m_nCharacterNameIndex = Convert.ToInt32(m_ProfileSettings.GetSetting("ALAEntry", "SelectedCharacterIndex"));
                m_nLanguageIndex = Convert.ToInt32(m_ProfileSettings.GetSetting("ALAEntry", "SelectedLanguageIndex"));
                // Only the character index is capped, to Count - 1. For example, with 50
                // characters a saved 57 becomes 49.
                if (m_nCharacterNameIndex >= ALAChars.Count)
                {
                    m_nCharacterNameIndex = (int)ALAChars.Count - 1;
                }
                // Setting SelectedIndex raises OnCharacterNameChanged only when the index actually
                // changes. The explicit control calls below also cover the case where it does not.
                ALACharacterName.SelectedIndex = m_nCharacterNameIndex;
                Language.SelectedIndex = m_nLanguageIndex;
            }
            else
            {
                ALACharacterName.SelectedIndex = 0;
                m_nCharacterNameIndex = 0;
                m_nLanguageIndex = 0;
                Language.SelectedIndex = 0;
            }
            axALAPickCtrlRel.SetCharacterSelection(m_nCharacterNameIndex);
            axALAPickCtrlRel.SetLanguageSelection(m_nLanguageIndex);
            // The size must be applied before centering, since the centering uses the new Width.
            // For example, a form width of 400 and a control width of 300 place the control at x =
            // 50.
            axALAPickCtrlRel.Size = new Size(axALAPickCtrlRel.CtrlWidth, axALAPickCtrlRel.CtrlHeight);
            axALAPickCtrlRel.Location = new Point((this.Width / 2) - (axALAPickCtrlRel.Width / 2), axALAPickCtrlRel.Location.Y);
        }

        /// <summary>
        /// Called when the form is closing, saves the current selections.
        /// </summary>
        private void ALACharacterSelection_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_ProfileSettings != null)
            {
                // The section and key names must match those read in ALACharacterSelection_Load,
                // or the saved indexes are never restored.
                m_ProfileSettings.SaveSetting("ALAEntry", "SelectedCharacterIndex", m_nCharacterNameIndex.ToString());
                m_ProfileSettings.SaveSetting("ALAEntry", "SelectedLanguageIndex", m_nLanguageIndex.ToString());
            }
        }
    }
}
