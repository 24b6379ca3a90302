/*
 * Emails each customer's invoice files, looping over a dictionary whose values are dynamic records
 * with cus_code, cus_name, cus_othername, cus_email and an invoice list of file paths. The mail
 * host is read first, and if that fails an error is shown and nothing is sent. For each customer,
 * a shared placeholder lambda fills in the subject and body templates. The form's default
 * attachments are then put ahead of the invoice files, EmailMessage sends the mail, and progress
 * is logged through AddMessage.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static EvlaViaCore.General.Message;

namespace rental.General
{
    public partial class ExportReportForm : Form
    {
        /// <summary>
        /// 以電郵向客戶發出發票
        /// </summary>
        public bool SendInvoiceEmail(Dictionary<string, object> pExportReport)
        {
            bool result = false;
            // failed becomes true once any send returns false or throws, while result holds only
            // the outcome of the latest send attempt.
            bool failed = false;
            int customerCount = 0;
            int mailoutCount = 0;
            EmailHostInfo hostInfo = new EmailHostInfo();

            try
            {
                hostInfo = GetEmailHost();
            }
            catch(Exception ex)
            {
                Common.ShowMessage($"發生錯誤︰{ex.Message}", MessageType.Error);
                return false;
            }

            // Read once so every email in this run carries the same date and time.
            DateTime now = Common.DBController.GetSystemDateTime();

            // Splitting on the CR and LF characters and dropping empty entries makes each
            // non-blank line of the text box one attachment path.
            string[] defaultAttachments = aInvoiceAttachment.Text.Split("\r\n".ToArray(), StringSplitOptions.RemoveEmptyEntries);
            Func<string, dynamic, string> invoiceBlockString = (_Item, _CustInfo) =>
            {
                string invlist = "";

                List<string> InvoiceAttachment = _CustInfo.invoice as List<string>;
                // For the paths C:\inv\A001.pdf and B002.pdf, {invlist} becomes "A001, B002".
                invlist = string.Join(", ", InvoiceAttachment?.Select(_Invoice => Path.GetFileNameWithoutExtension(_Invoice)).ToList());
                return _Item
                    .Replace("{date}", now.ToString("yyyy-MM-dd"))
                    .Replace("{time}", now.ToString("HH:mm"))
                    .Replace("{datetime}", now.ToString("yyyy-MM-dd HH:mm"))
                    .Replace("{custcode}", _CustInfo.cus_code)
                    .Replace("{custname}", _CustInfo.cus_name)
                    .Replace("{custengname}", _CustInfo.cus_othername)
                    .Replace("{custemail}", _CustInfo.cus_email)
                    .Replace("{invlist}", invlist);
            };

            foreach (string pInvKey in pExportReport.Keys)
            {
                dynamic cust = pExportReport[pInvKey];

                string cuscode = cust.cus_code;
                string custname = cust.cus_name;
                string custengname = cust.cus_othername;
                string CustEMail = cust.cus_email;
                // This is a copy, so the default attachments inserted later leave the customer's
                // own list unchanged and don't pile up across customers. The count is taken before
                // that insert, so it covers invoices only.
                List<String> InvoiceAttachment = new List<string>(cust.invoice as List<string>);
                Int32 InvoiceCount = InvoiceAttachment.Count();

                // In test mode every customer's mail goes to the test address, but only when one
                // is typed in; otherwise the customer's own address is used.
                if (aSendToTestEmail.Checked && !string.IsNullOrEmpty(aTestEmail.Text))
                {
                    CustEMail = aTestEmail.Text;
                }

                if (!string.IsNullOrEmpty(CustEMail))
                {
                    if (InvoiceCount > 0)
                    {
                        string _InvoiceEmailSubject = invoiceBlockString(aInvoiceEmailSubject.Text, cust);
                        string _InvoiceEmailBody = invoiceBlockString(aInvoiceEmailBody.Text, cust);

                        // CC and BCC addresses may be separated by semicolons or line breaks.
                        List<String> _InvoiceCCEmail = new List<string>(aSendCCEmail.Text.Split(";\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries));
                        List<String> _InvoiceBCCEmail = new List<string>(aSendBCCEmail.Text.Split(";\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries));

                        InvoiceAttachment.InsertRange(0, defaultAttachments);

                        try
                        {
                            result = EmailMessage(_InvoiceEmailSubject, _InvoiceEmailBody, CustEMail, hostInfo, InvoiceAttachment, null, _InvoiceCCEmail, _InvoiceBCCEmail);
                        }
                        catch(Exception ex)
                        {
                            // A send that throws is logged for that customer and counted as a
                            // failure, and the loop carries on with the next customer.
                            result = false;
                            AddMessage($"客戶 {cuscode}，電郵發生錯誤 {ex.Message}");
                        }

                        if (result)
                        {
                            customerCount++;
                            mailoutCount += InvoiceCount;
                            AddMessage($"電郵客戶 {cuscode}，共 {InvoiceCount} 發票");
                        }
                        else
                        {
                            failed = true;
                        }
                    }
                    else
                    {
                        AddMessage($"客戶 {cuscode}，沒有發票");
                    }
                }
                else
                {
                    AddMessage($"客戶 {cuscode}，沒有電郵");
                }
            }

            // mailoutCount sums the invoices from successful sends only; customers with no email
            // or no invoices add nothing.
            AddMessage($"共向 {customerCount} 個客戶發出 {mailoutCount} 電郵。");

            // False when any customer's send failed, or when no customer reached a send.
            return result && !failed;
        }
    }
}
