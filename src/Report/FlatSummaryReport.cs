using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EvlaViaCore.Database;

namespace rental.Report
{
    /// <summary>
    /// 迷你倉合約報表: one row per contract whose period overlaps the search dates, with its
    /// customer, unit, rent and the paid and unpaid totals of its charges.
    /// </summary>
    public class FlatSummaryReport : GridReport
    {
        private System.ComponentModel.IContainer components = null;

        public FlatSummaryReport()
        {
            InitializeComponent();

            InitGrid();
        }

        public void InitGrid()
        {
            var grid = GetGridView();
            // Each field name must match a column the query in LoadData returns. The one exception
            // is paidtype_name, which LoadData adds after the query.
            Common.AddNewColumn(grid, "編號", "flat_code", 80, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(grid, "租約號碼", "flat_contract", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(grid, "名稱", "flr_caption", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(grid, "合約類別", "cot_name", 100, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(grid, "客戶編號", "cus_code", 100, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(grid, "客戶名稱", "cus_name", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(grid, "客戶電話", "cus_tel", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(grid, "租約開始日期", "flat_startdate", 120, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);
            Common.AddNewColumn(grid, "租約結束日期", "flat_enddate", 120, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);
            Common.AddNewColumn(grid, "繳款方式", "paidtype_name", 80, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Center);
            Common.AddNewColumn(grid, "租金", "flat_rental_price", 100, DevExpress.Utils.FormatType.Numeric, Common.PriceFormat, DevExpress.Utils.HorzAlignment.Far, true);
            Common.AddNewColumn(grid, "已收租金", "rent_paid", 100, DevExpress.Utils.FormatType.Numeric, Common.PriceFormat, DevExpress.Utils.HorzAlignment.Far);
            Common.AddNewColumn(grid, "未收租金", "rent_unpaid", 100, DevExpress.Utils.FormatType.Numeric, Common.PriceFormat, DevExpress.Utils.HorzAlignment.Far);
            Common.AddNewColumn(grid, "按金", "deposit", 100, DevExpress.Utils.FormatType.Numeric, Common.PriceFormat, DevExpress.Utils.HorzAlignment.Far);
            Common.AddNewColumn(grid, "已收其他款項", "other_paid", 110, DevExpress.Utils.FormatType.Numeric, Common.PriceFormat, DevExpress.Utils.HorzAlignment.Far);
            Common.AddNewColumn(grid, "未收其他款項", "other_unpaid", 110, DevExpress.Utils.FormatType.Numeric, Common.PriceFormat, DevExpress.Utils.HorzAlignment.Far);
            Common.AddNewColumn(grid, "備註", "flat_remark", 150, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
        }

        /// <summary>
        /// Contracts overlapping pStartDate..pEndDate (both days included), filtered by the unit
        /// code, contract number, customer name and reference (substring matches).
        /// </summary>
        public void LoadData(string pCaption, string pCode, string pContractNo, string pCustomerName, string pRefNo, DateTime pStartDate, DateTime pEndDate)
        {
            // "\r\n" becomes a space first and "{r}" becomes the line break second. In the other
            // order the inserted breaks would be flattened again. The window title in OnShowForm
            // turns both markers into spaces.
            GridViewCaption = string.Format("{0}", pCaption.Replace("\r\n", " ").Replace("{r}", "\r\n"));

            var _CommandInfo = new CommandInfo("");
            List<string> list = new List<string>();
            // A filter and its parameter are added only when the text is non-empty. The % on both
            // sides makes it a substring match.
            if (!string.IsNullOrEmpty(pCode)) { list.Add(" Flat.flat_code like @1 "); _CommandInfo.AddParameter("@1", DbType.String, "%" + pCode + "%"); }
            if (!string.IsNullOrEmpty(pContractNo)) { list.Add(" Flat.flat_contract like @2 "); _CommandInfo.AddParameter("@2", DbType.String, "%" + pContractNo + "%"); }
            if (!string.IsNullOrEmpty(pCustomerName)) { list.Add(" Customer.cus_name like @3 "); _CommandInfo.AddParameter("@3", DbType.String, "%" + pCustomerName + "%"); }
            if (!string.IsNullOrEmpty(pRefNo)) { list.Add(" Flat.flat_ref like @4 "); _CommandInfo.AddParameter("@4", DbType.String, "%" + pRefNo + "%"); }
            // This condition is always added, so the where clause is never empty. A contract is
            // dropped when it starts on or after the day after pEndDate, or ends before midnight
            // of pStartDate. Searching the 1st to the 31st gives @5 = the next month's 1st at
            // 00:00 and @6 = the 1st at 00:00. So a contract ending on the 1st, or starting at any
            // time on the 31st, is kept. A contract with a null start or end date never matches.
            list.Add(" not (Flat.flat_startdate >= @5 or Flat.flat_enddate < @6) ");
            _CommandInfo.AddParameter("@5", DbType.DateTime, pEndDate.Date.AddDays(1));
            _CommandInfo.AddParameter("@6", DbType.DateTime, pStartDate.Date);

            // A charge with an invoice id above -1 counts as paid, and the rest as unpaid. The
            // deposit sums type 2 charges whatever their invoice. isnull gives 0 for a contract
            // with no charges. The left joins keep a contract whose customer, unit or type row is
            // missing, with those columns empty.
            _CommandInfo.Sql = @"select Flat._auto_id, Flat.flat_code, Flat.flat_contract, Flat.flat_startdate, Flat.flat_enddate
                                    , Flat.flat_paidtype, Flat.flat_rental_price, Flat.flat_remark
                                    , FloorPlan.flr_caption, ContractType.cot_name
                                    , Customer.cus_code, Customer.cus_name, Customer.cus_tel
                                    , isnull((select sum(flx_price) from FloorPlanExpense where flx_flat_auto_id = Flat._auto_id and flx_type = 1 and flx_inv_auto_id > -1),0) as rent_paid
                                    , isnull((select sum(flx_price) from FloorPlanExpense where flx_flat_auto_id = Flat._auto_id and flx_type = 1 and flx_inv_auto_id <= -1),0) as rent_unpaid
                                    , isnull((select sum(flx_price) from FloorPlanExpense where flx_flat_auto_id = Flat._auto_id and flx_type = 2),0) as deposit
                                    , isnull((select sum(exp_amount) from FlatExpense where exp_flat_auto_id = Flat._auto_id and exp_inv_auto_id > -1),0) as other_paid
                                    , isnull((select sum(exp_amount) from FlatExpense where exp_flat_auto_id = Flat._auto_id and exp_inv_auto_id <= -1),0) as other_unpaid
                                    from Flat
                                    left join Customer on Customer._auto_id = Flat.flat_cus_auto_id
                                    left join FloorPlan on FloorPlan._auto_id = Flat.flat_flr_auto_id
                                    left join ContractType on ContractType._auto_id = Flat.flat_cot_auto_id
                                    where " + string.Join(" and ", list.ToArray()) + @"
                                    order by Flat.flat_code, Flat.flat_contract";

            DataTable dt = new DataTable();
            // On failure dt stays an empty table, so the grid is cleared rather than keeping the
            // previous results. A message shows only when there is error text.
            if (Common.DBController.Execute(_CommandInfo) && _CommandInfo.ResultDataTable != null)
            {
                dt = _CommandInfo.ResultDataTable;
            }
            else if (!string.IsNullOrEmpty(_CommandInfo.ErrorMessage))
            {
                Common.ShowMessage(_CommandInfo.ErrorMessage, EvlaViaCore.General.Message.MessageType.Exclamation);
            }

            // The 繳款方式 column binds to this field, which the query does not return. It is filled
            // from the stored number.
            dt.Columns.Add("paidtype_name", typeof(string));
            foreach (DataRow dr in dt.Rows)
            {
                dr["paidtype_name"] = Common.GetPaidTypeCaption((PaidType)Convert.ToInt32(dr["flat_paidtype"]));
            }

            // MainDataView is what PrintGrid reads, so it is replaced together with the grid's
            // source.
            MainDataView = new DataView(dt);
            GetGrid().DataSource = MainDataView;
        }

        public static void OnShowForm(string pCaption)
        {
            // Loads once with the search panel's starting values before the window opens, then
            // again on each search.
            var _Grid = new FlatSummaryReport();
            var _Search = new FlatPaymentGridSearch();
            // Here the panel's date range is the contract period. Its invoice code box carries the
            // reference number passed as pRefNo.
            _Search.PaidDateCaption = "租約日期:";
            _Search.InvoiceCodeCaption = "參考編號:";

            _Grid.LoadData(pCaption, _Search.Code, _Search.ContractNo, _Search.CustomerName, _Search.InvoiceCode, _Search.StartDate, _Search.EndDate);
            _Search.OnSearch += (object sender, EventArgs e) =>
            {
                _Grid.LoadData(pCaption, _Search.Code, _Search.ContractNo, _Search.CustomerName, _Search.InvoiceCode, _Search.StartDate, _Search.EndDate);
                _Grid.FocusGrid();
            };

            // The footer is shown, so column summaries appear on screen and PrintGrid prints them
            // as a totals row.
            OnShowForm(pCaption, _Grid, _Search, true, false, false);
        }

        /// <summary>
        /// Always DataAware whatever pType says, so amounts and dates are written as values rather
        /// than as formatted text.
        /// </summary>
        public override void ExportExcel(string pSheetName = "", DevExpress.Export.ExportType pType = DevExpress.Export.ExportType.Default)
        {
            base.ExportExcel(pSheetName, DevExpress.Export.ExportType.DataAware);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
