using System;
using System.Reflection;
using System.Windows.Forms;
using DataLib;
using Xunit;

namespace Connex.Tests.ConnexDlg
{
	// The dialogs of Connex.exe, opened as the menu handlers open them (Xvfb display needed).
	public class DialogTests
	{
		static T Find<T>(Control parent, Func<T, bool> pick) where T : Control
		{
			foreach (Control c in parent.Controls)
			{
				if (c is T t && pick(t))
					return t;
				T inner = Find(c, pick);
				if (inner != null)
					return inner;
			}
			return null;
		}

		static void Pump()
		{
			for (int i = 0; i < 10; i++)
				Application.DoEvents();
		}

		// Cataloging > Search > Online Save File: OK gives the index rows that AppDesktop hands to
		// HostQuery.Initialize with the save-file index type.
		[Fact]
		public void SaveFileSearch_OK_GivesQueryTheHostQueryTakes()
		{
			using (var dlg = new global::Connex.SearchCatSFDlg(null))
			{
				dlg.Show();
				Pump();
				var rows = (global::Connex.SearchRows)typeof(global::Connex.SearchCatSFDlg)
					.GetField("m_Rows", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dlg);
				rows.IndexCombos[0].SelectedItem = "ti:";
				rows.TermCombos[0].Text = "river";
				Find<Button>(dlg, b => b.Name == "IDOK").PerformClick();

				Assert.Equal(DialogResult.OK, dlg.DialogResult);
				Assert.Equal(ConnexionUISchema.queryType.generic, dlg.QueryType);
				Assert.Equal("ti", dlg.QueryList[0, 0]);
				Assert.Equal("river", dlg.QueryList[0, 1]);
				new HostQuery().Initialize(dlg.QueryList, HostQuery.IndexType.eSaveFile, true);
			}
		}

		// Options: a change of Keep-alive alone marks the Access page changed, so OK saves it and
		// raises the apply event (the check box had no handler wired).
		[Fact]
		public void Options_KeepAliveChange_MarksAccessPageModified()
		{
			using (var dlg = new global::Connex.OptionsDlg(null, null, null))
			{
				CheckBox keepAlive = Find<CheckBox>(dlg, c => c.Name == "KeepAliveCheckBox");
				keepAlive.Checked = !keepAlive.Checked;
				FieldInfo f = typeof(global::Connex.OptionsDlg).GetField("m_bAccessPageModified", BindingFlags.Instance | BindingFlags.NonPublic);
				Assert.True((bool)f.GetValue(dlg));
			}
		}

		// The Yes/No prompt (local-file switch): OK is "Yes", so the answer is DialogResult.Yes.
		[Fact]
		public void GenericPrompt_YesNo_OkAnswersYes()
		{
			using (var dlg = new global::Connex.GenericPromptDlg(null, "Title", "Switch?", false, MessageBoxButtons.YesNo))
			{
				dlg.Show();
				Pump();
				Find<Button>(dlg, b => b.Name == "IDOK").PerformClick();
				Assert.Equal(DialogResult.Yes, dlg.DialogResult);
			}
		}
	}
}
