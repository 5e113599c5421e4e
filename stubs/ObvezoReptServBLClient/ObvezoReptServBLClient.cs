// Stand-in for the client of the report service, whose server runs SQL on the Oracle database.
// Neither can be had here: it runs the SQL unchanged on MariaDB in Oracle mode (stubs/start-db).
using System.Data;
using MySqlConnector;

namespace WPFExcelReport
{
    public class ObvezoReptServBLClient
    {
        string connectionString;

        public ObvezoReptServBLClient(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public DataSet GetDataSet(string sql)
        {
            DataSet ds = new DataSet();
            using (MySqlConnection connection = new MySqlConnection(connectionString))
            {
                connection.Open();
                new MySqlCommand("SET sql_mode=ORACLE", connection).ExecuteNonQuery();
                new MySqlDataAdapter(sql, connection).Fill(ds);
            }
            return ds;
        }
    }
}
