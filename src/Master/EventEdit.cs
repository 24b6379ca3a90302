using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EvlaViaCore.Database;
using memdb;
using memdb.controls;
using MessageType = EvlaViaCore.General.Message.MessageType;

namespace rental.Master
{
    /// <summary>
    /// 事件管理 (Reminder)。rem_link_type 為 EventType，rem_link_auto_id 為租約 (Flat) ID 或 -1；
    /// rem_enabled 1 為未完成，0 為已完成 (今日事件只顯示未完成的)。
    /// </summary>
    public class EventEdit : UserControl
    {
        #region [ 控制項 ]

        private Label label1;
        private DateTimePicker aDate;
        private DateTimePicker aTime;
        private Label label2;
        private TextBox aTitle;
        private Label label3;
        private TextBox aContent;
        private Label label4;
        private TextBox aTo;
        private ComboBox aToType;
        private Label label5;
        private TextBox aFlat;
        private Button aSelectFlat;
        private Button aClearFlat;
        private Label label6;
        private TextBox aRemark;
        private Label label7;
        private TextBox aResult;
        private IContainer components = null;

        #endregion

        /// <summary>
        /// Null while adding a new event. SaveData reads _auto_id from it.
        /// </summary>
        public DataRow CurrentDataRow = null;

        /// <summary> 事件種類 </summary>
        public EventType EventType = EventType.Flat;

        /// <summary> 連結的租約 ID </summary>
        public long LinkAutoID = -1;

        public EventEdit()
        {
            InitializeComponent();

            // Values are NoticeType ints. The to_type expression in the listing maps them back to
            // text, so both must stay in step.
            var lTable = new DataTable();
            lTable.Columns.Add("_auto_id", typeof(int));
            lTable.Columns.Add("name", typeof(string));
            lTable.Rows.Add(new object[] { (int)NoticeType.Telephone, "電話" });
            lTable.Rows.Add(new object[] { (int)NoticeType.SMS, "SMS" });
            lTable.Rows.Add(new object[] { (int)NoticeType.Whatsapp, "Whatsapp" });
            lTable.Rows.Add(new object[] { (int)NoticeType.Email, "電郵" });
            aToType.ValueMember = "_auto_id";
            aToType.DisplayMember = "name";
            aToType.DataSource = lTable;
        }

        public void LoadData(DataRow pDataRow)
        {
            CurrentDataRow = pDataRow;
            if (pDataRow != null)
            {
                // rem_date carries both date and time, split over two pickers. aTime keeps today's
                // date because only its TimeOfDay is read back when saving.
                DateTime lDate = Convert.ToDateTime(pDataRow["rem_date"]);
                aDate.Value = lDate.Date;
                aTime.Value = DateTime.Today.Add(lDate.TimeOfDay);
                aTitle.Text = pDataRow["rem_title"].ToString();
                aContent.Text = pDataRow["rem_content"].ToString();
                aTo.Text = pDataRow["rem_to"].ToString();
                // A NULL rem_to_type shows as Telephone.
                aToType.SelectedValue = Convert.ToInt32(pDataRow.GetValue("rem_to_type", (int)NoticeType.Telephone));
                aRemark.Text = pDataRow["rem_remark"].ToString();
                aResult.Text = pDataRow["rem_result"].ToString();
                // Runs after aTo is filled, so a saved recipient is kept. LoadFlat fills aTo only
                // when it is empty.
                LoadFlat(Convert.ToInt64(pDataRow.GetValue("rem_link_auto_id", -1)));
            }
            else
            {
                ClearData();
            }
        }

        public void ClearData()
        {
            CurrentDataRow = null;
            // A new event starts on the current hour of the DBController's clock, so 14:37 gives
            // 14:00.
            DateTime lNow = Common.DBController.GetSystemDateTime();
            aDate.Value = lNow.Date;
            aTime.Value = DateTime.Today.Add(new TimeSpan(lNow.Hour, 0, 0));
            aTitle.Text = "";
            aContent.Text = "";
            aTo.Text = "";
            aToType.SelectedValue = (int)NoticeType.Telephone;
            aRemark.Text = "";
            aResult.Text = "";
            LoadFlat(-1);
        }

