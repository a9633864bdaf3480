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
		static bool Started()
		{
			AppDesktop app = Client.app;
			return app != null && app.m_htMenus != null && app.m_htMenus.Contains("FileLogonMenu")
				&& ((MenuProperties)app.m_htMenus["FileLogonMenu"]).m_menuItem.Available;
		}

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
			Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
			// ConnexInfo.xml is read next to the assembly, which the test runner may have shadow-copied elsewhere
			string sAsmDir = Path.GetDirectoryName(typeof(AppDesktop).Assembly.Location);
			if (!File.Exists(Path.Combine(sAsmDir, "ConnexInfo.xml")))
				File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConnexInfo.xml"), Path.Combine(sAsmDir, "ConnexInfo.xml"));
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
				// the start has finished when LoadProfileTick shows File > Logon
				while (!Started() && DateTime.Now < dtEnd && failure == null)
					Thread.Sleep(200);
				Assert.Null(failure);
				AppDesktop app = Client.app;
				Assert.NotNull(app.m_htMenus);

				app.Invoke((MethodInvoker)delegate
				{
					// every command (leaf) of the menu tree is in the table, with its caption from the resources
					Assert.True(app.m_htMenus.Count >= 250);
					ToolStripMenuItem logon = ((MenuProperties)app.m_htMenus["FileLogonMenu"]).m_menuItem;
					ToolStripMenuItem logoff = ((MenuProperties)app.m_htMenus["FileLogoffMenu"]).m_menuItem;
					Assert.Equal("Logon", logon.Text);
					Assert.Equal("FileMenu", logon.OwnerItem.Name);
					// not logged on: Logon is offered, Logoff is not
					app.SetMenuEnableStates(null);
					Assert.True(logon.Enabled);
					Assert.False(logoff.Enabled);
					Assert.Equal(8, app.AppStatusBar.Panels.Count);
					// the toolbars show: the client strip's buttons stand on the strip (not in its overflow) and the quick-search
					// strip lies inside its panel
					ToolStrip client = (ToolStrip)app.Controls.Find("ClientToolStrip", true)[0];
					Control wc = app.Controls.Find("WCSearchToolStrip", true)[0];
					Assert.Equal(ToolStripItemPlacement.Main, client.Items[0].Placement);
					Assert.True(wc.Parent.ClientRectangle.Contains(wc.Bounds));
					// Window > Cascade and Tile arrange two new records (holding library and symbol as the offline Options give them)
					app.m_UserInfo.InstCode = "XYZ";
					app.m_UserInfo.HoldLibCode = "MAIN";
					app.CatalogingCreateSingleRecordBooksMenu_Click(null, EventArgs.Empty);
					app.CatalogingCreateSingleRecordBooksMenu_Click(null, EventArgs.Empty);
					ToolStripMenuItem window = (ToolStripMenuItem)((MenuProperties)app.m_htMenus["WindowCascadeMenu"]).m_menuItem.OwnerItem;
					window.ShowDropDown();
					((MenuProperties)app.m_htMenus["WindowCascadeMenu"]).m_menuItem.PerformClick();
					Form[] kids = app.MdiChildren;
					Assert.Equal(2, kids.Length);
					Assert.NotEqual(kids[0].Location, kids[1].Location);
					((MenuProperties)app.m_htMenus["WindowTileVerticallyMenu"]).m_menuItem.PerformClick();
					Assert.Equal(kids[0].Top, kids[1].Top);
					Assert.NotEqual(kids[0].Left, kids[1].Left);
					window.HideDropDown();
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
