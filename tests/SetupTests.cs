using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvlaViaCore.Security;
using rental.General;
using rental.Master;
using rental.Menu;
using Xunit;

namespace rental.Tests
{
    /// <summary>
    /// System setup (系統設定): the setup records, staff and their keys, the settings dialog's save
    /// and the invoice numbering it edits.
    /// </summary>
    [Collection("db")]
    public class SetupTests
    {
        /// <summary>
        /// Form fields and handlers are reached by name, so renaming one breaks these tests only
        /// when they run.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        private static T Field<T>(object pOwner, string pName)
        {
            // GetField returns null for an unknown name, so a wrong name fails here with a
            // NullReferenceException.
            return (T)pOwner.GetType().GetField(pName, Private).GetValue(pOwner);
        }

        private static void Type(object pOwner, string pName, string pText)
        {
            // Setting Text stands in for the user typing into the control.
            Field<Control>(pOwner, pName).Text = pText;
        }

        private static DataRow Row(string pSql)
        {
            var table = Common.DBController.Fill(pSql);
            // Null when nothing matches; callers index the row at once, so a missing row fails as
            // a NullReferenceException.
            return table.Rows.Count > 0 ? table.Rows[0] : null;
        }

        /// <summary>
        /// The menu's buttons by caption (without the shortcut key) and whether they are enabled.
        /// </summary>
        private static Dictionary<string, memdb.controls.button> Buttons(Control pForm)
        {
            var list = new Dictionary<string, memdb.controls.button>();
            foreach (Control control in pForm.Controls)
            {
                var button = control as memdb.controls.button;
                // The key is the caption up to its first space, so the shortcut text is dropped; a
                // later button with the same key replaces an earlier one.
                if (button != null) list[button.Caption.Split(' ')[0]] = button;
                // Buttons inside panels and other containers are found through this recursion.
                foreach (var pair in Buttons(control)) list[pair.Key] = pair.Value;
            }
            return list;
        }

