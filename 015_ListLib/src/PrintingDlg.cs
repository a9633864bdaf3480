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
	/// table row or paragraph a line, table cells at tab stops, in the document's "recfont" and
	/// "recsize" (its root attributes) when it names them.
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
			StringFormat format = new StringFormat();
			float fTab = e.MarginBounds.Width / 5f;
			format.SetTabStops(0, new float[] { fTab, fTab, fTab, fTab, fTab });
			float fLine = m_Font.GetHeight(e.Graphics);
			float y = e.MarginBounds.Top;
			while (m_nLine < m_asLines.Length && y + fLine <= e.MarginBounds.Bottom)
			{
				e.Graphics.DrawString(m_asLines[m_nLine], m_Font, Brushes.Black, e.MarginBounds.Left, y, format);
				y += fLine;
				m_nLine++;
			}
			e.HasMorePages = m_nLine < m_asLines.Length;
		}
	}
}
