/*
 * HostQuery holds one search in one of three forms. The first is a raw command string, marked as
 * command-line or see-also. The second is a keywordQuery built from a term table plus qualifier
 * values. The third is a genericQuery built from a term table and an IndexType, which picks the
 * index enumeration, sort key and database ID. A caller runs one of the Initialize methods, then
 * reads QueryObject, Type or CommandLine; those reads share m_Query, m_QueryType, m_sCommand,
 * m_scTermList and m_databaseID. CommandLine returns the stored command text when there is one,
 * and otherwise rebuilds a command from the saved term table.
 */
using System;

namespace DataLib
{
	public class HostQuery
	{
		/// <summary>
		/// In Initialize, the index type chooses three things: which schema enumeration parses each
		/// row's index name, which sort key and direction go on the query, and which database ID is
		/// recorded. eUndefined and eFENNEBEX have no case there, so their terms get an index
		/// object with no Item and m_databaseID keeps its earlier value.
		/// </summary>
		public enum IndexType
		{
			eUndefined,
			eSaveFile,
			eConstData,
			eBibReviewFile,
			eAuth,
			eAuthSaveFile,
			eAuthConstData,
			eAuthBrowse,
			eAuthReviewFile,
			eAuthHistory,
			eAuthHistoryBrowse,
			eNews,
			eFENNEBEX,
			eMCSCat,
			eHandPressBook,
			eHandPressBookBrowse,
			eHandPressBookSaveFile
		}

		#region Member variables
		/// <summary>
		/// Set by each Initialize method when its input is accepted and returned unchanged by Type.
		/// </summary>
		private ConnexionUISchema.queryType m_QueryType;
		/// <summary>
		/// Holds the untrimmed command string for command-line and see-also queries, or the built
		/// keywordQuery or genericQuery object.
		/// </summary>
		private object m_Query;
		/// <summary>
		/// Becomes true only when an Initialize method accepts its input; QueryObject returns null
		/// until then.
		/// </summary>
		private bool m_bInitialized;
		private bool m_bShowSeeRef;
		private bool m_bShowSeeAlsoRef;
		/// <summary>
		/// When this is non-empty, GetCommandLine returns it as is and ignores m_scTermList.
		/// </summary>
		private string m_sCommand;
		/// <summary>
		/// Kept by Initialize only, so that GetCommandLine can rebuild a command line; each row
		/// holds index name, term and operator.
		/// </summary>
		private string[,] m_scTermList;
		private IndexType m_eIndexType;
		/// <summary>
		/// Passed to CommandLineParser.ConvertSearchIndex when a command line is rebuilt, so it
		/// must match the index names in m_scTermList.
		/// </summary>
		private Db.Type m_databaseID;
		/// <summary>
		/// Each qualifier accepted by InitializeWCKeyword is appended as " and xx: value"; calls
		/// add to the existing text and nothing here clears it.
		/// </summary>
		private string m_sQualifiers;
		private const char m_chSingleQuote = '\'';
		private const int m_nListWidth = 3;     // list index, term, operator
		#endregion

		#region Public Method
		/// <summary>
		/// Does not check m_bInitialized, but m_Query is only assigned together with that flag, so
		/// an uninitialized instance fails the type test.
		/// </summary>
		public bool IsValidQuery()
		{
			bool bIsValid = false;
			// Only a generic query can pass this check; a keyword query or a command string in
			// m_Query is reported as not valid.
			if (m_Query is ConnexionUISchema.genericQuery && ((ConnexionUISchema.genericQuery)m_Query).termList.Length > 0)
				bIsValid = true;
			return bIsValid;
		}

		//AF
		public void InitializeAFSeeAlso(string sQuery)
		{
			// A null or empty string changes nothing, so any earlier query, database ID and
			// initialized state stay in place.
			if (sQuery != null && sQuery != "")
			{
				m_databaseID = Db.Type.onlineAuth;
				// The command is stored trimmed while m_Query keeps the text untrimmed, so
				// CommandLine and QueryObject can differ by surrounding spaces.
				m_sCommand = sQuery.Trim();
				m_QueryType = ConnexionUISchema.queryType.seeAlso;
				m_Query = sQuery;
				m_bInitialized = true;
			}
		}

