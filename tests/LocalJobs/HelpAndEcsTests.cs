using System;
using System.IO;
using System.Windows.Forms;
using CatRecordLib;
using Connex;
using DataLib;
using UtilityLib;
using Xunit;

namespace Connex.Tests.LocalJobs
{
	// Help > MARC Field Help (the field's page from WebLinks.xml FieldHelpLinks, as RecordManager hands the web links file to
	// each record window), and the ECS / metadata-extraction jobs through the program's own classes against stubs/services.
	[Collection("OptionsAndRemoting")]
	public class HelpAndEcsTests : IClassFixture<Connex.Tests.ServiceStubs.ServiceStubServer>, IDisposable
	{
		readonly Connex.Tests.ServiceStubs.ServiceStubServer m_Server;
		readonly string m_sDir = Path.Combine(Path.GetTempPath(), "helpecs-" + Guid.NewGuid().ToString("N"));

		public HelpAndEcsTests(Connex.Tests.ServiceStubs.ServiceStubServer server)
		{
			m_Server = server;
			Directory.CreateDirectory(m_sDir);
		}

		public void Dispose()
		{
			Directory.Delete(m_sDir, true);
		}

		// the variable field at the cursor gives its page of the bibliographic field help, a fixed-field element its own page
		[Fact]
		public void MarcFieldHelp_LinkOfTheFieldAtTheCursor()
		{
			string sDir = AppDomain.CurrentDomain.BaseDirectory;
			using (Form host = new Form { IsMdiContainer = true, Width = 1000, Height = 700 })
			{
				host.Show();
				RecordManager mgr = new RecordManager(host, null);
				mgr.InstSymbol = mgr.HoldingLibrary = "XYZ";
				mgr.AppExePath = sDir;
				// AppDesktop.LoadProfile hands the profile's web links file to the record windows
				mgr.FieldHelpPath = Path.Combine(sDir, "WebLinks.xml");
				Assert.True(mgr.AddWorkform(Utility.RecordMediaType.Books, Path.Combine(sDir, "WorkformBks.xml"), Db.Type.onlineBibOluc));
				CatRecordLib.CatRecord rec = mgr.GetActiveRecord();
				int nRow = 0;
				while (rec.GetEditorFieldText(nRow).Substring(1, 3) != "245")
					nRow++;
				rec.editor.SetActiveItem(global::TemplateEditor.RecordEditor.MarcColumn.Field, nRow, 0, false);
				Application.DoEvents();
				Assert.Equal("245", rec.GetEditorActiveField());
				Assert.Equal("http://127.0.0.1:8081/pages/bibfields.html#245", rec.GetEditorVariableFieldHelpLink());
				Assert.Equal("http://127.0.0.1:8081/pages/fixedfields.html#rec", rec.editor.GetFixedFieldHelpLink("Rec stat"));
				// in the fixed-field pane the active field is the element's label (not a tag), which takes the fixed-field page
				rec.editor.SetCursorFixedField("Lang");
				Application.DoEvents();
				Assert.Equal("Lang", rec.GetEditorActiveField());
				Assert.Equal("http://127.0.0.1:8081/pages/fixedfields.html#lang", rec.GetEditorFixedFieldHelpLink());
				mgr.CloseAllWindows(true, false);
			}
		}

