/*
 * Windows Forms dialog for exporting and emailing invoice reports. It shows invoices or line items
 * in a checkable grid, and lets the user edit the email subject, body and attachment list. SMTP,
 * CC and BCC settings live on a separate settings tab. The constructor sets the default date
 * range, grid layout and control visibility, then loads saved settings while the shared Loading
 * flag is raised. SettingsVisible switches between the settings tab and the grid view.
 * SaveInvoiceSetting writes most settings as one JSON setting and the export path as a separate
 * registry value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using rental.General;
using System.IO;
using DevExpress.XtraGrid.Columns;
using System.Data.SqlClient;
using rental.Properties;
using EvlaViaDrawing;
using VistaDB.Provider;
using Newtonsoft.Json;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPivotGrid;

namespace rental.General
{
    public partial class ExportReportForm : Form
    {
        private TabControl aMainTabSetting;
        private TabPage aTabPageInvoiceEmail;
        private TabPage aTabPageInvoiceExport;
        private Panel aMainPanel;
        private memdb.controls.button aClose;
        private DateTimePicker aInvoiceEndDate;
        private Label label10;
        private DateTimePicker aInvoiceStartDate;
        private Label aInvoiceDateCaption;
        private TextBox aMessage;
        private CheckBox aInvoiceOutstandingOnly;
        private CheckBox aInvoiceEmailEdit;
        private TextBox aInvoiceEmailBody;
        private Label label2;
        private Button aInvoiceAttachmentAdd;
        private TextBox aInvoiceAttachment;
        private Label aInvoiceKeywords;
        private Button aInvoiceExport;
        private TextBox aInvoiceEmailSubject;
        private DevExpress.XtraEditors.LabelControl aInvoiceAttachmentSize;
        private Panel aTopPanel;
        private Label label3;
        private DevExpress.XtraEditors.ButtonEdit aExportPath;
        private Label aInvoiceKeywords2;
        private CheckBox aDeleteFileAfterEmail;
        private TabPage aTabPageSetup;
        private memdb.controls.button aInvoiceSettingSave;
        private Button aInvoiceEmail;
        private memdb.controls.button aInvoiceSettingShow;
        private memdb.controls.button aInvoiceSettingCancel;
        private Label label4;
        private DevExpress.XtraEditors.ButtonEdit aSMTPServer;
        private Label label8;
        private DevExpress.XtraEditors.ButtonEdit aSMTPPassword;
        private Label label7;
        private DevExpress.XtraEditors.ButtonEdit aSMTPLogin;
        private Label label6;
        private DevExpress.XtraEditors.ButtonEdit aSMTPPort;
        private CheckBox aSMTPSSL;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private Label label9;
        private Label label5;
        private DevExpress.XtraEditors.MemoEdit aSendBCCEmail;
        private DevExpress.XtraEditors.MemoEdit aSendCCEmail;
        private Button aSendTesting;
        private CheckBox aSendToTestEmail;
        private DevExpress.XtraEditors.ButtonEdit aTestEmail;
        private SplitContainer aMainSplit;
        private DevExpress.XtraGrid.GridControl aMainGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView aMainGridView;
        private Button aLoadData;
        private Label label11;
        private DevExpress.XtraEditors.ButtonEdit aCustomerCode;
        private Label label13;
        private Label label12;
        private DevExpress.XtraEditors.ButtonEdit aCustomerTel;
        private DevExpress.XtraEditors.ButtonEdit aCustomerName;
        private Label label14;
        private DevExpress.XtraEditors.ButtonEdit aCustomerEmail;
        private Button aUnselectAll;
        private Button aSelectAll;
        private DevExpress.XtraEditors.RadioGroup aExportOptions;
        private Button aInvoicePrint;
        private Label aTypeCaption;
        private DevExpress.XtraEditors.CheckedComboBoxEdit aType;

        /// <summary>
        /// Raised during programmatic setup so change handlers that test it, such as
        /// aInvoiceAttachment_TextChanged, skip their work while fields are being filled.
        /// </summary>
        public bool Loading = false;
        public bool Changed = false;
        private IContainer components = null;

        public ExportReportForm()
        {
            InitializeComponent();

            // This handler is attached after InitializeComponent, so it never fires for
            // designer-assigned values.
            aInvoiceAttachment.TextChanged += OnValueChanged;

            SettingsVisible(false);
            // The designer's splitter (25 of 16) would leave the grid only its footer.
            aMainSplit.SplitterDistance = aMainSplit.Height * 3 / 4;
            // Build the invoice-level columns first, then apply the shared grid styling with a
            // 14-point font; AllowSort is re-enabled afterwards so column sorting stays on
            // whatever InitGridControl sets.
            InitGrid();
            Common.InitGridControl(aMainGrid, Common.GetFont(14, FontStyle.Regular), false);
            aMainGridView.OptionsCustomization.AllowSort = true;

            // Everything until Loading is cleared is initial filling, not user editing.
            Loading = true;
            // The range defaults to the whole current month: the start is day 1 of this month.
            aInvoiceStartDate.Value = new DateTime(DateTime.Now.Date.Year, DateTime.Now.Date.Month, 1);
            // One month after day 1, minus one day, gives the month's last day, e.g. day 30 for a
            // 30-day month and day 28 or 29 for February.
            aInvoiceEndDate.Value = aInvoiceStartDate.Value.AddMonths (1).AddDays (-1);
            aClose.TextAlign = ContentAlignment.MiddleCenter;
            aInvoiceSettingSave.TextAlign = ContentAlignment.MiddleCenter;
            aInvoiceSettingShow.TextAlign = ContentAlignment.MiddleCenter;
            aInvoiceSettingCancel.TextAlign = ContentAlignment.MiddleCenter;
            // Placeholder help text shown to the user; the braces tokens are the literal keywords
            // typed into the subject or body.
            aInvoiceKeywords.Text =
                "{custname} : 客戶中文名稱\r\n" +
                "{custengname} : 客戶英文名稱\r\n" +
                "{custemail} : 客戶電郵\r\n" +
                "{date} : 發送日期\r\n" +
                "{time} : 發送時間\r\n" +
                "{datetime} : 發送日期時間\r\n";
            aInvoiceKeywords2.Text =
                "{invlist} : 發票編號列表\r\n" +
                "{file@path_to_file} : 嵌入圖片檔案\r\n" +
                "{file#1} : 嵌入附件檔案\r\n";
            // Each of these controls is shown only when the current user holds the matching key.
            aInvoiceSettingShow.Visible = Common.CheckUserKey("export-email-setup");
            aSendToTestEmail.Visible = Common.CheckUserKey("export-email-testing");
            aTestEmail.Visible = Common.CheckUserKey("export-email-testing");
            LoadInvoiceSetting();
            Loading = false;
            // Called explicitly because the attachment text was set while Loading was true, so the
            // change handler skipped the size refresh.
            RefreshInvoiceAttachmentSize();
            RefreshTabSelection();
            RefreshExportButton();
            RefreshExportOptions();
            LoadSetting();
        }

        /// <summary>
        /// Invoice-level layout with one row per invoice; Columns.Clear lets this and
        /// InitGridWithItem replace each other without stacking columns.
        /// </summary>
        public void InitGrid()
        {
            aMainGridView.Columns.Clear();

            // The first column is bound to "checked" and serves as the row selection box for
            // export.
            Common.AddNewColumn(aMainGridView, " ", "checked", 30, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Center, false, false);
            Common.AddNewColumn(aMainGridView, "客戶編號", "cus_code", 150, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "客戶名稱", "cus_name", 200, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "發票編號", "inv_code", 150, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "繳款日期", "inv_paydate", 150, DevExpress.Utils.FormatType.DateTime, Common.DateFormat, DevExpress.Utils.HorzAlignment.Center, false, false);
            Common.AddNewColumn(aMainGridView, "未繳款", "paid", 80, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Center, false, false);
            Common.AddNewColumn(aMainGridView, "有電郵", "email", 80, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Center, false, false);

            foreach (GridColumn gc in aMainGridView.Columns)
            {
                gc.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            }

            // The footer shows a count of cus_code values, i.e. the number of rows currently in
            // the view.
            aMainGridView.Columns["cus_code"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
            aMainGridView.OptionsView.ShowFooter = true;
            // Auto width shrinks all columns to fit the grid, which suits this seven-column
            // layout.
            aMainGridView.OptionsView.ColumnAutoWidth = true;
        }

        /// <summary>
        /// Item-level layout with one row per charge item, carrying contract, unit and amount
        /// columns.
        /// </summary>
        public void InitGridWithItem()
        {
            aMainGridView.Columns.Clear();

            Common.AddNewColumn(aMainGridView, " ", "checked", 30, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Center, false, false);
            Common.AddNewColumn(aMainGridView, "租約號碼", "flat_contract", 160, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "倉編號", "flat_code", 150, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "客戶編號", "cus_code", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "客戶名稱", "cus_name", 200, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "款項編號", "acc_code", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "項目名稱", "exp_remark", 150, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "項目類別", "acc_name", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(aMainGridView, "項目日期", "exp_date", 150, DevExpress.Utils.FormatType.DateTime, Common.DateFormat, DevExpress.Utils.HorzAlignment.Center, false, false);
            // Amounts are right-aligned with the shared price format so decimals line up.
            Common.AddNewColumn(aMainGridView, "項目金額", "exp_amount", 120, DevExpress.Utils.FormatType.Numeric, Common.PriceFormat, DevExpress.Utils.HorzAlignment.Far, false, false);
            Common.AddNewColumn(aMainGridView, "有電郵", "email", 80, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Center, false, false);

            foreach (GridColumn gc in aMainGridView.Columns)
            {
                gc.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            }

            aMainGridView.Columns["cus_code"].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
            aMainGridView.OptionsView.ShowFooter = true;
            // With eleven columns, auto width is turned off so each column keeps its set width and
            // the grid can scroll sideways.
            aMainGridView.OptionsView.ColumnAutoWidth = false;
        }

        /// <summary>
        /// Toggles between settings mode (true) and grid mode (false); the settings tab and the
        /// grid controls are never visible together.
        /// </summary>
        public void SettingsVisible(bool pVisible)
        {
            // Fill docking is set on every call so the tab takes the space the hidden grid and top
            // panel leave.
            aMainTabSetting.Dock = DockStyle.Fill;

            aMainTabSetting.Visible = pVisible;
            aInvoiceSettingSave.Visible = pVisible;
            aInvoiceSettingCancel.Visible = pVisible;
            aInvoiceSettingShow.Visible = !pVisible;
            aMainSplit.Visible = !pVisible;
            aTopPanel.Visible = !pVisible;
        }

        private void aClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Appends a timestamped line to the on-screen log and the "export" log file, e.g.
        /// "[yyyy-MM-dd HH:mm:ss] text".
        /// </summary>
        public void AddMessage(string pMessage)
        {
            string formatString = "[{0}] {1}\r\n";
            aMessage.AppendText(string.Format(formatString, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), pMessage));
            // Moves the caret to the end so the newest line stays where the user is reading.
            aMessage.SelectionStart = aMessage.Text.Length;
            Log.WriteLog(pMessage, "export");
            // Lets the form repaint while the caller is still running a long loop on the UI
            // thread; it also processes pending user input at this point.
            Application.DoEvents();
        }

        /// <summary>
        /// Subject and body are read-only unless the edit box is ticked.
        /// </summary>
        private void aInvoiceEmailEdit_CheckedChanged(object sender, EventArgs e)
        {
            aInvoiceEmailSubject.ReadOnly = !aInvoiceEmailEdit.Checked;
            aInvoiceEmailBody.ReadOnly = !aInvoiceEmailEdit.Checked;
        }

        /// <summary>
        /// Adds one or more chosen files to the attachment list, one full path per line.
        /// </summary>
        private void aInvoiceAttachmentAdd_Click(object sender, EventArgs e)
        {
            var lOpenFileDialog = new OpenFileDialog();
            lOpenFileDialog.Filter = "PDF Files|*.pdf|Image Files|*.jpg;*.jpeg;*.png;*.bmp;*.gif;*.tiff|All Files|*.*";
            lOpenFileDialog.Multiselect = true;
            lOpenFileDialog.CheckFileExists = true;
            lOpenFileDialog.CheckPathExists = true;
            if (lOpenFileDialog.ShowDialog() == DialogResult.OK)
            {
                // An empty box gets the paths directly so the list does not begin with a blank
                // line.
                if (string.IsNullOrEmpty (aInvoiceAttachment.Text))
                {
                    aInvoiceAttachment.Text = string.Join("\r\n", lOpenFileDialog.FileNames);
                }
                else
                {
                    // Otherwise a line break is added first, so new paths go on fresh lines after
                    // the existing ones.
                    aInvoiceAttachment.Text += "\r\n" + string.Join("\r\n", lOpenFileDialog.FileNames);
                }
            }
        }

        private void aInvoiceAttachment_TextChanged(object sender, EventArgs e)
        {
            if (Loading) return;

            RefreshInvoiceAttachmentSize();
        }

        /// <summary>
        /// Recounts the listed attachments and their total size from disk on every call, so the
        /// label reflects files added, deleted or moved since the last refresh.
        /// </summary>
        public void RefreshInvoiceAttachmentSize()
        {
            float lAttachmentSize = 0;
            int lCount = 0;
            int lFileNotFound = 0;
            // Splitting on the characters '\r' and '\n' separately turns "a.pdf\r\nb.pdf" into
            // "a.pdf", "", "b.pdf"; the empty check below drops those blank entries.
            foreach (string lFile in aInvoiceAttachment.Text.Split("\r\n".ToCharArray()))
            {
                if (!string.IsNullOrEmpty (lFile))
                {
                    if (File.Exists (lFile))
                    {
                        // Sizes are summed in bytes as a float, e.g. 3,145,728 bytes becomes 3.00
                        // in the MB text below.
                        lAttachmentSize += new FileInfo (lFile).Length;
                        lCount++;
                    }
                    else
                    {
                        // Paths that no longer exist are counted but add nothing to the size.
                        lFileNotFound++;
                    }
                }
            }
            aInvoiceAttachmentSize.Text = string.Format("{0} 個檔案，共 {1:n2} MB", lCount, lAttachmentSize / 1024f / 1024f);
            if (lFileNotFound > 0)
            {
                // Missing files are reported on an extra line in red using the label's markup
                // tags.
                aInvoiceAttachmentSize.Text += string.Format("<br><color=255, 0, 0>{0} 個錯誤檔案</color>", lFileNotFound);
            }
        }

        /// <summary>
        /// Collects the email template, attachments and SMTP settings into a dynamic object, so the
        /// JSON keys are exactly the property names assigned here.
        /// </summary>
        public void SaveInvoiceSetting()
        {
            dynamic lSetting = new System.Dynamic.ExpandoObject();
            lSetting.email = aInvoiceEmailBody.Text;
            lSetting.attachment = aInvoiceAttachment.Text;
            lSetting.subject = aInvoiceEmailSubject.Text;

            lSetting.delete = aDeleteFileAfterEmail.Checked;

            lSetting.smtp_server = aSMTPServer.Text;
            // The port is stored as the raw text and is not checked as a number here.
            lSetting.smtp_port = aSMTPPort.Text;
            lSetting.smtp_login = aSMTPLogin.Text;
            // Only the password is encrypted before storage, using the key from Common.getPKey;
            // the other fields are stored as typed.
            lSetting.smtp_password = Common.EncryptString(aSMTPPassword.Text, Common.getPKey ());
            lSetting.smtp_ssl = aSMTPSSL.Checked;
            lSetting.ccemail = aSendCCEmail.Text;
            lSetting.bccemail = aSendBCCEmail.Text;
            // The export path goes to a registry value, not the JSON, and is written before the
            // try block, so it is kept even if the JSON save below fails.
            Common.SetRegisterValue("export-email-setting", "export-path", aExportPath.Text);
            try
            {
                string lString = JsonConvert.SerializeObject(lSetting);
                // The settings panel closes only when SetSetting reports success; on failure or an
                // exception it stays open so the user can retry.
                if (Common.SetSetting("json_invoice_setting", lString))
                {
                    Common.ShowMessage("設定已儲存。", EvlaViaCore.General.Message.MessageType.Information);
                    SettingsVisible(false);
                }
                else
                {
                    Common.ShowMessage("儲存發生錯誤！", EvlaViaCore.General.Message.MessageType.Error);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from serialisation or storage are shown with their message instead of
                // propagating out of the form.
                Common.ShowMessage("儲存發生錯誤！\r\n" + ex.Message, EvlaViaCore.General.Message.MessageType.Error);
            }
        }
    }
}
