using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Message = EvlaViaCore.General.Message;
using rental.General;
using rental.Master;
using rental.Report;
using Xunit;

namespace rental.Tests
{
    /// <summary>
    /// Contracts (合約管理): a lease on a floor-plan unit, its charge schedule (FloorPlanExpense),
    /// extra items, stop (停租), cancel (取消租約), clone-renew (複製續約) and the printed lease.
    /// </summary>
    [Collection("db")]
    public class ContractTests
    {
        /// <summary>
        /// Random codes keep rows from repeated runs against the same database from clashing.
        /// </summary>
        private static readonly Random _Random = new Random();

        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test. It sets a
        /// login only when none exists.
        /// </summary>
        public ContractTests()
        {
            if (Common.LoginUser == null) Common.LoginUser = new EvlaViaCore.Security.User(1, "admin", "admin");
            // The contract form shows the expiry status of the unit: one "unrented" and one
            // "rented" status of the contract scope, as system setup (到期狀態) makes them.
            if (Common.DBController.ExecuteScalar<int>("select count(*) from Expiry where exy_scope = 0") == 0)
                Common.DBController.ExecuteQuery("insert into Expiry (exy_name, exy_type, exy_days, exy_scope, exy_forecolor, exy_backcolor) values ('空置', 0, 0, 0, -16777216, -1), ('租用中', 1, 0, 0, -16777216, -7278960)");
        }

        /// <summary>
        /// Reads a private field by name. A wrong name fails with a null reference.
        /// </summary>
        private static T Field<T>(object pOwner, string pName)
        {
            return (T)pOwner.GetType().GetField(pName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pOwner);
        }

        /// <summary>
        /// Calls a private method by name. The name must not be overloaded.
        /// </summary>
        private static object Call(object pOwner, string pName, params object[] pArgs)
        {
            return pOwner.GetType().GetMethod(pName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pOwner, pArgs);
        }

        private static long Insert(string pSql)
        {
            Assert.True(Common.DBController.ExecuteQuery(pSql));
            string table = pSql.Split(' ')[2];
            return Common.DBController.ExecuteScalar<long>("select max(_auto_id) from " + table);
        }

        /// <summary>
        /// A floor plan with one section priced 900 a month (deposit 500), and a customer with a type.
        /// </summary>
        private static void MakeUnit(out long pFloorPlan, out long pSection, out long pCustomer)
        {
            long building = Insert("insert into Building (blg_name) values ('合約大廈')");
            pFloorPlan = Insert(string.Format("insert into FloorPlan (flr_caption, flr_floor, flr_block, flr_blg_auto_id) values ('合約樓', '2', 'B', {0})", building));
            pSection = Insert(string.Format("insert into FloorPlanSection (fls_flr_auto_id, fls_key, fls_basecolumn) values ({0}, 'S', '1,2')", pFloorPlan));
            Insert(string.Format("insert into FloorPlanSectionPrice (flp_fls_auto_id, flp_paid_type, flp_price, flp_deposit) values ({0}, 2, 900, 500)", pSection));
            long type = Insert("insert into Listings (lst_name, lst_type) values ('個人', 6)");
            pCustomer = Insert(string.Format("insert into Customer (cus_code, cus_name, cus_type) values ('K{0}', '租客', {1})", _Random.Next(100000), type));
        }

        private static long MakeFlat(DateTime pStart, DateTime pEnd)
        {
            // The code and contract are numbered at random so each call makes a new lease. The pay
            // type is 2, as for the unit's price in MakeUnit.
            return Insert(string.Format("insert into Flat (flat_code, flat_contract, flat_startdate, flat_enddate, flat_flr_auto_id, flat_cus_auto_id, flat_paidtype) values ('T.{0}', 'T{0}', '{1:yyyy-MM-dd}', '{2:yyyy-MM-dd}', 1, -1, 2)", _Random.Next(1000000), pStart, pEnd));
        }

        private static DataRow[] Charges(long pFlat)
        {
            // Ordered by type, then start, so each schedule lists its periods in date order.
            return Common.DBController.Fill(string.Format("select * from FloorPlanExpense where flx_flat_auto_id = {0} order by flx_type, flx_datetime", pFlat)).Rows.Cast<DataRow>().ToArray();
        }

