/*
 * Reorders and deletes the variable fields of the record editor, where each field is one row held
 * at the same index in parallel control arrays (modification marker, tag, two indicators, text),
 * and CurrentVarField selects the row. Two adjacent rows can be linked as a pair, and both move
 * methods keep a pair together by moving it as a chain of SwapFields calls on neighbouring rows.
 * After those calls they rebuild the panel layout, put the caret back in the moved row, and
 * repaint the links and the highlight. The edits set ModifiedInternal and report the action to
 * m_MacroDispatcher when one is attached. CanDeleteCurrentField and DeleteCurrentField apply the
 * same read-only and controlled-heading test.
 */
using System.Drawing;
using System.Windows.Forms;
using MacroEventLib;

namespace TemplateEditor
{
	public partial class RecordEditor
	{
		/// <summary>
		/// Returns the combined result of the swaps. The branch depends on whether the current row
		/// and the row above it belong to linked pairs, so a pair always moves as one block.
		/// </summary>
		public bool MoveFieldUp()
		{
			DeselectAll();
			// ChangeEvent stays false while rows are swapped and refocused, and is set back to
			// true just before the scroll check.
			ChangeEvent = false;
			int nSwapField = CurrentVarField;
			bool bMoved;
			MarcTextBox pMarcEdit = null;

			if (IsFieldLinkedBelow(nSwapField))
			{
				// The current row tops a pair, and the row above ends another pair, so the two
				// pairs trade places.
				if (IsFieldLinkedAbove(nSwapField - 1))
				{
					if (nSwapField >= 2)
					{
						pMarcEdit = GetActiveItem(nSwapField);
						// The caret offset is read before swapping so that SetActiveItem can
						// restore it in the field's new row.
						int nTextPosition = pMarcEdit.SelectionStart;

						// Treating each call as an exchange, rows A B C D at n-2..n+1 become A C B
						// D, C A B D, C A D B, then C D A B. The && stops at the first failed
						// swap.
						bMoved = SwapFields(nSwapField - 1, nSwapField)
							&& SwapFields(nSwapField - 2, nSwapField - 1)
							&& SwapFields(nSwapField + 1, nSwapField)
							&& SwapFields(nSwapField, nSwapField - 1);

						ReorderVarPanel();
						ResizeControls();

						// n-2 is now the top row of the moved pair.
						SetActiveItem(ActiveVarCol, nSwapField - 2, nTextPosition);
						ClearFieldLinks();
						PaintFieldLinks();
						PaintHighLight();
					}
					else
						bMoved = false;
				}
				else if (nSwapField > 0)
				{
					pMarcEdit = GetActiveItem(nSwapField);
					int nTextPosition = pMarcEdit.SelectionStart;

					// With X above the pair C D, the rows become C X D, then C D X.
					bMoved = SwapFields(nSwapField - 1, nSwapField)
						&& SwapFields(nSwapField + 1, nSwapField);

					ReorderVarPanel();
					ResizeControls();

					SetActiveItem(ActiveVarCol, nSwapField - 1, nTextPosition);
					ClearFieldLinks();
					PaintFieldLinks();
					PaintHighLight();
				}
				else
					bMoved = false;

				// Only this pair-top branch makes the modified flag and the macro event depend on
				// bMoved.
				if (bMoved)
					ModifiedInternal = true;

				if (bMoved && m_MacroDispatcher != null)
					m_MacroDispatcher.SendMoveFieldUpEvent();
			}
			else if (IsFieldLinkedAbove(nSwapField))
			{
				// The current row is the bottom of a pair whose top sits at n-1, so n must be
				// above 1 for a row to exist above the pair.
				if (nSwapField > 1)
				{
					if (IsFieldLinkedAbove(nSwapField - 2))
					{
						pMarcEdit = GetActiveItem(nSwapField);
						int nTextPosition = pMarcEdit.SelectionStart;

						// Rows A B C D at n-3..n become A C B D, C A B D, C A D B, then C D A B.
						// The current field D lands at n-2.
						bMoved = SwapFields(nSwapField - 2, nSwapField - 1)
							&& SwapFields(nSwapField - 3, nSwapField - 2)
							&& SwapFields(nSwapField, nSwapField - 1)
							&& SwapFields(nSwapField - 1, nSwapField - 2);

						ReorderVarPanel();
						ResizeControls();

						SetActiveItem(ActiveVarCol, nSwapField - 2, nTextPosition);
						ClearFieldLinks();
						PaintFieldLinks();
						PaintHighLight();
					}
					else
					{
						pMarcEdit = GetActiveItem(nSwapField);
						int nTextPosition = pMarcEdit.SelectionStart;

						// Rows X C D at n-2..n become C X D, then C D X, which leaves D at n-1.
						bMoved = SwapFields(nSwapField - 2, nSwapField - 1)
							&& SwapFields(nSwapField - 1, nSwapField);

						ReorderVarPanel();
						ResizeControls();

						SetActiveItem(ActiveVarCol, nSwapField - 1, nTextPosition);
						ClearFieldLinks();
						PaintFieldLinks();
						PaintHighLight();
					}

					ModifiedInternal = true;

					if (m_MacroDispatcher != null)
						m_MacroDispatcher.SendMoveFieldUpEvent();
				}
				else
					bMoved = false;
			}
			else if (IsFieldLinkedAbove(nSwapField - 1))
			{
				// The current row is unpaired and the row above closes a pair, so the single row
				// jumps over both pair rows.
				pMarcEdit = GetActiveItem(nSwapField);
				int nTextPosition = pMarcEdit.SelectionStart;

				// Rows A B X at n-2..n become A X B, then X A B.
				bMoved = SwapFields(nSwapField, nSwapField - 1)
					&& SwapFields(nSwapField - 1, nSwapField - 2);

				ReorderVarPanel();
				ResizeControls();

				SetActiveItem(ActiveVarCol, nSwapField - 2, nTextPosition);
				ClearFieldLinks();
				PaintFieldLinks();
				PaintHighLight();

				ModifiedInternal = true;

				if (m_MacroDispatcher != null)
					m_MacroDispatcher.SendMoveFieldUpEvent();
			}
			else
			{
				// No pairs are involved. This is the only branch whose swap passes true and that
				// is not followed by ReorderVarPanel and SetActiveItem calls here.
				if (nSwapField > 0)
					bMoved = SwapFields(nSwapField - 1, nSwapField, true);
				else
					bMoved = false;

				ModifiedInternal = true;

				if (m_MacroDispatcher != null)
					m_MacroDispatcher.SendMoveFieldUpEvent();
			}

			ChangeEvent = true;

			// For a pair, the scroll check uses its top row, so the whole pair ends up visible.
			if (IsFieldLinkedAbove(CurrentVarField))
				pMarcEdit = (MarcTextBox)m_MarcTextArray.Item(CurrentVarField - 1);
			else
				pMarcEdit = (MarcTextBox)m_MarcTextArray.Item(CurrentVarField);

			if (pMarcEdit != null)
			{
				// y is the row's top relative to the scrolling viewport, so a negative value means
				// it lies above the visible area.
				int y = VarPanel.Location.Y + pMarcEdit.Location.Y;
				if (y < 0)
				{
					// AutoScrollPosition reads back negative but is set with positive values. With
					// a read of -300 and y = -40, the new offset 260 brings the row to the top.
					int nNewPos = -this.ScrollFieldsPanel.AutoScrollPosition.Y + y;
					Point newPos = new Point(this.ScrollFieldsPanel.AutoScrollPosition.X, nNewPos);
					this.ScrollFieldsPanel.AutoScrollPosition = newPos;
					Refresh();
				}
			}

			return bMoved;
		}

