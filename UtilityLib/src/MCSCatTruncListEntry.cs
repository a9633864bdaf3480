namespace UtilityLib
{
	/// <summary>
	/// This object holds a tag specifier and owning cdfRecord
	/// for each truncated list entry in an MCS catalog
	/// </summary>
	public class MCSCatTruncListEntry
	{
		private string m_sRelRecNumber;
		private object m_cdfRecord;
		private bool m_bFetchFromHost;

		/// <summary>
		/// FetchFromHost starts false, so the supplied record is taken as current until
		/// InvalidateRecord is called.
		/// </summary>
		public MCSCatTruncListEntry(string sRelRecNumber, object cdfRecord)
		{			
			m_sRelRecNumber = sRelRecNumber;
			m_cdfRecord = cdfRecord;		
		}
		public string RelativeRecNumber
		{
			get { return m_sRelRecNumber; }			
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
