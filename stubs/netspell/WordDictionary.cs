// Stand-in for NetSpell.SpellChecker.Dictionary.WordDictionary (NetSpell fork used by TemplateEditor).
// The word list is a Hunspell .dic/.aff pair read by WeCantSpell.Hunspell; the user's own words are a
// plain word-per-line file (user.dic in the user folder, the file the Options dialog edits).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using WeCantSpell.Hunspell;

namespace NetSpell.SpellChecker.Dictionary
{
	public class WordDictionary : Component
	{
		/// <summary>Folder Debian's hunspell dictionaries are installed in.</summary>
		public static string SystemDictionaryFolder = "/usr/share/hunspell";
		public const string DefaultUserFile = "user.dic";

		private string m_sDictionaryFile = "en-US.dic";
		private string m_sDictionaryFolder = "";
		private string m_sUserFile = "";
		private WordList m_WordList;
		private string m_sLoadedFrom;
		private readonly HashSet<string> m_UserWords = new HashSet<string>(StringComparer.Ordinal);

		public WordDictionary() { }
		public WordDictionary(IContainer container) { if (container != null) container.Add(this); }

		public string DictionaryFile
		{
			get { return m_sDictionaryFile; }
			set { if (value != m_sDictionaryFile) { m_sDictionaryFile = value; m_WordList = null; } }
		}

		public string DictionaryFolder
		{
			get { return m_sDictionaryFolder; }
			set { if (value != m_sDictionaryFolder) { m_sDictionaryFolder = value; m_WordList = null; } }
		}

		/// <summary>The user's word file, or the folder that holds user.dic.</summary>
		public string UserFile
		{
			get { return m_sUserFile; }
			set { m_sUserFile = value; LoadUserWords(); }
		}

		public bool Initialized { get { return m_WordList != null; } }

		/// <summary>Points the dictionary at another word list and user file; the next check loads them.</summary>
		public void ReinitDictionary(string sDictionaryFile, string sUserFile)
		{
			m_sDictionaryFile = sDictionaryFile;
			m_WordList = null;
			UserFile = sUserFile;
		}

		public void Initialize()
		{
			string sDic = ResolveDictionary();
			if (m_WordList == null || sDic != m_sLoadedFrom)
			{
				m_WordList = WordList.CreateFromFiles(sDic, Path.ChangeExtension(sDic, ".aff"));
				m_sLoadedFrom = sDic;
			}
			if (m_UserWords.Count == 0)
				LoadUserWords();
		}

		// A .dic with its .aff beside it is used as it is; otherwise the language in the file name
		// (en-US.dic, en_US) picks the system's hunspell dictionary of that language.
		private string ResolveDictionary()
		{
			string sFile = m_sDictionaryFile ?? "";
			if (!Path.IsPathRooted(sFile) && m_sDictionaryFolder.Length > 0)
				sFile = Path.Combine(m_sDictionaryFolder, sFile);
			if (File.Exists(sFile) && File.Exists(Path.ChangeExtension(sFile, ".aff")))
				return sFile;
			string sLang = Path.GetFileNameWithoutExtension(sFile.Replace('\\', '/')).Replace('-', '_');
			if (sLang.Length == 0)
				sLang = "en_US";
			string sSystem = Path.Combine(SystemDictionaryFolder, sLang + ".dic");
			if (!File.Exists(sSystem))
				sSystem = Path.Combine(SystemDictionaryFolder, "en_US.dic");
			return sSystem;
		}

		private string UserFilePath
		{
			get
			{
				if (string.IsNullOrEmpty(m_sUserFile))
					return null;
				return Directory.Exists(m_sUserFile) ? Path.Combine(m_sUserFile, DefaultUserFile) : m_sUserFile;
			}
		}

		private void LoadUserWords()
		{
			m_UserWords.Clear();
			string sPath = UserFilePath;
			if (sPath != null && File.Exists(sPath))
				foreach (string sLine in File.ReadAllLines(sPath))
					if (sLine.Trim().Length > 0)
						m_UserWords.Add(sLine.Trim());
		}

		/// <summary>Adds a word to the user's word file.</summary>
		public void Add(string sWord)
		{
			if (string.IsNullOrEmpty(sWord) || !m_UserWords.Add(sWord))
				return;
			string sPath = UserFilePath;
			if (sPath != null)
				File.AppendAllText(sPath, sWord + Environment.NewLine);
		}

		public bool Contains(string sWord)
		{
			Initialize();
			return m_UserWords.Contains(sWord) || m_WordList.Check(sWord);
		}

		public List<string> Suggest(string sWord)
		{
			Initialize();
			return new List<string>(m_WordList.Suggest(sWord));
		}
	}
}
