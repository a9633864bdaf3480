/*
 * Declares the enums the record editor uses: transliteration kinds, MARC grid columns, where the
 * fixed-field editor is shown, the label index of each fixed field for each record format, and
 * save targets. It also holds the form's event handlers for the fixed-field combo selector,
 * context-menu commands, Arabic and Persian transliteration, and insertion of Unicode directional
 * control characters. The combo handlers share a set of flags: m_bIgnorFieldChange,
 * m_bSettingComboSelector, m_bMovingComboSelector, m_bComboUpDnArrow, m_bComboContentModified and
 * m_bSetCurrentEditorFieldDone. They also share m_nCurrentComboField, an index into
 * m_FixedEditArray. FixedFieldSelect_KeyDown sets these flags before the combo's text changes, and
 * the TextChanged handler and the navigation methods read them to decide whether to copy text or
 * move focus.
 */
using System;
using System.Data.Common;
using System.ComponentModel;
using System.Web;
using System.Web.Services;
using System.Windows.Forms;
using System.Xml;
using ArabicTrans = TemplateEditor.zalteza.ArabicTransliteraterService;
using NetSpell.SpellChecker;
using MacroEventLib;
using DataLib;
using UtilityLib;

namespace TemplateEditor
{
	/// <summary>
	/// Summary description for RecordEditor.
	/// </summary>
	public partial class RecordEditor : System.Windows.Forms.Form
	{
		/// <summary>
		/// A public static field, so every RecordEditor instance reads the same delimiter, and a
		/// change made through any one of them is seen by all.
		/// </summary>
		public static char g_ucSubfieldDelimiter = '\u01C2'; // this is U+01C2

		/// <summary>
		/// Undefined (-1) is kept apart from None (0), so "not yet decided" can be told from "no
		/// transliteration".
		/// </summary>
		public enum TransliterationType 
		{
			Undefined = -1,
			None = 0,
			Arabic = 1,
			Persian = 2
		}

		/// <summary>
		/// Values follow the left-to-right order of the grid's columns: tag, first indicator,
		/// second indicator, then field content.
		/// </summary>
		public enum MarcColumn
		{
			NotSet = -1,
			Tag = 0,
			Ind1 = 1,
			Ind2 = 2,
			Field = 3
		}

		public enum FixedEditorViewTypes
		{
			eViewUnknown = -1,
			eViewTop = 0,
			eViewBottom = 1,
			eViewHide = 2
		}

		/// <summary>
		/// Each RecordFixed...Type enum starts at eLabelUnknown = -1 as a sentinel. The values here
		/// are not contiguous: 21 jumps to 25 and 29 jumps to 33. Code that sizes or indexes arrays
		/// by these values must not assume dense numbering.
		/// </summary>
		public enum RecordFixedBooksType
		{
			eLabelUnknown = -1,
			eLabelVELTARIX = 0,
			eLabelHolding = 1,
			eLabelLocked = 2,
			eLabelSlot = 3,
			eLabelExpires = 4,
			eLabelSubmitted = 5,
			eLabelRecstat = 6,
			eLabelEntered = 7,
			eLabelReplaced = 8,
			eLabelType = 9,
			eLabelELvl = 10,
			eLabelSrce = 11,
			eLabelAudn = 12,
			eLabelCtrl = 13,
			eLabelLang = 14,
			eLabelBLvl = 15,
			eLabelForm = 16,
			eLabelConf = 17,
			eLabelBiog = 18,
			eLabelMRec = 19,
			eLabelCtry = 20,
			eLabelCont = 21,
			eLabelGPub = 25,
			eLabelLitF = 26,
			eLabelIndx = 27,
			eLabelDesc = 28,
			eLabelIlls = 29,
			eLabelFest = 33,
			eLabelDtSt = 34,
			eLabelDate1 = 35,
			eLabelDate2 = 36
		}

