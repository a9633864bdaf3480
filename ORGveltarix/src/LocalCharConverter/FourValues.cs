/*
 * Bundles four strings into one object so they can be stored or passed as a unit; the constructor
 * assigns its arguments to the fields in the same order, without checks.
 */
using System;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using java.lang;


#pragma warning disable 109

namespace ORG.veltarix.LocalCharConverter
{
	[SourceFile("MarcCodeTableToUni.java")]
	[Modifiers(Modifiers.Synthetic | Modifiers.Static)]
	internal sealed class FourValues : java.lang.Object
	{
		internal string first;

		internal string second;

		internal string third;

		internal string fourth;

		[LineNumberTable(new byte[] { 160, 75, 104, 103, 103, 103, 104 }), MethodImpl(MethodImplOptions.NoInlining)]
		internal FourValues(string firstValue, string secondValue, string thirdValue, string fourthValue)
		{
			// Null arguments are stored as given.
			first = firstValue;
			second = secondValue;
			third = thirdValue;
			fourth = fourthValue;
		}
	}
}
