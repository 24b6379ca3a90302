using System;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraPivotGrid;
using DevExpress.Utils;
using EvlaViaCore.Database;

namespace rental.Report.Account
{
    /// <summary>
    /// 收支報表: by record (flat_code) and month, what came in (the receivables paid by an Invoice,
    /// by inv_paydate) and what went out (the paid FlatPayment lines, by their lot's date), the
    /// outgoings as negative amounts so each total is the net.
    /// </summary>
    public class PivotInOutReport : GridReport
    {
        public PivotInOutReport()
        {
            InitGrid();
        }

        public void InitGrid()
        {
            UsePivotGrid();

            var aControl = GetPivodGrid();

            // Rows nest by record, then income or outgo, then item. Moving a field changes how the
            // subtotals group.
            aControl.Fields.Add("flat_code", PivotArea.RowArea);
            aControl.Fields.Add("item_type", PivotArea.RowArea);
            aControl.Fields.Add("item_name", PivotArea.RowArea);
            aControl.Fields.Add("item_month", PivotArea.ColumnArea);
            aControl.Fields.Add("item_amount", PivotArea.DataArea);

            aControl.Fields["flat_code"].Caption = "編號";
            aControl.Fields["item_type"].Caption = "收支";
            aControl.Fields["item_name"].Caption = "項目";
            aControl.Fields["item_month"].Caption = "月份";
            aControl.Fields["item_amount"].Caption = "金額";

            aControl.Fields["item_amount"].CellFormat.FormatType = FormatType.Numeric;
            aControl.Fields["item_amount"].CellFormat.FormatString = Common.PriceFormat;
            // The grand totals get the same price format as the cells, so they print alike.
            aControl.Fields["item_amount"].GrandTotalCellFormat.FormatType = FormatType.Numeric;
            aControl.Fields["item_amount"].GrandTotalCellFormat.FormatString = Common.PriceFormat;

            // Exports cell values rather than the formatted text, so Excel gets numbers it can
            // sum.
            OnSaveToExcel += (sender, e) =>
            {
                e.Options.TextExportMode = DevExpress.XtraPrinting.TextExportMode.Value;
            };
        }

