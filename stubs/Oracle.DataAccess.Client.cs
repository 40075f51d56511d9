// Stand-in for ODP.NET (Oracle.DataAccess.Client): Oracle Database cannot run here, so each call
// is handed on to Npgsql and the local PostgreSQL server that the connection setting names.
using System.Data;
using Npgsql;

namespace Oracle.DataAccess.Client
{
    public class OracleConnection
    {
        internal readonly NpgsqlConnection mcnn = new NpgsqlConnection();

        public string ConnectionString
        {
            get { return mcnn.ConnectionString; }
            set { mcnn.ConnectionString = value; }
        }

        public ConnectionState State
        {
            get { return mcnn.State; }
        }

        public void Open()
        {
            mcnn.Open();
        }

        public void Close()
        {
            mcnn.Close();
        }
    }

    public class OracleDataAdapter
    {
        private readonly NpgsqlDataAdapter mada;

        public OracleDataAdapter(string selectCommandText, OracleConnection selectConnection)
        {
            mada = new NpgsqlDataAdapter(selectCommandText, selectConnection.mcnn);
        }

        public int Fill(DataTable dataTable)
        {
            return mada.Fill(dataTable);
        }
    }
}
