// Writes the MARC-8 <-> Unicode lookup tables Translate.cs reads (data/CharTables/*.tbl):
// BinaryFormatter Hashtables of upper-case hex strings, as Translate.InitHashTable expects.
// The MARC-8 facts come from yaz-iconv (Debian package yaz).
// Build and run (Mono): mcs tools/MakeCharTables.cs -out:/tmp/mct.exe && mono /tmp/mct.exe data/CharTables
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

class MakeCharTables
{
	static string Yaz(byte[] input)
	{
		ProcessStartInfo psi = new ProcessStartInfo("yaz-iconv", "-f marc8 -t utf8");
		psi.UseShellExecute = false;
		psi.RedirectStandardInput = true;
		psi.RedirectStandardOutput = true;
		psi.RedirectStandardError = true;
		using (Process p = Process.Start(psi))
		{
			p.StandardInput.BaseStream.Write(input, 0, input.Length);
			p.StandardInput.Close();
			MemoryStream ms = new MemoryStream();
			p.StandardOutput.BaseStream.CopyTo(ms);
			p.WaitForExit();
			return Encoding.UTF8.GetString(ms.ToArray());
		}
	}

	static void Save(string dir, string name, Hashtable ht)
	{
		using (FileStream fs = File.Create(Path.Combine(dir, name)))
		{
			new BinaryFormatter().Serialize(fs, ht);
		}
		Console.WriteLine(name + ": " + ht.Count);
	}

	// One 94-character set: byte -> code point, and code point -> byte.
	static void SingleByteSet(string dir, char designator, string m2u, string u2m)
	{
		Hashtable htM2U = new Hashtable();
		Hashtable htU2M = new Hashtable();
		for (int b = 0x21; b <= 0x7E; b++)
		{
			string s = Yaz(new byte[] { 0x1B, (byte)'(', (byte)designator, (byte)b, 0x1B, (byte)'(', (byte)'B' });
			if (s.Length == 1)
			{
				string sByte = b.ToString("X2");
				string sUni = ((int)s[0]).ToString("X4");
				htM2U[sByte] = sUni;
				if (!htU2M.ContainsKey(sUni))
				{
					htU2M[sUni] = sByte;
				}
			}
		}
		Save(dir, m2u, htM2U);
		Save(dir, u2m, htU2M);
	}

	static void Eacc(string dir)
	{
		Hashtable htE2U = new Hashtable();
		for (int b1 = 0x21; b1 <= 0x7E; b1++)
		{
			MemoryStream ms = new MemoryStream();
			for (int b2 = 0x21; b2 <= 0x7E; b2++)
			{
				for (int b3 = 0x21; b3 <= 0x7E; b3++)
				{
					ms.Write(new byte[] { 0x1B, (byte)'$', (byte)'1', (byte)b1, (byte)b2, (byte)b3, 0x1B, (byte)'(', (byte)'B', (byte)'|' }, 0, 10);
				}
			}
			string[] outs = Yaz(ms.ToArray()).Split('|');
			int n = 0;
			for (int b2 = 0x21; b2 <= 0x7E; b2++)
			{
				for (int b3 = 0x21; b3 <= 0x7E; b3++, n++)
				{
					string s = outs[n];
					if (s.Length == 1)
					{
						string sEacc = b1.ToString("X2") + b2.ToString("X2") + b3.ToString("X2");
						string sUni = ((int)s[0]).ToString("X4");
						htE2U[sEacc] = sUni;
					}
				}
			}
		}
		Save(dir, "E2U.tbl", htE2U);
		// U2E.tbl (Unicode -> EACC) is read only by Translate.ValidateUnicodeString(string, CJK), which
		// nothing calls; Unicode -> EACC conversion itself goes through ORGveltarix's EaccTables.
	}

	static void Main(string[] args)
	{
		string dir = args[0];
		Directory.CreateDirectory(dir);
		SingleByteSet(dir, '2', "H_M2U_Basic.tbl", "H_U2M_Basic.tbl");
		SingleByteSet(dir, 'S', "G_M2U_Basic.tbl", "G_U2M_Basic.tbl");
		SingleByteSet(dir, '3', "A_M2U_Basic.tbl", "A_U2M_Basic.tbl");
		SingleByteSet(dir, '4', "A_M2U_Ext.tbl", "A_U2M_Ext.tbl");
		SingleByteSet(dir, 'N', "C_M2U_Basic.tbl", "C_U2M_Basic.tbl");
		SingleByteSet(dir, 'Q', "C_M2U_Ext.tbl", "C_U2M_Ext.tbl");
		Eacc(dir);
	}
}
