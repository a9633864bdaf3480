using System;
using System.Collections.Generic;
using ORG.veltarix.LocalCharConverter;

namespace ORG.veltarix.LocalByteConverter
{
	/// <summary>
	/// Base of the bytes-to-Unicode converters (in the manner of sun.io.ByteToCharConverter). While
	/// converting, byteOff and charOff hold the next input and output positions. Bytes without a
	/// character raise UnknownCharacterException unless recoverable errors are ignored, in which
	/// case they become U+FFFD.
	/// </summary>
	public abstract class LocalByteConverter : java.lang.Object
	{
		protected internal int byteOff;

		protected internal int charOff;

		protected internal bool ignoreRecoverableErrors;

		/// <summary>Only "USM94" (MARC-8) is known.</summary>
		public static LocalByteConverter getConverter(string encoding)
		{
			if ("USM94".Equals(encoding))
			{
				return new ByteToCharUSM94();
			}
			throw new java.io.UnsupportedEncodingException(encoding);
		}

		public abstract string getCharacterEncoding();

		public abstract int getMaxCharsPerByte();

		public abstract void reset();

		/// <summary>Converts input[inStart..inEnd) into output[outStart..outEnd) and returns the number of chars written.</summary>
		public abstract int convert(byte[] input, int inStart, int inEnd, char[] output, int outStart, int outEnd);

		/// <summary>Converts the whole range from the initial state, substituting U+FFFD for bytes without a character.</summary>
		public virtual char[] convertAll(byte[] input, int offset, int len)
		{
			bool saved = ignoreRecoverableErrors;
			ignoreRecoverableErrors = true;
			try
			{
				reset();
				char[] output = new char[Math.Max(1, len * getMaxCharsPerByte())];
				int count = convert(input, offset, offset + len, output, 0, output.Length);
				char[] result = new char[count];
				Array.Copy(output, 0, result, 0, count);
				return result;
			}
			finally
			{
				ignoreRecoverableErrors = saved;
			}
		}

		public virtual char[] convertAll(byte[] input)
		{
			return convertAll(input, 0, input.Length);
		}

		public virtual void setIgnoreRecoverableErrors(bool b)
		{
			ignoreRecoverableErrors = b;
		}

		public virtual int nextByteIndex()
		{
			return byteOff;
		}

		public virtual int nextCharIndex()
		{
			return charOff;
		}
	}

	/// <summary>
	/// Decodes MARC-8 ("USM94"). G0 starts as ASCII and G1 as ANSEL; escape sequences designate the
	/// other sets: ESC ( F / ESC , F for G0, ESC ) F / ESC - F for G1 (F = 2 Hebrew, 3 basic Arabic,
	/// 4 extended Arabic, B ASCII, E ANSEL, N basic Cyrillic, Q extended Cyrillic, S Greek),
	/// ESC $ 1 (with an optional ( , ) or - after the $) for EACC, whose characters take three bytes,
	/// and ESC b, ESC p, ESC g, ESC s for subscripts, superscripts, Greek symbols and back to ASCII.
	/// MARC-8 writes a combining mark before its base character and Unicode after it, so marks are
	/// held back until the next base character has been written.
	/// </summary>
	public class ByteToCharUSM94 : LocalByteConverter
	{
		private static Dictionary<int, ConversionTable> tables;

		private static Dictionary<int, ConversionTable> eaccTables;

		private static readonly ConversionTable ascii = new MarcConversionTable("ascii", "");

		private int g0;

		private int g1;

		private bool g0Eacc;

		private bool g1Eacc;

		private readonly List<char> pendingMarks = new List<char>();

