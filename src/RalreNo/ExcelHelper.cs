using System;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace RalreNo
{
    /// <summary>
    /// DataTable 与 Excel 表之间的读写 (NPOI)。.xlsx 用 XSSF，其它扩展名用 HSSF (.xls)。
    /// </summary>
    public class ExcelHelper
    {
        /// <summary>
        /// 把 DataTable 写入 Excel 文件，返回写入的行数（含列名行）。
        /// </summary>
        public static int DataTableToExcel(DataTable data, string sheetName, bool isColumnWritten, string fileName)
        {
            IWorkbook workbook = fileName.EndsWith(".xlsx", StringComparison.OrdinalIgnoreCase) ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet(sheetName);
            int count = 0;
            if (isColumnWritten)
            {
                IRow row = sheet.CreateRow(count++);
                for (int j = 0; j < data.Columns.Count; j++)
                    row.CreateCell(j).SetCellValue(data.Columns[j].ColumnName);
            }
            foreach (DataRow dr in data.Rows)
            {
                IRow row = sheet.CreateRow(count++);
                for (int j = 0; j < data.Columns.Count; j++)
                    row.CreateCell(j).SetCellValue(dr[j].ToString());
            }
            // FileMode.Create overwrites an existing file. Exceptions here are not caught, unlike
            // in ExcelToDataTable.
            using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                workbook.Write(fs);
            return count;
        }

        /// <summary>
        /// 读取 Excel 的一个表 (sheetName 为 null 时取第一个) 为字符串 DataTable；不是这样的表时返回 null。
        /// </summary>
        public static DataTable ExcelToDataTable(string fileName, string sheetName, bool isFirstRowColumn)
        {
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    IWorkbook workbook = WorkbookFactory.Create(fs);
                    ISheet sheet = sheetName == null ? workbook.GetSheetAt(0) : workbook.GetSheet(sheetName);
                    // A missing sheet name or an empty sheet leaves first null, and the method
                    // returns null.
                    IRow first = sheet?.GetRow(sheet.FirstRowNum);
                    if (first == null)
                        return null;
                    DataFormatter formatter = new DataFormatter();
                    DataTable data = new DataTable();
                    // The column count comes from the first row's LastCellNum. Cells to the right
                    // of that in later rows are dropped.
                    for (int j = 0; j < first.LastCellNum; j++)
                        data.Columns.Add(isFirstRowColumn ? formatter.FormatCellValue(first.GetCell(j)) : null);
                    for (int i = sheet.FirstRowNum + (isFirstRowColumn ? 1 : 0); i <= sheet.LastRowNum; i++)
                    {
                        IRow row = sheet.GetRow(i);
                        // Blank rows are skipped, so a table row index need not match the sheet
                        // row number.
                        if (row == null)
                            continue;
                        DataRow dr = data.NewRow();
                        for (int j = 0; j < data.Columns.Count; j++)
                            dr[j] = formatter.FormatCellValue(row.GetCell(j));
                        data.Rows.Add(dr);
                    }
                    return data;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
