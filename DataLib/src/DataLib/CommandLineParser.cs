/*
 * Parses a typed search command into the index, term and operator triples that a host or local
 * query is initialized with. Parse lowercases and trims the command, changes double quotes to
 * single quotes, and splits it on " and ", " or " and " not ", keeping each operator as its own
 * token. It then joins each operator onto a neighbouring term, to the left for local searches and
 * to the right for online ones. GetTerms splits each token at its first colon, maps the typed
 * index to the database's index through m_IndexConversionTable for this instance's database type,
 * and strips quotes. Status-style indexes get their term validated and prefixed with the
 * institution code. The token list, term list and sort order are instance fields shared by these
 * steps. The static tables and Convert* methods can also be used in reverse to turn database
 * values back into typed form.
 */
namespace DataLib
{
	using System;
	using System.Collections.Specialized;

	using UtilityLib;

	//-------------------------------
	//the created output is for use with HostQuery and LocalQuery
	public class CommandLineParser
	{
		public CommandLineParser (Db.Type nDatabaseID, string sInstCode)
			{
			m_databaseID = nDatabaseID;
			m_sInstCode = sInstCode;

			// Only the HostQuery overload of Parse uses the chosen index type. For a database type
			// not listed here, m_eIndexType keeps its default value.
			switch(m_databaseID)
				{
				case Db.Type.onlineBibSave:
					m_eIndexType = HostQuery.IndexType.eSaveFile;
					break;
				case Db.Type.onlineAuth:
					m_eIndexType = HostQuery.IndexType.eAuth;
					break;
				case Db.Type.onlineBibCD:
					m_eIndexType = HostQuery.IndexType.eConstData;
					break;
				case Db.Type.onlineAuthSave:
					m_eIndexType = HostQuery.IndexType.eAuthSaveFile;
					break;
				case Db.Type.onlineAuthCD:
					m_eIndexType = HostQuery.IndexType.eAuthConstData;
					break;
				case Db.Type.onlineBibReview:
					m_eIndexType = HostQuery.IndexType.eBibReviewFile;
					break;
				case Db.Type.onlineAuthReview:
					m_eIndexType = HostQuery.IndexType.eAuthReviewFile;
					break;
				case Db.Type.onlineMCSCat:
					m_eIndexType = HostQuery.IndexType.eMCSCat;
					break;
				case Db.Type.onlineBibZENDATRA:
					m_eIndexType = HostQuery.IndexType.eHandPressBook;
					break;
				case Db.Type.onlineBibZENDATRASave:
					m_eIndexType = HostQuery.IndexType.eHandPressBookSaveFile;
					break;
				}
			}

		//-------------------
		//-------------------
		public bool Parse(string sCommand, HostQuery query)
			{
			// Returns false, and leaves the query untouched, when either argument is null or any
			// token fails GetTerms. The query is initialized only after a complete term list has
			// been built.
			bool bResult = false;

			if(sCommand != null && query != null)
				{
				m_sCommand = sCommand.Trim().ToLower();
				m_sCommand = Normalize(m_sCommand);
				m_scTokens.Clear();
				m_scTokens.Add(m_sCommand);

				foreach(string op in m_scOperatorWords)
					Tokenize(op);

				// Online tokens put each operator after the term it joins to the term before it,
				// so the first term carries no operator.
				CollateTokensForOnline();

				// The final true argument to Initialize is passed as is; its meaning belongs to
				// HostQuery.
				bResult = CreateTermList();
				if(bResult)
					query.Initialize(m_scTermList, m_eIndexType, true);
				}

			return bResult;
			}

		//-------------------
		//-------------------
		public bool Parse(string sCommand, LocalQuery query)
			{
			// Same front end as the HostQuery overload, but terms are collated to the left and
			// returned as three parallel arrays plus the sort order taken from any ro term.
			bool bResult = false;

			if(sCommand != null && query != null)
				{
				m_sCommand = sCommand.Trim().ToLower();
				m_sCommand = Normalize(m_sCommand);
				// Tokens are kept in a field, so they are cleared before each call to Parse.
				m_scTokens.Clear();
				m_scTokens.Add(m_sCommand);

				foreach(string op in m_scOperatorWords)
					Tokenize(op);

				// After this, each token is "index:term" followed by the operator that links it to
				// the next token; the last token has no operator.
				CollateTokensForLocal();
				if(m_scTokens != null && m_scTokens.Count > 0)
					{
					bool bBuildingOK = true;
					// The three arrays share one index per token. A ro token leaves null index and
					// term entries in its slot because GetTerms moves its value into m_sSortOrder.
					string[] scIndexes = new string[m_scTokens.Count];
					string[] scQueryTerms = new string[m_scTokens.Count];
					string[] scOperators = new string[m_scTokens.Count];

					// The loop stops at the first token that fails, and the whole parse is then
					// rejected.
					for(int i = 0; i < m_scTokens.Count && bBuildingOK; i++)
						bBuildingOK = GetTerms(m_scTokens[i], out scIndexes[i], out scQueryTerms[i], out scOperators[i]);

					if(bBuildingOK)
						{
						query.Initialize(scIndexes, scQueryTerms, scOperators, m_sSortOrder);
						bResult = true;
						}
					}
				}
				
			return bResult;
			}

