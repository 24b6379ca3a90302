// Stand-in for DevExpress.Spreadsheet / DevExpress.XtraSpreadsheet (with DevExpress.Spreadsheet.Export.Xls and DevExpress.Office.Utils): workbooks read and written as real .xlsx through ClosedXML, and a SpreadsheetControl that shows its active sheet in a DataGridView.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using ClosedXML.Excel;
using DevExpress.Office.Utils;
using DevExpress.Spreadsheet.Export.Xls;

namespace DevExpress.Office.Utils
{
    /// <summary>
    /// Unit conversions. Sizes in the spreadsheet API (such as Worksheet.DefaultRowHeight) are in
    /// document units, 1/300 inch; the .xlsx file keeps points, 1/72 inch.
    /// </summary>
    public static class Units
    {
        public static float DocumentsToPointsF(float value) { return value * 72f / 300f; }
        public static float PointsToDocumentsF(float value) { return value * 300f / 72f; }
    }
}

namespace DevExpress.Spreadsheet.Export.Xls
{
    /// <summary>
    /// Thrown when a workbook is asked to read or write the old binary .xls (Excel 97-2003)
    /// format: only .xlsx is supported.
    /// </summary>
    public class XlsNotSupportedException : NotSupportedException
    {
        public XlsNotSupportedException(string fileName)
            : base(string.Format("\"{0}\" is an Excel 97-2003 (.xls) file, which cannot be read or written here. Save it as an Excel workbook (.xlsx) and try again.", Path.GetFileName(fileName)))
        {
        }
    }
}

namespace DevExpress.Spreadsheet
{
    public enum CellValueType { None, Boolean, Numeric, Text, DateTime, Error }

    public enum BuiltInStyleId { Normal }

    public enum SpreadsheetHorizontalAlignment { General, Left, Center, Right, Fill, Justify, CenterContinuous, Distributed }

    public enum SpreadsheetVerticalAlignment { Top, Center, Bottom, Justify, Distributed }

    /// <summary>
    /// The value of a non-empty cell. An empty cell has no value: Cell.Value is null for it.
    /// </summary>
    public class CellValue
    {
        private readonly object _Value; // string, double, bool, DateTime, or the error text

        private CellValue(CellValueType type, object value)
        {
            Type = type;
            _Value = value;
        }

        public CellValueType Type { get; }

        /// <summary>The text of a text value; for any other value, its text as ToString gives it.</summary>
        public string TextValue
        {
            get { return Type == CellValueType.Text ? (string)_Value : ToString(); }
        }

        /// <summary>A number as is, a date as its Excel serial number, TRUE as 1; otherwise 0.</summary>
        public double NumericValue
        {
            get
            {
                switch (Type)
                {
                    case CellValueType.Numeric: return (double)_Value;
                    case CellValueType.DateTime: return ((DateTime)_Value).ToOADate();
                    case CellValueType.Boolean: return (bool)_Value ? 1 : 0;
                    default: return 0;
                }
            }
        }

        /// <summary>A date as is, a number read as an Excel serial date; otherwise DateTime.MinValue.</summary>
        public DateTime DateTimeValue
        {
            get
            {
                if (Type == CellValueType.DateTime) return (DateTime)_Value;
                if (Type == CellValueType.Numeric)
                {
                    double d = (double)_Value;
                    if (d > -657435.0 && d < 2958466.0) return DateTime.FromOADate(d);
                }
                return DateTime.MinValue;
            }
        }

        public override string ToString()
        {
            switch (Type)
            {
                case CellValueType.Numeric: return ((double)_Value).ToString(CultureInfo.CurrentCulture);
                case CellValueType.DateTime: return ((DateTime)_Value).ToString(CultureInfo.CurrentCulture);
                case CellValueType.Boolean: return (bool)_Value ? "TRUE" : "FALSE";
                default: return (string)_Value ?? "";
            }
        }

