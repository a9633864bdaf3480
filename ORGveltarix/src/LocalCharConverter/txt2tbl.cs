/*
 * Writes EaccTables.java from uni2eacc.txt in the working directory, covering the ranges in START
 * and END. main emits a class whose constructor fills one int array per range and whose convert
 * indexes the array of the range holding a character, returning 0 elsewhere. makeTable then runs
 * for each range in order over one input stream, so lines must be sorted by code; pending hands a
 * read-ahead line to the next call.
 */
using System;

namespace ORG.veltarix.LocalCharConverter
{
	
	public class txt2tbl:java.lang.Object
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public txt2tbl()
		{
		}
		
		static txt2tbl()
		{
			// START[i] and END[i] bound range i inclusively; several ranges hold a single code.
			START = new int[]{12288, 12353, 13470, 14177, 17936, 19968, 32768, 44032, 59568, 63790, 65281, 135876, 140571, 142413};
			END = new int[]{12307, 12685, 13470, 14177, 17936, 32767, 40869, 55197, 59908, 64037, 65341, 135876, 140571, 142413};
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[]{"java.lang.Exception"})]
		public static void  main(string[] args)
		{
			int n = START.Length;
			try
			{
				java.io.BufferedReader inv = new java.io.BufferedReader(new java.io.FileReader("uni2eacc.txt"));
				java.io.FileWriter outv = new java.io.FileWriter("EaccTables.java");
				outv.write("package ORG.veltarix.LocalCharConverter;\n\n");
				outv.write("public class EaccTables implements UnicodeTable {\n\n");
				outv.write("    int[] eaccTable0, eaccTable1, eaccTable2,\n");
				outv.write("          eaccTable3, eaccTable4, eaccTable5,\n");
				outv.write("          eaccTable6, eaccTable7, eaccTable8,\n");
				outv.write("          eaccTable9, eaccTable10, eaccTable11,\n");
				outv.write("          eaccTable12, eaccTable13;\n\n");
				outv.write("    public EaccTables() {\n");
				int i;
				for (i = 0; i < n; i++)
					outv.write("        eaccTable" + i + "=initTable" + i + "();\n");
				outv.write("    }\n\n");
				outv.write("    public int convert(char c) {\n");
				for (i = 0; i < n; i++)
				{
					// The lookup index is c minus the range start, so 0x3041 reads element 0 of
					// the range beginning there.
					outv.write("        if(c>=0x" + java.lang.Integer.toHexString(START[i]) + " && c<=0x" + java.lang.Integer.toHexString(END[i]) + ")\n");
					outv.write("            return eaccTable" + i + "[c-0x" + java.lang.Integer.toHexString(START[i]) + "];\n");
				}
				outv.write("        return 0;\n");
				outv.write("    }\n\n");
				for (i = 0; i < n; i++)
				{
					makeTable(inv, outv, i, START[i], END[i]);
				}
				outv.write("}\n");
				outv.close();
			}
			catch (java.lang.Exception e)
			{
				System.Console.Error.WriteLine("ERROR: " + e);
				throw e;
			}
			System.Console.Out.WriteLine("done");
		}
		
		[IKVM.Attributes.ThrowsAttribute(new string[]{"java.io.IOException"})]
		internal static void  makeTable(java.io.BufferedReader inv, java.io.FileWriter outv, int no, int start, int end)
		{
			// Each line holds a code in its first 5 characters, trimmed and read as hex, and a
			// value in characters 8 to 13.
			System.String inl = pending != null ? pending : inv.readLine();
			pending = null;
			System.String revs = "0x" +  System.Convert.ToString(unchecked((int) 0xffffffff) & unchecked((int)System.Convert.ToUInt32(start)), 16);
			int stop = unchecked((int) 0xffffffff) & unchecked((int) System.Convert.ToInt32(System.Int32.Parse(inl.Substring(0, (5) - (0)).Trim(), System.Globalization.NumberStyles.HexNumber)));
			int n = 99;
			outv.write("    static int[] initTable" + no + "() {" + "// 0x" + revs + "-0x" + java.lang.Integer.toHexString((System.Int32) end) + "\n");
			outv.write("        int[] t = new int[" + (end - start + 1) + "];\n");
			for (int code = start; code <= end; code++)
			{
				if (code == stop + 1)
				{
					inl = inv.readLine();
					stop = unchecked((int) 0xffffffff) & unchecked((int) System.Convert.ToInt32(System.Int32.Parse(inl.Substring(0, (5) - (0)).Trim(), System.Globalization.NumberStyles.HexNumber)));
				}
				if (code == stop)
				{
					n++;
					// n starts at 99 so the first entry opens a line; after that a break precedes
					// every second entry.
					if (n > 1)
					{
						outv.write("\n        ");
						n = 0;
					}
                    outv.write("t[0x" + java.lang.Integer.toHexString(stop) + "-" + revs + "]=0x" + inl.Substring(8, (14) - (8)) + "; ");
				}
			}
			// A line past this range belongs to a later one; a line ending exactly at end was
			// used, so the next call reads afresh.
			if (stop > end)
				pending = inl;
			outv.write("\n        return t;\n");
			outv.write("    };\n\n");
		}
		
		internal static int[] START;
		internal static int[] END;
		private static System.String pending;
	}
}
