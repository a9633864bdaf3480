using UtilityLib;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TemplateEditor
{
    /// <summary>
    /// Rich edit field for one record field. WndProc reports deletes, Insert toggles and typed
    /// characters to the host RecordEditor before the base control handles them.
    /// </summary>
    public class MarcTextBox : MarcTextBoxBase
    {
        // this control supports two different types of link
        enum FieldLinkType { NotLinked, ScriptField, RomanField };

        // pointer to parent that knows how to display this control
        private RecordEditor m_HostForm;
        // the number of lines to display in the field
        private int m_nLines;
        // true if the control is selected
        private bool m_bSelected;
        // used byms to prevent recursion in setting the background color
        private bool m_bNoColorChange;
        // true if field is delete for merging
        private bool m_bMarkedForDelete;
        // color and Font for this record.
        private System.Drawing.Color m_clrText;
        private System.Drawing.Color m_clrBackGround;

        // this type holds all controled links for this linkable control.
        private HeadingList m_HeadingList;

        // this string is used to hold the original text of a controled 
        // field so any changes to the text can be captured and compared
        // with the original text.
        private string m_RawHeadingText;

        // true if the control is in searchmode aka there is no limit to the combined LC/SUBJ
        private bool m_bSearchMode;

        // true if the control has defined links.
        private bool m_bCotrolledHeading;

        private bool m_bOSWin9x;

        private bool m_bDeweyTypeLink;

        // used to initialize the tooltiip for heading links only
        private bool m_bEnableToolTip;
        private string m_sToolTipTag;

        // used to initialize the tooltiip for RTL non-printing characters only
        private bool m_bHasRTLControlCodes;

        // I need to set this member so I can tell when people are double clicking on
        // a heading link...
        private int m_nCtrlIndex = -1;
        private int m_nLinkID = -1;

        // true of the scope is for insert and false for overstrike
        private bool m_bInsertMode = true;

        // when chaning the limit on the characters...
        private int m_nTextLimit;
        /// <summary>
        /// Equals int.MaxValue. A MaxLength of exactly this value counts as an unlimited field, so
        /// MarcText does not pad it and CheckNewFieldRightAlign may right-align it.
        /// </summary>
        public const int m_nEditCountNotSet = 2147483647;

        /// <summary>
        /// Left button down and right button up both set this, but left button down clears it again
        /// later in WndProc, so it stays true only after a right button release.
        /// </summary>
        internal bool m_bDeselectingOnly;

        private bool m_bUnlinkedManually;

        #region Windows Messages Used For Editing...

        /// <summary>
        /// Field order and int sizes must match the native structure, since EM_EXGETSEL writes it
        /// through a ref parameter.
        /// </summary>
        public struct CHARRANGE
        {
            public int cpMin;                 //First character of range (0 for start of doc)
            public int cpMax;                 //Last character of range (-1 for end of doc)
        }

        public const int WM_KEYDOWN = 0x0100;
        public const int VK_INSERT = 0x2D; //  INS key
        public const int VK_RIGHT = 39;//  RIGHT ARROW key
        public const int VK_LEFT = 37;//  LEFT ARROW key
        public const int WM_USER = 0x0400;
        public const int WM_LBUTTONDOWN = 0x0201;
        public const int WM_RBUTTONDOWN = 0x0204;
        public const int WM_RBUTTONUP = 0x0205;
        public const int WM_SETFOCUS = 0x0007;
        public const int WM_KILLFOCUS = 0x0008;
        public const int WM_PAINT = 0x000f;
        public const int EM_SETUNDOLIMIT = (WM_USER + 82);
        public const int EM_SETTEXTMODE = (WM_USER + 89);
        public const int EM_GETTEXTEX = (WM_USER + 94);
        public const int EM_GETTEXTLENGTHEX = (WM_USER + 95);
        public const int EM_EXGETSEL = (WM_USER + 52);
        public const int GTL_NUMCHARS = 9;
        public const int GTL_NUMBYTES = 16;
        public const int GTL_PRECISE = 2;
        public const int GT_DEFAULT = 1;
        public const int GT_USECRLF = 1;
        public const int GT_SELECTION = 2;
        public const int GT_RAWTEXT = 4;
        public const int GTL_USECRLF = 1;
        public const int GT_NOHIDDENTEXT = 8;
        public const int TM_MULTILEVELUNDO = 8;
        public const int CP_UNICODE = 1200;
        public const int EN_ALIGNRTL = 0x0711;
        public const int WM_COMMAND = 0x0111;
        public const int WM_IME_STARTCOMPOSITION = 0x010d;
        public const int WM_IME_ENDCOMPOSITION = 0x010e;

        public const int MAX_TAB_STOPS = 32;
        public const int PFA_LEFT = 1;
        public const int PFA_RIGHT = 2;
        public const int PFA_CENTER = 3;
        public const int PFM_ALIGNMENT = 0x0008;
        public const int EM_SETPARAFORMAT = 0x0400 + 71;

        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        public static extern int SendMessage(System.IntPtr hWnd,int Msg, int wParam, int lParam);

        /// <summary>
        /// The same SendMessage entry point, declared with a ref CHARRANGE so the control can fill
        /// the struct in place.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        public static extern int GetSelectionLength(System.IntPtr hWnd, int Msg, int wParam, ref CHARRANGE lParam);
        #endregion

        public MarcTextBox()
        {
            // Starts empty, not null, so RawHeadingFieldText returns a string before any heading
            // is loaded.
            m_RawHeadingText = "";
            // tells the control when it is clicked to raise both
            // click and double click events.
            SetStyle( ControlStyles.StandardClick, true);
            SetStyle(ControlStyles.StandardDoubleClick, true);
        }

        protected override void Dispose(bool disposing)
        {
            // Headings are cleared only on explicit disposal, not on the finalizer path.
            if (disposing)
                ClearHeadingList();

            base.Dispose(disposing);
        }

        #region AddKey(char ch) DeleteKey() and Backspace()

        public void AddKey(char ch)
        {
            // 0x102 is WM_CHAR. SendMessage runs synchronously through this control's WndProc, so
            // the character is macro-recorded and checked for right alignment like a typed one.
            SendToWndProc(0x102, ch);
        }
        public void DeleteKey()
        {
            // Goes through WndProc, which sets the host's IgnorFieldChange and sends the host a
            // delete event before the base control deletes.
            SendToWndProc(WM_KEYDOWN, (int)Keys.Delete);
        }
        public void BackSpace()
        {
            SendToWndProc(WM_KEYDOWN, (int)Keys.Back);
            SendToWndProc(0x102, (int)Keys.Back);
        }
        // user32 SendMessage does nothing under Mono: the message goes straight to this control's
        // window procedure, as SendMessage does for a window of the calling thread.
        private void SendToWndProc(int nMsg, int wParam)
        {
            Message message = Message.Create(this.Handle, nMsg, (System.IntPtr)wParam, System.IntPtr.Zero);
            WndProc(ref message);
        }
        #endregion // AddKey() DeleteKey and BackSpace()

        #region tooltips...

        public int LinkID
        {
            get
            {
                return m_nLinkID;
            }
            set
            {
                m_nLinkID = value;
            }
        }

        public bool UnlinkedManually
        {
            get
            {
                return m_bUnlinkedManually;
            }
            set
            {
                m_bUnlinkedManually = value;
            }
        }

        public int CtrlIndex
        {
            get
            {
                return m_nCtrlIndex;
            }
            set
            {
                m_nCtrlIndex = value;
            }
        }

        public bool ToolTipEnable
        {
            get
            {
                return m_bEnableToolTip;
            }
            set
            {
                m_bEnableToolTip = value;
            }

        }

        public string ToolTipTag
        {
            get
            {
                return m_sToolTipTag;
            }
            set
            {
                m_sToolTipTag = value;
            }
        }

        public bool HasRTLControlCodes
        {
            get
            {
                return m_bHasRTLControlCodes;
            }
            set
            {
                m_bHasRTLControlCodes = value;
            }
        }


        public bool OSWin9x
        {
            get
            {
                return m_bOSWin9x;
            }
            set
            {
                m_bOSWin9x = value;
            }
        }
        #endregion // tooltips...

        #region Public methods and properties.
        // this function returns the length of the text in the control.
        public int GetLength()
        {
            return Text.Length;
        }


        public int TextLimit
        {
            get
            {
                return m_nTextLimit;
            }
            set
            {
                m_nTextLimit = value;
            }
        }

        // gets or sets the contents of the control but pads the end of the 
        // text if the control has a fixed length.
        public string MarcText
        {
            // Pads fixed-length text with spaces up to the limit. Limits 4 and 2 are lowered by
            // one while padding, and MaxLength is then restored. Example: limit 4 and "ab" give
            // "ab " (3 chars), and limit 8 gives "ab" plus six spaces.
            get
            {
                string sText = "";
				int nMaxChars = MaxLength;

				sText = Text;
				// if the mod txt is zero this is a no limit edit and we
				// don't want to pad it with spaces.
				// must adjust for control feild values that will not
				// have a set length.
				if (MaxLength == 4)
				{ 
					MaxLength = 3;
				}
				else if (MaxLength == 2)	//fixed field
				{ 
					MaxLength = 1;
				}
				// Text already at or over the limit is returned as is and is never truncated.
				if (sText.Length < MaxLength && MaxLength < m_nEditCountNotSet)	// pad text with spaces to fill fixed fields.
				{	// do not pad controlfield?
					sText = sText.PadRight(MaxLength, ' ');
				}
                // Restores the real limit, because leaving 3 or 1 would shorten what the user can
                // type.
                MaxLength = nMaxChars;
				return sText;
			}

			set
			{
                Text = value;
			}
        }
        public bool SearchMode
        {
            // return true if the control is displaying non-limited text aka
            // the code is not combined with a code from a limited field group.
            //
            get
            {
                return m_bSearchMode;
            }

            set
            {
                m_bSearchMode = value;
            }
        }

        public bool ControlledHeading
        {
            get
            {
                return m_bCotrolledHeading;
            }
            set
            {
                // if the control is a controlled field and the new setting is to
                // change it to a non-controlled field we need to decolorize the
                // text. to ready it for new entry.
                if (m_bCotrolledHeading == true && value == false)
                {
                    // Only a true-to-false change recolors. All text is reset to MarcColorText and
                    // the caret returns to its old position with the selection collapsed, so any
                    // earlier selection length is lost.
                    int nStart = SelectionStart;
                  
                    // reset the colors on the controlled field text
                    BackColor = MarcColorBackground;
                    ForeColor = MarcColorText;
                    SelectionStart = 0;
                    SelectionLength = TextLength;
                    SelectionColor = ForeColor;

                    SelectionStart = nStart;
                    SelectionLength = 0;
                }

                m_bCotrolledHeading = value;
           }
        }


        public bool DeweyTypeLink
        {
            get
            {
                return m_bDeweyTypeLink;
            }
            set
            {
                m_bDeweyTypeLink = value;
            }
        }

        // returns the list of links associated with the field.
        public HeadingList GetHeadingList()
        {
            // create a new heading list object and load the items into it
            // this allows us to be called for creating a sorted list and delete happy.
            HeadingList HL = new HeadingList(this, this.Font, m_clrText);
            HeadingLink NewLink;

            // if the original list had more than zero items then add the links and the
            // head text to the new list.
            if (m_HeadingList != null && m_HeadingList.Count > 0)
            {
                foreach (HeadingLink HLink in m_HeadingList)
                {
                    // New HeadingLink objects are built so the caller can sort or delete from the
                    // copy without touching m_HeadingList. The copy uses m_clrText as its link
                    // color and is empty, never null, when there are no links.
                    NewLink = new HeadingLink(HLink.Heading, HLink.Text);
                    HL.Add(NewLink);
                }
            }
            return (HL);
        }

        // given an index find the heading text associated with it.
        public int CheckForLink(int nIdx)
        {
            // -1 means no link at nIdx. It is also returned when the field is not controlled or
            // has no list.
            int nRC = -1;
            if (m_bCotrolledHeading && m_HeadingList != null)
                nRC = m_HeadingList.CheckForLink(nIdx);
            return nRC;

        }

        public void ClearHeadingList()
        {
            // if we have an heading list object then delete all the 
            // entries in the object and then delete the object itself.
            if (m_HeadingList != null)
            {
                // must delete objects in reverse order since delete removes the object for the collecton...
                for (int i = m_HeadingList.Count - 1; i >= 0; i--)
                {
                    m_HeadingList.Item(i);  
                    m_HeadingList.RemoveAt(i);
                }
                m_HeadingList.Clear();
            }
        }
        public string GetLinkText(int nIdx)
         /*************************************************************
         * Inputs: int nIdx pos of the current caret position.
         * Globals:
         * Summary: return an heading text associated with the current character
         *		index passed in.  
         * Returns: String.
         *************************************************************/
        {
            // given an characer positon, return the heading text for
            // a control field.
            string sLinkText = "";

            // Stays empty when the field is not controlled or no links were added.
            if (m_bCotrolledHeading && m_HeadingList != null)
               sLinkText = m_HeadingList.GetLinkText(nIdx);

            return sLinkText;
        }

        // to be safe, I need to delete the head text in the heading list and then 
        // realign the new head text and resize the link based on the new head text
        public void RefreshHeadings()
        {
            // Dewey-type links are never re-initialized here.
            if (m_bCotrolledHeading && m_HeadingList != null && !m_bDeweyTypeLink)
                m_HeadingList.Initialize();
        }

        // this function adds links to a heading list for a given control field.
        public void AddHeadingLink(string sHeadingText, string sLinkText, Font linkFont)
        {
            // Does nothing unless ControlledHeading is already true, so set that first.
            if (m_bCotrolledHeading)
            {
                // if we don't already have a heading link list, create it.
                if (m_HeadingList == null)
                {
                    // create a label to get the default link color and create the list.
                    // when we remove the link color, we will still the fonts...
                    LinkLabel LLabel = new LinkLabel();
                    // Font and color are fixed when the list is first created, so linkFont on
                    // later calls is ignored.
                    m_HeadingList = new HeadingList(this, linkFont, LLabel.LinkColor);
                }
                // if the link text isn't zero length an the list object is ready, add the link to the
                // list.
                if (sLinkText != null && sLinkText.Length > 0 && m_HeadingList != null)
                {
                    // Null or empty link text still creates the list but adds no entry.
                    HeadingLink HL = new HeadingLink(sHeadingText, sLinkText);
                    m_HeadingList.Add(HL);
                }
            }
        }

        internal string RawHeadingFieldText
        {
            get
            {
                return m_RawHeadingText;
            }
            set
            {
                m_RawHeadingText = value;
            }
        }

        public bool InsertMode
        {   // the control will remain in the given insert mode and if
            // the user reverts to the wrong insert mode we need to 
            // gracefully get back to the control specification.
            get
            {
                return m_bInsertMode;
            }
            set
            {
                // m_bInsertMode is not set here. A synthetic Insert keydown lets WndProc toggle it
                // and notify the host. The request is dropped when the control lacks focus or has
                // no host form, because WndProc then skips the toggle.
                if (value != m_bInsertMode && this.Focused)
                    SendToWndProc(WM_KEYDOWN, VK_INSERT);
            }
        }

        public void KeyRight()
        {   // this is called by correct control links
            // Synthetic arrow keys are sent only while focused; otherwise the caret stays put.
            if (this.Focused)
                SendToWndProc(WM_KEYDOWN, VK_RIGHT);
        }

        public void KeyLeft()
        {   // this is called by correct control links
            if (this.Focused)
                SendToWndProc(WM_KEYDOWN, VK_LEFT);
        }

        public Color MarcColorText
        {
            // this property value are used to reset the color if
            // it is set to black when it loses focus.
            get
            {
                return m_clrText;
            }
            set
            {
                m_clrText = value;
            }
        }

        public Color MarcColorBackground
        {
            get
            {
                return m_clrBackGround;
            }
            set
            {
                m_clrBackGround = value;
            }
        }

        public bool MarkedForDelete
        {
            get
            {
                return m_bMarkedForDelete;
            }
            set
            {
                m_bMarkedForDelete = value;
            }
        }

        public int LineCount
        {
            get
            {
                return m_nLines;
            }
            set
            {
                m_nLines = value;
            }
        }
        public void SetSelection(int nStartIdx, int nSelLength)
        {
        // this method is used to set the selected text before coloring
            if (nStartIdx < 0)
                nStartIdx = 0;

            if (nSelLength > Text.Length)
                nSelLength = Text.Length;

        // select next character in the text
            Select(nStartIdx, nSelLength);
        }
        // Mono's RichTextBox.Find returns where the text was found without selecting it, which
        // .NET does: the find commands rely on the selection, so it is made here.
        public new int Find(string str, int start, RichTextBoxFinds options)
        {
            return SelectFound(base.Find(str, start, options), str);
        }

        public new int Find(string str, int start, int end, RichTextBoxFinds options)
        {
            return SelectFound(base.Find(str, start, end, options), str);
        }

        private int SelectFound(int nFound, string str)
        {
            if (nFound != -1 && (SelectionStart != nFound || SelectionLength != str.Length))
                Select(nFound, str.Length);
            return nFound;
        }

        // used by record editor to replace char lit ids with real ids...
        public override void ReplaceSelected(string sReplace)
        {
            int nStart = SelectionStart;
            if (nStart < 0) nStart = 0;
            // A selection running past the end removes only up to the end. Example: with text
            // length 10, start 8 and length 5, 2 characters are removed.
            int nTmpEnd = nStart + SelectionLength;
            int nLen = SelectionLength;
            // if the length of the selected text exceeds the length of the 
            // text, adjust the length of text to remove.
            if (nTmpEnd > Text.Length)
                nLen = Text.Length - nStart;
            
            // remove the text from the selected text
            Text = Text.Remove(nStart, nLen);

            // apply the editor font at the insertion point...
            SelectionStart = nStart;
            // m_HostForm must be set before this is called.
            SelectionFont = m_HostForm.m_EditorFont;

            Text = Text.Insert(nStart, sReplace);
        }

        public override int SelectionLength
        {
            get
            {
                // 0 when only a caret is shown (EM_EXGETSEL through user32 reads 0 under Mono).
                int len = base.SelectionLength;

                return len;
            }
        }
        public bool Selected
        {
        // the control is selected...
            get
            {
                return m_bSelected;
            }
            set
            {
                // Headings are refreshed only on a selected-to-unselected change, not when an
                // unselect is repeated.
                bool bPrevSelection = m_bSelected;
                
                m_bSelected = value;
                
                // NoColorChange reads true only while these colors are applied.
                m_bNoColorChange = true;
                if ( m_bSelected)
                {
                // change the selection to highlighted.
                    BackColor = SystemColors.Highlight;
                    ForeColor = SystemColors.HighlightText;
                    // Collapses any text selection to a caret at the start.
                    Select(0, 0);
                }
                else
                {
                // click to change colors to non selected colors.
                    BackColor = MarcColorBackground;
                    ForeColor = MarcColorText;
                    if (bPrevSelection)
                        RefreshHeadings();
                }
                m_bNoColorChange = false;
            }
        }
        internal RecordEditor HostForm
        {
        // let the edit control know who the host form is
            set
            {
                m_HostForm = value;
            }
        }
        public override string Text
        {
            get
            {
                return  base.Text;
            }
            set
            {   // forward call to base class.
                base.Text = value;
                // Windows' rich edit control empties its undo buffer when the text is set by code;
                // Mono's keeps the earlier edits, which Undo would then take back from the new text.
                ClearUndo();
            }
        }

        // this method lets the inherited control access the original Text 
        // property
        internal string GetBaseText()
        {
            return base.Text;
        }
        internal bool NoColorChange
        {
            get
            {
                return m_bNoColorChange;
            }
            set
            {
                m_bNoColorChange = value;
            }
        }
        #endregion // public methods and properties.

        #region private processing methods...
        public override string InsertChar(int nOffset, char chIns, long lALA)
        // code assumes character has been selected for replacing
        // call edit event procesing
        {
            string sNewText;
            // The base inserts first. The character is recorded only afterwards, and only while
            // the host is recording a macro.
            sNewText = base.InsertChar(nOffset, chIns, lALA);
            if (m_HostForm != null && m_HostForm.MacroRecording)
                m_HostForm.RecordInsertedCharacter(chIns);
            return sNewText;
        }
        internal void CheckNewFieldRightAlign(char ch)
        {
        // new fields need to have the text set to rightalign
        // immediatly if the first character is RTL

            string sTemp;

            sTemp = "";
            sTemp += ch;
            // Applies only to unlimited-length fields when the host has right-to-left reading on.
            // A NUL character is ignored. m_HostForm must be non-null.
            if (ch != 0 && m_HostForm.RightToLeftReading && this.MaxLength == m_nEditCountNotSet)
            {
            // get the current char and see if the first char is RTL, if we have an RTL
            // char set the control to right align and put the cursor at the end of the text.
                if (Utility.DisplayRightToLeft(Utility.GetScripts(sTemp,true)) || Utility.IsRTLFormatCode(ch))
                {
                    RightToLeft = RightToLeft.Yes;
                    // Moving the caret to the end lets typing continue after the character just
                    // entered.
                    SelectionStart = (int)TextLength;
                }
            }
        }
        // This overrides the edit where we implement insert/replacement..
        protected override void WndProc(ref Message message)
        {
            // WParam holds the virtual key for WM_KEYDOWN and the character code for WM_CHAR.
            long nKey = (long)message.WParam;
            bool bFirstChar = false;
            char chFirstChar = '\0';
            bool bFlagBackSpace = false;

            // we need to signal the host form when to ignore
            // backspaces sent to the control because the MDackspace charcter
            // indicates that a character is being deleted.


            // for some reason the sender was null, which prevents us from accessing
            // the parent host...
            if (m_HostForm == null)
            {
                // Without a host form, no key handling, macro recording or right-alignment check
                // takes place.
                base.WndProc(ref message);
                return;
            }

            if (message.Msg == WM_LBUTTONDOWN || message.Msg == WM_RBUTTONUP )
                m_bDeselectingOnly = true;

            // check to see if a backspace is being sent.
            if ( message.Msg == WM_KEYDOWN && nKey == (long)Keys.Back)
            {   // ignore messages we are sending.
                // The host is told before the base control deletes. IgnorFieldChange stays true
                // until base.WndProc has returned.
                m_HostForm.IgnorFieldChange = true;
                bFlagBackSpace = true;
                m_HostForm.SendBackSpaceKeyEvent();
            }

            // check for a forward delete message
            if (message.Msg == WM_KEYDOWN && nKey == (long)Keys.Delete)
            {            // ignore messages we are sending.
                // Delete shares the backspace flag so that the same reset runs after processing.
                m_HostForm.IgnorFieldChange = true;
                bFlagBackSpace = true;
                m_HostForm.SendDeleteKeyEvent();
            }

            // don't allow the insert key to change into another key...
            if (message.Msg == WM_KEYDOWN && nKey == (long)Keys.Insert)
            {
                // The mode flips before the base control sees the key, and the base still receives
                // the Insert keydown.
                m_bInsertMode = !m_bInsertMode;
                m_HostForm.SendInsertToggleEvent(m_bInsertMode);

                // toggle the insert/overstrike limiter.
                if (m_bInsertMode)
                {
                    // Only limits of 10 or less change: overstrike raises the limit by one and
                    // insert lowers it back. Example: 3 becomes 4 in overstrike and 3 again in
                    // insert. m_nTextLimit follows MaxLength in both modes.
                    if (MaxLength <= 10)
                        MaxLength--;
                    m_nTextLimit = MaxLength;
                }
                else
                {
                    if (MaxLength <= 10)
                        MaxLength++;
                    m_nTextLimit = MaxLength;
                }

            }
            else if (message.Msg == 0x102)   // WM_CHAR
            {
            // if we are recording the users keystrokes, "write" the keystrokes to the 
            // macro object.
                if (m_HostForm.MacroRecording)
                {
                    // The keystroke is recorded before the control inserts it.
                    chFirstChar = (char)(int)message.WParam;
                    m_HostForm.RecordKeystroke(chFirstChar);
                }
                // so prior to adding any data to the field, if the field is empty
                // we need to capture the first char that is added.
                if (Text.Length == 0)
                {
                    // This is checked before the base inserts the character, so only the first
                    // character typed into an empty field triggers the right-alignment check.
                    chFirstChar = (char)(int)message.WParam;
                    bFirstChar = true;
                }

            }

            // look for context menu messages
            if ( message.Msg == WM_RBUTTONDOWN )
                m_HostForm.ContextMenuOpen = true;

            if (message.Msg == WM_LBUTTONDOWN)
            {
                m_HostForm.ContextMenuOpen = false;
                m_bDeselectingOnly = false;
                m_HostForm.DoControlDefaultProc = true;
            }

            // the following two messages handle the window losing and
            // gaining focus while the context menu is open.
            if (message.Msg == 8 && m_HostForm.ContextMenuOpen)
            {
                // 8 is WM_KILLFOCUS.
                m_HostForm.ContextMenuOpen = false;
            }

            // 7 is WM_SETFOCUS. Regaining focus while the menu was open also clears
            // DoControlDefaultProc.
            if (message.Msg == 7 && m_HostForm.ContextMenuOpen)
            {
                m_HostForm.DoControlDefaultProc = false;
                m_HostForm.ContextMenuOpen = false;
            }

            // When the control was resized, upon updateing the data it doesn't lose
            // focus and the following pass through call doesn't take place as desired.
            // so, we need to test if we want to callthe current message as normal.
            if (m_HostForm.DoControlDefaultProc)
            {
                base.WndProc(ref message);
                // since we are not ignoring any mesages at the moment, we 
                // need to make sure the negation of this property is true
                if(m_HostForm != null)
                    m_HostForm.DoControlDefaultProc = true;
            }
            else
                base.WndProc(ref message);

            // Cleared only after base processing, and only for Backspace or Delete.
            if (bFlagBackSpace)
                m_HostForm.IgnorFieldChange = false;

            // check to see if a new fields text needs to be right aligned not just who's span was
            // created correctly.
            if ( bFirstChar )
                CheckNewFieldRightAlign(chFirstChar);
            return;
        }   // WndProc
        #endregion // private processing methods...
    }
}
