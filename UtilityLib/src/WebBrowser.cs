using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace UtilityLib
{
	/// <summary>
	/// HTML view used for reports, holdings and printed lists. No browser engine is available
	/// here, so the page is shown and printed as its text (tags dropped, line breaks and table
	/// cells kept); Document is always null.
	/// </summary>
	public class WebBrowser : UserControl
	{
		private string m_sHTML = null;
		private string m_sText = "";
		private string[] m_Lines = new string[0];
		private string m_sStyle = "";
		private Color m_BgColor = SystemColors.Window;
		private bool m_bPromptUser = true;
		private bool m_bKillNewWindows = false;
		private bool m_bScrollBars = true;
		private string m_sURL = "about:blank";
		private string[] m_PrintLines = null;
		private int m_nPrintLine = 0;

		public WebBrowser()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			BackColor = m_BgColor;
			AutoScroll = true;
		}

		/// <summary>
		/// The page shown; setting it renders the page.
		/// </summary>
		public string HTML
		{
			get { return m_sHTML; }
			set
			{
				m_sHTML = value;
				m_sText = HtmlToText(value);
				m_Lines = m_sText.Split('\n');
				LayoutText();
			}
		}

		/// <summary>
		/// CSS applied to the page body ("font-family: X" sets the display font).
		/// </summary>
		public string Style
		{
			get { return m_sStyle; }
			set
			{
				m_sStyle = (value != null) ? value : "";
				Match m = Regex.Match(m_sStyle, @"font-family\s*:\s*([^;]+)", RegexOptions.IgnoreCase);
				if (m.Success)
				{
					try
					{
						Font = new Font(m.Groups[1].Value.Trim().Trim('\'', '"'), Font.Size);
					}
					catch (ArgumentException)
					{
					}
					LayoutText();
				}
			}
		}

		public Color BgColor
		{
			get { return m_BgColor; }
			set
			{
				m_BgColor = value;
				BackColor = value;
			}
		}

		/// <summary>
		/// Printing shows the print dialog first.
		/// </summary>
		public bool bPromptUser
		{
			get { return m_bPromptUser; }
			set { m_bPromptUser = value; }
		}

		public bool KillNewWindows
		{
			get { return m_bKillNewWindows; }
			set { m_bKillNewWindows = value; }
		}

		public bool ScrollBars
		{
			get { return m_bScrollBars; }
			set
			{
				m_bScrollBars = value;
				AutoScroll = value;
			}
		}

		/// <summary>
		/// The page text as shown.
		/// </summary>
		public override string Text
		{
			get { return m_sText; }
			set { HTML = value; }
		}

		/// <summary>
		/// No engine: always null (callers then set HTML).
		/// </summary>
		public HtmlDocument Document
		{
			get { return null; }
		}

		/// <summary>
		/// "about:blank" clears the view; a local file is read and shown.
		/// </summary>
		public void Navigate(string sURL)
		{
			m_sURL = sURL;
			if (sURL == null || sURL == "about:blank")
			{
				HTML = "";
			}
			else if (System.IO.File.Exists(sURL))
			{
				HTML = System.IO.File.ReadAllText(sURL);
			}
		}

		private void LayoutText()
		{
			int nWidth = 0;
			using (Graphics g = CreateGraphics())
			{
				foreach (string sLine in m_Lines)
				{
					nWidth = Math.Max(nWidth, (int)g.MeasureString(sLine.Replace("\t", "    "), Font).Width + 1);
				}
			}
			AutoScrollMinSize = new Size(nWidth + 8, (int)(m_Lines.Length * Font.GetHeight()) + 8);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			float fLineHeight = Font.GetHeight(e.Graphics);
			float fY = 4 + AutoScrollPosition.Y;
			using (Brush brush = new SolidBrush(ForeColor))
			{
				foreach (string sLine in m_Lines)
				{
					if (fY + fLineHeight >= 0 && fY <= ClientSize.Height)
					{
						e.Graphics.DrawString(sLine.Replace("\t", "    "), Font, brush, 4 + AutoScrollPosition.X, fY);
					}
					fY += fLineHeight;
				}
			}
			base.OnPaint(e);
		}

		/// <summary>
		/// Copies the page text.
		/// </summary>
		public void ClipboardCopy()
		{
			if (m_sText.Length > 0)
			{
				Clipboard.SetText(m_sText);
			}
		}

		public void PrintPage()
		{
			PrintPage(m_bPromptUser);
		}

		/// <summary>
		/// Prints the page text, word-wrapped, over as many pages as needed.
		/// </summary>
		public void PrintPage(bool bPromptUser)
		{
			using (PrintDocument doc = new PrintDocument())
			{
				doc.DocumentName = "HTML";
				doc.BeginPrint += new PrintEventHandler(OnBeginPrint);
				doc.PrintPage += new PrintPageEventHandler(OnPrintPage);
				if (bPromptUser)
				{
					using (PrintDialog dlg = new PrintDialog())
					{
						dlg.Document = doc;
						dlg.UseEXDialog = true;
						if (dlg.ShowDialog(FindForm()) != DialogResult.OK)
						{
							return;
						}
					}
				}
				doc.Print();
			}
		}

		private void OnBeginPrint(object sender, PrintEventArgs e)
		{
			m_PrintLines = HtmlToText(m_sHTML).Split('\n');
			m_nPrintLine = 0;
		}

		private void OnPrintPage(object sender, PrintPageEventArgs e)
		{
			Font font = Font;
			// In points: Mono prints text one unit to 1/72 inch whatever the page unit, while the page gives its bounds in 1/100 inch.
			e.Graphics.PageUnit = GraphicsUnit.Point;
			RectangleF bounds = new RectangleF(e.MarginBounds.X * 0.72f, e.MarginBounds.Y * 0.72f, e.MarginBounds.Width * 0.72f, e.MarginBounds.Height * 0.72f);
			float fY = bounds.Top;
			float fLineHeight = font.GetHeight(e.Graphics);
			while (m_nPrintLine < m_PrintLines.Length)
			{
				string[] rows = WrapLine(e.Graphics, font, m_PrintLines[m_nPrintLine].Replace("\t", "    "), bounds.Width);
				if (fY + rows.Length * fLineHeight > bounds.Bottom && fY > bounds.Top)
				{
					break;
				}
				foreach (string sRow in rows)
				{
					e.Graphics.DrawString(sRow, font, Brushes.Black, bounds.Left, fY);
					fY += fLineHeight;
				}
				m_nPrintLine++;
			}
			e.HasMorePages = (m_nPrintLine < m_PrintLines.Length);
		}

		/// <summary>
		/// Breaks a line at spaces into rows no wider than the page.
		/// </summary>
		private static string[] WrapLine(Graphics g, Font font, string sLine, float fWidth)
		{
			System.Collections.Generic.List<string> rows = new System.Collections.Generic.List<string>();
			string sRow = "";
			foreach (string sWord in sLine.Split(' '))
			{
				string sTry = (sRow.Length > 0) ? sRow + " " + sWord : sWord;
				if (sRow.Length > 0 && g.MeasureString(sTry, font).Width > fWidth)
				{
					rows.Add(sRow);
					sRow = sWord;
				}
				else
				{
					sRow = sTry;
				}
			}
			rows.Add(sRow);
			return rows.ToArray();
		}

		/// <summary>
		/// The text of an HTML page: script/style/head dropped, block ends as line breaks, table
		/// cells separated by tabs, entities decoded, runs of white space collapsed.
		/// </summary>
		internal static string HtmlToText(string sHTML)
		{
			if (sHTML == null || sHTML.Length == 0)
			{
				return "";
			}
			string s = Regex.Replace(sHTML, @"<!--.*?-->", "", RegexOptions.Singleline);
			s = Regex.Replace(s, @"<(script|style|head|title)\b.*?</\1\s*>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
			s = Regex.Replace(s, @"\s+", " ");
			s = Regex.Replace(s, @"<br\s*/?>|<hr\b[^>]*>|</?(p|div|tr|li|h[1-6]|table|center|ul|ol|dl|dt|dd|blockquote|pre)\b[^>]*>", "\n", RegexOptions.IgnoreCase);
			s = Regex.Replace(s, @"</t[dh]\s*>", "\t", RegexOptions.IgnoreCase);
			s = Regex.Replace(s, @"<[^>]*>", "");
			s = System.Web.HttpUtility.HtmlDecode(s).Replace('\u00A0', ' ');
			StringBuilder sb = new StringBuilder();
			foreach (string sLine in s.Split('\n'))
			{
				string sTrim = sLine.Trim(' ').TrimEnd('\t');
				if (sTrim.Length > 0 || (sb.Length > 0 && !sb.ToString().EndsWith("\n\n")))
				{
					sb.Append(sTrim);
					sb.Append('\n');
				}
			}
			return sb.ToString().Trim('\n');
		}
	}
}
