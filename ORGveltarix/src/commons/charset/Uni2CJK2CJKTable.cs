/*
 * Declares part of a sealed internal class and gives it an empty private constructor.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;


namespace org.veltarix.commons.charset
{
	internal sealed partial class Uni2CJK2CJKTable : Object
	{
		/// <summary>
		/// Private, so only code inside this class can create an instance; NoInlining stops calls
		/// to it from being inlined.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159, 165, 136
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Uni2CJK2CJKTable()
		{
		}
	}
}
