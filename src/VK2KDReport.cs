/*
 * Writes the VKPOS table of dsSource into a new sheet of a workbook opened from a fixed template,
 * through the exAgent the caller assigns. The four names in columns decide which fields FillInData
 * copies and in what order. REPORT2EXCEL needs exAgent and dsSource to be set first.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using ReflectionStudio.Core.Events;


namespace WPFExcelReport
{
    /// <summary>
    /// This is the class containing the report building functions.
    /// </summary>
    public class VK2KDReport : BaseReport
    {
        #region Constructor

        string strCompany = "ZENVAREL";
        string strExcelFile = "";
        public VK2KDReport()
        {
            AssignColumns();
        }
        public VK2KDReport(Dictionary<string, object> dicParamater)
            : base(dicParamater)
        {
            strCompany = dicParamater["Company"].ToString().Trim();
            strExcelFile = dicParamater["ExcelFile"].ToString().Trim();
            AssignColumns();
        }
        #endregion

        void AssignColumns()
        {
            columns.Add("KDKUNDNA"); // "客户简称"
            columns.Add("VKPART"); // "成品料号"
            columns.Add("VKPFARBE"); // "颜色"
            columns.Add("QUANTITY"); // "数量"

        }

        public void REPORT2EXCEL(string fileType)
        {

            string strFileName = "";
            string strTime = "";
            string strSheetName = "Technical_Sales_Summary";
            // This replaces the ExcelFile value read in the constructor, so the template path is
            // always the fixed one below.
            strExcelFile = "ZENVAREL\\ZENVARELSummaryReport.xls";
            string strTemplateFilePath = @"C:\obvezo.w\Report\" + strExcelFile;

            exAgent.Open(strTemplateFilePath);
            try
            {
                exAgent.Company = "";
                exAgent.strExcelFile = strExcelFile;

                string strtempTime = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString();
                strFileName = "Development\\客户订单排名" + strtempTime + ".xls";
                // The time drops its colons, so 14:05 becomes 1405, and it is passed with the file
                // and sheet names to CreateNewSheet.
                strTime = DateTime.Now.ToShortTimeString().Replace(":", "");

                exAgent.CreateNewSheet(strFileName, strSheetName, strTime, "", "");

                // Rows are written starting at row 2, column 1.
                FillInData(columns, dsSource.Tables["VKPOS"], 2, 1);

                if (exAgent != null)
                {
                    exAgent.Save("");
                }
            }
            finally
            {
                // Close the workbook even when filling or saving fails.
                exAgent.Close();
            }
        }
    }


}
