using System;
using System.Text;
using Xunit;
using org.veltarix.commons.charset.unicodedetector;
using ORG.veltarix.LocalByteConverter;

namespace Connex.Tests.ORGveltarix
{
	// Expected MARC-8 bytes come from the MARC-8 code tables as yaz 5.34 applies them
	// (yaz-iconv -f utf8 -t marc8 / -f marc8 -t utf8).
	public class ORGveltarixTests
	{
		private static string Hex(byte[] b) { return BitConverter.ToString(b).Replace("-", " "); }

		private static byte[] Bytes(string hex)
		{
			string[] parts = hex.Split(' ');
			byte[] b = new byte[parts.Length];
			for (int i = 0; i < parts.Length; i++) b[i] = Convert.ToByte(parts[i], 16);
			return b;
		}

		[Theory]
		[InlineData("Library 12, (x)", "")]             // Latin and common: no code, so Translate keeps "(B"
		[InlineData("\u0627", "(3")]                    // basic Arabic
		[InlineData("\u06B2", "(4")]                    // extended Arabic
		[InlineData("\u06D5", "Arab")]                  // Arabic without a MARC-8 character
		[InlineData("\u0416", "(N")]                    // basic Cyrillic
		[InlineData("\u0491", "(Q")]                    // extended Cyrillic
		[InlineData("\u05D0", "(2")]                    // Hebrew
		[InlineData("\u03B1", "(S")]                    // Greek
		[InlineData("\u03E3", "Copt")]                  // Coptic letter in the Greek block
		[InlineData("\u4E00", "$1")]                    // EACC ideograph
		[InlineData("\uFF71", "Hrkt")]                  // halfwidth katakana
		[InlineData("\u0710", "Syrc")]                  // a script MARC-8 lacks
		[InlineData("\uE000", "Zzzz")]                  // private use: block without script
		[InlineData("a\u0416b\u03B1\u0416", "(N (S")]   // first-seen order, no repeats
		public void ScriptCodesPerFamily(string text, string codes)
		{
			java.util.List list = new UnicodeScriptFinder().getScriptCodes(text);
			string[] got = new string[list.size()];
			for (int i = 0; i < got.Length; i++) got[i] = (string)list.get(i);
			Assert.Equal(codes, string.Join(" ", got));
		}

		[Fact]
		public void ReverseScriptCodes()
		{
			UnicodeValidator v = new UnicodeValidator();
			Assert.True(v.isReverseScriptCode("(3"));
			Assert.True(v.isReverseScriptCode("Hebr"));
			Assert.False(v.isReverseScriptCode("(N"));
			Assert.False(v.isReverseScriptCode("(B"));
		}

		[Fact]
		public void InvalidCharacterIsReportedWithPosition()
		{
			UnicodeValidator v = new UnicodeValidator();
			Assert.True(v.isValidString("abc\u0416"));
			InvalidCharacterException e = Assert.Throws<InvalidCharacterException>(() => v.isValidString("ab\u0378"));
			Assert.Contains("Unknown character", e.Message);
		}

		[Theory]
		[InlineData("e\u0301", "E2 65")]                                  // ANSEL diacritic goes before its base
		[InlineData("\u00E9", "E2 65")]                                   // precomposed: decomposed first
		[InlineData("H\u2082O", "48 1B 62 32 1B 73 4F")]                  // subscripts
		[InlineData("x\u00B2", "78 1B 70 32 1B 73")]                      // superscripts
		[InlineData("\u0627\u0628", "1B 28 33 47 48 1B 28 42")]           // basic Arabic
		[InlineData("\u06B2", "1B 28 34 61 1B 28 42")]                    // extended Arabic
		[InlineData("A\u0416\u0430B", "41 1B 28 4E 76 41 1B 28 42 42")]   // basic Cyrillic
		[InlineData("\u0491", "1B 28 51 40 1B 28 42")]                    // extended Cyrillic
		[InlineData("\u03B1\u03B2", "1B 28 53 61 62 1B 28 42")]           // Greek
		[InlineData("\u05D0", "1B 28 32 60 1B 28 42")]                    // Hebrew
		[InlineData("\u4E00\u4E8C", "1B 24 31 21 30 21 21 30 51 1B 28 42")] // EACC
		public void UnicodeToMarc8PerTable(string text, string marc8)
		{
			byte[] got = org.veltarix.commons.charset.charconverter.LocalCharConverter.getDefault().convertAll(text.ToCharArray());
			Assert.Equal(marc8, Hex(got));
		}

