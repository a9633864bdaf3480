/*
 * Converts text between Unicode and MARC-8 style strings, in which escape sequences switch among
 * Roman, CJK (EACC), Hebrew, Arabic, Cyrillic and Greek character sets, and reports which
 * characters fall outside what the MARC side can hold. MarcToUnicode and UnicodeToMarc walk the
 * input one character at a time and keep the current character set in a local mode. Each character
 * is resolved through ALAChars first and then through a per-script lookup table. Those tables are
 * Hashtables of upper-case hex strings, loaded lazily from binary-serialized files under the
 * application path and dropped by Dispose. Script decisions come from the first code scriptFinder
 * reports, and conversion problems set m_Error instead of throwing; m_Error stays set until
 * ResetError.
 */
namespace UtilityLib
{
    /// <summary>
    /// Holds one application path and the lazily loaded tables, so one instance serves many
    /// conversions. The Hashtables and m_Error are plain instance fields with no locking, and any
    /// conversion call may load a table or change m_Error.
    /// </summary>
    public class Translate
    {
        /// <summary>
        /// Last problem recorded by a conversion: MarcToUnicode sets BadMarcCode and UnicodeToMarc
        /// sets BadUnicode. Only ResetError sets it back, so a caller that checks it per string
        /// must reset it between strings.
        /// </summary>
        private Utility.TranslationErrorCondition m_Error;
        
        /// <summary>
        /// EACC-to-Unicode table for CJK decoding, keyed by the three EACC bytes as six upper-case
        /// hex digits, with the Unicode value as a hex string; read by MarcToUnicode and
        /// GetUnicode.
        /// </summary>
        private System.Collections.Hashtable m_EACC2UnicodeHT;
        /// <summary>
        /// Unicode-to-EACC table keyed by four upper-case hex digits; only the CJK overload of
        /// ValidateUnicodeString reads it, as a membership test, while UnicodeToMarc converts CJK
        /// through eaccTables instead.
        /// </summary>
        private System.Collections.Hashtable m_Unicode2EACCHT;

        /// <summary>
        /// The per-script tables share one layout: Unicode2MARC tables map four upper-case hex
        /// digits of a code unit to a MARC byte written as hex, and MARC2Unicode tables map a MARC
        /// byte written as two or more upper-case hex digits to a Unicode value as hex. _B is the
        /// basic set and _E the extended set, and each stays null until its Init method first runs.
        /// </summary>
        private System.Collections.Hashtable m_ArabicUnicode2MARC_B_HT;
        private System.Collections.Hashtable m_ArabicMARC2Unicode_B_HT;
        private System.Collections.Hashtable m_ArabicUnicode2MARC_E_HT;
        private System.Collections.Hashtable m_ArabicMARC2Unicode_E_HT;
        
        private System.Collections.Hashtable m_HebrewMARC2Unicode_B_HT;
        private System.Collections.Hashtable m_HebrewUnicode2MARC_B_HT;
        
        private System.Collections.Hashtable m_CyrillicUnicode2MARC_B_HT;
        private System.Collections.Hashtable m_CyrillicMARC2Unicode_B_HT;
        private System.Collections.Hashtable m_CyrillicUnicode2MARC_E_HT;
        private System.Collections.Hashtable m_CyrillicMARC2Unicode_E_HT;

        private System.Collections.Hashtable m_GreekMARC2Unicode_B_HT;
        private System.Collections.Hashtable m_GreekUnicode2MARC_B_HT;

        /// <summary>
        /// Folder the table files are read from. When it is null or empty, every Init method leaves
        /// its table null, and the branches that need that table then write nothing for the
        /// characters they handle.
        /// </summary>
        private string m_sAppPath = "";
        
        /// <summary>
        /// Every script decision in this class takes only the first code this finder returns for
        /// the string it is given, and treats an empty result as no code.
        /// </summary>
        private org.veltarix.commons.charset.unicodedetector.UnicodeScriptFinder scriptFinder = new org.veltarix.commons.charset.unicodedetector.UnicodeScriptFinder();
        /// <summary>
        /// Turns a Unicode character straight into a packed three-byte EACC value for
        /// UnicodeToMarc, with no table file; a result of zero means there is no mapping.
        /// </summary>
        private ORG.veltarix.LocalCharConverter.UnicodeTable eaccTables = new ORG.veltarix.LocalCharConverter.EaccTables();
        /// <summary>
        /// Answers whether a script code belongs to a right-to-left script, for isRTLScriptCode and
        /// isRTLScript.
        /// </summary>
        private org.veltarix.commons.charset.unicodedetector.UnicodeValidator validator = new org.veltarix.commons.charset.unicodedetector.UnicodeValidator();

        /// <summary>
        /// Only stores the path. No table is read until a conversion first needs it, so a path
        /// whose files can't be opened only shows up later, as an exception from InitHashTable.
        /// </summary>
        public Translate(string sAppPath) 
        {
            m_sAppPath = sAppPath;
        }

		/// <summary>
		/// Empties and drops every lookup table. The instance stays usable afterwards: each Init
		/// method checks for null, so the next conversion that needs a table reads it from disk
		/// again. m_Error and the scriptFinder, eaccTables and validator objects are left as they
		/// are.
		/// </summary>
		public void Dispose() 
		{
            // Each table is cleared before its reference is dropped, so any other holder of the
            // same Hashtable object also sees it empty.
            if (m_EACC2UnicodeHT != null) 
			{
                m_EACC2UnicodeHT.Clear();
            }
            if (m_Unicode2EACCHT != null) 
			{
                m_Unicode2EACCHT.Clear();
            }

            if (m_ArabicUnicode2MARC_B_HT != null) 
			{
                m_ArabicUnicode2MARC_B_HT.Clear();
            }

            if (m_ArabicMARC2Unicode_B_HT != null) 
			{
                m_ArabicMARC2Unicode_B_HT.Clear();
            }

            if (m_ArabicUnicode2MARC_E_HT != null) 
			{
                m_ArabicUnicode2MARC_E_HT.Clear();
            }

            if (m_ArabicMARC2Unicode_E_HT != null) 
			{
                m_ArabicMARC2Unicode_E_HT.Clear();
            }

            if (m_HebrewMARC2Unicode_B_HT != null) 
			{
                m_HebrewMARC2Unicode_B_HT.Clear();
            }

            if (m_HebrewUnicode2MARC_B_HT != null) 
			{
                m_HebrewUnicode2MARC_B_HT.Clear();
            }

            if (m_CyrillicUnicode2MARC_B_HT != null) 
			{
                m_CyrillicUnicode2MARC_B_HT.Clear();
            }

            if (m_CyrillicMARC2Unicode_B_HT != null) 
			{
                m_CyrillicMARC2Unicode_B_HT.Clear();
            }

            if (m_CyrillicUnicode2MARC_E_HT != null) 
			{
                m_CyrillicUnicode2MARC_E_HT.Clear();
            }

            if (m_CyrillicMARC2Unicode_E_HT != null) 
			{
                m_CyrillicMARC2Unicode_E_HT.Clear();
            }

            if (m_GreekMARC2Unicode_B_HT != null) 
			{
                m_GreekMARC2Unicode_B_HT.Clear();
            }

            if (m_GreekUnicode2MARC_B_HT != null) 
			{
                m_GreekUnicode2MARC_B_HT.Clear();
            }

            m_EACC2UnicodeHT = null;
            m_Unicode2EACCHT = null;
            m_ArabicUnicode2MARC_B_HT = null;
            m_ArabicMARC2Unicode_B_HT = null;
            m_ArabicUnicode2MARC_E_HT = null;
            m_ArabicMARC2Unicode_E_HT = null;
            m_HebrewMARC2Unicode_B_HT = null;
            m_HebrewUnicode2MARC_B_HT = null;
            m_CyrillicUnicode2MARC_B_HT = null;
            m_CyrillicMARC2Unicode_B_HT = null;
            m_CyrillicUnicode2MARC_E_HT = null;
            m_CyrillicMARC2Unicode_E_HT = null;
            m_GreekMARC2Unicode_B_HT = null;
            m_GreekUnicode2MARC_B_HT = null;
        }

        /// <summary>
        /// Reading the condition doesn't clear it; ResetError does.
        /// </summary>
        public Utility.TranslationErrorCondition Error 
		{
            get { return m_Error; }
        }

        public void ResetError() 
        {
            m_Error = Utility.TranslationErrorCondition.NoError;
        }

        /// <summary>
        /// Maps the recorded condition to a message from the resource strings. For NoError, and for
        /// any condition other than BadUnicode and BadMarcCode, it returns null, so callers must
        /// check for null before showing it.
        /// </summary>
        public string GetTranslationErrorMsg() 
        { 
                string sMsg = null;

                if (m_Error == Utility.TranslationErrorCondition.BadUnicode) 
                {
                    sMsg = Resources.LoadString(Resources.Type.eMessage, "msgInvalidExportCharacters");
                }
                else if (m_Error == Utility.TranslationErrorCondition.BadMarcCode) 
                {
                    sMsg = Resources.LoadString(Resources.Type.eMessage, "msgImportTranslationError");
                }
                    
            return (sMsg);       
        }