		/// <summary>
		/// This format's numbering diverges from the books layout from eLabelGPub on, so the same
		/// label name maps to different numbers in different enums.
		/// </summary>
		public enum RecordFixedComputerFilesType
		{
			eLabelUnknown = -1,
			eLabelVELTARIX = 0,
			eLabelHolding = 1,
			eLabelLocked = 2,
			eLabelSlot = 3,
			eLabelExpires = 4,
			eLabelSubmitted = 5,
			eLabelRecstat = 6,
			eLabelEntered = 7,
			eLabelReplaced = 8,
			eLabelType = 9,
			eLabelELvl = 10,
			eLabelSrce = 11,
			eLabelAudn = 12,
			eLabelCtrl = 13,
			eLabelLang = 14,
			eLabelBLvl = 15,
			eLabelForm = 16,
			eLabelGPub = 17,
			eLabelMRec = 18,
			eLabelCtry = 19,
			eLabelDesc = 20,
			eLabelFile = 21,
			eLabelDtSt = 22,
			eLabelDate1 = 23,
			eLabelDate2 = 24
		}

		public enum RecordFixedSerialsType
		{
			eLabelUnknown = -1,
			eLabelVELTARIX = 0,
			eLabelHolding = 1,
			eLabelLocked = 2,
			eLabelSlot = 3,
			eLabelExpires = 4,
			eLabelSubmitted = 5,
			eLabelRecstat = 6,
			eLabelEntered = 7,
			eLabelReplaced = 8,
			eLabelType = 9,
			eLabelELvl = 10,
			eLabelSrce = 11,
			eLabelGPub = 12,
			eLabelCtrl = 13,
			eLabelLang = 14,
			eLabelBLvl = 15,
			eLabelForm = 16,
			eLabelConf = 17,
			eLabelFreq = 18,
			eLabelMRec = 19,
			eLabelCtry = 20,
			eLabelSL = 21,
			eLabelOrig = 22,
			eLabelEntW = 23,
			eLabelRegl = 24,
			eLabelAlph = 25,
			eLabelDesc = 26,
			eLabelSrTp = 27,
			eLabelCont = 28,
			eLabelDtSt = 31,
			eLabelDate1 = 32,
			eLabelDate2 = 33
		}

		/// <summary>
		/// Every member name and value here is identical to RecordFixedScoresType. Values 19 to 23
		/// and 31 are absent.
		/// </summary>
		public enum RecordFixedSoundRecordingsType
		{
			eLabelUnknown = -1,
			eLabelVELTARIX = 0,
			eLabelHolding = 1,
			eLabelLocked = 2,
			eLabelSlot = 3,
			eLabelExpires = 4,
			eLabelSubmitted = 5,
			eLabelRecstat = 6,
			eLabelEntered = 7,
			eLabelReplaced = 8,
			eLabelType = 9,
			eLabelELvl = 10,
			eLabelSrce = 11,
			eLabelAudn = 12,
			eLabelCtrl = 13,
			eLabelLang = 14,
			eLabelBLvl = 15,
			eLabelForm = 16,
			eLabelComp = 17,
			eLabelAccM = 18,
			eLabelMRec = 24,
			eLabelCtry = 25,
			eLabelPart = 26,
			eLabelTrAr = 27,
			eLabelDesc = 28,
			eLabelFMus = 29,
			eLabelLTxt = 30,
			eLabelDtSt = 32,
			eLabelDate1 = 33,
			eLabelDate2 = 34
		}

		public enum RecordFixedVisualMaterialsType
		{
			eLabelUnknown = -1,
			eLabelVELTARIX = 0,
			eLabelHolding = 1,
			eLabelLocked = 2,
			eLabelSlot = 3,
			eLabelExpires = 4,
			eLabelSubmitted = 5,
			eLabelRecstat = 6,
			eLabelEntered = 7,
			eLabelReplaced = 8,
			eLabelType = 9,
			eLabelELvl = 10,
			eLabelSrce = 11,
			eLabelAudn = 12,
			eLabelCtrl = 13,
			eLabelLang = 14,
			eLabelBLvl = 15,
			eLabelForm = 16,
			eLabelGPub = 17,
			eLabelTime = 18,
			eLabelMRec = 21,
			eLabelCtry = 22,
			eLabelDesc = 23,
			eLabelTMat = 24,
			eLabelTech = 25,
			eLabelDtSt = 26,
			eLabelDate1 = 27,
			eLabelDate2 = 28

		}

