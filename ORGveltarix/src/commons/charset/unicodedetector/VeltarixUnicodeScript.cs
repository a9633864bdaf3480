namespace org.veltarix.commons.charset.unicodedetector
{
	/// <summary>
	/// Java-style enum of the scripts a code point can belong to. Each constant has a code (a MARC-8
	/// escape designator such as "(3" for a script MARC-8 can carry, else the ISO 15924 name such as
	/// "Arab"), a right-to-left flag, the Unicode blocks it owns, and the determiner that refines the
	/// block-based script per character (for example an Arabic-block letter that the basic Arabic
	/// MARC-8 set holds becomes ARABIC_BASIC). Scripts reached only through a determiner own no blocks.
	/// Latin and common characters give acj and aia, which UnicodeScriptFinder drops from the codes,
	/// so plain Latin text has no script code ("(B" is the caller's default).
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Final | global::IKVM.Attributes.Modifiers.Enum)]
	[global::IKVM.Attributes.Signature("Ljava/lang/Enum<Lorg/veltarix/commons/charset/unicodedetector/VeltarixUnicodeScript;>;")]
	public sealed class VeltarixUnicodeScript : global::java.lang.Enum
	{
		/// <summary>Latin that MARC-8 carries in its Latin sets (ASCII, ANSEL, combining marks, decomposable letters).</summary>
		public static readonly VeltarixUnicodeScript acj;
		/// <summary>Common characters (punctuation, symbols) that belong to no script.</summary>
		public static readonly VeltarixUnicodeScript aia;
		/// <summary>Inherited combining marks outside MARC-8; reported, but not a valid script code.</summary>
		public static readonly VeltarixUnicodeScript ahy;
		/// <summary>Code points whose block has no script (unassigned, private use).</summary>
		public static readonly VeltarixUnicodeScript ahz;
		public static readonly VeltarixUnicodeScript ARABIC_BASIC;
		public static readonly VeltarixUnicodeScript ARABIC_EXTENDED;
		public static readonly VeltarixUnicodeScript CYRILLIC_BASIC;
		public static readonly VeltarixUnicodeScript CYRILLIC_EXTENDED;
		/// <summary>MARC-8 Hebrew.</summary>
		public static readonly VeltarixUnicodeScript ahv;
		/// <summary>MARC-8 Greek.</summary>
		public static readonly VeltarixUnicodeScript ahw;
		/// <summary>Coptic: the Coptic block and the Coptic letters 3E2..3EF of the Greek block.</summary>
		public static readonly VeltarixUnicodeScript adi;
		/// <summary>MARC-8 East Asian (EACC).</summary>
		public static readonly VeltarixUnicodeScript CJK;
		/// <summary>Halfwidth CJK punctuation FF61..FF64; owns the halfwidth and fullwidth forms block.</summary>
		public static readonly VeltarixUnicodeScript aco;
		/// <summary>Halfwidth katakana FF65..FF9F.</summary>
		public static readonly VeltarixUnicodeScript acp;
		/// <summary>Halfwidth hangul FFA0..FFDC.</summary>
		public static readonly VeltarixUnicodeScript acq;

		// The scripts without a named member: "code[!]:BLOCK BLOCK ...", '!' marking right to left.
		// Each constant is named after its first block.
		private const string OTHER_SCRIPTS =
			"Latn:IPA_EXTENSIONS PHONETIC_EXTENSIONS PHONETIC_EXTENSIONS_SUPPLEMENT LATIN_EXTENDED_C LATIN_EXTENDED_D LATIN_EXTENDED_E LATIN_LIGATURES;" +
			"Armn:ARMENIAN ARMENIAN_LIGATURES;Syrc!:SYRIAC SYRIAC_SUPPLEMENT;Thaa!:THAANA;Nkoo!:NKO;Samr!:SAMARITAN;Mand!:MANDAIC;" +
			"Deva:DEVANAGARI DEVANAGARI_EXTENDED VEDIC_EXTENSIONS;Beng:BENGALI;Guru:GURMUKHI;Gujr:GUJARATI;Orya:ORIYA;Taml:TAMIL;Telu:TELUGU;" +
			"Knda:KANNADA;Mlym:MALAYALAM;Sinh:SINHALA SINHALA_ARCHAIC_NUMBERS;Thai:THAI;Laoo:LAO;Tibt:TIBETAN;" +
			"Mymr:MYANMAR MYANMAR_EXTENDED_A MYANMAR_EXTENDED_B;Geor:GEORGIAN GEORGIAN_SUPPLEMENT;" +
			"Ethi:ETHIOPIC ETHIOPIC_SUPPLEMENT ETHIOPIC_EXTENDED ETHIOPIC_EXTENDED_A;Cher:CHEROKEE CHEROKEE_SUPPLEMENT;" +
			"Cans:UNIFIED_CANADIAN_ABORIGINAL_SYLLABICS UNIFIED_CANADIAN_ABORIGINAL_SYLLABICS_EXTENDED;Ogam:OGHAM;Runr:RUNIC;Tglg:TAGALOG;" +
			"Hano:HANUNOO;Buhd:BUHID;Tagb:TAGBANWA;Khmr:KHMER KHMER_SYMBOLS;Mong:MONGOLIAN MONGOLIAN_SUPPLEMENT;Limb:LIMBU;Tale:TAI_LE;" +
			"Talu:NEW_TAI_LUE;Bugi:BUGINESE;Lana:TAI_THAM;Bali:BALINESE;Sund:SUNDANESE SUNDANESE_SUPPLEMENT;Batk:BATAK;Lepc:LEPCHA;" +
			"Olck:OL_CHIKI;Glag:GLAGOLITIC GLAGOLITIC_SUPPLEMENT;Tfng:TIFINAGH;Yiii:YI_SYLLABLES YI_RADICALS;Lisu:LISU;Vaii:VAI;" +
			"Bamu:BAMUM BAMUM_SUPPLEMENT;Sylo:SYLOTI_NAGRI;Phag:PHAGS_PA;Saur:SAURASHTRA;Kali:KAYAH_LI;Rjng:REJANG;Java:JAVANESE;Cham:CHAM;" +
			"Tavt:TAI_VIET;Mtei:MEETEI_MAYEK MEETEI_MAYEK_EXTENSIONS;Brai:BRAILLE_PATTERNS;Linb:LINEAR_B_SYLLABARY LINEAR_B_IDEOGRAMS;" +
			"Lyci:LYCIAN;Cari:CARIAN;Ital:OLD_ITALIC;Goth:GOTHIC;Perm:OLD_PERMIC;Ugar:UGARITIC;Xpeo:OLD_PERSIAN;Dsrt:DESERET;Shaw:SHAVIAN;" +
			"Osma:OSMANYA;Osge:OSAGE;Elba:ELBASAN;Aghb:CAUCASIAN_ALBANIAN;Lina:LINEAR_A;Cprt!:CYPRIOT_SYLLABARY;Armi!:IMPERIAL_ARAMAIC;" +
			"Palm!:PALMYRENE;Nbat!:NABATAEAN;Hatr!:HATRAN;Phnx!:PHOENICIAN;Lydi!:LYDIAN;Mero!:MEROITIC_HIEROGLYPHS;Merc!:MEROITIC_CURSIVE;" +
			"Khar!:KHAROSHTHI;Sarb!:OLD_SOUTH_ARABIAN;Narb!:OLD_NORTH_ARABIAN;Mani!:MANICHAEAN;Avst!:AVESTAN;Prti!:INSCRIPTIONAL_PARTHIAN;" +
			"Phli!:INSCRIPTIONAL_PAHLAVI;Phlp!:PSALTER_PAHLAVI;Orkh!:OLD_TURKIC;Hung!:OLD_HUNGARIAN;Brah:BRAHMI;Kthi:KAITHI;Sora:SORA_SOMPENG;" +
			"Cakm:CHAKMA;Mahj:MAHAJANI;Shrd:SHARADA;Khoj:KHOJKI;Mult:MULTANI;Sind:KHUDAWADI;Gran:GRANTHA;Newa:NEWA;Tirh:TIRHUTA;Sidd:SIDDHAM;" +
			"Modi:MODI;Takr:TAKRI;Ahom:AHOM;Wara:WARANG_CITI;Zanb:ZANABAZAR_SQUARE;Soyo:SOYOMBO;Pauc:PAU_CIN_HAU;Bhks:BHAIKSUKI;Marc:MARCHEN;" +
			"Gonm:MASARAM_GONDI;Xsux:CUNEIFORM CUNEIFORM_NUMBERS_AND_PUNCTUATION EARLY_DYNASTIC_CUNEIFORM;Egyp:EGYPTIAN_HIEROGLYPHS;" +
			"Hluw:ANATOLIAN_HIEROGLYPHS;Mroo:MRO;Bass:BASSA_VAH;Hmng:PAHAWH_HMONG;Plrd:MIAO;Tang:TANGUT TANGUT_COMPONENTS;Nshu:NUSHU;" +
			"Dupl:DUPLOYAN SHORTHAND_FORMAT_CONTROLS;Sgnw:SUTTON_SIGNWRITING;Mend!:MENDE_KIKAKUI;Adlm!:ADLAM";

		private static VeltarixUnicodeScript[] allScripts;

		private readonly string code;
		private readonly bool reverse;
		private readonly VeltarixUnicodeBlock[] blocks;
		private readonly ScriptDeterminer determiner;

		private VeltarixUnicodeScript(string name, int ordinal, string code, bool reverse, string blockNames, ScriptDeterminer determiner)
			: base(name, ordinal)
		{
			this.code = code;
			this.reverse = reverse;
			this.determiner = determiner;
			if (blockNames != null)
			{
				string[] names = global::java.lang.String.instancehelper_split(blockNames, " ");
				this.blocks = new VeltarixUnicodeBlock[names.Length];
				for (int i = 0; i < names.Length; i++)
				{
					this.blocks[i] = VeltarixUnicodeBlock.valueOf(names[i]);
				}
			}
		}

		public string getCode()
		{
			return this.code;
		}

		public bool isReverse()
		{
			return this.reverse;
		}

		public bool hasUnicodeBlocks()
		{
			return this.blocks != null && this.blocks.Length > 0;
		}

		public VeltarixUnicodeBlock[] getUnicodeBlocks()
		{
			return this.blocks == null ? new VeltarixUnicodeBlock[0] : (VeltarixUnicodeBlock[])this.blocks.Clone();
		}

		/// <summary>The script of ch, which lies in one of this script's blocks.</summary>
		public VeltarixUnicodeScript determineScript(int ch)
		{
			return this.determiner.determineScript(this, ch);
		}

		public static VeltarixUnicodeScript[] values()
		{
			return (VeltarixUnicodeScript[])allScripts.Clone();
		}

		public static VeltarixUnicodeScript valueOf(string name)
		{
			return (VeltarixUnicodeScript)global::java.lang.Enum.valueOf(global::ikvm.@internal.ClassLiteral<VeltarixUnicodeScript>.Value, name);
		}

		static VeltarixUnicodeScript()
		{
			ScriptDeterminer plain = DefaultScriptDeterminer.getDefaultDeterminer();
			ScriptDeterminer cjk = CjkScriptDeterminer.getInstance();
			global::java.util.ArrayList list = new global::java.util.ArrayList();
			list.add(acj = new VeltarixUnicodeScript("acj", list.size(), "(B", false, "BASIC_LATIN LATIN_1_SUPPLEMENT LATIN_EXTENDED_A LATIN_EXTENDED_B SPACING_MODIFIER_LETTERS COMBINING_DIACRITICAL_MARKS LATIN_EXTENDED_ADDITIONAL COMBINING_HALF_MARKS", plain));
			list.add(aia = new VeltarixUnicodeScript("aia", list.size(), "Zyyy", false, "GENERAL_PUNCTUATION SUPERSCRIPTS_AND_SUBSCRIPTS CURRENCY_SYMBOLS LETTERLIKE_SYMBOLS NUMBER_FORMS ARROWS MATHEMATICAL_OPERATORS MISCELLANEOUS_TECHNICAL CONTROL_PICTURES OPTICAL_CHARACTER_RECOGNITION ENCLOSED_ALPHANUMERICS BOX_DRAWING BLOCK_ELEMENTS GEOMETRIC_SHAPES MISCELLANEOUS_SYMBOLS DINGBATS MISCELLANEOUS_MATHEMATICAL_SYMBOLS_A SUPPLEMENTAL_ARROWS_A SUPPLEMENTAL_ARROWS_B MISCELLANEOUS_MATHEMATICAL_SYMBOLS_B SUPPLEMENTAL_MATHEMATICAL_OPERATORS MISCELLANEOUS_SYMBOLS_AND_ARROWS SUPPLEMENTAL_PUNCTUATION YIJING_HEXAGRAM_SYMBOLS MODIFIER_TONE_LETTERS COMMON_INDIC_NUMBER_FORMS SPECIALS AEGEAN_NUMBERS ANCIENT_SYMBOLS PHAISTOS_DISC RUMI_NUMERAL_SYMBOLS BYZANTINE_MUSICAL_SYMBOLS MUSICAL_SYMBOLS TAI_XUAN_JING_SYMBOLS COUNTING_ROD_NUMERALS MATHEMATICAL_ALPHANUMERIC_SYMBOLS MAHJONG_TILES DOMINO_TILES PLAYING_CARDS ENCLOSED_ALPHANUMERIC_SUPPLEMENT MISCELLANEOUS_SYMBOLS_AND_PICTOGRAPHS EMOTICONS ORNAMENTAL_DINGBATS TRANSPORT_AND_MAP_SYMBOLS ALCHEMICAL_SYMBOLS GEOMETRIC_SHAPES_EXTENDED SUPPLEMENTAL_ARROWS_C SUPPLEMENTAL_SYMBOLS_AND_PICTOGRAPHS", plain));
			list.add(ahy = new VeltarixUnicodeScript("ahy", list.size(), "Zinh", false, "COMBINING_DIACRITICAL_MARKS_EXTENDED COMBINING_DIACRITICAL_MARKS_SUPPLEMENT COMBINING_DIACRITICAL_MARKS_FOR_SYMBOLS VARIATION_SELECTORS VARIATION_SELECTORS_SUPPLEMENT", plain));
			list.add(ahz = new VeltarixUnicodeScript("ahz", list.size(), "Zzzz", false, null, plain));
			list.add(ARABIC_BASIC = new VeltarixUnicodeScript("ARABIC_BASIC", list.size(), "(3", true, null, plain));
			list.add(ARABIC_EXTENDED = new VeltarixUnicodeScript("ARABIC_EXTENDED", list.size(), "(4", true, null, plain));
			list.add(CYRILLIC_BASIC = new VeltarixUnicodeScript("CYRILLIC_BASIC", list.size(), "(N", false, null, plain));
			list.add(CYRILLIC_EXTENDED = new VeltarixUnicodeScript("CYRILLIC_EXTENDED", list.size(), "(Q", false, null, plain));
			list.add(ahv = new VeltarixUnicodeScript("ahv", list.size(), "(2", true, null, plain));
			list.add(ahw = new VeltarixUnicodeScript("ahw", list.size(), "(S", false, null, plain));
			list.add(CJK = new VeltarixUnicodeScript("CJK", list.size(), "$1", false, null, plain));
			list.add(adi = new VeltarixUnicodeScript("adi", list.size(), "Copt", false, "COPTIC COPTIC_EPACT_NUMBERS", plain));
			list.add(aco = new VeltarixUnicodeScript("aco", list.size(), "Hani", false, "HALFWIDTH_AND_FULLWIDTH_FORMS", new WidthScriptDeterminer()));
			list.add(acp = new VeltarixUnicodeScript("acp", list.size(), "Hrkt", false, null, plain));
			list.add(acq = new VeltarixUnicodeScript("acq", list.size(), "Hang", false, null, plain));
			list.add(new VeltarixUnicodeScript("ARABIC", list.size(), "Arab", true, "ARABIC ARABIC_SUPPLEMENT ARABIC_EXTENDED_A ARABIC_PRESENTATION_FORMS_A ARABIC_PRESENTATION_FORMS_B ARABIC_MATHEMATICAL_ALPHABETIC_SYMBOLS", new ArabicScriptDeterminer()));
			list.add(new VeltarixUnicodeScript("CYRILLIC", list.size(), "Cyrl", false, "CYRILLIC CYRILLIC_SUPPLEMENT CYRILLIC_EXTENDED_A CYRILLIC_EXTENDED_B CYRILLIC_EXTENDED_C", new CyrillicScriptDeterminer()));
			list.add(new VeltarixUnicodeScript("HEBREW", list.size(), "Hebr", true, "HEBREW HEBREW_PRESENTATION_FORMS", new HebrewScriptDeterminer()));
			list.add(new VeltarixUnicodeScript("GREEK", list.size(), "Grek", false, "GREEK_AND_COPTIC GREEK_EXTENDED ANCIENT_GREEK_NUMBERS ANCIENT_GREEK_MUSICAL_NOTATION", new GreekScriptDeterminer()));
			list.add(new VeltarixUnicodeScript("HAN", list.size(), "Hani", false, "CJK_RADICALS_SUPPLEMENT KANGXI_RADICALS IDEOGRAPHIC_DESCRIPTION_CHARACTERS CJK_SYMBOLS_AND_PUNCTUATION KANBUN CJK_STROKES ENCLOSED_CJK_LETTERS_AND_MONTHS CJK_COMPATIBILITY CJK_UNIFIED_IDEOGRAPHS_EXTENSION_A CJK_UNIFIED_IDEOGRAPHS CJK_COMPATIBILITY_IDEOGRAPHS VERTICAL_FORMS CJK_COMPATIBILITY_FORMS SMALL_FORM_VARIANTS IDEOGRAPHIC_SYMBOLS_AND_PUNCTUATION ENCLOSED_IDEOGRAPHIC_SUPPLEMENT CJK_UNIFIED_IDEOGRAPHS_EXTENSION_B CJK_UNIFIED_IDEOGRAPHS_EXTENSION_C CJK_UNIFIED_IDEOGRAPHS_EXTENSION_D CJK_UNIFIED_IDEOGRAPHS_EXTENSION_E CJK_UNIFIED_IDEOGRAPHS_EXTENSION_F CJK_COMPATIBILITY_IDEOGRAPHS_SUPPLEMENT", cjk));
			list.add(new VeltarixUnicodeScript("KANA", list.size(), "Hrkt", false, "HIRAGANA KATAKANA KATAKANA_PHONETIC_EXTENSIONS KANA_SUPPLEMENT KANA_EXTENDED_A", cjk));
			list.add(new VeltarixUnicodeScript("HANGUL", list.size(), "Hang", false, "HANGUL_JAMO HANGUL_COMPATIBILITY_JAMO HANGUL_JAMO_EXTENDED_A HANGUL_SYLLABLES HANGUL_JAMO_EXTENDED_B", cjk));
			list.add(new VeltarixUnicodeScript("BOPOMOFO", list.size(), "Bopo", false, "BOPOMOFO BOPOMOFO_EXTENDED", cjk));
			string[] others = global::java.lang.String.instancehelper_split(OTHER_SCRIPTS, ";");
			for (int i = 0; i < others.Length; i++)
			{
				int colon = others[i].IndexOf(':');
				string blockNames = others[i].Substring(colon + 1);
				bool rtl = others[i][colon - 1] == '!';
				string code = others[i].Substring(0, rtl ? colon - 1 : colon);
				string name = blockNames.IndexOf(' ') < 0 ? blockNames : blockNames.Substring(0, blockNames.IndexOf(' '));
				list.add(new VeltarixUnicodeScript(name, list.size(), code, rtl, blockNames, plain));
			}
			object[] array = list.toArray();
			allScripts = new VeltarixUnicodeScript[array.Length];
			global::java.lang.System.arraycopy(array, 0, allScripts, 0, array.Length);
		}
	}
}