        /// <summary>
        /// 顯示連結的租約；對象空白時帶入客戶名稱
        /// </summary>
        public void LoadFlat(long pFlatAutoID)
        {
            // The link is reset before the lookup, so an id of 0 or less, or one with no Flat row,
            // leaves no link.
            LinkAutoID = -1;
            aFlat.Text = "";
            if (pFlatAutoID <= 0) return;
            DataTable lTable = Common.DBController.Fill(@"select Flat._auto_id, Flat.flat_code, Flat.flat_contract, Customer.cus_name
                                                            from Flat left join Customer on Customer._auto_id = Flat.flat_cus_auto_id
                                                            where Flat._auto_id = @0",
                                                            Common.DBController.GetParameter("@0", DbType.Int64, pFlatAutoID));
            if (lTable.Rows.Count > 0)
            {
                LinkAutoID = pFlatAutoID;
                // Trim drops the separator when flat_contract is empty, so "A12 " becomes "A12".
                aFlat.Text = string.Format("{0} {1}", lTable.Rows[0]["flat_code"], lTable.Rows[0]["flat_contract"]).Trim();
                // Customer is a left join, so a flat without a customer gives an empty name here.
                if (string.IsNullOrEmpty(aTo.Text)) aTo.Text = lTable.Rows[0]["cus_name"].ToString();
            }
        }

        public bool IsValid()
        {
            bool lReturn = true;
            // The title is the only required field, and it is checked after trimming.
            if (string.IsNullOrEmpty(aTitle.Text.Trim()))
            {
                Common.ShowMessage("請輸入標題！", MessageType.Warning);
                lReturn = false;
            }
            return lReturn;
        }

        public bool SaveData(ref long pNewAutoID)
        {
            long lAutoID = -1;
            bool lReturn = false;
            string lSql = "";
            if (CurrentDataRow != null) lAutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);

            if (lAutoID == -1)
            {
                // New events always start with rem_enabled 1 (未完成). The UPDATE leaves rem_enabled
                // alone, so the state set by OnDone survives edits.
                lSql = @"INSERT INTO [Reminder]
                               ([rem_date]
                               ,[rem_title]
                               ,[rem_content]
                               ,[rem_to]
                               ,[rem_to_type]
                               ,[rem_link_auto_id]
                               ,[rem_link_type]
                               ,[rem_remark]
                               ,[rem_result]
                               ,[rem_enabled])
                         VALUES
                               (@1
                               ,@2
                               ,@3
                               ,@4
                               ,@5
                               ,@6
                               ,@7
                               ,@8
                               ,@9
                               ,1)";
            }
            else
            {
                lSql = @"UPDATE [Reminder]
                            SET [rem_date] = @1
                                ,[rem_title] = @2
                                ,[rem_content] = @3
                                ,[rem_to] = @4
                                ,[rem_to_type] = @5
                                ,[rem_link_auto_id] = @6
                                ,[rem_link_type] = @7
                                ,[rem_remark] = @8
                                ,[rem_result] = @9
                            WHERE _auto_id = @0";
            }

            var lCommand = new CommandInfo(lSql, EvlaViaCore.Database.CommandType.Text, lAutoID == -1);
            lCommand.AddParameter("@0", DbType.Int64, lAutoID);
            // Joins the date from aDate with the time of day from aTime, for example that day plus
            // 09:30.
            lCommand.AddParameter("@1", DbType.DateTime, aDate.Value.Date.Add(aTime.Value.TimeOfDay));
            lCommand.AddParameter("@2", DbType.String, aTitle.Text.Trim());
            lCommand.AddParameter("@3", DbType.String, aContent.Text);
            lCommand.AddParameter("@4", DbType.String, aTo.Text);
            // If no item is selected, Telephone is saved.
            lCommand.AddParameter("@5", DbType.Int32, aToType.SelectedValue == null ? (int)NoticeType.Telephone : Convert.ToInt32(aToType.SelectedValue));
            // -1 is stored when no flat is linked.
            lCommand.AddParameter("@6", DbType.Int64, LinkAutoID);
            lCommand.AddParameter("@7", DbType.Int32, (int)EventType);
            lCommand.AddParameter("@8", DbType.String, aRemark.Text);
            lCommand.AddParameter("@9", DbType.String, aResult.Text);

