/*
 * Shows one flat's expenses in a read-only grid. Each row has a pay check box, and the control
 * reports the sum of the checked balances. LoadData fills a DataTable with FlatExpense rows and
 * adds computed columns. It then calls LoadFloorPlanData, which appends FloorPlanExpense rows
 * mapped onto the same columns and swaps in a sorted copy as the grid source. Every other method
 * reads or edits the DataView behind the grid. Check marks start as "belongs to this invoice" and
 * can be changed by cell clicks or CheckAll; these changes raise ItemChanged so a host can read
 * GetTotalAmount again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using memdb;

namespace rental.Master
{
    public class ExpenseGridControl : UserControl
    {
        /// <summary>
        /// Columns are bound by DataPropertyName in InitializeComponent, so a column's name need
        /// not match the field it shows; for example, aItemAccountName shows exp_remark.
        /// </summary>
        private DataGridView aGrid;
        private DataGridViewTextBoxColumn aIsAuto;
        private DataGridViewTextBoxColumn aCode;
        private DataGridViewTextBoxColumn aItemDate;
        private DataGridViewTextBoxColumn aItemAccountCode;
        private DataGridViewTextBoxColumn aItemAccountName;
        private DataGridViewTextBoxColumn aItemAccountType;
        private DataGridViewTextBoxColumn aItemAmount;
        private DataGridViewCheckBoxColumn aItemApply;
        private DataGridViewTextBoxColumn aCost;
        private DataGridViewTextBoxColumn aRemark;

        /// <summary>
        /// Starts with an empty handler, so Invoke never meets a null delegate, even with no
        /// subscribers.
        /// </summary>
        public event EventHandler ItemChanged = (sender, e) => { };

        private IContainer components = null;

        public ExpenseGridControl()
        {
            InitializeComponent();
            // Keeps the grid to the designer columns; otherwise it would add a column for every
            // field of the bound table.
            aGrid.AutoGenerateColumns = false;

            aItemDate.DefaultCellStyle.Format = Common.DateFormat;

            aItemAmount.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            aItemAmount.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            aItemAmount.DefaultCellStyle.Format = Common.PriceFormat;

            aItemApply.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            aItemApply.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            aIsAuto.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            aIsAuto.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            aCost.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            aCost.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            aCost.DefaultCellStyle.Format = Common.PriceFormat;
        }

        /// <summary>
        /// The 1=0 filter returns no rows, so the query only supplies a schema. The returned row is
        /// detached and holds the query's columns, without the is_invoice, is_checked, is_auto and
        /// expense_type columns that LoadData adds. Returns null when Fill returns null.
        /// </summary>
        public static DataRow GetNewRowByEmpty()
        {
            DataTable aTable = Common.DBController.Fill(
                                string.Format(@"select FlatExpense.*, (exp_amount - exp_deduct) as balance , Account.acc_code, Account.acc_name from [FlatExpense]
                                                                            left join [Account] on Account._auto_id = FlatExpense.exp_acc_auto_id
                                                                            where 1=0
                                                                            order by exp_date
                                                                            "));
            if (aTable != null)
                return aTable.NewRow();
            else
                return null;
        }

        /// <summary>
        /// Takes enabled FlatExpense rows of the flat that are either on no invoice
        /// (exp_inv_auto_id -1) or on pInvoiceAutoID. So invoice 42 shows its own items plus the
        /// open ones. In this query acc_name is the account group name and acc_name2 is the account
        /// name.
        /// </summary>
        public void LoadData(long pGroupAutoID, long pFlatAutoID, long pInvoiceAutoID)
        {
            DataTable aTable = Common.DBController.Fill(
                                string.Format(@"select FlatExpense.*, (exp_amount - exp_deduct) as balance , Account.acc_code, Account.acc_name as acc_name2
                                                                            , Invoice.inv_code, Flat.flat_code, 1 as expense_type
                                                                            , AccountGroup.grp_name as acc_name
                                                                            from [FlatExpense]
                                                                            left join [Account] on Account._auto_id = FlatExpense.exp_acc_auto_id
                                                                            left join [Invoice] on Invoice._auto_id = exp_inv_auto_id
                                                                            left join [Flat] on Flat._auto_id = exp_flat_auto_id
                                                                            left join [AccountGroup] on AccountGroup._auto_id = Account.acc_grp_auto_id
                                                                            where exp_enabled=1 and exp_flat_auto_id = {1}
                                                                            and (exp_inv_auto_id = -1 or exp_inv_auto_id = {2})
                                                                            order by exp_date
                                                                            ", pGroupAutoID, pFlatAutoID, pInvoiceAutoID));
            
            // is_invoice is an expression column, so it is evaluated for every row, including rows
            // appended later by LoadFloorPlanData. With pInvoiceAutoID 42, a row on invoice 42
            // gets true and an open row (-1) gets false.
            aTable.Columns.Add("is_invoice", typeof(bool));
            aTable.Columns["is_invoice"].Expression = string.Format("exp_inv_auto_id = {0}", pInvoiceAutoID);
            aTable.Columns.Add("is_checked", typeof(bool));
            aTable.Columns["is_checked"].DefaultValue = false;

            // is_auto shows '*' when exp_flr_auto_id is 0 or more, and is blank otherwise.
            aTable.Columns.Add("is_auto", typeof(string));
            aTable.Columns["is_auto"].DefaultValue = "";
            aTable.Columns["is_auto"].Expression = "iif(exp_flr_auto_id > -1,'*','')";

            // Rows created later through GetNewRow start with expense_type 1; floor plan rows set
            // 2 explicitly.
            aTable.Columns["expense_type"].DefaultValue = 1;

            foreach (DataRow dr in aTable.Rows)
            {
                // Rows with a positive exp_pro_auto_id get a blank account code and a fixed
                // category label in place of the group name. Null or non-positive ids keep the
                // joined values.
                if (!dr.IsNull("exp_pro_auto_id"))
                {
                    if (Convert.ToInt64(dr["exp_pro_auto_id"]) > 0)
                    {
                        dr["acc_code"] = "";
                        dr["acc_name"] = "優惠及收費";
                    }
                }
            }
            // LoadFloorPlanData reads the table back through this DataSource, so it must be set
            // before that call.
            aGrid.DataSource = new DataView(aTable);

            UpdateInvoiceChecked();

            LoadFloorPlanData(pFlatAutoID, pInvoiceAutoID, false);
        }

        /// <summary>
        /// Needs a DataView as aGrid.DataSource, as set by LoadData; otherwise the table lookup
        /// dereferences null and throws. Each call appends the floor plan rows to the current
        /// table, so a second call without LoadData adds them twice. pHidePaidInvoice keeps only
        /// rows whose flx_inv_auto_id is below 0.
        /// </summary>
        public void LoadFloorPlanData(long pFlatAutoID, long pInvoiceAutoID, bool pHidePaidInvoice = false)
        {
            aGrid.SuspendLayout();

            long aDAccID = -1,
                aMAccID = -1,
                aYAccID = -1,
                lDAccID = -1,
                lMAccID = -1,
                lYAccID = -1;

            // A missing setting leaves -1, while a value that is not a number gives 0, because
            // TryParse writes 0 when it fails.
            long.TryParse(Common.GetSetting("dialyaccount", "-1"), out aDAccID);
            long.TryParse(Common.GetSetting("monthaccount", "-1"), out aMAccID);
            long.TryParse(Common.GetSetting("yearaccount", "-1"), out aYAccID);

            long.TryParse(Common.GetSetting("dialyaccountdeposit", "-1"), out lDAccID);
            long.TryParse(Common.GetSetting("monthaccountdeposit", "-1"), out lMAccID);
            long.TryParse(Common.GetSetting("yearaccountdeposit", "-1"), out lYAccID);

            // The Account join picks one account per row from flx_type and the flat's
            // flat_paidtype. Type 1 rows use the dialyaccount, monthaccount or yearaccount
            // setting, and type 2 rows use their deposit forms, chosen by paid type 1, 2 or 3. For
            // example, flx_type 2 with flat_paidtype 3 joins the id read from yearaccountdeposit.
            // Other flx_type values join no account.
            string aQuery = @"select FloorPlanExpense.*
                                    , Account.acc_code, Account.acc_name, Account.acc_grp_auto_id
                                    , Invoice.inv_code, Flat.flat_code
                                    , FlatExtraInfo.fex_amountname
                                    , AccountGroup.grp_name
                                    from [FloorPlanExpense]
                                    left join [Flat] on Flat._auto_id = flx_flat_auto_id
                                    left join [Invoice] on Invoice._auto_id = flx_inv_auto_id
                                    left join [Account] on 
                                    (
                                        (Account._auto_id = {3} and flat_paidtype = {4} and flx_type = {1}) 
                                        or (Account._auto_id = {5} and flat_paidtype = {6} and flx_type = {1}) 
                                        or (Account._auto_id = {7} and flat_paidtype = {8} and flx_type = {1})

                                        or (Account._auto_id = {9} and flat_paidtype = {10} and flx_type = {2}) 
                                        or (Account._auto_id = {11} and flat_paidtype = {12} and flx_type = {2}) 
                                        or (Account._auto_id = {13} and flat_paidtype = {14} and flx_type = {2})
                                    )
                                    left join FlatExtraInfo on FlatExtraInfo._auto_id = FloorPlanExpense.flx_fex_auto_id
                                    left join [AccountGroup] on AccountGroup._auto_id = Account.acc_grp_auto_id
                                    where 1=1
                                    {0}
                                    order by flx_datetime
                                    ";

            string aWhere = "";
            aWhere += string.Format(" and (flx_inv_auto_id = -1 or flx_inv_auto_id = {0})", pInvoiceAutoID);
            aWhere += string.Format(" and flx_flat_auto_id = {0}", pFlatAutoID);

            if (pHidePaidInvoice)
            {
                aWhere += " and flx_inv_auto_id < 0";
            }

            // Argument order matters: {0} is the where clause, {1} and {2} are the flx_type
            // values, and each following pair is an account id and the paid type it goes with.
            string aSQL = string.Format(aQuery, aWhere, 1, 2, aDAccID, 1, aMAccID, 2, aYAccID, 3, lDAccID, 1, lMAccID, 2, lYAccID, 3);
            DataTable aFTable = Common.DBController.Fill(aSQL);
            DataTable aTable = (aGrid.DataSource as DataView).Table;

            foreach (DataRow dr in aFTable.Rows)
            {
                DataRow aNewRow = aTable.NewRow();
                // A null flx_type is treated as Rent.
                ContractExpenseType aCEType = ContractExpenseType.Rent;
                if (!dr.IsNull("flx_type"))
                {
                    aCEType = (ContractExpenseType)dr["flx_type"];
                }

                // Ids are stored negated, so floor plan row 15 becomes -15. Together with
                // expense_type 2 (FlatExpense rows carry 1), this marks where each row came from.
                aNewRow["_auto_id"] = Convert.ToInt64(dr["_auto_id"]) * -1;
                aNewRow["inv_code"] = dr["inv_code"];
                aNewRow["flat_code"] = dr["flat_code"];
 

                aNewRow["acc_code"] = dr["acc_code"];
                // acc_name gets the account group name, matching the alias LoadData uses for the
                // same column.
                aNewRow["acc_name"] = dr["grp_name"];
                aNewRow["exp_flat_auto_id"] = dr["flx_flat_auto_id"];
                aNewRow["exp_inv_auto_id"] = dr["flx_inv_auto_id"];
                aNewRow["exp_grp_auto_id"] = dr["acc_grp_auto_id"];
                aNewRow["exp_date"] = dr["flx_datetime"];
                aNewRow["exp_amount"] = dr["flx_price"];
                // Floor plan rows carry no deduction, so balance equals the full price, and
                // GetTotalAmount counts all of it when the row is checked.
                aNewRow["balance"] = dr["flx_price"];
                aNewRow["exp_deduct"] = 0;
                aNewRow["exp_type"] = 1;
                aNewRow["exp_enabled"] = 1;
                // With exp_flr_auto_id -1, the is_auto expression leaves these rows blank.
                aNewRow["exp_flr_auto_id"] = -1;
                aNewRow["exp_cost"] = 0;
                aNewRow["expense_type"] = 2;
                aNewRow["exp_pro_auto_id"] = -1;

                switch (aCEType)
                {
                    case ContractExpenseType.Rent:
                        aNewRow["exp_description"] = "[租金]";
                        aNewRow["exp_remark"] = "[租金]";
                        break;
                    case ContractExpenseType.Deposit:
                        aNewRow["exp_description"] = "[按金]";
                        aNewRow["exp_remark"] = "[按金]";
                        break;
                    case ContractExpenseType.Card:
                        aNewRow["exp_description"] = "[智能咭]";
                        aNewRow["exp_remark"] = "[智能咭]";
                        break;
                    // ExtraInfo rows set no exp_description. Their remark wraps flx_remark, and
                    // the category shows the extra info's amount name in brackets, so
                    // fex_amountname "Water" shows as "[Water]".
                    case ContractExpenseType.ExtraInfo:
                        aNewRow["exp_remark"] = string.Format("[{0}]", dr["flx_remark"]);

                        aNewRow["acc_name"] = string.Format("[{0}]", dr["fex_amountname"]);
                        break;
                    // Types not listed above get the rent labels.
                    default:
                        aNewRow["exp_description"] = "[租金]";
                        aNewRow["exp_remark"] = "[租金]";
                        break;
                }
                

                aTable.Rows.Add(aNewRow);
            }

            // Resets every check to its is_invoice value, dropping any checks made before this
            // call, and raises ItemChanged.
            UpdateInvoiceChecked();

            // ToTable copies the sorted rows into a new table that becomes the source. A table
            // obtained earlier from GetDataSource no longer backs the grid.
            DataView aDataView = new DataView(aTable);
            aDataView.Sort = "exp_date, flat_code";
            aGrid.DataSource = new DataView(aDataView.ToTable());

            // Widths are set again after the grid is bound to the new view.
            aItemAccountName.Width = 200;
            aItemAccountType.Width = 100;
            aItemAmount.Width = 150;

            aGrid.ResumeLayout();
        }
        
        /// <summary>
        /// Hides aCost (exp_cost) and aRemark (exp_description).
        /// </summary>
        public void HideCostColumn()
        {
            aCost.Visible = false;
            aRemark.Visible = false;
        }

        /// <summary>
        /// Returns the table behind the grid, or null before any load. After LoadFloorPlanData this
        /// is the sorted copy.
        /// </summary>
        public DataTable GetDataSource()
        {
            if (aGrid.DataSource != null)
                return (aGrid.DataSource as DataView).Table;
            else
                return null;
        }

        /// <summary>
        /// MultiSelect is off, so at most one row is selected. Returns null when nothing is
        /// selected or the row is not bound to a DataRowView.
        /// </summary>
        public DataRow GetCurrentDataRow()
        {
            DataRow aRow = null;
            if (aGrid.SelectedRows.Count > 0)
            {
                DataRowView aRowView = aGrid.SelectedRows[0].DataBoundItem as DataRowView;
                if (aRowView != null)
                {
                    aRow = aRowView.Row;
                }
            }
            return aRow;
        }

        /// <summary>
        /// pRow must be created by this table, as GetNewRow does; DataRowCollection.Add rejects a
        /// row from another table, such as the one GetNewRowByEmpty builds. Does nothing when no
        /// data is loaded.
        /// </summary>
        public void AddRow(DataRow pRow)
        {
            if (aGrid.DataSource != null)
            {
                (aGrid.DataSource as DataView).Table.Rows.Add(pRow);
                aGrid.Refresh();
                ItemChanged.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// The row is detached and already has the defaults (is_checked false, expense_type 1). It
        /// appears only after AddRow.
        /// </summary>
        public DataRow GetNewRow()
        {
            if (aGrid.DataSource != null)
            {
                return (aGrid.DataSource as DataView).Table.NewRow();
            }
            return null;
        }

        /// <summary>
        /// Applies to every row the view exposes, then refreshes the grid and raises ItemChanged
        /// once.
        /// </summary>
        public void CheckAll(bool pChecked)
        {
            if (aGrid.DataSource != null)
            {
                foreach (DataRowView aRow in (aGrid.DataSource as DataView))
                {
                    aRow["is_checked"] = pChecked;
                }
                aGrid.Refresh();
                ItemChanged.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Overwrites each check with is_invoice, so exactly the rows on the current invoice end up
        /// checked.
        /// </summary>
        public void UpdateInvoiceChecked()
        {
            if (aGrid.DataSource != null)
            {
                foreach (DataRowView aRow in aGrid.DataSource as DataView)
                {
                    aRow["is_checked"] = Convert.ToBoolean(aRow["is_invoice"]);                
                }
                ItemChanged.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Needs loaded data, because a foreach over a null view throws. Sums balance over checked
        /// rows only, and a null or unparsable balance counts as 0. For example, checked balances
        /// of 300 and 150.5 with an unchecked 80 give 450.5.
        /// </summary>
        public decimal GetTotalAmount()
        {
            decimal aAmount = 0;
            foreach (DataRowView aRow in aGrid.DataSource as DataView)
            {
                if (Convert.ToBoolean(aRow["is_checked"]))
                {
                    decimal aItemPrice = 0;
                    decimal.TryParse(aRow["balance"].ToString(), out aItemPrice);
                    aAmount += aItemPrice;
                }
            }

            return aAmount;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid is read-only, so a click on any cell toggles that row's is_checked here. The
        /// grid is then redrawn and ItemChanged is raised.
        /// </summary>
        private void aGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            DataRow aCurrenRow = aGrid.GetDataRow();
            if (aCurrenRow != null)
            {
                aCurrenRow["is_checked"] = !Convert.ToBoolean(aCurrenRow["is_checked"]);
                aGrid.Refresh();
                ItemChanged.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Lets a host raise ItemChanged without changing any row.
        /// </summary>
        public void InvokeItemChanged()
        {
            ItemChanged.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// Builds the designer layout: a read-only grid with single full-row selection. The pay
        /// column is bound to is_checked, aItemAccountName to exp_remark, aItemAccountType to
        /// acc_name and aRemark to exp_description, so check changes happen only through
        /// aGrid_CellClick and the public methods.
        /// </summary>
        private void InitializeComponent()
        {
            this.aGrid = new DataGridView();
            this.aIsAuto = new DataGridViewTextBoxColumn();
            this.aCode = new DataGridViewTextBoxColumn();
            this.aItemDate = new DataGridViewTextBoxColumn();
            this.aItemAccountCode = new DataGridViewTextBoxColumn();
            this.aItemAccountName = new DataGridViewTextBoxColumn();
            this.aItemAccountType = new DataGridViewTextBoxColumn();
            this.aItemAmount = new DataGridViewTextBoxColumn();
            this.aItemApply = new DataGridViewCheckBoxColumn();
            this.aCost = new DataGridViewTextBoxColumn();
            this.aRemark = new DataGridViewTextBoxColumn();
            ((ISupportInitialize)(this.aGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // aGrid
            // 
            this.aGrid.AllowUserToAddRows = false;
            this.aGrid.AllowUserToDeleteRows = false;
            this.aGrid.AllowUserToResizeRows = false;
            this.aGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.aGrid.Columns.AddRange(new DataGridViewColumn[] {
                this.aIsAuto,
                this.aCode,
                this.aItemDate,
                this.aItemAccountCode,
                this.aItemAccountName,
                this.aItemAccountType,
                this.aItemAmount,
                this.aItemApply,
                this.aCost,
                this.aRemark});
            this.aGrid.Dock = DockStyle.Fill;
            this.aGrid.Location = new Point(0, 0);
            this.aGrid.MultiSelect = false;
            this.aGrid.Name = "aGrid";
            this.aGrid.ReadOnly = true;
            this.aGrid.RowHeadersVisible = false;
            this.aGrid.RowTemplate.Height = 24;
            this.aGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.aGrid.Size = new Size(622, 254);
            this.aGrid.TabIndex = 12;
            this.aGrid.CellClick += new DataGridViewCellEventHandler(this.aGrid_CellClick);
            // 
            // aIsAuto
            // 
            this.aIsAuto.DataPropertyName = "is_auto";
            this.aIsAuto.HeaderText = " ";
            this.aIsAuto.Name = "aIsAuto";
            this.aIsAuto.ReadOnly = true;
            this.aIsAuto.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.aIsAuto.Width = 20;
            // 
            // aCode
            // 
            this.aCode.DataPropertyName = "flat_code";
            this.aCode.HeaderText = "編號";
            this.aCode.Name = "aCode";
            this.aCode.ReadOnly = true;
            this.aCode.Visible = false;
            // 
            // aItemDate
            // 
            this.aItemDate.DataPropertyName = "exp_date";
            this.aItemDate.HeaderText = "日期";
            this.aItemDate.Name = "aItemDate";
            this.aItemDate.ReadOnly = true;
            this.aItemDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.aItemDate.Width = 120;
            // 
            // aItemAccountCode
            // 
            this.aItemAccountCode.DataPropertyName = "acc_code";
            this.aItemAccountCode.HeaderText = "款項編號";
            this.aItemAccountCode.Name = "aItemAccountCode";
            this.aItemAccountCode.ReadOnly = true;
            this.aItemAccountCode.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.aItemAccountCode.Visible = false;
            // 
            // aItemAccountName
            // 
            this.aItemAccountName.DataPropertyName = "exp_remark";
            this.aItemAccountName.HeaderText = "款項名稱";
            this.aItemAccountName.Name = "aItemAccountName";
            this.aItemAccountName.ReadOnly = true;
            this.aItemAccountName.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.aItemAccountName.Width = 200;
            // 
            // aItemAccountType
            // 
            this.aItemAccountType.DataPropertyName = "acc_name";
            this.aItemAccountType.HeaderText = "款項類別";
            this.aItemAccountType.Name = "aItemAccountType";
            this.aItemAccountType.ReadOnly = true;
            this.aItemAccountType.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.aItemAccountType.Width = 150;
            // 
            // aItemAmount
            // 
            this.aItemAmount.DataPropertyName = "exp_amount";
            this.aItemAmount.HeaderText = "費用";
            this.aItemAmount.Name = "aItemAmount";
            this.aItemAmount.ReadOnly = true;
            this.aItemAmount.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.aItemAmount.Width = 180;
            // 
            // aItemApply
            // 
            this.aItemApply.DataPropertyName = "is_checked";
            this.aItemApply.HeaderText = "支付";
            this.aItemApply.Name = "aItemApply";
            this.aItemApply.ReadOnly = true;
            this.aItemApply.Width = 80;
            // 
            // aCost
            // 
            this.aCost.DataPropertyName = "exp_cost";
            this.aCost.HeaderText = "成本";
            this.aCost.Name = "aCost";
            this.aCost.ReadOnly = true;
            // 
            // aRemark
            // 
            this.aRemark.DataPropertyName = "exp_description";
            this.aRemark.HeaderText = "備註";
            this.aRemark.Name = "aRemark";
            this.aRemark.ReadOnly = true;
            // 
            // ExpenseGridControl
            // 
            this.AutoScaleDimensions = new SizeF(10F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.aGrid);
            this.Font = new Font("Microsoft JhengHei UI", 12F);
            this.Margin = new Padding(5);
            this.Name = "ExpenseGridControl";
            this.Size = new Size(622, 254);
            ((ISupportInitialize)(this.aGrid)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
