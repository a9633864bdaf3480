/*
 * Shows rows of tab-separated text under a row of column headers in a Windows Forms window, with
 * mouse and keyboard selection, column resize, move, hide and sort, clipboard copy and XML-based
 * printing. Rows live in a ListData of ListRow objects and columns in a ListHeader of HeaderButton
 * objects; every row mirrors the header's per-column width, type and visibility, so each header
 * change is pushed to all rows. All drawing hangs off the list panel's Paint event: OnPaint lazily
 * builds fonts and brushes in CreateGDI, measures rows in InitRows when m_bNeedsResize is set,
 * then paints the header, rows and rule lines. Selection state is the Selected flag on each row
 * plus m_nCurrentRow and the shift-range anchor m_nSelectRangeAnchor. Changes are reported to the
 * host through the m_FireListEvent and m_FireClosingEvent delegates. Column widths, order and
 * visibility round-trip as pipe-separated strings.
 */
using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Resources;
using System.Globalization;
using System.Text;
using System.Xml;
using UtilityLib;
using MacroEventLib;
using KeymapsLib;

namespace ListLib
{
	/// <summary>
	/// Protected members (the panels, m_List, m_nCurrentRow, CreateList, FireSelectionEvent) are
	/// reachable from derived forms; the parameterless constructor leaves panels and data null
	/// until CreateList is called.
	/// </summary>
	public class ListBase : Form
	{
		/// <summary>
		/// CELLHEIGHTMAX widens the visible window in RefreshCurrentRow, GetRowFromDevice and
		/// PaintRows by 350 pixels above and below, so rows partly on screen are still handled.
		/// </summary>
		internal const int CELLSPACING = 4;
		/// <summary>
		/// MINCELLWIDTH is the floor SetColumnWidths applies to a parsed width; DEFAULTCELLWIDTH is
		/// used for every column when no width string is stored.
		/// </summary>
		internal const int MINCELLWIDTH = 10;
		internal const int DEFAULTCELLWIDTH = 50;
		internal const int CELLHEIGHTMAX = 350;
		internal const int FOCUSRECTMARGIN = 2;
		/// <summary>
		/// MAX_NUMBER serves as an oversized width or height, so focus rectangles, invalidated
		/// strips and rule lines run past any realistic panel edge.
		/// </summary>
		internal const int MAX_NUMBER = 99999;
		internal const int MIN_CELL_CHARS = 1;
		/// <summary>
		/// RESIZE_SENSITIVITY is the pixel tolerance on each side of a column border for resize hit
		/// tests and move drop targets.
		/// </summary>
		internal const int RESIZE_SENSITIVITY = 3;
		/// <summary>
		/// HEADER_OVERSIZE scales the font's character height to give the header panel height in
		/// SizeHeaderPanel.
		/// </summary>
		internal const double HEADER_OVERSIZE = 1.2f;

		/// <summary>
		/// Handled in WndProc, where the message's LParam is compared with this form's handle to
		/// tell activation from deactivation.
		/// </summary>
		internal const int WM_MDIACTIVATE = 546;

		private string m_sFontFace = "Arial";

		private System.ComponentModel.Container components;
		protected ScrollPanel m_ListPanel;
		protected TransparentPanel m_HeaderPanel;
		protected ListData m_List;
		private ListHeader m_Header;
		private ResourceManager m_SystemStringMgr;
		private ResourceManager m_MessageStringMgr;
		private System.Drawing.Font m_Font;
		private CultureInfo m_CI;
		private Cursor m_CursorMove;
		private SolidBrush m_NormalTextBrush;
		private SolidBrush m_NormalBackgroundBrush;
		private SolidBrush m_SelectedTextBrush;
		private SolidBrush m_SelectedBackgroundBrush;
		private SolidBrush m_BackAlternate;
		private SolidBrush m_RuleBrush;
		private SolidBrush m_ControlBrush;
		private Pen m_DarkPen;
		private Pen m_DarkDarkPen;
		private Pen m_LitePen;
		private string m_sListNameID;
		private string m_sListHelpID;
		private string m_sColumnWidths;
		/// <summary>
		/// False until CreateGDI builds the font, brushes and pens; most painting and measuring
		/// methods do nothing while it is false.
		/// </summary>
		private bool m_bValidGDI;
		/// <summary>
		/// Set by the first successful InitRows; until then OnPaint keeps both panels hidden, and
		/// visibility-window checks are bypassed.
		/// </summary>
		private bool m_bReadyToPaint;
		/// <summary>
		/// While true, painting and RefreshCurrentRow only consider rows inside the visible window;
		/// callers clear it briefly to force a pass over every row.
		/// </summary>
		private bool m_bFastUpdate = true;
		/// <summary>
		/// InitRows only remeasures row heights and offsets when this is set; any method that adds
		/// or removes rows sets it before calling InitRows.
		/// </summary>
		private bool m_bNeedsResize = true;
		/// <summary>
		/// Set when a mouse press lands on a column border; while set, header mouse moves resize
		/// that column and the form background is not erased.
		/// </summary>
		private bool m_bResizeCapture;
		/// <summary>
		/// When true the next PaintHeader call skips drawing; PaintHeader clears it on every call,
		/// so only one repaint is skipped.
		/// </summary>
		private bool m_bHeaderValid;
		/// <summary>
		/// Row index a Shift range grows from; plain and Ctrl clicks move it, Shift clicks and page
		/// selections keep it.
		/// </summary>
		private int m_nSelectRangeAnchor;
		private bool m_bMultiSelectEnabled = true;
		protected int m_nCurrentRow;
		/// <summary>
		/// Search index given to the next added row; each AddRow/AppendRow stores it in the row and
		/// advances it, except child rows under master-row indexing.
		/// </summary>
		private int m_nNextSearchIndex;
		private int m_nStartSearchIndex;
		/// <summary>
		/// Index of the header button pressed for sorting, or -1; a release over it sorts that
		/// column.
		/// </summary>
		private int m_nColumnDepressed = -1;
		private int m_nMouseMovePrevX;
		private int m_nMaxLineHeight = 1;
		/// <summary>
		/// Point size of the font; SetFont stores the truncated integer size.
		/// </summary>
		private int m_nTextSize = 12;
		/// <summary>
		/// Column whose border the mouse last hovered (from HitTestColumnBorder), or -1;
		/// CaptureColumn starts a resize only when this is set.
		/// </summary>
		private int m_nColumnResizeIndex = -1;
		/// <summary>
		/// Source column of a Ctrl or right-button drag in the header, or -1; MoveColumn reads it
		/// on mouse up.
		/// </summary>
		private int m_nColumnMoved = -1;
		protected ListEventReceiver m_FireListEvent;
		protected int m_nTotalDataSetCount;
		protected int m_nListTypeID;
		/// <summary>
		/// Set by the link-aware AddRow; changes how master rows are counted and indexed in
		/// GetMasterRowCount, GetMasterIndex and IsLastMasterRow.
		/// </summary>
		protected bool m_bUseMasterRowIndexing = false;
		protected int m_nTruncListType = -1;
		/// <summary>
		/// Character height of m_Font from CreateGDI; zero until then, and CreateGDI pushes the new
		/// value into every existing row.
		/// </summary>
		private double m_fLineHeight;
		private int m_nTotalListHeight;
		private string m_sLastSortColumn = "";
		private ListSorts m_eLastSortType = ListSorts.NotSorted;
		private bool m_bOnLine;
		/// <summary>
		/// Records whether the last press or drag landed on a row; OnDoubleClick only fires a
		/// selection when it is true.
		/// </summary>
		private bool m_bClickedOnList;
		private VernacularOrders m_eVernacularOrder = VernacularOrders.Top;
		/// <summary>
		/// Set only by the Reset List Sizes menu after the user confirms; exposed through
		/// DeleteListSizes.
		/// </summary>
		private bool m_bResetListSizes;

		/// <summary>
		/// Shift-extended selection (in ResetSelected and SelectFromMouseDown) only applies while
		/// this counter is 0.
		/// </summary>
		private int m_nActivationZOrder = 0;
		private WindowClosingEventReceiver m_FireClosingEvent;

		protected bool m_bShowFocusRect = true;
		protected KeysConverter m_keyConvert = null;
		protected bool m_bSortSecondary = false;
		protected Keymaps m_Keymap = null;
		/// <summary>
		/// Vertical offset of the header panel inside the form; CreateGDI replaces any nonzero
		/// value with 32 dialog units in pixels.
		/// </summary>
		protected int m_nPaintStart = 0;
		/// <summary>
		/// Delegate receiving keys that the keymap maps to something, instead of handling them
		/// locally in ProcessKeyHit.
		/// </summary>
		internal ForwardKeyEvent m_ForwardKeyEvent = null;
		internal HeaderButtonStyles m_HeaderStyle = HeaderButtonStyles.Concave;

		private Color m_clrBackground = SystemColors.Window;
		private Color m_clrText = SystemColors.WindowText;
		private Color m_clrSelectedText = SystemColors.HighlightText;
		private Color m_clrSelectedBack = SystemColors.Highlight;

		/// <summary>
		/// Context menu whose items are created in InitializeComponent and relabelled from
		/// resources by LoadMenuStrings.
		/// </summary>
		internal ContextMenu ListContextMenu;
		public MenuItem ListCopy = new MenuItem();
		public MenuItem ListSettings = new MenuItem();
		public MenuItem SelectAll = new MenuItem();
		private MenuItem ResetListSizes = new MenuItem();

		/// <summary>
		/// Same field layout as the Win32 RECT; used by the imported DrawFocusRect and as scratch
		/// storage in the private DrawFocusRect.
		/// </summary>
		public struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
		}

		/// <summary>
		/// Win32 imports; SB_HORZ and SB_VERT below are the bar selectors for the scroll-bar
		/// functions.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		public static extern int DrawFocusRect(System.IntPtr hDC,ref RECT rect);
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		public static extern int SetScrollPos (System.IntPtr hWnd, int bBar, int nPos, int bRedraw);
		[System.Runtime.InteropServices.DllImport("user32.dll")]
		public static extern int GetScrollRange (System.IntPtr hWnd, int bBar, ref int nMin, ref int nMax);
		public int PaintStart
		{
			get {return m_nPaintStart;}
			set {m_nPaintStart = value;}
		}

		internal const int SB_HORZ = 0;
		internal const int SB_VERT = 1;

		public ListBase()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Builds the panels and data structures immediately; InitializeComponent must run first
		/// because it sets up the menu and form properties that CreateList relies on.
		/// </summary>
		public ListBase(int nTextSize, string sFontFace, CultureInfo ci)
		{
			InitializeComponent();
			CreateList(nTextSize, sFontFace, ci);
		}

		/// <summary>
		/// The header panel is added before the list panel; the list panel's Paint event drives all
		/// drawing, including the header. Header panel mouse events go to the form-level
		/// OnMouseDown/Up/Move handlers, which implement sort, resize and column move.
		/// </summary>
		protected void CreateList(int nTextSize, string sFontFace, CultureInfo ci)
		{
			m_HeaderPanel = new TransparentPanel(this);

			m_HeaderPanel.BackColor = SystemColors.Control;
			m_HeaderPanel.Location = new System.Drawing.Point(0, 0);
			m_HeaderPanel.Name = "HeaderPanel";
			m_HeaderPanel.Size = new System.Drawing.Size(2, 2);
			m_HeaderPanel.TabIndex = 0;
			m_HeaderPanel.TabStop = true;
			m_HeaderPanel.Transparent = false;
			m_HeaderPanel.MouseUp += new MouseEventHandler(OnMouseUp);
			m_HeaderPanel.MouseMove += new MouseEventHandler(OnMouseMove);
			m_HeaderPanel.MouseDown += new MouseEventHandler(OnMouseDown);
			this.Controls.Add(m_HeaderPanel);

			m_ListPanel = new ScrollPanel(this);
			m_ListPanel.BackColor = SystemColors.Window;
			// Provisional position; PositionListPanel moves the panel below the header on every
			// paint.
			m_ListPanel.Location = new System.Drawing.Point(0, m_nPaintStart);
			m_ListPanel.Name = "ListPanel";
			m_ListPanel.TabIndex = 1;
			m_ListPanel.Transparent = true;
			// Transparent panel whose Paint handler is OnPaint, so rows are drawn straight onto
			// the panel's Graphics.
			m_ListPanel.Paint += new PaintEventHandler(OnPaint);
			m_ListPanel.DoubleClick += new EventHandler(OnDoubleClick);
			m_ListPanel.MouseMove += new MouseEventHandler(this.OnMouseMovePanel);
			m_ListPanel.MouseDown += new MouseEventHandler(this.OnMouseDownPanel);
			m_ListPanel.MouseUp += new MouseEventHandler(this.OnMouseUpPanel);
			m_ListPanel.AutoScroll = true;
			this.Controls.Add(m_ListPanel);

			m_List = new ListData();
			m_Header = new ListHeader(this);
			m_nTextSize = nTextSize;
			m_sFontFace = sFontFace;
			System.Reflection.Assembly resAssembly = System.Reflection.Assembly.GetExecutingAssembly();

			// SystemStrings holds the XML tag templates used by GetXML; MessageStrings holds
			// user-visible text read through GetResourceString.
			m_SystemStringMgr = new ResourceManager("ListLib.SystemStrings", resAssembly);
			m_MessageStringMgr = new ResourceManager("ListLib.MessageStrings", resAssembly);

			m_keyConvert = new KeysConverter();
			// A null culture falls back to en-US, which is then used for resource lookups and
			// date-typed columns.
			if (ci == null)
			{
				m_CI = new CultureInfo("en-US");
			}
			else
			{
				m_CI = ci;
			}	
		}

		/// <summary>
		/// Icon comes from an embedded resource; when the stream is missing the current icon stays.
		/// </summary>
		private void SetListIcon()
		{
			 System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
			System.IO.Stream myStream = myAssembly.GetManifestResourceStream("ListLib.list.ico");
			if(myStream != null)
			{
				this.Icon = new System.Drawing.Icon(myStream);
			}
		}

		public void OnMouseDownPanel(object sender, MouseEventArgs e)
		{

		}

		/// <summary>
		/// Ends any column resize drag that was released over the list panel rather than the
		/// header.
		/// </summary>
		public void OnMouseUpPanel(object sender, MouseEventArgs e)
		{
			m_bResizeCapture = false;
		}

		/// <summary>
		/// Drag selection: while the panel holds mouse capture, the range between the anchor and
		/// the row under the pointer is selected. Example: anchor 5 and pointer over row 2 select
		/// rows 2 to 5 and make row 2 current.
		/// </summary>
		public void OnMouseMovePanel(object sender, MouseEventArgs e)
		{
			if(m_bMultiSelectEnabled)
			{
				if(m_ListPanel.Capture == true)	//Mouse Down
				{
					Cursor.Current = Cursors.Default;

					int nY = e.Y;
					int nRow = GetRowFromDevice(nY);
					m_bClickedOnList = false;
					// GetRowFromDevice returns -1 when the pointer is outside all rows; the
					// selection is then left as it was.
					if(nRow >= 0 && nRow < m_List.Count)
					{
						m_bClickedOnList = true;
						int nStart = -1;
						int nEnd = -1;
						if(m_nSelectRangeAnchor > nRow)
						{
							nStart = nRow;
							nEnd = m_nSelectRangeAnchor;
						}
						else
						{
							nStart = m_nSelectRangeAnchor;
							nEnd = nRow;
						}
						SelectRange(nStart, nEnd);
						m_nCurrentRow = nRow;
						RefreshCurrentRow();
						m_ListPanel.Refresh();
					}
				}
			}
		}

		/// <summary>
		/// Later resource lookups and later AddColumn/AddRow type setup use the new culture.
		/// </summary>
		public void SetCulture(CultureInfo ci)
		{
			m_CI = null;
			m_CI = ci;
		}

		public int ActivationZOrder
		{
			get {return m_nActivationZOrder;}
		}

		/// <summary>
		/// Any nonzero value disables Shift range selection; ResetZOrder restores it.
		/// </summary>
		public void IncrementZOrder()
		{
			m_nActivationZOrder++;	
		}

