// Stand-in for the java.util part of the IKVM.NET Java class library (IKVM.OpenJDK.Core.dll):
// the raw (non-generic) collection interfaces and classes the Java-compiled code of ORGveltarix calls.
using System;
using System.Collections.Generic;

namespace java.util
{
	public interface Iterator
	{
		bool hasNext();
		object next();
	}

	public interface Collection
	{
		int size();
		bool contains(object o);
		bool add(object o);
		Iterator iterator();
		object[] toArray();
		object[] toArray(object[] a);
	}

	public interface List : Collection
	{
		object get(int index);
	}

	public interface Set : Collection { }

	public interface Map
	{
		object get(object key);
		object put(object key, object value);
		Set keySet();
	}

	public interface Comparator
	{
		int compare(object a, object b);
		bool equals(object o);
	}

	/// <summary>Iterator over a list, in its order.</summary>
	internal sealed class ListIterator : Iterator
	{
		private readonly IList<object> list;
		private int cursor;
		internal ListIterator(IList<object> list) { this.list = list; }
		public bool hasNext() { return cursor < list.Count; }

		public object next()
		{
			if (cursor >= list.Count) throw new NoSuchElementException();
			return list[cursor++];
		}
	}

	[Serializable]
	public class NoSuchElementException : java.lang.RuntimeException { }

	public class ArrayList : java.lang.Object, List
	{
		private readonly List<object> items;
		public ArrayList() { items = new List<object>(); }
		public ArrayList(int capacity) { items = new List<object>(capacity); }
		public ArrayList(Collection c) { items = new List<object>(c.toArray()); }
		public int size() { return items.Count; }
		public bool contains(object o) { return items.Contains(o); }
		public bool add(object o) { items.Add(o); return true; }
		public object get(int index) { return items[index]; }
		public object remove(int index) { object o = items[index]; items.RemoveAt(index); return o; }
		public Iterator iterator() { return new ListIterator(items); }
		public object[] toArray() { return items.ToArray(); }
		public object[] toArray(object[] a) { return Arrays.fill(items, a); }
	}

	/// <summary>Set keeping insertion order (LinkedHashSet); HashSet shares it since Java leaves its order unspecified.</summary>
	public class LinkedHashSet : java.lang.Object, Set
	{
		private readonly HashSet<object> set = new HashSet<object>();
		private readonly List<object> order = new List<object>();
		public int size() { return order.Count; }
		public bool contains(object o) { return set.Contains(o); }
		public bool add(object o) { if (!set.Add(o)) return false; order.Add(o); return true; }
		public Iterator iterator() { return new ListIterator(order); }
		public object[] toArray() { return order.ToArray(); }
		public object[] toArray(object[] a) { return Arrays.fill(order, a); }
	}

	public class HashSet : LinkedHashSet { }

	public class HashMap : java.lang.Object, Map
	{
		private readonly Dictionary<object, object> map = new Dictionary<object, object>();
		private readonly List<object> keys = new List<object>();
		public object get(object key) { object v; return map.TryGetValue(key, out v) ? v : null; }

		public object put(object key, object value)
		{
			object old;
			if (!map.TryGetValue(key, out old)) keys.Add(key);
			map[key] = value;
			return old;
		}

		public Set keySet()
		{
			LinkedHashSet s = new LinkedHashSet();
			foreach (object k in keys) s.add(k);
			return s;
		}
	}

	public static class Arrays
	{
		/// <summary>Collection.toArray(T[]): a when it is big enough (null after the last element), else a new array of its element type.</summary>
		internal static object[] fill(List<object> items, object[] a)
		{
			object[] result = a.Length >= items.Count ? a : (object[])Array.CreateInstance(a.GetType().GetElementType(), items.Count);
			items.CopyTo(result);
			if (result.Length > items.Count) result[items.Count] = null;
			return result;
		}

		/// <summary>Natural order: strings by UTF-16 code unit, other elements through IComparable.</summary>
		public static void sort(object[] a)
		{
			sort(a, null);
		}

		/// <summary>Stable sort, as Java's object sort is.</summary>
		public static void sort(object[] a, Comparator c)
		{
			List<KeyValuePair<int, object>> l = new List<KeyValuePair<int, object>>();
			for (int i = 0; i < a.Length; i++) l.Add(new KeyValuePair<int, object>(i, a[i]));
			l.Sort((x, y) => { int r = c != null ? c.compare(x.Value, y.Value) : x.Value is string ? string.CompareOrdinal((string)x.Value, (string)y.Value) : ((IComparable)x.Value).CompareTo(y.Value); return r != 0 ? r : x.Key.CompareTo(y.Key); });
			for (int i = 0; i < a.Length; i++) a[i] = l[i].Value;
		}

		public static List asList(object[] a)
		{
			ArrayList l = new ArrayList(a.Length);
			foreach (object o in a) l.add(o);
			return l;
		}
	}
}
