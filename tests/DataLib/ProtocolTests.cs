using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using System.Xml.Serialization;
using ConnexionUISchema;
using DataLib;
using Xunit;

namespace Connex.Tests.DataLibTests
{
	// DataLib: the host protocol (connexionRequest/Response over HTTP, records as base64 CDF XML)
	// and the command-line search parser.
	public class ProtocolTests
	{
		const string Bib = "http://cweb.veltarix.org/CDF/Bib/Schema.xsd";

		// (3) every record schema round-trips through XmlSerializer: leader, control field, a variable field's subfield
		[Theory]
		[InlineData(typeof(CDFRecType), "OLUCRec", "Bib", "v245")]
		[InlineData(typeof(CDFRecType1), "CORC3SAVERec", "BibSave", "v245")]
		[InlineData(typeof(CDFRecType2), "CORC3CONSTANTDATARec", "BibCD", "v500")]
		[InlineData(typeof(CDFRecType3), "CORCAUTHDBRec", "Auth", "v100")]
		[InlineData(typeof(CDFRecType4), "CORCAUTHDBSAVERec", "AuthSave", "v100")]
		[InlineData(typeof(CDFRecType5), "CORCAUTHCONSTANTDATARec", "AuthCD", "v670")]
		public void RecordSchema_RoundTrip(Type type, string root, string family, string tag)
		{
			XNamespace ns = "http://cweb.veltarix.org/CDF/" + family + "/Schema.xsd";
			string xml = new XElement(ns + root, new XElement(ns + "a", "nam  3u "), new XElement(ns + "c001", "ocm123"),
				new XElement(ns + tag, new XAttribute("i1", "1"), new XAttribute("i2", "0"), new XElement(ns + "sa", new XElement(ns + "d", "Huck Finn")))).ToString();
			XmlSerializer s = new XmlSerializer(type);
			object rec = s.Deserialize(new StringReader(xml));
			StringWriter w = new StringWriter();
			s.Serialize(w, rec);

			XElement back = XElement.Parse(w.ToString());
			Assert.Equal(ns + root, back.Name);
			Assert.Equal("nam  3u ", (string)back.Element(ns + "a"));
			Assert.Equal("ocm123", (string)back.Element(ns + "c001"));
			XElement field = back.Element(ns + tag);
			Assert.Equal("1", (string)field.Attribute("i1"));
			Assert.Equal("Huck Finn", (string)field.Element(ns + "sa").Element(ns + "d"));
		}

		// (3) logon and a one-hit search through HostUI, answered by a loopback server that reads the requests
		[Fact]
		public void LogonAndSearch_RequestAndResponse()
		{
			using (var host = new LoopbackHost())
			{
				string authoLevel = "mst";
				string sessionID; StringCollection errors;
				statusCode status = HostUI.Logon(host.BaseUri, "user1", ref authoLevel, "secret", "3.0", "Linux", null, null, null, "en",
					out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out Hashtable levels, out _, out _,
					out sessionID, out _, out errors, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _);
				Assert.Equal(statusCode.SUCCESS, status);
				Assert.Equal("S42", sessionID);
				Assert.Equal("user1/secret", host.Credentials);

				HostQuery query = new HostQuery();
				query.InitializeFromCommandLine("ti:huckleberry", Db.Type.onlineBibOluc, null);
				int nHits; HitList list; object record;
				status = HostUI.Search(sessionID, databaseId.oluc, query, false, OLUCSortKey.VernacularBriefListsKey, false,
					ZENDATRASortKey.VernacularBriefListsKey, false, out nHits, out list, out record, out _, out _, out _, out _,
					out _, out _, out errors, out _, out _, out _, out _, out _);
				Assert.Equal(statusCode.SUCCESS, status);
				Assert.Contains(":db=oluc:cmd=searchRequest", host.LastUrl);
				Assert.Equal("ti:huckleberry", host.LastTerm);
				CDFRecType rec = Assert.IsType<CDFRecType>(record);
				Assert.Equal("ocm99", rec.Items[0].Value);

				// a record payload that does not decode gives no record (not the raw bytes)
				query.InitializeFromCommandLine("ti:broken", Db.Type.onlineBibOluc, null);
				HostUI.Search(sessionID, databaseId.oluc, query, false, OLUCSortKey.VernacularBriefListsKey, false,
					ZENDATRASortKey.VernacularBriefListsKey, false, out nHits, out list, out record, out _, out _, out _, out _,
					out _, out _, out errors, out _, out _, out _, out _, out _);
				Assert.Null(record);
			}
		}