        public static implicit operator CellValue(string value) { return value == null ? null : new CellValue(CellValueType.Text, value); }
        public static implicit operator CellValue(double value) { return new CellValue(CellValueType.Numeric, value); }
        public static implicit operator CellValue(decimal value) { return new CellValue(CellValueType.Numeric, (double)value); }
        public static implicit operator CellValue(int value) { return new CellValue(CellValueType.Numeric, (double)value); }
        public static implicit operator CellValue(long value) { return new CellValue(CellValueType.Numeric, (double)value); }
        public static implicit operator CellValue(bool value) { return new CellValue(CellValueType.Boolean, value); }
        public static implicit operator CellValue(DateTime value) { return new CellValue(CellValueType.DateTime, value); }

        /// <summary>Null and DBNull give null (an empty cell); numbers, dates, booleans and strings their own kind; anything else its text.</summary>
        internal static CellValue FromObject(object value)
        {
            if (value == null || value is DBNull) return null;
            if (value is CellValue cv) return cv;
            if (value is string s) return s;
            if (value is bool b) return b;
            if (value is DateTime dt) return dt;
            if (value is DateTimeOffset dto) return dto.DateTime;
            if (value is TimeSpan ts) return ts.TotalDays;
            if (value is char c) return c.ToString();
            if (value is IConvertible conv && !(value is Enum))
            {
                switch (conv.GetTypeCode())
                {
                    case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16:
                    case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
                    case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
                        return conv.ToDouble(CultureInfo.InvariantCulture);
                }
            }
            return value.ToString();
        }

        internal static CellValue FromXL(XLCellValue value)
        {
            switch (value.Type)
            {
                case XLDataType.Blank: return null;
                case XLDataType.Boolean: return value.GetBoolean();
                case XLDataType.Number: return value.GetNumber();
                case XLDataType.Text: return value.GetText();
                case XLDataType.DateTime: return value.GetDateTime();
                case XLDataType.TimeSpan: return value.GetTimeSpan().TotalDays;
                default: return new CellValue(CellValueType.Error, value.ToString());
            }
        }

        internal XLCellValue ToXL()
        {
            switch (Type)
            {
                case CellValueType.Boolean: return (bool)_Value;
                case CellValueType.Numeric: return (double)_Value;
                case CellValueType.DateTime: return (DateTime)_Value;
                default: return (string)_Value ?? "";
            }
        }
    }

    internal enum FormatPart { FontName, FontSize, Horizontal, Vertical }

    /// <summary>Where a font or an alignment reads and writes: a cell's own format or a style.</summary>
    internal interface IFormatTarget
    {
        string FontName { get; set; }
        double FontSize { get; set; }
        SpreadsheetHorizontalAlignment Horizontal { get; set; }
        SpreadsheetVerticalAlignment Vertical { get; set; }
    }

    public class SpreadsheetFont
    {
        private readonly IFormatTarget _Target;
        internal SpreadsheetFont(IFormatTarget target) { _Target = target; }

        public string Name { get { return _Target.FontName; } set { _Target.FontName = value; } }
        /// <summary>In points.</summary>
        public double Size { get { return _Target.FontSize; } set { _Target.FontSize = value; } }
    }

    public class Alignment
    {
        private readonly IFormatTarget _Target;
        internal Alignment(IFormatTarget target) { _Target = target; }

        public SpreadsheetHorizontalAlignment Horizontal { get { return _Target.Horizontal; } set { _Target.Horizontal = value; } }
        public SpreadsheetVerticalAlignment Vertical { get { return _Target.Vertical; } set { _Target.Vertical = value; } }
    }

    internal static class XLMap
    {
        public static XLAlignmentHorizontalValues ToXL(SpreadsheetHorizontalAlignment a) { return (XLAlignmentHorizontalValues)Enum.Parse(typeof(XLAlignmentHorizontalValues), a.ToString()); }
        public static XLAlignmentVerticalValues ToXL(SpreadsheetVerticalAlignment a) { return (XLAlignmentVerticalValues)Enum.Parse(typeof(XLAlignmentVerticalValues), a.ToString()); }
        public static SpreadsheetHorizontalAlignment FromXL(XLAlignmentHorizontalValues a) { return (SpreadsheetHorizontalAlignment)Enum.Parse(typeof(SpreadsheetHorizontalAlignment), a.ToString()); }
        public static SpreadsheetVerticalAlignment FromXL(XLAlignmentVerticalValues a) { return (SpreadsheetVerticalAlignment)Enum.Parse(typeof(SpreadsheetVerticalAlignment), a.ToString()); }

