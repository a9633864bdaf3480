using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace AxALAPickCtrlLib
{
	/// <summary>
	/// The ALA character picker: a grid of the ALA characters to pick from. It was an ActiveX control
	/// (ALAPickCtrlLib.ALAPickCtrlClass, hosted through AxHost); ActiveX does not exist under Mono, so the
	/// control is managed, with the members its host (UtilityLib.ALACharacterSelection) uses.
	/// Its events are raised through AxALAPickCtrlEventMulticaster, as the ActiveX events were.
	/// </summary>
	public class AxALAPickCtrl : Control, ISupportInitialize
	{
		private const int nColumns = 16;
		private const int nCellSize = 24;

		private AxALAPickCtrlEventMulticaster eventMulticaster;
		private AxHost.State ocxState;
		private ArrayList m_aNames = new ArrayList();      // character names, UtilityLib.ALAChars order
		private ArrayList m_aALACodes = new ArrayList();   // ALA font code per character
		private ArrayList m_aUnicodes = new ArrayList();   // Unicode per character (what the grid shows)
		private ArrayList m_aCombining = new ArrayList();  // combining (non-spacing) per character
		private string[] m_aLanguages = { "English" };     // languages of the character names
		private int m_nSelection = 0;
		private int m_nLanguage = 0;
		private string m_sExePath;
		private bool m_bReady = false;

		public event _DALAPickCtrlEvents_EnumALACharsEventHandler EnumALAChars;
		public event _DALAPickCtrlEvents_EnumLanguageTypesEventHandler EnumLanguageTypes;
		public event _DALAPickCtrlEvents_SelectionChangedEventHandler SelectionChanged;
		public event _DALAPickCtrlEvents_SelectionMadeEventHandler SelectionMade;
		public event _DALAPickCtrlEvents_ControlReadyEventHandler ControlReady;

		public AxALAPickCtrl()
		{
			eventMulticaster = new AxALAPickCtrlEventMulticaster(this);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.Selectable, true);
			BackColor = SystemColors.Window;
			Font = new Font(FontFamily.GenericSansSerif, 12f);
			TabStop = true;
			LoadCharacters();
			Size = new Size(CtrlWidth, CtrlHeight);
		}

		/// <summary>
		/// The designer state of the ActiveX control; kept for the host's designer code, not used.
		/// </summary>
		[Browsable(false)]
		public AxHost.State OcxState
		{
			get { return ocxState; }
			set { ocxState = value; }
		}

		/// <summary>
		/// The size the grid needs.
		/// </summary>
		public int CtrlWidth
		{
			get { return nColumns * nCellSize + 1; }
		}

		public int CtrlHeight
		{
			get { return Math.Max(1, (m_aNames.Count + nColumns - 1) / nColumns) * nCellSize + 1; }
		}

		/// <summary>
		/// The characters are UtilityLib.ALAChars (name, ALA font code, Unicode), in its order. UtilityLib hosts
		/// this control (it references this assembly), so the list is read late-bound to keep the reference one-way.
		/// </summary>
		private void LoadCharacters()
		{
			Type alaChars = Type.GetType("UtilityLib.ALAChars, UtilityLib");
			if (alaChars == null)
			{
				return;
			}
			long lCount = (long)alaChars.GetProperty("Count").GetValue(null, null);
			MethodInfo getAt = alaChars.GetMethod("GetAt");
			for (int i = 0; i < lCount; i++)
			{
				object item = getAt.Invoke(null, new object[] { i });
				Type itemType = item.GetType();
				m_aNames.Add((string)itemType.GetField("m_description").GetValue(item));
				m_aALACodes.Add((long)itemType.GetField("m_ALACode").GetValue(item));
				m_aUnicodes.Add((long)itemType.GetField("m_code").GetValue(item));
				m_aCombining.Add((bool)itemType.GetField("m_combining").GetValue(item));
			}
		}

		void ISupportInitialize.BeginInit()
		{
		}

		/// <summary>
		/// The host has set the control up and subscribed its events: enumerate the characters and
		/// the languages, then tell it the control is ready (before the host form's Load).
		/// </summary>
		void ISupportInitialize.EndInit()
		{
			Enumerate();
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			Enumerate();
		}

		private void Enumerate()
		{
			if (m_bReady)
			{
				return;
			}
			m_bReady = true;
			foreach (string sName in m_aNames)
			{
				eventMulticaster.EnumALAChars(sName);
			}
			foreach (string sLang in m_aLanguages)
			{
				eventMulticaster.EnumLanguageTypes(sLang);
			}
			eventMulticaster.ControlReady(1);
		}

		internal void RaiseOnEnumALAChars(object sender, _DALAPickCtrlEvents_EnumALACharsEvent e)
		{
			if (EnumALAChars != null)
			{
				EnumALAChars(sender, e);
			}
		}

		internal void RaiseOnEnumLanguageTypes(object sender, _DALAPickCtrlEvents_EnumLanguageTypesEvent e)
		{
			if (EnumLanguageTypes != null)
			{
				EnumLanguageTypes(sender, e);
			}
		}

		internal void RaiseOnSelectionChanged(object sender, _DALAPickCtrlEvents_SelectionChangedEvent e)
		{
			if (SelectionChanged != null)
			{
				SelectionChanged(sender, e);
			}
		}

		internal void RaiseOnSelectionMade(object sender, _DALAPickCtrlEvents_SelectionMadeEvent e)
		{
			if (SelectionMade != null)
			{
				SelectionMade(sender, e);
			}
		}

		internal void RaiseOnControlReady(object sender, _DALAPickCtrlEvents_ControlReadyEvent e)
		{
			if (ControlReady != null)
			{
				ControlReady(sender, e);
			}
		}

		/// <summary>
		/// Greater than 0 when the grid has the focus.
		/// </summary>
		public int HasFocus()
		{
			return ContainsFocus ? 1 : 0;
		}

		/// <summary>
		/// Moves the selection for a key (Keys value): arrows by a cell or a row, Home/End to the first/last
		/// character. Raises SelectionChanged when it moves; returns the selection.
		/// </summary>
		public int ChangeCharSelection(int nChar)
		{
			int nNew = m_nSelection;
			switch ((Keys)nChar)
			{
				case Keys.Left:
					nNew--;
					break;
				case Keys.Right:
					nNew++;
					break;
				case Keys.Up:
					nNew -= nColumns;
					break;
				case Keys.Down:
					nNew += nColumns;
					break;
				case Keys.Home:
					nNew = 0;
					break;
				case Keys.End:
					nNew = m_aNames.Count - 1;
					break;
			}
			if (nNew >= 0 && nNew < m_aNames.Count && nNew != m_nSelection)
			{
				MoveSelection(nNew);
			}
			return m_nSelection;
		}

		/// <summary>
		/// The ALA font code of the character at the name index (32, a space, where there is none).
		/// </summary>
		public int GetSelectedChar(int lNameIndex)
		{
			if (lNameIndex < 0 || lNameIndex >= m_aALACodes.Count)
			{
				return 32;
			}
			return (int)(long)m_aALACodes[lNameIndex];
		}

		/// <summary>
		/// Selects the character at the index (the host's name list follows the same order); no event.
		/// </summary>
		public int SetCharacterSelection(int lIndex)
		{
			if (lIndex >= 0 && lIndex < m_aNames.Count)
			{
				m_nSelection = lIndex;
				Invalidate();
			}
			return m_nSelection;
		}

		public int SetLanguageSelection(int lIndex)
		{
			if (lIndex >= 0 && lIndex < m_aLanguages.Length)
			{
				m_nLanguage = lIndex;
			}
			return m_nLanguage;
		}

		public int SetExePath(string sExePath)
		{
			m_sExePath = sExePath;
			return 0;
		}

		private void MoveSelection(int nIndex)
		{
			m_nSelection = nIndex;
			Invalidate();
			eventMulticaster.SelectionChanged(nIndex);
		}

		private int IndexAt(Point pt)
		{
			int nIndex = (pt.Y / nCellSize) * nColumns + (pt.X / nCellSize);
			if (pt.X < 0 || pt.Y < 0 || pt.X >= nColumns * nCellSize || nIndex >= m_aNames.Count)
			{
				return -1;
			}
			return nIndex;
		}

		protected override bool IsInputKey(Keys keyData)
		{
			return keyData == Keys.Enter || base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Enter && m_aNames.Count > 0)
			{
				eventMulticaster.SelectionMade(m_nSelection);
				e.Handled = true;
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			int nIndex = IndexAt(e.Location);
			if (nIndex >= 0 && nIndex != m_nSelection)
			{
				MoveSelection(nIndex);
			}
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			int nIndex = IndexAt(e.Location);
			if (nIndex >= 0)
			{
				eventMulticaster.SelectionMade(nIndex);
			}
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			Invalidate();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Center;
			format.LineAlignment = StringAlignment.Center;
			for (int i = 0; i < m_aNames.Count; i++)
			{
				Rectangle cell = new Rectangle((i % nColumns) * nCellSize, (i / nColumns) * nCellSize, nCellSize, nCellSize);
				bool bSelected = (i == m_nSelection);
				if (bSelected)
				{
					g.FillRectangle(SystemBrushes.Highlight, cell);
				}
				g.DrawRectangle(SystemPens.ControlDark, cell);
				// A combining mark is shown on a dotted circle, as character charts show it.
				string sGlyph = char.ConvertFromUtf32((int)(long)m_aUnicodes[i]);
				if ((bool)m_aCombining[i])
				{
					sGlyph = "\u25CC" + sGlyph;
				}
				g.DrawString(sGlyph, Font, bSelected ? SystemBrushes.HighlightText : SystemBrushes.WindowText, cell, format);
				if (bSelected && Focused)
				{
					ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(cell, -2, -2));
				}
			}
			format.Dispose();
		}
	}

	public delegate void _DALAPickCtrlEvents_EnumALACharsEventHandler(object sender, _DALAPickCtrlEvents_EnumALACharsEvent e);

	public class _DALAPickCtrlEvents_EnumALACharsEvent
	{
		public string charNameEntry;

		public _DALAPickCtrlEvents_EnumALACharsEvent(string charNameEntry)
		{
			this.charNameEntry = charNameEntry;
		}
	}

	public delegate void _DALAPickCtrlEvents_EnumLanguageTypesEventHandler(object sender, _DALAPickCtrlEvents_EnumLanguageTypesEvent e);

	public class _DALAPickCtrlEvents_EnumLanguageTypesEvent
	{
		public string sLang;

		public _DALAPickCtrlEvents_EnumLanguageTypesEvent(string sLang)
		{
			this.sLang = sLang;
		}
	}

	public delegate void _DALAPickCtrlEvents_SelectionChangedEventHandler(object sender, _DALAPickCtrlEvents_SelectionChangedEvent e);

	public class _DALAPickCtrlEvents_SelectionChangedEvent
	{
		public int nIndex;

		public _DALAPickCtrlEvents_SelectionChangedEvent(int nIndex)
		{
			this.nIndex = nIndex;
		}
	}

	public delegate void _DALAPickCtrlEvents_SelectionMadeEventHandler(object sender, _DALAPickCtrlEvents_SelectionMadeEvent e);

	public class _DALAPickCtrlEvents_SelectionMadeEvent
	{
		public int lSelectedIndex;

		public _DALAPickCtrlEvents_SelectionMadeEvent(int lSelectedIndex)
		{
			this.lSelectedIndex = lSelectedIndex;
		}
	}

	public delegate void _DALAPickCtrlEvents_ControlReadyEventHandler(object sender, _DALAPickCtrlEvents_ControlReadyEvent e);

	public class _DALAPickCtrlEvents_ControlReadyEvent
	{
		public int lCtrlReady;

		public _DALAPickCtrlEvents_ControlReadyEvent(int lCtrlReady)
		{
			this.lCtrlReady = lCtrlReady;
		}
	}
}
