using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using rental.Master;

namespace rental.General
{
    /// <summary>
    /// The settings dialog's controls and the values SystemSetupForm reads and writes. The form
    /// itself stores nothing: the caller loads every value before ShowDialog and saves after OK.
    /// </summary>
    public partial class SettingsForm
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// True while the caller fills the form, so change handlers give no warnings.
        /// </summary>
        public bool Loading = false;

        /// <summary>
        /// AccountGroup rows by _auto_id (code, accounting name). The first three are shown in the
        /// three group boxes; any others are handed back unchanged.
        /// </summary>
        Dictionary<long, Tuple<string, string>> _GroupData = new Dictionary<long, Tuple<string, string>>();

        /// <summary>
        /// Loading stays true from before InitializeComponent until the last line, so handlers
        /// fired by designer values, list binding and the initial enabled states give no warnings.
        /// Constructing the form already queries ChartOfAccount twelve times and Account six times,
        /// once per combo.
        /// </summary>
        public SettingsForm()
        {
            Loading = true;
            InitializeComponent();

            // Twelve combos, so twelve identical ChartOfAccount queries. LoadChartOfAccount
            // explains why each combo gets its own table.
            LoadChartOfAccount(aCOAMortgage, aCOAMortgageInterest, aCOALand, aCOARate, aCOAFee, aCOAInsurance,
                aCOAWater, aCOAElectric, aCOAProfitLoss, aCOARetainedProfitLoss, aCOAReportSumOthers, aCOAReportSumMaintenance);
            LoadAccount(aDailyAccount, aMonthlyAccount, aYearlyAccount,
                aDailyAccountDeposit, aMonthlyAccountDeposit, aYearlyAccountDeposit);
            LoadPrinter(aGeneralPrinter, aReportPrinter);

            // The three company-info combos get the same entries: one KeyPair per
            // ReportCompanyInfo value, captioned through GetDescription. AutoID is the enum's
            // integer, which the getters return and the setters match.
            foreach (ComboBox _Combo in new ComboBox[] { aInvoiceUseCompanyName, aInvoiceUseCompanyAddress, aInvoiceUseCompanyTel })
            {
                _Combo.Items.Clear();
                foreach (ReportEnum.ReportCompanyInfo _Info in Enum.GetValues(typeof(ReportEnum.ReportCompanyInfo)))
                {
                    _Combo.Items.Add(new KeyPair() { AutoID = (int)_Info, Caption = typeof(ReportEnum.ReportCompanyInfo).GetDescription(_Info, _Info.ToString()) });
                }
                // Starts on the entry whose value is 0 if the enum has one. Otherwise the combo
                // stays unselected, and the getter still reads back 0.
                SetKeyPairValue(_Combo, 0);
            }

            // The index of each caption is the CellSeparatorPrintType value.
            aCellSeparatorPrint.Items.Clear();
            aCellSeparatorPrint.Items.Add(Common.GetCellSeparatorPrintCaption(CellSeparatorPrintType.All));
            aCellSeparatorPrint.Items.Add(Common.GetCellSeparatorPrintCaption(CellSeparatorPrintType.Left));
            aCellSeparatorPrint.Items.Add(Common.GetCellSeparatorPrintCaption(CellSeparatorPrintType.Right));

            // The combo is filled only when the designer left the list empty, so designer items
            // are never doubled. A stored alignment outside these three is still added by
            // SetComboText when the combo is a drop-down list.
            if (aCustomCompanyHeaderAlign.Items.Count == 0)
                aCustomCompanyHeaderAlign.Items.AddRange(new object[] { "Left", "Center", "Right" });

            // The designer reads these lists from the form's resources; an absent entry leaves
            // them null, which the listing's delete check cannot walk.
            foreach (ListingCommand _Listing in new ListingCommand[] { aPayment, aSource, aSalesType })
                if (_Listing.CheckSqlList == null) _Listing.CheckSqlList = new List<string>();

            // Each listing gets its Caption and Type before its LoadData call. All three already
            // have a non-null CheckSqlList before any of them loads.
            aPayment.Caption = "繳款方式";
            aPayment.Type = ListingType.PayMethod;
            aPayment.LoadData();
            aSource.Caption = "租約來源";
            aSource.Type = ListingType.ContractSource;
            // Only the source listing gets a CheckSql. Its {0} placeholder is compared with
            // flat_source_auto_id in Flat.
            aSource.CheckSql = "select * from [Flat] where flat_source_auto_id = {0}";
            aSource.LoadData();
            aSalesType.Caption = "銷售類別";
            aSalesType.Type = ListingType.SalesType;
            aSalesType.LoadData();

            // The contract and customer numbers get fixed captions and prefixes here. The three
            // group numbers get theirs from Common in SetNextNumber.
            aContractNextNumber.Caption = "合約編號:";
            aContractNextNumber.Prefix = "CO";
            aCustomerNextNumber.Caption = "客戶編號:";
            aCustomerNextNumber.Prefix = "CU";

            // CheckedChanged fires only on a change, so the state matching the designer's Checked
            // value is set here once. After that, aChangeNextNumber_CheckedChanged keeps it in
            // step.
            aChangeNextNumberGroup.Enabled = aChangeNextNumber.Checked;
            RefreshCOATab();
            // The rent start day input gets the same initial sync from aUseRentStartDay.
            aRentStartDay.Enabled = aUseRentStartDay.Checked;
            Loading = false;
        }

        #region Lists

