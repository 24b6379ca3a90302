using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EvlaViaCore.Database;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet;
using MessageType = EvlaViaCore.General.Message.MessageType;

namespace rental.Master
{
    /// <summary>
    /// 匯入應收費用：讀取 Excel 檔 (第一張工作表，第一行為標題；欄位依次為租約編號、日期、
    /// 支出項目、名稱、金額)，只接受屬於 GroupAutoID 群組的支出項目，確認後寫入 FlatExpense。
    /// </summary>
    public class ImportExpenseForm : Form
    {
        private Panel aTopPanel;
        private Label label1;
        private TextBox aFile;
        private Button aBrowse;
        private Button aImport;
        private Button aClose;
        private Label aMessage;
        private DataGridView aGrid;
        private IContainer components = null;

        /// <summary> 帳目群組 ID </summary>
        public long GroupAutoID { get; set; } = -1;

        DataTable _ImportDataTable = null;

        public ImportExpenseForm()
        {
            InitializeComponent();
            _ImportDataTable = CreateTable();
            // The grid shows a view of the same table, so result texts written by ImportData
            // appear without rebinding.
            aGrid.DataSource = new DataView(_ImportDataTable);
        }

        /// <summary>
        /// 匯入表的欄位，與 ExpenseEdit.import_expense 所讀的一致
        /// </summary>
        static DataTable CreateTable()
        {
            DataTable lTable = new DataTable();
            lTable.Columns.Add("flat_auto_id", typeof(long));
            lTable.Columns.Add("flat_contract", typeof(string));
            lTable.Columns.Add("date", typeof(DateTime));
            lTable.Columns.Add("acc_auto_id", typeof(long));
            lTable.Columns.Add("acc_grp_auto_id", typeof(long));
            lTable.Columns.Add("acc_name", typeof(string));
            lTable.Columns.Add("flat_flr_auto_id", typeof(long));
            lTable.Columns.Add("flr_name", typeof(string));
            lTable.Columns.Add("exp_name", typeof(string));
            lTable.Columns.Add("exp_type", typeof(int));
            lTable.Columns.Add("exp_amount", typeof(decimal));
            lTable.Columns.Add("result", typeof(string));
            return lTable;
        }

