using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using System.Drawing;
using UtilityLib;

namespace ListLib
{
	/// <summary>
	/// Summary description for RowCell.
	/// </summary>
	public class RowCell
	{
		/// <summary>
		/// Raw trimmed text; Text's getter formats it as a date on each read when Date is set.
		/// </summary>
		string m_sText = "";
		string m_sSortText = "";
		StringCollection m_scText;
		Size[] m_aTextSizes;
		int m_nWidth = 10;
		bool m_bShowCell = true;
		VernacularOrders m_eVernacularOrder = VernacularOrders.Top;
		PictureBox m_Picture;
		StringFormat m_DrawFormat;
		System.DateTime m_Date;
		// Culture variables
		System.Globalization.CultureInfo m_CI;
		// Rule sorting information
		int m_nOrderID;
		// Sorting flags for numeric values
		bool m_bNumeric;
		bool m_bUsePlusSign;
		// Vernacular sorting for Name/Title widths
		bool m_bContainsVernacular;

		// Col marked as linked?
		bool m_bLinkedCol = false;




		#region PROPERTIES

		public bool ContainsVernacular
		{
			get
			{
				return m_bContainsVernacular;
			}
			set
			{
				m_bContainsVernacular = value;
			}
		}
		public VernacularOrders VernacularOrder
		{
			get
			{
				return m_eVernacularOrder;
			}
			set
			{
				m_eVernacularOrder = value;
			}
		}

		public bool LinkedCol
		{
			get
			{
				return m_bLinkedCol;
			}
			set
			{
				m_bLinkedCol = value;
			}
		}

		public int Width
		{
			get
			{
				return m_nWidth;
			}
			set
			{
				m_nWidth = value;
			}
		}

		public bool Date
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
		/// <summary>
		/// Date must be set before Text, because the Text setter formats each line and skips
		/// setting SortText only when this flag is already true.
		/// </summary>
		private bool m_bDate;

		public System.Globalization.CultureInfo Culture
		{
			set
			{
				this.m_CI = value;
			}
		}

		public string SortText
		{
			get
			{
				return m_sSortText;
			}
		}

		/// <summary>
		/// Current cell text. The cursor can move and highlight the cell due to this property
		/// </summary>
		public string Text
		{
			get
			{
				string sText = m_sText;
				if (m_bDate)
					sText = this.FormatDateString(sText);

				return sText;
			}
			set
			{
				// Update the text
				m_sText = value;
				// Trim throws on a null value, unlike the constructor, which maps null to empty.
				m_sText = m_sText.Trim ();

				// Establish the sortability of this text
				if (m_bNumeric) 
				{
					// Numeric sort text is right-aligned to 32 characters so string comparison
					// orders numbers, e.g. "7" before "50"; non-numeric text is padded with 'z' to
					// sort last.
					if (!UtilityLib.Utility.IsNumeric(m_sText))
						m_sSortText = m_sText.PadLeft(32, 'z'); // Push non-numeric sorting to the end of the list
					else
						m_sSortText = string.Format("{0,32:0}", m_sText);
				}
				else
				{
					if (!m_bDate)
						m_sSortText = m_sText;	// For numeric, the sort text will be padded and set below
				}
				
				// Sub-lines are rebuilt from scratch; the previous lines are discarded.
				m_scText = new StringCollection();
				LoadSubCells(m_sText);
			}
		}

		/// <summary>
		/// Property for clincial mode highlighting whether the cell text is shown (i.e.
		/// whether cover art, etc...
		/// </summary>
		public bool Show
		{
			get
			{
				return m_bShowCell;
			}
			set
			{
				m_bShowCell = value;
				if (m_Picture != null)
				{
					if (m_bShowCell)
						m_Picture.Show();
					else
						m_Picture.Hide();
				}
			}
		}

		/// <summary>
		/// Property specifying what order the rule ID is for column order sorting
		/// </summary>
		public int OrderID
		{
			get
			{
				return m_nOrderID;
			}
			set
			{
				m_nOrderID = value;
			}
		}

		/// <summary>
		/// Property determining whether non-sys numeric data should be suffixed with a 
		/// plus (+) sign.  i.e. 50+
		/// </summary>
		public bool UsePlusSign
		{
			set
			{
				m_bUsePlusSign = value;
			}

			get
			{
				return m_bUsePlusSign;
			}
		}