		static ByteToCharUSM94()
		{
			tables = new Dictionary<int, ConversionTable>();
			eaccTables = new Dictionary<int, ConversionTable>();
			put('B', ascii);
			put('E', new Ansel2UnicodeConversionTable());
			put('3', new Arabic2UnicodeConversionTable());
			put('4', new MarcConversionTable("extended arabic",
				"a1:6fd a2:672 a3:673 a4:679 a5:67a a6:67b a7:67c a8:67d a9:67e aa:67f ab:680 ac:681 ad:682 ae:683 af:684 " +
				"b0:685 b1:686 b2:6bf b3:687 b4:688 b5:689 b6:68a b7:68b b8:68c b9:68d ba:68e bb:68f bc:690 bd:691 be:692 " +
				"bf:693 c0:694 c1:695 c2:696 c3:697 c4:698 c5:699 c6:69a c7:69b c8:69c c9:6fa ca:69d cb:69e cc:6fb cd:69f " +
				"ce:6a0 cf:6fc d0:6a1 d1:6a2 d2:6a3 d3:6a4 d4:6a5 d5:6a6 d6:6a7 d7:6a8 d8:6a9 d9:6aa da:6ab db:6ac dc:6ad " +
				"dd:6ae de:6af df:6b0 e0:6b1 e1:6b2 e2:6b3 e3:6b4 e4:6b5 e5:6b6 e6:6b7 e7:6b8 e8:6ba e9:6bb ea:6bc eb:6bd " +
				"ec:6b9 ed:6be ee:6c0 ef:6c4 f0:6c5 f1:6c6 f2:6ca f3:6cb f4:6cd f5:6ce f6:6d0 f7:6d2 f8:6d3 fd:306 fe:30c"));
			put('N', new MarcConversionTable("basic cyrillic",
				"a1:21 a2:22 a3:23 a4:24 a5:25 a6:26 a7:27 a8:28 a9:29 aa:2a ab:2b ac:2c ad:2d ae:2e af:2f b0:30 b1:31 b2:32 " +
				"b3:33 b4:34 b5:35 b6:36 b7:37 b8:38 b9:39 ba:3a bb:3b bc:3c bd:3d be:3e bf:3f c0:44e c1:430 c2:431 c3:446 " +
				"c4:434 c5:435 c6:444 c7:433 c8:445 c9:438 ca:439 cb:43a cc:43b cd:43c ce:43d cf:43e d0:43f d1:44f d2:440 " +
				"d3:441 d4:442 d5:443 d6:436 d7:432 d8:44c d9:44b da:437 db:448 dc:44d dd:449 de:447 df:44a e0:42e e1:410 " +
				"e2:411 e3:426 e4:414 e5:415 e6:424 e7:413 e8:425 e9:418 ea:419 eb:41a ec:41b ed:41c ee:41d ef:41e f0:41f " +
				"f1:42f f2:420 f3:421 f4:422 f5:423 f6:416 f7:412 f8:42c f9:42b fa:417 fb:428 fc:42d fd:429 fe:427"));
			put('Q', new MarcConversionTable("extended cyrillic",
				"c0:491 c1:452 c2:453 c3:454 c4:451 c5:455 c6:456 c7:457 c8:458 c9:459 ca:45a cb:45b cc:45c cd:45e ce:45f " +
				"d0:463 d1:473 d2:475 d3:46b db:5b dd:5d df:5f e0:490 e1:402 e2:403 e3:404 e4:401 e5:405 e6:406 e7:407 e8:408 " +
				"e9:409 ea:40a eb:40b ec:40c ed:40e ee:40f ef:42a f0:462 f1:472 f2:474 f3:46a"));
			put('S', new MarcConversionTable("greek",
				"a1:300 a2:301 a3:308 a4:342 a5:313 a6:314 a7:345 b0:ab b1:bb b2:201c b3:201d b4:374 b5:375 bb:387 bf:37e " +
				"c1:391 c2:392 c4:393 c5:394 c6:395 c7:3da c8:3dc c9:396 ca:397 cb:398 cc:399 cd:39a ce:39b cf:39c d0:39d " +
				"d1:39e d2:39f d3:3a0 d4:3de d5:3a1 d6:3a3 d8:3a4 d9:3a5 da:3a6 db:3a7 dc:3a8 dd:3a9 de:3e0 e1:3b1 e2:3b2 " +
				"e3:3d0 e4:3b3 e5:3b4 e6:3b5 e7:3db e8:3dd e9:3b6 ea:3b7 eb:3b8 ec:3b9 ed:3ba ee:3bb ef:3bc f0:3bd f1:3be " +
				"f2:3bf f3:3c0 f4:3df f5:3c1 f6:3c3 f7:3c2 f8:3c4 f9:3c5 fa:3c6 fb:3c7 fc:3c8 fd:3c9 fe:3e1"));
			put('2', new MarcConversionTable("hebrew",
				"a1:21 a2:5f4 a3:23 a4:24 a5:25 a6:26 a7:5f3 a8:28 a9:29 aa:2a ab:2b ac:2c ad:5be ae:2e af:2f b0:30 b1:31 b2:32 " +
				"b3:33 b4:34 b5:35 b6:36 b7:37 b8:38 b9:39 ba:3a bb:3b bc:3c bd:3d be:3e bf:3f c0:5b7 c1:5b8 c2:5b6 c3:5b5 " +
				"c4:5b4 c5:5b9 c6:5bb c7:5b0 c8:5b2 c9:5b3 ca:5b1 cb:5bc cc:5bf cd:5c1 ce:fb1e db:5b dd:5d e0:5d0 e1:5d1 e2:5d2 " +
				"e3:5d3 e4:5d4 e5:5d5 e6:5d6 e7:5d7 e8:5d8 e9:5d9 ea:5da eb:5db ec:5dc ed:5dd ee:5de ef:5df f0:5e0 f1:5e1 " +
				"f2:5e2 f3:5e3 f4:5e4 f5:5e5 f6:5e6 f7:5e7 f8:5e8 f9:5e9 fa:5ea fb:5f0 fc:5f1 fd:5f2"));
			put('b', new MarcConversionTable("subscripts",
				"a8:208d a9:208e ab:208a ad:208b b0:2080 b1:2081 b2:2082 b3:2083 b4:2084 b5:2085 b6:2086 b7:2087 b8:2088 " +
				"b9:2089"));
			put('p', new MarcConversionTable("superscripts",
				"a8:207d a9:207e ab:207a ad:207b b0:2070 b1:b9 b2:b2 b3:b3 b4:2074 b5:2075 b6:2076 b7:2077 b8:2078 b9:2079"));
			put('g', new MarcConversionTable("greek symbols",
				"e1:3b1 e2:3b2 e3:3b3"));
		}

