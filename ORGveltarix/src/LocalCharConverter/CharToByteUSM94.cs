/*
 * Encodes Java/Unicode text into the USM94 byte encoding. Output is a stream of single-byte or,
 * for the EACC table, three-byte codes, with escape sequences between them that switch the active
 * table. The class keeps two tables live, the current one and the previous one, which it calls
 * otherTable. It also chooses from ten lookup tables and can fall back to a decomposition table
 * for characters no table maps. Combining marks are reordered so each mark comes before its base
 * byte. Unmappable input either throws or, in substitution mode, is replaced by subBytes plus an
 * optional hex code point. The convert overloads share per-call state in instance fields, so an
 * instance must not convert two streams at once.
 */
using System;
using IKVM.Attributes;
using java.lang;

namespace ORG.veltarix.LocalCharConverter
{
	public class CharToByteUSM94 : ORG.veltarix.LocalCharConverter.LocalCharConverter
	{
		/// <summary>
		/// Shared lookup tables, built once in the static constructor; the constructor copies each
		/// reference into a matching instance field.
		/// </summary>
		private static global::ORG.veltarix.LocalCharConverter.UnicodeTable BASIC_ARABIC_TABLE;

		private static global::ORG.veltarix.LocalCharConverter.UnicodeTable EXTENDED_ARABIC_TABLE;

		private static global::ORG.veltarix.LocalCharConverter.UnicodeTable BASIC_CYRILLIC_TABLE;

		private static global::ORG.veltarix.LocalCharConverter.UnicodeTable EXTENDED_CYRILLIC_TABLE;

		private static global::ORG.veltarix.LocalCharConverter.UnicodeTable GREEK_TABLE;

		private static global::ORG.veltarix.LocalCharConverter.UnicodeTable HEBREW_TABLE;

		private static global::ORG.veltarix.LocalCharConverter.UnicodeTable LATIN_TABLE;

		private static global::ORG.veltarix.LocalCharConverter.UnicodeTable SUBSCRIPTS_TABLE;

		private static global::ORG.veltarix.LocalCharConverter.UnicodeTable SUPERSCRIPTS_TABLE;

		private static global::ORG.veltarix.LocalCharConverter.UnicodeTable EACC_TABLE;

		private static global::ORG.veltarix.LocalCharConverter.UnicodeDecomposition DECOMPOSE_TABLE;

		internal const bool DEBUG = false;

		/// <summary>
		/// Set to 1 only when a U+FFFD replacement character is rejected outside substitution mode,
		/// otherwise 0 after each convert call; read back through getBadInputLength.
		/// </summary>
		private int badInputLength = 0;

		/// <summary>
		/// inEnd and outEnd hold the limits of the current convert call; inEnd is replaced when
		/// input switches to a decomposed array.
		/// </summary>
		private int inEnd = 0;

		private int outEnd = 0;

		/// <summary>
		/// True when the last escape written used the two-byte form; start reads it to choose the
		/// shorter latin escape and updates it on every escape.
		/// </summary>
		protected internal bool shortSequence;

		protected internal global::ORG.veltarix.LocalCharConverter.UnicodeDecomposition decomposeTable;

		/// <summary>
		/// start compares tables by reference, so every table passed to it must be the same object
		/// held in one of these fields.
		/// </summary>
		protected internal global::ORG.veltarix.LocalCharConverter.UnicodeTable basicArabic;

		protected internal global::ORG.veltarix.LocalCharConverter.UnicodeTable basicCyrillic;

		protected internal global::ORG.veltarix.LocalCharConverter.UnicodeTable eacc;

		protected internal global::ORG.veltarix.LocalCharConverter.UnicodeTable extendedArabic;

		protected internal global::ORG.veltarix.LocalCharConverter.UnicodeTable extendedCyrillic;

		protected internal global::ORG.veltarix.LocalCharConverter.UnicodeTable greek;

		protected internal global::ORG.veltarix.LocalCharConverter.UnicodeTable hebrew;

		protected internal global::ORG.veltarix.LocalCharConverter.UnicodeTable latin;

		protected internal global::ORG.veltarix.LocalCharConverter.UnicodeTable subscripts;

		protected internal global::ORG.veltarix.LocalCharConverter.UnicodeTable superscripts;