            lReturn = Common.DBController.Execute(lCommand);
            if (lReturn)
                pNewAutoID = lAutoID == -1 ? lCommand.ResultAutoID : lAutoID;
            else
                Common.ShowMessage(lCommand.ErrorMessage, MessageType.Error);
            return lReturn;
        }

        private void aSelectFlat_Click(object sender, EventArgs e)
        {
            // A null result (nothing picked) keeps the current link.
            DataRow lFlat = FloorPlanContractEdit.OnShowSearchListing("", "", EventType);
            if (lFlat != null) LoadFlat(Convert.ToInt64(lFlat["_auto_id"]));
        }

        #region OnAction

        /// <summary>
        /// 事件管理：pType 的事件列表
        /// </summary>
        public static void OnShowListingFlat(object sender, ButtonClickArgs e, EventType pType)
        {
            // For EventType.Car the key is "car-event". The permissions below append "-add",
            // "-edit", "-delete" or "-done".
            string lKey = pType.ToString().ToLower() + "-event";

            // 搜尋
            FlowLayoutPanel _Search = new FlowLayoutPanel();
            _Search.AutoSize = true;
            _Search.WrapContents = false;
            _Search.Padding = new Padding(5);
            Label _TextLabel = new Label() { Text = "標題/內容:", AutoSize = true, Margin = new Padding(3, 8, 3, 3) };
            TextBox _Text = new TextBox() { Width = 200 };
            CheckBox _ShowDone = new CheckBox() { Text = "顯示已完成", AutoSize = true, Margin = new Padding(10, 6, 3, 3) };
            Button _SearchButton = new Button() { Text = "搜尋", AutoSize = true };
            _Search.Controls.AddRange(new Control[] { _TextLabel, _Text, _ShowDone, _SearchButton });

            grid _Grid = new grid();
            _SearchButton.Click += (sender2, e2) => { _Grid.ReloadData(); };
            _ShowDone.CheckedChanged += (sender2, e2) => { _Grid.ReloadData(); };

            _Grid.ReloadDataRequest += (sender2, e2) =>
            {
                var lWhere = new List<string>();
                var lParameters = new List<IDbDataParameter>();
                // The type filter is always present, so the WHERE clause is never empty.
                lWhere.Add(" rem_link_type = @type ");
                lParameters.Add(Common.DBController.GetParameter("@type", DbType.Int32, (int)pType));
                // Unchecked, only rows with rem_enabled 1 (未完成) are listed.
                if (!_ShowDone.Checked)
                    lWhere.Add(" rem_enabled = 1 ");
                if (!string.IsNullOrEmpty(_Text.Text.Trim()))
                {
                    lWhere.Add(" (rem_title like @text or rem_content like @text) ");
                    // The text is wrapped in %, and any % or _ the user types also acts as a LIKE
                    // wildcard.
                    lParameters.Add(Common.DBController.GetParameter("@text", DbType.String, "%" + _Text.Text.Trim() + "%"));
                }
                // Left joins keep reminders with rem_link_auto_id -1; their flat and customer
                // columns come back NULL. Only fixed fragments are joined into the SQL, and the
                // typed text goes in as @text.
                string lSql = @"select Reminder.*, Flat.flat_code, Flat.flat_contract, Customer.cus_name
                                    from Reminder
                                    left join Flat on Flat._auto_id = Reminder.rem_link_auto_id
                                    left join Customer on Customer._auto_id = Flat.flat_cus_auto_id
                                    where " + string.Join(" and ", lWhere.ToArray()) + @"
                                    order by rem_date desc";
                DataTable lTable = Common.DBController.Fill(lSql, lParameters.ToArray());
                lTable.Columns.Add("status", typeof(string));
                lTable.Columns["status"].Expression = "iif(rem_enabled=1,'未完成','已完成')";
                lTable.Columns.Add("to_type", typeof(string));
                // 2, 3 and 4 map to SMS, Whatsapp and 電郵, and any other value shows 電話. Keep this
                // in step with the combo built in the constructor.
                lTable.Columns["to_type"].Expression = "iif(rem_to_type=2,'SMS',iif(rem_to_type=3,'Whatsapp',iif(rem_to_type=4,'電郵','電話')))";
                _Grid.SetDataTable(new DataView(lTable));
            };
            _Grid.ReloadData();

            _Grid.StartAddColumn();
            _Grid.AddColumn("時間", "rem_date", 130, typeof(DateTime), DataGridViewContentAlignment.MiddleCenter, "yyyy/MM/dd HH:mm");
            _Grid.AddColumn("標題", "rem_title", 150, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("內容", "rem_content", 250, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("對象", "rem_to", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("通知方式", "to_type", 80, null, DataGridViewContentAlignment.MiddleLeft, "");
            // For car events flat_code is captioned as the plate.
            _Grid.AddColumn(pType == EventType.Car ? "車牌" : "編號", "flat_code", 80, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("租約號碼", "flat_contract", 100, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("客戶名稱", "cus_name", 120, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("狀態", "status", 70, null, DataGridViewContentAlignment.MiddleCenter, "");
            _Grid.AddColumn("結果", "rem_result", 150, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.AddColumn("備註", "rem_remark", 150, null, DataGridViewContentAlignment.MiddleLeft, "");
            _Grid.EndAddColumn();

            _Grid.DataRowClicked += (sender2, e2) =>
            {
                // The edit key is checked on every click, while the buttons check their keys once
                // when the list opens.
                if (!Common.CheckUserKey(lKey + "-edit")) return;
                if (_Grid.GetDataRow() != null)
                {
                    if (ShowEditForm(_Grid.GetDataRow(), pType)) _Grid.ReloadData();
                }
            };

            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 1000;
                _ListForm.Height = 600;
                // The sender may not be a button, so a fixed caption is used then.
                _ListForm.Text = sender is button ? ((button)sender).Caption : "事件管理";
                _ListForm.AddButton("加入", "add", Keys.F2, true, (sender2, e2) => { OnAdd(sender2, e2, pType); }, null, Common.CheckUserKey(lKey + "-add"));
                _ListForm.AddButton("更改", "edit", Keys.F3, true, (sender2, e2) => { OnEdit(sender2, e2, pType); }, null, Common.CheckUserKey(lKey + "-edit"));
                _ListForm.AddButton("刪除", "delete", Keys.F4, true, OnDelete, null, Common.CheckUserKey(lKey + "-delete"));
                _ListForm.AddButton("完成/未完成", "edit", Keys.F5, true, OnDone, null, Common.CheckUserKey(lKey + "-done"));
                _ListForm.AddButton("說明", "help", Keys.F1);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (sender2, e2) =>
                {
                    _ListForm.Close();
                });
                _ListForm.RefreshButton();
                _ListForm.AddSearch(_Search);
                _ListForm.AddContent(_Grid);
                _ListForm.ShowDialog();
            }
        }

        public static void OnAdd(object sender, ButtonClickArgs e, EventType pType)
        {
            grid lGrid = e.ContentControl as grid;
            if (lGrid != null)
            {
                if (ShowEditForm(null, pType)) lGrid.ReloadData();
            }
        }

        public static void OnEdit(object sender, ButtonClickArgs e, EventType pType)
        {
            grid lGrid = e.ContentControl as grid;
            if (lGrid != null)
            {
                DataRow lDataRow = lGrid.GetDataRow();
                if (lDataRow != null)
                {
                    if (ShowEditForm(lDataRow, pType)) lGrid.ReloadData();
                }
            }
        }

        public static void OnDelete(object sender, ButtonClickArgs e)
        {
            grid lGrid = e.ContentControl as grid;
            if (lGrid != null)
            {
                DataRow lDataRow = lGrid.GetDataRow();
                if (lDataRow != null)
                {
                    if (Common.DeleteRecord("Reminder", Convert.ToInt64(lDataRow["_auto_id"])))
                        lGrid.ReloadData();
                }
            }
        }

        /// <summary>
        /// 完成/未完成：rem_enabled 1 與 0 互換
        /// </summary>
        public static void OnDone(object sender, ButtonClickArgs e)
        {
            grid lGrid = e.ContentControl as grid;
            if (lGrid != null)
            {
                DataRow lDataRow = lGrid.GetDataRow();
                if (lDataRow != null)
                {
                    // A NULL rem_enabled counts as 1, so the first toggle marks the event done.
                    int lEnabled = Convert.ToInt32(lDataRow.GetValue("rem_enabled", 1)) == 1 ? 0 : 1;
                    var lCommand = new CommandInfo("update [Reminder] set rem_enabled = @1 where _auto_id = @0");
                    lCommand.AddParameter("@0", DbType.Int64, Convert.ToInt64(lDataRow["_auto_id"]));
                    lCommand.AddParameter("@1", DbType.Int32, lEnabled);
                    if (Common.DBController.Execute(lCommand))
                    {
                        Common.ShowMessage("狀態已經更改。", MessageType.Information);
                        lGrid.ReloadData();
                    }
                }
            }
        }

        public static bool ShowEditForm(DataRow pDataRow, EventType pType)
        {
            bool lReturn = false;
            var lContent = new EventEdit();
            // Set before showing, because SaveData writes it as rem_link_type and the flat search
            // is filtered by it.
            lContent.EventType = pType;
            lContent.LoadData(pDataRow);

            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _ListForm.Text = string.Format("{0}事件", Common.GetEventCaption(pType));
                _ListForm.AddButton("說明", "help", Keys.F1);
                _ListForm.AddButton("儲存", "save", Keys.F4, false, OnSaveData, null);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, false, (sender, e) =>
                {
                    _ListForm.Close();
                });
                _ListForm.RefreshButton();
                _ListForm.AddContent(lContent, true);
                // The notice-type combo fills once it is on the shown form, so the row is loaded
                // again then.
                _ListForm.Shown += (sender, e) => { lContent.LoadData(lContent.CurrentDataRow); };

                if (_ListForm.ShowDialog() == DialogResult.OK) lReturn = true;
            }
            return lReturn;
        }

        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            EventEdit lContent = e.ContentControl as EventEdit;
            if (lContent != null)
            {
                if (lContent.IsValid())
                {
                    long lAutoID = -1;
                    if (lContent.SaveData(ref lAutoID))
                        e.MainForm.DialogResult = DialogResult.OK;
                }
            }
        }

        #endregion

        #region [ 設計 ]

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.aDate = new DateTimePicker();
            this.aTime = new DateTimePicker();
            this.label2 = new Label();
            this.aTitle = new TextBox();
            this.label3 = new Label();
            this.aContent = new TextBox();
            this.label4 = new Label();
            this.aTo = new TextBox();
            this.aToType = new ComboBox();
            this.label5 = new Label();
            this.aFlat = new TextBox();
            this.aSelectFlat = new Button();
            this.aClearFlat = new Button();
            this.label6 = new Label();
            this.aRemark = new TextBox();
            this.label7 = new Label();
            this.aResult = new TextBox();
            this.SuspendLayout();

            this.label1.AutoSize = true;
            this.label1.Location = new Point(42, 14);
            this.label1.Text = "日期:";
            this.aDate.CustomFormat = "yyyy/MM/dd";
            this.aDate.Format = DateTimePickerFormat.Custom;
            this.aDate.Location = new Point(97, 10);
            this.aDate.Size = new Size(150, 28);
            this.aDate.TabIndex = 0;
            this.aTime.CustomFormat = "HH:mm";
            this.aTime.Format = DateTimePickerFormat.Custom;
            this.aTime.ShowUpDown = true;
            this.aTime.Location = new Point(255, 10);
            this.aTime.Size = new Size(90, 28);
            this.aTime.TabIndex = 1;

            this.label2.AutoSize = true;
            this.label2.Location = new Point(42, 50);
            this.label2.Text = "標題:";
            this.aTitle.Location = new Point(97, 46);
            this.aTitle.Size = new Size(415, 28);
            this.aTitle.TabIndex = 2;

            this.label3.AutoSize = true;
            this.label3.Location = new Point(42, 86);
            this.label3.Text = "內容:";
            this.aContent.Location = new Point(97, 82);
            this.aContent.Multiline = true;
            this.aContent.ScrollBars = ScrollBars.Both;
            this.aContent.Size = new Size(415, 90);
            this.aContent.TabIndex = 3;

            this.label4.AutoSize = true;
            this.label4.Location = new Point(42, 184);
            this.label4.Text = "對象:";
            this.aTo.Location = new Point(97, 180);
            this.aTo.Size = new Size(250, 28);
            this.aTo.TabIndex = 4;
            this.aToType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.aToType.Location = new Point(355, 180);
            this.aToType.Size = new Size(157, 28);
            this.aToType.TabIndex = 5;

            this.label5.AutoSize = true;
            this.label5.Location = new Point(42, 220);
            this.label5.Text = "租約:";
            this.aFlat.Location = new Point(97, 216);
            this.aFlat.ReadOnly = true;
            this.aFlat.Size = new Size(250, 28);
            this.aFlat.TabStop = false;
            this.aSelectFlat.Location = new Point(355, 215);
            this.aSelectFlat.Size = new Size(75, 30);
            this.aSelectFlat.AutoSize = true;
            this.aSelectFlat.Text = "選擇";
            this.aSelectFlat.TabIndex = 6;
            this.aSelectFlat.Click += new EventHandler(this.aSelectFlat_Click);
            this.aClearFlat.Location = new Point(437, 215);
            this.aClearFlat.Size = new Size(75, 30);
            this.aClearFlat.AutoSize = true;
            this.aClearFlat.Text = "清除";
            this.aClearFlat.TabIndex = 7;
            this.aClearFlat.Click += (sender, e) => { this.LoadFlat(-1); };

            this.label6.AutoSize = true;
            this.label6.Location = new Point(42, 256);
            this.label6.Text = "備註:";
            this.aRemark.Location = new Point(97, 252);
            this.aRemark.Multiline = true;
            this.aRemark.ScrollBars = ScrollBars.Both;
            this.aRemark.Size = new Size(415, 60);
            this.aRemark.TabIndex = 8;

            this.label7.AutoSize = true;
            this.label7.Location = new Point(42, 324);
            this.label7.Text = "結果:";
            this.aResult.Location = new Point(97, 320);
            this.aResult.Multiline = true;
            this.aResult.ScrollBars = ScrollBars.Both;
            this.aResult.Size = new Size(415, 60);
            this.aResult.TabIndex = 9;

            this.AutoScaleDimensions = new SizeF(10F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aDate);
            this.Controls.Add(this.aTime);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aTitle);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.aContent);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.aTo);
            this.Controls.Add(this.aToType);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.aFlat);
            this.Controls.Add(this.aSelectFlat);
            this.Controls.Add(this.aClearFlat);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.aRemark);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.aResult);
            this.Font = new Font("Microsoft JhengHei UI", 12F);
            this.Margin = new Padding(5);
            this.Name = "EventEdit";
            this.Size = new Size(530, 400);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
