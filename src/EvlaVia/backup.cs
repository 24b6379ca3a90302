using System;
using System.IO;
using EvlaViaCore.General;
using rental;
using memdb;
using EvlaViaCore.Database;

namespace EvlaVia
{
    /// <summary>
    /// Runs the database backup at most once per server date. A row in BackupLog for that date
    /// marks the main backup as done.
    /// </summary>
    public static class backup
    {
        public static bool Backup()
        {
            bool isOK = false;
            // The date comes from the database server, so the schedule check and the BackupLog key
            // follow the server's clock rather than this machine's.
            DateTime dtNow = rental.Common.DBController.GetSystemDateTime();
            if (CheckDate(dtNow))
            {
                int ctRecord = rental.Common.DBController.ExecuteScalar<int>(string.Format
                    (@"select isnull( count(*),0 ) from BackupLog where bak_date = '{0}'", 
                        dtNow.ToString("yyyy/MM/dd")));
                if (ctRecord <= 0)
                {
                    string strInsert = string.Format
                    (@"INSERT INTO [BackupLog]
                                       ([bak_date])
                                 VALUES
                                       ('{0}')", dtNow.ToString("yyyy/MM/dd"));
                    
                    // The log row is inserted only when the main backup succeeds, so a failed run
                    // is attempted again on the next call that same day.
                    if (StartBackup(rental.Common.GetDatabaseInfo()))
                    {
                        rental.Common.DBController.ExecuteQuery(strInsert);
                    }

                    // The blob database is backed up in the same pass, but its result writes no
                    // BackupLog row.
                    if (rental.Common.CheckBlobDB())
                    {
                        var di = rental.Common.GetBlobDatabaseInfo();
                        var db = new EvlaViaCore.Database.DBController();
                        db.Init(di);
                        try
                        {
                            db.Open();
                            if (StartBackup(di))
                            {
                            }

                        }
                        catch (Exception)
                        {
                            isOK = false;
                        }

                    }
                }
            }
            return isOK;                   
        }
              
        /// <summary>
        /// The default schedule is Tuesday and Friday. A non-empty "day" ini value replaces it,
        /// using digits 0 (Sunday) to 6 (Saturday). For example, "135" means Monday, Wednesday and
        /// Friday.
        /// </summary>
        private static bool CheckDate(DateTime pDate)
        {
            bool isOK = pDate.DayOfWeek == DayOfWeek.Tuesday || pDate.DayOfWeek == DayOfWeek.Friday;
            if (memdb.main.INIFile.ContainsKey("day"))
            {
                string day = memdb.main.INIFile["day"];
                if (!string.IsNullOrEmpty(day))
                {
                    isOK = false;
                    if (pDate.DayOfWeek == DayOfWeek.Monday) isOK = day.Contains("1");
                    if (pDate.DayOfWeek == DayOfWeek.Tuesday) isOK = day.Contains("2");
                    if (pDate.DayOfWeek == DayOfWeek.Wednesday) isOK = day.Contains("3");
                    if (pDate.DayOfWeek == DayOfWeek.Thursday) isOK = day.Contains("4");
                    if (pDate.DayOfWeek == DayOfWeek.Friday) isOK = day.Contains("5");
                    if (pDate.DayOfWeek == DayOfWeek.Saturday) isOK = day.Contains("6");
                    if (pDate.DayOfWeek == DayOfWeek.Sunday) isOK = day.Contains("0");
                }
            }
            return isOK;
        }



        /// <summary>
        /// A null pInfo falls back to GetINI. A missing path, server or database writes an error to
        /// log.ini and returns false.
        /// </summary>
        static bool StartBackup(DatabaseInfo pInfo = null)
        {
            bool isOK = false;

                string pPath = "";
                
                var di = pInfo;
                if (di == null)
                {
                    di = GetINI();
                }

                if (memdb.main.INIFile.ContainsKey("backpath"))
                {
                    pPath = memdb.main.INIFile["backpath"];
                }
                // "path" is read after "backpath", so when both keys exist "path" wins.
                if (memdb.main.INIFile.ContainsKey("path"))
                {
                    pPath = memdb.main.INIFile["path"];
                }

                if (string.IsNullOrEmpty(pPath))
                {
                    WriteLog("Error", "No Path (backpath/path)");
                    return isOK;
                }
                if (string.IsNullOrEmpty(di.Server))
                {
                    WriteLog("Error", "No Server (server)");
                    return isOK;
                }
                if (string.IsNullOrEmpty(di.Database))
                {
                    WriteLog("Error", "No Database (database)");
                    return isOK;
                }

                // The name is backup_{database}_{yyyyMM}_{weekday}.bak, using the local clock. The
                // same database, month and weekday always give the same file name.
                pPath = System.IO.Path.Combine(pPath,
                    string.Format(@"backup_{1}_{0:yyyyMM}_{2}.bak",
                                    DateTime.Now, di.Database, (int)(DateTime.Now.DayOfWeek)));
                var db = new EvlaViaCore.Database.DBController();
                db.Init(di);
                DevExpress.XtraSplashScreen.SplashScreenManager.ShowDefaultWaitForm("資料備份", "資料備份中...請等候。");
                System.Threading.Thread.Sleep(1000);
                
                try
                {
                    using (db.Open())
                    {
                        isOK = db.BackupDatabase(di.Database, pPath);
                        WriteLog(isOK ? "Success" : "Fail", pPath);
                    }
                }
                catch (Exception ex)
                {
                    WriteLog("Error", ex.Message);
                }
                // The wait form is closed after the try/catch, so it also closes when the backup
                // throws.
                DevExpress.XtraSplashScreen.SplashScreenManager.CloseDefaultWaitForm();

                return isOK;

        }

        static void WriteLog(string pStatus, string pMessage)
        {
            string strLog = string.Format("[{0:yyyy/MM/dd HH:mm:ss}] {1}: {2}\r\n", DateTime.Now, pStatus, pMessage);
            // The relative path resolves against the current working directory.
            File.AppendAllText("log.ini", strLog);
        }

        /// <summary>
        /// Only a "db" value equal to "mssql" (case-insensitive) fills the fields. Otherwise the
        /// info stays empty, and StartBackup rejects it for having no server.
        /// </summary>
        static DatabaseInfo GetINI()
        {
            var di = new DatabaseInfo();
            if (string.Compare(memdb.main.INIFile["db"], "mssql", true) == 0)
            {
                di.Type = DatabaseType.MSSQL.ToString();
                di.Server = @"localhost\sqlexpress";
                if (memdb.main.INIFile.ContainsKey("server")) di.Server = memdb.main.INIFile["server"];
                if (memdb.main.INIFile.ContainsKey("database")) di.Database = memdb.main.INIFile["database"];
                di.User = "sa";
                di.Password = "YOUR_DB_PASSWORD";
              
            }
            return di;
        }
    }
}
