using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EvlaViaCore.Database;

namespace rental.Master
{
    /// <summary>
    /// A row of buttons, one per enabled Template of a type in tmp_index order. A click hands the
    /// template's row to TemplateClick. The right-click menu adds, changes and deletes templates;
    /// the key values added by the caller are the placeholders offered while editing ({key}).
    /// </summary>
    public class TemplateListControl : UserControl
    {
        /// <summary>
        /// Caption is read from tmp_name once, when the args are built.
        /// </summary>
        public class TemplateClickArgs : EventArgs
        {
            public DataRow Row = null;
            public string Caption = "";

            public TemplateClickArgs(DataRow pRow)
            {
                Row = pRow;
                Caption = pRow["tmp_name"].ToString();
            }
        }

        /// <summary>
        /// The empty delegate lets TemplateClick be raised with no handler attached.
        /// </summary>
        public event EventHandler<TemplateClickArgs> TemplateClick = delegate { };

        private System.ComponentModel.IContainer components = null;
        private FlowLayoutPanel aPanel;
        private ContextMenuStrip aMenu;
        private Size _ButtonSize = new Size(110, 56);
        /// <summary>
        /// Used by reloads and inserts only after LoadTemplate has set it.
        /// </summary>
        private int _Type = 1;
        private DataTable _Templates = new DataTable();
        private List<KeyValuePair<string, string>> _KeyValues = new List<KeyValuePair<string, string>>();

        public TemplateListControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the enabled templates of pType as buttons of pButtonSize.
        /// </summary>
        public void LoadTemplate(Size pButtonSize, int pType)
        {
            _ButtonSize = pButtonSize;
            _Type = pType;

            // _auto_id breaks ties in tmp_index, so button order and the ExecuteTemplate index
            // stay the same between loads.
            var _CommandInfo = new CommandInfo("select * from [Template] where tmp_type = @0 and tmp_enabled = 1 order by tmp_index, _auto_id");
            _CommandInfo.AddParameter("@0", DbType.Int32, pType);
            // A failed query leaves an empty table: no buttons, and ExecuteTemplate does nothing.
            if (Common.DBController.Execute(_CommandInfo) && _CommandInfo.ResultDataTable != null)
                _Templates = _CommandInfo.ResultDataTable;
            else
                _Templates = new DataTable();

            aPanel.Controls.Clear();
            int index = 1;
            foreach (DataRow dr in _Templates.Rows)
            {
                var row = dr;
                var item = new memdb.controls.button();
                // Captions count from 1 and ExecuteTemplate counts from 0, so the button labelled
                // Alt+3 is pIndex 2.
                item.Caption = string.Format("{0}\r\nAlt+{1}", dr["tmp_name"], index);
                item.Size = _ButtonSize;
                item.TextAlign = ContentAlignment.MiddleCenter;
                item.Tag = row;
                // With the menu on each button, SourceControl is that button and GetMenuRow can
                // read its row from Tag. On the panel's empty area the row is null, so only add
                // does anything there.
                item.ContextMenuStrip = aMenu;
                item.Click += (sender, e) => { TemplateClick(this, new TemplateClickArgs(row)); };
                aPanel.Controls.Add(item);
                index++;
            }
        }

        /// <summary>
        /// Runs the template at pIndex (0 for the first button); nothing when there is none.
        /// </summary>
        public void ExecuteTemplate(int pIndex)
        {
            if (pIndex >= 0 && pIndex < _Templates.Rows.Count)
            {
                TemplateClick(this, new TemplateClickArgs(_Templates.Rows[pIndex]));
            }
        }

        public void AddKeyValue(string pKey, string pCaption)
        {
            _KeyValues.Add(new KeyValuePair<string, string>(pKey, pCaption));
        }

        public void ClearKeyValue()
        {
            _KeyValues.Clear();
        }

        private DataRow GetMenuRow()
        {
            var source = aMenu.SourceControl as memdb.controls.button;
            return source == null ? null : source.Tag as DataRow;
        }

        private void OnAdd(object sender, EventArgs e)
        {
            EditTemplate(null);
        }

        private void OnEdit(object sender, EventArgs e)
        {
            var dr = GetMenuRow();
            if (dr != null) EditTemplate(dr);
        }

        private void OnDelete(object sender, EventArgs e)
        {
            var dr = GetMenuRow();
            if (dr == null) return;
            if (Common.ShowMessage(string.Format("是否確定刪除 {0}？", dr["tmp_name"]), EvlaViaCore.General.Message.MessageType.Question) == DialogResult.OK)
            {
                var _CommandInfo = new CommandInfo("delete from [Template] where _auto_id = @0");
                _CommandInfo.AddParameter("@0", DbType.Int64, Convert.ToInt64(dr["_auto_id"]));
                Common.DBController.Execute(_CommandInfo);
                LoadTemplate(_ButtonSize, _Type);
            }
        }