		/// <summary>
		/// Property specifying whether the cell is numeric.  This flag will cause sorting
		/// to take place correct, that is, it will cause "50" to sort as "5" or "6", etc...
		/// and not "500", "60".
		/// </summary>
		public bool Numeric
		{
			set
			{
				m_bNumeric = value;
				if (m_bNumeric)
				{
					// Numeric cells are drawn right-aligned.
					m_DrawFormat.Alignment = StringAlignment.Far;
					if (m_bNumeric)
					{
						if (!UtilityLib.Utility.IsNumeric(m_sText))
							m_sSortText = m_sText.PadLeft(32, 'z'); // Pad non-numeric sorting to the end of the list
						else
							m_sSortText = m_sText.PadLeft(32, '0');
					}
				}
				else
				{
					// Allow text to appear near (flush left)
					m_DrawFormat.Alignment = StringAlignment.Near;
				}
			}

			get
			{
				return m_bNumeric;
			}
		}

		#endregion	// PROPERTIES



		/// <summary>
		/// Class section deals with constructing a row cell object
		/// </summary>
		/// <param name="sText"></param>
		internal RowCell(string sText)
		{
			// Set the text and account for no rows
			if (sText == null)
				m_sText = "";
			else
			{
				m_sText = sText;
				m_sSortText = m_sText;
			}
				
			m_scText = new StringCollection();
			// Null or empty text leaves m_aTextSizes null, so Draw must not index it when there
			// are no lines.
			LoadSubCells(m_sText);
			m_DrawFormat = new StringFormat();
			m_DrawFormat.FormatFlags = StringFormatFlags.LineLimit;
			m_DrawFormat.Trimming = StringTrimming.EllipsisCharacter;
			m_DrawFormat.Alignment = StringAlignment.Near;
		}

		/// <summary>
		/// Method for adding a graphic like cover art to the cell
		/// </summary>
		/// <param name="hostPanel"></param>
		/// <param name="sFileName"></param>
		/// <returns></returns>
		public bool AddGraphic(Panel hostPanel, String sFileName)
		{
			bool bAdded = false;

            // Fill the PictureBox with an image stored at sFileName and add it to the current Form
            if (sFileName != null && sFileName.Length > 0)
            {
                try
                {
                    m_Picture = new PictureBox();
                    // Any load failure, including a missing file, is swallowed and reported only
                    // as false.
                    m_Picture.Image = System.Drawing.Image.FromFile(sFileName);
					m_Picture.BackColor = Color.Transparent;
                    m_Picture.SizeMode = PictureBoxSizeMode.CenterImage;
                    hostPanel.Controls.Add(m_Picture);
					bAdded = true;
                }
                catch
                {
					m_Picture = null;
					bAdded = false;
                }
            }

			return bAdded;
		}

		/// <summary>
		/// Helper function for parsing data with newlines within a cell
		/// </summary>
		/// <param name="sText"></param>
		/// <returns></returns>
		private bool LoadSubCells(string sText)
		{
			bool bSub = false;
			string sSubText = "";
			char chNewLine = '\n';

			if (sText != null && sText.Length > 0)
			{
				if (sText.IndexOf(chNewLine) != -1)
				{
					// Parse the data, then pull as we go.
					// This would hopefully greatly increase performance when dealing with large
					// amounts of subcell parsing.
					string [] aText = sText.Split(new char[]{chNewLine});
					if (aText != null)
					{
						int nLength = aText.GetLength(0);
						for (int nI = 0; nI < nLength; nI++)
						{
							sSubText = aText[nI];
							if (m_bDate == true)
								sSubText = FormatDateString(sSubText);

							m_scText.Add(sSubText);
							bSub = true;
						}

						// One size slot per line, filled later by GetCellHeight before Draw reads
						// it.
						m_aTextSizes = new Size[nLength];
					}
				}
				else
				{
					// If the format is a date, do the work
					if (m_bDate == true)
						sText = FormatDateString(sText);

					// No newlines.
					m_aTextSizes = new Size[1];
					m_scText.Add(sText);
				}
			}

			return bSub;
		}

		/// <summary>
		/// Internal method called from the ListBase control that specifies the localized date format
		/// </summary>
		internal void SetDateFormat()
		{
			string sText = "";
			// Reformats already stored lines; lines already converted fail to parse and stay
			// unchanged.
			for (int nI = 0; nI < m_scText.Count; nI++)
			{
				sText = m_scText[nI];
				m_scText[nI] = FormatDateString(sText);
			}
		}

		private bool IsNumeric(string x)
		{
			bool bRet = true;
			// Check that every character is a number
			for (int nI = 0; nI < x.Length && bRet != false; nI++)
			{
				if (Char.IsNumber(x[nI]) == false)
					bRet = false;
			}

			return bRet;
		}