		public void ResetZOrder()
		{
			m_nActivationZOrder = 0;
		}

		public string LastSortColumn
		{
			get {return m_sLastSortColumn;}
		}

		/// <summary>
		/// Reports the flag set by the Reset List Sizes menu; this class does not clear it.
		/// </summary>
		public bool DeleteListSizes
		{
			get {return m_bResetListSizes;}	
		}

		public ListSorts LastSortType
		{
			get {return m_eLastSortType;}
		}

		public bool SortSecondary
		{
			get {return m_bSortSecondary;}
			set {m_bSortSecondary = value;}
		}

		/// <summary>
		/// Unparsable color strings are ignored. New colors only reach the brushes when CreateGDI
		/// runs, which happens only while m_bValidGDI is false, for example after SetFont.
		/// </summary>
		public string TextColor
		{
			set
			{
				ColorConverter cConverter = new ColorConverter();
				if(cConverter.IsValid(value))
				{
					m_clrText = (Color)cConverter.ConvertFromString(value);
				}
			}
		}

		public string BackgroundColor
		{
			set
			{
				ColorConverter cConverter = new ColorConverter();
				if(cConverter.IsValid(value))
				{
					m_clrBackground = (Color)cConverter.ConvertFromString(value);
				}
			}
		}

		public string SelectedTextColor
		{
			set
			{
				ColorConverter cConverter = new ColorConverter();
				if(cConverter.IsValid(value))
				{
					m_clrSelectedText = (Color)cConverter.ConvertFromString(value);
				}
			}
		}

		public string SelectedBackgroundColor
		{
			set
			{
				ColorConverter cConverter = new ColorConverter();
				if(cConverter.IsValid(value))
				{
					m_clrSelectedBack = (Color)cConverter.ConvertFromString(value);
				}
			}
		}

		/// <summary>
		/// Backed by m_sListNameID; nothing else in this class reads it.
		/// </summary>
		public string SearchID
		{
			get{return m_sListNameID;}
			set{m_sListNameID = value;}
		}
		
		internal bool ResizeCapture
		{
			get{return m_bResizeCapture;}
			set{m_bResizeCapture = value;}
		}
		
		internal int SelectRangeAnchor
		{
			get{return m_nSelectRangeAnchor;}
			set{m_nSelectRangeAnchor = value;}
		}
		
		public void SetKeyForwarding(Keymaps keyMap, ForwardKeyEvent fr)
		{
			m_Keymap = keyMap;
			m_ForwardKeyEvent = fr;
		}

		/// <summary>
		/// Visual row count; 0 when no list has been created.
		/// </summary>
		public int RowCount
		{
			get
			{
				int nList = 0;			
				if(m_List != null)
				{
					nList = m_List.Count;
				}
				return nList;
			}
		}
		
		/// <summary>
		/// Only values below the current row count are stored, and the value is ignored when the
		/// list is empty; no repaint or event follows.
		/// </summary>
		public int CurrentRow
		{
			get{return m_nCurrentRow;}
			set
			{
				if(m_List != null)
				{
					if(m_List.Count >0 && m_List.Count > value)
					{
						m_nCurrentRow = value;
					}
				}
			}
		}

		public int MaxLineHeight
		{
			set{m_nMaxLineHeight = value;}
			get{return m_nMaxLineHeight;}
		}

		/// <summary>
		/// Setting the start also resets the counter handed to the next added row, so numbering
		/// restarts from this value.
		/// </summary>
		public int StartSearchIndex
		{
			get{return m_nStartSearchIndex;}
			set
			{
				m_nStartSearchIndex = value;
				m_nNextSearchIndex = value;
			}
		}
		
		public int NextSearchIndex
		{
			get{return m_nNextSearchIndex;}
		}

		public bool MultiSelect
		{
			get {return m_bMultiSelectEnabled;}
			set {m_bMultiSelectEnabled = value;}
		}

		public ListEventReceiver SelectionHandler
		{
			set{m_FireListEvent = value;}
		}
		
		public WindowClosingEventReceiver ClosingHandler
		{
			set{m_FireClosingEvent = value;}
		}

		public int TotalDataSetCount
		{
			get{return m_nTotalDataSetCount;}
			set{m_nTotalDataSetCount = value;}
		}

		public int ListType
		{
			get{return m_nListTypeID;}
			set{m_nListTypeID = value;}
		}

		public int TruncListType
		{
			get{return m_nTruncListType;}
			set{m_nTruncListType = value;}
		}

		public bool OnlineList
		{
			get{return m_bOnLine;}
			set{m_bOnLine = value;}
		}

		public string ListHelpID
		{
			get{return m_sListHelpID;}
			set{m_sListHelpID = value;}
		}

		/// <summary>
		/// The getter rebuilds the string from the header each time; the setter applies it right
		/// away through SetColumnWidths.
		/// </summary>
		public string ColumnWidths
		{
			get
			{
				m_sColumnWidths = GetColumnWidths();
				return m_sColumnWidths;
			}
			set
			{
				m_sColumnWidths = value;
				SetColumnWidths(m_sColumnWidths);
			}
		}

		/// <summary>
		/// Row 0 and out-of-range rows count as masters; a row is a child when it has the same
		/// nonzero LinkID as the row above. Example: LinkIDs 0, 7, 7, 0 give master, master, child,
		/// master.
		/// </summary>
		public bool IsMasterRow(int nRowToCheck)
		{
			bool bMaster = true;
			if(m_List != null)
			{
				if(nRowToCheck < m_List.Count && nRowToCheck > 0)
				{
					int nLink = m_List[nRowToCheck].LinkID;
					int nLinkPrev = m_List[nRowToCheck-1].LinkID;
					if(nLink == nLinkPrev && ((nLink != 0) || (nLinkPrev != 0)))
					{
						bMaster = false;
					}
				}
			}
			return bMaster;
		}

		/// <summary>
		/// With master indexing off, only the last row (or an out-of-range row) is true. With it
		/// on, a row is true only if every following row has its same nonzero LinkID. Example:
		/// LinkIDs 3, 4, 4 give false for row 0 and true for rows 1 and 2.
		/// </summary>
		public bool IsLastMasterRow(int nRow)
		{
			bool bLast = true;
			if(m_List != null)
			{
				if(nRow >= 0 && nRow < m_List.Count -1)
				{
					int nNextRow = nRow;
					int nLinkID = m_List[nNextRow].LinkID;
					for(int i=nNextRow+1; (i<m_List.Count && bLast != false) ; i++)
					{
						if(m_bUseMasterRowIndexing)
						{
							if(nLinkID != m_List[i].LinkID || nLinkID == 0)
							{
								bLast = false;
							}
						}
						else
						{
							bLast = false;
						}
					}
				}
			}
			return bLast;
		}

		/// <summary>
		/// Returns 0 for an out-of-range visual index; GetSearchIndex below follows the same rule.
		/// </summary>
		public int GetFullRecordIndex(int nVisualIdx)
		{
			int nIdx = 0;
			if(m_List != null)
			{
				if(nVisualIdx >= 0 && nVisualIdx < m_List.Count)
				{
					nIdx = m_List[nVisualIdx].FullRecordIndex;
				}
			}
			return nIdx;
		}
		
		public void SetFullRecordIndex(int nVisualIdx, int nFullRecordIndex)
		{
			if(m_List != null)
			{
				if(nVisualIdx >= 0 && nVisualIdx < m_List.Count)
				{
					m_List[nVisualIdx].FullRecordIndex = nFullRecordIndex;
				}
			}
		}

		public int GetSearchIndex(int nVisualIdx)
		{
			int nIdx = 0;
			if(m_List != null)
			{
				if(nVisualIdx >= 0 && nVisualIdx < m_List.Count)
				{
					nIdx = m_List[nVisualIdx].SearchIndex;
				}
			}
			return nIdx;
		}

		/// <summary>
		/// Linear scan returning the first row carrying the search index, or -1 when none does.
		/// </summary>
		public int GetVisualIndex(int nSearchIdx)
		{
			int nIdx = -1;
			if(m_List != null)
			{
				if(m_List.Count > 0)
				{
					for(int i =0; i<m_List.Count && nIdx == -1; i++)
					{
						if(m_List[i].SearchIndex == nSearchIdx)
						{
							nIdx = i;
						}
					}
				}
			}
			return nIdx;
		}

		/// <summary>
		/// Without master indexing this is the plain row count; with it, rows for which IsMasterRow
		/// is true are counted.
		/// </summary>
		public int GetMasterRowCount()
		{
			int nRC = m_List.Count;
			if(m_bUseMasterRowIndexing)
			{
				if(m_List != null)
				{
					if(m_List.Count > 0)
					{
						nRC = 0;
						for(int i = 0; i<m_List.Count; i++)
						{
							if(IsMasterRow(i))
							{
								nRC++;
							}
						}
					}
				}
			}
			return nRC;
		}

		/// <summary>
		/// Counts master rows from 0 through nVisual and subtracts one, giving a zero-based master
		/// position. Example: LinkIDs 0, 5, 5, 0 and nVisual 2 count masters at rows 0 and 1, so
		/// the result is 1. An empty list gives 0.
		/// </summary>
		public int GetMasterIndex(int nVisual)
		{
			int nIdx = 0;
			if(m_bUseMasterRowIndexing)
			{
				if(m_List != null)
				{
					int nCount = 0;
					if(m_List.Count > 0)
					{
						for(int i=0; i<= nVisual; i++)
						{
							nCount++;
							if(IsMasterRow(i))
							{
								nIdx++;
							}
						}
						nIdx--;	//Index Starts at zero
					}
				}
			}
			else
			{
				nIdx = nVisual;
			}
			return nIdx;
		}

		/// <summary>
		/// Size is truncated to whole points. Invalidating the GDI state makes CreateGDI rebuild
		/// the font and every brush and pen, and push the new line height to all rows.
		/// </summary>
		public void SetFont(System.Drawing.Font newFont)
		{
			if(newFont != null)
			{
				m_nTextSize = (int)newFont.Size;
				m_sFontFace = newFont.Name;
				m_bValidGDI = false;
				m_Font = null;
				CreateGDI(m_nTextSize, m_sFontFace);
			}
		}

		/// <summary>
		/// Only rows selected at the time of the call get the order, although the setting is also
		/// stored for the list.
		/// </summary>
		public void SetVernacularDisplay(int nCol, VernacularOrders eOrder)
		{
			m_eVernacularOrder = eOrder;
			for(int i=0; i<m_List.Count; i++)
			{
				if(m_List[i] != null)
				{
					if(m_List[i].Selected == true)
					{
						m_List[i].SetVernacularDisplay(nCol, eOrder);
					}
				}
			}
		}

		/// <summary>
		/// ResetSelected honors a held Shift key, so this can extend a range rather than
		/// single-select.
		/// </summary>
		public void SetCurrentRow(int nCurrent)
		{
			if(m_List != null)
			{
				if(nCurrent >= 0 && nCurrent < m_List.Count)
				{
					m_nCurrentRow = nCurrent;
					ResetSelected(nCurrent);
					RefreshCurrentRow();
					this.Refresh();	
				}
			}
		}

		/// <summary>
		/// Scrolls so the current row sits near mid-panel. Example: row offset 400, panel height
		/// 200 and line height 16 give a scroll position of 400 - 100 + 16 = 316.
		/// </summary>
		public void CenterCurrentRow()
		{
			if(m_List != null)
			{
				if(m_nCurrentRow >=0 && m_nCurrentRow < m_List.Count)
				{
					int nOffset = m_List[m_nCurrentRow].ListOffset - m_ListPanel.Height/2 + (int)m_fLineHeight;
					m_ListPanel.AutoScrollPosition = new Point(0, nOffset);
				}
			}
		}

		/// <summary>
		/// Makes the last row current and selected, remeasures, then scrolls to the content height
		/// minus one, which Windows Forms clamps to the largest valid scroll position.
		/// </summary>
		public void ScrollToBottom()
		{
			if(m_List != null)
			{
				if(m_List.Count > 0)
				{
					ResetSelected();
					m_nCurrentRow = m_List.Count - 1;
					m_bNeedsResize = true;
          			InitRows();
					m_ListPanel.Refresh();
					m_nSelectRangeAnchor = m_nCurrentRow;
					m_List[m_nCurrentRow].Selected = true;
					int y = m_ListPanel.AutoScrollMinSize.Height - 1;
					m_ListPanel.AutoScrollPosition = new Point(0, y);
				}
			}
		}

		/// <summary>
		/// The column is matched by exact header text, and every column with that text is updated.
		/// The refresh happens even when no row or column matched.
		/// </summary>
		public void UpdateCellText(string sColumn, int nRow, string sText, bool bRefresh)
		{
			if(m_List != null)
			{
				if(nRow >= 0 && nRow < m_List.Count)
				{
					for(int i=0; i< m_Header.Count; i++)
					{
						if(m_Header[i].Text == sColumn)
						{
							ListRow listRow = m_List[nRow];
							if(listRow != null)
							{
								listRow.SetCellText(i, sText);
							}
						}
					}
				}
			}
			if(bRefresh)
			{
				this.Refresh();
			}
		}
		
		/// <summary>
		/// Returns null when the row is out of range or no header text matches; if several columns
		/// share the text, the last one wins.
		/// </summary>
		public string GetCellText(string sHeading, int nRow)
		{
			string sCell = null;
			if(m_List != null)
			{
				if(nRow >= 0 && nRow < m_List.Count)
				{
					for(int j=0; j< m_Header.Count; j++)
					{
						if(m_Header[j].Text == sHeading)
						{
							ListRow listRow = m_List[nRow];
							if(listRow != null)
							{
								sCell = listRow.GetCellText(j);
							}
						}
					}
				}
			}
			return sCell;
		}
		
		/// <summary>
		/// Copies each selected row's text followed by CRLF, in visual order, as Unicode text.
		/// Nothing is put on the clipboard when no row is selected, and clipboard failures are
		/// reported through ProcessException.
		/// </summary>
		public void ClipboardCopy()
		{
			if(m_List != null)
			{
				if(m_List.Count > 0)
				{
					StringBuilder sBuilder = new StringBuilder();
					for(int i=0; i<m_List.Count; i++)
					{
						if(m_List[i] != null)
						{
							if(m_List[i].Selected == true)
							{
								sBuilder.Append(m_List[i].GetRowText());
								sBuilder.Append("\r\n");
							}
						}
					}
					string sSelected = sBuilder.ToString();
					if(sSelected.Length > 0)
					{				
						try
						{
							DataObject dObject = new DataObject();
							dObject.SetData(DataFormats.UnicodeText, true, sSelected);
							Clipboard.SetDataObject(dObject);
						}
						catch(Exception ex)
						{
							ProcessException(ex, "ClipboardCopy");
						}
					}	
				}
			}
		}
		
		/// <summary>
		/// The new column takes index Count - 1, so every existing row is told that index's type.
		/// The stored width string is then reapplied, or all columns reset to the default width if
		/// none is stored.
		/// </summary>
		public void AddColumn(string sCol, bool bNumeric)
		{
			if(sCol != null && sCol.Length > 0 && m_Header != null)
			{
				m_Header.Add(m_HeaderPanel, sCol, bNumeric);
			}
			if(m_List != null)
			{
				for(int i=0; i<m_List.Count; i++)
				{
					m_List[i].SetColumnNumeric(m_Header.Count-1, bNumeric);
				}
			}
			SetColumnWidths(m_sColumnWidths);
		}
		/// <summary>
		/// Same as the two-argument overload, but rows also get the date flag and the current
		/// culture for parsing.
		/// </summary>
		public void AddColumn(string sCol, bool bNumeric, bool bDate)
		{
			if(sCol != null && sCol.Length > 0 && m_Header != null)
			{
				m_Header.Add(m_HeaderPanel, sCol, bNumeric, bDate);
			}
			if(m_List != null)
			{
				for(int i=0; i<m_List.Count; i++)
				{
					m_List[i].SetColumnType(m_Header.Count-1, bNumeric, bDate, m_CI);
				}
			}
			SetColumnWidths(m_sColumnWidths);
		}