		public enum RecordFixedMixedMaterialsType
		{
			eLabelUnknown = -1,
			eLabelVELTARIX = 0,
			eLabelHolding = 1,
			eLabelLocked = 2,
			eLabelSlot = 3,
			eLabelExpires = 4,
			eLabelSubmitted = 5,
			eLabelRecstat = 6,
			eLabelEntered = 7,
			eLabelReplaced = 8,
			eLabelType = 9,
			eLabelELvl = 10,
			eLabelSrce = 11,
			eLabelCtrl = 12,
			eLabelLang = 13,
			eLabelBLvl = 14,
			eLabelForm = 15,
			eLabelMRec = 16,
			eLabelCtry = 17,
			eLabelDesc = 18,
			eLabelDtSt = 19,
			eLabelDate1 = 20,
			eLabelDate2 = 21
		}

		public enum RecordFixedScoresType
		{
			eLabelUnknown = -1,
			eLabelVELTARIX = 0,
			eLabelHolding = 1,
			eLabelLocked = 2,
			eLabelSlot = 3,
			eLabelExpires = 4,
			eLabelSubmitted = 5,
			eLabelRecstat = 6,
			eLabelEntered = 7,
			eLabelReplaced = 8,
			eLabelType = 9,
			eLabelELvl = 10,
			eLabelSrce = 11,
			eLabelAudn = 12,
			eLabelCtrl = 13,
			eLabelLang = 14,
			eLabelBLvl = 15,
			eLabelForm = 16,
			eLabelComp = 17,
			eLabelAccM = 18,
			eLabelMRec = 24,
			eLabelCtry = 25,
			eLabelPart = 26,
			eLabelTrAr = 27,
			eLabelDesc = 28,
			eLabelFMus = 29,
			eLabelLTxt = 30,
			eLabelDtSt = 32,
			eLabelDate1 = 33,
			eLabelDate2 = 34
		}

		/// <summary>
		/// eLabelDesc comes last here (31), after the date labels, unlike the other bibliographic
		/// formats. Values 13 to 15 and 22 are absent.
		/// </summary>
		public enum RecordFixedMapsType
		{
			eLabelUnknown = -1,
			eLabelVELTARIX = 0,
			eLabelHolding = 1,
			eLabelLocked = 2,
			eLabelSlot = 3,
			eLabelExpires = 4,
			eLabelSubmitted = 5,
			eLabelRecstat = 6,
			eLabelEntered = 7,
			eLabelReplaced = 8,
			eLabelType = 9,
			eLabelELvl = 10,
			eLabelSrce = 11,
			eLabelRelf = 12,
			eLabelCtrl = 16,
			eLabelLang = 17,
			eLabelBLvl = 18,
			eLabelForm = 19,
			eLabelGPub = 20,
			eLabelSpFm = 21,
			eLabelMRec = 23,
			eLabelCtry = 24,
			eLabelCrTp = 25,
			eLabelIndx = 26,
			eLabelProj = 27,
			eLabelDtSt = 28,
			eLabelDate1 = 29,
			eLabelDate2 = 30,
			eLabelDesc = 31
		}

