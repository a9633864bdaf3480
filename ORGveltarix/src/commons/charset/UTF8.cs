/*
 * Converts text between plain Unicode chars and a bar-code form, where special chars are written
 * as short codes between two '|' characters, and encodes text to UTF-8 bytes. toBars turns chars
 * found in its table into codes and moves runs of combining marks ahead of the char they follow.
 * fromBars reverses this: decompose splits precomposed letters into a base letter plus marks,
 * eatVerticalBars reads the codes, and marks given by codes are moved back after the next base
 * char. getUTFString runs fromBars before encoding, while getUTF8Bytes encodes directly.
 * Converters come from two static pools, each guarded by locking on its list, and each get is
 * meant to be followed by the matching free so the instance is reused. main is a command-line
 * probe that prints the UTF-8 bytes of a hex-given char, or the chars of hex-given UTF-8 bytes.
 */
#pragma warning disable 1591

using System;

namespace org.veltarix.commons.charset
{
	/// <summary>
	/// Has only static behavior; all shared state lives in the static pool lists that the static
	/// constructor creates.
	/// </summary>
	public class UTF8 : global::java.lang.Object
	{
		/// <summary>
		/// Stack of idle UTF-8 char-to-byte converters. Get removes the last entry and free appends
		/// one; both lock on this list, so concurrent callers do not take the same entry.
		/// </summary>
		private static global::java.util.ArrayList UTF8CharToByteConverterPool;

		/// <summary>
		/// Stack of idle UTF-8 byte-to-char converters, used the same way as the char-to-byte pool
		/// and under the same locking rule.
		/// </summary>
		private static global::java.util.ArrayList UTF8ByteToCharConverterPool;

		private static global::java.util.ArrayList CharsetDecoderPool;

		private static global::java.util.ArrayList CharsetEncoderPool;

		/// <summary>
		/// These are the combining-mark chars that decompose writes as literals after a base
		/// letter. UMLAUT and DIAERESIS hold the same value, and so do HACEK and CARON.
		/// </summary>
		internal const char GRAVE = '̀';

		internal const char ACUTE = '́';

		internal const char CIRCUMFLEX = '̂';

		internal const char TILDE = '̃';

		internal const char MACRON = '̄';

		internal const char BREVE = '̆';

		internal const char DOT_ABOVE = '̇';

		internal const char UMLAUT = '̈';

		internal const char DIAERESIS = '̈';

		internal const char RING_ABOVE = '̊';

		internal const char DOUBLE_ACUTE = '̋';

		internal const char HACEK = '̌';

		internal const char CARON = '̌';

		internal const char CEDILLA = '̧';

		/// <summary>
		/// Runs the window buffer[offset, offset+buflen) through fromBars and encodes the result to
		/// UTF-8. It then builds a string from those bytes with the byte-array String constructor,
		/// which decodes them with the platform default charset. Returns null when buflen is zero
		/// or less, when no bytes were produced, or when conversion throws something that maps to a
		/// java.lang.Exception.
		/// </summary>
		public static string getUTFString(char[] buffer, int offset, int buflen)
		{
			// Taken before the try so that the finally block hands it back to the pool on every
			// exit from the try.
			global::sun.io.CharToByteConverter conv = getUTF8CharToByteConverter();
			try
			{
				if (buflen > 0)
				{
					char[] data = fromBars(buffer, offset, buflen);
					// butty is the number of chars to encode: buflen when fromBars handed back the
					// same array, otherwise the length of its compacted copy.
					int butty = buflen;
					if (data != buffer)
					{
						butty = data.Length;
						// fromBars returned a new array, which starts at 0.
						offset = 0;
					}
					// A UTF-16 char encodes to at most three UTF-8 bytes, and a surrogate pair
					// takes four bytes for two chars, so three bytes per char always fits.
					byte[] stuey = new byte[butty * 3];
					// convert takes an end index, not a count, hence butty + offset; it returns
					// the number of bytes it wrote.
					int i = conv.convert(data, offset, butty + offset, stuey, 0, butty * 3);
					byte[] gommey = new byte[i];
					// When zero bytes were written, control falls through to the null return
					// below.
					if (i != 0)
					{
						// Only the filled prefix is copied, so the string does not pick up the
						// unused zero bytes at the tail of stuey.
						global::java.lang.System.arraycopy(stuey, 0, gommey, 0, i);
						return global::java.lang.String.newhelper(gommey);
					}
				}
				return null;
			}
			catch (global::System.Exception re)
			{
				// MapException turns the CLR exception into its Java counterpart. When the result
				// is not a java.lang.Exception, the original exception is rethrown; otherwise the
				// method yields null.
				if (global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(re, global::IKVM.Runtime.ByteCodeHelper.MapFlags.Unused) == null)
				{
					throw;
				}
				return null;
			}
			finally
			{
				// Returns the converter to the pool on every path, including the null returns and
				// exceptions.
				freeUTF8CharToByteConverter(conv);
			}
		}

		/// <summary>
		/// Pops the most recently freed converter, or creates a fresh one when the pool is empty.
		/// Returns null if the runtime does not support the UTF8 encoding. The caller keeps the
		/// converter until it passes it to freeUTF8CharToByteConverter.
		/// </summary>
		public static global::sun.io.CharToByteConverter getUTF8CharToByteConverter()
		{
			// Locking the pool list itself is what serializes concurrent get and free calls.
			lock (UTF8CharToByteConverterPool)
			{
				int i = UTF8CharToByteConverterPool.size();
				if (i == 0)
				{
					try
					{
						return global::sun.io.CharToByteConverter.getConverter("UTF8");
					}
					catch (global::java.io.UnsupportedEncodingException)
					{
						return null;
					}
				}
				// Removing from the end avoids shifting the remaining ArrayList entries.
				return (global::sun.io.CharToByteConverter)UTF8CharToByteConverterPool.@remove(i - 1);
			}
		}

