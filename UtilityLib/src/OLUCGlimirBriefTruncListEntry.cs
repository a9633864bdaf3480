/*
 * Holds one entry of a result list. It keeps a relative record number and a matching tag path,
 * both fixed at construction, and a record object that may be null and can be replaced later. It
 * also keeps a flag for whether the record must be fetched from the host.
 */
namespace UtilityLib
{
  /// <summary>
  /// objects of this class are stored in a OLUCGlimirBriefTruncList.
  /// </summary>
  public class OLUCGlimirBriefTruncListEntry
  {
    private string m_sRelRecNumber;
    private object m_cdfRecord;
    private bool   m_bIsMiniRecord;
    private string m_sMatchingTagPath = "";
    /// <summary>
    /// The constructor always overwrites this initial value.
    /// </summary>
    private bool m_bFetchFromHost = true;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="sRelRecNumber">the relative record number of the record in the system -- obtained from the PPSEARCH parser</param>
    /// <param name="cdfRecord">the CDF of the record, if any.  You can pass null to this parameter.</param>
    public OLUCGlimirBriefTruncListEntry(string sRelRecNumber, string sMatchingTagPath, object cdfRecord, bool bIsMiniRecord, int nClusterCount)
    {
      m_sRelRecNumber = sRelRecNumber;
      m_sMatchingTagPath = sMatchingTagPath;
      m_cdfRecord = cdfRecord;
      m_bIsMiniRecord = bIsMiniRecord;
      // Only a cluster count of exactly 1 starts the entry as not needing a fetch; a count of 0 or
      // 3 starts it as needing one.
      m_bFetchFromHost = (nClusterCount != 1) ? true : false;
    }

    /// <summary>
    /// read-only property that returns the RelativeRecNumber that was passed to the constructor
    /// </summary>
    public string RelativeRecNumber
    {
      get
      {
        return m_sRelRecNumber;
      }
    }

    /// <summary>
    /// read-only property that returns the MatchingTagPath that was passed to the constructor
    /// </summary>
    public string MatchingTagPath
    {
      get
      {
        return m_sMatchingTagPath;
      }
    }

    /// <summary>
    /// read-only property that returns the CDF record that was passed to the constructor (or, if it was passed to you after being fetched from the host).
    /// </summary>
    public object CDFRecord
    {
      get
      {
        return m_cdfRecord;
      }
      set
      {
        m_cdfRecord = value;
      }
    }

    /// <summary>
    /// Holds the value set by the constructor; InvalidateRecord can only turn it on, and replacing
    /// CDFRecord leaves it unchanged.
    /// </summary>
    public bool FetchFromHost
    {
      get
      {
        return m_bFetchFromHost;
      }
    }

    /// <summary>
    /// call this method to invalidate the record to indicate that it needs to be fetched from the host.
    /// </summary>
    public void InvalidateRecord()
    {
      m_bFetchFromHost = true;
    }
  }
}
