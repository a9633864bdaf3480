/*
 * Maps Unicode code points to single-byte codes for a basic Arabic set through one switch,
 * returning 0 for anything unlisted; no listed input yields 0, so 0 marks a missing mapping.
 */
using System;

namespace ORG.veltarix.LocalCharConverter
{
	public class Uni2BasicArabicTable:java.lang.Object, UnicodeTable
	{
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Uni2BasicArabicTable()
		{
		}
		public virtual int convert(int c)
		{
			switch (c)
			{
				
				// Listed ASCII punctuation maps to itself; comma, semicolon, question mark,
				// percent and asterisk are reached only from Arabic forms below, and ASCII letters
				// and digits are absent.
				case 0x0020:  return 0x20;
				
				case 0x0021:  return 0x21;
				
				case 0x0022:  return 0x22;
				
				case 0x0023:  return 0x23;
				
				case 0x0024:  return 0x24;
				
				case 0x0026:  return 0x26;
				
				case 0x0027:  return 0x27;
				
				case 0x0028:  return 0x28;
				
				case 0x0029:  return 0x29;
				
				case 0x002B:  return 0x2B;
				
				case 0x002D:  return 0x2D;
				
				case 0x002E:  return 0x2E;
				
				case 0x002F:  return 0x2F;
				
				case 0x003A:  return 0x3A;
				
				case 0x003C:  return 0x3C;
				
				case 0x003D:  return 0x3D;
				
				case 0x003E:  return 0x3E;
				
				case 0x005B:  return 0x5B;
				
				case 0x005D:  return 0x5D;
				
				// Arabic comma, semicolon and question mark take ASCII 0x2C, 0x3B and 0x3F.
				case 0x060C:  return 0x2C;
				
				case 0x061B:  return 0x3B;
				
				case 0x061F:  return 0x3F;
				
				// Letters 0x0621 to 0x063A drop by 0x5E0 to 0x41 to 0x5A; for example 0x0628 -
				// 0x5E0 = 0x48.
				case 0x0621:  return 0x41;
				
				case 0x0622:  return 0x42;
				
				case 0x0623:  return 0x43;
				
				case 0x0624:  return 0x44;
				
				case 0x0625:  return 0x45;
				
				case 0x0626:  return 0x46;
				
				case 0x0627:  return 0x47;
				
				case 0x0628:  return 0x48;
				
				case 0x0629:  return 0x49;
				
				case 0x062A:  return 0x4A;
				
				case 0x062B:  return 0x4B;
				
				case 0x062C:  return 0x4C;
				
				case 0x062D:  return 0x4D;
				
				case 0x062E:  return 0x4E;
				
				case 0x062F:  return 0x4F;
				
				case 0x0630:  return 0x50;
				
				case 0x0631:  return 0x51;
				
				case 0x0632:  return 0x52;
				
				case 0x0633:  return 0x53;
				
				case 0x0634:  return 0x54;
				
				case 0x0635:  return 0x55;
				
				case 0x0636:  return 0x56;
				
				case 0x0637:  return 0x57;
				
				case 0x0638:  return 0x58;
				
				case 0x0639:  return 0x59;
				
				case 0x063A:  return 0x5A;
				
				// Tatweel through 0x0652 keep the same 0x5E0 offset, ending at 0x72.
				case 0x0640:  return 0x60;
				
				case 0x0641:  return 0x61;
				
				case 0x0642:  return 0x62;
				
				case 0x0643:  return 0x63;
				
				case 0x0644:  return 0x64;
				
				case 0x0645:  return 0x65;
				
				case 0x0646:  return 0x66;
				
				case 0x0647:  return 0x67;
				
				case 0x0648:  return 0x68;
				
				case 0x0649:  return 0x69;
				
				case 0x064A:  return 0x6A;
				
				case 0x064B:  return 0x6B;
				
				case 0x064C:  return 0x6C;
				
				case 0x064D:  return 0x6D;
				
				case 0x064E:  return 0x6E;
				
				case 0x064F:  return 0x6F;
				
				case 0x0650:  return 0x70;
				
				case 0x0651:  return 0x71;
				
				case 0x0652:  return 0x72;
				
				// Arabic-Indic digits take the ASCII digit codes, offset 0x630: 0x0665 gives 0x35.
				case 0x0660:  return 0x30;
				
				case 0x0661:  return 0x31;
				
				case 0x0662:  return 0x32;
				
				case 0x0663:  return 0x33;
				
				case 0x0664:  return 0x34;
				
				case 0x0665:  return 0x35;
				
				case 0x0666:  return 0x36;
				
				case 0x0667:  return 0x37;
				
				case 0x0668:  return 0x38;
				
				case 0x0669:  return 0x39;
				
				case 0x066A:  return 0x25;
				
				case 0x066C:  return 0x78;
				
				case 0x066D:  return 0x2A;
				
				case 0x0670:  return 0x74;
				
				case 0x0671:  return 0x73;
				
				// Zero-width non-joiner and joiner give 0x8E and 0x8D, the only results above
				// 0x7F.
				case 0x200C:  return 0x8E;
				
				case 0x200D:  return 0x8D;
				
				// Left and right double quotation marks give 0x7A and 0x79, reversing their code
				// order.
				case 0x201C:  return 0x7A;
				
				case 0x201D:  return 0x79;
			}
			return 0;
		}
	}
}
