using System;
using IKVM.Attributes;
using java.io;

namespace ORG.veltarix.LocalCharConverter
{
	/// <summary>
	/// Base of the Unicode-to-bytes converters (in the manner of sun.io.CharToByteConverter). A
	/// converter keeps its position in charOff/byteOff while it runs; in substitution mode a
	/// character it cannot convert is written as subBytes, followed by its hex code and subBytes2
	/// when subBytes2 is set, instead of raising UnknownCharacterException.
	/// </summary>
	public abstract class LocalCharConverter : java.lang.Object
	{
		protected internal int charOff;

		protected internal int byteOff;

		protected internal bool subMode = true;

		protected internal byte[] subBytes = new byte[] { 63 };

		protected internal byte[] subBytes2;

		/// <summary>Only "USM94" (MARC-8) is known.</summary>
		[Throws(new string[] { "java.io.UnsupportedEncodingException" })]
		public static LocalCharConverter getConverter(string encoding)
		{
			if ("USM94".Equals(encoding))
			{
				return new CharToByteUSM94();
			}
			throw new UnsupportedEncodingException(encoding);
		}

		public abstract string getCharacterEncoding();

		public abstract int getMaxBytesPerChar();

		public abstract void reset();

		/// <summary>Converts input[inStart..inEnd) into output[outStart..outEnd) and returns the number of chars consumed.</summary>
		[Throws(new string[] { "java.io.CharConversionException" })]
		public abstract int convert(char[] input, int inStart, int inEnd, byte[] output, int outStart, int outEnd);

		/// <summary>canDeleteNewlines lets a converter write CR/LF as a space; the base ignores it.</summary>
		[Throws(new string[] { "java.io.CharConversionException" })]
		public virtual int convert(char[] input, int inStart, int inEnd, byte[] output, int outStart, int outEnd, bool canDeleteNewlines)
		{
			return convert(input, inStart, inEnd, output, outStart, outEnd);
		}

		[Obsolete]
		[Throws(new string[] { "java.io.CharConversionException" })]
		public virtual int convert(char[] input, int inStart, int charLen, byte[] output, int outStart)
		{
			return convert(input, inStart, inStart + charLen, output, outStart, output.Length);
		}

		/// <summary>
		/// Converts the whole array in substitution mode. Decomposed characters can need more room
		/// than getMaxBytesPerChar per input char, so the buffer is doubled until the text fits.
		/// </summary>
		[Throws(new string[] { "java.io.CharConversionException" })]
		public virtual byte[] convertAll(char[] input)
		{
			bool savedSubMode = subMode;
			subMode = true;
			try
			{
				for (int size = getMaxBytesPerChar() * (input.Length + 1); ; size *= 2)
				{
					reset();
					byte[] output = new byte[size];
					try
					{
						convert(input, 0, input.Length, output, 0, output.Length);
					}
					catch (ConversionBufferFullException)
					{
						continue;
					}
					byte[] result = new byte[nextByteIndex()];
					Array.Copy(output, 0, result, 0, result.Length);
					return result;
				}
			}
			finally
			{
				subMode = savedSubMode;
			}
		}

		public virtual bool canConvert(char c)
		{
			return false;
		}

		public virtual int getBadInputLength()
		{
			return 0;
		}

		public virtual int nextCharIndex()
		{
			return charOff;
		}

		public virtual int nextByteIndex()
		{
			return byteOff;
		}

		public virtual string getEncoding()
		{
			return getCharacterEncoding();
		}

		/// <summary>Unconvertible characters are the recoverable errors: ignoring them means substituting them.</summary>
		public virtual void setIgnoreRecoverableErrors(bool b)
		{
			subMode = b;
		}

		public virtual void setSubstitutionMode(bool doSub)
		{
			subMode = doSub;
		}

		[Throws(new string[] { "java.lang.IllegalArgumentException" })]
		public virtual void setSubstitutionBytes(byte[] newSubBytes)
		{
			if (newSubBytes.Length > getMaxBytesPerChar())
			{
				throw new java.lang.IllegalArgumentException();
			}
			subBytes = (byte[])newSubBytes.Clone();
		}
	}

	/// <summary>The output buffer cannot hold the next character.</summary>
	[Serializable]
	public class ConversionBufferFullException : CharConversionException
	{
		public ConversionBufferFullException()
		{
		}

		public ConversionBufferFullException(string msg) : base(msg)
		{
		}

		protected ConversionBufferFullException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}
	}

	/// <summary>
	/// Canonical decomposition for characters no MARC-8 table holds: a precomposed letter becomes
	/// its base letter followed by combining marks, which the Latin set (ANSEL) can carry.
	/// </summary>
	public class UnicodeDecomposition : java.lang.Object
	{
		/// <summary>
		/// Returns the decomposition of the character at input[offset] followed by the rest of
		/// input up to end, or null when that character does not decompose.
		/// </summary>
		public virtual char[] decompose(char[] input, int offset, int end)
		{
			int count = java.lang.Character.charCount(java.lang.Character.codePointAt(input, offset));
			string ch = new string(input, offset, Math.Min(count, end - offset));
			string decomposed = ch.Normalize(System.Text.NormalizationForm.FormD);
			if (decomposed == ch)
			{
				return null;
			}
			char[] result = new char[decomposed.Length + end - offset - ch.Length];
			decomposed.CopyTo(0, result, 0, decomposed.Length);
			Array.Copy(input, offset + ch.Length, result, decomposed.Length, end - offset - ch.Length);
			return result;
		}
	}
}
