#region Using directives

using System;
using System.Collections;
using System.Collections.Specialized;
using System.Xml.Serialization;
using Microsoft.Win32;
using UtilityLib;

#endregion

namespace OptionsLib
{
	/// <summary>
	/// Summary description for DialogSettings.
	/// </summary>
	public class DialogSettings
	{
		private ProfileSettings    m_ProfileSettings;
		private Hashtable			m_HashTable = new Hashtable();
		
		/// <summary>
		/// Constructor
		/// </summary>
		public DialogSettings(ProfileSettings profileSettings)
		{
			m_ProfileSettings = profileSettings;
			// Loading runs once, so values written to the profile afterwards by other code are not
			// seen here.
			Load();
		}

		/// <summary> Writes a dialog string setting. </summary>
		/// <param name="sDialog">Unique name for dialog box</param>
		/// <param name="sSection">Unique name for value</param>
		/// <param name="sValue">A string value</param>
		public void SaveSetting(string sDialog, string sSection, string sValue)
		{
			// Keys take the form "dialog/section", e.g. "Find" and "Case" give "Find/Case", the
			// same form Load builds from a profile section and key.
			string sKeyName = sDialog + "/" + sSection;

			if (m_HashTable.Contains(sKeyName))
				m_HashTable[sKeyName] = sValue;
			else
				m_HashTable.Add(sKeyName, sValue);
		}
		
		/// <summary> Writes a dialog int setting. </summary>
		/// <param name="sDialog">Unique name for dialog box</param>
		/// <param name="sSection">Unique name for value</param>
		/// <param name="nValue">An integer value</param>
		public void SaveSetting(string sDialog, string sSection, int nValue)
		{
			string sKeyName = sDialog + "/" + sSection;

			if (m_HashTable.Contains(sKeyName))
				m_HashTable[sKeyName] = nValue.ToString();
			else
				m_HashTable.Add(sKeyName, nValue.ToString());
		}

		/// <summary> Writes a dialog bool setting. </summary>
		/// <param name="sDialog">Unique name for dialog box</param>
		/// <param name="sSection">Unique name for value</param>
		/// <param name="bValue">A bool value</param>
		public void SaveSetting(string sDialog, string sSection, bool bValue)
		{
			string sKeyName = sDialog + "/" + sSection;

			if (m_HashTable.Contains(sKeyName))
				m_HashTable[sKeyName] = bValue.ToString();
			else
				m_HashTable.Add(sKeyName, bValue.ToString());
		}

		/// <summary> Reads a dialog string setting. </summary>
		/// <param name="sDialog">Unique name for dialog box</param>
		/// <param name="sSection">Unique name for value</param>
		/// <param name="sValue">A string value</param>
		public bool GetSetting(string sDialog, string sSection, ref string sValue)
		{
			bool bResult = false;
			string sKeyName = sDialog + "/" + sSection;

			if (m_HashTable.Contains(sKeyName))
			{
				sValue = (string)m_HashTable[sKeyName];
				bResult = true;
			}

			return bResult;
		}
		
		/// <summary> Reads a dialog int setting. </summary>
		/// <param name="sDialog">Unique name for dialog box</param>
		/// <param name="sSection">Unique name for value</param>
		/// <param name="nValue">An integer value</param>
		public bool GetSetting(string sDialog, string sSection, ref int nValue)
		{
			bool bResult = false;
			string sKeyName = sDialog + "/" + sSection;

			if (m_HashTable.Contains(sKeyName))
			{
				string sValue = (string)m_HashTable[sKeyName];
				// A value that is not a whole number, or is outside the Int32 range, is reported
				// as missing rather than thrown, and nValue is left unchanged.
				try
				{
					nValue = Int32.Parse(sValue);
					bResult = true;
				}
				catch 
				{
					bResult = false;
				}
			}

			return bResult;
		}