		//AF
		public void InitializeAFCommand(string sQuery)
		{
			if (sQuery != null && sQuery != "")
			{
				m_sCommand = sQuery.Trim();
				m_QueryType = ConnexionUISchema.queryType.commandLine;
				m_databaseID = Db.Type.onlineAuth;
				m_Query = sQuery;
				m_bInitialized = true;
			}
		}
        public void InitializeCommand(string sQuery, Db.Type dbType)
        {
            // Same as the authority command form, except the database ID comes from the caller.
            if (sQuery != null && sQuery != "")
            {
                m_sCommand = sQuery.Trim();
                m_QueryType = ConnexionUISchema.queryType.commandLine;
                m_databaseID = dbType;
                m_Query = sQuery;
                m_bInitialized = true;
            }
        }
        //WC, MC, ZENDATRA
        public void InitializeWCCommand(string sQuery)
		{
			// Unlike the other command initializers, this one leaves m_databaseID as it was.
			if (sQuery != null && sQuery != "" )
			{
				m_sCommand = sQuery.Trim();
				m_QueryType = ConnexionUISchema.queryType.commandLine;
				m_Query = sQuery;
				m_bInitialized = true;
			}
		}

		/// <summary>
		/// Builds a keywordQuery with one entry per table row, plus optional qualifiers. A
		/// qualifier that is null or empty is skipped; any other value is parsed case-insensitively
		/// into its schema enumeration. Enum.Parse throws ArgumentException on an unknown name, and
		/// that exception leaves this method after m_sCommand has already been replaced.
		/// </summary>
		public void InitializeWCKeyword(string[,] scKeywordList, string sSource, string sLanguage, string sFormat, string sMicroform, string sYears, 
			string sInternet, string sMaterialType, string sCommandLine)
		{
			if (scKeywordList != null) 
			{
				// The caller's command text is kept, so CommandLine returns it instead of
				// rebuilding; m_scTermList is not touched here.
				m_sCommand = sCommandLine;
				// Build the object representing this query
				ConnexionUISchema.keywordQuery q;
				q = new ConnexionUISchema.keywordQuery();
				// Length of a two-dimensional array counts every cell, so a table of 2 rows by 3
				// columns has Length 6, and 6 / 3 gives 2 entries.
				int nTermListCount = scKeywordList.Length / m_nListWidth;
				q.keywordList = new ConnexionUISchema.keywordQueryKeywordList[nTermListCount];
				for (int i = 0; i < nTermListCount; i++)
				{
					q.keywordList[i] = new ConnexionUISchema.keywordQueryKeywordList();
					q.keywordList[i].kwIndex = (ConnexionUISchema.kwIndex)Enum.Parse(typeof(ConnexionUISchema.kwIndex), scKeywordList[i,0], true); 
					q.keywordList[i].keyword = scKeywordList[i,1];
					q.keywordList[i].operatorSpecified = true;
					// The first term does not have an operator in the list
					if (scKeywordList[i,2] == null)
						q.keywordList[i].@operator = (ConnexionUISchema.@operator)Enum.Parse(typeof(ConnexionUISchema.@operator), "AND");	
					else
						q.keywordList[i].@operator = (ConnexionUISchema.@operator)Enum.Parse(typeof(ConnexionUISchema.@operator), scKeywordList[i,2]);
				}
				if (sSource != null && sSource != "")
				{
					q.catalogingSrc = (ConnexionUISchema.catalogingSrc)Enum.Parse(typeof(ConnexionUISchema.catalogingSrc), sSource, true);
					q.catalogingSrcSpecified = true;
					// Any non-empty source adds the same fixed " and dl: y" text, whatever the
					// source value is.
					m_sQualifiers = m_sQualifiers + " and dl: y";
				}
				if (sLanguage != null && sLanguage != "")
				{
					q.language = (ConnexionUISchema.language)Enum.Parse(typeof(ConnexionUISchema.language), sLanguage, true);
					q.languageSpecified = true;
					m_sQualifiers = m_sQualifiers + " and la: " + sLanguage;
				}
				if (sFormat != null && sFormat != "")
				{
					q.wcSearchFormat = (ConnexionUISchema.wcSearchFormat)Enum.Parse(typeof(ConnexionUISchema.wcSearchFormat), sFormat, true);
					q.wcSearchFormatSpecified = true;
					m_sQualifiers = m_sQualifiers + " and mt: " + sFormat;
				}
				if (sMicroform != null && sMicroform != "")
				{
					q.microform = (ConnexionUISchema.microform)Enum.Parse(typeof(ConnexionUISchema.microform), sMicroform, true);
					q.microformSpecified = true;
					// Format, microform and material type all append an "mt:" qualifier, so more
					// than one can appear in m_sQualifiers.
					m_sQualifiers = m_sQualifiers + " and mt: mic";
				}
				if (sYears != null && sYears != "")
				{
					// Years are copied as raw text with no parse and no Specified flag.
					q.years = sYears;
					m_sQualifiers = m_sQualifiers + " and yr: " + sYears;
				}
				if (sInternet != null && sInternet != "")
				{
					q.internet = (ConnexionUISchema.internet)Enum.Parse(typeof(ConnexionUISchema.internet), sInternet, true);
					q.internetSpecified = true;
					m_sQualifiers = m_sQualifiers + " and dt: url";
				}
				if (sMaterialType != null && sMaterialType != "")
				{
					q.materialType = (ConnexionUISchema.materialType)Enum.Parse(typeof(ConnexionUISchema.materialType), sMaterialType, true);
					q.materialTypeSpecified = true;
					m_sQualifiers = m_sQualifiers + " and mt: " + sMaterialType;
				}						

				// Type, query and flag are set last, so an exception from an earlier parse leaves
				// the previous m_Query and m_QueryType in place.
				m_QueryType = ConnexionUISchema.queryType.keyword;
				m_Query = q;
				m_bInitialized = true;
			}
		}