		[Theory]
		[InlineData("E2 65", "e\u0301")]
		[InlineData("48 1B 62 32 1B 73 4F", "H\u2082O")]
		[InlineData("1B 28 33 47 48 1B 28 42", "\u0627\u0628")]
		[InlineData("1B 29 34 E1 1B 28 42", "\u06B2")]                    // a set designated as G1
		[InlineData("41 1B 28 4E 76 41 1B 28 42 42", "A\u0416\u0430B")]
		[InlineData("1B 28 51 40 1B 28 42", "\u0491")]
		[InlineData("1B 28 53 61 62 1B 28 42", "\u03B1\u03B2")]
		[InlineData("1B 28 32 60 1B 28 42", "\u05D0")]
		[InlineData("1B 24 31 21 30 21 21 30 51 1B 28 42", "\u4E00\u4E8C")]
		public void Marc8ToUnicodePerTable(string marc8, string text)
		{
			char[] got = org.veltarix.commons.charset.byteconverter.LocalByteConverter.getDefault().convertAll(Bytes(marc8));
			Assert.Equal(text, new string(got));
		}

		[Fact]
		public void UnknownCharacterWithoutSubstitutionThrows()
		{
			ORG.veltarix.LocalCharConverter.LocalCharConverter c = ORG.veltarix.LocalCharConverter.LocalCharConverter.getConverter("USM94");
			c.setSubstitutionMode(false);
			byte[] output = new byte[64];
			Assert.Throws<ORG.veltarix.LocalCharConverter.UnknownCharacterException>(() => c.convert("a\u0710".ToCharArray(), 0, 2, output, 0, 64));
			Assert.Equal("61 3F", Hex(c.convertAll("a\u0710".ToCharArray())));
		}

		[Fact]
		public void LeadingHebrewPointIsSubstitutedInLatin()
		{
			ORG.veltarix.LocalCharConverter.LocalCharConverter c = ORG.veltarix.LocalCharConverter.LocalCharConverter.getConverter("USM94");
			// the point has no base: the marker and the letter after it are written in the Latin set
			Assert.Equal("1B 28 32 1B 28 42 3F 61", Hex(c.convertAll("\u05B4a".ToCharArray())));
		}

		[Fact]
		public void EaccTableForTranslate()
		{
			ORG.veltarix.LocalCharConverter.UnicodeTable eacc = new ORG.veltarix.LocalCharConverter.EaccTables();
			Assert.Equal(0x213021, eacc.convert(0x4E00));
			Assert.Equal(0, eacc.convert('A'));
		}

		[Fact]
		public void LettersWithTwoMarksAreDecomposed()
		{
			char[] got = org.veltarix.commons.charset.UTF8.fromBars("\u01D6\u01D6".ToCharArray());
			Assert.Equal("u\u0308\u0304u\u0308\u0304", new string(got));
		}

		[Fact]
		public void CodePointInTwoFilesGetsBothFlags()
		{
			string arabic = System.IO.Path.GetTempFileName();
			string cyrillic = System.IO.Path.GetTempFileName();
			System.IO.File.WriteAllText(arabic, "00D7    FF\n");
			System.IO.File.WriteAllText(cyrillic, "00D7    FF\n");
			System.Reflection.BindingFlags any = System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic;
			System.Reflection.MethodInfo load = typeof(MakeTableUniToUSM94).GetMethod("load", any);
			load.Invoke(null, new object[] { arabic, 1 });
			load.Invoke(null, new object[] { cyrillic, 2 });
			byte[] table = (byte[])typeof(MakeTableUniToUSM94).GetField("table", any).GetValue(null);
			int at = ((int[])typeof(MakeTableUniToUSM94).GetField("map", any).GetValue(null))[0xD7];
			Assert.Equal("03 01 FF", Hex(new byte[] { table[at - 1], table[at], table[at + 1] }));
			System.IO.File.Delete(arabic);
			System.IO.File.Delete(cyrillic);
		}

		[Fact]
		public void BracedByteCodes()
		{
			char[] got = new ByteToCharUSM94WithBraces().convertAll(Encoding.ASCII.GetBytes("{065}b{12}"));
			Assert.Equal("Ab{12}", new string(got));
		}
	}
}
