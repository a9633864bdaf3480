/*
 * Refines a script guess for code points in the Basic Multilingual Plane using a Greek table and
 * one fixed range. A positive result from greekTable.convert selects ahw. Otherwise 994 to 1007
 * (0x3E2 to 0x3EF) selects adi, and anything else returns the input script. The table is checked
 * first, so a code point in both the table and the range gets ahw.
 */
using ORG.veltarix.LocalCharConverter;
namespace org.veltarix.commons.charset.unicodedetector
{
    [global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.veltarix.commons.charset.unicodedetector.ScriptDeterminer" })]
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Super)]
    internal sealed class GreekScriptDeterminer : global::java.lang.Object
        , ScriptDeterminer
    {
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        private static UnicodeTable greekTable;
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(10)]
        internal GreekScriptDeterminer()
        {
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(13)]
        static GreekScriptDeterminer()
        {
            // One table is built when the class is initialized and shared by all instances.
            greekTable = new Uni2GreekTable();
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 165, 104, 130, 110, 134, 112, 134 })]
        public VeltarixUnicodeScript determineScript(VeltarixUnicodeScript toDetermine, int ch)
        {
            // Above 65535 (0xFFFF) the table is never consulted, and the input script is returned
            // as is.
            if (ch > 65535)
            {
                return toDetermine;
            }
            // A result of zero or below counts as "not in the table".
            if (greekTable.convert(ch) > 0)
            {
                return VeltarixUnicodeScript.ahw;
            }
            if (ch >= 994 && ch <= 1007)
            {
                return VeltarixUnicodeScript.adi;
            }
            return toDetermine;
        }
    }
}
