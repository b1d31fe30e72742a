// Stand-in for System.Data.OleDb with the Jet 4.0 provider, over SQLite (Mono.Data.Sqlite).
// Mono's System.Data.OleDb throws "OleDb is not implemented", so the OleDb classes DALSAVAN and
// PrilaTro call hand their work on to Mono.Data.Sqlite. It speaks Jet where the code does: Data Source
// with backslashes, the Jet password ignored, SELECT @@IDENTITY, #m-d-yyyy# date literals, Jet DDL
// types (AUTOINCREMENT/COUNTER, String, Integer (n)); integers come back as Int32, as Jet has no
// 64-bit integers; a missing database file is an error, as with Jet.
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public enum OleDbType { Integer = 3, Double = 5, Date = 7 }

	public sealed class OleDbSchemaGuid
	{
		public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
	}

	public sealed class OleDbConnection : IDisposable
	{
		internal SqliteConnection inner;
		private string file;

		public OleDbConnection() : this(string.Empty) { }
		public OleDbConnection(string connectionString)
		{
			file = Regex.Match(connectionString, @"Data Source=([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value.Replace('\\', '/');
			inner = new SqliteConnection("Data Source=" + file);
		}
		public ConnectionState State { get { return inner.State; } }
		public void Open()
		{
			// In this stub a missing file gives FileNotFoundException, whereas System.Data.OleDb
			// reports it as an OleDbException.
			if (!File.Exists(file))
				throw new FileNotFoundException("Could not find file '" + file + "'.", file);
			inner.Open();
		}
		public void Close() { inner.Close(); }
		public void Dispose() { inner.Dispose(); }
		/// <summary>Only the table list (column TABLE_NAME) is served.</summary>
		public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
		{
			DataTable table = new DataTable();
			// schema and restrictions are ignored here and only TABLE_NAME comes back.
			// System.Data.OleDb honours both and returns further columns such as TABLE_TYPE.
			new OleDbDataAdapter("SELECT name AS TABLE_NAME FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%'", this).Fill(table);
			return table;
		}
	}

	public sealed class OleDbParameter
	{
		public object Value { get; set; }
	}

	/// <summary>OLE DB parameters are positional: names are ignored, order counts.</summary>
	public sealed class OleDbParameterCollection
	{
		internal List<OleDbParameter> list = new List<OleDbParameter>();
		/// <summary>
		/// name and type are both ignored here. System.Data.OleDb keeps the name and sets the
		/// parameter's OleDbType from type.
		/// </summary>
		public OleDbParameter Add(string name, OleDbType type)
		{
			OleDbParameter p = new OleDbParameter();
			list.Add(p);
			return p;
		}
		public OleDbParameter AddWithValue(string name, object value)
		{
			OleDbParameter p = Add(name, OleDbType.Integer);
			p.Value = value;
			return p;
		}
	}

	public sealed class OleDbCommand
	{
		private OleDbParameterCollection parameters = new OleDbParameterCollection();

		public OleDbCommand() { }
		public OleDbCommand(string commandText, OleDbConnection connection)
		{
			CommandText = commandText;
			Connection = connection;
		}
		public string CommandText { get; set; }
		public OleDbConnection Connection { get; set; }
		public OleDbParameterCollection Parameters { get { return parameters; } }

		public OleDbDataReader ExecuteReader() { return new OleDbDataReader(Sqlite().ExecuteReader()); }
		public int ExecuteNonQuery()
		{
			using (SqliteCommand cmd = Sqlite()) return cmd.ExecuteNonQuery();
		}
		public object ExecuteScalar()
		{
			using (SqliteCommand cmd = Sqlite()) return OleDbDataReader.Jet(cmd.ExecuteScalar());
		}
		internal SqliteCommand Sqlite()
		{
			SqliteCommand cmd = new SqliteCommand(Jet(CommandText), Connection.inner);
			foreach (OleDbParameter p in parameters.list)
				cmd.Parameters.Add(new SqliteParameter { Value = p.Value ?? DBNull.Value });
			return cmd;
		}
		/// <summary>Jet SQL to SQLite: identity, date literals, DDL types.</summary>
		internal static string Jet(string sql)
		{
			sql = Regex.Replace(sql, @"@@IDENTITY", "last_insert_rowid()", RegexOptions.IgnoreCase);
			sql = Regex.Replace(sql, @"#(\d+)-(\d+)-(\d+)#", m => string.Format("'{0:0000}-{1:00}-{2:00}'",
				int.Parse(m.Groups[3].Value), int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value)));
			if (sql.TrimStart().StartsWith("CREATE TABLE", StringComparison.OrdinalIgnoreCase))
			{
				sql = Regex.Replace(sql, @"\b(AUTOINCREMENT|COUNTER)\s+PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
				sql = Regex.Replace(sql, @"\bString\b", "TEXT", RegexOptions.IgnoreCase);
				sql = Regex.Replace(sql, @"\bInteger\s*\(\d+\)", "INTEGER", RegexOptions.IgnoreCase);
			}
			return sql;
		}
	}

	public sealed class OleDbDataReader
	{
		private SqliteDataReader inner;

		internal OleDbDataReader(SqliteDataReader reader) { inner = reader; }
		public bool HasRows { get { return inner.HasRows; } }
		public bool IsClosed { get { return inner.IsClosed; } }
		public bool Read() { return inner.Read(); }
		public void Close() { inner.Close(); }
		public object this[int index] { get { return GetValue(index); } }
		public object this[string name] { get { return GetValue(inner.GetOrdinal(name)); } }
		public object GetValue(int index) { return Jet(inner.GetValue(index)); }
		public string GetString(int index) { return inner.GetString(index); }
		/// <summary>Jet has no 64-bit integers: SQLite's come back as Int32.</summary>
		internal static object Jet(object value)
		{
			return value is long ? (object)Convert.ToInt32(value) : value;
		}
	}

	public sealed class OleDbDataAdapter
	{
		private SqliteDataAdapter inner;

		public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
		{
			SelectCommand = new OleDbCommand(selectCommandText, selectConnection);
			inner = new SqliteDataAdapter(new SqliteCommand(OleDbCommand.Jet(selectCommandText), selectConnection.inner));
			inner.RowUpdated += delegate(object sender, RowUpdatedEventArgs e)
			{
				if (RowUpdated != null)
					RowUpdated(this, new OleDbRowUpdatedEventArgs(e.Row, e.Command, e.StatementType, e.TableMapping));
			};
		}
		public OleDbCommand SelectCommand { get; private set; }
		public event OleDbRowUpdatedEventHandler RowUpdated;
		internal SqliteDataAdapter Sqlite { get { return inner; } }

		public int Fill(DataSet dataSet, string srcTable)
		{
			if (!dataSet.Tables.Contains(srcTable))
				dataSet.Tables.Add(srcTable);
			return Fill(dataSet.Tables[srcTable]);
		}
		/// <summary>Fills through OleDbDataReader's types (Int32 for SQLite's integers).</summary>
		public int Fill(DataTable dataTable)
		{
			int count = 0;
			bool open = SelectCommand.Connection.State != ConnectionState.Open;
			if (open)
				SelectCommand.Connection.Open();
			SqliteCommand cmd = SelectCommand.Sqlite();
			SqliteDataReader reader = cmd.ExecuteReader();
			try
			{
				for (int i = 0; i < reader.FieldCount; i++)
					if (!dataTable.Columns.Contains(reader.GetName(i)))
						dataTable.Columns.Add(reader.GetName(i), reader.GetFieldType(i) == typeof(long) ? typeof(int) : reader.GetFieldType(i));
				for (; reader.Read(); count++)
				{
					DataRow row = dataTable.NewRow();
					for (int i = 0; i < reader.FieldCount; i++)
						row[reader.GetName(i)] = OleDbDataReader.Jet(reader.GetValue(i));
					dataTable.Rows.Add(row);
					row.AcceptChanges();
				}
			}
			finally
			{
				reader.Close();
				cmd.Dispose();
				if (open)
					SelectCommand.Connection.Close();
			}
			return count;
		}
		public int Update(DataTable dataTable) { return inner.Update(dataTable); }
	}

	/// <summary>Builds the INSERT, UPDATE and DELETE commands; rows are found by their key.</summary>
	public sealed class OleDbCommandBuilder
	{
		public OleDbCommandBuilder(OleDbDataAdapter adapter)
		{
			new SqliteCommandBuilder(adapter.Sqlite).ConflictOption = ConflictOption.OverwriteChanges;
		}
	}

	public sealed class OleDbRowUpdatedEventArgs : RowUpdatedEventArgs
	{
		public OleDbRowUpdatedEventArgs(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
			: base(dataRow, command, statementType, tableMapping) { }
	}

	public delegate void OleDbRowUpdatedEventHandler(object sender, OleDbRowUpdatedEventArgs e);
}
