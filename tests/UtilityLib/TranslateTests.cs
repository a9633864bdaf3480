using System;
using global::UtilityLib;
using Xunit;

namespace Connex.Tests.UtilityLib
{
	[Collection("UtilityLib")]
	public class TranslateTests
	{
		public TranslateTests()
		{
			AlaCharsFile.Ensure();
		}

		// Job 2: MARC-8 with script escapes to Unicode and back, through the shipped CharTables.
		[Fact]
		public void MarcToUnicodeAndBack()
		{
			Translate tr = new Translate(AppDomain.CurrentDomain.BaseDirectory);
			Assert.Equal("\u05D0 \u4E00", tr.MarcToUnicode("\u001B(2\u0060\u001B(B \u001B$1\u0021\u0030\u0021"));
			Assert.Equal("\u001B(2\u0060\u001B(B", tr.UnicodeToMarc("\u05D0"));
			Assert.Equal(Utility.TranslationErrorCondition.NoError, tr.Error);
		}

		// Basic Cyrillic letters go to the basic set "(N", not to the extended "(Q".
		[Fact]
		public void CyrillicLetterUsesBasicSet()
		{
			Translate tr = new Translate(AppDomain.CurrentDomain.BaseDirectory);
			Assert.Equal("\u001B(NA\u001B(B", tr.UnicodeToMarc("\u0430"));
		}

		// The editor lays out a field right to left when its script is one (Hebrew here, not Latin).
		[Fact]
		public void ScriptOfTextDecidesDirection()
		{
			Assert.True(Utility.DisplayRightToLeft(Utility.GetScripts("\u05E9\u05DC\u05D5\u05DD", true)));
			Assert.Equal("(B", Utility.GetScripts("abc", true));
			Assert.False(Utility.DisplayRightToLeft("(B"));
		}

		// A character with no MARC-8 code becomes an NCR and is reported as bad Unicode.
		[Fact]
		public void UnmappedCharacterIsReported()
		{
			Translate tr = new Translate(AppDomain.CurrentDomain.BaseDirectory);
			string s = tr.UnicodeToMarc("\u05FF");
			Assert.Equal(Utility.TranslationErrorCondition.BadUnicode, tr.Error);
			Assert.NotNull(tr.GetTranslationErrorMsg());
		}
	}
}