		//-------------------
		//-------------------
		//Replace all " quotes used as term delimeters with ' quotes
		//because search lib code only recognizes one type of quote, uses the '
		private string Normalize(string sCommand)
			{
			// Each pass replaces the first remaining double quote and searches again from the
			// start. For example, ti:"war" becomes ti:'war' after two passes.
			int i = 0;
			if(sCommand != null)
				{
				i = sCommand.IndexOf('"');
				while(i != -1)
					{
					sCommand = sCommand.Substring(0, i) + m_chSingleQuote + sCommand.Substring(i + 1);
				     i = sCommand.IndexOf('"');
					}
				}
			return sCommand;
			}
		
		//-------------------
		//-------------------
		//Tokenize the input command into individual strings, using the input operator as the delimeter
		//add the delimeter word as a separate token as well
		private void Tokenize(string sOperator)
			{
			// Runs once per operator word, and each run re-splits every token from the previous
			// run. For example, "ti:war and nm:smith or sn:x" becomes "ti:war", " and ",
			// "nm:smith", " or ", "sn:x" after the and and or passes.
			StringCollection scTemp = new StringCollection();

			string sCommand = null;

			int i = 0;

			foreach(string sInput in m_scTokens)
				{
				// Null and empty tokens are dropped here. This removes the empty piece added when
				// an operator begins a token, but only on the next pass.
				if(sInput != null && sInput != "")
					{
					sCommand = sInput;
					i = sCommand.IndexOf(sOperator);
					while(i != -1)
						{
						// The text before the operator, the operator itself and the rest are
						// pushed in order. The rest keeps being scanned, so repeated operators
						// each get their own token.
						scTemp.Add(sCommand.Substring(0, i));
						scTemp.Add(sOperator);
						sCommand = sCommand.Substring(i + sOperator.Length);
						i = sCommand.IndexOf(sOperator);
						}
					scTemp.Add(sCommand);
					}
				}
			// The token list is replaced rather than edited, because it was being enumerated
			// above.
			m_scTokens = scTemp;
			}
	
		//-------------------
		//-------------------
		//remove all spaces around and, or, not since the search engine doesn't like spaces
		//around them and single search term losses it's leading and trailing spaces
		private void CollateTokensForOnline()
			{	
			// Leaves the first term alone and then pairs each operator with the term after it. For
			// "ti:war", " and ", "nm:smith", " or ", "sn:x" this gives "ti:war", "nm:smith and ",
			// "sn:x or ". A trailing operator with no term after it is dropped.
			if(m_scTokens.Count > 0)
				{
				StringCollection scTemp = new StringCollection();

				scTemp.Add(m_scTokens[0]);

				for(int i = 1; i < m_scTokens.Count - 1; i+=2)
					scTemp.Add(m_scTokens[i + 1] + m_scTokens[i]);

				m_scTokens = scTemp;
				}
			}

		//-------------------
		//-------------------
		private void CollateTokensForLocal()
			{	
			// Pairs each term with the operator after it, then appends the last token alone. The
			// same five tokens give "ti:war and ", "nm:smith or ", "sn:x".
			if(m_scTokens.Count > 0)
				{
				StringCollection scTemp = new StringCollection();

				for(int i = 0; i <= m_scTokens.Count - 2; i+=2)
					scTemp.Add(m_scTokens[i] + m_scTokens[i + 1]);

				// With an even token count the last token is an operator. It ends up alone and has
				// no colon, so GetTerms rejects it.
				scTemp.Add(m_scTokens[m_scTokens.Count - 1]);

				m_scTokens = scTemp;
				}
			}

		//-------------------
		//-------------------
		private bool CreateTermList()
			{
			// Fills one row of m_scTermList per token (index, term, operator). For some database
			// types it also adds a final row that limits the search to the institution code.
			bool bBuildingOK = true;
			
			string sIndex = null;
			string sQuery = null;
			string sOperator = null;

			int nIndex = 0;

			// The seven types listed here are exactly the seven cases in the switch below, so
			// every extra row allocated here gets filled.
			if(	m_databaseID == Db.Type.onlineBibSave || m_databaseID == Db.Type.onlineBibCD || 
				m_databaseID == Db.Type.onlineAuthSave || m_databaseID == Db.Type.onlineAuthCD || 
				m_databaseID == Db.Type.onlineBibReview || m_databaseID == Db.Type.onlineAuthReview ||
				m_databaseID == Db.Type.onlineBibZENDATRASave)
				{
				// Example: two tokens against onlineBibSave give three rows, with row 2 holding
				// the save-file index, the institution code and "and".
				nIndex = m_scTokens.Count + 1;
				}
			else
				{
				nIndex = m_scTokens.Count;
				}
			
			// The width of 3 matches the index, term and operator columns written below.
			m_scTermList = new string[nIndex, m_TermListWidthConst];

			// On failure the loop stops with later rows left null. The false result keeps Parse
			// from passing this list to the query.
			for(int i = 0; i < m_scTokens.Count && bBuildingOK; i++)
				{
				bBuildingOK = GetTerms(m_scTokens[i], out sIndex, out sQuery, out sOperator);
				if(bBuildingOK)
					{
					m_scTermList[i, 0] = sIndex;
					m_scTermList[i, 1] = sQuery;
					m_scTermList[i, 2] = sOperator;
					}
				}

			// nIndex - 1 is the extra row allocated above. Other database types have no extra row
			// and no case here.
			switch(m_databaseID)
				{
				case Db.Type.onlineBibSave:
					m_scTermList[nIndex - 1, 0] = ConnexionUISchema.CORC3SAVEIndex.sm.ToString();
					m_scTermList[nIndex - 1, 1] = m_sInstCode;
					m_scTermList[nIndex - 1, 2] = m_sAnd;
					break;
				case Db.Type.onlineBibCD:
					m_scTermList[nIndex - 1, 0] = ConnexionUISchema.CORC3CONSTANTDATAIndex.@in.ToString();
					m_scTermList[nIndex - 1, 1] = m_sInstCode;
					m_scTermList[nIndex - 1, 2] = m_sAnd;
					break;
				case Db.Type.onlineAuthSave:
					m_scTermList[nIndex - 1, 0] = ConnexionUISchema.CORCAUTHDBSAVEIndex.sm.ToString();
					m_scTermList[nIndex - 1, 1] = m_sInstCode;
					m_scTermList[nIndex - 1, 2] = m_sAnd;
					break;
				case Db.Type.onlineAuthCD:
					m_scTermList[nIndex - 1, 0] = ConnexionUISchema.CORCAUTHCONSTANTDATAIndex.@in.ToString();
					m_scTermList[nIndex - 1, 1] = m_sInstCode;
					m_scTermList[nIndex - 1, 2] = m_sAnd;
					break;
				case Db.Type.onlineBibReview:
					m_scTermList[nIndex - 1, 0] = ConnexionUISchema.BIBREVIEWIndex.ri.ToString();
					m_scTermList[nIndex - 1, 1] = m_sInstCode;
					m_scTermList[nIndex - 1, 2] = m_sAnd;
					break;
				case Db.Type.onlineAuthReview:
					m_scTermList[nIndex - 1, 0] = ConnexionUISchema.AUTHREVIEWIndex.ri.ToString();
					m_scTermList[nIndex - 1, 1] = m_sInstCode;
					m_scTermList[nIndex - 1, 2] = m_sAnd;
					break;
				case Db.Type.onlineBibZENDATRASave:
					m_scTermList[nIndex - 1, 0] = ConnexionUISchema.HPBSAVEIndex.sm.ToString();
					m_scTermList[nIndex - 1, 1] = m_sInstCode;
					m_scTermList[nIndex - 1, 2] = m_sAnd;
					break;			
				}

			return bBuildingOK;
			}

