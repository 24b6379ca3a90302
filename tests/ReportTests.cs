using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using DevExpress.XtraSpreadsheet;
using rental.Report;
using Xunit;

namespace rental.Tests
{
    /// <summary>
    /// The reports (報表) on leases, payments and receivables each test makes, with flat codes of
    /// its own, so rows of other tests do not matter.
    /// </summary>
    [Collection("db")]
    public class ReportTests
    {
        /// <summary>
        /// Today is the database server's date, read once for the whole class.
        /// </summary>
        private static readonly DateTime Today = Common.DBController.GetSystemDateTime().Date;

        private static string D(DateTime pDate) { return pDate.ToString("yyyy-MM-dd HH:mm:ss"); }

        private static long Insert(string pSql)
        {
            Assert.True(Common.DBController.ExecuteQuery(pSql));
            // The table name is taken as the third word, so pSql must begin "insert into <table> "
            // with single spaces. The highest id is the new one only because tests of the "db"
            // collection run one at a time.
            return Common.DBController.ExecuteScalar<long>("select max(_auto_id) from " + pSql.Split(' ')[2]);
        }

        /// <summary>A customer and a monthly lease of one unit; returns the flat's id.</summary>
        private static long Lease(string pCode, DateTime pStart, DateTime pEnd, decimal pRent, long pFloorPlan = -1)
        {
            long customer = Insert(string.Format("insert into Customer (cus_code, cus_name, cus_tel) values ('{0}', '客{0}', '9000')", pCode));
            // flat_paidtype 2 is the monthly type, shown as 月租 in the summary.
            return Insert(string.Format("insert into Flat (flat_code, flat_contract, flat_cus_auto_id, flat_flr_auto_id, flat_startdate, flat_enddate, flat_rental_price, flat_paidtype) values ('{0}', 'CT-{0}', {1}, {2}, '{3}', '{4}', {5}, 2)",
                pCode, customer, pFloorPlan, D(pStart), D(pEnd), pRent));
        }

        /// <summary>A unit charge (1 rent, 2 deposit, 4 other) of a flat, paid by pInvoice or unpaid (-1).</summary>
        private static void Charge(long pFlat, int pType, DateTime pDate, decimal pPrice, long pInvoice = -1, string pRemark = "")
        {
            // A charge covers a month less a day: one starting on the 10th ends on the 9th of the
            // next month. Values go into the SQL text as they are, so a remark must not hold a
            // quote.
            Insert(string.Format("insert into FloorPlanExpense (flx_flat_auto_id, flx_datetime, flx_enddatetime, flx_price, flx_inv_auto_id, flx_type, flx_remark) values ({0}, '{1}', '{2}', {3}, {4}, {5}, '{6}')",
                pFlat, D(pDate), D(pDate.AddMonths(1).AddDays(-1)), pPrice, pInvoice, pType, pRemark));
        }

        /// <summary>A receivable (優惠及收費) of a flat.</summary>
        private static void Expense(long pFlat, DateTime pDate, decimal pAmount, string pRemark, long pInvoice = -1, long pAccount = -1)
        {
            Insert(string.Format("insert into FlatExpense (exp_flat_auto_id, exp_date, exp_amount, exp_remark, exp_inv_auto_id, exp_acc_auto_id) values ({0}, '{1}', {2}, '{3}', {4}, {5})",
                pFlat, D(pDate), pAmount, pRemark, pInvoice, pAccount));
        }

        private static long Invoice(long pFlat, string pCode, DateTime pPaid, decimal pAmount)
        {
            long customer = Common.DBController.ExecuteScalar<long>(string.Format("select flat_cus_auto_id from Flat where _auto_id = {0}", pFlat));
            // The issue date, pay date and timestamp all take pPaid.
            return Insert(string.Format("insert into Invoice (inv_code, inv_date, inv_paydate, inv_payamount, inv_flat_auto_id, inv_cus_auto_id, inv_timestamp) values ('{0}', '{1}', '{1}', {2}, {3}, {4}, '{1}')",
                pCode, D(pPaid), pAmount, pFlat, customer));
        }

        private static DataRowView Row(DataView pView, string pColumn, string pValue)
        {
            // The view must hold exactly one row with that value, or Single throws.
            return pView.Cast<DataRowView>().Single(r => r[pColumn].ToString() == pValue);
        }

        private static decimal Dec(DataRowView pRow, string pColumn) { return Convert.ToDecimal(pRow[pColumn]); }

