using System;
using System.IO;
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

		// Options opened on another tab than Access (Tools > Z3950 > Connect with no settings), OK: the macro logging the
		// Access tab saved stays on (OK wrote the box, filled from MacroLogSetting.xml only on the Access tab, as 0)
		[Fact]
		public void Options_OKWithoutTheAccessTab_KeepsMacroLogging()
		{
			string sOldXdg = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
			string sDir = Path.Combine(Path.GetTempPath(), "options-" + Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", sDir);
			try
			{
				string sSetting = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "VELTARIX\\Connex", "MacroLogSetting.xml");
				Directory.CreateDirectory(Path.GetDirectoryName(sSetting));
				File.WriteAllText(sSetting, "<MacroLogSetting><MacroLogInfo>1</MacroLogInfo></MacroLogSetting>");
				string sOptions = Path.Combine(sDir, "Options.xml");
				File.WriteAllText(sOptions, "<?xml version=\"1.0\" encoding=\"utf-8\"?><UserOptions />");
				if (AppDesktop.m_ci == null)	// as the program's Load sets them
					AppDesktop.m_ci = System.Globalization.CultureInfo.CurrentUICulture;
				var sysStrings = new System.Resources.ResourceManager("Connex.SystemStrings", typeof(AppDesktop).Assembly);
				var msgStrings = new System.Resources.ResourceManager("Connex.MessageStrings", typeof(AppDesktop).Assembly);
				using (AppDesktop app = new AppDesktop())
				{
					app.m_Options = new global::OptionsLib.Options(new global::UtilityLib.ProfileSettings(sOptions), sysStrings, msgStrings, AppDesktop.m_ci, sDir);
					using (var dlg = new global::Connex.OptionsDlg(app.m_Options, null, app))
						typeof(global::Connex.OptionsDlg).GetMethod("ApplyChanges", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dlg, null);
				}
				Assert.Contains("<MacroLogInfo>1</MacroLogInfo>", File.ReadAllText(sSetting));
			}
			finally
			{
				Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", sOldXdg);
				Directory.Delete(sDir, true);
			}
		}

		// Options > Access where MacroLogSetting.xml was never made (the start copies it only from the working folder's
		// macros): the page loads with the box off, and OK with the box checked keeps the choice
		[Fact]
		public void Options_AccessTab_NoMacroLogSetting_OKKeepsMacroLogging()
		{
			string sOldXdg = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
			string sDir = Path.Combine(Path.GetTempPath(), "options-" + Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", sDir);
			try
			{
				string sSetting = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "VELTARIX\\Connex", "MacroLogSetting.xml");
				Directory.CreateDirectory(sDir);
				string sOptions = Path.Combine(sDir, "Options.xml");
				File.WriteAllText(sOptions, "<?xml version=\"1.0\" encoding=\"utf-8\"?><UserOptions />");
				if (AppDesktop.m_ci == null)
					AppDesktop.m_ci = System.Globalization.CultureInfo.CurrentUICulture;
				var sysStrings = new System.Resources.ResourceManager("Connex.SystemStrings", typeof(AppDesktop).Assembly);
				var msgStrings = new System.Resources.ResourceManager("Connex.MessageStrings", typeof(AppDesktop).Assembly);
				using (AppDesktop app = new AppDesktop())
				{
					File.Delete(sSetting);	// started from another folder than the program's, the start copies none
					app.m_Options = new global::OptionsLib.Options(new global::UtilityLib.ProfileSettings(sOptions), sysStrings, msgStrings, AppDesktop.m_ci, sDir);
					using (var dlg = new global::Connex.OptionsDlg(app.m_Options, null, app))
					{
						BindingFlags nonPublic = BindingFlags.Instance | BindingFlags.NonPublic;
						var tabs = (TabControl)typeof(global::Connex.OptionsDlg).GetField("tabOptions", nonPublic).GetValue(dlg);
						tabs.SelectedTab = (TabPage)typeof(global::Connex.OptionsDlg).GetField("tabPageAccess", nonPublic).GetValue(dlg);
						typeof(global::Connex.OptionsDlg).GetMethod("LoadAccessPage", nonPublic).Invoke(dlg, null);
						CheckBox box = Find<CheckBox>(dlg, c => c.Name == "EnableMacroLoggingCheckBox");
						Assert.False(box.Checked);
						box.Checked = true;
						typeof(global::Connex.OptionsDlg).GetMethod("ApplyChanges", nonPublic).Invoke(dlg, null);
					}
				}
				Assert.Contains("<MacroLogInfo>1</MacroLogInfo>", File.ReadAllText(sSetting));
			}
			finally
			{
				Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", sOldXdg);
				Directory.Delete(sDir, true);
			}
		}

		// Edit > Guided Entry: Enter in the empty subfield box (WM_KEYDOWN, then WM_CHAR) leaves it empty, so Add stays off
		[Fact]
		public void GuidedEntry_EnterInTheEmptySubfieldBox_LeavesItEmpty()
		{
			using (var dlg = new global::Connex.VarFieldGuidedEntryDlg(null, false, "583", null))
			{
				TextBoxBase box = Find<TextBoxBase>(dlg, t => t.Name == "SubfieldEditTextBox");
				MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
				wndProc.Invoke(box, new object[] { Message.Create(box.Handle, 0x100, (IntPtr)Keys.Enter, IntPtr.Zero) });
				wndProc.Invoke(box, new object[] { Message.Create(box.Handle, 0x102, (IntPtr)'\r', IntPtr.Zero) });
				Assert.Equal("", box.Text);
			}
		}

		// Help > Contact VELTARIX opened again after a message to support, with an address typed once for another
		// recipient: support stays the recipient (loading the stored address chose the other recipient)
		[Fact]
		public void ContactVELTARIX_StoredAddress_KeepsSupportAsRecipient()
		{
			string sDir = Path.Combine(Path.GetTempPath(), "contact-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(sDir);
			try
			{
				var app = Connex.Tests.LocalJobs.LocalFileTests.NewApp(sDir);
				app.m_DialogSettings = new global::OptionsLib.DialogSettings(new global::UtilityLib.ProfileSettings(Path.Combine(sDir, "Options.xml")));
				app.m_DialogSettings.SaveSetting("ContactVELTARIXDlg", "AnyEmailTextBox", "colleague@example.org");
				app.m_DialogSettings.SaveSetting("ContactVELTARIXDlg", "SendTo", "VELTARIX");
				using (var dlg = new global::Connex.ContactVELTARIXDlg(app))
				{
					dlg.Show();
					Pump();
					Assert.Equal("veltarix", dlg.Recipient);
					Assert.Equal("colleague@example.org", dlg.AnyEmail);
				}
				app.Dispose();
			}
			finally { Directory.Delete(sDir, true); }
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

		// Tools > Text Strings > Add, shown as AddButton_Click shows it: a name with an apostrophe is refused and the
		// dialog stays open (under Mono a modal form closed as soon as OK's DialogResult was set, before the refusal);
		// the corrected name then closes it with OK.
		[Fact]
		public void TextStringsAdd_RefusedName_StaysOpen_ThenOK()
		{
			AppDesktop oldApp = Client.app;
			using (AppDesktop app = new AppDesktop())
			using (ListView list = new ListView())
			using (var dlg = new global::Connex.TextStringsAddModifyDlg(list, "", false))
			using (var timer = new Timer { Interval = 200 })
			{
				Client.app = app;	// the message box takes its title from it
				if (AppDesktop.m_MessageResourceMgr == null)	// as the program's Load sets them
					AppDesktop.m_MessageResourceMgr = new System.Resources.ResourceManager("Connex.MessageStrings", typeof(AppDesktop).Assembly);
				if (AppDesktop.m_ci == null)
					AppDesktop.m_ci = System.Globalization.CultureInfo.CurrentUICulture;
				TextBoxBase name = Find<TextBoxBase>(dlg, t => t.Name == "DescriptionTextBox");
				Button ok = Find<Button>(dlg, b => b.Name == "IDOK");
				int step = 0, ticks = 0;
				bool refusedShown = false, openAfterRefusal = false;
				timer.Tick += delegate
				{
					Form box = null;
					foreach (Form f in Application.OpenForms)
						if (f != dlg && f != app && f.Visible)
							box = f;
					if (++ticks > 100)
						dlg.Close();	// give up rather than hang
					else if (step == 0 && dlg.Visible)
					{
						name.Text = "Tom's";
						Find<TextBoxBase>(dlg, t => t.Name == "StringsTextBox").Text = "650 _0 Cats";
						step = 1;
						dlg.BeginInvoke((MethodInvoker)ok.PerformClick);
					}
					else if (step == 1 && box != null)
					{
						refusedShown = true;
						box.Close();
						step = 2;
					}
					else if (step == 2 && box == null)
					{
						openAfterRefusal = dlg.Visible;
						name.Text = "Toms";
						step = 3;
						dlg.BeginInvoke((MethodInvoker)ok.PerformClick);
					}
				};
				timer.Start();
				DialogResult result = dlg.ShowDialog();
				timer.Stop();
				Client.app = oldApp;

				Assert.True(refusedShown);
				Assert.True(openAfterRefusal);
				Assert.Equal(DialogResult.OK, result);
				Assert.Equal("Toms", dlg.Description);
			}
		}

		// A dialog that the program shows again (the search handlers after "No records found.") closes with OK again:
		// under Mono it kept the result of its first close, which OK's Mono handler took for a result already set.
		[Fact]
		public void TextStringsAdd_ShownAgain_OKClosesAgain()
		{
			using (ListView list = new ListView())
			using (var dlg = new global::Connex.TextStringsAddModifyDlg(list, "", false))
			using (var timer = new Timer { Interval = 200 })
			{
				Button ok = Find<Button>(dlg, b => b.Name == "IDOK");
				int ticks = 0;
				bool gaveUp = false;
				timer.Tick += delegate
				{
					if (++ticks > 50)
					{
						gaveUp = true;
						dlg.Close();	// give up rather than hang
					}
					else if (dlg.Visible)
					{
						Find<TextBoxBase>(dlg, t => t.Name == "DescriptionTextBox").Text = "Toms";
						Find<TextBoxBase>(dlg, t => t.Name == "StringsTextBox").Text = "650 _0 Cats";
						dlg.BeginInvoke((MethodInvoker)ok.PerformClick);
					}
				};
				timer.Start();
				DialogResult first = dlg.ShowDialog();
				DialogResult second = dlg.ShowDialog();
				timer.Stop();

				Assert.Equal(DialogResult.OK, first);
				Assert.False(gaveUp);
				Assert.Equal(DialogResult.OK, second);
			}
		}
	}
}
