/*
 * Base class for a locally stored record: it keeps an ID, language, two XML bodies, a status and a
 * display flag, and writes word-index rows for the record through an OleDb command. Subclasses
 * implement CreateIndexes and can use CreateAnIndex for each index table. CreateAnIndex splits a
 * word list with CreateWordsArray, which blanks stop words, and packs the remaining words into
 * comma-delimited chunks shorter than m_IndexFieldLen. It passes each chunk to InsertData, which
 * inserts one (ID, Index Data) row. Every row carries ID, so ID must be set before indexing.
 */
using System;

using System.Data.OleDb;

namespace DataLib
{
	public abstract class LocalRecord
	{
		private int m_nID;
		private string m_sLanguage;
		private string m_sRecordXML;
		private string m_sReserveXML;
		private string m_sMyStatus;
		private bool m_bDisplayed;

		/// <summary>
		/// Upper bound for both an index chunk and MyStatus; CreateAnIndex keeps each chunk
		/// strictly below it, so a chunk is at most 254 characters.
		/// </summary>
		protected const int m_IndexFieldLen = 255;
		/// <summary>
		/// Characters that split text into words in CreateWordsArray; adjacent separators produce
		/// empty entries, which CreateAnIndex skips after trimming.
		/// </summary>
		private static char[] m_SeparatorsList = 
			new Char[] { ' ', ',', ';', ':', '.', '-', '(', ')', '=', '}',
						 '{', '?', '!' };
		
		/// <summary>
		/// Compared against the lower-cased word, so matching ignores case; a match is blanked in
		/// place rather than removed.
		/// </summary>
		private static string[] m_StopWordList =
			new String[] { "a", "an", "and", "are", "as", "at", "be", "by",
						"for", "from", "in", "is", "of", "on", "or", "that",
						"the", "to", "with", "http", "www" };
		
		/// <summary>
		/// Written before, between and after the words of a chunk, so a chunk reads ",cat,dog,"
		/// with a comma at both ends.
		/// </summary>
		internal const string m_sWordsSeparator = ",";

		public LocalRecord() {}
		public LocalRecord(int nID) 
		{
			m_nID = nID;
		}

		#region Properties
		public int ID 
		{
			set { m_nID = value; } 
			get { return m_nID; }
		}

		public string Language 
		{
			set	{ m_sLanguage = value; }
			get	{ return m_sLanguage; }
		}

		public string RecordXML 
		{
			set	{ m_sRecordXML = value; }
			get	{ return m_sRecordXML; }
		}

		public string ReserveXML 
		{
			set	{ m_sReserveXML = value; }
			get	{ return m_sReserveXML; }
		}

		public string MyStatus 
		{
			// A null value is ignored and the previous status stays; a longer value keeps only its
			// first 255 characters.
			set	{ 
				if (value != null)
				{
					int nLength = Math.Min(value.Length, m_IndexFieldLen);
					m_sMyStatus = value.Substring (0,nLength);
				}
			}
			
			get	{ return m_sMyStatus; }
		}

		public bool Displayed
		{
			set { m_bDisplayed = value; }
			get	{ return m_bDisplayed; }
		}
		#endregion

		/// <summary>
		/// Each concrete record type writes its own index rows here through the given command.
		/// </summary>
		internal abstract void CreateIndexes (OleDbCommand command);

		/// <summary>
		/// The default accepts every name; a subclass can override it to apply its own check.
		/// </summary>
		internal virtual bool IsUniqueCDName (OleDbCommand command)
		{
			return true;
		}

		/// <summary>
		/// Example: "the cat, dog" splits to "the"→"", "cat", "", "dog", so the chunk grows "," →
		/// ",cat," → ",cat,dog," and one row is written. A word that would bring the chunk to 255
		/// characters or more flushes the current chunk first.
		/// </summary>
		protected void CreateAnIndex (OleDbCommand command, string sTable, 
			string sWordList)
		{
			if( command != null && sWordList != null
				&& sWordList != "" )
			{
				// Parse the words list
				String [] sWordsToIndex = CreateWordsArray (sWordList);
				string sWordsToCombine = 
					LocalRecord.m_sWordsSeparator;
				for (Int32 i=0 ; i<sWordsToIndex.Length ; i++)
				{
					String sWord = sWordsToIndex[i].Trim ();
					if (sWord != "") 
					{
						if ((sWordsToCombine + sWord 
							+ LocalRecord.m_sWordsSeparator).Length 
							< m_IndexFieldLen)
						{
							sWordsToCombine = sWordsToCombine + 
								sWord 
								+ LocalRecord.m_sWordsSeparator;

						}
						else
						{
							InsertData (command, sTable, sWordsToCombine);
							sWordsToCombine = 
								LocalRecord.m_sWordsSeparator;
							// After a flush the word starts a new chunk, but a word of 253 or more
							// characters cannot fit even alone and is not written.
							if ((sWordsToCombine + sWord + LocalRecord.m_sWordsSeparator).Length < m_IndexFieldLen)
								sWordsToCombine += sWord + LocalRecord.m_sWordsSeparator;
						}
					}
				}
				// A chunk holding only the leading separator contains no words, so no empty row is
				// written.
				if (sWordsToCombine != 
					LocalRecord.m_sWordsSeparator)
				{
					InsertData (command, sTable, sWordsToCombine);
				}
			}
		}

		protected void InsertData (OleDbCommand command, string sTable,
			string sIndex)
		{
			if ( command != null && sTable != null && sTable != ""
				&& sIndex != null && sIndex != "" )
			{
				// Parameters are positional (?), so the order in which they are added, ID and then
				// the chunk, must match the column list.
				command.CommandText = "INSERT INTO " + sTable + 
					" ([ID], [Index Data]) " +
					"VALUES (?, ?)";
				// The command is shared with the caller, so parameters are cleared before and
				// after the insert to keep earlier or later uses from mixing with this one.
				command.Parameters.Clear();
				command.Parameters.AddWithValue("@ID", ID);
				command.Parameters.AddWithValue("@IndexData", sIndex);
				command.ExecuteScalar();
				command.Parameters.Clear();
			}
		}

		/// <summary>
		/// Returns null for null or empty input. Otherwise it returns the split array with stop
		/// words replaced by empty strings, so every entry keeps its split position.
		/// </summary>
		internal static string [] CreateWordsArray (string sSearchTerm)
		{
			String[] sWordsToIndex = null;

			if (sSearchTerm != null && sSearchTerm != "")
			{
				// Split all the words
				sWordsToIndex = sSearchTerm.Split (m_SeparatorsList);

				if (m_StopWordList != null && sWordsToIndex != null)
				{
					for (Int32 n=0; n<sWordsToIndex.Length ; n++)
					{
						for (Int32 k=0; k<m_StopWordList.Length ; k++)
						{
							if (sWordsToIndex[n].ToLower () == 
								m_StopWordList[k])
								sWordsToIndex[n] = "";
						}
					}
				}
			}
            return sWordsToIndex;
        }
	}
}
