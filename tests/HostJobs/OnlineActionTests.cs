using System.Collections.Specialized;
using System.Linq;
using System.Reflection;
using Connex;
using ConnexionUISchema;
using DataLib;
using UtilityLib;
using Xunit;

namespace Connex.Tests.HostJobs
{
	// Online record actions as the record window and the save-file list run them.
	public partial class HostJobsTests
	{
		static CatRecordLib.CatRecord OpenWorldCatRecord(HostSession session, string sNumber)
		{
			HostQuery query = new HostQuery();
			query.InitializeFromCommandLine(sNumber, Db.Type.onlineBibOluc, null);
			CatRecordLib.CatRecord rec; HitList list = null; StringCollection errors = null;
			Assert.Equal(1, session.Search(databaseId.oluc, query, true, false, false, false, out rec, ref list, ref errors));
			return rec;
		}

		// Action > Save Record To Online File on an edited record: the window's close prompt ("Save record to a file
		// instead ...") is passed over, as the editor's final-action flag says
		[Fact]
		public void SaveOnline_EditedRecord_ClosesWithoutSavePrompt()
		{
			WithSession((app, session) =>
			{
				CatRecordLib.CatRecord rec = OpenWorldCatRecord(session, "#1003");
				rec.EditorEditField(0, "edited");
				Assert.True(session.SaveOnline(rec, false) > 0);
				Assert.True(app.m_RecordManager.GetActiveRecord().editor.FinalActionPerformed);
			});
		}

		// Close Window on an edited WorldCat record, Yes in the save prompt: it goes to the online save file (it went to
		// the local file: nothing told the editor what kind of record it holds)
		[Fact]
		public void CloseWindow_EditedOnlineRecordYes_SavedToOnlineFile()
		{
			WithSession((app, session) =>
			{
				CatRecordLib.CatRecord rec = OpenWorldCatRecord(session, "#1003");
				rec.editor.AddWindowClosingEvent(app.ChildWindowClosingHandler);
				rec.EditorEditField(0, "edited");
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
				timer.Tick += (s, e) =>
				{
					// Yes in the save prompt, then the save-file number's message box
					foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToArray())
						if (f.Visible && f.Modal && f.Text == "MarcEdit")
							f.Controls.OfType<System.Windows.Forms.Button>().First(b => b.Text.Replace("&", "") == "Yes").PerformClick();
						else if (f.Visible && f.Modal)
							f.Close();
				};
				timer.Start();
				AppDesktop old = Client.app;
				Client.app = app;	// the save-file number's message names the program
				// the window's Closing handler after its WM_CLOSE, as Close Window runs it (the window is not shown here)
				typeof(global::TemplateEditor.RecordEditor).GetField("m_bJustRecordClosing", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(rec.editor, true);
				try { typeof(global::TemplateEditor.RecordEditor).GetMethod("OnClosing", BindingFlags.NonPublic | BindingFlags.Instance, null,
					new[] { typeof(object), typeof(System.ComponentModel.CancelEventArgs) }, null).Invoke(rec.editor, new object[] { rec.editor, new System.ComponentModel.CancelEventArgs() }); }
				finally { Client.app = old; timer.Stop(); }
				Assert.Equal(Db.Type.onlineBibSave, rec.DatabaseID);
			});
		}

		// Edit > Validate on an edited workform: the host's answer replaces the record, which stays an edited workform
		// (Close Window asks to save it)
		[Fact]
		public void Validate_EditedWorkform_StaysAnEditedWorkform()
		{
			WithSession((app, session) =>
			{
				Assert.True(app.m_RecordManager.AddWorkform(Utility.RecordMediaType.Books, System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "WorkformBks.xml"), Db.Type.onlineBibOluc));
				CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
				rec.EditorEditField(5, "A workform title");
				StringCollection errors;
				Assert.Equal(0, session.Validate(ref rec, false, out errors));
				Assert.True(rec.IsWorkform());
				Assert.True(rec.editor.Modified);
			});
		}

		// Edit > Cut Copy Paste > Cancel Changes after an edit and a Validate (which reads the editor into the record and
		// replaces it): the record is put back as it was opened, unedited (Close Window asks nothing)
		[Fact]
		public void CancelChanges_AfterValidate_PutsBackTheRecordAsOpened()
		{
			WithSession((app, session) =>
			{
				CatRecordLib.CatRecord rec = OpenWorldCatRecord(session, "#1002");
				string sOpened = rec.GetEditorFieldText(1);
				rec.EditorEditField(1, "edited");
				StringCollection errors;
				Assert.Equal(0, session.Validate(ref rec, false, out errors));
				app.CancelChanges();
				Assert.Equal(sOpened, app.m_RecordManager.GetActiveRecord().GetEditorFieldText(1));
				Assert.False(app.m_RecordManager.GetActiveRecord().editor.Modified);
			});
		}

