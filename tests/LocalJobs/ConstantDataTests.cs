using System.IO;
using CatRecordLib;
using Connex;
using DataLib;
using UtilityLib;
using Xunit;

namespace Connex.Tests.LocalJobs
{
	// Local constant data as the menus run it (Cataloging > Create > Constant Data, Action > Save Record To Local File).
	public partial class MoreLocalJobsTests
	{
		// A new constant data record edited in its window and saved to the local file: the saved copy now behind the
		// window holds no unsaved edits (closing the window asked "Save record to a file instead of the database" again)
		[Fact]
		public void SavedToLocalFile_WindowNoLongerModified()
		{
			LocalFileTests.OnSta(() =>
			{
				AppDesktop app = LocalFileTests.NewApp(m_sDir);
				string sFile = Path.Combine(m_sDir, "MyBibCD.bibcd.db");
				Assert.True(app.m_LocalDbUI.CreateLocalFile(LocalFileBase.Type.BibCD, sFile, false));
				Assert.True(app.m_LocalDbUI.m_LocalDBBibCD.Initialize(sFile));

				BibCDRecord cd = app.m_RecordManager.CreateBibCDRecord(Utility.RecordMediaType.Books);
				cd.CDName = "Gift note";
				app.m_RecordManager.AddRecord(cd);
				cd.editor.Modified = true;
				Assert.True(app.m_LocalDbUI.SaveRecord(cd, false) > 0);

				CatRecordLib.CatRecord shown = app.m_RecordManager.GetActiveRecord();
				Assert.True(shown.IsSavedLocally());
				Assert.False(shown.IsModified());
				app.m_LocalDbUI.CloseAllLocalDbs();
				app.Dispose();
			});
		}

		// Cataloging > Create > Constant Data, then Action > Save Record To Local File: a record never saved online is saved
		// with no online Save Record Prompt (its OK asked the host to delete record 0; here the prompt is cancelled)
		[Fact]
		public void NewConstantData_SavedLocallyWithoutTheOnlinePrompt()
		{
			LocalFileTests.OnSta(() =>
			{
				AppDesktop app = LocalFileTests.NewApp(m_sDir);
				app.m_HostSession = new HostSession(app, "3.0", "Linux");
				app.m_FinalActions = new FinalActions(app);
				string sFile = Path.Combine(m_sDir, "NewBibCD.bibcd.db");
				Assert.True(app.m_LocalDbUI.CreateLocalFile(LocalFileBase.Type.BibCD, sFile, false));
				Assert.True(app.m_LocalDbUI.m_LocalDBBibCD.Initialize(sFile));

				BibCDRecord cd = app.m_RecordManager.CreateBibCDRecord(Utility.RecordMediaType.Books);
				cd.CDName = "Gift note";
				bool bPrompted = false;
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
				timer.Tick += (s, e) =>
				{
					foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms)
						if (f is SaveRecordPromptDlg) { bPrompted = true; f.Close(); break; }
				};
				timer.Start();
				int nIndex = app.m_FinalActions.SaveToLocalFile(cd, true);
				timer.Stop();
				Assert.False(bPrompted);
				Assert.True(nIndex > 0);
				app.m_LocalDbUI.CloseAllLocalDbs();
				app.Dispose();
			});
		}

		// Cataloging > Create > Constant Data, close its window saving to the local file, Cancel in the Constant Data Name
		// prompt: the window stays open with its record (the record was dropped, so the menus found none in the window and
		// closing it again threw and closed it unsaved)
		[Fact]
		public void CloseWindow_LocalSaveCanceled_WindowKeepsItsRecord()
		{
			LocalFileTests.OnSta(() =>
			{
				AppDesktop app = LocalFileTests.NewApp(m_sDir);
				app.m_FinalActions = new FinalActions(app);
				AppDesktop.m_ProfileSettings = new ProfileSettings(Path.Combine(m_sDir, "Options.xml"));
				string sFile = Path.Combine(m_sDir, "CloseBibCD.bibcd.db");
				Assert.True(app.m_LocalDbUI.CreateLocalFile(LocalFileBase.Type.BibCD, sFile, false));
				Assert.True(app.m_LocalDbUI.m_LocalDBBibCD.Initialize(sFile));
				BibCDRecord cd = app.m_RecordManager.CreateBibCDRecord(Utility.RecordMediaType.Books);
				app.m_RecordManager.AddRecord(cd);
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
				timer.Tick += (s, e) =>
				{
					foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms)
						if (f is ConstantDataPromptForNameDlg) { f.Close(); break; }
				};
				timer.Start();
				MacroEventLib.ClosingEventArgs ce = new MacroEventLib.ClosingEventArgs(System.Windows.Forms.FormWindowState.Normal,
					new System.Drawing.Size(600, 400), new System.Drawing.Point(0, 0), false) { SaveRecord = true, SaveLocal = true, RecordClosing = true };
				app.ChildWindowClosingHandler(cd.editor, ref ce);
				timer.Stop();
				Assert.True(cd.editor.CancelClose);
				Assert.Same(cd, app.m_RecordManager.GetActiveRecord(cd.editor));
				app.m_LocalDbUI.CloseAllLocalDbs();
				app.Dispose();
			});
		}
	}
}