        public static Color ToColor(XLColor c)
        {
            if (c == null || !c.HasValue || c.ColorType != XLColorType.Color) return Color.Empty;
            return c.Color;
        }
    }

    /// <summary>A cell's own format, kept in the ClosedXML cell.</summary>
    internal sealed class CellFormat : IFormatTarget
    {
        private readonly IXLCell _Cell;
        public CellFormat(IXLCell cell) { _Cell = cell; }

        public string FontName { get { return _Cell.Style.Font.FontName; } set { _Cell.Style.Font.FontName = value; } }
        public double FontSize { get { return _Cell.Style.Font.FontSize; } set { _Cell.Style.Font.FontSize = value; } }
        public SpreadsheetHorizontalAlignment Horizontal { get { return XLMap.FromXL(_Cell.Style.Alignment.Horizontal); } set { _Cell.Style.Alignment.Horizontal = XLMap.ToXL(value); } }
        public SpreadsheetVerticalAlignment Vertical { get { return XLMap.FromXL(_Cell.Style.Alignment.Vertical); } set { _Cell.Style.Alignment.Vertical = XLMap.ToXL(value); } }
    }

    /// <summary>
    /// A named cell style. Assigning it to Cell.Style gives the cell the Normal style's format with
    /// this style's own settings on top. Changes to the Normal style reach every cell of the
    /// workbook's sheets.
    /// </summary>
    public class Style
    {
        private sealed class StyleFormat : IFormatTarget
        {
            private readonly Style _Style;
            public StyleFormat(Style style) { _Style = style; }
            private Style Normal { get { return _Style._Owner.Normal; } }

            public string FontName
            {
                get { return _Style._FontName ?? Normal._FontName; }
                set { var old = FontName; _Style._FontName = value; _Style.Changed(FormatPart.FontName, old); }
            }
            public double FontSize
            {
                get { return _Style._FontSize ?? Normal._FontSize.Value; }
                set { var old = FontSize; _Style._FontSize = value; _Style.Changed(FormatPart.FontSize, old); }
            }
            public SpreadsheetHorizontalAlignment Horizontal
            {
                get { return _Style._Horizontal ?? Normal._Horizontal.Value; }
                set { var old = Horizontal; _Style._Horizontal = value; _Style.Changed(FormatPart.Horizontal, old); }
            }
            public SpreadsheetVerticalAlignment Vertical
            {
                get { return _Style._Vertical ?? Normal._Vertical.Value; }
                set { var old = Vertical; _Style._Vertical = value; _Style.Changed(FormatPart.Vertical, old); }
            }
        }

        private readonly StyleCollection _Owner;
        private string _FontName;
        private double? _FontSize;
        private SpreadsheetHorizontalAlignment? _Horizontal;
        private SpreadsheetVerticalAlignment? _Vertical;

        internal Style(StyleCollection owner, string name)
        {
            _Owner = owner;
            Name = name;
            var format = new StyleFormat(this);
            Font = new SpreadsheetFont(format);
            Alignment = new Alignment(format);
        }

        public string Name { get; }
        public SpreadsheetFont Font { get; }
        public Alignment Alignment { get; }

        internal bool IsNormal { get { return ReferenceEquals(this, _Owner.Normal); } }

        internal void InitNormal(IXLStyle defaults)
        {
            _FontName = defaults.Font.FontName;
            _FontSize = defaults.Font.FontSize;
            _Horizontal = XLMap.FromXL(defaults.Alignment.Horizontal);
            _Vertical = XLMap.FromXL(defaults.Alignment.Vertical);
        }

        private void Changed(FormatPart part, object oldValue)
        {
            if (IsNormal) _Owner.Workbook.ApplyNormalStyle(part, oldValue, this);
        }

