/*
 * Exports one invoice PDF per grid row into a new timestamped subfolder and groups the file paths
 * and report objects by customer code. It also reads SMTP settings from the form. When the option
 * selection is "item", GenerateInvoicePDF passes the work to GenerateItemInvoicePDF. A wait form
 * stays open during the loop, and a confirmed close sets a flag that ends the loop before the next
 * row. Any folder or export error shows its message and returns the customers collected so far.
 */
using DevExpress.Spreadsheet.Export.Xls;
using DevExpress.XtraSpreadsheet;
using Newtonsoft.Json;
using rental.Report;
using EvlaViaCore.General;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Dynamic;

namespace rental.General {
	public partial class ExportReportForm : Form {
		/// <summary>
		/// Result is keyed by cus_code, and each value is an ExpandoObject holding the customer
		/// fields plus "invoice" path and "report" lists. Two rows for one customer therefore add
		/// to the same object.
		/// </summary>
		public Dictionary<string, dynamic> GenerateInvoicePDF(GenerateOption pOption) {
			if (GetOptionSelection() == "item") return GenerateItemInvoicePDF(pOption);
			var rc = new Dictionary<string, dynamic>();
			bool Stop = false;
			using (var WaitForm = new WaitForm()) {
				// Declining the confirmation sets e.Cancel, so the wait form stays open and the
				// export goes on.
				WaitForm.FormClosing += (object sender, FormClosingEventArgs e) => {
					if (Common.ShowMessage("是否確定取消？", global::EvlaViaCore.General.Message.MessageType.OKCancel) == DialogResult.OK) Stop = true;
					else e.Cancel = true;
				};
				WaitForm.Show(this);
				// Lets the wait form paint before the blocking loop starts.
				Application.DoEvents();
				string DateString = DateTime.Now.ToString("yyyyMMdd-HHmmss");
				bool ShowOpening = Common.GetSetting<int>("rec_print_showopening", 0) == 1;
				string Folder = aExportPath.Text;
				// A non-empty pOption.Folder overrides the path typed on the form.
				if (!String.IsNullOrEmpty(pOption.Folder)) Folder = pOption.Folder;
				if (!Directory.Exists(Folder)) {
					try {
						Directory.CreateDirectory(Folder);
					} catch (Exception e) {
						Common.ShowMessage(e.Message, global::EvlaViaCore.General.Message.MessageType.OK);
						return rc;
					}
				}
				DataTable DT = GetGridData(true);
				// The subfolder name is "export-" plus the start time, so each run gets its own
				// folder. It is created inside the loop on the first row.
				Folder = Path.Combine(Folder, "export-" + DateString);
				// Written back so the caller sees the final export location.
				pOption.Folder = Folder;
				foreach (DataRow DR in DT.Rows) {
					// Checked only between rows, so the current export finishes first.
					if (Stop) break;
					long AutoID = Convert.ToInt64(DR["_auto_id"]);
					string Code = DR["inv_code"].ToString();
					string CusCode = DR["cus_code"].ToString();
					string CusName = DR["cus_name"].ToString();
					string CusOtherName = DR["cus_othername"].ToString();
					string CusEMail = DR["cus_email"].ToString();
					string fileName = String.Format("{0}.pdf", Code);
					string reportDirectory = Folder;
					if (!Directory.Exists(reportDirectory)) {
						try {
							Directory.CreateDirectory(reportDirectory);
						} catch (Exception ex) {
							Common.ShowMessage(ex.Message, global::EvlaViaCore.General.Message.MessageType.OK);
							return rc;
						}
					}
					string reportPath = Path.Combine(reportDirectory, fileName);
					FlatInvoiceReport SpaceReport = null;
					try {
						SpaceReport = FlatInvoiceReport.ShowReport(AutoID, ContractExpenseType.Rent, "", false, "standard", ShowOpening, true);
						SpaceReport.ExportToPdf(reportPath);
                        AddMessage(string.Format("匯出發票 {0}", Code));
					} catch (Exception ex) {
						Common.ShowMessage(ex.Message, global::EvlaViaCore.General.Message.MessageType.OK);
						return rc;
					}
					if (!rc.ContainsKey(CusCode)) {
						rc[CusCode] = new ExpandoObject();
						rc[CusCode].cus_code = CusCode;
						rc[CusCode].cus_name = CusName;
						rc[CusCode].cus_othername = CusOtherName;
						rc[CusCode].cus_email = CusEMail;
						rc[CusCode].invoice = new List<string>();
						rc[CusCode].report = new List<FlatInvoiceReport>();
					}
					((List<string>)rc[CusCode].invoice).Add(reportPath);
					if (SpaceReport != null) ((List<FlatInvoiceReport>)rc[CusCode].report).Add(SpaceReport);
				}
			}
			return rc;
		}

        public EmailHostInfo GetEmailHost()
        {
            var rc = new EmailHostInfo()
            {
                Server = aSMTPServer.Text,
                Login = aSMTPLogin.Text,
                Password = aSMTPPassword.Text,
                Port = Convert.ToInt32(aSMTPPort.Text),
                EnableSsl = aSMTPSSL.Checked
            };
            return rc;
        }
    }
}
