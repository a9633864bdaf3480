using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using global::UtilityLib;
using Xunit;

namespace Connex.Tests.UtilityLib
{
	/// <summary>
	/// The ALA character table is read once per process from %APPDATA%/VELTARIX/Connex; a missing file
	/// shows a message box, so it is put there (from the shipped copy) before any test uses it.
	/// </summary>
	static class AlaCharsFile
	{
		static AlaCharsFile()
		{
			string sDir = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "VELTARIX"), "Connex");
			Directory.CreateDirectory(sDir);
			string sFile = Path.Combine(sDir, "ALAChars.txt");
			if (!File.Exists(sFile))
			{
				File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ALAChars.txt"), sFile);
			}
		}

		public static void Ensure() { }
	}

	[Collection("UtilityLib")]
	public class UtilityLibTests : IDisposable
	{
		readonly string m_sDir = Path.Combine(Path.GetTempPath(), "utilitytest-" + Guid.NewGuid().ToString("N"));

		public UtilityLibTests()
		{
			Directory.CreateDirectory(m_sDir);
			AlaCharsFile.Ensure();
		}

		public void Dispose()
		{
			Directory.Delete(m_sDir, true);
		}

		// Job 1: the ALA character dialog lists the characters by name; Insert puts the chosen one into
		// the target box as Unicode, and closing saves the choice in the profile.
		[Fact]
		public void AlaCharacterDialogInsertsChosenCharacter()
		{
			string sProfile = Path.Combine(m_sDir, "Options.xml");
			int nThorn;
			using (Form parent = new Form())
			using (ComboBox target = new ComboBox())
			using (ProfileSettings ps = new ProfileSettings(sProfile))
			{
				parent.Controls.Add(target);
				target.Text = "ab";
				ALACharacterSelection dlg = new ALACharacterSelection(AppDomain.CurrentDomain.BaseDirectory, target, 1, parent, ps);
				dlg.Show();
				Application.DoEvents();
				ComboBox names = (ComboBox)dlg.Controls["ALACharacterName"];
				nThorn = names.Items.IndexOf("Thorn, lowercase");
				Assert.True(nThorn > 0);
				names.SelectedIndex = nThorn;
				((Button)dlg.Controls["panel1"].Controls["Insert"]).PerformClick();
				dlg.Close();
				Assert.Equal("a\u00FEb", target.Text);
				Assert.Equal("\u00FE", dlg.ListOfInsertedCharacters);
			}
			using (ProfileSettings ps = new ProfileSettings(sProfile))
			{
				Assert.Equal(nThorn.ToString(), ps.GetSetting("ALAEntry", "SelectedCharacterIndex"));
			}
		}

		// Job 2: ALA font text <-> Unicode (the label and macro conversions): the ALA non-spacing mark
		// precedes its letter, the Unicode one follows it.
		[Fact]
		public void AlaFontAndUnicodeConvertBothWays()
		{
			Assert.Equal("\u00E2e", Utility.UnicodeToALAFont("\u00E9"));
			Assert.Equal("e\u0301", Utility.AlaFontToUnicode("\u00E2e"));
		}

		// A character with no ALA font code is kept as an NCR, or dropped when NCRs are not preserved.
		[Fact]
		public void UnicodeToAlaFontKeepsOrDropsUnmappedCharacters()
		{
			Assert.Equal("a&#x4E00;", Utility.UnicodeToALAFont("a\u4E00"));
			Assert.Equal("a", Utility.UnicodeToALAFont("a\u4E00", false));
			Assert.Equal("a\u4E00", Utility.AlaFontToUnicode("a&#x4E00;"));
		}

		// Job 3: a profile setting written to the file is read back by a new reader.
		// The macro COM service the program starts (LaunchConnexComService) is found as VELTARIX.Connexion.ComServiceCustomInstall's regasm /codebase registers
		// it: ProgID → CLSID → InprocServer32, value CodeBase. Mono keeps HKEY_CLASSES_ROOT in a file store, so a ProgID of
		// the test's own is registered there, then removed.
		[Fact]
		public void ComServicePathFromTheRegasmCodeBase()
		{
			string sProgId = "Connex.Tests.ComService" + Guid.NewGuid().ToString("N");
			string sClsid = "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}";
			string sExe = Path.Combine(m_sDir, "Program Files", "VELTARIX.Connexion.ComService.EXE");
			try
			{
				using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(sProgId + "\\CLSID"))
					key.SetValue("", sClsid);
				using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey("CLSID\\" + sClsid + "\\InprocServer32"))
				{
					key.SetValue("", "mscoree.dll");
					key.SetValue("CodeBase", "file://" + sExe.Replace('\\', '/'));  // as regasm writes it: spaces unescaped
				}
				Assert.Equal(sExe, Utility.GetCOMAppPath(sProgId));
			}
			finally
			{
				Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree(sProgId, false);
				Microsoft.Win32.Registry.ClassesRoot.DeleteSubKeyTree("CLSID\\" + sClsid, false);
			}
		}

		[Fact]
		public void ProfileSettingsWriteAndReadBack()
		{
			string sFile = Path.Combine(m_sDir, "Options.xml");
			using (ProfileSettings ps = new ProfileSettings(sFile))
			{
				Assert.True(ps.SaveSetting("ALAEntry", "SelectedCharacterIndex", 12));
			}
			using (ProfileSettings ps = new ProfileSettings(sFile))
			{
				int n = 0;
				Assert.True(ps.GetSetting("ALAEntry", "SelectedCharacterIndex", ref n));
				Assert.Equal(12, n);
				Assert.Null(ps.GetSetting("ALAEntry", "Missing"));
				Assert.Contains("ALAEntry", ps.EnumElements().Cast<string>());
			}
		}

		// SetValue(section, "", "") clears the section; DeleteElement leaves the key present but empty.
		[Fact]
		public void ProfileSettingsClearSectionAndDeleteElement()
		{
			string sFile = Path.Combine(m_sDir, "TextStrings.xml");
			File.WriteAllText(sFile, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<UserOptions>\n  <section name=\"TextStrings\">\n"
				+ "    <item key=\"a\" value=\"1\" />\n    <item key=\"b\" value=\"2\" />\n  </section>\n</UserOptions>\n");
			using (ProfileSettings ps = new ProfileSettings(sFile))
			{
				Assert.Equal(new[] { "1", "2" }, ps.AllValuesInSection("TextStrings").Cast<string>().ToArray());
				Assert.True(ps.DeleteElement("TextStrings", "a"));
				Assert.True(ps.DoesElementExist("TextStrings", "a"));
				Assert.Equal("", ps.GetSetting("TextStrings", "a"));
				Assert.True(ps.SaveSetting("TextStrings", "", ""));
			}
			using (ProfileSettings ps = new ProfileSettings(sFile))
			{
				Assert.Empty(ps.AllKeysInSection("TextStrings"));
			}
		}

		// Job 4: a timed event is written to the timing log with its category when logging is on.
		[Fact]
		public void TimingEventIsLogged()
		{
			string sLog = Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "VELTARIX"), "Connex"), "TimingEvents.log");
			Utility.LogEvents(true);
			try
			{
				Utility.ResetLog();
				Utility.StartLogEvent("Validate");
				Thread.Sleep(50);
				Utility.StopLogEvent("Validate", "Final Actions");
				string[] fields = File.ReadAllLines(sLog).Single().Split('\t');
				Assert.Equal("Final Actions", fields[1]);
				Assert.Equal("Validate", fields[2]);
				Assert.True(double.Parse(fields[3], System.Globalization.CultureInfo.InvariantCulture) >= 0.04);
			}
			finally
			{
				Utility.LogEvents(false);
			}
		}

		// Job 5: the report window shows the page as text (it has no engine to render HTML).
		[Fact]
		public void BrowserViewShowsReportText()
		{
			using (BrowserView view = new BrowserView(null, "<html><head><title>t</title></head><body><p>Batch report</p>"
				+ "<table><tr><td>Exported</td><td>3</td></tr></table></body></html>", "Report"))
			{
				view.Show();
				for (int i = 0; i < 20; i++)
				{
					Application.DoEvents();
					Thread.Sleep(20);
				}
				view.ClipboardCopy();
				Assert.Equal("Batch report\n\nExported\t3", Clipboard.GetText());
			}
		}

		// Job 5: printing a page (as the holdings dialog does) sends its text to the printer
		// (the CUPS PDF printer here).
		[Fact]
		public void WebBrowserPrintsPageText()
		{
			string sPdfDir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
			DateTime dtStart = DateTime.Now.AddSeconds(-1);
			using (global::UtilityLib.WebBrowser wb = new global::UtilityLib.WebBrowser())
			{
				wb.HTML = "<br><br><center><span>No holdings found for this record.</span></center>";
				wb.PrintPage(false);
			}
			// cups-pdf writes the file some time after the job is queued: read it until its text is there.
			string sText = "";
			for (int i = 0; i < 150 && !sText.Contains("No holdings"); i++)
			{
				Thread.Sleep(100);
				string sPdf = Directory.Exists(sPdfDir) ? Directory.GetFiles(sPdfDir, "*.pdf").FirstOrDefault(f => File.GetLastWriteTime(f) >= dtStart) : null;
				if (sPdf != null)
				{
					Process p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + sPdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
					sText = p.StandardOutput.ReadToEnd();
					p.WaitForExit();
				}
			}
			Assert.Contains("No holdings found for this record.", sText);
		}
	}

	/// <summary>
	/// The names and numbers of the Utility enums that the local save files store and the search
	/// dialogs list.
	/// </summary>
	public class UtilityEnumRuleTests
	{
		// The local file stores statuses by name and searches for 'e' + Complete/failed/ready/blank.
		[Fact]
		public void ActionStatusNamesAreTheStoredOnes()
		{
			foreach (string sSearched in new[] { "Complete", "failed", "ready", "blank" })
			{
				Utility.ActionsStatus e = (Utility.ActionsStatus)Enum.Parse(typeof(Utility.ActionsStatus), "e" + sSearched, true);
				Assert.Equal("e" + sSearched, e.ToString(), StringComparer.OrdinalIgnoreCase);
			}
			Assert.Equal(Utility.ActionsStatus.eBlank, default(Utility.ActionsStatus));
		}

		// 8 bib actions = Count - 2; the batch transaction table keeps 'Export' and 'Label' rows.
		[Fact]
		public void FinalActionsCountAndStoredNames()
		{
			Assert.Equal(10, (int)Utility.FinalActions.Count);
			Assert.Equal("Export", Utility.FinalActions.Export.ToString());
			Assert.Equal("Label", Utility.FinalActions.Label.ToString());
		}

		// The search dialogs size their tables len-2 (formats) and len-1 (libraries) and index them
		// by name position; row 0 of the source list is blank.
		[Fact]
		public void SearchListsFitTheirTables()
		{
			string[] formats = Enum.GetNames(typeof(Utility.RecordMediaType));
			foreach (string s in new[] { "Books", "ComputerFiles", "Maps", "MixedMaterials", "Scores", "Serials", "SoundRecordings", "VisualMaterials" })
			{
				Assert.True(Array.IndexOf(formats, s) < formats.Length - 2, s);
			}
			Assert.Equal(Utility.RecordMediaType.Unknown, (Utility.RecordMediaType)(-1));
			Assert.Equal(7, Utility.RecordMediaType.VisualMaterials - Utility.RecordMediaType.Books);
			string[] libs = Enum.GetNames(typeof(Utility.LibrarySource));
			Assert.Equal("eUnknown", libs[libs.Length - 1]);
			Assert.Equal("eBlankCell", Enum.GetNames(typeof(Utility.SourceStatus))[0]);
			string[] workflow = Enum.GetNames(typeof(Utility.WorkflowStatus));
			string[] listed = workflow.Take(workflow.Length - 4).ToArray();
			Assert.Subset(new System.Collections.Generic.HashSet<string>(listed), new System.Collections.Generic.HashSet<string>(new[] { "eCompleted", "eInProcess", "eInReview", "eNew" }));
		}
	}
}
