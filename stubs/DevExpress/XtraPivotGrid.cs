// Stand-in for DevExpress.XtraPivotGrid: pivot fields (row, column and data areas) summed over a data source, shown in a grid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using DevExpress.Utils;

namespace DevExpress.XtraPivotGrid
{
    public enum PivotArea { RowArea, ColumnArea, FilterArea, DataArea }
    public enum PivotGridValueType { Value, Total, GrandTotal, CustomTotal }
    public enum PivotSortMode { Default, Custom }

    public class PivotFieldAppearances
    {
        public AppearanceObject Cell { get; } = new AppearanceObject();
        public AppearanceObject Header { get; } = new AppearanceObject();
        public AppearanceObject Value { get; } = new AppearanceObject();
        public AppearanceObject ValueTotal { get; } = new AppearanceObject();
        public AppearanceObject ValueGrandTotal { get; } = new AppearanceObject();
        public AppearanceObject FieldValueGrandTotal { get; } = new AppearanceObject();
    }

    public class PivotGridFieldBase
    {
        public string FieldName { get; set; } = "";
        public string Caption { get; set; } = "";
        public PivotArea Area { get; set; }
        public int Width { get; set; } = 100;
        public PivotSortMode SortMode { get; set; }
        public FormatInfo CellFormat { get; } = new FormatInfo();
        public FormatInfo GrandTotalCellFormat { get; } = new FormatInfo();
        public PivotFieldAppearances Appearance { get; } = new PivotFieldAppearances();

        /// <summary>
        /// The text of a summed value: the grand total format where one is set, else the cell format.
        /// </summary>
        internal string FormatCell(object pValue, bool pGrandTotal)
        {
            var format = pGrandTotal && !string.IsNullOrEmpty(GrandTotalCellFormat.FormatString) ? GrandTotalCellFormat : CellFormat;
            return format.GetDisplayText(pValue);
        }
    }

    public class PivotGridField : PivotGridFieldBase
    {
    }

    /// <summary>
    /// The fields of a pivot grid. Adding a field name that is already there moves that field to
    /// the new area instead of adding it twice.
    /// </summary>
    public class PivotGridFieldCollection<T> : Collection<T> where T : PivotGridFieldBase, new()
    {
        internal event EventHandler Changed;

        public T this[string pFieldName]
        {
            get { return this.FirstOrDefault(f => f.FieldName == pFieldName); }
        }

        public T Add(string pFieldName, PivotArea pArea)
        {
            var field = this[pFieldName];
            if (field != null)
            {
                field.Area = pArea;
                return field;
            }
            field = new T { FieldName = pFieldName, Caption = pFieldName, Area = pArea };
            Add(field);
            return field;
        }

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class PivotGridAppearances
    {
        public AppearanceObject GrandTotalCell { get; } = new AppearanceObject();
        public AppearanceObject HeaderArea { get; } = new AppearanceObject();
        public AppearanceObject RowHeaderArea { get; } = new AppearanceObject();
        public AppearanceObject TotalCell { get; } = new AppearanceObject();
        public AppearanceObject DataHeaderArea { get; } = new AppearanceObject();
        public AppearanceObject Cell { get; } = new AppearanceObject();
        public AppearanceObject SelectedCell { get; } = new AppearanceObject();
        public AppearanceObject FieldHeader { get; } = new AppearanceObject();
        public AppearanceObject FieldValue { get; } = new AppearanceObject();
        public AppearanceObject FieldValueGrandTotal { get; } = new AppearanceObject();
        public AppearanceObject FieldValueTotal { get; } = new AppearanceObject();
    }

    public class PivotGridOptionsView
    {
        public bool ShowRowGrandTotals { get; set; } = true;
    }

    public class PivotGridCustomFieldSortEventArgs : EventArgs
    {
        private readonly IList<DataRow> _Rows;

        internal PivotGridCustomFieldSortEventArgs(IList<DataRow> pRows, PivotGridField pField, int pRow1, int pRow2)
        {
            _Rows = pRows;
            Field = pField;
            ListSourceRowIndex1 = pRow1;
            ListSourceRowIndex2 = pRow2;
        }

        public PivotGridField Field { get; }
        public int ListSourceRowIndex1 { get; }
        public int ListSourceRowIndex2 { get; }
        public int Result { get; set; }
        public bool Handled { get; set; }

