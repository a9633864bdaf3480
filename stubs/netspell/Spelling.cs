// Stand-in for NetSpell.SpellChecker.Spelling of the NetSpell fork TemplateEditor was built against
// (not served). Only the members the editor calls. Words are checked and suggested through
// WordDictionary (WeCantSpell.Hunspell); a misspelled or doubled word opens SpellingDialog.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using NetSpell.SpellChecker.Dictionary;

namespace NetSpell.SpellChecker
{
	public class SpellingEventArgs : EventArgs
	{
		private readonly string m_sWord;
		private readonly int m_nWordIndex;
		private readonly int m_nTextIndex;

		public SpellingEventArgs(string word, int wordIndex, int textIndex)
		{
			m_sWord = word;
			m_nWordIndex = wordIndex;
			m_nTextIndex = textIndex;
		}

		public string Word { get { return m_sWord; } }
		public int WordIndex { get { return m_nWordIndex; } }
		public int TextIndex { get { return m_nTextIndex; } }
	}

	public class ReplaceWordEventArgs : SpellingEventArgs
	{
		private readonly string m_sReplacementWord;

		public ReplaceWordEventArgs(string replacementWord, SpellingEventArgs e) : base(e.Word, e.WordIndex, e.TextIndex)
		{
			m_sReplacementWord = replacementWord;
		}

		public string ReplacementWord { get { return m_sReplacementWord; } }
	}

	public class Spelling : Component
	{
		public delegate void DeletedWordEventHandler(object sender, SpellingEventArgs e);
		public delegate void DoubledWordEventHandler(object sender, SpellingEventArgs e);
		public delegate void EndOfTextEventHandler(object sender, EventArgs e);
		public delegate void IgnoredWordEventHandler(object sender, SpellingEventArgs e);
		public delegate void MisspelledWordEventHandler(object sender, SpellingEventArgs e);
		public delegate void ReplacedWordEventHandler(object sender, ReplaceWordEventArgs e);

		public event DeletedWordEventHandler DeletedWord;
		public event DoubledWordEventHandler DoubledWord;
		public event EndOfTextEventHandler EndOfText;
		public event IgnoredWordEventHandler IgnoredWord;
		public event MisspelledWordEventHandler MisspelledWord;
		public event ReplacedWordEventHandler ReplacedWord;

		// Words are runs of letters, marks, digits (and inner apostrophes); the MARC subfield
		// delimiter ǂ is a letter to Unicode but separates words here.
		/// <summary>The words of Text in order, and each word's index (the WordIndex the events report).</summary>
		public StringCollection wordList = new StringCollection();
		public int[] offsetList = new int[0];

		private static readonly Regex s_WordEx = new Regex(@"[\p{L}\p{M}\p{N}_-[\u01C2]]+(?:'[\p{L}\p{M}\p{N}_-[\u01C2]]+)*");
		private readonly List<int> m_TextIndexes = new List<int>();
		private readonly HashSet<string> m_IgnoreAll = new HashSet<string>();
		private readonly Dictionary<string, string> m_ReplaceAll = new Dictionary<string, string>();
		private string m_sText = "";
		private WordDictionary m_Dictionary;
		private string m_sDictionaryFolder = "";

		public Spelling() { }
		public Spelling(IContainer container) { if (container != null) container.Add(this); }

		public bool CaseSensitive { get; set; }
		public bool IgnoreAllCapsWords { get; set; }
		public bool IgnoreCapitalizedWords { get; set; }
		public bool IgnoreDomainNames { get; set; }
		public bool IgnoreWordsWithDigits { get; set; }
		public Font DisplayFont { get; set; }

		public WordDictionary Dictionary
		{
			get { return m_Dictionary; }
			set { m_Dictionary = value; }
		}

		public string DictionaryFolder
		{
			get { return m_sDictionaryFolder; }
			set { m_sDictionaryFolder = value ?? ""; }
		}

		public string Text
		{
			get { return m_sText; }
			set { m_sText = value ?? ""; CalculateWords(); }
		}

		public void ResetReplaceList()
		{
			m_ReplaceAll.Clear();
		}

		private void CalculateWords()
		{
			wordList.Clear();
			m_TextIndexes.Clear();
			foreach (Match m in s_WordEx.Matches(m_sText))
			{
				wordList.Add(m.Value);
				m_TextIndexes.Add(m.Index);
			}
			offsetList = new int[wordList.Count];
			for (int i = 0; i < offsetList.Length; i++)
				offsetList[i] = i;
		}

