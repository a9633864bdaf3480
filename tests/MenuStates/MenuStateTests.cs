using System;
using System.Reflection;
using System.Runtime.Serialization;
using CatRecordLib;
using Connex;
using DataLib;
using Xunit;

namespace Connex.Tests.MenuStates
{
	// The Action menu's table lookup for a record opened from the local save file, as the menu getters call it.
	public class MenuStateTests
	{
		// a local save-file record that is no workform counts as a WorldCat record (eWC_AF) and local: the row 0x12800 allows Set Status
		[Fact]
		public void LocalSaveFileRecord_MatchesStateRow_EnablesSetStatus()
		{
			Assert.True(Enabled(typeof(BibRecord), Db.Type.localBib, StatesTable.ActionLabels.eSetStatus));
		}

		// the same for a record of the local authority save file (localAuth): it is a WorldCat/AF record too, so Export is on
		[Fact]
		public void LocalAuthSaveFileRecord_MatchesStateRow_EnablesExport()
		{
			Assert.True(Enabled(typeof(AuthSFLocalRecord), Db.Type.localAuth, StatesTable.ActionLabels.eExport));
		}

		// Tools > User Tools: a tool on a menu command works out the item's state before it clicks it (a click does nothing
		// on an item left disabled when its menu was last opened): View > Toolbars > Client turns the toolbar off
		[Fact]
		public void UserToolOnAMenuCommand_ClicksTheItemLeftDisabled()
		{
			using (AppDesktop app = new AppDesktop())
			{
				BindingFlags nonPublic = BindingFlags.NonPublic | BindingFlags.Instance;
				// the menu table entry of the item (as BuildMenuHashtable makes it at the start), its state table
				var item = (global::UtilityLib.MenuProperties)FormatterServices.GetUninitializedObject(typeof(global::UtilityLib.MenuProperties));
				item.m_menuItem = (System.Windows.Forms.ToolStripMenuItem)typeof(AppDesktop).GetField("ViewToolbarsClientMenu", nonPublic).GetValue(app);
				app.m_htMenus = new System.Collections.Hashtable { { "ViewToolbarsClientMenu", item } };
				MenuUpdateHandlers handlers = new MenuUpdateHandlers();
				typeof(MenuUpdateHandlers).GetField("m_appDesktop", nonPublic).SetValue(handlers, app);
				typeof(AppDesktop).GetField("m_menuUpdateHandlers", nonPublic).SetValue(app, handlers);
				app.UserTools[0] = new UserToolDefinition(KeymapsLib.Keymaps.Type.eCommand, "ViewToolbarsClient", "", 1);
				item.m_menuItem.Enabled = false;
				typeof(AppDesktop).GetMethod("ProcessUserTool", nonPublic).Invoke(app, new object[] { 0 });
				Assert.False((bool)typeof(AppDesktop).GetField("m_bShowToolbarClient", nonPublic).GetValue(app));
			}
		}

		private static bool Enabled(Type recordType, Db.Type eDatabase, StatesTable.ActionLabels eAction)
		{
			MenuUpdateHandlers handlers = new MenuUpdateHandlers();
			// a desktop that is not logged on: LoggedOn reads only its host session, which is unset
			AppDesktop app = (AppDesktop)FormatterServices.GetUninitializedObject(typeof(AppDesktop));
			typeof(MenuUpdateHandlers).GetField("m_appDesktop", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(handlers, app);
			CatRecordLib.CatRecord rec = (CatRecordLib.CatRecord)Activator.CreateInstance(recordType, true);
			rec.DatabaseID = eDatabase;
			return handlers.DoEnableAction(eAction, rec);
		}
	}
}
