// Stand-in for the online cataloguing service (the host behind <AccessPageAccessURL>/WebZ/ClientRequestHandler).
// Usage: mono HostStub.exe <port> [<store folder>]   (listens on http://127.0.0.1:<port>/; the store defaults to the
// hoststore/ folder next to the program, a copy of stubs/host/data made by the build)
// It reads each POSTed connexionRequest with DataLib's own XmlSerializer classes and answers a connexionResponse.
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Xml.Serialization;
using ConnexionUISchema;

namespace HostStub
{
	internal static class Program
	{
		static int Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.Error.WriteLine("usage: HostStub <port> [<store folder>]");
				return 2;
			}
			string store = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hoststore");
			Store db = new Store(store);
			Host host = new Host(db);
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
			listener.Start();
			Console.WriteLine("host stand-in listening on http://127.0.0.1:" + args[0] + "/ over " + Path.GetFullPath(store));
			XmlSerializer reqSer = new XmlSerializer(typeof(connexionRequest));
			XmlSerializer respSer = new XmlSerializer(typeof(connexionResponse));
			while (true)
			{
				HttpListenerContext ctx = listener.GetContext();
				try
				{
					if (Pages.Serve(ctx, db))
					{
						ctx.Response.Close();
						continue;
					}
					connexionResponse resp;
					try
					{
						connexionRequest req = (connexionRequest)reqSer.Deserialize(ctx.Request.InputStream);
						string sid = Widget(ctx.Request.RawUrl, "sessionid");
						resp = host.Handle(sid, req);
					}
					catch (Exception e)
					{
						resp = Host.Bad("request not understood: " + e.Message);
					}
					MemoryStream body = new MemoryStream();
					respSer.Serialize(body, resp);
					byte[] bytes = body.ToArray();
					string accept = ctx.Request.Headers["Accept-Encoding"];
					if (accept != null && accept.Contains("gzip"))
					{
						MemoryStream zipped = new MemoryStream();
						using (GZipStream gz = new GZipStream(zipped, CompressionMode.Compress))
							gz.Write(bytes, 0, bytes.Length);
						bytes = zipped.ToArray();
						ctx.Response.AddHeader("Content-Encoding", "gzip");
					}
					ctx.Response.ContentType = "text/xml; charset=utf-8";
					ctx.Response.ContentLength64 = bytes.Length;
					ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
				}
				catch (Exception e)
				{
					Console.Error.WriteLine(e);
				}
				ctx.Response.Close();
			}
		}

		// "/WebZ/ClientRequestHandler?sessionid=S1:db=oluc:cmd=searchRequest" -> the value of one widget
		static string Widget(string url, string name)
		{
			int q = url.IndexOf('?');
			foreach (string part in (q < 0 ? "" : Uri.UnescapeDataString(url.Substring(q + 1))).Split(':'))
				if (part.StartsWith(name + "="))
					return part.Substring(name.Length + 1);
			return "";
		}
	}
}