		/// <summary>
		/// Internal method for determing the number of lines we must account for in our size calculations
		/// </summary>
		/// <param name="g"></param>
		/// <param name="font"></param>
		/// <param name="nStartHeight"></param>
		/// <param name="nMaxLines"></param>
		/// <param name="nUnpaddedLineHeight"></param>
		/// <returns></returns>
		internal int GetCellHeight(Graphics g, Font font, int nStartHeight, int nMaxLines, 
			int nUnpaddedLineHeight) 
		{
			// This is a neat function which iterates through multiple lines until text is fully displayed
			// then moves to the next cell to make the same computation
			bool bLinesFound = false;
			int nChars;
			int nLines;
			int nRetHeight = 0;		// Height to return incase we have multiple rows
			// Measuring starts at one line above the start height and grows one unpadded line per
			// try, capped at nMaxLines and 350 pixels.
			int nNewHeight = nStartHeight + nUnpaddedLineHeight;
			int nLineIt = 1;
			string sDrawString = "";

			if (m_bContainsVernacular == true && m_eVernacularOrder != VernacularOrders.Top)
			{
				if (m_eVernacularOrder == VernacularOrders.Bottom)
				{
					for (int nJ = m_scText.Count - 1; nJ >= 0; nJ--)
					{
						sDrawString = m_scText[nJ];

						nLineIt = 1;
						// bLinesFound is not reset between lines in this branch, so after one line
						// fits the rest keep the height reached so far.
						while (!bLinesFound && nLineIt <= nMaxLines && nNewHeight < 350)
						{
							SizeF size = new SizeF(m_nWidth, nNewHeight);
							g.MeasureString(sDrawString, font, size, m_DrawFormat, out nChars, out nLines);
							// The text fits once MeasureString reports every character placed in
							// the trial rectangle.
							if (nChars == sDrawString.Length)
								bLinesFound = true;
							else
							{
								// At the last allowed line the height stops growing, so longer
								// text is cut with an ellipsis.
								if (nLineIt < nMaxLines)
									nNewHeight += nUnpaddedLineHeight;
								++nLineIt;
							}
						}
						
						// Fill the cell size array according to its height
						if (m_aTextSizes != null)
							m_aTextSizes[nJ] = new Size(m_nWidth, nNewHeight);
						
						// Update the current return height
						nRetHeight += nNewHeight;
					}
				}
				else if (m_eVernacularOrder == VernacularOrders.Hide && m_scText.Count > 0)
				{
					// Take record 2
					int nLoc = 0;
					// With one line, index 0 is used; otherwise the second line is shown alone.
					if (m_scText.Count > 1)
						nLoc = 1;
					sDrawString = m_scText[nLoc];
					nLineIt = 1;
					while (!bLinesFound && nLineIt <= nMaxLines && nNewHeight < 350)
					{
						SizeF size = new SizeF(m_nWidth, nNewHeight);
						g.MeasureString(sDrawString, font, size, m_DrawFormat, out nChars, out nLines);
						if (nChars == sDrawString.Length)
							bLinesFound = true;
						else
						{
							if (nLineIt < nMaxLines)
								nNewHeight += nUnpaddedLineHeight;
							++nLineIt;
						}
					}

					// Fill the cell size array according to its height
					if (m_aTextSizes != null)
						m_aTextSizes[nLoc] = new Size(m_nWidth, nNewHeight);

					// Update the current return height
					nRetHeight += nNewHeight;
				}
			}
			else
			{
				for (int nI = 0; nI < m_scText.Count; nI++)
				{
					sDrawString = m_scText[nI];
					// Do until we find a line length big enough to handle the string
					nLineIt = 1;
					bLinesFound = false;
					while (!bLinesFound && nLineIt <= nMaxLines && nNewHeight < 350)
					{
						SizeF size = new SizeF(m_nWidth, nNewHeight);
						g.MeasureString(sDrawString, font, size, m_DrawFormat, out nChars, out nLines);
						if (nChars == sDrawString.Length)
							bLinesFound = true;
						else
						{
							if (nLineIt < nMaxLines)
								nNewHeight += nUnpaddedLineHeight;
							++nLineIt;
						}
					}
					
					// Fill the cell size array according to its height
					if (m_aTextSizes != null)
						m_aTextSizes[nI] = new Size(m_nWidth, nNewHeight);
					
					// Update the current return height
					nRetHeight += nNewHeight;
				}
			}

			// Return the filled cell heights
			return nRetHeight;
		}