		/// <summary>
		/// The mirror of MoveFieldUp. It looks at the current row and the row below to move a pair,
		/// or a single row past a pair, downward as one block.
		/// </summary>
		public bool MoveFieldDown()
		{
			DeselectAll();
			ChangeEvent = false;
			int nSwapField = CurrentVarField;
			bool bMoved;
			MarcTextBox pMarcEdit = null;

			if (IsFieldLinkedBelow(nSwapField))
			{
				// The pair occupies n and n+1, so at least one row must follow it.
				if (nSwapField < FieldCount - 2)
				{
					if (IsFieldLinkedBelow(nSwapField + 2))
					{
						pMarcEdit = GetActiveItem(nSwapField);
						int nTextPosition = pMarcEdit.SelectionStart;

						// Rows A B C D at n..n+3 become A C B D, A C D B, C A D B, then C D A B.
						bMoved = SwapFields(nSwapField + 1, nSwapField + 2)
							&& SwapFields(nSwapField + 2, nSwapField + 3)
							&& SwapFields(nSwapField, nSwapField + 1)
							&& SwapFields(nSwapField + 1, nSwapField + 2);

						ReorderVarPanel();
						ResizeControls();

						SetActiveItem(ActiveVarCol, nSwapField + 2, nTextPosition);
						ClearFieldLinks();
						PaintFieldLinks();
						PaintHighLight();
					}
					else
					{
						pMarcEdit = GetActiveItem(nSwapField);
						int nTextPosition = pMarcEdit.SelectionStart;

						// Rows A B X at n..n+2 become A X B, then X A B.
						bMoved = SwapFields(nSwapField + 1, nSwapField + 2)
							&& SwapFields(nSwapField, nSwapField + 1);

						ReorderVarPanel();
						ResizeControls();

						SetActiveItem(ActiveVarCol, nSwapField + 1, nTextPosition);
						ClearFieldLinks();
						PaintFieldLinks();
						PaintHighLight();
					}

					ModifiedInternal = true;

					if (m_MacroDispatcher != null)
						m_MacroDispatcher.SendMoveFieldDownEvent();
				}
				else
					bMoved = false;
			}
			else if (IsFieldLinkedAbove(nSwapField))
			{
				// bMoved starts false because the bound check below can skip every swap.
				bMoved = false;

				if (nSwapField < FieldCount - 1)
				{
					if (IsFieldLinkedBelow(nSwapField + 1))
					{
						pMarcEdit = GetActiveItem(nSwapField);
						int nTextPosition = pMarcEdit.SelectionStart;

						// Rows A B C D at n-1..n+2 become A C B D, A C D B, C A D B, then C D A B.
						// B, the current field, ends at n+2.
						bMoved = SwapFields(nSwapField, nSwapField + 1)
							&& SwapFields(nSwapField + 1, nSwapField + 2)
							&& SwapFields(nSwapField - 1, nSwapField)
							&& SwapFields(nSwapField, nSwapField + 1);

						ReorderVarPanel();
						ResizeControls();

						SetActiveItem(ActiveVarCol, nSwapField + 2, nTextPosition);
						ClearFieldLinks();
						PaintFieldLinks();
						PaintHighLight();
					}
					else
					{
						pMarcEdit = GetActiveItem(nSwapField);
						int nTextPosition = pMarcEdit.SelectionStart;

						// Rows A B X at n-1..n+1 become A X B, then X A B.
						bMoved = SwapFields(nSwapField, nSwapField + 1)
							&& SwapFields(nSwapField - 1, nSwapField);

						ReorderVarPanel();
						ResizeControls();

						SetActiveItem(ActiveVarCol, nSwapField + 1, nTextPosition);
						ClearFieldLinks();
						PaintFieldLinks();
						PaintHighLight();
					}
				}

				ModifiedInternal = true;

				if (m_MacroDispatcher != null)
					m_MacroDispatcher.SendMoveFieldDownEvent();

			}
			else
			{
				if (IsFieldLinkedBelow(nSwapField + 1))
				{
					pMarcEdit = GetActiveItem(nSwapField);
					int nTextPosition = pMarcEdit.SelectionStart;

					// Rows X A B at n..n+2 become A X B, then A B X, which moves the single row
					// below the pair.
					bMoved = SwapFields(nSwapField, nSwapField + 1)
						&& SwapFields(nSwapField + 1, nSwapField + 2);

					ReorderVarPanel();
					ResizeControls();

					SetActiveItem(ActiveVarCol, nSwapField + 2, nTextPosition);
					ClearFieldLinks();
					PaintFieldLinks();
					PaintHighLight();
				}
				else
				if (nSwapField < FieldCount - 1)
					bMoved = SwapFields(nSwapField + 1, nSwapField, true);
				else
					bMoved = false;

				if (m_MacroDispatcher != null)
					m_MacroDispatcher.SendMoveFieldDownEvent();
			}

			ModifiedInternal = true;
			ChangeEvent = true;

			// For a pair, the bottom row is checked, so the whole pair ends up visible.
			if (IsFieldLinkedBelow(CurrentVarField))
				pMarcEdit = (MarcTextBox)m_MarcTextArray.Item(CurrentVarField + 1);
			else
				pMarcEdit = (MarcTextBox)m_MarcTextArray.Item(CurrentVarField);

			if (pMarcEdit != null)
			{
				// y is the row's bottom edge plus m_nPadding, measured in viewport coordinates.
				int y = VarPanel.Location.Y + pMarcEdit.Location.Y + pMarcEdit.Height +  m_nPadding;
				if (y > ScrollFieldsPanel.Height)
				{
					// Only the overflow is scrolled. With a height of 400 and y = 460, an offset
					// of 300 becomes 360.
					y -= ScrollFieldsPanel.Height;
					int nNewPos = -this.ScrollFieldsPanel.AutoScrollPosition.Y + y;
					Point newPos = new Point(this.ScrollFieldsPanel.AutoScrollPosition.X, nNewPos);
					this.ScrollFieldsPanel.AutoScrollPosition = newPos;
					Refresh();
				}
			}

			return bMoved;
		}