		/// <summary>
		/// Widths are written in MemberID order (the column's original position) rather than
		/// display order. Example: display order with MemberIDs 1, 0 and widths 80, 40 produces
		/// "40|80".
		/// </summary>
		public string GetColumnWidths()
		{
			StringBuilder widths = new StringBuilder();
			if(m_List != null && m_Header != null)
			{
				for(int i=0; i<m_Header.Count; i++)
				{
					for(int j=0; j<m_Header.Count; j++)
					{
						if(m_Header[j].MemberID == i)
						{
							try
							{
								widths.Append(String.Format("{0}", m_Header[j].Width));
							}
							catch
							{
								// A width that cannot be formatted is written as 10 so the field
								// count stays aligned.
								widths.Append("10");
							}
							if(i < m_Header.Count-1)
							{
								widths.Append("|");
							}
						}
					}
				}
			}
			return widths.ToString();
		}

		/// <summary>
		/// Entry i is applied to the header at display position i and to cell i of every row. Extra
		/// entries are ignored, missing ones leave columns unchanged, and widths below 10 are
		/// raised to 10. Example: "5|120" gives widths 10 and 120. A non-numeric entry makes
		/// int.Parse throw out of this method.
		/// </summary>
		public void SetColumnWidths(string sColSizes)
		{
			if(m_List != null && m_Header != null)
			{
				if(sColSizes != null && sColSizes.Length > 0)
				{
					int i=0;	//Column Index
					int nWidth = 0;
					string [] arrayString = sColSizes.Split('|');
					if(arrayString != null)
					{
						for (i=0; i<arrayString.Length;i++)
						{
							if(i < m_Header.Count)
							{
								nWidth = int.Parse(arrayString[i].Trim());
								if(nWidth < MINCELLWIDTH)
								{
									nWidth = MINCELLWIDTH;
								}
								//doing inner loop to be safe. Outer should be ok
								m_Header[i].Width = nWidth;
								for(int j=0; j < m_List.Count; j ++)
								{
									m_List[j].SetColWidth(i, nWidth);
								}
							}
						}
					}
				}
				else	
				{
					//Set All to Default Texted Non-numeric
					for(int i=0; i<m_Header.Count; i++)
					{
						m_Header[i].Width = DEFAULTCELLWIDTH;
						for(int j=0; j < m_List.Count; j ++)
						{
							m_List[j].SetColWidth(i, DEFAULTCELLWIDTH);
						}
					}
				}
			}
		}

		/// <summary>
		/// Unlike AddRow, this sets m_bNeedsResize, remeasures and repaints at once, so it suits
		/// rows arriving one at a time. Cells are split on tabs and trimmed; strings of one
		/// character are skipped.
		/// </summary>
		public void AppendRow(string sRow)
		{
			if(m_Header != null && m_List != null)
			{
				if(sRow != null && sRow.Length > 0)
				{
					if(sRow.Length > 1)	//More than a new line
					{
						StringCollection cells = new StringCollection();
						string[] arrayRow = sRow.Split('\t');
						for(int i=0; i< arrayRow.Length; i++)
						{
							cells.Add(arrayRow[i].Trim());
						}
						int nIdx = m_List.AddRow(cells, m_nNextSearchIndex, m_fLineHeight, 0, -1, -1);	//Not sorted yet
						m_nNextSearchIndex++;
						if(m_Header != null)
						{
							for(int i=0; i<m_Header.Count; i++)
							{
								m_List[nIdx].SetColumnNumeric(i, m_Header[i].FarAligned);
								m_List[nIdx].SetColWidth(i, m_Header[i].Width);
							}
						}
						m_bNeedsResize = true;
						InitRows();
						m_ListPanel.Refresh();
					}
				}
			}
		}

		/// <summary>
		/// Under master-row indexing, the search index advances before each master row but not
		/// before child rows, so children share their master's index. Example: master, child,
		/// master starting from 0 get 0, 0, 1. The first row never advances the counter. Rows are
		/// not remeasured here.
		/// </summary>
		public void AddRow(string sRow, int nLinkID, int nLinkedCol, bool bMasterRow, bool bUseMasterRowIndexing)
		{
			if(m_Header != null && m_List != null)
			{
				if(sRow != null && sRow.Length > 0)
				{
					if(sRow.Length > 1)	//More than a new line
					{
						StringCollection cells = new StringCollection();
						string[] arrayRow = sRow.Split('\t');
						for(int i=0; i< arrayRow.Length; i++)
						{
							cells.Add(arrayRow[i].Trim());
						}
						m_bUseMasterRowIndexing = bUseMasterRowIndexing;
						if(bMasterRow || !bUseMasterRowIndexing)
						{
							if(m_List.Count >0)
							{
								m_nNextSearchIndex++;
							}
						}
						int nIdx = m_List.AddRow(cells, m_nNextSearchIndex, m_fLineHeight, nLinkID, nLinkedCol, -1);
						if(m_Header != null)
						{
							for(int i=0; i<m_Header.Count; i++)
							{
								m_List[nIdx].SetColumnNumeric(i, m_Header[i].FarAligned);
							}
						}
						// The first row added is pre-selected so the list opens with a selection.
						if(m_List.Count == 1)	//First row
						{
							m_List[0].Selected = true;
						}
					}
				}
			}
		}

		public void SetUsePlusSign(int nCol)
		{
			if(m_List != null)
			{
				if(m_List.Count > 0)
				{
					for(int i=0; i<m_List.Count;i++)
					{
						m_List[i].SetUsePlusSign(nCol);
					}
				}
			}
		}
		
		/// <summary>
		/// Returns false for an empty file name or an out-of-range row; otherwise returns the row's
		/// own result.
		/// </summary>
		public bool AddGraphic(string sFileName, int nRow, int nCol)
		{
			bool bSuccess = false;
			if(sFileName != null && sFileName.Length > 0)
			{
				if(m_List != null)
				{
					if(nRow >= 0 && nRow < m_List.Count)
					{
 						bSuccess = m_List[nRow].AddGraphic(m_ListPanel, sFileName, nCol);
					}
				}
			}
			return bSuccess;
		}

		/// <summary>
		/// -1 is passed as the full record index when the caller has none.
		/// </summary>
		public void AddRow(string sRow)
		{			
			AddRow(sRow, -1);
		}
		
