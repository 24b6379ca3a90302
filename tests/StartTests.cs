using System;
using System.Reflection;
using System.Windows.Forms;
using rental.General;
using rental.Master;
using rental.Menu;
using Xunit;

namespace rental.Tests
{
    /// <summary>
    /// Tests in this collection are never run in parallel, because they share one database and
    /// static state on Common and CompanyDBMenuForm.
    /// </summary>
    [Collection("db")]
    public class StartTests
    {
        private static T Field<T>(object pOwner, string pName)
        {
            // Throws a NullReferenceException if the private field name no longer matches, because
            // GetField then returns null.
            return (T)pOwner.GetType().GetField(pName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pOwner);
        }

        /// <summary>
        /// Types the login and password and presses OK, as the user does.
        /// </summary>
        private static string Login(string pLogin, string pPassword, out DialogResult pResult)
        {
            using (var form = new LoginForm())
            {
                Field<TextBox>(form, "aLogin").Text = pLogin;
                Field<TextBox>(form, "aPassword").Text = pPassword;
                // Calls the OK handler directly, so the result is read without ever showing the
                // dialog.
                form.GetType().GetMethod("aOk_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
                pResult = form.DialogResult;
                return Field<Label>(form, "aMessage").Text;
            }
        }

        [Fact]
        public void LoginChecksThePassword()
        {
            // Marks every user as logged out, so state left by earlier tests does not affect these
            // logins.
            Common.DBController.ExecuteQuery("update [User] set usr_isin = 0, usr_ip = ''");
            DialogResult result;

            Assert.Equal("請輸入密碼！", Login("admin", "", out result));
            Assert.NotEqual(DialogResult.OK, result);
            Assert.Equal("密碼錯誤！", Login("admin", "wrong", out result));
            Assert.NotEqual(DialogResult.OK, result);
            // Failed attempts must leave no user logged in.
            Assert.Null(Common.LoginUser);
            Assert.Equal("登入名稱錯誤！", Login("nobody", "admin", out result));

            Assert.Equal("", Login("admin", "admin", out result));
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal("admin", Common.LoginUser.Login);
            // A successful login sets usr_isin to 1, and Logout sets it back to 0.
            Assert.Equal(1, Common.DBController.ExecuteScalar<int>("select usr_isin from [User] where usr_login = 'admin'"));
            Assert.True(Program.Logout());
            Assert.Equal(0, Common.DBController.ExecuteScalar<int>("select usr_isin from [User] where usr_login = 'admin'"));
        }

        [Fact]
        public void MaxUserCountsLoggedInUsers()
        {
            Common.DBController.ExecuteQuery("delete from [User] where usr_login like 'max%'");
            // After this reset, only max1 and max2 count: 2 logged in with MaxUser 2 is not over
            // the limit, but 3 is.
            Common.DBController.ExecuteQuery("update [User] set usr_isin = 0");
            Common.DBController.ExecuteQuery("insert into [User] (usr_login, usr_password, usr_name, usr_isin) values ('max1', 'x', 'max1', 1), ('max2', 'x', 'max2', 1)");
            Common.MaxUser = 2;
            Assert.False(Program.IsExceedMaxUser());
            Common.DBController.ExecuteQuery("insert into [User] (usr_login, usr_password, usr_name, usr_isin) values ('max3', 'x', 'max3', 1)");
            Assert.True(Program.IsExceedMaxUser());
            // A MaxUser of 0 disables the check even with 3 users logged in.
            Common.MaxUser = 0;
            Assert.False(Program.IsExceedMaxUser());
            Common.DBController.ExecuteQuery("delete from [User] where usr_login like 'max%'");
            Common.MaxUser = 2;
        }

        [Fact]
        public void AutoGenerateRunsOncePerDay()
        {
            // With no stored date, the first call runs the generation.
            Common.DBController.ExecuteQuery("delete from Settings where SET_Key = 'generate_date'");
            using (var first = new RulesGenerateForm())
            {
                Program.AutoGenerate(first);
                // The stored date comes from the database clock, not the local one.
                Assert.Equal(Common.DBController.GetSystemDateTime().ToString("yyyy/MM/dd"), Common.GetSetting("generate_date", ""));
                Assert.True(first.Visible || first.IsDisposed);
            }
            using (var second = new RulesGenerateForm())
            {
                Program.AutoGenerate(second);
                // A second call on the same day does not show the form.
                Assert.False(second.Visible);
            }
        }

        [Fact]
        public void CompanyRowOverridesOnlyItsDatabase()
        {
            // With the table emptied, max(_auto_id) is the new row and id + 100 cannot exist.
            Common.DBController.ExecuteQuery("delete from CompanyDB");
            Common.DBController.ExecuteQuery("insert into CompanyDB (comp_name1, comp_db, comp_enabled) values ('分店', 'branch_db', 1)");
            long id = Common.DBController.ExecuteScalar<long>("select max(_auto_id) from CompanyDB");
            try
            {
                Assert.False(CompanyDBMenuForm.SetDB(id + 100));
                Assert.Null(CompanyDBMenuForm.CompanyDBInfo);
                Assert.True(CompanyDBMenuForm.SetDB(id));
                Assert.Equal("branch_db", CompanyDBMenuForm.CompanyDBInfo.Database);
                // Only the database comes from the row; server and credentials stay the defaults.
                Assert.Equal("localhost", CompanyDBMenuForm.CompanyDBInfo.Server);
                Assert.Equal("rental", CompanyDBMenuForm.CompanyDBInfo.User);
                Assert.Equal("rental", CompanyDBMenuForm.CompanyDBInfo.Password);
                Assert.Equal("分店", CompanyDBMenuForm.CompanyFullName);
            }
            finally
            {
                // Resets the static state so later tests do not connect to the branch database.
                CompanyDBMenuForm.CompanyDBInfo = null;
                CompanyDBMenuForm.CompanyID = -1;
            }
        }
    }
}