        public object GetListSourceColumnValue(int pListSourceRowIndex, string pColumnName)
        {
            return ListSource.GetValue(_Rows[pListSourceRowIndex], pColumnName);
        }
    }

    public class PivotCellDisplayTextEventArgs : EventArgs
    {
        private readonly PivotTable _Table;
        private readonly int _Row, _Column;

        internal PivotCellDisplayTextEventArgs(PivotTable pTable, int pRow, int pColumn, PivotGridField pDataField, string pDisplayText)
        {
            _Table = pTable;
            _Row = pRow;
            _Column = pColumn;
            DataField = pDataField;
            Value = pTable.GetValue(pRow, pColumn, pDataField);
            DisplayText = pDisplayText;
        }

        public PivotGridField DataField { get; }
        public object Value { get; }
        public string DisplayText { get; set; }

        /// <summary>
        /// The sum of another data field in the same cell; null for a field that is not in the data area.
        /// </summary>
        public object GetCellValue(PivotGridField pDataField)
        {
            return _Table.GetValue(_Row, _Column, pDataField);
        }
    }

    /// <summary>
    /// The rows of a data source: a DataSet (its DataMember table, then relations named after
    /// dots), a DataTable, a DataView or a list of DataRow / DataRowView; null without a source.
    /// </summary>
    internal static class ListSource
    {
        public static List<DataRow> GetRows(object pDataSource, string pDataMember)
        {
            if (pDataSource == null) return null;
            var parts = string.IsNullOrEmpty(pDataMember) ? new string[0] : pDataMember.Split('.');
            var set = pDataSource as DataSet;
            if (set != null)
            {
                var table = parts.Length > 0 ? set.Tables[parts[0]] : set.Tables.Count > 0 ? set.Tables[0] : null;
                if (table == null) return new List<DataRow>();
                var rows = GetRows(table, "");
                foreach (var name in parts.Skip(1))
                {
                    var relation = set.Relations[name];
                    if (relation == null) break;
                    rows = rows.SelectMany(r => r.GetChildRows(relation)).ToList();
                }
                return rows;
            }
            var dataTable = pDataSource as DataTable;
            if (dataTable != null) return dataTable.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted).ToList();
            var view = pDataSource as DataView;
            if (view != null) return view.Cast<DataRowView>().Select(r => r.Row).ToList();
            var list = pDataSource as IEnumerable;
            if (list != null)
                return list.Cast<object>().Select(o => o is DataRowView ? ((DataRowView)o).Row : o as DataRow).Where(r => r != null).ToList();
            return new List<DataRow>();
        }

        public static object GetValue(DataRow pRow, string pColumn)
        {
            if (pRow == null || string.IsNullOrEmpty(pColumn) || !pRow.Table.Columns.Contains(pColumn)) return null;
            var value = pRow[pColumn];
            return value == DBNull.Value ? null : value;
        }
    }

    /// <summary>
    /// One row or column of a pivot: the values of the axis fields, or the grand total.
    /// </summary>
    internal class PivotItem
    {
        public object[] Values;
        public PivotGridValueType ValueType;
        public int FirstRow;
    }

    /// <summary>
    /// The pivot computed from a data source: the distinct value combinations of the row fields
    /// and of the column fields, each data field summed per cell, and the grand totals.
    /// </summary>
    internal class PivotTable
    {
        public List<PivotGridFieldBase> RowFields, ColumnFields, DataFields;
        public List<PivotItem> Rows, Columns;
        public IList<DataRow> Source;
        private readonly Dictionary<string, decimal?> _Sums = new Dictionary<string, decimal?>();

