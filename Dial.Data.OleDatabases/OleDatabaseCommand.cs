using System;
using System.Data;
using System.Data.OleDb;

namespace Dial.Data.OleDatabases
{
	/// <summary>
	/// For one instance of OleDbCommand object 
	/// there can be used one OleDbConnection.
	/// </summary>
	public class OleDatabaseCommand : IDisposable
	{
		private enum CommandStringType
		{ 
			Unknown,
			Select,
			Insert,
			Update,
			Delete
		}

		private OleDbCommand m_OleDbCommand;
		private string m_CommandString = "";
		private CommandStringType m_CommandStringType;
		private OleDatabaseCommandParameterCollection<OleDatabaseCommandParameter> m_CommandParameterCollection;

		/// <summary>
		/// ADO.NET Dataset.
		/// </summary>
		private DataSet	   m_DataSet;

		/// <summary>
		/// Database object interface type adapter.
		/// </summary>
		private OleDbDataAdapter	m_DataAdapter = new OleDbDataAdapter();

		private int m_EffectedRecords = -1;
		private int m_InsertedRecordId = -1;

		/// <summary>
		/// Constructs OleDatabaseCommand instance.
		/// </summary>
		/// <param name="connection">Valid OleDbConnection instance.</param>
		/// <param name="commandString">Valid non-empty command string.</param>
		public OleDatabaseCommand(OleDbConnection connection, string commandString)
		{
			if(connection == null)
			{
				throw new ArgumentNullException();
			}

			// Trim is called before the emptiness test, so a null commandString fails with
			// NullReferenceException rather than ArgumentNullException.
			if(string.IsNullOrEmpty(commandString.Trim()))
			{
				throw new ArgumentNullException();
			}

			m_CommandString = commandString.Trim();
			m_CommandStringType = DetermineCommandStringType();
			// The untrimmed text is what the provider runs; the trimmed copy is used only to
			// classify the statement.
			m_OleDbCommand = new OleDbCommand(commandString, connection);
		}

		/// <summary>
		/// Constructs OleDatabaseCommand instance.
		/// </summary>
		/// <param name="connection">Valid OleDbConnection instance.</param>
		/// <param name="commandString">Valid non-empty command string.</param>
		public OleDatabaseCommand(OleDbConnection connection, string commandString, OleDbTransaction transaction)
		{
			if(connection == null)
			{
				throw new ArgumentNullException();
			}

			if(string.IsNullOrEmpty(commandString.Trim()))
			{
				throw new ArgumentNullException();
			}

			m_CommandString = commandString.Trim();
			m_CommandStringType = DetermineCommandStringType();
			m_OleDbCommand = new OleDbCommand(commandString, connection, transaction);
		}

		/// <summary>
		/// Constructs OleDatabaseCommand instance.
		/// </summary>
		/// <param name="connection">Valid OleDbConnection instance.</param>
		/// <param name="commandString">Valid non-empty command string.</param>
		public OleDatabaseCommand(OleDbConnection connection, 
				string commandString, 
				OleDatabaseCommandParameterCollection<OleDatabaseCommandParameter> commandParameterCollection)
		{
			if(connection == null)
			{
				throw new ArgumentNullException();
			}

			if(string.IsNullOrEmpty(commandString.Trim()))
			{
				throw new ArgumentNullException();
			}

			m_CommandString = commandString.Trim();
			m_CommandStringType = DetermineCommandStringType();
			m_CommandParameterCollection = commandParameterCollection;
			m_OleDbCommand = new OleDbCommand(commandString, connection);
		}

		/// <summary>
		/// Constructs OleDatabaseCommand instance.
		/// </summary>
		/// <param name="connection">Valid OleDbConnection instance.</param>
		/// <param name="commandString">Valid non-empty command string.</param>
		public OleDatabaseCommand(OleDbConnection connection, 
				string commandString, 
				OleDatabaseCommandParameterCollection<OleDatabaseCommandParameter> commandParameterCollection, 
				OleDbTransaction transaction)
		{
			if(connection == null)
			{
				throw new ArgumentNullException();
			}

			if(string.IsNullOrEmpty(commandString.Trim()))
			{
				throw new ArgumentNullException();
			}

			m_CommandString = commandString.Trim();
			m_CommandStringType = DetermineCommandStringType();
			m_CommandParameterCollection = commandParameterCollection;
			m_OleDbCommand = new OleDbCommand(commandString, connection, transaction);
		}

		/// <summary>
		/// Determines database/query operation command type.
		/// </summary>
		/// <returns>Database command string type.</returns>
		private CommandStringType DetermineCommandStringType()
		{
			// Checks run in order and match on the lowercased, trimmed text, so "SELECT" and
			// "select" both classify; anything else, including a leading comment or an EXEC, falls
			// to Unknown and makes Execute throw.
			if(m_CommandString.ToLower().StartsWith("select"))
			{
				return CommandStringType.Select;
			}

			// Only the exact "insert into" prefix counts; a bare "insert" with different spacing
			// is Unknown.
			if(m_CommandString.ToLower().StartsWith("insert into"))
			{
				return CommandStringType.Insert;
			}

			if(m_CommandString.ToLower().StartsWith("update"))
			{
				return CommandStringType.Update;
			}

			if(m_CommandString.ToLower().StartsWith("delete")) 
			{
				return CommandStringType.Delete;
			}

			return CommandStringType.Unknown;
		}

