/*
 * Runs SQL against one Jet database file through an OleDatabaseConnection that it creates on open
 * and drops on close. Each execute call builds a new OleDatabaseCommand on the connection's
 * underlying OleDbConnection, runs it once and disposes it. The expected order is: open,
 * optionally begin a transaction and pass hasTransaction true so commands enlist in it, commit or
 * roll back, then close. The leading keyword of the SQL text decides which execute method accepts
 * it: select for table and scalar results, anything else for row counts.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace Dial.Data.OleDatabases
{
    public class OleDatabaseAccess
    {
        private OleDatabaseConnection m_OleDbConnection;

        /// <summary>
        /// Transactions object.
        /// </summary>	
        private OleDbTransaction m_OleDbTransaction;

        private string m_DatabasePath = "";
        private string m_DatabasePassword = "";

        public OleDatabaseAccess(string databaseFileName)
        {
            m_DatabasePath = databaseFileName;
        }

        public OleDatabaseAccess(string databaseFileName, string password)
        {
            m_DatabasePath = databaseFileName;
            m_DatabasePassword = password;
        }

        public void OpenDBConnection()
        {
            // A new connection object is created on every call, so reopening after
            // CloseDBConnection carries over nothing from the previous connection, including any
            // transaction.
            m_OleDbConnection = new OleDatabaseConnection(m_DatabasePath, m_DatabasePassword);
            m_OleDbConnection.Open();
        }

        public void CloseDBConnection()
        {
            if (m_OleDbConnection != null)
            {
                m_OleDbConnection.Close();
                // Cleared, so State and every execute method need a new OpenDBConnection call
                // before use.
                m_OleDbConnection = null;
            }
        }

        /// <summary>
        /// Represents database connection state.		
        /// </summary>
        public ConnectionState State
        {
            get
            {
                return m_OleDbConnection.State;
            }
        }

        public void BeginTransaction()
        {
            // The connection opens itself here if it is not yet open, and it also keeps the
            // transaction that EndTransaction and RollBackTransaction act on.
            m_OleDbTransaction = m_OleDbConnection.BeginTransaction();
        }

        public void EndTransaction()
        {
            m_OleDbConnection.CommitTransaction();
            m_OleDbTransaction = null;
        }

        public void RollBackTransaction()
        {
            m_OleDbConnection.RollbackTransaction();
            m_OleDbTransaction = null;
        }

        public DataTable ExecuteDBQuery(string sqlQuery, OleDatabaseCommandParameterCollection<OleDatabaseCommandParameter> parameters, bool hasTransaction)
        {
            // Matching is on the trimmed, lower-cased text, so '  SELECT * FROM t' passes, while
            // text starting with a parenthesis is rejected.
            if (!sqlQuery.ToLower().Trim().StartsWith("select"))
            {
                throw new InvalidOperationException("SQL 'select' query expected.");
            }

            OleDatabaseCommand oleDatabaseCommand = null;
            if (hasTransaction)
            {
                // Passes the transaction stored by BeginTransaction; after EndTransaction or
                // RollBackTransaction this is null.
                oleDatabaseCommand = new OleDatabaseCommand(
                    m_OleDbConnection.Reference, sqlQuery, parameters, m_OleDbTransaction);
            }
            else
            {
                oleDatabaseCommand = new OleDatabaseCommand(
                    m_OleDbConnection.Reference, sqlQuery, parameters);
            }

            DataTable dataStorage;
            // Disposed also when Execute throws, so the OleDbCommand is not left to the finalizer.
            using (oleDatabaseCommand)
            {
                // For select text, OleDatabaseCommand.Execute returns a copy of the filled table,
                // so the cast holds.
                dataStorage = (DataTable)oleDatabaseCommand.Execute();
            }

            return dataStorage;
        }

        public int ExecuteDBNonQuery(string sqlQuery, OleDatabaseCommandParameterCollection<OleDatabaseCommandParameter> parameters, bool hasTransaction)
        {
            // Any text not starting with select passes this check, but OleDatabaseCommand only
            // runs insert into, update and delete, and throws InvalidOperationException for
            // anything else.
            if (sqlQuery.ToLower().Trim().StartsWith("select"))
            {
                throw new InvalidOperationException("SQL 'insert', 'update' or 'delete' query expected.");
            }

            OleDatabaseCommand oleDatabaseCommand = null;
            if (hasTransaction)
            {
                oleDatabaseCommand = new OleDatabaseCommand(
                    m_OleDbConnection.Reference, sqlQuery, parameters, m_OleDbTransaction);
            }
            else
            {
                oleDatabaseCommand = new OleDatabaseCommand(
                    m_OleDbConnection.Reference, sqlQuery, parameters);
            }

            int effectedRecords;
            using (oleDatabaseCommand)
            {
                // For inserts, the command also reads SELECT @@IDENTITY afterwards, but only the
                // affected row count is returned here.
                effectedRecords = (int)oleDatabaseCommand.Execute();
            }

            return effectedRecords;
        }

        public object ExecuteScalarDBQuery(string sqlQuery, OleDatabaseCommandParameterCollection<OleDatabaseCommandParameter> parameters, bool hasTransaction)
        {
            if (!sqlQuery.ToLower().Trim().StartsWith("select"))
            {
                throw new InvalidOperationException("SQL 'select' query expected.");
            }

            OleDatabaseCommand oleDatabaseCommand = null;
            if (hasTransaction)
            {
                oleDatabaseCommand = new OleDatabaseCommand(
                    m_OleDbConnection.Reference, sqlQuery, parameters, m_OleDbTransaction);
            }
            else
            {
                oleDatabaseCommand = new OleDatabaseCommand(
                    m_OleDbConnection.Reference, sqlQuery, parameters);
            }

            DataTable dataStorage;
            using (oleDatabaseCommand)
            {
                dataStorage = (DataTable)oleDatabaseCommand.Execute();
            }

            // Returns the first column of the first row; for 'select count(*) from t' that is the
            // count. An empty result or a table with no columns yields null, while a NULL field
            // comes back as DBNull.Value.
            if (dataStorage.Rows.Count > 0 && dataStorage.Rows[0].ItemArray.Length > 0)
            {
                return dataStorage.Rows[0].ItemArray[0];
            }

            return null;
        }
    }
}
