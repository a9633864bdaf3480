using System;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using CatRecordLib;
using Connex;
using DataLib;
using OptionsLib;
using UtilityLib;
using Xunit;

namespace Connex.Tests.LocalJobs
{
	// The local jobs as the menus call them, through the program's own classes (LocalDBUI, LocalDB, ...). The main
	// window is built with what LoadProfile gives these classes (needs DISPLAY) but not shown.
	public class LocalFileTests : IDisposable
	{
		readonly string m_sDir = Path.Combine(Path.GetTempPath(), "localjobs-" + Guid.NewGuid().ToString("N"));

		internal const string Cdf = "<OLUCRec xmlns=\"http://cweb.veltarix.org/CDF/Bib/Schema.xsd\"><a>     nam a22     Ia 4500</a>"
			+ "<c008>950101s1950    nyu           000 0 eng d</c008>"
			+ "<v245 i1=\"1\" i2=\"0\"><sa><d>Tides /</d></sa><sc><d>John Smith.</d></sc></v245></OLUCRec>";

		public LocalFileTests()
		{
			Directory.CreateDirectory(m_sDir);
		}

		public void Dispose()
		{
			Directory.Delete(m_sDir, true);
		}

		internal static void OnSta(ThreadStart body)
		{
			Exception failure = null;
			Thread t = new Thread(() => { try { body(); } catch (Exception e) { failure = e; } });
			t.SetApartmentState(ApartmentState.STA);
			t.Start();
			t.Join();
			if (failure != null)
				throw new Exception("on the STA thread", failure);
		}

