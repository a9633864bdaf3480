/*
 * Defines a serializable exception type that derives from java.io.CharConversionException, so any
 * handler catching that Java exception type also catches this one.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using ikvm.@internal;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;

namespace ORG.veltarix.LocalCharConverter
{
	[Serializable]
	public class UnknownCharacterException : CharConversionException
	{
		[LineNumberTable(new byte[] { 159, 163, 105 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UnknownCharacterException(string msg) : base(msg)
		{
			
		}

		[LineNumberTable(new byte[] { 159, 159, 104 })]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UnknownCharacterException()
		{
		}

		/// <summary>
		/// .NET deserialization calls this constructor to rebuild the exception from stored data,
		/// and HideFromJava keeps it out of the members visible to Java code.
		/// </summary>
		[HideFromJava]
		protected UnknownCharacterException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