        /// <summary>Reads one part of the format from an XL style.</summary>
        internal static object Read(IXLStyle style, FormatPart part)
        {
            switch (part)
            {
                case FormatPart.FontName: return style.Font.FontName;
                case FormatPart.FontSize: return style.Font.FontSize;
                case FormatPart.Horizontal: return XLMap.FromXL(style.Alignment.Horizontal);
                default: return XLMap.FromXL(style.Alignment.Vertical);
            }
        }

        /// <summary>Writes one part of the format into an XL style.</summary>
        internal static void Write(IXLStyle style, FormatPart part, object value)
        {
            switch (part)
            {
                case FormatPart.FontName: style.Font.FontName = (string)value; break;
                case FormatPart.FontSize: style.Font.FontSize = (double)value; break;
                case FormatPart.Horizontal: style.Alignment.Horizontal = XLMap.ToXL((SpreadsheetHorizontalAlignment)value); break;
                default: style.Alignment.Vertical = XLMap.ToXL((SpreadsheetVerticalAlignment)value); break;
            }
        }

        internal object Get(FormatPart part)
        {
            switch (part)
            {
                case FormatPart.FontName: return Font.Name;
                case FormatPart.FontSize: return Font.Size;
                case FormatPart.Horizontal: return Alignment.Horizontal;
                default: return Alignment.Vertical;
            }
        }

        /// <summary>Writes the Normal format, then this style's own settings, into an XL style.</summary>
        internal void ApplyTo(IXLStyle target)
        {
            Style normal = _Owner.Normal;
            target.Font.FontName = _FontName ?? normal._FontName;
            target.Font.FontSize = _FontSize ?? normal._FontSize.Value;
            target.Alignment.Horizontal = XLMap.ToXL(_Horizontal ?? normal._Horizontal.Value);
            target.Alignment.Vertical = XLMap.ToXL(_Vertical ?? normal._Vertical.Value);
        }
    }

    /// <summary>The workbook's cell styles. Asking for a name not yet there adds a style of that name.</summary>
    public class StyleCollection
    {
        private readonly Dictionary<string, Style> _Styles = new Dictionary<string, Style>(StringComparer.OrdinalIgnoreCase);

        internal StyleCollection(Workbook workbook)
        {
            Workbook = workbook;
            Normal = new Style(this, "Normal");
            _Styles[Normal.Name] = Normal;
        }

        internal Workbook Workbook { get; }
        internal Style Normal { get; }

        public Style this[BuiltInStyleId id]
        {
            get { return Normal; }
        }

        public Style this[string name]
        {
            get
            {
                if (string.IsNullOrEmpty(name)) throw new ArgumentNullException(nameof(name));
                if (!_Styles.TryGetValue(name, out Style style))
                {
                    style = new Style(this, name);
                    _Styles[name] = style;
                }
                return style;
            }
        }
    }

    /// <summary>One cell of a worksheet, by zero-based row and column.</summary>
    public class Cell
    {
        private readonly Worksheet _Sheet;
        private readonly IXLCell _Cell;

        internal Cell(Worksheet sheet, int rowIndex, int columnIndex)
        {
            if (rowIndex < 0) throw new ArgumentOutOfRangeException(nameof(rowIndex));
            if (columnIndex < 0) throw new ArgumentOutOfRangeException(nameof(columnIndex));
            _Sheet = sheet;
            _Cell = sheet.XL.Cell(rowIndex + 1, columnIndex + 1);
            var format = new CellFormat(_Cell);
            Font = new SpreadsheetFont(format);
            Alignment = new Alignment(format);
        }

        /// <summary>
        /// The value, null when the cell is empty. A formula cell gives its calculated value.
        /// Setting null empties the cell.
        /// </summary>
        public CellValue Value
        {
            get
            {
                XLCellValue v;
                try { v = _Cell.Value; }
                catch { v = _Cell.CachedValue; } // a formula ClosedXML cannot calculate: the value last saved with the file
                return CellValue.FromXL(v);
            }
            set
            {
                if (value == null) _Cell.Value = Blank.Value;
                else _Cell.Value = value.ToXL();
            }
        }

