namespace KeymapsLib
{
    using Path = System.IO.Path;
    using File = System.IO.File;
    using StringCollection = System.Collections.Specialized.StringCollection;
    using XmlDocument = System.Xml.XmlDocument;
    using XmlElement = System.Xml.XmlElement;
    using XmlNode = System.Xml.XmlNode;
    using MessageBox = System.Windows.Forms.MessageBox;

    /// <summary>
    /// One keymap file: key name to (type, value) definitions, kept in file order. The file is
    /// &lt;path&gt;/&lt;name&gt;&lt;extension&gt;, an XML document whose root is the "Keymap" system string and
    /// whose entries are one element per definition, named by its type string (Character,
    /// Command, Macro, Text) with the key and value in the "Key" and "Value" attributes. An empty
    /// file (as Keymaps.CreateKeymap makes it) is an empty keymap.
    /// </summary>
    public class Keymap
    {
        public class Item
        {
            public string m_sKey;
            public string m_sType;
            public string m_sValue;

            public Item(string sKey, string sType, string sValue)
            {
                m_sKey = sKey;
                m_sType = sType;
                m_sValue = sValue;
            }
        }

        private string m_sPath = null;
        private string m_sName = null;
        private string[] m_asMenuIdList = null;
        private System.Collections.Generic.List<Item> m_Items = new System.Collections.Generic.List<Item>();
        private bool m_bIgnoreMe = false;
        private Keymap m_AppExclusionsKeymap = null;

        public Keymap(string sPath, string sName, string[] asMenuIdList)
        {
            m_sPath = sPath;
            m_sName = sName;
            m_asMenuIdList = asMenuIdList;
            LoadKeyDefinition();
        }

        public string Name
        {
            get { return m_sName; }
        }
        public System.Collections.Generic.List<Item> Items
        {
            get { return m_Items; }
        }
        /// <summary>
        /// Set on the application keymap when the user chose to ignore the application defaults:
        /// its keys then map to nothing.
        /// </summary>
        public bool IgnoreMe
        {
            get { return m_bIgnoreMe; }
            set { m_bIgnoreMe = value; }
        }
        public Keymap AppExclusionsKeymap
        {
            get { return m_AppExclusionsKeymap; }
        }

        private string FileName
        {
            get { return Path.Combine(m_sPath, m_sName + Keymaps.Extension); }
        }