		[Modifiers(Modifiers.Static | Modifiers.Final)]
		internal static string NEW_LINE;

		/// <summary>
		/// Characters listed here are dropped from the output; while it is null, omitMe returns
		/// false for everything.
		/// </summary>
		internal static string omitters;

		[LineNumberTable(new byte[] { 162, 22, 174, 167, 110, 167, 110, 231, 71, 110, 
			167, 110, 167, 110, 167, 110, 167, 110, 167, 110, 167, 174, 167 })]
		protected internal virtual global::ORG.veltarix.LocalCharConverter.UnicodeTable whichTable(int c)
		{
			// Probes the tables in a fixed order, and the first one with a non-zero mapping wins,
			// so a character mapped by latin never selects a later table; a zero result means
			// unmapped, and null means no table maps it.
			if (latin.convert(c) != 0)
			{
				return latin;
			}
			if (subscripts.convert(c) != 0)
			{
				return subscripts;
			}
			if (superscripts.convert(c) != 0)
			{
				return superscripts;
			}
			if (basicArabic.convert(c) != 0)
			{
				return basicArabic;
			}
			if (extendedArabic.convert(c) != 0)
			{
				return extendedArabic;
			}
			if (basicCyrillic.convert(c) != 0)
			{
				return basicCyrillic;
			}
			if (extendedCyrillic.convert(c) != 0)
			{
				return extendedCyrillic;
			}
			if (greek.convert(c) != 0)
			{
				return greek;
			}
			if (hebrew.convert(c) != 0)
			{
				return hebrew;
			}
			if (eacc.convert(c) != 0)
			{
				return eacc;
			}
			return null;
		}