        /// <summary>Sets the value from any object: see <see cref="Value"/>; null and DBNull empty the cell.</summary>
        public void SetValue(object value)
        {
            Value = CellValue.FromObject(value);
        }

        /// <summary>The value as the cell's number format shows it; "" for an empty cell.</summary>
        public string DisplayText
        {
            get
            {
                try { return _Cell.GetFormattedString(); }
                catch { return Value == null ? "" : Value.ToString(); }
            }
        }

        /// <summary>The formula with its leading "=", or "" when the cell holds a plain value.</summary>
        public string Formula
        {
            get { return _Cell.HasFormula ? "=" + _Cell.FormulaA1 : ""; }
            set
            {
                string f = (value ?? "").Trim();
                if (f.StartsWith("=")) f = f.Substring(1);
                if (f.Length == 0) _Cell.FormulaA1 = string.Empty;
                else _Cell.FormulaA1 = f;
            }
        }

        /// <summary>The style last assigned (the Normal style when none was).</summary>
        public Style Style
        {
            get { return _Sheet.GetStyle(_Cell) ?? _Sheet.Workbook.Styles[BuiltInStyleId.Normal]; }
            set
            {
                Style style = value ?? _Sheet.Workbook.Styles[BuiltInStyleId.Normal];
                style.ApplyTo(_Cell.Style);
                _Sheet.SetStyle(_Cell, style);
            }
        }

        public SpreadsheetFont Font { get; }
        public Alignment Alignment { get; }

        /// <summary>The background colour; Color.Empty when the cell has none. Setting Color.Empty removes it.</summary>
        public Color FillColor
        {
            get { return _Cell.Style.Fill.PatternType == XLFillPatternValues.None ? Color.Empty : XLMap.ToColor(_Cell.Style.Fill.BackgroundColor); }
            set
            {
                if (value.IsEmpty || value.A == 0) _Cell.Style.Fill.PatternType = XLFillPatternValues.None;
                else _Cell.Style.Fill.BackgroundColor = XLColor.FromColor(value);
            }
        }

        internal IXLCell XL { get { return _Cell; } }
    }

    /// <summary>Cells of a worksheet by zero-based [row, column].</summary>
    public class CellCollection
    {
        private readonly Worksheet _Sheet;
        internal CellCollection(Worksheet sheet) { _Sheet = sheet; }

        public Cell this[int rowIndex, int columnIndex]
        {
            get { return new Cell(_Sheet, rowIndex, columnIndex); }
        }
    }

    /// <summary>A block of cells; an empty sheet's used range holds no cells.</summary>
    public class CellRange
    {
        internal CellRange(IXLRange range) { XL = range; }
        internal IXLRange XL { get; }

        public override string ToString() { return XL == null ? "" : XL.RangeAddress.ToStringRelative(); }
    }

    public class Column
    {
        internal Column(int index) { Index = index; }

        /// <summary>Zero-based: column A is 0.</summary>
        public int Index { get; }
    }

    public class ColumnCollection
    {
        private readonly Worksheet _Sheet;
        internal ColumnCollection(Worksheet sheet) { _Sheet = sheet; }

        public Column this[int index]
        {
            get
            {
                if (index < 0 || index >= XLHelper.MaxColumnNumber) throw new ArgumentOutOfRangeException(nameof(index));
                return new Column(index);
            }
        }

        /// <summary>Zero-based index of the last column holding a value or formula; -1 on an empty sheet.</summary>
        public int LastUsedIndex
        {
            get
            {
                IXLColumn c = _Sheet.XL.LastColumnUsed();
                return c == null ? -1 : c.ColumnNumber() - 1;
            }
        }

        /// <summary>Widens or narrows the columns first..last (zero-based, inclusive) to fit their contents.</summary>
        public void AutoFit(int firstColumnIndex, int lastColumnIndex)
        {
            if (lastColumnIndex < firstColumnIndex || lastColumnIndex < 0) return;
            _Sheet.XL.Columns(Math.Max(firstColumnIndex, 0) + 1, lastColumnIndex + 1).AdjustToContents();
        }
    }

    public class RowCollection
    {
        private readonly Worksheet _Sheet;
        internal RowCollection(Worksheet sheet) { _Sheet = sheet; }

