/*
 * Holds one row of a brief or truncation list: its relative record number, the tag path that
 * matched, an untyped record object and whether it is a mini record. FetchFromHost starts out
 * equal to the mini-record flag, and InvalidateRecord sets it to true. Nothing in the class sets
 * it back to false, so once true it stays true for the entry's lifetime.
 */
namespace UtilityLib
{
    /// <summary>
    /// This class encapsulates a record entry for the brief list or truncation list
    /// </summary>
    public class ZENDATRABriefTruncListEntry
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sRelRecNumber">string relative record number</param>
        /// <param name="sMatchingTagPath">the matching or selected tag path</param>
        /// <param name="cdfRecord">cdf record object/0 if not fetched yet</param>
        /// <param name="bIsMiniRecord">boolean indicating if this is a mini record</param>
        public ZENDATRABriefTruncListEntry( string sRelRecNumber, string sMatchingTagPath, object cdfRecord, bool bIsMiniRecord )
        {
            m_sRelRecNumber = sRelRecNumber;
            // The constructor always replaces the field's empty-string default, and may store
            // null.
            m_sMatchingTagPath = sMatchingTagPath;
            m_cdfRecord = cdfRecord;
            m_bIsMiniRecord = bIsMiniRecord;
            // A mini record starts out flagged for fetching from the host; a full record starts
            // unflagged.
            m_bFetchFromHost = bIsMiniRecord;
        }
        /// <summary>
        /// RelativeRecNumber get
        /// </summary>
        public string RelativeRecNumber
        {
            get { return m_sRelRecNumber; }
        }
        /// <summary>
        /// MatchingTagPath get
        /// </summary>
        public string MatchingTagPath
        {
            get { return m_sMatchingTagPath; }
        }
        /// <summary>
        /// CDFRecord set/get
        /// </summary>
        public object CDFRecord
        {
            get { return m_cdfRecord; }
            // Assigning a record here leaves FetchFromHost unchanged.
            set { m_cdfRecord = value; }
        }
        /// <summary>
        /// FetchFromHost get
        /// </summary>
        public bool FetchFromHost
        {
            get { return m_bFetchFromHost; }
        }

        /// <summary>
        /// InvalidateRecord
        /// </summary>
        public void InvalidateRecord()
        {
            // Marks the entry so FetchFromHost reads true, while the current record object is
            // kept.
            m_bFetchFromHost = true;
        }

        /// <summary>
        /// data holder for matching tag path
        /// </summary>
        private string m_sMatchingTagPath = "";
        /// <summary>
        /// data holder for cdfrecord
        /// </summary>
        private object m_cdfRecord;
        /// <summary>
        /// data holder for row num
        /// </summary>
        private string m_sRelRecNumber;
        /// <summary>
        /// data holder for mini record
        /// </summary>
        private bool m_bIsMiniRecord;
        /// <summary>
        /// data holder for fetch from host
        /// </summary>
        private bool m_bFetchFromHost;

    } // end of ZENDATRABriefTruncListEntry class

} // end of namespace UtilityLib
