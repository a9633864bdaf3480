using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;

// The callers (ListBase, and Connex's BatchReport and FinalActions) name it through "using UtilityLib;".
namespace UtilityLib
{
	/// <summary>
	/// Turns an XML document into a page through an XSL style sheet, then prints that page or
	/// saves it to a file. There is no HTML engine here: the page is printed as its text, one
	/// table row or paragraph a line, table cells in columns (a row wider than the page goes on below
	/// it, a cell wider than the page wraps), in the document's "recfont" and "recsize" (its root
	/// attributes) when it names them.
	/// </summary>
	public class PrintingDlg
	{
		private string[] m_asLines = null;
		private int m_nLine = 0;
		private Font m_Font = null;

		public PrintingDlg()
		{
		}

		/// <summary>
		/// Transforms the document with the style sheet and prints the result, after the print
		/// dialog when bPromptUser is set (Cancel there prints nothing).
		/// </summary>
		public void Print(XmlDocument doc, string sXslPath, bool bPromptUser)
		{
			string sHtml = Transform(doc, sXslPath);
			m_asLines = HtmlToLines(sHtml);
			m_nLine = 0;
			m_Font = GetFont(doc);

			PrintDocument printDoc = new PrintDocument();
			Match title = Regex.Match(sHtml, "<title>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			printDoc.DocumentName = title.Success ? System.Net.WebUtility.HtmlDecode(title.Groups[1].Value) : Path.GetFileNameWithoutExtension(sXslPath);
			printDoc.PrintPage += new PrintPageEventHandler(OnPrintPage);
			try
			{
				if (bPromptUser)
				{
					PrintDialog dlg = new PrintDialog();
					dlg.Document = printDoc;
					if (dlg.ShowDialog() != DialogResult.OK)
					{
						return;
					}
				}
				printDoc.Print();
			}
			finally
			{
				m_Font.Dispose();
			}
		}

		/// <summary>
		/// Transforms the document with the style sheet (sXslPath) and writes the page to
		/// sFileName, replacing the file.
		/// </summary>
		public void Save(XmlDocument doc, string sXslPath, string sFileName)
		{
			File.WriteAllText(sFileName, Transform(doc, sXslPath), new System.Text.UTF8Encoding(false));
		}

		private string Transform(XmlDocument doc, string sXslPath)
		{
			XslCompiledTransform xslt = new XslCompiledTransform();
			xslt.Load(sXslPath);
			// Through a byte stream, so the page declares the style sheet's own encoding (UTF-8).
			MemoryStream stream = new MemoryStream();
			xslt.Transform(doc, null, stream);
			return new System.Text.UTF8Encoding(false).GetString(stream.ToArray());
		}

		private Font GetFont(XmlDocument doc)
		{
			string sFont = "Arial";
			float fSize = 10;
			XmlElement root = doc.DocumentElement;
			if (root != null)
			{
				if (root.GetAttribute("recfont").Length > 0)
				{
					sFont = root.GetAttribute("recfont");
				}
				float fValue;
				if (float.TryParse(root.GetAttribute("recsize"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out fValue) && fValue > 0)
				{
					fSize = fValue;
				}
			}
			return new Font(sFont, fSize);
		}

		/// <summary>
		/// The text of the page: head, scripts and styles dropped; a line break for each row,
		/// paragraph, heading, list item and br; a tab between table cells; entities decoded.
		/// </summary>
		internal static string[] HtmlToLines(string sHtml)
		{
			string s = Regex.Replace(sHtml, "<(head|script|style)[^>]*>.*?</\\1>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
			s = Regex.Replace(s, "[\r\n]+", " ");
			s = Regex.Replace(s, "</t[dh]>\\s*<t[dh][^>]*>", "\t", RegexOptions.IgnoreCase);
			s = Regex.Replace(s, "<br\\s*/?>|</?(tr|p|div|h[1-6]|li|table)[^>]*>", "\n", RegexOptions.IgnoreCase);
			s = Regex.Replace(s, "<[^>]*>", "");
			s = System.Net.WebUtility.HtmlDecode(s);
			string[] asLines = Regex.Split(s, "\n");
			System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();
			foreach (string sLine in asLines)
			{
				string sTrimmed = Regex.Replace(sLine, " {2,}", " ").Trim(' ');
				if (sTrimmed.Trim().Length > 0)
				{
					lines.Add(sTrimmed);
				}
			}
			return lines.ToArray();
		}

		private void OnPrintPage(object sender, PrintPageEventArgs e)
		{
			// In points: Mono prints text one unit to 1/72 inch whatever the page unit, while the page gives its bounds in 1/100 inch.
			e.Graphics.PageUnit = GraphicsUnit.Point;
			RectangleF bounds = new RectangleF(e.MarginBounds.X * 0.72f, e.MarginBounds.Y * 0.72f, e.MarginBounds.Width * 0.72f, e.MarginBounds.Height * 0.72f);
			float[] afColumns = ColumnWidths(e.Graphics);
			// Each cell at its column; a table wider than the page goes on, after its first column, on the lines below its row.
			float[] afLeft = new float[afColumns.Length + 1];
			int[] anBand = new int[afColumns.Length + 1];
			int nBand = 0;
			float fBandStart = 0, fRight = 0;
			for (int i = 0; i < afColumns.Length; i++)
			{
				if (i > 0 && fRight + afColumns[i] - fBandStart > bounds.Width)
				{
					nBand++;
					fBandStart = fRight - afColumns[0];
				}
				anBand[i] = nBand;
				afLeft[i] = fRight - fBandStart;
				fRight += afColumns[i];
			}
			float fLine = m_Font.GetHeight(e.Graphics);
			float y = bounds.Top;
			// Unclipped: Mono sets a line's text lower in its box than the font's line height reaches.
			StringFormat format = new StringFormat(StringFormatFlags.NoClip);
			while (m_nLine < m_asLines.Length)
			{
				string[] asCells = m_asLines[m_nLine].Split('\t');
				// A cell wider than the room left to the right edge wraps within it; its further lines push the row's later cells down.
				float[] afTop = new float[asCells.Length];
				float fExtra = 0;
				for (int i = 0; i < asCells.Length; i++)
				{
					int nChars, nLines;
					SizeF size = e.Graphics.MeasureString(asCells[i], m_Font, new SizeF(bounds.Width - afLeft[i], bounds.Height), format, out nChars, out nLines);
					afTop[i] = anBand[i] * fLine + fExtra;
					// (wrapped lines are spaced as Mono lays them out, wider than the font's line height)
					fExtra += nLines > 1 ? size.Height - fLine : 0;
				}
				float fHeight = fLine * (anBand[asCells.Length - 1] + 1) + fExtra;
				if (y + fHeight > bounds.Bottom)
				{
					break;
				}
				for (int i = 0; i < asCells.Length; i++)
				{
					e.Graphics.DrawString(asCells[i], m_Font, Brushes.Black, new RectangleF(bounds.Left + afLeft[i], y + afTop[i], bounds.Width - afLeft[i], fHeight - afTop[i]), format);
				}
				y += fHeight;
				m_nLine++;
			}
			format.Dispose();
			e.HasMorePages = m_nLine < m_asLines.Length;
		}

		/// <summary>
		/// The widths of the table columns: each column as wide as its widest cell and a gap.
		/// </summary>
		private float[] ColumnWidths(Graphics g)
		{
			System.Collections.Generic.List<float> widths = new System.Collections.Generic.List<float>();
			float fGap = m_Font.SizeInPoints;
			foreach (string sLine in m_asLines)
			{
				string[] asCells = sLine.Split('\t');
				// A line without cells (a heading) sets no column.
				for (int i = 0; i < asCells.Length && asCells.Length > 1; i++)
				{
					float fWidth = g.MeasureString(asCells[i], m_Font).Width + fGap;
					if (i == widths.Count)
					{
						widths.Add(fWidth);
					}
					widths[i] = Math.Max(widths[i], fWidth);
				}
			}
			return widths.ToArray();
		}
	}
}
