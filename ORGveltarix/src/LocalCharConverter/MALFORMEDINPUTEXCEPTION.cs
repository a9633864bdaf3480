/*
 * Declares an exception for input that cannot be converted; deriving from CharConversionException
 * lets handlers for that type catch it too, and it offers message, no-message and serialization
 * constructors.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using IKVM.Runtime;
using java.io;


#pragma warning disable 109

namespace ORG.veltarix.LocalCharConverter
{
	[Serializable]
	public class MalformedInputException : CharConversionException
	{
		[LineNumberTable(new byte[] { 159, 165, 105 }), MethodImpl(MethodImplOptions.NoInlining)]
		public MalformedInputException(string msg)
			: base(msg)
		{
		}

		[LineNumberTable(new byte[] { 159, 161, 104 }), MethodImpl(MethodImplOptions.NoInlining)]
		public MalformedInputException()
		{
		}

		/// <summary>
		/// Rebuilds the exception from serialized data by passing both arguments straight to the
		/// base class.
		/// </summary>
		[HideFromJava]
		protected MalformedInputException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
