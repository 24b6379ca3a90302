using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using EvlaViaCore.Database;

namespace rental.Report.Account
{
    /// <summary>
    /// 物業按揭報表: the mortgage instalments (FlatPayment rows under the mortgage account, the
    /// schedule Mortgage builds) of each property, with principal, interest, instalment, whether
    /// it is paid and the principal still owed after it.
    /// </summary>
    public class MortgageDetailReport : GridReport
    {
        private System.ComponentModel.IContainer components = null;

        public MortgageDetailReport()
        {
            InitializeComponent();

            InitGrid();
        }

        public void InitGrid()
        {
            var grid = GetGridView();
            Common.AddNewColumn(grid, "物業號", "flat_code", 100, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(grid, "地址", "flat_fulladdress", 200, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(grid, "期數", "flp_no", 60, DevExpress.Utils.FormatType.Numeric, "n0", DevExpress.Utils.HorzAlignment.Center, true);
            Common.AddNewColumn(grid, "日期", "flp_date", 110, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);
            Common.AddNewColumn(grid, "本金", "flp_amount", 110, DevExpress.Utils.FormatType.Numeric, Common.PriceFormat, DevExpress.Utils.HorzAlignment.Far);
            Common.AddNewColumn(grid, "利息", "flp_interest", 110, DevExpress.Utils.FormatType.Numeric, Common.PriceFormat, DevExpress.Utils.HorzAlignment.Far);
            Common.AddNewColumn(grid, "供款", "flp_total", 110, DevExpress.Utils.FormatType.Numeric, Common.PriceFormat, DevExpress.Utils.HorzAlignment.Far);
            Common.AddNewColumn(grid, "本金結餘", "flp_balance", 120, DevExpress.Utils.FormatType.Numeric, Common.PriceFormat, DevExpress.Utils.HorzAlignment.Far, true);
            Common.AddNewColumn(grid, "狀況", "flp_status", 80, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Center);
            Common.AddNewColumn(grid, "銀行", "bank_name", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(grid, "備註", "flp_remark", 150, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
        }

        /// <summary>
        /// The instalments of the properties whose code contains pCode (all when empty), by
        /// property and date. An instalment with a payment id above -1 is paid (已供).
        /// </summary>
        public void LoadData(string pCaption, string pCode)
        {
            // COAAutoID of this Mortgage picks the mortgage account's FlatPayment rows. The same
            // object supplies the one-property summary below.
            var mortgage = new Mortgage();

            var _CommandInfo = new CommandInfo(@"select FlatPayment.*, Flat.flat_code, Flat.flat_fulladdress, Listings.lst_name as bank_name
                                                from FlatPayment
                                                inner join Flat on Flat._auto_id = FlatPayment.flp_flat_auto_id
                                                left join Listings on Listings._auto_id = FlatPayment.flp_bank_auto_id
                                                where FlatPayment.flp_coa_auto_id = @0 and Flat.flat_code like @1
                                                order by Flat.flat_code, FlatPayment.flp_flat_auto_id, FlatPayment.flp_date");
            _CommandInfo.AddParameter("@0", DbType.Int64, mortgage.COAAutoID);
            // pCode is wrapped as %code% for a contains match. Null becomes empty, and %% matches
            // every code. A % or _ inside pCode keeps its LIKE meaning.
            _CommandInfo.AddParameter("@1", DbType.String, "%" + (pCode ?? "") + "%");

            // On a failed query the table stays empty but still gets the three columns below, so
            // the grid binds to an empty report.
            DataTable dt = new DataTable();
            if (Common.DBController.Execute(_CommandInfo) && _CommandInfo.ResultDataTable != null)
            {
                dt = _CommandInfo.ResultDataTable;
            }
            else if (!string.IsNullOrEmpty(_CommandInfo.ErrorMessage))
            {
                Common.ShowMessage(_CommandInfo.ErrorMessage, EvlaViaCore.General.Message.MessageType.Exclamation);
            }

            dt.Columns.Add("flp_no", typeof(int));
            dt.Columns.Add("flp_balance", typeof(decimal));
            dt.Columns.Add("flp_status", typeof(string));

            // Number the instalments of each property and carry the principal still owed: the
            // principal of all its instalments less those up to this one.
            foreach (var group in dt.Rows.Cast<DataRow>().GroupBy(r => Convert.ToInt64(r["flp_flat_auto_id"])))
            {
                // GroupBy keeps the query order inside each group, so numbering and balance follow
                // flp_date. Example: principals of 1,000, 1,000 and 500 start the balance at 2,500
                // and leave 1,500, 500 and 0.
                decimal balance = group.Sum(r => Convert.ToDecimal(r["flp_amount"]));
                int no = 1;
                foreach (DataRow dr in group)
                {
                    balance -= Convert.ToDecimal(dr["flp_amount"]);
                    dr["flp_no"] = no++;
                    dr["flp_balance"] = balance;
                    // A flp_pay_auto_id of -1 or less counts as unpaid. A DBNull here throws from
                    // Convert.ToInt64.
                    dr["flp_status"] = Convert.ToInt64(dr["flp_pay_auto_id"]) > -1 ? "已供" : "未供";
                }
            }

            // Line breaks already in the caption become spaces, and only {r} starts a new line.
            // Example: "A\r\nB{r}C" shows "A B" above "C".
            string caption = pCaption.Replace("\r\n", " ").Replace("{r}", "\r\n");
            var flats = dt.Rows.Cast<DataRow>().Select(r => Convert.ToInt64(r["flp_flat_auto_id"])).Distinct().ToList();
            if (flats.Count == 1)
            {
                // One property: its paid and outstanding totals under the title.
                var summary = mortgage.GetMortgageSummary(flats[0]);
                var outstanding = summary.Select("sumtype = 0").FirstOrDefault();
                var paid = summary.Select("sumtype = 1").FirstOrDefault();
                // Both summary rows are needed. If either is missing, the caption goes out without
                // the totals line.
                if (outstanding != null && paid != null)
                {
                    caption += string.Format("\r\n已供 {0} 期 {1}　未供 {2} 期 {3}"
                        , paid["totalcount"], Convert.ToDecimal(paid["total"]).ToString(Common.PriceFormat)
                        , outstanding["totalcount"], Convert.ToDecimal(outstanding["total"]).ToString(Common.PriceFormat));
                }
            }
            GridViewCaption = caption;

            MainDataView = new DataView(dt);
            GetGrid().DataSource = MainDataView;
        }

        public static void OnShowForm(string pCaption)
        {
            var _Grid = new MortgageDetailReport();
            var _Search = new MortgageDetailReportSearch();

            // Loads once with the search's initial code before the form shows, then again on every
            // search.
            _Grid.LoadData(pCaption, _Search.Code);
            _Search.OnSearch += (object sender, EventArgs e) =>
            {
                _Grid.LoadData(pCaption, _Search.Code);
                _Grid.FocusGrid();
            };

            OnShowForm(pCaption, _Grid, _Search, true, false, false);
        }

        public override void ExportExcel(string pSheetName = "", DevExpress.Export.ExportType pType = DevExpress.Export.ExportType.Default)
        {
            // Always exports data-aware, whatever type the caller passes. Only the sheet name is
            // passed on.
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
