/*
 * Fills the inherited lookup arrays for the "arabic" table: 128 int values, plus a parallel flag
 * array with nine positions marked as diacritics. Unlike the ansel table, the flags here are set
 * one index at a time rather than as a contiguous range.
 */
using System.Runtime.CompilerServices;

using IKVM.Attributes;
using IKVM.Runtime;


#pragma warning disable 1591

namespace ORG.veltarix.LocalByteConverter
{
	public class Arabic2UnicodeConversionTable : ConversionTable
	{
		[LineNumberTable(new byte[]
		{
			159, 157, 104, 255, 163, 239, 160, 130,
			139, 242, 94, 106, 106, 106, 106, 106,
			106, 106, 106, 106
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public Arabic2UnicodeConversionTable()
		{
			// Holds 128 entries. Several entries equal their own index; for example, positions 33
			// to 36 hold 33 to 36.
			this.value = new int[]
			{
				65533, 65533, 65533, 65533, 65533, 65533, 65533, 65533, 65533, 65533,
				65533, 65533, 65533, 8205, 8204, 65533, 65533, 65533, 65533, 65533,
				65533, 65533, 65533, 65533, 65533, 65533, 65533, 65533, 65533, 65533,
				65533, 65533, 32, 33, 34, 35, 36, 1642, 38, 39,
				40, 41, 1645, 43, 1548, 45, 46, 47, 1632, 1633,
				1634, 1635, 1636, 1637, 1638, 1639, 1640, 1641, 58, 1563,
				60, 61, 62, 1567, 65533, 1569, 1570, 1571, 1572, 1573,
				1574, 1575, 1576, 1577, 1578, 1579, 1580, 1581, 1582, 1583,
				1584, 1585, 1586, 1587, 1588, 1589, 1590, 1591, 1592, 1593,
				1594, 91, 65533, 93, 65533, 65533, 1600, 1601, 1602, 1603,
				1604, 1605, 1606, 1607, 1608, 1609, 1610, 1611, 1612, 1613,
				1614, 1615, 1616, 1617, 1618, 1649, 1648, 65533, 65533, 65533,
				1644, 8221, 8220, 65533, 65533, 65533, 65533, 65533
			};
			this.name = "arabic";
			// Sized from value so that both arrays share one index; any position not set below
			// stays false.
			this.isDiacritic = new bool[this.value.Length];
			// Flags indices 107 to 114 and 116; index 115, which sits between them, stays
			// unmarked.
			this.isDiacritic[107] = true;
			this.isDiacritic[108] = true;
			this.isDiacritic[109] = true;
			this.isDiacritic[110] = true;
			this.isDiacritic[111] = true;
			this.isDiacritic[112] = true;
			this.isDiacritic[113] = true;
			this.isDiacritic[114] = true;
			this.isDiacritic[116] = true;
		}
	}
}
