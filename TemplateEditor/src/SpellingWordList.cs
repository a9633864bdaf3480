using System;
using System.Collections;
using System.Collections.Specialized;

namespace TemplateEditor
{
	/// <summary>
	/// Pairs a word with its character position in the editor text (TemplateIndex) and its index in
	/// the checker's word list (WordIndex). -1 means unset.
	/// </summary>
	public class WordNode
	{
		private string m_sWord;
		private int m_nTemplateIndex = -1;
		private int m_nWordIndex = -1;

		public WordNode(string sWord, int nTemplateIndex, int nWordIndex)
		{
			m_sWord = sWord;
			m_nTemplateIndex = nTemplateIndex;
			m_nWordIndex = nWordIndex;
		}

		public string Word
		{
			get { return m_sWord; }
			set { m_sWord = value; }
		}

		public int TemplateIndex
		{
			get { return m_nTemplateIndex; }
			set { m_nTemplateIndex = value; }
		}

		public int WordIndex
		{
			get { return m_nWordIndex; }
			set { m_nWordIndex = value; }
		}
	}

	public class SpellingWordList : System.Collections.CollectionBase
	{
		public SpellingWordList()
		{
		}
		
		/// <summary>
		/// Returns the editor text position of the node matching both the word and the word index.
		/// Returns -1 when no node matches.
		/// </summary>
		public int GetEditorOffset(int nOffset, string sWord)
		{
			int nResult = 0;
			int nCtr = 0;
			nResult = -1;
			bool bFound = false;
			WordNode wordNode = null;

			// this may be inefficient to loop - but as this is never expected to be of
			// a great length probably fine as is

			nCtr = 0;
			while(nCtr < List.Count && !bFound)
			{
				wordNode = (WordNode) List[nCtr];
				if(wordNode.Word == sWord && wordNode.WordIndex == nOffset)
				{
					bFound = true;
					nResult = wordNode.TemplateIndex;
				}
				++nCtr;
			}
			return nResult;
		}
		/// <summary>
		/// Each search starts just past the previous match, so a repeated word maps to its
		/// successive occurrences. offsets needs at least as many entries as slWordList. Existing
		/// nodes are not cleared.
		/// </summary>
		public bool BuildList(string sEditorText, StringCollection slWordList, int[] offsets)
		{
			// method assumes the array and collection objects contain the appropriate data
			// but, does some parameter checking just to be safe
			int nCtr = 0;
			int nSearchOffset = 0;
			int nSearchResult = -1;
			bool bAbort = false;
			string sWord = "";
			WordNode tNode = null;
			if(sEditorText != null && sEditorText.Length > 0)
			{
				if(slWordList != null && slWordList.Count > 0 && offsets != null && offsets.GetLength(0) > 0)
				{
					nCtr = 0;
					while(nCtr < slWordList.Count && !bAbort)
					{
						sWord = slWordList[nCtr];
						// find word in the mtb
						nSearchResult = sEditorText.IndexOf(sWord, nSearchOffset);
						if(nSearchResult != -1)
						{
							tNode = new WordNode(sWord, nSearchResult, offsets[nCtr]);
							List.Add(tNode);
							nSearchOffset = nSearchResult + sWord.Length;
						}
						else
						{
							// The first word that is not found stops the build and makes the
							// method return true. Nodes already added stay in the list.
							bAbort = true;
						}
						++nCtr;
					}
				}
			}
			return bAbort;
		}

		/// <summary>
		/// Nodes after nIdx move back by the removed word's length plus one separator, and their
		/// word index drops by one. Removing "cat" at 10 moves the next node from 14 to 10.
		/// </summary>
		public void Remove(int nIdx)
		{
			WordNode wn = null;
			int nOffsetAdjust = 0;
			// iterate all nodes in the doc, if the index is equal 
			// to the index to be removed see if it is the 'first' (based on the offset(s))
			// in the list and if it is the first then set nOffsetAdjust, as we iterate
			// through the remaining nodes then update their Template Offset using
			// nOffsetAdjust and also update their word Offset based on the template offset (-1)
			for (int nCtr = 0; nCtr < List.Count; nCtr++)
			{
				if (nCtr >= nIdx)
				{
					wn = (WordNode)List[nCtr];
					if (nCtr == nIdx)
					{
						nOffsetAdjust = wn.Word.Length + 1;
					}
					else
					{
						wn.TemplateIndex -= nOffsetAdjust;
						wn.WordIndex -= 1;
					}
				}
			}
			if(nIdx >= 0 && nIdx < Count)
			{
				wn = this[nIdx];
				RemoveAt(nIdx);
			}
		}
		
		/// <summary>
		/// The first string overwrites the node's word. Each further string becomes a new node one
		/// separator after the previous word. Later nodes shift by the total length change:
		/// replacing "abt" with "about" moves them by +2.
		/// </summary>
		public void Replace(int nTempl, StringCollection sc, int[] offsets)
		{
			// replaces the word found at nTempl (template index) the the word(s) in
			// the string collection in the node, update the other nodes .... 
			// NOTE: the redline indicator does'nt work when there are multiple words in 
			// the change correction box (Internet explorer)
			if(sc != null)
			{
				WordNode wn = null;
				int nStuffAdjust = 0;
				int nOffsetAdjust = 0;
				int nCtr = 0;
				int nCtr2 = 0;

				bool bFound = false;
				for(; nCtr < List.Count && !bFound; nCtr++)
				{
					wn = (WordNode) List[nCtr];
					if(wn != null)
					{
						if(wn.TemplateIndex == nTempl)
						{
							nCtr2 = 0;
							foreach(string s in sc)
							{
								if(nCtr2 == 0)
								{
									nStuffAdjust = s.Length - wn.Word.Length;
									nOffsetAdjust = wn.TemplateIndex + s.Length;
									wn.Word = s;
								}
								// add to list
								else if(nCtr + nCtr2 < offsets.GetLength(0))
								{
									// *** NOTE ***
									nOffsetAdjust += 1; // its like there is another word already there
									// - by it is not
									// its just the offset will be
									// skewed by 1 if not added
									nStuffAdjust += 1;
									// save it to the 'main' list
									WordNode wn2 = new WordNode(s, nOffsetAdjust, offsets[nCtr + nCtr2]);
									List.Insert(nCtr + nCtr2, wn2);

									// update the offsets for this node
									nOffsetAdjust += s.Length; // factor in the 'next' word
									nStuffAdjust += s.Length;
								}
								++nCtr2;
							}
							bFound = true;
						}
					}
				}
				nCtr += nCtr2 - 1; // last incremented operation in loop
				for(; nCtr < List.Count; nCtr++)
				{
					wn = (WordNode) List[nCtr];
					if(wn != null)
					{
						wn.TemplateIndex += nStuffAdjust;
						wn.WordIndex += nCtr2 - 1;
					}
				}
			}
		}
		
		/// <summary>
		/// Returns null for an index out of range instead of throwing.
		/// </summary>
		public WordNode this[int index]
		{
			get
			{
				WordNode wn = null;
				if(index >= 0 && index < Count)
				{
					wn = (WordNode) List[index];
				}
				else
				{
					wn = null;
				}
				return wn;
			}
		}
	}
}