        [Fact]
        public void ContractSummaryTotalsPaidAndUnpaidChargesOfContractsInTheRange()
        {
            long flat = Lease("RPS1", Today.AddDays(-45), Today.AddDays(320), 1000);
            long inv = Invoice(flat, "RPS1-INV", Today.AddDays(-45), 3050);
            Charge(flat, 1, Today.AddDays(-45), 1000, inv);
            Charge(flat, 1, Today.AddDays(-15), 1000);
            Charge(flat, 2, Today.AddDays(-45), 2000, inv);
            Expense(flat, Today.AddDays(-45), 50, "鎖匙", inv);
            Expense(flat, Today.AddDays(-5), 300, "管理費");
            // This lease ended before the range, so the summary leaves it out although its code
            // also starts with RPS1.
            Lease("RPS1-OLD", Today.AddDays(-400), Today.AddDays(-20), 900);

            var report = new FlatSummaryReport();
            // The paid rent and deposit are dated before the range yet still count: the range
            // picks contracts, and each contract's charges are totalled whatever their dates.
            report.LoadData("合約", "RPS1", "", "", "", Today.AddDays(-10), Today);

            var row = Row(report.MainDataView, "flat_code", "RPS1");
            Assert.Equal(1, report.MainDataView.Count);
            Assert.Equal(1000m, Dec(row, "rent_paid"));
            Assert.Equal(1000m, Dec(row, "rent_unpaid"));
            Assert.Equal(2000m, Dec(row, "deposit"));
            Assert.Equal(50m, Dec(row, "other_paid"));
            Assert.Equal(300m, Dec(row, "other_unpaid"));
            Assert.Equal("月租", row["paidtype_name"]);
        }

        [Fact]
        public void PaymentReportListsEveryItemOfTheReceiptsPaidInTheRange()
        {
            long flat = Lease("RPP1", Today.AddDays(-60), Today.AddDays(300), 700);
            long inv = Invoice(flat, "RPP1-A", Today.AddHours(18), 1850);
            Charge(flat, 1, Today.AddDays(-3), 700, inv);
            Charge(flat, 4, Today.AddDays(-4), 150, inv, "搬運");
            Expense(flat, Today.AddDays(-2), 1000, "維修", inv);
            long early = Invoice(flat, "RPP1-B", Today.AddDays(-40), 700);
            Charge(flat, 1, Today.AddDays(-40), 700, early);

            var report = new FlatPaymentGridReport();
            report.LoadData("繳款", "", "", "", "RPP1", Today.AddDays(-7), Today);

            // The receipt paid at 18:00 on the last day counts; the one before the range does not.
            var rows = report.MainDataView.Cast<DataRowView>().ToList();
            Assert.Equal(new[] { "RPP1-A", "RPP1-A", "RPP1-A" }, rows.Select(r => r["inv_code"].ToString()));
            // Items come ordered by name. A rent charge is named 月租, and an other charge (type 4)
            // takes its remark. 700 + 150 + 1000 = 1850, the receipt's amount.
            Assert.Equal(new[] { "搬運", "月租", "維修" }, rows.Select(r => r["item_name"].ToString()));
            Assert.Equal(new[] { "[租金]", "[租金]", "[優惠及收費]" }, rows.Select(r => r["item_type"].ToString()));
            Assert.Equal(1850m, rows.Sum(r => Dec(r, "item_amount")));

            // A receipt whose lease row is gone still lists its item, with no payment type.
            long gone = Lease("RPP9", Today.AddDays(-60), Today.AddDays(300), 80);
            long orphan = Invoice(gone, "RPP9-A", Today, 80);
            Charge(gone, 1, Today, 80, orphan);
            Common.DBController.ExecuteQuery("delete from Flat where _auto_id = " + gone);
            report.LoadData("繳款", "", "", "", "RPP9", Today.AddDays(-7), Today);
            Assert.Equal(80m, Dec(report.MainDataView.Cast<DataRowView>().Single(), "item_amount"));
            Assert.Equal("捌拾元正", PreviewData(() => FlatPaymentReport.ShowReport(orphan, true)).Rows[0]["price_text"]);
        }