        /// <summary>Zero-based index of the last row holding a value or formula; -1 on an empty sheet.</summary>
        public int LastUsedIndex
        {
            get
            {
                IXLRow r = _Sheet.XL.LastRowUsed();
                return r == null ? -1 : r.RowNumber() - 1;
            }
        }
    }

    public class Worksheet
    {
        // The style assigned to each cell, by its address; cells absent here have the Normal style.
        private readonly Dictionary<string, Style> _CellStyles = new Dictionary<string, Style>();

        internal Worksheet(Workbook workbook, IXLWorksheet sheet)
        {
            Workbook = workbook;
            XL = sheet;
            Cells = new CellCollection(this);
            Rows = new RowCollection(this);
            Columns = new ColumnCollection(this);
        }

        internal Workbook Workbook { get; }
        internal IXLWorksheet XL { get; }

        public string Name { get { return XL.Name; } }
        public CellCollection Cells { get; }
        public RowCollection Rows { get; }
        public ColumnCollection Columns { get; }

        /// <summary>The cell at zero-based [row, column], as Cells[row, column].</summary>
        public Cell this[int rowIndex, int columnIndex]
        {
            get { return Cells[rowIndex, columnIndex]; }
        }

        /// <summary>The smallest range holding every value and formula of the sheet.</summary>
        public CellRange GetUsedRange()
        {
            return new CellRange(XL.RangeUsed());
        }

        /// <summary>Empties the range: values, formulas and formats.</summary>
        public void Clear(CellRange range)
        {
            if (range == null) throw new ArgumentNullException(nameof(range));
            if (range.XL == null) return;
            foreach (IXLCell c in range.XL.Cells()) _CellStyles.Remove(c.Address.ToStringRelative());
            range.XL.Clear(XLClearOptions.All);
        }

        /// <summary>Default row height in document units (1/300 inch): 90 is 21.6 points.</summary>
        public double DefaultRowHeight
        {
            get { return Units.PointsToDocumentsF((float)XL.RowHeight); }
            set { XL.RowHeight = Units.DocumentsToPointsF((float)value); }
        }

        /// <summary>Keeps rows 0..rowOffset (zero-based, inclusive) in view when scrolling: FreezeRows(0) freezes the first row.</summary>
        public void FreezeRows(int rowOffset)
        {
            if (rowOffset < 0) throw new ArgumentOutOfRangeException(nameof(rowOffset));
            XL.SheetView.FreezeRows(rowOffset + 1);
        }

        internal int FrozenRowCount { get { return XL.SheetView.SplitRow; } }

        internal Style GetStyle(IXLCell cell)
        {
            _CellStyles.TryGetValue(cell.Address.ToStringRelative(), out Style style);
            return style;
        }

        internal void SetStyle(IXLCell cell, Style style)
        {
            string key = cell.Address.ToStringRelative();
            if (style.IsNormal) _CellStyles.Remove(key);
            else _CellStyles[key] = style;
        }
    }

    public class WorksheetCollection
    {
        private readonly List<Worksheet> _Sheets = new List<Worksheet>();

        internal WorksheetCollection() { }

        internal void Reset(IEnumerable<Worksheet> sheets)
        {
            _Sheets.Clear();
            _Sheets.AddRange(sheets);
        }

        public int Count { get { return _Sheets.Count; } }

        public Worksheet this[int index]
        {
            get { return _Sheets[index]; }
        }
    }

    public interface IWorkbook : IDisposable
    {
        WorksheetCollection Worksheets { get; }
        StyleCollection Styles { get; }

        /// <summary>Replaces the workbook with the .xlsx file; true once it is read.</summary>
        bool LoadDocument(string fileName);

        /// <summary>Writes the workbook to an .xlsx file.</summary>
        void SaveDocument(string fileName);
    }

    /// <summary>A workbook kept by ClosedXML. A new one holds one empty sheet, "Sheet1".</summary>
    public class Workbook : IWorkbook
    {
        private XLWorkbook _Book;

