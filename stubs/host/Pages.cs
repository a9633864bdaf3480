// Stand-in for the online service's web pages that the client opens in the desktop's browser on the service's address
// (plain GETs, not connexionRequests), over the same record store:
//   /findinalibrary?ocn=N                        Tools > Find In A Library (WebLinks.xml UsefulLinks/FindInALibraryMenu):
//                                                the libraries that hold WorldCat record N
//   /localholdings?autho=A&password=P&ocn=N      Tools > Launch Local Holdings Maintenance (SystemStrings LocalHoldingsURI):
//                                                the logged-on user's institution's holdings of record N
//   /webdewey?autho=A&password=P                 Tools > Launch Web Dewey (SystemStrings WebDeweyURI): the Dewey main classes
// A and P come as UtilityLib.Encrypt writes them (an eye-catcher, "+-+" or "---", then the coded text), not URL-encoded.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

namespace HostStub
{
	internal static class Pages
	{
		static readonly string[] DeweyClasses = {
			"000 Computer science, information and general works", "100 Philosophy and psychology", "200 Religion",
			"300 Social sciences", "400 Language", "500 Science", "600 Technology", "700 Arts and recreation",
			"800 Literature", "900 History and geography" };

		// true when the request was one of the pages (and has been answered)
		public static bool Serve(HttpListenerContext ctx, Store store)
		{
			string raw = ctx.Request.RawUrl;
			int q = raw.IndexOf('?');
			string path = (q < 0 ? raw : raw.Substring(0, q)).TrimEnd('/');
			if (ctx.Request.HttpMethod != "GET" || (path != "/findinalibrary" && path != "/localholdings" && path != "/webdewey"))
				return false;
			Dictionary<string, string> args = new Dictionary<string, string>();
			foreach (string part in (q < 0 ? "" : raw.Substring(q + 1)).Split('&'))
				if (part.Contains("="))
					args[part.Substring(0, part.IndexOf('='))] = part.Substring(part.IndexOf('=') + 1);
			string title, body;
			User u = null;
			if (path != "/findinalibrary")
			{
				u = store.Users.FirstOrDefault(x => x.Authorization == Decode(Arg(args, "autho")) && x.Password == Decode(Arg(args, "password")));
				if (u == null)
				{
					Reply(ctx, 401, "Not authorized", "<p>The authorization and password are not valid.</p>");
					return true;
				}
			}
			if (path == "/webdewey")
			{
				title = "Web Dewey";
				body = "<p>Signed in as " + Esc(u.Name) + " (" + Esc(u.Institution) + ")</p><ul>"
					+ string.Concat(DeweyClasses.Select(c => "<li>" + Esc(c) + "</li>")) + "</ul>";
			}
			else
			{
				int num;
				StoredRecord rec = int.TryParse(Arg(args, "ocn"), out num) ? store.Load("oluc", num) : null;
				if (rec == null)
				{
					Reply(ctx, 404, "Not found", "<p>Record " + Esc(Arg(args, "ocn")) + " is not in WorldCat.</p>");
					return true;
				}
				string head = "<p>Record " + rec.Num + ": " + Esc(rec.First("v245")) + "</p>";
				if (path == "/findinalibrary")
				{
					title = "Find in a library";
					List<Institution> held = rec.Holdings.Select(c => store.Institutions.FirstOrDefault(i => i.Code == c)
						?? new Institution { Code = c, Name = c, State = "" }).ToList();
					body = head + (held.Count == 0 ? "<p>No library holds this item.</p>"
						: "<ul>" + string.Concat(held.Select(i => "<li>" + Esc(i.Name) + " (" + Esc(i.Code) + ", " + Esc(i.State) + ")</li>")) + "</ul>");
				}
				else
				{
					title = "Local holdings maintenance";
					body = head + "<p>" + Esc(u.Institution) + " (" + Esc(u.HoldLibrary) + "): "
						+ (rec.Holdings.Contains(u.Institution) ? "held" : "not held") + "</p>";
				}
			}
			Reply(ctx, 200, title, body);
			return true;
		}

		static string Arg(Dictionary<string, string> args, string name)
		{
			string s;
			return args.TryGetValue(name, out s) ? s : "";
		}

		static string Decode(string s)
		{
			if (s.Length < 3)
				return s;
			UtilityLib.Encrypt crypt = new UtilityLib.Encrypt();
			crypt.EyeCatcher = s.Substring(0, 3);
			return crypt.deCryptStr(s);
		}

		static string Esc(string s)
		{
			return WebUtility.HtmlEncode(s ?? "");
		}

		static void Reply(HttpListenerContext ctx, int code, string title, string body)
		{
			byte[] bytes = Encoding.UTF8.GetBytes("<html><head><title>" + Esc(title) + "</title></head><body><h1>" + Esc(title) + "</h1>" + body + "</body></html>");
			ctx.Response.StatusCode = code;
			ctx.Response.ContentType = "text/html; charset=utf-8";
			ctx.Response.ContentLength64 = bytes.Length;
			ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
		}
	}
}
