/*
 * Supplies a ScriptDeterminer that hands back the script it is given. getDefaultDeterminer creates
 * one instance lazily and returns that same instance on later calls. Creation and the returned
 * reference are guarded by a monitor on the class object.
 */
using System;
namespace org.veltarix.commons.charset.unicodedetector
{
    [global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.veltarix.commons.charset.unicodedetector.ScriptDeterminer" })]
    [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Super)]
    internal sealed class DefaultScriptDeterminer : global::java.lang.Object
        , ScriptDeterminer
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synchronized)]
        [global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 138, 76, 103, 138 })]
        internal static global::org.veltarix.commons.charset.unicodedetector.ScriptDeterminer getDefaultDeterminer()
        {
            // Locking on the Class literal uses the same monitor a static synchronized method of
            // this class holds, so concurrent first calls cannot create two instances.
            global::java.lang.Class lockClass = global::ikvm.@internal.ClassLiteral<global::org.veltarix.commons.charset.unicodedetector.DefaultScriptDeterminer>.Value;
            // The alias refers to the same object, so the finally block releases exactly the
            // monitor that was entered.
            object lockObject = lockClass;

            System.Threading.Monitor.Enter(((object)(lockClass)));
            
            try
            {
                // Only the first call creates the instance; every later call returns the stored
                // one.
                if (DefaultScriptDeterminer.defaultDeterminer == null)
                {
                    DefaultScriptDeterminer.defaultDeterminer = new DefaultScriptDeterminer();
                }
                return defaultDeterminer;
            }
            finally
            {
                System.Threading.Monitor.Exit(((object)(lockObject)));
            }
        }
        
        private static ScriptDeterminer defaultDeterminer;
        
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTableAttribute(6)]
        internal DefaultScriptDeterminer()
        {
        }
        
        // The code point is ignored; the incoming script passes through unchanged.
        public VeltarixUnicodeScript determineScript(VeltarixUnicodeScript toDetermine, int ch)
        {
            return toDetermine;
        }
    }
}