		// (4) a command-line search becomes a host query (save file: limited to the institution) and a local query
		[Fact]
		public void CommandLine_ParsedIntoQueries()
		{
			HostQuery host = new HostQuery();
			host.InitializeFromCommandLine("ti:huckleberry and ws:inprocess", Db.Type.onlineBibSave, "XYZ");
			genericQuery q = Assert.IsType<genericQuery>(host.QueryObject);
			Assert.Equal(3, q.termList.Length);
			Assert.Equal("huckleberry", q.termList[0].term);
			Assert.Equal("XYZ", q.termList[2].term);

			LocalQuery local = new LocalQuery();
			local.InitializeFromCommandLine("ti:huckleberry and nm:twain", Db.Type.localBib);
			Assert.Equal(new[] { "ti", "nm" }, local.IndexList);
			Assert.Equal(new[] { "huckleberry", "twain" }, local.TermList);
			Assert.Equal("and", local.OperatorList[0]);
		}

		// Answers connexionRequests as the host does: logon (password checked) and a search with one CDF record.
		sealed class LoopbackHost : IDisposable
		{
			readonly HttpListener m_Listener = new HttpListener();
			public string BaseUri, Credentials, LastUrl, LastTerm;

			public LoopbackHost()
			{
				TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				int port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
				BaseUri = "http://127.0.0.1:" + port + "/";
				m_Listener.Prefixes.Add(BaseUri);
				m_Listener.Start();
				new Thread(Serve) { IsBackground = true }.Start();
			}

			void Serve()
			{
				var reqSer = new XmlSerializer(typeof(connexionRequest));
				var respSer = new XmlSerializer(typeof(connexionResponse));
				while (m_Listener.IsListening)
				{
					HttpListenerContext ctx;
					try { ctx = m_Listener.GetContext(); } catch { return; }
					LastUrl = ctx.Request.RawUrl;
					connexionRequest req = (connexionRequest)reqSer.Deserialize(ctx.Request.InputStream);
					connexionResponse resp = new connexionResponse();
					if (req.Item is logonRequest)
					{
						logonRequest logon = (logonRequest)req.Item;
						global::UtilityLib.Encrypt enc = new global::UtilityLib.Encrypt();
						Credentials = enc.deCryptStr(logon.authorization) + "/" + enc.deCryptStr(logon.password);
						resp.ResponseType = ResponseType.logonResponse;
						resp.Item = new logonResponse
						{
							statusCode = statusCode.SUCCESS,
							successfulLogonData = new logonResponseSuccessfulLogonData
							{
								sessionId = "S42", institutionCode = "XYZ", institutionNumber = "7", inactivityTimeout = "PT30M",
								currentTime = DateTime.Now,
								authorizationLevelsList = new[] { new authorizationLevelsListDatabaseAuthorizations { databaseId = databaseId.oluc } }
							}
						};
					}
					else
					{
						// WorldCat searches travel as the command line itself
						LastTerm = ((searchRequest)req.Item).query.Item as string;
						string rec = LastTerm == "ti:broken" ? "<OLUCRec xmlns='" + Bib + "'><c001>" :
							new XElement(XName.Get("OLUCRec", Bib), new XElement(XName.Get("c001", Bib), "ocm99")).ToString();
						resp.ResponseType = ResponseType.searchResponse;
						resp.Item = new searchResponse
						{
							statusCode = statusCode.SUCCESS,
							findData = new searchResponseFindData
							{
								databaseId = databaseId.oluc, postingsCount = "1",
								recordData = new recordData { Items = new object[] { new CDFRecs { Items = new object[] { Encoding.UTF8.GetBytes(rec) } } } }
							}
						};
					}
					MemoryStream body = new MemoryStream();
					respSer.Serialize(body, resp);
					ctx.Response.ContentType = "text/xml";
					ctx.Response.OutputStream.Write(body.ToArray(), 0, (int)body.Length);
					ctx.Response.Close();
				}
			}

			public void Dispose() { m_Listener.Close(); }
		}
	}
}
