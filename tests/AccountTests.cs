using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraSpreadsheet;
using EvlaViaCore.Security;
using memdb.controls;
using rental.Master;
using rental.Menu;
using rental.Report.Account;
using Xunit;

namespace rental.Tests
{
    /// <summary>
    /// The accounting (會計), car (車輛) and mortgage-report menus: their buttons, the payment lots
    /// typed into 付款資料 and the car in/out report.
    /// </summary>
    [Collection("db")]
    public class AccountTests
    {
        /// <summary>
        /// Runs pSql, which must be an insert, and returns the highest _auto_id of its table. Under
        /// the "db" collection xUnit runs these tests one at a time, so that row is the one just
        /// inserted.
        /// </summary>
        private static long Insert(string pSql)
        {
            Assert.True(Common.DBController.ExecuteQuery(pSql));
            // The table is the third word split on single spaces: "insert into Flat (...)" gives
            // "Flat". The SQL must therefore start "insert into <table> " with single spaces.
            return Common.DBController.ExecuteScalar<long>("select max(_auto_id) from " + pSql.Split(' ')[2]);
        }

        /// <summary>
        /// Collects every button under pForm, at any depth, keyed by caption. A later button with
        /// the same caption replaces an earlier one, and a nested button comes after its parent.
        /// </summary>
        private static Dictionary<string, button> Buttons(Control pForm)
        {
            var list = new Dictionary<string, button>();
            foreach (Control control in pForm.Controls)
            {
                var item = control as button;
                if (item != null) list[item.Caption] = item;
                foreach (var pair in Buttons(control)) list[pair.Key] = pair.Value;
            }
            return list;
        }

        /// <summary>
        /// Clicks pButton and returns the type and caption of the menu it opens, closing it.
        /// </summary>
        private static string Opens(button pButton)
        {
            // Stays null when the click opens no modal menu form.
            string opened = null;
            EventHandler handler = null;
            // The modal form runs its own message loop and raises Idle there. This handler
            // therefore runs while the click is still inside ShowDialog.
            handler = (sender, e) =>
            {
                var form = Application.OpenForms.OfType<menuform>().FirstOrDefault(f => f.Visible && f.Modal);
                if (form == null) return;
                // Unhooked before Close so the handler acts only once, on the first modal menu
                // form found.
                Application.Idle -= handler;
                opened = form.GetType().Name + " " + form.Text;
                // Closing the form ends ShowDialog, which lets the Invoke below return.
                form.Close();
            };
            Application.Idle += handler;
            // OnClick is protected, so it is called through reflection. This raises Click as a
            // user's click would.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pButton, new object[] { EventArgs.Empty });
            // Unhooks again for the case where no modal form opened and the handler never removed
            // itself.
            Application.Idle -= handler;
            return opened;
        }

        /// <summary>
        /// Edits a cell of the current row. BeginEdit(true) selects the cell's text so pType
        /// replaces it. The asserts fail the test if the cell cannot be edited or its value is
        /// refused.
        /// </summary>
        private static void Edit(DataGridView pGrid, string pColumn, Action<Control> pType)
        {
            pGrid.CurrentCell = pGrid.CurrentRow.Cells[pColumn];
            Assert.True(pGrid.BeginEdit(true));
            pType(pGrid.EditingControl);
            Assert.True(pGrid.EndEdit());
        }

        private static void Pick(DataGridView pGrid, string pColumn, string pName)
        {
            // FindStringExact gives -1 when no item matches. Setting SelectedIndex to -1 clears
            // the selection rather than throwing, so a missing name leaves the cell empty.
            Edit(pGrid, pColumn, c => ((ComboBox)c).SelectedIndex = ((ComboBox)c).FindStringExact(pName));
        }

        [Fact]
        public void AccountCarAndMortgageMenusOpenFromTheirButtons()
        {
            var before = Common.LoginUser;
            // Logs in as the admin user found by its login. The previous user is put back in
            // finally.
            Common.LoginUser = new User(Common.DBController.ExecuteScalar<long>("select _auto_id from [User] where usr_login = 'admin'"), "admin", "admin");
            try
            {
                // The start builds the main menu under its licence.
                using (EvlaVia.lic.Licence = new EvlaVia.lic())
                using (var menu = new MainMenu())
                {
                    // Each expected value is the opened form's type name, a space, then its
                    // caption.
                    Assert.Equal("AccountMenuForm 會計", Opens(Buttons(menu)["會計"]));
                    Assert.Equal("CarMenuForm 車輛", Opens(Buttons(menu)["車輛"]));
                }
                using (var reports = new ReportMenuForm())
                {
                    Assert.Equal("FlatReportMenuForm 物業按揭報表", Opens(Buttons(reports)["物業按揭報表"]));
                }
            }
            finally
            {
                Common.LoginUser = before;
            }
        }

