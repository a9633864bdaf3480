using System.Xml; // XmlTextWriter
using System.Diagnostics;  // StackTrace

using UtilityLib; // SQL_Data_Connection


namespace DataLib {
    /// <summary>
    /// A BibLocalRecord that adds a master status field; both constructors just pass their
    /// arguments to the base class.
    /// </summary>
    public class BibMCSLocalRecord : BibLocalRecord {

        /// <summary>
        /// Neither constructor sets this field, so it stays 0 until assigned.
        /// </summary>
        public int m_nMasterStatus;

        public BibMCSLocalRecord(int nID) : base(nID) {
        }

        public BibMCSLocalRecord(int nLocalFileNum, string sRecordXML ) : base (nLocalFileNum,sRecordXML) {
        }
    } /* class BibMCSLocalRecord */

} /* namespace */
