/*
 * Converts bytes to characters after expanding each {ddd} escape (left brace, three ASCII digits,
 * right brace) into the one byte its digits spell in decimal; convert passes the rewritten copy
 * from cleanup to the base converter, or the original range when cleanup returns null.
 */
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

		/// <summary>
		/// Accepts ASCII digits 48 to 57 only; bytes above 127 turn negative through the sbyte cast
		/// and fail.
		/// </summary>
		internal static bool isDigit(byte a)
		{
			int value = (int)(sbyte)a;
			return value >= 48 && value <= 57;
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
			byte[] cleaned = this.cleanup(input, startByteOffset, endByteOffset);
			if (cleaned != null)
			{
				// The rewritten array starts at index zero, so the caller's byte offsets no longer
				// apply.
				return base.convert(cleaned, 0, cleaned.Length, output, startCharOffset, endCharOffset);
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
			// The copy is made only at the first escape, so input without escapes allocates
			// nothing and yields null.
			byte[] cleaned = null;
			int written = 0;
			for (int i = startByteOffset; i < endByteOffset; i++)
			{
				int value = (int)input[i];
				// All five escape bytes must lie inside the range; a brace too close to the end
				// passes through unchanged.
				if (123 == value && i + 4 < endByteOffset && (int)input[i + 4] == 125 && ByteToCharUSM94WithBraces.isDigit(input[i + 1]) && ByteToCharUSM94WithBraces.isDigit(input[i + 2]) && ByteToCharUSM94WithBraces.isDigit(input[i + 3]))
				{
					// For example, {065} gives 0*100 + 6*10 + 5 = 65.
					value = ((int)input[i + 1] - 48) * 100 + ((int)input[i + 2] - 48) * 10 + ((int)input[i + 3] - 48);
					if (cleaned == null)
					{
						cleaned = new byte[endByteOffset - startByteOffset];
						// Bytes before the first escape are copied in bulk here, because the
						// per-byte copy below only runs once the copy exists.
						written = i - startByteOffset;
						if (written > 0)
						{
							ByteCodeHelper.arraycopy_primitive_1(input, startByteOffset, cleaned, 0, written);
						}
					}
					// Skips the digits and closing brace; the loop increment then steps past the
					// brace.
					i += 4;
				}
				if (cleaned != null)
				{
					byte[] target = cleaned;
					int index = written;
					written = index + 1;
					target[index] = (byte)value;
				}
			}
			if (cleaned != null)
			{
				// Trims to the bytes written, since each escape shrinks five bytes to one.
				byte[] result = new byte[written];
				ByteCodeHelper.arraycopy_primitive_1(cleaned, 0, result, 0, written);
				return result;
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
