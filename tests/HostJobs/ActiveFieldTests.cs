using System.Reflection;
using Connex;
using Xunit;

namespace Connex.Tests.HostJobs
{
	// Jobs that read the field at the cursor (CatRecord.GetEditorActiveField: its tag; GetEditorActiveFieldData: the
	// editor line, flag + tag + indicators + data) in a WorldCat record the host stand-in opens.
	public partial class HostJobsTests
	{
		// opens WorldCat record 1001 and puts the cursor in a new last field sField (an editor line, "077608...")
		static CatRecordLib.CatRecord OpenWithField(HostSession session, string sField)
		{
			CatRecordLib.CatRecord rec = OpenWorldCatRecord(session, "#1001");
			int nLast = rec.editor.FieldCount - 1;
			rec.editor.SetActiveItem(global::TemplateEditor.RecordEditor.MarcColumn.Field, nLast, 0, false);
			rec.EditorInsertNewField(true, sField);
			rec.editor.SetActiveItem(global::TemplateEditor.RecordEditor.MarcColumn.Field, nLast + 1, 0, false);
			return rec;
		}

		// Edit > Insert From Cited Record (HostSession.InsertCitedRecordData): a 776 naming record 1002 becomes that
		// record's heading, title and number under the same tag and indicators
		[Fact]
		public void InsertFromCitedRecord_FieldTakesTheCitedRecord()
		{
			WithSession((app, session) =>
			{
				CatRecordLib.CatRecord rec = OpenWithField(session, "077608(OCoLC)1002");
				Assert.True(session.InsertCitedRecordData(false));
				Assert.Equal("77608Twain, Mark, 1835-1910. \u01c2t The adventures of Tom Sawyer / Mark Twain. \u01c2w (OCoLC)1002",
					rec.GetEditorFieldText(rec.GetEditorActiveIndex()).Substring(1));
			});
		}

		// Edit > Guided Entry > Edit is offered with the cursor in a 583 (as in a 006 or 541)
		[Fact]
		public void GuidedEntryEdit_EnabledInA583()
		{
			WithSession((app, session) =>
			{
				OpenWithField(session, "0583  withdrawn");
				MenuUpdateHandlers handlers = (MenuUpdateHandlers)typeof(AppDesktop)
					.GetField("m_menuUpdateHandlers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(app);
				Assert.True(handlers.GetMenuEnableState("EditGuidedEntryEditMenu"));
			});
		}
	}
}
