/*
 * Holds a fixed table that relates Unicode code points to ALA font codes and MARC codes for
 * special and combining characters, plus a second table of language-specific non-spacing marks,
 * and answers lookups on both by linear search. Before most lookups on the first table,
 * UpdateItemList runs and, on its first call only, may overwrite Unicode values in that table from
 * a pipe-separated file in the user's application data folder. The second table is not touched by
 * that update, and its lookups skip the call. Every search returns the first matching row, and a
 * miss yields 0, false or null rather than an exception.
 */
namespace UtilityLib
{
  using System;
  using System.Drawing;
  using System.IO;
  using System.Windows.Forms;

  /// <summary>
  /// defines a collection of ALA/Unicode combining characters (from Appendix C Basic Latin Character Tables) 
  /// that were found in Beta testing for the diacritics that .NET QueryControl control generated incorrectly.  
  /// This list may not be complete and will be supplemented once we have time to test more data in .NET QueryControl control.
  /// </summary>
  public class ALAChars
  {
    /// <summary>
    /// m_bALACharsUpdated - when whole char table has been checked
    /// </summary>
    private static bool m_bALACharsUpdated = false;

    /// <summary>
    /// ALAUnicodeCombiningCharCategoryList - list of combining chars with positioning.
    /// </summary>
    private static Item[] ItemsList =
    {

        new Item(769,  226, 226, "Acute", true),
        new Item(230,  181, 181, "ae, lowercase", false),
        new Item(198,  165, 165, "AE, uppercase", false),
        new Item(700,  174, 174, "Alif", false),
        new Item(699,  176, 176, "Ayn", false),
        new Item(774,  230, 230, "Breve", true),
        new Item(163,  185, 185, "British pound", false), 
        new Item(784,  239, 239, "Candrabindu", true), 
        new Item(807,  240, 240, "Cedilla", true), 
        new Item(778,  234, 234, "Circle above letter", true), 
        new Item(805,  244, 244, "Circle below letter", true), 
        new Item(770,  227, 227, "Circumflex, non-spacing", true), 
        new Item(94,  94, 94, "Circumflex, spacing", false),
        new Item(169,  202, 195, "Copyright mark", false), 
        new Item(273,  179, 179, "d with crossbar, lowercase", false), 
        new Item(272,  163, 163, "D with crossbar, uppercase", false), 
        new Item(176,  158, 192, "Degree sign", false), 
        new Item(803,  242, 242, "Dot below letter", true), 
        new Item(183,  168, 168, "Dot in center of line", false), 
        new Item(779,  238, 238, "Double acute", true), 
        new Item(804,  243, 243, "Double dot below letter", true), 
        new Item(0xfe22,  250, 250, "Double tilde (left half)", true), 
        new Item(0xfe23,  251, 251, "Double tilde (right half)", true), 
        new Item(819,  245, 245, "Double underscore", true), 
        new Item(223,  159, 199, "Eszett", false), 
        new Item(240,  186, 186, "Eth, lowercase", false), 
        new Item(272,  163, 163, "Eth, uppercase", false), 
        new Item(0x20AC,  160, 200, "Euro sign", false), 
        new Item(0x220E,  252, 252, "Fill character", false), 
        new Item(768,  225, 225, "Grave, non-spacing", true), 
        new Item(96,  96, 96, "Grave, spacing", false), 
        new Item(780,  233, 233, "Hacek", true), 
        new Item(787,  254, 254, "High comma, centered", true), 
        new Item(789,  237, 237, "High comma, off-center", true), 
        new Item(796,  248, 248, "Inverted cedilla", true), 
        new Item(161,  201, 198, "Inverted exclamation point", false), 
        new Item(191,  200, 197, "Inverted question mark", false), 
        new Item(322,  177, 177, "l with slash, lowercase", false), 
        new Item(321,  161, 161, "L with slash, uppercase", false), 
        new Item(123,  123, 123, "Left curly bracket", false), 
        new Item(806,  247, 247, "Left hook", true), 
        new Item(0xfe20,  235, 235, "Ligature (left half)", true), 
        new Item(0xfe21,  236, 236, "Ligature (right half)", true), 
        new Item(772,  229, 229, "Macron", true), 
        new Item(697,  167, 167, "Miagkii znak", false), 
        new Item(0x266D,  169, 169, "Musical flat", false), 
        new Item(0x266F,  204, 196, "Musical sharp", false), 
        new Item(417,  188, 188, "o with hook, lowercase", false), 
        new Item(416,  172, 172, "O with hook, uppercase", false), 
        new Item(248,  178, 178, "o with slash, lowercase", false), 
        new Item(216,  162, 162, "O with slash, uppercase", false), 
        new Item(339,  182, 182, "oe, lowercase", false), 
        new Item(338,  166, 166, "OE, uppercase", false), 
        new Item(0x2117,  203, 194, "Phonogram copyright mark", false), 
        new Item(177,  171, 171, "Plus or minus", false), 
        new Item(777,  224, 224, "Pseudo question mark", true), 
        new Item(125,  125, 125, "Right curly bracket", false), 
        new Item(808,  241, 241, "Right hook", true), 
        new Item(0x2113,  190, 193, "Script l", false), 
        new Item(450,  223, 31, "Subfield delimiter", false), 
        new Item(8320, 144, 144, "Subscript 0", false), 
        new Item(8321, 145, 145, "Subscript 1", false), 
        new Item(8322, 146, 146, "Subscript 2", false), 
        new Item(8323, 147, 147, "Subscript 3", false), 
        new Item(8324, 148, 148, "Subscript 4", false), 
        new Item(8325, 149, 149, "Subscript 5", false), 
        new Item(8326, 150, 150, "Subscript 6", false), 
        new Item(8327, 151, 151, "Subscript 7", false), 
        new Item(8328, 152, 152, "Subscript 8", false), 
        new Item(8329, 153, 153, "Subscript 9", false), 
        new Item(8333, 154, 154, "Subscript left parenthesis", false), 
        new Item(8331, 156, 156, "Subscript minus", false), 
        new Item(174,  170, 170, "Subscript patent mark", false),
        new Item(8330, 157, 157, "Subscript plus", false), 
        new Item(8334, 155, 155, "Subscript right parenthesis", false), 
        new Item(775,  231, 231, "Superior dot", true), 
        new Item(0x2070,  128, 128, "Superscript 0", false), 
        new Item(185,  129, 129, "Superscript 1", false), 
        new Item(178,  130, 130, "Superscript 2", false), 
        new Item(179,  131, 131, "Superscript 3", false), 
        new Item(0x2074,  132, 132, "Superscript 4", false), 
        new Item(0x2075,  133, 133, "Superscript 5", false), 
        new Item(0x2076,  134, 134, "Superscript 6", false), 
        new Item(0x2077,  135, 135, "Superscript 7", false), 
        new Item(0x2078,  136, 136, "Superscript 8", false), 
        new Item(0x2079,  137, 137, "Superscript 9", false), 
        new Item(0x207D,  138, 138, "Superscript left parenthesis", false), 
        new Item(0x207B,  141, 141, "Superscript minus", false), 
        new Item(0x207A,  140, 140, "Superscript plus", false), 
        new Item(0x207E,  139, 139, "Superscript right parenthesis", false), 
        new Item(254,  180, 180, "Thorn, lowercase", false), 
        new Item(222,  164, 164, "Thorn, uppercase", false), 
        new Item(771,  228, 228, "Tilde, non-spacing", true), 
        new Item(126,  126, 126, "Tilde, spacing", false), 
        new Item(305,  184, 184, "Turkish i without dot, lowercase", false), 
        new Item(698,  183, 183, "Tverdyi znak", false), 
        new Item(432,  189, 189, "u with hook, lowercase", false), 
        new Item(431,  173, 173, "U with hook, uppercase", false), 
        new Item(776,  232, 232, "Umlaut", true), 
        new Item(818,  246, 246, "Underscore, non-spacing", true), 
        new Item(95,  95, 95, "Underscore, spacing", false), 
        new Item(814,  249, 249, "Upadhmaniya", true) };

