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
	// After a host action the record the host sends back takes the place of the open one (RecordManager.ReplaceActiveRecord):
	// its window must show that record's fields, not go empty.
	[Collection("OptionsAndRemoting")]
	public class ReplaceRecordTests : IClassFixture<Connex.Tests.HostStub.HostStubTests.Server>, IDisposable
	{
		readonly Connex.Tests.HostStub.HostStubTests.Server m_Server;
		readonly string m_sDir = Path.Combine(Path.GetTempPath(), "replacerecord-" + Guid.NewGuid().ToString("N"));

		public ReplaceRecordTests(Connex.Tests.HostStub.HostStubTests.Server server)
		{
			m_Server = server;
			Directory.CreateDirectory(m_sDir);
		}

		public void Dispose()
		{
			Directory.Delete(m_sDir, true);
		}

		// the variable-field tags the record window shows
		static string EditorTags(CatRecordLib.CatRecord rec)
		{
			return string.Join(" ", rec.editor.GetVarFields(false).Cast<string>().Select(s => s.Substring(2, 3)));
		}

		// Action > Lock WorldCat Record: the window shows the locked record (plus the call-number field the lock adds);
		// Holdings > Delete Holdings then: the window shows the record the host sent back (the added field gone)
		[Fact]
		public void LockThenDeleteHoldings_WindowShowsTheReturnedRecord()
		{
			Exception failure = null;
			Thread t = new Thread(() =>
			{
				try
				{
					string sWebLinks = Path.Combine(m_sDir, "WebLinks.xml");
					File.WriteAllText(sWebLinks, "<?xml version=\"1.0\" encoding=\"utf-8\"?><UserOptions><section name=\"AccessLinks\">"
						+ "<item key=\"General\" value=\"" + m_Server.BaseUri + "\" /></section></UserOptions>");
					LaunchAssociatedApplication.WebLinksPath = sWebLinks;
					string sOptions = Path.Combine(m_sDir, "Options.xml");
					File.WriteAllText(sOptions, "<?xml version=\"1.0\" encoding=\"utf-8\"?><UserOptions />");
					AppDesktop app = new AppDesktop();
					AppDesktop.m_ci = new CultureInfo("en-US");
					AppDesktop.m_MessageResourceMgr = new ResourceManager("Connex.MessageStrings", typeof(AppDesktop).Assembly);
					AppDesktop.m_SystemResourceMgr = new ResourceManager("Connex.SystemStrings", typeof(AppDesktop).Assembly);
					AppDesktop.m_ProfileSettings = new ProfileSettings(sOptions);
					app.m_Options = new Options(AppDesktop.m_ProfileSettings, AppDesktop.m_SystemResourceMgr, AppDesktop.m_MessageResourceMgr, AppDesktop.m_ci, m_sDir);
					HostSession session = new HostSession(app, "3.0", "Linux");
					app.m_HostSession = session;
					app.m_FinalActions = new FinalActions(app);
					app.m_RecordManager = new RecordManager(app, app.m_Options);
					string sInfo = Path.Combine(Path.GetDirectoryName(typeof(AppDesktop).Assembly.Location), "ConnexInfo.xml");
					if (!File.Exists(sInfo))
						File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConnexInfo.xml"), sInfo);
					typeof(AppDesktop).GetField("m_menuUpdateHandlers", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
						.SetValue(app, new MenuUpdateHandlers(app, app.m_RecordManager, null));
					string sLevel = "ful";
					Assert.True(session.Logon("100-200-300", "secret", ref sLevel, false));

					HostQuery query = new HostQuery();
					query.InitializeFromCommandLine("#1001", Db.Type.onlineBibOluc, null);
					CatRecordLib.CatRecord rec; HitList list = null; StringCollection errors = null;
					Assert.Equal(1, session.Search(databaseId.oluc, query, true, false, false, false, out rec, ref list, ref errors));
					Assert.Equal("020 100 245 260 650", EditorTags(rec));

					Assert.True(app.m_FinalActions.Lock(false));
					rec = app.m_RecordManager.GetActiveRecord();
					Assert.True(rec.Locked);
					Assert.Equal("020 092 100 245 260 650", EditorTags(rec));

					StringCollection validation;
					Assert.True(session.DeleteHoldings(ref rec, false, out validation));
					Assert.Same(rec, app.m_RecordManager.GetActiveRecord());
					Assert.Equal("020 100 245 260 650", EditorTags(rec));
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
	}
}
