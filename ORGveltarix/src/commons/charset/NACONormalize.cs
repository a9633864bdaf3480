/*
 * Turns a character buffer into a normalized string in a single pass, mapping each input character
 * to zero, one or more output characters according to NACONormalizeSettings and its NormalizeType.
 * The array overload of filter does all the work, with one character of lookahead (next) and the
 * last output character (lastChar), so that blank runs collapse and commas can be recognised as
 * trailing. The string overload only converts its input and delegates to it. appendCommaOrBlank
 * holds the comma-or-blank rule used by the non-ASCII comma and mapped-punctuation paths, and
 * isWildChar lets three control characters pass through. Calls share no state; the only static
 * field is a logger set in the static constructor.
 */
using System;


#pragma warning disable 1591

namespace org.veltarix.commons.charset
{
	/// <summary>
	/// Static-only utility; the private constructor below keeps it from being instantiated.
	/// </summary>
	public sealed class NACONormalize : java.lang.Object
	{
		private static object LOG;
		
		
		private const char HEX_01 = '\x0001';
		
		
		/// <summary>
		/// Treated as a subfield separator: seeing it ends the first subfield, and a comma directly
		/// before it counts as trailing.
		/// </summary>
		private const char HEX_1F = '\x001f';
		
		
		private const char HEX_20 = ' ';
		
		
		private const char HEX_50 = 'P';
		
		
		private const char HEX_30 = '0';
		
		
		/// <summary>
		/// The three wildcard values are the only control characters kept in the output, through
		/// isWildChar in the default branch.
		/// </summary>
		private const char ZERO_OR_ONE_WILD = '\x0001';
		
		
		private const char ZERO_OR_MORE_WILD = '\x0002';
		
		
		private const char ONE_ONLY_WILD = '\x0003';

