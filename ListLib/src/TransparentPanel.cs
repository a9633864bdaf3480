using System.Windows.Forms;

namespace ListLib
{
	public class TransparentPanel : Panel
	{
		private ListBase m_ParentList;

		private bool m_bTransparent = true;

		public bool SetVScroll
		{
			set
			{
				VScroll = value;
			}
		}

		public bool SetHScroll
		{
			set
			{
				HScroll = value;
			}
		}

		public bool Transparent
		{
			get
			{
				return m_bTransparent;
			}
			set
			{
				m_bTransparent = value;
			}
		}

		public TransparentPanel(ListBase parentList)
		{
			m_ParentList = parentList;
			SetStyle(ControlStyles.UserPaint, value: true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, value: true);
			SetStyle(ControlStyles.DoubleBuffer, value: true);
		}

		/// <summary>
		/// While the panel is transparent, the background is not erased, so the painting underneath
		/// shows through.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			if (!m_bTransparent)
			{
				base.OnPaintBackground(pevent);
			}
		}
	}
}
