// Stand-in for the maker's EvlaViaCore database layer, working on MariaDB: the T-SQL that MariaDB lacks.
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace EvlaViaCore.Database
{
    /// <summary>
    /// Rewrites the few T-SQL constructs the program sends that MariaDB (in sql_mode MSSQL, which
    /// already accepts [bracketed] names) does not understand. Quoted names are never touched,
    /// comments are dropped, and in 'string literals' only a backslash is doubled (it is an
    /// ordinary character in T-SQL, an escape in MariaDB).
    ///   isnull(a,b)                    -> ifnull(a,b)
    ///   getdate()                      -> now()
    ///   len(x)                         -> char_length(x)
    ///   datediff(day, a, b)            -> datediff(b, a)
    ///   select [distinct] top n ...    -> select [distinct] ... limit n   (end of that statement or subquery)
    ///   SET IDENTITY_INSERT t ON|OFF   -> nothing (explicit ids can always be inserted)
    ///   IDENTITY(1,1)                  -> AUTO_INCREMENT
    ///   nvarchar(MAX), varchar(MAX)    -> longtext
    ///   varbinary(MAX)                 -> longblob
    ///   format(d, 'yyyy-MM')           -> date_format(d, '%Y-%m')   (yyyy, MM, dd date patterns)
    ///   sys.databases                  -> the schemata, at compatibility level 150 (what MariaDB answers)
    /// and only in CREATE TABLE / ALTER TABLE statements:
    ///   [bigint], [nvarchar] ...       -> bigint, varchar ... (bracketed type names)
    ///   nvarchar(n), nchar(n)          -> varchar(n), char(n) (so the columns stay utf8mb4)
    /// </summary>
    internal static class TSqlRewriter
    {
        const char Open = '\u0001', Close = '\u0002';
        const RegexOptions Opt = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;

        static readonly Regex Ddl = new Regex(@"^\s*(create|alter)\s+table\b", Opt);
        static readonly HashSet<string> TypeNames = new HashSet<string>(new[]
        {
            "bigint", "int", "smallint", "tinyint", "bit", "decimal", "numeric", "money", "float", "real",
            "nvarchar", "varchar", "nchar", "char", "ntext", "text", "datetime", "date", "time",
            "varbinary", "binary", "image",
        }, System.StringComparer.OrdinalIgnoreCase);

        static readonly Regex IdentityInsert = new Regex(@"\bset\s+identity_insert\s+\S+?\s+(on|off)\b\s*;?", Opt);
        static readonly Regex IsNull = new Regex(@"\bisnull\s*\(", Opt);
        static readonly Regex GetDate = new Regex(@"\bgetdate\s*\(\s*\)", Opt);
        static readonly Regex Len = new Regex(@"\blen\s*\(", Opt);
        static readonly Regex Identity = new Regex(@"\bidentity\s*\(\s*\d+\s*,\s*\d+\s*\)", Opt);
        static readonly Regex TextMax = new Regex(@"\bn?varchar\s*\(\s*max\s*\)", Opt);
        static readonly Regex BinaryMax = new Regex(@"\bvarbinary\s*\(\s*max\s*\)", Opt);
        static readonly Regex NationalType = new Regex(@"\bn(varchar|char)\b", Opt);
        static readonly Regex FormatDate = new Regex(@"\bformat\s*\(([^,()]+),\s*\u0001(\d+)\u0002\s*\)", Opt);
        static readonly Regex SysDatabases = new Regex(@"\bsys\.databases\b", Opt);
        static readonly Regex DateDiffDay = new Regex(@"\bdatediff\s*\(\s*(day|dd|d)\s*,", Opt);
        static readonly Regex SelectTop = new Regex(@"\Gselect(\s+(?:all|distinct))?\s+top\s*(?:\(\s*(\d+)\s*\)|(\d+))\s*", Opt);

        public static string Rewrite(string sql)
        {
            if (string.IsNullOrEmpty(sql)) return sql ?? "";
            bool ddl = Ddl.IsMatch(sql);
            var tokens = new List<string>();
            string m = Mask(sql, ddl, tokens);

            m = IdentityInsert.Replace(m, "");
            m = IsNull.Replace(m, "ifnull(");
            m = GetDate.Replace(m, "now()");
            m = Len.Replace(m, "char_length(");
            m = Identity.Replace(m, "AUTO_INCREMENT");
            m = TextMax.Replace(m, "longtext");
            m = BinaryMax.Replace(m, "longblob");
            if (ddl) m = NationalType.Replace(m, "$1");
            m = RewriteDateDiff(m);
            m = RewriteTop(m);
            m = SysDatabases.Replace(m, "(select schema_name as name, 150 as compatibility_level from information_schema.schemata) as sys_databases");
            m = FormatDate.Replace(m, f =>
            {
                int index = int.Parse(f.Groups[2].Value);
                string pattern = tokens[index];
                if (!Regex.IsMatch(pattern, @"^'[yMd\-/ ]+'$")) return f.Value;
                tokens[index] = pattern.Replace("yyyy", "%Y").Replace("MM", "%m").Replace("dd", "%d");
                return "date_format(" + f.Groups[1].Value + ", " + Open + f.Groups[2].Value + Close + ")";
            });

            return Unmask(m, tokens);
        }

        /// <summary>
        /// Replaces literals, quoted names and comments by \u0001index\u0002 so the rewrites see
        /// only code. In DDL, a bracketed type name is unquoted instead.
        /// </summary>
        static string Mask(string sql, bool ddl, List<string> tokens)
        {
            var sb = new StringBuilder(sql.Length);
            int i = 0, n = sql.Length;
            while (i < n)
            {
                char c = sql[i];
                if (c == '\'' || c == '"' || c == '`' || c == '[')
                {
                    char end = c == '[' ? ']' : c;
                    int j = i + 1;
                    while (j < n)
                    {
                        if (sql[j] == end)
                        {
                            if (j + 1 < n && sql[j + 1] == end) { j += 2; continue; }
                            break;
                        }
                        j++;
                    }
                    int stop = j < n ? j + 1 : n;
                    string token = sql.Substring(i, stop - i);
                    if (ddl && c == '[' && token.Length > 2 && TypeNames.Contains(token.Substring(1, token.Length - 2)))
                    {
                        sb.Append(token, 1, token.Length - 2);
                    }
                    else
                    {
                        sb.Append(Open).Append(tokens.Count).Append(Close);
                        tokens.Add(token);
                    }
                    i = stop;
                }
                else if (c == '-' && i + 1 < n && sql[i + 1] == '-')
                {
                    while (i < n && sql[i] != '\n') i++;
                    sb.Append(' ');
                }
                else if (c == '/' && i + 1 < n && sql[i + 1] == '*')
                {
                    int j = sql.IndexOf("*/", i + 2, System.StringComparison.Ordinal);
                    i = j < 0 ? n : j + 2;
                    sb.Append(' ');
                }
                else
                {
                    sb.Append(c);
                    i++;
                }
            }
            return sb.ToString();
        }

        static string Unmask(string m, List<string> tokens)
        {
            if (tokens.Count == 0) return m;
            var sb = new StringBuilder(m.Length + 64);
            for (int i = 0; i < m.Length; i++)
            {
                if (m[i] == Open)
                {
                    int j = m.IndexOf(Close, i);
                    string token = tokens[int.Parse(m.Substring(i + 1, j - i - 1))];
                    sb.Append(token[0] == '\'' ? token.Replace("\\", "\\\\") : token);
                    i = j;
                }
                else sb.Append(m[i]);
            }
            return sb.ToString();
        }

        /// <summary>datediff(day, a, b) -> datediff(b, a): MariaDB's datediff counts b - a in days.</summary>
        static string RewriteDateDiff(string m)
        {
            for (var match = DateDiffDay.Match(m); match.Success; match = DateDiffDay.Match(m, match.Index + 1))
            {
                int start = match.Index + match.Length;
                // split the rest of the call into its top-level arguments
                var args = new List<string>();
                int depth = 0, argStart = start, i = start;
                for (; i < m.Length; i++)
                {
                    char c = m[i];
                    if (c == '(') depth++;
                    else if (c == ')')
                    {
                        if (depth == 0) { args.Add(m.Substring(argStart, i - argStart)); break; }
                        depth--;
                    }
                    else if (c == ',' && depth == 0) { args.Add(m.Substring(argStart, i - argStart)); argStart = i + 1; }
                }
                if (i >= m.Length || args.Count != 2) continue;
                string replacement = "datediff(" + args[1].Trim() + ", " + args[0].Trim() + ")";
                m = m.Substring(0, match.Index) + replacement + m.Substring(i + 1);
            }
            return m;
        }

        /// <summary>
        /// "select top n" loses the top and gets " limit n" at the end of its own statement: before
        /// the ')' closing its subquery, before ';', or at the end of the text.
        /// </summary>
        static string RewriteTop(string m)
        {
            if (m.IndexOf("top", System.StringComparison.OrdinalIgnoreCase) < 0) return m;
            var sb = new StringBuilder(m.Length + 16);
            var pending = new Stack<KeyValuePair<int, string>>();
            int depth = 0;
            for (int i = 0; i < m.Length;)
            {
                char c = m[i];
                if ((c == 's' || c == 'S') && (i == 0 || !IsWordChar(m[i - 1])))
                {
                    var match = SelectTop.Match(m, i);
                    if (match.Success)
                    {
                        sb.Append(m, i, 6).Append(match.Groups[1].Value).Append(' ');
                        string count = match.Groups[2].Success ? match.Groups[2].Value : match.Groups[3].Value;
                        pending.Push(new KeyValuePair<int, string>(depth, count));
                        i += match.Length;
                        continue;
                    }
                }
                if (c == '(') depth++;
                else if (c == ')')
                {
                    while (pending.Count > 0 && pending.Peek().Key >= depth) sb.Append(" limit ").Append(pending.Pop().Value);
                    depth--;
                }
                else if (c == ';')
                {
                    while (pending.Count > 0 && pending.Peek().Key >= depth) sb.Append(" limit ").Append(pending.Pop().Value);
                }
                sb.Append(c);
                i++;
            }
            while (pending.Count > 0) sb.Append(" limit ").Append(pending.Pop().Value);
            return sb.ToString();
        }

        static bool IsWordChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '@' || c == '$';
    }
}
