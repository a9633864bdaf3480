using System;
using System.IO;
using CatRecordLib;
using Connex;
using DataLib;
using UtilityLib;
using Xunit;

namespace Connex.Tests.LocalJobs
{
	// More local jobs as the menus call them (Action > Copy Record / Move Record, the status bar a record fills),
	// through the program's own classes.
	public partial class MoreLocalJobsTests : IDisposable
	{
		readonly string m_sDir = Path.Combine(Path.GetTempPath(), "morelocaljobs-" + Guid.NewGuid().ToString("N"));

		public MoreLocalJobsTests()
		{
			Directory.CreateDirectory(m_sDir);
		}

		public void Dispose()
		{
			Directory.Delete(m_sDir, true);
		}

		// Action > Copy Record, then Move Record, of the record open in its window, into a second local save file
		// (LocalDBUI.CopyMoveRecords with the file the copy/move dialog gives)
		[Fact]
		public void CopyThenMoveRecordIntoAnotherLocalFile()
		{
			LocalFileTests.OnSta(() =>
			{
				AppDesktop app = LocalFileTests.NewApp(m_sDir);
				string sFrom = Path.Combine(m_sDir, "From.bib.db"), sTo = Path.Combine(m_sDir, "To.bib.db");
				Assert.True(app.m_LocalDbUI.CreateLocalFile(LocalFileBase.Type.Bib, sFrom, false));
				Assert.True(app.m_LocalDbUI.CreateLocalFile(LocalFileBase.Type.Bib, sTo, false));
				Assert.True(app.m_LocalDbUI.m_LocalDBBib.Initialize(sFrom));

				CatRecordLib.CatRecord rec = app.m_RecordManager.ConvertRecord(LocalFileTests.Cdf, 0);
				app.m_RecordManager.AddRecord(rec);
				Assert.True(app.m_LocalDbUI.SaveRecord(rec, false) > 0);

				Assert.True(app.m_LocalDbUI.CopyMoveRecords(true, sTo, false));
				Assert.True(app.m_LocalDbUI.CopyMoveRecords(false, sTo, false));
				Assert.Equal(0, app.m_LocalDbUI.m_LocalDBBib.RecordCount);
				LocalDBBib to = new LocalDBBib(app);
				Assert.True(to.Initialize(sTo));
				Assert.Equal(2, to.RecordCount);
				app.m_LocalDbUI.CloseAllLocalDbs();
				app.Dispose();
			});
		}

		// Action > Copy Record of list rows, one of them open in its window: that row's GetItem (the list locks the rows it
		// hands out) says the record is open in a window, as the local list answers LOCKERROR for it
		[Fact]
		public void GetItemOfARecordOpenInItsWindowSaysSo()
		{
			LocalFileTests.OnSta(() =>
			{
				AppDesktop app = LocalFileTests.NewApp(m_sDir);
				string sFile = Path.Combine(m_sDir, "Open.bib.db");
				Assert.True(app.m_LocalDbUI.CreateLocalFile(LocalFileBase.Type.Bib, sFile, false));
				Assert.True(app.m_LocalDbUI.m_LocalDBBib.Initialize(sFile));
				Assert.True(app.m_LocalDbUI.SaveRecord(app.m_RecordManager.ConvertRecord(LocalFileTests.Cdf, 0), false) > 0);
				HitList hits;
				Assert.Equal(1, app.m_LocalDbUI.m_LocalDBBib.Search(null, null, null, null, false, out hits));
				CatRecordLib.CatRecord open, again;
				Assert.Equal(1, app.m_LocalDbUI.GetItem(hits, 1, false, out open));
				app.m_RecordManager.AddRecord(open);

				string sMsg;
				Assert.Equal(0, app.m_LocalDbUI.GetItem(hits, 1, out sMsg, out again));
				Assert.Equal("The record is already open in a window.", sMsg);
				app.m_LocalDbUI.CloseAllLocalDbs();
				app.Dispose();
			});
		}

		// Batch > View Reports > Bibliographic Search Report of a file the batch has not searched: the report window
		// opens with its title and says there is nothing to report
		[Fact]
		public void BatchSearchReportOpensInItsWindow()
		{
			LocalFileTests.OnSta(() =>
			{
				AppDesktop app = LocalFileTests.NewApp(m_sDir);
				app.IsMdiContainer = true;
				string sFile = Path.Combine(m_sDir, "Batch.bib.db");
				Assert.True(app.m_LocalDbUI.CreateLocalFile(LocalFileBase.Type.Bib, sFile, false));
				new BatchReport(app, Db.BatchReportType.Search, sFile).Display();
				System.Windows.Forms.Form view = app.MdiChildren[0];
				Assert.Equal("Search Report (" + sFile + ")", view.Text);
				Assert.Contains("There are no searches to report.", (string)typeof(global::UtilityLib.BrowserView).GetField("m_sHTML",
					System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(view));
				app.Dispose();
			});
		}

		// the status bar panes join their label and value ("Source: Workform", not "status sourcestatus source workform")
		[Fact]
		public void StatusBarLabelsTheSourceAndInstitution()
		{
			LocalFileTests.OnSta(() =>
			{
				AppDesktop app = LocalFileTests.NewApp(m_sDir);
				app.AppStatusBar.Source = Utility.SourceStatus.eWorkform;
				app.AppStatusBar.InstitutionCode = "XYZ";
				Assert.Equal("Source: Workform", app.StatusSource.Text);
				Assert.Equal("Inst: XYZ", app.StatusInstCode.Text);
				app.Dispose();
			});
		}

		// typing into a field of a record window puts Edited on the status bar at once, before anything reads the window back
		[Fact]
		public void TypingIntoAFieldShowsEdited()
		{
			LocalFileTests.OnSta(() =>
			{
				AppDesktop app = LocalFileTests.NewApp(m_sDir);
				app.m_RecordManager.WindowActivateEvent = app.WindowActivationHandler;	// as InitRecordManager joins them
				CatRecordLib.CatRecord rec = app.m_RecordManager.ConvertRecord(LocalFileTests.Cdf, 0);
				app.m_RecordManager.AddRecord(rec);
				Assert.Equal("", app.StatusEdited.Text);
				((System.Windows.Forms.RichTextBox)rec.editor.GetVarControl(global::TemplateEditor.RecordEditor.MarcColumn.Field, 0)).AppendText(" x");
				Assert.Equal("Edited", app.StatusEdited.Text);
				app.Dispose();
			});
		}
	}
}
