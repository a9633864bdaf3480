using System;
using System.IO;
using System.Resources;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Connex;
using MacroEventLib;
using OpenMcdf;
using VELTARIX.Connexion.ComService;
using Xunit;

namespace Connex.Tests.MacroMenu
{
	// Tools > Macros as the program wires it: the macro folder it hands the service (AppDesktop.LoadAndConstantData.cs), the
	// recording its timer notices, the keystroke events it sends to the recorder. Needs DISPLAY and MONO_IOMAP=all.
	public class MacroMenuTests : IDisposable
	{
		readonly string m_sDir = Path.Combine(Path.GetTempPath(), "macromenu-" + Guid.NewGuid().ToString("N"));
		// the program's own join: the Connex folder + the MacrosDir resource
		readonly string m_sProgramMacroPath;

		public MacroMenuTests()
		{
			string sMacros = Path.Combine(m_sDir, "VELTARIX", "Connex", "Macros");   // where MacroConverterDlg and MacroLogger keep the books
			Directory.CreateDirectory(sMacros);
			using (RootStorage root = RootStorage.Create(Path.Combine(sMacros, "Mine.mbk")))
			using (CfbStream stream = root.CreateStream("Logon.src"))
			{
				byte[] data = Encoding.ASCII.GetBytes("Sub Main\r\nEnd Sub\r\n");
				stream.Write(data, 0, data.Length);
			}
			ResourceManager system = new ResourceManager("Connex.SystemStrings", typeof(AppDesktop).Assembly);
			m_sProgramMacroPath = Path.Combine(m_sDir, "VELTARIX\\Connex") + system.GetString("MacrosDir");
		}

		public void Dispose()
		{
			Directory.Delete(m_sDir, true);
		}

		// Tools > Macros > Manage: the service the program initializes lists the books of the user's Macros folder
		// (each entry ends with a comma: Keymaps.MacroList takes an entry only at its comma)
		[Fact]
		public void Manage_ListsTheBooksOfTheUsersMacrosFolder()
		{
			OmlComWrapper oml = new OmlComWrapper();
			Assert.True(oml.Initialize(m_sProgramMacroPath, "Connex", ""));
			Assert.Equal("Mine!Logon,", oml.MacrosList);
		}

		// Record in the macro manager: the program's timer turns on recording mode, the editor's keystroke event goes
		// through the program's MacroEvent to the recorder, and Stop Recording writes the macro into the book
		[Fact]
		public void Record_ProgramNoticesRecording_KeystrokesLandInTheMacro()
		{
			Exception failure = null;
			Thread ui = new Thread(() =>
			{
				AppDesktop oldApp = Client.app;
				try
				{
					OmlCom service = new OmlCom();
					service.Initialize(m_sProgramMacroPath, "Connex", "");
					AppDesktop app = new AppDesktop();
					Client.app = app;
					app.m_Oml = service;
					// the macro toolbar InitToolbar builds at the profile load
					typeof(AppDesktop).GetField("toolBar2", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(app, new ToolBar());
					service.m_Oml.StartRecording("Mine!Typed");   // the manager window's Record button
					DateTime dtEnd = DateTime.Now.AddSeconds(5);
					while (!app.InMacroRecordingMode && DateTime.Now < dtEnd)
					{
						Application.DoEvents();
						Thread.Sleep(50);
					}
					Assert.True(app.InMacroRecordingMode);

					// what the editor sends for the characters typed since the last command
					MacroCookie cookie = new MacroCookie("InsertText", null);
					cookie.AddParameter("Cats", MacroCookie.Type.String);
					app.MacroEvent(app, new MacroEventArgs(cookie));
					app.m_Oml.StopRecording();
					app.Dispose();
				}
				catch (Exception e) { failure = e; }
				finally { Client.app = oldApp; }
			});
			ui.SetApartmentState(ApartmentState.STA);
			ui.Start();
			Assert.True(ui.Join(60000));
			Assert.Null(failure);
			using (RootStorage root = RootStorage.OpenRead(Path.Combine(m_sDir, "VELTARIX", "Connex", "Macros", "Mine.mbk"), StorageModeFlags.None))
			using (CfbStream stream = root.OpenStream("Typed.src"))
				Assert.Contains("CS.InsertText \"Cats\"", new StreamReader(stream).ReadToEnd());
		}
	}
}
