/*
 * Named constants for column data types, header button styles, sort direction and vernacular
 * order; undefined and NotSorted take -1.
 */
using System;

namespace ListLib
{
	public enum ColumnDataTypes 
	{
		undefined = -1,
		Text = 0,
		Numeric = 1,
		DateTime = 2,
	}

	public enum HeaderButtonStyles 
	{
		Normal3D = 0,
		Concave = 1,
		Convex = 2,
	}

	public enum ListSorts 
	{
		NotSorted = -1,
		Ascending = 0,
		Decending = 1,
	}

	public enum VernacularOrders 
	{
		Hide = 0,
		Top = 1,
		Bottom = 2,
	}
}
