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
using Remoting;
using UtilityLib;
using Xunit;

namespace Connex.Tests.DigitalContent
{
	// Action > Attach Digital Content, then Replace Record (AppDesktop.StartUploadOnAction): the open WorldCat record's files
	// go to the upload server (WebDAV stand-in) in a folder of their own, named with the record and the logged-on institution.
	[Collection("OptionsAndRemoting")]
	public class AttachUploadTests : IClassFixture<Connex.Tests.HostStub.HostStubTests.Server>, IClassFixture<Connex.Tests.Remoting.RemotingServers>
	{
		readonly Connex.Tests.HostStub.HostStubTests.Server m_Host;
		readonly Connex.Tests.Remoting.RemotingServers m_Services;

		public AttachUploadTests(Connex.Tests.HostStub.HostStubTests.Server host, Connex.Tests.Remoting.RemotingServers services)
		{
			m_Host = host;
			m_Services = services;
		}

		[Fact]
		public void ReplaceUploadsTheAttachedFileOfTheOpenRecord()
		{
			string sDir = Path.Combine(m_Services.m_sStore, "app");
			Directory.CreateDirectory(sDir);
			Exception failure = null;
			Thread t = new Thread(() =>
			{
				try
				{
					string sWebLinks = Path.Combine(sDir, "WebLinks.xml");
					File.WriteAllText(sWebLinks, "<?xml version=\"1.0\" encoding=\"utf-8\"?><UserOptions><section name=\"AccessLinks\">"
						+ "<item key=\"General\" value=\"" + m_Host.BaseUri + "\" /></section></UserOptions>");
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
					app.m_RecordManager = new CatRecordLib.RecordManager(app, app.m_Options);
					RemotingMgr.ServicesDirectory dir = new RemotingMgr.ServicesDirectory();
					dir.sUploadServiceURL = "http://127.0.0.1:" + m_Services.DavPort + "/dav";
					app.m_RemotingMgr = new RemotingMgr(app, "Connex", dir, (sender, e) => { });
					string sLevel = "ful";
					Assert.True(session.Logon("100-200-300", "secret", ref sLevel, false));
					app.m_RecordManager.InstSymbol = app.m_UserInfo.InstCode;

					HostQuery query = new HostQuery();
					query.InitializeFromCommandLine("#1001", Db.Type.onlineBibOluc, null);
					CatRecordLib.CatRecord rec; HitList list = null; StringCollection errors = null;
					Assert.Equal(1, session.Search(databaseId.oluc, query, true, false, false, false, out rec, ref list, ref errors));
					string sFile = Path.Combine(sDir, "scan.txt");
					File.WriteAllText(sFile, "page one");
					Db.UploadContentInfo info = new Db.UploadContentInfo();
					info.sFilePath = sFile;
					info.sCollectionServer = "http://127.0.0.1:8081/contentdm/server";
					info.sCollectionAlias = "/maps";
					info.sCollection = "Historic Maps";
					rec.UploadInfo = new[] { info };

					object started = typeof(AppDesktop).GetMethod("StartUploadOnAction", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
						.Invoke(app, new object[] { "ActionReplaceRecordMenu", app.m_FinalActions });
					Assert.True((bool)started);
					string[] uploaded = Directory.GetFiles(Path.Combine(m_Services.m_sStore, "dav", "files"), "FileInfoXMLContainer.xml", SearchOption.AllDirectories);
					string sInfo = File.ReadAllText(Assert.Single(uploaded));
					Assert.Contains("<VELTARIXRecord>1001</VELTARIXRecord>", sInfo);
					Assert.Contains("<VELTARIXSymbol>XYZ</VELTARIXSymbol>", sInfo);
					Assert.Equal("page one", File.ReadAllText(Path.Combine(Path.GetDirectoryName(uploaded[0]), "scan.txt")));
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
