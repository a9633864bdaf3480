// Stand-in for the java.lang part of the IKVM.NET Java class library (IKVM.OpenJDK.Core.dll):
// only the members the Java-compiled code of ORGveltarix calls, each doing what the Java API does.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text;

namespace java.lang
{
	public class Object
	{
		public virtual string toString() { return GetType().FullName + "@" + Integer.toHexString(hashCode()); }
		public virtual int hashCode() { return RuntimeHelpers.GetHashCode(this); }
		public virtual bool equals(object o) { return ReferenceEquals(this, o); }
		public override string ToString() { return toString(); }
	}

	public sealed class Class
	{
		private static readonly Dictionary<Type, Class> classes = new Dictionary<Type, Class>();
		internal readonly Type type;
		private Class(Type type) { this.type = type; }

		public static Class forType(Type type)
		{
			lock (classes)
			{
				Class c;
				if (!classes.TryGetValue(type, out c)) classes[type] = c = new Class(type);
				return c;
			}
		}

		public string getName() { return type.FullName; }
	}

	[Serializable]
	public class Throwable : global::System.Exception
	{
		public Throwable() { }
		public Throwable(string message) : base(message) { }
		protected Throwable(SerializationInfo info, StreamingContext context) : base(info, context) { }
		public virtual string getMessage() { return Message; }
		public virtual void printStackTrace() { instancehelper_printStackTrace(this); }
		public static void instancehelper_printStackTrace(global::System.Exception e) { Console.Error.WriteLine(e); }
	}

