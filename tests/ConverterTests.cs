using System;
using System.Collections.Generic;
using rental.Master.DB;
using Xunit;

namespace rental.Tests
{
    [Collection("db")]
    public class ConverterTests
    {
        /// <summary>
        /// The test program's start. With "convert" it runs the copy in a domain whose entry
        /// assembly is this program, as the program's own start gives Common.GetAppPath; it prints
        /// the errors and ends with 0 when it finished. Without it, it only makes this program the
        /// entry assembly of the domain that runs it (see DatabaseFixture).
        /// </summary>
        public static int Main(string[] pArgs)
        {
            if (pArgs.Length == 0 || pArgs[0] != "convert") return 0;
            var errors = new List<string>();
            bool finished = false;
            var converter = new Converter();
            converter.UpdateError += (s, e) => errors.Add(e.ErrorMessage);
            converter.UpdateFinished += (s, e) => finished = true;
            Common.InitConnection();
            converter.ImportDataTable();
            errors.ForEach(Console.WriteLine);
            return finished && errors.Count == 0 ? 0 : 1;
        }

        [Fact]
        public void CopiesTheSingleFileDatabaseIntoTheServerDatabase()
        {
            // The single-file database memdbfee.vdb3 is the MariaDB database memdbfee, here with the
            // test database's name before it, so the program's own file stays as it is.
            string single = DatabaseFixture.Database + "_memdbfee";
            Environment.SetEnvironmentVariable("RENTAL_FILE_DB_PREFIX", DatabaseFixture.Database + "_");
            DatabaseFixture.Mariadb("", string.Format("drop database if exists {0}; create database {0} character set utf8mb4;", single));
            DatabaseFixture.Mariadb(single, System.IO.File.ReadAllText(System.IO.Path.Combine(DatabaseFixture.Source, "schema.sql")));
            DatabaseFixture.Mariadb(single, "insert into Building (_auto_id, blg_name, blg_address) values (41, '大廈甲', 'O''Road 1');");
            Common.DBController.ExecuteQuery("insert into Building (blg_name) values ('removed by the copy')");

            var domain = AppDomain.CreateDomain("converter", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                Assert.Equal(0, domain.ExecuteAssembly(typeof(ConverterTests).Assembly.Location, new[] { "convert" }));
            }
            finally
            {
                AppDomain.Unload(domain);
                Environment.SetEnvironmentVariable("RENTAL_FILE_DB_PREFIX", null);
                DatabaseFixture.Mariadb("", "drop database " + single);
            }

            var rows = Common.DBController.Fill("select * from Building");
            Assert.Equal(1, rows.Rows.Count);
            Assert.Equal(41L, Convert.ToInt64(rows.Rows[0]["_auto_id"]));
            Assert.Equal("O'Road 1", rows.Rows[0]["blg_address"]);
            Assert.Equal(1, Common.DBController.Fill("select * from [User] where usr_login = 'admin'").Rows.Count);
        }
    }
}