        /// <summary>
        /// Builds the pivot. pCompare, when given, may order two values of a field by two source
        /// row indexes; it returns null to leave them to the default order by value.
        /// </summary>
        public static PivotTable Build(IList<DataRow> pSource, IEnumerable<PivotGridFieldBase> pFields, bool pRowGrandTotal, Func<PivotGridFieldBase, int, int, int?> pCompare)
        {
            var fields = pFields.ToList();
            var table = new PivotTable
            {
                Source = pSource ?? new List<DataRow>(),
                RowFields = fields.Where(f => f.Area == PivotArea.RowArea).ToList(),
                ColumnFields = fields.Where(f => f.Area == PivotArea.ColumnArea).ToList(),
                DataFields = fields.Where(f => f.Area == PivotArea.DataArea).ToList()
            };
            // Only Value items and one GrandTotal item are built, so outer row or column fields
            // get no subtotal rows. DevExpress shows such totals by default.
            table.Rows = table.Items(table.RowFields, pCompare);
            table.Columns = table.Items(table.ColumnFields, pCompare);
            if (table.RowFields.Count == 0) table.Rows.Clear();
            if (table.ColumnFields.Count == 0) table.Columns.Clear();
            if (pRowGrandTotal || table.Rows.Count == 0) table.Rows.Add(new PivotItem { Values = new object[0], ValueType = PivotGridValueType.GrandTotal });
            // The column grand total is always added, with no option to hide it. DevExpress can
            // turn it off through OptionsView.ShowColumnGrandTotals.
            table.Columns.Add(new PivotItem { Values = new object[0], ValueType = PivotGridValueType.GrandTotal });
            table.Sum();
            return table;
        }

        private static string Key(object[] pValues)
        {
            return string.Join("\u0001", pValues.Select(v => v == null ? "\u0002" : Convert.ToString(v)));
        }

        private List<PivotItem> Items(List<PivotGridFieldBase> pFields, Func<PivotGridFieldBase, int, int, int?> pCompare)
        {
            var items = new Dictionary<string, PivotItem>();
            for (int i = 0; i < Source.Count; i++)
            {
                var values = pFields.Select(f => ListSource.GetValue(Source[i], f.FieldName)).ToArray();
                var key = Key(values);
                if (!items.ContainsKey(key)) items.Add(key, new PivotItem { Values = values, ValueType = PivotGridValueType.Value, FirstRow = i });
            }
            var comparer = Comparer<PivotItem>.Create((a, b) =>
            {
                for (int level = 0; level < pFields.Count; level++)
                {
                    int? custom = pFields[level].SortMode == PivotSortMode.Custom && pCompare != null ? pCompare(pFields[level], a.FirstRow, b.FirstRow) : null;
                    int result = custom ?? CompareValues(a.Values[level], b.Values[level]);
                    if (result != 0) return result;
                }
                return 0;
            });
            return items.Values.OrderBy(i => i, comparer).ToList();
        }

        private static int CompareValues(object a, object b)
        {
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            if (a.GetType() == b.GetType() && a is IComparable) return ((IComparable)a).CompareTo(b);
            return string.CompareOrdinal(Convert.ToString(a), Convert.ToString(b));
        }

        private static decimal? ToNumber(object pValue)
        {
            if (pValue == null) return null;
            if (pValue is IConvertible && !(pValue is string) && !(pValue is DateTime) && !(pValue is bool)) return Convert.ToDecimal(pValue);
            decimal number;
            return decimal.TryParse(Convert.ToString(pValue), out number) ? number : (decimal?)null;
        }

        /// <summary>
        /// Each data field is always summed here. DevExpress lets a field's SummaryType choose
        /// another aggregate, such as count or average, with sum as the default.
        /// </summary>
        private void Sum()
        {
            var rowIndex = Rows.Select((item, i) => new { item, i }).Where(x => x.item.ValueType == PivotGridValueType.Value).ToDictionary(x => Key(x.item.Values), x => x.i);
            var columnIndex = Columns.Select((item, i) => new { item, i }).Where(x => x.item.ValueType == PivotGridValueType.Value).ToDictionary(x => Key(x.item.Values), x => x.i);
            int grandRow = Rows.FindIndex(r => r.ValueType == PivotGridValueType.GrandTotal);
            int grandColumn = Columns.Count - 1;
            foreach (var row in Source)
            {
                int r;
                if (!rowIndex.TryGetValue(Key(RowFields.Select(f => ListSource.GetValue(row, f.FieldName)).ToArray()), out r)) r = -1;
                int c;
                if (!columnIndex.TryGetValue(Key(ColumnFields.Select(f => ListSource.GetValue(row, f.FieldName)).ToArray()), out c)) c = -1;
                foreach (var field in DataFields)
                {
                    var number = ToNumber(ListSource.GetValue(row, field.FieldName));
                    if (number == null) continue;
                    foreach (var rr in new[] { r, grandRow }.Where(x => x >= 0).Distinct())
                        foreach (var cc in new[] { c, grandColumn }.Where(x => x >= 0).Distinct())
                            Add(rr, cc, field, number.Value);
                }
            }
        }

