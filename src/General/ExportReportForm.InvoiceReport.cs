/*
 * Turns the customer search boxes on the export form into a SQL condition fragment, and defines a
 * small options holder carrying a folder path.
 */
using System.Windows.Forms;

namespace rental.General {
    public partial class ExportReportForm : Form {
        /// <summary>
        /// Each filled box adds one clause starting with " and ", so the result can follow an
        /// existing condition; all boxes empty gives "". For example, a code of A1 yields " and
        /// Customer.cus_code like '%A1%' ".
        /// </summary>
        private string BuildCustomerFilter() {
            string str = "";
            if (!string.IsNullOrEmpty(this.aCustomerCode.Text)) {
                str += " and Customer.cus_code like '%" + Common.ReplaceSqlQuoteSingle(this.aCustomerCode.Text) + "%' ";
            }
            if (!string.IsNullOrEmpty(this.aCustomerName.Text)) {
                // The parentheses keep the OR from mixing with the surrounding ANDs.
                str += " and ( Customer.cus_name like '%" + Common.ReplaceSqlQuoteSingle(this.aCustomerName.Text) + "%'            or           Customer.cus_othername like '%" + Common.ReplaceSqlQuoteSingle(this.aCustomerName.Text) + "%' )";
            }
            if (!string.IsNullOrEmpty(this.aCustomerTel.Text)) {
                str += " and ( Customer.cus_tel like '%" + Common.ReplaceSqlQuoteSingle(this.aCustomerTel.Text) + "%'            or           Customer.cus_tel2 like '%" + Common.ReplaceSqlQuoteSingle(this.aCustomerTel.Text) + "%' )";
            }
            if (!string.IsNullOrEmpty(this.aCustomerEmail.Text)) {
                str += " and Customer.cus_email like '%" + Common.ReplaceSqlQuoteSingle(this.aCustomerEmail.Text) + "%' ";
            }
            return str;
        }
        public class GenerateOption {

            /// <summary>
            /// Starts as an empty string.
            /// </summary>
            public string Folder = "";
        }

    }
}
