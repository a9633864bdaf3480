using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Z3950SearchLib;

namespace Connex.Tests.Z3950
{
	/// <summary>Starts Debian's yaz-ztest Z39.50 server on 127.0.0.1 (a free port) for the tests and stops it by its process.
	/// yaz-ztest gives as many hits as a numeric term says: "1" finds one record, "0" none.</summary>
	public sealed class ZTestServer : IDisposable
	{
		public readonly string Port;
		readonly Process m_Server;

		public ZTestServer()
		{
			// The test runner shadow-copies assemblies; Mono looks for libZDLL2.so (ZDLL2.dll) next to the copy.
			string sBase = AppDomain.CurrentDomain.BaseDirectory, sLib = Path.GetDirectoryName(typeof(Z3950Search).Assembly.Location);
			foreach (string sFile in new[] { "libZDLL2.so", "DefaultBib.ccl" })
				if (!File.Exists(Path.Combine(sLib, sFile))) File.Copy(Path.Combine(sBase, sFile), Path.Combine(sLib, sFile));
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Port = ((IPEndPoint)probe.LocalEndpoint).Port.ToString();
			probe.Stop();
			m_Server = Process.Start(new ProcessStartInfo("yaz-ztest", "tcp:127.0.0.1:" + Port) { UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true });
			m_Server.BeginErrorReadLine();
			m_Server.BeginOutputReadLine();
			for (int i = 0; i < 100; i++)
			{
				try { using (new TcpClient("127.0.0.1", int.Parse(Port))) return; }
				catch (SocketException) { Thread.Sleep(100); }
			}
		}

		public void Dispose()
		{
			if (!m_Server.HasExited) m_Server.Kill();
			m_Server.WaitForExit(5000);
		}
	}

	[Collection("Z3950")]
	public class Z3950SearchTests : IClassFixture<ZTestServer>
	{
		readonly ZTestServer m_Server;
		public Z3950SearchTests(ZTestServer server) { m_Server = server; }

		bool Connect(Z3950Search z, string port, ref string sError)
		{
			return z.Connect(null, "127.0.0.1", "user", "password", port, "", "", "0", "Local#", "12", "", "", "", 20, ref sError);
		}

		/// <summary>Acts on each modal window as it opens: the search dialog gets the next step, a message box is noted and closed.</summary>
		static System.Windows.Forms.Timer DriveDialogs(Queue<Action<Form>> steps, List<string> messages)
		{
			var handled = new HashSet<Form>();
			var timer = new System.Windows.Forms.Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
				{
					if (!f.Visible || !handled.Add(f)) continue;
					if (f is SearchDlg || f is PasswordEntryDlg) steps.Dequeue()(f);
					else
					{
						var text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
						messages.Add(text != null ? (string)text.GetValue(f) : f.Text);
						f.Close();
					}
				}
			};
			timer.Start();
			return timer;
		}

		static Action<Form> Enter(string sID)
		{
			return f =>
			{
				f.Controls.Find("RecordIDcomboBox", true)[0].Text = sID;
				((Button)f.Controls.Find("IDOK", true)[0]).PerformClick();
			};
		}

		static Action<Form> Password(string sPassword)
		{
			return f =>
			{
				f.Controls.Find("PasswordText", true)[0].Text = sPassword;
				((Button)f.Controls.Find("IDOK", true)[0]).PerformClick();
			};
		}

		static Action<Form> Press(string sButton)
		{
			return f => ((Button)f.Controls.Find(sButton, true)[0]).PerformClick();
		}

		// Job: Tools > Z39.50 asks the password and connects, a number the server does not hold says "no hits",
		// the next number brings the record.
		[Fact]
		public void ConnectAndSearchGetsRecordAfterNoHits()
		{
			var z = new Z3950Search("");
			string sError = null, sRecord = null;
			int nHits = 0;
			var messages = new List<string>();
			var timer = DriveDialogs(new Queue<Action<Form>>(new[] { Password("secret"), Enter("0"), Enter("1") }), messages);
			Assert.True(z.Connect(null, "127.0.0.1", "user", "", m_Server.Port, "", "", "0", "Local#", "12", "", "", "", 20, ref sError), sError);
			var result = z.Search("Default", null, ref sRecord, ref nHits, ref sError);
			timer.Stop();

			Assert.Equal(Z3950Search.Z3950SearchResult.Hits, result);
			Assert.Equal(1, nHits);
			Assert.Equal(new[] { "No records were found." }, messages);
			Assert.StartsWith("00366nam", sRecord);
			Assert.Contains("DLC", sRecord);
			Assert.Equal("1|0", z.SavedSearches);
			z.Disconnect();
		}

		// Job: the macro API's batch lookup returns the record for a held number and 1 (no hits) for another.
		[Fact]
		public void BatchSearchFindsRecordOrNoHits()
		{
			var z = new Z3950Search();
			string sError = null, sRecord = null;
			int nHits = 0;
			Assert.True(z.BatchConnect("127.0.0.1", "user", "password", m_Server.Port, "", "", "", "Local #", "12", "", "", "", ref sError), sError);

			Assert.Equal(0, z.BatchSearch("Default", "1", ref sRecord, ref nHits, ref sError));
			Assert.StartsWith("00366nam", sRecord);

			nHits = 0;
			Assert.Equal(1, z.BatchSearch("Default", "0", ref sRecord, ref nHits, ref sError));
			Assert.Null(sRecord);
			Assert.Equal(0, z.Disconnect());
		}

		// "Cancel and Disconnect" ends the search with Abort (not Cancel) and drops the connection.
		[Fact]
		public void CancelAndDisconnectReturnsAbort()
		{
			var z = new Z3950Search();
			string sError = null, sRecord = null;
			int nHits = 0;
			Assert.True(Connect(z, m_Server.Port, ref sError), sError);

			var timer = DriveDialogs(new Queue<Action<Form>>(new[] { Press("CancelAndDisconnect") }), new List<string>());
			var result = z.Search("Default", null, ref sRecord, ref nHits, ref sError);
			timer.Stop();

			Assert.Equal(Z3950Search.Z3950SearchResult.Abort, result);
			Assert.False(z.Connected);
		}

		// A server that does not answer: no connection, and the library's message comes back.
		[Fact]
		public void ConnectToClosedPortFailsWithMessage()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			string sPort = ((IPEndPoint)probe.LocalEndpoint).Port.ToString();
			probe.Stop();
			var z = new Z3950Search();
			string sError = null;
			Assert.False(Connect(z, sPort, ref sError));
			Assert.False(string.IsNullOrEmpty(sError));
		}
	}
}
