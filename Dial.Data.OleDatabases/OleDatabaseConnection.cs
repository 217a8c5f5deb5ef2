/*
 * Builds and owns one OleDbConnection to a Jet database file, configured either from a full
 * connection string or from a file name and password filled into a fixed template. The file name
 * and password are kept so the setters can rebuild the connection string, which they allow only
 * while the connection is closed. Open and both BeginTransaction overloads open the connection
 * when needed and wrap OleDbException in OleDatabaseException. It holds the transaction begun
 * through it for commit and rollback, and exposes the raw connection through Reference for
 * commands.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Dial.Exceptions;

namespace Dial.Data.OleDatabases
{
    public class OleDatabaseConnection
    {
        private const string DefaultConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source=%Database; Jet OLEDB:Database Password=%Password;";
        /// <summary>
        /// Used whenever no password is given, so the Password value in the template is never left
        /// blank.
        /// </summary>
        private const string DefaultPassword = "''";

        private OleDbConnection m_OleDbConnection = new OleDbConnection();
        private OleDbTransaction m_OleDbTransaction;

        private string m_DatabaseFileName = "";
        private string m_DatabasePassword = DefaultPassword;

        public OleDatabaseConnection(string connectionString)
        {
            if (!string.IsNullOrEmpty(connectionString))
            {
                // Only checks that both keys appear somewhere in the string; the rest of its
                // syntax is not checked here.
                if (connectionString.Contains("Provider=") && connectionString.Contains("Data Source="))
                {
                    m_OleDbConnection.ConnectionString = connectionString;
                    m_DatabaseFileName = GetConnectionStringPropertyValue(connectionString, "Data Source=");
                    // The search takes the first 'Password=', which also matches the end of 'Jet
                    // OLEDB:Database Password='. When no such key exists, the field becomes an
                    // empty string rather than DefaultPassword.
                    m_DatabasePassword = GetConnectionStringPropertyValue(connectionString, "Password=");
                }
                else
                {
                    throw new ArgumentException("Invalid connection string.");
                }
            }
            else
            {
                throw new ArgumentNullException();
            }
        }

        public OleDatabaseConnection(string databaseFileName, string password)
        {
            if (!string.IsNullOrEmpty(databaseFileName))
            {
                m_DatabaseFileName = databaseFileName;

                if (!string.IsNullOrEmpty(password))
                {
                    m_DatabasePassword = password;
                }

                // Example: file 'a.mdb' with no password gives Data Source=a.mdb, with the
                // Password value set to DefaultPassword.
                m_OleDbConnection.ConnectionString = DefaultConnectionString
                    .Replace("%Database", m_DatabaseFileName)
                    .Replace("%Password", m_DatabasePassword);
            }
            else
            {
                throw new ArgumentNullException();
            }
        }

        private string GetConnectionStringPropertyValue(string connectionString, string propertyName)
        {
            // Takes the first occurrence of the key; a key found at index 0 is treated like a
            // missing one and yields an empty string.
            int start = connectionString.IndexOf(propertyName, 0);

            if (start == -1 || start == 0)
            {
                return "";
            }

            start += propertyName.Length;
            // The value runs to the next semicolon or to the end of the string. Example: with
            // 'Provider=X;Data Source=a.mdb;' and key 'Data Source=', start is 11, then 23 after
            // the key, and end is 28, giving 'a.mdb'.
            int end = connectionString.IndexOf(";", start);

            if (end == -1)
            {
                end = connectionString.Length;
            }

            return connectionString.Substring(start, end - start);
        }

        public ConnectionState Open()
        {
            if (m_OleDbConnection.State != ConnectionState.Open)
            {
                try
                {
                    m_OleDbConnection.Open();
                }
                catch (OleDbException exception)
                {
                    throw new OleDatabaseException(exception.Message, exception);
                }
            }

            // Returns Open whenever no exception occurred, whether or not an open was actually
            // needed.
            return ConnectionState.Open;
        }

        public ConnectionState Close()
        {
            if (m_OleDbConnection.State != ConnectionState.Closed)
            {
                m_OleDbConnection.Close();
            }

            return ConnectionState.Closed;
        }

        public ConnectionState State
        {
            get { return m_OleDbConnection.State; }
        }

        public OleDbConnection Reference
        {
            get { return m_OleDbConnection; }
        }

        public OleDbTransaction Transaction
        {
            get { return m_OleDbTransaction; }
        }

        public IsolationLevel TransactionIsolationLevel
        {
            // Needs a BeginTransaction call first, since the field starts null.
            get { return m_OleDbTransaction.IsolationLevel; }
        }

        public OleDbTransaction BeginTransaction()
        {
            if (m_OleDbConnection.State != ConnectionState.Open)
            {
                try
                {
                    m_OleDbConnection.Open();
                }
                catch (OleDbException exception)
                {
                    throw new OleDatabaseException(exception.Message, exception);
                }
            }

            // Replaces the stored transaction, so only the most recently begun one can be
            // committed or rolled back through this object.
            m_OleDbTransaction = m_OleDbConnection.BeginTransaction();

            return m_OleDbTransaction;
        }

        public OleDbTransaction BeginTransaction(IsolationLevel isolationLevel)
        {
            if (m_OleDbConnection.State != ConnectionState.Open)
            {
                try
                {
                    m_OleDbConnection.Open();
                }
                catch (OleDbException exception)
                {
                    throw new OleDatabaseException(exception.Message, exception);
                }
            }

            m_OleDbTransaction = m_OleDbConnection.BeginTransaction(isolationLevel);

            return m_OleDbTransaction;
        }

        public void CommitTransaction()
        {
            if (m_OleDbConnection.State != ConnectionState.Open)
            {
                throw new InvalidOperationException("Database connection has to be open.");
            }

            // The committed transaction stays in the field, so Transaction still returns it
            // afterwards; OleDatabaseAccess clears only its own copy.
            m_OleDbTransaction.Commit();
        }

        public void RollbackTransaction()
        {
            if (m_OleDbConnection.State != ConnectionState.Open)
            {
                throw new InvalidOperationException("Database connection has to be open.");
            }

            m_OleDbTransaction.Rollback();
        }

        public string DatabaseFileName
        {
            get
            {
                return m_DatabaseFileName;
            }
            set
            {
                if (m_OleDbConnection.State == ConnectionState.Closed)
                {
                    m_DatabaseFileName = value;

                    // Rebuilds the string from the template, so a connection string supplied to
                    // the first constructor, including its provider and other keys, is replaced.
                    m_OleDbConnection.ConnectionString = DefaultConnectionString
                        .Replace("%Database", value)
                        .Replace("%Password", m_DatabasePassword);
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }
        }

        public string Password
        {
            get
            {
                return m_DatabasePassword;
            }
            set
            {
                if (m_OleDbConnection.State == ConnectionState.Closed)
                {
                    // Null or empty resets the password to DefaultPassword before the connection
                    // string is rebuilt with the current file name.
                    m_DatabasePassword = DefaultPassword;
                    if (!string.IsNullOrEmpty(value))
                    {
                        m_DatabasePassword = value;
                    }

                    m_OleDbConnection.ConnectionString = DefaultConnectionString
                        .Replace("%Database", m_DatabaseFileName)
                        .Replace("%Password", m_DatabasePassword);
                }
                else
                {
                    throw new InvalidOperationException();
                }
            }
        }
    }
}
