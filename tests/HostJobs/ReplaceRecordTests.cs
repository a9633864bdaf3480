using System.Collections.Specialized;
using System.Linq;
using Connex;
using ConnexionUISchema;
using DataLib;
using Xunit;

namespace Connex.Tests.HostJobs
{
	// After a host action the record the host sends back takes the place of the open one (RecordManager.ReplaceActiveRecord):
	// its window must show that record's fields, not go empty.
	public partial class HostJobsTests
	{
		// the variable-field tags the record window shows
		static string EditorTags(CatRecordLib.CatRecord rec)
		{
			return string.Join(" ", rec.editor.GetVarFields(false).Cast<string>().Select(s => s.Substring(2, 3)));
		}

		// Action > Lock WorldCat Record: the window shows the locked record (plus the call-number field the lock adds);
		// Holdings > Delete Holdings then: the window shows the record the host sent back (the added field gone)
		[Fact]
		public void LockThenDeleteHoldings_WindowShowsTheReturnedRecord()
		{
			WithSession((app, session) =>
			{
				HostQuery query = new HostQuery();
				query.InitializeFromCommandLine("#1001", Db.Type.onlineBibOluc, null);
				CatRecordLib.CatRecord rec; HitList list = null; StringCollection errors = null;
				Assert.Equal(1, session.Search(databaseId.oluc, query, true, false, false, false, out rec, ref list, ref errors));
				Assert.Equal("020 100 245 260 650", EditorTags(rec));

				Assert.True(app.m_FinalActions.Lock(false));
				rec = app.m_RecordManager.GetActiveRecord();
				Assert.True(rec.Locked);
				Assert.Equal("020 092 100 245 260 650", EditorTags(rec));

				StringCollection validation;
				Assert.True(session.DeleteHoldings(ref rec, false, out validation));
				Assert.Same(rec, app.m_RecordManager.GetActiveRecord());
				Assert.Equal("020 100 245 260 650", EditorTags(rec));
			});
		}
	}
}