		[LineNumberTable(new byte[]
		{
			159, 107, 131, 132, 101, 102, 99, 115, 103, 104,
			103, 231, 69, 111, 113, 117, 107, 131, 238, 69,
			107, 231, 69, 111, 100, 100, 169, 138, 119, 106,
			109, 100, 103, 99, 104, 110, 133, 100, 100, 196,
			103, 106, 110, 100, 133, 114, 100, 139, 99, 127,
			8, 104, 111, 133, 99, 107, 106, 98, 159, 2,
			104, 118, 107, 155, 116, 107, 120, 116, 171, 110,
			110, 61, 136, 110, 63, 6, 136, 123, 148, 110,
			100, 133, 105, 103, 139, 159, 3, 159, 5, 98,
			99, 100, 103, 125, 104, 139, 125, 231, 69, 109,
			148, 99, 107, 118, 107, 155, 116, 107, 120, 116,
			171, 110, 116, 123, 61, 136, 110, 63, 6, 136,
			123, 148, 110, 100, 165, 176, 230, 79, 105, 139,
			170, 170, 163, 102, 125, 126, 125, 125, 125, 110,
			133, 108, 159, 18, 109, 110, 133, 109, 110, 133,
			109, 110, 133, 109, 110, 133, 99, 107, 202, 159,
			2, 104, 118, 107, 155, 116, 107, 120, 116, 171,
			110, 116, 123, 61, 136, 110, 63, 6, 136, 123,
			148, 110, 169, 240, 70, 116, 243, 69, 109, 127,
			5, 127, 11, 180, 140, 226, 159, 7, 255, 33,
			160, 252, 106, 223, 2
		})]
		public override int convert(char[] input, int inStartOffset, int inEndOffset, byte[] output, int outStartOffset, int outEndOffset, bool canDeleteNewlines)
		{
			// The escape markers record the byte ranges of the most recent escape and the one
			// before it, so a following combining mark can reorder it around its base byte.
			int deleteNewlines = (canDeleteNewlines ? 1 : 0);
			int escapeWritten = 0;
			int lastSubstituted = 0;
			int escapeStart = -1;
			int escapeEnd = -1;
			int prevEscapeStart = -1;
			int prevEscapeEnd = -1;
			int consumed = 0;
			global::ORG.veltarix.LocalCharConverter.UnicodeTable previousTable = null;
			// Conversion starts with latin as both current and other table, so no escape is
			// written until a non-latin character appears.
			global::ORG.veltarix.LocalCharConverter.UnicodeTable otherTable = latin;
			global::ORG.veltarix.LocalCharConverter.UnicodeTable currentTable = latin;
			inEnd = inEndOffset;
			outEnd = outEndOffset;
			badInputLength = 0;
			// Because shortSequence starts true, the first switch back to latin in a call uses the
			// two-byte escape form.
			shortSequence = true;
			charOff = inStartOffset;
			byteOff = outStartOffset;
			while (charOff < inEnd)
			{
				// Requires room for the nine-byte worst case before each character; when it
				// throws, charOff and byteOff still point at the unconverted character, for
				// nextCharIndex and nextByteIndex.
				if (byteOff + getMaxBytesPerChar() > outEnd)
				{
					throw new ConversionBufferFullException();
				}
				int substituted = 0;
				bool done = false;
				int codePoint = Character.codePointAt(input, charOff);
				// A zero mapping means the character is not in the current table and triggers a
				// table switch, decomposition, omission or substitution.
				int mapped = currentTable.convert(codePoint);
				if (mapped == 0)
				{
					// A character found in otherTable just swaps the two tables; the escape for
					// the new current table is written below, like any other switch.
					if (otherTable != null && otherTable.convert(codePoint) != 0)
					{
						global::ORG.veltarix.LocalCharConverter.UnicodeTable swap = currentTable;
						currentTable = otherTable;
						otherTable = swap;
					}
					else
					{
						global::ORG.veltarix.LocalCharConverter.UnicodeTable found = whichTable(codePoint);
						char[] decomposed;
						// Decomposition is tried only when no table maps the code point at all.
						if (found == null && (decomposed = decomposeTable.decompose(input, charOff, inEnd)) != null)
						{
							// Characters already converted are added to consumed, and then the
							// decomposed array becomes the whole remaining input. charOff is set
							// to -1 so the loop-end step lands on index 0, and byteOff is cut by
							// one because nothing was written.
							consumed += charOff - inStartOffset;
							input = decomposed;
							charOff = -1;
							inStartOffset = 0;
							inEnd = input.Length;
							byteOff--;
							done = true;
						}
						else
						{
							// The old otherTable is kept in previousTable; the diacritic path
							// compares it with currentTable to decide whether an escape can be
							// reused.
							previousTable = otherTable;
							otherTable = currentTable;
							currentTable = found;
						}
					}
					if (!done)
					{
						// currentTable is null here only when whichTable found nothing, so this
						// character has to be omitted, turned into a space or substituted.
						if (currentTable == null)
						{
							done = true;
							if (omitMe(codePoint))
							{
								// Omitted characters write nothing, so byteOff is reduced to
								// cancel the increment at the loop end.
								byteOff--;
								currentTable = otherTable;
							}
							else if (deleteNewlines != 0 && (codePoint == 10 || codePoint == 13))
							{
								currentTable = otherTable;
								// With newline deletion on, a CR or LF becomes one space and any
								// whitespace after it is skipped, so "a\r\n  b" encodes as "a b".
								output[byteOff] = 32;
								int skip = 0;
								while (charOff + 1 + skip < inEnd && Character.isWhitespace(input[charOff + 1 + skip]))
								{
									skip++;
								}
								charOff += skip;
							}
							else
							{
								substituted = 1;
								if (!subMode)
								{
									// U+FFFD is reported as malformed input, not as an unknown
									// character, with badInputLength set to 1.
									if (codePoint == 65533)
									{
										badInputLength = 1;
										throw new MalformedInputException();
									}
									throw new UnknownCharacterException("Can't translate character '" + codePoint + "'(0x" + Integer.toHexString(codePoint) + ")");
								}
								// Substitution bytes are written in latin, so an escape is added
								// when the previous table was not latin.
								if (otherTable != latin)
								{
									escapeWritten = 1;
									byteOff += start(latin, output, byteOff);
								}
								otherTable = latin;
								if (subBytes.Length + byteOff >= outEnd)
								{
									throw new ConversionBufferFullException();
								}
								Array.Copy(subBytes, 0, output, byteOff, subBytes.Length);
								byteOff += subBytes.Length;
								if (subBytes2 != null)
								{
									if (subBytes2.Length + 6 + byteOff >= outEnd)
									{
										byteOff -= subBytes.Length;
										throw new ConversionBufferFullException();
									}
									// The code point is written in upper-case hex, left-padded to
									// at least four digits: 0x3A9 gives "03A9", while 0x1F600
									// stays "1F600".
									string hex = Integer.toHexString(codePoint).ToUpper();
									for (int k = hex.Length; k < 4; k++)
									{
										output[byteOff++] = 48;
									}
									for (int k = 0; k < hex.Length; k++)
									{
										output[byteOff++] = (byte)hex[k];
									}
									Array.Copy(subBytes2, 0, output, byteOff, subBytes2.Length);
									byteOff += subBytes2.Length;
								}
								// byteOff is left on the last byte written so the loop-end
								// increment moves past it; currentTable falls back to otherTable,
								// which is now latin.
								byteOff--;
								currentTable = otherTable;
							}
						}
						else
						{
							escapeWritten = 1;
							prevEscapeStart = escapeStart;
							prevEscapeEnd = escapeEnd;
							// escapeStart/escapeEnd bracket the escape just written, and the
							// previous pair is saved first so that two escapes in a row can both
							// be rewritten.
							escapeStart = byteOff;
							byteOff += start(currentTable, output, byteOff);
							escapeEnd = byteOff;
							mapped = currentTable.convert(codePoint);
						}
					}
				}
				if (!done)
				{
					// Non-latin, non-EACC tables return values above 159 that are shifted down by
					// 128; for example 193 is written as 65.
					if (currentTable != latin && currentTable != eacc && mapped > 159)
					{
						mapped += -128;
					}
					if (isDiacritic(codePoint))
					{
						// A combining mark cannot be encoded with no base before it: at the very
						// start of output, right after an escape at offset 0, or after a
						// substituted character.
						if (byteOff == 0 || (escapeWritten != 0 && escapeStart == 0) || lastSubstituted != 0)
						{
							substituted = 1;
							if (!subMode)
							{
								throw new MalformedInputException("Diacritic without character to modify");
							}
							if (currentTable != latin)
							{
								byteOff += start(latin, output, byteOff);
							}
							otherTable = latin;
							if (subBytes.Length + byteOff >= outEnd)
							{
								throw new ConversionBufferFullException();
							}
							Array.Copy(subBytes, 0, output, byteOff, subBytes.Length);
							byteOff += subBytes.Length;
							if (subBytes2 != null)
							{
								if (subBytes2.Length + 6 + byteOff >= outEnd)
								{
									byteOff -= subBytes.Length;
									throw new ConversionBufferFullException();
								}
								string hex = Integer.toHexString(codePoint).ToUpper();
								// Unlike the unknown-character path, this pads the hex to a
								// multiple of four digits: "301" becomes "0301" and "1F600"
								// becomes "0001F600".
								if (hex.Length % 4 != 0)
								{
									for (int k = 0; k < 4 - hex.Length % 4; k++)
									{
										output[byteOff++] = 48;
									}
								}
								for (int k = 0; k < hex.Length; k++)
								{
									output[byteOff++] = (byte)hex[k];
								}
								Array.Copy(subBytes2, 0, output, byteOff, subBytes2.Length);
								byteOff += subBytes2.Length;
							}
							byteOff--;
							currentTable = otherTable;
							done = true;
						}
						else if (escapeWritten != 0)
						{
							// The base character was encoded just before the escape into the
							// mark's table, so byteOff backs up to that base byte. If the base
							// byte itself came right after an earlier escape, writing restarts
							// over that escape.
							byteOff = escapeStart - 1;
							int baseByte = output[byteOff];
							if (byteOff == prevEscapeEnd)
							{
								byteOff = prevEscapeStart;
							}
							else
							{
								previousTable = null;
							}
							// The escape into the mark's table is skipped when the rewritten
							// region already begins in that table.
							if (previousTable != currentTable)
							{
								byteOff += start(currentTable, output, byteOff);
							}
							// Rewrites the bytes as: mark, escape to the base's table, base byte,
							// escape back to the mark's table. The mark then comes before its
							// base, and the current table stays active.
							output[byteOff++] = (byte)mapped;
							byteOff += start(otherTable, output, byteOff);
							output[byteOff++] = (byte)baseByte;
							byteOff += start(currentTable, output, byteOff);
							byteOff--;
						}
						else if (mapped == 252)
						{
							sbyte previousByte = (sbyte)output[byteOff - 1];
							switch (previousByte)
							{
							case 79:
								output[byteOff - 1] = 172;
								byteOff--;
								break;
							case 85:
								output[byteOff - 1] = 173;
								byteOff--;
								break;
							case 111:
								output[byteOff - 1] = 188;
								byteOff--;
								break;
							case 117:
								output[byteOff - 1] = 189;
								byteOff--;
								break;
							default:
							{
								substituted = 1;
								if (!subMode)
								{
									throw new MalformedInputException("Combining Horn (\\u031b) followed something other than 'O', 'U', 'o' or 'u'");
								}
								if (otherTable != latin)
								{
									byteOff += start(latin, output, byteOff);
								}
								otherTable = latin;
								if (subBytes.Length + byteOff >= outEnd)
								{
									throw new ConversionBufferFullException();
								}
								Array.Copy(subBytes, 0, output, byteOff, subBytes.Length);
								byteOff += subBytes.Length;
								if (subBytes2 != null)
								{
									if (subBytes2.Length + 6 + byteOff >= outEnd)
									{
										byteOff -= subBytes.Length;
										throw new ConversionBufferFullException();
									}
									string hex = Integer.toHexString(codePoint).ToUpper();
									if (hex.Length % 4 != 0)
									{
										for (int k = 0; k < 4 - hex.Length % 4; k++)
										{
											output[byteOff++] = 48;
										}
									}
									for (int k = 0; k < hex.Length; k++)
									{
										output[byteOff++] = (byte)hex[k];
									}
									Array.Copy(subBytes2, 0, output, byteOff, subBytes2.Length);
									byteOff += subBytes2.Length;
								}
								byteOff--;
								currentTable = otherTable;
								break;
							}
							}
						}
						else
						{
							// Same-table mark: the base byte moves forward one slot and the mark
							// takes its place, so the mark comes before the base.
							output[byteOff] = output[byteOff - 1];
							output[byteOff - 1] = (byte)mapped;
						}
					}
					else if (currentTable == eacc)
					{
						// EACC values are 24-bit and written big-endian; for example 0x213021
						// becomes the bytes 0x21, 0x30, 0x21, with byteOff left on the last one.
						output[byteOff++] = (byte)(mapped / 65536);
						output[byteOff++] = (byte)((mapped & 0xFFFF) / 256);
						output[byteOff] = (byte)(mapped & 0xFF);
					}
					else
					{
						output[byteOff] = (byte)mapped;
					}
					if (!done)
					{
						// escapeWritten stays set only for a character that ends through a done
						// branch, so a following mark never treats an older escape as its own.
						escapeWritten = 0;
					}
				}
				// Advances by one UTF-16 unit or by two for a surrogate pair; -1 marks a restart
				// on decomposed input, which moves to index 0.
				charOff += ((charOff == -1) ? 1 : Character.charCount(Character.codePointAt(input, charOff)));
				byteOff++;
				lastSubstituted = substituted;
			}
			// The output always ends in latin, but this closing escape is written without the
			// outEnd check done per character.
			if (currentTable != latin)
			{
				byteOff += start(latin, output, byteOff);
			}
			// Counts characters read from the current input array, plus those consumed from the
			// original input before any decomposition.
			return charOff - inStartOffset + consumed;
		}

