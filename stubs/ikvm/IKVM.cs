// Stand-in for the IKVM.NET runtime (IKVM.Runtime.dll): the metadata attributes the IKVM compiler put on
// Java-compiled code, the ByteCodeHelper calls, class literals and the string extension methods.
using System;

namespace IKVM.Attributes
{
	[Flags]
	public enum Modifiers : ushort
	{
		Public = 0x0001, Private = 0x0002, Protected = 0x0004, Static = 0x0008, Final = 0x0010, Super = 0x0020,
		Synchronized = 0x0020, Volatile = 0x0040, Bridge = 0x0040, Transient = 0x0080, VarArgs = 0x0080,
		Native = 0x0100, Interface = 0x0200, Abstract = 0x0400, Strictfp = 0x0800, Synthetic = 0x1000,
		Annotation = 0x2000, Enum = 0x4000
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public sealed class ModifiersAttribute : Attribute
	{
		public ModifiersAttribute(Modifiers modifiers) { Modifiers = modifiers; }
		public ModifiersAttribute(Modifiers modifiers, bool isInternal) { Modifiers = modifiers; }
		public Modifiers Modifiers { get; }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class HideFromJavaAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.All)]
	public sealed class LineNumberTableAttribute : Attribute
	{
		public LineNumberTableAttribute(ushort lineNumber) { }
		public LineNumberTableAttribute(byte[] table) { }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class SignatureAttribute : Attribute
	{
		public SignatureAttribute(string signature) { Signature = signature; }
		public string Signature { get; }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class ThrowsAttribute : Attribute
	{
		public ThrowsAttribute(params string[] classes) { Classes = classes; }
		public string[] Classes { get; }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class ImplementsAttribute : Attribute
	{
		public ImplementsAttribute(string[] interfaces) { Interfaces = interfaces; }
		public string[] Interfaces { get; }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class InnerClassAttribute : Attribute
	{
		public InnerClassAttribute(string innerClassName, Modifiers modifiers) { }
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class SourceFileAttribute : Attribute
	{
		public SourceFileAttribute(string file) { }
	}
}

namespace IKVM.Runtime
{
	public static class ByteCodeHelper
	{
		public enum MapFlags { None = 0, Unused = 1, NoRemapping = 2 }

		/// <summary>Maps a caught .NET exception to the Java type T the catch clause asks for; null when it is not a T.</summary>
		public static T MapException<T>(Exception x, MapFlags mode) where T : Exception
		{
			return x as T;
		}

		public static void arraycopy_fast(Array src, int srcPos, Array dest, int destPos, int length)
		{
			Array.Copy(src, srcPos, dest, destPos, length);
		}

		public static void arraycopy_primitive_1(Array src, int srcPos, Array dest, int destPos, int length)
		{
			Array.Copy(src, srcPos, dest, destPos, length);
		}
	}
}

namespace ikvm.@internal
{
	/// <summary>T.class: one java.lang.Class object per type.</summary>
	public static class ClassLiteral<T>
	{
		public static readonly java.lang.Class Value = java.lang.Class.forType(typeof(T));
	}
}

namespace ikvm.extensions
{
	public static class ExtensionMethods
	{
		public static int length(this string s) { return s.Length; }

		/// <summary>Java String.trim: strips every char &lt;= ' ' from both ends.</summary>
		public static string trim(this string s)
		{
			int b = 0, e = s.Length;
			while (b < e && s[b] <= ' ') b++;
			while (e > b && s[e - 1] <= ' ') e--;
			return (b == 0 && e == s.Length) ? s : s.Substring(b, e - b);
		}
	}
}
