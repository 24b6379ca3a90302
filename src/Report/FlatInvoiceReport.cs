using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using DevExpress.XtraReports.UI;
using EvlaViaCore.Database;
using rental.General;

namespace rental.Report
{
    /// <summary>
    /// The invoice of a payment (ShowReport) and the payment notice of a contract's unpaid items
    /// (ShowReportOutstanding). Table "Invoice" holds one row per document, table "Item" its lines,
    /// joined by the relation "InvoiceItem" on inv_key. A layout designed under "report_invoice"
    /// (main menu, Design Invoice Report) replaces the built-in one.
    /// </summary>
    public class FlatInvoiceReport : XtraReport, IReport
    {
        /// <summary>
        /// One line of a document: a name, the period it covers and its amount.
        /// </summary>
        public class ItemInfo
        {
            /// <summary>
            /// The date format of the printed documents (the print date format of the settings).
            /// </summary>
            public static string DateFormat = Common.GetPrintDateFormat("yyyy/MM/dd");

            /// <summary>
            /// Reads the print date format again after the settings are saved.
            /// </summary>
            public static void RefreshDateFormat()
            {
                DateFormat = Common.GetPrintDateFormat("yyyy/MM/dd");
            }

            public string Name = "";
            public DateTime? StartDate = null;
            public DateTime? EndDate = null;
            public decimal Amount = 0;

            /// <summary>
            /// The name followed by the period, e.g. "租金 2024/01/01 - 2024/01/31".
            /// </summary>
            public string Caption
            {
                get
                {
                    string s = Name;
                    if (StartDate.HasValue)
                    {
                        s += " " + StartDate.Value.ToString(DateFormat);
                        // The end date prints only when it falls on a different day from the
                        // start. A one-day charge shows a single date.
                        if (EndDate.HasValue && EndDate.Value.Date != StartDate.Value.Date) s += " - " + EndDate.Value.ToString(DateFormat);
                    }
                    return s;
                }
            }
        }

        private System.ComponentModel.IContainer components = null;
        private DataSet aMainDataSet;
        private DataTable aInvoiceTable;
        private DataTable aItemTable;
        private string _Title = "";

        public FlatInvoiceReport()
        {
            InitializeComponent();
        }

        public DataSet GetDataSet()
        {
            return aMainDataSet;
        }

        public DataTable GetDataTable()
        {
            return aInvoiceTable;
        }

        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        public void SetFilter(string pMessage)
        {
        }

        public void SetFooterGridLayout(GridFooterControl pGridFooter, MemoryStream pStream)
        {
        }