		/// <summary>
		/// The authority layout shares only the first ten slots (Holding through Type) with the
		/// bibliographic enums. From 10 on, its labels are its own.
		/// </summary>
		public enum RecordFixedAuthorityType
		{
			eLabelUnknown = -1,
			eLabelARN = 0,
			eLabelHolding = 1,
			eLabelLocked = 2,
			eLabelSlot = 3,
			eLabelExpires = 4,
			eLabelSubmitted = 5,
			eLabelRecstat = 6,
			eLabelEntered = 7,
			eLabelReplaced = 8,
			eLabelType = 9,
			eLabelUpdstatus = 10,
			eLabelEnclvl = 11,
			eLabelSource = 12,
			eLabelRoman = 13,
			eLabelRefstatus = 14,
			eLabelModrec = 15,
			eLabelNameuse = 16,
			eLabelGovtagn = 17,
			eLabelAuthstatus = 18,
			eLabelSubj = 19,
			eLabelSubjuse = 20,
			eLabelSeries = 21,
			eLabelAuthref = 22,
			eLabelGeosubd = 23,
			eLabelSeruse = 24,
			eLabelSernum = 25,
			eLabelName = 26,
			eLabelSubdivtp = 27,
			eLabelRules = 28
		}

		public enum RecordFixedDCCType
		{
			eLabelUnknown = -1,
			eLabelDCC = 0,
			eLabelControlID = 1,
			eLabelLocked = 2,
			eLabelSlot = 3,
			eLabelExpires = 4,
			eLabelSubmitted = 5,
			eLabelDate = 6,
			eLabelDateEntered = 7,
			eLabelKind = 8,
			eLabelType = 9,
			eLabelValidity = 10,
			eLabelDesignation = 11,
			eLabelUpdate = 12,
			eLabelLevel = 13,
			eLabelSynthesized = 14,
			eLabelDisplayCtrlr = 15
		}

		/// <summary>
		/// Values 0 to 11 step through Local, Online and AskUser for Bib and Auth, each in SF and
		/// CD variants. Values 12 to 14 fall outside that pattern.
		/// </summary>
		public enum RecordSaveTarget
		{
			NotSet = -1,
			LocalBibSF = 0,
			OnlineBibSF = 1,
			LocalBibCD = 2,
			OnlineBibCD = 3,
			AskUserBibSF = 4,
			AskUserBibCD = 5,
			LocalAuthSF = 6,
			OnlineAuthSF = 7,
			LocalAuthCD = 8,
			OnlineAuthCD = 9,
			AskUserAuthSF = 10,
			AskUserAuthCD = 11,
			LocalBibMCS = 12,
			LocalBibZENDATRA = 13,
			OnlineBibHPBSF = 14
		}

		/// <summary>
		/// sMsg is a key that GetMessageString resolves, not the text shown. The caption comes from
		/// the "sysAppName" system string, and passing this makes the box modal to the editor.
		/// </summary>
		private void ShowMessageBox(string sMsg)
		{
			string sCaption = GetSystemString("sysAppName");
			string sText = GetMessageString(sMsg);
			MessageBox.Show(this, sText, sCaption, MessageBoxButtons.OK);
		}
		private void OnLinkFields(object sender, System.EventArgs e)
		{
			LinkFields(false);
		}
		private void OnUnlinkFields(object sender, System.EventArgs e)
		{
			UnlinkFields();
		}
		private void OnTransliterateArabic(object sender, System.EventArgs e)
		{
			// The default is forward. Only name authority and DDC classification records run the
			// transliteration in reverse, so for any other media type bForward stays true.
			bool bForward = true;
			if( (m_RecordMediaType == Utility.RecordMediaType.NameAuthority) ||
				(m_RecordMediaType == Utility.RecordMediaType.DDCClassification) )
			{
				bForward = false;
			}
			TransliterateArabicFields(bForward);
		}
		private void OnRightToLeft(object sender, System.EventArgs e)
		{
			// Toggles reading order by passing the opposite of the menu item's current check
			// state.
			SetActiveFieldReadingOrder(!ContextRightToLeft.Checked);
		}
		private void FixedFieldSelect_Leave(object sender, System.EventArgs e)
		{
		}

		private void FixedFieldSelect_Enter(object sender, System.EventArgs e)
		{
			// Records which fixed field was current when the combo took focus.
			m_nFixedFieldSelectIdx = CurrentFixField;
		}

