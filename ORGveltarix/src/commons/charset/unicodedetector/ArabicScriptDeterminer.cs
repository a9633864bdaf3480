/*
 * Classifies a code point as basic or extended Arabic by probing two lookup tables, and falls back
 * to the caller's default when neither matches. Both tables are created once in the static
 * initializer and shared by every instance. determineScript checks the basic table before the
 * extended one, so a code point that hits both is reported as ARABIC_BASIC.
 */
namespace org.veltarix.commons.charset.unicodedetector
{
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.veltarix.commons.charset.unicodedetector.ScriptDeterminer" })]
	[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Super)]
	internal sealed class ArabicScriptDeterminer : global::java.lang.Object, ScriptDeterminer
	{
		// Shared by all instances and assigned only in the static initializer, so it is set before
		// determineScript can run.
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		private static global::ORG.veltarix.LocalCharConverter.UnicodeTable basicTable;
		
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		private static global::ORG.veltarix.LocalCharConverter.UnicodeTable extendedTable;

		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 155, 138 })]
		static ArabicScriptDeterminer()
		{
			// class initializer
			global::org.veltarix.commons.charset.unicodedetector.ArabicScriptDeterminer.basicTable = new global::ORG.veltarix.LocalCharConverter.Uni2BasicArabicTable();
			global::org.veltarix.commons.charset.unicodedetector.ArabicScriptDeterminer.extendedTable = new global::ORG.veltarix.LocalCharConverter.Uni2ExtendedArabicTable();
		}
		
		[global::IKVM.Attributes.LineNumberTableAttribute((ushort)10)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal ArabicScriptDeterminer()
		{
		}
		
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 167, 104, 130, 110, 134, 110, 134 })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public global::org.veltarix.commons.charset.unicodedetector.VeltarixUnicodeScript determineScript(global::org.veltarix.commons.charset.unicodedetector.VeltarixUnicodeScript @default, int codepoint)
		{
			// Values above the 16-bit range, such as 65536 (0x10000), return the default without
			// reaching either table.
			if (codepoint > 65535)
			{
				// cannot be arabic (but could be other CJK?) so return default
				return @default;
			}
			// A positive result from convert counts as a match, and zero or less falls through.
			// Because this check comes first, basic wins over extended.
			if (global::org.veltarix.commons.charset.unicodedetector.ArabicScriptDeterminer.basicTable.convert(codepoint) > 0)
			{
				return global::org.veltarix.commons.charset.unicodedetector.VeltarixUnicodeScript.ARABIC_BASIC;
			}
			if (global::org.veltarix.commons.charset.unicodedetector.ArabicScriptDeterminer.extendedTable.convert(codepoint) > 0)
			{
				return global::org.veltarix.commons.charset.unicodedetector.VeltarixUnicodeScript.ARABIC_EXTENDED;
			}
			// Reached when neither table gave a positive result.
			return @default;
		}
	}
	
}
