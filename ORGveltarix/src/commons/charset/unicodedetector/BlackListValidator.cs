/*
 * Checks that every integer in a set lies within an inclusive range. It throws
 * IllegalArgumentException for the first value found outside the range, with a message that gives
 * the value and both bounds in hexadecimal.
 */
namespace org.veltarix.commons.charset.unicodedetector
{
	public class BlackListValidator : global::java.lang.Object
	{
		[global::IKVM.Attributes.LineNumberTableAttribute((ushort)5)]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public BlackListValidator()
		{
		}
		
		[global::IKVM.Attributes.SignatureAttribute("(Ljava/util/Set<Ljava/lang/Integer;>;II)V")]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 150, 122, 104, 20, 232, 69 })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void validate(global::java.util.Set values, int start, int stop)
		{
			// An empty set passes. Which bad value is reported depends on the set's iteration
			// order.
			for (global::java.util.Iterator i = values.iterator(); i.hasNext(); )
			{
				int test = ((global::java.lang.Integer)i.next()).intValue();
				// Both bounds are inclusive: with start 0x20 and stop 0x7e, 0x7e passes and 0x7f
				// throws.
				if (test < start || test > stop)
				{
					string message = messageFor(test, start, stop);
					throw new global::java.lang.IllegalArgumentException(message);
				}
			}
		}
		
		[global::IKVM.Attributes.LineNumberTableAttribute((ushort)16)]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string messageFor(int value, int start, int stop)
		{
			// For value 300 and range 0 to 255 this gives "Invalid black list value 12c outside
			// range of 0 - ff".
			return new global::java.lang.StringBuilder("Invalid black list value ").append(this.asHex(value)).append(" outside range of ").append(this.asHex(start)).append(" - ").append(this.asHex(stop)).toString();
		}
		
		[global::IKVM.Attributes.LineNumberTableAttribute((ushort)20)]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string asHex(int value)
		{
			// The output is lowercase with no prefix, and a negative value prints as its
			// two's-complement form, so -1 becomes ffffffff.
			return global::java.lang.Integer.toHexString(value);
		}
	}
	
}