		// Edit > Constant Data > Apply, twice, to a record opened unedited, then Edit > Cut Copy Paste > Cancel Changes: the
		// record is put back as opened (nothing was kept before the apply, or only the record after the first one)
		[Fact]
		public void CancelChanges_AfterApplyingConstantData_PutsBackTheRecordAsOpened()
		{
			WithSession((app, session) =>
			{
				OpenWorldCatRecord(session, "#1001");
				foreach (string sNote in new[] { "Gift.", "Second gift." })
				{
					CatRecordLib.BibCDRecord cd = app.m_RecordManager.CreateBibCDRecord(Utility.RecordMediaType.Books);
					cd.AddField(new CatRecordLib.VarField("590", sNote, ' ', ' ', false));
					object[] args = { app.m_RecordManager.GetActiveRecordFromEditor(true), "Books", Utility.ApplyConstantDataFields.All, true, cd, false, false };
					Assert.True((bool)typeof(AppDesktop).GetMethod("ApplyBibCDByName", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(app, args));
				}
				app.CancelChanges();
				Assert.Empty(((CatRecordLib.BibRecord)app.m_RecordManager.GetActiveRecord()).GetFields("590"));
				Assert.False(app.m_RecordManager.GetActiveRecord().editor.Modified);
			});
		}

		// Edit > Constant Data > Online > Apply By Name on an authority record: the authority constant data record saved online
		// under that name is found (the institution went under the name index, so nothing was)
		[Fact]
		public void AuthConstantData_SavedOnline_FoundByName()
		{
			WithSession((app, session) =>
			{
				CatRecordLib.AuthCDRecord cd = app.m_RecordManager.CreateAuthCDRecord(Utility.AuthorityWorkformTypes.PersonalName);
				cd.CDName = "Names CD";
				Assert.True(session.SaveOnlineAuthCDRecord(false, Utility.ApplyConstantDataFields.All, false, false, cd));
				Assert.NotNull(app.GetOnlineAuthCDRecord("Names CD", false));
			});
		}

		// Action > Save Record To Online File on a local save-file record in its window, OK in the prompt ("OK moves this local
		// record to the online file"): the record goes online and its local file row is deleted (not left locked)
		[Fact]
		public void SaveOnline_LocalRecordOK_DeletesTheLocalRow()
		{
			WithSession((app, session) =>
			{
				typeof(AppDesktop).GetField("m_sAppExePath", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, System.AppDomain.CurrentDomain.BaseDirectory);
				app.m_LocalDbUI = new LocalDBUI(app);
				string sFile = System.IO.Path.Combine(m_sDir, "bib.db");
				Assert.True(app.m_LocalDbUI.CreateLocalFile(LocalFileBase.Type.Bib, sFile, false));
				Assert.True(app.m_LocalDbUI.m_LocalDBBib.Initialize(sFile));
				Assert.True(app.m_LocalDbUI.SaveRecord(OpenWorldCatRecord(session, "#1003"), false) > 0);
				app.SetMenuEnableStates(null);
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
				timer.Tick += (s, e) =>
				{
					// OK in the prompt, then the save-file number's message box
					foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToArray())
						if (f is SaveRecordPromptDlg && f.Visible)
							((System.Windows.Forms.Button)f.Controls.Find("IDOK", true)[0]).PerformClick();
						else if (f.Visible && f.Modal)
							f.Close();
				};
				timer.Start();
				AppDesktop old = Client.app;
				Client.app = app;	// the save-file number's message names the program
				try { Assert.True(app.m_FinalActions.SaveOnline(false, Utility.ApplyConstantDataFields.All, true, true) > 0); }
				finally { Client.app = old; timer.Stop(); }
				Assert.Equal(0, app.m_LocalDbUI.m_LocalDBBib.RecordCount);
			});
		}