    /// <summary>
    /// Returns the ALA font code of row nI without calling UpdateItemList, which is enough because
    /// the file update only ever rewrites m_code; an index outside 0..Count-1 throws
    /// IndexOutOfRangeException.
    /// </summary>
    public static long GetALA(int nI)
    {
      return ItemsList[nI].m_ALACode;
    }

    /// <summary>
    /// Count - number of items in list.
    /// </summary>
    static public long Count { get { return ItemsList.Length; } }

    /// <summary>
    /// SubfieldDelimiter - returns the sybfield delimiter character.
    /// </summary>
    static public char SubfieldDelimiter
    {
      // Scans for the row whose ALA code is 223, the Subfield delimiter row, and returns its
      // Unicode value as a char: 450 unless the file replaced it. The table must keep a row with
      // ALA code 223, or the loop stops at ItemsList.Length and the final index throws.
      get
      {
        int nIdx = 0;
        // Runs before the scan so the returned char reflects any Unicode value loaded from the
        // file.
        UpdateItemList();
        for (; ((nIdx < ItemsList.Length) &&
               (ItemsList[nIdx].m_ALACode != 223));
               nIdx++)
          ;
        // The cast keeps only the low 16 bits of the long; every Unicode value in the built-in
        // table fits within that range.
        return (char)ItemsList[nIdx].m_code;
      }
    }

