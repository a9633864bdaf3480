using System.Collections;
using System.Windows.Forms;

namespace TemplateEditor
{
	/// <summary>
	/// One column (or area) of editor controls: the modified marks, tags, indicators and texts of
	/// the variable fields, or the labels and boxes of the fixed and constant areas. The controls
	/// live on HostPanel; each one's Tag (and a MarcTextBox's CtrlIndex) is its index here.
	/// </summary>
	public class ControlArray
	{
		private ArrayList m_Controls = new ArrayList();
		private Panel m_HostPanel;
		private RecordEditor m_HostForm;
		private string m_sName;
		private bool m_bActiveArray;
		private bool m_bUseReadOnlyColor;

		public ControlArray(Panel hostPanel, RecordEditor hostForm, string sName)
		{
			m_HostPanel = hostPanel;
			m_HostForm = hostForm;
			m_sName = sName;
		}

		public int Count { get { return m_Controls.Count; } }
		public bool ActiveArray { get { return m_bActiveArray; } set { m_bActiveArray = value; } }
		public bool UseReadOnlyColor { get { return m_bUseReadOnlyColor; } set { m_bUseReadOnlyColor = value; } }
		public Panel HostPanel { get { return m_HostPanel; } set { m_HostPanel = value; } }
		public RecordEditor HostForm { get { return m_HostForm; } set { m_HostForm = value; } }

		/// <summary>The control at nIndex, or null outside the array.</summary>
		public Control Item(int nIndex)
		{
			return (nIndex >= 0 && nIndex < m_Controls.Count) ? (Control)m_Controls[nIndex] : null;
		}

		[System.Runtime.CompilerServices.IndexerName("Items")]
		public Control this[int nIndex] { get { return Item(nIndex); } }

		/// <summary>Puts ctrl at nIndex (the end when out of range) and onto the host panel.</summary>
		internal void Insert(int nIndex, Control ctrl)
		{
			if (nIndex < 0 || nIndex > m_Controls.Count)
				nIndex = m_Controls.Count;
			m_Controls.Insert(nIndex, ctrl);
			ctrl.Name = m_sName + nIndex;
			if (m_HostPanel != null)
				m_HostPanel.Controls.Add(ctrl);
			Renumber();
		}

		private void Renumber()
		{
			for (int i = 0; i < m_Controls.Count; i++)
			{
				Control c = (Control)m_Controls[i];
				c.Tag = i;
				if (c is MarcTextBox)
					((MarcTextBox)c).CtrlIndex = i;
			}
		}

		public void Remove(int nIndex)
		{
			Control c = Item(nIndex);
			if (c == null)
				return;
			m_Controls.RemoveAt(nIndex);
			// Mono leaves no window with the focus when the focused box goes, and no click gives it back: the panel takes it first
			if (c.Focused && m_HostPanel != null)
				m_HostPanel.Focus();
			if (c.Parent != null)
				c.Parent.Controls.Remove(c);
			c.Dispose();
			Renumber();
		}

		/// <summary>Removes every control; bDispose also frees them.</summary>
		public void RemoveAll(bool bDispose)
		{
			foreach (Control c in m_Controls)
			{
				if (c.Parent != null)
					c.Parent.Controls.Remove(c);
				if (bDispose)
					c.Dispose();
			}
			m_Controls.Clear();
		}

		/// <summary>Removes and frees every control of the array.</summary>
		public void ClearAll()
		{
			RemoveAll(true);
		}

		public void SetText(int nIndex, string sText)
		{
			Control c = Item(nIndex);
			if (c != null)
				c.Text = sText;
		}

		/// <summary>Gives the control at nIndex the text of the one before it.</summary>
		public void ShiftTextContents(int nIndex)
		{
			Control c = Item(nIndex), p = Item(nIndex - 1);
			if (c != null && p != null)
			{
				c.Text = p.Text;
				if (c is MarcTextBox && p is MarcTextBox)
					((MarcTextBox)c).ReadOnly = ((MarcTextBox)p).ReadOnly;
			}
		}

		/// <summary>Lays the fixed-field combo over textBox, which it edits until RemoveCombo.</summary>
		public void InsertCombo(MarcTextBox textBox, FixedFieldCombo combo)
		{
			combo.Tag = textBox.CtrlIndex;
			if (combo.Parent != textBox.Parent && textBox.Parent != null)
				textBox.Parent.Controls.Add(combo);
			combo.Show();
			combo.BringToFront();
			combo.Focus();
		}

