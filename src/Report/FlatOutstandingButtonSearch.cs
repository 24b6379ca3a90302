/*
 * A report toolbar control that turns clicks on its buttons and template list, and changes to the
 * day count, into public events that a host form handles. The constructor centres the button
 * captions, loads templates sized like the payment button, sets up a date picker and fills the
 * day-count list from a setting. A host may call AddDateSelection to show the date picker and the
 * refresh button. When RefreshData fires, the host reads Date and ReportDayCount.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using static rental.Common;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace rental.Report {
    public partial class FlatOutstandingButtonSearch : UserControl {
        /// <summary>
        /// Each event starts with an empty delegate, so it can be raised without a null check even
        /// when no handler is attached.
        /// </summary>
        public event EventHandler InvoiceClicked = delegate { };
        public event EventHandler InvoiceEditClicked = delegate { };
        public event EventHandler ContractClicked = delegate { };
        public event EventHandler<Master.TemplateListControl.TemplateClickArgs> TemplateClicked = delegate { };
        public event EventHandler RefreshData = delegate { };
        /// <summary>
        /// The picker is configured in the constructor but appears only after AddDateSelection adds
        /// it to the command panel.
        /// </summary>
        DateEdit _DateEdit = new DateEdit();
        public FlatOutstandingButtonSearch() {
            InitializeComponent();
            aInvoiceList.TextAlign = ContentAlignment.MiddleCenter;
            aInvoiceEdit.TextAlign = ContentAlignment.MiddleCenter;
            aContractEdit.TextAlign = ContentAlignment.MiddleCenter;
            aRefreshEdit.TextAlign = ContentAlignment.MiddleCenter;
            aTemplate.LoadTemplate(aInvoiceEdit.Size, 1);
            _DateEdit.Properties.EditMask = "yyyy/MM/dd";
            _DateEdit.Properties.DisplayFormat.FormatType = FormatType.DateTime;
            _DateEdit.Properties.DisplayFormat.FormatString = "yyyy/MM/dd";
            _DateEdit.Font = new System.Drawing.Font(this.Font.FontFamily, 15);
            _DateEdit.Width = 180;
            _DateEdit.Properties.Buttons[0].Width = 40;
            // The picker defaults to the date part of DBController.GetSystemDateTime, with the
            // time dropped.
            _DateEdit.DateTime = DBController.GetSystemDateTime().Date;
            _DateEdit.DateTimeChanged += (sender, e) => {
            };
            // The setting holds one day count per line, and the default gives 30, 15, 7, -7, -15
            // and -30. Splitting on CR and LF as separate characters, with empty entries removed,
            // accepts both CRLF and bare LF endings.
            string days = Common.GetSetting("report_out_days", "30\r\n15\r\n7\r\n-7\r\n-15\r\n-30\r\n") ;
            if (!string.IsNullOrEmpty(days))
                aDayCount.Items.AddRange(days.Split("\r\n".ToCharArray(),StringSplitOptions.RemoveEmptyEntries));
        }
        public void HideTemplate() { aTemplate.Visible = false; }
        public void AddDateSelection() {
            aCommandPanel.Controls.Add(_DateEdit);
            // This centres the picker vertically on the contract button. For example, with the
            // button at top 12 and height 56 and a picker 30 high, y = (56-30)/2 + 12 = 25.
            _DateEdit.Location = new Point(aContractEdit.Right + 30, (aContractEdit.Height - _DateEdit.Height) / 2 + aContractEdit.Top);
            aRefreshEdit.Location = new Point(_DateEdit.Right + 20, aRefreshEdit.Top);
            aRefreshEdit.Visible = true;
            // The panel widens so the revealed refresh button fits with a 20px margin, and the
            // template list, docked to fill, takes the rest.
            aCommandPanel.Width = aRefreshEdit.Right + 20;
        }
        public DateTime Date { get { return _DateEdit.DateTime; } set { _DateEdit.DateTime = value; } }
        /// <summary>
        /// The value comes from the combo text, so typed values count as well as picked ones. Text
        /// that is not an integer, such as an empty box or "abc", yields 0, which the hint label
        /// treats as all.
        /// </summary>
        public int ReportDayCount {
            get {
                int s = 0;
                if (!int.TryParse(aDayCount.Text, out s)) { s = 0; }
                return s;
            }
            set { aDayCount.Text = value.ToString(); }
        }

        private void aInvoiceList_Click(object sender, EventArgs e) {
            InvoiceClicked(this, new EventArgs());
        }
        public void ExecuteTemplate(int pIndex) {
            aTemplate.ExecuteTemplate(pIndex);
        }
        public void AddKeyValue(string pKey, string pCaption) {
            aTemplate.AddKeyValue(pKey, pCaption);
        }
        public void ClearKeyValue() {
            aTemplate.ClearKeyValue();
        }
        private void aInvoiceEdit_Click(object sender, EventArgs e) {
            InvoiceEditClicked(this, new EventArgs());
        }
        private void aTemplate_TemplateClick(object sender, Master.TemplateListControl.TemplateClickArgs e) {
            TemplateClicked(this, e);
        }

        private void aContractEdit_Click(object sender, EventArgs e) {
            ContractClicked(this, e);
        }
        private void aCommandPanel_Paint(object sender, PaintEventArgs e) {

        }

        private void aRefreshEdit_Click(object sender, EventArgs e) {
            RefreshData(this, new EventArgs());
        }
        bool _LoadingData = false;
        /// <summary>
        /// Choosing a list entry refreshes at once unless _LoadingData is set.
        /// </summary>
        private void aDayCount_SelectedIndexChanged(object sender, EventArgs e) {
            if (_LoadingData) return;
            RefreshData(this, new EventArgs());
        }

        private void aRefresh_Click(object sender, EventArgs e) {
            RefreshData(this, new EventArgs());
        }

        /// <summary>
        /// Typing a number does not raise SelectedIndexChanged, so pressing Enter is what refreshes
        /// for a typed value.
        /// </summary>
        private void aDayCount_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return)
                RefreshData(this, new EventArgs());
        }
    }
}
