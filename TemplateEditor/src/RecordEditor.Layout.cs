using System;
using System.Drawing;
using System.Windows.Forms;
using MacroEventLib;
using Utility = UtilityLib.Utility;

namespace TemplateEditor
{
	/// <summary>
	/// The editor's row and panel engine: creating, replacing, swapping and removing the variable
	/// field rows, laying out the constant, fixed and variable panels from the layout tables,
	/// the selection highlight, pane activation, the keyboard handler and the event raisers.
	/// </summary>
	public partial class RecordEditor : System.Windows.Forms.Form
	{
		#region state properties

		internal bool FixedActive
		{
			get { return m_bFixedActive; }
			set { m_bFixedActive = value; }
		}

		internal bool ConstActive
		{
			get { return m_bConstActive; }
			set { m_bConstActive = value; }
		}

		internal int CurrentFixField
		{
			get { return m_nCurrentFixField; }
			set { m_nCurrentFixField = value; }
		}

		internal int CurrentConstField
		{
			get { return m_nCurrentConstField; }
			set { m_nCurrentConstField = value; }
		}

		internal bool ContextMenuOpen
		{
			get { return m_bContextMenuOpen; }
			set { m_bContextMenuOpen = value; }
		}

		internal bool DoControlDefaultProc
		{
			get { return m_bDoControlDefaultProc; }
			set { m_bDoControlDefaultProc = value; }
		}

		#endregion

		#region array access

		internal MarcTextBox GetFixedArrayEdit(int nIndex)
		{
			return m_FixedEditArray == null ? null : m_FixedEditArray.Item(nIndex) as MarcTextBox;
		}

		internal MarcTextBox GetArrayItem(int nRow, MarcColumn eCol)
		{
			ControlArray array = null;
			switch (eCol)
			{
				case MarcColumn.Tag: array = m_MarcTagArray; break;
				case MarcColumn.Ind1: array = m_Indicator1Array; break;
				case MarcColumn.Ind2: array = m_Indicator2Array; break;
				case MarcColumn.Field: array = m_MarcTextArray; break;
			}
			return array == null ? null : array.Item(nRow) as MarcTextBox;
		}

		private ControlArray GetColumnArray(Control c)
		{
			foreach (ControlArray array in new ControlArray[] { m_MarcTagArray, m_Indicator1Array, m_Indicator2Array, m_MarcTextArray, m_FixedEditArray, m_ConstEditArray })
				if (array != null && c.Tag is int && array.Item((int)c.Tag) == c)
					return array;
			return null;
		}

		internal void HideFixedFieldCombo()
		{
			m_bSettingComboSelector = true;
			FixedFieldSelect.Hide();
			m_nCurrentComboField = -1;
			m_bSettingComboSelector = false;
		}

		#endregion

		#region rows

		// A row string is the modified flag ('2' added, '1' modified, else unchanged), the tag in
		// three characters, one character per indicator, then the field text.
		internal void InsertFieldInternal(int nIdx, bool bAfter, string sField, bool bReadOnly, int nLinkID)
		{
			InsertFieldInternal(nIdx, bAfter, sField, bReadOnly, false, nLinkID);
		}

		internal void InsertFieldInternal(int nIdx, bool bAfter, string sField, bool bReadOnly, bool bDeweyLink, int nLinkID)
		{
			if (!IsValidArrays)
				return;
			if (nIdx < 0 || nIdx > FieldCount)
				nIdx = FieldCount;
			bool bChangeEvent = ChangeEvent;
			ChangeEvent = false;

			ModMarcBox mod = new ModMarcBox(RightToLeft.No);
			mod.SizeMode = PictureBoxSizeMode.CenterImage;
			MarcTextBox tag = NewRowBox(3, false);
			MarcTextBox ind1 = NewRowBox(1, false);
			MarcTextBox ind2 = NewRowBox(1, false);
			MarcTextBox text = NewRowBox(m_nMaxLength, true);
			m_ModIndicatorArray.Insert(nIdx, mod);
			m_MarcTagArray.Insert(nIdx, tag);
			m_Indicator1Array.Insert(nIdx, ind1);
			m_Indicator2Array.Insert(nIdx, ind2);
			m_MarcTextArray.Insert(nIdx, text);
			FieldCount = m_MarcTextArray.Count;
			if (m_nNextVarFieldAdded < FieldCount)
				m_nNextVarFieldAdded = FieldCount;

			if (nLinkID >= 0 || nLinkID == RETAIN_LINKED_FIELD)
				tag.LinkID = text.LinkID = nLinkID == RETAIN_LINKED_FIELD ? 0 : nLinkID;
			text.DeweyTypeLink = bDeweyLink;
			FillRow(nIdx, sField == null || sField.Length == 0 ? "2" : sField, bReadOnly);
			ChangeEvent = bChangeEvent;
			ResizeControls();
		}