		//-------------------
		//-------------------
		private bool GetTerms(string sToken, out string sIndex, out string sQuery, out string sOperator)
			{
			// All three outputs start null, and the result is true only when the index maps for
			// this database, the term is not empty and FormatQuery accepts it. Example: "nm:smith
			// or " gives the mapped nm index, the term "smith" and the operator "or".
			bool bResult = false;

			sIndex = null;
			sQuery = null;
			sOperator = null;

			if(sToken != null)
				{
				string sRawCommand = sToken;
				// Only the first colon splits, so any later colon stays in the term.
				int i = sRawCommand.IndexOf(":");
				if(i != -1)
					{
					sIndex = sRawCommand.Substring(0, i);
					sRawCommand = sRawCommand.Substring(i + 1);

					//in none of these cases, return false to have whole command fail the parse
					//test to make sure we have a valid index
					if(ValidateIndex(ref sIndex))
						{
						//search for any operators
						foreach(string op in m_scOperatorWords)
							{
							// The operator words are tried in the order and, or, not, and the
							// first one found cuts off the term. Collation leaves at most one
							// operator per token.
							i = sRawCommand.IndexOf(op);
							if(i != -1)
								{
								// The operator is stored without its surrounding spaces.
								sOperator = op.Trim();
								sRawCommand = sRawCommand.Substring(0, i);
								break;
								}
							}

						// The term is trimmed because the tokenizer leaves the spaces around it in
						// place.
						sQuery = sRawCommand.Trim();
						// A blank term leaves the result false, which fails the whole command.
						if(sQuery != null && sQuery != "")
							{
							// All single quotes are removed, including any inside a word, so
							// "o'brien" becomes "obrien".
							sQuery = RemoveQuots(sQuery);

							//set up special search string, certain search facets have certain needs
							bResult = FormatQuery(ref sQuery, sIndex);
							}

						// The index here is the already-converted one. A ro token sets the sort
						// order and gives back null index and term, while the result and operator
						// stay as computed.
						if(sIndex == "ro")
							{
							m_sSortOrder = sQuery;
							sIndex = null;
							sQuery = null;
							}
						}
					}
				}
			return bResult;
			}

		//-------------------
		//-------------------
		private bool ValidateIndex(ref string sIndex)
			{
			// On success the ref argument is replaced by the database index name. On failure it is
			// left as typed and false is returned.
			bool bResult = false;
			if(sIndex != null)
				{
				string sConvertedIndex = null;

				//convert to database equivalent
				sConvertedIndex = ConvertSearchIndex(sIndex.ToLower(), m_databaseID, true);

				// A null from the lookup means this typed index has no row for the current
				// database type.
				if(sConvertedIndex != null)
					{
					sIndex = sConvertedIndex;
					bResult = true;
					}
				}
			return bResult;
			}

		//-------------------
		//-------------------
		//remove ' quotes used around terms as delimeters
		private string RemoveQuots(string sQuery)
			{
			// Builds the result one character at a time and returns null for null input. Input
			// made only of quotes also gives null, but GetTerms calls this only with a non-blank
			// term.
			string sResult = null;

			if(sQuery != null)
				{
				string sInput = sQuery;

				for(int i = 0; i < sInput.Length; i++)
					{
					char ch = sInput[i];
					if(ch != m_chSingleQuote)
						sResult += ch.ToString();
					}
				}
			
			return sResult;
			}

