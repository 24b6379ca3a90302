using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EvlaViaCore.Database;
using EvlaViaCore.FolderSelect;
using rental.Report;

namespace rental.General
{
    /// <summary>
    /// The export form's handlers and the data it lists: invoices (Invoice) of a pay-date range, or
    /// the unpaid items (FlatExpense and FloorPlanExpense) of a date range.
    /// </summary>
    public partial class ExportReportForm
    {
        #region 設定

        /// <summary>
        /// Marks the settings as edited; changes made while loading do not count.
        /// </summary>
        private void OnValueChanged(object sender, EventArgs e)
        {
            if (Loading) return;

            Changed = true;
        }

        /// <summary>
        /// This machine's choices (export option, item types, test address), kept in the registry
        /// beside the export path.
        /// </summary>
        public void LoadSetting()
        {
            // Loading keeps OnValueChanged from marking the settings changed and makes
            // RefreshExportOptions return early. It is therefore called once, after Loading is
            // cleared.
            Loading = true;
            // Each registry value falls back to the control's current value, so a machine with
            // nothing saved keeps the designer defaults.
            aExportOptions.EditValue = Common.GetRegisterValue("export-email-setting", "export-option", Convert.ToString(aExportOptions.EditValue));
            aType.EditValue = Common.GetRegisterValue("export-email-setting", "export-type", Convert.ToString(aType.EditValue));
            aTestEmail.Text = Common.GetRegisterValue("export-email-setting", "test-email", aTestEmail.Text);
            Loading = false;
            RefreshExportOptions();
        }

        public void SaveSetting()
        {
            Common.SetRegisterValue("export-email-setting", "export-option", Convert.ToString(aExportOptions.EditValue));
            Common.SetRegisterValue("export-email-setting", "export-type", Convert.ToString(aType.EditValue));
            Common.SetRegisterValue("export-email-setting", "test-email", aTestEmail.Text);
        }

        private void aInvoiceSettingShow_Click(object sender, EventArgs e)
        {
            // Changed is cleared when the page opens, so only edits made after this count when the
            // form closes.
            Changed = false;
            SettingsVisible(true);
            RefreshTabSelection();
        }

        /// <summary>
        /// Drops the edits: the saved settings are loaded again.
        /// </summary>
        private void aInvoiceSettingCancel_Click(object sender, EventArgs e)
        {
            // Loading stays set while the saved settings are put back, so the reload itself does
            // not count as an edit.
            Loading = true;
            LoadInvoiceSetting();
            Loading = false;
            RefreshInvoiceAttachmentSize();
            Changed = false;
            SettingsVisible(false);
        }

        private void aMainTab_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshTabSelection();
        }

        /// <summary>
        /// The e-mail page shows the attachments' size as the files are now.
        /// </summary>
        public void RefreshTabSelection()
        {
            if (Loading) return;

            if (aMainTabSetting.SelectedTab == aTabPageInvoiceEmail)
                RefreshInvoiceAttachmentSize();
        }

