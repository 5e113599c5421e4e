/*
 * Sums quantities from VKPOS joined to KDSTAMM per customer name, item and colour, keeps groups
 * above 10000, and returns them in a table named VKPOS. The query runs through the base
 * Connect2Proxy, and then each row's name and colour text is re-decoded as GB2312.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using System.Data.OracleClient;
using ReflectionStudio.Core.Events;
using System.Text;
namespace WPFExcelReport
{
    /// <summary>
    /// This is the class containing the Build Sub Data from databases.
    /// </summary>

    public class VK2KDData : BaseFunction
    {
        #region Constructor
        public VK2KDData()
        {
        }

        public VK2KDData(Dictionary<string, object> DicGlobalPara)
            : base(DicGlobalPara)
        {
        }

        #endregion

        public DataSet BuildData()
        {
            DataSet ds = new DataSet();
            DataSet dsResult = new DataSet();

            try
            {
                orlReadCommand = OracleDB.CreateCommand();

                // Quantities with unit M are divided by 0.9144, every quantity is divided by 100,
                // and each sum is truncated. For example, VKPOFFEN 91440 with unit M gives 100000
                // / 100 = 1000. Rows with VKPSA 'AJ' are skipped.
                orlReadCommand.CommandText = "SELECT KDKUNDNA,VKPART,VKPFARBE,  TRUNC(SUM(DECODE(TRIM(VKPMEEH),'M',VKPOFFEN/0.9144,VKPOFFEN)/100)) AS QUANTITY  FROM VKPOS,KDSTAMM WHERE VKPMANDANT = KDMANDANT AND VKPKUNDNR = KDKUNDNR AND VKPSA <> 'AJ'  GROUP BY KDKUNDNA,VKPART,VKPFARBE HAVING SUM(DECODE(TRIM(VKPMEEH),'M',VKPOFFEN/0.9144,VKPOFFEN)/100) >10000 ";

                dsResult = this.Connect2Proxy(orlReadCommand);

                //将是转换为复杂汉字处理

                if (dsResult.Tables.Count > 0)
                {
                    dsResult.Tables[0].TableName = "VKPOS";
                    
                    foreach (DataRow row in dsResult.Tables["VKPOS"].Rows)
                    {
                        // Latin-1 maps each char to one byte, so this recovers the string's raw
                        // bytes, which are then decoded as GB2312.
                        byte[] bytes = Encoding.GetEncoding("ISO-8859-1").GetBytes(row["KDKUNDNA"].ToString().Trim());
                        string str = Encoding.GetEncoding("gb2312").GetString(bytes);
                        row["KDKUNDNA"] = str;

                        bytes = Encoding.GetEncoding("ISO-8859-1").GetBytes(row["VKPFARBE"].ToString().Trim());
                        str = Encoding.GetEncoding("gb2312").GetString(bytes);
                        row["VKPFARBE"] = str;
                    }
                }
                
                ds.Merge(dsResult);
                 
            }
            catch (Exception ex)
            {
                // Errors are only logged, so the caller gets an empty or partial DataSet instead
                // of an exception.
                Tracer.Error(ex.StackTrace, ex);
            }

            return ds;
        }

    }
}
