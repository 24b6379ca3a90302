// Stand-in for the maker's memdb.controls.grid: a list of rows on a DataGridView that reloads on request.
using System;
using System.Data;
using System.Windows.Forms;

namespace memdb.controls
{
    public class grid : UserControl
    {
        private readonly DataGridView _View = new DataGridView();

        /// <summary>
        /// Raised by ReloadData: the handler queries and calls SetDataTable.
        /// </summary>
        public event EventHandler ReloadDataRequest;

        /// <summary>
        /// Raised when a row is double-clicked.
        /// </summary>
        public event EventHandler DataRowClicked;

        public grid()
        {
            _View.Dock = DockStyle.Fill;
            _View.AllowUserToAddRows = false;
            _View.AllowUserToDeleteRows = false;
            _View.ReadOnly = true;
            _View.RowHeadersVisible = false;
            _View.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _View.MultiSelect = false;
            _View.AutoGenerateColumns = false;
            // A click gives the list the keyboard focus, as it does on Windows, so the form's keys reach its buttons.
            _View.MouseDown += (s, e) => _View.Focus();
            _View.CellDoubleClick += (s, e) =>
            {
                if (e.RowIndex < 0) return;
                DataRowClicked?.Invoke(this, EventArgs.Empty);
                // The row's window has closed by now and Mono left the keyboard focus nowhere.
                _View.Focus();
            };
            Controls.Add(_View);
        }

        public DataGridView GetDataGridView()
        {
            return _View;
        }

        public DataRow GetDataRow()
        {
            return _View.GetDataRow();
        }

        /// <summary>
        /// A new, detached row of the shown table, for a form to fill before it is saved.
        /// </summary>
        public DataRow GetNewRow()
        {
            var view = _View.DataSource as DataView;
            return view != null ? view.Table.NewRow() : null;
        }

        public void ReloadData()
        {
            ReloadDataRequest?.Invoke(this, EventArgs.Empty);
        }

        public void SetDataTable(DataView pView)
        {
            _View.DataSource = pView;
        }

        /// <summary>
        /// Clears the columns before a new set is added.
        /// </summary>
        public void StartAddColumn()
        {
            _View.Columns.Clear();
        }

        /// <summary>
        /// Ends a set of columns: the last one takes the room left.
        /// </summary>
        public void EndAddColumn()
        {
            if (_View.Columns.Count > 0) _View.Columns[_View.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        public DataGridViewColumn AddColumn(string pCaption, string pField, int pWidth, Type pType, DataGridViewContentAlignment pAlignment, string pFormat = "")
        {
            var column = new DataGridViewTextBoxColumn();
            column.HeaderText = pCaption;
            column.DataPropertyName = pField;
            column.Name = pField;
            // A width below 1 (the callers' -1) keeps the default width.
            if (pWidth > 0) column.Width = pWidth;
            column.ValueType = pType;
            column.DefaultCellStyle.Alignment = pAlignment;
            if (!string.IsNullOrEmpty(pFormat)) column.DefaultCellStyle.Format = pFormat;
            _View.Columns.Add(column);
            return column;
        }
    }
}
