// Stand-in for DevExpress.XtraGrid: a grid control whose GridView shows its DataSource through a DataGridView.
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraGrid.Columns
{
    public class GridSummaryItem
    {
        public DevExpress.Data.SummaryItemType SummaryType;
        public string FieldName;
        public string DisplayFormat;
    }

    public class GridColumnSummaryItemCollection : List<GridSummaryItem>
    {
        public GridSummaryItem Add(DevExpress.Data.SummaryItemType pType, string pFieldName, string pFormat)
        {
            var item = new GridSummaryItem { SummaryType = pType, FieldName = pFieldName, DisplayFormat = pFormat };
            Add(item);
            return item;
        }
    }

    public class GridColumn
    {
        public string Caption { get; set; } = "";
        public string FieldName { get; set; } = "";
        public string Name { get; set; } = "";
        public int Width { get; set; } = 100;
        public bool Visible { get; set; } = true;
        public int VisibleIndex { get; set; } = -1;
        public object Tag { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public GridColumnSummaryItemCollection Summary { get; } = new GridColumnSummaryItemCollection();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
    }

    public class GridColumnCollection : List<GridColumn>
    {
        public GridColumn this[string pFieldName]
        {
            get { return Find(c => string.Equals(c.FieldName, pFieldName, StringComparison.OrdinalIgnoreCase)); }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Columns;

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

    public class GridOptionsBehavior { public bool Editable { get; set; } = true; }
    public class GridOptionsNavigation { public bool EnterMoveNextColumn { get; set; } }
    public class GridOptionsCustomization { public bool AllowFilter { get; set; } = true; public bool AllowSort { get; set; } = true; }
    public class GridOptionsMenu { public bool EnableColumnMenu { get; set; } = true; public bool EnableFooterMenu { get; set; } = true; public bool EnableGroupPanelMenu { get; set; } = true; }
    public class GridOptionsSelection { public bool EnableAppearanceFocusedCell { get; set; } = true; public bool EnableAppearanceFocusedRow { get; set; } = true; }
    public class GridOptionsView { public bool ShowGroupPanel { get; set; } = true; public bool ShowFooter { get; set; } public bool ColumnAutoWidth { get; set; } = true; public bool AllowHtmlDrawHeaders { get; set; } }

    /// <summary>
    /// The view of a GridControl: its columns and options; the rows are shown by the control's DataGridView.
    /// </summary>
    public class GridView
    {
        internal GridControl Grid;

        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public string Name { get; set; } = "";

        public GridView()
        {
        }

        public GridView(GridControl pGrid)
        {
            Grid = pGrid;
        }
    }
}

namespace DevExpress.XtraGrid
{
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;

    public class GridControl : UserControl
    {
        private readonly DataGridView _Table = new DataGridView();
        private object _DataSource;
        private GridView _MainView;

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public GridControl()
        {
            _Table.Dock = DockStyle.Fill;
            _Table.AllowUserToAddRows = false;
            _Table.AllowUserToDeleteRows = false;
            _Table.ReadOnly = true;
            _Table.RowHeadersVisible = false;
            _Table.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _Table.MultiSelect = false;
            _Table.AutoGenerateColumns = false;
            Controls.Add(_Table);
            MainView = new GridView(this);
        }

        public GridView MainView
        {
            get { return _MainView; }
            set { _MainView = value; if (value != null) value.Grid = this; }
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

        /// <summary>
        /// Shows the data source again with the view's columns (all the source's columns when the view has none).
        /// </summary>
        public void RefreshDataSource()
        {
            _Table.Columns.Clear();
            var view = MainView;
            var table = _DataSource as DataTable ?? (_DataSource as DataView)?.Table;
            var columns = new List<GridColumn>();
            if (view != null && view.Columns.Count > 0) columns.AddRange(view.Columns.FindAll(c => c.Visible));
            else if (table != null)
            {
                foreach (DataColumn c in table.Columns) columns.Add(new GridColumn { FieldName = c.ColumnName, Caption = c.Caption });
            }
            foreach (var column in columns)
            {
                var c = new DataGridViewTextBoxColumn();
                c.DataPropertyName = column.FieldName;
                c.Name = column.FieldName;
                c.HeaderText = string.IsNullOrEmpty(column.Caption) ? column.FieldName : column.Caption;
                c.Width = column.Width;
                if (!string.IsNullOrEmpty(column.DisplayFormat.FormatString)) c.DefaultCellStyle.Format = column.DisplayFormat.FormatString;
                if (column.AppearanceCell.TextOptions.HAlignment == HorzAlignment.Far) c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                else if (column.AppearanceCell.TextOptions.HAlignment == HorzAlignment.Center) c.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                c.Tag = column;
                _Table.Columns.Add(c);
            }
            _Table.DataSource = _DataSource;
        }
    }
}
