using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using UtilityLib;

namespace CatRecordLib
{
	/// <summary>
	/// Printing of a record (the MARC display with a status line) and the call number the
	/// labels are made from.
	/// </summary>
	public partial class CatRecord
	{
		/// <summary>The printed form of the record: status line, storage, fixed fields, then one line per field.</summary>
		internal string GetPrintText(string sStatusLine, string sStorage)
		{
			GetDataFromEditor(true);
			StringBuilder sb = new StringBuilder();
			if (sStatusLine != null && sStatusLine.Length > 0)
			{
				sb.Append(sStatusLine).Append("\r\n");
			}
			if (sStorage != null && sStorage.Length > 0)
			{
				sb.Append(sStorage).Append("\r\n");
			}
			sb.Append("\r\n");
			string sNum = GetControlNumber();
			if (sNum.Length > 0)
			{
				sb.Append(IsAuthRecord() ? "ARN: " : "VELTARIX #: ").Append(sNum).Append("\r\n");
			}
			StringBuilder sbFixed = new StringBuilder();
			int nCol = 0;
			foreach (string[] pair in GetFixedFieldMap())
			{
				string sItem = (pair[0] + ": " + GetFixedValue(pair[1])).PadRight(18);
				sbFixed.Append(sItem);
				if (++nCol == 4)
				{
					sb.Append(sbFixed.ToString().TrimEnd()).Append("\r\n");
					sbFixed.Length = 0;
					nCol = 0;
				}
			}
			if (sbFixed.Length > 0)
			{
				sb.Append(sbFixed.ToString().TrimEnd()).Append("\r\n");
			}
			sb.Append("\r\n");
			// the fields as the window shows them (FillEditor): a linked pair as two rows of its field's tag, the 880 above, no $6
			ArrayList rows = new ArrayList();
			foreach (Field f in m_Fields)
			{
				VarField vLinked = (f is VarField ? GetLinked880((VarField)f) : null);
				if (vLinked == null || f.m_sTag != "880")
				{
					rows.AddRange(vLinked == null ? new Field[] { f } : new Field[] { LinkedRow(vLinked, f.m_sTag), LinkedRow((VarField)f, f.m_sTag) });
				}
			}
			foreach (Field f in rows)
			{
				if (f.m_sTag == "000" || f.m_sTag == "008")
				{
					continue;
				}
				if (f is VarField)
				{
					VarField vf = (VarField)f;
					sb.Append(vf.m_sTag).Append(' ').Append(vf.m_cInd1).Append(vf.m_cInd2).Append(' ').Append(vf.GetEditorData()).Append("\r\n");
				}
				else
				{
					sb.Append(f.m_sTag).Append("    ").Append(f.GetData()).Append("\r\n");
				}
			}
			return sb.ToString();
		}

		/// <summary>Prints the record on sPrinter (the default printer when empty) in the given font.</summary>
		public void PrintRecord(string sPath, string sFontName, int nFontSize, string sStatusLine, string sLanguage, bool bShowProgress, string sPrinter, string sStorage)
		{
			string[] asLines = GetPrintText(sStatusLine, sStorage).Replace("\r\n", "\n").Split('\n');
			int nLine = 0;
			using (Font font = new Font(sFontName == null || sFontName.Length == 0 ? "Arial" : sFontName, nFontSize > 0 ? nFontSize : 10))
			using (PrintDocument doc = new PrintDocument())
			{
				if (sPrinter != null && sPrinter.Length > 0)
				{
					doc.PrinterSettings.PrinterName = sPrinter;
				}
				doc.DocumentName = GetRecordTitle();
				if (!bShowProgress)
				{
					doc.PrintController = new StandardPrintController();
				}
				doc.PrintPage += delegate(object sender, PrintPageEventArgs e)
				{
					// In points: Mono prints text one unit to 1/72 inch whatever the page unit, while the page gives its bounds in 1/100 inch.
					e.Graphics.PageUnit = GraphicsUnit.Point;
					RectangleF bounds = new RectangleF(e.MarginBounds.X * 0.72f, e.MarginBounds.Y * 0.72f, e.MarginBounds.Width * 0.72f, e.MarginBounds.Height * 0.72f);
					float y = bounds.Top;
					float fHeight = font.GetHeight(e.Graphics);
					while (nLine < asLines.Length)
					{
						// Mono takes a line's direction from its first strong letter: a left-to-right mark keeps a row's tag and indicators
						// at the left, and its data (from column 7) takes a direction of its own, as in the window's data cell; an empty
						// line stays empty (a mark alone measures a full line, so the empty item after the last line break took a page)
						string sLine = (asLines[nLine].Length == 0 ? "" : "\u200E") + (asLines[nLine].Length > 7 ? asLines[nLine].Substring(0, 7) + "\u2068" + asLines[nLine].Substring(7) + "\u2069" : asLines[nLine]);
						SizeF size = e.Graphics.MeasureString(sLine, font, (int)bounds.Width);
						if (y + size.Height > bounds.Bottom && y > bounds.Top)
						{
							break;
						}
						e.Graphics.DrawString(sLine, font, Brushes.Black, new RectangleF(bounds.Left, y, bounds.Width, size.Height));
						y += Math.Max(size.Height, fHeight);
						nLine++;
					}
					e.HasMorePages = nLine < asLines.Length;
				};
				doc.Print();
			}
		}

