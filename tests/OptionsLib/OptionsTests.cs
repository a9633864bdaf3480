using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Resources;
using global::OptionsLib;
using UtilityLib;
using Xunit;

namespace Connex.Tests.OptionsLib
{
	// Connex.SystemStrings (the profile key names) and Connex.MessageStrings live in Connex.exe; a key's
	// value there is the key name itself, which is what this table answers.
	internal class KeyNameStrings : ResourceManager
	{
		public override string GetString(string name, CultureInfo culture) { return name; }
	}

	// Options and RemotingMgr keep static state (format strings, program paths, the running service).
	[CollectionDefinition("OptionsAndRemoting", DisableParallelization = true)]
	public class OptionsCollection { }

	[Collection("OptionsAndRemoting")]
	public class OptionsTests : IDisposable
	{

		readonly string m_sDir = Path.Combine(Path.GetTempPath(), "optionstest-" + Guid.NewGuid().ToString("N"));
		readonly ResourceManager m_Strings = new KeyNameStrings();

		public OptionsTests()
		{
			Directory.CreateDirectory(m_sDir);
			LaunchAssociatedApplication.AppConnexPath = AppDomain.CurrentDomain.BaseDirectory;
		}

		public void Dispose()
		{
			Directory.Delete(m_sDir, true);
		}

		string NewProfile(string sSettings)
		{
			string sFile = Path.Combine(m_sDir, "Options.xml");
			File.WriteAllText(sFile, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<UserOptions>\n" + sSettings + "</UserOptions>\n");
			return sFile;
		}

		Options Load(string sFile)
		{
			return new Options(new ProfileSettings(sFile), m_Strings, m_Strings, CultureInfo.InvariantCulture, m_sDir);
		}

		// Job: load a profile's Options.xml, change values, save, reload.
		[Fact]
		public void OptionsSurviveSaveAndReload()
		{
			string sFile = NewProfile("<section name=\"Options\"><item key=\"RecFontSize\" value=\"12\" /><item key=\"ValLevelSetHold\" value=\"basic\" /></section>\n");
			Options options = Load(sFile);
			Assert.Equal(12m, options.RecFontSize);
			// a stored basic set-holdings level loads as the batch level
			Assert.Equal(ConnexionUISchema.validationLevel.batch, options.ValLevelSetHoldings);
			Assert.Equal(ClassifyScheme.eLC, options.ClassifySchemeChoice);

			options.ClassifySchemeChoice = ClassifyScheme.eDDC;
			options.ProfileStartupRadio = StartupRadio.eRunMacro;
			options.BackupChoice = BackupChoiceEnum.eBackupToOther.ToString();
			options.TimeoutMinutes = 45;
			Assert.True(options.HostTimeoutChanged);
			options.Save(true);

			Options reloaded = Load(sFile);
			Assert.Equal(ClassifyScheme.eDDC, reloaded.ClassifySchemeChoice);
			Assert.Equal(StartupRadio.eRunMacro, reloaded.ProfileStartupRadio);
			Assert.Equal("eBackupToOther", reloaded.BackupChoice);
			Assert.Equal(45, reloaded.TimeoutMinutes);
			Assert.Equal(12m, reloaded.RecFontSize);
			Assert.Equal(ConnexionUISchema.validationLevel.batch, reloaded.ValLevelSetHoldings);
		}

		// Cleared auto stamps must not come back on the next load (the whole stamp section is cleared).
		[Fact]
		public void ClearedAutoStampsStayCleared()
		{
			string sFile = NewProfile("<section name=\"Options\" />\n");
			Options options = Load(sFile);
			Utility.StampInfo stamp = new Utility.StampInfo();
			stamp.sHoldLibCode = "MAIN";
			stamp.sLine1 = "Main library";
			Hashtable stamps = new Hashtable();
			stamps.Add("MAIN", stamp);
			options.StoreAutoStamps(stamps);
			Assert.True(Load(sFile).AutoStamps.ContainsKey("MAIN"));

			options.ClearAllAutoStamps();
			Assert.Empty(Load(sFile).AutoStamps);
		}

		// The RDA Toolkit password is kept in the profile the way the other stored passwords are, not as typed.
		[Fact]
		public void ToolkitPasswordIsNotStoredAsTyped()
		{
			string sFile = NewProfile("<section name=\"Options\" />\n");
			Options options = Load(sFile);
			options.RDAToolkitPassword = "secret";
			options.Save(true);

			Assert.DoesNotContain("value=\"secret\"", File.ReadAllText(sFile));
			Assert.Equal("secret", Load(sFile).RDAToolkitPassword);
		}

		// A dialog setting that is deleted and written out is not read back at the next start.
		[Fact]
		public void DeletedDialogSettingStaysDeleted()
		{
			string sFile = NewProfile("<section name=\"LocalFileManagerDlg\"><item key=\"BibPath1\" value=\"/tmp/old\" /></section>\n");
			DialogSettings settings = new DialogSettings(new ProfileSettings(sFile));
			settings.DeleteSetting("LocalFileManagerDlg", "BibPath1");
			settings.Serialize(true);

			string sPath = "";
			new DialogSettings(new ProfileSettings(sFile)).GetSetting("LocalFileManagerDlg", "BibPath1", ref sPath);
			Assert.Equal("", sPath);
		}

		// The developer links file is read with its own root (WebDevLinks), as the main window reads it.
		[Fact]
		public void DevLinksAreReadFromTheProfileFile()
		{
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebDevLinks.xml"), Path.Combine(m_sDir, "WebDevLinks.xml"));
			LaunchAssociatedApplication.AppCurrentProfilePath = m_sDir;
			Options options = Load(NewProfile("<section name=\"Options\" />\n"));
			Assert.Equal("http://127.0.0.1:8081/crosswalk", options.GetWebDevLink("Local", "CrosswalkService"));
		}
	}
}
