/*
 * Builds an outstanding-balance report with one row per flat that has type-1 floor-plan charges
 * not yet tied to an invoice, then fills in more columns for each row from follow-up queries.
 * InitGrid defines the bound columns once in the constructor, and LoadData must produce a
 * DataTable whose column names match those field names. LoadData adds its own computed columns,
 * runs four lookups per row, and binds a filtered, sorted DataView. OnShowForm creates the grid
 * and its search panel, loads once, and wires the panel's events so each action reruns LoadData
 * with the panel's current day count.
 */
#region Using Directives

using System;
using System.Linq;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

#endregion

namespace rental.Report
{
    public class FlatOutstandingGridReport : GridReport
    {
        /// <summary>
        /// Designer container; it stays null until InitializeComponent creates it, and Dispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FlatOutstandingGridReport()
        {
            InitializeComponent();

            InitGrid();
        }

        public void InitGrid()
        {
            // Each call binds a caption to a field name with a width, format type, format string
            // and alignment; the field names here must match the columns LoadData puts in its
            // DataTable.
            var grid = GetGridView();
            Common.AddNewColumn(grid, "編號", "code", 80, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(grid, "租約編號", "contract_no", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(grid, "客戶名稱", "cus_name", 100, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(grid, "客戶電話", "cus_tel", 150, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(grid, "客戶電郵", "cus_email", 180, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(grid, "欠款次數", "total_count", 90, DevExpress.Utils.FormatType.Numeric, "n0", DevExpress.Utils.HorzAlignment.Far);
            Common.AddNewColumn(grid, "總欠款", "total_amount", 90, DevExpress.Utils.FormatType.Numeric, Common.PriceFormat, DevExpress.Utils.HorzAlignment.Far);
            Common.AddNewColumn(grid, "其他款項", "other_expense", 90, DevExpress.Utils.FormatType.Numeric, Common.PriceFormat, DevExpress.Utils.HorzAlignment.Far);
            // The returned column is kept so its cells can be shaded, and UseBackColor is set as
            // well so the grid applies that background.
            var c = Common.AddNewColumn(grid, "所有總款項", "grand_total", 100, DevExpress.Utils.FormatType.Numeric, Common.PriceFormat, DevExpress.Utils.HorzAlignment.Far);
            c.AppearanceCell.BackColor = Color.LightGray;
            c.AppearanceCell.Options.UseBackColor = true;
            Common.AddNewColumn(grid, "最近租金金額", "pay_amount", 120, DevExpress.Utils.FormatType.Numeric, Common.PriceFormat, DevExpress.Utils.HorzAlignment.Far);
            Common.AddNewColumn(grid, "最近租金日期", "pay_date", 120, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);
            Common.AddNewColumn(grid, "上次繳款編號", "last_code", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(grid, "上次繳款日期", "last_date", 120, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);
            Common.AddNewColumn(grid, "上次繳款金額", "last_amount", 120, DevExpress.Utils.FormatType.Numeric, Common.PriceFormat, DevExpress.Utils.HorzAlignment.Far, true);
            Common.AddNewColumn(grid, "上次繳款方式", "last_type", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(grid, "最近應付日期", "last_actual_date", 120, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);
            Common.AddNewColumn(grid, "相差日數", "last_actual_count", 100, DevExpress.Utils.FormatType.Numeric, "n0", DevExpress.Utils.HorzAlignment.Center, true);
        }

        public void LoadData(string pCaption, int? _DayCount = null)
        {
            // Existing line breaks in the caption become spaces, and then each literal {r} marker
            // becomes a line break, so "A\r\nB{r}C" shows "A B" on one line and "C" on the next.
            GridViewCaption = string.Format("{0}", pCaption.Replace("\r\n", " ").Replace("{r}", "\r\n"));

            // Groups unbilled charges (flx_inv_auto_id at or below -1) of type 1 per flat and
            // customer, giving their count and sum. The inner joins drop flats that have no
            // customer or no such charges. HAVING drops groups whose prices are all null, because
            // COUNT of a column skips nulls.
            string sql = @"select FloorPlanExpense.flx_flat_auto_id
                            , Flat.flat_contract as contract_no, Flat.flat_code as code, Flat.flat_cus_auto_id
                            , Flat.flat_ref as ref_no, Flat.flat_enddate
                            , Customer.cus_name, Customer.cus_tel, Customer.cus_email 
                            , isnull(count(FloorPlanExpense.flx_price),0) as total_count 
                            , isnull(sum(FloorPlanExpense.flx_price),0) as total_amount
                            from Customer
                            inner join Flat on Customer._auto_id = Flat.flat_cus_auto_id
                            inner join FloorPlanExpense on Flat._auto_id = FloorPlanExpense.flx_flat_auto_id

                            where FloorPlanExpense.flx_inv_auto_id <= -1 
                            and flx_type = 1
                            group by FloorPlanExpense.flx_flat_auto_id, Flat.flat_contract, Flat.flat_code, Flat.flat_cus_auto_id, Flat.flat_ref, Flat.flat_enddate, Customer.cus_name, Customer.cus_tel, Customer.cus_email
                            having count(FloorPlanExpense.flx_price) > 0
                            order by FloorPlanExpense.flx_flat_auto_id, Flat.flat_contract, Flat.flat_code, Flat.flat_cus_auto_id, Flat.flat_ref, Flat.flat_enddate, Customer.cus_name, Customer.cus_tel, Customer.cus_email";

            DataTable dt = Common.DBController.Fill(sql);
            // These columns are not in the query; the loop below fills them so the table carries
            // every field name that InitGrid binds.
            dt.Columns.Add("other_expense", typeof(decimal));
            dt.Columns.Add("last_code", typeof(string));
            dt.Columns.Add("last_date", typeof(DateTime));
            dt.Columns.Add("last_type", typeof(string));
            dt.Columns.Add("last_amount", typeof(decimal));
            dt.Columns.Add("pay_amount", typeof(decimal));
            dt.Columns.Add("pay_date", typeof(DateTime));
            dt.Columns.Add("last_actual_date", typeof(DateTime));
            dt.Columns.Add("last_actual_count", typeof(int));
            dt.Columns.Add("grand_total", typeof(decimal));
            // grand_total is an ADO.NET expression column that is recomputed whenever total_amount
            // or other_expense changes; if either operand is null, the result is null.
            dt.Columns["grand_total"].Expression = "total_amount + other_expense";

            foreach (DataRow dr in dt.Rows)
            {
                // Both ids come from the grouped query. Each row costs four further queries, so
                // load time grows with the number of outstanding flats.
                var customer_id = Convert.ToInt64(dr["flat_cus_auto_id"]);
                var flat_id = Convert.ToInt64(dr["flx_flat_auto_id"]);

                // Takes the latest invoice for this customer and flat, ordered by newest payment
                // date with the timestamp breaking ties. The left join keeps the invoice even when
                // its payment method has no Listings row, which leaves lst_name null.
                var dtInvoice = Common.DBController.Fill(string.Format(@"select top 1 Invoice.*, Listings.lst_name from Invoice
                                                                                        left join Listings on Listings._auto_id = Invoice.inv_method_auto_id
                                                                                        where Invoice.inv_cus_auto_id = {0} and Invoice.inv_flat_auto_id = {1}
                                                                                        order by inv_paydate desc, inv_timestamp desc", customer_id, flat_id));

                // Set before any lookup so grand_total is never computed from a null
                // other_expense, even when no expense row comes back.
                dr["other_expense"] = 0;
                if (dtInvoice.Rows.Count > 0)
                {
                    dr["last_code"] = dtInvoice.Rows[0]["inv_code"];
                    dr["last_date"] = dtInvoice.Rows[0]["inv_paydate"];
                    dr["last_type"] = dtInvoice.Rows[0]["lst_name"];
                    dr["last_amount"] = dtInvoice.Rows[0]["inv_payamount"];
                }
                else
                {
                    // No invoice yet: the text columns become empty strings and the amount becomes
                    // 0, while last_date stays null so its cell is blank.
                    dr["last_code"] = "";
                    dr["last_type"] = "";
                    dr["last_amount"] = 0;
                }
                // An ungrouped SUM wrapped in ISNULL returns exactly one row even when no expenses
                // match, giving 0 in that case.
                var dtExpense = Common.DBController.Fill(string.Format(@"select isnull(sum(FlatExpense.exp_amount),0) as total_amount from FlatExpense
                                                                                        where FlatExpense.exp_flat_auto_id = {0}
                                                                                        and FlatExpense.exp_inv_auto_id <= -1
                                                                                        ", flat_id));

                if (dtExpense.Rows.Count > 0)
                {
                    dr["other_expense"] = dtExpense.Rows[0]["total_amount"];
                }

                // Collects the earliest date that is still unbilled across floor-plan items and
                // flat expenses, and falls back to the lease end date if neither has one.
                DateTime? last_actual_date = null;
                // Finds the earliest unbilled floor-plan item of any type, ordered by date and
                // then type. It fills the latest-rent columns and seeds the due date.
                var dtFloorPlan = Common.DBController.Fill(string.Format(@"select top 1 * from FloorPlanExpense where flx_flat_auto_id = {0} and flx_inv_auto_id <= -1 order by flx_datetime, flx_type", flat_id));
                if (dtFloorPlan.Rows.Count > 0)
                {
                    dr["pay_amount"] = dtFloorPlan.Rows[0]["flx_price"];
                    dr["pay_date"] = dtFloorPlan.Rows[0]["flx_datetime"];
                    last_actual_date = Convert.ToDateTime(dr["pay_date"]);
                }
                else
                {
                    // With no unbilled item the rent amount shows 0 and pay_date stays null.
                    dr["pay_amount"] = 0;
                }

                var dtExp = Common.DBController.Fill(string.Format(@"select top 1 exp_date from FlatExpense where exp_flat_auto_id = {0} and exp_inv_auto_id <= -1 order by exp_date", flat_id));
                if (dtExp.Rows.Count > 0)
                {
                    if (last_actual_date.HasValue)
                    {
                        // Both sources have a date, so the earlier one is kept by comparing ticks;
                        // for example, an item on the 10th and an expense on the 5th of the same
                        // month give the 5th.
                        last_actual_date = new DateTime(Math.Min(last_actual_date.Value.Ticks, Convert.ToDateTime(dtExp.Rows[0]["exp_date"]).Ticks));
                    }
                    else
                    {
                        last_actual_date = Convert.ToDateTime(dtExp.Rows[0]["exp_date"]);
                    }
                }

                if (!last_actual_date.HasValue)
                {
                    // Neither source has an unbilled date, so the flat's end date is used as the
                    // due date.
                    last_actual_date = Convert.ToDateTime(dr["flat_enddate"]);
                }

                if (last_actual_date.HasValue)
                {
                    dr["last_actual_date"] = last_actual_date.Value.Date;
                    // Counts days from the due date to today, with the time of day dropped: a date
                    // three days ago gives 3 and tomorrow gives -1. A positive value means overdue
                    // and a negative one means not yet due.
                    dr["last_actual_count"] = (DateTime.Today - last_actual_date.Value.Date).TotalDays;
                }
                else
                {
                    dr["last_actual_count"] = 0;
                }
            }

            MainDataView = new DataView(dt);
            // A positive _DayCount keeps rows overdue by 0 to N days, and a negative one keeps
            // rows from |N| days ahead up to today. For example, 30 keeps 0..30 and -7 keeps
            // -7..0; null or 0 leaves the view unfiltered.
            if (_DayCount != null)
            {
                if (_DayCount.Value > 0)
                    MainDataView.RowFilter = string.Format("last_actual_count >= 0 and last_actual_count <= {0}", _DayCount.Value);
                else if (_DayCount.Value < 0)
                    MainDataView.RowFilter = string.Format("last_actual_count <= 0 and last_actual_count >= {0}", _DayCount.Value);
            }
            // The sort is set on each load because a new DataView replaces the previous one.
            MainDataView.Sort = "cus_name, code, contract_no";
            GetGrid().DataSource = MainDataView;
        }

        public static void OnShowForm(string pCaption)
        {
            var _Grid = new FlatOutstandingGridReport();
            var _Search = new FlatOutstandingButtonSearch();

            DateTime start = Common.GetSystemStartDate().Date;

            // The first load uses the panel's initial day count; each later reload reads the value
            // current at that moment.
            _Grid.LoadData(pCaption, _Search.ReportDayCount);
            var gv = _Grid.GetGridView();
            // Rebuilds the template keys by pairing each grid column's field name with its
            // caption, then adding today and now; these match the placeholders TemplateClicked
            // replaces.
            _Search.ClearKeyValue();
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gv.Columns)
            {
                _Search.AddKeyValue(col.FieldName, col.Caption);
            }
            _Search.AddKeyValue("today", "今日日期");
            _Search.AddKeyValue("now", "現在時間");
            _Search.RefreshData += (object sender, EventArgs e) =>
            {
                _Grid.LoadData(pCaption, _Search.ReportDayCount);
            };
            // Opens the flat invoice listing and reloads the report once that call returns, so new
            // payments appear.
            _Search.InvoiceClicked += (object sender, EventArgs e) =>
            {
                var args = new memdb.controls.ButtonClickArgs(null, null, null, null, null, null, null);
                args.Args = new Master.InvoiceEdit.InvoiceArgs("繳款記錄", 2, -1, true, ExpenseType.Normal)
                {
                    ShowFlatFilter = true
                };
                Master.InvoiceEdit.OnShowListingType(sender, args, EventType.Flat, -1);
                _Grid.LoadData(pCaption, _Search.ReportDayCount);
            };

            _Search.InvoiceEditClicked += (object sender, EventArgs e) =>
            {
                // The focused row's flat id chooses the invoice editor to open. With no focused
                // data row nothing happens, and the grid reloads only when the editor returns
                // true.
                var dr = _Grid.GetGridView().GetDataRow(_Grid.GetGridView().FocusedRowHandle);
                if (dr != null)
                {
                    var flat_id = Convert.ToInt64(dr["flx_flat_auto_id"]);
                    var result = Master.InvoiceEdit.ShowEditForm(null, 2, flat_id, EventType.Flat);

                    if (result)
                    {
                        _Grid.LoadData(pCaption, _Search.ReportDayCount);
                    }
                }
            };

            _Search.ContractClicked += (object sender, EventArgs e) =>
            {
                // Opens the flat contract listing and reloads once that call returns.
                Master.FloorPlanContractEdit.OnShowListing(sender, null, EventType.Flat);
                _Grid.LoadData(pCaption, _Search.ReportDayCount);
            };
            _Search.TemplateClicked += (object sender, Master.TemplateListControl.TemplateClickArgs e) =>
            {
                // Database time, not the local clock, supplies the {today} and {now} values.
                var dtNow = Common.DBController.GetSystemDateTime();
                var dr = _Grid.GetGridView().GetDataRow(_Grid.GetGridView().FocusedRowHandle);
                if (dr != null)
                {
                    var flat_id = Convert.ToInt64(dr["flx_flat_auto_id"]);
                    // Fills the clicked template's text from the focused row. Every column of the
                    // row's table, including query columns not shown in the grid, replaces a
                    // placeholder made of its lower-cased name in braces.
                    var content = e.Row["tmp_content"].ToString();
                    foreach (DataColumn col in dr.Table.Columns)
                    {
                        var r = "{" + col.ColumnName.ToLower() + "}";
                        string t = "";
                        // A null value leaves t empty, which removes its placeholder. Dates become
                        // yyyy/MM/dd, decimals get two places with group separators (1234.5 gives
                        // 1,234.50 under a comma-grouping culture), and whole numbers use n0.
                        if (!dr.IsNull(col.ColumnName))
                        {
                            if (col.DataType == typeof(DateTime))
                            {
                                t = Convert.ToDateTime(dr[col.ColumnName]).ToString("yyyy/MM/dd");
                            }
                            else if (col.DataType == typeof(decimal))
                            {
                                t = Convert.ToDecimal(dr[col.ColumnName]).ToString("n2");
                            }
                            else if (col.DataType == typeof(int) || col.DataType == typeof(long))
                            {
                                t = Convert.ToDecimal(dr[col.ColumnName]).ToString("n0");
                            }
                            else
                                t = dr[col.ColumnName].ToString();
                        }
                        // string.Replace is case-sensitive, so templates must spell placeholders
                        // in lower case.
                        content = content.Replace(r, t);
                    }
                    content = content.Replace("{today}", dtNow.ToString("yyyy/MM/dd"));
                    content = content.Replace("{now}", dtNow.ToString("HH:mm"));

                    // The result goes to the clipboard as Unicode text, and a message names the
                    // template's caption.
                    Clipboard.SetText(content, TextDataFormat.UnicodeText);
                    Common.ShowMessage(string.Format("{0} 已複製到剪貼薄。", e.Caption), EvlaViaCore.General.Message.MessageType.Information);
                }
            };

            // Hosts the grid and panel through the base OnShowForm. The key handler maps Alt+1
            // through Alt+9 to templates 0 through 8; other keys do nothing here.
            OnShowForm(pCaption, _Grid, _Search, false, false, false, (KeyEventArgs pEvent) =>
            {
                if (pEvent.Alt)
                {
                    if (pEvent.KeyCode == Keys.D1) _Search.ExecuteTemplate(0);
                    else if (pEvent.KeyCode == Keys.D2) _Search.ExecuteTemplate(1);
                    else if (pEvent.KeyCode == Keys.D3) _Search.ExecuteTemplate(2);
                    else if (pEvent.KeyCode == Keys.D4) _Search.ExecuteTemplate(3);
                    else if (pEvent.KeyCode == Keys.D5) _Search.ExecuteTemplate(4);
                    else if (pEvent.KeyCode == Keys.D6) _Search.ExecuteTemplate(5);
                    else if (pEvent.KeyCode == Keys.D7) _Search.ExecuteTemplate(6);
                    else if (pEvent.KeyCode == Keys.D8) _Search.ExecuteTemplate(7);
                    else if (pEvent.KeyCode == Keys.D9) _Search.ExecuteTemplate(8);
                }
            });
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
