/*
 * ListRow holds one row of a custom-drawn list as a RowCells collection built from a
 * StringCollection, and serves per-column settings, searching, sort keys and drawing for that row.
 * The constructor stamps each cell with its original position as OrderID, and SetCellOrder and
 * MoveCell later rearrange cells, so column indexes given to other methods refer to the current
 * cell order. Draw recalculates the height through CalcRowHeight, which depends on the line height
 * stored by SetLineHeight, then records TopY, BottomY and Width for later reads. Most index-taking
 * methods ignore an out-of-range index and return a default.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using MacroEventLib;
using UtilityLib;

namespace ListLib
{
	public class ListRow
	{
		private bool m_bSelected;

		private int m_nHeight;

		private int m_nTopY;

		private int m_nBottomY;

		private int m_nWidth;

		private int m_nListOffset;

		private int m_nSearchIndex;

		private int m_nFullRecordIndex;

		private int m_nLinkID;

		private double m_fLineHeight;

		private RowCells m_Cells;

		/// <summary>
		/// The factor 1.1499999761581421 in SetLineHeight and CalcRowHeight is this float value
		/// 1.15 widened to double.
		/// </summary>
		internal const float m_cfCELLPADDING = 1.15f;

		/// <summary>
		/// Multiplier applied in SetLineHeight; the shown code only ever sets it to 1.
		/// </summary>
		private int m_nRowLineHeight = 1;

		public int SearchIndex
		{
			get
			{
				return m_nSearchIndex;
			}
			set
			{
				m_nSearchIndex = value;
			}
		}

		public int FullRecordIndex
		{
			get
			{
				return m_nFullRecordIndex;
			}
			set
			{
				m_nFullRecordIndex = value;
			}
		}

		public int Width
		{
			get
			{
				return m_nWidth;
			}
		}

		public int LinkID
		{
			get
			{
				return m_nLinkID;
			}
		}

		/// <summary>
		/// OrderID records each cell's position in scRow, which SetCellOrder matches against later.
		/// Only the cell whose index equals nLinkedCol is flagged as linked, so passing an index
		/// outside the range links no cell.
		/// </summary>
		internal ListRow(StringCollection scRow, int nLinkID, int nLinkedCol)
		{
			if (scRow != null)
			{
				m_nRowLineHeight = 1;
				m_nLinkID = nLinkID;
				int nOrderID = 0;
				m_Cells = new RowCells();
				for (int i = 0; i < scRow.Count; i++)
				{
					RowCell rowCell = new RowCell(scRow[i]);
					rowCell.OrderID = nOrderID;
					nOrderID++;
					if (i == nLinkedCol)
					{
						rowCell.LinkedCol = true;
					}
					m_Cells.AddCell(rowCell);
				}
			}
		}

		public int TopY
		{
			get
			{
				return m_nTopY;
			}
		}

		public int BottomY
		{
			get
			{
				return m_nBottomY;
			}
		}

		public bool Selected
		{
			get
			{
				return m_bSelected;
			}
			set
			{
				m_bSelected = value;
			}
		}

		public int Height
		{
			get
			{
				return m_nHeight;
			}
			set
			{
				m_nHeight = value;
			}
		}

		public int ListOffset
		{
			get
			{
				return m_nListOffset;
			}
			set
			{
				m_nListOffset = value;
			}
		}

		public void SetCellText(int nI, string sText)
		{
			if (nI < m_Cells.Count && nI >= 0)
			{
				m_Cells[nI].Text = sText;
			}
		}

		/// <summary>
		/// Reports whether any cell carries the linked flag set in the constructor.
		/// </summary>
		public bool IsRowLinked()
		{
			bool result = false;
			for (int i = 0; i < m_Cells.Count; i++)
			{
				if (m_Cells[i] != null && m_Cells[i].LinkedCol)
				{
					result = true;
				}
			}
			return result;
		}

		public string GetCellText(int nI)
		{
			string result = null;
			if (nI < m_Cells.Count && nI >= 0)
			{
				// Numeric text is right-aligned in a 32-character field so that plain string
				// comparison orders numbers by magnitude, e.g. "9" gets more leading spaces than
				// "10" and sorts first.
				if (m_Cells[nI].Numeric)
				{
					result = $"{m_Cells[nI].Text,32}";
				}
				else
				{
					result = m_Cells[nI].Text;
				}
			}
			return result;
		}

		public string GetCellSortText(int nI, bool bSortSecondary)
		{
			string sSortText = null;
			if (nI < m_Cells.Count && nI >= 0)
			{
				sSortText = m_Cells[nI].SortText;
				// For a secondary sort the first two lines swap places, e.g. "Smith\nJohn\nX"
				// becomes "John\nSmith"; any lines after the second are dropped. Text without a
				// newline is used as is.
				if (bSortSecondary && sSortText.IndexOf('\n') != -1)
				{
					string[] saLines = sSortText.Split('\n');
					if (saLines != null)
					{
						sSortText = "";
						if (saLines.GetLength(0) > 1)
						{
							sSortText = saLines[1];
							sSortText += "\n";
						}
						sSortText += saLines[0];
					}
				}
			}
			// The key is trimmed, and a missing cell yields null.
			return sSortText?.Trim();
		}

		public void CalcRowHeight(Graphics g, Font font, int nMaxLines)
		{
			// Base height is the line height times 1.15, truncated, e.g. 20 gives 23; any cell
			// that reports a taller height replaces it, so the row is as tall as its tallest cell.
			m_nHeight = (int)((double)m_fLineHeight * 1.1499999761581421);
			int cyFont = (int)m_fLineHeight;
			int nStartHeight = 4;
			int nCellHeight = 0;
			for (int i = 0; i < m_Cells.Count; i++)
			{
				if (m_Cells[i] != null)
				{
					nCellHeight = m_Cells[i].GetCellHeight(g, font, nStartHeight, nMaxLines, cyFont);
					if (nCellHeight > m_nHeight)
					{
						m_nHeight = nCellHeight;
					}
				}
			}
		}

		public string GetRowText()
		{
			StringBuilder stringBuilder = new StringBuilder();
			for (int i = 0; i < m_Cells.Count; i++)
			{
				if (m_Cells[i] != null)
				{
					stringBuilder.Append(m_Cells[i].Text + "\t");
				}
			}
			// Cells are joined with tabs; Trim strips every leading and trailing tab from the
			// whole string.
			return stringBuilder.ToString().Trim('\t');
		}

		public void SetVernacularDisplay(int nCol, VernacularOrders eOrder)
		{
			if (nCol >= 0 && nCol < m_Cells.Count && m_Cells[nCol] != null)
			{
				m_Cells[nCol].ContainsVernacular = true;
				m_Cells[nCol].VernacularOrder = eOrder;
			}
		}

		public void SetUsePlusSign(int nI)
		{
			if (nI >= 0 && nI < m_Cells.Count && m_Cells[nI] != null)
			{
				m_Cells[nI].UsePlusSign = true;
			}
		}

		public bool SetColWidth(int nI, int nWidth)
		{
			bool result = false;
			// Widths below 10 are refused and the method returns false.
			if (nI < m_Cells.Count && m_Cells[nI] != null && nWidth >= 10)
			{
				result = true;
				m_Cells[nI].Width = nWidth;
			}
			return result;
		}

		public bool IsColumnNumeric(int nI)
		{
			bool result = false;
			if (nI >= 0 && nI < m_Cells.Count && m_Cells[nI] != null)
			{
				result = m_Cells[nI].Numeric;
			}
			return result;
		}

		public void SetColumnNumeric(int nI, bool bNumeric)
		{
			if (nI >= 0 && nI < m_Cells.Count && m_Cells[nI] != null)
			{
				m_Cells[nI].Numeric = bNumeric;
			}
		}

		public void SetColumnType(int nI, bool bNumeric, bool bDate, CultureInfo ci)
		{
			if (nI >= 0 && nI < m_Cells.Count && m_Cells[nI] != null)
			{
				m_Cells[nI].Numeric = bNumeric;
				m_Cells[nI].Date = bDate;
				m_Cells[nI].Culture = ci;
				if (bDate)
				{
					m_Cells[nI].SetDateFormat();
				}
			}
		}

		public void ShowColumn(int nCol, bool bShow)
		{
			if (nCol >= 0 && nCol < m_Cells.Count && m_Cells[nCol] != null)
			{
				m_Cells[nCol].Show = bShow;
			}
		}

		public bool AddGraphic(Panel hostPanel, string sFileName, int nCol)
		{
			bool result = false;
			if (sFileName != null && sFileName.Length > 0 && nCol >= 0 && nCol < m_Cells.Count && m_Cells[nCol] != null)
			{
				result = m_Cells[nCol].AddGraphic(hostPanel, sFileName);
			}
			return result;
		}

		public bool SearchRow(int nSpecifiedCol, string sSearchTerm, bool bExactMatch)
		{
			bool result = false;
			string sCellText = "";
			if (sSearchTerm != null)
			{
				sSearchTerm = sSearchTerm.ToLower();
				// A column of -1, or any index outside the cells, searches every cell instead.
				// Both sides are lowercased, so the match ignores case; exact mode compares whole
				// text, otherwise a substring is enough.
				if (nSpecifiedCol != -1 && nSpecifiedCol >= 0 && nSpecifiedCol < m_Cells.Count)
				{
					sCellText = m_Cells[nSpecifiedCol].Text.ToLower();
					if ((bExactMatch && sCellText == sSearchTerm) || (!bExactMatch && sCellText.IndexOf(sSearchTerm) != -1))
					{
						result = true;
					}
				}
				else
				{
					for (int i = 0; i < m_Cells.Count; i++)
					{
						if (m_Cells[i] != null)
						{
							sCellText = m_Cells[i].Text.ToLower();
							if ((bExactMatch && sCellText == sSearchTerm) || (!bExactMatch && sCellText.IndexOf(sSearchTerm) != -1))
							{
								result = true;
							}
						}
					}
				}
			}
			return result;
		}

		public int GetColWidth(int nI)
		{
			int result = 0;
			if (nI < m_Cells.Count && m_Cells[nI] != null)
			{
				result = m_Cells[nI].Width;
			}
			return result;
		}

		public void MoveCell(int nSrc, int nTrg)
		{
			bool bAppend = false;
			// The append decision uses the count before extraction, so any target at or past the
			// end puts the cell last.
			if (nTrg >= m_Cells.Count)
			{
				bAppend = true;
			}
			RowCell rowCell = m_Cells.Extract(nSrc);
			if (rowCell != null)
			{
				if (bAppend)
				{
					m_Cells.AddCell(rowCell);
					return;
				}
				// Extracting the source shifts later cells down by one, so the target drops by
				// one, e.g. with five cells moving 1 to 3 inserts at 2, just before the cell that
				// was at 3.
				if (nTrg > nSrc)
				{
					nTrg--;
				}
				if (nTrg >= 0 && nTrg < m_Cells.Count)
				{
					m_Cells.InsertCell(nTrg, rowCell);
				}
				else if (nTrg == m_Cells.Count)
				{
					m_Cells.AddCell(rowCell);
				}
			}
		}

		internal void SetLineHeight(double fLineHeight)
		{
			m_fLineHeight = fLineHeight;
			// Truncation happens before the multiplier is applied.
			m_nHeight = (int)((double)m_fLineHeight * 1.1499999761581421) * m_nRowLineHeight;
		}

		/// <summary>
		/// aCellOrder lists OrderIDs in the wanted sequence; each matching cell is pulled out in
		/// that order into a temporary collection.
		/// </summary>
		internal void SetCellOrder(int[] aCellOrder)
		{
			RowCells rowCells = new RowCells();
			RowCell rowCell = null;
			int i = 0;
			for (int j = 0; j < aCellOrder.GetLength(0); j++)
			{
				int nOrderID = aCellOrder[j];
				bool bFound = false;
				for (i = 0; i < m_Cells.Count && !bFound; i++)
				{
					if (m_Cells[i].OrderID == nOrderID)
					{
						bFound = true;
						rowCell = m_Cells[i];
						m_Cells.RemoveAt(i);
						rowCells.AddCell(rowCell);
					}
				}
			}
			// Cells whose OrderID was not listed stay in front, and the reordered ones are
			// appended after them, e.g. OrderIDs [0,1,2] with order {2,0} end as [1,2,0].
			while (rowCells.Count > 0)
			{
				rowCell = rowCells[0];
				rowCells.RemoveAt(0);
				m_Cells.AddCell(rowCell);
			}
		}

		internal void Draw(Graphics g, int nX, int nY, Font font, int nMaxLines, SolidBrush brushText, SolidBrush brushBack, SolidBrush brushSelText, SolidBrush brushSelBack, Pen pen, bool bInGroup, bool bStartGroup, bool bLastRow)
		{
			// Height is recalculated on every draw, so BottomY reflects the current font and
			// nMaxLines.
			CalcRowHeight(g, font, nMaxLines);
			m_nWidth = 0;
			m_nTopY = nY;
			m_nBottomY = nY + m_nHeight;
			SolidBrush solidBrush = null;
			// The width of 99999 makes the fill reach past the list's right edge; unselected rows
			// start one pixel lower so the top separator line stays visible.
			if (m_bSelected)
			{
				g.FillRectangle(brushSelBack, nX, nY, 99999, m_nHeight);
			}
			else
			{
				g.FillRectangle(brushBack, nX, nY + 1, 99999, m_nHeight);
			}
			int nLinkIndent = 0;
			// Outside a group each row draws both separators; inside a group only the group's
			// first row draws a top line and only its last row a bottom line.
			if (!bInGroup)
			{
				g.DrawLine(pen, 0, m_nTopY, 99999, m_nTopY);
				g.DrawLine(pen, 0, m_nBottomY, 99999, m_nBottomY);
			}
			else
			{
				if (bStartGroup)
				{
					g.DrawLine(pen, 0, m_nTopY, 99999, m_nTopY);
				}
				else
				{
					// Rows after a group's first are drawn with a blue text brush and their linked
					// column indented by one line height.
					nLinkIndent = (int)m_fLineHeight;
					solidBrush = new SolidBrush(Color.Blue);
				}
				if (bLastRow)
				{
					g.DrawLine(pen, 0, m_nBottomY, 99999, m_nBottomY);
				}
			}
			for (int i = 0; i < m_Cells.Count; i++)
			{
				int nCellX = nX;
				if (m_Cells[i].Show)
				{
					if (m_Cells[i].LinkedCol)
					{
						nCellX += nLinkIndent;
					}
					if (solidBrush != null)
					{
						m_Cells[i].Draw(g, nCellX, nY, m_nHeight, font, solidBrush, brushSelText, m_bSelected);
					}
					else
					{
						m_Cells[i].Draw(g, nCellX, nY, m_nHeight, font, brushText, brushSelText, m_bSelected);
					}
					// Hidden cells take no horizontal space and do not count toward Width.
					nX += m_Cells[i].Width;
					m_nWidth += m_Cells[i].Width;
				}
			}
		}
	}
}