        /// <summary>
        /// validator is set by its field initializer and never reassigned in this class, so the
        /// answer comes from isReverseScriptCode.
        /// </summary>
        public bool isRTLScriptCode(string sScriptCode)
        {
            var bIsRTLScriptCode = false;
            if (validator != null)
            {
                bIsRTLScriptCode = validator.isReverseScriptCode(sScriptCode);
            }

            return (bIsRTLScriptCode);
        }

        /// <summary>
        /// Classifies one character through scriptFinder and asks the validator whether its first
        /// script code is right-to-left. When the finder reports no code, the empty string goes to
        /// the validator unchanged.
        /// </summary>
        public bool isRTLScript(char ch)
        {
            var bIsRTLScriptCode = false;
            if (validator != null)
            {
                string sVal = new string(ch, 1);
                string sScriptCode = "";
                java.util.List codes = scriptFinder.getScriptCodes(sVal);
                if (codes.size() > 0)
                {
                    sScriptCode = (string)codes.get(0);
                }
                bIsRTLScriptCode = validator.isReverseScriptCode(sScriptCode);
            }

            return (bIsRTLScriptCode);

        }

        /// <summary>
        /// Joins every script code the finder reports for the whole string, in its order, with
        /// single spaces. For example, the codes "(3" and "Latn" give "(3 Latn", and no codes give
        /// an empty string.
        /// </summary>
        public string GetAllScripts(string sSrc)
        {
            string sAllScriptCodes = "";
            java.util.List codes = scriptFinder.getScriptCodes(sSrc);
            for (int Idx = 0; Idx < codes.size(); Idx++)
            {
                string sScriptCode = (string)codes.get(Idx);
                // The separator is added only when something is already there, so the string never
                // starts with a space; the trim below then removes any outer whitespace the codes
                // themselves carry.
                if (ikvm.extensions.ExtensionMethods.length(sAllScriptCodes) > 0)
                {
                    sAllScriptCodes += " ";
                }
                sAllScriptCodes += sScriptCode;
            }
            sAllScriptCodes = ikvm.extensions.ExtensionMethods.trim(sAllScriptCodes);
            return (sAllScriptCodes);
        }

        /// <summary>
        /// Reports whether one code unit belongs to a script this code treats as outside MARC. The
        /// first script code for the character comes back through sNonMarcCode whatever the answer,
        /// so a caller gets the code even for supported or unlisted scripts. With no code,
        /// sNonMarcCode stays empty and the result is false. The uint is cast to char, so values
        /// above 0xFFFF lose their upper bits.
        /// </summary>
        public bool GetNonMarcCode(uint uVal, out string sNonMarcCode)
        {
            sNonMarcCode = "";
            bool isNonMarc = false; // other value set to false to indicate there should be no code reported.

            string sVal = new string(new char[] { (char)uVal });
            java.util.List codes = scriptFinder.getScriptCodes(sVal);
            if (codes.size() > 0)
            {
                sNonMarcCode = (string)codes.get(0);
            }

            // The two-character codes are the same finals MarcToUnicode recognises after an
            // escape, for example "(3" or "$1", and they count as MARC. The four-letter codes
            // listed next count as non-MARC. Anything unlisted, including an empty code, returns
            // false.
            switch (sNonMarcCode)
            {
                // MARC script codes.
                case "(3":      // Arabic
                case "(4":      // Arabic Extended
                case "(N":      // Cyrillic 
                case "(Q":      // Cyrillic Extended
                case "(2":      // Hebrew
                case "(S":      // Greek
                case "$1":      // CJK
                    isNonMarc = false;      // No, they are MARC
                    break;

                //all other scripts not supported.
                case "Grek": 
                case "Copt": 
                case "Hebr":
                case "Hani":
                case "Hrkt":
                case "Hang":
                case "Latn":
                case "Arab":
                case "Nkoo":
                case "Mand":
                case "Mend":
                case "Samr":
                case "Thaa":
                case "Olck":
                case "Orya":
                case "Shaw":
                case "Sund":
                case "Osma":
                case "Saur":
                case "Gujr":
                case "Guru":
                case "Sinh":
                case "Khmr":
                case "Syrc":
                case "Cyrl": 
                    isNonMarc = true; // yes, it is NonMarc
                    break;
                // Unlisted and empty codes land here, so a character the finder can't classify
                // passes ValidateUnicodeString and FilterNonMarc unchanged.
                default:
                    isNonMarc = false; // other value set to false to indicate there should be no code reported.
                    break;
            }

            return(isNonMarc);
        }

        /// <summary>
        /// True when GetRange puts the character in the CJK set; the uint is truncated to a char
        /// first. ValidateUnicodeString passes chars, which widen to uint implicitly.
        /// </summary>
        public bool IsCJK(uint uVal)
        {
            bool bIsCJK = false;
            if (GetRange((char)uVal) == Utility.MARCLanguageTypes.CJK)
            {
                bIsCJK = true;
            }
            return (bIsCJK);
        }


        /// <summary>
        /// Same as the two-argument form called with false.
        /// </summary>
        public string GetScript(string sSrc)
        {
            return(GetScript(sSrc, false));
        }

        public string GetScript(string sSrc, bool bBreakOnDiacritic)
        {
            // Default used when the finder reports nothing, so an empty or unclassified string
            // yields the Roman final "(B".
            string sScriptCode = "(B";

            // Only the first code counts, so for mixed text the answer is whichever script the
            // finder lists first.
            java.util.List codes = scriptFinder.getScriptCodes(sSrc);
            if (codes.size() > 0)
            {
                sScriptCode = (string)codes.get(0);
            }

            return sScriptCode;
        }

        /// <summary>
        /// Compares a hex code string, ignoring case, against the first column of
        /// m_asOverlapCharacters and stops at the first hit. For example, "201c" and "201C" both
        /// match the first row.
        /// </summary>
        private bool TestForOverlapChar(string sChar)
        {
            bool bIsOverlapped = false;

            sChar = sChar.ToLower();
            for (int Idx=0; (Idx < m_asOverlapCharacters.GetLength(0) && !bIsOverlapped); Idx++)
            {
                if (m_asOverlapCharacters[Idx, 0].ToLower() == sChar)
                {
                    bIsOverlapped = true;
                }
            }
            return(bIsOverlapped);
        }

        /// <summary>
        /// Runs the same case-insensitive search as TestForOverlapChar but returns the matching
        /// row's second column in lower case, or an empty string when no row matches.
        /// </summary>
        private string GetOverlappedPreference(string sChar)
        {
            bool bIsOverlapped = false;
            string sNonOver = "";

            sChar = sChar.ToLower();
            for (int Idx = 0; (Idx < m_asOverlapCharacters.GetLength(0) && !bIsOverlapped); Idx++)
            {
                if (m_asOverlapCharacters[Idx, 0].ToLower() == sChar)
                {
                    sNonOver = m_asOverlapCharacters[Idx, 1].ToLower();
                    bIsOverlapped = true;
                }
            }
            return (sNonOver);
        }

