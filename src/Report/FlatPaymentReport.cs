/*
 * Payment report on an XtraReport whose designer DataSet and DataTable are handed out through
 * IReport, with Title mapped to the header label; the filter and footer-layout hooks do nothing.
 * The static ShowReport prints a receipt for one invoice instead. It loads the invoice with its
 * flat, customer, user and payment-method name, and finds the billed period from that invoice's
 * floor-plan expense lines, falling back to the flat's own start and end dates. It then writes
 * three labelled copies of each row into a table shaped like FlatReceiptReport's and hands that
 * table to ReportViewer.
 */
using static rental.Common;
using DevExpress.XtraReports.UI;
using Microsoft.International.Formatters;
using rental.General;
using System;
using System.Data;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;

namespace rental.Report
{
    public partial class FlatPaymentReport : XtraReport, IReport
    {
        public FlatPaymentReport()
        {
            InitializeComponent();
        }

        public DataSet GetDataSet()
        {
            return aMainDataSet;
        }

        public DataTable GetDataTable()
        {
            return aMainDataTable;
        }

        public string Title
        {
            get { return aTitle.Text; }
            set { aTitle.Text = value; }
        }

        public void SetFilter(string pMessage)
        {
           
        }

        public void SetFooterGridLayout(GridFooterControl pGridFooter, MemoryStream pStream)
        {
           
        }

        public static void ShowReport(long pInvoiceAutoID, bool pPreview=true)
        {
            int index = 1;
            String sql = "";
            FlatReceiptReport receiptReport = new FlatReceiptReport();
            // Clone copies only the columns, so the rows built below match the receipt report's
            // schema.
            DataTable receiptSource = receiptReport.GetDataTable().Clone();
            // Left joins keep the invoice row even when its flat, customer, user or method is
            // missing; those fields then read as DBNull.
            sql = string.Format(@"select Invoice.*
                                            , Customer.cus_code, Customer.cus_name, Customer.cus_hkid, Customer.cus_address, Customer.cus_tel, Customer.cus_fax
                                            , Flat.flat_code, Flat.flat_contract, Flat.flat_paidtype, Flat.flat_rental_size1, Flat.flat_manage_size1
                                            , Flat.flat_startdate, Flat.flat_enddate, Flat.flat_remark, Flat.flat_paidtype
                                            , [User].usr_name
                                            , Listings.lst_name as method_name
                                            from Invoice 
                                            left join Flat on Flat._auto_id = Invoice.inv_flat_auto_id
                                            left join Customer on Customer._auto_id = Flat.flat_cus_auto_id
                                            left join [User] on [User]._auto_id = Invoice.inv_usr_auto_id
                                            left join [Listings] on Listings._auto_id = Invoice.inv_method_auto_id
                                            where Invoice._auto_id = {0}
                                            order by inv_code", pInvoiceAutoID);
            DataTable invoiceTbl = DBController.Fill(sql);
            DataView invoiceView = new DataView(invoiceTbl);

            DateTime? fromDate=null;
            DateTime? toDate=null;
            if (invoiceTbl.Rows.Count>0)
            {
                PaidType ptype = (PaidType)Convert.ToInt32(memdb.main.GetValue(invoiceTbl.Rows[0], "flat_paidtype", 0));
                // An aggregate with no grouping returns one row even when the invoice has no
                // expense lines; both values are then null, and the flat's dates are used instead.
                DataTable expenseTbl = DBController.Fill(string.Format("select min(flx_datetime) as mindate, max(flx_enddatetime) as maxdate from FloorPlanExpense where flx_inv_auto_id = {0}", pInvoiceAutoID, 1));
                if (expenseTbl.Rows.Count > 0)
                {
                    if (!expenseTbl.Rows[0].IsNull("mindate"))
                        fromDate = Convert.ToDateTime(expenseTbl.Rows[0]["mindate"]);
                    if (!expenseTbl.Rows[0].IsNull("maxdate"))
                        toDate = Convert.ToDateTime(expenseTbl.Rows[0]["maxdate"]);
                }  
            }

            // The dates found above apply to every row, since all rows belong to the same invoice.
            foreach (DataRowView drView in invoiceView)
            {
                DataRow row = drView.Row;
                DataRow dr = receiptSource.NewRow();
                dr["name"] = row["cus_name"].ToString();
                dr["inv_code"] = row["inv_code"];
                dr["date"] = row["inv_paydate"];
                if (fromDate.HasValue)
                    dr["date_from"] = fromDate.Value;
                else
                    dr["date_from"] = row["flat_startdate"];
                if (toDate.HasValue)
                    dr["date_to"] = toDate.Value;
                else
                    dr["date_to"] = row["flat_enddate"];
                dr["paid_by"] = row["method_name"];
                dr["cheque_no"] = row["inv_ref"];
                dr["receiver"] = "";
                dr["price"] = row["inv_payamount"];
                decimal amt = Convert.ToDecimal(row["inv_payamount"]);
                // The amount is written out in Chinese numerals by the zh-TW formatter, with a
                // fixed suffix appended.
                dr["price_text"] = EastAsiaNumericFormatter.FormatWithCulture("Ln", amt, null, new CultureInfo("zh-TW")) + "元正";
                dr["no"] = row["flat_code"];

                dr["remark"] = row["inv_remark"];
                // Each invoice row gets the next group number, 1, 2, and so on, and its three
                // copies share it.
                dr["group"] = index++;
                dr["copy_name"] = "客戶";
                // Adding the value array rather than dr creates a separate row each time, so dr
                // stays detached and can be relabelled; the three added rows differ only in
                // copy_name.
                receiptSource.Rows.Add(dr.ItemArray);
                dr["copy_name"] = "內部";
                receiptSource.Rows.Add(dr.ItemArray);
                dr["copy_name"] = "會計";
                receiptSource.Rows.Add(dr.ItemArray);
            }

            // The view has no sort, so rows keep the order they were added in and each invoice's
            // three copies stay together.
            DataView gridView = new DataView(receiptSource);
            ReportViewer.PrintStandardReport("report_payment", receiptReport, "", gridView, pPreview, null, "", null, false);

        }
    }
}