        /// <summary>
        /// The invoice of one payment (Invoice._auto_id): the unit charges and other charges the
        /// payment settled. pPreview shows it in the preview window; the report is returned either
        /// way (the export writes it to PDF).
        /// </summary>
        public static FlatInvoiceReport ShowReport(long pInvoiceAutoID, ContractExpenseType pType, string pTitle, bool pPreview, string pFormat, bool pShowOpening, bool pFavorCNLang)
        {
            var report = new FlatInvoiceReport();

            var _CommandInfo = new CommandInfo(@"select Invoice.*
                                            , Customer.cus_code, Customer.cus_name, Customer.cus_address, Customer.cus_tel
                                            , Flat.flat_code, Flat.flat_contract, Flat.flat_paidtype, Flat.flat_flr_auto_id
                                            , Listings.lst_name as method_name
                                            from Invoice
                                            left join Flat on Flat._auto_id = Invoice.inv_flat_auto_id
                                            left join Customer on Customer._auto_id = Flat.flat_cus_auto_id
                                            left join Listings on Listings._auto_id = Invoice.inv_method_auto_id
                                            where Invoice._auto_id = @0");
            _CommandInfo.AddParameter("@0", DbType.Int64, pInvoiceAutoID);
            // Throws rather than returning null when the payment cannot be read.
            if (!Common.DBController.Execute(_CommandInfo) || _CommandInfo.ResultDataTable == null || _CommandInfo.ResultDataTable.Rows.Count == 0)
            {
                throw new Exception(string.Format("找不到繳款記錄 {0}！", pInvoiceAutoID));
            }
            DataRow inv = _CommandInfo.ResultDataTable.Rows[0];
            long flatAutoID = Convert.ToInt64(inv["inv_flat_auto_id"]);

            var items = new List<ItemInfo>();
            var flx = new CommandInfo("select * from FloorPlanExpense where flx_inv_auto_id = @0 order by flx_datetime, flx_type");
            flx.AddParameter("@0", DbType.Int64, pInvoiceAutoID);
            // Unit charges come first, then other charges, and they are not re-sorted together as
            // the payment notice is.
            items.AddRange(ReadFloorPlanItems(flx, inv, pType, pFavorCNLang));
            var exp = new CommandInfo("select * from FlatExpense where exp_inv_auto_id = @0 order by exp_date");
            exp.AddParameter("@0", DbType.Int64, pInvoiceAutoID);
            items.AddRange(ReadExpenseItems(exp));

            string title = string.IsNullOrEmpty(pTitle) ? (pFavorCNLang ? "發票/Invoice" : "Invoice/發票") : pTitle;
            DataRow header = report.AddDocument(inv, title, pFavorCNLang ? "編號/No." : "No./編號", inv["inv_code"].ToString()
                , inv.IsNull("inv_paydate") ? Common.DBController.GetSystemDateTime() : Convert.ToDateTime(inv["inv_paydate"])
                , null, pInvoiceAutoID, flatAutoID, pFormat, 0, pShowOpening, items);
            // These columns are filled after AddDocument, which leaves them empty. Editing the row
            // after it is added is still seen by the report.
            header["paid_amount"] = inv["inv_payamount"];
            header["method_name"] = inv["method_name"];
            header["remark"] = Common.GetSetting("invoice_remark", "");
            header["footer"] = Common.GetSetting("invoice_footer", "");

            report.Title = title;
            // Prepare must run after every document is added, because it binds the report to the
            // filled data set.
            report.Prepare();
            if (pPreview)
            {
                new ReportViewer().ShowReport(report, title, true, "");
            }
            return report;
        }

        /// <summary>
        /// The payment notice of a contract (flat_auto_id, or every contract with unpaid items
        /// when -1): its unpaid unit charges of contractExpenseType and its unpaid other charges
        /// dated up to PreviousPeriodDate. floorplanList (FlatExpense ids) and totalfloorplanList
        /// (FloorPlanExpense ids) list the items instead when either is given. Unpaid items dated
        /// before the first listed one make the opening line, printed when not zero or when
        /// showOpening is set. endDate is the document's date (the system date when null);
        /// renewValidDays moves a due date already past to the document's date. showInvoice
        /// builds the document for the caller (the export writes it to PDF); otherwise it is
        /// shown in the preview window, or as a PDF file when showAsPdf is set.
        /// </summary>
        public static FlatInvoiceReport ShowReportOutstanding(DateTime PreviousPeriodDate, ContractExpenseType contractExpenseType, string invoice_title, string invoice_no, long flat_auto_id, bool showAsPdf, bool showInvoice, List<long> floorplanList, List<long> totalfloorplanList, DateTime? endDate, bool showOpening, bool favorCNLang, bool renewValidDays)
        {
            var report = new FlatInvoiceReport();
            DateTime docDate = (endDate ?? Common.DBController.GetSystemDateTime()).Date;
            // Lists are used when either one is given, even empty. A null list then yields no rows
            // of its kind, so passing only one list drops the other kind of charge entirely.
            bool byList = floorplanList != null || totalfloorplanList != null;

            var flatList = new List<long>();
            // Any negative id, not just -1, selects all contracts.
            if (flat_auto_id > -1)
            {
                flatList.Add(flat_auto_id);
            }
            else
            {
                // Picks every contract with an unpaid unit charge of the given type or an unpaid
                // other charge up to PreviousPeriodDate. Ordering by flat_code makes the documents
                // come out in code order.
                var _Flats = new CommandInfo(@"select distinct Flat._auto_id, Flat.flat_code from Flat
                                                where Flat._auto_id in (select flx_flat_auto_id from FloorPlanExpense where flx_inv_auto_id <= -1 and flx_type = @0 and flx_datetime < @1)
                                                or Flat._auto_id in (select exp_flat_auto_id from FlatExpense where exp_inv_auto_id <= -1 and exp_date < @1)
                                                order by Flat.flat_code");
                _Flats.AddParameter("@0", DbType.Int32, (int)contractExpenseType);
                // The day after PreviousPeriodDate is the exclusive bound, so charges at any time
                // on that day are included.
                _Flats.AddParameter("@1", DbType.DateTime, PreviousPeriodDate.Date.AddDays(1));
                if (Common.DBController.Execute(_Flats) && _Flats.ResultDataTable != null)
                {
                    foreach (DataRow dr in _Flats.ResultDataTable.Rows) flatList.Add(Convert.ToInt64(dr["_auto_id"]));
                }
            }

            foreach (long flatAutoID in flatList)
            {
                var _Flat = new CommandInfo(@"select Flat.*, Customer.cus_code, Customer.cus_name, Customer.cus_address, Customer.cus_tel
                                                from Flat
                                                left join Customer on Customer._auto_id = Flat.flat_cus_auto_id
                                                where Flat._auto_id = @0");
                _Flat.AddParameter("@0", DbType.Int64, flatAutoID);
                if (!Common.DBController.Execute(_Flat) || _Flat.ResultDataTable == null || _Flat.ResultDataTable.Rows.Count == 0) continue;
                DataRow flat = _Flat.ResultDataTable.Rows[0];

                var flx = new CommandInfo(@"select * from FloorPlanExpense where flx_flat_auto_id = @0 and flx_inv_auto_id <= -1 and flx_type = @1 and flx_datetime < @2
                                            order by flx_datetime, flx_type");
                flx.AddParameter("@0", DbType.Int64, flatAutoID);
                flx.AddParameter("@1", DbType.Int32, (int)contractExpenseType);
                flx.AddParameter("@2", DbType.DateTime, PreviousPeriodDate.Date.AddDays(1));
                var exp = new CommandInfo(@"select * from FlatExpense where exp_flat_auto_id = @0 and exp_inv_auto_id <= -1 and exp_date < @1
                                            order by exp_date");
                exp.AddParameter("@0", DbType.Int64, flatAutoID);
                exp.AddParameter("@1", DbType.DateTime, PreviousPeriodDate.Date.AddDays(1));
                if (byList)
                {
                    // Listed rows are taken by id and flat alone. Neither their paid state nor
                    // their date is checked here, unlike the default queries above.
                    flx = ByIdList("FloorPlanExpense", "flx_flat_auto_id", "flx_datetime, flx_type", flatAutoID, totalfloorplanList);
                    exp = ByIdList("FlatExpense", "exp_flat_auto_id", "exp_date", flatAutoID, floorplanList);
                }

                var items = new List<ItemInfo>();
                items.AddRange(ReadFloorPlanItems(flx, flat, contractExpenseType, favorCNLang));
                items.AddRange(ReadExpenseItems(exp));
                // Both kinds of charge are merged by start date, and lines without a date sort
                // first. OrderBy is stable, so equal dates keep unit charges before other charges.
                items = items.OrderBy(i => i.StartDate ?? DateTime.MinValue).ToList();
                // A contract with no lines gets no document, whatever its opening balance.
                if (items.Count == 0) continue;

                // The opening line: unpaid items dated before the first listed one.
                decimal opening = 0;
                // The earliest dated line, or the document's date when no line has a date.
                var first = items.Where(i => i.StartDate.HasValue).Select(i => i.StartDate.Value).DefaultIfEmpty(docDate).Min();
                // The opening sums unpaid unit charges of every flx_type, not only
                // contractExpenseType, plus unpaid other charges, all dated strictly before the
                // first line's date.
                var _Opening = new CommandInfo(@"select isnull((select sum(flx_price) from FloorPlanExpense where flx_flat_auto_id = @0 and flx_inv_auto_id <= -1 and flx_datetime < @1),0)
                                                    + isnull((select sum(exp_amount) from FlatExpense where exp_flat_auto_id = @0 and exp_inv_auto_id <= -1 and exp_date < @1),0) as opening");
                _Opening.AddParameter("@0", DbType.Int64, flatAutoID);
                _Opening.AddParameter("@1", DbType.DateTime, first.Date);
                if (Common.DBController.Execute(_Opening) && _Opening.ResultDataTable != null && _Opening.ResultDataTable.Rows.Count > 0 && !_Opening.ResultDataTable.Rows[0].IsNull("opening"))
                {
                    opening = Convert.ToDecimal(_Opening.ResultDataTable.Rows[0]["opening"]);
                }

                // The due date is the earliest line's date, so it can lie in the past unless
                // renewValidDays moves it to the document's date.
                DateTime due = first;
                if (renewValidDays && due < docDate) due = docDate;

                DataRow header = report.AddDocument(flat, invoice_title, invoice_no, flat["flat_contract"].ToString(), docDate, due
                    , -1, flatAutoID, "", opening, showOpening, items);
                header["remark"] = Common.GetSetting("comp_dn_details", "");
                header["footer"] = Common.GetSetting("comp_dn_footer", "");
            }

            report.Title = invoice_title;
            report.Prepare();

            // With showInvoice the caller gets the built report and nothing is shown.
            if (!showInvoice)
            {
                if (report.aInvoiceTable.Rows.Count == 0)
                {
                    Common.ShowMessage("沒有未繳款項！", EvlaViaCore.General.Message.MessageType.Information);
                }
                else if (showAsPdf)
                {
                    // "/" in the title, as in "發票/Invoice", would act as a path separator, so it
                    // is swapped for "_". The timestamp is to the second so repeated exports get
                    // new names.
                    string file = Path.Combine(Path.GetTempPath(), string.Format("{0}-{1}.pdf", invoice_title.Replace("/", "_"), DateTime.Now.ToString("yyyyMMddHHmmss")));
                    report.ExportToPdf(file);
                    Common.OpenFile(file);
                }
                else
                {
                    new ReportViewer().ShowReport(report, invoice_title, true, "");
                }
            }
            return report;
        }

        /// <summary>
        /// Rows of pTable of the flat whose ids are in pList (none for an empty or missing list).
        /// </summary>
        private static CommandInfo ByIdList(string pTable, string pFlatField, string pOrder, long pFlatAutoID, List<long> pList)
        {
            // A null list is treated as empty. The copy keeps the ids and their parameter names in
            // step.
            var ids = (pList ?? new List<long>()).ToList();
            // Ids take @1 onward because @0 is the flat. Three ids give "@1,@2,@3".
            var names = ids.Select((id, i) => "@" + (i + 1).ToString()).ToList();
            var info = new CommandInfo(string.Format("select * from [{0}] where {1} = @0 and _auto_id in ({2}) order by {3}"
                , pTable, pFlatField, ids.Count > 0 ? string.Join(",", names) : "-1", pOrder));
            info.AddParameter("@0", DbType.Int64, pFlatAutoID);
            for (int i = 0; i < ids.Count; i++) info.AddParameter(names[i], DbType.Int64, ids[i]);
            return info;
        }

        /// <summary>
        /// Unit charges as lines: type 1 is named after the contract's payment type, 2 deposit,
        /// 3 smart card, 4 the charge's remark.
        /// </summary>
        private static List<ItemInfo> ReadFloorPlanItems(CommandInfo pInfo, DataRow pFlat, ContractExpenseType pType, bool pFavorCNLang)
        {
            var list = new List<ItemInfo>();
            if (!Common.DBController.Execute(pInfo) || pInfo.ResultDataTable == null) return list;
            string rentName = Common.GetPaidTypeCaption((PaidType)Convert.ToInt32(pFlat.GetValueByDefault("flat_paidtype", 2)));
            foreach (DataRow dr in pInfo.ResultDataTable.Rows)
            {
                var item = new ItemInfo();
                int type = Convert.ToInt32(dr["flx_type"]);
                if (type == 1) item.Name = Common.GetInvoiceCustomItem(rentName, pType);
                else if (type == 2) item.Name = pFavorCNLang ? "按金 Deposit" : "Deposit 按金";
                else if (type == 3) item.Name = pFavorCNLang ? "智能咭 Smart card" : "Smart card 智能咭";
                else item.Name = dr["flx_remark"].ToString();
                if (!dr.IsNull("flx_datetime")) item.StartDate = Convert.ToDateTime(dr["flx_datetime"]);
                if (!dr.IsNull("flx_enddatetime")) item.EndDate = Convert.ToDateTime(dr["flx_enddatetime"]);
                item.Amount = Convert.ToDecimal(dr["flx_price"]);
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Other charges as lines, named by their remark.
        /// </summary>
        private static List<ItemInfo> ReadExpenseItems(CommandInfo pInfo)
        {
            var list = new List<ItemInfo>();
            if (!Common.DBController.Execute(pInfo) || pInfo.ResultDataTable == null) return list;
            foreach (DataRow dr in pInfo.ResultDataTable.Rows)
            {
                var item = new ItemInfo();
                item.Name = dr["exp_remark"].ToString();
                if (!dr.IsNull("exp_date")) item.StartDate = Convert.ToDateTime(dr["exp_date"]);
                item.Amount = Convert.ToDecimal(dr["exp_amount"]);
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// Adds one document with its lines (and the opening line) and returns its row.
        /// </summary>
        private DataRow AddDocument(DataRow pSource, string pTitle, string pNoCaption, string pNo, DateTime pDate, DateTime? pDueDate
            , long pInvoiceAutoID, long pFlatAutoID, string pFormat, decimal pOpening, bool pShowOpening, List<ItemInfo> pItems)
        {
            var info = Common.GetInvoiceCompanyInfo(pInvoiceAutoID, pFlatAutoID, pFormat);
            // The key is the document's 1-based position: the third document gets "3", and each of
            // its item rows carries "3". This matches rows through the InvoiceItem relation, so
            // keys stay unique only while documents are only ever added.
            string key = (aInvoiceTable.Rows.Count + 1).ToString();

            DataRow dr = aInvoiceTable.NewRow();
            dr["inv_key"] = key;
            dr["title"] = pTitle;
            dr["no_caption"] = pNoCaption;
            dr["no"] = pNo;
            dr["date"] = pDate;
            // Without a due date the column stays DBNull and prints blank.
            if (pDueDate.HasValue) dr["due_date"] = pDueDate.Value;
            dr["company"] = info.company;
            dr["company_text"] = info.text;
            dr["company_address"] = info.address;
            dr["company_tel"] = info.tel;
            dr["cus_code"] = pSource.GetValueByDefault("cus_code", "");
            dr["cus_name"] = pSource.GetValueByDefault("cus_name", "");
            dr["cus_address"] = pSource.GetValueByDefault("cus_address", "");
            dr["cus_tel"] = pSource.GetValueByDefault("cus_tel", "");
            dr["flat_code"] = pSource.GetValueByDefault("flat_code", "");
            dr["flat_contract"] = pSource.GetValueByDefault("flat_contract", "");
            dr["opening"] = pOpening;
            aInvoiceTable.Rows.Add(dr);

            int index = 1;
            if (pOpening != 0 || pShowOpening)
            {
                AddItem(key, index++, "上期欠款 Opening balance", pOpening);
            }
            foreach (var item in pItems)
            {
                AddItem(key, index++, item.Caption, item.Amount);
            }
            // The opening is added to the total whether or not its line prints. When the line is
            // hidden the opening is zero, so the total always equals the sum of the printed lines.
            decimal total = pOpening + pItems.Sum(i => i.Amount);
            dr["total"] = total;
            // The total is also written in Chinese numerals in the zh-TW style, followed by "元正".
            dr["total_text"] = Microsoft.International.Formatters.EastAsiaNumericFormatter.FormatWithCulture("Ln", total, null, new System.Globalization.CultureInfo("zh-TW")) + "元正";
            dr["total_remark"] = Common.GetSetting("invoice_total_remark", "");
            return dr;
        }

        private void AddItem(string pKey, int pIndex, string pName, decimal pAmount)
        {
            DataRow dr = aItemTable.NewRow();
            dr["inv_key"] = pKey;
            dr["item_index"] = pIndex;
            dr["item_name"] = pName;
            dr["item_amount"] = pAmount;
            aItemTable.Rows.Add(dr);
        }

        /// <summary>
        /// Takes the layout designed under "report_invoice" when there is one, then binds the
        /// report to its data.
        /// </summary>
        private void Prepare()
        {
            // A saved layout replaces every band built in InitializeComponent. The data source and
            // relation path are then set again, so a designed layout binds to this data set.
            byte[] layout = Common.GetBinaryFile("report_invoice");
            if (layout != null)
            {
                using (var stream = new MemoryStream(layout))
                {
                    this.LoadLayout(stream);
                }
            }
            this.Name = string.IsNullOrEmpty(Title) ? "Invoice" : Title;
            this.DataSource = aMainDataSet;
            this.DataMember = aInvoiceTable.TableName;
            foreach (var band in this.Bands.OfType<DetailReportBand>())
            {
                band.DataSource = aMainDataSet;
                // Each detail report band follows the relation, so it lists only the lines of its
                // own document.
                band.DataMember = "Invoice.InvoiceItem";
            }
            Common.ChangeReportDateFormat(this, aInvoiceTable);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private XRLabel NewLabel(Band pBand, string pText, string pField, string pFormat, float pLeft, float pTop, float pWidth, float pHeight
            , DevExpress.XtraPrinting.TextAlignment pAlign = DevExpress.XtraPrinting.TextAlignment.MiddleLeft, Font pFont = null)
        {
            var label = new XRLabel();
            label.Text = pText;
            // A null binding source makes the label read from the report's own data source.
            // pFormat is a composite format such as "{0:n2}".
            if (!string.IsNullOrEmpty(pField)) label.DataBindings.Add("Text", null, pField, pFormat);
            label.LocationFloat = new DevExpress.Utils.PointFloat(pLeft, pTop);
            label.SizeF = new SizeF(pWidth, pHeight);
            label.TextAlignment = pAlign;
            // The padding's 100 dpi matches the report unit of hundredths of an inch.
            label.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
            label.Multiline = true;
            if (pFont != null) label.Font = pFont;
            pBand.Controls.Add(label);
            return label;
        }

        /// <summary>
        /// Builds the data set that both the built-in and the designed layouts bind to: "Invoice"
        /// as the parent and "Item" as the child, related on inv_key. The 787 width is the A4 width
        /// of 827 less the two margins of 20.
        /// </summary>
        private void InitializeComponent()
        {
            aMainDataSet = new DataSet("MainDataSet");
            aInvoiceTable = new DataTable("Invoice");
            foreach (var name in new[] { "inv_key", "title", "no_caption", "no", "company", "company_text", "company_address", "company_tel"
                , "cus_code", "cus_name", "cus_address", "cus_tel", "flat_code", "flat_contract", "method_name", "total_text", "total_remark", "remark", "footer" })
            {
                aInvoiceTable.Columns.Add(name, typeof(string));
            }
            aInvoiceTable.Columns.Add("date", typeof(DateTime));
            aInvoiceTable.Columns.Add("due_date", typeof(DateTime));
            aInvoiceTable.Columns.Add("opening", typeof(decimal));
            aInvoiceTable.Columns.Add("total", typeof(decimal));
            aInvoiceTable.Columns.Add("paid_amount", typeof(decimal));
            aItemTable = new DataTable("Item");
            aItemTable.Columns.Add("inv_key", typeof(string));
            aItemTable.Columns.Add("item_index", typeof(int));
            aItemTable.Columns.Add("item_name", typeof(string));
            aItemTable.Columns.Add("item_amount", typeof(decimal));
            aMainDataSet.Tables.Add(aInvoiceTable);
            aMainDataSet.Tables.Add(aItemTable);
            aMainDataSet.Relations.Add("InvoiceItem", aInvoiceTable.Columns["inv_key"], aItemTable.Columns["inv_key"]);

            var bold = new Font("PMingLiU", 12F, FontStyle.Bold);
            var big = new Font("PMingLiU", 16F, FontStyle.Bold);
            string d = "{0:" + ItemInfo.DateFormat + "}";

            var top = new TopMarginBand { HeightF = 30F, Name = "TopMargin" };
            var bottom = new BottomMarginBand { HeightF = 30F, Name = "BottomMargin" };

            // The document's head: company, title, number and date, customer and contract.
            var detail = new DetailBand { HeightF = 230F, Name = "Detail" };
            NewLabel(detail, "", "Invoice.company", "", 0F, 0F, 787F, 30F, DevExpress.XtraPrinting.TextAlignment.MiddleCenter, big);
            NewLabel(detail, "", "Invoice.company_address", "", 0F, 30F, 787F, 22F, DevExpress.XtraPrinting.TextAlignment.MiddleCenter);
            NewLabel(detail, "", "Invoice.company_tel", "", 0F, 52F, 787F, 22F, DevExpress.XtraPrinting.TextAlignment.MiddleCenter);
            NewLabel(detail, "", "Invoice.title", "", 0F, 80F, 787F, 30F, DevExpress.XtraPrinting.TextAlignment.MiddleCenter, bold);
            NewLabel(detail, "", "Invoice.cus_name", "", 0F, 120F, 450F, 22F);
            NewLabel(detail, "", "Invoice.cus_address", "", 0F, 142F, 450F, 44F);
            NewLabel(detail, "", "Invoice.cus_tel", "", 0F, 186F, 450F, 22F);
            NewLabel(detail, "", "Invoice.no_caption", "", 480F, 120F, 110F, 22F);
            NewLabel(detail, "", "Invoice.no", "", 590F, 120F, 197F, 22F);
            NewLabel(detail, "日期/Date", "", "", 480F, 142F, 110F, 22F);
            NewLabel(detail, "", "Invoice.date", d, 590F, 142F, 197F, 22F);
            NewLabel(detail, "單位/Unit", "", "", 480F, 164F, 110F, 22F);
            NewLabel(detail, "", "Invoice.flat_code", "", 590F, 164F, 197F, 22F);
            NewLabel(detail, "到期日/Due", "", "", 480F, 186F, 110F, 22F);
            NewLabel(detail, "", "Invoice.due_date", d, 590F, 186F, 197F, 22F);

            // The lines, then the total.
            var items = new DetailReportBand { Name = "DetailReport", DataSource = aMainDataSet, DataMember = "Invoice.InvoiceItem" };
            var itemHeader = new GroupHeaderBand { HeightF = 26F, Name = "ItemHeader" };
            NewLabel(itemHeader, "項目/Description", "", "", 40F, 0F, 560F, 24F, DevExpress.XtraPrinting.TextAlignment.MiddleLeft, bold);
            NewLabel(itemHeader, "金額/Amount", "", "", 600F, 0F, 187F, 24F, DevExpress.XtraPrinting.TextAlignment.MiddleRight, bold);
            var itemDetail = new DetailBand { HeightF = 24F, Name = "ItemDetail" };
            NewLabel(itemDetail, "", "Item.item_index", "", 0F, 0F, 40F, 22F);
            NewLabel(itemDetail, "", "Item.item_name", "", 40F, 0F, 560F, 22F);
            NewLabel(itemDetail, "", "Item.item_amount", "{0:n2}", 600F, 0F, 187F, 22F, DevExpress.XtraPrinting.TextAlignment.MiddleRight);
            var itemFooter = new GroupFooterBand { HeightF = 130F, Name = "ItemFooter" };
            NewLabel(itemFooter, "總數/Total", "", "", 400F, 5F, 200F, 24F, DevExpress.XtraPrinting.TextAlignment.MiddleRight, bold);
            NewLabel(itemFooter, "", "Invoice.total", "{0:n2}", 600F, 5F, 187F, 24F, DevExpress.XtraPrinting.TextAlignment.MiddleRight, bold);
            NewLabel(itemFooter, "", "Invoice.total_text", "", 0F, 30F, 787F, 22F, DevExpress.XtraPrinting.TextAlignment.MiddleRight);
            NewLabel(itemFooter, "", "Invoice.total_remark", "", 0F, 52F, 787F, 22F);
            NewLabel(itemFooter, "", "Invoice.remark", "", 0F, 74F, 787F, 22F);
            NewLabel(itemFooter, "", "Invoice.footer", "", 0F, 100F, 787F, 22F);
            items.Bands.AddRange(new Band[] { itemHeader, itemDetail, itemFooter });

            this.Bands.AddRange(new Band[] { top, detail, items, bottom });
            this.DataSource = aMainDataSet;
            this.DataMember = "Invoice";
            this.Font = new Font("PMingLiU", 10F);
            this.Margins = new System.Drawing.Printing.Margins(20, 20, 30, 30);
            this.PaperKind = System.Drawing.Printing.PaperKind.A4;
            this.Name = "FlatInvoiceReport";
        }
    }
}
