using System;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraPivotGrid;
using DevExpress.Utils;
using EvlaViaCore.Database;

namespace rental.Report.Account
{
    /// <summary>
    /// 全年收入報表: the receivables paid in one year (by Invoice.inv_paydate), by record
    /// (flat_code) and item (Account), one column a month.
    /// </summary>
    public class PivotYearReport : GridReport
    {
        public PivotYearReport()
        {
            InitGrid();
        }

        public void InitGrid()
        {
            UsePivotGrid();

            var aControl = GetPivodGrid();

            aControl.Fields.Add("flat_code", PivotArea.RowArea);
            aControl.Fields.Add("item_name", PivotArea.RowArea);
            aControl.Fields.Add("item_month", PivotArea.ColumnArea);
            aControl.Fields.Add("item_amount", PivotArea.DataArea);

            aControl.Fields["flat_code"].Caption = "編號";
            aControl.Fields["item_name"].Caption = "項目";
            aControl.Fields["item_month"].Caption = "月份";
            aControl.Fields["item_amount"].Caption = "金額";

            aControl.Fields["item_amount"].CellFormat.FormatType = FormatType.Numeric;
            aControl.Fields["item_amount"].CellFormat.FormatString = Common.PriceFormat;
            aControl.Fields["item_amount"].GrandTotalCellFormat.FormatType = FormatType.Numeric;
            aControl.Fields["item_amount"].GrandTotalCellFormat.FormatString = Common.PriceFormat;

            OnSaveToExcel += (sender, e) =>
            {
                e.Options.TextExportMode = DevExpress.XtraPrinting.TextExportMode.Value;
            };
        }

        public void LoadData(string pCaption, EventType pType, int pYear)
        {
            // Line breaks in the caption become spaces before "{r}" becomes a line break, so the
            // inserted breaks survive.
            GridViewCaption = string.Format("{0} ({1})", pCaption.Replace("\r\n", " ").Replace("{r}", "\r\n"), pYear);

            var lQuery = new CommandInfo(@"select Flat.flat_code, Account.acc_name as item_name
                                            , Invoice.inv_paydate as item_date, FlatExpense.exp_amount as item_amount
                                            from FlatExpense
                                            inner join Flat on Flat._auto_id = FlatExpense.exp_flat_auto_id
                                            inner join Invoice on Invoice._auto_id = FlatExpense.exp_inv_auto_id
                                            left join Account on Account._auto_id = FlatExpense.exp_acc_auto_id
                                            where Flat.flat_type = @0
                                            and Invoice.inv_paydate >= @1 and Invoice.inv_paydate < @2");
            lQuery.AddParameter("@0", System.Data.DbType.Int32, (int)pType);
            // Payments from 1 January of pYear up to, but not including, 1 January of the next
            // year.
            lQuery.AddParameter("@1", System.Data.DbType.DateTime, new DateTime(pYear, 1, 1));
            lQuery.AddParameter("@2", System.Data.DbType.DateTime, new DateTime(pYear + 1, 1, 1));

            DataTable lTable = new DataTable();
            lTable.Columns.Add("flat_code", typeof(string));
            lTable.Columns.Add("item_name", typeof(string));
            lTable.Columns.Add("item_month", typeof(string));
            lTable.Columns.Add("item_amount", typeof(decimal));

            // When the query fails or returns no table, the grid stays empty.
            if (Common.DBController.Execute(lQuery) && lQuery.ResultDataTable != null)
            {
                foreach (DataRow lRow in lQuery.ResultDataTable.Rows)
                {
                    // The key is only the two-digit month, which is enough because the query holds
                    // a single year. "01" to "12" sort in calendar order as strings, and a month
                    // with no payments gets no column.
                    lTable.Rows.Add(lRow["flat_code"].ToString(), lRow["item_name"].ToString()
                        , Convert.ToDateTime(lRow["item_date"]).ToString("MM"), Convert.ToDecimal(lRow["item_amount"]));
                }
            }

            MainDataView = new DataView(lTable);
            GetPivodGrid().DataSource = MainDataView;
            GetPivodGrid().BestFit();
        }

        public static void OnShowForm(string pCaption, EventType pType)
        {
            var _Grid = new PivotYearReport();
            var _Search = new YearSearch();

            // Loads once for the starting year, then again on every search.
            _Grid.LoadData(pCaption, pType, _Search.Year);
            _Search.OnSearch += (object sender, EventArgs e) =>
            {
                _Grid.LoadData(pCaption, pType, _Search.Year);
                _Grid.FocusGrid();
            };

            GridReport.OnShowForm(pCaption, _Grid, _Search);
        }

        /// <summary>
        /// The year to report, this year to begin with.
        /// </summary>
        class YearSearch : UserControl
        {
            public event EventHandler OnSearch = delegate { };

            private NumericUpDown aYear;
            private memdb.controls.button aSearch;

            public YearSearch()
            {
                this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
                this.Height = 40;

                var label1 = new Label();
                label1.AutoSize = true;
                label1.Location = new System.Drawing.Point(3, 9);
                label1.Text = "年份:";

                aYear = new NumericUpDown();
                aYear.Location = new System.Drawing.Point(60, 5);
                aYear.Size = new System.Drawing.Size(90, 28);
                aYear.Minimum = 1900;
                aYear.Maximum = 9999;
                // Starts on the current year, which lies within the 1900 to 9999 range.
                aYear.Value = DateTime.Today.Year;

                aSearch = new memdb.controls.button();
                aSearch.Caption = "尋找";
                aSearch.Text = "尋找";
                aSearch.Location = new System.Drawing.Point(160, 4);
                aSearch.Size = new System.Drawing.Size(83, 31);
                // OnSearch starts with an empty delegate, so raising it needs no null check.
                aSearch.Click += (sender, e) => { OnSearch(this, new EventArgs()); };

                this.Controls.Add(label1);
                this.Controls.Add(aYear);
                this.Controls.Add(aSearch);
            }

            /// <summary>
            /// The up-down control holds a decimal, so its value is converted to a whole year here.
            /// </summary>
            public int Year { get { return Convert.ToInt32(aYear.Value); } }
        }
    }
}