		/// <summary>
		/// Accepts single-character rows (unlike the other adders) and copies each column's type,
		/// culture and width from the header. It does not set m_bNeedsResize, so rows added after
		/// the first measurement wait for ReInit or another call that sets it.
		/// </summary>
		public void AddRow(string sRow, int nFullRecordIndex)
		{
			if(m_Header != null && m_List != null)
			{
				if(sRow != null && sRow.Length > 0)
				{
					if(sRow.Length >= 1)	//More than a new line
					{
						StringCollection cells = new StringCollection();
						string[] arrayRow = sRow.Split('\t');
						for(int i=0; i< arrayRow.Length; i++)
						{
							cells.Add(arrayRow[i].Trim());
						}
						int nIdx = m_List.AddRow(cells, m_nNextSearchIndex, m_fLineHeight, 0, -1, nFullRecordIndex);
						m_nNextSearchIndex++;
						if(m_Header != null)
						{
							for(int i=0; i<m_Header.Count; i++)
							{
								m_List[nIdx].SetColumnType(i, m_Header[i].FarAligned, m_Header[i].DateTime, m_CI);
								m_List[nIdx].SetColWidth(i, m_Header[i].Width);
							}
						}
						if(m_List.Count == 1)	//First row
						{
							m_List[0].Selected = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// The header flag only changes for an in-range column, but every row receives nCol as
		/// given; the refresh then repaints with the new layout.
		/// </summary>
		public void ShowColumn(int nCol, bool bShow)
		{
			if(m_Header != null)
			{
				if(nCol >= 0 && nCol < m_Header.Count)
				{
					m_Header[nCol].Show = bShow;
				}
			}
			if(m_List != null)
			{
				if(m_List.Count > 0)
				{
					for(int i=0; i<m_List.Count;i++)
					{
						m_List[i].ShowColumn(nCol, bShow);
					}
				}
			}
			this.Refresh();
		}

		/// <summary>
		/// When the number of entries differs from the column count, the identity order 0..n-1 is
		/// used instead. Example: "3|0|1|2" with four columns is applied as is. A non-numeric entry
		/// makes int.Parse throw.
		/// </summary>
		public void SetColumnOrder(string sColumnOrder)
		{
			if(m_List != null && sColumnOrder != null && sColumnOrder.Length > 0 && m_Header != null)
			{
				int i=0;	//Column Index
				string [] arrayString = sColumnOrder.Split('|');
				if(arrayString != null)
				{
					int[] aColumnOrder = null;
					//Reset order when count doesn't match (reset happens in SetColumnOrder)
					if(arrayString.GetLength(0) != m_Header.Count)
					{
						aColumnOrder = new int[m_Header.Count];
						for (i=0; i<m_Header.Count;i++)
						{
							aColumnOrder[i] = i;
						}
					}
					else	//counts are same
					{
						aColumnOrder = new int[arrayString.GetLength(0)];
						for (i=0; i<arrayString.Length;i++)
						{
							aColumnOrder[i] = int.Parse(arrayString[i].Trim());
						}
					}
					SetColumnOrder(aColumnOrder);
				}
			}
		}
		/// <summary>
		/// MemberIDs in display order, pipe-separated; if formatting any of them throws, the whole
		/// result becomes empty.
		/// </summary>
		public string GetColumnOrder()
		{
			StringBuilder columnString = new StringBuilder();
			bool bFailure = false;
			if(m_List != null && m_Header != null)
			{
				for(int i=0; (i<m_Header.Count) && (!bFailure); i++)
				{
					try
					{
						columnString.Append(String.Format("{0}", m_Header[i].MemberID));
						if(i < m_Header.Count-1)
						{
							columnString.Append("|");
						}
					}
					catch
					{
						columnString.Remove(0, columnString.Length);
						bFailure = true;
					}
				}
			}
			return columnString.ToString();
		}

		/// <summary>
		/// Entry j sets visibility for the header at display position j. A nonzero number shows the
		/// column, 0 hides it, and an unparsable entry shows it. A count mismatch shows every
		/// column. Rows are then synced from the header by SetListColumnsShow.
		/// </summary>
		public void SetColumnShowStates(string sColumnShow)
		{
			if(m_List != null && sColumnShow != null && sColumnShow.Length > 0 && m_Header != null)
			{
				int i=0;	//Column Index
				string [] arrayString = sColumnShow.Split('|');
				if(arrayString != null)
				{
					bool[] aColShow = null;
					if(arrayString.GetLength(0) != m_Header.Count)
					{
						aColShow = new bool[m_Header.Count];
						for (i=0; i<m_Header.Count;i++)
						{
							aColShow[i] = true;
						}
					}
					else	//counts are same
					{
						aColShow = new bool[arrayString.GetLength(0)];
						for (i=0; i<arrayString.Length;i++)
						{
							try
							{
								if(int.Parse(arrayString[i].Trim()) != 0) 
								{
									aColShow[i] = true;
								}
								else
								{
									aColShow[i] = false;
								}
							}
							catch
							{
								aColShow[i] = true;	
							}
						}
					}

					if(m_Header != null)
					{
						if(m_Header.Count > 0)
						{
							//Populate Header so it is available for columnsettings
							for(int j =0; j< m_Header.Count; j++)
							{
								m_Header[j].Show = aColShow[j];
							}
						}
					}
					SetListColumnsShow();
				}
			}
		}
		/// <summary>
		/// "1" or "0" per column, written in MemberID order like GetColumnWidths.
		/// </summary>
		public string GetColumnShowStates()
		{
			StringBuilder showString = new StringBuilder();
			if(m_Header != null)
			{
				for(int i=0; i<m_Header.Count; i++)
				{
					for(int j=0; j<m_Header.Count; j++)
					{
						if(m_Header[j].MemberID == i)
						{
							if(m_Header[j].Show)
							{
								showString.Append("1");
							}
							else
							{
								showString.Append("0");
							}
							if(i < m_Header.Count-1)
							{
								showString.Append("|");
							}
						}
					}
				}
			}
			return showString.ToString();
		}

		public bool DeleteCurrentRow()
		{
			return DeleteRow(m_nCurrentRow);
		}
		
		/// <summary>
		/// Fixes the current row before removal: deleting the only row gives -1, and deleting the
		/// current row when it is last moves current up one. In other cases the index stays, so the
		/// following row becomes current. Removing the last row closes the form; otherwise rows are
		/// remeasured and repainted.
		/// </summary>
		public bool DeleteRow(int nRow)
		{
			bool bFound = false;
			if(m_List != null)
			{
				if(nRow >= 0 && nRow < m_List.Count)
				{
					if(m_List.Count == 1)
					{
						m_nCurrentRow = -1;
					}
					else
					{
						if(nRow == m_nCurrentRow)	//if last
						{
							if(m_nCurrentRow == (m_List.Count - 1))
							{
								m_nCurrentRow--;
							}
						}
					}
					bFound = true;
					m_List.Extract(nRow);
					// The total data-set count is kept in step with each removed row.
					m_nTotalDataSetCount--;
					if(m_List.Count > 0)
					{
						if(m_nCurrentRow != -1)
						{
							ResetSelected(m_nCurrentRow);
							RefreshCurrentRow();
							// Skips the next header repaint, since the header has not changed.
							m_bHeaderValid = true;
						}
					}
					else	//Empty
					{
						Close();
					}
				}
			}
			if(m_List.Count > 0)
			{
				m_bNeedsResize = true;
				this.InitRows();
				m_ListPanel.Refresh();
			}
			
			return bFound;
		}

		/// <summary>
		/// Removes rows from the end, decrementing the total once per row, and puts the header back
		/// in MemberID order. The form is closed even when no repaint is requested.
		/// </summary>
		public void DeleteAll(bool bForceRepaint)
		{
			if(m_List != null)
			{
				if(m_List.Count > 0)
				{
					for(int i=(m_List.Count-1); i>=0; i--)
					{
						m_List.Extract(i);
						m_nTotalDataSetCount--;
					}
					ResetHeaderOrder();
					m_nCurrentRow = -1;
					if(bForceRepaint)
					{
						m_bNeedsResize = true;
						InitRows();
						m_ListPanel.Refresh();
					}
					Close();
				}
			}
		}

		/// <summary>
		/// Same removal as DeleteAll but the form stays open and the total is zeroed outright.
		/// </summary>
		public void RemoveAllRows(bool bForceRepaint)
		{
			if(m_List != null)
			{
				if(m_List.Count > 0)
				{
					for(int i=(m_List.Count-1); i>=0; i--)
					{
						m_List.Extract(i);
					}			
					m_nTotalDataSetCount = 0;
					ResetHeaderOrder();
					m_nCurrentRow = -1;
					if(bForceRepaint)
					{
						m_bNeedsResize = true;
						InitRows();
						m_ListPanel.Refresh();
					}
				}
			}
		}

		/// <summary>
		/// Walks from the end so extracting a row does not shift indexes still to be visited;
		/// nFirstSelected ends as the lowest selected index. Example: five rows with 1 and 4
		/// selected leave three rows, and row 1 (formerly row 2) becomes current.
		/// </summary>
		public void DeleteSelected()
		{
			if(m_List != null)
			{
				if(m_List.Count > 0)
				{
					int nFirstSelected = 0;
					for(int i=m_List.Count-1; i>=0; i--)
					{
						if(m_List[i].Selected == true)
						{
							nFirstSelected = i;
							m_List.Extract(i);
							m_nTotalDataSetCount--;
						}
					}
					// If the removed rows were at the end, the first-selected index now equals
					// Count and is stepped back onto the new last row. Example: rows 3 and 4 of
					// five removed gives index 2.
					if(nFirstSelected == m_List.Count)
					{
						nFirstSelected--;
					}
					if(nFirstSelected >= 0 && nFirstSelected < m_List.Count)
					{
						m_nCurrentRow = nFirstSelected;
						ResetSelected(m_nCurrentRow);				
						RefreshCurrentRow();
					}
					if(m_List.Count > 0)
					{
						m_bNeedsResize = true;
						InitRows();
						m_ListPanel.Refresh();	
					}
					else
					{
						Close();
					}
				}
			}
		}

		/// <summary>
		/// Forces a full remeasure and repaint, for example after rows were added with AddRow.
		/// </summary>
		public void ReInit()
		{
			m_bNeedsResize = true;
			InitRows();		
			m_ListPanel.Refresh();
		}
		
		/// <summary>
		/// Returns null for an empty list and a zero-length array when nothing is selected; entries
		/// follow visual order.
		/// </summary>
		public int [] GetSelectedSearchIndexs()
		{
			int [] anSelected = null;

			//Could have Zero Selects
			if(m_List != null)
			{
				if(m_List.Count > 0)
				{
					anSelected = new int[GetSelectedCount()];			
					int nIdx = 0;
					for(int i=0; i<m_List.Count && (nIdx < anSelected.GetLength(0)); i++)
					{
						if(m_List[i].Selected)
						{
							anSelected[nIdx++] = m_List[i].SearchIndex;
						}
					}
				}
			}

			return anSelected;
		}

		/// <summary>
		/// Visual indexes of selected rows, with the same null and empty rules as
		/// GetSelectedSearchIndexs.
		/// </summary>
		public int [] GetSelectedIndexs()
		{
			int [] anSelected = null;
			if(m_List != null)
			{
				if(m_List.Count > 0)
				{
					anSelected = new int[GetSelectedCount()];			
					int nIdx = 0;
					for(int i=0; i<m_List.Count && (nIdx < anSelected.GetLength(0)); i++)
					{
						if(m_List[i].Selected)
						{
							anSelected[nIdx++] = i;
						}
					}
				}
			}
			return anSelected;
		}

		public bool IsRowSelected(int nRow)
		{
			bool bSel = false;
			if(m_List != null && m_List.Count > 0)
			{
				if(nRow >=0 && nRow < m_List.Count)
				{
					bSel = m_List[nRow].Selected;
				}
			}
			return bSel;
		}

		public int GetSelectedCount()
		{
			int nSelected = 0;
			if(m_List != null)
			{
				if(m_List.Count > 0)
				{
					for(int i=0; i<m_List.Count; i++)
					{
						if(m_List[i].Selected == true)
						{
							nSelected++;
						}
					}
				}
			}
			return nSelected;
		}

		/// <summary>
		/// MultiSelect is switched off around ResetSelected so a held Shift key cannot turn this
		/// into a range. Fast update is off around RefreshCurrentRow so every row is considered
		/// when scrolling the row into view.
		/// </summary>
		public void SelectRow(int nRow)
		{
			if(m_List != null)
			{
				if(m_List.Count > 0)
				{
					if(nRow >= 0 && nRow < m_List.Count)
					{
						Cursor.Current = Cursors.WaitCursor;
						m_nCurrentRow = nRow;
						bool bMulti = MultiSelect;
						MultiSelect = false;
						ResetSelected(m_nCurrentRow);
						MultiSelect = bMulti;
						m_bFastUpdate = false;
						RefreshCurrentRow();
						m_bFastUpdate = true;
						this.Refresh();
						Cursor.Current = Cursors.Default;
					}
				}
			}
		}
		
		/// <summary>
		/// Makes the lowest selected row current; the current row is unchanged when nothing is
		/// selected.
		/// </summary>
		public void SetFirstSelectedRow()
		{
			if(m_List != null)
			{
				if(m_List.Count > 0)
				{
					bool bFound = false;
					for(int i=0; (i<m_List.Count && !bFound); i++)
					{
						if(m_List[i].Selected)
						{
							if(!bFound)
							{
								bFound = true;	//only need first			
								m_nCurrentRow = i;
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Moves the current row to the next selected row below it and returns true. Together with
		/// SetFirstSelectedRow this walks the selection top to bottom; it returns false at the end
		/// without moving.
		/// </summary>
		public bool SetNextSelectedRow()
		{
			bool bFound = false;
			if(m_List != null)
			{
				if(m_List.Count > 0)
				{
					for(int i=(m_nCurrentRow + 1); i< m_List.Count && !bFound; i++)
					{
						if(m_List[i].Selected)
						{
							m_nCurrentRow = i;
							bFound = true;	//only need first			
						}
					}
				}
			}
			return bFound;
		}
		
		/// <summary>
		/// Mirror of SetNextSelectedRow, searching upward from the current row.
		/// </summary>
		public bool SetPreviousSelectedRow()
		{
			bool bFound = false;
			if(m_List != null)
			{
				if(m_List.Count > 0)
				{
					for(int i=(m_nCurrentRow - 1); i>= 0 && !bFound; i--)
					{
						if(m_List[i].Selected)
						{
							m_nCurrentRow = i;
							bFound = true;	//only need first			
						}
					}
				}
			}
			return bFound;
		}
		
		/// <summary>
		/// True when no selected row lies below the current row, including for an empty list.
		/// </summary>
		public bool IsLastSelected()
		{
			bool bLast = true;
			if(m_List != null)
			{
				if(m_List.Count > 0)
				{
					for(int i=(m_nCurrentRow + 1); i< m_List.Count; i++)
					{
						if(m_List[i].Selected)
						{
							bLast = false;
						}
					}
				}
			}
			return bLast;
		}

		/// <summary>
		/// True when no selected row lies above the current row.
		/// </summary>
		public bool IsFirstSelected()
		{
			bool bLast = true;
			if(m_List != null)
			{
				if(m_List.Count > 0)
				{
					for(int i=(m_nCurrentRow - 1); i>= 0; i--)
					{
						if(m_List[i].Selected)
						{
							bLast = false;
						}
					}
				}
			}
			return bLast;
		}
		
		/// <summary>
		/// Clears only the flag; the current row, anchor and display are left alone, and no event
		/// fires.
		/// </summary>
		public bool UnselectRow(int nI)
		{
			bool bFound = false;
			if(m_List != null)
			{
				if(m_List.Count > 0)
				{
					if(nI >=0 && nI < m_List.Count)
					{
						m_List[nI].Selected = false;
						bFound = true;
					}
				}
			}
			return bFound;
		}

		/// <summary>
		/// Replaces the selection with the matching rows and returns their count; the last match
		/// becomes current. The column name is compared case-insensitively, and an empty or unknown
		/// name passes -1 to SearchRow. The list is refreshed even when the term is empty.
		/// </summary>
		public int SearchList(string sSearchTerm, string sColumnName, bool bExactMatch)
		{
			int nFound = 0;
			if(sSearchTerm != null && sSearchTerm != "")
			{
				if(m_List != null)
				{
					if(m_List.Count > 0)
					{
						int nColSearch = -1;
						string sStock = "";
						if(sColumnName != null && sColumnName != "")
						{
							for(int i = 0; i<m_Header.Count && (nColSearch == -1); i++)
							{
								sStock = sStock.ToLower();
								if(m_Header[i].Text.ToLower() == sColumnName.ToLower())
								{
									nColSearch = i;
								}
							}
						}
						for(int j=0; j<m_List.Count;j++)
						{
							if(m_List[j].SearchRow(nColSearch, sSearchTerm, bExactMatch))
							{
								m_List[j].Selected = true;
								m_nCurrentRow = j;
								nFound++;
							}
							else
							{
								m_List[j].Selected = false;
							}
						}
					}
				}
			}
			this.Refresh();
			return nFound;
		}

		public void SelectHome()
		{
			SelectRow(0);
		}
		
		/// <summary>
		/// For an empty list the index -1 is rejected by SelectRow's range check.
		/// </summary>
		public void SelectEnd()
		{
			if(m_List != null)
			{
				SelectRow(m_List.Count - 1);
			}
		}

		/// <summary>
		/// Toggles direction: a column sorted ascending becomes descending, and any other state
		/// becomes ascending.
		/// </summary>
		public void Sort(int nColumn)
		{
			if(m_Header != null)
			{
				ListSorts eSort = m_Header.GetSortOrder(nColumn);
				if(eSort == ListSorts.Ascending)
				{
					eSort = ListSorts.Decending;				
				}
				else
				{
					eSort = ListSorts.Ascending;
				}
				if(nColumn >= 0 && nColumn < m_Header.Count)
				{
					Sort(nColumn, eSort);
				}
			}
		}

		/// <summary>
		/// Uses the first header whose text matches exactly; an unknown name leaves the index at -1
		/// and no sort runs.
		/// </summary>
		public void Sort(string sColumn)
		{
			if(m_Header != null)
			{
				int nColumn = -1;
				for(int i=0; (i<m_Header.Count) && (nColumn == -1); i++)
				{
					if(m_Header[i].Text == sColumn)
					{
						nColumn = i;
					}
				}
				ListSorts eSort = m_Header.GetSortOrder(nColumn);
				if(eSort == ListSorts.Ascending)
				{
					eSort = ListSorts.Decending;				
				}
				else
				{
					eSort = ListSorts.Ascending;
				}
				if(nColumn >= 0 && nColumn < m_Header.Count)
				{
					Sort(nColumn, eSort);
				}
			}
		}

		
		/// <summary>
		/// Always runs the insertion sort ascending first; a descending request then reverses that
		/// result, so descending is the exact reverse of ascending.
		/// </summary>
		public void Sort(string sColumn, ListSorts eSort)
		{
			if(m_Header != null)
			{
				int nColumn = -1;
				for(int i=0; (i<m_Header.Count) && (nColumn == -1); i++)
				{
					if(m_Header[i].Text == sColumn)
					{
						nColumn = i;
					}
				}
				if(nColumn >= 0)
				{
					m_Header.SetSortOrder(nColumn, eSort);

					//This is inverted so we can get a secondary sort
					SortInternal(nColumn, ListSorts.Ascending, false);
				
					if(eSort == ListSorts.Decending)
					{
						SortInternal(nColumn, ListSorts.Decending, true);
					}
				}
			}
		}
		
		/// <summary>
		/// Does nothing when the column is already in the requested order. If the column was sorted
		/// before in either direction, the rows are simply reversed; from NotSorted the insertion
		/// sort runs in the requested direction.
		/// </summary>
		public void Sort(int nColumn, ListSorts eSort)
		{
			if(m_Header != null)
			{
				Cursor.Current = Cursors.WaitCursor;
				ListSorts eCurrentSort = m_Header.GetSortOrder(nColumn);
				if(eSort != eCurrentSort)
				{
					bool bInvert = false;	
					if(eCurrentSort != ListSorts.NotSorted)
					{
						bInvert = true;	
					}
					m_Header.SetSortOrder(nColumn, eSort);
					SortInternal(nColumn, eSort, bInvert);
					this.Refresh();
				}
				Cursor.Current = Cursors.Default;
			}
		}
		
		/// <summary>
		/// Only marks every column unsorted; row order is kept, so the next sort on any column runs
		/// a full insertion sort.
		/// </summary>
		public void ResetSortOrder()
		{
			if(m_Header != null)
			{
				for(int i=0; i<m_Header.Count; i++)
				{
					m_Header.SetSortOrder(i, ListSorts.NotSorted);
				}
			}
		}

		/// <summary>
		/// Requires a template folder, help ID, printer name and header. When more than one row is
		/// selected in multi-select mode, the user chooses between all rows and the selection, and
		/// cancelling stops the print. The XML from GetXML gets header, font, title and size
		/// attributes on its root, then goes to PrintingDlg with GenericListType.xsl from the
		/// template folder.
		/// </summary>
		public void PrintList(string sTemplatePath, int nFontSize, string sPrinter, bool bPromptUser)
		{
			if(sTemplatePath != null && m_sListHelpID != null && sPrinter != null&& m_Header != null)
			{
				if(sTemplatePath.Length > 0)
				{
					bool bPrintAll = true;
					bool bContinue = true;
					if(m_bMultiSelectEnabled == true && GetSelectedCount() > 1)
					{
						bPrintAll = false;
						PrintSelected ps = new PrintSelected(bPrintAll);
						if(ps.ShowDialog(this) == DialogResult.OK)
						{
							bPrintAll = ps.PrintAll;
						}
						else
						{
							bContinue = false;
						}
					}
					string sXML = GetXML(bPrintAll);
					if(sXML != null && sXML.Length > 0)
					{
						if(bContinue)
						{
							XmlDocument xmldoc = new XmlDocument();
							xmldoc.LoadXml(sXML);
							XmlNode root = xmldoc.FirstChild;
							XmlAttribute xListAttr = null;

							//Create Header Attributes
							if(root != null)
							{
								// Attribute names count visible columns only. Example: visible A
								// (near-aligned), hidden B, visible C (far-aligned) give
								// Leftheader0 and Rightheader1.
								string sHeaderOpen = "Leftheader{0}";
								string sHeaderClose = "Rightheader{0}";
								string sTag = "";
								int nH = 0;
								for(int i=0; i<m_Header.Count; i++)
								{
									if(m_Header[i].Show)
									{
										if(m_Header[i].FarAligned)
										{
											sTag = String.Format(sHeaderClose, nH);
										}else
										{
											sTag = String.Format(sHeaderOpen, nH);
										}
										xListAttr = xmldoc.CreateAttribute(sTag);
										xListAttr.Value = m_Header[i].Text;
										root.Attributes.Append(xListAttr);
										nH++;
									}
								}
							}

							xListAttr = xmldoc.CreateAttribute("recfont");
							xListAttr.Value = m_Font.Name;
							root.Attributes.Append(xListAttr);

							xListAttr = xmldoc.CreateAttribute("title");
							xListAttr.Value = this.Text;
							root.Attributes.Append(xListAttr);

							xListAttr = xmldoc.CreateAttribute("recsize");
							xListAttr.Value = String.Format("{0}", nFontSize);
							root.Attributes.Append(xListAttr);

							sTemplatePath = System.IO.Path.Combine(sTemplatePath, "GenericListType.xsl");
							PrintingDlg pDlg = new PrintingDlg();
							pDlg.Print(xmldoc, sTemplatePath, bPromptUser);
						}
					}
				}
			}
		}

		/// <summary>
		/// Tag templates come from SystemStrings for the current culture; if any is missing, the
		/// result is an empty string. Cell tags are formatted with the display index j, which
		/// counts hidden columns too. Only visible columns are written, for all rows or only
		/// selected ones.
		/// </summary>
		public string GetXML(bool bPrintAll)
		{
			StringBuilder xmlString = new StringBuilder();
			if(m_List != null && m_Header != null&& m_CI != null && m_SystemStringMgr != null && m_sListHelpID != null)
			{
				string sOpen = m_SystemStringMgr.GetString("TagListNameOpen", m_CI);
				string sClose = m_SystemStringMgr.GetString("TagListNameClose", m_CI);
				string sOpenRow  = m_SystemStringMgr.GetString("TagListRowOpen", m_CI);
				string sCloseRow = m_SystemStringMgr.GetString("TagListRowClose", m_CI);
				string sOpenCelRight = m_SystemStringMgr.GetString("TagListColumnOpenRight", m_CI);
				string sCloseCelRight = m_SystemStringMgr.GetString("TagListColumnCloseRight", m_CI);
				string sOpenCelLeft =  m_SystemStringMgr.GetString("TagListColumnOpenLeft", m_CI);
				string sCloseCelLeft = m_SystemStringMgr.GetString("TagListColumnCloseLeft", m_CI);
				string sCelBuilder = null;
				string sCelText = null;
				string sClosingTag = null;
				if(sOpen != null && sClose != null && sOpenRow != null && sCloseRow != null 
											&& sOpenCelRight != null && sOpenCelLeft != null 
											&& sCloseCelRight != null && sCloseCelLeft != null)
				{
					xmlString.Append(sOpen);
					for(int i=0; i<m_List.Count;i++)
					{
						if(bPrintAll || m_List[i].Selected)
						{
							xmlString.Append(sOpenRow);
							for(int j=0; j<m_Header.Count; j++)
							{
								if(m_Header[j].Show)
								{
									string sText = m_Header[j].Text;
									sCelText = m_List[i].GetCellText(j);
									sCelText = sCelText.Trim();
									// Ampersand is replaced first so entities produced by the
									// later replacements are not escaped again; newlines then
									// become line-break elements. Example: "a<b\nc" becomes
									// "a&lt;b<br></br>c".
									sCelText = sCelText.Replace("&", "&amp;");
									sCelText = sCelText.Replace("<", "&lt;");
									sCelText = sCelText.Replace(">", "&gt;");
									sCelText = sCelText.Replace("\"", "&quot;");
									sCelText = sCelText.Replace("\n", "<br></br>");
									if(sText.Replace(' ', '_').Replace("#", "x0023").Replace("/", "x002F").Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;") != null)
									{
										if(sCelText != null)
										{
											if(m_Header[j].FarAligned)
											{
												sCelBuilder = sOpenCelRight;
												sClosingTag = sCloseCelRight;
											}
											else
											{
												sCelBuilder = sOpenCelLeft;
												sClosingTag = sCloseCelLeft;
											}
											xmlString.Append(String.Format(sCelBuilder, j));
											xmlString.Append(sCelText);
											xmlString.Append(String.Format(sClosingTag, j));
										}
									}
								}
							}
							xmlString.Append(sCloseRow);
						}
					}
					xmlString.Append(sClose);
				}
			}
			return xmlString.ToString();
		}

		/// <summary>
		/// A double click only counts as a selection when the preceding press landed on a row.
		/// </summary>
		protected void OnDoubleClick(object sender, System.EventArgs e)
		{
			if(m_bClickedOnList)
			{
				FireSelectionEvent();
			}
		}
		
		/// <summary>
		/// Unmapped keys and Enter are handled here. When a keymap is set and maps the key to
		/// anything (command, character, macro or text), the key is forwarded to the host instead.
		/// </summary>
		protected void OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs keyEvent)
		{
			try
			{
				// Without a keymap the type stays eNone, so every key is handled locally.
				Keymaps.Type ttype = Keymaps.Type.eNone;
				string sKey = "";
				if(m_Keymap != null)
				{
					string sKeyValue = null;
					sKey = m_keyConvert.ConvertToString(keyEvent.KeyData);
					ttype = m_Keymap.GetKeyValue(sKey, ref sKeyValue);
				}

				// Enter is always handled here even when the keymap maps it, so it still fires a
				// selection.
				if(ttype == Keymaps.Type.eNone ||keyEvent.KeyData == Keys.Enter)
				{
					ProcessKeyHit(keyEvent.KeyData);
				}
				else
				{
					if(m_ForwardKeyEvent != null)
					{
						ForwardKeyEventArgs fe = new ForwardKeyEventArgs(sKey);
						m_ForwardKeyEvent(this, fe);
					}
				}
			}
			catch(Exception ex)
			{
				ProcessException(ex, "OnKeyDown");
			}
		}

		/// <summary>
		/// Matches on the Keys flags text, for example "A, Control" or "Down, Shift". Keys.Prior
		/// and Keys.PageUp share a value, as do Return and Enter, and Enum.ToString may print
		/// either name, so both spellings are listed.
		/// </summary>
		protected bool ProcessKeyHit(Keys keyData)
		{
			bool bHandled = false;
			// The cast applies before doubling. Example: a line height of 15.6 gives 15 * 2 = 30
			// pixels of horizontal scroll per Left or Right.
			int nPageSize = (int)m_fLineHeight * 2;
			bool bShift = ((keyData & Keys.Shift) == Keys.Shift);
			switch(keyData.ToString())
			{
				case "A, Control":
					SelectAllRows();
					bHandled = true;
					break;
				case "Up":
				case "Up, Shift":
					SelectPreviousRow(bShift);
					bHandled = true;
					break;
				case "Home":
					SelectHome();
					bHandled = true;
					break;
				case "Home, Shift":
					SelectToHome();
					bHandled = true;
					break;
				case "End, Shift":
					SelectToEnd();
					bHandled = true;
					break;
				case "End":
					SelectEnd();
					bHandled = true;
					break;
				case "Down":
				case "Down, Shift":
					SelectNextRow(bShift);
					bHandled = true;
					break;
				case "Prior, Shift":
					SelectPageUp();
					bHandled = true;
					break;
				case "PageUp, Shift":
					SelectPageUp();
					bHandled = true;
					break;
				case "Prior":
					PageUp();
					bHandled = true;
					break;
				case "PageUp":
					PageUp();
					bHandled = true;
					break;
				case "Next":
					PageDown();
					bHandled = true;
					break;
				case "Next, Shift":
					SelectPageDown();
					bHandled = true;
					break;
				case "Return":
				case "Enter":
					// Enter reports the lowest selected row rather than whichever row has focus.
					SetFirstSelectedRow();
					FireSelectionEvent();				
					bHandled = true;
					break;
				case "Right":
					m_ListPanel.ScrollX(nPageSize);
					bHandled = true;
					break;
				case "Left":
					m_ListPanel.ScrollX(-nPageSize);
					bHandled = true;
					break;
			}
			return bHandled;
		}

		/// <summary>
		/// Until InitRows has measured rows, both panels stay hidden. After that each paint
		/// positions and shows the panels, draws the header, rows and rule lines, resizes the list
		/// panel and clears the area below the last row.
		/// </summary>
		protected void OnPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			try
			{
				if(!m_bValidGDI)
				{
					CreateGDI(m_nTextSize, m_sFontFace);
				}
				if(e.Graphics != null)
				{
					if(m_bValidGDI)
					{
						if(m_ListPanel != null && m_List != null && m_HeaderPanel != null)
						{
							if(!m_bReadyToPaint)
							{
								m_ListPanel.Hide();					
								m_HeaderPanel.Hide();					
							}
							InitRows();
							if(m_bReadyToPaint)
							{
								PositionHeaderPanel();
								m_ListPanel.Show();
								m_HeaderPanel.Show();
								// The header is drawn on the panel from outside its own paint; the panel's
								// pending paint (Mono runs it after this handler) must come first or it
								// erases the header.
								m_HeaderPanel.Update();
								PaintHeader();
								// The returned height covers every row, including rows outside the
								// visible window, and is used to find where the blank area starts.
								m_nTotalListHeight = PaintRows(e.Graphics);
								DrawRuleLines(e.Graphics);
								PositionListPanel();
								// Example: rows totalling 300 pixels in a 500-pixel panel fill
								// from y 301 with height 200 using the normal background brush.
								e.Graphics.FillRectangle(m_NormalBackgroundBrush, 0, m_nTotalListHeight + 1,  m_ListPanel.Width, m_ListPanel.Height - m_nTotalListHeight);
							}
						}
					}
				}
			}
			catch(Exception ex)
			{
				ProcessException(ex, "OnPaint");
			}
		}

		/// <summary>
		/// Repainting on resize lets the header and list panel be repositioned to the new client
		/// size.
		/// </summary>
		private void OnResize(object sender, System.EventArgs e)
		{
			try
			{
				this.Refresh();
			}
			catch(Exception ex)
			{
				ProcessException(ex, "OnResize");
			}
		}
		
		/// <summary>
		/// A border found by the last mouse move starts a resize. Otherwise Ctrl or the right
		/// button picks the column under the pointer as a drag source without pressing it, and a
		/// plain left press depresses the column so the release can sort it. The drag cursor is
		/// loaded from the embedded DragColumn.cur once per drag, since mouse up clears it.
		/// </summary>
		protected void OnMouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				if(CaptureColumn(e.X))
				{
					Cursor.Current = Cursors.VSplit;
				}
				else if(((System.Windows.Forms.Control.ModifierKeys & Keys.Control) != 0) || (e.Button == MouseButtons.Right))
				{
					m_nColumnMoved = HeaderDepress(e.X, false);
					if(m_CursorMove == null)
					{
						m_CursorMove = new Cursor(this.GetType(), "DragColumn.cur");
						Cursor.Current = m_CursorMove;
					}
				}
				else if(e.Button == MouseButtons.Left)
				{
					m_nColumnDepressed = HeaderDepress(e.X, true);
				}
			}
			catch(Exception ex)
			{
				ProcessException(ex, "OnMouseDown");
			}
		}
		
		/// <summary>
		/// Every press ends here: captures are released, a dragged column is moved, and a pressed
		/// column is sorted with toggled direction. Otherwise (resize, move or nothing) rows are
		/// remeasured because cell widths may have changed.
		/// </summary>
		public void OnMouseUp(object sender, MouseEventArgs e)
		{
			try
			{
				m_ListPanel.Capture = false;
				m_bResizeCapture = false;
				HeaderRelease(m_nColumnDepressed);
				m_CursorMove = null;
				if(m_nColumnMoved != -1)
				{
					MoveColumn(e.X);
					m_nColumnMoved = -1;
				}
				if(m_nColumnDepressed != -1 && m_Header != null)
				{
					ListSorts eSort = m_Header.GetSortOrder(m_nColumnDepressed);
					if(eSort == ListSorts.Ascending)
					{
						eSort = ListSorts.Decending;				
					}
					else
					{
						eSort = ListSorts.Ascending;
					}
					Sort(m_nColumnDepressed, eSort);
				}
				else	//Was resized or moved
				{
					m_bNeedsResize = true;
					InitRows();
				}
				m_nColumnDepressed = -1;
			}
			catch(Exception ex)
			{
				ProcessException(ex, "OnMouseUp");
			}
		}

		/// <summary>
		/// During a resize the delta is measured from the last accepted X, which only advances when
		/// the resize took effect. Without a resize, the border under the pointer is recorded for
		/// CaptureColumn, and leaving the pressed header releases it so the later mouse up does not
		/// sort.
		/// </summary>
		public void OnMouseMove(object sender, MouseEventArgs e)
		{
			try
			{
				if(m_bResizeCapture)
				{
					int nDelta = e.X - m_nMouseMovePrevX;
					if(ResizeColumn(nDelta))
					{
						m_nMouseMovePrevX = e.X;
					}
				}
				else	//Get Index of Resizable border
				{
					// Header buttons are hit-tested in form coordinates using their stored
					// locations.
					m_nColumnResizeIndex = HitTestColumnBorder(e.X);
					if(m_nColumnResizeIndex != -1)
					{
						Cursor.Current = Cursors.VSplit;
					}
					else
					{
						Cursor.Current = Cursors.Default;
					}
					int nOver = GetHeaderIndex(e.X, e.Y);
					if(nOver != m_nColumnDepressed)
					{
						HeaderRelease(m_nColumnDepressed);
						m_nColumnDepressed = -1;
					}
					if((Control.ModifierKeys & Keys.Control) != 0 || e.Button == System.Windows.Forms.MouseButtons.Right)
					{
						if(m_CursorMove != null && !m_bResizeCapture)
						{
							int nIndex = HitTestColumnBorder(e.X);
							if(nIndex != -1)
							{
								DrawInsertIndicator(nIndex);
							}
							Cursor.Current = m_CursorMove;
						}
					}
				}
			}
			catch(Exception ex)
			{
				ProcessException(ex, "OnMouseMove");
			}
		}

		protected void OnMouseWheel(object sender, MouseEventArgs e)
		{
			try
			{
				ScrollViaMouseWheel(e.Delta);
			}
			catch(Exception ex)
			{
				ProcessException(ex, "OnMouseWheel");
			}
		}

		/// <summary>
		/// Ctrl with the wheel moves the selection one row, wheel away from the user moving up.
		/// Otherwise the panel scrolls by the negated delta, so a notch of +120 passes -120.
		/// </summary>
		protected void ScrollViaMouseWheel(int nDelta)
		{
			if((Control.ModifierKeys & Keys.Control) != 0)
			{
				if(nDelta > 0)
				{
					SelectPreviousRow(false);
				}
				else
				{
					SelectNextRow(false);
				}
			}
			else
			{
				m_ListPanel.ScrollY(-nDelta);
				m_ListPanel.Refresh();
			}
		}

		/// <summary>
		/// Select All is disabled on popup while multi-select is off.
		/// </summary>
		protected void OnContextMenu(object sender, EventArgs e)
		{
			if(!MultiSelect)
			{
				SelectAll.Enabled = false;
			}
		}

		protected void OnSelectAll(Object sender, System.EventArgs e)
		{
			SelectAllRows();
		}

		/// <summary>
		/// The dialog edits the header buttons directly; on OK their Show flags are pushed to every
		/// row and the chosen order is applied.
		/// </summary>
		protected void OnListSettings(Object sender, System.EventArgs e)
		{
			if(m_Header != null)
			{
				if(m_Header.Count > 0)
				{
					ColumnSettings clmSettings = new ColumnSettings(m_Header);
					if(clmSettings.ShowDialog(this) == DialogResult.OK)
					{
						SetListColumnsShow();
						SetColumnOrder(clmSettings.ColumnOrder);
					}
				}
			}

		}

		protected void OnListCopy(Object sender, System.EventArgs e)
		{
			ClipboardCopy();
		}

		/// <summary>
		/// Clears every selection flag and leaves no current row; no event fires.
		/// </summary>
		public void ResetSelected()
		{
			for(int i=0; i<m_List.Count; i++)
			{
				m_List[i].Selected = false;
			}
			m_nCurrentRow = -1;
		}

		/// <summary>
		/// With multi-select, Shift held and activation z-order 0, the range from the anchor to the
		/// new row is selected and the anchor stays. Otherwise only the new row is selected and it
		/// becomes the anchor. A highlight event fires either way; out-of-range rows are ignored
		/// without an event.
		/// </summary>
		private void ResetSelected(int nNewSelected)
		{
			if(nNewSelected >= 0 && nNewSelected < m_List.Count)
			{
				m_nCurrentRow = nNewSelected;
				if(m_List != null)
				{
					if(MultiSelect && ((Control.ModifierKeys & Keys.Shift) != 0) && m_nActivationZOrder == 0) //Shift Pressed + MDI
					{
						if(m_nCurrentRow >= 0 && m_nCurrentRow < m_List.Count)
						{
							int nStart = -1;
							int nEnd = -1;
							if(m_nSelectRangeAnchor > m_nCurrentRow)
							{
								nStart = m_nCurrentRow;
								nEnd = m_nSelectRangeAnchor;
							}
							else
							{
								nStart = m_nSelectRangeAnchor;
								nEnd = m_nCurrentRow;
							}
							SelectRange(nStart, nEnd);
						}
					}
					else
					{
						m_nSelectRangeAnchor = m_nCurrentRow;
						for(int i=0; i<m_List.Count; i++)
						{
							if(i == nNewSelected)
							{
								m_List[i].Selected = true;
							}
							else	//No Longer Selected
							{
								m_List[i].Selected = false;
							}
						}
					}
					FireHightlightEvent();
				}
			}
		}

		/// <summary>
		/// Reports the current row's search index rather than its visual index; a current row of -1
		/// yields 0 through GetSearchIndex.
		/// </summary>
		protected virtual void FireSelectionEvent()
		{
			//Fire Selection Event
			if(m_FireListEvent != null)
			{
				if(m_List != null)
				{
					ListEventArgs e = new ListEventArgs(GetSearchIndex(m_nCurrentRow), m_List.Count, m_nTotalDataSetCount, m_nListTypeID, ListEventArgs.ListEventType.Selection);
					m_FireListEvent(this, e);
				}
			}
		}

		/// <summary>
		/// Unlike the selection event, this reports the visual current row and the master row
		/// count.
		/// </summary>
		internal void FireHightlightEvent()
		{
			// Selection has changed, so fire off event
			if(m_FireListEvent != null)
			{
				if(m_List != null)
				{
					int nMasterRows = GetMasterRowCount();
					ListEventArgs e = new ListEventArgs(m_nCurrentRow, nMasterRows, m_nTotalDataSetCount, m_nListTypeID, ListEventArgs.ListEventType.Highlight);
					m_FireListEvent(this, e);
				}
			}
		}

		// Mono's MDI emulation sends an MDI child no WM_MDIACTIVATE (see WndProc); there the Activated and
		// Deactivate events bring the same news.
		private static readonly bool s_bNoMdiActivateMessages = Type.GetType("Mono.Runtime") != null;

		/// <summary>
		/// Only on Mono are activation events raised from here; elsewhere WndProc raises them from
		/// WM_MDIACTIVATE, so each platform reports activation once.
		/// </summary>
		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			if (s_bNoMdiActivateMessages)
				FireActivationEvent(true);
		}

		protected override void OnDeactivate(EventArgs e)
		{
			base.OnDeactivate(e);
			if (s_bNoMdiActivateMessages)
				FireActivationEvent(false);
		}

		/// <summary>
		/// Carries the activation flag on the event arguments; nothing fires without a handler or
		/// list.
		/// </summary>
		private void FireActivationEvent(bool bActivated)
		{
			//Fire Activation/Deactivation Event
			if(m_FireListEvent != null)
			{
				if(m_List != null)
				{
					int nMasterRows = GetMasterRowCount();
					ListEventArgs e = new ListEventArgs(m_nCurrentRow, nMasterRows, m_nTotalDataSetCount, m_nListTypeID, ListEventArgs.ListEventType.Activation);
					e.Activated = bActivated;
					m_FireListEvent(this, e); 
				}
			}
		}

		/// <summary>
		/// Raised when keyboard navigation runs past the first or last row, with PageUp or PageDn
		/// as the event type.
		/// </summary>
		internal void FirePagingEvent(bool bPageUp)
		{
			//Fire PageUp/PageDown Event
			if(m_FireListEvent != null)
			{
				if(m_List != null)
				{
					ListEventArgs.ListEventType eType = ListEventArgs.ListEventType.PageUp;
					if(!bPageUp)
					{
						eType = ListEventArgs.ListEventType.PageDn;
					}
					ListEventArgs e = new ListEventArgs(m_nCurrentRow, m_List.Count, m_nTotalDataSetCount, m_nListTypeID, eType);
					m_FireListEvent(this, e);
				}
			}
		}

		/// <summary>
		/// The handler gets the window state, size, location, list type and form by ref, and may
		/// set CloseCanceled. Returns false only in that case; without a handler or list the close
		/// proceeds.
		/// </summary>
		protected bool FireClosingEvent()
		{
			bool bRetVal = true;
			if(m_FireClosingEvent != null)
			{
				if(m_List != null)
				{
					Size	ls = new Size(this.Size.Width, this.Size.Height);
					Point	lp = new Point(this.Location.X, this.Location.Y); 
					ClosingEventArgs e = new ClosingEventArgs(this.WindowState, ls, lp, false);
					e.ListType = m_nListTypeID;
					e.Form = this;
					m_FireClosingEvent(this, ref e);
					if(e.CloseCanceled)
					{
						bRetVal = false;
					}
				}
			}
			return bRetVal;
		}

		/// <summary>
		/// Host callbacks are dropped first, so no list or closing events reach the host during or
		/// after disposal.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			m_FireListEvent = null;
			m_FireClosingEvent = null;
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Virtual so derived forms can add their own setup. KeyPreview lets the form's OnKeyDown
		/// see keys before the panels; the English menu texts set here are replaced by
		/// LoadMenuStrings.
		/// </summary>
		protected virtual void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ListBase));
			this.ListContextMenu = new ContextMenu();
			this.ListCopy = new MenuItem();
			this.SelectAll = new MenuItem();
			this.ListSettings = new MenuItem();
			this.ResetListSizes = new MenuItem();
			this.SuspendLayout();
			
			// ListContextMenu
			this.ListContextMenu.MenuItems.AddRange(new MenuItem[] {this.ListCopy,
				this.SelectAll, this.ListSettings, this.ResetListSizes});
			this.ListContextMenu.Popup += new System.EventHandler(this.OnContextMenu);
			
			// ListCopy
			this.ListCopy.Index = 0;
			this.ListCopy.Text = "&Copy";
			this.ListCopy.Click += new System.EventHandler(this.OnListCopy);

			//SelectAll 
			this.SelectAll.Index = 1;
			this.SelectAll.Text = "Select &All";
			this.SelectAll.Click += new System.EventHandler(this.OnSelectAll);
			
			//ListSettings
			this.ListSettings.Index = 2;
			this.ListSettings.Text = "List &Settings...";
			this.ListSettings.Click += new System.EventHandler(this.OnListSettings);
			
			//ResetListSizes
			this.ResetListSizes.Index = 3;
			this.ResetListSizes.Text = "&Reset List Sizes";
			this.ResetListSizes.Click += new System.EventHandler(this.OnResetListSizes);
			
			//ListBase
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(608, 501);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "ListBase";
			this.ShowInTaskbar = false;
			this.Text = "ListBase";
			this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.OnMouseWheel);
			this.Resize += new System.EventHandler(this.OnResize);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClosing);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
			this.ResumeLayout(false);
		}


		/// <summary>
		/// At the last row the selection stays and a page-down event is fired instead. Otherwise
		/// the next row is selected, scrolled into view and repainted without redrawing the header.
		/// </summary>
		private void SelectNextRow(bool bShift)
		{						
			if(m_ListPanel != null && m_List != null)
			{
				if(m_List.Count > 0)
				{
					m_nCurrentRow++;
					if(m_nCurrentRow > (m_List.Count - 1)) 
					{
						m_nCurrentRow = (m_List.Count - 1);
						//Outside Visibility. Fire message so page down
						FirePagingEvent(false);
					}
					else
					{
						ResetSelected(m_nCurrentRow);				
						RefreshCurrentRow();
						m_bHeaderValid = true;
						m_ListPanel.Refresh();
					}
				}
			}
		}

		/// <summary>
		/// Mirror of SelectNextRow: above row 0 a page-up event is fired and the row stays 0.
		/// </summary>
		private void SelectPreviousRow(bool bShift)
		{						
			if(m_ListPanel != null && m_List != null)
			{
				if(m_List.Count > 0)
				{
					m_nCurrentRow--;
					if(m_nCurrentRow < 0) 
					{
						m_nCurrentRow = 0;
						//Outside Visibility. Fire message so page up
						FirePagingEvent(true);
					}
					else
					{
						ResetSelected(m_nCurrentRow);				
						RefreshCurrentRow();
						m_bHeaderValid = true;
						m_ListPanel.Refresh();
					}
				}
			}
		}
		
		/// <summary>
		/// Selects the inclusive range in either argument order and clears every other row.
		/// Example: (5, 2) selects rows 2 to 5. Equal bounds leave the existing selection
		/// untouched.
		/// </summary>
		private void SelectRange(int nStart, int nEnd)
		{
			if(nStart != nEnd)
			{
				if(nStart > nEnd)
				{
					int nTemp = nStart;
					nStart = nEnd;
					nEnd = nTemp;
				}
				if(m_List != null)
				{
					for(int i=0; i<m_List.Count; i++)
					{
						if(i >= nStart && i <= nEnd)
						{
							m_List[i].Selected = true;
						}
						else
						{
							m_List[i].Selected = false;
						}
					}
				}
			}
		}

		/// <summary>
		/// Flips one row and makes it current; the highlight event fires even when the row is out
		/// of range.
		/// </summary>
		private void ToggleRowSelection(int nRow)
		{
			if(m_List != null)
			{
				if(nRow >=0 && nRow < m_List.Count)
				{
					m_List[nRow].Selected = !(m_List[nRow].Selected);
					m_nCurrentRow = nRow;
				}
				FireHightlightEvent();
			}
		}
		
		/// <summary>
		/// Selects every row without changing the current row or anchor; ignored in single-select
		/// mode.
		/// </summary>
		private void SelectAllRows()
		{
			if(m_List != null)
			{
				if(m_List.Count > 0)
				{
					if(MultiSelect)
					{
						int nStart = 0;
						int nEnd = m_List.Count - 1;
						SelectRange(nStart, nEnd);
						this.Refresh();
					}
				}
			}
		}

		/// <summary>
		/// Range starts at the current row, not the anchor, and the anchor is kept. When the
		/// current row is already last the bounds are equal and nothing changes.
		/// </summary>
		private void SelectToEnd()
		{
			if(m_List != null)
			{
				if(m_List.Count > 0)
				{
					if(MultiSelect)
					{
						int nStart = m_nCurrentRow;
						int nEnd = m_List.Count - 1;
						SelectRange(nStart, nEnd);
						m_nCurrentRow = nEnd;
						this.Refresh();
					}
				}
			}
		}

		/// <summary>
		/// Mirror of SelectToEnd, selecting from row 0 through the current row and moving current
		/// to 0.
		/// </summary>
		private void SelectToHome()
		{
			if(m_List != null)
			{
				if(m_List.Count > 0)
				{
					if(MultiSelect)
					{
						int nStart = 0;
						int nEnd = m_nCurrentRow;
						SelectRange(nStart, nEnd);
						m_nCurrentRow = 0;
						this.Refresh();
					}
				}
			}
		}

		/// <summary>
		/// Walks forward until a row's bottom reaches the current row's offset plus the panel
		/// height. Example: offset 100, panel 200 and rows of 20 stop at the row with offset 280,
		/// nine rows down. At the last row a page-down event is fired instead. ListOffset values
		/// come from the last measure or paint.
		/// </summary>
		private void PageDown()
		{				
			if(m_ListPanel != null && m_List != null)
			{
				if(m_List.Count > 0)
				{
					if(m_nCurrentRow == m_List.Count - 1)
					{
						FirePagingEvent(false);
					}
					else
					{
						int nIndex = m_nCurrentRow;
						bool bFound = false;
						int nBottom = m_List[m_nCurrentRow].ListOffset + m_ListPanel.Height;
						while(!bFound)
						{
							if((m_List[nIndex].ListOffset + m_List[nIndex].Height) >= nBottom)
							{
								bFound = true;
							}
							else
							{
								nIndex++;
								if(nIndex > (m_List.Count - 1))
								{
									nIndex = (m_List.Count - 1); 
									bFound = true;
								}
							}
						}
						m_nCurrentRow = nIndex;
						m_bFastUpdate = false;
						ResetSelected(m_nCurrentRow);
						RefreshCurrentRow();
						m_bFastUpdate = true;
						this.Refresh();
					}
				}
			}
		}

		/// <summary>
		/// Walks back until a row's offset is at or above the current offset minus the panel
		/// height, stopping at row 0. Example: offset 500, panel 200 and rows of 20 move ten rows
		/// up. At row 0 a page-up event is fired instead.
		/// </summary>
		private void PageUp()
		{
			if(m_ListPanel != null && m_List != null)
			{
				if(m_List.Count > 0)
				{
					if(m_nCurrentRow == 0)
					{
						FirePagingEvent(true);
					}
					else
					{
						bool bFound = false;
						int nIndex = m_nCurrentRow;
						int nTop = m_List[m_nCurrentRow].ListOffset - m_ListPanel.Height;
						while(!bFound)
						{
							if(m_List[nIndex].ListOffset <= nTop)
							{
								bFound = true;
							}
							else
							{
								nIndex--;
								if(nIndex <= 0)
								{
									nIndex = 0;
									bFound = true;
								}
							}
						}
						m_nCurrentRow = nIndex;
						m_bFastUpdate = false;
						this.ResetSelected(m_nCurrentRow);
						RefreshCurrentRow();
						m_bFastUpdate = true;
						this.Refresh();
					}
				}
			}
		}

		/// <summary>
		/// Same walk as PageUp, but selects from the new current row to the anchor, and the anchor
		/// stays.
		/// </summary>
		private void SelectPageUp()
		{
			if(m_ListPanel != null && m_List != null)
			{
				if(m_List.Count > 0)
				{
					int nEnd = m_nSelectRangeAnchor;
					if(m_nCurrentRow == 0)
					{
						FirePagingEvent(true);
					}
					else
					{
						bool bFound = false;
						int nIndex = m_nCurrentRow;
						int nTop = m_List[m_nCurrentRow].ListOffset - m_ListPanel.Height;
						while(!bFound)
						{
							if(m_List[nIndex].ListOffset <= nTop)
							{
								bFound = true;
							}
							else
							{
								nIndex--;
								if(nIndex <= 0)
								{
									nIndex = 0; 
									bFound = true;
								}
							}
						}
						m_nCurrentRow = nIndex;
						SelectRange(m_nCurrentRow, nEnd);
						m_bFastUpdate = false;
						RefreshCurrentRow();
						m_bFastUpdate = true;
						this.Refresh();
					}
				}
			}
		}

		/// <summary>
		/// Same walk as PageDown, selecting from the anchor to the new current row.
		/// </summary>
		private void SelectPageDown()
		{				
			if(m_ListPanel != null && m_List != null)
			{
				if(m_List.Count > 0)
				{
					int nStart = m_nSelectRangeAnchor;
					if(m_nCurrentRow == m_List.Count - 1)
					{
						FirePagingEvent(false);
					}
					else
					{
						int nIndex = m_nCurrentRow;
						bool bFound = false;
						int nBottom = m_List[m_nCurrentRow].ListOffset + m_ListPanel.Height;
						while(!bFound)
						{
							if((m_List[nIndex].ListOffset + m_List[nIndex].Height) >= nBottom)
							{
								bFound = true;
							}
							else
							{
								nIndex++;
								if(nIndex > (m_List.Count - 1))
								{
									nIndex = (m_List.Count - 1); 
									bFound = true;
								}
							}
						}
						m_nCurrentRow = nIndex;
						SelectRange(nStart , m_nCurrentRow);
						m_bFastUpdate = false;
						RefreshCurrentRow();
						m_bFastUpdate = true;
						this.Refresh();
					}
				}
			}
		}

		/// <summary>
		/// Draws visible buttons left to right from the list's horizontal scroll position, which is
		/// negative when scrolled, so the header tracks the rows. The leftover width is filled with
		/// trim. A pending skip (m_bHeaderValid) suppresses one call's drawing.
		/// </summary>
		private void PaintHeader()
		{			
			if(m_Header != null && m_List != null && m_Font != null 
				&& m_ListPanel != null && m_HeaderPanel != null
				&& m_bHeaderValid != true && m_bValidGDI)
			{
				SizeHeaderPanel();
				int x=m_ListPanel.AutoScrollPosition.X;
				int y = 0;
				Graphics graphics = m_HeaderPanel.CreateGraphics();
				if(graphics != null)
				{
					Rectangle rect;
					for(int i=0; i<m_Header.Count;i++)
					{
						if(m_Header[i].Show)
						{
							rect = new Rectangle(x, y+1, m_Header[i].Width, m_HeaderPanel.Height-1);
							m_Header[i].Rect = rect;		//Save for use by mouse events.
							m_Header[i].Draw(graphics, m_NormalTextBrush, m_ControlBrush, m_Font, m_HeaderStyle);
							x +=m_Header[i].Width;
						}
					}
					graphics.Dispose();
					// Space left after the last column, allowing for half a vertical scroll-bar
					// width; trim is only drawn when it is positive.
					int nRemaining = this.Width - (x + SystemInformation.VerticalScrollBarWidth/2);
					if(nRemaining > 0)
					{	
						rect = new Rectangle(x, y+1, nRemaining, m_HeaderPanel.Height-1);
						DrawHeaderTrim(rect);
					}
				}	
			}
			m_bHeaderValid = false;
		}

		/// <summary>
		/// Fills with a vertical gradient matching the header style (dark to light for Concave,
		/// light to dark for Convex, flat otherwise). A 3D border follows: an outer dark-dark
		/// outline, inner light top and left edges, and inner dark right and bottom edges.
		/// </summary>
		private void DrawHeaderTrim(Rectangle rect)
		{
			if(m_HeaderPanel != null && m_bValidGDI)
			{
				if(rect.Height > 0)
				{
					Graphics graphics = m_HeaderPanel.CreateGraphics();
					if(graphics != null)
					{
						System.Drawing.Drawing2D.LinearGradientBrush brush = null;
						if(m_HeaderStyle == HeaderButtonStyles.Concave)
						{
							brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, SystemColors.ControlDark, SystemColors.ControlLightLight, (float)90.0f, false); 
							graphics.FillRectangle(brush, rect);
							brush.Dispose();
						}
						else if(m_HeaderStyle == HeaderButtonStyles.Convex)
						{
							brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, SystemColors.ControlLightLight, SystemColors.ControlDark, (float)90.0f, false); 
							graphics.FillRectangle(brush, rect);
							brush.Dispose();
						}
						else	//Normal
						{
							graphics.FillRectangle(m_ControlBrush, rect);
						}
						
						//Borders
						graphics.DrawLine(m_DarkDarkPen, rect.Left, rect.Top-1, rect.Right-1, rect.Top-1); 
						graphics.DrawLine(m_DarkDarkPen, rect.Right-1, rect.Top, rect.Right-1, rect.Bottom);  
						graphics.DrawLine(m_DarkDarkPen, rect.Right-1, rect.Bottom-1, rect.Left, rect.Bottom-1);
						graphics.DrawLine(m_DarkDarkPen, rect.Left, rect.Bottom-1, rect.Left, rect.Top); 
						graphics.DrawLine(m_LitePen, rect.Left+1, rect.Top, rect.Right-2, rect.Top); 
						graphics.DrawLine(m_DarkPen, rect.Right-2, rect.Top, rect.Right-2, rect.Bottom-2);  
						graphics.DrawLine(m_DarkPen, rect.Right-2, rect.Bottom-2, rect.Left+1, rect.Bottom-2);
						graphics.DrawLine(m_LitePen, rect.Left+1, rect.Bottom-2, rect.Left+1, rect.Top); 

						graphics.Dispose();
					}
				}
			}
		}
		