		private static void put(int finalChar, ConversionTable table)
		{
			tables[finalChar] = table;
		}

		/// <summary>Makes sure the tables are loaded (subclasses call it from their class initialiser).</summary>
		public static void l()
		{
		}

		public ByteToCharUSM94()
		{
			reset();
		}

		public override string getCharacterEncoding()
		{
			return "USM94";
		}

		public override int getMaxCharsPerByte()
		{
			return 1;
		}

		public override void reset()
		{
			g0 = 'B';
			g1 = 'E';
			g0Eacc = false;
			g1Eacc = false;
			pendingMarks.Clear();
			byteOff = 0;
			charOff = 0;
		}

		/// <summary>Bytes to use in place of input[start..end), or null to convert the input as it is.</summary>
		public virtual byte[] cleanup(byte[] input, int start, int end)
		{
			return null;
		}

		public override int convert(byte[] input, int inStart, int inEnd, char[] output, int outStart, int outEnd)
		{
			byteOff = inStart;
			charOff = outStart;
			while (byteOff < inEnd)
			{
				int b = input[byteOff] & 0xFF;
				if (b == 0x1B)
				{
					byteOff += escape(input, byteOff, inEnd);
					continue;
				}
				int length = 1;
				int c;
				bool mark = false;
				if (b < 0x20 || b == 0x7F)
				{
					c = b;
				}
				else if (b == 0x20 || b == 0xA0)
				{
					c = 0x20;
				}
				else if ((b < 0x7F && g0Eacc) || (b > 0xA0 && g1Eacc))
				{
					length = 3;
					if (byteOff + 3 > inEnd)
					{
						throw new MalformedInputException("Incomplete EACC character");
					}
					c = eacc(((b & 0x7F) << 16) | ((input[byteOff + 1] & 0x7F) << 8) | (input[byteOff + 2] & 0x7F));
				}
				else
				{
					ConversionTable table = b < 0x7F ? tables[g0] : b < 0xA0 ? tables['E'] : tables[g1];
					int index = (b | 0x80) - 128;
					c = index < table.value.Length ? table.value[index] : 65533;
					mark = c != 65533 && table.isDiacritic[index];
				}
				if (c == 0 || c == 65533)
				{
					if (!ignoreRecoverableErrors)
					{
						throw new UnknownCharacterException("Can't translate byte 0x" + java.lang.Integer.toHexString(b));
					}
					c = 65533;
				}
				if (mark)
				{
					pendingMarks.Add((char)c);
				}
				else
				{
					put(output, outEnd, c);
					for (int i = 0; i < pendingMarks.Count; i++)
					{
						put(output, outEnd, pendingMarks[i]);
					}
					pendingMarks.Clear();
				}
				byteOff += length;
			}
			for (int i = 0; i < pendingMarks.Count; i++)
			{
				put(output, outEnd, pendingMarks[i]);
			}
			pendingMarks.Clear();
			return charOff - outStart;
		}