		// WC, MC, ZENDATRA
		// AF, WC, BR, ZENDATRA
		public void Initialize(string[,] scTermList, IndexType indexType, bool bBriefListBack)
		{
			if (scTermList != null)
			{
				// Saved before the query is built so that GetCommandLine can rebuild text from the
				// same rows and index type.
				m_scTermList = scTermList;
				m_eIndexType = indexType;
				// Build the object representing this query
				ConnexionUISchema.genericQuery q;
				q = new ConnexionUISchema.genericQuery();
				// Example: three terms give a 3×3 table, Length 9, so 9 / 3 yields 3 termList
				// entries.
				int nTermListCount = scTermList.Length / m_nListWidth;
				q.termList = new ConnexionUISchema.genericQueryTermList[nTermListCount];
				for (int i = 0; i < nTermListCount; i++)
				{
					q.termList[i] = new ConnexionUISchema.genericQueryTermList();
					// use genericQueryTermListIndex object since the listIndex attribute has is defined as anyType schema feature
					q.termList[i].index = new ConnexionUISchema.genericQueryTermListIndex();
					q.termList[i].term = scTermList[i,1];
					// An index name not found in the chosen enumeration makes Enum.Parse throw,
					// leaving m_Query unchanged but m_scTermList and m_eIndexType already
					// replaced.
					switch (indexType)
					{
								// get the correct listIndex enumeration
						case IndexType.eSaveFile : // WC
							q.termList[i].genericIndexType = ConnexionUISchema.genericIndexType.CORC3SAVEIndex; 
							q.termList[i].index.Item = Enum.Parse(typeof (ConnexionUISchema.CORC3SAVEIndex),scTermList[i,0], true); 
							m_databaseID = Db.Type.onlineBibSave; // = 12; onlineBibSave	
							break;

						case IndexType.eConstData :	// WC
						{
							// Build the sort direction params
							q.sortDirectionSpecified = true;
							q.sortDirection = ConnexionUISchema.sortDirection.a;

							q.Item = ConnexionUISchema.CORC3CONSTANTDATASortKey.CDName;
						
							q.termList[i].genericIndexType = ConnexionUISchema.genericIndexType.CORC3CONSTANTDATAIndex; 
							q.termList[i].index.Item = Enum.Parse(typeof (ConnexionUISchema.CORC3CONSTANTDATAIndex),scTermList[i,0], true); 
							m_databaseID = Db.Type.onlineBibCD; // = 13;		onlineBibCD		
							break;
						}

						case IndexType.eBibReviewFile : // BR
						{
							// Build the sort direction params
							q.sortDirectionSpecified = true;
							q.sortDirection = ConnexionUISchema.sortDirection.a;

							q.Item =  ConnexionUISchema.BIBREVIEWSortKey.inst;
						
							q.termList[i].genericIndexType = ConnexionUISchema.genericIndexType.BIBREVIEWIndex;
							q.termList[i].index.Item = Enum.Parse(typeof (ConnexionUISchema.BIBREVIEWIndex),scTermList[i,0], true); 
							m_databaseID = Db.Type.onlineBibReview;
							break;
						}

						case IndexType.eAuthReviewFile : // AR
						{
							// Build the sort direction params
							q.sortDirectionSpecified = true;
							q.sortDirection = ConnexionUISchema.sortDirection.a;

							q.Item = ConnexionUISchema.AUTHREVIEWSortKey.instkey;
						
							q.termList[i].genericIndexType = ConnexionUISchema.genericIndexType.AUTHREVIEWIndex; 
							q.termList[i].index.Item = Enum.Parse(typeof (ConnexionUISchema.AUTHREVIEWIndex),scTermList[i,0], true); 
							m_databaseID = Db.Type.onlineAuthReview;
							break;
						}
					
						case IndexType.eAuth : // AF
						{
							// Build the sort direction params
							q.sortDirectionSpecified = true;
							q.sortDirection = ConnexionUISchema.sortDirection.a;
							
							q.Item = ConnexionUISchema.CORCAUTHDBSortKey.mainentry;
						
							q.termList[i].genericIndexType = ConnexionUISchema.genericIndexType.CORCAUTHDBIndex; 
							q.termList[i].index.Item = Enum.Parse(typeof (ConnexionUISchema.CORCAUTHDBIndex),scTermList[i,0], true); 
							m_databaseID = Db.Type.onlineAuth;
							break;
						}

						case IndexType.eAuthHistory : // AH
						{
							// Both history cases clear the sort key and mark the direction
							// unspecified, so no sort is sent for these searches.
							q.sortDirectionSpecified = false;
							q.sortDirection = ConnexionUISchema.sortDirection.a;
							q.Item = null;
						
							q.termList[i].genericIndexType = ConnexionUISchema.genericIndexType.AUTHHISTORYIndex; 
							q.termList[i].index.Item = Enum.Parse(typeof (ConnexionUISchema.AUTHHISTORYIndex),scTermList[i,0], true); 
							m_databaseID = Db.Type.onlineAuthHistory;
							break;
						}

						case IndexType.eAuthHistoryBrowse : // AB 
						{
							q.sortDirectionSpecified = false;
							q.sortDirection = ConnexionUISchema.sortDirection.a;
							q.Item = null;
						
							q.termList[i].genericIndexType = ConnexionUISchema.genericIndexType.AUTHHISTORYbrowseIndex; 
							q.termList[i].index.Item = Enum.Parse(typeof (ConnexionUISchema.AUTHHISTORYbrowseIndex),scTermList[i,0], true); 
							m_databaseID = Db.Type.onlineAuthHistory;
							break;
						}

						case IndexType.eMCSCat :  // BM - MC-SCAT
						{
							// Build the sort direction params
							q.sortDirectionSpecified = true;
							q.sortDirection = ConnexionUISchema.sortDirection.a;

							q.Item = ConnexionUISchema.OLUCSortKey.titleKey;
						
							q.termList[i].genericIndexType = ConnexionUISchema.genericIndexType.MCSCATIndex;
							q.termList[i].index.Item = Enum.Parse(typeof (ConnexionUISchema.MCSCATIndex),scTermList[i,0], true); 
							m_databaseID = Db.Type.onlineMCSCat;
							break;
						}
						
						case IndexType.eAuthSaveFile :	// AS
						{
							// Build the sort direction params
							q.sortDirectionSpecified = true;
							q.sortDirection = ConnexionUISchema.sortDirection.a;
							
							q.Item = ConnexionUISchema.CORCAUTHDBSAVESortKey.mainentry;
						
							q.termList[i].genericIndexType = ConnexionUISchema.genericIndexType.CORCAUTHDBSAVEIndex; 
							q.termList[i].index.Item = Enum.Parse(typeof (ConnexionUISchema.CORCAUTHDBSAVEIndex),scTermList[i,0], true); 
							m_databaseID = Db.Type.onlineAuthSave;
							break;
						}

						case IndexType.eAuthConstData :		// AF
						{
							// Build the sort direction params
							q.sortDirectionSpecified = true;
							q.sortDirection = ConnexionUISchema.sortDirection.a;
							
							q.Item = ConnexionUISchema.CORCAUTHCONSTANTDATASortKey.CDName;
						
							q.termList[i].genericIndexType = ConnexionUISchema.genericIndexType.CORCAUTHCONSTANTDATAIndex; 
							q.termList[i].index.Item = Enum.Parse(typeof (ConnexionUISchema.CORCAUTHCONSTANTDATAIndex),scTermList[i,0], true); 
							m_databaseID = Db.Type.onlineAuthCD;
							break;
						}

						case IndexType.eAuthBrowse :		// AB
						{
							// Build the sort direction params
							q.sortDirectionSpecified = true;
							q.sortDirection = ConnexionUISchema.sortDirection.a;
							
							q.Item = ConnexionUISchema.CORCAUTHDBSortKey.mainentry;
						
							q.termList[i].genericIndexType = ConnexionUISchema.genericIndexType.CORCAUTHDBbrowseIndex; 
							q.termList[i].index.Item = Enum.Parse(typeof (ConnexionUISchema.CORCAUTHDBbrowseIndex),scTermList[i,0], true); 
							m_databaseID = Db.Type.onlineAuth;
							break;
						}

						case IndexType.eNews :	
						{
							// Build the sort direction params
							q.sortDirectionSpecified = true;
							// News is the only index type sorted descending, by date.
							q.sortDirection = ConnexionUISchema.sortDirection.d;
							
							q.Item = ConnexionUISchema.NEWSSortKey.Date;
						
							q.termList[i].genericIndexType = ConnexionUISchema.genericIndexType.NEWSIndex; 
							q.termList[i].index.Item = Enum.Parse(typeof (ConnexionUISchema.NEWSIndex),scTermList[i,0], true) ;
							m_databaseID = Db.Type.onlineNews;
							break;
						}
						case IndexType.eHandPressBook:  // BP ZENDATRA
						{
							// This case and the save-file case below set no sort fields, so those
							// fields keep the defaults of a new genericQuery.
							q.termList[i].genericIndexType = ConnexionUISchema.genericIndexType.ZENDATRAIndex; 
							q.termList[i].index.Item = Enum.Parse(typeof (ConnexionUISchema.ZENDATRAIndex),scTermList[i,0], true); 
							m_databaseID = Db.Type.onlineBibZENDATRA;
							break;
						}
						case IndexType.eHandPressBookBrowse : // HB 
						{
							// Build the sort direction params
							q.sortDirectionSpecified = true;
							q.sortDirection = ConnexionUISchema.sortDirection.a;
							
							q.Item = ConnexionUISchema.ZENDATRASortKey.titleKey;
						
							q.termList[i].genericIndexType = ConnexionUISchema.genericIndexType.ZENDATRAIndex; 
							// The browse index names are parsed with the browse enumeration while
							// the index type is still reported as the plain ZENDATRA index.
							q.termList[i].index.Item = Enum.Parse(typeof (ConnexionUISchema.HPBbrowseIndex),scTermList[i,0], true); 
							m_databaseID = Db.Type.onlineBibZENDATRA;
							break;
						}
						
						case IndexType.eHandPressBookSaveFile:  // BS HPBS
						{
							q.termList[i].genericIndexType = ConnexionUISchema.genericIndexType.HPBSAVEIndex; 
							q.termList[i].index.Item = Enum.Parse(typeof (ConnexionUISchema.HPBSAVEIndex),scTermList[i,0], true); 
							m_databaseID = Db.Type.onlineBibZENDATRASave;
							break;
						}

					}//end switch
					//Set brief brief/full search
					if (bBriefListBack)
						q.ConnexionResultsFormat = ConnexionUISchema.ConnexionResultsFormat.brief;
					else
						q.ConnexionResultsFormat = ConnexionUISchema.ConnexionResultsFormat.full;
					// The first term does not have an operator in the list
					string s = scTermList[i,2];
					// A row with a null or empty operator, normally the first, is sent with
					// operatorSpecified false; this operator parse ignores case.
					if (s != null && s != "")
					{
						q.termList[i].@operator = (ConnexionUISchema.@operator)Enum.Parse(typeof (ConnexionUISchema.@operator),s, true); 
						q.termList[i].operatorSpecified = true;
					}
					else
					{
						q.termList[i].operatorSpecified = false;
					}
				}//end for

				m_QueryType = ConnexionUISchema.queryType.generic;
				m_Query = q;
				m_bInitialized = true;
			}//end if
		}//end Initialize

