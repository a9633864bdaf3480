using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Windows.Forms;
using KeymapsLib;
using UtilityLib;
using Xunit;

namespace Connex.Tests.Keymaps
{
	public class KeymapTests : IDisposable
	{
		readonly string m_sDir = Path.Combine(Path.GetTempPath(), "keymaps-" + Guid.NewGuid().ToString("N"));
		readonly string m_sAppDir;

		public KeymapTests()
		{
			m_sAppDir = Path.Combine(m_sDir, "app");
			Directory.CreateDirectory(m_sAppDir);
			// The application keymap the part ships next to the program.
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AppKeymap.Keymap.xml"), Path.Combine(m_sAppDir, "AppKeymap.Keymap.xml"));
			// The character list comes from ALAChars, which reads the alachars file Connex puts in %APPDATA%/VELTARIX/Connex.
			string sConnex = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "VELTARIX", "Connex");
			Directory.CreateDirectory(sConnex);
			if (!File.Exists(Path.Combine(sConnex, "ALAChars.txt")))
				File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ALAChars.txt"), Path.Combine(sConnex, "ALAChars.txt"));
		}

		public void Dispose()
		{
			Directory.Delete(m_sDir, true);
		}

		/// <summary>Builds Keymaps as AppDesktop does: a File > Print menu, its menu table and the profile folder.</summary>
		KeymapsLib.Keymaps Create(bool bIgnoreAppDefault)
		{
			MenuStrip menu = new MenuStrip();
			ToolStripMenuItem file = new ToolStripMenuItem("&File");
			ToolStripMenuItem print = new ToolStripMenuItem("&Print...") { Name = "FilePrintMenu" };
			file.DropDownItems.Add(print);
			menu.Items.Add(file);
			Hashtable htMenus = new Hashtable();
			htMenus["FilePrintMenu"] = new MenuProperties(print, null, "FilePrint", "FilePrintMenu", "Print", null, true, true, true, true, -1, "", "Print", "File");
			return new KeymapsLib.Keymaps("Connex", m_sAppDir, m_sDir, "Custom", bIgnoreAppDefault, menu,
				new[] { "FilePrintMenu" }, Path.Combine(m_sDir, "TextStrings.xml"), htMenus);
		}

		[Fact]
		public void AssignedKeysSurviveSaveAndReload()
		{
			KeymapsLib.Keymaps keymaps = Create(false);
			Keymap keymap = keymaps.DefKeymap;
			Assert.True(keymap.AssignKey("Alt+P", KeymapsLib.Keymaps.m_sCommand, keymaps.MapMenuToId("FilePrint")));
			Assert.True(keymap.AssignKey("Alt+M", KeymapsLib.Keymaps.m_sMacro, "Cataloging!AddField"));
			Assert.True(keymap.AssignKey("Alt+T", KeymapsLib.Keymaps.m_sString, "Greeting"));
			Assert.True(keymap.AssignKey("Alt+E", KeymapsLib.Keymaps.m_sCharacter, keymaps.MapCharToId("\u00e9")));
			keymap.SaveKeyDefinition();
			Assert.True(File.Exists(Path.Combine(m_sDir, "Custom.Keymap.xml")));

			KeymapsLib.Keymaps reloaded = Create(false);
			StringCollection keys = new StringCollection();
			reloaded.DefKeymap.FindMapping(KeymapsLib.Keymaps.m_sCommand, "FilePrintMenu", ref keys);
			Assert.Equal(new[] { "Alt+P" }, new[] { keys[0] });
			string sValue = null;
			Assert.Equal(KeymapsLib.Keymaps.Type.eCharacter, reloaded.GetKeyValue("Alt+E", ref sValue));
			Assert.Equal("\u00e9", sValue);
			Assert.Equal(KeymapsLib.Keymaps.Type.eMacro, reloaded.GetKeyValue("Alt+M", ref sValue));
			Assert.Equal("Cataloging!AddField", sValue);
			Assert.Equal(KeymapsLib.Keymaps.Type.eText, reloaded.GetKeyValue("Alt+T", ref sValue));
			Assert.Equal(KeymapsLib.Keymaps.Type.eCommand, reloaded.GetKeyValue("Alt+P", ref sValue));
			Assert.Equal("FilePrintMenu", sValue);
		}