		/// <summary>
		/// Reads bufferLength characters starting at index 0 and returns the normalized text.
		/// Nothing is trimmed, and every blank the loop writes is a single space.
		/// </summary>
		public static string filter(char[] inbuffer, int bufferLength, NACONormalizeSettings nacoNormalizeSettings)
		{
			java.lang.StringBuilder stringBuilder = new java.lang.StringBuilder();
			// Holds the last character written, not the last one read, and starts as a blank so
			// that leading blanks are never emitted.
			int lastChar = HEX_20;
			// Becomes true once a comma has been written; the first-comma option uses it so that
			// only one comma survives.
			bool commaAdded = false;
			// Becomes false after the first subfield separator; from then on commas are dropped
			// unless trailing commas are kept.
			bool inFirstSubfield = true;
			int i = 0;
			
			char[] array = inbuffer;
			int remaining = bufferLength;
			if (nacoNormalizeSettings.isDecomposeUnicode())
			{
				throw new java.lang.NoClassDefFoundError("org.slf4j.Logger");
			}

			NACONormalizeSettings.NormalizeType normalizeType = nacoNormalizeSettings.getNormalizeType();
			// Only these three types keep non-Latin scripts; for any other type, the script
			// branches in default append nothing.
			bool keepScripts = normalizeType == NACONormalizeSettings.NormalizeType.XWC_NORMALIZATION
				|| normalizeType == NACONormalizeSettings.NormalizeType.FENNEBEX_NORMALIZATION
				|| normalizeType == NACONormalizeSettings.NormalizeType.INSTREG_NORMALIZATION;
			// For these two types, the sign characters in the cases further down are dropped, with
			// no blank left in their place.
			bool dropsSigns = normalizeType == NACONormalizeSettings.NormalizeType.XWC_NORMALIZATION
				|| normalizeType == NACONormalizeSettings.NormalizeType.INSTREG_NORMALIZATION;
			// Authority normalization is the only type that keeps the sharp-s letter as it stands
			// and skips the Greek, Hebrew and most Arabic letter folds below.
			bool isRf = normalizeType == NACONormalizeSettings.NormalizeType.AUTHORITY_NORMALIZATION;

			// Each pass consumes one character at the bottom of the loop. The Thai cases consume
			// extra characters by advancing i and remaining together.
			while (remaining > 0)
			{
				if (i > array.Length)
				{
					break;
				}
				int next;
				// At the last character of the buffer, the lookahead is taken as a blank.
				if (remaining > 1)
				{
					next = array[i + 1];
				}
				else
				{
					next = HEX_20;
				}
				try
				{
					int ch = array[i];
					// A comma is trailing when a subfield separator follows it. It is also
					// trailing when it is the array's last character, whose lookahead is blank.
					bool trailing = next == HEX_1F || (next == HEX_20 && i == array.Length - 1);
					// Set only by the mapped-punctuation cases. A nonzero value is handled once
					// after the switch, so all of those cases share one retain-or-comma rule.
					char punctuation = '\0';
					switch (ch)
					{
					case HEX_1F:
						// The separator is written only for authority and FENNEBEX normalization.
						// For every type it still closes the first subfield.
						if (normalizeType == NACONormalizeSettings.NormalizeType.AUTHORITY_NORMALIZATION || normalizeType == NACONormalizeSettings.NormalizeType.FENNEBEX_NORMALIZATION)
						{
							stringBuilder.append((char)ch);
						}
						inFirstSubfield = false;
						break;

					case HEX_20:
					case 161: case 163: case 169: case 174: case 176: case 177: case 191: case 8364:
					case 167: case 172: case 181: case 182: case 8224:
					case 8314: case 8315: case 8330: case 8331: case 8471:
					case 8592: case 8593: case 8594: case 8595: case 8596: case 8597:
					case 8730: case 8734: case 8747: case 8776: case 8800: case 8804: case 8805:
					case 171: case 187: case 894: case 903: case 8220: case 8221:
					case 1417: case 1470: case 8362:
					case 1798: case 1799: case 1800: case 1801:
					case 4960: case 4961: case 4962: case 4963: case 4964: case 4965: case 4966: case 4967: case 4968:
					case 12288: case 12306: case 12317: case 12318: case 12319: case 12336: case 12342:
					case 12348: case 12349: case 12350: case 12351:
					case 65284: case 65311: case 65381: case 65440: case 65504: case 65505: case 65508:
					case 65512: case 65513: case 65514: case 65515: case 65516: case 65517: case 65518:
						// Every character in this group becomes at most one blank. For example,
						// two such characters in a row after "A" give "A " and not "A  ".
						if (lastChar != HEX_20)
						{
							stringBuilder.append(' ');
						}
						break;

					case '!': case '"': case '%': case '(': case ')': case '*':
					case '-': case '.': case '/': case ':': case ';': case '<': case '=': case '>':
					case '@': case '[': case '\\': case ']': case '^': case '_': case '`':
					case '{': case '}': case '~':
						// ASCII punctuation is kept verbatim when punctuation is retained.
						// Otherwise it becomes a single collapsed blank, which keeps the words on
						// either side apart.
						if (nacoNormalizeSettings.isRetainPunctuation())
						{
							stringBuilder.append((char)ch);
						}
						else if (lastChar != HEX_20)
						{
							stringBuilder.append(' ');
						}
						break;

					case '#': case '$': case '?':
						if (nacoNormalizeSettings.isRetainTruncationChars())
						{
							stringBuilder.append((char)ch);
						}
						else if (lastChar != HEX_20)
						{
							stringBuilder.append(' ');
						}
						break;

					case '\'':
						// A quote is dropped without a blank, so "O'NEIL" becomes "ONEIL". With
						// double-post punctuation it survives only between two non-blank
						// characters: the next input character and the last output character.
						if (nacoNormalizeSettings.isRetainSingleQuote() || (nacoNormalizeSettings.isDoublePostPunctuation() && next != HEX_20 && lastChar != HEX_20))
						{
							stringBuilder.append((char)ch);
						}
						break;

					case '|':
						throw new java.lang.NoClassDefFoundError("org.slf4j.Logger");

					case ',':
						if (normalizeType == NACONormalizeSettings.NormalizeType.AUTHORITY_NORMALIZATION || normalizeType == NACONormalizeSettings.NormalizeType.FENNEBEX_NORMALIZATION)
						{
							// A trailing comma, or any comma after the first subfield, vanishes
							// with no blank unless trailing commas are kept.
							if (!nacoNormalizeSettings.isLeaveTrailingCommas() && (trailing || !inFirstSubfield))
							{
								break;
							}
							// With the first-comma option, later commas write nothing. For
							// example, "SMITH, JOHN, 1950" in the first subfield becomes "SMITH,
							// JOHN 1950".
							if (nacoNormalizeSettings.isLeaveFirstComma())
							{
								if (!commaAdded)
								{
									stringBuilder.append(',');
									commaAdded = true;
								}
							}
							else if (nacoNormalizeSettings.isRetainPunctuation())
							{
								stringBuilder.append(',');
								commaAdded = true;
							}
							else if (lastChar != HEX_20)
							{
								stringBuilder.append(' ');
							}
						}
						else if (nacoNormalizeSettings.isRetainPunctuation() || (nacoNormalizeSettings.isLeaveFirstComma() && !commaAdded))
						{
							stringBuilder.append(',');
							commaAdded = true;
						}
						else if (lastChar != HEX_20)
						{
							stringBuilder.append(' ');
						}
						break;

					case 12289: case 65292: case 65380: case 1548: case 1567:
						// These comma-like characters follow the shared rule, which applies the
						// trailing test whatever the normalization type.
						appendCommaOrBlank(stringBuilder, nacoNormalizeSettings, trailing, inFirstSubfield, ref commaAdded, lastChar);
						break;

					case 12290: case 65294: case 65377:
						// Each case in this run only records the ASCII punctuation it maps to; the
						// character is written after the switch.
						punctuation = '.';
						break;
					case 65281:
						punctuation = '!';
						break;
					case 65282:
						punctuation = '"';
						break;
					case 65285:
						punctuation = '%';
						break;
					case 65288:
						punctuation = '(';
						break;
					case 65289:
						punctuation = ')';
						break;
					case 65290:
						punctuation = '*';
						break;
					case 65291:
						punctuation = '+';
						break;
					case 65293:
						punctuation = '-';
						break;
					case 65295:
						punctuation = '/';
						break;
					case 65306:
						punctuation = ':';
						break;
					case 65307: case 1563:
						punctuation = ';';
						break;
					case 65308:
						punctuation = '<';
						break;
					case 65309:
						punctuation = '=';
						break;
					case 65310:
						punctuation = '>';
						break;
					case 65312:
						punctuation = '@';
						break;
					case 65339:
						punctuation = '[';
						break;
					case 65340:
						punctuation = '\\';
						break;
					case 65341:
						punctuation = ']';
						break;
					case 65342:
						punctuation = '^';
						break;
					case 65343:
						punctuation = '_';
						break;
					case 65344:
						punctuation = '`';
						break;
					case 65371:
						punctuation = '{';
						break;
					case 65373:
						punctuation = '}';
						break;
					case 65374:
						punctuation = '~';
						break;

					case 1642:
						// Mapped to a percent sign when punctuation is retained, and otherwise
						// handled like the other ASCII punctuation.
						if (nacoNormalizeSettings.isRetainPunctuation())
						{
							stringBuilder.append('%');
						}
						else if (lastChar != HEX_20)
						{
							stringBuilder.append(' ');
						}
						break;

					case 12296: case 12297: case 12298: case 12299: case 12300:
					case 12301: case 12302: case 12303: case 12304: case 12305:
					case 12308: case 12309: case 12310: case 12311: case 12312: case 12313: case 12314: case 12315:
					case 12330: case 12331: case 12332: case 12333: case 12334: case 12335: case 12343:
					case 65283: case 65287: case 65372: case 65375: case 65376: case 65378: case 65379:
					case 65506: case 65507:
					case 1369: case 1370: case 1371: case 1372: case 1373: case 1374:
					case 1456: case 1457: case 1458: case 1459: case 1460: case 1461: case 1462:
					case 1463: case 1464: case 1465: case 1467: case 1468: case 1471: case 1473:
					case 1523: case 1524: case 64286:
					case 768: case 769: case 776: case 787: case 788: case 834: case 837: case 884: case 885:
					case 774: case 780: case 1600: case 1611: case 1612: case 1613: case 1614:
					case 1615: case 1616: case 1617: case 1618: case 1648:
					case 1792: case 1857: case 1858: case 1859: case 1860: case 1863: case 1864:
					case 2385: case 2386: case 2387: case 2388:
					case 5008: case 5009: case 5010: case 5011: case 5012:
					case 5013: case 5014: case 5015: case 5016: case 5017:
						// Every character listed above is removed with no blank in its place, so
						// the letters on either side join directly.
						break;

					case 8304: case 8320: case 3664:
						// Each listed code point is folded to the ASCII digit appended here.
						stringBuilder.append('0');
						break;
					case 185: case 8305: case 8321: case 3047: case 3665:
						stringBuilder.append('1');
						break;
					case 178: case 8306: case 8322: case 3048: case 3666:
						stringBuilder.append('2');
						break;
					case 179: case 8307: case 8323: case 3049: case 3667:
						stringBuilder.append('3');
						break;
					case 8308: case 8324: case 3050: case 3668:
						stringBuilder.append('4');
						break;
					case 8309: case 8325: case 3051: case 3669:
						stringBuilder.append('5');
						break;
					case 8310: case 8326: case 3052: case 3670:
						stringBuilder.append('6');
						break;
					case 8311: case 8327: case 3053: case 3671:
						stringBuilder.append('7');
						break;
					case 8312: case 8328: case 3054: case 3672:
						stringBuilder.append('8');
						break;
					case 8313: case 8329: case 3055: case 3673:
						stringBuilder.append('9');
						break;

					case 170:
						// These letter folds always append uppercase ASCII, even when mixed case
						// is set.
						stringBuilder.append('A');
						break;
					case 198: case 230:
						stringBuilder.append("AE");
						break;
					case 338: case 339:
						stringBuilder.append("OE");
						break;
					case 208: case 240: case 272: case 273:
						stringBuilder.append('D');
						break;
					case 305:
						stringBuilder.append('I');
						break;
					case 306: case 307:
						stringBuilder.append("IJ");
						break;
					case 319: case 320: case 321: case 322: case 8467:
						stringBuilder.append('L');
						break;
					case 186: case 216: case 248: case 416: case 417:
						stringBuilder.append('O');
						break;
					case 222: case 254:
						stringBuilder.append("TH");
						break;
					case 431: case 432:
						stringBuilder.append('U');
						break;
					case 294: case 295:
						stringBuilder.append('H');
						break;
					case 312:
						stringBuilder.append('Q');
						break;
					case 330: case 331:
						stringBuilder.append('N');
						break;
					case 358: case 359:
						stringBuilder.append('T');
						break;
					case 383:
						stringBuilder.append('S');
						break;
					case 439: case 658:
						stringBuilder.append('Z');
						break;
					case 484: case 485:
						stringBuilder.append('G');
						break;
					case 223:
						if (isRf)
						{
							stringBuilder.append((char)ch);
						}
						else
						{
							// Outside authority normalization, this one character expands to two
							// output characters.
							stringBuilder.append('S');
							stringBuilder.append('S');
						}
						break;

					case 9839:
						if (!dropsSigns)
						{
							// Written as an ASCII '#' unless signs are dropped.
							stringBuilder.append('#');
						}
						break;
					case 9837:
						if (!dropsSigns)
						{
							stringBuilder.append((char)ch);
						}
						break;
					case 8317: case 8318: case 8333: case 8334:
						// Unless signs are dropped, these become a single collapsed blank.
						if (!dropsSigns && lastChar != HEX_20)
						{
							stringBuilder.append(' ');
						}
						break;

					case 913:
						// The Greek, Hebrew and Arabic folds that follow write their literal
						// letter only when the type is not authority normalization.
						if (!isRf)
						{
							stringBuilder.append('α');
						}
						break;
					case 914: case 976:
						if (!isRf)
						{
							stringBuilder.append('β');
						}
						break;
					case 931: case 962:
						if (!isRf)
						{
							stringBuilder.append('σ');
						}
						break;
					case 1122: case 1130: case 1138: case 1140: case 1168:
					case 1498: case 1501: case 1503: case 1507: case 1509:
						if (!isRf)
						{
							// Appends the code point one above the input; for example, 1122
							// becomes 1123.
							stringBuilder.append((char)(ch + 1));
						}
						break;
					case 1520: case 1521:
						if (!isRf)
						{
							stringBuilder.append('ו');
						}
						break;
					case 1522:
						if (!isRf)
						{
							stringBuilder.append('י');
						}
						break;

					case 1570: case 1571: case 1573: case 1649: case 1650: case 1651: case 1789:
						// Unlike the neighbouring cases, these two folds apply for every
						// normalization type, including authority.
						stringBuilder.append('ا');
						break;
					case 1696:
						stringBuilder.append('ع');
						break;
					case 1574: case 1609: case 1741: case 1742: case 1746: case 1747:
						if (!isRf)
						{
							stringBuilder.append('ي');
						}
						break;
					case 1572: case 1732: case 1738:
						if (!isRf)
						{
							stringBuilder.append('و');
						}
						break;
					case 1577: case 1660: case 1661:
						if (!isRf)
						{
							stringBuilder.append('ت');
						}
						break;
					case 1695:
						if (!isRf)
						{
							stringBuilder.append('ط');
						}
						break;
					case 1690: case 1691:
						if (!isRf)
						{
							stringBuilder.append('س');
						}
						break;
					case 1692: case 1786:
						if (!isRf)
						{
							stringBuilder.append('ش');
						}
						break;
					case 1693: case 1694:
						if (!isRf)
						{
							stringBuilder.append('ص');
						}
						break;
					case 1682: case 1683: case 1684: case 1685: case 1686: case 1687: case 1689:
						if (!isRf)
						{
							stringBuilder.append('ر');
						}
						break;
					case 1703: case 1704:
						if (!isRf)
						{
							stringBuilder.append('ق');
						}
						break;
					case 1721: case 1722: case 1724: case 1725:
						if (!isRf)
						{
							stringBuilder.append('ن');
						}
						break;
					case 1717: case 1718: case 1719: case 1720:
						if (!isRf)
						{
							stringBuilder.append('ل');
						}
						break;
					case 1733:
						if (!isRf)
						{
							stringBuilder.append('ۆ');
						}
						break;
					case 1706: case 1707: case 1708: case 1710:
						if (!isRf)
						{
							stringBuilder.append('ك');
						}
						break;
					case 1665: case 1666: case 1669:
						if (!isRf)
						{
							stringBuilder.append('ح');
						}
						break;
					case 1726: case 1728:
						if (!isRf)
						{
							stringBuilder.append('ه');
						}
						break;
					case 1788:
						if (!isRf)
						{
							stringBuilder.append('غ');
						}
						break;
					case 1712: case 1714: case 1716:
						if (!isRf)
						{
							stringBuilder.append('گ');
						}
						break;
					case 1697: case 1698: case 1699: case 1701:
						if (!isRf)
						{
							stringBuilder.append('ف');
						}
						break;
					case 1673: case 1674: case 1675: case 1679: case 1680:
						if (!isRf)
						{
							stringBuilder.append('د');
						}
						break;
					case 1787:
						if (!isRf)
						{
							stringBuilder.append('ض');
						}
						break;

					case 1793: case 1794:
						// These characters become '.' or ';' only when punctuation is retained;
						// otherwise they vanish with no blank.
						if (nacoNormalizeSettings.isRetainPunctuation())
						{
							stringBuilder.append('.');
						}
						break;
					case 1795: case 1796: case 1797:
						if (nacoNormalizeSettings.isRetainPunctuation())
						{
							stringBuilder.append(';');
						}
						break;
					case 2404: case 2405:
						if (nacoNormalizeSettings.isRetainPunctuation())
						{
							stringBuilder.append('.');
						}
						break;

					case 3631:
						// A three-character sequence is consumed as one blank. For example, at i=5
						// with remaining=4, i becomes 7 and remaining becomes 2, and the loop's
						// own step then moves to i=8. This blank is written without checking
						// lastChar.
						if (remaining > 2 && array[i + 1] == 3621 && array[i + 2] == 3631)
						{
							remaining -= 2;
							i += 2;
						}
						stringBuilder.append(' ');
						break;
					case 3635:
						// One input character is written as the two characters shown.
						stringBuilder.append('ํ').append('า');
						break;
					case 3642: case 3647: case 3654: case 3662: case 3663: case 3675:
						stringBuilder.append(' ');
						break;
					case 3674:
						// A following 3632 is consumed together with this character, and the pair
						// becomes one blank.
						if (remaining > 1 && array[i + 1] == 3632)
						{
							remaining--;
							i++;
						}
						stringBuilder.append(' ');
						break;

					default:
						// Plain ASCII passes through, uppercased unless mixed case is set;
						// characters such as '&' and '+' land here and are kept.
						if (ch >= 32 && ch <= 127)
						{
							if (!nacoNormalizeSettings.isMixedCase() && java.lang.Character.isLowerCase((char)ch))
							{
								stringBuilder.append(java.lang.Character.toUpperCase((char)ch));
							}
							else
							{
								stringBuilder.append((char)ch);
							}
						}
						else if ((ch >= 12288 && ch <= 12543) || (ch >= 12592 && ch <= 12687) || (ch >= 13312 && ch <= 19903)
							|| (ch >= 19968 && ch <= 40959) || (ch >= 44032 && ch <= 55215) || (ch >= 57344 && ch <= 63743)
							|| (ch >= 63744 && ch <= 64255) || (ch >= 65280 && ch <= 65519))
						{
							if (keepScripts)
							{
								// The optional leading blank still collapses against a previous
								// blank.
								if (nacoNormalizeSettings.isInsertBlankBetweenEachVernacular() && lastChar != HEX_20)
								{
									stringBuilder.append(' ');
								}
								if ((ch >= 19968 && ch <= 40959) || (ch >= 63744 && ch <= 64255) || ch == 13470)
								{
									int simplified = 0;
									// Zero means no simplification was requested or the table had
									// no entry, and in either case the original ideograph is kept.
									if (nacoNormalizeSettings.isSimplifyCJKVariant())
									{
										simplified = Uni2CJK2CJKTable.convert((char)ch);
									}
									if (simplified != 0)
									{
										stringBuilder.append((char)simplified);
									}
									else
									{
										stringBuilder.append((char)ch);
									}
								}
								else if (ch >= 65313 && ch <= 65338)
								{
									// Adding 32 moves a code point in 65313..65338 to the matching
									// lowercase fullwidth letter.
									stringBuilder.append((char)(ch + 32));
								}
								else
								{
									stringBuilder.append((char)ch);
								}
							}
							// Checked even when scripts are not kept, so a dropped ideograph can
							// still leave a blank. For example, an ideograph followed by "A"
							// writes a blank before "A".
							if (nacoNormalizeSettings.isInsertBlankBetweenEachVernacular() && next != HEX_20 && next < 12288)
							{
								stringBuilder.append(' ');
							}
						}
						else if ((ch >= 880 && ch <= 1023) || (ch >= 7936 && ch <= 8191))
						{
							if (keepScripts)
							{
								// Adding 32 lowercases the Greek capitals in these ranges. The
								// capitals at 913, 914 and 931 were already handled by explicit
								// cases.
								if ((ch >= 915 && ch <= 929) || (ch >= 932 && ch <= 937))
								{
									stringBuilder.append((char)(ch + 32));
								}
								else if (ch == 986 || ch == 988 || ch == 990 || ch == 992)
								{
									stringBuilder.append((char)(ch + 1));
								}
								else
								{
									stringBuilder.append((char)ch);
								}
							}
						}
						else if (ch >= 1024 && ch <= 1327)
						{
							if (keepScripts)
							{
								// Cyrillic capitals 1025..1039 map to lowercase by adding 80, and
								// 1040..1071 by adding 32; any other code point in the block is
								// kept.
								if (ch >= 1025 && ch <= 1039)
								{
									stringBuilder.append((char)(ch + 80));
								}
								else if (ch >= 1040 && ch <= 1071)
								{
									stringBuilder.append((char)(ch + 32));
								}
								else
								{
									stringBuilder.append((char)ch);
								}
							}
						}
						else if ((ch >= 1329 && ch <= 1366) || (ch >= 1377 && ch <= 1415) || ch == 1375 || ch == 1418 || ch == 1423
							|| (ch >= 64275 && ch <= 64279))
						{
							if (keepScripts)
							{
								if (ch >= 1329 && ch <= 1366)
								{
									// Adding 48 maps the Armenian capitals in 1329..1366 to their
									// lowercase forms.
									stringBuilder.append((char)(ch + 48));
								}
								else
								{
									stringBuilder.append((char)ch);
								}
							}
						}
						else if ((ch >= 1424 && ch <= 1535) || (ch >= 8501 && ch <= 8504) || (ch >= 64285 && ch <= 64335)
							|| (ch >= 1536 && ch <= 1791)
							|| (ch >= 1802 && ch <= 1805) || (ch >= 1807 && ch <= 1856) || (ch >= 1861 && ch <= 1862)
							|| (ch >= 1865 && ch <= 1866) || (ch >= 1869 && ch <= 1871)
							|| (ch >= 2304 && ch <= 2815)
							|| (ch >= 2944 && ch <= 3071)
							|| (ch >= 3584 && ch <= 3711)
							|| (ch >= 4608 && ch <= 4959) || (ch >= 4969 && ch <= 5007) || (ch >= 11648 && ch <= 11743)
							|| (ch >= 43776 && ch <= 43823))
						{
							if (keepScripts)
							{
								// Characters in these script ranges are copied unchanged, but only
								// for the script-keeping types.
								stringBuilder.append((char)ch);
							}
						}
						else
						{
							if (ch == 160 && normalizeType == NACONormalizeSettings.NormalizeType.INSTREG_NORMALIZATION)
							{
								throw new java.lang.NoClassDefFoundError("org.slf4j.Logger");
							}
							// Anything not matched above is discarded unless it is one of the
							// three wildcard characters.
							if (isWildChar((char)ch))
							{
								stringBuilder.append((char)ch);
							}
						}
						break;
					}

					// Mapped punctuation is written as its ASCII form. Otherwise it goes through
					// the comma rule, so with the first-comma option it can write that first
					// comma.
					if (punctuation != '\0')
					{
						if (nacoNormalizeSettings.isRetainPunctuation())
						{
							stringBuilder.append(punctuation);
						}
						else
						{
							appendCommaOrBlank(stringBuilder, nacoNormalizeSettings, trailing, inFirstSubfield, ref commaAdded, lastChar);
						}
					}

					// lastChar only changes when output exists, so a character that is dropped
					// leaves the blank-collapse state as it was.
					if (stringBuilder.length() > 0)
					{
						lastChar = stringBuilder.charAt(stringBuilder.length() - 1);
					}
				}
				catch (IndexOutOfRangeException)
				{
					// When bufferLength reaches past the end of the array, reading array[i] throws
					// here and the loop stops, returning what was built so far.
					break;
				}
				i++;
				remaining--;
			}

			return stringBuilder.toString();
		}

