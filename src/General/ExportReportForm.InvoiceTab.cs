/*
 * Runs the invoice tab of the export form: it loads the stored invoice email and SMTP settings
 * into the tab's controls, generates invoice PDFs, and either reports and opens the export folder
 * or emails the invoices per customer. It also builds and sends HTML email with file and stream
 * attachments. The email button generates into a temporary folder and asks for confirmation
 * showing customer and invoice counts. After the send, the files are deleted when every send
 * succeeded and the delete option is checked; if the user declines, they are deleted at once.
 * LoadInvoice and LoadItem bind grid data, then refresh the export button.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;

namespace rental.General
{
    public partial class ExportReportForm : Form
    {
        #region 發票設定

        public void LoadInvoiceSetting()
        {
            // Settings are stored as one JSON string; when it is missing or empty nothing is
            // loaded and the controls keep their current values.
            var json = Common.GetSetting("json_invoice_setting", "");
            if (!String.IsNullOrEmpty(json))
            {
                try
                {
                    // Fields are read dynamically, so a missing key yields null; delete and
                    // smtp_ssl fall back to true when absent.
                    dynamic data = Newtonsoft.Json.JsonConvert.DeserializeObject(json);
 
                    aInvoiceEmailBody.Text = data.email;
                    aInvoiceAttachment.Text = data.attachment;
                    aInvoiceEmailSubject.Text = data.subject;
                    aDeleteFileAfterEmail.Checked = (bool)(data.delete ?? true);
                    aSMTPServer.Text = data.smtp_server;
                    aSMTPPort.Text = data.smtp_port;
                    aSMTPLogin.Text = data.smtp_login;
                    // The password is stored encrypted and decrypted with the key from
                    // Common.getPKey; if this throws, the catch runs and the SSL, CC, BCC and
                    // export path controls are left unset.
                    aSMTPPassword.Text = Common.DecryptString((string)data.smtp_password, Common.getPKey());
                    aSMTPSSL.Checked = (bool)(data.smtp_ssl ?? true);
                    aSendCCEmail.Text = data.ccemail;
                    aSendBCCEmail.Text = data.bccemail;
                    // The export path comes from a separate stored value, not the JSON, yet it is
                    // only read when the JSON setting exists.
                    aExportPath.Text = Common.GetRegisterValue("export-email-setting", "export-path", "");
                }
                catch (Exception ex)
                {
                    Common.ShowMessage("儲存發生錯誤！\r\n" + ex.Message, EvlaViaCore.General.Message.MessageType.Error);
                }
            }
        }

        #endregion

        private void aInvoiceSettingSave_Click(object sender, EventArgs e)
        {
            this.SaveInvoiceSetting();
        }
        #region email生成

        /// <summary>
        /// Sends one message to a single recipient from the login address. It returns true only
        /// after Send completes; any exception, such as a malformed address or an SMTP failure, is
        /// rethrown, so the result is never false.
        /// </summary>
        public static bool EmailMessage(string pSubject, string pBody, string pToEmail,
            EmailHostInfo pEmailInfo,
            List<string> pAttachmentList = null,
            Dictionary<string, System.IO.Stream> pAttachmentStreamList = null,
            List<string> pCCEmail = null, List<string> pBCCEmail = null)
        {
            bool validation = false;

            // 獲取系統時間，暫時使用無影響
            DateTime inputDate = Common.DBController.GetSystemDateTime();

            try
            {
                System.Net.Mail.SmtpClient emailClient = new System.Net.Mail.SmtpClient(pEmailInfo.Server)
                {
                    Port = pEmailInfo.Port,
                    Credentials = new System.Net.NetworkCredential(pEmailInfo.Login, pEmailInfo.Password),
                    EnableSsl = pEmailInfo.EnableSsl
                };

                using (System.Net.Mail.MailMessage mailMessage = new System.Net.Mail.MailMessage())
                {
                    // The SMTP login doubles as the sender address, so it must be a valid email
                    // address or MailAddress throws.
                    mailMessage.From = new System.Net.Mail.MailAddress(pEmailInfo.Login);
                    mailMessage.Subject = pSubject;
                    mailMessage.IsBodyHtml = true;
                    mailMessage.To.Add(pToEmail);
                    //加入副本**
                    if (pCCEmail != null)
                    {
                        foreach (var one in pCCEmail)
                        {
                            mailMessage.CC.Add(one);
                        }
                    }
                    //加入密件副本
                    if (pBCCEmail != null)
                    {
                        foreach (var one in pBCCEmail)
                        {
                            mailMessage.Bcc.Add(one);
                        }
                    }
                    //正常附件寄件
                    if (pAttachmentList != null)
                    {
                        // Empty or nonexistent paths are skipped without notice, so an
                        // attachment's number can differ from its position in the list.
                        foreach (string attachmentItem in pAttachmentList)
                        {
                            if (!string.IsNullOrEmpty(attachmentItem))
                            {
                                if (System.IO.File.Exists(attachmentItem))
                                {
                                    System.Net.Mail.Attachment att = new System.Net.Mail.Attachment(attachmentItem)
                                    {
                                        Name = new System.IO.FileInfo(attachmentItem).Name
                                    };
                                    mailMessage.Attachments.Add(att);
                                    // ContentId is set after Add so the count includes this
                                    // attachment: the first becomes file#1 and the second file#2.
                                    // The numbering runs across file, stream and inline-path
                                    // attachments in the order they are added.
                                    att.ContentId = "file#" + mailMessage.Attachments.Count();
                                }
                            }
                        }
                    }
                    //文件流附件
                    if (pAttachmentStreamList != null)
                    {
                        foreach (string attachmentItem in pAttachmentStreamList.Keys)
                        {
                            // The dictionary key becomes the attachment's name.
                            System.Net.Mail.Attachment att = new System.Net.Mail.Attachment(pAttachmentStreamList[attachmentItem], attachmentItem);
                            mailMessage.Attachments.Add(att);
                            att.ContentId = "file#" + mailMessage.Attachments.Count();
                        }
                    }
                    /* *********** start email匹配并显示连接*********** */
                    {
                        // Body placeholders: {file#N} points at the N-th attachment without
                        // checking that it exists, while {file@path} attaches the file at path
                        // inline.
                        string pattern = @"\{file#(\d+)\}";
                        string pattern2 = @"\{file@([^}]+)\}";

                        // With two attachments, "{file#2}" becomes "cid:file#2".
                        pBody = System.Text.RegularExpressions.Regex.Replace(pBody, pattern, (match) =>
                        {
                            string imageId = match.Groups[1].Value;
                            string cid = "file#" + imageId;
                            return "cid:" + cid;
                        });

                        pBody = System.Text.RegularExpressions.Regex.Replace(pBody, pattern2, (match) =>
                        {
                            string path = match.Groups[1].Value;
                            if (System.IO.File.Exists(path))
                            {
                                System.Net.Mail.Attachment att = new System.Net.Mail.Attachment(path)
                                {
                                    Name = new System.IO.FileInfo(path).Name
                                };
                                mailMessage.Attachments.Add(att);
                                att.ContentId = "file#" + mailMessage.Attachments.Count();
                                return "cid:" + att.ContentId;
                            }
                            else
                            {
                                return "";
                            }
                        });
                    }
                    /* *********** end email *********** */

                    string htmlBody = string.Format(@"
<html>
<body>
    <div style='white-space: pre;word-break: break-all;word-wrap: break-word;'>{0}</div>
</body>
</html>", pBody);
                    // The body, not an alternate view: Mono writes a lone view beside attachments into the preamble.
                    mailMessage.Body = htmlBody;

                    // Send runs inside the using block, so the message and its attachments are
                    // disposed only after sending.
                    emailClient.Send(mailMessage);
                }

                validation = true;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return validation;
        }


        #endregion email生成
        private void aInvoiceEmail_Click(object sender, EventArgs e)
        {
            var success = false;

            // Generated PDFs go to a "memdb" folder under the system temp path rather than a
            // user-chosen folder.
            var _sTempPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "memdb");
            this.Cursor = Cursors.WaitCursor;
            var option = new GenerateOption()
            {
                Folder = _sTempPath
            };
            var exportInfoItems = GenerateInvoicePDF(option);

            // Sums invoice files over all customers by reading each item's Value.invoice
            // dynamically; an entry that is not a List<string> counts as zero. With two customers
            // holding 3 and 0 files, fileCount is 3 and the prompt reports 2 customers.
            var fileCount = exportInfoItems.SelectMany(_Item => ((dynamic)_Item.Value).invoice as List<string> ?? new List<string>()).Count();
            if (fileCount > 0)
            {
                var _sMessage = "共有 {0} 客戶，{1} 張發票，是否發送電郵？";
                if (Common.ShowMessage(string.Format(_sMessage, exportInfoItems.Count, fileCount), EvlaViaCore.General.Message.MessageType.Question) == DialogResult.OK)
                { // 发送邮件
                    success = SendInvoiceEmail(exportInfoItems);
                    // Files are kept when any send failed, so they stay available after the error
                    // message.
                    if (success && aDeleteFileAfterEmail.Checked) DeleteExportFile(exportInfoItems);
                    // The count is told only when every customer's send went through; the log
                    // lists each customer's result.
                    if (success) Common.ShowMessage(string.Format("已電郵 {0} 張發票。", fileCount), EvlaViaCore.General.Message.MessageType.Information);
                    else Common.ShowMessage("未能電郵所有發票，請查看訊息記錄。", EvlaViaCore.General.Message.MessageType.Error);
                }
                else
                { // 删除临时文件
                    // Declining removes the generated files whatever the delete checkbox says.
                    DeleteExportFile(exportInfoItems);
                }
            }
            else
            {
                Common.ShowMessage("找不到發票！", EvlaViaCore.General.Message.MessageType.Error);
            }

            this.Cursor = Cursors.Default;
        }

        private void aInvoiceExport_Click(object sender, EventArgs e)
        {
            var success = false;

            this.Cursor = Cursors.WaitCursor;
            // An empty folder is passed in; the message and OpenFile then use option.Folder as it
            // stands after GenerateInvoicePDF has received the option object.
            var _sFolder = "";
            var option = new GenerateOption()
            {
                Folder = _sFolder
            };

            var exportInfoItems = GenerateInvoicePDF(option);

            // Counted the same way as for email, so customers without an invoice list add nothing.
            var fileCount = exportInfoItems.SelectMany(_Item => ((dynamic)_Item.Value).invoice as List<string> ?? new List<string>()).Count();
            if (fileCount > 0)
            {
                Common.ShowMessage(string.Format("已匯出 {0} 張發票到︰ \r\n{1}", fileCount, option.Folder), EvlaViaCore.General.Message.MessageType.Information);
                Common.OpenFile(option.Folder);
            }
            else
            {
                Common.ShowMessage("找不到發票！", EvlaViaCore.General.Message.MessageType.Error);
            }
            this.Cursor = Cursors.Default;
        }

        #region 共有方法

        public void LoadInvoice()
        {
            DataTable _dt = this.GetData();

            // A new DataView wraps the table each time, replacing any previous grid binding.
            aMainGrid.DataSource = new DataView(_dt);

            RefreshExportButton();
        }

        public void LoadItem()
        {
            DataTable _dt = this.GetDataItem();

            // 排序
            var dv = new DataView(_dt);
            // Sorting by contract, then expiry date, keeps each contract's items together in date
            // order.
            dv.Sort = "flat_contract, exp_date";
            aMainGrid.DataSource = dv;

            RefreshExportButton();
        }


        #endregion

    }
}