        private static void Click(memdb.controls.button pButton)
        {
            // OnClick is protected, so it is invoked by reflection to raise Click without the form
            // being shown.
            typeof(Control).GetMethod("OnClick", Private).Invoke(pButton, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Logs in through the login form as the user types it, and reads the user's keys as the
        /// start does after a login.
        /// </summary>
        private static void Login(string pLogin, string pPassword)
        {
            Common.DBController.ExecuteQuery("update [User] set usr_isin = 0");
            using (var form = new LoginForm())
            {
                Type(form, "aLogin", pLogin);
                Type(form, "aPassword", pPassword);
                // The OK handler is called directly; a DialogResult of OK means the login was
                // accepted.
                form.GetType().GetMethod("aOk_Click", Private).Invoke(form, new object[] { form, EventArgs.Empty });
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            Common.RefreshUserSecurity();
        }

        private static User Admin()
        {
            // The admin row's id is read from the table, so this works whatever id admin was
            // given.
            return new User(Common.DBController.ExecuteScalar<long>("select _auto_id from [User] where usr_login = 'admin'"), "admin", "admin");
        }

        /// <summary>
        /// A new staff member with the given keys, saved through the staff form.
        /// </summary>
        private static long AddStaff(string pLogin, params string[] pKeys)
        {
            // Keys are removed before their user so no UserSecurity row is left pointing at a
            // deleted user. The login is put straight into the SQL and must not contain a quote.
            Common.DBController.ExecuteQuery(string.Format("delete from UserSecurity where uss_usr_auto_id in (select _auto_id from [User] where usr_login = '{0}')", pLogin));
            Common.DBController.ExecuteQuery(string.Format("delete from [User] where usr_login = '{0}'", pLogin));
            using (var edit = new UserEdit())
            {
                Type(edit, "aLogin", pLogin);
                Type(edit, "aPassword", "pw");
                Type(edit, "aName", pLogin + " name");
                var nodes = Field<Dictionary<string, TreeNode>>(Field<UserSecurity>(edit, "aSecurity"), "_NodeList");
                // A key that has no node in the tree throws KeyNotFoundException.
                foreach (string key in pKeys) nodes[key].Checked = true;
                Assert.True(edit.IsValid());
                // An id of -1 asks for a new row; SaveData hands back the id it was given.
                long id = -1;
                Assert.True(edit.SaveData(ref id));
                return id;
            }
        }

        [Fact]
        public void BuildingOwnerContractTypeAndStatusAreAdded()
        {
            using (var building = new BuildingEdit())
            {
                Type(building, "aName", "Tower T");
                Type(building, "aAddress", "1 Test Road");
                long id = -1;
                Assert.True(building.IsValid() && building.SaveData(ref id));
                // Newest first, because earlier runs leave rows with the same name behind.
                var row = Row("select * from Building where blg_name = 'Tower T' order by _auto_id desc");
                Assert.Equal("1 Test Road", row["blg_address"]);
                // A new building starts enabled.
                Assert.Equal(1, Convert.ToInt32(row["blg_enabled"]));
                // Editing the same row updates it in place.
                building.LoadData(row);
                Type(building, "aAddress", "2 Test Road");
                Assert.True(building.SaveData(ref id));
                Assert.Equal("2 Test Road", Row("select * from Building where _auto_id = " + row["_auto_id"])["blg_address"]);
            }
            using (var owner = new OwnerEdit())
            {
                Type(owner, "aName", "Owner T");
                Type(owner, "aOtherName2", "Payee T");
                Type(owner, "aTel", "21234567");
                long id = -1;
                Assert.True(owner.IsValid() && owner.SaveData(ref id));
                var row = Row("select * from Owner where own_name = 'Owner T' order by _auto_id desc");
                Assert.Equal("Payee T", row["own_othername2"]);
                Assert.Equal("21234567", row["own_tel"]);
            }
            using (var type = new ContractTypeEdit())
            {
                // The code is asked for before anything is saved.
                Type(type, "aName", "Monthly");
                Assert.False(type.IsValid());
                Type(type, "aCode", "MT");
                long id = -1;
                Assert.True(type.IsValid() && type.SaveData(ref id));
                Assert.Equal("Monthly", Row("select * from ContractType where _auto_id = " + id)["cot_name"]);
            }
            using (var status = new StatusEdit())
            {
                Type(status, "aName", "Reserved T");
                // The "f0" format sets the value with no decimals.
                Field<memdb.controls.numberinput>(status, "aIndex").SetValue("2", "f0");
                long id = -1;
                Assert.True(status.IsValid() && status.SaveData(ref id));
                var row = Row("select * from Status where _auto_id = " + id);
                // A status added through this form gets the FloorPlan type.
                Assert.Equal((int)StatusType.FloorPlan, Convert.ToInt32(row["stat_type"]));
                Assert.Equal(2, Convert.ToInt32(row["stat_index"]));
            }
        }

        /// <summary>
        /// 加入 opens the blank edit form; pType fills it as the user would and 儲存 is pressed.
        /// </summary>
        private static void AddThroughForm<T>(Func<bool> pShow, Action<T> pType) where T : Control
        {
            CustomerTests.WhileShown(() => Assert.True(pShow()),
                () =>
                {
                    var form = CustomerTests.ListForm();
                    // Returning false means the edit form is not open yet, so nothing is typed.
                    if (form == null) return false;
                    // The content is the first control of type T on that form.
                    pType(CustomerTests.All(form).OfType<T>().First());
                    return true;
                },
                () => CustomerTests.Click("儲存"));
        }

        [Fact]
        public void AddedFloorPlanIsEnabledAndAddedTypeAndStatusGetDefaultColours()
        {
            AddThroughForm<FloorPlanEdit>(() => FloorPlanEdit.ShowEditForm(null), content => Type(content, "aCaption", "Plan D"));
            Assert.Equal(1, Convert.ToInt32(Row("select * from FloorPlan where flr_caption = 'Plan D' order by _auto_id desc")["flr_enabled"]));

            AddThroughForm<ContractTypeEdit>(() => ContractTypeEdit.ShowEditForm(null), content => { Type(content, "aCode", "DC"); Type(content, "aName", "Default colours"); });
            var type = Row("select * from ContractType where cot_code = 'DC' order by _auto_id desc");
            // Colours are stored as ARGB integers; a new type gets black text on white.
            Assert.Equal(System.Drawing.Color.Black.ToArgb(), Convert.ToInt32(type["cot_forecolor"]));
            Assert.Equal(System.Drawing.Color.White.ToArgb(), Convert.ToInt32(type["cot_backcolor"]));

            AddThroughForm<StatusEdit>(() => StatusEdit.ShowEditForm(null), content => Type(content, "aName", "Default colours"));
            var status = Row("select * from Status where stat_name = 'Default colours' order by _auto_id desc");
            Assert.Equal(System.Drawing.Color.White.ToArgb(), Convert.ToInt32(status["stat_backcolor"]));
        }

        [Fact]
        public void ExpenseItemExpiryStatusAndSystemInfoAreSaved()
        {
            using (var form = new Form())
            using (var account = new AccountEdit())
            {
                // The group ComboBox takes SelectedValue only once it has a binding context, which
                // the parent Form gives it.
                form.Controls.Add(account);
                Type(account, "aCode", "EXT");
                Type(account, "aName", "Extra T");
                // An expense item needs its group (租金 is group 2).
                Assert.False(account.IsValid());
                // The value is a long so that it matches the type of the combo's key.
                Field<ComboBox>(account, "aGroup").SelectedValue = 2L;
                long id = -1;
                Assert.True(account.IsValid() && account.SaveData(ref id));
                var row = Row("select * from Account where acc_code = 'EXT' order by _auto_id desc");
                Assert.Equal("Extra T", row["acc_name"]);
                Assert.Equal(2L, Convert.ToInt64(row["acc_grp_auto_id"]));
            }
            using (var expiry = new ExpiryEdit())
            {
                Type(expiry, "aName", "Due T");
                Type(expiry, "aDays", "7");
                Assert.True(expiry.IsValid() && expiry.SaveData());
                Assert.Equal(7, Convert.ToInt32(Row("select * from Expiry where exy_name = 'Due T' order by _auto_id desc")["exy_days"]));
            }
            // Load first, so Save writes back the other system values as they were.
            var info = new SettingInfo.SystemInfo();
            info.Load();
            info.CompanyTel = "22223333";
            Assert.True(info.Save());
            Assert.Equal("22223333", Common.GetSetting("comp_tel", ""));
        }

        [Fact]
        public void StaffKeysDecideTheMenus()
        {
            // The current user is put back in the finally block so that later tests keep their
            // login.
            var before = Common.LoginUser;
            long id = AddStaff("keyuser", "showfloorplan-menu", "setup", "setup-building");
            var saved = Common.DBController.Fill("select uss_key from UserSecurity where uss_usr_auto_id = " + id)
                .Rows.Cast<DataRow>().Select(r => r["uss_key"].ToString()).OrderBy(k => k);
            // Each key is stored in its own row; they are sorted only so they can be compared.
            Assert.Equal(new[] { "setup", "setup-building", "showfloorplan-menu" }, saved);
            try
            {
                Login("keyuser", "pw");
                // The main menu's buttons ask these keys.
                Assert.True(Common.CheckUserKey("showfloorplan-menu"));
                Assert.True(Common.CheckUserKey("setup"));
                Assert.False(Common.CheckUserKey("flat-menu"));
                Assert.False(Common.CheckUserKey("contract-menu"));
                using (var setup = new SystemSetupForm())
                {
                    var enabled = Buttons(setup).Where(b => b.Value.Enabled).Select(b => b.Key).OrderBy(k => k);
                    // For this user, the only buttons left enabled are building data, about us and
                    // exit.
                    Assert.Equal(new[] { "關於我們", "大廈資料", "退出" }.OrderBy(k => k), enabled);
                }
                Assert.True(Program.Logout());
            }
            finally
            {
                Common.LoginUser = before;
                Common.RefreshUserSecurity();
            }
        }

        [Fact]
        public void UserKeysAreSavedReloadedAndAnsweredForThatUser()
        {
            var before = Common.LoginUser;
            long id = AddStaff("keyuser2", "setup", "setup-owner", "report");
            try
            {
                Common.LoginUser = new User(id, "keyuser2", "keyuser2 name");
                Common.RefreshUserSecurity();
                Assert.True(Common.CheckUserKey("setup-owner"));
                Assert.False(Common.CheckUserKey("setup-building"));

                // The staff form shows the stored keys; taking one away from the logged-in user
                // takes effect at once.
                var row = Row("select * from [User] where _auto_id = " + id);
                using (var edit = new UserEdit())
                {
                    edit.LoadData(row);
                    var security = Field<UserSecurity>(edit, "aSecurity");
                    // The checked keys are expected back in this order.
                    Assert.Equal(new List<string> { "report", "setup", "setup-owner" }, security.GetCheckedList());
                    Field<Dictionary<string, TreeNode>>(security, "_NodeList")["setup-owner"].Checked = false;
                    long saved = -1;
                    Assert.True(edit.IsValid() && edit.SaveData(ref saved));
                    Assert.Equal(id, saved);
                }
                // Saving the logged-in user's keys refreshes them without another
                // RefreshUserSecurity call.
                Assert.False(Common.CheckUserKey("setup-owner"));
                Assert.True(Common.CheckUserKey("report"));

                // Another user's keys do not leak into this one's, and admin passes every key.
                AddStaff("keyuser3", "setup-owner");
                Common.RefreshUserSecurity();
                Assert.False(Common.CheckUserKey("setup-owner"));
                Common.LoginUser = Admin();
                Common.RefreshUserSecurity();
                Assert.True(Common.CheckUserKey("setup-owner"));

                // A login already taken is refused.
                using (var edit = new UserEdit())
                {
                    Type(edit, "aLogin", "keyuser2");
                    Type(edit, "aName", "copy");
                    Assert.False(edit.IsValid());
                }
            }
            finally
            {
                Common.LoginUser = before;
                Common.RefreshUserSecurity();
            }
        }

        [Fact]
        public void InvoiceNumbersFollowTheNextNumberSettings()
        {
            // The pattern has to match the stored key names exactly as they are spelled.
            Common.DBController.ExecuteQuery("delete from Settings where SET_Key like 'NextInvoie%' or SET_Key in ('autono_format', 'company_prefix', 'auto_number')");
            // With no settings, group 2 starts at RE10000001. A second argument of true reads the
            // next number without taking it; false takes it.
            Assert.Equal("RE10000001", Common.GetInvoiceCode(2, true));
            Assert.Equal("RE10000001", Common.GetInvoiceCode(2));
            Assert.Equal("RE10000002", Common.GetInvoiceCode(2, true));
            // Each group counts on its own, with its own prefix.
            Assert.Equal("DE10000001", Common.GetInvoiceCode(1, true));
            Assert.Equal("MA10000001", Common.GetInvoiceCode(3, true));

            Common.SetSetting("company_prefix", "HK");
            // {2} is the company prefix, {1} the group prefix and {0} the counter; HK, RE and 42
            // give "HK-RE000042".
            Common.SetSetting("autono_format", "{2}-{1}{0:000000}");
            Common.SetInvoiceCode(2, 42);
            Assert.Equal("HK-RE000042", Common.GetInvoiceCode(2, true));
            // A third argument of true gives only the counter.
            Assert.Equal("42", Common.GetInvoiceCode(2, true, true));
            // A number that is not a number leaves the counter as it was.
            Common.SetInvoiceCode(2, "4x");
            Assert.Equal("42", Common.GetInvoiceCode(2, true, true));

            // Past the largest number the counter starts again at 1.
            Common.SetInvoiceCode(3, 99999999);
            // Taking 99999999 moves the counter on past its largest value.
            Assert.Equal("99999999", Common.GetInvoiceCode(3, false, true));
            Assert.Equal("1", Common.GetInvoiceCode(3, true, true));
            // These settings are removed so that other tests get the default format.
            Common.DBController.ExecuteQuery("delete from Settings where SET_Key in ('autono_format', 'company_prefix')");
        }

        [Fact]
        public void AutoNumberFormatTakesOverInvoiceNumbers()
        {
            Common.DBController.ExecuteQuery("delete from Settings where SET_Key like 'NextInvoie%' or SET_Key in ('autono_format', 'company_prefix', 'auto_number')");
            Common.DBController.ExecuteQuery("delete from AutoNumber");
            using (var form = new AutoNumberSetupForm())
            {
                // The grid shows a DataView, and its rows are edited through the underlying table.
                var view = (DataView)Field<DevExpress.XtraGrid.GridControl>(form, "aAutoNumberGrid").DataSource;
                var invoice = view.Table.Rows.Cast<DataRow>().Single(r => r["group"].ToString() == "invoice");
                // {yyyy} and {MM} come from the chosen date and {000} is a three-digit counter.
                invoice["format"] = "INV-{yyyy}{MM}-{000}";
                // With "transaction", the fifth argument picks the month: (june, may) gives
                // 202405.
                invoice["date_type"] = "transaction";
                invoice["enabled"] = true;
                form.SaveSetting();
            }
            var may = new DateTime(2024, 5, 6);
            var june = new DateTime(2024, 6, 1);
            Assert.Equal("INV-202405-001", Common.GetInvoiceCode(2, true, false, june, may));
            Assert.Equal("INV-202405-001", Common.GetInvoiceCode(2, false, false, june, may));
            Assert.Equal("INV-202405-002", Common.GetInvoiceCode(2, false, false, june, may));
            // Another month counts from 1 again; the group counters are left alone.
            Assert.Equal("INV-202406-001", Common.GetInvoiceCode(1, false, false, may, june));
            // The group counter is still at its first value, since the format handled every number
            // above.
            Assert.Equal("10000001", Common.GetInvoiceCode(2, true, true));

            // Switched off, the group numbers are back.
            Common.SetSetting("auto_number", "[{\"group\":\"invoice\",\"date_type\":\"transaction\",\"format\":\"X{000}\",\"enabled\":false}]");
            Assert.Equal("RE10000001", Common.GetInvoiceCode(2, true, false, june, may));
            Common.DBController.ExecuteQuery("delete from Settings where SET_Key = 'auto_number'");
        }

        /// <summary>
        /// Types pText into a cell of the grid's table and presses Enter (the cell's edit ends).
        /// </summary>
        private static void TypeCell(DataGridView pTable, int pRow, string pColumn, string pText, bool pEnter = true)
        {
            // BeginEdit(true) selects the cell's text so the typed text replaces it; EndEdit
            // commits it.
            pTable.CurrentCell = pTable.Rows[pRow].Cells[pColumn];
            pTable.BeginEdit(true);
            pTable.EditingControl.Text = pText;
            if (pEnter) pTable.EndEdit();
        }

        [Fact]
        public void AutoNumberCellsTypedInTheGridAreSaved()
        {
            Common.DBController.ExecuteQuery("delete from Settings where SET_Key = 'auto_number'");
            Common.DBController.ExecuteQuery("delete from AutoNumber");
            using (var form = new AutoNumberSetupForm())
            {
                form.Show();
                var groups = Field<DevExpress.XtraGrid.GridControl>(form, "aAutoNumberGrid").Table;
                int invoice = groups.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["group"].Value.ToString() == "invoice").Index;
                TypeCell(groups, invoice, "format", "IV{000}");
                // This adds the row for the invoice format's counter value.
                form.GetType().GetMethod("aAddItem_Click", Private).Invoke(form, new object[] { form, EventArgs.Empty });
                TypeCell(Field<DevExpress.XtraGrid.GridControl>(form, "aValueGrid").Table, 0, "auto_next_value", "7");
                // The last cell is still being typed in when 儲存 is pressed.
                TypeCell(groups, invoice, "format", "INV{000}", false);
                form.GetType().GetMethod("aOk_Click", Private).Invoke(form, new object[] { form, EventArgs.Empty });
            }
            // The counter row is stored under the format that was committed when it was typed,
            // with {000} turned into {num}: IV{000} becomes IV{num}.
            Assert.Equal(7, Common.DBController.ExecuteScalar<int>("select auto_next_value from AutoNumber where auto_key = 'IV{num}' and auto_type = 'invoice'"));
            Assert.Contains("\"format\":\"INV{000}\"", Common.GetSetting("auto_number", ""));
            Common.DBController.ExecuteQuery("delete from Settings where SET_Key = 'auto_number'");
        }

        /// <summary>
        /// Opens 其他設定 from the setup menu, lets pEdit change the dialog as the user would, and
        /// presses 儲存.
        /// </summary>
        private static void SaveOtherSettings(Action<SettingsForm> pEdit)
        {
            // The dialog is filled in and saved from a timer tick, which runs through the message
            // loop while the click waits on the dialog.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // Only a visible SettingsForm counts, so a hidden instance is never edited.
                var form = Application.OpenForms.OfType<SettingsForm>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                // Stopped first, so that a later tick cannot press 儲存 a second time.
                timer.Stop();
                pEdit(form);
                form.GetType().GetMethod("aOk_Click", Private).Invoke(form, new object[] { form, EventArgs.Empty });
            };
            using (var setup = new SystemSetupForm())
            {
                var button = Buttons(setup)["其他設定"];
                Assert.True(button.Enabled);
                timer.Start();
                Click(button);
            }
            timer.Dispose();
        }

        [Fact]
        public void NonAdminSavesOnlyTheAllowedSettings()
        {
            var before = Common.LoginUser;
            Common.DBController.ExecuteQuery("delete from Settings where SET_Key like 'NextInvoie%' or SET_Key in ('comp_name', 'passyears', 'autono_format', 'auto_number')");
            long id = AddStaff("setupuser", "setup", "setup-other");
            try
            {
                Common.LoginUser = new User(id, "setupuser", "setupuser name");
                Common.RefreshUserSecurity();
                SaveOtherSettings(form =>
                {
                    // With no stored counter, the dialog shows group 2's first number.
                    Assert.Equal("10000001", form.GetNextNumber(2));
                    form.YearBefore = 7;
                    form.ImagePath = "/tmp/setup-images";
                    // Without this box checked, the next number typed in is not saved.
                    Field<CheckBox>(form, "aChangeNextNumber").Checked = true;
                    form.SetNextNumber(2, "20000005");
                    form.CompanyFullName = "Not Allowed Ltd";
                });
                Assert.Equal("7", Common.GetSetting("passyears", ""));
                Assert.Equal("20000005", Common.GetInvoiceCode(2, true, true));
                // The image path is kept through GetRegisterValue under Path and flat-image, not
                // in Settings.
                Assert.Equal("/tmp/setup-images", Common.GetRegisterValue("Path", "flat-image", ""));
                // The company name stays unset because this user may not change it.
                Assert.Equal("none", Common.GetSetting("comp_name", "none"));

                Common.LoginUser = Admin();
                Common.RefreshUserSecurity();
                SaveOtherSettings(form =>
                {
                    Assert.Equal("20000005", form.GetNextNumber(2));
                    form.CompanyFullName = "Allowed Ltd";
                });
                // Admin may save the company name that the other user could not.
                Assert.Equal("Allowed Ltd", Common.GetSetting("comp_name", "none"));
                // Unchanged numbering is not written back.
                Assert.Equal("20000005", Common.GetInvoiceCode(2, true, true));
            }
            finally
            {
                Common.LoginUser = before;
                Common.RefreshUserSecurity();
            }
        }
    }
}