		// ECS Cataloging > Ingest Records as the ECS web page hands it in (Client.ECSIngestRecords -> AppDesktop.ECSIngestBibRecords,
		// silent): the order's records come from the ECS service and are saved to a local file of their own, "<inst>-<order>.bib.db"
		[Fact]
		public void EcsIngest_OrderSavedToItsOwnLocalFile()
		{
			string sWebLinks = Path.Combine(m_sDir, "WebLinks.xml");
			File.WriteAllText(sWebLinks, "<?xml version=\"1.0\" encoding=\"utf-8\"?><UserOptions><section name=\"ECSCatalogingService\">"
				+ "<item key=\"General\" value=\"" + m_Server.Base + "ecs\" /></section></UserOptions>");
			LaunchAssociatedApplication.WebLinksPath = sWebLinks;
			LocalFileTests.OnSta(() =>
			{
				AppDesktop app = LocalFileTests.NewApp(m_sDir);
				typeof(AppDesktop).GetMethod("InitializeRemotingManager", System.Reflection.BindingFlags.NonPublic
					| System.Reflection.BindingFlags.Instance).Invoke(app, null);
				AppDesktop.m_SystemResourceMgr = new System.Resources.ResourceManager("Connex.SystemStrings", typeof(AppDesktop).Assembly);
				typeof(AppDesktop).GetField("m_sAppDataPath", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
					.SetValue(null, m_sDir);
				app.m_DialogSettings = new global::OptionsLib.DialogSettings(new ProfileSettings(Path.Combine(m_sDir, "Options.xml")));
				app.m_LocalFileManager = new LocalFileManagerDlg(app);
				app.m_LocalFileManager.DefaultBibFile = Path.Combine(m_sDir, "DefaultBib.bib.db");

				Assert.Equal(2, app.ECSIngestBibRecords("XYZ", "1001", null, false));
				string sFile = Path.Combine(m_sDir, "XYZ-1001.bib.db");
				Assert.Equal(sFile, app.m_LocalFileManager.DefaultBibFile);
				Assert.Equal(2, app.m_LocalDbUI.m_LocalDBBib.RecordCount);
				app.m_LocalDbUI.CloseAllLocalDbs();
				app.Dispose();
			});
		}

		// Extract Metadata (ExtractMetadata, which AppDesktop builds with the Remoting manager; Cataloging > Create > Extract Metadata calls its DoExtraction):
		// the service's answer for a page becomes a record through the automap tables and is saved to the chosen local file
		// the extraction service's answer for the sample page, as the Remoting manager hands it to ExtractMetadata
		global::Remoting.ExtractionResponse ExtractSamplePage()
		{
			string sUrl = m_Server.Base + "pages/sample.html";
			global::Remoting.WebReference.RemoteMetadataExtractorService srv = new global::Remoting.WebReference.RemoteMetadataExtractorService();
			srv.Url = m_Server.Base + "extractor";
			srv.Credentials = new System.Net.NetworkCredential("100000001", "remote1");
			srv.PreAuthenticate = true;
			byte[] page = new System.Net.WebClient().DownloadData(sUrl);
			global::Remoting.ExtractionResponse response = new global::Remoting.ExtractionResponse();
			response.webResponse = new[] { srv.extractAndCreate(page, "html", false, new[] { global::Remoting.WebReference.RemoteCategory.ALL }, "test", sUrl) };
			response.asOriginalURL = new[] { sUrl };
			response.asRedirectURL = new[] { "" };
			return response;
		}

		// ExtractMetadata with the extraction options the dialog would set, handling the service's answer
		static void HandleExtraction(AppDesktop app, ExtractMetadataParameters options, global::Remoting.ExtractionResponse response)
		{
			AppDesktop.m_SystemResourceMgr = new System.Resources.ResourceManager("Connex.SystemStrings", typeof(AppDesktop).Assembly);
			LaunchAssociatedApplication.AppConnexPath = AppDomain.CurrentDomain.BaseDirectory;
			app.m_RecordManager.InstSymbol = app.m_RecordManager.HoldingLibrary = "XYZ";
			ExtractMetadata extract = new ExtractMetadata(app, null);
			typeof(ExtractMetadata).GetField("m_EMParams", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
				.SetValue(extract, options);
			extract.HandleExtractMetadataRemoteResponse(response);
		}

		[Fact]
		public void ExtractMetadata_PageBecomesARecordInTheLocalFile()
		{
			global::Remoting.ExtractionResponse response = ExtractSamplePage();
			LocalFileTests.OnSta(() =>
			{
				AppDesktop app = LocalFileTests.NewApp(m_sDir);
				string sFile = Path.Combine(m_sDir, "Extracted.bib.db");
				Assert.True(app.m_LocalDbUI.CreateLocalFile(LocalFileBase.Type.Bib, sFile, false));
				ExtractMetadataParameters options = new ExtractMetadataParameters();
				options.m_eSaveRecords = EMSaveCreatedRecords.eLocalSaveFile;
				options.m_sLocalFile = sFile;
				HandleExtraction(app, options, response);

				Assert.True(app.m_LocalDbUI.m_LocalDBBib.Initialize(sFile));
				HitList hits;
				Assert.Equal(1, app.m_LocalDbUI.m_LocalDBBib.Search(new[] { "ti" }, new[] { "Rivers" }, new string[0], null, false, out hits));
				CatRecordLib.CatRecord rec;
				Assert.True(app.m_LocalDbUI.GetItem(hits, 1, false, out rec) > 0);
				string sMarc = System.Text.Encoding.UTF8.GetString(app.m_RecordManager.GetExportData(rec));
				Assert.Contains("\u001faRivers of the Northern Plains", sMarc);
				Assert.Contains("\u001faHansen, Ingrid", sMarc);
				Assert.Contains("c20199999", sMarc);
				app.m_LocalDbUI.CloseAllLocalDbs();
				app.Dispose();
			});
		}

		// the record shown in its window keeps the accents of the fields the workform lacks (520 from the description)
		[Fact]
		public void ExtractMetadata_ShownRecordKeepsItsAccents()
		{
			global::Remoting.ExtractionResponse response = ExtractSamplePage();
			LocalFileTests.OnSta(() =>
			{
				AppDesktop app = LocalFileTests.NewApp(m_sDir);
				app.IsMdiContainer = true;
				app.Show();
				HandleExtraction(app, new ExtractMetadataParameters { m_eSaveRecords = EMSaveCreatedRecords.eDisplay }, response);
				CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
				int nRow = 0;
				while (rec.GetEditorFieldText(nRow).Substring(1, 3) != "520")
					nRow++;
				Assert.Contains("Rivi\u00e8re Rouge", rec.GetEditorFieldText(nRow));
				app.m_RecordManager.CloseAllWindows(true, false);
				app.Dispose();
			});
		}
	}
}
