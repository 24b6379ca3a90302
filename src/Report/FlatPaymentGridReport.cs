/*
 * Lists payments as one row per billed item. Invoices matching the search text and payment-date
 * range are read once, and each one is then expanded into rows for the floor-plan charges and flat
 * expenses linked to it. InitGrid binds the invoice columns followed by the item columns. LoadData
 * builds a second table with the same schema that holds only the expanded rows. OnShowForm loads
 * with the search panel's initial values and reloads on every search.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

#endregion

namespace rental.Report
{
    public class FlatPaymentGridReport : GridReport
    {
        /// <summary>
        /// Designer container; it stays null until InitializeComponent creates it, and Dispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FlatPaymentGridReport()
        {
            InitializeComponent();

            InitGrid();
        }

        public void InitGrid()
        {
            var grid = GetGridView();
            // Invoice fields come first and repeat on every item row; the last four columns
            // describe the individual item.
            Common.AddNewColumn(grid, "繳款日期", "inv_paydate", 120, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);
            Common.AddNewColumn(grid, "收據編號", "inv_code", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(grid, "編號", "flat_code", 80, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(grid, "租約號碼", "flat_contract", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(grid, "客戶名稱", "cus_name", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(grid, "繳款方式", "method_name", 80, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(grid, "支票編號", "inv_ref", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(grid, "備註", "inv_remark", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(grid, "日期", "item_date", 120, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);
            Common.AddNewColumn(grid, "款項名稱", "item_name", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(grid, "款項類別", "item_type", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(grid, "費用", "item_amount", 100, DevExpress.Utils.FormatType.Numeric, Common.PriceFormat, DevExpress.Utils.HorzAlignment.Far);
        }

        public void LoadData(string pCaption, string pCode, string pContractNo, string pCustomerName, string pInvoiceCode, DateTime pStartDate, DateTime pEndDate)
        {
            // Line breaks become spaces and each {r} marker becomes a line break, the same caption
            // rule as the outstanding report.
            GridViewCaption = string.Format("{0}", pCaption.Replace("\r\n", " ").Replace("{r}", "\r\n"));

            List<string> list = new List<string>();
            // Each non-empty text criterion adds a substring LIKE match after passing through
            // ReplaceSqlQuote, and all clauses are joined with and.
            if (!string.IsNullOrEmpty(pCode)) list.Add(string.Format(" flat_code like '%{0}%' ", Common.ReplaceSqlQuote(new object[] { pCode })));
            if (!string.IsNullOrEmpty(pCustomerName)) list.Add(string.Format(" cus_name like '%{0}%' ", Common.ReplaceSqlQuote(new object[] { pCustomerName })));
            if (!string.IsNullOrEmpty(pContractNo)) list.Add(string.Format(" flat_contract like '%{0}%' ", Common.ReplaceSqlQuote(new object[] { pContractNo })));
            if (!string.IsNullOrEmpty(pInvoiceCode)) list.Add(string.Format(" inv_code like '%{0}%' ", Common.ReplaceSqlQuote(new object[] { pInvoiceCode })));

            // The end date is made inclusive by comparing against the following day, so a range
            // that starts and ends on the same day covers that whole day. Because this clause is
            // always added, the WHERE is never empty.
            list.Add(string.Format(" (inv_paydate >= '{0}' and inv_paydate < '{1}') ", pStartDate.ToString("yyyy/MM/dd"), pEndDate.AddDays(1).ToString("yyyy/MM/dd")));

            string sWhere = "";
            if (list.Count > 0)
            {
                sWhere = " where " + string.Join(" and ", list.ToArray());
            }

            // The left joins keep invoices whose flat, method or customer row is missing. A text
            // filter on flat or customer columns then excludes those invoices, because a null
            // never matches LIKE.
            string sql = string.Format(@"select Invoice.*
                                            , Flat.flat_code, Flat.flat_contract, flat_paidtype
                                            , Listings.lst_name as method_name
                                            , Customer.cus_name
                                            from Invoice
                                            left join Flat on Flat._auto_id = Invoice.inv_flat_auto_id
                                            left join Listings on Listings._auto_id = Invoice.inv_method_auto_id 
                                            left join Customer on Customer._auto_id = Flat.flat_cus_auto_id
                                            " + sWhere + @"
                                            order by inv_code");

            DataTable dt = Common.DBController.Fill(sql);

            // Item columns are added before Clone so that dt2 carries both the invoice and the
            // item columns.
            dt.Columns.Add("item_date", typeof(DateTime));
            dt.Columns.Add("item_name", typeof(string));
            dt.Columns.Add("item_type", typeof(string));
            dt.Columns.Add("item_amount", typeof(decimal));

            // dt2 starts with no rows, so an invoice with no linked item produces no row at all.
            DataTable dt2 = dt.Clone();
            foreach (DataRow dr in dt.Rows)
            {
                var inv_auto_id = Convert.ToInt64(dr["_auto_id"]);
                // flat_paidtype is read with 0 as the default, and its caption is looked up once
                // per invoice for type-1 items.
                var paidtype = Convert.ToInt32(memdb.main.GetValue(dr, "flat_paidtype", 0));
                var paidtype_cap = Common.GetPaidTypeCaption((PaidType)paidtype);
                var dtFloorPlan = Common.DBController.Fill(string.Format("select FloorPlanExpense.* from FloorPlanExpense where flx_inv_auto_id = {0}", inv_auto_id));
                foreach (DataRow drFloorPlan in dtFloorPlan.Rows)
                {
                    var drRow = dt2.NewRow();
                    // Each item row copies all invoice values and then overwrites the item
                    // columns.
                    drRow.ItemArray = dr.ItemArray;
                    drRow["item_date"] = Convert.ToDateTime(drFloorPlan["flx_datetime"]);

                    // Type 1 shows the flat's paid-type caption, types 2 and 3 show fixed labels,
                    // and type 4 shows the item's remark; any other type leaves item_name null.
                    // Every floor-plan item gets the same item_type label.
                    var flx_type = Convert.ToInt32(drFloorPlan["flx_type"]);
                    if (flx_type == 1)
                    {
                        drRow["item_name"] = paidtype_cap;
                    }
                    else if (flx_type == 2)
                    {
                        drRow["item_name"] = "按金";
                    }
                    else if (flx_type == 3)
                    {
                        drRow["item_name"] = "智能咭";
                    }
                    else if (flx_type == 4)
                    {
                        drRow["item_name"] = drFloorPlan["flx_remark"].ToString();
                    }

                    drRow["item_type"] = "[租金]";
                    drRow["item_amount"] = Convert.ToDecimal(drFloorPlan["flx_price"]);
                    dt2.Rows.Add(drRow);
                }

                // Flat expenses take their name from the remark. When the account id is above -1
                // the joined account name becomes the type; otherwise a fixed label is used.
                var dtFlat = Common.DBController.Fill(string.Format(@"select FlatExpense.*, Account.acc_name from FlatExpense left join Account on Account._auto_id = FlatExpense.exp_acc_auto_id where exp_inv_auto_id = {0}", inv_auto_id));
                foreach (DataRow drFlat in dtFlat.Rows)
                {
                    var drRow = dt2.NewRow();
                    drRow.ItemArray = dr.ItemArray;
                    drRow["item_date"] = Convert.ToDateTime(drFlat["exp_date"]);
                    drRow["item_name"] = drFlat["exp_remark"];
                    if (Convert.ToInt32(drFlat["exp_acc_auto_id"]) > -1)
                        drRow["item_type"] = drFlat["acc_name"];
                    else
                        drRow["item_type"] = "[優惠及收費]";
                    drRow["item_amount"] = Convert.ToDecimal(drFlat["exp_amount"]);
                    dt2.Rows.Add(drRow);
                }
            }

            MainDataView = new DataView(dt2);
            // Rows are grouped by invoice code and ordered by item date within each invoice.
            MainDataView.Sort = "inv_code, item_date";
            GetGrid().DataSource = MainDataView;
        }

        public static void OnShowForm(string pCaption)
        {
            var _Grid = new FlatPaymentGridReport();
            var _Search = new FlatPaymentGridSearch();

            DateTime start = Common.GetSystemStartDate().Date;

            // The first load uses the panel's initial values; each search rereads all criteria and
            // then returns focus to the grid.
            _Grid.LoadData(pCaption, _Search.Code, _Search.ContractNo, _Search.CustomerName, _Search.InvoiceCode, _Search.StartDate, _Search.EndDate);
            _Search.OnSearch += (object sender, EventArgs e) =>
            {
                _Grid.LoadData(pCaption, _Search.Code, _Search.ContractNo, _Search.CustomerName, _Search.InvoiceCode, _Search.StartDate, _Search.EndDate);
                _Grid.FocusGrid();
            };

            OnShowForm(pCaption, _Grid, _Search, false, false, false);
        }

        /// <summary>
        /// Empty override, so a print-preview request does nothing for this report.
        /// </summary>
        public override void PrintPreview(bool pPreview)
        {
        }

        /// <summary>
        /// pType is ignored, so export always uses the data-aware mode.
        /// </summary>
        public override void ExportExcel(string pSheetName = "", DevExpress.Export.ExportType pType = DevExpress.Export.ExportType.Default)
        {
            base.ExportExcel(pSheetName, DevExpress.Export.ExportType.DataAware);
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only on explicit disposal, then lets the base
            // release its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases and sets font-based scaling.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
