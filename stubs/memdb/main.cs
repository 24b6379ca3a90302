// Stand-in for the maker's memdb.main: setting.ini, DataRow values, highlight and machine key.
// Licence members (Update and the key checks) refuse every key: no key is made for this program.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace memdb
{
    public static class main
    {
        private static Dictionary<string, string> _INIFile;

        /// <summary>
        /// The keys of setting.ini beside the program, read once.
        /// </summary>
        public static Dictionary<string, string> INIFile
        {
            get
            {
                if (_INIFile == null) _INIFile = ReadINI("setting.ini");
                return _INIFile;
            }
        }

        /// <summary>
        /// Reads key=value lines (keys in any case; lines starting with ; or [ are skipped). A
        /// relative path is taken beside the program. A missing file gives an empty list.
        /// </summary>
        public static Dictionary<string, string> ReadINI(string pFile)
        {
            var list = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            string path = Path.IsPathRooted(pFile) ? pFile : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, pFile);
            if (!File.Exists(path)) return list;
            foreach (var line in File.ReadAllLines(path))
            {
                var text = line.Trim();
                if (text.Length == 0 || text.StartsWith(";") || text.StartsWith("[")) continue;
                int i = text.IndexOf('=');
                if (i <= 0) continue;
                list[text.Substring(0, i).Trim()] = text.Substring(i + 1).Trim();
            }
            return list;
        }

        public static object GetValue(this DataRow pRow, string pField, object pDefault)
        {
            if (pRow == null || !pRow.Table.Columns.Contains(pField) || pRow[pField] == DBNull.Value) return pDefault;
            return pRow[pField];
        }

        /// <summary>
        /// The value of a key of a name/value list, or the default when the key is absent.
        /// </summary>
        public static string GetValue(this Dictionary<string, string> pList, string pKey, string pDefault)
        {
            string value;
            return pList != null && pList.TryGetValue(pKey, out value) && value != null ? value : pDefault;
        }

        /// <summary>
        /// The DataRow behind the grid's current row, or null.
        /// </summary>
        public static DataRow GetDataRow(this DataGridView pGrid)
        {
            var view = pGrid.CurrentRow != null ? pGrid.CurrentRow.DataBoundItem as DataRowView : null;
            return view != null ? view.Row : null;
        }

        /// <summary>
        /// The licence of the library: no key is valid here.
        /// </summary>
        public static bool Update(string pKey)
        {
            return false;
        }

        /// <summary>
        /// The licence keys of the library: no key is valid here, so every check refuses.
        /// </summary>
        public static bool IsValidKey(string pKey)
        {
            return false;
        }

        public static string GetKey(string pCompany, int pUserCount, int pLength)
        {
            return "";
        }

        public static bool CompareKey(string pKey, string pMainKey)
        {
            return false;
        }

        public static int GetUser(string pKey)
        {
            return 0;
        }

        /// <summary>
        /// A key that names this machine, made from the machine and the drive name.
        /// </summary>
        public static string GetHardDriveNumber(string pDrive)
        {
            int hash = 17;
            foreach (char c in Environment.MachineName + pDrive) hash = unchecked(hash * 31 + c);
            return ((uint)hash).ToString("X8");
        }

        /// <summary>
        /// Colours the focused text box of the form, so the user sees where typing goes.
        /// </summary>
        public static void AddHighlight(Control pOwner, Control.ControlCollection pControls)
        {
            foreach (Control control in pControls)
            {
                if (control is TextBoxBase)
                {
                    control.Enter += (s, e) => ((Control)s).BackColor = System.Drawing.Color.LightYellow;
                    control.Leave += (s, e) => ((Control)s).BackColor = System.Drawing.SystemColors.Window;
                }
                if (control.HasChildren) AddHighlight(pOwner, control.Controls);
            }
        }
    }
}
