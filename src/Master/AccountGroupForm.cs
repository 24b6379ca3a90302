/*
 * Lists the AccountGroup rows in a grid, lets the user rename them and toggle their visibility,
 * and writes every row back on save. LoadGroup binds a DataView of the table to the designer's
 * columns. The cell-click handler edits grp_enabled in that same table, and SaveData reads it back
 * for the updates.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using EvlaViaCore.Database;

namespace rental.Master
{
    public partial class AccountGroupForm : Form
    {
        public AccountGroupForm()
        {
            InitializeComponent();

            LoadGroup();
        }

        public void LoadGroup()
        {
            DataTable dt =
                Common.DBController.Fill(@"select * from AccountGroup order by _auto_id");
            // is_enabled is an expression column, so it recomputes whenever grp_enabled changes;
            // the read-only checkbox column displays it.
            dt.Columns.Add("is_enabled", typeof(bool), "iif(grp_enabled=1,true,false)");
            // Only ids 1, 2 and 3 get a kind label; any other id shows an empty string.
            String kind_name = "iif(_auto_id=1,'按金',iif(_auto_id=2,'租金',iif(_auto_id=3,'管理費','')))";
            dt.Columns.Add("kind_name", typeof(String), kind_name);

            // Without this the grid would add a column for every table field; the designer's
            // columns bind by DataPropertyName.
            aMainGrid.AutoGenerateColumns = false;
            aMainGrid.DataSource = new DataView(dt);
        }

        #region 按鈕事件
        private void aCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void aSave_Click(object sender, EventArgs e)
        {
            SaveData();
            DialogResult = DialogResult.OK;
        }

        #endregion

        public void SaveData()
        {
            aMainGrid.EndEdit();
            DataView mainView = aMainGrid.DataSource as DataView;
            if (mainView != null)
            {
                // grp_name is copied into all three name fields, and every row in the view is
                // updated, changed or not.
                String sql = @"update AccountGroup
           set grp_name = @1
           , grp_othername = @1
           , grp_accname = @1
           , grp_enabled = @2 
            where _auto_id = @0";
                foreach (DataRowView row in mainView)
                {
                    CommandInfo cmd = new CommandInfo(sql, EvlaViaCore.Database.CommandType.Text, false);
                    cmd.AddParameter("@0", DbType.Int64, memdb.main.GetValue(row.Row, "_auto_id", -1));
                    cmd.AddParameter("@1", DbType.String, memdb.main.GetValue(row.Row, "grp_name", ""));
                    cmd.AddParameter("@2", DbType.Int32, memdb.main.GetValue(row.Row, "grp_enabled", 1));
                    Common.DBController.Execute(cmd);
                }
            }
        }

        private void aMainGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex >= 0 skips clicks on the column header.
            if (e.ColumnIndex == acolVisible.Index && e.RowIndex >= 0)
            {
                if (aMainGrid.SelectedCells.Count > 0)
                {
                    DataRowView row = aMainGrid.Rows[e.RowIndex].DataBoundItem as DataRowView;
                    if (row != null)
                    {
                        DataRow cur = row.Row;
                        if (cur != null)
                        {
                            // The cast needs grp_enabled stored as int; 1 becomes 0, 0 or any
                            // other value becomes 1, and is_enabled follows.
                            cur["grp_enabled"] = (int)cur["grp_enabled"] == 1 ? 0 : 1;
                            aMainGrid.EndEdit();
                        }
                    }
                }
            }
        }
    }
}