		private MarcTextBox NewRowBox(int nMaxLength, bool bText)
		{
			MarcTextBox box = new MarcTextBox();
			box.HostForm = this;
			box.BorderStyle = BorderStyle.None;
			box.Multiline = bText;
			box.WordWrap = bText;
			box.ScrollBars = RichTextBoxScrollBars.None;
			box.DetectUrls = false;
			box.MaxLength = nMaxLength;
			box.TextLimit = nMaxLength;
			if (m_EditorFont != null)
				box.Font = m_EditorFont;
			box.MarcColorText = m_clrBibText;
			box.MarcColorBackground = m_clrBibBackground;
			box.BackColor = m_clrBibBackground;
			box.ForeColor = m_clrBibText;
			box.ContextMenu = contextMenu1;
			box.Enter += new EventHandler(OnFieldEnter);
			// F1: Mono raises HelpRequested on the focused box only (.NET passes it on to the form's handler)
			box.HelpRequested += new HelpEventHandler(OnHelpRequested);
			box.TextChanged += new EventHandler(OnFieldTextChanged);
			box.MouseDown += new MouseEventHandler(OnFieldMouseDown);
			box.MouseMove += new MouseEventHandler(OnFieldMouseMove);
			if (bText)
				box.ContentsResized += new ContentsResizedEventHandler(OnFieldContentsResized);
			return box;
		}

		private void FillRow(int nRow, string sField, bool bReadOnly)
		{
			ModMarcBox mod = (ModMarcBox)m_ModIndicatorArray.Item(nRow);
			MarcTextBox tag = GetArrayItem(nRow, MarcColumn.Tag);
			MarcTextBox ind1 = GetArrayItem(nRow, MarcColumn.Ind1);
			MarcTextBox ind2 = GetArrayItem(nRow, MarcColumn.Ind2);
			MarcTextBox text = GetArrayItem(nRow, MarcColumn.Field);
			string sPadded = sField.PadRight(6);
			string sTag = sPadded.Substring(1, 3).Trim().ToUpper();
			bool bFixedTag = sTag == "LDR" || sTag == "008";
			SetFieldReadOnly(tag, bReadOnly || bFixedTag);
			SetFieldReadOnly(ind1, bReadOnly || bFixedTag);
			SetFieldReadOnly(ind2, bReadOnly || bFixedTag);
			SetFieldReadOnly(text, bReadOnly);
			tag.Text = sTag;
			ind1.Text = sPadded.Substring(4, 1).Trim();
			ind2.Text = sPadded.Substring(5, 1).Trim();
			string sText = sField.Length > 6 ? sField.Substring(6) : "";
			text.ClearHeadingList();
			text.ControlledHeading = false;
			text.RawHeadingFieldText = "";
			if (sText.IndexOf('\t') != -1)
			{
				SetFieldReadOnly(tag, true);
				SetFieldReadOnly(ind1, true);
				SetFieldReadOnly(ind2, true);
				SetFieldReadOnly(text, !text.DeweyTypeLink);
				text.Text = ParseControlledLinks(text, sText);
				text.RefreshHeadings();
			}
			else
			{
				text.Text = sText;
			}
			if (sField[0] == '2')
				mod.Added = true;
			else
				mod.Modified = sField[0] == '1';
		}

		internal void ReplaceRow(int nRow, string sField)
		{
			if (!IsValidArrays || nRow < 0 || nRow >= FieldCount)
				return;
			bool bChangeEvent = ChangeEvent;
			ChangeEvent = false;
			FillRow(nRow, sField.Length == 0 ? "0" : sField, false);
			ChangeEvent = bChangeEvent;
			ResizeControls();
		}

		internal void RemoveRow(int nRow)
		{
			if (!IsValidArrays || nRow < 0 || nRow >= FieldCount)
				return;
			m_ModIndicatorArray.Remove(nRow);
			m_MarcTagArray.Remove(nRow);
			m_Indicator1Array.Remove(nRow);
			m_Indicator2Array.Remove(nRow);
			m_MarcTextArray.Remove(nRow);
			FieldCount = m_MarcTextArray.Count;
			if (m_nCurrentVarField >= FieldCount)
				m_nCurrentVarField = FieldCount - 1;
			ResizeControls();
		}

		// ReplaceSelectedVar marks each row it reads back with \u0001 (unchanged), \u0002
		// (modified) or \u0003 (added) before the tag; a row without the mark is text pasted in
		// as a new line. The mark becomes the row's modified flag ('0', '1', '2'); an empty row
		// stays empty.
		private void FixUpMod(ref string sRow)
		{
			if (sRow == null || sRow.Length == 0)
				return;
			if (sRow[0] >= '\u0001' && sRow[0] <= '\u0003')
				sRow = ((char)('0' + sRow[0] - 1)).ToString() + sRow.Substring(1);
			else
				sRow = "1" + sRow;
		}

		internal bool SwapFields(int nFirst, int nSecond)
		{
			return SwapFields(nFirst, nSecond, false);
		}