		/// <summary> Reads a dialog bool setting. </summary>
		/// <param name="sDialog">Unique name for dialog box</param>
		/// <param name="sSection">Unique name for value</param>
		/// <param name="bValue">A bool value</param>
		public bool GetSetting(string sDialog, string sSection, ref bool bValue)
		{
			bool bResult = false;
			string sKeyName = sDialog + "/" + sSection;

			if (m_HashTable.Contains(sKeyName))
			{
				string sValue = (string)m_HashTable[sKeyName];
				// Any stored text other than exactly "True" or "False" leaves bValue unchanged,
				// yet the method still returns true.
				switch (sValue)
				{
					case "True":
						bValue = true;
						break;
					case "False":
						bValue = false;
						break;
				}
				bResult = true;
			}

			return bResult;
		}

		/// <summary>
		/// Deletes a dialog setting.
		/// </summary>
		/// <param name="sDialog">Unique name for dialog box</param>
		/// <param name="sSection">Unique name for value</param>
		public void DeleteSetting(string sDialog, string sSection)
		{
			string sKeyName = sDialog + "/" + sSection;

			if (m_HashTable.Contains(sKeyName))
			{
				m_HashTable.Remove(sKeyName);
				m_ProfileSettings.DeleteElementNoWrite(sDialog, sSection);
			}
		}
		
		/// <summary> 
		///   Reads all profile sections other than "Options", "ListSettings",
		///   "AutoStamp..." and "SpellField..." into the Hashtable.
		///   The skipped sections are read by the application.
		/// </summary>
		private void Load()
		{
			StringCollection strSectionCollection = null;
			StringCollection strKeyCollection = null;
			StringCollection strValueCollection = null;

			try
			{
				// Any failure here is swallowed by the empty catch, leaving the table with
				// whatever was loaded before it.
				strSectionCollection = m_ProfileSettings.EnumElements();
				int sectionCount = strSectionCollection.Count;
				string hashKey = "";
				string sectionPart = "";
				int keyCount = 0;
				int valueCount = 0;

				for (int i=0; i<sectionCount; i++)
				{
                    // skip these sections
					if (strSectionCollection[i] != "Options" &&
						strSectionCollection[i] != "ListSettings" &&
						! strSectionCollection[i].StartsWith("AutoStamp") &&
						! strSectionCollection[i].StartsWith("SpellField"))
					{
						sectionPart = strSectionCollection[i];
						strKeyCollection = m_ProfileSettings.AllKeysInSection(strSectionCollection[i]);
						strValueCollection = m_ProfileSettings.AllValuesInSection(strSectionCollection[i]);
						keyCount = strKeyCollection.Count;
						valueCount = strValueCollection.Count;

						// A section whose key and value counts differ is skipped whole, because
						// keys and values are paired only by index.
						if (keyCount == valueCount)
						{
							for (int x=0; x<keyCount; x++)
							{
								hashKey = sectionPart + "/" + strKeyCollection[x];
								// Add throws on a duplicate key; the empty catch in Load then
								// stops loading, so sections after that point are never read.
								m_HashTable.Add(hashKey, strValueCollection[x]);
							}
						}
					}
				}
			}
			catch {}
		}

		/// <summary> Write dialog settings to file. </summary>
		/// <param name="bWriteToFile">Also writes the profile to file</param>
		public void Serialize(bool bWriteToFile)
		{
			try
			{
				IDictionaryEnumerator e = m_HashTable.GetEnumerator();
				string hashKey = "";
				string hashValue = "";
				string sectionPart = "";
				string keyPart = "";
				int nSlash = -1;

				while (e.MoveNext())
				{
					hashKey = (string)e.Key;
					// Only the first "/" splits the key, so a dialog name holding "/" is written
					// back under a different section and key than it was saved with.
					nSlash = hashKey.IndexOf("/", 0);
					if (nSlash > -1)
					{
						sectionPart = hashKey.Substring(0, nSlash);
						keyPart = hashKey.Substring(nSlash+1);
						hashValue = (string)e.Value;
                        // Settings deleted from the table were already emptied in the profile by
                        // DeleteSetting, so the write does not bring them back.
                        m_ProfileSettings.StoreSettingNoWrite(sectionPart, keyPart, hashValue);
					}
				}

				// Without bWriteToFile the values only reach the profile in memory; the profile
				// must be serialized later or they are lost.
				if (bWriteToFile)
				{
					m_ProfileSettings.Serialize();
				}
			}
			catch {}
		} // Serialize

	} // DialogSettings
}