		/// <summary>
		/// Returns the first column whose right edge is within 3 pixels of x, or -1. Example: a
		/// column at x 0 with width 50 matches x 47 to 53. Hidden columns are tested too.
		/// </summary>
		private int HitTestColumnBorder(int nX)
		{
			int nIndex = -1;
			if(m_Header != null)
			{
				for(int i = 0; i<m_Header.Count && nIndex == -1; i++)
				{
					int nBorder = m_Header[i].Location.X + m_Header[i].Width;
					if(nX >= (nBorder - RESIZE_SENSITIVITY) && (nX <= nBorder + RESIZE_SENSITIVITY))
					{
						nIndex = i;
					}
				}
			}
			return nIndex;
		}

		/// <summary>
		/// Applies the drag delta to the captured column; on success the rows are repainted first
		/// and the header drawn over them.
		/// </summary>
		private bool ResizeColumn(int nDeltaX)
		{
			Cursor.Current = Cursors.VSplit;
			bool bResized = false;
			if(nDeltaX != m_nMouseMovePrevX && nDeltaX != 0)
			{
				bResized = SetWidthDelta(m_nColumnResizeIndex, nDeltaX);
				if(bResized)
				{
					this.Refresh();
					PaintHeader();
				}
			}
			return bResized;
		}

