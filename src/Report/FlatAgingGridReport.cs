/*
 * Builds an aging report of flat charges, with one row per flat showing overall unpaid, paid and
 * total amounts and a prepaid amount, followed by twelve 30-day buckets and one older bucket, each
 * split into unpaid, paid and total. InitGrid creates the grid columns, and their field names must
 * match the DataTable columns that LoadData selects or adds. LoadData reads expense rows from two
 * tables into one table and sums them per flat and per date range using filter expressions.
 * OnShowForm wires the report to a search panel and reloads data when the date changes or an
 * invoice or contract editor is used.
 */
using DevExpress.XtraGrid.Columns;
using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using memdb;

namespace rental.Report
{
    /// <summary>
    /// Grid report whose columns are fixed once by InitGrid and whose rows are rebuilt by each
    /// LoadData call.
    /// </summary>
    public class FlatAgingGridReport : GridReport
    {
        /// <summary>
        /// Container created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Sets up only the component container; grid columns are added later by InitGrid.
        /// </summary>
        public FlatAgingGridReport()
        {
            this.InitializeComponent();
        }

        public void InitGrid(DateTime pDateTime)
        {
            // Shared by the overall total column and by every bucket's total column.
            var TotalCaptionStr = "總應收";

            var gv = GetGridView();

            // Each field name here binds to a column that LoadData selects or adds, so renaming
            // one side without the other leaves that grid column empty.
            Common.AddNewColumn(gv, "編號", "flat_code", 80, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(gv, "租約", "flat_contract", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(gv, "備註", "flat_remark", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(gv, "總未付", "total_unpaid", 90, DevExpress.Utils.FormatType.Numeric, Common.PriceFormat, DevExpress.Utils.HorzAlignment.Far);
            Common.AddNewColumn(gv, "總已付", "total_paid", 90, DevExpress.Utils.FormatType.Numeric, Common.PriceFormat, DevExpress.Utils.HorzAlignment.Far);
            Common.AddNewColumn(gv, TotalCaptionStr, "total_amount", 90, DevExpress.Utils.FormatType.Numeric, Common.PriceFormat, DevExpress.Utils.HorzAlignment.Far);
            Common.AddNewColumn(gv, "預付", "total_prepay", 90, DevExpress.Utils.FormatType.Numeric, Common.PriceFormat, DevExpress.Utils.HorzAlignment.Far);


            // PreviousMonth marks the near end of the current bucket and moves back 30 days on
            // each pass.
            var CurrentDate = pDateTime;
            var PreviousMonth = CurrentDate.Date;
            var PreviousMonth30 = PreviousMonth.AddDays(-30);


            // Records whether the last numbered period was shaded, so the older bucket can
            // continue the alternating shading.
            bool evenLoop = false;
            for (int i = 0; i < 12; i++)
            {
                PreviousMonth30 = PreviousMonth.AddDays(-30);

                var captionStr = "";
                // Period i covers days 30*i+1 to 30*(i+1) before the date. For example, i=0 gives
                // "1 - 30" and i=1 gives "31 - 60". The same [date-30, date) steps are used to
                // filter rows in LoadData, where period 0 also takes in the date itself.
                captionStr += string.Format("{0} - {1}\r\n", Math.Abs((PreviousMonth.AddDays(-1) - CurrentDate.Date).TotalDays), Math.Abs((PreviousMonth30 - CurrentDate.Date).TotalDays));

                DevExpress.XtraGrid.Columns.GridColumn gc = Common.AddNewColumn(gv, captionStr + "總未付", "total_unpaid_" + i.ToString(), 100, DevExpress.Utils.FormatType.Numeric, Common.PriceFormat, DevExpress.Utils.HorzAlignment.Far);
                DevExpress.XtraGrid.Columns.GridColumn gc2 = Common.AddNewColumn(gv, "總已付", "total_paid_" + i.ToString(), 100, DevExpress.Utils.FormatType.Numeric, Common.PriceFormat, DevExpress.Utils.HorzAlignment.Far);
                DevExpress.XtraGrid.Columns.GridColumn gc3 = Common.AddNewColumn(gv, TotalCaptionStr, "total_amount_" + i.ToString(), 100, DevExpress.Utils.FormatType.Numeric, Common.PriceFormat, DevExpress.Utils.HorzAlignment.Far);

                // Periods 0, 2, 4, 6, 8 and 10 are shaded so that neighbouring three-column groups
                // are easier to tell apart.
                if (i % 2 == 0)
                {
                    evenLoop = true;
                    SetColumnColor(gc);
                    SetColumnColor(gc2);
                    SetColumnColor(gc3);
                }
                else
                {
                    evenLoop = false;
                }
                // The far end of this bucket becomes the near end of the next, giving back-to-back
                // 30-day steps.
                PreviousMonth = PreviousMonth30;
            }

            // After twelve steps PreviousMonth is date-360, so this caption reads ">= 361".
            var captionStrLast = string.Format(" >= {0}\r\n", Math.Abs((PreviousMonth.AddDays(-1) - CurrentDate.Date).TotalDays));
            DevExpress.XtraGrid.Columns.GridColumn gcLast = Common.AddNewColumn(gv, captionStrLast + "總未付", "total_unpaid_last", 100, DevExpress.Utils.FormatType.Numeric, Common.PriceFormat, DevExpress.Utils.HorzAlignment.Far);
            DevExpress.XtraGrid.Columns.GridColumn gc2Last = Common.AddNewColumn(gv, "總已付", "total_paid_last", 100, DevExpress.Utils.FormatType.Numeric, Common.PriceFormat, DevExpress.Utils.HorzAlignment.Far);
            DevExpress.XtraGrid.Columns.GridColumn gc3Last = Common.AddNewColumn(gv, TotalCaptionStr, "total_amount_last", 100, DevExpress.Utils.FormatType.Numeric, Common.PriceFormat, DevExpress.Utils.HorzAlignment.Far);
            // Period 11 is odd and unshaded, which leaves evenLoop false, so the older bucket is
            // shaded.
            if (!evenLoop)
            {
                SetColumnColor(gcLast);
                SetColumnColor(gc2Last);
                SetColumnColor(gc3Last);
            }

            // Bucket captions contain "\r\n", so word wrapping and a 30-pixel header row let both
            // caption lines show.
            gv.OptionsView.AllowHtmlDrawHeaders = true;
            gv.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            gv.ColumnPanelRowHeight = 30;

            // Bottom alignment puts one-line headers level with the second line of the two-line
            // bucket headers.
            foreach (DevExpress.XtraGrid.Columns.GridColumn gc in gv.Columns)
            {
                gc.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
                gc.AppearanceHeader.Options.UseTextOptions = true;
            }
        }

        /// <summary>
        /// The UseBackColor flags must be set, or the DevExpress appearance ignores the BackColor
        /// values.
        /// </summary>
        public void SetColumnColor(GridColumn pColumn)
        {
            pColumn.AppearanceHeader.BackColor = System.Drawing.Color.DarkGray;
            pColumn.AppearanceHeader.Options.UseBackColor = true;
            pColumn.AppearanceCell.BackColor = System.Drawing.Color.LightBlue;
            pColumn.AppearanceCell.Options.UseBackColor = true;
        }

        /// <summary>
        /// Runs all queries for the report date, builds one DataTable row per flat with every total
        /// filled in, and replaces the grid's data source with it.
        /// </summary>
        public void LoadData(string pCaption, DateTime pDateTime)
        {
            // FindForm returns null while the control is not hosted on a form, so the cursor is
            // changed only when a form exists.
            if (this.FindForm() != null) this.FindForm().Cursor = Cursors.WaitCursor;

            // Existing line breaks become spaces first, and then each "{r}" marker becomes a real
            // line break, so only explicit markers split the caption.
            GridViewCaption = string.Format("{0}"
                , pCaption.Replace("\r\n", " ").Replace("{r}", "\r\n")
                );
            var condition = new List<string>();
            var extraConditionStr = "";
            if (condition.Count > 0)
            {
                extraConditionStr = " where " + string.Join(" and ", condition.ToArray());
            }

            var CurrentDate = pDateTime;


            // Filtering on dates before date+1 keeps every row on the report day whatever its time
            // part.
            var sqlStr = string.Format(
                @"select Flat._auto_id as flat_auto_id, Flat.flat_code, Flat.flat_remark
                                            , FloorPlanExpense.flx_datetime as pay_datetime
                                            , FloorPlanExpense.flx_price as pay_amount
                                            , FloorPlanExpense.flx_inv_auto_id as pay_inv_auto_id
                                            , FloorPlanExpense.flx_type as pay_type
                                            from Flat
                                            inner join FloorPlanExpense on Flat._auto_id = FloorPlanExpense.flx_flat_auto_id
                                            where FloorPlanExpense.flx_datetime < '{0}'
                                            order by Flat.flat_code"
                                            , CurrentDate.AddDays(1).ToString("yyyy/MM/dd")
            );
            var ExpenseDataSet = Common.DBController.Fill(sqlStr);

            // Columns are aliased to the same names as in the first query so that rows from both
            // expense tables sum together. This query has no pay_type column.
            sqlStr = string.Format(
                    @"select Flat._auto_id as flat_auto_id, Flat.flat_code, Flat.flat_remark
                                            , FlatExpense.exp_date as pay_datetime
                                            , FlatExpense.exp_amount as pay_amount
                                            , FlatExpense.exp_inv_auto_id as pay_inv_auto_id
                                            from Flat
                                            inner join FlatExpense on Flat._auto_id = FlatExpense.exp_flat_auto_id
                                            where FlatExpense.exp_date < '{0}'
                                            order by Flat.flat_code"
                                            , CurrentDate.AddDays(1).ToString("yyyy/MM/dd")
            );
            // The table has no primary key, so Merge appends these rows to the floor-plan expense
            // rows instead of matching them.
            ExpenseDataSet.Merge(Common.DBController.Fill(sqlStr));
            var ExpenseDataView = new DataView(ExpenseDataSet);

            // One row per invoice, holding its paid amount and the linked charges from both
            // expense tables. Because of the left join, an invoice with no flat gets a null
            // flat_auto_id and is never returned by FindRows for a flat id.
            sqlStr = string.Format(
                  @"select Flat._auto_id as flat_auto_id
                                    , Invoice.inv_payamount
                                    , isnull((select sum(exp_amount - exp_deduct) as expense from FlatExpense where FlatExpense.exp_inv_auto_id=Invoice._auto_id),0) as expense
                                    , isnull((select sum(flx_price) as expense from FloorPlanExpense where FloorPlanExpense.flx_inv_auto_id=Invoice._auto_id),0) as expense_floorplan
                                    from Invoice
                                    left join Flat on Flat._auto_id = Invoice.inv_flat_auto_id
                                    where Invoice.inv_paydate < '{0}'
                                    ", CurrentDate.AddDays(1).ToString("yyyy/MM/dd")
            );
            var InvoiceDataTable = Common.DBController.Fill(sqlStr);
            var InvoiceDataView = new DataView(InvoiceDataTable);
            // FindRows searches on the sort key, so this sort must be set before the per-flat
            // lookups.
            InvoiceDataView.Sort = "flat_auto_id";

            sqlStr = string.Format(
                  @"select distinct Flat._auto_id, Flat.flat_code, Flat.flat_contract, Flat.flat_remark
                                            from Flat
                                            order by Flat.flat_code, Flat.flat_contract", CurrentDate.AddDays(1).ToString("yyyy/MM/dd")
            );
            // One row per flat. This table is extended with computed columns and becomes the grid
            // source.
            var ds = Common.DBController.Fill(sqlStr);

            // These column names must match the field names given in InitGrid.
            ds.Columns.Add("total_amount", typeof(decimal));
            ds.Columns.Add("total_unpaid", typeof(decimal));
            ds.Columns.Add("total_paid", typeof(decimal));
            ds.Columns.Add("total_prepay", typeof(decimal));


            for (int i = 0; i < 12; i++)
            {
                ds.Columns.Add("total_amount_" + i.ToString(), typeof(decimal));
                ds.Columns.Add("total_unpaid_" + i.ToString(), typeof(decimal));
                ds.Columns.Add("total_paid_" + i.ToString(), typeof(decimal));
            }

            ds.Columns.Add("total_amount_last", typeof(decimal));
            ds.Columns.Add("total_unpaid_last", typeof(decimal));
            ds.Columns.Add("total_paid_last", typeof(decimal));

            foreach (DataRow dr in ds.Rows)
            {
                // The flat id is placed in every filter below, so each sum covers only this flat's
                // expense rows.
                var flat_auto_id = Convert.ToInt64(dr["_auto_id"]);

                // Rows whose pay_inv_auto_id is -1 or lower count as unpaid, and paid is total
                // minus unpaid. For example, 1500 total with 500 unpaid gives 1000 paid.
                var totalAmount = Common.Compute<decimal>(ExpenseDataSet, "sum(pay_amount)"
                    , string.Format("flat_auto_id = {0}", flat_auto_id)
                    , 0);
                var totalUnpaid = Common.Compute<decimal>(ExpenseDataSet, "sum(pay_amount)"
                    , string.Format("flat_auto_id = {0} and pay_inv_auto_id <= -1", flat_auto_id)
                    , 0);

                dr["total_amount"] = totalAmount;
                dr["total_unpaid"] = totalUnpaid;
                dr["total_paid"] = totalAmount - totalUnpaid;
                // Stays 0 unless this flat's invoices paid more than their linked charges.
                dr["total_prepay"] = 0;

                {
                    var prepayAmount = 0M;
                    // Each invoice adds charges minus payment. For example, 800 in charges against
                    // a 1000 payment adds -200; a negative sum is shown as prepay, here 200.
                    foreach (DataRowView r in InvoiceDataView.FindRows(flat_auto_id))
                    {
                        prepayAmount += Convert.ToDecimal(r["expense"]) + Convert.ToDecimal(r["expense_floorplan"]) - Convert.ToDecimal(r["inv_payamount"]);
                    }
                    if (prepayAmount < 0) dr["total_prepay"] = Math.Abs(prepayAmount);
                }

                // tempDate walks back in the same 30-day steps as PreviousMonth in InitGrid.
                var tempDate = CurrentDate.Date;
                var tempDate30 = tempDate.AddDays(-30);

                for (int i = 0; i < 12; i++)
                {
                    // Period i filters pay_datetime in [date-30*(i+1), date-30*i), and period 0
                    // also takes in the date itself. This must follow the same steps as the
                    // captions in InitGrid.
                    tempDate30 = tempDate.AddDays(-30);

                    // With report date D, period 0 is [D-30, D+1) and period 1 is [D-60, D-30).
                    // Each range ends where the previous one starts, so no row is counted twice.
                    var condStr = string.Format(" pay_datetime >= '{0}' and pay_datetime < '{1} '"
                        , tempDate30.ToString("yyyy/MM/dd")
                        , (i == 0 ? tempDate.AddDays(1) : tempDate).ToString("yyyy/MM/dd")
                        );

                    // Same unpaid and paid split as the overall totals, limited to this period's
                    // range.
                    var periodAmount = Common.Compute<decimal>(ExpenseDataSet, "sum(pay_amount)"
                        , string.Format("flat_auto_id = {0} and {1}", flat_auto_id, condStr)
                        , 0);
                    var periodUnpaid = Common.Compute<decimal>(ExpenseDataSet, "sum(pay_amount)"
                        , string.Format("flat_auto_id = {0} and {1} and pay_inv_auto_id <= -1", flat_auto_id, condStr)
                        , 0);

                    dr["total_amount_" + i.ToString()] = periodAmount;
                    dr["total_unpaid_" + i.ToString()] = periodUnpaid;
                    dr["total_paid_" + i.ToString()] = periodAmount - periodUnpaid;

                    // Moves the near end back 30 days for the next period.
                    tempDate = tempDate30;
                }
                {
                    // After the loop tempDate is D-360. Together with the twelve ranges, this
                    // covers every dated row before D+1 exactly once, so the bucket amounts add up
                    // to total_amount.
                    var condStr = string.Format(" pay_datetime < '{0} '"
                         , tempDate.ToString("yyyy/MM/dd")
                         );


                    var lastAmount = Common.Compute<decimal>(ExpenseDataSet, "sum(pay_amount)"
                        , string.Format("flat_auto_id = {0} and {1}", flat_auto_id, condStr)
                        , 0);
                    var lastUnpaid = Common.Compute<decimal>(ExpenseDataSet, "sum(pay_amount)"
                        , string.Format("flat_auto_id = {0} and {1} and pay_inv_auto_id <= -1", flat_auto_id, condStr)
                        , 0);

                    dr["total_amount_last"] = lastAmount;
                    dr["total_unpaid_last"] = lastUnpaid;
                    dr["total_paid_last"] = lastAmount - lastUnpaid;
                }
            }

            // A new view is built on each load, so the grid always shows the latest table.
            MainDataView = new DataView(ds);
            GetGrid().DataSource = MainDataView;

            if (this.FindForm() != null) this.FindForm().Cursor = Cursors.Default;

        }


        /// <summary>
        /// Opens the report with a search panel set to today's database date, loads it once, and
        /// reloads whenever the panel or one of its editors reports a change.
        /// </summary>
        public static void OnShowForm(string pCaption)
        {
            var _Grid = new FlatAgingGridReport();
            var _Search = new FlatOutstandingButtonSearch();

            var FirstDateTime = Common.GetSystemStartDate().Date;

            // The date comes from the database's system time, with the time of day dropped.
            _Search.Date = Common.DBController.GetSystemDateTime().Date;
            _Search.AddDateSelection();
            _Search.HideTemplate();


            // Captions hold only relative day counts, so the columns are built once, and later
            // date changes only call LoadData.
            _Grid.InitGrid(_Search.Date);

            _Grid.LoadData(string.Format("{0} - {1}", pCaption, _Search.Date.ToString("yyyy/MM/dd"))
                , _Search.Date);

            _Search.RefreshData += (sender, e) =>
            {
                _Grid.LoadData(string.Format("{0} - {1}", pCaption, _Search.Date.ToString("yyyy/MM/dd"))
               , _Search.Date);
            };

            // Opens the invoice listing and reloads the grid after that call returns.
            _Search.InvoiceClicked += (sender, e) =>
            {
                var Args = new rental.Master.InvoiceEdit.InvoiceArgs("繳款記錄", 2, -1, true, ExpenseType.Normal)
                {
                    ShowFlatFilter = true
                };

                rental.Master.InvoiceEdit.OnShowListingType(sender, new memdb.controls.ButtonClickArgs(null, null, null, null, null, null, null) { Args = Args }
                    , EventType.Flat, -1, "");
                _Grid.LoadData(pCaption, _Search.Date);
            };

            _Search.InvoiceEditClicked += (sender, e) =>
            {
                // GetDataRow returns null when no row is focused. The _auto_id in a row is the
                // flat id selected by the flat query.
                var r = (_Grid.GetGridView()).GetDataRow((_Grid.GetGridView()).FocusedRowHandle);
                if (r != null)
                {
                    var expAutoID = Convert.ToInt64(r["_auto_id"]);
                    // The grid is reloaded only when the edit form returns true.
                    bool tag = rental.Master.InvoiceEdit.ShowEditForm(null, 2, expAutoID, EventType.Flat);
                    if (tag)
                    {
                        _Grid.LoadData(pCaption, _Search.Date);
                    }
                }
            };

            // Opens the contract listing and reloads the grid after that call returns.
            _Search.ContractClicked += (sender, e) =>
            {
                rental.Master.FloorPlanContractEdit.OnShowListing(sender, null, EventType.Flat);
                _Grid.LoadData(pCaption, _Search.Date);
            };
            // Hands the grid and search panel to the shared report host.
            GridReport.OnShowForm(pCaption, _Grid, _Search, false, false, false
                , (pEvent) =>
                {
                });
        }

        public override void PrintPreview(bool pPreview)
        {
        }

        /// <summary>
        /// Always exports data-aware, whatever export type is passed in.
        /// </summary>
        public override void ExportExcel(string pSheetName = "", DevExpress.Export.ExportType pType = DevExpress.Export.ExportType.Default)
        {
            base.ExportExcel(pSheetName, DevExpress.Export.ExportType.DataAware);
        }

        /// <summary>
        /// Disposes the designer container only during explicit disposal, then lets the base class
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: creates the component container and scales the control by font.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
