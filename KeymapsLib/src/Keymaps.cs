/*
 * Resolves a key name to an action by looking it up in layered keymaps, and keeps the lists of
 * commands, macros, text strings and characters that keys can be bound to. A lookup first rewrites
 * the key name through KeyStrings, then asks the terminal keymap (or the default keymap when no
 * terminal keymap is set), and only if that gives no type does it ask the app keymap. The
 * constructor runs in a fixed order: it loads the localized type names and file extension, builds
 * the keymaps, walks the menu to collect command names, and inverts the menu table. Only after
 * that does it write shortcut text onto menu items, because that step reads the inverted table.
 * The remaining methods translate between menu names and ids and characters and codes, and copy,
 * move, delete, create or list keymap files by name plus extension.
 */
namespace KeymapsLib
{
    using Dir = System.IO.Directory;
    using Path = System.IO.Path;
    using File = System.IO.File;
    using FileStream = System.IO.FileStream;
    using Console = System.Console;
    using INIParser = UtilityLib.ProfileSettings;
    using StringCollection = System.Collections.Specialized.StringCollection;
    using StringBuilder = System.Text.StringBuilder;
    using AMPMenu = System.Windows.Forms.MenuStrip;
    using MenuItem = System.Windows.Forms.ToolStripItem;
    using Keys = System.Windows.Forms.Keys;
    using Exception = System.Exception;
    using MenuProperties = UtilityLib.MenuProperties;
    using ALAChars = UtilityLib.ALAChars;
    using MessageBox = System.Windows.Forms.MessageBox;

    /// <summary>
    /// Owns the default, app and optional terminal keymaps together with the bindable-item lists;
    /// the static strings are shared by every instance and are reloaded whenever a new instance is
    /// constructed.
    /// </summary>
    public class Keymaps
    {
        /// <summary>
        /// Result kind of GetKeyValue; eNone is returned when no keymap is loaded or the stored
        /// type string matches none of the four localized type names.
        /// </summary>
        public enum Type
        {
            eNone,
            eCharacter,
            eCommand,
            eMacro,
            eText,
        }

        //
        //  Members
        //
        private static string m_sExtention = null;

        /// <summary>
        /// Localized type names compared by value against the type string a keymap returns; being
        /// static, the most recently constructed instance sets them for all instances.
        /// </summary>
        public static string m_sCharacter = null;
        public static string m_sCommand = null;
        public static string m_sMacro = null;
        public static string m_sString = null;

        /// <summary>
        /// Bindable item lists; TraverseMenu only appends to m_Commands, so its entries build up
        /// across calls, while the other three are cleared before they are refilled.
        /// </summary>
        public StringCollection m_Commands = null;
        public StringCollection m_Macros = null;
        public StringCollection m_Text = null;
        public StringCollection m_Character = null;

        private string[] m_asMenuIdList = null;
        private string m_sTextStringPath = null;
        /// <summary>
        /// Menu table keyed by menu id, with MenuProperties values that carry the local command
        /// text, the internal name and the menu item whose shortcut text is set.
        /// </summary>
        private System.Collections.Hashtable m_htMenus = null;
        private Keymap m_DefKeymap = null;
        private Keymap m_AppKeymap = null;
        /// <summary>
        /// When non-null, this replaces the default keymap both for key lookups and for choosing
        /// shortcut text.
        /// </summary>
        private Keymap m_TerminalKeymap = null;

        private string m_sKeymapsPath = null;
        private string m_sAppName = null;
        /// <summary>
        /// Name of the app keymap file, kept static so that GetKeymapNames can leave it out of the
        /// listing.
        /// </summary>
        private static string m_sAppKeymap = null;

        /// <summary>
        /// Reverse of m_htMenus, mapping each local command text to its menu id;
        /// BuildLocalToInternalMap rebuilds it.
        /// </summary>
        private System.Collections.Hashtable m_htLocalNameToInternal = new System.Collections.Hashtable();

        /// <summary>
        /// Keys.Tab has the value 9, so this is the tab character; menu text after a tab is
        /// shortcut text and gets cut off.
        /// </summary>
        private char m_Tab = System.Convert.ToChar(Keys.Tab);