		//AF
		public void InitializeFromCommandLine(string sCommandLine, Db.Type nDatabaseID, string sInstCode)
		{
			// Parse is given this instance along with the text. When it returns false, the raw
			// text is stored as a command only for the OLUC and authority databases; for other
			// database IDs the instance is left as the parser left it.
			CommandLineParser clp = new CommandLineParser(nDatabaseID, sInstCode);
			bool bParsed = clp.Parse(sCommandLine ,this);
			if (!bParsed)
				switch (nDatabaseID)
				{
					case Db.Type.onlineBibOluc:
						InitializeWCCommand(sCommandLine);
						break;
					case Db.Type.onlineAuth: 
						InitializeAFCommand(sCommandLine);
						break;
				}
		}
		#endregion
		#region Public Properties
		//This works with ConnexionUI.BuildGenericQuery

		public object QueryObject
		{
			get
			{
				// Null until some Initialize method has accepted its input.
				object QueryObject = null;

				if (m_bInitialized)
					QueryObject = m_Query;

				return QueryObject;
			}
		}

		public ConnexionUISchema.queryType Type
		{
			get {return m_QueryType;}
		}

		public bool ShowSeeRef
		{
			get {return m_bShowSeeRef;}
			set {m_bShowSeeRef = value;}
		}