        /// <summary>
        /// Decodes a MARC string to Unicode in one left-to-right pass. An escape (char 27) followed
        /// by one of the listed two-character finals changes eType, the set used for the characters
        /// after it, and the text starts in Roman. In Roman mode characters map through ALAChars or
        /// pass through unchanged. In the script modes, combining marks map through ALAChars and
        /// every other character goes through that script's table, with CJK taken three bytes at a
        /// time. Unmapped script bytes become U+220E and set BadMarcCode, and a null sSrc throws.
        /// </summary>
        public string MarcToUnicode(string sSrc) 
        {
            string sUnicode = "";
            byte[] byEACC = new byte[3];
            int byCnt = 0;
            int Idx = 0;
            // An escape is examined only when two more characters follow it: Idx <= Length - 3
            // keeps Idx + 2 in range, so an escape in either of the last two positions is
            // converted as an ordinary character.
            int Len = sSrc.Length - 3;
            string sBytes = "";
            Utility.MARCLanguageTypes eType = Utility.MARCLanguageTypes.Roman;

            for (Idx = 0; Idx < sSrc.Length; Idx++) 
            {
                // After a recognised escape, Idx jumps past its three characters and the character
                // found there is processed in this same pass. An escape whose final isn't listed
                // leaves Idx alone, so the escape character itself goes through the conversion
                // below like any other.
                if ((sSrc[Idx] == 27) && (Idx <= Len)) 
                {
                    if ((sSrc[Idx+1] == '(') && (sSrc[Idx+2] == 'B')) 
                    {
                        eType = Utility.MARCLanguageTypes.Roman;
                        Idx += 3;
                    }	
                    else if ((sSrc[Idx+1] == '$') && (sSrc[Idx+2] == '1')) 
                    {
                        eType = Utility.MARCLanguageTypes.CJK;
                        Idx += 3;
                    }	
                    else if ((sSrc[Idx+1] == '(') && (sSrc[Idx+2] == '2')) 
                    {
                        eType = Utility.MARCLanguageTypes.HebrewBasic;
                        Idx += 3;
                    }	
                    else if ((sSrc[Idx+1] == '(') && (sSrc[Idx+2] == '3')) 
                    {
                        eType = Utility.MARCLanguageTypes.ArabicBasic;
                        Idx += 3;
                    }
                    else if ((sSrc[Idx+1] == '(') && (sSrc[Idx+2] == '4')) 
                    {
                        eType = Utility.MARCLanguageTypes.ArabicExt;
                        Idx += 3;
                    }
                    else if ((sSrc[Idx+1] == '(') && (sSrc[Idx+2] == 'N')) 
                    {
                        eType = Utility.MARCLanguageTypes.CyrillicBasic;
                        Idx += 3;
                    }	
                    else if ((sSrc[Idx+1] == '(') && (sSrc[Idx+2] == 'Q')) 
                    {
                        eType = Utility.MARCLanguageTypes.CyrillicExt;
                        Idx += 3;
                    }	
                    else if ((sSrc[Idx+1] == '(') && (sSrc[Idx+2] == 'S')) 
                    {
                        eType = Utility.MARCLanguageTypes.GreekBasic;
                        Idx +=3;
                    }
                }

                if (Idx < sSrc.Length) 
                {
                    // Spaces skip every lookup and are copied as they are in any mode, so a space
                    // inside CJK text does not count toward a three-byte group.
                    if (sSrc[Idx] != ' ') 
                    {
                        long ll = 0;
                        // Roman characters go straight to the ALA lookup. In the other modes only
                        // characters that ALAChars marks as combining for that set get a direct
                        // Unicode value; all others leave ll at zero and reach the per-script
                        // tables below.
                        if (eType == Utility.MARCLanguageTypes.Roman) 
                        {
                            ll = ALAChars.GetUnicodeFromALA(sSrc[Idx]);
                        } 
                        else 
                        {
                            if (ALAChars.IsMarcCombining(sSrc[Idx], eType)) 
                            {
                                ll = ALAChars.GetLangSpecificUnicode(sSrc[Idx], eType);
                            } 
                            else 
                            {
                                ll = 0; 
                            }
                        }

                        // A nonzero result is final. It is written at once, even in CJK mode, and
                        // does not count toward a pending CJK byte group.
                        if (ll != 0) 
                        {
                            sUnicode += ((char) ll).ToString();
                        } 
                        else if (sSrc[Idx] == '\u008D') 
                        {
                            // Bytes 0x8D and 0x8E become U+200D and U+200C, the zero width joiner
                            // and non-joiner; UnicodeToMarc maps them back the other way.
                            sUnicode += "\u200D";
                        } 
                        else if (sSrc[Idx] == '\u008E') 
                        {
                            sUnicode += "\u200C";
                        } 
                        else 
                        {
                            // Characters that reach this point had no direct ALA value, and the
                            // current mode picks the table that resolves them.
                            switch (eType) 
                            {
                                case Utility.MARCLanguageTypes.CJK:
                                    // Only the low byte of each char is kept, so the input is
                                    // expected to carry one byte per char. No lookup happens until
                                    // three bytes have been collected.
                                    byEACC[byCnt] = (byte) sSrc[Idx];
                                    sBytes += sSrc[Idx].ToString();
                                    byCnt++;
                                    if (byCnt >= 3) 
                                    {
                                        // The key is the three bytes as six upper-case hex digits.
                                        // For example, bytes 0x21, 0x30 and 0x64 give "213064".
                                        string sEACCChk = byEACC[0].ToString("x2") + byEACC[1].ToString("x2") + byEACC[2].ToString("x2");
                                        sEACCChk = sEACCChk.ToUpper();
                                        // The table loads on the first complete group. If
                                        // m_sAppPath is empty, the table stays null, and each
                                        // group is then consumed with no output and no error.
                                        if (m_EACC2UnicodeHT == null) 
                                        {
                                            InitE2UHT(m_sAppPath);
                                        }
                                        if (m_EACC2UnicodeHT != null) 
                                        {
                                            string sVal = (string)m_EACC2UnicodeHT[sEACCChk];

                                            if ((sVal != null) && (sVal.Length > 0)) 
                                            {
                                                try 
                                                {
                                                    // Table values are hex strings. A value that fails
                                                    // to parse adds nothing and sets no error, and only
                                                    // the low 16 bits of the parsed int survive the char
                                                    // cast.
                                                    sUnicode += ((char) int.Parse(sVal, System.Globalization.NumberStyles.HexNumber)).ToString();
                                                } 
                                                catch 
                                                {
                                                }
                                            } 
                                            else 
                                            {
                                                // A group with no table entry is replaced by U+220E
                                                // in the output, and m_Error records the failure
                                                // while decoding goes on.
                                                sUnicode += "\u220E";    // not so nice ALA character
                                                m_Error = Utility.TranslationErrorCondition.BadMarcCode;
                                            }
                                        }
                                        // The buffer resets after every complete group, whether or
                                        // not it was found, so the next three bytes start a new
                                        // key.
                                        sBytes = "";
                                        byEACC[0] = 0;
                                        byEACC[1] = 0;
                                        byEACC[2] = 0;
                                        byCnt = 0;
                                    }
                                    break;
                                // Hebrew, Greek, Arabic and Cyrillic modes work one byte per
                                // character. The table loads on first use, the code unit becomes a
                                // hex key, and the hex value found becomes one char.
                                case Utility.MARCLanguageTypes.HebrewBasic:
                                {
                                    if (m_HebrewMARC2Unicode_B_HT == null) 
                                    {
                                        InitHebrewMARC2Unicode_B_HT(m_sAppPath);
                                    }
                                    if (m_HebrewMARC2Unicode_B_HT != null) 
                                    {
                                        // The key uses at least two upper-case hex digits: 0xE0
                                        // gives "E0", while a char above 0xFF gives a longer key
                                        // such as "1E0".
                                        string sEACHChk = string.Format("{0:x2}", (ushort)sSrc[Idx]);
                                        sEACHChk = sEACHChk.ToUpper();

                                        string sVal =  (string)m_HebrewMARC2Unicode_B_HT[ sEACHChk ];

                                        if ((sVal != null) && (sVal.Length > 0)) 
                                        {
                                            try 
                                            {
                                                // ushort.Parse throws for a value that isn't hex or
                                                // is above FFFF. The empty catch then drops the
                                                // character without setting m_Error.
                                                ushort nInt = ushort.Parse(sVal, System.Globalization.NumberStyles.HexNumber);
                                                sUnicode += ((char) nInt).ToString();
                                            } 
                                            catch 
                                            {
                                            }
                                        } 
                                        else 
                                        {
                                            // For an unmapped byte, U+220E goes in its place and
                                            // BadMarcCode is recorded, but decoding continues with
                                            // the next character.
                                            sUnicode += "\u220E";    // not so nice ALA character
                                            m_Error = Utility.TranslationErrorCondition.BadMarcCode;
                                        }
                                    }

                                    break;
                                }   // End of Case HebrewBasic

                                // Same steps as the Hebrew case, using the Greek basic table.
                                case Utility.MARCLanguageTypes.GreekBasic:
                                {
                                    if (m_GreekMARC2Unicode_B_HT == null) 
                                    {
                                        InitGreekMARC2Unicode_B_HT(m_sAppPath);
                                    }
                                    if (m_GreekMARC2Unicode_B_HT != null) 
                                    {
                                        string sEACHChk = string.Format("{0:x2}", (ushort)sSrc[Idx]);
                                        sEACHChk = sEACHChk.ToUpper();

                                        string sVal =  (string)m_GreekMARC2Unicode_B_HT[ sEACHChk ];

                                        if ((sVal != null) && (sVal.Length > 0)) 
                                        {
                                            try 
                                            {
                                                ushort nInt = ushort.Parse(sVal, System.Globalization.NumberStyles.HexNumber);
                                                sUnicode += ((char) nInt).ToString();
                                            } 
                                            catch 
                                            {
                                            }
                                        } 
                                        else 
                                        {
                                            sUnicode += "\u220E";    // not so nice ALA character
                                            m_Error = Utility.TranslationErrorCondition.BadMarcCode;
                                        }
                                    }

                                    break;
                                }   // End of Case GreekBasic
                                // Same steps as the Hebrew case, using the Arabic basic table.
                                case Utility.MARCLanguageTypes.ArabicBasic:
                                {
                                    if (m_ArabicMARC2Unicode_B_HT == null) 
                                    {
                                        InitArabicMARC2Unicode_B_HT(m_sAppPath);
                                    }
                                    if (m_ArabicMARC2Unicode_B_HT != null) 
                                    {
                                        string sEACHChk = string.Format("{0:x2}", (ushort)sSrc[Idx]);
                                        sEACHChk = sEACHChk.ToUpper();

                                        string sVal =  (string)m_ArabicMARC2Unicode_B_HT[ sEACHChk ];

                                        if ((sVal != null) && (sVal.Length > 0)) 
                                        {
                                            try 
                                            {
                                                ushort nInt = ushort.Parse(sVal, System.Globalization.NumberStyles.HexNumber);
                                                sUnicode += ((char) nInt).ToString();
                                            } 
                                            catch 
                                            {
                                            }
                                        } 
                                        else 
                                        {
                                            sUnicode += "\u220E";    // not so nice ALA character
                                            m_Error = Utility.TranslationErrorCondition.BadMarcCode;
                                        }
                                    }

                                    break;
                                }   // End of Case ArabicBasic

                                // Same steps as the Hebrew case, using the Arabic extended table.
                                case Utility.MARCLanguageTypes.ArabicExt:
                                {
                                    if (m_ArabicMARC2Unicode_E_HT == null) 
                                    {
                                        InitArabicMARC2Unicode_E_HT(m_sAppPath);
                                    }
                                    if (m_ArabicMARC2Unicode_E_HT != null) 
                                    {
                                        string sEACHChk = string.Format("{0:x2}", (ushort)sSrc[Idx]);
                                        sEACHChk = sEACHChk.ToUpper();

                                        string sVal =  (string)m_ArabicMARC2Unicode_E_HT[ sEACHChk ];

                                        if ((sVal != null) && (sVal.Length > 0)) 
                                        {
                                            try 
                                            {
                                                ushort nInt = ushort.Parse(sVal, System.Globalization.NumberStyles.HexNumber);
                                                sUnicode += ((char) nInt).ToString();
                                            } 
                                            catch 
                                            {
                                            }
                                        } 
                                        else 
                                        {
                                            sUnicode += "\u220E";    // not so nice ALA character
                                            m_Error = Utility.TranslationErrorCondition.BadMarcCode;
                                        }
                                    }

                                    break;
                                }   // End of Case ArabicExt

                                // Same steps as the Hebrew case, using the Cyrillic basic table.
                                case Utility.MARCLanguageTypes.CyrillicBasic:
                                {
                                    if (m_CyrillicMARC2Unicode_B_HT == null) 
                                    {
                                        InitCyrillicMARC2Unicode_B_HT(m_sAppPath);
                                    }
                                    if (m_CyrillicMARC2Unicode_B_HT != null) 
                                    {
                                        string sEACHChk = string.Format("{0:x2}", (ushort)sSrc[Idx]);
                                        sEACHChk = sEACHChk.ToUpper();

                                        string sVal =  (string)m_CyrillicMARC2Unicode_B_HT[ sEACHChk ];

                                        if ((sVal != null) && (sVal.Length > 0)) 
                                        {
                                            try 
                                            {
                                                ushort nInt = ushort.Parse(sVal, System.Globalization.NumberStyles.HexNumber);
                                                sUnicode += ((char) nInt).ToString();
                                            } 
                                            catch 
                                            {
                                            }
                                        } 
                                        else 
                                        {
                                            sUnicode += "\u220E";    // not so nice ALA character
                                            m_Error = Utility.TranslationErrorCondition.BadMarcCode;
                                        }
                                    }

                                    break;
                                }   // End of Case CyrillicBasic

                                // Same steps as the Hebrew case, using the Cyrillic extended
                                // table.
                                case Utility.MARCLanguageTypes.CyrillicExt:
                                {
                                    if (m_CyrillicMARC2Unicode_E_HT == null) 
                                    {
                                        InitCyrillicMARC2Unicode_E_HT(m_sAppPath);
                                    }
                                    if (m_CyrillicMARC2Unicode_E_HT != null) 
                                    {
                                        string sEACHChk = string.Format("{0:x2}", (ushort)sSrc[Idx]);
                                        sEACHChk = sEACHChk.ToUpper();

                                        string sVal =  (string)m_CyrillicMARC2Unicode_E_HT[ sEACHChk ];

                                        if ((sVal != null) && (sVal.Length > 0)) 
                                        {
                                            try 
                                            {
                                                ushort nInt = ushort.Parse(sVal, System.Globalization.NumberStyles.HexNumber);
                                                sUnicode += ((char) nInt).ToString();
                                            } 
                                            catch 
                                            {
                                            }
                                        } 
                                        else 
                                        {
                                            sUnicode += "\u220E";    // not so nice ALA character
                                            m_Error = Utility.TranslationErrorCondition.BadMarcCode;
                                        }
                                    }

                                    break;
                                }   // End of Case CyrillicExt

                                // Roman characters with no ALA value are copied unchanged.
                                case Utility.MARCLanguageTypes.Roman:
                                    sUnicode += sSrc[Idx].ToString();
                                    break;
                            }
                        }
                    } 
                    else 
                    {
                        sUnicode += sSrc[Idx].ToString();
                    }
                }
            }

            // UnicodeToMarc writes characters it can't convert as &#xHHHH; text, and the whole
            // decoded result passes through Utility.DecodeNCRs before it is returned.
            sUnicode = Utility.DecodeNCRs(sUnicode);
            return(sUnicode);
        }