        private string CellKey(int pRow, int pColumn, PivotGridFieldBase pField)
        {
            return pRow + "," + pColumn + "," + DataFields.IndexOf(pField);
        }

        private void Add(int pRow, int pColumn, PivotGridFieldBase pField, decimal pValue)
        {
            var key = CellKey(pRow, pColumn, pField);
            decimal? sum;
            _Sums.TryGetValue(key, out sum);
            _Sums[key] = (sum ?? 0) + pValue;
        }

        /// <summary>
        /// The sum of a data field in a cell; null when no row had a value there.
        /// </summary>
        public object GetValue(int pRow, int pColumn, PivotGridFieldBase pField)
        {
            decimal? sum;
            if (pField == null || !DataFields.Contains(pField) || !_Sums.TryGetValue(CellKey(pRow, pColumn, pField), out sum)) return null;
            return sum;
        }

        public bool IsGrandTotal(int pRow, int pColumn)
        {
            return Rows[pRow].ValueType == PivotGridValueType.GrandTotal || Columns[pColumn].ValueType == PivotGridValueType.GrandTotal;
        }

        public static string ValueText(object pValue)
        {
            if (pValue is DateTime) return ((DateTime)pValue).ToShortDateString();
            return Convert.ToString(pValue);
        }
    }

    /// <summary>
    /// A pivot grid on a DataGridView: one column per row field, one per column value and data
    /// field, and the grand totals; rebuilt when the data source or the fields change.
    /// </summary>
    public class PivotGridControl : UserControl
    {
        private readonly DataGridView _Grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            ReadOnly = true,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            RowHeadersVisible = false,
            BackgroundColor = SystemColors.Window,
            AutoGenerateColumns = false
        };
        private object _DataSource;
        private bool _RefreshQueued;

        public PivotGridControl()
        {
            Controls.Add(_Grid);
            Fields.Changed += (s, e) => QueueRefresh();
        }

        public PivotGridFieldCollection<PivotGridField> Fields { get; } = new PivotGridFieldCollection<PivotGridField>();
        public PivotGridAppearances Appearance { get; } = new PivotGridAppearances();
        public PivotGridOptionsView OptionsView { get; } = new PivotGridOptionsView();
        public event EventHandler<PivotGridCustomFieldSortEventArgs> CustomFieldSort;
        public event EventHandler<PivotCellDisplayTextEventArgs> CustomCellDisplayText;

        public object DataSource
        {
            get { return _DataSource; }
            set { _DataSource = value; RefreshData(); }
        }

        /// <summary>
        /// Writes the field list (one "field|area|caption|width" line each) for RestoreLayoutFromStream.
        /// </summary>
        public void SaveLayoutToStream(Stream pStream)
        {
            // This writes plain "field|area|caption|width" lines, whereas DevExpress saves a
            // layout as XML. A stream saved by one cannot be restored by the other.
            var writer = new StreamWriter(pStream);
            foreach (var field in Fields) writer.WriteLine(string.Join("|", field.FieldName, field.Area, field.Caption, field.Width));
            writer.Flush();
        }

        public void BestFit()
        {
            RefreshData();
            _Grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
        }

        private void QueueRefresh()
        {
            if (_RefreshQueued || !IsHandleCreated) return;
            _RefreshQueued = true;
            BeginInvoke(new Action(RefreshData));
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            RefreshData();
        }

        internal PivotTable BuildTable()
        {
            var rows = ListSource.GetRows(_DataSource, "");
            return PivotTable.Build(rows, Fields, OptionsView.ShowRowGrandTotals, (field, row1, row2) =>
            {
                if (CustomFieldSort == null) return null;
                var e = new PivotGridCustomFieldSortEventArgs(rows, (PivotGridField)field, row1, row2);
                CustomFieldSort(this, e);
                return e.Handled ? e.Result : (int?)null;
            });
        }

