/*
 * Fills the inherited lookup arrays for the "ansel" table: 128 int values, plus a parallel flag
 * array whose last 32 positions are marked as diacritics.
 */
using System.Runtime.CompilerServices;

using IKVM.Attributes;
using IKVM.Runtime;


#pragma warning disable 1591

namespace ORG.veltarix.LocalByteConverter
{
	public class Ansel2UnicodeConversionTable : ConversionTable
	{
		[LineNumberTable(new byte[]
		{
			159, 157, 104, 255, 164, 37, 160, 131, 
			139, 114, 110, 47, 134
		}), MethodImpl(MethodImplOptions.NoInlining)]
		public Ansel2UnicodeConversionTable()
		{
			// Holds 128 entries. The diacritic loop below reads position k as byte value k + 128,
			// so byte 128 is index 0.
			this.value = new int[]
			{
				65533, 65533, 65533, 65533, 65533, 65533, 65533, 65533, 152, 156,
				65533, 65533, 65533, 8205, 8204, 65533, 65533, 65533, 65533, 65533,
				65533, 65533, 65533, 65533, 65533, 65533, 65533, 65533, 65533, 65533,
				65533, 65533, 32, 321, 216, 272, 222, 198, 338, 697,
				183, 9837, 174, 177, 416, 431, 700, 65533, 699, 322,
				248, 273, 254, 230, 339, 698, 305, 163, 240, 65533,
				417, 432, 8467, 65533, 176, 8467, 8471, 169, 9839, 191,
				161, 223, 8364, 65533, 65533, 65533, 65533, 65533, 65533, 65533,
				65533, 65533, 65533, 65533, 65533, 65533, 65533, 65533, 65533, 65533,
				65533, 65533, 65533, 65533, 65533, 65533, 777, 768, 769, 770,
				771, 772, 774, 775, 776, 780, 778, 65056, 65057, 789, 779, 784,
				807, 808, 803, 804, 805, 819, 818, 806, 796, 814, 65058, 65059,
				65533, 65533, 787, 65533
			};
			this.name = "ansel";
			// Sized from value so that both arrays share one index; all flags start false.
			this.isDiacritic = new bool[this.value.Length];
			// Bytes 224 to 255 map to indices 96 to 127 (for example, 224 - 128 = 96), ending on
			// the array's last slot.
			for (int i = 224; i <= 255; i++)
			{
				this.isDiacritic[i - 128] = true;
			}
		}
	}
}
