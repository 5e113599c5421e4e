/*
 * Tests the VK2KD data layer's query against a seeded MariaDB database and the VK2KD report's
 * output on the bundled template. The query tests clear and fill KDSTAMM and VKPOS, build the data
 * through a VK2KDData joined to an ObvezoReptServBLClient, and check the ranked rows. The report
 * test fills a DataSet by hand, runs REPORT2EXCEL and reads the written workbook back with NPOI.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.IO;
using System.Text;
using MySqlConnector;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace WPFExcelReport.Tests
{
    // The query tests need the database of stubs/start-db.
    public class VK2KDTests
    {
        /// <summary>
        /// This is the same connection string that Program uses when it gets no argument.
        /// </summary>
        const string Database = "Server=localhost;Database=vk2kd;User ID=vk2kd;Password=vk2kd";

        // VK2KD.SetUp joins the data layer to the host's OracleDB and proxy in this way.
        static VK2KDData DataLayer(string connectionString)
        {
            VK2KDData m_Data = new VK2KDData();
            m_Data.OracleDB = new OracleConnection();
            // The proxy opens its own MySqlConnection for each query and sets Oracle mode first,
            // so the unopened OracleConnection above is never used for the query.
            m_Data.proxy = new ObvezoReptServBLClient(connectionString);
            return m_Data;
        }

        // The ERP's form of a Chinese text: its GB2312 bytes, one character each.
        static string Stored(string text)
        {
            // Each GB2312 byte becomes one character, so a two-byte Chinese character is stored as
            // two characters. The asserts expect the query's result to give back the Chinese text.
            return Encoding.GetEncoding("ISO-8859-1").GetString(Encoding.GetEncoding("gb2312").GetBytes(text));
        }

        [Fact]
        public void QueryRanksOpenQuantityByCustomerPartAndColour()
        {
            using (MySqlConnection connection = new MySqlConnection(Database))
            {
                connection.Open();
                // Clearing both tables first leaves the seeded rows as the only input, so the row
                // count can be asserted.
                new MySqlCommand("DELETE FROM VKPOS; DELETE FROM KDSTAMM", connection).ExecuteNonQuery();
                MySqlCommand seed = new MySqlCommand("INSERT INTO KDSTAMM VALUES ('01','K1',@k1),('01','K2',@k2);"
                    + "INSERT INTO VKPOS VALUES"
                    + " ('01','K1','P1',@red,'M ',91440,'AA'),"    // 'M': 91440/0.9144/100 = 1000
                    + " ('01','K1','P1',@red,'YD',1000050,'AA')," // 10000.5, so P1 totals 11000.5
                    + " ('01','K1','P2',@red,'YD',99,'AA'),"      // total not over 10000
                    + " ('01','K2','P3',@blue,'YD',5000000,'AJ')," // status AJ
                    + " ('01','K2','P4',@blue,'YD',1000099,'AA')", connection);
                seed.Parameters.AddWithValue("@k1", Stored("甲公司"));
                seed.Parameters.AddWithValue("@k2", Stored("乙公司"));
                seed.Parameters.AddWithValue("@red", Stored("红色"));
                seed.Parameters.AddWithValue("@blue", Stored("蓝色"));
                seed.ExecuteNonQuery();
            }

            // Sorting by VKPART fixes the row order, so the asserts do not depend on the order the
            // query returns.
            DataRow[] rows = DataLayer(Database).BuildData().Tables["VKPOS"].Select("", "VKPART");

            Assert.Equal(2, rows.Length);
            // P4's 1000099 is 10000.99 yards, and 10000 is expected. Likewise P1's 11000.5 is
            // expected as 11000, so the expected quantities drop the fraction.
            Assert.Equal(new object[] { "甲公司", "P1", "红色", 11000d }, rows[0].ItemArray);
            Assert.Equal(new object[] { "乙公司", "P4", "蓝色", 10000d }, rows[1].ItemArray);
        }

        [Fact]
        public void QueryGivesAnEmptyDataSetWhenTheDatabaseIsOutOfReach()
        {
            // Nothing listens on port 1, so the connection fails. The test expects an empty set of
            // tables rather than an exception.
            Assert.Empty(DataLayer("Server=localhost;Port=1;Database=vk2kd").BuildData().Tables);
        }

        [Fact]
        public void ReportWritesTheRowsUnderTheTemplateHeaders()
        {
            DataSet setUI = new DataSet();
            DataTable table = setUI.Tables.Add("VKPOS");
            table.Columns.Add("QUANTITY", typeof(decimal));
            table.Columns.Add("VKPFARBE");
            table.Columns.Add("VKPART");
            table.Columns.Add("KDKUNDNA");
            table.Rows.Add(11000m, "红色", "P1", "甲公司");
            table.Rows.Add(10000m, "蓝色", "P4", "乙公司");
            // Overwrite is true so that repeated runs do not fail on the copy already there.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Report/ZENVAREL/ZENVARELSummaryReport.xls"),
                @"C:\obvezo.w\Report\ZENVAREL\ZENVARELSummaryReport.xls", true);

            // As btnReport_Click joins the report to the agent of a data object built from the dictionary.
            Dictionary<string, object> dicParamater = new Dictionary<string, object>
            {
                { "Company", "ZENVAREL" }, { "ExcelFile", @"ZENVAREL\ZENVARELSummaryReport.xls" }
            };
            VK2KDReport m_rpt = new VK2KDReport(dicParamater);
            m_rpt.exAgent = new VK2KDData(dicParamater).exAgent;
            m_rpt.dsSource = setUI;
            m_rpt.REPORT2EXCEL("EXCEL");

            DateTime now = DateTime.Now;
            // Month and day are not zero-padded, so month 3 and day 5 add "35". The path is
            // relative to the working directory.
            string file = "Development\\客户订单排名" + now.Year + now.Month + now.Day + ".xls";
            ISheet sheet;
            using (FileStream stream = File.OpenRead(file))
            {
                sheet = new HSSFWorkbook(stream).GetSheet("Technical_Sales_Summary");
            }
            // Row 0 holds the template's headers, and the data starts in the next row. The
            // quantity is read as a number because SetCellValue stores decimals as doubles.
            Assert.Equal("客户简称", sheet.GetRow(0).GetCell(0).StringCellValue);
            Assert.Equal("数量", sheet.GetRow(0).GetCell(3).StringCellValue);
            Assert.Equal("甲公司", sheet.GetRow(1).GetCell(0).StringCellValue);
            Assert.Equal("P1", sheet.GetRow(1).GetCell(1).StringCellValue);
            Assert.Equal("红色", sheet.GetRow(1).GetCell(2).StringCellValue);
            Assert.Equal(11000, sheet.GetRow(1).GetCell(3).NumericCellValue);
            Assert.Equal("乙公司", sheet.GetRow(2).GetCell(0).StringCellValue);
            Assert.Equal(10000, sheet.GetRow(2).GetCell(3).NumericCellValue);
        }
    }
}