		public void RemoveCombo()
		{
			if (m_HostForm != null)
				m_HostForm.HideFixedFieldCombo();
		}

		// true when the caret of box nIndex is at its end (the move leaves the box); otherwise the
		// caret moves one character right, extending the selection with Shift.
		public bool NavigateRight(int nIndex, bool bShiftKey)
		{
			TextBoxBase box = Item(nIndex) as TextBoxBase;
			if (box == null)
				return false;
			int nEnd = box.SelectionStart + box.SelectionLength;
			if (nEnd >= box.TextLength && (bShiftKey || box.SelectionLength == 0 || box.SelectionLength == box.TextLength))
				return true;
			if (bShiftKey)
				box.Select(box.SelectionStart, box.SelectionLength + 1);
			else if (box.SelectionLength > 0)
				box.Select(nEnd, 0);
			else
				box.Select(box.SelectionStart + 1, 0);
			return false;
		}

		public bool NavigateLeft(int nIndex, bool bShiftKey)
		{
			TextBoxBase box = Item(nIndex) as TextBoxBase;
			if (box == null)
				return false;
			if (box.SelectionStart == 0 && (bShiftKey || box.SelectionLength == 0 || box.SelectionLength == box.TextLength))
				return true;
			if (bShiftKey)
				box.Select(box.SelectionStart - 1, box.SelectionLength + 1);
			else if (box.SelectionLength > 0)
				box.Select(box.SelectionStart, 0);
			else
				box.Select(box.SelectionStart - 1, 0);
			return false;
		}

		// true when the caret is on the box's last line (the move goes to the next row); otherwise
		// the caret goes one line down within the box.
		public bool NavigateDown(int nIndex, bool ctrlKey, bool bShiftKey)
		{
			TextBoxBase box = Item(nIndex) as TextBoxBase;
			if (box == null)
				return false;
			int nLine = box.GetLineFromCharIndex(box.SelectionStart);
			if (ctrlKey || nLine >= box.GetLineFromCharIndex(box.TextLength))
				return true;
			int nCol = box.SelectionStart - box.GetFirstCharIndexFromLine(nLine);
			int nNext = box.GetFirstCharIndexFromLine(nLine + 1);
			int nNextEnd = nLine + 2 <= box.GetLineFromCharIndex(box.TextLength) ? box.GetFirstCharIndexFromLine(nLine + 2) : box.TextLength;
			box.Select(System.Math.Min(nNext + nCol, nNextEnd), 0);
			return false;
		}

		public bool NavigateUpVar(int nIndex, bool bIgnoreMultiLine)
		{
			TextBoxBase box = Item(nIndex) as TextBoxBase;
			if (box == null)
				return false;
			int nLine = box.GetLineFromCharIndex(box.SelectionStart);
			if (bIgnoreMultiLine || nLine == 0)
				return true;
			int nCol = box.SelectionStart - box.GetFirstCharIndexFromLine(nLine);
			int nPrev = box.GetFirstCharIndexFromLine(nLine - 1);
			box.Select(System.Math.Min(nPrev + nCol, box.GetFirstCharIndexFromLine(nLine) - 1), 0);
			return false;
		}

		// The box on the next row down (or up) nearest to box nIndex across; -1 when none.
		private int NearestOnNextRow(int nIndex, int nDirection)
		{
			Control c = Item(nIndex);
			if (c == null)
				return -1;
			int nBest = -1, nBestRowY = 0, nBestDx = int.MaxValue;
			for (int i = 0; i < m_Controls.Count; i++)
			{
				Control o = (Control)m_Controls[i];
				int dy = (o.Top - c.Top) * nDirection;
				if (dy <= 0 || !o.Visible || (o is TextBoxBase && ((TextBoxBase)o).ReadOnly))
					continue;
				int dx = System.Math.Abs(o.Left - c.Left);
				if (nBest == -1 || dy < nBestRowY || (dy == nBestRowY && dx < nBestDx))
				{
					nBest = i;
					nBestRowY = dy;
					nBestDx = dx;
				}
			}
			return nBest;
		}

		public int NavigateDownFixed(int nIndex) { return NearestOnNextRow(nIndex, 1); }
		public int NavigateUpFixed(int nIndex) { return NearestOnNextRow(nIndex, -1); }
	}
}
