/*
 * Holds a search as parallel arrays of index names, terms and joining operators, plus a sort
 * order, and renders it back into command-line text. The arrays come either from Initialize or
 * from CommandLineParser, which is given this instance to fill. CommandLine rebuilds the text on
 * every read, quoting reserved words inside terms through ConvertSearchTerm.
 */
using System;

namespace DataLib
{
	public class LocalQuery
	{
		private string[]	m_asIndex;
		private string[]	m_asTerm;
		private string[]	m_asOperator;
		private string		m_sSortOrder;

		public void Initialize( string[] IndexList,	string[] TermList, string[] OperatorList, string sSortOrder)
		{
			// The arrays are stored by reference, not copied, so later changes made by the caller
			// show up in CommandLine.
			m_asIndex		=	IndexList;
			m_asTerm		=	TermList;
			m_asOperator	=	OperatorList;
			m_sSortOrder	=	sSortOrder;
		}

		public void InitializeFromCommandLine( string sCommandLine, Db.Type nDatabaseID )
		{
			CommandLineParser	clp = new CommandLineParser(nDatabaseID, null);
			clp.Parse(sCommandLine, this);
		}


		#region	Properties

		public string CommandLine
		{
			get
			{
				return	GetCommandLine();
			}
		}

		public string[] IndexList
		{
			get{	return m_asIndex;}
		}

		public string[] TermList
		{
			get{	return m_asTerm;}
		}

		public string[] OperatorList
		{
			get{	return m_asOperator;}
		}

		public string SortOrder
		{
			get{	return m_sSortOrder;}
		}
		#endregion

		#region	Private methods

		private string	GetCommandLine()
		{
			System.Text.StringBuilder	sb = new System.Text.StringBuilder();
			string						sRetCommandStr = null;
			
			// Operators join neighbouring pairs, so n indexes need at least n-1 operators, or none
			// when n is at most 1; otherwise the result is null.
			if ( 
				m_asIndex != null	&&
				m_asTerm != null	&&
				m_asIndex.Length == m_asTerm.Length	&&
				(m_asOperator == null ? m_asIndex.Length <= 1 : m_asOperator.Length >= m_asIndex.Length - 1)
				)
			{
				//	Build command line from arrays
				for (int i=0; i<m_asIndex.Length; i++)
				{
					sb.Append(m_asIndex[i]);
					sb.Append(":");
					// Example: indexes ti and au, terms War Peace and Tolstoy, and operator AND
					// give "ti:war peace AND au:tolstoy " with a trailing space.
					sb.Append(ConvertSearchTerm(m_asTerm[i], m_asIndex[i], false));
					sb.Append(" ");

					if (m_asOperator != null && i < m_asOperator.Length && m_asOperator[i] != null)
					{
						sb.Append(m_asOperator[i]);
						sb.Append(" ");
					}
				}

				//	sort order
				if (m_sSortOrder != null && m_sSortOrder != "")
				{
					// The sort order is always joined with AND and wrapped in single quotes.
					sb.Append("AND ro:");
					sb.Append("'");
					sb.Append(m_sSortOrder);
					sb.Append("'");
				}

				//	All double quotes must be replaced by single quote.
				sRetCommandStr = sb.ToString();
				if (sRetCommandStr != null)
				{
					// Runs after the sort order is appended, so any double quotes there are
					// converted as well.
					int i = sRetCommandStr.IndexOf("\"");
					while (i != -1)
					{
						sRetCommandStr = sRetCommandStr.Substring(0,i) + "'" + sRetCommandStr.Substring(i + 1);
						i = sRetCommandStr.IndexOf("\"");
					}
				}
			}
			return	sRetCommandStr;
		}

		//	Imbed value in single quotes and get rid of reserve words(and, or, not) from term.		
		public string	ConvertSearchTerm(string sTerm, string sIndex, bool bDirection)
		{
			string	sConvertedTerm = sTerm;
			int	iPos = 0;

			if(sTerm != null && sIndex != null)
			{
				// Lowercasing first lets the searches below also catch And or AND; for example,
				// "Cats And Dogs" becomes "cats 'and' dogs". The quoted form no longer holds the
				// space-bounded word, so each loop ends.
				sConvertedTerm = sConvertedTerm.ToLower();

				//	Change reserve words
				iPos = sConvertedTerm.IndexOf(" and ");
				while(iPos != -1)
				{
					sConvertedTerm = sConvertedTerm.Substring(0,iPos) + " 'and' " + sConvertedTerm.Substring(iPos + " and ".Length);
					iPos = sConvertedTerm.IndexOf(" and ");
				};

				iPos = sConvertedTerm.IndexOf(" or ");
				while(iPos != -1)
				{
					sConvertedTerm = sConvertedTerm.Substring(0,iPos) + " 'or' " + sConvertedTerm.Substring(iPos + " or ".Length);
					iPos = sConvertedTerm.IndexOf(" or ");
				};

				iPos = sConvertedTerm.IndexOf(" not ");
				while(iPos != -1)
				{
					sConvertedTerm = sConvertedTerm.Substring(0,iPos) + " 'not' " + sConvertedTerm.Substring(iPos + " not ".Length);
					iPos = sConvertedTerm.IndexOf(" not ");
				};

				//	Imbed character string with single quotes
				if(sIndex.ToLower() == "ms")
				{
					// For the ms index, the original term is quoted whole and the lowercasing and
					// reserve-word changes are dropped, so "Cats and Dogs" becomes "'Cats and
					// Dogs'".
					sConvertedTerm = "'" + sTerm + "'";
				}

			}
				
			return sConvertedTerm;
		}

		#endregion
	}
}