    /// <summary>
    /// GetAt - get the item at the specified index.  Caller assumed to ensure the index is less than count.
    /// </summary>
    /// <param name="nIdx"></param>
    /// <returns></returns>
    static public Item GetAt(int nIdx)
    {
      Item item = null;
      UpdateItemList();

      // Only the upper bound is checked: an index at or past the end yields null, while a negative
      // index throws IndexOutOfRangeException.
      if (nIdx < ItemsList.Length)
      {
        item = ItemsList[nIdx];
      }
      return item;
    }
    
    /// <summary>
    /// CharExists - checks the item table for a match on the character.
    /// </summary>
    /// <param name="ch"></param>
    /// <returns></returns>
    static public bool CharExists(char ch)
    {
      // Count is the array length, which the update never changes, so reading it before
      // UpdateItemList gives the same value as reading it after.
      long count = Count;
      bool found = false;
      UpdateItemList();
      for (int i = 0; ((i < count) && (!found)); ++i)
      {
        Item item = ItemsList[i];
        // Compares the char's numeric value with the stored Unicode value, so '^' (94) matches the
        // Circumflex, spacing row; the found flag ends the loop at the first hit.
        if ((item != null) && (item.m_code == ch))
        {
          found = true;
        }
      }
      return found;
    }

    /// <summary>
    /// defines a structure for the list identifying non-spacing character sequences in ALA?/Unicode?  
    /// This can be used to place the non-spacing before the spacing character when storing character strings.
    /// </summary>
    public class Item
    {
      /// <summary>
      /// constructor - sets data items.
      /// </summary>
      /// <param name="code"></param>
      /// <param name="alaCode"></param>
      /// <param name="MARCCode"></param>
      /// <param name="description"></param>
      /// <param name="combining"></param>
      internal Item(long code, long alaCode, long MARCCode, string description, bool combining)
      {
        // Column order is Unicode value, ALA font code, MARC code, description, combining flag;
        // the constructor is internal, so rows are created only within this library.
        m_code = code;
        m_ALACode = alaCode;
        m_MARCCode = MARCCode;
        m_description = description;
        m_combining = combining;
      }

      /// <summary>
      /// m_code - unicode character
      /// </summary>
      public long m_code;
      /// <summary>
      /// m_ALACode - ALA font character
      /// </summary>
      public long m_ALACode;

