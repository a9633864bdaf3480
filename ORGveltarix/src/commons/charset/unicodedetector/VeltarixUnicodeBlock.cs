/*
 * Sorts Unicode code points into named blocks and decides whether a code point counts as valid
 * within its block. Each constant of this Java-style enum stores an inclusive range and a
 * blacklist set. Its constructor builds the set from a spec string through its own
 * BlackListConverter and then checks the set against the range with its own BlackListValidator.
 * The static constructor creates every constant in one pass and then lists them in ordinal order
 * in allBlocks, which is the array behind values(). A caller finds the block with compareChar,
 * whose sign steers a search over ascending starts, and then asks isValid, which does not check
 * the range again.
 */
namespace org.veltarix.commons.charset.unicodedetector
{
	#pragma warning disable 1591
	#pragma warning disable 0169, 0219, 0414
	#region Java to C# type conversions
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Globalization;
	using global::System.IO;
	using global::System.Runtime.CompilerServices;
	using global::System.Text;
	using global::System.Threading;
	using global::IKVM.Attributes;
	using global::IKVM.Runtime;
	using JU = global::java.util;
	#endregion

	/// <summary>
	/// Java-style enum of Unicode blocks. Each constant holds an inclusive code point range [start,
	/// stop] and a set of code points within it that count as invalid. Constants are declared in
	/// ascending order of start, and every ordinal equals the constant's position in allBlocks and
	/// in __Enum.
	/// </summary>
	[Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Enum), Signature("Ljava/lang/Enum<Lorg/veltarix/commons/charset/unicodedetector/VeltarixUnicodeBlock;>;")]
	[Serializable]
	public sealed class VeltarixUnicodeBlock : global::java.lang.Enum
	{
		/// <summary>
		/// Every constant pairs an internal static field with a public read-only property. The
		/// static constructor fills the fields, so the properties return null only if read before
		/// that has run.
		/// </summary>
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _BASIC_LATIN;
		/// <summary>
		/// Returns the constant for 0x00..0x7F. It has ordinal 0 and is the only block whose start
		/// is 0, so code point 0 compares as 0 against it, as 1 against every later real block, and
		/// as -1 against UNKNOWN.
		/// </summary>
		public static VeltarixUnicodeBlock BASIC_LATIN
		{
			// HideFromJava marks this getter as hidden from the Java side, while the field above
			// carries the public static final enum modifiers. Every property below repeats this
			// pattern.
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._BASIC_LATIN;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _LATIN_1_SUPPLEMENT;
		public static VeltarixUnicodeBlock LATIN_1_SUPPLEMENT
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._LATIN_1_SUPPLEMENT;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _LATIN_EXTENDED_A;
		public static VeltarixUnicodeBlock LATIN_EXTENDED_A
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._LATIN_EXTENDED_A;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _LATIN_EXTENDED_B;
		public static VeltarixUnicodeBlock LATIN_EXTENDED_B
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._LATIN_EXTENDED_B;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _IPA_EXTENSIONS;
		public static VeltarixUnicodeBlock IPA_EXTENSIONS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._IPA_EXTENSIONS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _SPACING_MODIFIER_LETTERS;
		public static VeltarixUnicodeBlock SPACING_MODIFIER_LETTERS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._SPACING_MODIFIER_LETTERS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _COMBINING_DIACRITICAL_MARKS;
		public static VeltarixUnicodeBlock COMBINING_DIACRITICAL_MARKS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._COMBINING_DIACRITICAL_MARKS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _GREEK_AND_COPTIC;
		public static VeltarixUnicodeBlock GREEK_AND_COPTIC
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._GREEK_AND_COPTIC;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _CYRILLIC;
		public static VeltarixUnicodeBlock CYRILLIC
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._CYRILLIC;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _CYRILLIC_SUPPLEMENT;
		public static VeltarixUnicodeBlock CYRILLIC_SUPPLEMENT
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._CYRILLIC_SUPPLEMENT;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _ARMENIAN;
		public static VeltarixUnicodeBlock ARMENIAN
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._ARMENIAN;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _HEBREW;
		public static VeltarixUnicodeBlock HEBREW
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._HEBREW;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _ARABIC;
		public static VeltarixUnicodeBlock ARABIC
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._ARABIC;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _SYRIAC;
		public static VeltarixUnicodeBlock SYRIAC
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._SYRIAC;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _ARABIC_SUPPLEMENT;
		public static VeltarixUnicodeBlock ARABIC_SUPPLEMENT
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._ARABIC_SUPPLEMENT;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _THAANA;
		public static VeltarixUnicodeBlock THAANA
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._THAANA;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _NKO;
		public static VeltarixUnicodeBlock NKO
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._NKO;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _SAMARITAN;
		public static VeltarixUnicodeBlock SAMARITAN
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._SAMARITAN;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _MANDAIC;
		public static VeltarixUnicodeBlock MANDAIC
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._MANDAIC;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _SYRIAC_SUPPLEMENT;
		/// <summary>
		/// Returns the block for 0x860..0x86F, 16 code points, with ordinal 19. Read as hex, its
		/// spec "086b-086f" names the top five points, 0x86B..0x86F, up to and including stop.
		/// </summary>
		public static VeltarixUnicodeBlock SYRIAC_SUPPLEMENT
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._SYRIAC_SUPPLEMENT;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _ARABIC_EXTENDED_A;
		public static VeltarixUnicodeBlock ARABIC_EXTENDED_A
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._ARABIC_EXTENDED_A;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _DEVANAGARI;
		public static VeltarixUnicodeBlock DEVANAGARI
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._DEVANAGARI;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _BENGALI;
		public static VeltarixUnicodeBlock BENGALI
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._BENGALI;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _GURMUKHI;
		public static VeltarixUnicodeBlock GURMUKHI
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._GURMUKHI;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _GUJARATI;
		public static VeltarixUnicodeBlock GUJARATI
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._GUJARATI;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _ORIYA;
		public static VeltarixUnicodeBlock ORIYA
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._ORIYA;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _TAMIL;
		public static VeltarixUnicodeBlock TAMIL
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._TAMIL;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _TELUGU;
		public static VeltarixUnicodeBlock TELUGU
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._TELUGU;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _KANNADA;
		public static VeltarixUnicodeBlock KANNADA
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._KANNADA;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _MALAYALAM;
		public static VeltarixUnicodeBlock MALAYALAM
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._MALAYALAM;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _SINHALA;
		public static VeltarixUnicodeBlock SINHALA
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._SINHALA;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _THAI;
		public static VeltarixUnicodeBlock THAI
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._THAI;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _LAO;
		public static VeltarixUnicodeBlock LAO
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._LAO;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _TIBETAN;
		public static VeltarixUnicodeBlock TIBETAN
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._TIBETAN;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _MYANMAR;
		public static VeltarixUnicodeBlock MYANMAR
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._MYANMAR;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _GEORGIAN;
		public static VeltarixUnicodeBlock GEORGIAN
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._GEORGIAN;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _HANGUL_JAMO;
		public static VeltarixUnicodeBlock HANGUL_JAMO
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._HANGUL_JAMO;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _ETHIOPIC;
		public static VeltarixUnicodeBlock ETHIOPIC
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._ETHIOPIC;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _ETHIOPIC_SUPPLEMENT;
		public static VeltarixUnicodeBlock ETHIOPIC_SUPPLEMENT
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._ETHIOPIC_SUPPLEMENT;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _CHEROKEE;
		public static VeltarixUnicodeBlock CHEROKEE
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._CHEROKEE;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _UNIFIED_CANADIAN_ABORIGINAL_SYLLABICS;
		public static VeltarixUnicodeBlock UNIFIED_CANADIAN_ABORIGINAL_SYLLABICS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._UNIFIED_CANADIAN_ABORIGINAL_SYLLABICS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _OGHAM;
		public static VeltarixUnicodeBlock OGHAM
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._OGHAM;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _RUNIC;
		public static VeltarixUnicodeBlock RUNIC
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._RUNIC;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _TAGALOG;
		public static VeltarixUnicodeBlock TAGALOG
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._TAGALOG;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _HANUNOO;
		public static VeltarixUnicodeBlock HANUNOO
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._HANUNOO;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _BUHID;
		public static VeltarixUnicodeBlock BUHID
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._BUHID;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _TAGBANWA;
		public static VeltarixUnicodeBlock TAGBANWA
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._TAGBANWA;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _KHMER;
		public static VeltarixUnicodeBlock KHMER
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._KHMER;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _MONGOLIAN;
		public static VeltarixUnicodeBlock MONGOLIAN
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._MONGOLIAN;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _UNIFIED_CANADIAN_ABORIGINAL_SYLLABICS_EXTENDED;
		public static VeltarixUnicodeBlock UNIFIED_CANADIAN_ABORIGINAL_SYLLABICS_EXTENDED
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._UNIFIED_CANADIAN_ABORIGINAL_SYLLABICS_EXTENDED;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _LIMBU;
		public static VeltarixUnicodeBlock LIMBU
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._LIMBU;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _TAI_LE;
		public static VeltarixUnicodeBlock TAI_LE
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._TAI_LE;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _NEW_TAI_LUE;
		public static VeltarixUnicodeBlock NEW_TAI_LUE
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._NEW_TAI_LUE;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _KHMER_SYMBOLS;
		public static VeltarixUnicodeBlock KHMER_SYMBOLS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._KHMER_SYMBOLS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _BUGINESE;
		public static VeltarixUnicodeBlock BUGINESE
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._BUGINESE;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _TAI_THAM;
		public static VeltarixUnicodeBlock TAI_THAM
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._TAI_THAM;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _COMBINING_DIACRITICAL_MARKS_EXTENDED;
		public static VeltarixUnicodeBlock COMBINING_DIACRITICAL_MARKS_EXTENDED
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._COMBINING_DIACRITICAL_MARKS_EXTENDED;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _BALINESE;
		public static VeltarixUnicodeBlock BALINESE
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._BALINESE;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _SUNDANESE;
		public static VeltarixUnicodeBlock SUNDANESE
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._SUNDANESE;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _BATAK;
		public static VeltarixUnicodeBlock BATAK
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._BATAK;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _LEPCHA;
		public static VeltarixUnicodeBlock LEPCHA
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._LEPCHA;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _OL_CHIKI;
		public static VeltarixUnicodeBlock OL_CHIKI
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._OL_CHIKI;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _CYRILLIC_EXTENDED_C;
		public static VeltarixUnicodeBlock CYRILLIC_EXTENDED_C
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._CYRILLIC_EXTENDED_C;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _SUNDANESE_SUPPLEMENT;
		public static VeltarixUnicodeBlock SUNDANESE_SUPPLEMENT
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._SUNDANESE_SUPPLEMENT;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _VEDIC_EXTENSIONS;
		public static VeltarixUnicodeBlock VEDIC_EXTENSIONS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._VEDIC_EXTENSIONS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _PHONETIC_EXTENSIONS;
		public static VeltarixUnicodeBlock PHONETIC_EXTENSIONS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._PHONETIC_EXTENSIONS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _PHONETIC_EXTENSIONS_SUPPLEMENT;
		public static VeltarixUnicodeBlock PHONETIC_EXTENSIONS_SUPPLEMENT
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._PHONETIC_EXTENSIONS_SUPPLEMENT;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _COMBINING_DIACRITICAL_MARKS_SUPPLEMENT;
		public static VeltarixUnicodeBlock COMBINING_DIACRITICAL_MARKS_SUPPLEMENT
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._COMBINING_DIACRITICAL_MARKS_SUPPLEMENT;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _LATIN_EXTENDED_ADDITIONAL;
		public static VeltarixUnicodeBlock LATIN_EXTENDED_ADDITIONAL
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._LATIN_EXTENDED_ADDITIONAL;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _GREEK_EXTENDED;
		public static VeltarixUnicodeBlock GREEK_EXTENDED
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._GREEK_EXTENDED;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _GENERAL_PUNCTUATION;
		public static VeltarixUnicodeBlock GENERAL_PUNCTUATION
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._GENERAL_PUNCTUATION;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _SUPERSCRIPTS_AND_SUBSCRIPTS;
		public static VeltarixUnicodeBlock SUPERSCRIPTS_AND_SUBSCRIPTS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._SUPERSCRIPTS_AND_SUBSCRIPTS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _CURRENCY_SYMBOLS;
		public static VeltarixUnicodeBlock CURRENCY_SYMBOLS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._CURRENCY_SYMBOLS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _COMBINING_DIACRITICAL_MARKS_FOR_SYMBOLS;
		public static VeltarixUnicodeBlock COMBINING_DIACRITICAL_MARKS_FOR_SYMBOLS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._COMBINING_DIACRITICAL_MARKS_FOR_SYMBOLS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _LETTERLIKE_SYMBOLS;
		public static VeltarixUnicodeBlock LETTERLIKE_SYMBOLS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._LETTERLIKE_SYMBOLS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _NUMBER_FORMS;
		public static VeltarixUnicodeBlock NUMBER_FORMS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._NUMBER_FORMS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _ARROWS;
		public static VeltarixUnicodeBlock ARROWS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._ARROWS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _MATHEMATICAL_OPERATORS;
		public static VeltarixUnicodeBlock MATHEMATICAL_OPERATORS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._MATHEMATICAL_OPERATORS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _MISCELLANEOUS_TECHNICAL;
		public static VeltarixUnicodeBlock MISCELLANEOUS_TECHNICAL
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._MISCELLANEOUS_TECHNICAL;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _CONTROL_PICTURES;
		public static VeltarixUnicodeBlock CONTROL_PICTURES
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._CONTROL_PICTURES;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _OPTICAL_CHARACTER_RECOGNITION;
		public static VeltarixUnicodeBlock OPTICAL_CHARACTER_RECOGNITION
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._OPTICAL_CHARACTER_RECOGNITION;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _ENCLOSED_ALPHANUMERICS;
		public static VeltarixUnicodeBlock ENCLOSED_ALPHANUMERICS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._ENCLOSED_ALPHANUMERICS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _BOX_DRAWING;
		public static VeltarixUnicodeBlock BOX_DRAWING
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._BOX_DRAWING;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _BLOCK_ELEMENTS;
		public static VeltarixUnicodeBlock BLOCK_ELEMENTS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._BLOCK_ELEMENTS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _GEOMETRIC_SHAPES;
		public static VeltarixUnicodeBlock GEOMETRIC_SHAPES
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._GEOMETRIC_SHAPES;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _MISCELLANEOUS_SYMBOLS;
		public static VeltarixUnicodeBlock MISCELLANEOUS_SYMBOLS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._MISCELLANEOUS_SYMBOLS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _DINGBATS;
		public static VeltarixUnicodeBlock DINGBATS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._DINGBATS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _MISCELLANEOUS_MATHEMATICAL_SYMBOLS_A;
		public static VeltarixUnicodeBlock MISCELLANEOUS_MATHEMATICAL_SYMBOLS_A
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._MISCELLANEOUS_MATHEMATICAL_SYMBOLS_A;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _SUPPLEMENTAL_ARROWS_A;
		public static VeltarixUnicodeBlock SUPPLEMENTAL_ARROWS_A
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._SUPPLEMENTAL_ARROWS_A;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _BRAILLE_PATTERNS;
		public static VeltarixUnicodeBlock BRAILLE_PATTERNS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._BRAILLE_PATTERNS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _SUPPLEMENTAL_ARROWS_B;
		public static VeltarixUnicodeBlock SUPPLEMENTAL_ARROWS_B
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._SUPPLEMENTAL_ARROWS_B;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _MISCELLANEOUS_MATHEMATICAL_SYMBOLS_B;
		public static VeltarixUnicodeBlock MISCELLANEOUS_MATHEMATICAL_SYMBOLS_B
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._MISCELLANEOUS_MATHEMATICAL_SYMBOLS_B;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _SUPPLEMENTAL_MATHEMATICAL_OPERATORS;
		public static VeltarixUnicodeBlock SUPPLEMENTAL_MATHEMATICAL_OPERATORS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._SUPPLEMENTAL_MATHEMATICAL_OPERATORS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _MISCELLANEOUS_SYMBOLS_AND_ARROWS;
		public static VeltarixUnicodeBlock MISCELLANEOUS_SYMBOLS_AND_ARROWS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._MISCELLANEOUS_SYMBOLS_AND_ARROWS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _GLAGOLITIC;
		public static VeltarixUnicodeBlock GLAGOLITIC
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._GLAGOLITIC;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _LATIN_EXTENDED_C;
		public static VeltarixUnicodeBlock LATIN_EXTENDED_C
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._LATIN_EXTENDED_C;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _COPTIC;
		public static VeltarixUnicodeBlock COPTIC
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._COPTIC;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _GEORGIAN_SUPPLEMENT;
		public static VeltarixUnicodeBlock GEORGIAN_SUPPLEMENT
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._GEORGIAN_SUPPLEMENT;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _TIFINAGH;
		public static VeltarixUnicodeBlock TIFINAGH
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._TIFINAGH;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _ETHIOPIC_EXTENDED;
		public static VeltarixUnicodeBlock ETHIOPIC_EXTENDED
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._ETHIOPIC_EXTENDED;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _CYRILLIC_EXTENDED_A;
		public static VeltarixUnicodeBlock CYRILLIC_EXTENDED_A
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._CYRILLIC_EXTENDED_A;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _SUPPLEMENTAL_PUNCTUATION;
		public static VeltarixUnicodeBlock SUPPLEMENTAL_PUNCTUATION
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._SUPPLEMENTAL_PUNCTUATION;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _CJK_RADICALS_SUPPLEMENT;
		public static VeltarixUnicodeBlock CJK_RADICALS_SUPPLEMENT
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._CJK_RADICALS_SUPPLEMENT;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _KANGXI_RADICALS;
		public static VeltarixUnicodeBlock KANGXI_RADICALS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._KANGXI_RADICALS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _IDEOGRAPHIC_DESCRIPTION_CHARACTERS;
		public static VeltarixUnicodeBlock IDEOGRAPHIC_DESCRIPTION_CHARACTERS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._IDEOGRAPHIC_DESCRIPTION_CHARACTERS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _CJK_SYMBOLS_AND_PUNCTUATION;
		public static VeltarixUnicodeBlock CJK_SYMBOLS_AND_PUNCTUATION
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._CJK_SYMBOLS_AND_PUNCTUATION;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _HIRAGANA;
		public static VeltarixUnicodeBlock HIRAGANA
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._HIRAGANA;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _KATAKANA;
		public static VeltarixUnicodeBlock KATAKANA
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._KATAKANA;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _BOPOMOFO;
		public static VeltarixUnicodeBlock BOPOMOFO
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._BOPOMOFO;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _HANGUL_COMPATIBILITY_JAMO;
		public static VeltarixUnicodeBlock HANGUL_COMPATIBILITY_JAMO
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._HANGUL_COMPATIBILITY_JAMO;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _KANBUN;
		public static VeltarixUnicodeBlock KANBUN
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._KANBUN;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _BOPOMOFO_EXTENDED;
		public static VeltarixUnicodeBlock BOPOMOFO_EXTENDED
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._BOPOMOFO_EXTENDED;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _CJK_STROKES;
		public static VeltarixUnicodeBlock CJK_STROKES
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._CJK_STROKES;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _KATAKANA_PHONETIC_EXTENSIONS;
		public static VeltarixUnicodeBlock KATAKANA_PHONETIC_EXTENSIONS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._KATAKANA_PHONETIC_EXTENSIONS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _ENCLOSED_CJK_LETTERS_AND_MONTHS;
		public static VeltarixUnicodeBlock ENCLOSED_CJK_LETTERS_AND_MONTHS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._ENCLOSED_CJK_LETTERS_AND_MONTHS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _CJK_COMPATIBILITY;
		public static VeltarixUnicodeBlock CJK_COMPATIBILITY
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._CJK_COMPATIBILITY;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _CJK_UNIFIED_IDEOGRAPHS_EXTENSION_A;
		public static VeltarixUnicodeBlock CJK_UNIFIED_IDEOGRAPHS_EXTENSION_A
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._CJK_UNIFIED_IDEOGRAPHS_EXTENSION_A;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _YIJING_HEXAGRAM_SYMBOLS;
		public static VeltarixUnicodeBlock YIJING_HEXAGRAM_SYMBOLS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._YIJING_HEXAGRAM_SYMBOLS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _CJK_UNIFIED_IDEOGRAPHS;
		public static VeltarixUnicodeBlock CJK_UNIFIED_IDEOGRAPHS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._CJK_UNIFIED_IDEOGRAPHS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _YI_SYLLABLES;
		public static VeltarixUnicodeBlock YI_SYLLABLES
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._YI_SYLLABLES;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _YI_RADICALS;
		public static VeltarixUnicodeBlock YI_RADICALS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._YI_RADICALS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _LISU;
		public static VeltarixUnicodeBlock LISU
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._LISU;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _VAI;
		public static VeltarixUnicodeBlock VAI
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._VAI;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _CYRILLIC_EXTENDED_B;
		public static VeltarixUnicodeBlock CYRILLIC_EXTENDED_B
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._CYRILLIC_EXTENDED_B;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _BAMUM;
		public static VeltarixUnicodeBlock BAMUM
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._BAMUM;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _MODIFIER_TONE_LETTERS;
		public static VeltarixUnicodeBlock MODIFIER_TONE_LETTERS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._MODIFIER_TONE_LETTERS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _LATIN_EXTENDED_D;
		public static VeltarixUnicodeBlock LATIN_EXTENDED_D
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._LATIN_EXTENDED_D;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _SYLOTI_NAGRI;
		public static VeltarixUnicodeBlock SYLOTI_NAGRI
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._SYLOTI_NAGRI;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _COMMON_INDIC_NUMBER_FORMS;
		public static VeltarixUnicodeBlock COMMON_INDIC_NUMBER_FORMS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._COMMON_INDIC_NUMBER_FORMS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _PHAGS_PA;
		public static VeltarixUnicodeBlock PHAGS_PA
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._PHAGS_PA;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _SAURASHTRA;
		public static VeltarixUnicodeBlock SAURASHTRA
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._SAURASHTRA;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _DEVANAGARI_EXTENDED;
		public static VeltarixUnicodeBlock DEVANAGARI_EXTENDED
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._DEVANAGARI_EXTENDED;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _KAYAH_LI;
		public static VeltarixUnicodeBlock KAYAH_LI
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._KAYAH_LI;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _REJANG;
		public static VeltarixUnicodeBlock REJANG
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._REJANG;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _HANGUL_JAMO_EXTENDED_A;
		public static VeltarixUnicodeBlock HANGUL_JAMO_EXTENDED_A
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._HANGUL_JAMO_EXTENDED_A;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _JAVANESE;
		public static VeltarixUnicodeBlock JAVANESE
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._JAVANESE;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _MYANMAR_EXTENDED_B;
		public static VeltarixUnicodeBlock MYANMAR_EXTENDED_B
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._MYANMAR_EXTENDED_B;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _CHAM;
		public static VeltarixUnicodeBlock CHAM
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._CHAM;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _MYANMAR_EXTENDED_A;
		public static VeltarixUnicodeBlock MYANMAR_EXTENDED_A
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._MYANMAR_EXTENDED_A;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _TAI_VIET;
		public static VeltarixUnicodeBlock TAI_VIET
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._TAI_VIET;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _MEETEI_MAYEK_EXTENSIONS;
		public static VeltarixUnicodeBlock MEETEI_MAYEK_EXTENSIONS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._MEETEI_MAYEK_EXTENSIONS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _ETHIOPIC_EXTENDED_A;
		public static VeltarixUnicodeBlock ETHIOPIC_EXTENDED_A
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._ETHIOPIC_EXTENDED_A;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _LATIN_EXTENDED_E;
		public static VeltarixUnicodeBlock LATIN_EXTENDED_E
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._LATIN_EXTENDED_E;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _CHEROKEE_SUPPLEMENT;
		public static VeltarixUnicodeBlock CHEROKEE_SUPPLEMENT
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._CHEROKEE_SUPPLEMENT;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _MEETEI_MAYEK;
		public static VeltarixUnicodeBlock MEETEI_MAYEK
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._MEETEI_MAYEK;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _HANGUL_SYLLABLES;
		public static VeltarixUnicodeBlock HANGUL_SYLLABLES
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._HANGUL_SYLLABLES;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _HANGUL_JAMO_EXTENDED_B;
		/// <summary>
		/// Returns the block for 0xD7B0..0xD7FF, 80 code points, with ordinal 146. It starts one
		/// past HANGUL_SYLLABLES, which ends at 0xD7AF. Read as hex, its spec names 8 points in two
		/// runs of four, and the second run ends at stop.
		/// </summary>
		public static VeltarixUnicodeBlock HANGUL_JAMO_EXTENDED_B
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._HANGUL_JAMO_EXTENDED_B;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _PRIVATE_USE_AREA;
		/// <summary>
		/// Returns the block for 0xE000..0xF8FF, 6400 code points, with ordinal 147. It is the
		/// first block after the 55296..57343 gap.
		/// </summary>
		public static VeltarixUnicodeBlock PRIVATE_USE_AREA
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._PRIVATE_USE_AREA;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _CJK_COMPATIBILITY_IDEOGRAPHS;
		public static VeltarixUnicodeBlock CJK_COMPATIBILITY_IDEOGRAPHS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._CJK_COMPATIBILITY_IDEOGRAPHS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _LATIN_LIGATURES;
		public static VeltarixUnicodeBlock LATIN_LIGATURES
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._LATIN_LIGATURES;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _ARMENIAN_LIGATURES;
		public static VeltarixUnicodeBlock ARMENIAN_LIGATURES
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._ARMENIAN_LIGATURES;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _HEBREW_PRESENTATION_FORMS;
		public static VeltarixUnicodeBlock HEBREW_PRESENTATION_FORMS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._HEBREW_PRESENTATION_FORMS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _ARABIC_PRESENTATION_FORMS_A;
		public static VeltarixUnicodeBlock ARABIC_PRESENTATION_FORMS_A
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._ARABIC_PRESENTATION_FORMS_A;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _VARIATION_SELECTORS;
		public static VeltarixUnicodeBlock VARIATION_SELECTORS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._VARIATION_SELECTORS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _VERTICAL_FORMS;
		public static VeltarixUnicodeBlock VERTICAL_FORMS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._VERTICAL_FORMS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _COMBINING_HALF_MARKS;
		public static VeltarixUnicodeBlock COMBINING_HALF_MARKS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._COMBINING_HALF_MARKS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _CJK_COMPATIBILITY_FORMS;
		public static VeltarixUnicodeBlock CJK_COMPATIBILITY_FORMS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._CJK_COMPATIBILITY_FORMS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _SMALL_FORM_VARIANTS;
		public static VeltarixUnicodeBlock SMALL_FORM_VARIANTS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._SMALL_FORM_VARIANTS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _ARABIC_PRESENTATION_FORMS_B;
		public static VeltarixUnicodeBlock ARABIC_PRESENTATION_FORMS_B
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._ARABIC_PRESENTATION_FORMS_B;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _HALFWIDTH_AND_FULLWIDTH_FORMS;
		public static VeltarixUnicodeBlock HALFWIDTH_AND_FULLWIDTH_FORMS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._HALFWIDTH_AND_FULLWIDTH_FORMS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _SPECIALS;
		public static VeltarixUnicodeBlock SPECIALS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._SPECIALS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _LINEAR_B_SYLLABARY;
		/// <summary>
		/// Returns the block for 0x10000..0x1007F, 128 code points, with ordinal 161. It is the
		/// first block whose start does not fit in 16 bits. Read as hex, its spec names 40 points,
		/// 34 of them in the run 0x1005E..0x1007F that reaches stop.
		/// </summary>
		public static VeltarixUnicodeBlock LINEAR_B_SYLLABARY
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._LINEAR_B_SYLLABARY;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _LINEAR_B_IDEOGRAMS;
		public static VeltarixUnicodeBlock LINEAR_B_IDEOGRAMS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._LINEAR_B_IDEOGRAMS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _AEGEAN_NUMBERS;
		public static VeltarixUnicodeBlock AEGEAN_NUMBERS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._AEGEAN_NUMBERS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _ANCIENT_GREEK_NUMBERS;
		public static VeltarixUnicodeBlock ANCIENT_GREEK_NUMBERS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._ANCIENT_GREEK_NUMBERS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _ANCIENT_SYMBOLS;
		public static VeltarixUnicodeBlock ANCIENT_SYMBOLS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._ANCIENT_SYMBOLS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _PHAISTOS_DISC;
		public static VeltarixUnicodeBlock PHAISTOS_DISC
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._PHAISTOS_DISC;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _LYCIAN;
		public static VeltarixUnicodeBlock LYCIAN
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._LYCIAN;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _CARIAN;
		public static VeltarixUnicodeBlock CARIAN
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._CARIAN;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _COPTIC_EPACT_NUMBERS;
		public static VeltarixUnicodeBlock COPTIC_EPACT_NUMBERS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._COPTIC_EPACT_NUMBERS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _OLD_ITALIC;
		public static VeltarixUnicodeBlock OLD_ITALIC
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._OLD_ITALIC;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _GOTHIC;
		public static VeltarixUnicodeBlock GOTHIC
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._GOTHIC;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _OLD_PERMIC;
		public static VeltarixUnicodeBlock OLD_PERMIC
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._OLD_PERMIC;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _UGARITIC;
		public static VeltarixUnicodeBlock UGARITIC
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._UGARITIC;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _OLD_PERSIAN;
		public static VeltarixUnicodeBlock OLD_PERSIAN
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._OLD_PERSIAN;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _DESERET;
		public static VeltarixUnicodeBlock DESERET
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._DESERET;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _SHAVIAN;
		public static VeltarixUnicodeBlock SHAVIAN
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._SHAVIAN;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _OSMANYA;
		public static VeltarixUnicodeBlock OSMANYA
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._OSMANYA;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _OSAGE;
		public static VeltarixUnicodeBlock OSAGE
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._OSAGE;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _ELBASAN;
		public static VeltarixUnicodeBlock ELBASAN
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._ELBASAN;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _CAUCASIAN_ALBANIAN;
		public static VeltarixUnicodeBlock CAUCASIAN_ALBANIAN
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._CAUCASIAN_ALBANIAN;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _LINEAR_A;
		public static VeltarixUnicodeBlock LINEAR_A
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._LINEAR_A;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _CYPRIOT_SYLLABARY;
		public static VeltarixUnicodeBlock CYPRIOT_SYLLABARY
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._CYPRIOT_SYLLABARY;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _IMPERIAL_ARAMAIC;
		public static VeltarixUnicodeBlock IMPERIAL_ARAMAIC
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._IMPERIAL_ARAMAIC;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _PALMYRENE;
		public static VeltarixUnicodeBlock PALMYRENE
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._PALMYRENE;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _NABATAEAN;
		public static VeltarixUnicodeBlock NABATAEAN
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._NABATAEAN;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _HATRAN;
		public static VeltarixUnicodeBlock HATRAN
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._HATRAN;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _PHOENICIAN;
		public static VeltarixUnicodeBlock PHOENICIAN
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._PHOENICIAN;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _LYDIAN;
		public static VeltarixUnicodeBlock LYDIAN
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._LYDIAN;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _MEROITIC_HIEROGLYPHS;
		public static VeltarixUnicodeBlock MEROITIC_HIEROGLYPHS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._MEROITIC_HIEROGLYPHS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _MEROITIC_CURSIVE;
		public static VeltarixUnicodeBlock MEROITIC_CURSIVE
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._MEROITIC_CURSIVE;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _KHAROSHTHI;
		public static VeltarixUnicodeBlock KHAROSHTHI
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._KHAROSHTHI;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _OLD_SOUTH_ARABIAN;
		public static VeltarixUnicodeBlock OLD_SOUTH_ARABIAN
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._OLD_SOUTH_ARABIAN;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _OLD_NORTH_ARABIAN;
		public static VeltarixUnicodeBlock OLD_NORTH_ARABIAN
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._OLD_NORTH_ARABIAN;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _MANICHAEAN;
		public static VeltarixUnicodeBlock MANICHAEAN
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._MANICHAEAN;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _AVESTAN;
		public static VeltarixUnicodeBlock AVESTAN
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._AVESTAN;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _INSCRIPTIONAL_PARTHIAN;
		public static VeltarixUnicodeBlock INSCRIPTIONAL_PARTHIAN
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._INSCRIPTIONAL_PARTHIAN;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _INSCRIPTIONAL_PAHLAVI;
		public static VeltarixUnicodeBlock INSCRIPTIONAL_PAHLAVI
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._INSCRIPTIONAL_PAHLAVI;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _PSALTER_PAHLAVI;
		public static VeltarixUnicodeBlock PSALTER_PAHLAVI
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._PSALTER_PAHLAVI;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _OLD_TURKIC;
		public static VeltarixUnicodeBlock OLD_TURKIC
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._OLD_TURKIC;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _OLD_HUNGARIAN;
		public static VeltarixUnicodeBlock OLD_HUNGARIAN
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._OLD_HUNGARIAN;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _RUMI_NUMERAL_SYMBOLS;
		public static VeltarixUnicodeBlock RUMI_NUMERAL_SYMBOLS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._RUMI_NUMERAL_SYMBOLS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _BRAHMI;
		public static VeltarixUnicodeBlock BRAHMI
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._BRAHMI;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _KAITHI;
		public static VeltarixUnicodeBlock KAITHI
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._KAITHI;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _SORA_SOMPENG;
		public static VeltarixUnicodeBlock SORA_SOMPENG
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._SORA_SOMPENG;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _CHAKMA;
		public static VeltarixUnicodeBlock CHAKMA
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._CHAKMA;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _MAHAJANI;
		public static VeltarixUnicodeBlock MAHAJANI
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._MAHAJANI;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _SHARADA;
		public static VeltarixUnicodeBlock SHARADA
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._SHARADA;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _SINHALA_ARCHAIC_NUMBERS;
		public static VeltarixUnicodeBlock SINHALA_ARCHAIC_NUMBERS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._SINHALA_ARCHAIC_NUMBERS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _KHOJKI;
		public static VeltarixUnicodeBlock KHOJKI
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._KHOJKI;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _MULTANI;
		public static VeltarixUnicodeBlock MULTANI
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._MULTANI;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _KHUDAWADI;
		public static VeltarixUnicodeBlock KHUDAWADI
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._KHUDAWADI;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _GRANTHA;
		public static VeltarixUnicodeBlock GRANTHA
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._GRANTHA;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _NEWA;
		public static VeltarixUnicodeBlock NEWA
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._NEWA;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _TIRHUTA;
		public static VeltarixUnicodeBlock TIRHUTA
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._TIRHUTA;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _SIDDHAM;
		public static VeltarixUnicodeBlock SIDDHAM
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._SIDDHAM;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _MODI;
		public static VeltarixUnicodeBlock MODI
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._MODI;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _MONGOLIAN_SUPPLEMENT;
		public static VeltarixUnicodeBlock MONGOLIAN_SUPPLEMENT
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._MONGOLIAN_SUPPLEMENT;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _TAKRI;
		public static VeltarixUnicodeBlock TAKRI
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._TAKRI;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _AHOM;
		public static VeltarixUnicodeBlock AHOM
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._AHOM;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _WARANG_CITI;
		public static VeltarixUnicodeBlock WARANG_CITI
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._WARANG_CITI;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _ZANABAZAR_SQUARE;
		public static VeltarixUnicodeBlock ZANABAZAR_SQUARE
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._ZANABAZAR_SQUARE;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _SOYOMBO;
		public static VeltarixUnicodeBlock SOYOMBO
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._SOYOMBO;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _PAU_CIN_HAU;
		public static VeltarixUnicodeBlock PAU_CIN_HAU
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._PAU_CIN_HAU;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _BHAIKSUKI;
		public static VeltarixUnicodeBlock BHAIKSUKI
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._BHAIKSUKI;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _MARCHEN;
		public static VeltarixUnicodeBlock MARCHEN
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._MARCHEN;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _MASARAM_GONDI;
		public static VeltarixUnicodeBlock MASARAM_GONDI
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._MASARAM_GONDI;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _CUNEIFORM;
		public static VeltarixUnicodeBlock CUNEIFORM
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._CUNEIFORM;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _CUNEIFORM_NUMBERS_AND_PUNCTUATION;
		public static VeltarixUnicodeBlock CUNEIFORM_NUMBERS_AND_PUNCTUATION
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._CUNEIFORM_NUMBERS_AND_PUNCTUATION;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _EARLY_DYNASTIC_CUNEIFORM;
		public static VeltarixUnicodeBlock EARLY_DYNASTIC_CUNEIFORM
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._EARLY_DYNASTIC_CUNEIFORM;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _EGYPTIAN_HIEROGLYPHS;
		public static VeltarixUnicodeBlock EGYPTIAN_HIEROGLYPHS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._EGYPTIAN_HIEROGLYPHS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _ANATOLIAN_HIEROGLYPHS;
		public static VeltarixUnicodeBlock ANATOLIAN_HIEROGLYPHS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._ANATOLIAN_HIEROGLYPHS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _BAMUM_SUPPLEMENT;
		public static VeltarixUnicodeBlock BAMUM_SUPPLEMENT
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._BAMUM_SUPPLEMENT;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _MRO;
		public static VeltarixUnicodeBlock MRO
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._MRO;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _BASSA_VAH;
		public static VeltarixUnicodeBlock BASSA_VAH
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._BASSA_VAH;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _PAHAWH_HMONG;
		public static VeltarixUnicodeBlock PAHAWH_HMONG
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._PAHAWH_HMONG;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _MIAO;
		public static VeltarixUnicodeBlock MIAO
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._MIAO;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _IDEOGRAPHIC_SYMBOLS_AND_PUNCTUATION;
		public static VeltarixUnicodeBlock IDEOGRAPHIC_SYMBOLS_AND_PUNCTUATION
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._IDEOGRAPHIC_SYMBOLS_AND_PUNCTUATION;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _TANGUT;
		public static VeltarixUnicodeBlock TANGUT
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._TANGUT;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _TANGUT_COMPONENTS;
		public static VeltarixUnicodeBlock TANGUT_COMPONENTS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._TANGUT_COMPONENTS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _KANA_SUPPLEMENT;
		public static VeltarixUnicodeBlock KANA_SUPPLEMENT
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._KANA_SUPPLEMENT;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _KANA_EXTENDED_A;
		public static VeltarixUnicodeBlock KANA_EXTENDED_A
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._KANA_EXTENDED_A;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _NUSHU;
		public static VeltarixUnicodeBlock NUSHU
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._NUSHU;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _DUPLOYAN;
		public static VeltarixUnicodeBlock DUPLOYAN
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._DUPLOYAN;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _SHORTHAND_FORMAT_CONTROLS;
		public static VeltarixUnicodeBlock SHORTHAND_FORMAT_CONTROLS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._SHORTHAND_FORMAT_CONTROLS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _BYZANTINE_MUSICAL_SYMBOLS;
		public static VeltarixUnicodeBlock BYZANTINE_MUSICAL_SYMBOLS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._BYZANTINE_MUSICAL_SYMBOLS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _MUSICAL_SYMBOLS;
		public static VeltarixUnicodeBlock MUSICAL_SYMBOLS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._MUSICAL_SYMBOLS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _ANCIENT_GREEK_MUSICAL_NOTATION;
		public static VeltarixUnicodeBlock ANCIENT_GREEK_MUSICAL_NOTATION
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._ANCIENT_GREEK_MUSICAL_NOTATION;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _TAI_XUAN_JING_SYMBOLS;
		public static VeltarixUnicodeBlock TAI_XUAN_JING_SYMBOLS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._TAI_XUAN_JING_SYMBOLS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _COUNTING_ROD_NUMERALS;
		public static VeltarixUnicodeBlock COUNTING_ROD_NUMERALS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._COUNTING_ROD_NUMERALS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _MATHEMATICAL_ALPHANUMERIC_SYMBOLS;
		public static VeltarixUnicodeBlock MATHEMATICAL_ALPHANUMERIC_SYMBOLS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._MATHEMATICAL_ALPHANUMERIC_SYMBOLS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _SUTTON_SIGNWRITING;
		public static VeltarixUnicodeBlock SUTTON_SIGNWRITING
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._SUTTON_SIGNWRITING;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _GLAGOLITIC_SUPPLEMENT;
		public static VeltarixUnicodeBlock GLAGOLITIC_SUPPLEMENT
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._GLAGOLITIC_SUPPLEMENT;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _MENDE_KIKAKUI;
		public static VeltarixUnicodeBlock MENDE_KIKAKUI
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._MENDE_KIKAKUI;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _ADLAM;
		public static VeltarixUnicodeBlock ADLAM
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._ADLAM;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _ARABIC_MATHEMATICAL_ALPHABETIC_SYMBOLS;
		public static VeltarixUnicodeBlock ARABIC_MATHEMATICAL_ALPHABETIC_SYMBOLS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._ARABIC_MATHEMATICAL_ALPHABETIC_SYMBOLS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _MAHJONG_TILES;
		public static VeltarixUnicodeBlock MAHJONG_TILES
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._MAHJONG_TILES;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _DOMINO_TILES;
		public static VeltarixUnicodeBlock DOMINO_TILES
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._DOMINO_TILES;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _PLAYING_CARDS;
		public static VeltarixUnicodeBlock PLAYING_CARDS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._PLAYING_CARDS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _ENCLOSED_ALPHANUMERIC_SUPPLEMENT;
		public static VeltarixUnicodeBlock ENCLOSED_ALPHANUMERIC_SUPPLEMENT
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._ENCLOSED_ALPHANUMERIC_SUPPLEMENT;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _ENCLOSED_IDEOGRAPHIC_SUPPLEMENT;
		public static VeltarixUnicodeBlock ENCLOSED_IDEOGRAPHIC_SUPPLEMENT
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._ENCLOSED_IDEOGRAPHIC_SUPPLEMENT;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _MISCELLANEOUS_SYMBOLS_AND_PICTOGRAPHS;
		public static VeltarixUnicodeBlock MISCELLANEOUS_SYMBOLS_AND_PICTOGRAPHS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._MISCELLANEOUS_SYMBOLS_AND_PICTOGRAPHS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _EMOTICONS;
		public static VeltarixUnicodeBlock EMOTICONS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._EMOTICONS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _ORNAMENTAL_DINGBATS;
		public static VeltarixUnicodeBlock ORNAMENTAL_DINGBATS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._ORNAMENTAL_DINGBATS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _TRANSPORT_AND_MAP_SYMBOLS;
		public static VeltarixUnicodeBlock TRANSPORT_AND_MAP_SYMBOLS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._TRANSPORT_AND_MAP_SYMBOLS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _ALCHEMICAL_SYMBOLS;
		public static VeltarixUnicodeBlock ALCHEMICAL_SYMBOLS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._ALCHEMICAL_SYMBOLS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _GEOMETRIC_SHAPES_EXTENDED;
		public static VeltarixUnicodeBlock GEOMETRIC_SHAPES_EXTENDED
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._GEOMETRIC_SHAPES_EXTENDED;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _SUPPLEMENTAL_ARROWS_C;
		public static VeltarixUnicodeBlock SUPPLEMENTAL_ARROWS_C
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._SUPPLEMENTAL_ARROWS_C;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _SUPPLEMENTAL_SYMBOLS_AND_PICTOGRAPHS;
		public static VeltarixUnicodeBlock SUPPLEMENTAL_SYMBOLS_AND_PICTOGRAPHS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._SUPPLEMENTAL_SYMBOLS_AND_PICTOGRAPHS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _CJK_UNIFIED_IDEOGRAPHS_EXTENSION_B;
		public static VeltarixUnicodeBlock CJK_UNIFIED_IDEOGRAPHS_EXTENSION_B
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._CJK_UNIFIED_IDEOGRAPHS_EXTENSION_B;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _CJK_UNIFIED_IDEOGRAPHS_EXTENSION_C;
		public static VeltarixUnicodeBlock CJK_UNIFIED_IDEOGRAPHS_EXTENSION_C
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._CJK_UNIFIED_IDEOGRAPHS_EXTENSION_C;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _CJK_UNIFIED_IDEOGRAPHS_EXTENSION_D;
		public static VeltarixUnicodeBlock CJK_UNIFIED_IDEOGRAPHS_EXTENSION_D
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._CJK_UNIFIED_IDEOGRAPHS_EXTENSION_D;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _CJK_UNIFIED_IDEOGRAPHS_EXTENSION_E;
		public static VeltarixUnicodeBlock CJK_UNIFIED_IDEOGRAPHS_EXTENSION_E
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._CJK_UNIFIED_IDEOGRAPHS_EXTENSION_E;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _CJK_UNIFIED_IDEOGRAPHS_EXTENSION_F;
		public static VeltarixUnicodeBlock CJK_UNIFIED_IDEOGRAPHS_EXTENSION_F
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._CJK_UNIFIED_IDEOGRAPHS_EXTENSION_F;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _CJK_COMPATIBILITY_IDEOGRAPHS_SUPPLEMENT;
		public static VeltarixUnicodeBlock CJK_COMPATIBILITY_IDEOGRAPHS_SUPPLEMENT
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._CJK_COMPATIBILITY_IDEOGRAPHS_SUPPLEMENT;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _TAGS;
		/// <summary>
		/// Returns the block for 0xE0000..0xE007F, 128 code points, with ordinal 275. Read as hex,
		/// its spec names 31 points: the start 0xE0000 and the run 0xE0002..0xE001F. That leaves
		/// 0xE0001 unlisted.
		/// </summary>
		public static VeltarixUnicodeBlock TAGS
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._TAGS;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _VARIATION_SELECTORS_SUPPLEMENT;
		public static VeltarixUnicodeBlock VARIATION_SELECTORS_SUPPLEMENT
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._VARIATION_SELECTORS_SUPPLEMENT;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _SUPPLEMENTARY_PRIVATE_USE_AREA_A;
		/// <summary>
		/// Returns the block for 0xF0000..0xFFFFF, 65536 code points, with ordinal 277. This is the
		/// widest range in the table. A gap of 65040 code points, 918000..983039, separates it from
		/// VARIATION_SELECTORS_SUPPLEMENT.
		/// </summary>
		public static VeltarixUnicodeBlock SUPPLEMENTARY_PRIVATE_USE_AREA_A
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._SUPPLEMENTARY_PRIVATE_USE_AREA_A;
			}
			
		}
		[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
		internal static VeltarixUnicodeBlock _UNKNOWN;
		/// <summary>
		/// Returns the sentinel with ordinal 278 and range -1..-1. A caller that ends up holding
		/// this constant gets false from every isValid call.
		/// </summary>
		public static VeltarixUnicodeBlock UNKNOWN
		{
			[Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final), HideFromJava]
			get
			{
				return VeltarixUnicodeBlock._UNKNOWN;
			}
			
		}
		/// <summary>
		/// Inclusive lower bound of the block, in decimal. UNKNOWN holds -1 here.
		/// </summary>
		private int start;
		/// <summary>
		/// Inclusive upper bound of the block. Ranges are written in decimal, while blacklist specs
		/// are in hex: HEBREW runs 1424..1535, which is 0x590..0x5FF, and its spec entry "0590" is
		/// its first code point.
		/// </summary>
		private int stop;
		/// <summary>
		/// Code points inside [start, stop] that isValid rejects. Entries are boxed
		/// java.lang.Integer values, so lookups must box the same way.
		/// </summary>
		[Signature("Ljava/util/Set<Ljava/lang/Integer;>;")]
		private JU.Set blackList;
		/// <summary>
		/// Every constant gets its own converter and validator. The constructor uses them before it
		/// stores the range, so they must exist first.
		/// </summary>
		private BlackListConverter blackListConverter;
		private BlackListValidator blackListValidator;
		/// <summary>
		/// Holds every constant in ordinal order, with UNKNOWN last. values() hands out copies of
		/// this array, so callers cannot reorder the shared one.
		/// </summary>
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Synthetic)]
		private static VeltarixUnicodeBlock[] allBlocks;
		
		/// <summary>
		/// Full constructor. It parses blackListSpec into a set, stores the range and the set, and
		/// then checks the set against the range. Because constants are built in the static
		/// constructor, any exception from convert or validate shows up as a failure to initialise
		/// the whole type.
		/// </summary>
		[LineNumberTable(new byte[] { 160, 221, 234, 37, 171, 235, 89, 105, 103, 104, 103, 138 }), MethodImpl(MethodImplOptions.NoInlining)]
		private VeltarixUnicodeBlock(global::System.String name, int ordinal, int start, int stop, global::System.String blackListSpec)
            : base(name, ordinal)
        {
			
			// These assignments must stay ahead of the convert and validate calls below, since
			// both calls go through these instances.
			this.blackListConverter = new BlackListConverter();
			this.blackListValidator = new BlackListValidator();
			// The spec is a comma-separated list of hex code points and dash-joined hex ranges.
			// For BASIC_LATIN, "0-1f,7f" covers 0x00..0x1F plus 0x7F, which is 33 code points
			// inside 0..127.
			JU.Set set = (JU.Set) this.convert(blackListSpec);
			// If convert throws, the constructor leaves before start, stop or blackList are
			// assigned.
			this.start = start;
			this.stop = stop;
			this.blackList = set;
			// The check runs after the fields are assigned and receives the same start, stop and
			// set. A validator that compares entries with the bounds therefore sees exactly what
			// isValid will later use.
			this.validate(set, start, stop);
			// GC.KeepAlive keeps this instance reachable up to this point. It changes no field.
			global::System.GC.KeepAlive(this);
		}
		
		/// <summary>
		/// For blocks with no invalid code points: it forwards an empty spec to the full
		/// constructor.
		/// </summary>
		[LineNumberTable(new byte[] { 160, 212, 112 }), MethodImpl(MethodImplOptions.NoInlining)]
		private VeltarixUnicodeBlock(global::System.String name, int ordinal, int start, int stop)
            : this(name, ordinal, start, stop, "")
        {
			// The chained constructor has already stored the range and the set, so this body only
			// repeats the KeepAlive call.
			global::System.GC.KeepAlive(this);
		}
		
		/// <summary>
		/// Used only by UNKNOWN. A range of -1..-1 means compareChar returns -1 for every code
		/// point of zero or more, so no real character ever falls inside it.
		/// </summary>
		[LineNumberTable(new byte[] { 160, 203, 111 }), MethodImpl(MethodImplOptions.NoInlining)]
		private VeltarixUnicodeBlock(global::System.String name, int ordinal)
            : this(name, ordinal, -1, -1, "")
        {
			// start and stop already hold -1 here, set by the chained constructors.
			global::System.GC.KeepAlive(this);
		}

        /// <summary>
        /// Delegates parsing to this constant's own converter. The returned set becomes the
        /// blackList.
        /// </summary>
        [Signature("(Ljava/lang/String;)Ljava/util/Set<Ljava/lang/Integer;>;"), LineNumberTable((ushort)387), MethodImpl(MethodImplOptions.NoInlining)]
		private JU.Set convert(global::System.String blackListSpec)
		{
			// blackListConverter is never null here, because the constructor assigns it before
			// calling convert.
			return blackListConverter.convert(blackListSpec);
		}
		
		/// <summary>
		/// Delegates the range check to this constant's own validator. It receives the parsed set
		/// and the same bounds that are stored on the constant.
		/// </summary>
		[Signature("(Ljava/util/Set<Ljava/lang/Integer;>;II)V"), LineNumberTable(new byte[] { 161, 21, 112 }), MethodImpl(MethodImplOptions.NoInlining)]
		private void validate(JU.Set blocked, int start, int stop)
		{
			// The bounds passed in are the constructor arguments, so they equal the stored start
			// and stop.
			blackListValidator.validate(blocked, start, stop);
		}
		
		/// <summary>
		/// Three-way test of a code point against this block. It returns 1 when the point lies
		/// below start, meaning the block is to the right, -1 when it lies above stop, and 0 when
		/// start &lt;= codePoint &lt;= stop. The sign reads as the block compared with the point,
		/// which is the direction a binary search over allBlocks by ascending start needs. For
		/// example, 200 against BASIC_LATIN (0..127) gives -1, so the search moves to later blocks.
		/// </summary>
		[Modifiers(Modifiers.Final)]
		internal int compareChar(int codePoint)
		{
			int result;
			// Both bounds are inclusive, so codePoint == start and codePoint == stop each fall
			// through to 0.
			if (codePoint < this.start)
			{
				// For example, 1423 against HEBREW (1424..1535) lands here. A point inside a gap
				// also gets 1 from the block after it: 2180 gives 1 against ARABIC_EXTENDED_A
				// (2208..2303) and -1 against SYRIAC_SUPPLEMENT (2144..2159), so no block returns
				// 0.
				result = 1;
			}
			else if (codePoint > this.stop)
			{
				// For example, 1536 against HEBREW lands here, one past its stop of 1535. For
				// UNKNOWN, every code point of zero or more lands here, because its stop is -1.
				result = -1;
			}
			else
			{
				// For HEBREW, both 1424 and 1535 reach this branch, as does every value between
				// them.
				result = 0;
			}
			return result;
		}
		
		/// <summary>
		/// Returns a fresh copy of allBlocks on each call. Callers may sort or change their copy
		/// without affecting the shared order or other callers.
		/// </summary>
		public static VeltarixUnicodeBlock[] values()
		{
			// Array.Clone makes a shallow copy. The new array is separate, but its elements are
			// the same shared constant instances, so it holds 279 references with UNKNOWN last.
			return (VeltarixUnicodeBlock[])VeltarixUnicodeBlock.allBlocks.Clone();
		}
		
		/// <summary>
		/// Looks a constant up by its exact name through the Java enum machinery, for example
		/// "BASIC_LATIN". The name is case-sensitive and matches the constant names, not the
		/// property names.
		/// </summary>
		[Modifiers(Modifiers.Public | Modifiers.Static)]
		public static VeltarixUnicodeBlock valueOf(global::System.String name)
		{
			// java.lang.Enum.valueOf throws IllegalArgumentException when no constant has this
			// name, and NullPointerException when name is null. ClassLiteral supplies the Java
			// class object that the lookup needs.
			return (VeltarixUnicodeBlock)global::java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<VeltarixUnicodeBlock>.Value, name);
		}

        /// <summary>
        /// Tests where other's start falls relative to this block, using compareChar. It returns 0
        /// when other begins inside this range, 1 when it begins before this block, and -1 when it
        /// begins after it. Only other's start is used, and its stop is ignored. UNKNOWN as other
        /// has start -1, which gives 1 against any block whose start is zero or more.
        /// </summary>
        [Modifiers(Modifiers.Final), LineNumberTable((ushort)355), MethodImpl(MethodImplOptions.NoInlining)]
		internal int compareBlock(VeltarixUnicodeBlock other)
		{
			// For example, HEBREW.compareBlock(ARABIC) tests 1536 against 1424..1535 and returns
			// -1. ARABIC.compareBlock(HEBREW) tests 1424 against 1536..1791 and returns 1. A block
			// compared with itself returns 0, and that includes UNKNOWN, since -1 lies inside
			// -1..-1.
			return this.compareChar(other.start);
		}
		
		/// <summary>
		/// A code point is valid for this block unless the block is UNKNOWN or the point is in its
		/// blackList. The method does not check that the point lies inside [start, stop], so the
		/// caller is expected to have found the block first, for example with compareChar.
		/// </summary>
		[LineNumberTable((ushort)383), Modifiers(Modifiers.Final), MethodImpl(MethodImplOptions.NoInlining)]
		internal bool isValid(int codePoint)
		{
			// UNKNOWN is rejected before the set is consulted, so every code point that maps to
			// UNKNOWN is invalid whatever its blacklist holds. A null blackList lets everything
			// through.
			return this != VeltarixUnicodeBlock._UNKNOWN && (this.blackList == null || !this.blackList.contains(global::java.lang.Integer.valueOf(codePoint)));
		}
		
		/// <summary>
		/// Builds every constant in ordinal order and then fills allBlocks. Adding a block means
		/// passing the next ordinal, keeping starts in ascending order, and inserting it at the
		/// same position in allBlocks and __Enum. Otherwise ordinal(), values() and any search that
		/// relies on sorted starts will disagree.
		/// </summary>
		static VeltarixUnicodeBlock()
		{
			// Start and stop are decimal here, while the spec is hex. 0..127 matches 0x00..0x7F,
			// the range that "0-1f,7f" is drawn from.
			VeltarixUnicodeBlock._BASIC_LATIN = new VeltarixUnicodeBlock("BASIC_LATIN", 0, 0, 127, "0-1f,7f");
			// 0x80..0xFF, 128 points, starting one past BASIC_LATIN. Read as hex, the spec names
			// 30 points in 0x80..0x9F: 24 in 0x80..0x97, 3 in 0x99..0x9B and 3 in 0x9D..0x9F. So
			// 0x98 and 0x9C in that stretch are not listed.
			VeltarixUnicodeBlock._LATIN_1_SUPPLEMENT = new VeltarixUnicodeBlock("LATIN_1_SUPPLEMENT", 1, 128, 255, "80-97,99-9b,9d-9f");
			// 0x100..0x17F, 128 points. There is no spec argument, so this goes through the
			// four-argument constructor.
			VeltarixUnicodeBlock._LATIN_EXTENDED_A = new VeltarixUnicodeBlock("LATIN_EXTENDED_A", 2, 256, 383);
			// 0x180..0x24F, 208 points, starting one past LATIN_EXTENDED_A's stop of 383. No spec
			// argument.
			VeltarixUnicodeBlock._LATIN_EXTENDED_B = new VeltarixUnicodeBlock("LATIN_EXTENDED_B", 3, 384, 591);
			// 0x250..0x2AF, 96 points, no spec argument. Code point 600 lands here: it is above
			// 591 and at most 687, so compareChar gives 0.
			VeltarixUnicodeBlock._IPA_EXTENSIONS = new VeltarixUnicodeBlock("IPA_EXTENSIONS", 4, 592, 687);
			// 0x2B0..0x2FF, 80 points, no spec argument.
			VeltarixUnicodeBlock._SPACING_MODIFIER_LETTERS = new VeltarixUnicodeBlock("SPACING_MODIFIER_LETTERS", 5, 688, 767);
			// 0x300..0x36F, 112 points, no spec argument.
			VeltarixUnicodeBlock._COMBINING_DIACRITICAL_MARKS = new VeltarixUnicodeBlock("COMBINING_DIACRITICAL_MARKS", 6, 768, 879);
			// 0x370..0x3FF, 144 points. Read as hex, the spec names 9 points: the runs
			// 0x378..0x379 and 0x380..0x383, then 0x38B, 0x38D and 0x3A2.
			VeltarixUnicodeBlock._GREEK_AND_COPTIC = new VeltarixUnicodeBlock("GREEK_AND_COPTIC", 7, 880, 1023, "378-379,380-383,38b,38d,3a2");
			// 0x400..0x4FF, 256 points, no spec argument.
			VeltarixUnicodeBlock._CYRILLIC = new VeltarixUnicodeBlock("CYRILLIC", 8, 1024, 1279);
			// 0x500..0x52F, 48 points, no spec argument.
			VeltarixUnicodeBlock._CYRILLIC_SUPPLEMENT = new VeltarixUnicodeBlock("CYRILLIC_SUPPLEMENT", 9, 1280, 1327);
			// 0x530..0x58F, 96 points. Read as hex, the spec names 7 points, and its first entry,
			// 0x530, is the block's own start.
			VeltarixUnicodeBlock._ARMENIAN = new VeltarixUnicodeBlock("ARMENIAN", 10, 1328, 1423, "530,557-558,560,588,58b-58c");
			VeltarixUnicodeBlock._HEBREW = new VeltarixUnicodeBlock("HEBREW", 11, 1424, 1535, "0590,05c8-05cf,05eb-05ef,05f5-05ff");
			// 0x600..0x6FF, 256 points. Read as hex, the spec names one point, 0x61D, which is
			// 1565 in decimal and lies inside 1536..1791.
			VeltarixUnicodeBlock._ARABIC = new VeltarixUnicodeBlock("ARABIC", 12, 1536, 1791, "061d");
			// 0x700..0x74F, 80 points. Read as hex, the spec names 3 points: 0x70E and the pair
			// 0x74B..0x74C.
			VeltarixUnicodeBlock._SYRIAC = new VeltarixUnicodeBlock("SYRIAC", 13, 1792, 1871, "070e,074b-074c");
			// 0x750..0x77F, 48 points, no spec argument.
			VeltarixUnicodeBlock._ARABIC_SUPPLEMENT = new VeltarixUnicodeBlock("ARABIC_SUPPLEMENT", 14, 1872, 1919);
			// 0x780..0x7BF, 64 points. Read as hex, the spec run 0x7B2..0x7BF is 14 points and
			// ends at stop, 1983.
			VeltarixUnicodeBlock._THAANA = new VeltarixUnicodeBlock("THAANA", 15, 1920, 1983, "07b2-07bf");
			// 0x7C0..0x7FF, 64 points. Read as hex, the spec run 0x7FB..0x7FF is 5 points and ends
			// at stop, 2047.
			VeltarixUnicodeBlock._NKO = new VeltarixUnicodeBlock("NKO", 16, 1984, 2047, "07fb-07ff");
			// 0x800..0x83F, 64 points. Read as hex, the spec names 3 points, the last being 0x83F,
			// which equals stop, 2111.
			VeltarixUnicodeBlock._SAMARITAN = new VeltarixUnicodeBlock("SAMARITAN", 17, 2048, 2111, "082e-082f,083f");
			// 0x840..0x85F, 32 points. Read as hex, the spec names 0x85C, 0x85D and 0x85F and
			// skips 0x85E. The last of these is stop, 2143.
			VeltarixUnicodeBlock._MANDAIC = new VeltarixUnicodeBlock("MANDAIC", 18, 2112, 2143, "085c-085d,085f");
			// Ranges need not touch. SYRIAC_SUPPLEMENT ends at 2159 and ARABIC_EXTENDED_A starts
			// at 2208, so code points 2160..2207 fall inside no block.
			VeltarixUnicodeBlock._SYRIAC_SUPPLEMENT = new VeltarixUnicodeBlock("SYRIAC_SUPPLEMENT", 19, 2144, 2159, "086b-086f");
			// 0x8A0..0x8FF, 96 points. Read as hex, the spec names 23 points: 0x8B5 and the run
			// 0x8BE..0x8D3, which is 2238..2259 in decimal.
			VeltarixUnicodeBlock._ARABIC_EXTENDED_A = new VeltarixUnicodeBlock("ARABIC_EXTENDED_A", 20, 2208, 2303, "08b5,08be-08d3");
			// 0x900..0x97F, no spec argument. From this block through LAO, each block spans
			// exactly 128 points and starts one past the previous stop.
			VeltarixUnicodeBlock._DEVANAGARI = new VeltarixUnicodeBlock("DEVANAGARI", 21, 2304, 2431);
			// 0x980..0x9FF. Read as hex, the spec names 33 points. Its first entry is 0x984, so
			// 0x980..0x983 are not listed, and its last run, 0x9FE..0x9FF, ends at stop.
			VeltarixUnicodeBlock._BENGALI = new VeltarixUnicodeBlock("BENGALI", 22, 2432, 2559, "0984,098d-098e,0991-0992,09a9,09b1,09b3-09b5,09ba-09bb,09c5-09c6,09c9-09ca,09cf-09d6,09d8-09db,09de,09e4-09e5,09fe-09ff");
			// 0xA00..0xA7F. Read as hex, the spec names 49 points. It begins with the start
			// itself, 0xA00, and ends with the run 0xA76..0xA7F up to stop.
			VeltarixUnicodeBlock._GURMUKHI = new VeltarixUnicodeBlock("GURMUKHI", 23, 2560, 2687, "0a00,0a04,0a0b-0a0e,0a11-0a12,0a29,0a31,0a34,0a37,0a3a-0a3b,0a3d,0a43-0a46,0a49-0a4a,0a4e-0a50,0a52-0a58,0a5d,0a5f-0a65,0a76-0a7f");
			// 0xA80..0xAFF. Read as hex, the spec names 37 points and begins at the start, 0xA80.
			// Its last run, 0xAF2..0xAF8, stops 7 points short of stop, so 0xAF9..0xAFF are not
			// listed.
			VeltarixUnicodeBlock._GUJARATI = new VeltarixUnicodeBlock("GUJARATI", 24, 2688, 2815, "0a80,0a84,0a8e,0a92,0aa9,0ab1,0ab4,0aba-0abb,0ac6,0aca,0ace-0acf,0ad1-0adf,0ae4-0ae5,0af2-0af8");
			// 0xB00..0xB7F. Read as hex, the spec names 38 points, from the start 0xB00 through
			// the run 0xB78..0xB7F that reaches stop.
			VeltarixUnicodeBlock._ORIYA = new VeltarixUnicodeBlock("ORIYA", 25, 2816, 2943, "0b00,0b04,0b0d-0b0e,0b11-0b12,0b29,0b31,0b34,0b3a-0b3b,0b45-0b46,0b49-0b4a,0b4e-0b55,0b58-0b5b,0b5e,0b64-0b65,0b78-0b7f");
			// 0xB80..0xBFF. Read as hex, the spec names 56 points. Its longest run is
			// 0xBD8..0xBE5, 14 points, and its last run, 0xBFB..0xBFF, ends at stop.
			VeltarixUnicodeBlock._TAMIL = new VeltarixUnicodeBlock("TAMIL", 26, 2944, 3071, "0b80-0b81,0b84,0b8b-0b8d,0b91,0b96-0b98,0b9b,0b9d,0ba0-0ba2,0ba5-0ba7,0bab-0bad,0bba-0bbd,0bc3-0bc5,0bc9,0bce-0bcf,0bd1-0bd6,0bd8-0be5,0bfb-0bff");
			// 0xC00..0xC7F. Read as hex, the spec names 32 points. The entries 0c4e-0c4f and
			// 0c50-0c54 touch, giving one unbroken stretch 0xC4E..0xC54. The last run,
			// 0xC70..0xC77, leaves 0xC78..0xC7F unlisted.
			VeltarixUnicodeBlock._TELUGU = new VeltarixUnicodeBlock("TELUGU", 27, 3072, 3199, "0c04,0c0d,0c11,0c29,0c3a-0c3c,0c45,0c49,0c4e-0c4f,0c50-0c54,0c57,0c5b-0c5f,0c64-0c65,0c70-0c77");
			// 0xC80..0xCFF. Read as hex, the spec names 40 points, and its last run, 0xCF3..0xCFF,
			// is 13 points ending at stop.
			VeltarixUnicodeBlock._KANNADA = new VeltarixUnicodeBlock("KANNADA", 28, 3200, 3327, "0c84,0c8d,0c91,0ca9,0cb4,0cba-0cbb,0cc5,0cc9,0cce-0cd4,0cd7-0cdd,0cdf,0ce4-0ce5,0cf0,0cf3-0cff");
			// 0xD00..0xD7F. Read as hex, the spec names 11 points, the highest being 0xD65, so
			// 0xD66..0xD7F are not listed.
			VeltarixUnicodeBlock._MALAYALAM = new VeltarixUnicodeBlock("MALAYALAM", 29, 3328, 3455, "0d04,0d0d,0d11,0d45,0d49,0d50-0d53,0d64-0d65");
			// 0xD80..0xDFF. Read as hex, the spec opens with 0xD80..0xD81 at the start and closes
			// with 0xDF5..0xDFF at stop.
			VeltarixUnicodeBlock._SINHALA = new VeltarixUnicodeBlock("SINHALA", 30, 3456, 3583, "0d80-0d81,0d84,0d97-0d99,0db2,0dbc,0dbc,0dbe-0dbf,0dc7-0dc9,0dcb-0dce,0dd5,0dd7,0de0-0de5,0df0-0df1,0df5-0dff");
			// 0xE00..0xE7F. Read as hex, the spec names 41 points, 36 of them in the run
			// 0xE5C..0xE7F that reaches stop.
			VeltarixUnicodeBlock._THAI = new VeltarixUnicodeBlock("THAI", 31, 3584, 3711, "0e00,0e3b-0e3e,0e5c-0e7f");
			// 0xE80..0xEFF. Read as hex, the spec names 61 points. It starts at 0xE80 and ends
			// with the 32-point run 0xEE0..0xEFF.
			VeltarixUnicodeBlock._LAO = new VeltarixUnicodeBlock("LAO", 32, 3712, 3839, "0e80,0e83,0e85-0e86,0e89,0e8b-0e8c,0e8e-0e93,0e98,0ea0,0ea4,0ea6,0ea8-0ea9,0eac,0eba,0ebe-0ebf,0ec5,0ec7,0ece-0ecf,0eda-0edb,0ee0-0eff");
			// 0xF00..0xFFF, 256 points. Read as hex, the spec names 45 points, and its last run,
			// 0xFDB..0xFFF, is 37 points ending at stop.
			VeltarixUnicodeBlock._TIBETAN = new VeltarixUnicodeBlock("TIBETAN", 33, 3840, 4095, "0f48,0f6d-0f70,0f98,0fbd,0fcd,0fdb-0fff");
			// 0x1000..0x109F, 160 points, no spec argument.
			VeltarixUnicodeBlock._MYANMAR = new VeltarixUnicodeBlock("MYANMAR", 34, 4096, 4255);
			// 0x10A0..0x10FF, 96 points. Read as hex, the spec names 8 points, all within
			// 0x10C6..0x10CF. Within that stretch 0x10C7 and 0x10CD are not listed.
			VeltarixUnicodeBlock._GEORGIAN = new VeltarixUnicodeBlock("GEORGIAN", 35, 4256, 4351, "10c6,10c8-10cc,10ce-10cf");
			// 0x1100..0x11FF, 256 points, no spec argument.
			VeltarixUnicodeBlock._HANGUL_JAMO = new VeltarixUnicodeBlock("HANGUL_JAMO", 36, 4352, 4607);
			// 0x1200..0x137F, 384 points. Read as hex, the spec names 14 points, all within
			// 0x1249..0x12BF, so nothing above 0x12BF is listed.
			VeltarixUnicodeBlock._ETHIOPIC = new VeltarixUnicodeBlock("ETHIOPIC", 37, 4608, 4991, "1249,124e-124f,1257,1259,125e-125f,1289,128e-128f,12b1,12b6-12b7,12bf");
			// 0x1380..0x139F, 32 points. Read as hex, the spec names 6 points, 0x139A..0x139F,
			// ending at stop.
			VeltarixUnicodeBlock._ETHIOPIC_SUPPLEMENT = new VeltarixUnicodeBlock("ETHIOPIC_SUPPLEMENT", 38, 4992, 5023, "139a-139f");
			// 0x13A0..0x13FF, 96 points. Read as hex, the spec names two pairs, 0x13F6..0x13F7 and
			// 0x13FE..0x13FF, the second ending at stop.
			VeltarixUnicodeBlock._CHEROKEE = new VeltarixUnicodeBlock("CHEROKEE", 39, 5024, 5119, "13f6-13f7,13fe-13ff");
			// 0x1400..0x167F, 640 points, no spec argument. This is the widest range declared so
			// far.
			VeltarixUnicodeBlock._UNIFIED_CANADIAN_ABORIGINAL_SYLLABICS = new VeltarixUnicodeBlock("UNIFIED_CANADIAN_ABORIGINAL_SYLLABICS", 40, 5120, 5759);
			// 0x1680..0x169F, 32 points. Read as hex, the spec names 3 points, 0x169D..0x169F,
			// ending at stop.
			VeltarixUnicodeBlock._OGHAM = new VeltarixUnicodeBlock("OGHAM", 41, 5760, 5791, "169d-169f");
			// 0x16A0..0x16FF, 96 points. Read as hex, the spec names 7 points, 0x16F9..0x16FF,
			// ending at stop.
			VeltarixUnicodeBlock._RUNIC = new VeltarixUnicodeBlock("RUNIC", 42, 5792, 5887, "16f9-16ff");
			// 0x1700..0x171F, 32 points. Read as hex, the spec names 12 points: 0x170D and
			// 0x1715..0x171F.
			VeltarixUnicodeBlock._TAGALOG = new VeltarixUnicodeBlock("TAGALOG", 43, 5888, 5919, "170d,1715-171f");
			// 0x1720..0x173F, 32 points. Read as hex, the spec names 9 points, 0x1737..0x173F,
			// ending at stop.
			VeltarixUnicodeBlock._HANUNOO = new VeltarixUnicodeBlock("HANUNOO", 44, 5920, 5951, "1737-173f");
			// 0x1740..0x175F, 32 points. Read as hex, the spec names 12 points, 0x1754..0x175F,
			// ending at stop.
			VeltarixUnicodeBlock._BUHID = new VeltarixUnicodeBlock("BUHID", 45, 5952, 5983, "1754-175f");
			// 0x1760..0x177F, 32 points. Read as hex, the spec names 14 points: 0x176D, 0x1771 and
			// 0x1774..0x177F.
			VeltarixUnicodeBlock._TAGBANWA = new VeltarixUnicodeBlock("TAGBANWA", 46, 5984, 6015, "176d,1771,1774-177f");
			// 0x1780..0x17FF, 128 points. Read as hex, the spec names 14 points in three runs, the
			// last being 0x17FA..0x17FF at stop.
			VeltarixUnicodeBlock._KHMER = new VeltarixUnicodeBlock("KHMER", 47, 6016, 6143, "17de-17df,17ea-17ef,17fa-17ff");
			// 0x1800..0x18AF, 176 points. Read as hex, the spec names 20 points, the last run
			// being 0x18AB..0x18AF at stop.
			VeltarixUnicodeBlock._MONGOLIAN = new VeltarixUnicodeBlock("MONGOLIAN", 48, 6144, 6319, "180f,181a-181f,1878-187f,18ab-18af");
			// 0x18B0..0x18FF, 80 points. Read as hex, the spec names 10 points, 0x18F6..0x18FF,
			// ending at stop.
			VeltarixUnicodeBlock._UNIFIED_CANADIAN_ABORIGINAL_SYLLABICS_EXTENDED = new VeltarixUnicodeBlock("UNIFIED_CANADIAN_ABORIGINAL_SYLLABICS_EXTENDED", 49, 6320, 6399, "18f6-18ff");
			// 0x1900..0x194F, 80 points. Read as hex, the spec names 12 points. The last is
			// 0x1943, so 0x1944..0x194F are not listed.
			VeltarixUnicodeBlock._LIMBU = new VeltarixUnicodeBlock("LIMBU", 50, 6400, 6479, "191f,192c-192f,193c-193f,1941-1943");
			// 0x1950..0x197F, 48 points. Read as hex, the spec names 13 points, the last run being
			// 0x1975..0x197F at stop.
			VeltarixUnicodeBlock._TAI_LE = new VeltarixUnicodeBlock("TAI_LE", 51, 6480, 6527, "196e-196f,1975-197f");
			// 0x1980..0x19DF, 96 points. Read as hex, the spec names 13 points, and its last run
			// ends at 0x19DD, two below stop.
			VeltarixUnicodeBlock._NEW_TAI_LUE = new VeltarixUnicodeBlock("NEW_TAI_LUE", 52, 6528, 6623, "19ac-19af,19ca-19cf,19db-19dd");
			// 0x19E0..0x19FF, 32 points, no spec argument.
			VeltarixUnicodeBlock._KHMER_SYMBOLS = new VeltarixUnicodeBlock("KHMER_SYMBOLS", 53, 6624, 6655);
			// 0x1A00..0x1A1F, 32 points. Read as hex, the spec names 2 points, 0x1A1C..0x1A1D.
			VeltarixUnicodeBlock._BUGINESE = new VeltarixUnicodeBlock("BUGINESE", 54, 6656, 6687, "1a1c-1a1d");
			// 0x1A20..0x1AAF, 144 points. Read as hex, the spec names 17 points, the last pair
			// being 0x1AAE..0x1AAF at stop.
			VeltarixUnicodeBlock._TAI_THAM = new VeltarixUnicodeBlock("TAI_THAM", 55, 6688, 6831, "1a5f,1a7d-1a7e,1a8a-1a8f,1a9a-1a9f,1aae-1aaf");
			// 0x1AB0..0x1AFF, 80 points. Read as hex, the spec run 0x1ABF..0x1AFF is 65 points,
			// leaving only the 15 points 0x1AB0..0x1ABE unlisted.
			VeltarixUnicodeBlock._COMBINING_DIACRITICAL_MARKS_EXTENDED = new VeltarixUnicodeBlock("COMBINING_DIACRITICAL_MARKS_EXTENDED", 56, 6832, 6911, "1abf-1aff");
			// 0x1B00..0x1B7F, 128 points. Read as hex, the spec names 7 points, the last run being
			// 0x1B7D..0x1B7F at stop.
			VeltarixUnicodeBlock._BALINESE = new VeltarixUnicodeBlock("BALINESE", 57, 6912, 7039, "1b4c-1b4f,1b7d-1b7f");
			// 0x1B80..0x1BBF, 64 points, no spec argument.
			VeltarixUnicodeBlock._SUNDANESE = new VeltarixUnicodeBlock("SUNDANESE", 58, 7040, 7103);
			// 0x1BC0..0x1BFF, 64 points. Read as hex, the spec names 8 points, 0x1BF4..0x1BFB,
			// stopping 4 short of stop.
			VeltarixUnicodeBlock._BATAK = new VeltarixUnicodeBlock("BATAK", 59, 7104, 7167, "1bf4-1bfb");
			// 0x1C00..0x1C4F, 80 points. Read as hex, the spec names 6 points in two runs of
			// three.
			VeltarixUnicodeBlock._LEPCHA = new VeltarixUnicodeBlock("LEPCHA", 60, 7168, 7247, "1c38-1c3a,1c4a-1c4c");
			// 0x1C50..0x1C7F, 48 points, no spec argument.
			VeltarixUnicodeBlock._OL_CHIKI = new VeltarixUnicodeBlock("OL_CHIKI", 61, 7248, 7295);
			// 0x1C80..0x1C8F, 16 points. Read as hex, the spec names 7 points, 0x1C89..0x1C8F,
			// ending at stop. After this block comes the gap 7312..7359, 48 points that belong to
			// no block.
			VeltarixUnicodeBlock._CYRILLIC_EXTENDED_C = new VeltarixUnicodeBlock("CYRILLIC_EXTENDED_C", 62, 7296, 7311, "1c89-1c8f");
			// 0x1CC0..0x1CCF, 16 points. Read as hex, the spec names the upper 8 points,
			// 0x1CC8..0x1CCF.
			VeltarixUnicodeBlock._SUNDANESE_SUPPLEMENT = new VeltarixUnicodeBlock("SUNDANESE_SUPPLEMENT", 63, 7360, 7375, "1cc8-1ccf");
			// 0x1CD0..0x1CFF, 48 points. Read as hex, the spec names 6 points, 0x1CFA..0x1CFF,
			// ending at stop.
			VeltarixUnicodeBlock._VEDIC_EXTENSIONS = new VeltarixUnicodeBlock("VEDIC_EXTENSIONS", 64, 7376, 7423, "1cfa-1cff");
			// 0x1D00..0x1D7F, 128 points, no spec argument.
			VeltarixUnicodeBlock._PHONETIC_EXTENSIONS = new VeltarixUnicodeBlock("PHONETIC_EXTENSIONS", 65, 7424, 7551);
			// 0x1D80..0x1DBF, 64 points, no spec argument.
			VeltarixUnicodeBlock._PHONETIC_EXTENSIONS_SUPPLEMENT = new VeltarixUnicodeBlock("PHONETIC_EXTENSIONS_SUPPLEMENT", 66, 7552, 7615);
			// 0x1DC0..0x1DFF, 64 points. Read as hex, the spec names one point, 0x1DFA, which is
			// 7674 in decimal.
			VeltarixUnicodeBlock._COMBINING_DIACRITICAL_MARKS_SUPPLEMENT = new VeltarixUnicodeBlock("COMBINING_DIACRITICAL_MARKS_SUPPLEMENT", 67, 7616, 7679, "1dfa");
			// 0x1E00..0x1EFF, 256 points, no spec argument.
			VeltarixUnicodeBlock._LATIN_EXTENDED_ADDITIONAL = new VeltarixUnicodeBlock("LATIN_EXTENDED_ADDITIONAL", 68, 7680, 7935);
			// 0x1F00..0x1FFF, 256 points. Read as hex, the spec names 23 points, the last being
			// 0x1FFF, which equals stop, 8191.
			VeltarixUnicodeBlock._GREEK_EXTENDED = new VeltarixUnicodeBlock("GREEK_EXTENDED", 69, 7936, 8191, "1f16-1f17,1f1e-1f1f,1f46-1f47,1f4e-1f4f,1f58,1f5a,1f5c,1f5e,1f8e-1f8f,1fb5,1fc5,1fd4-1fd5,1fdc,1ff0-1ff1,1ff5,1fff");
			// 0x2000..0x206F, 112 points. Read as hex, the spec names one point, 0x2065, which is
			// 8293 in decimal.
			VeltarixUnicodeBlock._GENERAL_PUNCTUATION = new VeltarixUnicodeBlock("GENERAL_PUNCTUATION", 70, 8192, 8303, "2065");
			// 0x2070..0x209F, 48 points. Read as hex, the spec names 6 points, the last run being
			// 0x209D..0x209F at stop.
			VeltarixUnicodeBlock._SUPERSCRIPTS_AND_SUBSCRIPTS = new VeltarixUnicodeBlock("SUPERSCRIPTS_AND_SUBSCRIPTS", 71, 8304, 8351, "2072-2073,208f,209d-209f");
			// 0x20A0..0x20CF, 48 points. Read as hex, the spec names the top 16 points,
			// 0x20C0..0x20CF.
			VeltarixUnicodeBlock._CURRENCY_SYMBOLS = new VeltarixUnicodeBlock("CURRENCY_SYMBOLS", 72, 8352, 8399, "20c0-20cf");
			// 0x20D0..0x20FF, 48 points. Read as hex, the spec names 15 points, 0x20F1..0x20FF,
			// ending at stop.
			VeltarixUnicodeBlock._COMBINING_DIACRITICAL_MARKS_FOR_SYMBOLS = new VeltarixUnicodeBlock("COMBINING_DIACRITICAL_MARKS_FOR_SYMBOLS", 73, 8400, 8447, "20f1-20ff");
			// 0x2100..0x214F, 80 points, no spec argument.
			VeltarixUnicodeBlock._LETTERLIKE_SYMBOLS = new VeltarixUnicodeBlock("LETTERLIKE_SYMBOLS", 74, 8448, 8527);
			// 0x2150..0x218F, 64 points. Read as hex, the spec names 4 points, 0x218C..0x218F,
			// ending at stop.
			VeltarixUnicodeBlock._NUMBER_FORMS = new VeltarixUnicodeBlock("NUMBER_FORMS", 75, 8528, 8591, "218c-218f");
			// 0x2190..0x21FF, 112 points, no spec argument.
			VeltarixUnicodeBlock._ARROWS = new VeltarixUnicodeBlock("ARROWS", 76, 8592, 8703);
			// 0x2200..0x22FF, 256 points, no spec argument.
			VeltarixUnicodeBlock._MATHEMATICAL_OPERATORS = new VeltarixUnicodeBlock("MATHEMATICAL_OPERATORS", 77, 8704, 8959);
			// 0x2300..0x23FF, 256 points, no spec argument.
			VeltarixUnicodeBlock._MISCELLANEOUS_TECHNICAL = new VeltarixUnicodeBlock("MISCELLANEOUS_TECHNICAL", 78, 8960, 9215);
			// 0x2400..0x243F, 64 points. Read as hex, the spec names 25 points, 0x2427..0x243F,
			// ending at stop.
			VeltarixUnicodeBlock._CONTROL_PICTURES = new VeltarixUnicodeBlock("CONTROL_PICTURES", 79, 9216, 9279, "2427-243f");
			// 0x2440..0x245F, 32 points. Read as hex, the spec names 21 points, 0x244B..0x245F,
			// leaving the 11 points 0x2440..0x244A unlisted.
			VeltarixUnicodeBlock._OPTICAL_CHARACTER_RECOGNITION = new VeltarixUnicodeBlock("OPTICAL_CHARACTER_RECOGNITION", 80, 9280, 9311, "244b-245f");
			// 0x2460..0x24FF, 160 points, no spec argument. Each block from here through
			// SUPPLEMENTAL_MATHEMATICAL_OPERATORS starts one past the previous stop.
			VeltarixUnicodeBlock._ENCLOSED_ALPHANUMERICS = new VeltarixUnicodeBlock("ENCLOSED_ALPHANUMERICS", 81, 9312, 9471);
			// 0x2500..0x257F, 128 points, no spec argument.
			VeltarixUnicodeBlock._BOX_DRAWING = new VeltarixUnicodeBlock("BOX_DRAWING", 82, 9472, 9599);
			// 0x2580..0x259F, 32 points, no spec argument.
			VeltarixUnicodeBlock._BLOCK_ELEMENTS = new VeltarixUnicodeBlock("BLOCK_ELEMENTS", 83, 9600, 9631);
			// 0x25A0..0x25FF, 96 points, no spec argument.
			VeltarixUnicodeBlock._GEOMETRIC_SHAPES = new VeltarixUnicodeBlock("GEOMETRIC_SHAPES", 84, 9632, 9727);
			// 0x2600..0x26FF, 256 points, no spec argument.
			VeltarixUnicodeBlock._MISCELLANEOUS_SYMBOLS = new VeltarixUnicodeBlock("MISCELLANEOUS_SYMBOLS", 85, 9728, 9983);
			// 0x2700..0x27BF, 192 points, no spec argument.
			VeltarixUnicodeBlock._DINGBATS = new VeltarixUnicodeBlock("DINGBATS", 86, 9984, 10175);
			// 0x27C0..0x27EF, 48 points, no spec argument.
			VeltarixUnicodeBlock._MISCELLANEOUS_MATHEMATICAL_SYMBOLS_A = new VeltarixUnicodeBlock("MISCELLANEOUS_MATHEMATICAL_SYMBOLS_A", 87, 10176, 10223);
			// 0x27F0..0x27FF, 16 points, no spec argument.
			VeltarixUnicodeBlock._SUPPLEMENTAL_ARROWS_A = new VeltarixUnicodeBlock("SUPPLEMENTAL_ARROWS_A", 88, 10224, 10239);
			// 0x2800..0x28FF, 256 points, no spec argument.
			VeltarixUnicodeBlock._BRAILLE_PATTERNS = new VeltarixUnicodeBlock("BRAILLE_PATTERNS", 89, 10240, 10495);
			// 0x2900..0x297F, 128 points, no spec argument.
			VeltarixUnicodeBlock._SUPPLEMENTAL_ARROWS_B = new VeltarixUnicodeBlock("SUPPLEMENTAL_ARROWS_B", 90, 10496, 10623);
			// 0x2980..0x29FF, 128 points, no spec argument.
			VeltarixUnicodeBlock._MISCELLANEOUS_MATHEMATICAL_SYMBOLS_B = new VeltarixUnicodeBlock("MISCELLANEOUS_MATHEMATICAL_SYMBOLS_B", 91, 10624, 10751);
			// 0x2A00..0x2AFF, 256 points, no spec argument.
			VeltarixUnicodeBlock._SUPPLEMENTAL_MATHEMATICAL_OPERATORS = new VeltarixUnicodeBlock("SUPPLEMENTAL_MATHEMATICAL_OPERATORS", 92, 10752, 11007);
			// 0x2B00..0x2BFF, 256 points. Read as hex, the spec names 49 points. Its longest run
			// is 0x2BD3..0x2BEB, 25 points, and its last run, 0x2BF0..0x2BFF, ends at stop.
			VeltarixUnicodeBlock._MISCELLANEOUS_SYMBOLS_AND_ARROWS = new VeltarixUnicodeBlock("MISCELLANEOUS_SYMBOLS_AND_ARROWS", 93, 11008, 11263, "2b74-2b75,2b96-2b97,2bba-2bbc,2bc9,2bd3-2beb,2bf0-2bff");
			// 0x2C00..0x2C5F, 96 points. Read as hex, the spec names 0x2C2F and 0x2C5F, and the
			// latter is stop.
			VeltarixUnicodeBlock._GLAGOLITIC = new VeltarixUnicodeBlock("GLAGOLITIC", 94, 11264, 11359, "2c2f,2c5f");
			// 0x2C60..0x2C7F, 32 points, no spec argument.
			VeltarixUnicodeBlock._LATIN_EXTENDED_C = new VeltarixUnicodeBlock("LATIN_EXTENDED_C", 95, 11360, 11391);
			// 0x2C80..0x2CFF, 128 points. Read as hex, the spec names 5 points, 0x2CF4..0x2CF8.
			VeltarixUnicodeBlock._COPTIC = new VeltarixUnicodeBlock("COPTIC", 96, 11392, 11519, "2cf4-2cf8");
			// 0x2D00..0x2D2F, 48 points. Read as hex, the spec names 8 points, the last pair being
			// 0x2D2E..0x2D2F at stop.
			VeltarixUnicodeBlock._GEORGIAN_SUPPLEMENT = new VeltarixUnicodeBlock("GEORGIAN_SUPPLEMENT", 97, 11520, 11567, "2d26,2d28-2d2c,2d2e-2d2f");
			// 0x2D30..0x2D7F, 80 points. Read as hex, the spec names 21 points in two runs,
			// leaving 0x2D6F, 0x2D70 and the stop 0x2D7F unlisted.
			VeltarixUnicodeBlock._TIFINAGH = new VeltarixUnicodeBlock("TIFINAGH", 98, 11568, 11647, "2d68-2d6e,2d71-2d7e");
			// 0x2D80..0x2DDF, 96 points. Read as hex, the spec names 17 points: the run
			// 0x2D97..0x2D9F, then every eighth point from 0x2DA7 up to 0x2DDF, which is stop.
			VeltarixUnicodeBlock._ETHIOPIC_EXTENDED = new VeltarixUnicodeBlock("ETHIOPIC_EXTENDED", 99, 11648, 11743, "2d97-2d9f,2da7,2daf,2db7,2dbf,2dc7,2dcf,2dd7,2ddf");
			// 0x2DE0..0x2DFF, 32 points, no spec argument.
			VeltarixUnicodeBlock._CYRILLIC_EXTENDED_A = new VeltarixUnicodeBlock("CYRILLIC_EXTENDED_A", 100, 11744, 11775);
			// 0x2E00..0x2E7F, 128 points. Read as hex, the spec names 54 points, 0x2E4A..0x2E7F,
			// ending at stop.
			VeltarixUnicodeBlock._SUPPLEMENTAL_PUNCTUATION = new VeltarixUnicodeBlock("SUPPLEMENTAL_PUNCTUATION", 101, 11776, 11903, "2e4a-2e7f");
			// 0x2E80..0x2EFF, 128 points. Read as hex, the spec names 13 points: 0x2E9A and
			// 0x2EF4..0x2EFF.
			VeltarixUnicodeBlock._CJK_RADICALS_SUPPLEMENT = new VeltarixUnicodeBlock("CJK_RADICALS_SUPPLEMENT", 102, 11904, 12031, "2e9a,2ef4-2eff");
			// 0x2F00..0x2FDF, 224 points. Read as hex, the spec names 10 points ending at stop.
			// After this block, 12256..12271 belong to no block.
			VeltarixUnicodeBlock._KANGXI_RADICALS = new VeltarixUnicodeBlock("KANGXI_RADICALS", 103, 12032, 12255, "2fd6-2fdf");
			// 0x2FF0..0x2FFF, 16 points. Read as hex, the spec names the top 4 points,
			// 0x2FFC..0x2FFF.
			VeltarixUnicodeBlock._IDEOGRAPHIC_DESCRIPTION_CHARACTERS = new VeltarixUnicodeBlock("IDEOGRAPHIC_DESCRIPTION_CHARACTERS", 104, 12272, 12287, "2ffc-2fff");
			// 0x3000..0x303F, 64 points, no spec argument.
			VeltarixUnicodeBlock._CJK_SYMBOLS_AND_PUNCTUATION = new VeltarixUnicodeBlock("CJK_SYMBOLS_AND_PUNCTUATION", 105, 12288, 12351);
			// 0x3040..0x309F, 96 points. Read as hex, the spec names 3 points: the start, 0x3040,
			// and 0x3097..0x3098.
			VeltarixUnicodeBlock._HIRAGANA = new VeltarixUnicodeBlock("HIRAGANA", 106, 12352, 12447, "3040,3097-3098");
			// 0x30A0..0x30FF, 96 points, no spec argument.
			VeltarixUnicodeBlock._KATAKANA = new VeltarixUnicodeBlock("KATAKANA", 107, 12448, 12543);
			// 0x3100..0x312F, 48 points. Read as hex, the spec names 6 points: the first five from
			// start, 0x3100..0x3104, and the stop, 0x312F.
			VeltarixUnicodeBlock._BOPOMOFO = new VeltarixUnicodeBlock("BOPOMOFO", 108, 12544, 12591, "3100-3104,312f");
			// 0x3130..0x318F, 96 points. Read as hex, the spec names exactly the two bounds,
			// 0x3130 and 0x318F.
			VeltarixUnicodeBlock._HANGUL_COMPATIBILITY_JAMO = new VeltarixUnicodeBlock("HANGUL_COMPATIBILITY_JAMO", 109, 12592, 12687, "3130,318f");
			// 0x3190..0x319F, 16 points, no spec argument.
			VeltarixUnicodeBlock._KANBUN = new VeltarixUnicodeBlock("KANBUN", 110, 12688, 12703);
			// 0x31A0..0x31BF, 32 points. Read as hex, the spec names 5 points, 0x31BB..0x31BF,
			// ending at stop.
			VeltarixUnicodeBlock._BOPOMOFO_EXTENDED = new VeltarixUnicodeBlock("BOPOMOFO_EXTENDED", 111, 12704, 12735, "31bb-31bf");
			// 0x31C0..0x31EF, 48 points. Read as hex, the spec names 12 points, 0x31E4..0x31EF,
			// ending at stop.
			VeltarixUnicodeBlock._CJK_STROKES = new VeltarixUnicodeBlock("CJK_STROKES", 112, 12736, 12783, "31e4-31ef");
			// 0x31F0..0x31FF, 16 points, no spec argument.
			VeltarixUnicodeBlock._KATAKANA_PHONETIC_EXTENSIONS = new VeltarixUnicodeBlock("KATAKANA_PHONETIC_EXTENSIONS", 113, 12784, 12799);
			// 0x3200..0x32FF, 256 points. Read as hex, the spec names 0x321F and the stop, 0x32FF.
			VeltarixUnicodeBlock._ENCLOSED_CJK_LETTERS_AND_MONTHS = new VeltarixUnicodeBlock("ENCLOSED_CJK_LETTERS_AND_MONTHS", 114, 12800, 13055, "321f,32ff");
			// 0x3300..0x33FF, 256 points, no spec argument.
			VeltarixUnicodeBlock._CJK_COMPATIBILITY = new VeltarixUnicodeBlock("CJK_COMPATIBILITY", 115, 13056, 13311);
			// 0x3400..0x4DBF, 6592 points. Read as hex, the spec names 10 points, 0x4DB6..0x4DBF,
			// ending at stop.
			VeltarixUnicodeBlock._CJK_UNIFIED_IDEOGRAPHS_EXTENSION_A = new VeltarixUnicodeBlock("CJK_UNIFIED_IDEOGRAPHS_EXTENSION_A", 116, 13312, 19903, "4db6-4dbf");
			// 0x4DC0..0x4DFF, 64 points, no spec argument.
			VeltarixUnicodeBlock._YIJING_HEXAGRAM_SYMBOLS = new VeltarixUnicodeBlock("YIJING_HEXAGRAM_SYMBOLS", 117, 19904, 19967);
			// 0x4E00..0x9FFF, 20992 points, the widest range below 0x10000. Read as hex, the spec
			// names 21 points, 0x9FEB..0x9FFF, ending at stop.
			VeltarixUnicodeBlock._CJK_UNIFIED_IDEOGRAPHS = new VeltarixUnicodeBlock("CJK_UNIFIED_IDEOGRAPHS", 118, 19968, 40959, "9feb-9fff");
			// 0xA000..0xA48F, 1168 points. Read as hex, the spec names 3 points, 0xA48D..0xA48F,
			// ending at stop.
			VeltarixUnicodeBlock._YI_SYLLABLES = new VeltarixUnicodeBlock("YI_SYLLABLES", 119, 40960, 42127, "a48d-a48f");
			// 0xA490..0xA4CF, 64 points. Read as hex, the spec names 9 points, 0xA4C7..0xA4CF,
			// ending at stop.
			VeltarixUnicodeBlock._YI_RADICALS = new VeltarixUnicodeBlock("YI_RADICALS", 120, 42128, 42191, "a4c7-a4cf");
			// 0xA4D0..0xA4FF, 48 points, no spec argument.
			VeltarixUnicodeBlock._LISU = new VeltarixUnicodeBlock("LISU", 121, 42192, 42239);
			// 0xA500..0xA63F, 320 points. Read as hex, the spec names 20 points, 0xA62C..0xA63F,
			// ending at stop.
			VeltarixUnicodeBlock._VAI = new VeltarixUnicodeBlock("VAI", 122, 42240, 42559, "a62c-a63f");
			// 0xA640..0xA69F, 96 points, no spec argument.
			VeltarixUnicodeBlock._CYRILLIC_EXTENDED_B = new VeltarixUnicodeBlock("CYRILLIC_EXTENDED_B", 123, 42560, 42655);
			// 0xA6A0..0xA6FF, 96 points. Read as hex, the spec names 8 points, 0xA6F8..0xA6FF,
			// ending at stop.
			VeltarixUnicodeBlock._BAMUM = new VeltarixUnicodeBlock("BAMUM", 124, 42656, 42751, "a6f8-a6ff");
			// 0xA700..0xA71F, 32 points, no spec argument.
			VeltarixUnicodeBlock._MODIFIER_TONE_LETTERS = new VeltarixUnicodeBlock("MODIFIER_TONE_LETTERS", 125, 42752, 42783);
			// 0xA720..0xA7FF, 224 points. Read as hex, the spec names 64 points, 0xA7AF and the 63
			// in 0xA7B8..0xA7F6, leaving 0xA7F7..0xA7FF unlisted.
			VeltarixUnicodeBlock._LATIN_EXTENDED_D = new VeltarixUnicodeBlock("LATIN_EXTENDED_D", 126, 42784, 43007, "a7af,a7b8-a7f6");
			// 0xA800..0xA82F, 48 points. Read as hex, the spec names 4 points, 0xA82C..0xA82F,
			// ending at stop.
			VeltarixUnicodeBlock._SYLOTI_NAGRI = new VeltarixUnicodeBlock("SYLOTI_NAGRI", 127, 43008, 43055, "a82c-a82f");
			// 0xA830..0xA83F, 16 points. Read as hex, the spec names 6 points, 0xA83A..0xA83F,
			// ending at stop.
			VeltarixUnicodeBlock._COMMON_INDIC_NUMBER_FORMS = new VeltarixUnicodeBlock("COMMON_INDIC_NUMBER_FORMS", 128, 43056, 43071, "a83a-a83f");
			// 0xA840..0xA87F, 64 points. Read as hex, the spec names 8 points, 0xA878..0xA87F,
			// ending at stop.
			VeltarixUnicodeBlock._PHAGS_PA = new VeltarixUnicodeBlock("PHAGS_PA", 129, 43072, 43135, "a878-a87f");
			// 0xA880..0xA8DF, 96 points. Read as hex, the spec names 14 points in two runs, the
			// second ending at stop.
			VeltarixUnicodeBlock._SAURASHTRA = new VeltarixUnicodeBlock("SAURASHTRA", 130, 43136, 43231, "a8c6-a8cd,a8da-a8df");
			// 0xA8E0..0xA8FF, 32 points. Read as hex, the spec names the last two points,
			// 0xA8FE..0xA8FF.
			VeltarixUnicodeBlock._DEVANAGARI_EXTENDED = new VeltarixUnicodeBlock("DEVANAGARI_EXTENDED", 131, 43232, 43263, "a8fe-a8ff");
			// 0xA900..0xA92F, 48 points, no spec argument.
			VeltarixUnicodeBlock._KAYAH_LI = new VeltarixUnicodeBlock("KAYAH_LI", 132, 43264, 43311);
			// 0xA930..0xA95F, 48 points. Read as hex, the spec names 11 points, 0xA954..0xA95E, so
			// stop 0xA95F is not listed.
			VeltarixUnicodeBlock._REJANG = new VeltarixUnicodeBlock("REJANG", 133, 43312, 43359, "a954-a95e");
			// 0xA960..0xA97F, 32 points. Read as hex, the spec names 3 points, 0xA97D..0xA97F,
			// ending at stop.
			VeltarixUnicodeBlock._HANGUL_JAMO_EXTENDED_A = new VeltarixUnicodeBlock("HANGUL_JAMO_EXTENDED_A", 134, 43360, 43391, "a97d-a97f");
			// 0xA980..0xA9DF, 96 points. Read as hex, the spec names 5 points: 0xA9CE and
			// 0xA9DA..0xA9DD.
			VeltarixUnicodeBlock._JAVANESE = new VeltarixUnicodeBlock("JAVANESE", 135, 43392, 43487, "a9ce,a9da-a9dd");
			// 0xA9E0..0xA9FF, 32 points. Read as hex, the spec names only the stop, 0xA9FF.
			VeltarixUnicodeBlock._MYANMAR_EXTENDED_B = new VeltarixUnicodeBlock("MYANMAR_EXTENDED_B", 136, 43488, 43519, "a9ff");
			// 0xAA00..0xAA5F, 96 points. Read as hex, the spec names 13 points in three runs.
			VeltarixUnicodeBlock._CHAM = new VeltarixUnicodeBlock("CHAM", 137, 43520, 43615, "aa37-aa3f,aa4e-aa4f,aa5a-aa5b");
			// 0xAA60..0xAA7F, 32 points, no spec argument. Its start is above
			// MYANMAR_EXTENDED_B's, so ordinal order still follows ascending start.
			VeltarixUnicodeBlock._MYANMAR_EXTENDED_A = new VeltarixUnicodeBlock("MYANMAR_EXTENDED_A", 138, 43616, 43647);
			// 0xAA80..0xAADF, 96 points. Read as hex, the spec names 24 points, 0xAAC3..0xAADA.
			VeltarixUnicodeBlock._TAI_VIET = new VeltarixUnicodeBlock("TAI_VIET", 139, 43648, 43743, "aac3-aada");
			// 0xAAE0..0xAAFF, 32 points. Read as hex, the spec names 9 points, 0xAAF7..0xAAFF,
			// ending at stop.
			VeltarixUnicodeBlock._MEETEI_MAYEK_EXTENSIONS = new VeltarixUnicodeBlock("MEETEI_MAYEK_EXTENSIONS", 140, 43744, 43775, "aaf7-aaff");
			// 0xAB00..0xAB2F, 48 points. Read as hex, the spec names 16 points, from the start
			// 0xAB00 to the stop 0xAB2F.
			VeltarixUnicodeBlock._ETHIOPIC_EXTENDED_A = new VeltarixUnicodeBlock("ETHIOPIC_EXTENDED_A", 141, 43776, 43823, "ab00,ab07-ab08,ab0f-ab10,ab17-ab1f,ab27,ab2f");
			// 0xAB30..0xAB6F, 64 points. Read as hex, the spec names 10 points, 0xAB66..0xAB6F,
			// ending at stop.
			VeltarixUnicodeBlock._LATIN_EXTENDED_E = new VeltarixUnicodeBlock("LATIN_EXTENDED_E", 142, 43824, 43887, "ab66-ab6f");
			// 0xAB70..0xABBF, 80 points, no spec argument.
			VeltarixUnicodeBlock._CHEROKEE_SUPPLEMENT = new VeltarixUnicodeBlock("CHEROKEE_SUPPLEMENT", 143, 43888, 43967);
			// 0xABC0..0xABFF, 64 points. Read as hex, the spec names 8 points in two runs, the
			// second ending at stop.
			VeltarixUnicodeBlock._MEETEI_MAYEK = new VeltarixUnicodeBlock("MEETEI_MAYEK", 144, 43968, 44031, "abee-abef,abfa-abff");
			// 0xAC00..0xD7AF, 11184 points. Read as hex, the spec names 12 points, 0xD7A4..0xD7AF,
			// ending at stop.
			VeltarixUnicodeBlock._HANGUL_SYLLABLES = new VeltarixUnicodeBlock("HANGUL_SYLLABLES", 145, 44032, 55215, "d7a4-d7af");
			// HANGUL_JAMO_EXTENDED_B ends at 55295 and PRIVATE_USE_AREA starts at 57344. Code
			// points 55296..57343 lie between them and belong to no block here.
			VeltarixUnicodeBlock._HANGUL_JAMO_EXTENDED_B = new VeltarixUnicodeBlock("HANGUL_JAMO_EXTENDED_B", 146, 55216, 55295, "d7c7-d7ca,d7fc-d7ff");
			// Built without a spec, so every code point in 57344..63743 passes isValid for this
			// block.
			VeltarixUnicodeBlock._PRIVATE_USE_AREA = new VeltarixUnicodeBlock("PRIVATE_USE_AREA", 147, 57344, 63743);
			// 0xF900..0xFAFF, 512 points. Read as hex, the spec names 38 points, 0xFADA..0xFAFF,
			// ending at stop.
			VeltarixUnicodeBlock._CJK_COMPATIBILITY_IDEOGRAPHS = new VeltarixUnicodeBlock("CJK_COMPATIBILITY_IDEOGRAPHS", 148, 63744, 64255, "fada-faff");
			// 0xFB00..0xFB12, only 19 points. Read as hex, the spec names 12 points,
			// 0xFB07..0xFB12, ending at stop.
			VeltarixUnicodeBlock._LATIN_LIGATURES = new VeltarixUnicodeBlock("LATIN_LIGATURES", 149, 64256, 64274, "fb07-fb12");
			// 0xFB13..0xFB1C, 10 points. Read as hex, the spec names 5 points, 0xFB18..0xFB1C,
			// ending at stop.
			VeltarixUnicodeBlock._ARMENIAN_LIGATURES = new VeltarixUnicodeBlock("ARMENIAN_LIGATURES", 150, 64275, 64284, "fb18-fb1c");
			// 0xFB1D..0xFB4F, 51 points. Read as hex, the spec names 5 single points.
			VeltarixUnicodeBlock._HEBREW_PRESENTATION_FORMS = new VeltarixUnicodeBlock("HEBREW_PRESENTATION_FORMS", 151, 64285, 64335, "fb37,fb3d,fb3f,fb42,fb45");
			// 0xFB50..0xFDFF, 688 points. Read as hex, the spec names 77 points, 40 of them in
			// 0xFDC8..0xFDEF, and its last pair ends at stop.
			VeltarixUnicodeBlock._ARABIC_PRESENTATION_FORMS_A = new VeltarixUnicodeBlock("ARABIC_PRESENTATION_FORMS_A", 152, 64336, 65023, "fbc2-fbd2,fd40-fd4f,fd90-fd91,fdc8-fdef,fdfe-fdff");
			// 0xFE00..0xFE0F, 16 points, no spec argument.
			VeltarixUnicodeBlock._VARIATION_SELECTORS = new VeltarixUnicodeBlock("VARIATION_SELECTORS", 153, 65024, 65039);
			// 0xFE10..0xFE1F, 16 points. Read as hex, the spec names 6 points, 0xFE1A..0xFE1F,
			// ending at stop.
			VeltarixUnicodeBlock._VERTICAL_FORMS = new VeltarixUnicodeBlock("VERTICAL_FORMS", 154, 65040, 65055, "fe1a-fe1f");
			// 0xFE20..0xFE2F, 16 points, no spec argument.
			VeltarixUnicodeBlock._COMBINING_HALF_MARKS = new VeltarixUnicodeBlock("COMBINING_HALF_MARKS", 155, 65056, 65071);
			// 0xFE30..0xFE4F, 32 points, no spec argument.
			VeltarixUnicodeBlock._CJK_COMPATIBILITY_FORMS = new VeltarixUnicodeBlock("CJK_COMPATIBILITY_FORMS", 156, 65072, 65103);
			// 0xFE50..0xFE6F, 32 points. Read as hex, the spec names 6 points, the last run being
			// 0xFE6C..0xFE6F at stop.
			VeltarixUnicodeBlock._SMALL_FORM_VARIANTS = new VeltarixUnicodeBlock("SMALL_FORM_VARIANTS", 157, 65104, 65135, "fe53,fe67,fe6c-fe6f");
			// 0xFE70..0xFEFF, 144 points. Read as hex, the spec names 3 points, so stop 0xFEFF is
			// not listed.
			VeltarixUnicodeBlock._ARABIC_PRESENTATION_FORMS_B = new VeltarixUnicodeBlock("ARABIC_PRESENTATION_FORMS_B", 158, 65136, 65279, "fe75,fefd-fefe");
			// 0xFF00..0xFFEF, 240 points. Read as hex, the spec names 15 points, from the start
			// 0xFF00 to the stop 0xFFEF.
			VeltarixUnicodeBlock._HALFWIDTH_AND_FULLWIDTH_FORMS = new VeltarixUnicodeBlock("HALFWIDTH_AND_FULLWIDTH_FORMS", 159, 65280, 65519, "ff00,ffbf-ffc1,ffc8-ffc9,ffd0-ffd1,ffd8-ffd9,ffdd-ffdf,ffe7,ffef");
			// 0xFFF0..0xFFFF, 16 points, ending at 65535. Read as hex, the spec names 11 points,
			// leaving the 5 points 0xFFF9..0xFFFD unlisted.
			VeltarixUnicodeBlock._SPECIALS = new VeltarixUnicodeBlock("SPECIALS", 160, 65520, 65535, "fff0-fff8,fffe-ffff");
			// From here on, ranges lie above 65535. Such code points need int values and cannot be
			// held in a single UTF-16 char.
			VeltarixUnicodeBlock._LINEAR_B_SYLLABARY = new VeltarixUnicodeBlock("LINEAR_B_SYLLABARY", 161, 65536, 65663, "1000c,10027,1003b,1003e,1004e-1004f,1005e-1007f");
			// 0x10080..0x100FF, 128 points. Read as hex, the spec names 5 points,
			// 0x100FB..0x100FF, ending at stop.
			VeltarixUnicodeBlock._LINEAR_B_IDEOGRAMS = new VeltarixUnicodeBlock("LINEAR_B_IDEOGRAMS", 162, 65664, 65791, "100fb-100ff");
			// 0x10100..0x1013F, 64 points. Read as hex, the spec names 7 points in two runs.
			VeltarixUnicodeBlock._AEGEAN_NUMBERS = new VeltarixUnicodeBlock("AEGEAN_NUMBERS", 163, 65792, 65855, "10103-10106,10134-10136");
			// 0x10140..0x1018F, 80 points. Read as hex, the spec names only the stop, 0x1018F.
			VeltarixUnicodeBlock._ANCIENT_GREEK_NUMBERS = new VeltarixUnicodeBlock("ANCIENT_GREEK_NUMBERS", 164, 65856, 65935, "1018f");
			// 0x10190..0x101CF, 64 points. Read as hex, the spec names 51 points, leaving only
			// 0x10190..0x1019B and 0x101A0 unlisted.
			VeltarixUnicodeBlock._ANCIENT_SYMBOLS = new VeltarixUnicodeBlock("ANCIENT_SYMBOLS", 165, 65936, 65999, "1019c-1019f,101a1-101cf");
			// 0x101D0..0x101FF, 48 points. Read as hex, the spec names the last two points. After
			// this block, 66048..66175 belong to no block.
			VeltarixUnicodeBlock._PHAISTOS_DISC = new VeltarixUnicodeBlock("PHAISTOS_DISC", 166, 66000, 66047, "101fe-101ff");
			// 0x10280..0x1029F, 32 points. Read as hex, the spec names 3 points, 0x1029D..0x1029F,
			// ending at stop.
			VeltarixUnicodeBlock._LYCIAN = new VeltarixUnicodeBlock("LYCIAN", 167, 66176, 66207, "1029d-1029f");
			// 0x102A0..0x102DF, 64 points. Read as hex, the spec names 15 points,
			// 0x102D1..0x102DF, ending at stop.
			VeltarixUnicodeBlock._CARIAN = new VeltarixUnicodeBlock("CARIAN", 168, 66208, 66271, "102d1-102df");
			// 0x102E0..0x102FF, 32 points. Read as hex, the spec names 4 points, 0x102FC..0x102FF,
			// ending at stop.
			VeltarixUnicodeBlock._COPTIC_EPACT_NUMBERS = new VeltarixUnicodeBlock("COPTIC_EPACT_NUMBERS", 169, 66272, 66303, "102fc-102ff");
			// 0x10300..0x1032F, 48 points. Read as hex, the spec names 9 points, 0x10324..0x1032C.
			VeltarixUnicodeBlock._OLD_ITALIC = new VeltarixUnicodeBlock("OLD_ITALIC", 170, 66304, 66351, "10324-1032c");
			// 0x10330..0x1034F, 32 points. Read as hex, the spec names 5 points, 0x1034B..0x1034F,
			// ending at stop.
			VeltarixUnicodeBlock._GOTHIC = new VeltarixUnicodeBlock("GOTHIC", 171, 66352, 66383, "1034b-1034f");
			// 0x10350..0x1037F, 48 points. Read as hex, the spec names 5 points, 0x1037B..0x1037F,
			// ending at stop.
			VeltarixUnicodeBlock._OLD_PERMIC = new VeltarixUnicodeBlock("OLD_PERMIC", 172, 66384, 66431, "1037b-1037f");
			// 0x10380..0x1039F, 32 points. Read as hex, the spec names one point, 0x1039E.
			VeltarixUnicodeBlock._UGARITIC = new VeltarixUnicodeBlock("UGARITIC", 173, 66432, 66463, "1039e");
			// 0x103A0..0x103DF, 64 points. Read as hex, the spec names 14 points in two runs, the
			// second ending at stop.
			VeltarixUnicodeBlock._OLD_PERSIAN = new VeltarixUnicodeBlock("OLD_PERSIAN", 174, 66464, 66527, "103c4-103c7,103d6-103df");
			// 0x10400..0x1044F, 80 points, no spec argument. Before this block, 66528..66559
			// belong to no block.
			VeltarixUnicodeBlock._DESERET = new VeltarixUnicodeBlock("DESERET", 175, 66560, 66639);
			// 0x10450..0x1047F, 48 points, no spec argument.
			VeltarixUnicodeBlock._SHAVIAN = new VeltarixUnicodeBlock("SHAVIAN", 176, 66640, 66687);
			// 0x10480..0x104AF, 48 points. Read as hex, the spec names 8 points, the last run
			// ending at stop.
			VeltarixUnicodeBlock._OSMANYA = new VeltarixUnicodeBlock("OSMANYA", 177, 66688, 66735, "1049e-1049f,104aa-104af");
			// 0x104B0..0x104FF, 80 points. Read as hex, the spec names 8 points in two runs of
			// four, the second ending at stop.
			VeltarixUnicodeBlock._OSAGE = new VeltarixUnicodeBlock("OSAGE", 178, 66736, 66815, "104d4-104d7,104fc-104ff");
			// 0x10500..0x1052F, 48 points. Read as hex, the spec names 8 points, 0x10528..0x1052F,
			// ending at stop.
			VeltarixUnicodeBlock._ELBASAN = new VeltarixUnicodeBlock("ELBASAN", 179, 66816, 66863, "10528-1052f");
			// 0x10530..0x1056F, 64 points. Read as hex, the spec names 11 points,
			// 0x10564..0x1056E, so stop 0x1056F is not listed.
			VeltarixUnicodeBlock._CAUCASIAN_ALBANIAN = new VeltarixUnicodeBlock("CAUCASIAN_ALBANIAN", 180, 66864, 66927, "10564-1056e");
			// 0x10600..0x1077F, 384 points, no spec argument. Before this block, the 144 points
			// 66928..67071 belong to no block.
			VeltarixUnicodeBlock._LINEAR_A = new VeltarixUnicodeBlock("LINEAR_A", 181, 67072, 67455);
			// 0x10800..0x1083F, 64 points. Before this block, 67456..67583 belong to no block.
			// Read as hex, the spec names 9 points.
			VeltarixUnicodeBlock._CYPRIOT_SYLLABARY = new VeltarixUnicodeBlock("CYPRIOT_SYLLABARY", 182, 67584, 67647, "10806-10807,10809,10836,10839-1083b,1083d-1083e");
			// 0x10840..0x1085F, 32 points. Read as hex, the spec names one point, 0x10856.
			VeltarixUnicodeBlock._IMPERIAL_ARAMAIC = new VeltarixUnicodeBlock("IMPERIAL_ARAMAIC", 183, 67648, 67679, "10856");
			// 0x10860..0x1087F, 32 points, no spec argument.
			VeltarixUnicodeBlock._PALMYRENE = new VeltarixUnicodeBlock("PALMYRENE", 184, 67680, 67711);
			// 0x10880..0x108AF, 48 points. Read as hex, the spec names 8 points, 0x1089F..0x108A6.
			VeltarixUnicodeBlock._NABATAEAN = new VeltarixUnicodeBlock("NABATAEAN", 185, 67712, 67759, "1089f-108a6");
			// 0x108E0..0x108FF, 32 points. Before this block, 67760..67807 belong to no block.
			// Read as hex, the spec names 6 points.
			VeltarixUnicodeBlock._HATRAN = new VeltarixUnicodeBlock("HATRAN", 186, 67808, 67839, "108f3,108f6-108fa");
			// 0x10900..0x1091F, 32 points. Read as hex, the spec names 3 points, 0x1091C..0x1091E.
			VeltarixUnicodeBlock._PHOENICIAN = new VeltarixUnicodeBlock("PHOENICIAN", 187, 67840, 67871, "1091c-1091e");
			// 0x10920..0x1093F, 32 points. Read as hex, the spec names 5 points, so stop 0x1093F
			// is not listed.
			VeltarixUnicodeBlock._LYDIAN = new VeltarixUnicodeBlock("LYDIAN", 188, 67872, 67903, "1093a-1093e");
			// 0x10980..0x1099F, 32 points, no spec argument. Before this block, 67904..67967
			// belong to no block.
			VeltarixUnicodeBlock._MEROITIC_HIEROGLYPHS = new VeltarixUnicodeBlock("MEROITIC_HIEROGLYPHS", 189, 67968, 67999);
			// 0x109A0..0x109FF, 96 points. Read as hex, the spec names 6 points in two runs.
			VeltarixUnicodeBlock._MEROITIC_CURSIVE = new VeltarixUnicodeBlock("MEROITIC_CURSIVE", 190, 68000, 68095, "109b8-109bb,109d0-109d1");
			// 0x10A00..0x10A5F, 96 points. Read as hex, the spec names 31 points, the last run
			// being 0x10A59..0x10A5F at stop.
			VeltarixUnicodeBlock._KHAROSHTHI = new VeltarixUnicodeBlock("KHAROSHTHI", 191, 68096, 68191, "10a04,10a07-10a0b,10a14,10a18,10a34-10a37,10a3b-10a3e,10a48-10a4f,10a59-10a5f");
			// 0x10A60..0x10A7F, 32 points, no spec argument.
			VeltarixUnicodeBlock._OLD_SOUTH_ARABIAN = new VeltarixUnicodeBlock("OLD_SOUTH_ARABIAN", 192, 68192, 68223);
			// 0x10A80..0x10A9F, 32 points, no spec argument.
			VeltarixUnicodeBlock._OLD_NORTH_ARABIAN = new VeltarixUnicodeBlock("OLD_NORTH_ARABIAN", 193, 68224, 68255);
			// 0x10AC0..0x10AFF, 64 points. Before this block, 68256..68287 belong to no block.
			// Read as hex, the spec names 13 points.
			VeltarixUnicodeBlock._MANICHAEAN = new VeltarixUnicodeBlock("MANICHAEAN", 194, 68288, 68351, "10ae7-10aea,10af7-10aff");
			// 0x10B00..0x10B3F, 64 points. Read as hex, the spec names 3 points, 0x10B36..0x10B38.
			VeltarixUnicodeBlock._AVESTAN = new VeltarixUnicodeBlock("AVESTAN", 195, 68352, 68415, "10b36-10b38");
			// 0x10B40..0x10B5F, 32 points. Read as hex, the spec names 2 points, 0x10B56..0x10B57.
			VeltarixUnicodeBlock._INSCRIPTIONAL_PARTHIAN = new VeltarixUnicodeBlock("INSCRIPTIONAL_PARTHIAN", 196, 68416, 68447, "10b56-10b57");
			// 0x10B60..0x10B7F, 32 points. Read as hex, the spec names 5 points, 0x10B73..0x10B77.
			VeltarixUnicodeBlock._INSCRIPTIONAL_PAHLAVI = new VeltarixUnicodeBlock("INSCRIPTIONAL_PAHLAVI", 197, 68448, 68479, "10b73-10b77");
			// 0x10B80..0x10BAF, 48 points. Read as hex, the spec names 19 points in two runs.
			VeltarixUnicodeBlock._PSALTER_PAHLAVI = new VeltarixUnicodeBlock("PSALTER_PAHLAVI", 198, 68480, 68527, "10b92-10b98,10b9d-10ba8");
			// 0x10C00..0x10C4F, 80 points. Before this block, 68528..68607 belong to no block.
			// Read as hex, the spec names 7 points ending at stop.
			VeltarixUnicodeBlock._OLD_TURKIC = new VeltarixUnicodeBlock("OLD_TURKIC", 199, 68608, 68687, "10c49-10c4f");
			// 0x10C80..0x10CFF, 128 points. Before this block, 68688..68735 belong to no block.
			// Read as hex, the spec names 20 points.
			VeltarixUnicodeBlock._OLD_HUNGARIAN = new VeltarixUnicodeBlock("OLD_HUNGARIAN", 200, 68736, 68863, "10cb3-10cbf,10cf3-10cf9");
			// 0x10E60..0x10E7F, 32 points. Before this block, the 352 points 68864..69215 belong
			// to no block. Read as hex, the spec names only the stop.
			VeltarixUnicodeBlock._RUMI_NUMERAL_SYMBOLS = new VeltarixUnicodeBlock("RUMI_NUMERAL_SYMBOLS", 201, 69216, 69247, "10e7f");
			// 0x11000..0x1107F, 128 points. Before this block, 69248..69631 belong to no block.
			// Read as hex, the spec names 19 points.
			VeltarixUnicodeBlock._BRAHMI = new VeltarixUnicodeBlock("BRAHMI", 202, 69632, 69759, "1104e-11051,11070-1107e");
			// 0x11080..0x110CF, 80 points. Read as hex, the spec names 14 points,
			// 0x110C2..0x110CF, ending at stop.
			VeltarixUnicodeBlock._KAITHI = new VeltarixUnicodeBlock("KAITHI", 203, 69760, 69839, "110c2-110cf");
			// 0x110D0..0x110FF, 48 points. Read as hex, the spec names 13 points, the second run
			// ending at stop.
			VeltarixUnicodeBlock._SORA_SOMPENG = new VeltarixUnicodeBlock("SORA_SOMPENG", 204, 69840, 69887, "110e9-110ef,110fa-110ff");
			// 0x11100..0x1114F, 80 points. Read as hex, the spec names 13 points: 0x11135 and
			// 0x11144..0x1114F.
			VeltarixUnicodeBlock._CHAKMA = new VeltarixUnicodeBlock("CHAKMA", 205, 69888, 69967, "11135,11144-1114f");
			// 0x11150..0x1117F, 48 points. Read as hex, the spec names 9 points, 0x11177..0x1117F,
			// ending at stop.
			VeltarixUnicodeBlock._MAHAJANI = new VeltarixUnicodeBlock("MAHAJANI", 206, 69968, 70015, "11177-1117f");
			// 0x11180..0x111DF, 96 points. Read as hex, the spec names 2 points, 0x111CE..0x111CF.
			VeltarixUnicodeBlock._SHARADA = new VeltarixUnicodeBlock("SHARADA", 207, 70016, 70111, "111ce-111cf");
			// 0x111E0..0x111FF, 32 points. Read as hex, the spec names 12 points: the start
			// 0x111E0 and 0x111F5..0x111FF up to stop.
			VeltarixUnicodeBlock._SINHALA_ARCHAIC_NUMBERS = new VeltarixUnicodeBlock("SINHALA_ARCHAIC_NUMBERS", 208, 70112, 70143, "111e0,111f5-111ff");
			// 0x11200..0x1124F, 80 points. Read as hex, the spec names 18 points: 0x11212 and
			// 0x1123F..0x1124F.
			VeltarixUnicodeBlock._KHOJKI = new VeltarixUnicodeBlock("KHOJKI", 209, 70144, 70223, "11212,1123f-1124f");
			// 0x11280..0x112AF, 48 points. Before this block, 70224..70271 belong to no block.
			// Read as hex, the spec names 10 points.
			VeltarixUnicodeBlock._MULTANI = new VeltarixUnicodeBlock("MULTANI", 210, 70272, 70319, "11287,11289,1128e,1129e,112aa-112af");
			// 0x112B0..0x112FF, 80 points. Read as hex, the spec names 11 points in two runs, the
			// second ending at stop.
			VeltarixUnicodeBlock._KHUDAWADI = new VeltarixUnicodeBlock("KHUDAWADI", 211, 70320, 70399, "112eb-112ef,112fa-112ff");
			// 0x11300..0x1137F, 128 points. Read as hex, the spec names 43 points, the last run
			// being 0x11375..0x1137F at stop.
			VeltarixUnicodeBlock._GRANTHA = new VeltarixUnicodeBlock("GRANTHA", 212, 70400, 70527, "11304,1130d-1130e,11311-11312,11329,11331,11334,1133a-1133b,11345-11346,11349-1134a,1134e-1134f,11351-11356,11358-1135c,11364-11365,1136d-1136f,11375-1137f");
			// 0x11400..0x1147F, 128 points. Before this block, 70528..70655 belong to no block.
			// Read as hex, the spec names 36 points.
			VeltarixUnicodeBlock._NEWA = new VeltarixUnicodeBlock("NEWA", 213, 70656, 70783, "1145a,1145c,1145e-1147f");
			// 0x11480..0x114DF, 96 points. Read as hex, the spec names 14 points, the second run
			// ending at stop.
			VeltarixUnicodeBlock._TIRHUTA = new VeltarixUnicodeBlock("TIRHUTA", 214, 70784, 70879, "114c8-114cf,114da-114df");
			// 0x11580..0x115FF, 128 points. Before this block, 70880..71039 belong to no block.
			// Read as hex, the spec names 36 points.
			VeltarixUnicodeBlock._SIDDHAM = new VeltarixUnicodeBlock("SIDDHAM", 215, 71040, 71167, "115b6-115b7,115de-115ff");
			// 0x11600..0x1165F, 96 points. Read as hex, the spec names 17 points, the second run
			// ending at stop.
			VeltarixUnicodeBlock._MODI = new VeltarixUnicodeBlock("MODI", 216, 71168, 71263, "11645-1164f,1165a-1165f");
			// 0x11660..0x1167F, 32 points. Read as hex, the spec names 19 points,
			// 0x1166D..0x1167F, ending at stop.
			VeltarixUnicodeBlock._MONGOLIAN_SUPPLEMENT = new VeltarixUnicodeBlock("MONGOLIAN_SUPPLEMENT", 217, 71264, 71295, "1166d-1167f");
			// 0x11680..0x116CF, 80 points. Read as hex, the spec names 14 points, the second run
			// ending at stop.
			VeltarixUnicodeBlock._TAKRI = new VeltarixUnicodeBlock("TAKRI", 218, 71296, 71375, "116b8-116bf,116ca-116cf");
			// 0x11700..0x1173F, 64 points. Before this block, 71376..71423 belong to no block.
			// Read as hex, the spec names 7 points.
			VeltarixUnicodeBlock._AHOM = new VeltarixUnicodeBlock("AHOM", 219, 71424, 71487, "1171a-1171c,1172c-1172f");
			// 0x118A0..0x118FF, 96 points. Before this block, 71488..71839 belong to no block.
			// Read as hex, the spec names 12 points, 0x118F3..0x118FE, so stop is not listed.
			VeltarixUnicodeBlock._WARANG_CITI = new VeltarixUnicodeBlock("WARANG_CITI", 220, 71840, 71935, "118f3-118fe");
			// 0x11A00..0x11A4F, 80 points. Before this block, 71936..72191 belong to no block.
			// Read as hex, the spec names 8 points ending at stop.
			VeltarixUnicodeBlock._ZANABAZAR_SQUARE = new VeltarixUnicodeBlock("ZANABAZAR_SQUARE", 221, 72192, 72271, "11a48-11a4f");
			// 0x11A50..0x11AAF, 96 points. Read as hex, the spec names 16 points, the last run
			// being 0x11AA3..0x11AAF at stop.
			VeltarixUnicodeBlock._SOYOMBO = new VeltarixUnicodeBlock("SOYOMBO", 222, 72272, 72367, "11a84-11a85,11a9d,11aa3-11aaf");
			// 0x11AC0..0x11AFF, 64 points. Before this block, 72368..72383 belong to no block.
			// Read as hex, the spec names 7 points ending at stop.
			VeltarixUnicodeBlock._PAU_CIN_HAU = new VeltarixUnicodeBlock("PAU_CIN_HAU", 223, 72384, 72447, "11af9-11aff");
			// 0x11C00..0x11C6F, 112 points. Before this block, 72448..72703 belong to no block.
			// Read as hex, the spec names 15 points.
			VeltarixUnicodeBlock._BHAIKSUKI = new VeltarixUnicodeBlock("BHAIKSUKI", 224, 72704, 72815, "11c09,11c37,11c46-11c4f,11c6d-11c6f");
			// 0x11C70..0x11CBF, 80 points. Read as hex, the spec names 12 points, the last run
			// being 0x11CB7..0x11CBF at stop.
			VeltarixUnicodeBlock._MARCHEN = new VeltarixUnicodeBlock("MARCHEN", 225, 72816, 72895, "11c90-11c91,11ca8,11cb7-11cbf");
			// 0x11D00..0x11D5F, 96 points. Before this block, 72896..72959 belong to no block.
			// Read as hex, the spec names 21 points.
			VeltarixUnicodeBlock._MASARAM_GONDI = new VeltarixUnicodeBlock("MASARAM_GONDI", 226, 72960, 73055, "11d07,11d0a,11d37-11d39,11d3b,11d3e,11d48-11d4f,11d5a-11d5f");
			// 0x12000..0x123FF, 1024 points. Before this block, 73056..73727 belong to no block.
			// Read as hex, the spec names 102 points, 0x1239A..0x123FF.
			VeltarixUnicodeBlock._CUNEIFORM = new VeltarixUnicodeBlock("CUNEIFORM", 227, 73728, 74751, "1239a-123ff");
			// 0x12400..0x1247F, 128 points. Read as hex, the spec names 12 points: 0x1246F and
			// 0x12475..0x1247F.
			VeltarixUnicodeBlock._CUNEIFORM_NUMBERS_AND_PUNCTUATION = new VeltarixUnicodeBlock("CUNEIFORM_NUMBERS_AND_PUNCTUATION", 228, 74752, 74879, "1246f,12475-1247f");
			// 0x12480..0x1254F, 208 points. Read as hex, the spec names 12 points,
			// 0x12544..0x1254F, ending at stop.
			VeltarixUnicodeBlock._EARLY_DYNASTIC_CUNEIFORM = new VeltarixUnicodeBlock("EARLY_DYNASTIC_CUNEIFORM", 229, 74880, 75087, "12544-1254f");
			// 0x13000..0x1342F, 1072 points. Before this block, 75088..77823 belong to no block.
			// Read as hex, the spec names only the stop.
			VeltarixUnicodeBlock._EGYPTIAN_HIEROGLYPHS = new VeltarixUnicodeBlock("EGYPTIAN_HIEROGLYPHS", 230, 77824, 78895, "1342f");
			// 0x14400..0x1467F, 640 points. Before this block, 78896..82943 belong to no block.
			// Read as hex, the spec names 57 points ending at stop.
			VeltarixUnicodeBlock._ANATOLIAN_HIEROGLYPHS = new VeltarixUnicodeBlock("ANATOLIAN_HIEROGLYPHS", 231, 82944, 83583, "14647-1467f");
			// 0x16800..0x16A3F, 576 points. Before this block, the 8576 points 83584..92159 belong
			// to no block. Read as hex, the spec names 7 points ending at stop.
			VeltarixUnicodeBlock._BAMUM_SUPPLEMENT = new VeltarixUnicodeBlock("BAMUM_SUPPLEMENT", 232, 92160, 92735, "16a39-16a3f");
			// 0x16A40..0x16A6F, 48 points. Read as hex, the spec names 5 points: 0x16A5F and
			// 0x16A6A..0x16A6D.
			VeltarixUnicodeBlock._MRO = new VeltarixUnicodeBlock("MRO", 233, 92736, 92783, "16a5f,16a6a-16a6d");
			// 0x16AD0..0x16AFF, 48 points. Before this block, 92784..92879 belong to no block.
			// Read as hex, the spec names 12 points.
			VeltarixUnicodeBlock._BASSA_VAH = new VeltarixUnicodeBlock("BASSA_VAH", 234, 92880, 92927, "16aee-16aef,16af6-16aff");
			// 0x16B00..0x16B8F, 144 points. Read as hex, the spec names 17 points, the highest
			// being 0x16B7C.
			VeltarixUnicodeBlock._PAHAWH_HMONG = new VeltarixUnicodeBlock("PAHAWH_HMONG", 235, 92928, 93071, "16b46-16b4f,16b5a,16b62,16b78-16b7c");
			// 0x16F00..0x16F9F, 160 points. Before this block, 93072..93951 belong to no block.
			// Read as hex, the spec names 27 points.
			VeltarixUnicodeBlock._MIAO = new VeltarixUnicodeBlock("MIAO", 236, 93952, 94111, "16f45-16f4f,16f7f-16f8e");
			// 0x16FE0..0x16FFF, 32 points. Before this block, 94112..94175 belong to no block.
			// Read as hex, the spec names 30 points, leaving only 0x16FE0 and 0x16FE1 unlisted.
			VeltarixUnicodeBlock._IDEOGRAPHIC_SYMBOLS_AND_PUNCTUATION = new VeltarixUnicodeBlock("IDEOGRAPHIC_SYMBOLS_AND_PUNCTUATION", 237, 94176, 94207, "16fe2-16fff");
			// 0x17000..0x187FF, 6144 points. Read as hex, the spec names 4 points,
			// 0x187EC..0x187EF.
			VeltarixUnicodeBlock._TANGUT = new VeltarixUnicodeBlock("TANGUT", 238, 94208, 100351, "187ec-187ef");
			// 0x18800..0x18AFF, 768 points. Read as hex, the spec names 13 points,
			// 0x18AF3..0x18AFF, ending at stop.
			VeltarixUnicodeBlock._TANGUT_COMPONENTS = new VeltarixUnicodeBlock("TANGUT_COMPONENTS", 239, 100352, 101119, "18af3-18aff");
			// 0x1B000..0x1B0FF, 256 points, no spec argument. Before this block, the 9472 points
			// 101120..110591 belong to no block.
			VeltarixUnicodeBlock._KANA_SUPPLEMENT = new VeltarixUnicodeBlock("KANA_SUPPLEMENT", 240, 110592, 110847);
			// 0x1B100..0x1B12F, 48 points. Read as hex, the spec names 17 points,
			// 0x1B11F..0x1B12F, ending at stop.
			VeltarixUnicodeBlock._KANA_EXTENDED_A = new VeltarixUnicodeBlock("KANA_EXTENDED_A", 241, 110848, 110895, "1b11f-1b12f");
			// 0x1B170..0x1B2FF, 400 points. Before this block, 110896..110959 belong to no block.
			// Read as hex, the spec names 4 points ending at stop.
			VeltarixUnicodeBlock._NUSHU = new VeltarixUnicodeBlock("NUSHU", 242, 110960, 111359, "1b2fc-1b2ff");
			// 0x1BC00..0x1BC9F, 160 points. Before this block, 111360..113663 belong to no block.
			// Read as hex, the spec names 17 points.
			VeltarixUnicodeBlock._DUPLOYAN = new VeltarixUnicodeBlock("DUPLOYAN", 243, 113664, 113823, "1bc6b-1bc6f,1bc7d-1bc7f,1bc89-1bc8f,1bc9a-1bc9b");
			// 0x1BCA0..0x1BCAF, 16 points. Read as hex, the spec names 12 points,
			// 0x1BCA4..0x1BCAF, ending at stop.
			VeltarixUnicodeBlock._SHORTHAND_FORMAT_CONTROLS = new VeltarixUnicodeBlock("SHORTHAND_FORMAT_CONTROLS", 244, 113824, 113839, "1bca4-1bcaf");
			// 0x1D000..0x1D0FF, 256 points. Before this block, 113840..118783 belong to no block.
			// Read as hex, the spec names 10 points ending at stop.
			VeltarixUnicodeBlock._BYZANTINE_MUSICAL_SYMBOLS = new VeltarixUnicodeBlock("BYZANTINE_MUSICAL_SYMBOLS", 245, 118784, 119039, "1d0f6-1d0ff");
			// 0x1D100..0x1D1FF, 256 points. Read as hex, the spec names 25 points, 23 of them in
			// 0x1D1E9..0x1D1FF.
			VeltarixUnicodeBlock._MUSICAL_SYMBOLS = new VeltarixUnicodeBlock("MUSICAL_SYMBOLS", 246, 119040, 119295, "1d127-1d128,1d1e9-1d1ff");
			// 0x1D200..0x1D24F, 80 points. Read as hex, the spec names 10 points,
			// 0x1D246..0x1D24F, ending at stop.
			VeltarixUnicodeBlock._ANCIENT_GREEK_MUSICAL_NOTATION = new VeltarixUnicodeBlock("ANCIENT_GREEK_MUSICAL_NOTATION", 247, 119296, 119375, "1d246-1d24f");
			// 0x1D300..0x1D35F, 96 points. Before this block, 119376..119551 belong to no block.
			// Read as hex, the spec names 9 points ending at stop.
			VeltarixUnicodeBlock._TAI_XUAN_JING_SYMBOLS = new VeltarixUnicodeBlock("TAI_XUAN_JING_SYMBOLS", 248, 119552, 119647, "1d357-1d35f");
			// 0x1D360..0x1D37F, 32 points. Read as hex, the spec names 14 points,
			// 0x1D372..0x1D37F, ending at stop.
			VeltarixUnicodeBlock._COUNTING_ROD_NUMERALS = new VeltarixUnicodeBlock("COUNTING_ROD_NUMERALS", 249, 119648, 119679, "1d372-1d37f");
			// 0x1D400..0x1D7FF, 1024 points. Before this block, 119680..119807 belong to no block.
			// Read as hex, the spec names 27 scattered points.
			VeltarixUnicodeBlock._MATHEMATICAL_ALPHANUMERIC_SYMBOLS = new VeltarixUnicodeBlock("MATHEMATICAL_ALPHANUMERIC_SYMBOLS", 250, 119808, 120831, "1d455,1d49d,1d4a0-1d4a1,1d4a3-1d4a4,1d4a7-1d4a8,1d4ad,1d4ba,1d4bc,1d506,1d50b-1d50c,1d515,1d51d,1d53a,1d53f,1d545,1d547-1d549,1d551,1d6a6-1d6a7,1d7cc-1d7cd");
			// 0x1D800..0x1DAAF, 688 points. Read as hex, the spec names 16 points:
			// 0x1DA8C..0x1DA9A and 0x1DAA0.
			VeltarixUnicodeBlock._SUTTON_SIGNWRITING = new VeltarixUnicodeBlock("SUTTON_SIGNWRITING", 251, 120832, 121519, "1da8c-1da9a,1daa0");
			// 0x1E000..0x1E02F, 48 points. Before this block, 121520..122879 belong to no block.
			// Read as hex, the spec names 10 points.
			VeltarixUnicodeBlock._GLAGOLITIC_SUPPLEMENT = new VeltarixUnicodeBlock("GLAGOLITIC_SUPPLEMENT", 252, 122880, 122927, "1e007,1e019-1e01a,1e022,1e025,1e02b-1e02f");
			// 0x1E800..0x1E8DF, 224 points. Before this block, 122928..124927 belong to no block.
			// Read as hex, the spec names 11 points.
			VeltarixUnicodeBlock._MENDE_KIKAKUI = new VeltarixUnicodeBlock("MENDE_KIKAKUI", 253, 124928, 125151, "1e8c5-1e8c6,1e8d7-1e8df");
			// 0x1E900..0x1E95F, 96 points. Before this block, 125152..125183 belong to no block.
			// Read as hex, the spec names 9 points.
			VeltarixUnicodeBlock._ADLAM = new VeltarixUnicodeBlock("ADLAM", 254, 125184, 125279, "1e94b-1e94f,1e95a-1e95d");
			// 0x1EE00..0x1EEFF, 256 points. Before this block, 125280..126463 belong to no block.
			// Read as hex, the spec's longest run is 0x1EEBC..0x1EEEF, 52 points. The entries
			// 1ee3c-1ee3f and 1ee40-1ee41 touch, and the last run ends at stop.
			VeltarixUnicodeBlock._ARABIC_MATHEMATICAL_ALPHABETIC_SYMBOLS = new VeltarixUnicodeBlock("ARABIC_MATHEMATICAL_ALPHABETIC_SYMBOLS", 255, 126464, 126719, "1ee04,1ee20,1ee23,1ee25-1ee26,1ee28,1ee33,1ee38,1ee3a,1ee3c-1ee3f,1ee40-1ee41,1ee43-1ee46,1ee48,1ee4a,1ee4c,1ee50,1ee53,1ee55-1ee56,1ee58,1ee5a,1ee5c,1ee5e,1ee60,1ee63,1ee65-1ee66,1ee6b,1ee73,1ee78,1ee7d,1ee7f,1ee8a,1ee9c-1ee9f,1eea0,1eea4,1eeaa,1eebc-1eeef,1eef2-1eeff");
			// 0x1F000..0x1F02F, 48 points. Before this block, 126720..126975 belong to no block.
			// Read as hex, the spec names 4 points ending at stop.
			VeltarixUnicodeBlock._MAHJONG_TILES = new VeltarixUnicodeBlock("MAHJONG_TILES", 256, 126976, 127023, "1f02c-1f02f");
			// 0x1F030..0x1F09F, 112 points. Read as hex, the spec names 12 points,
			// 0x1F094..0x1F09F, ending at stop.
			VeltarixUnicodeBlock._DOMINO_TILES = new VeltarixUnicodeBlock("DOMINO_TILES", 257, 127024, 127135, "1f094-1f09f");
			// 0x1F0A0..0x1F0FF, 96 points. Read as hex, the spec names 14 points, the last run
			// being 0x1F0F6..0x1F0FF at stop.
			VeltarixUnicodeBlock._PLAYING_CARDS = new VeltarixUnicodeBlock("PLAYING_CARDS", 258, 127136, 127231, "1f0af-1f0b0,1f0c0,1f0d0,1f0f6-1f0ff");
			// 0x1F100..0x1F1FF, 256 points. Read as hex, the spec names 65 points, 57 of them in
			// 0x1F1AD..0x1F1E5, leaving 0x1F1E6..0x1F1FF unlisted.
			VeltarixUnicodeBlock._ENCLOSED_ALPHANUMERIC_SUPPLEMENT = new VeltarixUnicodeBlock("ENCLOSED_ALPHANUMERIC_SUPPLEMENT", 259, 127232, 127487, "1f10d-1f10f,1f12f,1f16c-1f16f,1f1ad-1f1e5");
			// 0x1F200..0x1F2FF, 256 points. Read as hex, the spec names 192 points, 154 of them in
			// 0x1F266..0x1F2FF, which reaches stop.
			VeltarixUnicodeBlock._ENCLOSED_IDEOGRAPHIC_SUPPLEMENT = new VeltarixUnicodeBlock("ENCLOSED_IDEOGRAPHIC_SUPPLEMENT", 260, 127488, 127743, "1f203-1f20f,1f23c-1f23f,1f249-1f24f,1f252-1f25f,1f266-1f2ff");
			// 0x1F300..0x1F5FF, 768 points, no spec argument.
			VeltarixUnicodeBlock._MISCELLANEOUS_SYMBOLS_AND_PICTOGRAPHS = new VeltarixUnicodeBlock("MISCELLANEOUS_SYMBOLS_AND_PICTOGRAPHS", 261, 127744, 128511);
			// 0x1F600..0x1F64F, 80 points, no spec argument.
			VeltarixUnicodeBlock._EMOTICONS = new VeltarixUnicodeBlock("EMOTICONS", 262, 128512, 128591);
			// 0x1F650..0x1F67F, 48 points, no spec argument.
			VeltarixUnicodeBlock._ORNAMENTAL_DINGBATS = new VeltarixUnicodeBlock("ORNAMENTAL_DINGBATS", 263, 128592, 128639);
			// 0x1F680..0x1F6FF, 128 points. Read as hex, the spec names 21 points, the last run
			// being 0x1F6F9..0x1F6FF at stop.
			VeltarixUnicodeBlock._TRANSPORT_AND_MAP_SYMBOLS = new VeltarixUnicodeBlock("TRANSPORT_AND_MAP_SYMBOLS", 264, 128640, 128767, "1f6d5-1f6df,1f6ed-1f6ef,1f6f9-1f6ff");
			// 0x1F700..0x1F77F, 128 points. Read as hex, the spec names 12 points,
			// 0x1F774..0x1F77F, ending at stop.
			VeltarixUnicodeBlock._ALCHEMICAL_SYMBOLS = new VeltarixUnicodeBlock("ALCHEMICAL_SYMBOLS", 265, 128768, 128895, "1f774-1f77f");
			// 0x1F780..0x1F7FF, 128 points. Read as hex, the spec names 43 points,
			// 0x1F7D5..0x1F7FF, ending at stop.
			VeltarixUnicodeBlock._GEOMETRIC_SHAPES_EXTENDED = new VeltarixUnicodeBlock("GEOMETRIC_SHAPES_EXTENDED", 266, 128896, 129023, "1f7d5-1f7ff");
			// 0x1F800..0x1F8FF, 256 points. Read as hex, the spec names 108 points, 82 of them in
			// 0x1F8AE..0x1F8FF at the top.
			VeltarixUnicodeBlock._SUPPLEMENTAL_ARROWS_C = new VeltarixUnicodeBlock("SUPPLEMENTAL_ARROWS_C", 267, 129024, 129279, "1f80c-1f80f,1f848-1f84f,1f85a-1f85f,1f888-1f88f,1f8ae-1f8ff");
			// 0x1F900..0x1F9FF, 256 points. Read as hex, the spec names 108 points. Because the
			// runs 0x1F998..0x1F9BF and 0x1F9C1..0x1F9CF skip 0x1F9C0, that single point is not
			// listed between them.
			VeltarixUnicodeBlock._SUPPLEMENTAL_SYMBOLS_AND_PICTOGRAPHS = new VeltarixUnicodeBlock("SUPPLEMENTAL_SYMBOLS_AND_PICTOGRAPHS", 268, 129280, 129535, "1f90c-1f90f,1f93f,1f94d-1f94f,1f96c-1f97f,1f998-1f9bf,1f9c1-1f9cf,1f9e7-1f9ff");
			// 0x20000..0x2A6FF, 42752 points, the second-widest range after
			// SUPPLEMENTARY_PRIVATE_USE_AREA_A. Before this block, 129536..131071 belong to no
			// block. Read as hex, the spec names 41 points ending at stop.
			VeltarixUnicodeBlock._CJK_UNIFIED_IDEOGRAPHS_EXTENSION_B = new VeltarixUnicodeBlock("CJK_UNIFIED_IDEOGRAPHS_EXTENSION_B", 269, 131072, 173823, "2a6d7-2a6ff");
			// 0x2A700..0x2B73F, 4160 points, starting one past the previous stop. Read as hex, the
			// spec names 11 points ending at stop.
			VeltarixUnicodeBlock._CJK_UNIFIED_IDEOGRAPHS_EXTENSION_C = new VeltarixUnicodeBlock("CJK_UNIFIED_IDEOGRAPHS_EXTENSION_C", 270, 173824, 177983, "2b735-2b73f");
			// 0x2B740..0x2B81F, 224 points. Read as hex, the spec names the last two points,
			// 0x2B81E..0x2B81F.
			VeltarixUnicodeBlock._CJK_UNIFIED_IDEOGRAPHS_EXTENSION_D = new VeltarixUnicodeBlock("CJK_UNIFIED_IDEOGRAPHS_EXTENSION_D", 271, 177984, 178207, "2b81e-2b81f");
			// 0x2B820..0x2CEAF, 5776 points. Read as hex, the spec names 14 points,
			// 0x2CEA2..0x2CEAF, ending at stop.
			VeltarixUnicodeBlock._CJK_UNIFIED_IDEOGRAPHS_EXTENSION_E = new VeltarixUnicodeBlock("CJK_UNIFIED_IDEOGRAPHS_EXTENSION_E", 272, 178208, 183983, "2cea2-2ceaf");
			// 0x2CEB0..0x2EBE0, 7473 points, no spec argument. Unlike most blocks, its stop does
			// not end in 0xF.
			VeltarixUnicodeBlock._CJK_UNIFIED_IDEOGRAPHS_EXTENSION_F = new VeltarixUnicodeBlock("CJK_UNIFIED_IDEOGRAPHS_EXTENSION_F", 273, 183984, 191456);
			// 0x2F800..0x2FA1F, 544 points. Before this block, 191457..194559 belong to no block.
			// Read as hex, the spec names the last two points.
			VeltarixUnicodeBlock._CJK_COMPATIBILITY_IDEOGRAPHS_SUPPLEMENT = new VeltarixUnicodeBlock("CJK_COMPATIBILITY_IDEOGRAPHS_SUPPLEMENT", 274, 194560, 195103, "2fa1e-2fa1f");
			// A large gap lies before this block: CJK_COMPATIBILITY_IDEOGRAPHS_SUPPLEMENT ends at
			// 195103, and TAGS starts at 917504.
			VeltarixUnicodeBlock._TAGS = new VeltarixUnicodeBlock("TAGS", 275, 917504, 917631, "e0000,e0002-e001f");
			// 0xE0100..0xE01EF, 240 points, no spec argument. Before this block, 917632..917759
			// belong to no block.
			VeltarixUnicodeBlock._VARIATION_SELECTORS_SUPPLEMENT = new VeltarixUnicodeBlock("VARIATION_SELECTORS_SUPPLEMENT", 276, 917760, 917999);
			// Highest range in the table, 983040..1048575. Code points above 1048575 fall inside
			// no block.
			VeltarixUnicodeBlock._SUPPLEMENTARY_PRIVATE_USE_AREA_A = new VeltarixUnicodeBlock("SUPPLEMENTARY_PRIVATE_USE_AREA_A", 277, 983040, 1048575);
			// Sentinel for code points outside every range. It must keep the last ordinal, because
			// allBlocks and __Enum both end with it.
			VeltarixUnicodeBlock._UNKNOWN = new VeltarixUnicodeBlock("UNKNOWN", 278);
			// Array order must equal ordinal order, because values() is just a copy of this array.
			// Every element must also be assigned above this point, or the array will hold nulls.
			VeltarixUnicodeBlock.allBlocks = new VeltarixUnicodeBlock[]
			{
				VeltarixUnicodeBlock._BASIC_LATIN,
				VeltarixUnicodeBlock._LATIN_1_SUPPLEMENT,
				VeltarixUnicodeBlock._LATIN_EXTENDED_A,
				VeltarixUnicodeBlock._LATIN_EXTENDED_B,
				VeltarixUnicodeBlock._IPA_EXTENSIONS,
				VeltarixUnicodeBlock._SPACING_MODIFIER_LETTERS,
				VeltarixUnicodeBlock._COMBINING_DIACRITICAL_MARKS,
				VeltarixUnicodeBlock._GREEK_AND_COPTIC,
				VeltarixUnicodeBlock._CYRILLIC,
				VeltarixUnicodeBlock._CYRILLIC_SUPPLEMENT,
				VeltarixUnicodeBlock._ARMENIAN,
				VeltarixUnicodeBlock._HEBREW,
				VeltarixUnicodeBlock._ARABIC,
				VeltarixUnicodeBlock._SYRIAC,
				VeltarixUnicodeBlock._ARABIC_SUPPLEMENT,
				VeltarixUnicodeBlock._THAANA,
				VeltarixUnicodeBlock._NKO,
				VeltarixUnicodeBlock._SAMARITAN,
				VeltarixUnicodeBlock._MANDAIC,
				VeltarixUnicodeBlock._SYRIAC_SUPPLEMENT,
				VeltarixUnicodeBlock._ARABIC_EXTENDED_A,
				VeltarixUnicodeBlock._DEVANAGARI,
				VeltarixUnicodeBlock._BENGALI,
				VeltarixUnicodeBlock._GURMUKHI,
				VeltarixUnicodeBlock._GUJARATI,
				VeltarixUnicodeBlock._ORIYA,
				VeltarixUnicodeBlock._TAMIL,
				VeltarixUnicodeBlock._TELUGU,
				VeltarixUnicodeBlock._KANNADA,
				VeltarixUnicodeBlock._MALAYALAM,
				VeltarixUnicodeBlock._SINHALA,
				VeltarixUnicodeBlock._THAI,
				VeltarixUnicodeBlock._LAO,
				VeltarixUnicodeBlock._TIBETAN,
				VeltarixUnicodeBlock._MYANMAR,
				VeltarixUnicodeBlock._GEORGIAN,
				VeltarixUnicodeBlock._HANGUL_JAMO,
				VeltarixUnicodeBlock._ETHIOPIC,
				VeltarixUnicodeBlock._ETHIOPIC_SUPPLEMENT,
				VeltarixUnicodeBlock._CHEROKEE,
				VeltarixUnicodeBlock._UNIFIED_CANADIAN_ABORIGINAL_SYLLABICS,
				VeltarixUnicodeBlock._OGHAM,
				VeltarixUnicodeBlock._RUNIC,
				VeltarixUnicodeBlock._TAGALOG,
				VeltarixUnicodeBlock._HANUNOO,
				VeltarixUnicodeBlock._BUHID,
				VeltarixUnicodeBlock._TAGBANWA,
				VeltarixUnicodeBlock._KHMER,
				VeltarixUnicodeBlock._MONGOLIAN,
				VeltarixUnicodeBlock._UNIFIED_CANADIAN_ABORIGINAL_SYLLABICS_EXTENDED,
				VeltarixUnicodeBlock._LIMBU,
				VeltarixUnicodeBlock._TAI_LE,
				VeltarixUnicodeBlock._NEW_TAI_LUE,
				VeltarixUnicodeBlock._KHMER_SYMBOLS,
				VeltarixUnicodeBlock._BUGINESE,
				VeltarixUnicodeBlock._TAI_THAM,
				VeltarixUnicodeBlock._COMBINING_DIACRITICAL_MARKS_EXTENDED,
				VeltarixUnicodeBlock._BALINESE,
				VeltarixUnicodeBlock._SUNDANESE,
				VeltarixUnicodeBlock._BATAK,
				VeltarixUnicodeBlock._LEPCHA,
				VeltarixUnicodeBlock._OL_CHIKI,
				VeltarixUnicodeBlock._CYRILLIC_EXTENDED_C,
				VeltarixUnicodeBlock._SUNDANESE_SUPPLEMENT,
				VeltarixUnicodeBlock._VEDIC_EXTENSIONS,
				VeltarixUnicodeBlock._PHONETIC_EXTENSIONS,
				VeltarixUnicodeBlock._PHONETIC_EXTENSIONS_SUPPLEMENT,
				VeltarixUnicodeBlock._COMBINING_DIACRITICAL_MARKS_SUPPLEMENT,
				VeltarixUnicodeBlock._LATIN_EXTENDED_ADDITIONAL,
				VeltarixUnicodeBlock._GREEK_EXTENDED,
				VeltarixUnicodeBlock._GENERAL_PUNCTUATION,
				VeltarixUnicodeBlock._SUPERSCRIPTS_AND_SUBSCRIPTS,
				VeltarixUnicodeBlock._CURRENCY_SYMBOLS,
				VeltarixUnicodeBlock._COMBINING_DIACRITICAL_MARKS_FOR_SYMBOLS,
				VeltarixUnicodeBlock._LETTERLIKE_SYMBOLS,
				VeltarixUnicodeBlock._NUMBER_FORMS,
				VeltarixUnicodeBlock._ARROWS,
				VeltarixUnicodeBlock._MATHEMATICAL_OPERATORS,
				VeltarixUnicodeBlock._MISCELLANEOUS_TECHNICAL,
				VeltarixUnicodeBlock._CONTROL_PICTURES,
				VeltarixUnicodeBlock._OPTICAL_CHARACTER_RECOGNITION,
				VeltarixUnicodeBlock._ENCLOSED_ALPHANUMERICS,
				VeltarixUnicodeBlock._BOX_DRAWING,
				VeltarixUnicodeBlock._BLOCK_ELEMENTS,
				VeltarixUnicodeBlock._GEOMETRIC_SHAPES,
				VeltarixUnicodeBlock._MISCELLANEOUS_SYMBOLS,
				VeltarixUnicodeBlock._DINGBATS,
				VeltarixUnicodeBlock._MISCELLANEOUS_MATHEMATICAL_SYMBOLS_A,
				VeltarixUnicodeBlock._SUPPLEMENTAL_ARROWS_A,
				VeltarixUnicodeBlock._BRAILLE_PATTERNS,
				VeltarixUnicodeBlock._SUPPLEMENTAL_ARROWS_B,
				VeltarixUnicodeBlock._MISCELLANEOUS_MATHEMATICAL_SYMBOLS_B,
				VeltarixUnicodeBlock._SUPPLEMENTAL_MATHEMATICAL_OPERATORS,
				VeltarixUnicodeBlock._MISCELLANEOUS_SYMBOLS_AND_ARROWS,
				VeltarixUnicodeBlock._GLAGOLITIC,
				VeltarixUnicodeBlock._LATIN_EXTENDED_C,
				VeltarixUnicodeBlock._COPTIC,
				VeltarixUnicodeBlock._GEORGIAN_SUPPLEMENT,
				VeltarixUnicodeBlock._TIFINAGH,
				VeltarixUnicodeBlock._ETHIOPIC_EXTENDED,
				VeltarixUnicodeBlock._CYRILLIC_EXTENDED_A,
				VeltarixUnicodeBlock._SUPPLEMENTAL_PUNCTUATION,
				VeltarixUnicodeBlock._CJK_RADICALS_SUPPLEMENT,
				VeltarixUnicodeBlock._KANGXI_RADICALS,
				VeltarixUnicodeBlock._IDEOGRAPHIC_DESCRIPTION_CHARACTERS,
				VeltarixUnicodeBlock._CJK_SYMBOLS_AND_PUNCTUATION,
				VeltarixUnicodeBlock._HIRAGANA,
				VeltarixUnicodeBlock._KATAKANA,
				VeltarixUnicodeBlock._BOPOMOFO,
				VeltarixUnicodeBlock._HANGUL_COMPATIBILITY_JAMO,
				VeltarixUnicodeBlock._KANBUN,
				VeltarixUnicodeBlock._BOPOMOFO_EXTENDED,
				VeltarixUnicodeBlock._CJK_STROKES,
				VeltarixUnicodeBlock._KATAKANA_PHONETIC_EXTENSIONS,
				VeltarixUnicodeBlock._ENCLOSED_CJK_LETTERS_AND_MONTHS,
				VeltarixUnicodeBlock._CJK_COMPATIBILITY,
				VeltarixUnicodeBlock._CJK_UNIFIED_IDEOGRAPHS_EXTENSION_A,
				VeltarixUnicodeBlock._YIJING_HEXAGRAM_SYMBOLS,
				VeltarixUnicodeBlock._CJK_UNIFIED_IDEOGRAPHS,
				VeltarixUnicodeBlock._YI_SYLLABLES,
				VeltarixUnicodeBlock._YI_RADICALS,
				VeltarixUnicodeBlock._LISU,
				VeltarixUnicodeBlock._VAI,
				VeltarixUnicodeBlock._CYRILLIC_EXTENDED_B,
				VeltarixUnicodeBlock._BAMUM,
				VeltarixUnicodeBlock._MODIFIER_TONE_LETTERS,
				VeltarixUnicodeBlock._LATIN_EXTENDED_D,
				VeltarixUnicodeBlock._SYLOTI_NAGRI,
				VeltarixUnicodeBlock._COMMON_INDIC_NUMBER_FORMS,
				VeltarixUnicodeBlock._PHAGS_PA,
				VeltarixUnicodeBlock._SAURASHTRA,
				VeltarixUnicodeBlock._DEVANAGARI_EXTENDED,
				VeltarixUnicodeBlock._KAYAH_LI,
				VeltarixUnicodeBlock._REJANG,
				VeltarixUnicodeBlock._HANGUL_JAMO_EXTENDED_A,
				VeltarixUnicodeBlock._JAVANESE,
				VeltarixUnicodeBlock._MYANMAR_EXTENDED_B,
				VeltarixUnicodeBlock._CHAM,
				VeltarixUnicodeBlock._MYANMAR_EXTENDED_A,
				VeltarixUnicodeBlock._TAI_VIET,
				VeltarixUnicodeBlock._MEETEI_MAYEK_EXTENSIONS,
				VeltarixUnicodeBlock._ETHIOPIC_EXTENDED_A,
				VeltarixUnicodeBlock._LATIN_EXTENDED_E,
				VeltarixUnicodeBlock._CHEROKEE_SUPPLEMENT,
				VeltarixUnicodeBlock._MEETEI_MAYEK,
				VeltarixUnicodeBlock._HANGUL_SYLLABLES,
				VeltarixUnicodeBlock._HANGUL_JAMO_EXTENDED_B,
				VeltarixUnicodeBlock._PRIVATE_USE_AREA,
				VeltarixUnicodeBlock._CJK_COMPATIBILITY_IDEOGRAPHS,
				VeltarixUnicodeBlock._LATIN_LIGATURES,
				VeltarixUnicodeBlock._ARMENIAN_LIGATURES,
				VeltarixUnicodeBlock._HEBREW_PRESENTATION_FORMS,
				VeltarixUnicodeBlock._ARABIC_PRESENTATION_FORMS_A,
				VeltarixUnicodeBlock._VARIATION_SELECTORS,
				VeltarixUnicodeBlock._VERTICAL_FORMS,
				VeltarixUnicodeBlock._COMBINING_HALF_MARKS,
				VeltarixUnicodeBlock._CJK_COMPATIBILITY_FORMS,
				VeltarixUnicodeBlock._SMALL_FORM_VARIANTS,
				VeltarixUnicodeBlock._ARABIC_PRESENTATION_FORMS_B,
				VeltarixUnicodeBlock._HALFWIDTH_AND_FULLWIDTH_FORMS,
				VeltarixUnicodeBlock._SPECIALS,
				VeltarixUnicodeBlock._LINEAR_B_SYLLABARY,
				VeltarixUnicodeBlock._LINEAR_B_IDEOGRAMS,
				VeltarixUnicodeBlock._AEGEAN_NUMBERS,
				VeltarixUnicodeBlock._ANCIENT_GREEK_NUMBERS,
				VeltarixUnicodeBlock._ANCIENT_SYMBOLS,
				VeltarixUnicodeBlock._PHAISTOS_DISC,
				VeltarixUnicodeBlock._LYCIAN,
				VeltarixUnicodeBlock._CARIAN,
				VeltarixUnicodeBlock._COPTIC_EPACT_NUMBERS,
				VeltarixUnicodeBlock._OLD_ITALIC,
				VeltarixUnicodeBlock._GOTHIC,
				VeltarixUnicodeBlock._OLD_PERMIC,
				VeltarixUnicodeBlock._UGARITIC,
				VeltarixUnicodeBlock._OLD_PERSIAN,
				VeltarixUnicodeBlock._DESERET,
				VeltarixUnicodeBlock._SHAVIAN,
				VeltarixUnicodeBlock._OSMANYA,
				VeltarixUnicodeBlock._OSAGE,
				VeltarixUnicodeBlock._ELBASAN,
				VeltarixUnicodeBlock._CAUCASIAN_ALBANIAN,
				VeltarixUnicodeBlock._LINEAR_A,
				VeltarixUnicodeBlock._CYPRIOT_SYLLABARY,
				VeltarixUnicodeBlock._IMPERIAL_ARAMAIC,
				VeltarixUnicodeBlock._PALMYRENE,
				VeltarixUnicodeBlock._NABATAEAN,
				VeltarixUnicodeBlock._HATRAN,
				VeltarixUnicodeBlock._PHOENICIAN,
				VeltarixUnicodeBlock._LYDIAN,
				VeltarixUnicodeBlock._MEROITIC_HIEROGLYPHS,
				VeltarixUnicodeBlock._MEROITIC_CURSIVE,
				VeltarixUnicodeBlock._KHAROSHTHI,
				VeltarixUnicodeBlock._OLD_SOUTH_ARABIAN,
				VeltarixUnicodeBlock._OLD_NORTH_ARABIAN,
				VeltarixUnicodeBlock._MANICHAEAN,
				VeltarixUnicodeBlock._AVESTAN,
				VeltarixUnicodeBlock._INSCRIPTIONAL_PARTHIAN,
				VeltarixUnicodeBlock._INSCRIPTIONAL_PAHLAVI,
				VeltarixUnicodeBlock._PSALTER_PAHLAVI,
				VeltarixUnicodeBlock._OLD_TURKIC,
				VeltarixUnicodeBlock._OLD_HUNGARIAN,
				VeltarixUnicodeBlock._RUMI_NUMERAL_SYMBOLS,
				VeltarixUnicodeBlock._BRAHMI,
				VeltarixUnicodeBlock._KAITHI,
				VeltarixUnicodeBlock._SORA_SOMPENG,
				VeltarixUnicodeBlock._CHAKMA,
				VeltarixUnicodeBlock._MAHAJANI,
				VeltarixUnicodeBlock._SHARADA,
				VeltarixUnicodeBlock._SINHALA_ARCHAIC_NUMBERS,
				VeltarixUnicodeBlock._KHOJKI,
				VeltarixUnicodeBlock._MULTANI,
				VeltarixUnicodeBlock._KHUDAWADI,
				VeltarixUnicodeBlock._GRANTHA,
				VeltarixUnicodeBlock._NEWA,
				VeltarixUnicodeBlock._TIRHUTA,
				VeltarixUnicodeBlock._SIDDHAM,
				VeltarixUnicodeBlock._MODI,
				VeltarixUnicodeBlock._MONGOLIAN_SUPPLEMENT,
				VeltarixUnicodeBlock._TAKRI,
				VeltarixUnicodeBlock._AHOM,
				VeltarixUnicodeBlock._WARANG_CITI,
				VeltarixUnicodeBlock._ZANABAZAR_SQUARE,
				VeltarixUnicodeBlock._SOYOMBO,
				VeltarixUnicodeBlock._PAU_CIN_HAU,
				VeltarixUnicodeBlock._BHAIKSUKI,
				VeltarixUnicodeBlock._MARCHEN,
				VeltarixUnicodeBlock._MASARAM_GONDI,
				VeltarixUnicodeBlock._CUNEIFORM,
				VeltarixUnicodeBlock._CUNEIFORM_NUMBERS_AND_PUNCTUATION,
				VeltarixUnicodeBlock._EARLY_DYNASTIC_CUNEIFORM,
				VeltarixUnicodeBlock._EGYPTIAN_HIEROGLYPHS,
				VeltarixUnicodeBlock._ANATOLIAN_HIEROGLYPHS,
				VeltarixUnicodeBlock._BAMUM_SUPPLEMENT,
				VeltarixUnicodeBlock._MRO,
				VeltarixUnicodeBlock._BASSA_VAH,
				VeltarixUnicodeBlock._PAHAWH_HMONG,
				VeltarixUnicodeBlock._MIAO,
				VeltarixUnicodeBlock._IDEOGRAPHIC_SYMBOLS_AND_PUNCTUATION,
				VeltarixUnicodeBlock._TANGUT,
				VeltarixUnicodeBlock._TANGUT_COMPONENTS,
				VeltarixUnicodeBlock._KANA_SUPPLEMENT,
				VeltarixUnicodeBlock._KANA_EXTENDED_A,
				VeltarixUnicodeBlock._NUSHU,
				VeltarixUnicodeBlock._DUPLOYAN,
				VeltarixUnicodeBlock._SHORTHAND_FORMAT_CONTROLS,
				VeltarixUnicodeBlock._BYZANTINE_MUSICAL_SYMBOLS,
				VeltarixUnicodeBlock._MUSICAL_SYMBOLS,
				VeltarixUnicodeBlock._ANCIENT_GREEK_MUSICAL_NOTATION,
				VeltarixUnicodeBlock._TAI_XUAN_JING_SYMBOLS,
				VeltarixUnicodeBlock._COUNTING_ROD_NUMERALS,
				VeltarixUnicodeBlock._MATHEMATICAL_ALPHANUMERIC_SYMBOLS,
				VeltarixUnicodeBlock._SUTTON_SIGNWRITING,
				VeltarixUnicodeBlock._GLAGOLITIC_SUPPLEMENT,
				VeltarixUnicodeBlock._MENDE_KIKAKUI,
				VeltarixUnicodeBlock._ADLAM,
				VeltarixUnicodeBlock._ARABIC_MATHEMATICAL_ALPHABETIC_SYMBOLS,
				VeltarixUnicodeBlock._MAHJONG_TILES,
				VeltarixUnicodeBlock._DOMINO_TILES,
				VeltarixUnicodeBlock._PLAYING_CARDS,
				VeltarixUnicodeBlock._ENCLOSED_ALPHANUMERIC_SUPPLEMENT,
				VeltarixUnicodeBlock._ENCLOSED_IDEOGRAPHIC_SUPPLEMENT,
				VeltarixUnicodeBlock._MISCELLANEOUS_SYMBOLS_AND_PICTOGRAPHS,
				VeltarixUnicodeBlock._EMOTICONS,
				VeltarixUnicodeBlock._ORNAMENTAL_DINGBATS,
				VeltarixUnicodeBlock._TRANSPORT_AND_MAP_SYMBOLS,
				VeltarixUnicodeBlock._ALCHEMICAL_SYMBOLS,
				VeltarixUnicodeBlock._GEOMETRIC_SHAPES_EXTENDED,
				VeltarixUnicodeBlock._SUPPLEMENTAL_ARROWS_C,
				VeltarixUnicodeBlock._SUPPLEMENTAL_SYMBOLS_AND_PICTOGRAPHS,
				VeltarixUnicodeBlock._CJK_UNIFIED_IDEOGRAPHS_EXTENSION_B,
				VeltarixUnicodeBlock._CJK_UNIFIED_IDEOGRAPHS_EXTENSION_C,
				VeltarixUnicodeBlock._CJK_UNIFIED_IDEOGRAPHS_EXTENSION_D,
				VeltarixUnicodeBlock._CJK_UNIFIED_IDEOGRAPHS_EXTENSION_E,
				VeltarixUnicodeBlock._CJK_UNIFIED_IDEOGRAPHS_EXTENSION_F,
				VeltarixUnicodeBlock._CJK_COMPATIBILITY_IDEOGRAPHS_SUPPLEMENT,
				VeltarixUnicodeBlock._TAGS,
				VeltarixUnicodeBlock._VARIATION_SELECTORS_SUPPLEMENT,
				VeltarixUnicodeBlock._SUPPLEMENTARY_PRIVATE_USE_AREA_A,
				VeltarixUnicodeBlock._UNKNOWN
			};
		}
		#pragma warning disable 1591
        /// <summary>
        /// Plain .NET enum that mirrors the constant names in the same order. Its integer values
        /// are 0..278 and line up with the Java ordinals only while both lists stay in step.
        /// </summary>
        [Serializable, HideFromJava]
		public enum __Enum
		{
			/// <summary>
			/// Value 0, the same as BASIC_LATIN's Java ordinal.
			/// </summary>
			BASIC_LATIN,
			LATIN_1_SUPPLEMENT,
			LATIN_EXTENDED_A,
			LATIN_EXTENDED_B,
			IPA_EXTENSIONS,
			SPACING_MODIFIER_LETTERS,
			COMBINING_DIACRITICAL_MARKS,
			GREEK_AND_COPTIC,
			CYRILLIC,
			CYRILLIC_SUPPLEMENT,
			ARMENIAN,
			HEBREW,
			ARABIC,
			SYRIAC,
			ARABIC_SUPPLEMENT,
			THAANA,
			NKO,
			SAMARITAN,
			MANDAIC,
			SYRIAC_SUPPLEMENT,
			ARABIC_EXTENDED_A,
			DEVANAGARI,
			BENGALI,
			GURMUKHI,
			GUJARATI,
			ORIYA,
			TAMIL,
			TELUGU,
			KANNADA,
			MALAYALAM,
			SINHALA,
			THAI,
			LAO,
			TIBETAN,
			MYANMAR,
			GEORGIAN,
			HANGUL_JAMO,
			ETHIOPIC,
			ETHIOPIC_SUPPLEMENT,
			CHEROKEE,
			UNIFIED_CANADIAN_ABORIGINAL_SYLLABICS,
			OGHAM,
			RUNIC,
			TAGALOG,
			HANUNOO,
			BUHID,
			TAGBANWA,
			KHMER,
			MONGOLIAN,
			UNIFIED_CANADIAN_ABORIGINAL_SYLLABICS_EXTENDED,
			LIMBU,
			TAI_LE,
			NEW_TAI_LUE,
			KHMER_SYMBOLS,
			BUGINESE,
			TAI_THAM,
			COMBINING_DIACRITICAL_MARKS_EXTENDED,
			BALINESE,
			SUNDANESE,
			BATAK,
			LEPCHA,
			OL_CHIKI,
			CYRILLIC_EXTENDED_C,
			SUNDANESE_SUPPLEMENT,
			VEDIC_EXTENSIONS,
			PHONETIC_EXTENSIONS,
			PHONETIC_EXTENSIONS_SUPPLEMENT,
			COMBINING_DIACRITICAL_MARKS_SUPPLEMENT,
			LATIN_EXTENDED_ADDITIONAL,
			GREEK_EXTENDED,
			GENERAL_PUNCTUATION,
			SUPERSCRIPTS_AND_SUBSCRIPTS,
			CURRENCY_SYMBOLS,
			COMBINING_DIACRITICAL_MARKS_FOR_SYMBOLS,
			LETTERLIKE_SYMBOLS,
			NUMBER_FORMS,
			ARROWS,
			MATHEMATICAL_OPERATORS,
			MISCELLANEOUS_TECHNICAL,
			CONTROL_PICTURES,
			OPTICAL_CHARACTER_RECOGNITION,
			ENCLOSED_ALPHANUMERICS,
			BOX_DRAWING,
			BLOCK_ELEMENTS,
			GEOMETRIC_SHAPES,
			MISCELLANEOUS_SYMBOLS,
			DINGBATS,
			MISCELLANEOUS_MATHEMATICAL_SYMBOLS_A,
			SUPPLEMENTAL_ARROWS_A,
			BRAILLE_PATTERNS,
			SUPPLEMENTAL_ARROWS_B,
			MISCELLANEOUS_MATHEMATICAL_SYMBOLS_B,
			SUPPLEMENTAL_MATHEMATICAL_OPERATORS,
			MISCELLANEOUS_SYMBOLS_AND_ARROWS,
			GLAGOLITIC,
			LATIN_EXTENDED_C,
			COPTIC,
			GEORGIAN_SUPPLEMENT,
			TIFINAGH,
			ETHIOPIC_EXTENDED,
			CYRILLIC_EXTENDED_A,
			SUPPLEMENTAL_PUNCTUATION,
			CJK_RADICALS_SUPPLEMENT,
			KANGXI_RADICALS,
			IDEOGRAPHIC_DESCRIPTION_CHARACTERS,
			CJK_SYMBOLS_AND_PUNCTUATION,
			HIRAGANA,
			KATAKANA,
			BOPOMOFO,
			HANGUL_COMPATIBILITY_JAMO,
			KANBUN,
			BOPOMOFO_EXTENDED,
			CJK_STROKES,
			KATAKANA_PHONETIC_EXTENSIONS,
			ENCLOSED_CJK_LETTERS_AND_MONTHS,
			CJK_COMPATIBILITY,
			CJK_UNIFIED_IDEOGRAPHS_EXTENSION_A,
			YIJING_HEXAGRAM_SYMBOLS,
			CJK_UNIFIED_IDEOGRAPHS,
			YI_SYLLABLES,
			YI_RADICALS,
			LISU,
			VAI,
			CYRILLIC_EXTENDED_B,
			BAMUM,
			MODIFIER_TONE_LETTERS,
			LATIN_EXTENDED_D,
			SYLOTI_NAGRI,
			COMMON_INDIC_NUMBER_FORMS,
			PHAGS_PA,
			SAURASHTRA,
			DEVANAGARI_EXTENDED,
			KAYAH_LI,
			REJANG,
			HANGUL_JAMO_EXTENDED_A,
			JAVANESE,
			MYANMAR_EXTENDED_B,
			CHAM,
			MYANMAR_EXTENDED_A,
			TAI_VIET,
			MEETEI_MAYEK_EXTENSIONS,
			ETHIOPIC_EXTENDED_A,
			LATIN_EXTENDED_E,
			CHEROKEE_SUPPLEMENT,
			MEETEI_MAYEK,
			HANGUL_SYLLABLES,
			HANGUL_JAMO_EXTENDED_B,
			PRIVATE_USE_AREA,
			CJK_COMPATIBILITY_IDEOGRAPHS,
			LATIN_LIGATURES,
			ARMENIAN_LIGATURES,
			HEBREW_PRESENTATION_FORMS,
			ARABIC_PRESENTATION_FORMS_A,
			VARIATION_SELECTORS,
			VERTICAL_FORMS,
			COMBINING_HALF_MARKS,
			CJK_COMPATIBILITY_FORMS,
			SMALL_FORM_VARIANTS,
			ARABIC_PRESENTATION_FORMS_B,
			HALFWIDTH_AND_FULLWIDTH_FORMS,
			/// <summary>
			/// Value 160, the same as the ordinal of SPECIALS. Every later name here stands for a
			/// block whose range lies above 0xFFFF.
			/// </summary>
			SPECIALS,
			LINEAR_B_SYLLABARY,
			LINEAR_B_IDEOGRAMS,
			AEGEAN_NUMBERS,
			ANCIENT_GREEK_NUMBERS,
			ANCIENT_SYMBOLS,
			PHAISTOS_DISC,
			LYCIAN,
			CARIAN,
			COPTIC_EPACT_NUMBERS,
			OLD_ITALIC,
			GOTHIC,
			OLD_PERMIC,
			UGARITIC,
			OLD_PERSIAN,
			DESERET,
			SHAVIAN,
			OSMANYA,
			OSAGE,
			ELBASAN,
			CAUCASIAN_ALBANIAN,
			LINEAR_A,
			CYPRIOT_SYLLABARY,
			IMPERIAL_ARAMAIC,
			PALMYRENE,
			NABATAEAN,
			HATRAN,
			PHOENICIAN,
			LYDIAN,
			MEROITIC_HIEROGLYPHS,
			MEROITIC_CURSIVE,
			KHAROSHTHI,
			OLD_SOUTH_ARABIAN,
			OLD_NORTH_ARABIAN,
			MANICHAEAN,
			AVESTAN,
			INSCRIPTIONAL_PARTHIAN,
			INSCRIPTIONAL_PAHLAVI,
			PSALTER_PAHLAVI,
			OLD_TURKIC,
			OLD_HUNGARIAN,
			RUMI_NUMERAL_SYMBOLS,
			BRAHMI,
			KAITHI,
			SORA_SOMPENG,
			CHAKMA,
			MAHAJANI,
			SHARADA,
			SINHALA_ARCHAIC_NUMBERS,
			KHOJKI,
			MULTANI,
			KHUDAWADI,
			GRANTHA,
			NEWA,
			TIRHUTA,
			SIDDHAM,
			MODI,
			MONGOLIAN_SUPPLEMENT,
			TAKRI,
			AHOM,
			WARANG_CITI,
			ZANABAZAR_SQUARE,
			SOYOMBO,
			PAU_CIN_HAU,
			BHAIKSUKI,
			MARCHEN,
			MASARAM_GONDI,
			CUNEIFORM,
			CUNEIFORM_NUMBERS_AND_PUNCTUATION,
			EARLY_DYNASTIC_CUNEIFORM,
			EGYPTIAN_HIEROGLYPHS,
			ANATOLIAN_HIEROGLYPHS,
			BAMUM_SUPPLEMENT,
			MRO,
			BASSA_VAH,
			PAHAWH_HMONG,
			MIAO,
			IDEOGRAPHIC_SYMBOLS_AND_PUNCTUATION,
			TANGUT,
			TANGUT_COMPONENTS,
			KANA_SUPPLEMENT,
			KANA_EXTENDED_A,
			NUSHU,
			DUPLOYAN,
			SHORTHAND_FORMAT_CONTROLS,
			BYZANTINE_MUSICAL_SYMBOLS,
			MUSICAL_SYMBOLS,
			ANCIENT_GREEK_MUSICAL_NOTATION,
			TAI_XUAN_JING_SYMBOLS,
			COUNTING_ROD_NUMERALS,
			MATHEMATICAL_ALPHANUMERIC_SYMBOLS,
			SUTTON_SIGNWRITING,
			GLAGOLITIC_SUPPLEMENT,
			MENDE_KIKAKUI,
			ADLAM,
			ARABIC_MATHEMATICAL_ALPHABETIC_SYMBOLS,
			MAHJONG_TILES,
			DOMINO_TILES,
			PLAYING_CARDS,
			ENCLOSED_ALPHANUMERIC_SUPPLEMENT,
			ENCLOSED_IDEOGRAPHIC_SUPPLEMENT,
			MISCELLANEOUS_SYMBOLS_AND_PICTOGRAPHS,
			EMOTICONS,
			ORNAMENTAL_DINGBATS,
			TRANSPORT_AND_MAP_SYMBOLS,
			ALCHEMICAL_SYMBOLS,
			GEOMETRIC_SHAPES_EXTENDED,
			SUPPLEMENTAL_ARROWS_C,
			SUPPLEMENTAL_SYMBOLS_AND_PICTOGRAPHS,
			CJK_UNIFIED_IDEOGRAPHS_EXTENSION_B,
			CJK_UNIFIED_IDEOGRAPHS_EXTENSION_C,
			CJK_UNIFIED_IDEOGRAPHS_EXTENSION_D,
			CJK_UNIFIED_IDEOGRAPHS_EXTENSION_E,
			CJK_UNIFIED_IDEOGRAPHS_EXTENSION_F,
			CJK_COMPATIBILITY_IDEOGRAPHS_SUPPLEMENT,
			TAGS,
			VARIATION_SELECTORS_SUPPLEMENT,
			SUPPLEMENTARY_PRIVATE_USE_AREA_A,
			/// <summary>
			/// Value 278, the same as the ordinal passed to UNKNOWN's two-argument constructor.
			/// </summary>
			UNKNOWN
		}
	}
}
