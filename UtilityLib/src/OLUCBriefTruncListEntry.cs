namespace UtilityLib
{
	/// <summary>
	/// This object holds a tag specifier and owning cdfRecord
	/// for each truncated list entry in an OLUC catalog
	/// </summary>
	public class OLUCBriefTruncListEntry
	{
		private string m_sRelRecNumber;
		private string m_sMatchingTagPath = "";
		private object m_cdfRecord;
		private bool m_bIsMiniRecord;
		private bool m_bFetchFromHost;

		public OLUCBriefTruncListEntry(string sRelRecNumber, string sMatchingTagPath, object cdfRecord, bool bIsMiniRecord)
		{			
			m_sRelRecNumber = sRelRecNumber;
			m_sMatchingTagPath = sMatchingTagPath;
			m_cdfRecord = cdfRecord;		
			m_bIsMiniRecord = bIsMiniRecord;
			// Mini records begin marked for fetching from the host, full records do not.
			m_bFetchFromHost = bIsMiniRecord;
		}
		public string RelativeRecNumber
		{
			get { return m_sRelRecNumber; }			
		}
		public string MatchingTagPath
		{
			get { return m_sMatchingTagPath; }
		}

		public object CDFRecord
		{
			get { return m_cdfRecord; }
			set {m_cdfRecord = value; }
		}
		public bool FetchFromHost
		{
			get { return m_bFetchFromHost; }			
		}		
		/// <summary>
		/// One-way flag: nothing here clears it once set.
		/// </summary>
		public void InvalidateRecord()
		{
			m_bFetchFromHost = true;
		}		
	}
};