		// a second save of a record the first save moved to the save file goes out as a save-file record (its slot again)
		[Fact]
		public void SaveOnline_Twice_SecondSaveKeepsTheSlot()
		{
			WithSession((app, session) =>
			{
				CatRecordLib.CatRecord rec = OpenWorldCatRecord(session, "#1005");
				long nSlot = session.SaveOnline(rec, false);
				Assert.True(nSlot > 0);
				rec.EditorEditField(0, "edited again");
				Assert.Equal(nSlot, session.SaveOnline(rec, false));
			});
		}

		// Action > Release Record Lock: the released record is no longer edited, so Replace Record is off again
		[Fact]
		public void Release_LockedRecord_ReplaceNoLongerEnabled()
		{
			WithSession((app, session) =>
			{
				OpenWorldCatRecord(session, "#1005");
				Assert.True(app.m_FinalActions.Lock(false));
				MenuUpdateHandlers menus = (MenuUpdateHandlers)typeof(AppDesktop)
					.GetField("m_menuUpdateHandlers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(app);
				CatRecordLib.CatRecord rec = app.m_RecordManager.GetActiveRecord();
				Assert.True(menus.DoEnableAction(StatesTable.ActionLabels.eReplace, rec));

				Assert.True(app.m_FinalActions.Release(false));
				Assert.False(rec.Locked);
				Assert.False(menus.DoEnableAction(StatesTable.ActionLabels.eReplace, rec));
			});
		}

		// Holdings > Update Holdings on an untouched WorldCat record: the record the host sends back is not edited
		// (Replace Record stays off, Lock does not warn of lost changes)
		[Fact]
		public void UpdateHoldings_UntouchedRecord_StaysUnedited()
		{
			WithSession((app, session) =>
			{
				CatRecordLib.CatRecord rec = OpenWorldCatRecord(session, "#1002");
				StringCollection validation;
				Assert.True(session.UpdateHoldings(ref rec, false, false, out validation));
				Assert.False(rec.IsModified());
			});
		}

		// Authorities > Show > By Online Save File Status with an In process authority record in the save file: the dialog
		// counts it, and OK with "Workflow in process" ticked opens it (the one hit); other windows it shows are noted and closed
		[Fact]
		public void AuthShowByStatus_InProcessRecord_CountedAndOpened()
		{
			WithSession((app, session) =>
			{
				HostQuery query = new HostQuery();
				query.InitializeCommand("ar:2003", Db.Type.onlineAuth);
				CatRecordLib.CatRecord rec; HitList list = null; StringCollection errors = null;
				Assert.Equal(1, session.Search(databaseId.CorcAuthDB, query, true, false, false, false, out rec, ref list, ref errors));
				Assert.True(session.SaveOnline(rec, false) > 0);
				string sSeen = "";
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
				timer.Tick += (s, e) =>
				{
					foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToArray())
						if (f is SavefileAuthShowByStatusDlg && f.Visible && sSeen == "")
						{
							System.Windows.Forms.CheckBox box = (System.Windows.Forms.CheckBox)f.Controls.Find("WorkflowInProcess", true)[0];
							sSeen += "in process " + box.Text;
							box.Checked = true;
							((System.Windows.Forms.Button)f.Controls.Find("IDOK", true)[0]).PerformClick();
						}
						else if (f != app && f.Modal)
						{
							sSeen += ", then " + f.Text;
							f.DialogResult = System.Windows.Forms.DialogResult.Cancel;
						}
				};
				timer.Start();
				typeof(AppDesktop).GetMethod("LaunchAuthoritiesShowByOnlineSaveFileStatusMenu", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(app, null);
				timer.Stop();
				Assert.Equal("in process (1)", sSeen);
				Assert.Equal(Db.Type.onlineAuthSave, app.m_RecordManager.GetActiveRecord().DatabaseID);
			});
		}

		// Action > Recall Submitted Record on a save-file record opened again: the window's record takes the In process the
		// host sends back (the status bar and Set Status read it), not the In Review it was opened with
		[Fact]
		public void RecallSubmitted_ReopenedRecord_TakesTheReturnedWorkflow()
		{
			WithSession((app, session) =>
			{
				long nSlot = session.SaveOnline(OpenWorldCatRecord(session, "#1001"), false);
				HostQuery query = new HostQuery();
				query.InitializeCommand(nSlot.ToString(), Db.Type.onlineBibSave);
				CatRecordLib.CatRecord rec; HitList list = null; StringCollection errors = null, validation;
				Assert.Equal(1, session.Search(databaseId.corc3Save, query, true, false, false, false, out rec, ref list, ref errors));
				Assert.True(session.SubmitForReview(ref rec, "ABC", false, out validation) > -1);
				Assert.Equal(1, session.Search(databaseId.corc3Save, query, true, false, false, false, out rec, ref list, ref errors));
				Assert.Equal(Utility.WorkflowStatus.eInReview, rec.WorkflowStatus);
				Assert.True(session.RecallSubmitted(rec, false));
				Assert.Equal(Utility.WorkflowStatus.eInProcess, app.m_RecordManager.GetActiveRecord().WorkflowStatus);
			});
		}

		// Cataloging > Search > Online Save File, then a record from the list: it takes its workflow, My Status and
		// review status (the host sends them with the record), so Set Status shows them and Recall Submitted Record can be offered
		[Fact]
		public void SaveFileList_RecordTakesItsStatusesFromTheRow()
		{
			WithSession((app, session) =>
			{
				app.m_ListManager = new ListManager(app);
				CatRecordLib.CatRecord saved = OpenWorldCatRecord(session, "#1004");
				long nSlot = session.SaveOnline(saved, false);
				Assert.True(nSlot > 0);
				// the save reply keeps the WorldCat record's holdings (the window header)
				Assert.True(saved.Held);
				Assert.Equal(3, saved.HoldingsCount);
				HostQuery query = new HostQuery();
				query.InitializeCommand("sm:XYZ", Db.Type.onlineBibSave);
				CatRecordLib.CatRecord rec; HitList list = null; StringCollection errors = null, validation;
				Assert.True(session.Search(databaseId.corc3Save, query, false, false, false, false, out rec, ref list, ref errors) > 1);
				foreach (StringCollection row in list.Data)
				{
					if (row[3] == nSlot.ToString())
					{
						Assert.Equal(1, session.GetItem(list, int.Parse(row[0]), 1, list.Data.Count, false, false, out rec));
						Assert.True(session.SubmitForReview(ref rec, "ABC", false, out validation) > -1);
					}
				}

				list = null;
				Assert.True(session.Search(databaseId.corc3Save, query, false, false, false, false, out rec, ref list, ref errors) > 1);
				int nSeen = 0;
				foreach (StringCollection row in list.Data)
				{
					int nRow = int.Parse(row[0]);
					Assert.Equal(1, session.GetItem(list, nRow, nRow, list.Data.Count, false, false, out rec));
					if (rec.SavefileNumber == 1)
					{
						Assert.Equal("check series", rec.MyStatus);
						Assert.Equal(Utility.WorkflowStatus.eInProcess, rec.WorkflowStatus);
						nSeen++;
					}
					if (rec.SavefileNumber == nSlot)
					{
						Assert.Equal(Utility.ReviewStatus.eSubmitted, rec.ReviewStatus);
						nSeen++;
					}
				}
				Assert.Equal(2, nSeen);
			});
		}

		// Action > Replace Record with an attached file whose upload ends in an error: the error is shown and the edited record
		// is not replaced (it stays locked), as the remoting manager's completion reports it
		[Fact]
		public void ReplaceAfterUpload_UploadError_RecordNotReplaced()
		{
			WithSession((app, session) =>
			{
				app.m_LocalDbUI = new LocalDBUI(app);
				OpenWorldCatRecord(session, "#1005");
				Assert.True(app.m_FinalActions.Lock(false));
				app.m_RecordManager.GetActiveRecord().EditorEditField(0, "edited");
				global::Remoting.RemoteResponse response = new global::Remoting.RemoteResponse();
				response.status = global::Remoting.RemoteResponse.Status.SYSTEMERROR;
				response.sError = "The upload failed.";
				response.uploadResponse = new global::Remoting.UploadResponse();
				response.uploadResponse.sMenuAction = "ActionReplaceRecordMenu";
				response.uploadResponse.actionObj = app.m_FinalActions;
				global::Remoting.RemoteRequestCompleteEventArgs done = new global::Remoting.RemoteRequestCompleteEventArgs();
				typeof(global::Remoting.RemoteRequestCompleteEventArgs).GetField("response", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(done, response);
				int nBoxes = 0;
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
				timer.Tick += (s, e) =>
				{
					// OK in the error's message box
					foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToArray())
						if (f.Visible && f.Modal)
						{
							nBoxes++;
							f.Close();
						}
				};
				timer.Start();
				try { app.RemoteRequestCompleteHandler(null, done); }
				finally { timer.Stop(); }
				Assert.True(app.m_RecordManager.GetActiveRecord().Locked);
				Assert.Equal(1, nBoxes);
			});
		}
	}
}
