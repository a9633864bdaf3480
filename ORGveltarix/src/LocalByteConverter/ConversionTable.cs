/*
 * Holds a table with a name, an int array of values and a bool array of diacritic flags, all
 * public fields set by callers; toString reports only the name.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;


namespace ORG.veltarix.LocalByteConverter
{
	public class ConversionTable : java.lang.Object
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(new byte[]
		{
			159, 161, 104
		})]
		public ConversionTable()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[LineNumberTable(23)]
		public override string toString()
		{
			return new java.lang.StringBuilder().append("ConversionTable for ").append(this.name).append(" characters")
				.toString();
		}

		public bool[] isDiacritic;

		public string name;

		public int[] value;
	}
}