        /// <summary>
        /// Encodes Unicode text to MARC in one left-to-right pass and writes an escape only when
        /// the character set changes. eType is the set chosen for the current character and
        /// ePrevType the set in force after the previous one, so a switch is written where they
        /// differ. A character with no MARC value is written as &amp;#xHHHH; in Roman and sets
        /// BadUnicode. A null sSrc throws.
        /// </summary>
        public string UnicodeToMarc(string sSrc) 
        {
            string sMarc = "";
            int Idx = 0;
            ulong lLong = 0;
            Utility.MARCLanguageTypes eType = Utility.MARCLanguageTypes.Roman;
            Utility.MARCLanguageTypes ePrevType = Utility.MARCLanguageTypes.Roman;

            for (Idx = 0; Idx < sSrc.Length; Idx++) 
            {
                lLong = 0;
                // Inside a non-Roman set, the set-specific ALA code is tried first so the
                // character gets the value meant for that set; in Roman mode the lookup goes
                // straight to the general ALA mapping.
                if (eType != Utility.MARCLanguageTypes.Roman) 
                {
                    lLong = (ulong)ALAChars.GetLangSpecificMarcCode(sSrc[Idx], eType);
                }

                // A zero from the set-specific lookup, or being in Roman mode, falls back to the
                // general ALA mapping.
                if (lLong == 0) 
                {
                    lLong = ALAChars.GetALAFromUnicode(sSrc[Idx]);
                }

                // An ALA result is written as one char with no escape and without changing eType,
                // so it travels inside whichever set is current.
                if  (lLong != 0) 
                {
                    sMarc += ((char) lLong).ToString();
                } 
                else if (sSrc[Idx] == '\u200D') 
                {
                    // Zero width joiner and non-joiner become bytes 0x8D and 0x8E, the reverse of
                    // MarcToUnicode.
                    sMarc += "\u008D";
                } 
                else if (sSrc[Idx] == '\u200C') 
                {
                    sMarc += "\u008E";
                } 
                else if (sSrc[Idx] == ' ') 
                { 
                    // A space ends a CJK run, so ESC ( B switches back to Roman before it. In any
                    // other set the space is written with no switch, so words separated by spaces
                    // stay in one set.
                    if  (ePrevType == Utility.MARCLanguageTypes.CJK)
                    {
                        sMarc += "\u001B(B";    // Switch to Roman
                        eType = Utility.MARCLanguageTypes.Roman;
                    }
                    sMarc += sSrc[Idx].ToString();
                }
                else if (Utility.IsRTLFormatCode(sSrc[Idx]))
                {
                    // Characters that Utility.IsRTLFormatCode flags are written through
                    // Utility.EncodeNCRCharacter, with no switch and without touching eType.
                    sMarc += Utility.EncodeNCRCharacter(sSrc[Idx]);
                }
                else 
                {
                    // Only here does the character's own script choose the set. The result also
                    // becomes ePrevType for the next character.
                    eType = GetRange(sSrc[Idx]);

                    if (eType == Utility.MARCLanguageTypes.CJK)
                    {
                        string sUNVal = string.Format("{0:x4}", (ushort)sSrc[Idx]);
                        sUNVal = sUNVal.ToUpper();

                        // eaccTables packs the three EACC bytes into one value with the first byte
                        // highest; zero means the character has no EACC form.
                        ulong lValue = (ulong)eaccTables.convert(sSrc[Idx]);

                        if (lValue > 0)
                        {
                            // ESC $ 1 opens a CJK run only at its first character; the characters
                            // that follow add just their three bytes.
                            if (ePrevType != Utility.MARCLanguageTypes.CJK)
                            {
                                sMarc += "\u001B$1"; // Switch to CJK
                            }
                            // Worked split: 0x213064 gives b1 = 0x21, b2 = 0x30 and b3 = 0x64,
                            // written in that order, which is the byte order MarcToUnicode reads
                            // back.
                            byte b3 = (byte)(lValue & 0xFF);
                            byte b2 = (byte)((lValue & 0xFF00) >> 8);
                            byte b1 = (byte)((lValue & 0xFF0000) >> 16);
                            sMarc += "" + (char)b1;
                            sMarc += "" + (char)b2;
                            sMarc += "" + (char)b3;
                        }
                        else
                        {
                            // A CJK character with no EACC value is written in Roman, so any open
                            // run is closed first.
                            if (ePrevType != Utility.MARCLanguageTypes.Roman)
                            {
                                sMarc += "\u001B(B"; // Switch to Roman
                            }
                            sUNVal = sUNVal.ToUpper();
                            // Four upper-case hex digits are used. For example, U+4E00 is written
                            // as "&#x4E00;".
                            sMarc += "&#x" + sUNVal + ";";

                            // Setting eType to Roman makes the next character's switch logic see
                            // Roman, so a following CJK character reopens the run with ESC $ 1.
                            eType = Utility.MARCLanguageTypes.Roman;
                            m_Error = Utility.TranslationErrorCondition.BadUnicode;
                        }
                    }
                    else if (eType == Utility.MARCLanguageTypes.HebrewBasic)
                    {
                        // The Hebrew, Greek, Arabic and Cyrillic branches share one shape. Each
                        // loads its table on first use, looks up the four-digit key, writes the
                        // set's escape only when the previous character was in another set, and
                        // then writes the byte; a miss falls back to Roman and an NCR. If the
                        // table stays null because m_sAppPath is empty, the character is not
                        // written, yet eType still names the script.
                        if (m_HebrewUnicode2MARC_B_HT == null) 
                        {
                            InitHebrewUnicode2MARC_B_HT(m_sAppPath);
                        }
                        if (m_HebrewUnicode2MARC_B_HT != null) 
                        {
                            // For example, code unit 0x05D0 gives "05D0". The x4 format pads with
                            // zeros and does not shorten longer values.
                            string sUNVal = string.Format("{0:x4}", (ushort)sSrc[Idx]);
                            sUNVal = sUNVal.ToUpper();

                            string sValue =  (string)m_HebrewUnicode2MARC_B_HT[ sUNVal ];

                            if ((sValue != null) && (sValue.Length > 0)) 
                            {
                                if (ePrevType != Utility.MARCLanguageTypes.HebrewBasic)
                                {
                                    sMarc += "\u001B(2"; // Switch to HebrewBasic
                                }
                                // The table value must be hex for one byte, 00 to FF. Anything
                                // else makes byte.Parse throw, which nothing in this method
                                // catches, so the whole conversion ends with an exception.
                                byte b = byte.Parse(sValue, System.Globalization.NumberStyles.HexNumber);
                                sMarc += ((char) b).ToString();
                            } 
                            else 
                            {
                                // Fallback: close the script set if one is open, write the code
                                // unit as &#xHHHH;, and mark BadUnicode.
                                if (ePrevType != Utility.MARCLanguageTypes.Roman)
                                {
                                    sMarc += "\u001B(B"; // Switch to Roman
                                }
                                sUNVal = sUNVal.ToUpper();
                                sMarc += "&#x" + sUNVal + ";";

                                // With eType back to Roman, the next character of this script
                                // finds ePrevType Roman and reopens its set with a fresh escape.
                                eType = Utility.MARCLanguageTypes.Roman;
                                m_Error = Utility.TranslationErrorCondition.BadUnicode;
                            }
                        }
                    }  // End of HebrewBasic Case
                    else if (eType == Utility.MARCLanguageTypes.GreekBasic)
                    {
                        // Same as the Hebrew branch, using the Greek table and the ( S final.
                        if (m_GreekUnicode2MARC_B_HT == null) 
                        {
                            InitGreekUnicode2MARC_B_HT(m_sAppPath);
                        }
                        if (m_GreekUnicode2MARC_B_HT != null) 
                        {
                            string sUNVal = string.Format("{0:x4}", (ushort)sSrc[Idx]);
                            sUNVal = sUNVal.ToUpper();

                            string sValue =  (string)m_GreekUnicode2MARC_B_HT[ sUNVal ];

                            if ((sValue != null) && (sValue.Length > 0)) 
                            {
                                if (ePrevType != Utility.MARCLanguageTypes.GreekBasic)
                                {
                                    sMarc += "\u001B(S"; // Switch to GreekBasic
                                }
                                byte b = byte.Parse(sValue, System.Globalization.NumberStyles.HexNumber);
                                sMarc += ((char) b).ToString();
                            } 
                            else 
                            {
                                if (ePrevType != Utility.MARCLanguageTypes.Roman)
                                {
                                    sMarc += "\u001B(B"; // Switch to Roman
                                }
                                sUNVal = sUNVal.ToUpper();
                                sMarc += "&#x" + sUNVal + ";";

                                eType = Utility.MARCLanguageTypes.Roman;
                                m_Error = Utility.TranslationErrorCondition.BadUnicode;
                            }
                        }
                    }  // End of GreekBasic Case
                    else if (eType == Utility.MARCLanguageTypes.ArabicBasic)
                    {
                        // Same as the Hebrew branch, using the Arabic basic table and the ( 3
                        // final.
                        if (m_ArabicUnicode2MARC_B_HT == null) 
                        {
                            InitArabicUnicode2MARC_B_HT(m_sAppPath);
                        }
                        if (m_ArabicUnicode2MARC_B_HT != null) 
                        {
                            string sUNVal = string.Format("{0:x4}", (ushort)sSrc[Idx]);
                            sUNVal = sUNVal.ToUpper();

                            string sValue =  (string)m_ArabicUnicode2MARC_B_HT[ sUNVal ];

                            if ((sValue != null) && (sValue.Length > 0)) 
                            {
                                if (ePrevType != Utility.MARCLanguageTypes.ArabicBasic)
                                {
                                    sMarc += "\u001B(3"; // Switch to ArabicBasic
                                }
                                byte b = byte.Parse(sValue, System.Globalization.NumberStyles.HexNumber);
                                sMarc += ((char) b).ToString();
                            } 
                            else 
                            {
                                if (ePrevType != Utility.MARCLanguageTypes.Roman)
                                {
                                    sMarc += "\u001B(B"; // Switch to Roman
                                }
                                sUNVal = sUNVal.ToUpper();
                                sMarc += "&#x" + sUNVal + ";";

                                eType = Utility.MARCLanguageTypes.Roman;
                                m_Error = Utility.TranslationErrorCondition.BadUnicode;
                            }
                        }
                    }  // End of ArabicBasic Case
                    else if (eType == Utility.MARCLanguageTypes.ArabicExt)
                    {
                        // Extended Arabic follows the same steps, plus four code units with no
                        // table entry that are each written as two fixed characters. Those pairs
                        // go out with no escape and leave eType as ArabicExt, so they sit inside
                        // whatever set is open.
                        if (m_ArabicUnicode2MARC_E_HT == null) 
                        {
                            InitArabicUnicode2MARC_E_HT(m_sAppPath);
                        }
                        string sUNVal = string.Format("{0:x4}", (ushort)sSrc[Idx]);
                        sUNVal = sUNVal.ToUpper();
                        if (m_ArabicUnicode2MARC_E_HT != null) 
                        {
                            string sValue =  (string)m_ArabicUnicode2MARC_E_HT[ sUNVal ];
                            if ((sValue != null) && (sValue.Length > 0)) 
                            {
                                if (ePrevType != Utility.MARCLanguageTypes.ArabicExt)
                                {
                                    sMarc += "\u001B(4"; // Switch to ArabicExt
                                }
                                byte b = byte.Parse(sValue, System.Globalization.NumberStyles.HexNumber);
                                sMarc += ((char) b).ToString();
                            }
                            else if (sUNVal == "FEF7")
                            {
                                // For example, the code unit FEF7 is written as 'C' then 'd'.
                                byte bVal = (byte) 'C';
                                sMarc += ((char) bVal).ToString();
                                bVal = (byte) 'd';
                                sMarc += ((char) bVal).ToString();
                            }
                            else if (sUNVal == "FEF5")
                            {
                                byte bVal = (byte) 'B';
                                sMarc += ((char) bVal).ToString();
                                bVal = (byte) 'd';
                                sMarc += ((char) bVal).ToString();
                            }
                            else if (sUNVal == "FEFB")
                            {
                                byte bVal = (byte) 'd';
                                sMarc += ((char) bVal).ToString();
                                bVal = (byte) 'G';
                                sMarc += ((char) bVal).ToString();
                            }
                            else if (sUNVal == "FEF9")
                            {
                                byte bVal = (byte) 'E';
                                sMarc += ((char) bVal).ToString();
                                bVal = (byte) 'd';
                                sMarc += ((char) bVal).ToString();
                            }
                            else 
                            {
                                if (ePrevType != Utility.MARCLanguageTypes.Roman)
                                {
                                    sMarc += "\u001B(B"; // Switch to Roman
                                }
                                sUNVal = sUNVal.ToUpper();
                                sMarc += "&#x" + sUNVal + ";";

                                eType = Utility.MARCLanguageTypes.Roman;
                                m_Error = Utility.TranslationErrorCondition.BadUnicode;
                            }
                        }
                    }  // End of ArabicExt Case
                    else if (eType == Utility.MARCLanguageTypes.CyrillicBasic)
                    {
                        // Same as the Hebrew branch, using the Cyrillic basic table and the ( N
                        // final.
                        if (m_CyrillicUnicode2MARC_B_HT == null) 
                        {
                            InitCyrillicUnicode2MARC_B_HT(m_sAppPath);
                        }
                        if (m_CyrillicUnicode2MARC_B_HT != null) 
                        {
                            string sUNVal = string.Format("{0:x4}", (ushort)sSrc[Idx]);
                            sUNVal = sUNVal.ToUpper();

                            string sValue =  (string)m_CyrillicUnicode2MARC_B_HT[ sUNVal ];

                            if ((sValue != null) && (sValue.Length > 0)) 
                            {
                                if (ePrevType != Utility.MARCLanguageTypes.CyrillicBasic)
                                {
                                    sMarc += "\u001B(N"; // Switch to CyrillicBasic
                                }
                                byte b = byte.Parse(sValue, System.Globalization.NumberStyles.HexNumber);
                                sMarc += ((char) b).ToString();
                            } 
                            else 
                            {
                                if (ePrevType != Utility.MARCLanguageTypes.Roman)
                                {
                                    sMarc += "\u001B(B"; // Switch to Roman
                                }
                                sUNVal = sUNVal.ToUpper();
                                sMarc += "&#x" + sUNVal + ";";

                                eType = Utility.MARCLanguageTypes.Roman;
                                m_Error = Utility.TranslationErrorCondition.BadUnicode;
                            }
                        }
                    }  // End of CyrillicBasic Case
                    else if (eType == Utility.MARCLanguageTypes.CyrillicExt)
                    {
                        // Same as the Hebrew branch, using the Cyrillic extended table and the ( Q
                        // final.
                        if (m_CyrillicUnicode2MARC_E_HT == null) 
                        {
                            InitCyrillicUnicode2MARC_E_HT(m_sAppPath);
                        }
                        if (m_CyrillicUnicode2MARC_E_HT != null) 
                        {
                            string sUNVal = string.Format("{0:x4}", (ushort)sSrc[Idx]);
                            sUNVal = sUNVal.ToUpper();

                            string sValue =  (string)m_CyrillicUnicode2MARC_E_HT[ sUNVal ];

                            if ((sValue != null) && (sValue.Length > 0)) 
                            {
                                if (ePrevType != Utility.MARCLanguageTypes.CyrillicExt)
                                {
                                    sMarc += "\u001B(Q"; // Switch to CyrillicExt
                                }
                                byte b = byte.Parse(sValue, System.Globalization.NumberStyles.HexNumber);
                                sMarc += ((char) b).ToString();
                            } 
                            else 
                            {
                                if (ePrevType != Utility.MARCLanguageTypes.Roman)
                                {
                                    sMarc += "\u001B(B"; // Switch to Roman
                                }
                                sUNVal = sUNVal.ToUpper();
                                sMarc += "&#x" + sUNVal + ";";

                                eType = Utility.MARCLanguageTypes.Roman;
                                m_Error = Utility.TranslationErrorCondition.BadUnicode;
                            }
                        }
                    }  // End of CyrillicExt Case
                    else if (eType == Utility.MARCLanguageTypes.Roman) 
                    {
                        // Roman characters without an ALA value are copied as they are, after ESC
                        // ( B if another set was open.
                        if (ePrevType != Utility.MARCLanguageTypes.Roman)
                        {
                            sMarc += "\u001B(B"; // Switch to Roman
                        }
                        sMarc += sSrc[Idx].ToString();
                    }
                }
                // ePrevType takes the set left after this character, including the Roman forced by
                // a fallback or by a space after CJK. The ALA, joiner and RTL-format paths leave
                // eType unchanged and so carry the current set forward.
                ePrevType = eType;
            }

            // Closes any set still open at the end. For example, text made only of mapped Hebrew
            // letters comes out as ESC ( 2, the Hebrew bytes, then ESC ( B.
            if (eType != Utility.MARCLanguageTypes.Roman)
            {
                sMarc += "\u001B(B"; // Switch to Roman
            }

            return(sMarc);
        }