		/// <summary>Writes (or appends) the printed form of the record to a file, with a form feed after it when asked.</summary>
		public void PrintRecordToFile(string sFile, string sStatusLine, bool bFormFeed, bool bAppend, string sStorage)
		{
			string sText = GetPrintText(sStatusLine, sStorage);
			if (bFormFeed)
			{
				sText += "\f";
			}
			using (StreamWriter writer = new StreamWriter(sFile, bAppend, Encoding.UTF8))
			{
				writer.Write(sText);
			}
		}

		/// <summary>
		/// The call number field of the record: the local field of the default class scheme
		/// first, then the other local ones (090, 092, 096, 099), then the national ones
		/// (050, 082, 060).
		/// </summary>
		internal VarField GetCallNumberField()
		{
			string sFirst = CallNumberTagOf(m_RecordManager == null ? null : m_RecordManager.DefClassScheme);
			foreach (string sTag in new string[] { sFirst, "090", "092", "096", "099", "050", "082", "060", "055", "086" })
			{
				foreach (Field f in FindFields(sTag))
				{
					if (!f.IsEmpty())
					{
						return (VarField)f;
					}
				}
			}
			return null;
		}

		/// <summary>The call number as one line: $a and $b (Dewey: the / marks dropped).</summary>
		internal string GetCallNumberText()
		{
			VarField vf = GetCallNumberField();
			if (vf == null)
			{
				return "";
			}
			string s = GetFieldText(vf, "ab");
			if (vf.m_sTag == "082" || vf.m_sTag == "092")
			{
				s = s.Replace("/", "");
			}
			return s;
		}

		/// <summary>
		/// The call number split into spine lines: every space starts a line, and an LC or NLM
		/// class number also breaks before each cutter (".A12").
		/// </summary>
		internal static string SplitSpine(string sCall, string sTag)
		{
			StringBuilder sb = new StringBuilder();
			bool bCutters = (sTag == "050" || sTag == "090" || sTag == "060" || sTag == "096");
			foreach (string sPart in sCall.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string s = sPart;
				if (bCutters)
				{
					int nDot = s.IndexOf('.', 1);
					while (nDot > 0 && nDot + 1 < s.Length && char.IsLetter(s[nDot + 1]))
					{
						if (sb.Length > 0)
						{
							sb.Append('\r');
						}
						sb.Append(s.Substring(0, nDot));
						s = s.Substring(nDot);
						nDot = s.IndexOf('.', 1);
					}
				}
				if (sb.Length > 0)
				{
					sb.Append('\r');
				}
				sb.Append(s);
			}
			return sb.ToString();
		}

		/// <summary>Stamp lines of the holding library (auto stamps keyed by holding library code).</summary>
		internal static Utility.StampInfo GetStamp(Hashtable autoStamps, string sHoldCode)
		{
			if (autoStamps == null || sHoldCode == null)
			{
				return null;
			}
			return autoStamps[sHoldCode] as Utility.StampInfo;
		}

		internal static string ApplyStamp(string sText, Utility.StampInfo stamp)
		{
			if (stamp == null)
			{
				return sText;
			}
			StringBuilder sb = new StringBuilder();
			foreach (string s in new string[] { stamp.sLine1, stamp.sLine2, stamp.sLine3 })
			{
				if (s != null && s.Length > 0)
				{
					sb.Append(s).Append('\r');
				}
			}
			if (sb.Length == 0)
			{
				return sText;
			}
			if (stamp.bPlaceAboveCallNum)
			{
				return sb.ToString() + sText;
			}
			return sText + "\r" + sb.ToString().TrimEnd('\r');
		}
	}
}
