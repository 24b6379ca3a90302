using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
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
        private static long Insert(string pSql)
        {
            Assert.True(Common.DBController.ExecuteQuery(pSql));
            return Common.DBController.ExecuteScalar<long>("select max(_auto_id) from " + pSql.Split(' ')[2]);
        }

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
            string opened = null;
            EventHandler handler = null;
            handler = (sender, e) =>
            {
                var form = Application.OpenForms.OfType<menuform>().FirstOrDefault(f => f.Visible && f.Modal);
                if (form == null) return;
                Application.Idle -= handler;
                opened = form.GetType().Name + " " + form.Text;
                form.Close();
            };
            Application.Idle += handler;
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pButton, new object[] { EventArgs.Empty });
            Application.Idle -= handler;
            return opened;
        }

        private static void Edit(DataGridView pGrid, string pColumn, Action<Control> pType)
        {
            pGrid.CurrentCell = pGrid.CurrentRow.Cells[pColumn];
            Assert.True(pGrid.BeginEdit(true));
            pType(pGrid.EditingControl);
            Assert.True(pGrid.EndEdit());
        }

        private static void Pick(DataGridView pGrid, string pColumn, string pName)
        {
            Edit(pGrid, pColumn, c => ((ComboBox)c).SelectedIndex = ((ComboBox)c).FindStringExact(pName));
        }

        [Fact]
        public void AccountCarAndMortgageMenusOpenFromTheirButtons()
        {
            var before = Common.LoginUser;
            Common.LoginUser = new User(Common.DBController.ExecuteScalar<long>("select _auto_id from [User] where usr_login = 'admin'"), "admin", "admin");
            try
            {
                // The start builds the main menu under its licence.
                using (EvlaVia.lic.Licence = new EvlaVia.lic())
                using (var menu = new MainMenu())
                {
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
            lot.LoadData(null);
            using (var form = new editform())
            {
                form.AddContent(lot, true);
                form.Show();
                var args = new ButtonClickArgs(null, null, "", "", null, null, null) { ContentControl = lot, MainForm = form };
                var grid = (DataGridView)typeof(PaymentLotEdit).GetField("aLines", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lot);

                PaymentLotEdit.OnAddLine(null, args);
                Pick(grid, "flp_flat_auto_id", "PL-CAR");
                Pick(grid, "flp_coa_auto_id", "PL-維修");
                Pick(grid, "flp_bank_auto_id", "PL-銀行");
                Edit(grid, "flp_amount", c => c.Text = "120");
                PaymentLotEdit.OnAddLine(null, args);
                Pick(grid, "flp_flat_auto_id", "PL-CAR");
                Pick(grid, "flp_coa_auto_id", "PL-維修");
                Edit(grid, "flp_amount", c => c.Text = "80");
                Edit(grid, "flp_interest", c => c.Text = "5");

                Assert.Equal(new object[] { "PL-CAR", "PL-維修", "PL-銀行" }, new[] { "flp_flat_auto_id", "flp_coa_auto_id", "flp_bank_auto_id" }.Select(c => grid.Rows[0].Cells[c].FormattedValue));
                PaymentLotEdit.OnSaveData(null, args);
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            var lines = Common.DBController.Fill(string.Format("select * from FlatPayment where flp_flat_auto_id = {0} order by _auto_id", car)).Rows.Cast<DataRow>().ToList();
            Assert.Equal(new[] { 120m, 85m }, lines.Select(r => Convert.ToDecimal(r["flp_total"])));
            Assert.All(lines, r => Assert.Equal(repair, Convert.ToInt64(r["flp_coa_auto_id"])));
            Assert.Equal(new[] { bank, -1L }, lines.Select(r => Convert.ToInt64(r["flp_bank_auto_id"])));
            Assert.True(Convert.ToInt64(lines[0]["flp_pay_auto_id"]) > 0);
        }

        [Fact]
        public void InOutReportTakesPaymentsLateInTheEndMonth()
        {
            long car = Insert(string.Format("insert into Flat (flat_code, flat_type) values ('IO-CAR', {0})", (int)EventType.Car));
            long invoice = Insert("insert into Invoice (inv_code, inv_paydate, inv_flat_auto_id) values ('IO-INV', '2026-03-13 15:00:00', " + car + ")");
            Insert(string.Format("insert into FlatExpense (exp_flat_auto_id, exp_amount, exp_inv_auto_id) values ({0}, 500, {1})", car, invoice));
            long lot = Insert("insert into PaymentLot (plot_date) values ('2026-03-28')");
            Insert(string.Format("insert into FlatPayment (flp_flat_auto_id, flp_total, flp_pay_auto_id) values ({0}, 200, {1})", car, lot));
            Insert(string.Format("insert into FlatExpense (exp_flat_auto_id, exp_amount, exp_inv_auto_id) values ({0}, 700, {1})", car,
                Insert("insert into Invoice (inv_code, inv_paydate, inv_flat_auto_id) values ('IO-APR', '2026-04-01', " + car + ")")));

            var report = new PivotInOutReport();
            report.LoadData("收支報表", EventType.Car, new DateTime(2026, 1, 1), new DateTime(2026, 3, 1));
            var rows = report.MainDataView.Cast<DataRowView>().Where(r => (string)r["flat_code"] == "IO-CAR");
            Assert.Equal(new[] { "收入 500", "支出 -200" }, rows.Select(r => r["item_type"] + " " + Convert.ToDecimal(r["item_amount"]).ToString("0")));
        }
    }
}