		/// <summary>
		/// convert requires this many free output bytes before each character.
		/// </summary>
		public override int getMaxBytesPerChar()
		{
			return 9;
		}

		[LineNumberTable(545)]
		private bool omitMe(int c)
		{
			// Matches the character, including a supplementary one rebuilt from its code point, as
			// an ordinal substring of omitters.
			return omitters != null && omitters.IndexOf(new string(Character.toChars(c)), StringComparison.Ordinal) >= 0;
		}

		[LineNumberTable(new byte[]
		{
			161, 191, 106, 105, 101, 103, 130, 105, 101, 103,
			226, 71, 113, 101, 103, 130, 105, 106, 101, 103,
			130, 105, 106, 101, 103, 130, 105, 106, 101, 103,
			130, 105, 106, 101, 103, 130, 105, 106, 101, 103,
			130, 105, 106, 101, 103, 130, 105, 106, 101, 103,
			130, 105, 106, 101, 103, 130
		})]
		protected internal virtual int start(global::ORG.veltarix.LocalCharConverter.UnicodeTable table, byte[] buf, int offset)
		{
			// Every escape begins with byte 27. Subscripts, superscripts, and latin after a
			// two-byte escape use a two-byte form and set shortSequence. The other tables use a
			// three-byte form and clear it, and a table that is not one of these fields throws.
			buf[offset++] = 27;
			if (table == subscripts)
			{
				buf[offset] = 98;
				shortSequence = true;
				return 2;
			}
			if (table == superscripts)
			{
				buf[offset] = 112;
				shortSequence = true;
				return 2;
			}
			// The two-byte latin form is used only right after a two-byte escape or at the start
			// of a call; otherwise latin gets the three-byte form.
			if (table == latin && shortSequence)
			{
				buf[offset] = 115;
				shortSequence = true;
				return 2;
			}
			if (table == latin)
			{
				buf[offset++] = 40;
				buf[offset] = 66;
				shortSequence = false;
				return 3;
			}
			if (table == basicArabic)
			{
				buf[offset++] = 40;
				buf[offset] = 51;
				shortSequence = false;
				return 3;
			}
			if (table == extendedArabic)
			{
				buf[offset++] = 40;
				buf[offset] = 52;
				shortSequence = false;
				return 3;
			}
			if (table == basicCyrillic)
			{
				buf[offset++] = 40;
				buf[offset] = 78;
				shortSequence = false;
				return 3;
			}
			if (table == extendedCyrillic)
			{
				buf[offset++] = 40;
				buf[offset] = 81;
				shortSequence = false;
				return 3;
			}
			if (table == greek)
			{
				buf[offset++] = 40;
				buf[offset] = 83;
				shortSequence = false;
				return 3;
			}
			if (table == hebrew)
			{
				buf[offset++] = 40;
				buf[offset] = 50;
				shortSequence = false;
				return 3;
			}
			if (table == eacc)
			{
				buf[offset++] = 36;
				buf[offset] = 49;
				shortSequence = false;
				return 3;
			}
			throw new RuntimeException("unexpected Unicode table: " + table);
		}

