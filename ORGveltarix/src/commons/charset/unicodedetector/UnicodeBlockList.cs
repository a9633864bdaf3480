/*
 * Builds a static array of every VeltarixUnicodeBlock once, at class initialization, ordered by
 * compareBlock. findBlockFor then narrows a search window over it using each block's compareChar.
 * The search only works if the two comparisons agree: a block sorted earlier must also compare
 * below the code points of later blocks. The nested comparator adapts compareBlock to Java's
 * Comparator so Arrays.sort can use it.
 */
namespace org.veltarix.commons.charset.unicodedetector
{
	/// <summary>
	/// Holds every VeltarixUnicodeBlock sorted by the block comparator so a code point can be found
	/// by binary search.
	/// </summary>
	public class UnicodeBlockList : global::java.lang.Object
	{
		/// <summary>
		/// Set once by the static initializer and never reassigned. findBlockFor depends on its
		/// sorted order.
		/// </summary>
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Private | global::IKVM.Attributes.Modifiers.Static | global::IKVM.Attributes.Modifiers.Final)]
		private static global::org.veltarix.commons.charset.unicodedetector.VeltarixUnicodeBlock[] blockList;
		
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 161, 102, 107 })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static global::org.veltarix.commons.charset.unicodedetector.VeltarixUnicodeBlock[] createSortedList()
		{
			global::org.veltarix.commons.charset.unicodedetector.VeltarixUnicodeBlock[] blocks = global::org.veltarix.commons.charset.unicodedetector.VeltarixUnicodeBlock.values();
			// Java's object Arrays.sort is stable, so blocks that compareBlock reports as equal
			// keep the order in which values() returned them.
			global::java.util.Arrays.sort((object[])blocks, (global::java.util.Comparator)(new global::org.veltarix.commons.charset.unicodedetector.UnicodeBlockList.UnicodeBlockComparator()));
			return blocks;
		}
		
		/// <summary>
		/// Runs before any access to blockList, so findBlockFor always sees the sorted array.
		/// </summary>
		[global::IKVM.Attributes.LineNumberTableAttribute((ushort)12)]
		static UnicodeBlockList()
		{
			// class initializer
			global::org.veltarix.commons.charset.unicodedetector.UnicodeBlockList.blockList = global::org.veltarix.commons.charset.unicodedetector.UnicodeBlockList.createSortedList();
		}
		
		[global::IKVM.Attributes.LineNumberTableAttribute((ushort)9)]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public UnicodeBlockList()
		{
		}
		
		[global::IKVM.Attributes.LineNumberTableAttribute(new byte[] { 159, 172, 98, 135, 98, 102, 110, 100, 98, 102, 98, 98, 232, 56, 230, 76 })]
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal virtual global::org.veltarix.commons.charset.unicodedetector.VeltarixUnicodeBlock findBlockFor(int codepoint)
		{
			// start and stop bound the search window. A negative compareChar moves start up to the
			// probe, and a positive one moves stop down to it.
			int start = 0;
			int stop = global::org.veltarix.commons.charset.unicodedetector.UnicodeBlockList.blockList.Length;
			// The loop ends once stop - start reaches 1, and then UNKNOWN is returned without any
			// further comparison. For example, with 8 blocks and a code point past all of them,
			// the probes are 4, 6 and 7, then start is 7 and stop is 8.
			while (stop - start > 1)
			{
				// The probe is the window's midpoint, rounded down: start 0 and stop 8 give 4.
				int ix = (stop + start) / 2;
				int cmp = global::org.veltarix.commons.charset.unicodedetector.UnicodeBlockList.blockList[ix].compareChar(codepoint);
				if (cmp < 0)
				{
					start = ix;
				}
				else
				{
					if (cmp > 0)
					{
						stop = ix;
					}
					else
					{
						// A compareChar of zero means this block holds the code point.
						return global::org.veltarix.commons.charset.unicodedetector.UnicodeBlockList.blockList[ix];
					}
				}
			}
			// nothing found, return UNASSIGNED
			return global::org.veltarix.commons.charset.unicodedetector.VeltarixUnicodeBlock.UNKNOWN;
		}
		
		/// <summary>
		/// Wraps compareBlock so the block array can be sorted with java.util.Arrays.
		/// </summary>
		[global::IKVM.Attributes.InnerClassAttribute(null, global::IKVM.Attributes.Modifiers.Static)]
		[global::IKVM.Attributes.ImplementsAttribute(new string[] { "java.util.Comparator" })]
		[global::IKVM.Attributes.SourceFileAttribute("UnicodeBlockList.java")]
		[global::IKVM.Attributes.SignatureAttribute("Ljava/lang/Object;Ljava/util/Comparator<Lorg/veltarix/commons/charset/unicodedetector/VeltarixUnicodeBlock;>;")]
		[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Super)]
		internal sealed class UnicodeBlockComparator : global::java.lang.Object, global::java.util.Comparator
		{
			[global::IKVM.Attributes.LineNumberTableAttribute((ushort)51)]
			[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			internal UnicodeBlockComparator()
			{
			}
			
			[global::IKVM.Attributes.LineNumberTableAttribute((ushort)55)]
			[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public int compare(global::org.veltarix.commons.charset.unicodedetector.VeltarixUnicodeBlock lhUnicodeBlock, global::org.veltarix.commons.charset.unicodedetector.VeltarixUnicodeBlock rhUnicodeBlock)
			{
				// The sign comes straight from compareBlock, so the sort is ascending in that
				// order.
				return lhUnicodeBlock.compareBlock(rhUnicodeBlock);
			}
			
			[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Bridge | global::IKVM.Attributes.Modifiers.Public | global::IKVM.Attributes.Modifiers.Synthetic)]
			[global::IKVM.Attributes.LineNumberTableAttribute((ushort)1)]
			public int compare(object a, object b)
			{
				// This is the untyped entry point that Arrays.sort calls. Passing anything other
				// than a VeltarixUnicodeBlock raises ClassCastException here.
				return this.compare((global::org.veltarix.commons.charset.unicodedetector.VeltarixUnicodeBlock)a, (global::org.veltarix.commons.charset.unicodedetector.VeltarixUnicodeBlock)b);
			}
			
			[global::IKVM.Attributes.HideFromJavaAttribute]
			bool global::java.util.Comparator.equals(object a0)
			{
				// Delegates the interface's equals to the inherited object equality.
				return this.equals(a0);
			}
		}
	}
	
}
