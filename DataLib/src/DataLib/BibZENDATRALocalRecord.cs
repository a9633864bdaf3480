/*
 * Extends BibLocalRecord with one public status string; both constructors only pass their
 * arguments to the base class.
 */
namespace DataLib {
    public class BibZENDATRALocalRecord : BibLocalRecord {
        /// <summary>
        /// Neither constructor sets this field, so it stays null until assigned.
        /// </summary>
        public string m_sAddToZENDATRAStatus;
        #region Constructors
        public BibZENDATRALocalRecord(int nID) : base(nID) {
        }

        public BibZENDATRALocalRecord(int nLocalFileNum, string sRecordXML)
            : base(nLocalFileNum, sRecordXML) {
        }			
        #endregion

    }
}
