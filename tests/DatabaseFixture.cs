using System;
using System.Diagnostics;
using System.IO;
using EvlaViaCore.General;
using Xunit;

namespace rental.Tests
{
    /// <summary>
    /// A fresh database rental_test (and rental_test_blob) from src/schema.sql on the MariaDB that
    /// scripts/db.sh runs, and a setting.ini beside the program that points at it.
    /// </summary>
    public class DatabaseFixture
    {
        public static readonly string Database = Environment.GetEnvironmentVariable("RENTAL_TEST_DB") ?? "rental_test";

        /// <summary>
        /// The first-commit source folder, where schema.sql ships.
        /// </summary>
        public static readonly string Source = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../src"));

        public DatabaseFixture()
        {
            Mariadb("", string.Format("drop database if exists {0}; create database {0} character set utf8mb4; drop database if exists {0}_blob; create database {0}_blob character set utf8mb4;", Database));
            Mariadb(Database, File.ReadAllText(Path.Combine(Source, "schema.sql")));
            Mariadb(Database + "_blob", File.ReadAllText(Path.Combine(Source, "schema_blob.sql")));
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "setting.ini"),
                string.Format("db=mssql\nserver=localhost\ndatabase={0}\nuser=rental\npass=rental\n", Database));
            Message.Answer = (text, type) => System.Windows.Forms.DialogResult.OK;
            // The program finds its files beside its entry assembly (Common.GetAppPath), which the
            // test runner's domain lacks: running this test program's start sets it.
            if (System.Reflection.Assembly.GetEntryAssembly() == null) AppDomain.CurrentDomain.ExecuteAssembly(typeof(DatabaseFixture).Assembly.Location);
            Assert.True(Common.InitConnection());
            // The program's own schema upgrade, as Program.Main runs it after connecting.
            typeof(Program).GetMethod("Upgrade", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, null);
        }

        /// <summary>
        /// Runs SQL through the mariadb client as the program's user.
        /// </summary>
        public static void Mariadb(string pDatabase, string pSql)
        {
            var info = new ProcessStartInfo("mariadb", "--protocol=tcp -h 127.0.0.1 -u rental -prental " + pDatabase)
            {
                RedirectStandardInput = true,
                RedirectStandardError = true,
                UseShellExecute = false
            };
            using (var process = Process.Start(info))
            {
                process.StandardInput.Write(pSql);
                process.StandardInput.Close();
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                if (process.ExitCode != 0) throw new InvalidOperationException(error);
            }
        }
    }

    [CollectionDefinition("db")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture>
    {
    }
}
