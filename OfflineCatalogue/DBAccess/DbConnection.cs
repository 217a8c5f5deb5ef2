/*
 * Runs queries against a database file opened with a password and returns each result as a
 * DataTable. The first query creates and opens the connection, which stays open for later queries
 * until Dispose closes it. Every ExecuteQuery overload forwards to the one taking a parameter
 * collection and a wait-screen flag, which can show a wait screen while the query runs.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using Dial.Data.OleDatabases;

namespace OfflineCatalogue.DBAccess
{
    public class DbConnection : IDisposable
    {
        private string m_MdbFile = "";
        private string m_Password = "";
    	private OleDatabaseConnection m_Connection;

        public DbConnection(string mdbFile, string password)
        {
            // m_Connection is still null here, so this call only leaves it null.
            Disconnect();


            m_MdbFile = mdbFile;
            m_Password = password;
        }

        private void Connect()
        {
        	// Reuses the existing connection object and reopens it if closed, so repeated queries
        	// share one connection.
        	if(m_Connection == null)
        	{
				m_Connection = new OleDatabaseConnection(m_MdbFile, m_Password);
        	}
        	
        	if(m_Connection.State != ConnectionState.Open)
        	{
				m_Connection.Open();
        	}
        }


        private void Disconnect()
        {
            if (m_Connection != null && m_Connection.State != ConnectionState.Closed)
            {
            	m_Connection.Close();
			}
			
			// Dropping the reference makes the next Connect build a new connection object.
			m_Connection = null;
        }

        private void ShowWaitScreen()
        {
        }

        public DataTable ExecuteQuery(string query)
        {
            return this.ExecuteQuery(query, false);
		}
		
        public DataTable ExecuteQuery(string query, bool showWaitScreen)
        {
			// The cast selects the collection overload with a null collection rather than the
			// single-parameter one.
			return this.ExecuteQuery(query, (OleDatabaseCommandParameterCollection<OleDatabaseCommandParameter>)null, showWaitScreen);
        }

        public DataTable ExecuteQuery(string query, OleDatabaseCommandParameter par)
        {
			return this.ExecuteQuery(query, par, false);
        }

        public DataTable ExecuteQuery(string query, OleDatabaseCommandParameter par, bool showWaitScreen)
        {
			// Wraps the single parameter in a new collection so one code path handles both cases.
			OleDatabaseCommandParameterCollection<OleDatabaseCommandParameter> cpc = new OleDatabaseCommandParameterCollection<OleDatabaseCommandParameter>();
			cpc.Add(par);
			
			return this.ExecuteQuery(query, cpc, showWaitScreen);
        }

        public DataTable ExecuteQuery(string query, OleDatabaseCommandParameterCollection<OleDatabaseCommandParameter> cpc)
        {
            return this.ExecuteQuery(query, cpc, false);
        }

        public DataTable ExecuteQuery(string query, OleDatabaseCommandParameterCollection<OleDatabaseCommandParameter> cpc, bool showWaitScreen)
        {
            // The wait screen is created on every call but shown only when requested.
            QueryWaitScreen ws = new QueryWaitScreen();
            if (showWaitScreen)
                ws.Show();
            DataTable table;
            // The screen is hidden and disposed also when the query throws.
            try
            {
                table = InternalExecuteQuery(query, cpc);
            }
            finally
            {
                ws.Hide();
                ws.Dispose();
            }

            return table;
        }

        private DataTable InternalExecuteQuery(string query, OleDatabaseCommandParameterCollection<OleDatabaseCommandParameter> cpc)
        {
            Connect();
            OleDatabaseCommand cmd = new OleDatabaseCommand(m_Connection.Reference, query, cpc);
            // The result of Execute is cast to DataTable, so any other result type throws
            // InvalidCastException here.
            DataTable table = (DataTable)cmd.Execute();
            return table;
        }

        #region IDisposable Members

        public void Dispose()
        {
            Disconnect();
        }

        #endregion
    }
}