		// Exchanges the contents of two rows (modified marks, read-only state and colours, links
		// and headings go with them); bMoveActive (a field moved by the user from nSecond to nFirst)
		// marks both rows as changed, and the cursor goes with the moved field.
		internal bool SwapFields(int nFirst, int nSecond, bool bMoveActive)
		{
			if (!IsValidArrays || nFirst < 0 || nSecond < 0 || nFirst >= FieldCount || nSecond >= FieldCount)
				return false;
			if (nFirst == nSecond)
				return true;
			MarcTextBox active = bMoveActive && CurrentVarField == nSecond ? GetArrayItem(nSecond, ActiveVarCol) : null;
			int nCaret = active == null ? 0 : active.SelectionStart;
			bool bChangeEvent = ChangeEvent;
			ChangeEvent = false;
			foreach (MarcColumn eCol in new MarcColumn[] { MarcColumn.Tag, MarcColumn.Ind1, MarcColumn.Ind2, MarcColumn.Field })
			{
				MarcTextBox a = GetArrayItem(nFirst, eCol), b = GetArrayItem(nSecond, eCol);
				string sText = a.Text; a.Text = b.Text; b.Text = sText;
				bool bRO = a.ReadOnly; SetFieldReadOnly(a, b.ReadOnly); SetFieldReadOnly(b, bRO);
				Color clrBack = a.MarcColorBackground; a.MarcColorBackground = b.MarcColorBackground; b.MarcColorBackground = clrBack;
				int nLink = a.LinkID; a.LinkID = b.LinkID; b.LinkID = nLink;
				if (eCol == MarcColumn.Field)
				{
					string sRaw = a.RawHeadingFieldText;
					bool bCtrlA = a.ControlledHeading, bCtrlB = b.ControlledHeading;
					a.RawHeadingFieldText = b.RawHeadingFieldText;
					b.RawHeadingFieldText = sRaw;
					HeadingList listA = a.GetHeadingList(), listB = b.GetHeadingList();
					a.ClearHeadingList(); b.ClearHeadingList();
					a.ControlledHeading = bCtrlB; b.ControlledHeading = bCtrlA;
					foreach (HeadingLink h in listB) a.AddHeadingLink(h.Heading, h.Text, m_LinkFont);
					foreach (HeadingLink h in listA) b.AddHeadingLink(h.Heading, h.Text, m_LinkFont);
					a.RefreshHeadings(); b.RefreshHeadings();
				}
			}
			ModMarcBox ma = (ModMarcBox)m_ModIndicatorArray.Item(nFirst), mb = (ModMarcBox)m_ModIndicatorArray.Item(nSecond);
			bool bAddedA = ma.Added, bModA = ma.Modified, bAddedB = mb.Added, bModB = mb.Modified;
			if (bAddedB) ma.Added = true; else ma.Modified = bModB || bMoveActive;
			if (bAddedA) mb.Added = true; else mb.Modified = bModA || bMoveActive;
			ChangeEvent = bChangeEvent;
			ResizeControls();
			if (active != null)
				SetActiveItem(ActiveVarCol, nFirst, nCaret);
			return true;
		}

		// Splits a controlled field's text: each linked subfield's data follows its link between two TABs
		// ("\tARN\tTwain, Mark, ǂd \tARN\t1835-1910."). The links go to the field, one heading for each run of
		// subfields with the same link (the text of those subfields); the text shown is returned.
		internal string ParseControlledLinks(MarcTextBox textBox, string sText)
		{
			textBox.RawHeadingFieldText = sText;
			textBox.ControlledHeading = true;
			textBox.ClearHeadingList();
			System.Text.StringBuilder sbShown = new System.Text.StringBuilder();
			string sHeadingLink = null;
			int nHeadingStart = 0, nHeadingEnd = 0;
			int nPos = 0;
			while (nPos < sText.Length)
			{
				int nTab = sText.IndexOf('\t', nPos);
				int nTab2 = nTab < 0 ? -1 : sText.IndexOf('\t', nTab + 1);
				if (nTab2 < 0)
				{
					sbShown.Append(sText.Substring(nPos).Replace("\t", ""));
					break;
				}
				sbShown.Append(sText, nPos, nTab - nPos);
				string sLink = sText.Substring(nTab + 1, nTab2 - nTab - 1);
				nPos = nTab2 + 1;
				int nEnd = sText.IndexOfAny(new char[] { '\t', g_ucSubfieldDelimiter }, nPos);
				if (nEnd < 0)
					nEnd = sText.Length;
				if (sLink != sHeadingLink)
				{
					if (sHeadingLink != null)
						textBox.AddHeadingLink(sbShown.ToString(nHeadingStart, nHeadingEnd - nHeadingStart).Trim(), sHeadingLink, m_LinkFont);
					sHeadingLink = sLink;
					nHeadingStart = sbShown.Length;
				}
				sbShown.Append(sText, nPos, nEnd - nPos);
				nHeadingEnd = sbShown.Length;
				nPos = nEnd;
			}
			if (sHeadingLink != null)
				textBox.AddHeadingLink(sbShown.ToString(nHeadingStart, nHeadingEnd - nHeadingStart).Trim(), sHeadingLink, m_LinkFont);
			return sbShown.ToString();
		}

		#endregion

		#region layout

		private string GetLayoutLabel(string sKey)
		{
			if (sKey == null || sKey.Length == 0)
				return "";
			string sLabel = m_SystemStringManager.GetString(sKey, m_CI);
			if (string.IsNullOrEmpty(sLabel))
				sLabel = GetMessageString(sKey);
			return string.IsNullOrEmpty(sLabel) ? sKey : sLabel;
		}

		private int MeasureText(string sText)
		{
			return TextRenderer.MeasureText(sText.Length == 0 ? " " : sText, m_EditorFont ?? Font).Width;
		}

