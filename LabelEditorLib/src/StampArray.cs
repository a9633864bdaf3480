/*
 * Stores InputStamp objects in a CollectionBase list, and Item clamps an out-of-range index to the
 * first or last entry.
 */
using System.Collections;

namespace LabelEditorLib
{
	internal class StampArray : CollectionBase
	{
		public void Add (InputStamp stamp)
		{
			List.Add (stamp);
		}

		//====================

		public InputStamp Item (int nI)
		{
			if (nI < 0)
				nI = 0;
			else if (nI > (this.List.Count - 1))
				nI = this.List.Count - 1;
			
			return (InputStamp) List[nI];
		}				
	}
}
