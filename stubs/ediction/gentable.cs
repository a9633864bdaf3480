// Writes ediction.tbl, the code table the ediction stand-in (ediction.c) reads: every EACC code
// ORGveltarix's Unicode-to-EACC table (ORG.veltarix.LocalCharConverter.EaccTables) knows, with its
// Unicode character, one "EACC<TAB>Unicode" pair of hex numbers a line, ordered by EACC code.
// Run again when ORGveltarix's table changes (from the repository root, after building ORGveltarix):
//   mcs -out:/tmp/gentable.exe -r:ORGveltarix/bin/Debug/net48/ORGveltarix.dll stubs/ediction/gentable.cs
//   MONO_PATH=ORGveltarix/bin/Debug/net48 mono /tmp/gentable.exe > stubs/ediction/ediction.tbl
using System;
using System.Collections.Generic;

class GenTable
{
	static void Main()
	{
		ORG.veltarix.LocalCharConverter.EaccTables table = new ORG.veltarix.LocalCharConverter.EaccTables();
		List<long> pairs = new List<long>();
		for (int c = 0; c <= 0x10FFFF; c++)
		{
			int code = (c >= 0xD800 && c <= 0xDFFF) ? 0 : table.convert(c);
			if (code != 0)
				pairs.Add(((long)code << 24) + c);
		}
		pairs.Sort();
		foreach (long pair in pairs)
			Console.Write("{0:X6}\t{1:X4}\n", pair >> 24, pair & 0xFFFFFF);
	}
}
