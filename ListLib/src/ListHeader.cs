/*
 * Keeps an ordered, index-addressed collection of header buttons, one per column, whose list order
 * is the column order. Sort state belongs to one column at a time: SetSortOrder marks one column
 * and clears the rest. The two Add overloads that build a button give it a MemberID from an
 * increasing counter, so a column keeps its ID when MoveButton, MoveUp or MoveDown reorders it.
 * Add(HeaderButton) leaves the button's ID as the caller set it.
 */
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace ListLib
{
	public class ListHeader : CollectionBase
	{
		private ListBase		m_ParentList;


		/// <summary>
		/// Next MemberID to hand out. It starts at 0 and only increases.
		/// </summary>
		private int             m_nNextID;

		
		public ListHeader(ListBase parentList)
		{
            
            m_ParentList = parentList;
		}

        /// <summary>
        /// Returns NotSorted for an index outside the list.
        /// </summary>
        public ListSorts GetSortOrder(int nColumn)
        {
            ListSorts eSort = ListSorts.NotSorted;

            if ((nColumn >= 0) && (nColumn < List.Count))
            {
                eSort = ((HeaderButton) List[nColumn]).SortOrder;
            }
            return eSort;
        }
        /// <summary>
        /// An out-of-range column leaves every sort order as it was.
        /// </summary>
        public void SetSortOrder(int nColumn, ListSorts eSort)
        {
            if ((nColumn >= 0) && (nColumn < List.Count))
            {
                for (int i = 0; i < List.Count; i++)
                {
                    if (i == nColumn)
                    {
                        ((HeaderButton)List[i]).SortOrder = eSort;
                    }
                    else
                    {
                        ((HeaderButton)List[i]).SortOrder = ListSorts.NotSorted;
                    }
                }
            }
        }

        /// <summary>
        /// nTrg is the index the button should end up before, counted in the list before removal. A
        /// target at or past the end appends the button instead.
        /// </summary>
        public void MoveButton(int nSrc, int nTrg)
        {
            HeaderButton hSrc = null;
            bool bAddAtEnd = false;

            if (nTrg >= List.Count)
                bAddAtEnd = true;


            if ((nSrc >= 0) && (nSrc < Count))
            {
                hSrc = this[nSrc];
                RemoveAt(nSrc);
            }
            if (hSrc != null)
            {
                if (bAddAtEnd)
                    List.Add(hSrc);
                else
                {
                    // Removing the source shifts later items left by one, so a later target drops
                    // by one. Example: moving 1 to 3 among five buttons removes index 1 and
                    // inserts at 2, so the button lands just before the item that was at 3.
                    if (nTrg > nSrc)
                        nTrg--;

                    if ((nTrg >= 0) && (nTrg <= List.Count))
                    {
                        List.Insert(nTrg, hSrc);
                    }
                }
            }
        }

        /// <summary>
        /// Swaps the button with the previous one. Index 0 or an out-of-range index does nothing.
        /// </summary>
        public void MoveUp(int nSrc)
        {
            HeaderButton hSrc = null;


            if ((nSrc > 0) && (nSrc < Count))
            {
                hSrc = this[nSrc];
                RemoveAt(nSrc);
                List.Insert(nSrc-1, hSrc);
            }
        }
        /// <summary>
        /// Swaps the button with the next one. The last index or an out-of-range index does
        /// nothing.
        /// </summary>
        public void MoveDown(int nSrc)
        {
            HeaderButton hSrc = null;


            if ((nSrc >= 0) && (nSrc < Count-1))
            {
                hSrc = this[nSrc];
                RemoveAt(nSrc);
                List.Insert(nSrc + 1, hSrc);
            }
        }


        public void Add(HeaderButton button)
        {
            if (button != null)
            {
                List.Add(button);
            }
        }

        public void Add (Panel panel, string sText, bool bFarAligned, bool bDate)
        {
            HeaderButton hdr    = new HeaderButton(panel);

            hdr.Text            = sText;
            hdr.FarAligned      = bFarAligned;
            hdr.MemberID        = m_nNextID;
            hdr.DateTime        = bDate;
            
            m_nNextID++;
            List.Add(hdr);

        }

        public void Add(Panel panel, string sText, bool bFarAligned)
        {
            HeaderButton hdr = new HeaderButton(panel);

            hdr.Text = sText;
            hdr.FarAligned = bFarAligned;
            hdr.MemberID = m_nNextID;
            hdr.DateTime = false;

            m_nNextID++;
            List.Add(hdr);

        }
        /// <summary>
        /// Clamps the width to a minimum of 10. Returns the new width only if it changed, and 0
        /// otherwise, including for an invalid index. Example: width 15 with delta -8 becomes 10
        /// and returns 10. Width 10 with delta -5 stays 10 and returns 0.
        /// </summary>
        public int SetWidthDelta(int nIndex, int nDelta)
		{
			HeaderButton	hBtn        = null;
			int             nNewWidth   = 0;

			if ((nIndex >= 0)  && (nIndex < Count))
			{
				hBtn = (HeaderButton) List[nIndex];
				if (hBtn != null)
				{
					int nOldWidth = hBtn.Width;
					if (hBtn.Width + nDelta < 10)
						hBtn.Width = 10;
					else
						hBtn.Width = hBtn.Width + nDelta;

					if (hBtn.Width != nOldWidth)
						nNewWidth = hBtn.Width;
				}
			}

            return nNewWidth;
		}


        /// <summary>
        /// Read-only access that returns null, rather than throwing, for an index outside
        /// 0..Count-1.
        /// </summary>
        public HeaderButton this[int index]
		{
			get
			{
				HeaderButton hBtn = null;

				if ((index >= 0)  && (index < Count))
				{
					hBtn = (HeaderButton) List[index];
				}

				return hBtn;
			}
		}


	}
}
