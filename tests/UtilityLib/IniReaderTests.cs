using System.Collections.Specialized;
using System.IO;
using global::UtilityLib;
using Xunit;

namespace Connex.Tests.UtilityLib
{
	public class IniReaderTests
	{
		// The export connections (Connects.ini) as Options adds them: a list section naming each connection, then its keys.
		[Fact]
		public void ConnectionsWrittenAreListedAndReadBack()
		{
			string sFile = Path.GetTempFileName();
			File.WriteAllText(sFile, "[Connections]\r\nOld=Old\r\n[Old]\r\nType=File\r\n");
			IniReader.Write("Connections", "Mine", "Mine", sFile);
			IniReader.Write("Mine", "Type", "TCP/IP", sFile);
			IniReader.Write("Old", "Type", "Tape", sFile);
			StringCollection keys = new StringCollection();
			Assert.Equal(2, IniReader.GetSectionKeys("Connections", ref keys, sFile));
			Assert.Equal(new[] { "Old", "Mine" }, new[] { keys[0], keys[1] });
			string sValue = null;
			IniReader.Read("Mine", "Type", "none", ref sValue, sFile);
			Assert.Equal("TCP/IP", sValue);
			IniReader.Read("Old", "Type", "none", ref sValue, sFile);
			Assert.Equal("Tape", sValue);
			IniReader.Read("Old", "Missing", "none", ref sValue, sFile);
			Assert.Equal("none", sValue);
			File.Delete(sFile);
		}
	}
}
