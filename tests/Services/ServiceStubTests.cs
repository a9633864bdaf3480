using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml.Serialization;
using ConnexionUISchema;
using DataLib;
using TemplateEditor;
using UtilityLib;
using Xunit;

namespace Connex.Tests.ServiceStubs
{
	// stubs/services on a free 127.0.0.1 port for the test class.
	public class ServiceStubServer : IDisposable
	{
		internal readonly string Base;
		readonly Process m_Process;

		public ServiceStubServer()
		{
			string sDir = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(sDir, "stubs", "services", "services.py")))
				sDir = Path.GetDirectoryName(sDir.TrimEnd('/'));
			TcpListener l = new TcpListener(System.Net.IPAddress.Loopback, 0);
			l.Start();
			int nPort = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			Base = "http://127.0.0.1:" + nPort + "/";
			m_Process = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(sDir, "stubs", "services", "services.py") + "\" --port " + nPort) { UseShellExecute = false });
			for (int i = 0; i < 100; i++)
			{
				try { using (new TcpClient("127.0.0.1", nPort)) break; }
				catch (SocketException) { System.Threading.Thread.Sleep(100); }
			}
		}

		public void Dispose()
		{
			m_Process.Kill();
			m_Process.WaitForExit();
		}
	}

	// The validation and transliteration services as the client calls them (Validator.Validate through
	// HostUI.Validate; RecordEditor's zalteza proxy, its URL from WebLinks.xml).
	[Collection("OptionsAndRemoting")]
	public class ServiceStubTests : IClassFixture<ServiceStubServer>
	{
		readonly ServiceStubServer m_Server;

		public ServiceStubTests(ServiceStubServer server)
		{
			m_Server = server;
		}

		statusCode Validate(string sFields, out StringCollection scErrors)
		{
			HostUI.WebServiceProtocol = "Axis";
			HostUI.ValidationUrl = m_Server.Base + "validator";
			string sXml = "<OLUCRec xmlns=\"http://cweb.veltarix.org/CDF/Bib/Schema.xsd\"><a>     nam a22     Ia 4500</a>" + sFields + "</OLUCRec>";
			HostRecordData data = new HostRecordData();
			data.record = new XmlSerializer(typeof(CDFRecType)).Deserialize(new StringReader(sXml));
			data.ValLevel = validationLevel.basic;
			return HostUI.Validate(null, databaseId.oluc, data, out scErrors, out _);
		}

		[Fact]
		public void ValidatorReportsTheRecordsErrors()
		{
			StringCollection scErrors;
			Assert.Equal(statusCode.VALIDATIONERRORS, Validate("<c008>000000s</c008><v100 i1=\"1\" i2=\"x\"><sa><d>Smith</d></sa></v100>", out scErrors));
			Assert.Equal(new[] { "Field 245 is missing.", "Fixed field 008 has an incorrect length.", "2 in field 100 holds an invalid code." },
				scErrors.Cast<string>().ToArray());
		}

		[Fact]
		public void ValidatorPassesAWellFormedRecord()
		{
			StringCollection scErrors;
			Assert.Equal(statusCode.SUCCESS, Validate("<c008>000000s        xx            000 0 eng d</c008><v245 i1=\"1\" i2=\"0\"><sa><d>Kitab.</d></sa></v245>", out scErrors));
			Assert.Empty(scErrors);
		}

		[Fact]
		public void EditorTransliteratesARomanizedFieldIntoArabicScript()
		{
			string sLinks = Path.Combine(Path.GetTempPath(), "weblinks-" + Guid.NewGuid().ToString("N") + ".xml");
			File.WriteAllText(sLinks, "<UserOptions><section name=\"TransliterationLinks\"><item key=\"General\" value=\"" + m_Server.Base + "transliterate\" /></section></UserOptions>");
			string sOld = LaunchAssociatedApplication.WebLinksPath;
			LaunchAssociatedApplication.WebLinksPath = sLinks;
			using (Form host = new Form { IsMdiContainer = true })
			{
				host.Show();
				RecordEditor editor = new RecordEditor(new CultureInfo("en-US"));
				LaunchAssociatedApplication.WebLinksPath = sOld;
				editor.MdiParent = host;
				editor.SetRecordType(Utility.RecordClassType.eBibClass, Utility.RecordMediaType.Books);
				editor.AddVarField("024510ǂa Kitāb al-aghānī / ǂc Abū al-Faraj al-Iṣfahānī.", false);
				editor.Show();
				Application.DoEvents();
				editor.SetActiveItem(RecordEditor.MarcColumn.Field, 0, 0, false);
				Assert.True(editor.TransliterateArabicFields(true));
				Assert.Contains(editor.GetVarFields(false).Cast<string>(), f => f.Contains("ǂa كتاب الاغاني / ǂc ابو الفرج الاصفهاني."));
				editor.Dispose();
			}
			File.Delete(sLinks);
		}
	}
}