		/// <summary>
		/// Starts from true, so the result stays true when the arrays are not valid or any of the
		/// row's four boxes is missing.
		/// </summary>
		public bool CanDeleteCurrentField()
		{
			bool bCanDelete = true;

			if (IsValidArrays)
			{
				// While the fixed or constant array is active, the current row is not a variable
				// field, so it cannot be deleted.
				if (m_FixedEditArray.ActiveArray)
					bCanDelete = false;
				else
				if (m_ConstEditArray.ActiveArray)
					bCanDelete = false;
				else
				{
					MarcTextBox pTagEdit = (MarcTextBox)m_MarcTagArray.Item(CurrentVarField);
					MarcTextBox pIndicator1Edit = (MarcTextBox)m_Indicator1Array.Item(CurrentVarField);
					MarcTextBox pIndicator2Edit = (MarcTextBox)m_Indicator2Array.Item(CurrentVarField);
					MarcTextBox pMarcEdit = (MarcTextBox)m_MarcTextArray.Item(CurrentVarField);

					// The "LDR" tag is refused only when none of the four boxes is read-only.
					if (pTagEdit != null
						&& pIndicator1Edit != null
						&& pIndicator2Edit != null
						&& pMarcEdit != null)
					{
						// Read-only fields are not deletable unless they hold
						// a controlled heading.
						if (pTagEdit.ReadOnly || pIndicator1Edit.ReadOnly
							 || pIndicator2Edit.ReadOnly || pMarcEdit.ReadOnly)
						{
							if (pMarcEdit.ControlledHeading == false)
								bCanDelete = false;
						}
						else if (pTagEdit.Text == "LDR")
							bCanDelete = false;
					}
				}
			}

			return bCanDelete;
		}

