using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;


namespace ORG.veltarix.LocalByteConverter
{
	public class ByteToCharUSM94WithBraces : ORG.veltarix.LocalByteConverter.ByteToCharUSM94
	{
		[HideFromJava]
		static ByteToCharUSM94WithBraces()
		{
			ByteToCharUSM94.l();
		}

		internal static bool isDigit(byte a)
		{
			// The byte is read as a signed value, so bytes of 128 and above are never digits.
			int num = (int)(sbyte)a;
			return num >= 48 && num <= 57;
		}

		[LineNumberTable(new byte[]
		{
			2, 106, 99, 147
		})]
		[ThrowsAttribute(new string[]
		{
			"ORG.veltarix.LocalCharConverter.MalformedInputException", 
			"ORG.veltarix.LocalCharConverter.UnknownCharacterException", 
			"ORG.veltarix.LocalCharConverter.ConversionBufferFullException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int convert(byte[] input, int startByteOffset, int endByteOffset, char[] output, int startCharOffset, int endCharOffset)
		{
			byte[] array = this.cleanup(input, startByteOffset, endByteOffset);
			if (array != null)
			{
				return base.convert(array, 0, array.Length, output, startCharOffset, endCharOffset);
			}
			return base.convert(input, startByteOffset, endByteOffset, output, startCharOffset, endCharOffset);
		}

		[LineNumberTable(new byte[]
		{
			159, 161, 98, 98, 105, 100, 127, 3, 
			127, 6, 127, 3, 99, 105, 100, 100, 
			138, 164, 99, 232, 49, 233, 82, 99, 
			104, 107, 131
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override byte[] cleanup(byte[] input, int startByteOffset, int endByteOffset)
		{
			byte[] array = null;
			int num = 0;
			for (int i = startByteOffset; i < endByteOffset; i++)
			{
				int num2 = (int)input[i];
				// A brace escape needs five bytes: the brace, three ASCII digits and a closing
				// brace, all before the end offset. Anything shorter passes through unchanged.
				if (123 == num2 && i + 4 < endByteOffset && (int)input[i + 4] == 125 && ByteToCharUSM94WithBraces.isDigit(input[i + 1]) && ByteToCharUSM94WithBraces.isDigit(input[i + 2]) && ByteToCharUSM94WithBraces.isDigit(input[i + 3]))
				{
					// Digits are read as a decimal number, so "{065}" yields 65. Values over 255
					// keep only the low byte when stored.
					num2 = ((int)input[i + 1] - 48) * 100 + ((int)input[i + 2] - 48) * 10 + ((int)input[i + 3] - 48);
					if (array == null)
					{
						// The buffer is only allocated at the first escape. It is sized to the
						// full range because escapes only ever shrink the output.
						array = new byte[endByteOffset - startByteOffset];
						num = i - startByteOffset;
						if (num > 0)
						{
							ByteCodeHelper.arraycopy_primitive_1(input, startByteOffset, array, 0, num);
						}
					}
					// This skips the digits and the closing brace, and the loop increment then
					// moves past the last of them.
					i += 4;
				}
				if (array != null)
				{
					byte[] array2 = array;
					int num3 = num;
					num = num3 + 1;
					array2[num3] = (byte)num2;
				}
			}
			if (array != null)
			{
				// The result is trimmed to the bytes written. A null result means no escape was
				// found and the input is converted as is.
				byte[] array3 = new byte[num];
				ByteCodeHelper.arraycopy_primitive_1(array, 0, array3, 0, num);
				return array3;
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(14)]
		public ByteToCharUSM94WithBraces()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public static void m()
		{
		}
	}
}