        /// <summary>
        /// Finds the positions of CJK characters that have no entry in the Unicode-to-EACC table.
        /// Only eType CJK does any checking. Any other type, a null or empty string, or no misses
        /// returns null rather than an empty array, and so does a table that can't load because the
        /// path is empty. Indices are zero-based char positions in increasing order.
        /// </summary>
        public int[] ValidateUnicodeString(string sSrc, Utility.MARCLanguageTypes eType)
        {
            string sIdxs = "";
            int [] anIdxList = null;
            int nCnt = 0;
            if ((sSrc != null) && (sSrc.Length > 0) )
            {
                string sEACCChk = "";
                if (eType == Utility.MARCLanguageTypes.CJK)
                {
                    if (m_Unicode2EACCHT == null) 
                    {
                        InitU2EHT(m_sAppPath);
                    }
                    if (m_Unicode2EACCHT != null) 
                    {
                        for (int Idx=0; Idx < sSrc.Length; Idx++)
                        {
                            // IsCJK runs the script finder for each character, so non-CJK
                            // characters are skipped without a table lookup.
                            if  (IsCJK(sSrc[Idx]))
                            {
                                sEACCChk = string.Format("{0:x4}", (ushort)sSrc[Idx]);
                                sEACCChk = sEACCChk.ToUpper();

                                // The key is four upper-case hex digits, for example U+5B57 gives
                                // "5B57". A key missing from the table records the index.
                                if (!m_Unicode2EACCHT.ContainsKey(sEACCChk)) 
                                {
                                    if (sIdxs.Length > 0) sIdxs += "|";
                                    // Indices are collected as a "|"-separated string, so misses
                                    // at 2 and 5 give "2|5", which is split and parsed back into
                                    // the array below.
                                    sIdxs += string.Format("{0}",  Idx);
                                    nCnt++;
                                }
                            }
                        }
                    }
                }
               
                if (sIdxs.Length > 0)
                {
                    string[] asCodes = sIdxs.Split('|');
                    // nCnt equals the number of pieces split out, so the array is filled exactly.
                    // The text holds only formatted ints, so the parse below has nothing to
                    // reject.
                    anIdxList = new int[nCnt];
                    for (int Idx=0; Idx < nCnt; Idx++)
                    {
                        try
                        {
                            anIdxList[Idx] = int.Parse(asCodes[Idx]);
                        }
                        catch (System.Exception Exp)
                        {
                            // A parse failure is only logged to the console, and that slot stays
                            // 0.
                            System.Console.WriteLine("Parse Error:" + asCodes[Idx] + "(" + Exp.Message + ")");
                        }
                    }
                }
            }
            return(anIdxList);
        }

