/*
 * Models one column header cell and paints it with GDI+. It keeps the cell rectangle, caption,
 * alignment, pressed state and sort order, and Draw renders all of them in one pass. Draw fills
 * the background for the chosen style, outlines and bevels the cell, and fits a layout rectangle
 * around the measured caption. It then calls DrawSymbol to place a sort triangle beside the
 * caption when there is room, and finally draws the text. Callers set Rect, or Width and Height,
 * before calling Draw, because every drawing coordinate comes from it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace ListLib
{
    
    public class HeaderButton
    {
        /// <summary>
        /// Cell bounds in the coordinates of the Graphics passed to Draw. The frame is drawn on
        /// these edges, except the top line, which sits one pixel above.
        /// </summary>
        private Rectangle       m_Rect;
        private bool            m_bFarAligned;
        private bool            m_bDepressed;
        private bool            m_bDate;
        private string          m_sText;
        /// <summary>
        /// One format object serves every paint. Draw copies the current alignment into it before
        /// drawing, so an alignment change shows on the next paint.
        /// </summary>
        private StringFormat    m_DrawFormat;
        private StringAlignment m_Alignment;
        private int             m_nMemberID;

        Pen                     m_DarkDarkPen = new Pen(SystemColors.ControlDarkDark, 1);
        Pen                     m_DarkPen = new Pen(SystemColors.ControlDark, 1);
        Pen                     m_LitePen = new Pen(SystemColors.ControlLightLight, 1);
        Pen                     m_DarkPen2 = new Pen(SystemColors.ControlDark, 2);
        Pen                     m_LitePen2 = new Pen(SystemColors.ControlLightLight, 2);

        /// <summary>
        /// Horizontal gap in pixels that Draw keeps between the caption and the sort triangle.
        /// </summary>
        const int               SYMBOLSPACING = 6;
        private bool            m_bPlaceSortSymbol = true;
		private bool			m_bShowCell	   = true;


        ListSorts               m_SortOrder = ListSorts.NotSorted;




		/// <summary>
		/// A caption that does not fit is trimmed with an ellipsis, kept to whole lines, and
		/// centred vertically in its layout rectangle.
		/// </summary>
		public HeaderButton	(Panel panel)
        {
			m_Alignment		= StringAlignment.Near;

			m_DrawFormat	= new StringFormat();
			m_DrawFormat.Alignment		= m_Alignment;
			m_DrawFormat.Trimming		= StringTrimming.EllipsisCharacter;
            m_DrawFormat.FormatFlags    = StringFormatFlags.LineLimit;
            m_DrawFormat.LineAlignment  = StringAlignment.Center;

        }
        public string Text
        {
            set 
            {
                m_sText = value;
            }

            get
            { 
                return m_sText;
            }
        }
        public bool Depressed
        {
            set
            {
                m_bDepressed = value;
            }

            get
            {
                return m_bDepressed;
            }
        }

        public StringAlignment Alignment
        {
            set
            {
                m_Alignment = value;
            }
            get
            {  return m_Alignment;
            }
        }

        public ListSorts SortOrder
        {
            get
            {
                return m_SortOrder;
            }
            set
            {
                m_SortOrder = value;
            }
        }

		public bool Show
		{
			get
			{
				return m_bShowCell;
			}
			set 
			{
				m_bShowCell = value;
			}
		}

        public int MemberID{
            get{
                return m_nMemberID;
            }
            set{
                m_nMemberID = value;
            }
        }
        public bool DateTime
        {
            get
            {
                return m_bDate;
            }
            set
            {
                m_bDate = value;
            }
        }
        public bool FarAligned{
            get
            {
                return m_bFarAligned;
            }
            // Setting this flag also sets Alignment to Far or Near. Setting Alignment directly
            // leaves this flag unchanged.
            set
            {
                m_bFarAligned = value;
                if (m_bFarAligned)
                {
                    m_Alignment = StringAlignment.Far;
                }
                else
                {
                    m_Alignment = StringAlignment.Near;
                }
            }
        }
        public Point Location
        {
            get
            {
                return new Point(m_Rect.Left, m_Rect.Top);
            }
        }
        public Rectangle Rect
        {
            get
            {
                return m_Rect;
            }
            // Resizing marks the sort symbol to be placed again on the next Draw.
            set
            {
                m_Rect = value;
                m_bPlaceSortSymbol = true;
            }
        }
        public int Width
        {
            get
            {
                return m_Rect.Width;
            }
            set
            {
                this.m_Rect = new Rectangle(m_Rect.X, m_Rect.Y, value, m_Rect.Height);
                m_bPlaceSortSymbol = true;
            }
        }
        public int Height
        {
            get
            {
                return m_Rect.Height;
            }
            set
            {
                this.m_Rect = new Rectangle(m_Rect.X, m_Rect.Y, m_Rect.Width, value);
            }
        }

        /// <summary>
        /// Paints nothing when Show is false. Concave fills a vertical gradient from dark at the
        /// top to light at the bottom, Convex fills the reverse, and any other style gets a flat
        /// fill with backbrush.
        /// </summary>
        public void Draw( Graphics g, SolidBrush textbrush, SolidBrush backbrush, 
                          Font font, HeaderButtonStyles eStyle)
        {
			if (m_bShowCell)
			{
				LinearGradientBrush		lgb = null;

				if (eStyle == HeaderButtonStyles.Concave)
				{
					lgb = new LinearGradientBrush(m_Rect, SystemColors.ControlDark,
						SystemColors.ControlLightLight, 90.0f, false);
					g.FillRectangle(lgb, m_Rect);
					lgb.Dispose();
				}
				else if (eStyle == HeaderButtonStyles.Convex)
				{
					lgb = new LinearGradientBrush(m_Rect, SystemColors.ControlLightLight,
						SystemColors.ControlDark, 90.0f, false);
					g.FillRectangle(lgb, m_Rect);
					lgb.Dispose();
				}
				else
				{
					g.FillRectangle(backbrush, m_Rect);
				}

				// Outer dark frame: the top edge is one pixel above the rectangle, the right edge
				// is on Right, and the bottom and left edges are inside it.
				g.DrawLine(m_DarkDarkPen, m_Rect.Left, m_Rect.Top  - 1, m_Rect.Right, m_Rect.Top - 1); 
				g.DrawLine(m_DarkDarkPen, m_Rect.Right, m_Rect.Top, m_Rect.Right, m_Rect.Bottom); 
				g.DrawLine(m_DarkDarkPen, m_Rect.Right, m_Rect.Bottom-1, m_Rect.Left, m_Rect.Bottom-1); 
				g.DrawLine(m_DarkDarkPen, m_Rect.Left, m_Rect.Bottom-1, m_Rect.Left, m_Rect.Top); 

				// A pressed cell gets dark top and left edges and light right and bottom edges, so
				// it looks sunken. The else branch swaps the colours for a raised look.
				if (m_bDepressed)
				{
					g.DrawLine(m_DarkPen, m_Rect.Left+1, m_Rect.Top+1, m_Rect.Right - 2, m_Rect.Top+1); 
					g.DrawLine(m_LitePen, m_Rect.Right-2, m_Rect.Top+1, m_Rect.Right-2, m_Rect.Bottom-2); 
					g.DrawLine(m_LitePen, m_Rect.Right-2, m_Rect.Bottom-2, m_Rect.Left +1, m_Rect.Bottom-2); 
					g.DrawLine(m_DarkPen, m_Rect.Left + 1, m_Rect.Bottom - 2, m_Rect.Left + 1, m_Rect.Top+1); 
				}
				else
				{
					g.DrawLine(m_LitePen, m_Rect.Left+1, m_Rect.Top, m_Rect.Right - 2, m_Rect.Top); 
					g.DrawLine(m_DarkPen, m_Rect.Right-1, m_Rect.Top, m_Rect.Right-1, m_Rect.Bottom-2); 
					g.DrawLine(m_DarkPen, m_Rect.Right-1, m_Rect.Bottom-2, m_Rect.Left +1, m_Rect.Bottom-2); 
					g.DrawLine(m_LitePen, m_Rect.Left + 1, m_Rect.Bottom - 2, m_Rect.Left + 1, m_Rect.Top); 
				}

				if (m_sText != null)
				{
					Rectangle	drawRect = m_Rect;
					SizeF		measuredSize;

					measuredSize = g.MeasureString(m_sText, font);
					// The layout rectangle is cut down to the text only when the caption fits.
					// Otherwise it stays the full cell, and ellipsis trimming applies. Example: a
					// cell at X=100 with Width=120 holds far-aligned text 50 wide. The offset
					// 120-50-6-2=62 moves X to 162, the width becomes 54, and the extra 4-pixel
					// shift moves X to 166, so the text ends at 220, the cell's right edge.
					if ((int) measuredSize.Width < m_Rect.Width)
					{
						if (this.m_Alignment == StringAlignment.Far)
							drawRect.Offset(m_Rect.Width -  (int)measuredSize.Width - SYMBOLSPACING - 2, 0);

                        drawRect.Width = (int) measuredSize.Width +4;
                        drawRect.Offset(4, 0);
					}



					m_DrawFormat.Alignment	= m_Alignment;

					{
						int	nSortX = 0;

						// The triangle is drawn only if the cell is wider than the text box plus
						// the gap plus 8. In the example 120 > 54+6+8, so a far-aligned triangle
						// starts at 166-6=160, left of the text. A near-aligned caption would
						// start at X=104 and put the triangle at its right edge, 158.
						if (m_Rect.Width > drawRect.Width + SYMBOLSPACING + 8)
						{
							if (m_bPlaceSortSymbol)
							{
								if (m_Alignment == StringAlignment.Far)
								{
									nSortX = drawRect.Left - SYMBOLSPACING;
								}
								else
								{
									nSortX = drawRect.Right;
								}
							}
							DrawSymbol(g, backbrush, nSortX, drawRect.Height);
						}
					}

					// A pressed caption shifts 2 pixels right and down to match the sunken bevel.
					if (m_bDepressed)
					{
						drawRect.Offset(2, 2);
						g.DrawString(m_sText, font, textbrush, drawRect, m_DrawFormat);
					}
					else
					{
						g.DrawString(m_sText, font, textbrush, drawRect, m_DrawFormat);
					}
				}
			}
        }
        /// <summary>
        /// Draws nothing for NotSorted or while the cell is pressed. The triangle's side is 40% of
        /// the text box height, truncated, then lowered to an even number while it is above 2. For
        /// example, height 18 gives 7.2, which truncates to 7 and lowers to 6. nY is half the cell
        /// height minus half that size.
        /// </summary>
        private void DrawSymbol(Graphics g, Brush backbrush, int nX, int nTextHeight)
        {
            int nSize = (int) (nTextHeight * .4f);
            while ((nSize % 2 != 0) && (nSize > 2))
                nSize--;

            int nY = (m_Rect.Height / 2) - (nSize/2);

            // The fourth point repeats the first, which closes the filled polygon.
            Point[] points = new Point[4];
            // Descending gives a downward triangle. Its flat edge is at nY, moved down one pixel,
            // and its tip is at nY+nSize-1. The top edge and left slope use the dark pen, and the
            // right slope uses the light pen.
            if ((m_SortOrder == ListSorts.Decending) && (!m_bDepressed))
            {
                nY++;
                points[0].X = nX;
                points[0].Y = nY;
                points[1].X = nX + nSize;
                points[1].Y = nY;
                points[2].X = nX + (nSize / 2);
                points[2].Y = nY + nSize - 1;
                points[3].X = nX;
                points[3].Y = nY;

                g.FillPolygon(backbrush, points);
                g.DrawLine(m_DarkPen2, points[0].X, points[0].Y, points[1].X, points[1].Y);
                g.DrawLine(m_DarkPen2, points[0].X, points[0].Y, points[2].X, points[2].Y);
                g.DrawLine(m_LitePen2, points[1].X, points[1].Y, points[2].X, points[2].Y);

            }
            else if ((m_SortOrder == ListSorts.Ascending) && (!m_bDepressed))
            {
                // Ascending gives an upward triangle, with the tip at nY and the base at nY+nSize.
                // The right slope and base use the light pen, and the left slope uses the dark
                // pen.
                points[0].X = nX;
                points[0].Y = nY+nSize;
                points[1].X = nX + (nSize / 2);
                points[1].Y = nY;
                points[2].X = nX + nSize;
                points[2].Y = nY + nSize;
                points[3].X = nX;
                points[3].Y = nY + nSize;

                g.FillPolygon(backbrush, points);
                g.DrawLine(m_LitePen2, points[1].X, points[1].Y, points[2].X, points[2].Y);
                g.DrawLine(m_LitePen2, points[2].X, points[2].Y, points[0].X, points[0].Y);
                g.DrawLine(m_DarkPen2, points[0].X, points[0].Y, points[1].X, points[1].Y);
            }

        }




    }
    
   
}