		/// <summary>
		/// Internal method for drawing the cell contents
		/// </summary>
		/// <param name="g"></param>
		/// <param name="nX"></param>
		/// <param name="nY"></param>
		/// <param name="nHeight"></param>
		/// <param name="font"></param>
		/// <param name="brushText"></param>
		/// <param name="brushSelText"></param>
		/// <param name="bSelected"></param>
		internal void Draw(Graphics g, int nX, int nY, int nHeight,
			Font font, SolidBrush brushText, SolidBrush brushSelText, bool bSelected)
		{
			if (m_bShowCell)
			{
				if (m_Picture != null)
				{
					m_Picture.Show();
					int nWidth = m_Picture.Image.Width;
					if (m_Picture.Image.Width > m_nWidth)
						nWidth = m_nWidth;
					int nPicHeight = m_Picture.Image.Height;
					if (m_Picture.Image.Height > nHeight - 2)
						nPicHeight = nHeight - 2;
					m_Picture.Size = new Size(nWidth, nPicHeight);
                    // Center (horizontal & vertical)
                    int nLeft = nX + (m_nWidth / 2 - m_Picture.Image.Width / 2);
                    int nTop = nY + (nHeight / 2 - m_Picture.Image.Height / 2);
					// Some cellheight might be smaller than the picture we need to reposition
					if (nTop - nY <= 0)
						nTop = nY + 2;
                    m_Picture.Location = new Point(nLeft, nTop);
					m_Picture.Visible = true;
				}
				else
				{
					if (m_bContainsVernacular == true && m_eVernacularOrder != VernacularOrders.Top)
					{
						if (m_eVernacularOrder == VernacularOrders.Bottom)
						{
							for (int nJ = m_scText.Count - 1; nJ >= 0; nJ--)
							{
								this.DrawSubCell(nJ, g, nX, nY, font, brushText, brushSelText, bSelected);
								// Relies on GetCellHeight having filled m_aTextSizes for every
								// line first.
								nY += m_aTextSizes[nJ].Height;
							}
						}
						else if (m_eVernacularOrder == VernacularOrders.Hide && m_scText.Count > 0)
						{
							// Take record 2
							int nLoc = 0;
							if (m_scText.Count > 1)
								nLoc = 1;
							this.DrawSubCell(nLoc, g, nX, nY, font, brushText, brushSelText, bSelected);
							nY += m_aTextSizes[nLoc].Height;
						}
					}
					else
					{
						for (int nI = 0; nI < m_scText.Count; nI++)
						{
							this.DrawSubCell(nI, g, nX, nY, font, brushText, brushSelText, bSelected);
							nY += m_aTextSizes[nI].Height;
						}
					}


				}
			}
			else
			{
				if (m_Picture != null)
					m_Picture.Hide();
			}
		}

		/// <summary>
		/// Internal method for drawing the sub cell (accounts for newlines in the text)
		/// </summary>
		/// <param name="nCellIndex"></param>
		/// <param name="nX"></param>
		/// <param name="nY"></param>
		/// <param name="font"></param>
		/// <param name="brushText"></param>
		/// <param name="brushSelText"></param>
		/// <param name="bSelected"></param>
		private void DrawSubCell(int nCellIndex, Graphics g, int nX, int nY,
			Font font, SolidBrush brushText, SolidBrush brushSelText, bool bSelected )
		{
			string sDraw = m_scText[nCellIndex];
			if (m_bNumeric && m_bUsePlusSign) 
			{
				// Only the exact value "50" gets a plus sign.
				if (sDraw == "50")	// Default to standars work
					sDraw+=  "+";
			}
			RectangleF rect = new RectangleF(nX, nY, m_nWidth, m_aTextSizes[nCellIndex].Height); 

			if (bSelected == true)
				g.DrawString(sDraw, font, brushSelText, rect, m_DrawFormat);
			else
				g.DrawString(sDraw, font, brushText, rect, m_DrawFormat);
		}

		private string FormatDateString( string sText)
		{
			string sRet = sText;
			string sTime = "";

			try
			{
				// Format the date and time according to whatever the locale is currently set to			
				if (sText != null && sText.Length > 0)
				{
					// The text is read as DateTime ticks; non-numeric text throws and is returned
					// unchanged.
					long ticks = long.Parse(sText);
					// If we do not have any cells with ticks (i.e, everythign is zero)
					// then we would throw an exception and have nowhere to write the error.
					if (ticks > 0)
					{
						m_Date = new System.DateTime(ticks);
						// Format the shortdate accodring to the system culture info specifying formatting
						// information for the app.  This is used to do all the conversions.
						string sDatePattern = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
						string sSortablePattern = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.SortableDateTimePattern;
						string sTimePattern = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
						// Only if all of the strings are !null do we present a formatted date time string, otherwise
						// we cannot proceed with the date conversion, too many unknowns
						if (sDatePattern != null && sSortablePattern != null && sTimePattern != null)
						{
							// Format the time and date of the string							
							sTime = m_Date.ToString(sTimePattern,  System.Globalization.CultureInfo.CurrentCulture);
							sRet = m_Date.ToString(sDatePattern,  System.Globalization.CultureInfo.CurrentCulture);
							// Sort text uses the sortable pattern so dates order as strings; for
							// multi-line cells only the last line parsed sets it.
							m_sSortText = m_Date.ToString(sSortablePattern,  System.Globalization.CultureInfo.CurrentCulture);
							
							// String.Concat all of the data together							
							sRet = string.Format("{0} {1}", sRet, sTime);
						}
					}
				}
			}
			catch
			{
			}

			return sRet;
		}
	}
}
