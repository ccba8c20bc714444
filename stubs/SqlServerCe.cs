// Stands in for System.Data.SqlServerCe (SQL Server CE on the Pocket PC): the members Dive Assistant calls,
// handing each call on to Mono.Data.Sqlite. The SQL CE behaviour the code relies on is kept: typed reads of
// int, datetime, bit and float columns, reader["Name"] casts and case-insensitive column names.
using System;
using System.Data;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
	public class SqlCeEngine
	{
		private string m_ConnectionString;

		public SqlCeEngine(string connectionString)
		{
			m_ConnectionString = connectionString;
		}

		// Creates an empty database file
		public void CreateDatabase()
		{
			SqliteConnection.CreateFile(new SqliteConnectionStringBuilder(m_ConnectionString).DataSource);
		}
	}

	public class SqlCeConnection
	{
		private SqliteConnection m_Conn;

		public SqlCeConnection(string connectionString)
		{
			m_Conn = new SqliteConnection(connectionString);
		}

		public ConnectionState State
		{
			get { return m_Conn.State; }
		}

		public void Open()
		{
			m_Conn.Open();
		}

		public void Close()
		{
			m_Conn.Close();
		}

		public SqlCeCommand CreateCommand()
		{
			return new SqlCeCommand(m_Conn.CreateCommand());
		}
	}

	public class SqlCeCommand
	{
		private SqliteCommand m_Command;
		private SqlCeParameterCollection m_Parameters;

		internal SqlCeCommand(SqliteCommand command)
		{
			m_Command = command;
			m_Parameters = new SqlCeParameterCollection(command);
		}

		public string CommandText
		{
			get { return m_Command.CommandText; }
			set { m_Command.CommandText = value; }
		}

		public SqlCeParameterCollection Parameters
		{
			get { return m_Parameters; }
		}

		public int ExecuteNonQuery()
		{
			return m_Command.ExecuteNonQuery();
		}

		public SqlCeDataReader ExecuteReader()
		{
			return new SqlCeDataReader(m_Command.ExecuteReader());
		}
	}

	public class SqlCeParameter
	{
		internal SqliteParameter m_Parameter;

		public SqlCeParameter(string parameterName, object value)
		{
			m_Parameter = new SqliteParameter(parameterName, value);
		}
	}

	public class SqlCeParameterCollection
	{
		private SqliteCommand m_Command;

		internal SqlCeParameterCollection(SqliteCommand command)
		{
			m_Command = command;
		}

		public SqlCeParameter Add(SqlCeParameter value)
		{
			m_Command.Parameters.Add(value.m_Parameter);
			return value;
		}
	}

	public class SqlCeDataReader
	{
		private SqliteDataReader m_Reader;

		internal SqlCeDataReader(SqliteDataReader reader)
		{
			m_Reader = reader;
		}

		public bool Read()
		{
			return m_Reader.Read();
		}

		public void Close()
		{
			m_Reader.Close();
		}

		public bool IsClosed
		{
			get { return m_Reader.IsClosed; }
		}

		public bool IsDBNull(int i)
		{
			return m_Reader.IsDBNull(i);
		}

		// Column names are matched ignoring case, as SQL CE does
		public object this[string name]
		{
			get { return m_Reader.GetValue(m_Reader.GetOrdinal(name)); }
		}

		public string GetString(int i)
		{
			return m_Reader.GetString(i);
		}

		public int GetInt32(int i)
		{
			return m_Reader.GetInt32(i);
		}

		public long GetInt64(int i)
		{
			return m_Reader.GetInt64(i);
		}

		public bool GetBoolean(int i)
		{
			return m_Reader.GetBoolean(i);
		}

		public DateTime GetDateTime(int i)
		{
			return m_Reader.GetDateTime(i);
		}

		public double GetDouble(int i)
		{
			return m_Reader.GetDouble(i);
		}
	}
}
