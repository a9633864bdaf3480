using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Connex;
using UtilityLib;
using Xunit;

namespace Connex.Tests.ConnexApp
{
	// The program's start as Main does it: Client makes the main window, Application.Run shows it, the profile timer
	// loads the first profile from the start-up files next to the program. Needs DISPLAY.
	public class StartTests
	{
		// start the program, wait for the profile load, check the menu tree, the per-state enabling and the status
		// bars, close it, and find the profile's settings saved
		[Fact]
		public void Start_LoadsProfile_BuildsMenusAndStatusBars_SavesOnClose()
		{
			string sHome = Path.Combine(Path.GetTempPath(), "connexapp-" + Guid.NewGuid().ToString("N"));
			string sOldCwd = Environment.CurrentDirectory;
			string sOldXdg = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", sHome);
			// the program looks for its start-up files in the working folder, as when started from its install folder
			Environment.CurrentDirectory = Path.GetDirectoryName(typeof(AppDesktop).Assembly.Location);
			Exception failure = null;
			Thread ui = new Thread(() =>
			{
				try
				{
					new Client();
					Application.Run(Client.app);
				}
				catch (Exception e) { failure = e; }
			});
			ui.SetApartmentState(ApartmentState.STA);
			try
			{
				ui.Start();
				DateTime dtEnd = DateTime.Now.AddSeconds(90);
				while ((Client.app == null || Client.app.m_htMenus == null || !Client.app.IsHandleCreated) && DateTime.Now < dtEnd && failure == null)
					Thread.Sleep(200);
				Assert.Null(failure);
				AppDesktop app = Client.app;
				Assert.NotNull(app.m_htMenus);

				app.Invoke((MethodInvoker)delegate
				{
					// every menu item of the tree is in the table, with its caption from the resources
					Assert.True(app.m_htMenus.Count >= 300);
					ToolStripMenuItem logon = ((MenuProperties)app.m_htMenus["FileLogonMenu"]).m_menuItem;
					ToolStripMenuItem logoff = ((MenuProperties)app.m_htMenus["FileLogoffMenu"]).m_menuItem;
					Assert.Equal("Logon", logon.Text);
					Assert.Equal("FileMenu", logon.OwnerItem.Name);
					// not logged on: Logon is offered, Logoff is not
					app.SetMenuEnableStates(null);
					Assert.True(logon.Enabled);
					Assert.False(logoff.Enabled);
					Assert.Equal(8, app.AppStatusBar.Panels.Count);
					Assert.Equal(9, app.ActionStatusBar.Panels.Count);
					app.Close();
				});
				Assert.True(ui.Join(30000));
				Assert.Null(failure);
				string sOptions = Path.Combine(sHome, "VELTARIX\\Connex", "Profiles", AppDesktop.AppCurrentProfileName, "Options.xml");
				Assert.Contains("ViewStatusBarState", File.ReadAllText(sOptions));
			}
			finally
			{
				Environment.CurrentDirectory = sOldCwd;
				Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", sOldXdg);
			}
		}
	}
}