		private void FixedFieldSelect_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void FixedFieldSelect_SelectedValueChanged(object sender, System.EventArgs e)
		{
			// m_bIgnorFieldChange is raised while code sets the combo or the text box itself.
			// Checking it stops those programmatic changes from being written back into the text
			// box in a loop.
			if(( sender != null ) && ( ! m_bIgnorFieldChange ))
			{
				SetCurrentEditorFieldFromCombo();
			}
		}

		private void FixedFieldSelect_TextChanged(object sender, System.EventArgs e)
		{
			if((sender != null))
			{
				// The cast assumes only a FixedFieldCombo raises this event.
				FixedFieldCombo fnc = (FixedFieldCombo) sender;
				bool bCJ = false;
				// Empty text never tries to advance from here, even though NavigateRightCombo also
				// accepts an empty combo with the caret at 0.
				if(fnc.Text.Length > 0)
				{
					bCJ = NavigateRightCombo((FixedFieldCombo) sender);
				}
				// When no jump happened and a key marked the content as modified, the combo text
				// is mirrored into the text box at m_nCurrentComboField. The ignore flag is held
				// around the assignment so the text box's change does not re-enter the combo
				// handlers.
				if(!bCJ)
				{
					if(m_bComboContentModified)
					{
						Control c = m_FixedEditArray.Item(m_nCurrentComboField);
						// The type check compares the exact type name, so a subclass of
						// MarcTextBox would not match.
						if((c != null) && (c.GetType().Name == "MarcTextBox"))
						{
							m_bIgnorFieldChange = true;
							((MarcTextBox) c).Text = fnc.Text;
							m_bIgnorFieldChange = false;
						}
						m_bComboContentModified = false;
					}
				}
			}
		}
		/// <summary>
		/// Returns true only if NavigateRight reports a move. The selector must not be being set,
		/// already moving, or scrolled with Up/Down, and its drop-down must be closed with no
		/// selection. It then advances when the combo is full with the caret at the end, or empty
		/// with the caret at 0. Example: MaxLength 3, text "eng", caret at 3: the text is
		/// committed, the combo hidden, and focus moves right.
		/// </summary>
		private bool NavigateRightCombo(FixedFieldCombo combo)
		{
			bool bResult = false;
			// this function is implemented to replcae the earlier implementation
			// of the function AdvanceFieldSelectorFocus() which was being called from the 
			// changevent and selchange events of the fmtb:fic pair - it caused 
			// some problems so i've abandoned that method in favor of this combined event handler
			if(combo != null && !m_bSettingComboSelector && !m_bMovingComboSelector && !m_bComboUpDnArrow)
			{
				MarcTextBox fmtb = null;
				if( combo.MaxLength > 0 && combo.Tag != null && !FixedFieldSelect.DroppedDown &&
					combo.SelectionLength == 0)
				{
					if((combo.Text.Length >= combo.MaxLength && combo.SelectionStart == combo.Text.Length) || 
						(combo.Text.Length == 0 && combo.SelectionStart == 0))
					{
						// Held for the whole move so that text changes caused by committing and
						// navigating cannot start a second move.
						m_bMovingComboSelector = true;
						// ADDED JUNE 29TH TO FIX SMALL BUG - INVALID VALUES IN THE SUB-FIELD
						// WHEN A NEW VALUE IS IN THE COMBO BUT NOT THE FMTB
						SetCurrentEditorFieldFromCombo();
						// Raised after the commit, so a SetCurrentEditorFieldFromCombo call made
						// during NavigateRight returns without overwriting the field again. It is
						// cleared only on the path where a control was found.
						m_bSetCurrentEditorFieldDone = true;
						Control c = m_FixedEditArray.Item(m_nCurrentComboField);

						if(c != null)
						{
							if(c.GetType().Name == "MarcTextBox")
							{
								fmtb = (MarcTextBox) c;
								FixedFieldSelect.Hide();
								// Putting the caret at the end of the text box makes NavigateRight
								// treat the field as finished.
								fmtb.SelectionStart = fmtb.MaxLength;
								// The text box's Tag must hold a boxed int (its field index) for
								// this cast to succeed.
								bResult = NavigateRight((int) fmtb.Tag, false, true);
							}
							m_bSetCurrentEditorFieldDone = false;
						}
						m_bMovingComboSelector = false;
					}
				}
			}
			return bResult;
		}
		/// <summary>
		/// Unlike the right-hand case, this neither commits the combo text into the field nor
		/// checks the Up/Down flag. It acts only with the caret at 0 and no selection.
		/// </summary>
		private bool NavigateLeftCombo(FixedFieldCombo combo)
		{
			bool bResult = false;
			if(combo != null && !m_bSettingComboSelector && !m_bMovingComboSelector)
			{
				MarcTextBox fmtb = null;
				if(combo.MaxLength > 0 && combo.Tag != null && combo.SelectionStart == 0 &&
					combo.SelectionLength == 0 && !FixedFieldSelect.DroppedDown)
				{
					m_bMovingComboSelector = true;
					Control c = m_FixedEditArray.Item(m_nCurrentComboField);
					if(c != null)
					{
						if(c.GetType().Name == "MarcTextBox")
						{
							fmtb = (MarcTextBox) c;
							FixedFieldSelect.Hide();
							fmtb.SelectionStart = 0;
							fmtb.SelectionLength = 0;
							bResult = NavigateLeft((int) fmtb.Tag, false);
						}
					}
					m_bMovingComboSelector = false;
				}
			}
			return bResult;
		}
		/// <summary>
		/// Chooses the list entry that exactly matches the field text. If none matches, the combo
		/// shows the field text fully selected, so the next keystroke replaces it. The ignore flag
		/// stops SelectedValueChanged from copying back during this.
		/// </summary>
		internal void SetComboFromFixedField(MarcTextBox textBox)
		{
			if( (textBox != null) && (FixedFieldSelect != null) )
			{
				m_bIgnorFieldChange = true;
				int nIdx = FixedFieldSelect.FindStringExact(textBox.Text); 
				// FindStringExact returns -1 when no entry matches, and the bounds check skips
				// that case.
				if(nIdx >= 0 && nIdx < FixedFieldSelect.Items.Count)
				{
					FixedFieldSelect.SelectedIndex = nIdx;
				}
				if(FixedFieldSelect.SelectedIndex == -1)
				{
					FixedFieldSelect.Text = textBox.Text;
					FixedFieldSelect.SelectionStart = 0;
					FixedFieldSelect.SelectionLength = textBox.Text.Length;
				}
				m_bIgnorFieldChange = false;
			}
		}
		/// <summary>
		/// Index 0 of m_FixedEditArray is never written here because the check requires an index
		/// greater than 0. Read-only fields are left alone, and nothing is assigned when the texts
		/// already match, which avoids a needless change event.
		/// </summary>
		internal void SetCurrentEditorFieldFromCombo()
		{
			if(m_bComboSelectorInUse && 
				m_nCurrentComboField > 0 && m_nCurrentComboField < m_FixedEditArray.Count && !m_bSetCurrentEditorFieldDone)
			{
				Control c = m_FixedEditArray.Item(m_nCurrentComboField);
				if(c != null && c.GetType().Name == "MarcTextBox")
				{
					MarcTextBox mt = (MarcTextBox) c;
					if(FixedFieldSelect.Text != mt.Text && !mt.ReadOnly)
					{
						mt.Text = FixedFieldSelect.Text;
					}
				}
			}
		}

