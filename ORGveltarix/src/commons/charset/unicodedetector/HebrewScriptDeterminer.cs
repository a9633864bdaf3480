/*
 * Refines a script guess with a Hebrew table: for code points up to 65535, a positive table result
 * selects ahv, and every other case returns the input script. Also declares UnicodeTable, the
 * int-to-int lookup the Greek and Hebrew determiners query. Both treat a positive result as a hit.
 */
using ORG.veltarix.LocalCharConverter;
namespace org.veltarix.commons.charset.unicodedetector
{
    [global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.veltarix.commons.charset.unicodedetector.ScriptDeterminer" })]
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Super)]
    internal sealed class HebrewScriptDeterminer : global::java.lang.Object
        , ScriptDeterminer
    {
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
        private static UnicodeTable hebrewTable;
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(9)]
        internal HebrewScriptDeterminer()
        {
        }
        
        [global::IKVM.Attributes.LineNumberTableAttribute(12)]
        static HebrewScriptDeterminer()
        {
            // The table is created once at class initialization and shared by every instance.
            hebrewTable = new Uni2HebrewTable();
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 164, 104, 130, 110, 134 })]
        public VeltarixUnicodeScript determineScript(VeltarixUnicodeScript toDetermine, int ch)
        {
            // Supplementary code points skip the table lookup entirely.
            if (ch > 65535)
            {
                return toDetermine;
            }
            if (hebrewTable.convert(ch) > 0)
            {
                return VeltarixUnicodeScript.ahv;
            }
            return toDetermine;
        }
    }
}

namespace ORG.veltarix.LocalCharConverter
{
    /// <summary>
    /// The determiners in this document read only the sign of convert's result: a value above zero
    /// means the code point is present.
    /// </summary>
    public interface UnicodeTable
    {
        int convert(int i);
    }
}