        //
        //  Constructors
        //
        public Keymaps(string sAppName,
                       string sAppPath,
                       string sKeymapsPath,
                       string sDefKeymapName,
                       bool bIgnoreAppDef,
                       AMPMenu menu,
                       string[] asMenuIdList,
                       string sTextStringPath,
                       System.Collections.Hashtable htMenus)
        {
            // The lists are created before TraverseMenu and the Initialize methods run, since
            // those methods add entries to them.
            m_Commands = new StringCollection();
            m_Macros = new StringCollection();
            m_Text = new StringCollection();
            m_Character = new StringCollection();
            m_asMenuIdList = asMenuIdList;
            m_htMenus = htMenus;

            // These must load before any lookup runs, because GetKeyValue compares against them
            // and the file methods append the extension.
            m_sCharacter = Resources.LoadString(Resources.Type.eSystem, "Character");
            m_sCommand = Resources.LoadString(Resources.Type.eSystem, "Command");
            m_sMacro = Resources.LoadString(Resources.Type.eSystem, "Macro");
            m_sString = Resources.LoadString(Resources.Type.eSystem, "Text");
            m_sExtention = Resources.LoadString(Resources.Type.eSystem, "FileExtention");
            m_sAppKeymap = Resources.LoadString(Resources.Type.eSystem, "AppKeymap");

            m_sAppName = sAppName;

            m_sKeymapsPath = sKeymapsPath;
            // The default keymap is read from the keymaps folder under the given name, and the app
            // keymap from the application path under the resource-supplied name.
            m_DefKeymap = new Keymap(sKeymapsPath, sDefKeymapName, m_asMenuIdList);
            m_AppKeymap = new Keymap(sAppPath, m_sAppKeymap, m_asMenuIdList);
            // The exclusion keymap has to exist before GetKeymapNames runs, because that method
            // reads AppExclusionsKeymap.Name.
            m_AppKeymap.CreateExclusionKeymap(sKeymapsPath);
            m_AppKeymap.IgnoreMe = bIgnoreAppDef;
            m_sTextStringPath = sTextStringPath;


            // BuildLocalToInternalMap must come before UpdateMenuShortcuts, because
            // FindMenuShortcut calls MapMenuToId, which reads that map.
            TraverseMenu(menu, null);
            BuildLocalToInternalMap();
            UpdateMenuShortcuts(menu);
            InitializeCharacterList();
            InitializeTextList();
        }

        //
        //  Properties
        //
        public static string Extension
        {
            // Returns null until the first Keymaps instance has loaded it.
            get { return Keymaps.m_sExtention; }
        }
        public Keymap TerminalKeymap
        {
            get { return m_TerminalKeymap; }
            set { m_TerminalKeymap = value; }
        }
        public string MacroList
        {
            // Write-only; the value is a comma-separated macro list that InitializeMacroList
            // parses.
            set { InitializeMacroList(value); }
        }
        public Keymap DefKeymap
        {
            get { return m_DefKeymap; }
            set { m_DefKeymap = value; }
        }
        public Keymap AppKeymap
        {
            get { return m_AppKeymap; }
        }
        public string AppName
        {
            get { return m_sAppName; }
        }
        public string KeymapsPath
        {
            // Returned with a trailing directory separator added by NormalizePath, while the
            // stored value is left as it was set.
            get { return NormalizePath(m_sKeymapsPath); }
            set { m_sKeymapsPath = value; }
        }

