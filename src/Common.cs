/*
 * Holds process-wide state for the rental application, such as the active DBController, the
 * signed-in user and that user's permission keys, together with static helper methods. Connection
 * details come from a chosen company entry, INI entries or per-user registry values, and
 * InitConnection must succeed before any helper that calls the static DBController directly. The
 * Settings table serves as a key-value store for numbering (GetNextNo and the template-based
 * GetFormatNextNumber), grid column widths, print date formats and company details. Files and
 * report layouts are kept in an ImageList table, and larger attachments in a separate blob
 * database derived from the main one. The remaining helpers cover DevExpress appearance
 * extensions, AES string encryption, enum captions and a prorated price evaluator.
 */
using rental.Menu;
using EvlaViaCore.Database;
using EvlaViaCore.Security;
using EvlaViaCore.Language;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Reflection;
using System.IO;
using DevExpress.XtraVerticalGrid;
using System.Drawing;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using static memdb.main;
using rental.Master;
using DevExpress.XtraEditors;
using EvlaViaCore.General;
using DevExpress.XtraTab;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPivotGrid;
using rental.General;
using System.Linq.Expressions;
using System.Security.Cryptography;
using Newtonsoft.Json;
using DevExpress.XtraReports.UI;
using System.Data;
using memdb;
using System.ComponentModel;
using System.Text.RegularExpressions;

namespace rental
{
    /// <summary>
    /// The class is static so it can hold the extension methods below (SetApperance, AddNewColumn,
    /// Compute and others), and every member shares the static fields declared here.
    /// </summary>
    public static class Common
    {
        public static string HDKey = "";

        /// <summary>
        /// Base path under HKEY_CURRENT_USER. The register helpers append a group name directly, so
        /// the trailing backslash is what separates the two; for example, group Database opens
        /// RegisterKey followed by Database.
        /// </summary>
        public static string RegisterKey = @"Software\memdb\memfeeaccount\";
        public static int MaxUser = 2;
        public static bool IsRegistered = false;

        public static int PingSeconds = 300;

        /// <summary>
        /// Null until InitConnection succeeds. The settings, numbering, image and report helpers
        /// use it directly, so they must not run before a connection has been established.
        /// </summary>
        public static DBController DBController = null;
        /// <summary>
        /// The signed-in user. IsAdmin, IsDesigner, CheckUserKey and RefreshUserSecurity read it,
        /// and the first two expect it to be set already.
        /// </summary>
        public static User LoginUser = null;
        public static string LoginUserPrintName = "";
        /// <summary>
        /// Permission keys of LoginUser. RefreshUserSecurity rebuilds the list, and CheckUserKey
        /// consults it for any user who is not admin.
        /// </summary>
        public static List<string> LoginUserSecurity = new List<string>();
        /// <summary>
        /// Every key passed to CheckUserKey is recorded here, mapped to itself, so repeated checks
        /// of the same key leave a single entry.
        /// </summary>
        public static Dictionary<string, string> CheckedKeyList = new Dictionary<string, string>();

        /// <summary>
        /// Base font. GetFont builds new fonts in its family with other sizes and styles.
        /// </summary>
        public static Font ControlFont = new Font("Tahoma", 12, FontStyle.Regular);
        
        /// <summary>
        /// Standard numeric format with group separators and two decimals, used for prices in
        /// GetExtraInfoName; 1234.5 shows as 1,234.50 under an English culture.
        /// </summary>
        public static string PriceFormat = "n2";
        public static int PriceDecimal = 2;
        /// <summary>
        /// Fixed-point format with no decimals, so 12.6 formats as 13.
        /// </summary>
        public static string NumberFormat = "f0";
        public static string DateFormat = "yyyy/MM/dd";

        public static Color GridHighlight = Color.FromArgb(234, 234, 234);

        public static int InvoiceMaxNo = 9999;
        public static int StatementMaxNo = 9999999;
        public static int PaymentMaxNo = 9999999;

        public static DateTime SystemLastDate = new DateTime(2199, 12, 31);
        public static DateTime SystemStartDate = new DateTime(1900, 1, 1);

        public static Dictionary<string, Form> OpenFormList = new Dictionary<string, Form>();

        #region System structure

        /// <summary>
        /// Two-level permission catalogue built by AddUserKeyInfo, in which top entries are groups
        /// that hold their keys in List. UserKeyList tracks the keys already added, so each key
        /// appears only once across all groups.
        /// </summary>
        public static List<UserKeyInfo> UserKeyCollection = new List<UserKeyInfo>();
        public static List<string> UserKeyList = new List<string>();

        /// <summary>
        /// A node of the permission catalogue. As built here, group nodes carry their children in
        /// List, while leaf nodes carry Key and Caption.
        /// </summary>
        public class UserKeyInfo
        {
            public string Key = "";
            public string Caption = "";
            public List<UserKeyInfo> List = new List<UserKeyInfo>();
        }

        #endregion

        #region Authentication

        /// <summary>
        /// Admin rights depend only on the login name: any LoginUser whose Login equals admin,
        /// ignoring case, passes, and CheckUserKey uses this to skip per-key permissions. LoginUser
        /// must be set before this is called.
        /// </summary>
        public static bool IsAdmin()
        {
            return string.Compare(LoginUser.Login, "admin", true) == 0;
        }

