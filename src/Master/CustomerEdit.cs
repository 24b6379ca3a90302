/*
 * Customer maintenance for the rental program: a WinForms control that edits one row of the
 * Customer table, plus static helpers that list, page, search, import and export customers.
 * OnShowListing builds a paged grid dialog. Its reload closure builds a filtered, ordered SELECT
 * and a matching COUNT. Its buttons either return the chosen row or open ShowEditForm to add or
 * edit. ShowEditForm loads customer types into the picker, then fills the control from a row or
 * clears it; its save button goes through OnSaveData, which runs IsValid, then SaveData, and
 * closes the dialog with OK on success. Notice choices travel as one string of bracketed enum
 * numbers, written by SaveData and ImportData and read by LoadData and GetWebCustomer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using memdb;
using memdb.controls;
using rental.General;
using DevExpress.Utils;
using DevExpress.Spreadsheet;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraSpreadsheet;
using EvlaViaCore.Database;
using static EvlaViaCore.General.Message;

namespace rental.Master
{
    /// <summary>
    /// Form section bound to one Customer row. Its instance methods move values between that row,
    /// the database and the text boxes, check boxes and type picker, while the static methods place
    /// it in dialogs and work on the whole table.
    /// </summary>
    public class CustomerEdit : UserControl
    {
        private TextBox aEmail;
        private Label label18;
        private Label label29;
        private TextBox aCustomerName;
        private TextBox aFax;
        private Label label9;
        private Label label65;
        private Label label19;
        private TextBox aTel1;
        private Label label20;
        private TextBox aCustomeOtherName;
        private TextBox aAddress;
        private Label label22;
        private TextBox aCustomeMainContact;
        private Label label1;
        private TextBox aRemark;
        private ListingCommand aCustomerType;
        private Label label23;
        private Label label2;
        private TextBox aHKID;
        private TextBox aTel2;
        private Label label3;
        private TextBox aOthers;
        private Label label4;
        private Label label5;
        private TextBox aOtherContactName;
        private TextBox aOtherContactTel;
        private Label label6;
        private CheckBox aNoticeTel;
        private Label label7;
        private CheckBox aNoticeSMS;
        private CheckBox aNoticeWhatsapp;
        private CheckBox aMarketing;
        private Label label8;
        private TextBox aCode;
        private CheckBox aNoticeEmail;
        /// <summary>
        /// Row being edited, or null for a new customer. IsValid and SaveData read its _auto_id, so
        /// null here makes SaveData insert and makes the duplicate-code check exclude no record.
        /// </summary>
        public DataRow CurrentDataRow = null;

        /// <summary>
        /// Pattern for one notice token: the enum's integer inside square brackets. The brackets
        /// make the IndexOf tests in LoadData and GetWebCustomer match whole tokens, so a value 1
        /// is not found inside [11].
        /// </summary>
        private string _NoticeFormat = "[{0}]";

        #region Init 

        /// <summary>
        /// Auto id of the web record that GetWebCustomer last copied into the form, or -1;
        /// LoadData, ClearData and every GetWebCustomer call reset it first.
        /// </summary>
        public long WebCustomerAutoID = -1;

        /// <summary>
        /// Designer container released in Dispose; it stays null unless the designer adds
        /// components to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public CustomerEdit()
        {
            // Creates the child controls; the customer-type picker keeps its designer settings
            // until LoadCustomerType configures it.
            InitializeComponent();
        }

        /// <summary>
        /// Points the picker at customer-type listings and loads its entries. ShowEditForm calls
        /// this before LoadData or ClearData, which then pick an entry with SetValue. CheckSql is a
        /// format string whose {0} stands for a cus_type value.
        /// </summary>
        public void LoadCustomerType()
        {
            aCustomerType.Caption = "客戶類別";
            aCustomerType.Type = ListingType.CustomerType;
            aCustomerType.CheckSql = "select * from [Customer] where cus_type = {0}";
            aCustomerType.LoadData();
        }

        /// <summary>
        /// Copies a Customer row into the controls, or clears the form when given null. Every text
        /// column goes through ToString, so DBNull shows as an empty box. WebCustomerAutoID is
        /// reset first so a row loaded after GetWebCustomer is not tied to the web record.
        /// </summary>
        public void LoadData(DataRow pDataRow)
        {
            WebCustomerAutoID = -1;
            CurrentDataRow = pDataRow;
            if (pDataRow != null)
            {
                aCode.Text = pDataRow["cus_code"].ToString();
                aCustomerName.Text = pDataRow["cus_name"].ToString();
                aCustomeOtherName.Text = pDataRow["cus_othername"].ToString();
                aCustomeMainContact.Text = pDataRow["cus_main_contact"].ToString();
                aEmail.Text = pDataRow["cus_email"].ToString();
                aFax.Text = pDataRow["cus_fax"].ToString();
                aTel1.Text = pDataRow["cus_tel"].ToString();
                aTel2.Text = pDataRow["cus_tel2"].ToString();
                aOthers.Text = pDataRow["cus_others"].ToString();
                aAddress.Text = pDataRow["cus_address"].ToString();
                aOtherContactName.Text = pDataRow["cus_contact_name"].ToString();
                aOtherContactTel.Text = pDataRow["cus_contact_tel"].ToString();
                aHKID.Text = pDataRow["cus_hkid"].ToString();
                aRemark.Text = pDataRow["cus_remark"].ToString();
                // cus_notice holds comma-joined tokens, one bracketed number per chosen channel;
                // each box is ticked when its own token appears anywhere in the string, so order
                // and separators do not matter.
                string s = pDataRow["cus_notice"].ToString();
                aNoticeTel.Checked = s.IndexOf(string.Format(_NoticeFormat, (int)NoticeType.Telephone)) >= 0;
                aNoticeSMS.Checked = s.IndexOf(string.Format(_NoticeFormat, (int)NoticeType.SMS)) >= 0;
                aNoticeWhatsapp.Checked = s.IndexOf(string.Format(_NoticeFormat, (int)NoticeType.Whatsapp)) >= 0;
                aNoticeEmail.Checked = s.IndexOf(string.Format(_NoticeFormat, (int)NoticeType.Email)) >= 0;
                // cus_marketing is stored as an integer: 1 ticks the box, any other number leaves
                // it clear.
                aMarketing.Checked = Convert.ToInt32(pDataRow["cus_marketing"]) == 1;
                int customerType = -1;
                // TryParse writes 0 to its out value when parsing fails, so an empty cus_type
                // reaches SetValue as 0, not the -1 placeholder.
                int.TryParse(pDataRow["cus_type"].ToString(), out customerType);
                aCustomerType.SetValue(customerType);
                // With automatic codes the code box is locked, so an existing customer's code
                // cannot be edited here.
                if (Common.GetSetting("autocode_customer", false))
                {
                    aCode.Enabled = false;
                }
            }
            else
            {
                // ClearData also forgets the current row and, under automatic coding, shows a new
                // generated code.
                ClearData();
            }
        }

        /// <summary>
        /// Switches the form between view and edit. ReadOnly text boxes still allow selecting and
        /// copying text; check boxes and the type picker have no such mode, so they are disabled
        /// instead.
        /// </summary>
        public void SetReadOnly(bool pReadOnly)
        {
            aCode.ReadOnly = pReadOnly;
            aCustomerName.ReadOnly = pReadOnly;
            aCustomeOtherName.ReadOnly = pReadOnly;
            aCustomeMainContact.ReadOnly = pReadOnly;
            aEmail.ReadOnly = pReadOnly;
            aFax.ReadOnly = pReadOnly;
            aTel1.ReadOnly = pReadOnly;
            aTel2.ReadOnly = pReadOnly;
            aOthers.ReadOnly = pReadOnly;
            aAddress.ReadOnly = pReadOnly;
            aOtherContactName.ReadOnly = pReadOnly;
            aOtherContactTel.ReadOnly = pReadOnly;
            aHKID.ReadOnly = pReadOnly;
            aRemark.ReadOnly = pReadOnly;
            aNoticeTel.Enabled = !pReadOnly;
            aNoticeSMS.Enabled = !pReadOnly;
            aNoticeWhatsapp.Enabled = !pReadOnly;
            aNoticeEmail.Enabled = !pReadOnly;
            aMarketing.Enabled = !pReadOnly;
            aCustomerType.Enabled = !pReadOnly;
            // Highlighting needs the host form, so it is skipped while the control is not yet on
            // one; calling SetReadOnly again after the control is placed applies it.
            if (FindForm() != null)
            {
                memdb.main.AddHighlight(FindForm(), Controls);
            }
        }

        /// <summary>
        /// Resets the form for a new customer: forgets the row and web id, empties every field,
        /// unticks all options and selects no type (-1, which IsValid rejects).
        /// </summary>
        public void ClearData()
        {
            WebCustomerAutoID = -1;
            CurrentDataRow = null;
            // Under automatic coding the box shows a generated code and is locked. For an insert,
            // SaveData calls GetCustomerCode again with false as its first argument and writes
            // that result over the shown code.
            if (Common.GetSetting("autocode_customer", false))
            {
                aCode.Text = Common.GetCustomerCode(true, false);
                aCode.Enabled = false;
            }
            else
            {
                aCode.Text = "";
            }
            aCustomerName.Text = "";
            aCustomeOtherName.Text = "";
            aCustomeMainContact.Text = "";
            aEmail.Text = "";
            aFax.Text = "";
            aTel1.Text = "";
            aTel2.Text = "";
            aOthers.Text = "";
            aAddress.Text = "";
            aOtherContactName.Text = "";
            aOtherContactTel.Text = "";
            aHKID.Text = "";
            aRemark.Text = "";
            aNoticeTel.Checked = false;
            aNoticeSMS.Checked = false;
            aNoticeWhatsapp.Checked = false;
            aNoticeEmail.Checked = false;
            aMarketing.Checked = false;
            aCustomerType.SetValue(-1);
        }

        /// <summary>
        /// Fills the form from the pending web registration returned by WebCustomer.GetData. An
        /// empty dictionary means none is pending: only WebCustomerAutoID is reset and false is
        /// returned. Keys mirror Customer column names, and missing keys fall back to the defaults
        /// passed to main.GetValue.
        /// </summary>
        public bool GetWebCustomer()
        {
            bool _Result = false;
            WebCustomerAutoID = -1;

            Dictionary<string, string> _Data = WebCustomer.GetData();
            if (_Data.Count > 0)
            {
                // The web record's own id, -1 when the key is absent; Convert.ToInt64 throws if
                // the text is not a number.
                WebCustomerAutoID = Convert.ToInt64(main.GetValue(_Data, "_auto_id", "-1"));
                // A generated code is filled in whatever the autocode_customer setting says.
                // CurrentDataRow is not touched, so saving still inserts or updates according to
                // the row last loaded.
                aCode.Text = Common.GetCustomerCode(true, false);
                aCustomerName.Text = main.GetValue(_Data, "cus_name", "");
                aCustomeOtherName.Text = main.GetValue(_Data, "cus_othername", "");
                aCustomeMainContact.Text = main.GetValue(_Data, "cus_main_contact", "");
                aEmail.Text = main.GetValue(_Data, "cus_email", "");
                aFax.Text = main.GetValue(_Data, "cus_fax", "");
                aTel1.Text = main.GetValue(_Data, "cus_tel", "");
                aTel2.Text = main.GetValue(_Data, "cus_tel2", "");
                aOthers.Text = main.GetValue(_Data, "cus_others", "");
                aAddress.Text = main.GetValue(_Data, "cus_address", "");
                aOtherContactName.Text = main.GetValue(_Data, "cus_contact_name", "");
                aOtherContactTel.Text = main.GetValue(_Data, "cus_contact_tel", "");
                aHKID.Text = main.GetValue(_Data, "cus_hkid", "");
                aRemark.Text = main.GetValue(_Data, "cus_remark", "");
                string s = main.GetValue(_Data, "cus_notice", "");
                aNoticeTel.Checked = s.IndexOf(string.Format(_NoticeFormat, (int)NoticeType.Telephone)) >= 0;
                aNoticeSMS.Checked = s.IndexOf(string.Format(_NoticeFormat, (int)NoticeType.SMS)) >= 0;
                aNoticeWhatsapp.Checked = s.IndexOf(string.Format(_NoticeFormat, (int)NoticeType.Whatsapp)) >= 0;
                aNoticeEmail.Checked = s.IndexOf(string.Format(_NoticeFormat, (int)NoticeType.Email)) >= 0;
                // The web data carries marketing as text, so only the exact string 1 ticks the
                // box.
                aMarketing.Checked = main.GetValue(_Data, "cus_marketing", "") == "1";
                int customerType = -1;
                // An absent key gives -1 and stays unselected, but non-numeric text makes TryParse
                // yield 0.
                int.TryParse(main.GetValue(_Data, "cus_type", "-1"), out customerType);
                aCustomerType.SetValue(customerType);
                _Result = true;
            }

            return _Result;
        }

        /// <summary>
        /// Checks the form before saving and reports the first problem found. The required checks
        /// form an else-if chain, so one warning appears per attempt, in the order code, name,
        /// selected type. The database is asked about a duplicate code only when all three pass.
        /// </summary>
        public bool IsValid()
        {
            bool _Result = true;

            if (string.IsNullOrEmpty(aCode.Text))
            {
                Common.ShowMessage("請輸入客戶編號！", MessageType.Warning);
                _Result = false;
            }
            else if (string.IsNullOrEmpty(aCustomerName.Text))
            {
                Common.ShowMessage("請輸入客戶名稱！", MessageType.Warning);
                _Result = false;
            }
            else if (aCustomerType.GetValue() == -1)
            {
                Common.ShowMessage("請選擇客戶類別！", MessageType.Warning);
                _Result = false;
            }

            if (_Result)
            {
                string _Message = "";
                long _AutoID = -1;
                // An existing row passes its own _auto_id so it is not counted as a duplicate of
                // itself; a new customer passes -1.
                if (CurrentDataRow != null)
                {
                    _AutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);
                }
                // True means another customer already has this code, which fails validation.
                if (Common.CheckCustomerCodeDuplicate(aCode.Text, _AutoID, true))
                {
                    _Result = false;
                }
            }

            return _Result;
        }

        /// <summary>
        /// Inserts or updates the Customer row from the form and, on success, writes the row's id
        /// to pNewAutoID; on failure pNewAutoID keeps its incoming value. SaveData checks nothing
        /// itself, so callers run IsValid first, as OnSaveData does.
        /// </summary>
        public bool SaveData(ref long pNewAutoID)
        {
            long _AutoID = -1;
            bool _Result = false;
            string _InsertSQL = "";
            if (CurrentDataRow != null) _AutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);
            // -1 means there is no CurrentDataRow, so a new customer is inserted. The INSERT and
            // UPDATE use the same parameters @1 to @19, so one parameter list serves both; only
            // the UPDATE's WHERE uses @0.
            if (_AutoID == -1)
            {
                _InsertSQL = @"INSERT INTO [Customer]
                           ([cus_name]
                           ,[cus_othername]
                           ,[cus_main_contact]
                           ,[cus_tel]
                           ,[cus_email]
                           ,[cus_address]
                           ,[cus_remark]
                           ,[cus_hkid]
                           ,[cus_register]
                           ,[cus_fax]
                           ,[cus_tel2]
                           ,[cus_others]
                           ,[cus_contact_name]
                           ,[cus_contact_tel]
                           ,[cus_notice]
                           ,[cus_marketing]
                           ,[cus_datetime]
                           ,[cus_type]
                            ,[cus_code])
                     VALUES
                           (@1
                           ,@2
                           ,@3
                           ,@4
                           ,@5
                           ,@6
                           ,@7
                           ,@8
                           ,@9
                           ,@10
                           ,@11
                           ,@12
                           ,@13
                           ,@14
                           ,@15
                           ,@16
                           ,@17
                           ,@18
                            ,@19)";
            }
            else
            {
                _InsertSQL = @"UPDATE [Customer]
                        SET [cus_name] = @1
                           ,[cus_othername] = @2
                           ,[cus_main_contact] = @3
                           ,[cus_tel] = @4
                           ,[cus_email] = @5
                           ,[cus_address] = @6
                           ,[cus_remark] = @7
                           ,[cus_hkid] = @8
                           ,[cus_register] = @9
                           ,[cus_fax] = @10
                           ,[cus_tel2] = @11
                           ,[cus_others] = @12
                           ,[cus_contact_name] = @13
                           ,[cus_contact_tel] = @14
                           ,[cus_notice] = @15
                           ,[cus_marketing] = @16
                           ,[cus_datetime] = @17
                           ,[cus_type] = @18
                            ,[cus_code] = @19
                        WHERE _auto_id = @0";
            }
            // For a new customer under automatic coding the shown code is replaced before the
            // parameters are read, so @19 gets the fresh code; existing customers keep theirs.
            if (Common.GetSetting("autocode_customer", false))
            {
                if (_AutoID == -1)
                {
                    aCode.Text = Common.GetCustomerCode(false, false);
                }
            }
            // The third argument is true exactly for inserts, the only case in which ResultAutoID
            // is read after Execute.
            CommandInfo _Command = new CommandInfo(_InsertSQL, EvlaViaCore.Database.CommandType.Text, _AutoID == -1);
            // Added for inserts too; the INSERT text has no @0, so the value is not used there.
            _Command.AddParameter("@0", DbType.Int64, _AutoID);
            _Command.AddParameter("@1", DbType.String, aCustomerName.Text);
            _Command.AddParameter("@2", DbType.String, aCustomeOtherName.Text);
            _Command.AddParameter("@3", DbType.String, aCustomeMainContact.Text);
            _Command.AddParameter("@4", DbType.String, aTel1.Text);
            _Command.AddParameter("@5", DbType.String, aEmail.Text);
            _Command.AddParameter("@6", DbType.String, aAddress.Text);
            _Command.AddParameter("@7", DbType.String, aRemark.Text);
            _Command.AddParameter("@8", DbType.String, aHKID.Text);
            // cus_register is written as an empty string by this form, on update as well as
            // insert.
            _Command.AddParameter("@9", DbType.String, "");
            _Command.AddParameter("@10", DbType.String, aFax.Text);
            _Command.AddParameter("@11", DbType.String, aTel2.Text);
            _Command.AddParameter("@12", DbType.String, aOthers.Text);
            _Command.AddParameter("@13", DbType.String, aOtherContactName.Text);
            _Command.AddParameter("@14", DbType.String, aOtherContactTel.Text);
            // Rebuilds the notice string from the boxes in the order Telephone, SMS, Whatsapp,
            // Email. With SMS and Email ticked it is two bracketed numbers joined by one comma;
            // with none ticked it is empty.
            List<string> lNotice = new List<string>();
            if (aNoticeTel.Checked) lNotice.Add(string.Format(_NoticeFormat, (int)NoticeType.Telephone));
            if (aNoticeSMS.Checked) lNotice.Add(string.Format(_NoticeFormat, (int)NoticeType.SMS));
            if (aNoticeWhatsapp.Checked) lNotice.Add(string.Format(_NoticeFormat, (int)NoticeType.Whatsapp));
            if (aNoticeEmail.Checked) lNotice.Add(string.Format(_NoticeFormat, (int)NoticeType.Email));
            _Command.AddParameter("@15", DbType.String, string.Join(",", lNotice.ToArray()));
            _Command.AddParameter("@16", DbType.Int32, aMarketing.Checked ? 1 : 0);
            // cus_datetime gets the date part of Common.DBController.GetSystemDateTime, so an
            // update also replaces the stored date.
            _Command.AddParameter("@17", DbType.DateTime, Common.DBController.GetSystemDateTime().Date);
            _Command.AddParameter("@18", DbType.Int32, aCustomerType.GetValue());
            _Command.AddParameter("@19", DbType.String, aCode.Text);
            _Result = Common.DBController.Execute(_Command);
            if (_Result)
            {
                // Inserted rows report their new id through the command; updated rows keep the id
                // they already had.
                if (_AutoID == -1) pNewAutoID = _Command.ResultAutoID; else pNewAutoID = _AutoID;
            }
            return _Result;
        }

        #endregion

        #region Method 

        /// <summary>
        /// Opens a modal customer list with paging and search. With pSelectionOnly it offers a
        /// select button, and double-click picks the focused row, which is returned. Otherwise it
        /// offers add, edit, delete, import and export, double-click edits, and the result is null.
        /// The handlers capture _Result, which is returned after the dialog closes.
        /// </summary>
        public static DataRow OnShowListing(string pCaption, bool pSelectionOnly)
        {
            DataRow _Result = null;

            PageControl _PageControl = new PageControl();
            // Starts on page 1 of 1; _ReloadData recomputes MaxIndex from the row count on every
            // reload.
            _PageControl.CurrentIndex = 1;
            _PageControl.MaxIndex = 1;
            int _Size = 500;
            string _SizeStr = Common.GetRegisterValue("customer", "page-size", "500");
            // TryParse sets _Size to 0 when the stored text is not a number, so the 500 default
            // has to be put back here.
            if (!int.TryParse(_SizeStr, out _Size))
            {
                _Size = 500;
            }
            _PageControl.SetPageSize(_Size);

            GridControl _Grid = new GridControl();
            GridView _GridView = new GridView();
            _Grid.MainView = _GridView;
            _GridView.OptionsView.ColumnAutoWidth = false;
            Common.InitGridControl(_Grid, Common.GetFont(12), false);

            CustomerEditSearch _Search = new CustomerEditSearch();

            // Appended to the ordered select only when the results span more than one page; {0} is
            // the number of rows to skip and {1} the page size.
            string _SqlOffset = " OFFSET {0} ROWS FETCH NEXT {1} ROWS ONLY ";
            // Rebuilds both queries from the search fields and current page, refreshes the pager
            // and rebinds the grid. Searching, pager clicks, and any add, edit, delete or import
            // that reports a change all call it.
            Action _ReloadData = () =>
            {
                // Keeps the focused row position, so after rebinding focus returns to the same
                // position, not necessarily the same customer.
                int _Index = _GridView.FocusedRowHandle;
                string _SqlWhere = "";
                List<string> lWhere = new List<string>();
                // Each non-empty search field adds one condition that matches the text anywhere in
                // the column, and conditions are joined with and. The name and phone fields each
                // match either of two columns. Text passes through Common.ReplaceSqlQuote before
                // it is placed in the SQL.
                if (!string.IsNullOrEmpty(_Search.CustomerName)) lWhere.Add(string.Format(" (cus_name like '%{0}%' or cus_othername like '%{0}%') ", Common.ReplaceSqlQuote(_Search.CustomerName)));
                if (!string.IsNullOrEmpty(_Search.CustomerCode)) lWhere.Add(string.Format(" cus_code like '%{0}%' ", Common.ReplaceSqlQuote(_Search.CustomerCode)));
                if (!string.IsNullOrEmpty(_Search.CustomerTel)) lWhere.Add(string.Format(" (cus_tel like '%{0}%' or cus_tel2 like '%{0}%') ", Common.ReplaceSqlQuote(_Search.CustomerTel)));
                if (!string.IsNullOrEmpty(_Search.CustomerEmail)) lWhere.Add(string.Format(" cus_email like '%{0}%' ", Common.ReplaceSqlQuote(_Search.CustomerEmail)));
                if (lWhere.Count > 0)
                {
                    _SqlWhere = " where " + string.Join(" and ", lWhere);
                }
                string _SqlSelect = "";
                string _SqlSelectCount = "";
                _SqlSelect = string.Format(@"select Customer.*, lst_name 
                                            from [Customer] left join [Listings] on Listings._auto_id = Customer.cus_type 
                                            {0}
                                            order by cus_code, cus_name", _SqlWhere);
                // Counts with the same join and where clause as the listing, so the page count
                // matches the rows the select can return.
                _SqlSelectCount = string.Format(@"select count(Customer._auto_id) as total_count
                                            from [Customer] left join [Listings] on Listings._auto_id = Customer.cus_type 
                                            {0}
                                            ", _SqlWhere);
                DataTable tCount = Common.DBController.Fill(_SqlSelectCount);
                int PageSize = _PageControl.GetPageSize();
                // With no count row or a page size of 0 or less there is one page and no OFFSET,
                // so every matching row is fetched.
                if (tCount.Rows.Count > 0 && PageSize > 0)
                {
                    int TotalCount = Convert.ToInt32(tCount.Rows[0]["total_count"]);
                    if (TotalCount > PageSize)
                    {
                        // Ceiling division: 1234 rows at 500 per page gives 1234 / 500 = 2 with
                        // remainder 234, so MaxIndex becomes 3; exactly 1000 rows gives 2 with no
                        // remainder.
                        _PageControl.MaxIndex = Convert.ToInt32(TotalCount / PageSize);
                        if (TotalCount % PageSize > 0)
                        {
                            _PageControl.MaxIndex++;
                        }
                        // Pages are 1-based. With a page size of 500, page 3 skips 1000 rows and
                        // fetches the next 500; a page past the new last one reads the last one.
                        // OFFSET/FETCH is only valid after an ORDER BY, so it is appended to the
                        // end of the ordered select, and only when there is more than one page.
                        _SqlSelect += string.Format(_SqlOffset, (PageSize * (Math.Min(_PageControl.CurrentIndex, _PageControl.MaxIndex) - 1)), PageSize);
                    }
                    else
                    {
                        _PageControl.MaxIndex = 1;
                    }
                }
                else
                {
                    _PageControl.MaxIndex = 1;
                }
                // The OFFSET was already built from the clamped page, and this keeps the pager's
                // number in step with it after a search shrinks the results.
                if (_PageControl.CurrentIndex > _PageControl.MaxIndex) _PageControl.CurrentIndex = _PageControl.MaxIndex;
                _PageControl.RefreshText();
                // Stores the page size in use back in the registry, so the next listing opens with
                // it.
                Common.SetRegisterValue("customer", "page-size", PageSize.ToString());
                // Fetches the current page; each reload binds a new DataView over a new table.
                DataTable _Table = Common.DBController.Fill(_SqlSelect);
                _Grid.DataSource = new DataView(_Table);
                _GridView.FocusedRowHandle = _Index;
            };
            // Opens the edit dialog for a row, or a blank one for null, and reloads only when that
            // dialog closed with OK, which OnSaveData sets after a successful save.
            Action<DataRow> _EditData = (pDataRow) =>
            {
                if (ShowEditForm(pDataRow))
                {
                    _ReloadData();
                }
            };

            _Search.OnSearch += (sender2, e2) =>
            {
                _ReloadData();
            };
            _PageControl.DataBarClick += (sender, e) =>
            {
                _ReloadData();
            };
            // The first page is loaded and bound before the columns below are added.
            _ReloadData();

            _Grid.BeginUpdate();
            // Columns are added between BeginUpdate and EndUpdate so the grid redraws once; field
            // names are Customer columns, plus lst_name from the joined Listings table.
            Common.AddNewColumn(_GridView, "編號", "cus_code", 120, FormatType.None, "");
            Common.AddNewColumn(_GridView, "中文名稱", "cus_name", 120, FormatType.None, "");
            Common.AddNewColumn(_GridView, "英文名稱", "cus_othername", 120, FormatType.None, "");
            Common.AddNewColumn(_GridView, "電話 1", "cus_tel", 100, FormatType.None, "");
            Common.AddNewColumn(_GridView, "電話 2", "cus_tel2", 100, FormatType.None, "");
            Common.AddNewColumn(_GridView, "傳真", "cus_fax", 100, FormatType.None, "");
            Common.AddNewColumn(_GridView, "其他", "cus_others", 100, FormatType.None, "");
            Common.AddNewColumn(_GridView, "電郵", "cus_email", 100, FormatType.None, "");
            Common.AddNewColumn(_GridView, "客戶類別", "lst_name", 100, FormatType.None, "");
            Common.AddNewColumn(_GridView, "地址", "cus_address", 200, FormatType.None, "");
            Common.AddNewColumn(_GridView, "備註", "cus_remark", -1, FormatType.None, "");

            _Grid.EndUpdate();

            _GridView.OptionsView.ShowFooter = true;
            // The footer count covers only the bound rows, which is the current page.
            _GridView.Columns["cus_code"].Summary.Add(DevExpress.Data.SummaryItemType.Count);

            // Double-click does nothing unless a row is focused. In selection mode, setting
            // DialogResult on the hosting form closes the modal dialog, and the focused row
            // becomes the return value.
            _GridView.DoubleClick += (sender2, e2) =>
            {
                if (_GridView.GetFocusedDataRow() != null)
                {
                    if (pSelectionOnly)
                    {
                        _Result = _GridView.GetFocusedDataRow();
                        _Grid.FindForm().DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        _EditData(_GridView.GetFocusedDataRow());
                    }
                }
            };

            // The list form is disposed when the using block ends, after ShowDialog has returned.
            using (EditForm _ListForm = new EditForm())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 960;
                _ListForm.Height = 600;
                _ListForm.Text = pCaption;
                if (pSelectionOnly)
                {
                    // Unlike double-click, this button does not check for a focused row before
                    // closing the dialog with OK.
                    _ListForm.AddButton("選擇", "edit", Keys.F2, true, (sender2, e2) =>
                    {
                        _Result = _GridView.GetDataRow(_GridView.FocusedRowHandle);
                        _ListForm.DialogResult = DialogResult.OK;
                    });
                }
                else
                {
                    // The last argument of each management button comes from Common.CheckUserKey
                    // with a separate key per action.
                    _ListForm.AddButton("加入", "add", Keys.F2, true, (sender, e) =>
                    {
                        _EditData(null);
                    }, null, Common.CheckUserKey("customer-add"));
                    _ListForm.AddButton("更改", "edit", Keys.F3, true, (sender, e) =>
                    {
                        if (_GridView.GetFocusedDataRow() != null)
                            _EditData(_GridView.GetFocusedDataRow());
                    }, null, Common.CheckUserKey("customer-edit"));
                    _ListForm.AddButton("刪除", "delete", Keys.F4, true, (sender, e) =>
                    {
                        if (_GridView.GetFocusedDataRow() != null)
                        {
                            long _AutoID = Convert.ToInt64(_GridView.GetFocusedDataRow()["_auto_id"]);
                            // Hands DeleteRecord the id and a query counting Flat rows that point
                            // at this customer; the grid reloads only when DeleteRecord returns
                            // true.
                            if (Common.DeleteRecord("Customer", _AutoID, string.Format("select count(*) from Flat where flat_cus_auto_id = {0}", _AutoID)))
                            {
                                _ReloadData();
                            }
                        }
                    }, null, Common.CheckUserKey("customer-delete"));
                    _ListForm.AddButton("匯入", "save", Keys.F2, true, (sender, e) =>
                    {
                        // The wait cursor covers the file dialog and the import; the grid reloads
                        // only if at least one row was inserted.
                        _ListForm.Cursor = Cursors.WaitCursor;
                        int _ImportCount = ImportData();
                        if (_ImportCount > 0)
                        {
                            _ReloadData();
                        }
                        _ListForm.Cursor = Cursors.Default;
                    }, null, Common.CheckUserKey("customer-import"));
                    _ListForm.AddButton("匯出", "save", Keys.F2, true, (sender, e) =>
                    {
                        ExportData(_Grid);
                    }, null, Common.CheckUserKey("customer-export"));
                }
                _ListForm.AddButton("說明", "help", Keys.F1);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (sender2, e2) =>
                {
                    _ListForm.Close();
                });
                _ListForm.RefreshButton();
                _ListForm.AddContent(_Grid, false);
                _ListForm.AddSearch(_Search);
                _ListForm.AddFooter(_PageControl);
                // The pager is docked left in the footer at 70% of the dialog width, e.g. 960 ×
                // 0.7 = 672 pixels.
                _PageControl.Dock = DockStyle.Left;
                _PageControl.Width = Convert.ToInt32(_ListForm.Width * 0.7);
                _ListForm.ShowDialog();
            }

            return _Result;
        }

        /// <summary>
        /// Shows a modal dialog holding a new CustomerEdit for pDataRow, or for a new customer when
        /// it is null. Returns true only when the dialog ends with OK; since only OnSaveData sets
        /// OK, true means a save succeeded and closing gives false.
        /// </summary>
        public static bool ShowEditForm(DataRow pDataRow)
        {
            bool _Result = false;

            CustomerEdit _Edit = new CustomerEdit();
            _Edit.LoadCustomerType();
            if (pDataRow != null) _Edit.LoadData(pDataRow); else _Edit.ClearData();

            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _ListForm.Text = "客戶資料";
                _ListForm.AddButton("說明", "help", Keys.F1);
                // OnSaveData reads the edit control back from e.ContentControl, so the handler
                // needs no reference to _Edit.
                _ListForm.AddButton("儲存", "save", Keys.F4, false, OnSaveData);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, false, (sender2, e2) =>
                {
                    _ListForm.Close();
                });
                _ListForm.RefreshButton();
                _ListForm.AddContent(_Edit, true);
                if (_ListForm.ShowDialog() == DialogResult.OK)
                {
                    _Result = true;
                }
            }

            return _Result;
        }

        /// <summary>
        /// Save-button handler: validates, saves, then closes the hosting form with OK. Content
        /// that is not a CustomerEdit, failed validation or a failed save all leave the dialog open
        /// for correction.
        /// </summary>
        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            CustomerEdit _Edit = e.ContentControl as CustomerEdit;
            if (_Edit != null)
            {
                if (_Edit.IsValid())
                {
                    long _NewAutoID = -1;
                    if (_Edit.SaveData(ref _NewAutoID))
                    {
                        e.MainForm.DialogResult = DialogResult.OK;
                    }
                }
            }
        }

        #endregion

        #region Import/Export 

        /// <summary>
        /// Reads one cell of an imported sheet by header name. pList maps each header caption from
        /// row 0 to its column, so a field is found by name wherever it sits; for example cus_tel
        /// in column C reads cell (row, 2). The display text is trimmed and converted to T; a
        /// missing header or a failed conversion both give pDefault, because the exception is
        /// swallowed.
        /// </summary>
        public static T GetFieldValue<T>(Dictionary<string, Column> pList, Worksheet pWorksheet, int pRowIndex, string pFieldName, T pDefault)
        {
            T _Result = pDefault;
            if (pList.ContainsKey(pFieldName))
            {
                Cell _Cell = pWorksheet.Cells[pRowIndex, pList[pFieldName].Index];
                string _Value = (_Cell.DisplayText ?? "").Trim();
                try
                {
                    _Result = (T)Convert.ChangeType(_Value, typeof(T));
                }
                catch { }
            }
            return _Result;
        }

        /// <summary>
        /// Imports new customers from the first worksheet of a chosen Excel file and returns how
        /// many rows were inserted, which is 0 when either the file dialog or the confirmation is
        /// cancelled. Row 0 must hold Customer column names as headers. Notice and marketing flags
        /// come from cus_is_ columns, and the type from a cus_type_name column matched to listing
        /// names.
        /// </summary>
        public static int ImportData()
        {
            bool _Result = false;
            string _Message = "";
            int _ImportedCount = 0;
            int _DuplCount = 0;

            OpenFileDialog _FileDialog = new OpenFileDialog();
            _FileDialog.Filter = "Excel Files|*.xlsx;*.xls|All Files|*.*";
            _FileDialog.CheckFileExists = true;
            _FileDialog.ShowReadOnly = false;

            // Same token pattern as the instance field, repeated here because a static method
            // cannot read instance fields.
            string _NoticeFormat = "[{0}]";
            string _InsertSQL = @"INSERT INTO [Customer]
                           ([cus_name]
                           ,[cus_othername]
                           ,[cus_main_contact]
                           ,[cus_tel]
                           ,[cus_email]
                           ,[cus_address]
                           ,[cus_remark]
                           ,[cus_hkid]
                           ,[cus_register]
                           ,[cus_fax]
                           ,[cus_tel2]
                           ,[cus_others]
                           ,[cus_contact_name]
                           ,[cus_contact_tel]
                           ,[cus_notice]
                           ,[cus_marketing]
                           ,[cus_datetime]
                           ,[cus_type]
                            ,[cus_code])
                     VALUES
                           (@1
                           ,@2
                           ,@3
                           ,@4
                           ,@5
                           ,@6
                           ,@7
                           ,@8
                           ,@9
                           ,@10
                           ,@11
                           ,@12
                           ,@13
                           ,@14
                           ,@15
                           ,@16
                           ,@17
                           ,@18
                            ,@19)";

            if (_FileDialog.ShowDialog() == DialogResult.OK)
            {
                // One date, taken before the loop, is stamped on every imported row.
                DateTime now = Common.DBController.GetSystemDateTime().Date;

                // Customer-type listings sorted by lst_name, so Find can turn a type name from the
                // sheet into its id.
                DataTable Listings = Common.DBController.Fill(string.Format("select * from Listings where lst_type = {0}", (int)ListingType.CustomerType));
                DataView ListingsView = new DataView(Listings);
                ListingsView.Sort = "lst_name";

                // Existing codes sorted by cus_code for the duplicate test; the view is filled
                // once, so it holds only codes that existed before this import started.
                DataTable Customer = Common.DBController.Fill("select _auto_id, cus_code from Customer");
                DataView CustomerView = new DataView(Customer);
                CustomerView.Sort = "cus_code";

                // where 1=0 returns no rows but the full column list, used to tell which headers
                // are real Customer columns.
                DataTable Fields = Common.DBController.Fill("select * from Customer where 1=0");

                Dictionary<string, Column> columns = new Dictionary<string, Column>();
                SpreadsheetControl _Spreadsheet = new SpreadsheetControl();
                _Spreadsheet.LoadDocument(_FileDialog.FileName);
                IWorkbook _Workbook = _Spreadsheet.Document;
                Worksheet _Worksheet = _Workbook.Worksheets[0];
                // LastUsedIndex is zero-based and row 0 is the header, so it equals the number of
                // data rows: a header plus 10 rows gives 10.
                if (Common.ShowMessage(string.Format("找到 {0} 行記錄，是否確定匯入？", _Worksheet.Rows.LastUsedIndex), MessageType.Question) == DialogResult.OK)
                {
                    List<string> lCommands = new List<string>();
                    // The +1 makes the loop include the last used row.
                    for (int i = 0; i < _Worksheet.Rows.LastUsedIndex + 1; i++)
                    {
                        if (i == 0)
                        {
                            #region field-list

                            for (int j = 0; j < _Worksheet.Columns.LastUsedIndex + 1; j++)
                            {
                                Column _Column = _Worksheet.Columns[j];
                                Cell _Cell = _Worksheet.Cells[i, j];
                                string _CaptionName = _Cell.Value.TextValue.Trim();
                                // Each caption maps to its column; when a caption repeats, the
                                // later column wins.
                                columns[_CaptionName] = _Column;
                                if (Fields.Columns.Contains(_CaptionName))
                                {
                                    lCommands.Add(_CaptionName);
                                }
                            }

                            #endregion
                        }
                        else
                        {
                            #region import

                            CommandInfo _Command = new CommandInfo(_InsertSQL, EvlaViaCore.Database.CommandType.Text, true);
                            string cus_code = GetFieldValue(columns, _Worksheet, i, "cus_code", "");
                            string cus_name = GetFieldValue(columns, _Worksheet, i, "cus_name", "");
                            // Rows without both a code and a name are skipped and are not counted
                            // anywhere.
                            if (!string.IsNullOrEmpty(cus_code) && !string.IsNullOrEmpty(cus_name))
                            {
                                // Find is an exact match on the sorted code column; a hit counts
                                // the row as a duplicate and moves on without inserting it.
                                int idx = CustomerView.Find(cus_code);
                                if (idx >= 0)
                                {
                                    _DuplCount++;
                                    continue;
                                }
                                string cus_othername = GetFieldValue(columns, _Worksheet, i, "cus_othername", "");
                                // An empty cus_othername falls back to cus_name.
                                if (string.IsNullOrEmpty(cus_othername)) cus_othername = cus_name;
                                _Command.AddParameter("@1", DbType.String, cus_name);
                                _Command.AddParameter("@2", DbType.String, cus_othername);
                                _Command.AddParameter("@3", DbType.String, GetFieldValue(columns, _Worksheet, i, "cus_main_contact", ""));
                                _Command.AddParameter("@4", DbType.String, GetFieldValue(columns, _Worksheet, i, "cus_tel", ""));
                                _Command.AddParameter("@5", DbType.String, GetFieldValue(columns, _Worksheet, i, "cus_email", ""));
                                _Command.AddParameter("@6", DbType.String, GetFieldValue(columns, _Worksheet, i, "cus_address", ""));
                                _Command.AddParameter("@7", DbType.String, GetFieldValue(columns, _Worksheet, i, "cus_remark", ""));
                                _Command.AddParameter("@8", DbType.String, GetFieldValue(columns, _Worksheet, i, "cus_hkid", ""));
                                _Command.AddParameter("@9", DbType.String, GetFieldValue(columns, _Worksheet, i, "cus_register", ""));
                                _Command.AddParameter("@10", DbType.String, GetFieldValue(columns, _Worksheet, i, "cus_fax", ""));
                                _Command.AddParameter("@11", DbType.String, GetFieldValue(columns, _Worksheet, i, "cus_tel2", ""));
                                _Command.AddParameter("@12", DbType.String, GetFieldValue(columns, _Worksheet, i, "cus_others", ""));
                                _Command.AddParameter("@13", DbType.String, GetFieldValue(columns, _Worksheet, i, "cus_contact_name", ""));
                                _Command.AddParameter("@14", DbType.String, GetFieldValue(columns, _Worksheet, i, "cus_contact_tel", ""));
                                List<string> lNotice = new List<string>();
                                if (GetFieldValue(columns, _Worksheet, i, "cus_is_tel", "") == "1") lNotice.Add(string.Format(_NoticeFormat, (int)NoticeType.Telephone));
                                if (GetFieldValue(columns, _Worksheet, i, "cus_is_sms", "") == "1") lNotice.Add(string.Format(_NoticeFormat, (int)NoticeType.SMS));
                                if (GetFieldValue(columns, _Worksheet, i, "cus_is_whatsapp", "") == "1") lNotice.Add(string.Format(_NoticeFormat, (int)NoticeType.Whatsapp));
                                if (GetFieldValue(columns, _Worksheet, i, "cus_is_email", "") == "1") lNotice.Add(string.Format(_NoticeFormat, (int)NoticeType.Email));
                                _Command.AddParameter("@15", DbType.String, string.Join(",", lNotice.ToArray()));
                                // A flag column counts as ticked only when its trimmed text is
                                // exactly 1.
                                _Command.AddParameter("@16", DbType.Int32, GetFieldValue(columns, _Worksheet, i, "cus_is_marketing", "") == "1" ? 1 : 0);
                                _Command.AddParameter("@17", DbType.DateTime, now);
                                long cus_type = -1;
                                // A blank or unmatched type name leaves cus_type at -1.
                                string cus_type_name = GetFieldValue(columns, _Worksheet, i, "cus_type_name", "");
                                if (!string.IsNullOrEmpty(cus_type_name))
                                {
                                    int idxType = ListingsView.Find(cus_type_name);
                                    if (idxType >= 0)
                                    {
                                        cus_type = Convert.ToInt64(ListingsView[idxType]["_auto_id"]);
                                    }
                                }
                                _Command.AddParameter("@18", DbType.Int32, cus_type);
                                _Command.AddParameter("@19", DbType.String, cus_code);
                                _Result = Common.DBController.Execute(_Command);
                                if (_Result)
                                {
                                    _ImportedCount++;
                                }
                                else
                                {
                                    // After a failed insert the user chooses: OK stops the loop,
                                    // any other answer goes on to the next row. i + 1 is the
                                    // sheet's 1-based row number.
                                    if (Common.ShowMessage(string.Format("第 {0} 行發生錯誤，是否停止匯入？\r\n{1}", i + 1, _Command.ErrorMessage), MessageType.Question) == DialogResult.OK)
                                    {
                                        break;
                                    }
                                }
                            }

                            #endregion
                        }
                    }

                    // The summary reports inserted and duplicate counts; _Result is reused to
                    // choose a warning when nothing was imported and an information message
                    // otherwise.
                    _Result = false;
                    _Message = "";
                    if (_ImportedCount > 0)
                    {
                        _Message = string.Format("已成功匯入 {0} 筆記錄。", _ImportedCount);
                    }
                    else
                    {
                        _Message = "沒有記錄匯入。";
                        _Result = true;
                    }
                    if (_DuplCount > 0)
                    {
                        _Message += string.Format("\r\n發現 {0} 筆編號重複記錄，沒有匯入！", _DuplCount);
                    }
                    Common.ShowMessage(_Message, _Result ? MessageType.Warning : MessageType.Information);
                }
            }

            // OnShowListing reloads its grid only when this count is above zero.
            return _ImportedCount;
        }

        /// <summary>
        /// Writes whatever the grid holds to an xlsx file without grid lines, then opens it; called
        /// from OnShowListing, that is only the current page. Any exception from writing or opening
        /// is shown as a warning and not rethrown.
        /// </summary>
        public static bool ExportData(GridControl pGrid)
        {
            bool _Result = false;
            string _Message = "";

            SaveFileDialog _FileDialog = new SaveFileDialog();
            _FileDialog.Filter = "Excel Files|*.xlsx;*.xls|All Files|*.*";
            _FileDialog.OverwritePrompt = true;

            if (_FileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    XlsxExportOptions _Options = new XlsxExportOptions();
                    _Options.ShowGridLines = false;
                    pGrid.ExportToXlsx(_FileDialog.FileName, _Options);
                    Common.ShowMessage("已成功匯出。", MessageType.Information);
                    // The file is opened only after the export and the success message.
                    Common.OpenFile(_FileDialog.FileName);
                }
                catch (Exception ex)
                {
                    Common.ShowMessage(ex.Message, MessageType.Warning);
                }
            }

            return _Result;
        }

        #endregion


        /// <summary> 
        /// 清理所有正在使用的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on an explicit dispose; the base call then
            // releases the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.aEmail = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.aCustomerName = new System.Windows.Forms.TextBox();
            this.aFax = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.aTel1 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.aCustomeOtherName = new System.Windows.Forms.TextBox();
            this.aAddress = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.aCustomeMainContact = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.aRemark = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.aHKID = new System.Windows.Forms.TextBox();
            this.aTel2 = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.aOthers = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.aOtherContactName = new System.Windows.Forms.TextBox();
            this.aOtherContactTel = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.aNoticeTel = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.aNoticeSMS = new System.Windows.Forms.CheckBox();
            this.aNoticeWhatsapp = new System.Windows.Forms.CheckBox();
            this.aMarketing = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.aCode = new System.Windows.Forms.TextBox();
            this.aNoticeEmail = new System.Windows.Forms.CheckBox();
            this.aCustomerType = new rental.Master.ListingCommand();
            this.SuspendLayout();
            // 
            // aEmail
            // 
            this.aEmail.Location = new System.Drawing.Point(140, 188);
            this.aEmail.MaxLength = 50;
            this.aEmail.Name = "aEmail";
            this.aEmail.Size = new System.Drawing.Size(341, 28);
            this.aEmail.TabIndex = 8;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(11, 21);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(119, 20);
            this.label18.TabIndex = 50;
            this.label18.Text = "登記名稱(中文):";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(11, 192);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(45, 20);
            this.label29.TabIndex = 62;
            this.label29.Text = "電郵:";
            // 
            // aCustomerName
            // 
            this.aCustomerName.Location = new System.Drawing.Point(140, 17);
            this.aCustomerName.MaxLength = 50;
            this.aCustomerName.Name = "aCustomerName";
            this.aCustomerName.Size = new System.Drawing.Size(138, 28);
            this.aCustomerName.TabIndex = 0;
            // 
            // aFax
            // 
            this.aFax.Location = new System.Drawing.Point(140, 153);
            this.aFax.MaxLength = 50;
            this.aFax.Name = "aFax";
            this.aFax.Size = new System.Drawing.Size(138, 28);
            this.aFax.TabIndex = 6;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(11, 55);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(119, 20);
            this.label9.TabIndex = 53;
            this.label9.Text = "登記名稱(英文):";
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(11, 157);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(45, 20);
            this.label65.TabIndex = 61;
            this.label65.Text = "傳真:";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(11, 88);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(125, 20);
            this.label19.TabIndex = 52;
            this.label19.Text = "主要聯絡人姓名:";
            // 
            // aTel1
            // 
            this.aTel1.Location = new System.Drawing.Point(140, 119);
            this.aTel1.MaxLength = 50;
            this.aTel1.Name = "aTel1";
            this.aTel1.Size = new System.Drawing.Size(138, 28);
            this.aTel1.TabIndex = 4;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(11, 222);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(116, 20);
            this.label20.TabIndex = 51;
            this.label20.Text = "登記/通訊地址:";
            // 
            // aCustomeOtherName
            // 
            this.aCustomeOtherName.Location = new System.Drawing.Point(140, 51);
            this.aCustomeOtherName.MaxLength = 50;
            this.aCustomeOtherName.Name = "aCustomeOtherName";
            this.aCustomeOtherName.Size = new System.Drawing.Size(341, 28);
            this.aCustomeOtherName.TabIndex = 2;
            // 
            // aAddress
            // 
            this.aAddress.Location = new System.Drawing.Point(140, 222);
            this.aAddress.Multiline = true;
            this.aAddress.Name = "aAddress";
            this.aAddress.Size = new System.Drawing.Size(341, 72);
            this.aAddress.TabIndex = 9;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(11, 123);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(54, 20);
            this.label22.TabIndex = 49;
            this.label22.Text = "電話1:";
            // 
            // aCustomeMainContact
            // 
            this.aCustomeMainContact.Location = new System.Drawing.Point(140, 84);
            this.aCustomeMainContact.MaxLength = 50;
            this.aCustomeMainContact.Name = "aCustomeMainContact";
            this.aCustomeMainContact.Size = new System.Drawing.Size(341, 28);
            this.aCustomeMainContact.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(488, 222);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 20);
            this.label1.TabIndex = 63;
            this.label1.Text = "備註:";
            // 
            // aRemark
            // 
            this.aRemark.Location = new System.Drawing.Point(585, 222);
            this.aRemark.Multiline = true;
            this.aRemark.Name = "aRemark";
            this.aRemark.Size = new System.Drawing.Size(287, 72);
            this.aRemark.TabIndex = 18;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(488, 21);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(77, 20);
            this.label23.TabIndex = 66;
            this.label23.Text = "客戶類別:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(488, 55);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(164, 20);
            this.label2.TabIndex = 67;
            this.label2.Text = "身份證號碼/商業登記:";
            // 
            // aHKID
            // 
            this.aHKID.Location = new System.Drawing.Point(658, 51);
            this.aHKID.MaxLength = 50;
            this.aHKID.Name = "aHKID";
            this.aHKID.Size = new System.Drawing.Size(214, 28);
            this.aHKID.TabIndex = 11;
            // 
            // aTel2
            // 
            this.aTel2.Location = new System.Drawing.Point(343, 119);
            this.aTel2.MaxLength = 50;
            this.aTel2.Name = "aTel2";
            this.aTel2.Size = new System.Drawing.Size(138, 28);
            this.aTel2.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(284, 123);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 20);
            this.label3.TabIndex = 70;
            this.label3.Text = "電話2:";
            // 
            // aOthers
            // 
            this.aOthers.Location = new System.Drawing.Point(343, 153);
            this.aOthers.MaxLength = 50;
            this.aOthers.Name = "aOthers";
            this.aOthers.Size = new System.Drawing.Size(138, 28);
            this.aOthers.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(284, 157);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(45, 20);
            this.label4.TabIndex = 72;
            this.label4.Text = "其他:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(488, 88);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(93, 20);
            this.label5.TabIndex = 73;
            this.label5.Text = "其他聯絡人:";
            // 
            // aOtherContactName
            // 
            this.aOtherContactName.Location = new System.Drawing.Point(585, 84);
            this.aOtherContactName.MaxLength = 50;
            this.aOtherContactName.Name = "aOtherContactName";
            this.aOtherContactName.Size = new System.Drawing.Size(287, 28);
            this.aOtherContactName.TabIndex = 12;
            // 
            // aOtherContactTel
            // 
            this.aOtherContactTel.Location = new System.Drawing.Point(585, 119);
            this.aOtherContactTel.MaxLength = 50;
            this.aOtherContactTel.Name = "aOtherContactTel";
            this.aOtherContactTel.Size = new System.Drawing.Size(287, 28);
            this.aOtherContactTel.TabIndex = 13;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(488, 123);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(45, 20);
            this.label6.TabIndex = 75;
            this.label6.Text = "電話:";
            // 
            // aNoticeTel
            // 
            this.aNoticeTel.AutoSize = true;
            this.aNoticeTel.Location = new System.Drawing.Point(608, 155);
            this.aNoticeTel.Name = "aNoticeTel";
            this.aNoticeTel.Size = new System.Drawing.Size(60, 24);
            this.aNoticeTel.TabIndex = 14;
            this.aNoticeTel.Text = "電話";
            this.aNoticeTel.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(488, 157);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(109, 20);
            this.label7.TabIndex = 78;
            this.label7.Text = "到期提示方式:";
            // 
            // aNoticeSMS
            // 
            this.aNoticeSMS.AutoSize = true;
            this.aNoticeSMS.Location = new System.Drawing.Point(681, 155);
            this.aNoticeSMS.Name = "aNoticeSMS";
            this.aNoticeSMS.Size = new System.Drawing.Size(60, 24);
            this.aNoticeSMS.TabIndex = 15;
            this.aNoticeSMS.Text = "短訊";
            this.aNoticeSMS.UseVisualStyleBackColor = true;
            // 
            // aNoticeWhatsapp
            // 
            this.aNoticeWhatsapp.AutoSize = true;
            this.aNoticeWhatsapp.Location = new System.Drawing.Point(754, 155);
            this.aNoticeWhatsapp.Name = "aNoticeWhatsapp";
            this.aNoticeWhatsapp.Size = new System.Drawing.Size(101, 24);
            this.aNoticeWhatsapp.TabIndex = 16;
            this.aNoticeWhatsapp.Text = "whatsapp";
            this.aNoticeWhatsapp.UseVisualStyleBackColor = true;
            // 
            // aMarketing
            // 
            this.aMarketing.AutoSize = true;
            this.aMarketing.Location = new System.Drawing.Point(585, 190);
            this.aMarketing.Name = "aMarketing";
            this.aMarketing.Size = new System.Drawing.Size(124, 24);
            this.aMarketing.TabIndex = 17;
            this.aMarketing.Text = "接受推廣資訊";
            this.aMarketing.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(284, 21);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(45, 20);
            this.label8.TabIndex = 80;
            this.label8.Text = "編號:";
            // 
            // aCode
            // 
            this.aCode.Location = new System.Drawing.Point(343, 17);
            this.aCode.MaxLength = 50;
            this.aCode.Name = "aCode";
            this.aCode.Size = new System.Drawing.Size(139, 28);
            this.aCode.TabIndex = 1;
            // 
            // aNoticeEmail
            // 
            this.aNoticeEmail.AutoSize = true;
            this.aNoticeEmail.Location = new System.Drawing.Point(754, 190);
            this.aNoticeEmail.Name = "aNoticeEmail";
            this.aNoticeEmail.Size = new System.Drawing.Size(60, 24);
            this.aNoticeEmail.TabIndex = 18;
            this.aNoticeEmail.Text = "電郵";
            this.aNoticeEmail.UseVisualStyleBackColor = true;
            // 
            // aCustomerType
            // 
            this.aCustomerType.Caption = "";
            this.aCustomerType.CheckSql = "";
            this.aCustomerType.CheckSqlList = null;
            this.aCustomerType.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aCustomerType.Location = new System.Drawing.Point(573, 12);
            this.aCustomerType.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.aCustomerType.Name = "aCustomerType";
            this.aCustomerType.SelectedValue = null;
            this.aCustomerType.ShowAmount = false;
            this.aCustomerType.Size = new System.Drawing.Size(299, 41);
            this.aCustomerType.TabIndex = 10;
            this.aCustomerType.Type = rental.ListingType.Area;
            // 
            // CustomerEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aNoticeEmail);
            this.Controls.Add(this.aCode);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.aMarketing);
            this.Controls.Add(this.aNoticeWhatsapp);
            this.Controls.Add(this.aNoticeSMS);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.aNoticeTel);
            this.Controls.Add(this.aOtherContactTel);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.aOtherContactName);
            this.Controls.Add(this.aOthers);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.aTel2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aHKID);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.aCustomerType);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aRemark);
            this.Controls.Add(this.aEmail);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.aCustomerName);
            this.Controls.Add(this.aFax);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label65);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.aTel1);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.aCustomeOtherName);
            this.Controls.Add(this.aAddress);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.aCustomeMainContact);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "CustomerEdit";
            this.Size = new System.Drawing.Size(880, 317);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

      
    }
}
