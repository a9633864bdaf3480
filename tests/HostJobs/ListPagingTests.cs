using System.Collections.Specialized;
using Connex;
using ConnexionUISchema;
using DataLib;
using UtilityLib;
using Xunit;

namespace Connex.Tests.HostJobs
{
	// WorldCat lists of more than one page (the store's 105 "Lectures on birds" records; the client pages by 100) and the
	// online save file, through Connex's HostSession against the host stand-in (started by tests/Host's fixture).
	public partial class HostJobsTests
	{
		// View > Navigate Records And Lists > Next / Previous 100 Records: HostSession.BrowseNext over the list
		[Fact]
		public void SearchWorldCat_ListOfTwoPages_NextAndPrevious()
		{
			WithSession((app, session) =>
			{
				CatRecordLib.CatRecord rec; HitList list = null; StringCollection errors = null;
				Assert.Equal(105, session.Search(databaseId.oluc, Query("ti:birds"), false, false, false, false, out rec, ref list, ref errors));
				Assert.Equal(100, list.Data.Count);

				HitList next = null;
				Assert.True(session.BrowseNext(list, false, false, false, ref next));
				Assert.Equal(5, next.Data.Count);
				Assert.Equal("101", ((OLUCBriefTruncListEntry)next.Data[0]).RelativeRecNumber);
				Assert.Equal(105, next.DataSetSize);

				HitList back = null;
				Assert.True(session.BrowseNext(next, true, false, false, ref back));
				Assert.Equal("1", ((OLUCBriefTruncListEntry)back.Data[0]).RelativeRecNumber);
			});
		}

		// Cataloging > Search > Online Save File, "sn:1": the record opens with its save-file number (the window title's
		// "Save File n"), read from the record's Admin/SaveFile/Slot
		[Fact]
		public void SearchOnlineSaveFile_RecordKeepsItsSaveFileNumber()
		{
			WithSession((app, session) =>
			{
				HostQuery query = new HostQuery();
				query.InitializeCommand("sn:1", Db.Type.onlineBibSave);
				CatRecordLib.CatRecord rec; HitList list = null; StringCollection errors = null;
				Assert.Equal(1, session.Search(databaseId.corc3Save, query, false, false, false, false, out rec, ref list, ref errors));
				Assert.Equal(1, rec.SavefileNumber);
				// and with its workflow and My Status (Admin/CORCInfo), which Set Status offers
				Assert.Equal("check series", rec.MyStatus);
				Assert.Equal(Utility.WorkflowStatus.eInProcess, rec.WorkflowStatus);
			});
		}

		// the macro/COM Search of the online save file ("bs", the code HostSession records for it): Client.Search builds the
		// save file's query (sf, the save-file number) and finds its record
		[Fact]
		public void MacroSearchOfTheOnlineSaveFile()
		{
			WithSession((app, session) =>
			{
				app.m_LocalDbUI = new LocalDBUI(app);
				AppDesktop old = Client.app;
				Client.app = app;
				Client client = (Client)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(Client));
				try { Assert.Equal(1, client.Search("bs", "sf:1")); }
				finally { Client.app = old; }
			});
		}
	}
}
