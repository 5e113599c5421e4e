using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
namespace WPFExcelReport
{
    /// <summary>
    /// This is the base of the data classes: the database, the report service and the Excel agent.
    /// </summary>
    public class BaseFunction
    {
        public OracleConnection OracleDB;
        public OracleCommand orlReadCommand;
        public ObvezoReptServBLClient proxy;
        public ExcelAgent exAgent;

        #region Constructor
        public BaseFunction()
        {
        }

        public BaseFunction(Dictionary<string, object> DicGlobalPara)
        {
            exAgent = new ExcelAgent();
        }
        #endregion

        // The report service runs the command's SQL on the database and returns the rows.
        public DataSet Connect2Proxy(OracleCommand orlCommand)
        {
            return proxy.GetDataSet(orlCommand.CommandText);
        }
    }
}
