using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace rental.General
{
    /// <summary>
    /// Search panel of the unit lease list: building, floor, block, unit, code, contract and owner,
    /// and, once ShowCustomerPanel is called, the customer's name, telephone and e-mail. Ids of -1
    /// and empty text mean "any".
    /// </summary>
    public class FlatSearchPanel : UserControl
    {
        private FlowLayoutPanel aMainPanel;
        private FlowLayoutPanel aFlatGroup;
        private FlowLayoutPanel aCustomerGroup;
        private ComboBox aArea;
        private TextBox aFloor;
        private TextBox aBlock;
        private TextBox aNumber;
        private TextBox aCode;
        private TextBox aContract;
        private ComboBox aOwner;
        private TextBox aCustomerName;
        private TextBox aCustomerTel;
        private TextBox aCustomerEmail;
        private Button aSearch;

        /// <summary>
        /// Starting with an empty handler lets aSearch_Click raise the event without a null check.
        /// </summary>
        public event EventHandler OnSearch = (sender, e) =>
        {

        };

        /// <summary>
        /// The lease status the caller asks for ("1" for current leases).
        /// </summary>
        public string Status { get; set; } = "";

        public FlatSearchPanel()
        {
            InitializeComponent();
            // Hidden until ShowCustomerPanel. A hidden control takes no room in the flow layout,
            // so the auto-sized panel shows only the unit group.
            aCustomerGroup.Visible = false;
        }

        /// <summary>
        /// Fills the building and owner lists, each headed by "全部" (id -1).
        /// </summary>
        public void LoadOwner(EventType pType)
        {
            SetComboData(aArea, Common.DBController.Fill("select _auto_id, blg_name as name from Building where blg_enabled=1 order by blg_name"));
            SetComboData(aOwner, Common.DBController.Fill("select _auto_id, own_name as name from [Owner] order by own_name"));
        }

        /// <summary>
        /// Copies the rows into a new two-column table headed by "全部" (-1). Ids go through
        /// Convert.ToInt64, so every value is a long and compares equal to -1L. An empty query
        /// result leaves only "全部".
        /// </summary>
        internal static void SetComboData(ComboBox pCombo, DataTable pTable)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("_auto_id", typeof(long));
            dt.Columns.Add("name", typeof(string));
            dt.Rows.Add(-1L, "全部");
            foreach (DataRow dr in pTable.Rows)
            {
                dt.Rows.Add(Convert.ToInt64(dr["_auto_id"]), dr["name"].ToString());
            }
            // Display and value members are set before DataSource so the binding uses them from
            // the start.
            pCombo.DisplayMember = "name";
            pCombo.ValueMember = "_auto_id";
            pCombo.DataSource = dt;
            pCombo.SelectedValue = -1L;
        }

        public void ShowCustomerPanel()
        {
            aCustomerGroup.Visible = true;
        }

        /// <summary>
        /// Empties every field and sets the lists back to "全部".
        /// </summary>
        public void ClearData()
        {
            if (aArea.DataSource != null) aArea.SelectedValue = -1L;
            if (aOwner.DataSource != null) aOwner.SelectedValue = -1L;
            aFloor.Text = "";
            aBlock.Text = "";
            aNumber.Text = "";
            aCode.Text = "";
            aContract.Text = "";
            aCustomerName.Text = "";
            aCustomerTel.Text = "";
            aCustomerEmail.Text = "";
        }

        public long AreaAutoID { get { return Common.GetComboID(aArea, -1); } }
        /// <summary>
        /// Text values are trimmed, so blank or whitespace-only input reads as "", which means any.
        /// </summary>
        public string Floor { get { return aFloor.Text.Trim(); } }
        public string Block { get { return aBlock.Text.Trim(); } }
        public string Number { get { return aNumber.Text.Trim(); } }
        public string Code { get { return aCode.Text.Trim(); } set { aCode.Text = value; } }
        public string Contract { get { return aContract.Text.Trim(); } set { aContract.Text = value; } }
        public long OwnerAutoID { get { return Common.GetComboID(aOwner, -1); } }
        public string CustomerName { get { return aCustomerName.Text.Trim(); } }
        public string CustomerTel { get { return aCustomerTel.Text.Trim(); } }
        public string CustomerEmail { get { return aCustomerEmail.Text.Trim(); } }

        private void aSearch_Click(object sender, EventArgs e)
        {
            OnSearch(this, new EventArgs());
        }

        /// <summary>
        /// WrapContents false keeps a group on one row unless a caller turns wrapping back on.
        /// </summary>
        internal static FlowLayoutPanel NewGroup()
        {
            return new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = new Padding(0) };
        }

        /// <summary>
        /// Adds a caption label, then the control. The label's larger top margin (8 against 4)
        /// lines its text up with the box. The control's own Width and Margin are overwritten.
        /// </summary>
        internal static void AddField(FlowLayoutPanel pGroup, string pCaption, Control pControl, int pWidth)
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
            this.aArea = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            this.aFloor = new TextBox();
            this.aBlock = new TextBox();
            this.aNumber = new TextBox();
            this.aCode = new TextBox();
            this.aContract = new TextBox();
            this.aOwner = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            this.aCustomerName = new TextBox();
            this.aCustomerTel = new TextBox();
            this.aCustomerEmail = new TextBox();
            this.aSearch = new Button { Text = "搜尋", Width = 90, Height = 32, Margin = new Padding(8, 2, 2, 0) };
            this.SuspendLayout();

            AddField(aFlatGroup, "大廈", aArea, 130);
            AddField(aFlatGroup, "樓層", aFloor, 60);
            AddField(aFlatGroup, "座", aBlock, 60);
            AddField(aFlatGroup, "單位", aNumber, 60);
            AddField(aFlatGroup, "編號", aCode, 90);
            AddField(aFlatGroup, "租約號碼", aContract, 110);
            AddField(aFlatGroup, "業主", aOwner, 130);
            aFlatGroup.Controls.Add(aSearch);
            // Two rows, so the fields fit the 1000-px list windows; Mono breaks a row only where
            // the contents wrap.
            aFlatGroup.WrapContents = true;
            aFlatGroup.SetFlowBreak(aCode, true);
            AddField(aCustomerGroup, "客戶名稱", aCustomerName, 140);
            AddField(aCustomerGroup, "客戶電話", aCustomerTel, 120);
            AddField(aCustomerGroup, "客戶電郵", aCustomerEmail, 160);
            this.aSearch.Click += new EventHandler(this.aSearch_Click);

            this.aMainPanel.Dock = DockStyle.Fill;
            this.aMainPanel.FlowDirection = FlowDirection.TopDown;
            this.aMainPanel.WrapContents = false;
            this.aMainPanel.AutoSize = true;
            this.aMainPanel.Controls.Add(aFlatGroup);
            this.aMainPanel.Controls.Add(aCustomerGroup);

            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.aMainPanel);
            this.Font = new Font("Microsoft JhengHei UI", 12F);
            this.Name = "FlatSearchPanel";
            this.ResumeLayout(false);
        }
    }
}