        [Fact]
        public void OutstandingReportSumsUnpaidRentAndCountsDaysFromTheEarliestUnpaidItem()
        {
            long flat = Lease("RPO1", Today.AddDays(-100), Today.AddDays(265), 1000);
            long inv = Invoice(flat, "RPO1-INV", Today.AddDays(-70), 1000);
            Charge(flat, 1, Today.AddDays(-70), 1000, inv);
            Charge(flat, 1, Today.AddDays(-40), 1000);
            Charge(flat, 1, Today.AddDays(-10), 1000);
            Expense(flat, Today.AddDays(-5), 200, "管理費");
            Expense(flat, Today.AddDays(-70), 80, "鎖匙", inv);

            var report = new FlatOutstandingGridReport();
            report.LoadData("欠租");

            var row = Row(report.MainDataView, "code", "RPO1");
            // Two unpaid rents, 40 and 10 days back, make 2000; with the 200 receivable the grand
            // total is 2200. The paid 80 receivable is left out.
            Assert.Equal(2, Convert.ToInt32(row["total_count"]));
            Assert.Equal(2000m, Dec(row, "total_amount"));
            Assert.Equal(200m, Dec(row, "other_expense"));
            Assert.Equal(2200m, Dec(row, "grand_total"));
            Assert.Equal("RPO1-INV", row["last_code"]);
            Assert.Equal(1000m, Dec(row, "pay_amount"));
            // Days are counted from the earliest unpaid item, 40 days back.
            Assert.Equal(Today.AddDays(-40), row["last_actual_date"]);
            Assert.Equal(40, Convert.ToInt32(row["last_actual_count"]));
        }

