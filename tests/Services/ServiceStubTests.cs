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

		// An editor whose transliteration service is at sUrl (read from the web links file when the editor is made).
		static RecordEditor NewEditor(Form host, string sUrl)
		{
			string sLinks = Path.Combine(Path.GetTempPath(), "weblinks-" + Guid.NewGuid().ToString("N") + ".xml");
			File.WriteAllText(sLinks, "<UserOptions><section name=\"TransliterationLinks\"><item key=\"General\" value=\"" + sUrl + "\" /></section></UserOptions>");
			string sOld = LaunchAssociatedApplication.WebLinksPath;
			LaunchAssociatedApplication.WebLinksPath = sLinks;
			RecordEditor editor = new RecordEditor(new CultureInfo("en-US"));
			LaunchAssociatedApplication.WebLinksPath = sOld;
			File.Delete(sLinks);
			editor.MdiParent = host;
			return editor;
		}

		[Fact]
		public void EditorTransliteratesARomanizedFieldIntoArabicScript()
		{
			using (Form host = new Form { IsMdiContainer = true })
			{
				host.Show();
				RecordEditor editor = NewEditor(host, m_Server.Base + "transliterate");
				editor.SetRecordType(Utility.RecordClassType.eBibClass, Utility.RecordMediaType.Books);
				editor.AddVarField("024510ǂa Kitāb al-aghānī / ǂc Abū al-Faraj al-Iṣfahānī.", false);
				editor.Show();
				Application.DoEvents();
				editor.SetActiveItem(RecordEditor.MarcColumn.Field, 0, 0, false);
				Assert.True(editor.TransliterateArabicFields(true));
				Assert.Contains(editor.GetVarFields(false).Cast<string>(), f => f.Contains("ǂa كتاب الاغاني / ǂc ابو الفرج الاصفهاني."));
				editor.Dispose();
			}
		}

		// A service that gives nothing back for the 100 (the stand-in's answer for the rest): no row goes in for the 100, and the
		// 245's copy still goes right above the 245, by Edit > Transliterate and by the automatic transliteration alike.
		[Fact]
		public void AFieldGivenNothingBackMovesNoLaterCopy()
		{
			TcpListener probe = new TcpListener(System.Net.IPAddress.Loopback, 0);
			probe.Start();
			string sUrl = "http://127.0.0.1:" + ((System.Net.IPEndPoint)probe.LocalEndpoint).Port + "/";
			probe.Stop();
			using (System.Net.HttpListener service = new System.Net.HttpListener())
			using (Form host = new Form { IsMdiContainer = true })
			{
				service.Prefixes.Add(sUrl);
				service.Start();
				new System.Threading.Thread(() =>
				{
					while (true)
					{
						System.Net.HttpListenerContext ctx;
						try { ctx = service.GetContext(); } catch { return; }
						string sRequest = new StreamReader(ctx.Request.InputStream).ReadToEnd();
						string sAnswer = new System.Net.WebClient { Encoding = System.Text.Encoding.UTF8 }.UploadString(m_Server.Base + "transliterate", sRequest);
						if (sRequest.Contains("<sText>100"))
							sAnswer = System.Text.RegularExpressions.Regex.Replace(sAnswer, "<TransliterateArabicResult>.*</TransliterateArabicResult>", "<TransliterateArabicResult />");
						byte[] data = System.Text.Encoding.UTF8.GetBytes(sAnswer);
						ctx.Response.ContentType = "text/xml; charset=utf-8";
						ctx.Response.OutputStream.Write(data, 0, data.Length);
						ctx.Response.Close();
					}
				}) { IsBackground = true }.Start();
				host.Show();
				foreach (bool bAuto in new[] { false, true })
				{
					RecordEditor editor = NewEditor(host, sUrl);
					editor.SetRecordType(Utility.RecordClassType.eBibClass, Utility.RecordMediaType.Books);
					editor.AddVarField("01000 ǂa Shāfiʻī, Muḥammad ibn Idrīs.", false);
					editor.AddVarField("024510ǂa Kitāb al-umm.", false);
					editor.Show();
					Application.DoEvents();
					if (bAuto)
					{
						Assert.True(editor.SetFixedField("Lang", "ara"));
						Assert.True(editor.AutoTransliterateFields(true, false, "12345678"));
					}
					else
					{
						editor.SetActiveItem(RecordEditor.MarcColumn.Field, 1, 0, false);
						((MarcTextBox)editor.GetVarControl(RecordEditor.MarcColumn.Tag, 0)).Selected = true;
						Assert.True(editor.TransliterateArabicFields(true));
					}
					Assert.Equal(new[] { "1000 ǂa Shāfiʻī, Muḥammad ibn Idrīs.", "24510ǂa كتاب الام.", "24510ǂa Kitāb al-umm." },
						editor.GetVarFields(false).Cast<string>().Select(f => f.Substring(2)).ToArray());
					editor.Dispose();
				}
			}
		}
	}
}
