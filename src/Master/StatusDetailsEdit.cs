using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EvlaViaCore.Database;
using memdb.controls;
using static EvlaViaCore.General.Message;

namespace rental.Master
{
    /// <summary>
    /// The status of one code (a floor plan cell): one StatusDetails row per code and type, naming
    /// a Status row of that type, with a remark. Choosing "無" removes the row.
    /// </summary>
    public partial class StatusDetailsEdit : UserControl
    {
        public DataRow CurrentDataRow = null;
        public string CurrentCode = "";
        public StatusType CurrentType = StatusType.FloorPlan;

        private Label label1;
        private Label label2;
        private Label label3;
        private Label aCode;
        private ComboBox aStatus;
        private TextBox aRemark;

        public StatusDetailsEdit()
        {
            InitializeComponent();
            // The list binds and takes its selection in LoadData, before the control is on a form.
            this.BindingContext = new BindingContext();
        }

        /// <summary>
        /// The enabled statuses of the type, after a "無" entry with id -1.
        /// </summary>
        public void LoadStatus(StatusType pType)
        {
            CommandInfo _Command = new CommandInfo(@"select _auto_id, stat_name from [Status]
                                                        where stat_type = @0 and stat_enabled = 1
                                                        order by stat_index, stat_name", EvlaViaCore.Database.CommandType.Text, false);
            _Command.AddParameter("@0", DbType.Int32, (int)pType);
            // The result is not checked. With no result table, the list holds only "無".
            Common.DBController.Execute(_Command);

            DataTable _Table = new DataTable();
            // The id column is typed long so that the boxed -1L and Int64 values set in LoadData
            // match. A boxed int -1 would not equal a long -1.
            _Table.Columns.Add("_auto_id", typeof(long));
            _Table.Columns.Add("stat_name", typeof(string));
            // "無" always comes first with id -1, which SaveData treats as a delete.
            _Table.Rows.Add(new object[] { -1L, "無" });
            if (_Command.ResultDataTable != null)
            {
                foreach (DataRow _Row in _Command.ResultDataTable.Rows)
                {
                    _Table.Rows.Add(new object[] { Convert.ToInt64(_Row["_auto_id"]), _Row["stat_name"].ToString() });
                }
            }

            // The members are set before DataSource so the list binds once with the right columns.
            aStatus.ValueMember = "_auto_id";
            aStatus.DisplayMember = "stat_name";
            aStatus.DataSource = _Table;
        }

        public void LoadData(string pCode, StatusType pType)
        {
            CurrentCode = pCode;
            CurrentType = pType;
            // Cleared so that a row from an earlier code is never updated.
            CurrentDataRow = null;

            // The statuses must be listed before SelectedValue is set, or no item can match.
            LoadStatus(pType);
            aCode.Text = pCode;

            CommandInfo _Command = new CommandInfo(@"select * from StatusDetails
                                                        where std_code = @0 and std_type = @1
                                                        order by _auto_id", EvlaViaCore.Database.CommandType.Text, false);
            _Command.AddParameter("@0", DbType.String, pCode);
            _Command.AddParameter("@1", DbType.Int32, (int)pType);
            Common.DBController.Execute(_Command);

            if (_Command.ResultDataTable != null && _Command.ResultDataTable.Rows.Count > 0)
            {
                // Only the first row by _auto_id is edited when several exist. Choosing "無"
                // deletes them all.
                CurrentDataRow = _Command.ResultDataTable.Rows[0];
                aStatus.SelectedValue = Convert.ToInt64(CurrentDataRow["std_stat_auto_id"]);
                // A status that is no longer listed shows as "無".
                if (aStatus.SelectedValue == null) aStatus.SelectedValue = -1L;
                aRemark.Text = CurrentDataRow["std_remark"].ToString();
            }
            else
            {
                aStatus.SelectedValue = -1L;
                aRemark.Text = "";
            }
        }

        public bool IsValid()
        {
            bool _Return = true;

            // With "無" always listed and selected by default, this is null only when the list
            // failed to bind.
            if (aStatus.SelectedValue == null)
            {
                Common.ShowMessage("請選擇狀態！", MessageType.Warning);
                _Return = false;
            }

            return _Return;
        }

        /// <summary>
        /// "無" deletes the code's rows of this type; another status updates the row read by
        /// LoadData, or inserts one.
        /// </summary>
        public bool SaveData()
        {
            long _StatusAutoID = Convert.ToInt64(aStatus.SelectedValue);
            CommandInfo _Command = null;

            if (_StatusAutoID == -1)
            {
                // Removes every row of this code and type, not only the one read by LoadData.
                _Command = new CommandInfo(@"delete from StatusDetails where std_code = @0 and std_type = @1", EvlaViaCore.Database.CommandType.Text, false);
                _Command.AddParameter("@0", DbType.String, CurrentCode);
                _Command.AddParameter("@1", DbType.Int32, (int)CurrentType);
                return Common.DBController.Execute(_Command);
            }

            long _AutoID = -1;
            if (CurrentDataRow != null) _AutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);

            string _SQL = "";
            if (_AutoID == -1)
            {
                _SQL = @"INSERT INTO [StatusDetails]
                               ([std_ref_auto_id]
                               ,[std_code]
                               ,[std_remark]
                               ,[std_type]
                               ,[std_stat_auto_id])
                         VALUES
                               (@1
                               ,@2
                               ,@3
                               ,@4
                               ,@5)";
            }
            else
            {
                _SQL = @"UPDATE [StatusDetails]
                            SET [std_code] = @2
                               ,[std_remark] = @3
                               ,[std_type] = @4
                               ,[std_stat_auto_id] = @5
                            WHERE _auto_id = @0";
            }

            _Command = new CommandInfo(_SQL, EvlaViaCore.Database.CommandType.Text, _AutoID == -1);
            // Both statements share one parameter list. The insert ignores @0, and the update
            // ignores @1, so std_ref_auto_id keeps its value on update.
            _Command.AddParameter("@0", DbType.Int64, _AutoID);
            // The row refers to nothing but its code.
            _Command.AddParameter("@1", DbType.Int64, -1);
            _Command.AddParameter("@2", DbType.String, CurrentCode);
            _Command.AddParameter("@3", DbType.String, aRemark.Text);
            _Command.AddParameter("@4", DbType.Int32, (int)CurrentType);
            _Command.AddParameter("@5", DbType.Int64, _StatusAutoID);
            return Common.DBController.Execute(_Command);
        }

        #region OnAction

        /// <summary>
        /// Edits the status of a code. True only when it was saved.
        /// </summary>
        public static bool ShowStatus(string pCode, StatusType pType)
        {
            bool _Return = false;
            var _Content = new StatusDetailsEdit();
            // The data is loaded before the control is added to the form, which works because of
            // the BindingContext set in the constructor.
            _Content.LoadData(pCode, pType);

            using (memdb.controls.editform _ListForm = new memdb.controls.editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _ListForm.Text = Common.GetStatusCaption(pType);

                _ListForm.AddButton("說明", "help", Keys.F1);
                _ListForm.AddButton("儲存", "save", Keys.F4, false, StatusDetailsEdit.OnSaveData, null);
                // Closing without setting DialogResult makes ShowDialog return Cancel, so
                // ShowStatus returns false.
                _ListForm.AddButton("關閉", "cancel", Keys.F12, false, (sender, e) =>
                {
                    _ListForm.Close();
                });
                _ListForm.RefreshButton();

                _ListForm.AddContent(_Content, true);

                if (_ListForm.ShowDialog() == DialogResult.OK)
                {
                    _Return = true;
                }
            }

            return _Return;
        }

        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            StatusDetailsEdit _Content = e.ContentControl as StatusDetailsEdit;
            if (_Content != null)
            {
                // An invalid entry or a failed save leaves the dialog open for another try.
                if (_Content.IsValid())
                {
                    if (_Content.SaveData())
                    {
                        // Setting DialogResult to OK closes the dialog, and ShowStatus then
                        // returns true.
                        e.MainForm.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        Common.ShowMessage("儲存時發生錯誤！", MessageType.Error);
                    }
                }
            }
        }

