/*
 * ScriptDeterminer that ignores the incoming script and chooses only by code point. 65377 to 65380
 * (0xFF61 to 0xFF64) gives aco. 65381 to 65439 (0xFF65 to 0xFF9F) gives acp, and 65440 to 65500
 * (0xFFA0 to 0xFFDC) gives acq. For example, 65400 falls in the second range and yields acp.
 */
namespace org.veltarix.commons.charset.unicodedetector
{
    [global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.veltarix.commons.charset.unicodedetector.ScriptDeterminer" })]
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Super)]
    internal sealed class WidthScriptDeterminer : global::java.lang.Object
        , ScriptDeterminer
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(3)]
        internal WidthScriptDeterminer()
        {
        }
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 149, 112, 134, 112, 134, 112, 134 })]
        public VeltarixUnicodeScript determineScript(VeltarixUnicodeScript toDetermine, int ch)
        {
            if (ch >= 65377 && ch <= 65380)
            {
                return VeltarixUnicodeScript.aco;
            }
            if (ch >= 65381 && ch <= 65439)
            {
                return VeltarixUnicodeScript.acp;
            }
            if (ch >= 65440 && ch <= 65500)
            {
                return VeltarixUnicodeScript.acq;
            }
            // Any code point outside the three ranges becomes acj, whatever script came in;
            // UnicodeScriptFinder.getScriptCodes leaves acj out of its result.
            return VeltarixUnicodeScript.acj;
        }
    }
}