        [Fact]
        public void OutstandingDayFilterKeepsOverdueForPositiveAndComingDueForNegativeCounts()
        {
            Charge(Lease("RPF-40", Today.AddDays(-60), Today.AddDays(300), 500), 1, Today.AddDays(-40), 500);
            Charge(Lease("RPF-10", Today.AddDays(-60), Today.AddDays(300), 500), 1, Today.AddDays(-10), 500);
            Charge(Lease("RPF+5", Today.AddDays(-60), Today.AddDays(300), 500), 1, Today.AddDays(5), 500);
            // A receivable older than the unpaid rent sets the due date.
            long flat = Lease("RPF-EXP", Today.AddDays(-60), Today.AddDays(300), 500);
            Charge(flat, 1, Today.AddDays(-3), 500);
            Expense(flat, Today.AddDays(-20), 90, "雜費");

            var report = new FlatOutstandingGridReport();
            Func<int?, string[]> shown = days =>
            {
                report.LoadData("欠租", days);
                return report.MainDataView.Cast<DataRowView>().Select(r => r["code"].ToString()).Where(c => c.StartsWith("RPF")).OrderBy(c => c, StringComparer.Ordinal).ToArray();
            };

            // Both null and 0 show every lease.
            Assert.Equal(new[] { "RPF+5", "RPF-10", "RPF-40", "RPF-EXP" }, shown(null));
            Assert.Equal(new[] { "RPF+5", "RPF-10", "RPF-40", "RPF-EXP" }, shown(0));
            // A positive count keeps leases overdue by at most that many days: 30 keeps those 10
            // and 20 days over, and 10 keeps only the one exactly 10 days over. Items not yet due
            // are dropped.
            Assert.Equal(new[] { "RPF-10", "RPF-EXP" }, shown(30));
            Assert.Equal(new[] { "RPF-10" }, shown(10));
            // A negative count keeps leases falling due within that many days ahead.
            Assert.Equal(new[] { "RPF+5" }, shown(-7));

            // The search panel: days typed and Enter pressed; text that is no number shows all.
            var search = new FlatOutstandingButtonSearch();
            search.RefreshData += (sender, e) => report.LoadData("欠租", search.ReportDayCount);
            var days = (Control)typeof(FlatOutstandingButtonSearch).GetField("aDayCount", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(search);
            var enter = typeof(FlatOutstandingButtonSearch).GetMethod("aDayCount_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
            // 15 keeps the lease 10 days over and drops the one 20 days over.
            days.Text = "15";
            enter.Invoke(search, new object[] { days, new KeyEventArgs(Keys.Return) });
            Assert.Equal(new[] { "RPF-10" }, report.MainDataView.Cast<DataRowView>().Select(r => r["code"].ToString()).Where(c => c.StartsWith("RPF")));
            days.Text = "abc";
            enter.Invoke(search, new object[] { days, new KeyEventArgs(Keys.Return) });
            Assert.Equal(4, report.MainDataView.Cast<DataRowView>().Count(r => r["code"].ToString().StartsWith("RPF")));
        }

        [Fact]
        public void AgingReportSplitsChargesIntoThirtyDayBucketsAndShowsPrepayment()
        {
            long flat = Lease("RPG1", Today.AddDays(-400), Today.AddDays(200), 100);
            long inv = Invoice(flat, "RPG1-INV", Today.AddDays(-45), 1500);
            Charge(flat, 1, Today.AddDays(-1), 100);
            Charge(flat, 1, Today.AddDays(-30), 200);
            Charge(flat, 1, Today.AddDays(-31), 400);
            Charge(flat, 1, Today.AddDays(-45), 1000, inv);
            Charge(flat, 1, Today.AddDays(-360), 800);
            Charge(flat, 1, Today.AddDays(-361), 1600);
            Expense(flat, Today.AddDays(-61), 3200, "維修");
            // Dated after the report date, so it is in no total.
            Charge(flat, 1, Today.AddDays(1), 9999);
            long onTheDay = Lease("RPG2", Today.AddDays(-10), Today.AddDays(200), 100);
            Charge(onTheDay, 1, Today, 50);

            var report = new FlatAgingGridReport();
            report.LoadData("賬齡", Today);

            var row = Row(report.MainDataView, "flat_code", "RPG1");
            // 100 + 200 + 400 + 1000 + 800 + 1600 + 3200 = 7300, of which 1000 is paid. The
            // prepayment is the receipt's 1500 less the 1000 it paid.
            Assert.Equal(7300m, Dec(row, "total_amount"));
            Assert.Equal(6300m, Dec(row, "total_unpaid"));
            Assert.Equal(1000m, Dec(row, "total_paid"));
            Assert.Equal(500m, Dec(row, "total_prepay"));
            // 1 - 30 days: the 1st and the 30th day back; 31 - 60: the 31st and the paid 45th.
            Assert.Equal(300m, Dec(row, "total_unpaid_0"));
            // Period n holds items 30n + 1 to 30n + 30 days back: 61 days is period 2, 360 is
            // period 11, and 361 goes to the last column.
            Assert.Equal(1400m, Dec(row, "total_amount_1"));
            Assert.Equal(400m, Dec(row, "total_unpaid_1"));
            Assert.Equal(1000m, Dec(row, "total_paid_1"));
            Assert.Equal(3200m, Dec(row, "total_unpaid_2"));
            Assert.Equal(800m, Dec(row, "total_unpaid_11"));
            Assert.Equal(1600m, Dec(row, "total_unpaid_last"));
            Assert.Equal(0m, Enumerable.Range(3, 8).Sum(i => Dec(row, "total_amount_" + i)));
            // A charge of the report date itself is in the first period, as it is in the totals.
            Assert.Equal(50m, Dec(Row(report.MainDataView, "flat_code", "RPG2"), "total_unpaid_0"));
        }

        [Fact]
        public void OccupancyReportCountsLeasesPerMonthAndTheRateOfTheTotal()
        {
            var month = new DateTime(Today.Year, Today.Month, 1);
            // 4 units, 1 of them for own use. The log row below sets the total to 5 and own use to
            // 0 from the 10th of the next month.
            long floor = Insert("insert into FloorPlan (flr_caption, flr_key, flr_total_count, flr_total_norent) values ('RP區', 'RPC1', 4, 1)");
            // A unit with a total of 0 shows a rate of 0.
            Insert("insert into FloorPlan (flr_caption, flr_key, flr_total_count, flr_total_norent) values ('RP空', 'RPC0', 0, 0)");
            // Spans all three months, from the 6th of the first to the 4th of the last.
            Lease("RPC-A", month.AddMonths(-1).AddDays(5), month.AddMonths(1).AddDays(3), 100, floor);
            Lease("RPC-B", month.AddDays(10), month.AddMonths(6), 100, floor);
            // Ended before the range, so it is never counted.
            Lease("RPC-C", month.AddMonths(-8), month.AddMonths(-2), 100, floor);
            Insert(string.Format("insert into FloorPlanCountLog (flog_flr_auto_id, flog_datetime, flog_total_count, flog_total_norent) values ({0}, '{1}', 5, 0)", floor, D(month.AddMonths(1).AddDays(9))));
            long late = Insert("insert into FloorPlan (flr_caption, flr_key, flr_total_count, flr_total_norent) values ('RP遲', 'RPC2', 2, 0)");
            Lease("RPC-D", month.AddMonths(1).AddDays(20), month.AddMonths(5), 100, late);

            var report = new FlatCountGridReport();
            report.LoadData("出租率", month.AddMonths(-1), month.AddMonths(1));

            var sheet = report.GetSpreadSheet().ActiveWorksheet;
            Func<string, string, double[]> line = (key, type) =>
            {
                // A line is found by unit key in column 1 and line name in column 3; columns 4 to
                // 6 are the three months.
                int r = Enumerable.Range(1, sheet.Rows.LastUsedIndex).First(i => sheet[i, 1].DisplayText == key && sheet[i, 3].DisplayText == type);
                return Enumerable.Range(4, 3).Select(c => sheet[r, c].Value.NumericValue).ToArray();
            };
            Assert.Equal(month.AddMonths(-1).ToString("yyyy/MM"), sheet[0, 4].DisplayText);
            Assert.Equal(new double[] { 4, 4, 5 }, line("RPC1", "總倉數"));
            Assert.Equal(new double[] { 1, 1, 0 }, line("RPC1", "自用"));
            Assert.Equal(new double[] { 1, 2, 2 }, line("RPC1", "租出"));
            Assert.Equal(new double[] { 2, 1, 3 }, line("RPC1", "未租出"));
            // The rate is leased over total, with own-use units kept in the total: 1/4 = 25, 2/4 =
            // 50, 2/5 = 40. Unleased is total less own use less leased: 4−1−1 = 2, 4−1−2 = 1,
            // 5−0−2 = 3.
            Assert.Equal(new double[] { 25, 50, 40 }, line("RPC1", "出租率"));
            Assert.Equal(new double[] { 0, 0, 0 }, line("RPC0", "出租率"));
            // A lease that starts late in the end month counts in that month.
            Assert.Equal(new double[] { 0, 0, 1 }, line("RPC2", "租出"));
        }

        [Fact]
        public void ReceivablesReportListsChargesWithPaidAmountsAndFiltersByGroup()
        {
            long flat = Lease("RPE1", Today.AddDays(-30), Today.AddDays(330), 600);
            long inv = Invoice(flat, "RPE1-INV", Today.AddDays(-2), 1800);
            Charge(flat, 1, Today.AddDays(-2), 600);
            Charge(flat, 2, Today.AddDays(-2), 1200, inv);
            Expense(flat, Today.AddDays(-1), 250, "清潔");
            Expense(flat, Today.AddDays(-60), 999, "舊費");
            // The receipt's issue date is moved out of the range, and its 1200 still shows as paid
            // on the charge.
            Common.DBController.ExecuteQuery(string.Format("update Invoice set inv_date = '{0}' where _auto_id = {1}", D(Today.AddDays(-9)), inv));

            var report = new FlatExpenseReport();
            report.LoadData("應收", "RPE1", "", "", "", Today.AddDays(-7), Today, "");
            // The 60-day-old receivable lies outside the range, which leaves three rows.
            Assert.Equal(3, report.MainDataView.Count);
            Assert.Equal(1200m, Dec(Row(report.MainDataView, "item_name", "按金"), "item_paid"));
            Assert.Equal(0m, Dec(Row(report.MainDataView, "item_name", "按金"), "item_outstanding"));
            Assert.Equal(600m, Dec(Row(report.MainDataView, "item_name", "租金"), "item_outstanding"));
            Assert.Equal(250m, Dec(Row(report.MainDataView, "item_name", "清潔"), "item_outstanding"));
            Assert.Equal(Today.AddDays(-2), Convert.ToDateTime(Row(report.MainDataView, "item_name", "按金")["inv_paydate"]));
            // The uid joins the contract, the charge date as yyyyMMdd, and A1.
            Assert.Equal("CT-RPE1/" + Today.AddDays(-2).ToString("yyyyMMdd") + "/A1", Row(report.MainDataView, "item_name", "租金")["uid"]);

            // The last argument keeps only items of that type.
            report.LoadData("應收", "RPE1", "", "", "", Today.AddDays(-7), Today, "優惠及收費");
            Assert.Equal(new[] { "清潔" }, report.MainDataView.Cast<DataRowView>().Select(r => r["item_name"].ToString()));
        }

        [Fact]
        public void ContractSummaryExportEndsWithTheFooterTotals()
        {
            long flat = Lease("RPX1", Today.AddDays(-10), Today.AddDays(300), 1000);
            Charge(flat, 1, Today.AddDays(-10), 1000, Invoice(flat, "RPX1-INV", Today.AddDays(-10), 1000));
            Charge(flat, 1, Today.AddDays(20), 1000);
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            // The name carries the test database's name, and the file is deleted first, so a file
            // from an earlier run cannot pass the checks.
            string file = Path.Combine(Path.GetTempPath(), "rental_rp_" + DatabaseFixture.Database + ".xlsx");
            File.Delete(file);

            // The report's window as the report menu opens it; its 匯出Excel writes the shown rows.
            CustomerTests.WhileShown(() => FlatSummaryReport.OnShowForm("迷你倉合約報表"),
                CustomerTests.ClickOpening("匯出Excel"), CustomerTests.FileDialog(file), () => CustomerTests.Click("關閉"));

            var reader = new SpreadsheetControl();
            reader.LoadDocument(file);
            var sheet = reader.Document.Worksheets[0];
            int last = sheet.Rows.LastUsedIndex;
            // The paid-rent column is found by its header among the first 17 columns.
            int paid = Enumerable.Range(0, 17).First(c => sheet.Cells[0, c].DisplayText == "已收租金");
            Assert.Contains(Enumerable.Range(1, last - 1), r => sheet.Cells[r, 0].DisplayText == "RPX1");
            // Under the rows, the footer's sum of the column, as the grid shows it.
            Assert.Equal("", sheet.Cells[last, 0].DisplayText);
            // The footer holds the column's sum over every row between the header and the footer.
            Assert.Equal(Enumerable.Range(1, last - 1).Sum(r => sheet.Cells[r, paid].Value.NumericValue), sheet.Cells[last, paid].Value.NumericValue);
        }

        /// <summary>
        /// Runs pShow, which opens a report's preview window, and returns the data of the report
        /// the window shows; the window is closed as soon as it is up.
        /// </summary>
        private static DataTable PreviewData(Action pShow)
        {
            DataTable shown = null;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    // The preview is the open form with a ToolStrip. pShow must keep a message
                    // loop running until it closes, or the Tick never fires and null is returned.
                    var form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Controls.OfType<ToolStrip>().Any());
                    if (form == null) return;
                    timer.Stop();
                    var item = form.Controls.OfType<ToolStrip>().First().Items[0];
                    // Click handlers live in the item's private Events list, under the key held in
                    // a static field of ToolStripItem whose name contains "click".
                    var events = (System.ComponentModel.EventHandlerList)typeof(System.ComponentModel.Component).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(item);
                    var handler = typeof(ToolStripItem).GetFields(BindingFlags.NonPublic | BindingFlags.Static)
                        .Where(f => f.Name.IndexOf("click", StringComparison.OrdinalIgnoreCase) >= 0).Select(f => events[f.GetValue(null)]).First(h => h != null);
                    // The window's buttons run closures (nested one in another) over the print tool.
                    Func<object, IEnumerable<object>> fields = o => o.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Select(f => f.GetValue(o)).Where(v => v != null);
                    var closures = new[] { handler.Target }.Concat(fields(handler.Target).Where(v => v.GetType().Name.Contains("DisplayClass")));
                    // The print tool is found in the handler's target or in a closure that target
                    // holds; the report is then read from its private _Report field.
                    var tool = closures.SelectMany(fields).OfType<ReportPrintTool>().First();
                    var report = (XtraReport)typeof(ReportPrintTool).GetField("_Report", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tool);
                    // The data is the table named by the report's DataMember in its DataSet.
                    shown = ((DataSet)report.DataSource).Tables[report.DataMember];
                    form.Close();
                };
                timer.Start();
                pShow();
            }
            return shown;
        }

        [Fact]
        public void ReceiptWritesTheAmountInChineseWordsOnEachOfItsThreeCopies()
        {
            long flat = Lease("RPR1", Today.AddDays(-10), Today.AddDays(350), 1000);
            long inv = Invoice(flat, "RPR1-INV", Today, 12305.5m);
            Charge(flat, 1, Today, 12305.5m, inv);
            long round = Invoice(flat, "RPR1-INV2", Today, 100000);

            var rows = PreviewData(() => FlatPaymentReport.ShowReport(inv, true)).Rows.Cast<DataRow>().ToList();
            // One row per copy, in this order.
            Assert.Equal(new[] { "客戶", "內部", "會計" }, rows.Select(r => r["copy_name"].ToString()));
            // 12,305.5 in words, with the .5 written as 點伍.
            Assert.All(rows, r => Assert.Equal("壹萬貳仟參佰零伍點伍元正", r["price_text"]));
            Assert.All(rows, r => Assert.Equal("RPR1-INV", r["inv_code"]));

            var whole = PreviewData(() => FlatPaymentReport.ShowReport(round, true));
            // A whole amount ends in 元正 with no decimal part.
            Assert.Equal("壹拾萬元正", whole.Rows[0]["price_text"]);
        }
    }
}
