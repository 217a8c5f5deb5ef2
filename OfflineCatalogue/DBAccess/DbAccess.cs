/*
 * Holds one DbConnection to the given database file for subclasses through m_Database, and closes
 * it when disposed.
 */
using System;
using System.Data.OleDb;

namespace OfflineCatalogue.DBAccess
{
    public class DbAccess : IDisposable
    {
        protected DbConnection m_Database;
        public DbAccess(string mdbFile, string password)
        {
            m_Database = new DbConnection(mdbFile, password);
        }

        #region IDisposable Members

        public void Dispose()
        {
            m_Database.Dispose();
            m_Database = null;
        }

        #endregion
    }
}