		/// <summary>
		/// Returns the first column whose span contains x, both ends inclusive, so a shared border
		/// belongs to the left column. Its Depressed flag is set and the header repainted; -1 when
		/// none matches.
		/// </summary>
		private int HeaderDepress(int nX, bool bDepress)
		{
			int nIndex = -1;
			if(m_Header != null)
			{
				int nBorder = 0;
				for(int i = 0; i<m_Header.Count && nIndex == -1; i++)
				{
					nBorder = m_Header[i].Location.X + m_Header[i].Width;
					if(nX >= m_Header[i].Location.X && nX <= nBorder)
					{
						m_Header[i].Depressed = bDepress;
						PaintHeader();
						nIndex = i;
					}
				}
			}
			return nIndex;
		}

		private void HeaderRelease(int nDepressed)
		{
			if(nDepressed != -1)
			{
				if(m_Header != null)
				{
					m_Header[nDepressed].Depressed = false;
					PaintHeader();
				}
			}
		}

		/// <summary>
		/// Unlike HeaderDepress this also requires y to be inside the header panel, so moving below
		/// the header counts as leaving the pressed column.
		/// </summary>
		private int GetHeaderIndex(int nX, int nY)
		{
			int nIndex = -1;
			if(m_HeaderPanel != null && m_Header != null)
			{
				if(nY >=0 && nY < m_HeaderPanel.Height)
				{
					for(int i = 0; i<m_Header.Count && nIndex == -1; i++)
					{
						int nLeft = m_Header[i].Location.X;
						int nWid = m_Header[i].Width;
						if(nX >= m_Header[i].Location.X)
						{
							if(nX <= m_Header[i].Location.X + m_Header[i].Width)
							{
								nIndex = i;
							}
						}
					}
				}
			}
			return nIndex;
		}

