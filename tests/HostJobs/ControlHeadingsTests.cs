using System.Linq;
using ConnexionUISchema;
using Xunit;

namespace Connex.Tests.HostJobs
{
	// Edit > Control Headings and Action > Lock Linked Authority Record: a controlled heading carries its
	// authority link (between two TABs in the editor's field text, Authority/Link in the record).
	public partial class HostJobsTests
	{
		// Control Single on the 100 of #1003 (a see reference of authority record 2001, the record's first variable
		// field: row 0) controls it; Lock Linked Authority Record then opens authority record 2001 locked and unedited
		[Fact]
		public void ControlSingle_LockLinkedAuthorityRecord()
		{
			WithSession((app, session) =>
			{
				CatRecordLib.CatRecord rec = OpenWorldCatRecord(session, "#1003");
				rec.editor.SetActiveRow(0);
				Assert.True(app.m_FinalActions.ControlHeading(false));
				Assert.True(rec.IsActiveFieldControled());
				// the heading chosen in the dialog is confirmed with the host: its success is reported
				AuthControlRecType request = new AuthControlRecType { bibTag = "100", i1 = "1", i2 = " ", origHeadingText = "Twain, Mark,\u01c2d 1835-1910.",
					AuthControlType = AuthControlType.FINALIZE };
				AuthControlFinalizeType finalize = new AuthControlFinalizeType { HeadingEntryData = "2001", HeadingTextBibTagInd = "100x1 " };
				Assert.True(session.FinalizeHeading(false, ref request, ref finalize));
				Assert.Contains("\t2001\tTwain, Mark,", rec.editor.GetVarFields(false)[0]);

				app.m_FinalActions.LockLinkedAuthorityRecord(false);
				CatRecordLib.CatRecord auth = app.m_RecordManager.GetActiveRecord();
				Assert.True(auth.IsAuthRecord());
				Assert.Equal("n  79021164", auth.GetControlNumber());
				Assert.True(auth.Locked);
				// the lock's reload is no edit: closing the window asks nothing of saving
				Assert.False(auth.IsModified());
			});
		}

		// Control All on #1003 (its 100 is the see reference of authority record 2001) gives the authorized heading,
		// controlled, and the record keeps the link; Uncontrol All drops it
		[Fact]
		public void ControlAll_UncontrolAll()
		{
			WithSession((app, session) =>
			{
				OpenWorldCatRecord(session, "#1003");
				Assert.True(app.m_FinalActions.ControlAllHeadings(false));
				CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
				Assert.True(rec.HasControlledField());
				rec.GetDataFromEditor();
				rec.CreateXMLNodes();
				Assert.Equal(2, rec.DocumentElement.GetElementsByTagName("Link").Cast<System.Xml.XmlNode>().Count(n => n.InnerText == "2001"));

				app.m_FinalActions.UncontrolAll(false);
				Assert.False(rec.HasControlledField());
				rec.GetDataFromEditor();
				rec.CreateXMLNodes();
				Assert.Equal(0, rec.DocumentElement.GetElementsByTagName("Authority").Count);
			});
		}
	}
}
