/*
 * Keeps the HoldingLibCode value given at construction and an ordered list of stamp strings that
 * only grows, with auto and place-above flags. Callers add stamps through AddStamp, then read them
 * back by index through GetStamp, using Count for the list size.
 */
using System.Collections.Specialized;
using System.Windows.Forms;

namespace LabelEditorLib
{
    public class InputStamp
    {
        private string    m_sHoldingLibCode;
        private StringCollection m_Stamps;
        private bool      m_bAutoStamp;
        /// <summary>
        /// Starts true, so PlaceAbove reports true until the first AddStamp call.
        /// </summary>
        private bool      m_bPlaceAbove = true;

        //=================================

        public InputStamp (string sHoldingLibCode)
        {
            m_sHoldingLibCode = sHoldingLibCode;
            m_Stamps = new StringCollection();
        }

        //=================================

        public bool PlaceAbove
        {
            get { return m_bPlaceAbove; }
        }

        //=================================

        public bool Auto
        {
            get { return m_bAutoStamp; }
        }

        //=================================

        public void AddStamp (string sStamp, bool bAuto, bool bAbove)
        {
            // Each call overwrites both flags, so they describe only the most recently added
            // stamp.
            m_bAutoStamp = bAuto;
            m_Stamps.Add (sStamp);
            m_bPlaceAbove = bAbove;
        }

        //=================================

        public string GetStamp (int nIdx)
        {
            string sStamp = "";
             
            if (m_Stamps.Count > 0)
            {
                // Out-of-range indexes are clamped: with three stamps, 5 reads index 2 and -1
                // reads index 0, while no stamps gives the empty string.
                if (nIdx > (m_Stamps.Count - 1))
                    nIdx = m_Stamps.Count - 1;

                if (nIdx < 0)
                    nIdx = 0;

                sStamp = m_Stamps[nIdx];
            }

            return sStamp;
        }

        //====================================================

        public int Count
        {
            get { return m_Stamps.Count; }
        }
        
        //====================================================

        public string HoldingLibCode
        {
            get { return m_sHoldingLibCode; }
        }
    }
}
