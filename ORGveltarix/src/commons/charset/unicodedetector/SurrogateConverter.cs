namespace org.veltarix.commons.charset.unicodedetector
{
	/// <summary>
	/// Turns UTF-16 text into a list of code points, keeping unpaired surrogates as their own
	/// values rather than failing.
	/// </summary>
	public class SurrogateConverter : global::java.lang.Object
	{
		[global::IKVM.Attributes.LineNumberTableAttribute((ushort)13)]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SurrogateConverter()
		{
		}
		
		/// <summary>
		/// Zero works as the "nothing pending" marker because a high surrogate can never be 0.
		/// </summary>
		private const int NO_HIGH_SURROGATE_PENDING = 0;
		
		[global::IKVM.Attributes.SignatureAttribute("(Ljava/lang/String;)Ljava/util/List<Ljava/lang/Integer;>;")]
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 168, 102, 98, 152, 137, 99, 141, 99, 98, 105, 131, 107, 130, 132, 98, 131, 141, 132, 110, 226, 39, 238, 91, 131, 141 })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual global::java.util.List convert(string text)
		{
			// we will return a list that instead of characters has code points
			global::java.util.ArrayList code = new global::java.util.ArrayList();
			// we will store a high surrogate waiting for its low surrogate here
			int highSurrogate = global::org.veltarix.commons.charset.unicodedetector.SurrogateConverter.NO_HIGH_SURROGATE_PENDING;
			// loop though all chars in our String
			char[] textaschar = global::java.lang.String.instancehelper_toCharArray(text);
			// A null text fails before the loop; an empty text yields an empty list.
			int len = textaschar.Length;
			for (int i = 0; i < len; i++)
			{
				int ch = textaschar[i];
				if (global::java.lang.Character.isHighSurrogate((char)ch))
				{
					// if we have pending high surrogate, add it
					if (highSurrogate != global::org.veltarix.commons.charset.unicodedetector.SurrogateConverter.NO_HIGH_SURROGATE_PENDING)
					{
						// Two high surrogates in a row: the earlier one has no partner and is
						// emitted on its own.
						code.add((object)global::java.lang.Integer.valueOf(highSurrogate));
					}
					// and store this one
					highSurrogate = ch;
				}
				else
				{
					if (global::java.lang.Character.isLowSurrogate((char)ch))
					{
						// we have a low surrogate.  If it's in sequence, make a new codepoint
						int add;
						if (highSurrogate != global::org.veltarix.commons.charset.unicodedetector.SurrogateConverter.NO_HIGH_SURROGATE_PENDING)
						{
							// Example: 0xD83D followed by 0xDE00 gives 0x1F600.
							add = global::java.lang.Character.toCodePoint((char)highSurrogate, (char)ch);
						}
						else
						{
							// A low surrogate without a preceding high one is kept as is.
							add = ch;
						}
						code.add((object)global::java.lang.Integer.valueOf(add));
					}
					else
					{
						if (highSurrogate != global::org.veltarix.commons.charset.unicodedetector.SurrogateConverter.NO_HIGH_SURROGATE_PENDING)
						{
							// A high surrogate followed by an ordinary char is emitted alone,
							// before that char, to keep order.
							code.add((object)global::java.lang.Integer.valueOf(highSurrogate));
						}
						code.add((object)global::java.lang.Integer.valueOf(ch));
					}
					// Cleared after any non-high char so a pending surrogate pairs only with the
					// char right after it.
					highSurrogate = global::org.veltarix.commons.charset.unicodedetector.SurrogateConverter.NO_HIGH_SURROGATE_PENDING;
				}
			}
			// if we left a high surrogate waiting, add it.
			if (highSurrogate != global::org.veltarix.commons.charset.unicodedetector.SurrogateConverter.NO_HIGH_SURROGATE_PENDING)
			{
				// Text ending on a high surrogate still keeps it in the output.
				code.add((object)global::java.lang.Integer.valueOf(highSurrogate));
			}
			return code;
		}
	}
	
}
