// Stand-in for the MyXls library (namespace org.in2bits.MyXls), written from its callers in
// src/manager (order, delivery and statistics exports). Only the members those pages call are here.
// The document is kept as a plain model (sheets, cells, merges, bold/centred cells) and written as a
// real BIFF8 .xls file through NPOI's HSSFWorkbook when Save is called.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace org.in2bits.MyXls
{
    /// <summary>Font weights a cell can be given.</summary>
    public enum FontWeight
    {
        Normal = 400,
        Bold = 700
    }

    /// <summary>Horizontal alignments a cell can be given.</summary>
    public enum HorizontalAlignments
    {
        Default,
        Left,
        Centered,
        Right,
        Justified
    }

    /// <summary>A block of cells shown as one; rows and columns are 1-based and inclusive.</summary>
    public class MergeArea
    {
        public MergeArea(int rowMin, int rowMax, int colMin, int colMax)
        {
            RowMin = rowMin;
            RowMax = rowMax;
            ColMin = colMin;
            ColMax = colMax;
        }

        public int RowMin { get; private set; }

        public int RowMax { get; private set; }

        public int ColMin { get; private set; }

        public int ColMax { get; private set; }
    }

    /// <summary>The font settings of one cell.</summary>
    public class Font
    {
        public Font()
        {
            Weight = FontWeight.Normal;
        }

        public FontWeight Weight { get; set; }
    }

    /// <summary>One cell: its 1-based position, value and formatting.</summary>
    public class Cell
    {
        internal Cell(int row, int column, object value)
        {
            Row = row;
            Column = column;
            Value = value;
            Font = new Font();
            HorizontalAlignment = HorizontalAlignments.Default;
        }

        public int Row { get; private set; }

        public int Column { get; private set; }

        public object Value { get; set; }

        public Font Font { get; private set; }

        public HorizontalAlignments HorizontalAlignment { get; set; }
    }

    /// <summary>The cells of one worksheet, keyed by position.</summary>
    public class Cells
    {
        private readonly SortedDictionary<long, Cell> cells = new SortedDictionary<long, Cell>();

        /// <summary>Puts a value at a 1-based row and column, replacing what was there.</summary>
        public Cell Add(int row, int column, object value)
        {
            if (row < 1 || column < 1)
            {
                throw new ArgumentOutOfRangeException(row < 1 ? "row" : "column", "Rows and columns start at 1.");
            }
            Cell cell = new Cell(row, column, value);
            cells[((long)row << 16) + column] = cell;
            return cell;
        }

        internal IEnumerable<Cell> All
        {
            get { return cells.Values; }
        }
    }

    /// <summary>One worksheet of a workbook.</summary>
    public class Worksheet
    {
        private readonly List<MergeArea> mergeAreas = new List<MergeArea>();

        internal Worksheet(string name)
        {
            Name = name;
            Cells = new Cells();
        }

        public string Name { get; private set; }

        public Cells Cells { get; private set; }

        public void AddMergeArea(MergeArea mergeArea)
        {
            if (mergeArea == null)
            {
                throw new ArgumentNullException("mergeArea");
            }
            mergeAreas.Add(mergeArea);
        }

        internal IList<MergeArea> MergeAreas
        {
            get { return mergeAreas; }
        }
    }

    /// <summary>The worksheets of a workbook, in the order they were added.</summary>
    public class Worksheets : List<Worksheet>
    {
        public Worksheet Add(string name)
        {
            Worksheet sheet = new Worksheet(name);
            base.Add(sheet);
            return sheet;
        }
    }

    public class Workbook
    {
        internal Workbook()
        {
            Worksheets = new Worksheets();
        }

        public Worksheets Worksheets { get; private set; }
    }

    /// <summary>An Excel document; Save writes it as a .xls file named FileName.</summary>
    public class XlsDocument
    {
        public XlsDocument()
        {
            FileName = "Book1.xls";
            Workbook = new Workbook();
        }

        public string FileName { get; set; }

        public Workbook Workbook { get; private set; }

        /// <summary>Writes the document to FileName inside the folder path.</summary>
        public void Save(string path, bool overwrite)
        {
            string fileName = string.IsNullOrEmpty(FileName) ? "Book1.xls" : FileName;
            if (!fileName.EndsWith(".xls", StringComparison.OrdinalIgnoreCase))
            {
                fileName += ".xls";
            }
            FileName = fileName;
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            string fullPath = Path.Combine(path, fileName);
            if (File.Exists(fullPath) && !overwrite)
            {
                throw new IOException("The file " + fullPath + " already exists.");
            }
            HSSFWorkbook workbook = Build();
            using (FileStream stream = new FileStream(fullPath, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(stream);
            }
        }

        private HSSFWorkbook Build()
        {
            HSSFWorkbook workbook = new HSSFWorkbook();
            Dictionary<string, ICellStyle> styles = new Dictionary<string, ICellStyle>();
            HashSet<string> usedNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            if (Workbook.Worksheets.Count == 0)
            {
                workbook.CreateSheet("Sheet1");
            }
            foreach (Worksheet source in Workbook.Worksheets)
            {
                ISheet sheet = workbook.CreateSheet(UniqueSheetName(source.Name, usedNames));
                foreach (Cell source_cell in source.Cells.All)
                {
                    IRow row = sheet.GetRow(source_cell.Row - 1) ?? sheet.CreateRow(source_cell.Row - 1);
                    ICell cell = row.CreateCell(source_cell.Column - 1);
                    bool isDate = SetValue(cell, source_cell.Value);
                    ICellStyle style = GetStyle(workbook, styles, source_cell, isDate);
                    if (style != null)
                    {
                        cell.CellStyle = style;
                    }
                }
                foreach (MergeArea area in source.MergeAreas)
                {
                    // A block of fewer than two cells (e.g. columns 1 to 0 when a list is empty) merges nothing.
                    if (area.RowMin < 1 || area.ColMin < 1 || area.RowMax < area.RowMin || area.ColMax < area.ColMin
                        || (area.RowMax == area.RowMin && area.ColMax == area.ColMin))
                    {
                        continue;
                    }
                    sheet.AddMergedRegion(new CellRangeAddress(area.RowMin - 1, area.RowMax - 1, area.ColMin - 1, area.ColMax - 1));
                }
            }
            return workbook;
        }

        private static string UniqueSheetName(string name, HashSet<string> usedNames)
        {
            string safe = WorkbookUtil.CreateSafeSheetName(string.IsNullOrEmpty(name) ? "Sheet" + (usedNames.Count + 1) : name);
            string candidate = safe;
            int n = 2;
            while (usedNames.Contains(candidate))
            {
                string suffix = "(" + n++ + ")";
                candidate = (safe.Length + suffix.Length > 31 ? safe.Substring(0, 31 - suffix.Length) : safe) + suffix;
            }
            usedNames.Add(candidate);
            return candidate;
        }

        /// <summary>Writes the value with its own cell type; returns true for a date.</summary>
        private static bool SetValue(ICell cell, object value)
        {
            if (value == null || value is DBNull)
            {
                cell.SetBlank();
                return false;
            }
            if (value is string)
            {
                cell.SetCellValue((string)value);
                return false;
            }
            if (value is bool)
            {
                cell.SetCellValue((bool)value);
                return false;
            }
            if (value is DateTime)
            {
                cell.SetCellValue((DateTime)value);
                return true;
            }
            if (value is byte || value is sbyte || value is short || value is ushort || value is int || value is uint
                || value is long || value is ulong || value is float || value is double || value is decimal)
            {
                cell.SetCellValue(Convert.ToDouble(value));
                return false;
            }
            cell.SetCellValue(value.ToString());
            return false;
        }

        private static ICellStyle GetStyle(HSSFWorkbook workbook, Dictionary<string, ICellStyle> styles, Cell source, bool isDate)
        {
            bool bold = source.Font.Weight == FontWeight.Bold;
            if (!bold && !isDate && source.HorizontalAlignment == HorizontalAlignments.Default)
            {
                return null;
            }
            string key = bold + "|" + source.HorizontalAlignment + "|" + isDate;
            ICellStyle style;
            if (styles.TryGetValue(key, out style))
            {
                return style;
            }
            style = workbook.CreateCellStyle();
            if (bold)
            {
                IFont font = workbook.CreateFont();
                font.IsBold = true;
                style.SetFont(font);
            }
            switch (source.HorizontalAlignment)
            {
                case HorizontalAlignments.Left:
                    style.Alignment = HorizontalAlignment.Left;
                    break;
                case HorizontalAlignments.Centered:
                    style.Alignment = HorizontalAlignment.Center;
                    break;
                case HorizontalAlignments.Right:
                    style.Alignment = HorizontalAlignment.Right;
                    break;
                case HorizontalAlignments.Justified:
                    style.Alignment = HorizontalAlignment.Justify;
                    break;
            }
            if (isDate)
            {
                style.DataFormat = workbook.CreateDataFormat().GetFormat("yyyy-mm-dd hh:mm:ss");
            }
            styles[key] = style;
            return style;
        }
    }
}
