/*
 * Marks a code point as CJK when the shared eaccTable gives a positive result for it, and
 * otherwise returns the caller's default. The table is built once in the static initializer.
 * getInstance lazily creates a single shared determiner under a lock on the class object. The
 * constructor stays reachable within the assembly, so callers can still create other instances
 * that use the same table.
 */
namespace org.veltarix.commons.charset.unicodedetector
{
	[global::IKVM.Attributes.ImplementsAttribute(new string[] { "org.veltarix.commons.charset.unicodedetector.ScriptDeterminer" })]
	[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Super)]
	internal sealed class CjkScriptDeterminer : global::java.lang.Object, ScriptDeterminer
	{
		[global::IKVM.Attributes.LineNumberTableAttribute((ushort)9)]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal CjkScriptDeterminer()
		{
		}
		
		// Null until the first getInstance call. It is read and written only while the class lock
		// is held, so concurrent first calls still create just one instance.
		private static global::org.veltarix.commons.charset.unicodedetector.ScriptDeterminer defaultCjkDeterminer;

		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		private static global::ORG.veltarix.LocalCharConverter.UnicodeTable eaccTable;
		
		// Runs before any determineScript call, so eaccTable is never null when it is used.
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 154, 170 })]
		static CjkScriptDeterminer()
		{
			// class initializer
			global::org.veltarix.commons.charset.unicodedetector.CjkScriptDeterminer.eaccTable = new global::ORG.veltarix.LocalCharConverter.EaccTables();
		}
		
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Synchronized)]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 137, 140, 103, 138 })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::org.veltarix.commons.charset.unicodedetector.ScriptDeterminer getInstance()
		{
			// The lock is the Java Class object for this type, which gives static synchronized
			// behaviour. Any other code that locks the same object will contend with getInstance.
			global::java.lang.Class class_ = global::ikvm.@internal.ClassLiteral<global::org.veltarix.commons.charset.unicodedetector.CjkScriptDeterminer>.Value;
			object obj = class_;
			System.Threading.Monitor.Enter(class_);
			try
			{
				if (global::org.veltarix.commons.charset.unicodedetector.CjkScriptDeterminer.defaultCjkDeterminer == null)
				{
					global::org.veltarix.commons.charset.unicodedetector.CjkScriptDeterminer.defaultCjkDeterminer = new global::org.veltarix.commons.charset.unicodedetector.CjkScriptDeterminer();
				}
				return global::org.veltarix.commons.charset.unicodedetector.CjkScriptDeterminer.defaultCjkDeterminer;
			}
			finally
			{
				// The lock is released in finally, so an exception from the constructor cannot
				// leave it held.
				System.Threading.Monitor.Exit(obj);
			}
		}
		
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 178, 104, 130, 110, 134 })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public global::org.veltarix.commons.charset.unicodedetector.VeltarixUnicodeScript determineScript(global::org.veltarix.commons.charset.unicodedetector.VeltarixUnicodeScript @default, int codepoint)
		{
			// Code points above 65535 skip the table and get the default.
			if (codepoint > 65535)
			{
				// cannot be CJK
				return @default;
			}
			// Any positive convert result means CJK, and zero or less falls through to the
			// default.
			if (global::org.veltarix.commons.charset.unicodedetector.CjkScriptDeterminer.eaccTable.convert(codepoint) > 0)
			{
				return global::org.veltarix.commons.charset.unicodedetector.VeltarixUnicodeScript.CJK;
			}
			return @default;
		}
	}
	
}