		[LineNumberTable(new byte[] { 161, 142, 103 })]
		public virtual bool isDiacritic(int c)
		{
			// Character.getType categories 6, 7 and 8 are the non-spacing, enclosing and spacing
			// combining marks, which convert reorders ahead of their base.
			int type = Character.getType(c);
			return type == 6 || type == 7 || type == 8;
		}

		[LineNumberTable(132)]
		public override int convert(char[] input, int inStartOffset, int inEndOffset, byte[] output, int outStartOffset, int outEndOffset)
		{
			return convert(input, inStartOffset, inEndOffset, output, outStartOffset, outEndOffset, false);
		}

		[LineNumberTable(new byte[] { 161, 186, 127, 20 })]
		public override void reset()
		{
			// Zeroes the position counters but leaves shortSequence alone; convert sets that again
			// on every call.
			badInputLength = (inEnd = (byteOff = (charOff = (outEnd = 0))));
		}

		[LineNumberTable(new byte[]
		{
			13, 104, 107, 107, 107, 107, 139, 107, 107, 107,
			107, 139, 107
		})]
		public CharToByteUSM94()
			: base()
		{
			// Each instance points at the shared static tables, so construction builds no new
			// tables.
			basicArabic = BASIC_ARABIC_TABLE;
			extendedArabic = EXTENDED_ARABIC_TABLE;
			basicCyrillic = BASIC_CYRILLIC_TABLE;
			extendedCyrillic = EXTENDED_CYRILLIC_TABLE;
			greek = GREEK_TABLE;
			hebrew = HEBREW_TABLE;
			latin = LATIN_TABLE;
			subscripts = SUBSCRIPTS_TABLE;
			superscripts = SUPERSCRIPTS_TABLE;
			eacc = EACC_TABLE;
			decomposeTable = DECOMPOSE_TABLE;
		}

