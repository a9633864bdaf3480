using System;
using System.IO;
using System.Linq;
using System.Text;
using MacroEventLib;
using OpenMcdf;
using VELTARIX.Connexion.ComService;
using Xunit;

namespace Connex.Tests.MacroJobs
{
	/// <summary>Tools > Macros through the client's wrapper (MacroEventLib), the macro service (VELTARIX.Connexion.ComService) and the engine stand-in (stubs/oml).</summary>
	public class MacroJobTests : IDisposable
	{
		readonly string m_sDir = Path.Combine(Path.GetTempPath(), "macrojobs-" + Guid.NewGuid().ToString("N"));

		public MacroJobTests()
		{
			Directory.CreateDirectory(m_sDir);
			using (RootStorage root = RootStorage.Create(Path.Combine(m_sDir, "Mine.mbk")))
			{
				Write(root, "Logon.src", "Sub Main\r\nEnd Sub\r\n");
				Write(root, "Logon.bin", "compiled");
				Write(root.CreateStorage("Cataloging"), "AddField.src", "Sub Main\r\nEnd Sub\r\n");
			}
		}

		public void Dispose()
		{
			Directory.Delete(m_sDir, true);
		}

		static void Write(Storage storage, string sName, string sText)
		{
			using (CfbStream stream = storage.CreateStream(sName))
			{
				byte[] data = Encoding.ASCII.GetBytes(sText);
				stream.Write(data, 0, data.Length);
			}
		}

		OmlComWrapper Service()
		{
			OmlComWrapper oml = new OmlComWrapper();
			// No Running Object Table here: the wrapper makes the service in-process instead of failing to the inert stub.
			Assert.True(oml.Initialize(m_sDir, "Connex", ""));
			return oml;
		}

		[Fact]
		public void ManageListsEveryMacroOfEachBook()
		{
			string[] macros = Service().MacrosList.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			Array.Sort(macros, StringComparer.Ordinal);
			Assert.Equal(new[] { "Mine!AddField", "Mine!Logon" }, macros);
		}

		[Fact]
		public void RunningAMacroChangesTheRunStateUntilStopped()
		{
			OmlComWrapper oml = Service();
			oml.RunMacro("Mine!AddField", 0);
			Assert.Equal(1, oml.Running);
			oml.StopMacro();
			Assert.Equal(0, oml.Running);
		}

		[Fact]
		public void RecordedActionsLandInTheNamedMacro()
		{
			OmlCom service = new OmlCom();
			service.Initialize(m_sDir, "Connex", "");
			service.m_Oml.StartRecording("Mine!Recorded");   // the engine's Record button
			MacroCookie cookie = new MacroCookie("Search", "nNumRecs");
			cookie.AddParameter("WC", MacroCookie.Type.String);
			cookie.AddParameter("ti:\"cats\"", MacroCookie.Type.String);
			service.Record(cookie.GetAction());
			service.PauseRecording();
			Assert.Equal(0, service.Recording);
			service.ResumeRecording();
			service.StopRecording();

			Assert.Equal(0, service.Recording);
			Assert.Contains("Mine!Recorded", Service().MacrosList.Split(','));
			using (RootStorage root = RootStorage.OpenRead(Path.Combine(m_sDir, "Mine.mbk"), StorageModeFlags.None))
			using (CfbStream stream = root.OpenStream("Recorded.src"))
				Assert.Contains("\tnNumRecs = CS.Search(\"WC\",\"ti:\"\"cats\"\"\")", new StreamReader(stream).ReadToEnd());
		}
	}
}