		public bool ShowSeeAlsoRef
		{
			get {return m_bShowSeeAlsoRef;}
			set {m_bShowSeeAlsoRef = value;}
		}

		public string CommandLine
		{
			// Recomputed on every read from the current fields, with no caching.
			get {return GetCommandLine();}
		}
		#endregion

		#region Private Methods
		// This function uses the members initialized by the Init* methods above
		// to return a command line that is the equivalent of the search represented
		// by those initializations
		private string GetCommandLine()
		{
			// Stays null when there is neither a command nor a term table of at least one full
			// row.
			string sCommandLine = null;
			if (m_sCommand != null && m_sCommand != "")
				sCommandLine = m_sCommand;
			else if (m_scTermList != null && m_scTermList.Length >= m_nListWidth)
			{
				// Building a command line from scratch
				string sCLIndex;
				int nListCount = m_scTermList.Length / m_nListWidth;
				int nSearchPref;
				// For save-file and constant-data types the last row is left out. With 3 rows,
				// only rows 0 and 1 are emitted.
				if (m_eIndexType == IndexType.eSaveFile ||
					m_eIndexType == IndexType.eConstData ||
					m_eIndexType == IndexType.eAuthConstData ||
					m_eIndexType == IndexType.eAuthSaveFile ||
					m_eIndexType == IndexType.eHandPressBookSaveFile)
					nListCount--;
				for (int i = 0; i < nListCount; i++)
				{
					// The schema index name is converted to its command-line prefix for the
					// current database, so m_databaseID must already match this table.
					sCLIndex = CommandLineParser.ConvertSearchIndex(m_scTermList[i,0], m_databaseID, false);
					sCommandLine = sCommandLine + sCLIndex + ":";
					// Any text up to and including the first colon in the term is dropped. For
					// example, "ti:smith" contributes only "smith".
					nSearchPref = m_scTermList[i,1].IndexOf(":");
					if (nSearchPref != -1)
						sCommandLine = sCommandLine + CommandLineParser.ConvertSearchTerm(m_scTermList[i,1].Substring(nSearchPref + 1), sCLIndex, false);
                    else
                        sCommandLine = sCommandLine + CommandLineParser.ConvertSearchTerm(m_scTermList[i, 1], sCLIndex, false);
                    // The operator joining rows i and i+1 comes from row i+1's column 2. Rows (ti,
                    // war, null) and (au, smith, and) give the converted form of "ti:war and
                    // au:smith".
                    if (i < nListCount - 1)
						sCommandLine = sCommandLine + " " + m_scTermList[i+1,2] + " ";					
				}
			}

			return sCommandLine;
		}

		/// <summary>
		/// Returns true when the text before the first space, or before the first colon if there is
		/// no space, is "an" or a case-insensitive searchType name. It also returns true when there
		/// is neither a space nor a colon and the query starts with "*" or "#". A failed parse is
		/// caught and turned into false.
		/// </summary>
		private bool IsSearchTypePresent(string sQuery)
		{
			bool pResult = false;
			if (sQuery != null && sQuery != "")
			{
				int nSpace = sQuery.IndexOf(' ');
				if (nSpace == -1)
					nSpace = sQuery.IndexOf(':');
				if (nSpace != -1)
				{
					string sPrefix = sQuery.Substring(0,nSpace);
					try
					{
						if (sPrefix == "an")
							pResult = true;
						else
							Enum.Parse(typeof (ConnexionUISchema.searchType),sPrefix, true);
						pResult = true;
					}
					catch
					{
						pResult = false;
					}
				}
				else
					if (sQuery.Substring(0,1) == "*" || sQuery.Substring(0,1) == "#")
						pResult = true;
			}			
			return pResult;
		}
		#endregion
	}
}
