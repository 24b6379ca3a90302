// Stand-in for the maker's EvlaViaCore database layer, working on MariaDB.
namespace EvlaViaCore.Database
{
    /// <summary>
    /// Where a DBController connects. Type holds DatabaseType.X.ToString(). For VistaDB, Server
    /// is the database file; for the server kinds it is "host", "host\instance" or "host,port".
    /// </summary>
    public class DatabaseInfo
    {
        public string Type { get; set; } = "";
        public string Server { get; set; } = "";
        public string Database { get; set; } = "";
        public string User { get; set; } = "";
        public string Password { get; set; } = "";

        public override string ToString()
        {
            return string.Format("{0}: {1} / {2} ({3})", Type, Server, Database, User);
        }
    }
}