        /// <summary>
        /// Recognises the built-in designer account. All four conditions must hold together: ID -1,
        /// IsSystem set, login admin and name designer, with the last two compared ignoring case.
        /// </summary>
        public static bool IsDesigner()
        {
            if (LoginUser.ID == -1 && LoginUser.IsSystem
                && string.Compare(LoginUser.Login, "admin", true) == 0
                && string.Compare(LoginUser.Name, "designer", true) == 0)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region Database Management

        /// <summary>
        /// Resolves connection details with GetDatabaseInfo, tests them with a throwaway open, then
        /// installs the controller and loads the language table. It returns false without touching
        /// DBController when the server or database is empty, when Type is empty, or when the test
        /// open throws.
        /// </summary>
        public static bool InitConnection()
        {
            bool isSuccessed = false;
            var db = GetDatabaseInfo();
            if (string.IsNullOrEmpty(db.Server)) return false;
            if (string.IsNullOrEmpty(db.Database)) return false;
            // An empty Type skips connecting altogether, so the method falls through and returns
            // false.
            if (!string.IsNullOrEmpty(db.Type))
            {
                var tempDBController = new DBController();
                tempDBController.Init(db);
                try
                {
                    // Open is used only as a test here: whatever it returns is disposed at once.
                    // An exception jumps to the catch before DBController is replaced.
                    using (tempDBController.Open())
                    {
                    }
                    // The controller is assigned only after the test open succeeds, so a failed
                    // reconnect keeps the previous controller. Because the flag is set here, an
                    // exception thrown later by LoadLanguage still produces a true result.
                    DBController = tempDBController;
                    isSuccessed = true;

                    MultiLanguage.LoadLanguage(tempDBController);
                    // Records unknown text keys in the Language table, but only while the current
                    // language code is en and the key is not yet cached. After a successful insert
                    // the key is cached, so the same text is not inserted twice. Each successful
                    // call of InitConnection subscribes another copy of this handler.
                    MultiLanguage.OnMissingLanguage += (_Item) =>
                    {
                        if (DBController != null && MultiLanguage.GetCurrentCode() == "en" && !MultiLanguage.LanguageCollection.ContainsKey(_Item.Key))
                        {
                            // ReplaceSqlQuote doubles the single quotes in the five values and
                            // returns them as the object array that fills placeholders 0 to 4. The
                            // last two columns are stored as empty strings.
                            var q = string.Format("insert into Language (LNG_Key, LNG_Code, LNG_String1, LNG_String2, LNG_String3) values ('{0}','{1}','{2}','{3}','{4}')",
                                ReplaceSqlQuote(_Item.Key, MultiLanguage.GetCurrentCode(), _Item.Value, "", ""));
                            if (DBController.ExecuteQuery(q))
                            {
                                MultiLanguage.LanguageCollection[_Item.Key] = _Item.Value;
                            }
                        }
                    };
                    isSuccessed = true;
                }
                catch (Exception ex)
                {
                }
            }
            return isSuccessed;
        }

        /// <summary>
        /// Fixed local configuration: a VistaDB file beside the executable with no user or
        /// password, matching the fallback branches of GetDatabaseInfo.
        /// </summary>
        public static DatabaseInfo GetSingleDatabaseInfo()
        {
            DatabaseInfo info = new DatabaseInfo();
            info.Type = DatabaseType.VistaDB.ToString();
            info.Server = GetAppPath("memdbfee.vdb3");
            info.Database = "memdb_feestorage";
            info.User = "";
            info.Password = "";
            return info;
        }

        /// <summary>
        /// Order of precedence: a company selected in CompanyDBMenuForm wins outright. Otherwise
        /// the INI db entry chooses between mssql, request and the local VistaDB file, and the
        /// local file is also used when there is no db entry.
        /// </summary>
        public static DatabaseInfo GetDatabaseInfo()
        {
            if (CompanyDBMenuForm.CompanyDBInfo != null)
            {
                return CompanyDBMenuForm.CompanyDBInfo;
            }
            else
            {
                DatabaseInfo info = new DatabaseInfo();
                if (INIFile.ContainsKey("db"))
                {
                    //mssql , vistadb
                    if (string.Compare(INIFile["db"], "mssql", true) == 0)
                    {
                        // In mssql mode each value starts from the registry Database group
                        // (written by SaveDatabaseInfo), falling back to a built-in default, and
                        // individual INI entries then override it.
                        info.Type = GetRegisterValue(@"Database", "Type", DatabaseType.MSSQL.ToString());
                        info.Server = GetRegisterValue(@"Database", "Server", "localhost\\sqlexpress");
                        if (INIFile.ContainsKey("server")) info.Server = INIFile["server"];
                        info.Database = GetRegisterValue(@"Database", "Database", "memdb_feestorage");
                        info.User = GetRegisterValue(@"Database", "User", "sa");
                        info.Password = GetRegisterValue(@"Database", "Password", "CHANGE_ME");
                        if (INIFile.ContainsKey("database")) info.Database = INIFile["database"];
                        if (INIFile.ContainsKey("user")) info.User = INIFile["user"];
                        if (INIFile.ContainsKey("pass")) info.Password = INIFile["pass"];
                        // Runs after the plain pass entry, so enpass wins when both are present.
                        // The value is Base64 AES text, as EncryptString produces, decrypted with
                        // getPKey.
                        if (INIFile.ContainsKey("enpass")) info.Password = DecryptString(INIFile["enpass"], getPKey());
                    }
                    else if (string.Compare(INIFile["db"], "request", true) == 0)
                    {
                        // Request mode reads the server only from the INI server entry; without
                        // that entry, Server keeps whatever a new DatabaseInfo holds, and
                        // InitConnection rejects it if it is empty. Database and credentials come
                        // from the registry only, with no INI overrides.
                        info.Type = GetRegisterValue(@"Database", "Type", DatabaseType.MSSQL.ToString());
                        if (INIFile.ContainsKey("server")) info.Server = INIFile["server"];
                        info.Database = GetRegisterValue(@"Database", "Database", "memdb_feestorage");
                        info.User = GetRegisterValue(@"Database", "User", "sa");
                        info.Password = GetRegisterValue(@"Database", "Password", "CHANGE_ME");
                    }
                    else
                    {
                        // Any other db value, like a missing one, selects the local VistaDB file.
                        info.Type = DatabaseType.VistaDB.ToString();
                        info.Server = GetAppPath("memdbfee.vdb3");
                        info.Database = "memdb_feestorage";
                        info.User = "";
                        info.Password = "";
                    }
                }
                else
                {
                    info.Type = DatabaseType.VistaDB.ToString();
                    info.Server = GetAppPath("memdbfee.vdb3");
                    info.Database = "memdb_feestorage";
                    info.User = "";
                    info.Password = "";
                }
                return info;
            }
        }

        /// <summary>
        /// Saves the five fields under the registry Database group, where the mssql and request
        /// branches of GetDatabaseInfo read them back. The password is stored exactly as given.
        /// </summary>
        public static void SaveDatabaseInfo(DatabaseInfo pDatabaseInfo)
        {
            SetRegisterValue(@"Database", "Type", pDatabaseInfo.Type);
            SetRegisterValue(@"Database", "Server", pDatabaseInfo.Server);
            SetRegisterValue(@"Database", "Database", pDatabaseInfo.Database);
            SetRegisterValue(@"Database", "User", pDatabaseInfo.User);
            SetRegisterValue(@"Database", "Password", pDatabaseInfo.Password);
        }

        /// <summary>
        /// Derives the attachment database from the main one by appending _blob to its name, so a
        /// main database named sales gives sales_blob. For VistaDB the server is a second file
        /// beside the executable; otherwise the same server is used, and type and credentials are
        /// copied unchanged.
        /// </summary>
        public static DatabaseInfo GetBlobDatabaseInfo()
        {
            DatabaseInfo origInfo = GetDatabaseInfo();
            DatabaseInfo info = new DatabaseInfo();
            if (origInfo.Type == DatabaseType.VistaDB.ToString())
            {
                info.Server = GetAppPath("memdbfee_blob.vdb3");
                info.Database = origInfo.Database + "_blob";
            }
            else
            {
                info.Server = origInfo.Server;
                info.Database = origInfo.Database + "_blob";
            }
            info.Type = origInfo.Type;
            info.User = origInfo.User;
            info.Password = origInfo.Password;
            return info;
        }

        /// <summary>
        /// Reports whether the blob database can be opened, returning false only when Open throws.
        /// The controller is not kept, so the load and save helpers each open their own.
        /// </summary>
        public static bool CheckBlobDB()
        {
            bool flag = true;
            var info = GetBlobDatabaseInfo();
            var dc = new DBController();
            dc.Init(info);
            try
            {
                dc.Open();
            }
            catch (Exception ex)
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Reads the first FileBlob row for pKey, returns its bytes and fills the out parameters
        /// from the same row. If the database cannot be opened or no row matches, it returns null
        /// with an empty group and remark and -1 as the id. A row whose blob_data is DBNull also
        /// returns null, because the as cast fails.
        /// </summary>
        public static byte[] LoadBlobData(string pKey, out string pGroup, out long pKeyAutoID, out string pRemark)
        {
            byte[] tempData = null;
            var info = GetBlobDatabaseInfo();
            var dc = new DBController();
            dc.Init(info);
            try
            {
                dc.Open();
            }
            catch (Exception ex)
            {
                pGroup = "";
                pRemark = "";
                pKeyAutoID = -1;
                return tempData;
            }
            var dt = dc.Fill(string.Format("select * from FileBlob where blob_key = '{0}'", ReplaceSqlQuote(pKey)));
            if (dt.Rows.Count > 0)
            {
                pGroup = dt.Rows[0]["blob_name"].ToString();
                pRemark = dt.Rows[0]["blob_remark"].ToString();
                pKeyAutoID = Convert.ToInt64(dt.Rows[0]["blob_auto_id"]);
                tempData = dt.Rows[0]["blob_data"] as byte[];
            }
            else
            {
                pGroup = "";
                pRemark = "";
                pKeyAutoID = -1;
            }
            return tempData;
        }

        /// <summary>
        /// Returns every FileBlob row for pKey, ordered by blob_index (the order SaveBlobDataTable
        /// writes), or null when the blob database cannot be opened.
        /// </summary>
        public static DataTable LoadBlobDataTable(string pKey)
        {
            DataTable dt = null;
            var info = GetBlobDatabaseInfo();
            var dc = new DBController();
            dc.Init(info);
            try
            {
                dc.Open();
            }
            catch (Exception ex)
            {
                return dt;
            }
            dt = dc.Fill(string.Format("select * from FileBlob where blob_key = '{0}' order by blob_index", ReplaceSqlQuote(pKey)));
         
            return dt;
        }

        /// <summary>
        /// Upserts a single blob keyed by blob_key: if a row exists, its _auto_id selects it for
        /// update; otherwise a new row is inserted. The result comes from Execute, or is false when
        /// the database cannot be opened. This path does not write blob_index or blob_size.
        /// </summary>
        public static bool SaveBlobData(string pKey, string pGroup, long pKeyAutoID, string pRemark, byte[] pData)
        {
            bool flag = false;
            var info = GetBlobDatabaseInfo();
            var dc = new DBController();
            dc.Init(info);
            try
            {
                dc.Open();
            }
            catch (Exception ex)
            {
                return flag;
            }
            string query = "";
            long keyautoid = -1;
            DataTable dt = dc.Fill(string.Format("select * from FileBlob where blob_key = '{0}'", ReplaceSqlQuote(pKey)));
            if (dt.Rows.Count > 0)
            {
                // Internal row id of the existing record, bound to @0 in the WHERE clause.
                keyautoid = Convert.ToInt64(dt.Rows[0]["_auto_id"]);
                query = @"UPDATE [FileBlob]
                        SET [blob_key] = @1
                            ,[blob_name] = @2
                            ,[blob_remark] = @3
                            ,[blob_auto_id] = @4
                            ,[blob_data] = @5
                            ,[blob_timestamp] = @6
                        WHERE _auto_id = @0";
            }
            else
            {
                query = @"INSERT INTO [FileBlob]
                               ([blob_key]
                               ,[blob_name]
                               ,[blob_remark]
                               ,[blob_auto_id]
                               ,[blob_data]
                               ,[blob_timestamp])
                         VALUES
                               (@1
                               ,@2
                               ,@3
                               ,@4
                               ,@5
                               ,@6)";
            }
            // The third argument is true on the insert path, where keyautoid has stayed at -1.
            CommandInfo cmd = new CommandInfo(query, EvlaViaCore.Database.CommandType.Text, keyautoid <= -1);
            // @0 is bound on both paths, although the INSERT text does not refer to it.
            cmd.AddParameter("@0", System.Data.DbType.Int64, keyautoid);
            cmd.AddParameter("@1", System.Data.DbType.String, pKey);
            cmd.AddParameter("@2", System.Data.DbType.String, pGroup);
            cmd.AddParameter("@3", System.Data.DbType.String, pRemark);
            cmd.AddParameter("@4", System.Data.DbType.Int64, pKeyAutoID);
            // A null payload is sent as DBNull, so the column is stored empty instead of failing
            // to bind.
            if (pData == null) cmd.AddParameter("@5", System.Data.DbType.Binary, DBNull.Value);
            else cmd.AddParameter("@5", System.Data.DbType.Binary, pData);
            // The timestamp is this machine's local clock at the time of saving.
            cmd.AddParameter("@6", System.Data.DbType.DateTime, DateTime.Now);
            flag = dc.Execute(cmd);
            return flag;
        }

        /// <summary>
        /// Writes each row of pDataTable to FileBlob under pKey: rows with a positive _auto_id
        /// update that record, and all others insert new ones. blob_index is renumbered from 1 in
        /// table order, so reordering the table before saving changes the order LoadBlobDataTable
        /// returns. The method returns nothing; the per-row results in flag are overwritten, and a
        /// database that cannot be opened simply ends the call.
        /// </summary>
        public static void SaveBlobDataTable(string pKey, DataTable pDataTable)
        {
            bool flag = false;
            var info = GetBlobDatabaseInfo();
            var dc = new DBController();
            dc.Init(info);
            try
            {
                dc.Open();
            }
            catch (Exception ex)
            {
                return;
            }
            int tempIndex = 1;
            foreach(DataRow dr in pDataTable.Rows)
            {
                string query = "";
                // -1 is the default handed to GetValue here; any id of 0 or less takes the INSERT
                // branch below.
                long keyautoid = Convert.ToInt64(dr.GetValue("_auto_id", -1));
                string group = dr.GetValue("blob_name", "").ToString();
                string remark = dr.GetValue("blob_remark", "").ToString();
                long pautokeyid = Convert.ToInt64(dr.GetValue("blob_auto_id", -1));
                decimal vSize = Convert.ToDecimal(dr.GetValue("blob_size", 0));

                byte[] data = null;
                // DBNull is checked before the cast, so an empty payload stays null and is bound
                // as DBNull below.
                if (!dr.IsNull("blob_data")) data = dr["blob_data"] as byte[];

                if (keyautoid > 0)
                {
                    query = @"UPDATE [FileBlob]
                        SET [blob_key] = @1
                            ,[blob_name] = @2
                            ,[blob_remark] = @3
                            ,[blob_auto_id] = @4
                            ,[blob_data] = @5
                            ,[blob_timestamp] = @6
                            ,[blob_index] = @7
                            ,[blob_size] = @8
                        WHERE _auto_id = @0";
                }
                else
                {
                    query = @"INSERT INTO [FileBlob]
                               ([blob_key]
                               ,[blob_name]
                               ,[blob_remark]
                               ,[blob_auto_id]
                               ,[blob_data]
                               ,[blob_timestamp]
                                ,[blob_index]
                                ,[blob_size])
                         VALUES
                               (@1
                               ,@2
                               ,@3
                               ,@4
                               ,@5
                               ,@6
                               ,@7
                               ,@8)";
                }
                CommandInfo cmd = new CommandInfo(query, EvlaViaCore.Database.CommandType.Text, keyautoid <= -1);
                cmd.AddParameter("@0", System.Data.DbType.Int64, keyautoid);
                cmd.AddParameter("@1", System.Data.DbType.String, pKey);
                cmd.AddParameter("@2", System.Data.DbType.String, group);
                cmd.AddParameter("@3", System.Data.DbType.String, remark);
                cmd.AddParameter("@4", System.Data.DbType.Int64, pautokeyid);
                if (data == null) cmd.AddParameter("@5", System.Data.DbType.Binary, DBNull.Value);
                else cmd.AddParameter("@5", System.Data.DbType.Binary, data);
                cmd.AddParameter("@6", System.Data.DbType.DateTime, DateTime.Now);
                // Position of the row within pDataTable, starting at 1 and advancing for every
                // row.
                cmd.AddParameter("@7", System.Data.DbType.Int32, tempIndex);
                cmd.AddParameter("@8", System.Data.DbType.Decimal, vSize);
                flag = dc.Execute(cmd);
                tempIndex++;
            }
        }

        /// <summary>
        /// Deletes FileBlob rows by internal _auto_id. The ids are longs joined with commas (3 and
        /// 7 give in (3,7)), so they need no quoting. An empty list sends no query, and a database
        /// that cannot be opened ends the call silently.
        /// </summary>
        public static void DeleteBlobList(string pKey, List<long> pIndexList)
        {
            var info = GetBlobDatabaseInfo();
            var dc = new DBController();
            dc.Init(info);
            try
            {
                dc.Open();
            }
            catch (Exception ex) {
                return;
            }
            if (pIndexList.Count > 0)
            {
                string values = string.Join(",", pIndexList);
                var sql = string.Format("delete from FileBlob where _auto_id in ({0})"
                            , values);
                        dc.ExecuteQuery(sql);
            }

        }

        #endregion

        #region Register Function
            
        /// <summary>
        /// CreateSubKey opens the key under HKEY_CURRENT_USER, or creates it along with any missing
        /// parents, and pValue is then stored as a string. Returns true once a key handle has been
        /// obtained.
        /// </summary>
        public static bool SetRegisterValue(string pGroup, string pKey, string pValue)
        {
            bool flag = false;
            Microsoft.Win32.RegistryKey rkRegistryKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(RegisterKey + pGroup);
            if (rkRegistryKey != null)
            {
                rkRegistryKey.SetValue(pKey, pValue);
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// A missing group key and a missing value both give pDefault, since RegistryKey.GetValue
        /// returns its default argument when the name is absent. Stored values are returned through
        /// ToString.
        /// </summary>
        public static string GetRegisterValue(string pGroup, string pKey, string pDefault)
        {
            Microsoft.Win32.RegistryKey rkRegistryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(RegisterKey + pGroup);
            if (rkRegistryKey != null)
            {
                return rkRegistryKey.GetValue(pKey, pDefault).ToString();
            }
            else
            {
                return pDefault;
            }
        }

        /// <summary>
        /// Returns the full registry name of the group key, beginning with HKEY_CURRENT_USER, or an
        /// empty string when the key does not exist yet.
        /// </summary>
        public static string GetRegisterPath(string pGroup, string pKey)
        {
            Microsoft.Win32.RegistryKey rkRegistryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(RegisterKey + pGroup);
            if (rkRegistryKey != null)
            {
                return rkRegistryKey.Name;
            }
            else
            {
                return "";
            }
        }

        #endregion

        #region Default Setting

        /// <summary>
        /// Reads SET_Value for pKey from Settings. A missing row, NULL or an empty string all give
        /// pDefault, so an empty value saved through SetSetting reads back as the default.
        /// </summary>
        public static string GetSetting(string pKey, string pDefault)
        {
            string value = DBController.ExecuteScalar<string>(string.Format("select top 1 SET_Value from [Settings] where SET_Key = '{0}'", pKey.Replace("'", "''")));
            if (string.IsNullOrEmpty(value)) value = pDefault;
            return value;
        }

        /// <summary>
        /// Typed variant that passes the raw text through Convert.ChangeType: a stored 250 with an
        /// int default gives 250, while a stored abc throws inside and returns pDefault.
        /// LoadColumnWidth, GetInvoiceCompanyInfo and GetFlatCode rely on this fallback.
        /// </summary>
        public static T GetSetting<T>(string pKey, T pDefault)
        {
            string value = DBController.ExecuteScalar<string>(string.Format("select top 1 SET_Value from [Settings] where SET_Key = '{0}'", pKey.Replace("'", "''")));
            if (string.IsNullOrEmpty(value)) return pDefault;
            try
            {
                return (T)Convert.ChangeType(value, typeof(T));
            }
            catch (Exception ex)
            {
                return pDefault;
            }
        }

        /// <summary>
        /// Upsert by key: it counts the matching rows, inserts when there are none, and otherwise
        /// updates every row with that key. ReplaceSqlQuote doubles single quotes in both key and
        /// value, so a value like O'Neil is stored intact. The result is whatever ExecuteQuery
        /// returns.
        /// </summary>
        public static bool SetSetting(string pKey, string pValue)
        {
            bool flag = false;
            int intCount = DBController.ExecuteScalar<int>(string.Format("select count(*) from [Settings] where SET_Key = '{0}'", pKey.Replace("'", "''")));
            if (!(intCount > 0))
            {
                flag = DBController.ExecuteQuery(string.Format("insert into [Settings] (SET_Key, SET_Value) values ('{0}','{1}')", ReplaceSqlQuote(pKey, pValue)));
            }
            else
            {
                flag = DBController.ExecuteQuery(string.Format("update [Settings] set SET_Value='{1}' where SET_Key='{0}'", ReplaceSqlQuote(pKey, pValue)));
            }
            return flag;
        }

        /// <summary>
        /// Only updates SET_Date on an existing row, so the key must already exist, for example via
        /// SetSetting. A null date clears the column; other dates are written as yyyy/MM/dd
        /// HH:mm:ss text.
        /// </summary>
        public static bool SetSettingDate(string pKey, DateTime? pDate)
        {
            if (pDate != null)
                return DBController.ExecuteQuery(string.Format("update [Settings] set SET_Date='{1}' where SET_Key='{0}'", ReplaceSqlQuote(pKey, pDate.Value.ToString("yyyy/MM/dd HH:mm:ss"))));
            else
                return DBController.ExecuteQuery(string.Format("update [Settings] set SET_Date=NULL where SET_Key='{0}'", ReplaceSqlQuote(pKey)));
        }

        /// <summary>
        /// Company prefix used as argument 2 of the auto-number format; the Format call returns the
        /// same text unchanged.
        /// </summary>
        public static string GetCompanyPrefix()
        {
            string companyCode = GetSetting("company_prefix", "");
            if (!string.IsNullOrEmpty(companyCode))
            {
                companyCode = string.Format("{0}", companyCode);
            }
            return companyCode;
        }

        /// <summary>
        /// Composite format whose arguments are the counter (0), a document-type prefix (1) and the
        /// company prefix (2). With the default format, counter 10000001, type CU and company
        /// prefix X give CUX10000001; with an empty company prefix the result is CU10000001.
        /// </summary>
        public static string GetAutoNoFormat()
        {
            return GetSetting("autono_format", "{1}{2}{0:00000000}");
        }

        public static void SetContractCode(int pNumber)
        {
            SetSetting("NextContract", pNumber.ToString("f0"));
        }

        /// <summary>
        /// Contract number. Unless pNoFormat is set, a template enabled for the contract group in
        /// the auto_number setting takes priority and is dated by pTranDate or pToday, as that
        /// template specifies. If no template is enabled, it falls back to the NextContract counter
        /// formatted with type CO.
        /// </summary>
        public static string GetContractCode(bool pPeek = false, bool pNoFormat = false, DateTime? pToday = null, DateTime? pTranDate = null)
        {
            int tempCode = 0;
            if (!pNoFormat)
            {
                var result = GetFormatNextNumberByGroup("contract", pToday ?? DateTime.Now, pTranDate ?? DateTime.Now, pPeek, pNoFormat);
                if (!string.IsNullOrEmpty(result))
                {
                    return result;
                }
            }
            // The counter fallbacks start at 10000001 and wrap back to 1 once the stored next
            // value would go past 99999999. With pPeek the value is read without advancing.
            tempCode = GetNextNo("NextContract", pPeek, 10000001, 99999999);
            if (pNoFormat) return tempCode.ToString();
            else return string.Format(GetAutoNoFormat(), tempCode, "CO", GetCompanyPrefix());
        }

        public static void SetCustomerCode(int pNumber)
        {
            SetSetting("NextCustomer", pNumber.ToString("f0"));
        }

        /// <summary>
        /// Same scheme as GetContractCode, but for the customer group: it is dated by the current
        /// clock and falls back to NextCustomer with type CU.
        /// </summary>
        public static string GetCustomerCode(bool pPeek = false, bool pNoFormat = false)
        {
            int tempCode = 0;
            if (!pNoFormat)
            {
                var result = GetFormatNextNumberByGroup("customer", DateTime.Now, DateTime.Now, pPeek, pNoFormat);
                if (!string.IsNullOrEmpty(result))
                {
                    return result;
                }
            }
            tempCode = GetNextNo("NextCustomer", pPeek, 10000001, 99999999);
            if (pNoFormat) return tempCode.ToString();
            else return string.Format(GetAutoNoFormat(), tempCode, "CU", GetCompanyPrefix());
        }

        /// <summary>
        /// The setting key is NextInvoie followed by the group id, spelled exactly as
        /// GetInvoiceCode reads it; changing only one side would split the counter. Text that is
        /// not an integer is ignored.
        /// </summary>
        public static void SetInvoiceCode(long pGroupAutoID, string pNumber)
        {
            int tempNo = 0;
            if (int.TryParse(pNumber, out tempNo)) SetSetting("NextInvoie" + pGroupAutoID.ToString(), tempNo.ToString("f0"));
        }

        public static void SetInvoiceCode(long pGroupAutoID, int pNumber)
        {
            SetSetting("NextInvoie" + pGroupAutoID.ToString(), pNumber.ToString("f0"));
        }

        /// <summary>
        /// Invoice number for an account group. The template path is shared by all groups, because
        /// it only looks up the invoice group, while the fallback keeps one counter per group and
        /// takes its type from GetGroupPrefix. For example, group 2 with counter 10000005 and no
        /// company prefix gives RE10000005.
        /// </summary>
        public static string GetInvoiceCode(long pGroupAutoID, bool pPeek = false, bool pNoFormat = false, DateTime? pToday = null, DateTime? pTranDate = null)
        {
            int tempCode = 0;
            if (!pNoFormat)
            {
                var result = GetFormatNextNumberByGroup("invoice", pToday ?? DateTime.Now, pTranDate ?? DateTime.Now, pPeek, pNoFormat);
                if (!string.IsNullOrEmpty(result))
                {
                    return result;
                }
            }
            tempCode = GetNextNo("NextInvoie" + pGroupAutoID.ToString(), pPeek, 10000001, 99999999);
            if (pNoFormat) return tempCode.ToString();
            else return string.Format(GetAutoNoFormat(), tempCode, GetGroupPrefix(pGroupAutoID), GetCompanyPrefix());
        }

        /// <summary>
        /// Payment numbers have no template path and use their own NextPayment counter with type
        /// PA.
        /// </summary>
        public static string GetPaymentCode(bool pPeek = false, bool pNoFormat = false)
        {
            int tempCode = 0;
            tempCode = GetNextNo("NextPayment", pPeek, 10000001, 99999999);
            if (pNoFormat) return tempCode.ToString();
            else return string.Format(GetAutoNoFormat(), tempCode, "PA", GetCompanyPrefix());
        }

        /// <summary>
        /// GL numbers likewise skip templates and use the NextGL counter with type GL.
        /// </summary>
        public static string GetGLCode(bool pPeek = false, bool pNoFormat = false)
        {
            int tempCode = 0;
            tempCode = GetNextNo("NextGL", pPeek, 10000001, 99999999);
            if (pNoFormat) return tempCode.ToString();
            else return string.Format(GetAutoNoFormat(), tempCode, "GL", GetCompanyPrefix());
        }

        /// <summary>
        /// True when pTable already has a row whose pField equals pNewCode. Pass the edited
        /// record's _auto_id as pIgnoreAutoID so the record does not count as its own duplicate.
        /// Only the code is quote-escaped; table and field names are placed in the query as given.
        /// </summary>
        public static bool CheckDuplicateCode(string pTable, string pField, string pNewCode, long pIgnoreAutoID = -1)
        {
            bool flag = false;
            // ReplaceSqlQuote returns an array, so element 0 is the escaped code.
            string q = string.Format("select * from [{0}] where {1} = '{2}'", pTable, pField, ReplaceSqlQuote(pNewCode)[0]);
            if (pIgnoreAutoID > -1)
            {
                q += string.Format(" and _auto_id <> {0} ", pIgnoreAutoID);
            }
            DataTable dt = DBController.Fill(q);
            if (dt.Rows.Count > 0)
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Returns the current stored value and, unless peeking, stores that value plus 1, wrapping
        /// to 1 once it passes pMaxNumber. For example, a stored 99999999 with that same maximum
        /// returns 99999999 and stores 1. With no stored value, pDefault is returned and pDefault
        /// plus 1 is stored. A value that does not convert to int lands in the catch, so pDefault
        /// is returned and nothing is written.
        /// </summary>
        public static int GetNextNo(string pKey, bool pPeek = false, int pDefault = 1, int pMaxNumber = 99999999)
        {
            int tempNo = pDefault;
            try
            {
                tempNo = Convert.ToInt32(GetSetting(pKey, pDefault.ToString()));
                if (!pPeek)
                {
                    int no = tempNo + 1;
                    if (no > pMaxNumber) no = 1;
                    SetSetting(pKey, no.ToString());
                }
            }
            catch (Exception ex)
            {
            }
            return tempNo;
        }

        #endregion

        #region Private function set in common

        /// <summary>
        /// Doubles the single quotes in every string element in place and returns the same array,
        /// leaving other types untouched, so ("O'Neil", 5) becomes ("O''Neil", 5). An object array
        /// passed in directly is modified itself, since params passes it through as is.
        /// </summary>
        public static object[] ReplaceSqlQuote(params object[] pObjectList)
        {
            for (int i = 0; i < pObjectList.Length; i++)
            {
                if (pObjectList[i] is string)
                    pObjectList[i] = pObjectList[i].ToString().Replace("'", "''");
            }
            return pObjectList;
        }

        /// <summary>
        /// Single-string form for callers that need a string rather than an array; pValule must not
        /// be null.
        /// </summary>
        public static string ReplaceSqlQuoteSingle(string pValule)
        {
            return pValule.Replace("'", "''");
        }

        public static void ReplaceParameter(string pSql, params object[] pObjectList)
        {
        }

        #endregion

        #region Common Function

        /// <summary>
        /// Finds the first command-line argument that starts with pPrefix (case-sensitive) and
        /// returns the rest of it, so prefix /db= with argument /db=main gives main. If an argument
        /// equals the prefix exactly, or nothing matches, the result is an empty string. The
        /// executable path, which GetCommandLineArgs lists first, is searched as well.
        /// </summary>
        public static string GetSystemParameter(string pPrefix)
        {
            var queryValue = Environment.GetCommandLineArgs().Where(_Args => _Args.StartsWith(pPrefix));
            if (queryValue.Count() > 0)
            {
                if (queryValue.First().Length > pPrefix.Length)
                {
                    return queryValue.First().Substring(pPrefix.Length);
                }
            }
            return "";
        }

        /// <summary>
        /// True when some argument equals pKey as a whole, ignoring case; unlike
        /// GetSystemParameter, partial matches do not count.
        /// </summary>
        public static bool CheckSystemParameter(string pKey)
        {
            var queryValue = Environment.GetCommandLineArgs().Where(_Args => string.Compare(pKey, _Args, true) == 0);
            return queryValue.Count() > 0;
        }

        /// <summary>
        /// Copies the image into a new Bitmap, turns the copy into an icon through its GDI handle
        /// and disposes the bitmap. Any failure gives null.
        /// </summary>
        public static Icon ConvertImageToIcon(Image pImage)
        {
            try
            {
                Bitmap tempBitmap = new Bitmap(pImage.Clone() as Image);
                Icon tempIcon = Icon.FromHandle(tempBitmap.GetHicon());
                tempBitmap.Dispose();
                return tempIcon;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public static System.Windows.Forms.DialogResult ShowMessage(string pMessage, EvlaViaCore.General.Message.MessageType pType)
        {
            return EvlaViaCore.General.Message.ShowMessage(pMessage, pType, "");
        }

        /// <summary>
        /// Resolves pFile against the directory of the entry executable rather than the working
        /// directory, so the local database, blob file and default.jpg are found wherever the
        /// program is started from. An empty pFile returns the directory itself.
        /// </summary>
        public static string GetAppPath(string pFile = "")
        {
            FileInfo fi = new FileInfo(Assembly.GetEntryAssembly().Location);
            if (string.IsNullOrEmpty(pFile)) return fi.Directory.FullName;
            else return Path.Combine(fi.Directory.FullName, pFile);
        }

        public static Font GetFont(float pSize, FontStyle pStyle = FontStyle.Regular)
        {
            return new Font(ControlFont.FontFamily, pSize, pStyle);
        }

        /// <summary>
        /// Expands date tokens in pText: {d}, {m} and {y} become the two-digit day, two-digit month
        /// and four-digit year, {mm} becomes the full month name in en-US and {MM} the full month
        /// name in zh-HK. Tokens are matched together with their braces, so replacing {m} does not
        /// affect {mm}.
        /// </summary>
        public static string FormatDisplay(string pText, DateTime pDateTime)
        {
            string displayText = pText;
            
            displayText = displayText.Replace("{d}", pDateTime.ToString("dd"));
            displayText = displayText.Replace("{m}", pDateTime.ToString("MM"));
            displayText = displayText.Replace("{y}", pDateTime.ToString("yyyy"));
            displayText = displayText.Replace("{mm}", pDateTime.ToString("MMMM", GetCulture()));
            displayText = displayText.Replace("{MM}", pDateTime.ToString("MMMM", GetCultureHK()));
            return displayText;
        }

        public static bool ShowServerSettingForm()
        {
            bool tempSettingChanged = true;
            return tempSettingChanged;
        }

        /// <summary>
        /// Each entry of pCheckStatementList is a format string whose {0} receives pAutoID and
        /// which must return a count, such as select count(*) from Invoice where inv_flat_auto_id =
        /// {0}. The first count above zero shows an error message and stops; otherwise the user
        /// must confirm before the row is deleted. Returns true only after a confirmed, successful
        /// delete.
        /// </summary>
        public static bool DeleteRecord(string pTable, long pAutoID, params string[] pCheckStatementList)
        {
            bool flag = false;
            bool canDeleted = true;
            foreach (string checkQuery in pCheckStatementList)
            {
                var count = DBController.ExecuteScalar<int>(string.Format(checkQuery, pAutoID));
                if (count > 0)
                {
                    Common.ShowMessage("資料正在使用中，不能刪除！", EvlaViaCore.General.Message.MessageType.Error);
                    canDeleted = false;
                    break;
                }
            }
            if (canDeleted)
            {
                if (Common.ShowMessage("是否確定刪除記錄？", EvlaViaCore.General.Message.MessageType.Question) == System.Windows.Forms.DialogResult.OK)
                {
                    // The table name is inserted as given, and the id is numeric, so no quoting is
                    // applied.
                    flag = DBController.ExecuteQuery(string.Format("delete from [{0}] where _auto_id = {1}", pTable, pAutoID));
                }
            }
            return flag;
        }

        public static string GetVersion()
        {
            var asm = Assembly.GetEntryAssembly().GetName().Version;
            return string.Format("{0}.{1}.{2}", asm.Major, asm.Minor , asm.Build);
        }

        /// <summary>
        /// Asks SQL Server for its edition and returns it in brackets with a leading space, ready
        /// to append to a caption. On other engines the query fails, the exception is swallowed and
        /// an empty string is returned.
        /// </summary>
        public static string GetServerType()
        {
            try
            {
                var dt = DBController.Fill("select (ServerProperty('Edition')) as dataType");
                if (dt.Rows.Count > 0) return " (" + dt.Rows[0]["dataType"].ToString() + ")";
            }
            catch (Exception ex)
            {
            }
            return "";
        }

        /// <summary>
        /// Uses the assembly that contains this code, which can differ from the entry executable
        /// that GetVersion reads.
        /// </summary>
        public static System.Diagnostics.FileVersionInfo GetCurrentFileInfo()
        {
            Assembly asm;
            asm = Assembly.GetExecutingAssembly();
            System.Diagnostics.FileVersionInfo d = System.Diagnostics.FileVersionInfo.GetVersionInfo(asm.Location);
            return d;
        }

        /// <summary>
        /// SQL fragment for line totals, where INS_HST is a percentage. With qty 2, price 50 and
        /// HST 13, the value-only form gives the tax of 13 and the other form the total of 113.
        /// </summary>
        public static string GetHSTTotalSql(bool pValuOnly)
        {
            if (pValuOnly) return "(INS_Qty * INS_Price) * (INS_HST/100)";
            else return "(INS_Qty * INS_Price) * (1 + INS_HST/100)";
        }

        /// <summary>
        /// HST percentage from settings; TryParse leaves 0 when the text does not parse.
        /// </summary>
        public static decimal GetHST()
        {
            decimal tempHST = 0;
            decimal.TryParse(GetSetting ("HST", "0"), out tempHST);
            return tempHST;
        }

        /// <summary>
        /// Parsed with the current culture from the yyyy/MM/dd text that SetSystemStartDate writes.
        /// </summary>
        public static DateTime GetSystemStartDate()
        {
            DateTime tempDate = new DateTime(2000,01,01);
            DateTime.TryParse(GetSetting("SystemStartDate", "2000/01/01"), out tempDate);
            return tempDate;
        }

        public static void SetSystemStartDate(DateTime pDate)
        {
            SetSetting("SystemStartDate", pDate.ToString("yyyy/MM/dd"));
        }

        /// <summary>
        /// Writes pContent beside the executable only when the file does not exist yet, so an
        /// existing file is never overwritten. I/O errors are swallowed.
        /// </summary>
        public static void SaveFile(string pFile, string pContent)
        {
            try
            {
                string filePath = GetAppPath(pFile);
                if (!File.Exists(filePath)) File.WriteAllText(filePath, pContent);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// A null SelectedValue gives pDefault. Any other value is converted to long, so a value
        /// that is not numeric throws.
        /// </summary>
        public static long GetComboID(ListingCommand pCombo, long pDefault = -1)
        {
            if (pCombo.SelectedValue == null) return pDefault;
            else return Convert.ToInt64(pCombo.SelectedValue);
        }

        /// <summary>
        /// Same rule for a plain WinForms ComboBox.
        /// </summary>
        public static long GetComboID(ComboBox pCombo, long pDefault = -1)
        {
            if (pCombo.SelectedValue == null) return pDefault;
            else return Convert.ToInt64(pCombo.SelectedValue);
        }

        /// <summary>
        /// Invoice number prefix for each account group id: 1 gives DE, 2 gives RE, 3 gives MA, and
        /// any other id gives AF.
        /// </summary>
        public static string GetGroupPrefix(long pGroupAutoID)
        {
            if (pGroupAutoID == 1) return "DE";
            if (pGroupAutoID == 2) return "RE";
            if (pGroupAutoID == 3) return "MA";
            return "AF";
        }

        /// <summary>
        /// Group name from AccountGroup; for the car event type, group 1 gets a different fixed
        /// caption instead. The override changes only the fetched row in memory, not the database.
        /// A missing group returns a fixed fallback caption.
        /// </summary>
        public static string GetGroupCaption(long pGroupAutoID, EventType pType = EventType.Flat)
        {
            var dt = DBController.Fill(string.Format("select * from AccountGroup where _auto_id = {0}", pGroupAutoID));
            if (dt.Rows.Count > 0)
            {
                if (pType == EventType.Car && pGroupAutoID == 1)
                {
                    dt.Rows[0]["grp_name"] = "保證金";
                }
                return dt.Rows[0]["grp_name"].ToString();
            }
            else
            {
                return "一般";
            }
        }

        /// <summary>
        /// English captions come in two forms: with pIsPer they are lower-case singular words
        /// suited to per-unit phrasing, and otherwise capitalised words such as Monthly. The
        /// non-English form is a single Chinese character, and unlisted types give an empty string.
        /// </summary>
        public static string GetPaidTypeUnit(PaidType pType, bool pIsEnglish, bool pIsPer = false)
        {
            switch (pType)
            {
                case PaidType.Daily:
                    return pIsEnglish ? (pIsPer ? "day" : "Daily") : "日";
                case PaidType.Monthly:
                    return pIsEnglish ? (pIsPer ? "month" : "Monthly") : "月";
                case PaidType.Yearly:
                    return pIsEnglish ? (pIsPer ? "year" : "Yearly") : "年";
            }
            return "";
        }

        /// <summary>
        /// Chinese captions for the three paid types; any other value gives an empty string.
        /// </summary>
        public static string GetPaidTypeCaption(PaidType pType)
        {
            switch (pType)
            {
                case PaidType.Daily:
                    return "日租";
                case PaidType.Monthly:
                    return "月租";
                case PaidType.Yearly:
                    return "年租";
            }
            return "";
        }

        /// <summary>
        /// Captions for the two expiry scopes; any other value gives an empty string.
        /// </summary>
        public static string GetExpiryScopeCaption(ExpiryScope pScope)
        {
            switch (pScope)
            {
                case ExpiryScope.Contract:
                    return "合約";
                case ExpiryScope.Expense:
                    return "費用";

            }
            return "";
        }

        /// <summary>
        /// Returns one caption for the default StatusType value and a second caption for every
        /// other value.
        /// </summary>
        public static string GetStatusCaption(StatusType pType)
        {
            if (pType == default(StatusType))
            {
                return "平面圖狀態";
            }
            return "狀態";
        }

        /// <summary>
        /// Captions for the two event types; any other value gives an empty string.
        /// </summary>
        public static string GetEventCaption(EventType pType)
        {
            switch (pType)
            {
                case EventType.Flat:
                    return "迷你倉";
                case EventType.Car:
                    return "車輛";
            }
            return "";
        }

        /// <summary>
        /// Captions for event generation schedules; unlisted values share the caption used for
        /// None.
        /// </summary>
        public static string GetGenerateString(EventGenerateType pType)
        {
            switch (pType)
            {
                case EventGenerateType.None:
                    return "沒有";
                case EventGenerateType.Daily:
                    return "每日";
                case EventGenerateType.Monthly:
                    return "每月";
                case EventGenerateType.Yearly:
                    return "每年";
                case EventGenerateType.Weekly:
                    return "每星期";
                default:
                    return "沒有";
            }
        }

        /// <summary>
        /// Only Land, Rate and Fee map to column names, all prefixed mor_. Every other type,
        /// including Mortgage and Insurance, falls through to an empty string, so callers must
        /// treat an empty result as meaning no column.
        /// </summary>
        public static string GetCOAPaymentTypeField(COAPaymentType pType)
        {
            switch (pType)
            {
                case COAPaymentType.Mortgage:
                    break;
                case COAPaymentType.MortgageInterest:
                    break;
                case COAPaymentType.Land:
                    return "mor_land";
                case COAPaymentType.Rate:
                    return "mor_rate";
                case COAPaymentType.Fee:
                    return "mor_fee";
                case COAPaymentType.Insurance:
                    break;
                case COAPaymentType.Water:
                    break;
                case COAPaymentType.Electric:
                    break;
                default:
                    break;
            }
            return "";
        }

        /// <summary>
        /// Caption counterpart of GetCOAPaymentTypeField, with the same three mapped types and
        /// empty text for all the others.
        /// </summary>
        public static string GetCOAPaymentTypeCaption(COAPaymentType pType)
        {
            switch (pType)
            {
                case COAPaymentType.Mortgage:
                    break;
                case COAPaymentType.MortgageInterest:
                    break;
                case COAPaymentType.Land:
                    return "地租";
                case COAPaymentType.Rate:
                    return "差餉";
                case COAPaymentType.Fee:
                    return "管理費";
                case COAPaymentType.Insurance:
                    break;
                case COAPaymentType.Water:
                    break;
                case COAPaymentType.Electric:
                    break;
                default:
                    break;
            }
            return "";
        }

        /// <summary>
        /// Captions for the three product percentage bases; any other value gives an empty string.
        /// </summary>
        public static string GetProductPercentType(ProductPercentType pType)
        {
            switch (pType)
            {
                case ProductPercentType.TotalAmount:
                    return "總金額";
                case ProductPercentType.AllMonthAmount:
                    return "所有租金金額";
                case ProductPercentType.OneMonthAmount:
                    return "單一租金金額";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Captions for the three print modes that GetFlatCode applies; any other value gives an
        /// empty string.
        /// </summary>
        public static string GetCellSeparatorPrintCaption(CellSeparatorPrintType pType)
        {
            switch (pType)
            {
                case CellSeparatorPrintType.All:
                    return "全部";
                case CellSeparatorPrintType.Left:
                    return "左部份";
                case CellSeparatorPrintType.Right:
                    return "右部份";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Lookup table for ChartOfAccountKind with one row per enum name, where _auto_id holds the
        /// numeric value as a long and kind_name holds the name. Two names sharing a value would
        /// produce two rows with the same id.
        /// </summary>
        public static DataTable GetChartOfAccountKindTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("_auto_id", typeof(long));
            dt.Columns.Add("kind_name", typeof(string));
            foreach(string type in Enum.GetNames(typeof(ChartOfAccountKind)))
            {
                ChartOfAccountKind enumType = (ChartOfAccountKind)Enum.Parse(typeof(ChartOfAccountKind), type);
                dt.Rows.Add((long)enumType, enumType.ToString());
            }
            return dt;
        }

        /// <summary>
        /// Returns the first IPv4 address that DNS lists for this machine, or an empty string when
        /// it lists only IPv6 addresses or none. DNS exceptions are not caught.
        /// </summary>
        public static string GetLocalIPAddress()
        {
            var host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (var ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    return ip.ToString();
                }
            }
            return "";
        }

        /// <summary>
        /// Creates a new StringFormat on each call, centred both horizontally and vertically; the
        /// caller owns the returned object.
        /// </summary>
        public static StringFormat GetStringFormat()
        {
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            return format;
        }

        /// <summary>
        /// Creates a new en-US culture on each call, used for English month names in FormatDisplay.
        /// </summary>
        public static System.Globalization.CultureInfo GetCulture()
        {
            System.Globalization.CultureInfo format = new System.Globalization.CultureInfo("en-US");
            return format;
        }

        /// <summary>
        /// Creates a new zh-HK culture on each call, used for the {MM} month name in FormatDisplay.
        /// </summary>
        public static System.Globalization.CultureInfo GetCultureHK()
        {
            System.Globalization.CultureInfo format = new System.Globalization.CultureInfo("zh-HK");
            return format;
        }

        public static StringFormat GetStringFormat(StringFormatFlags pOption)
        {
            StringFormat format = new StringFormat(pOption);
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;
            return format;
        }

        /// <summary>
        /// Returns the group added most recently, or null when the catalogue is empty.
        /// </summary>
        public static UserKeyInfo GetLastUserKeyInfo()
        {
            if (UserKeyCollection.Count > 0)
            {
                return UserKeyCollection[UserKeyCollection.Count - 1];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Appends a blank group node to UserKeyCollection and returns that node.
        /// </summary>
        public static UserKeyInfo NewUserKeyInfo(string pKey, string pCaption)
        {
            UserKeyCollection.Add(new UserKeyInfo());
            return UserKeyCollection[UserKeyCollection.Count - 1];
        }

        /// <summary>
        /// Registers a permission key under the current, that is the last, group, creating a blank
        /// group first if there is none. A key already in UserKeyList is ignored, so the first
        /// caption registered for a key is the one kept.
        /// </summary>
        public static void AddUserKeyInfo(string pKey, string pCaption)
        {
            if (UserKeyList.Contains(pKey)) return;
            var _info = GetLastUserKeyInfo();
            if (_info == null)
            {
                _info = NewUserKeyInfo("", "");
            }
            _info.List.Add(new UserKeyInfo() { Key = pKey, Caption = pCaption });
            UserKeyList.Add(pKey);
        }

        /// <summary>
        /// Admins pass every check; other users need pKey to be in LoginUserSecurity, which
        /// RefreshUserSecurity fills. The key is recorded in CheckedKeyList before the decision,
        /// for admins and other users alike.
        /// </summary>
        public static bool CheckUserKey(string pKey)
        {
            bool flag = true;
            CheckedKeyList[pKey] = pKey;
            if (!Common.IsAdmin()) 
            {
                return LoginUserSecurity.Contains(pKey);
            }
            return flag;
        }

        

        /// <summary>
        /// The list is cleared first, so with no user or an ID of 0 or less (the designer account
        /// has -1) it stays empty. Otherwise it loads every uss_key row belonging to the user.
        /// </summary>
        public static void RefreshUserSecurity()
        {
            LoginUserSecurity.Clear();
            if (LoginUser != null && LoginUser.ID > 0)
            {
                var dt = DBController.Fill(string.Format(@"select * from UserSecurity 
                                                                                where uss_usr_auto_id = {0}", LoginUser.ID));
                foreach (DataRow dr in dt.Rows)
                {
                    LoginUserSecurity.Add(dr["uss_key"].ToString());
                }
            }
        }

        /// <summary>
        /// Assigns the font and turns on UseFont, which DevExpress requires before an appearance's
        /// own font takes effect.
        /// </summary>
        public static void SetApperance(this DevExpress.Utils.AppearanceObject pControl, Font pFont)
        {
            Font tempFont = new Font(pFont.FontFamily, pFont.Size, FontStyle.Bold);
            pControl.Font = pFont;
            pControl.Options.UseFont = true;
        }

        /// <summary>
        /// Applies the font to the editor's normal, disabled, drop-down, focused and read-only
        /// appearances, so the text size stays the same as the editor changes state.
        /// </summary>
        public static void SetApperance(this DevExpress.XtraEditors.ComboBoxEdit pControl, Font pFont)
        {
            Font tempFont = new Font(pFont.FontFamily, pFont.Size, FontStyle.Bold);
            pControl.Properties.Appearance.SetApperance(pFont);
            pControl.Properties.AppearanceDisabled.SetApperance(pFont);
            pControl.Properties.AppearanceDropDown.SetApperance(pFont);
            pControl.Properties.AppearanceFocused.SetApperance(pFont);
            pControl.Properties.AppearanceReadOnly.SetApperance(pFont);
        }

        /// <summary>
        /// Sets the control-level and page-header fonts, then applies the same font to the own
        /// appearance of every page that exists at the time; pages added later are not covered.
        /// </summary>
        public static void SetApperance(this XtraTabControl pControl, Font pFont)
        {
            Font tempFont = new Font(pFont.FontFamily, pFont.Size, FontStyle.Bold);
            pControl.Appearance.Font = pFont;
            pControl.Appearance.Options.UseFont = true;
            pControl.AppearancePage.Header.Font = pFont;
            pControl.AppearancePage.Header.Options.UseFont = true;
            pControl.AppearancePage.HeaderActive.Font = pFont;
            pControl.AppearancePage.HeaderActive.Options.UseFont = true;
            pControl.AppearancePage.HeaderDisabled.Font = pFont;
            pControl.AppearancePage.HeaderDisabled.Options.UseFont = true;
            pControl.AppearancePage.HeaderHotTracked.Font = pFont;
            pControl.AppearancePage.HeaderHotTracked.Options.UseFont = true;
            pControl.AppearancePage.PageClient.Font = pFont;
            pControl.AppearancePage.PageClient.Options.UseFont = true;
            foreach(XtraTabPage page in pControl.TabPages)
            {
                page.SetApperance(pFont);
            }
        }

        public static void SetApperance(this XtraTabPage pControl, Font pFont)
        {
            Font tempFont = new Font(pFont.FontFamily, pFont.Size, FontStyle.Bold);
            pControl.Appearance.Header.Font = pFont;
            pControl.Appearance.Header.Options.UseFont = true;
            pControl.Appearance.HeaderActive.Font = pFont;
            pControl.Appearance.HeaderActive.Options.UseFont = true;
            pControl.Appearance.HeaderDisabled.Font = pFont;
            pControl.Appearance.HeaderDisabled.Options.UseFont = true;
            pControl.Appearance.HeaderHotTracked.Font = pFont;
            pControl.Appearance.HeaderHotTracked.Options.UseFont = true;
            pControl.Appearance.PageClient.Font = pFont;
            pControl.Appearance.PageClient.Options.UseFont = true;
        }

        /// <summary>
        /// Counterpart of the ComboBoxEdit overload for repository items, applied to the same five
        /// appearances.
        /// </summary>
        public static void SetApperance(this RepositoryItemComboBox pControl, Font pFont)
        {
            Font tempFont = new Font(pFont.FontFamily, pFont.Size, FontStyle.Bold);
            pControl.Appearance.SetApperance(pFont);
            pControl.AppearanceDisabled.SetApperance(pFont);
            pControl.AppearanceDropDown.SetApperance(pFont);
            pControl.AppearanceFocused.SetApperance(pFont);
            pControl.AppearanceReadOnly.SetApperance(pFont);
        }

        /// <summary>
        /// Sets up a property grid with a fixed skin, fixed row header and value sizes, a resizable
        /// header panel, and rows at least 30 pixels high.
        /// </summary>
        public static void InitPropertyGrid(PropertyGridControl pControl, Font pFont)
        {
            pControl.SetApperance(pFont);
            pControl.LookAndFeel.UseDefaultLookAndFeel = false;
            pControl.LookAndFeel.SkinName = "Office 2010 Blue";
            pControl.OptionsBehavior.ResizeRowHeaders = false;
            pControl.OptionsBehavior.ResizeHeaderPanel = true;
            pControl.OptionsBehavior.ResizeRowValues = false;
            pControl.OptionsBehavior.UseDefaultEditorsCollection = true;
            pControl.OptionsView.ShowButtons = true;
            pControl.OptionsBehavior.PropertySort = default(DevExpress.XtraVerticalGrid.PropertySort);
            pControl.OptionsView.MinRowAutoHeight = 30;
        }

        /// <summary>
        /// Turns the grid's main view into a read-only list, with editing, filtering, sorting,
        /// menus and the group panel switched off and the whole focused row highlighted. MainView
        /// must be a GridView; otherwise the cast gives null and the first call throws. Returns
        /// pGrid so calls can be chained.
        /// </summary>
        public static GridControl InitGridControl(GridControl pGrid, Font pFont, bool pOfficeStyle = false)
        {
            GridView gv = pGrid.MainView as GridView;
            gv.SetApperance(pFont);
            gv.OptionsBehavior.Editable = false;
            gv.OptionsNavigation.EnterMoveNextColumn = true;
            gv.OptionsCustomization.AllowFilter = false;
            gv.OptionsCustomization.AllowSort = false;
            gv.OptionsMenu.EnableColumnMenu = false;
            gv.OptionsMenu.EnableFooterMenu = false;
            gv.OptionsMenu.EnableGroupPanelMenu = false;
            gv.OptionsSelection.EnableAppearanceFocusedCell = false;
            gv.OptionsSelection.EnableAppearanceFocusedRow = true;
            gv.OptionsView.ShowGroupPanel = false;
            gv.FocusRectStyle = DrawFocusRectStyle.RowFullFocus;
            if (pOfficeStyle)
            {
                pGrid.LookAndFeel.UseDefaultLookAndFeel = false;
                pGrid.LookAndFeel.SkinName = "Office 2010 Blue";
            }
            return pGrid;
        }

        /// <summary>
        /// Applies the font to the listed GridView areas (rows, headers, group rows, footers and
        /// the filter panel), so these areas share one size.
        /// </summary>
        public static void SetApperance(this GridView pControl, Font pFont)
        {
            Font tempFont = new Font(pFont.FontFamily, pFont.Size, FontStyle.Bold);
            pControl.Appearance.HeaderPanel.Font = pFont;
            pControl.Appearance.HeaderPanel.Options.UseFont = true;
            pControl.Appearance.Row.Font = pFont;
            pControl.Appearance.Row.Options.UseFont = true;
            pControl.Appearance.ViewCaption.Font = pFont;
            pControl.Appearance.ViewCaption.Options.UseFont = true;
            pControl.Appearance.TopNewRow.Font = pFont;
            pControl.Appearance.TopNewRow.Options.UseFont = true;
            pControl.Appearance.GroupRow.Font = pFont;
            pControl.Appearance.GroupRow.Options.UseFont = true;
            pControl.Appearance.GroupPanel.Font = pFont;
            pControl.Appearance.GroupPanel.Options.UseFont = true;
            pControl.Appearance.GroupFooter.Font = pFont;
            pControl.Appearance.GroupFooter.Options.UseFont = true;
            pControl.Appearance.GroupButton.Font = pFont;
            pControl.Appearance.GroupButton.Options.UseFont = true;
            pControl.Appearance.HideSelectionRow.Font = pFont;
            pControl.Appearance.HideSelectionRow.Options.UseFont = true;
            pControl.Appearance.FooterPanel.Font = pFont;
            pControl.Appearance.FooterPanel.Options.UseFont = true;
            pControl.Appearance.FocusedRow.Font = pFont;
            pControl.Appearance.FocusedRow.Options.UseFont = true;
            pControl.Appearance.FocusedCell.Font = pFont;
            pControl.Appearance.FocusedCell.Options.UseFont = true;
            pControl.Appearance.FilterPanel.Font = pFont;
            pControl.Appearance.FilterPanel.Options.UseFont = true;
        }

        /// <summary>
        /// Adds a visible column. A format applies only when pFormat is non-empty, and a numeric
        /// format also gets a footer Sum in the same format unless pNoSummary is set, so pFormat n2
        /// gives the summary format {0:n2}. Width defaults to 100 when pWidth is 0 or less,
        /// alignment applies to cells and header alike, and Tag holds true only when
        /// pUseCustomFormat is set.
        /// </summary>
        public static GridColumn AddNewColumn(this GridView pGridView, string pCaption, string pField, int pWidth = -1, FormatType pFormatType = FormatType.None, string pFormat = "", HorzAlignment pAlignment = HorzAlignment.Near, bool pNoSummary = false, bool pUseCustomFormat = false)
        {
            GridColumn column = new GridColumn();
            if (!string.IsNullOrEmpty(pFormat))
            {
                column.DisplayFormat.FormatType = pFormatType;
                column.DisplayFormat.FormatString = pFormat;
                if (!pNoSummary)
                {
                    if (pFormatType == FormatType.Numeric)
                    {
                        column.Summary.Add(DevExpress.Data.SummaryItemType.Sum, pField, "{0:" + pFormat + "}");
                    }
                }
            }
            column.Caption = pCaption;
            column.FieldName = pField;
            if (pWidth > 0) column.Width = pWidth;
            else column.Width = 100;
            column.AppearanceCell.TextOptions.HAlignment = pAlignment;
            column.AppearanceCell.Options.UseTextOptions = true;
            column.AppearanceHeader.TextOptions.HAlignment = pAlignment;
            column.AppearanceHeader.Options.UseTextOptions = true;
            if (pUseCustomFormat)
            {
                column.Tag = pUseCustomFormat;
            }
            column.Visible = true;
            pGridView.Columns.Add(column);
            return column;
        }

        /// <summary>
        /// Uses the plain font everywhere except for grand-total field values, which get the bold
        /// copy.
        /// </summary>
        public static void SetApperance(this PivotGridControl pControl, Font pFont)
        {
            Font tempFont = new Font(pFont.FontFamily, pFont.Size, FontStyle.Bold);
            pControl.Appearance.GrandTotalCell.Font = pFont;
            pControl.Appearance.GrandTotalCell.Options.UseFont = true;
            pControl.Appearance.HeaderArea.Font = pFont;
            pControl.Appearance.HeaderArea.Options.UseFont = true;
            pControl.Appearance.RowHeaderArea.Font = pFont;
            pControl.Appearance.RowHeaderArea.Options.UseFont = true;
            pControl.Appearance.TotalCell.Font = pFont;
            pControl.Appearance.TotalCell.Options.UseFont = true;
            pControl.Appearance.DataHeaderArea.Font = pFont;
            pControl.Appearance.DataHeaderArea.Options.UseFont = true;
            pControl.Appearance.Cell.Font = pFont;
            pControl.Appearance.Cell.Options.UseFont = true;
            pControl.Appearance.SelectedCell.Font = pFont;
            pControl.Appearance.SelectedCell.Options.UseFont = true;
            pControl.Appearance.FieldHeader.Font = pFont;
            pControl.Appearance.FieldHeader.Options.UseFont = true;
            pControl.Appearance.FieldValue.Font = pFont;
            pControl.Appearance.FieldValue.Options.UseFont = true;
            pControl.Appearance.FieldValueGrandTotal.Font = tempFont;
            pControl.Appearance.FieldValueGrandTotal.Options.UseFont = true;
            pControl.Appearance.FieldValueTotal.Font = pFont;
            pControl.Appearance.FieldValueTotal.Options.UseFont = true;
        }

        /// <summary>
        /// Report pivot grid counterpart: the same plain font throughout, with bold grand-total
        /// field values.
        /// </summary>
        public static void SetApperance(this DevExpress.XtraReports.UI.XRPivotGrid pControl, Font pFont)
        {
            Font tempFont = new Font(pFont.FontFamily, pFont.Size, FontStyle.Bold);
            pControl.Appearance.GrandTotalCell.Font = pFont;
            pControl.Appearance.GrandTotalCell.Options.UseFont = true;
            pControl.Appearance.TotalCell.Font = pFont;
            pControl.Appearance.TotalCell.Options.UseFont = true;
            pControl.Appearance.Cell.Font = pFont;
            pControl.Appearance.Cell.Options.UseFont = true;
            pControl.Appearance.FieldHeader.Font = pFont;
            pControl.Appearance.FieldHeader.Options.UseFont = true;
            pControl.Appearance.FieldValue.Font = pFont;
            pControl.Appearance.FieldValue.Options.UseFont = true;
            pControl.Appearance.FieldValueGrandTotal.Font = tempFont;
            pControl.Appearance.FieldValueGrandTotal.Options.UseFont = true;
            pControl.Appearance.FieldValueTotal.Font = pFont;
            pControl.Appearance.FieldValueTotal.Options.UseFont = true;
        }

        /// <summary>
        /// Plain font on all the listed row states, except modified record values, which use the
        /// bold copy.
        /// </summary>
        public static void SetApperance(this PropertyGridControl pControl, Font pFont)
        {
            Font tempFont = new Font(pFont.FontFamily, pFont.Size, FontStyle.Bold);
            pControl.Appearance.Category.Font = pFont;
            pControl.Appearance.Category.Options.UseFont = true;
            pControl.Appearance.DisabledRow.Font = pFont;
            pControl.Appearance.DisabledRow.Options.UseFont = true;
            pControl.Appearance.DisabledRecordValue.Font = pFont;
            pControl.Appearance.DisabledRecordValue.Options.UseFont = true;
            pControl.Appearance.Empty.Font = pFont;
            pControl.Appearance.Empty.Options.UseFont = true;
            pControl.Appearance.FocusedCell.Font = pFont;
            pControl.Appearance.FocusedCell.Options.UseFont = true;
            pControl.Appearance.FocusedRecord.Font = pFont;
            pControl.Appearance.FocusedRecord.Options.UseFont = true;
            pControl.Appearance.FocusedRow.Font = pFont;
            pControl.Appearance.FocusedRow.Options.UseFont = true;
            pControl.Appearance.HideSelectionRow.Font = pFont;
            pControl.Appearance.HideSelectionRow.Options.UseFont = true;
            pControl.Appearance.ModifiedRecordValue.Font = tempFont;
            pControl.Appearance.ModifiedRecordValue.Options.UseFont = true;
            pControl.Appearance.ModifiedRow.Font = pFont;
            pControl.Appearance.ModifiedRow.Options.UseFont = true;
            pControl.Appearance.PressedRow.Font = pFont;
            pControl.Appearance.PressedRow.Options.UseFont = true;
            pControl.Appearance.ReadOnlyRecordValue.Font = pFont;
            pControl.Appearance.ReadOnlyRecordValue.Options.UseFont = true;
            pControl.Appearance.ReadOnlyRow.Font = pFont;
            pControl.Appearance.ReadOnlyRow.Options.UseFont = true;
            pControl.Appearance.RecordValue.Font = pFont;
            pControl.Appearance.RecordValue.Options.UseFont = true;
        }

        /// <summary>
        /// Labels for a report pivot grid: the row grand-total header shows a fixed total caption,
        /// and the column grand-total header shows the caption of the data field.
        /// </summary>
        private static void OnPivotFieldValueDisplayText(object sender, DevExpress.XtraReports.UI.PivotGrid.PivotFieldDisplayTextEventArgs e)
        {
            if (!e.IsColumn && e.ValueType == PivotGridValueType.GrandTotal)
            {
                e.DisplayText = "總數:";
            }
            else if (e.IsColumn && e.ValueType == PivotGridValueType.GrandTotal)
            {
                e.DisplayText = e.DataField.Caption;
            }
        }

        private static void OnPivotCustomDrawCell(object sender, DevExpress.XtraReports.UI.PivotGrid.PivotCellDisplayTextEventArgs e)
        {
            if (e.RowValueType == PivotGridValueType.GrandTotal)
            {
                if (e.DataField != null)
                {
                    XRPivotGrid grid = sender as XRPivotGrid;
                    if (grid != null)
                    {
                        Font tempFont = new Font(grid.Appearance.GrandTotalCell.Font.FontFamily, grid.Appearance.GrandTotalCell.Font.Size, FontStyle.Bold);
                        e.DataField.Appearance.Cell.Font = tempFont;
                    }
                }
            }
        }

        /// <summary>
        /// During export, cells in the grand-total row get a bold version of the grid's grand-total
        /// font; a new Font is created for each such cell.
        /// </summary>
        private static void OnPivotaPrintCell(object sender, DevExpress.XtraReports.UI.PivotGrid.CustomExportCellEventArgs e)
        {
            if (e.RowValue.ValueType == PivotGridValueType.GrandTotal)
            {
                XRPivotGrid grid = sender as XRPivotGrid;
                if (grid != null)
                {
                    Font tempFont = new Font(grid.Appearance.GrandTotalCell.Font.FontFamily, grid.Appearance.GrandTotalCell.Font.Size, FontStyle.Bold);
                    e.Appearance.Font = tempFont;
                }
            }
        }

        /// <summary>
        /// Copies a footer pivot layout into a report pivot grid. The saved layout is restored
        /// first, then the fonts and the two handlers are applied, and finally the fields of the
        /// footer control's pivot grid are added with their caption, width, grand-total format and
        /// alignment. Each call subscribes the handlers again, so it should be called once per
        /// report grid.
        /// </summary>
        public static void SetFooterGridLayout(DevExpress.XtraReports.UI.XRPivotGrid pPivotGrid, GridFooterControl pGridFooter, MemoryStream pStream, Font pFont)
        {
            pPivotGrid.RestoreLayoutFromStream(pStream);
            pPivotGrid.SetApperance(pFont);
            pPivotGrid.FieldValueDisplayText += new EventHandler<DevExpress.XtraReports.UI.PivotGrid.PivotFieldDisplayTextEventArgs>(OnPivotFieldValueDisplayText);
            pPivotGrid.PrintCell += OnPivotaPrintCell;
            foreach (PivotGridField field in pGridFooter.GetPivotGrid().Fields)
            {
                // Fields are looked up by FieldName after being added, so field names must be
                // unique in the footer grid.
                pPivotGrid.Fields.Add(field.FieldName, field.Area);
                pPivotGrid.Fields[field.FieldName].Caption = field.Caption;
                pPivotGrid.Fields[field.FieldName].Width = field.Width;
                pPivotGrid.Fields[field.FieldName].GrandTotalCellFormat.FormatType = field.GrandTotalCellFormat.FormatType;
                pPivotGrid.Fields[field.FieldName].GrandTotalCellFormat.FormatString = field.GrandTotalCellFormat.FormatString;
                pPivotGrid.Fields[field.FieldName].Appearance.FieldValueGrandTotal.TextOptions.HAlignment
                    = field.Appearance.ValueGrandTotal.TextOptions.HAlignment;
            }
        }

        /// <summary>
        /// Latest exp_date among a flat's expenses whose account name or other name equals pName,
        /// or null when none match. pPaid selects the filter: null means any expense, filtered by
        /// exp_date; true means invoiced expenses (exp_inv_auto_id &gt; 0), filtered by the invoice
        /// pay date; false means uninvoiced expenses, filtered by exp_date.
        /// </summary>
        public static DateTime? GetExpenseDateByName(long pFlatAutoID, string pName, DateTime? pStartDate, DateTime? pEndDate, bool? pPaid = null)
        {
            DateTime? tempValue = null;
            string tempSql = "";
            string tempSqlWhere = "";
            List<string> tempList = new List<string>();
            tempList.Add(string.Format(" exp_flat_auto_id = {0} ", pFlatAutoID));
            tempList.Add(string.Format(" (acc_name = '{0}' or acc_othername = '{0}') ", ReplaceSqlQuote(pName)));
            if (pPaid == null)
            {
                if (pStartDate != null)
                    tempList.Add(string.Format(" exp_date >= '{0}' ", pStartDate.Value.ToString("yyyy/MM/dd")));
                // The end bound becomes less than the following day, so an end date of the 10th
                // keeps rows stamped at any time on the 10th; both bounds are inclusive days.
                if (pEndDate != null)
                    tempList.Add(string.Format(" exp_date < '{0}' ", pEndDate.Value.AddDays(1).ToString("yyyy/MM/dd")));
            }
            else if (pPaid == true)
            {
                if (pStartDate != null)
                    tempList.Add(string.Format(" inv_paydate >= '{0}' ", pStartDate.Value.ToString("yyyy/MM/dd")));
                if (pEndDate != null)
                    tempList.Add(string.Format(" inv_paydate < '{0}' ", pEndDate.Value.AddDays(1).ToString("yyyy/MM/dd")));
                tempList.Add(" exp_inv_auto_id > 0 ");
            }
            else
            {
                if (pStartDate != null)
                    tempList.Add(string.Format(" exp_date >= '{0}' ", pStartDate.Value.ToString("yyyy/MM/dd")));
                if (pEndDate != null)
                    tempList.Add(string.Format(" exp_date < '{0}' ", pEndDate.Value.AddDays(1).ToString("yyyy/MM/dd")));
                tempList.Add(" exp_inv_auto_id <= 0 ");
            }
            tempSqlWhere = " where " + string.Join(" and ", tempList.ToArray());
            tempSql = string.Format(@"select top 1 exp_date
                                from FlatExpense
                                left join Invoice on Invoice._auto_id = FlatExpense.exp_inv_auto_id
                                left join Account on Account._auto_id = FlatExpense.exp_acc_auto_id
                                {0}
                                order by exp_date desc
                                ", tempSqlWhere);
            tempValue = DBController.ExecuteScalar(tempSql, (DateTime?)null);

            return tempValue;
        }

        /// <summary>
        /// Sum of exp_amount for the same flat and name, or 0 when nothing matches. Unlike
        /// GetExpenseDateByName there is no mode covering all expenses: paid (the default) filters
        /// by invoice pay date and unpaid by expense date.
        /// </summary>
        public static decimal GetExpenseByName(long pFlatAutoID, string pName, DateTime? pStartDate, DateTime? pEndDate, bool pPaid = true)
        {
            string tempSql = "";
            string tempSqlWhere = "";
            List<string> tempList = new List<string>();
            tempList.Add(string.Format(" exp_flat_auto_id = {0} ", pFlatAutoID));
            tempList.Add(string.Format(" (acc_name = '{0}' or acc_othername = '{0}') ", ReplaceSqlQuote(pName)));
            if (pPaid)
            {
                if (pStartDate != null)
                    tempList.Add(string.Format(" inv_paydate >= '{0}' ", pStartDate.Value.ToString("yyyy/MM/dd")));
                if (pEndDate != null)
                    tempList.Add(string.Format(" inv_paydate < '{0}' ", pEndDate.Value.AddDays(1).ToString("yyyy/MM/dd")));
                tempList.Add(" exp_inv_auto_id > 0 ");
            }
            else
            {
                if (pStartDate != null)
                    tempList.Add(string.Format(" exp_date >= '{0}' ", pStartDate.Value.ToString("yyyy/MM/dd")));
                if (pEndDate != null)
                    tempList.Add(string.Format(" exp_date < '{0}' ", pEndDate.Value.AddDays(1).ToString("yyyy/MM/dd")));
                tempList.Add(" exp_inv_auto_id <= 0 ");
            }
            tempSqlWhere = " where " + string.Join(" and ", tempList.ToArray());
            tempSql = string.Format(@"select isnull(sum(exp_amount),0) as total
                                from FlatExpense
                                left join Invoice on Invoice._auto_id = FlatExpense.exp_inv_auto_id
                                left join Account on Account._auto_id = FlatExpense.exp_acc_auto_id
                                {0}", tempSqlWhere);
            decimal tempValue = DBController.ExecuteScalar(tempSql, Decimal.Zero);

            return tempValue;
        }

        /// <summary>
        /// Sum of flat payments booked to the chart-of-account name pName within the inclusive date
        /// range of their payment lot. The inner join leaves out payments that have no lot.
        /// </summary>
        public static decimal GetPaymentByName(long pFlatAutoID, string pName, DateTime? pStartDate, DateTime? pEndDate)
        {
            string tempSql = "";
            string tempSqlWhere = "";
            List<string> tempList = new List<string>();
            tempList.Add(string.Format(" flp_flat_auto_id = {0} ", pFlatAutoID));
            tempList.Add(string.Format(" (coa_name = '{0}' or coa_othername = '{0}') ", ReplaceSqlQuote(pName)));
            if (pStartDate != null)
                tempList.Add(string.Format(" plot_date >= '{0}' ", pStartDate.Value.ToString("yyyy/MM/dd")));
            if (pEndDate != null)
                tempList.Add(string.Format(" plot_date < '{0}' ", pEndDate.Value.AddDays(1).ToString("yyyy/MM/dd")));
            tempSqlWhere = " where " + string.Join(" and ", tempList.ToArray());
            tempSql = string.Format(@"select isnull(sum(flp_amount),0) as total
                                from FlatPayment
                                inner join PaymentLot on PaymentLot._auto_id = FlatPayment.flp_pay_auto_id
                                left join ChartOfAccount on ChartOfAccount._auto_id = FlatPayment.flp_coa_auto_id
                                {0}", tempSqlWhere);
            decimal tempValue = DBController.ExecuteScalar(tempSql, Decimal.Zero);

            return tempValue;
        }
        /// <summary>
        /// Parses x,y text as written by PointFToString, using the current culture; an empty string
        /// returns pDefault. The text must have at least two comma-separated numeric parts, or the
        /// parse throws.
        /// </summary>
        public static System.Drawing.PointF PointFFromString(string pString, System.Drawing.PointF pDefault)
        {
            var value = pDefault;
            if (!string.IsNullOrEmpty(pString))
            {
                var arr = pString.Split(",".ToArray());
                value.X = float.Parse(arr[0]);
                value.Y = float.Parse(arr[1]);
            }
            return value;
        }

        /// <summary>
        /// Writes x,y using the current culture, so (1.5, 2) becomes 1.5,2 under an English
        /// culture.
        /// </summary>
        public static string PointFToString(System.Drawing.PointF pValue)
        {
            return string.Format("{0},{1}", pValue.X, pValue.Y);
        }

        /// <summary>
        /// Size counterpart of PointFFromString, with the same text format and rules.
        /// </summary>
        public static System.Drawing.SizeF SizeFFromString(string pString, System.Drawing.SizeF pDefault)
        {
            var value = pDefault;
            if (!string.IsNullOrEmpty(pString))
            {
                var arr = pString.Split(",".ToArray());
                value.Width = float.Parse(arr[0]);
                value.Height = float.Parse(arr[1]);
            }
            return value;
        }

        /// <summary>
        /// Size counterpart of PointFToString, so a width of 120 and height of 40.5 become
        /// 120,40.5.
        /// </summary>
        public static string SizeFToString(System.Drawing.SizeF pValue)
        {
            return string.Format("{0},{1}", pValue.Width, pValue.Height);
        }

        /// <summary>
        /// Loads default.jpg from the executable's directory, or returns null when the file is
        /// missing or cannot be decoded.
        /// </summary>
        public static Bitmap GetDefaultImage()
        {
            Bitmap bitmap = null;
            string path = GetAppPath("default.jpg");
            if (File.Exists(path))
            {
                try
                {
                    bitmap = new Bitmap(path);
                }
                catch (Exception ex)
                {
                }
            }
            return bitmap;
        }

        /// <summary>
        /// Deletes every stored width for a grid. The key is cut to its first ten characters, so
        /// CustomerListing becomes CustomerLi and the pattern colwidth_CustomerLi_% matches all its
        /// columns. Grids whose keys share the first ten characters therefore share stored widths.
        /// </summary>
        public static bool ResetColumnWidth(this memdb.controls.grid pGrid, string pSaveKey)
        {
            string tempKey = pSaveKey;
            if (tempKey.Length > 10) tempKey = tempKey.Substring(0, 10);
            string tempSaveKey = string.Format(@"colwidth_{0}_%", tempKey);
            var flag = DBController.ExecuteQuery(string.Format("delete from Settings where SET_Key like '{0}'", ReplaceSqlQuote(tempSaveKey)));
            return flag;
        }

        /// <summary>
        /// Stores one setting per column, keyed by its DataPropertyName, such as
        /// colwidth_CustomerLi_cus_code holding 120. Each column costs a count query plus an insert
        /// or update.
        /// </summary>
        public static void SaveColumnWidth(this memdb.controls.grid pGrid, string pSaveKey)
        {
            string tempKey = pSaveKey;
            if (tempKey.Length > 10) tempKey = tempKey.Substring(0, 10);
            foreach (DataGridViewColumn column in pGrid.GetDataGridView().Columns)
            {
                string tempSaveKey = string.Format(@"colwidth_{1}_{0}", column.DataPropertyName, tempKey);
                SetSetting(tempSaveKey, column.Width.ToString());
            }
        }

        /// <summary>
        /// Restores the widths saved by SaveColumnWidth. A missing, empty or non-numeric setting
        /// gives -1 and leaves that column as designed. Layout is suspended so the grid is laid out
        /// only once, after all the widths have been set.
        /// </summary>
        public static void LoadColumnWidth(this memdb.controls.grid pGrid, string pSaveKey)
        {
            string tempKey = pSaveKey;
            if (tempKey.Length > 10) tempKey = tempKey.Substring(0, 10);
            pGrid.GetDataGridView().SuspendLayout();
            foreach (DataGridViewColumn column in pGrid.GetDataGridView().Columns)
            {
                string tempSaveKey = string.Format(@"colwidth_{1}_{0}", column.DataPropertyName, tempKey);
                int tempWidth = GetSetting<int>(tempSaveKey, -1);
                if (tempWidth > 0)
                {
                    column.Width = tempWidth;
                }
            }
            pGrid.GetDataGridView().ResumeLayout();
        }

        /// <summary>
        /// Runs DataTable.Compute and unboxes the result directly, so T must match the exact
        /// runtime type of the result: a Sum over a decimal column needs decimal, and asking for
        /// int throws InvalidCastException. When nothing matches the result is DBNull, which
        /// returns pDefault.
        /// </summary>
        public static T Compute<T>(this DataTable pDataTable, string pExpress, string pFilter, T pDefault)
        {
            object result = pDataTable.Compute(pExpress, pFilter);
            if (result != null && result != DBNull.Value)
            {
                return (T)result;
            }
            else
            {
                return pDefault;
            }
        }

        /// <summary>
        /// Colors are stored as ARGB integers in text form, so -16777216 is opaque black; empty or
        /// non-numeric text gives pDefault.
        /// </summary>
        public static Color GetColor(string pColorString, Color pDefault)
        {
            int tempColor = 0;
            if (string.IsNullOrEmpty(pColorString))
            {
                return pDefault;
            }
            else
            {
                if (int.TryParse(pColorString, out tempColor))
                {
                    return Color.FromArgb(tempColor);
                }
                else
                {
                    return pDefault;
                }
            }
        }

        /// <summary>
        /// Builds an invoice line caption from an extra-fee row: the fee name, then price times
        /// quantity when both are positive, then the date range unless pNoDateRange is set. For
        /// example, name Parking with price 100, qty 2 and unit pcs gives Parking (HK$100.00 x
        /// 2pcs) followed by the range. A non-empty fex_text2 replaces the whole caption.
        /// </summary>
        public static string GetExtraInfoName(DataRow pDataRow,bool pNoDateRange)
        {
            var extraCaption = pDataRow["fex_amountname"].ToString();
            var accAutoID = Convert.ToInt64(pDataRow.GetValue("fex_acc_auto_id", -1));
            var qty = Convert.ToDecimal(pDataRow.GetValue("fex_qty", 0m));
            var price = Convert.ToDecimal(pDataRow.GetValue("fex_price", 0m));
            var amount = Convert.ToDecimal(pDataRow.GetValue("fex_amount", 0m));
            var unit = pDataRow.GetValue("fex_unit", "").ToString();
            var extraInfo = pDataRow.GetValue("fex_text2", "").ToString();
            var s = extraCaption;
            if (qty > 0 && price > 0)
            {
                s += string.Format(" (HK${0} x {1}{2}) ", price.ToString(Common.PriceFormat), qty.ToString("n0"), unit); 
            }
            if (!pNoDateRange)
            {
                DateTime? fromDate=null;
                DateTime? toDate=null;
                if (!pDataRow.IsNull("fex_startdate"))
                {
                    fromDate = Convert.ToDateTime(pDataRow["fex_startdate"]);
                }
                if (!pDataRow.IsNull("fex_enddate"))
                {
                    toDate = Convert.ToDateTime(pDataRow["fex_enddate"]);
                }
                // A start date with no end date is shown as a single-day range, start - start.
                if (fromDate != null && toDate==null)
                {
                    toDate = fromDate;
                }
                if (fromDate != null && toDate != null)
                {
                    s += string.Format(" {0} - {1} ", fromDate.Value.ToString("yyyy/MM/dd"), toDate.Value.ToString("yyyy/MM/dd"));
                }
            }
            if (!string.IsNullOrEmpty(extraInfo))
            {
                s = extraInfo;
            }
            return s;
        }

        /// <summary>
        /// Contact lines for report headers, each added only when its value is non-empty. The
        /// formats format2 and format3 show the fax number under a different label.
        /// </summary>
        private static List<string> GetContactList(string pTel, string pFax, string pEmail, string pFormat)
        {
            List<string> list = new List<string>();
            if (!string.IsNullOrEmpty(pTel)) list.Add("Tel 電話 : " + pTel);
            if (!string.IsNullOrEmpty(pFax))
            {
                if (pFormat == "format2" || pFormat == "format3")
                {
                    list.Add("Whatsapp : " + pFax);
                }
                else list.Add("Fax 傳真 : " + pFax);
            }
            if (!string.IsNullOrEmpty(pEmail)) list.Add("Eamil 電郵 : " + pEmail);
            return list;
        }

        /// <summary>
        /// Collects the company details printed on an invoice, with three settings choosing the
        /// sources. report_company_name 0 keeps comp_name, 1 uses the floor plan caption and 2 uses
        /// the owner's other names. report_company_address 0, 1 or 2 chooses the settings, floor
        /// plan or owner address, and report_company_tel 2 switches the contact details to the
        /// owner's. The tuple also returns the three modes and the raw contact values, and text
        /// falls back to company when empty.
        /// </summary>
        public static (string company, string text, string address, string tel
            ,int companyType,int addressType,int telType, (string tel, string fax, string email) contact) GetInvoiceCompanyInfo(long pInvoiceAutoID, long pFlatAutoID, string pFormat = "")
        {
            string company = GetSetting("comp_name", "DEMO Company");
            string text = "";
            string address = GetSetting("comp_address", "");
            int pValueCompany = GetSetting("report_company_name", 0);
            int pValueAddress = GetSetting("report_company_address", 0);
            int pValueTel = GetSetting("report_company_tel", 0);
            string tel = GetSetting("comp_tel", "");
            string fax = GetSetting("comp_fax", "");
            string email = GetSetting("comp_email", "");

            string temptel = string.Join("      ", GetContactList(tel, fax, email, pFormat));
            List<string> queryList = new List<string>();
            string q2 = "";
            // A negative id drops its filter; when both are negative there is no WHERE clause, and
            // the first row of the whole join is used.
            if (pInvoiceAutoID >= 0) queryList.Add(string.Format(" Invoice._auto_id = {0} ", pInvoiceAutoID));
            if (pFlatAutoID >= 0) queryList.Add(string.Format(" Flat._auto_id = {0} ", pFlatAutoID));
            if (queryList.Count > 0)
            {
                q2 = " where " + string.Join(" and ", queryList);
            }
            string tempQS = string.Format(@"select FloorPlan.flr_caption, Owner.own_name, Owner.own_othername
                                            , FloorPlan.flr_address, Owner.own_address, Owner.own_tel, Owner.own_fax, Owner.own_email, Owner.own_othername2
                                            from Flat
                                            left join Invoice on Flat._auto_id = Invoice.inv_flat_auto_id
                                            left join FloorPlan on FloorPlan._auto_id = Flat.flat_flr_auto_id
                                            left join Owner on Owner._auto_id = FloorPlan.flr_own_auto_id
                                            {0}
                                            ", q2);
            DataTable tempDT = DBController.Fill(tempQS);
            // When no row matches, every value stays at its settings default, whatever the modes
            // say.
            if (tempDT.Rows.Count > 0)
            {
                if (pValueCompany == 0)
                {
                    
                }
                else if (pValueCompany == 1)
                {
                    company = tempDT.Rows[0]["flr_caption"].ToString();
                }
                else if (pValueCompany == 2)
                {
                    company = tempDT.Rows[0]["own_othername"].ToString();
                    text = tempDT.Rows[0]["own_othername2"].ToString();
                }

                if (pValueAddress == 0)
                {
                    
                }
                else if (pValueAddress == 1)
                {
                    address = tempDT.Rows[0]["flr_address"].ToString();
                }
                else if (pValueAddress == 2)
                {
                    address = tempDT.Rows[0]["own_address"].ToString();
                }

                if (pValueTel == 0)
                {

                }
                else if (pValueTel == 1)
                {
                }
                else if (pValueTel == 2)
                {
                    tel = tempDT.Rows[0]["own_tel"].ToString();
                    fax = tempDT.Rows[0]["own_fax"].ToString();
                    email = tempDT.Rows[0]["own_email"].ToString();
                    // The contact lines are rebuilt because the owner's values have replaced tel,
                    // fax and email.
                    temptel = string.Join("      ", GetContactList(tel, fax, email, pFormat));
                }
            }
            if (string.IsNullOrEmpty(text)) text = company;
            return (company, text, address, temptel, pValueCompany, pValueAddress, pValueTel, (tel, fax, email));
        }

        /// <summary>
        /// Address element of GetInvoiceCompanyInfo, built with the default contact format.
        /// </summary>
        public static string GetInvoiceAddressOnly(long pInvoiceAutoID, long pFlatAutoID, string pDefault ="")
        {
            return GetInvoiceCompanyInfo(pInvoiceAutoID, pFlatAutoID).address;
        }

        /// <summary>
        /// Returns the raw address columns of the invoice's floor plan and flat address, leaving
        /// the choice to the caller, or null when the invoice is missing. With several FlatAddress
        /// rows, the first row the join returns is used, since no order is imposed.
        /// </summary>
        public static DataRow GetInvoiceAddress(long pInvoiceAutoID)
        {
            DataRow tempDR = null;
            string tempQS = string.Format(@"select FloorPlan.flr_address, FloorPlan.flr_address2
                                            , FlatAddress.add_address, FlatAddress.add_address2
                                            from Invoice
                                            left join Flat on Flat._auto_id = Invoice.inv_flat_auto_id
                                            left join FlatAddress on Flat._auto_id = FlatAddress.add_flat_auto_id
                                            left join FloorPlan on FloorPlan._auto_id = Flat.flat_flr_auto_id
                                            where Invoice._auto_id = {0}
                                            ", pInvoiceAutoID);
            DataTable tempDT = DBController.Fill(tempQS);
            if (tempDT.Rows.Count > 0)
            {
                tempDR = tempDT.Rows[0];
            }
            return tempDR;
        }

        /// <summary>
        /// Same columns as GetInvoiceAddress, but starting from the flat instead of an invoice.
        /// </summary>
        public static DataRow GetInvoiceAddressByFlat(long pFlatAutoID)
        {
            DataRow tempDR = null;
            string tempQS = string.Format(@"select FloorPlan.flr_address, FloorPlan.flr_address2
                                            , FlatAddress.add_address, FlatAddress.add_address2
                                            from Flat
                                            left join FlatAddress on Flat._auto_id = FlatAddress.add_flat_auto_id
                                            left join FloorPlan on FloorPlan._auto_id = Flat.flat_flr_auto_id
                                            where Flat._auto_id = {0}
                                            ", pFlatAutoID);
            DataTable tempDT = DBController.Fill(tempQS);
            if (tempDT.Rows.Count > 0)
            {
                tempDR = tempDT.Rows[0];
            }
            return tempDR;
        }

        /// <summary>
        /// True when a customer other than the one being checked already uses pCode; a pAutoID of 0
        /// or more excludes that record. An error message is shown only when pShowMessage is set.
        /// </summary>
        public static bool CheckCustomerCodeDuplicate(string pCode, long pAutoID, bool pShowMessage)
        {
            bool tempFound = false;
            string tempQuery = "";
            if (pAutoID > -1)
            {
                // ReplaceSqlQuote escapes the code and passes the id through unchanged as
                // placeholder 1.
                tempQuery = string.Format("select _auto_id from Customer where cus_code = '{0}' and _auto_id != {1}", ReplaceSqlQuote(pCode, pAutoID));
            }
            else
            {
                tempQuery = string.Format("select _auto_id from Customer where cus_code = '{0}'", ReplaceSqlQuote(pCode));
            }
            DataTable tempDT = DBController.Fill(tempQuery);
            if (tempDT.Rows.Count > 0)
            {
                if (pShowMessage) Common.ShowMessage("客戶編號已存在！", EvlaViaCore.General.Message.MessageType.Error);
                tempFound = true;
            }
            return tempFound;
        }

        public static bool UpdateExpenseAmount()
        {
            return true;
        }

        /// <summary>
        /// Counts month steps from pStart while the date stays on or before pEnd, counting both
        /// ends: equal dates give 1, a pEnd one day short of a month after pStart gives 1, a pEnd
        /// exactly one month later gives 2, and a pEnd before pStart gives 0. AddMonths clamps to
        /// the month's end and later steps keep the clamped day, so a start on the 31st continues
        /// on the 30th after passing a 30-day month.
        /// </summary>
        public static int GetTotalMonth(DateTime pStart, DateTime pEnd)
        {
            DateTime temp = pStart;
            int count = 0;
            while (temp <= pEnd)
            {
                count++;
                temp = temp.AddMonths(1);
            }
            return count;
        }

        #endregion

        #region Image Process

        /// <summary>
        /// Stores raw bytes in ImageList under pKey, the table also used for images and report
        /// layouts; a null value deletes the entry. Otherwise it updates img_data on the existing
        /// row or inserts a new row, and returns the result of Execute or of the delete.
        /// </summary>
        public static bool SaveBinaryFile(string pKey, byte[] pFile)
        {
            bool flag = false;
            if (pFile == null)
            {
                flag = DBController.ExecuteQuery(string.Format("delete from ImageList where img_key = '{0}'", ReplaceSqlQuote(pKey)));
            }
            else
            {
                var dt = DBController.Fill(string.Format("select * from ImageList where img_key = '{0}'", ReplaceSqlQuote(pKey)));
                string tempQuery = "";
                long tempImageAutoID = -1;
                if (dt.Rows.Count > 0)
                {
                    tempImageAutoID = Convert.ToInt64(dt.Rows[0]["_auto_id"]);
                    tempQuery = "update ImageList set img_data = @2 where _auto_id = @0";
                }
                else
                {
                    tempQuery = @"INSERT INTO [ImageList]
                                   ([img_key]
                                   ,[img_data])
                             VALUES
                                   (@1
                                   ,@2)";
                }
                // The third argument is true when no row existed, which is the insert path.
                CommandInfo cmd = new CommandInfo(tempQuery, EvlaViaCore.Database.CommandType.Text, dt.Rows.Count <= 0);
                cmd.AddParameter("@0", DbType.Int64, tempImageAutoID);
                cmd.AddParameter("@1", DbType.String, pKey);
                cmd.AddParameter("@2", DbType.Binary, pFile);
                flag = DBController.Execute(cmd);
            }
            return flag;
        }

        /// <summary>
        /// Bytes stored under pKey, or null when the key is absent or img_data is NULL.
        /// </summary>
        public static byte[] GetBinaryFile(string pKey)
        {
            byte[] tempImage = null;
            DataTable dt = DBController.Fill(string.Format("select * from ImageList where img_key = '{0}'", ReplaceSqlQuote(pKey)));
            if (dt.Rows.Count > 0)
            {
                if (!dt.Rows[0].IsNull("img_data"))
                {
                    tempImage = dt.Rows[0]["img_data"] as byte[];
                }
            }
            return tempImage;
        }

        /// <summary>
        /// Stores an image under pKey in ImageList, and a null image deletes the entry. By default
        /// the image is re-encoded as PNG; with pUseRawFormat, a Bitmap copy is saved in the
        /// source's format as chosen by GetImageFormat (JPEG, PNG or GIF, and BMP for anything
        /// else).
        /// </summary>
        public static bool SaveImage(string pKey, Image pImage, bool pUseRawFormat = false)
        {
            bool flag = false;
            if (pImage == null)
            {
                flag = DBController.ExecuteQuery(string.Format("delete from ImageList where img_key = '{0}'", ReplaceSqlQuote(pKey)));
            }
            else
            {
                using (var ms = new MemoryStream(1024))
                {
                    if (pUseRawFormat)
                    {
                        // The format is detected from the original image, because a new Bitmap
                        // copy reports an in-memory RawFormat rather than the source file's
                        // format.
                        Image clonedBmp = new Bitmap(pImage);
                        clonedBmp.Save(ms, GetImageFormat(pImage));
                    }
                    else pImage.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    ms.Position = 0;
                    var dt = DBController.Fill(string.Format("select * from ImageList where img_key = '{0}'", ReplaceSqlQuote(pKey)));
                    string tempQuery = "";
                    long tempImageAutoID = -1;
                    if (dt.Rows.Count > 0)
                    {
                        tempImageAutoID = Convert.ToInt64(dt.Rows[0]["_auto_id"]);
                        tempQuery = "update ImageList set img_data = @2 where _auto_id = @0";
                    }
                    else
                    {
                        tempQuery = @"INSERT INTO [ImageList]
                                   ([img_key]
                                   ,[img_data])
                             VALUES
                                   (@1
                                   ,@2)";
                    }
                    CommandInfo cmd = new CommandInfo(tempQuery, EvlaViaCore.Database.CommandType.Text, dt.Rows.Count <= 0);
                    cmd.AddParameter("@0", DbType.Int64, tempImageAutoID);
                    cmd.AddParameter("@1", DbType.String, pKey);
                    cmd.AddParameter("@2", DbType.Binary, ms.ToArray());
                    flag = DBController.Execute(cmd);
                }
            }
            return flag;
        }

        /// <summary>
        /// Decodes the bytes under pKey into an Image, or returns null when the key is absent or
        /// the data is NULL; corrupt data throws from Image.FromStream.
        /// </summary>
        public static Image GetImage(string pKey)
        {
            Image image = null;
            DataTable dt = DBController.Fill(string.Format("select * from ImageList where img_key = '{0}'", ReplaceSqlQuote(pKey)));
            if (dt.Rows.Count > 0)
            {
                byte[] pictureData = null;
                if (!dt.Rows[0].IsNull("img_data"))
                {
                    pictureData = dt.Rows[0]["img_data"] as byte[];
                    if (pictureData != null)
                    {
                        using (MemoryStream ms = new MemoryStream(pictureData))
                        {
                            image = Image.FromStream(ms);
                            ms.Close();
                        }
                        pictureData = null;
                    }
                }
            }
            return image;
        }

        /// <summary>
        /// Measures the encoded size in bytes by saving a Bitmap copy into memory in pFormat;
        /// returns 0 when encoding fails.
        /// </summary>
        public static long GetImageSize(Image pOrginal, System.Drawing.Imaging.ImageFormat pFormat)
        {
            long tempSize = 0;
            Image clonedBmp = new Bitmap(pOrginal);
            using (MemoryStream ms = new MemoryStream(1024))
            {
                try
                {
                    clonedBmp.Save(ms, pFormat);
                    tempSize = ms.Length;
                }
                catch (Exception ex)
                {
                }
                ms.Close();
            }
            return tempSize;
        }

        /// <summary>
        /// Maps the image's RawFormat to JPEG, PNG or GIF, and treats everything else, in-memory
        /// bitmaps included, as BMP.
        /// </summary>
        public static System.Drawing.Imaging.ImageFormat GetImageFormat(Image pImage)
        {
            System.Drawing.Imaging.ImageFormat tempImageFormat = System.Drawing.Imaging.ImageFormat.Bmp;
            if (System.Drawing.Imaging.ImageFormat.Jpeg.Equals(pImage.RawFormat))
            {
                tempImageFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
            }
            else if (System.Drawing.Imaging.ImageFormat.Png.Equals(pImage.RawFormat))
            {
                tempImageFormat = System.Drawing.Imaging.ImageFormat.Png;
            }
            else if (System.Drawing.Imaging.ImageFormat.Gif.Equals(pImage.RawFormat))
            {
                tempImageFormat = System.Drawing.Imaging.ImageFormat.Gif;
            }
            return tempImageFormat;
        }

        #endregion

        #region Map Image Functions

        /// <summary>
        /// Flat images use keys of the form con_img&lt;index&gt;_&lt;flat id&gt;, so index 1 of
        /// flat 42 is con_img1_42; SaveFlatImage writes the same keys.
        /// </summary>
        public static Image GetFlatImage(long pFlatAutoID, int pIndex = 1)
        {
            return Common.GetImage(string.Format(@"con_img{0}_{1}", pIndex, pFlatAutoID));
        }

        /// <summary>
        /// Saved in the picture's own format rather than PNG, so a JPEG photo stays JPEG.
        /// </summary>
        public static void SaveFlatImage(long pFlatAutoID, Image pImage, int pIndex = 1)
        {
            Common.SaveImage(string.Format(@"con_img{0}_{1}", pIndex, pFlatAutoID), pImage, true);
        }

        /// <summary>
        /// Shortens a flat code for printing, according to the floorplan_cell_sep settings. With
        /// separator - and code A-12, All keeps A-12, Left gives A and Right gives 12. A code that
        /// does not contain the separator is returned unchanged.
        /// </summary>
        public static string GetFlatCode(string pFlatCode)
        {
            string flatCode = pFlatCode;
            string sep = GetSetting("floorplan_cell_sep", "");
            CellSeparatorPrintType _type = (CellSeparatorPrintType)GetSetting("floorplan_cell_sep_print", (int)CellSeparatorPrintType.All);
            if (pFlatCode.Contains(sep))
            {
                // Split treats each character of the separator as a separate delimiter and drops
                // empty pieces, so a separator of several characters splits at any one of them.
                string[] splitResult = pFlatCode.Split(sep.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                switch (_type)
                {
                    case CellSeparatorPrintType.All:
                        flatCode = pFlatCode;
                        break;
                    case CellSeparatorPrintType.Left:
                        flatCode = splitResult.First();
                        break;
                    case CellSeparatorPrintType.Right:
                        flatCode = splitResult.Last();
                        break;
                    default:
                        flatCode = splitResult.Last();
                        break;
                }
            }
            return flatCode;
        }

        /// <summary>
        /// Inserts a space before the last four characters when the trimmed number has at least
        /// eight, so 12345678 becomes 1234 5678; shorter numbers are only trimmed.
        /// </summary>
        public static string GetTelFax(string pTel)
        {
            string temp = pTel.Trim();
            if (temp.Length >= (3 + 1 + 4))
            {
                temp = temp.Insert(temp.Length - 4, " ");
            }
            return temp;
        }

        /// <summary>
        /// Name printed as signer or payee on contracts, read from settings suffixed 1 for Chinese
        /// and 2 for English. contract_sign overrides contract_payable when set. When
        /// use_owner_sign is 1 and the floor plan id is above 0, the floor plan owner's name
        /// replaces both: the other name for Chinese, and other name 2 for English with own_name as
        /// fallback.
        /// </summary>
        public static string GetSign(bool pChinese, long pFloorPlanAutoID)
        {
            string langstr = pChinese ? "1" : "2";
            string payable = GetSetting("contract_payable" + langstr, "");
            string signName = GetSetting("contract_sign" + langstr, "");
            bool tempBool = GetSetting("use_owner_sign", "0") == "1";

            if (!string.IsNullOrEmpty(signName)) payable = signName;

            if (tempBool && pFloorPlanAutoID > 0)
            {
                var q = string.Format(@"select FloorPlan.* 
                                                , [Owner].own_name, [Owner].own_othername, [Owner].own_othername2
                                                from FloorPlan 
                                                left join [Owner] on [Owner]._auto_id = FloorPlan.flr_own_auto_id
                                                where FloorPlan._auto_id = {0}", pFloorPlanAutoID);
                var dt = DBController.Fill(q);
                if (dt.Rows.Count > 0)
                {
                    if(pChinese) payable = dt.Rows[0]["own_othername"].ToString();
                    else
                    {
                        payable = dt.Rows[0]["own_othername2"].ToString();
                        if (string.IsNullOrEmpty(payable)) payable = dt.Rows[0]["own_name"].ToString();
                    }
                }
            }
            return payable;
        }

        #endregion

        #region Report functions

        /// <summary>
        /// Spreads multi-line text over stacked labels. Line feeds are removed and the text is
        /// split at carriage returns; the first line goes into pLabel, and each further line into a
        /// copy placed one label height lower, with the parent band grown to 2 units below the last
        /// label. For example, A and B on two lines leave A in pLabel and B in a new label directly
        /// below it.
        /// </summary>
        public static void ReportAddLineControl(XRLabel pLabel, string pText)
        {
            if (!string.IsNullOrEmpty(pText))
            {
                int i = 0;
                float top = pLabel.TopF;
                foreach (var t in pText.Replace("\n", "").Split("\r".ToCharArray()))
                {
                    XRLabel tempLabel = pLabel;
                    if (i > 0)
                    {
                        top = top + pLabel.HeightF;
                        tempLabel = new XRLabel();
                        pLabel.Parent.Controls.Add(tempLabel);
                        tempLabel.Visible = true;
                        tempLabel.Padding = pLabel.Padding;
                        tempLabel.SizeF = pLabel.SizeF;
                        tempLabel.Font = pLabel.Font;
                        tempLabel.LeftF = pLabel.LeftF;
                        tempLabel.TopF = top;
                        pLabel.Parent.HeightF = tempLabel.BottomF + 2;
                    }
                    tempLabel.Text = t;
                    i++;
                }
            }
        }

        /// <summary>
        /// Builds a report from a layout stored in ImageList under pKey, or an empty report when
        /// none is stored, bound to pDataSet with its first table as data member. When the data set
        /// has relations, every top-level DetailReportBand is bound to the first relation in the
        /// form Parent.Relation, such as Invoice.InvoiceItems.
        /// </summary>
        public static XtraReport LoadReport(string pKey, DataSet pDataSet)
        {
            XtraReport tempReport = null;
            byte[] data = GetBinaryFile(pKey);
            tempReport = new XtraReport();
            if (data != null)
            {
                using (MemoryStream ms = new MemoryStream(data))
                {
                    tempReport = new XtraReport();
                    tempReport.LoadLayout(ms);
                }
            }
            tempReport.DataSource = pDataSet;
            if (pDataSet.Tables.Count > 0) tempReport.DataMember = pDataSet.Tables[0].TableName;
            if (pDataSet.Tables.Count > 0 && pDataSet.Relations.Count > 0)
            {
                foreach (var bank in tempReport.Bands)
                {
                    if (bank.GetType() == typeof(DetailReportBand))
                    {
                        DetailReportBand band = bank as DetailReportBand;
                        band.DataSource = pDataSet;
                        band.DataMember = string.Format("{0}.{1}", pDataSet.Relations[0].ParentTable.TableName, pDataSet.Relations[0].RelationName);
                    }
                }
            }
            return tempReport;
        }

        /// <summary>
        /// Opens the ribbon report designer modally, on the stored layout or on pReport when none
        /// is stored; this method does not save the layout back. Afterwards the user may import a
        /// .repx file, which replaces the stored layout for pKey.
        /// </summary>
        public static void DesignReport(string pKey, XtraReport pReport, DataSet pDataSet)
        {
            XtraReport tempReport = pReport;
            byte[] data = GetBinaryFile(pKey);
            if (data != null)
            {
                using (MemoryStream ms = new MemoryStream(data))
                {
                     tempReport = new XtraReport();
                    tempReport.LoadLayout(ms);
                }
                tempReport.DataSource = pDataSet;
                if (pDataSet.Tables.Count > 0) tempReport.DataMember = pDataSet.Tables[0].TableName ;
            }
            var designer = new ReportDesignTool(tempReport);
            designer.ShowRibbonDesignerDialog();
            if (ShowMessage(string.Format("Do you want to import the file for [{0}]?", pKey), EvlaViaCore.General.Message.MessageType.Question) == System.Windows.Forms.DialogResult.OK)
            {
                ImportReport(pKey);
            }
        }

        /// <summary>
        /// Lets the user save the report layout to a .repx file, with confirmation before
        /// overwriting.
        /// </summary>
        public static void ExportReport(string pKey, XtraReport pReport)
        {
            var dialog = new SaveFileDialog();
            dialog.Filter = "Report Files (*.repx)|*.repx|All Files (*.*)|*.*";
            dialog.OverwritePrompt = true;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                pReport.SaveLayout(dialog.FileName);
                ShowMessage("Report layout exported.", EvlaViaCore.General.Message.MessageType.OK);
            }
        }

        /// <summary>
        /// Reads the chosen .repx file into ImageList under pKey, where LoadReport and DesignReport
        /// pick it up; the confirmation message appears only when storing succeeds.
        /// </summary>
        public static void ImportReport(string pKey)
        {
            var dialog = new OpenFileDialog();
            dialog.Filter = "Report Files (*.repx)|*.repx|All Files (*.*)|*.*";
            dialog.CheckFileExists = true;
            dialog.ShowReadOnly = false;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                byte[] data = File.ReadAllBytes(dialog.FileName);
                if (SaveBinaryFile(pKey, data))
                {
                    ShowMessage("Report layout imported.", EvlaViaCore.General.Message.MessageType.OK);
                }
            }
        }

        #endregion

        #region Invoice Function

        public static string GetInvoiceCustomItem(string pDefault, ContractExpenseType pType)
        {
            string value = pDefault;
            string desc = "";
            string unit = "";
            string tempAut = GetSetting("inv_custom_itemauto", "");
            string tempAutUnit = GetSetting("inv_custom_itemautounit", "");
            string tempExp = GetSetting("inv_custom_itemexp", "");
            string tempExpUnit = GetSetting("inv_custom_itemexpunit", "");
            string tempEx = GetSetting("inv_custom_itemextra", "");
            string tempExUnit = GetSetting("inv_custom_itemextraunit", "");
            return value;
        }
        #endregion

        #region AES Encryption

        /// <summary>
        /// Key used by GetDatabaseInfo to decrypt the enpass INI entry, so a value for that entry
        /// must be encrypted with this same key.
        /// </summary>
        public static string getPKey()
        {
            return "REPLACE_WITH_32_CHARACTER_KEY_01";
        }

        public static string getSKey()
        {
            return "REPLACE_WITH_32_CHARACTER_KEY_02";
        }

        /// <summary>
        /// AES encryption of UTF-8 text, returned as Base64. The key string's UTF-8 bytes are used
        /// directly, so the key must encode to 16, 24 or 32 bytes, or setting Key throws. Both
        /// methods build the same 16-byte IV array, so DecryptString with the same key reverses the
        /// result.
        /// </summary>
        public static string EncryptString(string plainText, string key)
        {
            byte[] IV = new byte[16];
            byte[] encrypted;

            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = Encoding.UTF8.GetBytes(key);
                aesAlg.IV = IV;
                var encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);
                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream((Stream)msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        using (StreamWriter swEncrypt = new StreamWriter((Stream)csEncrypt))
                        {
                            swEncrypt.Write(plainText);
                        }
                        // Read after the writer's using block, because disposing the writer closes
                        // the CryptoStream, which writes the final padded block; reading any
                        // earlier would lose that block. MemoryStream.ToArray still works after
                        // the stream has been closed.
                        encrypted = msEncrypt.ToArray();
                    }
                }
            }
            return Convert.ToBase64String(encrypted);
        }

        /// <summary>
        /// Reverses EncryptString: Base64 to bytes, AES decryption with the same key and IV, then
        /// reading the result as text. Invalid Base64 throws FormatException, and a wrong key
        /// normally fails with a CryptographicException on padding.
        /// </summary>
        public static string DecryptString(string cipherText, string key)
        {
            byte[] IV = new byte[16];
            byte[] buffer = Convert.FromBase64String(cipherText);

            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = Encoding.UTF8.GetBytes(key);
                aesAlg.IV = IV;
                var decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);
                using (MemoryStream msDecrypt = new MemoryStream(buffer))
                {
                    using (CryptoStream csDecrypt = new CryptoStream((Stream)msDecrypt, decryptor, CryptoStreamMode.Read))
                    {
                        using (StreamReader srDecrypt = new StreamReader((Stream)csDecrypt))
                        {
                            return srDecrypt.ReadToEnd();
                        }
                    }
                }
            }
        }
        #endregion

        #region Print Convert

        /// <summary>
        /// When print_date_format_enabled is 1, returns the configured print_date_format (default
        /// dd/MM/yyyy) instead of pDefault.
        /// </summary>
        public static string GetPrintDateFormat(string pDefault)
        {
            string result = pDefault;
            bool tempOn = Common.GetSetting("print_date_format_enabled", "0") == "1";
            string tempFormat = Common.GetSetting("print_date_format", "dd/MM/yyyy");
            if (tempOn)
            {
                result = tempFormat;
            }
            return result;
        }

        /// <summary>
        /// When custom print dates are enabled, rewrites the first data binding of every label
        /// bound to a DateTime column of pDataTable to the configured format, such as
        /// {0:dd/MM/yyyy}. Fields in pExceptFieldList, and labels bound to other or unknown
        /// columns, keep their own format.
        /// </summary>
        public static void ChangeReportDateFormat(DevExpress.XtraReports.UI.XtraReport pReport, DataTable pDataTable, List<string> pExceptFieldList = null)
        {
            var tempOn = Common.GetSetting("print_date_format_enabled", "0") == "1";
            var tempFormat = Common.GetSetting("print_date_format", "dd/MM/yyyy");
            if (tempOn)
            {
                foreach (XRLabel xlabel in pReport.AllControls<XRLabel>())
                {
                    if (xlabel.DataBindings.Count > 0)
                    {
                        string dataMember = xlabel.DataBindings[0].DataMember;
                        if (!string.IsNullOrEmpty(dataMember))
                        {
                            if (pDataTable.Columns.Contains(dataMember) && pDataTable.Columns[dataMember].DataType == typeof(DateTime)
                                && (pExceptFieldList == null || !pExceptFieldList.Contains(dataMember)))
                            {
                                xlabel.DataBindings[0].FormatString = "{0:" + tempFormat + "}";
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region General Function

        /// <summary>
        /// Reads a DescriptionAttribute from an enum member, where pType is the enum type and
        /// pValue a value of it; a member without the attribute gives pDefault. pValue must be a
        /// defined member, because otherwise Enum.GetName gives null and GetField throws.
        /// </summary>
        public static string GetDescription(this Type pType, object pValue, string pDefault = "")
        {
            string name = Enum.GetName(pType, pValue);
            FieldInfo field = pType.GetField(name);
            DescriptionAttribute attribute = (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            if (attribute != null) return attribute.Description; 
            else return pDefault;
        }

        /// <summary>
        /// Maps a CLR type to a DbType for parameter binding; float maps to Decimal, and any
        /// unlisted type falls back to String.
        /// </summary>
        public static System.Data.DbType ToDBType(this Type pType)
        {
            System.Data.DbType dbType = System.Data.DbType.String;
            if (pType == typeof(string)) dbType = System.Data.DbType.String;
            else if (pType == typeof(short)) dbType = System.Data.DbType.Int16;
            else if (pType == typeof(int)) dbType = System.Data.DbType.Int32;
            else if (pType == typeof(long)) dbType = System.Data.DbType.Int64;
            else if (pType == typeof(decimal)) dbType = System.Data.DbType.Decimal;
            else if (pType == typeof(float)) dbType = System.Data.DbType.Decimal;
            else if (pType == typeof(float)) dbType = System.Data.DbType.Decimal;
            else if (pType == typeof(DateTime)) dbType = System.Data.DbType.DateTime;
            else if (pType == typeof(bool)) dbType = System.Data.DbType.Boolean;
            else if (pType == typeof(byte[])) dbType = System.Data.DbType.Binary;
            return dbType;
        }

        /// <summary>
        /// Maps a DbType to the CLR type used for values. All text kinds and Guid become string,
        /// the floating and money kinds become decimal, unsigned integers become the signed type of
        /// the same size, VarNumeric becomes long, and unlisted kinds become string.
        /// </summary>
        public static Type ToType(this System.Data.DbType pType)
        {
            Type providerType = typeof(string);
            switch (pType)
            {
                case System.Data.DbType.AnsiString:
                case System.Data.DbType.Guid:
                case System.Data.DbType.String:
                case System.Data.DbType.AnsiStringFixedLength:
                case System.Data.DbType.StringFixedLength:
                case System.Data.DbType.Xml:
                    providerType = typeof(string);
                    break;
                case System.Data.DbType.Binary:
                    providerType = typeof(byte[]);
                    break;
                case System.Data.DbType.Byte:
                case System.Data.DbType.SByte:
                    providerType = typeof(byte);
                    break;
                case System.Data.DbType.Boolean:
                    providerType = typeof(bool);
                    break;
                case System.Data.DbType.Date:
                case System.Data.DbType.DateTime:
                case System.Data.DbType.Time:
                case System.Data.DbType.DateTime2:
                    providerType = typeof(DateTime);
                    break;
                case System.Data.DbType.Currency:
                case System.Data.DbType.Decimal:
                case System.Data.DbType.Double:
                case System.Data.DbType.Single:
                    providerType = typeof(decimal);
                    break;
                case System.Data.DbType.Int16:
                case System.Data.DbType.UInt16:
                    providerType = typeof(short);
                    break;
                case System.Data.DbType.Int32:
                case System.Data.DbType.UInt32:
                    providerType = typeof(int);
                    break;
                case System.Data.DbType.Int64:
                case System.Data.DbType.UInt64:
                case System.Data.DbType.VarNumeric:
                    providerType = typeof(long);
                    break;
                case System.Data.DbType.Object:
                    providerType = typeof(object);
                    break;
                case System.Data.DbType.DateTimeOffset:
                    providerType = typeof(TimeSpan);
                    break;
                default:
                    break;
            }
            return providerType;
        }

        /// <summary>
        /// Encodes the image in its original RawFormat through a Bitmap copy; a RawFormat that GDI+
        /// has no encoder for throws here.
        /// </summary>
        public static byte[] ToByteArray(this Image pImage)
        {
            byte[] fileData = null;
            using (MemoryStream ms = new MemoryStream(1024))
            {
                Image clonedBmp = new Bitmap(pImage);
                clonedBmp.Save(ms, pImage.RawFormat);

                ms.Position = 0;
                fileData = ms.ToArray();

                ms.Close();
            }
            return fileData;
        }

        /// <summary>
        /// Decodes bytes into an Image with Image.FromStream; invalid data throws
        /// ArgumentException.
        /// </summary>
        public static Image ToImage(this byte[] pData)
        {
            Image image = null;
            using (MemoryStream ms = new MemoryStream(pData))
            {
                image = Image.FromStream(ms);
                ms.Close();
            }
            return image;
        }

        /// <summary>
        /// SQL Server compatibility level of the configured database, such as 110 or 140. Returns 0
        /// when the query fails, as it does on other engines, or when the database is not listed.
        /// </summary>
        public static int GetDataLevel()
        {
            int returnValue = 0;
            try
            {
                var dt = DBController.Fill(string.Format("SELECT name, compatibility_level FROM sys.databases where name = '{0}'", ReplaceSqlQuote(Common.GetDatabaseInfo().Database)));
                if (dt.Rows.Count > 0)
                {
                    returnValue = Convert.ToInt32(dt.Rows[0]["compatibility_level"]);
                }
            }
            catch (Exception ex)
            {
            }
            return returnValue;
        }

        /// <summary>
        /// Opens a file or folder with the desktop's handler and returns the started process. On
        /// Unix the name is quoted so that a path containing spaces reaches xdg-open as one
        /// argument, and pArgs is not passed on that path.
        /// </summary>
        public static System.Diagnostics.Process OpenFile(string pFileName, string pArgs = "")
        {
            // Mono's shell execute finds the desktop's opener for a file or folder but never starts it.
            if (Environment.OSVersion.Platform == PlatformID.Unix) return System.Diagnostics.Process.Start("xdg-open", "\"" + pFileName + "\"");
            return System.Diagnostics.Process.Start(pFileName, pArgs);
        }

        /// <summary>
        /// Builds a date, moving an impossible day to the last day of the month, so day 31 in a
        /// 30-day month gives day 30. The check goes through yyyy-MM-dd text, and an invalid month
        /// still throws from DaysInMonth.
        /// </summary>
        public static System.DateTime TryGetDate(int pYear, int pMonth, int pDay)
        {
            string tempString = string.Format("{0}-{1}-{2}", pYear.ToString("0000"), pMonth.ToString("00"), pDay.ToString("00"));
            if (IsValidDate(tempString))
            {
                return new DateTime(pYear, pMonth, pDay);
            }
            else
            {
                return new DateTime(pYear, pMonth, DateTime.DaysInMonth(pYear, pMonth));
            }
        }

        public static bool IsValidDate(string pDateString)
        {
            DateTime tempResult;
            return DateTime.TryParseExact(pDateString, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out tempResult);
        }

        /// <summary>
        /// Column value, or pDefault when the value is DBNull; a missing column throws from IsNull.
        /// </summary>
        public static object GetValueByDefault(this DataRow pDataRow, string pFieldName, object pDefault)
        {
            if (pDataRow.IsNull(pFieldName))
            {
                return pDefault;
            }
            return pDataRow[pFieldName];
        }
        /// <summary>
        /// Random lower-case string in which position i takes the letter at index r.Next(i, pCount
        /// - 1). With the default of 10, positions 0 to 7 draw from the first nine letters at or
        /// after their own position, and positions 8 and 9 always get i and j.
        /// </summary>
        public static string GetRandString(int pCount = 10)
        {
            string result = "";
            Random r = new Random();
            string chars = "abcdefghijklmnopqrstuvwxyz";
            for (int i = 0; i < pCount; i++)
            {
                result += chars[r.Next(i, pCount - 1)];
            }
            return result;
        }

        /// <summary>
        /// Parses JSON into dynamic Newtonsoft tokens (JObject, JArray or a single value), or
        /// returns null when parsing throws.
        /// </summary>
        public static dynamic DeserializeDynamic(this string pValue)
        {
            try
            {
                return JsonConvert.DeserializeObject(pValue);
            }
            catch (Exception ex)
            {
            }
            return null;
        }

        /// <summary>
        /// Deserializes to T but returns the result as dynamic; parse errors give null.
        /// </summary>
        public static dynamic DeserializeDynamic<T>(this string pValue)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(pValue);
            }
            catch (Exception ex)
            {
            }
            return null;
        }

        /// <summary>
        /// Typed deserialization that returns pDefault on any exception. JSON that parses to null,
        /// such as the literal null, still returns null rather than pDefault.
        /// </summary>
        public static T DeserializeObject<T>(this string pValue, T pDefault)
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(pValue);
            }
            catch (Exception ex)
            {
            }
            return pDefault;
        }

        /// <summary>
        /// Truncates pAmount to pDecimal places, then adds one unit in the last place when the
        /// cut-off remainder is at least pCarryAmount. For example, 12.345 with 2 places truncates
        /// to 12.34; the remainder of 0.005 meets a carry of 0.005 and gives 12.35, while a carry
        /// of 0.009 leaves 12.34. Floor rounds toward minus infinity, so -12.345 first becomes
        /// -12.35 and then -12.34.
        /// </summary>
        public static decimal Rounding(decimal pAmount, int pDecimal, decimal pCarryAmount)
        {
            decimal result = pAmount;
            decimal decimalUnit = Convert.ToDecimal(Math.Pow(10, pDecimal));
            result = Math.Floor(pAmount * decimalUnit) / decimalUnit;
            if (pAmount - result >= pCarryAmount)
            {
                result += Convert.ToDecimal(Math.Pow(10, pDecimal * -1));
            }
            return result;
        }

        /// <summary>
        /// Prorates the newest FloorPlanExpense of pType for a flat, newest by flx_datetime,
        /// through GetProportionPriceByFloorPlanExpense; returns 0 when the flat has none.
        /// </summary>
        public static double GetProportionPriceByFlat(string pExpression, long pFlatAutoID, ContractExpenseType pType = ContractExpenseType.Rent)
        {
            double result = 0;
            DataTable dt = DBController.Fill(string.Format(@"select FloorPlanExpense.*
                                                                            ,flat_paidtype , Flat.flat_startdate, Flat.flat_enddate, Flat.flat_rental_size1 as price
                                                                            from 
                                                                            FloorPlanExpense
                                                                            inner join Flat on Flat._auto_id = FloorPlanExpense.flx_flat_auto_id
                                                                            where Flat._auto_id = {0}
                                                                            and flx_type = {1}
                                                                            order by flx_datetime desc
                                                                            ", pFlatAutoID, (int)pType));
            if (dt.Rows.Count > 0)
            {
                long tempAutoID = Convert.ToInt64(dt.Rows[0]["_auto_id"]);
                result = Common.GetProportionPriceByFloorPlanExpense(pExpression, tempAutoID);
            }

            return result;
        }

        /// <summary>
        /// Loads one FloorPlanExpense together with its flat's paid type, contract dates and
        /// flat_rental_size1 as the price, then evaluates pExpression over them; returns 0 when the
        /// row is missing. All four dates must be non-NULL, because Convert.ToDateTime throws on
        /// DBNull.
        /// </summary>
        public static double GetProportionPriceByFloorPlanExpense(string pExpression, long pAutoID)
        {
            double result = 0;
            DataTable dt = DBController.Fill(string.Format(@"select FloorPlanExpense.*
                                                                            ,flat_paidtype , Flat.flat_startdate, Flat.flat_enddate, Flat.flat_rental_size1 as price
                                                                            from 
                                                                            FloorPlanExpense
                                                                            inner join Flat on Flat._auto_id = FloorPlanExpense.flx_flat_auto_id
                                                                            where FloorPlanExpense._auto_id = {0}
                                                                            ", pAutoID));
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                PaidType tempType = (PaidType)dr.GetValue("flat_paidtype", (int)PaidType.Monthly);
                double tempPrice = Convert.ToDouble(dr.GetValue("price", 0));
                DateTime tempContractStartDate = Convert.ToDateTime(dr["flat_startdate"]);
                DateTime tempContractEndDate = Convert.ToDateTime(dr["flat_enddate"]);
                DateTime tempItemStartDate = Convert.ToDateTime(dr["flx_datetime"]);
                DateTime tempItemEndDate = Convert.ToDateTime(dr["flx_enddatetime"]);
                result = GetProportionPrice(pExpression, tempType, tempPrice
                                             , tempContractStartDate, tempContractEndDate
                                             , tempItemStartDate, tempItemEndDate);
            }
            return result;
        }

        /// <summary>
        /// Evaluates a pricing formula with DynamicExpresso, exposing Price, the contract and item
        /// dates, inclusive day counts, the next billing start and the days in each end month. Any
        /// evaluation error returns pPrice unchanged. Day counts add 1 so that both ends count, so
        /// an item running from the 1st to the 31st gives ItemDaysDiff 31.
        /// </summary>
        public static double GetProportionPrice(string pExpression, PaidType pType, double pPrice, DateTime pContractStartDate, DateTime pContractEndDate, DateTime pItemStartDate, DateTime pItemEndDate)
        {
            double result = pPrice;
            TimeSpan tempContractTimeSpan = (pContractEndDate.Date - pContractStartDate.Date);
            TimeSpan tempItemTimeSpan = (pItemEndDate.Date - pItemStartDate.Date);
            TimeSpan tempLastItemTimeSpan = (pContractEndDate.Date - pItemStartDate.Date);
            int tempY = pItemStartDate.Year; int tempM = pItemStartDate.Month; int tempD = pItemStartDate.Day;
            // NextStartDate is the item start moved on by one period. Monthly keeps the day in the
            // following month, rolling the year over after December, and Yearly keeps the same
            // date in the next year. Daily takes the day after the start and adds one more to its
            // day number, and TryGetDate pulls a day that overflows back to that month's end.
            switch (pType)
            {
                case PaidType.Daily:
                    tempY = pItemStartDate.AddDays(1).Year; tempM = pItemStartDate.AddDays(1).Month; tempD = pItemStartDate.AddDays(1).Day + 1;
                    break;
                case PaidType.Monthly:
                    tempM++;
                    if (tempM > 12)
                    {
                        tempM = 1;
                        tempY++;
                    }
                    break;
                case PaidType.Yearly:
                    tempY++;
                    break;
                default:
                    break;
            }
            DateTime tempNextStartDate = TryGetDate(tempY, tempM, tempD);

            DynamicExpresso.Interpreter tempInterpreter = new DynamicExpresso.Interpreter();
            tempInterpreter.Reference(typeof(Math));
            tempInterpreter.Reference(typeof(DateTime));
            tempInterpreter.SetVariable("Price", pPrice);
            tempInterpreter.SetVariable("ContractStartDate", pContractStartDate.Date);
            tempInterpreter.SetVariable("ContractEndDate", pContractEndDate.Date);
            tempInterpreter.SetVariable("ContractDaysDiff", tempContractTimeSpan.TotalDays + 1);
            tempInterpreter.SetVariable("ItemStartDate", pItemStartDate.Date);
            tempInterpreter.SetVariable("ItemEndDate", pItemEndDate.Date);
            tempInterpreter.SetVariable("ItemDaysDiff", tempItemTimeSpan.TotalDays + 1);
            tempInterpreter.SetVariable("LastItemDateDiff", tempLastItemTimeSpan.TotalDays + 1);
            tempInterpreter.SetVariable("NextStartDate", tempNextStartDate.Date);
            tempInterpreter.SetVariable("ContractEndDaysInMonth", DateTime.DaysInMonth(pContractEndDate.Year, pContractEndDate.Month));
            tempInterpreter.SetVariable("ItemEndDaysInMonth", DateTime.DaysInMonth(pItemEndDate.Year, pItemEndDate.Month));
            try
            {
                // The default formula prorates by the days remaining: with Price 310, ItemDaysDiff
                // 31 and LastItemDateDiff 11 it gives Math.Round(11 * 310 / 31, 0) = 110.
                // Math.Round on a double rounds halves to the even neighbour.
                if (string.IsNullOrEmpty(pExpression)) pExpression = @"Math.Round( LastItemDateDiff * Price / ItemDaysDiff, 0 )";

                var queryResult = tempInterpreter.Eval(pExpression);
                result = Convert.ToDouble(queryResult);
            }
            catch (Exception ex)
            {
            }
            return result;
        }

        /// <summary>
        /// Groups that may have numbering templates; each one gets a default row in
        /// GetFormatNextNumberDataTable.
        /// </summary>
        public static List<string> GetFormatNextNumberGroupList()
        {
            List<string> groupList = new List<string>();
            groupList.Add("customer");
            groupList.Add("invoice");
            groupList.Add("contract");
            groupList.Add("outstanding");
            groupList.Add("receipt");
            return groupList;
        }

        /// <summary>
        /// Builds the template table with one default row per group: date type transaction, a
        /// format made of the group's first three letters in upper case plus -{yyyy}{MM}-{000} (so
        /// invoice gives INV-{yyyy}{MM}-{000}), and enabled false. The rows are round-tripped
        /// through JSON to get typed columns named group, date_type, format and enabled. Unless
        /// pKeepDefaultList is set the defaults are then cleared, and the JSON stored in the
        /// auto_number setting is merged in by group; a merge error is swallowed and leaves the
        /// table as it was.
        /// </summary>
        public static DataTable GetFormatNextNumberDataTable(bool pKeepDefaultList = false)
        {
            DataTable dt = null;
            string tempValue = Common.GetSetting("auto_number", "");
            List<object> list = new List<object>();
            foreach (var v in GetFormatNextNumberGroupList())
            {
                dynamic tempObj = new System.Dynamic.ExpandoObject();
                tempObj.group = v;
                tempObj.date_type = "transaction";
                tempObj.format = v.Substring(0, 3).ToUpper() + "-{yyyy}{MM}-{000}";
                tempObj.enabled = false;
                list.Add(tempObj);
            }
            string tempValue2 = JsonConvert.SerializeObject(list.ToArray());
            dt = JsonConvert.DeserializeObject<DataTable>(tempValue2);
            if (!pKeepDefaultList)
            {
                dt.Rows.Clear ();
            }
            if (!string.IsNullOrEmpty(tempValue))
            {
                try
                {
                    // group becomes the primary key, so Merge overwrites the default row of the
                    // same group instead of appending a duplicate.
                    dt.PrimaryKey = new DataColumn[] { dt.Columns["group"] };
                    dt.Merge(JsonConvert.DeserializeObject<DataTable>(tempValue));
                }
                catch (Exception ex) { 
                }
            }

            return dt;
        }

        /// <summary>
        /// Generates a number from the enabled template of pGroup, or returns an empty string when
        /// the group has no enabled template; the code methods above treat an empty string as the
        /// signal to use their counter instead.
        /// </summary>
        public static string GetFormatNextNumberByGroup(string pGroup, DateTime pToday, DateTime pTranDate, bool pPeek = false, bool pNoFormat = false)
        {
            string value = "";
            DataTable dt = GetFormatNextNumberDataTable();
            if (dt != null)
            {
                DataView dv = new DataView(dt);
                // group and enabled are column names in the merged table, and only the first
                // matching row is used.
                dv.RowFilter = string.Format("group='{0}' and enabled=true", pGroup);
                if (dv.Count > 0)
                {
                    string tempFormat = dv[0]["format"].ToString();
                    string tempDateType = dv[0]["date_type"].ToString();
                    value = GetFormatNextNumber(pGroup, tempFormat, pToday, pTranDate, tempDateType, pPeek, "", pNoFormat);
                }
            }
            return value;
        }

        /// <summary>
        /// Expands a template. Date tokens are filled from pTranDate when pDateType is transaction
        /// and from pToday otherwise, and the first run of zeros inside braces becomes the counter,
        /// padded to that width. The counter is stored in AutoNumber under the template with its
        /// counter token replaced by {num}, so a template containing {yyyy}{MM} restarts its
        /// numbering every month. A template without a zero token returns only the date-expanded
        /// text and advances nothing.
        /// </summary>
        public static string GetFormatNextNumber(string pGroup, string pFormat, DateTime pToday, DateTime pTranDate, string pDateType, bool pPeek = false, string pValue = "", bool pNoFormat = false, bool pReturnKey = false)
        {
            string value = pFormat;
            DateTime tempDate = pDateType == "transaction" ? pTranDate : pToday;
            value = value.Replace("{yyyy}", tempDate.ToString("yyyy"));
            value = value.Replace("{yy}", tempDate.ToString("yy"));
            value = value.Replace("{MM}", tempDate.Month.ToString("00"));
            value = value.Replace("{M}", tempDate.Month.ToString("0"));
            value = value.Replace("{dd}", tempDate.Day.ToString("00"));
            value = value.Replace("{d}", tempDate.Day.ToString("0"));
            // Matches the zeros between braces, such as 000 in {000}; the pattern runs on the
            // original template.
            var tempMatch = Regex.Match(pFormat, "(?<=\\{)(0+)(?=\\})");
            if (tempMatch.Success)
            {
                string tempFind = string.Concat(new string[] { "{", tempMatch.Value, "}" });
                string tempGroup = value.Replace(tempFind, "{num}");
                int tempNo = 1;
                // An explicit pValue is inserted as is, without touching AutoNumber and without
                // padding.
                if (!string.IsNullOrEmpty(pValue))
                {
                    value = value.Replace(tempFind, pValue);
                }
                else
                {
                    string tempUpdate = "";
                    var dt = DBController.Fill(string.Format("select * from AutoNumber where auto_key = '{0}' and auto_type = '{1}'", ReplaceSqlQuote(tempGroup, pGroup)));
                    // An existing counter row supplies the number and is incremented in place; for
                    // a new key the number starts at 1 and the inserted row holds 2, the next
                    // value.
                    if (dt.Rows.Count > 0)
                    {
                        var tempAutoID = Convert.ToInt32(dt.Rows[0]["_auto_id"]);
                        tempNo = Convert.ToInt32(dt.Rows[0]["auto_next_value"]);
                        tempUpdate = string.Format(@"update AutoNumber set auto_next_value=auto_next_value+1 where _auto_id = {0}"
                           , tempAutoID);
                    }
                    else
                    {
                        tempUpdate = string.Format("insert into AutoNumber (auto_key, auto_type, auto_next_value) values ('{0}','{1}',{2}) "
                            , ReplaceSqlQuote(tempGroup, pGroup, tempNo + 1));
                    }
                    // The zero run is used as a custom numeric format, so 000 turns 7 into 007,
                    // while 1234 stays 1234.
                    value = value.Replace(tempFind, tempNo.ToString(tempMatch.Value));
                    // A peek builds the same text but skips the write, so the next real call
                    // returns the same number.
                    if (!pPeek)
                    {
                        DBController.ExecuteQuery(tempUpdate);
                    }
                    // pNoFormat returns the bare number and pReturnKey returns the counter key;
                    // when both are set the key wins, because it is assigned last. For example,
                    // INV-{yyyy}{MM}-{000} with a March transaction date and a fresh counter gives
                    // INV-<year>03-001 and stores 2 under INV-<year>03-{num}.
                    if (pNoFormat)
                    {
                        value = tempNo.ToString();
                    }
                    if (pReturnKey)
                    {
                        value = tempGroup;
                    }
                }

            }
            return value;
        }

        #endregion
    }
}