        public Workbook()
        {
            Worksheets = new WorksheetCollection();
            var book = new XLWorkbook();
            book.AddWorksheet("Sheet1");
            Attach(book);
        }

        public WorksheetCollection Worksheets { get; }
        public StyleCollection Styles { get; private set; }

        /// <summary>The sheet that is shown and edited by default: the one active in the file, else the first.</summary>
        internal Worksheet ActiveWorksheet
        {
            get
            {
                for (int i = 0; i < Worksheets.Count; i++)
                    if (Worksheets[i].XL.TabActive) return Worksheets[i];
                return Worksheets[0];
            }
        }

        public bool LoadDocument(string fileName)
        {
            if (fileName == null) throw new ArgumentNullException(nameof(fileName));
            if (IsXls(fileName)) throw new XlsNotSupportedException(fileName);
            XLWorkbook book;
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                book = new XLWorkbook(stream);
            if (book.Worksheets.Count == 0) book.AddWorksheet("Sheet1");
            XLWorkbook old = _Book;
            Attach(book);
            old?.Dispose();
            return true;
        }

        public void SaveDocument(string fileName)
        {
            if (fileName == null) throw new ArgumentNullException(nameof(fileName));
            if (string.Equals(Path.GetExtension(fileName), ".xls", StringComparison.OrdinalIgnoreCase))
                throw new XlsNotSupportedException(fileName);
            _Book.SaveAs(fileName);
        }

        public void Dispose()
        {
            _Book?.Dispose();
            _Book = null;
        }

        private void Attach(XLWorkbook book)
        {
            _Book = book;
            var sheets = new List<Worksheet>();
            foreach (IXLWorksheet ws in book.Worksheets) sheets.Add(new Worksheet(this, ws));
            Worksheets.Reset(sheets);
            Styles = new StyleCollection(this);
            Styles.Normal.InitNormal(book.Style);
        }

        /// <summary>
        /// Carries a change of the Normal style to the sheets: every cell that still had the old
        /// Normal setting takes the new one, as do cells made later; cells set otherwise keep theirs.
        /// </summary>
        internal void ApplyNormalStyle(FormatPart part, object oldValue, Style normal)
        {
            object newValue = normal.Get(part);
            Style.Write(_Book.Style, part, newValue);
            foreach (IXLWorksheet ws in _Book.Worksheets)
            {
                var keep = new List<KeyValuePair<IXLCell, object>>();
                foreach (IXLCell cell in ws.CellsUsed(XLCellsUsedOptions.All))
                {
                    object own = Style.Read(cell.Style, part);
                    if (!Equals(own, oldValue)) keep.Add(new KeyValuePair<IXLCell, object>(cell, own));
                }
                Style.Write(ws.Style, part, newValue);
                foreach (var k in keep) Style.Write(k.Key.Style, part, k.Value);
            }
        }

        // An .xls file is an OLE compound document: it starts with D0 CF 11 E0 A1 B1 1A E1.
        private static bool IsXls(string fileName)
        {
            byte[] ole = { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 };
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                var head = new byte[ole.Length];
                if (stream.Read(head, 0, head.Length) < head.Length) return false;
                for (int i = 0; i < ole.Length; i++) if (head[i] != ole[i]) return false;
                return true;
            }
        }
    }
}

namespace DevExpress.XtraSpreadsheet
{
    using DevExpress.Spreadsheet;

    /// <summary>
    /// A spreadsheet on a form: its Document's active sheet is shown read-only in a DataGridView
    /// (column letters, row numbers, each cell's display text, fill colour and alignment).
    /// </summary>
    public class SpreadsheetControl : UserControl
    {
        private readonly DataGridView _Grid;
        private readonly Workbook _Document = new Workbook();
        private int _UpdateCount;

        public SpreadsheetControl()
        {
            _Grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                RowHeadersWidth = 50,
                SelectionMode = DataGridViewSelectionMode.CellSelect,
                BackgroundColor = SystemColors.Window,
            };
            Controls.Add(_Grid);
        }

        public IWorkbook Document { get { return _Document; } }

        public Worksheet ActiveWorksheet { get { return _Document.ActiveWorksheet; } }