		[LineNumberTable(92)]
		public override bool canConvert(char c)
		{
			// Checks the char value as a single code point, using the same whichTable lookup as
			// convert.
			return whichTable(c) != null;
		}

		[Obsolete]
		[LineNumberTable(438)]
		public override int convert(char[] charBuf, int startCharOffset, int charLen, byte[] byteBuf, int startByteOffset)
		{
			// Length-based form: the output limit becomes the whole length of byteBuf.
			return convert(charBuf, startCharOffset, startCharOffset + charLen, byteBuf, startByteOffset, byteBuf.Length);
		}

		[LineNumberTable(new byte[] { 161, 97, 102 })]
		public virtual int flush(byte[] output, int outStart, int outEnd)
		{
			// Nothing is buffered between calls, so flush writes no bytes and only resets the
			// counters.
			reset();
			return 0;
		}

		public override int getBadInputLength()
		{
			return badInputLength;
		}

		public override string getCharacterEncoding()
		{
			return "USM94";
		}

		public override int nextByteIndex()
		{
			return byteOff;
		}

		public override int nextCharIndex()
		{
			return charOff;
		}

		[LineNumberTable(new byte[] { 162, 10, 102, 113, 127, 11, 123 })]
		public override string toString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			// Reports the input and output positions and limits reached by the last convert call.
			stringBuilder.append("class ORG.veltarix.LocalCharConverter.CharToByteUSM94: charOff=").append(charOff).append(", inEnd=").append(inEnd).append(", byteOff=").append(byteOff).append(", outEnd=").append(outEnd);
			return stringBuilder.toString();
		}

