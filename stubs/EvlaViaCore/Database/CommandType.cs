// Stand-in for the maker's EvlaViaCore database layer, working on MariaDB.
namespace EvlaViaCore.Database
{
    /// <summary>
    /// How a CommandInfo is meant. The callers use all three for inserts and updates, and the
    /// default (Text) for selects too, so DBController.Execute runs every kind the same way:
    /// the statement is executed, and when it returns rows they go to ResultDataTable.
    /// </summary>
    public enum CommandType
    {
        Text,
        Query,
        Execute,
    }
}
