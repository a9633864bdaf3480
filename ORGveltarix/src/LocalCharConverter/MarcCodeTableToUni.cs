/*
 * Generates Java lookup-table classes from HTML tables. main takes a directory prefix and calls
 * convertTable once for each pair of input page and output class. convertTable pulls rows through
 * readFourValues, which uses getTR to read the text between <tr> and </tr> from the stream, then
 * calls getTD four times to cut cells out of that text. getTR and getTD share the static trLine
 * and tdOffset, so a row must be read and tdOffset reset before its cells are taken. Kept rows
 * become sorted switch cases in a class whose convert returns 0 for unlisted characters.
 */
using System;

namespace ORG.veltarix.LocalCharConverter
{
	
	public class MarcCodeTableToUni:java.lang.Object
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MarcCodeTableToUni()
		{
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[]{"java.lang.Exception"})]
		public static void  main(string[] args)
		{
			// The prefix is joined to file names with no separator added, so args[0] must end with
			// a path separator to point inside a directory.
			directory = args[0];
			convertTable("1.html", "Uni2LatinTable");
			convertTable("3.html", "Uni2SubscriptsTable");
			convertTable("4.html", "Uni2SuperscriptsTable");
			convertTable("5.html", "Uni2HebrewTable");
			convertTable("6.html", "Uni2CyrillicTable");
			convertTable("7.html", "Uni2ArabicTable");
			convertTable("8.html", "Uni2GreekTable");
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[]{"java.lang.Exception"})]
		internal static FourValues  readFourValues(java.io.BufferedReader inv)
		{
			trLine = getTR(inv);
			if (trLine == null)
				return null;

			// Each row's cells are scanned from its start; C# evaluates the four arguments left to
			// right, so first to fourth follow column order.
			tdOffset = 0;
			return new FourValues(getTD(), getTD(), getTD(), getTD());
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[]{"java.lang.Exception"})]
		internal static string  getTR(java.io.BufferedReader inv)
		{
			int c;
			for (; ; )
			{
				// read returns -1 at end of stream, which the 0xffff mask turns into the 65535
				// tested next.
				c = (int)(inv.read() & 0xffff);
				if (c == 65535)
				{
					return null;
				}
				else if (c == '<')
				{
					c = (int)(inv.read() & 0xffff);
					// The tag match ignores case but must be exactly <tr>; a tag with attributes
					// fails the '>' test and is passed over.
					if (c != 't' && c != 'T')
						continue; // continue for
					c = (int)(inv.read() & 0xffff);
					if (c != 'r' && c != 'R')
						continue; // continue for
					c = (int)(inv.read() & 0xffff);
					if (c == '>')
					{
						break;
					}
				}
			}
			// Characters consumed by a failed </tr> match go back into the buffer, so the row text
			// keeps its nested <td> markup for getTD.
			java.lang.StringBuilder inlineTr = new java.lang.StringBuilder();
			while (true)
			{
				c = (int)(inv.read() & 0xffff);
				if (c == 65535)
				{
					// End of stream inside a row drops the unfinished row; convertTable takes the
					// null as the end of the table.
					break;
				}
				else if (c == '<')
				{
					c = (int)(inv.read() & 0xffff);
					if (c == '/')
					{
						c = (int)(inv.read() & 0xffff);
						if (c == 't' || c == 'T')
						{
							c = (int)(inv.read() & 0xffff);
							if (c == 'r' || c == 'R')
							{
								c = (int)(inv.read() & 0xffff);
								if (c == '>')
								{
									return inlineTr.toString();
								}
								else
								{
									inlineTr.append("</tr").append((char) (int) c);
								}
							}
							else
							{
								inlineTr.append("</t").append((char) (int) c);
							}
						}
						else
						{
							inlineTr.append("</").append((char) (int) c);
						}
					}
					else
					{
						inlineTr.append("<").append((char) (int) c);
					}
				}
				else
					inlineTr.append((char) (int) c);
			}
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[]{"java.lang.Exception"})]
		internal static string  getTD()
		{
			int c;
			for (; ; )
			{
				// trLine has no bound check, so the row must hold four complete cells or indexing
				// past its end throws.
				c = (int) trLine[tdOffset++];
				if (c == (int)'<')
				{
					c = (int) trLine[tdOffset++];
					if (c != (int)'t' && c != (int)'T')
						continue; // for
					c = (int) trLine[tdOffset++];
					if (c != (int)'d' && c != (int)'D')
						continue; // for
					c = (int) trLine[tdOffset++];
					if (c == (int)'>')
					{
						break; // for
					}
				}
			} 
			// Cell text is returned as written, nested markup included; tdOffset stays just past
			// </td>, where the next call resumes.
			java.lang.StringBuilder inlineTd = new java.lang.StringBuilder();
			while (true)
			{
				c = (int) trLine[tdOffset++];
				if (c == '<')
				{
					c = (int) trLine[tdOffset++];
					if (c == '/')
					{
						c = (int) trLine[tdOffset++];
						if (c == 't' || c == 'T')
						{
							c = (int) trLine[tdOffset++];
							if (c == 'd' || c == 'D')
							{
								c = (int) trLine[tdOffset++];
								if (c == '>')
								{
									return inlineTd.toString();
								}
								else
								{
									inlineTd.append("</td").append((char) (int) c);
								}
							}
							else
							{
								inlineTd.append("</t").append((char) (int) c);
							}
						}
						else
						{
							inlineTd.append("</").append((char) (int) c);
						}
					}
					else
					{
						inlineTd.append("<").append((char) (int) c);
					}
				}
				else
					inlineTd.append((char) (int) c);
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[IKVM.Attributes.ThrowsAttribute(new string[]{"java.lang.Exception"})]
		internal static void  convertTable(string htmlfilename, string tableclassname)
		{
			java.io.BufferedReader inv = new java.io.BufferedReader(new java.io.FileReader(directory + htmlfilename));
			java.io.PrintStream outv = new java.io.PrintStream(new java.io.FileOutputStream(directory + tableclassname + ".java"));
			java.util.ArrayList enumerations = new java.util.ArrayList();
			for (; ; )
			{
				FourValues fv = readFourValues(inv);
				if ((System.Object) fv == null)
					break;
                if (java.lang.String.instancehelper_charAt(fv.second, 0) != 'U')
				{
					// The second cell, read as hex, becomes the case label, the first cell is the
					// returned value and the fourth a trailing comment.
					int bi = unchecked((int) 0xffffffff) & unchecked((int) System.Convert.ToUInt32(java.lang.Integer.parseInt(fv.second, 16)));
					// Characters whose category is a combining, enclosing or non-spacing mark give
					// no case: second cell 0301 is dropped, while 00E6 with first cell B5 yields
					// case 0x00E6 returning 0xB5.
					int charType = java.lang.Character.getType((char) bi);
					if (charType == java.lang.Character.COMBINING_SPACING_MARK || charType == java.lang.Character.ENCLOSING_MARK || charType == java.lang.Character.NON_SPACING_MARK)
					{
					}
					else
						enumerations.add("            case 0x" + fv.second + ":\n" + "                    return 0x" + fv.first + "; //" + fv.fourth);
				}
			}
			System.Console.Out.WriteLine(tableclassname + " #elements=" + enumerations.size());
			System.String[] temp_enumerations = (System.String[]) enumerations.toArray(new System.String[1]);
			// Lines are compared as text; since all share one prefix, order follows the written
			// hex digits, which matches numeric order only for codes of equal length and letter
			// case. Duplicates are not removed.
			java.util.Arrays.sort(temp_enumerations);
			outv.println("package ORG.veltarix.LocalCharConverter;");
			outv.println("");
			outv.println("public class " + tableclassname + " implements UnicodeTable {");
			outv.println("");
			outv.println("    public int convert(char c) {");
			outv.println("        switch(c) {");
			for (int i = 0; i < temp_enumerations.Length; i++)
				outv.println(temp_enumerations[i]);
			outv.println("            default:");
			outv.println("                return 0;");
			outv.println("        }");
			outv.println("    }");
			outv.println("}");
		}
		/// <summary>
		/// Read position in trLine, reset per row by readFourValues and advanced by getTD.
		/// </summary>
		internal static int tdOffset;
		internal static System.String directory;
		internal static System.String trLine;
	}
}