		// Builds the constant and fixed panels' labels and boxes from the current layout tables
		// (key, width, row, column, ..., read-only, combo, group), one label and one box per row.
		private void LayoutFixedFields()
		{
			if (m_FixedLabelArray == null || m_FixedEditArray == null || m_ConstLabelArray == null || m_ConstEditArray == null)
				return;
			bool bChangeEvent = ChangeEvent;
			ChangeEvent = false;
			HideFixedFieldCombo();
			m_FixedLabelArray.RemoveAll(true);
			m_FixedEditArray.RemoveAll(true);
			m_ConstLabelArray.RemoveAll(true);
			m_ConstEditArray.RemoveAll(true);
			if (m_EditorFont == null)
				m_EditorFont = Font;
			m_nCellHeight = m_EditorFont.Height + 6;
			m_nAvgCharWidth = Math.Max(MeasureText("0123456789") / 10, 6);
			m_nMaxCharWidth = MeasureText("W");
			if (CurrentConstArrayType != null)
				LayoutTable(CurrentConstArrayType, m_ConstLabelArray, m_ConstEditArray, true);
			if (CurrentRecordArrayType != null)
				LayoutTable(CurrentRecordArrayType, m_FixedLabelArray, m_FixedEditArray, false);
			ChangeEvent = bChangeEvent;
			RefreshColors();
			PositionControls();
		}

		private void LayoutTable(string[,] aTable, ControlArray labels, ControlArray edits, bool bConst)
		{
			int nRowHeight = m_nCellHeight + 2;
			int nTop = bConst ? 2 : m_RecordTypeCombo.Bottom + 4 - nRowHeight;
			MarcTextBox prev = null;
			for (int i = 0; i < aTable.GetLength(0); i++)
			{
				string sKey = aTable[i, m_cnIDX_KEY_STRING];
				int nChars = int.Parse(aTable[i, m_cnIDX_CHAR_WIDTH]);
				int nRow = int.Parse(aTable[i, m_cnIDX_ROW]);
				int nCol = int.Parse(aTable[i, m_cnIDX_COL]);
				int nGroup = bConst ? 0 : int.Parse(aTable[i, m_cnGROUPED_FIELDS_INDEX]);
				bool bContinued = sKey.Length == 0 && nGroup != 0 && prev != null;

				LinkLabel label = new LinkLabel();
				label.AutoSize = true;
				label.LinkBehavior = LinkBehavior.NeverUnderline;
				label.Text = bContinued ? "" : GetLayoutLabel(sKey);
				label.Font = m_EditorFont;
				label.Location = new Point(m_nPanelMargin + nCol * m_nAvgCharWidth, nTop + nRow * nRowHeight + 3);
				label.TabStop = false;
				if (!bConst && sKey.Length > 0)
					label.LinkClicked += new LinkLabelLinkClickedEventHandler(OnFixedLabelClicked);
				labels.Insert(i, label);

				MarcTextBox box = NewRowBox(nChars <= 0 ? m_nMaxLength : nChars, false);
				box.Multiline = false;
				box.BorderStyle = bConst ? BorderStyle.None : BorderStyle.FixedSingle;
				int nWidth = (Math.Max(nChars, 1) + 1) * m_nAvgCharWidth + (bConst ? 0 : 4);
				if (bContinued)
					box.Location = new Point(prev.Right + 1, prev.Top);
				else
					box.Location = new Point(label.Left + (label.Text.Length > 0 ? MeasureText(label.Text) + 2 : 0), nTop + nRow * nRowHeight);
				box.Size = new Size(nWidth, m_nCellHeight);
				SetFieldReadOnly(box, bConst || aTable[i, m_cnIDX_FLD_READ] == "r");
				edits.Insert(i, box);
				prev = box;
			}
		}

		// Sets every row's position and height: the modified mark, tag, indicators and the text,
		// whose height follows its line count; the panels grow to hold them.
		private void ResizeControls()
		{
			if (!IsValidArrays || m_bLayoutSupended)
				return;
			if (m_EditorFont == null)
				m_EditorFont = Font;
			PositionControls(); // the fields panel takes the window's new size first: the rows' width comes from it
			int nCharW = Math.Max(MeasureText("W"), 8);
			int nModW = 14, nTagW = MeasureText("999") + 6, nIndW = nCharW + 4;
			int nTextLeft = nModW + nTagW + 2 * nIndW + 4 * m_nPadding;
			int nTextWidth = Math.Max(ScrollFieldsPanel.ClientSize.Width - nTextLeft - SystemInformation.VerticalScrollBarWidth - 12, 60);
			int nY = 2;
			for (int i = 0; i < FieldCount; i++)
			{
				MarcTextBox text = GetArrayItem(i, MarcColumn.Field);
				text.Width = nTextWidth; // the lines are counted at the row's own width
				int nLines = TextLines(text);
				if (!m_bShowAllLines)
					nLines = Math.Min(nLines, Math.Max(m_nMinimumShowLines, 1));
				text.LineCount = nLines;
				int nHeight = nLines * m_EditorFont.Height + 4;
				m_ModIndicatorArray.Item(i).SetBounds(0, nY, nModW, m_nCellHeight);
				GetArrayItem(i, MarcColumn.Tag).SetBounds(nModW + m_nPadding, nY, nTagW, m_nCellHeight);
				GetArrayItem(i, MarcColumn.Ind1).SetBounds(nModW + nTagW + 2 * m_nPadding, nY, nIndW, m_nCellHeight);
				GetArrayItem(i, MarcColumn.Ind2).SetBounds(nModW + nTagW + nIndW + 3 * m_nPadding, nY, nIndW, m_nCellHeight);
				text.SetBounds(nTextLeft, nY, nTextWidth, Math.Max(nHeight, m_nCellHeight));
				nY += Math.Max(nHeight, m_nCellHeight) + 2;
			}
			VarPanel.Size = new Size(nTextLeft + nTextWidth + 2, nY + 2);
			PositionControls();
			PaintHighLight();
		}