        /// <summary>
        /// Returns the positions of the characters GetNonMarcCode flags, built the same way as the
        /// CJK overload. It returns null for a null or empty string or when nothing is flagged. For
        /// example, if only the characters at 0 and 3 are flagged, the result is {0, 3}.
        /// </summary>
        public int[] ValidateUnicodeString(string sSrc)
        {
            string sIdxs = "";
            int [] anIdxList = null;
            
            int nCnt = 0;
            if ((sSrc != null) && (sSrc.Length > 0) )
            {
                for (int Idx = 0; Idx < sSrc.Length; Idx++)
                {
                    string nmCode = "";
                    ushort uVal = sSrc[Idx];
                    // The char widens to ushort and then to uint for GetNonMarcCode; the code it
                    // returns is not used here.
                    bool bIsNonMarc = GetNonMarcCode(uVal, out nmCode);
                    if (bIsNonMarc)
                    {
                        if (sIdxs.Length > 0) sIdxs += "|";
                        sIdxs += string.Format("{0}",  Idx);
                        nCnt++;
                    }
                }
               
                if (sIdxs.Length > 0)
                {
                    string[] asCodes = sIdxs.Split('|');
                    anIdxList = new int[nCnt];
                    for (int Idx=0; Idx < nCnt; Idx++)
                    {
                        try
                        {
                            anIdxList[Idx] = int.Parse(asCodes[Idx]);
                        }
                        catch (System.Exception Exp)
                        {
                            System.Console.WriteLine("Parse Error:" + asCodes[Idx] + "(" + Exp.Message + ")");
                        }
                    }
                }
            }
            return (anIdxList);
        }