		internal static AppDesktop NewApp(string sDir)
		{
			string sOptions = Path.Combine(sDir, "Options.xml");
			File.WriteAllText(sOptions, "<?xml version=\"1.0\" encoding=\"utf-8\"?><UserOptions />");
			AppDesktop app = new AppDesktop();
			// AppDesktop_Load takes the program folder (FileTemplates, Connects.ini) from the working folder
			typeof(AppDesktop).GetField("m_sAppExePath", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
				.SetValue(null, AppDomain.CurrentDomain.BaseDirectory);
			AppDesktop.m_ci = new CultureInfo("en-US");
			AppDesktop.m_MessageResourceMgr = new ResourceManager("Connex.MessageStrings", typeof(AppDesktop).Assembly);
			ResourceManager system = new ResourceManager("Connex.SystemStrings", typeof(AppDesktop).Assembly);
			AppDesktop.m_SystemResourceMgr = system;
			app.m_Options = new Options(new ProfileSettings(sOptions), system, AppDesktop.m_MessageResourceMgr, AppDesktop.m_ci, sDir);
			app.m_RecordManager = new RecordManager(app, app.m_Options);
			app.m_LocalDbUI = new LocalDBUI(app);
			app.m_ListManager = new ListManager(app);
			return app;
		}

		// Local File Manager > Create file, then switch to it; save a record to it (Save to local file), find it again
		// (Local Save File search), set its own status, reindex the file, delete the record
		[Fact]
		public void CreateSaveSearchSetStatusReindexDelete()
		{
			OnSta(() =>
			{
				AppDesktop app = NewApp(m_sDir);
				LocalDBBib db = app.m_LocalDbUI.m_LocalDBBib;
				string sFile = Path.Combine(m_sDir, "MyBib.db");
				Assert.True(app.m_LocalDbUI.CreateLocalFile(LocalFileBase.Type.Bib, sFile, false));
				Assert.True(File.Exists(sFile));
				Assert.True(db.Initialize(sFile));

				CatRecordLib.CatRecord rec = app.m_RecordManager.ConvertRecord(Cdf, 0);
				int nId = app.m_LocalDbUI.SaveRecord(rec, false);
				Assert.True(nId > 0);
				Assert.Equal(1, db.RecordCount);

				Assert.True(app.m_LocalDbUI.SaveMyStatus(rec, "mine", false));
				HitList hits;
				Assert.Equal(1, db.Search(new[] { "ti" }, new[] { "Tides" }, new string[0], null, false, out hits));
				Assert.Equal(Db.Status.SUCCESS, app.m_LocalDbUI.ReindexFile(db));
				Assert.Equal(1, db.Search(null, null, null, null, false, out hits));

				Assert.Equal(Db.Status.SUCCESS, db.DeleteRecord(rec));
				Assert.Equal(0, db.RecordCount);
				app.m_LocalDbUI.CloseAllLocalDbs();
				app.Dispose();
			});
		}
		// Action > Save Record To Local File of a record edited in its window: the saved copy behind the window is unedited,
		// so the status bar (which reads the record's Modified) drops Edited (it stayed until an Export)
		[Fact]
		public void SaveEditedRecord_StatusNoLongerEdited()
		{
			OnSta(() =>
			{
				AppDesktop app = NewApp(m_sDir);
				string sFile = Path.Combine(m_sDir, "Edited.bib.db");
				Assert.True(app.m_LocalDbUI.CreateLocalFile(LocalFileBase.Type.Bib, sFile, false));
				Assert.True(app.m_LocalDbUI.m_LocalDBBib.Initialize(sFile));
				CatRecordLib.CatRecord rec = app.m_RecordManager.ConvertRecord(Cdf, 0);
				app.m_RecordManager.AddRecord(rec);
				rec.editor.Modified = true;
				// the menu's save reads the window back into the record first (FinalActions.SaveToLocalFile)
				Assert.True(app.m_LocalDbUI.SaveRecord(app.m_RecordManager.GetActiveRecordFromEditor(), false) > 0);
				Assert.False(app.m_RecordManager.GetActiveRecord().Modified);
				app.m_LocalDbUI.CloseAllLocalDbs();
				app.Dispose();
			});
		}
		// Action > Save Record To Local File of an authority record from the online save file: it takes a new row of the
		// local file (its online slot, 1, was taken for a row the empty file does not hold)
		[Fact]
		public void SaveOnlineSaveFileAuthRecord_TakesANewRow()
		{
			OnSta(() =>
			{
				AppDesktop app = NewApp(m_sDir);
				string sFile = Path.Combine(m_sDir, "MyAuth.db");
				Assert.True(app.m_LocalDbUI.CreateLocalFile(LocalFileBase.Type.Auth, sFile, false));
				Assert.True(app.m_LocalDbUI.m_LocalDBAuth.Initialize(sFile));
				CatRecordLib.CatRecord rec = app.m_RecordManager.ConvertRecord("<CORCAUTHDBSAVERec xmlns=\"http://cweb.veltarix.org/CDF/AuthSave/Schema.xsd\">"
					+ "<v100 i1=\"1\" i2=\" \"><sa><d>Twain, Mark</d></sa></v100><Admin><SaveFile><Slot>1</Slot></SaveFile></Admin></CORCAUTHDBSAVERec>",
					(int)Db.Type.onlineAuthSave);
				app.m_LocalDbUI.SaveRecord(rec, false);
				Assert.Equal(1, app.m_LocalDbUI.m_LocalDBAuth.RecordCount);
				app.m_LocalDbUI.CloseAllLocalDbs();
				app.Dispose();
			});
		}
			// Cataloging > Create constant data, save it to the local constant-data file, then Edit > Constant Data > Local >
		// Apply by name to a record (AppDesktop.ApplyBibCDByName; it asked the file for a plain "Bib" kind and found nothing)
		[Fact]
		public void ConstantData_CreateSaveApplyByName()
		{
			OnSta(() =>
			{
				AppDesktop app = NewApp(m_sDir);
				app.m_HostSession = new HostSession(app, "3.0", "Linux");
				string sFile = Path.Combine(m_sDir, "MyBibCD.db");
				Assert.True(app.m_LocalDbUI.CreateLocalFile(LocalFileBase.Type.BibCD, sFile, false));
				Assert.True(app.m_LocalDbUI.m_LocalDBBibCD.Initialize(sFile));

				BibCDRecord cd = app.m_RecordManager.CreateBibCDRecord(Utility.RecordMediaType.Books);
				cd.CDName = "Notes";
				cd.AddField(new VarField("500", "Local note.", ' ', ' ', false));
				Assert.True(app.m_LocalDbUI.SaveRecord(cd, false) > 0);

				CatRecordLib.CatRecord rec = app.m_RecordManager.ConvertRecord(Cdf, 0);
				CatRecordLib.CatRecord cdFound = null;
				object[] args = { rec, "Notes", Utility.ApplyConstantDataFields.All, false, cdFound, false, false };
				Assert.True((bool)typeof(AppDesktop).GetMethod("ApplyBibCDByName", System.Reflection.BindingFlags.NonPublic
					| System.Reflection.BindingFlags.Instance).Invoke(app, args));
				Assert.Contains("Local note.", System.Text.Encoding.UTF8.GetString(app.m_RecordManager.GetExportData(rec)));
				app.m_LocalDbUI.CloseAllLocalDbs();
				app.Dispose();
			});
		}

		// File > Import Records of a MARC 21 file into the local save file (ImportProcess reads record after record by
		// their length prefix and saves each one)
		[Fact]
		public void Import_Marc21FileIntoLocalSaveFile()
		{
			OnSta(() =>
			{
				AppDesktop app = NewApp(m_sDir);
				string sFile = Path.Combine(m_sDir, "ImpBib.db");
				Assert.True(app.m_LocalDbUI.CreateLocalFile(LocalFileBase.Type.Bib, sFile, false));
				Assert.True(app.m_LocalDbUI.m_LocalDBBib.Initialize(sFile));
				app.m_RecordManager.InstSymbol = "XYZ";
				byte[] data = app.m_RecordManager.GetExportData(app.m_RecordManager.ConvertRecord(Cdf, 0));
				string sImport = Path.Combine(m_sDir, "in.mrc");
				using (FileStream fs = File.Create(sImport))
				{
					fs.Write(data, 0, data.Length);
					fs.Write(data, 0, data.Length);
				}

				ImportProcess importer = new ImportProcess(app);
				using (FileStream fs = File.OpenRead(sImport))
					Assert.True((bool)typeof(ImportProcess).GetMethod("ImportFile", System.Reflection.BindingFlags.NonPublic
						| System.Reflection.BindingFlags.Instance).Invoke(importer, new object[] { fs, "imported" }));
				Assert.Equal(2, app.m_LocalDbUI.m_LocalDBBib.RecordCount);
				app.m_LocalDbUI.CloseAllLocalDbs();
				app.Dispose();
			});
		}
			// File > Print with "print to a text file" set in Options: the record and its status line go to the file
		[Fact]
		public void Print_RecordToFile()
		{
			OnSta(() =>
			{
				AppDesktop app = NewApp(m_sDir);
				string sOut = Path.Combine(m_sDir, "print.txt");
				CatRecordLib.CatRecord rec = app.m_RecordManager.ConvertRecord(Cdf, 0);
				typeof(AppDesktop).GetMethod("PrintRecord", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
					.Invoke(app, new object[] { rec, false, true, sOut, false, false });
				Assert.Contains("Tides", File.ReadAllText(sOut));
				app.Dispose();
			});
		}

		// File > Print of local list rows with "print to a text file": each record is fetched hidden to be printed
		// (GetItemHideRecord); none is left open in a window of its own
		[Fact]
		public void Print_ListRowToFileOpensNoWindow()
		{
			OnSta(() =>
			{
				AppDesktop app = NewApp(m_sDir);
				string sFile = Path.Combine(m_sDir, "PrintBib.db");
				Assert.True(app.m_LocalDbUI.CreateLocalFile(LocalFileBase.Type.Bib, sFile, false));
				Assert.True(app.m_LocalDbUI.m_LocalDBBib.Initialize(sFile));
				app.m_LocalDbUI.SaveRecord(app.m_RecordManager.ConvertRecord(Cdf, 0), false);
				HitList hits;
				app.m_LocalDbUI.m_LocalDBBib.Search(null, null, null, null, false, out hits);
				CatRecordLib.CatRecord rec;
				int nOpen = app.m_RecordManager.RecordCount;
				Assert.Equal(1, app.m_LocalDbUI.GetItemHideRecord(hits, 1, out rec));
				Assert.Null(rec.editor);
				Assert.Equal(nOpen, app.m_RecordManager.RecordCount);
				app.m_LocalDbUI.CloseAllLocalDbs();
				app.Dispose();
			});
		}

		// File > Print without a text file: the record's page goes to the default printer (the CUPS PDF queue here)
		[Fact]
		public void Print_RecordPage()
		{
			string sMark = new Random().Next(10000000, 99999999).ToString();	// digits only: "ff", "fi", "fl" print as one glyph
			OnSta(() =>
			{
				AppDesktop app = NewApp(m_sDir);
				CatRecordLib.CatRecord rec = app.m_RecordManager.ConvertRecord(Cdf.Replace("Tides /", "Tides " + sMark + " /")
					.Replace("</OLUCRec>", "<v500 i1=\" \" i2=\" \"><sa><d>استن، 1817.</d></sa></v500></OLUCRec>"), 0);
				string sText;
				lock (Connex.Tests.ListLib.ListTests.Printer)
				{
					DateTime dtStart = DateTime.Now.AddSeconds(-1);
					typeof(AppDesktop).GetMethod("PrintRecord", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
						.Invoke(app, new object[] { rec, false, false, null, false, false });
					sText = Connex.Tests.ListLib.ListTests.WaitForPrintout(Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF"), dtStart, sMark);
				}
				Assert.Contains("John Smith.", sText);
				Assert.Contains("\n500 ", sText);	// a row that begins with right-to-left text keeps its tag at the left
				app.Dispose();
			});
		}

		// File > Print Accessions List with "print the accessions list to a file" (Options > Printers > Accessions list
		// options): the record's entry goes through the accessions stylesheet into the file
		[Fact]
		public void Print_AccessionsListToFile()
		{
			OnSta(() =>
			{
				AppDesktop app = NewApp(m_sDir);
				app.m_FinalActions = new FinalActions(app);
				string sOut = Path.Combine(m_sDir, "accessions.txt");
				app.m_Options.AccessionPrintOutputToTextFile = true;
				app.m_Options.AccessionPrintToFileName = sOut;
				app.m_RecordManager.AddRecord(app.m_RecordManager.ConvertRecord(Cdf, 0));
				app.FilePrintAccessionsListMenu_Click(null, EventArgs.Empty);
				Assert.Contains("<td>Tides /</td>", File.ReadAllText(sOut));
				app.m_RecordManager.CloseAllWindows(true, false);
				app.Dispose();
			});
		}
			// Batch > Enter search keys: the keys and the download choices are kept in the local file for the batch and read back
		// when the dialog opens again
		[Fact]
		public void Batch_EnterSearchKeysKeptInTheLocalFile()
		{
			OnSta(() =>
			{
				AppDesktop app = NewApp(m_sDir);
				string sFile = Path.Combine(m_sDir, "BatchBib.db");
				Assert.True(app.m_LocalDbUI.CreateLocalFile(LocalFileBase.Type.Bib, sFile, false));
				Db.BatchSearchInfo info = new Db.BatchSearchInfo();
				info.bOnlineRecordDownload = true;
				info.sMyStatus = "batch";
				info.scSearchKeys.Add("ti:tides");
				info.scSearchKeys.Add("au:smith");
				Assert.True(app.m_LocalDbUI.m_LocalDBBib.SetBatchSearchInfo(sFile, info));

				Db.BatchSearchInfo back;
				Assert.True(app.m_LocalDbUI.m_LocalDBBib.GetBatchSearchInfo(sFile, out back));
				Assert.True(back.bOnlineRecordDownload);
				Assert.Equal("batch", back.sMyStatus);
				Assert.Equal(new[] { "ti:tides", "au:smith" }, new[] { back.scSearchKeys[0], back.scSearchKeys[1] });
				app.Dispose();
			});
		}
		// Batch > Enter Bibliographic Search Keys, a key typed in the Query box and Return: the key is added and no line break
		// is left in the box (under Mono a handled Return still reached the box as a character, so the next key began with it);
		// Return in the empty box adds nothing and puts no line break in it, nor in the Qualifiers and My status boxes
		[Fact]
		public void Batch_EnterSearchKeys_ReturnLeavesNoLineBreak()
		{
			OnSta(() =>
			{
				AppDesktop app = NewApp(m_sDir);
				string sFile = Path.Combine(m_sDir, "KeysBib.db");
				Assert.True(app.m_LocalDbUI.CreateLocalFile(LocalFileBase.Type.Bib, sFile, false));
				app.m_DialogSettings = new DialogSettings(new ProfileSettings(Path.Combine(m_sDir, "Options.xml")));
				typeof(AppDesktop).GetField("m_sAppDataPath", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, m_sDir);
				app.m_LocalFileManager = new LocalFileManagerDlg(app);
				BatchEnterSearchKeysDlg dlg = new BatchEnterSearchKeysDlg(app, LocalFileBase.Type.Bib, sFile);
				dlg.Show();
				System.Reflection.BindingFlags own = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
				Control box = (Control)typeof(BatchEnterSearchKeysDlg).GetField("QueryTextBox", own).GetValue(dlg);
				box.Focus();
				System.Reflection.MethodInfo wndProc = typeof(Control).GetMethod("WndProc", own);
				foreach (string sTyped in new[] { "ti:moby dick", "" })	// the second Return comes to an empty box, with Add off: it does nothing
				{
					box.Text = sTyped;
					wndProc.Invoke(box, new object[] { Message.Create(box.Handle, 0x100, (IntPtr)(int)Keys.Return, IntPtr.Zero) });	// WM_KEYDOWN
					wndProc.Invoke(box, new object[] { Message.Create(box.Handle, 0x102, (IntPtr)'\r', IntPtr.Zero) });	// WM_CHAR
				}
				ListBox list = (ListBox)typeof(BatchEnterSearchKeysDlg).GetField("SearchKeysListBox", own).GetValue(dlg);
				Assert.Equal("ti:moby dick", Assert.Single(list.Items));
				Assert.Equal("", box.Text);
				foreach (string sBox in new[] { "QualifiersTextBox", "MyStatusTextBox" })	// one-line boxes too: a Return adds no line break
				{
					Control one = (Control)typeof(BatchEnterSearchKeysDlg).GetField(sBox, own).GetValue(dlg);
					one.Text = "review";
					wndProc.Invoke(one, new object[] { Message.Create(one.Handle, 0x102, (IntPtr)'\r', IntPtr.Zero) });	// WM_CHAR
					Assert.Equal("review", one.Text);
				}
				dlg.Dispose();	// not Close, which asks whether to save the keys
				app.Dispose();
			});
		}
			// the batch and the Local File Manager tell a file's kind by its name ("<name>.bib.db", "<name>.auth.db"...): the default
		// files the program creates must carry those names (they were "*.cnx", which the batch skipped as an unknown kind)
		[Fact]
		public void DefaultLocalFiles_AreKnownKindsForTheBatch()
		{
			OnSta(() =>
			{
				AppDesktop app = NewApp(m_sDir);
				ResourceManager system = new ResourceManager("Connex.SystemStrings", typeof(AppDesktop).Assembly);
			AppDesktop.m_SystemResourceMgr = system;
				Assert.Equal(LocalFileBase.Type.Bib, app.m_LocalDbUI.GetFileType(system.GetString("AppDefaultBibLocalFile")));
				Assert.Equal(LocalFileBase.Type.AuthCD, app.m_LocalDbUI.GetFileType(system.GetString("AppDefaultAuthCDLocalFile")));
				Assert.EndsWith("." + system.GetString("LocalBibExtension"), system.GetString("AppDefaultBibLocalFile"));
				app.Dispose();
			});
		}
	}
}
