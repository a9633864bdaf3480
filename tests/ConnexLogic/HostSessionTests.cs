using System;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Threading;
using Connex;
using OptionsLib;
using UtilityLib;
using Xunit;

namespace Connex.Tests.ConnexLogic
{
	// Connex's own session and local-file code as the program calls it: HostSession against the host stand-in (stubs/host,
	// started by tests/Host's fixture), LocalDB's backup. The main window is built (needs DISPLAY) but not shown.
	[Collection("OptionsAndRemoting")]
	public class HostSessionTests : IClassFixture<Connex.Tests.HostStub.HostStubTests.Server>, IDisposable
	{
		readonly Connex.Tests.HostStub.HostStubTests.Server m_Server;
		readonly string m_sDir = Path.Combine(Path.GetTempPath(), "connexlogic-" + Guid.NewGuid().ToString("N"));

		public HostSessionTests(Connex.Tests.HostStub.HostStubTests.Server server)
		{
			m_Server = server;
			Directory.CreateDirectory(m_sDir);
		}

		public void Dispose()
		{
			Directory.Delete(m_sDir, true);
		}

		static void OnSta(ThreadStart body)
		{
			Exception failure = null;
			Thread t = new Thread(() => { try { body(); } catch (Exception e) { failure = e; } });
			t.SetApartmentState(ApartmentState.STA);
			t.Start();
			t.Join();
			if (failure != null)
				throw new Exception("on the STA thread", failure);
		}

		// The main window with what AppDesktop_Load and LoadProfile give HostSession: the message strings,
		// the culture and the options, whose access URL comes from the web-links file (here: the stand-in).
		AppDesktop NewApp()
		{
			string sWebLinks = Path.Combine(m_sDir, "WebLinks.xml");
			File.WriteAllText(sWebLinks, "<?xml version=\"1.0\" encoding=\"utf-8\"?><UserOptions><section name=\"AccessLinks\">"
				+ "<item key=\"General\" value=\"" + m_Server.BaseUri + "\" /></section></UserOptions>");
			LaunchAssociatedApplication.WebLinksPath = sWebLinks;
			string sOptions = Path.Combine(m_sDir, "Options.xml");
			File.WriteAllText(sOptions, "<?xml version=\"1.0\" encoding=\"utf-8\"?><UserOptions />");

			AppDesktop app = new AppDesktop();
			AppDesktop.m_ci = new CultureInfo("en-US");
			AppDesktop.m_MessageResourceMgr = new ResourceManager("Connex.MessageStrings", typeof(AppDesktop).Assembly);
			ResourceManager system = new ResourceManager("Connex.SystemStrings", typeof(AppDesktop).Assembly);
			app.m_Options = new Options(new ProfileSettings(sOptions), system, AppDesktop.m_MessageResourceMgr, AppDesktop.m_ci, m_sDir);
			return app;
		}

		// log on through HostSession as File > Logon does (a wrong password is refused and leaves the session logged off),
		// the user information comes from the host's answer; log off again
		[Fact]
		public void Logon_RefusesWrongPassword_FillsUserInfo_LogsOff()
		{
			OnSta(() =>
			{
				AppDesktop app = NewApp();
				HostSession session = new HostSession(app, "3.0", "Linux");
				app.m_HostSession = session;

				string sLevel = "ful";
				Assert.False(session.Logon("100-200-300", "wrong", ref sLevel, false));
				Assert.False(session.LoggedOn);

				Assert.True(session.Logon("100-200-300", "secret", ref sLevel, false));
				Assert.True(session.LoggedOn);
				Assert.Equal("XYZ", app.m_UserInfo.InstCode);
				Assert.Equal("XYZA", app.m_UserInfo.HoldLibCode);
				Assert.False(string.IsNullOrEmpty(app.m_UserInfo.SessionID));

				session.Logoff(false);
				Assert.False(session.LoggedOn);
				app.Dispose();
			});
		}

		// a logon while a macro records goes into the macro without the password as typed, and the recorded
		// call (the macro's CS.Logon) logs on again with the password the user typed
		[Fact]
		public void Logon_WhileRecording_KeepsThePasswordOutOfTheMacro()
		{
			OnSta(() =>
			{
				AppDesktop app = NewApp();
				HostSession session = new HostSession(app, "3.0", "Linux");
				app.m_HostSession = session;
				VELTARIX.Connexion.ComService.OmlCom oml = new VELTARIX.Connexion.ComService.OmlCom();
				oml.Initialize(m_sDir, "Connex", "");
				oml.m_Oml.StartRecording("Mine!Logon");
				app.m_Oml = oml;
				string sAction = null;
				app.m_MacroEvent = (sender, e) => { if (e.Cookie.GetFunction() == "Logon") sAction = e.Cookie.GetAction(); };

				string sLevel = "ful";
				Assert.True(session.Logon("100-200-300", "secret", ref sLevel, false));
				session.Logoff(false);
				Assert.DoesNotContain("secret", sAction);

				string[] args = sAction.Substring(sAction.IndexOf('"')).Split(',');   // "autho","password","level"
				AppDesktop old = Client.app;
				Client.app = app;
				Client client = (Client)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(Client));
				try { Assert.True(client.Logon(args[0].Trim('"'), args[1].Trim('"'), args[2].Trim('"'))); }
				finally { Client.app = old; }
				Assert.Equal("secret", app.m_UserInfo.Password);
				session.Logoff(false);
				app.Dispose();
			});
		}

		// the automatic backup at exit copies each local file to "<file name>.bac" inside the backup folder
		// (the path was built with a Windows separator, which wrote one odd file name beside the folder)
		[Fact]
		public void BackupFile_WritesTheCopyIntoTheBackupFolder()
		{
			string sFile = Path.Combine(m_sDir, "DefaultBib.db");
			File.WriteAllText(sFile, "local file");
			string sBackupDir = Path.Combine(m_sDir, "bak");
			Directory.CreateDirectory(sBackupDir);

			new LocalDBBib().BackupFile(sFile, sBackupDir);

			Assert.Equal("local file", File.ReadAllText(Path.Combine(sBackupDir, "DefaultBib.db.bac")));
		}
	}
}
