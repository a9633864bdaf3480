using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ListLib;
using Xunit;

namespace Connex.Tests.ListLib
{
	public class ListTests
	{
		static ListBase MakeList(string sTitle)
		{
			// As ListManager builds a hit list: columns, then tab-separated rows.
			ListBase list = new ListBase(10, "DejaVu Sans", new CultureInfo("en-US"));
			list.ListHelpID = "ListTest";
			list.Text = sTitle;
			list.MultiSelect = true;
			list.AddColumn("Title", false);
			list.AddColumn("Number", true);
			list.AddRow("Gamma rays\t2");
			list.AddRow("Alpha particles\t10");
			list.AddRow("Beta decay\t1");
			list.Show();
			Application.DoEvents();
			return list;
		}

		static string[] Column(ListBase list, string sColumn)
		{
			return Enumerable.Range(0, 3).Select(i => list.GetCellText(sColumn, i).Trim()).ToArray();
		}

		[Fact]
		public void ListShowsSortsSelectsAndPrints()
		{
			// digits only: the printed font joins "ff", "fi" and "fl" into one glyph, which the PDF text no longer spells
			string sTitle = "Results " + new Random().Next(10000000, 99999999);
			ListBase list = MakeList(sTitle);
			try
			{
				list.Sort("Number", ListSorts.Ascending);
				Assert.Equal(new[] { "1", "2", "10" }, Column(list, "Number"));
				list.Sort("Title");
				Assert.Equal(new[] { "Alpha particles", "Beta decay", "Gamma rays" }, Column(list, "Title"));
				list.Sort("Title");
				Assert.Equal(new[] { "Gamma rays", "Beta decay", "Alpha particles" }, Column(list, "Title"));

				list.SelectRow(1);
				Assert.Equal(1, list.GetSelectedCount());
				Assert.True(list.IsRowSelected(1));
				Application.DoEvents();

				// File > Print List: the page goes to the default printer (a CUPS PDF printer here), every row of a list
				// longer than a page on the paper, a cell wider than the page wrapped.
				for (int i = 0; i < 70; i++)
					list.AddRow("Delta " + i + "\t" + i);
				list.AddRow("Epsilon\t" + string.Join(" ", Enumerable.Repeat("wide", 60)) + " Omega");
				list.AddRow("End of " + sTitle + "\t70");
				string sPdfDir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
				DateTime dtStart = DateTime.Now.AddSeconds(-1);
				string sText;
				lock (Printer)
				{
					list.PrintList(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrintingTemplates"), 10, "PDF", false);
					sText = WaitForPrintout(sPdfDir, dtStart, "End of " + sTitle);
				}
				Assert.Contains("Alpha particles", sText);
				Assert.Contains("Number", sText);
				Assert.All(Enumerable.Range(0, 70), i => Assert.Contains("Delta " + i + "\n", sText));
				Assert.Contains("Omega", sText);
			}
			finally
			{
				list.Close();
			}
		}

		// ListManager sorts each new list by the column the last list was sorted on, which this list may not have.
		[Fact]
		public void SortByColumnTheListLacksLeavesRowsAsTheyAre()
		{
			ListBase list = MakeList("Other columns");
			try
			{
				list.Sort("Author", ListSorts.Ascending);
				Assert.Equal(new[] { "Gamma rays", "Alpha particles", "Beta decay" }, Column(list, "Title"));
			}
			finally
			{
				list.Close();
			}
		}

		[Fact]
		public void PrintSelectedRowsGivesOnlyThoseRowsAsWellFormedXml()
		{
			ListBase list = MakeList("Selection");
			try
			{
				list.UpdateCellText("Title", 2, "Beta & <decay>\nsecond line", false);
				// Find in list selects every match: rows 0 and 2.
				Assert.Equal(2, list.SearchList("ay", "Title", false));
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
				doc.LoadXml(list.GetXML(false));
				System.Xml.XmlNodeList rows = doc.SelectNodes("/List/Row");
				Assert.Equal(2, rows.Count);
				Assert.Equal("Gamma rays", rows[0].SelectSingleNode("Cell[@col='0']").InnerText);
				Assert.Equal("Beta & <decay>second line", rows[1].SelectSingleNode("Cell[@col='0']").InnerText);
				Assert.NotNull(rows[1].SelectSingleNode("Cell[@col='0']/br"));
				Assert.Equal("right", rows[1].SelectSingleNode("Cell[@col='1']/@align").Value);
			}
			finally
			{
				list.Close();
			}
		}

		// A cover image that will not load leaves the cell its text; a row whose cell is empty, with its vernacular line
		// hidden, still lays out and paints
		[Fact]
		public void CellsThatCannotShowTheirContentStillPaint()
		{
			ListBase list = MakeList("Covers");
			try
			{
				Assert.False(list.AddGraphic(Path.Combine(Path.GetTempPath(), "no-such-cover.png"), 0, 0));
				list.AddRow("Delta\t");
				list.SelectRow(3);
				list.SetVernacularDisplay(1, VernacularOrders.Hide);
				using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(400, 200))
				using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
					typeof(ListBase).GetMethod("PaintRows", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(list, new object[] { g });
			}
			finally
			{
				list.Close();
			}
		}

		// Cataloging > Search > Online Constant Data: the list makes its controls once, so its Default name (given at the
		// start, then by Set As Default) is the one on top (a first set, left empty, lay over the one the code filled)
		[Fact]
		public void ConstantDataList_ShowsItsDefaultNameOnTop()
		{
			CatListCD list = new CatListCD(10, "DejaVu Sans", new CultureInfo("en-US"), "Books CD");
			try
			{
				list.Show();
				Application.DoEvents();
				Func<string> shown = () => list.Controls.Cast<Control>().First(c => c.Name == "DefaultNameBase1").Text;
				Assert.Equal("Books CD", shown());
				list.DefaultCDName = "Serials CD";
				Assert.Equal("Serials CD", shown());
			}
			finally
			{
				list.Close();
			}
		}

		/// <summary>Held while a test prints and reads its printout: cups-pdf names every job's file alike, so a job printed
		/// at the same time could replace it before it is read.</summary>
		internal static readonly object Printer = new object();

		/// <summary>The text of the PDF (cups-pdf writes one per job, under the job's name) printed since dtStart that holds sMark.</summary>
		internal static string WaitForPrintout(string sPdfDir, DateTime dtStart, string sMark)
		{
			for (int i = 0; i < 600; i++)
			{
				if (Directory.Exists(sPdfDir))
				{
					foreach (string sFile in Directory.GetFiles(sPdfDir, "*.pdf").Where(f => File.GetLastWriteTime(f) >= dtStart))
					{
						Process p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + sFile + "\" -") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
						string sText = p.StandardOutput.ReadToEnd();
						p.WaitForExit();
						if (sText.Contains(sMark))
							return sText;
					}
				}
				Thread.Sleep(100);
			}
			throw new TimeoutException("no printout in " + sPdfDir);
		}
	}
}