		/// <summary>
		/// Scans dirty[offset, offset+length) and returns dirty itself when nothing needs changing,
		/// otherwise a new array of exact length. Chars in 192..687 are split by decompose, and a
		/// '|' starts a code that eatVerticalBars reads. A diacritic given by a code is held back
		/// and written after the next non-diacritic char. Example: 'x','|','a','c','|','e' becomes
		/// 'x','e', char 769, because the code for 769 waits for 'e'.
		/// </summary>
		public static char[] fromBars(char[] dirty, int offset, int length)
		{
			// clean stays null until the first char that needs changing, so input with nothing to
			// rewrite causes no allocation.
			char[] clean = null;
			char[] diacritics = null;
			int cleanPos = 0;
			int diacriticsPos = 0;
			VerticalBarResult bar = null;
			// i counts loop passes and is read only while clean is null. Until then no code has
			// advanced j, so i equals j - offset, which is the length of the unchanged prefix.
			int i = 0;
			for (int j = offset; j < length + offset; j++)
			{
				int c = dirty[j];
				// The band handed to decompose; chars in it that have no decomposition are copied
				// unchanged by its default case.
				if (c >= 192 && c < 688)
				{
					if (clean == null)
					{
						// Sized at three times the input length, since a decomposed letter takes
						// two or three slots and a bar code shrinks to one.
						clean = new char[length * 3];
						// Copies the i chars already passed over, which were kept as they are, so
						// that prefix is not lost when writing switches to the new buffer.
						global::java.lang.System.arraycopy(dirty, offset, clean, 0, i);
						cleanPos = i;
					}
					cleanPos += decompose((char)c, clean, cleanPos);
				}
				else if (c == 124)
				{
					// A '|' (code 124) may open a code; the output buffer is created here the same
					// way as in the branch above.
					if (clean == null)
					{
						clean = new char[length * 3];
						global::java.lang.System.arraycopy(dirty, offset, clean, 0, i);
						cleanPos = i;
					}
					if (bar == null)
					{
						bar = new VerticalBarResult();
						// Each pending diacritic comes from a code of at least four input chars,
						// so length * 2 slots leave ample room.
						diacritics = new char[length * 2];
					}
					// Reads the code that starts at this bar. byteOffset becomes the index of the
					// closing bar, or stays at j when no known code follows, in which case newChar
					// is a plain '|'.
					eatVerticalBars(dirty, j, dirty.Length, bar);
					if (bar.isDiacritic)
					{
						// Diacritics are buffered rather than written, so they can follow the base
						// char that comes after them in the input.
						diacritics[diacriticsPos++] = bar.newChar;
					}
					else
					{
						// A non-diacritic code char is written first and any held diacritics
						// follow it, so marks coded before a base letter end up after it.
						clean[cleanPos++] = bar.newChar;
						if (diacriticsPos > 0)
						{
							global::java.lang.System.arraycopy(diacritics, 0, clean, cleanPos, diacriticsPos);
							cleanPos += diacriticsPos;
							diacriticsPos = 0;
						}
					}

					// Moving j to the closing bar lets the loop's j++ resume just past the code.
					j = bar.byteOffset;
				}
				else if (clean != null)
				{
					// Plain chars are copied only once a new buffer exists; before that they stay
					// in dirty and are picked up by the prefix copy. Held diacritics are flushed
					// after each such char.
					clean[cleanPos++] = (char)c;
					if (diacriticsPos > 0)
					{
						global::java.lang.System.arraycopy(diacritics, 0, clean, cleanPos, diacriticsPos);
						cleanPos += diacriticsPos;
						diacriticsPos = 0;
					}
				}
				i++;
			}
			if (clean != null)
			{
				// Trims the oversized work buffer to the chars actually written.
				char[] temp = new char[cleanPos];
				global::java.lang.System.arraycopy(clean, 0, temp, 0, cleanPos);
				return temp;
			}
			// Returning the same reference lets callers detect by identity that nothing changed.
			return dirty;
		}

		/// <summary>
		/// Hands a converter obtained from getUTF8CharToByteConverter back for reuse by the next
		/// get.
		/// </summary>
		public static void freeUTF8CharToByteConverter(global::sun.io.CharToByteConverter conv)
		{
			lock (UTF8CharToByteConverterPool)
			{
				UTF8CharToByteConverterPool.@add(conv);
			}
		}

		/// <summary>
		/// Replaces every char listed in the single-char toBars table with its code, working in
		/// place on a StringBuffer. A run of consecutive diacritics is encoded together and
		/// inserted before the preceding unit, which is the order fromBars undoes. Example: 'e'
		/// followed by char 769 gives "|ac|e".
		/// </summary>
		public static string toBars(string s, bool encodeBars)
		{
			// lastLength is the length of the unit just before i in origS: 1 for a kept char, or
			// the code length after a replacement. The diacritic branch uses it to step back over
			// that unit.
			int lastLength = 0;
			int origLength = s.Length;
			global::java.lang.StringBuffer diacritics = null;
			global::java.lang.StringBuffer origS = new global::java.lang.StringBuffer(s);
			for (int i = 0; i < origS.length(); i++)
			{
				int c = origS.charAt(i);
				string replacement;
				// Chars that have no code get null here and are left in place.
				if ((replacement = toBars((char)c, encodeBars)) != null)
				{
					// The original char is removed first so its code can be inserted at the same
					// index.
					origS.deleteCharAt(i);
					if (isDiacritic((char)c))
					{
						if (diacritics == null)
						{
							diacritics = new global::java.lang.StringBuffer();
						}
						diacritics.setLength(0);
						diacritics.append(toBars((char)c, encodeBars));
						// After the deletion, i already points at the next char, so this loop
						// gathers every directly following diacritic into one run.
						while (i < origS.length())
						{
							c = origS.charAt(i);
							if (!isDiacritic((char)c))
							{
								break;
							}
							origS.deleteCharAt(i);
							diacritics.append(toBars((char)c, encodeBars));
						}
						// Inserts the run at i - lastLength, which is before the base unit. For
						// 'e', 769: i is 1 and lastLength is 1, so "|ac|" goes in at index 0.
						origS.insert(i - lastLength, diacritics.toString());
						// Steps i past the inserted run; together with the loop's i++, it lands
						// just after the base unit. In the trace, i becomes 4 and then 5, the end
						// of "|ac|e".
						i += diacritics.length() - 1;
					}
					else
					{
						origS.insert(i, replacement);
						lastLength = replacement.Length;
						// Advances i to the last char of the inserted code, so the loop's i++
						// continues after it.
						i += lastLength - 1;
					}
				}
				else
				{
					// A kept char occupies one position, which the diacritic branch relies on when
					// stepping back.
					lastLength = 1;
				}
			}
			// Every code except the unencoded bar is longer than one char, so an unchanged length
			// means nothing was actually replaced, and the original instance is returned.
			if (origS.length() != origLength)
			{
				return origS.toString();
			}
			return s;
		}