      /// <summary>
      /// MARC code of the character. It often equals m_ALACode but differs for some rows, e.g.
      /// Degree sign has ALA 158 and MARC 192. The file update requires both codes to match before
      /// it changes m_code.
      /// </summary>
      public long m_MARCCode;
      /// <summary>
      /// m_description - description of the character
      /// </summary>
      public string m_description;
      /// <summary>
      /// m_combining - is the character combining?
      /// </summary>
      public bool m_combining;
    }

    /// <summary>
    /// defines the non-spacing character list for MARC combining char determination
    /// </summary>
    public class NonspacingItem
    {
      /// <summary>
      /// constructor - sets data items.
      /// </summary>
      /// <param name="code"></param>
      /// <param name="eType"></param>
      /// <param name="MARCCode"></param>
      /// <param name="langCode"></param>
      /// <param name="description"></param>
      /// <param name="combining"></param>
      internal NonspacingItem(long code, Utility.MARCLanguageTypes eType, long MARCCode, long langCode, string description, bool combining)
      {
        // A row is identified by its Unicode value together with its language;
        // m_LangConversionCode is the code that the language-specific lookups translate to and
        // from.
        m_code = code;
        m_eType = eType;
        m_MARCCode = MARCCode;
        m_LangConversionCode = langCode;
        m_description = description;
        m_combining = combining;
      }

      /// <summary>
      /// m_code - unicode character
      /// </summary>
      public long m_code;
      /// <summary>
      /// Language the row belongs to. Every lookup on NonspacingMarcItemsList requires this to
      /// match, so the same conversion code can stand for different marks in different languages.
      /// </summary>
      public Utility.MARCLanguageTypes m_eType;
      /// <summary>
      /// Zero in the Arabic and Hebrew rows; the Greek rows that set it carry the same MARC code as
      /// the ItemsList row with that Unicode value, e.g. 232 for the diaeresis (776).
      /// </summary>
      public long m_MARCCode;
      /// <summary>
      /// Language-specific code matched by IsMarcCombining and GetLangSpecificUnicode and returned
      /// by GetLangSpecificMarcCode, e.g. 110 for Arabic Fatha (1614).
      /// </summary>
      public long m_LangConversionCode;
      /// <summary>
      /// m_description - description of the character
      /// </summary>
      public string m_description;
      /// <summary>
      /// m_combining - is the character combining?
      /// </summary>
      public bool m_combining;
    }


    /// <summary>
    /// Matches on m_code and returns the MARC column of the first match, or 0. For example, 272
    /// appears twice (D with crossbar and Eth, uppercase), and the first row's 163 is returned.
    /// </summary>
    public static ulong GetMARCFromUnicode(long lCode)
    {
      bool fFound = false;
      ulong result = 0;

      UpdateItemList();
      for (int i = 0; ((i < ItemsList.Length) &&
             (!fFound)); i++)
      {
        if (ItemsList[i].m_code == lCode)
        {
          fFound = true;
          result = (ulong)ItemsList[i].m_MARCCode;
        }
      }

      return result;
    }

    /// <summary>
    /// Inverse of GetMARCFromUnicode: it matches the MARC column and returns that row's Unicode
    /// value, so 193 gives 0x2113 (Script l). A miss returns 0.
    /// </summary>
    public static ulong GetUnicodeFromMarc(ulong lMarc)
    {
      bool fFound = false;
      ulong result = 0;

      UpdateItemList();
      for (int i = 0; ((i < ItemsList.Length) &&
             (!fFound)); i++)
      {
        // The unchecked cast lets any ulong be compared without an overflow exception; values
        // above long.MaxValue turn negative and match no row, since every MARC code in the table
        // is non-negative.
        if (ItemsList[i].m_MARCCode == unchecked((long)lMarc))
        {
          fFound = true;
          result = (ulong)ItemsList[i].m_code;
        }
      }

      return result;
    }

