using System;
using System.IO;
using System.Net;
using System.Threading;
using Connex;
using UtilityLib;
using Xunit;

namespace Connex.Tests.HostJobs
{
	// The Tools menu's web pages on the online service (Find In A Library, Launch Local Holdings Maintenance, Launch Web
	// Dewey) as their handlers open them (LaunchAssociatedApplication, the desktop's opener xdg-open, which hands the
	// address to $BROWSER): the address the program builds must be a page of the host stand-in.
	public partial class HostJobsTests
	{
		// the page at the address the launch hands to the browser
		string OpenedPage(Action launch)
		{
			return new WebClient { Encoding = System.Text.Encoding.UTF8 }.DownloadString(OpenedUrl(launch));
		}

		// the address the launch hands to the browser
		string OpenedUrl(Action launch)
		{
			string sUrlFile = Path.Combine(m_sDir, "browser-url.txt");
			string sBrowser = Path.Combine(m_sDir, "browser.sh");
			File.WriteAllText(sBrowser, "#!/bin/sh\nprintf '%s' \"$1\" > \"" + sUrlFile + ".part\" && mv \"" + sUrlFile + ".part\" \"" + sUrlFile + "\"\n");
			System.Diagnostics.Process.Start("chmod", "+x \"" + sBrowser + "\"").WaitForExit();
			string sOld = Environment.GetEnvironmentVariable("BROWSER");
			Environment.SetEnvironmentVariable("BROWSER", sBrowser);
			try
			{
				launch();
				for (int i = 0; i < 100 && !File.Exists(sUrlFile); i++)
					Thread.Sleep(100);
			}
			finally
			{
				Environment.SetEnvironmentVariable("BROWSER", sOld);
			}
			return File.ReadAllText(sUrlFile);
		}

		// Tools > Find In A Library: the shipped web links name the page (UsefulLinks/FindInALibraryMenu) on the service
		[Fact]
		public void FindInALibrary_OpensTheLibrariesHoldingTheRecord()
		{
			WithSession((app, session) =>
			{
				string sWebLinks = Path.Combine(m_sDir, "ShippedWebLinks.xml");
				File.WriteAllText(sWebLinks, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebLinks.xml"))
					.Replace("http://127.0.0.1:8080/", m_Server.BaseUri));
				LaunchAssociatedApplication.WebLinksPath = sWebLinks;
				string sPage = OpenedPage(() => LaunchAssociatedApplication.LaunchFindInALibrary("1001"));
				Assert.Contains("Xylophone University Library (XYZ, OH)", sPage);
				Assert.Contains("Delta Free Library (DEF, NY)", sPage);
			});
		}

		// Tools > Launch Local Holdings Maintenance: the logged-on user's holdings of the open record
		[Fact]
		public void LocalHoldings_OpensTheRecordsHoldingsOfTheUser()
		{
			WithSession((app, session) =>
			{
				string sPage = OpenedPage(() => LaunchAssociatedApplication.LaunchLocalHoldings(
					AppDesktop.m_SystemResourceMgr.GetString("LocalHoldingsURI", AppDesktop.m_ci), app.m_Options.AccessPageAccessURL,
					app.m_UserInfo.Authorization, app.m_UserInfo.Password, "1001"));
				Assert.Contains("Record 1001: Adventures of Huckleberry Finn", sPage);
				Assert.Contains("XYZ (XYZA): held", sPage);
			});
		}

		// Tools > RDA Toolkit with the cursor in a field of a books record: the address names the record's format by its short code
		[Fact]
		public void RdaToolkit_NamesTheRecordsFormat()
		{
			WithSession((app, session) =>
			{
				File.WriteAllText(LaunchAssociatedApplication.WebLinksPath, "<?xml version=\"1.0\" encoding=\"utf-8\"?><UserOptions><section name=\"FieldHelpLinks\">"
					+ "<item key=\"RDAToolkitURL\" value=\"" + m_Server.BaseUri + "rdatoolkit\" /></section></UserOptions>");
				CatRecordLib.CatRecord rec = OpenWithField(session, "0500  A note.");
				// the window is not shown (no focus to take): the field column becomes the active one as a click in it makes it
				typeof(global::TemplateEditor.RecordEditor).GetMethod("ActivateVarPane", System.Reflection.BindingFlags.NonPublic
					| System.Reflection.BindingFlags.Instance).Invoke(rec.editor, null);
				app.m_Options.RDAToolkitEnable = app.m_Options.RDAToolkitUseIPAuthentication = true;
				string sUrl = OpenedUrl(() => typeof(AppDesktop).GetMethod("ToolsRDAToolkitMenu_Click", System.Reflection.BindingFlags.NonPublic
					| System.Reflection.BindingFlags.Instance).Invoke(app, new object[] { null, EventArgs.Empty }));
				Assert.Contains("&rec=Bib&format=bks&type=a&blvl=m&tag=500", sUrl);
			});
		}

		// Tools > Launch Web Dewey: signed in as the logged-on user
		[Fact]
		public void WebDewey_OpensSignedInAsTheUser()
		{
			WithSession((app, session) =>
			{
				string sPage = OpenedPage(() => LaunchAssociatedApplication.LaunchWebDewey(
					AppDesktop.m_SystemResourceMgr.GetString("WebDeweyURI", AppDesktop.m_ci), app.m_Options.AccessPageAccessURL,
					app.m_UserInfo.Authorization, app.m_UserInfo.Password));
				Assert.Contains("Signed in as Test Cataloger (XYZ)", sPage);
			});
		}
	}
}