        /// <summary>
        /// 讀取檔案，返回資料不正確的行 (不會加入匯入表)
        /// </summary>
        public List<string> LoadFile(string pFile)
        {
            var lErrorList = new List<string>();
            // The table is cleared first, so choosing another file replaces the rows instead of
            // adding to them.
            _ImportDataTable.Rows.Clear();

            SpreadsheetControl lControl = new SpreadsheetControl();
            // If the document does not load, the table stays empty and an empty error list is
            // returned.
            if (lControl.LoadDocument(pFile))
            {
                Worksheet lSheet = lControl.Document.Worksheets[0];
                // Row 0 is the header. LastUsedIndex is inclusive, so a sheet with only a header
                // loads nothing. Error messages give this zero-based index, so "Row: 1" is the
                // second line of the sheet.
                for (int _r = 1; _r <= lSheet.Rows.LastUsedIndex; _r++)
                {
                    string flat_contract = ExpenseEdit.get_cell_text(lSheet.Cells[_r, 0], "");
                    // Today's date and 0 are passed as the fallbacks for the date and amount
                    // cells.
                    DateTime date = ExpenseEdit.get_cell_date(lSheet.Cells[_r, 1], DateTime.Now.Date);
                    string acc_name = ExpenseEdit.get_cell_text(lSheet.Cells[_r, 2], "");
                    string exp_name = ExpenseEdit.get_cell_text(lSheet.Cells[_r, 3], "");
                    decimal exp_amount = ExpenseEdit.get_cell_decimal(lSheet.Cells[_r, 4], 0);

                    // The item is looked up by name inside GroupAutoID only, so a name from
                    // another group counts as not found. With several matches the first row is
                    // used.
                    DataTable dtAccount = Common.DBController.Fill("select * from Account where acc_name = @0 and acc_grp_auto_id = @1",
                        Common.DBController.GetParameter("@0", DbType.String, acc_name),
                        Common.DBController.GetParameter("@1", DbType.Int64, GroupAutoID));
                    if (dtAccount.Rows.Count == 0)
                    {
                        lErrorList.Add(string.Format("Row: {0} - {1}", _r, "找不到支出項目！"));
                        continue;
                    }

                    // When several flats share one contract code, the first row is used. A missing
                    // floor plan gives an empty flr_name.
                    DataTable dtFlat = Common.DBController.Fill(@"select Flat._auto_id, Flat.flat_flr_auto_id, FloorPlan.flr_caption from Flat
                                                                    left join FloorPlan on FloorPlan._auto_id = Flat.flat_flr_auto_id
                                                                    where flat_contract = @0",
                        Common.DBController.GetParameter("@0", DbType.String, flat_contract));
                    if (dtFlat.Rows.Count == 0)
                    {
                        lErrorList.Add(string.Format("Row: {0} - {1}", _r, "找不到合約編號！"));
                        continue;
                    }

                    DataRow newRow = _ImportDataTable.NewRow();
                    newRow["flat_auto_id"] = Convert.ToInt64(dtFlat.Rows[0]["_auto_id"]);
                    newRow["flat_contract"] = flat_contract;
                    newRow["date"] = date;
                    newRow["acc_auto_id"] = Convert.ToInt64(dtAccount.Rows[0]["_auto_id"]);
                    newRow["acc_grp_auto_id"] = GroupAutoID;
                    newRow["acc_name"] = acc_name;
                    newRow["flat_flr_auto_id"] = Convert.ToInt64(dtFlat.Rows[0]["flat_flr_auto_id"]);
                    newRow["flr_name"] = dtFlat.Rows[0]["flr_caption"].ToString();
                    newRow["exp_name"] = exp_name;
                    // Imported items are always ExpenseType.Normal.
                    newRow["exp_type"] = (int)ExpenseType.Normal;
                    newRow["exp_amount"] = exp_amount;
                    newRow["result"] = "";
                    _ImportDataTable.Rows.Add(newRow);
                }
            }
            return lErrorList;
        }

        /// <summary>
        /// 寫入所有已讀取的行，返回未能匯入的數目；每行的結果寫在 result 欄。
        /// </summary>
        public int ImportData()
        {
            int lErrorCount = 0;
            // Every row is tried, even after a failure. Each row gets its own result text, and
            // only failures are counted.
            foreach (DataRow lRow in _ImportDataTable.Rows)
            {
                string lError = ExpenseEdit.import_expense(lRow);
                lRow["result"] = string.IsNullOrEmpty(lError) ? "已匯入" : lError;
                if (!string.IsNullOrEmpty(lError)) lErrorCount += 1;
            }
            return lErrorCount;
        }

