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
				app.m_RecordManager.AddRecord(cd, true);
				cd.editor.Modified = true;
				Assert.True(app.m_LocalDbUI.SaveRecord(cd, false) > 0);

				CatRecordLib.CatRecord shown = app.m_RecordManager.GetActiveRecord();
				Assert.True(shown.IsSavedLocally());
				Assert.False(shown.IsModified());
				app.m_LocalDbUI.CloseAllLocalDbs();
				app.Dispose();
			});
		}
	}
}
