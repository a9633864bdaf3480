using System;
using System.Collections.Specialized;
using System.IO;
using Connex;
using ConnexionUISchema;
using DataLib;
using Remoting;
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
			Connex.Tests.HostJobs.HostJobsTests.WithSession(m_Host.BaseUri, sDir, (app, session) =>
			{
				RemotingMgr.ServicesDirectory dir = new RemotingMgr.ServicesDirectory();
				dir.sUploadServiceURL = "http://127.0.0.1:" + m_Services.DavPort + "/dav";
				app.m_RemotingMgr = new RemotingMgr(app, "Connex", dir, (sender, e) => { });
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
			});
		}
	}
}
