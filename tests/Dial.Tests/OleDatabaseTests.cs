/*
 * Tests the OleDatabase connection, command, access and parameter-collection classes against a
 * SQLite database file. The classes are reached through the extern alias OleDatabases, and
 * OleDbType comes from the same aliased assembly. xUnit creates one instance per test, so each
 * test gets a fresh file. The constructor fills it with a Lamp table of two rows through
 * Mono.Data.Sqlite, T5 at 28 and LED at 12 watts, and Dispose deletes it. Params and Param build
 * parameter collections. Parameter names end in a colon and appear in square brackets in the SQL.
 */
extern alias OleDatabases;

using System;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;
using Xunit;
using OleDatabases::Dial.Data.OleDatabases;
using OleDatabaseException = OleDatabases::Dial.Exceptions.OleDatabaseException;
using OleDbType = OleDatabases::System.Data.OleDb.OleDbType;
using Parameters = OleDatabases::Dial.Data.OleDatabases.OleDatabaseCommandParameterCollection<OleDatabases::Dial.Data.OleDatabases.OleDatabaseCommandParameter>;

namespace Dial.Tests
{
    public class OleDatabaseTests : IDisposable
    {
        private readonly string m_File = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");

        public OleDatabaseTests()
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + m_File))
            {
                connection.Open();
                using (SqliteCommand command = connection.CreateCommand())
                {
                    // LampID is an INTEGER PRIMARY KEY, so the two rows get keys 1 and 2 and the
                    // next insert gets 3, which the command test expects from InsertedRecordId.
                    command.CommandText = "CREATE TABLE Lamp (LampID INTEGER PRIMARY KEY, [Name] TEXT, Watt INT); " +
                        "INSERT INTO Lamp ([Name], Watt) VALUES ('T5', 28); INSERT INTO Lamp ([Name], Watt) VALUES ('LED', 12);";
                    command.ExecuteNonQuery();
                }
            }
        }

        public void Dispose()
        {
            File.Delete(m_File);
        }

        private static Parameters Params(params OleDatabaseCommandParameter[] items)
        {
            // Adding goes through Add, so the collection's own rules apply: a later parameter with
            // a name already present and a null entry are dropped.
            Parameters parameters = new Parameters();
            foreach (OleDatabaseCommandParameter item in items)
            {
                parameters.Add(item);
            }
            return parameters;
        }

        private static OleDatabaseCommandParameter Param(string name, OleDbType type, object value)
        {
            return new OleDatabaseCommandParameter(name, type, value);
        }

        [Fact]
        public void ConnectionOpensAndClosesByFileOrConnectionString()
        {
            // From a file name and a password the connection builds its own connection string;
            // Open and Close return the state they leave.
            OleDatabaseConnection byFile = new OleDatabaseConnection(m_File, "secret");
            Assert.Equal(ConnectionState.Open, byFile.Open());
            Assert.Equal(ConnectionState.Open, byFile.State);
            Assert.Equal(ConnectionState.Closed, byFile.Close());

            // From a full connection string, the file name and password are read back out of its
            // Data Source and Database Password entries.
            OleDatabaseConnection byString = new OleDatabaseConnection("Provider=Microsoft.Jet.OLEDB.4.0; Data Source=" + m_File + "; Jet OLEDB:Database Password=x;");
            Assert.Equal(m_File, byString.DatabaseFileName);
            Assert.Equal("x", byString.Password);
            byString.Open();
            Assert.Equal(ConnectionState.Open, byString.State);
            byString.Close();
        }

        [Fact]
        public void ConnectionRefusesAMissingDatabaseAndABadConnectionString()
        {
            // A missing file makes both Open and BeginTransaction throw OleDatabaseException; a
            // string with only a Data Source entry is rejected with ArgumentException at
            // construction, and an empty one with ArgumentNullException.
            OleDatabaseConnection missing = new OleDatabaseConnection(m_File + ".missing", "");
            Assert.Throws<OleDatabaseException>(() => missing.Open());
            Assert.Throws<OleDatabaseException>(() => missing.BeginTransaction());
            Assert.Throws<ArgumentException>(() => new OleDatabaseConnection("Data Source=" + m_File));
            Assert.Throws<ArgumentNullException>(() => new OleDatabaseConnection(""));
        }

        [Fact]
        public void ConnectionCommitsAndRollsBackTransactions()
        {
            OleDatabaseConnection connection = new OleDatabaseConnection(m_File, "");
            // No Open precedes this, so BeginTransaction opens the connection itself; the commands
            // join the transaction by taking connection.Transaction.
            connection.BeginTransaction();
            new OleDatabaseCommand(connection.Reference, "DELETE FROM Lamp", connection.Transaction).Execute();
            // The rollback undoes the deletion of all rows; after the commit only the 12-watt LED
            // row is gone, leaving T5 alone.
            connection.RollbackTransaction();
            connection.BeginTransaction(IsolationLevel.Serializable);
            new OleDatabaseCommand(connection.Reference, "DELETE FROM Lamp WHERE Watt = 12", connection.Transaction).Execute();
            connection.CommitTransaction();

            DataTable lamps = (DataTable)new OleDatabaseCommand(connection.Reference, "SELECT [Name] FROM Lamp").Execute();
            Assert.Equal("T5", ((DataRow)Assert.Single(lamps.Rows))[0]);
            connection.Close();
            // Committing after Close, with no transaction begun, throws InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => connection.CommitTransaction());
        }

        [Fact]
        public void CommandSelectsInsertsUpdatesAndDeletesWithParameters()
        {
            OleDatabaseConnection connection = new OleDatabaseConnection(m_File, "");
            connection.Open();

            // Execute on an insert returns the affected row count of 1, and InsertedRecordId
            // returns the new key 3.
            OleDatabaseCommand insert = new OleDatabaseCommand(connection.Reference, "INSERT INTO Lamp ([Name], Watt) VALUES ([Name:], [Watt:])");
            insert.AddParameter(Param("Name:", OleDbType.VarWChar, "HIT"));
            insert.AddParameter(Param("Watt:", OleDbType.Integer, 70));
            Assert.Equal(1, insert.Execute());
            Assert.Equal(3, insert.InsertedRecordId);

            // The watts are now 28, 12 and 70: above 20 and not LED selects T5 and HIT, so 2 rows
            // are set to 35 and InsertedRecordId is -1; the parameter is found even with no spaces
            // around it, as in [Watt:]AND.
            OleDatabaseCommand update = new OleDatabaseCommand(connection.Reference, "UPDATE Lamp SET Watt = 35 WHERE Watt >[Watt:]AND [Name] <> 'LED'", Params(Param("Watt:", OleDbType.Integer, 20)));
            Assert.Equal(2, update.Execute());
            Assert.Equal(-1, update.InsertedRecordId);

            // A lower-case select with a leading space is still treated as a query: Execute
            // returns a DataTable, EffectedRecords holds its row count, and DataStorage also keeps
            // the two rows in its first table.
            OleDatabaseCommand select = new OleDatabaseCommand(connection.Reference, " select [Name], Watt FROM Lamp WHERE Watt = [Watt:] ORDER BY [Name]", Params(Param("Watt:", OleDbType.Integer, 35)));
            DataTable table = (DataTable)select.Execute();
            Assert.Equal(new object[] { "HIT", "T5" }, new[] { table.Rows[0]["Name"], table.Rows[1]["Name"] });
            Assert.Equal(2, select.EffectedRecords);
            Assert.Equal(2, select.DataStorage.Tables[0].Rows.Count);

            OleDatabaseCommand delete = new OleDatabaseCommand(connection.Reference, "DELETE FROM Lamp WHERE [Name] = [Name:]", Params(Param("Name:", OleDbType.VarWChar, "T5")));
            Assert.Equal(1, delete.Execute());
            // For a delete, Execute returns the affected row count and DataStorage stays null.
            Assert.Null(delete.DataStorage);
            connection.Close();
        }

        [Fact]
        public void CommandRefusesUnknownStatementsAClosedConnectionAndBadSql()
        {
            OleDatabaseConnection connection = new OleDatabaseConnection(m_File, "");
            // All of these throw InvalidOperationException. A command on an unopened connection
            // refuses to run, and DROP is not an accepted kind of statement. The lower-case insert
            // with two spaces and no column list is refused, even though it gives a value for each
            // of the three columns. So is a query on a table that does not exist.
            Assert.Throws<InvalidOperationException>(() => new OleDatabaseCommand(connection.Reference, "SELECT * FROM Lamp").Execute());
            connection.Open();
            Assert.Throws<InvalidOperationException>(() => new OleDatabaseCommand(connection.Reference, "DROP TABLE Lamp").Execute());
            Assert.Throws<InvalidOperationException>(() => new OleDatabaseCommand(connection.Reference, "insert  into Lamp VALUES (9, 'x', 1)").Execute());
            Assert.Throws<InvalidOperationException>(() => new OleDatabaseCommand(connection.Reference, "SELECT * FROM NoTable").Execute());
            // Blank SQL or a null connection fail in the constructor already, before any Execute.
            Assert.Throws<ArgumentNullException>(() => new OleDatabaseCommand(connection.Reference, "  "));
            Assert.Throws<ArgumentNullException>(() => new OleDatabaseCommand(null, "SELECT 1"));
            connection.Close();
        }

        [Fact]
        public void AccessRunsQueriesNonQueriesAndScalars()
        {
            // The trailing bool of each Execute method is true for the statements inside a
            // transaction here, and it is also accepted after EndTransaction, as the final count
            // shows.
            OleDatabaseAccess access = new OleDatabaseAccess(m_File, "");
            access.OpenDBConnection();
            Assert.Equal(ConnectionState.Open, access.State);

            Assert.Equal(1, access.ExecuteDBNonQuery("UPDATE Lamp SET Watt = [Watt:] WHERE [Name] = 'LED'", Params(Param("Watt:", OleDbType.Integer, 10)), false));
            Assert.Equal(10, Convert.ToInt32(access.ExecuteScalarDBQuery("SELECT Watt FROM Lamp WHERE [Name] = 'LED'", null, false)));
            // A scalar query that finds no row returns null.
            Assert.Null(access.ExecuteScalarDBQuery("SELECT Watt FROM Lamp WHERE Watt > 100", null, false));
            Assert.Equal(2, access.ExecuteDBQuery("SELECT * FROM Lamp", null, false).Rows.Count);

            access.BeginTransaction();
            access.ExecuteDBNonQuery("INSERT INTO Lamp ([Name], Watt) VALUES ('HIT', 70)", null, true);
            Assert.Equal(3, access.ExecuteDBQuery("SELECT * FROM Lamp", null, true).Rows.Count);
            // RollBackTransaction takes the 3 rows seen inside the transaction back to 2;
            // EndTransaction keeps its changes, so deleting every row leaves a count of 0.
            access.RollBackTransaction();
            Assert.Equal(2, Convert.ToInt32(access.ExecuteScalarDBQuery("SELECT COUNT(*) FROM Lamp", null, false)));

            access.BeginTransaction();
            access.ExecuteDBNonQuery("DELETE FROM Lamp", null, true);
            access.EndTransaction();
            Assert.Equal(0, Convert.ToInt32(access.ExecuteScalarDBQuery("SELECT COUNT(*) FROM Lamp", null, true)));
            access.CloseDBConnection();
        }

        [Fact]
        public void AccessRefusesTheWrongKindOfStatement()
        {
            OleDatabaseAccess access = new OleDatabaseAccess(m_File);
            access.OpenDBConnection();
            // Each Execute method checks the kind of statement first: a SELECT is refused as a
            // non-query, a DELETE as a query, and an UPDATE as a scalar query.
            Assert.Throws<InvalidOperationException>(() => access.ExecuteDBNonQuery("SELECT * FROM Lamp", null, false));
            Assert.Throws<InvalidOperationException>(() => access.ExecuteDBQuery("DELETE FROM Lamp", null, false));
            Assert.Throws<InvalidOperationException>(() => access.ExecuteScalarDBQuery("UPDATE Lamp SET Watt = 1", null, false));
            access.CloseDBConnection();
        }

        [Fact]
        public void ParameterCollectionKeepsTheFirstOfEqualNamesAndFindsByPositionAndName()
        {
            // Of the two parameters named "a" only the first, with value 1, is kept, and the null
            // entry is dropped, so the count is 2; names are matched case-sensitively, so "A"
            // throws ArgumentException.
            Parameters parameters = Params(Param("a", OleDbType.Integer, 1), Param("b", OleDbType.Integer, 2), Param("a", OleDbType.Integer, 3), null);
            Assert.Equal(2, parameters.Count());
            Assert.Equal(1, parameters["a"].Value);
            Assert.Equal("b", parameters[1].Name);
            Assert.Throws<ArgumentException>(() => parameters["A"]);

            // Assigning by name replaces the parameter in place, so it stays at position 1.
            parameters["b"] = Param("b", OleDbType.Integer, 5);
            Assert.Equal(5, parameters[1].Value);

            // Delete removes by name, and an empty name removes nothing.
            parameters.Delete("a");
            parameters.Delete("");
            Assert.Equal("b", ((OleDatabaseCommandParameter)Assert.Single(parameters)).Name);
            parameters.Clear();
            Assert.Equal(0, parameters.Count());
        }
    }
}