		/// <summary>
		/// Removes the current variable row from every array, or empties it when it is the only
		/// row.
		/// </summary>
		public void DeleteCurrentField()
		{
			DeselectAll();

			// Only the fixed array is checked here, not the constant array that
			// CanDeleteCurrentField also checks.
			if (m_FixedEditArray.ActiveArray == false)
			{
				ModMarcBox pModIndicatorEdit = (ModMarcBox)m_ModIndicatorArray.Item(CurrentVarField);
				MarcTextBox pTagEdit = (MarcTextBox)m_MarcTagArray.Item(CurrentVarField);
				MarcTextBox pIndicator1Edit = (MarcTextBox)m_Indicator1Array.Item(CurrentVarField);
				MarcTextBox pIndicator2Edit = (MarcTextBox)m_Indicator2Array.Item(CurrentVarField);
				MarcTextBox pMarcEdit = (MarcTextBox)m_MarcTextArray.Item(CurrentVarField);

				// The last remaining row is cleared in place instead of removed, so at least one
				// row always exists.
				if (FieldCount == 1)
				{
					if (pTagEdit != null
						&& pIndicator1Edit != null
						&& pIndicator2Edit != null
						&& pMarcEdit != null)
					{
						// Read-only fields are not deletable unless they hold
						// a controlled heading.
						if ((pTagEdit.ReadOnly || pIndicator1Edit.ReadOnly
							 || pIndicator2Edit.ReadOnly || pMarcEdit.ReadOnly)
							&& pMarcEdit.ControlledHeading == false)
							return;

						// The macro event reports an empty field at position 1.
						if (m_MacroDispatcher != null)
							m_MacroDispatcher.SendSetFieldEvent(string.Empty, 1);

						pModIndicatorEdit.Modified = true;
						pTagEdit.Clear();
						pIndicator1Edit.Clear();
						pIndicator2Edit.Clear();
						pMarcEdit.Clear();
					}
				}
				else
				{
					int nCurVarIndex = CurrentVarField;

					bool bFieldLinkModified = false;

					// Deleting one member of a pair unlinks the surviving partner by setting its
					// LinkID to NON_LINKED_FIELD.
					if (IsFieldLinkedBelow(nCurVarIndex))
					{
						if (nCurVarIndex + 1 < FieldCount)
						{
							pTagEdit = (MarcTextBox)m_MarcTagArray.Item(nCurVarIndex + 1);
							if (pTagEdit != null)
							{
								pTagEdit.LinkID = NON_LINKED_FIELD;
								bFieldLinkModified = true;
							}
						}
					}

					if (IsFieldLinkedAbove(nCurVarIndex))
					{
						if (nCurVarIndex - 1 >= 0)
						{
							pTagEdit = (MarcTextBox)m_MarcTagArray.Item(nCurVarIndex - 1);
							if (pTagEdit != null)
							{
								pTagEdit.LinkID = NON_LINKED_FIELD;
								bFieldLinkModified = true;
							}
						}
					}

					pTagEdit = (MarcTextBox)m_MarcTagArray.Item(nCurVarIndex);
					if (pTagEdit != null
						&& pIndicator1Edit != null
						&& pIndicator2Edit != null
						&& pMarcEdit != null)
					{
						// Read-only fields are not deletable unless they hold
						// a controlled heading.
						if (((pTagEdit.ReadOnly == true || pIndicator1Edit.ReadOnly == true
							 || pIndicator2Edit.ReadOnly == true || pMarcEdit.ReadOnly == true)
							&& pMarcEdit.ControlledHeading == false))
							return;

						// Macro events use a one-based position, hence nCurVarIndex + 1.
						if (m_MacroDispatcher != null)
							m_MacroDispatcher.SendDeleteFieldEvent(nCurVarIndex + 1);

						// Focus moves before the row is removed. Row 1 gets focus with ChangeEvent
						// off and becomes row 0 once the removal shifts it up.
						if (nCurVarIndex == 0)
						{
							MarcTextBox pActiveMarcEdit = GetActiveItem(nCurVarIndex + 1);
							if (pActiveMarcEdit != null)
							{
								ChangeEvent = false;
								pActiveMarcEdit.Focus();
								ChangeEvent = true;
							}
						}
						else
						if (nCurVarIndex == FieldCount - 1)
						{
							// The last row hands focus to the row above, whose index survives the
							// removal.
							NavigateUpVar(nCurVarIndex, false, false, true);
						}
						else
						{
							// After the removal the next row slides into nCurVarIndex, so
							// CurrentVarField is reset to that index.
							NavigateDownVar(nCurVarIndex);
							CurrentVarField = nCurVarIndex;
						}

						if (bFieldLinkModified)
							ClearFieldLinks();

						m_bSelectAllAfterNaigate = false;

						// All five arrays lose the same index so that their rows stay aligned with
						// FieldCount.
						m_ModIndicatorArray.Remove(nCurVarIndex);
						m_MarcTagArray.Remove(nCurVarIndex);
						m_Indicator1Array.Remove(nCurVarIndex);
						m_Indicator2Array.Remove(nCurVarIndex);
						m_MarcTextArray.Remove(nCurVarIndex);
						FieldCount--;

						ResizeControls();
						PaintHighLight();
						ModifiedInternal = true;
					}
				}
			}
		}
	}
}
