// Stand-in for the maker's EvlaViaCore database layer, working on MariaDB.
using System.Collections.Generic;
using System.Data;

namespace EvlaViaCore.Database
{
    /// <summary>
    /// One statement for DBController.Execute, with its parameters ("@0", "@name" ...) and, after
    /// running, its results.
    /// </summary>
    public class CommandInfo
    {
        /// <param name="pSql">the statement (T-SQL as the callers write it)</param>
        /// <param name="pType">see CommandType; all kinds run the same way</param>
        /// <param name="pIsInsert">true for an insert whose new auto id is wanted in ResultAutoID</param>
        public CommandInfo(string pSql, CommandType pType = CommandType.Text, bool pIsInsert = false)
        {
            Sql = pSql ?? "";
            Type = pType;
            IsInsert = pIsInsert;
        }

        public string Sql { get; set; }

        public CommandType Type { get; set; }

        /// <summary>The constructor's third argument: read the new auto id after running.</summary>
        public bool IsInsert { get; set; }

        /// <summary>Parameters, usually made by DBController.GetParameter.</summary>
        public List<IDbDataParameter> ParameterList { get; } = new List<IDbDataParameter>();

        /// <summary>The new auto id (LAST_INSERT_ID()) when IsInsert was true and the run succeeded; else -1.</summary>
        public long ResultAutoID { get; set; } = -1;

        /// <summary>The rows the statement returned (a select); null when it returned none.</summary>
        public DataTable ResultDataTable { get; set; }

        /// <summary>Rows changed by the statement.</summary>
        public int AffectedRows { get; set; }

        /// <summary>The error of the last run, "" when it succeeded.</summary>
        public string ErrorMessage { get; set; } = "";

        /// <summary>True when the last run failed.</summary>
        public bool IsError => ErrorMessage.Length > 0;

        public override string ToString() => Sql;
    }
}
