// Stand-in for the two Java libraries IKVM had bundled with ORGveltarix: org.slf4j (logging facade,
// here a named logger) and Apache commons-lang ReflectionToStringBuilder.
using System;
using System.Reflection;
using System.Text;

namespace org.slf4j
{
	/// <summary>A named logger; the code only creates one per class and logs nothing through it.</summary>
	public interface Logger
	{
	}

	public static class LoggerFactory
	{
		private sealed class NamedLogger : java.lang.Object, Logger
		{
			private readonly string name;
			internal NamedLogger(string name) { this.name = name; }
			public override string toString() { return name; }
		}

		public static Logger getLogger(java.lang.Class clazz) { return new NamedLogger(clazz.getName()); }
	}
}

namespace org.apache.commons.lang.builder
{
	/// <summary>Output style; null means the default style "Name@hash[field=value,...]".</summary>
	public class ToStringStyle { }

	public static class ReflectionToStringBuilder
	{
		/// <summary>Lists the object's instance fields (optionally transients, never statics), base class fields first.</summary>
		public static string toString(object o, ToStringStyle style, bool outputTransients, bool outputStatics)
		{
			if (o == null) return "<null>";
			Type t = o.GetType();
			StringBuilder sb = new StringBuilder(t.Name).Append('@').Append(Convert.ToString(System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o), 16)).Append('[');
			bool first = true;
			for (Type c = t; c != null && c != typeof(java.lang.Object) && c != typeof(object); c = c.BaseType)
			{
				foreach (FieldInfo f in c.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly | (outputStatics ? BindingFlags.Static : 0)))
				{
					if (f.Name.IndexOf('<') >= 0 || (f.IsNotSerialized && !outputTransients)) continue;
					if (!first) sb.Append(',');
					sb.Append(f.Name).Append('=').Append(f.GetValue(o) ?? "<null>");
					first = false;
				}
			}
			return sb.Append(']').ToString();
		}
	}
}