		/// <summary>
		/// Looks up the code for one char and returns null when it has none. With encodeBars false
		/// a '|' stays a bare '|'; otherwise it becomes "|ba|", which eatVerticalBars reads back as
		/// 124. These codes match what eatVerticalBars decodes: 230 gives "|ae|" and "|ae|" gives
		/// 230. 699 and 703 both map to "|ay|", which decodes to 699.
		/// </summary>
		internal static string toBars(char a, bool encodeBars)
		{
			int c = a;
			switch (c)
			{
			case 124:
				return encodeBars ? "|ba|" : "|";
			case 160:
				return "| |";
			case 161:
				return "|ie|";
			case 163:
				return "|ps|";
			case 169:
				return "|cs|";
			case 174:
				return "|bp|";
			case 176:
				return "|ds|";
			case 177:
				return "|pm|";
			case 178:
				return "|p2|";
			case 179:
				return "|p3|";
			case 183:
				return "|dm|";
			case 185:
				return "|p1|";
			case 191:
				return "|iq|";
			case 198:
				return "|AE|";
			case 208:
				return "|ET|";
			case 216:
				return "|SO|";
			case 222:
				return "|IT|";
			case 230:
				return "|ae|";
			case 240:
				return "|et|";
			case 248:
				return "|so|";
			case 254:
				return "|it|";
			case 272:
				return "|DC|";
			case 273:
				return "|dc|";
			case 305:
				return "|ti|";
			case 321:
				return "|PL|";
			case 322:
				return "|pl|";
			case 338:
				return "|OE|";
			case 339:
				return "|oe|";
			case 416:
				return "|HO|";
			case 417:
				return "|ho|";
			case 431:
				return "|HU|";
			case 432:
				return "|hu|";
			case 697:
				return "|mz|";
			case 698:
				return "|tz|";
			case 699:
				return "|ay|";
			case 702:
				return "|al|";
			case 703:
				return "|ay|";
			case 768:
				return "|gr|";
			case 769:
				return "|ac|";
			case 770:
				return "|cf|";
			case 771:
				return "|td|";
			case 772:
				return "|ma|";
			case 774:
				return "|br|";
			case 775:
				return "|sd|";
			case 776:
				return "|um|";
			case 777:
				return "|pq|";
			case 778:
				return "|ca|";
			case 779:
				return "|da|";
			case 780:
				return "|ha|";
			case 784:
				return "|cu|";
			case 787:
				return "|cc|";
			case 789:
				return "|co|";
			case 796:
				return "|rc|";
			case 803:
				return "|db|";
			case 804:
				return "|dd|";
			case 805:
				return "|cb|";
			case 806:
				return "|hl|";
			case 807:
				return "|ce|";
			case 808:
				return "|hr|";
			case 814:
				return "|up|";
			case 818:
				return "|us|";
			case 819:
				return "|ud|";
			case 945:
				return "|ga|";
			case 946:
				return "|gb|";
			case 947:
				return "|gc|";
			case 8204:
				return "|zn|";
			case 8205:
				return "|zj|";
			case 8304:
				return "|p0|";
			case 8308:
				return "|p4|";
			case 8309:
				return "|p5|";
			case 8310:
				return "|p6|";
			case 8311:
				return "|p7|";
			case 8312:
				return "|p8|";
			case 8313:
				return "|p9|";
			case 8314:
				return "|p+|";
			case 8315:
				return "|p-|";
			case 8317:
				return "|p(|";
			case 8318:
				return "|p)|";
			case 8320:
				return "|b0|";
			case 8321:
				return "|b1|";
			case 8322:
				return "|b2|";
			case 8323:
				return "|b3|";
			case 8324:
				return "|b4|";
			case 8325:
				return "|b5|";
			case 8326:
				return "|b6|";
			case 8327:
				return "|b7|";
			case 8328:
				return "|b8|";
			case 8329:
				return "|b9|";
			case 8330:
				return "|b+|";
			case 8331:
				return "|b-|";
			case 8333:
				return "|b(|";
			case 8334:
				return "|b)|";
			case 8467:
				return "|sl|";
			case 8471:
				return "|rs|";
			case 9837:
				return "|mf|";
			case 9839:
				return "|ms|";
			case 65056:
				return "|ll|";
			case 65057:
				return "|lr|";
			case 65058:
				return "|tl|";
			case 65059:
				return "|tr|";
			default:
				return null;
			}
		}