		// Stacks the fixed panel above or below the variable fields (or hides it) as
		// FixedEditorMode says; the constant panel stays on top of the window.
		private void PositionControls()
		{
			if (m_FixedEditArray == null)
				return;
			int nWidth = Math.Max(ClientSize.Width - 2, 100);
			int nConstBottom = 0;
			foreach (Control c in ConstPanel.Controls)
				if (c != ConstSelectPanel)
					nConstBottom = Math.Max(nConstBottom, c.Bottom);
			ConstPanel.SetBounds(1, 1, nWidth, nConstBottom + 4);
			int nFixedBottom = m_RecordTypeCombo.Bottom;
			for (int i = 0; i < m_FixedEditArray.Count; i++)
				nFixedBottom = Math.Max(nFixedBottom, m_FixedEditArray.Item(i).Bottom);
			ScrollFieldsPanel.SetBounds(1, ConstPanel.Bottom + 2, nWidth, Math.Max(ClientSize.Height - ConstPanel.Bottom - 3, 40));
			Point scroll = ScrollFieldsPanel.AutoScrollPosition;
			int nSymbols = attachedSymbol.Visible || deletedMergedSymbol1.Visible ? attachedSymbol.Right + 2 : 0;
			FixedPanel.Width = Math.Max(VarPanel.Width, nWidth - 20);
			FixedPanel.Height = nFixedBottom + 6;
			FixedPanel.Visible = FixedEditorMode != FixedEditorViewTypes.eViewHide;
			if (FixedEditorMode == FixedEditorViewTypes.eViewTop)
			{
				FixedPanel.Location = new Point(nSymbols + scroll.X, 2 + scroll.Y);
				VarPanel.Location = new Point(nSymbols + scroll.X, FixedPanel.Bottom + 4);
			}
			else
			{
				VarPanel.Location = new Point(nSymbols + scroll.X, 2 + scroll.Y);
				FixedPanel.Location = new Point(nSymbols + scroll.X, VarPanel.Bottom + 4);
			}
			int nBottom = FixedPanel.Visible ? Math.Max(FixedPanel.Bottom, VarPanel.Bottom) : VarPanel.Bottom;
			ScrollFieldsPanel.AutoScrollMinSize = new Size(Math.Max(VarPanel.Right, FixedPanel.Right) - scroll.X, nBottom - scroll.Y + 4);
		}

		private void SetArrayColors(ControlArray array, Color clrBibText, Color clrBibBack, Color clrAuthText, Color clrAuthBack, Color clrPanel)
		{
			if (array == null)
				return;
			bool bAuth = m_RecordMediaType == Utility.RecordMediaType.NameAuthority || m_RecordMediaType == Utility.RecordMediaType.SubjectAuthority;
			Color clrText = bAuth ? clrAuthText : clrBibText;
			Color clrBack = bAuth ? clrAuthBack : clrBibBack;
			for (int i = 0; i < array.Count; i++)
			{
				Control c = array.Item(i);
				MarcTextBox box = c as MarcTextBox;
				if (box != null)
				{
					box.MarcColorText = clrText;
					box.MarcColorBackground = box.ReadOnly && array.UseReadOnlyColor && !bAuth ? clrPanel : clrBack;
					if (!box.Selected)
					{
						box.BackColor = box.MarcColorBackground;
						box.ForeColor = clrText;
					}
					box.RefreshHeadings();
				}
				else if (c is LinkLabel)
				{
					((LinkLabel)c).LinkColor = clrText;
					c.BackColor = clrBack;
				}
				else if (c != null)
				{
					c.BackColor = clrBack;
					c.ForeColor = clrText;
				}
			}
		}

		// Frames the active row of the variable fields (or the active fixed/constant box) with
		// the highlight panel behind it.
		private void PaintHighLight()
		{
			if (!IsValidArrays || m_bHideSelectPanels)
				return;
			VarSelectPanel.Visible = FixSelectPanel.Visible = ConstSelectPanel.Visible = false;
			Control active = null;
			Panel select = null;
			if (FixedActive)
			{
				active = m_FixedEditArray.Item(CurrentFixField);
				select = FixSelectPanel;
			}
			else if (ConstActive)
			{
				active = m_ConstEditArray.Item(CurrentConstField);
				select = ConstSelectPanel;
			}
			else if (FieldCount > 0)
			{
				Control tag = GetArrayItem(CurrentVarField, MarcColumn.Tag), text = GetArrayItem(CurrentVarField, MarcColumn.Field);
				if (tag != null && text != null)
				{
					VarSelectPanel.SetBounds(tag.Left - 2, tag.Top - 1, text.Right - tag.Left + 4, text.Height + 2);
					VarSelectPanel.Visible = true;
					VarSelectPanel.SendToBack();
				}
				return;
			}
			if (active != null && select != null)
			{
				select.SetBounds(active.Left - 2, active.Top - 2, active.Width + 4, active.Height + 4);
				select.Visible = true;
				select.SendToBack();
				active.BringToFront();	// Mono restacks the frame only under its last sibling: it covered the box (the Name box of constant data)
			}
		}

