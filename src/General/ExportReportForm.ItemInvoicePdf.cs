/*
 * Exports one invoice PDF per flat_auto_id found in the grid rows and returns the results grouped
 * by customer code. A non-modal wait form is shown, and its closing handler sets a stop flag that
 * both loops check before each item. The first loop folds the grid rows into one entry per flat,
 * holding contract and customer fields plus two id lists split by row type. The second loop builds
 * a report from each entry, writes it into a timestamped subfolder, and records the PDF path and
 * report under the customer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

using DevExpress.Spreadsheet;

using Message = EvlaViaCore.General.Message;

namespace rental.General
{
    public partial class ExportReportForm : Form
    {
        /// <summary>
        /// When pOption.Folder is set it overrides the path box, and on return it holds the
        /// timestamped subfolder actually used.
        /// </summary>
        public Dictionary<String, dynamic> GenerateItemInvoicePDF(GenerateOption pOption)
        {
            // Set only after the user confirms cancelling; each loop checks it per iteration, so
            // the current item finishes before the loop stops.
            Boolean _Stop = false;
            Dictionary<String, dynamic> dataElements = new Dictionary<String, dynamic>();

            using (WaitForm wait = new WaitForm())
            {
                /*
                || Form Closing
                */
                wait.FormClosing += (sender, e) =>
                {
                    // Declining the prompt cancels the close, so the wait form stays open and the
                    // export keeps running.
                    if (Common.ShowMessage("是否確定取消？", Message.MessageType.AskYesNo) == DialogResult.OK)
                    {
                        _Stop = true;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                };
                /*
                || Show Form
                */
                wait.Show(this);
                // Lets the wait form paint before the synchronous loops below start.
                Application.DoEvents();

                /*
                || 時間戳記
                */
                String timestamp = DateTime.Now.ToString("yyyyMMdd-HHmmss");
                // Captured once, so every report in the run gets the same end date.
                DateTime today = DateTime.Now;
                // Opening lines are shown only when the setting is exactly 1; if it is missing,
                // the default 0 keeps them off.
                Boolean showEmptyOpeningLines = Common.GetSetting<Int32>("rec_print_showopening", 0) == 1;

                /*
                || 設定預設儲存位置
                */
                String folder = aExportPath.Text;
                if (!String.IsNullOrEmpty(pOption.Folder)) folder = pOption.Folder;
                if (!Directory.Exists(folder))
                {
                    try
                    {
                        Directory.CreateDirectory(folder);
                    }
                    catch (Exception ex)
                    {
                        Common.ShowMessage(ex.Message, Message.MessageType.Error);
                        // The dictionary is still empty here, so the caller gets no customers.
                        return dataElements;
                    }
                }
                DataTable dataTable = GetGridData(true);
                // Each run writes to its own "export-" plus yyyyMMdd-HHmmss subfolder, which is
                // only created when the second loop reaches its first flat.
                folder = Path.Combine(folder, "export-" + timestamp);
                pOption.Folder = folder;

                // Keyed by flat_auto_id; the first row seen for a flat supplies its contract and
                // customer fields, and later rows only add ids.
                Dictionary<Int64, dynamic> dataFlatCollection = new Dictionary<Int64, dynamic>();

                foreach (DataRow row in dataTable.Rows)
                {
                    if (_Stop) break;

                    // The row's own id is what goes into the expense lists that are passed to the
                    // report.
                    Int64 key = Convert.ToInt64(row["_auto_id"]);
                    Int64 floorplanId = Convert.ToInt64(row["flat_auto_id"]);
                    String contract = row["flat_contract"].ToString();
                    String code = row["flat_code"].ToString();
                    String type = row["type"].ToString();
                    String cus_code = row["cus_code"].ToString();
                    String cus_name = row["cus_name"].ToString();
                    String cus_othername = row["cus_othername"].ToString();
                    String cus_email = row["cus_email"].ToString();
                    String cus_tel1 = row["cus_tel"].ToString();
                    String cus_tel2 = row["cus_tel2"].ToString();
                    /*
                    || data
                    */
                    if (!dataFlatCollection.ContainsKey(floorplanId))
                    {
                        dataFlatCollection[floorplanId] = new System.Dynamic.ExpandoObject();
                        dataFlatCollection[floorplanId].contract = contract;
                        dataFlatCollection[floorplanId].code = code;
                        dataFlatCollection[floorplanId].cus_code = cus_code;
                        dataFlatCollection[floorplanId].cus_name = cus_name;
                        dataFlatCollection[floorplanId].cus_othername = cus_othername;
                        dataFlatCollection[floorplanId].cus_email = cus_email;
                        dataFlatCollection[floorplanId].cus_tel1 = cus_tel1;
                        dataFlatCollection[floorplanId].cus_tel2 = cus_tel2;
                        dataFlatCollection[floorplanId].floorplan_expense = new List<Int64>();
                        dataFlatCollection[floorplanId].flat_expense = new List<Int64>();
                    }

                    // Rows of any other type still create the flat entry but add no id, so that
                    // flat still gets a report with empty lists.
                    if (type == "flat_expense")
                        dataFlatCollection[floorplanId].flat_expense.Add(key);
                    else if (type == "floorplan_expense")
                        dataFlatCollection[floorplanId].floorplan_expense.Add(key);

                }

                foreach (Int64 floorplanId in dataFlatCollection.Keys)
                {
                    if (_Stop) break;

                    dynamic m = dataFlatCollection[floorplanId];
                    // For example, code A1, contract C9 and tel 98765432 give A1-C9-9876.pdf; a
                    // tel shorter than four characters is used whole.
                    String filename = String.Format(
                        "{0}-{1}-{2}.pdf",
                        m.code,
                        m.contract,
                        (
                            m.cus_tel1.ToString().Length < 4 ?
                            m.cus_tel1 :
                            m.cus_tel1.ToString().Substring(0, 4)
                        )
                    );

                    String exportPath = folder;
                    // Checked for every flat; after the first creation it already exists.
                    if (!Directory.Exists(exportPath))
                    {
                        try
                        {
                            Directory.CreateDirectory(exportPath);
                        }
                        catch (Exception ex)
                        {
                            Common.ShowMessage(ex.Message, Message.MessageType.Error);
                            return dataElements;
                        }
                    }
                    String FlatInvoicePDF = Path.Combine(exportPath, filename);
                    rental.Report.FlatInvoiceReport InvoiceReport = null;

                    try
                    {
                        // The flat_expense ids go in as floorplanList and the floorplan_expense
                        // ids as totalfloorplanList.
                        List<Int64> floorplanList = m.flat_expense as List<Int64>;
                        List<Int64> totalfloorplanList = m.floorplan_expense as List<Int64>;

                        InvoiceReport = rental.Report.FlatInvoiceReport.ShowReportOutstanding(
                            PreviousPeriodDate: (new DateTime(2099, 12, 31)),
                            contractExpenseType: ContractExpenseType.Rent,
                            invoice_title: "發票/Invoice",
                            invoice_no: "編號/No.",
                            flat_auto_id: floorplanId,
                            showAsPdf: false,
                            showInvoice: true,
                            floorplanList: floorplanList,
                            totalfloorplanList: totalfloorplanList,
                            endDate: today.Date,
                            showOpening: showEmptyOpeningLines,
                            favorCNLang: true,
                            renewValidDays: true
                        );
                        /*
                        || write pdf file
                        */
                        InvoiceReport.ExportToPdf(FlatInvoicePDF);
                        AddMessage("匯出合約發票 " + m.contract);
                    }
                    catch (Exception ex)
                    {
                        // Any report or export failure ends the whole run; PDFs already written
                        // stay on disk, and only the customers recorded so far are returned.
                        Common.ShowMessage(ex.Message, Message.MessageType.Error);
                        return dataElements;
                    }
                    // Several flats of one customer append to the same lists, while the name and
                    // email come from whichever flat was recorded first.
                    if (!dataElements.ContainsKey(m.cus_code))
                    {
                        dataElements[m.cus_code] = new System.Dynamic.ExpandoObject();
                        dataElements[m.cus_code].cus_code = m.cus_code;
                        dataElements[m.cus_code].cus_name = m.cus_name;
                        dataElements[m.cus_code].cus_othername = m.cus_othername;
                        dataElements[m.cus_code].cus_email = m.cus_email;
                        dataElements[m.cus_code].invoice = new List<String>();
                        dataElements[m.cus_code].report = new List<rental.Report.FlatInvoiceReport>();
                    }
                    dataElements[m.cus_code].invoice.Add(FlatInvoicePDF);
                    if (InvoiceReport != null)
                    {
                        dataElements[m.cus_code].report.Add(InvoiceReport);
                    }

                }
            }

            // After a cancel this holds only the flats that finished before the stop flag was
            // seen.
            return dataElements;
        }


    }
}
