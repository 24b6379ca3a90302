/*
 * Exercises the customer and product screens against the shared test database. Each test first
 * clears the customer, flat and product tables and reseeds one customer type. It then fills the
 * edit controls by setting their private fields through reflection and saves them with the same
 * static save handlers an edit form's button raises. List screens block while shown, so WhileShown
 * starts a Windows Forms timer before opening one, and its ticks run the test's steps in order:
 * find the newest visible editform and click its buttons by caption. Message boxes are swapped for
 * a recorder so their exact texts can be asserted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Spreadsheet;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraSpreadsheet;
using Message = EvlaViaCore.General.Message;
using memdb.controls;
using rental.Master;
using Xunit;

namespace rental.Tests
{
    /// <summary>
    /// Customers (客戶資料: list, edit, import/export .xlsx, delete) and products and charges
    /// (優惠及收費). Lists open as the main menu opens them; a timer clicks their buttons as the user
    /// does.
    /// </summary>
    [Collection("db")]
    public class CustomerTests
    {
        /// <summary>
        /// Finds only non-public instance members, which covers the private fields and event
        /// handlers reached below; static members are not found with it.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Texts of the message boxes shown inside Answering, in order; xUnit creates a new
        /// instance for each test, so each test starts with an empty list.
        /// </summary>
        private readonly List<string> _Messages = new List<string>();
        /// <summary>
        /// One scratch folder per database name, so runs against different test databases do not
        /// share exported or imported workbooks.
        /// </summary>
        private static readonly string Folder = Path.Combine(Path.GetTempPath(), "rental_cu_" + DatabaseFixture.Database);

        public CustomerTests()
        {
            // The export and import tests write their workbooks here; creating a folder that
            // already exists does nothing.
            Directory.CreateDirectory(Folder);
            // Mono's file dialogs open on the desktop folder and refuse to work without it.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            // The database is shared by the whole collection, so each test starts from empty
            // tables; otherwise rows left by other tests would change the counts and the
            // taken-code checks.
            Common.DBController.ExecuteQuery("delete from Customer");
            Common.DBController.ExecuteQuery("delete from Flat");
            Common.DBController.ExecuteQuery("delete from Product");
            // The rows with lst_type 6 are the ones this class uses as customer types (TypeID, the
            // type picker, the import's cus_type_name). Exactly one, named 個人, is put back so that
            // TypeID has one row to find.
            Common.DBController.ExecuteQuery("delete from Listings where lst_type = 6");
            Common.DBController.ExecuteQuery("insert into Listings (lst_name, lst_othername, lst_index, lst_type, lst_enabled, lst_amount) values ('個人', '個人', 0, 6, 1, 0)");
        }

        /// <summary>
        /// Read fresh on each use, because the constructor deletes and re-inserts the type, so its
        /// auto id differs from test to test; after the constructor this is the id of 個人.
        /// </summary>
        private long TypeID { get { return Common.DBController.ExecuteScalar<long>("select max(_auto_id) from Listings where lst_type = 6"); } }

        /// <summary>
        /// A wrong name makes GetField return null, and the GetValue call on it throws, which fails
        /// the test instead of hiding the mistake.
        /// </summary>
        private static T Field<T>(object pOwner, string pName)
        {
            return (T)pOwner.GetType().GetField(pName, Private).GetValue(pOwner);
        }

        /// <summary>
        /// Runs pAction with every message box answered OK and its text recorded.
        /// </summary>
        private void Answering(Action pAction)
        {
            // The previous hook is kept so that the finally can restore it even when pAction
            // throws; later tests then get whatever answer was in place before.
            var old = Message.Answer;
            Message.Answer = (text, type) => { _Messages.Add(text); return DialogResult.OK; };
            try { pAction(); } finally { Message.Answer = old; }
        }

        /// <summary>
        /// Runs pAction logged in as admin (the lists read the user's rights), then logs out.
        /// </summary>
        private static void AsAdmin(Action pAction)
        {
            // Resets usr_isin and usr_ip on every user, so each login starts from the same user
            // state whatever earlier runs left behind.
            Common.DBController.ExecuteQuery("update [User] set usr_isin = 0, usr_ip = ''");
            using (var form = new rental.General.LoginForm())
            {
                // The login form is only constructed, never shown: its private text boxes are
                // filled and its OK handler is invoked directly, as a click would.
                Field<TextBox>(form, "aLogin").Text = "admin";
                Field<TextBox>(form, "aPassword").Text = "admin";
                form.GetType().GetMethod("aOk_Click", Private).Invoke(form, new object[] { form, EventArgs.Empty });
            }
            // Logout and clearing LoginUser run even if the action fails, so the next test never
            // inherits this session.
            try { pAction(); }
            finally { Program.Logout(); Common.LoginUser = null; }
        }

        /// <summary>
        /// Calls a save handler as an edit form's save button would: it gets the content control
        /// and a throwaway editform, and success is read from the DialogResult the handler leaves
        /// on that form. Anything but OK, including the default None, counts as a refused save.
        /// </summary>
        private static bool Save(Control pContent, EventHandler<ButtonClickArgs> pOnSave)
        {
            using (var form = new editform())
            {
                pOnSave(null, new ButtonClickArgs(null, null, "儲存", "save", Keys.F4, 1, null) { MainForm = form, ContentControl = pContent });
                return form.DialogResult == DialogResult.OK;
            }
        }

        /// <summary>
        /// Loads the type list before ClearData so the type picker has its items, then fills the
        /// name and code. When pType is false the type is left unset, for the missing-type check.
        /// </summary>
        private CustomerEdit NewCustomer(string pName, string pCode, bool pType = true)
        {
            var edit = new CustomerEdit();
            edit.LoadCustomerType();
            edit.ClearData();
            Field<TextBox>(edit, "aCustomerName").Text = pName;
            Field<TextBox>(edit, "aCode").Text = pCode;
            if (pType) Field<ListingCommand>(edit, "aCustomerType").SetValue(TypeID);
            return edit;
        }

        #region Lists driven by a timer

        /// <summary>
        /// Opens a list with pShow and runs pSteps one after another while it is shown; a step
        /// returns false to be tried again. The last step closes the list.
        /// </summary>
        internal static void WhileShown(Action pShow, params Func<bool>[] pSteps)
        {
            // Index of the next step; it advances only when a step returns true, so a step whose
            // form or row is not there yet is simply tried again on the next tick.
            int next = 0;
            // This timer ticks through the UI message loop, which keeps pumping while pShow sits
            // in a modal dialog. Each 150 ms tick tries at most one step.
            var timer = new Timer { Interval = 150 };
            timer.Tick += (sender, e) =>
            {
                if (next < pSteps.Length && pSteps[next]()) next++;
            };
            timer.Start();
            // The timer is disposed even if the list throws, so no stray ticks reach the next
            // test.
            try { pShow(); } finally { timer.Dispose(); }
            // If the list closed before every step succeeded, next is short of the step count and
            // the test fails here.
            Assert.Equal(pSteps.Length, next);
        }

        internal static Form ListForm()
        {
            // The newest visible editform, which is the list while no other editform is on top of
            // it; null before it is shown.
            return Application.OpenForms.Cast<Form>().LastOrDefault(f => f is editform && f.Visible);
        }

        /// <summary>
        /// Depth-first walk that yields each control before its children, so buttons and grids
        /// nested in panels and tabs are found too.
        /// </summary>
        internal static IEnumerable<Control> All(Control pParent)
        {
            foreach (Control c in pParent.Controls)
            {
                yield return c;
                foreach (var d in All(c)) yield return d;
            }
        }

        internal static bool Click(string pCaption)
        {
            var form = ListForm();
            // Matches the start of the caption, and the first match in control-tree order wins.
            // Returning false when the form or button is missing lets WhileShown retry the step.
            var item = form == null ? null : All(form).OfType<button>().FirstOrDefault(b => b.Caption.StartsWith(pCaption));
            if (item == null) return false;
            item.PerformClick();
            return true;
        }

        /// <summary>
        /// A step that clicks a button whose handler opens a dialog: the click runs after the
        /// step returns, so the steps go on while the dialog is shown.
        /// </summary>
        internal static Func<bool> ClickOpening(string pCaption)
        {
            return () =>
            {
                var form = ListForm();
                if (form == null) return false;
                // Posting the click lets this tick return true, and next advance, before the
                // handler opens its modal dialog. A direct Click would stay inside this step while
                // the dialog is up, and nested ticks would retry this same step instead of running
                // the next one.
                form.BeginInvoke((Action)(() => Click(pCaption)));
                return true;
            };
        }

        /// <summary>
        /// A step that answers the open or save file dialog with pFile, as a user types its name.
        /// </summary>
        internal static Func<bool> FileDialog(string pFile)
        {
            return () =>
            {
                // The file dialog is a managed form here, found as the newest visible form whose
                // type name ends in DialogForm; false retries until it appears.
                var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.GetType().FullName.EndsWith("DialogForm") && f.Visible);
                if (dialog == null) return false;
                // The file-name box is the editable drop-down combo whose type name does not start
                // with Dir; setting its text is what typing the name does.
                All(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown && !c.GetType().Name.StartsWith("Dir")).Text = pFile;
                // Open or Save, whichever caption the dialog has, accepts the typed name; First
                // throws if neither button is found.
                All(dialog).OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
                return true;
            };
        }

        private static GridView CustomerGrid()
        {
            // The first grid control on the list; the cast to GridView throws if its main view is
            // another kind.
            return (GridView)All(ListForm()).OfType<GridControl>().First().MainView;
        }

        private static bool FocusCustomer(string pCode)
        {
            var view = CustomerGrid();
            for (int i = 0; i < view.RowCount; i++)
            {
                // Row handles 0..RowCount-1 are the rows currently shown; the first row whose
                // cus_code equals pCode is focused, and the delete step that follows acts on that
                // focused row.
                if (view.GetDataRow(i)["cus_code"].ToString() == pCode) { view.FocusedRowHandle = i; return true; }
            }
            return false;
        }

        private static List<string> ListedCodes()
        {
            var view = CustomerGrid();
            // Codes of the rows the grid shows now; when the list is paged this is only the
            // current page.
            return Enumerable.Range(0, view.RowCount).Select(i => view.GetDataRow(i)["cus_code"].ToString()).ToList();
        }

        #endregion

        [Fact]
        public void AddedCustomerIsSavedAndLoadsBackForEditing()
        {
            var edit = NewCustomer("陳大文", "C001");
            // Ticking the tel and e-mail notices is stored as the bracketed list [1],[4] in
            // cus_notice, which the asserts below read back.
            Field<CheckBox>(edit, "aNoticeTel").Checked = true;
            Field<CheckBox>(edit, "aNoticeEmail").Checked = true;
            Assert.True(Save(edit, CustomerEdit.OnSaveData));

            DataRow row = Common.DBController.Fill("select * from Customer where cus_code = 'C001'").Rows[0];
            Assert.Equal("陳大文", row["cus_name"]);
            Assert.Equal("[1],[4]", row["cus_notice"]);
            Assert.Equal(TypeID, Convert.ToInt64(row["cus_type"]));

            // A fresh control loads the saved row to check that the notice flags round-trip.
            // Saving it again has to update the same record, so the count stays at 1.
            var again = new CustomerEdit();
            again.LoadCustomerType();
            again.LoadData(row);
            Assert.True(Field<CheckBox>(again, "aNoticeEmail").Checked);
            Assert.False(Field<CheckBox>(again, "aNoticeSMS").Checked);
            Field<TextBox>(again, "aCustomerName").Text = "陳小文";
            Assert.True(Save(again, CustomerEdit.OnSaveData));
            Assert.Equal("陳小文", Common.DBController.ExecuteScalar<string>("select cus_name from Customer where cus_code = 'C001'"));
            Assert.Equal(1, Common.DBController.ExecuteScalar<int>("select count(*) from Customer"));
        }

        [Fact]
        public void CustomerFormRefusesMissingFieldsAndATakenCode()
        {
            // Five saves in order: one good record, then one refusal each for a missing code, a
            // missing name, a missing type and the taken code C001. Each refusal shows one
            // message, in that order.
            Answering(() =>
            {
                Assert.True(Save(NewCustomer("甲", "C001"), CustomerEdit.OnSaveData));
                Assert.False(Save(NewCustomer("乙", ""), CustomerEdit.OnSaveData));
                Assert.False(Save(NewCustomer("", "C002"), CustomerEdit.OnSaveData));
                Assert.False(Save(NewCustomer("乙", "C002", false), CustomerEdit.OnSaveData));
                Assert.False(Save(NewCustomer("乙", "C001"), CustomerEdit.OnSaveData));
            });
            Assert.Equal(new[] { "請輸入客戶編號！", "請輸入客戶名稱！", "請選擇客戶類別！", "客戶編號已存在！" }, _Messages);
            Assert.Equal(1, Common.DBController.ExecuteScalar<int>("select count(*) from Customer"));
        }

        [Fact]
        public void ExportWritesTheListedCustomers()
        {
            Assert.True(Save(NewCustomer("甲", "C001"), CustomerEdit.OnSaveData));
            Assert.True(Save(NewCustomer("乙", "C002"), CustomerEdit.OnSaveData));
            string file = Path.Combine(Folder, "export.xlsx");
            File.Delete(file);

            // Steps: post the 匯出 click so its save dialog can open, type the file name into it,
            // then close the list. The success notice is answered OK and recorded.
            AsAdmin(() => Answering(() => WhileShown(() => CustomerEdit.OnShowListing("客戶資料", false),
                ClickOpening("匯出"), FileDialog(file), () => Click("關閉"))));
            Assert.Contains("已成功匯出。", _Messages);

            var reader = new SpreadsheetControl();
            reader.LoadDocument(file);
            Worksheet sheet = reader.Document.Worksheets[0];
            // Two rows, then the footer's count under 編號, as the list shows it.
            Assert.Equal(3, sheet.Rows.LastUsedIndex);
            Assert.Equal("2", sheet.Cells[3, 0].DisplayText);
            Assert.Equal("編號", sheet.Cells[0, 0].DisplayText);
            Assert.Equal("中文名稱", sheet.Cells[0, 1].DisplayText);
            // Row 2 holds the second saved customer, and column 8 shows its type by name, not by
            // id.
            Assert.Equal("C002", sheet.Cells[2, 0].DisplayText);
            Assert.Equal("乙", sheet.Cells[2, 1].DisplayText);
            Assert.Equal("個人", sheet.Cells[2, 8].DisplayText);
        }

        [Fact]
        public void NarrowerSearchFromALaterPageShowsTheNewLastPage()
        {
            // The page size is read first and restored in the finally, so other tests keep their
            // page size.
            string size = Common.GetRegisterValue("customer", "page-size", "500");
            Common.SetRegisterValue("customer", "page-size", "100");
            // 450 codes: A001..A250, then B251..B450, because the number keeps counting after the
            // letter changes. At 100 rows a page that is 5 pages, and a search for A leaves 250
            // rows, which is 3 pages with A201..A250 on the last.
            Common.DBController.ExecuteQuery("insert into Customer (cus_code, cus_name) values " + string.Join(", ",
                Enumerable.Range(1, 450).Select(i => string.Format("('{0}{1:000}', 'n')", i <= 250 ? "A" : "B", i))));

            rental.General.PageControl pager = null;
            List<string> listed = null;
            try
            {
                // On page 5 of 5, a search for codes with A finds 250 rows: 3 pages.
                AsAdmin(() => WhileShown(() => CustomerEdit.OnShowListing("客戶資料", false),
                    () =>
                    {
                        pager = All(ListForm()).OfType<rental.General.PageControl>().First();
                        // Moving to page 5 first makes the search start from a page the narrower
                        // result no longer has, so the pager has to drop back to its new last
                        // page.
                        pager.CurrentIndex = 5;
                        var search = All(ListForm()).OfType<CustomerEditSearch>().First();
                        search.CustomerCode = "A";
                        // The search handler is invoked directly, as its button's click would; the
                        // following step reads the grid once the list has reloaded.
                        typeof(CustomerEditSearch).GetMethod("aSearch_Click", Private).Invoke(search, new object[] { search, EventArgs.Empty });
                        return true;
                    },
                    () => { listed = ListedCodes(); return Click("關閉"); }));
            }
            finally
            {
                Common.SetRegisterValue("customer", "page-size", size);
            }
            Assert.Equal(3, pager.CurrentIndex);
            Assert.Equal(50, listed.Count);
            Assert.Equal("A201", listed[0]);
        }

        [Fact]
        public void CustomerOnALeaseCannotBeDeleted()
        {
            Assert.True(Save(NewCustomer("甲", "C001"), CustomerEdit.OnSaveData));
            Assert.True(Save(NewCustomer("乙", "C002"), CustomerEdit.OnSaveData));
            // A flat row whose flat_cus_auto_id points at C001 is what puts that customer in use.
            long leased = Common.DBController.ExecuteScalar<long>("select _auto_id from Customer where cus_code = 'C001'");
            Common.DBController.ExecuteQuery(string.Format("insert into Flat (flat_code, flat_cus_auto_id) values ('A1', {0})", leased));

            List<string> listed = null;
            // Each delete step focuses its row first. C001 gets the in-use refusal, while C002
            // gets the confirm question, answered OK and so deleted, which leaves only C001
            // listed.
            AsAdmin(() => Answering(() => WhileShown(() => CustomerEdit.OnShowListing("客戶資料", false),
                () => FocusCustomer("C001") && Click("刪除"),
                () => FocusCustomer("C002") && Click("刪除"),
                () => { listed = ListedCodes(); return Click("關閉"); })));

            Assert.Equal(new[] { "資料正在使用中，不能刪除！", "是否確定刪除記錄？" }, _Messages);
            Assert.Equal(new[] { "C001" }, listed);
        }

        [Fact]
        public void CustomerTypeInUseCannotBeDeleted()
        {
            Assert.True(Save(NewCustomer("甲", "C001"), CustomerEdit.OnSaveData));
            // A blank customer control is enough to reach the type picker; NewCustomer has
            // selected 個人 in it, the type the saved customer uses, before its delete handler runs.
            var edit = NewCustomer("", "");
            var type = Field<ListingCommand>(edit, "aCustomerType");
            Answering(() => typeof(ListingCommand).GetMethod("aDelete_Click", Private).Invoke(type, new object[] { type, EventArgs.Empty }));
            Assert.Equal(new[] { "資料正在使用中，不能刪除！" }, _Messages);
            Assert.Equal(1, Common.DBController.ExecuteScalar<int>("select count(*) from Listings where lst_type = 6"));
        }

        [Fact]
        public void ImportAddsGoodRowsAndSkipsEmptyAndTakenCodes()
        {
            Assert.True(Save(NewCustomer("甲", "C001"), CustomerEdit.OnSaveData));
            string file = Path.Combine(Folder, "import.xlsx");
            var book = new Workbook();
            Worksheet sheet = book.Worksheets[0];
            // The header row names the columns by field. Row 1 is complete, row 2 has an empty
            // name, and row 3 reuses the taken code C001. Row 1's cus_is_sms value of 1 is
            // expected to become [2] in cus_notice.
            string[][] rows =
            {
                new[] { "cus_code", "cus_name", "cus_tel", "cus_type_name", "cus_is_sms" },
                new[] { "C101", "丙", "23456789", "個人", "1" },
                new[] { "C102", "", "", "個人", "" },
                new[] { "C001", "重複", "", "", "" },
            };
            for (int r = 0; r < rows.Length; r++)
                for (int c = 0; c < rows[r].Length; c++) sheet.Cells[r, c].SetValue(rows[r][c]);
            book.SaveDocument(file);

            AsAdmin(() => Answering(() => WhileShown(() => CustomerEdit.OnShowListing("客戶資料", false),
                ClickOpening("匯入"), FileDialog(file), () => Click("關閉"))));

            // All three data rows are counted before the question. Only C101 is added: C102, with
            // its empty name, is not, and C001 is reported as a duplicate and keeps its one
            // existing row.
            Assert.Contains("找到 3 行記錄，是否確定匯入？", _Messages);
            Assert.Contains(_Messages, m => m.Contains("已成功匯入 1 筆記錄。") && m.Contains("發現 1 筆編號重複記錄"));
            DataTable added = Common.DBController.Fill("select * from Customer where cus_code = 'C101'");
            Assert.Equal(1, added.Rows.Count);
            Assert.Equal("23456789", added.Rows[0]["cus_tel"]);
            Assert.Equal("[2]", added.Rows[0]["cus_notice"]);
            Assert.Equal(TypeID, Convert.ToInt64(added.Rows[0]["cus_type"]));
            Assert.Equal(0, Common.DBController.ExecuteScalar<int>("select count(*) from Customer where cus_code = 'C102'"));
            Assert.Equal(1, Common.DBController.ExecuteScalar<int>("select count(*) from Customer where cus_code = 'C001'"));
        }

        /// <summary>
        /// Amounts are passed to the number inputs as text with the n2 format. The kind combo gets
        /// the enum value as a long, the same type its SelectedValue is compared with later.
        /// </summary>
        private static ProductEdit NewProduct(string pCode, string pName, decimal pPercent, ProductPercentType pType, decimal pMin, decimal pMax)
        {
            var edit = new ProductEdit();
            Field<TextBox>(edit, "aCode").Text = pCode;
            Field<TextBox>(edit, "aName").Text = pName;
            Field<numberinput>(edit, "aPercent").SetValue(pPercent.ToString(), "n2");
            Field<numberinput>(edit, "aMinAmount").SetValue(pMin.ToString(), "n2");
            Field<numberinput>(edit, "aMaxAmount").SetValue(pMax.ToString(), "n2");
            Field<ComboBox>(edit, "aPercentKind").SelectedValue = (long)pType;
            return edit;
        }

        [Fact]
        public void AddedProductIsListedAndCanBeDisabled()
        {
            Assert.True(Save(NewProduct("P01", "九折", 10, ProductPercentType.OneMonthAmount, 50, 500), ProductEdit.OnSaveData));
            DataRow row = Common.DBController.Fill("select * from Product").Rows[0];
            // OneMonthAmount is saved as 2 in pro_percent_type, and a new product starts enabled
            // (1).
            Assert.Equal(2, Convert.ToInt32(row["pro_percent_type"]));
            Assert.Equal(10m, Convert.ToDecimal(row["pro_percent"]));
            Assert.Equal(50m, Convert.ToDecimal(row["pro_percent_min"]));
            Assert.Equal(500m, Convert.ToDecimal(row["pro_percent_max"]));
            Assert.Equal(1, Convert.ToInt32(row["pro_enabled"]));

            DataRow listed = null;
            // The list handler gets a button carrying the menu caption as its sender; the list
            // title comes from that caption.
            var menu = new button { Caption = "優惠及收費" };
            // 停用/可用 acts on the focused row, which is the only product. The grid's current row is
            // read afterwards to see its refreshed kind name and status.
            AsAdmin(() => Answering(() => WhileShown(() => ProductEdit.OnShowListing(menu, null),
                () => Click("停用/可用"),
                () => { listed = All(ListForm()).OfType<grid>().First().GetDataRow(); return Click("關閉"); })));

            Assert.Equal(new[] { "狀態已經更改。" }, _Messages);
            Assert.Equal(0, Common.DBController.ExecuteScalar<int>("select pro_enabled from Product"));
            Assert.Equal("單一租金金額", listed["kindname"]);
            Assert.Equal("停用", listed["status"]);
        }

        [Fact]
        public void ProductFormChecksCodeNameKindAndTimes()
        {
            Answering(() =>
            {
                // Each invalid case shows one message, in order: no code, no name, the kind
                // cleared to -1, and the times set to 0.
                Assert.False(NewProduct("", "甲", 0, ProductPercentType.TotalAmount, 0, 0).IsValid());
                Assert.False(NewProduct("P01", "", 0, ProductPercentType.TotalAmount, 0, 0).IsValid());
                var noKind = NewProduct("P01", "甲", 0, ProductPercentType.TotalAmount, 0, 0);
                Field<ComboBox>(noKind, "aPercentKind").SelectedValue = -1L;
                Assert.False(noKind.IsValid());
                var noTimes = NewProduct("P01", "甲", 0, ProductPercentType.TotalAmount, 0, 0);
                Field<numberinput>(noTimes, "aTimes").SetValue("0", "n0");
                Assert.False(noTimes.IsValid());
            });
            Assert.Equal(new[] { "請輸入編號！", "請輸入名稱！", "請選擇類別！", "比例類別次數不能少於 0 ！" }, _Messages);
        }

        [Fact]
        public void EditedProductKeepsItsPercentKindAndLimits()
        {
            Assert.True(Save(NewProduct("P01", "九折", 10, ProductPercentType.AllMonthAmount, 20, 300), ProductEdit.OnSaveData));
            DataRow row = Common.DBController.Fill("select * from Product").Rows[0];

            var edit = new ProductEdit();
            // Loading the row has to select kind 1 by value and show its name. Saving again
            // updates that product rather than adding one, and the unchanged minimum of 20
            // survives.
            edit.LoadData(row);
            Assert.Equal(1L, Field<ComboBox>(edit, "aPercentKind").SelectedValue);
            Assert.Equal("所有租金金額", Field<ComboBox>(edit, "aPercentKind").Text);
            Field<numberinput>(edit, "aMaxAmount").SetValue("400", "n2");
            Assert.True(Save(edit, ProductEdit.OnSaveData));

            row = Common.DBController.Fill("select * from Product").Rows[0];
            Assert.Equal(1, Common.DBController.ExecuteScalar<int>("select count(*) from Product"));
            Assert.Equal(1, Convert.ToInt32(row["pro_percent_type"]));
            Assert.Equal(20m, Convert.ToDecimal(row["pro_percent_min"]));
            Assert.Equal(400m, Convert.ToDecimal(row["pro_percent_max"]));
        }
    }
}
