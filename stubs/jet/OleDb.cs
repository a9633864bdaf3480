// Stand-in for System.Data.OleDb with the Microsoft ACE/Jet provider (Access .accdb local save files), which does not
// exist on Mono/Linux. It hands the code's Jet SQL to SQLite through Mono.Data.Sqlite (Debian libmono-sqlite4.0-cil).
// Only the members DataLib and Connex's BatchReport call. These sources are compiled into each part that uses them,
// so that the compiler prefers these classes over the framework's System.Data.OleDb (warning CS0436).
// The Jet dialect it takes as the code writes it: [bracketed names], YESNO/memo/DateTime, True/False, '?' parameters,
// "ALTER TABLE t ALTER [c] type" (a no-op: SQLite columns take any type), "EXEC <saved query> args" (the saved queries
// are kept in the file's MSysQueries table), COUNT/MAX as Int32, dates read back in the format the code writes them,
// a duplicate key reported as SQLState 3022.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	internal static class JetSql
	{
		static readonly Regex s_Exec = new Regex(@"^\s*EXEC(?:UTE)?\s+\[?(\w+)\]?\s*(.*?)\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		static readonly Regex s_AlterColumn = new Regex(@"^\s*ALTER\s+TABLE\s+\S+\s+ALTER\s+(?:COLUMN\s+)?", RegexOptions.IgnoreCase);
		// Jet takes a bare column named Transaction in a select list (BatchReport's tblBatchTran query); SQLite reserves the word.
		static readonly Regex s_SelectList = new Regex(@"^(\s*SELECT\s)(.*?)(\sFROM\s)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		static readonly Regex s_Reserved = new Regex(@"(?<![\[\w])(Transaction)(?![\]\w])", RegexOptions.IgnoreCase);

		/// <summary>Jet SQL to SQLite SQL; null for a statement that has nothing to do in SQLite.</summary>
		internal static string Translate(SqliteConnection connection, SqliteTransaction transaction, string sql)
		{
			if (s_AlterColumn.IsMatch(sql))
				return null;
			Match m = s_Exec.Match(sql);
			if (m.Success)
				return ExpandSavedQuery(connection, transaction, m.Groups[1].Value, m.Groups[2].Value);
			return s_SelectList.Replace(sql, l => l.Groups[1].Value + s_Reserved.Replace(l.Groups[2].Value, "[$1]") + l.Groups[3].Value, 1);
		}

		// A saved query is stored with '?' for each of its parameters; the arguments are SQL literals, comma separated.
		static string ExpandSavedQuery(SqliteConnection connection, SqliteTransaction transaction, string name, string args)
		{
			string body;
			using (SqliteCommand c = connection.CreateCommand())
			{
				c.Transaction = transaction;
				c.CommandText = "SELECT [SQL] FROM MSysQueries WHERE [Name] = ?";
				c.Parameters.AddWithValue("@name", name);
				body = c.ExecuteScalar() as string;
			}
			if (body == null)
				throw new OleDbException("The Microsoft Access database engine cannot find the input table or query '" + name + "'.", "3078", null);
			List<string> values = SplitArguments(args);
			var sb = new System.Text.StringBuilder();
			int n = 0;
			bool inQuote = false;
			foreach (char ch in body)
			{
				if (ch == '\'')
					inQuote = !inQuote;
				if (ch == '?' && !inQuote)
				{
					if (n >= values.Count)
						throw new OleDbException("No value given for one or more required parameters.", "07002", null);
					sb.Append(values[n++]);
				}
				else
					sb.Append(ch);
			}
			return sb.ToString();
		}

		static List<string> SplitArguments(string args)
		{
			var list = new List<string>();
			var cur = new System.Text.StringBuilder();
			bool inQuote = false;
			foreach (char ch in args)
			{
				if (ch == '\'')
					inQuote = !inQuote;
				if (ch == ',' && !inQuote)
				{
					list.Add(cur.ToString().Trim());
					cur.Length = 0;
				}
				else
					cur.Append(ch);
			}
			if (cur.ToString().Trim() != "")
				list.Add(cur.ToString().Trim());
			return list;
		}

		internal static Exception Wrap(Exception e)
		{
			SqliteException se = e as SqliteException;
			if (se == null)
				return e;
			// Jet's "changes ... would create duplicate values in the index, primary key" is error 3022.
			string state = (se.ErrorCode == SQLiteErrorCode.Constraint && se.Message.IndexOf("UNIQUE", StringComparison.OrdinalIgnoreCase) >= 0) ? "3022" : ((int)se.ErrorCode).ToString();
			return new OleDbException(se.Message, state, se);
		}

		/// <summary>The Data Source of an OLE DB connection string (quoted or not, quotes doubled inside).</summary>
		internal static string DataSource(string connectionString)
		{
			Match m = Regex.Match(connectionString ?? "", @"Data Source\s*=\s*(?:'((?:[^']|'')*)'|""([^""]*)""|([^;]*))", RegexOptions.IgnoreCase);
			if (!m.Success)
				return null;
			if (m.Groups[1].Success)
				return m.Groups[1].Value.Replace("''", "'");
			if (m.Groups[2].Success)
				return m.Groups[2].Value;
			return m.Groups[3].Value.Trim();
		}
	}

	public sealed class OleDbConnection : DbConnection
	{
		SqliteConnection m_Sqlite;
		string m_sConnectionString = "";
		internal SqliteTransaction m_Transaction;

		public OleDbConnection() { }
		public OleDbConnection(string connectionString) { m_sConnectionString = connectionString; }

		public override string ConnectionString
		{
			get { return m_sConnectionString; }
			set { m_sConnectionString = value ?? ""; }
		}
		public override string Database { get { return ""; } }
		public override string DataSource { get { return JetSql.DataSource(m_sConnectionString); } }
		public override string ServerVersion { get { return m_Sqlite != null ? m_Sqlite.ServerVersion : ""; } }
		public override ConnectionState State { get { return m_Sqlite == null ? ConnectionState.Closed : m_Sqlite.State; } }
		internal SqliteConnection Sqlite { get { return m_Sqlite; } }

		public override void Open()
		{
			if (State == ConnectionState.Open)
				throw new InvalidOperationException("The connection is already open.");
			string path = JetSql.DataSource(m_sConnectionString);
			if (string.IsNullOrEmpty(path) || !System.IO.File.Exists(path))
				throw new OleDbException("Could not find file '" + path + "'.", "3024", null);
			var b = new SqliteConnectionStringBuilder();
			b.DataSource = path;
			b.Version = 3;
			b.FailIfMissing = true;
			// a file another connection holds exclusively is refused after a short wait, as Jet refuses it
			b.DefaultTimeout = 5;
			var c = new SqliteConnection(b.ConnectionString);
			try
			{
				c.Open();
				using (SqliteCommand k = c.CreateCommand())
				{
					k.CommandText = "PRAGMA foreign_keys = ON";
					k.ExecuteNonQuery();
					// "Mode=Share Exclusive": no other connection may open the file while this one has it.
					if (Regex.IsMatch(m_sConnectionString, @"Mode\s*=\s*Share Exclusive", RegexOptions.IgnoreCase))
					{
						k.CommandText = "PRAGMA locking_mode = EXCLUSIVE; BEGIN EXCLUSIVE; COMMIT;";
						k.ExecuteNonQuery();
					}
					else
					{
						k.CommandText = "SELECT count(*) FROM sqlite_master";
						k.ExecuteScalar();
					}
				}
			}
			catch (Exception e)
			{
				c.Dispose();
				throw JetSql.Wrap(e);
			}
			m_Sqlite = c;
		}

		public override void Close()
		{
			if (m_Sqlite != null)
			{
				m_Sqlite.Close();
				m_Sqlite.Dispose();
				m_Sqlite = null;
			}
			m_Transaction = null;
		}

		public new OleDbTransaction BeginTransaction()
		{
			return (OleDbTransaction)BeginDbTransaction(IsolationLevel.ReadCommitted);
		}

		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			if (m_Sqlite == null)
				throw new InvalidOperationException("The connection is not open.");
			m_Transaction = m_Sqlite.BeginTransaction();
			return new OleDbTransaction(this, m_Transaction);
		}

		public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }

		protected override DbCommand CreateDbCommand()
		{
			OleDbCommand c = new OleDbCommand();
			c.Connection = this;
			return c;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				Close();
			base.Dispose(disposing);
		}
	}

	public sealed class OleDbTransaction : DbTransaction
	{
		OleDbConnection m_Connection;
		SqliteTransaction m_Sqlite;

		internal OleDbTransaction(OleDbConnection connection, SqliteTransaction t)
		{
			m_Connection = connection;
			m_Sqlite = t;
		}
		protected override DbConnection DbConnection { get { return m_Connection; } }
		public override IsolationLevel IsolationLevel { get { return IsolationLevel.ReadCommitted; } }
		public override void Commit() { m_Sqlite.Commit(); Done(); }
		public override void Rollback() { m_Sqlite.Rollback(); Done(); }
		void Done()
		{
			if (m_Connection.m_Transaction == m_Sqlite)
				m_Connection.m_Transaction = null;
		}
	}

	public sealed class OleDbCommand : DbCommand
	{
		OleDbConnection m_Connection;
		OleDbTransaction m_Transaction;
		readonly OleDbParameterCollection m_Parameters = new OleDbParameterCollection();
		string m_sText = "";

		public OleDbCommand() { }
		public OleDbCommand(string cmdText) { m_sText = cmdText; }
		public OleDbCommand(string cmdText, OleDbConnection connection) { m_sText = cmdText; m_Connection = connection; }

		public override string CommandText { get { return m_sText; } set { m_sText = value ?? ""; } }
		public override int CommandTimeout { get; set; }
		public override CommandType CommandType { get; set; }
		public override bool DesignTimeVisible { get; set; }
		public override UpdateRowSource UpdatedRowSource { get; set; }
		public new OleDbConnection Connection { get { return m_Connection; } set { m_Connection = value; } }
		protected override DbConnection DbConnection { get { return m_Connection; } set { m_Connection = (OleDbConnection)value; } }
		public new OleDbParameterCollection Parameters { get { return m_Parameters; } }
		protected override DbParameterCollection DbParameterCollection { get { return m_Parameters; } }
		public new OleDbTransaction Transaction { get { return m_Transaction; } set { m_Transaction = value; } }
		protected override DbTransaction DbTransaction { get { return m_Transaction; } set { m_Transaction = (OleDbTransaction)value; } }

		public override void Cancel() { }
		public override void Prepare() { }
		protected override DbParameter CreateDbParameter() { return new OleDbParameter(); }

		// null when the statement has nothing to run in SQLite
		SqliteCommand Build()
		{
			if (m_Connection == null || m_Connection.Sqlite == null)
				throw new InvalidOperationException("ExecuteReader requires an open and available Connection.");
			string sql = JetSql.Translate(m_Connection.Sqlite, m_Connection.m_Transaction, m_sText);
			if (sql == null)
				return null;
			SqliteCommand c = m_Connection.Sqlite.CreateCommand();
			c.CommandText = sql;
			c.Transaction = m_Connection.m_Transaction;
			// OLE DB parameters are positional: '?' marks take the values in the order they were added.
			foreach (OleDbParameter p in m_Parameters)
				c.Parameters.Add(new SqliteParameter { Value = p.Value ?? DBNull.Value });
			return c;
		}

		public override int ExecuteNonQuery()
		{
			try
			{
				using (SqliteCommand c = Build())
					return c == null ? 0 : c.ExecuteNonQuery();
			}
			catch (Exception e) { throw JetSql.Wrap(e); }
		}

		public override object ExecuteScalar()
		{
			using (OleDbDataReader r = ExecuteReader())
			{
				if (r.FieldCount > 0 && r.Read())
					return r.GetValue(0);
				return null;
			}
		}

		public new OleDbDataReader ExecuteReader()
		{
			return ExecuteReader(CommandBehavior.Default);
		}

		public new OleDbDataReader ExecuteReader(CommandBehavior behavior)
		{
			try
			{
				SqliteCommand c = Build();
				if (c == null)
					return new OleDbDataReader(null, null);
				return new OleDbDataReader(c, c.ExecuteReader(behavior));
			}
			catch (Exception e) { throw JetSql.Wrap(e); }
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			return ExecuteReader(behavior);
		}
	}

	public sealed class OleDbDataReader : DbDataReader
	{
		SqliteCommand m_Command;
		SqliteDataReader m_Reader;

		internal OleDbDataReader(SqliteCommand command, SqliteDataReader reader)
		{
			m_Command = command;
			m_Reader = reader;
		}

		public override int Depth { get { return 0; } }
		public override int FieldCount { get { return m_Reader == null ? 0 : m_Reader.FieldCount; } }
		public override bool HasRows { get { return m_Reader != null && m_Reader.HasRows; } }
		public override bool IsClosed { get { return m_Reader == null || m_Reader.IsClosed; } }
		public override int RecordsAffected { get { return m_Reader == null ? 0 : m_Reader.RecordsAffected; } }
		public override object this[int ordinal] { get { return GetValue(ordinal); } }
		public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }

		public override bool Read()
		{
			try { return m_Reader != null && m_Reader.Read(); }
			catch (Exception e) { throw JetSql.Wrap(e); }
		}
		public override bool NextResult() { return m_Reader != null && m_Reader.NextResult(); }
		public override void Close()
		{
			if (m_Reader != null)
				m_Reader.Close();
			if (m_Command != null)
				m_Command.Dispose();
			m_Command = null;
		}

		public override string GetName(int ordinal) { return m_Reader.GetName(ordinal); }
		public override int GetOrdinal(string name) { return m_Reader.GetOrdinal(name); }
		public override string GetDataTypeName(int ordinal) { return m_Reader.GetDataTypeName(ordinal); }
		public override Type GetFieldType(int ordinal)
		{
			Type t = m_Reader.GetFieldType(ordinal);
			return t == typeof(long) ? typeof(int) : t;
		}
		public override bool IsDBNull(int ordinal) { return m_Reader.IsDBNull(ordinal); }

		/// <summary>
		/// Values as Jet gives them: whole numbers as Int32 (Access has no 64-bit integer), YESNO as Boolean
		/// (also when stored as the text True/False), DateTime columns parsed from the text the code wrote.
		/// </summary>
		public override object GetValue(int ordinal)
		{
			if (m_Reader.IsDBNull(ordinal))
				return DBNull.Value;
			Type declared = m_Reader.GetFieldType(ordinal);
			if (declared == typeof(DateTime))
				return ParseDate(m_Reader.GetString(ordinal));
			if (declared == typeof(bool))
			{
				string s = StoredText(ordinal);
				if (s != null)
				{
					bool b;
					if (bool.TryParse(s, out b))
						return b;
					return s.Trim() != "0" && s.Trim() != "";
				}
			}
			object o = m_Reader.GetValue(ordinal);
			if (o is long && (long)o >= int.MinValue && (long)o <= int.MaxValue)
				return (int)(long)o;
			return o;
		}

		// the stored text of a value kept as text, null when SQLite keeps it as a number
		string StoredText(int ordinal)
		{
			try { return m_Reader.GetString(ordinal); }
			catch (InvalidCastException) { return null; }
		}

		static DateTime ParseDate(string s)
		{
			DateTime d;
			if (DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d))
				return d;
			if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
				return d;
			return DateTime.Parse(s, CultureInfo.GetCultureInfo("en-US"));
		}

		public override int GetValues(object[] values)
		{
			int n = Math.Min(values.Length, FieldCount);
			for (int i = 0; i < n; i++)
				values[i] = GetValue(i);
			return n;
		}

		public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(GetValue(ordinal)); }
		public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal)); }
		public override char GetChar(int ordinal) { return Convert.ToChar(GetValue(ordinal)); }
		public override DateTime GetDateTime(int ordinal)
		{
			object o = GetValue(ordinal);
			return o is string ? ParseDate((string)o) : (DateTime)o;
		}
		public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal)); }
		public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal)); }
		public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal)); }
		public override Guid GetGuid(int ordinal) { return m_Reader.GetGuid(ordinal); }
		public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal)); }
		public override int GetInt32(int ordinal)
		{
			object o = GetValue(ordinal);
			if (o is string)
				throw new InvalidCastException("Specified cast is not valid.");
			return Convert.ToInt32(o);
		}
		public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal)); }
		public override string GetString(int ordinal)
		{
			object o = GetValue(ordinal);
			if (!(o is string))
				throw new InvalidCastException("Specified cast is not valid.");
			return (string)o;
		}
		public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return m_Reader.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
		public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return m_Reader.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
		public override DataTable GetSchemaTable() { return m_Reader.GetSchemaTable(); }
		public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
	}

	public sealed class OleDbParameter : DbParameter
	{
		public OleDbParameter() { }
		public OleDbParameter(string name, object value) { ParameterName = name; Value = value; }
		public override DbType DbType { get; set; }
		public override ParameterDirection Direction { get; set; }
		public override bool IsNullable { get; set; }
		public override string ParameterName { get; set; }
		public override int Size { get; set; }
		public override string SourceColumn { get; set; }
		public override bool SourceColumnNullMapping { get; set; }
		public override object Value { get; set; }
		public override void ResetDbType() { DbType = DbType.Object; }
	}

	public sealed class OleDbParameterCollection : DbParameterCollection
	{
		readonly List<OleDbParameter> m_List = new List<OleDbParameter>();

		public OleDbParameter AddWithValue(string parameterName, object value)
		{
			OleDbParameter p = new OleDbParameter(parameterName, value);
			m_List.Add(p);
			return p;
		}
		public override int Count { get { return m_List.Count; } }
		public override object SyncRoot { get { return ((ICollection)m_List).SyncRoot; } }
		public override int Add(object value) { m_List.Add((OleDbParameter)value); return m_List.Count - 1; }
		public override void AddRange(Array values) { foreach (object o in values) Add(o); }
		public override void Clear() { m_List.Clear(); }
		public override bool Contains(object value) { return m_List.Contains((OleDbParameter)value); }
		public override bool Contains(string value) { return IndexOf(value) >= 0; }
		public override void CopyTo(Array array, int index) { ((ICollection)m_List).CopyTo(array, index); }
		public override IEnumerator GetEnumerator() { return m_List.GetEnumerator(); }
		public override int IndexOf(object value) { return m_List.IndexOf((OleDbParameter)value); }
		public override int IndexOf(string parameterName) { return m_List.FindIndex(p => p.ParameterName == parameterName); }
		public override void Insert(int index, object value) { m_List.Insert(index, (OleDbParameter)value); }
		public override void Remove(object value) { m_List.Remove((OleDbParameter)value); }
		public override void RemoveAt(int index) { m_List.RemoveAt(index); }
		public override void RemoveAt(string parameterName) { m_List.RemoveAt(IndexOf(parameterName)); }
		protected override DbParameter GetParameter(int index) { return m_List[index]; }
		protected override DbParameter GetParameter(string parameterName) { return m_List[IndexOf(parameterName)]; }
		protected override void SetParameter(int index, DbParameter value) { m_List[index] = (OleDbParameter)value; }
		protected override void SetParameter(string parameterName, DbParameter value) { m_List[IndexOf(parameterName)] = (OleDbParameter)value; }
	}

	public sealed class OleDbDataAdapter : DbDataAdapter
	{
		public OleDbDataAdapter() { }
		public OleDbDataAdapter(OleDbCommand selectCommand) { SelectCommand = selectCommand; }
		public new OleDbCommand SelectCommand
		{
			get { return (OleDbCommand)base.SelectCommand; }
			set { base.SelectCommand = value; }
		}
	}

	public sealed class OleDbError
	{
		internal OleDbError(string message, string sqlState) { Message = message; SQLState = sqlState; }
		public string Message { get; private set; }
		public string SQLState { get; private set; }
		public int NativeError { get { return 0; } }
		public string Source { get { return "Microsoft Access Database Engine"; } }
	}

	public sealed class OleDbErrorCollection : IEnumerable
	{
		readonly List<OleDbError> m_List = new List<OleDbError>();
		internal OleDbErrorCollection(OleDbError e) { m_List.Add(e); }
		public int Count { get { return m_List.Count; } }
		public OleDbError this[int index] { get { return m_List[index]; } }
		public IEnumerator GetEnumerator() { return m_List.GetEnumerator(); }
	}

	[Serializable]
	public sealed class OleDbException : DbException
	{
		readonly OleDbErrorCollection m_Errors;
		internal OleDbException(string message, string sqlState, Exception inner) : base(message, inner)
		{
			m_Errors = new OleDbErrorCollection(new OleDbError(message, sqlState));
		}
		public OleDbErrorCollection Errors { get { return m_Errors; } }
	}
}