        /// <summary>
        /// Replaces each flagged character with an &amp;#xHHHH; reference and copies the rest, so a
        /// flagged 0x0394 becomes "&amp;#x0394;". A null input gives an empty string. This is the
        /// same text form UnicodeToMarc writes for characters it can't convert.
        /// </summary>
        public string FilterNonMarc(string sSrc)
        {
            string sNMUnicode = "";
            string sNmCode = "";
            if (sSrc != null)
            {
                for (int Idx=0; Idx < sSrc.Length; Idx++)
                {
                    ushort uVal = sSrc[Idx];
                    bool bIsNonMarc = GetNonMarcCode(uVal, out sNmCode);
                    if (bIsNonMarc)
                    {
                        // x4 pads to four digits, and ToUpper makes the digits match the form
                        // UnicodeToMarc writes.
                        string sUNVal = string.Format("{0:x4}", uVal);
                        sUNVal = sUNVal.ToUpper();
                        sNMUnicode += "&#x" + sUNVal + ";";
                    }
                    else
                    {
                        sNMUnicode += sSrc[Idx].ToString();
                    }
                }
            }
            return (sNMUnicode);
        }

        /// <summary>
        /// Maps a character to the MARC set used to encode it, from the first script code the
        /// finder gives. A MARC final and a four-letter code are both accepted for the same set.
        /// Unlisted codes, and characters with no code, map to Roman, which UnicodeToMarc copies
        /// through unchanged. UnicodeToMarc and IsCJK rely on this choice.
        /// </summary>
        private Utility.MARCLanguageTypes GetRange(char ch) 
        {
            Utility.MARCLanguageTypes eType = Utility.MARCLanguageTypes.Roman;

            string sVal = new string( ch, 1 );
            string sScriptCode = "";
            java.util.List codes = scriptFinder.getScriptCodes(sVal);
            if (codes.size() > 0)
            {
                sScriptCode = (string)codes.get(0);
            }

            switch (sScriptCode)
            {
                case "Arab":
                case "(3":
                    eType = Utility.MARCLanguageTypes.ArabicBasic;
                    break;

                case "(4":
                    eType = Utility.MARCLanguageTypes.ArabicExt;
                    break;

                case "Cyrl":
                case "(N":
                    eType = Utility.MARCLanguageTypes.CyrillicBasic;
                    break;

                case "(Q":
                    eType = Utility.MARCLanguageTypes.CyrillicExt;
                    break;

                case "Hebr":
                case "(2":
                    eType = Utility.MARCLanguageTypes.HebrewBasic;
                    break;

                case "(S":
                case "Grek":
                case "Copt":
                    eType = Utility.MARCLanguageTypes.GreekBasic;
                    break;

                case "$1":
                case "Hani":
                case "Hrkt":
                case "Hang":
                case "Latn":
                    eType = Utility.MARCLanguageTypes.CJK;
                    break;
                default:
                    eType = Utility.MARCLanguageTypes.Roman;
                    break;
            }

             return(eType);
         }

        /// <summary>
        /// Loads the Hebrew Unicode-to-MARC table once. It does nothing and returns false when the
        /// table already exists or sAppPath is null or empty; otherwise the path is m_sAppPath
        /// joined with the file name from resource key H_U2M_BasicFileName. Callers don't read the
        /// return value; they test the field for null instead.
        /// </summary>
        private bool InitHebrewUnicode2MARC_B_HT(string sAppPath) 
        {
            bool bOK = false;
            if (m_HebrewUnicode2MARC_B_HT == null && sAppPath != null && sAppPath.Length > 0) {
                // The empty table is stored before loading. If InitHashTable throws, the field
                // keeps this empty table, so later calls find it non-null, don't load again, and
                // every lookup misses.
                m_HebrewUnicode2MARC_B_HT = new System.Collections.Hashtable();
                string sSrcFileName = Resources.LoadString(Resources.Type.eSystem, "H_U2M_BasicFileName");
                sSrcFileName = m_sAppPath + "/" + sSrcFileName;

                // On success InitHashTable replaces the field through ref with the deserialized
                // table.
                bOK = InitHashTable(sSrcFileName, ref m_HebrewUnicode2MARC_B_HT);
            }

            return(bOK);
        }

        /// <summary>
        /// Same rules as InitHebrewUnicode2MARC_B_HT, for the MARC-to-Unicode direction, with the
        /// file name from H_M2U_BasicFileName.
        /// </summary>
        private bool InitHebrewMARC2Unicode_B_HT(string sAppPath) 
        {
            bool bOK = false;
            if (m_HebrewMARC2Unicode_B_HT == null && sAppPath != null && sAppPath.Length > 0) {
                m_HebrewMARC2Unicode_B_HT = new System.Collections.Hashtable();
                string sSrcFileName = Resources.LoadString(Resources.Type.eSystem, "H_M2U_BasicFileName");
                sSrcFileName = m_sAppPath + "/" + sSrcFileName;

                bOK = InitHashTable(sSrcFileName, ref m_HebrewMARC2Unicode_B_HT);
            }

            return(bOK);
        }

        /// <summary>
        /// Same rules as InitHebrewUnicode2MARC_B_HT, with the file name from G_U2M_BasicFileName.
        /// </summary>
        private bool InitGreekUnicode2MARC_B_HT(string sAppPath) 
        {
            bool bOK = false;
            if (m_GreekUnicode2MARC_B_HT == null && sAppPath != null && sAppPath.Length > 0) {
                m_GreekUnicode2MARC_B_HT = new System.Collections.Hashtable();
                string sSrcFileName = Resources.LoadString(Resources.Type.eSystem, "G_U2M_BasicFileName");
                sSrcFileName = m_sAppPath + "/" + sSrcFileName;

                bOK = InitHashTable(sSrcFileName, ref m_GreekUnicode2MARC_B_HT);
            }

            return(bOK);
        }

        /// <summary>
        /// Same rules as InitHebrewUnicode2MARC_B_HT, with the file name from G_M2U_BasicFileName.
        /// </summary>
        private bool InitGreekMARC2Unicode_B_HT(string sAppPath) 
        {
            bool bOK = false;
            if (m_GreekMARC2Unicode_B_HT == null && sAppPath != null && sAppPath.Length > 0) {
                m_GreekMARC2Unicode_B_HT = new System.Collections.Hashtable();
                string sSrcFileName = Resources.LoadString(Resources.Type.eSystem, "G_M2U_BasicFileName");
                sSrcFileName = m_sAppPath + "/" + sSrcFileName;

                bOK = InitHashTable(sSrcFileName, ref m_GreekMARC2Unicode_B_HT);
            }

            return(bOK);
        }

        /// <summary>
        /// Same rules as InitHebrewUnicode2MARC_B_HT, with the file name from A_U2M_BasicFileName.
        /// </summary>
        private bool InitArabicUnicode2MARC_B_HT(string sAppPath) 
        {
            bool bOK = false;
            if (m_ArabicUnicode2MARC_B_HT == null && sAppPath != null && sAppPath.Length > 0) {
                m_ArabicUnicode2MARC_B_HT = new System.Collections.Hashtable();
                string sSrcFileName = Resources.LoadString(Resources.Type.eSystem, "A_U2M_BasicFileName");
                sSrcFileName = m_sAppPath + "/" + sSrcFileName;

                bOK = InitHashTable(sSrcFileName, ref m_ArabicUnicode2MARC_B_HT);
            }

            return(bOK);
        }

        /// <summary>
        /// Same rules as InitHebrewUnicode2MARC_B_HT, with the file name from A_M2U_BasicFileName.
        /// </summary>
        private bool InitArabicMARC2Unicode_B_HT(string sAppPath) 
        {
            bool bOK = false;
            if (m_ArabicMARC2Unicode_B_HT == null && sAppPath != null && sAppPath.Length > 0) {
                m_ArabicMARC2Unicode_B_HT = new System.Collections.Hashtable();
                string sSrcFileName = Resources.LoadString(Resources.Type.eSystem, "A_M2U_BasicFileName");
                sSrcFileName = m_sAppPath + "/" + sSrcFileName;

                bOK = InitHashTable(sSrcFileName, ref m_ArabicMARC2Unicode_B_HT);
            }

            return(bOK);
        }

        /// <summary>
        /// Same rules as InitHebrewUnicode2MARC_B_HT, with the file name from A_U2M_ExtFileName.
        /// </summary>
        private bool InitArabicUnicode2MARC_E_HT(string sAppPath) 
        {
            bool bOK = false;
            if (m_ArabicUnicode2MARC_E_HT == null && sAppPath != null && sAppPath.Length > 0) {
                m_ArabicUnicode2MARC_E_HT = new System.Collections.Hashtable();
                string sSrcFileName = Resources.LoadString(Resources.Type.eSystem, "A_U2M_ExtFileName");
                sSrcFileName = m_sAppPath + "/" + sSrcFileName;

                bOK = InitHashTable(sSrcFileName, ref m_ArabicUnicode2MARC_E_HT);
            }

            return(bOK);
        }