		private void FixedFieldSelect_KeyDown(object sender, System.Windows.Forms.KeyEventArgs keyEvent)
		{
			// Starts unhandled. Only Left and Right may set it true, which stops the combo from
			// also moving its own caret.
			keyEvent.Handled = false;
			switch(keyEvent.KeyCode)
			{
				case Keys.Up:
					// signal the funcs that we are moving with the Up Key
					m_bComboUpDnArrow = true;
					break;

				case Keys.Down:
					m_bComboUpDnArrow = true;
					break;

				case Keys.Back:
					// With this flag set, NavigateRightCombo refuses to move, so deleting the last
					// character does not jump to the next field.
					m_bSettingComboSelector = true;
					m_bComboContentModified = true;
					// this setting of the bSettingCombo is JUST for the case 
					// when the combobox is empty and the bksp key is pressed and released
					// this causes the focus to move in the combo box control which is
					// not our intention
					break;

				// Delete is treated the same as Backspace.
				case Keys.Delete:
					m_bSettingComboSelector = true;
					m_bComboContentModified = true;
					break;

				case Keys.Right:
					// signal the funcs that we are moving with the R key
					m_bComboUpDnArrow = false;
					if(FixedFieldSelect.Visible)
					{
						keyEvent.Handled = NavigateRightCombo(FixedFieldSelect);
					}
					break;

				case Keys.Left:
					m_bComboUpDnArrow = false;
					if(FixedFieldSelect.Visible)
					{
						keyEvent.Handled = NavigateLeftCombo(FixedFieldSelect);
					}
					break;

				default:
					// Any other key counts as an edit and clears the setting flag, so reaching
					// MaxLength can auto-advance.
					m_bComboContentModified = true;
					m_bSettingComboSelector = false;
					break;
			}
		}
		/// <summary>
		/// When the current fixed field is the combo, its text is copied into the control just
		/// before it, which the cast requires to be a MarcTextBox. If the next control in tab order
		/// is a LinkLabel, focus moves to the control after it and the combo is removed. When the
		/// next control is not a LinkLabel, the text is copied but focus stays.
		/// </summary>
		internal void AdvanceFieldSelector()
		{
			if((m_FixedEditArray != null) && FixedPanel.Visible && (CurrentFixField > 0) &&
				(CurrentFixField < m_FixedEditArray.Count) && FixedFieldSelect != null && !m_bSettingComboSelector)
			{
				Control c = m_FixedEditArray.Item(CurrentFixField);
				Control n = null;
				if(c.GetType().Name == "FixedFieldCombo")
				{
					((MarcTextBox) m_FixedEditArray.Item(CurrentFixField - 1)).Text = c.Text;
					n = GetNextControl(c, true);
					if(n.GetType().Name == "LinkLabel")
					{
						n = GetNextControl(n, true);
						if(n != null)
						{
							n.Focus();
							m_FixedEditArray.RemoveCombo();
						}
					}
				}
			}
		}
		private void InsertFromCitedRecordMenu_Click(object sender, EventArgs e)
		{
			// No subscribers means the command does nothing.
			if(m_ContextMenuEvent != null)
			{
				ContextMenuArgs args = new ContextMenuArgs();
				args.EventType = ContextMenuArgs.ContextMenuEventType.InsertFromCitedRecord;
				m_ContextMenuEvent(this, args);
				args = null;
			}
		}

