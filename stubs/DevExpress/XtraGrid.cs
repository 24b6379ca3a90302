// Stand-in for DevExpress.XtraGrid: a grid control whose GridView shows its DataSource through a DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraGrid.Columns
{
    public class GridSummaryItem
    {
        public SummaryItemType SummaryType { get; set; } = SummaryItemType.None;
        public string FieldName { get; set; } = "";
        public string DisplayFormat { get; set; } = "";

        /// <summary>
        /// The summary of the column's values (null values left out).
        /// </summary>
        public object GetValue(IList<object> pValues)
        {
            var values = pValues.Where(v => v != null && v != DBNull.Value).ToList();
            switch (SummaryType)
            {
                case SummaryItemType.Count: return pValues.Count;
                case SummaryItemType.Sum: return values.Sum(v => ToDecimal(v));
                case SummaryItemType.Average: return values.Count == 0 ? 0m : values.Average(v => ToDecimal(v));
                case SummaryItemType.Min: return values.Count == 0 ? null : values.Min();
                case SummaryItemType.Max: return values.Count == 0 ? null : values.Max();
                default: return null;
            }
        }

        /// <summary>
        /// The summary formatted by DisplayFormat.
        /// </summary>
        public string GetText(IList<object> pValues)
        {
            var result = GetValue(pValues);
            if (result == null) return "";
            if (string.IsNullOrEmpty(DisplayFormat)) return Convert.ToString(result);
            if (DisplayFormat.Contains("{0")) return string.Format(DisplayFormat, result);
            return (result as IFormattable)?.ToString(DisplayFormat, null) ?? result.ToString();
        }

        private static decimal ToDecimal(object pValue)
        {
            decimal value;
            return decimal.TryParse(Convert.ToString(pValue), out value) ? value : 0m;
        }
    }

    public class GridColumnSummaryItemCollection : List<GridSummaryItem>
    {
        public GridSummaryItem Add(SummaryItemType pType, string pFieldName = "", string pFormat = "")
        {
            var item = new GridSummaryItem { SummaryType = pType, FieldName = pFieldName, DisplayFormat = pFormat };
            Add(item);
            return item;
        }
    }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public bool FixedWidth { get; set; }
        public bool AllowMove { get; set; } = true;
        public bool AllowShowHide { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
    }

    /// <summary>
    /// A column of a GridView: the FieldName it shows, how, and with which editor (ColumnEdit).
    /// Changes are shown at once: the view lays its DataGridView columns out again.
    /// </summary>
    public class GridColumn : Component
    {
        private string _Caption = "";
        private string _FieldName = "";
        private int _Width = 75;
        private bool _Visible;
        private int _VisibleIndex = -1;
        private RepositoryItem _ColumnEdit;
        private UnboundColumnType _UnboundType = UnboundColumnType.Bound;

        internal DevExpress.XtraGrid.Views.Base.BaseView View;

        public string Name { get; set; } = "";
        public object Tag { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public GridColumnSummaryItemCollection Summary { get; } = new GridColumnSummaryItemCollection();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();

        public string Caption { get { return _Caption; } set { _Caption = value ?? ""; Changed(); } }
        public string FieldName { get { return _FieldName; } set { _FieldName = value ?? ""; Changed(); } }
        public int Width { get { return _Width; } set { _Width = value; Changed(); } }
        public RepositoryItem ColumnEdit { get { return _ColumnEdit; } set { _ColumnEdit = value; Changed(); } }
        public UnboundColumnType UnboundType { get { return _UnboundType; } set { _UnboundType = value; Changed(); } }

        public bool Visible
        {
            get { return _Visible; }
            set { _Visible = value; if (!value) _VisibleIndex = -1; Changed(); }
        }

        /// <summary>
        /// The place among the visible columns; -1 hides the column.
        /// </summary>
        public int VisibleIndex
        {
            get { return _VisibleIndex; }
            set { _VisibleIndex = value; _Visible = value >= 0; Changed(); }
        }

        /// <summary>
        /// The first summary of the column (one is added when there is none).
        /// </summary>
        public GridSummaryItem SummaryItem
        {
            get
            {
                if (Summary.Count == 0) Summary.Add(SummaryItemType.None, FieldName);
                return Summary[0];
            }
        }

        private void Changed()
        {
            View?.LayoutChanged();
        }
    }

    public class GridColumnCollection : List<GridColumn>
    {
        internal DevExpress.XtraGrid.Views.Base.BaseView View;

        public GridColumn this[string pFieldName]
        {
            get { return Find(c => string.Equals(c.FieldName, pFieldName, StringComparison.OrdinalIgnoreCase)); }
        }

        public new void Add(GridColumn pColumn)
        {
            base.Add(pColumn);
            pColumn.View = View;
            View?.LayoutChanged();
        }

        public GridColumn AddField(string pFieldName)
        {
            var column = new GridColumn { FieldName = pFieldName, Caption = pFieldName };
            Add(column);
            return column;
        }

        public new void AddRange(IEnumerable<GridColumn> pColumns)
        {
            foreach (var column in pColumns) { base.Add(column); column.View = View; }
            View?.LayoutChanged();
        }

        public new void Clear()
        {
            ForEach(c => c.View = null);
            base.Clear();
            View?.LayoutChanged();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    using DevExpress.XtraGrid.Columns;

    public class CellValueChangedEventArgs : EventArgs
    {
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public object Value { get; }

        public CellValueChangedEventArgs(int pRowHandle, GridColumn pColumn, object pValue)
        {
            RowHandle = pRowHandle;
            Column = pColumn;
            Value = pValue;
        }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public int PrevFocusedRowHandle { get; }
        public int FocusedRowHandle { get; }

        public FocusedRowChangedEventArgs(int pPrevFocusedRowHandle, int pFocusedRowHandle)
        {
            PrevFocusedRowHandle = pPrevFocusedRowHandle;
            FocusedRowHandle = pFocusedRowHandle;
        }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    /// <summary>
    /// Asks for the value of an unbound column in a row (IsGetData) or hands over an edited one.
    /// </summary>
    public class CustomColumnDataEventArgs : EventArgs
    {
        public GridColumn Column { get; }
        public int ListSourceRowIndex { get; }
        public object Row { get; }
        public bool IsGetData { get; }
        public bool IsSetData { get { return !IsGetData; } }
        public object Value { get; set; }

        public CustomColumnDataEventArgs(GridColumn pColumn, int pListSourceRowIndex, object pRow, bool pIsGetData, object pValue)
        {
            Column = pColumn;
            ListSourceRowIndex = pListSourceRowIndex;
            Row = pRow;
            IsGetData = pIsGetData;
            Value = pValue;
        }
    }

    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    /// <summary>
    /// A view of a GridControl's data: its columns and options; LayoutChanged shows a change.
    /// </summary>
    public abstract class BaseView : Component, ISupportInitialize
    {
        private int _InitCount;

        internal GridControl Grid;

        public string Name { get; set; } = "";

        public GridControl GridControl
        {
            get { return Grid; }
            set { if (value != null) value.MainView = this; else Grid = null; }
        }

        internal void LayoutChanged()
        {
            if (_InitCount == 0) Grid?.LayoutView();
        }

        public void BeginInit() { _InitCount++; }

        public void EndInit()
        {
            if (_InitCount > 0) _InitCount--;
            LayoutChanged();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;

    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public class GridViewAppearances
    {
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject ViewCaption { get; } = new AppearanceObject();
        public AppearanceObject TopNewRow { get; } = new AppearanceObject();
        public AppearanceObject GroupRow { get; } = new AppearanceObject();
        public AppearanceObject GroupPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupFooter { get; } = new AppearanceObject();
        public AppearanceObject GroupButton { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject FilterPanel { get; } = new AppearanceObject();
    }

    /// <summary>
    /// Options whose change is shown at once.
    /// </summary>
    public class GridOptions
    {
        internal BaseView View;

        protected void Changed()
        {
            View?.LayoutChanged();
        }
    }

    public class GridOptionsBehavior : GridOptions
    {
        private bool _Editable = true;
        public bool Editable { get { return _Editable; } set { _Editable = value; Changed(); } }
        public DefaultBoolean AllowAddRows { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowDeleteRows { get; set; } = DefaultBoolean.Default;
    }

    public class GridOptionsNavigation : GridOptions
    {
        public bool EnterMoveNextColumn { get; set; }
    }

    public class GridOptionsCustomization : GridOptions
    {
        private bool _AllowSort = true;
        public bool AllowSort { get { return _AllowSort; } set { _AllowSort = value; Changed(); } }
        /// <summary>
        /// In this stub AllowFilter, AllowGroup, AllowColumnMoving and AllowQuickHideColumns are
        /// only stored, and the table has no filtering or grouping. In DevExpress they turn those
        /// user actions on or off.
        /// </summary>
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
    }

    public class GridOptionsMenu : GridOptions
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
        public bool ShowAutoFilterRowItem { get; set; } = true;
        public bool ShowDateTimeGroupIntervalItems { get; set; } = true;
        public bool ShowGroupSortSummaryItems { get; set; } = true;
        public bool ShowSplitItem { get; set; } = true;
    }

    public class GridOptionsSelection : GridOptions
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
    }

    public class GridOptionsView : GridOptions
    {
        private bool _ShowFooter;
        private bool _ColumnAutoWidth = true;
        private bool _ShowIndicator = true;

        public bool ShowFooter { get { return _ShowFooter; } set { _ShowFooter = value; Changed(); } }
        public bool ColumnAutoWidth { get { return _ColumnAutoWidth; } set { _ColumnAutoWidth = value; Changed(); } }
        public bool ShowIndicator { get { return _ShowIndicator; } set { _ShowIndicator = value; Changed(); } }
        /// <summary>
        /// In this stub ShowGroupPanel is only stored and no group panel is drawn. In DevExpress,
        /// when it is true (the default), a panel above the column headers takes columns dragged
        /// there to group by them.
        /// </summary>
        public bool ShowGroupPanel { get; set; } = true;
        public bool AllowHtmlDrawHeaders { get; set; }
        public DevExpress.XtraEditors.Controls.FilterButtonShowMode HeaderFilterButtonShowMode { get; set; }
    }

    public class RowCellClickEventArgs : MouseEventArgs
    {
        public int RowHandle { get; }
        public GridColumn Column { get; }

        public RowCellClickEventArgs(MouseEventArgs pMouse, int pRowHandle, GridColumn pColumn)
            : base(pMouse.Button, pMouse.Clicks, pMouse.X, pMouse.Y, pMouse.Delta)
        {
            RowHandle = pRowHandle;
            Column = pColumn;
        }
    }

    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    /// <summary>
    /// The rows of a GridControl in a table. A row handle is the index of a row as the grid shows it
    /// (after sorting).
    /// </summary>
    public class GridView : BaseView
    {
        public event CellValueChangedEventHandler CellValueChanged;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event RowCellClickEventHandler RowCellClick;
        public event EventHandler DoubleClick;
        public event EventHandler Click;
        public event KeyEventHandler KeyDown;

        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public int ColumnPanelRowHeight { get; set; } = -1;

        private bool _Posting;

        public GridView()
        {
            Columns.View = this;
            foreach (var options in new GridOptions[] { OptionsBehavior, OptionsNavigation, OptionsCustomization, OptionsMenu, OptionsSelection, OptionsView })
                options.View = this;
            Appearance.Row.Changed += (sender, e) => LayoutChanged();
            Appearance.HeaderPanel.Changed += (sender, e) => LayoutChanged();
        }

        public GridView(GridControl pGrid) : this()
        {
            pGrid.MainView = this;
        }

        private DataGridView Table { get { return Grid?.Table; } }

        public int RowCount { get { return Table?.Rows.Count ?? 0; } }

        public int FocusedRowHandle
        {
            // With no focused row this stub gives -1, unlike DevExpress, which gives
            // GridControl.InvalidRowHandle there and uses -1 as the handle of a group row.
            get { return Table?.CurrentCell?.RowIndex ?? -1; }
            set
            {
                var table = Table;
                if (table == null || value < 0 || value >= table.Rows.Count) return;
                var cell = table.Rows[value].Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
                if (cell != null) table.CurrentCell = cell;
            }
        }

        public DataRow GetDataRow(int pRowHandle)
        {
            var table = Table;
            if (table == null || pRowHandle < 0 || pRowHandle >= table.Rows.Count) return null;
            return (table.Rows[pRowHandle].DataBoundItem as DataRowView)?.Row;
        }

        public DataRow GetFocusedDataRow()
        {
            return GetDataRow(FocusedRowHandle);
        }

        public object GetRowCellValue(int pRowHandle, string pFieldName)
        {
            var row = GetDataRow(pRowHandle);
            // Only rows bound through a DataRowView, and fields of their source table, give a
            // value in this stub. DevExpress also returns values of unbound columns and of rows
            // from other list sources.
            return row != null && row.Table.Columns.Contains(pFieldName) ? row[pFieldName] : null;
        }

        /// <summary>
        /// Ends the cell edit in progress, keeping the value typed; while that value is being
        /// posted (CellValueChanged) the editor is already closing and this does nothing.
        /// </summary>
        public void CloseEditor()
        {
            if (!_Posting) Table?.EndEdit();
        }

        /// <summary>
        /// Writes the focused row's edits into its data row.
        /// </summary>
        public void UpdateCurrentRow()
        {
            var table = Table;
            if (table == null) return;
            CloseEditor();
            if (table.DataSource != null && table.BindingContext != null)
                (table.BindingContext[table.DataSource, table.DataMember] as CurrencyManager)?.EndCurrentEdit();
        }

        public void BeginDataUpdate() { Grid?.BeginUpdate(); }
        public void EndDataUpdate() { Grid?.EndUpdate(); }
        /// <summary>
        /// This only repaints the DataGridView in this stub. DevExpress's RefreshData reads the
        /// rows from the data source again.
        /// </summary>
        public void RefreshData() { Table?.Refresh(); }

        /// <summary>
        /// Tells of a value posted from the editor, once: a change while it is handled is no second one.
        /// </summary>
        internal void RaiseCellValueChanged(int pRowHandle, GridColumn pColumn, object pValue)
        {
            if (_Posting) return;
            _Posting = true;
            try { CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(pRowHandle, pColumn, pValue)); }
            finally { _Posting = false; }
        }

        internal void RaiseFocusedRowChanged(int pPrevious, int pCurrent) { FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(pPrevious, pCurrent)); }
        internal void RaiseRowCellClick(MouseEventArgs pMouse, int pRowHandle, GridColumn pColumn) { RowCellClick?.Invoke(this, new RowCellClickEventArgs(pMouse, pRowHandle, pColumn)); }
        internal void RaiseClick(EventArgs e) { Click?.Invoke(this, e); }
        internal void RaiseDoubleClick(EventArgs e) { DoubleClick?.Invoke(this, e); }
        internal void RaiseKeyDown(KeyEventArgs e) { KeyDown?.Invoke(this, e); }
        internal bool HasUnboundData { get { return CustomUnboundColumnData != null; } }

        internal object GetUnboundValue(GridColumn pColumn, int pRowIndex, object pRow)
        {
            // This stub only asks for values (IsGetData) and never hands an edited value back.
            // DevExpress also raises CustomUnboundColumnData with IsSetData when an unbound cell
            // is edited. Here unbound columns are always read-only.
            var args = new CustomColumnDataEventArgs(pColumn, pRowIndex, pRow, true, null);
            CustomUnboundColumnData?.Invoke(this, args);
            return args.Value;
        }
    }
}

namespace DevExpress.XtraGrid
{
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;

    public class GridNavigator
    {
        public Padding Margin { get; set; }
    }

    public class ViewCollection : List<BaseView>
    {
    }

    public class RepositoryItemCollection : List<RepositoryItem>
    {
    }

    /// <summary>
    /// Shows its DataSource in a DataGridView through the columns of its MainView (a GridView; all
    /// the source's columns when the view has none), with a footer of column summaries when the
    /// view's ShowFooter is set.
    /// </summary>
    public class GridControl : UserControl, ISupportInitialize
    {
        private readonly DataGridView _Table = new DataGridView();
        private readonly Panel _Footer = new Panel { Dock = DockStyle.Bottom, Height = 26, Visible = false };
        private object _DataSource;
        private BaseView _MainView;
        private int _UpdateCount;
        private int _FocusedRow = -1;
        private bool _LayoutPending;

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public GridNavigator EmbeddedNavigator { get; } = new GridNavigator();
        public ViewCollection ViewCollection { get; } = new ViewCollection();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        public GridControl()
        {
            _Table.Dock = DockStyle.Fill;
            _Table.AllowUserToAddRows = false;
            _Table.AllowUserToDeleteRows = false;
            _Table.ReadOnly = true;
            _Table.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _Table.MultiSelect = false;
            _Table.AutoGenerateColumns = false;
            _Table.BackgroundColor = SystemColors.Window;
            _Table.CellFormatting += OnCellFormatting;
            _Table.CellValueChanged += OnCellValueChanged;
            _Table.CurrentCellDirtyStateChanged += OnCurrentCellDirtyStateChanged;
            _Table.CurrentCellChanged += (sender, e) => CheckFocusedRow();
            _Table.DataBindingComplete += (sender, e) => { CheckFocusedRow(); _Footer.Invalidate(); };
            _Table.CellMouseClick += OnCellMouseClick;
            _Table.CellMouseDoubleClick += OnCellMouseDoubleClick;
            _Table.KeyDown += (sender, e) => (_MainView as GridView)?.RaiseKeyDown(e);
            _Table.DataError += (sender, e) => e.ThrowException = false;
            _Table.Scroll += (sender, e) => _Footer.Invalidate();
            _Table.ColumnWidthChanged += (sender, e) => _Footer.Invalidate();
            _Table.RowsAdded += (sender, e) => _Footer.Invalidate();
            _Table.RowsRemoved += (sender, e) => _Footer.Invalidate();
            _Footer.Paint += OnFooterPaint;
            Controls.Add(_Table);
            Controls.Add(_Footer);
            MainView = new GridView();
        }

        public BaseView MainView
        {
            get { return _MainView; }
            set
            {
                if (_MainView != null && _MainView != value) _MainView.Grid = null;
                _MainView = value;
                if (value != null) value.Grid = this;
                LayoutView();
            }
        }

        public object DataSource
        {
            get { return _DataSource; }
            set { _DataSource = value; RefreshDataSource(); }
        }

        /// <summary>
        /// The DataGridView that shows the rows.
        /// </summary>
        public DataGridView Table { get { return _Table; } }

        public void BeginUpdate()
        {
            _UpdateCount++;
            _Table.SuspendLayout();
        }

        public void EndUpdate()
        {
            if (_UpdateCount > 0) _UpdateCount--;
            _Table.ResumeLayout();
            if (_UpdateCount == 0 && _LayoutPending) LayoutView();
            if (_UpdateCount == 0) { _Table.Invalidate(); _Footer.Invalidate(); }
        }

        public void RefreshDataSource()
        {
            LayoutView();
            _Table.DataSource = _DataSource;
            _Footer.Invalidate();
        }

        void ISupportInitialize.BeginInit() { BeginUpdate(); }
        void ISupportInitialize.EndInit() { EndUpdate(); LayoutView(); }

        private GridView View { get { return _MainView as GridView; } }

        private IEnumerable<GridColumn> VisibleColumns()
        {
            var view = View;
            if (view == null) return Enumerable.Empty<GridColumn>();
            return view.Columns.Where(c => c.Visible).Select((c, i) => new { c, i })
                .OrderBy(x => x.c.VisibleIndex < 0 ? int.MaxValue : x.c.VisibleIndex).ThenBy(x => x.i).Select(x => x.c);
        }

        private DataTable SourceTable()
        {
            return _DataSource as DataTable ?? (_DataSource as DataView)?.Table ?? (_DataSource as DataSet)?.Tables.Cast<DataTable>().FirstOrDefault();
        }

        /// <summary>
        /// Builds the DataGridView columns from the view's columns and options: each column's editor
        /// (ColumnEdit or the data type) chooses the DataGridView column type.
        /// </summary>
        internal void LayoutView()
        {
            _LayoutPending = _UpdateCount > 0 && _Table.Columns.Count > 0;
            if (_LayoutPending) return;
            var view = View;
            var source = SourceTable();
            var columns = VisibleColumns().ToList();
            if (view != null && view.Columns.Count == 0 && source != null)
            {
                foreach (DataColumn c in source.Columns) columns.Add(new GridColumn { FieldName = c.ColumnName, Caption = c.Caption, Width = 100, Visible = true });
            }
            int focused = FocusedRowIndex();
            _Table.Columns.Clear();
            bool editable = view == null || view.OptionsBehavior.Editable;
            foreach (var column in columns)
            {
                var dataType = source != null && source.Columns.Contains(column.FieldName) ? source.Columns[column.FieldName].DataType : null;
                var c = CreateColumn(column, dataType);
                bool unbound = column.UnboundType != UnboundColumnType.Bound;
                c.DataPropertyName = unbound ? "" : column.FieldName;
                c.Name = column.FieldName;
                c.HeaderText = string.IsNullOrEmpty(column.Caption) ? column.FieldName : column.Caption;
                c.Width = Math.Max(column.Width, 5);
                c.FillWeight = Math.Max(column.Width, 1);
                c.Resizable = column.OptionsColumn.FixedWidth ? DataGridViewTriState.False : DataGridViewTriState.True;
                c.ReadOnly = !editable || unbound || !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly;
                bool sortable = column.OptionsColumn.AllowSort == DefaultBoolean.True
                    || (column.OptionsColumn.AllowSort == DefaultBoolean.Default && (view == null || view.OptionsCustomization.AllowSort));
                c.SortMode = sortable && !unbound ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                if (!string.IsNullOrEmpty(column.DisplayFormat.FormatString) && !column.DisplayFormat.FormatString.Contains("{"))
                    c.DefaultCellStyle.Format = column.DisplayFormat.FormatString;
                c.DefaultCellStyle.Alignment = ToCellAlignment(column.AppearanceCell.TextOptions.HAlignment);
                c.HeaderCell.Style.Alignment = ToCellAlignment(column.AppearanceHeader.TextOptions.HAlignment);
                if (!column.AppearanceCell.BackColor.IsEmpty) c.DefaultCellStyle.BackColor = column.AppearanceCell.BackColor;
                if (!column.AppearanceCell.ForeColor.IsEmpty) c.DefaultCellStyle.ForeColor = column.AppearanceCell.ForeColor;
                if (column.AppearanceCell.Font != null) c.DefaultCellStyle.Font = column.AppearanceCell.Font;
                if (!column.AppearanceHeader.BackColor.IsEmpty) c.HeaderCell.Style.BackColor = column.AppearanceHeader.BackColor;
                c.Tag = column;
                _Table.Columns.Add(c);
            }
            if (view != null)
            {
                _Table.ReadOnly = !editable;
                _Table.EnableHeadersVisualStyles = view.Appearance.HeaderPanel.BackColor.IsEmpty;
                _Table.RowHeadersVisible = view.OptionsView.ShowIndicator;
                _Table.RowHeadersWidth = 24;
                _Table.AutoSizeColumnsMode = view.OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                _Table.EditMode = DataGridViewEditMode.EditOnEnter;
                if (view.Appearance.Row.Font != null)
                {
                    _Table.DefaultCellStyle.Font = view.Appearance.Row.Font;
                    _Table.RowTemplate.Height = view.Appearance.Row.Font.Height + 8;
                }
                if (view.Appearance.HeaderPanel.Font != null)
                {
                    _Table.ColumnHeadersDefaultCellStyle.Font = view.Appearance.HeaderPanel.Font;
                    // The header panel grows to its font, as the rows do.
                    _Table.ColumnHeadersHeight = Math.Max(_Table.ColumnHeadersHeight, view.Appearance.HeaderPanel.Font.Height + 8);
                }
                if (view.Appearance.FooterPanel.Font != null) _Footer.Font = view.Appearance.FooterPanel.Font;
                _Footer.Height = _Footer.Font.Height + 10;
                _Footer.Visible = view.OptionsView.ShowFooter;
            }
            if (focused >= 0 && focused < _Table.Rows.Count) View.FocusedRowHandle = focused;
            _Footer.Invalidate();
        }

        private int FocusedRowIndex()
        {
            return _Table.CurrentCell?.RowIndex ?? -1;
        }

        private static DataGridViewColumn CreateColumn(GridColumn pColumn, Type pDataType)
        {
            var edit = pColumn.ColumnEdit;
            if (edit is RepositoryItemCheckEdit || (edit == null && pDataType == typeof(bool)))
                return new DataGridViewCheckBoxColumn();
            var lookup = edit as RepositoryItemLookUpEditBase;
            if (lookup != null)
            {
                var c = new DataGridViewComboBoxColumn { DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing, CellTemplate = new LookUpCell() };
                SetLookup(c, lookup);
                return c;
            }
            var combo = edit as RepositoryItemComboBox;
            if (combo != null)
            {
                var c = new DataGridViewComboBoxColumn { DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing };
                foreach (var item in combo.Items) c.Items.Add(item);
                return c;
            }
            if (edit is RepositoryItemImageEdit || edit is RepositoryItemPictureEdit)
                return new DataGridViewImageColumn { ImageLayout = DataGridViewImageCellLayout.Zoom };
            return new DataGridViewTextBoxColumn();
        }

        private static void SetLookup(DataGridViewComboBoxColumn pColumn, RepositoryItemLookUpEditBase pLookup)
        {
            if (pLookup.DataSource == null || pColumn.DataSource == pLookup.DataSource) return;
            pColumn.DisplayMember = pLookup.DisplayMember;
            pColumn.ValueMember = pLookup.ValueMember;
            pColumn.DataSource = pLookup.DataSource;
        }

        /// <summary>
        /// A cell of a look-up column: shows the DisplayMember of the look-up row whose ValueMember is
        /// its value; its drop-down lists the look-up's rows and posts the chosen row's ValueMember.
        /// </summary>
        private class LookUpCell : DataGridViewComboBoxCell
        {
            private RepositoryItemLookUpEditBase Lookup { get { return (OwningColumn?.Tag as GridColumn)?.ColumnEdit as RepositoryItemLookUpEditBase; } }

            protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
            {
                return Lookup?.GetDisplayText(value) ?? "";
            }

            public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
            {
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
                var editor = DataGridView.EditingControl as ComboBox;
                var lookup = Lookup;
                if (editor == null || lookup == null) return;
                editor.DisplayMember = lookup.DisplayMember;
                editor.ValueMember = lookup.ValueMember;
                editor.DataSource = lookup.DataSource;
                editor.SelectedItem = lookup.GetRowByKeyValue(GetValue(rowIndex));
            }

            public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
            {
                var row = (DataGridView?.EditingControl as ComboBox)?.SelectedItem;
                return row != null ? RepositoryItemLookUpEditBase.GetMember(row, Lookup.ValueMember) : Value;
            }
        }

        private static DataGridViewContentAlignment ToCellAlignment(HorzAlignment pAlignment)
        {
            switch (pAlignment)
            {
                case HorzAlignment.Center: return DataGridViewContentAlignment.MiddleCenter;
                case HorzAlignment.Far: return DataGridViewContentAlignment.MiddleRight;
                default: return DataGridViewContentAlignment.MiddleLeft;
            }
        }

        private static GridColumn ColumnOf(DataGridView pTable, int pIndex)
        {
            return pIndex >= 0 && pIndex < pTable.Columns.Count ? pTable.Columns[pIndex].Tag as GridColumn : null;
        }

        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            var column = ColumnOf(_Table, e.ColumnIndex);
            if (column == null || e.RowIndex < 0) return;
            if (column.UnboundType != UnboundColumnType.Bound && View != null && View.HasUnboundData)
            {
                var row = _Table.Rows[e.RowIndex].DataBoundItem;
                var list = _Table.DataSource as IList ?? (_Table.DataSource as IListSource)?.GetList();
                e.Value = View.GetUnboundValue(column, list?.IndexOf(row) ?? e.RowIndex, row);
                e.FormattingApplied = false;
            }
            var lookup = column.ColumnEdit as RepositoryItemLookUpEditBase;
            var comboColumn = _Table.Columns[e.ColumnIndex] as DataGridViewComboBoxColumn;
            if (lookup != null && comboColumn != null) SetLookup(comboColumn, lookup);
            if (column.ColumnEdit is RepositoryItemComboBox && comboColumn != null && e.Value != null && e.Value != DBNull.Value && !comboColumn.Items.Contains(e.Value))
                comboColumn.Items.Add(e.Value);
            if (column.DisplayFormat.FormatString.Contains("{") && e.Value != null && e.Value != DBNull.Value)
            {
                e.Value = column.DisplayFormat.GetDisplayText(e.Value);
                e.FormattingApplied = true;
            }
        }

        private void OnCurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (_Table.IsCurrentCellDirty && (_Table.CurrentCell is DataGridViewCheckBoxCell || _Table.CurrentCell is DataGridViewComboBoxCell))
                _Table.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            var column = ColumnOf(_Table, e.ColumnIndex);
            if (column == null || e.RowIndex < 0) return;
            View?.RaiseCellValueChanged(e.RowIndex, column, _Table.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            _Footer.Invalidate();
        }

        private void CheckFocusedRow()
        {
            int current = FocusedRowIndex();
            if (current == _FocusedRow) return;
            int previous = _FocusedRow;
            _FocusedRow = current;
            View?.RaiseFocusedRowChanged(previous, current);
        }

        private void OnCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0) return;
            View?.RaiseClick(e);
            var column = ColumnOf(_Table, e.ColumnIndex);
            if (column != null) View?.RaiseRowCellClick(e, e.RowIndex, column);
            column?.ColumnEdit?.RaiseClick(_Table);
        }

        private void OnCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0) View?.RaiseDoubleClick(e);
        }

        /// <summary>
        /// Draws each visible column's summaries under it.
        /// </summary>
        private void OnFooterPaint(object sender, PaintEventArgs e)
        {
            var view = View;
            if (view == null) return;
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, 0, _Footer.Width, 0);
            foreach (DataGridViewColumn c in _Table.Columns)
            {
                var column = c.Tag as GridColumn;
                if (column == null || !c.Visible) continue;
                if (!column.Summary.Any(s => s.SummaryType != SummaryItemType.None)) continue;
                var rect = _Table.GetColumnDisplayRectangle(c.Index, false);
                if (rect.Width <= 0) continue;
                var texts = Summaries(column).Select(item => item.Key.GetText(item.Value));
                var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis;
                if (column.AppearanceCell.TextOptions.HAlignment == HorzAlignment.Far) flags |= TextFormatFlags.Right;
                else if (column.AppearanceCell.TextOptions.HAlignment == HorzAlignment.Center) flags |= TextFormatFlags.HorizontalCenter;
                TextRenderer.DrawText(e.Graphics, string.Join(" ", texts), _Footer.Font,
                    new Rectangle(rect.X + 2, 1, rect.Width - 4, _Footer.Height - 2), ForeColor, flags);
            }
        }

        /// <summary>
        /// The column's summaries, each with the values of its field in the shown rows.
        /// </summary>
        private List<KeyValuePair<GridSummaryItem, IList<object>>> Summaries(GridColumn pColumn)
        {
            return pColumn.Summary.Where(s => s.SummaryType != SummaryItemType.None).Select(item =>
            {
                string field = string.IsNullOrEmpty(item.FieldName) ? pColumn.FieldName : item.FieldName;
                var values = new List<object>();
                foreach (DataGridViewRow row in _Table.Rows)
                {
                    var rowView = row.DataBoundItem as DataRowView;
                    values.Add(rowView != null && rowView.Row.Table.Columns.Contains(field) ? rowView[field] : null);
                }
                return new KeyValuePair<GridSummaryItem, IList<object>>(item, values);
            }).ToList();
        }

        /// <summary>
        /// Writes the visible columns and rows, as the grid shows them, to an .xlsx file, and the
        /// footer's summaries under them when the view shows its footer.
        /// </summary>
        public void ExportToXlsx(string pFile)
        {
            ExportToXlsx(pFile, new DevExpress.XtraPrinting.XlsxExportOptions());
        }

        public void ExportToXlsx(string pFile, DevExpress.XtraPrinting.XlsxExportOptions pOptions)
        {
            _Table.EndEdit();
            using (var workbook = new XLWorkbook())
            {
                var sheet = workbook.Worksheets.Add("Sheet");
                sheet.ShowGridLines = pOptions.ShowGridLines;
                var columns = _Table.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
                for (int i = 0; i < columns.Count; i++)
                {
                    var cell = sheet.Cell(1, i + 1);
                    cell.Value = columns[i].HeaderText;
                    cell.Style.Font.Bold = true;
                }
                bool asText = pOptions.TextExportMode == DevExpress.XtraPrinting.TextExportMode.Text;
                for (int r = 0; r < _Table.Rows.Count; r++)
                {
                    for (int i = 0; i < columns.Count; i++)
                    {
                        var gridCell = _Table.Rows[r].Cells[columns[i].Index];
                        var cell = sheet.Cell(r + 2, i + 1);
                        object value = gridCell.Value;
                        if (asText || gridCell is DataGridViewComboBoxCell || (columns[i].Tag as GridColumn)?.UnboundType != UnboundColumnType.Bound)
                            value = gridCell.FormattedValue;
                        SetCellValue(cell, value);
                        if (value is DateTime) cell.Style.DateFormat.Format = string.IsNullOrEmpty(columns[i].DefaultCellStyle.Format) ? "yyyy/MM/dd" : columns[i].DefaultCellStyle.Format;
                    }
                }
                for (int i = 0; View != null && View.OptionsView.ShowFooter && i < columns.Count; i++)
                {
                    var summaries = columns[i].Tag is GridColumn ? Summaries((GridColumn)columns[i].Tag) : null;
                    if (summaries == null || summaries.Count == 0) continue;
                    var cell = sheet.Cell(_Table.Rows.Count + 2, i + 1);
                    SetCellValue(cell, asText || summaries.Count > 1 ? string.Join(" ", summaries.Select(item => item.Key.GetText(item.Value)))
                        : summaries[0].Key.GetValue(summaries[0].Value));
                    cell.Style.Font.Bold = true;
                }
                sheet.Columns().AdjustToContents();
                workbook.SaveAs(pFile);
            }
        }

        internal static void SetCellValue(IXLCell pCell, object pValue)
        {
            if (pValue == null || pValue == DBNull.Value) return;
            if (pValue is DateTime) pCell.Value = (DateTime)pValue;
            else if (pValue is bool) pCell.Value = (bool)pValue;
            else if (pValue is decimal || pValue is double || pValue is float || pValue is int || pValue is long || pValue is short || pValue is byte)
                pCell.Value = Convert.ToDouble(pValue);
            else if (pValue is byte[] || pValue is Image) return;
            else pCell.Value = pValue.ToString();
        }
    }
}