        [Fact]
        public void PaymentLotSavesTypedLinesUnderTheChosenNames()
        {
            long car = Insert(string.Format("insert into Flat (flat_code, flat_type) values ('PL-CAR', {0})", (int)EventType.Car));
            long repair = Insert("insert into ChartOfAccount (coa_name) values ('PL-維修')");
            long bank = Insert(string.Format("insert into Listings (lst_name, lst_type) values ('PL-銀行', {0})", (int)ListingType.Bank));
            var lot = new PaymentLotEdit();
            // null loads an empty lot, as for a new one.
            lot.LoadData(null);
            using (var form = new editform())
            {
                form.AddContent(lot, true);
                form.Show();
                // The static handlers reach the lot and its window only through ContentControl and
                // MainForm.
                var args = new ButtonClickArgs(null, null, "", "", null, null, null) { ContentControl = lot, MainForm = form };
                var grid = (DataGridView)typeof(PaymentLotEdit).GetField("aLines", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lot);

                // Pick and Edit work on the current row, so each new line must become the current
                // row.
                PaymentLotEdit.OnAddLine(null, args);
                Pick(grid, "flp_flat_auto_id", "PL-CAR");
                Pick(grid, "flp_coa_auto_id", "PL-維修");
                Pick(grid, "flp_bank_auto_id", "PL-銀行");
                Edit(grid, "flp_amount", c => c.Text = "120");
                // The second line gets no bank; it is saved as -1 below.
                PaymentLotEdit.OnAddLine(null, args);
                Pick(grid, "flp_flat_auto_id", "PL-CAR");
                Pick(grid, "flp_coa_auto_id", "PL-維修");
                Edit(grid, "flp_amount", c => c.Text = "80");
                Edit(grid, "flp_interest", c => c.Text = "5");

                // FormattedValue shows the names the pickers display, not the stored ids.
                Assert.Equal(new object[] { "PL-CAR", "PL-維修", "PL-銀行" }, new[] { "flp_flat_auto_id", "flp_coa_auto_id", "flp_bank_auto_id" }.Select(c => grid.Rows[0].Cells[c].FormattedValue));
                PaymentLotEdit.OnSaveData(null, args);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            // Ordered by _auto_id so the lines come back in the order they were typed.
            var lines = Common.DBController.Fill(string.Format("select * from FlatPayment where flp_flat_auto_id = {0} order by _auto_id", car)).Rows.Cast<DataRow>().ToList();
            // flp_total is the amount plus the interest: 120 + 0 = 120 and 80 + 5 = 85.
            Assert.Equal(new[] { 120m, 85m }, lines.Select(r => Convert.ToDecimal(r["flp_total"])));
            Assert.All(lines, r => Assert.Equal(repair, Convert.ToInt64(r["flp_coa_auto_id"])));
            Assert.Equal(new[] { bank, -1L }, lines.Select(r => Convert.ToInt64(r["flp_bank_auto_id"])));
            // The saved lines are tied to the lot saved with them.
            Assert.True(Convert.ToInt64(lines[0]["flp_pay_auto_id"]) > 0);
        }

        [Fact]
        public void PaymentLotTotalDropsTheLineDeletedByItsKey()
        {
            // Three lines of 100, 200 and 300 make a total of 600. Deleting the 200 line leaves
            // 400.
            long lot = Insert("insert into PaymentLot (plot_date) values ('2026-05-01')");
            foreach (var total in new[] { 100, 200, 300 })
                Insert(string.Format("insert into FlatPayment (flp_amount, flp_total, flp_pay_auto_id) values ({0}, {0}, {1})", total, lot));
            var edit = new PaymentLotEdit();
            edit.LoadData(Common.DBController.Fill("select * from PaymentLot where _auto_id = " + lot).Rows[0]);
            using (var form = new editform())
            {
                form.AddContent(edit, true);
                form.Show();
                var grid = (DataGridView)typeof(PaymentLotEdit).GetField("aLines", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(edit);
                var total = (Label)typeof(PaymentLotEdit).GetField("aTotal", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(edit);
                Assert.Equal(600m.ToString(Common.PriceFormat), total.Text);

                // The row header selects the line; the Delete key removes it.
                grid.ClearSelection();
                grid.Rows[1].Selected = true;
                // ProcessDataGridViewKey is not public. Reflection sends the Delete key as the
                // keyboard would, and the grid removes the selected row.
                typeof(DataGridView).GetMethod("ProcessDataGridViewKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new KeyEventArgs(Keys.Delete) });
                Assert.Equal(2, grid.Rows.Count);
                Assert.Equal(400m.ToString(Common.PriceFormat), total.Text);
            }
        }

        [Fact]
        public void InOutReportTakesPaymentsLateInTheEndMonth()
        {
            long car = Insert(string.Format("insert into Flat (flat_code, flat_type) values ('IO-CAR', {0})", (int)EventType.Car));
            // The invoice is paid on 13 March at 15:00, a time of day inside the end month.
            long invoice = Insert("insert into Invoice (inv_code, inv_paydate, inv_flat_auto_id) values ('IO-INV', '2026-03-13 15:00:00', " + car + ")");
            Insert(string.Format("insert into FlatExpense (exp_flat_auto_id, exp_amount, exp_inv_auto_id) values ({0}, 500, {1})", car, invoice));
            // The payment lot is dated 28 March, late in the end month. Its line is reported as
            // negative spending.
            long lot = Insert("insert into PaymentLot (plot_date) values ('2026-03-28')");
            Insert(string.Format("insert into FlatPayment (flp_flat_auto_id, flp_total, flp_pay_auto_id) values ({0}, 200, {1})", car, lot));
            // The April invoice of 700 falls after the end month and must not appear.
            Insert(string.Format("insert into FlatExpense (exp_flat_auto_id, exp_amount, exp_inv_auto_id) values ({0}, 700, {1})", car,
                Insert("insert into Invoice (inv_code, inv_paydate, inv_flat_auto_id) values ('IO-APR', '2026-04-01', " + car + ")")));

            var report = new PivotInOutReport();
            // The end is given as 1 March, yet March is taken whole. That gives income 500 and
            // spending -200.
            report.LoadData("收支報表", EventType.Car, new DateTime(2026, 1, 1), new DateTime(2026, 3, 1));
            var rows = report.MainDataView.Cast<DataRowView>().Where(r => (string)r["flat_code"] == "IO-CAR");
            Assert.Equal(new[] { "收入 500", "支出 -200" }, rows.Select(r => r["item_type"] + " " + Convert.ToDecimal(r["item_amount"]).ToString("0")));
        }

        [Fact]
        public void InOutReportTakesTheWholeStartMonth()
        {
            long car = Insert(string.Format("insert into Flat (flat_code, flat_type) values ('IS-CAR', {0})", (int)EventType.Car));
            Insert(string.Format("insert into FlatExpense (exp_flat_auto_id, exp_amount, exp_inv_auto_id) values ({0}, 300, {1})", car,
                Insert("insert into Invoice (inv_code, inv_paydate, inv_flat_auto_id) values ('IS-INV', '2026-06-03', " + car + ")")));

            // The pickers show months; a day picked in the start month still takes the whole month.
            var report = new PivotInOutReport();
            // The start and end are both 15 June, but the invoice of 3 June is still counted.
            report.LoadData("收支報表", EventType.Car, new DateTime(2026, 6, 15), new DateTime(2026, 6, 15));
            Assert.Equal(new[] { 300m }, report.MainDataView.Cast<DataRowView>().Where(r => (string)r["flat_code"] == "IS-CAR").Select(r => (decimal)r["item_amount"]));
        }

        [Fact]
        public void InOutReportExportsThePivotCells()
        {
            long car = Insert(string.Format("insert into Flat (flat_code, flat_type) values ('EX-CAR', {0})", (int)EventType.Car));
            Insert(string.Format("insert into FlatExpense (exp_flat_auto_id, exp_amount, exp_inv_auto_id) values ({0}, 450, {1})", car,
                Insert("insert into Invoice (inv_code, inv_paydate, inv_flat_auto_id) values ('EX-INV', now(), " + car + ")")));
            // Makes sure the desktop folder exists before the export runs. This does nothing when
            // the folder is already there.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            // The test database's name is in the file name, so runs against different databases
            // write different files.
            string file = Path.Combine(Path.GetTempPath(), "rental_io_" + DatabaseFixture.Database + ".xlsx");
            // Removes an earlier run's file so the check below reads this export. File.Delete does
            // not throw when the file is absent.
            File.Delete(file);

            // The car menu's report window; its 匯出Excel writes the pivot as shown.
            CustomerTests.WhileShown(() => PivotInOutReport.OnShowForm("收支報表", EventType.Car),
                CustomerTests.ClickOpening("匯出Excel"), CustomerTests.FileDialog(file), () => CustomerTests.Click("關閉"));

            var reader = new SpreadsheetControl();
            reader.LoadDocument(file);
            var sheet = reader.Document.Worksheets[0];
            // The last used column holds the row totals and the last used row holds the grand
            // total.
            int last = sheet.Rows.LastUsedIndex, total = sheet.Columns.LastUsedIndex;
            Assert.Equal(new[] { "編號", "收支", "項目" }, Enumerable.Range(0, 3).Select(c => sheet.Cells[0, c].DisplayText));
            // Single fails unless exactly one row carries the car's code.
            int row = Enumerable.Range(1, last).Single(r => sheet.Cells[r, 0].DisplayText == "EX-CAR");
            Assert.Equal(450, sheet.Cells[row, total].Value.NumericValue);
            Assert.Equal("Grand Total", sheet.Cells[last, 0].DisplayText);
        }
    }
}