        private static string Schedule(long pFlat, int pType)
        {
            // Each row reads "MM/dd-MM/dd:price", with a trailing "P" once it has an invoice id
            // above -1, for example "02/15-03/14:500P".
            return string.Join(" ", Charges(pFlat).Where(r => Convert.ToInt32(r["flx_type"]) == pType).Select(r =>
                string.Format("{0:MM/dd}-{1:MM/dd}:{2:f0}{3}", r["flx_datetime"], r["flx_enddatetime"], r["flx_price"], Convert.ToInt64(r["flx_inv_auto_id"]) > -1 ? "P" : "")));
        }

        /// <summary>
        /// Runs pCall, which opens a modal window; a timer hands that window to pHandle, as the
        /// user would answer it.
        /// </summary>
        private static bool WithDialog<TForm>(Action pCall, Action<TForm> pHandle) where TForm : Form
        {
            bool seen = false;
            // A Forms timer ticks on the UI thread, so its ticks run inside the modal loop pCall
            // starts. pHandle must close the window or pCall never returns.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // With TForm as Form, any visible window matches, so no other window may be
                    // open.
                    var form = Application.OpenForms.OfType<TForm>().FirstOrDefault(f => f.Visible);
                    if (form == null) return;
                    // Stopped first so a later tick cannot run pHandle a second time.
                    timer.Stop();
                    seen = true;
                    pHandle(form);
                };
                timer.Start();
                pCall();
            }
            return seen;
        }

        /// <summary>
        /// Opens the contract form on a unit as a click on the floor plan does (no lease yet).
        /// </summary>
        private static FloorPlanContractEdit OpenEdit(Form pHost, long pFloorPlan, string pKey, long pFlat, DateTime pDate, long pSection)
        {
            var edit = new FloorPlanContractEdit();
            pHost.Controls.Add(edit);
            pHost.Show();
            // The control is placed on a shown host before LoadData, as when the user opens it.
            edit.LoadData(pFloorPlan, pKey, pFlat, pDate, pSection);
            return edit;
        }

        /// <summary>
        /// The contract form on unit S.1, filled in as the user does for a new lease of pCustomer
        /// from 2025/01/15 to 2025/03/14.
        /// </summary>
        private static FloorPlanContractEdit NewLease(Form pHost, long pFloorPlan, long pSection, long pCustomer)
        {
            // A flat id of -1 means the unit has no lease yet.
            var edit = OpenEdit(pHost, pFloorPlan, "S.1", -1, new DateTime(2025, 1, 15), pSection);
            // Loads the section's price for the chosen pay type into the form.
            Call(edit, "RefreshPaidTypePrice");
            Field<DateTimePicker>(edit, "aStartDate").Value = new DateTime(2025, 1, 15);
            Field<DateTimePicker>(edit, "aEndDate").Value = new DateTime(2025, 3, 14);
            // Sets the customer id the picker would set, then fills the customer's fields from it.
            edit.GetType().GetField("_SelectedCustomerAutoID", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(edit, pCustomer);
            edit.LoadCustomer(pCustomer);
            return edit;
        }

        [Fact]
        public void AddLeaseMakesChargesThenCloneRenews()
        {
            long floorPlan, section, customer;
            MakeUnit(out floorPlan, out section, out customer);
            long flat = -1;
            using (var host = new Form())
            {
                var edit = NewLease(host, floorPlan, section, customer);
                Assert.True(edit.IsValid());
                Assert.True(edit.SaveData("S.1", ref flat));
            }
            DataRow lease = Common.DBController.Fill("select * from Flat where _auto_id = " + flat).Rows[0];
            Assert.Equal(customer, Convert.ToInt64(lease["flat_cus_auto_id"]));
            Assert.Equal(900m, Convert.ToDecimal(lease["flat_rental_size1"]));
            Assert.Equal(2, Convert.ToInt32(lease["flat_paidtype"]));
            // 15 Jan to 14 Mar monthly at 900 gives two periods. The 500 deposit is a single type
            // 2 row on the first period.
            Assert.Equal("01/15-02/14:900 02/15-03/14:900", Schedule(flat, 1));
            Assert.Equal("01/15-02/14:500", Schedule(flat, 2));

            long renewed = -1;
            using (var host = new Form())
            {
                var edit = OpenEdit(host, floorPlan, "S.1", flat, new DateTime(2025, 1, 15), -1);
                // A stored monthly lease shows its pay type again.
                Assert.Equal(2, Convert.ToInt32(Field<ComboBox>(edit, "aPaidType").SelectedValue));
                // The clone starts the day after the old end (15 Mar) and runs one month, to 14
                // Apr.
                edit.Clone();
                Assert.True(edit.IsValid());
                Assert.True(edit.SaveData("S.1", ref renewed));
            }
            // Renewing makes a new lease row; the old lease and its schedule stay as they were.
            Assert.NotEqual(flat, renewed);
            DataRow next = Common.DBController.Fill("select * from Flat where _auto_id = " + renewed).Rows[0];
            Assert.Equal(new DateTime(2025, 3, 15), Convert.ToDateTime(next["flat_startdate"]));
            Assert.Equal(new DateTime(2025, 4, 14), Convert.ToDateTime(next["flat_enddate"]));
            Assert.NotEqual(lease["flat_contract"], next["flat_contract"]);
            Assert.Equal("03/15-04/14:900", Schedule(renewed, 1));
            Assert.Equal("01/15-02/14:900 02/15-03/14:900", Schedule(flat, 1));
        }

        /// <summary>
        /// Types pText into a cell of the grid's table and presses Enter (the cell's edit ends).
        /// </summary>
        private static void TypeCell(DataGridView pTable, int pRow, string pColumn, string pText)
        {
            pTable.CurrentCell = pTable.Rows[pRow].Cells[pColumn];
            pTable.BeginEdit(true);
            pTable.EditingControl.Text = pText;
            pTable.EndEdit();
        }

        [Fact]
        public void ExtraLineTypedInTheGridIsSavedWithItsCharges()
        {
            long floorPlan, section, customer;
            MakeUnit(out floorPlan, out section, out customer);
            long flat = -1;
            // The extra-items grid is used only while contract_extra is "1". It is set back to "0"
            // after the form closes.
            Common.SetSetting("contract_extra", "1");
            using (var host = new Form())
            {
                var edit = NewLease(host, floorPlan, section, customer);
                Field<TabControl>(edit, "aMainTab").SelectedTab = Field<TabPage>(edit, "aExtraGridTabPage");
                var extra = Field<FloorPlanContractExtraGrid>(edit, "aExtraGridExp");
                Call(extra, "aAdd_Click", extra, EventArgs.Empty);
                var table = extra.aMainGrid.Table;
                TypeCell(table, 0, "price", "100");
                TypeCell(table, 0, "qty", "2");
                TypeCell(table, 0, "start_date", "2025/01/15");
                TypeCell(table, 0, "end_date", "2025/02/14");
                Assert.True(edit.SaveData("S.1", ref flat));
            }
            DataRow line = Common.DBController.Fill("select * from FlatExtraInfo where fex_group = 1 and fex_flat_auto_id = " + flat).Rows[0];
            // The line amount is price times quantity: 100 × 2 = 200.
            Assert.Equal(200m, Convert.ToDecimal(line["fex_amount"]));
            // The charge row carries the unit price of 100, as type 4.
            Assert.Equal("01/15-02/14:100", Schedule(flat, 4));

            // A click on the unit of the plan finds the lease by its date: it shows the lease's
            // own rent, not the price list's new one, and its extra line.
            Common.DBController.ExecuteQuery("update FloorPlanSectionPrice set flp_price = 1000 where flp_fls_auto_id = " + section);
            decimal rent = 0;
            int lines = 0;
            Func<Control, FloorPlanContractEdit> content = null;
            // Searches the dialog's controls, at any depth, for the contract form.
            content = c => c as FloorPlanContractEdit ?? c.Controls.Cast<Control>().Select(content).FirstOrDefault(x => x != null);
            // No flat id is given. The date 20 Jan falls inside the lease, so the form finds the
            // lease by that date.
            Assert.True(WithDialog<memdb.controls.editform>(() => FloorPlanContractEdit.ShowEditForm(floorPlan, "S.1", -1, new DateTime(2025, 1, 20), section), f =>
            {
                var found = content(f);
                rent = Field<memdb.controls.numberinput>(found, "aRent").GetValue();
                lines = Field<FloorPlanContractExtraGrid>(found, "aExtraGridExp").MainDataTable.Rows.Count;
                f.Close();
            }));
            Common.SetSetting("contract_extra", "0");
            Assert.Equal(900m, rent);
            Assert.Equal(1, lines);
        }

        [Fact]
        public void PrintedLeaseOpensInPreview()
        {
            long flat = MakeFlat(new DateTime(2025, 1, 15), new DateTime(2025, 2, 14));
            string title = null;
            // Any visible window counts here, so this is the report's preview window.
            Assert.True(WithDialog<Form>(() => FlatContractReport.ShowReport(flat, true), f => { title = f.Text; f.Close(); }));
            Assert.Equal("借用書", title);
        }

        [Fact]
        public void MonthlyScheduleKeepsPaidRowsAndRebuildsUnpaid()
        {
            long flat = MakeFlat(new DateTime(2025, 1, 15), new DateTime(2025, 4, 20));
            Assert.True(FloorPlanContractEdit.SaveFloorPlanExpense(flat, 1, new DateTime(2025, 1, 15), new DateTime(2025, 4, 20), 500, "", PaidType.Monthly));
            // Periods run from the 15th to the 14th; the last one starts before the end and runs on.
            Assert.Equal("01/15-02/14:500 02/15-03/14:500 03/15-04/14:500 04/15-05/14:500", Schedule(flat, 1));

            // Giving the 15 Feb period an invoice id marks it as paid.
            Common.DBController.ExecuteQuery(string.Format("update FloorPlanExpense set flx_inv_auto_id = 9 where flx_flat_auto_id = {0} and flx_datetime = '2025-02-15'", flat));
            // Saving to 14 Mar at 600 rebuilds the unpaid first period at 600 and keeps the paid
            // one at 500. Periods after the new end go.
            Assert.True(FloorPlanContractEdit.SaveFloorPlanExpense(flat, 1, new DateTime(2025, 1, 15), new DateTime(2025, 3, 14), 600, "", PaidType.Monthly));
            Assert.Equal("01/15-02/14:600 02/15-03/14:500P", Schedule(flat, 1));

            // December rolls over into January of the next year.
            long rollover = MakeFlat(new DateTime(2024, 11, 15), new DateTime(2025, 1, 14));
            FloorPlanContractEdit.SaveFloorPlanExpense(rollover, 1, new DateTime(2024, 11, 15), new DateTime(2025, 1, 14), 500, "", PaidType.Monthly);
            Assert.Equal(new[] { "2024-11-15/2024-12-14", "2024-12-15/2025-01-14" },
                Charges(rollover).Select(r => string.Format("{0:yyyy-MM-dd}/{1:yyyy-MM-dd}", r["flx_datetime"], r["flx_enddatetime"])).ToArray());
        }

        [Fact]
        public void ExtraItemsBecomeMonthlyOrOneOffCharges()
        {
            long flat = MakeFlat(new DateTime(2025, 1, 15), new DateTime(2025, 6, 14));
            // A monthly ('月') item charges its unit price of 100 each month, not its amount of
            // 999.
            long monthly = Insert(string.Format("insert into FlatExtraInfo (fex_flat_auto_id, fex_amountname, fex_isexp, fex_unit, fex_price, fex_qty, fex_amount, fex_startdate, fex_enddate) values ({0}, '儲物架', 1, '月', 100, 1, 999, '2025-01-15', '2025-03-14')", flat));
            // A one-off ('次') item makes a single charge of its amount, 50 × 5 = 250. That charge
            // covers its start month only, not the range up to 30 Jun.
            long oneOff = Insert(string.Format("insert into FlatExtraInfo (fex_flat_auto_id, fex_amountname, fex_isexp, fex_unit, fex_price, fex_qty, fex_amount, fex_startdate, fex_enddate) values ({0}, '搬運', 1, '次', 50, 5, 250, '2025-02-01', '2025-06-30')", flat));
            // An item with fex_isexp 0 makes no charge, so three rows come out: two monthly and
            // one one-off.
            Insert(string.Format("insert into FlatExtraInfo (fex_flat_auto_id, fex_amountname, fex_isexp, fex_unit, fex_price, fex_startdate) values ({0}, '不收費', 0, '月', 70, '2025-01-15')", flat));

            FloorPlanContractEdit.RegenerateExtraExpense(flat, 1);
            Func<long, string> items = id => string.Join(" ", Charges(flat).Where(r => Convert.ToInt64(r["flx_fex_auto_id"]) == id)
                .Select(r => string.Format("{0:MM/dd}-{1:MM/dd}:{2:f0}", r["flx_datetime"], r["flx_enddatetime"], r["flx_price"])));
            Assert.Equal("01/15-02/14:100 02/15-03/14:100", items(monthly));
            Assert.Equal("02/01-02/28:250", items(oneOff));
            Assert.All(Charges(flat), r => Assert.Equal(4, Convert.ToInt32(r["flx_type"])));
            Assert.Equal(3, Charges(flat).Length);

            // An item whose start date is taken away loses its unpaid charges.
            Common.DBController.ExecuteQuery("update FlatExtraInfo set fex_startdate = null, fex_enddate = null where _auto_id = " + monthly);
            FloorPlanContractEdit.RegenerateExtraExpense(flat, 1);
            Assert.Equal("", items(monthly));
            Assert.Equal("02/01-02/28:250", items(oneOff));
        }

        [Fact]
        public void StopRentMovesTheEndAndDropsLaterUnpaidCharges()
        {
            // Four periods from 15 Jan; the one from 15 Apr is then marked paid.
            long flat = MakeFlat(new DateTime(2025, 1, 15), new DateTime(2025, 5, 14));
            FloorPlanContractEdit.SaveFloorPlanExpense(flat, 1, new DateTime(2025, 1, 15), new DateTime(2025, 5, 14), 500, "", PaidType.Monthly);
            Common.DBController.ExecuteQuery(string.Format("update FloorPlanExpense set flx_inv_auto_id = 9 where flx_flat_auto_id = {0} and flx_datetime = '2025-04-15'", flat));
            // Fees of 30 (10 Feb, unpaid), 40 (1 Mar, unpaid) and 50 (5 Mar, paid).
            Common.DBController.ExecuteQuery(string.Format("insert into FlatExpense (exp_flat_auto_id, exp_date, exp_amount, exp_inv_auto_id) values ({0}, '2025-02-10', 30, -1), ({0}, '2025-03-01', 40, -1), ({0}, '2025-03-05', 50, 9)", flat));
            Func<string> expenses = () => string.Join(" ", Common.DBController.Fill("select exp_amount from FlatExpense where exp_flat_auto_id = " + flat + " order by exp_date").Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r[0]).ToString("f0")));

            // Message.Answer stands in for the user's reply to questions. It is saved here and put
            // back in finally.
            var answer = Message.Answer;
            try
            {
                // The user answers No to the question: nothing changes.
                Message.Answer = (text, type) => type == Message.MessageType.AskYesNo ? DialogResult.No : DialogResult.OK;
                Assert.True(WithDialog<DateRangeForm>(() => Assert.False(FloorPlanContractEdit.StopRent(new DateTime(2025, 5, 14), flat)),
                    f => { f.StartDate = new DateTime(2025, 2, 20); Call(f, "aOK_Click", f, EventArgs.Empty); }));
                Assert.Equal("01/15-02/14:500 02/15-03/14:500 03/15-04/14:500 04/15-05/14:500P", Schedule(flat, 1));

                // With the saved reply back in place, the same stop goes through.
                Message.Answer = answer;
                Assert.True(WithDialog<DateRangeForm>(() => Assert.True(FloorPlanContractEdit.StopRent(new DateTime(2025, 5, 14), flat)),
                    f => { f.StartDate = new DateTime(2025, 2, 20); Call(f, "aOK_Click", f, EventArgs.Empty); }));
            }
            finally
            {
                Message.Answer = answer;
            }
            Assert.Equal(new DateTime(2025, 2, 20), Common.DBController.ExecuteScalar<DateTime>("select flat_enddate from Flat where _auto_id = " + flat));
            // The period running over the stop date is kept whole; paid rows are kept.
            Assert.Equal("01/15-02/14:500 02/15-03/14:500 04/15-05/14:500P", Schedule(flat, 1));
            // The unpaid 40 dated after the stop goes. The 30 before the stop and the paid 50
            // stay.
            Assert.Equal("30 50", expenses());

            // A lease that does not exist is refused before any dialog.
            Assert.False(FloorPlanContractEdit.StopRent(DateTime.Today, flat + 100000));
        }

        [Fact]
        public void CancelRemovesOnlyUnpaidLeases()
        {
            long paidRent = MakeFlat(new DateTime(2025, 1, 15), new DateTime(2025, 3, 14));
            FloorPlanContractEdit.SaveFloorPlanExpense(paidRent, 1, new DateTime(2025, 1, 15), new DateTime(2025, 3, 14), 500, "", PaidType.Monthly);
            Common.DBController.ExecuteQuery(string.Format("update FloorPlanExpense set flx_inv_auto_id = 9 where flx_flat_auto_id = {0} and flx_datetime = '2025-01-15'", paidRent));
            long paidFee = MakeFlat(new DateTime(2025, 1, 15), new DateTime(2025, 3, 14));
            FloorPlanContractEdit.SaveFloorPlanExpense(paidFee, 1, new DateTime(2025, 1, 15), new DateTime(2025, 3, 14), 500, "", PaidType.Monthly);
            Common.DBController.ExecuteQuery(string.Format("insert into FlatExpense (exp_flat_auto_id, exp_date, exp_amount, exp_inv_auto_id) values ({0}, '2025-02-10', 30, 9)", paidFee));
            long unpaid = MakeFlat(new DateTime(2025, 1, 15), new DateTime(2025, 3, 14));
            FloorPlanContractEdit.SaveFloorPlanExpense(unpaid, 1, new DateTime(2025, 1, 15), new DateTime(2025, 3, 14), 500, "", PaidType.Monthly);
            Common.DBController.ExecuteQuery(string.Format("insert into FlatExpense (exp_flat_auto_id, exp_date, exp_amount, exp_inv_auto_id) values ({0}, '2025-02-10', 30, -1)", unpaid));
            // Counts the lease row, its charges and its fees. For example, the paid-rent lease has
            // 1 + 2 + 0 = 3.
            Func<long, int> count = id => Common.DBController.ExecuteScalar<int>(string.Format(
                "select (select count(*) from Flat where _auto_id = {0}) + (select count(*) from FloorPlanExpense where flx_flat_auto_id = {0}) + (select count(*) from FlatExpense where exp_flat_auto_id = {0})", id));

            // A lease with a paid rent period is refused, and nothing is deleted.
            Assert.False(FloorPlanContractEdit.RemoveFlatContract(paidRent));
            Assert.Equal(3, count(paidRent));
            // A paid fee alone also blocks the cancel: 1 + 2 + 1 = 4 rows remain.
            Assert.False(FloorPlanContractEdit.RemoveFlatContract(paidFee));
            Assert.Equal(4, count(paidFee));
            Assert.False(FloorPlanContractEdit.RemoveFlatContract(unpaid + 100000));

            var answer = Message.Answer;
            try
            {
                Message.Answer = (text, type) => type == Message.MessageType.AskYesNo ? DialogResult.No : DialogResult.OK;
                Assert.False(FloorPlanContractEdit.RemoveFlatContract(unpaid));
                Assert.Equal(4, count(unpaid));
            }
            finally
            {
                Message.Answer = answer;
            }
            // With the saved reply back, the unpaid lease goes with its charges and fees.
            Assert.True(FloorPlanContractEdit.RemoveFlatContract(unpaid));
            Assert.Equal(0, count(unpaid));
        }

        [Fact]
        public void LeaseListWithoutItsButtonRowClosesWithF12()
        {
            bool closedByKey = false;
            // The list returns null when it is closed without a pick.
            Assert.True(WithDialog<memdb.controls.editform>(() => Assert.Null(FloorPlanContractEdit.OnShowSearchListing("", "", EventType.Flat)), f =>
            {
                f.FormClosing += (s, e) => closedByKey = true;
                Call(f, "OnKeyDown", new KeyEventArgs(Keys.F12));       // the key as the form previews it
                // If F12 did not close the list, it is closed here so the call returns. The flag
                // is reset so this close does not count.
                if (!closedByKey) { f.Close(); closedByKey = false; }
            }));
            Assert.True(closedByKey);
        }
    }
}