		/// <summary>
		/// Command parameter collection.
		/// </summary>
		public OleDatabaseCommandParameterCollection<OleDatabaseCommandParameter> ParameterCollection
		{
			get
			{
				return m_CommandParameterCollection;
			}
			set
			{
				m_CommandParameterCollection = value;
			}
		}

		/// <summary>
		/// Number of records affected by database operation.
		/// </summary>
		public int EffectedRecords
		{
			get
			{
				return m_EffectedRecords;
			}
		}

		/// <summary>
		/// New record id, must for recording purpose.
		/// </summary>
		public int InsertedRecordId
		{
			get
			{
				return m_InsertedRecordId;
			}
		}

		/// <summary>
		/// Adds new command parameter.
		/// </summary>
		/// <param name="commandParameter">Valid OleDatabaseCommandParameter object.</param>
		public void AddParameter(OleDatabaseCommandParameter commandParameter)
		{
			if(m_CommandParameterCollection == null)
			{
				m_CommandParameterCollection = new OleDatabaseCommandParameterCollection<OleDatabaseCommandParameter>();
			}
			m_CommandParameterCollection.Add(commandParameter);

		}

		/// <summary>
		/// Assigns parameter collection for command object.
		/// </summary>
		private void AssignCommandParameter()
		{
			// An empty or absent collection leaves any parameters already on the OleDbCommand in
			// place.
			if(m_CommandParameterCollection != null && m_CommandParameterCollection.Count() > 0)
			{
				// Parameters are rebuilt from the collection on every Execute, so changes made
				// through ParameterCollection take effect on the next call.
				m_OleDbCommand.Parameters.Clear();

				foreach(OleDatabaseCommandParameter commandParameter in m_CommandParameterCollection)
				{
					// OleDb binds parameters by position, not by name, so the collection order
					// must match the placeholder order in the command text.
					m_OleDbCommand.Parameters.Add(commandParameter.Name, commandParameter.Type).Value = commandParameter.Value;
				}	
			}
		}

		/// <summary>
		/// Executes data query upon database content.
		/// </summary>
		public object Execute()
		{
			// The command never opens the connection itself; the caller owns its lifetime.
			if(m_OleDbCommand.Connection.State != ConnectionState.Open)
			{
				throw new InvalidOperationException("Database connection has to be open.");
			}

			object DatabaseResult = null;

			AssignCommandParameter();
										
			try
			{
				switch(m_CommandStringType)
				{
					case CommandStringType.Select:
						m_DataSet = new DataSet(@"CommandExecutionResult");
						m_DataAdapter.SelectCommand = m_OleDbCommand;
						m_DataAdapter.Fill(m_DataSet, "QueryResult");
						// A copy is returned so later calls that replace m_DataSet do not change a
						// table already handed out.
						DatabaseResult = m_DataSet.Tables[0].Copy();
						m_InsertedRecordId = -1;
						// For a select, EffectedRecords holds the number of rows read, not rows
						// changed.
						m_EffectedRecords = m_DataSet.Tables[0].Rows.Count;
						break;

					case CommandStringType.Insert:	
						m_DataAdapter.InsertCommand = m_OleDbCommand;
						m_DataSet = null;
						m_EffectedRecords = m_OleDbCommand.ExecuteNonQuery();
						DatabaseResult = m_EffectedRecords;
						// The command text is overwritten, so calling Execute again on this
						// instance runs the identity query rather than the insert. It relies on
						// running on the same connection right after the insert.
						m_OleDbCommand.CommandText = "SELECT @@IDENTITY";
						// The unboxing cast requires the identity value to come back as a 32-bit
						// integer; any other type throws and is rewrapped below.
						m_InsertedRecordId = (int)m_OleDbCommand.ExecuteScalar();
						break;

					case CommandStringType.Update:
						m_DataAdapter.UpdateCommand = m_OleDbCommand;
						m_DataSet = null;
						m_EffectedRecords = m_OleDbCommand.ExecuteNonQuery();
						DatabaseResult = m_EffectedRecords;
						m_InsertedRecordId = -1;
						break;

					case CommandStringType.Delete:
						m_DataAdapter.DeleteCommand = m_OleDbCommand;
						m_DataSet = null;
						m_EffectedRecords = m_OleDbCommand.ExecuteNonQuery();
						DatabaseResult = m_EffectedRecords;
						m_InsertedRecordId = -1;
						break;

					default:
						throw new InvalidOperationException("Unknown command string type.");
				}
			}
			catch(Exception exception)
			{
				// Only the message survives; the original exception type and stack trace are
				// dropped, so callers see InvalidOperationException for every failure.
				throw new InvalidOperationException(exception.Message);
			}

			return DatabaseResult;
		}

		/// <summary>
		/// Dispose unmanaged database command object.
		/// </summary>
		public void Dispose()
		{
			if(m_OleDbCommand != null)
			{
				m_OleDbCommand.Dispose();
			}
		}

		/// <summary>
		/// Provides copy of dataset object,
		/// containing result of OleDbDataAdapter.Fill(DataSet...) operation.
		/// </summary>
		public DataSet DataStorage
		{
			get
			{
				// Null after any non-select execution, since those branches clear m_DataSet.
				return m_DataSet != null ? m_DataSet.Copy() : null;
			}
		}
	}
}