        public void LoadData(string pCaption, EventType pType, DateTime pStartDate, DateTime pEndDate)
        {
            // The pickers choose months: the range runs from the first day of the start month to the end of the end month.
            DateTime lStartDate = new DateTime(pStartDate.Year, pStartDate.Month, 1);
            // The end is the first day after the end month and the queries use it with "<", so the
            // whole last day counts. A start anywhere in month 3 and an end anywhere in month 5
            // query from day 1 of month 3 up to, but not including, day 1 of month 6. The caption
            // takes one day off to show the last day of month 5.
            DateTime lEndDate = new DateTime(pEndDate.Year, pEndDate.Month, 1).AddMonths(1);
            // Line breaks in the caption become spaces first, and then "{r}" becomes a line break.
            // In the other order the inserted breaks would be flattened again.
            GridViewCaption = string.Format("{0} ({1:yyyy/MM/dd} - {2:yyyy/MM/dd})", pCaption.Replace("\r\n", " ").Replace("{r}", "\r\n"), lStartDate, lEndDate.AddDays(-1));

            // The inner join on Invoice keeps only receivables tied to an Invoice row, dated by
            // when that invoice was paid. The left join on Account leaves item_name empty when
            // there is no account.
            var lIncome = new CommandInfo(@"select Flat.flat_code, Account.acc_name as item_name
                                            , Invoice.inv_paydate as item_date, FlatExpense.exp_amount as item_amount
                                            from FlatExpense
                                            inner join Flat on Flat._auto_id = FlatExpense.exp_flat_auto_id
                                            inner join Invoice on Invoice._auto_id = FlatExpense.exp_inv_auto_id
                                            left join Account on Account._auto_id = FlatExpense.exp_acc_auto_id
                                            where Flat.flat_type = @0
                                            and Invoice.inv_paydate >= @1 and Invoice.inv_paydate < @2");
            lIncome.AddParameter("@0", System.Data.DbType.Int32, (int)pType);
            lIncome.AddParameter("@1", System.Data.DbType.DateTime, lStartDate);
            lIncome.AddParameter("@2", System.Data.DbType.DateTime, lEndDate);

            // Only paid lines count (flp_pay_auto_id > -1). A line is dated by its PaymentLot, or
            // by its own flp_date when no lot row joins. The isnull is written out again in the
            // where clause because the item_date alias cannot be used there.
            var lOutgo = new CommandInfo(@"select Flat.flat_code, ChartOfAccount.coa_name as item_name
                                            , isnull(PaymentLot.plot_date, FlatPayment.flp_date) as item_date, FlatPayment.flp_total as item_amount
                                            from FlatPayment
                                            inner join Flat on Flat._auto_id = FlatPayment.flp_flat_auto_id
                                            left join PaymentLot on PaymentLot._auto_id = FlatPayment.flp_pay_auto_id
                                            left join ChartOfAccount on ChartOfAccount._auto_id = FlatPayment.flp_coa_auto_id
                                            where Flat.flat_type = @0
                                            and FlatPayment.flp_pay_auto_id > -1
                                            and isnull(PaymentLot.plot_date, FlatPayment.flp_date) >= @1
                                            and isnull(PaymentLot.plot_date, FlatPayment.flp_date) < @2");
            lOutgo.AddParameter("@0", System.Data.DbType.Int32, (int)pType);
            lOutgo.AddParameter("@1", System.Data.DbType.DateTime, lStartDate);
            lOutgo.AddParameter("@2", System.Data.DbType.DateTime, lEndDate);

            DataTable lTable = new DataTable();
            lTable.Columns.Add("flat_code", typeof(string));
            lTable.Columns.Add("item_type", typeof(string));
            lTable.Columns.Add("item_name", typeof(string));
            lTable.Columns.Add("item_month", typeof(string));
            lTable.Columns.Add("item_amount", typeof(decimal));

            // When a query fails or returns no table, that side is left out and the grid shows the
            // other side alone.
            if (Common.DBController.Execute(lIncome) && lIncome.ResultDataTable != null)
            {
                foreach (DataRow lRow in lIncome.ResultDataTable.Rows)
                {
                    // The month key is "yyyy/MM", so months of different years stay in separate
                    // columns and sort in order as plain strings.
                    lTable.Rows.Add(lRow["flat_code"].ToString(), "收入", lRow["item_name"].ToString()
                        , Convert.ToDateTime(lRow["item_date"]).ToString("yyyy/MM"), Convert.ToDecimal(lRow["item_amount"]));
                }
            }
            if (Common.DBController.Execute(lOutgo) && lOutgo.ResultDataTable != null)
            {
                foreach (DataRow lRow in lOutgo.ResultDataTable.Rows)
                {
                    // Outgoings are negated so that every subtotal and total in the pivot is
                    // income minus outgo.
                    lTable.Rows.Add(lRow["flat_code"].ToString(), "支出", lRow["item_name"].ToString()
                        , Convert.ToDateTime(lRow["item_date"]).ToString("yyyy/MM"), -Convert.ToDecimal(lRow["item_amount"]));
                }
            }

            MainDataView = new DataView(lTable);
            GetPivodGrid().DataSource = MainDataView;
            // Column widths are fitted after the new data is bound.
            GetPivodGrid().BestFit();
        }

        public static void OnShowForm(string pCaption, EventType pType)
        {
            var _Grid = new PivotInOutReport();
            var _Search = new FlatCountGridSearch();

            // Loads once with the search control's starting dates, then again on every search.
            _Grid.LoadData(pCaption, pType, _Search.DateStart, _Search.DateEnd);
            _Search.OnSearch += (object sender, EventArgs e) =>
            {
                _Grid.LoadData(pCaption, pType, _Search.DateStart, _Search.DateEnd);
                _Grid.FocusGrid();
            };

            GridReport.OnShowForm(pCaption, _Grid, _Search);
        }
    }
}
