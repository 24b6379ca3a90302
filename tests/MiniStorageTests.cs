using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvlaViaCore.Database;
using Message = EvlaViaCore.General.Message;
using memdb.controls;
using rental.General;
using rental.Master;
using Xunit;

namespace rental.Tests
{
    /// <summary>
    /// The mini-storage menu: receivables (FlatExpense), payments (Invoice), the import, fee
    /// generation, units and events, through the code the menu's buttons and windows call.
    /// </summary>
    [Collection("db")]
    public class MiniStorageTests
    {
        /// <summary>
        /// Reads a private instance field by name, such as a control of a window. If the field is
        /// renamed, GetField returns null and the call throws.
        /// </summary>
        private static T Field<T>(object pOwner, string pName)
        {
            return (T)pOwner.GetType().GetField(pName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pOwner);
        }

        /// <summary> The payment window reads the logged-in user's keys: log in as admin, as the user does. </summary>
        private static void LogIn()
        {
            // The login stays for the rest of the run, so only the first test logs in.
            if (Common.LoginUser != null) return;
            // The login form's own OK handler runs below, so every user is first marked as not
            // signed in anywhere.
            Common.DBController.ExecuteQuery("update [User] set usr_isin = 0, usr_ip = ''");
            using (var form = new LoginForm())
            {
                Field<TextBox>(form, "aLogin").Text = "admin";
                Field<TextBox>(form, "aPassword").Text = "admin";
                form.GetType().GetMethod("aOk_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
            }
            Assert.NotNull(Common.LoginUser);
        }

        private static long Insert(string pSql, params object[] pValues)
        {
            var command = new CommandInfo(pSql, EvlaViaCore.Database.CommandType.Text, true);
            for (int i = 0; i < pValues.Length; i++) command.AddParameter("@" + i, pValues[i] is DateTime ? DbType.DateTime : pValues[i] is string ? DbType.String : pValues[i] is decimal ? DbType.Decimal : DbType.Int64, pValues[i]);
            Assert.True(Common.DBController.Execute(command), command.ErrorMessage);
            return command.ResultAutoID;
        }

        /// <summary>
        /// Returns the first column of the first row; a query with no rows throws.
        /// </summary>
        private static object Scalar(string pSql, long pId)
        {
            return Common.DBController.Fill(pSql, Common.DBController.GetParameter("@0", DbType.Int64, pId)).Rows[0][0];
        }

        /// <summary> A unit and a monthly lease on it; returns the lease (Flat) id. </summary>
        private static long NewLease(string pContract, DateTime pStart, DateTime pEnd, decimal pRent)
        {
            long floorplan = Insert("insert into FloorPlan (flr_caption, flr_floor, flr_block, flr_enabled) values (@0, '1', '01', 1)", pContract);
            long customer = Insert("insert into Customer (cus_code, cus_name) values (@0, '陳大文')", pContract);
            return Insert(@"insert into Flat (flat_code, flat_contract, flat_cus_auto_id, flat_startdate, flat_enddate, flat_rental_size1, flat_manage_size1,
                            flat_enabled, flat_type, flat_paidtype, flat_flr_auto_id) values (@0, @0, @1, @2, @3, @4, 0, 1, 1, 2, @5)",
                            pContract, customer, pStart, pEnd, pRent, floorplan);
        }

        private static long NewAccount(string pName)
        {
            // Group 2 is the group the receivables and payments of these tests use.
            return Insert("insert into Account (acc_code, acc_name, acc_grp_auto_id, acc_default) values (@0, @0, 2, 0)", pName);
        }

        /// <summary> An unpaid receivable, written as the add-receivable window writes it. </summary>
        private static long NewExpense(long pFlat, long pAccount, decimal pAmount)
        {
            DataRow row = ExpenseGridControl.GetNewRowByEmpty();
            row["exp_flat_auto_id"] = pFlat;
            row["exp_acc_auto_id"] = pAccount;
            row["exp_grp_auto_id"] = 2;
            row["exp_remark"] = "租金";
            row["exp_date"] = new DateTime(2026, 3, 1);
            row["exp_amount"] = pAmount;
            Assert.True(InvoiceEdit.AddExpense(row, -1, ExpenseType.Normal));
            // The id is read back as the highest one. This holds only because tests of the "db"
            // collection do not run in parallel.
            return Convert.ToInt64(Common.DBController.Fill("select max(_auto_id) from FlatExpense").Rows[0][0]);
        }

