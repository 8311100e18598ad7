// Replacement for System.Data.OleDb on this machine, for the Excel imports of impor_receipt.aspx and quick_track.aspx.
// Those pages read the sheets through the Microsoft Jet 4.0 (.xls) and ACE 12.0 (.xlsx) OLE DB providers, which only Windows has, and Mono's own
// System.Data.OleDb is not implemented (its OleDbConnection throws even from its finalizer, which ends the web server).
// These types take precedence over the imported ones (compiler warning CS0436) and hand the work to NPOI: the workbook
// is the file the connection string's "Data Source" names, its sheets are the tables ("Sheet1$"), and a sheet is
// read as Jet reads it by default, its first row giving the column names. Only the members the two pages call are here.
using System;
using System.Data;
using System.IO;
using NPOI.SS.UserModel;

namespace System.Data.OleDb
{
    /// <summary>The OLE DB schema rowsets the pages ask for.</summary>
    public static class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }

    /// <summary>A connection to the Excel workbook that the connection string's Data Source names.</summary>
    public sealed class OleDbConnection : IDisposable
    {
        private IWorkbook workbook;

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        public void Open()
        {
            string path = null;
            foreach (string part in (ConnectionString ?? string.Empty).Split(';'))
            {
                string[] pair = part.Split(new[] { '=' }, 2);
                if (pair.Length == 2 && pair[0].Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    path = pair[1].Trim();
            }
            using (FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                workbook = WorkbookFactory.Create(file);
            }
        }

        /// <summary>The tables schema: one row per sheet, in the workbook's order, its name ("Sheet1$") in column 2.</summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            DataTable table = new DataTable("Tables");
            table.Columns.Add("TABLE_CATALOG");
            table.Columns.Add("TABLE_SCHEMA");
            table.Columns.Add("TABLE_NAME");
            table.Columns.Add("TABLE_TYPE");
            for (int i = 0; i < workbook.NumberOfSheets; i++)
                table.Rows.Add(null, null, workbook.GetSheetName(i) + "$", "TABLE");
            return table;
        }

        /// <summary>A sheet as a table: the first row names the columns, each later row with a value is a row.</summary>
        internal DataTable ReadSheet(string sheetName, string tableName)
        {
            ISheet sheet = workbook.GetSheet(sheetName);
            if (sheet == null)
                throw new InvalidOperationException("The Microsoft Jet database engine could not find the object '" + sheetName + "$'.");
            DataTable table = new DataTable(tableName);
            IRow header = sheet.GetRow(sheet.FirstRowNum);
            int columns = header == null ? 0 : header.LastCellNum;
            for (int c = 0; c < columns; c++)
            {
                string name = Convert.ToString(Value(header.GetCell(c)));
                if (name == string.Empty || table.Columns.Contains(name))
                    name = "F" + (c + 1);
                table.Columns.Add(name, typeof(object));
            }
            for (int r = sheet.FirstRowNum + 1; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row == null)
                    continue;
                object[] values = new object[columns];
                bool any = false;
                for (int c = 0; c < columns; c++)
                {
                    values[c] = Value(row.GetCell(c));
                    any |= values[c] != DBNull.Value;
                }
                if (any)
                    table.Rows.Add(values);
            }
            return table;
        }

        /// <summary>A cell's value as Jet gives it: text, a number (double), a date, a boolean, or DBNull when empty.</summary>
        private static object Value(ICell cell)
        {
            if (cell == null)
                return DBNull.Value;
            CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case CellType.String:
                    return cell.StringCellValue == string.Empty ? (object)DBNull.Value : cell.StringCellValue;
                case CellType.Numeric:
                    if (DateUtil.IsCellDateFormatted(cell))
                        return cell.DateCellValue;
                    return cell.NumericCellValue;
                case CellType.Boolean:
                    return cell.BooleanCellValue;
                default:
                    return DBNull.Value;
            }
        }

        public void Dispose()
        {
            workbook = null;
        }
    }

    /// <summary>Fills a DataSet from "select * from [Sheet1$]" over an Excel connection string.</summary>
    public sealed class OleDbDataAdapter : IDisposable
    {
        private readonly string selectCommandText;
        private readonly string connectionString;

        public OleDbDataAdapter(string selectCommandText, string selectConnectionString)
        {
            this.selectCommandText = selectCommandText;
            connectionString = selectConnectionString;
        }

        public int Fill(DataSet dataSet, string srcTable)
        {
            int open = selectCommandText.IndexOf('['), close = selectCommandText.LastIndexOf(']');
            string sheet = selectCommandText.Substring(open + 1, close - open - 1).TrimEnd('$');
            using (OleDbConnection connection = new OleDbConnection(connectionString))
            {
                connection.Open();
                DataTable table = connection.ReadSheet(sheet, srcTable);
                dataSet.Tables.Add(table);
                return table.Rows.Count;
            }
        }

        public void Dispose()
        {
        }
    }
}