		//-------------------
		//-------------------
		//process special title paramaters
		private bool FormatQuery(ref string sQuery, string sIndex)
			{
			// Only the onlineBibSave, onlineBibZENDATRASave and onlineAuthSave types have special
			// handling. Every other index or database type returns true with the term unchanged.
			bool bResult = true;

			if(m_databaseID == Db.Type.onlineBibSave || m_databaseID == Db.Type.onlineBibZENDATRASave)
				{
				// These cases compare the converted index. With onlineBibSave, for example, a
				// typed ws maps to cs and so reaches the workflow case.
				switch(sIndex)
					{
					case "as":
						sQuery = RemoveSpaces(sQuery);
						bResult = FormatStatusSearch(typeof(ConnexionUISchema.actionStatusEnum), ref sQuery, sIndex);
						break;
					case "cs":
						sQuery = RemoveSpaces(sQuery);
						bResult = FormatStatusSearch(typeof(ConnexionUISchema.workflowStatus), ref sQuery, sIndex);
						break;
					case "ss":
						sQuery = RemoveSpaces(sQuery);
						bResult = FormatStatusSearch(typeof(ConnexionUISchema.sourceStatus), ref sQuery, sIndex);
						break;
					}			
				}

				// This check is separate from the one above, so for onlineAuthSave only cs terms
				// are reformatted.
				if(m_databaseID == Db.Type.onlineAuthSave)
					{
					if(sIndex == "cs")
						{
						sQuery = RemoveSpaces(sQuery);
						bResult = FormatStatusSearch(typeof(ConnexionUISchema.workflowStatus), ref sQuery, sIndex);
						}
					}

			return bResult;
			}

		//-------------------
		//-------------------
		private string RemoveSpaces(string sQuery)
			{
			// Removes every space and returns null when the input is null or has no other
			// characters. Example: "in review" gives "inreview".
			string sResult = null;

			string sInput = sQuery;

			for(int i = 0; sInput != null && i < sInput.Length; i++)
				{
				char ch = sInput[i];
				if(ch != m_chSpace)
					sResult += ch.ToString();
				}
			
			return sResult;
			}

		//-------------------
		//-------------------
		private bool FormatStatusSearch(Type type, ref string sQuery, string sIndex)
			{
			// Any exception, including a term that does not parse as the given enum, gives false
			// and leaves sQuery unchanged.
			bool bResult = false;
	
			try
				{
				if(sQuery != null && sIndex != null)
					{
					// Serves only as a check: Enum.Parse, ignoring case, throws when the term
					// matches no member of the status enum, and the parsed value is thrown away.
					// Numeric strings also pass, since Enum.Parse accepts them.
					Enum.Parse(type, sQuery, true);
					sQuery = ConvertSearchTerm(sQuery, sIndex, true);
					// The constant m_sSemicolon holds a colon, so a cs term "inreview" with
					// institution code X becomes "X:in-review".
					sQuery = m_sInstCode + m_sSemicolon + sQuery;
					bResult = true;
					}
				}
			catch
				{
				}

			return bResult;
			}

		//-------------------
		//-------------------
		public static string ConvertSearchIndex(string sIndex, Db.Type databaseID, bool bDirection)
			{
			// Each table row holds the typed index, the database index and the Db.Type name it
			// applies to. The row count is the element count divided by the width of 3.
			string sResult = null;

			if(sIndex != null)
				{
				int nSize = m_IndexConversionTable.Length/m_TermListWidthConst;	
				bool bFound = false;
			
				if(bDirection)
					{
					for(int i = 0; i < nSize && !bFound; i++)
						{
						// A forward lookup needs both the database type and the typed index to
						// match exactly. It returns null when nothing matches, and the caller
						// lowercases the index first.
						if(databaseID.ToString() == m_IndexConversionTable[i, 2] && sIndex == m_IndexConversionTable[i, 0])
							{
							sResult = m_IndexConversionTable[i, 1];
							bFound = true;
							}
						}			
					}
				else //direction false, used in presentation functions to get valid indexes from database 
					{
					// A reverse lookup falls back to the database index itself when no row
					// matches, so unknown indexes are shown as stored.
					sResult = sIndex;
					for(int i = 0; i < nSize && !bFound; i++)
						{
						if(databaseID.ToString() == m_IndexConversionTable[i, 2] && sIndex == m_IndexConversionTable[i, 1])
							{
							sResult = m_IndexConversionTable[i, 0];
							bFound = true;
							}
						}
					}
				}
			
			return sResult;
			}

