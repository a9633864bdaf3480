using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UtilityLib
{
    /// <summary>
    /// The kernel32 profile-string calls exist only on Windows: elsewhere the ini file is read and written here,
    /// with the same results (a key's value, or with no key the section's key names, '\0'-separated).
    /// </summary>
    public partial class IniReader
    {
        private static bool IsWindows
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        private static List<string> ReadLines(string sFileName)
        {
            return File.Exists(sFileName) ? new List<string>(File.ReadAllLines(sFileName)) : new List<string>();
        }

        // Index of the section header line, or -1.
        private static int FindSection(List<string> lines, string sSection)
        {
            for (int i = 0; i < lines.Count; i++)
            {
                string s = lines[i].Trim();
                if (s.StartsWith("[") && s.EndsWith("]") && string.Equals(s.Substring(1, s.Length - 2).Trim(), sSection, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }

        // Index of the key's line inside the section that starts at nSection, or -1; nEnd is where the section ends.
        private static int FindKey(List<string> lines, int nSection, string sKeyName, out int nEnd)
        {
            int nFound = -1;
            for (nEnd = nSection + 1; nEnd < lines.Count; nEnd++)
            {
                string s = lines[nEnd].Trim();
                if (s.StartsWith("["))
                    break;
                int nEq = s.IndexOf('=');
                if (nFound < 0 && nEq > 0 && sKeyName != null && string.Equals(s.Substring(0, nEq).Trim(), sKeyName, StringComparison.OrdinalIgnoreCase))
                    nFound = nEnd;
            }
            return nFound;
        }

        private static uint ManagedGetProfileString(string sSection, string sKeyName, string sDefault, byte[] byRetVal, int nSize, string sFileName)
        {
            List<string> lines = ReadLines(sFileName);
            int nSection = FindSection(lines, sSection);
            StringBuilder sb = new StringBuilder();
            int nEnd;
            if (sKeyName == null)
            {
                if (nSection >= 0)
                {
                    FindKey(lines, nSection, null, out nEnd);
                    for (int i = nSection + 1; i < nEnd; i++)
                    {
                        int nEq = lines[i].IndexOf('=');
                        if (nEq > 0)
                            sb.Append(lines[i].Substring(0, nEq).Trim()).Append('\0');
                    }
                }
            }
            else
            {
                int nKey = nSection >= 0 ? FindKey(lines, nSection, sKeyName, out nEnd) : -1;
                sb.Append(nKey >= 0 ? lines[nKey].Substring(lines[nKey].IndexOf('=') + 1).Trim() : (sDefault ?? ""));
            }
            // wide characters, as the W entry point fills the buffer; the count is in characters
            byte[] by = Encoding.Unicode.GetBytes(sb.ToString());
            int n = Math.Min(sb.Length, nSize - 1);
            Array.Clear(byRetVal, 0, byRetVal.Length);
            Array.Copy(by, byRetVal, n * 2);
            return (uint)n;
        }

        private static void ManagedWriteProfileString(string sSection, string sKeyName, string sValue, string sFileName)
        {
            List<string> lines = ReadLines(sFileName);
            int nSection = FindSection(lines, sSection);
            if (nSection < 0)
            {
                lines.Add("[" + sSection + "]");
                nSection = lines.Count - 1;
            }
            int nEnd;
            int nKey = FindKey(lines, nSection, sKeyName, out nEnd);
            if (nKey >= 0)
                lines[nKey] = sKeyName + "=" + sValue;
            else
                lines.Insert(nEnd, sKeyName + "=" + sValue);
            File.WriteAllLines(sFileName, lines.ToArray());
        }
    }
}
