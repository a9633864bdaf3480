/*
 * Holds one brief-list row: a relative record number, kept as the string it was given, paired with
 * an untyped record object that callers may replace after construction.
 */
namespace UtilityLib
{
    /// <summary>
    /// This class encapsulates a record entry for the brief list
    /// </summary>
    public class FENNEBEXBriefListEntry
    {

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sRelRecNumber">string relative row number</param>
        /// <param name="cdfRecord">cdf record object</param>
        public FENNEBEXBriefListEntry( string sRelRecNumber, object cdfRecord )
        {
            // No parsing or checking happens here, so a null or non-numeric number is stored
            // unchanged.
            m_sRelRecNumber = sRelRecNumber;
            m_cdfRecord = cdfRecord;
        }
        /// <summary>
        /// This Property returns the relative record number (1..n)
        /// </summary>
        public string RelativeRecNumber
        {
            get { return m_sRelRecNumber; }
        }
        /// <summary>
        /// This property gets or sets the cdf record described by this entry
        /// </summary>
        public object CDFRecord
        {
            get { return m_cdfRecord; }
            // The setter lets a caller fill in or swap the record later, while the relative number
            // stays fixed because RelativeRecNumber has no setter.
            set { m_cdfRecord = value; }
        }

        /// <summary>
        /// data holder for cdf record
        /// </summary>
        private object m_cdfRecord;

        /// <summary>
        /// data holder for relative row number
        /// </summary>
        private string m_sRelRecNumber;

    } // end of FENNEBEXBriefListEntry class


}