		//-------------------
		//-------------------
		public static string ConvertSearchTerm(string sTerm, string sIndex, bool bDirection)
			{
			// Term table rows are: typed term, database term, and the converted index the row
			// applies to. A term with no match, or a null term or index, is returned unchanged.
			string sResult = sTerm;

			int nRows = m_TermConversionTable.Length/m_TermListWidthConst;	
			int i = 0;

			if(sTerm != null && sIndex != null)
				{
				bool bFound = false;

				// Forward lookups compare in lower case, but when nothing matches they return the
				// term in its original case, because sResult was assigned before lowering.
				sTerm = sTerm.ToLower();
			
				if(bDirection)
					{
					for(int x = 0; x < nRows && !bFound; x++)
						{
						if(sIndex == m_TermConversionTable[x, 2]  && sTerm == m_TermConversionTable[x, 0])
							{
							// Example: "inprocess" under index cs gives "in-process".
							sResult = m_TermConversionTable[x, 1];
							bFound = true;
							}
						}			
					}
				else //direction false, used in presentation functions
					{
					for(int x = 0; x < nRows && !bFound; x++)
						{
						// Reverse lookups match on the database term alone, whatever the index.
						// For example, "delete holdingsfailed" gives back "deleteholdingsfailed".
						if(sTerm == m_TermConversionTable[x, 1])
							{
							sResult = m_TermConversionTable[x, 0];
							bFound = true;
							}
						}

					//add quotes around operators for presentation
					sResult = sResult.ToLower();
					// Each space-delimited operator word is wrapped in single quotes so it reads
					// as part of the term: "war and peace" becomes "war 'and' peace".
					i = sResult.IndexOf(" and ");
					while(i != -1)
						{
						sResult = sResult.Substring(0, i) + " " + m_chSingleQuote + m_sAnd + m_chSingleQuote + " "+ sResult.Substring(i + " and ".Length);
						i = sResult.IndexOf(" and ");
						}

					i = sResult.IndexOf(" or ");
					while(i != -1)
						{
						sResult = sResult.Substring(0, i) + " " + m_chSingleQuote + m_sOr + m_chSingleQuote + " "+ sResult.Substring(i + " or ".Length);
						i = sResult.IndexOf(" or ");
						}

					i = sResult.IndexOf(" not ");
					while(i != -1)
						{
						sResult = sResult.Substring(0, i) + " " + m_chSingleQuote + "not" + m_chSingleQuote + " "+ sResult.Substring(i + " not ".Length);
						i = sResult.IndexOf(" not ");
						}

					// quote whole string if a multi-string search
					if(sIndex.ToLower() == "ms")
						sResult = m_chSingleQuote + sTerm + m_chSingleQuote;
					}
				}
			
			// For the ms index the quoting above is discarded, and the whole lowercased input term
			// is returned inside single quotes instead.
			return sResult;
			}

		//-------------------
		//-------------------
		public static string ConvertBrowseIndex(string sIndex, bool bDirection)
			{
			// Browse table rows are the typed browse key and the database index. The third column
			// is not read here.
			string sResult = null;

			int nSize = m_BrowseConversionTable.Length/m_TermListWidthConst;

			if(sIndex != null)
				{
				bool bFound = false;

				// The index is lowercased before either lookup, so matching ignores case in both
				// directions.
				sIndex = sIndex.ToLower();
			
				if(bDirection)
					{
					for(int i = 0; i < nSize && !bFound; i++)
						{
						// Several typed keys appear twice. The first row wins, so "pn" maps
						// forward to the pn index and never to rpn.
						if(sIndex == m_BrowseConversionTable[i, 0])
							{
							sResult = m_BrowseConversionTable[i, 1];
							bFound = true;
							}
						}			
					}
				else //direction false, used in presentation functions
					{
					// Both paired database indexes map back to the same typed key; for example, pn
					// and rpn both return "pn".
					for(int i = 0; i < nSize && !bFound; i++)
						{
						if(sIndex == m_BrowseConversionTable[i, 1])
							{
							sResult = m_BrowseConversionTable[i, 0];
							bFound = true;
							}
						}
					}
				}
			return sResult;
			}

		//----------------------
		//----------------------
		private const int m_TermListWidthConst = 3;
		/// <summary>
		/// Used both to wrap terms and operators and as the only quote RemoveQuots strips.
		/// </summary>
		private const char m_chSingleQuote = '\'';
		private const char m_chDoubleQuote = '"';
		private const char m_chSpace = ' ';
		/// <summary>
		/// Separates the institution code from the status term in FormatStatusSearch.
		/// </summary>
		private const string m_sSemicolon = ":";
		private const string m_sOr = "or";
		private const string m_sAnd = "and";

		//----------------------
		//----------------------
		private Db.Type m_databaseID;
		/// <summary>
		/// Used as the term value of the extra term list row and as the prefix of status searches.
		/// </summary>
		private string m_sInstCode;
		private string m_sCommand;
		/// <summary>
		/// Rebuilt by CreateTermList on each online parse and passed as is to HostQuery.Initialize.
		/// </summary>
		private string[,] m_scTermList;
		private HostQuery.IndexType m_eIndexType;
		/// <summary>
		/// Set only by a ro term in GetTerms and passed to LocalQuery.Initialize.
		/// </summary>
		private string m_sSortOrder;
		/// <summary>
		/// The spaces around each word keep words that merely contain an operator, such as "sand",
		/// from being split.
		/// </summary>
		private string[] m_scOperatorWords = new string[] {" and ", " or ", " not "};
		/// <summary>
		/// Holds the working token list between the Tokenize, collate and GetTerms steps of one
		/// Parse.
		/// </summary>
		private StringCollection m_scTokens = new StringCollection();