        private void aBrowse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "Excel Files (*.xls,*.xlsx)|*.xls;*.xlsx|All Files (*.*)|*.*";
                ofd.CheckFileExists = true;
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    aFile.Text = ofd.FileName;
                    try
                    {
                        Cursor = Cursors.WaitCursor;
                        var lErrorList = LoadFile(ofd.FileName);
                        aMessage.Text = lErrorList.Count > 0 ? string.Format("{0} 筆記錄資料不正確。", lErrorList.Count) : "";
                        // Rows with errors were never added, so Import is enabled only when at
                        // least one row passed the lookups.
                        aImport.Enabled = _ImportDataTable.Rows.Count > 0;
                    }
                    catch (Exception ex)
                    {
                        Common.ShowMessage(ex.Message, MessageType.Error);
                    }
                    finally
                    {
                        Cursor = Cursors.Default;
                    }
                }
            }
        }

        private void aImport_Click(object sender, EventArgs e)
        {
            if (_ImportDataTable.Rows.Count == 0) return;
            if (Common.ShowMessage("是否確定匯入這些應收費用？", MessageType.Question) != DialogResult.OK) return;

            Cursor = Cursors.WaitCursor;
            // One run per file: the button stays off so the same rows are not written twice.
            aImport.Enabled = false;
            int lErrorCount = ImportData();
            Cursor = Cursors.Default;
            // On any failure the dialog stays open so the result column can be read. DialogResult
            // is OK only when every row went in.
            if (lErrorCount > 0)
            {
                Common.ShowMessage(string.Format("{0} 筆記錄未能匯入！", lErrorCount), MessageType.Error);
            }
            else
            {
                Common.ShowMessage(string.Format("已成功匯入 {0} 筆記錄。", _ImportDataTable.Rows.Count), MessageType.Information);
                DialogResult = DialogResult.OK;
            }
        }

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
            this.aTopPanel = new Panel();
            this.label1 = new Label();
            this.aFile = new TextBox();
            this.aBrowse = new Button();
            this.aImport = new Button();
            this.aClose = new Button();
            this.aMessage = new Label();
            this.aGrid = new DataGridView();
            ((ISupportInitialize)(this.aGrid)).BeginInit();
            this.aTopPanel.SuspendLayout();
            this.SuspendLayout();

            this.label1.AutoSize = true;
            this.label1.Location = new Point(10, 14);
            this.label1.Text = "檔案:";
            this.aFile.Location = new Point(60, 10);
            this.aFile.ReadOnly = true;
            this.aFile.Size = new Size(420, 28);
            this.aBrowse.Location = new Point(490, 9);
            this.aBrowse.Size = new Size(110, 30);
            this.aBrowse.Text = "選擇檔案";
            this.aBrowse.Click += new EventHandler(this.aBrowse_Click);
            this.aImport.Enabled = false;
            this.aImport.Location = new Point(610, 9);
            this.aImport.Size = new Size(90, 30);
            this.aImport.Text = "匯入";
            this.aImport.Click += new EventHandler(this.aImport_Click);
            this.aClose.Location = new Point(710, 9);
            this.aClose.Size = new Size(90, 30);
            this.aClose.Text = "關閉";
            this.aClose.Click += (sender, e) => { this.Close(); };
            this.aMessage.AutoSize = true;
            this.aMessage.ForeColor = Color.Red;
            this.aMessage.Location = new Point(10, 48);

            this.aTopPanel.Controls.Add(this.label1);
            this.aTopPanel.Controls.Add(this.aFile);
            this.aTopPanel.Controls.Add(this.aBrowse);
            this.aTopPanel.Controls.Add(this.aImport);
            this.aTopPanel.Controls.Add(this.aClose);
            this.aTopPanel.Controls.Add(this.aMessage);
            this.aTopPanel.Dock = DockStyle.Top;
            this.aTopPanel.Height = 76;

            this.aGrid.AllowUserToAddRows = false;
            this.aGrid.AllowUserToDeleteRows = false;
            this.aGrid.AutoGenerateColumns = false;
            this.aGrid.Dock = DockStyle.Fill;
            this.aGrid.ReadOnly = true;
            this.aGrid.RowHeadersVisible = false;
            this.aGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            AddColumn("迷你倉", "flr_name", 100, "");
            AddColumn("租約編號", "flat_contract", 100, "");
            AddColumn("日期", "date", 100, Common.DateFormat);
            AddColumn("支出項目", "acc_name", 120, "");
            AddColumn("名稱", "exp_name", 150, "");
            AddColumn("金額", "exp_amount", 100, Common.PriceFormat);
            AddColumn("匯入結果", "result", 150, "");

            this.AutoScaleDimensions = new SizeF(10F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(860, 560);
            this.Controls.Add(this.aGrid);
            this.Controls.Add(this.aTopPanel);
            this.Font = new Font("Microsoft JhengHei UI", 12F);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "匯入應收費用";
            ((ISupportInitialize)(this.aGrid)).EndInit();
            this.aTopPanel.ResumeLayout(false);
            this.aTopPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private void AddColumn(string pCaption, string pField, int pWidth, string pFormat)
        {
            var lColumn = new DataGridViewTextBoxColumn();
            lColumn.HeaderText = pCaption;
            lColumn.DataPropertyName = pField;
            lColumn.Width = pWidth;
            if (!string.IsNullOrEmpty(pFormat)) lColumn.DefaultCellStyle.Format = pFormat;
            aGrid.Columns.Add(lColumn);
        }
    }
}