        //
        //  Methods
        //
        public Type GetKeyValue(string sKey, ref string sValue)
        {
            // sValue is passed by ref and filled by whichever keymap answers; the type string
            // chosen then decides how sValue is converted. When no type matches, eNone is returned
            // but sValue may still hold what the keymap wrote.
            string sType = null;
            Type type = Type.eNone;

            if (m_DefKeymap == null || m_AppKeymap == null)
            {
                return type;
            }

            // The key name is rewritten to the app's spelling first, for example "ShiftD5" becomes
            // "Shift5", because keymaps are searched by those names.
            sKey = KeyStrings.GetAppKey(sKey);

            if (m_TerminalKeymap != null)
            {
                sType = m_TerminalKeymap.GetKeyValue(sKey, ref sValue);
            }
            else
            {
                sType = m_DefKeymap.GetKeyValue(sKey, ref sValue);
            }

            // A null type means the first keymap has no entry for the key, so the app keymap acts
            // as the fallback layer.
            if (sType == null)
            {
                sType = m_AppKeymap.GetKeyValue(sKey, ref sValue);
            }

            if (sType == m_sCharacter)
            {
                type = Type.eCharacter;
                // Character values are stored as decimal codes, so "65" becomes "A"; a null value
                // converts to 0 and gives "\0", while a non-numeric value throws FormatException.
                sValue = System.Convert.ToChar(System.Convert.ToInt32(sValue)).ToString();
            }
            else if (sType == m_sCommand)
            {
                type = Type.eCommand;
                if (sValue != null)
                {
                    // Command values are stored as local menu names or ids and are handed back as
                    // the internal handle.
                    sValue = GetMenuHandle(sValue);
                }
            }
            else if (sType == m_sMacro)
            {
                type = Type.eMacro;
            }
            else if (sType == m_sString)
            {
                type = Type.eText;
            }

            return type;
        }
        /// <summary>
        /// Tries the local-name-to-id map first; failing that, if the name is itself a key of
        /// m_htMenus it returns that entry's m_sInternalName, and otherwise it returns the input
        /// unchanged.
        /// </summary>
        public string GetMenuHandle(string sMenuItem)
        {
            string sHandle = sMenuItem;

            if (m_htLocalNameToInternal != null && m_htMenus != null)
            {
                if (m_htLocalNameToInternal.Contains(sMenuItem) == true)
                {
                    sHandle = (string)m_htLocalNameToInternal[sMenuItem];
                }
                else if (m_htMenus.Contains(sMenuItem) == true)
                {
                    sHandle = ((MenuProperties)m_htMenus[sMenuItem]).m_sInternalName;
                }
            }

            return sHandle;
        }
        /// <summary>
        /// Produces the shortcut text shown beside a menu item, or null when no key is bound to it.
        /// The item's local name becomes an id, keys bound to it come from the active keymap and,
        /// if there are none, from the app keymap, and one key is then chosen from that list.
        /// </summary>
        private string FindMenuShortcut(string sMenuItem)
        {
            string sKey = null;
            StringCollection keys = new StringCollection();
            int nResult = 0;
            Keymap ActiveKeymap = m_DefKeymap;

            if (m_DefKeymap == null || m_AppKeymap == null)
            {
                return sKey;
            }

            sMenuItem = MapMenuToId(sMenuItem);

            if (TerminalKeymap != null)
            {
                ActiveKeymap = m_TerminalKeymap;
            }

            nResult = ActiveKeymap.FindMenuShortcuts(sMenuItem, ref keys);
            if (nResult == 0)
            {
                nResult = m_AppKeymap.FindMenuShortcuts(sMenuItem, ref keys);
            }

            if (nResult != 0)
            {
                bool bFinished = false;
                string sValue = null;
                // keys[0] is accepted when the active keymap has no entry for that key, or when
                // its entry equals this same item id.
                if (ActiveKeymap.GetKeyValue(keys[0], ref sValue) == null || sMenuItem == sValue)
                {
                    sKey = keys[0];
                }
                // The loop then takes the first key in the list that the active keymap leaves
                // unmapped, overriding the keys[0] choice; if no key is unmapped, the earlier
                // choice stands.
                for (int i = 0; i < nResult && bFinished == false; i++)
                {
                    sValue = null;
                    if (ActiveKeymap.GetKeyValue(keys[i], ref sValue) == null)
                    {
                        sKey = keys[i];
                        bFinished = true;
                    }
                }
            }

            return sKey;
        }
        /// <summary>
        /// Clears the map before inverting m_htMenus, because Hashtable.Add throws
        /// ArgumentException on a duplicate key. Two menu entries that share an m_sCommand
        /// therefore throw, and a null m_sCommand throws ArgumentNullException.
        /// </summary>
        public void BuildLocalToInternalMap()
        {
            m_htLocalNameToInternal.Clear();

            if (m_htMenus != null)
            {
                System.Collections.IDictionaryEnumerator e2 = m_htMenus.GetEnumerator();
                string sKey = "";
                MenuProperties internalItem = null;

                while (e2.MoveNext())
                {
                    sKey = (string)e2.Key;
                    internalItem = (MenuProperties)e2.Value;
                    m_htLocalNameToInternal.Add(internalItem.m_sCommand, sKey);
                }
            }
        }
        /// <summary>
        /// Walks the top-level items and concatenates the texts along the path with no separator,
        /// recursing into submenus. Only leaves are added to m_Commands, after
        /// RemoveAmpersandSpacesAndDots and then the cut at the tab. The exact-type check skips
        /// separators, other ToolStrip items and subclasses, and items whose text is "-".
        /// </summary>
        public void TraverseMenu(AMPMenu menu, string sParent)
        {
            string sText = null;
            string sParentText = null;
            MenuItem item = null;

            if (menu == null)
            {
                return;
            }

            for (int i = 0; i < menu.Items.Count; i++)
            {
                item = menu.Items[i];
                if (item != null && item.GetType() == typeof(System.Windows.Forms.ToolStripMenuItem))
                {
                    sText = item.Text;
                    if (sText != "-")
                    {
                        if (sParent != null)
                        {
                            sParentText = sParent + sText;
                        }
                        else
                        {
                            sParentText = sText;
                        }

                        if (((System.Windows.Forms.ToolStripMenuItem)item).DropDownItems.Count > 0)
                        {
                            TraverseMenu((System.Windows.Forms.ToolStripMenuItem)item, sParentText);
                        }
                        else
                        {
                            sParentText = UtilityLib.Utility.RemoveAmpersandSpacesAndDots(sParentText);
                            sParentText = RemoveShortCutKey(sParentText);
                            m_Commands.Add(sParentText);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Does the same as the MenuStrip overload, but over DropDownItems; the two overloads have
        /// to build names the same way, or command names would not match across levels.
        /// </summary>
        public void TraverseMenu(System.Windows.Forms.ToolStripMenuItem menu, string sParent)
        {
            string sText = null;
            string sParentText = null;
            System.Windows.Forms.ToolStripItem item = null;

            if (menu == null)
            {
                return;
            }

            for (int i = 0; i < menu.DropDownItems.Count; i++)
            {
                item = menu.DropDownItems[i];
                if (item != null && item.GetType() == typeof(System.Windows.Forms.ToolStripMenuItem))
                {
                    sText = item.Text;
                    if (sText != "-")
                    {
                        if (sParent != null)
                        {
                            sParentText = sParent + sText;
                        }
                        else
                        {
                            sParentText = sText;
                        }

                        if (((System.Windows.Forms.ToolStripMenuItem)item).DropDownItems.Count > 0)
                        {
                            TraverseMenu((System.Windows.Forms.ToolStripMenuItem)item, sParentText);
                        }
                        else
                        {
                            sParentText = UtilityLib.Utility.RemoveAmpersandSpacesAndDots(sParentText);
                            sParentText = RemoveShortCutKey(sParentText);
                            m_Commands.Add(sParentText);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The menu argument is only checked for null; the items whose ShortcutKeyDisplayString
        /// gets set all come from m_htMenus, so a menu missing from that table gets no shortcut
        /// text.
        /// </summary>
        public void UpdateMenuShortcuts(AMPMenu menu)
        {
            string sKey = null;

            if (m_htMenus == null || menu == null)
            {
                return;
            }

            System.Collections.IDictionaryEnumerator e2 = m_htMenus.GetEnumerator();
            string sParentText = "";
            MenuProperties internalItem = null;

            while (e2.MoveNext())
            {
                sParentText = (string)e2.Key;
                internalItem = (MenuProperties)e2.Value;

                sKey = FindMenuShortcut(internalItem.m_sCommand);
                internalItem.m_menuItem.ShortcutKeyDisplayString = sKey;
            }
        }
        /// <summary>
        /// Keeps the text before the first tab, so "Open\tCtrl+O" becomes "Open"; null and tab-free
        /// strings come back unchanged.
        /// </summary>
        private string RemoveShortCutKey(string sIn)
        {
            string sOut = sIn;

            if (sIn != null)
            {
                int nIndex = sOut.IndexOf(System.Convert.ToString(m_Tab));
                if (nIndex != -1)
                {
                    sOut = sOut.Substring(0, nIndex);
                }
            }
            return sOut;
        }
        /// <summary>
        /// Input of length 0 or 1 leaves the existing list untouched. A name is added only when a
        /// comma follows it, so "a,b," gives a and b while "a,b" gives only a; an empty segment
        /// such as in ",," adds an empty string.
        /// </summary>
        private void InitializeMacroList(string sMacroList)
        {
            if (sMacroList != null && sMacroList.Length > 1)
            {
                m_Macros.Clear();

                int nLength = sMacroList.Length;
                StringBuilder sb = new StringBuilder();

                for (int i = 0; i < nLength; i++)
                {
                    if (sMacroList[i] != ',')
                    {
                        sb.Append(sMacroList[i]);
                    }
                    else
                    {
                        m_Macros.Add(sb.ToString());
                        sb.Remove(0, sb.Length);
                    }
                }
            }
        }
        /// <summary>
        /// Lists keymap files from the folder the keymaps were constructed with.
        /// </summary>
        public void GetKeymapNames(ref StringCollection keymapNames)
        {
            GetKeymapNames(ref keymapNames, m_sKeymapsPath);
        }
        /// <summary>
        /// A null collection is left alone and nothing is listed. File names must be strictly
        /// longer than the extension and end with it, compared case-sensitively. The extension is
        /// stripped, and the app keymap and app exclusion keymap are left out. Dir.GetFiles
        /// exceptions, such as for a missing folder, are not caught here.
        /// </summary>
        public void GetKeymapNames(ref StringCollection keymapNames, string sPath)
        {
            string sName = null;

            if (keymapNames != null)
            {
                keymapNames.Clear();

                string[] sFiles = Dir.GetFiles(NormalizePath(sPath));
                foreach (string sFile in sFiles)
                {
                    sName = Path.GetFileName(sFile);
                    if (sName.Length > Keymaps.m_sExtention.Length)
                    {
                        int nIndex = sName.Length - Keymaps.m_sExtention.Length;
                        string sExtention = sName.Substring(nIndex, Keymaps.m_sExtention.Length);
                        if (sExtention == Keymaps.m_sExtention)
                        {
                            string sKeymap = sName.Substring(0, nIndex);
                            if (sKeymap != Keymaps.m_sAppKeymap && sKeymap != m_AppKeymap.AppExclusionsKeymap.Name)
                            {
                                keymapNames.Add(sKeymap);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Returns the input itself when it is not a known local menu name, so ids pass through
        /// unchanged.
        /// </summary>
        public string MapMenuToId(string sMenuName)
        {
            string sID = sMenuName;

            if (m_htLocalNameToInternal != null && sMenuName != null)
            {
                if (m_htLocalNameToInternal.Contains(sMenuName) == true)
                {
                    sID = (string)m_htLocalNameToInternal[sMenuName];
                }
            }
            return sID;
        }
        /// <summary>
        /// Returns the input itself when the id is not in m_htMenus.
        /// </summary>
        public string MapIdToLocalMenuName(string sMenuId)
        {
            string sMenuName = sMenuId;

            if (m_htMenus != null && sMenuId != null)
            {
                if (m_htMenus.Contains(sMenuId) == true)
                {
                    sMenuName = ((MenuProperties)m_htMenus[sMenuId]).m_sCommand;
                }
            }
            return sMenuName;
        }
        /// <summary>
        /// Reverses the character decoding in GetKeyValue: "  A " is trimmed and gives "65", and
        /// null or blank input gives "0".
        /// </summary>
        public string MapCharToId(string sCharItem)
        {
            long nID = 0;
            if (sCharItem != null)
            {
                sCharItem = sCharItem.Trim();
                if (sCharItem.Length > 0)
                {
                    nID = (int)sCharItem.ToCharArray()[0];
                }
            }
            return System.Convert.ToString(nID);
        }
        public string[] MenuIdList
        {
            get { return m_asMenuIdList; }
        }


        //
        //  Text string list
        //

        public void InitializeTextList()
        {
            // Refills m_Text with the key names of the "TextStrings" section of the text string
            // file; only the key names are stored, not their values.
            m_Text.Clear();
            INIParser iniParser = new INIParser(m_sTextStringPath);
            if (iniParser != null)
            {
                StringCollection KeyList = iniParser.AllKeysInSection("TextStrings");
                if (KeyList != null)
                {
                    foreach (string key in KeyList)
                    {
                        m_Text.Add(key);
                    }
                }
            }
        }

        /// <summary>
        /// Each entry is the character, a tab and its description, prefixed by three spaces for
        /// combining characters and by one space otherwise.
        /// </summary>
        internal void InitializeCharacterList()
        {
            string sValue = null;
            char cTab = System.Convert.ToChar(Keys.Tab);
            for (int i = 0; i < ALAChars.Count; i++)
            {
                ALAChars.Item item = ALAChars.GetAt(i);
                if (item != null)
                {
                    if (item.m_combining == true)
                    {
                        sValue = "   " + System.Convert.ToChar(item.m_code) + cTab + item.m_description;
                    }
                    else
                    {
                        sValue = " " + System.Convert.ToChar(item.m_code) + cTab + item.m_description;
                    }
                    m_Character.Add(sValue);
                }
            }
        }

        //
        //  Util methods
        //
        internal static string NormalizePath(string sPath)
        {
            // Adds a trailing separator only to paths longer than one character, so "C:\Maps"
            // becomes "C:\Maps\"; null, empty and one-character paths come back as given.
            if (sPath != null && sPath.Length > 1)
            {
                if (sPath.Substring(sPath.Length - 1) != Path.DirectorySeparatorChar.ToString())
                {
                    sPath = sPath + Path.DirectorySeparatorChar;
                }
            }
            return sPath;
        }
        /// <summary>
        /// All four arguments must be non-null and non-empty, or false comes back with no message.
        /// File names are folder plus name plus extension. When bOverwrite is false and the target
        /// exists, File.Copy throws IOException, which is shown in a message box and gives false.
        /// </summary>
        internal bool CopyKeymap(string sPathFrom, string sNameFrom, string sPathTo, string sNameTo, bool bOverwrite)
        {
            bool bSuccess = false;
            if (sPathFrom != null && sPathTo != null && sNameFrom != null && sNameTo != null)
            {
                if (sPathFrom.Length > 0 && sPathTo.Length > 0 && sNameFrom.Length > 0 && sNameTo.Length > 0)
                {
                    sPathFrom = NormalizePath(sPathFrom);
                    sPathTo = NormalizePath(sPathTo);
                    string sFileFrom = sPathFrom + sNameFrom + Keymaps.m_sExtention;
                    string sFileTo = sPathTo + sNameTo + Keymaps.m_sExtention;
                    try
                    {
                        File.Copy(sFileFrom, sFileTo, bOverwrite);
                        bSuccess = true;
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message);
                    }
                }
            }
            return bSuccess;
        }
        /// <summary>
        /// Uses the same argument rules and name building as CopyKeymap; File.Move throws when the
        /// destination already exists, and that ends in the message box and a false result.
        /// </summary>
        internal bool MoveKeymap(string sOldPath, string sOldName, string sNewPath, string sNewName)
        {
            bool bSuccess = false;
            if (sOldPath != null && sNewPath != null && sOldName != null && sNewName != null)
            {
                if (sOldPath.Length > 0 && sNewPath.Length > 0 && sOldName.Length > 0 && sNewName.Length > 0)
                {
                    sOldPath = NormalizePath(sOldPath);
                    sNewPath = NormalizePath(sNewPath);
                    string sFileOld = sOldPath + sOldName + Keymaps.m_sExtention;
                    string sFileNew = sNewPath + sNewName + Keymaps.m_sExtention;
                    try
                    {
                        File.Move(sFileOld, sFileNew);
                        bSuccess = true;
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message);
                    }
                }
            }

            return bSuccess;
        }
        /// <summary>
        /// File.Delete does not throw for a file that does not exist, so this also returns true
        /// when there was nothing to delete.
        /// </summary>
        internal bool DeleteKeymap(string sPath, string sName)
        {
            bool bSuccess = false;
            if (sPath != null && sName != null)
            {
                if (sPath.Length > 0 && sName.Length > 0)
                {
                    sPath = NormalizePath(sPath);
                    string sFileToDelete = sPath + sName + Keymaps.m_sExtention;
                    try
                    {
                        File.Delete(sFileToDelete);
                        bSuccess = true;
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message);
                    }
                }
            }

            return bSuccess;
        }

        /// <summary>
        /// File.Create makes an empty file and also truncates an existing file of that name; the
        /// stream is closed right away so the file is not left locked.
        /// </summary>
        internal bool CreateKeymap(string sPath, string sName)
        {
            bool bSuccess = false;
            if (sPath != null && sName != null)
            {
                if (sPath.Length > 0 && sName.Length > 0)
                {
                    sPath = NormalizePath(sPath);
                    string sNewFile = sPath + sName + Keymaps.m_sExtention;
                    try
                    {
                        FileStream hFile = File.Create(sNewFile);
                        bSuccess = true;
                        if (hFile != null)
                        {
                            hFile.Close();
                        }
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.Message);
                    }
                }
            }

            return bSuccess;
        }

        /// <summary>
        /// Looks up the display text for a type string among the message resources, using the type
        /// string itself as the resource key.
        /// </summary>
        public static string GetDisplayType(string sType)
        {
            return Resources.LoadString(Resources.Type.eMessage, sType);
        }
    }

    /// <summary>
    /// Static translator from system key names to the names that keymaps store.
    /// </summary>
    public class KeyStrings
    {
        /// <summary>
        /// Order matters: GetAppKey uses the first entry whose system name occurs anywhere in the
        /// key name, so the D0 to D9 entries come before the others, and "Up" also matches inside
        /// longer names such as "PageUp", giving "PageUp Arrow".
        /// </summary>
        static Item[] ItemsList =
            new Item[]
            {
                new Item("D0", "0"),
                new Item("D1", "1"),
                new Item("D2", "2"),
                new Item("D3", "3"),
                new Item("D4", "4"),
                new Item("D5", "5"),
                new Item("D6", "6"),
                new Item("D7", "7"),
                new Item("D8", "8"),
                new Item("D9", "9"),
                new Item("OemQuotes", "Quotes"),
                new Item("Oemcomma", "Comma"),
                new Item("OemPeriod", "Period"),
                new Item("Oemtilde", "Grave"),
                new Item("OemOpenBrackets", "OpenBrackets"),
                new Item("OemCloseBrackets", "CloseBrackets"),
                new Item("OemMinus", "Minus"),
                new Item("OemQuestion", "Question"),
                new Item("OemSemicolon", "Semicolon"),
                new Item("Oemplus", "Equal"),
                new Item("OemPipe", "\\"),
                new Item("Up", "Up Arrow"),
                new Item("Down", "Down Arrow")
            };

        /// <summary>
        /// The private constructor keeps the class from being instantiated; it is used only through
        /// GetAppKey.
        /// </summary>
        private KeyStrings()
        {
        }

        /// <summary>
        /// A pair of a system key name and the app key name that replaces it.
        /// </summary>
        internal class Item
        {
            public Item(string sSystemKey, string sAppKey)
            {
                m_sSystemKey = sSystemKey;
                m_sAppKey = sAppKey;
            }

            string m_sSystemKey = null;
            string m_sAppKey = null;

            public string SystemKey
            {
                get { return m_sSystemKey; }
                set { m_sSystemKey = value; }
            }

            public string AppKey
            {
                get { return m_sAppKey; }
                set { m_sAppKey = value; }
            }
        }
        /// <summary>
        /// Replaces only the first occurrence of the first matching table entry, so "ControlD1"
        /// becomes "Control1" and "Oemcomma" becomes "Comma"; a name that matches no entry is
        /// returned unchanged.
        /// </summary>
        public static string GetAppKey(string sSystemKey)
        {
            bool bFinished = false;
            string sAppKey = sSystemKey;
            int nIndex = 0;
            for (int i = 0; i < ItemsList.Length && bFinished == false; i++)
            {
                nIndex = sSystemKey.IndexOf(ItemsList[i].SystemKey);
                if (nIndex != -1)
                {
                    if (nIndex != 0)
                    {
                        sAppKey = sSystemKey.Substring(0, nIndex) + ItemsList[i].AppKey + sSystemKey.Substring(nIndex + ItemsList[i].SystemKey.Length);
                        bFinished = true;
                    }
                    else
                    {
                        // A match at index 0 has no prefix to keep, so the result is the app name
                        // plus whatever follows the matched part.
                        sAppKey = ItemsList[i].AppKey + sSystemKey.Substring(nIndex + ItemsList[i].SystemKey.Length);
                        bFinished = true;
                    }
                }
            }

            return sAppKey;
        }
    }

}
