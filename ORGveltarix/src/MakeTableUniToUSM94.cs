/*
 * Builds an in-memory packed table keyed by 16-bit code points, read from three text files, one
 * per script flag. main calls load once per file; every call extends the static table, map and
 * offset set up by the static constructor. A code point's first appearance adds a three-byte
 * record, and later appearances only add their flag.
 */
using System;
using System.Runtime.CompilerServices;

using IKVM.Attributes;
using IKVM.Runtime;


using Runtime = IKVM.Runtime;

#pragma warning disable 1591

public class MakeTableUniToUSM94 : global::java.lang.Object
{
	/// <summary>
	/// ARABIC, CYRILLIC, EACC and GREEK are distinct powers of two, so summing them in one flag
	/// byte acts like a bitwise OR as long as each flag is added once per code point.
	/// </summary>
	internal static int ARABIC;

	internal static int CYRILLIC;

	internal static int EACC;

	internal static int GREEK;

	internal static byte[] table;

	/// <summary>
	/// Indexed by code point; 0 means not yet seen. This works because a stored position is always
	/// at least 1, since the count byte follows the flag byte.
	/// </summary>
	internal static int[] map;

	internal static int offset;

	[Throws(new string[] { "java.lang.Exception" })]
	[LineNumberTable(new byte[]
	{
		159, 171, 108, 109, 112, 145, 105, 127, 
		28, 191, 3, 127, 4, 108, 116, 191, 
		1
	}), MethodImpl(MethodImplOptions.NoInlining)]
	private static void load(string fileName, int flag)
	{
		global::java.io.BufferedReader bufferedReader = new global::java.io.BufferedReader(new global::java.io.FileReader(fileName));
		while (true)
		{
			string line;
			if ((line = bufferedReader.readLine()) == null)
			{
				break;
			}
			// Columns 0-3 hold the code point and columns 8-9 the byte code, both in hex; a line
			// starting "0041" yields 65. A short or non-hex line throws, and main's catch then
			// skips any files not yet loaded.
			int unicode = global::java.lang.Integer.parseInt(global::java.lang.String.instancehelper_substring(line, 0, 4), 16);
			int code = global::java.lang.Integer.parseInt(global::java.lang.String.instancehelper_substring(line, 8, 10), 16);
			if (map[unicode] != 0)
			{
				global::java.lang.System.@out.println(new global::java.lang.StringBuilder().append(global::java.lang.Integer.toHexString(unicode)).append(" already in table(s) ").append((int)(sbyte)table[map[unicode] - 1]).toString());
				byte[] array = MakeTableUniToUSM94.table;
				// map points at the count byte; the entry's flag byte is the one before it.
				int index = map[unicode] - 1;
				array[index] = (byte)(sbyte)((sbyte)array[index] + flag);
			}
			else
			{
				byte[] array = MakeTableUniToUSM94.table;
				// New record: the flag goes at offset, count 1 next, then the code byte, so offset
				// advances by 3. Starting from 0, bytes 0-2 are used and map stores 1.
				int index = MakeTableUniToUSM94.offset++;
				array[index] = (byte)(sbyte)((sbyte)array[index] + flag);
				MakeTableUniToUSM94.map[unicode] = MakeTableUniToUSM94.offset;
				MakeTableUniToUSM94.table[MakeTableUniToUSM94.offset++] = 1;
				MakeTableUniToUSM94.table[MakeTableUniToUSM94.offset++] = (byte)(code & 255);
			}
		}
	}

	[LineNumberTable(5), MethodImpl(MethodImplOptions.NoInlining)]
	public MakeTableUniToUSM94()
	{
	}

	[LineNumberTable(new byte[]
	{
		159, 157, 111, 111, 223, 7, 2, 97, 
		134
	}), MethodImpl(MethodImplOptions.NoInlining)]
	public static void main(string[] args)
	{
		try
		{
			MakeTableUniToUSM94.load("uni2arabic.txt", MakeTableUniToUSM94.ARABIC);
			MakeTableUniToUSM94.load("uni2cyrillic.txt", MakeTableUniToUSM94.CYRILLIC);
			MakeTableUniToUSM94.load("uni2greek.txt", MakeTableUniToUSM94.GREEK);
		}
		catch (global::System.Exception ex)
		{
			global::java.lang.Exception mapped = ByteCodeHelper.MapException<global::java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
			if (mapped == null)
			{
				throw;
			}
			global::java.lang.Throwable.instancehelper_printStackTrace(mapped);
		}
	}

	[LineNumberTable(new byte[]
	{
		159, 148, 102, 102, 102, 102, 111
	})]
	static MakeTableUniToUSM94()
	{
		MakeTableUniToUSM94.ARABIC = 1;
		MakeTableUniToUSM94.CYRILLIC = 2;
		MakeTableUniToUSM94.EACC = 4;
		MakeTableUniToUSM94.GREEK = 8;
		MakeTableUniToUSM94.table = new byte[65536];
		MakeTableUniToUSM94.map = new int[65536];
		MakeTableUniToUSM94.offset = 0;
	}
}
