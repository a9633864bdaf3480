// Stand-in for the java.io part of the IKVM.NET Java class library (IKVM.OpenJDK.Core.dll):
// exceptions, file readers/writers and PrintStream as the Java-compiled code of ORGveltarix uses them.
using System;
using System.IO;
using System.Runtime.Serialization;

namespace java.io
{
	[Serializable]
	public class IOException : java.lang.Exception
	{
		public IOException() { }
		public IOException(string message) : base(message) { }
		protected IOException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[Serializable]
	public class CharConversionException : IOException
	{
		public CharConversionException(string message) : base(message) { }
		public CharConversionException() { }
		protected CharConversionException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[Serializable]
	public class UnsupportedEncodingException : IOException
	{
		public UnsupportedEncodingException(string message) : base(message) { }
		protected UnsupportedEncodingException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[Serializable]
	public class FileNotFoundException : IOException
	{
		public FileNotFoundException(string message) : base(message) { }
		protected FileNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	public abstract class Reader : java.lang.Object
	{
		internal TextReader reader;
		public virtual int read() { return reader.Read(); }
	}

	public class FileReader : Reader
	{
		public FileReader(string fileName)
		{
			if (!File.Exists(fileName)) throw new FileNotFoundException(fileName + " (No such file or directory)");
			reader = new StreamReader(fileName, System.Text.Encoding.Default);
		}
	}

	public class BufferedReader : Reader
	{
		public BufferedReader(Reader r) { reader = r.reader; }
		public virtual string readLine() { return reader.ReadLine(); }
	}

	public abstract class Writer : java.lang.Object
	{
		internal TextWriter writer;
		public virtual void write(string s) { writer.Write(s); }
		public virtual void close() { writer.Dispose(); }
	}

	public class FileWriter : Writer
	{
		public FileWriter(string fileName) { writer = new StreamWriter(fileName, false, System.Text.Encoding.Default); }
	}

	public abstract class OutputStream : java.lang.Object
	{
		internal Stream stream;
	}

	public class FileOutputStream : OutputStream
	{
		public FileOutputStream(string name) { stream = new FileStream(name, FileMode.Create, FileAccess.Write); }
	}

	public class PrintStream : OutputStream
	{
		private readonly TextWriter writer;
		internal PrintStream(TextWriter writer) { this.writer = writer; }
		public PrintStream(OutputStream @out) { stream = @out.stream; writer = new StreamWriter(stream, System.Text.Encoding.Default) { AutoFlush = true }; }
		public virtual void print(string s) { writer.Write(s ?? "null"); }
		public virtual void println() { writer.Write(java.lang.System.getProperty("line.separator")); }
		public virtual void println(string s) { print(s); println(); }
	}
}