		private bool IsIgnored(int nIndex)
		{
			string sWord = wordList[nIndex];
			if (m_IgnoreAll.Contains(sWord))
				return true;
			if (IgnoreWordsWithDigits && Regex.IsMatch(sWord, @"\d"))
				return true;
			if (IgnoreAllCapsWords && sWord == sWord.ToUpperInvariant() && sWord != sWord.ToLowerInvariant())
				return true;
			if (IgnoreCapitalizedWords && char.IsUpper(sWord[0]))
				return true;
			if (IgnoreDomainNames)
			{
				// the run of non-blank text around the word, e.g. "www.example.org" or "a@b.com"
				int nStart = m_TextIndexes[nIndex], nEnd = nStart + sWord.Length;
				while (nStart > 0 && !char.IsWhiteSpace(m_sText[nStart - 1])) nStart--;
				while (nEnd < m_sText.Length && !char.IsWhiteSpace(m_sText[nEnd])) nEnd++;
				if (Regex.IsMatch(m_sText.Substring(nStart, nEnd - nStart), @"(^\w+://)|@|\w\.\w+\.?\w*$"))
					return true;
			}
			return false;
		}

		private bool TestWord(string sWord)
		{
			if (m_Dictionary.Contains(sWord))
				return true;
			return !CaseSensitive && m_Dictionary.Contains(sWord.ToLower(CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Checks Text word by word; each misspelled or doubled word raises its event and opens the
		/// suggestion dialog over owner. sUserFilePath is the user's word file (or its folder).
		/// </summary>
		public void SpellCheck(IWin32Window owner, string sUserFilePath, CultureInfo ci)
		{
			if (m_Dictionary == null)
				m_Dictionary = new WordDictionary();
			if (m_sDictionaryFolder.Length > 0)
				m_Dictionary.DictionaryFolder = m_sDictionaryFolder;
			if (sUserFilePath != null)
				m_Dictionary.UserFile = sUserFilePath;
			m_IgnoreAll.Clear();
			m_Dictionary.Initialize();

			int nIndex = 0;
			bool bCancel = false;
			while (!bCancel && nIndex < wordList.Count)
			{
				string sWord = wordList[nIndex];
				SpellingEventArgs args = new SpellingEventArgs(sWord, nIndex, m_TextIndexes[nIndex]);
				bool bDoubled = nIndex > 0 && string.Equals(sWord, wordList[nIndex - 1], StringComparison.OrdinalIgnoreCase)
					&& m_sText.Substring(m_TextIndexes[nIndex - 1] + wordList[nIndex - 1].Length, m_TextIndexes[nIndex] - m_TextIndexes[nIndex - 1] - wordList[nIndex - 1].Length).Trim().Length == 0;
				string sReplaceAll;
				if (IsIgnored(nIndex))
				{
					nIndex++;
				}
				else if (m_ReplaceAll.TryGetValue(sWord, out sReplaceAll))
				{
					nIndex = ReplaceWord(args, sReplaceAll);
				}
				else if (bDoubled || !TestWord(sWord))
				{
					if (bDoubled)
						DoubledWord?.Invoke(this, args);
					else
						MisspelledWord?.Invoke(this, args);
					using (SpellingDialog dlg = new SpellingDialog(sWord, bDoubled ? new List<string>() : m_Dictionary.Suggest(sWord), bDoubled, DisplayFont))
					{
						dlg.ShowDialog(owner);
						switch (dlg.Action)
						{
							case SpellingDialog.SpellAction.IgnoreAll:
								m_IgnoreAll.Add(sWord);
								goto case SpellingDialog.SpellAction.Ignore;
							case SpellingDialog.SpellAction.Ignore:
								IgnoredWord?.Invoke(this, args);
								nIndex++;
								break;
							case SpellingDialog.SpellAction.Add:
								m_Dictionary.Add(sWord);
								nIndex++;
								break;
							case SpellingDialog.SpellAction.ChangeAll:
								m_ReplaceAll[sWord] = dlg.Replacement;
								nIndex = ReplaceWord(args, dlg.Replacement);
								break;
							case SpellingDialog.SpellAction.Change:
								nIndex = ReplaceWord(args, dlg.Replacement);
								break;
							case SpellingDialog.SpellAction.Delete:
								nIndex = ReplaceWord(args, "");
								break;
							default:
								bCancel = true;
								break;
						}
					}
				}
				else
				{
					nIndex++;
				}
			}
			EndOfText?.Invoke(this, EventArgs.Empty);
		}

		// Puts sReplacement in place of the word (an empty one deletes the word and the blank before
		// it), recounts the words and raises ReplacedWord or DeletedWord; returns the next word index.
		private int ReplaceWord(SpellingEventArgs e, string sReplacement)
		{
			int nStart = e.TextIndex, nLength = e.Word.Length;
			if (string.IsNullOrEmpty(sReplacement))
			{
				if (nStart > 0 && m_sText[nStart - 1] == ' ')
				{
					nStart--;
					nLength++;
				}
				m_sText = m_sText.Remove(nStart, nLength);
				CalculateWords();
				DeletedWord?.Invoke(this, e);
				return e.WordIndex;
			}
			m_sText = m_sText.Remove(nStart, nLength).Insert(nStart, sReplacement);
			CalculateWords();
			ReplacedWord?.Invoke(this, new ReplaceWordEventArgs(sReplacement, e));
			return e.WordIndex + s_WordEx.Matches(sReplacement).Count;
		}
	}
}