		private static int TextLines(MarcTextBox text)
		{
			return text.TextLength == 0 ? 1 : text.GetLineFromCharIndex(text.TextLength - 1) + 1;
		}

		private void ScrollToViewActive()
		{
			Control c = GetActiveControl();
			if (c != null && c.Parent != null)
				ScrollFieldsPanel.ScrollControlIntoView(c);
		}

		#endregion

		#region panes

		private void ActivatePane(bool bFixed, bool bConst)
		{
			ResetActiveArray();
			FixedActive = bFixed;
			ConstActive = bConst;
			if (bFixed)
			{
				m_FixedEditArray.ActiveArray = true;
				MarcTextBox box = GetFixedArrayEdit(CurrentFixField) ?? GetFixedArrayEdit(0);
				if (box != null)
					box.Focus();
			}
			else if (bConst)
			{
				m_ConstEditArray.ActiveArray = true;
				Control box = m_ConstEditArray.Item(CurrentConstField) ?? m_ConstEditArray.Item(0);
				if (box != null)
					box.Focus();
			}
			else
			{
				m_MarcTextArray.ActiveArray = true;
				SetActiveVarCol();
				SetActiveItem(MarcColumn.Field, CurrentVarField, 0, false);
			}
		}

		private void ActivateVarPane() { ActivatePane(false, false); }
		private void ActivateConstPane() { ActivatePane(false, true); }
		private void ActivateFixedPane() { ActivatePane(true, false); }

		#endregion

		#region field control events

		// A box that takes the focus makes its column (or area) the active one.
		private void OnFieldEnter(object sender, EventArgs e)
		{
			MarcTextBox box = sender as MarcTextBox;
			ControlArray array = box == null ? null : GetColumnArray(box);
			if (array == null)
				return;
			ResetActiveArray();
			array.ActiveArray = true;
			FixedActive = array == m_FixedEditArray;
			ConstActive = array == m_ConstEditArray;
			if (FixedActive)
			{
				CurrentFixField = box.CtrlIndex;
				SetFixedFieldSelector(box, true);
				m_nCurrentComboField = FixedFieldSelect.Visible ? box.CtrlIndex : -1;
			}
			else if (ConstActive)
				CurrentConstField = box.CtrlIndex;
			else
				CurrentVarField = box.CtrlIndex;
			SetActiveVarCol();
			// a row that takes the focus (not by Shift extending a selection) leaves no text selected in the others
			if (!FixedActive && !ConstActive && !m_bShiftKeyDown && SelectionStart == SelectionEnd)
				DeselectAll(true, true);
			if (m_bSelectAllAfterNaigate)
			{
				box.SelectAll();
				m_bSelectAllAfterNaigate = false;
			}
			EnterControl(box);
			PaintHighLight();
		}

		// An edit marks the row modified (the fixed fields mark the record's fixed data).
		private void OnFieldTextChanged(object sender, EventArgs e)
		{
			if (!ChangeEvent)
				return;
			MarcTextBox box = sender as MarcTextBox;
			if (box != null && box.Multiline)
				OnFieldContentsResized(box, null); // Mono raises no ContentsResized: the row follows its line count here
			ControlArray array = box == null ? null : GetColumnArray(box);
			if (array == null || array == m_ConstEditArray)
				return;
			if (array == m_FixedEditArray)
			{
				FixedFieldsModified = true;
			}
			else
			{
				ModMarcBox mod = (ModMarcBox)m_ModIndicatorArray.Item(box.CtrlIndex);
				if (mod != null && !mod.Added && !mod.Modified)
					mod.Modified = true;
			}
			SetModified();
		}

		private void OnFieldContentsResized(object sender, ContentsResizedEventArgs e)
		{
			MarcTextBox box = (MarcTextBox)sender;
			if (TextLines(box) != box.LineCount)
				ResizeControls();
		}

		private void OnFieldMouseDown(object sender, MouseEventArgs e)
		{
			MarcTextBox box = (MarcTextBox)sender;
			m_ptMouseDownHome = e.Location;
			m_sRememberedFieldText = box.Text;
			if (!m_bShiftKeyDown && SelectionStart != SelectionEnd)
				DeselectAll(true, true); // a click ends a selection that Shift moves made across the rows
			// a click on a controlled heading follows its link (a search for the authority record)
			if (e.Button == MouseButtons.Left && e.Clicks == 2 && box.ControlledHeading && m_FireLinkEvent != null)
			{
				int nLink = box.CheckForLink(box.GetCharIndexFromPosition(e.Location));
				if (nLink >= 0)
					m_FireLinkEvent(this, new LinkEventArgs(box.GetLinkText(nLink), true));
			}
		}

		private void OnFieldMouseMove(object sender, MouseEventArgs e)
		{
			MarcTextBox box = (MarcTextBox)sender;
			if (box.ToolTipEnable && box.ToolTipTag != null && box.ToolTipTag.Length > 0)
				FieldToolTip.SetToolTip(box, box.ToolTipTag);
			else if (box.ControlledHeading)
			{
				int nLink = box.CheckForLink(box.GetCharIndexFromPosition(e.Location));
				FieldToolTip.SetToolTip(box, nLink >= 0 ? "ARN: " + box.GetLinkText(nLink) : "");
			}
		}

