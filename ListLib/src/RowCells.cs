/*
 * Keeps RowCell objects in index order, with range-checked removal and insertion.
 */
using System.Collections;
using UtilityLib;

namespace ListLib {
	/// <summary>
	/// Summary description for RowCells.
	/// </summary>
	public class RowCells : System.Collections.CollectionBase
	{
		//constructor
		public RowCells ()
		{
		}
		
		public void AddCell(RowCell cell)
		{
			this.List.Add( cell );
		}

		/// <summary>
		/// An index outside 0 to Count-1 returns null and removes nothing.
		/// </summary>
		public RowCell Extract(int nIdx)
		{
			RowCell cell = null;
			if (nIdx >= 0 && nIdx < Count)
			{
				cell = this[nIdx];
				this.RemoveAt(nIdx);
			}

			return cell;
		}

		public void InsertCell(int nIdx, RowCell cell)
		{
			// An index equal to Count is refused, so an empty collection accepts no insert;
			// AddCell appends instead.
			if (nIdx >= 0 && nIdx < Count)
			{
				List.Insert(nIdx, cell);
			}
		}

		public RowCell this[int index]
		{
			get
			{
				return (RowCell) List[index];
			}
		}
	}
}