        private Item Find(string sKey)
        {
            foreach (Item item in m_Items)
            {
                if (item.m_sKey == sKey)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the type string of the key's definition and sets sValue to its value, or
        /// returns null (sValue untouched) when the key is not mapped, is excluded, or the keymap
        /// is ignored.
        /// </summary>
        public string GetKeyValue(string sKey, ref string sValue)
        {
            if (m_bIgnoreMe == true || IsExcluded(sKey) == true)
            {
                return null;
            }
            Item item = Find(sKey);
            if (item == null)
            {
                return null;
            }
            sValue = item.m_sValue;
            return item.m_sType;
        }

        /// <summary>
        /// Adds to keys every key mapped to the command and returns how many were added.
        /// </summary>
        public int FindMenuShortcuts(string sCommand, ref StringCollection keys)
        {
            int nFound = 0;
            if (m_bIgnoreMe == false)
            {
                foreach (Item item in m_Items)
                {
                    if (item.m_sType == Keymaps.m_sCommand && item.m_sValue == sCommand && IsExcluded(item.m_sKey) == false)
                    {
                        keys.Add(item.m_sKey);
                        nFound++;
                    }
                }
            }
            return nFound;
        }

        /// <summary>
        /// Adds to keys every key whose definition has this type and value, excluded keys included
        /// (the keymap editor lists them as disabled).
        /// </summary>
        public void FindMapping(string sType, string sValue, ref StringCollection keys)
        {
            foreach (Item item in m_Items)
            {
                if (item.m_sType == sType && item.m_sValue == sValue)
                {
                    keys.Add(item.m_sKey);
                }
            }
        }

        public bool KeyExist(string sKey)
        {
            return Find(sKey) != null;
        }

        /// <summary>
        /// Adds a definition; false when the key is already mapped (callers remove it first).
        /// </summary>
        public bool AssignKey(string sKey, string sType, string sValue)
        {
            if (sKey == null || sKey.Length == 0 || KeyExist(sKey) == true)
            {
                return false;
            }
            m_Items.Add(new Item(sKey, sType, sValue));
            return true;
        }

        /// <summary>
        /// On a keymap with an exclusion keymap (the application keymap) the key is not removed:
        /// its exclusion is toggled (a mapped key is disabled, a disabled one enabled again) and the
        /// exclusions are saved at once. On any other keymap the definition is removed; the file
        /// changes on SaveKeyDefinition.
        /// </summary>
        public bool RemoveKey(string sKey)
        {
            if (m_AppExclusionsKeymap != null)
            {
                Item exclusion = m_AppExclusionsKeymap.Find(sKey);
                if (exclusion != null)
                {
                    m_AppExclusionsKeymap.m_Items.Remove(exclusion);
                }
                else
                {
                    Item item = Find(sKey);
                    if (item == null)
                    {
                        return false;
                    }
                    m_AppExclusionsKeymap.m_Items.Add(new Item(item.m_sKey, item.m_sType, item.m_sValue));
                }
                m_AppExclusionsKeymap.SaveKeyDefinition();
                return true;
            }

            Item found = Find(sKey);
            if (found == null)
            {
                return false;
            }
            m_Items.Remove(found);
            return true;
        }

        /// <summary>
        /// Opens (or starts) the exclusion keymap in sPath, where the keys of this keymap the user
        /// disabled are kept.
        /// </summary>
        public void CreateExclusionKeymap(string sPath)
        {
            m_AppExclusionsKeymap = new Keymap(sPath, Resources.LoadString(Resources.Type.eSystem, "AppExclusionsKeymap"), m_asMenuIdList);
        }

        public bool IsExcluded(string sKey)
        {
            return m_AppExclusionsKeymap != null && m_AppExclusionsKeymap.KeyExist(sKey);
        }

        public void ClearExclusions()
        {
            if (m_AppExclusionsKeymap != null)
            {
                m_AppExclusionsKeymap.m_Items.Clear();
                m_AppExclusionsKeymap.SaveKeyDefinition();
            }
        }

        /// <summary>
        /// Writes the definitions to the keymap file, replacing it.
        /// </summary>
        public void SaveKeyDefinition()
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = doc.CreateElement(Resources.LoadString(Resources.Type.eSystem, "Keymap"));
            doc.AppendChild(root);
            string sKeyAttr = Resources.LoadString(Resources.Type.eSystem, "Key");
            string sValueAttr = Resources.LoadString(Resources.Type.eSystem, "Value");
            foreach (Item item in m_Items)
            {
                XmlElement entry = doc.CreateElement(item.m_sType);
                entry.SetAttribute(sKeyAttr, item.m_sKey);
                entry.SetAttribute(sValueAttr, item.m_sValue == null ? "" : item.m_sValue);
                root.AppendChild(entry);
            }
            doc.Save(FileName);
        }

        private void LoadKeyDefinition()
        {
            m_Items.Clear();
            if (m_sPath == null || m_sName == null || File.Exists(FileName) == false || new System.IO.FileInfo(FileName).Length == 0)
            {
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(FileName);
            XmlElement root = doc.DocumentElement;
            if (root == null || root.Name != Resources.LoadString(Resources.Type.eSystem, "Keymap"))
            {
                MessageBox.Show(FileName + "\n" + Resources.LoadString(Resources.Type.eSystem, "XMLMissingRootError"));
                return;
            }
            string sKeyAttr = Resources.LoadString(Resources.Type.eSystem, "Key");
            string sValueAttr = Resources.LoadString(Resources.Type.eSystem, "Value");
            foreach (XmlNode node in root.ChildNodes)
            {
                XmlElement entry = node as XmlElement;
                if (entry != null && entry.HasAttribute(sKeyAttr))
                {
                    AssignKey(entry.GetAttribute(sKeyAttr), entry.Name, entry.GetAttribute(sValueAttr));
                }
            }
        }
    }
}