        /// <summary>
        /// The edit window of one template: its name, its text and the placeholders, a double
        /// click on one puts it into the text. pRow null adds a new template after the others.
        /// </summary>
        private void EditTemplate(DataRow pRow)
        {
            using (var form = new Form())
            {
                form.Text = pRow == null ? "新增範本" : "修改範本";
                form.Font = this.Font;
                form.StartPosition = FormStartPosition.CenterParent;
                form.ClientSize = new Size(760, 460);

                var name = new TextBox { Left = 90, Top = 12, Width = 400, Text = pRow == null ? "" : pRow["tmp_name"].ToString() };
                var content = new TextBox { Left = 12, Top = 50, Width = 480, Height = 350, Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true, Text = pRow == null ? "" : pRow["tmp_content"].ToString() };
                var keys = new ListBox { Left = 505, Top = 50, Width = 240, Height = 350 };
                // Keys are shown lower-cased in braces, before their caption: key "Name" with
                // caption "Tenant" lists as "{name} Tenant".
                foreach (var kv in _KeyValues) keys.Items.Add(string.Format("{{{0}}} {1}", kv.Key.ToLower(), kv.Value));
                keys.DoubleClick += (sender, e) =>
                {
                    if (keys.SelectedIndex < 0) return;
                    // The list box items were added in _KeyValues order, so SelectedIndex points
                    // at the same pair.
                    var text = "{" + _KeyValues[keys.SelectedIndex].Key.ToLower() + "}";
                    int start = content.SelectionStart;
                    // Inserts at the caret without replacing any selected text, then puts the
                    // caret after the placeholder.
                    content.Text = content.Text.Insert(start, text);
                    content.SelectionStart = start + text.Length;
                    content.Focus();
                };
                var save = new Button { Text = "儲存", Left = 560, Top = 415, Width = 90, DialogResult = DialogResult.OK };
                var cancel = new Button { Text = "取消", Left = 655, Top = 415, Width = 90, DialogResult = DialogResult.Cancel };
                form.Controls.AddRange(new Control[] { new Label { Text = "名稱:", Left = 12, Top = 15, AutoSize = true }, name, content, keys, save, cancel });
                // With no AcceptButton, Enter in the multiline text adds a line instead of saving.
                // Esc still cancels.
                form.AcceptButton = null;
                form.CancelButton = cancel;

                if (form.ShowDialog(this.FindForm()) != DialogResult.OK) return;
                // The check runs after the window has closed. An empty name shows the message,
                // saves nothing and discards the typed text.
                if (string.IsNullOrEmpty(name.Text.Trim()))
                {
                    Common.ShowMessage("請輸入名稱！", EvlaViaCore.General.Message.MessageType.Exclamation);
                    return;
                }

                CommandInfo _CommandInfo;
                if (pRow == null)
                {
                    _CommandInfo = new CommandInfo(@"insert into [Template] ([tmp_name], [tmp_content], [tmp_remark], [tmp_index], [tmp_type], [tmp_enabled])
                                                    values (@1, @2, @3, @4, @5, @6)", EvlaViaCore.Database.CommandType.Text, true);
                    _CommandInfo.AddParameter("@3", DbType.String, "");
                    // Takes the loaded count plus one: with 4 templates the new one gets tmp_index
                    // 5.
                    _CommandInfo.AddParameter("@4", DbType.Int32, _Templates.Rows.Count + 1);
                    _CommandInfo.AddParameter("@5", DbType.Int32, _Type);
                    _CommandInfo.AddParameter("@6", DbType.Int32, 1);
                }
                else
                {
                    // An edit keeps the template's index, type and enabled flag.
                    _CommandInfo = new CommandInfo("update [Template] set [tmp_name] = @1, [tmp_content] = @2 where _auto_id = @0");
                    _CommandInfo.AddParameter("@0", DbType.Int64, Convert.ToInt64(pRow["_auto_id"]));
                }
                // The name is saved trimmed; the content is saved as typed.
                _CommandInfo.AddParameter("@1", DbType.String, name.Text.Trim());
                _CommandInfo.AddParameter("@2", DbType.String, content.Text);
                if (!Common.DBController.Execute(_CommandInfo))
                {
                    Common.ShowMessage(_CommandInfo.ErrorMessage, EvlaViaCore.General.Message.MessageType.Exclamation);
                }
                // Reloads whether or not the save succeeded, so the buttons show what the table
                // holds.
                LoadTemplate(_ButtonSize, _Type);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.aPanel = new FlowLayoutPanel();
            this.aMenu = new ContextMenuStrip(this.components);
            this.SuspendLayout();
            // 
            // aMenu
            // 
            this.aMenu.Items.Add("新增範本", null, new EventHandler(this.OnAdd));
            this.aMenu.Items.Add("修改範本", null, new EventHandler(this.OnEdit));
            this.aMenu.Items.Add("刪除範本", null, new EventHandler(this.OnDelete));
            // 
            // aPanel
            // 
            this.aPanel.Dock = DockStyle.Fill;
            this.aPanel.AutoScroll = true;
            this.aPanel.Padding = new Padding(0, 8, 0, 0);
            this.aPanel.ContextMenuStrip = this.aMenu;
            this.aPanel.Name = "aPanel";
            // 
            // TemplateListControl
            // 
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.aPanel);
            this.Name = "TemplateListControl";
            this.Size = new Size(400, 150);
            this.ResumeLayout(false);
        }
    }
}
