using System;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using System.Threading;
using CatRecordLib;
using Connex;
using ConnexionUISchema;
using DataLib;
using OptionsLib;
using UtilityLib;
using Xunit;

namespace Connex.Tests.HostJobs
{
	// The online jobs through Connex's HostSession as the program calls it, against the host stand-in
	// (stubs/host, started by tests/Host's fixture). Logon and its refused password: tests/ConnexLogic.
	[Collection("OptionsAndRemoting")]
	public partial class HostJobsTests : IClassFixture<Connex.Tests.HostStub.HostStubTests.Server>, IDisposable
	{
		readonly Connex.Tests.HostStub.HostStubTests.Server m_Server;
		readonly string m_sDir = Path.Combine(Path.GetTempPath(), "hostjobs-" + Guid.NewGuid().ToString("N"));

		public HostJobsTests(Connex.Tests.HostStub.HostStubTests.Server server)
		{
			m_Server = server;
			Directory.CreateDirectory(m_sDir);
		}

		public void Dispose()
		{
			Directory.Delete(m_sDir, true);
		}

		void WithSession(Action<AppDesktop, HostSession> body)
		{
			WithSession(m_Server.BaseUri, m_sDir, body);
		}

		// the main window (not shown) with what AppDesktop_Load gives the session: strings, options pointing at the
		// stand-in, the host session, final actions and record manager; logged on as 100-200-300
		internal static void WithSession(string sBaseUri, string sDir, Action<AppDesktop, HostSession> body)
		{
			Exception failure = null;
			Thread t = new Thread(() =>
			{
				try
				{
					string sWebLinks = Path.Combine(sDir, "WebLinks.xml");
					File.WriteAllText(sWebLinks, "<?xml version=\"1.0\" encoding=\"utf-8\"?><UserOptions><section name=\"AccessLinks\">"
						+ "<item key=\"General\" value=\"" + sBaseUri + "\" /></section></UserOptions>");
					LaunchAssociatedApplication.WebLinksPath = sWebLinks;
					string sOptions = Path.Combine(sDir, "Options.xml");
					File.WriteAllText(sOptions, "<?xml version=\"1.0\" encoding=\"utf-8\"?><UserOptions />");
					AppDesktop app = new AppDesktop();
					AppDesktop.m_ci = new CultureInfo("en-US");
					AppDesktop.m_MessageResourceMgr = new ResourceManager("Connex.MessageStrings", typeof(AppDesktop).Assembly);
					AppDesktop.m_SystemResourceMgr = new ResourceManager("Connex.SystemStrings", typeof(AppDesktop).Assembly);
					AppDesktop.m_ProfileSettings = new ProfileSettings(sOptions);
					app.m_Options = new Options(AppDesktop.m_ProfileSettings, AppDesktop.m_SystemResourceMgr, AppDesktop.m_MessageResourceMgr, AppDesktop.m_ci, sDir);
					HostSession session = new HostSession(app, "3.0", "Linux");
					app.m_HostSession = session;
					app.m_FinalActions = new FinalActions(app);
					app.m_RecordManager = new RecordManager(app, app.m_Options);
					// the menu states the final actions ask; their tag list is read beside the (shadow-copied) program
					string sInfo = Path.Combine(Path.GetDirectoryName(typeof(AppDesktop).Assembly.Location), "ConnexInfo.xml");
					if (!File.Exists(sInfo))
						File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConnexInfo.xml"), sInfo);
					typeof(AppDesktop).GetField("m_menuUpdateHandlers", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
						.SetValue(app, new MenuUpdateHandlers(app, app.m_RecordManager, null));
					string sLevel = "ful";
					Assert.True(session.Logon("100-200-300", "secret", ref sLevel, false));
					body(app, session);
					app.Dispose();
				}
				catch (Exception e) { failure = e; }
			});
			t.SetApartmentState(ApartmentState.STA);
			t.Start();
			t.Join();
			if (failure != null)
				throw new Exception("on the STA thread", failure);
		}

		static HostQuery Query(string sCommand)
		{
			HostQuery query = new HostQuery();
			query.InitializeFromCommandLine(sCommand, Db.Type.onlineBibOluc, null);
			return query;
		}

		// search WorldCat by title: two hits come back as a list (not opened here), no single record
		[Fact]
		public void SearchWorldCat_ByTitle_GivesList()
		{
			WithSession((app, session) =>
			{
				CatRecordLib.CatRecord rec; HitList list = null; StringCollection errors = null;
				Assert.Equal(2, session.Search(databaseId.oluc, Query("ti:adventures"), false, false, false, false, out rec, ref list, ref errors));
				Assert.Null(rec);
				Assert.Equal(2, list.Data.Count);
			});
		}

		// Batch > Process Batch cancelled while the first search key's result shows: the key not yet searched stays in the
		// local file for the next batch
		[Fact]
		public void BatchSearches_CancelledAfterTheFirstKey_KeepsTheKeyNotSearched()
		{
			WithSession((app, session) =>
			{
				app.m_LocalDbUI = new LocalDBUI(app);
				app.m_ListManager = new ListManager(app);
				typeof(AppDesktop).GetField("m_sAppExePath", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
					.SetValue(null, AppDomain.CurrentDomain.BaseDirectory);	// the file templates
				string sFile = Path.Combine(m_sDir, "Keys.bib.db");
				Assert.True(app.m_LocalDbUI.CreateLocalFile(LocalFileBase.Type.Bib, sFile, false));
				LocalDBBib localDB = new LocalDBBib(app);
				Assert.Equal(Db.Status.SUCCESS, localDB.m_LocalFile.Open(sFile, false, false));
				Db.BatchSearchInfo info = new Db.BatchSearchInfo();
				info.scSearchKeys.Add("ti:no such title");
				info.scSearchKeys.Add("ti:adventures");
				Assert.Equal(Db.Status.SUCCESS, localDB.m_LocalFile.SetBatchSearchInfo(info));

				BatchProcess batch = new BatchProcess(app);
				BatchProcessStatusDlg status = new BatchProcessStatusDlg(app, batch);
				Assert.NotEqual(IntPtr.Zero, status.Handle);
				status.BeginInvoke((System.Windows.Forms.MethodInvoker)(() => batch.AbortBatch = true));	// the Cancel click
				localDB.m_LocalFile.StartReport(Db.BatchReportType.Search);
				new BatchProcessSearches(app, status, batch, false, null, false, null, false, null, false, null).DoSearches(localDB);

				Db.BatchSearchInfo back;
				Assert.Equal(Db.Status.SUCCESS, localDB.m_LocalFile.GetBatchSearchInfo(out back));
				Assert.Contains("ti:adventures", back.scSearchKeys.Cast<string>());
				localDB.m_LocalFile.Close();
				status.Dispose();
			});
		}

		// search WorldCat by number opens the record itself; locking it (Action > Lock WorldCat Record) locks it at the host
		[Fact]
		public void SearchWorldCat_ByNumber_OpensRecord_Lock()
		{
			WithSession((app, session) =>
			{
				CatRecordLib.CatRecord rec; HitList list = null; StringCollection errors = null;
				Assert.Equal(1, session.Search(databaseId.oluc, Query("#1004"), true, false, false, false, out rec, ref list, ref errors));
				Assert.Equal(1004, rec.GetVELTARIXNumber());

				Assert.Same(rec, app.m_RecordManager.GetActiveRecord());
				Assert.False(rec.Locked);

				Assert.True(app.m_FinalActions.Lock(false));
				Assert.True(app.m_RecordManager.GetActiveRecord().Locked);
			});
		}

		// VELTARIX > Active Lock Information, Search by typed over with text of no index, then Enter: the search runs (on
		// the authorization number) and lists the lock held
		[Fact]
		public void ActiveLocks_TypedSearchBy_EnterListsTheLock()
		{
			// a host of its own: the lock held here would refuse the other tests' lock of 1004
			using (Connex.Tests.HostStub.HostStubTests.Server server = new Connex.Tests.HostStub.HostStubTests.Server())
			WithSession(server.BaseUri, m_sDir, (app, session) =>
			{
				CatRecordLib.CatRecord rec; HitList list = null; StringCollection errors = null;
				Assert.Equal(1, session.Search(databaseId.oluc, Query("#1004"), true, false, false, false, out rec, ref list, ref errors));
				Assert.True(app.m_FinalActions.Lock(false));
				using (ActiveLockInformationDlg dlg = new ActiveLockInformationDlg(app))
				{
					dlg.Show();
					System.Reflection.BindingFlags nonPublic = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
					System.Windows.Forms.ComboBox index = (System.Windows.Forms.ComboBox)typeof(ActiveLockInformationDlg).GetField("IndexComboBox", nonPublic).GetValue(dlg);
					System.Reflection.MethodInfo wndProc = typeof(System.Windows.Forms.Control).GetMethod("WndProc", nonPublic);
					foreach (char c in "ABC")	// typed as WM_CHAR, over the selected "Institution Symbol"
						wndProc.Invoke(index, new object[] { System.Windows.Forms.Message.Create(index.Handle, 0x102, (IntPtr)c, IntPtr.Zero) });
					wndProc.Invoke(index, new object[] { System.Windows.Forms.Message.Create(index.Handle, 0x100, (IntPtr)System.Windows.Forms.Keys.Enter, IntPtr.Zero) });
					Assert.Single(((System.Windows.Forms.ListView)typeof(ActiveLockInformationDlg).GetField("listView1", nonPublic).GetValue(dlg)).Items);
				}
			});
		}
	}
}
