using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.Windows;
namespace WPFExcelReport
{
    /// <summary>
    /// The host's part: creates the VK2KD document, sets it up and shows it in a window.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            // The report service's database: the first argument, else the one of stubs/start-db.
            string strConnection = args.Length > 0 ? args[0] : "Server=localhost;Database=vk2kd;User ID=vk2kd;Password=vk2kd";
            Dictionary<string, object> dicParamater = new Dictionary<string, object>();
            dicParamater["OracleDB"] = new OracleConnection();
            dicParamater["dsParamaters"] = new DataSet();
            dicParamater["proxy"] = new ObvezoReptServBLClient(strConnection);
            dicParamater["Company"] = "ZENVAREL";
            dicParamater["ExcelFile"] = "ZENVAREL\\ZENVARELSummaryReport.xls";

            VK2KD document = new VK2KD();
            document.SetUp(dicParamater);
            new Application().Run(new Window { Title = document.Name, Content = document });
        }
    }
}
