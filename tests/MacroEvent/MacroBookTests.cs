using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using MacroEventLib;
using OpenMcdf;
using Xunit;

namespace Connex.Tests.MacroEvent
{
	public class MacroBookTests : IDisposable
	{
		readonly string m_sDir = Path.Combine(Path.GetTempPath(), "macros-" + Guid.NewGuid().ToString("N"));
		const string OldCode = "Sub Main\n    Set CS = CreateObject(\"Connex.Client\")\n    CS.Logon \"\", \"\", \"\"\nEnd Sub\n";

		public MacroBookTests()
		{
			Directory.CreateDirectory(m_sDir);
			// MacroLogger reads MacroLogSetting.xml from %APPDATA%/VELTARIX/Connex, where Connex copies the shipped one at start.
			string sConnex = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "VELTARIX", "Connex");
			Directory.CreateDirectory(sConnex);
			if (!File.Exists(Path.Combine(sConnex, "MacroLogSetting.xml")))
				File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "macros", "MacroLogSetting.xml"), Path.Combine(sConnex, "MacroLogSetting.xml"));
		}

		public void Dispose()
		{
			Directory.Delete(m_sDir, true);
		}

		/// <summary>A macro book: one macro at the top, one inside a module storage, each a .src stream and a compiled .bin.</summary>
		string MakeBook(string sPath)
		{
			using (RootStorage root = RootStorage.Create(sPath, OpenMcdf.Version.V3, StorageModeFlags.None))
			{
				Write(root, "Logon.src", OldCode);
				Write(root, "Logon.bin", "compiled");
				Write(root.CreateStorage("Cataloging"), "AddField.src", OldCode.Replace("CS.Logon", "CS.AddField"));
			}
			return sPath;
		}

		static void Write(Storage storage, string sName, string sText)
		{
			using (CfbStream stream = storage.CreateStream(sName))
			{
				byte[] data = Encoding.ASCII.GetBytes(sText);
				stream.Write(data, 0, data.Length);
			}
		}

		static string Read(string sBook, params string[] asPath)
		{
			using (RootStorage root = RootStorage.OpenRead(sBook, StorageModeFlags.None))
			{
				Storage storage = root;
				for (int i = 0; i < asPath.Length - 1; i++)
					storage = storage.OpenStorage(asPath[i]);
				using (CfbStream stream = storage.OpenStream(asPath[asPath.Length - 1]))
					return new StreamReader(stream).ReadToEnd();
			}
		}

		[Fact]
		public void ConverterToolListsEveryMacroOfTheBookAndConvertsIt()
		{
			string sBook = MakeBook(Path.Combine(m_sDir, "Mine.mbk"));
			new MacroUpdater().UpdateMacros(sBook, out List<string> converted, out List<string> skipped, out List<string> errored);

			Assert.Equal(new[] { "AddField", "Logon" }, converted.ToArray().OrderBy());
			Assert.Empty(skipped);
			Assert.Empty(errored);
			Assert.Contains("GetObject(,\"Connex.Client\")", Read(sBook, "Cataloging", "AddField.src"));
			Assert.Contains("Is Nothing Then", Read(sBook, "Logon.src"));
			Assert.Equal("compiled", Read(sBook, "Logon.bin"));

			// A second run finds both converted already.
			new MacroUpdater().UpdateMacros(sBook, out converted, out skipped, out errored);
			Assert.Empty(converted);
			Assert.Equal(new[] { "AddField", "Logon" }, skipped.ToArray().OrderBy());
		}

		[Fact]
		public void StartupCopiesNewBooksToTheUserFolderAndConvertsThemOnce()
		{
			string sExe = Path.Combine(m_sDir, "exe"), sUser = Path.Combine(m_sDir, "user");
			Directory.CreateDirectory(Path.Combine(sExe, "Macros"));
			MakeBook(Path.Combine(sExe, "Macros", "Mine.mbk"));
			MacroConverter converter = new MacroConverter();
			string sMacros = Path.DirectorySeparatorChar + "Macros";

			converter.ManageMacroFiles(sMacros, sExe, sUser, out List<string> copyErrors);
			IEnumerable<string> converted = converter.ConvertMacrosFromList(sMacros, sUser, out List<string> convertErrors);

			Assert.Empty(copyErrors);
			Assert.Empty(convertErrors);
			Assert.Equal(new[] { "Mine" }, converted);
			Assert.Contains("GetObject(,\"Connex.Client\")", Read(Path.Combine(sUser, "Macros", "Mine.mbk"), "Logon.src"));
			Assert.Empty(converter.ConvertMacrosFromList(sMacros, sUser, out convertErrors));
		}
	}

	static class Sorting
	{
		public static string[] OrderBy(this string[] a)
		{
			Array.Sort(a, StringComparer.Ordinal);
			return a;
		}
	}
}