        /// <summary>
        /// Gives every combo its own ChartOfAccount table from a fresh query. Combos bound to one
        /// shared table in the same binding context share a position, so picking an account in one
        /// would move all the others.
        /// </summary>
        void LoadChartOfAccount(params ComboBox[] pList)
        {
            foreach (ComboBox _Combo in pList)
            {
                DataTable _Table = Common.DBController.Fill("select * from ChartOfAccount order by coa_name");
                _Combo.ValueMember = "_auto_id";
                _Combo.DisplayMember = "coa_name";
                _Combo.DataSource = _Table;
                // Binding a data source selects the first row. Clearing it keeps an unset account
                // from being read back as that row's _auto_id, so the combo stays blank until the
                // caller sets the stored ID.
                _Combo.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Same pattern as LoadChartOfAccount: one Account table per combo, sorted by code then
        /// name, with no initial selection.
        /// </summary>
        void LoadAccount(params ComboBox[] pList)
        {
            foreach (ComboBox _Combo in pList)
            {
                DataTable _Table = Common.DBController.Fill("select * from Account order by acc_code, acc_name");
                // Computed column: acc_code "1100" with acc_name "Bank" shows as "1100 Bank". The
                // column lives only in this in-memory table, and the value read back is still
                // _auto_id.
                _Table.Columns.Add("display_name", typeof(string), "acc_code + ' ' + acc_name");
                _Combo.ValueMember = "_auto_id";
                _Combo.DisplayMember = "display_name";
                _Combo.DataSource = _Table;
                _Combo.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Each printer combo gets the empty entry first, then the installed printer names in the
        /// order they are returned.
        /// </summary>
        void LoadPrinter(params ComboBox[] pList)
        {
            foreach (ComboBox _Combo in pList)
            {
                _Combo.Items.Clear();
                // The first entry is the empty choice: print to the default printer.
                _Combo.Items.Add("");
                // Reading the installed printers can throw. The exception is caught so the form
                // still opens, and the list keeps the empty entry plus any names read before the
                // error.
                try
                {
                    foreach (string _Printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                        _Combo.Items.Add(_Printer);
                }
                catch (Exception ex)
                {
                }
            }
        }

        /// <summary>
        /// Selects the item with the text, adding it first when the list lacks it, so a stored
        /// value always shows and is saved back unchanged.
        /// </summary>
        static void SetComboText(ComboBox pCombo, string pText)
        {
            // A null stored value is treated as empty text.
            if (pText == null) pText = "";
            // FindStringExact matches the whole item text without regard to case, so a stored
            // "left" selects "Left". The getter then returns the item's own casing.
            int _Index = pCombo.FindStringExact(pText);
            // Only a drop-down list gets the unknown text as a new item, since its Text cannot
            // hold a value outside the list. An editable combo takes the text directly in the else
            // branch.
            if (_Index < 0 && pCombo.DropDownStyle == ComboBoxStyle.DropDownList)
                _Index = pCombo.Items.Add(pText);
            // Items.Add returns the new item's index, so the added value is selected at once.
            if (_Index >= 0) pCombo.SelectedIndex = _Index;
            else pCombo.Text = pText;
        }

        /// <summary>
        /// Returns pDefault when nothing is selected or when the selected item is not a KeyPair.
        /// </summary>
        static int GetKeyPairValue(ComboBox pCombo, int pDefault)
        {
            KeyPair _Pair = pCombo.SelectedItem as KeyPair;
            if (_Pair == null) return pDefault;
            return Convert.ToInt32(_Pair.AutoID);
        }

        /// <summary>
        /// Selects the first KeyPair whose AutoID equals pValue. With no match, the current
        /// selection is left as it was, so an unknown stored value keeps the entry chosen in the
        /// constructor.
        /// </summary>
        static void SetKeyPairValue(ComboBox pCombo, int pValue)
        {
            foreach (object _Item in pCombo.Items)
            {
                KeyPair _Pair = _Item as KeyPair;
                if (_Pair != null && _Pair.AutoID == pValue)
                {
                    // First match wins, so a later item with the same AutoID is never selected.
                    pCombo.SelectedItem = _Pair;
                    return;
                }
            }
        }

        #endregion

        #region Pages and buttons

        /// <summary>
        /// Only the close button stays; OK and cancel are hidden.
        /// </summary>
        public void ShowCloseButtonOnly()
        {
            // Hiding OK also turns off the F4 shortcut, which checks aOk.Visible. Close and Escape
            // both return Cancel.
            aOk.Visible = false;
            aCancel.Visible = false;
            aClose.Visible = true;
        }

        /// <summary>
        /// Removes every page but the listing page.
        /// </summary>
        public void ShowListingOnly()
        {
            // Iterates over a copy, because removing pages from TabPages while enumerating it
            // directly would invalidate the enumerator. This form never adds the removed pages
            // back.
            foreach (TabPage _Page in aMainTab.TabPages.Cast<TabPage>().ToList())
            {
                if (_Page != aListingsTabPage) aMainTab.TabPages.Remove(_Page);
            }
        }

        public void HideListingTabPage()
        {
            aMainTab.TabPages.Remove(aListingsTabPage);
        }

        private void aOk_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown with ShowDialog closes it and hands this value
            // to the caller, which saves only after OK.
            DialogResult = DialogResult.OK;
        }

        private void aCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void aClose_Click(object sender, EventArgs e)
        {
            // Close returns Cancel, the same as the cancel button, so nothing is saved when the
            // form was opened with only the close button.
            DialogResult = DialogResult.Cancel;
        }

        private void SettingsForm_KeyDown(object sender, KeyEventArgs e)
        {
            // F4 submits only while OK is visible and enabled, and it goes through PerformClick so
            // the same click handler runs. In close-only mode F4 does nothing. Escape cancels in
            // every mode.
            if (e.KeyCode == Keys.F4 && aOk.Visible && aOk.Enabled)
            {
                e.Handled = true;
                aOk.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                DialogResult = DialogResult.Cancel;
            }
        }

        private void aChangeNextNumber_CheckedChanged(object sender, EventArgs e)
        {
            aChangeNextNumberGroup.Enabled = aChangeNextNumber.Checked;
        }

        /// <summary>
        /// Shows the handling fee (lst_amount) of the chosen payment method.
        /// </summary>
        private void aPayment_OnSelectedValueChange(object sender, EventArgs e)
        {
            // GetValue returning -1 or less means no entry is chosen, and the fee then shows as 0.
            long _AutoID = aPayment.GetValue();
            decimal _Amount = 0;
            if (_AutoID > -1)
            {
                DataTable _Table = Common.DBController.Fill("select lst_amount from [Listings] where _auto_id = @0",
                    Common.DBController.GetParameter("@0", DbType.Int64, _AutoID));
                // A missing row or a null lst_amount also shows 0 instead of failing the
                // conversion.
                if (_Table.Rows.Count > 0 && !_Table.Rows[0].IsNull("lst_amount"))
                    _Amount = Convert.ToDecimal(_Table.Rows[0]["lst_amount"]);
            }
            aPaymentPercent.SetValue(_Amount.ToString(), "n2");
        }

        #endregion

        #region Numbering and groups

        /// <summary>
        /// Maps group index 1 to 3 onto its control. Any other index gives null, which
        /// SetNextNumber ignores and GetNextNumber turns into an empty string.
        /// </summary>
        NextNumberControl GetNextNumberControl(int pIndex)
        {
            if (pIndex == 1) return aNextNumber1;
            if (pIndex == 2) return aNextNumber2;
            if (pIndex == 3) return aNextNumber3;
            return null;
        }

        /// <summary>
        /// Fills the next number of AccountGroup pIndex (1 to 3) with the group's caption and
        /// prefix; the designer decides which of the three are shown.
        /// </summary>
        public void SetNextNumber(int pIndex, string pNumber)
        {
            NextNumberControl _Control = GetNextNumberControl(pIndex);
            if (_Control != null)
            {
                // Caption and prefix are read from Common on every call, so they replace whatever
                // text the control had before.
                _Control.Caption = Common.GetGroupCaption(pIndex) + ":";
                _Control.Prefix = Common.GetGroupPrefix(pIndex);
                _Control.Number = pNumber;
            }
        }

        /// <summary>
        /// Returns "" for an index outside 1 to 3, so a caller cannot tell that case from an empty
        /// number.
        /// </summary>
        public string GetNextNumber(int pIndex)
        {
            NextNumberControl _Control = GetNextNumberControl(pIndex);
            if (_Control != null) return _Control.Number;
            return "";
        }

        public bool GetChangeNextNumber()
        {
            return aChangeNextNumber.Checked;
        }

        public string ContractNextNumber
        {
            get { return aContractNextNumber.Number; }
            set { aContractNextNumber.Number = value; }
        }

        public string CustomerNextNumber
        {
            get { return aCustomerNextNumber.Number; }
            set { aCustomerNextNumber.Number = value; }
        }

        TextBox[] GetGroupCodeBoxes()
        {
            return new TextBox[] { aGroupCode1, aGroupCode2, aGroupCode3 };
        }

        TextBox[] GetGroupNameBoxes()
        {
            return new TextBox[] { aGroupName1, aGroupName2, aGroupName3 };
        }

        /// <summary>
        /// Keeps a copy, so later changes to the caller's dictionary do not reach the form. A null
        /// pList throws from the Dictionary copy constructor. The first three keys in enumeration
        /// order fill box pairs 1 to 3. With fewer keys, the remaining boxes keep their old text,
        /// and GetGroupData does not read them. For example, five groups fill three box pairs and
        /// leave two entries only in _GroupData.
        /// </summary>
        public void SetGroupData(Dictionary<long, Tuple<string, string>> pList)
        {
            _GroupData = new Dictionary<long, Tuple<string, string>>(pList);
            var _Codes = GetGroupCodeBoxes();
            var _Names = GetGroupNameBoxes();
            int i = 0;
            // GetGroupData walks _GroupData in this same order, and nothing changes _GroupData in
            // between, so each key reads back from the box pair it was written to.
            foreach (long _Key in _GroupData.Keys)
            {
                // Only three box pairs exist. Later keys are skipped here and kept unchanged in
                // _GroupData.
                if (i >= _Codes.Length) break;
                _Codes[i].Text = _GroupData[_Key].Item1;
                _Names[i].Text = _GroupData[_Key].Item2;
                i++;
            }
        }

        /// <summary>
        /// Builds a new dictionary with exactly the keys of the last SetGroupData. The first three
        /// take the current box text, and the rest are returned as stored. Before any SetGroupData
        /// it is empty, whatever the boxes hold.
        /// </summary>
        public Dictionary<long, Tuple<string, string>> GetGroupData()
        {
            var _Result = new Dictionary<long, Tuple<string, string>>();
            var _Codes = GetGroupCodeBoxes();
            var _Names = GetGroupNameBoxes();
            int i = 0;
            foreach (long _Key in _GroupData.Keys)
            {
                // Index i follows the same key order as in SetGroupData, so each key stays matched
                // with its box pair.
                if (i < _Codes.Length)
                    _Result[_Key] = new Tuple<string, string>(_Codes[i].Text, _Names[i].Text);
                else
                    _Result[_Key] = _GroupData[_Key];
                i++;
            }
            return _Result;
        }

        #endregion

        #region Values

        public Image LogoImage
        {
            get { return aLogo.Image; }
            set { aLogo.Image = value; }
        }

        public DateTime SystemInitDate
        {
            get { return aSystemInitDate.Value; }
            set { aSystemInitDate.Value = value; }
        }

        public int InvoicePrintType
        {
            // Nothing selected reads as 0, so an empty combo and the first entry save alike. The
            // setter ignores values outside the list and keeps the current selection.
            get { return aInvoicePrintType.SelectedIndex < 0 ? 0 : aInvoicePrintType.SelectedIndex; }
            set { if (value >= 0 && value < aInvoicePrintType.Items.Count) aInvoicePrintType.SelectedIndex = value; }
        }

        public long CellSeparatorPrint
        {
            // The index is the CellSeparatorPrintType value, so 2 stands for Right in the order
            // the constructor adds the captions. The long is narrowed to int only after the range
            // check, so a value beyond the list never reaches SelectedIndex. Nothing selected
            // reads as 0.
            get { return aCellSeparatorPrint.SelectedIndex < 0 ? 0 : aCellSeparatorPrint.SelectedIndex; }
            set { if (value >= 0 && value < aCellSeparatorPrint.Items.Count) aCellSeparatorPrint.SelectedIndex = (int)value; }
        }

        public string ImagePath
        {
            get { return aImagePath.Text; }
            set { aImagePath.Text = value; }
        }

        public string ReportDesigner
        {
            get { return aReportDesigner.Text; }
            set { aReportDesigner.Text = value; }
        }

        public string GroupBalanceCode
        {
            get { return aGroupBalanceCode.Text; }
            set { aGroupBalanceCode.Text = value; }
        }

        public string GroupBalanceName
        {
            get { return aGroupBalanceName.Text; }
            set { aGroupBalanceName.Text = value; }
        }

        public string CompanyFullName
        {
            get { return aCompanyName.Text; }
            set { aCompanyName.Text = value; }
        }

        public string CompanyAddress
        {
            get { return aCompanyAddress.Text; }
            set { aCompanyAddress.Text = value; }
        }

        public string CompanyTel
        {
            get { return aCompanyTel.Text; }
            set { aCompanyTel.Text = value; }
        }

        public string CompanyFax
        {
            get { return aCompanyFax.Text; }
            set { aCompanyFax.Text = value; }
        }

        public string CompanyEmail
        {
            get { return aCompanyEmail.Text; }
            set { aCompanyEmail.Text = value; }
        }

        public string ReceiptFooter
        {
            get { return aReceiptFooter.Text; }
            set { aReceiptFooter.Text = value; }
        }

        public string DebitNoteFooter
        {
            get { return aDebitNoteFooter.Text; }
            set { aDebitNoteFooter.Text = value; }
        }

        public string DebitNoteDetails
        {
            get { return aDebitNoteDetails.Text; }
            set { aDebitNoteDetails.Text = value; }
        }

        public string ReportSumFlatMortgage
        {
            get { return aReportSumFlatMortgage.Text; }
            set { aReportSumFlatMortgage.Text = value; }
        }

        public string ReportSumFlat
        {
            get { return aReportSumFlat.Text; }
            set { aReportSumFlat.Text = value; }
        }

        public string ReportSumCar
        {
            get { return aReportSumCar.Text; }
            set { aReportSumCar.Text = value; }
        }

        public string ContractRemark
        {
            get { return aContractRemark.Text; }
            set { aContractRemark.Text = value; }
        }

        public string ContractPayable1
        {
            get { return aContractPayable1.Text; }
            set { aContractPayable1.Text = value; }
        }

        public string ContractAccount1
        {
            get { return aContractAccount1.Text; }
            set { aContractAccount1.Text = value; }
        }

        public string ContractBank1
        {
            get { return aContractBank1.Text; }
            set { aContractBank1.Text = value; }
        }

        public string ContractSign1
        {
            get { return aContractSign1.Text; }
            set { aContractSign1.Text = value; }
        }

        public string ContractPayable2
        {
            get { return aContractPayable2.Text; }
            set { aContractPayable2.Text = value; }
        }

        public string ContractAccount2
        {
            get { return aContractAccount2.Text; }
            set { aContractAccount2.Text = value; }
        }

        public string ContractBank2
        {
            get { return aContractBank2.Text; }
            set { aContractBank2.Text = value; }
        }

        public string ContractSign2
        {
            get { return aContractSign2.Text; }
            set { aContractSign2.Text = value; }
        }

        public string ContractLeftFooter
        {
            get { return aContractLeftFooter.Text; }
            set { aContractLeftFooter.Text = value; }
        }

        public string ContractRightFooter
        {
            get { return aContractRightFooter.Text; }
            set { aContractRightFooter.Text = value; }
        }

        public string ContractFooterNote
        {
            get { return aContractFooterNote.Text; }
            set { aContractFooterNote.Text = value; }
        }

        public string ContractFooterNote2
        {
            get { return aContractFooterNote2.Text; }
            set { aContractFooterNote2.Text = value; }
        }

        public string ContractFooterNote3
        {
            get { return aContractFooterNote3.Text; }
            set { aContractFooterNote3.Text = value; }
        }

        public string InvoiceRemark
        {
            get { return aInvoiceRemark.Text; }
            set { aInvoiceRemark.Text = value; }
        }

        public string DepositRemark
        {
            get { return aDepositRemark.Text; }
            set { aDepositRemark.Text = value; }
        }

        public string InvoiceFooter
        {
            get { return aInvoiceFooter.Text; }
            set { aInvoiceFooter.Text = value; }
        }

        public string InvoiceTotalRemark
        {
            get { return aInvoiceTotalRemark.Text; }
            set { aInvoiceTotalRemark.Text = value; }
        }

        public string SMSLink
        {
            get { return aSMSLink.Text; }
            set { aSMSLink.Text = value; }
        }

        public string WebClientLink
        {
            get { return aWebClientLink.Text; }
            set { aWebClientLink.Text = value; }
        }

        public string SMSReceipt
        {
            get { return aSMSReceipt.Text; }
            set { aSMSReceipt.Text = value; }
        }

        public string SMSNotice
        {
            get { return aSMSNotice.Text; }
            set { aSMSNotice.Text = value; }
        }

        public string ReceptCompanyName
        {
            get { return aReceptCompanyName.Text; }
            set { aReceptCompanyName.Text = value; }
        }

        public string ContractExp1
        {
            get { return aContractExp1.Text; }
            set { aContractExp1.Text = value; }
        }

        public string ContractExp2
        {
            get { return aContractExp2.Text; }
            set { aContractExp2.Text = value; }
        }

        public string ContractDep1
        {
            get { return aContractDep1.Text; }
            set { aContractDep1.Text = value; }
        }

        public string ContractDep2
        {
            get { return aContractDep2.Text; }
            set { aContractDep2.Text = value; }
        }

        public string ContractAgree1
        {
            get { return aContractAgree1.Text; }
            set { aContractAgree1.Text = value; }
        }

        public string ContractAgree2
        {
            get { return aContractAgree2.Text; }
            set { aContractAgree2.Text = value; }
        }

        public string CellSeparator
        {
            get { return aCellSeparator.Text; }
            set { aCellSeparator.Text = value; }
        }

        public string CompanyPrefix
        {
            get { return aCompanyPrefix.Text; }
            set { aCompanyPrefix.Text = value; }
        }

        public string AutoNoFormat
        {
            get { return aAutoNoFormat.Text; }
            set { aAutoNoFormat.Text = value; }
        }

        public string ExtraUnit
        {
            get { return aExtraUnit.Text; }
            set { aExtraUnit.Text = value; }
        }

        public string OutstandingReportDays
        {
            get { return aOutstandingReportDays.Text; }
            set { aOutstandingReportDays.Text = value; }
        }

        public string BankInfoContractCaption
        {
            get { return aBankInfoContractCaption.Text; }
            set { aBankInfoContractCaption.Text = value; }
        }

        public string BankInfoContract1
        {
            get { return aBankInfoContract1.Text; }
            set { aBankInfoContract1.Text = value; }
        }

        public string BankInfoContract2
        {
            get { return aBankInfoContract2.Text; }
            set { aBankInfoContract2.Text = value; }
        }

        public string BankInfoContract3
        {
            get { return aBankInfoContract3.Text; }
            set { aBankInfoContract3.Text = value; }
        }

        public string BankInfoInvoiceCaption
        {
            get { return aBankInfoInvoiceCaption.Text; }
            set { aBankInfoInvoiceCaption.Text = value; }
        }

        public string BankInfoInvoice1
        {
            get { return aBankInfoInvoice1.Text; }
            set { aBankInfoInvoice1.Text = value; }
        }

        public string BankInfoInvoice2
        {
            get { return aBankInfoInvoice2.Text; }
            set { aBankInfoInvoice2.Text = value; }
        }

        public string BankInfoInvoice3
        {
            get { return aBankInfoInvoice3.Text; }
            set { aBankInfoInvoice3.Text = value; }
        }

        public string InvoiceCustomItemRent
        {
            get { return aInvoiceCustomItemRent.Text; }
            set { aInvoiceCustomItemRent.Text = value; }
        }

        public string InvoiceCustomItemRentUnit
        {
            get { return aInvoiceCustomItemRentUnit.Text; }
            set { aInvoiceCustomItemRentUnit.Text = value; }
        }

        public string InvoiceCustomItemDeposit
        {
            get { return aInvoiceCustomItemDeposit.Text; }
            set { aInvoiceCustomItemDeposit.Text = value; }
        }

        public string InvoiceCustomItemDepositUnit
        {
            get { return aInvoiceCustomItemDepositUnit.Text; }
            set { aInvoiceCustomItemDepositUnit.Text = value; }
        }

        public string InvoiceCustomItemCard
        {
            get { return aInvoiceCustomItemCard.Text; }
            set { aInvoiceCustomItemCard.Text = value; }
        }

        public string InvoiceCustomItemCardUnit
        {
            get { return aInvoiceCustomItemCardUnit.Text; }
            set { aInvoiceCustomItemCardUnit.Text = value; }
        }

        public string ContractExpItemList
        {
            get { return aContractExpItemList.Text; }
            set { aContractExpItemList.Text = value; }
        }

        public string ContractFileFilter
        {
            get { return aContractFileFilter.Text; }
            set { aContractFileFilter.Text = value; }
        }

        public string InvoiceShowPaymentMethodFormat
        {
            get { return aInvoiceShowPaymentMethodFormat.Text; }
            set { aInvoiceShowPaymentMethodFormat.Text = value; }
        }

        public string PrintContractCustomHeader1
        {
            get { return aPrintContractCustomHeader1.Text; }
            set { aPrintContractCustomHeader1.Text = value; }
        }

        public string PrintContractCustomHeader2
        {
            get { return aPrintContractCustomHeader2.Text; }
            set { aPrintContractCustomHeader2.Text = value; }
        }

        public string PrintContractCustomPersonInfo
        {
            get { return aPrintContractCustomPersonInfo.Text; }
            set { aPrintContractCustomPersonInfo.Text = value; }
        }

        public string PrintContractCustomPersonNo
        {
            get { return aPrintContractCustomPersonNo.Text; }
            set { aPrintContractCustomPersonNo.Text = value; }
        }

        public string PrintContractCustomPersonName
        {
            get { return aPrintContractCustomPersonName.Text; }
            set { aPrintContractCustomPersonName.Text = value; }
        }

        public string PrintContractCustomAgree
        {
            get { return aPrintContractCustomAgree.Text; }
            set { aPrintContractCustomAgree.Text = value; }
        }

        public string FooterSignLine1
        {
            get { return aFooterSignLine1.Text; }
            set { aFooterSignLine1.Text = value; }
        }

        public string FooterSignLine2
        {
            get { return aFooterSignLine2.Text; }
            set { aFooterSignLine2.Text = value; }
        }

        public string FooterSignLine3
        {
            get { return aFooterSignLine3.Text; }
            set { aFooterSignLine3.Text = value; }
        }

        public string FooterSignLine4
        {
            get { return aFooterSignLine4.Text; }
            set { aFooterSignLine4.Text = value; }
        }

        public string CustomCompanyHeaderText
        {
            get { return aCustomCompanyHeaderText.Text; }
            set { aCustomCompanyHeaderText.Text = value; }
        }

        public string MonthSelectionList
        {
            get { return aMonthSelection.Text; }
            set { aMonthSelection.Text = value; }
        }

        /// <summary>
        /// Set through SetComboText, so a stored printer that is not installed on this machine
        /// still shows and saves back unchanged when the combo is a drop-down list.
        /// </summary>
        public string GeneralPrinter
        {
            get { return aGeneralPrinter.Text; }
            set { SetComboText(aGeneralPrinter, value); }
        }

        public string ReportPrinter
        {
            get { return aReportPrinter.Text; }
            set { SetComboText(aReportPrinter, value); }
        }

        /// <summary>
        /// The format, date format and header alignment combos also go through SetComboText, so an
        /// unlisted stored value survives a load and save.
        /// </summary>
        public string ContractFormat
        {
            get { return aContractFormat.Text; }
            set { SetComboText(aContractFormat, value); }
        }

        public string ReceiptFormat
        {
            get { return aReceiptFormat.Text; }
            set { SetComboText(aReceiptFormat, value); }
        }

        public string InvoiceFormat
        {
            get { return aInvoiceFormat.Text; }
            set { SetComboText(aInvoiceFormat, value); }
        }

        public string PrintDateFormat
        {
            get { return aPrintDateFormat.Text; }
            set { SetComboText(aPrintDateFormat, value); }
        }

        public string CustomCompanyHeaderAlign
        {
            get { return aCustomCompanyHeaderAlign.Text; }
            set { SetComboText(aCustomCompanyHeaderAlign, value); }
        }

        public bool UseCustomerAutoCode
        {
            get { return aUseCustomerAutoCode.Checked; }
            set { aUseCustomerAutoCode.Checked = value; }
        }

        public bool ExtraInfo
        {
            get { return aExtraInfo.Checked; }
            set { aExtraInfo.Checked = value; }
        }

        public bool UseSmallFont
        {
            get { return aUseSmallFont.Checked; }
            set { aUseSmallFont.Checked = value; }
        }

        public bool UseRentStartDay
        {
            get { return aUseRentStartDay.Checked; }
            set { aUseRentStartDay.Checked = value; }
        }

        public bool ShowCompanyHeader
        {
            get { return aShowCompanyHeader.Checked; }
            set { aShowCompanyHeader.Checked = value; }
        }

        public bool InvoiceShowRemark
        {
            get { return aInvoiceShowRemark.Checked; }
            set { aInvoiceShowRemark.Checked = value; }
        }

        public bool NoRentExpense
        {
            get { return aNoRentExpense.Checked; }
            set { aNoRentExpense.Checked = value; }
        }

        public bool NoDepositExpense
        {
            get { return aNoDepositExpense.Checked; }
            set { aNoDepositExpense.Checked = value; }
        }

        public bool NoCardExpense
        {
            get { return aNoCardExpense.Checked; }
            set { aNoCardExpense.Checked = value; }
        }

        public bool UsePromotePrice
        {
            get { return aUsePromotePrice.Checked; }
            set { aUsePromotePrice.Checked = value; }
        }

        public bool UseFirstDay
        {
            get { return aUseFirstDay.Checked; }
            set { aUseFirstDay.Checked = value; }
        }

        public bool UseOwnerSign
        {
            get { return aUseOwnerSign.Checked; }
            set { aUseOwnerSign.Checked = value; }
        }

        public bool PrintDepositCard
        {
            get { return aPrintDepositCard.Checked; }
            set { aPrintDepositCard.Checked = value; }
        }

        public bool ShowInvoiceNoDeposit
        {
            get { return aShowInvoiceNoDeposit.Checked; }
            set { aShowInvoiceNoDeposit.Checked = value; }
        }

        public bool ShowInvoiceNoCard
        {
            get { return aShowInvoiceNoCard.Checked; }
            set { aShowInvoiceNoCard.Checked = value; }
        }

        public bool ShowInvoiceRemark
        {
            get { return aShowInvoiceRemark.Checked; }
            set { aShowInvoiceRemark.Checked = value; }
        }

        public bool ShowInvoiceSign
        {
            get { return aShowInvoiceSign.Checked; }
            set { aShowInvoiceSign.Checked = value; }
        }

        public bool PaymentTypeMonthlyOnly
        {
            get { return aPaymentTypeMonthlyOnly.Checked; }
            set { aPaymentTypeMonthlyOnly.Checked = value; }
        }

        public bool InvoiceGroupRent
        {
            get { return aInvoiceGroupRent.Checked; }
            set { aInvoiceGroupRent.Checked = value; }
        }

        public bool ContractPrintHideLogo
        {
            get { return aContractPrintHideLogo.Checked; }
            set { aContractPrintHideLogo.Checked = value; }
        }

        public bool InvoiceShowFloorName
        {
            get { return aInvoiceShowFloorName.Checked; }
            set { aInvoiceShowFloorName.Checked = value; }
        }

        public bool BankInfoContractVisible
        {
            get { return aBankInfoContactVisible.Checked; }
            set { aBankInfoContactVisible.Checked = value; }
        }

        public bool BankInfoInvoiceVisible
        {
            get { return aBankInfoInvoiceVisible.Checked; }
            set { aBankInfoInvoiceVisible.Checked = value; }
        }

        public bool InvoiceCustomItemEnabled
        {
            get { return aInvoiceCustomItemEnabled.Checked; }
            set { aInvoiceCustomItemEnabled.Checked = value; }
        }

        public bool PrintReceptShowOpening
        {
            get { return aPrintReceptShowOpening.Checked; }
            set { aPrintReceptShowOpening.Checked = value; }
        }

        public bool PrintDateFormatEnabled
        {
            get { return aPrintDateFormatEnabled.Checked; }
            set { aPrintDateFormatEnabled.Checked = value; }
        }

        public bool InvoiceShowPaymentMethod
        {
            get { return aInvoiceShowPaymentMethod.Checked; }
            set { aInvoiceShowPaymentMethod.Checked = value; }
        }

        public bool UseOwnerPaymentInfo
        {
            get { return aUseOwnerPaymentInfo.Checked; }
            set { aUseOwnerPaymentInfo.Checked = value; }
        }

        public bool FloorplanShowSize
        {
            get { return aFloorplanShowSize.Checked; }
            set { aFloorplanShowSize.Checked = value; }
        }

        public bool UseContractCustomCode
        {
            get { return aUseContractCustomCode.Checked; }
            set { aUseContractCustomCode.Checked = value; }
        }

        public bool ShowProportionRent
        {
            get { return aShowProportionRent.Checked; }
            set { aShowProportionRent.Checked = value; }
        }

        public bool PrintContractCustomEnabled
        {
            get { return aPrintContractCustomEnabled.Checked; }
            set { aPrintContractCustomEnabled.Checked = value; }
        }

        public bool ReceiptShowContract
        {
            get { return aReceiptShowContract.Checked; }
            set { aReceiptShowContract.Checked = value; }
        }

        public bool InvoiceTitleCenter
        {
            get { return aInvoiceCaptionCenter.Checked; }
            set { aInvoiceCaptionCenter.Checked = value; }
        }

        public bool CustomCompanyHeader
        {
            get { return aCustomCompanyHeader.Checked; }
            set { aCustomCompanyHeader.Checked = value; }
        }

        /// <summary>
        /// Each setter passes SetValue the decimal's default text plus a format: f0 for the
        /// whole-number fields, f2 for ContractFileSize and f4 for ProportionRentDecimalCarry.
        /// </summary>
        public decimal YearBefore
        {
            get { return aYearBefore.GetValue(); }
            set { aYearBefore.SetValue(value.ToString(), "f0"); }
        }

        public decimal YearAfter
        {
            get { return aYearAfter.GetValue(); }
            set { aYearAfter.SetValue(value.ToString(), "f0"); }
        }

        public decimal RentStartDay
        {
            get { return aRentStartDay.GetValue(); }
            set { aRentStartDay.SetValue(value.ToString(), "f0"); }
        }

        public decimal ContractFileSize
        {
            get { return aContractFileSize.GetValue(); }
            set { aContractFileSize.SetValue(value.ToString(), "f2"); }
        }

        public decimal ProportionRentDecimal
        {
            get { return aProportionRentDecimal.GetValue(); }
            set { aProportionRentDecimal.SetValue(value.ToString(), "f0"); }
        }

        public decimal ProportionRentDecimalCarry
        {
            get { return aProportionRentDecimalCarry.GetValue(); }
            set { aProportionRentDecimalCarry.SetValue(value.ToString(), "f4"); }
        }

        public int InvoiceDNMonths
        {
            // Convert.ToInt32 rounds a fractional value to the nearest integer with ties to even,
            // so 2.5 gives 2 and 3.5 gives 4. It throws OverflowException outside the int range.
            // The same holds for the margin properties below.
            get { return Convert.ToInt32(aInvoiceDNMonths.GetValue()); }
            set { aInvoiceDNMonths.SetValue(value.ToString(), "f0"); }
        }

        public int ContractPrintTopMargin
        {
            get { return Convert.ToInt32(aContractPrintTopMargin.GetValue()); }
            set { aContractPrintTopMargin.SetValue(value.ToString(), "f0"); }
        }

        public int ContractPrintBottomMargin
        {
            get { return Convert.ToInt32(aContractPrintBottomMargin.GetValue()); }
            set { aContractPrintBottomMargin.SetValue(value.ToString(), "f0"); }
        }

        public int InvoicePrintTopMargin
        {
            get { return Convert.ToInt32(aInvoicePrintTopMargin.GetValue()); }
            set { aInvoicePrintTopMargin.SetValue(value.ToString(), "f0"); }
        }

        public int InvoicePrintBottomMargin
        {
            get { return Convert.ToInt32(aInvoicePrintBottomMargin.GetValue()); }
            set { aInvoicePrintBottomMargin.SetValue(value.ToString(), "f0"); }
        }

        public int InvoicePrintHeaderLeftMargin
        {
            get { return Convert.ToInt32(aInvoicePrintHeaderLeftMargin.GetValue()); }
            set { aInvoicePrintHeaderLeftMargin.SetValue(value.ToString(), "f0"); }
        }

        /// <summary>
        /// Holds a ChartOfAccount _auto_id, the combo's ValueMember. The caller sets it after
        /// construction, because the constructor leaves every COA combo without a selection.
        /// </summary>
        public long COAMortgage
        {
            get { return Common.GetComboID(aCOAMortgage); }
            set { aCOAMortgage.SelectedValue = value; }
        }

        public long COAMortgageInterest
        {
            get { return Common.GetComboID(aCOAMortgageInterest); }
            set { aCOAMortgageInterest.SelectedValue = value; }
        }

        public long COALand
        {
            get { return Common.GetComboID(aCOALand); }
            set { aCOALand.SelectedValue = value; }
        }

        public long COARate
        {
            get { return Common.GetComboID(aCOARate); }
            set { aCOARate.SelectedValue = value; }
        }

        public long COAFee
        {
            get { return Common.GetComboID(aCOAFee); }
            set { aCOAFee.SelectedValue = value; }
        }

        public long COAInsurance
        {
            get { return Common.GetComboID(aCOAInsurance); }
            set { aCOAInsurance.SelectedValue = value; }
        }

        public long COAWater
        {
            get { return Common.GetComboID(aCOAWater); }
            set { aCOAWater.SelectedValue = value; }
        }

        public long COAElectric
        {
            get { return Common.GetComboID(aCOAElectric); }
            set { aCOAElectric.SelectedValue = value; }
        }

        public long COAProfitLoss
        {
            get { return Common.GetComboID(aCOAProfitLoss); }
            set { aCOAProfitLoss.SelectedValue = value; }
        }

        public long COARetainedProfitLoss
        {
            get { return Common.GetComboID(aCOARetainedProfitLoss); }
            set { aCOARetainedProfitLoss.SelectedValue = value; }
        }

        public long ReportSumCOAOthers
        {
            get { return Common.GetComboID(aCOAReportSumOthers); }
            set { aCOAReportSumOthers.SelectedValue = value; }
        }

        public long ReportSumCOAMaintenance
        {
            get { return Common.GetComboID(aCOAReportSumMaintenance); }
            set { aCOAReportSumMaintenance.SelectedValue = value; }
        }

        /// <summary>
        /// Holds an Account _auto_id. The six account combos are bound in LoadAccount and start
        /// with no selection.
        /// </summary>
        public long DailyAccount
        {
            get { return Common.GetComboID(aDailyAccount); }
            set { aDailyAccount.SelectedValue = value; }
        }

        public long MonthlyAccount
        {
            get { return Common.GetComboID(aMonthlyAccount); }
            set { aMonthlyAccount.SelectedValue = value; }
        }

        public long YearlyAccount
        {
            get { return Common.GetComboID(aYearlyAccount); }
            set { aYearlyAccount.SelectedValue = value; }
        }

        public long DailyAccountDeposit
        {
            get { return Common.GetComboID(aDailyAccountDeposit); }
            set { aDailyAccountDeposit.SelectedValue = value; }
        }

        public long MonthlyAccountDeposit
        {
            get { return Common.GetComboID(aMonthlyAccountDeposit); }
            set { aMonthlyAccountDeposit.SelectedValue = value; }
        }

        public long YearlyAccountDeposit
        {
            get { return Common.GetComboID(aYearlyAccountDeposit); }
            set { aYearlyAccountDeposit.SelectedValue = value; }
        }

        /// <summary>
        /// The value is a ReportCompanyInfo integer. An unmatched value keeps the constructor's
        /// choice, and no selection reads as 0.
        /// </summary>
        public int InvoiceUseCompanyName
        {
            get { return GetKeyPairValue(aInvoiceUseCompanyName, 0); }
            set { SetKeyPairValue(aInvoiceUseCompanyName, value); }
        }

        /// <summary>
        /// Same rules as InvoiceUseCompanyName, for the address combo.
        /// </summary>
        public int InvoieUseCompanyAddress
        {
            get { return GetKeyPairValue(aInvoiceUseCompanyAddress, 0); }
            set { SetKeyPairValue(aInvoiceUseCompanyAddress, value); }
        }

        /// <summary>
        /// Same rules as InvoiceUseCompanyName, for the telephone combo.
        /// </summary>
        public int InvoieUseCompanyTel
        {
            get { return GetKeyPairValue(aInvoiceUseCompanyTel, 0); }
            set { SetKeyPairValue(aInvoiceUseCompanyTel, value); }
        }

        public Color ColorRent
        {
            get { return aColorRent.Color; }
            set { aColorRent.Color = value; }
        }

        public Color ColorPaidRent
        {
            get { return aColorPaidRent.Color; }
            set { aColorPaidRent.Color = value; }
        }

        public Color ColorMainHeaderFore
        {
            get { return aColorMainHeaderFore.Color; }
            set { aColorMainHeaderFore.Color = value; }
        }

        public Color ColorMainHeaderBack
        {
            get { return aColorMainHeaderBack.Color; }
            set { aColorMainHeaderBack.Color = value; }
        }

        public Color ReserveForeColor
        {
            get { return aReserveForeColor.Color; }
            set { aReserveForeColor.Color = value; }
        }

        public Color ReserveBackColor
        {
            get { return aReserveBackColor.Color; }
            set { aReserveBackColor.Color = value; }
        }
        #endregion

        private System.Windows.Forms.Panel aCommandPanel;
        private memdb.controls.button aClose;
        private System.Windows.Forms.ImageList imageList1;
        private memdb.controls.button aCancel;
        private memdb.controls.button aOk;
        private System.Windows.Forms.TabPage aReportSumTabPage;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.ComboBox aCOAReportSumMaintenance;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.ComboBox aCOAReportSumOthers;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage aSumFlatMortgageTabPage;
        private System.Windows.Forms.TextBox aReportSumFlatMortgage;
        private System.Windows.Forms.TabPage aSumFlatTabPage;
        private System.Windows.Forms.TextBox aReportSumFlat;
        private System.Windows.Forms.TabPage aSumCarTabPage;
        private System.Windows.Forms.TextBox aReportSumCar;
        private System.Windows.Forms.TabPage aCompanyTabPage;
        private System.Windows.Forms.Label label70;
        private DevExpress.XtraEditors.PictureEdit aLogo;
        private System.Windows.Forms.TextBox aCompanyEmail;
        private System.Windows.Forms.TextBox aCompanyFax;
        private System.Windows.Forms.TextBox aCompanyAddress;
        private System.Windows.Forms.TextBox aCompanyTel;
        private System.Windows.Forms.TextBox aCompanyName;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TabPage aChartOfAccountTabPage;
        private System.Windows.Forms.CheckBox aChangeCOA;
        private System.Windows.Forms.GroupBox aCOAGroup;
        private System.Windows.Forms.TabControl aAccountTab;
        private System.Windows.Forms.TabPage aCOAExpenseTabPage;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox aCOARate;
        private System.Windows.Forms.ComboBox aCOAFee;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ComboBox aCOAInsurance;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.ComboBox aCOAElectric;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.ComboBox aCOAWater;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.ComboBox aCOALand;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.ComboBox aCOAMortgage;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.ComboBox aCOAMortgageInterest;
        private System.Windows.Forms.TabPage aCOAOthersTabPage;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.ComboBox aCOARetainedProfitLoss;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.ComboBox aCOAProfitLoss;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.DateTimePicker aSystemInitDate;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TabPage aAccountTabPage;
        private System.Windows.Forms.TextBox aGroupBalanceName;
        private System.Windows.Forms.TextBox aGroupBalanceCode;
        /// <summary>
        /// Box pairs 1 to 3 hold the first three entries of _GroupData, in its enumeration order.
        /// </summary>
        private System.Windows.Forms.TextBox aGroupName3;
        private System.Windows.Forms.TextBox aGroupName2;
        private System.Windows.Forms.TextBox aGroupName1;
        private System.Windows.Forms.TextBox aGroupCode3;
        private System.Windows.Forms.TextBox aGroupCode2;
        private System.Windows.Forms.TextBox aGroupCode1;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label aGroupCaption3;
        private System.Windows.Forms.Label aGroupCaption2;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label aGroupCaption1;
        private System.Windows.Forms.TabPage aDesignTabPage;
        private memdb.controls.button aBrowseReportDesigner;
        private System.Windows.Forms.TextBox aReportDesigner;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TabPage aPrintTabPage;
        private System.Windows.Forms.TabControl aFooterTab;
        private System.Windows.Forms.TabPage aReceiptTabPage;
        private System.Windows.Forms.TextBox aReceiptFooter;
        private System.Windows.Forms.TabPage aDebitNoteFooterTabPage;
        private System.Windows.Forms.TextBox aDebitNoteFooter;
        private System.Windows.Forms.TabPage aDebitNoteDetailsTabPage;
        private System.Windows.Forms.TextBox aDebitNoteDetails;
        private System.Windows.Forms.Label aDebitNoteDetailsLabel;
        /// <summary>
        /// The first item is the empty entry for the default printer.
        /// </summary>
        private System.Windows.Forms.ComboBox aReportPrinter;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox aGeneralPrinter;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// The one page ShowListingOnly keeps and HideListingTabPage removes.
        /// </summary>
        private System.Windows.Forms.TabPage aListingsTabPage;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Shows the handling fee (lst_amount) of the payment method selected in aPayment.
        /// </summary>
        private memdb.controls.numberinput aPaymentPercent;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// The constructor makes CheckSqlList non-null on all three listings before they load.
        /// </summary>
        private rental.Master.ListingCommand aSource;
        private rental.Master.ListingCommand aSalesType;
        private rental.Master.ListingCommand aPayment;
        private System.Windows.Forms.TabPage aGeneralTabPage;
        private System.Windows.Forms.TextBox aMonthSelection;
        private System.Windows.Forms.Label label120;
        private System.Windows.Forms.Label label121;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TextBox aExtraUnit;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TextBox aOutstandingReportDays;
        private System.Windows.Forms.Label label82;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TextBox aContractExpItemList;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label93;
        private System.Windows.Forms.Label label91;
        private System.Windows.Forms.ComboBox aInvoiceFormat;
        private System.Windows.Forms.Label label90;
        private System.Windows.Forms.Label label92;
        private System.Windows.Forms.Label label88;
        private memdb.controls.numberinput aInvoicePrintTopMargin;
        private memdb.controls.numberinput aInvoicePrintHeaderLeftMargin;
        private System.Windows.Forms.Label label89;
        private memdb.controls.numberinput aInvoicePrintBottomMargin;
        private System.Windows.Forms.Label label87;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label85;
        private System.Windows.Forms.Label label83;
        private System.Windows.Forms.CheckBox aContractPrintHideLogo;
        private System.Windows.Forms.Label label86;
        private System.Windows.Forms.Label label84;
        private System.Windows.Forms.Label label69;
        private memdb.controls.numberinput aContractPrintBottomMargin;
        private memdb.controls.numberinput aContractPrintTopMargin;
        private System.Windows.Forms.ComboBox aContractFormat;
        private System.Windows.Forms.TextBox aAutoNoFormat;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.TextBox aCompanyPrefix;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.Label label76;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.CheckBox aUseRentStartDay;
        private memdb.controls.numberinput aRentStartDay;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.Label label78;
        private System.Windows.Forms.ComboBox aReceiptFormat;
        private memdb.controls.numberinput aInvoiceDNMonths;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.Label label66;
        private memdb.controls.button aImageBrowse;
        private System.Windows.Forms.TextBox aImagePath;
        private memdb.controls.numberinput aYearAfter;
        private memdb.controls.numberinput aYearBefore;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.CheckBox aChangeNextNumber;
        /// <summary>
        /// Enabled only while aChangeNextNumber is checked.
        /// </summary>
        private System.Windows.Forms.GroupBox aChangeNextNumberGroup;
        private System.Windows.Forms.Button aFormatNextNumber;
        private NextNumberControl aCustomerNextNumber;
        private NextNumberControl aContractNextNumber;
        /// <summary>
        /// Group numbers 1 to 3, reached by index through GetNextNumberControl.
        /// </summary>
        private NextNumberControl aNextNumber3;
        private NextNumberControl aNextNumber2;
        private NextNumberControl aNextNumber1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Pages removed by ShowListingOnly or HideListingTabPage stay removed for the life of the
        /// form.
        /// </summary>
        private System.Windows.Forms.TabControl aMainTab;
        private System.Windows.Forms.TabPage aOptionsTabPage;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.ComboBox aCustomCompanyHeaderAlign;
        private System.Windows.Forms.TextBox aCustomCompanyHeaderText;
        private System.Windows.Forms.CheckBox aCustomCompanyHeader;
        private System.Windows.Forms.CheckBox aShowCompanyHeader;
        private System.Windows.Forms.Label label112;
        private System.Windows.Forms.Label label111;
        private System.Windows.Forms.Label label110;
        private System.Windows.Forms.ComboBox aInvoiceUseCompanyTel;
        private System.Windows.Forms.ComboBox aInvoiceUseCompanyAddress;
        private System.Windows.Forms.ComboBox aInvoiceUseCompanyName;
        private System.Windows.Forms.CheckBox aInvoiceShowPaymentMethod;
        private System.Windows.Forms.TextBox aInvoiceShowPaymentMethodFormat;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.CheckBox aShowInvoiceNoCard;
        private System.Windows.Forms.CheckBox aInvoiceCaptionCenter;
        private System.Windows.Forms.CheckBox aUseOwnerPaymentInfo;
        private System.Windows.Forms.CheckBox aShowInvoiceNoDeposit;
        private System.Windows.Forms.CheckBox aInvoiceShowFloorName;
        private System.Windows.Forms.CheckBox aInvoiceShowRemark;
        private System.Windows.Forms.CheckBox aInvoiceGroupRent;
        private System.Windows.Forms.CheckBox aPrintDepositCard;
        private System.Windows.Forms.CheckBox aShowInvoiceRemark;
        private System.Windows.Forms.CheckBox aShowInvoiceSign;
        private System.Windows.Forms.ComboBox aPrintDateFormat;
        private System.Windows.Forms.CheckBox aPrintDateFormatEnabled;
        private System.Windows.Forms.Label label103;
        private System.Windows.Forms.Label label102;
        private System.Windows.Forms.CheckBox aInvoiceCustomItemEnabled;
        private System.Windows.Forms.GroupBox aInvoiceCustomItemGroup;
        private System.Windows.Forms.Label aInvoiceCustomItemLegend;
        private System.Windows.Forms.Label label96;
        private System.Windows.Forms.Label label95;
        private System.Windows.Forms.Label label98;
        private System.Windows.Forms.Label label97;
        private System.Windows.Forms.Label label94;
        private System.Windows.Forms.TextBox aInvoiceCustomItemCard;
        private System.Windows.Forms.TextBox aInvoiceCustomItemDeposit;
        private System.Windows.Forms.TextBox aInvoiceCustomItemCardUnit;
        private System.Windows.Forms.TextBox aInvoiceCustomItemDepositUnit;
        private System.Windows.Forms.TextBox aInvoiceCustomItemRentUnit;
        private System.Windows.Forms.TextBox aInvoiceCustomItemRent;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox aReceiptShowContract;
        private System.Windows.Forms.CheckBox aUseContractCustomCode;
        private System.Windows.Forms.CheckBox aPrintReceptShowOpening;
        private System.Windows.Forms.CheckBox aUsePromotePrice;
        private System.Windows.Forms.CheckBox aUseCustomerAutoCode;
        private System.Windows.Forms.CheckBox aExtraInfo;
        private System.Windows.Forms.CheckBox aNoRentExpense;
        private System.Windows.Forms.CheckBox aNoDepositExpense;
        private System.Windows.Forms.CheckBox aPaymentTypeMonthlyOnly;
        private System.Windows.Forms.CheckBox aNoCardExpense;
        private System.Windows.Forms.CheckBox aUseFirstDay;
        private System.Windows.Forms.CheckBox aUseOwnerSign;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox aUseSmallFont;
        private System.Windows.Forms.Label label80;
        private System.Windows.Forms.ComboBox aInvoicePrintType;
        private System.Windows.Forms.TabPage aFloorPlanTabPage;
        private System.Windows.Forms.CheckBox aFloorplanShowSize;
        /// <summary>
        /// The constructor adds the items in CellSeparatorPrintType order, so each item's index is
        /// the stored value.
        /// </summary>
        private System.Windows.Forms.ComboBox aCellSeparatorPrint;
        private System.Windows.Forms.TextBox aCellSeparator;
        private System.Windows.Forms.Label label101;
        private System.Windows.Forms.Label label71;
        private DevExpress.XtraEditors.ColorPickEdit aReserveBackColor;
        private System.Windows.Forms.Label label64;
        private DevExpress.XtraEditors.ColorPickEdit aReserveForeColor;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.ComboBox aYearlyAccountDeposit;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.ComboBox aDailyAccountDeposit;
        private System.Windows.Forms.ComboBox aMonthlyAccountDeposit;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.ComboBox aYearlyAccount;
        private DevExpress.XtraEditors.ColorPickEdit aColorMainHeaderBack;
        private System.Windows.Forms.Label label43;
        private DevExpress.XtraEditors.ColorPickEdit aColorMainHeaderFore;
        private DevExpress.XtraEditors.ColorPickEdit aColorPaidRent;
        private DevExpress.XtraEditors.ColorPickEdit aColorRent;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.ComboBox aDailyAccount;
        private System.Windows.Forms.ComboBox aMonthlyAccount;
        private System.Windows.Forms.TabPage aContractReportTabPage;
        private System.Windows.Forms.Label label113;
        private System.Windows.Forms.Label label114;
        private System.Windows.Forms.Label label115;
        private System.Windows.Forms.Label label116;
        private System.Windows.Forms.TextBox aFooterSignLine4;
        private System.Windows.Forms.TextBox aFooterSignLine3;
        private System.Windows.Forms.TextBox aFooterSignLine1;
        private System.Windows.Forms.TextBox aFooterSignLine2;
        private System.Windows.Forms.CheckBox aPrintContractCustomEnabled;
        private System.Windows.Forms.Label label107;
        private System.Windows.Forms.Label label109;
        private System.Windows.Forms.Label label108;
        private System.Windows.Forms.Label label106;
        private System.Windows.Forms.Label label105;
        private System.Windows.Forms.Label label104;
        private System.Windows.Forms.TextBox aPrintContractCustomAgree;
        private System.Windows.Forms.TextBox aPrintContractCustomPersonName;
        private System.Windows.Forms.TextBox aPrintContractCustomPersonInfo;
        private System.Windows.Forms.TextBox aPrintContractCustomPersonNo;
        private System.Windows.Forms.TextBox aPrintContractCustomHeader2;
        private System.Windows.Forms.TextBox aPrintContractCustomHeader1;
        private memdb.controls.numberinput aContractFileSize;
        private System.Windows.Forms.TextBox aContractFileFilter;
        private System.Windows.Forms.Label label100;
        private System.Windows.Forms.Label label99;
        private System.Windows.Forms.Label label81;
        private System.Windows.Forms.TextBox aContractSign2;
        private System.Windows.Forms.TextBox aContractSign1;
        private System.Windows.Forms.Label label79;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.TabControl aContractTab;
        private System.Windows.Forms.TabPage aContractExpTabPage1;
        private System.Windows.Forms.TextBox aContractExp1;
        private System.Windows.Forms.TabPage aContractExpTabPage2;
        private System.Windows.Forms.TextBox aContractExp2;
        private System.Windows.Forms.TabPage aContractDepTabPage1;
        private System.Windows.Forms.TextBox aContractDep1;
        private System.Windows.Forms.TabPage aContractDepTabPage2;
        private System.Windows.Forms.TextBox aContractDep2;
        private System.Windows.Forms.TabPage aContractAgreeTabPage1;
        private System.Windows.Forms.TextBox aContractAgree1;
        private System.Windows.Forms.TabPage aContractAgreeTabPage2;
        private System.Windows.Forms.TextBox aContractAgree2;
        private System.Windows.Forms.TabControl aPrintingRemarkTab;
        private System.Windows.Forms.TabPage aPrintingRemarkContractTab;
        private System.Windows.Forms.TextBox aContractRemark;
        private System.Windows.Forms.TabPage aPrintingRemarkInvoiceTab;
        private System.Windows.Forms.TextBox aInvoiceRemark;
        private System.Windows.Forms.TabPage aPrintingFooterInvoiceTab;
        private System.Windows.Forms.TextBox aInvoiceFooter;
        private System.Windows.Forms.TabPage aPrintingRemarkDepositTab;
        private System.Windows.Forms.TextBox aDepositRemark;
        private System.Windows.Forms.TabPage aContractFooterNoteTab;
        private System.Windows.Forms.TextBox aContractFooterNote3;
        private System.Windows.Forms.TextBox aContractFooterNote2;
        private System.Windows.Forms.TextBox aContractFooterNote;
        private System.Windows.Forms.TabPage aReceptCompanyNameTabPage;
        private System.Windows.Forms.TextBox aReceptCompanyName;
        private System.Windows.Forms.TabPage aPrintingRemarkInvoiceTotalTab;
        private System.Windows.Forms.TextBox aInvoiceTotalRemark;
        private System.Windows.Forms.TextBox aContractRightFooter;
        private System.Windows.Forms.TextBox aContractLeftFooter;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.TextBox aContractBank2;
        private System.Windows.Forms.TextBox aContractBank1;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.TextBox aContractAccount2;
        private System.Windows.Forms.TextBox aContractAccount1;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.TextBox aContractPayable2;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.TextBox aContractPayable1;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.TabPage aPrintBankInfoTabPage;
        private System.Windows.Forms.TextBox aBankInfoInvoiceCaption;
        private System.Windows.Forms.TextBox aBankInfoContractCaption;
        private System.Windows.Forms.CheckBox aBankInfoInvoiceVisible;
        private System.Windows.Forms.CheckBox aBankInfoContactVisible;
        private System.Windows.Forms.TextBox aBankInfoInvoice3;
        private System.Windows.Forms.TextBox aBankInfoContract3;
        private System.Windows.Forms.TextBox aBankInfoInvoice2;
        private System.Windows.Forms.TextBox aBankInfoContract2;
        private System.Windows.Forms.TextBox aBankInfoInvoice1;
        private System.Windows.Forms.TextBox aBankInfoContract1;
        private System.Windows.Forms.TabPage aLinkTabPage;
        private System.Windows.Forms.TextBox aSMSNotice;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.TextBox aSMSReceipt;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.TextBox aSMSLink;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.TextBox aWebClientLink;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.TabPage aProportionRentTabPage;
        private memdb.controls.numberinput aProportionRentDecimalCarry;
        private System.Windows.Forms.Label label119;
        private System.Windows.Forms.Label aProportionRentSample;
        private System.Windows.Forms.Label label118;
        private memdb.controls.numberinput aProportionRentDecimal;
        private System.Windows.Forms.Label label117;
        private System.Windows.Forms.CheckBox aShowProportionRent;
    }
}
