// Stand-in for System.Data.OracleClient: the Oracle client and server can't be had here,
// so each class hands its work on to PostgreSQL through Npgsql. Only the members the pages call.
namespace System.Data.OracleClient
{
	using System.Text.RegularExpressions;
	using Npgsql;
	using NpgsqlTypes;

	public enum OracleType
	{
		VarChar = (int)NpgsqlDbType.Varchar,
		DateTime = (int)NpgsqlDbType.Timestamp,
		Number = (int)NpgsqlDbType.Numeric
	}

	public class OracleConnection
	{
		internal NpgsqlConnection con;

		public OracleConnection(string connStr) { con = new NpgsqlConnection(connStr); }
		public void Open() { con.Open(); }
		public void Close() { con.Close(); }
	}

	public class OracleParameter : NpgsqlParameter
	{
		public OracleParameter(string name, OracleType type, int size) : base(name, (NpgsqlDbType)type, size) {}

		// Oracle converts a string given to a Number parameter
		public override object Value
		{
			get { return base.Value; }
			set { base.Value = NpgsqlDbType == NpgsqlDbType.Numeric && value is string ? decimal.Parse((string)value) : value; }
		}
	}

	public class OracleParameterCollection
	{
		NpgsqlParameterCollection list;

		internal OracleParameterCollection(NpgsqlParameterCollection list) { this.list = list; }
		public OracleParameter Add(OracleParameter p) { list.Add(p); return p; }
		public OracleParameter Add(string name, OracleType type, int size) { return Add(new OracleParameter(name, type, size)); }
		public OracleParameter this[string name] { get { return (OracleParameter)list[name]; } }
		public void Clear() { list.Clear(); }
	}

	public class OracleCommand
	{
		internal NpgsqlCommand cmd;

		internal OracleCommand(NpgsqlCommand cmd) { this.cmd = cmd; }
		// Oracle's seq.nextval is nextval('seq') in PostgreSQL
		public OracleCommand(string sql, OracleConnection con)
			: this(new NpgsqlCommand(Regex.Replace(sql, @"(\w+)\.nextval", "nextval('$1')"), con.con)) {}
		public OracleParameterCollection Parameters { get { return new OracleParameterCollection(cmd.Parameters); } }
		public int ExecuteNonQuery() { return cmd.ExecuteNonQuery(); }
		public OracleDataReader ExecuteReader() { return new OracleDataReader(cmd.ExecuteReader()); }
	}

	public class OracleDataReader
	{
		NpgsqlDataReader reader;

		internal OracleDataReader(NpgsqlDataReader reader) { this.reader = reader; }
		public bool Read() { return reader.Read(); }
		public string GetString(int i) { return reader.GetString(i); }
		public void Close() { reader.Close(); }
	}

	public class OracleDataAdapter
	{
		internal NpgsqlDataAdapter oda;

		public OracleDataAdapter(OracleCommand cmd) { oda = new NpgsqlDataAdapter(cmd.cmd); }
		public int Fill(DataSet ds) { return oda.Fill(ds); }
		public int Fill(DataSet ds, string table) { return oda.Fill(ds, table); }
		public OracleCommand UpdateCommand { set { oda.UpdateCommand = value.cmd; } }
		public int Update(DataSet ds, string table) { return oda.Update(ds, table); }
	}

	public class OracleCommandBuilder
	{
		NpgsqlCommandBuilder ocb;

		public OracleCommandBuilder(OracleDataAdapter oda) { ocb = new NpgsqlCommandBuilder(oda.oda); }
		public OracleCommand GetUpdateCommand() { return new OracleCommand(ocb.GetUpdateCommand()); }
	}
}
