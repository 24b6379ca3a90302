using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace rental.General
{
    /// <summary>
    /// Search panel of the payment, receivable and contract lists: unit fields (building, floor,
    /// block, unit, code, contract, smart card, source), customer fields, car fields, receipt
    /// code, contract status and a year / month or date-range filter. Ids of -1 and empty text
    /// mean "any". Year -1 means all dates, Month -1 the whole year.
    /// </summary>
    public class InvoiceSearchPanel : UserControl
    {
        private FlowLayoutPanel aMainPanel;
        private FlowLayoutPanel aFlatGroup;
        private FlowLayoutPanel aCustomerGroup;
        private FlowLayoutPanel aCarGroup;
        private FlowLayoutPanel aReceiptGroup;
        private FlowLayoutPanel aDateGroup;
        private ComboBox aArea;
        private TextBox aFloor;
        private TextBox aBlock;
        private TextBox aNumber;
        private TextBox aCode;
        private TextBox aContract;
        private TextBox aRefNo;
        private ComboBox aSource;
        private TextBox aCustomerName;
        private TextBox aCustomerTel;
        private TextBox aCustomerEmail;
        private TextBox aCode3;
        private ComboBox aOwner3;
        private TextBox aInvoiceCode;
        private ComboBox aCloseStatus;
        private ComboBox aYear;
        private ComboBox aMonth;
        private CheckBox aUseDateRange;
        private Button aDateRangeButton;
        private Button aSearch;
        /// <summary>
        /// One dialog serves the panel's whole lifetime, so the chosen range is kept between
        /// openings. It is not a child control, so Dispose releases it.
        /// </summary>
        private DateRangeForm _DateRange = new DateRangeForm();

        /// <summary>
        /// Starting with an empty handler lets aSearch_Click raise the event without a null check.
        /// </summary>
        public event EventHandler OnSearch = (sender, e) =>
        {

        };

        public InvoiceSearchPanel()
        {
            InitializeComponent();
            // Needs aYear and aMonth, which InitializeComponent creates.
            LoadYearMonth();
            // Item order gives the indexes CloseStatusType reports: 0 全部, 1 未完結, 2 已完結.
            aCloseStatus.Items.AddRange(new object[] { "全部", "未完結", "已完結" });
            aCloseStatus.SelectedIndex = 0;
            DateTime _Today = DateTime.Today;
            // The default range is the current month. Take the 1st, go one month on and step back
            // a day to get the last day, whether the month has 28, 30 or 31 days.
            _DateRange.StartDate = new DateTime(_Today.Year, _Today.Month, 1);
            _DateRange.EndDate = _DateRange.StartDate.AddMonths(1).AddDays(-1);
            _DateRange.Caption = "由:";
            // Both captions must follow the dates, because the button has no text until
            // RefreshDateRangeCaption runs.
            _DateRange.RefreshCaption();
            RefreshDateRangeCaption();
            aCustomerGroup.Visible = false;
            aCarGroup.Visible = false;
        }

        #region 資料

        /// <summary>
        /// Fills the building, source and car owner lists. Each list starts with "全部" (id -1).
        /// </summary>
        public void LoadOwner(EventType pType)
        {
            SetComboData(aArea, Common.DBController.Fill("select _auto_id, blg_name as name from Building where blg_enabled=1 order by blg_name"));
            SetComboData(aSource, Common.DBController.Fill(string.Format("select _auto_id, lst_name as name from Listings where lst_type = {0} order by lst_index, lst_name", (int)ListingType.ContractSource)));
            SetComboData(aOwner3, Common.DBController.Fill("select _auto_id, own_name as name from [Owner] order by own_name"));
        }

        private static void SetComboData(ComboBox pCombo, DataTable pTable)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("_auto_id", typeof(long));
            dt.Columns.Add("name", typeof(string));
            dt.Rows.Add(-1L, "全部");
            foreach (DataRow dr in pTable.Rows)
            {
                dt.Rows.Add(Convert.ToInt64(dr["_auto_id"]), dr["name"].ToString());
            }
            pCombo.DisplayMember = "name";
            pCombo.ValueMember = "_auto_id";
            pCombo.DataSource = dt;
            pCombo.SelectedValue = -1L;
        }

        private void LoadYearMonth()
        {
            int _Year = DateTime.Today.Year;
            DataTable dtYear = new DataTable();
            dtYear.Columns.Add("key", typeof(int));
            dtYear.Columns.Add("value", typeof(string));
            // Runs from next year down to ten years back, giving 12 entries with the newest first.
            // The current year is selected.
            for (int i = _Year + 1; i >= _Year - 10; i--)
            {
                dtYear.Rows.Add(i, i.ToString());
            }
            aYear.DisplayMember = "value";
            aYear.ValueMember = "key";
            aYear.DataSource = dtYear;
            // An int, matching the int key column. The month list also uses int keys, unlike the
            // long ids of the other lists.
            aYear.SelectedValue = _Year;

            DataTable dtMonth = new DataTable();
            dtMonth.Columns.Add("key", typeof(int));
            dtMonth.Columns.Add("value", typeof(string));
            // -1 means the whole year. The current month is selected by default.
            dtMonth.Rows.Add(-1, "全年");
            for (int i = 1; i <= 12; i++)
            {
                dtMonth.Rows.Add(i, i.ToString() + "月");
            }
            aMonth.DisplayMember = "value";
            aMonth.ValueMember = "key";
            aMonth.DataSource = dtMonth;
            aMonth.SelectedValue = DateTime.Today.Month;
        }

        /// <summary>
        /// Adds "全部" (year -1, no date filter) at the top of the year list and selects it.
        /// </summary>
        public void AddAllDate()
        {
            DataTable dtYear = aYear.DataSource as DataTable;
            // Does nothing unless LoadYearMonth has bound a DataTable.
            if (dtYear != null)
            {
                DataRow dr = dtYear.NewRow();
                dr["key"] = -1;
                dr["value"] = "全部";
                // Inserted at index 0 of the bound table, so it heads the list without rebinding.
                dtYear.Rows.InsertAt(dr, 0);
                aYear.SelectedValue = -1;
            }
        }

        #endregion

        #region 顯示

        /// <summary>
        /// Car lists search by plate and owner instead of the unit fields.
        /// </summary>
        public void ShowCarGroup()
        {
            // Only visibility changes. The unit properties still return whatever the hidden fields
            // hold.
            aFlatGroup.Visible = false;
            aCarGroup.Visible = true;
        }

        public void HideReceiptCode(bool pHide)
        {
            aReceiptGroup.Visible = !pHide;
        }

        public void ShowCustomerGroup(bool pShow)
        {
            aCustomerGroup.Visible = pShow;
        }

        private void RefreshDateRangeCaption()
        {
            aDateRangeButton.Text = string.Format("{0:yyyy/MM/dd} - {1:yyyy/MM/dd}", _DateRange.StartDate, _DateRange.EndDate);
        }

        #endregion

        #region 搜尋值

        public long AreaAutoID { get { return Common.GetComboID(aArea, -1); } }
        public string Floor { get { return aFloor.Text.Trim(); } }
        public string Block { get { return aBlock.Text.Trim(); } }
        public string Number { get { return aNumber.Text.Trim(); } }
        public string Code { get { return aCode.Text.Trim(); } set { aCode.Text = value; } }
        public string Contract { get { return aContract.Text.Trim(); } set { aContract.Text = value; } }
        public string RefNo { get { return aRefNo.Text.Trim(); } }
        public long SourceAutoID { get { return Common.GetComboID(aSource, -1); } }
        public string CustomerName { get { return aCustomerName.Text.Trim(); } }
        public string CustomerTel { get { return aCustomerTel.Text.Trim(); } }
        public string CustomerEmail { get { return aCustomerEmail.Text.Trim(); } }
        public string Code3 { get { return aCode3.Text.Trim(); } }
        public long OwnerAutoID3 { get { return Common.GetComboID(aOwner3, -1); } }
        /// <summary>
        /// Empty when the receipt group is not shown. Visible also reads false while any parent is
        /// hidden, so the code is ignored until the panel is on screen.
        /// </summary>
        public string InvoiceCode { get { return aReceiptGroup.Visible ? aInvoiceCode.Text.Trim() : ""; } }

        /// <summary>
        /// 0 all, 1 leases not yet ended, 2 ended leases.
        /// </summary>
        public int CloseStatusType { get { return aCloseStatus.SelectedIndex < 0 ? 0 : aCloseStatus.SelectedIndex; } }

        /// <summary>
        /// A null SelectedValue, as when nothing is selected, reads as -1: all dates for Year, the
        /// whole year for Month.
        /// </summary>
        public int Year { get { return aYear.SelectedValue == null ? -1 : Convert.ToInt32(aYear.SelectedValue); } }
        public int Month { get { return aMonth.SelectedValue == null ? -1 : Convert.ToInt32(aMonth.SelectedValue); } }
        public bool IsUseDateRange { get { return aUseDateRange.Checked; } }
        public DateRangeForm DateRange { get { return _DateRange; } }

        #endregion

        private void aDateRangeButton_Click(object sender, EventArgs e)
        {
            // Only a confirmed dialog ticks the checkbox and updates the caption. FindForm returns
            // null when the panel is not on a form, which leaves the dialog unowned.
            if (_DateRange.ShowDialog(this.FindForm()) == DialogResult.OK)
            {
                aUseDateRange.Checked = true;
                RefreshDateRangeCaption();
            }
        }

        private void aSearch_Click(object sender, EventArgs e)
        {
            OnSearch(this, new EventArgs());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _DateRange.Dispose();
            }
            base.Dispose(disposing);
        }

        private static FlowLayoutPanel NewGroup()
        {
            return new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = new Padding(0) };
        }

        private static void AddField(FlowLayoutPanel pGroup, string pCaption, Control pControl, int pWidth)
        {
            pGroup.Controls.Add(new Label { Text = pCaption, AutoSize = true, Margin = new Padding(6, 8, 0, 0) });
            pControl.Width = pWidth;
            pControl.Margin = new Padding(2, 4, 2, 0);
            pGroup.Controls.Add(pControl);
        }

        private void InitializeComponent()
        {
            this.aMainPanel = new FlowLayoutPanel();
            this.aFlatGroup = NewGroup();
            this.aCustomerGroup = NewGroup();
            this.aCarGroup = NewGroup();
            this.aReceiptGroup = NewGroup();
            this.aDateGroup = NewGroup();
            this.aArea = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            this.aFloor = new TextBox();
            this.aBlock = new TextBox();
            this.aNumber = new TextBox();
            this.aCode = new TextBox();
            this.aContract = new TextBox();
            this.aRefNo = new TextBox();
            this.aSource = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            this.aCustomerName = new TextBox();
            this.aCustomerTel = new TextBox();
            this.aCustomerEmail = new TextBox();
            this.aCode3 = new TextBox();
            this.aOwner3 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            this.aInvoiceCode = new TextBox();
            this.aCloseStatus = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            this.aYear = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            this.aMonth = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            this.aUseDateRange = new CheckBox { Text = "日期範圍", AutoSize = true, Margin = new Padding(8, 6, 0, 0) };
            this.aDateRangeButton = new Button { AutoSize = true, Margin = new Padding(2, 2, 2, 0) };
            this.aSearch = new Button { Text = "搜尋", Width = 90, Height = 32, Margin = new Padding(8, 2, 2, 0) };
            this.SuspendLayout();

            AddField(aFlatGroup, "大廈", aArea, 130);
            AddField(aFlatGroup, "樓層", aFloor, 60);
            AddField(aFlatGroup, "座", aBlock, 60);
            AddField(aFlatGroup, "單位", aNumber, 60);
            AddField(aFlatGroup, "編號", aCode, 90);
            AddField(aFlatGroup, "租約號碼", aContract, 110);
            AddField(aFlatGroup, "智能卡", aRefNo, 90);
            AddField(aFlatGroup, "來源", aSource, 110);
            // Two rows, so the fields fit the 1000-px list windows; Mono breaks a row only where
            // the contents wrap.
            aFlatGroup.WrapContents = true;
            aFlatGroup.SetFlowBreak(aCode, true);
            AddField(aCustomerGroup, "客戶名稱", aCustomerName, 140);
            AddField(aCustomerGroup, "客戶電話", aCustomerTel, 120);
            AddField(aCustomerGroup, "客戶電郵", aCustomerEmail, 160);
            AddField(aCarGroup, "車牌", aCode3, 110);
            AddField(aCarGroup, "車主", aOwner3, 150);
            AddField(aReceiptGroup, "收據編號", aInvoiceCode, 120);
            AddField(aDateGroup, "狀態", aCloseStatus, 90);
            AddField(aDateGroup, "年", aYear, 80);
            AddField(aDateGroup, "月", aMonth, 70);
            aDateGroup.Controls.Add(aUseDateRange);
            aDateGroup.Controls.Add(aDateRangeButton);
            aDateGroup.Controls.Add(aSearch);
            this.aDateRangeButton.Click += new EventHandler(this.aDateRangeButton_Click);
            this.aSearch.Click += new EventHandler(this.aSearch_Click);

            this.aMainPanel.Dock = DockStyle.Fill;
            this.aMainPanel.FlowDirection = FlowDirection.TopDown;
            this.aMainPanel.WrapContents = false;
            this.aMainPanel.AutoSize = true;
            this.aMainPanel.Controls.Add(aFlatGroup);
            this.aMainPanel.Controls.Add(aCarGroup);
            this.aMainPanel.Controls.Add(aCustomerGroup);
            this.aMainPanel.Controls.Add(aReceiptGroup);
            this.aMainPanel.Controls.Add(aDateGroup);

            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.aMainPanel);
            this.Font = new Font("Microsoft JhengHei UI", 12F);
            this.Name = "InvoiceSearchPanel";
            this.ResumeLayout(false);
        }
    }
}