        /// <summary>
        /// Same rules as InitHebrewUnicode2MARC_B_HT, with the file name from A_M2U_ExtFileName.
        /// </summary>
        private bool InitArabicMARC2Unicode_E_HT(string sAppPath) 
        {
            bool bOK = false;
            if (m_ArabicMARC2Unicode_E_HT == null && sAppPath != null && sAppPath.Length > 0) {
                m_ArabicMARC2Unicode_E_HT = new System.Collections.Hashtable();
                string sSrcFileName = Resources.LoadString(Resources.Type.eSystem, "A_M2U_ExtFileName");
                sSrcFileName = m_sAppPath + "/" + sSrcFileName;

                bOK = InitHashTable(sSrcFileName, ref m_ArabicMARC2Unicode_E_HT);
            }

            return(bOK);
        }

        /// <summary>
        /// Same rules as InitHebrewUnicode2MARC_B_HT, with the file name from C_U2M_BasicFileName.
        /// </summary>
        private bool InitCyrillicUnicode2MARC_B_HT(string sAppPath) 
        {
            bool bOK = false;
            if (m_CyrillicUnicode2MARC_B_HT == null && sAppPath != null && sAppPath.Length > 0) {
                m_CyrillicUnicode2MARC_B_HT = new System.Collections.Hashtable();
                string sSrcFileName = Resources.LoadString(Resources.Type.eSystem, "C_U2M_BasicFileName");
                sSrcFileName = m_sAppPath + "/" + sSrcFileName;

                bOK = InitHashTable(sSrcFileName, ref m_CyrillicUnicode2MARC_B_HT);
            }

            return(bOK);
        }

        /// <summary>
        /// Same rules as InitHebrewUnicode2MARC_B_HT, with the file name from C_M2U_BasicFileName.
        /// </summary>
        private bool InitCyrillicMARC2Unicode_B_HT(string sAppPath) 
        {
            bool bOK = false;
            if (m_CyrillicMARC2Unicode_B_HT == null && sAppPath != null && sAppPath.Length > 0) {
                m_CyrillicMARC2Unicode_B_HT = new System.Collections.Hashtable();
                string sSrcFileName = Resources.LoadString(Resources.Type.eSystem, "C_M2U_BasicFileName");
                sSrcFileName = m_sAppPath + "/" + sSrcFileName;

                bOK = InitHashTable(sSrcFileName, ref m_CyrillicMARC2Unicode_B_HT);
            }

            return(bOK);
        }

        /// <summary>
        /// Same rules as InitHebrewUnicode2MARC_B_HT, with the file name from C_U2M_ExtFileName.
        /// </summary>
        private bool InitCyrillicUnicode2MARC_E_HT(string sAppPath) 
        {
            bool bOK = false;
            if (m_CyrillicUnicode2MARC_E_HT == null && sAppPath != null && sAppPath.Length > 0) {
                m_CyrillicUnicode2MARC_E_HT = new System.Collections.Hashtable();
                string sSrcFileName = Resources.LoadString(Resources.Type.eSystem, "C_U2M_ExtFileName");
                sSrcFileName = m_sAppPath + "/" + sSrcFileName;

                bOK = InitHashTable(sSrcFileName, ref m_CyrillicUnicode2MARC_E_HT);
            }

            return(bOK);
        }

        /// <summary>
        /// Same rules as InitHebrewUnicode2MARC_B_HT, with the file name from C_M2U_ExtFileName.
        /// </summary>
        private bool InitCyrillicMARC2Unicode_E_HT(string sAppPath) 
        {
            bool bOK = false;
            if (m_CyrillicMARC2Unicode_E_HT == null && sAppPath != null && sAppPath.Length > 0) {
                m_CyrillicMARC2Unicode_E_HT = new System.Collections.Hashtable();
                string sSrcFileName = Resources.LoadString(Resources.Type.eSystem, "C_M2U_ExtFileName");
                sSrcFileName = m_sAppPath + "/" + sSrcFileName;

                bOK = InitHashTable(sSrcFileName, ref m_CyrillicMARC2Unicode_E_HT);
            }

            return(bOK);
        }

        /// <summary>
        /// Loads the EACC-to-Unicode table from resource key E2UFileName under the same rules as
        /// the script tables; MarcToUnicode and GetUnicode share it.
        /// </summary>
        private bool InitE2UHT(string sAppPath) 
        {
            bool bOK = false;
            if (m_EACC2UnicodeHT == null && sAppPath != null && sAppPath.Length > 0) {
                m_EACC2UnicodeHT = new System.Collections.Hashtable();
                string sSrcFileName = Resources.LoadString(Resources.Type.eSystem, "E2UFileName");
                sSrcFileName = m_sAppPath + "/" + sSrcFileName;

                bOK = InitHashTable(sSrcFileName, ref m_EACC2UnicodeHT);
            }

            return(bOK);
        }

        /// <summary>
        /// Loads the Unicode-to-EACC table from resource key U2EFileName under the same rules; only
        /// CJK validation uses it.
        /// </summary>
        private bool InitU2EHT(string sAppPath) 
        {
            bool bOK = false;
            if (m_Unicode2EACCHT == null && sAppPath != null && sAppPath.Length > 0) {
                m_Unicode2EACCHT = new System.Collections.Hashtable();
                string sSrcFileName = Resources.LoadString(Resources.Type.eSystem, "U2EFileName");
                sSrcFileName = m_sAppPath + "/" + sSrcFileName;

                bOK = InitHashTable(sSrcFileName, ref m_Unicode2EACCHT);
            }

            return(bOK);
        }

        /// <summary>
        /// Replaces ht with the Hashtable deserialized from sSrcFileName, so the table passed in
        /// only has to be non-null. A null ht or a null file name returns false without reading
        /// anything. Any failure to open, deserialize or cast is rethrown as a plain Exception with
        /// the msgCantOpenHashTable text formatted with the file name, and the underlying exception
        /// is not attached.
        /// </summary>
        private bool InitHashTable(string sSrcFileName, ref System.Collections.Hashtable ht) 
        {
            bool bOK = false;
            if (ht != null) 
            {
				try 
				{
					if (sSrcFileName != null) 
					{
						// The using block closes the file stream whether deserialization succeeds
						// or throws.
						using (System.IO.Stream fs = new System.IO.FileStream(sSrcFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
						{
							System.Runtime.Serialization.IFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
							// The binder is asked about every type named in the stream, so a file
							// holding any other type fails to load.
							formatter.Binder = new HashTableBinder();

							// If the root object is not a Hashtable, the cast throws, and the
							// catch below reports it with the same message as a missing file.
							ht = (System.Collections.Hashtable) formatter.Deserialize(fs);
							bOK = true;
						}
					}
				} 
				catch
				{
					bOK = false;
					throw new System.Exception(string.Format(Resources.LoadString(Resources.Type.eMessage, "msgCantOpenHashTable"), sSrcFileName));
				}
            }
            return(bOK);
        }

        // Restricts deserialization of the lookup tables to a hashtable of strings.
        private sealed class HashTableBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// BinaryFormatter calls this for each type in the stream. Returning null lets the
            /// formatter resolve the type itself, and that happens only for Hashtable, String and
            /// Object[] from an assembly whose name starts with mscorlib. Object[] is allowed
            /// because a serialized Hashtable stores its keys and values as object arrays. Any
            /// other type, or a null assembly name, throws SerializationException carrying the type
            /// name, which InitHashTable reports as a load failure.
            /// </summary>
            public override System.Type BindToType(string assemblyName, string typeName)
            {
                if (assemblyName != null && assemblyName.StartsWith("mscorlib") &&
                    (typeName == "System.Collections.Hashtable" || typeName == "System.String" || typeName == "System.Object[]"))
                {
                    return null;
                }
                throw new System.Runtime.Serialization.SerializationException(typeName);
            }
        }

        /// <summary>
        /// Looks up one EACC character given as exactly three bytes, using the same table and key
        /// format as MarcToUnicode; for example, {0x21, 0x30, 0x64} gives the key "213064". It
        /// returns '\0' when the array is null or not three long, the table can't load, the key is
        /// missing, or the value doesn't parse. Unlike MarcToUnicode, it never sets m_Error.
        /// </summary>
        public char GetUnicode(byte[] aEACC) 
        {
            char chVal = (char)0;

            if (aEACC != null && aEACC.GetLength(0) == 3) 
            {
				string sEACC = aEACC[0].ToString("x2") + aEACC[1].ToString("x2") + aEACC[2].ToString("x2");
                sEACC = sEACC.ToUpper();
                if (m_EACC2UnicodeHT == null) 
                {
                    InitE2UHT(m_sAppPath);
                }
                if (m_EACC2UnicodeHT != null) 
                {
					string sVal = (string)m_EACC2UnicodeHT[ sEACC ];

					if ((sVal != null) && (sVal.Length > 0)) 
					{
						try 
						{
							// Only the low 16 bits of the parsed value survive the char cast.
							chVal = (char) int.Parse(sVal, System.Globalization.NumberStyles.HexNumber);
						} 
						catch 
						{
						}
					}
                }
            }

            return(chVal);
        }

        /////////////////////////////////////////////////////////////////////////////////////////////
        //                      Member Variables
        private static string[,] m_asOverlapCharacters = {{"201C", ""}, {"201D", ""}};
    }
}
