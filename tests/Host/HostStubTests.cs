using System;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ConnexionUISchema;
using DataLib;
using Xunit;

namespace Connex.Tests.HostStub
{
	// The online jobs through DataLib.HostUI as Connex's HostSession calls it, against the host stand-in (stubs/host)
	// started on a free port over a copy of its record store.
	public class HostStubTests : IClassFixture<HostStubTests.Server>
	{
		public sealed class Server : IDisposable
		{
			readonly Process m_Process;
			public readonly string BaseUri, Store;

			public Server()
			{
				TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				int port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
				BaseUri = "http://127.0.0.1:" + port + "/";
				string bin = AppDomain.CurrentDomain.BaseDirectory;
				Store = Path.Combine(Path.GetTempPath(), "hoststore-" + Guid.NewGuid().ToString("N"));
				Copy(Path.Combine(bin, "hoststore"), Store);
				m_Process = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(bin, "HostStub.exe") + "\" " + port + " \"" + Store + "\"")
					{ UseShellExecute = false, RedirectStandardOutput = true });
				m_Process.StandardOutput.ReadLine();	// "listening on ..."
			}

			static void Copy(string from, string to)
			{
				Directory.CreateDirectory(to);
				foreach (string f in Directory.GetFiles(from))
					File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
				foreach (string d in Directory.GetDirectories(from))
					Copy(d, Path.Combine(to, Path.GetFileName(d)));
			}

			public void Dispose()
			{
				m_Process.Kill();
				m_Process.WaitForExit();
				Directory.Delete(Store, true);
			}
		}

		readonly Server m_Server;

		public HostStubTests(Server server) { m_Server = server; }

		statusCode Logon(string autho, string password, out string sessionID, out string instCode, out Hashtable levels, out StringCollection errors)
		{
			string level = "ful";
			return HostUI.Logon(m_Server.BaseUri, autho, ref level, password, "3.0", "Linux", null, null, null, "en",
				out instCode, out _, out _, out _, out _, out _, out _, out _, out _, out _, out levels, out _, out _,
				out sessionID, out _, out errors, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _, out _);
		}

		statusCode Search(string sessionID, string command, out int nHits, out HitList list, out object record, out int nHoldings, out bool bHeld)
		{
			HostQuery query = new HostQuery();
			query.InitializeFromCommandLine(command, Db.Type.onlineBibOluc, null);
			return HostUI.Search(sessionID, databaseId.oluc, query, false, OLUCSortKey.VernacularBriefListsKey, false,
				ZENDATRASortKey.VernacularBriefListsKey, false, out nHits, out list, out record, out nHoldings, out bHeld, out _, out _,
				out _, out _, out _, out _, out _, out _, out _, out _);
		}

		// log on (a wrong password is refused, the user's own logs on with its institution and levels) and off
		[Fact]
		public void Logon_RefusesWrongPassword_AcceptsUser_LogsOff()
		{
			string sessionID, instCode; Hashtable levels; StringCollection errors;
			Assert.Equal(statusCode.NOTAUTHORIZED, Logon("100-200-300", "wrong", out sessionID, out instCode, out levels, out errors));
			Assert.Equal("", sessionID);
			Assert.NotEmpty(errors);

			Assert.Equal(statusCode.SUCCESS, Logon("100-200-300", "secret", out sessionID, out instCode, out levels, out errors));
			Assert.Equal("XYZ", instCode);
			Assert.Equal(authorizationLevel.ful, levels[databaseId.oluc]);

			DateTime off; TimeSpan connected; string message;
			Assert.Equal(statusCode.SUCCESS, HostUI.Logoff(sessionID, out off, out connected, out message));
		}

		// search WorldCat by title: two hits give a brief list; opening an entry fetches the full record with its holdings
		[Fact]
		public void Search_TitleGivesList_EntryOpensRecord()
		{
			string sessionID, instCode; Hashtable levels; StringCollection errors;
			Logon("100-200-300", "secret", out sessionID, out instCode, out levels, out errors);
			int nHits, nHoldings; HitList list; object record; bool bHeld;
			Assert.Equal(statusCode.SUCCESS, Search(sessionID, "ti:huckleberry", out nHits, out list, out record, out nHoldings, out bHeld));
			Assert.Equal(2, nHits);
			Assert.IsType<OnlineWCMiniRecList>(list);
			Assert.Equal(2, list.Count);

			bool bLocal, bLocked, bFetched; string replaced, checkSum, esid; DateTime expires;
			Assert.Equal(statusCode.SUCCESS, list.GetItem(1, out nHits, out _, out record, out nHoldings, out bHeld, out bLocal, out replaced,
				out checkSum, out bLocked, out expires, out esid, out errors, out bFetched));
			Assert.IsType<CDFRecType>(record);
			Assert.Equal(2, nHoldings);	// record 1001 is held by XYZ and DEF
			Assert.True(bHeld);
		}

		// update holdings on a record nobody holds, delete them, and a second delete is refused (not held)
		[Fact]
		public void Holdings_UpdateThenDelete_SecondDeleteRefused()
		{
			string sessionID, instCode; Hashtable levels; StringCollection errors, valErrors;
			Logon("100-200-300", "secret", out sessionID, out instCode, out levels, out errors);
			int nHits, nHoldings; HitList list; object record; bool bHeld, bConfirm;
			Assert.Equal(statusCode.SUCCESS, Search(sessionID, "#1003", out nHits, out list, out record, out nHoldings, out bHeld));
			Assert.Equal(0, nHoldings);

			HostRecordData data = new HostRecordData { record = record, lRecordNumber = 1003 };
			Assert.Equal(statusCode.SUCCESS, HostUI.UpdateHoldings(sessionID, databaseId.oluc, data, false, out bConfirm, out valErrors, out errors));
			Assert.Equal(1, data.nHoldings);
			Assert.True(data.bHeld);

			Assert.Equal(statusCode.SUCCESS, HostUI.DeleteHoldings(sessionID, databaseId.oluc, data, false, false, false, false, false, false, out bConfirm, out valErrors, out errors));
			Assert.Equal(0, data.nHoldings);
			Assert.Equal(statusCode.NOHOLDINGS, HostUI.DeleteHoldings(sessionID, databaseId.oluc, data, false, false, false, false, false, false, out bConfirm, out valErrors, out errors));
		}

		// lock a master record; another user's lock of it is refused
		[Fact]
		public void Lock_HeldByAnother_Refused()
		{
			string s1, s2, instCode; Hashtable levels; StringCollection errors;
			Logon("100-200-300", "secret", out s1, out instCode, out levels, out errors);
			Logon("100-200-301", "other", out s2, out instCode, out levels, out errors);
			int nHits, nHoldings; HitList list; object record; bool bHeld;
			Search(s1, "#1004", out nHits, out list, out record, out nHoldings, out bHeld);

			object rec1 = record, rec2 = record;
			string checkSum = null, esid1 = null, esid2 = null; long used; bool bLocal = false, bLocked = false, bDeleted;
			Assert.Equal(statusCode.SUCCESS, HostUI.Lock(true, s1, databaseId.oluc, 1004, ref rec1, null, ref checkSum, ref esid1, out used,
				ref nHoldings, ref bHeld, ref bLocal, ref bLocked, out bDeleted, out errors));
			Assert.True(bLocked);
			Assert.Equal(statusCode.LOCKEDBYANOTHER, HostUI.Lock(true, s2, databaseId.oluc, 1004, ref rec2, null, ref checkSum, ref esid2, out used,
				ref nHoldings, ref bHeld, ref bLocal, ref bLocked, out bDeleted, out errors));
		}
	}
}