		/// <summary>
		/// commaAdded is passed by ref so that a comma written here also counts for later ASCII
		/// commas in the caller's loop.
		/// </summary>
		private static void appendCommaOrBlank(java.lang.StringBuilder stringBuilder, NACONormalizeSettings nacoNormalizeSettings, bool trailing, bool inFirstSubfield, ref bool commaAdded, int lastChar)
		{
			// Same suppression as the ASCII comma path: a trailing comma, or one after the first
			// subfield, writes nothing unless trailing commas are kept.
			if (!nacoNormalizeSettings.isLeaveTrailingCommas() && (trailing || !inFirstSubfield))
			{
				return;
			}
			// A comma is written when punctuation is retained or the first comma is still allowed;
			// failing both, the result is a blank that collapses against a previous one.
			if (nacoNormalizeSettings.isRetainPunctuation() || (nacoNormalizeSettings.isLeaveFirstComma() && !commaAdded))
			{
				stringBuilder.append(',');
				commaAdded = true;
			}
			else if (lastChar != HEX_20)
			{
				stringBuilder.append(' ');
			}
		}

		private static bool isWildChar(char ch)
		{
			// Only these three control characters count as wildcards.
			return ch == ZERO_OR_ONE_WILD || ch == ZERO_OR_MORE_WILD || ch == ONE_ONLY_WILD;
		}

		static NACONormalize()
		{
			// Runs once per type, before first use, to obtain the logger through slf4j's
			// LoggerFactory.
			LOG = global::org.slf4j.LoggerFactory.getLogger(global::ikvm.@internal.ClassLiteral<NACONormalize>.Value);
		}

		private NACONormalize()
		{
		}

		public static string filter(string indata, NACONormalizeSettings nacoNormalizeSettings)
		{
			// Delegates with the full string length, so the whole input is processed; a null
			// string throws when ToCharArray is called.
			return filter(indata.ToCharArray(), indata.Length, nacoNormalizeSettings);
		}

		public override int hashCode()
		{
			// Defers to java.lang.Object, so hashing is by identity.
			return base.hashCode();
		}

		public override bool equals(object obj)
		{
			// Defers to java.lang.Object, so two references are equal only when they refer to the
			// same instance.
			return base.equals(obj);
		}
	}
}
