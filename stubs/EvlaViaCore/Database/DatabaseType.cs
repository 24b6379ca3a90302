// Stand-in for the maker's EvlaViaCore database layer, working on MariaDB.
namespace EvlaViaCore.Database
{
    /// <summary>
    /// Kinds of database a DatabaseInfo.Type names (it holds one of these as a string).
    /// VistaDB is the single-file database: DatabaseInfo.Server is the file path. The others
    /// are servers reached through Server/Database/User/Password.
    /// </summary>
    public enum DatabaseType
    {
        VistaDB,
        MSSQL,
        Single,
        Server,
    }
}
