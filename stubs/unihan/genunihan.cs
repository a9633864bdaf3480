// Writes Unihan.dat, the table that Edit > MARC-8 Characters > Convert To MARC8 CJK reads
// (TemplateEditor RecordEditor.ConvertCJKCharactersToMarc8, from the program folder): a
// Hashtable serialized with BinaryFormatter whose key is a CJK character that MARC-8 cannot hold
// (not in the EACC set, as ORGveltarix's EaccTables decides it) and whose value is a variant of it that
// MARC-8 holds, both as four upper-case hex digits ("F900" -> "8C48").
// Built by Connex.csproj with Mono (mcs) and run on Debian's unicode-data (Unihan variants):
//   bzcat Unihan_Variants.txt.bz2 Unihan_IRGSources.txt.bz2 | mono genunihan.exe ediction.tbl Unihan.dat
// ediction.tbl (stubs/ediction) holds the EACC/Unicode pairs of ORGveltarix's EaccTables.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

class GenUnihan
{
	// variant fields, the nearest kind first
	static readonly string[] Kinds = { "kCompatibilityVariant", "kZVariant", "kSemanticVariant",
		"kSpecializedSemanticVariant", "kTraditionalVariant", "kSimplifiedVariant" };

	static int Main(string[] args)
	{
		HashSet<int> eacc = new HashSet<int>();
		foreach (string line in File.ReadAllLines(args[0]))
		{
			string[] pair = line.Split('\t');
			if (pair.Length == 2)
				eacc.Add(Convert.ToInt32(pair[1], 16));
		}

		// the variants of each character, by kind: "U+F900<TAB>kCompatibilityVariant<TAB>U+8C48"
		Dictionary<int, List<int>[]> variants = new Dictionary<int, List<int>[]>();
		string s;
		while ((s = Console.ReadLine()) != null)
		{
			string[] f = s.Split('\t');
			int kind = f.Length == 3 ? Array.IndexOf(Kinds, f[1]) : -1;
			if (kind < 0 || !f[0].StartsWith("U+"))
				continue;
			int ch = Convert.ToInt32(f[0].Substring(2), 16);
			if (ch > 0xFFFF || eacc.Contains(ch))
				continue;
			if (!variants.ContainsKey(ch))
				variants[ch] = new List<int>[Kinds.Length];
			foreach (string v in f[2].Split(' '))
			{
				int nEnd = v.IndexOf('<');
				string sCode = nEnd < 0 ? v : v.Substring(0, nEnd);
				if (!sCode.StartsWith("U+"))
					continue;
				if (variants[ch][kind] == null)
					variants[ch][kind] = new List<int>();
				variants[ch][kind].Add(Convert.ToInt32(sCode.Substring(2), 16));
			}
		}

		Hashtable table = new Hashtable();
		foreach (KeyValuePair<int, List<int>[]> entry in variants)
		{
			foreach (List<int> codes in entry.Value)
			{
				int nFound = codes == null ? -1 : codes.FindIndex(c => c <= 0xFFFF && eacc.Contains(c));
				if (nFound >= 0)
				{
					table[entry.Key.ToString("X4")] = codes[nFound].ToString("X4");
					break;
				}
			}
		}

		using (Stream stream = File.Create(args[1]))
			new BinaryFormatter().Serialize(stream, table);
		Console.WriteLine("Unihan.dat: {0} characters", table.Count);
		return 0;
	}
}
