using System.Drawing;
using System.Windows.Forms;

namespace ListLib
{
	public class ScrollPanel : TransparentPanel
	{
		private ListBase m_ParentList;

		public ScrollPanel(ListBase parentList)
			: base(parentList)
		{
			m_ParentList = parentList;
			MouseDown += OnSelectMouseDown;
		}

		public void ScrollX(int nX)
		{
			// AutoScrollPosition reads as negative but is set with positive values, so the reading
			// is negated before the delta is added.
			Point autoScrollPosition = new Point(-AutoScrollPosition.X + nX, -AutoScrollPosition.Y);
			AutoScrollPosition = autoScrollPosition;
		}

		public void ScrollY(int nY)
		{
			Point autoScrollPosition = new Point(-AutoScrollPosition.X, -AutoScrollPosition.Y + nY);
			AutoScrollPosition = autoScrollPosition;
		}

		private void OnSelectMouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				m_ParentList.SelectFromMouseDown(e.Y);
			}
			else if (e.Button == MouseButtons.Right && m_ParentList.ListContextMenu != null)
			{
				m_ParentList.LoadMenuStrings();
				// The menu's Y position is shifted by PaintStart and placed relative to the parent
				// list, not this panel.
				Point position = new Point(e.X, e.Y + m_ParentList.PaintStart);
				m_ParentList.ListContextMenu.Show(m_ParentList, position);
			}
		}

		protected override void WndProc(ref Message message)
		{
			switch (message.Msg)
			{
			}
			base.WndProc(ref message);
		}
	}
}