		//----------------------
		//----------------------
		//define the table that explains the corrpondences between Unicorn and Connexion indexes
		public static string[,] m_IndexConversionTable = {
															{"sf", ConnexionUISchema.BIBLIOGRAPHICIndex.sn.ToString(), Db.Type.onlineBibSave.ToString()},
															{"an", ConnexionUISchema.BIBLIOGRAPHICIndex.rn.ToString(), Db.Type.onlineBibSave.ToString()},
															{"am", ConnexionUISchema.BIBLIOGRAPHICIndex.id.ToString(),Db.Type.onlineBibSave.ToString()},
															{"us", ConnexionUISchema.BIBLIOGRAPHICIndex.ud.ToString(), Db.Type.onlineBibSave.ToString()},
															{"ws", ConnexionUISchema.BIBLIOGRAPHICIndex.cs.ToString(), Db.Type.onlineBibSave.ToString()},
															{"ti", ConnexionUISchema.BIBLIOGRAPHICIndex.ti.ToString(), Db.Type.onlineBibSave.ToString()},
															{"ms", ConnexionUISchema.BIBLIOGRAPHICIndex.ms.ToString(), Db.Type.onlineBibSave.ToString()},
															{"as", "as", Db.Type.onlineBibSave.ToString()},
															{"ss", ConnexionUISchema.BIBLIOGRAPHICIndex.ss.ToString(), Db.Type.onlineBibSave.ToString()},
															{"rs", ConnexionUISchema.BIBLIOGRAPHICIndex.rs.ToString(), Db.Type.onlineBibSave.ToString()},

															{"pn", ConnexionUISchema.AUTHIndex.pn.ToString(), Db.Type.onlineAuth.ToString()},
															{"to", ConnexionUISchema.AUTHIndex.su.ToString(), Db.Type.onlineAuth.ToString()},
															{"gg", ConnexionUISchema.AUTHIndex.ge.ToString(), Db.Type.onlineAuth.ToString()},
															{"sj", ConnexionUISchema.AUTHIndex.ju.ToString(), Db.Type.onlineAuth.ToString()},
															{"ln", ConnexionUISchema.AUTHIndex.lccn.ToString(), Db.Type.onlineAuth.ToString()},
															{"su", ConnexionUISchema.AUTHIndex.lc.ToString(), Db.Type.onlineAuth.ToString()},
															{"an", ConnexionUISchema.AUTHIndex.ar.ToString(), Db.Type.onlineAuth.ToString()},
															{"co", ConnexionUISchema.AUTHIndex.co.ToString(), Db.Type.onlineAuth.ToString()},
															{"cn", ConnexionUISchema.AUTHIndex.cn.ToString(), Db.Type.onlineAuth.ToString()},
															{"ti", ConnexionUISchema.AUTHIndex.ti.ToString(), Db.Type.onlineAuth.ToString()},
															{"sb", ConnexionUISchema.AUTHIndex.sb.ToString(), Db.Type.onlineAuth.ToString()},
															{"bn", ConnexionUISchema.AUTHIndex.bn.ToString(), Db.Type.onlineAuth.ToString()},
															{"in", ConnexionUISchema.AUTHIndex.@in.ToString(), Db.Type.onlineAuth.ToString()},
															{"pd", ConnexionUISchema.AUTHIndex.pd.ToString(), Db.Type.onlineAuth.ToString()},
															{"cd", ConnexionUISchema.AUTHIndex.cd.ToString(), Db.Type.onlineAuth.ToString()},
															{"td", ConnexionUISchema.AUTHIndex.td.ToString(), Db.Type.onlineAuth.ToString()},
															{"sd", ConnexionUISchema.AUTHIndex.sd.ToString(), Db.Type.onlineAuth.ToString()},
															{"nw", ConnexionUISchema.AUTHIndex.nw.ToString(), Db.Type.onlineAuth.ToString()},

															{"nm", ConnexionUISchema.CORC3CONSTANTDATAIndex.nm.ToString(), Db.Type.onlineBibCD.ToString()},
															{"ms", ConnexionUISchema.CORC3CONSTANTDATAIndex.ms.ToString(), Db.Type.onlineBibCD.ToString()},

															{"sf", ConnexionUISchema.CORCAUTHDBSAVEIndex.sn.ToString(), Db.Type.onlineAuthSave.ToString()},
															{"ln", ConnexionUISchema.CORCAUTHDBSAVEIndex.lccn.ToString(), Db.Type.onlineAuthSave.ToString()},
															{"su", ConnexionUISchema.CORCAUTHDBSAVEIndex.lc.ToString(), Db.Type.onlineAuthSave.ToString()},
															{"an", ConnexionUISchema.CORCAUTHDBSAVEIndex.ar.ToString(), Db.Type.onlineAuthSave.ToString()},
															{"pn", ConnexionUISchema.CORCAUTHDBSAVEIndex.pn.ToString(), Db.Type.onlineAuthSave.ToString()},
															{"co", ConnexionUISchema.CORCAUTHDBSAVEIndex.co.ToString(), Db.Type.onlineAuthSave.ToString()},
															{"cn", ConnexionUISchema.CORCAUTHDBSAVEIndex.cn.ToString(), Db.Type.onlineAuthSave.ToString()},
															{"ti", ConnexionUISchema.CORCAUTHDBSAVEIndex.ti.ToString(), Db.Type.onlineAuthSave.ToString()},
															{"to", ConnexionUISchema.CORCAUTHDBSAVEIndex.su.ToString(), Db.Type.onlineAuthSave.ToString()},
															{"gg", ConnexionUISchema.CORCAUTHDBSAVEIndex.ge.ToString(), Db.Type.onlineAuthSave.ToString()},
															{"sj", ConnexionUISchema.CORCAUTHDBSAVEIndex.ju.ToString(), Db.Type.onlineAuthSave.ToString()},
															{"sb", ConnexionUISchema.CORCAUTHDBSAVEIndex.sb.ToString(), Db.Type.onlineAuthSave.ToString()},
															{"rp", ConnexionUISchema.CORCAUTHDBSAVEIndex.ud.ToString(), Db.Type.onlineAuthSave.ToString()},
															{"ws", ConnexionUISchema.CORCAUTHDBSAVEIndex.cs.ToString(), Db.Type.onlineAuthSave.ToString()},
															{"rs", ConnexionUISchema.CORCAUTHDBSAVEIndex.rs.ToString(), Db.Type.onlineAuthSave.ToString()},

															{"", "", Db.Type.onlineAuthCD.ToString()},

															{"sm", ConnexionUISchema.BIBREVIEWIndex.sm.ToString(), Db.Type.onlineBibReview.ToString()},
															{"ri", ConnexionUISchema.BIBREVIEWIndex.ri.ToString(), Db.Type.onlineBibReview.ToString()},

															{"sm", ConnexionUISchema.AUTHREVIEWIndex.sm.ToString(), Db.Type.onlineAuthReview.ToString()},
															{"ri", ConnexionUISchema.AUTHREVIEWIndex.ri.ToString(), Db.Type.onlineAuthReview.ToString()},

															{"sf", ConnexionUISchema.LocalIndex.sf.ToString(), Db.Type.localBib.ToString()},
															{"an", ConnexionUISchema.LocalIndex.an.ToString(), Db.Type.localBib.ToString()},

															{"ti", ConnexionUISchema.LocalIndex.ti.ToString(), Db.Type.localBib.ToString()},
															{"nm", ConnexionUISchema.LocalIndex.nm.ToString(), Db.Type.localBib.ToString()},
															{"sn", ConnexionUISchema.LocalIndex.sn.ToString(), Db.Type.localBib.ToString()},
															{"cd", ConnexionUISchema.LocalIndex.cd.ToString(), Db.Type.localBib.ToString()},
															{"ms", ConnexionUISchema.LocalIndex.ms.ToString(), Db.Type.localBib.ToString()},
															{"ws", ConnexionUISchema.LocalIndex.ws.ToString(), Db.Type.localBib.ToString()},
															{"as", "as", Db.Type.localBib.ToString()},
															{"ss", ConnexionUISchema.LocalIndex.ss.ToString(), Db.Type.localBib.ToString()},
															{"ft", ConnexionUISchema.LocalIndex.ft.ToString(), Db.Type.localBib.ToString()},
															{"hl", ConnexionUISchema.LocalIndex.hl.ToString(), Db.Type.localBib.ToString()},
															{"lb", ConnexionUISchema.LocalIndex.lb.ToString(), Db.Type.localBib.ToString()},
															{"dt", ConnexionUISchema.LocalIndex.dt.ToString(), Db.Type.localBib.ToString()},

															{"ro", ConnexionUISchema.LocalIndex.ro.ToString(), Db.Type.localBib.ToString()},

															{"sf", ConnexionUISchema.LocalIndex.sf.ToString(), Db.Type.localAuth.ToString()},
															{"an", ConnexionUISchema.LocalIndex.an.ToString(), Db.Type.localAuth.ToString()},

															{"he", ConnexionUISchema.LocalIndex.he.ToString(), Db.Type.localAuth.ToString()},
															{"ws", ConnexionUISchema.LocalIndex.ws.ToString(), Db.Type.localAuth.ToString()},
															{"cd", ConnexionUISchema.LocalIndex.cd.ToString(), Db.Type.localAuth.ToString()},
															{"ms", ConnexionUISchema.LocalIndex.ms.ToString(), Db.Type.localAuth.ToString()},
															{"lk", ConnexionUISchema.LocalIndex.lk.ToString(), Db.Type.localAuth.ToString()},
															{"as", "as", Db.Type.localAuth.ToString()},
															{"ro", ConnexionUISchema.LocalIndex.ro.ToString(), Db.Type.localAuth.ToString()},

															{"nm", ConnexionUISchema.LocalConstantDataIndex.nm.ToString(), Db.Type.localBibCD.ToString()},
															{"ms", ConnexionUISchema.LocalConstantDataIndex.ms.ToString(), Db.Type.localBibCD.ToString()},

															{"nm", ConnexionUISchema.LocalConstantDataIndex.nm.ToString(), Db.Type.localAuthCD.ToString()},
															{"ms", ConnexionUISchema.LocalConstantDataIndex.ms.ToString(), Db.Type.localAuthCD.ToString()},

															{"sf", ConnexionUISchema.LocalIndex.sf.ToString(), Db.Type.localBibMCS.ToString()},
															{"an", ConnexionUISchema.LocalIndex.an.ToString(), Db.Type.localBibMCS.ToString()},
															{"ti", ConnexionUISchema.LocalIndex.ti.ToString(), Db.Type.localBibMCS.ToString()},
															{"nm", ConnexionUISchema.LocalIndex.nm.ToString(), Db.Type.localBibMCS.ToString()},
															{"sn", ConnexionUISchema.LocalIndex.sn.ToString(), Db.Type.localBibMCS.ToString()},
															{"cd", ConnexionUISchema.LocalIndex.cd.ToString(), Db.Type.localBibMCS.ToString()},
															{"ms", ConnexionUISchema.LocalIndex.ms.ToString(), Db.Type.localBibMCS.ToString()},
															{"ws", ConnexionUISchema.LocalIndex.ws.ToString(), Db.Type.localBibMCS.ToString()},
															{"as", "as", Db.Type.localBibMCS.ToString()},
															{"ss", ConnexionUISchema.LocalIndex.ss.ToString(), Db.Type.localBibMCS.ToString()},
															{"ft", ConnexionUISchema.LocalIndex.ft.ToString(), Db.Type.localBibMCS.ToString()},
															{"hl", ConnexionUISchema.LocalIndex.hl.ToString(), Db.Type.localBibMCS.ToString()},
															{"lb", ConnexionUISchema.LocalIndex.lb.ToString(), Db.Type.localBibMCS.ToString()},
															{"dt", ConnexionUISchema.LocalIndex.dt.ToString(), Db.Type.localBibMCS.ToString()},
															{"ro", ConnexionUISchema.LocalIndex.ro.ToString(), Db.Type.localBibMCS.ToString()},

															{"sm", ConnexionUISchema.HPBSAVEIndex.sm.ToString(), Db.Type.onlineBibZENDATRASave.ToString()},
															{"sn", ConnexionUISchema.HPBSAVEIndex.sn.ToString(), Db.Type.onlineBibZENDATRASave.ToString()},
															{"rn", ConnexionUISchema.HPBSAVEIndex.rn.ToString(), Db.Type.onlineBibZENDATRASave.ToString()},
															{"ti", ConnexionUISchema.HPBSAVEIndex.ti.ToString(), Db.Type.onlineBibZENDATRASave.ToString()},
															{"id", ConnexionUISchema.HPBSAVEIndex.id.ToString(),Db.Type.onlineBibZENDATRASave.ToString()},
															{"ud", ConnexionUISchema.HPBSAVEIndex.ud.ToString(), Db.Type.onlineBibZENDATRASave.ToString()},
															{"ms", ConnexionUISchema.HPBSAVEIndex.ms.ToString(), Db.Type.onlineBibZENDATRASave.ToString()},
															{"cs", ConnexionUISchema.HPBSAVEIndex.cs.ToString(), Db.Type.onlineBibZENDATRASave.ToString()},
															{"as", "as", Db.Type.onlineBibZENDATRASave.ToString()},
															{"ss", ConnexionUISchema.HPBSAVEIndex.ss.ToString(), Db.Type.onlineBibZENDATRASave.ToString()},
															{"ml", ConnexionUISchema.HPBSAVEIndex.ml.ToString(), Db.Type.onlineBibZENDATRASave.ToString()},
															{"is", ConnexionUISchema.HPBSAVEIndex.@is.ToString(), Db.Type.onlineBibZENDATRASave.ToString()},
															{"st", ConnexionUISchema.HPBSAVEIndex.st.ToString(), Db.Type.onlineBibZENDATRASave.ToString()},
															{"rcnt", ConnexionUISchema.HPBSAVEIndex.rcnt.ToString(), Db.Type.onlineBibZENDATRASave.ToString()},
															{"rs", ConnexionUISchema.HPBSAVEIndex.rs.ToString(), Db.Type.onlineBibZENDATRASave.ToString()},
															{"ri", ConnexionUISchema.HPBSAVEIndex.ri.ToString(), Db.Type.onlineBibZENDATRASave.ToString()}
													 	};

