using System;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Threading;
using Connex;
using ConnexionUISchema;
using DataLib;
using OptionsLib;
using UtilityLib;
using Xunit;

namespace Connex.Tests.HostJobs
{
	// WorldCat lists of more than one page (the store's 105 "Lectures on birds" records; the client pages by 100) and the
	// online save file, through 004's HostSession against the host stand-in (started by tests/Host's fixture).
	[Collection("OptionsAndRemoting")]
	public class ListPagingTests : IClassFixture<Connex.Tests.HostStub.HostStubTests.Server>
	{
		readonly Connex.Tests.HostStub.HostStubTests.Server m_Server;

		public ListPagingTests(Connex.Tests.HostStub.HostStubTests.Server server) { m_Server = server; }

		// the main window (not shown) with its strings, options pointing at the stand-in, host session and record manager;
		// logged on as 100-200-300
		void WithSession(Action<AppDesktop, HostSession> body)
		{
			string sDir = Path.Combine(Path.GetTempPath(), "listpaging-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(sDir);
			Exception failure = null;
			Thread t = new Thread(() =>
			{
				try
				{
					string sWebLinks = Path.Combine(sDir, "WebLinks.xml");
					File.WriteAllText(sWebLinks, "<?xml version=\"1.0\" encoding=\"utf-8\"?><UserOptions><section name=\"AccessLinks\">"
						+ "<item key=\"General\" value=\"" + m_Server.BaseUri + "\" /></section></UserOptions>");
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
					app.m_RecordManager = new CatRecordLib.RecordManager(app, app.m_Options);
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
			Directory.Delete(sDir, true);
			if (failure != null)
				throw new Exception("on the STA thread", failure);
		}

		static HostQuery Query(string sCommand, Db.Type db)
		{
			HostQuery query = new HostQuery();
			query.InitializeFromCommandLine(sCommand, db, null);
			return query;
		}

		// View > Navigate Records And Lists > Next / Previous 100 Records: HostSession.BrowseNext over the list
		[Fact]
		public void SearchWorldCat_ListOfTwoPages_NextAndPrevious()
		{
			WithSession((app, session) =>
			{
				CatRecordLib.CatRecord rec; HitList list = null; StringCollection errors = null;
				Assert.Equal(105, session.Search(databaseId.oluc, Query("ti:birds", Db.Type.onlineBibOluc), false, false, false, false, out rec, ref list, ref errors));
				Assert.Equal(100, list.Data.Count);

				HitList next = null;
				Assert.True(session.BrowseNext(list, false, false, false, ref next));
				Assert.Equal(5, next.Data.Count);
				Assert.Equal("101", ((OLUCBriefTruncListEntry)next.Data[0]).RelativeRecNumber);
				Assert.Equal(105, next.DataSetSize);

				HitList back = null;
				Assert.True(session.BrowseNext(next, true, false, false, ref back));
				Assert.Equal("1", ((OLUCBriefTruncListEntry)back.Data[0]).RelativeRecNumber);
			});
		}

		// Cataloging > Search > Online Save File, "sn:1": the record opens with its save-file number (the window title's
		// "Save File n"), read from the record's Admin/SaveFile/Slot
		[Fact]
		public void SearchOnlineSaveFile_RecordKeepsItsSaveFileNumber()
		{
			WithSession((app, session) =>
			{
				HostQuery query = new HostQuery();
				query.InitializeCommand("sn:1", Db.Type.onlineBibSave);
				CatRecordLib.CatRecord rec; HitList list = null; StringCollection errors = null;
				Assert.Equal(1, session.Search(databaseId.corc3Save, query, false, false, false, false, out rec, ref list, ref errors));
				Assert.Equal(1, rec.SavefileNumber);
			});
		}
	}
}
