/*
 * Moves keyboard focus and the multi-field selection around the record editor's grid of edit
 * boxes, and answers whether adjacent variable fields can be linked or unlinked. Each variable
 * field is a row of four boxes held in four parallel arrays (tag, first indicator, second
 * indicator, field text), and the fixed and constant edits live in two more arrays. The first
 * array found with its ActiveArray flag set decides which column the caret is in and so which
 * branch each Navigate method takes. A selection across boxes is kept as two flat indices,
 * SelectionStart and SelectionEnd, in the space row * 4 + column; -1 in both means no selection,
 * and UpdateSelection turns that range into each box's Selected flag. Shift-driven moves and bulk
 * rewrites switch ChangeEvent off and back on at the end, and manual moves are reported to the
 * macro dispatcher when one is set.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using Microsoft.Win32;
using NetSpell.SpellChecker;
using NetSpell.SpellChecker.Dictionary;
using UtilityLib;
using MacroEventLib;

namespace TemplateEditor
{
    public partial class RecordEditor : System.Windows.Forms.Form
    {
        /// <summary>
        /// Returns true for exactly eight characters: space, comma, period, hyphen, and the round
        /// and square brackets in both directions; any other character falls through the switch and
        /// gives false.
        /// </summary>
        private bool IsStopChar(char ch)
        {
            bool bRet = false;
            switch (ch)
            {
                case ' ': bRet = true;
                    break;
                case ',': bRet = true;
                    break;
                case '.': bRet = true;
                    break;
                case '-': bRet = true;
                    break;
                case '(': bRet = true;
                    break;
                case ')': bRet = true;
                    break;
                case ']': bRet = true;
                    break;
                case '[': bRet = true;
                    break;
            }
            return bRet;
        }

        /// <summary>
        /// Returns the box at nIndex in whichever array currently holds the caret. The constant and
        /// fixed edits are checked first through ConstActive and FixedActive, then the tag,
        /// indicator and text arrays by their ActiveArray flags, in that order. An index outside
        /// the chosen array's count, or no active array at all, gives null, so callers must check
        /// the result before using it.
        /// </summary>
        private MarcTextBox GetActiveItem(int nIndex)
        {
            MarcTextBox rMarcEdit = null;
            if (ConstActive)
            {
                if (nIndex >= 0 && nIndex < m_ConstEditArray.Count)
                {
                    rMarcEdit = (MarcTextBox)m_ConstEditArray.Item(nIndex);
                }
            }
            else if (FixedActive)
            {
                if (nIndex >= 0 && nIndex < m_FixedEditArray.Count)
                {
                    rMarcEdit = GetFixedArrayEdit(nIndex);
                }
            }
            else if (m_MarcTagArray.ActiveArray)
            {
                if (nIndex >= 0 && nIndex < m_MarcTagArray.Count)
                {
                    rMarcEdit = (MarcTextBox)m_MarcTagArray.Item(nIndex);
                }
            }
            else if (m_Indicator1Array.ActiveArray)
            {
                if (nIndex >= 0 && nIndex < m_Indicator1Array.Count)
                {
                    rMarcEdit = (MarcTextBox)m_Indicator1Array.Item(nIndex);
                }
            }
            else if (m_Indicator2Array.ActiveArray)
            {
                if (nIndex >= 0 && nIndex < m_Indicator2Array.Count)
                {
                    rMarcEdit = (MarcTextBox)m_Indicator2Array.Item(nIndex);
                }
            }
            else if (m_MarcTextArray.ActiveArray)
            {
                if (nIndex >= 0 && nIndex < m_MarcTextArray.Count)
                {
                    rMarcEdit = (MarcTextBox)m_MarcTextArray.Item(nIndex);
                }
            }
            return rMarcEdit;
        }

        /// <summary>
        /// Moves focus to the box at row nIndex in column eMarcCol and places the caret, returning
        /// false when the row is outside 0..FieldCount-1 or GetArrayItem finds no box. nSetCaretIdx
        /// of -1 puts the caret after the last character with nothing selected; any other value is
        /// clamped to at least 0 and used as SelectionStart. CurrentVarField is updated to nIndex
        /// only on success.
        /// </summary>
        private bool SetActiveItemEx(MarcColumn eMarcCol, int nIndex, int nSetCaretIdx, bool bSelect, bool bRight)
        {
            bool bRet = false;
            if (nIndex < FieldCount && nIndex >= 0)
            {
                MarcTextBox pBox = GetArrayItem(nIndex, eMarcCol);
                if (pBox != null)
                {
                    // A box that is part of the multi-field selection loses that flag here, and
                    // its whole text is selected instead through SelectTextBox, with bRight passed
                    // through as the direction.
                    if (pBox.Selected)
                    {
                        pBox.Selected = false;
                        if (bRight)
                        {
                            SelectTextBox(pBox, pBox.GetLength(), true);
                        }
                        else
                        {
                            SelectTextBox(pBox, pBox.GetLength(), false);
                        }
                    }

                    pBox.Focus();

                    if (nSetCaretIdx == -1)
                    {
                        pBox.Select(pBox.GetLength(), 0);
                    }
                    else
                    {
                        pBox.SelectionStart = Math.Max(nSetCaretIdx, 0);
                    }
                    CurrentVarField = nIndex;
                    bRet = true;
                }
            }
            return bRet;
        }

        /// <summary>
        /// True only when all nine control arrays exist. Most methods below use it as a guard and
        /// do nothing, or return false, when any array is null.
        /// </summary>
        private bool IsValidArrays
        {
            get
            {
                return m_MarcTagArray != null && m_FixedEditArray != null && m_FixedLabelArray != null &&
                    m_ModIndicatorArray != null && m_ConstEditArray != null && m_ConstLabelArray != null &&
                    m_Indicator1Array != null && m_Indicator2Array != null && m_MarcTextArray != null;
            }
        }

        /// <summary>
        /// Handles a move to the right from row nIndex. The active array's own NavigateRight
        /// decides whether the caret leaves its box; when it does, focus passes to the next column
        /// of the same row (tag to first indicator, first indicator to second, second indicator to
        /// text) or, from the text column, to the next row's tag. Fixed and constant edits step to
        /// the next edit and wrap around. bAutomatic marks a move the code made itself: it forces
        /// the selection argument to true when entering an indicator and suppresses the macro
        /// event.
        /// </summary>
        internal bool NavigateRight(int nIndex, bool bShiftKey, bool bAutomatic)
        {
            bool bRet = false;
            bool bNavigateVar = false;
            bool bVarFieldNavigated = false;
            MarcColumn eNewActiveCol = MarcColumn.NotSet;
            int nCaretLoc = -1;

            // Without a box for CurrentVarField there is nothing to move from, so the method
            // returns false before touching ChangeEvent or the selection.
            MarcTextBox pActiveBox = GetActiveItem(CurrentVarField);
            if (pActiveBox == null) return bRet;

            // During a shift move ChangeEvent stays off until the end of the method, where it is
            // set back to true on every path after this point.
            if (bShiftKey)
            {
                ChangeEvent = false;
            }
            if (bShiftKey)
            {
                VarSelectPanel.Hide();
            }
            else
            {
                // A plain arrow press ends any multi-field selection. If that selection ran
                // backwards (end before start), the caret position is kept at the start of the
                // box's text selection so it can be collapsed there below, before the field range
                // is reset to -1.
                if (SelectionEnd < SelectionStart)
                {
                    if (pActiveBox != null)
                    {
                        nCaretLoc = pActiveBox.SelectionStart;
                    }
                }
                SelectionStart = -1;
                SelectionEnd = -1;
                UpdateSelection(false);
            }

            // Each column branch has the same shape: anchor a shift selection at the current flat
            // index, collapse the text selection to the remembered caret, then ask the array
            // whether the caret leaves the box before moving to the next column.
            if (m_MarcTagArray.ActiveArray)
            {
                eNewActiveCol = MarcColumn.Tag;
                if (bShiftKey)
                {
                    SelectionStart = GetActiveIndex();
                    SelectionEnd = GetActiveIndex();
                }
                if (nCaretLoc != -1)
                {
                    if (pActiveBox != null)
                    {
                        pActiveBox.SelectionStart = Math.Max(nCaretLoc, 0);
                        pActiveBox.SelectionLength = 0;
                    }
                }

                // A true result means the caret cannot go further right inside the tag box, so
                // focus moves to the first indicator of the same row with the caret at position 0.
                bRet = m_MarcTagArray.NavigateRight(nIndex, bShiftKey);
                if (bRet)
                {
                    bNavigateVar = true;
                    eNewActiveCol = MarcColumn.Ind1;
                    if (bAutomatic)
                    {
                        bRet = SetActiveItem(MarcColumn.Ind1, nIndex, 0, true);
                    }
                    else
                    {
                        bRet = SetActiveItem(MarcColumn.Ind1, nIndex, 0, bShiftKey);
                    }
                }
            }
            else if (m_Indicator1Array.ActiveArray)
            {
                eNewActiveCol = MarcColumn.Ind1;
                if (bShiftKey)
                {
                    SelectionStart = GetActiveIndex();
                    SelectionEnd = GetActiveIndex();
                }
                if (nCaretLoc != -1)
                {
                    if (pActiveBox != null)
                    {
                        pActiveBox.SelectionStart = Math.Max(nCaretLoc, 0);
                        pActiveBox.SelectionLength = 0;
                    }
                }

                bRet = m_Indicator1Array.NavigateRight(nIndex, bShiftKey);
                if (bRet)
                {
                    bNavigateVar = true;
                    eNewActiveCol = MarcColumn.Ind2;
                    if (bAutomatic)
                    {
                        bRet = SetActiveItem(MarcColumn.Ind2, nIndex, 0, true);
                    }
                    else
                    {
                        bRet = SetActiveItem(MarcColumn.Ind2, nIndex, 0, bShiftKey);
                    }
                }
            }
            else if (m_Indicator2Array.ActiveArray)
            {
                eNewActiveCol = MarcColumn.Ind2;
                if (bShiftKey)
                {
                    SelectionStart = GetActiveIndex();
                    SelectionEnd = GetActiveIndex();
                }
                if (nCaretLoc != -1)
                {
                    if (pActiveBox != null)
                    {
                        pActiveBox.SelectionStart = Math.Max(nCaretLoc, 0);
                        pActiveBox.SelectionLength = 0;
                    }
                }

                // From the second indicator the move always goes to the text column with false as
                // the selection argument, whatever bShiftKey and bAutomatic are.
                bRet = m_Indicator2Array.NavigateRight(nIndex, bShiftKey);
                if (bRet)
                {
                    bNavigateVar = true;
                    eNewActiveCol = MarcColumn.Field;
                    bRet = SetActiveItem(MarcColumn.Field, nIndex, 0, false);
                }
            }
            else if (m_MarcTextArray.ActiveArray)
            {
                eNewActiveCol = MarcColumn.Field;
                if (bShiftKey)
                {
                    SelectionStart = GetActiveIndex();
                    SelectionEnd = GetActiveIndex();
                }
                if (nCaretLoc != -1)
                {
                    if (pActiveBox != null)
                    {
                        pActiveBox.SelectionStart = Math.Max(nCaretLoc, 0);
                        pActiveBox.SelectionLength = 0;
                    }
                }

                bRet = m_MarcTextArray.NavigateRight(nIndex, bShiftKey);
                if (bRet)
                {
                    // Leaving the text column moves to the next row's tag box. On the last row the
                    // index is clamped and nothing moves, yet bRet stays true; with FieldCount 5
                    // and nIndex 4, nIndex becomes 5, is pulled back to 4 and no focus change
                    // happens.
                    nIndex++;
                    if (nIndex > (FieldCount - 1))
                    {
                        nIndex = FieldCount - 1;
                    }
                    else
                    {
                        bNavigateVar = true;
                        eNewActiveCol = MarcColumn.Tag;
                        bVarFieldNavigated = true;
                        bRet = SetActiveItem(MarcColumn.Tag, nIndex, 0, false);
                        CurrentVarField = nIndex;
                    }
                }
            }
            else if (m_FixedEditArray.ActiveArray)
            {
                // While m_bIgnorFieldChange is set, a right move inside the fixed edits is ignored
                // completely and the method returns false.
                if (!m_bIgnorFieldChange)
                {
                    bRet = m_FixedEditArray.NavigateRight(nIndex, false);
                    if (bRet)
                    {
                        MarcTextBox pMarcEditW = null;

                        // Past the last fixed edit, the index wraps to 0 and the scan skips
                        // ReadOnly edits until it finds an editable one; only this wrap-around
                        // case skips ReadOnly edits, since a move inside the range takes the next
                        // edit as it is. If the scan runs off the end, the index goes back to 0.
                        nIndex++;
                        if (nIndex >= m_FixedEditArray.Count)
                        {
                            nIndex = 0;

                            //Checks for reserve area in fixed edits --- goes forward
                            bool bReserve = false;
                            while (!bReserve && (nIndex <= m_FixedEditArray.Count))
                            {
                                pMarcEditW = GetFixedArrayEdit(nIndex);
                                if (!pMarcEditW.ReadOnly)
                                {
                                    bReserve = true;
                                }
                                else
                                {
                                    nIndex++;
                                }
                            }
                            //End of checks for Reserve ---- forward motion

                            //if wrapped around with no more edits we will set back to 0
                            if (nIndex >= m_FixedEditArray.Count)
                            {
                                nIndex = 0;
                            }
                        } 
                        else
                        {
                            pMarcEditW = GetFixedArrayEdit(nIndex);
                        }

                        if (pMarcEditW != null)
                        {
                            pMarcEditW.Focus();
                            // Focus lands on a new box here, so the same m_bSelectAllAfterNaigate
                            // flag is raised as in the other moves between boxes.
                            m_bSelectAllAfterNaigate = true;
                        }
                    }
                }
            }
            else if (m_ConstEditArray.ActiveArray)
            {
                bRet = m_ConstEditArray.NavigateRight(nIndex, false);
                if (bRet)
                {
                    // Constant edits form a simple ring: stepping past the last one wraps to index
                    // 0.
                    nIndex++;
                    if (nIndex > (m_ConstEditArray.Count - 1))
                    {
                        nIndex = 0;
                    }
                    MarcTextBox pMarcEditW = (MarcTextBox)m_ConstEditArray.Item(nIndex);
                    if (pMarcEditW != null)
                    {
                        pMarcEditW.Focus();
                    }
                }
            }
            // A shift move that crossed into another box extends the range to the new active
            // index; UpdateSelection is called with bInclusive false, so the box just entered is
            // not marked Selected.
            if (bNavigateVar && bShiftKey && eNewActiveCol != MarcColumn.NotSet)
            {
                SelectionEnd = GetActiveIndex();
                UpdateSelection(false);
            }
            // Moving to another row without shift repaints the current-field highlight for the new
            // row.
            if (bVarFieldNavigated && !bShiftKey)
            {
                PaintHighLight();
            }

            // Only a manual, unshifted move is reported to the macro dispatcher; automatic moves
            // and selection-extending moves are not.
            if (m_MacroDispatcher != null && !bAutomatic && !bShiftKey)
            {
                m_MacroDispatcher.SendNavigateRightEvent();
            }

            ChangeEvent = true;
            return bRet;
        }

        /// <summary>
        /// Mirror of NavigateRight for a left move from row nIndex: the first indicator goes to the
        /// tag, the second indicator to the first, the text column to the second indicator, and the
        /// tag to the previous row's text column with the caret at its end. Fixed and constant
        /// edits step backwards and wrap to the last edit. Unlike NavigateRight there is no
        /// automatic mode, so every unshifted move raises the macro event.
        /// </summary>
        private bool NavigateLeft(int nIndex, bool bShiftKey)
        {
            bool bRet = false;
            bool bNavigateVar = false;
            bool bVarFieldNavigated = true;
            MarcColumn eNewActiveCol = MarcColumn.NotSet;
            int nCaretLoc = -1;

            if (bShiftKey)
            {
                ChangeEvent = false;
            }

            // With no active box, ChangeEvent is restored before returning, because a shift press
            // has already switched it off above.
            MarcTextBox pActiveBox = GetActiveItem(CurrentVarField);
            if (pActiveBox == null)
            {
                ChangeEvent = true;
                return bRet;
            }

            if (bShiftKey)
            {
                VarSelectPanel.Hide();
            }
            else
            {
                // If the abandoned selection ran forwards, the caret is kept at the end of the
                // box's text selection (start plus length) so the collapse below leaves it on the
                // right-hand side.
                if (SelectionEnd > SelectionStart)
                {
                    if (pActiveBox != null)
                    {
                        nCaretLoc = pActiveBox.SelectionStart + pActiveBox.SelectionLength;
                    }
                }
                SelectionStart = -1;
                SelectionEnd = -1;
                UpdateSelection(false);
            }

            if (m_MarcTagArray.ActiveArray)
            {
                eNewActiveCol = MarcColumn.Tag;
                if (bShiftKey)
                {
                    SelectionStart = GetActiveIndex();
                    SelectionEnd = GetActiveIndex();
                }
                if (nCaretLoc != -1)
                {
                    if (pActiveBox != null)
                    {
                        pActiveBox.SelectionStart = Math.Max(nCaretLoc, 0);
                        pActiveBox.SelectionLength = 0;
                    }
                }

                // Here the array's answer is stored in bNavigateVar rather than bRet; bRet only
                // becomes true when SetActiveItem succeeds on the previous row.
                bNavigateVar = m_MarcTagArray.NavigateLeft(nIndex, bShiftKey);
                if (bNavigateVar)
                {
                    nIndex--;
                    // On row 0 there is no previous row, so the index is clamped and bNavigateVar
                    // is cleared, which also keeps the selection update at the end from running.
                    if (nIndex < 0)
                    {
                        nIndex = 0;
                        bNavigateVar = false;
                    }
                    else
                    {
                        bVarFieldNavigated = true;
                        eNewActiveCol = MarcColumn.Field;

                        // The shift flag is only passed on when the field selection runs forwards
                        // (start before end); otherwise the target box is entered with false. The
                        // caret index -1 puts the caret after the last character of the previous
                        // row's text.
                        if (SelectionStart >= SelectionEnd)
                        {
                            bRet = SetActiveItem(eNewActiveCol, nIndex, -1, false);
                        }
                        else
                        {
                            bRet = SetActiveItem(eNewActiveCol, nIndex, -1, bShiftKey);
                        }
                        CurrentVarField = nIndex;
                    }
                }
            }
            else if (m_Indicator1Array.ActiveArray)
            {
                eNewActiveCol = MarcColumn.Ind1;
                if (bShiftKey)
                {
                    SelectionStart = GetActiveIndex();
                    SelectionEnd = GetActiveIndex();
                }
                if (nCaretLoc != -1)
                {
                    if (pActiveBox != null)
                    {
                        pActiveBox.SelectionStart = Math.Max(nCaretLoc, 0);
                        pActiveBox.SelectionLength = 0;
                    }
                }

                // A left move out of the first indicator stays on the same row and goes to the tag
                // box, with the select-all flag raised before focus moves.
                bNavigateVar = m_Indicator1Array.NavigateLeft(nIndex, bShiftKey);
                if (bNavigateVar)
                {
                    m_bSelectAllAfterNaigate = true;

                    eNewActiveCol = MarcColumn.Tag;
                    if (SelectionStart >= SelectionEnd)
                    {
                        bRet = SetActiveItem(eNewActiveCol, nIndex, -1, false);
                    }
                    else
                    {
                        bRet = SetActiveItem(eNewActiveCol, nIndex, -1, bShiftKey);
                    }
                }
            }
            else if (m_Indicator2Array.ActiveArray)
            {
                eNewActiveCol = MarcColumn.Ind2;
                if (bShiftKey)
                {
                    SelectionStart = GetActiveIndex();
                    SelectionEnd = GetActiveIndex();
                }
                if (nCaretLoc != -1)
                {
                    if (pActiveBox != null)
                    {
                        pActiveBox.SelectionStart = Math.Max(nCaretLoc, 0);
                        pActiveBox.SelectionLength = 0;
                    }
                }

                bNavigateVar = m_Indicator2Array.NavigateLeft(nIndex, bShiftKey);
                if (bNavigateVar)
                {
                    m_bSelectAllAfterNaigate = true;

                    eNewActiveCol = MarcColumn.Ind1;
                    if (SelectionStart >= SelectionEnd)
                    {
                        bRet = SetActiveItem(eNewActiveCol, nIndex, -1, false);
                    }
                    else
                    {
                        bRet = SetActiveItem(eNewActiveCol, nIndex, -1, bShiftKey);
                    }
                }
            }
            else if (m_MarcTextArray.ActiveArray)
            {
                eNewActiveCol = MarcColumn.Field;
                if (bShiftKey)
                {
                    SelectionStart = GetActiveIndex();
                    SelectionEnd = GetActiveIndex();
                }
                if (nCaretLoc != -1)
                {
                    if (pActiveBox != null)
                    {
                        pActiveBox.SelectionStart = Math.Max(nCaretLoc, 0);
                        pActiveBox.SelectionLength = 0;
                    }
                }

                // Leaving the text box to the left enters the second indicator of the same row;
                // the caret index -1 places it at the indicator's end.
                bNavigateVar = m_MarcTextArray.NavigateLeft(nIndex, bShiftKey);
                if (bNavigateVar)
                {
                    m_bSelectAllAfterNaigate = true;

                    eNewActiveCol = MarcColumn.Ind2;
                    if (SelectionStart >= SelectionEnd)
                    {
                        bRet = SetActiveItem(eNewActiveCol, nIndex, -1, false);
                    }
                    else
                    {
                        bRet = SetActiveItem(eNewActiveCol, nIndex, -1, bShiftKey);
                    }
                }
            }
            else if (m_FixedEditArray.ActiveArray)
            {
                bRet = m_FixedEditArray.NavigateLeft(nIndex, false);
                if (bRet)
                {
                    MarcTextBox pMarcEditW = null;
                    // Walks backwards past entries whose runtime type name is not exactly
                    // "MarcTextBox", so any other control type in the fixed array, including a
                    // subclass, is skipped. Going below 0 wraps to the last entry of the array.
                    nIndex--;

                    //Checks for reserve area in fixed edits
                    bool bReserve = false;
                    while (!bReserve && (nIndex >= 0))
                    {
                        Control pCtrl = m_FixedEditArray.Item(nIndex);
                        if (pCtrl != null)
                        {
                            if (pCtrl.GetType().Name != "MarcTextBox")
                            {
                                nIndex--;
                            }
                            else
                            {
                                bReserve = true;
                            }
                        }
                    }

                    if (nIndex < 0)
                    {
                        nIndex = m_FixedEditArray.Count - 1;
                    }

                    pMarcEditW = GetFixedArrayEdit(nIndex);
                    //End of checks for Reserve

                    if (pMarcEditW != null)
                    {
                        pMarcEditW.Focus();
                        m_bSelectAllAfterNaigate = true;
                    }
                }
            }
            else if (m_ConstEditArray.ActiveArray)
            {
                bRet = m_ConstEditArray.NavigateLeft(nIndex, false);
                if (bRet)
                {
                    // Constant edits wrap the other way here: stepping left from index 0 lands on
                    // the last constant edit.
                    nIndex--;
                    if (nIndex < 0)
                    {
                        nIndex = m_ConstEditArray.Count - 1;
                    }

                    MarcTextBox pMarcEditW = (MarcTextBox)m_ConstEditArray.Item(nIndex);
                    if (pMarcEditW != null)
                    {
                        pMarcEditW.Focus();
                    }
                }
            }

            if (bNavigateVar && bShiftKey && eNewActiveCol != MarcColumn.NotSet)
            {
                SelectionEnd = GetActiveIndex();
                UpdateSelection(false);
            }
            if (bVarFieldNavigated && !bShiftKey)
            {
                PaintHighLight();
            }

            // ChangeEvent is restored before the macro event is sent, whereas NavigateRight sends
            // the event first.
            ChangeEvent = true;
            if (m_MacroDispatcher != null && !bShiftKey)
            {
                m_MacroDispatcher.SendNavigateLeftEvent();
            }
            return bRet;
        }

        /// <summary>
        /// Chooses the fixed-edit or variable-field down move by FixedActive and reports unshifted
        /// moves to the macro dispatcher even when the move itself failed.
        /// </summary>
        private bool NavigateDown(int nIndex, bool ctrlKey, bool bShiftKey)
        {
            bool bRet = false;
            if (FixedActive)
            {
                bRet = NavigateDownFix(nIndex);
            }
            else
            {
                bRet = NavigateDownVar(nIndex, ctrlKey, bShiftKey);
            }
            if(m_MacroDispatcher!=null && !bShiftKey)
            {
                m_MacroDispatcher.SendNavigateDownEvent();
            }
            return bRet;
        }

        /// <summary>
        /// The fixed array's NavigateDownFixed returns the line to move to, or -1 when there is
        /// none; only a real line moves focus, becomes CurrentFixField and triggers a repaint of
        /// the highlight.
        /// </summary>
        private bool NavigateDownFix(int nIndex)
        {
            bool bRet = false;
            int nFixedLine = m_FixedEditArray.NavigateDownFixed(nIndex);

            if (nFixedLine != -1)
            {
                GetFixedArrayEdit(nFixedLine).Focus();
                m_bSelectAllAfterNaigate = true;
                CurrentFixField = nFixedLine;
                PaintHighLight();
                bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// Same as NavigateDownFix in the upward direction, with a null check on the edit before it
        /// is focused.
        /// </summary>
        private bool NavigateUpFix(int nIndex)
        {
            int nFixedLine = m_FixedEditArray.NavigateUpFixed(nIndex);
            bool bRet = false;

            if (nFixedLine != -1)
            {
                MarcTextBox pFixBox = GetFixedArrayEdit(nFixedLine);
                if (pFixBox != null)
                {
                    pFixBox.Focus();
                    m_bSelectAllAfterNaigate = true;
                    CurrentFixField = nFixedLine;
                    PaintHighLight();
                    bRet = true;
                }
            }

            return bRet;
        }

        /// <summary>
        /// Handles a down move between variable-field rows. The active column's array decides
        /// whether the caret leaves the current row; only then does this method move to row nIndex
        /// + 1, carry the caret column across, extend or clear the field selection, and keep the
        /// panel scrolled. The text column does not raise the select-all flag, so its caret
        /// position is carried across instead.
        /// </summary>
        private bool NavigateDownVar(int nIndex, bool ctrlKey, bool bShiftKey)
        {
            bool bRet = false;
            if (m_MarcTextArray.ActiveArray)
            {
                bRet = m_MarcTextArray.NavigateDown(nIndex, ctrlKey, bShiftKey);
            }
            else
            {
                if (m_Indicator2Array.ActiveArray)
                {
                    bRet = m_Indicator2Array.NavigateDown(nIndex, ctrlKey, bShiftKey);
                    m_bSelectAllAfterNaigate = true;
                }
                else if (m_Indicator1Array.ActiveArray)
                {
                    bRet = m_Indicator1Array.NavigateDown(nIndex, ctrlKey, bShiftKey);
                    m_bSelectAllAfterNaigate = true;
                }
                else if (m_MarcTagArray.ActiveArray)
                {
                    bRet = m_MarcTagArray.NavigateDown(nIndex, ctrlKey, bShiftKey);
                    m_bSelectAllAfterNaigate = true;
                }
            }
            if (bRet)
            {
                // A shift move anchors the selection at the current box; otherwise the field
                // selection is dropped before the move.
                if (bShiftKey)
                {
                    SelectionStart = GetActiveIndex();
                    SelectionEnd = GetActiveIndex();
                }
                else
                {
                    SelectionStart = -1;
                    SelectionEnd = -1;
                    UpdateSelection(false);
                }

                int nSelIdx = 0;
                MarcTextBox pBox = GetActiveItem(nIndex);
                if (pBox != null)
                {
                    if (SelectionStart > SelectionEnd)
                    {
                        nSelIdx = pBox.SelectionStart;
                    }
                    else
                    {
                        // The caret column to carry down is the end of the text selection. In a
                        // multi-line box it is capped by m_nLineSelectionCnt, the column
                        // remembered from earlier moves, and the result is stored back: with a
                        // remembered 5 and a caret at 12 in a three-line box the carried value is
                        // 5, while a one-line box with a caret at 12 carries and stores 12.
                        nSelIdx = pBox.SelectionStart + pBox.SelectionLength;
                        // The line holding character index m_cnHIGHEST_EDIT_INDEX, plus one, is
                        // used as the line count of the box; only whether it exceeds 1 matters
                        // here.
                        int nLines = pBox.GetLineFromCharIndex(m_cnHIGHEST_EDIT_INDEX) + 1;
                        if (nSelIdx > m_nLineSelectionCnt && nLines > 1)
                        {
                            nSelIdx = m_nLineSelectionCnt;
                        }
                        m_nLineSelectionCnt = nSelIdx;
                    }
                }
                // The row changes here, so GetActiveIndex and GetActiveItem below refer to the row
                // just entered.
                nIndex++;
                CurrentVarField = nIndex;
                if (bShiftKey)
                {
                    SelectionEnd = GetActiveIndex();
                    UpdateSelection(false);
                }
                else
                {
                    SelectionStart = -1;
                    SelectionEnd = -1;
                }

                pBox = GetActiveItem(nIndex);
                if (pBox != null)
                {
                    if (bShiftKey)
                    {
                        ChangeEvent = false;
                        pBox.Focus();
                        // A backward selection counts the carried value from the end of the new
                        // box's text, so a carried 3 in a 10-character box selects from position 7
                        // in the backward direction.
                        if (SelectionStart > SelectionEnd)
                        {
                            nSelIdx = pBox.GetLength() - nSelIdx;
                            SelectTextBox(pBox, nSelIdx, false);
                        }
                        else
                        {
                            SelectTextBox(pBox, nSelIdx, true);
                        }
                        VarSelectPanel.Hide();
                    }
                    else
                    {
                        // An unshifted move removes any text selection before focusing, so the
                        // caret alone is shown on the new row.
                        pBox.SelectionLength = 0;
                        pBox.Focus();
                        PaintHighLight();
                    }

                    // AutoScrollPosition reads back as negative offsets. When the remaining scroll
                    // distance (offset plus content height minus panel height) is no more than
                    // FormatPadding, the panel is sent to the full content height so the last rows
                    // come fully into view; with content 1000, panel 400 and offset -595, the sum
                    // is 5.
                    Point ptScrl = VarPanel.AutoScrollPosition;
                    if (ptScrl.Y + (VarPanel.AutoScrollMinSize.Height - VarPanel.Height) <= FormatPadding)
                    {
                        ptScrl.Y = VarPanel.AutoScrollMinSize.Height;
                        VarPanel.AutoScrollPosition = ptScrl;
                    }

                    ChangeEvent = true;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Chooses the fixed-edit or variable-field up move by FixedActive; the variable move is
        /// made with bIgnorMultiLine false, and unshifted moves always raise the macro event.
        /// </summary>
        private bool NavigateUp(int nIndex, bool ctrlKey, bool bShiftKey)
        {
            bool bRet = false;
            if (FixedActive)
            {
                bRet = NavigateUpFix(nIndex);
            }
            else
            {
                bRet = NavigateUpVar(nIndex, ctrlKey, bShiftKey, false);
            }
            if(m_MacroDispatcher!=null && !bShiftKey)
            {
                m_MacroDispatcher.SendNavigateUpEvent();
            }

            return bRet;
        }

        /// <summary>
        /// Handles an up move between variable-field rows, the reverse of NavigateDownVar.
        /// bIgnorMultiLine is handed to the active array's NavigateUpVar, which decides whether the
        /// caret leaves the row; only then does focus go to row nIndex - 1. The indicator and tag
        /// columns raise the select-all flag and the text column does not.
        /// </summary>
        private bool NavigateUpVar(int nIndex, bool ctrlKey, bool bShiftKey, bool bIgnorMultiLine)
        {
            bool bRet = false;
            if (m_MarcTagArray.ActiveArray)
            {
                bRet = m_MarcTagArray.NavigateUpVar(nIndex, bIgnorMultiLine);
                m_bSelectAllAfterNaigate = true;
            }
            else if (m_Indicator1Array.ActiveArray)
            {
                bRet = m_Indicator1Array.NavigateUpVar(nIndex, bIgnorMultiLine);
                m_bSelectAllAfterNaigate = true;
            }
            else if (m_Indicator2Array.ActiveArray)
            {
                bRet = m_Indicator2Array.NavigateUpVar(nIndex, bIgnorMultiLine);
                m_bSelectAllAfterNaigate = true;
            }
            else if (m_MarcTextArray.ActiveArray)
            {
                bRet = m_MarcTextArray.NavigateUpVar(nIndex, bIgnorMultiLine);
            }

            if (bRet)
            {
                if (bShiftKey)
                {
                    SelectionStart = GetActiveIndex();
                    SelectionEnd = GetActiveIndex();
                }
                else
                {
                    SelectionStart = -1;
                    SelectionEnd = -1;
                    UpdateSelection(false);
                }

                int nSelIdx = 0;
                MarcTextBox pBox = GetActiveItem(nIndex);
                
                if (pBox != null)
                {
                    // The carried caret column is the start of the text selection, or its end when
                    // the field selection runs backwards.
                    if (SelectionStart > SelectionEnd)
                    {
                        nSelIdx = pBox.SelectionStart + pBox.SelectionLength;
                    }
                    else
                    {
                        nSelIdx = pBox.SelectionStart;
                    }
                }
                // The row changes here, so the selection end and the box fetched below belong to
                // the row above.
                nIndex--;
                CurrentVarField = nIndex;
                if (bShiftKey)
                {
                    SelectionEnd = GetActiveIndex();
                    UpdateSelection(false);
                }
                else
                {
                    SelectionStart = -1;
                    SelectionEnd = -1;
                }

                pBox = GetActiveItem(nIndex);
                if (pBox != null)
                {
                    if (bShiftKey)
                    {
                        ChangeEvent = false;
                        pBox.Focus();
                        if (SelectionStart > SelectionEnd)
                        {
                            // For a backward selection the length is measured from the new box's
                            // own caret to the end of its text, replacing the carried column.
                            nSelIdx = pBox.GetLength() - pBox.SelectionStart;
                            SelectTextBox(pBox, nSelIdx, false);
                        }
                        else
                        {
                            SelectTextBox(pBox, nSelIdx, true);
                        }
                        VarSelectPanel.Hide();
                    }
                    else
                    {
                        pBox.SelectionLength = 0;
                        pBox.Focus();
                        PaintHighLight();
                    }

                    // Near the top of the panel (offset greater than minus FormatPadding) the
                    // position read from AutoScrollPosition is written straight back to it.
                    Point ptScrl = VarPanel.AutoScrollPosition;
                    if (ptScrl.Y > -FormatPadding)
                    {
                        VarPanel.AutoScrollPosition = ptScrl;
                    }

                    ChangeEvent = true;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Turns the flat range between SelectionStart and SelectionEnd into Selected flags on
        /// every box, setting boxes inside the range and clearing all others, and records the
        /// columns of both ends in SelStartCol and m_eSelEndCol. Nothing happens while either end
        /// is -1. Callers here ignore the result, which stays false.
        /// </summary>
        internal bool UpdateSelection(bool bInclusive)
        {
            bool bRet = false;
            int nRow = 0;
            int nCol = 0;
            int nIdx = 0;
            if (SelectionStart != -1 && SelectionEnd != -1)
            {
                // Backward range: rows are walked from the last one down and columns 3 to 0, and
                // indices from SelectionEnd + 1 through SelectionStart are selected. With start 9
                // and end 4, indices 5 to 9 are selected: columns 1 to 3 of row 1 and columns 0
                // and 1 of row 2.
                if (SelectionStart > SelectionEnd)
                {
                    nRow = FieldCount - 1;
                    for (; nRow >= 0; nRow--)
                    {
                        nCol = 3;
                        for (; nCol >= 0; nCol--)
                        {
                            nIdx = nRow * 4 + nCol;
                            if (nIdx == SelectionStart)
                            {
                                SelStartCol = nCol;
                            }
                            if (nIdx == SelectionEnd)
                            {
                                m_eSelEndCol = nCol;
                            }
                            if (nIdx <= SelectionStart && nIdx >= (SelectionEnd + 1))
                            {
                                SelectField(nRow, nCol, true);
                            }
                            else
                            {
                                SelectField(nRow, nCol, false);
                            }
                        }
                    }
                }
                else
                {
                    // Forward range: rows run up to FieldCount itself, and SelectField ignores
                    // that extra row because it only accepts rows below FieldCount.
                    nRow = 0;
                    for (; nRow <= FieldCount; nRow++)
                    {
                        nCol = 0;
                        for (; nCol < 4; nCol++)
                        {
                            nIdx = nRow * 4 + nCol;
                            if (nIdx == SelectionStart)
                            {
                                SelStartCol = nCol;
                            }
                            if (nIdx == SelectionEnd)
                            {
                                m_eSelEndCol = nCol;
                            }
                            // bInclusive decides whether the box at SelectionEnd is selected too:
                            // with start 4 and end 9, inclusive selects 4 to 9 and exclusive
                            // selects 4 to 8.
                            if (bInclusive)
                            {
                                if (nIdx >= SelectionStart && nIdx <= (SelectionEnd))
                                {
                                    SelectField(nRow, nCol, true);
                                }
                                else
                                {
                                    SelectField(nRow, nCol, false);
                                }
                            }
                            else
                            {
                                if (nIdx >= SelectionStart && nIdx <= (SelectionEnd - 1))
                                {
                                    SelectField(nRow, nCol, true);
                                }
                                else
                                {
                                    SelectField(nRow, nCol, false);
                                }
                            }
                        }
                    }
                }
            }
            return bRet;
        }

        /// <summary>
        /// Sets or clears the Selected flag of one box by row and column number; the number is cast
        /// straight to MarcColumn, and a row outside 0..FieldCount-1 or a missing box gives false.
        /// </summary>
        private bool SelectField(int nRow, int nCol, bool bSelect)
        {
            bool bRet = false;
            if (nRow < FieldCount && nRow >= 0)
            {
                MarcTextBox pBox = GetArrayItem(nRow, (MarcColumn)nCol);
                if (pBox != null)
                {
                    pBox.Selected = bSelect;
                    bRet = true;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Converts a flat index back into its box: the row is the index divided by 4 and the
        /// column the remainder, so index 9 gives row 2 and column 1. nRow is written even when the
        /// row is out of range, in which case the result is null.
        /// </summary>
        private MarcTextBox GetFieldFromIndex(int nFldIdx, ref int nRow)
        {
            MarcTextBox pBox = null;
            nRow = nFldIdx / 4;
            if (nRow >= 0 && nRow < FieldCount)
            {
                MarcColumn eCol = (MarcColumn)(nFldIdx % 4);
                pBox = GetArrayItem(nRow, eCol);
            }
            return pBox;
        }

        /// <summary>
        /// With bToggle the box's Selected flag is flipped; without it the flag is forced on. Only
        /// the forced case returns true, so a successful toggle still reports false.
        /// </summary>
        private bool SelectField(int nRow, MarcColumn eCol, bool bToggle)
        {
            bool bRet = false;
            MarcTextBox pBox = null;
            if (nRow < FieldCount && nRow >= 0)
            {
                pBox = GetArrayItem(nRow, eCol);
                if (pBox != null)
                {
                    if (bToggle)
                    {
                        pBox.Selected = !pBox.Selected;
                    }
                    else
                    {
                        pBox.Selected = true;
                        bRet = true;
                    }
                }
            }
            return bRet;
        }

        /// <summary>
        /// Clears the ActiveArray flag on all six arrays so that none is treated as holding the
        /// caret; when any array is missing nothing is changed.
        /// </summary>
        internal void ResetActiveArray()
        {
            if (IsValidArrays)
            {
                m_MarcTagArray.ActiveArray = false;
                m_Indicator1Array.ActiveArray = false;
                m_Indicator2Array.ActiveArray = false;
                m_MarcTextArray.ActiveArray = false;
                m_FixedEditArray.ActiveArray = false;
                m_ConstEditArray.ActiveArray = false;
            }
        }

        /// <summary>
        /// Stores the column of the active variable array in m_eMarcVarCol, checking tag, first
        /// indicator, second indicator and text in that order, or NotSet when none of them is
        /// active. When the arrays are not all present the stored value is left as it was.
        /// </summary>
        internal void SetActiveVarCol()
        {
            if (IsValidArrays)
            {
                if (m_MarcTagArray.ActiveArray)
                {
                    m_eMarcVarCol = MarcColumn.Tag;
                }
                else if (m_Indicator1Array.ActiveArray)
                {
                    m_eMarcVarCol = MarcColumn.Ind1;
                }
                else if (m_Indicator2Array.ActiveArray)
                {
                    m_eMarcVarCol = MarcColumn.Ind2;
                }
                else if (m_MarcTextArray.ActiveArray)
                {
                    m_eMarcVarCol = MarcColumn.Field;
                }
                else
                {
                    m_eMarcVarCol = MarcColumn.NotSet;
                }
            }
        }

        /// <summary>
        /// Reads the value stored by the last SetActiveVarCol call, not the arrays' current flags.
        /// </summary>
        private MarcColumn ActiveVarCol
        {
            get { return m_eMarcVarCol; }
        }

        /// <summary>
        /// Opens an empty variable-field row at nStartIdx by moving every row from there down by
        /// one, walking from the last index upwards toward nStartIdx in each array. Modified flags
        /// are copied from row nIdx - 1 into nIdx, so for nStartIdx 1 and four rows row 3 takes row
        /// 2's flag and row 2 takes row 1's, while row 1 keeps its own flag. The tag, indicator and
        /// text arrays are shifted with ShiftTextContents and their box at nStartIdx is emptied.
        /// ChangeEvent is off while the boxes are rewritten.
        /// </summary>
        private void ShiftContents(int nStartIdx)
        {
            int nIdx = 0;

            ChangeEvent = false;
            nIdx = m_ModIndicatorArray.Count - 1;
            for (; nIdx >= nStartIdx; nIdx--)
            {
                // The bottom-up order reads each source row before it is overwritten; nIdx >
                // nStartIdx also keeps the index above 0, so the prior row always exists.
                if (nIdx > 0 && nIdx > nStartIdx)
                {
                    ModMarcBox pBoxPrior = (ModMarcBox)m_ModIndicatorArray.Item(nIdx - 1);
                    ModMarcBox pBox = (ModMarcBox)m_ModIndicatorArray.Item(nIdx);
                    pBox.Modified = pBoxPrior.Modified;
                }
            }

            nIdx = m_MarcTagArray.Count - 1;
            for (; nIdx >= nStartIdx; nIdx--)
            {
                if (nIdx > 0 && nIdx > nStartIdx)
                {
                    m_MarcTagArray.ShiftTextContents(nIdx);
                }
                else if (nIdx == nStartIdx)
                {
                    m_MarcTagArray.SetText(nIdx, "");
                }
            }

            nIdx = m_Indicator1Array.Count - 1;
            for (; nIdx >= nStartIdx; nIdx--)
            {
                if (nIdx > 0 && nIdx > nStartIdx)
                {
                    m_Indicator1Array.ShiftTextContents(nIdx);
                }
                else if (nIdx == nStartIdx)
                {
                    m_Indicator1Array.SetText(nIdx, "");
                }
            }

            nIdx = m_Indicator2Array.Count - 1;
            for (; nIdx >= nStartIdx; nIdx--)
            {
                if (nIdx > 0 && nIdx > nStartIdx)
                {
                    m_Indicator2Array.ShiftTextContents(nIdx);
                }
                else if (nIdx == nStartIdx)
                {
                    m_Indicator2Array.SetText(nIdx, "");
                }
            }

            nIdx = m_MarcTextArray.Count - 1;
            for (; nIdx >= nStartIdx; nIdx--)
            {
                if (nIdx > 0 && nIdx > nStartIdx)
                {
                    m_MarcTextArray.ShiftTextContents(nIdx);
                }
                else if (nIdx == nStartIdx)
                {
                    m_MarcTextArray.SetText(nIdx, "");
                }
            }
            ChangeEvent = true;
        }

        /// <summary>
        /// Redraws the current-field highlight on each Paint event of the form.
        /// </summary>
        private void TemplateEditor_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            PaintHighLight();
        }

        /// <summary>
        /// Linking is offered only in an editable editor for records that are neither Maps nor
        /// Scores, and only when the current field has a row below it whose tag text is identical.
        /// Neither tag box may already have a LinkID of 1 or more; for example two rows with tag
        /// text "500" and LinkID 0 qualify.
        /// </summary>
        public bool CanLinkFields()
        {
            bool bRet = false;
            if (!m_bReadOnlyEditor && IsValidArrays && m_RecordMediaType != UtilityLib.Utility.RecordMediaType.Maps &&
                m_RecordMediaType != UtilityLib.Utility.RecordMediaType.Scores)
            {
                MarcTextBox pBox = null;
                MarcTextBox pBoxNext = null;

                if (m_nCurrentVarField >= 0 && m_nCurrentVarField < (FieldCount - 1))
                {
                    pBox = (MarcTextBox)m_MarcTagArray.Item(m_nCurrentVarField);
                    pBoxNext = (MarcTextBox)m_MarcTagArray.Item(m_nCurrentVarField + 1);

                    if (pBox != null && pBoxNext != null && pBox.LinkID < 1 &&
                        pBox.Text == pBoxNext.Text && pBoxNext.LinkID < 1)
                    {
                        bRet = true;
                    }
                }
            }

            return bRet;
        }

        /// <summary>
        /// Unlinking is offered when the editor is editable and the current field shares a valid
        /// link with the row above or the row below.
        /// </summary>
        public bool CanUnlinkFields()
        {
            bool bRet = false;
            if (!m_bReadOnlyEditor && IsValidArrays)
            {
                if (IsFieldLinkedBelow(m_nCurrentVarField) ||
                    IsFieldLinkedAbove(m_nCurrentVarField))
                {
                    bRet = true;
                }
            }
            return bRet;
        }

        /// <summary>
        /// Two rows count as linked only when their tag boxes carry the same LinkID and that ID is
        /// at least VALID_LINKED_FIELD. The last row has nothing below it, so it gives false.
        /// </summary>
        private bool IsFieldLinkedBelow(int nIdx)
        {
            bool bRet = false;
            if (IsValidArrays)
            {
                MarcTextBox pBox = null;
                MarcTextBox pBoxNext = null;

                if (nIdx >= 0 && nIdx < (FieldCount - 1))
                {
                    pBox = (MarcTextBox)m_MarcTagArray.Item(nIdx);
                    pBoxNext = (MarcTextBox)m_MarcTagArray.Item(nIdx + 1);

                    if (pBox != null && pBoxNext != null && pBox.LinkID == pBoxNext.LinkID &&
                         pBoxNext.LinkID >= VALID_LINKED_FIELD)
                    {
                        bRet = true;
                    }
                }
            }
            return bRet;
        }

        /// <summary>
        /// Same test against the row above; row 0 always gives false.
        /// </summary>
        private bool IsFieldLinkedAbove(int nIdx)
        {
            bool bRet = false;
            if (IsValidArrays)
            {
                MarcTextBox pBox = null;
                MarcTextBox pBoxNext = null;

                if (nIdx > 0 && nIdx < FieldCount)
                {
                    pBox = (MarcTextBox)m_MarcTagArray.Item(nIdx - 1);
                    pBoxNext = (MarcTextBox)m_MarcTagArray.Item(nIdx);

                    if (pBox != null && pBoxNext != null && pBox.LinkID == pBoxNext.LinkID &&
                        pBoxNext.LinkID >= VALID_LINKED_FIELD)
                    {
                        bRet = true;
                    }
                }
            }
            return bRet;
        }

        /// <summary>
        /// Delegates to the LinkFields overload, passing false.
        /// </summary>
        public bool LinkFields()
        {
            return LinkFields(false);
        }
    }
}
