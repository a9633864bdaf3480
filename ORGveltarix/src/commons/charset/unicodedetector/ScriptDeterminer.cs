/*
 * Contract that refines a script guess for one given code point.
 */
namespace org.veltarix.commons.charset.unicodedetector
{
    public interface ScriptDeterminer
    {
        VeltarixUnicodeScript determineScript(VeltarixUnicodeScript script, int ch);
    }
}