        /// <summary>
        /// Recomputes the pivot and fills the grid with it.
        /// </summary>
        public void RefreshData()
        {
            _RefreshQueued = false;
            var table = BuildTable();
            _Grid.Columns.Clear();
            _Grid.Rows.Clear();
            var font = Appearance.Cell.Font ?? Font;
            _Grid.DefaultCellStyle.Font = font;
            _Grid.ColumnHeadersDefaultCellStyle.Font = Appearance.FieldHeader.Font ?? font;
            // Mono leaves the rows and headers at the default font's height and draws no text
            // that does not fit in them.
            _Grid.RowTemplate.Height = font.Height + 8;
            _Grid.ColumnHeadersHeight = Math.Max(_Grid.ColumnHeadersHeight, _Grid.ColumnHeadersDefaultCellStyle.Font.Height + 8);
            foreach (var field in table.RowFields)
                _Grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = field.Caption, Width = field.Width, SortMode = DataGridViewColumnSortMode.NotSortable });
            foreach (var column in table.Columns)
                foreach (var field in table.DataFields)
                {
                    var header = column.ValueType == PivotGridValueType.GrandTotal
                        ? (table.ColumnFields.Count == 0 || table.DataFields.Count > 1 ? field.Caption : "Grand Total")
                        : string.Join(" / ", column.Values.Select(PivotTable.ValueText)) + (table.DataFields.Count > 1 ? " - " + field.Caption : "");
                    var gridColumn = new DataGridViewTextBoxColumn { HeaderText = header, Width = field.Width, SortMode = DataGridViewColumnSortMode.NotSortable };
                    gridColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    _Grid.Columns.Add(gridColumn);
                }
            if (_Grid.Columns.Count == 0) return;
            for (int r = 0; r < table.Rows.Count; r++)
            {
                var cells = new List<object>();
                var row = table.Rows[r];
                if (row.ValueType == PivotGridValueType.GrandTotal) cells.AddRange(table.RowFields.Select((f, i) => (object)(i == 0 ? "Grand Total" : "")));
                else cells.AddRange(row.Values.Select(v => (object)PivotTable.ValueText(v)));
                for (int c = 0; c < table.Columns.Count; c++)
                    foreach (PivotGridField field in table.DataFields)
                    {
                        var text = field.FormatCell(table.GetValue(r, c, field), table.IsGrandTotal(r, c));
                        if (CustomCellDisplayText != null)
                        {
                            var e = new PivotCellDisplayTextEventArgs(table, r, c, field, text);
                            CustomCellDisplayText(this, e);
                            text = e.DisplayText;
                        }
                        cells.Add(text);
                    }
                int index = _Grid.Rows.Add(cells.ToArray());
                if (row.ValueType == PivotGridValueType.GrandTotal)
                    _Grid.Rows[index].DefaultCellStyle.Font = Appearance.GrandTotalCell.Font ?? new Font(font, FontStyle.Bold);
            }
        }

        /// <summary>
        /// Writes the pivot to an .xlsx file as the grid shows it: the headers, the rows and the
        /// grand totals; TextExportMode.Value writes the sums as numbers instead of their text.
        /// </summary>
        public void ExportToXlsx(string pFile, DevExpress.XtraPrinting.XlsxExportOptions pOptions)
        {
            var table = BuildTable();
            bool asText = pOptions.TextExportMode == DevExpress.XtraPrinting.TextExportMode.Text;
            using (var workbook = new XLWorkbook())
            {
                var sheet = workbook.Worksheets.Add("Sheet");
                sheet.ShowGridLines = pOptions.ShowGridLines;
                for (int c = 0; c < _Grid.Columns.Count; c++)
                {
                    sheet.Cell(1, c + 1).Value = _Grid.Columns[c].HeaderText;
                    sheet.Cell(1, c + 1).Style.Font.Bold = true;
                }
                for (int r = 0; r < _Grid.Rows.Count; r++)
                {
                    for (int c = 0; c < _Grid.Columns.Count; c++)
                    {
                        int data = c - table.RowFields.Count;
                        var cell = sheet.Cell(r + 2, c + 1);
                        DevExpress.XtraGrid.GridControl.SetCellValue(cell, asText || data < 0 ? _Grid.Rows[r].Cells[c].Value
                            : table.GetValue(r, data / table.DataFields.Count, table.DataFields[data % table.DataFields.Count]));
                        cell.Style.Font.Bold = table.Rows[r].ValueType == PivotGridValueType.GrandTotal;
                    }
                }
                sheet.Columns().AdjustToContents();
                workbook.SaveAs(pFile);
            }
        }
    }
}