	[Serializable]
	public class Exception : Throwable
	{
		public Exception() { }
		public Exception(string message) : base(message) { }
		protected Exception(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[Serializable]
	public class RuntimeException : Exception
	{
		public RuntimeException(string message) : base(message) { }
		public RuntimeException() { }
		protected RuntimeException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[Serializable]
	public class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException(string message) : base(message) { }
		public IllegalArgumentException() { }
		protected IllegalArgumentException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[Serializable]
	public class Error : Throwable
	{
		public Error() { }
		public Error(string message) : base(message) { }
		protected Error(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[Serializable]
	public class NoClassDefFoundError : Error
	{
		public NoClassDefFoundError(string message) : base(message) { }
		protected NoClassDefFoundError(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>Base of Java enums: name, ordinal, and lookup by name per enum class.</summary>
	[Serializable]
	public abstract class Enum : Object
	{
		private static readonly Dictionary<Type, Dictionary<string, Enum>> constants = new Dictionary<Type, Dictionary<string, Enum>>();
		private readonly string _name;
		private readonly int _ordinal;

		protected Enum(string name, int ordinal)
		{
			_name = name;
			_ordinal = ordinal;
			lock (constants)
			{
				Dictionary<string, Enum> byName;
				if (!constants.TryGetValue(GetType(), out byName)) constants[GetType()] = byName = new Dictionary<string, Enum>();
				byName[name] = this;
			}
		}

		public string name() { return _name; }
		public override string toString() { return _name; }

		public static Enum valueOf(Class enumType, string name)
		{
			if (name == null) throw new NullPointerException("Name is null");
			RuntimeHelpers.RunClassConstructor(enumType.type.TypeHandle);
			Dictionary<string, Enum> byName;
			Enum e;
			lock (constants)
			{
				if (constants.TryGetValue(enumType.type, out byName) && byName.TryGetValue(name, out e)) return e;
			}
			throw new IllegalArgumentException("No enum constant " + enumType.getName() + "." + name);
		}
	}

	[Serializable]
	public class NullPointerException : RuntimeException
	{
		public NullPointerException(string message) : base(message) { }
		protected NullPointerException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	/// <summary>java.lang.String is System.String under IKVM; its Java methods are these static helpers.</summary>
	public static class String
	{
		public static char instancehelper_charAt(string s, int index) { return s[index]; }
		public static int instancehelper_length(string s) { return s.Length; }
		public static char[] instancehelper_toCharArray(string s) { return s.ToCharArray(); }
		public static string instancehelper_substring(string s, int begin, int end) { return s.Substring(begin, end - begin); }
		public static bool instancehelper_isEmpty(string s) { return s.Length == 0; }
		public static bool instancehelper_endsWith(string s, string suffix) { return s.EndsWith(suffix, StringComparison.Ordinal); }

		/// <summary>Java split: regex split with trailing empty strings removed.</summary>
		public static string[] instancehelper_split(string s, string regex)
		{
			string[] parts = global::System.Text.RegularExpressions.Regex.Split(s, regex);
			int n = parts.Length;
			while (n > 0 && parts[n - 1].Length == 0) n--;
			if (n == 0 && s.Length == 0) return new string[] { "" };
			if (n == parts.Length) return parts;
			string[] result = new string[n];
			Array.Copy(parts, result, n);
			return result;
		}

		public static byte[] instancehelper_getBytes(string s, string charsetName) { return Charset(charsetName).GetBytes(s); }
		public static string newhelper(char[] value) { return new string(value); }
		public static string newhelper(byte[] bytes) { return Encoding.UTF8.GetString(bytes); }
		public static string newhelper(byte[] bytes, string charsetName) { return Charset(charsetName).GetString(bytes); }
		public static string valueOf(object o) { return o == null ? "null" : o.ToString(); }

		internal static Encoding Charset(string name)
		{
			string n = name.Replace("-", "").Replace("_", "").ToUpperInvariant();
			if (n == "UTF8") return new UTF8Encoding(false);
			if (n == "UTF16" || n == "UTF16BE" || n == "UNICODEBIG") return new UnicodeEncoding(true, false);
			if (n == "UTF16LE" || n == "UNICODELITTLE") return new UnicodeEncoding(false, false);
			if (n == "ISO88591" || n == "ISOLATIN1" || n == "8859_1") return Encoding.GetEncoding(28591);
			if (n == "ASCII" || n == "USASCII") return Encoding.ASCII;
			try { return Encoding.GetEncoding(name); }
			catch (ArgumentException) { throw new java.io.UnsupportedEncodingException(name); }
		}
	}

	/// <summary>Shared body of java.lang.StringBuilder and java.lang.StringBuffer.</summary>
	public abstract class AbstractStringBuilder<T> : Object where T : AbstractStringBuilder<T>
	{
		protected readonly global::System.Text.StringBuilder sb;
		protected AbstractStringBuilder() { sb = new global::System.Text.StringBuilder(); }
		protected AbstractStringBuilder(int capacity) { sb = new global::System.Text.StringBuilder(capacity); }
		protected AbstractStringBuilder(string s) { sb = new global::System.Text.StringBuilder(s); }

		public T append(string s) { sb.Append(s ?? "null"); return (T)this; }
		public T append(char c) { sb.Append(c); return (T)this; }
		public T append(int i) { sb.Append(i.ToString(CultureInfo.InvariantCulture)); return (T)this; }
		public T append(object o) { sb.Append(String.valueOf(o)); return (T)this; }
		public T insert(int offset, string s) { sb.Insert(offset, s ?? "null"); return (T)this; }
		public char charAt(int index) { return sb[index]; }
		public T deleteCharAt(int index) { if (index < 0 || index >= sb.Length) throw new IndexOutOfRangeException(); sb.Remove(index, 1); return (T)this; }
		public int length() { return sb.Length; }
		public void setLength(int len) { sb.Length = len; }
		public override string toString() { return sb.ToString(); }
	}

	public sealed class StringBuilder : AbstractStringBuilder<StringBuilder>
	{
		public StringBuilder() { }
		public StringBuilder(string s) : base(s) { }
	}

	public sealed class StringBuffer : AbstractStringBuilder<StringBuffer>
	{
		public StringBuffer() { }
		public StringBuffer(string s) : base(s) { }
	}

	[Serializable]
	public sealed class Integer : Object
	{
		private readonly int value;
		public Integer(int value) { this.value = value; }
		public static Integer valueOf(int i) { return new Integer(i); }
		public int intValue() { return value; }
		public override bool equals(object o) { return o is Integer && ((Integer)o).value == value; }
		public override int hashCode() { return value; }
		public override bool Equals(object o) { return equals(o); }
		public override int GetHashCode() { return value; }
		public override string toString() { return toString(value); }


		public static int parseInt(string s, int radix)
		{
			if (s == null || s.Length == 0) throw new NumberFormatException("For input string: \"" + s + "\"");
			bool neg = s[0] == '-';
			int i = (neg || s[0] == '+') ? 1 : 0;
			if (i == s.Length) throw new NumberFormatException("For input string: \"" + s + "\"");
			long result = 0;
			for (; i < s.Length; i++)
			{
				int d = Character.digit(s[i], radix);
				result = result * radix + (d < 0 ? throw new NumberFormatException("For input string: \"" + s + "\"") : d);
				if (result > 0x80000000L) throw new NumberFormatException("For input string: \"" + s + "\"");
			}
			if (neg) result = -result;
			if (result > int.MaxValue) throw new NumberFormatException("For input string: \"" + s + "\"");
			return (int)result;
		}

		public static string toHexString(int i) { return Convert.ToString(i, 16); }
		public static string toString(int i) { return i.ToString(CultureInfo.InvariantCulture); }

		public static string toString(int i, int radix)
		{
			if (radix == 10) return toString(i);
			long v = Math.Abs((long)i);
			global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder();
			do { sb.Insert(0, "0123456789abcdefghijklmnopqrstuvwxyz"[(int)(v % radix)]); v /= radix; } while (v > 0);
			if (i < 0) sb.Insert(0, '-');
			return sb.ToString();
		}
	}

	[Serializable]
	public class NumberFormatException : IllegalArgumentException
	{
		public NumberFormatException(string message) : base(message) { }
		protected NumberFormatException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	public static class Character
	{
		public const byte NON_SPACING_MARK = 6;
		public const byte ENCLOSING_MARK = 7;
		public const byte COMBINING_SPACING_MARK = 8;
		public const byte SURROGATE = 19;

		// Java category number for each System.Globalization.UnicodeCategory value.
		private static readonly byte[] javaType = { 1, 2, 3, 4, 5, 6, 8, 7, 9, 10, 11, 12, 13, 14, 15, 16, 19, 18, 23, 20, 21, 22, 29, 30, 24, 25, 26, 27, 28, 0 };

		public static int getType(int codePoint)
		{
			if (codePoint >= 0xD800 && codePoint <= 0xDFFF) return SURROGATE;
			if (codePoint < 0 || codePoint > 0x10FFFF) return 0;
			return javaType[(int)CharUnicodeInfo.GetUnicodeCategory(char.ConvertFromUtf32(codePoint), 0)];
		}

		public static bool isHighSurrogate(char ch) { return char.IsHighSurrogate(ch); }
		public static bool isLowSurrogate(char ch) { return char.IsLowSurrogate(ch); }
		public static int toCodePoint(char high, char low) { return ((high - 0xD800) << 10) + (low - 0xDC00) + 0x10000; }
		public static bool isLowerCase(char ch) { return char.IsLower(ch); }
		public static char toUpperCase(char ch) { return char.ToUpperInvariant(ch); }
		public static int charCount(int codePoint) { return codePoint >= 0x10000 ? 2 : 1; }

		public static char[] toChars(int codePoint)
		{
			if (codePoint < 0x10000) return new char[] { (char)codePoint };
			int v = codePoint - 0x10000;
			return new char[] { (char)(0xD800 + (v >> 10)), (char)(0xDC00 + (v & 0x3FF)) };
		}

		public static int codePointAt(char[] a, int index)
		{
			char c = a[index];
			if (char.IsHighSurrogate(c) && index + 1 < a.Length && char.IsLowSurrogate(a[index + 1])) return toCodePoint(c, a[index + 1]);
			return c;
		}


		/// <summary>Java isWhitespace: space/line/paragraph separators except no-break spaces, and \t \n \u000B \f \r \u001C-\u001F.</summary>
		public static bool isWhitespace(char ch)
		{
			if (ch == '\u00A0' || ch == '\u2007' || ch == '\u202F') return false;
			UnicodeCategory uc = CharUnicodeInfo.GetUnicodeCategory(ch);
			return uc == UnicodeCategory.SpaceSeparator || uc == UnicodeCategory.LineSeparator || uc == UnicodeCategory.ParagraphSeparator
				|| (ch >= '\t' && ch <= '\r') || (ch >= '\u001C' && ch <= '\u001F');
		}


		public static int digit(char ch, int radix)
		{
			int d = ch >= '0' && ch <= '9' ? ch - '0' : ch >= 'a' && ch <= 'z' ? ch - 'a' + 10 : ch >= 'A' && ch <= 'Z' ? ch - 'A' + 10 : -1;
			return d < radix ? d : -1;
		}
	}

	public static class System
	{
		public static readonly java.io.PrintStream @out = new java.io.PrintStream(Console.Out);

		public static string getProperty(string key)
		{
			switch (key)
			{
				case "line.separator": return Environment.NewLine;
				default: return null;
			}
		}

		public static void arraycopy(object src, int srcPos, object dest, int destPos, int length)
		{
			Array.Copy((Array)src, srcPos, (Array)dest, destPos, length);
		}

		public static void exit(int status) { Environment.Exit(status); }
	}
}
