/*
 * A Windows Forms user control that pairs a drop-down list with add, edit and delete buttons,
 * which maintain rows of the [Listings] table for one listing type. LoadData fills the combo box
 * from the database, either with a caller's query and columns or with the enabled rows of the
 * current Type. Each button handler opens a LocationForm dialog or a confirmation, writes the
 * change through DBController, then reloads the list and reselects a row. Delete first runs
 * CheckSql and every query in CheckSqlList with the selected id, and refuses if any of them
 * returns rows. Selection changes are passed on to listeners through OnSelectedValueChange.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using static rental.Common;
using memdb;
using System.Collections.Generic;
namespace rental.Master
{
    /// <summary>
    /// 清单控制项目。
    /// </summary>
    public class ListingCommand : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The event starts with an empty handler, so aListing_SelectedIndexChanged can raise it
        /// without a null check even when nobody has subscribed.
        /// </summary>
        public event EventHandler OnSelectedValueChange = (object sender, EventArgs e) => { };

        private memdb.controls.button aDelete;
        private memdb.controls.button aEdit;
        private memdb.controls.button aAdd;
        /// <summary>
        /// A DropDownList-style combo box, so the user can only pick bound items; its DataSource is
        /// the DataTable that LoadData sets, and its SelectedValue comes from the ValueMember
        /// column.
        /// </summary>
        private ComboBox aListing;
        /// <summary>
        /// 设置按键的显示文字。
        /// </summary>
        public string Caption { get; set; }
        /// <summary>
        /// 显示列表的类型。
        /// </summary>
        public ListingType Type { get; set; }
        /// <summary>
        /// 当数据被删除前，要进行的检查语句。
        /// </summary>
        public string CheckSql { get; set; }
        /// <summary>
        /// 当数据被删除前，要进行的检查语句。
        /// </summary>
        public List<string> CheckSqlList { get; set; }
        /// <summary>
        /// 是否显示数量。
        /// </summary>
        public bool ShowAmount { get; set; }

        /// <summary>
        /// 设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Defaults: an empty CheckSql makes delete skip the single check, and an empty
        /// CheckSqlList adds no further checks.
        /// </summary>
        public ListingCommand()
        {
            InitializeComponent();
            Caption = "";
            Type = ListingType.Area;
            CheckSql = "";
            CheckSqlList = new List<string>();
            ShowAmount = false;
        }
        /// <summary>
        /// Passes straight through to the combo box, so the value is taken from whichever column is
        /// the current ValueMember (_auto_id after the parameterless LoadData).
        /// </summary>
        public object SelectedValue
        {
            get { return aListing.SelectedValue; }
            set { aListing.SelectedValue = value; }
        }
        /// <summary>
        /// Shows or hides all three buttons together; the four-argument LoadData calls this, while
        /// the parameterless one leaves visibility as it is.
        /// </summary>
        public void SetCommandVisible(bool pVisible)
        {
            aAdd.Visible = pVisible;
            aEdit.Visible = pVisible;
            aDelete.Visible = pVisible;
        }
        /// <summary>
        /// 获取显示的文字。
        /// </summary>
        /// <returns>文字。</returns>
        public string GetText()
        {
            return aListing.Text;
        }
        /// <summary>
        /// 获取显示的数值。
        /// </summary>
        /// <param name="pDefault">预设值。</param>
        /// <returns>数值。</returns>
        public Int64 GetValue(Int64 pDefault = -1)
        {
            // Only a boxed Int64 counts as a value: with 5L selected the result is 5, but with
            // nothing selected (null), or a key of another type from a custom query, the result is
            // pDefault, -1 unless given.
            if (aListing.SelectedValue is Int64)
            {
                return Convert.ToInt64(aListing.SelectedValue);
            }
            else
            {
                return pDefault;
            }
        }
        /// <summary>
        /// 设置显示的数值。
        /// </summary>
        /// <param name="pValue">数值。</param>
        public void SetValue(Int64 pValue)
        {
            aListing.SelectedValue = pValue;
        }
        /// <summary>
        /// Adds a row to the bound DataTable in memory only, without writing to the database; it
        /// does nothing when the DataSource is not a DataTable, for example before any LoadData.
        /// </summary>
        public void InsertValue(Int64 pAutoID,string pName)
        {
            DataTable table = aListing.DataSource as DataTable;
            if (table != null)
            {
                DataRow row = table.NewRow();
                row["_auto_id"] = pAutoID;
                row["lst_name"] = pName;
                row["lst_othername"] = pName;
                row["lst_index"] = 0;
                row["lst_type"] = pAutoID;
                row["lst_enabled"] = (int)Type;
                row["lst_amount"] = 0;
                // Position 0 places the new row ahead of the rows loaded in lst_index order.
                table.Rows.InsertAt(row, 0);
            }
        }
        /// <summary>
        /// Replaces the data source with the result of the caller's query and binds the given key
        /// and display columns, so SelectedValue and GetValue then use pKeyField.
        /// </summary>
        public void LoadData(string pSql, string pKeyField, string pDisplayField, Boolean pCommandVisible)
        {
            DataTable table = DBController.Fill(pSql);
            aListing.DataSource = table;
            aListing.ValueMember = pKeyField;
            aListing.DisplayMember = pDisplayField;
            SetCommandVisible(pCommandVisible);
        }

        /// <summary>
        /// 载入数据。
        /// </summary>
        public void LoadData()
        {
            // Loads only enabled rows (lst_enabled=1) of the current Type, ordered by lst_index,
            // so the order typed in the dialog decides each row's position in the list.
            DataTable table = DBController.Fill(String.Format("select * from [Listings] where lst_enabled=1 and lst_type = {0} order by lst_index", (int)Type));
            aListing.DataSource = table;
            aListing.ValueMember = "_auto_id";
            aListing.DisplayMember = "lst_name";
        }

        /// <summary>
        /// Inserts a new enabled row of the current Type from the dialog's name, order and amount;
        /// nothing is written unless the dialog returns OK.
        /// </summary>
        private void aAdd_Click(object sender, EventArgs e)
        {
            using (LocationForm form = new LocationForm())
            {
                if (ShowAmount) form.ShowAmount();
                form.Title = String.Format("請輸入{0}:", Caption);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    int maxIndex = 0;
                    String SQL = @"INSERT INTO [Listings]
                                           ([lst_name]
                                           ,[lst_othername]
                                           ,[lst_index]
                                           ,[lst_type]
                                           ,[lst_enabled]
                                            ,[lst_amount])
                                     VALUES
                                           (@0
                                           ,@1
                                           ,@2
                                           ,@3
                                           ,1
                                            ,@4)";
                    maxIndex = DBController.ExecuteScalar<Int32>(String.Format("select isnull(max(lst_index),0) from [Listings] where lst_type = {0}", (int)Type));
                    maxIndex++;
                    // The value stored in lst_index is the dialog's Index, converted from decimal
                    // to int.
                    maxIndex = Convert.ToInt32(form.Index);
                    EvlaViaCore.Database.CommandInfo cmd = new EvlaViaCore.Database.CommandInfo(SQL, EvlaViaCore.Database.CommandType.Text, true);
                    cmd.AddParameter("@0", System.Data.DbType.String, form.LocationText);
                    cmd.AddParameter("@1", System.Data.DbType.String, form.LocationText);
                    cmd.AddParameter("@2", System.Data.DbType.Int32, maxIndex);
                    cmd.AddParameter("@3", System.Data.DbType.Int32, (int)Type);
                    cmd.AddParameter("@4", System.Data.DbType.Decimal, form.Amount);
                    bool result = DBController.Execute(cmd);
                    if (result)
                    {
                        // The list is reloaded first because the new row exists only in the
                        // database; the command's ResultAutoID is then used to select it.
                        LoadData();
                        aListing.SelectedValue = cmd.ResultAutoID; 
                    }
                }
            }
        }

        /// <summary>
        /// Requires a selection, then fills the dialog with the current name and, when the item is
        /// a bound row, its amount and order; on OK it updates those columns for the selected
        /// _auto_id.
        /// </summary>
        private void aEdit_Click(object sender, EventArgs e)
        {
            if (aListing.SelectedValue == null)
            {
                Common.ShowMessage(String.Format("請先選擇{0}！", Caption), EvlaViaCore.General.Message.MessageType.Information);
            }
            else
            {
                using (LocationForm form = new LocationForm())
                {
                    if (ShowAmount) form.ShowAmount();
                    form.Title = String.Format("請輸入{0}:", Caption);
                    form.LocationText = aListing.Text;
                    // SelectedItem is a DataRowView only when the list is bound to a DataTable;
                    // otherwise Amount and Index keep the dialog's initial value of 0.
                    if (aListing.SelectedItem is DataRowView)
                    {
                        var record = aListing.SelectedItem as DataRowView;
                        // A DBNull amount is skipped so the dialog keeps its default amount
                        // instead of failing on conversion.
                        if (!record.Row.IsNull("lst_amount"))
                            form.Amount = Convert.ToDecimal(record.Row["lst_amount"]);
                        form.Index = Convert.ToInt64(record.Row["lst_index"]);
                    }
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        // The id is captured before LoadData replaces the data source, and is used
                        // afterwards to reselect the edited row.
                        Int64 id = Convert.ToInt64(aListing.SelectedValue);
                        String SQL = @"UPDATE [Listings]
                                           SET [lst_name] = @1
                                              ,[lst_othername] = @2
                                                ,[lst_index] = @3
                                                ,[lst_amount] = @4
                                         WHERE _auto_id = @0";
                        EvlaViaCore.Database.CommandInfo cmd = new EvlaViaCore.Database.CommandInfo(SQL, EvlaViaCore.Database.CommandType.Text, false);
                        cmd.AddParameter("@0", System.Data.DbType.Int64, id);
                        cmd.AddParameter("@1", System.Data.DbType.String, form.LocationText);
                        cmd.AddParameter("@2", System.Data.DbType.String, form.LocationText);
                        cmd.AddParameter("@3", System.Data.DbType.Decimal, form.Index);
                        cmd.AddParameter("@4", System.Data.DbType.Decimal, form.Amount);
                        bool result = DBController.Execute(cmd);
                        if (result)
                        {
                            LoadData();
                            aListing.SelectedValue = id;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the selected row only after every usage check finds no rows and the user
        /// confirms.
        /// </summary>
        private void aDelete_Click(object sender, EventArgs e)
        {
            if (aListing.SelectedValue == null)
            {
                Common.ShowMessage(String.Format("請先選擇{0}！", Caption), EvlaViaCore.General.Message.MessageType.Information);
            }
            else
            {
                Int64 id = Convert.ToInt64(aListing.SelectedValue);
                bool check = false;
                if (String.IsNullOrEmpty(CheckSql))
                {
                    check = true;
                }
                else
                {
                    // CheckSql is a format string whose {0} receives the id: with id 7, "select 1
                    // from X where ref = {0}" becomes "select 1 from X where ref = 7", and any
                    // returned row means the item is in use.
                    DataTable tableRoom = DBController.Fill(String.Format(CheckSql, id));
                    if (tableRoom.Rows.Count > 0)
                    {
                        Common.ShowMessage("資料正在使用中，不能刪除！", EvlaViaCore.General.Message.MessageType.Information);
                    }
                    else
                    {
                        check = true;
                    }
                }
                // CheckSqlList runs only when CheckSql passed or was empty; the first query that
                // returns rows shows the message once and stops the loop.
                if (check)
                {
                    foreach(var s in CheckSqlList)
                    {
                        DataTable tableRoom = DBController.Fill(String.Format(s, id));
                        if (tableRoom.Rows.Count > 0)
                        {
                            Common.ShowMessage("資料正在使用中，不能刪除！", EvlaViaCore.General.Message.MessageType.Information);
                            check = false;
                            break;
                        }
                    }
                }
                if (check)
                {
                    // The delete runs only when the question dialog returns OK.
                    if (Common.ShowMessage(String.Format("刪除這個{0}名稱？", Caption), EvlaViaCore.General.Message.MessageType.Question)
                        == System.Windows.Forms.DialogResult.OK)
                    {
                        String SQL = @"DELETE FROM [Listings]
                                         WHERE _auto_id = {0}";
                        bool result = DBController.ExecuteQuery(String.Format(SQL, id));
                        if (result)
                        {
                            LoadData();

                        }
                    }
                }
            }
        }

        /// <summary>
        /// 释放正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Forwards every index change, including programmatic ones such as the reselection after
        /// add or edit, with this control as the sender.
        /// </summary>
        private void aListing_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnSelectedValueChange(this,new EventArgs());
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListingCommand));
            this.aDelete = new memdb.controls.button();
            this.aEdit = new memdb.controls.button();
            this.aAdd = new memdb.controls.button();
            this.aListing = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // aDelete
            // 
            this.aDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aDelete.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aDelete.BackgroundImage")));
            this.aDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aDelete.Caption = null;
            this.aDelete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aDelete.Font = new System.Drawing.Font("Microsoft JhengHei UI", 13F);
            this.aDelete.Image = global::rental.Properties.Resources.delete;
            this.aDelete.Location = new System.Drawing.Point(294, 4);
            this.aDelete.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.aDelete.Name = "aDelete";
            this.aDelete.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aDelete.Size = new System.Drawing.Size(40, 29);
            this.aDelete.TabIndex = 3;
            this.aDelete.TabStop = false;
            this.aDelete.Text = null;
            this.aDelete.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.aDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.aDelete.UseVisualStyleBackColor = false;
            this.aDelete.WidthCount = 1;
            this.aDelete.Click += new System.EventHandler(this.aDelete_Click);
            // 
            // aEdit
            // 
            this.aEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aEdit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aEdit.BackgroundImage")));
            this.aEdit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aEdit.Caption = null;
            this.aEdit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aEdit.Font = new System.Drawing.Font("Microsoft JhengHei UI", 13F);
            this.aEdit.Image = global::rental.Properties.Resources.edit;
            this.aEdit.Location = new System.Drawing.Point(244, 4);
            this.aEdit.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.aEdit.Name = "aEdit";
            this.aEdit.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aEdit.Size = new System.Drawing.Size(40, 29);
            this.aEdit.TabIndex = 2;
            this.aEdit.TabStop = false;
            this.aEdit.Text = null;
            this.aEdit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.aEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.aEdit.UseVisualStyleBackColor = false;
            this.aEdit.WidthCount = 1;
            this.aEdit.Click += new System.EventHandler(this.aEdit_Click);
            // 
            // aAdd
            // 
            this.aAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aAdd.BackgroundImage")));
            this.aAdd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aAdd.Caption = null;
            this.aAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aAdd.Font = new System.Drawing.Font("Microsoft JhengHei UI", 13F);
            this.aAdd.Image = global::rental.Properties.Resources.insert;
            this.aAdd.Location = new System.Drawing.Point(194, 4);
            this.aAdd.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.aAdd.Name = "aAdd";
            this.aAdd.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aAdd.Size = new System.Drawing.Size(40, 29);
            this.aAdd.TabIndex = 1;
            this.aAdd.TabStop = false;
            this.aAdd.Text = null;
            this.aAdd.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.aAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.aAdd.UseVisualStyleBackColor = false;
            this.aAdd.WidthCount = 1;
            this.aAdd.Click += new System.EventHandler(this.aAdd_Click);
            // 
            // aListing
            // 
            this.aListing.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.aListing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aListing.FormattingEnabled = true;
            this.aListing.Location = new System.Drawing.Point(3, 4);
            this.aListing.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.aListing.Name = "aListing";
            this.aListing.Size = new System.Drawing.Size(181, 28);
            this.aListing.TabIndex = 0;
            this.aListing.SelectedIndexChanged += new System.EventHandler(this.aListing_SelectedIndexChanged);
            // 
            // ListingCommand
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aListing);
            this.Controls.Add(this.aDelete);
            this.Controls.Add(this.aEdit);
            this.Controls.Add(this.aAdd);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Name = "ListingCommand";
            this.Size = new System.Drawing.Size(343, 42);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