    /// <summary>
    /// Returns the MARC column (m_MARCCode) of the first row with this Unicode value, the same
    /// result GetMARCFromUnicode gives; GetALAFontFromUnicode is the lookup that returns the ALA
    /// font column.
    /// </summary>
    public static ulong GetALAFromUnicode(long lCode)
    {
      bool fFound = false;
      ulong result = 0;

      UpdateItemList();
      for (int i = 0; ((i < ItemsList.Length) &&
             (!fFound)); i++)
      {
        if (ItemsList[i].m_code == lCode)
        {
          result = (ulong)ItemsList[i].m_MARCCode;
          fFound = true;
        }
      }

      return result;
    }

    public static ulong GetALAFontFromUnicode(long lCode)
    {
      bool fFound = false;
      ulong result = 0;

      UpdateItemList();
      for (int i = 0; ((i < ItemsList.Length) &&
             (!fFound)); i++)
      {
        if (ItemsList[i].m_code == lCode)
        {
          result = (ulong)ItemsList[i].m_ALACode;
          fFound = true;
        }
      }

      return result;
    }

    /// <summary>
    /// Unlike GetAt and GetALA, both bounds are checked, so an index outside the table yields 0
    /// rather than null or an exception.
    /// </summary>
    public static long GetUnicode(int nIdx)
    {
      long lUnicode = 0;

      UpdateItemList();
      
      if ((nIdx >= 0) &&
          (nIdx < ItemsList.Length))
        {
          lUnicode = ItemsList[nIdx].m_code;
        }

      return lUnicode;
    }

    /// <summary>
    /// Searches only NonspacingMarcItemsList, matching the language-specific code and the language
    /// together, so no file update is needed. For example, (35, GreekBasic) finds the diaeresis and
    /// returns true, while (35, HebrewBasic) finds nothing and returns false.
    /// </summary>
    public static bool IsMarcCombining(long lCode, Utility.MARCLanguageTypes eType)
    {
      bool fFound = false;
      bool isCombining = false;

      for (int i = 0; ((i < NonspacingMarcItemsList.Length) &&
             (!fFound)); i++)
      {
        if ((NonspacingMarcItemsList[i].m_LangConversionCode == lCode) &&
	   (NonspacingMarcItemsList[i].m_eType == eType))
        {
          fFound = true;
          isCombining = NonspacingMarcItemsList[i].m_combining;
        }
      }

      return isCombining;
    }

    /// <summary>
    /// </summary>
    /// <param name="lCode"></param>
    /// <param name="eType"></param>
    /// <returns></returns>
    public static bool CheckUnicodeLangList(long lCode, Utility.MARCLanguageTypes eType)
    {
      // True when the Unicode value is listed for that language, whatever its combining flag; e.g.
      // 1614 is listed for ArabicBasic but not for GreekBasic.
      bool fFound = false;

      for (int i = 0; ((i < NonspacingMarcItemsList.Length) &&
             (!fFound)); i++)
      {
        if ((NonspacingMarcItemsList[i].m_code == lCode) &&
          (NonspacingMarcItemsList[i].m_eType == eType))
        {
          fFound = true;
        }
      }

      return fFound;
    }

    /// <summary>
    /// </summary>
    /// <param name="lUnicode"></param>
    /// <param name="eLang"></param>
    /// <returns></returns>
    public static long GetLangSpecificMarcCode(long lUnicode, Utility.MARCLanguageTypes eLang)
    {
      // Maps a Unicode mark to its code within the given language, e.g. (1614, ArabicBasic) gives
      // 110. Returns 0 when the pair is not listed.
      bool fFound = false;
      long lMarcCode = 0;

      for (int i = 0; ((i < NonspacingMarcItemsList.Length) &&
             (!fFound)); i++)
      {
        if ((NonspacingMarcItemsList[i].m_code == lUnicode) &&
          (NonspacingMarcItemsList[i].m_eType == eLang))
        {
          fFound = true;
          lMarcCode = NonspacingMarcItemsList[i].m_LangConversionCode;
        }
      }
      return lMarcCode;
    }

