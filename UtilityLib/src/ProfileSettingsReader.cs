using System;
using System.Collections.Specialized;
using System.IO;
using System.Xml;

namespace UtilityLib
{
	/// <summary>
	/// Reads and writes an XML settings file laid out as sections of key/value items:
	///   &lt;UserOptions&gt;&lt;section name="S"&gt;&lt;item key="K" value="V" /&gt;&lt;/section&gt;&lt;/UserOptions&gt;
	/// The root XPath ("/UserOptions/section", "/WebDevLinks/section") names the root element and
	/// the section element.
	/// </summary>
	public class ProfileSettingsReader
	{
		private XmlDocument m_XmlDoc = null;
		private string m_sRootElement = "UserOptions";
		private string m_sSectionElement = "section";
		private string m_sOutputFilename = null;
		private const string m_sItemElement = "item";
		private const string m_sNameAttr = "name";
		private const string m_sKeyAttr = "key";
		private const string m_sValueAttr = "value";

		/// <summary>
		/// Loads the file. With bCreateIfMissing a missing file starts an empty settings document
		/// (written by Save); otherwise the reader stays uninitialized and every call throws
		/// ProfileSettingsReaderNotInitializedException.
		/// </summary>
		public ProfileSettingsReader(string sFileName, bool bCreateIfMissing, string sRootXPath)
		{
			if (sRootXPath != null)
			{
				string[] parts = sRootXPath.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
				if (parts.Length > 0)
				{
					m_sRootElement = parts[0];
				}
				if (parts.Length > 1)
				{
					m_sSectionElement = parts[1];
				}
			}
			m_sOutputFilename = sFileName;
			XmlDocument doc = new XmlDocument();
			if (sFileName != null && File.Exists(sFileName))
			{
				doc.Load(sFileName);
				m_XmlDoc = doc;
			}
			else if (bCreateIfMissing)
			{
				doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
				doc.AppendChild(doc.CreateElement(m_sRootElement));
				m_XmlDoc = doc;
			}
		}

		public string OutputFilename
		{
			get { return m_sOutputFilename; }
			set { m_sOutputFilename = value; }
		}

		private XmlElement Root
		{
			get
			{
				if (m_XmlDoc == null)
				{
					throw new ProfileSettingsReaderNotInitializedException();
				}
				XmlElement root = m_XmlDoc.DocumentElement;
				if (root == null)
				{
					root = m_XmlDoc.CreateElement(m_sRootElement);
					m_XmlDoc.AppendChild(root);
				}
				return root;
			}
		}

		private XmlElement FindSection(string sSection, bool bCreate)
		{
			XmlElement root = Root;
			foreach (XmlNode node in root.ChildNodes)
			{
				XmlElement el = node as XmlElement;
				if (el != null && el.Name == m_sSectionElement && el.GetAttribute(m_sNameAttr) == sSection)
				{
					return el;
				}
			}
			XmlElement section = null;
			if (bCreate)
			{
				section = m_XmlDoc.CreateElement(m_sSectionElement);
				section.SetAttribute(m_sNameAttr, sSection);
				root.AppendChild(section);
			}
			return section;
		}

		private static XmlElement FindItem(XmlElement section, string sKey)
		{
			foreach (XmlNode node in section.ChildNodes)
			{
				XmlElement el = node as XmlElement;
				if (el != null && el.Name == m_sItemElement && el.GetAttribute(m_sKeyAttr) == sKey)
				{
					return el;
				}
			}
			return null;
		}

		/// <summary>
		/// The value of the key in the section; null when either is absent.
		/// </summary>
		public string GetValue(string sSection, string sKey)
		{
			string sValue = null;
			XmlElement section = FindSection(sSection, false);
			if (section != null)
			{
				XmlElement item = FindItem(section, sKey);
				if (item != null)
				{
					sValue = item.GetAttribute(m_sValueAttr);
				}
			}
			return sValue;
		}

		/// <summary>
		/// Sets a value, adding the section and item when needed. An empty key with an empty value
		/// clears the whole section.
		/// </summary>
		public bool SetValue(string sSection, string sKey, string sValue)
		{
			if (sSection == null || sSection.Length == 0 || sKey == null)
			{
				return false;
			}
			if (sKey.Length == 0)
			{
				if (sValue != null && sValue.Length > 0)
				{
					return false;
				}
				XmlElement oldSection = FindSection(sSection, false);
				if (oldSection != null)
				{
					oldSection.ParentNode.RemoveChild(oldSection);
				}
				return true;
			}
			XmlElement section = FindSection(sSection, true);
			XmlElement item = FindItem(section, sKey);
			if (item == null)
			{
				item = m_XmlDoc.CreateElement(m_sItemElement);
				item.SetAttribute(m_sKeyAttr, sKey);
				section.AppendChild(item);
			}
			item.SetAttribute(m_sValueAttr, (sValue != null) ? sValue : "");
			return true;
		}

		/// <summary>
		/// Writes the settings to OutputFilename.
		/// </summary>
		public void Save()
		{
			XmlElement root = Root;
			if (m_sOutputFilename != null && m_sOutputFilename.Length > 0)
			{
				string sDir = Path.GetDirectoryName(Path.GetFullPath(m_sOutputFilename));
				if (!Directory.Exists(sDir))
				{
					Directory.CreateDirectory(sDir);
				}
				m_XmlDoc.Save(m_sOutputFilename);
			}
		}

		public StringCollection AllSections
		{
			get
			{
				StringCollection sc = new StringCollection();
				foreach (XmlNode node in Root.ChildNodes)
				{
					XmlElement el = node as XmlElement;
					if (el != null && el.Name == m_sSectionElement)
					{
						sc.Add(el.GetAttribute(m_sNameAttr));
					}
				}
				return sc;
			}
		}

		public StringCollection AllKeysInSection(string sSection)
		{
			return GetItems(sSection, ItemTypeEnum.GetKeys);
		}

		public StringCollection AllValuesInSection(string sSection)
		{
			return GetItems(sSection, ItemTypeEnum.GetValues);
		}

		/// <summary>
		/// Keys, values, or "key=value" lines of a section, in file order; empty when absent.
		/// </summary>
		private StringCollection GetItems(string sSection, ItemTypeEnum eType)
		{
			StringCollection sc = new StringCollection();
			XmlElement section = FindSection(sSection, false);
			if (section != null)
			{
				foreach (XmlNode node in section.ChildNodes)
				{
					XmlElement el = node as XmlElement;
					if (el != null && el.Name == m_sItemElement)
					{
						switch (eType)
						{
							case ItemTypeEnum.GetKeys:
								sc.Add(el.GetAttribute(m_sKeyAttr));
								break;
							case ItemTypeEnum.GetValues:
								sc.Add(el.GetAttribute(m_sValueAttr));
								break;
							default:
								sc.Add(el.GetAttribute(m_sKeyAttr) + "=" + el.GetAttribute(m_sValueAttr));
								break;
						}
					}
				}
			}
			return sc;
		}
	}
}
