// Working replacement for the System.Data.OleDb classes that the libraries use: under Mono every
// OleDb class throws NotImplementedException, and the Jet engine is not on this machine. The work
// is handed on to SQLite through Mono.Data.Sqlite. Only the connection string's Data Source (the
// database file) is used; the Provider and the Jet database password are read past.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType
    {
        Empty = 0,
        Integer = 3,
        VarWChar = 202
    }

    public sealed class OleDbException : DbException
    {
        internal OleDbException(string message)
            : base(message)
        {
        }
    }

    public sealed class OleDbConnection : IDisposable
    {
        private SqliteConnection m_Connection;

        public string ConnectionString { get; set; }

        public ConnectionState State
        {
            get { return m_Connection == null ? ConnectionState.Closed : m_Connection.State; }
        }

        internal SqliteConnection Sqlite
        {
            get { return m_Connection; }
        }

        public void Open()
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = ConnectionString;
            string file = builder.ContainsKey("Data Source") ? Convert.ToString(builder["Data Source"]) : "";

            // SQLite would create a missing file; Jet refuses it.
            if (!File.Exists(file))
            {
                throw new OleDbException("Could not find file '" + file + "'.");
            }

            SqliteConnectionStringBuilder sqlite = new SqliteConnectionStringBuilder();
            sqlite.DataSource = file;
            m_Connection = new SqliteConnection(sqlite.ConnectionString);
            m_Connection.Open();
        }

        public void Close()
        {
            if (m_Connection != null)
            {
                m_Connection.Close();
                m_Connection.Dispose();
                m_Connection = null;
            }
        }

        public OleDbTransaction BeginTransaction()
        {
            return new OleDbTransaction(m_Connection.BeginTransaction());
        }

        public OleDbTransaction BeginTransaction(IsolationLevel isolationLevel)
        {
            return new OleDbTransaction(m_Connection.BeginTransaction(isolationLevel));
        }

        public void Dispose()
        {
            Close();
        }
    }

    public sealed class OleDbTransaction
    {
        private readonly SqliteTransaction m_Transaction;

        internal OleDbTransaction(SqliteTransaction transaction)
        {
            m_Transaction = transaction;
        }

        internal SqliteTransaction Sqlite
        {
            get { return m_Transaction; }
        }

        public IsolationLevel IsolationLevel
        {
            get { return m_Transaction.IsolationLevel; }
        }

        public void Commit()
        {
            m_Transaction.Commit();
        }

        public void Rollback()
        {
            m_Transaction.Rollback();
        }
    }

    public sealed class OleDbParameter
    {
        internal OleDbParameter(string name, OleDbType type)
        {
            ParameterName = name;
            OleDbType = type;
        }

        public string ParameterName { get; set; }

        public OleDbType OleDbType { get; set; }

        public object Value { get; set; }
    }

    public sealed class OleDbParameterCollection
    {
        private readonly List<OleDbParameter> m_Parameters = new List<OleDbParameter>();

        public OleDbParameter Add(string parameterName, OleDbType oleDbType)
        {
            OleDbParameter parameter = new OleDbParameter(parameterName, oleDbType);
            m_Parameters.Add(parameter);
            return parameter;
        }

        public void Clear()
        {
            m_Parameters.Clear();
        }

        internal OleDbParameter Find(string parameterName)
        {
            return m_Parameters.Find(p => p.ParameterName == parameterName);
        }
    }

    public sealed class OleDbCommand : IDisposable
    {
        /// <summary>
        /// In Jet SQL a bracketed name that is no column, such as [Level:], is a parameter.
        /// </summary>
        private static readonly Regex BracketedName = new Regex(@"\[([^\]]*)\]");

        public OleDbCommand(string commandText, OleDbConnection connection)
            : this(commandText, connection, null)
        {
        }

        public OleDbCommand(string commandText, OleDbConnection connection, OleDbTransaction transaction)
        {
            CommandText = commandText;
            Connection = connection;
            Transaction = transaction;
            Parameters = new OleDbParameterCollection();
        }

        public string CommandText { get; set; }

        public OleDbConnection Connection { get; set; }

        public OleDbTransaction Transaction { get; set; }

        public OleDbParameterCollection Parameters { get; private set; }

        /// <summary>
        /// Builds the SQLite command: each bracketed parameter name becomes a named SQLite
        /// parameter bound to its value; bracketed column names stay, SQLite quotes with brackets
        /// too. Jet's SELECT @@IDENTITY becomes SQLite's last inserted row id.
        /// </summary>
        internal SqliteCommand CreateSqliteCommand()
        {
            SqliteCommand command = Connection.Sqlite.CreateCommand();
            if (Transaction != null)
            {
                command.Transaction = Transaction.Sqlite;
            }

            if (CommandText.Trim().Equals("SELECT @@IDENTITY", StringComparison.OrdinalIgnoreCase))
            {
                command.CommandText = "SELECT last_insert_rowid()";
                return command;
            }

            command.CommandText = BracketedName.Replace(CommandText, match =>
            {
                OleDbParameter parameter = Parameters.Find(match.Groups[1].Value);
                if (parameter == null)
                {
                    return match.Value;
                }

                // Spaces around it, since Jet allows a keyword right after the closing bracket.
                string name = "@p" + command.Parameters.Count;
                command.Parameters.Add(new SqliteParameter(name, parameter.Value ?? DBNull.Value));
                return " " + name + " ";
            });

            return command;
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = CreateSqliteCommand())
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Whole numbers come back as Int32, as Jet's integers and identities do.
        /// </summary>
        public object ExecuteScalar()
        {
            using (SqliteCommand command = CreateSqliteCommand())
            {
                object result = command.ExecuteScalar();
                return result is long ? (object)Convert.ToInt32(result) : result;
            }
        }

        public void Dispose()
        {
        }
    }

    public sealed class OleDbDataAdapter
    {
        public OleDbCommand SelectCommand { get; set; }

        public OleDbCommand InsertCommand { get; set; }

        public OleDbCommand UpdateCommand { get; set; }

        public OleDbCommand DeleteCommand { get; set; }

        public int Fill(DataSet dataSet, string srcTable)
        {
            using (SqliteCommand command = SelectCommand.CreateSqliteCommand())
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(command))
            {
                return adapter.Fill(dataSet, srcTable);
            }
        }
    }
}
