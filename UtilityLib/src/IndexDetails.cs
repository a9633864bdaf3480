/*
 * Two helpers share this file: IndexDetails, a plain holder for one index entry's labels and list
 * flags, and IniReader, which reads and writes INI values. On Windows, IniReader calls the
 * kernel32 profile-string functions; otherwise it calls ManagedGetProfileString and
 * ManagedWriteProfileString with the same arguments. Every read goes through the private Read,
 * which grows a UTF-16 buffer until the result fits and then splits it on null characters into a
 * string collection. The public overloads return either that whole list or its first entry.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Collections.Specialized;

namespace UtilityLib
{
    /// <summary>
    /// This is the key/visual representation/user ussable label of
    /// an Index param
    /// </summary>
    public class IndexDetails
    {
        public IndexDetails(string sInternalLabel, string sDisplayNameKey, string sDisplayName,
            string sUserLabel, bool bIncludeInShortList, bool bIncludeInDefaultList)
        {
            m_sInternalLabel = sInternalLabel;
            m_sDisplayNameKey = sDisplayNameKey;
            m_sDisplayName = sDisplayName;
            m_sUserLabel = sUserLabel;
            m_bIncludeInShortList = bIncludeInShortList;
            m_bIncludeInDefaultList = bIncludeInDefaultList;
        }
        public string InternalLabel
        {
            get { return m_sInternalLabel; }
            set { m_sInternalLabel = value; }
        }
        public string DisplayNameKey
        {
            get { return m_sDisplayNameKey; }
            set { m_sDisplayNameKey = value; }
        }
        public string DisplayName
        {
            get { return m_sDisplayName; }
            set { m_sDisplayName = value; }
        }
        public string UserLabel
        {
            get { return m_sUserLabel; }
            set { m_sUserLabel = value; }
        }
        public bool IncludeInShortList
        {
            get { return m_bIncludeInShortList; }
            set { m_bIncludeInShortList = value; }
        }
        public bool IncludeInDefaultList
        {
            get { return m_bIncludeInDefaultList; }
            set { m_bIncludeInDefaultList = value; }
        }
        /// <summary>
        /// The only constructor assigns all six fields, so these initial values are replaced at
        /// once; a null passed in stays null.
        /// </summary>
        private bool m_bIncludeInShortList = false;
        private bool m_bIncludeInDefaultList = false;
        private string m_sInternalLabel = "";
        private string m_sDisplayNameKey = "";
        private string m_sDisplayName = "";
        private string m_sUserLabel = "";
    }

    /// <summary>
    /// This class encapsulates the details required to
    /// be able to access the ini file, open sections, read keys, write keys
    /// </summary>
    public partial class IniReader
    {
        /// <summary>
        /// With CharSet.Auto the wide-character entry point is bound on current Windows, so the
        /// byte buffer receives UTF-16 text, which Read decodes with Encoding.Unicode.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileString", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        private static extern uint GetPrivateProfileString(
           string lpSection,
           string lpKeyName,
           string lpDefault,
           byte[] lpReturnedString,
           int nSize,
           string lpFilename);

        [System.Runtime.InteropServices.DllImport("KERNEL32.DLL", EntryPoint = "WritePrivateProfileString", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError = true)]
        private static extern uint WritePrivateProfileString(
           string lpSection,
           string lpKeyName,
           string lpString,
           string lpFilename);


        public IniReader()
        {
        }

        /// <summary>
        /// A null key asks for every key name in the section. The method returns how many names
        /// ended up in the caller's collection, which Read clears first.
        /// </summary>
        public static int GetSectionKeys(string sSection, ref StringCollection sReturnCollection, string sFileName)
        {
            Read(sSection, null, null, ref sReturnCollection, sFileName);
            return sReturnCollection.Count;
        }
        public static void Write(string sSection, string sKeyName, string sValue, string sFileName)
        {
            // The return value is ignored, so a failed write goes unreported.
            if (IsWindows) WritePrivateProfileString(sSection, sKeyName, sValue, sFileName);
            else ManagedWriteProfileString(sSection, sKeyName, sValue, sFileName);
        }
        private static void Read(string sSection, string sKeyName, string sDefaultValue, ref System.Collections.Specialized.StringCollection sReturnCollection, string sFileName)
        {
            // The caller's collection is reused and emptied in place, so it must not be null.
            while (sReturnCollection.Count > 0)
                sReturnCollection.RemoveAt(0);

            // nBufferSize counts characters; the byte array holds two bytes per character.
            int nBufferSize = 1024;
            byte[] byRetVal = new byte[nBufferSize * 2];
            uint nRet = 0;
            bool bBuffHasMore = true;

            while (bBuffHasMore)
            {
                nRet = IsWindows ? GetPrivateProfileString(sSection, sKeyName, sDefaultValue, byRetVal, nBufferSize, sFileName)
                    : ManagedGetProfileString(sSection, sKeyName, sDefaultValue, byRetVal, nBufferSize, sFileName);
                // The result is treated as possibly truncated once twice its length reaches the
                // size minus two; with a size of 1024 this happens when nRet is 511 or more. For
                // example, nRet 600 gives 1200 >= 1022, so the size grows to 2048 and the call
                // repeats; then 1200 < 2046 ends the loop.
                if (nRet * 2 >= nBufferSize - 2)
                {
                    nBufferSize += 1024;
                    byRetVal = new byte[nBufferSize * 2];
                }
                else
                {
                    bBuffHasMore = false;
                }
            }
            char[] chRetVal = new char[nBufferSize * 2];
            char[] chFinalRetVal = new char[nBufferSize];

            chRetVal = System.Text.Encoding.Unicode.GetChars(byRetVal);

            // Clamping keeps the copy below within chFinalRetVal, which holds nBufferSize
            // characters.
            nRet = (uint)Math.Min(nRet, nBufferSize);

            if (chRetVal[1] == 0)
            {
                for (int i = 0; i < nRet; i++)
                    chFinalRetVal[i] = chRetVal[i];
            }
            else
            {
                for (int i = 0; i < nRet; i++)
                    chFinalRetVal[i] = chRetVal[i];
            }
            // Splitting on null separates a key list: the text "a\0b\0" becomes "a", "b" and a
            // trailing "", and the empty last item is dropped below. A single value such as "abc"
            // becomes one entry. An nRet of 0 gives "", which splits into one empty item and then
            // leaves an empty collection.
            string[] sList = (new string(chFinalRetVal, 0, (int)nRet)).ToString().Split('\0');
            sReturnCollection.AddRange(sList);
            if (sReturnCollection.Count > 0 && sReturnCollection[sReturnCollection.Count - 1] == "")
                sReturnCollection.RemoveAt(sReturnCollection.Count - 1);
        } // Read( sSection, sKeyName, sDefaultValue, sReturnCollection, sFileName )
        public static void Read(string sSection, string sKeyName, string sDefaultValue, ref string sReturnValue, string sFileName)
        {
            StringCollection sTmpReturnCollection = new StringCollection();
            Read(sSection, sKeyName, sDefaultValue, ref sTmpReturnCollection, sFileName);

            // An empty result, including a key that is present with an empty value, yields
            // sDefaultValue rather than "".
            if (sTmpReturnCollection.Count > 0)
                sReturnValue = sTmpReturnCollection[0];
            else
                sReturnValue = sDefaultValue;
        } // Read( sSection, sKeyName, sDefaultValue, sReturnValue, sFileName )

    } // end of IniReader class      

}