		private void put(char[] output, int outEnd, int c)
		{
			char[] chars = java.lang.Character.toChars(c);
			if (charOff + chars.Length > outEnd)
			{
				throw new ConversionBufferFullException();
			}
			for (int i = 0; i < chars.Length; i++)
			{
				output[charOff++] = chars[i];
			}
		}

		/// <summary>Reads the escape sequence at input[off] and returns its length.</summary>
		private int escape(byte[] input, int off, int end)
		{
			int i = off + 1;
			int first = i < end ? input[i] : -1;
			switch (first)
			{
			case 's':
			case 'b':
			case 'p':
			case 'g':
				g0 = first == 's' ? 'B' : first;
				g0Eacc = false;
				return 2;
			}
			bool multibyte = first == '$';
			if (multibyte)
			{
				i++;
			}
			int intermediate = i < end ? input[i] : -1;
			bool toG1 = intermediate == ')' || intermediate == '-';
			if (intermediate == '(' || intermediate == ',' || toG1)
			{
				i++;
			}
			else if (!multibyte)
			{
				return malformed(2);
			}
			if (i < end && input[i] == '!')
			{
				i++;
			}
			int finalChar = i < end ? input[i] : -1;
			if (multibyte ? finalChar != '1' : !tables.ContainsKey(finalChar))
			{
				return malformed(i + 1 - off);
			}
			if (toG1)
			{
				g1 = finalChar;
				g1Eacc = multibyte;
			}
			else
			{
				g0 = finalChar;
				g0Eacc = multibyte;
			}
			return i + 1 - off;
		}

		private int malformed(int length)
		{
			if (!ignoreRecoverableErrors)
			{
				throw new MalformedInputException("Unknown escape sequence");
			}
			return length;
		}

		/// <summary>
		/// The Unicode character of an EACC code: from the EaccTables table of its first byte where
		/// there is one, else from the Unicode-to-EACC table read backwards.
		/// </summary>
		private static int eacc(int code)
		{
			int lead = code >> 16;
			ConversionTable table;
			lock (eaccTables)
			{
				if (!eaccTables.TryGetValue(lead, out table))
				{
					switch (lead)
					{
					case 0x23: table = EaccTables.initTable23(); break;
					case 0x27: table = EaccTables.initTable27(); break;
					case 0x2D: table = EaccTables.initTable2D(); break;
					case 0x2E: table = EaccTables.initTable2E(); break;
					case 0x2F: table = EaccTables.initTable2F(); break;
					case 0x33: table = EaccTables.initTable33(); break;
					case 0x34: table = EaccTables.initTable34(); break;
					case 0x35: table = EaccTables.initTable35(); break;
					case 0x6F: table = EaccTables.initTable6F(); break;
					}
					eaccTables[lead] = table;
				}
			}
			int c = table != null ? table.value[code & 0xFFFF] : 0;
			return c != 0 ? c : global::ORG.veltarix.LocalCharConverter.EaccTables.toUnicode(code);
		}
	}

	/// <summary>
	/// A MARC-8 set in ConversionTable form, built from "byte:unicode" hex pairs with the byte as
	/// in G1 (A1..FE). Space, ZWJ and ZWNJ belong to every set; combining characters are flagged.
	/// </summary>
	public class MarcConversionTable : ConversionTable
	{
		public MarcConversionTable(string name, string pairs)
		{
			this.name = name;
			this.value = new int[128];
			this.isDiacritic = new bool[128];
			for (int i = 0; i < 128; i++)
			{
				this.value[i] = pairs.Length == 0 && i > 32 && i < 127 ? i : 65533;
			}
			this.value[0x0D] = 0x200D;
			this.value[0x0E] = 0x200C;
			this.value[0x20] = 0x20;
			foreach (string pair in pairs.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int colon = pair.IndexOf(':');
				int index = Convert.ToInt32(pair.Substring(0, colon), 16) - 128;
				this.value[index] = Convert.ToInt32(pair.Substring(colon + 1), 16);
				int type = java.lang.Character.getType(this.value[index]);
				this.isDiacritic[index] = type == java.lang.Character.NON_SPACING_MARK || type == java.lang.Character.ENCLOSING_MARK || type == java.lang.Character.COMBINING_SPACING_MARK;
			}
		}
	}
}
