/*
 * Builds a DevExpress grid report that merges two charge sources, flat expenses and floor plan
 * expenses, into one in-memory table with a single column layout. The constructor runs InitGrid,
 * which defines the grid columns and the schema of MainDataTable. LoadData then clears that table
 * and runs two SQL queries built from the same search parameters. Each result is copied row by row
 * into MainDataTable. The filled table is wrapped in a sorted, filtered view that becomes the
 * grid's data source. OnShowForm wires a search panel so that every search reloads the data
 * through LoadData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using memdb;
using DevExpress.XtraEditors;

namespace rental.Report
{
    /// <summary>
    /// Report grid that lists both kinds of charge side by side, with amounts due, paid and
    /// outstanding per item.
    /// </summary>
    public class FlatExpenseReport : GridReport
    {
        /// <summary>
        /// 主數據
        /// </summary>
        public DataTable MainDataTable = null;

        /// <summary>
        /// Designer container created in InitializeComponent and released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitGrid must run here, because LoadData writes into MainDataTable and that table only
        /// exists after InitGrid has built it.
        /// </summary>
        public FlatExpenseReport()
        {
            InitializeComponent();

            InitGrid();
        }
        /// <summary>
        /// GridView相關設置
        /// </summary>
        public void InitGrid()
        {
            // Grid columns are bound by field name, so each field string below must match a column
            // name added to MainDataTable further down.
            DevExpress.XtraGrid.Views.Grid.GridView tGridView = GetGridView();

            Common.AddNewColumn(tGridView, "項目日期", "item_date", 120, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);
            Common.AddNewColumn(tGridView, "項目名稱", "item_name", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(tGridView, "項目分類", "item_type", 80, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Center);
            Common.AddNewColumn(tGridView, "項目類別", "item_group", 80, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Center);
            Common.AddNewColumn(tGridView, "應收金額", "item_amount", 100, DevExpress.Utils.FormatType.Numeric, Common.PriceFormat, DevExpress.Utils.HorzAlignment.Far);
            Common.AddNewColumn(tGridView, "已收金額", "item_paid", 100, DevExpress.Utils.FormatType.Numeric, Common.PriceFormat, DevExpress.Utils.HorzAlignment.Far);
            Common.AddNewColumn(tGridView, "未收金額", "item_outstanding", 100, DevExpress.Utils.FormatType.Numeric, Common.PriceFormat, DevExpress.Utils.HorzAlignment.Far);
            Common.AddNewColumn(tGridView, "客戶已付", "inv_paid", 100, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Center);

            Common.AddNewColumn(tGridView, "租約開始日期", "flat_startdate", 120, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);
            Common.AddNewColumn(tGridView, "租約結束日期", "flat_enddate", 120, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);
            Common.AddNewColumn(tGridView, "租約編號", "flat_code", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(tGridView, "租約號碼", "flat_contract", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(tGridView, "發票編號", "inv_code", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(tGridView, "收款日期", "inv_paydate", 120, DevExpress.Utils.FormatType.DateTime, "yyyy/MM/dd", DevExpress.Utils.HorzAlignment.Center);
            Common.AddNewColumn(tGridView, "租客編號", "cus_code", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(tGridView, "租客名稱", "cus_name", 120, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);
            Common.AddNewColumn(tGridView, "自定編號", "uid", 280, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near);

            // The table is created empty here and is only refilled by LoadData. The grid binds to
            // it through a DataView, never directly.
            MainDataTable = new DataTable();

            MainDataTable.Columns.Add("flat_code", typeof(string));
            MainDataTable.Columns.Add("flat_startdate", typeof(DateTime));
            MainDataTable.Columns.Add("flat_enddate", typeof(DateTime));
            MainDataTable.Columns.Add("flat_contract", typeof(string));

            MainDataTable.Columns.Add("item_date", typeof(DateTime));
            MainDataTable.Columns.Add("item_name", typeof(string));
            MainDataTable.Columns.Add("item_type", typeof(string));
            MainDataTable.Columns.Add("item_group", typeof(string));
            MainDataTable.Columns.Add("item_amount", typeof(decimal));
            MainDataTable.Columns.Add("item_paid", typeof(decimal));
            // Expression column that is computed, never assigned. With an amount of 500 and an
            // invoice linked, item_paid is 500 and this is 0; with no invoice, item_paid is 0 and
            // this is 500.
            MainDataTable.Columns.Add("item_outstanding", typeof(decimal), "item_amount - item_paid");
            
            MainDataTable.Columns.Add("inv_code", typeof(string));
            MainDataTable.Columns.Add("inv_paydate", typeof(DateTime));
            MainDataTable.Columns.Add("cus_code", typeof(string));
            MainDataTable.Columns.Add("cus_name", typeof(string));
            MainDataTable.Columns.Add("type_code", typeof(string));
            MainDataTable.Columns.Add("uid", typeof(string));
            MainDataTable.Columns.Add("inv_paid", typeof(bool));

            // A zero default keeps the item_outstanding expression numeric for any row that never
            // gets an amount assigned.
            MainDataTable.Columns["item_amount"].DefaultValue = 0;
            MainDataTable.Columns["item_paid"].DefaultValue = 0;

        }
        /// <summary>
        /// 讀取數據
        /// </summary>
        public void LoadData(string pCaption, string pCode, string pContractNo, string pCustomerName, string pInvoiceCode, DateTime pStartDate, DateTime pEndDate, string pItemName)
        {
            // Clearing first means each search replaces the previous results instead of appending
            // to them.
            MainDataTable.Rows.Clear();

            // Line breaks in the caption become spaces, then each "{r}" marker becomes a real line
            // break. "A\r\nB{r}C" becomes "A B" on one line and "C" on the next.
            GridViewCaption = string.Format("{0}", pCaption.Replace("\r\n", " ").Replace("{r}", "\r\n"));
            // Template for the uid column. Each {name} placeholder is replaced by that column's
            // value in the loop below, with dates written as yyyyMMdd.
            string tUidFormat = "{flat_contract}/{item_date}/{type_code}";

            // Shared by both queries through the local SetParamWhere. It must be cleared between
            // the two queries, or the second query would get the first query's conditions.
            List<string> _WhereList = new List<string>();
            _WhereList.Clear();

            // Fills _WhereList with the text filters and the date range, using FlatExpense's own
            // date field.
            SetParamWhere("exp_remark", "exp_date");

            // Joins the conditions with "and" under one "where". Since SetParamWhere always adds
            // the date range, the list is never empty here.
            string tWhereString = "";
            if (_WhereList.Count > 0)
            {
                tWhereString = " where " + string.Join(" and ", _WhereList.ToArray());
            }

            // Joins each flat expense to its flat, customer, floor plan, invoice and account. The
            // inner join to Flat drops any expense without a flat. acc_name falls back to a fixed
            // caption when no account matches. type_code is chosen from the account group id.
            string tDataSql = string.Format(@"select FlatExpense.exp_date as item_date, FlatExpense.exp_remark as item_name, FlatExpense.exp_amount as item_amount
                                                , FloorPlan.flr_caption, FloorPlan.flr_address, FloorPlan.flr_floor, FloorPlan.flr_block
                                                , Invoice.inv_code, Invoice.inv_date, Invoice.inv_paydate, Invoice.inv_paid
                                                , Customer.cus_code, Customer.cus_name, Customer.cus_othername, Customer.cus_main_contact
                                                , Customer.cus_tel, Customer.cus_email, Customer.cus_address, Customer.cus_remark, Customer.cus_fax
                                                , ContractType.cot_name
                                                , Account.acc_code, isnull(Account.acc_name,'優惠及收費') as acc_name
                                                , Flat.flat_code, Flat.flat_startdate, Flat.flat_enddate, Flat.flat_contract
                                                , AccountGroup.grp_name
                                                , FlatExpense.exp_acc_auto_id, Account.acc_grp_auto_id
, CASE   
      WHEN Account.acc_grp_auto_id = 2 THEN 'M1'
      WHEN Account.acc_grp_auto_id = 1 THEN 'M2'
      WHEN Account.acc_grp_auto_id = 3 THEN 'M3'
      ELSE 'M4'
END as type_code

                                                from FlatExpense 
                                                inner join Flat on Flat._auto_id = FlatExpense.exp_flat_auto_id
                                                left join Customer on Flat.flat_cus_auto_id = Customer._auto_id
                                                left join FloorPlan on Flat.flat_flr_auto_id = FloorPlan._auto_id
                                                left join ContractType on ContractType._auto_id = Flat.flat_cot_auto_id
                                                left join Invoice on FlatExpense.exp_inv_auto_id = Invoice._auto_id
                                                left join Account on FlatExpense.exp_acc_auto_id = Account._auto_id
                                                left join AccountGroup on AccountGroup._auto_id = Account.acc_grp_auto_id
                                                {0}
                                                order by exp_date
                                                ", tWhereString);
            
            // No callback is passed, so the rows are copied exactly as FillTable maps them.
            FillTable(tDataSql, null);
            //********************************************************************************************************

            _WhereList.Clear();

            // Same text filters as before, but the date range now uses the floor plan expense date
            // column.
            SetParamWhere("flx_remark", "flx_datetime");

            tWhereString = "";
            if (_WhereList.Count > 0)
            {
                tWhereString = " where " + string.Join(" and ", _WhereList.ToArray());
            }
            // Floor plan expenses reach their account through FlatExtraInfo. flx_type values 1 to
            // 3 get fixed captions for item_name and acc_name, type 4 uses the remark and the
            // account name, and any other type leaves both null.
            tDataSql = string.Format(@"select FloorPlanExpense.flx_datetime as item_date, FloorPlanExpense.flx_price as item_amount
                                                , FloorPlanExpense.flx_type, FloorPlanExpense.flx_datetime, FloorPlanExpense.flx_enddatetime
                                                , FloorPlan.flr_caption, FloorPlan.flr_address, FloorPlan.flr_floor, FloorPlan.flr_block
                                                , Invoice.inv_code, Invoice.inv_date, Invoice.inv_paydate, Invoice.inv_paid
                                                , Customer.cus_code, Customer.cus_name, Customer.cus_othername, Customer.cus_main_contact
                                                , Customer.cus_tel, Customer.cus_email, Customer.cus_address, Customer.cus_remark, Customer.cus_fax
                                                , ContractType.cot_name
                                                , Account.acc_code
                                                , Flat.flat_code, Flat.flat_startdate, Flat.flat_enddate, Flat.flat_contract, Flat.flat_paidtype, Flat.flat_manage_size1
                                                , AccountGroup.grp_name

, CASE   
      WHEN FloorPlanExpense.flx_type = 1 THEN '租金'
      WHEN FloorPlanExpense.flx_type = 2 THEN '按金'
      WHEN FloorPlanExpense.flx_type = 3 THEN '智能咭'
      WHEN FloorPlanExpense.flx_type = 4 THEN FloorPlanExpense.flx_remark
END as item_name
, CASE   
      WHEN FloorPlanExpense.flx_type = 1 THEN '租金'
      WHEN FloorPlanExpense.flx_type = 2 THEN '按金'
      WHEN FloorPlanExpense.flx_type = 3 THEN '智能咭'
      WHEN FloorPlanExpense.flx_type = 4 THEN Account.acc_name
END as acc_name
, CASE   
      WHEN FloorPlanExpense.flx_type = 1 THEN 'A1'
      WHEN FloorPlanExpense.flx_type = 2 THEN 'A2'
      WHEN FloorPlanExpense.flx_type = 3 THEN 'A3'
      WHEN FloorPlanExpense.flx_type = 4 THEN 'A4'
END as type_code
                                                from FloorPlanExpense 
                                                inner join Flat on Flat._auto_id = FloorPlanExpense.flx_flat_auto_id
                                                left join Customer on Flat.flat_cus_auto_id = Customer._auto_id
                                                left join FloorPlan on Flat.flat_flr_auto_id = FloorPlan._auto_id
                                                left join ContractType on ContractType._auto_id = Flat.flat_cot_auto_id
                                                left join Invoice on FloorPlanExpense.flx_inv_auto_id = Invoice._auto_id
                                                left join FlatExtraInfo on FlatExtraInfo._auto_id = FloorPlanExpense.flx_fex_auto_id
                                                left join Account on FlatExtraInfo.fex_acc_auto_id = Account._auto_id
                                                left join AccountGroup on AccountGroup._auto_id = Account.acc_grp_auto_id
                                                {0}
                                                order by flx_datetime
                                                ", tWhereString);

            FillTable(tDataSql, (_NewRow, _DataRow) =>
            {
            });
            //********************************************************************************************************



            DataView tMainDataView = new DataView(MainDataTable);
            // Rows from both queries are interleaved by date, with ties ordered by item name.
            tMainDataView.Sort = "item_date, item_name";
            // The search panel's invoice-code field has been relabelled as the item name in
            // OnShowForm, so its text filters item_name with a contains match.
            if (!string.IsNullOrEmpty(pInvoiceCode))
            {
                tMainDataView.RowFilter = string.Format("item_name like '%{0}%'", Common.ReplaceSqlQuote(pInvoiceCode));
            }
            // The item group filter is an exact match on item_group, which holds grp_name or, when
            // that is null, acc_name. It is appended with "and" when a name filter already exists.
            if (!string.IsNullOrEmpty(pItemName))
            {
                if (string.IsNullOrEmpty(tMainDataView.RowFilter))
                    tMainDataView.RowFilter = string.Format("item_group = '{0}'", pItemName);
                else tMainDataView.RowFilter += string.Format(" and item_group = '{0}'", pItemName);
            }

            // Iterating the view instead of the table means only rows that pass the filter get a
            // uid.
            if (!string.IsNullOrEmpty(tUidFormat))
            {
                foreach (DataRowView tDataRowView in tMainDataView)
                {
                    string tText = tUidFormat;
                    // Tries every column against the template. A placeholder matches only when
                    // written as the lower-case column name.
                    foreach (DataColumn tCol in MainDataTable.Columns)
                    {
                        // When a column is null its placeholder stays as literal text. A row with
                        // no flat_contract keeps "{flat_contract}" in its uid.
                        if (!tDataRowView.Row.IsNull(tCol.ColumnName))
                        {
                            if (tCol.DataType == typeof(DateTime))
                            {
                                tText = tText.Replace("{" + tCol.ColumnName.ToLower() + "}", ((DateTime)tDataRowView[tCol.ColumnName]).ToString("yyyyMMdd"));
                            }
                            else
                            {
                                tText = tText.Replace("{" + tCol.ColumnName.ToLower() + "}", tDataRowView[tCol.ColumnName].ToString());
                            }
                        }
                    }

                    // The write goes through the DataRowView into the underlying row, so uid is
                    // stored in MainDataTable itself.
                    tDataRowView["uid"] = tText;
                }
            }


            // Set only after uid is filled, so the grid binds to rows that are already complete.
            MainDataView = tMainDataView;
            GetGrid().DataSource = MainDataView;

            // Local function that captures LoadData's parameters and _WhereList. Only the date
            // column name differs between the two tables, so it is passed in. pItemNameField is
            // accepted but not used in the body.
            void SetParamWhere(string pItemNameField, string pItemDateField)
            {
                if (!string.IsNullOrEmpty(pCode))
                    _WhereList.Add(string.Format(" flat_code like '%{0}%' ", Common.ReplaceSqlQuote(pCode)));
                if (!string.IsNullOrEmpty(pCustomerName))
                    _WhereList.Add(string.Format(" cus_name like '%{0}%' ", Common.ReplaceSqlQuote(pCustomerName)));
                if (!string.IsNullOrEmpty(pContractNo))
                    _WhereList.Add(string.Format(" flat_contract like '%{0}%' ", Common.ReplaceSqlQuote(pContractNo)));

                // The upper bound is the day after pEndDate with a strict "<", so an end date of
                // day D includes every time on D. Both bounds are written as yyyy/MM/dd strings.
                _WhereList.Add(string.Format(" ({2} >= '{0}' and {2} < '{1}') ", pStartDate.ToString("yyyy/MM/dd"), pEndDate.AddDays(1).ToString("yyyy/MM/dd"), pItemDateField));
            }

            // Maps one query result onto the report schema. Both queries must return every column
            // read below, except type_code, which is checked for before it is read.
            void FillTable(string _DataSql, Action<DataRow, DataRow> _Action)
            {
                // Runs the SQL through the shared database controller and walks the returned rows
                // in query order.
                DataTable tDataTable = Common.DBController.Fill(_DataSql);
                foreach (DataRow tDataRow in tDataTable.Rows)
                {
                    DataRow tNewRow = MainDataTable.NewRow();
                    tNewRow["flat_code"] = tDataRow["flat_code"];
                    tNewRow["flat_startdate"] = tDataRow["flat_startdate"];
                    tNewRow["flat_enddate"] = tDataRow["flat_enddate"];
                    tNewRow["flat_contract"] = tDataRow["flat_contract"];
                    tNewRow["item_date"] = tDataRow["item_date"];
                    tNewRow["item_name"] = tDataRow["item_name"];
                    tNewRow["item_type"] = tDataRow["acc_name"];
                    // Group falls back to the account name when no account group joined, so the
                    // item group filter always has a value to compare against whenever acc_name is
                    // present.
                    tNewRow["item_group"] = tDataRow.IsNull("grp_name") ? tDataRow["acc_name"] : tDataRow["grp_name"];
                    tNewRow["item_amount"] = tDataRow["item_amount"];
                    // Any linked invoice (inv_code not null) counts the whole amount as paid,
                    // whatever inv_paid says. Without an invoice, nothing counts as paid.
                    if (tDataRow.IsNull("inv_code"))
                        tNewRow["item_paid"] = 0;
                    else
                        tNewRow["item_paid"] = tDataRow["item_amount"];
                    tNewRow["inv_code"] = tDataRow["inv_code"];
                    tNewRow["inv_paydate"] = tDataRow["inv_paydate"];
                    tNewRow["cus_code"] = tDataRow["cus_code"];
                    tNewRow["cus_name"] = tDataRow["cus_name"];
                    // This check lets the mapping also handle queries that have no type_code
                    // column.
                    if (tDataRow.Table.Columns.Contains("type_code"))
                    {
                        tNewRow["type_code"] = tDataRow["type_code"].ToString();
                    }
                    // The invoice paid flag is true only when the value, converted to an integer,
                    // equals 1. The -1 is passed to memdb.main.GetValue as its third argument.
                    tNewRow["inv_paid"] = Convert.ToInt32(memdb.main.GetValue(tDataRow, "inv_paid", -1)) == 1;

                    // The callback runs before Rows.Add, so it can still change the new row before
                    // that row joins the table.
                    if (_Action != null)
                    {
                        _Action(tNewRow, tDataRow);
                    }
                    MainDataTable.Rows.Add(tNewRow);
                }
            }
        }
        /// <summary>
        /// 啟動報表
        /// </summary>
        public static void OnShowForm(string pCaption)
        {
            // Creating the report runs InitGrid, so the grid is ready before the first LoadData.
            FlatExpenseReport tGrid = new FlatExpenseReport();

            // Reuses the flat payment search panel. Its labels are renamed so the paid-date range
            // reads as the item date and the invoice-code box reads as the item name.
            FlatPaymentGridSearch tSearch = new FlatPaymentGridSearch();
            tSearch.PaidDateCaption = "項目日期:";
            tSearch.InvoiceCodeCaption = "項目名稱:";
            tSearch.ShowItemGroup();

            DateTime tStartDate = Common.GetSystemStartDate().Date;

            // Loads once with the panel's initial values, so the form opens already filled.
            tGrid.LoadData(pCaption, tSearch.Code, tSearch.ContractNo, tSearch.CustomerName, tSearch.InvoiceCode, tSearch.StartDate, tSearch.EndDate, tSearch.ItemGroup);

            // Each search reloads with the panel's current values, then gives focus back to the
            // grid.
            tSearch.OnSearch += new EventHandler((object sender, EventArgs e) =>
            {
                tGrid.LoadData(pCaption, tSearch.Code, tSearch.ContractNo, tSearch.CustomerName, tSearch.InvoiceCode, tSearch.StartDate, tSearch.EndDate, tSearch.ItemGroup);

                tGrid.FocusGrid();
            });

            // Hands the grid and the search panel to the base class's static OnShowForm.
            GridReport.OnShowForm(pCaption, tGrid, tSearch);
        }

        public override void PrintPreview(bool pPreview)
        {
        }

        /// <summary>
        /// Whatever pType the caller passes, the export is always forced to the data-aware type.
        /// </summary>
        public override void ExportExcel(string pSheetName = "", DevExpress.Export.ExportType pType = DevExpress.Export.ExportType.Default)
        {
            base.ExportExcel(pSheetName, DevExpress.Export.ExportType.DataAware);
        }

        /// <summary>
        /// Releases the designer components before the base class disposes the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup, limited to creating the component container and scaling by font.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
