namespace AxLABELEDITORLib
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;
    using LABELEDITORLib;

    /// <summary>
    /// The label editor: the managed control behind AxLabelSL4/SL6/SLB/SP1 (the ActiveX LabelSL4/SL6/SLB/SP1
    /// controls do not exist under Mono). Fixed-size fields per label format: the spine (8 characters a
    /// line), the pockets (28 characters a line: call number, author, title), copies, two constants and two
    /// numbers; SL4 and SL6 edit mirrored (right to left) when the user toggles it.
    /// </summary>
    public class LabelEditCtl : UserControl, _DLabelSL4, _DLabelSL6, _DLabelSLB, _DLabelSP1
    {
        public enum Format
        {
            SL4,
            SL6,
            SLB,
            SP1
        }

        public const int SpineWidth = 8;
        public const int PocketWidth = 28;
        public const int SP1MaxSpineChars = 23;

        /// <summary>
        /// One edit field and its limits (lines, characters a line, characters in all: 0 for no limit).
        /// </summary>
        private class Field
        {
            public TextBox Box;
            public Label Caption;
            public int Lines;
            public int Width;
            public int MaxChars;
        }

        private Format m_eFormat;
        private Field m_Spine;
        private Field m_P1Call, m_P1Author, m_P1Title;
        private Field m_P2Call, m_P2Author, m_P2Title;
        private Field m_Const1, m_Const2, m_Numbers1, m_Numbers2;
        private ArrayList m_aFields = new ArrayList();
        private Label m_P1Label, m_P2Label, m_CopiesLabel;
        private NumericUpDown m_Copies;
        private CheckBox m_Mirror;
        private TextBox m_ActiveBox;
        private bool m_bMirrored = false;
        private bool m_bModified = false;
        private bool m_bEdited = false;
        private bool m_bInsertMode = true;
        private bool m_bSetting = false;
        private ArrayList m_aSinks = new ArrayList();

        public LabelEditCtl(Format eFormat)
        {
            m_eFormat = eFormat;
            bool bSL6 = (eFormat == Format.SL6);
            m_Spine = AddField("Spine", bSL6 ? 8 : (eFormat == Format.SP1 ? 3 : 6), SpineWidth, eFormat == Format.SP1 ? SP1MaxSpineChars : 0);
            if (eFormat != Format.SP1)
            {
                m_P1Label = AddCaption("Pocket 1");
                m_P1Call = AddField("Call number", bSL6 ? 2 : 1, PocketWidth, 0);
                m_P1Author = AddField("Author", bSL6 ? 3 : 2, PocketWidth, 0);
                m_P1Title = AddField("Title", bSL6 ? 3 : 2, PocketWidth, 0);
            }
            if (eFormat == Format.SL4 || bSL6)
            {
                m_P2Label = AddCaption("Pocket 2");
                m_P2Call = AddField("Call number", bSL6 ? 2 : 1, PocketWidth, 0);
                m_P2Author = AddField("Author", bSL6 ? 3 : 2, PocketWidth, 0);
                m_P2Title = AddField("Title", bSL6 ? 3 : 2, PocketWidth, 0);
            }
            m_CopiesLabel = AddCaption("Copies");
            m_Copies = new NumericUpDown();
            m_Copies.Minimum = 1;
            m_Copies.Maximum = short.MaxValue;
            m_Copies.ValueChanged += new EventHandler(OnFieldChanged);
            Controls.Add(m_Copies);
            // The spine-only SP1 label is narrow: its constants and numbers fields are too.
            int nConstWidth = (eFormat == Format.SP1) ? 12 : PocketWidth;
            m_Const1 = AddField("Constant 1", 1, nConstWidth, 0);
            m_Numbers1 = AddField("Numbers 1", 1, nConstWidth, 0);
            m_Const2 = AddField("Constant 2", 1, nConstWidth, 0);
            m_Numbers2 = AddField("Numbers 2", 1, nConstWidth, 0);
            if (eFormat == Format.SL4 || bSL6)
            {
                m_Mirror = new CheckBox();
                m_Mirror.Text = "Mirror";
                m_Mirror.AutoSize = true;
                m_Mirror.CheckedChanged += new EventHandler(OnMirrorChanged);
                Controls.Add(m_Mirror);
            }
            SetCtlFont("Courier New", 12);
            ResizeEditCtl();
        }

        /// <summary>
        /// The event sinks connected to the control (ManagedAxHost.ConnectionPointCookie).
        /// </summary>
        internal ArrayList Sinks
        {
            get { return m_aSinks; }
        }

        /// <summary>
        /// The format of the ActiveX control with this CLSID.
        /// </summary>
        public static Format FormatOf(Guid clsid)
        {
            switch (clsid.ToString())
            {
                case "9c3cc270-afd7-4af8-a434-7d3502ca9a0a":
                    return Format.SL6;
                case "f81a9ca2-9be4-4726-b13b-234afa7903df":
                    return Format.SLB;
                case "5fa6c542-2365-41f6-8f11-8f7da01c14ca":
                    return Format.SP1;
                default:
                    return Format.SL4;
            }
        }

        private Label AddCaption(string sText)
        {
            Label caption = new Label();
            caption.Text = sText;
            caption.AutoSize = true;
            Controls.Add(caption);
            return caption;
        }

        private Field AddField(string sCaption, int nLines, int nWidth, int nMaxChars)
        {
            Field field = new Field();
            field.Caption = AddCaption(sCaption);
            field.Lines = nLines;
            field.Width = nWidth;
            field.MaxChars = nMaxChars;
            field.Box = new TextBox();
            field.Box.Multiline = nLines > 1;
            field.Box.AcceptsReturn = nLines > 1;
            field.Box.WordWrap = false;
            field.Box.Tag = field;
            field.Box.TextChanged += new EventHandler(OnFieldChanged);
            field.Box.Enter += new EventHandler(OnFieldEnter);
            field.Box.KeyPress += new KeyPressEventHandler(OnFieldKeyPress);
            Controls.Add(field.Box);
            m_aFields.Add(field);
            return field;
        }

        /// <summary>
        /// The text as the field can hold it: lines longer than the field are broken (at the last space
        /// that fits, else at the width), lines past the last are dropped, and a total limit cuts the rest.
        /// </summary>
        internal static string Fit(string sText, int nLines, int nWidth, int nMaxChars)
        {
            if (sText == null)
            {
                return "";
            }
            ArrayList aLines = new ArrayList();
            foreach (string sSource in sText.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n'))
            {
                string sLine = sSource;
                while (sLine.Length > nWidth)
                {
                    int nCut = sLine.LastIndexOf(' ', nWidth);
                    if (nCut <= 0)
                    {
                        nCut = nWidth;
                    }
                    aLines.Add(sLine.Substring(0, nCut));
                    sLine = sLine.Substring(nCut).TrimStart(' ');
                }
                aLines.Add(sLine);
            }
            StringBuilder sb = new StringBuilder();
            int nChars = 0;
            for (int i = 0; i < aLines.Count && i < nLines; i++)
            {
                string sLine = (string)aLines[i];
                if (nMaxChars > 0 && nChars + sLine.Length > nMaxChars)
                {
                    sLine = sLine.Substring(0, Math.Max(0, nMaxChars - nChars));
                }
                nChars += sLine.Length;
                if (i > 0)
                {
                    sb.Append("\r\n");
                }
                sb.Append(sLine);
            }
            return sb.ToString();
        }

        private string GetField(Field field)
        {
            return field == null ? "" : field.Box.Text;
        }

        private void SetField(Field field, string sText)
        {
            if (field != null)
            {
                m_bSetting = true;
                field.Box.Text = Fit(sText, field.Lines, field.Width, field.MaxChars);
                m_bSetting = false;
            }
        }

        private void OnFieldEnter(object sender, EventArgs e)
        {
            m_ActiveBox = (TextBox)sender;
        }

        /// <summary>
        /// Typing keeps each field within its lines and widths.
        /// </summary>
        private void OnFieldChanged(object sender, EventArgs e)
        {
            if (m_bSetting)
            {
                return;
            }
            TextBox box = sender as TextBox;
            if (box != null)
            {
                Field field = (Field)box.Tag;
                string sFit = Fit(box.Text, field.Lines, field.Width, field.MaxChars);
                if (sFit != box.Text)
                {
                    // The caret goes where the text before it ends once fitted (a typed line break "\n" becomes "\r\n").
                    int nCaret = Fit(box.Text.Substring(0, box.SelectionStart), field.Lines, field.Width, field.MaxChars).Length;
                    m_bSetting = true;
                    box.Text = sFit;
                    box.SelectionStart = Math.Min(nCaret, sFit.Length);
                    m_bSetting = false;
                }
            }
            m_bModified = true;
            m_bEdited = true;
        }

        /// <summary>
        /// Out of insert mode a typed character replaces the one after the caret.
        /// </summary>
        private void OnFieldKeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox box = (TextBox)sender;
            if (!m_bInsertMode && !char.IsControl(e.KeyChar) && box.SelectionLength == 0 && box.SelectionStart < box.TextLength
                && box.Text[box.SelectionStart] != '\r')
            {
                box.SelectionLength = 1;
            }
        }

        private void OnMirrorChanged(object sender, EventArgs e)
        {
            if (m_bSetting)
            {
                return;
            }
            ApplyMirror(m_Mirror.Checked);
            foreach (object sink in m_aSinks.ToArray())
            {
                if (sink is _DLabelSL4Events)
                {
                    ((_DLabelSL4Events)sink).ToggleMirrorEdits();
                }
                else if (sink is _DLabelSL6Events)
                {
                    ((_DLabelSL6Events)sink).ToggleMirrorEdits();
                }
            }
        }

        private void ApplyMirror(bool bMirrored)
        {
            m_bMirrored = bMirrored;
            foreach (Field field in m_aFields)
            {
                field.Box.TextAlign = bMirrored ? HorizontalAlignment.Right : HorizontalAlignment.Left;
                field.Box.RightToLeft = bMirrored ? System.Windows.Forms.RightToLeft.Yes : System.Windows.Forms.RightToLeft.No;
            }
            if (m_Mirror != null && m_Mirror.Checked != bMirrored)
            {
                m_bSetting = true;
                m_Mirror.Checked = bMirrored;
                m_bSetting = false;
            }
        }

        public string GetSpine() { return GetField(m_Spine); }
        public void SetSpine(string lpszSpine) { SetField(m_Spine, lpszSpine); }
        public string GetConstant1() { return GetField(m_Const1); }
        public string GetConstant2() { return GetField(m_Const2); }
        public string GetNumbers1() { return GetField(m_Numbers1); }
        public string GetNumbers2() { return GetField(m_Numbers2); }
        public void SetConstant1(string lpszConstant1) { SetField(m_Const1, lpszConstant1); }
        public void SetConstant2(string lpszConstant2) { SetField(m_Const2, lpszConstant2); }
        public void SetNumbers1(string lpszNumbers1) { SetField(m_Numbers1, lpszNumbers1); }
        public void SetNumbers2(string lpszNumbers2) { SetField(m_Numbers2, lpszNumbers2); }
        public string GetPocket1CallNumber() { return GetField(m_P1Call); }
        public string GetPocket1Author() { return GetField(m_P1Author); }
        public string GetPocket1Title() { return GetField(m_P1Title); }
        public string GetPocket2CallNumber() { return GetField(m_P2Call); }
        public string GetPocket2Author() { return GetField(m_P2Author); }
        public string GetPocket2Title() { return GetField(m_P2Title); }
        public void SetPocket1CallNumber(string lpszPocket1CallNumber) { SetField(m_P1Call, lpszPocket1CallNumber); }
        public void SetPocket1Author(string lpszPocket1Author) { SetField(m_P1Author, lpszPocket1Author); }
        public void SetPocket1Title(string lpszPocket1Title) { SetField(m_P1Title, lpszPocket1Title); }
        public void SetPocket2CallNumber(string lpszPocket2CallNumber) { SetField(m_P2Call, lpszPocket2CallNumber); }
        public void SetPocket2Author(string lpszPocket2Author) { SetField(m_P2Author, lpszPocket2Author); }
        public void SetPocket2Title(string lpszPocket2Title) { SetField(m_P2Title, lpszPocket2Title); }

        public void SetCopies(short shCopies)
        {
            m_bSetting = true;
            m_Copies.Value = Math.Max(m_Copies.Minimum, Math.Min(m_Copies.Maximum, shCopies));
            m_bSetting = false;
        }

        public short GetCopies()
        {
            return (short)m_Copies.Value;
        }

        public void SetMirroredFlag(int bMirroredFlag)
        {
            ApplyMirror(bMirroredFlag != 0);
        }

        public int IsMirrored()
        {
            return m_bMirrored ? 1 : 0;
        }

        public int IsModified() { return m_bModified ? 1 : 0; }
        public void SetModifiedFlag(int bModifiedFlag) { m_bModified = bModifiedFlag != 0; }
        public int IsEdited() { return m_bEdited ? 1 : 0; }
        public void SetEditedFlag(int bEditedFlag) { m_bEdited = bEditedFlag != 0; }
        public void SetInsertMode(int bInsertMode) { m_bInsertMode = bInsertMode != 0; }

        public void OnCopy() { if (m_ActiveBox != null) m_ActiveBox.Copy(); }
        public void OnCut() { if (m_ActiveBox != null) m_ActiveBox.Cut(); }
        public void OnPaste() { if (m_ActiveBox != null) m_ActiveBox.Paste(); }
        public void OnUndo() { if (m_ActiveBox != null) m_ActiveBox.Undo(); }
        public int GetUndoStatus() { return (m_ActiveBox != null && m_ActiveBox.CanUndo) ? 1 : 0; }
        public int GetPasteStatus() { return (m_ActiveBox != null && Clipboard.ContainsText()) ? 1 : 0; }
        public int IsTextSelected() { return (m_ActiveBox != null && m_ActiveBox.SelectionLength > 0) ? 1 : 0; }

        public int IsLabelEmpty()
        {
            foreach (Field field in m_aFields)
            {
                if (field.Box.TextLength > 0)
                {
                    return 0;
                }
            }
            return 1;
        }

        /// <summary>
        /// The font of the edit fields; a font that is not installed gives way to the installed fixed-pitch font.
        /// </summary>
        public void SetCtlFont(string lpszFontName, short shFontSize)
        {
            Font font = new Font(lpszFontName, shFontSize);
            if (font.Name != lpszFontName)
            {
                font = new Font(FontFamily.GenericMonospace, shFontSize);
            }
            foreach (Field field in m_aFields)
            {
                field.Box.Font = font;
            }
        }

        /// <summary>
        /// Lays the fields out for the font and sizes the control (and its host) to fit them.
        /// </summary>
        public void ResizeEditCtl()
        {
            const int nMargin = 8;
            Font font = m_Spine.Box.Font;
            int nCharWidth = Math.Max(1, TextRenderer.MeasureText(new string('X', 10), font).Width / 10);
            int nLineHeight = font.Height;
            int nCaptionHeight = m_Spine.Caption.PreferredHeight;
            int x = nMargin;
            int nBottom = PlaceColumn(x, nMargin, nCharWidth, nLineHeight, nCaptionHeight, null, m_Spine);
            x += m_Spine.Box.Width + nMargin;
            if (m_P1Call != null)
            {
                nBottom = Math.Max(nBottom, PlaceColumn(x, nMargin, nCharWidth, nLineHeight, nCaptionHeight, m_P1Label, m_P1Call, m_P1Author, m_P1Title));
                x += m_P1Call.Box.Width + nMargin;
            }
            if (m_P2Call != null)
            {
                nBottom = Math.Max(nBottom, PlaceColumn(x, nMargin, nCharWidth, nLineHeight, nCaptionHeight, m_P2Label, m_P2Call, m_P2Author, m_P2Title));
                x += m_P2Call.Box.Width + nMargin;
            }
            int nRight = x;
            // Copies, constants and numbers: two rows under the label fields.
            int y = nBottom + nMargin;
            m_CopiesLabel.Location = new Point(nMargin, y);
            m_Copies.Font = font;
            m_Copies.Width = nCharWidth * 6 + 24;
            m_Copies.Location = new Point(nMargin, y + nCaptionHeight);
            int nRowX = nMargin + m_Copies.Width + nMargin;
            int nRowBottom = m_Copies.Bottom;
            Field[] aRow1 = { m_Const1, m_Numbers1 };
            Field[] aRow2 = { m_Const2, m_Numbers2 };
            foreach (Field[] aRow in new Field[][] { aRow1, aRow2 })
            {
                int nX = nRowX;
                foreach (Field field in aRow)
                {
                    int nBoxBottom = PlaceColumn(nX, y, nCharWidth, nLineHeight, nCaptionHeight, null, field);
                    nX += field.Box.Width + nMargin;
                    nRowBottom = Math.Max(nRowBottom, nBoxBottom);
                    nRight = Math.Max(nRight, nX);
                }
                y = nRowBottom + nMargin;
            }
            if (m_Mirror != null)
            {
                m_Mirror.Location = new Point(nMargin, m_Copies.Bottom + nMargin);
                nRowBottom = Math.Max(nRowBottom, m_Mirror.Bottom);
            }
            Size size = new Size(nRight, nRowBottom + nMargin);
            if (Parent != null)
            {
                Parent.ClientSize = size;
            }
            ClientSize = size;
        }

        private int PlaceColumn(int x, int y, int nCharWidth, int nLineHeight, int nCaptionHeight, Label title, params Field[] aFields)
        {
            if (title != null)
            {
                title.Location = new Point(x, y);
                y += nCaptionHeight;
            }
            foreach (Field field in aFields)
            {
                field.Caption.Location = new Point(x, y);
                y += nCaptionHeight;
                field.Box.Location = new Point(x, y);
                field.Box.Size = new Size(field.Width * nCharWidth + 10, field.Lines * nLineHeight + 8);
                y += field.Box.Height + 2;
            }
            return y;
        }
    }
}