    /// <summary>
    /// </summary>
    /// <param name="lMarc"></param>
    /// <param name="eLang"></param>
    /// <returns></returns>
    public static long GetLangSpecificUnicode(long lMarc, Utility.MARCLanguageTypes eLang)
    {
      // Inverse of GetLangSpecificMarcCode: (110, ArabicBasic) gives 1614, while (110,
      // HebrewBasic) gives 0 because the language must also match.
      bool fFound = false;
      long lUnicode = 0;

      for (int i = 0; ((i < NonspacingMarcItemsList.Length) &&
             (!fFound)); i++)
      {
        if ((NonspacingMarcItemsList[i].m_LangConversionCode  == lMarc) &&
          (NonspacingMarcItemsList[i].m_eType == eLang))
        {
          fFound = true;
          lUnicode = NonspacingMarcItemsList[i].m_code;
        }
      }
      return lUnicode;
    }

    /// <summary>
    /// Matches the ALA font column, not the Unicode value. For example, 226 finds Acute and returns
    /// true, 181 finds ae, lowercase and returns false, and a code in no row also returns false.
    /// </summary>
    public static bool IsCombining(long lCode)
    {
      bool fFound = false;
      bool isCombining = false;

      UpdateItemList();
      for (int i=0; ((i<ItemsList.Length) &&
             (!fFound)) ; i++)
      {
        if (ItemsList[i].m_ALACode == lCode)
        {
          fFound = true;
          isCombining = ItemsList[i].m_combining;
        }
      }

      return isCombining;
    }

    /// <summary>
    /// Same search keyed on the Unicode column, so it sees values rewritten by UpdateItemList; e.g.
    /// 769 (Acute) returns true.
    /// </summary>
    public static bool IsUnicodeCombining(Int64 lCode)
    {
      bool fFound = false;
      bool isCombining = false;

      UpdateItemList();
        for (int i=0; ((i<ItemsList.Length) &&
             (!fFound)) ; i++)
      {
        if (ItemsList[i].m_code == lCode)
        {
          fFound = true;
          isCombining = ItemsList[i].m_combining;
        }
      }

      return isCombining;
    }