		/// <summary>
		/// A resize starts only if the previous mouse move found a border; the press position
		/// becomes the reference for later deltas.
		/// </summary>
		private bool CaptureColumn(int nNewX)
		{
			bool bCaptured = false;
			if(m_nColumnResizeIndex != -1)
			{
				bCaptured = true;
				m_bResizeCapture = true;
				m_nMouseMovePrevX = nNewX;	//start drag point;
			}
			return bCaptured;
		}

		/// <summary>
		/// Accumulates each row's on-screen top from the scroll offset, which is negative when
		/// scrolled, to find the current row. A row above the view scrolls by that negative amount.
		/// A row whose bottom passes the visible bottom scrolls by the overshoot, allowing for a
		/// horizontal bar when content is wider. Otherwise only its strip is invalidated.
		/// </summary>
		private void RefreshCurrentRow()
		{
			if(m_bValidGDI)
			{
				if(m_ListPanel != null && m_List != null)
				{
					InitRows();
					int nOffset = m_ListPanel.AutoScrollPosition.Y;
					int nTop = nOffset - CELLHEIGHTMAX;
					int nBottom = m_ListPanel.Height + CELLHEIGHTMAX;
					bool bFound = false;
					int nBar = 0;
					for(int i=0; i<m_List.Count && !bFound; i++)
					{
						// Rows outside the widened visible window are skipped unless rows are not
						// yet measured or fast update is off.
						if((nOffset > nTop && nOffset <= nBottom) || !m_bReadyToPaint || !m_bFastUpdate)
						{
							if(m_nCurrentRow == i)
							{
								int nHorzBar = 0;
								if(m_ListPanel.AutoScrollMinSize.Width >= m_ListPanel.Width)
								{
									nHorzBar = SystemInformation.HorizontalScrollBarHeight;
								}
								// Example: panel height 200, no horizontal bar, row top 190 and
								// height 20 give 190 + 20 - 200 = 10, so the view scrolls down 10
								// pixels.
								nBar = nOffset + m_List[i].Height - (m_ListPanel.Height - nHorzBar);
								if(nOffset < 0)
								{
									m_ListPanel.ScrollY(nOffset);
								}
								else if(nBar > 0)
								{
									m_ListPanel.ScrollY(nBar);
								}
								else
								{
									//Set to not Flicker
									this.Validate();
									Rectangle rect = new Rectangle(0, nOffset, MAX_NUMBER, m_List[i].Height);
									this.Invalidate(rect);
								}
								bFound = true;
							}
						}
						nOffset += m_List[i].Height;
					}
				}
			}
		}

		/// <summary>
		/// Shift (with multi-select and z-order 0) extends from the anchor and keeps it; Ctrl
		/// toggles the row and moves the anchor; a plain click single-selects. The clicked-on-list
		/// flag read by OnDoubleClick is set here.
		/// </summary>
		internal void SelectFromMouseDown(int nDeviceY)
		{
			int nRow = GetRowFromDevice(nDeviceY);
			m_bClickedOnList = false;
			if(nRow >= 0 && nRow < m_List.Count)
			{
				m_bClickedOnList = true;
				if(MultiSelect && ((Control.ModifierKeys & Keys.Shift) != 0 && (m_nActivationZOrder == 0))) 
				{
					int nStart = -1;
					int nEnd = -1;
					if(m_nSelectRangeAnchor > nRow)
					{
						nStart = nRow;
						nEnd = m_nSelectRangeAnchor;
					}
					else
					{
						nStart = m_nSelectRangeAnchor;
						nEnd = nRow;
					}
					SelectRange(nStart, nEnd);
				}
				else if(MultiSelect && ((Control.ModifierKeys & Keys.Control) != 0)) 
				{
					m_nSelectRangeAnchor = nRow;
 					ToggleRowSelection(nRow);
				}
				else
				{
					m_nSelectRangeAnchor = nRow;
					ResetSelected(nRow);
				}
				m_nCurrentRow = nRow;
				FireHightlightEvent();

				RefreshCurrentRow();
				this.Refresh();
			}
		}

		/// <summary>
		/// Compares the mouse y with each row's TopY and BottomY from its last draw, both
		/// inclusive, so a boundary pixel belongs to the upper row. Returns -1 before GDI exists or
		/// when no row matches.
		/// </summary>
		private int GetRowFromDevice(int nMouseY)
		{
			int nRow = -1;
			if(m_bValidGDI)
			{
				if(m_List != null && m_ListPanel != null)
				{
					int nYMax = m_ListPanel.AutoScrollPosition.Y;
					int nTop = nYMax - CELLHEIGHTMAX;
					int nBottom = m_ListPanel.Height + CELLHEIGHTMAX;
					
					for(int i=0; i<m_List.Count && nRow == -1; i++)
					{
						if((nYMax > nTop && nYMax <= nBottom) || !m_bReadyToPaint)
						{
							if((nMouseY >= m_List[i].TopY) && (nMouseY <= m_List[i].BottomY))
							{
								nRow = i;
							}
						}
						nYMax += m_List[i].Height;
					}
				}
			}
			return nRow;
		}

		/// <summary>
		/// Draws every row in the visible window and sets ListOffset in content coordinates.
		/// Returns the total height of all rows and sets the scroll size from row 0's width and
		/// that height.
		/// </summary>
		private int PaintRows(Graphics graphics)
		{
			int nHeight = 0;
			if(m_bValidGDI)
			{
				if(graphics != null)
				{
					if(m_List != null)
					{
						if(m_ListPanel != null)
						{
							int xMin = m_ListPanel.AutoScrollPosition.X;
							
							int yMax = m_ListPanel.AutoScrollPosition.Y;
							int nTop = yMax - CELLHEIGHTMAX;
							int nBottom = m_ListPanel.Height + CELLHEIGHTMAX;
							
							int nCurLink = 0;
							SolidBrush brush = m_NormalBackgroundBrush; 
							bool bAlternate = false;
							for(int i=0; i<m_List.Count; i++)
							{
								if((yMax > nTop && yMax <= nBottom) || !m_bFastUpdate)
								{
									// The background alternates per link group: each LinkID-0 row
									// flips the brush, while rows continuing the previous nonzero
									// LinkID keep it. Example: LinkIDs 0, 4, 4, 0 paint normal,
									// alternate, alternate, normal.
									if(nCurLink != m_List[i].LinkID || m_List[i].LinkID == 0)
									{
										if(bAlternate)
										{
											brush = m_BackAlternate;
										}
										else
										{
											brush = m_NormalBackgroundBrush;
										}
										bAlternate = !bAlternate;
									}
									bool bMaster = true;
									if(m_List[i].LinkID == 0)
									{
										bMaster = false;
									}
									bool bPrev = false;
									// Marks the first row of a new nonzero link group.
									if(m_List[i].LinkID != 0 && !(nCurLink == m_List[i].LinkID))
									{
										bPrev = true;
									}
									nCurLink = m_List[i].LinkID;
									bool bLastRow = (i == m_List.Count - 1);
									m_List[i].Draw(graphics, xMin, yMax, m_Font, m_nMaxLineHeight, m_NormalTextBrush, brush, m_SelectedTextBrush, m_SelectedBackgroundBrush, m_DarkPen, bMaster, bPrev, bLastRow);
									m_List[i].ListOffset = nHeight;
									if(i==m_nCurrentRow)
									{
										this.DrawFocusRect(graphics, xMin, yMax, MAX_NUMBER, m_List[i].Height);
									}
								}
								nHeight += m_List[i].Height;
								yMax += m_List[i].Height;
							}
							if(m_List.Count > 0)	//issue sizing when 0
							{
								m_ListPanel.AutoScrollMinSize = new Size(m_List[0].Width, nHeight);
							}
							else
							{
								m_ListPanel.AutoScrollMinSize = new Size(this.ClientSize.Width, 0);
							}
						}
					}
				}
			}
			return nHeight;
		}

		/// <summary>
		/// Runs only when GDI exists and m_bNeedsResize is set. Each row's height is computed and
		/// its offset stacked from 0, the scroll size is set and painting is enabled. If the
		/// Graphics cannot be created the flag stays set, so the next call retries.
		/// </summary>
		private void InitRows()
		{
			if(m_bValidGDI)
			{
				if(m_List != null)
				{
					if(m_ListPanel != null)
					{
						if(m_bNeedsResize == true)
						{
							m_nTotalListHeight = 0;
							Graphics graphics = null;
							try
							{
								graphics = m_ListPanel.CreateGraphics();
							}
							catch(Exception ex)
							{
								ProcessException(ex, "InitRows");
							}

							if(m_Font != null && graphics != null)
							{
								Cursor.Current = Cursors.WaitCursor;
								for(int i=0; i<m_List.Count; i++)
								{
									m_List[i].CalcRowHeight(graphics, m_Font, m_nMaxLineHeight);
									m_List[i].ListOffset = m_nTotalListHeight;
									m_nTotalListHeight += m_List[i].Height ;
								}
								if(m_List.Count > 0)	//issue sizing when 0
								{
									m_ListPanel.AutoScrollMinSize = new Size (m_List[0].Width, m_nTotalListHeight);
								}
								else
								{
									m_ListPanel.AutoScrollMinSize = new Size (this.ClientSize.Width, m_nTotalListHeight);
								}
								m_bReadyToPaint = true;
								m_bNeedsResize = false;
								Cursor.Current = Cursors.Default;
							}
							if(graphics != null)
							{
								graphics.Dispose();
							}
						}
					} 
				}
			}
		}

		/// <summary>
		/// Draws the focus rectangle (the managed ControlPaint equivalent of user32 DrawFocusRect),
		/// inset by FOCUSRECTMARGIN.
		/// </summary>
		private void DrawFocusRect(Graphics graphics, int nX, int nY, int nWidth, int nHeight)
		{
			if(graphics != null)
			{
				if(m_bShowFocusRect)
				{
					RECT rect = new RECT();
					
					rect.left = nX + FOCUSRECTMARGIN;
					rect.top = nY + FOCUSRECTMARGIN;
					rect.right = nX + nWidth - FOCUSRECTMARGIN;
					rect.bottom = nY + nHeight - FOCUSRECTMARGIN;
					ControlPaint.DrawFocusRectangle(graphics, Rectangle.FromLTRB(rect.left, rect.top, rect.right, rect.bottom));
				}
			}
		}

		/// <summary>
		/// One vertical line one pixel inside the right edge of each visible column, running the
		/// full height of the list panel.
		/// </summary>
		private void DrawRuleLines(Graphics graphics)
		{
			if(m_Header != null && m_bValidGDI && graphics != null)
			{
				for(int i=0; i<m_Header.Count; i++)
				{
					if(m_Header[i].Show)
					{
						Point p1 = new Point(m_Header[i].Location.X + m_Header[i].Width- 1, 0);
						Point p2 = new Point(m_Header[i].Location.X + m_Header[i].Width- 1, MAX_NUMBER);
						graphics.DrawLine(m_DarkPen, p1, p2);
					}
				}
			}
		}

		/// <summary>
		/// Places the list panel under the header and gives it the rest of the client area.
		/// Example: paint start 0, header 19 and client 600 by 500 give location (0, 19) and size
		/// 600 by 481.
		/// </summary>
		private void PositionListPanel()
		{					
			if(m_ListPanel != null && m_HeaderPanel != null)
			{
				int nTop = m_nPaintStart + m_HeaderPanel.Size.Height;
				m_ListPanel.Location = new System.Drawing.Point(0, nTop);
				m_ListPanel.Size = new System.Drawing.Size(this.ClientSize.Width, this.ClientSize.Height - nTop);
			}
		}

		protected void PositionHeaderPanel()
		{					
			m_HeaderPanel.Location = new System.Drawing.Point(0, m_nPaintStart);
		}
	
		/// <summary>
		/// Height is 1.2 times the character height, truncated. Example: 16 gives 19. The width
		/// follows the whole form width.
		/// </summary>
		private void SizeHeaderPanel()
		{
			if(m_bValidGDI)
			{
				if(m_HeaderPanel != null)
				{
					int nHeight =  (int)(Utility.CharacterHeight(m_Font) * HEADER_OVERSIZE);
					m_HeaderPanel.Size = new System.Drawing.Size(this.Width, nHeight);
				}
			}
		}
	