		[Fact]
		public void UserKeymapOverridesApplicationKeymapAndDisabledDefaultsStayDisabled()
		{
			KeymapsLib.Keymaps keymaps = Create(false);
			string sValue = null;
			// The shipped application keymap binds Ctrl+P to File > Print.
			Assert.Equal(KeymapsLib.Keymaps.Type.eCommand, keymaps.GetKeyValue("Ctrl+P", ref sValue));
			keymaps.DefKeymap.AssignKey("Ctrl+P", KeymapsLib.Keymaps.m_sString, "Greeting");
			Assert.Equal(KeymapsLib.Keymaps.Type.eText, keymaps.GetKeyValue("Ctrl+P", ref sValue));

			// Deleting an application default in the keymaps dialog disables it, in the exclusion keymap.
			Assert.True(keymaps.AppKeymap.RemoveKey("Ctrl+F"));
			Assert.Equal(KeymapsLib.Keymaps.Type.eNone, Create(false).GetKeyValue("Ctrl+F", ref sValue));
			Assert.True(keymaps.AppKeymap.RemoveKey("Ctrl+F"));
			Assert.Equal(KeymapsLib.Keymaps.Type.eCommand, Create(false).GetKeyValue("Ctrl+F", ref sValue));
			StringCollection names = new StringCollection();
			keymaps.GetKeymapNames(ref names);
			Assert.False(names.Contains("AppExclusions"));
			Assert.Equal(KeymapsLib.Keymaps.Type.eNone, Create(true).GetKeyValue("Ctrl+F", ref sValue));
		}

		// Tools > Keymaps, File > Print: its disabled default Ctrl+P selected with the key box empty enables Assign, which
		// enables the default again.
		[Fact]
		public void KeymapsDialog_DisabledDefaultSelected_AssignEnablesItAgain()
		{
			KeymapsLib.Keymaps keymaps = Create(false);
			Assert.True(keymaps.AppKeymap.RemoveKey("Ctrl+P"));
			AppDesktop.m_ci = new System.Globalization.CultureInfo("en-US");
			AppDesktop.m_MessageResourceMgr = new System.Resources.ResourceManager("Connex.MessageStrings", typeof(AppDesktop).Assembly);
			string sOptions = Path.Combine(m_sDir, "Options.xml");
			File.WriteAllText(sOptions, "<?xml version=\"1.0\" encoding=\"utf-8\"?><UserOptions />");
			using (AppDesktop app = new AppDesktop())
			{
				app.m_htMenus = new Hashtable();
				app.m_htMenus["FilePrintMenu"] = new MenuProperties(null, null, "FilePrint", "FilePrintMenu", "Print", null, true, true, true, true, -1, "", "Print", "File");
				var options = new global::OptionsLib.Options(new ProfileSettings(sOptions), new System.Resources.ResourceManager("Connex.SystemStrings", typeof(AppDesktop).Assembly),
					AppDesktop.m_MessageResourceMgr, AppDesktop.m_ci, m_sDir);
				using (var dlg = new global::Connex.KeymapsDlg(options, keymaps, app))
				{
					dlg.Show();
					ListBox current = (ListBox)dlg.Controls.Find("CurrentKeysListBox", true)[0];
					Button assign = (Button)dlg.Controls.Find("AssignButton", true)[0];
					current.SelectedItem = "Ctrl+PDisabled";
					Assert.True(assign.Enabled);
					assign.PerformClick();
					Assert.False(keymaps.AppKeymap.IsExcluded("Ctrl+P"));
				}
			}
		}
	}
}
