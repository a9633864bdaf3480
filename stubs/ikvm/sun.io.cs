// Stand-in for the sun.io converters of the IKVM.NET Java class library (IKVM.OpenJDK.Charsets.dll):
// UTF-8 CharToByteConverter/ByteToCharConverter on top of System.Text, for the UTF8 helper of ORGveltarix.
using System;
using System.Runtime.Serialization;
using System.Text;

namespace sun.io
{
	[Serializable]
	public class ConversionBufferFullException : java.io.CharConversionException
	{
		public ConversionBufferFullException() { }
		protected ConversionBufferFullException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[Serializable]
	public class UnknownCharacterException : java.io.CharConversionException
	{
		public UnknownCharacterException() { }
		protected UnknownCharacterException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[Serializable]
	public class MalformedInputException : java.io.CharConversionException
	{
		public MalformedInputException() { }
		protected MalformedInputException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	public class CharToByteConverter : java.lang.Object
	{
		private readonly Encoding encoding;
		private CharToByteConverter(Encoding encoding) { this.encoding = encoding; }

		public static CharToByteConverter getConverter(string enc)
		{
			return new CharToByteConverter(Strict((Encoding)java.lang.String.Charset(enc).Clone()));
		}

		internal static Encoding Strict(Encoding e)
		{
			e.EncoderFallback = EncoderFallback.ExceptionFallback;
			e.DecoderFallback = DecoderFallback.ExceptionFallback;
			return e;
		}

		/// <summary>Converts input[inStart..inEnd) into output[outStart..outEnd); returns the bytes written.</summary>
		public virtual int convert(char[] input, int inStart, int inEnd, byte[] output, int outStart, int outEnd)
		{
			int n;
			try { n = encoding.GetByteCount(input, inStart, inEnd - inStart); }
			catch (EncoderFallbackException) { throw new UnknownCharacterException(); }
			if (n > outEnd - outStart) throw new ConversionBufferFullException();
			return encoding.GetBytes(input, inStart, inEnd - inStart, output, outStart);
		}
	}

	public class ByteToCharConverter : java.lang.Object
	{
		private readonly Encoding encoding;
		private ByteToCharConverter(Encoding encoding) { this.encoding = encoding; }

		public static ByteToCharConverter getConverter(string enc)
		{
			return new ByteToCharConverter(CharToByteConverter.Strict((Encoding)java.lang.String.Charset(enc).Clone()));
		}

		/// <summary>Converts input[inStart..inEnd) into output[outStart..outEnd); returns the chars written.</summary>
		public virtual int convert(byte[] input, int inStart, int inEnd, char[] output, int outStart, int outEnd)
		{
			int n;
			try { n = encoding.GetCharCount(input, inStart, inEnd - inStart); }
			catch (DecoderFallbackException) { throw new MalformedInputException(); }
			if (n > outEnd - outStart) throw new ConversionBufferFullException();
			return encoding.GetChars(input, inStart, inEnd - inStart, output, outStart);
		}
	}
}
