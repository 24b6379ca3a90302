/*
 * Search bar for payment reports with four text filters, a paid-date range and an optional
 * item-group drop-down, all exposed as properties. Pressing Enter in a text box, clicking the
 * search button or changing the item group all lead to the button click. That click raises
 * OnSearch and then clears the four text filters, so the host must read those filters inside its
 * handler. The dates and the item group keep their values between searches.
 */
using static rental.Common;
using DevExpress.XtraReports.UI;
using Microsoft.International.Formatters;
using rental.General;
using System;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace rental.Report
{
    public partial class FlatPaymentGridSearch : UserControl
    {
        /// <summary>
        /// Starts with an empty handler, so raising it needs no null check even when nobody has
        /// subscribed.
        /// </summary>
        public event EventHandler OnSearch = delegate { };

        /// <summary>
        /// Set while the item-group list is rebuilt, so the selection changes this causes do not
        /// fire a search.
        /// </summary>
        private bool _Loading = false;
        public FlatPaymentGridSearch()
        {
            InitializeComponent();
            // Uses the database clock rather than the local one; the default range ends on that
            // day and starts one calendar month earlier, with AddMonths clamping to a shorter
            // month's last day.
            DateTime sysdt = DBController.GetSystemDateTime().Date;
            EndDate = new DateTime(sysdt.Year, sysdt.Month, sysdt.Day);
            StartDate = EndDate.AddMonths(-1);
        }

        public void ShowItemGroup()
        {
            _Loading = true;
            aItemGroup.Items.Clear();
            // The blank first entry, selected below, means no group filter; account groups follow
            // in id order, then four fixed entries.
            aItemGroup.Items.Add("");
            DataTable groups = DBController.Fill("select * from AccountGroup order by _auto_id");
            foreach(DataRow dr in groups.Rows)
            {
                aItemGroup.Items.Add(dr["grp_name"].ToString());
            }
            aItemGroup.Items.Add("租金");
            aItemGroup.Items.Add("按金");
            aItemGroup.Items.Add("智能咭");
            aItemGroup.Items.Add("優惠及收費");
            aItemGroup.SelectedIndex = 0;
            // Both controls start hidden in the designer, so the item-group filter appears only
            // for hosts that call this method.
            aItemGroup.Visible = true;
            aItemGroupCaption.Visible = true;
            _Loading = false;
        }

        public string Code
        {
            get { return aCode.Text; }
            set { aCode.Text = value; }
        }

        public string ContractNo
        {
            get { return aContractNo.Text; }
            set { aContractNo.Text = value; }
        }

        public string CustomerName
        {
            get { return aCustomerName.Text; }
            set { aCustomerName.Text = value; }
        }

        public string InvoiceCode
        {
            get { return aInvoiceCode.Text; }
            set { aInvoiceCode.Text = value; }
        }

        public DateTime StartDate
        {
            get { return aDateStart.Value; }
            set { aDateStart.Value = value; }
        }

        public DateTime EndDate
        {
            get { return aDateEnd.Value; }
            set { aDateEnd.Value = value; }
        }

        public string PaidDateCaption
        {
            get { return aPaidDateCaption.Text; }
            set { aPaidDateCaption.Text = value; }
        }

        public string InvoiceCodeCaption
        {
            get { return aInvoiceCodeCaption.Text; }
            set { aInvoiceCodeCaption.Text = value; }
        }

        public string ItemGroup
        {
            get { return aItemGroup.Text; }
            set { aItemGroup.Text = value; }
        }

        private void aSearch_Click(object sender, EventArgs e)
        {
            // Handlers see the filters as typed; Clear runs only after every handler has returned.
            OnSearch(this, new EventArgs());
            Clear();
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                aSearch.PerformClick();
            }
        }

        public void Clear()
        {
            Code = "";
            ContractNo = "";
            CustomerName = "";
            InvoiceCode = "";
        }

        private void aItemGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_Loading) return;
            aSearch.PerformClick();
        }
    }
}
