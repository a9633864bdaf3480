/*
 * Classifies a code point as basic or extended Cyrillic by probing two lookup tables, and falls
 * back to the caller's default when neither matches. Both tables are built once in the static
 * initializer and shared by every instance. determineScript checks the basic table first, so a
 * code point found in both is reported as CYRILLIC_BASIC.
 */
namespace org.veltarix.commons.charset.unicodedetector
{
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.veltarix.commons.charset.unicodedetector.ScriptDeterminer" })]
	[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Super)]
	internal sealed class CyrillicScriptDeterminer : global::java.lang.Object, ScriptDeterminer
	{
		// Assigned only in the static initializer and shared by all instances.
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		private static global::ORG.veltarix.LocalCharConverter.UnicodeTable basicTable;
		
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		private static global::ORG.veltarix.LocalCharConverter.UnicodeTable extendedTable;

		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 155, 138 })]
		static CyrillicScriptDeterminer()
		{
			// class initializer
			global::org.veltarix.commons.charset.unicodedetector.CyrillicScriptDeterminer.basicTable = new global::ORG.veltarix.LocalCharConverter.Uni2BasicCyrillicTable();
			global::org.veltarix.commons.charset.unicodedetector.CyrillicScriptDeterminer.extendedTable = new global::ORG.veltarix.LocalCharConverter.Uni2ExtendedCyrillicTable();
		}
		
		[global::IKVM.Attributes.LineNumberTableAttribute((ushort)10)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal CyrillicScriptDeterminer()
		{
		}
		
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 167, 104, 130, 110, 134, 110, 134 })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public global::org.veltarix.commons.charset.unicodedetector.VeltarixUnicodeScript determineScript(global::org.veltarix.commons.charset.unicodedetector.VeltarixUnicodeScript @default, int codepoint)
		{
			// Values above 65535, such as 0x10000, return the default without touching either
			// table.
			if (codepoint > 65535)
			{
				// cannot be Cyrillic (but could be other CJK?) so return default
				return @default;
			}
			// A positive convert result counts as a match. Because this test comes before the
			// extended one, basic takes precedence.
			if (global::org.veltarix.commons.charset.unicodedetector.CyrillicScriptDeterminer.basicTable.convert(codepoint) > 0)
			{
				return global::org.veltarix.commons.charset.unicodedetector.VeltarixUnicodeScript.CYRILLIC_BASIC;
			}
			if (global::org.veltarix.commons.charset.unicodedetector.CyrillicScriptDeterminer.extendedTable.convert(codepoint) > 0)
			{
				return global::org.veltarix.commons.charset.unicodedetector.VeltarixUnicodeScript.CYRILLIC_EXTENDED;
			}
			// Reached when neither table gave a positive result.
			return @default;
		}
	}
	
}
