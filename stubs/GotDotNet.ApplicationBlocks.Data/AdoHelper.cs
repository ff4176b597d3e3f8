// Stand-in for the GotDotNet Data Access Application Block: what SQLClass calls, run on SQLite
// (Mono has no OLE DB) on the connection string's Data Source.
using System;
using System.Data;
using System.Reflection;
using Mono.Data.Sqlite;

namespace GotDotNet.ApplicationBlocks.Data
{
	public abstract class AdoHelper
	{
		public static AdoHelper CreateHelper(string providerAssembly, string providerType)
		{
			return (AdoHelper)Activator.CreateInstance(Assembly.Load(providerAssembly).GetType(providerType, true));
		}

		public IDataReader ExecuteReader(string connectionString, CommandType commandType, string commandText)
		{
			IDbCommand command = new SqliteConnection(connectionString).CreateCommand();
			command.CommandType = commandType;
			command.CommandText = commandText;
			command.Connection.Open();
			return command.ExecuteReader(CommandBehavior.CloseConnection);
		}

		public int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText)
		{
			IDataReader reader = ExecuteReader(connectionString, commandType, commandText);
			reader.Close();
			return reader.RecordsAffected;
		}

		public DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText)
		{
			DataSet ds = new DataSet();
			ds.Load(ExecuteReader(connectionString, commandType, commandText), LoadOption.OverwriteChanges, "Table");
			return ds;
		}
	}

	/// <summary>
	/// Empty: this inherits the SQLite calls, unlike the real OLE DB helper.
	/// </summary>
	public class OleDb : AdoHelper
	{
	}
}
