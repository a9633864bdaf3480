using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Forms;
using UtilityLib;

namespace ListLib {

    /// <summary>
    /// Summary description for ListData.
    /// </summary>
    public class ListData : System.Collections.CollectionBase
    {
        //constructor
        public ListData ()
        {
        }

        public new ListRow this[int index]
        {
            get
            {
                ListRow datarec = null;
                // Out-of-range indexes return null instead of throwing.
                if (index >=0 && index < Count) 
                    datarec = (ListRow)List[index];
                else
                    datarec = null;
                return datarec;
            }
        }

        /// <summary>
        /// Method extract a specified datarecord
        /// </summary>
        /// <param name="nIdx"></param>
        /// <returns></returns>
        public ListRow Extract(int nIdx)
        {
            ListRow datarec = null;
            if (nIdx >= 0 && nIdx < Count)
            {
                datarec = this[nIdx];
                this.RemoveAt(nIdx);
            }

            return datarec;
        }
        
        /// <summary>
        /// Method which checks if the column is numeric
        /// </summary>
        /// <param name="nI"></param>
        /// <returns></returns>
        public bool IsColumnNumeric(int nI)
        {
            bool bRet = false;
            // Numeric status is taken from the first row only; an empty list reports non-numeric.
            if (this.Count > 0 && List[0] != null)
                bRet = this[0].IsColumnNumeric(nI);
            return bRet;        
        }

        /// <summary>
        /// AddRow
        /// </summary>
        /// <param name="sc"></param>
        /// <param name="nSearchIndex"></param>
        /// <param name="fLineHeight"></param>
        /// <param name="nLinkID"></param>
        /// <param name="nLinkCol"></param>
        /// <param name="nFullRecordIndex"></param>
        /// <returns></returns>
        public int AddRow(StringCollection sc, int nSearchIndex, 
            double fLineHeight, int nLinkID, int nLinkCol, int nFullRecordIndex)
        {
            // Create the new row
            ListRow datarec = new ListRow(sc, nLinkID, nLinkCol);
            // Set this default, necessary for EMS
            datarec.SearchIndex = nSearchIndex;
            // Set the size of this row
            datarec.SetLineHeight(fLineHeight);
            // Establish the full record index, used for limited search terms rather than full dataset search terms
            if (nFullRecordIndex == -1)
            {
                datarec.FullRecordIndex = nSearchIndex;
            }
            else
            {
                datarec.FullRecordIndex = nFullRecordIndex;
            }
            // Add rows to the end
            return List.Add(datarec); // Will always return Count (incremental)
        }

        /// <summary>
        /// Add a listrow
        /// </summary>
        /// <param name="row"></param>
        public void AddRow(ListRow row)
        {
            // Null rows are ignored so indexers never return stored nulls.
            if (row != null)
                List.Add(row);
        }


        /// <summary>
        /// Insert a row
        /// </summary>
        /// <param name="nI"></param>
        /// <param name="row"></param>
        public void Insert(int nI, ListRow row)
        {
            // Do not let invalid insertion points to be passed in
            if (row != null && nI >= 0 && nI <= List.Count)
                this.List.Insert(nI, row);
        }
    }
}