        #endregion

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.aCode = new Label();
            this.aStatus = new ComboBox();
            this.aRemark = new TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new Point(10, 18);
            this.label1.Name = "label1";
            this.label1.Size = new Size(77, 24);
            this.label1.Text = "編號:";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // aCode
            // 
            this.aCode.Font = new Font("Microsoft JhengHei UI", 12F, FontStyle.Bold);
            this.aCode.Location = new Point(97, 18);
            this.aCode.Name = "aCode";
            this.aCode.Size = new Size(300, 24);
            this.aCode.Text = "-";
            this.aCode.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Location = new Point(10, 52);
            this.label2.Name = "label2";
            this.label2.Size = new Size(77, 24);
            this.label2.Text = "狀態:";
            this.label2.TextAlign = ContentAlignment.MiddleRight;
            // 
            // aStatus
            // 
            this.aStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            this.aStatus.Location = new Point(97, 50);
            this.aStatus.Name = "aStatus";
            this.aStatus.Size = new Size(220, 28);
            this.aStatus.TabIndex = 0;
            // 
            // label3
            // 
            this.label3.Location = new Point(10, 88);
            this.label3.Name = "label3";
            this.label3.Size = new Size(77, 24);
            this.label3.Text = "備註:";
            this.label3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // aRemark
            // 
            this.aRemark.Location = new Point(97, 86);
            this.aRemark.MaxLength = 1024;
            this.aRemark.Multiline = true;
            this.aRemark.Name = "aRemark";
            this.aRemark.ScrollBars = ScrollBars.Vertical;
            this.aRemark.Size = new Size(360, 100);
            this.aRemark.TabIndex = 1;
            // 
            // StatusDetailsEdit
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aCode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aStatus);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.aRemark);
            this.Font = new Font("Microsoft JhengHei UI", 12F);
            this.Name = "StatusDetailsEdit";
            this.Size = new Size(480, 210);
            this.ResumeLayout(false);
        }
    }
}
