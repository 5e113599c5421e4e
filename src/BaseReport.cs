using System.Collections.Generic;
using System.Data;
namespace WPFExcelReport
{
    /// <summary>
    /// This is the base of the reports: the columns to write, the source rows and the Excel agent.
    /// </summary>
    public class BaseReport
    {
        public List<string> columns = new List<string>();
        public DataSet dsSource;
        public ExcelAgent exAgent;

        #region Constructor
        public BaseReport()
        {
        }

        public BaseReport(Dictionary<string, object> dicParamater)
        {
        }
        #endregion

        // Each row of the table is written from row, col on (1-based, as Excel counts), one cell
        // for each listed column in list order.
        public void FillInData(List<string> columns, DataTable table, int row, int col)
        {
            for (int i = 0; i < table.Rows.Count; i++)
            {
                for (int j = 0; j < columns.Count; j++)
                {
                    exAgent.SetCellValue(row + i, col + j, table.Rows[i][columns[j]]);
                }
            }
        }
    }
}
