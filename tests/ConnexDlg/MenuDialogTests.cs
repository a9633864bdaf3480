using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Connex;
using UtilityLib;
using Xunit;

namespace Connex.Tests.ConnexDlg
{
	// runs alone: the program's start changes the working folder and the static Client.app
	[CollectionDefinition("ConnexStarted", DisableParallelization = true)]
	public class ConnexStartedCollection { }

	// Each dialog family opened once through the menu handler of a started program (as StartTests starts it), then
	// cancelled from the test thread. Needs DISPLAY.
	[Collection("ConnexStarted")]
	public class MenuDialogTests
	{
		// the menu handler and the dialog it opens
		static readonly string[,] Menus =
		{
			{ "CatalogingSearchLocalSaveFileMenu_Click", "SearchLocalBibDlg" },
			{ "MCSCatalogingSearchLocalFileMenu_Click", "SearchLocalMCSDlg" },
			{ "FileLocalFileManagerMenu_Click", "LocalFileManagerDlg" },
			{ "ToolsOptionsMenu_Click", "OptionsDlg" },
			{ "BatchEnterBibliographicSearchKeysMenu_Click", "BatchEnterSearchKeysDlg" },
			{ "CatalogingSearchLocalConstantDataMenu_Click", "SearchLocalBibConstantDataDlg" },
			{ "ToolsKeymapsMenu_Click", "KeymapsDlg" },
			{ "ToolsTextStringsMenu_Click", "TextStringsDlg" },
			{ "ToolsUserToolsAssignMenu_Click", "UserToolsAssignDlg" },
			{ "HelpAboutVELTARIXConnexionClientMenu_Click", "AboutBoxDlg" },
			{ "ViewUserInformationMenu_Click", "DisplayUserInfoDlg" },
			{ "ToolsMacrosConverttoVersion3MacroFormatMenu_Click", "MacroConverterDlg" },
		};

		static Form OpenDialog(AppDesktop app)
		{
			Form found = null;
			app.Invoke((MethodInvoker)delegate
			{
				foreach (Form f in Application.OpenForms)
					if (f != app && f.Visible && f.Modal)
						found = f;
			});
			return found;
		}

		// calls the handler on the UI thread, waits for its modal dialog, notes type/caption/controls, cancels it and
		// waits for the handler to return
		static string OpenAndCancel(AppDesktop app, string sHandler)
		{
			MethodInfo m = typeof(AppDesktop).GetMethod(sHandler, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			ManualResetEvent done = new ManualResetEvent(false);
			app.BeginInvoke((MethodInvoker)delegate
			{
				try { m.Invoke(app, new object[] { null, EventArgs.Empty }); }
				finally { done.Set(); }
			});
			string sSeen = sHandler + ": no dialog";
			DateTime dtEnd = DateTime.Now.AddSeconds(30);
			Form dlg;
			while ((dlg = OpenDialog(app)) == null && !done.WaitOne(100) && DateTime.Now < dtEnd) { }
			if (dlg != null)
			{
				Thread.Sleep(300);	// let it lay out
				app.Invoke((MethodInvoker)delegate
				{
					sSeen = dlg.GetType().Name + (dlg.Text.Length > 0 && dlg.Controls.Count > 0 ? " laid out" : " empty");
					dlg.DialogResult = DialogResult.Cancel;
				});
			}
			// close what else the handler may still show (a message box), so no window stays open
			while (!done.WaitOne(500) && DateTime.Now < dtEnd)
				if ((dlg = OpenDialog(app)) != null)
				{
					sSeen += ", then " + dlg.GetType().Name;
					app.Invoke((MethodInvoker)delegate { dlg.DialogResult = DialogResult.Cancel; });
				}
			return done.WaitOne(0) && OpenDialog(app) == null ? sSeen : sSeen + ", not closed";
		}

		[Fact]
		public void EachDialogFamily_OpensLaidOutFromItsMenu_AndCloses()
		{
			string sHome = Path.Combine(Path.GetTempPath(), "connexdlg-" + Guid.NewGuid().ToString("N"));
			string sOldCwd = Environment.CurrentDirectory;
			string sOldXdg = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", sHome);
			Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
			// a profile left with Large toolbar icons (Tools > Options > Toolbar) and the MCS Cataloging menu on, the rest as the
			// program's Options.xml gives it
			string sProfile = Path.Combine(sHome, "VELTARIX", "Connex", "Profiles", "Default");
			Directory.CreateDirectory(sProfile);
			File.WriteAllText(Path.Combine(sProfile, "Options.xml"), File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Options.xml"))
				.Replace("<section name=\"Options\">", "<section name=\"Options\">\n    <item key=\"ToolbarIconSize\" value=\"1\" />\n    <item key=\"MCSCatMenuEnable\" value=\"True\" />"));
			string sAsmDir = Path.GetDirectoryName(typeof(AppDesktop).Assembly.Location);
			if (!File.Exists(Path.Combine(sAsmDir, "ConnexInfo.xml")))
				File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConnexInfo.xml"), Path.Combine(sAsmDir, "ConnexInfo.xml"));
			AppDesktop oldApp = Client.app;
			AppDesktop app = null;
			Exception failure = null;
			ManualResetEvent made = new ManualResetEvent(false);
			Thread ui = new Thread(() =>
			{
				try
				{
					// as Client() makes it (Client makes it only once per process)
					app = Client.app = new AppDesktop();
					made.Set();
					Application.Run(app);
				}
				catch (Exception e) { failure = e; made.Set(); }
			});
			ui.SetApartmentState(ApartmentState.STA);
			try
			{
				ui.Start();
				Assert.True(made.WaitOne(60000));
				Assert.Null(failure);
				// the start has finished when LoadProfileTick shows File > Logon
				DateTime dtEnd = DateTime.Now.AddSeconds(90);
				while (failure == null && DateTime.Now < dtEnd && !(app.IsHandleCreated && (bool)app.Invoke((Func<bool>)(() =>
					app.m_htMenus != null && app.m_htMenus.Contains("FileLogonMenu")
					&& ((MenuProperties)app.m_htMenus["FileLogonMenu"]).m_menuItem.Available))))
					Thread.Sleep(200);
				Assert.Null(failure);

				string sExpected = "", sSeen = "";
				for (int i = 0; i < Menus.GetLength(0); i++)
				{
					sExpected += Menus[i, 1] + " laid out\n";
					sSeen += OpenAndCancel(app, Menus[i, 0]) + "\n";
				}
				// Action > Set Status with the first row of the local bib list selected (two records, so the list opens)
				app.Invoke((MethodInvoker)delegate
				{
					for (int i = 0; i < 2; i++)
						app.m_LocalDbUI.SaveRecord(app.m_RecordManager.ConvertRecord(Connex.Tests.LocalJobs.LocalFileTests.Cdf, 0), false);
					app.m_LocalDbUI.m_LocalDBBib.Search(null, null, null, null, false, true);
				});
				sExpected += "SetStatusDlg laid out\n";
				sSeen += OpenAndCancel(app, "ActionSetStatusMenu_Click") + "\n";
				app.Invoke((MethodInvoker)delegate { app.Close(); });
				Assert.True(ui.Join(30000));
				Assert.Null(failure);
				Assert.Equal(sExpected, sSeen);
			}
			finally
			{
				Client.app = oldApp;
				Environment.CurrentDirectory = sOldCwd;
				Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", sOldXdg);
			}
		}
	}
}
