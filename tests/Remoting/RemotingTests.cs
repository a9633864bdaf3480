using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using global::OptionsLib;
using global::Remoting;
using global::Remoting.WebReference;
using UtilityLib;
using Xunit;
using ECS = global::Remoting.ECSCataloging;

namespace Connex.Tests.Remoting
{
	// The servers the Remoting jobs talk to: stubs/services (extraction, crosswalk, ECS, CONTENTdm, pages)
	// and stubs/webdav (the upload server), started on 127.0.0.1 for the test class and stopped after it.
	public class RemotingServers : IDisposable
	{
		// free ports, so that runs side by side do not meet
		internal readonly int Port = FreePort(), DavPort = FreePort();
		internal readonly string m_sStore = Path.Combine(Path.GetTempPath(), "remoting-test-" + Guid.NewGuid().ToString("N"));
		readonly Process m_Services;
		readonly string m_sWebDav;

		public RemotingServers()
		{
			string sDir = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(sDir, "stubs", "services", "services.py")))
				sDir = Path.GetDirectoryName(sDir.TrimEnd('/'));
			m_Services = Start("python3", Path.Combine(sDir, "stubs", "services", "services.py") + "\" --port " + Port + " --store \"" + Path.Combine(m_sStore, "ecs"), Port);
			m_sWebDav = Path.Combine(sDir, "stubs", "webdav", "run.sh");
			Start("bash", m_sWebDav + "\" start " + DavPort + " \"" + Path.Combine(m_sStore, "dav"), DavPort).WaitForExit();
		}

		static int FreePort()
		{
			TcpListener l = new TcpListener(System.Net.IPAddress.Loopback, 0);
			l.Start();
			int nPort = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return nPort;
		}

		static Process Start(string sProgram, string sArgs, int nPort)
		{
			Process p = Process.Start(new ProcessStartInfo(sProgram, "\"" + sArgs + "\"") { UseShellExecute = false });
			for (int i = 0; i < 100; i++)
			{
				try { using (new TcpClient("127.0.0.1", nPort)) break; }
				catch (SocketException) { System.Threading.Thread.Sleep(100); }
			}
			return p;
		}

		public void Dispose()
		{
			m_Services.Kill();
			m_Services.WaitForExit();
			Process.Start("bash", "\"" + m_sWebDav + "\" stop \"" + Path.Combine(m_sStore, "dav") + "\"").WaitForExit();
			Directory.Delete(m_sStore, true);
		}
	}

	// The Remoting jobs as AppDesktop calls them (RemotingMgr.StartService), against the stand-ins.
	[Collection("OptionsAndRemoting")]
	public class RemotingTests : IClassFixture<RemotingServers>
	{
		const string Autho = "100000001", Password = "remote1";
		readonly string Base;
		readonly RemotingServers m_Servers;
		readonly List<RemoteRequestCompleteEventArgs> m_Done = new List<RemoteRequestCompleteEventArgs>();
		readonly RemotingMgr m_Mgr;

		public RemotingTests(RemotingServers servers)
		{
			m_Servers = servers;
			Base = "http://127.0.0.1:" + servers.Port + "/";
			RemotingMgr.ServicesDirectory dir = new RemotingMgr.ServicesDirectory();
			dir.sExtractionServiceURL = Base + "extractor";
			dir.sCrosswalkServiceURL = Base + "crosswalk";
			dir.sCONTENTdmServiceURL = Base + "contentdm/";
			dir.sECSCatalogingServiceURL = Base + "ecs/";
			dir.sUploadServiceURL = "http://127.0.0.1:" + servers.DavPort + "/dav";
			m_Mgr = new RemotingMgr(null, "Connex", dir, (sender, e) => m_Done.Add(e));
		}

		// a silent run ends on the worker; its completion comes through the window message loop
		RemoteResponse WaitForCompletion()
		{
			for (int i = 0; i < 200 && m_Done.Count == 0; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
			return Assert.Single(m_Done).Response;
		}

		static T Credentials<T>(T o) where T : RemotingOptions
		{
			o.bSilent = true;
			o.sUserID = Autho;
			o.sPassword = Password;
			return o;
		}

		[Fact]
		public void ExtractMetadataFromAPage()
		{
			ExtractionOptions o = Credentials(new ExtractionOptions());
			o.sSource = Base + "pages/sample.html";
			o.nMaxFileSize = 1000;
			Assert.True(m_Mgr.StartService(RemotingMgr.Service.ExtractSingle, o));

			RemoteResponse r = WaitForCompletion();
			Assert.Equal(RemoteResponse.Status.SUCCESS, r.status);
			RemoteMetadataItem[] items = r.extractionResponse.webResponse[0].extractedMetadata;
			Assert.Contains(items, i => i.source == "html.title" && i.value == "Rivers of the Northern Plains");
			Assert.Contains(items, i => i.category == RemoteCategory.LANGUAGE && i.value == "en");
			Assert.Contains(r.extractionResponse.webResponse[0].createdMetadata, i => i.category == RemoteCategory.IDENTIFIER && i.value == o.sSource);
		}

		// a wrong password: the service's refusal reaches the user as the HTTP status and its description
		[Fact]
		public void ExtractMetadataWithAWrongPassword()
		{
			ExtractionOptions o = Credentials(new ExtractionOptions());
			o.sPassword = "wrong";
			o.sSource = Base + "pages/sample.html";
			o.nMaxFileSize = 1000;
			// the service's file types are asked for first (once per process)
			typeof(RemotingMgr).Assembly.GetType("Remoting.ExtractSingle").GetField("m_ExtractionFileTypes").SetValue(null, null);
			Assert.False(m_Mgr.StartService(RemotingMgr.Service.ExtractSingle, o));
			Assert.Equal("The request failed with HTTP status 401: Unauthorized.", o.response.sError);
		}

		[Fact]
		public void CrosswalkAnImportedRecordToTheInternalFormat()
		{
			// as ImportProcess calls AppDesktop.CrosswalkRecord: from the named import format to the default one
			LaunchAssociatedApplication.AppConnexPath = AppDomain.CurrentDomain.BaseDirectory;
			Options options = new Options(new ProfileSettings(Path.Combine(m_Servers.m_sStore, "Options.xml")), new Connex.Tests.OptionsLib.KeyNameStrings(), new Connex.Tests.OptionsLib.KeyNameStrings(), CultureInfo.InvariantCulture, "");
			CrosswalkOptions o = Credentials(new CrosswalkOptions());
			o.sourceFormat = options.GetOutputFormat("MARCXML", false, true);
			o.targetFormat = options.GetDefaultFormat();
			o.record = Encoding.UTF8.GetBytes("<record xmlns=\"http://www.loc.gov/MARC21/slim\"><leader>00000nam a2200000 a 4500</leader>"
				+ "<datafield tag=\"245\" ind1=\"1\" ind2=\"0\"><subfield code=\"a\">Lakes and ponds /</subfield><subfield code=\"c\">Ann Lee.</subfield></datafield></record>");
			Assert.True(m_Mgr.StartService(RemotingMgr.Service.CrosswalkSingle, o));

			XmlDocument doc = new XmlDocument();
			doc.LoadXml(Encoding.UTF8.GetString((byte[])o.response.crosswalkResponse.records[0]));
			XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
			ns.AddNamespace("b", "http://cweb.veltarix.org/CDF/Bib/Schema.xsd");
			Assert.Equal("OLUCRec", doc.DocumentElement.LocalName);
			// a record without a control number comes back as a new record
			Assert.Equal("NEW", doc.SelectSingleNode("/b:OLUCRec/b:c001", ns).InnerText);
			Assert.Equal("Lakes and ponds /", doc.SelectSingleNode("/b:OLUCRec/b:v245[@i1='1'][@i2='0']/b:sa/b:d", ns).InnerText);
		}

		[Fact]
		public void ListTheCONTENTdmCollections()
		{
			RemotingOptions o = Credentials(new RemotingOptions());
			Assert.True(m_Mgr.StartService(RemotingMgr.Service.CONTENTdm, o));
			CONTENTdmCollections c = o.response.CONTENTdmResponse;
			Assert.Equal(Base + "contentdm/server", c.sServerURL);
			Assert.Equal(new[] { "/maps", "/photos" }, c.collections.Select(x => x.sAlias));
			Assert.Equal("Historic Maps", c.collections[0].sName);

			// a wrong password gets no collections
			RemotingOptions refused = Credentials(new RemotingOptions());
			refused.sPassword = "wrong";
			Assert.False(m_Mgr.StartService(RemotingMgr.Service.CONTENTdm, refused));
			Assert.Equal(RemoteResponse.Status.SYSTEMERROR, refused.Status);
		}

		[Fact]
		public void IngestAnOrderAndReturnTheRecords()
		{
			ECSCatalogingOptions ingest = Credentials(new ECSCatalogingOptions());
			ingest.eType = ECSCatalogingOptions.ECSRequestType.eGetByOrderId;
			ingest.sOrderId = "PO1001";
			Assert.True(m_Mgr.StartService(RemotingMgr.Service.ECSCataloging, ingest));
			ECS.bibRecordType[] records = ingest.response.ecsCatalogingResponse.ingestRecordsResponse;
			Assert.Equal(2, records.Length);
			string sRecord = Encoding.UTF8.GetString((byte[])records[0].bibRecord);
			Assert.Contains("Prairie grasses /", sRecord);

			ECSCatalogingOptions giveBack = Credentials(new ECSCatalogingOptions());
			giveBack.eType = ECSCatalogingOptions.ECSRequestType.eReturnRecords;
			giveBack.returnRecs = new ECS.bibRecordListType();
			ECS.bibRecordType edited = new ECS.bibRecordType();
			edited.bibRecord = Encoding.UTF8.GetBytes(sRecord.Replace("Prairie grasses /", "Prairie Grasses /"));
			edited.userId = "tester";
			giveBack.returnRecs.record = new[] { edited };
			Assert.True(m_Mgr.StartService(RemotingMgr.Service.ECSCataloging, giveBack));
			Assert.Equal("success", giveBack.response.ecsCatalogingResponse.returnRecordsResponse);

			// the service keeps what came back
			ECSCatalogingOptions again = Credentials(new ECSCatalogingOptions());
			again.eType = ECSCatalogingOptions.ECSRequestType.eGetByItemIds;
			again.saItemIds = new[] { "ecs0001" };
			Assert.True(m_Mgr.StartService(RemotingMgr.Service.ECSCataloging, again));
			Assert.Contains("Prairie Grasses /", Encoding.UTF8.GetString((byte[])again.response.ecsCatalogingResponse.ingestRecordsResponse[0].bibRecord));
		}

		[Fact]
		public void UploadAFileForARecord()
		{
			string sFile = Path.Combine(m_Servers.m_sStore, "scan.txt");
			File.WriteAllText(sFile, "page one");
			UploadOptions o = Credentials(new UploadOptions());
			o.sInstSymbol = "TSTA";
			o.sVELTARIXNumber = "123456789";
			o.sRecordTitle = "Rivers of the Northern Plains";
			DataLib.Db.UploadContentInfo info = new DataLib.Db.UploadContentInfo();
			info.sFilePath = sFile;
			info.sCollectionServer = "http://127.0.0.1:8081/contentdm/server";
			info.sCollectionAlias = "/maps";
			info.sCollection = "Historic Maps";
			o.filesInfo = new[] { info };
			Assert.True(m_Mgr.StartService(RemotingMgr.Service.UploadRecord, o));

			Assert.Equal(RemoteResponse.Status.SUCCESS, WaitForCompletion().status);
			// the file went into its own folder under bucket, with the record's file information beside it
			Assert.StartsWith("bucket/", info.sSIP);
			string sFolder = Path.Combine(m_Servers.m_sStore, "dav", "files", info.sSIP);
			Assert.Equal("page one", File.ReadAllText(Path.Combine(sFolder, "scan.txt")));
			Assert.Contains("123456789", File.ReadAllText(Path.Combine(sFolder, "FileInfoXMLContainer.xml")));
			Assert.Equal(System.Security.Cryptography.MD5.Create().ComputeHash(File.ReadAllBytes(sFile)), info.MD5);
		}
	}
}