		private void attachedSymbol_DoubleClick(object sender, EventArgs e)
		{
			// fire of the onDisplayFile event
			if(m_DigitalContentEvent != null && attachedSymbol.Visible)
			{
				DigitalContentEventArgs args = new DigitalContentEventArgs();
				args.EventType = DigitalContentEventArgs.DigitalContentEventType.IconDoubleClicked;
				m_DigitalContentEvent(this, args);
			}
		}

		private void OnEditWithGuidedEntry(object sender, EventArgs e)
		{
			if( !m_bReadOnlyEditor && IsValidArrays &&
				(m_ContextMenuEvent != null) )
			{
				MarcTextBox mtbTag = (MarcTextBox) m_MarcTagArray.Item(CurrentField);
				if(mtbTag != null)
				{
					ContextMenuArgs args = new ContextMenuArgs();
					// Only tags 006, 541 and 583 choose a specific event type. For any other tag
					// the event still fires, carrying whatever EventType a new ContextMenuArgs
					// starts with.
					if(mtbTag.Text == "006")
					{
						args.EventType = ContextMenuArgs.ContextMenuEventType.EditWithGuidedEntryEdit006;
					}
					else if(mtbTag.Text == "541")
					{
						args.EventType = ContextMenuArgs.ContextMenuEventType.EditWithGuidedEntryEdit541;
					}
					else if(mtbTag.Text == "583")
					{
						args.EventType = ContextMenuArgs.ContextMenuEventType.EditWithGuidedEntryEdit583;
					}
					m_ContextMenuEvent(this, args);
					args = null;
				}
			}
		}