		/// <summary>
		/// True for the two ranges 768..879 and 65056..65071. toBars uses this to group runs of
		/// marks, and every code that eatVerticalBars flags as diacritic falls in these ranges.
		/// </summary>
		public static bool isDiacritic(char c)
		{
			int a = c;
			if (a >= 768 && a <= 879)
			{
				return true;
			}
			if (a >= 65056 && a <= 65071)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Whole-array form, with the same identity rule: dirty itself comes back when nothing
		/// changed.
		/// </summary>
		public static char[] fromBars(char[] dirty)
		{
			return fromBars(dirty, 0, dirty.Length);
		}

		/// <summary>
		/// Writes the base letter and one or two marks for a precomposed char at clean[cleanPos]
		/// and returns how many slots it used; the caller adds that count to its write position.
		/// Example: 193 writes 'A' then the ACUTE char and returns 2. 469 writes 'U', the UMLAUT
		/// char and then the MACRON char, and returns 3.
		/// </summary>
		private static int decompose(char a, char[] clean, int cleanPos)
		{
			int c = a;
			switch (c)
			{
			case 192:
				clean[cleanPos++] = 'A';
				clean[cleanPos] = '̀';
				return 2;
			case 193:
				clean[cleanPos++] = 'A';
				clean[cleanPos] = '́';
				return 2;
			case 194:
				clean[cleanPos++] = 'A';
				clean[cleanPos] = '̂';
				return 2;
			case 195:
				clean[cleanPos++] = 'A';
				clean[cleanPos] = '̃';
				return 2;
			case 196:
				clean[cleanPos++] = 'A';
				clean[cleanPos] = '̈';
				return 2;
			case 197:
				clean[cleanPos++] = 'A';
				clean[cleanPos] = '̊';
				return 2;
			case 199:
				clean[cleanPos++] = 'C';
				clean[cleanPos] = '̧';
				return 2;
			case 200:
				clean[cleanPos++] = 'E';
				clean[cleanPos] = '̀';
				return 2;
			case 201:
				clean[cleanPos++] = 'E';
				clean[cleanPos] = '́';
				return 2;
			case 202:
				clean[cleanPos++] = 'E';
				clean[cleanPos] = '̂';
				return 2;
			case 203:
				clean[cleanPos++] = 'E';
				clean[cleanPos] = '̈';
				return 2;
			case 204:
				clean[cleanPos++] = 'I';
				clean[cleanPos] = '̀';
				return 2;
			case 205:
				clean[cleanPos++] = 'I';
				clean[cleanPos] = '́';
				return 2;
			case 206:
				clean[cleanPos++] = 'I';
				clean[cleanPos] = '̂';
				return 2;
			case 207:
				clean[cleanPos++] = 'I';
				clean[cleanPos] = '̈';
				return 2;
			case 209:
				clean[cleanPos++] = 'N';
				clean[cleanPos] = '̃';
				return 2;
			case 210:
				clean[cleanPos++] = 'O';
				clean[cleanPos] = '̀';
				return 2;
			case 211:
				clean[cleanPos++] = 'O';
				clean[cleanPos] = '́';
				return 2;
			case 212:
				clean[cleanPos++] = 'O';
				clean[cleanPos] = '̂';
				return 2;
			case 213:
				clean[cleanPos++] = 'O';
				clean[cleanPos] = '̃';
				return 2;
			case 214:
				clean[cleanPos++] = 'O';
				clean[cleanPos] = '̈';
				return 2;
			case 217:
				clean[cleanPos++] = 'U';
				clean[cleanPos] = '̀';
				return 2;
			case 218:
				clean[cleanPos++] = 'U';
				clean[cleanPos] = '́';
				return 2;
			case 219:
				clean[cleanPos++] = 'U';
				clean[cleanPos] = '̂';
				return 2;
			case 220:
				clean[cleanPos++] = 'U';
				clean[cleanPos] = '̈';
				return 2;
			case 221:
				clean[cleanPos++] = 'Y';
				clean[cleanPos] = '́';
				return 2;
			case 224:
				clean[cleanPos++] = 'a';
				clean[cleanPos] = '̀';
				return 2;
			case 225:
				clean[cleanPos++] = 'a';
				clean[cleanPos] = '́';
				return 2;
			case 226:
				clean[cleanPos++] = 'a';
				clean[cleanPos] = '̂';
				return 2;
			case 227:
				clean[cleanPos++] = 'a';
				clean[cleanPos] = '̃';
				return 2;
			case 228:
				clean[cleanPos++] = 'a';
				clean[cleanPos] = '̈';
				return 2;
			case 229:
				clean[cleanPos++] = 'a';
				clean[cleanPos] = '̊';
				return 2;
			case 231:
				clean[cleanPos++] = 'c';
				clean[cleanPos] = '̧';
				return 2;
			case 232:
				clean[cleanPos++] = 'e';
				clean[cleanPos] = '̀';
				return 2;
			case 233:
				clean[cleanPos++] = 'e';
				clean[cleanPos] = '́';
				return 2;
			case 234:
				clean[cleanPos++] = 'e';
				clean[cleanPos] = '̂';
				return 2;
			case 235:
				clean[cleanPos++] = 'e';
				clean[cleanPos] = '̈';
				return 2;
			case 236:
				clean[cleanPos++] = 'i';
				clean[cleanPos] = '̀';
				return 2;
			case 237:
				clean[cleanPos++] = 'i';
				clean[cleanPos] = '́';
				return 2;
			case 238:
				clean[cleanPos++] = 'i';
				clean[cleanPos] = '̂';
				return 2;
			case 239:
				clean[cleanPos++] = 'i';
				clean[cleanPos] = '̈';
				return 2;
			case 241:
				clean[cleanPos++] = 'n';
				clean[cleanPos] = '̃';
				return 2;
			case 242:
				clean[cleanPos++] = 'o';
				clean[cleanPos] = '̀';
				return 2;
			case 243:
				clean[cleanPos++] = 'o';
				clean[cleanPos] = '́';
				return 2;
			case 244:
				clean[cleanPos++] = 'o';
				clean[cleanPos] = '̂';
				return 2;
			case 245:
				clean[cleanPos++] = 'o';
				clean[cleanPos] = '̃';
				return 2;
			case 246:
				clean[cleanPos++] = 'o';
				clean[cleanPos] = '̈';
				return 2;
			case 249:
				clean[cleanPos++] = 'u';
				clean[cleanPos] = '̀';
				return 2;
			case 250:
				clean[cleanPos++] = 'u';
				clean[cleanPos] = '́';
				return 2;
			case 251:
				clean[cleanPos++] = 'u';
				clean[cleanPos] = '̂';
				return 2;
			case 252:
				clean[cleanPos++] = 'u';
				clean[cleanPos] = '̈';
				return 2;
			case 253:
				clean[cleanPos++] = 'y';
				clean[cleanPos] = '́';
				return 2;
			case 255:
				clean[cleanPos++] = 'y';
				clean[cleanPos] = '̈';
				return 2;
			case 256:
				clean[cleanPos++] = 'A';
				clean[cleanPos] = '̄';
				return 2;
			case 257:
				clean[cleanPos++] = 'a';
				clean[cleanPos] = '̄';
				return 2;
			case 258:
				clean[cleanPos++] = 'A';
				clean[cleanPos] = '̆';
				return 2;
			case 259:
				clean[cleanPos++] = 'a';
				clean[cleanPos] = '̆';
				return 2;
			case 262:
				clean[cleanPos++] = 'C';
				clean[cleanPos] = '́';
				return 2;
			case 263:
				clean[cleanPos++] = 'c';
				clean[cleanPos] = '́';
				return 2;
			case 264:
				clean[cleanPos++] = 'C';
				clean[cleanPos] = '̂';
				return 2;
			case 265:
				clean[cleanPos++] = 'c';
				clean[cleanPos] = '̂';
				return 2;
			case 266:
				clean[cleanPos++] = 'C';
				clean[cleanPos] = '̇';
				return 2;
			case 267:
				clean[cleanPos++] = 'c';
				clean[cleanPos] = '̇';
				return 2;
			case 268:
				clean[cleanPos++] = 'C';
				clean[cleanPos] = '̌';
				return 2;
			case 269:
				clean[cleanPos++] = 'c';
				clean[cleanPos] = '̌';
				return 2;
			case 270:
				clean[cleanPos++] = 'D';
				clean[cleanPos] = '̌';
				return 2;
			case 271:
				clean[cleanPos++] = 'd';
				clean[cleanPos] = '̌';
				return 2;
			case 274:
				clean[cleanPos++] = 'E';
				clean[cleanPos] = '̄';
				return 2;
			case 275:
				clean[cleanPos++] = 'e';
				clean[cleanPos] = '̄';
				return 2;
			case 276:
				clean[cleanPos++] = 'E';
				clean[cleanPos] = '̆';
				return 2;
			case 277:
				clean[cleanPos++] = 'e';
				clean[cleanPos] = '̆';
				return 2;
			case 278:
				clean[cleanPos++] = 'E';
				clean[cleanPos] = '̇';
				return 2;
			case 279:
				clean[cleanPos++] = 'e';
				clean[cleanPos] = '̇';
				return 2;
			case 282:
				clean[cleanPos++] = 'E';
				clean[cleanPos] = '̌';
				return 2;
			case 283:
				clean[cleanPos++] = 'e';
				clean[cleanPos] = '̌';
				return 2;
			case 284:
				clean[cleanPos++] = 'G';
				clean[cleanPos] = '̂';
				return 2;
			case 285:
				clean[cleanPos++] = 'g';
				clean[cleanPos] = '̂';
				return 2;
			case 286:
				clean[cleanPos++] = 'G';
				clean[cleanPos] = '̆';
				return 2;
			case 287:
				clean[cleanPos++] = 'g';
				clean[cleanPos] = '̆';
				return 2;
			case 288:
				clean[cleanPos++] = 'G';
				clean[cleanPos] = '̇';
				return 2;
			case 289:
				clean[cleanPos++] = 'g';
				clean[cleanPos] = '̇';
				return 2;
			case 290:
				clean[cleanPos++] = 'G';
				clean[cleanPos] = '̧';
				return 2;
			case 291:
				clean[cleanPos++] = 'g';
				clean[cleanPos] = '̧';
				return 2;
			case 292:
				clean[cleanPos++] = 'H';
				clean[cleanPos] = '̂';
				return 2;
			case 293:
				clean[cleanPos++] = 'h';
				clean[cleanPos] = '̂';
				return 2;
			case 296:
				clean[cleanPos++] = 'I';
				clean[cleanPos] = '̃';
				return 2;
			case 297:
				clean[cleanPos++] = 'i';
				clean[cleanPos] = '̃';
				return 2;
			case 298:
				clean[cleanPos++] = 'I';
				clean[cleanPos] = '̄';
				return 2;
			case 299:
				clean[cleanPos++] = 'i';
				clean[cleanPos] = '̄';
				return 2;
			case 300:
				clean[cleanPos++] = 'I';
				clean[cleanPos] = '̆';
				return 2;
			case 301:
				clean[cleanPos++] = 'i';
				clean[cleanPos] = '̆';
				return 2;
			case 304:
				clean[cleanPos++] = 'I';
				clean[cleanPos] = '̇';
				return 2;
			case 308:
				clean[cleanPos++] = 'J';
				clean[cleanPos] = '̂';
				return 2;
			case 309:
				clean[cleanPos++] = 'j';
				clean[cleanPos] = '̂';
				return 2;
			case 310:
				clean[cleanPos++] = 'K';
				clean[cleanPos] = '̧';
				return 2;
			case 311:
				clean[cleanPos++] = 'k';
				clean[cleanPos] = '̧';
				return 2;
			case 313:
				clean[cleanPos++] = 'L';
				clean[cleanPos] = '́';
				return 2;
			case 314:
				clean[cleanPos++] = 'l';
				clean[cleanPos] = '́';
				return 2;
			case 315:
				clean[cleanPos++] = 'L';
				clean[cleanPos] = '̧';
				return 2;
			case 316:
				clean[cleanPos++] = 'l';
				clean[cleanPos] = '̧';
				return 2;
			case 323:
				clean[cleanPos++] = 'N';
				clean[cleanPos] = '́';
				return 2;
			case 324:
				clean[cleanPos++] = 'n';
				clean[cleanPos] = '́';
				return 2;
			case 325:
				clean[cleanPos++] = 'N';
				clean[cleanPos] = '̧';
				return 2;
			case 326:
				clean[cleanPos++] = 'n';
				clean[cleanPos] = '̧';
				return 2;
			case 327:
				clean[cleanPos++] = 'N';
				clean[cleanPos] = '̌';
				return 2;
			case 328:
				clean[cleanPos++] = 'n';
				clean[cleanPos] = '̌';
				return 2;
			case 332:
				clean[cleanPos++] = 'O';
				clean[cleanPos] = '̄';
				return 2;
			case 333:
				clean[cleanPos++] = 'o';
				clean[cleanPos] = '̄';
				return 2;
			case 334:
				clean[cleanPos++] = 'O';
				clean[cleanPos] = '̆';
				return 2;
			case 335:
				clean[cleanPos++] = 'o';
				clean[cleanPos] = '̆';
				return 2;
			case 336:
				clean[cleanPos++] = 'O';
				clean[cleanPos] = '̋';
				return 2;
			case 337:
				clean[cleanPos++] = 'o';
				clean[cleanPos] = '̋';
				return 2;
			case 340:
				clean[cleanPos++] = 'R';
				clean[cleanPos] = '́';
				return 2;
			case 341:
				clean[cleanPos++] = 'r';
				clean[cleanPos] = '́';
				return 2;
			case 342:
				clean[cleanPos++] = 'R';
				clean[cleanPos] = '̧';
				return 2;
			case 343:
				clean[cleanPos++] = 'r';
				clean[cleanPos] = '̧';
				return 2;
			case 344:
				clean[cleanPos++] = 'R';
				clean[cleanPos] = '̌';
				return 2;
			case 345:
				clean[cleanPos++] = 'r';
				clean[cleanPos] = '̌';
				return 2;
			case 346:
				clean[cleanPos++] = 'S';
				clean[cleanPos] = '́';
				return 2;
			case 347:
				clean[cleanPos++] = 's';
				clean[cleanPos] = '́';
				return 2;
			case 348:
				clean[cleanPos++] = 'S';
				clean[cleanPos] = '̂';
				return 2;
			case 349:
				clean[cleanPos++] = 's';
				clean[cleanPos] = '̂';
				return 2;
			case 350:
				clean[cleanPos++] = 'S';
				clean[cleanPos] = '̧';
				return 2;
			case 351:
				clean[cleanPos++] = 's';
				clean[cleanPos] = '̧';
				return 2;
			case 352:
				clean[cleanPos++] = 'S';
				clean[cleanPos] = '̌';
				return 2;
			case 353:
				clean[cleanPos++] = 's';
				clean[cleanPos] = '̌';
				return 2;
			case 354:
				clean[cleanPos++] = 'T';
				clean[cleanPos] = '̧';
				return 2;
			case 355:
				clean[cleanPos++] = 't';
				clean[cleanPos] = '̧';
				return 2;
			case 356:
				clean[cleanPos++] = 'T';
				clean[cleanPos] = '̌';
				return 2;
			case 357:
				clean[cleanPos++] = 't';
				clean[cleanPos] = '̌';
				return 2;
			case 360:
				clean[cleanPos++] = 'U';
				clean[cleanPos] = '̃';
				return 2;
			case 361:
				clean[cleanPos++] = 'u';
				clean[cleanPos] = '̃';
				return 2;
			case 362:
				clean[cleanPos++] = 'U';
				clean[cleanPos] = '̄';
				return 2;
			case 363:
				clean[cleanPos++] = 'u';
				clean[cleanPos] = '̄';
				return 2;
			case 364:
				clean[cleanPos++] = 'U';
				clean[cleanPos] = '̆';
				return 2;
			case 365:
				clean[cleanPos++] = 'u';
				clean[cleanPos] = '̆';
				return 2;
			case 366:
				clean[cleanPos++] = 'U';
				clean[cleanPos] = '̊';
				return 2;
			case 367:
				clean[cleanPos++] = 'u';
				clean[cleanPos] = '̊';
				return 2;
			case 368:
				clean[cleanPos++] = 'U';
				clean[cleanPos] = '̋';
				return 2;
			case 369:
				clean[cleanPos++] = 'u';
				clean[cleanPos] = '̋';
				return 2;
			case 372:
				clean[cleanPos++] = 'W';
				clean[cleanPos] = '̂';
				return 2;
			case 373:
				clean[cleanPos++] = 'w';
				clean[cleanPos] = '̂';
				return 2;
			case 374:
				clean[cleanPos++] = 'Y';
				clean[cleanPos] = '̂';
				return 2;
			case 375:
				clean[cleanPos++] = 'y';
				clean[cleanPos] = '̂';
				return 2;
			case 376:
				clean[cleanPos++] = 'Y';
				clean[cleanPos] = '̈';
				return 2;
			case 377:
				clean[cleanPos++] = 'Z';
				clean[cleanPos] = '́';
				return 2;
			case 378:
				clean[cleanPos++] = 'z';
				clean[cleanPos] = '́';
				return 2;
			case 379:
				clean[cleanPos++] = 'Z';
				clean[cleanPos] = '̇';
				return 2;
			case 380:
				clean[cleanPos++] = 'z';
				clean[cleanPos] = '̇';
				return 2;
			case 381:
				clean[cleanPos++] = 'Z';
				clean[cleanPos] = '̌';
				return 2;
			case 382:
				clean[cleanPos++] = 'z';
				clean[cleanPos] = '̌';
				return 2;
			case 461:
				clean[cleanPos++] = 'A';
				clean[cleanPos] = '̌';
				return 2;
			case 462:
				clean[cleanPos++] = 'a';
				clean[cleanPos] = '̌';
				return 2;
			case 463:
				clean[cleanPos++] = 'I';
				clean[cleanPos] = '̌';
				return 2;
			case 464:
				clean[cleanPos++] = 'i';
				clean[cleanPos] = '̌';
				return 2;
			case 465:
				clean[cleanPos++] = 'O';
				clean[cleanPos] = '̌';
				return 2;
			case 466:
				clean[cleanPos++] = 'o';
				clean[cleanPos] = '̌';
				return 2;
			case 467:
				clean[cleanPos++] = 'U';
				clean[cleanPos] = '̌';
				return 2;
			case 468:
				clean[cleanPos++] = 'u';
				clean[cleanPos] = '̌';
				return 2;
			case 469:
				clean[cleanPos++] = 'U';
				clean[cleanPos++] = '̈';
				clean[cleanPos] = '̄';
				return 3;
			case 470:
				clean[cleanPos++] = 'u';
				clean[cleanPos++] = '̈';
				clean[cleanPos] = '̄';
				return 3;
			case 471:
				clean[cleanPos++] = 'U';
				clean[cleanPos++] = '̈';
				clean[cleanPos] = '́';
				return 3;
			case 472:
				clean[cleanPos++] = 'u';
				clean[cleanPos++] = '̈';
				clean[cleanPos] = '́';
				return 3;
			case 473:
				clean[cleanPos++] = 'U';
				clean[cleanPos++] = '̈';
				clean[cleanPos] = '̌';
				return 3;
			case 474:
				clean[cleanPos++] = 'u';
				clean[cleanPos++] = '̈';
				clean[cleanPos] = '̌';
				return 3;
			case 475:
				clean[cleanPos++] = 'U';
				clean[cleanPos++] = '̈';
				clean[cleanPos] = '̀';
				return 3;
			case 476:
				clean[cleanPos++] = 'u';
				clean[cleanPos++] = '̈';
				clean[cleanPos] = '̀';
				return 3;
			case 478:
				clean[cleanPos++] = 'A';
				clean[cleanPos++] = '̈';
				clean[cleanPos] = '̄';
				return 3;
			case 479:
				clean[cleanPos++] = 'a';
				clean[cleanPos++] = '̈';
				clean[cleanPos] = '̄';
				return 3;
			case 480:
				clean[cleanPos++] = 'A';
				clean[cleanPos++] = '̇';
				clean[cleanPos] = '̄';
				return 3;
			case 481:
				clean[cleanPos++] = 'a';
				clean[cleanPos++] = '̇';
				clean[cleanPos] = '̄';
				return 3;
			// Chars in the caller's range without an entry are copied as they are and take one
			// slot.
			default:
				clean[cleanPos] = (char)c;
				return 1;
			}
		}

		/// <summary>
		/// Decodes the code whose opening '|' is at pos, reading at most three more chars. It
		/// stores the char, the index of the closing bar and a diacritic flag in result. Two shapes
		/// are recognised: one char then a bar, as in "| |", and two chars then a bar, as in
		/// "|ae|". When the text does not match a known code, pos is restored and the result is a
		/// plain '|' at the original index.
		/// </summary>
		private static void eatVerticalBars(char[] cattleCall, int pos, int dirtyLen, VerticalBarResult result)
		{
			bool diacritic = false;
			// The default result is a literal bar with pos unchanged.
			int bar = 124;
			// This check guarantees that the next two chars exist; the two-char form is checked
			// separately with pos + 3.
			if (pos + 2 < dirtyLen)
			{
				int c = cattleCall[pos + 1] & 0xff;
				// Two bars in a row ("||") are not a code, so the first bar is returned as a
				// literal.
				if (c != 124)
				{
					int d = cattleCall[pos + 2] & 0xff;
					if (d == 124)
					{
						// pos is advanced to the closing bar in advance and moved back in the
						// default case when c is not one of the one-char codes.
						pos += 2;
						switch (c)
						{
						// A space between bars yields char 160, the inverse of toBars mapping 160
						// to "| |". Each of the other one-char codes yields the same char as the
						// code.
						case 32:
							bar = 160;
							break;
						case 36:
							bar = 36;
							break;
						case 94:
							bar = 94;
							break;
						case 95:
							bar = 95;
							break;
						case 96:
							bar = 96;
							break;
						case 126:
							bar = 126;
							break;
						default:
							pos -= 2;
							break;
						}
					}
					else if (pos + 3 < dirtyLen)
					{
						int e = cattleCall[pos + 3] & 0xff;
						if (e == 124)
						{
							// The same advance to the closing bar for two-char codes; every
							// unmatched pair undoes it with pos -= 3.
							pos += 3;
							switch (c)
							{
							case 65:
								switch (d)
								{
								case 69: bar = 198; break;
								default: pos -= 3; break;
								}
								break;
							case 68:
								switch (d)
								{
								case 67: bar = 272; break;
								default: pos -= 3; break;
								}
								break;
							case 69:
								switch (d)
								{
								case 84: bar = 208; break;
								default: pos -= 3; break;
								}
								break;
							case 72:
								switch (d)
								{
								case 79: bar = 416; break;
								case 85: bar = 431; break;
								default: pos -= 3; break;
								}
								break;
							case 73:
								switch (d)
								{
								case 84: bar = 222; break;
								default: pos -= 3; break;
								}
								break;
							case 79:
								switch (d)
								{
								case 69: bar = 338; break;
								default: pos -= 3; break;
								}
								break;
							case 80:
								switch (d)
								{
								case 76: bar = 321; break;
								default: pos -= 3; break;
								}
								break;
							case 83:
								switch (d)
								{
								case 79: bar = 216; break;
								default: pos -= 3; break;
								}
								break;
							case 97:
								switch (d)
								{
								// diacritic marks the codes whose char fromBars must hold until
								// the next base char.
								case 99: bar = 769; diacritic = true; break;
								case 101: bar = 230; break;
								case 108: bar = 702; break;
								case 121: bar = 699; break;
								default: pos -= 3; break;
								}
								break;
							case 98:
								switch (d)
								{
								// 'b','a' gives back 124, the code that toBars emits for a bar
								// when encodeBars is true.
								case 97: bar = 124; break;
								case 112: bar = 174; break;
								case 114: bar = 774; diacritic = true; break;
								case 40: bar = 8333; break;
								case 41: bar = 8334; break;
								case 43: bar = 8330; break;
								case 45: bar = 8331; break;
								case 48: bar = 8320; break;
								case 49: bar = 8321; break;
								case 50: bar = 8322; break;
								case 51: bar = 8323; break;
								case 52: bar = 8324; break;
								case 53: bar = 8325; break;
								case 54: bar = 8326; break;
								case 55: bar = 8327; break;
								case 56: bar = 8328; break;
								case 57: bar = 8329; break;
								default: pos -= 3; break;
								}
								break;
							case 99:
								switch (d)
								{
								case 97: bar = 778; diacritic = true; break;
								case 98: bar = 805; diacritic = true; break;
								case 99: bar = 787; diacritic = true; break;
								case 101: bar = 807; diacritic = true; break;
								case 102: bar = 770; diacritic = true; break;
								case 111: bar = 789; diacritic = true; break;
								case 115: bar = 169; break;
								case 117: bar = 784; diacritic = true; break;
								default: pos -= 3; break;
								}
								break;
							case 100:
								switch (d)
								{
								case 97: bar = 779; diacritic = true; break;
								case 98: bar = 803; diacritic = true; break;
								case 99: bar = 273; break;
								case 100: bar = 804; diacritic = true; break;
								case 109: bar = 183; break;
								case 115: bar = 176; break;
								default: pos -= 3; break;
								}
								break;
							case 101:
								switch (d)
								{
								case 116: bar = 240; break;
								default: pos -= 3; break;
								}
								break;
							case 103:
								switch (d)
								{
								case 97: bar = 945; break;
								case 98: bar = 946; break;
								case 99: bar = 947; break;
								case 114: bar = 768; diacritic = true; break;
								default: pos -= 3; break;
								}
								break;
							case 104:
								switch (d)
								{
								case 97: bar = 780; diacritic = true; break;
								case 108: bar = 806; diacritic = true; break;
								case 111: bar = 417; break;
								case 114: bar = 808; diacritic = true; break;
								case 117: bar = 432; break;
								default: pos -= 3; break;
								}
								break;
							case 105:
								switch (d)
								{
								case 101: bar = 161; break;
								case 113: bar = 191; break;
								case 116: bar = 254; break;
								default: pos -= 3; break;
								}
								break;
							case 108:
								switch (d)
								{
								case 108: bar = 65056; diacritic = true; break;
								case 114: bar = 65057; diacritic = true; break;
								default: pos -= 3; break;
								}
								break;
							case 109:
								switch (d)
								{
								case 97: bar = 772; diacritic = true; break;
								case 102: bar = 9837; break;
								case 115: bar = 9839; break;
								case 122: bar = 697; break;
								default: pos -= 3; break;
								}
								break;
							case 111:
								switch (d)
								{
								case 101: bar = 339; break;
								default: pos -= 3; break;
								}
								break;
							case 112:
								switch (d)
								{
								case 108: bar = 322; break;
								case 109: bar = 177; break;
								case 113: bar = 777; diacritic = true; break;
								case 115: bar = 163; break;
								case 40: bar = 8317; break;
								case 41: bar = 8318; break;
								case 43: bar = 8314; break;
								case 45: bar = 8315; break;
								case 48: bar = 8304; break;
								case 49: bar = 185; break;
								case 50: bar = 178; break;
								case 51: bar = 179; break;
								case 52: bar = 8308; break;
								case 53: bar = 8309; break;
								case 54: bar = 8310; break;
								case 55: bar = 8311; break;
								case 56: bar = 8312; break;
								case 57: bar = 8313; break;
								default: pos -= 3; break;
								}
								break;
							case 114:
								switch (d)
								{
								case 99: bar = 796; diacritic = true; break;
								case 115: bar = 8471; break;
								default: pos -= 3; break;
								}
								break;
							case 115:
								switch (d)
								{
								case 100: bar = 775; diacritic = true; break;
								case 108: bar = 8467; break;
								case 111: bar = 248; break;
								default: pos -= 3; break;
								}
								break;
							case 116:
								switch (d)
								{
								case 100: bar = 771; diacritic = true; break;
								case 105: bar = 305; break;
								case 108: bar = 65058; diacritic = true; break;
								case 114: bar = 65059; diacritic = true; break;
								case 122: bar = 698; break;
								default: pos -= 3; break;
								}
								break;
							case 117:
								switch (d)
								{
								case 100: bar = 819; diacritic = true; break;
								case 109: bar = 776; diacritic = true; break;
								case 112: bar = 814; diacritic = true; break;
								case 115: bar = 818; diacritic = true; break;
								default: pos -= 3; break;
								}
								break;
							case 122:
								switch (d)
								{
								case 106: bar = 8205; break;
								case 110: bar = 8204; break;
								default: pos -= 3; break;
								}
								break;
							default:
								pos -= 3;
								break;
							}
						}
					}
				}
			}
			// Passes the char, the closing index and the flag to the result object, whose newChar,
			// byteOffset and isDiacritic fields fromBars reads.
			result.reset((char)bar, pos, diacritic);
		}

		/// <summary>
		/// Maps '0'..'9' to 0..9 and 'a'..'f' to 10..15. Every other char is computed as an
		/// uppercase letter would be, so 'F' gives 15, and no input is rejected ('G' gives 16).
		/// </summary>
		public static int hexDigit(char c)
		{
			int a = c;
			if (a >= 48 && a <= 57)
			{
				return a - 48;
			}
			if (a >= 97 && a <= 102)
			{
				return a - 97 + 10;
			}
			return a - 65 + 10;
		}

		/// <summary>
		/// Creates both converter pools with capacity 10 before any static method runs, so the
		/// objects that the get and free methods lock on are never null.
		/// </summary>
		static UTF8()
		{
			UTF8CharToByteConverterPool = new global::java.util.ArrayList(10);
			UTF8ByteToCharConverterPool = new global::java.util.ArrayList(10);
			CharsetDecoderPool = null;
			CharsetEncoderPool = null;
		}

		public UTF8()
		{
		}

		/// <summary>
		/// Null gives null, and an empty string gives "" rather than the null that the char-array
		/// overload returns for zero length. Any other string goes through that overload in full.
		/// </summary>
		public static string getUTFString(string data)
		{
			if (data == null)
			{
				return null;
			}
			if (global::java.lang.String.instancehelper_length(data) == 0)
			{
				return "";
			}
			char[] data_ = global::java.lang.String.instancehelper_toCharArray(data);
			return getUTFString(data_, 0, data_.Length);
		}

		/// <summary>
		/// Pops a pooled byte-to-char converter, or creates one when the pool is empty; returns
		/// null if the UTF8 encoding is unsupported. Pair each call with
		/// freeUTF8ByteToCharConverter.
		/// </summary>
		public static global::sun.io.ByteToCharConverter getUTF8ByteToCharConverter()
		{
			lock (UTF8ByteToCharConverterPool)
			{
				int i = UTF8ByteToCharConverterPool.size();
				if (i == 0)
				{
					try
					{
						return global::sun.io.ByteToCharConverter.getConverter("UTF8");
					}
					catch (global::java.io.UnsupportedEncodingException)
					{
						return null;
					}
				}
				return (global::sun.io.ByteToCharConverter)UTF8ByteToCharConverterPool.@remove(i - 1);
			}
		}

		/// <summary>
		/// Appends the converter to the byte-to-char pool under the same lock that get uses.
		/// </summary>
		public static void freeUTF8ByteToCharConverter(global::sun.io.ByteToCharConverter conv)
		{
			lock (UTF8ByteToCharConverterPool)
			{
				UTF8ByteToCharConverterPool.@add(conv);
			}
		}

		/// <summary>
		/// Encodes s to UTF-8 with a pooled converter, without the bar-code step that getUTFString
		/// applies, and returns a byte array of exact length. If the converter reports an unknown
		/// char, malformed input or a full buffer, it prints the stack trace and returns null.
		/// </summary>
		public static byte[] getUTF8Bytes(string s)
		{
			char[] data_ = global::java.lang.String.instancehelper_toCharArray(s);
			global::sun.io.CharToByteConverter conv = getUTF8CharToByteConverter();
			// Three bytes per char is the UTF-8 upper bound, as in getUTFString.
			byte[] stuey = new byte[data_.Length * 3];
			byte[] result_;
			try
			{
				// The returned count is the number of bytes written, and only that prefix is
				// copied out below.
				int butty = conv.convert(data_, 0, data_.Length, stuey, 0, data_.Length * 3);
				freeUTF8CharToByteConverter(conv);
				result_ = new byte[butty];
				global::java.lang.System.arraycopy(stuey, 0, result_, 0, butty);
			}
			catch (global::sun.io.UnknownCharacterException uce)
			{
				result_ = null;
				uce.printStackTrace();
			}
			catch (global::sun.io.MalformedInputException mie)
			{
				result_ = null;
				mie.printStackTrace();
			}
			catch (global::sun.io.ConversionBufferFullException cbfe)
			{
				result_ = null;
				cbfe.printStackTrace();
			}
			return result_;
		}

		/// <summary>
		/// encodeBars defaults to true, so literal bars become "|ba|" and survive a round trip
		/// through fromBars.
		/// </summary>
		public static string toBars(string s)
		{
			return toBars(s, true);
		}

		/// <summary>
		/// Single-char form that uses encodeBars true.
		/// </summary>
		internal static string toBars(char a)
		{
			int bla = a;
			return toBars((char)bla, true);
		}

		/// <summary>
		/// Null gives null. When fromBars signals no change by returning the same array, the
		/// original string instance is returned instead of a copy.
		/// </summary>
		public static string fromBars(string str)
		{
			if (str == null)
			{
				return null;
			}
			char[] array = global::java.lang.String.instancehelper_toCharArray(str);
			char[] result = fromBars(array);
			if (result == array)
			{
				return str;
			}
			return global::java.lang.String.newhelper(result);
		}

		/// <summary>
		/// "-c" followed by hex digits prints the UTF-8 bytes of that char through
		/// CharToByteUSM94.byteArrayToString. "-u" followed by hex byte pairs decodes them as UTF-8
		/// and prints each char with its hex code. Arguments not starting with '-', and a bare "-c"
		/// or "-u", are skipped. The process exits with 16 on a conversion exception and with 0
		/// when done.
		/// </summary>
		public static void main(string[] args)
		{
			byte[] arr_dotty = null;
			char[] char1 = new char[1];
			for (int i = 0; i < args.Length; i++)
			{
				if (global::java.lang.String.instancehelper_charAt(args[i], 0) != '-')
				{
					continue;
				}
				char c = global::java.lang.String.instancehelper_charAt(args[i], 1);
				if (c == 'c')
				{
					if (global::java.lang.String.instancehelper_length(args[i]) == 2)
					{
						continue;
					}
					int hexValue = 0;
					for (int j = 2; j < global::java.lang.String.instancehelper_length(args[i]); j++)
					{
						// Accumulates hex digits from left to right; the ushort cast keeps the low
						// 16 bits. For "-c41" the value goes 4, then 65, and digits before the
						// last four no longer affect the result.
						hexValue = (ushort)(hexValue * 16 + hexDigit(global::java.lang.String.instancehelper_charAt(args[i], j)));
					}
					char1[0] = (char)hexValue;
					string s = global::java.lang.String.newhelper(char1);
					try
					{
						arr_dotty = global::java.lang.String.instancehelper_getBytes(s, "UTF8");
					}
					catch (global::System.Exception re)
					{
						global::java.lang.Exception e = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(re, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
						if (e == null)
						{
							throw;
						}
						global::java.lang.Throwable.instancehelper_printStackTrace(e);
						global::java.lang.System.exit(16);
					}
					global::java.lang.System.@out.println(global::ORG.veltarix.LocalCharConverter.CharToByteUSM94.byteArrayToString(arr_dotty, 0, arr_dotty.Length));
				}
				else if (c == 'u')
				{
					if (global::java.lang.String.instancehelper_length(args[i]) == 2)
					{
						continue;
					}
					// Two hex digits make one byte: "-u4142" has four digits after the prefix,
					// giving the 2-byte array 0x41, 0x42.
					byte[] arr2 = new byte[(global::java.lang.String.instancehelper_length(args[i]) - 2) / 2];
					int j = 2;
					int k = 0;
					while (j < global::java.lang.String.instancehelper_length(args[i]))
					{
						// Prints the read and write indexes for each byte as it is parsed.
						global::java.lang.System.@out.println("j=" + j + ", k=" + k);
						arr2[k] = (byte)(hexDigit(global::java.lang.String.instancehelper_charAt(args[i], j)) * 16 + hexDigit(global::java.lang.String.instancehelper_charAt(args[i], j + 1)));
						j += 2;
						k++;
					}
					string text;
					try
					{
						text = global::java.lang.String.newhelper(arr2, "UTF8");
					}
					catch (global::System.Exception re)
					{
						global::java.lang.Exception e = global::IKVM.Runtime.ByteCodeHelper.MapException<global::java.lang.Exception>(re, global::IKVM.Runtime.ByteCodeHelper.MapFlags.None);
						if (e == null)
						{
							throw;
						}
						global::java.lang.Throwable.instancehelper_printStackTrace(e);
						global::java.lang.System.exit(16);
						continue;
					}
					for (j = 0; j < global::java.lang.String.instancehelper_length(text); j++)
					{
						char ch = global::java.lang.String.instancehelper_charAt(text, j);
						// Each char is printed followed by its code in hex inside parentheses.
						global::java.lang.System.@out.print(ch + "(" + global::java.lang.Integer.toHexString(ch) + ")");
					}
					global::java.lang.System.@out.println();
				}
			}
			global::java.lang.System.exit(0);
		}
	}
}