        private void aExportPath_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            FolderSelectDialog fs = new FolderSelectDialog();
            fs.Title = "請選擇文件夾";
            if (!string.IsNullOrEmpty(aExportPath.Text)) fs.InitialDirectory = aExportPath.Text;
            if (fs.ShowDialog())
            {
                aExportPath.Text = fs.FileName;
            }
        }

        private void aSendToTestEmail_CheckedChanged(object sender, EventArgs e)
        {
            aTestEmail.Enabled = aSendToTestEmail.Checked;
        }

        /// <summary>
        /// Sends one mail through the SMTP settings on screen (saved or not), to the test address
        /// when one is given, else to the login itself.
        /// </summary>
        private void aSendTesting_Click(object sender, EventArgs e)
        {
            // An empty test address sends the mail to the SMTP login.
            string lToEmail = string.IsNullOrEmpty(aTestEmail.Text) ? aSMTPLogin.Text : aTestEmail.Text;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                DateTime lNow = Common.DBController.GetSystemDateTime();
                EmailMessage("測試電郵", string.Format("測試電郵 {0:yyyy-MM-dd HH:mm}", lNow), lToEmail, GetEmailHost());
                AddMessage(string.Format("已發送測試電郵至 {0}", lToEmail));
                Common.ShowMessage(string.Format("已發送測試電郵至 {0}。", lToEmail), EvlaViaCore.General.Message.MessageType.Information);
            }
            catch (Exception ex)
            {
                AddMessage(string.Format("測試電郵發生錯誤 {0}", ex.Message));
                Common.ShowMessage("測試電郵發生錯誤！\r\n" + ex.Message, EvlaViaCore.General.Message.MessageType.Error);
            }
            // Reached after both the success path and the caught error.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Unsaved settings are only lost after the user agrees; the local choices are kept.
        /// </summary>
        private void ExportReportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The question is asked only when the settings page is open and edited. e.Cancel keeps
            // the form open; on every close that goes ahead, the local choices are saved, even
            // when the edits are dropped.
            if (aMainTabSetting.Visible && Changed)
            {
                if (Common.ShowMessage("設定未儲存，是否確定關閉？", EvlaViaCore.General.Message.MessageType.OKCancel) != DialogResult.OK)
                {
                    e.Cancel = true;
                    return;
                }
            }
            SaveSetting();
        }

        #endregion

        #region 選項及列表

        /// <summary>
        /// "item" (unpaid items) or "invoice" (invoices).
        /// </summary>
        public string GetOptionSelection()
        {
            return Convert.ToString(aExportOptions.EditValue);
        }

        private void aExportOptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshExportOptions();
        }

        /// <summary>
        /// Each option has its own grid layout and filters; the rows of the other layout are
        /// dropped.
        /// </summary>
        public void RefreshExportOptions()
        {
            if (Loading) return;

            bool lItem = GetOptionSelection() == "item";
            // The old rows are unbound before the layout changes, because they carry the other
            // layout's columns; the list stays empty until the next load. Any value other than
            // "item" is treated as invoices.
            aMainGrid.DataSource = null;
            if (lItem) InitGridWithItem();
            else InitGrid();
            aInvoiceDateCaption.Text = lItem ? "項目日期:" : "繳款日期:";
            aInvoiceOutstandingOnly.Visible = !lItem;
            aType.Visible = lItem;
            aTypeCaption.Visible = lItem;
            RefreshExportButton();
        }

        /// <summary>
        /// Export, e-mail and print need at least one ticked row.
        /// </summary>
        public void RefreshExportButton()
        {
            if (Loading) return;

            // Builds a copy of the ticked rows on every call, just to count them.
            bool lAny = GetGridData(true).Rows.Count > 0;
            aInvoiceExport.Enabled = lAny;
            aInvoiceEmail.Enabled = lAny;
            aInvoicePrint.Enabled = lAny;
        }

        private void aLoadData_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            if (GetOptionSelection() == "item") LoadItem();
            else LoadInvoice();
            this.Cursor = Cursors.Default;
        }

        private void OnInputKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                aLoadData_Click(sender, e);
            }
        }

        private void aSelectAll_Click(object sender, EventArgs e)
        {
            SetAllChecked(true);
        }

        private void aUnselectAll_Click(object sender, EventArgs e)
        {
            SetAllChecked(false);
        }

        private void SetAllChecked(bool pChecked)
        {
            // Only the rows the bound DataView passes are changed; rows its filter hides keep
            // their tick.
            DataView lView = aMainGrid.DataSource as DataView;
            if (lView == null) return;

            foreach (DataRowView lRow in lView)
            {
                lRow.Row["checked"] = pChecked;
            }
            aMainGridView.RefreshData();
            RefreshExportButton();
        }

        /// <summary>
        /// A click on the tick column ticks or clears the row.
        /// </summary>
        private void aMainGridView_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
            if (e.Column == null || e.Column.FieldName != "checked") return;

            DataRow lRow = aMainGridView.GetDataRow(e.RowHandle);
            if (lRow == null) return;

            // A DBNull or false value becomes true, and true becomes false.
            lRow["checked"] = !(lRow["checked"] is bool && (bool)lRow["checked"]);
            aMainGridView.RefreshData();
            RefreshExportButton();
        }

        /// <summary>
        /// The rows as the grid lists them, only the ticked ones when pCheckedOnly; an empty table
        /// when nothing is loaded.
        /// </summary>
        public DataTable GetGridData(bool pCheckedOnly)
        {
            DataView lView = aMainGrid.DataSource as DataView;
            if (lView == null) return new DataTable();

            // Clone copies only the columns, and the rows are imported in the view's order. Edits
            // to the copy never reach the grid; a DBNull tick counts as unticked.
            DataTable lTable = lView.Table.Clone();
            foreach (DataRowView lRow in lView)
            {
                if (pCheckedOnly && !(lRow.Row["checked"] is bool && (bool)lRow.Row["checked"])) continue;
                lTable.ImportRow(lRow.Row);
            }
            return lTable;
        }

        /// <summary>
        /// Invoices paid within the date range (only the unpaid ones when so ticked), with their
        /// customer; every row starts ticked.
        /// </summary>
        public DataTable GetData()
        {
            CommandInfo lCommand = new CommandInfo(@"select Invoice._auto_id, Invoice.inv_code, Invoice.inv_paydate, isnull(Invoice.inv_paid, 1) as inv_paid
                                    , Customer.cus_code, Customer.cus_name, Customer.cus_othername, Customer.cus_email
                                    from Invoice
                                    left join Customer on Customer._auto_id = Invoice.inv_cus_auto_id
                                    where Invoice.inv_paydate >= @0 and Invoice.inv_paydate < @1
                                    " + (aInvoiceOutstandingOnly.Checked ? " and isnull(Invoice.inv_paid, 1) = 0 " : "") + BuildCustomerFilter() + @"
                                    order by Customer.cus_code, Invoice.inv_paydate, Invoice.inv_code");
            lCommand.AddParameter("@0", DbType.DateTime, aInvoiceStartDate.Value.Date);
            // The end is exclusive and one day later, so the whole end day is included: an end day
            // X reads everything before midnight starting day X+1.
            lCommand.AddParameter("@1", DbType.DateTime, aInvoiceEndDate.Value.Date.AddDays(1));
            DataTable lTable = Common.DBController.Fill(lCommand.Sql, lCommand.ParameterList.ToArray());

            AddListColumns(lTable);
            foreach (DataRow lRow in lTable.Rows)
            {
                // A null inv_paid counts as 1, so only a 0 shows 未付.
                lRow["paid"] = Convert.ToInt32(lRow["inv_paid"]) == 1 ? "" : "未付";
            }
            return lTable;
        }

        /// <summary>
        /// The unpaid items dated within the range: receivables (FlatExpense, type flat_expense,
        /// listed under 其他) and contract charges (FloorPlanExpense, type floorplan_expense, by
        /// flx_type: 1 rent, 2 deposit, 3 card, 4 other), for the item types ticked.
        /// </summary>
        public DataTable GetDataItem()
        {
            // aType holds a comma list of item types. "other" turns on both the FlatExpense query
            // and the flx_type ExtraInfo charges.
            List<string> lTypes = Convert.ToString(aType.EditValue).Split(',').Select(_Type => _Type.Trim()).ToList();
            List<string> lFlatPlanTypes = new List<string>();
            if (lTypes.Contains("rent")) lFlatPlanTypes.Add(((int)ContractExpenseType.Rent).ToString());
            if (lTypes.Contains("deposit")) lFlatPlanTypes.Add(((int)ContractExpenseType.Deposit).ToString());
            if (lTypes.Contains("card")) lFlatPlanTypes.Add(((int)ContractExpenseType.Card).ToString());
            if (lTypes.Contains("other")) lFlatPlanTypes.Add(((int)ContractExpenseType.ExtraInfo).ToString());

            string lCustomerFilter = BuildCustomerFilter();
            List<string> lQueries = new List<string>();
            if (lTypes.Contains("other"))
            {
                lQueries.Add(@"select FlatExpense._auto_id, 'flat_expense' as type, Flat._auto_id as flat_auto_id, Flat.flat_contract, Flat.flat_code
                                    , Customer.cus_code, Customer.cus_name, Customer.cus_othername, Customer.cus_email, Customer.cus_tel, Customer.cus_tel2
                                    , Account.acc_code, Account.acc_name, FlatExpense.exp_remark, FlatExpense.exp_date
                                    , (FlatExpense.exp_amount - FlatExpense.exp_deduct) as exp_amount
                                    from FlatExpense
                                    inner join Flat on Flat._auto_id = FlatExpense.exp_flat_auto_id
                                    left join Customer on Customer._auto_id = Flat.flat_cus_auto_id
                                    left join Account on Account._auto_id = FlatExpense.exp_acc_auto_id
                                    where FlatExpense.exp_enabled = 1 and FlatExpense.exp_inv_auto_id <= -1
                                    and FlatExpense.exp_date >= @0 and FlatExpense.exp_date < @1 " + lCustomerFilter);
            }
            if (lFlatPlanTypes.Count > 0)
            {
                lQueries.Add(@"select FloorPlanExpense._auto_id, 'floorplan_expense' as type, Flat._auto_id as flat_auto_id, Flat.flat_contract, Flat.flat_code
                                    , Customer.cus_code, Customer.cus_name, Customer.cus_othername, Customer.cus_email, Customer.cus_tel, Customer.cus_tel2
                                    , Account.acc_code
                                    , CASE
                                        WHEN FloorPlanExpense.flx_type = 1 THEN '租金'
                                        WHEN FloorPlanExpense.flx_type = 2 THEN '按金'
                                        WHEN FloorPlanExpense.flx_type = 3 THEN '智能咭'
                                        ELSE Account.acc_name
                                    END as acc_name
                                    , CASE
                                        WHEN FloorPlanExpense.flx_type = 1 THEN '租金'
                                        WHEN FloorPlanExpense.flx_type = 2 THEN '按金'
                                        WHEN FloorPlanExpense.flx_type = 3 THEN '智能咭'
                                        ELSE FloorPlanExpense.flx_remark
                                    END as exp_remark
                                    , FloorPlanExpense.flx_datetime as exp_date
                                    , FloorPlanExpense.flx_price as exp_amount
                                    from FloorPlanExpense
                                    inner join Flat on Flat._auto_id = FloorPlanExpense.flx_flat_auto_id
                                    left join Customer on Customer._auto_id = Flat.flat_cus_auto_id
                                    left join FlatExtraInfo on FlatExtraInfo._auto_id = FloorPlanExpense.flx_fex_auto_id
                                    left join Account on Account._auto_id = FlatExtraInfo.fex_acc_auto_id
                                    where FloorPlanExpense.flx_inv_auto_id <= -1
                                    and FloorPlanExpense.flx_type in (" + string.Join(",", lFlatPlanTypes) + @")
                                    and FloorPlanExpense.flx_datetime >= @0 and FloorPlanExpense.flx_datetime < @1 " + lCustomerFilter);
            }

            // Both queries use the same column names, so Merge lines them up. The type column
            // tells which table a row came from, since _auto_id values from the two tables may
            // repeat. With no type ticked, no query runs and the result is an empty table holding
            // only the list columns.
            DataTable lTable = null;
            foreach (string lQuery in lQueries)
            {
                CommandInfo lCommand = new CommandInfo(lQuery);
                lCommand.AddParameter("@0", DbType.DateTime, aInvoiceStartDate.Value.Date);
                lCommand.AddParameter("@1", DbType.DateTime, aInvoiceEndDate.Value.Date.AddDays(1));
                DataTable lPart = Common.DBController.Fill(lCommand.Sql, lCommand.ParameterList.ToArray());
                if (lTable == null) lTable = lPart;
                else lTable.Merge(lPart);
            }
            if (lTable == null) lTable = new DataTable();

            AddListColumns(lTable);
            return lTable;
        }

        /// <summary>
        /// The tick column (every row ticked) and the marks the grid shows beside the data.
        /// </summary>
        private void AddListColumns(DataTable pTable)
        {
            // The checks let this run on an empty table without columns, as GetDataItem returns
            // when no type is ticked; cus_email is read only when present.
            if (!pTable.Columns.Contains("checked")) pTable.Columns.Add("checked", typeof(bool));
            if (!pTable.Columns.Contains("paid")) pTable.Columns.Add("paid", typeof(string));
            if (!pTable.Columns.Contains("email")) pTable.Columns.Add("email", typeof(string));
            foreach (DataRow lRow in pTable.Rows)
            {
                lRow["checked"] = true;
                lRow["email"] = pTable.Columns.Contains("cus_email") && !string.IsNullOrEmpty(lRow["cus_email"].ToString()) ? "有" : "";
            }
        }

        #endregion

        #region 匯出檔案

        /// <summary>
        /// Prints the ticked rows' invoices on the report printer; the PDFs made on the way are
        /// deleted.
        /// </summary>
        private void aInvoicePrint_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // The PDFs go to a memdb folder under the temp path and are deleted once printed.
            var option = new GenerateOption()
            {
                Folder = Path.Combine(Path.GetTempPath(), "memdb")
            };
            var exportInfoItems = GenerateInvoicePDF(option);

            int lCount = 0;
            foreach (dynamic lItem in exportInfoItems.Values)
            {
                foreach (FlatInvoiceReport lReport in lItem.report as List<FlatInvoiceReport>)
                {
                    new ReportViewer().ShowReport(lReport, "發票", false, "");
                    // Counts reports, not customers.
                    lCount++;
                }
            }
            DeleteExportFile(exportInfoItems);
            this.Cursor = Cursors.Default;

            if (lCount > 0)
                AddMessage(string.Format("已列印 {0} 張發票", lCount));
            else
                Common.ShowMessage("找不到發票！", EvlaViaCore.General.Message.MessageType.Error);
        }

        /// <summary>
        /// Deletes the files listed under each customer's "invoice", then their folder when it is
        /// left empty.
        /// </summary>
        public void DeleteExportFile(Dictionary<string, dynamic> pExportReport)
        {
            HashSet<string> lFolders = new HashSet<string>();
            foreach (dynamic lItem in pExportReport.Values)
            {
                foreach (string lFile in lItem.invoice as List<string> ?? new List<string>())
                {
                    try
                    {
                        // A folder is noted only when its file is gone or never existed; a failed
                        // delete leaves its folder alone.
                        if (File.Exists(lFile)) File.Delete(lFile);
                        lFolders.Add(Path.GetDirectoryName(lFile));
                    }
                    catch (Exception ex)
                    {
                        AddMessage(string.Format("未能刪除 {0}：{1}", lFile, ex.Message));
                    }
                }
            }
            foreach (string lFolder in lFolders)
            {
                // A folder is removed only when nothing else is left in it.
                if (Directory.Exists(lFolder) && !Directory.EnumerateFileSystemEntries(lFolder).Any())
                    Directory.Delete(lFolder);
            }
        }

        #endregion
    }
}
