using System;
using System.Globalization;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Threading;
using CatRecordLib;
using Connex;
using Xunit;

namespace Connex.Tests.ExportJobs
{
	// Export as FinalActions does it: the record's MARC 21 bytes from RecordManager go through ExportHandler to the
	// connection the options name in Connects.ini (the export library is stubs/xpodll). The main window is built
	// (needs DISPLAY) but not shown.
	public class ExportTests : IDisposable
	{
		readonly string m_sDir = Path.Combine(Path.GetTempPath(), "export-" + Guid.NewGuid().ToString("N"));

		const string Cdf = "<OLUCRec xmlns=\"http://cweb.veltarix.org/CDF/Bib/Schema.xsd\"><a>     nam a22     Ia 4500</a>"
			+ "<c001>ocm12345678</c001><c008>950101s1950    nyu           000 0 eng d</c008>"
			+ "<v245 i1=\"1\" i2=\"0\"><sa><d>Tides /</d></sa><sc><d>John Smith.</d></sc></v245></OLUCRec>";

		public ExportTests()
		{
			Directory.CreateDirectory(m_sDir);
			// The test runner shadow-copies assemblies; Mono looks for libxpodll32.so (xpodll32.dll) and libediction.so
			// (ediction.dll, with its table) next to the copy.
			foreach (string sFile in new[] { "libxpodll32.so", "libediction.so", "ediction.tbl" })
			{
				string sLib = Path.Combine(Path.GetDirectoryName(typeof(AppDesktop).Assembly.Location), sFile);
				string sBuilt = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, sFile);
				if (sLib != sBuilt && (!File.Exists(sLib) || File.GetLastWriteTimeUtc(sLib) < File.GetLastWriteTimeUtc(sBuilt)))
					File.Copy(sBuilt, sLib, true);
			}
		}

		public void Dispose()
		{
			Directory.Delete(m_sDir, true);
		}

		static void OnSta(ThreadStart body)
		{
			Exception failure = null;
			Thread t = new Thread(() => { try { body(); } catch (Exception e) { failure = e; } });
			t.SetApartmentState(ApartmentState.STA);
			t.Start();
			t.Join();
			if (failure != null)
				throw new Exception("on the STA thread", failure);
		}

		// Action > Export with a file connection: each export of the record adds its MARC 21 bytes to the connection's file
		[Fact]
		public void ExportsARecordToAFileConnection()
		{
			string sIni = Path.Combine(m_sDir, "Connects.ini");
			File.WriteAllText(sIni, "[DefinedExportConnections]\nExport to file=Export to file\n\n"
				+ "[Export to file]\nExportType=File\nFilename=export.mrc\nAppend=Yes\n");
			OnSta(() =>
			{
				AppDesktop app = new AppDesktop();
				app.m_RecordManager = new RecordManager(app, null);
				byte[] data = app.m_RecordManager.GetExportData(app.m_RecordManager.ConvertRecord(Cdf, 0));

				ExportHandler handler = new ExportHandler(app);
				handler.SetExportParameters("Export to file", sIni);
				Assert.True(handler.Export(data));
				Assert.True(handler.Export(data));
				app.Dispose();

				byte[] written = File.ReadAllBytes(Path.Combine(m_sDir, "export.mrc"));
				Assert.Equal(2 * data.Length, written.Length);
				Assert.Contains("Tides /", Encoding.UTF8.GetString(written));
				Assert.Equal(0x1D, written[written.Length - 1]);
			});
		}

		// Action > Export with the default connection "None" (no connection chosen in Options > Export): no connection is
		// made, so Export opens the settings dialog (it wrote the record to a file named "None")
		[Fact]
		public void NoConnectionChosenMakesNoConnection()
		{
			string sIni = Path.Combine(m_sDir, "Connects.ini");
			File.WriteAllText(sIni, "[DefinedExportConnections]\nExport to file=Export to file\n\n"
				+ "[Export to file]\nExportType=File\nFilename=export.mrc\nAppend=Yes\n");
			OnSta(() =>
			{
				AppDesktop app = new AppDesktop();
				ExportHandler handler = new ExportHandler(app);
				handler.SetExportParameters("None", sIni);
				Assert.Equal(0, (int)typeof(ExportHandler).GetField("m_hExportHandle", System.Reflection.BindingFlags.NonPublic
					| System.Reflection.BindingFlags.Instance).GetValue(handler));
				app.Dispose();
			});
		}

		// a macro's export to a file path (LocalExport(path, bAppend)): without append the file is written anew, with append
		// the record is added
		[Fact]
		public void ExportToAPathWritesAnewOrAppends()
		{
			string sFile = Path.Combine(m_sDir, "macro.mrc");
			OnSta(() =>
			{
				AppDesktop app = new AppDesktop();
				ExportHandler handler = new ExportHandler(app);
				byte[] data = Encoding.ASCII.GetBytes("00026nam a2200025 a 4500\u001e\u001d");

				handler.SetExportParameters(sFile, Path.Combine(m_sDir, "Connects.ini"), false);
				Assert.True(handler.Export(data));
				Assert.True(handler.Export(data));
				Assert.Equal(data.Length, new FileInfo(sFile).Length);

				handler.SetExportParameters(sFile, Path.Combine(m_sDir, "Connects.ini"), true);
				Assert.True(handler.Export(data));
				Assert.Equal(2 * data.Length, new FileInfo(sFile).Length);
				app.Dispose();
			});
		}
	
		// the CJK entry toolbar: an EACC code typed in the code box and Return (the key as the box raises it; under Mono its sender
		// is the inner combo control) puts its character on the results button
		[Fact]
		public void CjkEntryCodeGivesItsCharacter()
		{
			OnSta(() =>
			{
				AppDesktop app = new AppDesktop();
				AppDesktop.m_ci = new CultureInfo("en-US");
				ToolStripComboBox combo = (ToolStripComboBox)FindItem(app, "CJKInputCombo");
				combo.Text = "213a52";
				typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(combo.ComboBox, new object[] { new KeyEventArgs(Keys.Return) });
				Assert.Equal("\u5b57", FindItem(app, "ResultsSplitButton").Text);
				app.Dispose();
			});
		}

		static ToolStripItem FindItem(Control parent, string sName)
		{
			foreach (Control c in parent.Controls)
			{
				ToolStrip strip = c as ToolStrip;
				ToolStripItem item = (strip != null && strip.Items.ContainsKey(sName)) ? strip.Items[sName] : FindItem(c, sName);
				if (item != null)
					return item;
			}
			return null;
		}
	}
}