        /// <summary>Reads an .xlsx file into Document and shows it; true once it is read.</summary>
        public bool LoadDocument(string fileName)
        {
            bool loaded = _Document.LoadDocument(fileName);
            RefreshView();
            return loaded;
        }

        /// <summary>Holds back redrawing until the matching EndUpdate.</summary>
        public void BeginUpdate()
        {
            _UpdateCount++;
        }

        public void EndUpdate()
        {
            if (_UpdateCount > 0) _UpdateCount--;
            RefreshView();
        }

        public override void Refresh()
        {
            RefreshView();
            base.Refresh();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible) RefreshView();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _Document.Dispose();
            base.Dispose(disposing);
        }

        private void RefreshView()
        {
            if (_UpdateCount > 0 || IsDisposed) return;
            Worksheet sheet = ActiveWorksheet;
            int rowCount = sheet.Rows.LastUsedIndex + 1;
            int columnCount = sheet.Columns.LastUsedIndex + 1;

            _Grid.SuspendLayout();
            _Grid.Rows.Clear();
            _Grid.Columns.Clear();
            for (int c = 0; c < columnCount; c++)
            {
                var column = new DataGridViewTextBoxColumn
                {
                    HeaderText = ColumnLetters(c),
                    SortMode = DataGridViewColumnSortMode.NotSortable,
                };
                _Grid.Columns.Add(column);
            }
            if (columnCount > 0 && rowCount > 0)
            {
                _Grid.Rows.Add(rowCount);
                int frozen = sheet.FrozenRowCount;
                for (int r = 0; r < rowCount; r++)
                {
                    DataGridViewRow row = _Grid.Rows[r];
                    row.HeaderCell.Value = (r + 1).ToString(CultureInfo.InvariantCulture);
                    if (r < frozen) row.Frozen = true;
                    for (int c = 0; c < columnCount; c++)
                    {
                        Cell cell = sheet.Cells[r, c];
                        DataGridViewCell view = row.Cells[c];
                        view.Value = cell.DisplayText;
                        Color fill = cell.FillColor;
                        if (!fill.IsEmpty) view.Style.BackColor = fill;
                        view.Style.Alignment = ToGridAlignment(cell.Alignment.Horizontal, cell.Alignment.Vertical, cell.Value);
                    }
                }
            }
            if (columnCount > 0) _Grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            _Grid.ResumeLayout();
        }

        private static DataGridViewContentAlignment ToGridAlignment(SpreadsheetHorizontalAlignment h, SpreadsheetVerticalAlignment v, CellValue value)
        {
            int col; // 0 left, 1 centre, 2 right
            switch (h)
            {
                case SpreadsheetHorizontalAlignment.Center:
                case SpreadsheetHorizontalAlignment.CenterContinuous: col = 1; break;
                case SpreadsheetHorizontalAlignment.Right: col = 2; break;
                case SpreadsheetHorizontalAlignment.General:
                    // General puts numbers and dates on the right, text on the left.
                    col = value != null && (value.Type == CellValueType.Numeric || value.Type == CellValueType.DateTime) ? 2 : 0; break;
                default: col = 0; break;
            }
            int row = v == SpreadsheetVerticalAlignment.Top ? 0 : v == SpreadsheetVerticalAlignment.Bottom ? 2 : 1;
            DataGridViewContentAlignment[] map =
            {
                DataGridViewContentAlignment.TopLeft, DataGridViewContentAlignment.TopCenter, DataGridViewContentAlignment.TopRight,
                DataGridViewContentAlignment.MiddleLeft, DataGridViewContentAlignment.MiddleCenter, DataGridViewContentAlignment.MiddleRight,
                DataGridViewContentAlignment.BottomLeft, DataGridViewContentAlignment.BottomCenter, DataGridViewContentAlignment.BottomRight,
            };
            return map[row * 3 + col];
        }

        private static string ColumnLetters(int index)
        {
            string name = "";
            for (int n = index + 1; n > 0; n = (n - 1) / 26)
                name = (char)('A' + (n - 1) % 26) + name;
            return name;
        }
    }
}