		private void OnFixedLabelClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			int nIndex = (int)((Control)sender).Tag;
			MarcTextBox box = GetFixedArrayEdit(nIndex);
			if (box != null)
				box.Focus();
		}

		#endregion

		#region window activation

		// Mono's MDI emulation sends an MDI child neither WM_NCACTIVATE nor WM_MDIACTIVATE (see
		// WndProc); there the Activated and Deactivate events bring the same news.
		private static readonly bool s_bNoMdiActivateMessages = Type.GetType("Mono.Runtime") != null;

		// Mono scales a form's controls from AutoScaleBaseSize to its font as it first loads (before
		// Load), after the rows were laid out in the font's own pixels: they are laid out again. Its
		// RichTextBox drops the text's colours as its handle is made: the heading links are drawn again.
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			ResizeControls();
			RefreshHeadings();
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			if (s_bNoMdiActivateMessages)
				SetEditorWindowActive(true);
		}

		protected override void OnDeactivate(EventArgs e)
		{
			base.OnDeactivate(e);
			if (s_bNoMdiActivateMessages)
				SetEditorWindowActive(false);
		}

		private void SetEditorWindowActive(bool bActive)
		{
			m_bEditorWndActive = bActive;
			FireWindowActivation(bActive, true);
			if (bActive)
			{
				FireInsertKeyEventBroadcast();
				MarcTextBox textBox = GetActiveControl();
				if (textBox != null)
				{
					textBox.Focus();
					SetInsertMode(textBox, m_bInsertMode);
				}
			}
		}

		#endregion

		#region keyboard and help

		// The editor's keyboard handler (KeyPreview): arrows, Home/End and F6 move between the
		// boxes, rows and panes; Shift extends the selection.
		private void OnKeyDown(object sender, KeyEventArgs keyEvent)
		{
			try
			{
				m_bShiftKeyDown = keyEvent.Shift;
				if (!IsValidArrays || FixedFieldSelect.Focused || m_RecordTypeCombo.Focused)
					return;
				MarcTextBox box = GetActiveControl();
				int nIndex = FixedActive ? CurrentFixField : ConstActive ? CurrentConstField : CurrentVarField;
				switch (keyEvent.KeyCode)
				{
					case Keys.Right:
						if (box != null && !keyEvent.Control)
						{
							NavigateRight(nIndex, keyEvent.Shift, false);
							keyEvent.Handled = true;
						}
						break;
					case Keys.Left:
						if (box != null && !keyEvent.Control)
						{
							NavigateLeft(nIndex, keyEvent.Shift);
							keyEvent.Handled = true;
						}
						break;
					case Keys.Down:
						if (box != null)
						{
							NavigateDown(nIndex, keyEvent.Control, keyEvent.Shift);
							keyEvent.Handled = true;
						}
						break;
					case Keys.Up:
						if (box != null)
						{
							m_bShiftUpPending = keyEvent.Shift;
							NavigateUp(nIndex, keyEvent.Control, keyEvent.Shift);
							keyEvent.Handled = true;
						}
						break;
					case Keys.Home:
						if (keyEvent.Control)
							MoveToHome();
						else
						{
							int nSelEnd = (box == null ? 0 : box.SelectionStart + box.SelectionLength);
							MoveToCellHome();
							// Mono's SelectionStart takes again the length last given by code (a Shift move's Select), not the
							// selection shown: the selection is given whole, none, or with Shift up to where it ended
							if (box != null)
								box.Select(0, keyEvent.Shift ? nSelEnd : 0);
						}
						keyEvent.Handled = true;
						break;
					case Keys.End:
						if (keyEvent.Control)
							MoveToEnd();
						else
						{
							int nSelStart = (box == null ? 0 : box.SelectionStart);
							MoveToCellEnd();
							if (box != null)
								box.Select(keyEvent.Shift ? nSelStart : box.TextLength, keyEvent.Shift ? box.TextLength - nSelStart : 0);
						}
						keyEvent.Handled = true;
						break;
					case Keys.F6:
						if (keyEvent.Shift)
							ActivatePrevPane();
						else
							ActivateNextPane();
						keyEvent.Handled = true;
						break;
				}
			}
			catch (Exception exc)
			{
				ProcessException(exc, "sysOnKeyDown");
			}
		}

		// F1: MARC help for the active field goes to the host as a context menu event.
		internal void OnHelpRequested(object sender, HelpEventArgs hlpevent)
		{
			if (m_ContextMenuEvent != null)
			{
				ContextMenuArgs args = new ContextMenuArgs();
				args.EventType = ContextMenuArgs.ContextMenuEventType.MarcFieldHelpClicked;
				m_ContextMenuEvent(this, args);
			}
			hlpevent.Handled = true;
		}

		#endregion

		#region events to the host

		internal void FireMacroEvent(MacroCookie cookie)
		{
			if (m_FireMacroEvent != null && !m_bMacroRecorderPause)
				m_FireMacroEvent(this, new MacroEventArgs(cookie));
		}

		internal void RecordKeystroke(char ch)
		{
			if (m_MacroDispatcher != null && !m_bMacroRecorderPause && ch >= ' ')
				m_MacroDispatcher.RecordKey(ch);
		}

		// A character inserted by code (a diacritic or special character) is recorded as typed.
		internal void RecordInsertedCharacter(char ch)
		{
			RecordKeystroke(ch);
		}

		private void FireWindowActivation(bool bActive, bool bSetFocus)
		{
			if (m_WindowActivationEvent != null)
				m_WindowActivationEvent(this, new ActivationEventArgs(bActive, bSetFocus));
		}

		private bool m_bInsertKeyEventIgnore;

		private void FireInsertKeyEventIgnore(bool bIgnore)
		{
			m_bInsertKeyEventIgnore = bIgnore;
			if (m_FireInsertKeyEvent != null)
			{
				InsertKeyEventArgs args = new InsertKeyEventArgs();
				args.IgnoreInsertKey = bIgnore;
				m_FireInsertKeyEvent(this, args);
			}
		}

		// Tells the host the active box's insert/overtype state (for the status bar).
		private void FireInsertKeyEventBroadcast()
		{
			if (m_FireInsertKeyEvent != null && !m_bInsertKeyEventIgnore)
			{
				InsertKeyEventArgs args = new InsertKeyEventArgs();
				MarcTextBox box = GetActiveControl();
				args.BroadcastState = box != null ? box.InsertMode : m_bInsertMode;
				m_FireInsertKeyEvent(this, args);
			}
		}

		private void FireRecordTypeChangeEvent(Utility.RecordMediaType eType)
		{
			if (m_RecordTypeChangeEventReceiver != null)
				m_RecordTypeChangeEventReceiver(this, new RecordTypeChangeEventArgs(eType));
		}

		#endregion

		#region small helpers

		private bool CheckForSelectedText()
		{
			MarcTextBox box = GetActiveControl();
			return (box != null && box.SelectionLength > 0) || IsSelectionSet;
		}

		private bool CheckForClipboardText()
		{
			return Clipboard.ContainsText(TextDataFormat.UnicodeText) || Clipboard.ContainsText();
		}

		private void SetModified()
		{
			ModifiedInternal = true;
		}

		// The language code of the record: 008/35-37, shown in the fixed field "Lang".
		private string GetRecordLanguageCode()
		{
			string sLang = "";
			int nIdx = -1;
			if (CurrentRecordArrayType != null && GetFixedFieldIndexByLabel(GetLayoutLabel("sysLang"), ref nIdx, false))
			{
				MarcTextBox box = GetFixedArrayEdit(nIdx);
				if (box != null)
					sLang = box.Text.Trim().ToLower();
			}
			return sLang;
		}

		// The active field's text box (the variable field's text column is taken when another
		// column of the row is active); null in the fixed and constant areas.
		private MarcTextBox GetSubFieldBox()
		{
			if (!IsValidArrays || FixedActive || ConstActive || FieldCount == 0)
				return null;
			if (!m_MarcTextArray.ActiveArray)
				SetActiveItem(MarcColumn.Field, CurrentVarField, 0, false);
			return GetArrayItem(CurrentVarField, MarcColumn.Field);
		}

		// The caret goes just past the next subfield's delimiter and code ("ǂb|").
		public void NextSubField()
		{
			MarcTextBox box = GetSubFieldBox();
			if (box == null)
				return;
			int nFound = box.Text.IndexOf(g_ucSubfieldDelimiter, Math.Min(box.SelectionStart, box.TextLength));
			if (nFound != -1)
				box.Select(Math.Min(nFound + 2, box.TextLength), 0);
		}

		private void PreviousSubField()
		{
			MarcTextBox box = GetSubFieldBox();
			if (box == null || box.SelectionStart < 3)
				return;
			int nFound = box.Text.LastIndexOf(g_ucSubfieldDelimiter, box.SelectionStart - 3);
			if (nFound != -1)
				box.Select(Math.Min(nFound + 2, box.TextLength), 0);
		}

		public bool SetActiveItem(MarcColumn eMarcCol, int nIndex, int nSetCaretIdx)
		{
			return SetActiveItem(eMarcCol, nIndex, nSetCaretIdx, false);
		}

		public bool DeselectAll()
		{
			return DeselectAll(false, true);
		}

		private bool NavigateDownVar(int nIndex)
		{
			return NavigateDownVar(nIndex, false, false);
		}

		/// <summary>Puts the cursor in the fixed field labelled sFieldName (automation).</summary>
		public void SetCursorFixedField(string sFieldName)
		{
			int nIdx = -1;
			if (IsValidArrays && GetFixedFieldIndexByLabel(sFieldName, ref nIdx, false))
			{
				CurrentFixField = nIdx;
				ActivateFixedPane();
				PaintHighLight();
			}
		}

		/// <summary>Changes the bibliographic record type (0 Books ... 7 Visual Materials), as the type list does.</summary>
		public void ChangeRecordType(int nNewType)
		{
			Utility.RecordMediaType eType = (Utility.RecordMediaType)nNewType;
			for (int i = 0; i < m_RecordTypeCombo.Items.Count; i++)
				if (GetRecordTypeEnum(i) == eType)
					m_RecordTypeCombo.SelectedIndex = i;
		}

		#endregion
	}
}
