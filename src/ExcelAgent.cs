using System;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
namespace WPFExcelReport
{
    /// <summary>
    /// This is the Excel agent of the reports: it fills a template workbook through NPOI and
    /// saves it as the report file.
    /// </summary>
    public class ExcelAgent
    {
        public string Company = "";
        public string strExcelFile = "";
        HSSFWorkbook workbook;
        ISheet sheet;
        string strFileName = "";

        public void Open(string strTemplateFilePath)
        {
            using (FileStream file = File.OpenRead(strTemplateFilePath))
            {
                workbook = new HSSFWorkbook(file);
            }
        }

        // The template's first sheet becomes the report sheet; the file name is kept for Save("").
        public void CreateNewSheet(string strFileName, string strSheetName, string strTime, string strParam1, string strParam2)
        {
            this.strFileName = strFileName;
            workbook.SetSheetName(0, strSheetName);
            sheet = workbook.GetSheetAt(0);
        }

        // row and col are 1-based, as Excel counts; numbers stay numbers, the rest is text.
        public void SetCellValue(int row, int col, object value)
        {
            IRow sheetRow = sheet.GetRow(row - 1) ?? sheet.CreateRow(row - 1);
            ICell cell = sheetRow.GetCell(col - 1) ?? sheetRow.CreateCell(col - 1);
            TypeCode type = Convert.GetTypeCode(value);
            if (type >= TypeCode.SByte && type <= TypeCode.Decimal)
            {
                cell.SetCellValue(Convert.ToDouble(value));
            }
            else
            {
                cell.SetCellValue(value.ToString());
            }
        }

        public void Save(string strPath)
        {
            using (FileStream file = File.Create(strPath == "" ? strFileName : strPath))
            {
                workbook.Write(file);
            }
        }

        public void Close()
        {
            workbook = null;
            sheet = null;
        }
    }
}