    public static long GetUnicodeFromALA(long lCode)
    {
      bool   fFound = false;
      long   result = 0;

      UpdateItemList();
      // 190 is answered directly with 8467 (0x2113, the Script l row's Unicode value) before any
      // search, because the column searched below holds 193 for that row and no row holds 190
      // there.
      if (lCode == 190)
      { // ALA code 190 maps to Script l
        result = 8467;
      }
      else
      {

        // All other codes are matched against the MARC column rather than m_ALACode; e.g. 192
        // finds the Degree sign and returns 176.
        for (int i = 0; ((i < ItemsList.Length) &&
                (!fFound)); i++)
        {
          if (ItemsList[i].m_MARCCode == lCode)
          {
            fFound = true;
            result = ItemsList[i].m_code;
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Matches the ALA font column instead: 158 also gives the Degree sign (176), while 192 gives 0
    /// here because no row has ALA code 192.
    /// </summary>
    public static long GetUnicodeFromALAFont(long lCode)
    {
      bool fFound = false;
      long result = 0;

      UpdateItemList();
      for (int i = 0; ((i < ItemsList.Length) &&
             (!fFound)); i++)
      {
        if (ItemsList[i].m_ALACode == lCode)
        {
          fFound = true;
          result = ItemsList[i].m_code;
        }
      }
      return result;
    }

    public static string GetDescription(string sCode)
    {
      bool fFound = false;
      string description = null;

      // The code is parsed as a decimal integer, not hex, so "272" returns D with crossbar,
      // uppercase. A non-numeric string throws FormatException, and a null string converts to 0,
      // which matches no row, so null is returned.
      int nCode = Convert.ToInt32(sCode);

      UpdateItemList();
      for (int i = 0; ((i < ItemsList.Length) &&
             (!fFound)); i++)
      {
        if (ItemsList[i].m_code == nCode)
        {
          fFound = true;
          description = ItemsList[i].m_description;
        }
      }

      return description;
    }

    /// <summary>
    /// UpdateItemList - uses values from config file when updating global buffer (sends a message to user if unable to do that).
    /// </summary>
    /// <returns></returns>
    public static bool UpdateItemList()
    {
      bool retVal = false;
      // The static flag makes the file read happen at most once. The flag is set after the attempt
      // whether or not it succeeded, so a missing or bad file is reported once and every later
      // call returns false.
      if (!m_bALACharsUpdated)
      {
        // Path is the roaming application data folder, a fixed two-level subfolder, and a file
        // name read from the system resources.
        string sUseEnergizePath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), System.IO.Path.Combine("VELTARIX", "Connex"));
        string sALAFileName = Resources.LoadString(Resources.Type.eSystem, "sysALACharsFile");
        string sBuff = System.IO.Path.Combine(sUseEnergizePath, sALAFileName);
        try
        {
          using (StreamReader sr = new StreamReader(sBuff))
          {
            string line = "";
            long code;
            long alaCode;
            long alaMARCCode;
            int nItem = 0;
            while ((line = sr.ReadLine()) != null)
            {
              // Get replacement symbols
              if (line.IndexOf('|') != -1)
              {
                // Each line in the file is CODE|ALA|MARC
                string[] items = line.Split('|');
                // Lines with fewer than three fields are skipped and do not advance nItem; any
                // fields after the third are ignored.
                if ((items != null) && (items.GetLength(0) >= 3))
                {
                  // The Unicode and MARC fields are hexadecimal while the ALA field is decimal, so
                  // the Acute row would appear as 301|226|E2. Any unparsable field throws, and the
                  // catch below ends the read; rows updated before that point keep their new
                  // values.
                  code = System.Int64.Parse(items[0], System.Globalization.NumberStyles.HexNumber);
                  alaCode = System.Int64.Parse(items[1], System.Globalization.NumberStyles.Integer);
                  alaMARCCode = System.Int64.Parse(items[2], System.Globalization.NumberStyles.HexNumber);
                  // Lines map to table rows by position, not by key. The nth valid line can change
                  // only row n, and only its Unicode value, and only when the line's ALA and MARC
                  // values equal that row's; a line out of order or with different codes leaves
                  // its row unchanged.
                  if (((nItem < ItemsList.Length)) &&
                    (ItemsList[nItem].m_code != code) &&
                    (ItemsList[nItem].m_ALACode == alaCode) &&
                    (ItemsList[nItem].m_MARCCode == alaMARCCode))
                  {
                    ItemsList[nItem].m_code = code;
                  }
                  // Advances even when nothing was replaced, keeping valid lines and rows in step.
                  nItem++;
                }
                // Becomes true once any line containing '|' has been read, even one with too few
                // fields.
                retVal = true;
              }
            }
          }
        }
        catch (Exception ex)
        {
          // The message is shown only when both resource strings load; otherwise the failure
          // passes without any notice.
          String sClientName = Resources.LoadString(Resources.Type.eMessage, "msgAppName");
          String statusMarc = Resources.LoadString(Resources.Type.eMessage, "msgALACharsFileEx");
          if ((sClientName != null) &&
            (statusMarc != null))
          {
            Utility.DisplayExceptionMsg(ex, null, sClientName,
                 statusMarc);
          }
        }
      }
      m_bALACharsUpdated = true;
      return retVal;
    }

    /// <summary>
    /// NonspacingMarcItemsList - list of non-spacing characters per MARC language, 
    /// with their language specific conversion codes.
    /// </summary>
    private static NonspacingItem[] NonspacingMarcItemsList =
      {
    new NonspacingItem(1611, Utility.MARCLanguageTypes.ArabicBasic, 0, 107, "Arabic Fathatan", true),
    new NonspacingItem(1612, Utility.MARCLanguageTypes.ArabicBasic, 0, 108, "Arabic Dammatan", true),
    new NonspacingItem(1613, Utility.MARCLanguageTypes.ArabicBasic, 0, 109, "Arabic Kasratan", true),
    new NonspacingItem(1614, Utility.MARCLanguageTypes.ArabicBasic, 0, 110, "Arabic Fatha", true),
    new NonspacingItem(1615, Utility.MARCLanguageTypes.ArabicBasic, 0, 111, "Arabic Damma", true),
    new NonspacingItem(1616, Utility.MARCLanguageTypes.ArabicBasic, 0, 112, "Arabic Kasra", true),
    new NonspacingItem(1617, Utility.MARCLanguageTypes.ArabicBasic, 0, 113, "Arabic Shadda", true),
    new NonspacingItem(1618, Utility.MARCLanguageTypes.ArabicBasic, 0, 114, "Arabic Sukun", true),

    new NonspacingItem(1463, Utility.MARCLanguageTypes.HebrewBasic, 0, 64, "Hewbrew Point Patah", true),
    new NonspacingItem(1464, Utility.MARCLanguageTypes.HebrewBasic, 0, 65, "Hewbrew Point Qamats", true),
    new NonspacingItem(1462, Utility.MARCLanguageTypes.HebrewBasic, 0, 66, "Hewbrew Point Segol", true),
    new NonspacingItem(1461, Utility.MARCLanguageTypes.HebrewBasic, 0, 67, "Hewbrew Point Tsere", true),
    new NonspacingItem(1460, Utility.MARCLanguageTypes.HebrewBasic, 0, 68, "Hewbrew Point Hiriq", true),
    new NonspacingItem(1465, Utility.MARCLanguageTypes.HebrewBasic, 0, 69, "Hewbrew Point Holam", true),
    new NonspacingItem(1467, Utility.MARCLanguageTypes.HebrewBasic, 0, 70, "Hewbrew Point Qubuts", true),
    new NonspacingItem(1456, Utility.MARCLanguageTypes.HebrewBasic, 0, 71, "Hewbrew Point Sheva", true),
    new NonspacingItem(1458, Utility.MARCLanguageTypes.HebrewBasic, 0, 72, "Hewbrew Point Hataf Patah", true),
    new NonspacingItem(1459, Utility.MARCLanguageTypes.HebrewBasic, 0, 73, "Hewbrew Point Hataf Qamats", true),
    new NonspacingItem(1457, Utility.MARCLanguageTypes.HebrewBasic, 0, 74, "Hewbrew Point Hataf Segol", true),
    new NonspacingItem(1468, Utility.MARCLanguageTypes.HebrewBasic, 0, 75, "Hewbrew Point Dagesh or Mapiq", true),
    new NonspacingItem(1471, Utility.MARCLanguageTypes.HebrewBasic, 0, 76, "Hewbrew Point Rafe", true),
    new NonspacingItem(1473, Utility.MARCLanguageTypes.HebrewBasic, 0, 77, "Hewbrew Point Shin Dot", true),
    // -----------------------------------------------------
    // Greek language Diacriticals

    new NonspacingItem(0x300, Utility.MARCLanguageTypes.GreekBasic, 0xe1, 33, "Greek Grave non-spacing", true),
    new NonspacingItem(0x301, Utility.MARCLanguageTypes.GreekBasic, 0xe2, 34, "Acute", true),
    new NonspacingItem(776,  Utility.MARCLanguageTypes.GreekBasic, 232, 35, "Combining Diaeresis", true),
    new NonspacingItem(787,  Utility.MARCLanguageTypes.GreekBasic, 254, 37, "COMBINING COMMA ABOVE / SMOOTH BREATHING", true),
    new NonspacingItem(0x314,  Utility.MARCLanguageTypes.GreekBasic,  0, 38, "COMBINING REVERSED COMMA ABOVE / ROUGH BREATHING", true),
    new NonspacingItem(834,  Utility.MARCLanguageTypes.GreekBasic, 0, 36, "Combining Greek Perispomeni", true),
    new NonspacingItem(837,  Utility.MARCLanguageTypes.GreekBasic, 0, 39, "Combining Greek Ypogegrammeni", true)
    };
  }
}