		private void TransliteratePersian_Click(object sender, System.EventArgs e)
		{
			// Uses the same direction rule as the Arabic command: reverse only for name authority
			// and DDC classification records.
			bool bForward = true;
			if( (m_RecordMediaType == Utility.RecordMediaType.NameAuthority) ||
				(m_RecordMediaType == Utility.RecordMediaType.DDCClassification) )
			{
				bForward = false;
			}
			TransliteratePersianFields(bForward);
		}
		private void InsertLTRMark_Click(object sender, System.EventArgs e)
		{
			InsertControlCode( '\u200E' ); // Left Right Mark
		}
		private void InsertRLMark_Click(object sender, System.EventArgs e)
		{
			InsertControlCode( '\u200F' ); // Right Left Mark
		}
		private void ContextInsertZWJ_Click(object sender, System.EventArgs e)
		{
			InsertControlCode( '\u200D' ); // Zero Width Joiner
		}
		private void ContextInsertZWNJ_Click(object sender, System.EventArgs e)
		{
			InsertControlCode( '\u200C' ); // Zero Width Non-Joiner
		}
		private void InsertLRE_Click(object sender, System.EventArgs e)
		{
			InsertControlCode( '\u202A' ); // Left-to-Right embedding 
		}
		private void InsertRLE_Click(object sender, System.EventArgs e)
		{
			InsertControlCode( '\u202B' ); // Right-to-Left embedding
		}
		private void InsertLRO_Click(object sender, System.EventArgs e)
		{
			InsertControlCode( '\u202D' ); // Left-to-Right override
		}
		private void InsertRLO_Click(object sender, System.EventArgs e)
		{
			InsertControlCode( '\u202E' ); // Right to left override
		}
		private void InsertPDF_Click(object sender, System.EventArgs e)
		{
			InsertControlCode( '\u202C' ); // Pop Directional Formatting
		}
		/// <summary>
		/// ChangeEvent is switched off while the character is inserted and back on at the end. An
		/// empty field lets CheckNewFieldRightAlign place the character and set the reading order.
		/// Otherwise the character goes in at the caret, without replacing any selection. Example:
		/// "abc" with the caret at 1 becomes "a" + mark + "bc", with the caret at 2. The editor and
		/// the current field's modified indicator are flagged only when an active text box exists.
		/// </summary>
		private void InsertControlCode(char chCtrl)
		{
			ChangeEvent = false;
			MarcTextBox textBox = GetActiveFieldTextControl();
			if(textBox != null)
			{
				if(textBox.Text.Length == 0)
				{
					// figure out default reading order and insert ctrl char
					// accordingly
					textBox.CheckNewFieldRightAlign(chCtrl);
				}
				else
				{
					// Assigning Text resets the caret, so the position is saved first and restored
					// one past the inserted character.
					int nOffset = textBox.SelectionStart;
					string sCtrl = "";
					sCtrl += chCtrl;
					textBox.Text = textBox.Text.Insert(textBox.SelectionStart, sCtrl);
					textBox.SelectionStart = nOffset + 1;
				}
				ModifiedInternal = true;
				// The modified marker is looked up by CurrentVarField and may be null, in which
				// case only the editor-level flag is set.
				ModMarcBox mmb = (ModMarcBox) m_ModIndicatorArray.Item( CurrentVarField );
				if(mmb != null)
				{
					mmb.Modified = true;
				}
			}
			ChangeEvent = true;
		}
	}
}
