// Stand-in for the DAO DBEngine of Microsoft Access (Microsoft.Office.Interop.Access.Dao, a COM class that does not
// exist on Mono/Linux): only CompactDatabase, which the local save files call. It compacts a SQLite local file (see
// OleDb.cs of this folder) into a new file with VACUUM INTO, as the engine writes the compacted copy to a new file.
using System;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Microsoft.Office.Interop.Access.Dao
{
	public class DBEngine
	{
		public void CompactDatabase(string SrcName, string DstName, object DstLocale, object Options, object SrcLocale)
		{
			if (System.IO.File.Exists(DstName))
				throw new System.Data.OleDb.OleDbException("Database '" + DstName + "' already exists.", "3204", null);
			var b = new SqliteConnectionStringBuilder();
			b.DataSource = SrcName;
			b.Version = 3;
			b.FailIfMissing = true;
			using (SqliteConnection c = new SqliteConnection(b.ConnectionString))
			{
				c.Open();
				using (SqliteCommand k = c.CreateCommand())
				{
					k.CommandText = "VACUUM INTO ?";
					k.Parameters.AddWithValue("@dst", DstName);
					k.ExecuteNonQuery();
				}
			}
		}
	}
}