		/// <summary>
		/// A width of 0 from the header is treated as no change; otherwise every row's cell gets
		/// the new width.
		/// </summary>
		private bool SetWidthDelta(int nI, int nDelta)
		{
			bool bChanged = false;
			if(m_Header != null && m_List != null && nI < m_Header.Count && nDelta != 0)
			{
				int nWidth = m_Header.SetWidthDelta(nI, nDelta); 
				if(nWidth != 0)
				{
					bChanged = true;
					for(int i=0; i<m_List.Count; i++)
					{
						m_List[i].SetColWidth(nI, nWidth);
					}
				}
			}
			return bChanged;
		}

		/// <summary>
		/// Buttons are pulled out in the requested MemberID order into a temporary header and then
		/// appended back, so the header ends in that order. Each row reorders its cells with the
		/// same array.
		/// </summary>
		private void SetColumnOrder(int [] aColumnOrder)
		{
			if(m_Header != null)
			{
				ListHeader headerTemp = new ListHeader(null);
				HeaderButton headerBtn = null;
				int j = 0;
				for(int i=0; i<aColumnOrder.GetLength(0); i++)
				{
						bool bFound = false;
						int nMemberID = aColumnOrder[i];
						for(j=0; j<m_Header.Count && !bFound; j++)
						{
							if(m_Header[j].MemberID == nMemberID)
							{
							bFound = false;
								headerBtn = m_Header[j];
								m_Header.RemoveAt(j);
								headerTemp.Add(headerBtn);
							}
						}
				}
				//Fixes when there are columns that we don't build correct list for
				while(headerTemp.Count > 0)
				{
					headerBtn = headerTemp[0];
					headerTemp.RemoveAt(0);
					m_Header.Add(headerBtn);
				}
				if(m_List != null)
				{
					if(m_List.Count > 0)
					{
						for(int i=0; i<m_List.Count; i++)
						{
							m_List[i].SetCellOrder(aColumnOrder);
						}
					}
				}
			}
			this.Refresh();
		}

		/// <summary>
		/// Restores MemberID order 0, 1, 2 and so on. The outer loop ends only once every button
		/// has been moved, so it relies on each MemberID being reached by counting up from 0.
		/// </summary>
		private void ResetHeaderOrder()
		{
			if(m_Header != null)
			{
				ListHeader headerTemp = new ListHeader(null);
				HeaderButton headerBtn = null;
				int j = 0;
				int nMemberID = 0;
				bool bFound = false;
				while(m_Header.Count > 0)       
				{
					for(j=0; j<m_Header.Count && !bFound; j++)
					{
						if(m_Header[j].MemberID == nMemberID)
						{
							bFound = false;
							headerBtn = m_Header[j];
							m_Header.RemoveAt(j);
							headerTemp.Add(headerBtn);
						}
					}
					nMemberID++;
				}
				//Fixes when there are columns that we don't build correct list for
				while(headerTemp.Count > 0)
				{
					headerBtn = headerTemp[0];
					headerTemp.RemoveAt(0);
					m_Header.Add(headerBtn);
				}
			}
		}

		/// <summary>
		/// Pushes each header's Show flag to the cell at the same display index in every row, then
		/// repaints.
		/// </summary>
		private void SetListColumnsShow()
		{
			if(m_Header != null)
			{
				if(m_Header.Count > 0)
				{
					for(int i=0; i<m_Header.Count; i++)
					{
						if(m_List != null)
						{
							if(m_List.Count > 0)
							{
								for(int j=0; j<m_List.Count;j++)
								{
									m_List[j].ShowColumn(i, m_Header[i].Show);
								}
							}
						}
					}
					this.Refresh();
				}
			}
		}

		/// <summary>
		/// Runs only while GDI is invalid. It builds the font in points and the brushes and pens
		/// from the stored colors. On success it marks GDI valid, pushes the new line height to
		/// every row and resizes the header. A null or empty face leaves GDI invalid, so OnPaint
		/// draws nothing.
		/// </summary>
		private void CreateGDI(int nTextSize, string sFontFace)
		{
			if(!m_bValidGDI)
			{
				if(sFontFace != null)
				{
					if(sFontFace.Length > 0)
					{
						m_Font = new System.Drawing.Font(sFontFace, (float)nTextSize, FontStyle.Regular, GraphicsUnit.Point, ((System.Byte)(0)));
						if(m_Font != null)
						{
							//Adjust for Dialog Box Start Locations
							if(m_nPaintStart > 0)
							{
								m_nPaintStart = Utility.DlgToDeviceUnitY(m_Font, 32);
							}
						}
						m_NormalTextBrush = new SolidBrush(m_clrText);
						m_NormalBackgroundBrush = new SolidBrush(m_clrBackground);
						m_SelectedTextBrush = new SolidBrush(m_clrSelectedText);
						m_SelectedBackgroundBrush = new SolidBrush(m_clrSelectedBack);
						m_ControlBrush = new SolidBrush(SystemColors.Control);
						m_BackAlternate = new  SolidBrush(SystemColors.ControlLightLight);
						m_RuleBrush = new SolidBrush(SystemColors.ControlDarkDark);
						m_DarkPen = new Pen(SystemColors.ControlDark, 1.0f);
						m_LitePen = new Pen(SystemColors.ControlLightLight, 1.0f);
						m_DarkDarkPen = new Pen(SystemColors.ControlDarkDark, 1.0f);
						// The alternate row color is 90% of each window color channel, truncated.
						// Example: channel 255 gives 229.5, stored as 229.
						float fR = (float)SystemColors.Window.R * 0.9f;
						float fG = (float)SystemColors.Window.G * 0.9f;
						float fB = (float)SystemColors.Window.B * 0.9f;
						Color clr = Color.FromArgb((byte)fR,(byte)fG,(byte)fB); //Best Results
						m_BackAlternate = new  SolidBrush(clr);
						if(m_NormalTextBrush != null && m_NormalBackgroundBrush != null
							&& m_SelectedTextBrush != null && m_SelectedBackgroundBrush != null
							&& m_BackAlternate != null && m_RuleBrush != null
							&& m_DarkPen != null && m_LitePen != null && m_DarkDarkPen != null && m_Font != null)
						{
							m_bValidGDI = true;
							//Reset for Font Change
							if(m_List != null)
							{
								m_fLineHeight = Utility.CharacterHeight(m_Font);
								for(int i=0; i<m_List.Count; i++)
								{
									m_List[i].SetLineHeight(m_fLineHeight);
								}
							}
							SizeHeaderPanel();
						}
					}
				}
			}
		}

		/// <summary>
		/// While a border drag is in progress, the form background is not erased between the
		/// frequent repaints ResizeColumn triggers.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs args)
		{
			if(!m_bResizeCapture)
			{
				base.OnPaintBackground(args);
			}
		}

		/// <summary>
		/// The drop target is the column whose left edge is within 3 pixels of x, or Count when x
		/// is right of the last column's left edge. Example: left edges 0, 50, 120 give target 1 at
		/// x 51, target 3 at x 130, and no move at x 80.
		/// </summary>
		private void MoveColumn(int nX)
		{
			if(m_Header != null && m_List != null)
			{
				int i = 0;
				int j = 0;
				int nIndex = -1;
				int nBorder = 0;
				for(i = 0; i<m_Header.Count && nIndex == -1; i++)
				{
					nBorder = m_Header[i].Location.X;
					if(i  == (m_Header.Count - 1) && nX > nBorder)
					{
						nIndex = i + 1;
					}
					else if(nX >= (nBorder - RESIZE_SENSITIVITY) && (nX <= nBorder + RESIZE_SENSITIVITY))
					{
						nIndex = i;
					}
				}
				//m_nColumnMoved indicates drag source
				if(nIndex != -1 && m_nColumnMoved != nIndex)
				{
					m_Header.MoveButton(m_nColumnMoved, nIndex);
					for(j=0; j<m_List.Count; j++)
					{
						m_List[j].MoveCell(m_nColumnMoved, nIndex);
					}
					this.Refresh();
				}
			}
		}

		internal void ReorderList()
		{
			if(m_Header != null && m_List != null)
			{
				for(int i=0; i<m_Header.Count; i++)
				{ 
				}
			}
		}

		private void DrawInsertIndicator(int nI)
		{
			Graphics graphics = m_HeaderPanel.CreateGraphics();
			if(graphics != null)
			{
				graphics.Dispose();
			}
		}

		/// <summary>
		/// Remembers the current row by search index and rebuilds the list through a temporary
		/// ListData. Each row's index is then restored to where that search index landed, the last
		/// row carrying it winning. Rows are either reversed, or insertion-sorted by
		/// String.CompareTo on each row's sort text. Lists of fewer than two rows are left as they
		/// are.
		/// </summary>
		private void SortInternal(int nSortCol, ListSorts eSort, bool bInvert)
		{
			if(m_List != null)
			{
				if(m_List.Count > 1)
				{
					int i = 0;
					ListData tempList = new ListData();
					ListRow row = null;
					string sTemp = "";
					
					//Set Current Row Before.
					if(m_nCurrentRow < 0 || m_nCurrentRow > (m_List.Count - 1))
					{
						m_nCurrentRow = 0;
					}
					
					m_sLastSortColumn = m_Header[nSortCol].Text;
					m_eLastSortType = eSort;
					int nSearchIndex = m_List[m_nCurrentRow].SearchIndex;
					//Invert the List.
					if(bInvert)
					{
						// Reversal extracts from the end and appends, so the temporary list holds
						// the rows in opposite order.
						for(i=m_List.Count-1; i>=0; i--)
						{
							//Must have access to act on it (outside protected region)
							row = m_List.Extract(i);

							if(row != null)
								tempList.AddRow(row);
						}
					}
					else
					{
						while(m_List.Count > 0)
						{
							row = m_List.Extract(0);
							if(row != null)
							{
								if((tempList.Count == 0))
								{
									tempList.AddRow(row);
								}
								else
								{
									sTemp = row.GetCellSortText(nSortCol, m_bSortSecondary);
									if(sTemp != null)
									{
										bool bInserted = false;
										int nTempCount = tempList.Count;
										string sPrevCell = null;
										string sCurCell = null;
										for(i=0; i<tempList.Count && !bInserted; i++)
										{
											sCurCell = tempList[i].GetCellSortText(nSortCol, m_bSortSecondary);
											//loweset first accending, highest first decending
											if(eSort == ListSorts.Ascending)
											{
												if(tempList.Count == 1)
												{
													if (sTemp.CompareTo(sCurCell) <= 0)
													{
														tempList.Insert(i, row);
														bInserted = true;
													}
													else
													{
														tempList.Insert(i+1, row);
														bInserted = true;
													}
												}
												//Sorting by number. First cell will be > first string.
												else if(i == nTempCount-1 && (sTemp.CompareTo(sCurCell) > 0))
												{
													tempList.Insert(i+1, row);
													bInserted = true;
												}
												else if(sTemp.CompareTo(sPrevCell) > 0 && (sTemp.CompareTo(sCurCell) <= 0))
												{
													tempList.Insert(i, row);
													bInserted = true;
												}
											}
											else if(eSort == ListSorts.Decending)
											{
												// Descending mirror: a row greater than the first
												// goes in front, a row at or below the last goes
												// after it, and otherwise it goes before the first
												// element it exceeds.
												if(i == 0)
												{
													if (sTemp.CompareTo(sCurCell) > 0)
													{
														tempList.Insert(i, row);
														bInserted = true;
													}
													else if(tempList.Count == 1)
													{
														tempList.Insert(i+1, row);
														bInserted = true;
													}
												}
												else if(i == nTempCount-1 && (sTemp.CompareTo(sCurCell) <= 0))
												{
													tempList.Insert(i+1, row);
													bInserted = true;
												}
												else if(sTemp.CompareTo(sPrevCell) <= 0 && (sTemp.CompareTo(sCurCell) > 0))
												{
													tempList.Insert(i, row);
													bInserted = true;
												}
											}
											sPrevCell = sCurCell;
										}
									}
								}
							}
						}
					}
					//Refresh.
					int j =0;
					while(tempList.Count > 0)
					{
						row = tempList.Extract(0);
						if(row.SearchIndex == nSearchIndex)
						{
							m_nCurrentRow = j;
						}
						j++;
						m_List.AddRow(row);
					}
				}
			}
		}

		/// <summary>
		/// The base handler runs first. For WM_GETDLGCODE the DLGC_WANTALLKEYS bit is added so
		/// arrow, tab and Enter keys reach this form's key handling. For WM_MDIACTIVATE the
		/// activated window's handle in LParam decides between activation and deactivation.
		/// </summary>
		protected override void WndProc(ref System.Windows.Forms.Message message)
		{ 
			// Listen for Windows activation messages
			base.WndProc(ref message);
			switch(message.Msg)
			{
				case 0x87:		// WM_GETDLGCODE
					base.WndProc(ref message);
					int tbwn = message.Result.ToInt32();
					tbwn |= 0x04;	// DLGC_WANTALLKEYS
					message.Result = new IntPtr(tbwn);
					break;
				case WM_MDIACTIVATE:
					if(message.LParam == this.Handle)
					{
						FireActivationEvent(true);
					}
					else
					{
						FireActivationEvent(false);
					}
					break;
			}
		}

		/// <summary>
		/// The close is cancelled when the host's closing handler set CloseCanceled.
		/// </summary>
		private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(!FireClosingEvent())
			{
				e.Cancel = true;
			}		
		}

		/// <summary>
		/// After the user confirms, only the flag read through DeleteListSizes is set; no sizes are
		/// changed here.
		/// </summary>
		private void OnResetListSizes(object sender, System.EventArgs e)
		{
			if(m_CI != null)
			{
				if(m_SystemStringMgr != null)
				{
					string sWarning = GetResourceString("msgResetSizeWarning", m_MessageStringMgr);
					string sTitle = GetResourceString("sysAppName", m_MessageStringMgr);
					if(MessageBox.Show(sWarning, sTitle, MessageBoxButtons.OKCancel) == DialogResult.OK)
					{
						m_bResetListSizes = true;
					}
				}
			}
		}
		
		/// <summary>
		/// Replaces the English defaults; a key missing from MessageStrings leaves that item with
		/// empty text.
		/// </summary>
		internal void LoadMenuStrings()
		{
			//Set Context Menu String Values
			ListCopy.Text = GetResourceString("strContextCopy", m_MessageStringMgr);
			SelectAll.Text = GetResourceString("strContextSelectAll", m_MessageStringMgr);
			ListSettings.Text = GetResourceString("strContextListSettings", m_MessageStringMgr);
			ResetListSizes.Text = GetResourceString("strContextResetListSizes", m_MessageStringMgr);
		}
		
		/// <summary>
		/// Returns an empty string, never null, when the manager or culture is missing or the key
		/// is not found.
		/// </summary>
		public string GetResourceString(string sSrc, System.Resources.ResourceManager resMgr)
		{
			string sResString = "";
			if(resMgr != null)
			{
				if(m_CI != null)
				{
					string sMsg = resMgr.GetString(sSrc, m_CI);
					if(sMsg != null) 
					{
						sResString = sMsg;
					}
				}
			}
			return sResString;
		}
		
		/// <summary>
		/// The caller's name, such as "OnPaint", doubles as the resource key for the message; when
		/// no such resource exists the name itself is shown.
		/// </summary>
		internal void ProcessException(Exception ex, string sMsgStr)
		{
			string sTitle = GetResourceString("sysAppName", m_MessageStringMgr);
			string sMsgFromStr = GetResourceString(sMsgStr, m_MessageStringMgr);
			
			if(string.IsNullOrEmpty(sMsgFromStr))
			{
				//Just Populate with Str. No String Exists.
				sMsgFromStr = sMsgStr;
			}
			if(sTitle != null && sMsgFromStr != null)
			{
				Utility.DisplayExceptionMsg(ex, this, sTitle, sMsgFromStr);
			}
		}
	}
}