		[LineNumberTable(new byte[]
		{
			162, 75, 102, 102, 196, 105, 103, 142, 140, 145,
			102, 169, 108, 139, 201, 111, 127, 15, 231, 43,
			238, 89, 127, 15, 140
		})]
		internal static string byteArrayToString(byte[] bytes, int off, int len)
		{
			// Builds a hex dump with 16 bytes per line and a text column; control and
			// line-separator characters are shown as '.'.
			StringBuilder hexPart = new StringBuilder();
			StringBuilder textPart = new StringBuilder();
			int end = len + off;
			int count = 1;
			while (off < end)
			{
				sbyte current = (sbyte)bytes[off];
				// Values under 16 get a leading zero so that each byte lines up as two hex digits.
				if (current < 16)
				{
					hexPart.append(" 0");
				}
				else
				{
					hexPart.append(" ");
				}
				hexPart.append(Integer.toString((int)current, 16));
				char shown = (char)current;
				int type = Character.getType(shown);
				if (type == 15 || type == 13)
				{
					textPart.append('.');
				}
				else
				{
					textPart.append(shown);
				}
				if (count % 16 == 0)
				{
					hexPart.append("  ").append(textPart.toString()).append(NEW_LINE);
					textPart.setLength(0);
				}
				off++;
				count++;
			}
			// The last partial line is always flushed, followed by a blank line; a dump of exactly
			// 16 bytes ends with an extra line holding no text.
			hexPart.append("  ").append(textPart.toString()).append(NEW_LINE);
			hexPart.append(NEW_LINE);
			return hexPart.toString();
		}

		[LineNumberTable(new byte[]
		{
			159, 177, 106, 106, 106, 106, 170, 106, 106, 106,
			106, 106, 170, 230, 162, 137
		})]
		static CharToByteUSM94()
		{
			BASIC_ARABIC_TABLE = new Uni2BasicArabicTable();
			EXTENDED_ARABIC_TABLE = new Uni2ExtendedArabicTable();
			BASIC_CYRILLIC_TABLE = new Uni2BasicCyrillicTable();
			EXTENDED_CYRILLIC_TABLE = new Uni2ExtendedCyrillicTable();
			GREEK_TABLE = new Uni2GreekTable();
			HEBREW_TABLE = new Uni2HebrewTable();
			LATIN_TABLE = new Uni2LatinTable();
			SUBSCRIPTS_TABLE = new Uni2SubscriptsTable();
			SUPERSCRIPTS_TABLE = new Uni2SuperscriptsTable();
			EACC_TABLE = new EaccTables();
			DECOMPOSE_TABLE = new UnicodeDecomposition();
			omitters = null;
			// NEW_LINE takes the JVM line separator and is used only to end lines in
			// byteArrayToString.
			NEW_LINE = java.lang.System.getProperty("line.separator");
		}

		[Modifiers(Modifiers.Protected | Modifiers.Static | Modifiers.Final)]
		protected internal static string OMITTERS
		{
			[HideFromJava]
			get
			{
				// Exposes the omitters string, which is null unless it is assigned elsewhere.
				return omitters;
			}
		}
	}
}