        /// <summary>
        /// Answers every question with pResult and returns the texts asked, in order. The previous
        /// answer comes back even when pAction throws.
        /// </summary>
        private static List<string> Answering(DialogResult pResult, Action pAction)
        {
            var asked = new List<string>();
            var previous = Message.Answer;
            Message.Answer = (text, type) => { asked.Add(text); return pResult; };
            try { pAction(); }
            finally { Message.Answer = previous; }
            return asked;
        }

        [Fact]
        public void AddReceivableSavesTheFormAsAnUnpaidRow()
        {
            LogIn();
            long flat = NewLease("MS-ADD", new DateTime(2026, 1, 1), new DateTime(2026, 12, 31), 500);
            long account = NewAccount("MS-電費");
            DataRow row = ExpenseGridControl.GetNewRowByEmpty();
            row.Table.Columns.Add("is_checked", typeof(bool));
            using (var edit = new ExpenseEdit())
            {
                edit.LoadData(row);
                // The account list is filled as the window fills it on opening, so the account
                // chosen below is in it.
                typeof(ExpenseEdit).GetMethod("LoadAccount", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(edit, new object[] { -1L });
                Field<ComboBox>(edit, "aAccount").SelectedValue = account;
                Field<TextBox>(edit, "aName").Text = "";
                // An empty name is refused with one message.
                Assert.Equal(new[] { "請輸入名稱！" }, Answering(DialogResult.OK, () => Assert.False(edit.IsValid())).ToArray());
                Field<TextBox>(edit, "aName").Text = "3 月份電費";
                Field<numberinput>(edit, "aAmount").SetValue("80", Common.PriceFormat);
                long id = -1;
                Assert.True(edit.IsValid());
                Assert.True(edit.SaveData(ref id));
            }
            // The lease and group are not in the window; they are set on the row the window saved
            // into, and AddExpense then writes it.
            row["exp_flat_auto_id"] = flat;
            row["exp_grp_auto_id"] = 2;
            Assert.True(InvoiceEdit.AddExpense(row, -1, ExpenseType.Normal));
            DataRow saved = Common.DBController.Fill("select * from FlatExpense where exp_flat_auto_id = @0", Common.DBController.GetParameter("@0", DbType.Int64, flat)).Rows[0];
            Assert.Equal(account, Convert.ToInt64(saved["exp_acc_auto_id"]));
            Assert.Equal("3 月份電費", saved["exp_remark"]);
            Assert.Equal(80m, Convert.ToDecimal(saved["exp_amount"]));
            // -1 in exp_inv_auto_id marks a receivable as not yet paid.
            Assert.Equal(-1L, Convert.ToInt64(saved["exp_inv_auto_id"]));
        }

        [Fact]
        public void FullPaymentLinksTheReceivablesAndTakesThemOffTheUnpaidList()
        {
            LogIn();
            long flat = NewLease("MS-PAY", new DateTime(2026, 1, 1), new DateTime(2026, 12, 31), 500);
            long account = NewAccount("MS-月租");
            long first = NewExpense(flat, account, 500);
            long second = NewExpense(flat, account, 120.5m);
            using (var pay = new InvoiceEdit())
            {
                pay.LoadData(null, 2, flat);
                // With no receipt, every unpaid receivable of the lease is ticked, and the pay
                // amount starts at their sum: 500 + 120.5 = 620.5.
                Assert.Equal(2, pay.GetCheckedCount());
                Assert.Equal(620.5m, Field<numberinput>(pay, "aPayAmount").GetValue());
                long invoice = -1;
                // When the amount paid equals the ticked total no question is asked, so the Cancel
                // answer is never used.
                Assert.Empty(Answering(DialogResult.Cancel, () => Assert.True(pay.IsValid())));
                Assert.True(pay.SaveData(ref invoice));

                Assert.Equal(invoice, Convert.ToInt64(Scalar("select exp_inv_auto_id from FlatExpense where _auto_id = @0", first)));
                Assert.Equal(invoice, Convert.ToInt64(Scalar("select exp_inv_auto_id from FlatExpense where _auto_id = @0", second)));
                Assert.Equal(620.5m, Convert.ToDecimal(Scalar("select inv_payamount from Invoice where _auto_id = @0", invoice)));
                Assert.Equal(flat, Convert.ToInt64(Scalar("select inv_flat_auto_id from Invoice where _auto_id = @0", invoice)));

                // The next payment window for the lease lists nothing left to pay.
                pay.LoadData(null, 2, flat);
                // Paid rows carry the receipt id, so they drop off the list.
                Assert.Empty(Field<ExpenseGridControl>(pay, "aGrid").GetDataSource().Rows);
            }
        }

        [Theory]
        [InlineData("100", "少於")]
        [InlineData("900", "多於")]
        public void PartialOrOverPaymentAsksAndStillSettlesEveryTickedItem(string pPaid, string pWord)
        {
            LogIn();
            long flat = NewLease("MS-P" + pPaid, new DateTime(2026, 1, 1), new DateTime(2026, 12, 31), 500);
            long item = NewExpense(flat, NewAccount("MS-A" + pPaid), 500);
            using (var pay = new InvoiceEdit())
            {
                pay.LoadData(null, 2, flat);
                Field<numberinput>(pay, "aPayAmount").SetValue(pPaid, Common.PriceFormat);
                // An amount other than the ticked 500 asks once, with 少於 below it and 多於 above it;
                // Cancel makes IsValid false.
                var asked = Answering(DialogResult.Cancel, () => Assert.False(pay.IsValid()));
                Assert.Single(asked);
                Assert.Contains(pWord, asked[0]);
                // Outside Answering, the same amount passes.
                Assert.True(pay.IsValid());
                long invoice = -1;
                // Every ticked item is linked to the receipt whatever was paid, and the receipt
                // keeps the amount typed.
                Assert.True(pay.SaveData(ref invoice));
                Assert.Equal(invoice, Convert.ToInt64(Scalar("select exp_inv_auto_id from FlatExpense where _auto_id = @0", item)));
                Assert.Equal(decimal.Parse(pPaid), Convert.ToDecimal(Scalar("select inv_payamount from Invoice where _auto_id = @0", invoice)));
            }
        }

        [Fact]
        public void EditingAReceiptReleasesUntickedItemsAndPaysContractRows()
        {
            LogIn();
            long flat = NewLease("MS-EDIT", new DateTime(2026, 1, 1), new DateTime(2026, 12, 31), 500);
            long item = NewExpense(flat, NewAccount("MS-EDIT"), 300);
            // An unpaid contract charge of 200 (flx_type 2). The payment window counts it with the
            // receivables: 300 + 200 = 500.
            long contractRow = Insert("insert into FloorPlanExpense (flx_flat_auto_id, flx_datetime, flx_price, flx_inv_auto_id, flx_type, flx_remark) values (@0, @1, 200, -1, 2, '')",
                flat, new DateTime(2026, 1, 1));
            long invoice = -1;
            using (var pay = new InvoiceEdit())
            {
                pay.LoadData(null, 2, flat);
                Assert.Equal(500m, Field<numberinput>(pay, "aPayAmount").GetValue());
                Assert.True(pay.SaveData(ref invoice));
            }
            Assert.Equal(invoice, Convert.ToInt64(Scalar("select flx_inv_auto_id from FloorPlanExpense where _auto_id = @0", contractRow)));

            DataRow receipt = Common.DBController.Fill("select * from Invoice where _auto_id = @0", Common.DBController.GetParameter("@0", DbType.Int64, invoice)).Rows[0];
            using (var pay = new InvoiceEdit())
            {
                pay.LoadData(receipt, 2, flat);
                // Reopening the receipt ticks the items it already paid, of both kinds.
                Assert.Equal(2, pay.GetCheckedCount());
                foreach (DataRow row in Field<ExpenseGridControl>(pay, "aGrid").GetDataSource().Rows)
                    if (Convert.ToInt64(row["_auto_id"]) == item) row["is_checked"] = false;
                long saved = -1;
                Assert.True(pay.SaveData(ref saved));
                // Saving an existing receipt keeps its id rather than making a new one.
                Assert.Equal(invoice, saved);
            }
            // The unticked receivable goes back to -1; the contract row stays on the receipt.
            Assert.Equal(-1L, Convert.ToInt64(Scalar("select exp_inv_auto_id from FlatExpense where _auto_id = @0", item)));
            Assert.Equal(invoice, Convert.ToInt64(Scalar("select flx_inv_auto_id from FloorPlanExpense where _auto_id = @0", contractRow)));

            // Deleting the receipt frees its contract rows as well and removes the Invoice row.
            Assert.True(InvoiceEdit.DeleteInvoice(invoice));
            Assert.Equal(-1L, Convert.ToInt64(Scalar("select flx_inv_auto_id from FloorPlanExpense where _auto_id = @0", contractRow)));
            Assert.Equal(0, Convert.ToInt32(Scalar("select count(*) from Invoice where _auto_id = @0", invoice)));
        }

        [Fact]
        public void ImportTakesGoodRowsAndRefusesUnknownAccountOrContract()
        {
            LogIn();
            long flat = NewLease("MS-IMP", new DateTime(2026, 1, 1), new DateTime(2026, 12, 31), 500);
            long account = NewAccount("MS-匯入費");
            // A unique temporary name, so runs never reuse a file; it is deleted in finally.
            string file = Path.Combine(Path.GetTempPath(), "ms_import_" + Guid.NewGuid().ToString("N") + ".xlsx");
            using (var book = new ClosedXML.Excel.XLWorkbook())
            {
                var sheet = book.AddWorksheet("Sheet1");
                sheet.Cell(1, 1).Value = "租約編號";
                object[][] rows =
                {
                    new object[] { "MS-IMP", new DateTime(2026, 4, 1), "MS-匯入費", "4 月份雜費", 75.5 },
                    new object[] { "MS-IMP", new DateTime(2026, 4, 1), "沒有此項目", "x", 1 },
                    new object[] { "NO-SUCH", new DateTime(2026, 4, 1), "MS-匯入費", "y", 2 },
                };
                // Row 1 holds the header, and data starts on sheet row 2. Cell values need a typed
                // value, and an object has no conversion to one, hence the casts.
                for (int r = 0; r < rows.Length; r++)
                {
                    sheet.Cell(r + 2, 1).Value = (string)rows[r][0];
                    sheet.Cell(r + 2, 2).Value = (DateTime)rows[r][1];
                    sheet.Cell(r + 2, 3).Value = (string)rows[r][2];
                    sheet.Cell(r + 2, 4).Value = (string)rows[r][3];
                    sheet.Cell(r + 2, 5).Value = Convert.ToDouble(rows[r][4]);
                }
                book.SaveAs(file);
            }
            try
            {
                using (var form = new ImportExpenseForm { GroupAutoID = 2 })
                {
                    // Messages number data rows, not sheet rows: the unknown account is on sheet
                    // row 3 and is reported as Row 2. Rows with an error are skipped, and the good
                    // row still goes in.
                    Assert.Equal(new[] { "Row: 2 - 找不到支出項目！", "Row: 3 - 找不到合約編號！" }, form.LoadFile(file).ToArray());
                    Assert.Equal(0, form.ImportData());
                }
                DataTable saved = Common.DBController.Fill("select * from FlatExpense where exp_flat_auto_id = @0", Common.DBController.GetParameter("@0", DbType.Int64, flat));
                Assert.Single(saved.Rows);
                Assert.Equal(account, Convert.ToInt64(saved.Rows[0]["exp_acc_auto_id"]));
                Assert.Equal(2L, Convert.ToInt64(saved.Rows[0]["exp_grp_auto_id"]));
                Assert.Equal("4 月份雜費", saved.Rows[0]["exp_remark"]);
                Assert.Equal(75.5m, Convert.ToDecimal(saved.Rows[0]["exp_amount"]));
                Assert.Equal(new DateTime(2026, 4, 1), Convert.ToDateTime(saved.Rows[0]["exp_date"]));
                // Imported rows are unpaid and of the normal type, like rows added by hand.
                Assert.Equal(-1L, Convert.ToInt64(saved.Rows[0]["exp_inv_auto_id"]));
                Assert.Equal((int)ExpenseType.Normal, Convert.ToInt32(saved.Rows[0]["exp_type"]));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ReceivablesListShowsOnlyTheRowsOfItsGroup()
        {
            LogIn();
            // Group 1 is created when the database lacks it, so the moved row has a group.
            if (Convert.ToInt32(Scalar("select count(*) from AccountGroup where _auto_id = @0", 1)) == 0)
                Common.DBController.ExecuteQuery("insert into AccountGroup (_auto_id, grp_code, grp_name, grp_enabled) values (1, 'MG', '管理費', 1)");
            long flat = NewLease("MS-GRP", new DateTime(2026, 1, 1), new DateTime(2026, 12, 31), 500);
            long account = NewAccount("MS-GRP");
            NewExpense(flat, account, 30);
            long other = NewExpense(flat, account, 40);
            // One row moves to group 1, and both get today's date, so the group is the only
            // difference between them.
            Common.DBController.ExecuteQuery(string.Format("update FlatExpense set exp_grp_auto_id = 1 where _auto_id = {0}", other));
            Common.DBController.ExecuteQuery(string.Format("update FlatExpense set exp_date = '{0:yyyy-MM-dd}' where exp_flat_auto_id = {1}", DateTime.Today, flat));

            // The group's 應收 button of the menu opens the list; it shows the rows of its group.
            var amounts = new List<decimal>();
            Func<Control, grid> list = null;
            // Declared first and assigned after, so the lambda can call itself. It returns the
            // first grid met in a depth-first search of the controls.
            list = c => c as grid ?? c.Controls.Cast<Control>().Select(list).FirstOrDefault(x => x != null);
            // OnShowListing returns only once its window closes. The Tick runs in that window's
            // message loop, reads the grid and closes the window.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    var form = Application.OpenForms.OfType<EditForm>().FirstOrDefault(f => f.Visible);
                    if (form == null) return;
                    timer.Stop();
                    amounts.AddRange(list(form).GetDataGridView().Rows.Cast<DataGridViewRow>().Select(r => ((DataRowView)r.DataBoundItem).Row)
                        .Where(r => Convert.ToInt64(r["exp_flat_auto_id"]) == flat).Select(r => Convert.ToDecimal(r["exp_amount"])));
                    form.Close();
                };
                timer.Start();
                ExpenseEdit.OnShowListing(null, new ButtonClickArgs(null, null, "", "", null, null, new InvoiceEdit.InvoiceArgs("租金應收", 2, -1, true, ExpenseType.Normal)), EventType.Flat);
            }
            // Only the 30 of group 2 shows; the 40 moved to group 1 does not.
            Assert.Equal(new[] { 30m }, amounts.ToArray());
        }

        [Fact]
        public void PaidReceivablesAreRefusedForEditAndDelete()
        {
            LogIn();
            long flat = NewLease("MS-DEL", new DateTime(2026, 1, 1), new DateTime(2026, 12, 31), 500);
            long account = NewAccount("MS-DEL");
            long paid = NewExpense(flat, account, 10);
            long open = NewExpense(flat, account, 20);
            long invoice = Insert("insert into Invoice (inv_code, inv_flat_auto_id, inv_payamount) values ('MS-DEL', @0, 10)", flat);
            // The first receivable becomes paid by being linked to a receipt.
            Common.DBController.ExecuteQuery(string.Format("update FlatExpense set exp_inv_auto_id = {0} where _auto_id = {1}", invoice, paid));

            // The rows as the receivables list shows them: is_invoice from the receipt code.
            DataTable table = Common.DBController.Fill(@"select FlatExpense.*, isnull(Invoice.inv_code,'') as inv_code from FlatExpense
                left join Invoice on Invoice._auto_id = FlatExpense.exp_inv_auto_id where exp_flat_auto_id = @0 order by FlatExpense._auto_id",
                Common.DBController.GetParameter("@0", DbType.Int64, flat));
            // is_invoice is true when the joined receipt code is not empty; unpaid rows join no
            // receipt and get ''.
            table.Columns.Add("is_invoice", typeof(bool)).Expression = "inv_code <> ''";
            using (var form = new Form())
            {
                var list = new grid();
                form.Controls.Add(list);
                list.SetDataTable(new DataView(table));
                list.StartAddColumn();
                list.AddColumn("款項名稱", "exp_remark", 100, null, DataGridViewContentAlignment.MiddleLeft);
                list.EndAddColumn();
                // The form is shown so the bound grid has made its rows before a current cell is
                // set.
                form.Show();
                var args = new ButtonClickArgs(list, null, "", "", null, null, null) { ContentControl = list, MainForm = form };
                var view = list.GetDataGridView();

                view.CurrentCell = view.Rows[0].Cells[0];
                // A paid row is refused for edit and delete, with one message each, and stays.
                Assert.Equal(new[] { "款項已支付，不能修改記錄！" }, Answering(DialogResult.OK, () => ExpenseEdit.OnEdit(list, args)).ToArray());
                Assert.Equal(new[] { "款項已支付，不能刪除記錄！" }, Answering(DialogResult.OK, () => ExpenseEdit.OnDelete(list, args)).ToArray());
                Assert.Equal(1, Convert.ToInt32(Scalar("select count(*) from FlatExpense where _auto_id = @0", paid)));

                view.CurrentCell = view.Rows[1].Cells[0];
                // Cancel at the confirm question leaves the unpaid row; OK below deletes it.
                Answering(DialogResult.Cancel, () => ExpenseEdit.OnDelete(list, args));
                Assert.Equal(1, Convert.ToInt32(Scalar("select count(*) from FlatExpense where _auto_id = @0", open)));
                Assert.Equal(new[] { "是否確定刪除記錄？" }, Answering(DialogResult.OK, () => ExpenseEdit.OnDelete(list, args)).ToArray());
                Assert.Equal(0, Convert.ToInt32(Scalar("select count(*) from FlatExpense where _auto_id = @0", open)));
            }
        }

        [Fact]
        public void GenerateMakesOneReceivablePerPeriodOnceAndNoneForScheduledRent()
        {
            long account = NewAccount("MS-生成月租");
            // The monthly account setting is pointed at a fresh account and put back in finally,
            // since the setting lives in the shared database.
            string previous = Common.GetSetting("monthaccount", "-1");
            Common.SetSetting("monthaccount", account.ToString());
            try
            {
                LogIn();
            // A lease starting on the 31st: each period falls on the 31st, or on the last day of a
            // shorter month.
            long flat = NewLease("MS-GEN", new DateTime(2026, 1, 31), new DateTime(2026, 12, 30), 300);
                long scheduled = NewLease("MS-GEN2", new DateTime(2026, 1, 31), new DateTime(2026, 12, 30), 300);
                Insert("insert into FloorPlanExpense (flx_flat_auto_id, flx_datetime, flx_price, flx_inv_auto_id, flx_type, flx_remark) values (@0, @1, 300, -1, 1, '')",
                    scheduled, new DateTime(2026, 1, 31));
                using (var form = new RulesGenerateForm())
                {
                    // Three months in the range give three receivables, one per period, each of
                    // the 300 rent and on the monthly account.
                    Assert.Equal(3, form.Start(new DateTime(2026, 1, 1), new DateTime(2026, 3, 31), flat));
                    DataTable rows = Common.DBController.Fill("select * from FlatExpense where exp_flat_auto_id = @0 order by exp_date",
                        Common.DBController.GetParameter("@0", DbType.Int64, flat));
                    Assert.Equal(new[] { new DateTime(2026, 1, 31), new DateTime(2026, 2, 28), new DateTime(2026, 3, 31) },
                        new[] { Convert.ToDateTime(rows.Rows[0]["exp_date"]), Convert.ToDateTime(rows.Rows[1]["exp_date"]), Convert.ToDateTime(rows.Rows[2]["exp_date"]) });
                    foreach (DataRow row in rows.Rows)
                    {
                        Assert.Equal(300m, Convert.ToDecimal(row["exp_amount"]));
                        Assert.Equal(account, Convert.ToInt64(row["exp_acc_auto_id"]));
                        Assert.Equal(-1L, Convert.ToInt64(row["exp_inv_auto_id"]));
                    }
                    // A second run over the same range adds nothing, so periods already made are
                    // never doubled.
                    Assert.Equal(0, form.Start(new DateTime(2026, 1, 1), new DateTime(2026, 3, 31), flat));
                    // A lease with its own rent schedule rows (flx_type 1) gets no receivables.
                    Assert.Equal(0, form.Start(new DateTime(2026, 1, 1), new DateTime(2026, 3, 31), scheduled));
                    Assert.Equal(0, Convert.ToInt32(Scalar("select count(*) from FlatExpense where exp_flat_auto_id = @0", scheduled)));
                }
            }
            finally
            {
                Common.SetSetting("monthaccount", previous);
            }
        }

        [Fact]
        public void UnitAndEventAreEditedAndSaved()
        {
            LogIn();
            long flat = NewLease("MS-EVT", new DateTime(2026, 1, 1), new DateTime(2026, 12, 31), 500);
            long floorplan = Convert.ToInt64(Scalar("select flat_flr_auto_id from Flat where _auto_id = @0", flat));
            DataRow unit = Common.DBController.Fill("select * from FloorPlan where _auto_id = @0", Common.DBController.GetParameter("@0", DbType.Int64, floorplan)).Rows[0];
            using (var edit = new FloorPlanEdit())
            {
                edit.LoadData(unit);
                Field<TextBox>(edit, "aAddress").Text = "一號路";
                long id = -1;
                Assert.True(edit.IsValid() && edit.SaveData(ref id));
                // Saving a loaded unit keeps its id.
                Assert.Equal(floorplan, id);
            }
            Assert.Equal("一號路", Scalar("select flr_address from FloorPlan where _auto_id = @0", floorplan));

            long reminder = -1;
            using (var edit = new EventEdit())
            {
                edit.LoadData(null);
                Assert.Equal(new[] { "請輸入標題！" }, Answering(DialogResult.OK, () => Assert.False(edit.IsValid())).ToArray());
                Field<TextBox>(edit, "aTitle").Text = "致電客戶";
                // LoadFlat fills the reminder's recipient with the lease's customer name and links
                // the reminder to the lease.
                edit.LoadFlat(flat);
                Assert.True(edit.IsValid() && edit.SaveData(ref reminder));
            }
            Assert.Equal("陳大文", Scalar("select rem_to from Reminder where _auto_id = @0", reminder));
            Assert.Equal(flat, Convert.ToInt64(Scalar("select rem_link_auto_id from Reminder where _auto_id = @0", reminder)));
            DataRow saved = Common.DBController.Fill("select * from Reminder where _auto_id = @0", Common.DBController.GetParameter("@0", DbType.Int64, reminder)).Rows[0];
            using (var edit = new EventEdit())
            {
                edit.LoadData(saved);
                Field<TextBox>(edit, "aResult").Text = "已付";
                long id = -1;
                Assert.True(edit.SaveData(ref id));
                // Saving a loaded reminder updates it under the same id.
                Assert.Equal(reminder, id);
            }
            Assert.Equal("已付", Scalar("select rem_result from Reminder where _auto_id = @0", reminder));
        }
    }
}