		//----------------------
		//----------------------
		//define the table that explains the correspondences between entered and database status terms, per index
		public static string[,] m_TermConversionTable = {
															{"deleteholdingscompleted", "delete holdingscompleted", "as"},
															{"deleteholdingsfailed", "delete holdingsfailed", "as"},
															{"updateholdingscompleted", "update holdingscompleted", "as"},
															{"updateholdingsfailed", "update holdingsfailed", "as"},
															{"inreview", "in-review", "cs"},
															{"inprocess", "in-process", "cs"}
														};

		//----------------------
		//----------------------
		//define table to explain relationship between Unicorn browse lists, and Connexion database indexes
		public static string[,] m_BrowseConversionTable = {
															{"pn", ConnexionUISchema.AUTHIndex.pn.ToString(), HostQuery.IndexType.eAuth.ToString()},
															{"pn", ConnexionUISchema.AUTHIndex.rpn.ToString(), HostQuery.IndexType.eAuth.ToString()},
															{"cn", ConnexionUISchema.AUTHIndex.cn.ToString(), HostQuery.IndexType.eAuth.ToString()},
															{"cn", ConnexionUISchema.AUTHIndex.rcn.ToString(), HostQuery.IndexType.eAuth.ToString()},
															{"ti", ConnexionUISchema.AUTHIndex.ti.ToString(), HostQuery.IndexType.eAuth.ToString()},
															{"ti", ConnexionUISchema.AUTHIndex.rti.ToString(), HostQuery.IndexType.eAuth.ToString()},
															{"to", ConnexionUISchema.AUTHIndex.su.ToString(), HostQuery.IndexType.eAuth.ToString()},
															{"to", ConnexionUISchema.AUTHIndex.rsu.ToString(), HostQuery.IndexType.eAuth.ToString()},
															{"gg", "gg", HostQuery.IndexType.eAuth.ToString()},
															{"gg", "rgg", HostQuery.IndexType.eAuth.ToString()},
															{"su", ConnexionUISchema.AUTHIndex.lc.ToString(), HostQuery.IndexType.eAuth.ToString()},
															{"su", ConnexionUISchema.AUTHIndex.rlc.ToString(), HostQuery.IndexType.eAuth.ToString()},
															{"sb", ConnexionUISchema.AUTHIndex.sb.ToString(), HostQuery.IndexType.eAuth.ToString()},
															{"sb", ConnexionUISchema.AUTHIndex.rsb.ToString(), HostQuery.IndexType.eAuth.ToString()},
															{"nw", ConnexionUISchema.AUTHIndex.nw.ToString(), HostQuery.IndexType.eAuth.ToString()},
															{"nw", ConnexionUISchema.AUTHIndex.rnw.ToString(), HostQuery.IndexType.eAuth.ToString()},
															{"sj", ConnexionUISchema.AUTHIndex.sj.ToString(), HostQuery.IndexType.eAuth.ToString()},
															{"sj", ConnexionUISchema.AUTHIndex.rsj.ToString(), HostQuery.IndexType.eAuth.ToString()},
															{"rco", ConnexionUISchema.AUTHIndex.rco.ToString(), HostQuery.IndexType.eAuth.ToString()},
															{"co", ConnexionUISchema.AUTHIndex.co.ToString(), HostQuery.IndexType.eAuth.ToString()}
														};
		}
}
